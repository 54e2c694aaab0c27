/*
 * Turns button clicks, spinner changes and form fields on this user control into CommRequest
 * objects and queues them on commService, which holds the live communication session. A null
 * commService means communication is stopped, and IsRunning is the only test any sender uses.
 * Reads queue a request that carries just a command code. Writes first validate text boxes and
 * combo boxes, then append one DataUnion per 16-bit register in the order the device reads them,
 * and queue only after every check passes. Stop clears commService and deviceCommParams, so later
 * sends are refused, and setCommParams can run only while deviceCommParams is still set.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Com.DrasaRen.MSOneSet.Common;
using System.Threading;
using System.IO.Ports;

namespace Com.DrasaRen.MSOneSet.GUI.MT10NOEC
{
    public partial class UCMT10NOEC : UserControl, ICommController
    {
        /// <summary>
        /// Builds a one-line summary of the stored connection settings from deviceCommParams. Stop
        /// sets that field to null, so this must run while a session's parameters are still set.
        /// Otherwise the first line throws NullReferenceException.
        /// </summary>
        private void setCommParams(){
            // The cast keeps only the low 8 bits of the address. For example, 300 would be shown
            // as 300-256 = 44.
            byte slaveAddr = (byte)deviceCommParams.modbusAddress;
            // The port name is shown exactly as stored, with no table lookup, unlike the five
            // values that follow.
            String portStr = deviceCommParams.commPort;
            DataItem comboBoxItem = null;
            // The loop breaks on the first entry whose value equals the stored baud rate.
            // Duplicate values in the table would show the earliest name.
            for (int i = 0; i < Constant.commBaudrate.Count;i++ )
            {
                // Every entry in the Constant tables must be a DataItem, or this cast throws
                // InvalidCastException.
                comboBoxItem = (DataItem)Constant.commBaudrate[i];
                if (comboBoxItem.value == deviceCommParams.commBaudrate)
                {
                    break;
                }
            }
            // For example, if deviceCommParams.commBaudrate equals the value of the third entry,
            // the loop stops there and that entry's name becomes baudrateStr.
            String baudrateStr = comboBoxItem.name;
            for (int i = 0; i < Constant.commProtocol.Count; i++)
            {
                comboBoxItem = (DataItem)Constant.commProtocol[i];
                if (comboBoxItem.value == deviceCommParams.commProtocol)
                {
                    break;
                }
            }
            String protocolStr = comboBoxItem.name;
            for (int i = 0; i < Constant.commDatabits.Count; i++)
            {
                comboBoxItem = (DataItem)Constant.commDatabits[i];
                if (comboBoxItem.value == deviceCommParams.commDatabits)
                {
                    break;
                }
            }
            String databitStr = comboBoxItem.name;
            for (int i = 0; i < Constant.commParity.Count; i++)
            {
                comboBoxItem = (DataItem)Constant.commParity[i];
                // commParity and commStopbits are cast to int to compare with DataItem.value. The
                // table values must therefore match the numeric enum values.
                if (comboBoxItem.value == (int)deviceCommParams.commParity)
                {
                    break;
                }
            }
            String parityStr = comboBoxItem.name;
            for (int i = 0; i < Constant.commStopbits.Count; i++)
            {
                comboBoxItem = (DataItem)Constant.commStopbits[i];
                if (comboBoxItem.value == (int)deviceCommParams.commStopbits)
                {
                    break;
                }
            }
            String stopbitStr = comboBoxItem.name;
            // Each lookup loop leaves comboBoxItem on the matching entry. If nothing matches, it
            // holds the last entry, so that entry's name is shown. An empty list leaves it null,
            // and reading .name then throws.
            String cmmtStr = string.Format("设备地址:{0} 协议:{1} {2},{3},{4}数据位,{5},{6}停止位", slaveAddr, protocolStr, portStr, baudrateStr, databitStr, parityStr, stopbitStr);
            // The placeholders put address and protocol first, then port, baud rate, data bits,
            // parity and stop bits, even though the lookups run in a different order.
            textBoxCommParams.Text = cmmtStr;
        }

        /// <summary>
        /// The IsRunning guard sits in this handler because GetDeviceInfo uses commService without
        /// checking it. Any new caller of GetDeviceInfo must check IsRunning first.
        /// </summary>
        private void buttonGetDeviceInfo_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetDeviceInfo();
        }

        /// <summary>
        /// Queues a read with an empty data list. The command code alone selects what the device
        /// returns.
        /// </summary>
        private void GetDeviceInfo()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_MT10NOEC.GET_DEVICE_NAMEVERSION;
            commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Same guard-then-call pattern as buttonGetDeviceInfo_Click. GetModInfo relies on the
        /// caller's IsRunning check.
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
        /// No IsRunning check here, so commService must be non-null when this is called.
        /// </summary>
        private void GetModInfo()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_MT10NOEC.GET_MODINFO;
            commService.AddUserRequest(commRequest);
        }
        /// <summary>
        /// Guarded here because GetUsart does not check IsRunning itself.
        /// </summary>
        private void buttonGetUsart_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetUsart();
        }

        /// <summary>
        /// Queues the read of the serial settings that buttonSetUsart_Click writes back.
        /// </summary>
        private void GetUsart()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_MT10NOEC.GET_USART;
            commService.AddUserRequest(commRequest);
        }
        /// <summary>
        /// Writes the device's serial-port settings as eight registers. Every field is validated
        /// before anything is queued, and the first invalid field shows its message and ends the
        /// method.
        /// </summary>
        private void buttonSetUsart_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_MT10NOEC.SET_USART;
            IList<DataUnion> pData = commRequest.data;

            ushort uValue;
            try
            {
                // ushort.Parse accepts only 0-65535. Empty, non-numeric, negative or larger text
                // throws and is caught below. The address has no narrower range check.
                uValue = ushort.Parse(textBoxUsartAddress.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            // Registers are added in a fixed order: address, baud rate, protocol, parity, data
            // bits, stop bits, response delay, active output interval. The device reads them by
            // position, so this order must not change.
            DataUnion du = new DataUnion();
            du.USHORT16_0 = uValue;
            pData.Add(du);

            // SelectedValue must be a boxed int. Unboxing straight to ushort would throw, so it is
            // unboxed to int first and then narrowed. A combo left blank (at load, or after reading
            // an unknown code) shows a message instead.
            if (comboBoxUsartBaudrate.SelectedValue == null || comboBoxUsartProtocol.SelectedValue == null
                || comboBoxUsartParity.SelectedValue == null || comboBoxUsartDataBits.SelectedValue == null
                || comboBoxUsartStopBits.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            // The register carries the combo's bound value, not its displayed text. For example,
            // if the selected item's value is 9600, the register holds 9600.
            uValue = (ushort)(int)comboBoxUsartBaudrate.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = uValue;
            pData.Add(du);

            uValue = (ushort)(int)comboBoxUsartProtocol.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = uValue;
            pData.Add(du);

            // Parity is added before data bits here, which is a different order from the
            // connection summary in setCommParams.
            uValue = (ushort)(int)comboBoxUsartParity.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = uValue;
            pData.Add(du);

            uValue = (ushort)(int)comboBoxUsartDataBits.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = uValue;
            pData.Add(du);

            uValue = (ushort)(int)comboBoxUsartStopBits.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = uValue;
            pData.Add(du);
            try
            {
                uValue = ushort.Parse(textBoxUsartResponseDelay.Text.Trim());
                // Negative input already fails ushort.Parse, so this check completes the 0-250
                // range. When it returns, the partly filled request is dropped unqueued.
                if (uValue > 250)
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
            // This register is added only after the 0-250 check has passed, so the seventh value
            // sent always lies in 0-250.
            du = new DataUnion();
            du.USHORT16_0 = uValue;
            pData.Add(du);

            try
            {
                uValue = ushort.Parse(textBoxUsartActiveOutputInterval.Text.Trim());
                // Same 0-250 range as the response delay. Nothing is queued unless all eight
                // values are valid.
                if (uValue >250)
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
            // The eighth and last register is the active output interval, also limited to 0-250 by
            // the check above.
            du = new DataUnion();
            du.USHORT16_0 = uValue;
            pData.Add(du);
            
            commService.AddUserRequest(commRequest);
        }
        /// <summary>
        /// This handler has no IsRunning guard because FillModInfo only writes text boxes and sends
        /// nothing.
        /// </summary>
        private void buttonFillModInfo_Click(object sender, EventArgs e)
        {
            FillModInfo();
        }
        /// <summary>
        /// Prefills the manufacture date and time with the current local clock and advances the
        /// serial number by one. For example, "1068" becomes "1069" and "65535" resets to "1068".
        /// </summary>
        private void FillModInfo()
        {
            DateTime dateTime = DateTime.Now;
            // Fields are written without zero padding, for example 2024-7-5 and 9:3. SetModInfo
            // only needs the '-' and ':' separators and numeric parts, so padding is not required.
            textBoxDeviceManuDate.Text = string.Format("{0}-{1}-{2}", dateTime.Year, dateTime.Month, dateTime.Day);
            textBoxDeviceManuTime.Text = string.Format("{0}:{1}", dateTime.Hour, dateTime.Minute);
            // A serial text of "0042" parses to 42 and is rewritten as "43", dropping the leading
            // zeros.
            String serialText = textBoxDeviceSerNo.Text.Trim();
            // An empty serial field starts at 1068. Text that ushort.Parse rejects is also reset
            // to 1068 instead of being incremented.
            if (serialText.Equals(""))
            {
                // This is not the final value. The try block below still parses and increments it,
                // so an empty field ends as "1069" in the same call.
                serialText = textBoxDeviceSerNo.Text = "1068";
            }
            int serialNo;
            try
            {
                // The number is parsed as a ushort but incremented as an int. A result above
                // 65535 overflows the checked cast and the field is reset to 1068.
                serialNo = ushort.Parse(serialText);
                serialNo++;
                serialNo = checked((ushort)serialNo);
                textBoxDeviceSerNo.Text = serialNo.ToString();
            }
            catch (Exception)
            {
                // Only unparseable or overflowing text ends at "1068", because this path skips the
                // increment.
                serialText = textBoxDeviceSerNo.Text = "1068";
            }
        }
        private void buttonSetModInfo_Click(object sender, EventArgs e)
        {
            SetModInfo();
        }
        /// <summary>
        /// Sends four registers in order: year, packed month and day, packed hour and minute, and
        /// the serial number. All five text fields are parsed before any register is added.
        /// </summary>
        private void SetModInfo()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_MT10NOEC.SET_MODINFO;
            IList<DataUnion> pData = commRequest.data;

            ushort manuYear, manuMonth, manuDay, manuHour, manuMinute, serialno;
            String manufactureDate = textBoxDeviceManuDate.Text.Trim();
            // The date and time are split on '-' and ':'. Text not in FillModInfo's format, or
            // with too few parts, shows a message and nothing is sent.
            try
            {
            String[] toks = manufactureDate.Split('-');
            // Extra parts are ignored. For example, "2024-7-5-9" uses only 2024, 7 and 5.
            manuYear = ushort.Parse(toks[0]);
            manuMonth  = ushort.Parse(toks[1]);
            manuDay = ushort.Parse(toks[2]);
            String manTime = textBoxDeviceManuTime.Text.Trim();
            toks = manTime.Split(':');
            manuHour = ushort.Parse(toks[0]);
            manuMinute = ushort.Parse(toks[1]);
            // The serial number is parsed inside the same try block, so a bad serial cancels the
            // send even when the date and time are valid.
            serialno = ushort.Parse(textBoxDeviceSerNo.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("输入错误!");
                return;
            }

            DataUnion du;
            du = new DataUnion();
            // The year is sent whole in its own register, for example 2024, so it is not limited
            // to one byte like the other date parts.
            du.USHORT16_0 = manuYear;
            pData.Add(du);
            
            du = new DataUnion();
            // Month goes in the high byte and day in the low byte. For example, month 7 and day 15
            // give 7*256+15 = 1807. Each part must be 0-255 or it spills into the other byte.
            du.USHORT16_0 = (ushort)(manuMonth*256+manuDay);
            pData.Add(du);

            du = new DataUnion();
            // Hour and minute are packed the same way: 13:45 gives 13*256+45 = 3373.
            du.USHORT16_0 = (ushort)(manuHour * 256 + manuMinute);
            pData.Add(du);

            du = new DataUnion();
            // The serial number goes last, as a full 16-bit value.
            du.USHORT16_0 = serialno;
            pData.Add(du);

            commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// This handler behaves exactly like buttonRefreshAllParams_Click: both check IsRunning and
        /// then call RefreshDeviceParams.
        /// </summary>
        private void buttonGetChnlParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            RefreshDeviceParams();
        }

        /// <summary>
        /// Ends the session from the UI side. It re-enables Start, disables Stop, restores the
        /// progress bar style and drops both session references. Calling it with no service still
        /// sleeps and resets the controls.
        /// </summary>
        public void Stop()
        {
            if (commService != null)
            {
                // RequestStop only asks the service thread to stop. The sleep below gives it time
                // to begin shutting down before the reference is cleared.
                commService.RequestStop();//调用函数使得线程暂停工作;
            }
            
            //防止主线程跑的太快，导致线程终止过程还没开始，这条命令就执行完了.
            Thread.Sleep(500);
            
            // The button states are flipped here so that only Start can be clicked after stopping.
            buttonStartComm.Enabled=true;
            buttonStopComm.Enabled = false;
            // Clearing commService makes IsRunning return false. After this point every handler
            // guarded by IsRunning refuses to send.
            deviceCommParams = null;
            // Blocks style replaces whatever style was shown during communication.
            progressBar.Style = ProgressBarStyle.Blocks;
            commService = null;
        }

        /*判断通信服务线程是否还在运行中*/
	    public bool IsRunning()
	    {
		    // This only tests the reference. It returns true from the time commService is assigned
		    // until Stop sets it to null, whatever the service is doing.
		    if(commService!=null){
			    return true;
		    }
		    return false;
	    }
        /// <summary>
        /// Returns the control that has keyboard focus, or null.
        /// </summary>
        private Control GetFocusedControl()
        {
            Control focusedControl = null;
            IntPtr focusedHandle = GetFocus();
            // A zero handle means no window has focus, and then null is returned without a lookup.
            if (focusedHandle != IntPtr.Zero)
            {
                // Control.FromHandle returns null for a focused window that is not a Windows Forms
                // control. Callers must handle null both here and when nothing has focus.
                focusedControl = Control.FromHandle(focusedHandle);
            }
            return focusedControl;
        }

        /// <summary>
        /// No IsRunning check here, so the caller must ensure commService is set.
        /// </summary>
        private void GetFactoryRawAD()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_MT10NOEC.GET_FACTORYRAWAD;
            // Raw AD and the 0x03 read go through AddCommonRequest. The other commands in this
            // control use AddUserRequest.
            commService.AddCommonRequest(commRequest);
        }

        /// <summary>
        /// Guarded here because GetMSV itself does not check IsRunning.
        /// </summary>
        private void buttonGetMSV_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetMSV();
        }
        /// <summary>
        /// Queues a measured-value read on the common queue. The request carries no data.
        /// </summary>
        private void GetMSV()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_MT10NOEC.GET_MEASVALUE;
            commService.AddCommonRequest(commRequest);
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

        /// <summary>
        /// Guarded here. SetDebugEnablePassword uses commService without checking it.
        /// </summary>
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
        /// Sends the two fixed words from MT10NOECDataModel as a two-register write. Nothing comes
        /// from the user interface.
        /// </summary>
        private void SetDebugEnablePassword()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_MT10NOEC.SET_DEBUGENABLE_PASSWORD;
            IList<DataUnion> pData = commRequest.data;
            DataUnion du;
            du = new DataUnion();
            // The two password words are sent as consecutive registers, PASSWORD1 first. Reversing
            // them changes what the device receives.
            du.USHORT16_0 = MT10NOECDataModel.DEBUGENABLE_PASSWORD1;
            pData.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = MT10NOECDataModel.DEBUGENABLE_PASSWORD2;
            pData.Add(du);
            commService.AddUserRequest(commRequest);
        }
        /// <summary>
        /// No guard here, because GetSensorType does its own IsRunning check. This differs from the
        /// earlier Get handlers.
        /// </summary>
        private void buttonGetSensorType_Click(object sender, EventArgs e)
        {
            GetSensorType();
        }
        /// <summary>
        /// Because the check is inside, this method can be called from anywhere without a prior
        /// IsRunning test.
        /// </summary>
        private void GetSensorType()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_MT10NOEC.GET_SENSORTYPE;
            commService.AddUserRequest(commRequest);
        }
        private void buttonSetSensorType_Click(object sender, EventArgs e)
        {
            SetSensorType();
        }

        /// <summary>
        /// Writes one register holding the selected sensor type. The running check comes before the
        /// selection check, so when communication is stopped only the not-started message appears.
        /// </summary>
        private void SetSensorType()
        {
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

            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_MT10NOEC.SET_SENSORTYPE;
            IList<DataUnion> pData = commRequest.data;

            DataUnion du;
            du = new DataUnion();
            // The combo's bound value must be a boxed int in 0-65535. In an unchecked context, a
            // larger int keeps only its low 16 bits, for example 65537 becomes 1.
            du.USHORT16_0 = (ushort)(int)comboBoxSensorType.SelectedValue;
            pData.Add(du);
            commService.AddUserRequest(commRequest);
        }
        /// <summary>
        /// Guarded here because GetOutputType does not check IsRunning.
        /// </summary>
        private void buttonGetOutputType_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetOutputType();
        }
        private void GetOutputType()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_MT10NOEC.GET_OUTPUTTYPE;
            commService.AddUserRequest(commRequest);
        }
        private void buttonSetOutputType_Click(object sender, EventArgs e)
        {
            SetOutputType();
        }
        /// <summary>
        /// Same shape as SetSensorType: it checks running, checks the selection, then writes one
        /// register from comboBoxOutputType.
        /// </summary>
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

            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_MT10NOEC.SET_OUTPUTTYPE;
            IList<DataUnion> pData = commRequest.data;

            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = (ushort)(int)comboBoxOutputType.SelectedValue;
            pData.Add(du);
            commService.AddUserRequest(commRequest);
        }
        /// <summary>
        /// Guarded here because GetECUpperRange does not check IsRunning.
        /// </summary>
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
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_MT10NOEC.GET_ECUPPERRANGE;
            commService.AddUserRequest(commRequest);
        }
        /// <summary>
        /// Guarded here because GetMSUpperRange does not check IsRunning.
        /// </summary>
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
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_MT10NOEC.GET_MSUPPERRANGE;
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetMSUpperRange_Click(object sender, EventArgs e)
        {
            SetMSUpperRange();
        }
        /// <summary>
        /// Writes one register from comboBoxMSUpperRange, with its own running and selection
        /// checks, so buttonSetAll1_Click can call it directly.
        /// </summary>
        private void SetMSUpperRange()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            if (comboBoxMSUpperRange.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_MT10NOEC.SET_MSUPPERRANGE;
            IList<DataUnion> pData = commRequest.data;

            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = (ushort)(int)comboBoxMSUpperRange.SelectedValue;
            pData.Add(du);
            commService.AddUserRequest(commRequest);
        }


        private void buttonSetECUpperRange_Click(object sender, EventArgs e)
        {
            SetECUpperRange();
        }
        /// <summary>
        /// Same pattern for the EC upper range, using comboBoxECUpperRange.
        /// </summary>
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

            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_MT10NOEC.SET_ECUPPERRANGE;
            IList<DataUnion> pData = commRequest.data;

            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = (ushort)(int)comboBoxECUpperRange.SelectedValue;
            pData.Add(du);
            commService.AddUserRequest(commRequest);
        }
        private void buttonSetAll1_Click(object sender, EventArgs e)
        {
            // Each setter checks IsRunning on its own. When communication is stopped, the user may
            // see the same message once for each setter that checks it.
            SetSensorType();
            // Each setter queues its own request, so a blank combo stops only that setter. For
            // example, with no output type selected, the sensor type and both ranges are still
            // sent.
            SetOutputType();
            SetECUpperRange();
            SetMSUpperRange();
            SetVwcEcCompensate();
        }

        private void UCMT10NOEC_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void nudVLOT_ValueChanged(object sender, EventArgs e)
        {
            // A write is sent only when IsSpinProcessed has been set elsewhere. It is then
            // cleared, so a single arming causes one write and programmatic Value updates send
            // nothing.
            if (IsSpinProcessed)
            {
                // The decimal spinner value is truncated toward zero when cast to ushort.
                ushort dacCalibValue = (ushort)nudVLOT.Value;
                // The decimal-to-ushort conversion throws OverflowException for values outside
                // 0-65535, so the spinner's range must stay within that span.
                SetDacCalib(MT10NOECDataModel.MBR_DACCALIBIDX_VLOT, dacCalibValue);
                
                // The flag is cleared even when SetDacCalib refuses to send because communication
                // is stopped, so a change made while stopped uses up the arming.
                IsSpinProcessed = false;
            }
        }
        /// <summary>
        /// Same armed, single-shot pattern as nudVLOT_ValueChanged, writing to the VHIT index.
        /// </summary>
        private void nudVHIT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort dacCalibValue = (ushort)nudVHIT.Value;
                SetDacCalib(MT10NOECDataModel.MBR_DACCALIBIDX_VHIT, dacCalibValue);
                IsSpinProcessed = false;
            }
        }
        /// <summary>
        /// Same pattern, writing to the VLOM index.
        /// </summary>
        private void nudVLOM_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort dacCalibValue = (ushort)nudVLOM.Value;
                SetDacCalib(MT10NOECDataModel.MBR_DACCALIBIDX_VLOM, dacCalibValue);
                IsSpinProcessed = false;
            }
        }
        /// <summary>
        /// Same pattern, writing to the VHIM index.
        /// </summary>
        private void nudVHIM_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort dacCalibValue = (ushort)nudVHIM.Value;
                SetDacCalib(MT10NOECDataModel.MBR_DACCALIBIDX_VHIM, dacCalibValue);
                IsSpinProcessed = false;
            }
        }
        /// <summary>
        /// Same pattern for the current trims, starting with the ILOT index.
        /// </summary>
        private void nudILOT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort dacCalibValue = (ushort)nudILOT.Value;
                SetDacCalib(MT10NOECDataModel.MBR_DACCALIBIDX_ILOT, dacCalibValue);
                IsSpinProcessed = false;
            }
        }
        /// <summary>
        /// Same pattern, writing to the IHIT index.
        /// </summary>
        private void nudIHIT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort dacCalibValue = (ushort)nudIHIT.Value;
                SetDacCalib(MT10NOECDataModel.MBR_DACCALIBIDX_IHIT, dacCalibValue);
                IsSpinProcessed = false;
            }
        }
        /// <summary>
        /// Same pattern, writing to the ILOM index.
        /// </summary>
        private void nudILOM_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort dacCalibValue = (ushort)nudILOM.Value;
                SetDacCalib(MT10NOECDataModel.MBR_DACCALIBIDX_ILOM, dacCalibValue);
                IsSpinProcessed = false;
            }
        }
        /// <summary>
        /// Same pattern, writing to the IHIM index.
        /// </summary>
        private void nudIHIM_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort dacCalibValue = (ushort)nudIHIM.Value;
                SetDacCalib(MT10NOECDataModel.MBR_DACCALIBIDX_IHIM, dacCalibValue);
                IsSpinProcessed = false;
            }
        }



        /// <summary>
        /// The target trim is selected by startReference, which is one of the MBR_DACCALIBIDX_*
        /// indexes. The data carries exactly one 16-bit value.
        /// </summary>
        private void SetDacCalib(ushort dacCalibRegister,ushort value)
        {
            // The running check is here, so all eight spinner handlers rely on it instead of
            // checking themselves.
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_MT10NOEC.SET_DACCALIB;
            commRequest.startReference = dacCalibRegister;
            IList<DataUnion> pData = commRequest.data;

            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = value;
            pData.Add(du);
            commService.AddUserRequest(commRequest);
        }
        private void buttonGetDacCalib(object sender, EventArgs e)
        {
            GetDacCalib();
        }
        /// <summary>
        /// Queues one read with no startReference set, unlike SetDacCalib, which writes a single
        /// index per request.
        /// </summary>
        private void GetDacCalib()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_MT10NOEC.GET_DACCALIB;

            commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// The three DAC mode buttons share SetDacMode and differ only in the MT10NOECDataModel
        /// constant they pass.
        /// </summary>
        private void buttonDacModeMax_Click(object sender, EventArgs e)
        {
            SetDacMode(MT10NOECDataModel.CONST_DACMODE_MAX);
        }

        private void buttonDacModeMin_Click(object sender, EventArgs e)
        {
            SetDacMode(MT10NOECDataModel.CONST_DACMODE_MIN);
        }

        private void buttonDacModeNormal_Click(object sender, EventArgs e)
        {
            SetDacMode(MT10NOECDataModel.CONST_DACMODE_NORMAL);
        }
        /// <summary>
        /// Writes one register holding the chosen mode constant, after its own IsRunning check.
        /// </summary>
        private void SetDacMode(ushort dacMode)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_MT10NOEC.SET_DACMODE;
            IList<DataUnion> pData = commRequest.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = dacMode;
            pData.Add(du);
            commService.AddUserRequest(commRequest);
        }
        /// <summary>
        /// No IsRunning check here, so commService must be set before this is called.
        /// </summary>
        private void GetDacMode()
        {
           CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_MT10NOEC.GET_DACMODE;
           commService.AddUserRequest(commRequest);
        }

        private void checkBoxLockTableData_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void buttonSetECCalib0_Click(object sender, EventArgs e)
        {
            // The calibration buttons send the fixed value 65535. The SetEC buttons send a typed
            // value through the same command and index.
            SetECCalib(0, 65535);
        }
        private void buttonSetECCalib3_Click(object sender, EventArgs e)
        {
            // Index 1 is used for the control named 3, so channel numbers here are positions, not
            // the suffixes in the names.
            SetECCalib(1, 65535);
        }
        /// <summary>
        /// The text is parsed before SetECCalib checks IsRunning. With communication stopped, bad
        /// input shows the calibration-value message first, and valid input then shows the
        /// not-started message.
        /// </summary>
        private void buttonSetEC0_Click(object sender, EventArgs e)
        {
            ushort value;
            try
            {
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
        /// Same as buttonSetEC0_Click, but it reads textBoxECCalib3 and writes to index 1.
        /// </summary>
        private void buttonSetEC3_Click(object sender, EventArgs e)
        {
            ushort value;
            try
            {
                value = ushort.Parse(textBoxECCalib3.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("标定值输入错误");
                return;
            }
            SetECCalib(1, value);

        }

        /// <summary>
        /// Writes one register to the EC point selected by ecIdx. The two calibration buttons send
        /// 65535, and the two SetEC buttons send a parsed value.
        /// </summary>
        private void SetECCalib(short ecIdx,ushort value)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_MT10NOEC.SET_ECCALIB;
            // The EC point index travels in the request's channel field, not in the data.
            commRequest.channel = ecIdx;
            IList<DataUnion> pData = commRequest.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = value;
            pData.Add(du);
            commService.AddUserRequest(commRequest);
        }
        private void buttonGetECCalib_Click(object sender, EventArgs e)
        {
            GetECCalib();
        }
        /// <summary>
        /// Unlike SetECCalib, no channel is set on this request, so it names no single point.
        /// </summary>
        private void GetECCalib()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_MT10NOEC.GET_ECCALIB;//应该一下读完
            commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Guarded here because GetCalibAir does not check IsRunning.
        /// </summary>
        private void buttonGetCalibAir_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetCalibAir();
        }
        private void GetCalibAir()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_MT10NOEC.GET_ENGCALIBAIR;
            commService.AddUserRequest(commRequest);
        }
        private void buttonSetCalibAir_Click(object sender, EventArgs e)
        {
            SetCalibAir();
        }
        /// <summary>
        /// Takes no input and has its own running check, so it never shows an input error.
        /// </summary>
        private void SetCalibAir()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_MT10NOEC.SET_ENGCALIBAIR;
            IList<DataUnion> pData = commRequest.data;
            DataUnion du;
            du = new DataUnion();
            // SetCalibAir sends the fixed value 65535. SetAir sends a user-entered value with the
            // same command.
            du.USHORT16_0 = 65535;
            pData.Add(du);
            commService.AddUserRequest(commRequest);
        }
        private void buttonSetAir_Click(object sender, EventArgs e)
        {
            SetAir();
        }
        
        /// <summary>
        /// IsRunning is checked before parsing here, the reverse of buttonSetEC0_Click, so a
        /// stopped session reports not-started even when the text is invalid.
        /// </summary>
        private void SetAir()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            ushort value;
            try
            {
                // Only 0-65535 parses, so any value that passes fits one register.
                value = ushort.Parse(textBoxCalibAir.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("标定值输入错误");
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_MT10NOEC.SET_ENGCALIBAIR;
            IList<DataUnion> pData = commRequest.data;

            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = value;
            pData.Add(du);
            commService.AddUserRequest(commRequest);
        }
        private void buttonSetWater_Click(object sender, EventArgs e)
        {
            SetWater();
        }
        /// <summary>
        /// Same as SetAir, but it uses the water command and textBoxCalibWater.
        /// </summary>
        private void SetWater()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            ushort value;
            try
            {
                value = ushort.Parse(textBoxCalibWater.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("标定值输入错误");
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_MT10NOEC.SET_ENGCALIBWATER;
            IList<DataUnion> pData = commRequest.data;

            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = value;
            pData.Add(du);
            commService.AddUserRequest(commRequest);
        }
        /// <summary>
        /// Guarded here because GetCalibWater does not check IsRunning.
        /// </summary>
        private void buttonGetCalibWater_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetCalibWater();
        }

        /// <summary>
        /// Relies on the caller's IsRunning check before using commService.
        /// </summary>
        private void GetCalibWater()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_MT10NOEC.GET_ENGCALIBWATER;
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
            commRequest.command = (ushort)ENUM_COMMAND_MT10NOEC.SET_ENGCALIBWATER;
            IList<DataUnion> pData = commRequest.data;
            DataUnion du;
            du = new DataUnion();
            // This mirrors SetCalibAir: the fixed value 65535 is sent here, while SetWater sends
            // the typed value with the same command.
            du.USHORT16_0 = 65535;
            pData.Add(du);
            commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Guarded here because GetAQParamType does not check IsRunning.
        /// </summary>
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
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_MT10NOEC.GET_AQPARAMTYPE;
            commService.AddUserRequest(commRequest);
        }
        /// <summary>
        /// Guarded here because GetSoilType does not check IsRunning.
        /// </summary>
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
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_MT10NOEC.GET_SOILTYPE;
            commService.AddUserRequest(commRequest);
        }
        private void buttonSetAQParamType_Click(object sender, EventArgs e)
        {
            SetAQParamType();
        }

        /// <summary>
        /// Both combos must have a selection before anything is built. One blank combo cancels the
        /// whole two-register write.
        /// </summary>
        private void SetAQParamType()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            if (comboBoxAQParam0.SelectedValue == null || comboBoxAQParam1.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_MT10NOEC.SET_AQPARAMTYPE;
            IList<DataUnion> pData = commRequest.data;

            DataUnion du;
            du = new DataUnion();
            // Two registers are sent in order, parameter 0 first and then parameter 1.
            du.USHORT16_0 = (ushort)(int)comboBoxAQParam0.SelectedValue;
            pData.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = (ushort)(int)comboBoxAQParam1.SelectedValue;
            pData.Add(du);
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetSoilType_Click(object sender, EventArgs e)
        {
            SetSoilType();
        }
        /// <summary>
        /// Writes one register from comboBoxSoilType after its own running and selection checks.
        /// </summary>
        private void SetSoilType()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            if (comboBoxSoilType.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_MT10NOEC.SET_SOILTYPE;
            IList<DataUnion> pData = commRequest.data;

            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = (ushort)(int)comboBoxSoilType.SelectedValue;
            pData.Add(du);
            commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Guarded here because GetTempCalib does not check IsRunning.
        /// </summary>
        private void buttonGetTempCalib_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetTempCalib();
        }
        /// <summary>
        /// Queues a temperature calibration read with an empty data list. The caller must have
        /// confirmed that commService is set.
        /// </summary>
        private void GetTempCalib()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_MT10NOEC.GET_TEMPCALIB;
            commService.AddUserRequest(commRequest);
        }
        private void buttonSetTempCalib_Click(object sender, EventArgs e)
        {
            SetTempCalib();
        }
        

    }
}
