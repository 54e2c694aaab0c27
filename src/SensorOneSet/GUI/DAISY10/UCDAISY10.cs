/*
 * Runs the operator panel for one sensor node. On start it takes the selected port settings, or
 * asks for them in a dialog, creates a fresh CommSrviceDAISY10, runs its DoWork on a background
 * thread and queues a read request for every parameter group. Each button builds a CommRequest
 * whose data list holds 16-bit register values in a fixed order and hands it to the service.
 * Replies arrive through the MessageSend event on the worker thread and are marshalled with Invoke
 * to Message, which dispatches on the command code and updates the matching controls. Every write
 * is followed by a re-read of the same group, so the panel shows what the device reports
 * afterwards. A non-null commService is the only running flag, and the grid's combo column holds
 * each register's parameter type, which both scales the live values and is written back to the
 * device.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties;
using System.Runtime.InteropServices;

using Com.DrasaRen.SensorOneSet.GUI.Daisy10;

namespace Com.DrasaRen.SensorOneSet.GUI.DAISY10
{
    public partial class UCDAISY10 : UserControl, ICommController
    {
        //控制组件数组
        private CheckBox[] arrayCheckBoxMeasParamCfg;

        /// <summary>
        /// Win32 GetFocus returns the handle of the window that has keyboard focus in the calling
        /// thread's message queue, or zero when none does; GetFocusedControl maps that handle back
        /// to a WinForms control.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetFocus", CharSet = CharSet.Auto)]
        internal static extern IntPtr GetFocus();

        //定义委托，异步处理消息
        public delegate void MessageHandler(MessageEventArgs e);

        /// <summary>
        /// 当前设备的通讯参数，设置时同时刷新界面显示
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
                // Assigning the property also rewrites textBoxCommParams, so the value must be
                // non-null because setCommParams reads its fields straight away; assigning the
                // public field directly skips that refresh.
                setCommParams();
            }
        }

        //表示当前设备的通讯参数设置
        public DeviceCommParams deviceCommParams = null;
        /// <summary>
        /// 通讯服务对象
        /// </summary>
        CommSrviceDAISY10 commService = null;

        //DataGridView数据集
        private List<DataViewGridItem> dataViewGridDatas = new List<DataViewGridItem>();

        /// <summary>
        /// 构造函数
        /// </summary>
        public UCDAISY10()
        {
            InitializeComponent();
            // Registers this control with the shared port manager; buttonStartComm_Click calls
            // StopAllCommController on the same manager before it starts its own session.
            CommPortManager.GetInstance().AddCloseableWindow(this);
        }

        //开始通讯
        private void buttonStartComm_Click(object sender, EventArgs e)
        {
            //首先关闭站内其它设备通讯
            CommPortManager.GetInstance().StopAllCommController();

            //获取通讯参数
            deviceCommParams = GlobalData.SelectedDeviceCommParams;
            // The globally selected parameters are used only once: clearing them means a later
            // start shows the dialog unless something sets them again.
            GlobalData.SelectedDeviceCommParams = null;
            // With no preselected parameters the user picks them in FormDeviceCommParams;
            // cancelling returns before any service or thread is created, so the panel stays in
            // its stopped state.
            if (deviceCommParams == null)//从全局参数无法获取通讯参数，则弹出界面设置
            {
                FormDeviceCommParams form = new FormDeviceCommParams();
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
            //开始通讯
            commService = new CommSrviceDAISY10(deviceCommParams);//每次通讯时都重新创建一个对象
            // A new service object is built for every session and its event is subscribed before
            // the thread starts, so no reply can be raised with no handler attached; the handler
            // runs on the worker thread.
            commService.MessageSend += new CommSrviceDAISY10.MessageEventHandler(_subthread_MessageSend);
            Thread newThread = new Thread(commService.DoWork);
            // LANGUAGE_IDX 0 gives the worker thread the zh-CN UI culture and any other value
            // gives en-US, so resource strings looked up on that thread match the chosen language.
            int languageIdx = Settings.Default.LANGUAGE_IDX;
            if (languageIdx == 0)
            {
                newThread.CurrentUICulture = new CultureInfo("zh-CN");
            }
            else
            {
                newThread.CurrentUICulture = new CultureInfo("en-US");
            }
            newThread.Name = "CommServiceDAISY10";
            newThread.Start();
            // Spins until the worker thread is running, so the requests queued by
            // RefreshDeviceParams just below are not added before DoWork has begun.
            while (!newThread.IsAlive)
                ;

            //刷新设备参数
            RefreshDeviceParams();

            // Start is disabled and Stop enabled only after the session exists; Stop restores the
            // opposite pair, so only one session per panel can be started from the buttons.
            buttonStartComm.Enabled = false;
            buttonStopComm.Enabled = true;
            progressBar.Style = ProgressBarStyle.Marquee;
        }

        /// <summary>
        /// 刷新设备参数，从设备将所有参数拉取到本机
        /// </summary>
        private void RefreshDeviceParams()
        {
            // Only queues eight read requests and returns at once; each reply later reaches
            // Message on the UI thread, which fills the matching controls, so nothing here waits
            // for or sees the results.
            GetModInfo();
            GetDeviceInfo();
            GetUsart();
            GetMSV();
            GetDeviceStatus();
            GetRadioCfg();
            GetMeasParamCfg();
            GetParamTypes();
        }

        //停止通讯
        private void buttonStopComm_Click(object sender, EventArgs e)
        {
            // Shares the teardown used by the port manager, so the button and an external stop
            // leave the panel in the same state.
            Stop();
        }

        private void UCDAISY10_Load(object sender, EventArgs e)
        {
            // Every combo box is bound to a list of DataItem entries from DAISY10DataModel,
            // showing Name and storing Value; Message and the Set methods exchange device
            // registers through these Value fields, cast to int.
            comboBoxUsartProtocol.DataSource = DAISY10DataModel.commProtocol;
            comboBoxUsartProtocol.DisplayMember = "Name";
            comboBoxUsartProtocol.ValueMember = "Value";

            comboBoxUsartBaudrate.DataSource = DAISY10DataModel.commBaudrate;
            comboBoxUsartBaudrate.DisplayMember = "Name";
            comboBoxUsartBaudrate.ValueMember = "Value";

            comboBoxUsartDataBits.DataSource = DAISY10DataModel.commDatabits;
            comboBoxUsartDataBits.DisplayMember = "Name";
            comboBoxUsartDataBits.ValueMember = "Value";
            // An index of -1 leaves the box blank until a device read selects the value it
            // reports, so a stale default is never shown as if it came from the node.
            comboBoxUsartDataBits.SelectedIndex = -1;

            comboBoxUsartParity.DataSource = DAISY10DataModel.commParity;
            comboBoxUsartParity.DisplayMember = "Name";
            comboBoxUsartParity.ValueMember = "Value";
            comboBoxUsartParity.SelectedIndex = -1;

            comboBoxUsartStopBits.DataSource = DAISY10DataModel.commStopbits;
            comboBoxUsartStopBits.DisplayMember = "Name";
            comboBoxUsartStopBits.ValueMember = "Value";
            comboBoxUsartStopBits.SelectedIndex = -1;

            //无线配置
            comboBoxRadioSyncWord.DataSource = DAISY10DataModel.radioSyncWord;
            comboBoxRadioSyncWord.DisplayMember = "Name";
            comboBoxRadioSyncWord.ValueMember = "Value";
            comboBoxRadioSyncWord.SelectedIndex = -1;

            comboBoxRadioAddress.DataSource = DAISY10DataModel.radioAddress;
            comboBoxRadioAddress.DisplayMember = "Name";
            comboBoxRadioAddress.ValueMember = "Value";
            comboBoxRadioAddress.SelectedIndex = -1;

            comboBoxRadioRfFreq.DataSource = DAISY10DataModel.radioRfFreq;
            comboBoxRadioRfFreq.DisplayMember = "Name";
            comboBoxRadioRfFreq.ValueMember = "Value";
            comboBoxRadioRfFreq.SelectedIndex = -1;

            comboBoxRadioRfPower.DataSource = DAISY10DataModel.radioRfPower;
            comboBoxRadioRfPower.DisplayMember = "Name";
            comboBoxRadioRfPower.ValueMember = "Value";
            comboBoxRadioRfPower.SelectedIndex = -1;

            comboBoxRadioModemSF.DataSource = DAISY10DataModel.radioModemSF;
            comboBoxRadioModemSF.DisplayMember = "Name";
            comboBoxRadioModemSF.ValueMember = "Value";
            comboBoxRadioModemSF.SelectedIndex = -1;

            comboBoxRadioModemBW.DataSource = DAISY10DataModel.radioModemBW;
            comboBoxRadioModemBW.DisplayMember = "Name";
            comboBoxRadioModemBW.ValueMember = "Value";
            comboBoxRadioModemBW.SelectedIndex = -1;

            comboBoxRadioModemCR.DataSource = DAISY10DataModel.radioModemCR;
            comboBoxRadioModemCR.DisplayMember = "Name";
            comboBoxRadioModemCR.ValueMember = "Value";
            comboBoxRadioModemCR.SelectedIndex = -1;

            comboBoxRadioPktPreambleLen.DataSource = DAISY10DataModel.radioPktPreambleLen;
            comboBoxRadioPktPreambleLen.DisplayMember = "Name";
            comboBoxRadioPktPreambleLen.ValueMember = "Value";
            comboBoxRadioPktPreambleLen.SelectedIndex = -1;

            // Sets the stopped state explicitly; the designer leaves the progress bar in Marquee
            // style, and the control switches to Blocks here until a session starts.
            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            progressBar.Style = ProgressBarStyle.Blocks;

            //GridView初始化
            dataGridView.AutoGenerateColumns = false;
            // DoubleBuffered is a protected property of DataGridView, so it is switched on through
            // reflection; this cuts flicker when the grid is refreshed after every live reading.
            Type dgvType = dataGridView.GetType();
            PropertyInfo pi = dgvType.GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic);
            pi.SetValue(dataGridView, true, null);

            // Creates one row per measurement register, CONST_MEASPARAMIDX_NUM in total; row i
            // stands for register i in both GET_MEASVALUE and the parameter-type read and write.
            for (int i = 0; i < DAISY10DataModel.CONST_MEASPARAMIDX_NUM; i++)
            {
                DataViewGridItem dataViewGridItem = new DataViewGridItem();
                // The register address is shown as four hex digits, so i = 10 gives "000A" and i =
                // 255 gives "00FF".
                dataViewGridItem.ModbusRegister = String.Format("{0:X4}", i);
                dataViewGridItem.Value = "0.0";
                dataViewGridItem.Unit = "-";
                // Row i starts with the Value of the i-th entry of paramType as its type, which
                // serves as the default scaling until GET_PARAMTYPES overwrites it with the
                // device's setting.
                dataViewGridItem.ParamType = ((DataItem)DAISY10DataModel.paramType[i]).Value;
                dataViewGridDatas.Add(dataViewGridItem);
            }

            //设置gridview的各列标题
            int languageIdx = Settings.Default.LANGUAGE_IDX;
            // Both language branches add the same four columns in the same order and differ only
            // in header text; the combo column must stay at index 1, because Message and
            // SetParamTypes read and write Cells[1].
            if (languageIdx == 0)
            {
                DataGridViewTextBoxColumn dataGridViewColumn = new DataGridViewTextBoxColumn();
                dataGridViewColumn.DataPropertyName = "modbusRegister";
                dataGridViewColumn.HeaderText = "Modbus寄存器";
                dataGridViewColumn.Name = "ModbusRegister";
                dataGridViewColumn.Width = 120;
                dataGridViewColumn.ReadOnly = true;
                dataGridView.Columns.AddRange(dataGridViewColumn);

                // This column binds to each item's ParamType and lists paramType entries, so the
                // cell's Value is the numeric type code that selects the divisor and sign when raw
                // readings are scaled.
                DataGridViewComboBoxColumn dataGridViewComboBoxColumn = new DataGridViewComboBoxColumn();
                dataGridViewComboBoxColumn.DataPropertyName = "ParamType";
                dataGridViewComboBoxColumn.DisplayMember = "Name";
                dataGridViewComboBoxColumn.ValueMember = "Value";
                dataGridViewComboBoxColumn.HeaderText = "参数类型";
                dataGridViewComboBoxColumn.Name = "Name";
                dataGridViewComboBoxColumn.DataSource = DAISY10DataModel.paramType;
                dataGridViewComboBoxColumn.Width = 150;
                dataGridView.Columns.AddRange(dataGridViewComboBoxColumn);

                dataGridViewColumn = new DataGridViewTextBoxColumn();
                dataGridViewColumn.DataPropertyName = "Value";
                dataGridViewColumn.HeaderText = "当前值";
                dataGridViewColumn.Name = "value";
                dataGridViewColumn.Width = 100;
                dataGridViewColumn.ReadOnly = true;
                dataGridView.Columns.AddRange(dataGridViewColumn);

                dataGridViewColumn = new DataGridViewTextBoxColumn();
                dataGridViewColumn.DataPropertyName = "Unit";
                dataGridViewColumn.HeaderText = "单位";
                dataGridViewColumn.Name = "Unit";
                dataGridViewColumn.Width = 60;
                dataGridViewColumn.ReadOnly = true;
                dataGridView.Columns.AddRange(dataGridViewColumn);
            }
            else
            {
                DataGridViewTextBoxColumn dataGridViewColumn = new DataGridViewTextBoxColumn();
                dataGridViewColumn.DataPropertyName = "modbusRegister";
                dataGridViewColumn.HeaderText = "Modbus Register";
                dataGridViewColumn.Name = "ModbusRegister";
                dataGridViewColumn.Width = 120;
                dataGridViewColumn.ReadOnly = true;
                dataGridView.Columns.AddRange(dataGridViewColumn);

                DataGridViewComboBoxColumn dataGridViewComboBoxColumn = new DataGridViewComboBoxColumn();
                dataGridViewComboBoxColumn.DataPropertyName = "ParamType";
                dataGridViewComboBoxColumn.DisplayMember = "Name";
                dataGridViewComboBoxColumn.ValueMember = "Value";
                dataGridViewComboBoxColumn.HeaderText = "Param Type";
                dataGridViewComboBoxColumn.Name = "Name";
                dataGridViewComboBoxColumn.DataSource = DAISY10DataModel.paramType;
                dataGridViewComboBoxColumn.Width = 150;
                dataGridView.Columns.AddRange(dataGridViewComboBoxColumn);

                dataGridViewColumn = new DataGridViewTextBoxColumn();
                dataGridViewColumn.DataPropertyName = "Value";
                dataGridViewColumn.HeaderText = "Current Value";
                dataGridViewColumn.Name = "value";
                dataGridViewColumn.Width = 100;
                dataGridViewColumn.ReadOnly = true;
                dataGridView.Columns.AddRange(dataGridViewColumn);

                dataGridViewColumn = new DataGridViewTextBoxColumn();
                dataGridViewColumn.DataPropertyName = "Unit";
                dataGridViewColumn.HeaderText = "Unit";
                dataGridViewColumn.Name = "Unit";
                dataGridViewColumn.Width = 60;
                dataGridViewColumn.ReadOnly = true;
                dataGridView.Columns.AddRange(dataGridViewColumn);
            }

            // The BindingList wraps dataViewGridDatas itself, so when Message writes Value into
            // the list's items the grid shows the new text after the explicit Refresh that
            // follows.
            dataGridView.DataSource = new BindingList<DataViewGridItem>(dataViewGridDatas);
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;
            // Under Mono a combo editing control does not start at its cell's type: select it.
            dataGridView.EditingControlShowing += (o, a) => ((ComboBox)a.Control).SelectedValue = dataGridView.CurrentCell.Value;
            dataGridView.Refresh();

            // The array order is the register order: entry i is written to, and read from, the
            // i-th word of the measurement-configuration request, so reordering these boxes would
            // mismatch them with the device's channels.
            arrayCheckBoxMeasParamCfg = new CheckBox[]{
                checkBoxEnableAirTemp,//气温
                checkBoxEnableAirHumi,//湿度
                checkBoxEnableAirDew,//露点
                checkBoxEnableAirBaro,//气压
                checkBoxEnableSunLightHi,//高量程光照
                checkBoxEnableSunLightLo,//低量程光照
                checkBoxEnableCO2,//CO2
                checkBoxEnableSoilTemp,//土壤温度
                checkBoxEnableSoilVWC,//土壤含水率
                checkBoxEnableSoilEC,//土壤EC
                checkBoxEnableLeafTemp,//叶面温度
                checkBoxEnableLeafVWC,//叶面含水率
                checkBoxEnableSoilPH,//土壤PH
                checkBoxEnableWindSpeed,//风速
                checkBoxEnableWindDirection,//风向
                checkBoxEnableSolarRadiation,//太阳辐射
                checkBoxEnableRain,//雨量
            };

            //隐藏厂家配置区
            groupBoxFactoryConfig.Visible = false;

            //出厂信息页面设置为不可修改
            textBoxDeviceManuDate.Enabled=false;
            textBoxDeviceManuTime.Enabled=false;
            textBoxDeviceSerNo.Enabled=false;
            // The manufacture date, time and serial number can only be read here; their edit
            // fields are disabled and the fill and write buttons are hidden, while the factory
            // group above is hidden entirely.
            buttonFillModInfo.Visible = false;
            buttonSetModInfo.Visible = false;
        }

        //处理接收到的消息
        private void _subthread_MessageSend(object sender, MessageEventArgs e)
        {
            // Runs on the service's worker thread; Invoke blocks it until Message has finished on
            // the UI thread, which keeps replies in the order the service raised them.
            try
            {
                //此处不能直接调用消息处理函数，因为第2个线程调用该函数时，函数内部的许多代码会自动跑到主线程中执行，跨线程成员变量不能访问
                //所以此处通过"invoke"方式发送消息到主线程，并在主线程执行消息处理函数
                MessageHandler messageHandler = new MessageHandler(HandleMessage);
                // Errors while handling a reply are shown in the status box; exceptions from
                // Invoke, such as when the control's handle no longer exists, are caught and
                // discarded below, so the worker thread keeps running either way.
                Invoke(messageHandler, new object[] { e });
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Writes a timestamped line into the status box and then shows that same text in a modal
        /// box; the write replies use it so that success or failure is noticed.
        /// </summary>
        private void SetCurrentStatusAndShowMessage(String message)
        {
            textBoxCurrentStatus.Text = String.Concat(DateTime.Now, ": ", message);
            MessageBox.Show(textBoxCurrentStatus.Text);
        }

        /// <summary>
        /// Writes a timestamped status line without interrupting the user; it is used for reads and
        /// for the periodic live-value replies.
        /// </summary>
        private void SetCurrentStatus(String message)
        {
            textBoxCurrentStatus.Text = String.Concat(DateTime.Now, ": ", message);
        }

        private void HandleMessage(MessageEventArgs e)
        {
            try
            {
                Message(e);
            }
            catch (Exception ex)
            {
                textBoxCurrentStatus.BackColor = Color.Red;
                SetCurrentStatus(ex.Message);
            }
        }

        //处理接收到的消息
        public void Message(MessageEventArgs e)
        {
            // Every reply carries the command code it answers, a numeric error code with text, and
            // a list of DataUnion words whose meaning depends on the command.
            CommResponse commResponse = (CommResponse)e.commRespose;
            ENUM_COMMAND_DAISY10 command = (ENUM_COMMAND_DAISY10)commResponse.command;

            // The status colour is set from errorCode before dispatch, so even command codes with
            // no case below turn the box green on zero and red on any other value.
            if (commResponse.errorCode == 0)
            {
                textBoxCurrentStatus.BackColor = Color.LightGreen;
            }
            else
            {
                textBoxCurrentStatus.BackColor = Color.Red;
            }

            switch (command)
            {
                // Live values: each word i is scaled using the type currently selected in grid row
                // i, so changing a row's type in the grid immediately changes how later readings
                // are shown.
                case ENUM_COMMAND_DAISY10.GET_MEASVALUE:
                    {
                        if (commResponse.errorCode != 0)
                        {
                            String message = Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_FAIL");
                            SetCurrentStatus(message + "\t" + commResponse.errorText);
                            return;
                        }
                        for (int i = 0; i < commResponse.data.Count; i++)
                        {
                            // The cell value is a boxed int type code; the two casts keep it as an
                            // int that keys both the divisor and the sign dictionary, and the loop
                            // assumes the reply has no more words than the grid has rows.
                            int tTypeIdx = (UInt16)(int)((DataGridViewComboBoxCell)dataGridView.Rows[i].Cells[1]).Value;
                            double tDiv = DAISY10DataModel.dictParamTypeDivideMapping[tTypeIdx];
                            Boolean tSign = DAISY10DataModel.dictParamTypeSignMapping[tTypeIdx];
                            // Signed types read the word as Int16 and unsigned ones as UInt16
                            // before dividing, so raw 0xFF83 with a divisor of 10 shows "-12.5"
                            // when signed and "6540.3" when unsigned.
                            if (tSign)
                            {
                                Int16 tResult = commResponse.data[i].SHORT16_0;
                                dataViewGridDatas[i].Value = (((float)tResult) / tDiv).ToString();
                            }
                            else
                            {
                                UInt16 tResult = commResponse.data[i].USHORT16_0;
                                dataViewGridDatas[i].Value = (((float)tResult) / tDiv).ToString();
                            }
                        }
                        // The grid is redrawn once after all rows are updated rather than once per
                        // row; the list items do not raise change notifications themselves.
                        dataGridView.Refresh();
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_OK") + "\t" + commResponse.errorText);
                        break;
                    }

                case ENUM_COMMAND_DAISY10.GET_DEVICESTATUS:
                    {
                        if (commResponse.errorCode != 0)
                        {
                            SetCurrentStatus(Resources.ResourceManager.GetString("READ_DEVICE_WIRELESS_STATUS_FAIL") + "\t" + commResponse.errorText);
                            return;
                        }
                        // Word 0 is shown as the packet RSSI and word 1 as the packet SNR, both
                        // read as signed 16-bit values, so a negative reading is displayed with
                        // its minus sign.
                        Int16 value = commResponse.data[0].SHORT16_0;
                        textBoxRSSIPkt.Text = value.ToString();
                        value = commResponse.data[1].SHORT16_0;
                        textBoxSNRPkt.Text = value.ToString();
                        SetCurrentStatus(Resources.ResourceManager.GetString("READ_DEVICE_WIRELESS_STATUS_OK") + "\t" + commResponse.errorText);
                        break;
                    }

                //radio处理
                case ENUM_COMMAND_DAISY10.GET_RADIOCFG:
                    {
                        if (commResponse.errorCode != 0)
                        {
                            SetCurrentStatus(Resources.ResourceManager.GetString("READ_DEVICE_WIRELESS_CONFIG_FAIL") + "\t" + commResponse.errorText);
                            return;
                        }
                        // Words 0 to 7 are, in order, sync word, address, RF frequency, RF power,
                        // SF, BW, CR and preamble length, the same order SetRadioCfg writes. Each
                        // word goes through UInt16 to int, so 0xFFFF selects the item whose Value
                        // is 65535, not -1.
                        UInt16 uiValue = (UInt16)commResponse.data[0].SHORT16_0;
                        comboBoxRadioSyncWord.SelectedValue = (int)uiValue;
                        uiValue = (UInt16)commResponse.data[1].SHORT16_0;
                        comboBoxRadioAddress.SelectedValue = (int)uiValue;
                        uiValue = (UInt16)commResponse.data[2].SHORT16_0;
                        comboBoxRadioRfFreq.SelectedValue = (int)uiValue;
                        uiValue = (UInt16)commResponse.data[3].SHORT16_0;
                        comboBoxRadioRfPower.SelectedValue = (int)uiValue;
                        uiValue = (UInt16)commResponse.data[4].SHORT16_0;
                        comboBoxRadioModemSF.SelectedValue = (int)uiValue;
                        uiValue = (UInt16)commResponse.data[5].SHORT16_0;
                        comboBoxRadioModemBW.SelectedValue = (int)uiValue;
                        uiValue = (UInt16)commResponse.data[6].SHORT16_0;
                        comboBoxRadioModemCR.SelectedValue = (int)uiValue;
                        uiValue = (UInt16)commResponse.data[7].SHORT16_0;
                        comboBoxRadioPktPreambleLen.SelectedValue = (int)uiValue;

                        SetCurrentStatus(Resources.ResourceManager.GetString("READ_DEVICE_WIRELESS_CONFIG_OK") + "\t" + commResponse.errorText);
                        break;
                    }
                // After a radio write, whatever its outcome, the settings are read back, so the
                // combo boxes show what the node actually holds.
                case ENUM_COMMAND_DAISY10.SET_RADIOCFG:
                    {
                        if (commResponse.errorCode != 0)
                        {
                            String tMsg = Resources.ResourceManager.GetString("WRITE_DEVICE_WIRELESS_CONFIG_FAIL") + "\t" + commResponse.errorText;
                            SetCurrentStatusAndShowMessage(tMsg);
                        }
                        else
                        {
                            String tMsg = Resources.ResourceManager.GetString("WRITE_DEVICE_WIRELESS_CONFIG_OK") + "\t" + commResponse.errorText;
                            SetCurrentStatusAndShowMessage(tMsg);
                        }

                        //刷新设备参数
                        GetRadioCfg();

                        break;
                    }

                case ENUM_COMMAND_DAISY10.GET_PARAMTYPES:
                    {
                        if (commResponse.errorCode != 0)
                        {
                            SetCurrentStatus(Resources.ResourceManager.GetString("READ_MODBUS_REG_CONFIG_FAIL") + "\t" + commResponse.errorText);
                            return;
                        }
                        else
                        {
                            // Puts the device's type code for each of the first
                            // REG_MBR_PARAMTYPE_NUM rows into the combo cells; those cells then
                            // drive the scaling of every later GET_MEASVALUE reply.
                            for (int i = 0; i < DAISY10DataModel.REG_MBR_PARAMTYPE_NUM; i++)
                            {
                                int paramTypeValue = commResponse.data[i].SHORT16_0;
                                ((DataGridViewComboBoxCell)dataGridView.Rows[i].Cells[1]).Value = paramTypeValue;
                            }
                        }
                        SetCurrentStatus(Resources.ResourceManager.GetString("READ_MODBUS_REG_CONFIG_OK") + "\t" + commResponse.errorText);
                        break;
                    }
                // After writing the types the grid is re-read from the device, overwriting any
                // cell the device did not accept.
                case ENUM_COMMAND_DAISY10.SET_PARAMTYPES:
                    {
                        if (commResponse.errorCode != 0)
                        {
                            SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("WRITE_MODBUS_REG_CONFIG_FAIL") + "\t" + commResponse.errorText);
                        }
                        else
                        {
                            SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("WRITE_MODBUS_REG_CONFIG_OK") + "\t" + commResponse.errorText);
                        }
                        //刷新设备参数
                        GetParamTypes();
                        break;
                    }
                case ENUM_COMMAND_DAISY10.GET_DEVICE_NAMEVERSION:
                    {
                        if (commResponse.errorCode != 0)
                        {
                            SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_FAIL") + "\t" + commResponse.errorText);
                        }
                        else
                        {
                            SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_OK") + "\t" + commResponse.errorText);
                            // Words are, in order, product series, product, hardware version and
                            // software version; only as many words as arrived are copied, and the
                            // rest stay zero.
                            Int16[] tValues = new Int16[DAISY10DataModel.MBR_DEVICE_NAMEVERSION_NUM];//产品型号、产品名称、硬件版本、软件版本
                            IList<DataUnion> datalist = commResponse.data;
                            for (int i = 0; i < datalist.Count; i++)
                            {
                                DataUnion data = datalist[i];
                                tValues[i] = data.SHORT16_0;
                            }
                            Int16 productseries = tValues[0];
                            Int16 product = tValues[1];
                            Int16 hwVersion = tValues[2];
                            Int16 swVersion = tValues[3];
                            String msg;
                            // The name is shown only when the series matches
                            // MODULEINFO_PRODUCT_SERIES and the product code, taken as unsigned,
                            // is 10; every other combination shows the unknown-device text.
                            if (productseries == DAISY10DataModel.MODULEINFO_PRODUCT_SERIES)
                            {
                                switch ((UInt16)product)
                                {
                                    case DAISY10DataModel.MODULEINFO_PRODUCT_NUMBER:
                                        msg = Common.Constant.CONST_DEVICE_DAISY10;
                                        break;
                                    default:
                                        msg = Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
                                        break;
                                }
                            }
                            else
                            {
                                msg = Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
                            }
                            msg += " ";
                            msg += "Ver";
                            // Each version word carries major in the high byte and minor in the
                            // low byte: hardware 258 gives "1.2" and software 515 gives "2.3", so
                            // the box reads "<name> Ver1.2 2.3".
                            String tVerInfo = String.Format("{0}.{1}", tValues[2] / 256, tValues[2] % 256);
                            msg += tVerInfo;
                            msg += " ";
                            tVerInfo = String.Format("{0}.{1}", tValues[3] / 256, tValues[3] % 256);
                            msg += tVerInfo;

                            textBoxDeviceInfo.Text = msg;
                        }
                        break;
                    }
                case ENUM_COMMAND_DAISY10.GET_MODINFO:
                    {
                        if (commResponse.errorCode != 0)
                        {
                            SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MODINFO_FAIL") + "\t" + commResponse.errorText);
                        }
                        else
                        {
                            SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MODINFO_OK") + "\t" + commResponse.errorText);
                            // Words are year, month*256+day, hour*256+minute and serial number;
                            // the date and time are split with /256 and %256, the same packing
                            // that SetModInfo writes.
                            Int16[] tValues = new Int16[DAISY10DataModel.MBR_D_MODINFO_NUM + 1];

                            IList<DataUnion> datalist = commResponse.data;
                            for (int i = 0; i < datalist.Count; i++)
                            {
                                DataUnion data = datalist[i];
                                tValues[i] = data.SHORT16_0;
                            }

                            //年月日
                            String tManufactruingdate = String.Format("{0}-{1}-{2}", tValues[0], tValues[1] / 256, tValues[1] % 256);
                            textBoxDeviceManuDate.Text = tManufactruingdate;
                            //小时:分钟
                            String tManufactruingTime = String.Format("{0}:{1}", tValues[2] / 256, tValues[2] % 256);
                            textBoxDeviceManuTime.Text = tManufactruingTime;
                            // The serial number is shown unsigned, as SetModInfo writes it.
                            ushort tDeviceSerialNo = (ushort)tValues[3];
                            textBoxDeviceSerNo.Text = tDeviceSerialNo.ToString();
                        }
                        break;
                    }
                // Whatever the outcome, the factory data is read back so the text boxes show what
                // was stored.
                case ENUM_COMMAND_DAISY10.SET_MODINFO:
                    {
                        if (commResponse.errorCode != 0)
                        {
                            SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_MODINFO_FAIL") + "\t" + commResponse.errorText);
                        }
                        else
                        {
                            SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_MODINFO_OK") + "\t" + commResponse.errorText);
                        }
                        //刷新设备参数
                        GetModInfo();

                        break;
                    }
                case ENUM_COMMAND_DAISY10.GET_USART:
                    {
                        if (commResponse.errorCode != 0)
                        {
                            SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_USART_FAIL") + "\t" + commResponse.errorText);
                        }
                        else
                        {
                            SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_USART_OK") + "\t" + commResponse.errorText);
                            // Words are address, baud rate, protocol, parity, data bits, stop
                            // bits, response delay and active-output interval, the same order
                            // buttonSetUsart_Click builds; the middle five select combo items by
                            // Value.
                            Int16[] values = new Int16[DAISY10DataModel.MBR_USART_NUM + 1];

                            IList<DataUnion> datalist = commResponse.data;
                            for (int i = 0; i < datalist.Count; i++)
                            {
                                DataUnion data = datalist[i];
                                values[i] = data.SHORT16_0;
                            }

                            textBoxUsartAddress.Text = values[0].ToString();
                            comboBoxUsartBaudrate.SelectedValue = (int)values[1];
                            comboBoxUsartProtocol.SelectedValue = (int)values[2];
                            comboBoxUsartParity.SelectedValue = (int)values[3];
                            comboBoxUsartDataBits.SelectedValue = (int)values[4];
                            comboBoxUsartStopBits.SelectedValue = (int)values[5];
                            textBoxUsartResponseDelay.Text = values[6].ToString();
                            textBoxUsartActiveOutputInterval.Text = values[7].ToString();
                        }

                        break;
                    }
                case ENUM_COMMAND_DAISY10.SET_USART:
                    {
                        if (commResponse.errorCode != 0)
                        {
                            SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_USART_FAIL") + "\t" + commResponse.errorText);
                        }
                        else
                        {
                            SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_USART_OK") + "\t" + commResponse.errorText);
                        }
                        //刷新设备参数
                        GetUsart();
                        break;
                    }
                // Unlocking reports only to the status line, with no pop-up, and then re-reads
                // every parameter group, whether the unlock succeeded or not.
                case ENUM_COMMAND_DAISY10.SET_DEBUGENABLE_PASSWORD:
                    {
                        if (commResponse.errorCode != 0)
                        {
                            String tMsg = "设置解锁失败\t" + commResponse.errorText;
                            SetCurrentStatus(tMsg);
                        }
                        else
                        {
                            String tMsg = "设置解锁成功\t" + commResponse.errorText;
                            SetCurrentStatus(tMsg);
                        }
                        RefreshDeviceParams();
                        break;
                    }
                // This reply shows the message box first and then sets the status, without the
                // timestamped pop-up text, and then re-reads the channel enables.
                case ENUM_COMMAND_DAISY10.SET_MEASPARAMCFG:
                    {
                        if (commResponse.errorCode != 0)
                        {
                            String tMsg = "设置测量参数失败\t" + commResponse.errorText;
                            MessageBox.Show(tMsg);
                            SetCurrentStatus(tMsg);
                        }
                        else
                        {
                            String tMsg = "设置测量参数成功\t" + commResponse.errorText;
                            MessageBox.Show(tMsg);
                            SetCurrentStatus(tMsg);
                        }
                        //刷新设备参数
                        GetMeasParamCfg();
                        break;
                    }
                case ENUM_COMMAND_DAISY10.GET_MEASPARAMCFG:
                    {
                        if (commResponse.errorCode != 0)
                        {
                            String tMsg = "读取测量参数失败\t" + commResponse.errorText;
                            SetCurrentStatus(tMsg);
                        }
                        else
                        {
                            String tMsg = "读取测量参数成功";
                            SetCurrentStatus(tMsg);
                            Int16[] tValues = new Int16[DAISY10DataModel.MBR_DEVICE_NAMEVERSION_NUM];
                            IList<DataUnion> tDatalist = commResponse.data;
                            // Word i drives check box i of arrayCheckBoxMeasParamCfg; only the
                            // enable bit is tested, so other bits in the word have no effect on
                            // the display.
                            for (int i = 0; i < arrayCheckBoxMeasParamCfg.Length; i++)
                            {
                                DataUnion tData = tDatalist[i];
                                UInt16 tValue = (UInt16)tData.SHORT16_0;

                                CheckBox tCheckBox = arrayCheckBoxMeasParamCfg[i];
                                // A word with CONST_MEASPARAMBIT_EN set ticks the box and any word
                                // without it clears the box.
                                if ((tValue & DAISY10DataModel.CONST_MEASPARAMBIT_EN) > 0)
                                {
                                    tCheckBox.Checked = true;
                                }
                                else
                                {
                                    tCheckBox.Checked = false;
                                }
                            }


                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// 对界面中的通讯参数设置
        /// </summary>
        private void setCommParams()
        {
            // Builds the one-line connection summary by turning each numeric setting into its
            // display name through the Constant tables, which are separate from the
            // DAISY10DataModel lists that the combo boxes use.
            byte modbusAddress = (byte)deviceCommParams.modbusAddress;
            string portName = deviceCommParams.commPort;

            DataItem dataItemBR = null;
            // Linear search that stops at the first entry whose value equals the setting; when
            // none matches, the loop ends on the table's last entry and that entry's name is
            // shown.
            for (int i = 0; i < Constant.commBaudrate.Count; i++)//查字典表
            {
                dataItemBR = (DataItem)Constant.commBaudrate[i];
                if (dataItemBR.value == deviceCommParams.commBaudrate)
                {
                    break;
                }
            }
            string baudrate = dataItemBR.name;
            DataItem dataItemPR = null;
            for (int i = 0; i < Constant.commProtocol.Count; i++)//查字典表
            {
                dataItemPR = (DataItem)Constant.commProtocol[i];
                if (dataItemPR.value == deviceCommParams.commProtocol)
                {
                    break;
                }
            }
            string protocal = dataItemPR.name;
            DataItem dataItemDB = null;
            for (int i = 0; i < Constant.commDatabits.Count; i++)//查字典表
            {
                dataItemDB = (DataItem)Constant.commDatabits[i];
                if (dataItemDB.value == deviceCommParams.commDatabits)
                {
                    break;
                }
            }
            string databits = dataItemDB.name;
            DataItem dataItemPA = null;
            for (int i = 0; i < Constant.commParity.Count; i++)//查字典表
            {
                dataItemPA = (DataItem)Constant.commParity[i];
                if (dataItemPA.value == (int)deviceCommParams.commParity)
                {
                    break;
                }
            }
            string parity = dataItemPA.name;
            DataItem dataItemSB = null;
            for (int i = 0; i < Constant.commStopbits.Count; i++)//查字典表
            {
                dataItemSB = (DataItem)Constant.commStopbits[i];
                if (dataItemSB.value == (int)deviceCommParams.commStopbits)
                {
                    break;
                }
            }
            string stopbits = dataItemSB.name;
            // The resource format receives, in this order, Modbus address, protocol, port name,
            // baud rate, data bits, parity and stop bits, so its placeholders must follow that
            // order.
            string msgContent = String.Format(Resources.ResourceManager.GetString("INFO_DEVICE_COMM_INFO"), modbusAddress, protocal, portName, baudrate, databits, parity, stopbits);
            textBoxCommParams.Text = msgContent;
        }

        //读取设备属性
        private void buttonGetDeviceInfo_Click(object sender, EventArgs e)
        {
            // Without a running session commService is null, so this check is what stops the
            // request helper from dereferencing it.
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetDeviceInfo();
        }

        /// <summary>
        /// Queues a single read of the name and version words; the reply is handled in Message, and
        /// commService must already be set.
        /// </summary>
        private void GetDeviceInfo()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (UInt16)ENUM_COMMAND_DAISY10.GET_DEVICE_NAMEVERSION;
            commService.AddUserRequest(commRequest);
        }

        //信息配置-读取信息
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
        /// Queues a read of the manufacture date, time and serial number words; the caller must
        /// have started communication.
        /// </summary>
        private void GetModInfo()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (UInt16)ENUM_COMMAND_DAISY10.GET_MODINFO;
            commService.AddUserRequest(commRequest);
        }

        //读取工控通讯参数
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
        /// Queues a read of the eight serial-port setting words; the caller must have started
        /// communication.
        /// </summary>
        private void GetUsart()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (UInt16)ENUM_COMMAND_DAISY10.GET_USART;
            commService.AddUserRequest(commRequest);
        }

        //修改工控通讯参数
        private void buttonSetUsart_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            // The request is filled word by word and queued only at the end, so any validation
            // failure returns before the device is written and leaves nothing partly sent.
            CommRequest commRequest = new CommRequest();
            commRequest.command = (UInt16)ENUM_COMMAND_DAISY10.SET_USART;
            IList<DataUnion> datalist = commRequest.data;
            UInt16 value;
            DataUnion data;
            try
            {
                // The Modbus address must parse as an unsigned 16-bit number; text, an empty field
                // or a negative value shows the input-error message and nothing is sent.
                value = UInt16.Parse(textBoxUsartAddress.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            data = new DataUnion();
            data.USHORT16_0 = value;
            datalist.Add(data);

            if (comboBoxUsartBaudrate.SelectedValue == null || comboBoxUsartProtocol.SelectedValue == null || comboBoxUsartParity.SelectedValue == null || comboBoxUsartDataBits.SelectedValue == null || comboBoxUsartStopBits.SelectedValue == null)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }

            // The combo values go in the order baud rate, protocol, parity, data bits, stop bits,
            // which matches the word order the GET_USART case reads back.
            value = (UInt16)((int)comboBoxUsartBaudrate.SelectedValue);
            data = new DataUnion();
            data.USHORT16_0 = value;
            datalist.Add(data);
            value = (UInt16)((int)comboBoxUsartProtocol.SelectedValue);
            data = new DataUnion();
            data.USHORT16_0 = value;
            datalist.Add(data);
            value = (UInt16)((int)comboBoxUsartParity.SelectedValue);
            data = new DataUnion();
            data.USHORT16_0 = value;
            datalist.Add(data);
            value = (UInt16)((int)comboBoxUsartDataBits.SelectedValue);
            data = new DataUnion();
            data.USHORT16_0 = value;
            datalist.Add(data);
            value = (UInt16)((int)comboBoxUsartStopBits.SelectedValue);
            data = new DataUnion();
            data.USHORT16_0 = value;
            datalist.Add(data);

            try
            {
                value = UInt16.Parse(textBoxUsartResponseDelay.Text.Trim());
                // The response delay must be between 0 and 250; 251 shows the range message, while
                // a non-number shows the general input error.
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
            datalist.Add(data);

            try
            {
                // The active-output interval has the same 0 to 250 limit and is the last of the
                // eight words.
                value = UInt16.Parse(textBoxUsartActiveOutputInterval.Text.Trim());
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
            datalist.Add(data);

            // Uses the same queue method as the reads; the reply lands in the SET_USART case,
            // which reports the result and then re-reads the settings.
            commService.AddUserRequest(commRequest);
        }

        //获取出厂时间
        private void buttonFillModInfo_Click(object sender, EventArgs e)
        {
            FillModInfo();
        }

        /// <summary>
        /// Pre-fills the factory fields from the PC clock and advances the serial number by one, so
        /// consecutive units get consecutive numbers before SetModInfo writes them.
        /// </summary>
        private void FillModInfo()
        {
            DateTime tDT = DateTime.Now;
            textBoxDeviceManuDate.Text = String.Format("{0}-{1}-{2}", tDT.Year, tDT.Month, tDT.Day);
            textBoxDeviceManuTime.Text = String.Format("{0}:{1}", tDT.Hour, tDT.Minute);
            //产品序列号查找文本框，如果为空则从1068开始，然后在原始数值上加1
            String tDeviceSerNo = textBoxDeviceSerNo.Text.Trim();

            // An empty field becomes "1068" first and is then incremented below, so it ends as
            // "1069"; a field holding 1075 becomes 1076.
            if (tDeviceSerNo.Equals(""))
            {
                textBoxDeviceSerNo.Text = tDeviceSerNo = "1068";
            }
            try
            {
                // Parsing as UInt16 but counting in UInt32 lets 65535 become 65536 without
                // wrapping; any text that does not parse resets the field to "1068" without
                // incrementing.
                UInt32 tSN = UInt16.Parse(tDeviceSerNo);
                tSN++;
                textBoxDeviceSerNo.Text = tSN.ToString();
            }
            catch (Exception)
            {
                textBoxDeviceSerNo.Text = tDeviceSerNo = "1068";
            }
        }

        //修改信息
        private void buttonSetModInfo_Click(object sender, EventArgs e)
        {
            SetModInfo();
        }
        /// <summary>
        /// Reads the date as year-month-day and the time as hour:minute, both split on their
        /// separator, packs them into four words and queues a write.
        /// </summary>
        private void SetModInfo()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (UInt16)ENUM_COMMAND_DAISY10.SET_MODINFO;

            IList<DataUnion> datalist = commRequest.data;

            //年月日
            String tDate = textBoxDeviceManuDate.Text.Trim();
            // The date text is split on '-' into exactly three unsigned numbers; a missing part or
            // non-numeric text throws here, before any request is queued.
            String[] tArray = tDate.Split('-');
            UInt16 year = UInt16.Parse(tArray[0]);
            UInt16 month = UInt16.Parse(tArray[1]);
            UInt16 day = UInt16.Parse(tArray[2]);
            //时分
            String tTime = textBoxDeviceManuTime.Text.Trim();
            tArray = tTime.Split(':');
            UInt16 hour = UInt16.Parse(tArray[0]);
            UInt16 minute = UInt16.Parse(tArray[1]);

            // The serial number must fit an unsigned 16-bit value for this parse to succeed.
            UInt16 tSerialno = UInt16.Parse(textBoxDeviceSerNo.Text.Trim());

            DataUnion data = new DataUnion();
            data.USHORT16_0 = year;
            datalist.Add(data);
            data = new DataUnion();
            // Month goes in the high byte and day in the low byte, the layout the GET_MODINFO case
            // unpacks with /256 and %256.
            data.USHORT16_0 = (UInt16)(month * 256 + day);
            datalist.Add(data);
            data = new DataUnion();
            // Hour goes in the high byte and minute in the low byte: 9:30 gives 9*256+30 = 2334.
            data.USHORT16_0 = (UInt16)(hour * 256 + minute);
            datalist.Add(data);
            data = new DataUnion();
            data.USHORT16_0 = tSerialno;//仪器序列号
            datalist.Add(data);
            // The reply is handled in the SET_MODINFO case, which shows the result and reads the
            // factory data back.
            commService.AddUserRequest(commRequest);
        }

        /*****************************************************************
        ** 1、Button的处理函数
        */
        //读取测量参数读取值
        private void buttonGetChnlParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            // This button refreshes every parameter group, the same as the refresh-all button, not
            // only the channel settings.
            RefreshDeviceParams();
        }

        #region ICommController 成员
        /// <summary>
        /// Also the ICommController entry point the port manager uses, so it must work both with
        /// and without a running session.
        /// </summary>
        public void Stop()
        {
            if (commService != null)
            {
                // Asks the current service to stop; the worker thread is not joined, so this
                // returns at once.
                commService.RequestStop();
            }

            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            // The parameters are cleared so the next start reads GlobalData again or asks through
            // the dialog, instead of reusing the previous session's settings.
            deviceCommParams = null;
            progressBar.Style = ProgressBarStyle.Blocks;
            // Dropping the reference is what makes IsRunning false; every later button press is
            // refused until a new session is created.
            commService = null;
        }

        /// <summary>
        /// Reports running purely from commService being non-null: it becomes true once a start
        /// creates the service and false after Stop.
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

        /// <summary>
        /// 获取当前焦点控件
        /// </summary>
        /// <returns>返回当前焦点控件</returns>
        private Control GetFocusedControl()
        {
            // Returns null when no window has focus or when the focused handle does not belong to
            // a WinForms control, since Control.FromHandle finds only controls it created.
            Control focusControl = null;
            IntPtr focusHandle = GetFocus();
            if (focusHandle != IntPtr.Zero)
                focusControl = Control.FromHandle(focusHandle);
            return focusControl;
        }

        #endregion

        //读取测量值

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
        /// Live readings go through AddCommonRequest, not AddUserRequest; the reply fills the
        /// grid's Value column in the GET_MEASVALUE case.
        /// </summary>
        private void GetMSV()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (UInt16)ENUM_COMMAND_DAISY10.GET_MEASVALUE;
            commService.AddCommonRequest(commRequest);
        }

        /// <summary>
        /// 获取设备状态参数
        /// </summary>
        private void GetDeviceStatus()
        {
            // Radio status (RSSI and SNR) also goes through AddCommonRequest, the same path as
            // live readings.
            CommRequest commRequest = new CommRequest();
            commRequest.command = (UInt16)ENUM_COMMAND_DAISY10.GET_DEVICESTATUS;
            commService.AddCommonRequest(commRequest);
        }

        /// <summary>
        /// 刷新设备参数
        /// </summary>
        private void buttonRefreshAllParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            // Checks for a running session, then queues reads of all eight parameter groups.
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
        /// Sends the two DEBUGENABLE_PASSWORD words in order as a single write; the reply handler
        /// then re-reads every parameter group.
        /// </summary>
        private void SetDebugEnablePassword()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (UInt16)ENUM_COMMAND_DAISY10.SET_DEBUGENABLE_PASSWORD;

            IList<DataUnion> datalist = commRequest.data;
            datalist.Add(new DataUnion() { USHORT16_0 = DAISY10DataModel.DEBUGENABLE_PASSWORD1 });
            datalist.Add(new DataUnion() { USHORT16_0 = DAISY10DataModel.DEBUGENABLE_PASSWORD2 });
            commService.AddUserRequest(commRequest);
        }

        //写参数命令:设置测量参数配置
        private void buttonSetMeasParamCfg_Click(object sender, EventArgs e)
        {
            SetParamParamCfg();
        }
        //读取测量参数配置
        private void buttonGetMeasParamCfg_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetMeasParamCfg();
        }

        /// <summary>
        /// Queues a read of one enable word per channel; the caller must have started
        /// communication.
        /// </summary>
        private void GetMeasParamCfg()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (UInt16)ENUM_COMMAND_DAISY10.GET_MEASPARAMCFG;
            commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Writes one word per check box, in arrayCheckBoxMeasParamCfg order, so word i always
        /// configures the same channel that the GET_MEASPARAMCFG case shows in box i.
        /// </summary>
        private void SetParamParamCfg()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (UInt16)ENUM_COMMAND_DAISY10.SET_MEASPARAMCFG;

            IList<DataUnion> datalist = commRequest.data;
            for (int i = 0; i < arrayCheckBoxMeasParamCfg.Length; i++)
            {
                CheckBox tCheckBox = arrayCheckBoxMeasParamCfg[i];
                // Each word starts at zero, so a ticked box sends exactly CONST_MEASPARAMBIT_EN
                // and a cleared box sends 0; no other bits are ever set.
                Int32 tValue = 0;
                if (tCheckBox.Checked)
                {
                    tValue = tValue | DAISY10DataModel.CONST_MEASPARAMBIT_EN;
                }
                else
                {
                    tValue = tValue & ~DAISY10DataModel.CONST_MEASPARAMBIT_EN;
                }
                DataUnion data = new DataUnion();
                data.USHORT16_0 = (UInt16)tValue;
                datalist.Add(data);
            }
            commService.AddUserRequest(commRequest);
        }

        private void buttonGetParamTypes_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetParamTypes();
        }

        private void buttonSetParamTypes_Click(object sender, EventArgs e)
        {
            SetParamTypes();
        }

        /// <summary>
        /// Queues a read of the per-register type codes that the GET_PARAMTYPES case puts into grid
        /// column 1; the caller must have started communication.
        /// </summary>
        private void GetParamTypes()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (UInt16)ENUM_COMMAND_DAISY10.GET_PARAMTYPES;
            commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Sends the type codes of the first REG_MBR_PARAMTYPE_NUM grid rows in row order, so row i
        /// configures register i.
        /// </summary>
        private void SetParamTypes()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            // Under Mono a combo cell's edit does not commit (the shown name is parsed as the
            // value), so a type still being chosen is taken from the editing control.
            if (dataGridView.EditingControl is ComboBox)
                dataGridView.CurrentCell.Value = ((ComboBox)dataGridView.EditingControl).SelectedValue;
            CommRequest commRequest = new CommRequest();
            commRequest.command = (UInt16)ENUM_COMMAND_DAISY10.SET_PARAMTYPES;
            IList<DataUnion> datalist = commRequest.data;
            DataUnion data;
            for (int i = 0; i < DAISY10DataModel.REG_MBR_PARAMTYPE_NUM; i++)
            {
                data = new DataUnion();
                // The combo cell holds the type code as a boxed int, which is narrowed to 16 bits
                // for the register.
                data.USHORT16_0 = (UInt16)((int)((DataGridViewComboBoxCell)dataGridView.Rows[i].Cells[1]).Value);
                datalist.Add(data);
            }
            commService.AddUserRequest(commRequest);
        }

        // radio相关
        private void buttonGetRadioCfg_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetRadioCfg();
        }
        /// <summary>
        /// Queues a read of the eight radio words; the caller must have started communication.
        /// </summary>
        private void GetRadioCfg()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (UInt16)ENUM_COMMAND_DAISY10.GET_RADIOCFG;
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetRadioCfg_Click(object sender, EventArgs e)
        {
            SetRadioCfg();
        }

        /// <summary>
        /// Sends the eight radio settings in the order sync word, address, RF frequency, RF power,
        /// SF, BW, CR, preamble length, which is the index order the GET_RADIOCFG case reads.
        /// </summary>
        private void SetRadioCfg()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            if (comboBoxRadioSyncWord.SelectedValue == null || comboBoxRadioAddress.SelectedValue == null || comboBoxRadioRfFreq.SelectedValue == null || comboBoxRadioRfPower.SelectedValue == null || comboBoxRadioModemSF.SelectedValue == null || comboBoxRadioModemBW.SelectedValue == null || comboBoxRadioModemCR.SelectedValue == null || comboBoxRadioPktPreambleLen.SelectedValue == null)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (UInt16)ENUM_COMMAND_DAISY10.SET_RADIOCFG;
            IList<DataUnion> datalist = commRequest.data;
            DataUnion data;
            data = new DataUnion();
            // Each combo's Value is cast to int and then narrowed to 16 bits, so it must be a
            // boxed int from the bound DataItem list.
            data.USHORT16_0 = (UInt16)((int)comboBoxRadioSyncWord.SelectedValue);
            datalist.Add(data);
            data = new DataUnion();
            data.USHORT16_0 = (UInt16)((int)comboBoxRadioAddress.SelectedValue);
            datalist.Add(data);
            data = new DataUnion();
            data.USHORT16_0 = (UInt16)((int)comboBoxRadioRfFreq.SelectedValue);
            datalist.Add(data);
            data = new DataUnion();
            data.USHORT16_0 = (UInt16)((int)comboBoxRadioRfPower.SelectedValue);
            datalist.Add(data);
            data = new DataUnion();
            data.USHORT16_0 = (UInt16)((int)comboBoxRadioModemSF.SelectedValue);
            datalist.Add(data);
            data = new DataUnion();
            data.USHORT16_0 = (UInt16)((int)comboBoxRadioModemBW.SelectedValue);
            datalist.Add(data);
            data = new DataUnion();
            data.USHORT16_0 = (UInt16)((int)comboBoxRadioModemCR.SelectedValue);
            datalist.Add(data);
            data = new DataUnion();
            data.USHORT16_0 = (UInt16)((int)comboBoxRadioPktPreambleLen.SelectedValue);
            datalist.Add(data);
            commService.AddUserRequest(commRequest);
        }

    }
}
