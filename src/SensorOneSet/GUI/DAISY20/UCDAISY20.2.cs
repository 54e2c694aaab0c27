/*
 * Drives a settings panel for one device through a background communication service. Each button
 * or refresh builds a numbered command with its 16-bit payload words and queues it on the service.
 * Each reply comes back through an event, is marshalled onto the UI thread, and is dispatched by
 * command in Message. Starting communication picks the connection settings, creates the service,
 * runs its DoWork on a new thread, and queues reads of every setting group. Each write reply is
 * followed by a read of the same group, so the screen shows what the device reports back. The Load
 * handler builds the grid, checkbox array and combo bindings, and reply handling indexes into them
 * by position.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.GUI.Daisy20;
using Com.DrasaRen.SensorOneSet.GUI.DAISY20;
using Com.DrasaRen.SensorOneSet.Properties;
#endregion

namespace Com.DrasaRen.SensorOneSet.GUI.DAISY20
{
    public partial class UCDAISY20 : UserControl, ICommController
    {
        /// <summary>
        /// Checkboxes in the order they map to the measurement-parameter words: entry i is filled
        /// from reply word i on a read and produces request word i on a write, so reordering this
        /// array changes which device word each box controls. It is built in the Load handler and
        /// is null before that.
        /// </summary>
        CheckBox[] arrayCheckBoxMeasParamCfg;

        #region Methods
        
        /// <summary>
        /// Signature of Message, so that Message can be handed to Control.Invoke as a delegate
        /// together with a single MessageEventArgs argument.
        /// </summary>
        public delegate void MessageHandler(MessageEventArgs e);

        /// <summary>
        /// Win32 GetFocus returns the handle of the window that has keyboard focus on the calling
        /// thread's message queue, or zero when there is none.
        /// </summary>
        [DllImport("User32.dll", CharSet=CharSet.Auto)]
        internal static extern IntPtr GetFocus();
        #endregion

        #region Constructors

        /// <summary>
        /// Builds the designer controls first, then registers this control with the shared
        /// CommPortManager instance.
        /// </summary>
        public UCDAISY20()
        {
            InitializeComponent();
            // Registration happens once per control instance, at construction and not at Load.
            CommPortManager.GetInstance().AddCloseableWindow(this);
        }

        /// <summary>
        /// 启动采集/通信按钮点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonStartComm_Click(object sender, EventArgs e)
        {
            //开始通信前，尝试关闭所有打开的controller
            CommPortManager.GetInstance().StopAllCommController();


            // Connection settings chosen elsewhere are handed over through GlobalData and consumed
            // exactly once: the global is cleared right after it is read, so a later start without
            // a fresh selection falls through to the dialog.
            deviceCommParams = GlobalData.SelectedDeviceCommParams;
            GlobalData.SelectedDeviceCommParams = null;

            // Null here means no settings were passed in, so the user is asked for them;
            // cancelling the dialog aborts the start and leaves the buttons unchanged.
            if (deviceCommParams == null)
            {
                FormDeviceCommParams _dlgDeviceCommParams = new FormDeviceCommParams();
                if (DialogResult.OK == _dlgDeviceCommParams.ShowDialog())
                {
                    deviceCommParams = _dlgDeviceCommParams.deviceCommParams;
                    // Only the dialog path refreshes the connection summary text box here; the
                    // DeviceCommParams property setter does the same for values assigned from
                    // outside.
                    setCommParams();
                }
                else
                {
                    // Cancel leaves commService as it was, so IsRunning still reports the state
                    // from before the click.
                    return;

                }
            }

            // A new service is created on every start from the settings chosen above; the reply
            // event is wired before the worker thread exists, so no reply can be raised without a
            // handler.
            commService = new CommSrviceDAISY20(deviceCommParams);
            commService.MessageSend +=new CommSrviceDAISY20.MessageEventHandler(_subthread_MessageSend);

            // The worker runs the service's DoWork loop; this control only talks to it through
            // queued requests and the MessageSend event.
            Thread _subthread = new Thread(new ThreadStart(commService.DoWork));

            // LANGUAGE_IDX 0 gives the worker thread a zh-CN UI culture and any other value gives
            // en-US, so culture-sensitive lookups made on that thread follow the chosen language.
            int idx = Settings.Default.LANGUAGE_IDX;
            if (idx == 0)
                _subthread.CurrentUICulture = new CultureInfo("zh-CN");
            else
                _subthread.CurrentUICulture = new CultureInfo("en-US");

            // The thread name lets the worker be identified in a debugger or thread list.
            _subthread.Name = "CommServiceDAISY20";
            _subthread.Start();
            // Waits until the thread reports alive before requests are queued below.
            while (_subthread.IsAlive == false)
            {
                //spin: need time to start subthread
            }

            // Queues the initial reads of every group; commService is already assigned at this
            // point, which the Get helpers need because they do not check IsRunning.
            RefreshDeviceParams();

            // Start is disabled and Stop enabled until Stop is called, so only one service is
            // started from this control at a time.
            buttonStartComm.Enabled = false;
            buttonStopComm.Enabled = true;

            // Marquee shows continuous activity while communication runs; Stop switches it back to
            // Blocks.
            progressBar.Style = ProgressBarStyle.Marquee;

        }

        /// <summary>
        /// Queues one read of each setting group in a fixed order; replies arrive later, one at a
        /// time, through Message. It calls commService directly, so it must only run after a
        /// service exists.
        /// </summary>
        private void RefreshDeviceParams()
        {
            GetModInfo();
            GetDeviceInfo();
            GetUsart();
            // The measurement values and the device status are queued through AddCommonRequest;
            // the other seven reads here go through AddUserRequest.
            GetMSV();
            GetDeviceStatus();
            GetRadioCfg();
            GetMeasParamCfg();
            GetParamTypes();
            GetCO2Cfg();
            
        }

        /// <summary>
        /// Delegates to Stop, which also serves callers outside this control through the public
        /// method.
        /// </summary>
        private void buttonStopComm_Click(object sender, EventArgs e)
        {

            Stop();
        }

        #endregion

        #region  控件及属性

        /// <summary>
        /// Setting the property also rewrites the connection summary text, so assigning it requires
        /// a non-null value whose fields setCommParams can read.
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

        /// <summary>
        /// Connection settings of the running or most recent session; Stop resets it to null so the
        /// next start picks settings again.
        /// </summary>
        public DeviceCommParams deviceCommParams = null;

        /// <summary>
        /// 通信service对象
        /// </summary>
        private CommSrviceDAISY20 commService = null;

        /// <summary>
        /// datagridview drive
        /// </summary>
        private List<DataViewGridItem> dataViewGridDatas = new List<DataViewGridItem>();

        #endregion


        #region  Event Handler

        /// <summary>
        /// Binds every combo box to its item list, builds the grid, and collects the checkboxes.
        /// This must finish before any reply arrives, because Message reads grid cells and the
        /// checkbox array by index.
        /// </summary>
        private void UCDAISY20_Load(object sender, EventArgs e)
        {
            //
            // COMBOX
            //
            comboBoxUsartProtocol.DataSource = DAISY20DataModel.commProtocol;
            // Items expose Name for display and Value for SelectedValue; reply handling sets
            // SelectedValue to an int, so list values are matched as ints.
            comboBoxUsartProtocol.DisplayMember = "Name";
            comboBoxUsartProtocol.ValueMember = "Value";

            comboBoxUsartBaudrate.DataSource = DAISY20DataModel.commBaudrate;
            comboBoxUsartBaudrate.DisplayMember = "Name";
            comboBoxUsartBaudrate.ValueMember = "Value";


            // Protocol and baudrate keep the selection that binding gives them, while the combos
            // from here on are cleared to index -1 so that they show nothing until a device read
            // fills them.
            comboBoxUsartDataBits.DataSource = DAISY20DataModel.commDatabits;
            comboBoxUsartDataBits.DisplayMember = "Name";
            comboBoxUsartDataBits.ValueMember = "Value";
            comboBoxUsartDataBits.SelectedIndex = -1;

            comboBoxUsartParity.DataSource = DAISY20DataModel.commParity;
            comboBoxUsartParity.DisplayMember = "Name";
            comboBoxUsartParity.ValueMember = "Value";
            comboBoxUsartParity.SelectedIndex = -1;

            comboBoxUsartStopBits.DataSource = DAISY20DataModel.commStopbits;
            comboBoxUsartStopBits.DisplayMember = "Name";
            comboBoxUsartStopBits.ValueMember = "Value";
            comboBoxUsartStopBits.SelectedIndex = -1;

            //
            // Wireless Params
            //
            comboBoxRadioSyncWord.DataSource = DAISY20DataModel.radioSyncWord;
            comboBoxRadioSyncWord.DisplayMember = "Name";
            comboBoxRadioSyncWord.ValueMember = "Value";
            comboBoxRadioSyncWord.SelectedIndex = -1;

            comboBoxRadioAddress.DataSource = DAISY20DataModel.radioAddress;
            comboBoxRadioAddress.DisplayMember = "Name";
            comboBoxRadioAddress.ValueMember = "Value";
            comboBoxRadioAddress.SelectedIndex = -1;

            comboBoxRadioRfFreq.DataSource = DAISY20DataModel.radioRfFreq;
            comboBoxRadioRfFreq.DisplayMember = "Name";
            comboBoxRadioRfFreq.ValueMember = "Value";
            comboBoxRadioRfFreq.SelectedIndex = -1;

            comboBoxRadioRfPower.DataSource = DAISY20DataModel.radioRfPower;
            comboBoxRadioRfPower.DisplayMember = "Name";
            comboBoxRadioRfPower.ValueMember = "Value";
            comboBoxRadioRfPower.SelectedIndex = -1;

            comboBoxRadioModemSF.DataSource = DAISY20DataModel.radioModemSF;
            comboBoxRadioModemSF.DisplayMember = "Name";
            comboBoxRadioModemSF.ValueMember = "Value";
            comboBoxRadioModemSF.SelectedIndex = -1;

            comboBoxRadioModemBW.DataSource = DAISY20DataModel.radioModemBW;
            comboBoxRadioModemBW.DisplayMember = "Name";
            comboBoxRadioModemBW.ValueMember = "Value";
            comboBoxRadioModemBW.SelectedIndex = -1;

            comboBoxRadioModemCR.DataSource = DAISY20DataModel.radioModemCR;
            comboBoxRadioModemCR.DisplayMember = "Name";
            comboBoxRadioModemCR.ValueMember = "Value";
            comboBoxRadioModemCR.SelectedIndex = -1;

            comboBoxRadioPktPreambleLen.DataSource = DAISY20DataModel.radioPktPreambleLen;
            comboBoxRadioPktPreambleLen.DisplayMember = "Name";
            comboBoxRadioPktPreambleLen.ValueMember = "Value";
            comboBoxRadioPktPreambleLen.SelectedIndex = -1;

            //
            // CO2 Working config
            //
            comboBoxCO2ConfigWorkMode.DataSource = DAISY20DataModel.co2ConfigWorkMode;
            comboBoxCO2ConfigWorkMode.DisplayMember = "Name";
            comboBoxCO2ConfigWorkMode.ValueMember = "Value";
            comboBoxCO2ConfigWorkMode.SelectedIndex = -1;


            //
            // BUTTON
            //
            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            progressBar.Style = System.Windows.Forms.ProgressBarStyle.Blocks;

            //
            // DATAGRIDVIEW
            //
            dataGridView.AutoGenerateColumns = false;
            // DoubleBuffered is a protected property of DataGridView, so it is switched on through
            // reflection; this reduces repaint flicker when the grid is refreshed after every
            // measurement reply.
            Type dgvType = dataGridView.GetType();
            PropertyInfo pi = dgvType.GetProperty("DoubleBuffered",
            BindingFlags.NonPublic | BindingFlags.Instance);
            pi.SetValue(dataGridView, true, null);
            // One row per measurement index. The register column shows the index as four uppercase
            // hex digits, for example j = 10 gives "000A", and each row starts with the j-th entry
            // of paramType as its type until the device's types are read.
            for (int j = 0; j < DAISY20DataModel.CONST_MEASPARAMIDX_NUM; j++)
            {
                DataViewGridItem _item = new DataViewGridItem();
                _item.ModbusRegister = string.Format("{0:X4}", j);
                _item.Value = "0.0";
                _item.Unit = "-";
                _item.ParamType = ((DataItem)DAISY20DataModel.paramType[j]).Value;

                dataViewGridDatas.Add(_item);
            }

            // The same four columns are built in both branches; only the header texts differ by
            // language.
            int idx = Settings.Default.LANGUAGE_IDX;
            if (idx == 0)
            {
                DataGridViewTextBoxColumn _col1 = new DataGridViewTextBoxColumn();
                _col1.DataPropertyName = "modbusRegister";
                _col1.HeaderText = "Modbus寄存器";
                _col1.Name = "ModbusRegister";
                _col1.Width = 120;
                _col1.ReadOnly = true;
                // Column order is a rule for the rest of the file: the register text is column 0
                // and the parameter-type combo is column 1, and Message, SetParamTypes and the
                // measurement conversion read Cells[1] as the type.
                dataGridView.Columns.AddRange(new DataGridViewColumn[] { _col1 });


                // The type column is a combo bound to paramType; its cell Value is the item's
                // Value, which later code casts to int and then ushort.
                DataGridViewComboBoxColumn _col2 = new DataGridViewComboBoxColumn();
                _col2.DataPropertyName = "ParamType";
                _col2.DisplayMember = "Name";
                _col2.ValueMember = "Value";
                _col2.HeaderText = "参数类型";
                _col2.Name = "Name";
                _col2.DataSource = DAISY20DataModel.paramType;
                _col2.Width = 150;
                dataGridView.Columns.AddRange(new DataGridViewColumn[] { _col2 });

                DataGridViewTextBoxColumn _col3 = new DataGridViewTextBoxColumn();
                _col3.DataPropertyName = "Value";
                _col3.HeaderText = "当前值";
                _col3.Name = "value";
                _col3.Width = 100;
                _col3.ReadOnly = true;
                dataGridView.Columns.AddRange(new DataGridViewColumn[] { _col3 });

                DataGridViewTextBoxColumn _col4 = new DataGridViewTextBoxColumn();
                _col4.DataPropertyName = "Unit";
                _col4.HeaderText = "单位";
                _col4.Name = "Unit";
                _col4.Width = 60;
                _col4.ReadOnly = true;
                dataGridView.Columns.AddRange(new DataGridViewColumn[] { _col4 });
            }
            else
            {
                DataGridViewTextBoxColumn _col1 = new DataGridViewTextBoxColumn();
                _col1.DataPropertyName = "modbusRegister";
                _col1.HeaderText = "Modbus Register";
                _col1.Name = "ModbusRegister";
                _col1.Width = 120;
                _col1.ReadOnly = true;
                dataGridView.Columns.AddRange(new DataGridViewColumn[] { _col1 });

                DataGridViewComboBoxColumn _col2 = new DataGridViewComboBoxColumn();
                _col2.DataPropertyName = "ParamType";
                _col2.DisplayMember = "Name";
                _col2.ValueMember = "Value";
                _col2.HeaderText = "Param Type";
                _col2.Name = "Name";
                _col2.DataSource = DAISY20DataModel.paramType;
                _col2.Width = 150;
                dataGridView.Columns.AddRange(new DataGridViewColumn[] { _col2 });

                DataGridViewTextBoxColumn _col3 = new DataGridViewTextBoxColumn();
                _col3.DataPropertyName = "Value";
                _col3.HeaderText = "Current Value";
                _col3.Name = "value";
                _col3.Width = 100;
                _col3.ReadOnly = true;
                dataGridView.Columns.AddRange(new DataGridViewColumn[] { _col3 });

                DataGridViewTextBoxColumn _col4 = new DataGridViewTextBoxColumn();
                _col4.DataPropertyName = "Unit";
                _col4.HeaderText = "Unit";
                _col4.Name = "Unit";
                _col4.Width = 60;
                _col4.ReadOnly = true;
                dataGridView.Columns.AddRange(new DataGridViewColumn[] { _col4 });

            }

            // The BindingList wraps the same list instance that Message updates, so changing an
            // item's Value and calling Refresh shows the new reading without rebinding.
            dataGridView.DataSource = new BindingList<DataViewGridItem>(dataViewGridDatas);
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;
            dataGridView.Refresh();


            //
            // MEAS PARAMS CONFIG
            //
            arrayCheckBoxMeasParamCfg = new CheckBox[] 
            { checkBoxEnableAirTemp,checkBoxEnableAirHumi,checkBoxEnableAirDew,checkBoxEnableAirBaro,checkBoxEnableSunLightHi,checkBoxEnableSunLightLo, 
                checkBoxEnableCO2,checkBoxEnableSoilTemp,checkBoxEnableSoilVWC,checkBoxEnableSoilEC,checkBoxEnableLeafTemp,checkBoxEnableLeafVWC,checkBoxEnableSoilPH, 
                checkBoxEnableWindSpeed,checkBoxEnableWindDirection, checkBoxEnableSolarRadiation, checkBoxEnableRain};

            //
            // GROUPS
            //
            groupBoxWireless.Visible = false;
            // The wireless and factory configuration groups start hidden, and the module-info
            // date, time and serial fields start disabled with their fill and write buttons
            // hidden.
            groupBoxFactoryConfig.Visible = false;

            textBoxDeviceManuDate.Enabled = false;
            textBoxDeviceManuTime.Enabled = false;
            textBoxDeviceSerNo.Enabled = false;
            buttonFillModInfo.Visible = false;
            buttonSetModInfo.Visible = false;
        }




        /// <summary>
        /// Raised by the service through MessageSend; Control.Invoke runs Message on the thread
        /// that owns this control's handle and blocks the raising thread until Message returns.
        /// </summary>
        private void _subthread_MessageSend(object sender, MessageEventArgs e)
        {
            try
            {
                // The method group is converted to the MessageHandler delegate so Invoke can call
                // it with the event arguments packed into an object array.
                MessageHandler dd = Message;
                this.Invoke(dd, new object[] { e });

            }
            catch (Exception _e)
            {
                /* ~~
                 * EatException
                 */
            }
        }

        /// <summary>
        /// Same status text as SetCurrentStatus, and also shows it in a modal box; write replies
        /// use this, so the user must dismiss it.
        /// </summary>
        private void SetCurrentStatusAndShowMessage(string message)
        {
            textBoxCurrentStatus.Text = string.Format("{0}{1}{2}",DateTime.Now,": ",message);
            MessageBox.Show(textBoxCurrentStatus.Text);
        }

        /// <summary>
        /// Prefixes the message with the current local time, for example "&lt;time&gt;: text", and
        /// replaces the previous status.
        /// </summary>
        private void SetCurrentStatus(string message)
        {
            textBoxCurrentStatus.Text = string.Format("{0}{1}{2}",DateTime.Now,": ", message);
        }


        /// <summary>
        /// 从子线程通信线程传回的消息，调用此函数来更新界面
        /// </summary>
        /// <param name="eEvent"></param>
        public void Message(MessageEventArgs e)
        {
            // The reply carries the command it answers, an error code, an error text and a list of
            // 16-bit data words.
            CommResponse commRes = e.commRespose; //extract comm response
            ENUM_COMMAND_DAISY20 cmd = (ENUM_COMMAND_DAISY20)commRes.command;

            // Any non-zero error code colours the status box red; zero colours it green, before
            // the command-specific text is written.
            if (commRes.errorCode != 0)
            {
                textBoxCurrentStatus.BackColor = Color.Red;
            }
            else
            {
                textBoxCurrentStatus.BackColor = Color.LightGreen;
            }

            switch (cmd)
            {
                //Get Measurement Value
                case ENUM_COMMAND_DAISY20.GET_MEASVALUE:
                    // On failure the status line shows the failure text and the error text.
                    if (commRes.errorCode != 0)
                    {
                        string errorInfo = Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_FAIL");
                        SetCurrentStatus(errorInfo + "\t" + commRes.errorText);
                    }
                    else
                    {
                        // One reply word per grid row, in row order. Each row's chosen type
                        // selects a divisor and a signedness; for example, a signed type with
                        // divisor 10 turns raw word -1234 into "-123.4", while an unsigned type
                        // reads the bits 0xFFFF as 65535 and not -1.
                        for (int i = 0; i < commRes.data.Count; i++)
                        {
                            // The type is taken from the grid cell, not from the device, so a type
                            // changed in the grid but not yet written already changes how readings
                            // are scaled.
                            ushort idx = (ushort)(int)((DataGridViewComboBoxCell)dataGridView.Rows[i].Cells[1]).Value;
                            // Both lookups index dictionaries by the type value, so every Value in
                            // paramType needs an entry in both mappings.
                            double div = DAISY20DataModel.dictParamTypeDivideMapping[idx];
                            bool sign = DAISY20DataModel.dictParamTypeSignMapping[idx];
                            if (sign == true)
                            {
                                short v = commRes.data[i].SHORT16_0;
                                dataViewGridDatas[i].Value = ((float)v / div).ToString();
                            }
                            else
                            {
                                ushort v = commRes.data[i].USHORT16_0;
                                dataViewGridDatas[i].Value = ((float)v / div).ToString();
                            }
                        }
                        // Refresh repaints the grid from the bound items just updated.
                        dataGridView.Refresh();

                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_OK") + "\t" + commRes.errorText);

                    }
                    break;

                //Get Status
                case ENUM_COMMAND_DAISY20.GET_DEVICESTATUS:
                    if (commRes.errorCode != 0)
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("READ_DEVICE_WIRELESS_STATUS_FAIL") + "\t" + commRes.errorText);
                    }
                    else
                    {
                        // Word 0 is shown as the packet RSSI and word 1 as the packet SNR, both as
                        // signed 16-bit numbers.
                        short v = commRes.data[0].SHORT16_0;
                        textBoxRSSIPkt.Text = v.ToString();
                        v = commRes.data[1].SHORT16_0;
                        textBoxSNRPkt.Text = v.ToString();
                        SetCurrentStatus(Resources.ResourceManager.GetString("READ_DEVICE_WIRELESS_STATUS_OK") + "\t" + commRes.errorText);
                    }
                    break;

                //Get Wireless Config
                case ENUM_COMMAND_DAISY20.GET_RADIOCFG:
                    if (commRes.errorCode != 0)
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("READ_DEVICE_WIRELESS_CONFIG_FAIL") + "\t" + commRes.errorText);
                    }
                    else
                    {
                        // Each word is reinterpreted as unsigned and then widened to int so
                        // SelectedValue compares against the int values of the bound lists; for
                        // example raw -1 becomes 65535.
                        ushort v = (ushort)commRes.data[0].SHORT16_0;
                        comboBoxRadioSyncWord.SelectedValue = (int)v;
                        v = (ushort)commRes.data[1].SHORT16_0;
                        comboBoxRadioAddress.SelectedValue = (int)v;
                        v = (ushort)commRes.data[2].SHORT16_0;
                        comboBoxRadioRfFreq.SelectedValue = (int)v;
                        v = (ushort)commRes.data[3].SHORT16_0;
                        comboBoxRadioRfPower.SelectedValue = (int)v;
                        v = (ushort)commRes.data[4].SHORT16_0;
                        comboBoxRadioModemSF.SelectedValue = (int)v;
                        v = (ushort)commRes.data[5].SHORT16_0;
                        comboBoxRadioModemBW.SelectedValue = (int)v;
                        v = (ushort)commRes.data[6].SHORT16_0;
                        comboBoxRadioModemCR.SelectedValue = (int)v;
                        v = (ushort)commRes.data[7].SHORT16_0;
                        comboBoxRadioPktPreambleLen.SelectedValue = (int)v;
                        SetCurrentStatus(Resources.ResourceManager.GetString("READ_DEVICE_WIRELESS_CONFIG_OK") + "\t" + commRes.errorText);
                    }
                    break;

                //Set Wireless Config
                case ENUM_COMMAND_DAISY20.SET_RADIOCFG:
                    if (commRes.errorCode != 0)
                    {
                        string errorMsg = Resources.ResourceManager.GetString("WRITE_DEVICE_WIRELESS_CONFIG_FAIL") + "\t" + commRes.errorText;
                        SetCurrentStatusAndShowMessage(errorMsg);
                    }
                    else
                    {
                        string infoMsg = Resources.ResourceManager.GetString("WRITE_DEVICE_WIRELESS_CONFIG_OK") + "\t" + commRes.errorText;
                        SetCurrentStatusAndShowMessage(infoMsg);
                    }

                    // After any write reply, success or failure, the configuration is read back so
                    // the combos show the device's actual state.
                    GetRadioCfg();

                    break;

                //Get CO2 Config
                case ENUM_COMMAND_DAISY20.GET_CO2CONFIG:
                    if (commRes.errorCode != 0)
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("READ_CO2_WORKING_CONFIG_FAIL") + "\t" + commRes.errorText);
                    }
                    else
                    {
                        // Words are work mode, work period and warm-up time, the same order
                        // SetCO2Cfg writes; the mode goes to the combo as an int.
                        ushort v = commRes.data[0].USHORT16_0;
                        comboBoxCO2ConfigWorkMode.SelectedValue = (int)v;
                        v = commRes.data[1].USHORT16_0;
                        textBoxCO2ConfigWorkPeriod.Text = v.ToString();
                        v = commRes.data[2].USHORT16_0;
                        textBoxCO2ConfigWorkPrepare.Text = v.ToString();
                        SetCurrentStatus(Resources.ResourceManager.GetString("READ_CO2_WORKING_CONFIG_OK") + "\t" + commRes.errorText);
                    }
                    break;

                //Set CO2 Config
                case ENUM_COMMAND_DAISY20.SET_CO2CONFIG:
                    if (commRes.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("WRITE_CO2_WORKING_CONFIG_FAIL") + "\t" + commRes.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("WRITE_CO2_WORKING_CONFIG_OK") + "\t" + commRes.errorText);
                    }

                    // The CO2 settings are read back after every write reply.
                    GetCO2Cfg();

                    break;

                //Get Param Types
                case ENUM_COMMAND_DAISY20.GET_PARAMTYPES:
                    if (commRes.errorCode != 0)
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("READ_MODBUS_REG_CONFIG_FAIL") + "\t" + commRes.errorText);
                    }
                    else
                    {
                        // Sets the type combo of each of the first REG_MBR_PARAMTYPE_NUM rows from
                        // the matching reply word, so the reply needs at least that many words and
                        // the grid that many rows.
                        for (int i = 0; i < DAISY20DataModel.REG_MBR_PARAMTYPE_NUM; i++)
                        {
                            int idx = commRes.data[i].SHORT16_0;
                            ((DataGridViewComboBoxCell)dataGridView.Rows[i].Cells[1]).Value = idx;
                        }
                        SetCurrentStatus(Resources.ResourceManager.GetString("READ_MODBUS_REG_CONFIG_OK") + "\t" + commRes.errorText);
                    }
                    break;

                //Set Param Types
                case ENUM_COMMAND_DAISY20.SET_PARAMTYPES:
                    if (commRes.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("WRITE_MODBUS_REG_CONFIG_FAIL") + "\t" + commRes.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("WRITE_MODBUS_REG_CONFIG_OK") + "\t" + commRes.errorText);

                    }

                    // Reading the types back after a write also changes how later measurement
                    // replies are scaled.
                    GetParamTypes();
                    break;

                //Get Device Info
                case ENUM_COMMAND_DAISY20.GET_DEVICE_NAMEVERSION:
                    if (commRes.errorCode != 0)
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_FAIL") + "\t" + commRes.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_OK") + "\t" + commRes.errorText);

                        // Copies reply words into a fixed-size array; words 0 to 3 are used below.
                        short[] val = new short[DAISY20DataModel.MBR_DEVICE_NAMEVERSION_NUM];
                        IList<DataUnion> dataList = commRes.data;
                        for (int i = 0; i < dataList.Count; i++)
                        {
                            DataUnion _du = dataList[i];
                            val[i] = _du.SHORT16_0;
                        }

                        String _info;
                        short _prd = val[0];
                        // Word 0 must match the product series constant and word 1 the model
                        // number 20 for the model name to be shown; any other pair gives the
                        // unknown-device text.
                        if (_prd == DAISY20DataModel.MODULEINFO_PRODUCT_SERIES)
                        {
                            switch ((ushort)val[1])
                            {
                                case 20:
                                    _info = Constant.CONST_DEVICE_DAISY20;
                                    break;
                                default:
                                    _info = Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
                                    break;
                            }
                        }
                        else
                        {
                            _info = Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
                        }


                        _info += " ";
                        _info += "Ver";

                        // Hardware and firmware versions are high byte dot low byte; for example
                        // word 258 gives 258 / 256 = 1 and 258 % 256 = 2, so "1.2".
                        string _hw = string.Format("{0}.{1}", val[2] / 256, val[2] % 256);
                        _info += _hw;
                        _info += " ";
                        string _fw = string.Format("{0}.{1}", val[3] / 256, val[3] % 256);
                        _info += _fw;

                        textBoxDeviceInfo.Text = _info;
                    }
                    break;


                //ModuleInfo - D
                case ENUM_COMMAND_DAISY20.GET_MODINFO:
                    if (commRes.errorCode != 0)
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MODINFO_FAIL") + "\t" + commRes.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MODINFO_OK") + "\t" + commRes.errorText);

                        // Sized one larger than MBR_D_MODINFO_NUM; reply words are copied in order
                        // and words 0 to 3 are used.
                        short[] val = new short[DAISY20DataModel.MBR_D_MODINFO_NUM + 1];
                        IList<DataUnion> data = commRes.data;
                        for (int i = 0; i < data.Count; i++)
                        {
                            DataUnion _du = data[i];
                            val[i] = _du.SHORT16_0;
                        }

                        // Word 0 is the year and word 1 packs month in the high byte and day in
                        // the low byte; the time word packs hour and minute the same way, for
                        // example 3614 gives 3614 / 256 = 14 and 3614 % 256 = 30, so "14:30".
                        String _info = string.Format("{0}-{1}-{2}", val[0], val[1] / 256, val[1] % 256);
                        textBoxDeviceManuDate.Text = _info;
                        _info = string.Format("{0}:{1}", val[2] / 256, val[2] % 256);
                        textBoxDeviceManuTime.Text = _info;
                        // Word 3 is the serial number, shown as a signed 16-bit value.
                        short _sn = val[3];
                        textBoxDeviceSerNo.Text = _sn.ToString();
                    }
                    break;
                case ENUM_COMMAND_DAISY20.SET_MODINFO:
                    if (commRes.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_MODINFO_FAIL") + "\t" + commRes.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_MODINFO_OK") + "\t" + commRes.errorText);
                    }
                    // Module info is read back after each write reply.
                    GetModInfo();
                    break;

                case ENUM_COMMAND_DAISY20.GET_USART:
                    if (commRes.errorCode != 0)
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_USART_FAIL") + "\t" + commRes.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_USART_OK") + "\t" + commRes.errorText);

                        // Words in order: address, baudrate, protocol, parity, data bits, stop
                        // bits, response delay, active output interval; buttonSetUsart_Click
                        // writes the same order.
                        short[] val = new short[DAISY20DataModel.MBR_USART_NUM + 1];
                        IList<DataUnion> data = commRes.data;
                        for (int i = 0; i < data.Count; i++)
                        {
                            DataUnion _du = data[i];
                            val[i] = _du.SHORT16_0;
                        }

                        textBoxUsartAddress.Text = val[0].ToString();

                        comboBoxUsartBaudrate.SelectedValue = (int)val[1];
                        comboBoxUsartProtocol.SelectedValue = (int)val[2];
                        comboBoxUsartParity.SelectedValue = (int)val[3];
                        comboBoxUsartDataBits.SelectedValue = (int)val[4];
                        comboBoxUsartStopBits.SelectedValue = (int)val[5];

                        textBoxUsartResponseDelay.Text = val[6].ToString();
                        textBoxUsartActiveOutputInterval.Text = val[7].ToString();
                    }
                    break;

                case ENUM_COMMAND_DAISY20.SET_USART:
                    if (commRes.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_USART_FAIL") + "\t" + commRes.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_USART_OK") + "\t" + commRes.errorText);
                    }
                    // The serial settings are read back after each write reply.
                    GetUsart();
                    break;

                //Enable Debug
                case ENUM_COMMAND_DAISY20.SET_DEBUGENABLE_PASSWORD:
                    if (commRes.errorCode != 0)
                    {
                        string errorMsg = "设置解锁失败" + "\t" + commRes.errorText;
                        SetCurrentStatus(errorMsg);
                    }
                    else
                    {
                        string _msg = "设置解锁成功" + "\t" + commRes.errorText;
                        SetCurrentStatus(_msg);
                    }
                    // A reply to the unlock command, success or failure, triggers a full reread of
                    // every group.
                    RefreshDeviceParams();
                    break;

                //Set Meas Param Cfg
                case ENUM_COMMAND_DAISY20.SET_MEASPARAMCFG:
                    if (commRes.errorCode != 0)
                    {
                        string errorMsg = "设置测量参数失败" + "\t" + commRes.errorText;
                        MessageBox.Show(errorMsg);
                        SetCurrentStatus(errorMsg);
                    }
                    else
                    {
                        string errorMsg = "设置测量参数成功" + "\t" + commRes.errorText;
                        MessageBox.Show(errorMsg);
                        SetCurrentStatus(errorMsg);
                    }

                    // The enable flags are read back after each write reply.
                    GetMeasParamCfg();
                    break;


                //Get Meas Param Cfg
                case ENUM_COMMAND_DAISY20.GET_MEASPARAMCFG:
                    if (commRes.errorCode != 0)
                    {
                        SetCurrentStatus("读取测量参数失败" + "\t" + commRes.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取测量参数成功");

                        IList<DataUnion> dataList = commRes.data;
                        // Reply word i sets checkbox i; a box is checked when the enable bit is
                        // set in its word and unchecked otherwise, whatever other bits the word
                        // holds.
                        for (int i = 0; i < arrayCheckBoxMeasParamCfg.Length; i++)
                        {
                            DataUnion _du = dataList[i];
                            ushort v = (ushort)_du.SHORT16_0;
                            CheckBox chkBox = arrayCheckBoxMeasParamCfg[i];
                            if ((v & DAISY20DataModel.CONST_MEASPARAMBIT_EN) > 0)
                            {
                                chkBox.Checked = true;
                            }
                            else
                            {
                                chkBox.Checked = false;
                            }

                        }
                    }

                    break;

            }

        }

        /// <summary>
        /// Builds the one-line connection summary from the current settings by finding, for each
        /// setting, the list item whose value matches and using its display name.
        /// </summary>
        private void setCommParams()
        {
            byte addr = (byte)deviceCommParams.modbusAddress;
            string port = deviceCommParams.commPort;
            DataItem _dif = null;
            // The break leaves _dif on the matching item; if no item matches, the loop ends with
            // _dif on the last item examined, so that item's name is shown.
            for (int i = 0; i < Constant.commBaudrate.Count; i++)
            {
                _dif = (DataItem)Constant.commBaudrate[i];
                if(_dif.value == deviceCommParams.commBaudrate)
                {
                    break;
                }
            }
            string baudrate = _dif.name;

            for (int i = 0; i < Constant.commProtocol.Count; i++)
            {
                _dif = (DataItem)Constant.commProtocol[i];
                if (_dif.value == deviceCommParams.commProtocol)
                {
                    break;
                }
            }
            string protocol = _dif.name;

            for (int i = 0; i < Constant.commDatabits.Count; i++)
            {
                _dif = (DataItem)Constant.commDatabits[i];
                if (_dif.value == deviceCommParams.commDatabits)
                {
                    break;
                }
            }
            string databits = _dif.name;

            for (int i = 0; i < Constant.commParity.Count; i++)
            {
                _dif = (DataItem)Constant.commParity[i];
                // Parity and stop bits are enums in the settings and are compared as ints.
                if (_dif.value == (int)deviceCommParams.commParity)
                {
                    break;
                }
            }
            string parity = _dif.name;


            for (int i = 0; i < Constant.commStopbits.Count; i++)
            {
                _dif = (DataItem)Constant.commStopbits[i];
                if (_dif.value == (int)deviceCommParams.commStopbits)
                {
                    break;
                }
            }
            string stopbits = _dif.name;
            // The resource format string receives seven arguments in this order: address,
            // protocol, port, baudrate, data bits, parity, stop bits.
            String s = string.Format(Resources.ResourceManager.GetString("INFO_DEVICE_COMM_INFO"),
                addr, protocol, port, baudrate, databits, parity, stopbits);

            textBoxCommParams.Text = s;

        }

        /// <summary>
        /// 获取设备信息
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonGetDeviceInfo_Click(object sender, EventArgs e)
        {
            // Every user-triggered read checks IsRunning first and shows the not-started message,
            // because the Get helpers use commService without checking.
            if (IsRunning() == false)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            GetDeviceInfo();
        }

        /// <summary>
        /// Queues a name and version read; the reply is decoded in Message under
        /// GET_DEVICE_NAMEVERSION.
        /// </summary>
        private void GetDeviceInfo()
        {
            CommRequest _cr = new CommRequest();
            _cr.command = (int)ENUM_COMMAND_DAISY20.GET_DEVICE_NAMEVERSION;
            commService.AddUserRequest(_cr);

        }

        /// <summary>
        /// 获取模块信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonGetModInfo_Click(object sender, EventArgs e)
        {
            if (IsRunning() == false)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            GetModInfo();
        }

        /// <summary>
        /// Queues a module info read with no payload; Message fills the date, time and serial
        /// fields from the reply.
        /// </summary>
        private void GetModInfo()
        {
            CommRequest _cr = new CommRequest();
            _cr.command = (int)ENUM_COMMAND_DAISY20.GET_MODINFO;
            commService.AddUserRequest(_cr);
        }



        /// <summary>
        /// 获取Usart配置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonGetUsart_Click(object sender, EventArgs e)
        {
            if (IsRunning() == false)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            GetUsart();
        }

        /// <summary>
        /// Queues a read of the serial port settings with no payload.
        /// </summary>
        private void GetUsart()
        {
            CommRequest _cr = new CommRequest();
            _cr.command = (int)ENUM_COMMAND_DAISY20.GET_USART;
            commService.AddUserRequest(_cr);
        }

        /// <summary>
        /// 设置Usart配置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonSetUsart_Click(object sender, EventArgs e)
        {
            if (IsRunning() == false)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            // Builds eight words in the order GET_USART returns them: address, baudrate, protocol,
            // parity, data bits, stop bits, response delay, output interval.
            CommRequest _cr = new CommRequest();
            _cr.command = (int)ENUM_COMMAND_DAISY20.SET_USART;
            IList<DataUnion> dataList = _cr.data;

            ushort data = 0;
            DataUnion _du;
            try
            {
                // Trimmed text must parse as an unsigned 16-bit number; negative, empty,
                // non-numeric or over-65535 input shows the input error and nothing is sent.
                data = ushort.Parse(textBoxUsartAddress.Text.Trim());
            }
            catch (Exception _e)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            _du = new DataUnion();
            _du.USHORT16_0 = data;
            dataList.Add(_du);

            // A combo with no selection has a null SelectedValue, which the unboxing casts below
            // cannot take. The Load handler clears the selection until a read fills it.
            if (comboBoxUsartBaudrate.SelectedValue == null || comboBoxUsartProtocol.SelectedValue == null || comboBoxUsartParity.SelectedValue == null || comboBoxUsartDataBits.SelectedValue == null || comboBoxUsartStopBits.SelectedValue == null)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            // The combos hold int values, so each is unboxed as int and narrowed to ushort.
            data = (ushort)(int)comboBoxUsartBaudrate.SelectedValue;
            _du = new DataUnion();
            _du.USHORT16_0 = data;
            dataList.Add(_du);


            data = (ushort)(int)comboBoxUsartProtocol.SelectedValue;
            _du = new DataUnion();
            _du.USHORT16_0 = data;
            dataList.Add(_du);

            data = (ushort)(int)comboBoxUsartParity.SelectedValue;
            _du = new DataUnion();
            _du.USHORT16_0 = data;
            dataList.Add(_du);

            data = (ushort)(int)comboBoxUsartDataBits.SelectedValue;
            _du = new DataUnion();
            _du.USHORT16_0 = data;
            dataList.Add(_du);

            data = (ushort)(int)comboBoxUsartStopBits.SelectedValue;
            _du = new DataUnion();
            _du.USHORT16_0 = data;
            dataList.Add(_du);

            try
            {
                data = ushort.Parse(textBoxUsartResponseDelay.Text.Trim());
                // Response delay and active output interval each accept 0 to 250; 251 or more
                // shows its own validation message and nothing is sent.
                if (data > 250)
                {
                    MessageBox.Show(Resources.ResourceManager.GetString("VALIDATE_RESPONSEDELAY"));
                    return;
                }
            }
            catch (Exception _e)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            _du = new DataUnion();
            _du.USHORT16_0 = data;
            dataList.Add(_du);

            try
            {
                data = ushort.Parse(textBoxUsartActiveOutputInterval.Text.Trim());
                if (data > 250)
                {
                    MessageBox.Show(Resources.ResourceManager.GetString("VALIDATE_ACTIVEOUTPUTINTERVAL"));
                    return;
                }
            }
            catch (Exception _e)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            _du = new DataUnion();
            _du.USHORT16_0 = data;
            dataList.Add(_du);

            // The request is queued only after all eight words pass; any early return drops the
            // partly filled request.
            commService.AddUserRequest(_cr);
        }


        private void buttonFillModInfo_Click(object sender, EventArgs e)
        {
            FillModInfo();
        }

        /// <summary>
        /// Prefills the module info fields: the current date as y-m-d and time as h:m, in the
        /// shapes SetModInfo splits, and the serial number advanced by one.
        /// </summary>
        private void FillModInfo()
        {
            DateTime _dtNow = DateTime.Now;

            textBoxDeviceManuDate.Text = string.Format("{0}-{1}-{2}", _dtNow.Year, _dtNow.Month, _dtNow.Day);
            textBoxDeviceManuTime.Text = string.Format("{0}:{1}", _dtNow.Hour, _dtNow.Minute);

            String _str = textBoxDeviceSerNo.Text.Trim();
            // An empty serial field is first replaced by "1068" and then incremented below, so the
            // field ends at 1069.
            if (_str.Equals(""))
            {
                textBoxDeviceSerNo.Text = "1068";
                _str = "1068";
            }

            try
            {
                // The serial is parsed as ushort and incremented in an Int32; text that fails to
                // parse is reset to "1068" without incrementing.
                Int32 _i = ushort.Parse(_str);
                _i++;
                textBoxDeviceSerNo.Text = _i.ToString();
            }
            catch (Exception _except)
            {
                textBoxDeviceSerNo.Text = "1068";
                _str = "1068";
            }

        }

        /// <summary>
        /// 写设备mod info, specifically DeviceSerialNumber
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonSetModInfo_Click(object sender, EventArgs e)
        {
            SetModInfo();
        }

        /// <summary>
        /// Sends the manufacture date, time and serial as four words: year, month * 256 + day, hour
        /// * 256 + minute, serial, the layout GET_MODINFO decodes.
        /// </summary>
        private void SetModInfo()
        {
            if (IsRunning() == false)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest _cr = new CommRequest();
            _cr.command = (int)ENUM_COMMAND_DAISY20.SET_MODINFO;
            var data = _cr.data;


            ushort y, m, d, h, mi, sn;

            // The date must look like y-m-d and the time like h:m, as FillModInfo writes them;
            // ushort.Parse throws on any other shape.
            String dt = textBoxDeviceManuDate.Text.Trim();
            String[] ymd = dt.Split(new char[] { '-' });
            y = ushort.Parse(ymd[0]);
            m = ushort.Parse(ymd[1]);
            d = ushort.Parse(ymd[2]);

            String dtm = textBoxDeviceManuTime.Text.Trim();
            String[] hms = dtm.Split(new char[] { ':' });

            h = ushort.Parse(hms[0]);
            mi = ushort.Parse(hms[1]);
            sn = ushort.Parse(textBoxDeviceSerNo.Text.Trim());

            DataUnion _du1 = new DataUnion();
            _du1.USHORT16_0 = y;
            data.Add(_du1);

            DataUnion _du2 = new DataUnion();
            // Month goes in the high byte and day in the low byte; the time word below packs hour
            // 14 and minute 30 into 14 * 256 + 30 = 3614.
            _du2.USHORT16_0 = (ushort)(m * 256 + d);
            data.Add(_du2);

            DataUnion _du3 = new DataUnion();
            _du3.USHORT16_0 = (ushort)(h * 256 + mi);
            data.Add(_du3);

            DataUnion _du4 = new DataUnion();
            _du4.USHORT16_0 = sn;
            data.Add(_du4);

            commService.AddUserRequest(_cr);

        }



        /// <summary>
        /// 获取Chnl参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonGetChnlParams_Click(object sender, EventArgs e)
        {
            // After the running check, queues the same full set of reads as the refresh button.
            if (IsRunning() == false)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            RefreshDeviceParams();

        }
        #endregion


        #region Public/Internal Methods


        /// <summary>
        /// Asks the service to stop, then drops the reference so IsRunning returns false; the
        /// buttons, progress style and connection settings return to their not-running state.
        /// </summary>
        public void Stop()
        {
            if (commService != null)
            {
                commService.RequestStop();
            }

            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;

            // Clearing the settings means the next start takes them from GlobalData or from the
            // dialog again.
            deviceCommParams = null;

            progressBar.Style = ProgressBarStyle.Blocks;

            // With commService null, every button handler refuses with the not-started message.
            commService = null;

        }

        /// <summary>
        /// Running means only that a service object exists, from a start until Stop; it does not
        /// query the worker thread.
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
        #endregion


      

        /// <summary>
        /// Returns the .NET control that has keyboard focus on the calling thread, or null when
        /// nothing has focus.
        /// </summary>
        private Control GetFocusedControl()
        {
            Control focusedControl = null;
            // To get hold of the focused control:
            IntPtr focusedHandle = GetFocus();
            if (focusedHandle != IntPtr.Zero)
                // Note that if the focused Handle is not a .NET control, then this will return null.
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
        /// Queues a measurement value read through AddCommonRequest; Message scales each reply word
        /// by its grid row's type.
        /// </summary>
        private void GetMSV()
        {
            CommRequest _cr = new CommRequest();
            _cr.command = (int)ENUM_COMMAND_DAISY20.GET_MEASVALUE;
            commService.AddCommonRequest(_cr);
        }

        /// <summary>
        /// Queues a read of the packet RSSI and SNR through AddCommonRequest.
        /// </summary>
        private void GetDeviceStatus()
        {
            CommRequest _cr = new CommRequest();
            _cr.command = (int)ENUM_COMMAND_DAISY20.GET_DEVICESTATUS;
            commService.AddCommonRequest(_cr);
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


        /// <summary>
        /// UnLock
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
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
        /// Sends the unlock command with two fixed words taken from the data model, in that order;
        /// the reply causes a full reread.
        /// </summary>
        private void SetDebugEnablePassword()
        {
            CommRequest _cr = new CommRequest();
            _cr.command = (int)ENUM_COMMAND_DAISY20.SET_DEBUGENABLE_PASSWORD;
            var data = _cr.data;


            DataUnion _du;
            _du = new DataUnion();
            _du.USHORT16_0 = DAISY20DataModel.DEBUGENABLE_PASSWORD1;
            data.Add(_du);
            _du = new DataUnion();
            _du.USHORT16_0 = DAISY20DataModel.DEBUGENABLE_PASSWORD2;
            data.Add(_du);
            commService.AddUserRequest(_cr);
        }


        /// <summary>
        /// SET MEAS PARAM CFG
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonSetMeasParamCfg_Click(object sender, EventArgs e)
        {
            SetParamParamCfg();
        }


        /// <summary>
        /// Get Meas Param Cfg
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonGetMeasParamCfg_Click(object sender, EventArgs e)
        {
            if (IsRunning() == false)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            GetMeasParamCfg();
        }

        /// <summary>
        /// Queues a read of the measurement enable words; Message sets one checkbox per word.
        /// </summary>
        private void GetMeasParamCfg()
        {
            CommRequest _cr = new CommRequest();
            _cr.command = (int)ENUM_COMMAND_DAISY20.GET_MEASPARAMCFG;
            commService.AddUserRequest(_cr);
        }

        /// <summary>
        /// Sends one word per checkbox in array order; a checked box gives a word with only the
        /// enable bit set and an unchecked box gives 0.
        /// </summary>
        private void SetParamParamCfg()
        {
            if (IsRunning() == false)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest _cr = new CommRequest();
            _cr.command = (int)ENUM_COMMAND_DAISY20.SET_MEASPARAMCFG;
            var data = _cr.data;
            for (int i = 0; i < arrayCheckBoxMeasParamCfg.Length; i++)
            {
                CheckBox chkBox = arrayCheckBoxMeasParamCfg[i];
                int v = 0;
                if (chkBox.Checked == true)
                {
                    v |= DAISY20DataModel.CONST_MEASPARAMBIT_EN;
                }
                else
                {
                    // v starts at 0, so clearing the bit leaves 0; each word carries no bits other
                    // than the enable bit.
                    v &= ~DAISY20DataModel.CONST_MEASPARAMBIT_EN;
                }

                DataUnion _du;
                _du = new DataUnion();
                _du.USHORT16_0 = (ushort)v;
                data.Add(_du);

            }

            commService.AddUserRequest(_cr);
        }

        /// <summary>
        /// Get Param Types
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonGetParamTypes_Click(object sender, EventArgs e)
        {
            if (IsRunning() == false)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            GetParamTypes();
        }


        /// <summary>
        /// SET Param Types
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonSetParamTypes_Click(object sender, EventArgs e)
        {
            SetParamTypes();
        }


        /// <summary>
        /// Queues a read of the parameter types; the reply sets the type combo of each grid row.
        /// </summary>
        private void GetParamTypes()
        {
            CommRequest _cr = new CommRequest();
            _cr.command = (int)ENUM_COMMAND_DAISY20.GET_PARAMTYPES;
            commService.AddUserRequest(_cr);
        }

        /// <summary>
        /// Sends the type chosen in each of the first REG_MBR_PARAMTYPE_NUM grid rows, row i as
        /// word i, the order GET_PARAMTYPES reads back.
        /// </summary>
        private void SetParamTypes()
        {
            if (IsRunning() == false)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest _cr = new CommRequest();
            _cr.command = (int)ENUM_COMMAND_DAISY20.SET_PARAMTYPES;
            var data = _cr.data;

            DataUnion _du;
            for (int i = 0; i < DAISY20DataModel.REG_MBR_PARAMTYPE_NUM; i++)
            {
                _du = new DataUnion();
                // The cell value is the int Value of the chosen paramType item; a cell holding
                // anything else would fail this unboxing cast.
                _du.USHORT16_0 = (ushort)(int)((DataGridViewComboBoxCell)dataGridView.Rows[i].Cells[1]).Value;
                data.Add(_du);
            }

            commService.AddUserRequest(_cr);
        }

        /// <summary>
        /// Get Wireless Cfg
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonGetRadioCfg_Click(object sender, EventArgs e)
        {
            if (IsRunning() == false)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            GetRadioCfg();
        }

        /// <summary>
        /// Queues a read of the eight radio settings; Message sets the combos from the reply.
        /// </summary>
        private void GetRadioCfg()
        {
            CommRequest _cr = new CommRequest();
            _cr.command = (int)ENUM_COMMAND_DAISY20.GET_RADIOCFG;
            commService.AddUserRequest(_cr);
        }

        /// <summary>
        /// Set Wireless Cfg
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonSetRadioCfg_Click(object sender, EventArgs e)
        {
            SetRadioCfg();
        }

        /// <summary>
        /// Requires a selection in all eight radio combos, since a cleared combo has a null
        /// SelectedValue that the unboxing casts cannot take.
        /// </summary>
        private void SetRadioCfg()
        {
            if (IsRunning() == false)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            if (comboBoxRadioSyncWord.SelectedValue == null || comboBoxRadioAddress.SelectedValue == null || comboBoxRadioRfFreq.SelectedValue == null || comboBoxRadioRfPower.SelectedValue == null || comboBoxRadioModemSF.SelectedValue == null || comboBoxRadioModemBW.SelectedValue == null || comboBoxRadioModemCR.SelectedValue == null || comboBoxRadioPktPreambleLen.SelectedValue == null)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }

            // Words go in the order sync word, address, frequency, power, SF, BW, CR, preamble
            // length, matching the order GET_RADIOCFG reads.
            CommRequest _cr = new CommRequest();
            _cr.command = (int)ENUM_COMMAND_DAISY20.SET_RADIOCFG;
            var data = _cr.data;

            DataUnion _du;

            _du = new DataUnion();
            _du.USHORT16_0 = (ushort)(int)comboBoxRadioSyncWord.SelectedValue;
            data.Add(_du);

            _du = new DataUnion();
            _du.USHORT16_0 = (ushort)(int)comboBoxRadioAddress.SelectedValue;
            data.Add(_du);


            _du = new DataUnion();
            _du.USHORT16_0 = (ushort)(int)comboBoxRadioRfFreq.SelectedValue;
            data.Add(_du);

            _du = new DataUnion();
            _du.USHORT16_0 = (ushort)(int)comboBoxRadioRfPower.SelectedValue;
            data.Add(_du);

            _du = new DataUnion();
            _du.USHORT16_0 = (ushort)(int)comboBoxRadioModemSF.SelectedValue;
            data.Add(_du);

            _du = new DataUnion();
            _du.USHORT16_0 = (ushort)(int)comboBoxRadioModemBW.SelectedValue;
            data.Add(_du);

            _du = new DataUnion();
            _du.USHORT16_0 = (ushort)(int)comboBoxRadioModemCR.SelectedValue;
            data.Add(_du);

            _du = new DataUnion();
            _du.USHORT16_0 = (ushort)(int)comboBoxRadioPktPreambleLen.SelectedValue;
            data.Add(_du);

            commService.AddUserRequest(_cr);
        }

        /// <summary>
        /// Get CO2 Cfg
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonGetCO2Config_Click(object sender, EventArgs e)
        {
            if (IsRunning() == false)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            GetCO2Cfg();
        }

        /// <summary>
        /// Queues a read of the CO2 work mode, period and warm-up time.
        /// </summary>
        private void GetCO2Cfg()
        {
            CommRequest _cr = new CommRequest();
            _cr.command = (int)ENUM_COMMAND_DAISY20.GET_CO2CONFIG;
            commService.AddUserRequest(_cr);
        }

        /// <summary>
        /// Set CO2 Cfg
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonSetCO2Config_Click(object sender, EventArgs e)
        {
            SetCO2Cfg();
        }

        /// <summary>
        /// Validates both numbers against their min and max constants before the mode selection is
        /// checked; a value outside its range or text that does not parse gives that field's
        /// validation message.
        /// </summary>
        private void SetCO2Cfg()
        {
            if (IsRunning() == false)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            ushort co2WorkPeriod = 0;
            ushort co2WorkPrepare = 0;

            try
            {
                co2WorkPeriod = ushort.Parse(textBoxCO2ConfigWorkPeriod.Text.Trim());
                // Both limits are inclusive: a period equal to CONST_CO2WORKPERIOD_MIN or
                // CONST_CO2WORKPERIOD_MAX passes.
                if (co2WorkPeriod > DAISY20DataModel.CONST_CO2WORKPERIOD_MAX || co2WorkPeriod < DAISY20DataModel.CONST_CO2WORKPERIOD_MIN)
                {
                    MessageBox.Show(Resources.ResourceManager.GetString("VALIDATE_CO2_WORKING_INTERVAL"));
                    return;
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("VALIDATE_CO2_WORKING_INTERVAL"));
                return;
            }

            try
            {
                co2WorkPrepare = ushort.Parse(textBoxCO2ConfigWorkPrepare.Text.Trim());
                if (co2WorkPrepare > DAISY20DataModel.CONST_CO2WORKPREPARE_MAX || co2WorkPrepare < DAISY20DataModel.CONST_CO2WORKPREPARE_MIN)
                {
                    MessageBox.Show(Resources.ResourceManager.GetString("VALIDATE_CO2_WARMUP_TIME"));
                    return;
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("VALIDATE_CO2_WARMUP_TIME"));
                return;
            }

            if (comboBoxCO2ConfigWorkMode.SelectedValue == null)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }

            // Sends three words, mode, period and warm-up time, the order GET_CO2CONFIG reads
            // back.
            CommRequest _cr = new CommRequest();
            _cr.command = (int)ENUM_COMMAND_DAISY20.SET_CO2CONFIG;
            var data = _cr.data;

            DataUnion _du;

            _du = new DataUnion();
            _du.USHORT16_0 = (ushort)(int)comboBoxCO2ConfigWorkMode.SelectedValue;
            data.Add(_du);

            _du = new DataUnion();
            _du.USHORT16_0 = co2WorkPeriod;
            data.Add(_du);

            _du = new DataUnion();
            _du.USHORT16_0 = co2WorkPrepare;
            data.Add(_du);

            commService.AddUserRequest(_cr);
        }
    }
}
