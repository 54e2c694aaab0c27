/*
 * Windows Forms user control that lets a technician configure the sensor over Modbus RTU by
 * queuing one request per operation on a shared communication service. Each handler follows the
 * same pattern: check that communication is running where required, build a CommRequest holding a
 * command code, fill its data list with 16-bit words in the order the device expects, and pass it
 * to commService. Nothing in this control reads a reply; it only shows the connection summary and
 * prepares, validates and queues requests. The shared state is commService, which is null whenever
 * communication is stopped, together with deviceCommParams and the IsSpinProcessed flag used by
 * the analog calibration spinners. Communication must be started before any request is queued, and
 * Stop resets the control to its stopped state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Xml.Serialization;

using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties;

namespace Com.DrasaRen.SensorOneSet.GUI.MEC20
{
    /// <summary>
    /// 土壤水分、电导率传感器设置GUI主程序
    /// 通讯协议：Modbus RTU
    /// </summary>
    public partial class UCMEC20 : UserControl, ICommController
    {
        /// <summary>
        /// Builds a one-line summary of the current connection for textBoxCommParams. The address
        /// and port name come straight from deviceCommParams. Baud rate, protocol, data bits,
        /// parity and stop bits are numeric values, so each one is looked up in its Constant list
        /// of DataItem entries to find its display name. deviceCommParams must be non-null when
        /// this runs.
        /// </summary>
        private void setCommParams()
        {
            byte addr = (byte)deviceCommParams.modbusAddress;
            String portName = deviceCommParams.commPort;

            #region getdescription
            // The same dataItem variable is reused by all five searches. Each loop stops at the
            // first entry whose value matches, and that entry's name is read right after the loop.
            DataItem dataItem = null;
            for (int i = 0; i < Constant.commBaudrate.Count; i++)
            {
                dataItem = (DataItem)Constant.commBaudrate[i];
                if (dataItem.value == deviceCommParams.commBaudrate)
                {
                    break;
                }
            }
            String baudrateDescr = dataItem.name;

            for (int i = 0; i < Constant.commProtocol.Count; i++)
            {
                dataItem = (DataItem)Constant.commProtocol[i];
                if (dataItem.value == deviceCommParams.commProtocol)
                {
                    break;
                }
            }
            String protocolDescr = dataItem.name;

            for (int i = 0; i < Constant.commDatabits.Count; i++)
            {
                dataItem = (DataItem)Constant.commDatabits[i];
                if (dataItem.value == deviceCommParams.commDatabits)
                {
                    break;
                }
            }
            String databitsDescr = dataItem.name;

            for (int i = 0; i < Constant.commParity.Count; i++)
            {
                dataItem = (DataItem)Constant.commParity[i];
                // Parity and stop bits are held in deviceCommParams as enum-typed values, so they
                // are cast to int before being compared with DataItem.value. The other three
                // settings are compared without a cast.
                if (dataItem.value == (int)deviceCommParams.commParity)
                {
                    break;
                }
            }
            String parityDescr = dataItem.name;

            for (int i = 0; i < Constant.commStopbits.Count; i++)
            {
                dataItem = (DataItem)Constant.commStopbits[i];
                if (dataItem.value == (int)deviceCommParams.commStopbits)
                {
                    break;
                }
            }
            String stopbitsDescr = dataItem.name;
            #endregion

            // The resource string's placeholders are filled in this order: address, protocol,
            // port, baud rate, data bits, parity, stop bits. A translated resource must keep
            // placeholders 0 to 6 in that order.
            String str = String.Format(Resources.ResourceManager.GetString("INFO_DEVICE_COMM_INFO"), addr, protocolDescr, portName, baudrateDescr, databitsDescr, parityDescr, stopbitsDescr);

            this.textBoxCommParams.Text = str;
        }

        /// <summary>
        /// Like most button handlers here, this refuses to queue anything while commService is null
        /// and shows the "not started" message instead.
        /// </summary>
        private void buttonGetDeviceInfo_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetDeviceInfo();
        }

        /// <summary>
        /// Queues a request that carries only a command code and an empty data list. GetModInfo and
        /// GetUsart below follow the same pattern with their own codes.
        /// </summary>
        private void GetDeviceInfo()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.GET_DEVICE_NAMEVERSION;
            commService.AddUserRequest(request);
        }

        private void buttonGetModInfo_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetModInfo();
        }

        private void GetModInfo()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.GET_MODINFO;
            commService.AddUserRequest(request);
        }

        private void buttonGetUsart_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetUsart();
        }

        private void GetUsart()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.GET_USART;
            commService.AddUserRequest(request);
        }

        private void buttonSetUsart_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            // Sends eight 16-bit words in a fixed order: address, baud rate, protocol, parity,
            // data bits, stop bits, response delay, active output interval. Every field is checked
            // before the request is queued at the end, so any validation failure returns early and
            // nothing reaches the device.
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.SET_USART;
            // The combo boxes' SelectedValue is unboxed as int before being narrowed to UInt16.
            // Their data sources must therefore bind int values, because unboxing a different type
            // throws InvalidCastException.
            IList<DataUnion> data = request.data;

            ushort uartAddress, responseDelay, activeOutputInterval;
            #region 检查输入
            //唯一地址
            try
            {
                // ushort.Parse throws on empty text, non-digits, negative numbers and anything
                // above 65535. Each of those cases is caught and reported as an input error.
                uartAddress = ushort.Parse(textBoxUsartAddress.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            //校验通过
            DataUnion d1 = new DataUnion();
            d1.USHORT16_0 = (uartAddress);
            data.Add(d1);

            if (comboBoxUsartBaudrate.SelectedValue == null || comboBoxUsartProtocol.SelectedValue == null || comboBoxUsartParity.SelectedValue == null || comboBoxUsartDataBits.SelectedValue == null || comboBoxUsartStopBits.SelectedValue == null)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            //波特率
            UInt16 baudrate = (UInt16)(int)comboBoxUsartBaudrate.SelectedValue;
            DataUnion d2 = new DataUnion();
            d2.USHORT16_0 = (baudrate);
            data.Add(d2);

            //协议类型
            UInt16 protocol = (UInt16)(int)comboBoxUsartProtocol.SelectedValue;
            DataUnion d3 = new DataUnion();
            d3.USHORT16_0 = (protocol);
            data.Add(d3);


            //奇偶性
            UInt16 parity = (UInt16)(int)comboBoxUsartParity.SelectedValue;
            DataUnion d4 = new DataUnion();
            d4.USHORT16_0 = (parity);
            data.Add(d4);

            //数据位
            UInt16 dataBits = (UInt16)(int)comboBoxUsartDataBits.SelectedValue;
            DataUnion d5 = new DataUnion();
            d5.USHORT16_0 = (dataBits);
            data.Add(d5);

            //停止位
            UInt16 stopBits = (UInt16)(int)comboBoxUsartStopBits.SelectedValue;
            DataUnion d6 = new DataUnion();
            d6.USHORT16_0 = (stopBits);
            data.Add(d6);

            //响应延迟
            try
            {
                responseDelay = ushort.Parse(textBoxUsartResponseDelay.Text.Trim());
                // Accepts 0 to 250 inclusive. For example, 250 passes, while 251 parses but is
                // rejected here with its own message, not the generic input-error message.
                if (responseDelay > 250)
                {
                    MessageBox.Show(Resources.ResourceManager.GetString("VALIDATE_RESPONSEDELAY"));
                    return;
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            DataUnion d7 = new DataUnion();
            d7.USHORT16_0 = (responseDelay);
            data.Add(d7);

            //自动输出间隔
            try
            {
                // Uses the same 0 to 250 limit and the same two-level error handling as the
                // response delay.
                activeOutputInterval = ushort.Parse(textBoxUsartActiveOutputInterval.Text.Trim());
                if (activeOutputInterval > 250)
                {
                    MessageBox.Show(Resources.ResourceManager.GetString("VALIDATE_ACTIVEOUTPUTINTERVAL"));
                    return;
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            DataUnion d8 = new DataUnion();
            d8.USHORT16_0 = (activeOutputInterval);
            data.Add(d8);
            #endregion

            // This is the only place the request is queued, so the eight words are always sent
            // together as one request.
            commService.AddUserRequest(request);
        }

        private void buttonFillModInfo_Click(object sender, EventArgs e)
        {
            FillModInfo();
        }

        /// <summary>
        /// Fills the manufacture date and time from the local clock and increments the serial
        /// number so the next unit can be written with SetModInfo.
        /// </summary>
        private void FillModInfo()
        {
            DateTime now = DateTime.Now;
            // The fields are not zero-padded. SetModInfo splits this text on '-' and ':' and
            // parses each part as a number, so the missing padding does not matter, but the
            // separators must stay as they are.
            textBoxDeviceManuDate.Text = String.Format("{0}-{1}-{2}", now.Year, now.Month, now.Day);
            textBoxDeviceManuTime.Text = String.Format("{0}:{1}", now.Hour, now.Minute);

            String serNo = textBoxDeviceSerNo.Text.Trim();
            // An empty serial number is first replaced with 1068 and then incremented by the code
            // below, so the box shows 1069.
            if (serNo.Equals(""))
            {
                serNo = textBoxDeviceSerNo.Text = "1068";
            }
            try
            {
                // The text is parsed as ushort but the result is held in an int, so incrementing
                // 65535 gives 65536 without wrapping around.
                int sno = ushort.Parse(serNo);
                sno++;
                textBoxDeviceSerNo.Text = sno.ToString();
            }
            catch (Exception)
            {
                // If parsing fails, the box is reset to 1068 and is not incremented.
                serNo = textBoxDeviceSerNo.Text = "1068";
            }
        }

        private void buttonSetModInfo_Click(object sender, EventArgs e)
        {
            SetModInfo();
        }

        /// <summary>
        /// Packs the manufacture date, time and serial number into four 16-bit words. The parsing
        /// expects the formats FillModInfo writes: "year-month-day" and "hour:minute".
        /// </summary>
        private void SetModInfo()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.SET_MODINFO;
            IList<DataUnion> data = request.data;

            ushort year, month, day, hour, min, sn;
            String dateStr = textBoxDeviceManuDate.Text.Trim();
            String[] tempArr = dateStr.Split('-');
            year = ushort.Parse(tempArr[0]);
            month = ushort.Parse(tempArr[1]);
            day = ushort.Parse(tempArr[2]);

            String timeStr = textBoxDeviceManuTime.Text.Trim();
            tempArr = timeStr.Split(':');
            hour = ushort.Parse(tempArr[0]);
            min = ushort.Parse(tempArr[1]);

            sn = ushort.Parse(textBoxDeviceSerNo.Text.Trim());

            DataUnion d1 = new DataUnion();
            d1.USHORT16_0 = (year);
            data.Add(d1);

            DataUnion d2 = new DataUnion();
            // Month goes in the high byte and day in the low byte. For example, month 3 and day 7
            // give 3 * 0x100 + 7 = 0x0307 = 775.
            d2.USHORT16_0 = (ushort)(month * 0x100 + day);
            data.Add(d2);

            DataUnion d3 = new DataUnion();
            // Hour and minute use the same packing. For example, 14:30 gives 14 * 0x100 + 30 =
            // 0x0E1E = 3614.
            d3.USHORT16_0 = (ushort)(hour * 0x100 + min);
            data.Add(d3);

            DataUnion d4 = new DataUnion();
            d4.USHORT16_0 = (sn);
            data.Add(d4);
            commService.AddUserRequest(request);
        }

        private void buttonGetChnlParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            RefreshDeviceParams();
        }

        //stop
        public void Stop()
        {
            // The service is asked to stop before the reference is dropped. Afterwards IsRunning
            // returns false, so every guarded handler refuses to queue requests until
            // communication is started again.
            if (commService != null)
            {
                commService.RequestStop();
            }
            this.buttonStartComm.Enabled = true;
            this.buttonStopComm.Enabled = false;
            // Both deviceCommParams and commService are cleared, so setCommParams cannot be used
            // again until new parameters are assigned.
            deviceCommParams = null;
            progressBar.Style = ProgressBarStyle.Blocks;
            commService = null;
        }

        /// <summary>
        /// Running is defined only by commService being non-null; the state of the serial port is
        /// not checked here.
        /// </summary>
        public bool IsRunning()
        {
            if (commService == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Asks Windows which window handle has keyboard focus and maps it back to a WinForms
        /// Control. Returns null when no window has focus.
        /// </summary>
        private Control GetFocusedControl()
        {
            Control focusedControl = null;
            IntPtr focusedHandle = GetFocus();
            if (focusedHandle != IntPtr.Zero)
                // Note that if the focused Control is not a .Net Control, then this will return null.
                focusedControl = Control.FromHandle(focusedHandle);

            return focusedControl;
        }

        /// <summary>
        /// This request and the one in GetMSV go through AddCommonRequest rather than
        /// AddUserRequest, which every other request here uses.
        /// </summary>
        private void GetFactoryRawAD()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.GET_FACTORYRAWAD;
            commService.AddCommonRequest(request);
        }

        private void buttonGetMSV_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetMSV();
        }

        /// <summary>
        /// Command 0x00 with no data words, queued as a common request.
        /// </summary>
        private void GetMSV()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.GET_MEASVALUE;
            commService.AddCommonRequest(request);
        }

        private void buttonRefreshAllParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            RefreshDeviceParams();
        }

        //解锁
        private void buttonUnlock_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            SetDebugEnablePassword();
        }

        //设置解锁密码
        private void SetDebugEnablePassword()
        {
            // Sends the two MEC20DataModel password constants as two consecutive words under
            // command 0xA1, in the order PASSWORD1 then PASSWORD2.
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.SET_DEBUGENABLE_PASSWORD;
            IList<DataUnion> data = request.data;

            DataUnion d1 = new DataUnion();
            d1.USHORT16_0 = MEC20DataModel.DEBUGENABLE_PASSWORD1;
            data.Add(d1);

            DataUnion d2 = new DataUnion();
            d2.USHORT16_0 = MEC20DataModel.DEBUGENABLE_PASSWORD2;
            data.Add(d2);

            commService.AddUserRequest(request);
        }

        private void buttonGetSensorType_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetSensorType();
        }

        /// <summary>
        /// Has no IsRunning check of its own; callers must make sure commService is set. The same
        /// applies to the other Get methods and to SetDacCalib and SetDacMode.
        /// </summary>
        private void GetSensorType()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.GET_SENSORTYPE;
            commService.AddUserRequest(request);
        }

        private void buttonSetSensorType_Click(object sender, EventArgs e)
        {
            SetSensorType();
        }

        /// <summary>
        /// Sends the selected sensor type as a single word. The output type and the two upper-range
        /// setters below follow the same single-word pattern with their own command codes.
        /// </summary>
        private void SetSensorType()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.SET_SENSORTYPE;
            IList<DataUnion> data = request.data;

            if (comboBoxSensorType.SelectedValue == null)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            DataUnion d1 = new DataUnion();
            d1.USHORT16_0 = (UInt16)(int)comboBoxSensorType.SelectedValue;
            data.Add(d1);
            commService.AddUserRequest(request);
        }

        private void buttonGetOutputType_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetOutputType();
        }

        private void GetOutputType()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.GET_OUTPUTTYPE;
            commService.AddUserRequest(request);
        }

        private void buttonSetOutputType_Click(object sender, EventArgs e)
        {
            SetOutputType();
        }

        private void SetOutputType()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.SET_OUTPUTTYPE;
            IList<DataUnion> data = request.data;

            if (comboBoxOutputType.SelectedValue == null)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            DataUnion d1 = new DataUnion();
            d1.USHORT16_0 = (UInt16)(int)comboBoxOutputType.SelectedValue;

            data.Add(d1);
            commService.AddUserRequest(request);
        }

        private void buttonGetECUpperRange_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetECUpperRange();
        }

        private void GetECUpperRange()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.GET_ECUPPERRANGE;
            commService.AddUserRequest(request);
        }

        private void buttonGetMSUpperRange_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetMSUpperRange();
        }

        private void GetMSUpperRange()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.GET_MSUPPERRANGE;
            commService.AddUserRequest(request);
        }

        private void buttonSetMSUpperRange_Click(object sender, EventArgs e)
        {
            SetMSUpperRange();
        }

        private void SetMSUpperRange()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.SET_MSUPPERRANGE;
            IList<DataUnion> data = request.data;

            if (comboBoxMSUpperRange.SelectedValue == null)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            DataUnion d1 = new DataUnion();
            d1.USHORT16_0 = (UInt16)(int)comboBoxMSUpperRange.SelectedValue;
            data.Add(d1);
            commService.AddUserRequest(request);
        }

        private void buttonSetECUpperRange_Click(object sender, EventArgs e)
        {
            SetECUpperRange();
        }

        private void SetECUpperRange()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.SET_ECUPPERRANGE;
            IList<DataUnion> data = request.data;

            if (comboBoxECUpperRange.SelectedValue == null)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            DataUnion d1 = new DataUnion();
            d1.USHORT16_0 = (UInt16)(int)comboBoxECUpperRange.SelectedValue;
            data.Add(d1);
            commService.AddUserRequest(request);
        }

        /// <summary>
        /// Queues five writes in this order: sensor type, output type, EC upper range, MS upper
        /// range, VWC/EC compensation. Each setter checks IsRunning independently, so when
        /// communication is stopped the "not started" message can appear once per setter.
        /// </summary>
        private void buttonSetAll1_Click(object sender, EventArgs e)
        {
            SetSensorType();
            SetOutputType();
            SetECUpperRange();
            SetMSUpperRange();
            SetVwcEcCompensate();
        }

        private void UCMEC20_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// IsSpinProcessed gates sending. Only a change made while the flag is set produces a
        /// calibration write, and the flag is cleared after one write. A further value change sends
        /// nothing until the flag is set again. The seven handlers below work the same way, each
        /// with its own register index.
        /// </summary>
        private void nudVLOT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                // Converting decimal to UInt16 drops any fractional part. For example, 1234.7
                // becomes 1234.
                UInt16 value = (UInt16)this.nudVLOT.Value;
                SetDacCalib(MEC20DataModel.MBR_DACCALIBIDX_VLOT, value);
                IsSpinProcessed = false;
            }
        }

        private void nudVHIT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                UInt16 value = (UInt16)this.nudVHIT.Value;
                SetDacCalib(MEC20DataModel.MBR_DACCALIBIDX_VHIT, value);
                IsSpinProcessed = false;
            }
        }

        private void nudVLOM_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                UInt16 value = (UInt16)this.nudVLOM.Value;
                SetDacCalib(MEC20DataModel.MBR_DACCALIBIDX_VLOM, value);
                IsSpinProcessed = false;
            }
        }

        private void nudVHIM_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                UInt16 value = (UInt16)this.nudVHIM.Value;
                SetDacCalib(MEC20DataModel.MBR_DACCALIBIDX_VHIM, value);
                IsSpinProcessed = false;
            }
        }

        private void nudILOT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                UInt16 value = (UInt16)this.nudILOT.Value;
                SetDacCalib(MEC20DataModel.MBR_DACCALIBIDX_ILOT, value);
                IsSpinProcessed = false;
            }
        }

        private void nudIHIT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                UInt16 value = (UInt16)this.nudIHIT.Value;
                SetDacCalib(MEC20DataModel.MBR_DACCALIBIDX_IHIT, value);
                IsSpinProcessed = false;
            }
        }

        private void nudILOM_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                UInt16 value = (UInt16)this.nudILOM.Value;
                SetDacCalib(MEC20DataModel.MBR_DACCALIBIDX_ILOM, value);
                IsSpinProcessed = false;
            }
        }

        private void nudIHIM_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                UInt16 value = (UInt16)this.nudIHIM.Value;
                SetDacCalib(MEC20DataModel.MBR_DACCALIBIDX_IHIM, value);
                IsSpinProcessed = false;
            }
        }

        /// <summary>
        /// Writes one DAC calibration word. The register index travels in startReference rather
        /// than in the data list, so all eight calibration points share command 0xEE and differ
        /// only by the index.
        /// </summary>
        private void SetDacCalib(UInt16 dacCalibRegister, UInt16 value)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.SET_DACCALIB;
            request.startReference = dacCalibRegister;
            IList<DataUnion> data = request.data;

            DataUnion d1 = new DataUnion();
            d1.USHORT16_0 = value;
            data.Add(d1);
            commService.AddUserRequest(request);
        }

        private void buttonGetDacCalib(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetDacCalib();
        }

        private void GetDacCalib()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.GET_DACCALIB;
            commService.AddUserRequest(request);
        }

        private void buttonDacModeMax_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            SetDacMode(MEC20DataModel.CONST_DACMODE_MAX);
        }

        private void buttonDacModeMin_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            SetDacMode(MEC20DataModel.CONST_DACMODE_MIN);
        }
        private void buttonDacModeNormal_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            SetDacMode(MEC20DataModel.CONST_DACMODE_NORMAL);
        }

        /// <summary>
        /// Sends one of the three MEC20DataModel DAC mode constants (max, min, normal) as a single
        /// word under command 0xF0.
        /// </summary>
        private void SetDacMode(UInt16 dacMode)
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.SET_DACMODE;
            IList<DataUnion> data = request.data;

            DataUnion d1 = new DataUnion();
            d1.USHORT16_0 = dacMode;
            data.Add(d1);
            commService.AddUserRequest(request);
        }

        private void GetDacMode()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.GET_DACMODE;
            commService.AddUserRequest(request);
        }

        private void checkBoxLockTableData_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The two "Calib" buttons send 0xffff in place of a typed value, using the same command
        /// and EC index as the typed-value buttons below. Button "0" maps to index 0 and button "3"
        /// maps to index 1.
        /// </summary>
        private void buttonSetECCalib0_Click(object sender, EventArgs e)
        {
            SetECCalib(0, 0xffff);
        }

        private void buttonSetECCalib3_Click(object sender, EventArgs e)
        {
            SetECCalib(1, 0xffff);
        }

        /// <summary>
        /// Reads the calibration value from the text box. A value that is empty, not a number or
        /// outside 0 to 65535 is rejected before SetECCalib runs.
        /// </summary>
        private void buttonSetEC0_Click(object sender, EventArgs e)
        {
            UInt16 value;
            try
            {
                value = ushort.Parse(this.textBoxECCalib0.Text.Trim());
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
                value = ushort.Parse(this.textBoxECCalib3.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("标定值输入错误");
                return;
            }
            SetECCalib(1, value);
        }

        /// <summary>
        /// The EC point index travels in request.channel, and the value is the only data word.
        /// Index 0 and index 1 share command 0xF6.
        /// </summary>
        private void SetECCalib(short ecIdx, UInt16 value)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.SET_ECCALIB;
            request.channel = ecIdx;
            IList<DataUnion> data = request.data;

            DataUnion d1 = new DataUnion();
            d1.USHORT16_0 = (value);
            data.Add(d1);
            commService.AddUserRequest(request);
        }

        private void buttonGetECCalib_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetECCalib();
        }

        private void GetECCalib()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.GET_ECCALIB;
            commService.AddUserRequest(request);
        }

        private void buttonGetCalibAir_Click(object sender, EventArgs e)
        {
            GetCalibAir();
        }

        private void GetCalibAir()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.GET_ENGCALIBAIR;
            commService.AddUserRequest(request);
        }

        private void buttonSetCalibAir_Click(object sender, EventArgs e)
        {
            SetCalibAir();
        }

        /// <summary>
        /// Sends 0xffff under the same command 0xE4 that SetAir uses with a typed value.
        /// SetCalibWater and SetWater pair up the same way under 0xE6.
        /// </summary>
        private void SetCalibAir()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.SET_ENGCALIBAIR;
            IList<DataUnion> data = request.data;

            DataUnion d1 = new DataUnion();
            d1.USHORT16_0 = 0xffff;
            data.Add(d1);
            commService.AddUserRequest(request);
        }

        private void buttonSetAir_Click(object sender, EventArgs e)
        {
            SetAir();
        }

        /// <summary>
        /// Parses the typed air value only after the running check, so a typed value is ignored
        /// when communication is stopped.
        /// </summary>
        private void SetAir()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            UInt16 value;
            try
            {
                value = ushort.Parse(this.textBoxCalibAir.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("标定值输入错误");
                return;
            }

            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.SET_ENGCALIBAIR;
            IList<DataUnion> data = request.data;

            DataUnion d1 = new DataUnion();
            d1.USHORT16_0 = (value);
            data.Add(d1);
            commService.AddUserRequest(request);
        }

        private void buttonSetWater_Click(object sender, EventArgs e)
        {
            SetWater();
        }

        private void SetWater()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            UInt16 value;
            try
            {
                value = ushort.Parse(this.textBoxCalibWater.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("标定值输入错误");
                return;
            }

            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.SET_ENGCALIBWATER;
            IList<DataUnion> data = request.data;

            DataUnion d1 = new DataUnion();
            d1.USHORT16_0 = (value);
            data.Add(d1);
            commService.AddUserRequest(request);
        }

        private void buttonGetCalibWater_Click(object sender, EventArgs e)
        {
            GetCalibWater();
        }

        private void GetCalibWater()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.GET_ENGCALIBWATER;
            commService.AddUserRequest(request);
        }

        private void buttonSetCalibWater_Click(object sender, EventArgs e)
        {
            SetCalibWater();
        }

        /// <summary>
        /// Sends the fixed word 0xffff under 0xE6, with no text box input and no validation.
        /// </summary>
        private void SetCalibWater()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.SET_ENGCALIBWATER;
            IList<DataUnion> data = request.data;

            DataUnion d1 = new DataUnion();
            d1.USHORT16_0 = 0xffff;
            data.Add(d1);
            commService.AddUserRequest(request);
        }

        private void buttonGetAQParamType_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetAQParamType();
        }
    }
}
