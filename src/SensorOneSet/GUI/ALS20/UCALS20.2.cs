/*
 * Drives a Windows Forms panel that configures one sensor over a serial link. Starting a session
 * builds a CommSrviceALS20 from the chosen port parameters and runs its DoWork loop on a separate
 * thread. Each button or edit becomes a CommRequest with a command code and, for writes, a list of
 * 16-bit DataUnion values, queued through AddUserRequest or AddCommonRequest. The worker raises
 * MessageSend with each CommResponse, and the handler marshals it to the UI thread with Invoke,
 * where Message switches on the command, colours the status box and fills the matching controls.
 * Most write replies queue the matching read right away, so the panel shows what the device
 * reports rather than what was typed. The commService field holds the session: it is non-null only
 * between a start and Stop, and IsRunning reports just that.
 */
using System;
using Com.DrasaRen.SensorOneSet.Common;
using System.Threading;
using System.Windows.Forms;

using System.Collections.Generic;

using System.Drawing;



using System.Runtime.InteropServices;



using System.Globalization;




namespace Com.DrasaRen.SensorOneSet.GUI.ALS20
{
    public partial class UCALS20 : UserControl, ICommController
    {
        /// <summary>
        /// The four DAC calibration spinners in the order VLOT, VHIT, ILOT, IHIT. GET_DACCALIB
        /// writes response item i into element i, so this order must match the order in which the
        /// device returns those registers.
        /// </summary>
        private NumericUpDown[] arrayNudDacCalib;
        /// <summary>
        /// Raised while GET_DACCALIB copies device values into the spinners. The ValueChanged
        /// handlers reach SetDacCalib, which then returns early instead of writing each value
        /// straight back to the device.
        /// </summary>
        private bool updatingDacCalib = false;
        #region 私有变量
        /// <summary>
        /// Port settings for the current session. Both this public field and the DeviceCommParams
        /// property expose it, but only the property setter refreshes the parameter text box. Stop
        /// sets it back to null.
        /// </summary>
        public DeviceCommParams deviceCommParams = null;
        /// <summary>
        /// The live communication service. It is non-null from a successful start until Stop, and
        /// every request helper dereferences it.
        /// </summary>
        CommSrviceALS20 commService = null;
        #endregion
        #region 构造函数
        public UCALS20()
        {
            // InitializeComponent creates all designer controls, so it must run before anything
            // touches them. Registration with the shared CommPortManager follows it.
            InitializeComponent();
            CommPortManager.GetInstance().AddCloseableWindow(this);
        }
        #endregion

        #region 属性
        public DeviceCommParams DeviceCommParams
        {
            get { return this.deviceCommParams; }
            // Assigning the property also rewrites textBoxCommParams through setCommParams, which
            // reads the fields of the new value.
            set { this.deviceCommParams = value; setCommParams(); }
        }
        #endregion

        private void buttonStartComm_Click(object sender, EventArgs e)
        {
            // Any controllers registered with CommPortManager are stopped before this session
            // opens its own.
            CommPortManager.GetInstance().StopAllCommController();
            // Parameters chosen elsewhere are taken once and the global slot is then cleared. A
            // later start without a new selection therefore falls back to the parameter dialog.
            deviceCommParams = GlobalData.SelectedDeviceCommParams;
            GlobalData.SelectedDeviceCommParams = null;
            if (deviceCommParams == null)
            {
                FormDeviceCommParams formDeviceCommParams = new FormDeviceCommParams();
                // A cancelled dialog aborts the start: no service is created and the buttons keep
                // their state.
                if (DialogResult.OK == formDeviceCommParams.ShowDialog())
                {
                    deviceCommParams = formDeviceCommParams.deviceCommParams;
                    this.setCommParams();
                }
                else
                {
                    return;
                }
            }
            // The handler is attached before the thread starts, so any message DoWork raises finds
            // a subscriber.
            commService = new CommSrviceALS20(deviceCommParams);
            commService.MessageSend += new CommSrviceALS20.MessageEventHandler(_subthread_MessageSend);
            Thread new_thread = new Thread(new ThreadStart(commService.DoWork));
            // The language setting picks the worker thread's UI culture. The CN index gives zh-CN
            // and any other index gives en-US, and that culture governs resource lookups made on
            // that thread.
            int idx = Properties.Settings.Default.LANGUAGE_IDX;
            if (idx == (int)ENUM_LANGUAGE.CN)
            {
                new_thread.CurrentUICulture = new CultureInfo("zh-CN");
            }
            else
            {
                new_thread.CurrentUICulture = new CultureInfo("en-US");
            }
            new_thread.Name = "CommServiceALS20";
            new_thread.Start();
            while (!new_thread.IsAlive) ;
            // The initial reads are queued only after the spin loop above sees the thread alive.
            RefreshDeviceParams();
            // Start is disabled and Stop enabled while the session runs. Stop reverses both and
            // sets the progress bar back to Blocks.
            buttonStartComm.Enabled = false;
            buttonStopComm.Enabled = true;
            progressBar.Style = ProgressBarStyle.Marquee;
        }

        /// <summary>
        /// Queues four reads in a fixed order. Each reply arrives later through Message, so the
        /// fields fill in asynchronously. The measured value goes through AddCommonRequest, while
        /// the other three use AddUserRequest.
        /// </summary>
        private void RefreshDeviceParams()
        {
            GetModInfo();
            GetDeviceInfo();
            GetUsart();
            GetMSV();
        }

        private void buttonStopComm_Click(object sender, EventArgs e)
        {
            Stop();
        }

