/*
 * Builds the search dialog in code. AddList places a titled check list for each candidate setting,
 * and AddInput places the address range and the timeout and retry pickers. The OK handler copies
 * the checked items and the other inputs into a new DeviceSearchParams, then closes the dialog
 * with OK. The caller reads deviceSearchParams only after that result.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties;

namespace Com.DrasaRen.SensorOneSet.GUI
{
    /// <summary>
    /// Asks what a search tries: the ports, the address range (both ends included) and the
    /// candidate line settings (from the Constant lists). On OK, deviceSearchParams holds them.
    /// </summary>
    public class FormDeviceSearchParams : Form
    {
        /// <summary>
        /// Null until OK is pressed; each OK creates a new instance.
        /// </summary>
        public DeviceSearchParams deviceSearchParams;

        internal CheckedListBox listPorts = new CheckedListBox();
        internal NumericUpDown nudAddressFrom = new NumericUpDown();
        internal NumericUpDown nudAddressTo = new NumericUpDown();
        internal CheckedListBox listProtocols = new CheckedListBox();
        internal CheckedListBox listBaudrates = new CheckedListBox();
        internal CheckedListBox listDatabits = new CheckedListBox();
        internal CheckedListBox listStopbits = new CheckedListBox();
        internal CheckedListBox listParities = new CheckedListBox();
        internal ComboBox comboBoxTimeout = new ComboBox();
        internal ComboBox comboBoxRetryCount = new ComboBox();

        public FormDeviceSearchParams()
        {
            bool zh = Settings.Default.LANGUAGE_IDX == (int)Settings.LANGUAGE.LANG_ZHCN;
            Text = zh ? "搜索参数" : "Search settings";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(580, 330);

            AddList(12, 12, zh ? "串口" : "Ports", listPorts, Constant.commPorts, 180);
            AddList(200, 12, zh ? "波特率" : "Baud rates", listBaudrates, Constant.commBaudrate, 180);
            AddList(388, 12, zh ? "协议" : "Protocols", listProtocols, Constant.commProtocol, 60);
            AddList(388, 100, zh ? "校验" : "Parity", listParities, Constant.commParity, 60);
            AddList(12, 216, zh ? "数据位" : "Data bits", listDatabits, Constant.commDatabits, 40);
            AddList(200, 216, zh ? "停止位" : "Stop bits", listStopbits, Constant.commStopbits, 40);
            // Must come after AddList has filled the list; it relies on 9600 being item 3 of
            // Constant.commBaudrate.
            listBaudrates.SetItemChecked(3, true); // 9600bps

            // Both ends are limited to 1 to 247; From starts at 1 because raising Minimum lifts
            // the initial value of 0, and To starts at 10.
            nudAddressFrom.Minimum = nudAddressTo.Minimum = 1;
            nudAddressFrom.Maximum = nudAddressTo.Maximum = 247;
            nudAddressTo.Value = 10;
            AddInput(388, 188, zh ? "起始地址" : "Address from", nudAddressFrom);
            AddInput(388, 214, zh ? "结束地址" : "Address to", nudAddressTo);
            AddInput(388, 240, zh ? "超时" : "Timeout", comboBoxTimeout);
            AddInput(388, 266, zh ? "重试次数" : "Retries", comboBoxRetryCount);
            foreach (ComboBox comboBox in new ComboBox[] { comboBoxTimeout, comboBoxRetryCount })
            {
                comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox.DisplayMember = "Name";
                // The IList is copied into an ArrayList to get the object array that AddRange
                // takes; the first entry is then preselected.
                comboBox.Items.AddRange(new ArrayList(comboBox == comboBoxTimeout ? Constant.commTimeouts : Constant.commRetryCounts).ToArray());
                comboBox.SelectedIndex = 0;
            }

            Button buttonOK = new Button();
            buttonOK.Text = zh ? "搜索" : "Search";
            buttonOK.SetBounds(392, 298, 85, 24);
            // OK has no DialogResult of its own; its handler sets the result after building the
            // parameters.
            buttonOK.Click += new EventHandler(buttonOK_Click);
            Button buttonCancel = new Button();
            buttonCancel.Text = zh ? "取消" : "Cancel";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.SetBounds(483, 298, 85, 24);
            Controls.AddRange(new Control[] { buttonOK, buttonCancel });
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
        }

        /// <summary>
        /// The title sits 18 pixels above its list, and CheckOnClick lets one click toggle an item.
        /// </summary>
        private void AddList(int x, int y, string text, CheckedListBox list, IList items, int height)
        {
            Label label = new Label();
            label.Text = text;
            label.SetBounds(x, y, 160, 16);
            list.SetBounds(x, y + 18, 180, height);
            list.CheckOnClick = true;
            list.DisplayMember = "Name";
            foreach (object item in items)
            {
                // Items.Count is 0 only while the first item is added, so every list except ports
                // and baud rates starts with its first entry checked; the port list starts fully
                // unchecked.
                list.Items.Add(item, list != listPorts && list != listBaudrates && list.Items.Count == 0);
            }
            Controls.AddRange(new Control[] { label, list });
        }

        private void AddInput(int x, int y, string text, Control input)
        {
            Label label = new Label();
            label.Text = text;
            label.SetBounds(x, y + 3, 80, 16);
            // The input sits 82 pixels to the right of where its label starts, on the same row.
            input.SetBounds(x + 82, y, 78, 21);
            Controls.AddRange(new Control[] { label, input });
        }

        /// <summary>
        /// Copies the checked DataItem objects themselves, not their Values, in list order; a list
        /// with nothing checked adds nothing.
        /// </summary>
        internal void buttonOK_Click(object sender, EventArgs e)
        {
            deviceSearchParams = new DeviceSearchParams();
            deviceSearchParams.modbusAddressFrom = (int)nudAddressFrom.Value;
            deviceSearchParams.modbusAddressTo = (int)nudAddressTo.Value;
            deviceSearchParams.commTimeout = ((DataItem)comboBoxTimeout.SelectedItem).Value;
            deviceSearchParams.commRetryCount = ((DataItem)comboBoxRetryCount.SelectedItem).Value;
            foreach (object item in listPorts.CheckedItems) deviceSearchParams.commPort.Add(item);
            foreach (object item in listProtocols.CheckedItems) deviceSearchParams.commProtocol.Add(item);
            foreach (object item in listBaudrates.CheckedItems) deviceSearchParams.commBaudrate.Add(item);
            foreach (object item in listDatabits.CheckedItems) deviceSearchParams.commDatabits.Add(item);
            foreach (object item in listStopbits.CheckedItems) deviceSearchParams.commStopbits.Add(item);
            foreach (object item in listParities.CheckedItems) deviceSearchParams.commParity.Add(item);
            DialogResult = DialogResult.OK;
        }
    }
}
