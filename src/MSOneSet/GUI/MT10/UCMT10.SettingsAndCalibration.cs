/*
 * Settings and calibration handlers for an MT10 device panel. Each button or spin box checks its
 * input, builds a CommRequest with an ENUM_COMMAND_MT10 command and a list of 16-bit DataUnion
 * words, and queues it on commService. Whether commService is null is the shared state that
 * decides if communication is running. Read commands carry no data, while write commands fill
 * cr.data in a fixed order. Most requests go through AddUserRequest, but the measured-value and
 * factory raw AD reads use AddCommonRequest. Stop clears commService and deviceCommParams, after
 * which IsRunning is false and the guarded handlers show a message instead of queueing anything.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Com.DrasaRen.MSOneSet.Common;

namespace Com.DrasaRen.MSOneSet.GUI.MT10
{
    public partial class UCMT10 : UserControl,ICommController
    {
        /// <summary>
        /// Fills textBoxCommParams from deviceCommParams, which must be non-null; Stop sets it to
        /// null, so this only works while a session's parameters are held. Each numeric setting is
        /// turned into a display name by a linear search of its Constant list.
        /// </summary>
        private void setCommParams()
        {
            byte modbusAddress = (byte)deviceCommParams.modbusAddress;
            string commPort = deviceCommParams.commPort;
            DataItem tmp = null;
            // Each loop stops on the first DataItem whose value equals the stored code and leaves
            // it in tmp. For example, when the stored baud code matches the third item, the loop
            // breaks at i = 2 and tmp.name is that item's name. If nothing matches, the loop runs
            // out on the last entry, and that entry's name is shown.
            for (int i = 0; i < Constant.commBaudrate.Count; i++)
            {
                tmp = (DataItem)Constant.commBaudrate[i];
                if (tmp.value == deviceCommParams.commBaudrate)
                    break;
            }
            string commBaudrate = tmp.name;
            for (int i = 0; i < Constant.commProtocol.Count; i++)
            {
                tmp = (DataItem)Constant.commProtocol[i];
                if (tmp.value == deviceCommParams.commProtocol)
                    break;
            }
            string commProtocol = tmp.name;
            for (int i = 0; i < Constant.commDatabits.Count; i++)
            {
                tmp = (DataItem)Constant.commDatabits[i];
                if (tmp.value == deviceCommParams.commDatabits)
                    break;
            }
            string commDatabits = tmp.name;
            for (int i = 0; i < Constant.commParity.Count; i++)
            {
                tmp = (DataItem)Constant.commParity[i];
                // commParity and commStopbits need an explicit int conversion to be compared with
                // DataItem.value, unlike the other three fields.
                if (tmp.value == (int)deviceCommParams.commParity)
                    break;
            }
            string commParity = tmp.name;
            for (int i = 0; i < Constant.commStopbits.Count; i++)
            {
                tmp = (DataItem)Constant.commStopbits[i];
                if (tmp.value == (int)deviceCommParams.commStopbits)
                    break;
            }
            string commStopbits = tmp.name;
            // The placeholders follow the argument order: address, protocol, port, baud rate, data
            // bits, parity, stop bits. Editing the template means keeping indices {0} to {6} in
            // step with the arguments.
            string strCommParams = string.Format("设备地址:{0} 协议:{1} {2},{3},{4}数据位,{5},{6}停止位", modbusAddress, commProtocol, commPort, commBaudrate, commDatabits, commParity, commStopbits);
            this.textBoxCommParams.Text = strCommParams;
        }

        private void buttonGetDeviceInfo_Click(object sender, EventArgs e)
        {
            // Read buttons run the running check here, before the helper, because the helpers call
            // commService directly and it is null once Stop has run.
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetDeviceInfo();
        }

        // Get device info
        private void GetDeviceInfo()
        {
            // A read adds no data words, so the command code alone selects what the device is
            // asked for.
            CommRequest cr = new CommRequest();
            cr.command = (ushort)ENUM_COMMAND_MT10.GET_DEVICE_NAMEVERSION;
            commService.AddUserRequest(cr);
        }

        private void buttonGetModInfo_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetModInfo();
        }

        // Get manu info
        private void GetModInfo()
        {
            CommRequest cr = new CommRequest();
            cr.command = (ushort)ENUM_COMMAND_MT10.GET_MODINFO;
            commService.AddUserRequest(cr);
        }

        private void buttonGetUsart_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetUsart();
        }        
        
        // Get usart
        private void GetUsart()
        {
            CommRequest cr = new CommRequest();
            cr.command = (ushort)ENUM_COMMAND_MT10.GET_USART;
            commService.AddUserRequest(cr);
        }

        /// <summary>
        /// Builds one SET_USART request holding eight words in this order in cr.data: Modbus
        /// address, baud rate, protocol, parity, data bits, stop bits, response delay and active
        /// output interval. The request is queued only at the very end, so any failed check returns
        /// with the partly filled request dropped and nothing queued.
        /// </summary>
        private void buttonSetUsart_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest cr = new CommRequest();
            cr.command = (ushort)ENUM_COMMAND_MT10.SET_USART;
            // data is the request's own list, so each Add below fills cr.data directly.
            IList<DataUnion> data = cr.data;


            UInt16 address;
            try
            {
                // UInt16.Parse accepts 0 to 65535 after trimming. Empty, non-numeric, negative or
                // larger text throws, and the catch reports it as an input error.
                address = UInt16.Parse(this.textBoxUsartAddress.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("输入错误!");
                return;
            }

            DataUnion du = new DataUnion();
            du.USHORT16_0 = address;
            data.Add(du);

            // SelectedValue must be a boxed int, because the cast unboxes to int before narrowing
            // to UInt16. A combo left blank (at load, or after reading an unknown code) shows a
            // message instead.
            if (comboBoxUsartBaudrate.SelectedValue == null || comboBoxUsartProtocol.SelectedValue == null
                || comboBoxUsartParity.SelectedValue == null || comboBoxUsartDataBits.SelectedValue == null
                || comboBoxUsartStopBits.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            // address is reused as a scratch variable for each combo value, and a new DataUnion is
            // built for every word.
            address = (UInt16)(int)this.comboBoxUsartBaudrate.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = address;
            data.Add(du);

            address = (UInt16)(int)this.comboBoxUsartProtocol.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = address;
            data.Add(du);

            address = (UInt16)(int)this.comboBoxUsartParity.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = address;
            data.Add(du);

            address = (UInt16)(int)this.comboBoxUsartDataBits.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = address;
            data.Add(du);

            address = (UInt16)(int)this.comboBoxUsartStopBits.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = address;
            data.Add(du);

            try
            {
                // The response delay must be 0 to 250. For example, 300 parses but is refused by
                // the check below, while 250 is accepted.
                address = UInt16.Parse(this.textBoxUsartResponseDelay.Text.Trim());
                if (address > 250)
                {
                    MessageBox.Show("延时响应范围应在0-250之间");
                    return;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("输入错误!");
                return;
            }

            du = new DataUnion();
            du.USHORT16_0 = address;
            data.Add(du);
            
            try
            {
                // The same 0 to 250 rule applies to the active output interval, which becomes the
                // eighth and last word.
                address = UInt16.Parse(this.textBoxUsartActiveOutputInterval.Text.Trim());
                if (address > 250)
                {
                    MessageBox.Show("主动输出时间价格范围应在0-250之间");
                    return;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("输入错误!");
                return;
            }

            du = new DataUnion();
            du.USHORT16_0 = address;
            data.Add(du);

            // Reached only after all eight words have been added.
            commService.AddUserRequest(cr);
        }

        private void buttonFillModInfo_Click(object sender, EventArgs e)
        {
            // Filling needs no connection, so this handler has no running check.
            FillModInfo();
        }

        private void FillModInfo()
        {
            // The date and time are written without zero padding, as year-month-day and
            // hour:minute, which is the form SetModInfo splits on '-' and ':'. For example, 9:05
            // is written as 9:5 and parses back to hour 9, minute 5.
            DateTime dt = System.DateTime.Now;
            textBoxDeviceManuDate.Text = string.Format("{0}-{1}-{2}", dt.Year, dt.Month, dt.Day);
            textBoxDeviceManuTime.Text = string.Format("{0}:{1}", dt.Hour, dt.Minute);

            string SerNo = this.textBoxDeviceSerNo.Text.Trim();
            // An empty box is first set to 1068, and the try block below then advances it, so one
            // press on an empty box leaves 1069 showing.
            if (SerNo.Equals(""))
            {
                SerNo = this.textBoxDeviceSerNo.Text = "1068";
            }
            int SerNoInt;
            try
            {
                // The serial number is parsed as a UInt16 and then incremented. For example, 1068
                // becomes 1069. Each press of the fill button advances it by one; past 65535 the
                // checked cast fails and the box is reset as below.
                SerNoInt = UInt16.Parse(SerNo);
                SerNoInt += 1;
                SerNoInt = checked((UInt16)SerNoInt);
                this.textBoxDeviceSerNo.Text = SerNoInt.ToString();
            }
            catch (Exception)
            {
                // Non-numeric text, or a value whose increment passes 65535, resets the box to
                // 1068 without incrementing it.
                SerNo = this.textBoxDeviceSerNo.Text = "1068";
            }
        }

        private void buttonSetModInfo_Click(object sender, EventArgs e)
        {
            SetModInfo();
        }

        // Set manu info
        private void SetModInfo()
        {
            // Its click handler calls this directly, so the running check lives here.
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest cr = new CommRequest();
            cr.command = (ushort)ENUM_COMMAND_MT10.SET_MODINFO;
            IList<DataUnion> data = cr.data;

            UInt16 DeviceManuDateYear,DeviceManuDateMonth,DeviceManuDateDay,DeviceManuTimeHour,DeviceManuTimeMinute,DeviceSerNo;
            try
            {
                // The date must split on '-' into at least three numeric parts and the time on ':'
                // into at least two. Fewer parts throw IndexOutOfRangeException, which the catch
                // reports like a parse error. Extra parts are ignored, and no calendar range is
                // checked.
                string s = this.textBoxDeviceManuDate.Text.Trim();
                string[] sp = s.Split('-');
                DeviceManuDateYear = UInt16.Parse(sp[0]);
                DeviceManuDateMonth = UInt16.Parse(sp[1]);
                DeviceManuDateDay = UInt16.Parse(sp[2]);
                s = this.textBoxDeviceManuTime.Text.Trim();
                sp = s.Split(':');
                DeviceManuTimeHour = UInt16.Parse(sp[0]);
                DeviceManuTimeMinute = UInt16.Parse(sp[1]);
                DeviceSerNo = UInt16.Parse(this.textBoxDeviceSerNo.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            // Date
            DataUnion du;
            du = new DataUnion();
            // Four words are sent: the year, then month and day packed together, then hour and
            // minute packed together, then the serial number.
            du.USHORT16_0 = DeviceManuDateYear;
            data.Add(du);
            du = new DataUnion();
            // Month goes in the high byte and day in the low byte, so month 7, day 15 gives 7 *
            // 256 + 15 = 1807. Nothing limits month or day to a byte, so the packing assumes
            // values below 256.
            du.USHORT16_0 = (UInt16)(DeviceManuDateMonth * 256 + DeviceManuDateDay);
            data.Add(du);
            // Time
            du = new DataUnion();
            // Hour and minute use the same packing: 13:45 becomes 13 * 256 + 45 = 3373.
            du.USHORT16_0 = (UInt16)(DeviceManuTimeHour * 256 + DeviceManuTimeMinute);
            data.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = DeviceSerNo;
            data.Add(du);

            commService.AddUserRequest(cr);
        }

        private void buttonGetChnlParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            // Reads the channel parameters through RefreshDeviceParams, the same path the
            // refresh-all button uses.
            RefreshDeviceParams();
        }

        /// <summary>
        /// Ends the session. It asks the comm service to stop, waits, resets the buttons and
        /// progress bar, and clears commService last, which makes IsRunning false for every later
        /// handler.
        /// </summary>
        public void Stop()
        {
            // The null check lets Stop run even when nothing was started.
            if (commService != null)
                commService.RequestStop();
            // Thread.Sleep blocks the calling thread for 500 ms between the stop request and the
            // resets below.
            System.Threading.Thread.Sleep(500);
            this.buttonStartComm.Enabled = true;
            this.buttonStopComm.Enabled = false;
            // Clearing deviceCommParams means setCommParams must not run until new parameters are
            // set.
            deviceCommParams = null;
            this.progressBar.Style = ProgressBarStyle.Blocks;
            commService = null;
        }

        /// <summary>
        /// Running means only that commService is non-null. Nothing here checks that the port is
        /// open or that the device answers.
        /// </summary>
        public bool IsRunning()
        {
            if (commService != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #region Get focused control
        /// <summary>
        /// Returns the WinForms control that has keyboard focus. It returns null when no window is
        /// focused or when the focused window is not a .NET control. GetFocus gives a Win32 window
        /// handle, which Control.FromHandle maps back to a control.
        /// </summary>
        private Control GetFocusedControl()
        {
            Control focusedControl = null;
            // To get hold of the focused control:
            IntPtr focusedHandle = GetFocus();
            if (focusedHandle != IntPtr.Zero)
                // Note that if the focused Control is not a .Net control, then this will return null.
                focusedControl = Control.FromHandle(focusedHandle);
            return focusedControl;
        }
        #endregion

        private void GetFactoryRawAD()
        {
            // This read and GetMSV go through AddCommonRequest instead of AddUserRequest. It has
            // no running check, so commService must be non-null when it is called.
            CommRequest cr = new CommRequest();
            cr.command = (ushort)ENUM_COMMAND_MT10.GET_FACTORYRAWAD;
            commService.AddCommonRequest(cr);
        }

        private void buttonGetMSV_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetMSV();
        }

        private void GetMSV()
        {
            // Uses the same common-request path, and its click handler does the running check.
            CommRequest cr = new CommRequest();
            cr.command = (ushort)ENUM_COMMAND_MT10.GET_MEASVALUE;
            commService.AddCommonRequest(cr);
        }

        private void buttonRefreshAllParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            RefreshDeviceParams();
        }

        private void buttonUnlock_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            SetDebugEnablePassword();
        }

        // Set debug enable password
        private void SetDebugEnablePassword()
        {
            // The two fixed password words from MT10DataModel are added in order, first
            // DEBUGENABLE_PASSWORD1 and then DEBUGENABLE_PASSWORD2, and that is their order in
            // cr.data.
            CommRequest cr = new CommRequest();
            cr.command = (ushort)ENUM_COMMAND_MT10.SET_DEBUGENABLE_PASSWORD;
            IList<DataUnion> data = cr.data;

            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = MT10DataModel.DEBUGENABLE_PASSWORD1;
            data.Add(du);

            du = new DataUnion();
            du.USHORT16_0 = MT10DataModel.DEBUGENABLE_PASSWORD2;
            data.Add(du);
            commService.AddUserRequest(cr);
        }

        private void buttonGetSensorType_Click(object sender, EventArgs e)
        {
            GetSensorType();
        }

        // Get sensor type
        private void GetSensorType()
        {
            // Unlike most get helpers, this one does its own running check, because its click
            // handler does not.
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest cr = new CommRequest();
            cr.command = (ushort)ENUM_COMMAND_MT10.GET_SENSORTYPE;
            commService.AddUserRequest(cr);
        }

        private void buttonSetSensorType_Click(object sender, EventArgs e)
        {
            SetSensorType();
        }

        // Set sensor type
        private void SetSensorType()
        {
            // The set helpers keep both checks inside because buttonSetAll1 calls them directly.
            // The running check comes first, then a null SelectedValue check, so a blank combo
            // shows an input error instead of failing on the unboxing cast.
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            if (comboBoxSensorType.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            CommRequest cr = new CommRequest();
            cr.command = (ushort)ENUM_COMMAND_MT10.SET_SENSORTYPE;
            IList<DataUnion> data = cr.data;
            DataUnion du;
            du = new DataUnion();
            // As with the other combo boxes, SelectedValue must hold an int; a blank combo is
            // refused above.
            du.USHORT16_0 = (UInt16)(int)this.comboBoxSensorType.SelectedValue;
            data.Add(du);
            commService.AddUserRequest(cr);
        }

        private void buttonGetOutputType_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetOutputType();
        }

        // Get output type
        private void GetOutputType()
        {
            CommRequest cr = new CommRequest();
            cr.command = (ushort)ENUM_COMMAND_MT10.GET_OUTPUTTYPE;
            commService.AddUserRequest(cr);
        }

        private void buttonSetOutputType_Click(object sender, EventArgs e)
        {
            SetOutputType();
        }

        // Set output type
        private void SetOutputType()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            if (comboBoxOutputType.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            CommRequest cr = new CommRequest();
            cr.command = (ushort)ENUM_COMMAND_MT10.SET_OUTPUTTYPE;
            IList<DataUnion> data = cr.data;
            DataUnion du;
            du = new DataUnion();
            // The same int-to-UInt16 unboxing as the sensor type applies, so the combo's values
            // must be ints.
            du.USHORT16_0 = (UInt16)(int)comboBoxOutputType.SelectedValue;
            data.Add(du);
            commService.AddUserRequest(cr);
        }

        private void buttonGetECUpperRange_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetECUpperRange();
        }

        private void GetECUpperRange()
        {
            CommRequest cr = new CommRequest();
            cr.command = (ushort)ENUM_COMMAND_MT10.GET_ECUPPERRANGE;
            commService.AddUserRequest(cr);
        }

        private void buttonGetMSUpperRange_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetMSUpperRange();
        }

        private void GetMSUpperRange()
        {
            CommRequest cr = new CommRequest();
            cr.command = (ushort)ENUM_COMMAND_MT10.GET_MSUPPERRANGE;
            commService.AddUserRequest(cr);
        }

        private void buttonSetMSUpperRange_Click(object sender, EventArgs e)
        {
            SetMSUpperRange();
        }

        private void SetMSUpperRange()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            // A blank range combo is refused before any request is built.
            if (comboBoxMSUpperRange.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            CommRequest cr = new CommRequest();
            cr.command = (ushort)ENUM_COMMAND_MT10.SET_MSUPPERRANGE;
            IList<DataUnion> data = cr.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = (UInt16)(int)comboBoxMSUpperRange.SelectedValue;
            data.Add(du);
            commService.AddUserRequest(cr);
        }

        private void buttonSetECUpperRange_Click(object sender, EventArgs e)
        {
            SetECUpperRange();
        }

        private void SetECUpperRange()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            if (comboBoxECUpperRange.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            CommRequest cr = new CommRequest();
            cr.command = (ushort)ENUM_COMMAND_MT10.SET_ECUPPERRANGE;
            IList<DataUnion> data = cr.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = (UInt16)(int)comboBoxECUpperRange.SelectedValue;
            data.Add(du);
            commService.AddUserRequest(cr);
        }

        /// <summary>
        /// Sends five settings in order: sensor type, output type, EC upper range, MS upper range,
        /// then the VWC-EC compensation. Each setter returns only from itself, so one blank combo
        /// skips just that setting. When communication is off, the first four each show the
        /// not-started message, giving several messages for one click.
        /// </summary>
        private void buttonSetAll1_Click(object sender, EventArgs e)
        {
            SetSensorType();
            SetOutputType();
            SetECUpperRange();
            SetMSUpperRange();
            SetVwcEcCompensate();
        }

        private void UCMT10_KeyDown(object sender, KeyEventArgs e)
        {
        }

        // VLOT
        private void nudVLOT_ValueChanged(object sender, EventArgs e)
        {
            // IsSpinProcessed gates the write. A value change reaches the device only while the
            // flag is set, and the flag is cleared after one attempt, so changes made while it is
            // false send nothing.
            if (IsSpinProcessed)
            {
                // The decimal is cast to UInt16, which drops any fraction (12.7 becomes 12) and
                // throws OverflowException outside 0 to 65535.
                UInt16 value = (UInt16)nudVLOT.Value;
                SetDacCalib(MT10DataModel.MBR_DACCALIBIDX_VLOT, value);
                // The flag is cleared even when SetDacCalib returns early because communication is
                // off, so the next change sends nothing until the flag is set again.
                IsSpinProcessed = false;
            }
        }
        // VHIT
        private void nudVHIT_ValueChanged(object sender, EventArgs e)
        {
            // This handler and the ones below follow the VLOT pattern and differ only in the
            // calibration index passed to SetDacCalib.
            if (IsSpinProcessed)
            {
                UInt16 value = (UInt16)nudVHIT.Value;
                SetDacCalib(MT10DataModel.MBR_DACCALIBIDX_VHIT, value);
                IsSpinProcessed = false;
            }
        }
        // VLOM
        private void nudVLOM_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                UInt16 value = (UInt16)nudVLOM.Value;
                SetDacCalib(MT10DataModel.MBR_DACCALIBIDX_VLOM, value);
                IsSpinProcessed = false;
            }
        }
        // VHIM
        private void nudVHIM_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                UInt16 value = (UInt16)nudVHIM.Value;
                SetDacCalib(MT10DataModel.MBR_DACCALIBIDX_VHIM, value);
                IsSpinProcessed = false;
            }
        }
        // ILOT
        private void nudILOT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                UInt16 value = (UInt16)nudILOT.Value;
                SetDacCalib(MT10DataModel.MBR_DACCALIBIDX_ILOT, value);
                IsSpinProcessed = false;
            }
        }
        // IHIT
        private void nudIHIT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                UInt16 value = (UInt16)nudIHIT.Value;
                SetDacCalib(MT10DataModel.MBR_DACCALIBIDX_IHIT, value);
                IsSpinProcessed = false;
            }
        }
        // ILOM
        private void nudILOM_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                UInt16 value = (UInt16)nudILOM.Value;
                SetDacCalib(MT10DataModel.MBR_DACCALIBIDX_ILOM, value);
                IsSpinProcessed = false;
            }
        }
        // IHIM
        private void nudIHIM_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                UInt16 value = (UInt16)nudIHIM.Value;
                SetDacCalib(MT10DataModel.MBR_DACCALIBIDX_IHIM, value);
                IsSpinProcessed = false;
            }

        }

        // Set DAC calib
        private void SetDacCalib(UInt16 dacCalibRegister, UInt16 value)
        {
            // The register index travels in startReference, and the single data word is the new
            // value. For example, nudVHIT at 1200 queues SET_DACCALIB with startReference
            // MBR_DACCALIBIDX_VHIT and one word, 1200.
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest cr = new CommRequest();
            cr.command = (ushort)ENUM_COMMAND_MT10.SET_DACCALIB;
            cr.startReference = dacCalibRegister;
            IList<DataUnion> data = cr.data;

            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = value;
            data.Add(du);
            commService.AddUserRequest(cr);
        }

        private void buttonGetDacCalib(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetDacCalib();
        }

        private void GetDacCalib()
        {
            // The running check for this read is done by its click handler.
            CommRequest cr = new CommRequest();
            cr.command = (ushort)ENUM_COMMAND_MT10.GET_DACCALIB;
            commService.AddUserRequest(cr);
        }

        private void buttonDacModeMax_Click(object sender, EventArgs e)
        {
            // The three mode buttons differ only in the MT10DataModel constant they pass, and
            // SetDacMode does the running check.
            SetDacMode(MT10DataModel.CONST_DACMODE_MAX);
        }

        private void buttonDacModeMin_Click(object sender, EventArgs e)
        {
            SetDacMode(MT10DataModel.CONST_DACMODE_MIN);
        }

        private void buttonDacModeNormal_Click(object sender, EventArgs e)
        {
            SetDacMode(MT10DataModel.CONST_DACMODE_NORMAL);
        }

        // Set DAC Mode
        private void SetDacMode(UInt16 dacMode)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest cr = new CommRequest();
            cr.command = (ushort)ENUM_COMMAND_MT10.SET_DACMODE;
            IList<DataUnion> data = cr.data;

            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = dacMode;
            data.Add(du);
            commService.AddUserRequest(cr);
        }

        private void GetDacMode()
        {
            // There is no running check here, so the caller must make sure commService is
            // non-null.
            CommRequest cr = new CommRequest();
            cr.command = (ushort)ENUM_COMMAND_MT10.GET_DACMODE;
            commService.AddUserRequest(cr);
        }

        private void checkBoxLockTableData_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void buttonSetECCalib0_Click(object sender, EventArgs e)
        {
            // The two EC calibration buttons write the fixed value 65535 rather than a typed
            // value. The ECCalib0 button goes to index 0 and the ECCalib3 button to index 1.
            SetECCalib(0, 65535);
        }

        private void buttonSetECCalib3_Click(object sender, EventArgs e)
        {
            SetECCalib(1, 65535);
        }

        private void buttonSetEC0_Click(object sender, EventArgs e)
        {
            // Typed EC values go to the same indices: textBoxECCalib0 to index 0 and
            // textBoxECCalib3 to index 1. The text is parsed before SetECCalib's running check, so
            // bad input is reported even when communication is off.
            UInt16 value;
            try
            {
                value = UInt16.Parse(this.textBoxECCalib0.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("标定值输入错误");
                return;
            }
            SetECCalib(0, value);
        }

        private void buttonSetEC3_Click(object sender, EventArgs e)
        {
            UInt16 value;
            try
            {
                value = UInt16.Parse(this.textBoxECCalib3.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("标定值输入错误");
                return;
            }
            SetECCalib(1, value);
        }

        // Set EC calib
        private void SetECCalib(short ecIdx, UInt16 value)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            // The calibration index goes in cr.channel, and the value is the only data word.
            CommRequest cr = new CommRequest();
            cr.command = (ushort)ENUM_COMMAND_MT10.SET_ECCALIB;
            cr.channel = ecIdx;
            IList<DataUnion> data = cr.data;

            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = value;
            data.Add(du);
            commService.AddUserRequest(cr);
        }

        private void buttonGetECCalib_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetECCalib();
        }
        
        // Get EC calib
        private void GetECCalib()
        {
            CommRequest cr = new CommRequest();
            cr.command = (ushort)ENUM_COMMAND_MT10.GET_ECCALIB;
            commService.AddUserRequest(cr);
        }

        private void buttonGetCalibAir_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetCalibAir();
        }

        // Get calib air
        private void GetCalibAir()
        {
            CommRequest cr = new CommRequest();
            cr.command = (ushort)ENUM_COMMAND_MT10.GET_ENGCALIBAIR;
            commService.AddUserRequest(cr);
        }

        private void buttonSetCalibAir_Click(object sender, EventArgs e)
        {
            SetCalibAir();
        }

        // Set calib air
        private void SetCalibAir()
        {            
            // SetCalibAir and SetAir send the same SET_ENGCALIBAIR command: this one always writes
            // 65535, while SetAir writes the number typed in textBoxCalibAir.
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            CommRequest cr = new CommRequest();
            cr.command = (ushort)ENUM_COMMAND_MT10.SET_ENGCALIBAIR;
            IList<DataUnion> data = cr.data;

            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = 65535;
            data.Add(du);
            commService.AddUserRequest(cr);
        }

        private void buttonSetAir_Click(object sender, EventArgs e)
        {
            SetAir();
        }

        //Set Air
        private void SetAir()
        {
            // The running check comes before parsing, the reverse of the EC set buttons, so with
            // communication off no parse error is shown.
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            UInt16 value;
            try
            {
                value = UInt16.Parse(this.textBoxCalibAir.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("标定值输入错误");
                return;
            }

            CommRequest cr = new CommRequest();
            cr.command = (ushort)ENUM_COMMAND_MT10.SET_ENGCALIBAIR;
            IList<DataUnion> data = cr.data;

            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = value;
            data.Add(du);
            commService.AddUserRequest(cr);
        }

        private void buttonSetWater_Click(object sender, EventArgs e)
        {
            SetWater();
        }

        // Set Water
        private void SetWater()
        {
            // This uses the same order as SetAir: running check first, then the parse of
            // textBoxCalibWater into one SET_ENGCALIBWATER word.
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            UInt16 value;
            try
            {
                value = UInt16.Parse(this.textBoxCalibWater.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("标定值输入错误");
                return;
            }

            CommRequest cr = new CommRequest();
            cr.command = (ushort)ENUM_COMMAND_MT10.SET_ENGCALIBWATER;
            IList<DataUnion> data = cr.data;

            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = value;
            data.Add(du);
            commService.AddUserRequest(cr);
        }

        private void buttonGetCalibWater_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetCalibWater();
        }

        private void GetCalibWater()
        {
            CommRequest cr = new CommRequest();
            cr.command = (ushort)ENUM_COMMAND_MT10.GET_ENGCALIBWATER;
            commService.AddUserRequest(cr);
        }

        private void buttonSetCalibWater_Click(object sender, EventArgs e)
        {
            SetCalibWater();
        }

        // Set Calib Water
        private void SetCalibWater()
        {
            // It sends the same SET_ENGCALIBWATER command as SetWater, but with the fixed word
            // 65535 instead of the typed value.
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }


            CommRequest cr = new CommRequest();
            cr.command = (ushort)ENUM_COMMAND_MT10.SET_ENGCALIBWATER;
            IList<DataUnion> data = cr.data;

            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = 65535;
            data.Add(du);
            commService.AddUserRequest(cr);
        }

        private void buttonGetAQParamType_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetAQParamType();
        }

        private void GetAQParamType()
        {
            CommRequest cr = new CommRequest();
            cr.command = (ushort)ENUM_COMMAND_MT10.GET_AQPARAMTYPE;
            commService.AddUserRequest(cr);
        }

        private void buttonGetSoilType_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetSoilType();
        }

        private void GetSoilType()
        {
            CommRequest cr = new CommRequest();
            cr.command = (ushort)ENUM_COMMAND_MT10.GET_SOILTYPE;
            commService.AddUserRequest(cr);
        }

        private void buttonSetAQParamType_Click(object sender, EventArgs e)
        {
            SetAQParamType();
        }

        // Set AQ param type
        private void SetAQParamType()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            // Both combos must have a value before anything is built. The first word comes from
            // comboBoxAQParam0 and the second from comboBoxAQParam1, and their values must be
            // boxed ints for the casts below.
            if (comboBoxAQParam0.SelectedValue == null || comboBoxAQParam1.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }


            CommRequest cr = new CommRequest();
            cr.command = (ushort)ENUM_COMMAND_MT10.SET_AQPARAMTYPE;
            IList<DataUnion> data = cr.data;

            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = (UInt16)(int)this.comboBoxAQParam0.SelectedValue;
            data.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = (UInt16)(int)this.comboBoxAQParam1.SelectedValue;
            data.Add(du);
            commService.AddUserRequest(cr);
        }

        private void buttonSetSoilType_Click(object sender, EventArgs e)
        {
            // Like the other set buttons, this handler has no running check of its own.
            SetSoilType();
        }
    }
}