        private void UCALS20_Load(object sender, EventArgs e)
        {
            // 初始化通讯参数
            this.comboBoxUsartProtocol.DataSource = ALS20DataModel.commProtocol;
            // The display and value members name properties of the data model's list items. The
            // value side is what GET_USART selects and what SET_USART sends.
            this.comboBoxUsartProtocol.DisplayMember = "Name";
            this.comboBoxUsartProtocol.ValueMember = "Value";
            this.comboBoxUsartBaudrate.DataSource = ALS20DataModel.commBaudrate;
            this.comboBoxUsartBaudrate.DisplayMember = "Name";
            this.comboBoxUsartBaudrate.ValueMember = "Value";
            this.comboBoxUsartDataBits.DataSource = ALS20DataModel.commDatabits;
            this.comboBoxUsartDataBits.DisplayMember = "Name";
            this.comboBoxUsartDataBits.ValueMember = "Value";
            // Data bits, parity and stop bits start with no selection, so nothing shows until the
            // device reports its settings. Protocol and baudrate are not reset and keep whatever
            // item the binding selects.
            this.comboBoxUsartDataBits.SelectedIndex = -1;
            this.comboBoxUsartParity.DataSource = ALS20DataModel.commParity;
            this.comboBoxUsartParity.DisplayMember = "Name";
            this.comboBoxUsartParity.ValueMember = "Value";
            this.comboBoxUsartParity.SelectedIndex = -1;
            this.comboBoxUsartStopBits.DataSource = ALS20DataModel.commStopbits;
            this.comboBoxUsartStopBits.DisplayMember = "Name";
            this.comboBoxUsartStopBits.ValueMember = "Value";
            this.comboBoxUsartStopBits.SelectedIndex = -1;

            // 初始化传感器类型、输出类型、最大含水量

            this.comboBoxSensorType.DataSource = ALS20DataModel.sensorType;
            this.comboBoxSensorType.DisplayMember = "Name";
            this.comboBoxSensorType.ValueMember = "Value";
            // The factory combos likewise start empty until a GET_SENSORTYPE, GET_OUTPUTTYPE or
            // GET_MSUPPERRANGE reply selects a value.
            this.comboBoxSensorType.SelectedIndex = -1;
            this.comboBoxOutputType.DataSource = ALS20DataModel.outputType;
            this.comboBoxOutputType.DisplayMember = "Name";
            this.comboBoxOutputType.ValueMember = "Value";
            this.comboBoxOutputType.SelectedIndex = -1;
            this.comboBoxMSUpperRange.DataSource = ALS20DataModel.msUpperRange;
            this.comboBoxMSUpperRange.DisplayMember = "Name";
            this.comboBoxMSUpperRange.ValueMember = "Value";
            this.comboBoxMSUpperRange.SelectedIndex = -1;
            // 初始化控件状态
            this.buttonStartComm.Enabled = true;
            this.buttonStopComm.Enabled = false;
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Blocks;
            // The factory configuration group starts hidden.
            this.groupBoxFactoryConfig.Visible = false;




            // The manufacturing date, time and serial fields are disabled, and their fill and
            // write buttons are hidden. Module info can then only be read from the device and
            // displayed.
            textBoxDeviceManuDate.Enabled = false;
            textBoxDeviceManuTime.Enabled = false;
            textBoxDeviceSerNo.Enabled = false;
            buttonFillModInfo.Visible = false;
            buttonSetModInfo.Visible = false;


           
            // A GET_OUTPUTTYPE reply later enables the pair of spinners that fits the reported
            // output type.
            arrayNudDacCalib = new NumericUpDown[] { nudVLOT, nudVHIT, nudILOT, nudIHIT };
            for (int i = 0; i < arrayNudDacCalib.Length; i++)
            {
                arrayNudDacCalib[i].Enabled = false; //在相关指令返回后，再使能
            }



        }

        /// <summary>
        /// subthread
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _subthread_MessageSend(object sender, MessageEventArgs e)
        {

            // Raised on the worker thread, so the response is handed to Message on the UI thread.
            // Invoke blocks the worker until Message returns, including any modal MessageBox it
            // opens.
            try
            {
                MessageHandler messageHandler = new MessageHandler(Message);
               
                // Any exception from Invoke or from Message is caught and dropped, for example
                // when the control's handle is gone. It therefore never propagates back to the
                // code that raised MessageSend.
                this.Invoke(messageHandler, e); // send message to mailthread
            }
            catch (System.Exception ex)
            {
            }

        }

        /// <summary>
        /// Stamps the text with the local time, shows it in the status box and then repeats it in a
        /// modal box. On the response path this keeps the worker blocked until the user closes the
        /// box.
        /// </summary>
        private void SetCurrentStatusAndShowMessage(string message)
        {
            this.textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
            MessageBox.Show(this.textBoxCurrentStatus.Text);
        }
        /// <summary>
        /// The same timestamped status line without a modal box. Reads and most write replies use
        /// it.
        /// </summary>
        private void SetCurrentStatus(string message)
        {
            this.textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
        }

