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
        [Fact]
        public void LanguageChoiceIsAppliedAndSaved()
        {
            Ui.Run(() =>
            {
                using (FormLanguageSelect form = new FormLanguageSelect())
                {
                    form.Show();
                    form.comboBoxLanguage.SelectedIndex = 1;
                    form.checkBoxSave.Checked = true;
                    Ui.Click(form, "buttonOK_Click");

                    Assert.Equal(DialogResult.OK, form.DialogResult);
                    Assert.Equal("en-US", Thread.CurrentThread.CurrentUICulture.Name);
                    Assert.Equal(1, Settings.Default.LANGUAGE_IDX);
                    Assert.True(Settings.Default.LANGUAGE_SAVE);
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
                    form.comboBoxPort.Items.Add(new DataItem { name = "/dev/ttyUSB7" });
                    form.comboBoxPort.SelectedIndex = form.comboBoxPort.Items.Count - 1;
                    form.nudAddress.Value = 17;
                    form.comboBoxBaudrate.SelectedIndex = 4;
                    form.comboBoxParity.SelectedIndex = 1;
                    form.comboBoxStopbits.SelectedIndex = 1;
                    form.comboBoxTimeout.SelectedIndex = 2;
                    form.comboBoxRetryCount.SelectedIndex = 2;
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
                    DeviceSearchParams search = new DeviceSearchParams();
                    search.modbusAddressFrom = 2;
                    search.modbusAddressTo = 3;
                    search.commTimeout = 200;
                    search.commRetryCount = 0;
                    search.commPort.Add(new DataItem { name = standIn.Port });
                    search.commProtocol.Add(Constant.commProtocol[0]);
                    search.commBaudrate.Add(Constant.commBaudrate[3]);
                    search.commDatabits.Add(Constant.commDatabits[0]);
                    search.commStopbits.Add(Constant.commStopbits[0]);
                    search.commParity.Add(Constant.commParity[0]);
                    form.SearchDevices(search);

                    TreeNode[] found = form.treeViewDevices.Nodes[0].Nodes.Cast<TreeNode>()
                        .Where(n => n.Text == standIn.Port).SelectMany(n => n.Nodes.Cast<TreeNode>()).ToArray();
                    Assert.Single(found);
                    Assert.StartsWith("ALS10--", found[0].Text);
                    DeviceCommParams p = (DeviceCommParams)found[0].Tag;
                    Assert.Equal(3, p.modbusAddress);
                    Assert.Equal(9600, p.commBaudrate);

                    form.treeViewDevices.SelectedNode = found[0];
                    Ui.Click(form, "treeViewDevices_MouseDoubleClick");
                    UCALS10 panel = (UCALS10)form.tabControlDevices.SelectedTab.Controls[0];
                    Assert.Same(p, panel.DeviceCommParams);
                    Assert.Same(p, GlobalData.SelectedDeviceCommParams);
                    Assert.Contains(standIn.Port, Ui.Field<TextBox>(panel, "textBoxCommParams").Text);
                    Ui.Close(form);
                });
            }
        }
    }
}
