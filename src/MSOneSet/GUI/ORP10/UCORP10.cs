/*
 * Lets a user read and change the settings of an ORP10 device over a serial link. UCORP10_Load
 * binds the combo boxes to lists from ORP10DataModel. buttonStartComm_Click starts a
 * CommSrviceORP10 worker thread, and each button then builds a CommRequest and queues it on that
 * service. Replies come back on the worker thread through MessageSend, are passed to the UI thread
 * by Invoke, and are dispatched in Message by command code to fill controls and the status box.
 * Every set reply, success or failure, queues a read of the same setting, so the screen shows what
 * the device now holds. A non-null commService is the only sign that communication is running, and
 * Stop clears it together with deviceCommParams.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Drawing;
using Com.DrasaRen.MSOneSet.Common;
using System.Threading;

namespace Com.DrasaRen.MSOneSet.GUI.ORP10
{
    /// <summary>
    /// ORP10配置软件界面
    /// </summary>
    public partial class UCORP10 : System.Windows.Forms.UserControl, ICommController
    {
        /// <summary>
        /// Signature of Message, wrapped in a delegate so Control.Invoke can run it on the UI
        /// thread with the worker's event args.
        /// </summary>
        public delegate void MessageHandler(MessageEventArgs e);
        /// <summary>
        /// Gate for the four DAC calibration spinners. While false, their ValueChanged handlers
        /// send nothing. It is cleared while a GET_DACCALIB reply writes values into the spinners,
        /// and after each spinner sends a set. It is turned back on by a successful SET_DACCALIB
        /// reply or by a completed GET_DACCALIB reply.
        /// </summary>
        private bool IsSpinProcessed = true;

        /// <summary>
        /// Builds the controls only; data binding and the first enabled and visible states are
        /// applied later in UCORP10_Load.
        /// </summary>
        public UCORP10()
        {
            InitializeComponent();
        }

        /// 初始化界面
        private void UCORP10_Load(object sender, EventArgs e)
        {
            // DisplayMember shows each item's Name, while SelectedValue yields its Value, the code
            // that the set handlers write to the device and that the get replies select by.
            // Protocol and baud rate keep the first list item selected after binding, because only
            // the later combos are cleared.
            this.comboBoxUsartProtocol.DataSource = ORP10DataModel.commProtocol;
            this.comboBoxUsartProtocol.DisplayMember = "Name";
            this.comboBoxUsartProtocol.ValueMember = "Value";

            this.comboBoxUsartBaudrate.DataSource = ORP10DataModel.commBaudrate;
            this.comboBoxUsartBaudrate.DisplayMember = "Name";
            this.comboBoxUsartBaudrate.ValueMember = "Value";
            this.comboBoxUsartDataBits.DataSource = ORP10DataModel.commDatabits;
            this.comboBoxUsartDataBits.DisplayMember = "Name";
            this.comboBoxUsartDataBits.ValueMember = "Value";
            // Clearing the selection makes SelectedValue null until a device read fills it, so the
            // null checks in the set handlers refuse to send a value that was never read or
            // chosen.
            this.comboBoxUsartDataBits.SelectedIndex = -1;
            this.comboBoxUsartParity.DataSource = ORP10DataModel.commParity;
            this.comboBoxUsartParity.DisplayMember = "Name";
            this.comboBoxUsartParity.ValueMember = "Value";
            this.comboBoxUsartParity.SelectedIndex = -1;
            this.comboBoxUsartStopBits.DataSource = ORP10DataModel.commStopbits;
            this.comboBoxUsartStopBits.DisplayMember = "Name";
            this.comboBoxUsartStopBits.ValueMember = "Value";
            this.comboBoxUsartStopBits.SelectedIndex = -1;

            // The three factory combos, sensor type, output type and range, are cleared in the
            // same way, so buttonSetAll1_Click only sends the values that have a selection.
            this.comboBoxSensorType.DataSource = ORP10DataModel.sensorType;
            this.comboBoxSensorType.DisplayMember = "Name";
            this.comboBoxSensorType.ValueMember = "Value";
            this.comboBoxSensorType.SelectedIndex = -1;

            this.comboBoxOutputType.DataSource = ORP10DataModel.outputType;
            this.comboBoxOutputType.DisplayMember = "Name";
            this.comboBoxOutputType.ValueMember = "Value";
            this.comboBoxOutputType.SelectedIndex = -1;

            this.comboBoxMSUpperRange.DataSource = ORP10DataModel.msUpperRange;
            this.comboBoxMSUpperRange.DisplayMember = "Name";
            this.comboBoxMSUpperRange.ValueMember = "Value";
            this.comboBoxMSUpperRange.SelectedIndex = -1;

            // The temperature compensation combo is bound like the others. Its reply handler
            // selects by the code read from the device.
            this.comboBoxTempCompensate.DataSource = ORP10DataModel.tempCompensateEnable;
            this.comboBoxTempCompensate.DisplayMember = "Name";
            this.comboBoxTempCompensate.ValueMember = "Value";
            this.comboBoxTempCompensate.SelectedIndex = -1;

            // Only Start is usable before communication begins; buttonStartComm_Click and Stop
            // swap these two states.
            this.buttonStartComm.Enabled = true;
            this.buttonStopComm.Enabled = false;
            // The designer gives the bar Marquee style, so it is reset to Blocks here. Marquee is
            // used again only while communication runs.
            this.progressBar.Style = ProgressBarStyle.Blocks;

            // The factory settings group starts hidden. Its handlers still queue requests whenever
            // their buttons are clicked.
            groupBoxFactoryConfig.Visible = false;
            // Manufacture date, time and serial are shown read-only, and the fill and set buttons
            // are hidden, so module info can be read but not written from this screen by default.
            this.textBoxDeviceManuDate.Enabled = false;
            this.textBoxDeviceManuTime.Enabled = false;
            this.textBoxDeviceSerNo.Enabled = false;
            this.buttonFillModInfo.Visible = false;
            this.buttonSetModInfo.Visible = false;

            // The order VLOT, VHIT, ILOT, IHIT is the order the GET_DACCALIB handler relies on:
            // reply item i is written to arrayNudDacCalib[i]. Reordering this array would put
            // device values into the wrong spinners.
            this.arrayNudDacCalib = new NumericUpDown[] { this.nudVLOT, this.nudVHIT, this.nudILOT, this.nudIHIT };
            // All four spinners start disabled. A GET_OUTPUTTYPE reply later enables the voltage
            // or current pair that matches the device's output type.
            for (int i = 0; i < arrayNudDacCalib.Length; i++)
            {
                this.arrayNudDacCalib[i].Enabled = false;
            }
        }

         /// <summary>
         /// Holds the connection settings used to build the service. buttonStartComm_Click assigns
         /// it directly, and Stop sets it to null so the next start asks for parameters again.
         /// </summary>
         public DeviceCommParams deviceCommParams = null;
        /// <summary>
        /// The setter also rewrites the parameter text box. It needs a non-null value, because
        /// setCommParams reads its fields at once.
        /// </summary>
        public DeviceCommParams DeviceCommParams
        {
            get { return deviceCommParams; }
            set { deviceCommParams = value; this.setCommParams(); }
        }

        /// 开始通信
        private void buttonStartComm_Click(object sender, EventArgs e)
        {
            //尚未指定，设备地址、参数
            if (this.deviceCommParams == null)
            {
                //提示指定
                FormDeviceCommParams f = new FormDeviceCommParams();
                // The dialog opens only when no parameters are set yet. Cancelling returns before
                // any service or thread is created, so the buttons keep their stopped state.
                if (f.ShowDialog() == DialogResult.OK)
                {
                    // Takes the dialog's parameters and shows them in the read-only text box
                    // before the service is built from them.
                    deviceCommParams = f.deviceCommParams;
                    setCommParams();
                }
                else
                {
                    //退出
                    return;
                }
            }

            //开始通信线程
            commService = new CommSrviceORP10(deviceCommParams);
            //注册事件
            commService.MessageSend += new CommSrviceORP10.MessageEventHandler(_subthread_MessageSend);
            //通信线程：启动
            Thread workerA = new Thread(new ThreadStart(commService.DoWork));
            // The thread name only labels the worker; the service's DoWork loop runs on it until
            // RequestStop is called from Stop.
            workerA.Name = "CommServiceORP10";
            workerA.Start();
            // Busy-loops on the UI thread until the worker thread reports it has started. Only
            // then are the unlock and read requests below queued.
            do
            {
            }
            while (!workerA.IsAlive);

            // The unlock request is queued before the reads. Its reply runs RefreshDeviceParams
            // again, so every setting in the refresh set is requested twice after a start: once
            // here and once after unlock.
            SetDebugEnablePassword();

            //获取所有参数值并显示
            RefreshDeviceParams();

            //更新指示
            this.buttonStartComm.Enabled = false;
            // The buttons are swapped only after all requests are queued; replies may already be
            // arriving through Invoke by then.
            this.buttonStopComm.Enabled = true;
            //开始动画
            this.progressBar.Style = ProgressBarStyle.Marquee;
        }

        /// 刷新设备参数
        private void RefreshDeviceParams()
        {
            // Queues eight reads: module info, identification, serial settings, live measurement,
            // temperature compensation and the three calibration points. Sensor type, output type,
            // range, DAC calibration and DAC mode are not included and are read only from their
            // own buttons or after a set. This method does not check IsRunning, so callers must
            // have a live commService.
            GetModInfo();
            GetDeviceInfo();
            GetUsart();
            GetMSV();
            GetTempCompensateEnable();
            GetCalibPH4();
            GetCalibPH7();
            GetCalibPH10();
        }

        /// 停止通信
        private void buttonStopComm_Click(object sender, EventArgs e)
        {
            // Every stop goes through Stop, which also resets the buttons and forgets the
            // connection parameters.
            this.Stop();
        }

        /// 辅助线程发送消息
        void _subthread_MessageSend(object sender, MessageEventArgs e)
        {
            // Runs on the worker thread. Invoke blocks until Message finishes on the UI thread, so
            // the worker handles one reply at a time. Any exception from Invoke or from Message
            // itself is caught and dropped here, so a failing reply handler never reaches the
            // worker thread.
            try
            {
                //测试辅助线程是否能向主线程发消息
                UCORP10.MessageHandler _handler = new MessageHandler(Message);
                this.Invoke(_handler, new object[] { e });
            }
            catch (Exception)
            {

            }
        }

        /// 设置窗口文本
        private void SetCurrentStatus(string message)
        {
            // Each status line starts with the local time in the default DateTime format, followed
            // by ": " and the message.
            this.textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
        }

        #region 响应消息处理

        /// 响应消息处理
        public void Message(MessageEventArgs e)
        {
            // Sets the status box color from errorCode before the switch, red for a nonzero code
            // and light green for zero, so even a reply with an unknown command changes the color.
            CommResponse response = e.commRespose;
            // The raw command code is cast to the enum; a code with no case below falls to default
            // and only the color changes.
            ENUM_COMMAND_ORP10 command = (ENUM_COMMAND_ORP10)response.command;
            if (response.errorCode != 0)
            {
                this.textBoxCurrentStatus.BackColor = System.Drawing.Color.Red;
            }
            else
            {
                this.textBoxCurrentStatus.BackColor = System.Drawing.Color.LightGreen;
            }
            short temperature, ph, rawAD;
            string message, messageDetail;

            ushort configTempCompensate;


            ushort sensorType;
            ushort outputType;
            int phRange;

            ushort factoryRawAD;   //工厂PH原始AD
            short engCalibPH4;    //PH之校准4.00数据
            short engCalibPH7;    //PH之校准7.00数据
            short engCalibPH10;    //PH之校准10.00数据

            // Get cases update their controls only when errorCode is zero. Set cases report the
            // outcome, with a message box for most of them, and then queue a fresh read.
            switch (command)
            {
                // Expects at least three data words: temperature, the ORP value and the raw AD
                // reading, in that order.
                case ENUM_COMMAND_ORP10.GET_MEASVALUE:
                    if (response.errorCode != 0)
                    {
                        SetCurrentStatus("读取测量值失败" + "\t" + response.errorText);
                    }
                    else
                    {
                        //处理返回的测量值
                        temperature = response.data[0].SHORT16_0;
                        // Temperature comes in hundredths. For example, 2534 / 100.00 gives 25.34,
                        // shown next to the ℃ label.
                        this.textBoxMSVTemp.Text = (temperature / 100.00).ToString();
                        ph = response.data[1].SHORT16_0;
                        // Dividing by 1.0 only turns the short into a double; the number shown is
                        // unchanged. For example, 215 is shown as "215" beside the mV label.
                        this.textBoxMSVSM.Text = (ph / 1.0).ToString();
                        rawAD = response.data[2].SHORT16_0;
                        // Shares textBoxPHRawAD with the GET_FACTORYRAWAD reply, so whichever
                        // reply arrives last sets the text.
                        this.textBoxPHRawAD.Text = rawAD.ToString();
                        SetCurrentStatus("读取测量值成功" + "\t" + response.errorText);
                    }
                    break;

                case ENUM_COMMAND_ORP10.GET_TEMPCOMPENSATE:
                    if (response.errorCode != 0)
                    {
                        SetCurrentStatus("读取配置参数失败" + "\t" + response.errorText);
                    }
                    else
                    {
                        configTempCompensate = response.data[0].USHORT16_0;
                        // Combo values are boxed ints, so the code is widened to int to match. A
                        // code missing from the list leaves the combo with no selection, which
                        // later stops the set button from sending.
                        this.comboBoxTempCompensate.SelectedValue = (int)configTempCompensate;
                        SetCurrentStatus("读取配置参数成功" + "\t" + response.errorText);
                    }
                    break;
                case ENUM_COMMAND_ORP10.SET_TEMPCOMPENSATE:
                    if (response.errorCode != 0)
                    {
                        message = "设置配置参数失败" + "\t" + response.errorText;
                        MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }
                    else
                    {
                        messageDetail = "设置配置参数成功" + "\t" + response.errorText;
                        MessageBox.Show(messageDetail);
                        SetCurrentStatus(messageDetail);
                    }
                    // Re-reads the setting whether or not the write succeeded, so the combo shows
                    // the device's actual value.
                    GetTempCompensateEnable();
                    break;
                case ENUM_COMMAND_ORP10.GET_DEVICE_NAMEVERSION:
                    if (response.errorCode != 0)
                    {
                        SetCurrentStatus("读取硬件版本信息失败" + "\t" + response.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取硬件版本信息成功");

                        // The loop indexes by the reply's item count, so the device must return no
                        // more than MBR_DEVICE_NAMEVERSION_NUM words. Only the first four words
                        // are used below.
                        short[] aarry_HW_Version = new short[ORP10DataModel.MBR_DEVICE_NAMEVERSION_NUM];

                        #region 处理返回数据

                        IList<DataUnion> receivedData = response.data;
                        for (int i = 0; i < receivedData.Count; i++)
                        {
                            DataUnion _reData = receivedData[i];
                            aarry_HW_Version[i] = _reData.SHORT16_0;
                        }

                        #endregion

                        //产品类型
                        //硬件版本、子版本号                          
                        //软件版本、子版本号	                       
                        //保留	

                        //设置设备名称，固件版本
                        //根据   ModuleInfo.h 文件中定义：
                        
                        short firstWord = aarry_HW_Version[0];
                        // Word order is product series, product number, then two version words.
                        short secondWord = aarry_HW_Version[1];
                        short thirdWord = aarry_HW_Version[2];
                        short forthWord = aarry_HW_Version[3];

                        string deviceName;
                        // The device is named only when the first word matches the ORP10 series
                        // constant and the second word is 10. Any other pair gives the
                        // unrecognized-device text, but the version numbers are still appended.
                        if (firstWord == ORP10DataModel.MODULEINFO_PRODUCT_SERIES)
                        {
                            switch (secondWord)
                            {
                                case 10:
                                    deviceName = Constant.CONST_DEVICE_ORP10;
                                    break;
                                default:
                                    deviceName = "不可识别的设备";
                                    break;
                            }
                        }
                        else
                        {
                            deviceName = "不可识别的设备";
                        }
                        deviceName += " ";
                        deviceName += "Ver";
                        // Each version word holds major.minor as high and low bytes. For example,
                        // 259 gives 259/256 = 1 and 259%256 = 3, so "1.3". With a fourth word of
                        // 512, the text becomes "<name> Ver1.3 2.0".
                        string versionText = String.Format("{0}.{1}", aarry_HW_Version[2] / 256, aarry_HW_Version[2] % 256);
                        deviceName += versionText;
                        deviceName += " ";
                        versionText = String.Format("{0}.{1}", aarry_HW_Version[3] / 256, aarry_HW_Version[3] % 256);
                        deviceName += versionText;

                        // Every successful identification reply raises the spinner Maximum from
                        // the designer's 1023 to 4095 and the step to 4, whatever name was
                        // decoded. DAC calibration values above 1023 can only be shown after this
                        // reply.
                        for (int i = 0; i < arrayNudDacCalib.Length; i++)
                        {
                            NumericUpDown nud = arrayNudDacCalib[i];
                            nud.Maximum = 4095;
                            nud.Increment = 4;
                        }

                        this.textBoxDeviceInfo.Text = deviceName;
                    }
                    break;
                // Unlock success and failure both lead to a full RefreshDeviceParams, which queues
                // the eight reads again.
                case ENUM_COMMAND_ORP10.SET_DEBUGENABLE_PASSWORD:
                    if (response.errorCode != 0)
                    {
                        message = "设置解锁失败" + "\t" + response.errorText;

                        SetCurrentStatus(message);
                    }
                    else
                    {
                        messageDetail = "设置解锁成功" + "\t" + response.errorText;
                        SetCurrentStatus(messageDetail);
                    }
                    RefreshDeviceParams();
                    break;

                case ENUM_COMMAND_ORP10.GET_MODINFO:
                    if (response.errorCode != 0)
                    {
                        SetCurrentStatus("读取系统信息失败" + "\t" + response.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取系统信息成功");

                        // The array has MBR_D_MODINFO_NUM + 1 slots and is filled by the reply
                        // count; only indices 0 to 3 are shown.
                        short[] arrayModInfo = new short[ORP10DataModel.MBR_D_MODINFO_NUM + 1];

                        #region 处理返回数据

                        IList<DataUnion> receivedData = response.data;
                        for (int i = 0; i < receivedData.Count; i++)
                        {
                            DataUnion _reData = receivedData[i];
                            arrayModInfo[i] = _reData.SHORT16_0;
                        }

                        #endregion

                        // Word 0 is the year. Word 1 packs month in the high byte and day in the
                        // low byte, which is the same packing SetModInfo writes.
                        string pDateString = string.Format("{0}-{1}-{2}",
                          arrayModInfo[0], arrayModInfo[1] / 256, arrayModInfo[1] % 256);
                        this.textBoxDeviceManuDate.Text = pDateString;

                        // Word 2 packs hour and minute. For example, 3614 gives 3614/256 = 14 and
                        // 3614%256 = 30, shown as "14:30".
                        pDateString = string.Format("{0}:{1}",
                         arrayModInfo[2] / 256, arrayModInfo[2] % 256);
                        this.textBoxDeviceManuTime.Text = pDateString;

                        // The serial is cast to ushort so words of 0x8000 and above show as
                        // positive. For example, a short of -1 is shown as 65535.
                        ushort pSerNo = (ushort)arrayModInfo[3];
                        this.textBoxDeviceSerNo.Text = pSerNo.ToString();
                    }
                    break;
                case ENUM_COMMAND_ORP10.SET_MODINFO:
                    if (response.errorCode != 0)
                    {
                        message = "设置系统信息失败" + "\t" + response.errorText;
                        MessageBox.Show(message);
                        this.SetCurrentStatus(message);
                    }
                    else
                    {
                        messageDetail = "设置系统信息成功" + "\t" + response.errorText;
                        MessageBox.Show(messageDetail);
                        this.SetCurrentStatus(messageDetail);
                    }
                    // Re-reads module info after any write attempt, so the boxes show what the
                    // device stored.
                    GetModInfo();
                    break;

                case ENUM_COMMAND_ORP10.GET_USART:
                    if (response.errorCode != 0)
                    {
                        SetCurrentStatus("读取通信配置失败" + "\t" + response.errorText);
                        // This break leaves the whole switch on failure, so the controls keep
                        // their previous values.
                        break;
                    }
                    else
                    {
                        SetCurrentStatus("读取通信配置成功");

                        // Indices 0 to 7 are read below. Slots the reply does not fill stay 0.
                        short[] arrayUsart = new short[ORP10DataModel.MBR_USART_NUM + 1];

                        #region 处理返回数据

                        IList<DataUnion> receivedData = response.data;
                        for (int i = 0; i < receivedData.Count; i++)
                        {
                            DataUnion _reData = receivedData[i];
                            arrayUsart[i] = _reData.SHORT16_0;
                        }

                        #endregion

                        // Field order here (address, baud, protocol, parity, data bits, stop bits,
                        // response delay, output interval) is the same order buttonSetUsart_Click
                        // writes. Changing one side needs the same change on the other.
                        this.textBoxUsartAddress.Text = arrayUsart[0].ToString();
                        this.comboBoxUsartBaudrate.SelectedValue = (int)arrayUsart[1];
                        this.comboBoxUsartProtocol.SelectedValue = (int)arrayUsart[2];
                        this.comboBoxUsartParity.SelectedValue = (int)arrayUsart[3];
                        this.comboBoxUsartDataBits.SelectedValue = (int)arrayUsart[4];
                        this.comboBoxUsartStopBits.SelectedValue = (int)arrayUsart[5];
                        this.textBoxUsartResponseDelay.Text = arrayUsart[6].ToString();
                        this.textBoxUsartActiveOutputInterval.Text = arrayUsart[7].ToString();
                    }
                    break;
                case ENUM_COMMAND_ORP10.SET_USART:
                    if (response.errorCode != 0)
                    {
                        string _message = "设置串口通信参数失败" + "\t" + response.errorText;
                        MessageBox.Show(_message);
                        SetCurrentStatus(_message);
                    }
                    else
                    {
                        string _message = "设置串口通信参数成功" + "\t" + response.errorText;
                        MessageBox.Show(_message);
                        SetCurrentStatus(_message);
                    }
                    // Re-reads the serial settings after the write attempt; the request goes
                    // through the same service and its current connection parameters.
                    GetUsart();
                    break;


                case ENUM_COMMAND_ORP10.GET_SENSORTYPE:
                    if (response.errorCode != 0)
                    {
                        SetCurrentStatus("读取传感器类型失败" + "\t" + response.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取传感器类型成功" + "\t" + response.errorText);
                        sensorType = response.data[0].USHORT16_0;

                        // Selects the combo item whose Value equals the code read; an unknown code
                        // leaves it with no selection.
                        this.comboBoxSensorType.SelectedValue = (int)sensorType;
                    }
                    break;
                case ENUM_COMMAND_ORP10.SET_SENSORTYPE:
                    if (response.errorCode != 0)
                    {
                        message = "设置传感器类型失败" + "\t" + response.errorText;
                        MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }
                    else
                    {
                        messageDetail = "设置传感器类型成功" + "\t" + response.errorText;
                        MessageBox.Show(messageDetail);
                        SetCurrentStatus(messageDetail);
                    }
                    GetSensorType();
                    break;

                case ENUM_COMMAND_ORP10.GET_OUTPUTTYPE:
                    if (response.errorCode != 0)
                    {
                        SetCurrentStatus("读取输出类型失败" + "\t" + response.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取输出类型成功" + "\t" + response.errorText);
                        outputType = response.data[0].USHORT16_0;

                        this.comboBoxOutputType.SelectedValue = (int)outputType;

                        // Voltage output types enable only the voltage spinner pair, and current
                        // types enable only the current pair. Plain RS485 disables all four. Any
                        // other code matches none of the three tests and leaves the spinners as
                        // they were.
                        if (outputType == ORP10DataModel.CONST_OUTPUTTYPE_U || outputType == ORP10DataModel.CONST_OUTPUTTYPE_U_RS485)
                        {
                            this.nudVLOT.Enabled = true;
                            this.nudVHIT.Enabled = true;
                            this.nudILOT.Enabled = false;
                            this.nudIHIT.Enabled = false;
                        }
                        if (outputType == ORP10DataModel.CONST_OUTPUTTYPE_I || outputType == ORP10DataModel.CONST_OUTPUTTYPE_I_RS485)
                        {
                            this.nudVLOT.Enabled = false;
                            this.nudVHIT.Enabled = false;
                            this.nudILOT.Enabled = true;
                            this.nudIHIT.Enabled = true;
                        }
                        if (outputType == ORP10DataModel.CONST_OUTPUTTYPE_RS485 )
                        {
                            this.nudVLOT.Enabled = false;
                            this.nudVHIT.Enabled = false;
                            this.nudILOT.Enabled = false;
                            this.nudIHIT.Enabled = false;
                        }
                    }
                    break;
                case ENUM_COMMAND_ORP10.SET_OUTPUTTYPE:
                    if (response.errorCode != 0)
                    {
                        message = "设置输出类型失败" + "\t" + response.errorText;
                        MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }
                    else
                    {
                        messageDetail = "设置输出类型成功" + "\t" + response.errorText;
                        MessageBox.Show(messageDetail);
                        SetCurrentStatus(messageDetail);
                    }
                    GetOutputType();
                    break;

                case ENUM_COMMAND_ORP10.GET_PHRANGE:
                    if (response.errorCode != 0)
                    {
                        SetCurrentStatus("读取最大含水量失败" + "\t" + response.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取最大含水量成功" + "\t" + response.errorText);
                        phRange = response.data[0].USHORT16_0;

                        // phRange is widened to int to match the boxed combo values; the combo is
                        // the range selector in the factory group.
                        this.comboBoxMSUpperRange.SelectedValue = (int)phRange;
                    }
                    break;
                case ENUM_COMMAND_ORP10.SET_PHRANGE:
                    if (response.errorCode != 0)
                    {
                        message = "设置最大含水量失败" + "\t" + response.errorText;
                        MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }
                    else
                    {
                        messageDetail = "设置最大含水量成功" + "\t" + response.errorText;
                        MessageBox.Show(messageDetail);
                        SetCurrentStatus(messageDetail);
                    }
                    GetMSUpperRange();
                    break;

                case ENUM_COMMAND_ORP10.GET_FACTORYRAWAD:
                    if (response.errorCode != 0)
                    {
                        SetCurrentStatus("读取工厂原始AD失败" + "\t" + response.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取工厂原始AD成功" + "\t" + response.errorText);
                        // Writes the same box as the third word of GET_MEASVALUE.
                        factoryRawAD = response.data[0].USHORT16_0;

                        this.textBoxPHRawAD.Text = factoryRawAD.ToString();
                    }
                    break;

                case ENUM_COMMAND_ORP10.GET_ENGCALIBPH4:
                    if (response.errorCode != 0)
                    {
                        SetCurrentStatus("读取-1.00V校准失败" + "\t" + response.errorText);
                    }
                    else
                    {
                        // The word is reinterpreted as short, so 65531 is shown as -5; this
                        // matches SetPH4, which sends a short's bit pattern.
                        engCalibPH4 = (short)response.data[0].USHORT16_0;

                        this.textBoxCalibPH4.Text = engCalibPH4.ToString();
                        // A value outside the window from FACTORY_AD_PH4_LOW to
                        // FACTORY_AD_PH4_HIGH turns the box yellow; a value inside it turns the
                        // box white. The value itself is shown either way.
                        if (engCalibPH4 > ORP10DataModel.FACTORY_AD_PH4_HIGH || engCalibPH4 < ORP10DataModel.FACTORY_AD_PH4_LOW)
                        {
                            this.textBoxCalibPH4.BackColor = System.Drawing.Color.Yellow;
                        }
                        else
                        {
                            this.textBoxCalibPH4.BackColor = System.Drawing.Color.White;
                        }
                        SetCurrentStatus("读取-1.00V校准成功" + "\t" + response.errorText);
                    }
                    break;
                case ENUM_COMMAND_ORP10.SET_ENGCALIBPH4:
                    if (response.errorCode != 0)
                    {
                        message = "设置-1.00V校准失败" + "\t" + response.errorText;
                        MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }
                    else
                    {
                        messageDetail = "设置-1.00V校准成功" + "\t" + response.errorText;
                        MessageBox.Show(messageDetail);
                        SetCurrentStatus(messageDetail);
                    }
                    // Reads the point back after either kind of write: the fixed 0xFFFF one from
                    // SetCalibPH4 or the typed one from SetPH4.
                    GetCalibPH4();
                    break;

                case ENUM_COMMAND_ORP10.GET_ENGCALIBPH7:
                    if (response.errorCode != 0)
                    {
                        SetCurrentStatus("读取0.00V校准失败" + "\t" + response.errorText);
                    }
                    else
                    {
                        // Reinterpreted as short and then checked against the FACTORY_AD_PH7
                        // window in the same way as the first calibration point.
                        engCalibPH7 = (short)response.data[0].USHORT16_0;

                        this.textBoxCalibPH7.Text = engCalibPH7.ToString();
                        if (engCalibPH7 > ORP10DataModel.FACTORY_AD_PH7_HIGH || engCalibPH7 < ORP10DataModel.FACTORY_AD_PH7_LOW)
                        {
                            this.textBoxCalibPH7.BackColor = System.Drawing.Color.Yellow;
                        }
                        else
                        {
                            this.textBoxCalibPH7.BackColor = System.Drawing.Color.White;
                        }
                        SetCurrentStatus("读取0.00V校准成功" + "\t" + response.errorText);
                    }
                    break;
                case ENUM_COMMAND_ORP10.SET_ENGCALIBPH7:
                    if (response.errorCode != 0)
                    {
                        message = "设置0.00V校准失败" + "\t" + response.errorText;
                        MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }
                    else
                    {
                        messageDetail = "设置0.00V校准成功" + "\t" + response.errorText;
                        MessageBox.Show(messageDetail);
                        SetCurrentStatus(messageDetail);
                    }
                    // Re-reads the middle calibration point after the write attempt.
                    GetCalibPH7();
                    break;

                case ENUM_COMMAND_ORP10.GET_ENGCALIBORP10:
                    if (response.errorCode != 0)
                    {
                        SetCurrentStatus("读取+1.00V校准失败" + "\t" + response.errorText);
                    }
                    else
                    {
                        // The third point uses the FACTORY_AD_ORP10 window constants; the handling
                        // is otherwise the same as the other two points.
                        engCalibPH10 = (short)response.data[0].USHORT16_0;

                        this.textBoxCalibPH10.Text = engCalibPH10.ToString();
                        if (engCalibPH10 > ORP10DataModel.FACTORY_AD_ORP10_HIGH || engCalibPH10 < ORP10DataModel.FACTORY_AD_ORP10_LOW)
                        {
                            this.textBoxCalibPH10.BackColor = System.Drawing.Color.Yellow;
                        }
                        else
                        {
                            this.textBoxCalibPH10.BackColor = System.Drawing.Color.White;
                        }
                        SetCurrentStatus("读取+1.00V校准成功" + "\t" + response.errorText);
                    }
                    break;
                case ENUM_COMMAND_ORP10.SET_ENGCALIBORP10:
                    if (response.errorCode != 0)
                    {
                        message = "设置+1.00V校准失败" + "\t" + response.errorText;
                        MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }
                    else
                    {
                        messageDetail = "设置+1.00V校准成功" + "\t" + response.errorText;
                        MessageBox.Show(messageDetail);
                        SetCurrentStatus(messageDetail);
                    }
                    // Re-reads the third calibration point after the write attempt.
                    GetCalibPH10();
                    break;

                case ENUM_COMMAND_ORP10.GET_DACCALIB:
                    if (response.errorCode != 0)
                    {
                        SetCurrentStatus("读取输出校准数据失败" + "\t" + response.errorText);
                        break;
                    }
                    else
                    {
                        SetCurrentStatus("读取输出校准数据成功" + "\t" + response.errorText);

                        int nArraySize = (int)ORP10DataModel.MBR_DACCALIBIDX_NUM;

                        // With the gate off, writing Value below fires ValueChanged without
                        // sending anything back to the device.
                        IsSpinProcessed = false;//禁用旋钮事件

                        #region 处理返回数据

                        IList<DataUnion> receivedData = response.data;
                        // Item i goes to arrayNudDacCalib[i], so the reply must have no more than
                        // four words, in VLOT, VHIT, ILOT, IHIT order. A value above a spinner's
                        // Maximum makes the Value setter throw, which leaves this handler before
                        // the gate is turned back on.
                        for (int i = 0; i < receivedData.Count; i++)
                        {
                            DataUnion _reData = receivedData[i];

                            arrayNudDacCalib[i].Value = _reData.USHORT16_0;
                        }

                        #endregion

                        // Spinner changes made by the user from here on send set requests again.
                        IsSpinProcessed = true;//启用旋钮事件
                    }
                    break;
                case ENUM_COMMAND_ORP10.SET_DACCALIB:
                    if (response.errorCode != 0)
                    {
                        message = "设置输出校准数据失败" + "\t" + response.errorText;
                        MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }
                    else
                    {
                        messageDetail = "设置输出校准数据成功" + "\t" + response.errorText;
                        SetCurrentStatus(messageDetail);
                        // Success re-opens the gate at once. The GET_DACCALIB queued next also
                        // leaves it open once it writes the values.
                        IsSpinProcessed = true;

                    }
                    // Re-reads all four calibration words, so a spinner the user moved past the
                    // device's value snaps back to what the device holds.
                    GetDacCalib();

                    break;
                case ENUM_COMMAND_ORP10.GET_DACMODE:
                    if (response.errorCode != 0)
                    {
                        SetCurrentStatus("读取DAC输出模式失败" + "\t" + response.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取DAC输出模式成功" + "\t" + response.errorText);

                        IList<DataUnion> receivedData = response.data;
                        ushort dacMode = receivedData[0].USHORT16_0;

                        // The active mode's button turns green and the other two gray. Any code
                        // other than MAX or MIN is shown as normal.
                        if (dacMode == ORP10DataModel.CONST_DACMODE_MAX)
                        {
                            this.buttonDacModeMax.BackColor = System.Drawing.Color.Green;
                            this.buttonDacModeMin.BackColor = System.Drawing.Color.Gray;
                            this.buttonDacModeNormal.BackColor = System.Drawing.Color.Gray;
                        }
                        else if (dacMode == ORP10DataModel.CONST_DACMODE_MIN)
                        {
                            this.buttonDacModeMax.BackColor = System.Drawing.Color.Gray;
                            this.buttonDacModeMin.BackColor = System.Drawing.Color.Green;
                            this.buttonDacModeNormal.BackColor = System.Drawing.Color.Gray;
                        }
                        else
                        {
                            this.buttonDacModeMax.BackColor = System.Drawing.Color.Gray;
                            this.buttonDacModeMin.BackColor = System.Drawing.Color.Gray;
                            this.buttonDacModeNormal.BackColor = System.Drawing.Color.Green;
                        }
                    }


                    break;
                case ENUM_COMMAND_ORP10.SET_DACMODE:
                    if (response.errorCode != 0)
                    {
                        message = "设置DAC输出模式失败" + "\t" + response.errorText;
                        MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }
                    else
                    {
                        messageDetail = "设置DAC输出模式成功" + "\t" + response.errorText;
                        SetCurrentStatus(messageDetail);
                    }
                    // GET_DACMODE is only queued from here, so the buttons are colored only after
                    // a mode has been set.
                    GetDacMode();
                    break;

                default:
                    break;
            }
        }

        #endregion

        /// <summary>
        /// Builds the parameter text from deviceCommParams by looking up display names in the
        /// Constant lists, not the ORP10DataModel lists the combos use. Each lookup is a linear
        /// search. If no item matches, the loop leaves dataItem on the list's last entry, and that
        /// entry's name is shown.
        /// </summary>
        private void setCommParams()
        {
            // The address is shown as a byte; only its low 8 bits appear in the text.
            byte autoModbusAddress = (byte)deviceCommParams.modbusAddress;
            string autoCommPort = deviceCommParams.commPort;
            DataItem dataItem = null;
            int i;
            for (i = 0; i < Constant.commBaudrate.Count; i++)
            {
                dataItem = (DataItem)Constant.commBaudrate[i];
                if (dataItem.value == deviceCommParams.commBaudrate)
                    break;
            }
            string autoCommBaudrate = dataItem.name;

            for (i = 0; i < Constant.commProtocol.Count; i++)
            {
                dataItem = (DataItem)Constant.commProtocol[i];
                if (dataItem.value == deviceCommParams.commProtocol)
                    break;
            }
            string autoCommProtocol = dataItem.name;
            for (i = 0; i < Constant.commDatabits.Count; i++)
            {
                dataItem = (DataItem)Constant.commDatabits[i];
                if (dataItem.value == deviceCommParams.commDatabits)
                    break;
            }
            string autoCommDatabits = dataItem.name;
            for (i = 0; i < Constant.commParity.Count; i++)
            {
                dataItem = (DataItem)Constant.commParity[i];
                // Parity and stop bits are cast to int before comparing, because their stored
                // types differ from the other fields'.
                if (dataItem.value == (int)deviceCommParams.commParity)
                    break;
            }
            string autoCommParity = dataItem.name;
            for (i = 0; i < Constant.commStopbits.Count; i++)
            {
                dataItem = (DataItem)Constant.commStopbits[i];
                if (dataItem.value == (int)deviceCommParams.commStopbits)
                    break;
            }
            string autoCommStopbits = dataItem.name;

            // The text lists the address and protocol first, then port, baud, data bits, parity
            // and stop bits, separated by commas.
            string paramsText = string.Format("设备地址:{0} 协议:{1} {2},{3},{4}数据位,{5},{6}停止位",
                autoModbusAddress, autoCommProtocol,
                autoCommPort, autoCommBaudrate, autoCommDatabits, autoCommParity, autoCommStopbits);

            this.textBoxCommParams.Text = paramsText;
        }

        /// 获取设备标识
        private void buttonGetDeviceInfo_Click(object sender, EventArgs e)
        {
            // Button handlers check IsRunning and show a message box when stopped. The Get methods
            // they call skip this check and use commService directly, so they must only run while
            // it is set.
            if (!this.IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            this.GetDeviceInfo();
        }

        private void GetDeviceInfo()
        {
            // A read request has no data words; the reply is decoded in the GET_DEVICE_NAMEVERSION
            // case of Message.
            CommRequest request = new CommRequest();
            request.command = (ushort)ENUM_COMMAND_ORP10.GET_DEVICE_NAMEVERSION;

            this.commService.AddUserRequest(request);
        }


        /// 获取设备信息
        private void buttonGetModInfo_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            this.GetModInfo();
        }

        private void GetModInfo()
        {
            // Read-only request; the reply fills the date, time and serial boxes.
            CommRequest request = new CommRequest();
            request.command = (ushort)ENUM_COMMAND_ORP10.GET_MODINFO;

            this.commService.AddUserRequest(request);
        }


        ///获取设备通信参数
        private void buttonGetUsart_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            this.GetUsart();
        }

        private void GetUsart()
        {
            // Read-only request; the reply fills all eight serial setting controls.
            CommRequest request = new CommRequest();
            request.command = (ushort)ENUM_COMMAND_ORP10.GET_USART;

            this.commService.AddUserRequest(request);
        }

        ///设置通信参数
        private void buttonSetUsart_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            CommRequest request = new CommRequest();
            request.command = (ushort)ENUM_COMMAND_ORP10.SET_USART;
            // Words are appended to the request's own data list, so their order is the register
            // order the device receives.
            IList<DataUnion> _sendList = request.data;


            #region 取值生成数据
            ushort address;
            try
            {
                // Text that is not a number in 0..65535 shows the error and returns. The request
                // is queued only at the end, so an early return sends nothing and discards the
                // words already added.
                address = ushort.Parse(this.textBoxUsartAddress.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            DataUnion du = new DataUnion();
            du.USHORT16_0 = address;
            _sendList.Add(du);

            // The double cast unboxes the combo value as int before narrowing. A combo with no
            // selection (cleared at load, or an unknown code was read) shows a message instead.
            if (comboBoxUsartBaudrate.SelectedValue == null || comboBoxUsartProtocol.SelectedValue == null
                || comboBoxUsartParity.SelectedValue == null || comboBoxUsartDataBits.SelectedValue == null
                || comboBoxUsartStopBits.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            // Baud rate is sent as the list's Value code, not as a bit rate, and GET_USART selects
            // by that same code.
            ushort baudrate = (ushort)(int)comboBoxUsartBaudrate.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = baudrate;
            _sendList.Add(du);

            ushort protocol = (ushort)(int)comboBoxUsartProtocol.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = protocol;
            _sendList.Add(du);

            ushort parity = (ushort)(int)comboBoxUsartParity.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = parity;
            _sendList.Add(du);

            ushort dataBits = (ushort)(int)comboBoxUsartDataBits.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = dataBits;
            _sendList.Add(du);

            ushort stopBits = (ushort)(int)comboBoxUsartStopBits.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = stopBits;
            _sendList.Add(du);

            ushort rspDelay;
            try
            {
                // The response delay is parsed like the address; empty, non-numeric or
                // out-of-range text stops the whole write.
                rspDelay = ushort.Parse(this.textBoxUsartResponseDelay.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            du = new DataUnion();
            du.USHORT16_0 = rspDelay;
            _sendList.Add(du);

            ushort interval;
            try
            {
                // The output interval is the last of the eight words and goes in the slot
                // GET_USART reads as index 7.
                interval = ushort.Parse(this.textBoxUsartActiveOutputInterval.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            du = new DataUnion();
            du.USHORT16_0 = interval;
            _sendList.Add(du);

            #endregion

            // Queued only after all eight words are valid; the reply triggers GetUsart.
            this.commService.AddUserRequest(request);
        }

        /// 填充模块信息
        private void buttonFillModInfo_Click(object sender, EventArgs e)
        {
            // Only rewrites the text boxes; nothing is sent until buttonSetModInfo_Click.
            this.FillModInfo();
        }
        private void FillModInfo()
        {
            // Writes date and time in the unpadded form GET_MODINFO shows and SetModInfo parses.
            // For example, 09:05 becomes "9:5".
            System.DateTime dtNow = System.DateTime.Now;

            this.textBoxDeviceManuDate.Text = string.Format("{0}-{1}-{2}", dtNow.Year, dtNow.Month, dtNow.Day);
            this.textBoxDeviceManuTime.Text = string.Format("{0}:{1}", dtNow.Hour, dtNow.Minute);

            // An empty box is first set to "1068", which the try block then parses and increments,
            // so an empty box ends up showing 1069.
            string deviceSerString = this.textBoxDeviceSerNo.Text.Trim();
            if (deviceSerString.Equals(""))
            {
                deviceSerString = this.textBoxDeviceSerNo.Text = "1068";
            }
            int serNo;
            try
            {
                // Parsed as ushort, so text outside 0..65535 or non-numeric falls into the catch,
                // as does 65535, whose increment fails the checked cast. That path resets the
                // field to 1068 with no increment.
                serNo = ushort.Parse(deviceSerString);
                serNo++;
                serNo = checked((ushort)serNo);
                this.textBoxDeviceSerNo.Text = serNo.ToString();
            }
            catch (System.Exception)
            {
                deviceSerString = this.textBoxDeviceSerNo.Text = "1068";
            }
        }

        /// 设置模块信息
        private void buttonSetModInfo_Click(object sender, EventArgs e)
        {
            SetModInfo();
        }
        /// <summary>
        /// Expects the date as numbers joined by "-" and the time as numbers joined by ":". Other
        /// text makes Parse or the array indexing throw before anything is queued. The serial must
        /// fit in 0..65535.
        /// </summary>
        private void SetModInfo()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            CommRequest request = new CommRequest();
            request.command = (ushort)ENUM_COMMAND_ORP10.SET_MODINFO;

            IList<DataUnion> _sendList = request.data;


            #region 生成数据
            ushort prdYear, prdMonth, prdDay;
            string pDateString = textBoxDeviceManuDate.Text.Trim();
            string[] pDateStrings = pDateString.Split(new char[] { '-' });
            prdYear = ushort.Parse(pDateStrings[0]);
            prdMonth = ushort.Parse(pDateStrings[1]);
            prdDay = ushort.Parse(pDateStrings[2]);

            ushort prdHour, prdMinute;
            string pTimeString = textBoxDeviceManuTime.Text.Trim();
            pDateStrings = pTimeString.Split(new char[] { ':' });
            prdHour = ushort.Parse(pDateStrings[0]);
            prdMinute = ushort.Parse(pDateStrings[1]);
            ushort serNo = ushort.Parse(textBoxDeviceSerNo.Text.Trim());

            DataUnion du = new DataUnion();
            du.USHORT16_0 = prdYear;
            _sendList.Add(du);

            du = new DataUnion();
            // Month goes in the high byte and day in the low byte, the reverse of GET_MODINFO's
            // /256 and %256 split.
            du.USHORT16_0 = (ushort)(prdMonth * 256 + prdDay);
            _sendList.Add(du);

            du = new DataUnion();
            // For example, 14:30 is sent as 14 * 256 + 30 = 3614.
            du.USHORT16_0 = (ushort)(prdHour * 256 + prdMinute);
            _sendList.Add(du);

            du = new DataUnion();
            du.USHORT16_0 = serNo;
            _sendList.Add(du); 
            #endregion

            // The reply shows a message box and triggers GetModInfo.
            this.commService.AddUserRequest(request);
        }

        private void buttonGetChnlParams_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            this.RefreshDeviceParams();
        }

        #region 监听线程 相关控制

        /// <summary>
        /// Set in buttonStartComm_Click and cleared in Stop. Every request method uses it, and
        /// IsRunning only tests whether it is null.
        /// </summary>
        CommSrviceORP10 commService;

        /// 保持对监听线程的停止控制
        public void Stop()
        {
            // Asks the worker to stop, then blocks the UI thread for 500 ms before resetting the
            // buttons and the progress bar. Clearing deviceCommParams makes the next start open
            // the parameter dialog.
            if (this.commService != null)
            {
                this.commService.RequestStop();
            }

            Thread.Sleep(500);
            this.buttonStartComm.Enabled = true;
            this.buttonStopComm.Enabled = false;
            deviceCommParams = null;
            this.progressBar.Style = ProgressBarStyle.Blocks;
            commService = null;
        }

        /// 监听线程是否工作
        public bool IsRunning()
        {
            // Reports only whether a service object exists; it does not check whether the worker
            // thread is still alive.
            if (this.commService != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion

        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]

        internal static extern IntPtr GetFocus();

        private System.Windows.Forms.Control GetFocusedControl()
        {
            Control focusedControl = null;

            // To get hold of the focused control:
            IntPtr focusedHandle = GetFocus();
            if (focusedHandle != IntPtr.Zero)
            {
                // Note that if the focused Control is not a .Net control, then this will return null.
                focusedControl = Control.FromHandle(focusedHandle);
            }
            return focusedControl;
        }

        private void buttonGetMSV_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            this.GetMSV();
        }

        /// <summary>
        /// Unlike the other reads, this one is queued with AddCommonRequest.
        /// </summary>
        void GetMSV()
        {
            CommRequest request = new CommRequest();
            request.command = (ushort)ENUM_COMMAND_ORP10.GET_MEASVALUE;

            this.commService.AddCommonRequest(request);
        }

        void GetFactoryRawAD()
        {
            CommRequest request = new CommRequest();
            request.command = (ushort)ENUM_COMMAND_ORP10.GET_FACTORYRAWAD;

            this.commService.AddCommonRequest(request);
        }

        private void buttonRefreshAllParams_Click(object sender, EventArgs e)
        {
            // Queues the same eight reads as a fresh start, without the unlock step.
            if (!this.IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            this.RefreshDeviceParams();
        }

        private void buttonUnlock_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            this.SetDebugEnablePassword();
        }

        /// <summary>
        /// Sends the two fixed words from ORP10DataModel in a single request. There is no IsRunning
        /// check here, so callers must ensure commService is set. The reply queues a full refresh.
        /// </summary>
        private void SetDebugEnablePassword()
        {
            CommRequest request = new CommRequest();
            request.command = (ushort)ENUM_COMMAND_ORP10.SET_DEBUGENABLE_PASSWORD;

            IList<DataUnion> _sendList = request.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = ORP10DataModel.DEBUGENABLE_PASSWORD1;
            _sendList.Add(du);

            du = new DataUnion();
            du.USHORT16_0 = ORP10DataModel.DEBUGENABLE_PASSWORD2;
            _sendList.Add(du);

            commService.AddUserRequest(request);
        }

        #region 工厂参数 pH校准


        private void buttonGetCalibPH4_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetCalibPH4();
        }

        /// <summary>
        /// Read-only request; the reply shows the value and colors the box by the FACTORY_AD_PH4
        /// window.
        /// </summary>
        private void GetCalibPH4()
        {
            CommRequest request = new CommRequest();
            request.command = (ushort)ENUM_COMMAND_ORP10.GET_ENGCALIBPH4;

            this.commService.AddUserRequest(request);
        }

        private void buttonSetCalibPH4_Click(object sender, EventArgs e)
        {
            SetCalibPH4();
        }

        /// <summary>
        /// Sends the single word 0xFFFF rather than the box's number. SetPH4 uses the same command
        /// code with the typed value.
        /// </summary>
        private void SetCalibPH4()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (ushort)ENUM_COMMAND_ORP10.SET_ENGCALIBPH4;
            IList<DataUnion> _sendList = request.data;
            DataUnion du;

            du = new DataUnion();
            // The fixed 0xFFFF word is the only data; the box's contents are ignored here.
            du.USHORT16_0 = 0xFFFF;
            _sendList.Add(du);

            commService.AddUserRequest(request);
        }

        private void buttonGetCalibPH7_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetCalibPH7();
        }

        /// <summary>
        /// Read-only request for the middle point; the reply uses the FACTORY_AD_PH7 window.
        /// </summary>
        private void GetCalibPH7()
        {
            CommRequest request = new CommRequest();
            request.command = (ushort)ENUM_COMMAND_ORP10.GET_ENGCALIBPH7;

            this.commService.AddUserRequest(request);
        }


        private void buttonSetCalibPH7_Click(object sender, EventArgs e)
        {
            SetCalibPH7();
        }

        /// <summary>
        /// Same as SetCalibPH4 for the middle point: a single fixed 0xFFFF word.
        /// </summary>
        private void SetCalibPH7()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (ushort)ENUM_COMMAND_ORP10.SET_ENGCALIBPH7;
            IList<DataUnion> _sendList = request.data;
            DataUnion du;

            du = new DataUnion();
            du.USHORT16_0 = 0xFFFF;
            _sendList.Add(du);

            commService.AddUserRequest(request);
        }


        /// <summary>
        /// Read-only request for the third point; the reply uses the FACTORY_AD_ORP10 window.
        /// </summary>
        private void GetCalibPH10()
        {
            CommRequest request = new CommRequest();
            request.command = (ushort)ENUM_COMMAND_ORP10.GET_ENGCALIBORP10;

            this.commService.AddUserRequest(request);
        }


        private void buttonGetCalibPH10_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetCalibPH10();
        }

        private void buttonSetCalibPH10_Click(object sender, EventArgs e)
        {
            SetCalibPH10();
        }

        /// <summary>
        /// Same as SetCalibPH4 for the third point: a single fixed 0xFFFF word.
        /// </summary>
        private void SetCalibPH10()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (ushort)ENUM_COMMAND_ORP10.SET_ENGCALIBORP10;
            IList<DataUnion> _sendList = request.data;
            DataUnion du;

            du = new DataUnion();
            du.USHORT16_0 = 0xFFFF;
            _sendList.Add(du);

            commService.AddUserRequest(request);
        }

        #endregion

        #region 工厂参数构成

        private void buttonGetSensorType_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetSensorType();
        }

        /// <summary>
        /// Read-only request; the reply selects the sensor type combo by the code read.
        /// </summary>
        private void GetSensorType()
        {
            CommRequest request = new CommRequest();
            request.command = (ushort)ENUM_COMMAND_ORP10.GET_SENSORTYPE;

            this.commService.AddUserRequest(request);
        }


        private void buttonSetSensorType_Click(object sender, EventArgs e)
        {
            SetSensorType();
        }

        /// <summary>
        /// Sends the selected code as one word. With no selection it shows the error and sends
        /// nothing; the reply triggers GetSensorType.
        /// </summary>
        private void SetSensorType()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (ushort)ENUM_COMMAND_ORP10.SET_SENSORTYPE;
            IList<DataUnion> _sendList = request.data;

            #region 取值生成数据
            DataUnion du = new DataUnion();
            if (this.comboBoxSensorType.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            // The value is unboxed as int first, because the bound list stores int values, and
            // then narrowed to ushort.
            du.USHORT16_0 = (ushort)(int)this.comboBoxSensorType.SelectedValue;
            _sendList.Add(du);
            #endregion

            commService.AddUserRequest(request);
        }


        private void buttonGetOutputType_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetOutputType();
        }

        /// <summary>
        /// Read-only request; the reply also sets which DAC spinner pair is enabled.
        /// </summary>
        private void GetOutputType()
        {
            CommRequest request = new CommRequest();
            request.command = (ushort)ENUM_COMMAND_ORP10.GET_OUTPUTTYPE;

            this.commService.AddUserRequest(request);
        }


        private void buttonSetOutputType_Click(object sender, EventArgs e)
        {
            SetOutputType();
        }

        /// <summary>
        /// Sends the selected output type code. Its reply re-reads the type, which in turn updates
        /// which spinners are enabled.
        /// </summary>
        private void SetOutputType()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (ushort)ENUM_COMMAND_ORP10.SET_OUTPUTTYPE;
            IList<DataUnion> _sendList = request.data;

            #region 取值生成数据
            DataUnion du = new DataUnion();
            if (this.comboBoxOutputType.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            du.USHORT16_0 = (ushort)(int)this.comboBoxOutputType.SelectedValue;
            _sendList.Add(du);
            #endregion
            commService.AddUserRequest(request);

        }

        private void buttonGetMSUpperRange_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetMSUpperRange();
        }

        /// <summary>
        /// Read-only request; its reply is handled in the GET_PHRANGE case.
        /// </summary>
        private void GetMSUpperRange()
        {
            CommRequest request = new CommRequest();
            request.command = (ushort)ENUM_COMMAND_ORP10.GET_PHRANGE;

            this.commService.AddUserRequest(request);
        }


        private void buttonSetMSUpperRange_Click(object sender, EventArgs e)
        {
            SetMSUpperRange();
        }

        /// <summary>
        /// Sends the selected range code as one word; no selection means nothing is sent.
        /// </summary>
        private void SetMSUpperRange()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (ushort)ENUM_COMMAND_ORP10.SET_PHRANGE;
            IList<DataUnion> _sendList = request.data;

            #region 取值生成数据
            DataUnion du = new DataUnion();
            if (this.comboBoxMSUpperRange.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            du.USHORT16_0 = (ushort)(int)this.comboBoxMSUpperRange.SelectedValue;
            _sendList.Add(du);
            #endregion
            commService.AddUserRequest(request);

        }


        /// 设定所有工厂参数
        private void buttonSetAll1_Click(object sender, EventArgs e)
        {
            // Queues three independent writes in this order. Each one runs its own running and
            // selection checks, so a missing selection skips only that write. When stopped, each
            // shows its own message box, up to three in a row.
            SetSensorType();
            SetOutputType();
            SetMSUpperRange();
        }


        #endregion

        #region 按键和旋钮处理


        private void UCORP10_KeyDown(object sender, KeyEventArgs e)
        {
        }


        /// <summary>
        /// Sends the new value for the VLOT register and then closes the gate. For example, one
        /// click from 100 with Increment 4 sends 104. A second click before the reply shows 108 but
        /// sends nothing, and the GET_DACCALIB that follows the set reply puts the spinner back to
        /// the device's 104.
        /// </summary>
        private void nudVLOT_ValueChanged(object sender, EventArgs e)
        {
            if (this.IsSpinProcessed)
            {
                // The Value stays within 0..Maximum (at most 4095), so the decimal fits in ushort.
                ushort value = (ushort)this.nudVLOT.Value;
                SetDacCalib(ORP10DataModel.MBR_DACCALIBIDX_VLOT, value);
                IsSpinProcessed = false;
            }
        }

        /// <summary>
        /// Same flow as nudVLOT_ValueChanged, for the VHIT register.
        /// </summary>
        private void nudVHIT_ValueChanged(object sender, EventArgs e)
        {
            if (this.IsSpinProcessed)
            {
                ushort value = (ushort)this.nudVHIT.Value;
                SetDacCalib(ORP10DataModel.MBR_DACCALIBIDX_VHIT, value);
                IsSpinProcessed = false;
            }
        }

        /// <summary>
        /// Same flow as nudVLOT_ValueChanged, for the ILOT register.
        /// </summary>
        private void nudILOT_ValueChanged(object sender, EventArgs e)
        {
            if (this.IsSpinProcessed)
            {
                ushort value = (ushort)this.nudILOT.Value;
                SetDacCalib(ORP10DataModel.MBR_DACCALIBIDX_ILOT, value);
                IsSpinProcessed = false;
            }
        }

        /// <summary>
        /// Same flow as nudVLOT_ValueChanged, for the IHIT register.
        /// </summary>
        private void nudIHIT_ValueChanged(object sender, EventArgs e)
        {
            if (this.IsSpinProcessed)
            {
                ushort value = (ushort)this.nudIHIT.Value;
                SetDacCalib(ORP10DataModel.MBR_DACCALIBIDX_IHIT, value);
                IsSpinProcessed = false;
            }
        }

        /// <summary>
        /// Writes one calibration word. Unlike the other set requests, the target register is
        /// picked through startReference, and the data list holds only the value. When stopped it
        /// shows the message box and returns, which leaves the gate closed by the calling handler.
        /// </summary>
        private void SetDacCalib(ushort dacCalibRegister, ushort value)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (ushort)ENUM_COMMAND_ORP10.SET_DACCALIB;
            request.startReference = dacCalibRegister;
            IList<DataUnion> _sendList = request.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = value;
            _sendList.Add(du);

            commService.AddUserRequest(request);
        }

        #endregion

        #region 输出校准、模式功能实现

        private void buttonGetDacCalib(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetDacCalib();
        }

        /// <summary>
        /// Reads all four calibration words. The reply writes them into the spinners with the gate
        /// closed, so no writes are echoed back.
        /// </summary>
        private void GetDacCalib()
        {
            CommRequest request = new CommRequest();
            request.command = (ushort)ENUM_COMMAND_ORP10.GET_DACCALIB;

            this.commService.AddUserRequest(request);
        }

        /// <summary>
        /// Each of the three mode buttons sends a fixed ORP10DataModel constant through SetDacMode.
        /// </summary>
        private void buttonDacModeMax_Click(object sender, EventArgs e)
        {
            SetDacMode(ORP10DataModel.CONST_DACMODE_MAX);
        }

        private void buttonDacModeMin_Click(object sender, EventArgs e)
        {
            SetDacMode(ORP10DataModel.CONST_DACMODE_MIN);
        }

        private void buttonDacModeNormal_Click(object sender, EventArgs e)
        {
            SetDacMode(ORP10DataModel.CONST_DACMODE_NORMAL);
        }

        /// <summary>
        /// Sends the mode code as one word. The SET_DACMODE reply triggers GetDacMode, which
        /// recolors the three buttons.
        /// </summary>
        private void SetDacMode(ushort dacMode)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (ushort)ENUM_COMMAND_ORP10.SET_DACMODE;
            IList<DataUnion> _sendList = request.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = dacMode;
            _sendList.Add(du);

            commService.AddUserRequest(request);
        }

        /// <summary>
        /// Read-only request; only the SET_DACMODE reply handler queues it.
        /// </summary>
        private void GetDacMode()
        {
            CommRequest request = new CommRequest();
            request.command = (ushort)ENUM_COMMAND_ORP10.GET_DACMODE;

            this.commService.AddUserRequest(request);
        }

        #endregion

        #region 温补使能

        private void buttonGetTempCompensateEnable_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetTempCompensateEnable();
        }
        /// <summary>
        /// Read-only request; also part of RefreshDeviceParams, so the combo fills at start and on
        /// refresh.
        /// </summary>
        private void GetTempCompensateEnable()
        {
            CommRequest request = new CommRequest();
            request.command = (ushort)ENUM_COMMAND_ORP10.GET_TEMPCOMPENSATE;

            this.commService.AddUserRequest(request);
        }

        private void buttonSetTempCompensateEnable_Click(object sender, EventArgs e)
        {
            SetTempCompensateEnable();
        }

        /// <summary>
        /// Sends the selected enable code. With no selection it shows the error and sends nothing;
        /// the reply triggers GetTempCompensateEnable.
        /// </summary>
        private void SetTempCompensateEnable()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (ushort)ENUM_COMMAND_ORP10.SET_TEMPCOMPENSATE;
            IList<DataUnion> _sendList = request.data;

            #region 取值生成数据
            DataUnion du = new DataUnion();
            if (this.comboBoxTempCompensate.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            du.USHORT16_0 = (ushort)(int)this.comboBoxTempCompensate.SelectedValue;
            _sendList.Add(du);
            #endregion
            commService.AddUserRequest(request);
        }

        #endregion

        private void buttonSetPH4_Click(object sender, EventArgs e)
        {
            SetPH4();
        }

        /// <summary>
        /// Sends the box's number on the same command SetCalibPH4 uses. short.Parse accepts
        /// -32768..32767, and the ushort cast keeps the bit pattern. For example, -5 is sent as
        /// 65531, and the GET handler's short cast shows it as -5 again.
        /// </summary>
        private void SetPH4()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            short value=0;
            try
            {
                value = short.Parse(this.textBoxCalibPH4.Text.Trim());

            }
            catch (Exception)
            {
                MessageBox.Show("输入错误!");
                return;
            }

            CommRequest request = new CommRequest();
            request.command = (ushort)ENUM_COMMAND_ORP10.SET_ENGCALIBPH4;
            IList<DataUnion> _sendList = request.data;
            DataUnion du;

            du = new DataUnion();
            du.USHORT16_0 = (ushort)value;
            _sendList.Add(du);

            commService.AddUserRequest(request);
        }

        private void buttonSetPH7_Click(object sender, EventArgs e)
        {
            SetPH7();
        }

        /// <summary>
        /// Same as SetPH4 for the middle calibration point, using textBoxCalibPH7.
        /// </summary>
        private void SetPH7()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            short value = 0;
            try
            {
                value = short.Parse(this.textBoxCalibPH7.Text.Trim());

            }
            catch (Exception)
            {
                MessageBox.Show("输入错误!");
                return;
            }

            CommRequest request = new CommRequest();
            request.command = (ushort)ENUM_COMMAND_ORP10.SET_ENGCALIBPH7;
            IList<DataUnion> _sendList = request.data;
            DataUnion du;

            du = new DataUnion();
            du.USHORT16_0 = (ushort)value;
            _sendList.Add(du);

            commService.AddUserRequest(request);
        }

        private void buttonSetPH10_Click(object sender, EventArgs e)
        {
            SetPH10();
        }

        /// <summary>
        /// Same as SetPH4 for the third calibration point, using textBoxCalibPH10.
        /// </summary>
        private void SetPH10()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            short value = 0;
            try
            {
                value = short.Parse(this.textBoxCalibPH10.Text.Trim());

            }
            catch (Exception)
            {
                MessageBox.Show("输入错误!");
                return;
            }

            CommRequest request = new CommRequest();
            request.command = (ushort)ENUM_COMMAND_ORP10.SET_ENGCALIBORP10;
            IList<DataUnion> _sendList = request.data;
            DataUnion du;

            du = new DataUnion();
            du.USHORT16_0 = (ushort)value;
            _sendList.Add(du);

            commService.AddUserRequest(request);
        }

    }
}
