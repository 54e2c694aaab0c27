using System.Globalization;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.GUI;
using Com.DrasaRen.SensorOneSet.GUI.ALS10;
using Com.DrasaRen.SensorOneSet.Properties;
using Xunit;

namespace SensorOneSet.Tests
{
    public class ShellTests
    {
        /// <summary>Searches the stand-ins' ports over the address range at 9600 8N1 and returns the device nodes found.</summary>
        static TreeNode[] Search(FormMain form, int addressFrom, int addressTo, params StandIn[] standIns)
        {
            // Each comm list gets one entry, so every port is tried with a single setting
            // combination: index 3 of the baud rates, which the tests expect to be 9600, and index
            // 0 of protocol, data bits, stop bits and parity.
            DeviceSearchParams search = new DeviceSearchParams();
            search.modbusAddressFrom = addressFrom;
            search.modbusAddressTo = addressTo;
            // The timeout is 200 ms with no retries. The address range includes both ends, so
            // Search(form, 2, 3, ...) finds a device at 3 and Search(form, 1, 1, ...) finds one at
            // 1.
            search.commTimeout = 200;
            search.commRetryCount = 0;
            foreach (StandIn standIn in standIns)
            {
                search.commPort.Add(new DataItem { name = standIn.Port });
            }
            search.commProtocol.Add(Constant.commProtocol[0]);
            search.commBaudrate.Add(Constant.commBaudrate[3]);
            search.commDatabits.Add(Constant.commDatabits[0]);
            search.commStopbits.Add(Constant.commStopbits[0]);
            search.commParity.Add(Constant.commParity[0]);
            form.SearchDevices(search);
            // The root's children are port nodes titled with their path, and under each are the
            // devices found on it. Filtering by port keeps out nodes of any other port, and
            // SelectMany merges the devices of all given ports into one array.
            return form.treeViewDevices.Nodes[0].Nodes.Cast<TreeNode>()
                .Where(n => standIns.Any(s => s.Port == n.Text)).SelectMany(n => n.Nodes.Cast<TreeNode>()).ToArray();
        }

        [Fact]
        public void LanguageChoiceIsAppliedAndSaved()
        {
            Ui.Run(() =>
            {
                using (FormLanguageSelect form = new FormLanguageSelect())
                {
                    form.Show();
                    // Index 1 of the language list is expected to switch the UI culture to en-US.
                    // With the save box checked, it also stores index 1 and the save flag in the
                    // settings.
                    form.comboBoxLanguage.SelectedIndex = 1;
                    form.checkBoxSave.Checked = true;
                    Ui.Click(form, "buttonOK_Click");

                    Assert.Equal(DialogResult.OK, form.DialogResult);
                    Assert.Equal("en-US", Thread.CurrentThread.CurrentUICulture.Name);
                    Assert.Equal(1, Settings.Default.LANGUAGE_IDX);
                    Assert.True(Settings.Default.LANGUAGE_SAVE);
                    // Reload rereads the stored settings, so the repeated asserts show the choice
                    // was persisted and not only held in memory.
                    Settings.Default.Reload();
                    Assert.Equal(1, Settings.Default.LANGUAGE_IDX);
                    Assert.True(Settings.Default.LANGUAGE_SAVE);
                }
            });
        }

        [Fact]
        public void CommParamsDialogGivesWhatWasChosen()
        {
            Ui.Run(() =>
            {
                using (FormDeviceCommParams form = new FormDeviceCommParams())
                {
                    form.Show();
                    // A port the dialog did not offer is added and picked, so the result must
                    // carry the chosen item's name as it is.
                    form.comboBoxPort.Items.Add(new DataItem { name = "/dev/ttyUSB7" });
                    form.comboBoxPort.SelectedIndex = form.comboBoxPort.Items.Count - 1;
                    form.nudAddress.Value = 17;
                    // Index to value, as asserted below: baud rate 4 gives 19200, parity 1 gives
                    // Even, stop bits 1 gives Two, timeout 2 gives 300 and retry count 2 gives 3.
                    // Data bits are left untouched and come out as 8.
                    form.comboBoxBaudrate.SelectedIndex = 4;
                    form.comboBoxParity.SelectedIndex = 1;
                    form.comboBoxStopbits.SelectedIndex = 1;
                    form.comboBoxTimeout.SelectedIndex = 2;
                    form.comboBoxRetryCount.SelectedIndex = 2;
                    // The handler is called directly with null sender and arguments; it must fill
                    // deviceCommParams and set DialogResult.
                    form.buttonOK_Click(null, null);

                    DeviceCommParams p = form.deviceCommParams;
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                    Assert.Equal("/dev/ttyUSB7", p.commPort);
                    Assert.Equal(17, p.modbusAddress);
                    Assert.Equal(19200, p.commBaudrate);
                    Assert.Equal(Parity.Even, p.commParity);
                    Assert.Equal(StopBits.Two, p.commStopbits);
                    Assert.Equal(8, p.commDatabits);
                    Assert.Equal(300, p.commTimeout);
                    Assert.Equal(3, p.commRetryCount);
                }
            });
        }

