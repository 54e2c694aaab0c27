/*
 * Builds device commands for the settings and calibration panel and queues them on commService.
 * Most actions first call IsRunning, which is true only while commService is non-null. They then
 * validate the form inputs and pack each value as a 16-bit entry into a CommRequest's data list,
 * in a fixed order. Most requests go through AddUserRequest; GetFactoryRawAD and GetMSV use
 * AddCommonRequest. Stop requests the service to stop, then clears commService and
 * deviceCommParams, so every guarded action afterwards reports that communication has not started.
 * The eight DAC spin-box handlers share the IsSpinProcessed flag: they send one request per change
 * only while the flag is set, then clear it.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

using Com.DrasaRen.MSOneSet.Common;

namespace Com.DrasaRen.MSOneSet.GUI.MEC20
{
    public partial class UCMEC20 : UserControl, ICommController
    {
        ///
        /// 设置通讯参数
        /// 
        private void setCommParams()
        {
            // Reads deviceCommParams directly, so this method needs it non-null; Stop sets it to
            // null. The Modbus address is narrowed to a byte for display.
            byte devAddr = (byte)deviceCommParams.modbusAddress;
            string comStr = deviceCommParams.commPort;
            DataItem dataItem = null;
            int i = 0;

            // Each of the five loops maps a stored numeric setting to its display name. It scans a
            // Constant table for the first DataItem whose value matches, and the name is then read
            // from whatever dataItem holds when the loop ends. The variables i and dataItem are
            // reused across all five lookups.
            for (i = 0; i < Constant.commBaudrate.Count; i++)
            {
                dataItem = (DataItem)Constant.commBaudrate[i];
                if (dataItem.value == deviceCommParams.commBaudrate)
                    break;
            }
            string comBaudStr = dataItem.name;

            for (i = 0; i < Constant.commProtocol.Count; i++)
            {
                dataItem = (DataItem)Constant.commProtocol[i];
                if (dataItem.value == deviceCommParams.commProtocol)
                    break;
            }
            string comProtocolStr = dataItem.name;

            for (i = 0; i < Constant.commDatabits.Count; i++)
            {
                dataItem = (DataItem)Constant.commDatabits[i];
                if (dataItem.value == deviceCommParams.commDatabits)
                    break;
            }
            string comDataBitsStr = dataItem.name;

            for (i = 0; i < Constant.commParity.Count; i++)
            {
                dataItem = (DataItem)Constant.commParity[i];
                // Parity and stop bits are cast to int before comparing, because the table values
                // are ints and these two settings are not stored as int on deviceCommParams.
                if (dataItem.value == (int)deviceCommParams.commParity)
                    break;
            }
            string comParStr = dataItem.name;

            for (i = 0; i < Constant.commStopbits.Count; i++)
            {
                dataItem = (DataItem)Constant.commStopbits[i];
                if (dataItem.value == (int)deviceCommParams.commStopbits)
                    break;
            }
            string comStopBitsStr = dataItem.name;

            // The result is one line: device address, protocol name, then port, baud name, data
            // bits, parity name and stop bits joined by commas, with unit words after data bits
            // and stop bits.
            string commParams = String.Format("设备地址:{0} 协议:{1} {2},{3},{4}数据位,{5},{6}停止位",
                                                devAddr, comProtocolStr, comStr, comBaudStr, comDataBitsStr, comParStr, comStopBitsStr);
            textBoxCommParams.Text = commParams;
        }

        /// <summary>
        /// 读取设备信息 点击响应
        /// </summary>
        private void buttonGetDeviceInfo_Click(object sender, EventArgs e)
        {
            // IsRunning only tests commService for null, so this guard blocks the request until
            // communication has been started.
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetDeviceInfo();
        }

        /// <summary>
        /// 读取设备信息 函数调用
        /// </summary>
        private void GetDeviceInfo()
        {
            // Queues a read with no payload. GetDeviceInfo itself does not check IsRunning, so
            // callers must, because commService is null when stopped.
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC20.GET_DEVICE_NAMEVERSION;
            commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// 读取模块相关信息 点击响应
        /// </summary>
        private void buttonGetModInfo_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetModInfo();
        }

        /// <summary>
        /// 读取模块信息 函数调用
        /// </summary>
        private void GetModInfo()
        {
            // Same shape as GetDeviceInfo: a payload-free read whose caller has already checked
            // IsRunning.
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC20.GET_MODINFO;
            commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// 读取异步串口参数 点击响应
        /// </summary>
        private void buttonGetUsart_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show("尚未启动通信");
                return;
            }
            GetUsart();
        }

        /// <summary>
        /// 读取异步串口参数 函数调用
        /// </summary>
        private void GetUsart()
        {
            CommRequest commRequest = new CommRequest();
            // Payload-free read of the serial settings; the click handler above does the running
            // check.
            commRequest.command = (int)ENUM_COMMAND_MEC20.GET_USART;
            commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// 设置异步串口参数 点击响应
        /// </summary>
        private void buttonSetUsart_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show("尚未启动通信");
                return;
            }
            // Entries carry no tags, only their position in data. The order is address, baud rate,
            // protocol, parity, data bits, stop bits, response delay, active output interval:
            // eight 16-bit entries. Reordering these blocks changes which value lands in which
            // slot.
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC20.SET_USART;
            IList<DataUnion> data = commRequest.data;

            ushort ushortTemp = 0;
            DataUnion dataUnion = new DataUnion();

            //地址
            try
            {
                // ushort.Parse rejects empty text, signs, non-digits and values above 65535. The
                // catch turns each of these into the same input-error message, and nothing is
                // queued.
                ushortTemp = ushort.Parse(textBoxUsartAddress.Text.Trim());
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show("输入错误!");
                return;
            }
            dataUnion.USHORT16_0 = ushortTemp;
            // Later checks can return after some entries are already in data, but the request is
            // only queued at the very end, so a partly filled request is dropped with the local.
            data.Add(dataUnion);
            //波特率
            if (comboBoxUsartBaudrate.SelectedValue == null || comboBoxUsartProtocol.SelectedValue == null
                || comboBoxUsartParity.SelectedValue == null || comboBoxUsartDataBits.SelectedValue == null
                || comboBoxUsartStopBits.SelectedValue == null)
            {
                System.Windows.Forms.MessageBox.Show("输入错误!");
                return;
            }
            // SelectedValue is unboxed as int, so the bound values must be boxed ints. The cast to
            // ushort keeps the low 16 bits.
            ushortTemp = (ushort)(int)comboBoxUsartBaudrate.SelectedValue;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = ushortTemp;
            data.Add(dataUnion);

            //协议
            ushortTemp = (ushort)(int)comboBoxUsartProtocol.SelectedValue;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = ushortTemp;
            data.Add(dataUnion);

            //奇偶校验
            ushortTemp = (ushort)(int)comboBoxUsartParity.SelectedValue;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = ushortTemp;
            data.Add(dataUnion);

            //数据长度
            ushortTemp = (ushort)(int)comboBoxUsartDataBits.SelectedValue;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = ushortTemp;
            data.Add(dataUnion);

            //停止长度
            ushortTemp = (ushort)(int)comboBoxUsartStopBits.SelectedValue;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = ushortTemp;
            data.Add(dataUnion);
            //响应时间 0-250
            try
            {
                // The 0-250 limit is applied on top of ushort parsing. For example, 250 is sent,
                // 251 shows the range message, and -1 or letters fail the parse and show the input
                // error.
                ushortTemp = ushort.Parse(textBoxUsartResponseDelay.Text.Trim());
                if (ushortTemp > 250)
                {
                    System.Windows.Forms.MessageBox.Show("延时响应范围应在0-250之间");
                    return;
                }
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show("输入错误!");
                return;
            }
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = ushortTemp;
            data.Add(dataUnion);

            //主动输出间隔
            try
            {
                // Same 0-250 check as the response delay, with its own range message.
                ushortTemp = ushort.Parse(textBoxUsartActiveOutputInterval.Text.Trim());
                if (ushortTemp > 250)
                {
                    System.Windows.Forms.MessageBox.Show("主动输出时间价格范围应在0-250之间");
                    return;
                }
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show("输入错误!");
                return;
            }
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = ushortTemp;
            data.Add(dataUnion);

            // Reached only after all eight entries have passed validation.
            commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// 填充DeviceManuDate,DEVICE_MANU_TIME,DEVICE_SER_NO 响应函数
        /// </summary>
        private void buttonFillModInfo_Click(object sender, EventArgs e)
        {
            FillModInfo();
        }

        /// <summary>
        /// 填充DeviceManuDate ,DEVICE_MANU_TIME ,DEVICE_SER_NO 的值
        /// </summary>
        private void FillModInfo()
        {
            // Date and time come from the local clock and are formatted without zero padding, so
            // 9:05 becomes "9:5". SetModInfo still parses this, because ushort.Parse takes digits
            // with or without leading zeros.
            DateTime dateTime = System.DateTime.Now;
            textBoxDeviceManuDate.Text = string.Format("{0}-{1}-{2}",
                dateTime.Year, dateTime.Month, dateTime.Day);
            textBoxDeviceManuTime.Text = string.Format("{0}:{1}",
                dateTime.Hour, dateTime.Minute);

            // 设备序列号 直接++
            string serialNo = textBoxDeviceSerNo.Text.Trim();
            // An empty field is seeded with 1068 and then falls through to the increment below, so
            // the first press on an empty field shows 1069.
            if (serialNo.Equals(""))
            {
                serialNo = textBoxDeviceSerNo.Text = "1068";
            }
            ushort serialNoInt = 0;
            try
            {
                // Parsed as ushort, so a non-numeric value or one above 65535 falls into the catch
                // and resets the field to 1068, with no increment. 65535 wraps to 0.
                serialNoInt = ushort.Parse(serialNo);
                serialNoInt++;
                textBoxDeviceSerNo.Text = serialNoInt.ToString();
            }
            catch (Exception)
            {
                serialNo = textBoxDeviceSerNo.Text = "1068";
            }
        }

        /// <summary>
        /// 配置DeviceManuDate ,DEVICE_MANU_TIME ,DEVICE_SER_NO 响应函数
        /// </summary>
        private void buttonSetModInfo_Click(object sender, EventArgs e)
        {
            SetModInfo();
        }

        /// <summary>
        /// 配置DeviceManuDate ,DEVICE_MANU_TIME ,DEVICE_SER_NO 的函数
        /// </summary>
        private void SetModInfo()
        {
            // The date must be "y-m-d" and the time "h:m", as written by FillModInfo. Any other
            // text is reported as an input error and nothing is sent.
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            // The running check comes first, so when stopped the input fields are not validated at
            // all.
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC20.SET_MODINFO;
            IList<DataUnion> data = commRequest.data;

            ushort year, month, day, hour, minute, seria;
            try
            {
            // Splitting on '-' must give at least three parts, and splitting on ':' at least two.
            // Fewer parts makes an index read throw, which the catch reports. Extra parts are
            // ignored, so "1-2-3-4" uses 1, 2 and 3.
            string strDeviceManuDate = textBoxDeviceManuDate.Text.Trim();
            string[] result = strDeviceManuDate.Split(new char[] { '-' });
            year = ushort.Parse(result[0]);
            month = ushort.Parse(result[1]);
            day = ushort.Parse(result[2]);

            string strDeviceManuTime = textBoxDeviceManuTime.Text.Trim();
            result = strDeviceManuTime.Split(new char[] { ':' });
            hour = ushort.Parse(result[0]);
            minute = ushort.Parse(result[1]);

            // The serial number is sent as typed; it is incremented only by FillModInfo.
            seria = ushort.Parse(textBoxDeviceSerNo.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("输入错误!");
                return;
            }

            DataUnion dataUnion = new DataUnion();
            // Four entries in order: the year, month and day packed into one word, hour and minute
            // packed into one word, then the serial number.
            dataUnion.USHORT16_0 = year;
            data.Add(dataUnion);

            dataUnion = new DataUnion();
            // month * 0x100 + day puts the month in the high byte and the day in the low byte.
            // Hour and minute are packed the same way below.
            dataUnion.USHORT16_0 = (ushort)(month * 0x100 + day);
            data.Add(dataUnion);

            dataUnion = new DataUnion();
            // Example: hour 14 and minute 5 give 14 * 256 + 5 = 3589, or 0x0E05. The ushort cast
            // is unchecked, so each part keeps its own byte only while it stays within 0-255.
            dataUnion.USHORT16_0 = (ushort)(hour * 0x100 + minute);
            data.Add(dataUnion);

            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = seria;
            data.Add(dataUnion);

            commService.AddUserRequest(commRequest);
        }


        private void buttonGetChnlParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            // This button and buttonRefreshAllParams both run the same RefreshDeviceParams.
            RefreshDeviceParams();
        }

        /// <summary>
        /// 类接口的实现，停止通讯的操作
        /// </summary>
        public void Stop()
        {
            // When already stopped, the null check skips RequestStop and only the UI and field
            // resets run.
            if (commService != null)
                commService.RequestStop();

            // Blocks the calling thread for 500 ms after asking the service to stop, before the
            // buttons are flipped and commService is dropped. Called from a UI event, the form
            // does not repaint during this wait.
            Thread.Sleep(500);
            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            deviceCommParams = null;

            //进度条 复位
            progressBar.Style = ProgressBarStyle.Blocks;
            // commService is cleared last. From here on IsRunning returns false, so every guarded
            // action shows the not-started message.
            commService = null;
        }

        /// <summary>
        /// Running here means only that commService is non-null; the state of the port is not
        /// looked at.
        /// </summary>
        public bool IsRunning()
        {
            if (commService != null)
                return true;
            return false;
        }

        private Control GetFocusedControl()
        {
            // Stays null unless a non-zero focus handle is found and maps to a managed control.
            Control focusedControl = null;
            // To get hold of the focused control:
            IntPtr focusedHandle = GetFocus();
            if (focusedHandle != IntPtr.Zero)
                // Note that if the focused Control is not a .Net control, then this will return null.
                focusedControl = Control.FromHandle(focusedHandle);
            return focusedControl;
        }

        //得到工厂一次A/D值 按钮响应函数
        private void GetFactoryRawAD()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC20.GET_FACTORYRAWAD;
            // Goes through AddCommonRequest rather than AddUserRequest. It also skips the
            // IsRunning check, so commService must already be set.
            commService.AddCommonRequest(commRequest);
        }

        // 得到工厂一次A/D值 相应的ＵＩ事件
        private void buttonGetMSV_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetMSV();
        }

        // 得到工厂一次A/D值 工具函数
        private void GetMSV()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC20.GET_MEASVALUE;
            // Also queued with AddCommonRequest; its click handler checks IsRunning first.
            commService.AddCommonRequest(commRequest);
        }

        //读取参数的按钮响应函数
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

        /// <summary>
        /// 解锁
        /// </summary>
        private void SetDebugEnablePassword()
        {
            // Sends two fixed 16-bit values from MEC20DataModel, PASSWORD1 first and then
            // PASSWORD2, as the unlock payload.
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC20.SET_DEBUGENABLE_PASSWORD;
            IList<DataUnion> data = commRequest.data;

            DataUnion dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = MEC20DataModel.DEBUGENABLE_PASSWORD1;
            data.Add(dataUnion);
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = MEC20DataModel.DEBUGENABLE_PASSWORD2;
            data.Add(dataUnion);
            commService.AddUserRequest(commRequest);
        }

        private void buttonGetSensorType_Click(object sender, EventArgs e)
        {
            GetSensorType();
        }

        /// <summary>
        /// 获取传感器类型
        /// </summary>
        private void GetSensorType()
        {
            // Unlike GetDeviceInfo, this helper does its own IsRunning check, so a caller such as
            // the button handler needs no outer guard.
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC20.GET_SENSORTYPE;
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetSensorType_Click(object sender, EventArgs e)
        {
            SetSensorType();
        }

        private void SetSensorType()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC20.SET_SENSORTYPE;
            IList<DataUnion> data = commRequest.data;

            //传感器类型
            DataUnion dataUnion = new DataUnion();
            // SelectedValue is unboxed as int and then narrowed to ushort. A combo box bound to
            // values of another type would throw at this cast; nothing selected is an input error.
            if (comboBoxSensorType.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            dataUnion.USHORT16_0 = (ushort)(int)comboBoxSensorType.SelectedValue;
            data.Add(dataUnion);

            commService.AddUserRequest(commRequest);
        }

        private void buttonGetOutputType_Click(object sender, EventArgs e)
        {
            GetOutputType();
        }

        private void GetOutputType()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            // Payload-free read; the running check above stands in for a guard in the click
            // handler.
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC20.GET_OUTPUTTYPE;
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetOutputType_Click(object sender, EventArgs e)
        {
            SetOutputType();
        }

        private void SetOutputType()
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC20.SET_OUTPUTTYPE;
            IList<DataUnion> data = commRequest.data;

            //输出类型
            if (comboBoxOutputType.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            DataUnion dataUnion = new DataUnion();
            // Follows the sensor-type pattern: one entry holding the selected int value narrowed
            // to 16 bits.
            dataUnion.USHORT16_0 = (ushort)(int)comboBoxOutputType.SelectedValue;
            data.Add(dataUnion);

            commService.AddUserRequest(commRequest);

        }

        private void buttonGetECUpperRange_Click(object sender, EventArgs e)
        {
            GetECUpperRange();
        }

        private void GetECUpperRange()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC20.GET_ECUPPERRANGE;
            commService.AddUserRequest(commRequest);
        }

        private void buttonGetMSUpperRange_Click(object sender, EventArgs e)
        {
            GetMSUpperRange();
        }

        private void GetMSUpperRange()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            // Payload-free read of the moisture upper range, guarded here rather than in the click
            // handler.
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC20.GET_MSUPPERRANGE;
            commService.AddUserRequest(commRequest);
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
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC20.SET_MSUPPERRANGE;
            IList<DataUnion> data = commRequest.data;

            //水分上限
            if (comboBoxMSUpperRange.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            DataUnion dataUnion = new DataUnion();
            // One entry: the selected upper-range value, unboxed as int and narrowed to ushort.
            dataUnion.USHORT16_0 = (ushort)(int)comboBoxMSUpperRange.SelectedValue;
            data.Add(dataUnion);
            commService.AddUserRequest(commRequest);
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
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC20.SET_ECUPPERRANGE;
            IList<DataUnion> data = commRequest.data;

            //ec上限
            if (comboBoxECUpperRange.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            DataUnion dataUnion = new DataUnion();
            // Same single-entry payload as the moisture upper range, taken from
            // comboBoxECUpperRange.
            dataUnion.USHORT16_0 = (ushort)(int)comboBoxECUpperRange.SelectedValue;
            data.Add(dataUnion);
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetAll1_Click(object sender, EventArgs e)
        {
            // Runs five independent setters in sequence, and each queues its own request. Each
            // setter repeats its own IsRunning check, so when stopped the not-started message
            // appears once per setter. A missing selection skips only that setter's request.
            SetSensorType();
            SetOutputType();
            SetECUpperRange();
            SetMSUpperRange();
            SetVwcEcCompensate();
        }

        private void UCMEC20_KeyDown(object sender, KeyEventArgs e)
        {

        }

        #region 设置和获取ＤＡＣ校准值

        #region 设置ＤＡＣ校准值 
        private void nudVLOT_ValueChanged(object sender, EventArgs e)
        {
            // IsSpinProcessed gates the send. A change while the flag is false does nothing. After
            // one send the flag is cleared, so further changes send nothing until it is set again.
            // All eight DAC spin boxes follow this pattern.
            if (IsSpinProcessed)
            {
                // Converting decimal to ushort drops the fraction and throws OverflowException
                // outside 0-65535, so the spin box range must stay inside that.
                ushort dacValue = (ushort)nudVLOT.Value;
                SetDacCalib(MEC20DataModel.MBR_DACCALIBIDX_VLOT, dacValue);
                IsSpinProcessed = false;
            }
        }

        private void nudVHIT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort dacValue = (ushort)nudVHIT.Value;
                SetDacCalib(MEC20DataModel.MBR_DACCALIBIDX_VHIT, dacValue);
                IsSpinProcessed = false;
            }
        }

        private void nudVLOM_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort dacValue = (ushort)nudVLOM.Value;
                SetDacCalib(MEC20DataModel.MBR_DACCALIBIDX_VLOM, dacValue);
                IsSpinProcessed = false;
            }
        }

        private void nudVHIM_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort dacValue = (ushort)nudVHIM.Value;
                SetDacCalib(MEC20DataModel.MBR_DACCALIBIDX_VHIM, dacValue);
                IsSpinProcessed = false;
            }
        }

        private void nudILOT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort dacValue = (ushort)nudILOT.Value;
                SetDacCalib(MEC20DataModel.MBR_DACCALIBIDX_ILOT, dacValue);
                IsSpinProcessed = false;
            }
        }

        private void nudIHIT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort dacValue = (ushort)nudIHIT.Value;
                SetDacCalib(MEC20DataModel.MBR_DACCALIBIDX_IHIT, dacValue);
                IsSpinProcessed = false;
            }
        }

        private void nudILOM_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort dacValue = (ushort)nudILOM.Value;
                SetDacCalib(MEC20DataModel.MBR_DACCALIBIDX_ILOM, dacValue);
                IsSpinProcessed = false;
            }
        }

        private void nudIHIM_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort dacValue = (ushort)nudIHIM.Value;
                SetDacCalib(MEC20DataModel.MBR_DACCALIBIDX_IHIM, dacValue);
                IsSpinProcessed = false;
            }
        }

        /// <summary>
        /// The register index goes in startReference and the single value in data, so each call
        /// writes one calibration slot.
        /// </summary>
        private void SetDacCalib(ushort dacCalibRegister, ushort value)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC20.SET_DACCALIB;
            // Each spin box passes its own MBR_DACCALIBIDX constant here, and that constant
            // selects the slot.
            commRequest.startReference = dacCalibRegister;
            IList<DataUnion> data = commRequest.data;

            DataUnion dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = value;
            data.Add(dataUnion);
            commService.AddUserRequest(commRequest);
        }
        #endregion

        #region 获取ＤＡＣ校准值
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
            CommRequest commRequest = new CommRequest();
            // Reads the calibration values with no register index. GetDacCalib does not check
            // IsRunning itself.
            commRequest.command = (int)ENUM_COMMAND_MEC20.GET_DACCALIB;
            commService.AddUserRequest(commRequest);
        }
        #endregion
        #endregion

        #region 设置ＤＡＣ模式

        private void buttonDacModeMax_Click(object sender, EventArgs e)
        {
            // The three mode buttons share SetDacMode and differ only in the MEC20DataModel
            // constant they send.
            SetDacMode(MEC20DataModel.CONST_DACMODE_MAX);
        }

        private void buttonDacModeMin_Click(object sender, EventArgs e)
        {
            SetDacMode(MEC20DataModel.CONST_DACMODE_MIN);
        }

        private void buttonDacModeNormal_Click(object sender, EventArgs e)
        {
            SetDacMode(MEC20DataModel.CONST_DACMODE_NORMAL);
        }

        private void SetDacMode(ushort dacMode)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC20.SET_DACMODE;
            IList<DataUnion> data = commRequest.data;

            DataUnion dataUnion = new DataUnion();
            // The chosen mode constant is the whole payload.
            dataUnion.USHORT16_0 = dacMode;
            data.Add(dataUnion);
            commService.AddUserRequest(commRequest);
        }

        private void GetDacMode()
        {
            // GetDacMode does not check IsRunning, so commService must be set before it is called.
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC20.GET_DACMODE;
            commService.AddUserRequest(commRequest);
        }
        #endregion

        private void checkBoxLockTableData_CheckedChanged(object sender, EventArgs e)
        {

        }

        #region 单点或２点ＥＣ值标定
        private void buttonSetECCalib0_Click(object sender, EventArgs e)
        {
            // Sends the fixed value 65535 for index 0 in place of a typed value; buttonSetECCalib3
            // does the same for index 1.
            SetECCalib(0, 65535);
        }

        private void buttonSetECCalib3_Click(object sender, EventArgs e)
        {
            SetECCalib(1, 65535);
        }

        /// <summary>
        /// 设置 EC0
        /// </summary>
        private void buttonSetEC0_Click(object sender, EventArgs e)
        {
            ushort value = 0;
            try
            {
                // The text is parsed before SetECCalib checks IsRunning, so invalid input shows
                // the calibration error even when communication is stopped.
                value = ushort.Parse(textBoxECCalib0.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("标定值输入错误");
                return;
            }
            SetECCalib(0, value);
        }

        /// <summary>
        /// 设置 EC3
        /// </summary>
        private void buttonSetEC3_Click(object sender, EventArgs e)
        {
            ushort value = 0;
            try
            {
                value = ushort.Parse(textBoxECCalib3.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("标定值输入错误");
                return;
            }
            // The EC3 field is sent with index 1, the same index used by buttonSetECCalib3.
            SetECCalib(1, value);
        }

        private void SetECCalib(short ecIdx, ushort value)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC20.SET_ECCALIB;
            // The EC index travels in channel, not in data; data holds only the value.
            commRequest.channel = ecIdx;
            IList<DataUnion> data = commRequest.data;

            DataUnion dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = value;
            data.Add(dataUnion);
            commService.AddUserRequest(commRequest);
        }

        private void buttonGetECCalib_Click(object sender, EventArgs e)
        {
            GetECCalib();
        }

        private void GetECCalib()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest commRequest = new CommRequest();
            // Payload-free read with no channel set, guarded here rather than in the click
            // handler.
            commRequest.command = (int)ENUM_COMMAND_MEC20.GET_ECCALIB;
            commService.AddUserRequest(commRequest);
        }
        #endregion

        #region １点空气中标定
        private void buttonGetCalibAir_Click(object sender, EventArgs e)
        {
            GetCalibAir();
        }

        private void GetCalibAir()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC20.GET_ENGCALIBAIR;
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetCalibAir_Click(object sender, EventArgs e)
        {
            SetCalibAir();
        }

        private void SetCalibAir()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC20.SET_ENGCALIBAIR;
            IList<DataUnion> data = commRequest.data;

            DataUnion dataUnion = new DataUnion();
            // SetCalibAir and SetAir send the same SET_ENGCALIBAIR command. This one carries the
            // fixed value 65535, and SetAir carries the typed value.
            dataUnion.USHORT16_0 = 65535;
            data.Add(dataUnion);
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetAir_Click(object sender, EventArgs e)
        {
            SetAir();
        }

        private void SetAir()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            // The IsRunning check comes before parsing, so when stopped the not-started message is
            // shown instead of an input error.
            ushort value = 0;
            try
            {
                value = ushort.Parse(textBoxCalibAir.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("标定值输入错误");
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC20.SET_ENGCALIBAIR;
            IList<DataUnion> data = commRequest.data;

            DataUnion dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = value;
            data.Add(dataUnion);
            commService.AddUserRequest(commRequest);
        }
        #endregion

        #region １点水中标定
        private void buttonSetWater_Click(object sender, EventArgs e)
        {
            SetWater();
        }

        private void SetWater()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            ushort value = 0;
            try
            {
                // Parsed after the running check, as in SetAir; a parse failure queues nothing.
                value = ushort.Parse(textBoxCalibWater.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("标定值输入错误");
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC20.SET_ENGCALIBWATER;
            IList<DataUnion> data = commRequest.data;

            DataUnion dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = value;
            data.Add(dataUnion);
            commService.AddUserRequest(commRequest);
        }

        private void buttonGetCalibWater_Click(object sender, EventArgs e)
        {
            // Here the running check sits in the click handler, so GetCalibWater relies on
            // commService being set.
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetCalibWater();
        }

        private void GetCalibWater()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC20.GET_ENGCALIBWATER;
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetCalibWater_Click(object sender, EventArgs e)
        {
            SetCalibWater();
        }

        private void SetCalibWater()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC20.SET_ENGCALIBWATER;
            IList<DataUnion> data = commRequest.data;

            DataUnion dataUnion = new DataUnion();
            // Mirrors SetCalibAir: the same command as SetWater, with the fixed value 65535 in
            // place of a typed value.
            dataUnion.USHORT16_0 = 65535;
            data.Add(dataUnion);
            commService.AddUserRequest(commRequest);
        }
        #endregion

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
            // Payload-free read; the click handler above has already checked IsRunning.
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC20.GET_AQPARAMTYPE;
            commService.AddUserRequest(commRequest);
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
            // Payload-free read of the soil type, guarded by its click handler.
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC20.GET_SOILTYPE;
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetAQParamType_Click(object sender, EventArgs e)
        {
            SetAQParamType();
        }

        private void SetAQParamType()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC20.SET_AQPARAMTYPE;
            IList<DataUnion> data = commRequest.data;

            // Both combo boxes must have a selection before anything is added. Their two values
            // are then sent as two entries, comboBoxAQParam0 first.
            if (comboBoxAQParam0.SelectedValue == null || comboBoxAQParam1.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            //高位配置 配置EC９及以下
            DataUnion dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (ushort)(int)comboBoxAQParam0.SelectedValue;
            data.Add(dataUnion);

            //低位配置 配置EC９之后
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (ushort)(int)comboBoxAQParam1.SelectedValue;
            data.Add(dataUnion);
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetSoilType_Click(object sender, EventArgs e)
        {
            SetSoilType();
        }


    }
}
