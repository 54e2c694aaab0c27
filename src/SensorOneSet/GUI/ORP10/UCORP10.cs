/*
 * Drives a Windows Forms panel that configures one serial device by queuing command requests to a
 * CommSrviceORP10 worker thread and showing its replies. Button and spinner handlers build a
 * CommRequest, fill its data words from the form, and hand it to the service. The service raises
 * MessageSend on its own thread; the event is marshalled onto the UI thread, and Message
 * dispatches it on the command code. Nearly every write reply is followed by the matching read, so
 * the form redisplays what the device holds. Start must run before any request method, because
 * commService is null until then and again after Stop.
 */
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Com.DrasaRen.SensorOneSet.GUI.ORP10
{
    #region
    public partial class UCORP10 : UserControl, ICommController
    {
        #region Data fields
        /// <summary>
        /// DAC trim spinners in the order VLOT, VHIT, ILOT, IHIT. The GET_DACCALIB case copies
        /// reply word i into element i, so this order must match the order of the words the device
        /// returns.
        /// </summary>
        private NumericUpDown[] arrayNudDacCalib;

        /// <summary>
        /// Assigning the parameters also rewrites the read-only summary line through setCommParams,
        /// so a non-null value is required.
        /// </summary>
        public DeviceCommParams DeviceCommParams
        {
            get { return deviceCommParams; }
            set
            {
                this.deviceCommParams = value;
                // The summary is rebuilt on every assignment, not only when the session starts.
                setCommParams();
            }
        }

        /// <summary>
        /// Connection settings of the current session. They come from GlobalData or the parameter
        /// dialog when Start runs, and are null before that and again after Stop.
        /// </summary>
        public DeviceCommParams deviceCommParams = null;
        /// <summary>
        /// Worker that owns the link. It is non-null exactly while a session runs, which is all
        /// IsRunning reports.
        /// </summary>
        private CommSrviceORP10 commService = null;
        /// <summary>
        /// Gate for the DAC trim spinners: true means the next value change may be sent. Each
        /// spinner handler clears it after queuing one write. Only a successful SET_DACCALIB reply,
        /// a successful GET_DACCALIB reply or a new start sets it again, so at most one trim write
        /// is pending and spins made meanwhile are not sent.
        /// </summary>
        private Boolean IsSpinProcessed = true;
        #endregion

        #region Constructor
        /// <summary>
        /// Registers the panel with CommPortManager, the same manager whose StopAllCommController
        /// is called before any session here starts.
        /// </summary>
        public UCORP10()
        {
            InitializeComponent();

            CommPortManager.GetInstance().AddCloseableWindow(this);
        }
        #endregion

        #region Methods
        //可能产生异步调用的时候，使用this.Invoike()方式调用对应的事件处理函数

        private void buttonStartComm_Click(object sender, EventArgs e)
        {
            // Stops the controllers registered with CommPortManager before a new worker is created
            // here.
            CommPortManager.GetInstance().StopAllCommController();

            // Parameters chosen elsewhere are used once: the shared slot is cleared straight away,
            // so a later Start without a fresh selection falls back to the dialog.
            deviceCommParams = GlobalData.SelectedDeviceCommParams;
            GlobalData.SelectedDeviceCommParams = null;
            // With no preselected parameters the user is asked. Cancelling returns before any
            // worker exists, leaving the panel in its stopped state.
            if (deviceCommParams == null)
            {
                FormDeviceCommParams f = new FormDeviceCommParams();
                // Only an OK result adopts the dialog's parameters and refreshes the summary line.
                if (DialogResult.OK == f.ShowDialog())
                {
                    deviceCommParams = f.deviceCommParams;
                    setCommParams();
                }
                else return;
            }

            IsSpinProcessed = true;
            // The reply handler is attached before the thread starts, so no reply raised by DoWork
            // is raised with no subscriber.
            commService = new CommSrviceORP10(deviceCommParams);//创建实例对象
            commService.MessageSend += new CommSrviceORP10.MessageEventHandler(_subthread_MessageSend);
            //开启线程
            Thread t = new Thread(new ThreadStart(commService.DoWork));

            // The worker's UI culture follows the language setting: index 0 gives zh-CN and any
            // other index gives en-US. Resource strings looked up on that thread therefore match
            // the interface language.
            int languageIdx = Properties.Settings.Default.LANGUAGE_IDX;
            if (languageIdx == 0)
            {
                t.CurrentUICulture = new CultureInfo("zh-CN");
            }
            else
            {
                t.CurrentUICulture = new CultureInfo("en-US");
            }
            t.Name = "CommServiceORP10";
            // The empty loop after Start spins until the thread reports alive, so the requests
            // queued next reach a worker that is already running.
            t.Start();
            while (!t.IsAlive) ;

            // The unlock request is queued first, and its reply handler queues RefreshDeviceParams
            // again. On start, every read in the refresh set is therefore queued twice: once here
            // and once after the unlock reply.
            SetDebugEnablePassword();
            RefreshDeviceParams();

            // Start and Stop buttons swap state and the bar switches to marquee while the session
            // runs; Stop reverses all three.
            buttonStartComm.Enabled = false;
            buttonStopComm.Enabled = true;
            progressBar.Style = ProgressBarStyle.Marquee;
        }

        /// <summary>
        /// Queues the module info, identity, serial settings, measurement and three calibration
        /// reads in that order. Each reply arrives separately through Message and fills its own
        /// controls. This method does not check IsRunning itself, so its callers must.
        /// </summary>
        private void RefreshDeviceParams()
        {
            GetModInfo();
            GetDeviceInfo();
            GetUsart();

            // The measurement read goes through AddCommonRequest, unlike the other reads here,
            // which use AddUserRequest.
            GetMSV();

            GetCalibPH4();
            GetCalibPH7();
            GetCalibPH10();
        }

        private void buttonStopComm_Click(object sender, EventArgs e)
        {
            Stop();
        }

        private void UCORP10_Load(object sender, EventArgs e)
        {
            // Binds each combo box to its ORP10DataModel list. Name is the shown text, and Value
            // is what SelectedValue returns and what the write handlers cast to int and then to
            // ushort.
            comboBoxUsartProtocol.DataSource = ORP10DataModel.commProtocol;
            comboBoxUsartProtocol.DisplayMember = "Name";
            comboBoxUsartProtocol.ValueMember = "Value";

            comboBoxUsartBaudrate.DataSource = ORP10DataModel.commBaudrate;
            comboBoxUsartBaudrate.DisplayMember = "Name";
            comboBoxUsartBaudrate.ValueMember = "Value";

            comboBoxUsartDataBits.DataSource = ORP10DataModel.commDatabits;
            comboBoxUsartDataBits.DisplayMember = "Name";
            comboBoxUsartDataBits.ValueMember = "Value";
            // Clearing the selection leaves the box blank until a read reply sets SelectedValue.
            // Protocol and baud rate are not cleared and show their first entry until then.
            comboBoxUsartDataBits.SelectedIndex = -1;

            comboBoxUsartParity.DataSource = ORP10DataModel.commParity;
            comboBoxUsartParity.DisplayMember = "Name";
            comboBoxUsartParity.ValueMember = "Value";
            comboBoxUsartParity.SelectedIndex = -1;

            comboBoxUsartStopBits.DataSource = ORP10DataModel.commStopbits;
            comboBoxUsartStopBits.DisplayMember = "Name";
            comboBoxUsartStopBits.ValueMember = "Value";
            comboBoxUsartStopBits.SelectedIndex = -1;

            comboBoxSensorType.DataSource = ORP10DataModel.sensorType;
            comboBoxSensorType.DisplayMember = "Name";
            comboBoxSensorType.ValueMember = "Value";
            comboBoxSensorType.SelectedIndex = -1;

            comboBoxOutputType.DataSource = ORP10DataModel.outputType;
            comboBoxOutputType.DisplayMember = "Name";
            comboBoxOutputType.ValueMember = "Value";
            comboBoxOutputType.SelectedIndex = -1;

            comboBoxMSUpperRange.DataSource = ORP10DataModel.msUpperRange;
            comboBoxMSUpperRange.DisplayMember = "Name";
            comboBoxMSUpperRange.ValueMember = "Value";
            comboBoxMSUpperRange.SelectedIndex = -1;

            // Initial stopped state: only Start is enabled and the factory group is hidden. The
            // manufacture date, time and serial boxes are disabled and their fill and write
            // buttons hidden.
            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            progressBar.Style = ProgressBarStyle.Blocks;
            groupBoxFactoryConfig.Visible = false;


            textBoxDeviceManuDate.Enabled = false;
            textBoxDeviceManuTime.Enabled = false;
            textBoxDeviceSerNo.Enabled = false;
            buttonFillModInfo.Visible = false;
            buttonSetModInfo.Visible = false;

            //DAC校准用序列回调用窗口
            arrayNudDacCalib = new NumericUpDown[] { nudVLOT, nudVHIT, nudILOT, nudIHIT };
            // The trim spinners stay disabled until a GET_OUTPUTTYPE reply enables the pair that
            // matches the output type.
            for (int i = 0; i < arrayNudDacCalib.Length; i++)
            {
                arrayNudDacCalib[i].Enabled = false;
            }
        }

        /// <summary>
        /// Delegate shape used to marshal a reply onto the UI thread; it matches Message.
        /// </summary>
        public delegate void MessageHandler(MessageEventArgs e);
        /// <summary>
        /// Raised on the worker thread. Invoke runs Message on the UI thread and blocks the worker
        /// until it returns. Any exception is discarded, whether it comes from Invoke itself (for
        /// example when the control has no window handle) or from Message, so a failing reply
        /// leaves only what was already drawn.
        /// </summary>
        private void _subthread_MessageSend(object sender, MessageEventArgs e)
        {
            try
            {
                MessageHandler messageHandler = new MessageHandler(Message);
                this.Invoke(messageHandler, new object[] { e });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same timestamped status line as SetCurrentStatus, also shown in a modal box. It is used
        /// for the serial-settings and manufacture-info write results.
        /// </summary>
        private void SetCurrentStatusAndShowMessage(String message)
        {
            textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
            MessageBox.Show(textBoxCurrentStatus.Text);
        }

        private void SetCurrentStatus(String message)
        {
            // The prefix is DateTime.Now in the current culture's default format, and each call
            // replaces the previous status text.
            textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
        }

        //更新GUI
        public void Message(MessageEventArgs e)
        {
            // Runs on the UI thread for every reply. Read replies fill controls only on success.
            // Write replies report the result and then queue the matching read whatever the
            // outcome.
            CommResponse commResponse = e.commRespose;
            ENUM_COMMAND_ORP10 command = (ENUM_COMMAND_ORP10)commResponse.command;

            // The colour is set before the switch, so even a command with no case below still
            // shows red or green for its outcome.
            if (commResponse.errorCode != ErrorCode.OK)
            {
                textBoxCurrentStatus.BackColor = Color.Red;
            }
            else
            {
                textBoxCurrentStatus.BackColor = Color.LightGreen;
            }

            switch (command)
            {
                case ENUM_COMMAND_ORP10.GET_MEASVALUE:
                    if (commResponse.errorCode != ErrorCode.OK)
                    {
                        // Status texts for this command come from the shared resources; the
                        // calibration cases below use ResourcesORP10.
                        string strFailed = Properties.Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_FAIL");
                        SetCurrentStatus(strFailed + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        // Three signed words. The first is shown divided by 100, so 2534 becomes
                        // 25.34. The second is shown unchanged. The third fills the raw AD box.
                        short reg16 = commResponse.data[0].SHORT16_0;
                        textBoxMSVTemp.Text = (reg16 / 100.0).ToString();
                        reg16 = commResponse.data[1].SHORT16_0;
                        textBoxMSVSM.Text = (reg16 / 1.0).ToString();
                        reg16 = commResponse.data[2].SHORT16_0;
                        textBoxPHRawAD.Text = reg16.ToString();

                        string strSucceed = Properties.Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_OK");
                        SetCurrentStatus(strSucceed + "\t" + commResponse.errorText);
                    }
                    break;
                case ENUM_COMMAND_ORP10.GET_SENSORTYPE:
                    if (commResponse.errorCode != ErrorCode.OK)
                    {
                        SetCurrentStatus("读取传感器类型失败\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取传感器类型成功\t" + commResponse.errorText);
                        // The register value selects the combo entry whose Value equals it, boxed
                        // as int to match the bound values.
                        ushort cmbSelectValue = commResponse.data[0].USHORT16_0;
                        comboBoxSensorType.SelectedValue = (int)cmbSelectValue;
                    }
                    break;
                case ENUM_COMMAND_ORP10.SET_SENSORTYPE:
                    if (commResponse.errorCode != ErrorCode.OK)
                    {
                        String str = "设置传感器类型失败\t" + commResponse.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    else
                    {
                        String str = "设置传感器类型成功\t" + commResponse.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    // Reading the type back after the write shows what the device holds, including
                    // after a failed write.
                    GetSensorType();
                    break;
                case ENUM_COMMAND_ORP10.GET_OUTPUTTYPE:
                    if (commResponse.errorCode != ErrorCode.OK)
                    {
                        SetCurrentStatus("读取输出类型失败\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取输出类型成功\t" + commResponse.errorText);
                        // The output type both selects the combo entry and decides which trim
                        // spinners may be edited.
                        int cmbSelectValue = commResponse.data[0].USHORT16_0;
                        comboBoxOutputType.SelectedValue = cmbSelectValue;

                        // Voltage types, alone or with RS485, enable VLOT and VHIT. Current types
                        // enable ILOT and IHIT. RS485 alone disables all four. Any other value
                        // leaves the spinners as they were.
                        if (cmbSelectValue == ORP10DataModel.CONST_OUTPUTTYPE_U ||
                            cmbSelectValue == ORP10DataModel.CONST_OUTPUTTYPE_U_RS485)
                        {
                            nudVLOT.Enabled = true;
                            nudVHIT.Enabled = true;
                            nudILOT.Enabled = false;
                            nudIHIT.Enabled = false;
                        }
                        if (cmbSelectValue == ORP10DataModel.CONST_OUTPUTTYPE_I ||
                            cmbSelectValue == ORP10DataModel.CONST_OUTPUTTYPE_I_RS485)
                        {
                            nudVLOT.Enabled = false;
                            nudVHIT.Enabled = false;
                            nudILOT.Enabled = true;
                            nudIHIT.Enabled = true;
                        }
                        if (cmbSelectValue == ORP10DataModel.CONST_OUTPUTTYPE_RS485)
                        {
                            nudVLOT.Enabled = false;
                            nudVHIT.Enabled = false;
                            nudILOT.Enabled = false;
                            nudIHIT.Enabled = false;
                        }
                    }
                    break;
                case ENUM_COMMAND_ORP10.SET_OUTPUTTYPE:
                    if (commResponse.errorCode != ErrorCode.OK)
                    {
                        String str = "设置输出类型失败\t" + commResponse.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    else
                    {
                        String str = "设置输出类型成功\t" + commResponse.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    GetOutputType();
                    break;
                // The reply word selects the matching comboBoxMSUpperRange entry.
                case ENUM_COMMAND_ORP10.GET_PHRANGE:
                    if (commResponse.errorCode != ErrorCode.OK)
                    {
                        SetCurrentStatus("读取最大含水量失败\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取最大含水量成功\t" + commResponse.errorText);
                        ushort cmbSelectValue = commResponse.data[0].USHORT16_0;
                        comboBoxMSUpperRange.SelectedValue = (int)cmbSelectValue;
                    }
                    break;
                case ENUM_COMMAND_ORP10.SET_PHRANGE:
                    if (commResponse.errorCode != ErrorCode.OK)
                    {
                        String str = "设置最大含水量失败\t" + commResponse.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    else
                    {
                        String str = "设置最大含水量成功\t" + commResponse.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    GetMSUpperRange();
                    break;
                // Fills the same raw AD box as the measurement reply, but reads the word unsigned
                // instead of signed.
                case ENUM_COMMAND_ORP10.GET_FACTORYRAWAD:
                    if (commResponse.errorCode != ErrorCode.OK)
                    {
                        SetCurrentStatus("读取工厂原始AD失败\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取工厂原始AD成功\t" + commResponse.errorText);
                        ushort reg16 = commResponse.data[0].USHORT16_0;
                        textBoxPHRawAD.Text = reg16.ToString();
                    }
                    break;
                case ENUM_COMMAND_ORP10.GET_ENGCALIBPH4:
                    if (commResponse.errorCode != ErrorCode.OK)
                    {
                        String strFailed = Properties.ResourcesORP10.ResourceManager.GetString("READ_CALIB_NEG1V_FAIL");
                        SetCurrentStatus(strFailed + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        // The word is reinterpreted as signed, so 65416 shows as -120. The box
                        // turns yellow when the value lies outside
                        // FACTORY_AD_PH4_LOW..FACTORY_AD_PH4_HIGH and white otherwise. The shown
                        // text is what SetPH4 sends back.
                        short reg16 = (short)commResponse.data[0].USHORT16_0;
                        textBoxCalibPH4.Text = reg16.ToString();
                        if (reg16 > ORP10DataModel.FACTORY_AD_PH4_HIGH ||
                            reg16 < ORP10DataModel.FACTORY_AD_PH4_LOW)
                        {
                            textBoxCalibPH4.BackColor = Color.Yellow;
                        }
                        else
                        {
                            textBoxCalibPH4.BackColor = Color.White;
                        }
                        String strSucceed = Properties.ResourcesORP10.ResourceManager.GetString("READ_CALIB_NEG1V_OK");
                        SetCurrentStatus(strSucceed + "\t" + commResponse.errorText);
                    }
                    break;
                case ENUM_COMMAND_ORP10.SET_ENGCALIBPH4:
                    if (commResponse.errorCode != ErrorCode.OK)
                    {
                        String strFailed = Properties.ResourcesORP10.ResourceManager.GetString("WRITE_CALIB_NEG1V_FAIL") + "\t" + commResponse.errorText;
                        MessageBox.Show(strFailed);
                        SetCurrentStatus(strFailed);
                    }
                    else
                    {
                        String strSucceed = Properties.ResourcesORP10.ResourceManager.GetString("WRITE_CALIB_NEG1V_OK") + "\t" + commResponse.errorText;
                        MessageBox.Show(strSucceed);
                        SetCurrentStatus(strSucceed);
                    }
                    // Rereads the stored point, so the box shows the device's value after the
                    // write.
                    GetCalibPH4();
                    break;
                case ENUM_COMMAND_ORP10.GET_ENGCALIBPH7:
                    if (commResponse.errorCode != ErrorCode.OK)
                    {
                        String strFailed = Properties.ResourcesORP10.ResourceManager.GetString("READ_CALIB_0V_FAIL");
                        SetCurrentStatus(strFailed + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        // Same signed decoding and yellow band check as the previous point, using
                        // the FACTORY_AD_PH7 limits.
                        short reg16 = (short)commResponse.data[0].USHORT16_0;
                        textBoxCalibPH7.Text = reg16.ToString();
                        if (reg16 > ORP10DataModel.FACTORY_AD_PH7_HIGH ||
                            reg16 < ORP10DataModel.FACTORY_AD_PH7_LOW)
                        {
                            textBoxCalibPH7.BackColor = Color.Yellow;
                        }
                        else
                        {
                            textBoxCalibPH7.BackColor = Color.White;
                        }
                        String strSucceed = Properties.ResourcesORP10.ResourceManager.GetString("READ_CALIB_0V_OK");
                        SetCurrentStatus(strSucceed + "\t" + commResponse.errorText);
                    }
                    break;
                case ENUM_COMMAND_ORP10.SET_ENGCALIBPH7:
                    if (commResponse.errorCode != ErrorCode.OK)
                    {
                        String strFailed = Properties.ResourcesORP10.ResourceManager.GetString("WRITE_CALIB_0V_FAIL") + "\t" + commResponse.errorText;
                        MessageBox.Show(strFailed);
                        SetCurrentStatus(strFailed);
                    }
                    else
                    {
                        String strSucceed = Properties.ResourcesORP10.ResourceManager.GetString("WRITE_CALIB_0V_OK") + "\t" + commResponse.errorText;
                        MessageBox.Show(strSucceed);
                        SetCurrentStatus(strSucceed);
                    }
                    // Rereads the stored point after the write, whether or not it succeeded.
                    GetCalibPH7();
                    break;
                case ENUM_COMMAND_ORP10.GET_ENGCALIBORP10:
                    if (commResponse.errorCode != ErrorCode.OK)
                    {
                        String strFailed = Properties.ResourcesORP10.ResourceManager.GetString("READ_CALIB_POS1V_FAIL");
                        SetCurrentStatus(strFailed + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        // Same signed decoding and band check, using the FACTORY_AD_ORP10 limits,
                        // and filling textBoxCalibPH10.
                        short reg16 = (short)commResponse.data[0].USHORT16_0;
                        textBoxCalibPH10.Text = reg16.ToString();
                        if (reg16 > ORP10DataModel.FACTORY_AD_ORP10_HIGH ||
                            reg16 < ORP10DataModel.FACTORY_AD_ORP10_LOW)
                        {
                            textBoxCalibPH10.BackColor = Color.Yellow;
                        }
                        else
                        {
                            textBoxCalibPH10.BackColor = Color.White;
                        }
                        String strSucceed = Properties.ResourcesORP10.ResourceManager.GetString("READ_CALIB_POS1V_OK");
                        SetCurrentStatus(strSucceed + "\t" + commResponse.errorText);
                    }
                    break;
                case ENUM_COMMAND_ORP10.SET_ENGCALIBORP10:
                    if (commResponse.errorCode != ErrorCode.OK)
                    {
                        String strFailed = Properties.ResourcesORP10.ResourceManager.GetString("WRITE_CALIB_POS1V_FAIL") + "\t" + commResponse.errorText;
                        MessageBox.Show(strFailed);
                        SetCurrentStatus(strFailed);
                    }
                    else
                    {
                        String strSucceed = Properties.ResourcesORP10.ResourceManager.GetString("WRITE_CALIB_POS1V_OK") + "\t" + commResponse.errorText;
                        MessageBox.Show(strSucceed);
                        SetCurrentStatus(strSucceed);
                    }
                    // Rereads the stored point after the write.
                    GetCalibPH10();
                    break;
                case ENUM_COMMAND_ORP10.GET_DEVICE_NAMEVERSION:
                    if (commResponse.errorCode != ErrorCode.OK)
                    {
                        String strFailed = Properties.Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_FAIL");
                        SetCurrentStatus(strFailed + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        string strSucceed = Properties.Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_OK");
                        SetCurrentStatus(strSucceed + "\t" + commResponse.errorText);

                        // Copies the reply into a buffer of MBR_DEVICE_NAMEVERSION_NUM words;
                        // words the reply omits stay zero. Word 0 is checked against
                        // MODULEINFO_PRODUCT_SERIES, word 1 picks the model, and words 2 and 3 are
                        // versions.
                        short[] shortArrayData = new short[ORP10DataModel.MBR_DEVICE_NAMEVERSION_NUM];
                        IList<DataUnion> dataItems = commResponse.data;
                        for (int i = 0; i < dataItems.Count; i++)
                        {
                            DataUnion dataItem = dataItems[i];
                            shortArrayData[i] = dataItem.SHORT16_0;
                        }

                        short productSeries;
                        short productNumber;
                        short hardwareVersion;
                        short softwareVersion;
                        productSeries = shortArrayData[0];
                        productNumber = shortArrayData[1];
                        hardwareVersion = shortArrayData[2];
                        softwareVersion = shortArrayData[3];

                        string strDeviceInfo;
                        // A model name is shown only when word 0 matches and word 1 is 10. Any
                        // other combination shows the unknown-device text, still followed by both
                        // versions.
                        if (productSeries == ORP10DataModel.MODULEINFO_PRODUCT_SERIES)
                        {
                            switch ((ushort)productNumber)
                            {
                                case ORP10DataModel.MODULEINFO_PRODUCT_NUMBER:
                                    strDeviceInfo = Common.Constant.CONST_DEVICE_ORP10;
                                    break;
                                default:
                                    strDeviceInfo = Properties.Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
                                    break;
                            }
                        }
                        else
                        {
                            strDeviceInfo = Properties.Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
                        }
                        strDeviceInfo += " ";
                        strDeviceInfo += "Ver";
                        // Each version word holds one number in its high byte and one in its low
                        // byte. For example, 258 is 1*256+2 and prints as 1.2, giving text such as
                        // "name Ver1.2 1.3".
                        string strVer = String.Format("{0}.{1}", shortArrayData[2] / 256, shortArrayData[2] % 256);
                        strDeviceInfo += strVer;
                        strDeviceInfo += " ";
                        strVer = String.Format("{0}.{1}", shortArrayData[3] / 256, shortArrayData[3] % 256);
                        strDeviceInfo += strVer;

                        //更新setcontrol
                        for (int i = 0; i < arrayNudDacCalib.Length; i++)
                        {
                            // A successful identity reply widens every trim spinner to 0..4095
                            // with a step of 4, replacing the 0..1023 range the spinners start
                            // with.
                            NumericUpDown nud = arrayNudDacCalib[i];
                            nud.Maximum = 4095;
                            nud.Increment = 4;
                        }

                        textBoxDeviceInfo.Text = strDeviceInfo;
                    }
                    break;
                case ENUM_COMMAND_ORP10.GET_MODINFO:
                    if (commResponse.errorCode != ErrorCode.OK)
                    {
                        String strFailed = Properties.Resources.ResourceManager.GetString("INFO_GET_MODINFO_FAIL");
                        SetCurrentStatus(strFailed + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        string strSucceed = Properties.Resources.ResourceManager.GetString("INFO_GET_MODINFO_OK");
                        SetCurrentStatus(strSucceed + "\t" + commResponse.errorText);

                        // Word 0 is the year, word 1 packs month and day, word 2 packs hour and
                        // minute, and word 3 is the serial number. The buffer is one word larger
                        // than MBR_D_MODINFO_NUM.
                        short[] shortArrayData = new short[ORP10DataModel.MBR_D_MODINFO_NUM + 1];
                        IList<DataUnion> dataItems = commResponse.data;
                        for (int i = 0; i < dataItems.Count; i++)
                        {
                            DataUnion dataItem = dataItems[i];
                            shortArrayData[i] = dataItem.SHORT16_0;
                        }

                        // High byte before low byte, in the same packing SetModInfo writes, and
                        // joined with dashes after the year.
                        string strTemp = String.Format("{0}-{1}-{2}",
                            shortArrayData[0],
                            shortArrayData[1] / 256,
                            shortArrayData[1] % 256
                        );
                        textBoxDeviceManuDate.Text = strTemp;

                        // The high byte is the hour and the low byte the minute: 3614 is 14*256+30
                        // and shows as 14:30. Minutes are not zero-padded, so 9*256+5 shows as
                        // 9:5.
                        strTemp = String.Format("{0}:{1}",
                            shortArrayData[2] / 256,
                            shortArrayData[2] % 256
                        );
                        textBoxDeviceManuTime.Text = strTemp;

                        ushort reg16 = (ushort)shortArrayData[3];
                        textBoxDeviceSerNo.Text = reg16.ToString();
                    }
                    break;
                case ENUM_COMMAND_ORP10.SET_MODINFO:
                    if (commResponse.errorCode != ErrorCode.OK)
                    {
                        string strFailed = Properties.Resources.ResourceManager.GetString("INFO_SET_MODINFO_FAIL");
                        SetCurrentStatusAndShowMessage(strFailed + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        string strSucceed = Properties.Resources.ResourceManager.GetString("INFO_SET_MODINFO_OK");
                        SetCurrentStatusAndShowMessage(strSucceed + "\t" + commResponse.errorText);
                    }
                    // Rereads the stored info, so the boxes show what the device kept.
                    GetModInfo();
                    break;
                case ENUM_COMMAND_ORP10.GET_USART:
                    if (commResponse.errorCode != ErrorCode.OK)
                    {
                        string strFailed = Properties.Resources.ResourceManager.GetString("INFO_GET_USART_FAIL");
                        SetCurrentStatus(strFailed + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        string strSucceed = Properties.Resources.ResourceManager.GetString("INFO_GET_USART_OK");
                        SetCurrentStatus(strSucceed + "\t" + commResponse.errorText);

                        // Eight words, in the fixed order shared with buttonSetUsart_Click:
                        // address, baud code, protocol, parity, data bits, stop bits, response
                        // delay, active output interval.
                        short[] shortArrayData = new short[ORP10DataModel.MBR_USART_NUM + 1];
                        IList<DataUnion> dataItems = commResponse.data;
                        for (int i = 0; i < dataItems.Count; i++)
                        {
                            DataUnion dataItem = dataItems[i];
                            shortArrayData[i] = dataItem.SHORT16_0;
                        }

                        textBoxUsartAddress.Text = shortArrayData[0].ToString();
                        comboBoxUsartBaudrate.SelectedValue = (int)shortArrayData[1];
                        comboBoxUsartProtocol.SelectedValue = (int)shortArrayData[2];
                        comboBoxUsartParity.SelectedValue = (int)shortArrayData[3];
                        comboBoxUsartDataBits.SelectedValue = (int)shortArrayData[4];
                        comboBoxUsartStopBits.SelectedValue = (int)shortArrayData[5];
                        textBoxUsartResponseDelay.Text = shortArrayData[6].ToString();
                        textBoxUsartActiveOutputInterval.Text = shortArrayData[7].ToString();
                    }
                    break;
                // The result is both written to the status box and shown in a modal message, then
                // the settings are read back.
                case ENUM_COMMAND_ORP10.SET_USART:
                    if (commResponse.errorCode != ErrorCode.OK)
                    {
                        string strFailed = Properties.Resources.ResourceManager.GetString("INFO_SET_USART_FAIL");
                        SetCurrentStatusAndShowMessage(strFailed + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        string strSucceed = Properties.Resources.ResourceManager.GetString("INFO_SET_USART_OK");
                        SetCurrentStatusAndShowMessage(strSucceed + "\t" + commResponse.errorText);
                    }
                    GetUsart();
                    break;
                case ENUM_COMMAND_ORP10.SET_DEBUGENABLE_PASSWORD:
                    if (commResponse.errorCode != ErrorCode.OK)
                    {
                        String str = "设置解锁失败\t" + commResponse.errorText;
                        SetCurrentStatus(str);
                    }
                    else
                    {
                        String str = "设置解锁成功\t" + commResponse.errorText;
                        SetCurrentStatus(str);
                    }
                    // Whatever the unlock result, the full refresh is queued.
                    RefreshDeviceParams();
                    break;
                // Reply word i goes into arrayNudDacCalib[i]. Assigning Value raises that
                // spinner's ValueChanged, and a word above the spinner's Maximum makes the
                // assignment throw. That limit is 1023 until an identity reply raises it to 4095.
                case ENUM_COMMAND_ORP10.GET_DACCALIB:
                    if (commResponse.errorCode != ErrorCode.OK)
                    {
                        String strFailed = "读取输出校准数据失败" + "\t" + commResponse.errorText;
                        SetCurrentStatus(strFailed);
                    }
                    else
                    {
                        String strSucceed = "读取输出校准数据成功" + "\t" + commResponse.errorText;
                        SetCurrentStatus(strSucceed);

                        ushort[] ushortArrayData = new ushort[ORP10DataModel.MBR_DACCALIBIDX_NUM];
                        IList<DataUnion> dataItems = commResponse.data;
                        IsSpinProcessed = false;
                        try
                        {
                            for (int i = 0; i < dataItems.Count; i++)
                            {
                                DataUnion dataItem = dataItems[i];
                                arrayNudDacCalib[i].Value = dataItem.USHORT16_0;
                            }
                        }
                        finally
                        {
                            // Opens the trim gate again once the spinners hold the device's values,
                            // so the next user edit is sent.
                            IsSpinProcessed = true;
                        }
                    }
                    break;
                case ENUM_COMMAND_ORP10.SET_DACCALIB:
                    if (commResponse.errorCode != ErrorCode.OK)
                    {
                        String strFailured = "设置输出校准数据失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(strFailured);
                        SetCurrentStatus(strFailured);
                    }
                    else
                    {
                        String strSucceed = "设置输出校准数据成功" + "\t" + commResponse.errorText;
                        SetCurrentStatus(strSucceed);

                        // Only a successful write reopens the gate here. After a failure the gate
                        // stays closed until the GET_DACCALIB reply queued below succeeds.
                        IsSpinProcessed = true;
                    }
                    GetDacCalib();
                    break;
                // The reply's first word is the DAC mode currently active on the device.
                case ENUM_COMMAND_ORP10.GET_DACMODE:
                    if (commResponse.errorCode != ErrorCode.OK)
                    {
                        String strFailed = "读取DAC输出模式失败" + "\t" + commResponse.errorText;
                        SetCurrentStatus(strFailed);
                    }
                    else
                    {
                        String strSucceed = "读取DAC输出模式成功" + "\t" + commResponse.errorText;
                        SetCurrentStatus(strSucceed);

                        IList<DataUnion> dataItems = commResponse.data;
                        ushort dacMode = dataItems[0].USHORT16_0;
                        // The active mode's button turns green and the other two grey. Any value
                        // other than MAX or MIN is shown as Normal.
                        if (dacMode == ORP10DataModel.CONST_DACMODE_MAX)
                        {
                            buttonDacModeMax.BackColor = Color.Green;
                            buttonDacModeMin.BackColor = Color.Gray;
                            buttonDacModeNormal.BackColor = Color.Gray;
                        }
                        else if (dacMode == ORP10DataModel.CONST_DACMODE_MIN)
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
                case ENUM_COMMAND_ORP10.SET_DACMODE:
                    if (commResponse.errorCode != ErrorCode.OK)
                    {
                        String strFailured = "设置DAC输出模式失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(strFailured);
                        SetCurrentStatus(strFailured);
                    }
                    else
                    {
                        String strSucceed = "设置DAC输出模式成功" + "\t" + commResponse.errorText;
                        SetCurrentStatus(strSucceed);
                    }
                    // Rereads the mode, so the button colours reflect the mode the device reports.
                    GetDacMode();
                    break;
            }
        }

        private void setCommParams()
        {
            // Builds the read-only summary line. Each numeric setting is matched against a
            // Constant list to get its display name, with parity and stop bits compared by their
            // integer value. The names fill the INFO_DEVICE_COMM_INFO template in the order
            // address, protocol, port, baud rate, data bits, parity, stop bits.
            byte address = (byte)deviceCommParams.modbusAddress;
            string comm = deviceCommParams.commPort;
            DataItem dataItem = null;
            // Linear search that stops at the first entry whose value equals the setting; dataItem
            // keeps that entry for the name read just after.
            for (int i = 0; i < Constant.commBaudrate.Count; i++)
            {
                dataItem = (DataItem)Constant.commBaudrate[i];
                if (dataItem.value == deviceCommParams.commBaudrate)
                    break;
            }
            string baudrate = dataItem.name;

            for (int i = 0; i < Constant.commProtocol.Count; i++)
            {
                dataItem = (DataItem)Constant.commProtocol[i];
                if (dataItem.value == deviceCommParams.commProtocol)
                    break;
            }
            string protocol = dataItem.name;

            for (int i = 0; i < Constant.commDatabits.Count; i++)
            {
                dataItem = (DataItem)Constant.commDatabits[i];
                if (dataItem.value == deviceCommParams.commDatabits)
                    break;
            }
            string databits = dataItem.name;

            for (int i = 0; i < Constant.commParity.Count; i++)
            {
                dataItem = (DataItem)Constant.commParity[i];
                if (dataItem.value == (int)deviceCommParams.commParity)
                    break;
            }
            string parity = dataItem.name;

            for (int i = 0; i < Constant.commStopbits.Count; i++)
            {
                dataItem = (DataItem)Constant.commStopbits[i];
                if (dataItem.value == (int)deviceCommParams.commStopbits)
                    break;
            }
            string stopbits = dataItem.name;

            // The address is the low byte of modbusAddress, cast to byte above.
            string info = String.Format(Properties.Resources.ResourceManager.GetString("INFO_DEVICE_COMM_INFO"),
               address, protocol, comm, baudrate,
               databits, parity, stopbits);
            textBoxCommParams.Text = info;
        }

        private void buttonGetDeviceInfo_Click(object sender, EventArgs e)
        {
            // Guard shared by the button handlers. Without a running session a message is shown
            // and nothing is queued, because the request methods use commService directly.
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetDeviceInfo();
        }

        private void GetDeviceInfo()
        {
            // Queues the identity read; the GET_DEVICE_NAMEVERSION case decodes the reply.
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_ORP10.GET_DEVICE_NAMEVERSION;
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
            // Queues the manufacture-info read; the GET_MODINFO case unpacks the date, time and
            // serial number.
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_ORP10.GET_MODINFO;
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
            // Queues the serial-settings read. Like the other read helpers, it needs a running
            // service.
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_ORP10.GET_USART;
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetUsart_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            // Builds a SET_USART request with eight words, in the order the GET_USART case reads
            // them. Any invalid field shows a message and returns before the request is queued, so
            // a partial request is never sent.
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_ORP10.SET_USART;
            IList<DataUnion> dataUnions = commRequest.data;
            ushort value;
            DataUnion data;

            try
            {
                // ushort.Parse rejects empty text, a minus sign, non-digits and values above
                // 65535. No narrower range is applied to the address here.
                value = ushort.Parse(textBoxUsartAddress.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            data = new DataUnion();
            data.USHORT16_0 = value;
            dataUnions.Add(data);

            if (comboBoxUsartBaudrate.SelectedValue == null || comboBoxUsartProtocol.SelectedValue == null || comboBoxUsartParity.SelectedValue == null || comboBoxUsartDataBits.SelectedValue == null || comboBoxUsartStopBits.SelectedValue == null)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            // The combo values are boxed ints, so each double cast requires an entry to be
            // selected.
            value = (ushort)(int)comboBoxUsartBaudrate.SelectedValue;
            data = new DataUnion();
            data.USHORT16_0 = value;
            dataUnions.Add(data);
            value = (ushort)(int)comboBoxUsartProtocol.SelectedValue;
            data = new DataUnion();
            data.USHORT16_0 = value;
            dataUnions.Add(data);
            value = (ushort)(int)comboBoxUsartParity.SelectedValue;
            data = new DataUnion();
            data.USHORT16_0 = value;
            dataUnions.Add(data);
            value = (ushort)(int)comboBoxUsartDataBits.SelectedValue;
            data = new DataUnion();
            data.USHORT16_0 = value;
            dataUnions.Add(data);
            value = (ushort)(int)comboBoxUsartStopBits.SelectedValue;
            data = new DataUnion();
            data.USHORT16_0 = value;
            dataUnions.Add(data);
            try
            {
                // The response delay and the active output interval are limited to 0..250. For
                // example, 251 is refused with its own message, and non-numeric text with the
                // generic input error.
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
            data = new DataUnion();
            data.USHORT16_0 = value;
            dataUnions.Add(data);
            try
            {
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
            data = new DataUnion();
            data.USHORT16_0 = value;
            dataUnions.Add(data);

            // Reached only after all eight words passed validation.
            commService.AddUserRequest(commRequest);
        }

        private void buttonFillModInfo_Click(object sender, EventArgs e)
        {
            FillModInfo();
        }

        private void FillModInfo()
        {
            // Stamps the current local date and time into the manufacture fields, in the dash and
            // colon layout SetModInfo splits, and advances the serial number by one.
            DateTime now = DateTime.Now;
            textBoxDeviceManuDate.Text = String.Format("{0}-{1}-{2}",
                now.Year, now.Month, now.Day);
            textBoxDeviceManuTime.Text = String.Format("{0}:{1}",
                now.Hour, now.Minute);
            String strSerNo = textBoxDeviceSerNo.Text.Trim();
            // Empty text is seeded with 1068 and then incremented, ending as 1069. Text that does
            // not parse as ushort, such as abc or 70000, is replaced by 1068 without the
            // increment.
            if (strSerNo.Equals(""))
            {
                textBoxDeviceSerNo.Text = strSerNo = "1068";
            }
            try
            {
                int value = ushort.Parse(strSerNo);
                value++;
                textBoxDeviceSerNo.Text = value.ToString();
            }
            catch (Exception)
            {
                textBoxDeviceSerNo.Text = strSerNo = "1068";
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

            // Packs four words: the year, month*256+day, hour*256+minute, and the serial number.
            // For example, 14:30 becomes 14*256+30 = 3614, which the GET_MODINFO case unpacks back
            // to 14:30.
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_ORP10.SET_MODINFO;
            IList<DataUnion> dataUnions = commRequest.data;
            ushort year; ushort month; ushort day;
            ushort hour; ushort minute;
            ushort serNo;

            // The date must be three dash-separated numbers and the time two colon-separated
            // numbers, which is the layout FillModInfo and the GET_MODINFO case produce.
            String manuDateText = textBoxDeviceManuDate.Text.Trim();
            String[] amounts = manuDateText.Split('-');
            year = ushort.Parse(amounts[0]);
            month = ushort.Parse(amounts[1]);
            day = ushort.Parse(amounts[2]);

            String manuTimeText = textBoxDeviceManuTime.Text.Trim();
            amounts = manuTimeText.Split(':');
            hour = ushort.Parse(amounts[0]);
            minute = ushort.Parse(amounts[1]);

            serNo = ushort.Parse(textBoxDeviceSerNo.Text.Trim());

            dataUnions.Add(new DataUnion() { USHORT16_0 = year });
            dataUnions.Add(new DataUnion() { USHORT16_0 = (ushort)(month * 256 + day) });
            dataUnions.Add(new DataUnion() { USHORT16_0 = (ushort)(hour * 256 + minute) });
            dataUnions.Add(new DataUnion() { USHORT16_0 = (ushort)(serNo) });

            commService.AddUserRequest(commRequest);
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

        #region ICommController 成员
        public void Stop()
        {
            // Asks the worker to stop, then drops the reference. commService becomes null, so
            // IsRunning returns false and the guarded handlers refuse to queue until Start runs
            // again.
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

        public bool IsRunning()
        {
            // A session counts as running exactly while commService is set, whether or not the
            // worker thread is still alive.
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

        //获取当前拥有focus的控件

        private Control GetFocusedControl()
        {
            // GetFocus reports the focused window of the calling thread's message queue, so this
            // must run on the UI thread. Zero means that thread has no focus.
            Control focusedControl = null;

            // To get hold of the focused control:
            IntPtr focusedHandle = GetFocus();
            if (focusedHandle != IntPtr.Zero)
                // Note that if the focused Control is not a .Net control, then this will return null.
                focusedControl = Control.FromHandle(focusedHandle);

            return focusedControl;
        }

        /// <summary>
        /// Win32 import used by GetFocusedControl.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, ExactSpelling = true)]
        internal static extern IntPtr GetFocus();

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
            // Queued with AddCommonRequest; the GET_MEASVALUE case decodes the three measurement
            // words.
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_ORP10.GET_MEASVALUE;
            commService.AddCommonRequest(commRequest);
        }
        private void GetFactoryRawAD()
        {
            // Uses the same queue as GetMSV; the GET_FACTORYRAWAD case shows the reply as an
            // unsigned count.
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_ORP10.GET_FACTORYRAWAD;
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

        private void buttonUnlock_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            // Sends the unlock again on demand; its reply queues a full refresh, as it does at
            // start.
            SetDebugEnablePassword();
        }
        private void SetDebugEnablePassword()
        {
            // Sends the two ORP10DataModel password words, in order, as one request. The reply,
            // success or not, triggers a full refresh.
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_ORP10.SET_DEBUGENABLE_PASSWORD;
            IList<DataUnion> dataUnions = commRequest.data;
            DataUnion data;

            data = new DataUnion();
            data.USHORT16_0 = ORP10DataModel.DEBUGENABLE_PASSWORD1;
            dataUnions.Add(data);
            data = new DataUnion();
            data.USHORT16_0 = ORP10DataModel.DEBUGENABLE_PASSWORD2;
            dataUnions.Add(data);

            commService.AddUserRequest(commRequest);
        }

        private void buttonGetCalibPH4_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetCalibPH4();
        }
        private void GetCalibPH4()
        {
            // This read helper does not check IsRunning, unlike the Set methods, so it needs a
            // started session.
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_ORP10.GET_ENGCALIBPH4;
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetCalibPH4_Click(object sender, EventArgs e)
        {
            SetCalibPH4();
        }
        private void SetCalibPH4()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            // Writes the single word 0xFFFF to this calibration register rather than the box's
            // text; SetPH4 is the path that writes the typed value. The reply handler reports the
            // result and rereads the point.
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_ORP10.SET_ENGCALIBPH4;
            IList<DataUnion> dataUnions = commRequest.data;
            DataUnion data;

            data = new DataUnion();
            data.USHORT16_0 = 0xFFFF;
            dataUnions.Add(data);

            commService.AddUserRequest(commRequest);
        }

        private void buttonGetCalibPH7_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetCalibPH7();
        }
        private void GetCalibPH7()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_ORP10.GET_ENGCALIBPH7;
            commService.AddUserRequest(commRequest);
        }
        private void buttonSetCalibPH7_Click(object sender, EventArgs e)
        {
            SetCalibPH7();
        }
        private void SetCalibPH7()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            // Same fixed 0xFFFF word as SetCalibPH4, sent to the second calibration register.
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_ORP10.SET_ENGCALIBPH7;
            IList<DataUnion> dataUnions = commRequest.data;
            DataUnion data;

            data = new DataUnion();
            data.USHORT16_0 = 0xFFFF;
            dataUnions.Add(data);

            commService.AddUserRequest(commRequest);
        }
        private void GetCalibPH10()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_ORP10.GET_ENGCALIBORP10;
            commService.AddUserRequest(commRequest);
        }
        private void buttonGetCalibPH10_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetCalibPH10();
        }
        private void buttonSetCalibPH10_Click(object sender, EventArgs e)
        {
            SetCalibPH10();
        }
        private void SetCalibPH10()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            // Same fixed 0xFFFF word, sent to the third calibration register.
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_ORP10.SET_ENGCALIBORP10;
            IList<DataUnion> dataUnions = commRequest.data;
            DataUnion data;

            data = new DataUnion();
            data.USHORT16_0 = 0xFFFF;
            dataUnions.Add(data);

            commService.AddUserRequest(commRequest);
        }

        private void buttonGetSensorType_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetSensorType();
        }
        private void GetSensorType()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_ORP10.GET_SENSORTYPE;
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
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            // Sends the selected combo value as one word; the cast requires a selection. The reply
            // rereads the type.
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_ORP10.SET_SENSORTYPE;
            IList<DataUnion> dataUnions = commRequest.data;
            DataUnion data;

            if (comboBoxSensorType.SelectedValue == null)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            data = new DataUnion();
            data.USHORT16_0 = (ushort)(int)comboBoxSensorType.SelectedValue;
            dataUnions.Add(data);

            commService.AddUserRequest(commRequest);
        }

        private void buttonGetOutputType_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetOutputType();
        }
        private void GetOutputType()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_ORP10.GET_OUTPUTTYPE;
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
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            // Sends the selected output type as one word. Its readback also re-enables the
            // matching trim spinners.
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_ORP10.SET_OUTPUTTYPE;
            IList<DataUnion> dataUnions = commRequest.data;
            DataUnion data;

            if (comboBoxOutputType.SelectedValue == null)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            data = new DataUnion();
            data.USHORT16_0 = (ushort)(int)comboBoxOutputType.SelectedValue;
            dataUnions.Add(data);

            commService.AddUserRequest(commRequest);
        }

        private void buttonGetMSUpperRange_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetMSUpperRange();
        }
        private void GetMSUpperRange()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_ORP10.GET_PHRANGE;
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
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            // Sends the selected range code as one word; the reply rereads it.
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_ORP10.SET_PHRANGE;
            IList<DataUnion> dataUnions = commRequest.data;
            DataUnion data;

            if (comboBoxMSUpperRange.SelectedValue == null)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            data = new DataUnion();
            data.USHORT16_0 = (ushort)(int)comboBoxMSUpperRange.SelectedValue;
            dataUnions.Add(data);

            commService.AddUserRequest(commRequest);
        }

        private void buttonSetAll1_Click(object sender, EventArgs e)
        {
            // Queues three independent writes in order, each checking IsRunning on its own. With
            // no session the not-started message therefore appears three times, and each write's
            // reply triggers its own readback.
            SetSensorType();
            SetOutputType();
            SetMSUpperRange();
        }

        private void UCORP10_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void nudVLOT_ValueChanged(object sender, EventArgs e)
        {
            // Sends at most one write per open gate. The first change queues SetDacCalib and
            // closes the gate. Later spins are not sent until a reply reopens it, so the spinner
            // can differ from the device until GET_DACCALIB reloads it.
            if (IsSpinProcessed)
            {
                ushort value = (ushort)nudVLOT.Value;
                SetDacCalib(ORP10DataModel.MBR_DACCALIBIDX_VLOT, value);
                IsSpinProcessed = false;
            }
        }

        private void nudVHIT_ValueChanged(object sender, EventArgs e)
        {
            // Same single-write gate, for the high voltage trim register.
            if (IsSpinProcessed)
            {
                ushort value = (ushort)nudVHIT.Value;
                SetDacCalib(ORP10DataModel.MBR_DACCALIBIDX_VHIT, value);
                IsSpinProcessed = false;
            }
        }

        private void nudILOT_ValueChanged(object sender, EventArgs e)
        {
            // Same single-write gate, for the low current trim register.
            if (IsSpinProcessed)
            {
                ushort value = (ushort)nudILOT.Value;
                SetDacCalib(ORP10DataModel.MBR_DACCALIBIDX_ILOT, value);
                IsSpinProcessed = false;
            }
        }

        private void nudIHIT_ValueChanged(object sender, EventArgs e)
        {
            // Same single-write gate, for the high current trim register.
            if (IsSpinProcessed)
            {
                ushort value = (ushort)nudIHIT.Value;
                SetDacCalib(ORP10DataModel.MBR_DACCALIBIDX_IHIT, value);
                IsSpinProcessed = false;
            }
        }

        private void SetDacCalib(ushort dacCalibRegister, ushort value)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            // Writes one word at the register given by startReference, the MBR_DACCALIBIDX index
            // of the spinner. The reply reopens the gate on success and always rereads all four
            // values.
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_ORP10.SET_DACCALIB;
            commRequest.startReference = dacCalibRegister;
            IList<DataUnion> dataUnions = commRequest.data;
            DataUnion data;

            data = new DataUnion();
            data.USHORT16_0 = value;
            dataUnions.Add(data);

            commService.AddUserRequest(commRequest);
        }

        private void buttonGetDacCalib(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetDacCalib();
        }
        private void GetDacCalib()
        {
            // The reply loads all four spinners by index and then reopens the trim gate.
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_ORP10.GET_DACCALIB;
            commService.AddUserRequest(commRequest);
        }

        private void buttonDacModeMax_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            SetDacMode(ORP10DataModel.CONST_DACMODE_MAX);
        }

        private void buttonDacModeMin_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            SetDacMode(ORP10DataModel.CONST_DACMODE_MIN);
        }

        private void buttonDacModeNormal_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            SetDacMode(ORP10DataModel.CONST_DACMODE_NORMAL);
        }
        private void SetDacMode(ushort dacMode)
        {
            // Sends the mode constant as one word; the reply queues GET_DACMODE to recolour the
            // three mode buttons.
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_ORP10.SET_DACMODE;
            IList<DataUnion> dataUnions = commRequest.data;
            DataUnion data;

            data = new DataUnion();
            data.USHORT16_0 = dacMode;
            dataUnions.Add(data);

            commService.AddUserRequest(commRequest);
        }
        private void GetDacMode()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_ORP10.GET_DACMODE;
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetPH4_Click(object sender, EventArgs e)
        {
            SetPH4();
        }
        private void SetPH4()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            // Parses the box as a signed 16-bit number and sends its bit pattern as the word. For
            // example, -120 goes out as 65416, which the GET_ENGCALIBPH4 case turns back into
            // -120. Non-numeric text or values outside -32768..32767 are refused before anything
            // is queued.
            short value = 0;
            try
            {
                value = short.Parse(textBoxCalibPH4.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_ORP10.SET_ENGCALIBPH4;
            IList<DataUnion> dataUnions = commRequest.data;
            DataUnion data;

            data = new DataUnion();
            data.USHORT16_0 = (ushort)value;
            dataUnions.Add(data);

            commService.AddUserRequest(commRequest);
        }

        private void buttonSetPH7_Click(object sender, EventArgs e)
        {
            SetPH7();
        }
        private void SetPH7()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            // Same signed parsing and bit-pattern cast as SetPH4, written to the second
            // calibration register.
            short value = 0;
            try
            {
                value = short.Parse(textBoxCalibPH7.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_ORP10.SET_ENGCALIBPH7;
            IList<DataUnion> dataUnions = commRequest.data;
            DataUnion data;

            data = new DataUnion();
            data.USHORT16_0 = (ushort)value;
            dataUnions.Add(data);

            commService.AddUserRequest(commRequest);
        }

        private void buttonSetPH10_Click(object sender, EventArgs e)
        {
            SetPH10();
        }
        private void SetPH10()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            // Same signed parsing and bit-pattern cast as SetPH4, written to the third calibration
            // register.
            short value = 0;
            try
            {
                value = short.Parse(textBoxCalibPH10.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_ORP10.SET_ENGCALIBORP10;
            IList<DataUnion> dataUnions = commRequest.data;
            DataUnion data;

            data = new DataUnion();
            data.USHORT16_0 = (ushort)value;
            dataUnions.Add(data);

            commService.AddUserRequest(commRequest);
        }
        #endregion

    }
    #endregion
}
