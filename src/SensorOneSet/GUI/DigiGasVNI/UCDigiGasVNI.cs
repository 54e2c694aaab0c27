/*
 * Windows Forms control that reads and writes the settings and readings of one serial-attached gas
 * sensor device. Start takes connection parameters from a global selection or from a dialog,
 * builds a CommSrviceDigiGasVNI and runs its DoWork on a new thread. Each Get or Set helper queues
 * a CommRequest holding a command code and, for writes, a list of 16-bit words. The service raises
 * MessageSend on its own thread; _subthread_MessageSend passes that to Message on the UI thread,
 * which picks a branch by command code and fills the controls. Write replies are always followed
 * by a read of the same block, and commService being non-null is the only sign that communication
 * is running.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties;

namespace Com.DrasaRen.SensorOneSet.GUI.DigiGasVNI
{
    public partial class UCDigiGasVNI : UserControl, ICommController
    {
        // 活动的设备通信参数
        public DeviceCommParams DeviceCommParams
        {
            // Assigning through this property also rebuilds the read-only connection summary;
            // writing the public field deviceCommParams directly does not refresh that text.
            set
            {
                deviceCommParams = value;
                // setCommParams reads every member of the new value, so the value assigned here
                // must not be null.
                setCommParams();
            }
            get
            {
                return deviceCommParams;
            }
        }

        /// <summary>
        /// GetFocus returns the handle of the window that has keyboard focus on the calling
        /// thread's message queue, or a zero handle when none has it; GetFocusedControl is the
        /// caller here.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr GetFocus();

        // 活动的设备通信参数
        public DeviceCommParams deviceCommParams = null;
        // 通信用线程对象
        private CommSrviceDigiGasVNI commService = null;
        // 延迟请求状态定时器（在延迟自检时使用）
        private System.Timers.Timer timerDelayedRequest = null;
        // 延迟请求状态记数器
        private int timerDelayedRequestCounter = 0;

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Has the same shape as Message, so Message can be wrapped in it and handed to
        /// Control.Invoke from the worker's event.
        /// </summary>
        public delegate void MessageHandler(MessageEventArgs e);

        /// <summary>
        /// Registers the new control with the shared CommPortManager, the same manager whose
        /// StopAllCommController is called at the start of every connection.
        /// </summary>
        public UCDigiGasVNI()
        {
            InitializeComponent();
            // 把自己加入资源管理
            CommPortManager.GetInstance().AddCloseableWindow(this);
        }

        /// <summary>
        /// Runs in this order: stop other controllers, take parameters from the global selection or
        /// from a dialog, create the service, start its thread, wait until the thread is alive,
        /// then queue a full parameter read. The buttons flip only at the end, so a cancelled
        /// dialog leaves Start enabled and nothing running.
        /// </summary>
        private void buttonStartComm_Click(object sender, System.EventArgs e)
        {
            // 先停止所有的通信
            CommPortManager.GetInstance().StopAllCommController();

            //创建通信线程--开始
            deviceCommParams = GlobalData.SelectedDeviceCommParams;
            // 清除掉 ， 防止因其它窗口的异常退出而没有清除导致的当前窗口连接异常退出
            GlobalData.SelectedDeviceCommParams = null;
            if (deviceCommParams == null)
            {
                // 如果没有已选中的设备参数，从界面中取
                FormDeviceCommParams f = new FormDeviceCommParams();

                // Only OK adopts the dialog's parameters and refreshes the summary text; any other
                // result returns before a service exists, so IsRunning stays false.
                if (DialogResult.OK == f.ShowDialog())
                {
                    deviceCommParams = f.deviceCommParams;
                    setCommParams();
                }
                else
                {
                    return;
                }
            }
            // The service gets the parameters at construction, and its MessageSend event is hooked
            // before the thread starts, so no reply can be raised before a handler is attached.
            commService = new CommSrviceDigiGasVNI(deviceCommParams);
            //注册消息发送委托方法
            commService.MessageSend += new CommSrviceDigiGasVNI.MessageEventHandler(_subthread_MessageSend);

            System.Threading.Thread subThread = new System.Threading.Thread(commService.DoWork);

            // LANGUAGE_IDX 0 gives the worker thread a zh-CN UI culture and every other value
            // gives en-US, so resource lookups made on that thread follow the application's
            // language setting.
            int languageIdx = Com.DrasaRen.SensorOneSet.Properties.Settings.Default.LANGUAGE_IDX;
            if (languageIdx == 0)
            {
                subThread.CurrentUICulture = new CultureInfo("zh-CN");
            }
            else
            {
                subThread.CurrentUICulture = new CultureInfo("en-US");
            }
            // The name only labels the thread, for example in a debugger's thread list.
            subThread.Name = "CommServiceDigiGasVNI";
            subThread.Start();

            // Spins until Start has actually brought the thread up, so the requests that
            // RefreshDeviceParams queues next are added after the worker is running.
            while (!subThread.IsAlive) { /* 空循环，等线程准备好 */ }

            //创建通信线程--结束

            RefreshDeviceParams();

            // Reached only with a live service; Stop puts both buttons back the other way.
            buttonStartComm.Enabled = false;
            buttonStopComm.Enabled = true;

            // 通讯开始
            progressBar.Style = ProgressBarStyle.Marquee;
        }

        /// <summary>
        /// Queues one read per block, in this order: module info, device name and version, user
        /// tag, serial settings, measured values, calibrated measured values, user config and
        /// self-test result. Each reply comes back separately through Message, which fills only its
        /// own controls. commService must already be set, because every Get helper uses it without
        /// a check. Factory config is not in this batch; it is read only by its button or after a
        /// factory write.
        /// </summary>
        private void RefreshDeviceParams()
        {
            // 读取模块信息
            GetModInfo();

            // 读取设备信息
            GetDeviceInfo();

            GetSN();

            GetUsart();

            GetMSV();
            GetMSVCalibed();

            GetSensorUserConfig();

            GetAsyncOpSelfTest();
        }

        private void buttonStopComm_Click(object sender, System.EventArgs e)
        {
            // Uses the same Stop as any outside caller, so buttons, progress bar and state are
            // reset in one place.
            Stop();
        }

        private void UCDigiGasVNI_Load(object sender, EventArgs e)
        {
            // 功能块初始化
            // 设置参数--协议
            comboBoxUsartProtocol.DataSource = DigiGasVNIDataModel.commProtocol;
            // DisplayMember and ValueMember name the properties of each list item; SelectedValue
            // then holds the item's Value, which Message sets with an int and the setters unbox as
            // an int.
            comboBoxUsartProtocol.DisplayMember = "Name";
            comboBoxUsartProtocol.ValueMember = "Value";

            // 设置参数--波特率
            comboBoxUsartBaudrate.DataSource = DigiGasVNIDataModel.commBaudrate;
            comboBoxUsartBaudrate.DisplayMember = "Name";
            comboBoxUsartBaudrate.ValueMember = "Value";

            // 设置参数--数据位
            comboBoxUsartDataBits.DataSource = DigiGasVNIDataModel.commDatabits;
            comboBoxUsartDataBits.DisplayMember = "Name";
            comboBoxUsartDataBits.ValueMember = "Value";
            // Index -1 clears the selection that binding makes, so the box stays blank until a
            // GET_USART reply sets SelectedValue; protocol and baud rate are not cleared this way.
            comboBoxUsartDataBits.SelectedIndex = -1;

            // 设置参数--检验位
            comboBoxUsartParity.DataSource = DigiGasVNIDataModel.commParity;
            comboBoxUsartParity.DisplayMember = "Name";
            comboBoxUsartParity.ValueMember = "Value";
            comboBoxUsartParity.SelectedIndex = -1;

            // 设置参数--停止位
            comboBoxUsartStopBits.DataSource = DigiGasVNIDataModel.commStopbits;
            comboBoxUsartStopBits.DisplayMember = "Name";
            comboBoxUsartStopBits.ValueMember = "Value";
            comboBoxUsartStopBits.SelectedIndex = -1;

            // 参数设置按钮
            comboBoxSensorType.DataSource = DigiGasVNIDataModel.factoryConfigSensorType;
            comboBoxSensorType.DisplayMember = "Name";
            comboBoxSensorType.ValueMember = "Value";
            // Left blank until a factory-config reply arrives; SetSensorFactoryConfig refuses to
            // send while nothing is selected here.
            comboBoxSensorType.SelectedIndex = -1;

            // 参数设置按钮
            comboBoxTempUnit.DataSource = DigiGasVNIDataModel.userConfigTempUnit;
            comboBoxTempUnit.DisplayMember = "Name";
            comboBoxTempUnit.ValueMember = "Value";
            // Left blank until a user-config reply arrives; SetSensorUserConfig refuses to send
            // while this box or the byte-order box has no selection.
            comboBoxTempUnit.SelectedIndex = -1;

            // 参数设置按钮
            comboBoxFloatByteOrder.DataSource = DigiGasVNIDataModel.userConfigFloatByteOrder;
            comboBoxFloatByteOrder.DisplayMember = "Name";
            comboBoxFloatByteOrder.ValueMember = "Value";
            comboBoxFloatByteOrder.SelectedIndex = -1;

            // 按钮状态设置
            buttonStartComm.Enabled = true;
            // Stop stays disabled until a start reaches the end of buttonStartComm_Click.
            buttonStopComm.Enabled = false;

            // 通讯停止
            progressBar.Style = ProgressBarStyle.Blocks;

            // 控件位置自动调整
            ControlMoveResize c = new ControlMoveResize(groupBoxFactoryConfig, this);
            // 强制显示出来以求得正确的大小
            groupBoxFactoryConfig.Visible = true;
            // 立刻隐藏
            groupBoxFactoryConfig.Visible = false;

            // At load the three module-info fields are disabled and the fill and write buttons are
            // hidden, so in this state module info can only be read.
            textBoxDeviceManuDate.Enabled = false;
            textBoxDeviceManuTime.Enabled = false;
            textBoxDeviceSerNo.Enabled = false;
            buttonFillModInfo.Visible = false;
            buttonSetModInfo.Visible = false;
        }

        /// <summary>
        /// Called on the worker thread. Control.Invoke runs Message on the thread that created this
        /// control and blocks the worker until it returns; any exception, including one raised
        /// because the control is already disposed, is dropped here and does not reach the worker.
        /// </summary>
        private void _subthread_MessageSend(object sender, MessageEventArgs e)
        {
            try
            {
                UCDigiGasVNI.MessageHandler m = new UCDigiGasVNI.MessageHandler(this.Message);
                this.Invoke(m, new object[] { e });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same as SetCurrentStatus, but also shows the timestamped text in a modal box; used for
        /// write results that the user should confirm.
        /// </summary>
        private void SetCurrentStatusAndShowMessage(string message)
        {
            // 在状态区显示调试信息
            textBoxCurrentStatus.Text = System.DateTime.Now + ": " + message;
            MessageBox.Show(textBoxCurrentStatus.Text);
        }

        /// <summary>
        /// The timestamp uses the current culture's default DateTime format, and the text replaces
        /// the previous status rather than adding to it.
        /// </summary>
        private void SetCurrentStatus(string message)
        {
            // 在状态区显示调试信息
            textBoxCurrentStatus.Text = System.DateTime.Now + ": " + message;
        }

        /// <summary>
        /// 根据通讯结果更改界面信息
        /// </summary>
        /// <param name="e">通讯结果对象</param>
        public void Message(MessageEventArgs e)
        {
            // 界面操作要在创建对象的线程中进行。

            // 取出返回的对象
            var r = e.commRespose;
            // The reply's command code selects the branch below; codes without a case only change
            // the status colour.
            ENUM_COMMAND_DigiGasVNI command = (ENUM_COMMAND_DigiGasVNI)r.command;

            // Any non-zero errorCode paints the status box red before the branch runs, so the
            // colour always reflects the latest reply, even when its branch writes no text.
            if (r.errorCode != 0)
            {
                // 通讯出错
                textBoxCurrentStatus.BackColor = Color.Red;
            }
            else
            {
                // 通讯正确
                textBoxCurrentStatus.BackColor = Color.LightGreen;
            }

            // 按执行命令分类刷新界面
            switch (command)
            {
                // Reply layout: words 0 to 3 fill the VocIdx, NoxIdx, VocSraw and NoxSraw boxes,
                // and words 4 to 6 hold temperature, humidity and dew point in hundredths.
                case ENUM_COMMAND_DigiGasVNI.GET_MSV:
                    if (r.errorCode != 0)
                    {
                        // 设置当前状态信息
                        string s1 = Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_FAIL"); ;
                        SetCurrentStatus(s1 + "\t" + r.errorText);
                    }
                    else
                    {
                        // 根据界面类型显示数据
                        short value;

                        value = r.data[0].SHORT16_0;
                        // short.MinValue in word 0 marks the whole group of four as failed, so
                        // words 1 to 3 are not looked at then; temperature, humidity and dew point
                        // each carry their own marker check below.
                        if (value == short.MinValue)
                        {
                            textBoxMSVVocIdx.Text = ResourcesDigiGasVNI.ResourceManager.GetString("INFO_SENSOR_ERROR");
                            textBoxMSVNoxIdx.Text = ResourcesDigiGasVNI.ResourceManager.GetString("INFO_SENSOR_ERROR");
                            textBoxMSVVocSraw.Text = ResourcesDigiGasVNI.ResourceManager.GetString("INFO_SENSOR_ERROR");
                            textBoxMSVNoxSraw.Text = ResourcesDigiGasVNI.ResourceManager.GetString("INFO_SENSOR_ERROR");
                        }
                        else
                        {
                            value = r.data[0].SHORT16_0;
                            // The four gas words are shown unsigned: a word read as -1 appears as
                            // 65535.
                            textBoxMSVVocIdx.Text = ((ushort)value).ToString();

                            value = r.data[1].SHORT16_0;
                            textBoxMSVNoxIdx.Text = ((ushort)value).ToString();

                            value = r.data[2].SHORT16_0;
                            textBoxMSVVocSraw.Text = ((ushort)value).ToString();

                            value = r.data[3].SHORT16_0;
                            textBoxMSVNoxSraw.Text = ((ushort)value).ToString();
                        }

                        value = r.data[4].SHORT16_0;
                        if (value == short.MinValue)
                        {
                            textBoxMSVTemp.Text = ResourcesDigiGasVNI.ResourceManager.GetString("INFO_SENSOR_ERROR");
                        }
                        else
                        {
                            // Temperature is signed hundredths: 2534 shows 25.34 and -150 shows
                            // -1.5, with the unit taken from the label that the user-config reply
                            // sets.
                            textBoxMSVTemp.Text = ((float)value / 100.0).ToString();
                        }

                        value = r.data[5].SHORT16_0;
                        if (value == short.MinValue)
                        {
                            textBoxMSVHumi.Text = ResourcesDigiGasVNI.ResourceManager.GetString("INFO_SENSOR_ERROR");
                        }
                        else
                        {
                            // Humidity uses the same signed hundredths scale, so 4520 shows 45.2.
                            textBoxMSVHumi.Text = ((float)value / 100.0).ToString();
                        }

                        value = r.data[6].SHORT16_0;
                        if (value == short.MinValue)
                        {
                            textBoxMSVDew.Text = ResourcesDigiGasVNI.ResourceManager.GetString("INFO_SENSOR_ERROR");
                        }
                        else
                        {
                            // Dew point also uses hundredths and shares the temperature unit
                            // label.
                            textBoxMSVDew.Text = ((float)value / 100.0).ToString();
                        }



                        // 设置当前状态信息
                        string s1 = Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_OK");
                        // 为了简便，读出全部通道的全部数据并通过下面函数显示在界面上
                        SetCurrentStatus(s1 + "\t" + r.errorText);
                    }
                    break;

                // Same layout and marker rules as GET_MSV, but the values go to the Calibed boxes.
                case ENUM_COMMAND_DigiGasVNI.GET_MSV_CALIBED:
                    if (r.errorCode != 0)
                    {
                        // 设置当前状态信息
                        string s1 = Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_FAIL"); ;
                        SetCurrentStatus(s1 + "\t" + r.errorText);
                    }
                    else
                    {
                        // 根据界面类型显示数据
                        short value;

                        value = r.data[0].SHORT16_0;
                        if (value == short.MinValue)
                        {
                            textBoxMSVVocIdxCalibed.Text = ResourcesDigiGasVNI.ResourceManager.GetString("INFO_SENSOR_ERROR");
                            textBoxMSVNoxIdxCalibed.Text = ResourcesDigiGasVNI.ResourceManager.GetString("INFO_SENSOR_ERROR");
                            textBoxMSVVocSrawCalibed.Text = ResourcesDigiGasVNI.ResourceManager.GetString("INFO_SENSOR_ERROR");
                            textBoxMSVNoxSrawCalibed.Text = ResourcesDigiGasVNI.ResourceManager.GetString("INFO_SENSOR_ERROR");
                        }
                        else
                        {
                            value = r.data[0].SHORT16_0;
                            textBoxMSVVocIdxCalibed.Text = ((ushort)value).ToString();

                            value = r.data[1].SHORT16_0;
                            textBoxMSVNoxIdxCalibed.Text = ((ushort)value).ToString();

                            value = r.data[2].SHORT16_0;
                            textBoxMSVVocSrawCalibed.Text = ((ushort)value).ToString();

                            value = r.data[3].SHORT16_0;
                            textBoxMSVNoxSrawCalibed.Text = ((ushort)value).ToString();
                        }

                        value = r.data[4].SHORT16_0;
                        if (value == short.MinValue)
                        {
                            textBoxMSVTempCalibed.Text = ResourcesDigiGasVNI.ResourceManager.GetString("INFO_SENSOR_ERROR");
                        }
                        else
                        {
                            textBoxMSVTempCalibed.Text = ((float)value / 100.0).ToString();
                        }

                        value = r.data[5].SHORT16_0;
                        if (value == short.MinValue)
                        {
                            textBoxMSVHumiCalibed.Text = ResourcesDigiGasVNI.ResourceManager.GetString("INFO_SENSOR_ERROR");
                        }
                        else
                        {
                            textBoxMSVHumiCalibed.Text = ((float)value / 100.0).ToString();
                        }

                        value = r.data[6].SHORT16_0;
                        if (value == short.MinValue)
                        {
                            textBoxMSVDewCalibed.Text = ResourcesDigiGasVNI.ResourceManager.GetString("INFO_SENSOR_ERROR");
                        }
                        else
                        {
                            textBoxMSVDewCalibed.Text = ((float)value / 100.0).ToString();
                        }
                        // 设置当前状态信息
                        string s1 = Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_OK");
                        // 为了简便，读出全部通道的全部数据并通过下面函数显示在界面上
                        SetCurrentStatus(s1 + "\t" + r.errorText);
                    }
                    break;

                case ENUM_COMMAND_DigiGasVNI.GET_SENSORUSERCONFIG:
                    if (r.errorCode != 0)
                    {
                        // 设置当前状态信息
                        string s1 = ResourcesDigiGasVNI.ResourceManager.GetString("GET_SENSORUSERCONFIG_FAIL");
                        string s2 = s1 + "\t" + r.errorText;
                        SetCurrentStatus(s2);
                    }
                    else
                    {
                        // 根据界面类型显示数据
                        short methanebalance;

                        // Words arrive unsigned and are reinterpreted as signed so that negative
                        // settings survive: for an offset, 65436 becomes -100 and is shown as -1.
                        methanebalance = (short)r.data[0].USHORT16_0;
                        comboBoxTempUnit.SelectedValue = (int)methanebalance;
                        // Any unit code other than CONST_TEMPUNIT_C is shown as Fahrenheit, on
                        // both the temperature and the dew point label.
                        if (methanebalance == DigiGasVNIDataModel.CONST_TEMPUNIT_C)
                        {
                            labelDewUnit.Text = "℃";
                            labelTempUnit.Text = "℃";
                        }
                        else
                        {
                            labelDewUnit.Text = "℉";
                            labelTempUnit.Text = "℉";
                        }

                        methanebalance = (short)r.data[1].USHORT16_0;
                        textBoxTempOffset.Text = ((float)methanebalance / 100.0).ToString();

                        methanebalance = (short)r.data[2].USHORT16_0;
                        textBoxHumiOffset.Text = ((float)methanebalance / 100.0).ToString();

                        methanebalance = (short)r.data[3].USHORT16_0;
                        // Word 3 selects the float byte order entry by its numeric value, the same
                        // value SetSensorUserConfig sends back as word 3.
                        comboBoxFloatByteOrder.SelectedValue = (int)methanebalance;

                        // 设置当前状态信息
                        string s1 = ResourcesDigiGasVNI.ResourceManager.GetString("GET_SENSORUSERCONFIG_OK");
                        string s2 = s1 + "\t" + r.errorText;
                        SetCurrentStatus(s2);
                    }
                    break;

                // Both outcomes are shown in a modal box, and the user config is then read again,
                // so the fields show what the device now holds rather than what was typed.
                case ENUM_COMMAND_DigiGasVNI.SET_SENSORUSERCONFIG:
                    if (r.errorCode != 0)
                    {
                        // 设置当前状态信息
                        string s1 = ResourcesDigiGasVNI.ResourceManager.GetString("SET_SENSORUSERCONFIG_FAIL");
                        string s2 = s1 + "\t" + r.errorText;
                        MessageBox.Show(s2);
                        SetCurrentStatus(s2);
                    }
                    else
                    {
                        // 设置当前状态信息
                        string s1 = ResourcesDigiGasVNI.ResourceManager.GetString("SET_SENSORUSERCONFIG_OK");
                        string s2 = s1 + "\t" + r.errorText;
                        MessageBox.Show(s2);
                        SetCurrentStatus(s2);
                    }
                    // 重新查询
                    GetSensorUserConfig();
                    break;

                // The factory-config reply carries a single word, the sensor type code, which
                // selects the matching combo entry.
                case ENUM_COMMAND_DigiGasVNI.GET_SENSORFACTORYCONFIG:
                    if (r.errorCode != 0)
                    {
                        // 设置当前状态信息
                        SetCurrentStatus("读取传感器设置失败\t" + r.errorText);
                    }
                    else
                    {
                        // 设置当前状态信息
                        SetCurrentStatus("读取传感器设置成功\t" + r.errorText);

                        // 根据界面类型显示数据
                        ushort methanebalance = (ushort)r.data[0].USHORT16_0;
                        comboBoxSensorType.SelectedValue = (int)methanebalance;
                    }
                    break;

                // Like the user-config write: the result is shown either way and the factory
                // config is read back afterwards.
                case ENUM_COMMAND_DigiGasVNI.SET_SENSORFACTORYCONFIG:
                    if (r.errorCode != 0)
                    {
                        // 设置当前状态信息
                        string s1 = "设置传感器设置失败\t" + r.errorText;
                        MessageBox.Show(s1);
                        SetCurrentStatus(s1);
                    }
                    else
                    {
                        // 设置当前状态信息
                        string s1 = "设置传感器设置成功\t" + r.errorText;
                        MessageBox.Show(s1);
                        SetCurrentStatus(s1);
                    }
                    // 重新查询
                    GetSensorFactoryConfig();
                    break;

                // Reply word 0 is the self-test state, shown as four hex digits followed by a text
                // when it is recognised.
                case ENUM_COMMAND_DigiGasVNI.GET_ASYNCOP_SELFTEST:
                    if (r.errorCode != 0)
                    {
                        // 设置当前状态信息
                        string s1 = ResourcesDigiGasVNI.ResourceManager.GetString("INFO_GET_ASYNCOP_SELFTEST_FAIL");
                        string s2 = s1 + "\t" + r.errorText;
                        SetCurrentStatus(s2);
                    }
                    else
                    {
                        // 设置当前状态信息
                        string s1 = ResourcesDigiGasVNI.ResourceManager.GetString("INFO_GET_ASYNCOP_SELFTEST_OK");
                        string s2 = s1 + "\t" + r.errorText;
                        SetCurrentStatus(s2);

                        // 根据界面类型显示数据
                        ushort data = r.data[0].USHORT16_0;
                        // 存储原始值16进制值用（可选）
                        string ss = data.ToString("X4");

                        // For example a word of 5 prints as "0005". The exact codes OK, FAIL and
                        // TESTING are tried first, and only then the sensor-error bit mask; a
                        // value that matches none of them shows only the hex.
                        if (data == DigiGasVNIDataModel.ASYNCOP_SELFTEST_RESULT_OK)
                        {
                            ss = ss + " " + ResourcesDigiGasVNI.ResourceManager.GetString("INFO_ASYNCOP_SELFTEST_OK"); ;
                        }
                        else if (data == DigiGasVNIDataModel.ASYNCOP_SELFTEST_RESULT_FAIL)
                        {
                            ss = ss + " " + ResourcesDigiGasVNI.ResourceManager.GetString("INFO_ASYNCOP_SELFTEST_FAIL"); ;
                        }
                        else if (data == DigiGasVNIDataModel.ASYNCOP_SELFTEST_RESULT_TESTING)
                        {
                            ss = ss + " " + ResourcesDigiGasVNI.ResourceManager.GetString("INFO_ASYNCOP_SELFTEST_TESTING"); ;
                        }
                        else if ((data & DigiGasVNIDataModel.ASYNCOP_SELFTEST_RESULT_SENSORERROR) == DigiGasVNIDataModel.ASYNCOP_SELFTEST_RESULT_SENSORERROR)
                        {
                            ss = ss + " " + ResourcesDigiGasVNI.ResourceManager.GetString("INFO_ASYNCOP_SELFTEST_SENSORERROR"); ;
                        }
                        textBoxAsyncOpSelfTest.Text = ss;
                    }
                    break;

                // Either result is shown, then the test state is read once; the timer started by
                // SetAsyncOpSelfTest keeps polling after that.
                case ENUM_COMMAND_DigiGasVNI.SET_ASYNCOP_SELFTEST:
                    if (r.errorCode != 0)
                    {
                        // 设置当前状态信息
                        string s1 = ResourcesDigiGasVNI.ResourceManager.GetString("INFO_SET_ASYNCOP_SELFTEST_FAIL");
                        string s2 = s1 + "\t" + r.errorText;
                        MessageBox.Show(s2);
                        SetCurrentStatus(s2);
                    }
                    else
                    {
                        // 设置当前状态信息
                        string s1 = ResourcesDigiGasVNI.ResourceManager.GetString("INFO_SET_ASYNCOP_SELFTEST_OK");
                        string s2 = s1 + "\t" + r.errorText;
                        MessageBox.Show(s2);
                        SetCurrentStatus(s2);
                    }
                    // 重新查询
                    GetAsyncOpSelfTest();
                    break;

                // Words 0 and 1 identify product series and model, and words 2 and 3 pack hardware
                // and firmware versions as major times 256 plus minor.
                case ENUM_COMMAND_DigiGasVNI.GET_DEVICE_NAMEVERSION:
                    // 设备信息
                    if (r.errorCode != 0)
                    {
                        // 设置当前状态信息
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_FAIL") + "\t" + r.errorText);
                    }
                    else
                    {
                        // 设置当前状态信息
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_OK") + "\t" + r.errorText);

                        // 取得返回值
                        int index;
                        short[] str = new short[DigiGasVNIDataModel.MBR_DEVICE_NAMEVERSION_NUM];
                        IList<DataUnion> returnList = r.data;
                        // Copies the reply words in order into the local array as signed shorts.
                        for (index = 0; index < returnList.Count; index++)
                        {
                            DataUnion d = returnList[index];
                            str[index] = d.SHORT16_0;
                        }

                        // 字节string化制作字符串
                        string s;
                        // 解析得到产品系列和设备型号
                        short deviceNo = str[0];
                        short model = str[1];
                        // Only the expected series together with the expected model yields the
                        // device name; any other pair shows the unknown-device text, but the
                        // version numbers are still appended.
                        if (deviceNo == DigiGasVNIDataModel.MODULEINFO_PRODUCT_SERIES)
                        {
                            switch ((ushort)model)
                            {
                                // 模块型号 
                                case DigiGasVNIDataModel.MODULEINFO_PRODUCT_NUMBER:
                                    s = Constant.CONST_DEVICE_DIGIGASVNI;
                                    break;
                                default:
                                    s = Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
                                    break;
                            }
                        }
                        else
                        {
                            s = Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
                        }

                        // [产品系列][设备型号]
                        s = s + " ";

                        // [硬件版本]
                        s = s + "Ver";
                        string s1;
                        // For example a word of 258, which is 0x0102, prints as "1.2".
                        s1 = string.Format("{0}.{1}", str[2] / 256, str[2] % 256);
                        s = s + s1;

                        // [固件版本]
                        s = s + " ";
                        s1 = string.Format("{0}.{1}", str[3] / 256, str[3] % 256);
                        s = s + s1;

                        textBoxDeviceInfo.Text = s;
                    }
                    break;

                // Reply layout: year, then month times 256 plus day, then hour times 256 plus
                // minute, then the serial number; the same packing SetModInfo sends.
                case ENUM_COMMAND_DigiGasVNI.GET_MODINFO:
                    if (r.errorCode != 0)
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MODINFO_FAIL") + "\t" + r.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MODINFO_OK") + "\t" + r.errorText);

                        // 取得返回值
                        int index;
                        short[] str = new short[DigiGasVNIDataModel.MBR_D_MODINFO_NUM + 1];
                        IList<DataUnion> returnList = r.data;
                        for (index = 0; index < returnList.Count; index++)
                        {
                            DataUnion d = returnList[index];
                            str[index] = d.SHORT16_0;
                        }

                        // 日期
                        string s = string.Format("{0}-{1}-{2}",
                            str[0],
                            str[1] / 256,
                            str[1] % 256
                            );
                        // A second word of 3103 splits into 12 and 31, so the date reads
                        // year-12-31 without zero padding.
                        textBoxDeviceManuDate.Text = s;
                        // 时间
                        s = string.Format("{0}:{1}",
                            str[2] / 256,
                            str[2] % 256
                            );
                        textBoxDeviceManuTime.Text = s;
                        // 序号
                        s = ((ushort)str[3]).ToString();
                        // The serial number is shown unsigned, so values above 32767 do not print
                        // as negative.
                        textBoxDeviceSerNo.Text = s;
                    }
                    break;

                case ENUM_COMMAND_DigiGasVNI.SET_MODINFO:
                    if (r.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_MODINFO_FAIL") + "\t" + r.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_MODINFO_OK") + "\t" + r.errorText);
                    }
                    // Module info is read back after both outcomes so the fields match the device.
                    GetModInfo();
                    break;

                // Reply word order: address, baud rate, protocol, parity, data bits, stop bits,
                // response delay, active output interval; buttonSetUsart_Click sends the same
                // order.
                case ENUM_COMMAND_DigiGasVNI.GET_USART:
                    if (r.errorCode != 0)
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_USART_FAIL") + "\t" + r.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_USART_OK") + "\t" + r.errorText);

                        // 取得返回值
                        int index;
                        short[] str = new short[DigiGasVNIDataModel.MBR_USART_NUM + 1];
                        IList<DataUnion> returnList = r.data;
                        for (index = 0; index < returnList.Count; index++)
                        {
                            DataUnion d = returnList[index];
                            str[index] = d.SHORT16_0;
                        }

                        // [设备地址]
                        textBoxUsartAddress.Text = str[0].ToString();

                        // [波特率]
                        comboBoxUsartBaudrate.SelectedValue = (int)str[1];

                        // [通信协议]
                        comboBoxUsartProtocol.SelectedValue = (int)str[2];

                        // [校验方式]
                        comboBoxUsartParity.SelectedValue = (int)str[3];

                        // [数据位数]
                        comboBoxUsartDataBits.SelectedValue = (int)str[4];

                        // [停止位数]
                        comboBoxUsartStopBits.SelectedValue = (int)str[5];

                        // [应答延时]
                        textBoxUsartResponseDelay.Text = str[6].ToString();

                        // [主动上报间隔]
                        textBoxUsartActiveOutputInterval.Text = str[7].ToString();
                    }
                    break;

                case ENUM_COMMAND_DigiGasVNI.SET_USART:
                    if (r.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_USART_FAIL") + "\t" + r.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_USART_OK") + "\t" + r.errorText);
                    }
                    // Serial settings are read back after both outcomes.
                    GetUsart();
                    break;

                // The user tag is four words holding eight characters, high byte first within each
                // word.
                case ENUM_COMMAND_DigiGasVNI.GET_USERTAG:
                    if (r.errorCode != 0)
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_USERTAG_FAIL") + "\t" + r.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_USERTAG_OK") + "\t" + r.errorText);

                        // 取得返回值
                        int index;
                        ushort[] str = new ushort[DigiGasVNIDataModel.MBR_USERTAG_NUM + 1];
                        IList<DataUnion> returnList = r.data;
                        for (index = 0; index < returnList.Count; index++)
                        {
                            DataUnion d = returnList[index];
                            str[index] = (ushort)d.SHORT16_0;
                        }

                        // SN号
                        string s;
                        // Each word yields two character codes from 0 to 255: 0x4142 becomes 'A'
                        // then 'B', the reverse of SetSN's packing.
                        char[] charArray = new char[] { (char)(str[0] / 256), (char)(str[0] % 256), (char)(str[1] / 256), (char)(str[1] % 256), (char)(str[2] / 256), (char)(str[2] % 256), (char)(str[3] / 256), (char)(str[3] % 256) };
                        StringBuilder retString = new StringBuilder();
                        retString.Append(charArray);
                        s = retString.ToString();
                        textBoxSN.Text = s;
                    }
                    break;

                case ENUM_COMMAND_DigiGasVNI.SET_USERTAG:
                    if (r.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_USERTAG_FAIL") + "\t" + r.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_USERTAG_OK") + "\t" + r.errorText);
                    }
                    // The tag is read back after both outcomes so the text box shows what the
                    // device stored.
                    GetSN();
                    break;


                // Whatever the unlock result, RefreshDeviceParams queues a full re-read of every
                // block.
                case ENUM_COMMAND_DigiGasVNI.SET_DEBUGENABLE_PASSWORD:
                    if (r.errorCode != 0)
                    {
                        // 设置当前状态信息
                        string s2 = "设置解锁失败\t" + r.errorText;
                        SetCurrentStatus(s2);
                    }
                    else
                    {
                        // 设置当前状态信息
                        string s2 = "设置解锁成功\t" + r.errorText;
                        SetCurrentStatus(s2);
                    }

                    // 重新查询
                    RefreshDeviceParams();
                    break;

            }//Switch
        }

        /// <summary>
        /// Turns the numeric connection settings into display names by scanning Constant's lists,
        /// which are separate from the DigiGasVNIDataModel lists bound to the combos here, and
        /// stops at the first entry whose value matches. Parity and stop bits are enums and are
        /// compared as int.
        /// </summary>
        private void setCommParams()
        {
            // 节点号
            byte deviceModbusAddress = (byte)deviceCommParams.modbusAddress;
            // 串口名
            string deviceCommPort = deviceCommParams.commPort;
            // 波特率
            DataItem d = null;
            for (int i = 0; i < Constant.commBaudrate.Count; i++)
            {
                d = (DataItem)Constant.commBaudrate[i];
                if (d.value == deviceCommParams.commBaudrate)
                {
                    break;
                }
            }
            string deviceBaudrate = d.name;

            // 协议名
            for (int i = 0; i < Constant.commProtocol.Count; i++)
            {
                d = (DataItem)Constant.commProtocol[i];
                if (d.value == deviceCommParams.commProtocol)
                {
                    break;
                }
            }
            string deviceCommProtocol = d.name;

            //数据位
            for (int i = 0; i < Constant.commDatabits.Count; i++)
            {
                d = (DataItem)Constant.commDatabits[i];
                if (d.value == deviceCommParams.commDatabits)
                {
                    break;
                }
            }
            string deviceCommDatabits = d.name;

            //检验位
            for (int i = 0; i < Constant.commParity.Count; i++)
            {
                d = (DataItem)Constant.commParity[i];
                if (d.value == (int)deviceCommParams.commParity)
                {
                    break;
                }
            }
            string deviceCommParity = d.name;

            // 停止位
            for (int i = 0; i < Constant.commStopbits.Count; i++)
            {
                d = (DataItem)Constant.commStopbits[i];
                if (d.value == (int)deviceCommParams.commStopbits)
                {
                    break;
                }
            }
            string deviceCommStopbits = d.name;

            // The resource string's placeholders 0 to 6 must follow this argument order: address,
            // protocol, port, baud rate, data bits, parity, stop bits.
            string s = string.Format(Resources.ResourceManager.GetString("INFO_DEVICE_COMM_INFO"),
                deviceModbusAddress, deviceCommProtocol, deviceCommPort, deviceBaudrate, deviceCommDatabits, deviceCommParity, deviceCommStopbits);
            textBoxCommParams.Text = s;
        }

        /// <summary>
        /// Read handlers check IsRunning first because the Get helpers use commService without a
        /// null check.
        /// </summary>
        private void buttonGetDeviceInfo_Click(object sender, EventArgs e)
        {
            //是否已参数
            if (!IsRunning())
            {
                // 通讯准备未就绪
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            GetDeviceInfo();
        }

        /// <summary>
        /// A read request carries only the command code and no data words; its reply is handled by
        /// the GET_DEVICE_NAMEVERSION branch of Message.
        /// </summary>
        private void GetDeviceInfo()
        {
            CommRequest c = new CommRequest();
            c.command = (ushort)ENUM_COMMAND_DigiGasVNI.GET_DEVICE_NAMEVERSION;
            commService.AddUserRequest(c);
        }

        private void buttonGetModInfo_Click(object sender, EventArgs e)
        {
            //是否已参数
            if (!IsRunning())
            {
                // 通讯准备未就绪
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            GetModInfo();
        }

        /// <summary>
        /// Queues a module-info read; the reply fills the date, time and serial fields.
        /// </summary>
        private void GetModInfo()
        {
            CommRequest c = new CommRequest();
            c.command = (ushort)ENUM_COMMAND_DigiGasVNI.GET_MODINFO;
            commService.AddUserRequest(c);
        }

        private void buttonGetUsart_Click(object sender, EventArgs e)
        {
            //是否已参数
            if (!IsRunning())
            {
                // 通讯准备未就绪
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            GetUsart();
        }

        /// <summary>
        /// Queues a serial-settings read; the reply sets the address, the five combos and the two
        /// timing fields.
        /// </summary>
        private void GetUsart()
        {
            CommRequest c = new CommRequest();
            c.command = (ushort)ENUM_COMMAND_DigiGasVNI.GET_USART;
            commService.AddUserRequest(c);
        }

        /// <summary>
        /// Builds eight words in the order the GET_USART reply uses and aborts on the first invalid
        /// field, so a request is queued only when all eight are valid.
        /// </summary>
        private void buttonSetUsart_Click(object sender, EventArgs e)
        {
            //是否已参数
            if (!IsRunning())
            {
                // 通讯准备未就绪
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest c = new CommRequest();
            c.command = (ushort)ENUM_COMMAND_DigiGasVNI.SET_USART;
            IList<DataUnion> dataList = c.data;

            ushort s;
            DataUnion dataUnion;

            // [设备地址]
            try
            {
                // ushort.Parse throws on empty text, non-digits, negatives or values above 65535,
                // and any of these aborts before queuing.
                s = ushort.Parse(textBoxUsartAddress.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = s;
            dataList.Add(dataUnion);

            // All five combos need a selection; the ones cleared at load stay null until a
            // GET_USART reply sets them.
            if (comboBoxUsartBaudrate.SelectedValue == null || comboBoxUsartProtocol.SelectedValue == null || comboBoxUsartParity.SelectedValue == null || comboBoxUsartDataBits.SelectedValue == null || comboBoxUsartStopBits.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            // [波特率]
            s = (ushort)(int)comboBoxUsartBaudrate.SelectedValue;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = s;
            dataList.Add(dataUnion);

            // [通信协议]
            s = (ushort)(int)comboBoxUsartProtocol.SelectedValue;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = s;
            dataList.Add(dataUnion);

            // [校验方式]
            s = (ushort)(int)comboBoxUsartParity.SelectedValue;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = s;
            dataList.Add(dataUnion);

            // [数据位数]
            s = (ushort)(int)comboBoxUsartDataBits.SelectedValue;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = s;
            dataList.Add(dataUnion);

            // [停止位数]
            s = (ushort)(int)comboBoxUsartStopBits.SelectedValue;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = s;
            dataList.Add(dataUnion);

            // [应答延时]
            try
            {
                s = ushort.Parse(textBoxUsartResponseDelay.Text.Trim());
                // 0 to 250 is accepted; 251 shows the range message, while text that does not
                // parse goes to the catch and shows the general input error.
                if (s > 250)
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
            dataUnion.USHORT16_0 = s;
            dataList.Add(dataUnion);

            // [主动上报间隔]
            try
            {
                // The active output interval has the same 0 to 250 rule and the same two messages.
                s = ushort.Parse(textBoxUsartActiveOutputInterval.Text.Trim());
                if (s > 250)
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
            dataUnion.USHORT16_0 = s;
            dataList.Add(dataUnion);

            // 添加请求
            commService.AddUserRequest(c);
        }

        private void buttonFillModInfo_Click(object sender, EventArgs e)
        {
            FillModInfo();
        }

        /// <summary>
        /// Fills date and time from the local clock in the unpadded shapes SetModInfo splits: month
        /// 3, day 7 gives "year-3-7", and 9:05 gives "9:5". Then it advances the serial number by
        /// one.
        /// </summary>
        private void FillModInfo()
        {
            // [出厂日期]  [出厂时间]
            DateTime dt = System.DateTime.Now;
            textBoxDeviceManuDate.Text = string.Format("{0}-{1}-{2}", dt.Year, dt.Month, dt.Day);
            textBoxDeviceManuTime.Text = string.Format("{0}:{1}", dt.Hour, dt.Minute);


            // [出厂序号]
            string t = textBoxDeviceSerNo.Text.Trim();
            // Empty text becomes 1068 and is then increased to 1069 below; 41 becomes 42; text
            // that does not parse is replaced by 1068 without an increase.
            if (t.Equals(""))
            {
                textBoxDeviceSerNo.Text = t = "1068";

            }

            int i;
            try
            {
                i = ushort.Parse(t);
                i++;
                textBoxDeviceSerNo.Text = i.ToString();
            }
            catch (Exception)
            {
                textBoxDeviceSerNo.Text = t = "1068";

            }
        }

        private void buttonSetModInfo_Click(object sender, EventArgs e)
        {
            SetModInfo();
        }

        /// <summary>
        /// Packs the module-info fields into four words in the layout the GET_MODINFO branch reads
        /// back.
        /// </summary>
        private void SetModInfo()
        {
            //是否已参数
            if (!IsRunning())
            {
                // 通讯准备未就绪
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest c = new CommRequest();
            c.command = (ushort)ENUM_COMMAND_DigiGasVNI.SET_MODINFO;
            IList<DataUnion> dataList = c.data;

            // 根据界面实际情况取数据
            ushort year, month, day, hour, minute, serno;

            // [出厂日期]
            string text = textBoxDeviceManuDate.Text.Trim();
            // The date must split on '-' into year, month and day, and the time on ':' into hour
            // and minute.
            string[] value_s = text.Split(new Char[] { '-' });
            year = ushort.Parse(value_s[0]);
            month = ushort.Parse(value_s[1]);
            day = ushort.Parse(value_s[2]);

            // [出厂时间]
            text = textBoxDeviceManuTime.Text.Trim();
            value_s = text.Split(new Char[] { ':' });
            hour = ushort.Parse(value_s[0]);
            minute = ushort.Parse(value_s[1]);

            // [出厂序号]
            serno = ushort.Parse(textBoxDeviceSerNo.Text.Trim());

            // 根据单片机端的要求制作返回消息
            DataUnion d;
            d = new DataUnion();
            d.USHORT16_0 = (ushort)(year);
            dataList.Add(d);
            d = new DataUnion();
            // Month and day share one word: month 3, day 7 gives 3 × 256 + 7 = 775.
            d.USHORT16_0 = (ushort)(month * 256 + day);
            dataList.Add(d);
            d = new DataUnion();
            d.USHORT16_0 = (ushort)(hour * 256 + minute);
            dataList.Add(d);
            d = new DataUnion();
            d.USHORT16_0 = (ushort)(serno);
            dataList.Add(d);

            // 添加请求
            commService.AddUserRequest(c);
        }

        /// <summary>
        /// Queues the same full read as the refresh button, behind the same IsRunning check.
        /// </summary>
        private void buttonGetChnlParams_Click(object sender, EventArgs e)
        {
            //是否已参数
            if (!IsRunning())
            {
                // 通讯准备未就绪
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            RefreshDeviceParams();
        }
        /// <summary>
        /// Asks the worker to stop, then drops the reference so IsRunning turns false and the
        /// guarded handlers refuse further requests.
        /// </summary>
        public void Stop()
        {
            //　继续发送通信请求，直到没有请求积压时exit
            if (commService != null)
            {
                commService.RequestStop();
            }

            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;

            // Cleared so that the next start takes its parameters again from the global selection
            // or the dialog.
            deviceCommParams = null;

            // 通讯停止
            progressBar.Style = ProgressBarStyle.Blocks;

            //　去掉通信用线程对象
            commService = null;
        }

        /// <summary>
        /// Only tests whether a service object is held; it does not check whether the worker thread
        /// is still alive.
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
        /// Returns null when nothing on this thread has focus or when the focused window is not a
        /// .NET control.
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

        /// <summary>
        /// Queues both the raw and the calibrated measured values, which fill the two sets of
        /// reading boxes.
        /// </summary>
        private void buttonGetMSV_Click(object sender, EventArgs e)
        {
            //是否已参数
            if (!IsRunning())
            {
                // 通讯准备未就绪
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            //　发送本次相应的命令帧文本
            GetMSV();
            GetMSVCalibed();
        }

        /// <summary>
        /// Measured values go through AddCommonRequest, while every other request in this control
        /// uses AddUserRequest; how the two are scheduled is decided inside the service.
        /// </summary>
        private void GetMSV()
        {
            CommRequest c = new CommRequest();
            c.command = (ushort)ENUM_COMMAND_DigiGasVNI.GET_MSV;
            commService.AddCommonRequest(c);
        }

        private void GetMSVCalibed()
        {
            CommRequest c = new CommRequest();
            c.command = (ushort)ENUM_COMMAND_DigiGasVNI.GET_MSV_CALIBED;
            commService.AddCommonRequest(c);
        }

        private void buttonRefreshAllParams_Click(object sender, EventArgs e)
        {
            // 通讯准备未就绪
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            RefreshDeviceParams();
        }

        /// <summary>
        /// Unlock is guarded like the reads, because SetDebugEnablePassword uses commService
        /// directly.
        /// </summary>
        private void buttonUnlock_Click(object sender, EventArgs e)
        {
            // 通讯准备未就绪
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            SetDebugEnablePassword();
        }

        /// <summary>
        /// Sends two fixed words, DEBUGENABLE_PASSWORD1 then DEBUGENABLE_PASSWORD2, from the data
        /// model; the reply branch then triggers a full refresh.
        /// </summary>
        private void SetDebugEnablePassword()
        {
            CommRequest c = new CommRequest();
            c.command = (ushort)ENUM_COMMAND_DigiGasVNI.SET_DEBUGENABLE_PASSWORD;
            IList<DataUnion> returnList = c.data;
            DataUnion dataUnion;

            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = DigiGasVNIDataModel.DEBUGENABLE_PASSWORD1;
            returnList.Add(dataUnion);

            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = DigiGasVNIDataModel.DEBUGENABLE_PASSWORD2;
            returnList.Add(dataUnion);

            commService.AddUserRequest(c);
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
        /// Queues a factory-config read; its reply selects the sensor type combo entry.
        /// </summary>
        private void GetSensorFactoryConfig()
        {
            CommRequest c = new CommRequest();
            c.command = (ushort)ENUM_COMMAND_DigiGasVNI.GET_SENSORFACTORYCONFIG;
            commService.AddUserRequest(c);
        }

        /// <summary>
        /// The running check is inside SetSensorFactoryConfig, so this handler calls it directly.
        /// </summary>
        private void buttonSetSensorFactoryConfig_Click(object sender, EventArgs e)
        {
            SetSensorFactoryConfig();
        }

        /// <summary>
        /// Sends a single word, the sensor type code taken from the combo's selected value.
        /// </summary>
        private void SetSensorFactoryConfig()
        {
            //是否已参数
            if (!IsRunning())
            {
                // 通讯准备未就绪
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest c = new CommRequest();
            c.command = (ushort)ENUM_COMMAND_DigiGasVNI.SET_SENSORFACTORYCONFIG;
            IList<DataUnion> dataList = c.data;
            DataUnion dataUnion;

            if (comboBoxSensorType.SelectedValue == null)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            //  [传感器类型]
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (ushort)(int)comboBoxSensorType.SelectedValue;
            dataList.Add(dataUnion);

            // 添加请求
            commService.AddUserRequest(c);
        }

        private void buttonSetSensorUserConfig_Click(object sender, EventArgs e)
        {
            SetSensorUserConfig();
        }

        /// <summary>
        /// Checks both offsets in display units against limits stored in hundredths, scales them by
        /// 100, then needs both combo selections, so the offset messages come first. Four words are
        /// sent in the order the GET_SENSORUSERCONFIG reply reads them: unit, temperature offset,
        /// humidity offset, byte order.
        /// </summary>
        private void SetSensorUserConfig()
        {
            //是否已参数
            if (!IsRunning())
            {
                // 通讯准备未就绪
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            float f1;
            try
            {
                f1 = float.Parse(textBoxTempOffset.Text.Trim());
                // The limits are divided by 100 so the comparison is made in the same units the
                // user typed.
                if ((f1 < (float)(DigiGasVNIDataModel.CONST_TEMPOFFSET_MIN / 100.0)) || (f1 > (float)(DigiGasVNIDataModel.CONST_TEMPOFFSET_MAX / 100.0)))
                {
                    MessageBox.Show(ResourcesDigiGasVNI.ResourceManager.GetString("VALIDATE_TEMPOFFSET_RANGE"));
                    return;
                }
                // The later cast rounds to the nearest hundredth. For example, 1.239 becomes
                // 124.
                f1 = (float)(f1 * 100.0);
            }
            catch (Exception)
            {
                MessageBox.Show(ResourcesDigiGasVNI.ResourceManager.GetString("VALIDATE_TEMPOFFSET_ERROR"));
                return;
            }

            float f2;
            try
            {
                f2 = float.Parse(textBoxHumiOffset.Text.Trim());
                if ((f2 < (float)(DigiGasVNIDataModel.CONST_HUMIOFFSET_MIN / 100.0)) || (f2 > (float)(DigiGasVNIDataModel.CONST_HUMIOFFSET_MAX / 100.0)))
                {
                    MessageBox.Show(ResourcesDigiGasVNI.ResourceManager.GetString("VALIDATE_HUMIOFFSET_RANGE"));
                    return;
                }
                // The humidity offset is scaled to hundredths the same way as the temperature
                // offset.
                f2 = (float)(f2 * 100.0);
            }
            catch (Exception)
            {
                MessageBox.Show(ResourcesDigiGasVNI.ResourceManager.GetString("VALIDATE_HUMIOFFSET_ERROR"));
                return;
            }

            // Both combos start with no selection at load and get one only from a user-config
            // reply or the user.
            if (comboBoxTempUnit.SelectedValue == null || comboBoxFloatByteOrder.SelectedValue == null)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            CommRequest c = new CommRequest();
            c.command = (ushort)ENUM_COMMAND_DigiGasVNI.SET_SENSORUSERCONFIG;
            IList<DataUnion> returnList = c.data;
            DataUnion dataUnion;

            // [温度单位]
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (ushort)(int)comboBoxTempUnit.SelectedValue;
            returnList.Add(dataUnion);

            // [温度补偿]
            dataUnion = new DataUnion();
            // Math.Round rounds exact halves to even; the cast to short keeps the sign and the
            // cast to ushort keeps the bit pattern, so -0.25 becomes -25 and is sent as 65511,
            // which the reply branch turns back into -0.25.
            dataUnion.USHORT16_0 = (ushort)(short)Math.Round(f1);
            returnList.Add(dataUnion);

            // [湿度补偿]
            dataUnion = new DataUnion();
            // The humidity offset goes through the same signed-to-unsigned packing.
            dataUnion.USHORT16_0 = (ushort)(short)Math.Round(f2);
            returnList.Add(dataUnion);

            // [浮点数编码]
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (ushort)(int)comboBoxFloatByteOrder.SelectedValue;
            returnList.Add(dataUnion);

            // 添加请求
            commService.AddUserRequest(c);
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
        /// The serial text is stored on the device as the user tag, so its read uses GET_USERTAG.
        /// </summary>
        private void GetSN()
        {
            CommRequest c = new CommRequest();
            c.command = (ushort)ENUM_COMMAND_DigiGasVNI.GET_USERTAG;
            commService.AddUserRequest(c);
        }

        private void ButtonSetSN_Click(object sender, EventArgs e)
        {
            SetSN();
        }

        /// <summary>
        /// Sends the text box contents as four words of two characters each.
        /// </summary>
        private void SetSN()
        {
            //是否已参数
            if (!IsRunning())
            {
                // 通讯准备未就绪
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            // SN号  为自定义8BYTE
            short[] str = new short[4];
            string sn = textBoxSN.Text;
            // Only exactly eight characters are sent; any other length shows the validation
            // message and queues nothing.
            if (sn.Length == 8)
            {
                char[] charArray = sn.ToCharArray();
                // The cast to byte keeps only the low 8 bits of each UTF-16 character, and pairs
                // are packed high byte first: "AB" gives 65 × 256 + 66 = 16706, the order the
                // GET_USERTAG branch unpacks.
                str[0] = (short)(((byte)charArray[0]) * 256 + (byte)charArray[1]);
                str[1] = (short)(((byte)charArray[2]) * 256 + (byte)charArray[3]);
                str[2] = (short)(((byte)charArray[4]) * 256 + (byte)charArray[5]);
                str[3] = (short)(((byte)charArray[6]) * 256 + (byte)charArray[7]);
                CommRequest c = new CommRequest();
                c.command = (ushort)ENUM_COMMAND_DigiGasVNI.SET_USERTAG;
                IList<DataUnion> dataList = c.data;
                DataUnion dataUnion;
                for (int i = 0; i < 4; i++)
                {
                    dataUnion = new DataUnion();
                    dataUnion.USHORT16_0 = (ushort)str[i];
                    dataList.Add(dataUnion);
                }
                // 添加请求
                commService.AddUserRequest(c);
            }
            else
            {
                MessageBox.Show(Resources.ResourceManager.GetString("VALIDATE_USERTAG_FAIL"));
            }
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
        /// Queues a user-config read; the reply sets unit labels, offsets and byte order.
        /// </summary>
        private void GetSensorUserConfig()
        {
            CommRequest c = new CommRequest();
            c.command = (ushort)ENUM_COMMAND_DigiGasVNI.GET_SENSORUSERCONFIG;
            commService.AddUserRequest(c);
        }

        private void ButtonGetAsyncOpSelfTest_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetAsyncOpSelfTest();
        }

        /// <summary>
        /// Queues a self-test state read; both the button and the polling timer use this method.
        /// </summary>
        private void GetAsyncOpSelfTest()
        {
            CommRequest c = new CommRequest();
            c.command = (ushort)ENUM_COMMAND_DigiGasVNI.GET_ASYNCOP_SELFTEST;
            commService.AddUserRequest(c);
        }

        private void ButtonSetAsyncOpSelfTest_Click(object sender, EventArgs e)
        {
            SetAsyncOpSelfTest();
        }

        /// <summary>
        /// Starts the self-test with one data word, then polls its state once a second through a
        /// timer and keeps the start button disabled while that polling runs.
        /// </summary>
        private void SetAsyncOpSelfTest()
        {
            //是否已参数
            if (!IsRunning())
            {
                // 通讯准备未就绪
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest c = new CommRequest();
            c.command = (ushort)ENUM_COMMAND_DigiGasVNI.SET_ASYNCOP_SELFTEST;
            IList<DataUnion> returnList = c.data;
            DataUnion dataUnion;

            // [同步测量开始位]  必须为0
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = 0;
            returnList.Add(dataUnion);

            // 添加请求
            commService.AddUserRequest(c);

            // 设定延时请求状态定时器
            timerDelayedRequest = new System.Timers.Timer(1000);
            // Elapsed is raised on the UI thread, where the button and the request queue belong.
            timerDelayedRequest.SynchronizingObject = this;
            // 定时器溢出委托方法注册
            timerDelayedRequest.Elapsed += new ElapsedEventHandler(DelayedRequest);
            // 定时器打开
            timerDelayedRequest.Enabled = true;
            // Resetting after enabling still works, because Elapsed is delivered on this control's
            // thread, which is busy with this method until it returns. The post-increment test
            // lets ticks with old counter values 0 to 10 only poll; the twelfth tick, about 12 s
            // in, polls once more, stops the timer and re-enables the button.
            timerDelayedRequestCounter = 0;
            // 自检结束之前不允许重新启动
            buttonSetAsyncOpSelfTest.Enabled = false;
        }

        /// <summary>
        /// Runs on the UI thread (the timer's SynchronizingObject) once a second; after a Stop it
        /// only counts on and gives the button back, as there is no worker to ask.
        /// </summary>
        private void DelayedRequest(object source, ElapsedEventArgs e)
        {
            // 等状态变化结束过后恢复启动按钮
            if (timerDelayedRequestCounter++ > 10)
            {
                // 定时器关闭
                timerDelayedRequest.Enabled = false;
                // 定时器停止运行用资源释放
                timerDelayedRequest.Stop();
                // 定时器内存释放
                timerDelayedRequest = null;
                // 恢复 自检启动按钮
                buttonSetAsyncOpSelfTest.Enabled = true;
            }

            // 查询自检状态
            if (IsRunning())
                GetAsyncOpSelfTest();
        }
    }
}
