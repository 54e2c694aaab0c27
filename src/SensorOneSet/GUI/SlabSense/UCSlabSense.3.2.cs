/*
 * Builds and queues device commands for the sensor panel. Each button handler reads and checks
 * form fields, then packs the values into a CommRequest: a command code plus an ordered list of
 * 16-bit DataUnion words, handed to commService for sending. The running state depends only on
 * commService being non-null. Stop clears it, so after Stop every guarded handler shows a
 * not-started message instead of queueing. Most requests go through AddUserRequest, while
 * GetFactoryRawAD and GetMSV use AddCommonRequest. setCommParams separately turns the stored
 * deviceCommParams numbers into display names for a summary text box.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSet.ComLib;
using Com.DrasaRen.SensorOneSet.Common;

namespace Com.DrasaRen.SensorOneSet.GUI.SlabSense
{
    public partial class UCSlabSense : UserControl, ICommController
    {
        /// <summary>
        /// Shows the current connection settings as one line of text. For baud rate, protocol, data
        /// bits, parity and stop bits it scans the matching Constant list for the DataItem whose
        /// value equals the stored setting and takes that item's name. Each loop breaks on a match
        /// and otherwise runs to the end, so a setting with no matching entry is shown with the
        /// last entry's name. It reads deviceCommParams, so it must run while that field is set;
        /// Stop sets it to null.
        /// </summary>
        private void setCommParams()
        {
            // The address is narrowed to a byte here and widened back to int for formatting, so
            // only its low 8 bits reach the text.
            byte commAddress = (byte)deviceCommParams.modbusAddress;
            string commPortName = deviceCommParams.commPort;
            DataItem baudRate = null;
            String commBaudrateString;
            for (int i = 0; i < Constant.commBaudrate.Count; i++)
            {
                baudRate = (DataItem)Constant.commBaudrate[i];
                if (baudRate.value == deviceCommParams.commBaudrate)
                {
                    break;
                }
            }
            commBaudrateString = baudRate.name;

            DataItem protocol = null;
            String commProtcolString;
            for (int i = 0; i < Constant.commProtocol.Count; i++)
            {
                protocol = (DataItem)Constant.commProtocol[i];
                if (protocol.value == deviceCommParams.commProtocol)
                {
                    break;
                }
            }
            commProtcolString = protocol.name;

            DataItem dataBit = null;
            String commDataBitString;
            for (int i = 0; i < Constant.commDatabits.Count; i++)
            {
                dataBit = (DataItem)Constant.commDatabits[i];
                if (dataBit.value == deviceCommParams.commDatabits)
                {
                    break;
                }
            }
            commDataBitString = dataBit.name;

            DataItem parity = null;
            String commParityString;
            for (int i = 0; i < Constant.commParity.Count; i++)
            {
                parity = (DataItem)Constant.commParity[i];
                // Parity and stop bits need an explicit int cast before they can be compared with
                // DataItem.value, unlike the three settings above.
                if (parity.value == (int)deviceCommParams.commParity)
                {
                    break;
                }
            }
            commParityString = parity.name;

            DataItem stopBit = null;
            String commStopbitString;
            for (int i = 0; i < Constant.commStopbits.Count; i++)
            {
                stopBit = (DataItem)Constant.commStopbits[i];
                if (stopBit.value == (int)deviceCommParams.commStopbits)
                {
                    break;
                }
            }
            commStopbitString = stopBit.name;

            // The arguments fill the resource format in this order: address, protocol, port name,
            // baud rate, data bits, parity, stop bits. The placeholders in the resource string
            // must follow the same order.
            String commInfo = String.Format(Properties.Resources.INFO_DEVICE_COMM_INFO, (int)commAddress, commProtcolString, commPortName, commBaudrateString
                                                   , commDataBitString, commParityString, commStopbitString);
            this.textBoxCommParams.Text = commInfo;
        }

        private void buttonGetDeviceInfo_Click(object sender, EventArgs e)
        {
            // Without this guard, commService would be null when the request is queued.
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetDeviceInfo();
        }

        private void GetDeviceInfo()
        {
            // Read requests in this file carry only a command code, here 176, and add no data
            // words. Each Get method below follows this shape with its own code.
            CommRequest req = new CommRequest();
            req.command = 176;
            commService.AddUserRequest(req);
        }

        private void buttonGetModInfo_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetModInfo();
        }

        private void GetModInfo()
        {
            CommRequest req = new CommRequest();
            req.command = 192;
            commService.AddUserRequest(req);
        }

        private void buttonGetUsart_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetUsart();
        }

        private void GetUsart()
        {
            CommRequest req = new CommRequest();
            req.command = 208;
            commService.AddUserRequest(req);
        }

        private void buttonSetUsart_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            // Builds the serial-settings write (command 209) as eight words in a fixed order:
            // address, baud rate, protocol, parity, data bits, stop bits, response delay and
            // active output interval. The request is queued only at the very end, so any
            // validation failure returns before anything is sent and the partly filled list is
            // dropped.
            CommRequest req = new CommRequest();
            req.command = 209;
            // Each combo box value is unboxed with (int) before it is narrowed to UInt16, so
            // SelectedValue must hold a boxed int. A null or differently typed value throws, and
            // this method does not catch that.
            IList<DataUnion> list = req.data;
            ushort param;
            DataUnion tmp;

            //element[0] = modbus address
            try
            {
                // UInt16.Parse limits the address to 0–65535. Empty, non-numeric or out-of-range
                // text goes to the catch, which shows a fixed message and aborts.
                param = UInt16.Parse(this.textBoxUsartAddress.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            tmp = new DataUnion();
            tmp.USHORT16_0 = param;
            list.Add(tmp);

            //element[1] = boudrate
            param = (UInt16)(int)this.comboBoxUsartBaudrate.SelectedValue;
            tmp = new DataUnion();
            tmp.USHORT16_0 = param;
            list.Add(tmp);

            //element[2] = protocol
            param = (UInt16)(int)this.comboBoxUsartProtocol.SelectedValue;
            tmp = new DataUnion();
            tmp.USHORT16_0 = param;
            list.Add(tmp);

            //element[3] = parity
            param = (UInt16)(int)this.comboBoxUsartParity.SelectedValue;
            tmp = new DataUnion();
            tmp.USHORT16_0 = param;
            list.Add(tmp);

            //element[4] = databits
            param = (UInt16)(int)this.comboBoxUsartDataBits.SelectedValue;
            tmp = new DataUnion();
            tmp.USHORT16_0 = param;
            list.Add(tmp);


            //element[5] = stopbits
            param = (UInt16)(int)this.comboBoxUsartStopBits.SelectedValue;
            tmp = new DataUnion();
            tmp.USHORT16_0 = param;
            list.Add(tmp);

            //response delay
            try
            {
                // The delay must be in 0–250. A parse failure and a value over 250 show different
                // messages, and both stop the write: "300" parses but is rejected by the range
                // check, while "-1" fails to parse at all.
                param = UInt16.Parse(this.textBoxUsartResponseDelay.Text.Trim());
                if (param > 250)
                {
                    MessageBox.Show(Properties.Resources.VALIDATE_RESPONSEDELAY);
                    return;
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Properties.Resources.INFO_INPUT_ERROR);
                return;
            }
            tmp = new DataUnion();
            tmp.USHORT16_0 = param;
            list.Add(tmp);


            //active output interval
            try
            {
                // Same 0–250 rule as the response delay, with its own range message.
                param = UInt16.Parse(this.textBoxUsartActiveOutputInterval.Text.Trim());
                if (param > 250)
                {
                    MessageBox.Show(Properties.Resources.VALIDATE_ACTIVEOUTPUTINTERVAL);
                    return;
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Properties.Resources.INFO_INPUT_ERROR);
                return;
            }
            tmp = new DataUnion();
            tmp.USHORT16_0 = param;
            list.Add(tmp);

            // Queued only after all eight words are present, so this method never queues a request
            // with fewer than eight words.
            commService.AddUserRequest(req);
        }

        private void buttonFillModInfo_Click(object sender, EventArgs e)
        {
            FillModInfo();
        }

        /// <summary>
        /// Prefills the manufacture fields from the local clock and advances the serial number
        /// without talking to the device; SetModInfo later reads these same text boxes. Date and
        /// time are written without zero padding as year-month-day and hour:minute. SetModInfo
        /// splits on '-' and ':', so it can parse these back.
        /// </summary>
        private void FillModInfo()
        {
            DateTime date = DateTime.Now;
            this.textBoxDeviceManuDate.Text = String.Format("{0}-{1}-{2}", date.Year, date.Month, date.Day);
            this.textBoxDeviceManuTime.Text = String.Format("{0}:{1}", date.Hour, date.Minute);
            String snoString = this.textBoxDeviceSerNo.Text.Trim();
            // An empty serial box is seeded with 1068 and then incremented below, so the box ends
            // at 1069.
            if (snoString.Equals(""))
            {
                this.textBoxDeviceSerNo.Text = "1068";
                snoString = "1068";
            }
            try
            {
                // Parsing as UInt16 rejects non-numeric text and negative or too-large numbers.
                // Those cases reset the box to 1068 without incrementing, unlike the empty case.
                int snoInt = UInt16.Parse(snoString);
                snoInt += 1;
                this.textBoxDeviceSerNo.Text = snoInt.ToString();
            }
            catch (Exception)
            {
                this.textBoxDeviceSerNo.Text = "1068";
                snoString = "1068";
            }
        }

        private void buttonSetModInfo_Click(object sender, EventArgs e)
        {
            SetModInfo();
        }

        /// <summary>
        /// Writes manufacture info (command 193) as four words built from the date, time and serial
        /// text boxes. All parsing happens inside one try block. So any malformed part shows the
        /// input-error message and queues nothing, including a missing separator that leaves fewer
        /// array elements than are indexed.
        /// </summary>
        private void SetModInfo()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            CommRequest req = new CommRequest();
            req.command = 193;
            IList<DataUnion> list = req.data;
            ushort yearL = 0;
            ushort yearH = 0;
            ushort monthDay = 0;
            ushort hour = 0;
            ushort minute = 0;
            ushort snoInt = 0;
            DataUnion tmp;

            //manufacture date
            try
            {
                String manuDateString = this.textBoxDeviceManuDate.Text.Trim();
                String[] dateArray = manuDateString.Split('-');
                // The three '-' separated fields are taken by position. The first goes whole into
                // word 0; the second and third are packed together into word 1 below.
                yearL = UInt16.Parse(dateArray[0]);
                yearH = UInt16.Parse(dateArray[1]);
                monthDay = UInt16.Parse(dateArray[2]);
                String manuTimeString = this.textBoxDeviceManuTime.Text.Trim();
                dateArray = manuTimeString.Split(':');
                hour = UInt16.Parse(dateArray[0]);
                minute = UInt16.Parse(dateArray[1]);

                //serail number
                snoInt = UInt16.Parse(this.textBoxDeviceSerNo.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show(Properties.Resources.INFO_INPUT_ERROR);
                return;
            }


            tmp = new DataUnion();
            tmp.USHORT16_0 = yearL;
            list.Add(tmp);
            tmp = new DataUnion();
            // Packs two numbers into one word as high byte and low byte. For date text ending in
            // "-3-5", word 1 is 3*256+5 = 773. The second and third fields must each be under 256
            // for the two bytes to stay separate.
            tmp.USHORT16_0 = (ushort)((yearH * 256) + monthDay);
            list.Add(tmp);
            tmp = new DataUnion();
            // Same packing for the time: "14:30" becomes 14*256+30 = 3614.
            tmp.USHORT16_0 = (ushort)((hour * 256) + minute);
            list.Add(tmp);
            tmp = new DataUnion();
            // The serial number goes unchanged as the fourth word, after the date and time words.
            tmp.USHORT16_0 = snoInt;
            list.Add(tmp);

            commService.AddUserRequest(req);
        }

        private void buttonGetChnlParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            RefreshDeviceParams();
        }


        /// <summary>
        /// Ends the session: asks the service to stop, restores the start and stop buttons, drops
        /// the cached comm parameters and resets the progress bar to block style. Setting
        /// commService to null is what makes IsRunning return false. Because of the null check,
        /// calling Stop while already stopped only resets the UI.
        /// </summary>
        public void Stop()
        {
            if (commService != null)
            {
                commService.RequestStop();
            }
            this.buttonStartComm.Enabled = true;
            this.buttonStopComm.Enabled = false;
            this.deviceCommParams = null;
            this.progressBar.Style = ProgressBarStyle.Blocks;
            commService = null;
        }

        /// <summary>
        /// Running means only that a comm service object exists; this does not ask the service
        /// whether it is still active.
        /// </summary>
        public Boolean IsRunning()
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


        /// <summary>
        /// Returns the WinForms control whose window handle has keyboard focus. It returns null
        /// when GetFocus gives a zero handle or when Control.FromHandle finds no control for that
        /// handle.
        /// </summary>
        private Control GetFocusedControl()
        {
            Control control = null;
            IntPtr handle = GetFocus();

            if (handle != IntPtr.Zero)
                control = Control.FromHandle(handle);

            return control;
        }

        /// <summary>
        /// This and GetMSV queue through AddCommonRequest rather than AddUserRequest. Neither
        /// checks IsRunning itself, so callers must make sure commService is set.
        /// </summary>
        private void GetFactoryRawAD()
        {
            CommRequest req = new CommRequest();
            req.command = 225;
            commService.AddCommonRequest(req);
        }

        private void buttonGetMSV_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetMSV();
        }

        private void GetMSV()
        {
            CommRequest req = new CommRequest();
            // Command code 0 with no data words.
            req.command = 0;
            commService.AddCommonRequest(req);
        }

        private void buttonRefreshAllParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            RefreshDeviceParams();
        }

        private void buttonUnlock_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            SetDebugEnablePassword();
        }



        /// <summary>
        /// Sends command 161 with two words taken from SlabSenseDataModel constants, in that order.
        /// The values are fixed in code, not entered by the user.
        /// </summary>
        private void SetDebugEnablePassword()
        {
            CommRequest req = new CommRequest();
            req.command = 161;
            IList<DataUnion> list = req.data;
            DataUnion user;
            user = new DataUnion();
            user.USHORT16_0 = SlabSenseDataModel.DEBUGENABLE_PASSWORD1;
            list.Add(user);
            user = new DataUnion();
            user.USHORT16_0 = SlabSenseDataModel.DEBUGENABLE_PASSWORD2;
            list.Add(user);
            commService.AddUserRequest(req);
        }


        private void buttonGetSensorType_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetSensorType();
        }

        private void GetSensorType()
        {
            CommRequest req = new CommRequest();
            req.command = 231;
            commService.AddUserRequest(req);
        }

        private void buttonSetSensorType_Click(object sender, EventArgs e)
        {
            SetSensorType();
        }

        /// <summary>
        /// Set methods of this shape send one word taken from a combo box's SelectedValue and check
        /// IsRunning themselves. That is why buttonSetAll1_Click can call them directly.
        /// </summary>
        private void SetSensorType()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            CommRequest req = new CommRequest();
            req.command = 232;
            IList<DataUnion> list = req.data;
            DataUnion tmp = new DataUnion();
            // Same unboxing rule as in the serial write: the combo's value must be a boxed int.
            tmp.USHORT16_0 = (UInt16)(int)this.comboBoxSensorType.SelectedValue;
            list.Add(tmp);
            commService.AddUserRequest(req);
        }

        private void buttonGetOutputType_Click(object sender, EventArgs e)
        {
            GetOutputType();
        }

        /// <summary>
        /// Called from its button with no IsRunning check, as are GetECUpperRange and
        /// GetMSUpperRange, so commService must already be set when these run.
        /// </summary>
        private void GetOutputType()
        {
            CommRequest req = new CommRequest();
            req.command = 233;
            commService.AddUserRequest(req);
        }

        private void buttonSetOutputType_Click(object sender, EventArgs e)
        {
            SetOutputType();
        }

        private void SetOutputType()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            CommRequest req = new CommRequest();
            req.command = 234;
            IList<DataUnion> list = req.data;
            DataUnion tmp = new DataUnion();
            tmp.USHORT16_0 = (UInt16)(int)this.comboBoxOutputType.SelectedValue;
            list.Add(tmp);
            commService.AddUserRequest(req);
        }

        private void buttonGetECUpperRange_Click(object sender, EventArgs e)
        {
            GetECUpperRange();
        }

        private void GetECUpperRange()
        {
            CommRequest req = new CommRequest();
            req.command = 253;
            commService.AddUserRequest(req);
        }

        private void buttonGetMSUpperRange_Click(object sender, EventArgs e)
        {
            GetMSUpperRange();
        }

        private void GetMSUpperRange()
        {
            CommRequest req = new CommRequest();
            req.command = 235;
            commService.AddUserRequest(req);
        }

        private void buttonSetMSUpperRange_Click(object sender, EventArgs e)
        {
            SetMSUpperRange();
        }

        private void SetMSUpperRange()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            CommRequest req = new CommRequest();
            req.command = 236;
            IList<DataUnion> list = req.data;
            DataUnion tmp = new DataUnion();
            tmp.USHORT16_0 = (UInt16)(int)this.comboBoxMSUpperRange.SelectedValue;
            list.Add(tmp);
            commService.AddUserRequest(req);
        }

        private void buttonSetECUpperRange_Click(object sender, EventArgs e)
        {
            SetECUpperRange();
        }

        private void SetECUpperRange()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            CommRequest req = new CommRequest();
            req.command = 254;
            IList<DataUnion> list = req.data;
            DataUnion tmp = new DataUnion();
            tmp.USHORT16_0 = (UInt16)(int)this.comboBoxECUpperRange.SelectedValue;
            list.Add(tmp);
            commService.AddUserRequest(req);
        }

        /// <summary>
        /// Queues six writes in the order listed. SetSensorType, SetOutputType, SetECUpperRange and
        /// SetMSUpperRange each check IsRunning and show their own message, so with no service the
        /// user sees that message from each of them. An exception in one call, such as an unboxing
        /// failure, stops the calls after it.
        /// </summary>
        private void buttonSetAll1_Click(object sender, EventArgs e)
        {
            SetSensorType();
            SetOutputType();
            SetECUpperRange();
            SetMSUpperRange();
            SetVwcEcCompensate();
            SetTempSensorSel();
        }

        private void UCSlabSense_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void buttonSetECCalib0_Click(object sender, EventArgs e)
        {
            // Sends index 0 with the fixed value 0xFFFF instead of a typed value.
            // buttonSetEC0_Click sends a typed value to the same index.
            SetECCalib(0, 0xFFFF);
        }

        private void buttonSetECCalib3_Click(object sender, EventArgs e)
        {
            // Sends index 1 with 0xFFFF; buttonSetEC3_Click sends its typed value to the same
            // index 1.
            SetECCalib(1, 0xFFFF);
        }

        private void buttonSetEC0_Click(object sender, EventArgs e)
        {
            ushort value;
            try
            {
                // Parsed as UInt16, so only 0–65535 is accepted. Bad text shows a fixed message
                // and nothing is sent.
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
            ushort value;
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

        /// <summary>
        /// Command 246 carries the calibration index in req.channel rather than in the data list,
        /// and the value as the single data word. Callers in this file pass index 0 or 1.
        /// </summary>
        private void SetECCalib(short ecIdx, UInt16 value)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            CommRequest req = new CommRequest();
            req.command = 246;
            req.channel = ecIdx;
            IList<DataUnion> list = req.data;
            DataUnion ushort16 = new DataUnion();
            ushort16.USHORT16_0 = value;
            list.Add(ushort16);
            commService.AddUserRequest(req);
        }

        private void buttonGetECCalib_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetECCalib();
        }

        private void GetECCalib()
        {
            CommRequest req = new CommRequest();
            req.command = 245;
            commService.AddUserRequest(req);
        }

        private void buttonGetCalibAir_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetCalibAir();
        }

        private void GetCalibAir()
        {
            CommRequest req = new CommRequest();
            req.command = 227;
            commService.AddUserRequest(req);
        }

        private void buttonSetCalibAir_Click(object sender, EventArgs e)
        {
            SetCalibAir();
        }

        /// <summary>
        /// Uses the same command 228 as SetAir but sends the fixed word 0xFFFF instead of the typed
        /// value. SetCalibWater and SetWater pair up the same way on command 230.
        /// </summary>
        private void SetCalibAir()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            CommRequest req = new CommRequest();
            req.command = 228;
            IList<DataUnion> list = req.data;
            DataUnion userDefine = new DataUnion();
            userDefine.USHORT16_0 = 0xFFFF;
            list.Add(userDefine);
            commService.AddUserRequest(req);
        }

        private void buttonSetAir_Click(object sender, EventArgs e)
        {
            SetAir();
        }

        /// <summary>
        /// Checks IsRunning before parsing, so with no service the user gets the not-started
        /// message even if the text is invalid.
        /// </summary>
        private void SetAir()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            ushort value;
            try
            {
                value = UInt16.Parse(this.textBoxCalibAir.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("标定值输入错误");
                return;
            }
            // The request is built only after parsing succeeds, so invalid text never reaches the
            // queue.
            CommRequest req = new CommRequest();
            req.command = 228;
            IList<DataUnion> list = req.data;
            DataUnion userDefine = new DataUnion();
            userDefine.USHORT16_0 = value;
            list.Add(userDefine);
            commService.AddUserRequest(req);
        }

        private void buttonSetWater_Click(object sender, EventArgs e)
        {
            SetWater();
        }

        private void SetWater()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            ushort value;
            try
            {
                value = UInt16.Parse(this.textBoxCalibWater.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("标定值输入错误");
                return;
            }
            CommRequest req = new CommRequest();
            req.command = 230;
            IList<DataUnion> list = req.data;
            DataUnion userDefine = new DataUnion();
            userDefine.USHORT16_0 = value;
            list.Add(userDefine);
            commService.AddUserRequest(req);
        }

        private void buttonGetCalibWater_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetCalibWater();
        }

        private void GetCalibWater()
        {
            CommRequest req = new CommRequest();
            req.command = 229;
            commService.AddUserRequest(req);
        }

        private void buttonSetCalibWater_Click(object sender, EventArgs e)
        {
            SetCalibWater();
        }

        private void SetCalibWater()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            CommRequest req = new CommRequest();
            req.command = 230;
            IList<DataUnion> list = req.data;
            DataUnion userDefine = new DataUnion();
            userDefine.USHORT16_0 = 0xFFFF;
            list.Add(userDefine);
            commService.AddUserRequest(req);
        }

        private void buttonGetSoilType_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetSoilType();
        }

        private void GetSoilType()
        {
            CommRequest req = new CommRequest();
            req.command = 48;
            commService.AddUserRequest(req);
        }

        private void buttonSetSoilType_Click(object sender, EventArgs e)
        {
            SetSoilType();
        }

        /// <summary>
        /// Writes soil settings (command 49) as six words: soil type, temperature unit, scaled EC
        /// temperature coefficient, scaled salinity coefficient, scaled TDS coefficient and EC
        /// measurement method. Each coefficient is checked separately, and any failure returns
        /// before the request is built.
        /// </summary>
        private void SetSoilType()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            float ectempCoff;
            try
            {
                // Single.Parse follows the current culture's decimal separator. The accepted range
                // is 0–10, then the value is scaled by 10 so one decimal place survives the later
                // integer cast: 2.35 becomes about 23.5 and is sent as 23.
                ectempCoff = Single.Parse(this.textBoxECTempCoff.Text.Trim());
                if (ectempCoff < 0 || ectempCoff > 10)
                {
                    MessageBox.Show(Properties.ResourcesSlabSense.VALIDATE_ECTCOMP__RANGE);
                    return;
                }
                ectempCoff *= 10;
            }
            catch (Exception)
            {
                MessageBox.Show(Properties.ResourcesSlabSense.VALIDATE_ECTCOMP_);
                return;
            }

            float salinityCoff;
            try
            {
                // Range 0–1, scaled by 100 so two decimal places survive: 0.456 is sent as 45,
                // with the third decimal dropped by truncation.
                salinityCoff = Single.Parse(this.textBoxSaltCoff.Text.Trim());
                if (salinityCoff < 0 || salinityCoff > 1)
                {
                    MessageBox.Show(Properties.ResourcesSlabSense.VALIDATE_SALINITY__RANGE);
                    return;
                }
                salinityCoff *= 100;
            }
            catch (Exception)
            {
                MessageBox.Show(Properties.ResourcesSlabSense.VALIDATE_SALINITY_);
                return;
            }

            float tdsCoff;
            try
            {
                // Same 0–1 range and ×100 scaling as the salinity coefficient.
                tdsCoff = Single.Parse(this.textBoxTdsCoff.Text.Trim());
                if (tdsCoff < 0 || tdsCoff > 1)
                {
                    MessageBox.Show(Properties.ResourcesSlabSense.VALIDATE_TDS__RANGE);
                    return;
                }
                tdsCoff *= 100;
            }
            catch (Exception)
            {
                MessageBox.Show(Properties.ResourcesSlabSense.VALIDATE_TDS_);
                return;
            }

            CommRequest req = new CommRequest();
            req.command = 49;
            IList<DataUnion> list = req.data;
            DataUnion ushort16 = new DataUnion();
            ushort16.USHORT16_0 = (UInt16)(int)this.comboBoxSoilType.SelectedValue;
            list.Add(ushort16);
            ushort16 = new DataUnion();
            ushort16.USHORT16_0 = (UInt16)(int)this.comboBoxTempUnit.SelectedValue;
            list.Add(ushort16);
            ushort16 = new DataUnion();
            // Casting float to UInt16 truncates toward zero. After the range checks, each scaled
            // value lies in 0–100, so it fits in one word.
            ushort16.USHORT16_0 = (UInt16)ectempCoff;
            list.Add(ushort16);
            ushort16 = new DataUnion();
            ushort16.USHORT16_0 = (UInt16)salinityCoff;
            list.Add(ushort16);
            ushort16 = new DataUnion();
            ushort16.USHORT16_0 = (UInt16)tdsCoff;
            list.Add(ushort16);
            ushort16 = new DataUnion();
            ushort16.USHORT16_0 = (UInt16)(int)this.comboBoxECMeasMethod.SelectedValue;
            list.Add(ushort16);
            commService.AddUserRequest(req);
        }

        private void buttonGetTempCalib_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetTempCalib();
        }

        private void GetTempCalib()
        {
            CommRequest req = new CommRequest();
            req.command = 255;
            commService.AddUserRequest(req);
        }

        private void buttonSetTempCalib_Click(object sender, EventArgs e)
        {
            SetTempCalib();
        }
    }
}
