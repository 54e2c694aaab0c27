/*
 * A Windows Forms control that reads and writes a sensor's settings through a background
 * communication service. Start opens a session: it takes or asks for the serial parameters, builds
 * a CommSrviceDigiTHP, runs its DoWork on a separate thread and queues the first reads. Buttons
 * and value changes build CommRequest objects and queue them; nothing here waits for the device.
 * Each reply comes back as an event on the worker thread and is marshalled by Invoke to Message,
 * which fills the controls. After every write, Message queues the matching read, so the screen
 * shows what the device now reports. The shared state is commService, whose null or non-null value
 * is the only "running" flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSet.Common;
using System.Threading;
using System.Runtime.InteropServices;
using Com.DrasaRen.SensorOneSet.Properties;
using Com.DrasaRen.SensorOneSet.GUI;

namespace Com.DrasaRen.SensorOneSet.GUI.DigiTHP
{
    public partial class UCDigiTHP : UserControl , ICommController
    {
        /// <summary>
        /// Win32 GetFocus returns the handle of the window that has keyboard focus in the calling
        /// thread's message queue, or zero if there is none.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr GetFocus();

        /// <summary>
        /// The eight calibration spinners in one fixed order (voltage then current), so the i-th
        /// register in a GET_DACCALIB reply lands in the i-th spinner; the order must match the
        /// device's register order.
        /// </summary>
        private NumericUpDown[] arrayNudDacCalib;
        private bool updatingDacCalib = false;

        /// <summary>
        /// Has the same signature as Message, so Message can be wrapped and passed to
        /// Control.Invoke with the reply as its only argument.
        /// </summary>
        public delegate void MessageHandler(MessageEventArgs e);

        /// <summary>
        /// Setting this property also rewrites the comm-parameter text box, whereas assigning the
        /// public field directly does not.
        /// </summary>
        public DeviceCommParams DeviceCommParams
        {
            get
            {
                return this.deviceCommParams;
            }
            set
            {
                this.deviceCommParams = value;
                this.setCommParams();
            }
        }
        /// <summary>
        /// Holds the serial settings for the current session; Stop resets it to null.
        /// </summary>
        public DeviceCommParams deviceCommParams = null;

        private CommSrviceDigiTHP commService = null;  //后台发送命令的线程

        /// 构造函数
        public UCDigiTHP()
        {
            // Builds the designer controls; combo box data and initial enable states are set
            // later, in the Load handler.
            InitializeComponent();
            
            // Registers this control with the shared CommPortManager instance, which the start
            // handler later asks to stop all controllers.
            CommPortManager.GetInstance().AddCloseableWindow(this);
        }

        /// 开始通讯
        private void buttonStartComm_Click(object sender, EventArgs e)
        {
            // Called first so that no earlier communication session is still running when this
            // control opens its own.
            CommPortManager.GetInstance().StopAllCommController();

            // Parameters pre-selected elsewhere are taken once and the global is cleared, so the
            // next start without a new selection falls back to the dialog.
            deviceCommParams = GlobalData.SelectedDeviceCommParams;
            GlobalData.SelectedDeviceCommParams = null;
            if (deviceCommParams == null)
            {
                //显示设备通讯参数配置窗口
                FormDeviceCommParams form = new FormDeviceCommParams();
               
                // Cancelling the dialog returns before any service or thread is created, so the
                // buttons and progress bar stay in the stopped state.
                if (DialogResult.OK == form.ShowDialog())
                {
                    deviceCommParams = form.deviceCommParams;
                    setCommParams();
                }
                else
                {
                    return;
                }
            }

            // A new service is built for each session, with the parameters chosen above.
            commService = new CommSrviceDigiTHP(deviceCommParams);
            // Replies raised on the worker thread reach the UI through this handler.
            commService.MessageSend += new CommSrviceDigiTHP.MessageEventHandler(_subthread_MessageSend);
            Thread thread = new Thread(new ThreadStart(commService.DoWork));
            // The worker's UI culture follows the saved language index: 0 selects Chinese (zh-CN)
            // and any other value English (en-US), so resource text looked up on that thread
            // matches the interface.
            Int32 uiMode = Settings.Default.LANGUAGE_IDX;

            if (uiMode == 0)
            {
                thread.CurrentUICulture = new System.Globalization.CultureInfo("zh-CN");
            }
            else
            {
                thread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
            }
            // After Start, the next loop spins until IsAlive turns true, so the reads queued below
            // go to a worker that is already running.
            thread.Name = "CommServiceDigiTHP";
            thread.Start();
            //等待线程开始工作
            while (!thread.IsAlive) ;


            // Queues the four initial reads; their replies arrive later through Message.
            RefreshDeviceParams();

            // Start and Stop are kept mutually exclusive; Stop reverses these two flags.
            buttonStartComm.Enabled = false;
            buttonStopComm.Enabled = true;

            // The marquee style shows a live session; Stop and Load set it back to Blocks.
            this.progressBar.Style = ProgressBarStyle.Marquee;

        }

        /// 读取全部参数
        private void RefreshDeviceParams()
        {
            // Queues four reads in order: module info, device name and version, serial settings,
            // then the measured values. The first three use AddUserRequest and the last uses
            // AddCommonRequest.
            GetModInfo();

            GetDeviceInfo();

            GetUsart();

            GetMSV();


        }

        /// <summary>
        /// Computes a dew point from a temperature and a relative humidity in percent, using a
        /// Magnus-type formula; the result is in the same unit as temp. Example: temp 25 and humi
        /// 50 give s = 0.66077 + 0.71483 - 0.30103 = 1.07457, so the dew point is 0.41380 * 237.3 /
        /// 7.08620, about 13.86. At humi 100 the log term is 0 and the result equals temp.
        /// </summary>
        private float SHT2x_CalcDew(float temp, float humi)
        {
            double ldResult;
            // Log10(humi) - 2 is the log of humidity as a fraction (50% gives -0.30103); a humi of
            // 0 makes Log10 return negative infinity, so the result becomes NaN.
            double s = 0.66077 + 7.5 * temp / (237.3 + temp) + (Math.Log10(humi) - 2);

            // Solves the same formula back for temperature: s - 0.66077 stands for 7.5 * Td /
            // (237.3 + Td), which is rearranged to Td.
            ldResult = (s - 0.66077) * 237.3 / (8.16077 - s);
            return (float)ldResult;
        }

        private void buttonStopComm_Click(object sender, EventArgs e)
        {
            this.Stop();
        }

        /// <summary>
        /// Binds each combo box to its list from DigiTHPDataModel, shown by Name and keyed by
        /// Value, so a reply can select an entry just by assigning SelectedValue.
        /// </summary>
        private void UCDigiTHP_Load(object sender, EventArgs e)
        {
            comboBoxUsartProtocol.DataSource = DigiTHPDataModel.commProtocol;
            comboBoxUsartProtocol.DisplayMember = "Name";
            comboBoxUsartProtocol.ValueMember = "Value";

            comboBoxUsartBaudrate.DataSource = DigiTHPDataModel.commBaudrate;
            comboBoxUsartBaudrate.DisplayMember = "Name";
            comboBoxUsartBaudrate.ValueMember = "Value";

            comboBoxUsartDataBits.DataSource = DigiTHPDataModel.commDatabits;
            comboBoxUsartDataBits.DisplayMember = "Name";
            comboBoxUsartDataBits.ValueMember = "Value";
            // Index -1 leaves the box blank until a device reply fills it; protocol and baud rate
            // are not cleared this way, so they show their first bound entry until then.
            comboBoxUsartDataBits.SelectedIndex = -1;

            comboBoxUsartParity.DataSource = DigiTHPDataModel.commParity;
            comboBoxUsartParity.DisplayMember = "Name";
            comboBoxUsartParity.ValueMember = "Value";
            comboBoxUsartParity.SelectedIndex = -1;

            comboBoxUsartStopBits.DataSource = DigiTHPDataModel.commStopbits;
            comboBoxUsartStopBits.DisplayMember = "Name";
            comboBoxUsartStopBits.ValueMember = "Value";
            comboBoxUsartStopBits.SelectedIndex = -1;

            comboBoxSensorType.DataSource = DigiTHPDataModel.sensorType;
            comboBoxSensorType.DisplayMember = "Name";
            comboBoxSensorType.ValueMember = "Value";
            comboBoxSensorType.SelectedIndex = -1;

            comboBoxOutputType.DataSource = DigiTHPDataModel.outputType;
            comboBoxOutputType.DisplayMember = "Name";
            comboBoxOutputType.ValueMember = "Value";
            comboBoxOutputType.SelectedIndex = -1;

            comboBoxMSUpperRange.DataSource = DigiTHPDataModel.msUpperRange;
            comboBoxMSUpperRange.DisplayMember = "Name";
            comboBoxMSUpperRange.ValueMember = "Value";
            comboBoxMSUpperRange.SelectedIndex = -1;

            comboBoxAQParamType0.DataSource = DigiTHPDataModel.aqParamType0;
            comboBoxAQParamType0.DisplayMember = "Name";
            comboBoxAQParamType0.ValueMember = "Value";
            comboBoxAQParamType0.SelectedIndex = -1;

            comboBoxAQParamType1.DataSource = DigiTHPDataModel.aqParamType1;
            comboBoxAQParamType1.DisplayMember = "Name";
            comboBoxAQParamType1.ValueMember = "Value";
            comboBoxAQParamType1.SelectedIndex = -1;


            // Starts in the stopped state: only Start is usable, and the progress bar switches
            // from the designer's marquee to Blocks.
            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            this.progressBar.Style = ProgressBarStyle.Blocks;

            // The factory section (sensor and output types, calibration, DAC mode) starts hidden.
            groupBoxFactoryConfig.Visible = false;

            // Manufacture date, time and serial number are display-only by default; the fill and
            // write buttons are hidden too.
            textBoxDeviceManuDate.Enabled = false;
            textBoxDeviceManuTime.Enabled = false;
            textBoxDeviceSerNo.Enabled = false;

            buttonFillModInfo.Visible = false;
            buttonSetModInfo.Visible = false;

            // Every calibration spinner starts disabled; a GET_OUTPUTTYPE reply enables only the
            // group that matches the device's output type.
            this.arrayNudDacCalib = new NumericUpDown[] { nudVLOT, nudVHIT, nudVLOM, nudVHIM, nudILOT, nudIHIT, nudILOM, nudIHIM };
            for (int i = 0; i < arrayNudDacCalib.Length; i++)
            {
                arrayNudDacCalib[i].Enabled = false;
            }
        }

        /// 后台发送命令的线程回调
        private void _subthread_MessageSend(object sender, MessageEventArgs e)
        {
            //在当前功能窗口显示操作结果信息
            try
            {
                // Runs on the worker thread; Invoke runs Message on the UI thread and blocks the
                // worker until it returns, including any message box Message opens.
                MessageHandler messageHandler = new MessageHandler(Message);
                // Exceptions from Invoke, such as those raised when the control's window handle is
                // gone, are swallowed so the worker thread keeps running.
                this.Invoke(messageHandler, new object[] { e });
            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// Stamps the text with the current local time in the current culture's default format,
        /// then shows the same stamped text in a modal box.
        /// </summary>
        private void SetCurrentStatusAndShowMessage(String message)
        {
            textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
            MessageBox.Show(textBoxCurrentStatus.Text);
        }

        /// <summary>
        /// Replaces the status line; earlier messages are not kept.
        /// </summary>
        private void SetCurrentStatus(String message)
        {
            textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
        }

        /// 收到线程通讯消息后的处理
        /// 线程通讯消息参数
        public void Message(MessageEventArgs e)
        {
            // Handles one reply on the UI thread: the colour reflects errorCode, then the command
            // decides which controls to fill or which read to queue next.
            CommResponse commRespose = e.commRespose;
            ENUM_COMMAND_DigiTHP command = (ENUM_COMMAND_DigiTHP)commRespose.command;
            // Any nonzero errorCode turns the status box red, whatever the command; zero turns it
            // light green.
            if (commRespose.errorCode != 0)
            {
                textBoxCurrentStatus.BackColor = Color.Red;
            }
            else
            {
                textBoxCurrentStatus.BackColor = Color.LightGreen;
            }
            // Commands not listed below still change the status colour but otherwise do nothing.
            switch (command)
            {
                case ENUM_COMMAND_DigiTHP.GET_MEASVALUE:
                    if (commRespose.errorCode != 0)
                    {
                        String message = Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_FAIL");
                        SetCurrentStatus(message + "\t" + commRespose.errorText);
                    }
                    else
                    {
                        // The four measured values arrive as signed 16-bit registers in the order
                        // temperature, humidity, dew point, pressure.
                        short tempX = commRespose.data[0].SHORT16_0;
                        short humiX = commRespose.data[1].SHORT16_0;
                        short dewX = commRespose.data[2].SHORT16_0;
                        short pressX = commRespose.data[3].SHORT16_0;

                        // Temperature, humidity and dew point are scaled by 1/100 to two decimals:
                        // 2534 shows as 25.34 and -512 as -5.12.
                        textBoxMSVTemp.Text = ((float)tempX/100d).ToString("0.00");
                        textBoxMSVHumi.Text = ((float)humiX/100d).ToString("0.00");
                        textBoxMSVDew.Text = ((float)dewX/100d).ToString("0.00");
                        // Pressure uses a 1/10 scale to one decimal: 10132 shows as 1013.2, and
                        // the signed register caps it at 3276.7.
                        textBoxMSVBaro.Text = ((float)pressX/10d).ToString("0.0");

                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_OK") + "\t" + commRespose.errorText);
                    }

                    break;
                case ENUM_COMMAND_DigiTHP.GET_SENSORTYPE:
                    if (commRespose.errorCode != 0)
                    {
                        SetCurrentStatus("读取传感器类型失败" + "\t" + commRespose.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取传感器类型成功" + "\t" + commRespose.errorText);

                        // The raw register is cast to int because the combo box's bound values are
                        // ints; a value not in the list leaves no matching selection.
                        UInt16 sensorType = commRespose.data[0].USHORT16_0;

                        comboBoxSensorType.SelectedValue = (int)sensorType;
                    }

                    break;
                case ENUM_COMMAND_DigiTHP.SET_SENSORTYPE:
                    if (commRespose.errorCode != 0)
                    {
                        String message = "设置传感器类型失败" + "\t" + commRespose.errorText;
                        MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }
                    else
                    {
                        String message = "设置传感器类型成功" + "\t" + commRespose.errorText;

                        MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }

                    // Success or failure, the type is read back, so the combo box shows what the
                    // device actually holds.
                    GetSensorType();


                    break;
                case ENUM_COMMAND_DigiTHP.GET_OUTPUTTYPE:
                    if (commRespose.errorCode != 0)
                    {
                        SetCurrentStatus("读取输出类型失败" + "\t" + commRespose.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取输出类型成功" + "\t" + commRespose.errorText);
                        // The output type decides which calibration spinners can be edited; values
                        // other than those tested below leave their enable state as it was.
                        int outputType = commRespose.data[0].USHORT16_0;
                        comboBoxOutputType.SelectedValue = outputType;

                        // Voltage output, alone or together with RS485, enables only the four
                        // voltage spinners.
                        if((outputType == DigiTHPDataModel.CONST_OUTPUTTYPE_U) || (outputType == DigiTHPDataModel.CONST_OUTPUTTYPE_U_RS485))
                        {
                            this.nudVLOT.Enabled = true;
                            this.nudVHIT.Enabled = true;
                            this.nudVLOM.Enabled = true;
                            this.nudVHIM.Enabled = true;

                            this.nudILOT.Enabled = false;
                            this.nudIHIT.Enabled = false;
                            this.nudILOM.Enabled = false;
                            this.nudIHIM.Enabled = false;
                        }

                        // Current output, alone or together with RS485, enables only the four
                        // current spinners.
                        if ((outputType == DigiTHPDataModel.CONST_OUTPUTTYPE_I) || (outputType == DigiTHPDataModel.CONST_OUTPUTTYPE_I_RS485))
                        {
                            this.nudVLOT.Enabled = false;
                            this.nudVHIT.Enabled = false;
                            this.nudVLOM.Enabled = false;
                            this.nudVHIM.Enabled = false;

                            this.nudILOT.Enabled = true;
                            this.nudIHIT.Enabled = true;
                            this.nudILOM.Enabled = true;
                            this.nudIHIM.Enabled = true;
                        }

                        // RS485-only output has no analog signal to calibrate, so all eight
                        // spinners are disabled.
                        if (outputType == DigiTHPDataModel.CONST_OUTPUTTYPE_RS485)
                        {
                            this.nudVLOT.Enabled = false;
                            this.nudVHIT.Enabled = false;
                            this.nudVLOM.Enabled = false;
                            this.nudVHIM.Enabled = false;

                            this.nudILOT.Enabled = false;
                            this.nudIHIT.Enabled = false;
                            this.nudILOM.Enabled = false;
                            this.nudIHIM.Enabled = false;
                        }
                    }

                    break;
                case ENUM_COMMAND_DigiTHP.SET_OUTPUTTYPE:
                    if (commRespose.errorCode != 0)
                    {
                        String message = "设置输出类型失败" + "\t" + commRespose.errorText;
                        MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }
                    else
                    {
                        String message = "设置输出类型成功" + "\t" + commRespose.errorText;

                        MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }

                    // Reads back the output type, which also updates which calibration spinners
                    // are enabled.
                    GetOutputType();

                    break; 
                case ENUM_COMMAND_DigiTHP.GET_MSUPPERRANGE:
                    if (commRespose.errorCode != 0)
                    {
                        SetCurrentStatus("读取最大含水量失败" + "\t" + commRespose.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取最大含水量成功" + "\t" + commRespose.errorText);
                        UInt16 msUpperRange = commRespose.data[0].USHORT16_0;
                        comboBoxMSUpperRange.SelectedValue = (int)msUpperRange;
                    }

                    break;
                case ENUM_COMMAND_DigiTHP.SET_MSUPPERRANGE:
                    if (commRespose.errorCode != 0)
                    {
                        String message = "设置最大含水量失败" + "\t" + commRespose.errorText;
                        MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }
                    else
                    {
                        String message = "设置最大含水量成功" + "\t" + commRespose.errorText;

                        MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }

                    // Reads back the stored upper range so the combo box reflects the device.
                    GetMSUpperRange();

                    break; 
                case ENUM_COMMAND_DigiTHP.GET_DEVICE_NAMEVERSION:
                    if (commRespose.errorCode != 0)
                    {
                        String message = Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_FAIL");
                        SetCurrentStatus(message + "\t" + commRespose.errorText);
                    }
                    else
                    {
                        String message = Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_OK");
                        SetCurrentStatus(message + "\t" + commRespose.errorText);

                        // Copies as many registers as the reply holds; the code then reads indices
                        // 0 to 3 as series, model, software version and hardware version.
                        short[] values = new short[DigiTHPDataModel.MBR_DEVICE_NAMEVERSION_NUM];
                        IList<DataUnion> mbRegValues = commRespose.data;

                        for (int i = 0; i < mbRegValues.Count; i++)
                        {
                            DataUnion regValue = mbRegValues[i];
                            values[i] = regValue.SHORT16_0;
                        }

                        short product_series = values[0];
                        short product_model = values[1];
                        short ver_soft = values[2];
                        short ver_hard = values[3];

                        String deviceInfo;

                        
                        // Only this product series with model code 10 gets the known device name;
                        // any other series or model shows the unknown-device text, followed by the
                        // versions.
                        if (product_series == DigiTHPDataModel.MODULEINFO_PRODUCT_SERIES)
                        {
                            switch (product_model)
                            {
                                case 10:
                                    deviceInfo = Constant.CONST_DEVICE_DIGITHP;
                                    break;
                                default:
                                    deviceInfo = Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
                                    break;
                            }
                        }
                        else            
                        {
                            deviceInfo = Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
                        }


                        // The text is built as name, " Ver", the software version, a space, then
                        // the hardware version.
                        deviceInfo += " ";

                        deviceInfo += "Ver";

                        // The high byte is the major version and the low byte the minor, with no
                        // zero padding: 259 (0x0103) becomes "1.3" and 266 (0x010A) "1.10".
                        String deviceVerSoft = String.Format("{0}.{1}", values[2] / 256, values[2] % 256);
                        deviceInfo += deviceVerSoft;

                        

                        deviceInfo += " ";
                        String deviceVerHard = String.Format("{0}.{1}", values[3] / 256, values[3] % 256);
                        deviceInfo += deviceVerHard;

                        this.textBoxDeviceInfo.Text = deviceInfo;
                    }

                    break;
                case ENUM_COMMAND_DigiTHP.GET_MODINFO:
                    if (commRespose.errorCode != 0)
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MODINFO_FAIL") + "\t" + commRespose.errorText);
                    }
                    else
                    {

                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MODINFO_OK") + "\t" + commRespose.errorText);

                        // Registers are laid out as year, month*256+day, hour*256+minute, then
                        // serial number; SetModInfo packs them the same way.
                        short[] values = new short[DigiTHPDataModel.MBR_D_MODINFO_NUM + 1];
                        IList<DataUnion> mbRegValues = commRespose.data;

                        for (int i = 0; i < mbRegValues.Count; i++)
                        {
                            DataUnion regValue = mbRegValues[i];
                            values[i] = regValue.SHORT16_0;
                        }

                        // The date shows as year-month-day without padding; a second register of
                        // 1801 splits into month 7 and day 9.
                        String deviceManufactureDate = String.Format("{0}-{1}-{2}", values[0], values[1] / 256, values[1] % 256);
                        this.textBoxDeviceManuDate.Text = deviceManufactureDate;

                        // The time register splits the same way: 3614 gives hour 14 and minute
                        // 14*256 = 3584, remainder 30, so "14:30".
                        deviceManufactureDate = String.Format("{0}:{1}", values[2] / 256, values[2] % 256);
                        this.textBoxDeviceManuTime.Text = deviceManufactureDate;

                        ushort deviceSerNo = (ushort)values[3];
                        this.textBoxDeviceSerNo.Text = deviceSerNo.ToString();

                    }

                    break;
                case ENUM_COMMAND_DigiTHP.SET_MODINFO:
                    if (commRespose.errorCode != 0)
                    {
                        String message = Resources.ResourceManager.GetString("INFO_SET_MODINFO_FAIL");
                        SetCurrentStatusAndShowMessage(message + "\t" + commRespose.errorText);
                    }
                    else
                    {
                        String message = Resources.ResourceManager.GetString("INFO_SET_MODINFO_OK");
                        SetCurrentStatusAndShowMessage(message + "\t" + commRespose.errorText);
                    }

                    // Reads the module info back so the fields show what the device stored.
                    GetModInfo();

                    break;
                    
                case ENUM_COMMAND_DigiTHP.GET_USART:
                    if (commRespose.errorCode != 0)
                    {
                        String message = Resources.ResourceManager.GetString("INFO_GET_USART_FAIL");
                        SetCurrentStatus(message + "\t" + commRespose.errorText);
                    }
                    else
                    {
                        String message = Resources.ResourceManager.GetString("INFO_GET_USART_OK");
                        SetCurrentStatus(message + "\t" + commRespose.errorText);

                        // Register order is address, baud rate, protocol, parity, data bits, stop
                        // bits, response delay, active output interval, the same order
                        // buttonSetUsart_Click writes them.
                        short[] values = new short[DigiTHPDataModel.MBR_USART_NUM + 1];
                        IList<DataUnion> mbRegValues = commRespose.data;

                        for (int i = 0; i < mbRegValues.Count; i++)
                        {
                            DataUnion regValue = mbRegValues[i];
                            values[i] = regValue.SHORT16_0;
                        }
                        // Each combo box is selected by value, so a device code with no entry in
                        // the bound list leaves that box without a matching selection.
                        this.textBoxUsartAddress.Text = values[0].ToString();
                        this.comboBoxUsartBaudrate.SelectedValue = (int)values[1];
                        this.comboBoxUsartProtocol.SelectedValue = (int)values[2];
                        this.comboBoxUsartParity.SelectedValue = (int)values[3];
                        this.comboBoxUsartDataBits.SelectedValue = (int)values[4];
                        this.comboBoxUsartStopBits.SelectedValue = (int)values[5];
                        this.textBoxUsartResponseDelay.Text = values[6].ToString();
                        this.textBoxUsartActiveOutputInterval.Text = values[7].ToString();


                    }

                    break;

                case ENUM_COMMAND_DigiTHP.SET_USART:
                    if (commRespose.errorCode != 0)
                    {
                        String message = Resources.ResourceManager.GetString("INFO_SET_USART_FAIL");
                        SetCurrentStatusAndShowMessage(message + "\t" + commRespose.errorText);
                    }
                    else
                    {
                        String message = Resources.ResourceManager.GetString("INFO_SET_USART_OK");
                        SetCurrentStatusAndShowMessage(message + "\t" + commRespose.errorText);
                    }

                    // Reads the serial settings back after the write, whether it succeeded or not.
                    GetUsart();

                    break;
                    
                    
                case ENUM_COMMAND_DigiTHP.SET_DEBUGENABLE_PASSWORD:
                    if (commRespose.errorCode != 0)
                    {
                        String message = "设置解锁失败" + "\t" + commRespose.errorText;
                        SetCurrentStatus(message);
                    }
                    else
                    {
                        String message = "设置解锁成功" + "\t" + commRespose.errorText;
                        SetCurrentStatus(message);
                    }

                    // Once the unlock reply arrives, success or not, everything is read again.
                    RefreshDeviceParams();

                    break;

                case ENUM_COMMAND_DigiTHP.GET_DACCALIB:
                    if (commRespose.errorCode != 0)
                    {
                        SetCurrentStatus("读取输出校准数据失败" + "\t" + commRespose.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取输出校准数据成功" + "\t" + commRespose.errorText);

                        UInt16[] values = new UInt16[DigiTHPDataModel.MBR_DACCALIBIDX_NUM];
                        IList<DataUnion> mbRegValues = commRespose.data;

                        // Reply register i goes to arrayNudDacCalib[i], so the reply must not
                        // carry more registers than the array holds. Setting Value from a reply
                        // raises the spinner's ValueChanged when the value differs, and
                        // SetDacCalib sends nothing while updatingDacCalib is set.
                        updatingDacCalib = true;
                        try
                        {
                            for (int i = 0; i < mbRegValues.Count; i++)
                            {
                                DataUnion regValue = mbRegValues[i];
                                arrayNudDacCalib[i].Value = regValue.USHORT16_0;
                            }
                        }
                        finally
                        {
                            updatingDacCalib = false;
                        }

                    }

                    break;
                case ENUM_COMMAND_DigiTHP.SET_DACCALIB:
                    if (commRespose.errorCode != 0)
                    {
                        String message = "设置输出校准数据失败" + "\t" + commRespose.errorText;
                        MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }
                    else
                    {
                        String message = "设置输出校准数据成功" + "\t" + commRespose.errorText;
                        SetCurrentStatus(message);
                    }

                    // Reads all calibration registers back after each single-register write.
                    GetDacCalib();

                    break;

                case ENUM_COMMAND_DigiTHP.GET_DACMODE:
                    if (commRespose.errorCode != 0)
                    {
                        SetCurrentStatus("读取DAC输出模式失败" + "\t" + commRespose.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取DAC输出模式成功" + "\t" + commRespose.errorText);

                        IList<DataUnion> mbRegValues = commRespose.data;

                        UInt16 dacMode = mbRegValues[0].USHORT16_0;
                        // Exactly one of the three mode buttons is painted green; any code other
                        // than max or min counts as normal.
                        if(dacMode == DigiTHPDataModel.CONST_DACMODE_MAX)
                        {
                            buttonDacModeMax.BackColor = Color.Green;
                            buttonDacModeMin.BackColor = Color.Gray;
                            buttonDacModeNormal.BackColor = Color.Gray;
                        }
                        else if(dacMode == DigiTHPDataModel.CONST_DACMODE_MIN)
                        {
                            buttonDacModeMax.BackColor = Color.Gray;
                            buttonDacModeMin.BackColor = Color.Green;
                            buttonDacModeNormal.BackColor = Color.Gray;
                        }
                        else
                        {
                            buttonDacModeMax.BackColor = Color.Gray;
                            buttonDacModeMin.BackColor = Color.Gray;
                            buttonDacModeNormal.BackColor = Color.Green;
                        }
                        

                    }

                    break;
                case ENUM_COMMAND_DigiTHP.SET_DACMODE:
                    if (commRespose.errorCode != 0)
                    {
                        String message = "设置DAC输出模式失败" + "\t" + commRespose.errorText;
                        MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }
                    else
                    {
                        String message = "设置DAC输出模式成功" + "\t" + commRespose.errorText;
                        SetCurrentStatus(message);
                    }

                    // Reads the mode back so the button colours follow the device, not the click.
                    GetDacMode();

                    break;

                case ENUM_COMMAND_DigiTHP.GET_AQPARAMTYPE:
                    if (commRespose.errorCode != 0)
                    {
                        SetCurrentStatus("读取模拟输出配置失败" + "\t" + commRespose.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取模拟输出配置成功" + "\t" + commRespose.errorText);

                        // Register 0 holds the setting for analog channel 0 and register 1 the
                        // setting for channel 1.
                        UInt16 aqParamType = commRespose.data[0].USHORT16_0;
                        comboBoxAQParamType0.SelectedValue = (int)aqParamType;
                        aqParamType = commRespose.data[1].USHORT16_0;
                        comboBoxAQParamType1.SelectedValue = (int)aqParamType;
                        
                    }

                    break;
                case ENUM_COMMAND_DigiTHP.SET_AQPARAMTYPE:
                    if (commRespose.errorCode != 0)
                    {
                        String message = "设置模拟输出配置失败" + "\t" + commRespose.errorText;
                        MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }
                    else
                    {
                        String message = "设置模拟输出配置成功" + "\t" + commRespose.errorText;
                        MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }

                    // One read returns both channels, so both combo boxes are refreshed.
                    GetAQParamType();

                    break;
            }


        }


        /// 显示通讯参数
        private void setCommParams()
        {
            // Builds a one-line summary of the session parameters by finding the display name for
            // each stored numeric value in the Constant lists.
            String commProtocolText;
            String commBaudrateText;
            String commDatabitsText;
            String commParityText;
            String commStopbitsText;
            //显示通讯参数(地址，波特率，校验位形式，数据位，停止位等)
            byte modbusAddress = (byte)deviceCommParams.modbusAddress;
            String commPort = deviceCommParams.commPort;

            // Reused by every lookup below; each loop leaves it on the entry where it stopped.
            DataItem dataItem=null;
                    
            // Linear search by value, stopping at the first entry that matches.
            for (int i = 0; i < Constant.commBaudrate.Count; i++)
            {
                dataItem = (DataItem)Constant.commBaudrate[i];
                if (dataItem.value == deviceCommParams.commBaudrate)
                {
                    break;
                }
            }
            commBaudrateText = dataItem.name;


            for (int i = 0; i < Constant.commProtocol.Count; i++)
            {
                dataItem = (DataItem)Constant.commProtocol[i];
                if (dataItem.value == deviceCommParams.commProtocol)
                {
                    break;
                }
            }
            commProtocolText = dataItem.name;


            for (int i = 0; i < Constant.commDatabits.Count; i++)
            {
                dataItem = (DataItem)Constant.commDatabits[i];
                if (dataItem.value == deviceCommParams.commDatabits)
                {
                    break;
                }
            }
            commDatabitsText = dataItem.name;

            for (int i = 0; i < Constant.commParity.Count; i++)
            {
                dataItem = (DataItem)Constant.commParity[i];
                // Parity and stop bits are stored as enums, so they are cast to int before being
                // compared with the list values.
                if (dataItem.value == (int)deviceCommParams.commParity)
                {
                    break;
                }
            }
            commParityText = dataItem.name;

            for (int i = 0; i < Constant.commStopbits.Count; i++)
            {
                dataItem = (DataItem)Constant.commStopbits[i];
                if (dataItem.value == (int)deviceCommParams.commStopbits)
                {
                    break;
                }
            }
            commStopbitsText = dataItem.name;

            // The resource format string takes seven arguments in this order: address, protocol,
            // port, baud rate, data bits, parity, stop bits.
            String commParamsText = String.Format(Resources.ResourceManager.GetString("INFO_DEVICE_COMM_INFO"),
                modbusAddress,
                commProtocolText,
                commPort,
                commBaudrateText,
                commDatabitsText,
                commParityText,
                commStopbitsText);
            this.textBoxCommParams.Text = commParamsText;
        }

        /// 读取设备厂家信息
        private void buttonGetDeviceInfo_Click(object sender, EventArgs e)
        {
            // Refuses with a message when no session is running, because GetDeviceInfo
            // dereferences commService.
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.GetDeviceInfo();
        }

        /// <summary>
        /// Queues a read of the device name and version; the reply is decoded in the
        /// GET_DEVICE_NAMEVERSION case of Message.
        /// </summary>
        private void GetDeviceInfo()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiTHP.GET_DEVICE_NAMEVERSION;

            // Queues the request only; the reply arrives asynchronously through Message.
            this.commService.AddUserRequest(commRequest);
        }

        /// 读取模块信息
        private void buttonGetModInfo_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.GetModInfo();
        }

        private void GetModInfo()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiTHP.GET_MODINFO;

            this.commService.AddUserRequest(commRequest);
        }


        /// 读取Usart配置
        private void buttonGetUsart_Click(object sender, EventArgs e)
        {

            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.GetUsart();
        }

        private void GetUsart()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiTHP.GET_USART;

            this.commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Unlike most reads here, this goes through AddCommonRequest; Message has no case for its
        /// reply.
        /// </summary>
        private void GetUsartAddressSwitch()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiTHP.GET_USARTADDRESSSWITCH;

            this.commService.AddCommonRequest(commRequest);
        }

        /// 设置Usart配置
        private void buttonSetUsart_Click(object sender, EventArgs e)
        {
            // Reads every field, checks the ranges and only then queues one write; any early
            // return drops the partly built request, so nothing is sent.
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiTHP.SET_USART;
            // Registers are appended to the request's own list in the same order the GET_USART
            // case reads them.
            IList<DataUnion> regValues = commRequest.data;

            ushort value = 0;

            try
            {
                // Parsing with ushort rejects negative, non-numeric and too-large text (over
                // 65535); any such error shows the input-error message.
                value = ushort.Parse(textBoxUsartAddress.Text.Trim());
            }
            catch (Exception ex)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }

            DataUnion mbRegValue;
            mbRegValue = new DataUnion();
            mbRegValue.USHORT16_0 = value;
            regValues.Add(mbRegValue);

            if (comboBoxUsartBaudrate.SelectedValue == null || comboBoxUsartProtocol.SelectedValue == null || comboBoxUsartParity.SelectedValue == null || comboBoxUsartDataBits.SelectedValue == null || comboBoxUsartStopBits.SelectedValue == null)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            // SelectedValue is unboxed as int and narrowed to ushort, so each serial combo box
            // must have a selection.
            value = (ushort)(int)comboBoxUsartBaudrate.SelectedValue;
            mbRegValue = new DataUnion();
            mbRegValue.USHORT16_0 = value;
            regValues.Add(mbRegValue);

            value = (ushort)(int)comboBoxUsartProtocol.SelectedValue;
            mbRegValue = new DataUnion();
            mbRegValue.USHORT16_0 = value;
            regValues.Add(mbRegValue);


            value = (ushort)(int)comboBoxUsartParity.SelectedValue;
            mbRegValue = new DataUnion();
            mbRegValue.USHORT16_0 = value;
            regValues.Add(mbRegValue);

            value = (ushort)(int)comboBoxUsartDataBits.SelectedValue;
            mbRegValue = new DataUnion();
            mbRegValue.USHORT16_0 = value;
            regValues.Add(mbRegValue);

            value = (ushort)(int)comboBoxUsartStopBits.SelectedValue;
            mbRegValue = new DataUnion();
            mbRegValue.USHORT16_0 = value;
            regValues.Add(mbRegValue);

            // Response delay must parse as ushort and be at most 250; for example 300 shows the
            // response-delay message and nothing is sent.
            try
            {
                value = ushort.Parse(textBoxUsartResponseDelay.Text.Trim());
                if(value > 250)
                {
                    MessageBox.Show(Resources.ResourceManager.GetString("VALIDATE_RESPONSEDELAY"));
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            mbRegValue = new DataUnion();
            mbRegValue.USHORT16_0 = value;
            regValues.Add(mbRegValue);

            try
            {
                // The active output interval follows the same 0 to 250 rule, with its own message.
                value = ushort.Parse(textBoxUsartActiveOutputInterval.Text.Trim());
                if (value > 250)  
                {
                    MessageBox.Show(Resources.ResourceManager.GetString("VALIDATE_ACTIVEOUTPUTINTERVAL"));
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            mbRegValue = new DataUnion();
            mbRegValue.USHORT16_0 = value;
            regValues.Add(mbRegValue);


            // Queued only once all eight registers have passed their checks.
            this.commService.AddUserRequest(commRequest);
        }

        private void buttonFillModInfo_Click(object sender, EventArgs e)
        {
            FillModInfo();
        }


        /// <summary>
        /// Fills date and time from the local clock in the forms SetModInfo parses, then advances
        /// the serial number by one.
        /// </summary>
        private void FillModInfo()
        {
            DateTime now = DateTime.Now;
            textBoxDeviceManuDate.Text = String.Format("{0}-{1}-{2}", now.Year, now.Month, now.Day);
            textBoxDeviceManuTime.Text = String.Format("{0}:{1}", now.Hour, now.Minute);

            String serNoText = textBoxDeviceSerNo.Text.Trim();
            // An empty serial becomes 1068 before the increment, so 1069 is shown.
            if(serNoText.Equals(""))
            {
                textBoxDeviceSerNo.Text = serNoText = "1068";   //设置为1068
            }
            try
            {
                // The text is parsed as ushort but the incremented value is held in an int.
                int serNo = ushort.Parse(serNoText);
                serNo++;
                textBoxDeviceSerNo.Text = serNo.ToString();
            }
            catch (Exception ex)
            {
                // When parsing fails, 1068 is shown with no increment.
                textBoxDeviceSerNo.Text = serNoText = "1068";   //设置为1068
            }
        }

        private void buttonSetModInfo_Click(object sender, EventArgs e)
        {
            SetModInfo();
        }

        /// <summary>
        /// Packs the manufacture date, time and serial number into four registers in the same
        /// layout the GET_MODINFO case decodes.
        /// </summary>
        private void SetModInfo()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiTHP.SET_MODINFO;
            IList<DataUnion> regValues = commRequest.data;

            // Expects the year-month-day form written by the GET_MODINFO case and FillModInfo,
            // split on '-'.
            String dateText = textBoxDeviceManuDate.Text.Trim();
            String[] dateArray = dateText.Split('-');

            ushort dateYear = ushort.Parse(dateArray[0]);
            ushort dateMonth = ushort.Parse(dateArray[1]);
            ushort dateDay = ushort.Parse(dateArray[2]);

            String timeText = textBoxDeviceManuTime.Text.Trim();
            // The time is expected as hour:minute, split on ':'.
            String[] timeArray = timeText.Split(':');

            ushort time0 = ushort.Parse(timeArray[0]);
            ushort time1 = ushort.Parse(timeArray[1]);

            ushort serNo = ushort.Parse(textBoxDeviceSerNo.Text.Trim());

            DataUnion mbRegValue;
            mbRegValue = new DataUnion();

            mbRegValue.USHORT16_0 = dateYear;
           
            regValues.Add(mbRegValue);

            mbRegValue = new DataUnion();
            // Month goes in the high byte and day in the low byte: month 7, day 9 gives 7*256+9 =
            // 1801.
            mbRegValue.USHORT16_0 = (ushort)(dateMonth * 256 + dateDay);
            regValues.Add(mbRegValue);


            mbRegValue = new DataUnion();
            // Hour high and minute low: 14:30 gives 3614.
            mbRegValue.USHORT16_0 = (ushort)(time0 * 256 + time1);
            regValues.Add(mbRegValue);

            mbRegValue = new DataUnion();
            mbRegValue.USHORT16_0 = serNo;
            regValues.Add(mbRegValue);


            // Queued as one request carrying four registers.
            this.commService.AddUserRequest(commRequest);
        }

        /// 读取主要检测值
        private void buttonGetChnlParams_Click(object sender, EventArgs e)
        {

            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.RefreshDeviceParams();
        }

        /// <summary>
        /// Asks the service to stop, then drops the reference; from then on IsRunning is false and
        /// the request methods must not be reached.
        /// </summary>
        public void Stop()
        {
            if (commService != null)
            {
                commService.RequestStop();
            }
            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            // Clearing the parameters means the next start takes the global selection or shows the
            // dialog again.
            deviceCommParams = null;

            

            this.progressBar.Style = ProgressBarStyle.Blocks;

            commService = null;
        }

        /// <summary>
        /// True exactly when a service object is held; it does not check whether the worker thread
        /// is still alive.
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

        /// <summary>
        /// Returns the .NET control that has keyboard focus on the calling thread, or null when no
        /// window has focus.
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



        /// 读取主要值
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
        /// Requests the measured values (GET_MEASVALUE) through AddCommonRequest; the
        /// reply is shown in the GET_MEASVALUE case.
        /// </summary>
        private void GetMSV()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiTHP.GET_MEASVALUE;

            this.commService.AddCommonRequest(commRequest);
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

        /// <summary>
        /// Sends the fixed unlock words from DigiTHPDataModel; the reply makes Message refresh all
        /// parameters.
        /// </summary>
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
        /// Two constant registers are sent in order, the first then the second.
        /// </summary>
        private void SetDebugEnablePassword()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiTHP.SET_DEBUGENABLE_PASSWORD;
            IList<DataUnion> regValues = commRequest.data;

            DataUnion mbRegValue;
            mbRegValue = new DataUnion();
            mbRegValue.USHORT16_0 = DigiTHPDataModel.DEBUGENABLE_PASSWORD1;
            regValues.Add(mbRegValue);

            mbRegValue = new DataUnion();
            mbRegValue.USHORT16_0 = DigiTHPDataModel.DEBUGENABLE_PASSWORD2;
            regValues.Add(mbRegValue);


            this.commService.AddUserRequest(commRequest);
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
        /// Requires a running session, because commService is dereferenced without a check.
        /// </summary>
        private void GetSensorType()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiTHP.GET_SENSORTYPE;

            this.commService.AddUserRequest(commRequest);
        }

        private void buttonSetSensorType_Click(object sender, EventArgs e)
        {
            SetSensorType();
        }

        /// <summary>
        /// Sends the selected sensor-type value as one register; the reply triggers a read-back.
        /// </summary>
        private void SetSensorType()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiTHP.SET_SENSORTYPE;
            IList<DataUnion> regValues = commRequest.data;

            DataUnion mbRegValue;
            if (comboBoxSensorType.SelectedValue == null)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            mbRegValue = new DataUnion();
            // Unboxes SelectedValue as int, so a type must be selected.
            mbRegValue.USHORT16_0 = (ushort)(int)comboBoxSensorType.SelectedValue;
            regValues.Add(mbRegValue);

            this.commService.AddUserRequest(commRequest);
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
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiTHP.GET_OUTPUTTYPE;

            this.commService.AddUserRequest(commRequest);
        }

        private void buttonSetOutputType_Click(object sender, EventArgs e)
        {
            SetOutputType();
        }

        /// <summary>
        /// Same pattern as SetSensorType, for the output type; the read-back also resets which
        /// calibration spinners are enabled.
        /// </summary>
        private void SetOutputType()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiTHP.SET_OUTPUTTYPE;
            IList<DataUnion> regValues = commRequest.data;

            DataUnion mbRegValue;
            if (comboBoxOutputType.SelectedValue == null)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            mbRegValue = new DataUnion();
            mbRegValue.USHORT16_0 = (ushort)(int)comboBoxOutputType.SelectedValue;
            regValues.Add(mbRegValue);

            this.commService.AddUserRequest(commRequest);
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

        /// <summary>
        /// Requires a running session, like the other Get methods.
        /// </summary>
        private void GetMSUpperRange()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiTHP.GET_MSUPPERRANGE;

            this.commService.AddUserRequest(commRequest);
        }

        private void buttonSetMSUpperRange_Click(object sender, EventArgs e)
        {
            SetMSUpperRange();
        }

        /// <summary>
        /// Sends the selected upper-range value as one register and reads it back when the reply
        /// arrives.
        /// </summary>
        private void SetMSUpperRange()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiTHP.SET_MSUPPERRANGE;
            IList<DataUnion> regValues = commRequest.data;

            DataUnion mbRegValue;
            if (comboBoxMSUpperRange.SelectedValue == null)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            mbRegValue = new DataUnion();
            mbRegValue.USHORT16_0 = (ushort)(int)comboBoxMSUpperRange.SelectedValue;
            regValues.Add(mbRegValue);

            this.commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Queues three separate writes in this order; each checks IsRunning on its own, so with no
        /// session three messages appear. Each reply triggers its own read-back.
        /// </summary>
        private void buttonSetAll1_Click(object sender, EventArgs e)
        {
            SetSensorType();
            SetOutputType();
            SetMSUpperRange();
        }

        private void UCDigiTHP_KeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Each change of a spinner immediately writes that one register, so stepping by arrows
        /// sends one write per step; values set by the GET_DACCALIB reply send nothing. The
        /// decimal value is truncated to UInt16 and the designer caps it at 4095.
        /// </summary>
        private void nudVLOT_ValueChanged(object sender, EventArgs e)
        {
            UInt16 value = (UInt16)nudVLOT.Value;
            this.SetDacCalib(DigiTHPDataModel.MBR_DACCALIBIDX_VLOT, value);
        }

        private void nudVHIT_ValueChanged(object sender, EventArgs e)
        {
            UInt16 value = (UInt16)nudVHIT.Value;
            this.SetDacCalib(DigiTHPDataModel.MBR_DACCALIBIDX_VHIT, value);
        }

        private void nudVLOM_ValueChanged(object sender, EventArgs e)
        {
            UInt16 value = (UInt16)nudVLOM.Value;
            this.SetDacCalib(DigiTHPDataModel.MBR_DACCALIBIDX_VLOM, value);
        }

        private void nudVHIM_ValueChanged(object sender, EventArgs e)
        {
            UInt16 value = (UInt16)nudVHIM.Value;
            this.SetDacCalib(DigiTHPDataModel.MBR_DACCALIBIDX_VHIM, value);
        }

        private void nudILOT_ValueChanged(object sender, EventArgs e)
        {
            UInt16 value = (UInt16)nudILOT.Value;
            this.SetDacCalib(DigiTHPDataModel.MBR_DACCALIBIDX_ILOT, value);
        }

        private void nudIHIT_ValueChanged(object sender, EventArgs e)
        {
            UInt16 value = (UInt16)nudIHIT.Value;
            this.SetDacCalib(DigiTHPDataModel.MBR_DACCALIBIDX_IHIT, value);
        }

        private void nudILOM_ValueChanged(object sender, EventArgs e)
        {
            UInt16 value = (UInt16)nudILOM.Value;
            this.SetDacCalib(DigiTHPDataModel.MBR_DACCALIBIDX_ILOM, value);
        }

        private void nudIHIM_ValueChanged(object sender, EventArgs e)
        {
            UInt16 value = (UInt16)nudIHIM.Value;
            this.SetDacCalib(DigiTHPDataModel.MBR_DACCALIBIDX_IHIM, value);
        }

        /// <summary>
        /// Writes one calibration register: startReference selects the register index from
        /// DigiTHPDataModel and the data holds the single value.
        /// </summary>
        private void SetDacCalib(UInt16 dacCalibRegister, UInt16 value)
        { 
            if (updatingDacCalib)
            {
                return;
            }
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiTHP.SET_DACCALIB;
            // The register to write is chosen by this index, not by the position in the data list.
            commRequest.startReference = dacCalibRegister;
            IList<DataUnion> regValues = commRequest.data;

            DataUnion mbRegValue;
            mbRegValue = new DataUnion();
            mbRegValue.USHORT16_0 = value;
            regValues.Add(mbRegValue);

            this.commService.AddUserRequest(commRequest);
        }


        private void buttonGetDacCalib(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.GetDacCalib();
        }

        /// <summary>
        /// Reads all calibration registers in one request; the reply fills arrayNudDacCalib by
        /// position.
        /// </summary>
        private void GetDacCalib()
        { 
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiTHP.GET_DACCALIB;

            this.commService.AddUserRequest(commRequest);
        }

        private void buttonDacModeMax_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.SetDacMode(DigiTHPDataModel.CONST_DACMODE_MAX);
        }

        private void buttonDacModeMin_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.SetDacMode(DigiTHPDataModel.CONST_DACMODE_MIN);
        }

        private void buttonDacModeNormal_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.SetDacMode(DigiTHPDataModel.CONST_DACMODE_NORMAL);
        }

        /// <summary>
        /// Sends one of the three mode constants as a single register; the reply triggers
        /// GetDacMode, which repaints the buttons.
        /// </summary>
        private void SetDacMode(UInt16 dacMode)
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiTHP.SET_DACMODE;
            IList<DataUnion> regValues = commRequest.data;

            DataUnion mbRegValue;
            mbRegValue = new DataUnion();
            mbRegValue.USHORT16_0 = dacMode;
            regValues.Add(mbRegValue);

            this.commService.AddUserRequest(commRequest);
        } 

        /// <summary>
        /// Reads the current DAC mode; the reply colours the three mode buttons.
        /// </summary>
        private void GetDacMode()
        { 
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiTHP.GET_DACMODE;

            this.commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Writes channel 0 and then channel 1 as two requests, each followed by its own read-back
        /// of both channels.
        /// </summary>
        private void buttonSetAll2_Click(object sender, EventArgs e)
        {
            if (comboBoxAQParamType0.SelectedValue == null || comboBoxAQParamType1.SelectedValue == null)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            int value = (int)comboBoxAQParamType0.SelectedValue;
            this.SetAQParamType(0, value);

            value = (int)comboBoxAQParamType1.SelectedValue;
            this.SetAQParamType(1, value);
        }

        private void buttonGetAqParamType0_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetAQParamType();
        }

        /// <summary>
        /// One read returns the settings of both analog channels.
        /// </summary>
        private void GetAQParamType()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiTHP.GET_AQPARAMTYPE;

            this.commService.AddUserRequest(commRequest);
        }

        private void buttonSetAqParamType0_Click(object sender, EventArgs e)
        {
            if (comboBoxAQParamType0.SelectedValue == null)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            int value = (int)comboBoxAQParamType0.SelectedValue;
            SetAQParamType(0, value);
        }

        private void buttonGetAqParamType1_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetAQParamType();
        }

        private void buttonSetAqParamType1_Click(object sender, EventArgs e)
        {
            if (comboBoxAQParamType1.SelectedValue == null)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            int value = (int)comboBoxAQParamType1.SelectedValue;
            SetAQParamType(1, value);
        }

        /// <summary>
        /// Writes one analog channel's setting: the channel number goes in the request's channel
        /// field and the value in a single register.
        /// </summary>
        private void SetAQParamType(int chnl, int value)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiTHP.SET_AQPARAMTYPE;
            // Only 0 and 1 are passed by the handlers here, matching the two combo boxes.
            commRequest.channel = chnl;
            IList<DataUnion> regValues = commRequest.data;

            DataUnion mbRegValue;
            mbRegValue = new DataUnion();
            mbRegValue.USHORT16_0 = (ushort)value;
            regValues.Add(mbRegValue);

            this.commService.AddUserRequest(commRequest);
        }
    }
}
