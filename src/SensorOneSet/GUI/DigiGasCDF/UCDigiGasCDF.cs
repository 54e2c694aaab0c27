/*
 * Runs a WinForms panel for one gas sensor device. It starts a background communication service on
 * a chosen serial link, queues read and write requests to that service, and shows each response on
 * the UI thread. A button handler checks IsRunning, builds a CommRequest from a command code and a
 * list of 16-bit DataUnion values, and hands it to commService. The service raises MessageSend,
 * which _subthread_MessageSend passes through Invoke into Message, where a switch on the command
 * decodes the registers into text boxes, labels and combo boxes. Writes that the device finishes
 * later (auto and forced calibration, gas type, filter type, self test) start a two-second timer
 * whose handler asks for the outcome. The commService field is the shared session state: it is
 * non-null only between a start and Stop, and every Get/Set helper uses it directly, so callers
 * check IsRunning first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.GUI;
using Com.DrasaRen.SensorOneSet.Properties;


namespace Com.DrasaRen.SensorOneSet.GUI.DigiGasCDF
{
    public partial class UCDigiGasCDF : UserControl, ICommController
    {
        #region 属性

        // 通讯参数
        public DeviceCommParams deviceCommParams = null;
        /// <summary>
        /// Connection parameters of the current session. Assigning through the property also
        /// rewrites textBoxCommParams via setCommParams, which reads fields of the value, so the
        /// property must not be set to null. Writing the public field deviceCommParams directly, as
        /// the start handler does, skips that display update.
        /// </summary>
        public DeviceCommParams DeviceCommParams
        {
            get
            {
                return deviceCommParams;
            }
            set
            {
                deviceCommParams = value;
                setCommParams();
            }
        }

        //通讯服务
        private CommSrviceDigiGasCDF commService = null;

        //延时请求自检结果状态
        private System.Timers.Timer timerDelayedRequestSelfTest = null;


        //延时请求状态
        private System.Timers.Timer timerDelayedRequestAutoCalib = null;
        /// <summary>
        /// Each asynchronous operation has its own timer field. The field is set when the write is
        /// queued and set back to null by its Elapsed handler. The matching Set button stays
        /// disabled in between, so a second click cannot replace a timer that is still running.
        /// </summary>
        private System.Timers.Timer timerDelayedRequestForceCalib = null;
        private System.Timers.Timer timerDelayedRequestSetGasType = null;
        private System.Timers.Timer timerDelayedRequestSetFilterType = null;
        /// <summary>
        /// Wait in milliseconds between queuing an asynchronous write and asking the device for its
        /// outcome. Every timer below is created with this interval, so 2000 gives a two-second
        /// delay for all of them.
        /// </summary>
        private int delayedRequestTime = 2000;
        #endregion

        #region 构造函数
        /// <summary>
        /// Builds the designer controls first, then registers this instance with the
        /// CommPortManager singleton through AddCloseableWindow, so the manager receives a control
        /// whose children already exist.
        /// </summary>
        public UCDigiGasCDF()
        {
            InitializeComponent();

            // 将本已打开的窗体加入到CommPortManager.closeableWindows
            CommPortManager.GetInstance().AddCloseableWindow(this);
        }
        #endregion

        #region 命令按钮响应函数

        /// <summary>
        /// Opens a session. Parameters come first from GlobalData.SelectedDeviceCommParams. If none
        /// were preselected, the parameter dialog is shown, and cancelling it returns before any
        /// service or thread is created. Only the dialog path calls setCommParams here, so
        /// preselected parameters are not written into textBoxCommParams by this method.
        /// </summary>
        private void buttonStartComm_Click(object sender, EventArgs e)
        {
            // Asks the manager to stop all registered controllers before this one creates its own
            // service and thread.
            CommPortManager.GetInstance().StopAllCommController();
            // The global selection is consumed and cleared at once, so a later start with no new
            // selection falls through to the dialog instead of reusing the same parameters.
            deviceCommParams = GlobalData.SelectedDeviceCommParams;
            GlobalData.SelectedDeviceCommParams = null;
            //显示通讯参数设置窗口
            if (deviceCommParams == null)
            {
                FormDeviceCommParams winCommParams = new FormDeviceCommParams();
                if (DialogResult.OK == winCommParams.ShowDialog())
                {
                    // The dialog's parameters replace the field and are shown in the summary box;
                    // with any result other than OK the method returns with no service created.
                    deviceCommParams = winCommParams.deviceCommParams;
                    setCommParams();
                }
                else
                {
                    return;
                }
            }

            // 打开串口连接, 启动监控线程
            commService = new CommSrviceDigiGasCDF(deviceCommParams);
            // The handler is attached before the thread starts, so it is in place for the first
            // response. Whatever thread raises MessageSend, the handler moves the work to the UI
            // thread through Invoke.
            commService.MessageSend += new CommSrviceDigiGasCDF.MessageEventHandler(_subthread_MessageSend);
            Thread th_commService = new Thread(commService.DoWork);
            //设置线程的语言与主线程相同
            int selectedLangIdx = Settings.Default.LANGUAGE_IDX;
            // A LANGUAGE_IDX of 0 selects zh-CN and any other value selects en-US. The worker
            // thread then has the same UI culture as the language setting, so culture-dependent
            // resource lookups on that thread return text in the same language.
            if (selectedLangIdx == 0)
                th_commService.CurrentUICulture = new System.Globalization.CultureInfo("zh-CN");
            else
                th_commService.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
            //设置线程名字
            th_commService.Name = "CommServiceDigiGasCDF";
            // Start launches DoWork. The empty loop after it spins on the UI thread until IsAlive
            // turns true, so RefreshDeviceParams queues its requests only after the worker thread
            // is running.
            th_commService.Start();

            // 使子线程获得comport_ins的独占使用权
            while (!th_commService.IsAlive) ;


            //获取设备信息
            RefreshDeviceParams();


            // 修改按钮状态与进度条状态
            buttonStartComm.Enabled = false;
            // With a session open only the stop button is usable, and the marquee style keeps the
            // bar moving; Stop and the Load handler set it back to Blocks.
            buttonStopComm.Enabled = true;
            progressBar.Style = ProgressBarStyle.Marquee;
        }

        //刷新设备所有参数
        private void RefreshDeviceParams()
        {
            // Queues thirteen reads in this order, one for each display area. Each response comes
            // back on its own through Message and fills its own controls, so this order only sets
            // the order of queuing. The two measured-value reads go through AddCommonRequest and
            // the rest through AddUserRequest. The factory configuration is not part of this
            // refresh. Every helper uses commService directly, so it must be non-null when this
            // runs.
            GetModInfo();
            GetDeviceInfo();
            GetSN();
            GetUsart();
            GetMSV();
            GetMSVCalibed();
            GetSensorUserConfig();
            GetAutoCalib();
            GetForceCalib();
            GetGasType();
            GetFilterType();
            GetAsyncOpSelfTest();
            GetAsyncOpResult();
        }

        /// <summary>
        /// Delegates to Stop, so button state, session parameters and the service reference are
        /// reset in one place whether the stop comes from this button or from other code calling
        /// Stop.
        /// </summary>
        private void buttonStopComm_Click(object sender, EventArgs e)
        {
            Stop();
        }

        /// <summary>
        /// Binds every option combo box to its list in DigiGasCDFDataModel. Each item's Name is
        /// displayed and its Value becomes SelectedValue. Message selects items by SelectedValue
        /// from device registers, and the Set handlers send SelectedValue as a register, so each
        /// list's Value fields are the raw device codes.
        /// </summary>
        private void UCDigiGasCDF_Load(object sender, EventArgs e)
        {
            //赋值control的值域
            comboBoxUsartProtocol.DataSource = DigiGasCDFDataModel.commProtocol;
            // Name and Value are property names on the list items. The same three-line binding is
            // repeated for every box below, so a new option box needs a list with the same two
            // members.
            comboBoxUsartProtocol.DisplayMember = "Name";
            comboBoxUsartProtocol.ValueMember = "Value";
            comboBoxUsartBaudrate.DataSource = DigiGasCDFDataModel.commBaudrate;
            comboBoxUsartBaudrate.DisplayMember = "Name";
            comboBoxUsartBaudrate.ValueMember = "Value";
            comboBoxUsartDataBits.DataSource = DigiGasCDFDataModel.commDatabits;
            comboBoxUsartDataBits.DisplayMember = "Name";
            comboBoxUsartDataBits.ValueMember = "Value";
            // SelectedIndex -1 leaves the box empty until a read fills it. The Set handlers check
            // for a null SelectedValue and refuse to send, so an unread data-bits, parity or
            // stop-bits box blocks a serial-link write.
            comboBoxUsartDataBits.SelectedIndex = -1;
            comboBoxUsartParity.DataSource = DigiGasCDFDataModel.commParity;
            comboBoxUsartParity.DisplayMember = "Name";
            comboBoxUsartParity.ValueMember = "Value";
            comboBoxUsartParity.SelectedIndex = -1;
            comboBoxUsartStopBits.DataSource = DigiGasCDFDataModel.commStopbits;
            comboBoxUsartStopBits.DisplayMember = "Name";
            comboBoxUsartStopBits.ValueMember = "Value";
            comboBoxUsartStopBits.SelectedIndex = -1;
            comboBoxSensorType.DataSource = DigiGasCDFDataModel.factoryConfigSensorType;
            comboBoxSensorType.DisplayMember = "Name";
            comboBoxSensorType.ValueMember = "Value";
            comboBoxSensorType.SelectedIndex = -1;
            comboBoxAutoCalib.DataSource = DigiGasCDFDataModel.userConfigAutoCalib;
            comboBoxAutoCalib.DisplayMember = "Name";
            comboBoxAutoCalib.ValueMember = "Value";
            // Auto-calibration, gas type and filter type start on their first item instead of
            // empty, so their Set buttons can send something before any read has returned.
            comboBoxAutoCalib.SelectedIndex = 0;
            comboBoxTempUnit.DataSource = DigiGasCDFDataModel.userConfigTempUnit;
            comboBoxTempUnit.DisplayMember = "Name";
            comboBoxTempUnit.ValueMember = "Value";
            comboBoxTempUnit.SelectedIndex = -1;
            comboBoxGasType.DataSource = DigiGasCDFDataModel.userConfigGasType;
            comboBoxGasType.DisplayMember = "Name";
            comboBoxGasType.ValueMember = "Value";
            comboBoxGasType.SelectedIndex = 0;
            comboBoxFilterType.DataSource = DigiGasCDFDataModel.userConfigFilterType;
            comboBoxFilterType.DisplayMember = "Name";
            comboBoxFilterType.ValueMember = "Value";
            comboBoxFilterType.SelectedIndex = 0;
            comboBoxFloatByteOrder.DataSource = DigiGasCDFDataModel.userConfigFloatByteOrder;
            comboBoxFloatByteOrder.DisplayMember = "Name";
            comboBoxFloatByteOrder.ValueMember = "Value";
            comboBoxFloatByteOrder.SelectedIndex = -1;

            // Starting text for the forced-calibration field before the first read; a successful
            // GET_FORCECALIB replaces it with the device register divided by 100.
            textBoxForceCalib.Text = "400";

            // No session exists yet, so only the start button is usable and the progress bar is
            // static.
            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            progressBar.Style = ProgressBarStyle.Blocks;

            // Attaches a ControlMoveResize to the factory group box and this control; the group
            // box is shown once and then hidden, so the panel opens without it.
            ControlMoveResize moveSensorConfig = new ControlMoveResize(groupBoxFactoryConfig, this);
            groupBoxFactoryConfig.Visible = true;
            groupBoxFactoryConfig.Visible = false;

            //让一些不可以设置的字段暂不处理
            textBoxDeviceManuDate.Enabled = false;
            textBoxDeviceManuTime.Enabled = false;
            textBoxDeviceSerNo.Enabled = false;
            // Hiding these two buttons leaves the panel with no path to FillModInfo or SetModInfo.
            // SetModInfo parses the disabled boxes above without catching errors.
            buttonFillModInfo.Visible = false;
            buttonSetModInfo.Visible = false;
        }

        #endregion

        #region 子线程消息处理函数

        /// <summary>
        /// 接收消息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _subthread_MessageSend(object sender, MessageEventArgs e)
        {
            // Control.Invoke runs Message on the thread that owns this control and blocks the
            // caller until Message returns, so controls are only touched from the UI thread. If
            // the control has been disposed or has no handle yet, Invoke throws and the empty
            // catch drops that response. Invoke also passes on exceptions raised inside Message,
            // so those end silently here too.
            try
            {
                //this指control，括控件可能被delete，因此这里要检查是否能被delete掉。
                //若不能删掉，则继续工作；反之，就会有exception人抛出来
                MessageHandler messageHandler = new MessageHandler(Message);
                this.Invoke(messageHandler, new object[] { e });
            }
            catch (Exception)
            {}
        }

        /// <summary>
        /// Used by the write responses for module info, serial link and user tag. The status line
        /// gets a timestamp, and the same stamped text appears in a modal box. Because the raiser's
        /// Invoke blocks until Message returns, the raising thread also waits while the box is
        /// open.
        /// </summary>
        private void SetCurrentStatusAndShowMessage(String message)
        {
            this.textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
            MessageBox.Show(this.textBoxCurrentStatus.Text);
        }

        /// <summary>
        /// Writes only the status line, prefixed with DateTime.Now in the current culture's default
        /// format; Message sets the box's colour separately before the switch.
        /// </summary>
        private void SetCurrentStatus(String message)
        {
            this.textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
        }

        /// <summary>
        /// Signature that Invoke uses to call Message, with the event arguments packed into an
        /// object array.
        /// </summary>
        public delegate void MessageHandler(MessageEventArgs e);


        /// <summary>
        /// 消息处理
        /// </summary>
        /// <param name="message"></param>
        public void Message(MessageEventArgs e)
        {
            // Every response passes through here on the UI thread. cr.command is cast to the
            // device command enum, and cr.data holds the returned registers as DataUnion entries,
            // read below at the positions named by the ENUM_* and eIndex* index types.
            CommResponse cr = e.commRespose;
            ENUM_COMMAND_DigiGasCDF command = (ENUM_COMMAND_DigiGasCDF)cr.command;

            // The status box colour reflects only the latest response: red for any error code
            // other than ECOMMON_OK, light green otherwise. A command code with no case below
            // changes nothing but this colour.
            if (cr.errorCode != (int)ENUM_ERROR_CODE.ECOMMON_OK)
                textBoxCurrentStatus.BackColor = Color.Red;
            else
                textBoxCurrentStatus.BackColor = Color.LightGreen;

            // Cases share one pattern. On error they report a resource or literal text plus
            // cr.errorText; on success they decode registers into controls. Every SET_* case
            // except SET_FORCECALIB then queues its GET_* whatever the outcome, so the display
            // shows what the device holds after the attempt.
            switch (command)
            {
                // Raw readings are four signed 16-bit registers, each scaled by 1/100. A register
                // equal to 0x8000 (-32768 as a short) is shown as the sensor-error text instead of
                // a number.
                case ENUM_COMMAND_DigiGasCDF.GET_MSV:
                    if (cr.errorCode != (int)ENUM_ERROR_CODE.ECOMMON_OK)
                    {
                        //读取当前状态失败
                        String tmpStr = Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_FAIL");
                        SetCurrentStatus(tmpStr + "\t" + cr.errorText);
                    }
                    else
                    {
                        //读取当前状态成功
                        short ival = (short)cr.data[(int)ENUM_IDX_MEASURE_VALUE.IDX_MSV_CO2].SHORT16_0;
                        // Example: a CO2 register of 2345 is shown as 23.45, and 65386 read as a
                        // short is -150, shown as -1.5. The float's ToString uses the current
                        // culture's decimal separator.
                        if (ival == unchecked((short)0x8000))
                        {
                            //sensor error
                            this.textBoxMSVCO2.Text = ResourcesDigiGasCDF.ResourceManager.GetString("INFO_SENSOR_ERROR");
                        }
                        else
                        {
                            this.textBoxMSVCO2.Text = ((float)ival / (float)100).ToString();
                        }
                        // Temperature, humidity and dew point repeat the same decode at their own
                        // indexes. The unit labels beside temperature and dew point are set by the
                        // user-config read, not here.
                        ival = (short)cr.data[(int)ENUM_IDX_MEASURE_VALUE.IDX_MSV_TEMP].SHORT16_0;
                        if (ival == unchecked((short)0x8000))
                        {
                            //sensor error
                            this.textBoxMSVTemp.Text = ResourcesDigiGasCDF.ResourceManager.GetString("INFO_SENSOR_ERROR");
                        }
                        else
                        {
                            this.textBoxMSVTemp.Text = ((float)ival/(float)100).ToString();
                        }
                        ival = (short)cr.data[(int)ENUM_IDX_MEASURE_VALUE.IDX_MSV_HUMI].SHORT16_0;
                        if (ival == unchecked((short)0x8000))
                        {
                            //sensor error
                            this.textBoxMSVHumi.Text = ResourcesDigiGasCDF.ResourceManager.GetString("INFO_SENSOR_ERROR");
                        }
                        else
                        {
                            this.textBoxMSVHumi.Text = ((float)ival / (float)100).ToString();
                        }
                        ival = (short)cr.data[(int)ENUM_IDX_MEASURE_VALUE.IDX_MSV_DEW].SHORT16_0;
                        if (ival == unchecked((short)0x8000))
                        {
                            //sensor error
                            this.textBoxMSVDew.Text = ResourcesDigiGasCDF.ResourceManager.GetString("INFO_SENSOR_ERROR");
                        }
                        else
                        {
                            this.textBoxMSVDew.Text = ((float)ival / (float)100).ToString();
                        }
                        // The success text also carries cr.errorText, as every case in this switch
                        // does, so any detail the service puts there is still visible.
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_OK") + "\t" + cr.errorText);
                    }
                    break;

                // Same register layout, index enum, 0x8000 check and 1/100 scaling as GET_MSV, but
                // the values go to the *Calibed boxes. A change to one decode needs the same
                // change in the other to keep both columns comparable.
                case ENUM_COMMAND_DigiGasCDF.GET_MSV_CALIBED:
                    if (cr.errorCode != (int)ENUM_ERROR_CODE.ECOMMON_OK)
                    {
                        //读取当前状态失败
                        String tmpStr = Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_FAIL");
                        SetCurrentStatus(tmpStr + "\t" + cr.errorText);
                    }
                    else
                    {
                        //读取当前状态成功
                        short ival = (short)cr.data[(int)ENUM_IDX_MEASURE_VALUE.IDX_MSV_CO2].SHORT16_0;
                        if (ival == unchecked((short)0x8000))
                        {
                            //sensor error
                            this.textBoxMSVCO2Calibed.Text = ResourcesDigiGasCDF.ResourceManager.GetString("INFO_SENSOR_ERROR");
                        }
                        else
                        {
                            this.textBoxMSVCO2Calibed.Text = ((float)ival / (float)100).ToString();
                        }
                        ival = (short)cr.data[(int)ENUM_IDX_MEASURE_VALUE.IDX_MSV_TEMP].SHORT16_0;
                        if (ival == unchecked((short)0x8000))
                        {
                            //sensor error
                            this.textBoxMSVTempCalibed.Text = ResourcesDigiGasCDF.ResourceManager.GetString("INFO_SENSOR_ERROR");
                        }
                        else
                        {
                            this.textBoxMSVTempCalibed.Text = ((float)ival / (float)100).ToString();
                        }
                        ival = (short)cr.data[(int)ENUM_IDX_MEASURE_VALUE.IDX_MSV_HUMI].SHORT16_0;
                        if (ival == unchecked((short)0x8000))
                        {
                            //sensor error
                            this.textBoxMSVHumiCalibed.Text = ResourcesDigiGasCDF.ResourceManager.GetString("INFO_SENSOR_ERROR");
                        }
                        else
                        {
                            this.textBoxMSVHumiCalibed.Text = ((float)ival / (float)100).ToString();
                        }
                        ival = (short)cr.data[(int)ENUM_IDX_MEASURE_VALUE.IDX_MSV_DEW].SHORT16_0;
                        if (ival == unchecked((short)0x8000))
                        {
                            //sensor error
                            this.textBoxMSVDewCalibed.Text = ResourcesDigiGasCDF.ResourceManager.GetString("INFO_SENSOR_ERROR");
                        }
                        else
                        {
                            this.textBoxMSVDewCalibed.Text = ((float)ival / (float)100).ToString();
                        }
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_OK") + "\t" + cr.errorText);
                    }
                    break;

                // Decodes the user configuration: temperature unit, CO2, temperature and humidity
                // offsets, and float byte order, each read from its own ENUM_SENSORUSERCONFIG
                // position.
                case ENUM_COMMAND_DigiGasCDF.GET_SENSORUSERCONFIG:
                    if (cr.errorCode != (int)ENUM_ERROR_CODE.ECOMMON_OK)
                    {
                        //读取当前状态失败
                        String tmpStr = ResourcesDigiGasCDF.ResourceManager.GetString("GET_SENSORUSERCONFIG_FAIL");
                        String tmpStr2 = tmpStr + "\t" + cr.errorText;
                        SetCurrentStatus(tmpStr2);
                    }
                    else
                    {
                        // 获取的状态成功
                        short setValue;
                        // The unit code selects the combo item by value. If it equals
                        // CONST_TEMPUNIT_C, both the temperature and dew-point unit labels show ℃;
                        // any other code puts ℉ on both.
                        setValue = (short)(int)cr.data[(int)ENUM_SENSORUSERCONFIG.TEMP_UNIT].USHORT16_0;
                        comboBoxTempUnit.SelectedValue = (int)setValue;
                        if (setValue == DigiGasCDFDataModel.CONST_TEMPUNIT_C)
                        {
                            labelDewUnit.Text = "℃";
                            labelTempUnit.Text = "℃";
                        }
                        else
                        {
                            labelDewUnit.Text = "℉";
                            labelTempUnit.Text = "℉";
                        }
                        // Offsets travel as unsigned registers holding signed hundredths, and the
                        // cast through short restores the sign. Example: 65486 becomes -50 and is
                        // shown as -0.5, while 125 is shown as 1.25. SetSensorUserConfig performs
                        // the reverse conversion.
                        setValue = (short)(int)cr.data[(int)ENUM_SENSORUSERCONFIG.CO2_OFFSET].USHORT16_0;
                        this.textBoxCO2Offset.Text = ((float)setValue / (float)100).ToString();
                        setValue = (short)(int)cr.data[(int)ENUM_SENSORUSERCONFIG.TEMP_OFFSET].USHORT16_0;
                        this.textBoxTempOffset.Text = ((float)setValue / (float)100).ToString();
                        setValue = (short)(int)cr.data[(int)ENUM_SENSORUSERCONFIG.HUMI_OFFSET].USHORT16_0;
                        this.textBoxHumiOffset.Text = ((float)setValue / (float)100).ToString();
                        setValue = (short)(int)cr.data[(int)ENUM_SENSORUSERCONFIG.FLOAT_BYTE_ORDER].USHORT16_0;
                        // Selected by value like the unit, so the code read back is matched
                        // against the Value fields of userConfigFloatByteOrder.
                        comboBoxFloatByteOrder.SelectedValue = (int)setValue;

                        String tmpStr = ResourcesDigiGasCDF.ResourceManager.GetString("GET_SENSORUSERCONFIG_OK");
                        String tmpStr2 = tmpStr + "\t" + cr.errorText;
                        SetCurrentStatus(tmpStr2);
                    }
                    break;

                // Both outcomes are shown in a modal box and in the status line, then the
                // configuration is read back.
                case ENUM_COMMAND_DigiGasCDF.SET_SENSORUSERCONFIG:
                    if (cr.errorCode != (int)ENUM_ERROR_CODE.ECOMMON_OK)
                    {
                        String tmpStr = ResourcesDigiGasCDF.ResourceManager.GetString("SET_SENSORUSERCONFIG_FAIL");
                        String tmpStr2 = tmpStr + "\t" + cr.errorText;
                        MessageBox.Show(tmpStr2);
                        SetCurrentStatus(tmpStr2);
                    }
                    else
                    {
                        String tmpStr = ResourcesDigiGasCDF.ResourceManager.GetString("SET_SENSORUSERCONFIG_OK");
                        String tmpStr2 = tmpStr + "\t" + cr.errorText;
                        MessageBox.Show(tmpStr2);
                        SetCurrentStatus(tmpStr2);
                    }
                    // Queued after either outcome, so a rejected write is followed by a display of
                    // the values the device kept.
                    GetSensorUserConfig();
                    break;

                // Decodes the factory block. The sensor type is selected in its combo box, and the
                // internal gas offset is shown as an unsigned value in decimal and as four hex
                // digits: 300 appears as 300 and 0x012C.
                case ENUM_COMMAND_DigiGasCDF.GET_SENSORFACTORYCONFIG:
                    if (cr.errorCode != (int)ENUM_ERROR_CODE.ECOMMON_OK)
                    {
                        //读取当前状态失败
                        SetCurrentStatus("读取传感器设置失败\t" + cr.errorText);
                    }
                    else
                    {
                        // 获取的状态成功
                        SetCurrentStatus("读取传感器设置成功\t" + cr.errorText);

                        // 状态信息在this.data中
                        ushort setValue;
                        setValue = (ushort)cr.data[(int)ENUM_SENSORFACTORYCONFIG.SENSOR_TYPE].USHORT16_0;
                        comboBoxSensorType.SelectedValue = (int)setValue;
                        setValue = (ushort)cr.data[(int)ENUM_SENSORFACTORYCONFIG.GAS_OFFSET_INTERNAL].USHORT16_0;
                        textBoxGasOffsetInternal.Text = (setValue).ToString();
                        textBoxGasOffsetInternalHex.Text = "0x" + (setValue).ToString("X4");
                    }
                    break;
                // Reply to the offset-only read queued by GetSensorFactoryConfigGasOffsetInternal.
                // It refreshes the two offset boxes but skips the update while
                // textBoxGasOffsetInternal has keyboard focus, so a value being typed is not
                // replaced by the device's value.
                case ENUM_COMMAND_DigiGasCDF.GET_SENSORFACTORYCONFIG_GASOFSETINTERNAL:
                    if (cr.errorCode != (int)ENUM_ERROR_CODE.ECOMMON_OK)
                    {
                        //读取当前状态失败
                        SetCurrentStatus("读取传感器设置失败\t" + cr.errorText);
                    }
                    else
                    {
                        // 获取的状态成功
                        SetCurrentStatus("读取传感器设置成功\t" + cr.errorText);

                        // 状态信息在this.data中
                        ushort setValue;
                        setValue = (ushort)cr.data[(int)ENUM_SENSORFACTORYCONFIG.SENSOR_TYPE].USHORT16_0;
                        setValue = (ushort)cr.data[(int)ENUM_SENSORFACTORYCONFIG.GAS_OFFSET_INTERNAL].USHORT16_0;
                        if (textBoxGasOffsetInternal.Focused)
                        {
                            //用户正在修改，不能打断他
                        }
                        else
                        {
                            textBoxGasOffsetInternal.Text = (setValue).ToString();
                            textBoxGasOffsetInternalHex.Text = "0x" + (setValue).ToString("X4");
                        }
                    }
                    break;
                // Reports the write result in a modal box and then re-reads the whole factory
                // block, whatever the outcome.
                case ENUM_COMMAND_DigiGasCDF.SET_SENSORFACTORYCONFIG:
                    if (cr.errorCode != (int)ENUM_ERROR_CODE.ECOMMON_OK)
                    {
                        String tmpStr = "设置传感器设置失败\t" + cr.errorText;
                        MessageBox.Show(tmpStr);
                        SetCurrentStatus(tmpStr);
                    }
                    else
                    {
                        String tmpStr = "设置传感器设置成功\t" + cr.errorText;
                        MessageBox.Show(tmpStr);
                        SetCurrentStatus(tmpStr);
                    }
                    GetSensorFactoryConfig();
                    break;
                // A failed auto-calibration read opens a message box, unlike a failed
                // measured-value read; success selects the returned code in comboBoxAutoCalib by
                // value.
                case ENUM_COMMAND_DigiGasCDF.GET_AUTOCALIB:
                    if (cr.errorCode != (int)ENUM_ERROR_CODE.ECOMMON_OK)
                    {
                        //读取当前状态失败
                        String tmpStr = ResourcesDigiGasCDF.ResourceManager.GetString("GET_AUTOCALIB_FAIL");
                        String tmpStr2 = tmpStr + "\t" + cr.errorText;
                        MessageBox.Show(tmpStr2);
                        SetCurrentStatus(tmpStr2);
                    }
                    else
                    {
                        // 获取的状态成功
                        String tmpStr = ResourcesDigiGasCDF.ResourceManager.GetString("GET_AUTOCALIB_OK");
                        String tmpStr2 = tmpStr + "\t" + cr.errorText;
                        SetCurrentStatus(tmpStr2);
                        // 状态信息在this.data中
                        ushort setValue;
                        setValue = (ushort)cr.data[(int)ENUM_AUTOCALIB.AUTOCALIB].USHORT16_0;
                        this.comboBoxAutoCalib.SelectedValue = (int)setValue;
                    }
                    break;
                // Only acknowledges that the write was accepted. The calibration's own outcome is
                // fetched later through GET_ASYNCOP_RESULT by the timer that SetAutoCalib starts.
                case ENUM_COMMAND_DigiGasCDF.SET_AUTOCALIB:
                    if (cr.errorCode != (int)ENUM_ERROR_CODE.ECOMMON_OK)
                    {
                        //设置启动失败
                        String tmpStr = ResourcesDigiGasCDF.ResourceManager.GetString("SET_AUTOCALIB_FAIL");
                        String tmpStr2 = tmpStr + "\t" + cr.errorText;
                        MessageBox.Show(tmpStr2);
                        SetCurrentStatus(tmpStr2);
                    }
                    else
                    {
                        // 设置启动成功
                        String tmpStr = ResourcesDigiGasCDF.ResourceManager.GetString("SET_AUTOCALIB_OK");
                        String tmpStr2 = tmpStr + "\t" + cr.errorText;
                        MessageBox.Show(tmpStr2);
                        SetCurrentStatus(tmpStr2);
                    }
                    GetAutoCalib();
                    break;
                // The calibration point is an unsigned register in hundredths, so 4050 is shown as
                // 40.5. After the Reset button's write of 0xffff it reads back as 655.35.
                case ENUM_COMMAND_DigiGasCDF.GET_FORCECALIB:
                    if (cr.errorCode != (int)ENUM_ERROR_CODE.ECOMMON_OK)
                    {
                        //读取当前状态失败
                        String tmpStr = ResourcesDigiGasCDF.ResourceManager.GetString("GET_FORCECALIB_FAIL");
                        String tmpStr2 = tmpStr + "\t" + cr.errorText;
                        MessageBox.Show(tmpStr2);
                        SetCurrentStatus(tmpStr2);
                    }
                    else
                    {
                        // 获取的状态成功
                        String tmpStr = ResourcesDigiGasCDF.ResourceManager.GetString("GET_FORCECALIB_OK");
                        String tmpStr2 = tmpStr + "\t" + cr.errorText;
                        SetCurrentStatus(tmpStr2);
                        // 状态信息在this.data中
                        ushort setValue;
                        setValue = (ushort)cr.data[(int)ENUM_FORCECALIB.CALIB_POINT].USHORT16_0;
                        this.textBoxForceCalib.Text = ((float)setValue / (float)100).ToString();
                    }
                    break;
                // The only write case that does not queue its read at once.
                // DelayedRequestForceCalib asks for both the async result and the calibration
                // point once the timer elapses.
                case ENUM_COMMAND_DigiGasCDF.SET_FORCECALIB:
                    if (cr.errorCode != (int)ENUM_ERROR_CODE.ECOMMON_OK)
                    {
                        //设置启动失败
                        String tmpStr = ResourcesDigiGasCDF.ResourceManager.GetString("SET_FORCECALIB_FAIL");
                        String tmpStr2 = tmpStr + "\t" + cr.errorText;
                        MessageBox.Show(tmpStr2);
                        SetCurrentStatus(tmpStr2);
                    }
                    else
                    {
                        // 设置启动成功
                        String tmpStr = ResourcesDigiGasCDF.ResourceManager.GetString("SET_FORCECALIB_OK");
                        String tmpStr2 = tmpStr + "\t" + cr.errorText;
                        MessageBox.Show(tmpStr2);
                        SetCurrentStatus(tmpStr2);
                    }
                    break;
                // Selects the returned gas-type code in comboBoxGasType by value; failures are
                // shown modally as well as in the status line.
                case ENUM_COMMAND_DigiGasCDF.GET_GASTYPE:
                    if (cr.errorCode != (int)ENUM_ERROR_CODE.ECOMMON_OK)
                    {
                        //读取当前状态失败
                        String tmpStr = ResourcesDigiGasCDF.ResourceManager.GetString("GET_GASTYPE_FAIL");
                        String tmpStr2 = tmpStr + "\t" + cr.errorText;
                        MessageBox.Show(tmpStr2);
                        SetCurrentStatus(tmpStr2);
                    }
                    else
                    {
                        // 获取的状态成功
                        String tmpStr = ResourcesDigiGasCDF.ResourceManager.GetString("GET_GASTYPE_OK");
                        String tmpStr2 = tmpStr + "\t" + cr.errorText;
                        SetCurrentStatus(tmpStr2);
                        // 状态信息在this.data中
                        ushort setValue;
                        setValue = (ushort)cr.data[(int)ENUM_GASTYPE.GAS_TYPE].USHORT16_0;
                        this.comboBoxGasType.SelectedValue = (int)setValue;
                    }
                    break;
                // The immediate re-read shows the stored gas type. Whether the device finished
                // applying it is reported later by the async-result read that the gas-type timer
                // queues.
                case ENUM_COMMAND_DigiGasCDF.SET_GASTYPE:
                    if (cr.errorCode != (int)ENUM_ERROR_CODE.ECOMMON_OK)
                    {
                        //设置启动失败
                        String tmpStr = ResourcesDigiGasCDF.ResourceManager.GetString("SET_GASTYPE_FAIL");
                        String tmpStr2 = tmpStr + "\t" + cr.errorText;
                        MessageBox.Show(tmpStr2);
                        SetCurrentStatus(tmpStr2);
                    }
                    else
                    {
                        // 设置启动成功
                        String tmpStr = ResourcesDigiGasCDF.ResourceManager.GetString("SET_GASTYPE_OK");
                        String tmpStr2 = tmpStr + "\t" + cr.errorText;
                        MessageBox.Show(tmpStr2);
                        SetCurrentStatus(tmpStr2);
                    }
                    GetGasType();
                    break;
                // Selects the returned filter code in comboBoxFilterType by value, with the same
                // modal reporting of failures as the gas-type read.
                case ENUM_COMMAND_DigiGasCDF.GET_FILTERTYPE:
                    if (cr.errorCode != (int)ENUM_ERROR_CODE.ECOMMON_OK)
                    {
                        //读取当前状态失败
                        String tmpStr = ResourcesDigiGasCDF.ResourceManager.GetString("GET_FILTERTYPE_FAIL");
                        String tmpStr2 = tmpStr + "\t" + cr.errorText;
                        MessageBox.Show(tmpStr2);
                        SetCurrentStatus(tmpStr2);
                    }
                    else
                    {
                        // 获取的状态成功
                        String tmpStr = ResourcesDigiGasCDF.ResourceManager.GetString("GET_FILTERTYPE_OK");
                        String tmpStr2 = tmpStr + "\t" + cr.errorText;
                        SetCurrentStatus(tmpStr2);
                        // 状态信息在this.data中
                        ushort setValue;
                        setValue = (ushort)cr.data[(int)ENUM_FILTERTYPE.FILTER_TYPE].USHORT16_0;
                        this.comboBoxFilterType.SelectedValue = (int)setValue;
                    }
                    break;
                // Like SET_GASTYPE: the immediate re-read shows the stored filter, and the
                // filter-type timer later fetches the asynchronous outcome.
                case ENUM_COMMAND_DigiGasCDF.SET_FILTERTYPE:
                    if (cr.errorCode != (int)ENUM_ERROR_CODE.ECOMMON_OK)
                    {
                        //设置启动失败
                        String tmpStr = ResourcesDigiGasCDF.ResourceManager.GetString("SET_FILTERTYPE_FAIL");
                        String tmpStr2 = tmpStr + "\t" + cr.errorText;
                        MessageBox.Show(tmpStr2);
                        SetCurrentStatus(tmpStr2);
                    }
                    else
                    {
                        // 设置启动成功
                        String tmpStr = ResourcesDigiGasCDF.ResourceManager.GetString("SET_FILTERTYPE_OK");
                        String tmpStr2 = tmpStr + "\t" + cr.errorText;
                        MessageBox.Show(tmpStr2);
                        SetCurrentStatus(tmpStr2);
                    }
                    GetFilterType();
                    break;
                // Shows the self-test word as four hex digits followed by a description, so an
                // unrecognised code is still visible in raw form.
                case ENUM_COMMAND_DigiGasCDF.GET_ASYNCOP_SELFTEST:
                    if (cr.errorCode != (int)ENUM_ERROR_CODE.ECOMMON_OK)
                    {
                        //读取当前状态失败
                        String tmpStr = ResourcesDigiGasCDF.ResourceManager.GetString("INFO_GET_ASYNCOP_SELFTEST_FAIL");
                        String tmpStr2 = tmpStr + "\t" + cr.errorText;
                        SetCurrentStatus(tmpStr2);
                    }
                    else
                    {
                        String tmpStr = ResourcesDigiGasCDF.ResourceManager.GetString("INFO_GET_ASYNCOP_SELFTEST_OK");
                        String tmpStr2 = tmpStr + "\t" + cr.errorText;
                        SetCurrentStatus(tmpStr2);

                        ushort selfTestRes;
                        selfTestRes = (ushort)cr.data[(int)ENUM_IDX_ASYNCOP_SELFTEST_DATA.IDX_ASYNCOP_SELFTEST_RESULT].USHORT16_0;
                        String tmpStrShow = selfTestRes.ToString("X4");
                        // The three exact matches are tested before the SENSORERROR mask, so a
                        // word equal to one of them is never reported as a sensor error even if it
                        // has those bits set. A word matching none of the four tests shows only
                        // its hex digits.
                        if (selfTestRes == DigiGasCDFDataModel.ASYNCOP_SELFTEST_RESULT_OK)
                        {
                            tmpStrShow = tmpStrShow + " " + ResourcesDigiGasCDF.ResourceManager.GetString("INFO_ASYNCOP_SELFTEST_OK");
                        }
                        else if (selfTestRes == DigiGasCDFDataModel.ASYNCOP_SELFTEST_RESULT_FAIL)
                        {
                            tmpStrShow = tmpStrShow + " " + ResourcesDigiGasCDF.ResourceManager.GetString("INFO_ASYNCOP_SELFTEST_FAIL");
                        }
                        else if (selfTestRes == DigiGasCDFDataModel.ASYNCOP_SELFTEST_RESULT_TESTING)
                        {
                            tmpStrShow = tmpStrShow + " " + ResourcesDigiGasCDF.ResourceManager.GetString("INFO_ASYNCOP_SELFTEST_TESTING");
                        }
                        else if ((selfTestRes & DigiGasCDFDataModel.ASYNCOP_SELFTEST_RESULT_SENSORERROR) == DigiGasCDFDataModel.ASYNCOP_SELFTEST_RESULT_SENSORERROR)
                        {
                            tmpStrShow = tmpStrShow + " " + ResourcesDigiGasCDF.ResourceManager.GetString("INFO_ASYNCOP_SELFTEST_SENSORERROR");
                        }
                        this.textBoxAsyncOpSelfTest.Text = tmpStrShow;
                    }
                    break;
                // The read queued here shows the state right after the test starts;
                // DelayedRequestSelfTest reads it again once the timer elapses.
                case ENUM_COMMAND_DigiGasCDF.SET_ASYNCOP_SELFTEST:
                    if (cr.errorCode != (int)ENUM_ERROR_CODE.ECOMMON_OK)
                    {
                        //读取当前状态失败
                        String tmpStr = ResourcesDigiGasCDF.ResourceManager.GetString("INFO_SET_ASYNCOP_SELFTEST_FAIL");
                        String tmpStr2 = tmpStr + "\t" + cr.errorText;
                        MessageBox.Show(tmpStr2);
                        SetCurrentStatus(tmpStr2);
                    }
                    else
                    {
                        String tmpStr = ResourcesDigiGasCDF.ResourceManager.GetString("INFO_SET_ASYNCOP_SELFTEST_OK");
                        String tmpStr2 = tmpStr + "\t" + cr.errorText;
                        MessageBox.Show(tmpStr2);
                        SetCurrentStatus(tmpStr2);
                    }
                    GetAsyncOpSelfTest();
                    break;
                // One response carries the outcome of all four asynchronous operations, so any of
                // the four timers refreshes every result label, not just its own.
                case ENUM_COMMAND_DigiGasCDF.GET_ASYNCOP_RESULT:
                    if (cr.errorCode != (int)ENUM_ERROR_CODE.ECOMMON_OK)
                    {
                        //读取当前状态失败
                        String tmpStr = ResourcesDigiGasCDF.ResourceManager.GetString("INFO_GET_ASYNCOP_RESULT_FAIL");
                        String tmpStr2 = tmpStr + "\t" + cr.errorText;
                        SetCurrentStatus(tmpStr2);
                    }
                    else
                    {
                        String tmpStr = ResourcesDigiGasCDF.ResourceManager.GetString("INFO_GET_ASYNCOP_RESULT_OK");
                        String tmpStr2 = tmpStr + "\t" + cr.errorText;
                        SetCurrentStatus(tmpStr2);
                        //接受四个异步操作的结果
                        ushort autoCalibResult;
                        ushort forceCalibResult;
                        ushort setGasTypeResult;
                        ushort setFilterTypeResult;
                        autoCalibResult = cr.data[(int)ENUM_IDX_ASYNCOP_RESULT_DATA.IDX_ASYNCOP_AUTOCALIB_RESULT].USHORT16_0;
                        forceCalibResult = cr.data[(int)ENUM_IDX_ASYNCOP_RESULT_DATA.IDX_ASYNCOP_FORCECALIB_RESULT].USHORT16_0;
                        setGasTypeResult = cr.data[(int)ENUM_IDX_ASYNCOP_RESULT_DATA.IDX_ASYNCOP_SETGASTYPE_RESULT].USHORT16_0;
                        setFilterTypeResult = cr.data[(int)ENUM_IDX_ASYNCOP_RESULT_DATA.IDX_ASYNCOP_SETFILTER_RESULT].USHORT16_0;
                        // Each result word is tested for zero alone. Zero shows the OK text on
                        // light green; any non-zero value shows the failure text on yellow, with
                        // no distinction between codes.
                        if (autoCalibResult == 0)
                        {
                            this.labelAsyncOpResultAutoCalib.Text = ResourcesDigiGasCDF.ResourceManager.GetString("INFO_ASYNCOP_RESULT_OK");
                            this.labelAsyncOpResultAutoCalib.BackColor = Color.LightGreen;
                        }
                        else
                        {
                            this.labelAsyncOpResultAutoCalib.Text = ResourcesDigiGasCDF.ResourceManager.GetString("INFO_ASYNCOP_RESULT_FAIL");
                            this.labelAsyncOpResultAutoCalib.BackColor = Color.Yellow;
                        }
                        if (forceCalibResult == 0)
                        {
                            this.labelAsyncOpResultForceCalib.Text = ResourcesDigiGasCDF.ResourceManager.GetString("INFO_ASYNCOP_RESULT_OK");
                            this.labelAsyncOpResultForceCalib.BackColor = Color.LightGreen;
                        }
                        else
                        {
                            this.labelAsyncOpResultForceCalib.Text = ResourcesDigiGasCDF.ResourceManager.GetString("INFO_ASYNCOP_RESULT_FAIL");
                            this.labelAsyncOpResultForceCalib.BackColor = Color.Yellow;
                        }
                        if (setGasTypeResult == 0)
                        {
                            this.labelAsyncOpResultSetGasType.Text = ResourcesDigiGasCDF.ResourceManager.GetString("INFO_ASYNCOP_RESULT_OK");
                            this.labelAsyncOpResultSetGasType.BackColor = Color.LightGreen; ;
                        }
                        else
                        {
                            this.labelAsyncOpResultSetGasType.Text = ResourcesDigiGasCDF.ResourceManager.GetString("INFO_ASYNCOP_RESULT_FAIL");
                            this.labelAsyncOpResultSetGasType.BackColor = Color.Yellow;
                        }
                        if (setFilterTypeResult == 0)
                        {
                            this.labelAsyncOpResultSetFilterType.Text = ResourcesDigiGasCDF.ResourceManager.GetString("INFO_ASYNCOP_RESULT_OK");
                            this.labelAsyncOpResultSetFilterType.BackColor = Color.LightGreen;
                        }
                        else
                        {
                            this.labelAsyncOpResultSetFilterType.Text = ResourcesDigiGasCDF.ResourceManager.GetString("INFO_ASYNCOP_RESULT_FAIL");
                            this.labelAsyncOpResultSetFilterType.BackColor = Color.Yellow;
                        }
                    }
                    break;
                // Copies the registers into an array sized MBR_DEVICE_NAMEVERSION_NUM. It then
                // identifies the product from the series and model words and appends the hardware
                // and software versions.
                case ENUM_COMMAND_DigiGasCDF.GET_DEVICE_NAMEVERSION:
                    if (cr.errorCode != (int)ENUM_ERROR_CODE.ECOMMON_OK)
                    {
                        //读取当前状态失败
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_FAIL") + "\t" + cr.errorText);
                    }
                    else
                    {
                        //读取当前状态成功
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_OK") + "\t" + cr.errorText);

                        //获取从地址0开始共8个寄存器数据
                        Int16[] tmpInt16 = new Int16[DigiGasCDFDataModel.MBR_DEVICE_NAMEVERSION_NUM];
                        IList<DataUnion> dataList = cr.data;
                        for (int i = 0; i < dataList.Count; i++)
                        {
                            DataUnion dataUnion = dataList[i];
                            tmpInt16[i] = dataUnion.SHORT16_0;
                        }

                        Int16 tmpProductSeries = tmpInt16[(int)eIndexNameVersion.IDX_NAMEVERSION_PRODUCTSERIES];
                        Int16 tmpProductModel = tmpInt16[(int)eIndexNameVersion.IDX_NAMEVERSION_PRODUCTMODEL];
                        Int16 tmpHardwareVersion = tmpInt16[(int)eIndexNameVersion.IDX_NAMEVERSION_HARDWAREVER];
                        Int16 tmpSoftwareVersion = tmpInt16[(int)eIndexNameVersion.IDX_NAMEVERSION_SOFTWAREVER];

                        String str;
                        // Only an exact match on both product series and model gives the known
                        // device name. Anything else is labelled as an unknown device but still
                        // shows its version numbers.
                        if (
                            tmpProductSeries == DigiGasCDFDataModel.MODULEINFO_PRODUCT_SERIES &&
                            tmpProductModel == DigiGasCDFDataModel.MODULEINFO_PRODUCT_NUMBER
                           )
                            str = Constant.CONST_DEVICE_DIGIGASCDF;
                        else
                            str = Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");

                        str += " ";
                        str += "Ver";
                        // Each version word holds the major number in the high byte and the minor
                        // number in the low byte. 258 (0x0102) is shown as 1.2, so the text ends
                        // like 'Ver1.2 3.4' with the hardware version first.
                        str += String.Format("{0}.{1}", tmpInt16[(int)eIndexNameVersion.IDX_NAMEVERSION_HARDWAREVER] / 256, tmpInt16[(int)eIndexNameVersion.IDX_NAMEVERSION_HARDWAREVER] % 256);
                        str += " ";
                        str += String.Format("{0}.{1}", tmpInt16[(int)eIndexNameVersion.IDX_NAMEVERSION_SOFTWAREVER] / 256, tmpInt16[(int)eIndexNameVersion.IDX_NAMEVERSION_SOFTWAREVER] % 256);

                        this.textBoxDeviceInfo.Text = str;
                    }
                    break;

                // Decodes manufacture data: a year word, a word with month in the high byte and
                // day in the low byte, a word with hour high and minute low, and a serial number.
                case ENUM_COMMAND_DigiGasCDF.GET_MODINFO:
                    if (cr.errorCode != (int)ENUM_ERROR_CODE.ECOMMON_OK)
                    {
                        //读取当前状态失败
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MODINFO_FAIL") + "\t" + cr.errorText);
                    }
                    else
                    {
                        //读取当前状态成功

                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MODINFO_OK") + "\t" + cr.errorText);

                        // Array sized one past MBR_D_MODINFO_NUM; the loop copies as many
                        // registers as the response holds, and unfilled slots stay zero.
                        Int16[] tmpInt16 = new Int16[DigiGasCDFDataModel.MBR_D_MODINFO_NUM + 1];
                        IList<DataUnion> dataList = cr.data;
                        for (int i = 0; i < dataList.Count; i++)
                        {
                            DataUnion dataUnion = dataList[i];
                            tmpInt16[i] = dataUnion.SHORT16_0;
                        }
                        String tmpStr;
                        tmpStr = String.Format("{0}-{1}-{2}", tmpInt16[(int)eIndexModInfo.IDX_MODINFO_MANUFACTURE_YEAR], tmpInt16[(int)eIndexModInfo.IDX_MODINFO_MANUFAURE_MONTH_DATE] / 256, tmpInt16[(int)eIndexModInfo.IDX_MODINFO_MANUFAURE_MONTH_DATE] % 256);
                        textBoxDeviceManuDate.Text = tmpStr;
                        // Example for the time word: 3614 splits into 3614/256 = 14 and 3614%256 =
                        // 30, shown as 14:30. Minutes are not zero-padded, so five past the hour
                        // shows as ':5'.
                        tmpStr = String.Format("{0}:{1}", tmpInt16[(int)eIndexModInfo.IDX_MODINFO_MANUFACTURE_HOUR_MINUTE] / 256, tmpInt16[(int)eIndexModInfo.IDX_MODINFO_MANUFACTURE_HOUR_MINUTE] % 256);
                        textBoxDeviceManuTime.Text = tmpStr;
                        // Cast to ushort so serial numbers above 32767 are shown as positive
                        // numbers rather than as negative shorts.
                        ushort tmpInt = (ushort)tmpInt16[(int)eIndexModInfo.IDX_MODINFO_SERIAL_NUMBER];
                        textBoxDeviceSerNo.Text = tmpInt.ToString();
                    }
                    break;
                // Both outcomes go through SetCurrentStatusAndShowMessage, so the user must close
                // a box before the module info is re-read.
                case ENUM_COMMAND_DigiGasCDF.SET_MODINFO:
                    if (cr.errorCode != (int)ENUM_ERROR_CODE.ECOMMON_OK)
                    {
                        //读取当前状态失败
                        SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_MODINFO_FAIL") + "\t" + cr.errorText);
                    }
                    else
                    {
                        //读取当前状态成功
                        SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_MODINFO_OK") + "\t" + cr.errorText);
                    }
                    GetModInfo();
                    break;

                // Fills the serial-link fields by eIndexUsart position. Address and the two timing
                // values are shown as decimal text; baud rate, protocol, parity, data bits and
                // stop bits are selected in their boxes by value.
                case ENUM_COMMAND_DigiGasCDF.GET_USART:
                    if (cr.errorCode != (int)ENUM_ERROR_CODE.ECOMMON_OK)
                    {
                        //读取当前状态失败
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_USART_FAIL") + "\t" + cr.errorText);
                    }
                    else
                    {
                        //读取当前状态成功
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_USART_OK") + "\t" + cr.errorText);

                        Int16[] tmpInt16 = new Int16[DigiGasCDFDataModel.MBR_USART_NUM + 1];
                        IList<DataUnion> dataList = cr.data;
                        for (int i = 0; i < dataList.Count; i++)
                        {
                            DataUnion dataUnion = dataList[i];
                            tmpInt16[i] = dataUnion.SHORT16_0;
                        }
                        textBoxUsartAddress.Text = tmpInt16[(int)eIndexUsart.IDX_USART_ADDR].ToString();
                        // The register is widened to int before boxing because the bound lists'
                        // Value fields are compared as int; a boxed short would not match them.
                        comboBoxUsartBaudrate.SelectedValue = (int)tmpInt16[(int)eIndexUsart.IDX_USART_BAUDRATE];
                        comboBoxUsartProtocol.SelectedValue = (int)tmpInt16[(int)eIndexUsart.IDX_USART_MODBUSFORMAT];
                        comboBoxUsartParity.SelectedValue = (int)tmpInt16[(int)eIndexUsart.IDX_USART_PARITYMODE];
                        comboBoxUsartDataBits.SelectedValue = (int)tmpInt16[(int)eIndexUsart.IDX_USART_DATABITS];
                        comboBoxUsartStopBits.SelectedValue = (int)tmpInt16[(int)eIndexUsart.IDX_USART_STOPBITS];
                        textBoxUsartResponseDelay.Text = tmpInt16[(int)eIndexUsart.IDX_USART_RESPONSEDELAY].ToString();
                        textBoxUsartActiveOutputInterval.Text = tmpInt16[(int)eIndexUsart.IDX_USART_ACTIVEOUTPUT].ToString();
                    }
                    break;

                // Shows the write result modally, then reads the settings back so the boxes show
                // what the device stored.
                case ENUM_COMMAND_DigiGasCDF.SET_USART:
                    if (cr.errorCode != (int)ENUM_ERROR_CODE.ECOMMON_OK)
                    {
                        //读取当前状态失败
                        SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_USART_FAIL") + "\t" + cr.errorText);
                    }
                    else
                    {
                        //读取当前状态成功
                        SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_USART_OK") + "\t" + cr.errorText);
                    }
                    GetUsart();
                    break;

                // The tag is four registers of two characters each, high byte first, shown in
                // textBoxSN.
                case ENUM_COMMAND_DigiGasCDF.GET_USERTAG:
                    if (cr.errorCode != (int)ENUM_ERROR_CODE.ECOMMON_OK)
                    {
                        //读取当前状态失败
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_USERTAG_FAIL") + "\t" + cr.errorText);
                    }
                    else
                    {
                        //读取当前状态成功
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_USERTAG_OK") + "\t" + cr.errorText);

                        UInt16[] tmpUInt16 = new UInt16[DigiGasCDFDataModel.MBR_USERTAG_NUM + 1];
                        IList<DataUnion> dataList = cr.data;
                        //从0开始赋予这8个值
                        for (int i = 0; i < dataList.Count; i++)
                        {
                            DataUnion dataUnion = dataList[i];
                            tmpUInt16[i] = (UInt16)dataUnion.SHORT16_0;
                        }
                        // Each register splits into two chars, high byte then low: 16706 (0x4142)
                        // becomes 'A' then 'B'. The eight bytes form an eight-character string,
                        // and SetSN packs text the same way.
                        Char[] tmpChar = new char[] { (char)(tmpUInt16[0] / 256), (char)(tmpUInt16[0] % 256), (char)(tmpUInt16[1] / 256), (char)(tmpUInt16[1] % 256),
                            (char)(tmpUInt16[2] / 256), (char)(tmpUInt16[2] % 256), (char)(tmpUInt16[3] / 256), (char)(tmpUInt16[3] % 256) };
                        StringBuilder sb = new StringBuilder();
                        sb.Append(tmpChar);
                        String newStr = sb.ToString();
                        this.textBoxSN.Text = newStr;
                    }
                    break;

                // Shows the write result modally and re-reads the tag.
                case ENUM_COMMAND_DigiGasCDF.SET_USERTAG:
                    if (cr.errorCode != (int)ENUM_ERROR_CODE.ECOMMON_OK)
                    {
                        //读取当前状态失败
                        SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_USERTAG_FAIL") + "\t" + cr.errorText);
                    }
                    else
                    {
                        //读取当前状态成功
                        SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_USERTAG_OK") + "\t" + cr.errorText);
                    }
                    GetSN();
                    break;

                // After the unlock attempt, whether it succeeds or fails, the whole panel is
                // refreshed through RefreshDeviceParams rather than by a single read.
                case ENUM_COMMAND_DigiGasCDF.SET_DEBUGENABLE_PASSWORD:
                    if (cr.errorCode != (int)ENUM_ERROR_CODE.ECOMMON_OK)
                    {
                        //读取当前状态失败
                        String tmpStr = "设置解锁失败\t" + cr.errorText;
                        SetCurrentStatus(tmpStr);
                    }
                    else
                    {
                        //读取当前状态成功
                        String tmpStr = "设置解锁成功\t" + cr.errorText;
                        SetCurrentStatus(tmpStr);
                    }
                    RefreshDeviceParams();
                    break;
            }
        }

        #endregion

        #region 其他函数

        /// <summary>
        /// 显示通讯参数
        /// </summary>
        private void setCommParams()
        {
            // Builds the one-line connection summary. Each code in deviceCommParams is looked up
            // in the matching Constant list to get its display name. Each loop stops at the first
            // entry whose value matches; with no match, itemComm keeps the last entry examined.
            Byte addr = (Byte)deviceCommParams.modbusAddress;
            String comport = deviceCommParams.commPort;
            DataItem itemComm = null;
            //找到波特率相应的条目
            for (int i = 0; i < Constant.commBaudrate.Count; i++)
            {
                itemComm = (DataItem)Constant.commBaudrate[i];
                if (itemComm.value == deviceCommParams.commBaudrate) break;
            }
            String commBaudrate = itemComm.name;
            //找到协议相应的条目
            for (int i = 0; i < Constant.commProtocol.Count; i++)
            {
                itemComm = (DataItem)Constant.commProtocol[i];
                if (itemComm.value == deviceCommParams.commProtocol) break;
            }
            String commProtocol = itemComm.name;
            //找到数据位相应的条目
            for (int i = 0; i < Constant.commDatabits.Count; i++)
            {
                itemComm = (DataItem)Constant.commDatabits[i];
                if (itemComm.value == deviceCommParams.commDatabits) break;
            }
            String commDatabits = itemComm.name;
            //找到奇偶校验相应的条目
            for (int i = 0; i < Constant.commParity.Count; i++)
            {
                itemComm = (DataItem)Constant.commParity[i];
                // Parity and stop bits are cast to int before being compared with the list values,
                // unlike the baud rate and data bits above.
                if (itemComm.value == (int)deviceCommParams.commParity) break;
            }
            String commParity = itemComm.name;
            //找到停止位相应的条目
            for (int i = 0; i < Constant.commStopbits.Count; i++)
            {
                itemComm = (DataItem)Constant.commStopbits[i];
                if (itemComm.value == (int)deviceCommParams.commStopbits) break;
            }
            String commStopbits = itemComm.name;
            //显示通讯参数
            String strCommParams = String.Format(Resources.ResourceManager.GetString("INFO_DEVICE_COMM_INFO"), addr, commProtocol, comport, commBaudrate, commDatabits, commParity, commStopbits);
            textBoxCommParams.Text = strCommParams;
        }



        /// <summary>
        /// Every reading button follows this guard. Without a session, IsRunning is false and the
        /// user sees INFO_COMM_NOT_STARTED instead of a call that would use the null commService.
        /// </summary>
        private void buttonGetDeviceInfo_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
                GetDeviceInfo();
        }
        /// <summary>
        /// Queues a request with no data; the reply is decoded in the GET_DEVICE_NAMEVERSION case
        /// of Message.
        /// </summary>
        private void GetDeviceInfo()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiGasCDF.GET_DEVICE_NAMEVERSION;
            commService.AddUserRequest(commRequest);
        }
        private void buttonGetModInfo_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
                GetModInfo();
        }
        /// <summary>
        /// Queues the module-info read; GET_MODINFO in Message fills the date, time and serial
        /// boxes.
        /// </summary>
        private void GetModInfo()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiGasCDF.GET_MODINFO;
            commService.AddUserRequest(commRequest);
        }
        private void buttonGetUsart_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
                GetUsart();
        }
        /// <summary>
        /// Queues the serial-link read; GET_USART in Message fills the eight link fields.
        /// </summary>
        private void GetUsart()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiGasCDF.GET_USART;
            commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Builds an eight-register write in this order: address, baud rate, protocol, parity, data
        /// bits, stop bits, response delay, active output interval. Position in dataList is the
        /// order sent. Any validation failure returns before AddUserRequest, so nothing is queued
        /// and the partly filled request is discarded.
        /// </summary>
        private void buttonSetUsart_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                CommRequest commRequest = new CommRequest();
                commRequest.command = (int)ENUM_COMMAND_DigiGasCDF.SET_USART;
                IList<DataUnion> dataList = commRequest.data;

                ushort sendData;
                DataUnion commData;
                try
                {
                    // UInt16.Parse accepts 0 to 65535 after trimming; empty, non-numeric or
                    // out-of-range text goes to the catch.
                    sendData = UInt16.Parse(textBoxUsartAddress.Text.Trim());
                }
                catch (Exception)
                {
                    MessageBox.Show("输入错误!");
                    return;
                }
                commData = new DataUnion();
                commData.USHORT16_0 = sendData;
                dataList.Add(commData);

                // A combo box still at SelectedIndex -1 has a null SelectedValue, and the (int)
                // unboxing below would throw, so all five are checked together first.
                if (comboBoxUsartBaudrate.SelectedValue == null || comboBoxUsartProtocol.SelectedValue == null || comboBoxUsartParity.SelectedValue == null || comboBoxUsartDataBits.SelectedValue == null || comboBoxUsartStopBits.SelectedValue == null)
                {
                    MessageBox.Show("输入错误!");
                    return;
                }
                sendData = (ushort)(int)comboBoxUsartBaudrate.SelectedValue;
                commData = new DataUnion();
                commData.USHORT16_0 = sendData;
                dataList.Add(commData);

                sendData = (ushort)(int)comboBoxUsartProtocol.SelectedValue;
                commData = new DataUnion();
                commData.USHORT16_0 = sendData;
                dataList.Add(commData);

                sendData = (ushort)(int)comboBoxUsartParity.SelectedValue;
                commData = new DataUnion();
                commData.USHORT16_0 = sendData;
                dataList.Add(commData);

                sendData = (ushort)(int)comboBoxUsartDataBits.SelectedValue;
                commData = new DataUnion();
                commData.USHORT16_0 = sendData;
                dataList.Add(commData);

                sendData = (ushort)(int)comboBoxUsartStopBits.SelectedValue;
                commData = new DataUnion();
                commData.USHORT16_0 = sendData;
                dataList.Add(commData);

                try
                {
                    sendData = UInt16.Parse(textBoxUsartResponseDelay.Text.Trim());
                    // Inclusive bound: 250 is accepted, while 251 shows VALIDATE_RESPONSEDELAY and
                    // returns. Text that does not parse falls to the catch and shows
                    // INFO_INPUT_ERROR instead.
                    if (sendData > 250)
                    {
                        // 范围不正确
                        MessageBox.Show(Resources.ResourceManager.GetString("VALIDATE_RESPONSEDELAY"));
                        return;
                    }
                }
                catch (Exception)
                {
                    // 数据输入不正确
                    MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                    return;
                }
                commData = new DataUnion();
                commData.USHORT16_0 = sendData;
                dataList.Add(commData);

                try
                {
                    sendData = UInt16.Parse(textBoxUsartActiveOutputInterval.Text.Trim());
                    // Same 0 to 250 inclusive rule as the response delay, with its own range
                    // message.
                    if (sendData > 250)
                    {
                        // 范围不正确
                        MessageBox.Show(Resources.ResourceManager.GetString("VALIDATE_ACTIVEOUTPUTINTERVAL"));
                        return;
                    }
                }
                catch (Exception)
                {
                    // 数据输入不正确
                    MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                    return;
                }
                commData = new DataUnion();
                commData.USHORT16_0 = sendData;
                dataList.Add(commData);

                // Reached only when all eight values passed. The SET_USART response queues a
                // GET_USART to show what the device stored.
                commService.AddUserRequest(commRequest);
            }
        }

        private void buttonFillModInfo_Click(object sender, EventArgs e)
        {
            FillModInfo();
        }
        /// <summary>
        /// Fills the manufacture boxes from the local clock and advances the serial number by one.
        /// An empty box becomes 1068 and is then incremented to 1069. 65535 becomes 65536, because
        /// the counter is an int. Text that does not parse as UInt16 is replaced by 1068 without
        /// incrementing.
        /// </summary>
        private void FillModInfo()
        {
            // Date and time are written as Y-M-D and H:M with no padding, using the same
            // separators that SetModInfo splits on.
            DateTime dTime = DateTime.Now;
            // 填入年月
            textBoxDeviceManuDate.Text = String.Format("{0}-{1}-{2}", dTime.Year, dTime.Month , dTime.Day);
            // 填入时间
            textBoxDeviceManuTime.Text = String.Format("{0}:{1}", dTime.Hour, dTime.Minute);
            // 填入序列号
            String manuSerNo = textBoxDeviceSerNo.Text.Trim();
            if (manuSerNo.Equals(""))
            {
                manuSerNo = textBoxDeviceSerNo.Text = "1068";
            }
            try
            {
                // Parsed as UInt16 but stored in an int, so the increment cannot wrap to 0.
                int iSerNo = UInt16.Parse(manuSerNo);
                iSerNo++;
                textBoxDeviceSerNo.Text = iSerNo.ToString();
            }
            catch (Exception)
            {
                manuSerNo = textBoxDeviceSerNo.Text = "1068";
            }
        }
        private void buttonSetModInfo_Click(object sender, EventArgs e)
        {
            SetModInfo();
        }
        /// <summary>
        /// Packs four registers: year, month*256+day, hour*256+minute, serial. None of the parses
        /// is guarded, so text not in Y-M-D and H:M form, or with a missing part, throws out of the
        /// click handler.
        /// </summary>
        private void SetModInfo()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                CommRequest commRequest = new CommRequest();
                commRequest.command = (int)ENUM_COMMAND_DigiGasCDF.SET_MODINFO;
                IList<DataUnion> dataList = commRequest.data;

                // 填年月
                String manuDate = textBoxDeviceManuDate.Text.Trim();
                String[] manuDateArray = manuDate.Split('-');
                UInt16 manuDate0 = UInt16.Parse(manuDateArray[0]);
                UInt16 manuDate1 = UInt16.Parse(manuDateArray[1]);
                UInt16 manuDate2 = UInt16.Parse(manuDateArray[2]);
                // 填时分
                String manuTime = textBoxDeviceManuTime.Text.Trim();
                String[] manuTimeArray = manuTime.Split(':');
                UInt16 manuTime0 = UInt16.Parse(manuTimeArray[0]);
                UInt16 manuTime1 = UInt16.Parse(manuTimeArray[1]);
                // 填生产编号
                UInt16 manuSerNo = UInt16.Parse(textBoxDeviceSerNo.Text.Trim());

                DataUnion commData;

                commData = new DataUnion();
                commData.USHORT16_0 = manuDate0;
                dataList.Add(commData);

                commData = new DataUnion();
                commData.USHORT16_0 = (UInt16)(manuDate1 * 256 + manuDate2);
                dataList.Add(commData);

                commData = new DataUnion();
                // Hour in the high byte and minute in the low byte: 14 and 30 give 14*256+30 =
                // 3614, the word that GET_MODINFO splits back into 14:30.
                commData.USHORT16_0 = (UInt16)(manuTime0 * 256 + manuTime1);
                dataList.Add(commData);

                commData = new DataUnion();
                commData.USHORT16_0 = manuSerNo;
                dataList.Add(commData);

                commService.AddUserRequest(commRequest);
            }
        }
        /// <summary>
        /// Same guard as the other readers, then a full refresh that queues the same thirteen reads
        /// as the refresh-all button.
        /// </summary>
        private void buttonGetChnlParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
                RefreshDeviceParams();
        }

        /// <summary>
        /// Ends the session from the UI. The service is asked to stop, buttons and progress bar
        /// return to idle, and both commService and deviceCommParams are cleared. Clearing
        /// commService is what makes IsRunning false, which the click handlers and the delayed
        /// timer handlers check before queuing anything more.
        /// </summary>
        public void Stop()
        {
            if (commService != null)
            {
                //请求线程停止
                commService.RequestStop();
            }
            //准备下一个线程

            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            deviceCommParams = null;
            progressBar.Style = ProgressBarStyle.Blocks;
            commService = null;
        }

        /// <summary>
        /// Reports only whether a service object exists; it does not check whether the worker
        /// thread is still alive.
        /// </summary>
        public Boolean IsRunning()
        {
            if (commService != null)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Win32 GetFocus returns the handle of the window with keyboard focus for the calling
        /// thread's message queue, or a zero handle when there is none.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        internal static extern IntPtr GetFocus();

        /// <summary>
        /// Maps the focused window handle back to its WinForms Control. A zero handle gives null,
        /// and Control.FromHandle also returns null for a handle that belongs to no WinForms
        /// control.
        /// </summary>
        private Control GetFocusedControl()
        {
            Control focusedControl = null;
            // To get hold of the focused control:
            IntPtr focusedHandle = GetFocus();
            if (focusedHandle != IntPtr.Zero)
                focusedControl = Control.FromHandle(focusedHandle);
            return focusedControl;
        }
        /// <summary>
        /// Queues both the raw and the calibrated readings, which fill the two columns of measured
        /// values.
        /// </summary>
        private void buttonGetMSV_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                GetMSV();
                GetMSVCalibed();
            }
        }

        /// <summary>
        /// Measured-value reads go through AddCommonRequest, while the configuration reads use
        /// AddUserRequest.
        /// </summary>
        private void GetMSV()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiGasCDF.GET_MSV;
            commService.AddCommonRequest(commRequest);
        }

        private void GetMSVCalibed()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiGasCDF.GET_MSV_CALIBED;
            commService.AddCommonRequest(commRequest);
        }

        /// <summary>
        /// Guarded full refresh of everything RefreshDeviceParams covers.
        /// </summary>
        private void buttonRefreshAllParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
                RefreshDeviceParams();
        }

        /// <summary>
        /// Guarded unlock; its response case refreshes the whole panel afterwards.
        /// </summary>
        private void buttonUnlock_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
                SetDebugEnablePassword();

        }

        /// <summary>
        /// Sends the two password words from DigiGasCDFDataModel as the request data, PASSWORD1
        /// first and PASSWORD2 second.
        /// </summary>
        private void SetDebugEnablePassword()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiGasCDF.SET_DEBUGENABLE_PASSWORD;
            IList<DataUnion> dataList = commRequest.data;
            DataUnion commData;
            commData = new DataUnion();
            commData.USHORT16_0 = DigiGasCDFDataModel.DEBUGENABLE_PASSWORD1;
            dataList.Add(commData);
            commData = new DataUnion();
            commData.USHORT16_0 = DigiGasCDFDataModel.DEBUGENABLE_PASSWORD2;
            dataList.Add(commData);
            commService.AddUserRequest(commRequest);
        }

        private void buttonGetSensorFactoryConfig_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
                GetSensorFactoryConfig();
        }

        /// <summary>
        /// Reads the whole factory block; GET_SENSORFACTORYCONFIG updates the sensor type and both
        /// offset boxes without any focus check.
        /// </summary>
        private void GetSensorFactoryConfig()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiGasCDF.GET_SENSORFACTORYCONFIG;
            commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Queued through AddCommonRequest. Its reply goes to the GASOFSETINTERNAL case, which
        /// leaves the offset boxes alone while the user is typing in them.
        /// </summary>
        private void GetSensorFactoryConfigGasOffsetInternal()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiGasCDF.GET_SENSORFACTORYCONFIG_GASOFSETINTERNAL;
            commService.AddCommonRequest(commRequest);
        }

        private void buttonSetSensorFactoryConfig_Click(object sender, EventArgs e)
        {
            SetSensorFactoryConfig();
        }

        /// <summary>
        /// Sends the sensor type and then the internal gas offset. The offset text goes through
        /// int.Parse outside any try, so non-numeric input throws out of the click handler. Numeric
        /// values are cast to ushort, which keeps the low 16 bits in the default unchecked context:
        /// -1 is sent as 65535 and 70000 as 4464.
        /// </summary>
        private void SetSensorFactoryConfig()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                CommRequest commRequest = new CommRequest();
                commRequest.command = (int)ENUM_COMMAND_DigiGasCDF.SET_SENSORFACTORYCONFIG;
                IList<DataUnion> dataList = commRequest.data;
                if (comboBoxSensorType.SelectedValue == null)
                {
                    MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                    return;
                }
                DataUnion commData;
                commData = new DataUnion();
                commData.USHORT16_0 = (ushort)(int)comboBoxSensorType.SelectedValue;
                dataList.Add(commData);
                commData = new DataUnion();
                commData.USHORT16_0 = (ushort)(int.Parse(textBoxGasOffsetInternal.Text.Trim()));
                dataList.Add(commData);
                commService.AddUserRequest(commRequest);
            }
        }

        private void buttonSetSensorUserConfig_Click(object sender, EventArgs e)
        {
            SetSensorUserConfig();
        }

        /// <summary>
        /// Validates three offsets, then sends five registers: temperature unit, CO2 offset,
        /// temperature offset, humidity offset, float byte order. Each offset is typed in display
        /// units and checked against its MIN and MAX constants divided by 100, since the constants
        /// are in hundredths. It is then multiplied by 100 and rounded to a whole register value.
        /// </summary>
        private void SetSensorUserConfig()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                float sensorValFCO2Offset;
                try
                {
                    sensorValFCO2Offset = float.Parse(textBoxCO2Offset.Text.Trim());
                    // Both bounds are inclusive: a value exactly at MIN/100 or MAX/100 passes.
                    // Parse errors and range errors show different messages.
                    if (sensorValFCO2Offset < (float)(DigiGasCDFDataModel.CONST_CO2OFFSET_MIN / 100d) || sensorValFCO2Offset > (float)(DigiGasCDFDataModel.CONST_CO2OFFSET_MAX / 100d))
                    {
                        // 范围不正确
                        MessageBox.Show(ResourcesDigiGasCDF.ResourceManager.GetString("VALIDATE_CO2OFFSET_RANGE"));
                        return;
                    }
                    // Scaling happens only after the range check. For example, 1.25 becomes 125,
                    // while a value like 0.07 can land slightly off 7 in float arithmetic, which
                    // the Math.Round below corrects.
                    sensorValFCO2Offset = (float)(sensorValFCO2Offset * 100);
                }
                catch (Exception)
                {
                    // 数据输入不正确
                    MessageBox.Show(ResourcesDigiGasCDF.ResourceManager.GetString("VALIDATE_CO2OFFSET_ERROR"));
                    return;
                }
                float sensorValFTempOffset;
                try
                {
                    sensorValFTempOffset = float.Parse(textBoxTempOffset.Text.Trim());
                    if (sensorValFTempOffset < (float)(DigiGasCDFDataModel.CONST_TEMPOFFSET_MIN / 100d) || sensorValFTempOffset > (float)(DigiGasCDFDataModel.CONST_TEMPOFFSET_MAX / 100d))
                    {
                        // 范围不正确
                        MessageBox.Show(ResourcesDigiGasCDF.ResourceManager.GetString("VALIDATE_TEMPOFFSET_RANGE"));
                        return;
                    }
                    sensorValFTempOffset = (float)(sensorValFTempOffset * 100);
                }
                catch (Exception)
                {
                    // 数据输入不正确
                    MessageBox.Show(ResourcesDigiGasCDF.ResourceManager.GetString("VALIDATE_TEMPOFFSET_ERROR"));
                    return;
                }
                float sensorValFHumiOffset;
                try
                {
                    sensorValFHumiOffset = float.Parse(textBoxHumiOffset.Text.Trim());
                    if (sensorValFHumiOffset < (float)(DigiGasCDFDataModel.CONST_HUMIOFFSET_MIN / 100d) || sensorValFHumiOffset > (float)(DigiGasCDFDataModel.CONST_HUMIOFFSET_MAX / 100d))
                    {
                        // 范围不正确
                        MessageBox.Show(ResourcesDigiGasCDF.ResourceManager.GetString("VALIDATE_HUMIOFFSET_RANGE"));
                        return;
                    }
                    sensorValFHumiOffset = (float)(sensorValFHumiOffset * 100);
                }
                catch (Exception)
                {
                    // 数据输入不正确
                    MessageBox.Show(ResourcesDigiGasCDF.ResourceManager.GetString("VALIDATE_HUMIOFFSET_ERROR"));
                    return;
                }

                // Checked after the offsets, so an empty unit or byte-order box is reported only
                // once all three offsets are valid.
                if (comboBoxTempUnit.SelectedValue == null || comboBoxFloatByteOrder.SelectedValue == null)
                {
                    MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                    return;
                }
                CommRequest commRequest = new CommRequest();
                commRequest.command = (int)ENUM_COMMAND_DigiGasCDF.SET_SENSORUSERCONFIG;
                IList<DataUnion> dataList = commRequest.data;
                DataUnion commData;
                commData = new DataUnion();
                commData.USHORT16_0 = (ushort)(int)comboBoxTempUnit.SelectedValue;
                dataList.Add(commData);
                commData = new DataUnion();
                // Math.Round rounds midpoints to even by default. Casting through short lets a
                // negative offset become its two's-complement register, so -50 is sent as 65486,
                // which GET_SENSORUSERCONFIG turns back into -0.5.
                commData.USHORT16_0 = (ushort)(short)Math.Round(sensorValFCO2Offset);
                dataList.Add(commData);
                commData = new DataUnion();
                commData.USHORT16_0 = (ushort)(short)Math.Round(sensorValFTempOffset);
                dataList.Add(commData);
                commData = new DataUnion();
                commData.USHORT16_0 = (ushort)(short)Math.Round(sensorValFHumiOffset);
                dataList.Add(commData);
                commData = new DataUnion();
                commData.USHORT16_0 = (ushort)(int)comboBoxFloatByteOrder.SelectedValue;
                dataList.Add(commData);
                commService.AddUserRequest(commRequest);
            }
        }
        private void ButtonGetSN_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
                GetSN();
        }

        /// <summary>
        /// Reads the user tag, which GET_USERTAG shows as eight characters in textBoxSN.
        /// </summary>
        private void GetSN()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiGasCDF.GET_USERTAG;
            commService.AddUserRequest(commRequest);
        }

        private void ButtonSetSN_Click(object sender, EventArgs e)
        {
            SetSN();
        }

        /// <summary>
        /// Requires exactly eight UTF-16 characters. Any other length shows VALIDATE_USERTAG_FAIL
        /// and queues nothing.
        /// </summary>
        private void SetSN()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                char[] tmpChar;
                short[] convertedInput = new Int16[4];
                String inputString = textBoxSN.Text;
                if (inputString.Length != 8)
                {
                    MessageBox.Show(Resources.ResourceManager.GetString("VALIDATE_USERTAG_FAIL"));
                }
                else
                {
                    tmpChar = inputString.ToCharArray();
                    // Each pair of characters becomes one register, with the first character in
                    // the high byte: 'A' and 'B' (65, 66) give 65*256+66 = 16706. The byte cast
                    // keeps only the low eight bits of each char, so characters above 255 are not
                    // sent intact.
                    convertedInput[0] = (short)(((byte)tmpChar[0]) * 256 + ((byte)tmpChar[1]));
                    convertedInput[1] = (short)(((byte)tmpChar[2]) * 256 + ((byte)tmpChar[3]));
                    convertedInput[2] = (short)(((byte)tmpChar[4]) * 256 + ((byte)tmpChar[5]));
                    convertedInput[3] = (short)(((byte)tmpChar[6]) * 256 + ((byte)tmpChar[7]));
                    CommRequest commRequest = new CommRequest();
                    commRequest.command = (int)ENUM_COMMAND_DigiGasCDF.SET_USERTAG;
                    IList<DataUnion> dataList = commRequest.data;
                    DataUnion commData;
                    // Four registers go out in text order, matching the four that GET_USERTAG
                    // splits back into eight characters.
                    for (int i = 0; i < 4; ++i)
                    {
                        commData = new DataUnion();
                        commData.USHORT16_0 = (UInt16)convertedInput[i];
                        dataList.Add(commData);
                    }
                    commService.AddUserRequest(commRequest);
                }
            }
        }

        private void buttonGetSensorUserConfig_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
                GetSensorUserConfig();
        }

        /// <summary>
        /// Reads the user configuration, decoded in GET_SENSORUSERCONFIG together with the unit
        /// labels.
        /// </summary>
        private void GetSensorUserConfig()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiGasCDF.GET_SENSORUSERCONFIG;
            commService.AddUserRequest(commRequest);
        }

        private void ButtonGetAutoCalib_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
                GetAutoCalib();
        }

        /// <summary>
        /// Reads the auto-calibration setting, which is selected in comboBoxAutoCalib by value.
        /// </summary>
        private void GetAutoCalib()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiGasCDF.GET_AUTOCALIB;
            commService.AddUserRequest(commRequest);
        }

        private void ButtonSetAutoCalib_Click(object sender, EventArgs e)
        {
            SetAutoCalib();
        }

        /// <summary>
        /// Sends the selected auto-calibration code, then starts a wait of delayedRequestTime
        /// milliseconds. The set button stays disabled until the wait ends, so only one
        /// auto-calibration timer exists at a time.
        /// </summary>
        private void SetAutoCalib()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                CommRequest commRequest = new CommRequest();
                commRequest.command = (int)ENUM_COMMAND_DigiGasCDF.SET_AUTOCALIB;
                IList<DataUnion> dataList = commRequest.data;
                if (comboBoxAutoCalib.SelectedValue == null)
                {
                    MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                    return;
                }
                DataUnion commData;
                commData = new DataUnion();
                commData.USHORT16_0 = (ushort)(int)comboBoxAutoCalib.SelectedValue;
                dataList.Add(commData);
                commService.AddUserRequest(commRequest);

                // A new Timer is created for each write. AutoReset defaults to true, so the timer
                // would keep firing; the Elapsed handler stops it itself.
                timerDelayedRequestAutoCalib = new System.Timers.Timer(delayedRequestTime);//实例化Timer类，设置间隔时间
                // Elapsed is raised on the UI thread, where the button and the request queue belong.
                timerDelayedRequestAutoCalib.SynchronizingObject = this;
                timerDelayedRequestAutoCalib.Elapsed += new ElapsedEventHandler(DelayedRequestAutoCalib);//到达时间的时候执行事件
                timerDelayedRequestAutoCalib.Enabled = true;//是否执行System.Timers.Timer.Elapsed事件
                // Re-enabled only by DelayedRequestAutoCalib, so a second write cannot overwrite
                // the timer field while this one is pending.
                buttonSetAutoCalib.Enabled = false;
            }
        }
        /// <summary>
        /// Runs on the UI thread because SynchronizingObject is set. It stops and drops the timer
        /// first so the interval does not fire again, re-enables the button, and asks for the async
        /// result only if the session is still open, since after Stop commService is null.
        /// </summary>
        private void DelayedRequestAutoCalib(object source, ElapsedEventArgs e)
        {
            timerDelayedRequestAutoCalib.Enabled = false;//是否执行System.Timers.Timer.Elapsed事件
            timerDelayedRequestAutoCalib.Stop();
            timerDelayedRequestAutoCalib = null;
            buttonSetAutoCalib.Enabled = true;

            if (IsRunning())
                GetAsyncOpResult();
        }

        /// <summary>
        /// One read for all four asynchronous outcomes; the reply updates every result label at
        /// once.
        /// </summary>
        private void GetAsyncOpResult()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiGasCDF.GET_ASYNCOP_RESULT;
            commService.AddUserRequest(commRequest);
        }

        private void ButtonSetForceCalib_Click(object sender, EventArgs e)
        {
            SetForceCalib();
        }

        /// <summary>
        /// Writes the fixed value 0xffff through the same path as a normal forced calibration, so
        /// it also starts the delay timer and disables both force-calibration buttons.
        /// </summary>
        private void ButtonResetForceCalib_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
                SetForceCalibDirectValue(0xffff);
        }

        /// <summary>
        /// Accepts 0 to 100 inclusive in display units, then sends the value times 100, rounded, so
        /// 40.5 becomes 4050. The range check comes before scaling, so the largest register sent
        /// this way is 10000.
        /// </summary>
        private void SetForceCalib()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                float fValue;
                try
                {
                    fValue = float.Parse(textBoxForceCalib.Text.Trim());
                    if (fValue < 0 || fValue > 100)
                    {
                        // 范围不正确
                        MessageBox.Show(ResourcesDigiGasCDF.ResourceManager.GetString("VALIDATE_FORCECALIB_RANGE"));
                        return;
                    }
                }
                catch (Exception)
                {
                    // 数据输入不正确
                    MessageBox.Show(ResourcesDigiGasCDF.ResourceManager.GetString("VALIDATE_FORCECALIB_ERROR"));
                    return;
                }
                fValue = (float)(fValue * 100);
                SetForceCalibDirectValue((ushort)Math.Round(fValue));
            }
        }

        /// <summary>
        /// Shared by the set and reset buttons. It sends one register, starts the timer and
        /// disables both buttons, because either button would otherwise create a second timer in
        /// the same field.
        /// </summary>
        private void SetForceCalibDirectValue(ushort value)
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiGasCDF.SET_FORCECALIB;
            IList<DataUnion> dataList = commRequest.data;
            DataUnion commData;
            commData = new DataUnion();
            commData.USHORT16_0 = value;
            dataList.Add(commData);
            commService.AddUserRequest(commRequest);

            timerDelayedRequestForceCalib = new System.Timers.Timer(delayedRequestTime);//实例化Timer类，设置间隔时间
            timerDelayedRequestForceCalib.SynchronizingObject = this;
            timerDelayedRequestForceCalib.Elapsed += new ElapsedEventHandler(DelayedRequestForceCalib);//到达时间的时候执行事件
            timerDelayedRequestForceCalib.Enabled = true;//是否执行System.Timers.Timer.Elapsed事件
            buttonSetForceCalib.Enabled = false;
            buttonResetForceCalib.Enabled = false;
        }
        /// <summary>
        /// Besides the async result, it also reads back the calibration point, because the
        /// SET_FORCECALIB response case does not queue that read.
        /// </summary>
        private void DelayedRequestForceCalib(object source, ElapsedEventArgs e)
        {
            timerDelayedRequestForceCalib.Enabled = false;//是否执行System.Timers.Timer.Elapsed事件
            timerDelayedRequestForceCalib.Stop();
            timerDelayedRequestForceCalib = null;
            buttonSetForceCalib.Enabled = true;
            buttonResetForceCalib.Enabled = true;

            if (IsRunning())
            {
                GetAsyncOpResult();
                GetForceCalib();
            }
        }
        private void ButtonGetForceCalib_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
                GetForceCalib();
        }

        /// <summary>
        /// Reads the calibration point, shown divided by 100 in textBoxForceCalib.
        /// </summary>
        private void GetForceCalib()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiGasCDF.GET_FORCECALIB;
            commService.AddUserRequest(commRequest);
        }

        private void ButtonGetGasType_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
                GetGasType();
        }

        /// <summary>
        /// Reads the gas type, selected in comboBoxGasType by value.
        /// </summary>
        private void GetGasType()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiGasCDF.GET_GASTYPE;
            commService.AddUserRequest(commRequest);
        }

        private void ButtonGetFilterType_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
                GetFilterType();
        }

        /// <summary>
        /// Reads the filter type, selected in comboBoxFilterType by value.
        /// </summary>
        private void GetFilterType()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiGasCDF.GET_FILTERTYPE;
            commService.AddUserRequest(commRequest);
        }
        private void ButtonSetGasType_Click(object sender, EventArgs e)
        {
            SetGasType();
        }

        /// <summary>
        /// Same write-then-wait pattern as SetAutoCalib, with its own timer field and button, so a
        /// gas-type wait and an auto-calibration wait can run side by side.
        /// </summary>
        private void SetGasType()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                CommRequest commRequest = new CommRequest();
                commRequest.command = (int)ENUM_COMMAND_DigiGasCDF.SET_GASTYPE;
                IList<DataUnion> dataList = commRequest.data;
                if (comboBoxGasType.SelectedValue == null)
                {
                    MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                    return;
                }
                DataUnion commData;
                commData = new DataUnion();
                commData.USHORT16_0 = (ushort)(int)comboBoxGasType.SelectedValue;
                dataList.Add(commData);
                commService.AddUserRequest(commRequest);

                timerDelayedRequestSetGasType = new System.Timers.Timer(delayedRequestTime);//实例化Timer类，设置间隔时间
                timerDelayedRequestSetGasType.SynchronizingObject = this;
                timerDelayedRequestSetGasType.Elapsed += new ElapsedEventHandler(DelayedRequestSetGasType);//到达时间的时候执行事件
                timerDelayedRequestSetGasType.Enabled = true;//是否执行System.Timers.Timer.Elapsed事件
                buttonSetGasType.Enabled = false;
            }
        }
        /// <summary>
        /// Stops and clears the gas-type timer, re-enables its button, and fetches the shared async
        /// result if the session is still open.
        /// </summary>
        private void DelayedRequestSetGasType(object source, ElapsedEventArgs e)
        {
            timerDelayedRequestSetGasType.Enabled = false;//是否执行System.Timers.Timer.Elapsed事件
            timerDelayedRequestSetGasType.Stop();
            timerDelayedRequestSetGasType = null;
            buttonSetGasType.Enabled = true;

            if (IsRunning())
                GetAsyncOpResult();
        }

        private void ButtonSetFilterType_Click(object sender, EventArgs e)
        {
            SetFilterType();
        }

        /// <summary>
        /// Same write-then-wait pattern for the filter type, using the filter timer field and
        /// button.
        /// </summary>
        private void SetFilterType()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                CommRequest commRequest = new CommRequest();
                commRequest.command = (int)ENUM_COMMAND_DigiGasCDF.SET_FILTERTYPE;
                IList<DataUnion> dataList = commRequest.data;
                if (comboBoxFilterType.SelectedValue == null)
                {
                    MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                    return;
                }
                DataUnion commData;
                commData = new DataUnion();
                commData.USHORT16_0 = (ushort)(int)comboBoxFilterType.SelectedValue;
                dataList.Add(commData);
                commService.AddUserRequest(commRequest);

                timerDelayedRequestSetFilterType = new System.Timers.Timer(delayedRequestTime);//实例化Timer类，设置间隔时间
                timerDelayedRequestSetFilterType.SynchronizingObject = this;
                timerDelayedRequestSetFilterType.Elapsed += new ElapsedEventHandler(DelayedRequestSetFilterType);//到达时间的时候执行事件
                timerDelayedRequestSetFilterType.Enabled = true;//是否执行System.Timers.Timer.Elapsed事件
                buttonSetFilterType.Enabled = false;
            }
        }
        /// <summary>
        /// Stops and clears the filter timer, re-enables its button, and fetches the shared async
        /// result if the session is still open.
        /// </summary>
        private void DelayedRequestSetFilterType(object source, ElapsedEventArgs e)
        {
            timerDelayedRequestSetFilterType.Enabled = false;//是否执行System.Timers.Timer.Elapsed事件
            timerDelayedRequestSetFilterType.Stop();
            timerDelayedRequestSetFilterType = null;
            buttonSetFilterType.Enabled = true;

            if (IsRunning())
                GetAsyncOpResult();
        }

        private void ButtonGetAsyncOpSelfTestResult_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
                GetAsyncOpSelfTest();
        }

        /// <summary>
        /// Queued by the refresh, the set response, the timer and the get button; the reply is
        /// decoded in the GET_ASYNCOP_SELFTEST case.
        /// </summary>
        private void GetAsyncOpSelfTest()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiGasCDF.GET_ASYNCOP_SELFTEST;
            commService.AddUserRequest(commRequest);
        }

        private void ButtonSetAsyncOpSelfTest_Click(object sender, EventArgs e)
        {
            SetAsyncOpSelfTest();
        }

        /// <summary>
        /// Starts a self test by writing a single zero register, then waits delayedRequestTime
        /// before reading the result. Unlike the calibration timers, this one reads the self-test
        /// word rather than GET_ASYNCOP_RESULT.
        /// </summary>
        private void SetAsyncOpSelfTest()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                CommRequest commRequest = new CommRequest();
                commRequest.command = (int)ENUM_COMMAND_DigiGasCDF.SET_ASYNCOP_SELFTEST;
                IList<DataUnion> dataList = commRequest.data;
                DataUnion commData;
                commData = new DataUnion();
                commData.USHORT16_0 = (ushort)0;
                dataList.Add(commData);
                commService.AddUserRequest(commRequest);

                timerDelayedRequestSelfTest = new System.Timers.Timer(delayedRequestTime);//实例化Timer类，设置间隔时间
                timerDelayedRequestSelfTest.SynchronizingObject = this;
                timerDelayedRequestSelfTest.Elapsed += new ElapsedEventHandler(DelayedRequestSelfTest);//到达时间的时候执行事件
                timerDelayedRequestSelfTest.Enabled = true;//是否执行System.Timers.Timer.Elapsed事件
                buttonSetAsyncOpSelfTest.Enabled = false;
            }
        }
        /// <summary>
        /// Reads the self-test state once after the delay. No further timer is started, so if the
        /// device still reports testing, a newer state needs the get button.
        /// </summary>
        private void DelayedRequestSelfTest(object source, ElapsedEventArgs e)
        {
            timerDelayedRequestSelfTest.Enabled = false;//是否执行System.Timers.Timer.Elapsed事件
            timerDelayedRequestSelfTest.Stop();
            timerDelayedRequestSelfTest = null;
            buttonSetAsyncOpSelfTest.Enabled = true;

            if (IsRunning())
                GetAsyncOpSelfTest();
        }

        #endregion
    }
}
