/*
 * Runs a serial session with a temperature, humidity and pressure device from this user control.
 * The Start button launches CommSrviceFlex1000THP on a worker thread, and every read or write
 * afterwards is queued on that service as a CommRequest. Replies come back on the worker thread
 * through the MessageSend event. They are marshalled onto the UI thread with Invoke and decoded in
 * Message, which switches on the command code to fill text boxes and the status line. After each
 * write reply, Message queues the matching read, so the boxes show what the device now holds. A
 * non-null commService is the running state that the button handlers check before they queue
 * anything, and Stop clears it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSet.Common;
using System.Threading;
using System.Globalization;
using System.Runtime.InteropServices;

namespace Com.DrasaRen.SensorOneSet.GUI.Flex1000THP
{
    public partial class UCFlex1000THP : UserControl, ICommController
    {

        /// <summary>
        /// Imports the Win32 GetFocus call, which returns the handle of the window with keyboard
        /// focus in the calling thread's message queue, or zero if there is none; GetFocusedControl
        /// relies on it.
        /// </summary>
        [DllImport("user32", CharSet = CharSet.Auto)]

        extern static IntPtr GetFocus();

        /// <summary>
        /// Has the same signature as Message, so an instance of it can be passed to Control.Invoke
        /// to run Message on the UI thread.
        /// </summary>
        public delegate void MessageHandler(MessageEventArgs e);

        /// <summary>
        /// Gives access to the connection settings that describe the link to the device.
        /// </summary>
        public DeviceCommParams DeviceCommParams
        {
            get { return deviceCommParams; }
            // Assigning through the property also rebuilds the connection summary text. Code in
            // this class that writes the field directly skips that refresh.
            set { deviceCommParams = value; setCommParams(); }
        }

        /// <summary>
        /// Holds the connection settings of the current session. Stop sets it to null, and the
        /// Start button fills it again from GlobalData or the settings dialog.
        /// </summary>
        public DeviceCommParams deviceCommParams = null;
        /// <summary>
        /// Worker object that owns the serial traffic. It is non-null only between a successful
        /// start and Stop, and IsRunning reports exactly that.
        /// </summary>
        private CommSrviceFlex1000THP commService = null;

        public UCFlex1000THP()
        {
            InitializeComponent();
            // Registers this control with the shared CommPortManager. StopAllCommController on
            // that manager can then reach it like other controllers.
            CommPortManager.GetInstance().AddCloseableWindow(this);
        }


        private void buttonStartComm_Click(object sender, EventArgs e)
        {
            // Stops every registered controller before this one opens a port. This includes any
            // earlier session of this control.
            CommPortManager.GetInstance().StopAllCommController();

            // Takes the device selected elsewhere, then clears the global slot, so a selection is
            // used by one start only.
            deviceCommParams = GlobalData.SelectedDeviceCommParams;
            GlobalData.SelectedDeviceCommParams = null;

            if (deviceCommParams == null)
            {
                // With no preselected device, the user picks the settings in a dialog. Cancelling
                // returns before any service or thread is created, and the control stays stopped.
                FormDeviceCommParams fDeviceCommParams = new FormDeviceCommParams();
                if (System.Windows.Forms.DialogResult.OK == fDeviceCommParams.ShowDialog())
                {
                    deviceCommParams = fDeviceCommParams.deviceCommParams;
                    setCommParams();
                }
                else
                {
                    return;
                }
            }

            // The service gets the chosen settings, and Message is subscribed through the
            // forwarding handler before the thread starts, so no early reply is missed.
            commService = new CommSrviceFlex1000THP(deviceCommParams);
            commService.MessageSend += new CommSrviceFlex1000THP.MessageEventHandler(_subthread_MessageSend);

            Thread subthread = new Thread(commService.DoWork);
            // The saved language index chooses the worker thread's UI culture. Index 0 gives zh-CN
            // and any other value gives en-US, so culture-dependent resource lookups on that
            // thread follow the selected language.
            int index = Properties.Settings.Default.LANGUAGE_IDX;

            if (index == 0)
            {
                subthread.CurrentUICulture = new CultureInfo("zh-CN");
            }
            else
            {
                subthread.CurrentUICulture = new CultureInfo("en-US");
            }


            // The thread name only labels the worker. DoWork runs until RequestStop is called from
            // Stop.
            subthread.Name = "CommServiceFlex1000THP";
            subthread.Start();

            while (!subthread.IsAlive);

            // Queues the initial reads once the worker thread is alive. Their replies arrive later
            // through Message.
            RefreshDeviceParams();

            // Swaps the button states and switches the progress bar to marquee to show that a
            // session is active.
            buttonStartComm.Enabled = false;
            buttonStopComm.Enabled = true;
            progressBar.Style = ProgressBarStyle.Marquee;
        }

        private void RefreshDeviceParams()
        {
            // Queues seven reads in this order: module info, name and version, serial settings,
            // measurements, one-point calibration, two-point temperature and two-point humidity.
            // Measurements go through AddCommonRequest and the others through AddUserRequest. Each
            // reply updates its own group of boxes in Message.
            GetModInfo();
            GetDeviceInfo();
            GetUsart();
            GetMSV();
            GetCalib1P();
            GetCalib2PTemp0();
            GetCalib2PHumi0();
        }

        private float SHT2x_CalcDew(float temp, float humi)
        {
            // Converts a temperature and a relative humidity in percent to a dew point in the same
            // temperature unit. It computes a Magnus-style exponent from the temperature, adds
            // log10(humi) - 2, and then solves the same expression back for temperature.
            double dTa = 0.66077 + 7.5 * temp / (237.3 + temp) + (Math.Log10(humi) - 2);
            // Example with temp 25 and humi 50: 7.5*25/262.3 = 0.7148, log10(50) - 2 = -0.3010, so
            // dTa = 1.0746. Then dz = 0.4138*237.3/7.0862, which is about 13.86. A humi of 0 makes
            // the log negative infinity, and the result is NaN.
            double dz = (dTa - 0.66077) * 237.3 / (8.16077 - dTa);
            return (float)dz;
        }

        private void buttonStopComm_Click(object sender, EventArgs e)
        {
            Stop();
        }

        private void UCFlex1000THP_Load(object sender, EventArgs e)
        {
            // Binds each combo box to its list in Flex1000THPDataModel. Name is shown and Value is
            // used, and Value is the integer that GET_USART replies are matched against.
            comboBoxUsartProtocol.DataSource = Flex1000THPDataModel.commProtocol;
            comboBoxUsartProtocol.DisplayMember = "Name";
            comboBoxUsartProtocol.ValueMember = "Value";

            comboBoxUsartBaudrate.DataSource = Flex1000THPDataModel.commBaudrate;
            comboBoxUsartBaudrate.DisplayMember = "Name";
            comboBoxUsartBaudrate.ValueMember = "Value";

            comboBoxUsartDataBits.DataSource = Flex1000THPDataModel.commDatabits;
            comboBoxUsartDataBits.DisplayMember = "Name";
            comboBoxUsartDataBits.ValueMember = "Value";
            // The selection is set after DataSource because binding a source selects its first
            // item. Data bits and stop bits stay fixed at the first entry and cannot be edited,
            // and no reply or write in this class touches them.
            comboBoxUsartDataBits.SelectedIndex = 0;
            comboBoxUsartDataBits.Enabled = false;

            comboBoxUsartParity.DataSource = Flex1000THPDataModel.commParity;
            comboBoxUsartParity.DisplayMember = "Name";
            comboBoxUsartParity.ValueMember = "Value";
            // Parity starts with no selection until a GET_USART reply sets SelectedValue. The Set
            // button refuses to send while it is still empty.
            comboBoxUsartParity.SelectedIndex = -1;

            comboBoxUsartStopBits.DataSource = Flex1000THPDataModel.commStopbits;
            comboBoxUsartStopBits.DisplayMember = "Name";
            comboBoxUsartStopBits.ValueMember = "Value";
            comboBoxUsartStopBits.SelectedIndex = 0;
            comboBoxUsartStopBits.Enabled = false;

            // The control opens stopped: only Start is enabled and the progress bar is static.
            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            progressBar.Style = ProgressBarStyle.Blocks;

            // The manufacturing date, time and serial boxes are read-only for the user, and the
            // fill and write buttons for them are hidden. The GET_MODINFO reply still fills these
            // boxes.
            textBoxDeviceManuDate.Enabled = false;
            textBoxDeviceManuTime.Enabled = false;
            textBoxDeviceSerNo.Enabled = false;

            buttonFillModInfo.Visible = false;
            buttonSetModInfo.Visible = false;
        }

        void _subthread_MessageSend(object sender, MessageEventArgs e)
        {
            // Runs on the worker thread. Invoke blocks until Message has finished on the UI
            // thread, so the service hands over one reply at a time.
            try
            {
                MessageHandler handler = new MessageHandler(Message);
                // Any exception thrown by Invoke or by Message is caught and discarded here, so it
                // does not reach the service thread.
                this.Invoke(handler, new object[] { e });
            }
            catch (Exception)
            {
            }
        }

        private void SetCurrentStatusAndShowMessage(string message)
        {
            // Prefixes the text with the current local date and time and shows it in a modal box.
            // Write replies use this to make their outcome hard to miss.
            textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
            MessageBox.Show(textBoxCurrentStatus.Text);
        }

        private void SetCurrentStatus(string message)
        {
            // Updates the status line without a dialog. Read replies and write failures mostly use
            // this.
            textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
        }

        public void Message(MessageEventArgs e)
        {
            // Casts the raw command byte in the reply back to the enum, so the switch below
            // chooses the decoder for that command.
            CommResponse commResponse = e.commRespose;
            ENUM_COMMAND_Flex1000THP command = (ENUM_COMMAND_Flex1000THP)(commResponse.command);

            // The status box turns red for any non-zero error code and light green otherwise,
            // before the command-specific text is written.
            if (commResponse.errorCode != 0)
            {
                textBoxCurrentStatus.BackColor = System.Drawing.Color.Red;
            }
            else
            {
                textBoxCurrentStatus.BackColor = System.Drawing.Color.LightGreen;
            }

            switch (command)
            {
                case ENUM_COMMAND_Flex1000THP.GET_MEASVALUE:
                    if (commResponse.errorCode != 0)
                    {
                        string message = Properties.Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_FAIL");
                        SetCurrentStatus(message + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        // A measurement reply holds twelve signed 16-bit words: the current
                        // readings in data[0..3], setpoint 1 in data[4..7] and setpoint 2 in
                        // data[8..11]. Each group is in the order temperature, humidity, dew
                        // point, pressure.
                        short msv_t; short msv_h; short msv_d; short msv_p;

                        msv_t = commResponse.data[0].SHORT16_0;
                        msv_h = commResponse.data[1].SHORT16_0;
                        msv_d = commResponse.data[2].SHORT16_0;
                        msv_p = commResponse.data[3].SHORT16_0;
                        // Temperature, humidity and dew point are sent in hundredths, so 2534
                        // shows as 25.34 and -125 as -1.25. Because the words are read as signed
                        // short, values below zero come out correctly.
                        textBoxMSVTemp.Text = (msv_t / 100.0).ToString("0.00");
                        textBoxMSVHumi.Text = (msv_h / 100.0).ToString("0.00");
                        textBoxMSVDew.Text = (msv_d / 100.0).ToString("0.00");
                        // Pressure is sent in tenths, so a raw 10132 becomes 1013.2 and, with the
                        // "0.00" format, shows as 1013.20.
                        textBoxMSVBP.Text = (msv_p / 10.0).ToString("0.00");

                        msv_t = commResponse.data[4].SHORT16_0;
                        msv_h = commResponse.data[5].SHORT16_0;
                        msv_d = commResponse.data[6].SHORT16_0;
                        msv_p = commResponse.data[7].SHORT16_0;
                        // The setpoint-1 block is decoded with the same scales as the live values
                        // above.
                        textBoxMSVTemp1P.Text = (msv_t / 100.0).ToString("0.00");
                        textBoxMSVHumi1P.Text = (msv_h / 100.0).ToString("0.00");
                        textBoxMSVDew1P.Text = (msv_d / 100.0).ToString("0.00");
                        textBoxMSVBP1P.Text = (msv_p / 10.0).ToString("0.00");

                        msv_t = commResponse.data[8].SHORT16_0;
                        msv_h = commResponse.data[9].SHORT16_0;
                        msv_d = commResponse.data[10].SHORT16_0;
                        msv_p = commResponse.data[11].SHORT16_0;
                        // The setpoint-2 block uses the same scales again.
                        textBoxMSVTemp2P.Text = (msv_t / 100.0).ToString("0.00");
                        textBoxMSVHumi2P.Text = (msv_h / 100.0).ToString("0.00");
                        textBoxMSVDew2P.Text = (msv_d / 100.0).ToString("0.00");
                        textBoxMSVBP2P.Text = (msv_p / 10.0).ToString("0.00");

                        string message = Properties.Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_OK");
                        SetCurrentStatus(message + "\t" + commResponse.errorText);
                    }
                    break;
                case ENUM_COMMAND_Flex1000THP.GET_CALIB1P:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus(Properties.ResourcesFLEX1000THP.ResourceManager.GetString("READ_1PT_CALIB_FAIL") + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Properties.ResourcesFLEX1000THP.ResourceManager.GetString("READ_1PT_CALIB_OK") + "\t" + commResponse.errorText);
                        // The one-point reply holds the temperature offset and then the humidity
                        // offset, both in signed hundredths. This mirrors the order and scale that
                        // SetCalib1P writes.
                        short value = commResponse.data[0].SHORT16_0;
                        float x = (float)(value / 100.0);
                        // x.ToString() uses the current culture and no fixed format, so 150 shows
                        // as 1.5 and not 1.50.
                        textBoxCalibTemp1P.Text = x.ToString();

                        value = commResponse.data[1].SHORT16_0;
                        x = (float)(value / 100.0);
                        textBoxCalibHumi1P.Text = x.ToString();
                    }
                    break;
                case ENUM_COMMAND_Flex1000THP.SET_CALIB1P:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus(Properties.ResourcesFLEX1000THP.ResourceManager.GetString("WRITE_1PT_CALIB_FAIL") + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(Properties.ResourcesFLEX1000THP.ResourceManager.GetString("WRITE_1PT_CALIB_OK") + "\t" + commResponse.errorText);
                    }
                    // Re-reads the one-point offsets after a write, whether it succeeded or
                    // failed, so the boxes show what the device now holds.
                    GetCalib1P();
                    break;
                case ENUM_COMMAND_Flex1000THP.GET_CALIB2P_TEMP1:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus(Properties.ResourcesFLEX1000THP.ResourceManager.GetString("READ_2PT_CALIBT_FAIL") + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Properties.ResourcesFLEX1000THP.ResourceManager.GetString("READ_2PT_CALIBT_OK") + "\t" + commResponse.errorText);
                        // The temperature two-point reply holds four values in hundredths: ideal
                        // 0, actual 0, ideal 1, actual 1. SetCalib2PTemp0 sends them in the same
                        // order.
                        short value = commResponse.data[0].SHORT16_0;
                        float x = (float)(value / 100.0);
                        textBoxCalib2PTempIdeal0.Text = x.ToString();

                        value = commResponse.data[1].SHORT16_0;
                        x = (float)(value / 100.0);
                        textBoxCalib2PTempActual0.Text = x.ToString();

                        value = commResponse.data[2].SHORT16_0;
                        x = (float)(value / 100.0);
                        textBoxCalib2PTempIdeal1.Text = x.ToString();

                        value = commResponse.data[3].SHORT16_0;
                        x = (float)(value / 100.0);
                        textBoxCalib2PTempActual1.Text = x.ToString();
                    }
                    break;
                case ENUM_COMMAND_Flex1000THP.SET_CALIB2P_TEMP1:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus(Properties.ResourcesFLEX1000THP.ResourceManager.GetString("WRITE_2PT_CALIBT_FAIL") + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(Properties.ResourcesFLEX1000THP.ResourceManager.GetString("WRITE_2PT_CALIBT_OK") + "\t" + commResponse.errorText);
                    }
                    // Re-reads the temperature two-point values after every write reply.
                    GetCalib2PTemp0();
                    break;
                case ENUM_COMMAND_Flex1000THP.GET_CALIB2P_HUMI1:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus(Properties.ResourcesFLEX1000THP.ResourceManager.GetString("READ_2PT_CALIBH_FAIL") + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Properties.ResourcesFLEX1000THP.ResourceManager.GetString("READ_2PT_CALIBH_OK") + "\t" + commResponse.errorText);
                        // The humidity two-point reply follows the same four-value layout and
                        // scale as the temperature one.
                        short value = commResponse.data[0].SHORT16_0;
                        float x = (float)(value / 100.0);
                        textBoxCalib2PHumiIdeal0.Text = x.ToString();
                        
                        value = commResponse.data[1].SHORT16_0;
                        x = (float)(value / 100.0);
                        textBoxCalib2PHumiActual0.Text = x.ToString();

                        value = commResponse.data[2].SHORT16_0;
                        x = (float)(value / 100.0);
                        textBoxCalib2PHumiIdeal1.Text = x.ToString();

                        value = commResponse.data[3].SHORT16_0;
                        x = (float)(value / 100.0);
                        textBoxCalib2PHumiActual1.Text = x.ToString();
                    }
                    break;
                case ENUM_COMMAND_Flex1000THP.SET_CALIB2P_HUMI1:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus(Properties.ResourcesFLEX1000THP.ResourceManager.GetString("WRITE_2PT_CALIBH_FAIL") + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(Properties.ResourcesFLEX1000THP.ResourceManager.GetString("WRITE_2PT_CALIBH_OK") + "\t" + commResponse.errorText);
                    }
                    // Re-reads the humidity two-point values after every write reply.
                    GetCalib2PHumi0();
                    break;
                case ENUM_COMMAND_Flex1000THP.GET_DEVICE_NAMEVERSION:
                    if (commResponse.errorCode != 0)
                    {
                        string message = Properties.Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_FAIL");
                        SetCurrentStatus(message + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        string message = Properties.Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_OK");
                        SetCurrentStatus(message + "\t" + commResponse.errorText);
                        // Copies each reply word into an array of MBR_DEVICE_NAMEVERSION_NUM
                        // entries. Word 0 is the product series, word 1 the product type, word 2
                        // the firmware version and word 3 the hardware version.
                        short[] deviceParams = new short[Flex1000THPDataModel.MBR_DEVICE_NAMEVERSION_NUM];
                        int i = 0;
                        IList<DataUnion> list = commResponse.data;
                        foreach (DataUnion data in list)
                        {
                            deviceParams[i++] = data.SHORT16_0;
                        }

                        short MODULE_PRODUCT_SERIES = deviceParams[0];
                        short MODULE_PRODUCT_TYPE = deviceParams[1];
                        short FW_VERSION = deviceParams[2];
                        short HW_VERSION = deviceParams[3];

                        string info;

                        // A series that does not match the model constant gives the unknown-device
                        // text. A matching series with product type 1000 gives the Flex1000THP
                        // name, and any other type is also unknown.
                        if (MODULE_PRODUCT_SERIES != Flex1000THPDataModel.MODULEINFO_PRODUCT_SERIES)
                        {
                            info = Properties.Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
                        }
                        else
                        {
                            switch ((ushort)MODULE_PRODUCT_TYPE)
                            {
                                case 1000:
                                    info = Constant.CONST_DEVICE_FLEX1000THP;
                                    break;
                                default:
                                    info = Properties.Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
                                    break;
                            }
                        }

                        info += " ";

                        info += "Ver";
                        // A version word holds major in the high byte and minor in the low byte.
                        // For example, 258 gives 258/256 = 1 and 258%256 = 2, so "1.2". The minor
                        // part has no padding, so 0x010A shows as "1.10".
                        string verStr = String.Format("{0}.{1}", deviceParams[2] / 256, deviceParams[2] % 256);
                        info += verStr;

                        info += " ";

                        verStr = String.Format("{0}.{1}", deviceParams[3] / 256, deviceParams[3] % 256);
                        info += verStr;

                        // The final text is the name, " Ver", the firmware version, a space and
                        // the hardware version, for example "... Ver1.2 1.0".
                        textBoxDeviceInfo.Text = info;
                    }
                    break;
                case ENUM_COMMAND_Flex1000THP.GET_MODINFO:
                    if (commResponse.errorCode != 0)
                    {
                        string message = Properties.Resources.ResourceManager.GetString("INFO_GET_MODINFO_FAIL");
                        SetCurrentStatus(message + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        string message = Properties.Resources.ResourceManager.GetString("INFO_GET_MODINFO_OK");
                        SetCurrentStatus(message + "\t" + commResponse.errorText);
                        // Module info replies hold the year in word 0, month*256+day in word 1,
                        // hour*256+minute in word 2 and the serial number in word 3. This is the
                        // same packing that SetModInfo writes.
                        short[] modInfo = new short[Flex1000THPDataModel.MBR_D_MODINFO_NUM + 1];
                        int i = 0;
                        IList<DataUnion> list = commResponse.data;
                        foreach (DataUnion data in list)
                        {
                            modInfo[i++] = data.SHORT16_0;
                        }


                        // Unpacks the date. Month 3, day 15 arrives as 783, and 783/256 = 3 and
                        // 783%256 = 15, giving "year-3-15" without zero padding.
                        string info = string.Format("{0}-{1}-{2}", modInfo[0], modInfo[1] / 256, modInfo[1] % 256);
                        textBoxDeviceManuDate.Text = info;

                        // Unpacks the time the same way. A word of 9*256+5 = 2309 shows as "9:5".
                        info = string.Format("{0}:{1}", modInfo[2] / 256, modInfo[2] % 256);
                        textBoxDeviceManuTime.Text = info;

                        short tu16 = modInfo[3];
                        // The serial number is shown as a signed short. Values from 32768 upward
                        // therefore appear negative.
                        textBoxDeviceSerNo.Text = tu16.ToString();
                    }
                    break;
                case ENUM_COMMAND_Flex1000THP.SET_MODINFO:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(Properties.Resources.ResourceManager.GetString("INFO_SET_MODINFO_FAIL") + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(Properties.Resources.ResourceManager.GetString("INFO_SET_MODINFO_OK") + "\t" + commResponse.errorText);
                    }
                    // Re-reads module info after any write reply, so the boxes reflect the device.
                    GetModInfo();
                    break;
                case ENUM_COMMAND_Flex1000THP.GET_USART:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus(Properties.Resources.ResourceManager.GetString("INFO_GET_USART_FAIL") + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Properties.Resources.ResourceManager.GetString("INFO_GET_USART_OK") + "\t" + commResponse.errorText);
                        // Serial settings replies hold the address, then the baud rate code,
                        // protocol code and parity code. SET_USART sends the same order.
                        short[] commParams = new short[Flex1000THPDataModel.MBR_USART_NUM];
                        int i = 0;
                        IList<DataUnion> list = commResponse.data;
                        foreach (DataUnion data in list)
                        {
                            commParams[i++] = data.SHORT16_0;
                        }

                        textBoxUsartAddress.Text = commParams[0].ToString();
                        // Each code is boxed as int before it is assigned, because SelectedValue
                        // compares against the int Value members of the bound lists. A code with
                        // no matching entry leaves that combo box without a matching item.
                        comboBoxUsartBaudrate.SelectedValue = (int)commParams[1];
                        comboBoxUsartProtocol.SelectedValue = (int)commParams[2];
                        comboBoxUsartParity.SelectedValue = (int)commParams[3];
                    }
                    break;
                case ENUM_COMMAND_Flex1000THP.SET_USART:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(Properties.Resources.ResourceManager.GetString("INFO_SET_USART_FAIL") + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(Properties.Resources.ResourceManager.GetString("INFO_SET_USART_OK") + "\t" + commResponse.errorText);
                    }
                    // Re-reads the serial settings after the write reply, success or not.
                    GetUsart();
                    break;
                default:
                    break;
            }
        }

        private void setCommParams()
        {
            //设置通讯端口存储字段
            byte modbusAddress = (byte)deviceCommParams.modbusAddress;
            string commPort = deviceCommParams.commPort;

            DataItem di = null;

            // Looks up the display name for the baud rate by scanning Constant.commBaudrate for a
            // matching value. When nothing matches, di keeps the last entry scanned. The four
            // loops below look up protocol, data bits, parity and stop bits in the same way.
            for (int i = 0; i < Constant.commBaudrate.Count; i++)
            {
                di = (DataItem)Constant.commBaudrate[i];
                if (di.value == deviceCommParams.commBaudrate)
                    break;
            }
            string commBaudrate = di.name;

            for (int i = 0; i < Constant.commProtocol.Count; i++)
            {
                di = (DataItem)Constant.commProtocol[i];
                if (di.value == deviceCommParams.commProtocol)
                    break;
            }
            string commProtocol = di.name;

            for (int i = 0; i < Constant.commDatabits.Count; i++)
            {
                di = (DataItem)Constant.commDatabits[i];
                if (di.value == deviceCommParams.commDatabits)
                    break;

            }
            string commDatabits = di.name;

            for (int i = 0; i < Constant.commParity.Count; i++)
            {
                di = (DataItem)Constant.commParity[i];
                // Parity and stop bits are enum-typed in DeviceCommParams, so they are cast to int
                // before comparison with the DataItem value.
                if (di.value == (int)deviceCommParams.commParity)
                    break;

            }
            string commParity = di.name;

            for (int i = 0; i < Constant.commStopbits.Count; i++)
            {
                di = (DataItem)Constant.commStopbits[i];
                if (di.value == (int)deviceCommParams.commStopbits)
                    break;

            }
            string commStopbits = di.name;

            // Formats the resource template with seven arguments: address, protocol, port, baud
            // rate, data bits, parity and stop bits. The template decides where each one appears.
            string info = string.Format(Properties.Resources.ResourceManager.GetString("INFO_DEVICE_COMM_INFO"), modbusAddress, commProtocol, commPort, commBaudrate, commDatabits, commParity, commStopbits);
            textBoxCommParams.Text = info;
        }

        private void buttonGetDeviceInfo_Click(object sender, EventArgs e)
        {
            // Every button handler checks the running state first and shows a notice instead of
            // queuing a request while no session exists. The Get and Set helpers themselves do not
            // check.
            if(!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            GetDeviceInfo();            
        }

        private void GetDeviceInfo()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_Flex1000THP.GET_DEVICE_NAMEVERSION;
            // Read requests carry only a command byte with no data.
            commService.AddUserRequest(commRequest);
        }

        private void buttonGetModInfo_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            GetModInfo();
        }

        private void GetModInfo()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_Flex1000THP.GET_MODINFO;
            commService.AddUserRequest(commRequest);
        }

        private void buttonGetUsart_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            GetUsart();
        }

        private void GetUsart()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_Flex1000THP.GET_USART;
            commService.AddUserRequest(commRequest);
        }

        private void GetUsartAddressSwitch()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_Flex1000THP.GET_USART_ADDRESS_SWITCH;
            // Unlike most reads here, this one goes through AddCommonRequest, as GetMSV does.
            commService.AddCommonRequest(commRequest);
        }

        private void buttonSetUsart_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_Flex1000THP.SET_USART;
            IList<DataUnion> list = commRequest.data;

            ushort data;
            DataUnion du;
            try
            {
                // The address must parse as a ushort after trimming. Empty text, letters, a
                // negative number or a value above 65535 shows the input error and sends nothing.
                data = ushort.Parse(textBoxUsartAddress.Text.Trim());
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }

            du = new DataUnion();
            du.USHORT16_0 = data;
            list.Add(du);

            // The request is dropped if any of the three combo boxes has no selection, even though
            // the address word has already been added to it.
            if (comboBoxUsartBaudrate.SelectedValue == null || comboBoxUsartProtocol.SelectedValue == null
                || comboBoxUsartParity.SelectedValue == null)
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            // SelectedValue is unboxed as int and then narrowed to ushort. This relies on the
            // bound lists using int values.
            data = (ushort)(int)comboBoxUsartBaudrate.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = data;
            list.Add(du);

            data = (ushort)(int)comboBoxUsartProtocol.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = data;
            list.Add(du);
            
            data = (ushort)(int)comboBoxUsartParity.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = data;
            list.Add(du);
            
            // Words are queued in the order address, baud rate, protocol, parity. This matches the
            // GET_USART layout.
            commService.AddUserRequest(commRequest);
        }

        private void buttonFillModInfo_Click(object sender, EventArgs e)
        {
            FillModInfo();
        }

        private void FillModInfo()
        {
            DateTime dt = DateTime.Now;
            // Fills in the current local date and time without zero padding, for example "9:5", in
            // the form that SetModInfo splits on '-' and ':'.
            textBoxDeviceManuDate.Text = string.Format("{0}-{1}-{2}", dt.Year, dt.Month, dt.Day);
            textBoxDeviceManuTime.Text = string.Format("{0}:{1}", dt.Hour, dt.Minute);

            string sn = textBoxDeviceSerNo.Text.Trim();
            // An empty serial box is seeded with 1068 and then incremented below, so it ends as
            // 1069.
            if (sn.Equals(""))
            {
                textBoxDeviceSerNo.Text = sn = "1068";
            }
            try
            {
                // A numeric serial is incremented by one, so 1200 becomes 1201. 65535 parses and
                // becomes 65536 because isn is an int. Text that does not parse as a ushort resets
                // the box to 1068 with no increment.
                int isn = ushort.Parse(sn);
                isn++;
                textBoxDeviceSerNo.Text = isn.ToString();
            }
            catch (Exception ex)
            {
                textBoxDeviceSerNo.Text = sn = "1068";
            }
        }

        private void buttonSetModInfo_Click(object sender, EventArgs e)
        {
            SetModInfo();
        }

        private void SetModInfo()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_Flex1000THP.SET_MODINFO;
            IList<DataUnion> list = commRequest.data;

            ushort data1,
                    data2, data3,
                    data4, data5,
                    data6;

            string strDate = textBoxDeviceManuDate.Text.Trim();
            // The date text must have three '-'-separated numbers and the time two ':'-separated
            // numbers, each a valid ushort.
            string[] strs = strDate.Split(new char[] { '-' });
            data1 = ushort.Parse(strs[0]);
            data2 = ushort.Parse(strs[1]);
            data3 = ushort.Parse(strs[2]);

            string strTime = textBoxDeviceManuTime.Text.Trim();
            strs = strTime.Split(new char[] { ':' });
            data4 = ushort.Parse(strs[0]);
            data5 = ushort.Parse(strs[1]);

            data6 = ushort.Parse(textBoxDeviceSerNo.Text.Trim());

            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = data1;
            list.Add(du);

            du = new DataUnion();
            // Packs month and day into one word as month*256+day, so 3 and 15 become 783. Hour and
            // minute are packed the same way below.
            du.USHORT16_0 = (ushort)(data2 * 256 + data3);
            list.Add(du);

            du = new DataUnion();
            du.USHORT16_0 = (ushort)(data4 * 256 + data5);
            list.Add(du);

            du = new DataUnion();
            du.USHORT16_0 = data6;
            list.Add(du);

            commService.AddUserRequest(commRequest);
        }

        private void buttonGetChnlParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            // Queues the same full set of reads as the refresh button.
            RefreshDeviceParams();
        }

        public void Stop()
        {
            if (commService != null)
            {
                // Asks the worker to finish. The UI is reset straight away without waiting for the
                // thread to end.
                commService.RequestStop();
            }

            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            // Clearing both fields makes IsRunning false, and the next start must obtain settings
            // again.
            deviceCommParams = null;
            progressBar.Style = ProgressBarStyle.Blocks;

            commService = null;
        }

        public bool IsRunning()
        {
            // Running means only that a service object exists, not that its thread is alive or the
            // port is open.
            if (commService != null)
            {
                return true;
            }
            return false;
        }

        private Control GetFocusedControl()
        {
            Control focusedControl = null;
            IntPtr focusedHandle = GetFocus(); //this gets the handle of focused control           
            // A zero handle means nothing has focus. Control.FromHandle returns null when the
            // handle is not a WinForms control.
            if (focusedHandle != IntPtr.Zero)
                focusedControl = Control.FromHandle(focusedHandle); //this gets you the control..

            return focusedControl;
        }

        private void buttonGetMSV_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            GetMSV();
        }

        private void GetMSV()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_Flex1000THP.GET_MEASVALUE;
            // Measurements are queued with AddCommonRequest, while the calibration and settings
            // reads use AddUserRequest.
            commService.AddCommonRequest(commRequest);
        }

        private void buttonRefreshAllParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            RefreshDeviceParams();
        }

        /// <summary>
        /// Empty handler; clicking it does nothing.
        /// </summary>
        private void buttonSetAll1_Click(object sender, EventArgs e)
        {
        }

        private void buttonGetMeas_Click(object sender, EventArgs e)
        {
        }

        private void buttonUnlock_Click(object sender, EventArgs e)
        {
        }       

        private void buttonGetCalib1P_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            GetCalib1P();
        }

        private void GetCalib1P()
        {
            CommRequest commRequest = new CommRequest();
            // The command is cast through int here, unlike the byte casts used elsewhere. The
            // assignment still stores the same enum value.
            commRequest.command = (int)ENUM_COMMAND_Flex1000THP.GET_CALIB1P;
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetCalib1P_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            SetCalib1P();
        }

        private void SetCalib1P()
        {
            float t, h;

            try
            {
                t = float.Parse(textBoxCalibTemp1P.Text.Trim());
                // Each offset is accepted only from -20 to 20 inclusive. Input outside this range
                // shows a message and sends nothing, and so does input that does not parse under
                // the current culture.
                if (t < -20 || t > 20)
                {
                    MessageBox.Show(Properties.Resources.ResourceManager.GetString("VALIDATE_1PT_CALIB_OFFSET_T"));
                    return;
                }
                // Scales the offset to hundredths, so 1.25 becomes 125.
                t *= 100;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }

            try
            {
                h = float.Parse(textBoxCalibHumi1P.Text.Trim());
                if (h < -20 || h > 20)
                {
                    MessageBox.Show(Properties.Resources.ResourceManager.GetString("VALIDATE_1PT_CALIB_OFFSET_H"));
                    return;
                }
                h *= 100;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_Flex1000THP.SET_CALIB1P;
            IList<DataUnion> list = commRequest.data;
            DataUnion du;
            du = new DataUnion();
            // Rounds, then casts through short into the ushort word, so negative offsets keep
            // their two's-complement bits. For example, -1.25 becomes -125 and is stored as 65411,
            // which the GET_CALIB1P decoder reads back as -125.
            du.USHORT16_0 = (ushort)(short)Math.Round(t);
            list.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = (ushort)(short)Math.Round(h);
            // The humidity offset follows the temperature offset, the same order the read reply
            // uses.
            list.Add(du);
            commService.AddUserRequest(commRequest);
        }

        private void buttonGetCalib2PTemp0_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            GetCalib2PTemp0();
        }

        private void GetCalib2PTemp0()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_Flex1000THP.GET_CALIB2P_TEMP1;
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetCalib2PTemp0_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }


            SetCalib2PTemp0();
        }

        private void SetCalib2PTemp0()
        {
            float x;
            float x1;
            float x2;
            float x3;
            try
            {
                x = float.Parse(textBoxCalib2PTempIdeal0.Text.Trim());
                // Each of the four temperature points must lie from -40 to 120 inclusive. The
                // first one that fails parsing or the range check ends the method before anything
                // is queued.
                if (x < -40 || x > 120)
                {
                    MessageBox.Show(Properties.Resources.ResourceManager.GetString("VALIDATE_2PT_CALIB_VALUE_T"));
                    return;
                }
                // Scales to hundredths, so 25.5 becomes 2550.
                x *= 100;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }

            try
            {
                x1 = float.Parse(textBoxCalib2PTempActual0.Text.Trim());
                if (x1 < -40 || x1 > 120)
                {
                    MessageBox.Show(Properties.Resources.ResourceManager.GetString("VALIDATE_2PT_CALIB_VALUE_T"));
                    return;
                }
                x1 *= 100;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }

            try
            {
                x2 = float.Parse(textBoxCalib2PTempIdeal1.Text.Trim());
                if (x2 < -40 || x2 > 120)
                {
                    MessageBox.Show(Properties.Resources.ResourceManager.GetString("VALIDATE_2PT_CALIB_VALUE_T"));
                    return;
                }
                x2 *= 100;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }

            try
            {
                x3 = float.Parse(textBoxCalib2PTempActual1.Text.Trim());
                if (x3 < -40 || x3 > 120)
                {
                    MessageBox.Show(Properties.Resources.ResourceManager.GetString("VALIDATE_2PT_CALIB_VALUE_T"));
                    return;
                }
                x3 *= 100;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_Flex1000THP.SET_CALIB2P_TEMP1;
            IList<DataUnion> list = commRequest.data;
            DataUnion du;
            du = new DataUnion();
            // Sends ideal 0, actual 0, ideal 1, actual 1 in that order, matching the
            // GET_CALIB2P_TEMP1 decoder. The cast to ushort truncates toward zero without
            // rounding.
            du.USHORT16_0 = (ushort)x;
            list.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = (ushort)x1;
            list.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = (ushort)x2;
            list.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = (ushort)x3;
            list.Add(du);
            commService.AddUserRequest(commRequest);
        }

        private void buttonGetCalib2PHumi0_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            GetCalib2PHumi0();
        }

        private void GetCalib2PHumi0()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_Flex1000THP.GET_CALIB2P_HUMI1;
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetCalib2PHumi0_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }


            SetCalib2PHumi0();
        }

        private void SetCalib2PHumi0()
        {
            float x;
            float x1;
            float x2;
            float x3;
            try
            {
                x = float.Parse(textBoxCalib2PHumiIdeal0.Text.Trim());
                // Humidity points must lie from 0 to 100 inclusive and are scaled to hundredths,
                // so 45.3 becomes about 4530.
                if (x < 0 || x > 100)
                {
                    MessageBox.Show(Properties.Resources.ResourceManager.GetString("VALIDATE_2PT_CALIB_VALUE_H"));
                    return;
                }
                x *= 100;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }

            try
            {
                x1 = float.Parse(textBoxCalib2PHumiActual0.Text.Trim());
                if (x1 < 0 || x1 > 100)
                {
                    MessageBox.Show(Properties.Resources.ResourceManager.GetString("VALIDATE_2PT_CALIB_VALUE_H"));
                    return;
                }
                x1 *= 100;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }

            try
            {
                x2 = float.Parse(textBoxCalib2PHumiIdeal1.Text.Trim());
                if (x2 < 0 || x2 > 100)
                {
                    MessageBox.Show(Properties.Resources.ResourceManager.GetString("VALIDATE_2PT_CALIB_VALUE_H"));
                    return;
                }
                x2 *= 100;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }

            try
            {
                x3 = float.Parse(textBoxCalib2PHumiActual1.Text.Trim());
                if (x3 < 0 || x3 > 100)
                {
                    MessageBox.Show(Properties.Resources.ResourceManager.GetString("VALIDATE_2PT_CALIB_VALUE_H"));
                    return;
                }
                x3 *= 100;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_Flex1000THP.SET_CALIB2P_HUMI1;
            IList<DataUnion> list = commRequest.data;
            DataUnion du;
            du = new DataUnion();
            // Sends the four humidity values in the same order as the temperature write,
            // truncating each one when it is cast to ushort.
            du.USHORT16_0 = (ushort)x;
            list.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = (ushort)x1;
            list.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = (ushort)x2;
            list.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = (ushort)x3;
            list.Add(du);
            // The reply reaches Message as SET_CALIB2P_HUMI1, which then queues a fresh humidity
            // two-point read.
            commService.AddUserRequest(commRequest);
        }

    }
}