        /// <summary>
        /// The search finds the stand-in at its address (the last of the range), names it from its
        /// series and type, and a double-click hands its settings to the ALS10 panel.
        /// </summary>
        [Fact]
        public void SearchFindsAndNamesDeviceAndDoubleClickHandsItToThePanel()
        {
            using (StandIn standIn = new StandIn(3, "--hr", "0x0210=0x0301,2100,1,0"))
            {
                Ui.Run(() =>
                {
                    FormMain form = new FormMain();
                    form.Show();
                    Application.DoEvents();
                    TreeNode[] found = Search(form, 2, 3, standIn);
                    Assert.Single(found);
                    // The node text starts with the model name followed by a -- separator.
                    Assert.StartsWith("ALS10--", found[0].Text);
                    DeviceCommParams p = (DeviceCommParams)found[0].Tag;
                    Assert.Equal(3, p.modbusAddress);
                    Assert.Equal(9600, p.commBaudrate);

                    form.treeViewDevices.SelectedNode = found[0];
                    // Ui.Click passes null for a non-EventArgs parameter such as mouse arguments,
                    // so the node is selected beforehand. The newly selected tab is then expected
                    // to hold the ALS10 panel as its first control.
                    Ui.Click(form, "treeViewDevices_MouseDoubleClick");
                    UCALS10 panel = (UCALS10)form.tabControlDevices.SelectedTab.Controls[0];
                    // Assert.Same checks identity: the panel and GlobalData must hold the very
                    // object stored in the node's Tag.
                    Assert.Same(p, panel.DeviceCommParams);
                    Assert.Same(p, GlobalData.SelectedDeviceCommParams);
                    Assert.Contains(standIn.Port, Ui.Field<TextBox>(panel, "textBoxCommParams").Text);
                    // The form is closed on the UI thread so it does not linger into later tests
                    // sharing that thread.
                    Ui.Close(form);
                });
            }
        }

        [Fact]
        public void SearchNamesTheModelsWithoutAPanel()
        {
            string[] identities = { "0x0340,10", "0x0303,10", "0x030E,10", "0x0370,10", "0x0300,10", "0x0332,10" };
            StandIn[] standIns = identities.Select(id => new StandIn(1, "--hr", "0x0210=" + id + ",1,0")).ToArray();
            try
            {
                Ui.Run(() =>
                {
                    FormMain form = new FormMain();
                    form.Show();
                    Application.DoEvents();
                    // The text before the first -- is the model name. Both lists are sorted
                    // because the order of port nodes in the tree is not asserted.
                    string[] names = Search(form, 1, 1, standIns).Select(n => n.Text.Split(new[] { "--" }, System.StringSplitOptions.None)[0]).OrderBy(n => n).ToArray();
                    Assert.Equal(new[] { Constant.CONST_DEVICE_CD10, Constant.CONST_DEVICE_DIGITH, Constant.CONST_DEVICE_DIGITS,
                        Constant.CONST_DEVICE_ECTDS10, Constant.CONST_DEVICE_MS10, Constant.CONST_DEVICE_MT10RB }.OrderBy(n => n), names);
                    Ui.Close(form);
                });
            }
            finally
            {
                foreach (StandIn standIn in standIns) standIn.Dispose();
            }
        }
    }
}
