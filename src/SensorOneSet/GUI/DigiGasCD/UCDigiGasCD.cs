/*
 * Gives a user a panel for one gas sensor device: it starts a communication service on a worker
 * thread, queues read and write requests to it, and shows the replies. Button handlers check that
 * a session is running, validate the input and build a CommRequest, which holds a command code
 * plus a list of 16-bit DataUnion words, then hand it to commService. The service raises
 * MessageSend on its own thread. _subthread_MessageSend moves that onto the UI thread, where
 * Message decodes the words by command and fills the controls, and many write replies queue a
 * follow-up read. A non-null commService is the only running flag, and the request helpers use it
 * without a null check, so a session must be started before any of them is called.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Globalization;
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties;

namespace Com.DrasaRen.SensorOneSet.GUI.DigiGasCD
{
    public partial class UCDigiGasCD : UserControl, ICommController
    {
        /// <summary>
        /// Has the same shape as Message, so Message can be wrapped in it and passed to
        /// Control.Invoke together with the event arguments.
        /// </summary>
        public delegate void MessageHandler(MessageEventArgs e);

        /// <summary>
        /// Setting this stores the parameters and rewrites the read-only summary through
        /// setCommParams, which reads fields of the new value, so the value set here must not be
        /// null. The public backing field is also written directly by the start handler and by
        /// Stop.
        /// </summary>
        public DeviceCommParams DeviceCommParams
        {
            get { return deviceCommParams; }
            set
            {
                deviceCommParams = value;
                this.setCommParams();
            }
        } public DeviceCommParams deviceCommParams = null;

        /// <summary>
        /// Null whenever no session exists. The start handler sets it, Stop clears it, and
        /// IsRunning reports only whether it is set.
        /// </summary>
        private CommSrviceDigiGasCD commService = null; // 通信线程

        /// <summary>
        /// Registers the control with the shared CommPortManager. The start handler later asks that
        /// same manager to stop all comm controllers before it opens a new session.
        /// </summary>
        public UCDigiGasCD()
        {
            InitializeComponent();
            CommPortManager.GetInstance().AddCloseableWindow(this);
        }

        /// <summary>
        /// Opens a session in a fixed order: stop other sessions, pick parameters, create the
        /// service, start its thread, wait for it, queue the first reads, then flip the buttons.
        /// Parameters come from GlobalData when a selection is stored there, otherwise from a modal
        /// dialog. Cancelling the dialog returns before any service or thread exists, so the
        /// control stays stopped.
        /// </summary>
        private void buttonStartComm_Click(object sender, EventArgs e)
        {
            // 先停止所有通信
            CommPortManager.GetInstance().StopAllCommController();

            // 检查参数刚是否被修改，则保存过去的参数之后退出通信-----------------
            deviceCommParams = GlobalData.SelectedDeviceCommParams; ;
            // Clears the shared selection so it is used once. The next start falls back to the
            // dialog unless a new selection has been stored meanwhile.
            GlobalData.SelectedDeviceCommParams = null; // reset

            // 判断连接开始按钮刚按下时，设备通信参数未被修改过，则显示通信参数的底层图
            if (null == deviceCommParams)
            {
                FormDeviceCommParams frmComParam = new FormDeviceCommParams();
                if (DialogResult.OK == frmComParam.ShowDialog())
                {
                    // Takes the parameters the dialog collected and shows them in the summary box
                    // at once.
                    deviceCommParams = frmComParam.deviceCommParams;
                    this.setCommParams();
                }
                else
                {
                    return;
                }
            }

            // 创建通信子线程对象
            this.commService = new CommSrviceDigiGasCD(deviceCommParams);
            // The handler is attached before the thread starts and before any request is queued,
            // so Message is already subscribed when the first reply comes back.
            commService.MessageSend += new CommSrviceDigiGasCD.MessageEventHandler(this._subthread_MessageSend);

            // 启动等候线程
            Thread dorun = new Thread(new ThreadStart(commService.DoWork)); // 接收消息的延时线程
            // Index 0 of the language setting gives the worker thread Chinese culture, and any
            // other index gives it English. Culture-based lookups made on that thread therefore
            // follow the language chosen for the program.
            int idx = Settings.Default.LANGUAGE_IDX;
            if (0 == idx)
            {
                dorun.CurrentUICulture = new CultureInfo("zh-CN");
            }
            else
            {
                dorun.CurrentUICulture = new CultureInfo("en-US");
            }


            // Names the thread so it can be told apart in a debugger's thread list.
            dorun.Name = "CommServiceDigiGasCD";

            // After Start, the next statement spins until IsAlive is true, so the initial requests
            // below are queued only once the worker thread is running.
            dorun.Start();

            while (!dorun.IsAlive) ;

            // Queues the full set of initial reads. Their replies come back one by one through
            // Message, not here.
            this.RefreshDeviceParams();

            //开始通信---------------------
            buttonStartComm.Enabled = false;
            // Only one of the two session buttons is enabled at a time, and Load and Stop set the
            // reverse pair. Marquee keeps animating as a busy sign for as long as the session
            // lasts.
            buttonStopComm.Enabled = true;

            progressBar.Style = ProgressBarStyle.Marquee;
        }


        /// <summary>
        /// Queues seven reads in this order: module info, name and version, user tag, serial
        /// settings, raw and calibrated measured values, and user sensor configuration. The two
        /// measured-value reads go through AddCommonRequest and the rest through AddUserRequest.
        /// Factory configuration and auto-calibration are not read here. commService must be set,
        /// so every caller either runs this right after creating the service or checks IsRunning
        /// first.
        /// </summary>
        private void RefreshDeviceParams()
        {

            this.GetModInfo();

            this.GetDeviceInfo();

            this.GetSN();

            this.GetUsart();

            this.GetMSV();
            this.GetMSVCalibed();

            this.GetSensorUserConfig();
        }

        /// <summary>
        /// Forwards to the public Stop, which resets the buttons, the progress bar and both session
        /// fields.
        /// </summary>
        private void buttonStopComm_Click(object sender, EventArgs e)
        {
            this.Stop();
        }

        /// <summary>
        /// Prepares the idle view. It binds every combo to its fixed list from DigiGasCDDataModel,
        /// clears most selections, sets defaults and leaves the session buttons in the stopped
        /// state.
        /// </summary>
        private void UCDigiGasCD_Load(object sender, EventArgs e)
        {
            // Each list item exposes Name for display and Value for the code. Message puts raw
            // device codes into SelectedValue and the setters cast SelectedValue back to int, so
            // each Value must be the device code as an int. Protocol and baud rate keep the first
            // entry that binding selects, because they are not reset to -1.
            comboBoxUsartProtocol.DataSource = DigiGasCDDataModel.commProtocol;
            comboBoxUsartProtocol.DisplayMember = "Name";
            comboBoxUsartProtocol.ValueMember = "Value";

            comboBoxUsartBaudrate.DataSource = DigiGasCDDataModel.commBaudrate;
            comboBoxUsartBaudrate.DisplayMember = "Name";
            comboBoxUsartBaudrate.ValueMember = "Value";

            comboBoxUsartDataBits.DataSource = DigiGasCDDataModel.commDatabits;
            comboBoxUsartDataBits.DisplayMember = "Name";
            comboBoxUsartDataBits.ValueMember = "Value";
            // An index of -1 leaves the box blank until a GET_USART reply fills it.
            // buttonSetUsart_Click refuses to send while any of these boxes is blank.
            comboBoxUsartDataBits.SelectedIndex = -1;

            comboBoxUsartParity.DataSource = DigiGasCDDataModel.commParity;
            comboBoxUsartParity.DisplayMember = "Name";
            comboBoxUsartParity.ValueMember = "Value";
            comboBoxUsartParity.SelectedIndex = -1;

            comboBoxUsartStopBits.DataSource = DigiGasCDDataModel.commStopbits;
            comboBoxUsartStopBits.DisplayMember = "Name";
            comboBoxUsartStopBits.ValueMember = "Value";
            comboBoxUsartStopBits.SelectedIndex = -1;

            comboBoxSensorType.DataSource = DigiGasCDDataModel.factoryConfigSensorType;
            comboBoxSensorType.DisplayMember = "Name";
            comboBoxSensorType.ValueMember = "Value";
            // Blank until a GET_SENSORFACTORYCONFIG reply arrives. SetSensorFactoryConfig refuses
            // to send while either factory combo is blank.
            comboBoxSensorType.SelectedIndex = -1;

            comboBoxTempSensorSel.DataSource = DigiGasCDDataModel.factoryConfigTempSensor;
            comboBoxTempSensorSel.DisplayMember = "Name";
            comboBoxTempSensorSel.ValueMember = "Value";
            comboBoxTempSensorSel.SelectedIndex = -1;

            comboBoxAutoCalib.DataSource = DigiGasCDDataModel.userConfigAutoCalib;
            comboBoxAutoCalib.DisplayMember = "Name";
            comboBoxAutoCalib.ValueMember = "Value";
            // Unlike the others, this combo starts on its first entry. That gives SetAutoCalib a
            // value to send, even though RefreshDeviceParams never reads the auto-calibration
            // state.
            comboBoxAutoCalib.SelectedIndex = 0;

            comboBoxTempUnit.DataSource = DigiGasCDDataModel.userConfigTempUnit;
            comboBoxTempUnit.DisplayMember = "Name";
            comboBoxTempUnit.ValueMember = "Value";
            // Temperature unit and byte order stay blank until the user configuration is read,
            // which RefreshDeviceParams does on every start.
            comboBoxTempUnit.SelectedIndex = -1;

            comboBoxFloatByteOrder.DataSource = DigiGasCDDataModel.userConfigFloatByteOrder;
            comboBoxFloatByteOrder.DisplayMember = "Name";
            comboBoxFloatByteOrder.ValueMember = "Value";
            comboBoxFloatByteOrder.SelectedIndex = -1;

            // Default target for forced calibration. SetForceCalib accepts 0 to 5000 and drops any
            // fraction when sending.
            textBoxForceCalib.Text = "400";

            // 默认不连接
            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;

            // Blocks is the idle look. The start handler switches to Marquee and Stop switches
            // back.
            progressBar.Style = ProgressBarStyle.Blocks;

            // 保证设置参数Panel的坐标正确
            ControlMoveResize cmr = new ControlMoveResize(groupBoxFactoryConfig, this);

            groupBoxFactoryConfig.Visible = true;
            // The group ends hidden, and with it the unlock button, the factory get and set
            // buttons and both factory combos it contains.
            groupBoxFactoryConfig.Visible = false;

            // The manufacturing fields are display-only here and the buttons that fill and write
            // them are hidden, so module info can be read from this control but not edited.
            textBoxDeviceManuDate.Enabled = false;
            textBoxDeviceManuTime.Enabled = false;
            textBoxDeviceSerNo.Enabled = false;

            buttonFillModInfo.Visible = false;
            buttonSetModInfo.Visible = false;
        }

        /// <summary>
        /// Runs on the worker thread. Control.Invoke runs Message on the UI thread and waits for it
        /// to finish, so the worker is held while any message box opened by Message stays open. Any
        /// exception is dropped, whether Message threw it or the control's handle no longer exists,
        /// so a failed update leaves the display unchanged without notice.
        /// </summary>
        private void _subthread_MessageSend(object sender, MessageEventArgs e)
        {
            try
            {
                MessageHandler message = new MessageHandler(Message);
                this.Invoke(message, e);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Writes the same status line as SetCurrentStatus, then opens a modal box repeating it.
        /// Because Message runs through Invoke, the worker thread also waits until the user closes
        /// the box.
        /// </summary>
        private void SetCurrentStatusAndShowMessage(string message)
        {
            textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
            MessageBox.Show(textBoxCurrentStatus.Text);
        }

        /// <summary>
        /// Replaces the previous status with DateTime.Now, formatted in the current culture's
        /// default style, followed by a colon, a space and the message.
        /// </summary>
        private void SetCurrentStatus(string message)
        {
            textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
        }

        // Received from sub threads.
        public void Message(MessageEventArgs e)
        {
            // The reply's command code is cast straight to the enum, and a code with no case below
            // only changes the status colour. The colour is set for every reply before dispatch:
            // red for any non-zero errorCode, light green otherwise.
            CommResponse resp = e.commRespose;
            ENUM_COMMAND_DigiGasCD command = (ENUM_COMMAND_DigiGasCD)resp.command;

            if (0 != resp.errorCode)
            {
                textBoxCurrentStatus.BackColor = System.Drawing.Color.Red;
            }
            else
            {
                textBoxCurrentStatus.BackColor = System.Drawing.Color.LightGreen;
            }

            switch (command)
            {

                // Reads four words in a fixed order: CO2, temperature, humidity and dew point. CO2
                // is a whole number, with 0xFFFF marking a sensor error. The other three are
                // signed hundredths, with short.MinValue (-32768) marking an error. For example, a
                // temperature word of 2345 shows 23.45 and -150 shows -1.5.
                case ENUM_COMMAND_DigiGasCD.GET_MSV:
                    {
                        if (0 != resp.errorCode)
                        {
                            string t = Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_FAIL");
                            this.SetCurrentStatus(t + "\t" + resp.errorText);
                        }
                        else
                        {
                            short s;
                            s = (short)resp.data[0].SHORT16_0; // CO2
                            // The word is kept as signed but compared as unsigned, so only the
                            // all-ones pattern shows the error text. Any other value is printed as
                            // a signed number.
                            if (0xFFFF == (ushort)s)
                            {
                                this.textBoxMSVCO2.Text = ResourcesDigiGasCD.ResourceManager.GetString("MSG_SENSOR_ERROR");
                            }
                            else
                            {
                                this.textBoxMSVCO2.Text = ((float)s).ToString();
                            }

                            s = (short)resp.data[1].SHORT16_0; // Temp
                            if (short.MinValue == s)
                            {
                                this.textBoxMSVTemp.Text = ResourcesDigiGasCD.ResourceManager.GetString("MSG_SENSOR_ERROR");
                            }
                            else
                            {
                                // The division by 100.0 is done in double, and ToString uses the
                                // UI thread's current culture, so the decimal mark follows the
                                // user's regional settings.
                                this.textBoxMSVTemp.Text = ((float)s / 100.0).ToString();
                            }

                            s = (short)resp.data[2].SHORT16_0; // Humi
                            if (short.MinValue == s)
                            {
                                this.textBoxMSVHumi.Text = ResourcesDigiGasCD.ResourceManager.GetString("MSG_SENSOR_ERROR");
                            }
                            else
                            {
                                this.textBoxMSVHumi.Text = ((float)s / 100.0).ToString();
                            }

                            s = (short)resp.data[3].SHORT16_0; // Dew
                            if (short.MinValue == s)
                            {
                                this.textBoxMSVDew.Text = ResourcesDigiGasCD.ResourceManager.GetString("MSG_SENSOR_ERROR");
                            }
                            else
                            {
                                this.textBoxMSVDew.Text = ((float)s / 100.0).ToString();
                            }

                            this.SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_OK") + "\t" + resp.errorText);
                        }
                        break;
                    }

                // Uses the same four-word layout and error markers as GET_MSV, but writes to the
                // calibrated boxes. A failure uses the same status text as GET_MSV, so the status
                // alone does not say which of the two reads failed.
                case ENUM_COMMAND_DigiGasCD.GET_MSV_CALIBED:
                    {
                        if (0 != resp.errorCode)
                        {
                            string t = Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_FAIL");
                            this.SetCurrentStatus(t + "\t" + resp.errorText);
                        }
                        else
                        {
                            short s;
                            s = (short)resp.data[0].SHORT16_0; // CO2
                            if (0xFFFF == (ushort)s)
                            {
                                this.textBoxMSVCO2Calibed.Text = ResourcesDigiGasCD.ResourceManager.GetString("MSG_SENSOR_ERROR");
                            }
                            else
                            {
                                this.textBoxMSVCO2Calibed.Text = ((float)s).ToString();
                            }

                            s = (short)resp.data[1].SHORT16_0; // Temp
                            if (short.MinValue == s)
                            {
                                this.textBoxMSVTempCalibed.Text = ResourcesDigiGasCD.ResourceManager.GetString("MSG_SENSOR_ERROR");
                            }
                            else
                            {
                                this.textBoxMSVTempCalibed.Text = ((float)s / 100.0).ToString();
                            }

                            s = (short)resp.data[2].SHORT16_0; // Humi
                            if (short.MinValue == s)
                            {
                                this.textBoxMSVHumiCalibed.Text = ResourcesDigiGasCD.ResourceManager.GetString("MSG_SENSOR_ERROR");
                            }
                            else
                            {
                                this.textBoxMSVHumiCalibed.Text = ((float)s / 100.0).ToString();
                            }

                            s = (short)resp.data[3].SHORT16_0; // Dew
                            if (short.MinValue == s)
                            {
                                this.textBoxMSVDewCalibed.Text = ResourcesDigiGasCD.ResourceManager.GetString("MSG_SENSOR_ERROR");
                            }
                            else
                            {
                                this.textBoxMSVDewCalibed.Text = ((float)s / 100.0).ToString();
                            }

                            this.SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_OK") + "\t" + resp.errorText);
                        }
                        break;
                    }

                // Decodes five words: the temperature unit code, the CO2 offset in whole units,
                // the temperature and humidity offsets in signed hundredths, and the float byte
                // order code. Offsets are read as unsigned and cast to short, so two's complement
                // words come back negative: 0xFF9C becomes -100 and shows -1.
                case ENUM_COMMAND_DigiGasCD.GET_SENSORUSERCONFIG:
                    {
                        if (0 != resp.errorCode)
                        {
                            string t = ResourcesDigiGasCD.ResourceManager.GetString("GET_SENSORUSERCONFIG_FAIL");
                            string s = t + '\t' + resp.errorText;
                            this.SetCurrentStatus(s);
                        }
                        else
                        {
                            short s;
                            s = (short)resp.data[0].USHORT16_0; // 工程温度单位
                            this.comboBoxTempUnit.SelectedValue = (int)s;
                            // Only CONST_TEMPUNIT_C gives Celsius labels. Any other code,
                            // including one missing from the combo's list, switches both unit
                            // labels to Fahrenheit.
                            if (DigiGasCDDataModel.CONST_TEMPUNIT_C == s)
                            {
                                this.labelDewUnit.Text = "℃";
                                this.labelTempUnit.Text = "℃";
                            }
                            else
                            {
                                this.labelDewUnit.Text = "℉";
                                this.labelTempUnit.Text = "℉";
                            }

                            s = (short)resp.data[1].USHORT16_0;//CO2offset
                            this.textBoxCO2Offset.Text = s.ToString();

                            s = (short)resp.data[2].USHORT16_0;//Tempoffset
                            this.textBoxTempOffset.Text = ((float)s / 100.0).ToString();

                            s = (short)resp.data[3].USHORT16_0;//Humioffset
                            this.textBoxHumiOffset.Text = ((float)s / 100.0).ToString();

                            s = (short)resp.data[4].USHORT16_0; // ByteOrder
                            this.comboBoxFloatByteOrder.SelectedValue = (int)s;

                            string t1 = ResourcesDigiGasCD.ResourceManager.GetString("GET_SENSORUSERCONFIG_OK");
                            string s1 = t1 + '\t' + resp.errorText;

                            this.SetCurrentStatus(s1);
                        }
                        break;
                    }

                // Both success and failure show a box and then re-read the user configuration, so
                // the fields end up holding what the device stored, not what was typed.
                case ENUM_COMMAND_DigiGasCD.SET_SENSORUSERCONFIG:
                    {
                        if (0 != resp.errorCode)
                        {
                            string t = ResourcesDigiGasCD.ResourceManager.GetString("SET_SENSORUSERCONFIG_FAIL");
                            string s = t + '\t' + resp.errorText;
                            MessageBox.Show(s);
                            this.SetCurrentStatus(s);
                        }
                        else
                        {
                            string t = ResourcesDigiGasCD.ResourceManager.GetString("SET_SENSORUSERCONFIG_OK");
                            string s = t + '\t' + resp.errorText;
                            MessageBox.Show(s);
                            this.SetCurrentStatus(s);
                        }
                        this.GetSensorUserConfig();
                        break;
                    }

                // Two words come back, in the order sensor type then temperature sensor selection.
                // These status texts are fixed strings rather than resource lookups, so they do
                // not follow the language setting.
                case ENUM_COMMAND_DigiGasCD.GET_SENSORFACTORYCONFIG:
                    {
                        if (0 != resp.errorCode)
                        {
                            this.SetCurrentStatus("读取传感器设置失败" + "\t" + resp.errorText);
                        }
                        else
                        {
                            this.SetCurrentStatus("读取传感器设置成功" + "\t" + resp.errorText);
                            // Read as unsigned and widened to int so it can match the int Value of
                            // the combo items.
                            ushort s = resp.data[0].USHORT16_0;
                            this.comboBoxSensorType.SelectedValue = (int)s;
                            s = resp.data[1].USHORT16_0;
                            this.comboBoxTempSensorSel.SelectedValue = (int)s;
                        }
                        break;
                    }

                // After either outcome, the factory configuration is read again so both combos
                // show the stored values.
                case ENUM_COMMAND_DigiGasCD.SET_SENSORFACTORYCONFIG:
                    {
                        if (0 != resp.errorCode)
                        {
                            string s = "设置传感器设置失败" + '\t' + resp.errorText;
                            MessageBox.Show(s);
                            this.SetCurrentStatus(s);
                        }
                        else
                        {
                            string s = "设置传感器设置成功" + '\t' + resp.errorText;
                            MessageBox.Show(s);
                            this.SetCurrentStatus(s);
                        }
                        this.GetSensorFactoryConfig();
                        break;
                    }

                // Unlike the other reads, this one shows a message box on success as well as on
                // failure. The single word is the auto-calibration code for the combo.
                case ENUM_COMMAND_DigiGasCD.GET_AUTOCALIB:
                    {
                        if (0 != resp.errorCode)
                        {
                            string t = ResourcesDigiGasCD.ResourceManager.GetString("GET_AUTOCALIB_FAIL");
                            string s = t + '\t' + resp.errorText;
                            MessageBox.Show(s);
                            this.SetCurrentStatus(s);
                        }
                        else
                        {
                            string t = ResourcesDigiGasCD.ResourceManager.GetString("GET_AUTOCALIB_OK");
                            string s = t + '\t' + resp.errorText;
                            MessageBox.Show(s);
                            this.SetCurrentStatus(s);

                            ushort ss = resp.data[0].USHORT16_0;
                            this.comboBoxAutoCalib.SelectedValue = (int)ss;
                        }
                        break;
                    }

                // The follow-up GetAutoCalib reply opens its own box, so a successful set shows
                // two boxes in a row.
                case ENUM_COMMAND_DigiGasCD.SET_AUTOCALIB:
                    {
                        if (0 != resp.errorCode)
                        {
                            string t = ResourcesDigiGasCD.ResourceManager.GetString("SET_AUTOCALIB_FAIL");
                            string s = t + '\t' + resp.errorText;
                            MessageBox.Show(s);
                            this.SetCurrentStatus(s);
                        }
                        else
                        {
                            string t = ResourcesDigiGasCD.ResourceManager.GetString("SET_AUTOCALIB_OK");
                            string s = t + '\t' + resp.errorText;
                            MessageBox.Show(s);
                            this.SetCurrentStatus(s);
                        }
                        this.GetAutoCalib();
                        break;
                    }

                // Forced calibration, like the calibration reset below, only reports the outcome.
                // Nothing is read back afterwards.
                case ENUM_COMMAND_DigiGasCD.SET_FORCECALIB:
                    {
                        if (0 != resp.errorCode)
                        {
                            string t = ResourcesDigiGasCD.ResourceManager.GetString("SET_FORCECALIB_FAIL");
                            string s = t + '\t' + resp.errorText;
                            MessageBox.Show(s);
                            this.SetCurrentStatus(s);

                        }
                        else
                        {
                            string t = ResourcesDigiGasCD.ResourceManager.GetString("SET_FORCECALIB_OK");
                            string s = t + '\t' + resp.errorText;
                            MessageBox.Show(s);
                            this.SetCurrentStatus(s);

                        }
                        break;
                    }

                case ENUM_COMMAND_DigiGasCD.SET_RESETCALIB:
                    {
                        if (0 != resp.errorCode)
                        {
                            string t = ResourcesDigiGasCD.ResourceManager.GetString("SET_RESETCALIB_FAIL");
                            string s = t + '\t' + resp.errorText;
                            MessageBox.Show(s);
                            this.SetCurrentStatus(s);

                        }
                        else
                        {
                            string t = ResourcesDigiGasCD.ResourceManager.GetString("SET_RESETCALIB_OK");
                            string s = t + '\t' + resp.errorText;
                            MessageBox.Show(s);
                            this.SetCurrentStatus(s);

                        }
                        break;
                    }

                // Uses the first four reply words: product series, product number, hardware
                // version and software version. Slots the reply does not fill stay zero. The text
                // box gets the device name followed by both versions.
                case ENUM_COMMAND_DigiGasCD.GET_DEVICE_NAMEVERSION:
                    {
                        if (0 != resp.errorCode)
                        {
                            this.SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_FAIL") + "\t" + resp.errorText);
                        }
                        else
                        {
                            this.SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_OK") + "\t" + resp.errorText);

                            // The array has exactly MBR_DEVICE_NAMEVERSION_NUM slots, and the loop
                            // copies every reply word into it by position.
                            short[] array_short16 = new short[DigiGasCDDataModel.MBR_DEVICE_NAMEVERSION_NUM];
                            IList<DataUnion> data = resp.data;
                            for (int i = 0; i < data.Count; i++)
                            {
                                DataUnion o = data[i];
                                array_short16[i] = o.SHORT16_0;
                            }

                            short productSeries = array_short16[0];
                            short productNumber = array_short16[1];
                            short hwversion = array_short16[2];
                            short swversion = array_short16[3];
                            string name;
                            // Only a matching product series with product number 10 gets the
                            // CONST_DEVICE_DIGIGASCD name. Any other series or number shows the
                            // unknown-device text, but the versions are still appended.
                            if (productSeries == DigiGasCDDataModel.MODULEINFO_PRODUCT_SERIES)
                            {
                                switch ((ushort)productNumber)
                                {
                                    case DigiGasCDDataModel.MODULEINFO_PRODUCT_NUMBER:
                                        name = Constant.CONST_DEVICE_DIGIGASCD;
                                        break;
                                    default:
                                        name = Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
                                        break;
                                }
                            }
                            else
                            {
                                name = Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
                            }
                            // Builds "name Ver" followed by the hardware version, a space and the
                            // software version. Each version is written as its high byte, a dot
                            // and its low byte.
                            name = name + " ";
                            name += "Ver";
                            string str;
                            // Example: a hardware word of 0x0203 (515) gives 515 / 256 = 2 and 515
                            // % 256 = 3, so "2.3". With a software word of 0x0105, the box ends
                            // with " Ver2.3 1.5".
                            str = string.Format("{0}.{1}", array_short16[2] / 256, array_short16[2] % 256); ;
                            name += str;
                            name += " ";
                            str = string.Format("{0}.{1}", array_short16[3] / 256, array_short16[3] % 256); ;
                            name += str;

                            this.textBoxDeviceInfo.Text = name;

                        }
                        break;

                    }

                // Module info has four words: the year, month and day packed as month * 256 + day,
                // hour and minute packed the same way, and a serial number. The array has one slot
                // beyond MBR_D_MODINFO_NUM, and any slot the reply does not fill stays zero.
                case ENUM_COMMAND_DigiGasCD.GET_MODINFO:
                    {
                        if (0 != resp.errorCode)
                        {
                            this.SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MODINFO_FAIL") + "\t" + resp.errorText);
                        }
                        else
                        {
                            this.SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MODINFO_OK") + "\t" + resp.errorText);

                            short[] array_short16 = new short[DigiGasCDDataModel.MBR_D_MODINFO_NUM + 1];
                            IList<DataUnion> data = resp.data;
                            for (int i = 0; i < data.Count; i++)
                            {
                                DataUnion o = data[i];
                                array_short16[i] = o.SHORT16_0;
                            }
                            // 生产日期
                            string date;
                            // Example: a month-day word of 0x0305 (773) shows month 3, day 5.
                            // Parts are not zero-padded, so a time word of 0x0E05 shows "14:5".
                            date = string.Format("{0}-{1}-{2}", array_short16[0], array_short16[1] / 256, array_short16[1] % 256);
                            this.textBoxDeviceManuDate.Text = date;

                            // 时间
                            date = string.Format("{0}:{1}", array_short16[2] / 256, array_short16[2] % 256);
                            this.textBoxDeviceManuTime.Text = date;

                            // 序列号
                            ushort number = (ushort)array_short16[3];
                            // Cast to ushort so serial numbers above 32767 display as positive: a
                            // stored -25536 shows 40000.
                            this.textBoxDeviceSerNo.Text = number.ToString();

                        }
                        break;
                    }

                // Shows a box for either outcome, then reads module info back so the fields hold
                // the stored values.
                case ENUM_COMMAND_DigiGasCD.SET_MODINFO:
                    {
                        if (0 != resp.errorCode)
                        {
                            this.SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_MODINFO_FAIL") + "\t" + resp.errorText);
                        }
                        else
                        {
                            this.SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_MODINFO_OK") + "\t" + resp.errorText);

                        }
                        this.GetModInfo();
                        break;
                    }

                // Eight words arrive in the same order buttonSetUsart_Click sends them: address,
                // baud rate, protocol, parity, data bits, stop bits, response delay and active
                // output interval. The combo codes are matched against each list's Value, not its
                // display name.
                case ENUM_COMMAND_DigiGasCD.GET_USART:
                    {
                        if (0 != resp.errorCode)
                        {
                            this.SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_USART_FAIL") + "\t" + resp.errorText);
                        }
                        else
                        {
                            this.SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_USART_OK") + "\t" + resp.errorText);

                            short[] array_short16 = new short[DigiGasCDDataModel.MBR_USART_NUM + 1];
                            IList<DataUnion> data = resp.data;
                            for (int i = 0; i < data.Count; i++)
                            {
                                DataUnion o = data[i];
                                array_short16[i] = o.SHORT16_0;
                            }
                            this.textBoxUsartAddress.Text = array_short16[0].ToString();

                            this.comboBoxUsartBaudrate.SelectedValue = (int)array_short16[1];
                            this.comboBoxUsartProtocol.SelectedValue = (int)array_short16[2];
                            this.comboBoxUsartParity.SelectedValue = (int)array_short16[3];
                            this.comboBoxUsartDataBits.SelectedValue = (int)array_short16[4];
                            this.comboBoxUsartStopBits.SelectedValue = (int)array_short16[5];
                            this.textBoxUsartResponseDelay.Text = array_short16[6].ToString();
                            this.textBoxUsartActiveOutputInterval.Text = array_short16[7].ToString();
                        }
                        break;
                    }

                // Re-reads the serial settings after the box is closed. deviceCommParams is not
                // changed by this reply.
                case ENUM_COMMAND_DigiGasCD.SET_USART:
                    {
                        if (0 != resp.errorCode)
                        {
                            this.SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_USART_FAIL") + "\t" + resp.errorText);
                        }
                        else
                        {
                            this.SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_USART_OK") + "\t" + resp.errorText);

                        }
                        this.GetUsart();
                        break;
                    }

                // The tag is four words holding eight single-byte characters, high byte first, so
                // a word of 0x4142 gives "AB". Zero bytes become NUL characters inside the string
                // rather than ending it.
                case ENUM_COMMAND_DigiGasCD.GET_USERTAG:
                    {
                        if (0 != resp.errorCode)
                        {
                            this.SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_USERTAG_FAIL") + "\t" + resp.errorText);
                        }
                        else
                        {
                            this.SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_USERTAG_OK") + "\t" + resp.errorText);

                            ushort[] array_ushort16 = new ushort[DigiGasCDDataModel.MBR_USERTAG_NUM + 1];
                            IList<DataUnion> data = resp.data;
                            for (int i = 0; i < data.Count; i++)
                            {
                                DataUnion o = data[i];
                                array_ushort16[i] = (ushort)o.SHORT16_0;
                            }
                            // Dividing by 256 gives the high byte and % 256 the low byte of each
                            // word, and each byte becomes one char.
                            char[] abc =  {(char)(array_ushort16[0]/256), (char)(array_ushort16[0] % 256) ,
                                           (char)(array_ushort16[1]/256), (char)(array_ushort16[1] % 256) ,
                                           (char)(array_ushort16[2]/256), (char)(array_ushort16[2] % 256) ,
                                           (char)(array_ushort16[3]/256), (char)(array_ushort16[3] % 256) };
                            StringBuilder userTag = new StringBuilder();
                            userTag.Append(abc);
                            string s1 = userTag.ToString();
                            this.textBoxSN.Text = s1;
                        }
                        break;
                    }

                // Reads the tag back after either outcome so the box holds what the device stored.
                case ENUM_COMMAND_DigiGasCD.SET_USERTAG:
                    {
                        if (0 != resp.errorCode)
                        {
                            this.SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_USERTAG_FAIL") + "\t" + resp.errorText);
                        }
                        else
                        {
                            this.SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_USERTAG_OK") + "\t" + resp.errorText);

                        }
                        this.GetSN();
                        break;
                    }

                // Only the status line reports the outcome, with fixed text, and the full refresh
                // then runs whatever the outcome was. That refresh does not include the factory
                // configuration, which needs its own read.
                case ENUM_COMMAND_DigiGasCD.SET_DEBUGENABLE_PASSWORD:
                    {
                        if (0 != resp.errorCode)
                        {
                            string s = "设置解锁失败" + "\t" + resp.errorText;
                            this.SetCurrentStatus(s);
                        }
                        else
                        {
                            string s = "设置解锁成功" + "\t" + resp.errorText;
                            this.SetCurrentStatus(s);

                        }
                        this.RefreshDeviceParams(); // 解锁成功则更新参数
                        break;
                    }
            }
        }

        /// <summary>
        /// Turns the numeric session parameters into the readable summary. Each setting is found by
        /// a linear search of its Constant list for an entry with a matching value. When none
        /// matches, the loop ends on the last entry and that entry's name is shown. These are the
        /// Constant lists, not the DigiGasCDDataModel lists the combos use.
        /// </summary>
        private void setCommParams()
        {
            // 通信参数的标识信息变更时调用

            byte modbusAddress = (byte)this.deviceCommParams.modbusAddress;
            string port = this.deviceCommParams.commPort;

            DataItem di = null;
            for (int i = 0; i < Constant.commBaudrate.Count; i++)
            {
                di = (DataItem)Constant.commBaudrate[i];
                if (di.value == this.deviceCommParams.commBaudrate)
                {
                    break;
                }
            }
            string baudrate = di.name;


            for (int i = 0; i < Constant.commProtocol.Count; i++)
            {
                di = (DataItem)Constant.commProtocol[i];
                if (di.value == this.deviceCommParams.commProtocol)
                {
                    break;
                }
            }
            string protocol = di.name;

            for (int i = 0; i < Constant.commDatabits.Count; i++)
            {
                di = (DataItem)Constant.commDatabits[i];
                if (di.value == this.deviceCommParams.commDatabits)
                {
                    break;
                }
            }
            string databits = di.name;

            for (int i = 0; i < Constant.commParity.Count; i++)
            {
                di = (DataItem)Constant.commParity[i];
                if (di.value == (int)this.deviceCommParams.commParity)
                {
                    break;
                }
            }
            string parity = di.name;

            for (int i = 0; i < Constant.commStopbits.Count; i++)
            {
                di = (DataItem)Constant.commStopbits[i];
                if (di.value == (int)this.deviceCommParams.commStopbits)
                {
                    break;
                }
            }
            string stopbits = di.name;

            // The resource format gets seven arguments in the order address, protocol, port, baud
            // rate, data bits, parity, stop bits, so its placeholders must follow that order.
            string al = string.Format(Resources.ResourceManager.GetString("INFO_DEVICE_COMM_INFO"), modbusAddress, protocol, port, baudrate, databits, parity, stopbits);

            this.textBoxCommParams.Text = al;
        }

        /// <summary>
        /// Every button that queues a request checks IsRunning first, because the Get and Set
        /// helpers call commService without testing it for null.
        /// </summary>
        private void buttonGetDeviceInfo_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
                this.GetDeviceInfo();
        }

        /// <summary>
        /// A read request carries only the command code and no data words. Message handles the
        /// reply under the same command.
        /// </summary>
        private void GetDeviceInfo()
        {
            CommRequest req = new CommRequest();
            req.command = (byte)ENUM_COMMAND_DigiGasCD.GET_DEVICE_NAMEVERSION;

            commService.AddUserRequest(req);
        }

        private void buttonGetModInfo_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
                this.GetModInfo();
        }

        private void GetModInfo()
        {
            CommRequest req = new CommRequest();
            req.command = (byte)ENUM_COMMAND_DigiGasCD.GET_MODINFO;

            commService.AddUserRequest(req);
        }

        private void buttonGetUsart_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
                this.GetUsart();
        }

        private void GetUsart()
        {
            CommRequest req = new CommRequest();
            req.command = (byte)ENUM_COMMAND_DigiGasCD.GET_USART;

            commService.AddUserRequest(req);
        }

        /// <summary>
        /// Builds eight words in register order, matching the GET_USART decoding. Each failed check
        /// shows a box and returns before AddUserRequest, so the partly filled request is dropped
        /// and nothing is sent.
        /// </summary>
        private void buttonSetUsart_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                CommRequest req = new CommRequest();
                req.command = (byte)ENUM_COMMAND_DigiGasCD.SET_USART;

                IList<DataUnion> data = req.data;

                ushort testWord = 0;

                try
                {
                    // ushort.Parse rejects blank, negative, non-numeric and over-65535 input, and
                    // all of these land in the catch. No narrower address range is checked here.
                    testWord = ushort.Parse(this.textBoxUsartAddress.Text.Trim());
                }
                catch (Exception)
                {
                    System.Windows.Forms.MessageBox.Show("输入错误!");
                    return;
                }
                DataUnion usart = new DataUnion();
                usart.USHORT16_0 = testWord;
                data.Add(usart);

                // Each combo needs a selection. Load leaves parity, data bits and stop bits at -1
                // until a GET_USART reply fills them, and the (int) cast of a null SelectedValue
                // would throw, so a blank one is refused first.
                if (this.comboBoxUsartBaudrate.SelectedValue == null || this.comboBoxUsartProtocol.SelectedValue == null || this.comboBoxUsartParity.SelectedValue == null || this.comboBoxUsartDataBits.SelectedValue == null || this.comboBoxUsartStopBits.SelectedValue == null)
                {
                    System.Windows.Forms.MessageBox.Show("输入错误!");
                    return;
                }
                // The value is unboxed to int first, which succeeds only when the list's Value is
                // an int, and is then narrowed to ushort.
                testWord = (ushort)(int)this.comboBoxUsartBaudrate.SelectedValue;
                usart = new DataUnion();
                usart.USHORT16_0 = testWord;
                data.Add(usart);

                testWord = (ushort)(int)this.comboBoxUsartProtocol.SelectedValue;
                usart = new DataUnion();
                usart.USHORT16_0 = testWord;
                data.Add(usart);

                testWord = (ushort)(int)this.comboBoxUsartParity.SelectedValue;
                usart = new DataUnion();
                usart.USHORT16_0 = testWord;
                data.Add(usart);

                testWord = (ushort)(int)this.comboBoxUsartDataBits.SelectedValue;
                usart = new DataUnion();
                usart.USHORT16_0 = testWord;
                data.Add(usart);

                testWord = (ushort)(int)this.comboBoxUsartStopBits.SelectedValue;
                usart = new DataUnion();
                usart.USHORT16_0 = testWord;
                data.Add(usart);


                // response delay
                try
                {
                    testWord = ushort.Parse(this.textBoxUsartResponseDelay.Text.Trim());
                    // Response delay and active output interval both allow 0 to 250: "250" is
                    // sent, "251" gets the range message, and "-1" fails parsing.
                    if (testWord > 250)
                    {
                        System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("VALIDATE_RESPONSEDELAY"));
                        return;
                    }

                }
                catch (Exception)
                {
                    System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                    return;
                }

                usart = new DataUnion();
                usart.USHORT16_0 = testWord;
                data.Add(usart);

                // active interval
                try
                {
                    testWord = ushort.Parse(this.textBoxUsartActiveOutputInterval.Text.Trim());
                    if (testWord > 250)
                    {
                        System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("VALIDATE_ACTIVEOUTPUTINTERVAL"));
                        return;
                    }

                }
                catch (Exception)
                {
                    System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                    return;
                }

                usart = new DataUnion();
                usart.USHORT16_0 = testWord;
                data.Add(usart);

                commService.AddUserRequest(req);
            }
        }

        private void buttonFillModInfo_Click(object sender, EventArgs e)
        {
            this.FillModInfo();
        }

        /// <summary>
        /// Puts the current local date and time into the formats SetModInfo parses, and advances
        /// the serial number by one. A blank serial becomes "1068" and is then incremented, giving
        /// 1069. A value that fails ushort parsing is replaced by "1068" without incrementing.
        /// </summary>
        private void FillModInfo()
        {
            DateTime d = DateTime.Now;
            this.textBoxDeviceManuDate.Text = string.Format("{0}-{1}-{2}", d.Year, d.Month, d.Day);
            this.textBoxDeviceManuTime.Text = string.Format("{0}:{1}", d.Hour, d.Minute);
            string test = this.textBoxDeviceSerNo.Text.Trim();
            if ("".Equals(test))
            {
                this.textBoxDeviceSerNo.Text = test = "1068";
            }
            try
            {
                int testWord = ushort.Parse(test);
                testWord++;
                this.textBoxDeviceSerNo.Text = testWord.ToString();

            }
            catch (Exception)
            {
                this.textBoxDeviceSerNo.Text = test = "1068";
            }
        }

        private void buttonSetModInfo_Click(object sender, EventArgs e)
        {
            this.SetModInfo();
        }

        /// <summary>
        /// Reads the date as year, month and day split on '-', and the time as hour and minute
        /// split on ':'. It packs them, with the serial number, into the same four words
        /// GET_MODINFO decodes.
        /// </summary>
        private void SetModInfo()
        {
            if (!this.IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                CommRequest req = new CommRequest();
                req.command = (byte)ENUM_COMMAND_DigiGasCD.SET_MODINFO;

                IList<DataUnion> data = req.data;
                ushort year, month, day, hour, min, number;
                string manuDateStr = this.textBoxDeviceManuDate.Text.Trim();
                string[] tmp = manuDateStr.Split('-');

                year = ushort.Parse(tmp[0]);
                month = ushort.Parse(tmp[1]);
                day = ushort.Parse(tmp[2]);
                string manuTimeStr = this.textBoxDeviceManuTime.Text.Trim();
                tmp = manuTimeStr.Split(':');
                hour = ushort.Parse(tmp[0]);
                min = ushort.Parse(tmp[1]);
                number = ushort.Parse(this.textBoxDeviceSerNo.Text.Trim());

                DataUnion mod;

                mod = new DataUnion();
                mod.USHORT16_0 = year;
                data.Add(mod);

                // 月日
                mod = new DataUnion();
                // Example: month 3 and day 5 give 3 * 256 + 5 = 773 (0x0305), and on the next word
                // hour 14 and minute 30 give 3614 (0x0E1E). Month, day, hour and minute must each
                // fit in a byte for the packing to round-trip.
                mod.USHORT16_0 = (ushort)(month * 256 + day);
                data.Add(mod);

                // 时间
                mod = new DataUnion();
                mod.USHORT16_0 = (ushort)(hour * 256 + min);
                data.Add(mod);

                // 序列号
                mod = new DataUnion();
                mod.USHORT16_0 = number;
                data.Add(mod);


                commService.AddUserRequest(req);
            }
        }

        private void buttonGetChnlParams_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
                this.RefreshDeviceParams();
        }


        /// <summary>
        /// Asks the service to stop, then resets the view and both session fields. The null check
        /// means calling it with no session only resets the view. Clearing deviceCommParams makes
        /// the next start pick parameters again.
        /// </summary>
        public void Stop()
        {
            if (commService != null)
            {
                commService.RequestStop();
            }
            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;

            deviceCommParams = null;

            this.progressBar.Style = ProgressBarStyle.Blocks;

            commService = null;
        }

        /// <summary>
        /// Reports only whether a service object exists, not whether its thread is still alive.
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



        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr GetFocus();  //获取当前焦点句柄

        private Control GetFocusedControl()
        {
            Control focusedControl = null;

            IntPtr focusedHandle = UCDigiGasCD.GetFocus();

            if (focusedHandle != IntPtr.Zero)
                focusedControl = Control.FromHandle(focusedHandle);

            return focusedControl;
        }

        private void buttonGetMSV_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                this.GetMSV();
                this.GetMSVCalibed();
            }
        }

        /// <summary>
        /// Measured-value reads go through AddCommonRequest, unlike every other command here, which
        /// uses AddUserRequest.
        /// </summary>
        private void GetMSV()
        {
            CommRequest req = new CommRequest();
            req.command = (byte)ENUM_COMMAND_DigiGasCD.GET_MSV; // measured value

            commService.AddCommonRequest(req);
        }

        private void GetMSVCalibed()
        {
            CommRequest req = new CommRequest();
            req.command = (byte)ENUM_COMMAND_DigiGasCD.GET_MSV_CALIBED; // measured value after calibed

            commService.AddCommonRequest(req);
        }


        private void buttonRefreshAllParams_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
                this.RefreshDeviceParams();
        }

        /// <summary>
        /// This button sits in the factory configuration group, which Load leaves hidden.
        /// </summary>
        private void buttonUnlock_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
                this.SetDebugEnablePassword();
        }

        /// <summary>
        /// Sends two fixed words from DigiGasCDDataModel, the first and then the second. The reply
        /// triggers a full refresh.
        /// </summary>
        private void SetDebugEnablePassword()
        {
            CommRequest req = new CommRequest();
            req.command = (byte)ENUM_COMMAND_DigiGasCD.SET_DEBUGENABLE_PASSWORD; // 设置解锁码

            IList<DataUnion> data = req.data;

            DataUnion password; // 设备第一层密码
            password = new DataUnion();
            password.USHORT16_0 = DigiGasCDDataModel.DEBUGENABLE_PASSWORD1;
            data.Add(password);

            // 设备第二层密码
            password = new DataUnion();
            password.USHORT16_0 = DigiGasCDDataModel.DEBUGENABLE_PASSWORD2;
            data.Add(password);

            commService.AddUserRequest(req);
        }

        private void buttonGetSensorFactoryConfig_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
                this.GetSensorFactoryConfig();
        }

        /// <summary>
        /// The reply fills the sensor type and temperature sensor combos, in that order.
        /// </summary>
        private void GetSensorFactoryConfig()
        {
            CommRequest req = new CommRequest();
            req.command = (int)ENUM_COMMAND_DigiGasCD.GET_SENSORFACTORYCONFIG;

            commService.AddUserRequest(req);
        }

        private void buttonSetSensorFactoryConfig_Click(object sender, EventArgs e)
        {
            this.SetSensorFactoryConfig();
        }

        /// <summary>
        /// Sends two words, the sensor type code and then the temperature sensor code. The reply
        /// handler reads the configuration back afterwards.
        /// </summary>
        private void SetSensorFactoryConfig()
        {
            if (!this.IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                CommRequest req = new CommRequest();
                req.command = (int)ENUM_COMMAND_DigiGasCD.SET_SENSORFACTORYCONFIG;

                IList<DataUnion> data = req.data;
                

                DataUnion factoryconfig;

                // SensorType
                factoryconfig = new DataUnion();
                // Sensor type goes first and the temperature sensor second, the order in which the
                // GET_SENSORFACTORYCONFIG reply is read. Both combos start with no selection, and
                // the (int) cast of a null SelectedValue would throw, so a blank one is refused.
                if (comboBoxSensorType.SelectedValue == null || comboBoxTempSensorSel.SelectedValue == null)
                {
                    System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                    return;
                }
                factoryconfig.USHORT16_0 = (ushort)((int)comboBoxSensorType.SelectedValue);
                data.Add(factoryconfig);

                // TempSensorSel
                factoryconfig = new DataUnion();
                factoryconfig.USHORT16_0 = (ushort)((int)comboBoxTempSensorSel.SelectedValue);
                data.Add(factoryconfig);

                commService.AddUserRequest(req);
            }
        }

        private void buttonSetSensorUserConfig_Click(object sender, EventArgs e)
        {
            this.SetSensorUserConfig();
        }

        /// <summary>
        /// Validates all three offsets before building any request, so a bad value sends nothing.
        /// The CO2 limits are in whole units, while the temperature and humidity limits are stored
        /// in hundredths and divided by 100 for the check. Each offset is then sent as the two's
        /// complement of a signed 16-bit value, which is how GET_SENSORUSERCONFIG reads it back.
        /// </summary>
        private void SetSensorUserConfig()
        {
            if (!this.IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                float co2offset;
                float tempoffset;
                float humioffset;

                // CO2Offset
                try
                {
                    // float.Parse uses the UI thread's culture, so the decimal separator the user
                    // types must match the regional settings.
                    co2offset = float.Parse(this.textBoxCO2Offset.Text.Trim());
                    if (co2offset < DigiGasCDDataModel.CONST_CO2OFFSET_MIN ||
                        co2offset > DigiGasCDDataModel.CONST_CO2OFFSET_MAX)
                    {
                        System.Windows.Forms.MessageBox.Show(ResourcesDigiGasCD.ResourceManager.GetString("VALIDATE_CO2OFFSET_RANGE"));
                        return;
                    }

                }
                catch (Exception)
                {
                    System.Windows.Forms.MessageBox.Show(ResourcesDigiGasCD.ResourceManager.GetString("VALIDATE_CO2OFFSET_ERROR"));
                    return;
                }

                // TempOffset
                try
                {
                    tempoffset = float.Parse(this.textBoxTempOffset.Text.Trim());
                    if (tempoffset < (float)(DigiGasCDDataModel.CONST_TEMPOFFSET_MIN / 100.0) ||
                        tempoffset > (float)(DigiGasCDDataModel.CONST_TEMPOFFSET_MAX / 100.0))
                    {
                        System.Windows.Forms.MessageBox.Show(ResourcesDigiGasCD.ResourceManager.GetString("VALIDATE_TEMPOFFSET_RANGE"));
                        return;
                    }
                    // Temperature and humidity limits are held in hundredths, so the typed value
                    // is checked in display units and then scaled, turning 1.5 into 150. It is
                    // rounded before the cast below, so 1.239 is sent as 124.
                    tempoffset = (float)(tempoffset * 100.0);
                }
                catch (Exception)
                {
                    System.Windows.Forms.MessageBox.Show(ResourcesDigiGasCD.ResourceManager.GetString("VALIDATE_TEMPOFFSET_ERROR"));
                    return;
                }

                // HumiOffset
                try
                {
                    humioffset = float.Parse(this.textBoxHumiOffset.Text.Trim());
                    if (humioffset < (float)(DigiGasCDDataModel.CONST_HUMIOFFSET_MIN / 100.0) ||
                        humioffset > (float)(DigiGasCDDataModel.CONST_HUMIOFFSET_MAX / 100.0))
                    {
                        System.Windows.Forms.MessageBox.Show(ResourcesDigiGasCD.ResourceManager.GetString("VALIDATE_HUMIOFFSET_RANGE"));
                        return;
                    }
                    // Same scaling as the temperature offset, so 2.5 becomes 250.
                    humioffset = (float)(humioffset * 100.0);
                }
                catch (Exception)
                {
                    System.Windows.Forms.MessageBox.Show(ResourcesDigiGasCD.ResourceManager.GetString("VALIDATE_HUMIOFFSET_ERROR"));
                    return;
                }


                CommRequest req = new CommRequest();
                req.command = (int)ENUM_COMMAND_DigiGasCD.SET_SENSORUSERCONFIG;

                IList<DataUnion> data = req.data;

                DataUnion userconfig;

                // Temp unit
                userconfig = new DataUnion();
                // Register order (unit, CO2, temperature, humidity, byte order) must match how the
                // GET_SENSORUSERCONFIG reply is decoded. Both combos need a selection, because the
                // (int) cast of a null SelectedValue would throw, so a blank one is refused.
                if (comboBoxTempUnit.SelectedValue == null || comboBoxFloatByteOrder.SelectedValue == null)
                {
                    System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                    return;
                }
                userconfig.USHORT16_0 = (ushort)((int)comboBoxTempUnit.SelectedValue);
                data.Add(userconfig);

                // CO2 offset
                userconfig = new DataUnion();
                // The cast to short truncates toward zero, so 12.7 is sent as 12 and -5.9 as -5.
                // The -5 goes out as the word 0xFFFB, which the read reply turns back into -5.
                userconfig.USHORT16_0 = (ushort)(short)co2offset;
                data.Add(userconfig);

                // Temp offset
                userconfig = new DataUnion();
                // Math.Round sends midpoints to the even neighbour, so an offset of 0.125 scales
                // to 12.5 and is sent as 12. A negative result such as -150 goes out as 0xFF6A.
                userconfig.USHORT16_0 = (ushort)(short)Math.Round(tempoffset);
                data.Add(userconfig);

                // Humi offset
                userconfig = new DataUnion();
                userconfig.USHORT16_0 = (ushort)(short)Math.Round(humioffset);
                data.Add(userconfig);

                // Float Byte Order
                userconfig = new DataUnion();
                userconfig.USHORT16_0 = (ushort)((int)comboBoxFloatByteOrder.SelectedValue);
                data.Add(userconfig);

                commService.AddUserRequest(req);
            }
        }


        private void ButtonGetSN_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
                this.GetSN();
        }

        /// <summary>
        /// The user tag ends up in the SN text box once GET_USERTAG is decoded in Message.
        /// </summary>
        private void GetSN()
        {
            CommRequest req = new CommRequest();
            req.command = (int)ENUM_COMMAND_DigiGasCD.GET_USERTAG;

            commService.AddUserRequest(req);
        }

        private void ButtonSetSN_Click(object sender, EventArgs e)
        {
            this.SetSN();
        }

        /// <summary>
        /// Needs exactly eight characters in the raw text, with spaces counted; any other length
        /// shows a message and sends nothing. Each pair of characters becomes one word with the
        /// first in the high byte, the inverse of the GET_USERTAG decoding.
        /// </summary>
        private void SetSN()
        {
            if (!this.IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                char[] STag;
                short[] SN = new short[4];
                string test = this.textBoxSN.Text;
                // 解析SN信息
                if (test.Length != 8)
                {
                    System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("VALIDATE_USERTAG_FAIL"));
                }
                else
                {
                    STag = test.ToCharArray();
                    // The byte cast keeps only the low 8 bits of each character, so "AB" gives
                    // 0x41 * 256 + 0x42 = 16706 (0x4142). A character above U+00FF loses its high
                    // byte.
                    SN[0] = (short)((byte)STag[0] * 256 + (byte)STag[1]);
                    SN[1] = (short)((byte)STag[2] * 256 + (byte)STag[3]);
                    SN[2] = (short)((byte)STag[4] * 256 + (byte)STag[5]);
                    SN[3] = (short)((byte)STag[6] * 256 + (byte)STag[7]);

                    CommRequest req = new CommRequest();
                    req.command = (int)ENUM_COMMAND_DigiGasCD.SET_USERTAG;

                    IList<DataUnion> data = req.data;
                    DataUnion usertag;
                    for (int i = 0; i < 4; i++)
                    {
                        usertag = new DataUnion();
                        usertag.USHORT16_0 = (ushort)SN[i];
                        data.Add(usertag);
                    }

                    commService.AddUserRequest(req);

                }

            }
        }


        private void buttonGetSensorUserConfig_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
                this.GetSensorUserConfig();
        }

        /// <summary>
        /// RefreshDeviceParams and the SET_SENSORUSERCONFIG reply both call this, so the user
        /// fields are refreshed after every start and after every write.
        /// </summary>
        private void GetSensorUserConfig()
        {
            CommRequest req = new CommRequest();
            req.command = (int)ENUM_COMMAND_DigiGasCD.GET_SENSORUSERCONFIG;

            commService.AddUserRequest(req);
        }

        private void ButtonGetAutoCalib_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
                this.GetAutoCalib();
        }

        /// <summary>
        /// Called by its button and after every SET_AUTOCALIB reply. Each reply to this read shows
        /// a message box.
        /// </summary>
        private void GetAutoCalib()
        {
            CommRequest req = new CommRequest();
            req.command = (int)ENUM_COMMAND_DigiGasCD.GET_AUTOCALIB;

            commService.AddUserRequest(req);
        }

        private void ButtonSetAutoCalib_Click(object sender, EventArgs e)
        {
            this.SetAutoCalib();
        }

        /// <summary>
        /// Sends one word, the selected auto-calibration code. Load preselects the first entry, so
        /// the null check normally passes.
        /// </summary>
        private void SetAutoCalib()
        {
            if (!this.IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                CommRequest req = new CommRequest();
                req.command = (int)ENUM_COMMAND_DigiGasCD.SET_AUTOCALIB;

                IList<DataUnion> data = req.data;

                DataUnion autocalib;

                // AutoCalib
                if (comboBoxAutoCalib.SelectedValue == null)
                {
                    System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                    return;
                }
                autocalib = new DataUnion();
                autocalib.USHORT16_0 = (ushort)((int)comboBoxAutoCalib.SelectedValue);
                data.Add(autocalib);

                commService.AddUserRequest(req);
            }
        }

        private void ButtonSetForceCalib_Click(object sender, EventArgs e)
        {
            this.SetForceCalib();
        }

        /// <summary>
        /// Accepts 0 to 5000 inclusive, and the cast to ushort drops any fraction, so 400.9 is sent
        /// as 400. The range check runs before the request exists, so a rejected value sends
        /// nothing.
        /// </summary>
        private void SetForceCalib()
        {
            if (!this.IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                float forcecalib;

                // ForceCalib
                try
                {
                    forcecalib = float.Parse(this.textBoxForceCalib.Text.Trim());
                    if (forcecalib < 0 || forcecalib > 5000)
                    {
                        System.Windows.Forms.MessageBox.Show(ResourcesDigiGasCD.ResourceManager.GetString("VALIDATE_FORCECALIB_RANGE"));
                        return;
                    }
                }
                catch (Exception)
                {
                    System.Windows.Forms.MessageBox.Show(ResourcesDigiGasCD.ResourceManager.GetString("VALIDATE_FORCECALIB_ERROR"));
                    return;
                }

                CommRequest req = new CommRequest();
                req.command = (int)ENUM_COMMAND_DigiGasCD.SET_FORCECALIB;

                IList<DataUnion> data = req.data;

                DataUnion forceconfig;

                // Force Calib
                forceconfig = new DataUnion();
                forceconfig.USHORT16_0 = (ushort)forcecalib;
                data.Add(forceconfig);

                commService.AddUserRequest(req);
            }
        }

        private void ButtonSetResetCalib_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
                this.SetResetCalib();
        }

        /// <summary>
        /// Sends the single fixed word CONST_CO2CALIB_RESETCALIB. The reply is only reported and is
        /// not followed by a read.
        /// </summary>
        private void SetResetCalib()
        {
            CommRequest req = new CommRequest();
            req.command = (int)ENUM_COMMAND_DigiGasCD.SET_RESETCALIB;

            IList<DataUnion> data = req.data;

            DataUnion resetcalib;

            // ResetCalib
            resetcalib = new DataUnion();
            resetcalib.USHORT16_0 = (ushort)DigiGasCDDataModel.CONST_CO2CALIB_RESETCALIB;
            data.Add(resetcalib);

            commService.AddUserRequest(req);
        }






    }
}