        /// <summary>
        /// Runs on the UI thread for each CommResponse. Each case reports success or failure text
        /// and, on success, unpacks the data list into controls.
        /// </summary>
        public void Message(MessageEventArgs e)
        {
            CommResponse commResponse = e.commRespose;
            // The command byte is cast back to the ALS20 command enumeration to choose the case.
            ENUM_COMMAND_ALS20 command = (ENUM_COMMAND_ALS20)commResponse.command;
            // The colour is set before the switch, so a command with no case still turns the box
            // red or green.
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
                case ENUM_COMMAND_ALS20.GET_MEASVALUE:
                    if (commResponse.errorCode != 0)
                    {
                        // Measured-value texts come from the shared resources, while the
                        // over-range and sensor labels use the ALS20 resources.
                        string msg = Properties.Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_FAIL");
                        SetCurrentStatus(msg + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        ushort commFaultBit = (ushort)commResponse.data[0].SHORT16_0;
                        ushort block1_4MeasValue = (ushort)commResponse.data[1].SHORT16_0;
                        // The reading spans two registers, with data[0] as the high word and
                        // data[1] as the low word. For example, 0x0001 and 0x86A0 give 65536 +
                        // 34464 = 100000. The result is displayed through a float conversion.
                        uint msvLux = (uint)commFaultBit << 16 | block1_4MeasValue;
                        this.textBoxMSVLux.Text = ((float)msvLux).ToString();
                        // The third register is a bit field tested bit by bit. Bit 0 marks
                        // over-range and bit 1 a sensor error, so 3 turns both labels yellow and 0
                        // leaves both grey.
                        short validateResult = commResponse.data[2].SHORT16_0;
                        if ((validateResult & 0x01) != 0)
                        {
                            labelOverRange.Text = Properties.ResourcesALS20.ResourceManager.GetString("VALIDATE_OVERRANGE_YES");
                            labelOverRange.BackColor = Color.Yellow;
                        }
                        else
                        {
                            labelOverRange.Text = Properties.ResourcesALS20.ResourceManager.GetString("VALIDATE_OVERRANGE_NO");
                            labelOverRange.BackColor = Color.LightGray;
                        }
                        if ((validateResult & 0x02) != 0)
                        {
                            labelSensorError.Text = Properties.ResourcesALS20.ResourceManager.GetString("VALIDATE_SENSOR_ERROR");
                            labelSensorError.BackColor = Color.Yellow;
                        }
                        else
                        {
                            labelSensorError.Text = Properties.ResourcesALS20.ResourceManager.GetString("VALIDATE_SENSOR_OK");
                            labelSensorError.BackColor = Color.LightGray;
                        }

                       

                        SetCurrentStatus(Properties.Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_OK") + "\t" + commResponse.errorText);
                    }
                    break;



                case ENUM_COMMAND_ALS20.GET_SENSORTYPE:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取传感器类型失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取传感器类型成功" + "\t" + commResponse.errorText);
                        ushort sensorTypeValue = commResponse.data[0].USHORT16_0;
                        // The register is widened to int so it matches the combo's int values. A
                        // value absent from the list leaves no item selected.
                        comboBoxSensorType.SelectedValue = (int)sensorTypeValue;
                    }
                    break;

                // Each write reply shows a modal box and status text whatever the outcome, then
                // queues the matching read. The combo then shows what the device holds after the
                // attempt.
                case ENUM_COMMAND_ALS20.SET_SENSORTYPE:
                    if (commResponse.errorCode != 0)
                    {
                        string msg = "设置传感器类型失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(msg);
                        SetCurrentStatus(msg);
                    }
                    else
                    {
                        string msg = "设置传感器类型成功" + "\t" + commResponse.errorText;
                        MessageBox.Show(msg);
                        SetCurrentStatus(msg);
                    }
                    GetSensorType();
                    break;

                case ENUM_COMMAND_ALS20.GET_OUTPUTTYPE:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取输出类型失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取输出类型成功" + "\t" + commResponse.errorText);
                        int outputIdx = commResponse.data[0].USHORT16_0;
                        comboBoxOutputType.SelectedValue = outputIdx;
                        // Voltage output types enable only the voltage spinners and current types
                        // only the current spinners. RS485 alone disables all four, and any other
                        // value leaves the spinners as they were.
                        if ((outputIdx == ALS20DataModel.CONST_OUTPUTTYPE_U)
                            || (outputIdx == ALS20DataModel.CONST_OUTPUTTYPE_U_RS485))
                        {
                            nudVLOT.Enabled = true;
                            nudVHIT.Enabled = true;
                            nudILOT.Enabled = false;
                            nudIHIT.Enabled = false;
                        }
                        if ((outputIdx == ALS20DataModel.CONST_OUTPUTTYPE_I)
                            || (outputIdx == ALS20DataModel.CONST_OUTPUTTYPE_I_RS485))
                        {
                            nudVLOT.Enabled = false;
                            nudVHIT.Enabled = false;
                            nudILOT.Enabled = true;
                            nudIHIT.Enabled = true;
                        }
                        if (outputIdx == ALS20DataModel.CONST_OUTPUTTYPE_RS485)
                        {
                            nudVLOT.Enabled = false;
                            nudVHIT.Enabled = false;
                            nudILOT.Enabled = false;
                            nudIHIT.Enabled = false;
                        }
                    }
                    break;

                case ENUM_COMMAND_ALS20.SET_OUTPUTTYPE:
                    if (commResponse.errorCode != 0)
                    {
                        string msg = "设置输出类型失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(msg);
                        SetCurrentStatus(msg);
                    }
                    else
                    {
                        string msg = "设置输出类型成功" + "\t" + commResponse.errorText;
                        MessageBox.Show(msg);
                        SetCurrentStatus(msg);
                    }
                    // Re-reading the output type also re-applies the spinner enabling from the
                    // GET_OUTPUTTYPE case.
                    GetOutputType();
                    break;

                case ENUM_COMMAND_ALS20.GET_MSUPPERRANGE:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取最大含水量失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取最大含水量成功" + "\t" + commResponse.errorText);
                        ushort msUpperRangeValue = commResponse.data[0].USHORT16_0;
                        comboBoxMSUpperRange.SelectedValue = (int)msUpperRangeValue;
                    }
                    break;

                case ENUM_COMMAND_ALS20.SET_MSUPPERRANGE:
                    if (commResponse.errorCode != 0)
                    {
                        string msg = "设置最大含水量失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(msg);
                        SetCurrentStatus(msg);
                    }
                    else
                    {
                        string msg = "设置最大含水量成功" + "\t" + commResponse.errorText;
                        MessageBox.Show(msg);
                        SetCurrentStatus(msg);
                    }
                    // The read-back runs after both success and failure, as in the other write
                    // cases.
                    GetMSUpperRange();
                    break;

                case ENUM_COMMAND_ALS20.GET_FACTORYRAWAD:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取工厂原始照度失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取工厂原始照度成功" + "\t" + commResponse.errorText);
                        ushort u1 = commResponse.data[0].USHORT16_0;
                        ushort u2 = commResponse.data[1].USHORT16_0;
                        // The two registers combine high word first: u1 = 1 and u2 = 5 give 65536
                        // + 5 = 65541. The 65536u literal keeps the arithmetic unsigned, and the
                        // largest pair, 65535 and 65535, gives 4294967295, which still fits in
                        // uint.
                        uint rawAD = u1 * 65536u + u2;
                        this.textBoxFactoryRawAD.Text = rawAD.ToString();
                    }
                    break;

