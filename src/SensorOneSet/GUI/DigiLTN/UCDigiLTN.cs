/*
 * Provides the operator panel for a serial sensor device. It starts a CommSrviceDigiLTN worker on
 * its own thread, turns button clicks into CommRequest objects queued on that service, and turns
 * the service's replies back into text boxes, combo selections and status rows. Replies arrive on
 * the worker thread through MessageSend, are marshalled onto the UI thread with Invoke, and are
 * dispatched by command code in Message; most write replies then queue a matching read, so the
 * screen shows what the device now holds. The commService field acts as the running flag between
 * Start and Stop, and UCDigiLTN_Load must run before any reply because it binds the combo lists
 * and builds the status rows that replies fill.
 */
namespace Com.DrasaRen.SensorOneSet.GUI.DigiLTN
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using Com.DrasaRen.SensorOneSet.Common;
    using Com.DrasaRen.SensorOneSet.GUI;
    using Com.DrasaRen.SensorOneSet.Properties;
    using System.Globalization;
    using System.Linq;

    public partial class UCDigiLTN : UserControl, ICommController
    {   
        ////////////////////////////////////////////////
         public DeviceCommParams DeviceCommParams
        {
            // Assigning stores the parameters and at once rewrites the comm-parameter text box
            // through setCommParams, which dereferences the value, so a null assignment cannot be
            // displayed.
            set
            {
                deviceCommParams = value;
                setCommParams();
            }
            // Returns the same public field that buttonStartComm_Click and Stop write directly;
            // those paths bypass the setter, so only the start path's explicit setCommParams call
            // refreshes the display there.
            get
            {
                return deviceCommParams;
            }
        }

        /// <summary>
        /// Holds the parameters used to build the next CommSrviceDigiLTN. Stop resets it to null,
        /// so each new start either takes GlobalData.SelectedDeviceCommParams or asks the user
        /// through the dialog again.
        /// </summary>
        public DeviceCommParams deviceCommParams = null;
        
        ////////////////////////////////////////////////
        private CommSrviceDigiLTN commService = null;  // 通信线程
        ////////////////////////////////////////////////

        ////////////////////////////////////////////////
        /**
        * 状态名称定义
        */
        private string[] deviceStatusName =
        {
            "0x00", "0x01", "0x02", "0x03", "0x04", "0x05", "0x06", "0x07", "0x08",
            "0x3A", "0x3B", "AS3935CommErrCount", "Reserved12",
            "Reserved13", "Reserved14", "Reserved15"
        };

        /// <summary>
        /// The designer's Dispose disposes this container only when disposing is true and the field
        /// is non-null; in every other case only base.Dispose runs.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Builds every control first, then registers this instance with the shared
        /// CommPortManager, the same manager whose StopAllCommController runs before each start.
        /// </summary>
        public UCDigiLTN()
        {
            InitializeComponent();
            CommPortManager.GetInstance().AddCloseableWindow(this);             // 关闭程序时可自动关闭串口
        }

        /// <summary>
        /// The start sequence runs in a fixed order: stop other controllers, pick parameters,
        /// create the service, subscribe, start and wait for the thread, queue the first reads,
        /// then flip the buttons. The reads must come after commService is assigned, because every
        /// Get helper calls it without a null check.
        /// </summary>
        private void buttonStartComm_Click(object sender, EventArgs e)
        {
            CommPortManager.GetInstance().StopAllCommController();       //启动之前先停止所有主动通信
            // The globally selected parameters are consumed once and then cleared, so a later
            // start cannot reuse them by accident; when none were selected the parameter dialog is
            // shown instead.
            deviceCommParams = GlobalData.SelectedDeviceCommParams;
            GlobalData.SelectedDeviceCommParams = null;
            if (deviceCommParams == null)
            {
                FormDeviceCommParams form = new FormDeviceCommParams();  //通信参数的设置
                // Only an OK result replaces the parameters and refreshes the display; any other
                // result returns before a service is created, leaving commService and both buttons
                // unchanged.
                if (DialogResult.OK == form.ShowDialog())
                {
                    deviceCommParams = form.deviceCommParams;
                    setCommParams();                        //显示设备通信参数
                }
                else
                {
                    return;    // 用户取消设置
                }
            }

            // The handler is attached before the thread starts, so a reply raised as soon as
            // DoWork begins already has a subscriber.
            commService = new CommSrviceDigiLTN(deviceCommParams);                       // 启动串口数据接受监听
            commService.MessageSend += new CommSrviceDigiLTN.MessageEventHandler(_subthread_MessageSend);
            Thread thread = new Thread(new ThreadStart(commService.DoWork));      // 启动串口通信线程
            // A language index of 0 gives the worker thread the zh-CN UI culture and any other
            // value gives en-US, so resource lookups made on that thread follow the application's
            // language setting.
            int idx = Settings.Default.LANGUAGE_IDX;
            if (idx == 0)
            {
                thread.CurrentUICulture = new CultureInfo("zh-CN");
            }
            else
            {
                thread.CurrentUICulture = new CultureInfo("en-US");
            }
            // The name makes the worker easy to pick out in a debugger's thread list.
            thread.Name = "CommServiceDigiLTN";      //设置线程名称
            thread.Start();
            while (thread.IsAlive == false);             // 确保线程启动后再继续

            // Queues the first round of reads; nothing is shown yet, because each result arrives
            // later and separately through Message.
            RefreshDeviceParams();

            // From here the panel is in the running state: only the stop button is enabled until
            // Stop reverses this.
            buttonStartComm.Enabled = false;
            buttonStopComm.Enabled = true;
            // The moving Marquee bar marks the running state; Load and Stop both set Blocks for
            // the idle state.
            progressBar.Style = ProgressBarStyle.Marquee;         // 开始通信
        }

        /// <summary>
        /// Queues seven reads in a fixed order: module info, name and version, user tag, serial
        /// settings, measured values, user sensor config and hardware status. Factory config is not
        /// part of this round; it is read only by its own button or after a factory write. Measured
        /// values and hardware status go through AddCommonRequest, the rest through AddUserRequest,
        /// and commService must be non-null.
        /// </summary>
        private void RefreshDeviceParams()
        {
            GetModInfo();
            GetDeviceInfo();
            GetSN();

            GetUsart();
            GetMSV();
            GetSensorUserConfig();
            GetDeviceStatus();
        }

        /// <summary>
        /// Delegates to the public Stop so the button and outside callers share one shutdown path.
        /// </summary>
        private void buttonStopComm_Click(object sender, EventArgs e)
        {
            Stop();
        }

        private void UCDigiLTN_Load(object sender, EventArgs e)
        {
            // Each combo is bound to a DigiLTNDataModel list that shows Name and stores Value,
            // then cleared with SelectedIndex -1. A blank combo has a null SelectedValue, which
            // the Set handlers reject with INFO_INPUT_ERROR until a read reply or the user fills
            // it in.
            comboBoxUsartProtocol.DataSource = DigiLTNDataModel.commProtocol;
            comboBoxUsartProtocol.DisplayMember = "Name";
            comboBoxUsartProtocol.ValueMember = "Value";
            comboBoxUsartProtocol.SelectedIndex = -1;

            comboBoxUsartBaudrate.DataSource = DigiLTNDataModel.commBaudrate;
            comboBoxUsartBaudrate.DisplayMember = "Name";
            comboBoxUsartBaudrate.ValueMember = "Value";
            comboBoxUsartBaudrate.SelectedIndex = -1;

            comboBoxUsartDataBits.DataSource = DigiLTNDataModel.commDatabits;
            comboBoxUsartDataBits.DisplayMember = "Name";
            comboBoxUsartDataBits.ValueMember = "Value";
            comboBoxUsartDataBits.SelectedIndex = -1;

            comboBoxUsartParity.DataSource = DigiLTNDataModel.commParity;
            comboBoxUsartParity.DisplayMember = "Name";
            comboBoxUsartParity.ValueMember = "Value";
            comboBoxUsartParity.SelectedIndex = -1;

            comboBoxUsartStopBits.DataSource = DigiLTNDataModel.commStopbits;
            comboBoxUsartStopBits.DisplayMember = "Name";
            comboBoxUsartStopBits.ValueMember = "Value";
            comboBoxUsartStopBits.SelectedIndex = -1;

            comboBoxAnalogFrontEnd.DataSource = DigiLTNDataModel.userConfigAnalogFrontEnd;
            comboBoxAnalogFrontEnd.DisplayMember = "Name";
            comboBoxAnalogFrontEnd.ValueMember = "Value";
            comboBoxAnalogFrontEnd.SelectedIndex = -1;

            comboBoxNoiseFloorLevel.DataSource = DigiLTNDataModel.userConfigNoiseFloorLevel;
            comboBoxNoiseFloorLevel.DisplayMember = "Name";
            comboBoxNoiseFloorLevel.ValueMember = "Value";
            comboBoxNoiseFloorLevel.SelectedIndex = -1;

            comboBoxWDTThreshold.DataSource = DigiLTNDataModel.userConfigWDTThreshold;
            comboBoxWDTThreshold.DisplayMember = "Name";
            comboBoxWDTThreshold.ValueMember = "Value";
            comboBoxWDTThreshold.SelectedIndex = -1;

            comboBoxMinNumLtnStrike.DataSource = DigiLTNDataModel.userConfigMinNumLtnStrike;
            comboBoxMinNumLtnStrike.DisplayMember = "Name";
            comboBoxMinNumLtnStrike.ValueMember = "Value";
            comboBoxMinNumLtnStrike.SelectedIndex = -1;

            comboBoxSpikeRejection.DataSource = DigiLTNDataModel.userConfigSpikeRejection;
            comboBoxSpikeRejection.DisplayMember = "Name";
            comboBoxSpikeRejection.ValueMember = "Value";
            comboBoxSpikeRejection.SelectedIndex = -1;

            comboBoxFloatByteOrder.DataSource = DigiLTNDataModel.userConfigFloatByteOrder;
            comboBoxFloatByteOrder.DisplayMember = "Name";
            comboBoxFloatByteOrder.ValueMember = "Value";
            comboBoxFloatByteOrder.SelectedIndex = -1;

            comboBoxRegClearConfig.DataSource = DigiLTNDataModel.userConfigRegClearConfig;
            comboBoxRegClearConfig.DisplayMember = "Name";
            comboBoxRegClearConfig.ValueMember = "Value";
            comboBoxRegClearConfig.SelectedIndex = -1;

            comboBoxSensorType.DataSource = DigiLTNDataModel.factoryConfigSensorType;
            comboBoxSensorType.DisplayMember = "Name";
            comboBoxSensorType.ValueMember = "Value";
            comboBoxSensorType.SelectedIndex = -1;

            comboBoxIntPinSignal.DataSource = DigiLTNDataModel.factoryConfigIntPinSignal;
            comboBoxIntPinSignal.DisplayMember = "Name";
            comboBoxIntPinSignal.ValueMember = "Value";
            comboBoxIntPinSignal.SelectedIndex = -1;

            comboBoxLCOAdjust.DataSource = DigiLTNDataModel.factoryConfigLCOAdjust;
            comboBoxLCOAdjust.DisplayMember = "Name";
            comboBoxLCOAdjust.ValueMember = "Value";
            comboBoxLCOAdjust.SelectedIndex = -1;

            // Replaces the designer's List view with a two-column Details view and adds one row
            // per deviceStatusName entry, sixteen rows showing "--". GET_DEVICESTATUS replies
            // write into these rows by index and never add rows, so they must exist before any
            // reply.
            listViewDeviceStatus.GridLines = true;
            listViewDeviceStatus.FullRowSelect = true;
            listViewDeviceStatus.View = System.Windows.Forms.View.Details;
            listViewDeviceStatus.Columns.Add("名称", 150, HorizontalAlignment.Left);
            listViewDeviceStatus.Columns.Add("数值", 200, HorizontalAlignment.Left);
            // BeginUpdate and EndUpdate bracket the sixteen additions so the list redraws once
            // instead of once per row.
            listViewDeviceStatus.BeginUpdate();
            for (int i = 0; i < deviceStatusName.Length; i++)
            {
                listViewDeviceStatus.Items.Add(new ListViewItem(new String[] { deviceStatusName[i], "--" }));
            }
            listViewDeviceStatus.EndUpdate();

            // Sets the idle state: only the start button works and the bar shows Blocks.
            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            progressBar.Style = ProgressBarStyle.Blocks;                               // 停止通信

            // Attaches mouse move and resize behaviour to the factory-config group; the two
            // Visible assignments that follow leave the group hidden.
            ControlMoveResize cmr = new ControlMoveResize(this.groupBoxFactoryConfig, this);          //鼠标拖动
            groupBoxFactoryConfig.Visible = true;
            groupBoxFactoryConfig.Visible = false;

            // Manufacture date, time and serial start disabled, and the fill and write buttons
            // start hidden, so after loading, module info can only be displayed, not edited.
            textBoxDeviceManuDate.Enabled = false;
            textBoxDeviceManuTime.Enabled = false;
            textBoxDeviceSerNo.Enabled = false;

            buttonFillModInfo.Visible = false;
            buttonSetModInfo.Visible = false;
        }
     
        /// <summary>
        /// 接受子线程发送的消息，在界面线程中处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _subthread_MessageSend(object sender, MessageEventArgs e)
        {
            // Runs on the worker thread. Invoke blocks that thread until Message returns on the UI
            // thread, including while a MessageBox opened by Message is up. Any exception, such as
            // one thrown when the control's handle no longer exists, is caught and discarded here.
            try
            {
                MessageHandler d = new MessageHandler(this.Message);
                this.Invoke(d, e);                    // 等待进程完成
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Stamps the text with the local time in the current culture's default format and then
        /// shows that same stamped text in a modal box; the module info, serial settings and user
        /// tag write replies use it so the user must acknowledge the result.
        /// </summary>
        private void SetCurrentStatusAndShowMessage(String message)
        {
            this.textBoxCurrentStatus.Text = System.DateTime.Now + ": " + message;
            MessageBox.Show(this.textBoxCurrentStatus.Text);
        }

        /// <summary>
        /// Same stamping as above without a dialog; read replies use this so a background refresh
        /// never blocks on a box.
        /// </summary>
        private void SetCurrentStatus(String message)
        {
            this.textBoxCurrentStatus.Text = System.DateTime.Now + ": " + message;
        }

        /// <summary>
        /// Matches Message's signature so _subthread_MessageSend can hand it to Invoke with the
        /// event args as its single argument.
        /// </summary>
        public delegate void MessageHandler(MessageEventArgs e);
        /// <summary>
        /// Always runs on the UI thread. The status box is coloured red or green before the switch,
        /// so even a command with no case still changes colour. Each case checks errorCode first
        /// and reads data only on success; the fixed indices assume the reply carries at least as
        /// many words as that case reads.
        /// </summary>
        public   void Message(MessageEventArgs  e)
        {
            CommResponse   commResponse = e.commRespose;                  // 接收返回消息
            ENUM_COMMAND_DigiLTN command = (ENUM_COMMAND_DigiLTN )commResponse.command;
            if (commResponse.errorCode != 0)
            {
                this.textBoxCurrentStatus.BackColor = Color.Red;
            }
            else
            {
                this.textBoxCurrentStatus.BackColor = Color.LightGreen;
            }
            switch (command)
            {
                // Measured-value layout: word 0 status bits, words 1 to 3 latest strike, noise and
                // disturber counts, word 4 distance, words 5 and 6 energy, words 7 to 9 strike
                // counts for 10, 30 and 60 minutes, words 10 and 11 noise and disturber counts for
                // 60 minutes.
                case ENUM_COMMAND_DigiLTN.GET_MSV:                  //读取测量数值
                    if (commResponse.errorCode != 0)
                    {
                        String sJSDQ = Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_FAIL");
                        SetCurrentStatus(sJSDQ + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        ushort tempUS;
                        String tempStr;
                        uint tempU32;

                        tempUS = (ushort)(commResponse.data[0].USHORT16_0);     //传感器状态
                        // The status shows as four hex digits and then the text for each flag bit
                        // that is set. A word of 0 gives "0000 - " plus the OK text; a word with
                        // two flag bits set gets both texts appended back to back with no
                        // separator.
                        tempStr = tempUS.ToString("X4") + " - ";
                        if (tempUS == 0)
                        {
                            tempStr += ResourcesDigiLTN.ResourceManager.GetString("SENSORSTATUS_OK");
                        }
                        if ((tempUS & DigiLTNDataModel.SENSORSTATUS_CAL_FAILED_TRCO) > 0)
                        {
                            tempStr += ResourcesDigiLTN.ResourceManager.GetString("SENSORSTATUS_CAL_FAILED_TRCO");
                        }
                        if ((tempUS & DigiLTNDataModel.SENSORSTATUS_CAL_FAILED_SRCO) > 0)
                        {
                            tempStr += ResourcesDigiLTN.ResourceManager.GetString("SENSORSTATUS_CAL_FAILED_SRCO");
                        }
                        if ((tempUS & DigiLTNDataModel.SENSORSTATUS_CAL_FAILED_LCO_SLOW) > 0)
                        {
                            tempStr += ResourcesDigiLTN.ResourceManager.GetString("SENSORSTATUS_CAL_FAILED_LCO_SLOW");
                        }
                        if ((tempUS & DigiLTNDataModel.SENSORSTATUS_CAL_FAILED_LCO_FAST) > 0)
                        {
                            tempStr += ResourcesDigiLTN.ResourceManager.GetString("SENSORSTATUS_CAL_FAILED_LCO_FAST");
                        }
                        if ((tempUS & DigiLTNDataModel.SENSORSTATUS_SENSOR_ERROR) > 0)
                        {
                            tempStr += ResourcesDigiLTN.ResourceManager.GetString("SENSORSTATUS_SENSOR_ERROR");
                        }
                        textBoxMSVStatus.Text = tempStr;

                        tempUS = (ushort)(commResponse.data[1].USHORT16_0);
                        textBoxMSVStrikeCountLatest.Text = tempUS.ToString();

                        tempUS = (ushort)(commResponse.data[2].USHORT16_0);
                        textBoxMSVNoiseCountLatest.Text = tempUS.ToString();

                        tempUS = (ushort)(commResponse.data[3].USHORT16_0);
                        textBoxMSVDisturberCountLatest.Text = tempUS.ToString();

                        tempUS = (ushort)(commResponse.data[4].USHORT16_0);
                        tempStr = tempUS.ToString() + " - ";
                        // A distance of 63 shows the out-of-range text after the prefix. Any other
                        // value appends the number again with " km", so a value of 12 yields "12 -
                        // 12 km".
                        if (tempUS == 63)
                        {
                            tempStr += ResourcesDigiLTN.ResourceManager.GetString("INFO_DISTANCE_OUTOFRANGE");
                        }
                        else
                        {
                            tempStr = tempStr + tempUS.ToString() + " km";
                        }
                        textBoxMSVDistanceEstimateLatest.Text = tempStr;

                        // Two words form one unsigned 32-bit energy, word 5 high and word 6 low:
                        // words 1 and 2 give 1*65536+2 = 65538.
                        tempU32 = (uint)(commResponse.data[5].USHORT16_0) * (uint)65536 + (commResponse.data[6].USHORT16_0);
                        textBoxMSVStrikeEnergyLatest.Text = tempU32.ToString();

                        tempUS = (ushort)(commResponse.data[7].USHORT16_0);
                        textBoxMSVStrikeCount10Mins.Text = tempUS.ToString();

                        tempUS = (ushort)(commResponse.data[8].USHORT16_0);
                        textBoxMSVStrikeCount30Mins.Text = tempUS.ToString();

                        tempUS = (ushort)(commResponse.data[9].USHORT16_0);
                        textBoxMSVStrikeCount60Mins.Text = tempUS.ToString();

                        tempUS = (ushort)(commResponse.data[10].USHORT16_0);
                        textBoxMSVNoiseCount60Mins.Text = tempUS.ToString();

                        tempUS = (ushort)(commResponse.data[11].USHORT16_0);
                        textBoxMSVDisturberCount60Mins.Text = tempUS.ToString();

                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_OK") + "\t" + commResponse.errorText);
                    }
                    break;
                case ENUM_COMMAND_DigiLTN.GET_SENSORUSERCONFIG:
                    if (commResponse.errorCode != 0)
                    {
                        String sGET_SENSORUSERCONFIG_FAIL = ResourcesDigiLTN.ResourceManager.GetString("GET_SENSORUSERCONFIG_FAIL");
                        String sFail = sGET_SENSORUSERCONFIG_FAIL + "\t" + commResponse.errorText;
                        SetCurrentStatus(sFail);
                    }
                    else
                    {
                        short temps;
                        // Each word passes through short and then int, so 0x8000 becomes -32768.
                        // The int type matters because the Set handlers unbox SelectedValue as
                        // int, so the bound Value items are ints and only a boxed int can match
                        // and select them.
                        temps = (short)(commResponse.data[0].USHORT16_0);
                        comboBoxAnalogFrontEnd.SelectedValue = (int)temps;
                        temps = (short)(commResponse.data[1].USHORT16_0);
                        comboBoxNoiseFloorLevel.SelectedValue = (int)temps;
                        temps = (short)(commResponse.data[2].USHORT16_0);
                        comboBoxWDTThreshold.SelectedValue = (int)temps;
                        temps = (short)(commResponse.data[3].USHORT16_0);
                        comboBoxMinNumLtnStrike.SelectedValue = (int)temps;
                        temps = (short)(commResponse.data[4].USHORT16_0);
                        comboBoxSpikeRejection.SelectedValue = (int)temps;
                        temps = (short)(commResponse.data[5].USHORT16_0);
                        comboBoxFloatByteOrder.SelectedValue = (int)temps;
                        temps = (short)(commResponse.data[6].USHORT16_0);
                        comboBoxRegClearConfig.SelectedValue = (int)temps;

                        String sGET_SENSORUSERCONFIG_OK = ResourcesDigiLTN.ResourceManager.GetString("GET_SENSORUSERCONFIG_OK");
                        String sOk = sGET_SENSORUSERCONFIG_OK + "\t" + commResponse.errorText;
                        SetCurrentStatus(sOk);
                    }
                    break;
                case ENUM_COMMAND_DigiLTN.SET_SENSORUSERCONFIG:
                    if (commResponse.errorCode != 0)
                    {
                        String sSSUC = ResourcesDigiLTN.ResourceManager.GetString("SET_SENSORUSERCONFIG_FAIL");
                        String sFail = sSSUC + "\t" + commResponse.errorText;
                        // Write replies show a modal box before updating the status line; the
                        // worker thread stays blocked inside Invoke until the user closes it.
                        MessageBox.Show(sFail);
                        SetCurrentStatus(sFail);
                        
                    }
                    else
                    {
                        String sGSUC = ResourcesDigiLTN.ResourceManager.GetString("SET_SENSORUSERCONFIG_OK");
                        String sOk = sGSUC + "\t" + commResponse.errorText;
                        MessageBox.Show(sOk);
                        SetCurrentStatus(sOk);
                    }
                    // The read-back is queued whether the write succeeded or failed, so after the
                    // box is closed the combos show the values the device actually stores.
                    GetSensorUserConfig();
                    break;
                case ENUM_COMMAND_DigiLTN.GET_SENSORFACTORYCONFIG:
                    if (commResponse.errorCode != 0)
                    {
                        // Factory-config replies use literal Chinese texts rather than resource
                        // lookups, so these messages stay the same whatever the language setting.
                        String msg = "读取传感器设置失败" + "\t" + commResponse.errorText;
                        SetCurrentStatus(msg);
                    }
                    else
                    {
                        String msg = "读取传感器设置成功" + "\t" + commResponse.errorText;
                        SetCurrentStatus(msg);

                        ushort temp;
                        // Words 0 to 2 select sensor type, INT pin signal and LCO adjust. Going
                        // through ushort keeps them non-negative, so 0x8000 becomes 32768 here,
                        // unlike the short path used for user config.
                        temp = (ushort)commResponse.data[0].USHORT16_0;
                        comboBoxSensorType.SelectedValue = (int)temp;
                        temp = (ushort)commResponse.data[1].USHORT16_0;
                        comboBoxIntPinSignal.SelectedValue = (int)temp;
                        temp = (ushort)commResponse.data[2].USHORT16_0;
                        comboBoxLCOAdjust.SelectedValue = (int)temp;
                    }
                    break;
                case ENUM_COMMAND_DigiLTN.SET_SENSORFACTORYCONFIG:
                    if (commResponse.errorCode != 0)
                    {
                        String msg = "设置传感器设置失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(msg);
                        SetCurrentStatus(msg);
                    }
                    else
                    {
                        String msg = "设置传感器设置成功" + "\t" + commResponse.errorText;
                        MessageBox.Show(msg);

                        SetCurrentStatus(msg);
                    }
                    // Re-reads factory config after every factory write, success or failure, so
                    // the combos reflect the device.
                    GetSensorFactoryConfig();
                    break;
                case ENUM_COMMAND_DigiLTN.GET_DEVICESTATUS:    //读取硬件状态
                    if (commResponse.errorCode != 0)
                    {
                        String sJSYJZT = ResourcesDigiLTN.ResourceManager.GetString("INFO_GET_DEVICESTATUS_FAIL");
                        String sFail = sJSYJZT + "\t" + commResponse.errorText;
                        SetCurrentStatus(sFail);
                    }
                    else
                    {
                        String sJSYJZT = ResourcesDigiLTN.ResourceManager.GetString("INFO_GET_DEVICESTATUS_OK");
                        String sOk = sJSYJZT + "\t" + commResponse.errorText;
                        SetCurrentStatus(sOk);

                        // Writes each returned word as four hex digits into the value column of
                        // the row with the same index, so a word of 58 shows "003A". Each word
                        // needs a prebuilt row, so a reply can fill at most the sixteen rows that
                        // Load created.
                        listViewDeviceStatus.BeginUpdate();
                        ushort tempUS;
                        int count = 0;
                        for (; count < commResponse.data.Count; count++)
                        {
                            tempUS = commResponse.data[count].USHORT16_0;
                            listViewDeviceStatus.Items[count].SubItems[1].Text = tempUS.ToString("X4");
                        }
                        listViewDeviceStatus.EndUpdate();
                    }
                    break;
                case ENUM_COMMAND_DigiLTN.SET_CLEARDATALATESTBYCOMMAND:
                    if (commResponse.errorCode != 0)
                    {
                        String sMessage = ResourcesDigiLTN.ResourceManager.GetString("INFO_CLEARDATALATESTBYCOMMAND_FAIL");
                        String sFail = sMessage + "\t" + commResponse.errorText;
                        MessageBox.Show(sFail);
                        SetCurrentStatus(sFail);
                    }
                    else
                    {
                        String sMessage = ResourcesDigiLTN.ResourceManager.GetString("INFO_CLEARDATALATESTBYCOMMAND_OK");
                        MessageBox.Show(sMessage);
                        SetCurrentStatus(sMessage);
                    }
                    // Clearing the latest data triggers no read-back; the measured values change
                    // only when the next GET_MSV reply arrives.
                    break;
                case ENUM_COMMAND_DigiLTN.SET_RESETFACTORY:
                    if (commResponse.errorCode != 0)
                    {
                        String sMessage = ResourcesDigiLTN.ResourceManager.GetString("INFO_RESETFACTORY_FAIL");
                        String sFail = sMessage + "\t" + commResponse.errorText;
                        MessageBox.Show(sFail);
                        SetCurrentStatus(sFail);
                    }
                    else
                    {
                        String sMessage = ResourcesDigiLTN.ResourceManager.GetString("INFO_RESETFACTORY_OK");
                        MessageBox.Show(sMessage);
                        SetCurrentStatus(sMessage);
                    }
                    // Reset replies re-read the user config, since a reset changes those values on
                    // the device.
                    GetSensorUserConfig();
                    break;
               case ENUM_COMMAND_DigiLTN.GET_DEVICE_NAMEVERSION:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_FAIL") + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_OK") + "\t" + commResponse.errorText);

                        // Words are copied as signed shorts into a buffer of
                        // MBR_DEVICE_NAMEVERSION_NUM entries, so the reply may hold at most that
                        // many; only the first four are used, as model, series, hardware version
                        // and software version.
                        short[] deviceInfo = new short[DigiLTNDataModel.MBR_DEVICE_NAMEVERSION_NUM];
                        IList<DataUnion> deviceData = commResponse.data;
                        for (int i = 0; i < deviceData.Count; i++)
                        {
                            DataUnion tempDataUnion = deviceData[i];
                            deviceInfo[i] = tempDataUnion.SHORT16_0;
                        }

                        short productModel = deviceInfo[0];
                        short productSeries = deviceInfo[1];
                        short hardVersion = deviceInfo[2];
                        short softVersion = deviceInfo[3];

                        String a_RetStr;
                        // The first word is compared with
                        // DigiLTNDataModel.MODULEINFO_PRODUCT_SERIES and the second with 10; only
                        // when both match is the product name used, otherwise the unknown-device
                        // text.
                        if (productModel == DigiLTNDataModel.MODULEINFO_PRODUCT_SERIES
                            && (ushort)productSeries == (ushort)10)
                        {
                            a_RetStr = Constant.CONST_DEVICE_DIGILTN;
                        }
                        else
                        {
                            a_RetStr = Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
                        }
                        a_RetStr = a_RetStr + " " + "Ver";
                        // Each version word splits into a high byte and a low byte: 0x0103, or
                        // 259, gives 259/256 = 1 and 259%256 = 3, so "1.3". The result reads like
                        // "<name> Ver1.3 2.0", with the hardware version attached to "Ver" and no
                        // space between them.
                        String tempStr = String.Format("{0}.{1}", deviceInfo[2] / 256, (deviceInfo[2] % 256));
                        a_RetStr = a_RetStr + tempStr;
                        a_RetStr = a_RetStr + " " + String.Format("{0}.{1}", deviceInfo[3] / 256, (deviceInfo[3] % 256));
                        textBoxDeviceInfo.Text = a_RetStr;
                    }
                    break;
                case ENUM_COMMAND_DigiLTN.GET_MODINFO:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MODINFO_FAIL") + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MODINFO_OK") + "\t" + commResponse.errorText);

                        // Copies words into a buffer one entry longer than MBR_D_MODINFO_NUM;
                        // words 0 to 3 hold year, month and day, hour and minute, and serial
                        // number.
                        short[] modinfo = new short[DigiLTNDataModel.MBR_D_MODINFO_NUM + 1];
                        IList<DataUnion> data = commResponse.data;
                        for (int i = 0; i < data.Count; i++)
                        {
                            DataUnion tempDataUnion = data[i];
                            modinfo[i] = tempDataUnion.SHORT16_0;    
                        }

                        // Word 0 is the year as is; word 1 packs month in the high byte and day in
                        // the low byte, so 773 (0x0305) gives month 3, day 5. Word 2 packs hour
                        // and minute the same way, so 2590 (0x0A1E) gives "10:30", and minutes are
                        // not zero-padded, so 0x0A05 gives "10:5". This inverts the packing in
                        // SetModInfo.
                        string date = string.Format("{0}-{1}-{2}", modinfo[0], (modinfo[1] / 256), modinfo[1]%256);
                        textBoxDeviceManuDate.Text = date;

                        string time = string.Format("{0}:{1}", (modinfo[2] / 256), modinfo[2]%256);
                        textBoxDeviceManuTime.Text = time;
                        // The cast to UInt16 shows the serial as unsigned, so a word of 0xFFFF
                        // appears as 65535 rather than -1.
                        UInt16 serNo = (UInt16)modinfo[3];
                        textBoxDeviceSerNo.Text = serNo.ToString();
                    }
                    break;
                case ENUM_COMMAND_DigiLTN.SET_MODINFO:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_MODINFO_FAIL") + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_MODINFO_OK") + "\t" + commResponse.errorText);
                    }
                    // Re-reads module info after every write so the boxes show what the device
                    // stored.
                    GetModInfo();
                    break;
                case ENUM_COMMAND_DigiLTN.GET_USART:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_USART_FAIL") + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_USART_OK") + "\t" + commResponse.errorText);
                        // Device word order: 0 address, 1 baud rate, 2 protocol, 3 parity, 4 data
                        // bits, 5 stop bits, 6 response delay, 7 active-output interval;
                        // buttonSetUsart_Click sends the same order, so both must change together.
                        short[] usartCfg = new short[DigiLTNDataModel.MBR_USART_NUM + 1];
                        IList<DataUnion> data = commResponse.data;
                        for (int i = 0; i < data.Count; i++)
                        {
                            DataUnion tempDataUnion = data[i];
                            usartCfg[i] = tempDataUnion.SHORT16_0;
                        }

                        textBoxUsartAddress.Text = usartCfg[0].ToString();
                        // Combos are chosen by stored value, not by position, so the order of the
                        // DigiLTNDataModel lists does not have to follow the device's codes.
                        comboBoxUsartBaudrate.SelectedValue = (int)(usartCfg[1]);
                        comboBoxUsartDataBits.SelectedValue = (int)(usartCfg[4]);
                        comboBoxUsartParity.SelectedValue = (int)(usartCfg[3]);
                        comboBoxUsartStopBits.SelectedValue = (int)(usartCfg[5]);
                        comboBoxUsartProtocol.SelectedValue = (int)(usartCfg[2]);

                        textBoxUsartResponseDelay.Text = usartCfg[6].ToString();
                        textBoxUsartActiveOutputInterval.Text = usartCfg[7].ToString();
                    }
                    break;
                case ENUM_COMMAND_DigiLTN.SET_USART:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_USART_FAIL") + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_USART_OK") + "\t" + commResponse.errorText);
                        
                    }
                    // Re-reads the serial settings after every write, success or failure.
                    GetUsart();
                    break;
                case ENUM_COMMAND_DigiLTN.GET_USERTAG:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_USERTAG_FAIL") + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_USERTAG_OK") + "\t" + commResponse.errorText);

                        // The buffer is one entry longer than MBR_USERTAG_NUM; only words 0 to 3
                        // are used, giving eight characters.
                        ushort[] tag = new ushort[DigiLTNDataModel.MBR_USERTAG_NUM + 1];
                        IList<DataUnion> data = commResponse.data;
                        for (int i = 0; i < data.Count; i++)
                        {
                            DataUnion tempDataUnion = data[i];
                            tag[i] = (ushort)(tempDataUnion.SHORT16_0);
                        }

                        Char[] charArray;
                        charArray = new Char[8];
                        // Each word yields two characters, high byte first, so 0x4142 gives
                        // character 0x41 then 0x42. A zero byte becomes a NUL character inside the
                        // string rather than ending it, so the text box always receives eight
                        // characters.
                        charArray[0] = (Char)(tag[0] / 256);
                        charArray[1] = (Char)(tag[0] % 256);
                        charArray[2] = (Char)(tag[1] / 256);
                        charArray[3] = (Char)(tag[1] % 256);
                        charArray[4] = (Char)(tag[2] / 256);
                        charArray[5] = (Char)(tag[2] % 256);
                        charArray[6] = (Char)(tag[3] / 256);
                        charArray[7] = (Char)(tag[3] % 256);
                        StringBuilder builder = new StringBuilder();
                        builder.Append(charArray);
                        String str = builder.ToString();

                        textBoxSN.Text = str;
                    }
                    break;
                case ENUM_COMMAND_DigiLTN.SET_USERTAG:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_USERTAG_FAIL") + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_USERTAG_OK") + "\t" + commResponse.errorText);
                    }
                    // Re-reads the tag after every write so the box shows what the device stored.
                    GetSN();
                    break;
                case ENUM_COMMAND_DigiLTN.SET_DEBUGENABLE_PASSWORD:
                    if (commResponse.errorCode != 0)
                    {
                        String m1 = "设置解锁失败" + "\t" + commResponse.errorText;
                        SetCurrentStatus(m1);
                    }
                    else
                    {
                        String m1 = "设置解锁成功" + "\t" + commResponse.errorText;
                        SetCurrentStatus(m1);
                    }
                    // Any unlock reply, success or failure, queues the full round of reads.
                    RefreshDeviceParams();
                    break;
            }
        }
        /**
         * 设置设备和通信参数
         */
        private void setCommParams()
        {
            // The cast to byte keeps only the low 8 bits of the address, so 257 would show as 1.
            byte a_SlaveAddress = (byte)deviceCommParams.modbusAddress;
            String a_CommPort = deviceCommParams.commPort;
            DataItem a_Item = null;
            // Each lookup scans a Constant list for the matching value and keeps the item where
            // the loop stopped. When no item matches, the loop ends on the last item and that name
            // is shown; an empty list leaves a_Item null and reading its name throws.
            for (int i = 0; i < Constant.commBaudrate.Count; i++)
            {
                a_Item = (DataItem)Constant.commBaudrate[i];
                if (a_Item.value == deviceCommParams.commBaudrate)
                {
                    break;
                }
            }
            String a_Baudrate = a_Item.name;

            for (int i = 0; i < Constant.commProtocol.Count; i++)
            {
                a_Item = (DataItem)Constant.commProtocol[i];
                if (a_Item.value == deviceCommParams.commProtocol)
                {
                    break;
                }
            }
            String a_Protocol = a_Item.name;

            for (int i = 0; i < Constant.commDatabits.Count; i++)
            {
                a_Item = (DataItem)Constant.commDatabits[i];
                if (a_Item.value == deviceCommParams.commDatabits)
                {
                    break;
                }
            }
            String a_Databit = a_Item.name;

            for (int i = 0; i < Constant.commParity.Count; i++)
            {
                a_Item = (DataItem)Constant.commParity[i];
                // Parity and stop bits are compared through an int cast, since the list items hold
                // int values.
                if (a_Item.value == (int)deviceCommParams.commParity)
                {
                    break;
                }
            }
            String a_Parity = a_Item.name;

            for (int i = 0; i < Constant.commStopbits.Count; i++)
            {
                a_Item = (DataItem)Constant.commStopbits[i];
                if (a_Item.value == (int)deviceCommParams.commStopbits)
                {
                    break;
                }
            }
            String a_Stopbit = a_Item.name;

            // The resource format string takes seven arguments in this order: address, protocol,
            // port, baud rate, data bits, parity, stop bits.
            String a_RetStr = String.Format(Resources.ResourceManager.GetString("INFO_DEVICE_COMM_INFO"),
                                                    a_SlaveAddress, a_Protocol, a_CommPort, a_Baudrate, a_Databit, a_Parity, a_Stopbit);
            this.textBoxCommParams.Text = a_RetStr;        // 显示设备通信参数
        }

        private void buttonGetDeviceInfo_Click(object sender, EventArgs e)
        {
            // Click handlers check IsRunning and return after INFO_COMM_NOT_STARTED, because the
            // Get helpers they call use commService without a null check.
            if (IsRunning() == false)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetDeviceInfo();
        }

        /// <summary>
        /// Queues a read with no data words; the reply is handled in the GET_DEVICE_NAMEVERSION
        /// case.
        /// </summary>
        private void GetDeviceInfo()
        {
            CommRequest request = new CommRequest();
            request.command = (ushort)ENUM_COMMAND_DigiLTN.GET_DEVICE_NAMEVERSION;    // 读取设备基本信息
            commService.AddUserRequest(request);
        }

        private void buttonGetModInfo_Click(object sender, EventArgs e)
        {
            if (IsRunning() == false)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetModInfo();
        }

        private void GetModInfo()
        {
            CommRequest request = new CommRequest();
            request.command = (ushort)ENUM_COMMAND_DigiLTN.GET_MODINFO;                  // 读取设备信息
            commService.AddUserRequest(request);
        }

        private void buttonGetUsart_Click(object sender, EventArgs e)
        {
            if (IsRunning() == false)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetUsart();
        }

        private void GetUsart()
        {
            CommRequest request = new CommRequest();
            request.command = (ushort)ENUM_COMMAND_DigiLTN.GET_USART;                  // 读取串口信息
            commService.AddUserRequest(request);
        }

        private void buttonSetUsart_Click(object sender, EventArgs e)
        {
            if (IsRunning() == false)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            // Builds a SET_USART request whose words follow the GET_USART layout. Every validation
            // failure returns before AddUserRequest, so a partly filled request is simply dropped
            // and nothing reaches the device.
            CommRequest request = new CommRequest();
            request.command = (ushort)ENUM_COMMAND_DigiLTN.SET_USART;                  // 写入串口信息
            IList<DataUnion> dataList = request.data;

            ushort tempUS;
            try
            {
                // After trimming, ushort.Parse accepts 0 to 65535; blank, negative or non-numeric
                // text ends in the catch.
                tempUS = ushort.Parse(textBoxUsartAddress.Text.Trim());
            }
            catch (Exception ex)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            DataUnion temp = new DataUnion();
            temp.USHORT16_0 = tempUS;
            dataList.Add(temp);

            // A blank combo still has SelectedIndex -1 from Load or no matching value, so its
            // SelectedValue is null; the check blocks the unboxing below, which would throw on
            // null.
            if (comboBoxUsartBaudrate.SelectedValue == null || comboBoxUsartProtocol.SelectedValue == null || comboBoxUsartParity.SelectedValue == null || comboBoxUsartDataBits.SelectedValue == null || comboBoxUsartStopBits.SelectedValue == null)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            // SelectedValue is unboxed as int and narrowed to ushort, one word per setting.
            tempUS = (ushort)((int)(comboBoxUsartBaudrate.SelectedValue));
            temp = new DataUnion();
            temp.USHORT16_0 = tempUS;
            dataList.Add(temp);
            
            tempUS = (ushort)((int)(comboBoxUsartProtocol.SelectedValue));
            temp = new DataUnion();
            temp.USHORT16_0 = tempUS;
            dataList.Add(temp);

            tempUS = (ushort)((int)(comboBoxUsartParity.SelectedValue));
            temp = new DataUnion();
            temp.USHORT16_0 = tempUS;
            dataList.Add(temp);

            tempUS = (ushort)((int)(comboBoxUsartDataBits.SelectedValue));
            temp = new DataUnion();
            temp.USHORT16_0 = tempUS;
            dataList.Add(temp);

            tempUS = (ushort)((int)(comboBoxUsartStopBits.SelectedValue));
            temp = new DataUnion();
            temp.USHORT16_0 = tempUS;
            dataList.Add(temp);

            try
            {
                tempUS = ushort.Parse(textBoxUsartResponseDelay.Text.Trim());
                // Response delay and active-output interval each accept 0 to 250; 251 shows the
                // matching validation text and nothing is sent.
                if (tempUS > 250)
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
            temp = new DataUnion();
            temp.USHORT16_0 = tempUS;
            dataList.Add(temp);

            try
            {
                tempUS = ushort.Parse(textBoxUsartActiveOutputInterval.Text.Trim());
                if (tempUS > 250)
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
            temp = new DataUnion();
            temp.USHORT16_0 = tempUS;
            dataList.Add(temp);

            commService.AddUserRequest(request);
        }

        private void buttonFillModInfo_Click(object sender, EventArgs e)
        {
            // Only fills the boxes locally; nothing is sent until the write button is used.
            FillModInfo();
        }

        private void FillModInfo()
        {
            // Uses the local clock in the "Y-M-D" and "H:M" forms that SetModInfo splits on '-'
            // and ':'.
            DateTime dt = System.DateTime.Now;
            textBoxDeviceManuDate.Text = string.Format("{0}-{1}-{2}", dt.Year, dt.Month, dt.Day);
            textBoxDeviceManuTime.Text = string.Format("{0}:{1}", dt.Hour, dt.Minute);

            String serNo = textBoxDeviceSerNo.Text.Trim();
            // An empty serial is set to "1068", then parsed and incremented, so the box shows
            // 1069. "65535" shows 65536 because the increment is done in int; text that is not a
            // number from 0 to 65535 resets the box to "1068" with no increment.
            if (serNo.Equals(""))
            {
                textBoxDeviceSerNo.Text = serNo = "1068";
            }
            try
            {
                int seriNo = ushort.Parse(serNo);
                seriNo++;
                textBoxDeviceSerNo.Text = seriNo.ToString();
            } catch (Exception ex)
            {
                textBoxDeviceSerNo.Text = serNo = "1068";
            }
        }

        private void buttonSetModInfo_Click(object sender, EventArgs e)
        {
            SetModInfo();
        }

        private void SetModInfo()
        {
            // This check sits in the helper rather than the click handler, so every caller is
            // covered.
            if (IsRunning() == false)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest request = new CommRequest();
            request.command = (ushort)ENUM_COMMAND_DigiLTN.SET_MODINFO;                // 写入设备信息
            IList<DataUnion> dataList = request.data;

            ushort manuYear, manuMonth, manuDay;
            // Expects exactly the forms FillModInfo and the GET_MODINFO reply produce; text that
            // splits into too few parts or does not parse makes Parse or the array index throw
            // before anything is queued.
            String prodDate = textBoxDeviceManuDate.Text.Trim();
            String[] arrayDate = prodDate.Split('-');
            manuYear = ushort.Parse(arrayDate[0]);
            manuMonth = ushort.Parse(arrayDate[1]);
            manuDay = ushort.Parse(arrayDate[2]);

            ushort manuHour, manuMinute;
            String prodTime = textBoxDeviceManuTime.Text.Trim();
            arrayDate = prodTime.Split(':');
            manuHour = ushort.Parse(arrayDate[0]);
            manuMinute = ushort.Parse(arrayDate[1]);

            ushort prodSerno = ushort.Parse(textBoxDeviceSerNo.Text.Trim());

            DataUnion temp;
            temp = new DataUnion();
            temp.USHORT16_0 = manuYear;          //制造年份
            dataList.Add(temp);

            temp = new DataUnion();
            // Month and day pack high and low byte: 3 and 5 give 3*256+5 = 773; hour 10 and minute
            // 30 give 10*256+30 = 2590, matching the split in Message.
            temp.USHORT16_0 = (ushort)(manuMonth * 256 + manuDay);   //制造月日
            dataList.Add(temp);

            temp = new DataUnion();
            temp.USHORT16_0 = (ushort)(manuHour * 256 + manuMinute);    //制造时分
            dataList.Add(temp);

            temp = new DataUnion();
            temp.USHORT16_0 = prodSerno;             //序列号
            dataList.Add(temp);

            commService.AddUserRequest(request);
        }
        
        private void buttonGetChnlParams_Click(object sender, EventArgs e)
        {
            // Same guard and same read round as buttonRefreshAllParams_Click.
            if (IsRunning() == false)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            RefreshDeviceParams();
        }
        
        /// <summary>
        /// 停止通信
        /// </summary>
        public void Stop()
        {
            // Asks the service to stop and then drops the reference, so IsRunning reports false at
            // once even while the worker may still be finishing. Clearing deviceCommParams makes
            // the next start take GlobalData or show the dialog again.
            if (commService != null)
            {
                commService.RequestStop();
            }
            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            deviceCommParams = null;
            progressBar.Style = ProgressBarStyle.Blocks;
            commService = null;
        }
        
        /// <summary>
        /// 判断是否已启动通信
        /// </summary>
        /// <returns></returns>
        public bool IsRunning()
        {
            // Running means only that a service object exists; the worker thread's state is not
            // checked.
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
        /// The Win32 GetFocus call returns the handle of the focused window attached to the calling
        /// thread's message queue, or zero when there is none.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr GetFocus();
        /// <summary>
        /// 获取当前焦点所在的控件
        /// </summary>
        /// <returns></returns>
        private Control GetFocusedControl()
        {
            // A zero handle skips the lookup, so the method returns null for both no focus and a
            // foreign window.
            Control focusedControl = null;
            // To get hold of the focused control:
            IntPtr focusedHandle = GetFocus();
            if (focusedHandle != IntPtr.Zero)
                // Note that if the focused Control is not a .Net control, then this will return null.
                focusedControl = Control.FromHandle(focusedHandle);
            return focusedControl;
        }

        private void buttonGetMSV_Click(object sender, EventArgs e)
        {
            if (IsRunning() == false)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            GetMSV();
        }

        /// <summary>
        /// Measured values and hardware status are queued with AddCommonRequest, while every other
        /// read and write here uses AddUserRequest.
        /// </summary>
        private void GetMSV()
        {
            CommRequest request = new CommRequest();
            request.command = (ushort)ENUM_COMMAND_DigiLTN.GET_MSV;                  // 读取测量数值
            commService.AddCommonRequest(request);
        }

        private void buttonRefreshAllParams_Click(object sender, EventArgs e)
        {
            if (IsRunning() == false)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            RefreshDeviceParams();
        }

        private void buttonUnlock_Click(object sender, EventArgs e)
        {
            if (IsRunning() == false)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            SetDebugEnablePassword();
        }

        /// <summary>
        /// Sends the two DigiLTNDataModel password words in order; whatever the result, the reply
        /// triggers a full RefreshDeviceParams.
        /// </summary>
        private void SetDebugEnablePassword()
        {
            CommRequest request = new CommRequest();
            request.command = (ushort)ENUM_COMMAND_DigiLTN.SET_DEBUGENABLE_PASSWORD;
            IList<DataUnion> dataList = request.data;

            DataUnion temp;
            temp = new DataUnion();
            temp.USHORT16_0 = DigiLTNDataModel.DEBUGENABLE_PASSWORD1;
            dataList.Add(temp);

            temp = new DataUnion();
            temp.USHORT16_0 = DigiLTNDataModel.DEBUGENABLE_PASSWORD2;
            dataList.Add(temp);

            commService.AddUserRequest(request);
        }

        private void buttonGetSensorFactoryConfig_Click(object sender, EventArgs e)
        {
            if (IsRunning() == false)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetSensorFactoryConfig();
        }

        private void GetSensorFactoryConfig()
        {
            CommRequest request = new CommRequest();
            request.command = (ushort)ENUM_COMMAND_DigiLTN.GET_SENSORFACTORYCONFIG;    // 读取SENSORFACTORYCONFIG参数
            commService.AddUserRequest(request);
        }

        private void buttonSetSensorFactoryConfig_Click(object sender, EventArgs e)
        {
            // No check here: SetSensorFactoryConfig checks IsRunning itself.
            SetSensorFactoryConfig();
        }

        private void SetSensorFactoryConfig()
        {
            if (IsRunning() == false)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            // Sends eight words: sensor type, INT pin signal and LCO adjust from the combos, then
            // five zero words; the reply triggers GetSensorFactoryConfig.
            CommRequest request = new CommRequest();
            request.command = (ushort)ENUM_COMMAND_DigiLTN.SET_SENSORFACTORYCONFIG;    // 写入SENSORFACTORYCONFIG参数
            IList<DataUnion> dataList = request.data;

            DataUnion temp;
            // All three combos must hold a value; one null SelectedValue stops the write before
            // any word is added.
            if (comboBoxSensorType.SelectedValue == null || comboBoxIntPinSignal.SelectedValue == null || comboBoxLCOAdjust.SelectedValue == null)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            temp = new DataUnion();
            temp.USHORT16_0 = (ushort)((int)(comboBoxSensorType.SelectedValue));
            dataList.Add(temp);

            temp = new DataUnion();
            temp.USHORT16_0 = (ushort)((int)(comboBoxIntPinSignal.SelectedValue));
            dataList.Add(temp);

            temp = new DataUnion();
            temp.USHORT16_0 = (ushort)((int)(comboBoxLCOAdjust.SelectedValue));
            dataList.Add(temp);

            temp = new DataUnion();
            temp.USHORT16_0 = 0;
            dataList.Add(temp);

            temp = new DataUnion();
            temp.USHORT16_0 = 0;
            dataList.Add(temp);

            temp = new DataUnion();
            temp.USHORT16_0 = 0;
            dataList.Add(temp);

            temp = new DataUnion();
            temp.USHORT16_0 = 0;
            dataList.Add(temp);

            temp = new DataUnion();
            temp.USHORT16_0 = 0;
            dataList.Add(temp);

            commService.AddUserRequest(request);
        }

        private void buttonSetSensorUserConfig_Click(object sender, EventArgs e)
        {
            SetSensorUserConfig();
        }

        private void SetSensorUserConfig()
        {
            if (IsRunning() == false)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            // Sends seven words in the order GET_SENSORUSERCONFIG reports them: analog front end,
            // noise floor, WDT threshold, minimum strikes, spike rejection, float byte order,
            // register clear config.
            CommRequest request = new CommRequest();
            request.command = (ushort)ENUM_COMMAND_DigiLTN.SET_SENSORUSERCONFIG;                //写入用户配置信息
            IList<DataUnion> dataList = request.data;

            DataUnion temp;

            // Any of the seven combos left blank stops the write with INFO_INPUT_ERROR, so the
            // device never gets a partial config.
            if (comboBoxAnalogFrontEnd.SelectedValue == null || comboBoxNoiseFloorLevel.SelectedValue == null || comboBoxWDTThreshold.SelectedValue == null || comboBoxMinNumLtnStrike.SelectedValue == null || comboBoxSpikeRejection.SelectedValue == null || comboBoxFloatByteOrder.SelectedValue == null || comboBoxRegClearConfig.SelectedValue == null)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            temp = new DataUnion();
            temp.USHORT16_0 = (ushort)((int)(comboBoxAnalogFrontEnd.SelectedValue));
            dataList.Add(temp);

            temp = new DataUnion();
            temp.USHORT16_0 = (ushort)((int)(comboBoxNoiseFloorLevel.SelectedValue));
            dataList.Add(temp);

            temp = new DataUnion();
            temp.USHORT16_0 = (ushort)((int)(comboBoxWDTThreshold.SelectedValue));
            dataList.Add(temp);

            temp = new DataUnion();
            temp.USHORT16_0 = (ushort)((int)(comboBoxMinNumLtnStrike.SelectedValue));
            dataList.Add(temp);

            temp = new DataUnion();
            temp.USHORT16_0 = (ushort)((int)(comboBoxSpikeRejection.SelectedValue));
            dataList.Add(temp);

            temp = new DataUnion();
            temp.USHORT16_0 = (ushort)((int)(comboBoxFloatByteOrder.SelectedValue));
            dataList.Add(temp);

            temp = new DataUnion();
            temp.USHORT16_0 = (ushort)((int)(comboBoxRegClearConfig.SelectedValue));
            dataList.Add(temp);

            commService.AddUserRequest(request);
        }

        private void ButtonGetSN_Click(object sender, EventArgs e)
        {
            if (IsRunning() == false)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            GetSN();
        }

        private void GetSN()
        {
            CommRequest request = new CommRequest();
            request.command = (ushort)ENUM_COMMAND_DigiLTN.GET_USERTAG;                  // 读取USERTAG
            commService.AddUserRequest(request);
        }

        private void ButtonSetSN_Click(object sender, EventArgs e)
        {
            if (IsRunning() == false)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            SetSN();
        }

        private void SetSN()
        {
            // Packs exactly eight characters into four words, two per word, high byte first, the
            // inverse of the GET_USERTAG unpacking.
            const uint sizeOfUserTag = 8;
            char[] chars_UserTag;
            short[] shortArray_UserTag = new short[4];
            String tagString = textBoxSN.Text;
            // The length must be exactly 8, counting spaces since the text is not trimmed; 7 or 9
            // characters show VALIDATE_USERTAG_FAIL and nothing is sent.
            if (tagString.Length != sizeOfUserTag)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("VALIDATE_USERTAG_FAIL"));            // 用户自定义字节数不为sizeOfUserTag个
                return;
            }
            chars_UserTag = tagString.ToCharArray();
            // The byte cast keeps only the low 8 bits of each UTF-16 character, so a character
            // above 0xFF does not come back the same; "12" gives 0x31*256+0x32 = 12594.
            shortArray_UserTag[0] = (short)((byte)chars_UserTag[0] * 256 + (byte)chars_UserTag[1]);
            shortArray_UserTag[1] = (short)((byte)chars_UserTag[2] * 256 + (byte)chars_UserTag[3]);
            shortArray_UserTag[2] = (short)((byte)chars_UserTag[4] * 256 + (byte)chars_UserTag[5]);
            shortArray_UserTag[3] = (short)((byte)chars_UserTag[6] * 256 + (byte)chars_UserTag[7]);

            CommRequest request = new CommRequest();
            request.command = (ushort)ENUM_COMMAND_DigiLTN.SET_USERTAG;                //写入USERTAG
            IList<DataUnion> dataList = request.data;

            DataUnion temp;
            for (int i = 0; i < 4; i++)
            {
                temp = new DataUnion();
                temp.USHORT16_0 = (ushort)(shortArray_UserTag[i]);
                dataList.Add(temp);
            }

            commService.AddUserRequest(request);
        }

        private void buttonGetSensorUserConfig_Click(object sender, EventArgs e)
        {
            if (IsRunning() == false)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            GetSensorUserConfig();
        }

        private void GetSensorUserConfig()
        {
            // Queues a read with no data words; the reply sets the seven user-config combos by
            // value.
            CommRequest request = new CommRequest();
            request.command = (ushort)ENUM_COMMAND_DigiLTN.GET_SENSORUSERCONFIG;    // 读取SENSORUSERCONFIG参数
            commService.AddUserRequest(request);
        }

        private void ButtonGetDeviceStatus_Click(object sender, EventArgs e)
        {
            if (IsRunning() == false)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetDeviceStatus();
        }

        private void GetDeviceStatus()
        {
            // Status reads go through AddCommonRequest, like measured values; the reply fills the
            // prebuilt status rows.
            CommRequest request = new CommRequest();
            request.command = (ushort)ENUM_COMMAND_DigiLTN.GET_DEVICESTATUS;             //读取硬件状态
            commService.AddCommonRequest(request);
        }

        private void ButtonResetFactorySensorUserConfig_Click(object sender, EventArgs e)
        {
            if (IsRunning() == false)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            // Sends one word, 0xFFFF; the reply shows a box and then re-reads the user config.
            CommRequest request = new CommRequest();
            request.command = (ushort)ENUM_COMMAND_DigiLTN.SET_RESETFACTORY;
            IList<DataUnion> dataList = request.data;
            DataUnion temp;
            temp = new DataUnion();
            temp.USHORT16_0 = 0xFFFF;
            dataList.Add(temp);
            commService.AddUserRequest(request);
        }

        private void ButtonClearDataLatestByCommand_Click(object sender, EventArgs e)
        {
            if (IsRunning() == false)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            // Sends one word, 0; the reply only reports the result and queues no read.
            CommRequest request = new CommRequest();
            request.command = (ushort)ENUM_COMMAND_DigiLTN.SET_CLEARDATALATESTBYCOMMAND;
            IList<DataUnion> dataList = request.data;
            DataUnion temp;
            temp = new DataUnion();
            temp.USHORT16_0 = 0x00;
            dataList.Add(temp);
            commService.AddUserRequest(request);
        }
    }
}
