/*
 * Turns operator input on a sensor-settings panel into command requests for a communication
 * service, and shows the active port settings as text. Nearly every action follows one path. A
 * button handler, or the wrapper it calls, checks IsRunning and builds a CommRequest with a
 * command code. It then packs each value into its own DataUnion word in a fixed order and queues
 * the request with commService.AddUserRequest; the two measurement reads use AddCommonRequest
 * instead. The shared state is commService and deviceCommParams: a non-null commService is the
 * only sign that communication is running, and Stop clears both. Input is parsed and range-checked
 * before a request is queued, so one bad field aborts the whole write with a message and sends
 * nothing.
 */
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties;
using Modbus.Device;
using System;
using System.Collections.Generic;

using System.Data;
using System.Windows.Forms;

namespace Com.DrasaRen.SensorOneSet.GUI.SlabSense
{
    public partial class UCSlabSense : UserControl, ICommController
    {
        /// <summary>
        /// Builds the one-line summary of the port settings shown in textBoxCommParams. Each
        /// numeric setting in deviceCommParams is turned into a display name by a linear search of
        /// the matching Constant list, which stops at the first DataItem whose value equals the
        /// setting. The names and the slave address are then placed into the INFO_DEVICE_COMM_INFO
        /// resource format.
        /// </summary>
        private void setCommParams()
        {
            byte slaveAddr = (byte)deviceCommParams.modbusAddress;

            string portname = deviceCommParams.commPort;

            // All five searches reuse this one variable and each search overwrites it, so each
            // name has to be read straight after its own loop, as the following lines do.
            DataItem item = null;
            for (int i = 0; i < Constant.commBaudrate.Count; i++)
            {
                item =(DataItem) Constant.commBaudrate[i];
                if (item.value == deviceCommParams.commBaudrate)
                {
                    break;
                }
            }
            string baudrateStr =item.name;

            for (int i = 0; i < Constant.commProtocol.Count; i++)
            {
                item =(DataItem) Constant.commProtocol[i];
                if (item.value == deviceCommParams.commProtocol)
                {
                    break;
                }
            }
            string protocolStr = item.name;

            for (int i = 0; i < Constant.commDatabits.Count; i++)
            {
                item = (DataItem)Constant.commDatabits[i];
                if (item.value == deviceCommParams.commDatabits)
                {
                    break;
                }
            }
            string dataBitsStr =item.name;
            for (int i = 0; i < Constant.commParity.Count; i++)
            {
                item =(DataItem) Constant.commParity[i];
                // Parity and stop bits are cast to int before the comparison because the list
                // values are ints and these two settings are held in another type.
                if (item.value == (int)deviceCommParams.commParity)
                {
                    break;
                }
            }
            string parityStr = item.name;
            for (int i = 0; i < Constant.commStopbits.Count; i++)
            {
                item =(DataItem) Constant.commStopbits[i];
                if (item.value == (int)deviceCommParams.commStopbits)
                {
                    break;
                }
            }
            string stopBitsStr = item.name;
            // The argument order is address, protocol, port, baud rate, data bits, parity, stop
            // bits, and it has to match placeholders {0} to {6} in the resource string.
            string strCommParams = string.Format(Resources.ResourceManager.GetString("INFO_DEVICE_COMM_INFO"), slaveAddr,protocolStr, portname, baudrateStr, dataBitsStr,parityStr, stopBitsStr);
            textBoxCommParams.Text = strCommParams;
        }
        /// <summary>
        /// Every action follows this pattern: while commService is null the operator sees
        /// INFO_COMM_NOT_STARTED and nothing is queued.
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
        /// A read request carries only a command code and no data words. The method returns as soon
        /// as the request is queued and does not wait for a reply.
        /// </summary>
        private void GetDeviceInfo()
        {
            CommRequest request = new CommRequest();
            request.command = 0xb0;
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
            request.command = 0xc0;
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
            request.command = 0xd0;
            commService.AddUserRequest(request);
        }
        /// <summary>
        /// Writes the serial settings as eight words in this order: address, baud rate, protocol,
        /// parity, data bits, stop bits, response delay, active output interval. The order differs
        /// from the display order in setCommParams, where data bits come before parity. Words are
        /// appended as each field is validated, and an early return simply drops the partly filled
        /// request because it is never queued.
        /// </summary>
        private void buttonSetUsart_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest request = new CommRequest();
            request.command = 0xd1;
            IList<DataUnion> values = request.data;
            ushort port;
            try
            {
                // ushort.Parse throws on anything other than a whole number from 0 to 65535,
                // negatives included, so this catch covers both bad format and out-of-range input.
                port = ushort.Parse(this.textBoxUsartAddress.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            DataUnion du = new DataUnion();
            du.USHORT16_0 = port;
            values.Add(du);

            ushort value;
            if (this.comboBoxUsartBaudrate.SelectedValue == null || this.comboBoxUsartProtocol.SelectedValue == null || this.comboBoxUsartParity.SelectedValue == null || this.comboBoxUsartDataBits.SelectedValue == null || this.comboBoxUsartStopBits.SelectedValue == null)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            // SelectedValue is unboxed as int and then narrowed to ushort, so each of these combo
            // boxes must be bound to int values. A value boxed as any other type would throw
            // InvalidCastException here.
            value = (ushort)(int)this.comboBoxUsartBaudrate.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = value;
            values.Add(du);

            value = (ushort)(int)this.comboBoxUsartProtocol.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = value;
            values.Add(du);


            value = (ushort)(int)this.comboBoxUsartParity.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = value;
            values.Add(du);

            value = (ushort)(int)this.comboBoxUsartDataBits.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = value;
            values.Add(du);

            value = (ushort)(int)this.comboBoxUsartStopBits.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = value;
            values.Add(du);
            try
            {
                // The delay must be between 0 and 250. For example, "250" is accepted, while "251"
                // shows VALIDATE_RESPONSEDELAY and the request is discarded.
                value = ushort.Parse(textBoxUsartResponseDelay.Text.Trim());
                if (value > 250)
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
            du = new DataUnion();
            du.USHORT16_0 = value;
            values.Add(du);
            try
            {
                // The active output interval has the same 0 to 250 limit and the same effect on
                // failure.
                value = ushort.Parse(textBoxUsartActiveOutputInterval.Text.Trim());
                if (value > 250)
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
            du = new DataUnion();
            du.USHORT16_0 = value;
            values.Add(du);

            commService.AddUserRequest(request);
        }
        private void buttonFillModInfo_Click(object sender, EventArgs e)
        {
            FillModInfo();
        }
        /// <summary>
        /// Fills the manufacture fields from the local clock and moves the serial number forward by
        /// one, so repeated presses prepare consecutive serial numbers. The date is written as
        /// year-month-day and the time as hour:minute, both without zero padding; for example, 9:05
        /// becomes "9:5". These are the forms SetModInfo splits on '-' and ':'.
        /// </summary>
        private void FillModInfo()
        {
            DateTime dt = DateTime.Now;
            textBoxDeviceManuDate.Text = String.Format("{0}-{1}-{2}", dt.Year, dt.Month, dt.Day);
            textBoxDeviceManuTime.Text = String.Format("{0}:{1}", dt.Hour, dt.Minute);
            // An empty box is first set to 1068 and then incremented, so it shows 1069. Text that
            // cannot be parsed is replaced with 1068 by the catch, which skips the increment.
            if (this.textBoxDeviceSerNo.Text.Trim().Equals(""))
            {
                this.textBoxDeviceSerNo.Text = "1068";
            }
            try
            {
                int serno = ushort.Parse(textBoxDeviceSerNo.Text.Trim());
                serno += 1;
                this.textBoxDeviceSerNo.Text = serno.ToString();
            }
            catch (Exception)
            {
                this.textBoxDeviceSerNo.Text = "1068";
            }
        }
        private void buttonSetModInfo_Click(object sender, EventArgs e)
        {
            SetModInfo();              
        }
        /// <summary>
        /// Unlike most write actions, the IsRunning check sits inside this method and not in its
        /// button handler. The method sends four words: year, packed month and day, packed hour and
        /// minute, and serial number.
        /// </summary>
        private void SetModInfo()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest request = new CommRequest();
            request.command = 0xc1;
            IList<DataUnion> values = request.data;
            ushort year, mon, day, hour, min, sn;
            try
            {
                string datestr = textBoxDeviceManuDate.Text.Trim();
                // The date needs at least three parts and the time at least two. Fewer parts throw
                // IndexOutOfRangeException, which the catch treats like a parse failure, and extra
                // parts are ignored.
                string[] datecomp = datestr.Split('-');
                year = ushort.Parse(datecomp[0]);
                mon = ushort.Parse(datecomp[1]);
                day = ushort.Parse(datecomp[2]);
                string timestr = textBoxDeviceManuTime.Text.Trim();
                datecomp = timestr.Split(':');
                hour = ushort.Parse(datecomp[0]);
                min = ushort.Parse(datecomp[1]);
                sn = ushort.Parse(textBoxDeviceSerNo.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = year;
            values.Add(du);
            du = new DataUnion();
            // Month goes in the high byte and day in the low byte of one word, built the same way
            // as the time word below.
            du.USHORT16_0 = (ushort)(mon * 256 + day);
            values.Add(du);
            du = new DataUnion();
            // Hour goes in the high byte and minute in the low byte. For example, hour 14 and
            // minute 30 give 14*256+30 = 3614, or 0x0E1E.
            du.USHORT16_0 = (ushort)(hour * 256 + min);
            values.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = sn;
            values.Add(du);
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

        /// <summary>
        /// Asks the service to stop and then drops the reference. Because IsRunning only tests
        /// commService for null, every later action reports INFO_COMM_NOT_STARTED until a new
        /// service is assigned. deviceCommParams is also cleared, so setCommParams would throw
        /// NullReferenceException if it ran before that field is set again.
        /// </summary>
        public void Stop()
        {
            if (commService != null)
            {
                commService.RequestStop();
            }
            this.buttonStartComm.Enabled = true;
            this.buttonStopComm.Enabled = false;
            deviceCommParams = null;
            this.progressBar.Style = ProgressBarStyle.Blocks;
            commService = null;
        }

        /// <summary>
        /// The running state comes only from the field being set; the service itself is never
        /// asked.
        /// </summary>
        public bool IsRunning()
        {
            if (commService != null)
            {
                return true;
            }
            return false;
        }

        private Control GetFocusedControl()
        {
            Control focusedControl = null;
            // To get hold of the focused control: 
            IntPtr focusedHandle = GetFocus();
            if (focusedHandle != IntPtr.Zero)
                // Note that if the focused Control is not a .Net control, then this will return null. 
                focusedControl = Control.FromHandle(focusedHandle);
            // Callers must expect null as a possible result.
            return focusedControl;
        }
        /// <summary>
        /// Uses AddCommonRequest instead of AddUserRequest and takes its command code from the
        /// command enum.
        /// </summary>
        private void GetFactoryRawAD()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_SlabSense.GET_FACTORYRAWAD;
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
        /// The one-off measurement is also queued through AddCommonRequest. Its button handler
        /// checks IsRunning before calling it.
        /// </summary>
        private void GetMSV()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_SlabSense.GET_MEASVALUE;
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

        private void buttonUnlock_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            SetDebugEnablePassword();
        }
        /// <summary>
        /// Sends two words, SlabSenseDataModel.DEBUGENABLE_PASSWORD1 followed by
        /// DEBUGENABLE_PASSWORD2, under the DEBUG_ENABLE_PASSWORD command. The device receives them
        /// in that order.
        /// </summary>
        private void SetDebugEnablePassword()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_SlabSense.SET_DEBUGENABLE_PASSWORD;
            IList<DataUnion> values = request.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = SlabSenseDataModel.DEBUGENABLE_PASSWORD1;
            values.Add(du);

            du = new DataUnion();
            du.USHORT16_0 = SlabSenseDataModel.DEBUGENABLE_PASSWORD2;
            values.Add(du);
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

        private void GetSensorType()
        {
            CommRequest request = new CommRequest();
            request.command = 0xe7;
            commService.AddUserRequest(request);
        }

        private void buttonSetSensorType_Click(object sender, EventArgs e)
        {
            SetSensorType();
        }

        /// <summary>
        /// Writes the sensor type as a single word taken from comboBoxSensorType. The paired read
        /// is GetSensorType, which uses its own command code.
        /// </summary>
        private void SetSensorType()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest request = new CommRequest();
            request.command = 0xe8;
            IList<DataUnion> values = request.data;
            DataUnion du;
            if (comboBoxSensorType.SelectedValue == null)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            du = new DataUnion();
            du.USHORT16_0 = (ushort)(int)comboBoxSensorType.SelectedValue;
            values.Add(du);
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
            request.command = 0xe9;
            commService.AddUserRequest(request);
        }

        private void buttonSetOutputType_Click(object sender, EventArgs e)
        {
            SetOutputType();
        }

        /// <summary>
        /// Writes the output type as one word from comboBoxOutputType and follows the same pattern
        /// as SetSensorType.
        /// </summary>
        private void SetOutputType()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest request = new CommRequest();
            request.command = 0xea;
            IList<DataUnion> values = request.data;
            DataUnion du;
            if (comboBoxOutputType.SelectedValue == null)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            du = new DataUnion();
            du.USHORT16_0 = (ushort)(int)comboBoxOutputType.SelectedValue;
            values.Add(du);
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
            request.command = 0xfd;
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
            request.command = 0xeb;
            commService.AddUserRequest(request);
        }

        private void buttonSetMSUpperRange_Click(object sender, EventArgs e)
        {
            SetMSUpperRange();
        }

        /// <summary>
        /// The MS and EC upper ranges each have separate read and write codes, and each write sends
        /// one word from its own combo box.
        /// </summary>
        private void SetMSUpperRange()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest request = new CommRequest();
            request.command = 0xec;
            IList<DataUnion> values = request.data;
            DataUnion du;
            if (comboBoxMSUpperRange.SelectedValue == null)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            du = new DataUnion();
            du.USHORT16_0 = (ushort)(int)comboBoxMSUpperRange.SelectedValue;
            values.Add(du);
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
            request.command = 0xfe;
            IList<DataUnion> values = request.data;
            DataUnion du;
            if (comboBoxECUpperRange.SelectedValue == null)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            du = new DataUnion();
            du.USHORT16_0 = (ushort)(int)comboBoxECUpperRange.SelectedValue;
            values.Add(du);
            commService.AddUserRequest(request);
        }

        /// <summary>
        /// Queues six writes in this order. SetSensorType, SetOutputType and the two range setters
        /// each check IsRunning for themselves, so this handler makes no shared check first.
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

        /// <summary>
        /// The two EC calibration points share one command and are told apart by request.channel, 0
        /// or 1. The buttons named Calib0 and Calib3 map to channels 0 and 1. They send 65535 as
        /// the value, while buttonSetEC0 and buttonSetEC3 send the number typed in.
        /// </summary>
        private void buttonSetECCalib0_Click(object sender, EventArgs e)
        {
            SetECCalib(0, 65535);
        }

        private void buttonSetECCalib3_Click(object sender, EventArgs e)
        {
            SetECCalib(1, 65535);
        }

        private void buttonSetEC0_Click(object sender, EventArgs e)
        {
            ushort value;
            try
            {
               // The value must parse as 0 to 65535. Typing 65535 here produces exactly the same
               // request as buttonSetECCalib0.
               value = ushort.Parse(textBoxECCalib0.Text.Trim());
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
        /// The calibration index travels in request.channel and not in the data words, and the data
        /// always holds exactly one word.
        /// </summary>
        private void SetECCalib(short ecIdx, ushort value)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest request = new CommRequest();
            request.command = 0xf6;
            request.channel = ecIdx;
            IList<DataUnion> values = request.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = value;
            values.Add(du);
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
            request.command = 0xf5;
            commService.AddUserRequest(request);
        }

        private void buttonGetCalibAir_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetCalibAir();
        }

        private void GetCalibAir()
        {
            CommRequest request = new CommRequest();
            request.command = 0xe3;
            commService.AddUserRequest(request);
        }

        private void buttonSetCalibAir_Click(object sender, EventArgs e)
        {
            SetCalibAir();
        }

        /// <summary>
        /// SetCalibAir and SetAir share command 0xe4. This method always sends 65535, while SetAir
        /// sends the value typed in textBoxCalibAir.
        /// </summary>
        private void SetCalibAir()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest request = new CommRequest();
            request.command = 0xe4;
            IList<DataUnion> values = request.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = 65535;
            values.Add(du);
            commService.AddUserRequest(request);
        }