                case ENUM_COMMAND_ALS20.GET_ENGCALIB:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取标定失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        // Four registers arrive in the order original low, original high, low,
                        // high. SetEngCalib sends them back in the same order.
                        ushort xx = commResponse.data[0].USHORT16_0;
                        this.textBoxCalibOrigLo.Text = xx.ToString();
                        xx = commResponse.data[1].USHORT16_0;
                        this.textBoxCalibOrigHi.Text = xx.ToString();
                        xx = commResponse.data[2].USHORT16_0;
                        this.textBoxCalibLo.Text = xx.ToString();
                        xx = commResponse.data[3].USHORT16_0;
                        this.textBoxCalibHi.Text = xx.ToString();
                        SetCurrentStatus("读取标定成功" + "\t" + commResponse.errorText);
                    }
                    break;

                case ENUM_COMMAND_ALS20.SET_ENGCALIB:
                    if (commResponse.errorCode != 0)
                    {
                        string msg = "设置标定失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(msg);
                        SetCurrentStatus(msg);
                    }
                    else
                    {
                        string msg = "设置标定成功" + "\t" + commResponse.errorText;
                        MessageBox.Show(msg);
                        SetCurrentStatus(msg);
                    }
                    // GetEngCalib checks IsRunning itself, so after Stop this read-back shows the
                    // not-started message instead of queuing.
                    GetEngCalib();
                    break;


                case ENUM_COMMAND_ALS20.GET_DEVICE_NAMEVERSION:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus(Properties.Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_FAIL") + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Properties.Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_OK") + "\t" + commResponse.errorText);
                        // Each register is read as a signed 16-bit value. The array length comes
                        // from the data model, and the reply must not carry more items than that.
                        short[] dataValues = new short[ALS20DataModel.MBR_DEVICE_NAMEVERSION_NUM];

                        IList<DataUnion> list = commResponse.data;
                        for (int i = 0; i < list.Count; i++)
                        {
                            DataUnion du = list[i];
                            dataValues[i] = du.SHORT16_0;
                        }
                        string str;
                        short productSeries = dataValues[0];
                        short productType = dataValues[1];
                        short hardwareVersion = dataValues[2];
                        short softwareVersion = dataValues[3];
                        // Only the expected product series with type 20 gets the device name. Any
                        // other series or type gets the unknown-device text, but the version
                        // numbers are still appended.
                        if (productSeries == ALS20DataModel.MODULEINFO_PRODUCT_SERIES)
                        {
                            switch (productType)
                            {
                                case 20:
                                    str = Common.Constant.CONST_DEVICE_ALS20;
                                    break;
                                default:
                                    str = (string)Properties.Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
                                    break;
                            }
                        }
                        else
                        {
                            str = (string)Properties.Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
                        }
                        str += " ";
                        str += "Ver"; // "版本V"
                        // Each version word holds the major number in the high byte and the minor
                        // in the low byte. For example, 0x0102 = 258 gives 258 / 256 = 1 and 258 %
                        // 256 = 2, so "1.2". The hardware version comes first, then the software
                        // version.
                        string tmpStr = String.Format("{0}.{1}", dataValues[2] / 256, dataValues[2] % 256);
                        str += tmpStr;
                        str += " ";
                        tmpStr = String.Format("{0}.{1}", dataValues[3] / 256, dataValues[3] % 256);
                        str += tmpStr;
                        this.textBoxDeviceInfo.Text = str;
                    }
                    break;

                case ENUM_COMMAND_ALS20.GET_MODINFO:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus(Properties.Resources.ResourceManager.GetString("INFO_GET_MODINFO_FAIL") + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Properties.Resources.ResourceManager.GetString("INFO_GET_MODINFO_OK") + "\t" + commResponse.errorText);
                        // The buffer is one slot longer than the data model count, so a reply with
                        // one extra item still fits.
                        short[] dataValues = new short[ALS20DataModel.MBR_D_MODINFO_NUM + 1];
                        IList<DataUnion> list = commResponse.data;
                        for (int i = 0; i < list.Count; i++)
                        {
                            DataUnion du = list[i];
                            dataValues[i] = du.SHORT16_0;
                        }
                        string str;
                        // Register 0 is shown as the year. Register 1 packs month and day as high
                        // and low byte, and register 2 packs hour and minute the same way, so
                        // 14:30 arrives as 14 * 256 + 30 = 3614. SetModInfo packs them
                        // identically.
                        str = String.Format("{0}-{1}-{2}", dataValues[0], dataValues[1] / 256, dataValues[1] % 256);
                        this.textBoxDeviceManuDate.Text = str;
                        str = String.Format("{0}:{1}", dataValues[2] / 256, dataValues[2] % 256);
                        this.textBoxDeviceManuTime.Text = str;
                        short sssn = dataValues[3];
                        this.textBoxDeviceSerNo.Text = sssn.ToString();
                    }
                    break;
                case ENUM_COMMAND_ALS20.SET_MODINFO:
                    if (commResponse.errorCode != 0)
                    {
                        // Module info writes use the status-plus-modal helper for both outcomes,
                        // then re-read the module info.
                        SetCurrentStatusAndShowMessage(Properties.Resources.ResourceManager.GetString("INFO_SET_MODINFO_FAIL") + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(Properties.Resources.ResourceManager.GetString("INFO_SET_MODINFO_OK") + "\t" + commResponse.errorText);
                    }
                    GetModInfo();
                    break;

                case ENUM_COMMAND_ALS20.GET_USART:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus(Properties.Resources.ResourceManager.GetString("INFO_GET_USART_FAIL") + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Properties.Resources.ResourceManager.GetString("INFO_GET_USART_OK") + "\t" + commResponse.errorText);
                        // As with module info, the buffer has one spare slot beyond the register
                        // count.
                        short[] dataValues = new short[ALS20DataModel.MBR_USART_NUM + 1];
                        IList<DataUnion> list = commResponse.data;
                        for (int i = 0; i < list.Count; i++)
                        {
                            DataUnion du = list[i];
                            dataValues[i] = du.SHORT16_0;
                        }
                        // The register order is address, baudrate, protocol, parity, data bits,
                        // stop bits, response delay and active output interval.
                        // buttonSetUsart_Click sends the values in exactly this order.
                        this.textBoxUsartAddress.Text = dataValues[0].ToString();
                        this.comboBoxUsartBaudrate.SelectedValue = (int)dataValues[1];
                        this.comboBoxUsartProtocol.SelectedValue = (int)dataValues[2];
                        this.comboBoxUsartParity.SelectedValue = (int)dataValues[3];
                        this.comboBoxUsartDataBits.SelectedValue = (int)dataValues[4];
                        this.comboBoxUsartStopBits.SelectedValue = (int)dataValues[5];
                        this.textBoxUsartResponseDelay.Text = dataValues[6].ToString();
                        this.textBoxUsartActiveOutputInterval.Text = dataValues[7].ToString();
                    }
                    break;
                case ENUM_COMMAND_ALS20.SET_USART:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(Properties.Resources.ResourceManager.GetString("INFO_SET_USART_FAIL") + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(Properties.Resources.ResourceManager.GetString("INFO_SET_USART_OK") + "\t" + commResponse.errorText);
                    }
                    GetUsart(); // 刷新串口设置
                    break;

                case ENUM_COMMAND_ALS20.SET_DEBUGENABLE_PASSWORD:
                    if (commResponse.errorCode != 0)
                    {
                        string msg = "设置解锁失败" + "\t" + commResponse.errorText;
                        SetCurrentStatus(msg);
                    }
                    else
                    {
                        string msg = "设置解锁成功" + "\t" + commResponse.errorText;
                        SetCurrentStatus(msg);
                    }
                    // After an unlock attempt, successful or not, the four basic reads are queued
                    // again.
                    RefreshDeviceParams();
                    break;

                case ENUM_COMMAND_ALS20.GET_DACCALIB:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取输出校准数据失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取输出校准数据成功" + "\t" + commResponse.errorText);
                        ushort[] dataValues = new ushort[ALS20DataModel.MBR_DACCALIBIDX_NUM];
                        IList<DataUnion> list = commResponse.data;
                        for (int i = 0; i < list.Count; i++)
                        {
                            DataUnion du = list[i];
                            // The guard is raised for each item and lowered in finally. An
                            // exception from the spinner's Value setter, such as for a value
                            // outside its range, therefore cannot leave SetDacCalib silenced.
                            updatingDacCalib = true;
                            try
                            {
                                // Item i goes into spinner i, in the VLOT, VHIT, ILOT, IHIT order
                                // set up in UCALS20_Load.
                                arrayNudDacCalib[i].Value = du.USHORT16_0;
                            }
                            finally
                            {
                                updatingDacCalib = false;
                            }
                        }
                    }
                    break;

                case ENUM_COMMAND_ALS20.SET_DACCALIB:
                    if (commResponse.errorCode != 0)
                    {
                        string msg = "设置输出校准数据失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(msg);
                        SetCurrentStatus(msg);
                    }
                    else
                    {
                        string msg = "设置输出校准数据成功" + "\t" + commResponse.errorText;
                        SetCurrentStatus(msg);
                    }
                    // The read-back puts the device's values back into the spinners under the
                    // guard. A rejected write is therefore replaced by the value the device still
                    // holds.
                    GetDacCalib();
                    break;
                case ENUM_COMMAND_ALS20.GET_DACMODE:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取DAC输出模式失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取DAC输出模式成功" + "\t" + commResponse.errorText);
                        IList<DataUnion> list = commResponse.data;
                        ushort mode = list[0].USHORT16_0;
                        // Only MAX and MIN are matched explicitly. Every other mode value turns
                        // the Normal button green.
                        if (mode == ALS20DataModel.CONST_DACMODE_MAX)
                        {
                            buttonDacModeMax.BackColor = Color.Green;
                            buttonDacModeMin.BackColor = Color.Gray;
                            buttonDacModeNormal.BackColor = Color.Gray;
                        }
                        else if (mode == ALS20DataModel.CONST_DACMODE_MIN)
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

                case ENUM_COMMAND_ALS20.SET_DACMODE:
                    if (commResponse.errorCode != 0)
                    {
                        string msg = "设置DAC输出模式失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(msg);
                        SetCurrentStatus(msg);
                    }
                    else
                    {
                        string msg = "设置DAC输出模式成功" + "\t" + commResponse.errorText;
                        SetCurrentStatus(msg);
                    }
                    // The read-back recolours the three mode buttons to the mode the device
                    // reports.
                    GetDacMode();
                    break;

            }

        }

        /// <summary>
        /// Turns the numeric port settings into display names by a linear search of each
        /// Common.Constant list. It then fills a localized template whose arguments are address,
        /// protocol, port, baudrate, data bits, parity and stop bits, in that order.
        /// </summary>
        private void setCommParams()
        {
            byte modbusAddress = (byte)deviceCommParams.modbusAddress;
            string commPort = deviceCommParams.commPort;
            DataItem item = null;
            String commBaudrate;
            for (int i = 0; i < Common.Constant.commBaudrate.Count; i++)
            {
                item = (DataItem)Common.Constant.commBaudrate[i];
                if (item.value == deviceCommParams.commBaudrate)
                {
                    break;
                }
            }
            // When no entry matches, item keeps the last entry scanned, so that entry's name is
            // shown.
            commBaudrate = item.name;

            String commProtocol;
            for (int i = 0; i < Common.Constant.commProtocol.Count; i++)
            {
                item = (DataItem)Common.Constant.commProtocol[i];
                if (item.value == deviceCommParams.commProtocol)
                {
                    break;
                }
            }
            commProtocol = item.name;

            String commDatabits;
            for (int i = 0; i < Common.Constant.commDatabits.Count; i++)
            {
                item = (DataItem)Common.Constant.commDatabits[i];
                if (item.value == deviceCommParams.commDatabits)
                {
                    break;
                }
            }
            commDatabits = item.name;



            String commParity;
            for (int i = 0; i < Common.Constant.commParity.Count; i++)
            {
                item = (DataItem)Common.Constant.commParity[i];
                // Parity and stop bits are cast to int before they are compared with the list
                // values.
                if (item.value == (int)deviceCommParams.commParity)
                {
                    break;
                }
            }
            commParity = item.name;

            String commStopbits;
            for (int i = 0; i < Common.Constant.commStopbits.Count; i++)
            {
                item = (DataItem)Common.Constant.commStopbits[i];
                if (item.value == (int)deviceCommParams.commStopbits)
                {
                    break;
                }
            }
            commStopbits = item.name;

            string paramsStr = string.Format(Properties.Resources.ResourceManager.GetString("INFO_DEVICE_COMM_INFO"), modbusAddress, commProtocol, commPort, commBaudrate, commDatabits, commParity, commStopbits);
            this.textBoxCommParams.Text = paramsStr;
        }


        private void buttonGetDeviceInfo_Click(object sender, EventArgs e)
        {
            // Requests are queued only while a session exists. Otherwise a localized not-started
            // message is shown and nothing is sent.
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetDeviceInfo();
        }
        private void GetDeviceInfo()
        {
            // Read requests carry only a command code and an empty data list.
            CommRequest cr = new CommRequest();
            cr.command = (byte)ENUM_COMMAND_ALS20.GET_DEVICE_NAMEVERSION;
            commService.AddUserRequest(cr);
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
            CommRequest cr = new CommRequest();
            cr.command = (byte)ENUM_COMMAND_ALS20.GET_MODINFO;
            commService.AddUserRequest(cr);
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
            CommRequest cr = new CommRequest();
            cr.command = (byte)ENUM_COMMAND_ALS20.GET_USART;
            commService.AddUserRequest(cr);
        }
        /// <summary>
        /// Builds eight registers in the order GET_USART decodes them. Any invalid field shows a
        /// message and returns before AddUserRequest, so a partly built list is never queued.
        /// </summary>
        private void buttonSetUsart_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest cr = new CommRequest();
            cr.command = (byte)ENUM_COMMAND_ALS20.SET_USART;
            IList<DataUnion> list = cr.data;
            ushort address;
            try
            {
                // ushort.Parse rejects text that is empty, negative, non-numeric or above 65535,
                // and each case is caught and reported as an input error.
                address = ushort.Parse(this.textBoxUsartAddress.Text.Trim());
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            DataUnion du = new DataUnion();
            du.USHORT16_0 = address;
            list.Add(du);
            // SelectedValue is unboxed as int before it is narrowed, because the combo box values
            // are ints. A combo box with no selection is rejected first, since the cast would throw.
            if (this.comboBoxUsartBaudrate.SelectedValue == null || this.comboBoxUsartProtocol.SelectedValue == null
                || this.comboBoxUsartParity.SelectedValue == null || this.comboBoxUsartDataBits.SelectedValue == null
                || this.comboBoxUsartStopBits.SelectedValue == null)
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            // The single variable named address carries each value in turn. Only its value at each
            // Add matters.
            address = (ushort)(int)this.comboBoxUsartBaudrate.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = address;
            list.Add(du);
            address = (ushort)(int)this.comboBoxUsartProtocol.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = address;
            list.Add(du);
            address = (ushort)(int)this.comboBoxUsartParity.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = address;
            list.Add(du);
            address = (ushort)(int)this.comboBoxUsartDataBits.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = address;
            list.Add(du);
            address = (ushort)(int)this.comboBoxUsartStopBits.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = address;
            list.Add(du);
            // 响应延时范围是：0～250ms

            try
            {
                address = ushort.Parse(this.textBoxUsartResponseDelay.Text.Trim());
                // Response delay and active output interval are each limited to 0 through 250. A
                // value of 251 shows its own validation message instead of the generic input
                // error.
                if (address > 250)
                {
                    MessageBox.Show(Properties.Resources.ResourceManager.GetString("VALIDATE_RESPONSEDELAY"));
                    return;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }

            du = new DataUnion();
            du.USHORT16_0 = address;
            list.Add(du);
            try
            {
                address = ushort.Parse(this.textBoxUsartActiveOutputInterval.Text.Trim());
                if (address > 250)
                {
                    MessageBox.Show(Properties.Resources.ResourceManager.GetString("VALIDATE_ACTIVEOUTPUTINTERVAL"));
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }

            du = new DataUnion();
            du.USHORT16_0 = address;
            list.Add(du);

            commService.AddUserRequest(cr);
        }

        private void buttonFillModInfo_Click(object sender, EventArgs e)
        {
            FillModInfo();
        }
        /// <summary>
        /// Fills the date and time from the local clock without zero padding, which SetModInfo's
        /// parsing accepts. It then advances the serial number by one, so empty text becomes 1068
        /// and then 1069.
        /// </summary>
        private void FillModInfo()
        {
            DateTime now = DateTime.Now;
            this.textBoxDeviceManuDate.Text = String.Format("{0}-{1}-{2}", now.Year, now.Month, now.Day);
            this.textBoxDeviceManuTime.Text = String.Format("{0}:{1}", now.Hour, now.Minute);
            string ss = this.textBoxDeviceSerNo.Text.Trim();
            if (ss.Equals(""))
            {
                this.textBoxDeviceSerNo.Text = ss = "1068";
            }
            try
            {
                // The parsed ushort is widened to int, so 65535 becomes 65536, which SetModInfo's
                // ushort parse then reports as an input error.
                int s1 = ushort.Parse(ss);
                s1++;
                this.textBoxDeviceSerNo.Text = s1.ToString();
            }
            catch (Exception ex)
            {
                // Text that does not parse as a ushort is reset to 1068 with no increment.
                this.textBoxDeviceSerNo.Text = ss = "1068";
            }

        }


        private void buttonSetModInfo_Click(object sender, EventArgs e)
        {
            SetModInfo();
        }
        /// <summary>
        /// Sends four registers: year, month * 256 + day, hour * 256 + minute, and serial. This is
        /// the layout the GET_MODINFO case decodes, and the reply triggers a module info read-back.
        /// </summary>
        private void SetModInfo()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest cr = new CommRequest();
            cr.command = (byte)ENUM_COMMAND_ALS20.SET_MODINFO;
            IList<DataUnion> list = cr.data;
            string[] strArray;
            string expr;
            ushort year, b1, b2;
            ushort h1, m1, sn;
            try
            {
                expr = this.textBoxDeviceManuDate.Text.Trim();
                strArray = expr.Split('-');
                // Each part is parsed with ushort.Parse. Text that does not split into the
                // expected parts shows an input error, and no request is queued.
                year = ushort.Parse(strArray[0]);
                b1 = ushort.Parse(strArray[1]);
                b2 = ushort.Parse(strArray[2]);
                expr = this.textBoxDeviceManuTime.Text.Trim();
                strArray = expr.Split(':');
                h1 = ushort.Parse(strArray[0]);
                m1 = ushort.Parse(strArray[1]);
                sn = ushort.Parse(this.textBoxDeviceSerNo.Text.Trim());
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = year;
            list.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = (ushort)(b1 * 256 + b2);
            list.Add(du);
            du = new DataUnion();
            // Hour and minute each take one byte: 14 and 30 give 14 * 256 + 30 = 3614.
            du.USHORT16_0 = (ushort)(h1 * 256 + m1);
            list.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = sn;
            list.Add(du);
            commService.AddUserRequest(cr);
        }

        private void buttonGetChnlParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            RefreshDeviceParams();
        }


        /// <summary>
        /// Asks the worker to stop and drops the service reference at once. IsRunning turns false
        /// immediately, while the MessageSend subscription itself is left in place.
        /// </summary>
        public void Stop()
        {
            if (commService != null)
            {
                commService.RequestStop();
            }
            this.buttonStartComm.Enabled = true;
            this.buttonStopComm.Enabled = false;
            // Clearing the parameters means the next start takes the global selection or opens the
            // dialog.
            deviceCommParams = null;
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Blocks;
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
            return false;
        }

        /// <summary>
        /// Asks the Win32 GetFocus function for the calling thread's focused window handle and maps
        /// it back to a WinForms control. The result is null when nothing has focus or the handle
        /// does not belong to a WinForms control.
        /// </summary>
        Control GetFocusedControl()
        {
            Control ctrl = null;
            IntPtr focusedHandle = GetFocus();
            if (focusedHandle != IntPtr.Zero)
                ctrl = Control.FromHandle(focusedHandle);
            return ctrl;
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
        /// <summary>
        /// The measured value uses AddCommonRequest, unlike the parameter reads and writes, which
        /// use AddUserRequest.
        /// </summary>
        private void GetMSV()
        {
            CommRequest cr = new CommRequest();
            cr.command = (byte)ENUM_COMMAND_ALS20.GET_MEASVALUE;
            commService.AddCommonRequest(cr);
        }

        /// <summary>
        /// Queued on the same common path as the measured value. Its reply fills
        /// textBoxFactoryRawAD with the combined 32-bit count.
        /// </summary>
        private void GetFactoryRawAD()
        {
            CommRequest cr = new CommRequest();
            cr.command = (byte)ENUM_COMMAND_ALS20.GET_FACTORYRAWAD;
            commService.AddCommonRequest(cr);
        }


        /// <summary>
        /// Requeues the same four reads as the start of a session.
        /// </summary>
        private void buttonRefreshAllParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            RefreshDeviceParams();
        }

        private void buttonUnlock_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            SetDebugEnablePassword();
        }
        /// <summary>
        /// Sends the two password words from the data model in one write. The reply triggers a full
        /// refresh through RefreshDeviceParams.
        /// </summary>
        private void SetDebugEnablePassword()
        {
            CommRequest cr = new CommRequest();
            cr.command = (byte)ENUM_COMMAND_ALS20.SET_DEBUGENABLE_PASSWORD;
            IList<DataUnion> list = cr.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = ALS20DataModel.DEBUGENABLE_PASSWORD1;
            list.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = ALS20DataModel.DEBUGENABLE_PASSWORD2;
            list.Add(du);
            commService.AddUserRequest(cr);
        }

        private void buttonGetSensorType_Click(object sender, EventArgs e)
        {
            GetSensorType();
        }
        /// <summary>
        /// This read needs a running session, because commService is used without an IsRunning
        /// check. The button and the SET_SENSORTYPE reply both reach it.
        /// </summary>
        private void GetSensorType()
        {
            CommRequest cr = new CommRequest();
            cr.command = (byte)ENUM_COMMAND_ALS20.GET_SENSORTYPE;
            commService.AddUserRequest(cr);
        }

        private void buttonSetSensorType_Click(object sender, EventArgs e)
        {
            SetSensorType();
        }
        /// <summary>
        /// Sends the selected sensor type value as a single register. The SET_SENSORTYPE reply then
        /// re-reads it into the combo.
        /// </summary>
        private void SetSensorType()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest cr = new CommRequest();
            cr.command = (byte)ENUM_COMMAND_ALS20.SET_SENSORTYPE;
            IList<DataUnion> list = cr.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = (ushort)(int)comboBoxSensorType.SelectedValue;
            list.Add(du);


            commService.AddUserRequest(cr);
        }

        private void buttonGetOutputType_Click(object sender, EventArgs e)
        {
            GetOutputType();
        }
        private void GetOutputType()
        {
            CommRequest cr = new CommRequest();
            cr.command = (byte)ENUM_COMMAND_ALS20.GET_OUTPUTTYPE;
            commService.AddUserRequest(cr);
        }

        private void buttonSetOutputType_Click(object sender, EventArgs e)
        {
            SetOutputType();
        }
        /// <summary>
        /// Sends the selected output type as one register. The reply re-reads it, which also
        /// re-enables the matching spinners.
        /// </summary>
        private void SetOutputType()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest cr = new CommRequest();
            cr.command = (byte)ENUM_COMMAND_ALS20.SET_OUTPUTTYPE;
            IList<DataUnion> list = cr.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = (ushort)(int)comboBoxOutputType.SelectedValue;
            list.Add(du);


            commService.AddUserRequest(cr);
        }

        private void buttonGetMSUpperRange_Click(object sender, EventArgs e)
        {
            GetMSUpperRange();
        }
        private void GetMSUpperRange()
        {
            CommRequest cr = new CommRequest();
            cr.command = (byte)ENUM_COMMAND_ALS20.GET_MSUPPERRANGE;
            commService.AddUserRequest(cr);
        }

        private void buttonSetMSUpperRange_Click(object sender, EventArgs e)
        {
            SetMSUpperRange();
        }
        /// <summary>
        /// Sends the selected upper range value as one register, followed by a read-back from the
        /// reply.
        /// </summary>
        private void SetMSUpperRange()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest cr = new CommRequest();
            cr.command = (byte)ENUM_COMMAND_ALS20.SET_MSUPPERRANGE;
            IList<DataUnion> list = cr.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = (ushort)(int)comboBoxMSUpperRange.SelectedValue;
            list.Add(du);


            commService.AddUserRequest(cr);
        }

        /// <summary>
        /// Queues three independent writes in order, each with its own IsRunning check. Without a
        /// session, three messages appear. With a session, each reply triggers its own read-back.
        /// </summary>
        private void buttonSetAll1_Click(object sender, EventArgs e)
        {
            SetSensorType();
            SetOutputType();
            SetMSUpperRange();
        }

        private void UCALS20_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void nudVLOT_ValueChanged(object sender, EventArgs e)
        {
            // The designer caps the spinner at 4095, so the decimal value fits in a ushort.
            ushort value = (ushort)nudVLOT.Value;
            // Each change to this box sends its value to the device at once. Changing the value
            // from code, as GET_DACCALIB does, raises this event too but sends nothing.
            SetDacCalib(ALS20DataModel.MBR_DACCALIBIDX_VLOT, value);
        }

        private void nudVHIT_ValueChanged(object sender, EventArgs e)
        {
            ushort value = (ushort)nudVHIT.Value;
            // Same path as nudVLOT_ValueChanged, using the VHIT register index.
            SetDacCalib(ALS20DataModel.MBR_DACCALIBIDX_VHIT, value);
        }

        private void nudILOT_ValueChanged(object sender, EventArgs e)
        {
            ushort value = (ushort)nudILOT.Value;
            // Same path as nudVLOT_ValueChanged, using the ILOT register index.
            SetDacCalib(ALS20DataModel.MBR_DACCALIBIDX_ILOT, value);
        }

        private void nudIHIT_ValueChanged(object sender, EventArgs e)
        {
            ushort value = (ushort)nudIHIT.Value;
            // Same path as nudVLOT_ValueChanged, using the IHIT register index.
            SetDacCalib(ALS20DataModel.MBR_DACCALIBIDX_IHIT, value);
        }
        /// <summary>
        /// Writes one register: startReference holds the calibration register index from the data
        /// model, and the single data item holds its new value. It returns at once while
        /// updatingDacCalib is raised.
        /// </summary>
        private void SetDacCalib(ushort dacCalibRegister, ushort value)
        {
            if (updatingDacCalib)
            {
                return;
            }
            CommRequest cr = new CommRequest();
            cr.command = (byte)ENUM_COMMAND_ALS20.SET_DACCALIB;
            cr.startReference = dacCalibRegister;
            IList<DataUnion> list = cr.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = value;
            list.Add(du);


            commService.AddUserRequest(cr);
        }
        /// <summary>
        /// The designer wires button1 to this handler. The reply fills all four spinners under the
        /// guard.
        /// </summary>
        private void buttonGetDacCalib(object sender, EventArgs e)
        {
            GetDacCalib();
        }
        private void GetDacCalib()
        {
            CommRequest cr = new CommRequest();
            cr.command = (byte)ENUM_COMMAND_ALS20.GET_DACCALIB;
            commService.AddUserRequest(cr);
        }

        /// <summary>
        /// Each mode button sends its constant. The reply then re-reads the mode and recolours all
        /// three buttons.
        /// </summary>
        private void buttonDacModeMax_Click(object sender, EventArgs e)
        {
            SetDacMode(ALS20DataModel.CONST_DACMODE_MAX);
        }

        private void buttonDacModeMin_Click(object sender, EventArgs e)
        {
            SetDacMode(ALS20DataModel.CONST_DACMODE_MIN);
        }

        private void buttonDacModeNormal_Click(object sender, EventArgs e)
        {
            SetDacMode(ALS20DataModel.CONST_DACMODE_NORMAL);
        }
        /// <summary>
        /// Sends the mode constant as a single register value.
        /// </summary>
        private void SetDacMode(ushort dacMode)
        {
            CommRequest cr = new CommRequest();
            cr.command = (byte)ENUM_COMMAND_ALS20.SET_DACMODE;
            IList<DataUnion> list = cr.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = dacMode;
            list.Add(du);

            commService.AddUserRequest(cr);
        }
        private void GetDacMode()
        {
            CommRequest cr = new CommRequest();
            cr.command = (byte)ENUM_COMMAND_ALS20.GET_DACMODE;
            commService.AddUserRequest(cr);
        }

        private void buttonGetCalib_Click(object sender, EventArgs e)
        {
            GetEngCalib();
        }
        /// <summary>
        /// Unlike the other read helpers, this one checks IsRunning first.
        /// </summary>
        private void GetEngCalib()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest cr = new CommRequest();
            cr.command = (byte)ENUM_COMMAND_ALS20.GET_ENGCALIB;
            IList<DataUnion> list = cr.data;
            commService.AddUserRequest(cr);
        }

        private void buttonSetCalib_Click(object sender, EventArgs e)
        {
            SetEngCalib();
        }
        /// <summary>
        /// Parses all four boxes before queuing. ushort.Parse accepts surrounding whitespace, so no
        /// Trim is needed. Any failure shows a fixed message and discards the whole request,
        /// including values already added to its list.
        /// </summary>
        private void SetEngCalib()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest cr = new CommRequest();
            cr.command = (byte)ENUM_COMMAND_ALS20.SET_ENGCALIB;
            IList<DataUnion> list = cr.data;
            try
            {

                DataUnion du;
                du = new DataUnion();
                du.USHORT16_0 = ushort.Parse(this.textBoxCalibOrigLo.Text);
                list.Add(du);
                du = new DataUnion();
                du.USHORT16_0 = ushort.Parse(this.textBoxCalibOrigHi.Text);
                list.Add(du);
                du = new DataUnion();
                du.USHORT16_0 = ushort.Parse(this.textBoxCalibLo.Text);
                list.Add(du);
                du = new DataUnion();
                du.USHORT16_0 = ushort.Parse(this.textBoxCalibHi.Text);
                list.Add(du);
            }
            catch (Exception ex)
            {
                MessageBox.Show("校准值输入错误");
                return;
            }

            commService.AddUserRequest(cr);
        }

        #region Root Parent

        /// <summary>
        /// A delegate with the signature of Message, so that Invoke can pass the MessageEventArgs
        /// across to the UI thread.
        /// </summary>
        public delegate void MessageHandler(MessageEventArgs e);

        /// <summary>
        /// The Win32 GetFocus function from user32, called by GetFocusedControl.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetFocus", CharSet = CharSet.Auto)]
        internal static extern IntPtr GetFocus();


        #endregion
    }
}
