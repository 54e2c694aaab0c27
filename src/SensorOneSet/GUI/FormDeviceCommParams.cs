/*
 * Builds the dialog in code. AddRow lays out one label and input per setting and fills each combo
 * box from a Constant list. The OK handler turns the current selections into a new
 * DeviceCommParams and closes the dialog with OK, so the caller reads deviceCommParams only after
 * that result. Cancel closes the dialog and leaves the field unset.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties;

namespace Com.DrasaRen.SensorOneSet.GUI
{
    /// <summary>
    /// Asks the link settings of one device (port, address and line settings, from the Constant
    /// lists). On OK, deviceCommParams holds them.
    /// </summary>
    public class FormDeviceCommParams : Form
    {
        /// <summary>
        /// Null until OK succeeds; each OK creates a new instance.
        /// </summary>
        public DeviceCommParams deviceCommParams;

        internal ComboBox comboBoxPort = new ComboBox();
        internal NumericUpDown nudAddress = new NumericUpDown();
        internal ComboBox comboBoxBaudrate = new ComboBox();
        internal ComboBox comboBoxProtocol = new ComboBox();
        internal ComboBox comboBoxDatabits = new ComboBox();
        internal ComboBox comboBoxStopbits = new ComboBox();
        internal ComboBox comboBoxParity = new ComboBox();
        internal ComboBox comboBoxTimeout = new ComboBox();
        internal ComboBox comboBoxRetryCount = new ComboBox();

        public FormDeviceCommParams()
        {
            bool zh = Settings.Default.LANGUAGE_IDX == (int)Settings.LANGUAGE.LANG_ZHCN;
            Text = zh ? "通信参数" : "Communication settings";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(300, 312);

            // Limits the address to 1 to 247, the Modbus range for single devices; raising Minimum
            // also lifts the initial value of 0 to 1.
            nudAddress.Minimum = 1;
            nudAddress.Maximum = 247;
            AddRow(0, zh ? "串口" : "Port", comboBoxPort, Constant.commPorts);
            AddRow(1, zh ? "设备地址" : "Address", nudAddress, null);
            AddRow(2, zh ? "波特率" : "Baud rate", comboBoxBaudrate, Constant.commBaudrate);
            AddRow(3, zh ? "协议" : "Protocol", comboBoxProtocol, Constant.commProtocol);
            AddRow(4, zh ? "数据位" : "Data bits", comboBoxDatabits, Constant.commDatabits);
            AddRow(5, zh ? "停止位" : "Stop bits", comboBoxStopbits, Constant.commStopbits);
            AddRow(6, zh ? "校验" : "Parity", comboBoxParity, Constant.commParity);
            AddRow(7, zh ? "超时" : "Timeout", comboBoxTimeout, Constant.commTimeouts);
            AddRow(8, zh ? "重试次数" : "Retries", comboBoxRetryCount, Constant.commRetryCounts);
            // Overrides the first-item default set by AddRow, so it must come after the rows are
            // added; it relies on 9600 being item 3 of Constant.commBaudrate.
            comboBoxBaudrate.SelectedIndex = 3; // 9600bps

            Button buttonOK = new Button();
            buttonOK.Text = zh ? "确定" : "OK";
            buttonOK.SetBounds(112, 278, 85, 24);
            // OK has no DialogResult of its own, so its handler can keep the dialog open when no
            // port is chosen.
            buttonOK.Click += new EventHandler(buttonOK_Click);
            Button buttonCancel = new Button();
            buttonCancel.Text = zh ? "取消" : "Cancel";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.SetBounds(203, 278, 85, 24);
            Controls.AddRange(new Control[] { buttonOK, buttonCancel });
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
        }

        /// <summary>
        /// Row n puts its label at y = 15 + 29n and its input at y = 12 + 29n, so row 8 ends at
        /// 265, above the buttons at 278. Combo boxes become fixed lists that show each item's Name
        /// and preselect the first item; items is used only for combo boxes, so rows with other
        /// inputs pass null.
        /// </summary>
        private void AddRow(int row, string text, Control input, IList items)
        {
            Label label = new Label();
            label.Text = text;
            label.SetBounds(12, 15 + row * 29, 90, 20);
            input.SetBounds(108, 12 + row * 29, 180, 21);
            ComboBox comboBox = input as ComboBox;
            if (comboBox != null)
            {
                comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox.DisplayMember = "Name";
                foreach (object item in items)
                {
                    comboBox.Items.Add(item);
                }
                // An empty list, such as one with no serial ports, leaves nothing selected.
                if (comboBox.Items.Count > 0)
                {
                    comboBox.SelectedIndex = 0;
                }
            }
            Controls.AddRange(new Control[] { label, input });
        }

        internal void buttonOK_Click(object sender, EventArgs e)
        {
            // Without a port the dialog simply stays open and shows no message.
            if (comboBoxPort.SelectedItem == null)
            {
                return;
            }
            deviceCommParams = new DeviceCommParams();
            // The port keeps the item's Name, its display text; every other setting takes the
            // item's numeric Value.
            deviceCommParams.commPort = ((DataItem)comboBoxPort.SelectedItem).Name;
            deviceCommParams.modbusAddress = (int)nudAddress.Value;
            deviceCommParams.commBaudrate = ((DataItem)comboBoxBaudrate.SelectedItem).Value;
            deviceCommParams.commProtocol = ((DataItem)comboBoxProtocol.SelectedItem).Value;
            deviceCommParams.commDatabits = ((DataItem)comboBoxDatabits.SelectedItem).Value;
            // The numeric Value is cast to the StopBits and Parity enums, so the list values must
            // be numbers of those enums.
            deviceCommParams.commStopbits = (StopBits)((DataItem)comboBoxStopbits.SelectedItem).Value;
            deviceCommParams.commParity = (Parity)((DataItem)comboBoxParity.SelectedItem).Value;
            deviceCommParams.commTimeout = ((DataItem)comboBoxTimeout.SelectedItem).Value;
            deviceCommParams.commRetryCount = ((DataItem)comboBoxRetryCount.SelectedItem).Value;
            // Setting DialogResult closes the modal dialog.
            DialogResult = DialogResult.OK;
        }
    }
}
