/*
 * Provides a WinForms panel that drives one device over a background communication service: the
 * panel queues requests, and it shows the replies. Starting communication builds a
 * CommSrviceDigiGasOX from the chosen DeviceCommParams, runs its DoWork on a named thread and
 * subscribes to its MessageSend event. Button handlers and the Get/Set helpers build CommRequest
 * objects, each holding a command code and an ordered list of 16-bit DataUnion words, and queue
 * them on that service. Each reply arrives on the worker thread and is marshalled to the UI
 * thread, where Message decodes the words by command and fills the controls. The commService field
 * is the shared state: IsRunning tests it for null, Stop clears it, and every helper that queues a
 * request needs it set first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties;

namespace Com.DrasaRen.SensorOneSet.GUI.DigiGasOX
{
    public partial class UCDigiGasOX : UserControl, ICommController
    {
        /// <summary>
        /// Win32 call that returns the handle of the window holding keyboard focus on the calling
        /// thread, or IntPtr.Zero when none does; GetFocusedControl wraps it.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr GetFocus();

        /// <summary>
        /// Assigning this property also rewrites the read-only parameter text box through
        /// setCommParams, so the value must have every field that setCommParams reads.
        /// </summary>
        public DeviceCommParams DeviceCommParams
        {
            set
            {
                deviceCommParams = value;
                setCommParams();
            }

            get
            {
                return deviceCommParams;
            }
        }

        /// <summary>
        /// Connection settings for the running session. They are set by buttonStartComm_Click or
        /// the property setter, and Stop sets them back to null.
        /// </summary>
        public DeviceCommParams deviceCommParams = null;
        private CommSrviceDigiGasOX commService = null;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Signature matching Message, used so that _subthread_MessageSend can pass the event
        /// arguments through Control.Invoke.
        /// </summary>
        public delegate void MessageHandler(MessageEventArgs e);

        #region External control functions
        public UCDigiGasOX()
        {
            InitializeComponent();

            // Registers this control with the shared CommPortManager instance, the same instance
            // whose StopAllCommController is called when any session starts.
            CommPortManager.GetInstance().AddCloseableWindow(this);
        }
        #endregion

        #region Event handlers

        /// <summary>
        /// Starts a session, with each step depending on the one before: other controllers are
        /// stopped, parameters are taken or asked for, the worker thread is started, and only then
        /// is the first batch of reads queued.
        /// </summary>
        private void buttonStartComm_Click(object sender, EventArgs e)
        {
            // Runs before the parameters are read, so a Stop reached through this call cannot
            // clear the deviceCommParams assigned just below.
            CommPortManager.GetInstance().StopAllCommController();

            deviceCommParams = GlobalData.SelectedDeviceCommParams;
            // Clears the global selection so that it is used by one start only; the next start
            // will fall back to the dialog unless something sets it again.
            GlobalData.SelectedDeviceCommParams = null;

            // With nothing preselected, the user picks the parameters in a dialog. Only this path
            // calls setCommParams here; a preselected value reaches the field directly and does
            // not pass through the property setter.
            if (deviceCommParams == null)
            {
                FormDeviceCommParams f = new FormDeviceCommParams();
                if (DialogResult.OK == f.ShowDialog())
                {
                    deviceCommParams = f.deviceCommParams;
                    setCommParams();
                }
                else
                {
                    // If the dialog is cancelled, nothing has been created yet and the buttons
                    // stay as they were.
                    return;
                }
            }

            commService = new CommSrviceDigiGasOX(deviceCommParams);
            // The handler is attached before the thread starts, so replies to the requests queued
            // below cannot be missed.
            commService.MessageSend += new CommSrviceDigiGasOX.MessageEventHandler(_subthread_MessageSend);

            // The service loop runs on its own thread so that the UI thread stays free; the
            // replies come back through the MessageSend event.
            System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(commService.DoWork));

            // The worker thread's UI culture follows the language setting, so resource lookups
            // made on that thread use the matching language: index 0 selects zh-CN and any other
            // index selects en-US.
            int languageIdx = Properties.Settings.Default.LANGUAGE_IDX;
            if (languageIdx == 0)
            {
                thread.CurrentUICulture = new System.Globalization.CultureInfo("zh-CN");
            }
            else
            {
                thread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
            }

            thread.Name = "CommServiceDigiGasOX";

            thread.Start();

            // Spins until the thread reports that it has started, before RefreshDeviceParams
            // queues any requests on the service.
            while (!thread.IsAlive)
                ;

            // Queues the first full read of the device right after the connection comes up.
            RefreshDeviceParams();

            buttonStartComm.Enabled = false;
            buttonStopComm.Enabled = true;

            progressBar.Style = ProgressBarStyle.Marquee;
        }

        /// <summary>
        /// Queues one read request for each group of settings, in a fixed order. The first five
        /// calls and the last use AddUserRequest, while the two measurement reads use
        /// AddCommonRequest. Factory configuration is left out of this batch and is read only
        /// through its own button or after a factory write.
        /// </summary>
        private void RefreshDeviceParams()
        {
           GetModInfo();

            GetDeviceInfo();

            GetSN();

            GetUsart();

            GetMSV();

            GetMSVCalibed();

            GetSensorUserConfig();
        }

        private void buttonStopComm_Click(object sender, EventArgs e)
        {
            Stop();
        }

        /// <summary>
        /// Binds each combo box to its list in DigiGasOXDataModel, using the Name property for
        /// display and Value for the selection. The replies later set SelectedValue using the raw
        /// device word cast to int, so the Value entries must be ints.
        /// </summary>
        private void UCDigiGasOX_Load(object sender, EventArgs e)
        {
            comboBoxUsartProtocol.DataSource = DigiGasOXDataModel.commProtocol;
            comboBoxUsartProtocol.DisplayMember = "Name";
            comboBoxUsartProtocol.ValueMember = "Value";

            comboBoxUsartBaudrate.DataSource = DigiGasOXDataModel.commBaudrate;
            comboBoxUsartBaudrate.DisplayMember = "Name";
            comboBoxUsartBaudrate.ValueMember = "Value";

            comboBoxUsartDataBits.DataSource = DigiGasOXDataModel.commDatabits;
            comboBoxUsartDataBits.DisplayMember = "Name";
            comboBoxUsartDataBits.ValueMember = "Value";
            // SelectedIndex -1 leaves the box empty until a reply selects a value, so a Set
            // pressed before any read is rejected by the null checks on SelectedValue. The
            // protocol and baudrate boxes are not cleared and show their first entry.
            comboBoxUsartDataBits.SelectedIndex = -1;

            comboBoxUsartParity.DataSource = DigiGasOXDataModel.commParity;
            comboBoxUsartParity.DisplayMember = "Name";
            comboBoxUsartParity.ValueMember = "Value";
            comboBoxUsartParity.SelectedIndex = -1;

            comboBoxUsartStopBits.DataSource = DigiGasOXDataModel.commStopbits;
            comboBoxUsartStopBits.DisplayMember = "Name";
            comboBoxUsartStopBits.ValueMember = "Value";
            comboBoxUsartStopBits.SelectedIndex = -1;

            comboBoxSensorType.DataSource = DigiGasOXDataModel.factoryConfigSensorType;
            comboBoxSensorType.DisplayMember = "Name";
            comboBoxSensorType.ValueMember = "Value";
            comboBoxSensorType.SelectedIndex = -1;

            comboBoxTempSensorSel.DataSource = DigiGasOXDataModel.factoryConfigTempSensor;
            comboBoxTempSensorSel.DisplayMember = "Name";
            comboBoxTempSensorSel.ValueMember = "Value";
            comboBoxTempSensorSel.SelectedIndex = -1;

            comboBoxTempUnit.DataSource = DigiGasOXDataModel.userConfigTempUnit;
            comboBoxTempUnit.DisplayMember = "Name";
            comboBoxTempUnit.ValueMember = "Value";
            comboBoxTempUnit.SelectedIndex = -1;


            comboBoxFloatByteOrder.DataSource = DigiGasOXDataModel.userConfigFloatByteOrder;
            comboBoxFloatByteOrder.DisplayMember = "Name";
            comboBoxFloatByteOrder.ValueMember = "Value";
            comboBoxFloatByteOrder.SelectedIndex = -1;

            // Initial state with no session: Start is enabled, Stop is disabled and the progress
            // bar is not animating.
            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;

            progressBar.Style = ProgressBarStyle.Blocks;

            //groupBoxFactoryConfig
            ControlMoveResize controlMoveResize = new ControlMoveResize(groupBoxFactoryConfig, this);
            // The factory-configuration group ends up hidden after being shown once; no code in
            // this control shows it again.
            groupBoxFactoryConfig.Visible = true;
            groupBoxFactoryConfig.Visible = false;


            // Module information is shown read-only here: the text boxes are disabled and the Fill
            // and Set buttons are hidden, so FillModInfo and SetModInfo cannot be reached from
            // this view.
            textBoxDeviceManuDate.Enabled = false;
            textBoxDeviceManuTime.Enabled = false;
            textBoxDeviceSerNo.Enabled = false;

            buttonFillModInfo.Visible = false;
            buttonSetModInfo.Visible = false;
        }

        /// <summary>
        /// Runs on the worker thread and forwards the reply to Message on the UI thread through
        /// Invoke, which blocks until Message returns. Any exception, including one thrown inside
        /// Message or because the control is gone, is swallowed here.
        /// </summary>
        private void _subthread_MessageSend(object sender, MessageEventArgs e)
        {
            try
            {
                MessageHandler messageHandler = new MessageHandler(Message);
                this.Invoke(messageHandler, e);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Same timestamped status line as SetCurrentStatus, also shown in a modal box; it is used
        /// for replies to write commands.
        /// </summary>
        private void SetCurrentStatusAndShowMessage(string message)
        {
            textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
            MessageBox.Show(textBoxCurrentStatus.Text);
        }

        private void SetCurrentStatus(string message)
        {
            textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
        }

        /// <summary>
        /// Handles every device reply on the UI thread. The status box turns red for any non-zero
        /// errorCode and light green otherwise. The command code then chooses how the data words
        /// are decoded, and a command with no case only changes the colour.
        /// </summary>
        public void Message(MessageEventArgs e)
        {
            CommResponse commResponse = e.commRespose;
            ENUM_COMMAND_DigiGasOX command = (ENUM_COMMAND_DigiGasOX)commResponse.command;

            if (commResponse.errorCode != 0)
            {
                textBoxCurrentStatus.BackColor = Color.Red;
            }
            else
            {
                textBoxCurrentStatus.BackColor = Color.LightGreen;
            }

            // Scratch variable reused for each measured word in the two measurement cases.
            short valueSHORT16;

            switch (command)
            {
                case ENUM_COMMAND_DigiGasOX.GET_MSV:
                    if (commResponse.errorCode != 0)
                    {
                        string strInfo = Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_FAIL");
                        SetCurrentStatus(strInfo + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        // Words come in a fixed order: O2, temperature, barometric value, O2
                        // percent. short.MinValue is the device's marker for a failed reading and
                        // is shown as sensor-error text. Otherwise O2, temperature and percent are
                        // hundredths, so 2095 shows as 20.95.
                        valueSHORT16 = commResponse.data[0].SHORT16_0;
                        if (valueSHORT16 == short.MinValue)
                        {
                            textBoxMsvO2.Text = ResourcesDigiGasOX.ResourceManager.GetString("MSG_SENSOR_ERROR");
                        }
                        else
                        {
                            textBoxMsvO2.Text = ((float)valueSHORT16 / 100.0).ToString();
                        }


                        valueSHORT16 = commResponse.data[1].SHORT16_0;
                        if (valueSHORT16 == short.MinValue)
                        {
                            textBoxMSVTemp.Text = ResourcesDigiGasOX.ResourceManager.GetString("MSG_SENSOR_ERROR");
                        }
                        else
                        {
                            textBoxMSVTemp.Text = ((float)valueSHORT16 / 100.0).ToString();
                        }

                        valueSHORT16 = commResponse.data[2].SHORT16_0;
                        if (valueSHORT16 == short.MinValue)
                        {
                            textBoxMsvBaro.Text = ResourcesDigiGasOX.ResourceManager.GetString("MSG_SENSOR_ERROR");
                        }
                        else
                        {
                            // The barometric word is in tenths, not hundredths: 10132 is shown as
                            // 1013.2.
                            textBoxMsvBaro.Text = ((float)valueSHORT16 / 10.0).ToString();
                        }

                        valueSHORT16 = commResponse.data[3].SHORT16_0;
                        if (valueSHORT16 == short.MinValue)
                        {
                            textBoxMsvO2Percent.Text = ResourcesDigiGasOX.ResourceManager.GetString("MSG_SENSOR_ERROR");
                        }
                        else
                        {
                            textBoxMsvO2Percent.Text = ((float)valueSHORT16 / 100.0).ToString();
                        }

                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_OK") + "\t" + commResponse.errorText);
                    }
                    break;



                // Calibrated values use the same word order, error marker and scaling as GET_MSV,
                // but fill the Calibed text boxes.
                case ENUM_COMMAND_DigiGasOX.GET_MSV_CALIBED:
                    if (commResponse.errorCode != 0)
                    {
                        string strInfo = Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_FAIL");
                        SetCurrentStatus(strInfo + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        valueSHORT16 = commResponse.data[0].SHORT16_0;
                        if (valueSHORT16 == short.MinValue)
                        {
                            textBoxMsvO2Calibed.Text = ResourcesDigiGasOX.ResourceManager.GetString("MSG_SENSOR_ERROR");
                        }
                        else
                        {
                            textBoxMsvO2Calibed.Text = ((float)valueSHORT16 / 100.0).ToString();
                        }


                        valueSHORT16 = commResponse.data[1].SHORT16_0;
                        if (valueSHORT16 == short.MinValue)
                        {
                            textBoxMSVTempCalibed.Text = ResourcesDigiGasOX.ResourceManager.GetString("MSG_SENSOR_ERROR");
                        }
                        else
                        {
                            textBoxMSVTempCalibed.Text = ((float)valueSHORT16 / 100.0).ToString();
                        }

                        valueSHORT16 = commResponse.data[2].SHORT16_0;
                        if (valueSHORT16 == short.MinValue)
                        {
                            textBoxMsvBaroCalibed.Text = ResourcesDigiGasOX.ResourceManager.GetString("MSG_SENSOR_ERROR");
                        }
                        else
                        {
                            textBoxMsvBaroCalibed.Text = ((float)valueSHORT16 / 10.0).ToString();
                        }

                        valueSHORT16 = commResponse.data[3].SHORT16_0;
                        if (valueSHORT16 == short.MinValue)
                        {
                            textBoxMsvO2PercentCalibed.Text = ResourcesDigiGasOX.ResourceManager.GetString("MSG_SENSOR_ERROR");
                        }
                        else
                        {
                            textBoxMsvO2PercentCalibed.Text = ((float)valueSHORT16 / 100.0).ToString();
                        }

                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_OK") + "\t" + commResponse.errorText);
                    }
                    break;


                case ENUM_COMMAND_DigiGasOX.GET_SENSORUSERCONFIG:
                    if (commResponse.errorCode != 0)
                    {
                        string strInfo = ResourcesDigiGasOX.ResourceManager.GetString("GET_SENSORUSERCONFIG_FAIL");
                        string strInfo2 = strInfo + "\t" + commResponse.errorText;
                        SetCurrentStatus(strInfo2);
                    }
                    else
                    {
                        // The words are read as unsigned and then cast to short, so the offsets
                        // keep their sign: 65436 becomes -100, which shows as -1.
                        short val = (short)commResponse.data[0].USHORT16_0;
                        comboBoxTempUnit.SelectedValue = (int)val;

                        // Only the value equal to CONST_TEMPUNIT_C shows the Celsius sign; any
                        // other unit value shows Fahrenheit.
                        if (val == DigiGasOXDataModel.CONST_TEMPUNIT_C)
                        {
                            labelTempUnit.Text = "℃";
                        }
                        else
                        {
                            labelTempUnit.Text = "℉";
                        }

                        // The temperature, O2 and barometric offsets are all in hundredths, which
                        // matches the ×100 scaling used when SetSensorUserConfig sends them.
                        val = (short)commResponse.data[1].USHORT16_0;
                        textBoxTempOffset.Text = ((float)val / 100.0).ToString();

                        val = (short)commResponse.data[2].USHORT16_0;
                        textBoxO2Offset.Text = ((float)val / 100.0).ToString();

                        val = (short)commResponse.data[3].USHORT16_0;
                        textBoxBaroOffset.Text = ((float)val / 100.0).ToString();

                        val = (short)commResponse.data[4].USHORT16_0;
                        // Word 4 selects the float byte order entry. If no entry has that value,
                        // the box is left with no selection.
                        comboBoxFloatByteOrder.SelectedValue = (int)val;

                        String a1 = ResourcesDigiGasOX.ResourceManager.GetString("GET_SENSORUSERCONFIG_OK");
                        string a2 = a1 + "\t" + commResponse.errorText;
                        SetCurrentStatus(a2);
                    }
                    break;
                case ENUM_COMMAND_DigiGasOX.SET_SENSORUSERCONFIG:
                    if (commResponse.errorCode != 0)
                    {
                        string ts1 = ResourcesDigiGasOX.ResourceManager.GetString("SET_SENSORUSERCONFIG_FAIL");
                        string ts2 = ts1 + "\t" + commResponse.errorText;
                        MessageBox.Show(ts2);
                        SetCurrentStatus(ts2);
                    }
                    else
                    {
                        string ts1 = ResourcesDigiGasOX.ResourceManager.GetString("SET_SENSORUSERCONFIG_OK");
                        string ts2 = ts1 + "\t" + commResponse.errorText;
                        MessageBox.Show(ts2);
                        SetCurrentStatus(ts2);
                    }

                    // After a write, success or failure, the settings are read back so that the
                    // boxes show what the device actually holds.
                    GetSensorUserConfig();
                    break;

                case ENUM_COMMAND_DigiGasOX.GET_SENSORFACTORYCONFIG:
                    if (commResponse.errorCode != 0)
                    {
                        // The factory-configuration cases use fixed literal status texts, not
                        // resource strings.
                        string a2 = "读取传感器设置失败" + "\t" + commResponse.errorText;
                        SetCurrentStatus(a2);
                    }
                    else
                    {
                        string a2 = "读取传感器设置成功" + "\t" + commResponse.errorText;
                        SetCurrentStatus(a2);

                        // Word 0 is the sensor type and word 1 the temperature sensor selection,
                        // the same order in which SetSensorFactoryConfig sends them.
                        ushort a0 = (ushort)commResponse.data[0].USHORT16_0;
                        comboBoxSensorType.SelectedValue = (int)a0;

                        a0 = (ushort)commResponse.data[1].USHORT16_0;
                        comboBoxTempSensorSel.SelectedValue = (int)a0;
                    }
                    break;

                case ENUM_COMMAND_DigiGasOX.SET_SENSORFACTORYCONFIG:
                    if (commResponse.errorCode != 0)
                    {
                        string a1 = "设置传感器设置失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(a1);
                        SetCurrentStatus(a1);
                    }
                    else
                    {
                        string a1 = "设置传感器设置成功" + "\t" + commResponse.errorText;
                        MessageBox.Show(a1);
                        SetCurrentStatus(a1);
                    }

                    // Reads the factory configuration back after the write, whatever the result.
                    GetSensorFactoryConfig();
                    break;


                case ENUM_COMMAND_DigiGasOX.GET_DEVICE_NAMEVERSION:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_FAIL") + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_OK") + "\t" + commResponse.errorText);

                        // Copies the reply words in order into an array of
                        // MBR_DEVICE_NAMEVERSION_NUM entries: words 0 and 1 identify the module,
                        // word 2 is the hardware version and word 3 the software version.
                        short[] val = new short[DigiGasOXDataModel.MBR_DEVICE_NAMEVERSION_NUM];
                        int i = 0;
                        foreach (DataUnion dataUnion in commResponse.data)
                        {
                            val[i++] = (short)dataUnion.SHORT16_0;
                        }

                        short moduleName1 = val[0];
                        short moduleName2 = val[1];
                        short hwVerNo = val[2];
                        short swVerNO = val[3];

                        String strTmpInfo;
                        // A device is recognised only when word 0 equals MODULEINFO_PRODUCT_SERIES
                        // and word 1 is 10. Any other pair is reported as an unknown device, but
                        // its versions are still appended.
                        if (moduleName1 != DigiGasOXDataModel.MODULEINFO_PRODUCT_SERIES)
                        {
                            strTmpInfo = Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
                        }
                        else
                        {
                            switch (moduleName2)
                            {
                                case 10:
                                    strTmpInfo = Constant.CONST_DEVICE_DIGIGASOX;
                                    break;

                                default:
                                    strTmpInfo = Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
                                    break;
                            }
                        }

                        strTmpInfo = strTmpInfo + " " + "Ver";
                        // Each version word holds major in the high byte and minor in the low
                        // byte: 258 (0x0102) formats as "1.2".
                        string hwVer = String.Format("{0}.{1}", val[2] / 256, val[2] % 256);
                        strTmpInfo = strTmpInfo + hwVer + " ";
                        string swVer = String.Format("{0}.{1}", val[3] / 256, val[3] % 256);
                        strTmpInfo = strTmpInfo + swVer;

                        textBoxDeviceInfo.Text = strTmpInfo;

                    }
                    break;
                case ENUM_COMMAND_DigiGasOX.GET_MODINFO:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MODINFO_FAIL") + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MODINFO_OK") + "\t" + commResponse.errorText);

                        // The array has one spare slot past MBR_D_MODINFO_NUM, and the loop copies
                        // the words in reply order.
                        short[] val = new short[DigiGasOXDataModel.MBR_D_MODINFO_NUM + 1];
                        int i = 0;
                        foreach (DataUnion dataUnion in commResponse.data)
                        {
                            val[i++] = (short)dataUnion.SHORT16_0;
                        }


                        // Word 0 is the year; word 1 holds month in the high byte and day in the
                        // low byte, which is the packing SetModInfo uses.
                        String manuDate = String.Format("{0}-{1}-{2}", val[0], val[1] / 256, val[1] % 256);
                        textBoxDeviceManuDate.Text = manuDate;

                        // Word 2 holds hour and minute as high and low bytes: 3373 = 13*256 + 45
                        // formats as "13:45".
                        string manuTime = String.Format("{0}:{1}", val[2] / 256, val[2] % 256);
                        textBoxDeviceManuTime.Text = manuTime;

                        // The serial number is shown as unsigned, so a word read as -25536
                        // displays as 40000.
                        ushort deviceSerNo = (ushort)val[3];
                        textBoxDeviceSerNo.Text = (deviceSerNo).ToString();
                    }
                    break;

                case ENUM_COMMAND_DigiGasOX.SET_MODINFO:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_MODINFO_FAIL") + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_MODINFO_OK") + "\t" + commResponse.errorText);
                    }
                    // Reads module information back so that the boxes reflect the device after the
                    // write.
                    GetModInfo();
                    break;

                case ENUM_COMMAND_DigiGasOX.GET_USART:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_USART_FAIL") + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_USART_OK") + "\t" + commResponse.errorText);

                        short[] val = new short[DigiGasOXDataModel.MBR_USART_NUM + 1];
                        int i = 0;
                        foreach (DataUnion dataUnion in commResponse.data)
                        {
                            val[i++] = (short)dataUnion.SHORT16_0;
                        }

                        // Word order is address, baudrate, protocol, parity, data bits, stop bits,
                        // response delay, active output interval; buttonSetUsart_Click must send
                        // them in this same order.
                        short address = val[0];
                        textBoxUsartAddress.Text = address.ToString();

                        short baudrate = val[1];
                        // Each code is matched against the Value entries of the bound list; a code
                        // with no entry leaves that box without a selection.
                        comboBoxUsartBaudrate.SelectedValue = (int)baudrate;

                        short protocol = val[2];
                        comboBoxUsartProtocol.SelectedValue = (int)protocol;

                        short parity = val[3];
                        comboBoxUsartParity.SelectedValue = (int)parity;

                        short databits = val[4];
                        comboBoxUsartDataBits.SelectedValue = (int)databits;

                        short stopbits = val[5];
                        comboBoxUsartStopBits.SelectedValue = (int)stopbits;

                        short responseDelay = val[6];
                        textBoxUsartResponseDelay.Text = responseDelay.ToString();

                        short activeOutputInterval = val[7];
                        textBoxUsartActiveOutputInterval.Text = activeOutputInterval.ToString();
                    }
                    break;
                case ENUM_COMMAND_DigiGasOX.SET_USART:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_USART_FAIL") + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_USART_OK") + "\t" + commResponse.errorText);
                    }
                    // Reads the serial settings back after the write.
                    GetUsart();
                    break;

                case ENUM_COMMAND_DigiGasOX.GET_USERTAG:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_USERTAG_FAIL") + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_USERTAG_OK") + "\t" + commResponse.errorText);

                        // Each of the four words carries two characters, high byte first, giving
                        // an 8-character tag: 16706 (0x4142) becomes 'A' then 'B'.
                        ushort[] val = new ushort[DigiGasOXDataModel.MBR_USERTAG_NUM + 1];
                        int i = 0;
                        foreach (DataUnion dataUnion in commResponse.data)
                        {
                            val[i++] = (ushort)dataUnion.SHORT16_0;
                        }


                        char[] ch = new char[]{(char)(val[0]/256),(char)(val[0]%256), (char)(val[1] / 256),(char)(val[1] % 256) ,
                            (char)(val[2] / 256),(char)(val[2] % 256) ,(char)(val[3] / 256),(char)(val[3] % 256) };

                        StringBuilder sb = new StringBuilder();
                        sb.Append(ch);
                        string userTag = sb.ToString();
                        textBoxSN.Text = userTag;
                    }
                    break;

                case ENUM_COMMAND_DigiGasOX.SET_USERTAG:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_USERTAG_FAIL") + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_USERTAG_OK") + "\t" + commResponse.errorText);
                    }
                    // Reads the tag back after the write.
                    GetSN();
                    break;

                case ENUM_COMMAND_DigiGasOX.SET_DEBUGENABLE_PASSWORD:
                    if (commResponse.errorCode != 0)
                    {
                        string a1 = "设置解锁失败" + "\t" + commResponse.errorText;

                        SetCurrentStatus(a1);
                    }
                    else
                    {
                        string a1 = "设置解锁成功" + "\t" + commResponse.errorText;
                        SetCurrentStatus(a1);
                    }

                    // After the unlock reply, success or failure, every regular group is read
                    // again through RefreshDeviceParams.
                    RefreshDeviceParams();
                    break;
            }
        }

        /// <summary>
        /// Builds the one-line summary of the connection. Each numeric setting in deviceCommParams
        /// is turned into its display name by a linear search of the matching Constant list, and
        /// all of them are then formatted with the INFO_DEVICE_COMM_INFO resource pattern.
        /// </summary>
        void setCommParams()
        {
            // The Modbus address is cast to byte, so only its low 8 bits are shown.
            byte moduleAddr = (byte)deviceCommParams.modbusAddress;
            string commPort = deviceCommParams.commPort;

            DataItem val = null;

            // The search stops at the first entry whose value matches; if none matches, val is
            // left on the last entry and that entry's name is shown.
            for (int i = 0; i < Constant.commBaudrate.Count; i++)
            {
                val = (DataItem)Constant.commBaudrate[i];
                if (val.value == deviceCommParams.commBaudrate)
                {
                    break;
                }
            }
            string baudrate = val.name;

            for (int i = 0; i < Constant.commProtocol.Count; i++)
            {
                val = (DataItem)Constant.commProtocol[i];
                if (val.value == deviceCommParams.commProtocol)
                {
                    break;
                }
            }
            string protocol = val.name;

            for (int i = 0; i < Constant.commDatabits.Count; i++)
            {
                val = (DataItem)Constant.commDatabits[i];
                if (val.value == deviceCommParams.commDatabits)
                {
                    break;
                }
            }
            string databits = val.name;

            for (int i = 0; i < Constant.commParity.Count; i++)
            {
                val = (DataItem)Constant.commParity[i];
                // Parity and stop bits are compared through an int cast, since deviceCommParams
                // keeps them in another type.
                if (val.value == (int)deviceCommParams.commParity)
                {
                    break;
                }
            }
            string parity = val.name;

            for (int i = 0; i < Constant.commStopbits.Count; i++)
            {
                val = (DataItem)Constant.commStopbits[i];
                if (val.value == (int)deviceCommParams.commStopbits)
                {
                    break;
                }
            }
            string stopbits = val.name;


            string strTmpCommParams = String.Format(Resources.ResourceManager.GetString("INFO_DEVICE_COMM_INFO"),
                moduleAddr, protocol, commPort, baudrate, databits, parity, stopbits);

            textBoxCommParams.Text = strTmpCommParams;
        }

        /// <summary>
        /// Every button handler that reads from the device checks IsRunning first, because the
        /// helpers below call commService without checking it.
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
        /// Queues a name/version read; the result is decoded in the GET_DEVICE_NAMEVERSION case of
        /// Message.
        /// </summary>
        private void GetDeviceInfo()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_DigiGasOX.GET_DEVICE_NAMEVERSION;

            commService.AddUserRequest(commRequest);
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
        /// <summary>
        /// Queues a module-information read, decoded in the GET_MODINFO case of Message.
        /// </summary>
        private void GetModInfo()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_DigiGasOX.GET_MODINFO;

            commService.AddUserRequest(commRequest);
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

        /// <summary>
        /// Queues a serial-settings read, decoded in the GET_USART case of Message.
        /// </summary>
        private void GetUsart()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_DigiGasOX.GET_USART;

            commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Validates the form and queues SET_USART with eight words in the same order that
        /// GET_USART returns. Any failed check shows a message and returns before anything is
        /// queued, so a partly built request is simply dropped.
        /// </summary>
        private void buttonSetUsart_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_DigiGasOX.SET_USART;
            IList<DataUnion> dataList = commRequest.data;

            //modbusAddress
            ushort u16Val;
            DataUnion dataUnion;

            try
            {
                // The address must parse as an unsigned 16-bit integer; text that does not parse,
                // such as "-1" or "70000", is rejected.
                u16Val = ushort.Parse(textBoxUsartAddress.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("输入错误!");
                return;
            }

            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = u16Val;
            dataList.Add(dataUnion);
            // This check runs after the address has already been added to the list; returning here
            // drops that list together with the request.
            if (comboBoxUsartBaudrate.SelectedValue == null || comboBoxUsartProtocol.SelectedValue == null || comboBoxUsartParity.SelectedValue == null || comboBoxUsartDataBits.SelectedValue == null || comboBoxUsartStopBits.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            //baudrate
            u16Val = (ushort)(int)comboBoxUsartBaudrate.SelectedValue;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = u16Val;
            dataList.Add(dataUnion);
            //protocol
            u16Val = (ushort)(int)comboBoxUsartProtocol.SelectedValue;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = u16Val;
            dataList.Add(dataUnion);
            //parity
            u16Val = (ushort)(int)comboBoxUsartParity.SelectedValue;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = u16Val;
            dataList.Add(dataUnion);
            //databits
            u16Val = (ushort)(int)comboBoxUsartDataBits.SelectedValue;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = u16Val;
            dataList.Add(dataUnion);
            //stopbits
            u16Val = (ushort)(int)comboBoxUsartStopBits.SelectedValue;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = u16Val;
            dataList.Add(dataUnion);

            try
            {
                u16Val = ushort.Parse(textBoxUsartResponseDelay.Text.Trim());
                // Response delay and active output interval are each limited to 0..250; 251 is
                // rejected with its own validation message.
                if (u16Val > 250)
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
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = u16Val;
            dataList.Add(dataUnion);

            try
            {
                u16Val = ushort.Parse(textBoxUsartActiveOutputInterval.Text.Trim());
                if (u16Val > 250)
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
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = u16Val;
            dataList.Add(dataUnion);

            commService.AddUserRequest(commRequest);
        }

        private void buttonFillModInfo_Click(object sender, EventArgs e)
        {
            FillModInfo();
        }

        /// <summary>
        /// Fills the date and time boxes with the current local time. The serial number is
        /// incremented by one, with a blank or unparsable entry resetting it to "1068". From a
        /// blank box the result is 1069, because the default is parsed and incremented in the same
        /// call.
        /// </summary>
        private void FillModInfo()
        {

            DateTime current = DateTime.Now;
            textBoxDeviceManuDate.Text = String.Format("{0}-{1}-{2}", current.Year, current.Month, current.Day);
            textBoxDeviceManuTime.Text = String.Format("{0}:{1}", current.Hour, current.Minute);

            String idStr = textBoxDeviceSerNo.Text.Trim();
            if (idStr.Equals(""))
            {
                textBoxDeviceSerNo.Text = "1068";
                idStr = "1068";
            }
            try
            {
                int id = ushort.Parse(idStr);
                id++;
                textBoxDeviceSerNo.Text = id.ToString();
            }
            catch (Exception)
            {
                textBoxDeviceSerNo.Text = "1068";
                idStr = "1068";
            }
        }

        private void buttonSetModInfo_Click(object sender, EventArgs e)
        {
            SetModInfo();
        }

        /// <summary>
        /// Parses the date as year-month-day and the time as hour:minute, then packs them into four
        /// words: year, month*256+day, hour*256+minute, serial number. The parses are not wrapped
        /// in try/catch, so the boxes must hold text in that shape.
        /// </summary>
        private void SetModInfo()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_DigiGasOX.SET_MODINFO;
            IList<DataUnion> dataList = commRequest.data;

            String manuDate = textBoxDeviceManuDate.Text.Trim();
            String[] ds = manuDate.Split('-');
            ushort year = ushort.Parse(ds[0]);
            ushort month = ushort.Parse(ds[1]);
            ushort day = ushort.Parse(ds[2]);

            String manuTime = textBoxDeviceManuTime.Text.Trim();
            String[] ts = manuTime.Split(':');
            ushort hour = ushort.Parse(ts[0]);
            ushort minute = ushort.Parse(ts[1]);
            ushort deviceSerNo = ushort.Parse(textBoxDeviceSerNo.Text.Trim());
            DataUnion dataUnion;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = year;
            dataList.Add(dataUnion);

            dataUnion = new DataUnion();
            // Month goes in the high byte and day in the low byte, the layout the GET_MODINFO case
            // unpacks.
            dataUnion.USHORT16_0 = (ushort)(month * 256 + day);
            dataList.Add(dataUnion);
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (ushort)(hour * 256 + minute);
            dataList.Add(dataUnion);
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = deviceSerNo;
            dataList.Add(dataUnion);

            commService.AddUserRequest(commRequest);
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
        /// Asks the service to stop and then drops all references to the session; after this call
        /// IsRunning returns false and a new Start builds a new service and thread.
        /// </summary>
        public void Stop()
        {
            if (commService != null)
            {
                commService.RequestStop();
            }

            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;

            // Clearing the parameters means the next start has to find them in GlobalData again or
            // ask through the dialog.
            deviceCommParams = null;

            progressBar.Style = ProgressBarStyle.Blocks;

            commService = null;
        }

        /// <summary>
        /// A session counts as running just when commService is set; this does not check whether
        /// the worker thread is still alive.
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
        #endregion

        /// <summary>
        /// Maps the Win32 focus handle to a WinForms Control. The result is null when nothing has
        /// focus or when the handle does not belong to a control created by this process.
        /// </summary>
        private Control GetFocusedControl()
        {
            // Initialize the return value to null.
            Control focusedControl = null;

            // Get a reference to the focused control.
            IntPtr focusedHandle = GetFocus();

            // If no control is focused, the focusedHandle will be Zero.
            if (focusedHandle != IntPtr.Zero)
                // Retrieve a Control that represents the focused control.    
                focusedControl = Control.FromHandle(focusedHandle);

            // Control.FromHandle returns null for handles that do not belong to a WinForms
            // control, so callers must allow for null.
            return focusedControl;
        }

        /// <summary>
        /// Queues one raw and one calibrated measurement read.
        /// </summary>
        private void buttonGetMSV_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            GetMSV();
            GetMSVCalibed();
        }

        /// <summary>
        /// Measurement reads go through AddCommonRequest, while all the other commands in this
        /// control use AddUserRequest.
        /// </summary>
        private void GetMSV()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_DigiGasOX.GET_MSV;

            commService.AddCommonRequest(commRequest);
        }

        private void GetMSVCalibed()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_DigiGasOX.GET_MSV_CALIBED;

            commService.AddCommonRequest(commRequest);
        }

        private void buttonRefreshAllParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            // Queues the same batch of reads that is queued when a session starts.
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
        /// Queues SET_DEBUGENABLE_PASSWORD with the two fixed words from DigiGasOXDataModel in
        /// order; the reply triggers a full refresh.
        /// </summary>
        private void SetDebugEnablePassword()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_DigiGasOX.SET_DEBUGENABLE_PASSWORD;
            IList<DataUnion> dataList = commRequest.data;

            DataUnion dataUnion;

            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = DigiGasOXDataModel.DEBUGENABLE_PASSWORD1;
            dataList.Add(dataUnion);

            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = DigiGasOXDataModel.DEBUGENABLE_PASSWORD2;
            dataList.Add(dataUnion);

            commService.AddUserRequest(commRequest);
        }

        private void buttonGetSensorFactoryConfig_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            GetSensorFactoryConfig();
        }

        /// <summary>
        /// Queues a factory-configuration read, decoded in the GET_SENSORFACTORYCONFIG case of
        /// Message.
        /// </summary>
        private void GetSensorFactoryConfig()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_DigiGasOX.GET_SENSORFACTORYCONFIG;

            commService.AddUserRequest(commRequest);
        }

        private void buttonSetSensorFactoryConfig_Click(object sender, EventArgs e)
        {
            SetSensorFactoryConfig();
        }

        /// <summary>
        /// Sends the sensor type and then the temperature sensor selection, each as an unsigned
        /// word taken from the selected list Value. Both boxes must have a selection.
        /// </summary>
        private void SetSensorFactoryConfig()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_DigiGasOX.SET_SENSORFACTORYCONFIG;
            IList<DataUnion> dataList = commRequest.data;

            if (comboBoxSensorType.SelectedValue == null || comboBoxTempSensorSel.SelectedValue == null)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            //sensortype
            DataUnion dataUnion;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (ushort)(int)comboBoxSensorType.SelectedValue;
            dataList.Add(dataUnion);

            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (ushort)(int)comboBoxTempSensorSel.SelectedValue;
            dataList.Add(dataUnion);

            commService.AddUserRequest(commRequest);
        }

        private void buttonSetSensorUserConfig_Click(object sender, EventArgs e)
        {
            SetSensorUserConfig();
        }

        /// <summary>
        /// Validates three offsets against their model limits, which are stored in hundredths and
        /// divided by 100 before comparing. Each offset is scaled ×100 for sending, and the request
        /// is queued only if every check passes.
        /// </summary>
        private void SetSensorUserConfig()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }




            float val;
            float val2;
            float val3;


            try
            {
                val = float.Parse(textBoxTempOffset.Text.Trim());
                // For example, a MIN of -500 allows offsets down to -5.00; typing -5.01 is
                // rejected with the range message.
                if ((val < (float)(DigiGasOXDataModel.CONST_TEMPOFFSET_MIN / 100.0)) || (val > (float)(DigiGasOXDataModel.CONST_TEMPOFFSET_MAX / 100.0)))
                {
                    MessageBox.Show(ResourcesDigiGasOX.ResourceManager.GetString("VALIDATE_TEMPOFFSET_RANGE"));
                    return;
                }
                // Scaled to hundredths, so 1.25 becomes 125, the form that the
                // GET_SENSORUSERCONFIG case divides back.
                val = (float)(val * 100.0);
            }
            catch (Exception)
            {
                MessageBox.Show(ResourcesDigiGasOX.ResourceManager.GetString("VALIDATE_TEMPOFFSET_ERROR"));
                return;
            }


            try
            {
                val2 = float.Parse(textBoxO2Offset.Text.Trim());
                if ((val2 < (float)(DigiGasOXDataModel.CONST_O2MBAROFFSET_MIN / 100.0)) || (val2 > (float)(DigiGasOXDataModel.CONST_O2MBAROFFSET_MAX / 100.0)))
                {
                    MessageBox.Show(ResourcesDigiGasOX.ResourceManager.GetString("VALIDATE_O2OFFSET_RANGE"));
                    return;
                }
                val2 = (float)(val2 * 100.0);
            }
            catch (Exception)
            {
                MessageBox.Show(ResourcesDigiGasOX.ResourceManager.GetString("VALIDATE_O2OFFSET_ERROR"));
                return;
            }


            try
            {
                val3 = float.Parse(textBoxBaroOffset.Text.Trim());
                if ((val3 < (float)(DigiGasOXDataModel.CONST_BAROOFFSET_MIN / 100.0)) || (val3 > (float)(DigiGasOXDataModel.CONST_BAROOFFSET_MAX / 100.0)))
                {
                    MessageBox.Show(ResourcesDigiGasOX.ResourceManager.GetString("VALIDATE_BAROOFFSET_RANGE"));
                    return;
                }
                val3 = (float)(val3 * 100.0);
            }
            catch (Exception)
            {
                MessageBox.Show(ResourcesDigiGasOX.ResourceManager.GetString("VALIDATE_BAROOFFSET_ERROR"));
                return;
            }

            // The combo boxes are checked only after the offsets, so a bad offset message takes
            // priority over a missing selection.
            if (comboBoxTempUnit.SelectedValue == null || comboBoxFloatByteOrder.SelectedValue == null)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_DigiGasOX.SET_SENSORUSERCONFIG;
            IList<DataUnion> dataList = commRequest.data;

            DataUnion dataUnion;

            // Word order is temperature unit, temperature offset, O2 offset, barometric offset,
            // float byte order, the order the GET_SENSORUSERCONFIG case reads back.
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (ushort)(int)comboBoxTempUnit.SelectedValue;
            dataList.Add(dataUnion);

            dataUnion = new DataUnion();
            // Rounded and cast through short so that negative offsets become two's-complement
            // words: -1.5 becomes -150 and is sent as 65386.
            dataUnion.USHORT16_0 = (ushort)(short)Math.Round(val);
            dataList.Add(dataUnion);

            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (ushort)(short)Math.Round(val2);
            dataList.Add(dataUnion);

            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (ushort)(short)Math.Round(val3);
            dataList.Add(dataUnion);

            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (ushort)(int)comboBoxFloatByteOrder.SelectedValue;
            dataList.Add(dataUnion);

            commService.AddUserRequest(commRequest);



        }

        private void ButtonGetSN_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            GetSN();
        }

        /// <summary>
        /// Queues a user-tag read, decoded into textBoxSN by the GET_USERTAG case.
        /// </summary>
        private void GetSN()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiGasOX.GET_USERTAG;

            commService.AddUserRequest(commRequest);
        }

        private void ButtonSetSN_Click(object sender, EventArgs e)
        {
            SetSN();
        }

        /// <summary>
        /// Requires exactly 8 characters, with no trimming, and packs them in pairs into four
        /// words, high byte first: "AB" gives 65*256+66 = 16706. Each character is cast to byte, so
        /// only the low 8 bits of a character above 255 are kept.
        /// </summary>
        private void SetSN()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }



            char[] sns;
            short[] snsShort  = new short[4];

            string snstr = textBoxSN.Text;
            // The length check counts UTF-16 code units, so both leading and trailing spaces count
            // toward the 8.
            if (snstr.Length != 8)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("VALIDATE_USERTAG_FAIL"));
                return;
            }

            sns = snstr.ToCharArray();
            snsShort[0] = (short)((byte)sns[0] * 256 + (byte)sns[1]);
            snsShort[1] = (short)((byte)sns[2] * 256 + (byte)sns[3]);
            snsShort[2] = (short)((byte)sns[4] * 256 + (byte)sns[5]);
            snsShort[3] = (short)((byte)sns[6] * 256 + (byte)sns[7]);


            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiGasOX.SET_USERTAG;
            IList<DataUnion> dataList = commRequest.data;

            DataUnion dataUnion;

            // The four packed words are sent in tag order, matching the four words that
            // GET_USERTAG unpacks.
            for (int i = 0; i < 4; i++)
            {
                dataUnion = new DataUnion();
                dataUnion.USHORT16_0 = (ushort)(snsShort[i]);
                dataList.Add(dataUnion);
            }

            commService.AddUserRequest(commRequest);


        }

        private void buttonGetSensorUserConfig_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            GetSensorUserConfig();
        }

        /// <summary>
        /// Queues a user-configuration read; it is the last request in RefreshDeviceParams and is
        /// also queued after every SET_SENSORUSERCONFIG reply.
        /// </summary>
        private void GetSensorUserConfig()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_DigiGasOX.GET_SENSORUSERCONFIG;

            commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Disposes the designer's component container, when one exists, before the base
        /// UserControl disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
