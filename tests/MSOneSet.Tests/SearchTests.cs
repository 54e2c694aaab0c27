using System;
using System.Linq;
using System.Windows.Forms;
using Com.DrasaRen.MSOneSet.Common;
using Com.DrasaRen.MSOneSet.GUI;
using SensorOneSet.Tests;
using Xunit;

namespace MSOneSet.Tests
{
    public class SearchTests
    {
        /// <summary>
        /// Searches the stand-in's port from FormMain twice: the device is named once in the tree
        /// under its port, and a double-click on it shows its panel with the found settings.
        /// </summary>
        [Theory]
        [InlineData("MS10", "0x0210=0x0300,10,1,0", "tabPageMS10")]
        [InlineData("MEC10", "0x0210=800,10,1,0", "tabPageMEC10")]
        public void SearchNamesTheDeviceAndDoubleClickOpensItsPanel(string name, string header, string tabPage)
        {
            using (StandIn standIn = new StandIn(3, "--hr", header))
            {
                Ui.Run(() =>
                {
                    FormMain main = new FormMain();
                    main.Show();
                    Application.DoEvents();
                    for (int i = 0; i < 2; i++)
                    {
                        using (new Ui.Dialogs(f => AnswerSearch(f, standIn)))
                        {
                            Ui.Click(main, "toolStripButtonSearchDevices_Click");
                        }
                    }

                    TreeView tree = Ui.Field<TreeView>(main, "treeViewDevices");
                    TreeNode portNode = null;
                    foreach (TreeNode tn in tree.Nodes[0].Nodes)
                    {
                        if (tn.Text == standIn.Port) portNode = tn;
                    }
                    TreeNode node = Assert.Single(portNode.Nodes.Cast<TreeNode>());
                    Assert.StartsWith(name + "--设备地址:3 ", node.Text);

                    tree.SelectedNode = node;
                    Ui.Click(main, "treeViewDevices_MouseDoubleClick");
                    TabPage page = Ui.Field<TabPage>(main, tabPage);
                    Assert.Same(page, Ui.Field<TabControl>(main, "tabControlDevices").SelectedTab);
                    Control panel = page.Controls[0];
                    DeviceCommParams p = (DeviceCommParams)panel.GetType().GetProperty("DeviceCommParams").GetValue(panel);
                    Assert.Same(node.Tag, p);
                    Assert.Equal(3, p.modbusAddress);
                    Assert.Contains(standIn.Port + ",9600bps", Ui.Field<TextBox>(panel, "textBoxCommParams").Text);
                    main.Dispose();
                });
            }
        }

        /// <summary>
        /// A device on a port that had no node when the window loaded (an adapter plugged in
        /// later) is listed under a node made for that port.
        /// </summary>
        [Fact]
        public void DeviceOnAPortListedAfterLoadIsShown()
        {
            using (StandIn standIn = new StandIn(3, "--hr", "0x0210=0x0300,10,1,0"))
            {
                Ui.Run(() =>
                {
                    FormMain main = new FormMain();
                    main.Show();
                    Application.DoEvents();
                    TreeView tree = Ui.Field<TreeView>(main, "treeViewDevices");
                    foreach (TreeNode tn in tree.Nodes[0].Nodes.Cast<TreeNode>().ToList())
                    {
                        if (tn.Text == standIn.Port) tn.Remove();
                    }
                    using (new Ui.Dialogs(f => AnswerSearch(f, standIn)))
                    {
                        Ui.Click(main, "toolStripButtonSearchDevices_Click");
                    }

                    TreeNode portNode = Assert.Single(tree.Nodes[0].Nodes.Cast<TreeNode>(), tn => tn.Text == standIn.Port);
                    TreeNode node = Assert.Single(portNode.Nodes.Cast<TreeNode>());
                    Assert.StartsWith("MS10--设备地址:3 ", node.Text);
                    main.Dispose();
                });
            }
        }

        static bool AnswerSearch(Form f, StandIn standIn)
        {
            FormDeviceSearchParams search = f as FormDeviceSearchParams;
            if (search == null)
            {
                // The confirm box is answered OK; the progress dialog closes itself.
                return !(f is FormProgress);
            }
            // The port list is read once per process: a link made later is added as it would
            // be listed after a restart.
            int i;
            for (i = 0; i < search.listPorts.Items.Count; i++)
            {
                if (((DataItem)search.listPorts.Items[i]).Name == standIn.Port) break;
            }
            if (i == search.listPorts.Items.Count)
            {
                search.listPorts.Items.Add(new DataItem { name = standIn.Port });
            }
            search.listPorts.SetItemChecked(i, true);
            search.nudAddressFrom.Value = standIn.Address;
            search.nudAddressTo.Value = standIn.Address;
            search.buttonOK_Click(null, EventArgs.Empty);
            return false;
        }
    }
}