        private void buttonSetAir_Click(object sender, EventArgs e)
        {
            SetAir();
        }
        private void SetAir()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            ushort value;
            try
            {
                // Only whole numbers from 0 to 65535 are accepted; anything else shows a message
                // and queues nothing.
                value = ushort.Parse(textBoxCalibAir.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("标定值输入错误");
                return;
            }            
            CommRequest request = new CommRequest();
            request.command = 0xe4;
            IList<DataUnion> values = request.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = value;
            values.Add(du);
            commService.AddUserRequest(request);
        }

        private void buttonSetWater_Click(object sender, EventArgs e)
        {
            SetWater();
        }

        /// <summary>
        /// Shares command 0xe6 with SetCalibWater, but sends the value typed in textBoxCalibWater
        /// where SetCalibWater sends 65535.
        /// </summary>
        private void SetWater()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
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
            CommRequest request = new CommRequest();
            request.command = 0xe6;
            IList<DataUnion> values = request.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = value;
            values.Add(du);
            commService.AddUserRequest(request);
        }

        private void buttonGetCalibWater_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetCalibWater();
        }

        private void GetCalibWater()
        {
            CommRequest request = new CommRequest();
            request.command = 0xe5;
            commService.AddUserRequest(request);
        }

        private void buttonSetCalibWater_Click(object sender, EventArgs e)
        {
            SetCalibWater();
        }

        private void SetCalibWater()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest request = new CommRequest();
            request.command = 0xe6;
            IList<DataUnion> values = request.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = 65535;
            values.Add(du);
            commService.AddUserRequest(request);
        }

        /// <summary>
        /// Queues two reads in order, soil type first and then the epsilon offset.
        /// </summary>
        private void buttonGetSoilType_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetSoilType();
            GetEpsilonOffset();
        }
        private void GetSoilType()
        {
            CommRequest request = new CommRequest();
            request.command = 0x30;
            commService.AddUserRequest(request);
        }


        private void GetEpsilonOffset()
        {
            CommRequest request = new CommRequest();
            request.command = 0x121;
            commService.AddUserRequest(request);
        }
        /// <summary>
        /// SetEpsilonOffset runs only once SetSoilType has queued its write, so input that
        /// SetSoilType refuses writes nothing and no success is reported.
        /// </summary>
        private void buttonSetSoilType_Click(object sender, EventArgs e)
        {
            if (!SetSoilType()) return;
            SetEpsilonOffset();
        }

        /// <summary>
        /// Fields are validated in this order: temperature coefficient, salinity, TDS. The first
        /// field that fails shows its own message and returns false before a request is built, so
        /// the permittivity offset is not written either. When all three pass, six words are sent.
        /// </summary>
        private bool SetSoilType()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return false;
            }

            float salinity, tds, tempcoff;
            try
            {
                // float.Parse uses the current culture's decimal separator, so the text must match
                // the machine's regional format.
                tempcoff = float.Parse(this.textBoxECTempCoff.Text.Trim());
                // Allowed range is 0 to 10, and the value is scaled by 10 and then rounded before
                // the cast below. For example, 2.5 becomes 25, and 2.57 becomes about 25.7 and
                // then 26, so only one decimal place reaches the device.
                if (tempcoff < 0 || tempcoff > 10)
                {
                    MessageBox.Show(ResourcesSlabSense.ResourceManager.GetString("VALIDATE_ECTCOMP_RANGE"));
                    return false;
                }
                tempcoff *= 10;
            }
            catch (Exception)
            {
                MessageBox.Show(ResourcesSlabSense.ResourceManager.GetString("VALIDATE_ECTCOMP_ERROR"));
                return false;
            }
            try
            {
                salinity = float.Parse(this.textBoxSaltCoff.Text.Trim());
                // Salinity must be between 0 and 1 and is scaled by 100, so 0.5 is sent as 50 and
                // the largest value sent is 100.
                if (salinity < 0 || salinity > 1)
                {
                    MessageBox.Show(ResourcesSlabSense.ResourceManager.GetString("VALIDATE_SALINITY_RANGE"));
                    return false;
                }
                salinity *= 100;
            }
            catch (Exception)
            {
                MessageBox.Show(ResourcesSlabSense.ResourceManager.GetString("VALIDATE_SALINITY_ERROR"));
                return false;
            }
            try
            {
                tds = float.Parse(this.textBoxTdsCoff.Text.Trim());
                // TDS uses the same 0 to 1 range and the same scaling by 100 as salinity.
                if (tds < 0 || tds > 1)
                {
                    MessageBox.Show(ResourcesSlabSense.ResourceManager.GetString("VALIDATE_TDS_RANGE"));
                    return false;
                }
                tds *= 100;
            }
            catch (Exception)
            {
                MessageBox.Show(ResourcesSlabSense.ResourceManager.GetString("VALIDATE_TDS_ERROR"));
                return false;
            }
            // The word order is soil type, temperature unit, temperature coefficient times 10,
            // salinity times 100, TDS times 100, and EC measuring method.
            CommRequest request = new CommRequest();
            request.command = 0x31;
            IList<DataUnion> values = request.data;
            DataUnion du;
            if (comboBoxSoilType.SelectedValue == null || comboBoxTempUnit.SelectedValue == null || comboBoxECMeasMethod.SelectedValue == null)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return false;
            }
            du = new DataUnion();
            du.USHORT16_0 = (ushort)(int)comboBoxSoilType.SelectedValue;
            values.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = (ushort)(int)comboBoxTempUnit.SelectedValue;
            values.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = (ushort)Math.Round(tempcoff);
            values.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = (ushort)Math.Round(salinity);
            values.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = (ushort)Math.Round(tds);
            values.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = (ushort)(int)comboBoxECMeasMethod.SelectedValue;
            values.Add(du);
            commService.AddUserRequest(request);
            return true;
        }
    }
}
