/*
 * Implements the DAISY10 device page: clicking start opens a communication service on its own
 * worker thread, and every button queues a request onto it. Replies come back on that thread
 * through MessageSend, are marshalled onto the UI thread, and are dispatched by command code in
 * Message, which fills the controls. Request builders and reply parsers must agree on word order,
 * for example USART, radio, measurement-enable and parameter-type words. Stop and IsRunning both
 * depend on commService being null or not, and every request path except the fill helper needs a
 * running service first.
 */
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.GUI.Daisy10;
using Com.DrasaRen.SensorOneSet.Properties;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Threading;

namespace Com.DrasaRen.SensorOneSet.GUI.DAISY10
{
    public partial class UCDAISY10 : UserControl, ICommController
    {
        /// <summary>
        /// Signature used with Control.Invoke so HandleMessage can run on the UI thread with the
        /// reply's event arguments.
        /// </summary>
        public delegate void MessageHandler(MessageEventArgs e);

        #region "属性"
        /// <summary>
        /// DeviceCommParams的属性
        /// </summary>
        public Com.DrasaRen.SensorOneSet.Common.DeviceCommParams DeviceCommParams
        {
            // Returns the field as it is; the field can also be set directly by
            // buttonStartComm_Click and cleared by Stop without going through this setter.
            get { return deviceCommParams; }
            // The value must not be null, because setCommParams reads its address, port and serial
            // settings right away to build the parameter text.
            set {
                deviceCommParams = value;
                setCommParams();
            }
        }
        #endregion

        #region "封闭变量"
        /// <summary>
        /// Connection settings for the current session; filled on start from GlobalData or the
        /// settings dialog and reset to null by Stop.
        /// </summary>
        public DeviceCommParams deviceCommParams = null;
        /// <summary>
        /// The worker that exchanges requests and replies with the device; non-null means a session
        /// is running, which IsRunning relies on.
        /// </summary>
        private CommSrviceDAISY10 commService = null;
        /// <summary>
        /// Backing rows for the register grid, one per measurement index; Message updates their
        /// Value fields, and the grid shows the change after Refresh.
        /// </summary>
        private List<DataViewGridItem> dataViewGridDatas = new List<DataViewGridItem>();
        #endregion

        #region "私有方法"
        /// <summary>
        /// DAISY10
        /// </summary>
        public UCDAISY10()
        {
            // Builds the designer controls first so the handlers and later registration see a
            // fully built control.
            InitializeComponent();
            // Registers this control with the shared CommPortManager instance, the same manager
            // whose StopAllCommController is called before any session starts.
            CommPortManager.GetInstance().AddCloseableWindow(this);
        }

        /// <summary>
        /// Starts a session: stops other controllers, picks the connection settings, starts the
        /// service thread, then queues a full read of the device.
        /// </summary>
        private void buttonStartComm_Click(object sender, EventArgs e)
        {
            //  在启动对肖,首先停止同一串口正在运行的
            //  所有通信        
            CommPortManager.GetInstance().StopAllCommController();

            //  启动通信
            deviceCommParams = GlobalData.SelectedDeviceCommParams;
            // The preselected settings are used once and cleared, so a later start shows the
            // settings dialog unless something sets them again.
            GlobalData.SelectedDeviceCommParams = null;
            // With no preselected settings the user is asked; cancelling the dialog returns before
            // any service or thread is created, so the page stays stopped.
            if (deviceCommParams == null)
            {
                // The dialog supplies the settings through its public deviceCommParams field once
                // it closes with OK.
                FormDeviceCommParams frm = new FormDeviceCommParams();
                if (DialogResult.OK == frm.ShowDialog())
                {
                    // Takes the dialog's settings and shows them in the parameter text box through
                    // setCommParams.
                    deviceCommParams = frm.deviceCommParams;
                    setCommParams();
                }
                else
                {
                    // Cancel leaves commService unchanged, so IsRunning keeps whatever state it
                    // had before the click.
                    return;
                }
            }
	
            //  数据交换模块
            commService = new CommSrviceDAISY10(deviceCommParams);
            // Subscribing before the thread starts means no reply can be raised while nothing
            // listens to it.
            commService.MessageSend += _subthread_MessageSend;

            //  线程
            Thread t = new Thread(new ThreadStart(commService.DoWork));
            
            // LANGUAGE_IDX 0 selects Chinese, and any other value selects English; the culture is
            // set on the worker thread so resource lookups made there follow the UI language.
            if (Settings.Default.LANGUAGE_IDX == 0)
            {
                // CurrentUICulture must be set before Start, while the thread is still unstarted.
                t.CurrentUICulture = new CultureInfo("zh-CN");
            }
            else
            {
                // Every index other than 0 falls back to the English culture.
                t.CurrentUICulture = new CultureInfo("en-US");
            }
            // A fixed name makes the worker easy to identify in a debugger's thread list.
            t.Name = "CommServiceDAISY10";
            // The loop below spins in 1 ms sleeps until the thread has left the Unstarted state,
            // so the requests queued next are added once the worker is running.
            t.Start();
            while ((t.ThreadState & ThreadState.Unstarted) != 0) Thread.Sleep(1);

            // Queues the eight initial read requests; their replies arrive later through
            // _subthread_MessageSend and are handled one by one in Message.
            RefreshDeviceParams();
            // Swaps the start and stop buttons so a second session cannot be started on top of
            // this one, and shows the progress bar as a marquee while the session runs.
            buttonStartComm.Enabled = false;
            buttonStopComm.Enabled = true;
            // Marquee style animates on its own, so it indicates that the session is active rather
            // than how far it has progressed.
            progressBar.Style = ProgressBarStyle.Marquee;
        }

        /// <summary>
        /// Queues reads for module info, name and version, USART, measured values, radio status,
        /// radio config, measurement enables and parameter types, in that order.
        /// </summary>
        private void RefreshDeviceParams()
        {
            // Each Get method below dereferences commService, so this method may only be called
            // while a session is running.
            GetModInfo();
            GetDeviceInfo();
            GetUsart();
            // Measured values and device status go through AddCommonRequest, while the other six
            // reads here go through AddUserRequest.
            GetMSV();
            GetDeviceStatus();
            GetRadioCfg();
            GetMeasParamCfg();
            GetParamTypes();
        }

        /// <summary>
        /// Delegates to the ICommController Stop, so the button and the port manager stop the
        /// session the same way.
        /// </summary>
        private void buttonStopComm_Click(object sender, EventArgs e)
        {
            // After this, commService is null and every guarded button reports that communication
            // has not started.
            Stop();
        }

        /// <summary>
        /// Binds the choice lists to the data model, sets up the register grid and its columns, and
        /// hides the factory controls, all before any session exists.
        /// </summary>
        private void UCDAISY10_Load(object sender, EventArgs e)
        {
            //  初始化波特率，协议等控件
            comboBoxUsartProtocol.DataSource = DAISY10DataModel.commProtocol;
            // Each combo shows the Name of a list item and returns its Value, which Message and
            // the Set methods read as an int through SelectedValue.
            comboBoxUsartProtocol.DisplayMember = "Name";
            comboBoxUsartProtocol.ValueMember = "Value";

            // Protocol and baud rate keep the selection given by the data source, while every
            // combo below is cleared to -1 so it shows nothing until the device reports a value.
            comboBoxUsartBaudrate.DataSource = DAISY10DataModel.commBaudrate;
            comboBoxUsartBaudrate.DisplayMember = "Name";
            comboBoxUsartBaudrate.ValueMember = "Value";

            comboBoxUsartDataBits.DataSource = DAISY10DataModel.commDatabits;
            comboBoxUsartDataBits.DisplayMember = "Name";
            comboBoxUsartDataBits.ValueMember = "Value";
            // SelectedIndex -1 leaves SelectedValue null until a GET reply selects an entry; a Set
            // method that casts a null SelectedValue to int would throw.
            comboBoxUsartDataBits.SelectedIndex = -1;

            comboBoxUsartParity.DataSource = DAISY10DataModel.commParity;
            comboBoxUsartParity.DisplayMember = "Name";
            comboBoxUsartParity.ValueMember = "Value";
            comboBoxUsartParity.SelectedIndex = -1;

            comboBoxUsartStopBits.DataSource = DAISY10DataModel.commStopbits;
            comboBoxUsartStopBits.DisplayMember = "Name";
            comboBoxUsartStopBits.ValueMember = "Value";
            comboBoxUsartStopBits.SelectedIndex = -1;

            // The radio combos are filled by the GET_RADIOCFG reply and read back in the same
            // order by SetRadioCfg.
            comboBoxRadioSyncWord.DataSource = DAISY10DataModel.radioSyncWord;
            comboBoxRadioSyncWord.DisplayMember = "Name";
            comboBoxRadioSyncWord.ValueMember = "Value";
            comboBoxRadioSyncWord.SelectedIndex = -1;

            // The bound lists must contain the values the device sends back, because setting
            // SelectedValue to a value that is not in the list does not select any entry.
            comboBoxRadioAddress.DataSource = DAISY10DataModel.radioAddress;
            comboBoxRadioAddress.DisplayMember = "Name";
            comboBoxRadioAddress.ValueMember = "Value";
            comboBoxRadioAddress.SelectedIndex = -1;

            // The frequency and power combos follow the same Name/Value binding as the others.
            comboBoxRadioRfFreq.DataSource = DAISY10DataModel.radioRfFreq;
            comboBoxRadioRfFreq.DisplayMember = "Name";
            comboBoxRadioRfFreq.ValueMember = "Value";
            comboBoxRadioRfFreq.SelectedIndex = -1;

            comboBoxRadioRfPower.DataSource = DAISY10DataModel.radioRfPower;
            comboBoxRadioRfPower.DisplayMember = "Name";
            comboBoxRadioRfPower.ValueMember = "Value";
            comboBoxRadioRfPower.SelectedIndex = -1;

            // Spreading factor, bandwidth, coding rate and preamble length are the last four of
            // the eight radio config words.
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

            // The preamble length combo is the eighth and last radio word, both in the request and
            // in the reply.
            comboBoxRadioPktPreambleLen.DataSource = DAISY10DataModel.radioPktPreambleLen;
            comboBoxRadioPktPreambleLen.DisplayMember = "Name";
            comboBoxRadioPktPreambleLen.ValueMember = "Value";
            comboBoxRadioPktPreambleLen.SelectedIndex = -1;
	
            //  设置启动/停止按钮及进度条状态
            buttonStartComm.Enabled = true;
            // With no session yet only start is usable, and the progress bar stays in its static
            // block style.
            buttonStopComm.Enabled = false;
            // Blocks style with no progress value shows an empty bar, in contrast to the marquee
            // shown while running.
            progressBar.Style = ProgressBarStyle.Blocks;

            // Columns are added by hand below, so auto-generation is turned off to keep the grid
            // from adding a column for each property of DataViewGridItem.
            dataGridView.AutoGenerateColumns = false;
            // DoubleBuffered is a protected property of Control, so it is set through reflection
            // with NonPublic binding flags to reduce flicker on the frequent Refresh calls.
            Type dgvtype = dataGridView.GetType();
            System.Reflection.PropertyInfo pi = dgvtype.GetProperty(
            "DoubleBuffered", System.Reflection.BindingFlags.Instance |
            System.Reflection.BindingFlags.NonPublic);
            // Would throw if GetProperty found nothing, since pi is used without a null check.
            pi.SetValue(dataGridView, true, null);

            // Creates one row per measurement index, and the row index is the index the reply
            // handlers use for pkg.data.
            for (int i = 0; i < DAISY10DataModel.CONST_MEASPARAMIDX_NUM; i++)
            {
                // Each row starts as "0.0" with unit "-" until a GET_MEASVALUE reply arrives.
                DataViewGridItem myDG = new DataViewGridItem();
                // The register column shows the row index as four uppercase hex digits, so index
                // 10 becomes "000A" and index 255 becomes "00FF".
                myDG.ModbusRegister = string.Format("{0:X4}", i);
                myDG.Value = "0.0";
                myDG.Unit = "-";
                // The default type for row i is entry i of paramType, so paramType must have at
                // least CONST_MEASPARAMIDX_NUM entries or the cast or index fails.
                myDG.ParamType = ((DataItem)DAISY10DataModel.paramType[i]).Value;
                // Rows are added to the shared list that later backs the grid through a
                // BindingList.
                dataViewGridDatas.Add(myDG);
            }

            // Same four columns in both branches; only the header texts differ, chosen by the same
            // LANGUAGE_IDX rule as the worker thread culture.
            if (Settings.Default.LANGUAGE_IDX == 0)
            {
                // Column 0 shows the register address and is read-only.
                DataGridViewTextBoxColumn colModbusRegister = new DataGridViewTextBoxColumn();
                colModbusRegister.DataPropertyName = "modbusRegister";
                colModbusRegister.HeaderText = "Modbus寄存器";
                colModbusRegister.Name = "ModbusRegister";
                colModbusRegister.Width = 120;
                colModbusRegister.ReadOnly = true;
                // Columns are appended in order, so the parameter type combo added next becomes
                // Cells[1], the index the reply handlers and SetParamTypes use.
                dataGridView.Columns.AddRange(new DataGridViewColumn[] { colModbusRegister });

                // Column 1 is the only editable one; it binds ParamType to the Value of a
                // paramType entry and shows that entry's Name.
                DataGridViewComboBoxColumn colName = new DataGridViewComboBoxColumn();
                // ParamType values must exist in paramType's Value set, or the combo cell cannot
                // display the value.
                colName.DataPropertyName = "ParamType";
                colName.DisplayMember = "Name";
                colName.ValueMember = "Value";
                colName.HeaderText = "参数类型";
                colName.Name = "Name";
                // Shares the data model list with the row defaults, so every value that can be
                // picked is also a valid row default.
                colName.DataSource = DAISY10DataModel.paramType;
                colName.Width = 150;
                dataGridView.Columns.AddRange(new DataGridViewColumn[] { colName });

                // Column 2 shows the scaled measured value that the GET_MEASVALUE handler writes
                // into each row as text.
                DataGridViewTextBoxColumn colValue = new DataGridViewTextBoxColumn();
                colValue.DataPropertyName = "Value";
                colValue.HeaderText = "当前值";
                colValue.Name = "value";
                colValue.Width = 100;
                colValue.ReadOnly = true;
                dataGridView.Columns.AddRange(new DataGridViewColumn[] { colValue });

                // Column 3 shows the unit text, which stays "-" in this file.
                DataGridViewTextBoxColumn colUnit = new DataGridViewTextBoxColumn();
                colUnit.DataPropertyName = "Unit";
                colUnit.HeaderText = "单位";
                colUnit.Name = "Unit";
                colUnit.Width = 60;
                colUnit.ReadOnly = true;
                dataGridView.Columns.AddRange(new DataGridViewColumn[] { colUnit });
            }
            else
            {
                // English headers for every LANGUAGE_IDX other than 0; names, bindings and widths
                // match the Chinese branch so the cell indexes stay the same.
                DataGridViewTextBoxColumn colModbusRegister = new DataGridViewTextBoxColumn();
                colModbusRegister.DataPropertyName = "modbusRegister";
                colModbusRegister.HeaderText = "Modbus Register";
                colModbusRegister.Name = "ModbusRegister";
                colModbusRegister.Width = 120;
                colModbusRegister.ReadOnly = true;
                dataGridView.Columns.AddRange(new DataGridViewColumn[] { colModbusRegister });

                // Same combo setup as the Chinese branch, so Cells[1] refers to the type column in
                // both languages.
                DataGridViewComboBoxColumn colName = new DataGridViewComboBoxColumn();
                colName.DataPropertyName = "ParamType";
                colName.DisplayMember = "Name";
                colName.ValueMember = "Value";
                colName.HeaderText = "Param Type";
                colName.Name = "Name";
                colName.DataSource = DAISY10DataModel.paramType;
                colName.Width = 150;
                dataGridView.Columns.AddRange(new DataGridViewColumn[] { colName });

                // Read-only current value column, matching the Chinese branch.
                DataGridViewTextBoxColumn colValue = new DataGridViewTextBoxColumn();
                colValue.DataPropertyName = "Value";
                colValue.HeaderText = "Current Value";
                colValue.Name = "value";
                colValue.Width = 100;
                colValue.ReadOnly = true;
                dataGridView.Columns.AddRange(new DataGridViewColumn[] { colValue });

                // Read-only unit column, matching the Chinese branch.
                DataGridViewTextBoxColumn colUnit = new DataGridViewTextBoxColumn();
                colUnit.DataPropertyName = "Unit";
                colUnit.HeaderText = "Unit";
                colUnit.Name = "Unit";
                colUnit.Width = 60;
                colUnit.ReadOnly = true;
                dataGridView.Columns.AddRange(new DataGridViewColumn[] { colUnit });
            }

            // BindingList wraps the existing list rather than copying it, so Value changes made
            // through dataViewGridDatas reach the grid once it repaints.
            this.dataGridView.DataSource = new BindingList<DataViewGridItem>(dataViewGridDatas);

            // Repeats the designer's settings so the user cannot add or delete rows and change the
            // row count the handlers rely on.
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;
            // Forces a repaint after the columns and data source are set.
            dataGridView.Refresh();

            // The order of this array is the word order of the measurement-enable registers:
            // element i is packed into and read from word i by SetParamParamCfg and the
            // GET_MEASPARAMCFG handler, 17 checkboxes in all.
            arrayCheckBoxMeasParamCfg = new CheckBox[]{
                    checkBoxEnableAirTemp, checkBoxEnableAirHumi, checkBoxEnableAirDew, checkBoxEnableAirBaro, checkBoxEnableSunLightHi,
                    checkBoxEnableSunLightLo, checkBoxEnableCO2,
                    checkBoxEnableSoilTemp, checkBoxEnableSoilVWC, checkBoxEnableSoilEC,
                    checkBoxEnableLeafTemp, checkBoxEnableLeafVWC, checkBoxEnableSoilPH,
                    checkBoxEnableWindSpeed, checkBoxEnableWindDirection,
                    checkBoxEnableSolarRadiation, checkBoxEnableRain
            };

            // The factory group, which holds the unlock and measurement-enable controls, starts
            // hidden and is not shown again anywhere in this file.
            groupBoxFactoryConfig.Visible = false;

            // Manufacture date, time and serial boxes are read-only in practice, and their fill
            // and write buttons are hidden, so users can only view module info.
            textBoxDeviceManuDate.Enabled= false;
            textBoxDeviceManuTime.Enabled= false;
            textBoxDeviceSerNo.Enabled= false;
            // The fill and write buttons are hidden, so FillModInfo and SetModInfo are reached
            // only if something makes these buttons visible again.
            buttonFillModInfo.Visible = false;
            buttonSetModInfo.Visible = false;
        }

        /// <summary>
        /// 输出工作日志
        /// </summary>
        private void _subthread_MessageSend(object sender, MessageEventArgs e)
        {
            // Runs on the worker thread that raised MessageSend, not on the UI thread.
            try
            {
                // Replies arrive on the communication thread, so handling is marshalled to the UI
                // thread. Errors while handling a reply are shown in the status box; exceptions
                // from Invoke are swallowed, which covers the control being disposed while a reply
                // is in flight.
                MessageHandler messageHandler = new MessageHandler(HandleMessage);
                // Invoke is synchronous, so the worker waits until HandleMessage, including any
                // message box it opens, has returned.
                this.Invoke(messageHandler, e);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 设置状态
        /// </summary>
        private void SetCurrentStatusAndShowMessage(string message)
        {
            // Puts the current local time in front of the message, then shows the same text in a
            // modal box.
            textBoxCurrentStatus.Text = System.DateTime.Now + ": " + message;
            // The box blocks the UI thread until dismissed, and through Invoke it also holds the
            // worker thread waiting for this reply to finish.
            MessageBox.Show(textBoxCurrentStatus.Text);
        }
        /// <summary>
        /// Same timestamped status as above but without a popup, used for routine read replies.
        /// </summary>
        private void SetCurrentStatus(string message)
        {
            // DateTime's default string follows the current culture, so the timestamp format
            // depends on the UI language.
            textBoxCurrentStatus.Text = System.DateTime.Now + ": " + message;
        }

        /// <summary>
        /// Wraps Message so a malformed reply, such as too few data words for an index below, turns
        /// the status box red and shows the exception text instead of escaping.
        /// </summary>
        private void HandleMessage(MessageEventArgs e)
        {
            try
            {
                // All reply parsing and control updates happen inside this call on the UI thread.
                Message(e);
            }
            catch (Exception ex)
            {
                // Red here overrides the green that Message may already have set for an error-free
                // reply whose parsing then failed.
                textBoxCurrentStatus.BackColor = System.Drawing.Color.Red;
                SetCurrentStatus(ex.Message);
            }
        }

        /// <summary>
        /// Colours the status box by the reply's error code, then dispatches on the command;
        /// commands without a case only get the colour change.
        /// </summary>
        public void Message(MessageEventArgs e)
        {
            // The reply carries the command code it answers, an error code with text, and its data
            // words.
            CommResponse pkg = e.commRespose;
            // The numeric command code is cast to the enum so the switch below can match on the
            // request that was sent.
            ENUM_COMMAND_DAISY10 command = (ENUM_COMMAND_DAISY10)pkg.command;

            // Any nonzero error code means failure, and only an exact 0 gives the green success
            // colour.
            if (pkg.errorCode != 0)
            {
                textBoxCurrentStatus.BackColor = System.Drawing.Color.Red;
            }
            else
            {
                textBoxCurrentStatus.BackColor = System.Drawing.Color.LightGreen;
            }

            switch (command)
            {
                // Converts each raw word to a display value using the type chosen in that row's
                // combo cell.
                case ENUM_COMMAND_DAISY10.GET_MEASVALUE:
                    {
                        if (pkg.errorCode != 0)
                        {
                            // On failure the grid keeps its previous values; only the status text
                            // changes.
                            string userMessage=Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_FAIL");
                            SetCurrentStatus(userMessage+"\t" + pkg.errorText);
                        }
                        else
                        {
                            // Loops over the words actually returned, so the grid must have at
                            // least pkg.data.Count rows.
                            for (int i = 0; i < pkg.data.Count; i++)
                            {
                                // The combo cell value is boxed as int, so it is unboxed to int
                                // first and then narrowed to ushort to be used as a dictionary
                                // key.
                                ushort paramType = (ushort)(int)((this.dataGridView.Rows[i].Cells[1] as DataGridViewComboBoxCell).Value);
                                // Both lookups throw KeyNotFoundException for a type missing from
                                // either map, which HandleMessage then reports in red.
                                double divideNum = DAISY10DataModel.dictParamTypeDivideMapping[paramType];
                                // The sign flag decides how the same 16 bits are read: raw 0xFF9C
                                // with divisor 10 gives -10 when signed and 6543.6 when unsigned.
                                bool signedValue = DAISY10DataModel.dictParamTypeSignMapping[paramType];
                                if (signedValue)
                                {
                                    // Signed types read the word as a short before dividing.
                                    short v = pkg.data[i].SHORT16_0;
                                    dataViewGridDatas[i].Value = ((float)v / divideNum).ToString();
                                }
                                else
                                {
                                    // Unsigned types read the same word as a ushort, with a range
                                    // of 0 to 65535 before scaling.
                                    ushort v = pkg.data[i].USHORT16_0;
                                    dataViewGridDatas[i].Value = ((float)v / divideNum).ToString();
                                }
                            }
                            // Repaints the grid so the new Value strings become visible.
                            dataGridView.Refresh();
                            SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_OK") + "\t" + pkg.errorText);
                        }
                        break;
                    }
                // Word 0 is shown as the packet RSSI and word 1 as the packet SNR, both as signed
                // 16-bit values.
                case ENUM_COMMAND_DAISY10.GET_DEVICESTATUS:
                    {
                        if (pkg.errorCode != 0)
                        {
                            SetCurrentStatus(Resources.ResourceManager.GetString("READ_DEVICE_WIRELESS_STATUS_FAIL") + "\t" + pkg.errorText);
                        }
                        else
                        {
                            // The reply must have at least two words, or indexing throws and
                            // HandleMessage reports it.
                            short v = pkg.data[0].SHORT16_0;
                            textBoxRSSIPkt.Text = v.ToString();

                            v = pkg.data[1].SHORT16_0;
                            textBoxSNRPkt.Text = v.ToString();
                            SetCurrentStatus(Resources.ResourceManager.GetString("READ_DEVICE_WIRELESS_STATUS_OK") + "\t" + pkg.errorText);
                        }
                        break;
                    }
                // Eight words in the same order that SetRadioCfg sends: sync word, address,
                // frequency, power, spreading factor, bandwidth, coding rate, preamble length.
                case ENUM_COMMAND_DAISY10.GET_RADIOCFG:
                    {
                        if (pkg.errorCode != 0)
                        {
                            SetCurrentStatus(Resources.ResourceManager.GetString("READ_DEVICE_WIRELESS_CONFIG_FAIL")+ "\t" + pkg.errorText);
                        }
                        else
                        {
                            // Reading as short and casting to ushort keeps the full 16-bit range,
                            // so raw -1 becomes 65535 and selects the list entry whose int Value
                            // is 65535.
                            ushort v = (ushort)pkg.data[0].SHORT16_0;
                            // SelectedValue is set as an int to match the int Values of the bound
                            // list; a value not in the list does not select any entry.
                            comboBoxRadioSyncWord.SelectedValue = (int)v;
                            v = (ushort)pkg.data[1].SHORT16_0;
                            comboBoxRadioAddress.SelectedValue = (int)v;
                            v = (ushort)pkg.data[2].SHORT16_0;
                            comboBoxRadioRfFreq.SelectedValue = (int)v;
                            v = (ushort)pkg.data[3].SHORT16_0;
                            comboBoxRadioRfPower.SelectedValue = (int)v;
                            v = (ushort)pkg.data[4].SHORT16_0;
                            comboBoxRadioModemSF.SelectedValue = (int)v;
                            v = (ushort)pkg.data[5].SHORT16_0;
                            comboBoxRadioModemBW.SelectedValue = (int)v;
                            v = (ushort)pkg.data[6].SHORT16_0;
                            comboBoxRadioModemCR.SelectedValue = (int)v;
                            v = (ushort)pkg.data[7].SHORT16_0;
                            comboBoxRadioPktPreambleLen.SelectedValue = (int)v;
                            SetCurrentStatus(Resources.ResourceManager.GetString("READ_DEVICE_WIRELESS_CONFIG_OK") + "\t" + pkg.errorText);
                        }
                        break;
                    }
                // After a radio write, success or failure, the config is read back so the combos
                // show what the device now holds.
                case ENUM_COMMAND_DAISY10.SET_RADIOCFG:
                    {
                        if (pkg.errorCode != 0)
                        {
                            string message=Resources.ResourceManager.GetString("WRITE_DEVICE_WIRELESS_CONFIG_FAIL") + "\t" + pkg.errorText;
                            // Writes are confirmed with a modal box, unlike reads, which only
                            // update the status text.
                            SetCurrentStatusAndShowMessage(message);
                        }
                        else
                        {
                            string message=Resources.ResourceManager.GetString("WRITE_DEVICE_WIRELESS_CONFIG_OK") + "\t" + pkg.errorText;
                            SetCurrentStatusAndShowMessage(message);
                        }
                        // Re-reads the radio config, which also resets any combo the user changed
                        // but the device rejected.
                        GetRadioCfg();
                        break;
                    }
                // Sets the type combo of the first REG_MBR_PARAMTYPE_NUM rows from the reply, so
                // both the reply and the grid must have that many entries.
                case ENUM_COMMAND_DAISY10.GET_PARAMTYPES:
                    {
                        if (pkg.errorCode != 0)
                        {
                            SetCurrentStatus(Resources.ResourceManager.GetString("READ_MODBUS_REG_CONFIG_FAIL")+ "\t" + pkg.errorText);
                        }
                        else
                        {
                            for (int i = 0; i < DAISY10DataModel.REG_MBR_PARAMTYPE_NUM; i++)
                            {
                                // The short is widened to int so it matches the int Values of
                                // paramType bound to the combo column.
                                int v = pkg.data[i].SHORT16_0;
                                (this.dataGridView.Rows[i].Cells[1] as DataGridViewComboBoxCell).Value = v;
                            }
                            SetCurrentStatus(Resources.ResourceManager.GetString("READ_MODBUS_REG_CONFIG_OK")+ "\t" + pkg.errorText);
                        }
                        break;
                    }
                // After a type write, the types are read back whether or not the write succeeded.
                case ENUM_COMMAND_DAISY10.SET_PARAMTYPES:
                    {
                        if (pkg.errorCode != 0)
                        {
                            SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("WRITE_MODBUS_REG_CONFIG_FAIL")+ "\t" + pkg.errorText);
                        }
                        else
                        {
                            SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("WRITE_MODBUS_REG_CONFIG_OK")+ "\t" + pkg.errorText);
                        }
                        // Re-reading also reverts unsaved combo edits to what the device reports.
                        GetParamTypes();
                        break;
                    }
                // Builds "<name> Ver<a.b> <c.d>" from four words: series, type, and two version
                // words, each split into high byte and low byte.
                case ENUM_COMMAND_DAISY10.GET_DEVICE_NAMEVERSION:
                    {
                        if (pkg.errorCode != 0)
                        {
                            SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_FAIL") + "\t" + pkg.errorText);
                        }
                        else
                        {
                            // The success status is set before parsing, so a later parse error
                            // overwrites it in HandleMessage.
                            SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_OK") + "\t" + pkg.errorText);
                            // Holds at most MBR_DEVICE_NAMEVERSION_NUM words; a longer reply
                            // throws at res[i], and a shorter one leaves the rest as zero.
                            short[] res = new short[DAISY10DataModel.MBR_DEVICE_NAMEVERSION_NUM];
                            IList<DataUnion> rList = pkg.data;
                            for (int i=0;i<rList.Count;i++)
                            {
                                DataUnion du = rList[i];
                                res[i] = du.SHORT16_0;
                            }
                            short v1 = res[0];
                            short v2 = res[1];
                            short v3 = res[2];
                            short v4 = res[3];

                            string deviceName;
                            // Only a matching series and a known type give the DAISY10 name; any
                            // other pair gives the localized unknown-device text.
                            if (v1 == DAISY10DataModel.MODULEINFO_PRODUCT_SERIES)
                            {
                                // The type word is compared as ushort, so values of 32768 or more
                                // are compared unsigned.
                                switch ((ushort)v2)
                                {
                                    case DAISY10DataModel.MODULEINFO_PRODUCT_TYPE_DAISY10:
                                        deviceName = Constant.CONST_DEVICE_DAISY10;
                                        break;
                                    default:
                                        deviceName = Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
                                        break;
                                }
                            }
                            else
                            {
                                deviceName = Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
                            }
                            deviceName = deviceName + " ";
                            deviceName = deviceName + "Ver";
                            // High byte then low byte: version word 258 (0x0102) is shown as "1.2"
                            // because 258 / 256 = 1 and 258 % 256 = 2.
                            string v = string.Format("{0}.{1}", res[2] / 256, res[2] % 256);
                            deviceName = deviceName + v;
                            deviceName = deviceName + " ";
                            // The fourth word is split the same way and appended after a space.
                            v = string.Format("{0}.{1}", res[3] / 256, res[3] % 256);
                            deviceName = deviceName + v;

                            textBoxDeviceInfo.Text = deviceName;
                        }
                        break;
                    }
                // Decodes year, month/day, hour/minute and serial, the reverse of SetModInfo's
                // packing.
                case ENUM_COMMAND_DAISY10.GET_MODINFO:
                    {
                        if (pkg.errorCode != 0)
                        {
                            SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MODINFO_FAIL") + "\t" + pkg.errorText);
                        }
                        else
                        {
                            SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MODINFO_OK")+ "\t" + pkg.errorText);
                            // One slot larger than MBR_D_MODINFO_NUM, so a reply one word longer
                            // than that count still fits.
                            short[] res = new short[DAISY10DataModel.MBR_D_MODINFO_NUM + 1];
                            IList<DataUnion> rList = pkg.data;
                            for (int i = 0; i < rList.Count; i++)
                            {
                                DataUnion du = rList[i];
                                res[i] = du.SHORT16_0;
                            }
                            // Word 1 packs month * 256 + day: 3103 is shown as "12-31" because
                            // 3103 / 256 = 12 and 3103 % 256 = 31.
                            string deviceDate =string.Format("{0}-{1}-{2}", res[0], res[1] / 256, res[1] % 256);
                            textBoxDeviceManuDate.Text = deviceDate;
                            // Word 2 packs hour * 256 + minute the same way; numbers are not
                            // zero-padded, so 9:05 is shown as "9:5".
                            deviceDate =string.Format("{0}:{1}", res[2] / 256, res[2] % 256);
                            textBoxDeviceManuTime.Text = deviceDate;
                            // The serial is shown as a signed short, so words above 32767 appear
                            // as negative numbers.
                            short serNo = res[3];
                            textBoxDeviceSerNo.Text = serNo.ToString();
                        }
                        break;
                    }
                // After a module info write, the info is read back so the boxes show what the
                // device stored.
                case ENUM_COMMAND_DAISY10.SET_MODINFO:
                    {
                        if (pkg.errorCode != 0)
                        {
                            SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_MODINFO_FAIL")+ "\t" + pkg.errorText);
                        }
                        else
                        {
                            SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_MODINFO_OK")+ "\t" + pkg.errorText);
                        }
                        GetModInfo();
                        break;
                    }
                // Eight words in the same order SET_USART sends: address, baud rate, protocol,
                // parity, data bits, stop bits, response delay, active output interval.
                case ENUM_COMMAND_DAISY10.GET_USART:
                    {
                        if (pkg.errorCode != 0)
                        {
                            SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_USART_FAIL")+ "\t" + pkg.errorText);
                        }
                        else
                        {
                            SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_USART_OK")+ "\t" + pkg.errorText);
                            // One spare slot beyond MBR_USART_NUM, as in the module info case.
                            short[] res = new short[DAISY10DataModel.MBR_USART_NUM + 1];
                            IList<DataUnion> rList = pkg.data;
                            for (int i = 0; i < rList.Count; i++)
                            {
                                DataUnion du = rList[i];
                                res[i] = du.SHORT16_0;
                            }
                            // The address and the two timing words go to text boxes, and the other
                            // five words select combo entries by int value.
                            textBoxUsartAddress.Text = res[0].ToString();
                            comboBoxUsartBaudrate.SelectedValue = (int)res[1];
                            comboBoxUsartProtocol.SelectedValue = (int)res[2];
                            comboBoxUsartParity.SelectedValue = (int)res[3];
                            comboBoxUsartDataBits.SelectedValue = (int)res[4];
                            comboBoxUsartStopBits.SelectedValue = (int)res[5];
                            textBoxUsartResponseDelay.Text = res[6].ToString();
                            textBoxUsartActiveOutputInterval.Text = res[7].ToString();
                        }
                        break;
                    }
                // After a USART write, the settings are read back whether or not the write
                // succeeded.
                case ENUM_COMMAND_DAISY10.SET_USART:
                    {
                        if (pkg.errorCode != 0)
                        {
                            SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_USART_FAIL") + "\t" + pkg.errorText);
                        }
                        else
                        {
                            SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_USART_OK")+ "\t" + pkg.errorText);
                        }
                        GetUsart();
                        break;
                    }
                // Status-only messages without a popup; on success or failure every device
                // parameter is then read again.
                case ENUM_COMMAND_DAISY10.SET_DEBUGENABLE_PASSWORD:
                    {
                        if (pkg.errorCode != 0)
                        {
                            string message = "设置解锁失败" + "\t" + pkg.errorText;
                            SetCurrentStatus(message);
                        }
                        else
                        {
                            string message = "设置解锁成功" + "\t" + pkg.errorText;
                            SetCurrentStatus(message);
                        }
                        // Re-reads everything, because unlocking may change what the device
                        // reports for the other reads.
                        RefreshDeviceParams();
                        break;
                    }
                // Shows the result in a modal box and the status text, then reads the enable flags
                // back.
                case ENUM_COMMAND_DAISY10.SET_MEASPARAMCFG:
                    {
                        if (pkg.errorCode != 0)
                        {
                            string message = "设置测量参数失败" + "\t" + pkg.errorText;
                            MessageBox.Show(message);
                            SetCurrentStatus(message);
                        }
                        else
                        {
                            string message = "设置测量参数成功" + "\t" + pkg.errorText;
                            MessageBox.Show(message);
                            SetCurrentStatus(message);
                        }
                        GetMeasParamCfg();
                        break;
                    }
                // Ticks each checkbox whose word has the enable bit set; the success status is set
                // before the loop, so a short reply leaves it to be overwritten by HandleMessage.
                case ENUM_COMMAND_DAISY10.GET_MEASPARAMCFG:
                    {
                        if (pkg.errorCode != 0)
                        {
                            SetCurrentStatus("读取测量参数失败" + "\t" + pkg.errorText);
                        }
                        else
                        {
                            SetCurrentStatus("读取测量参数成功" );
                            short[] res = new short[DAISY10DataModel.MBR_DEVICE_NAMEVERSION_NUM];
                            IList<DataUnion> rList = pkg.data;
                            // Reads exactly one word per checkbox, 17 in all, so the reply must
                            // have at least that many words.
                            for (int i = 0; i < arrayCheckBoxMeasParamCfg.Length; i++)
                            {
                                DataUnion du = rList[i];
                                ushort v = (ushort)du.SHORT16_0;
                                CheckBox cb=this.arrayCheckBoxMeasParamCfg[i];

                                // Only the CONST_MEASPARAMBIT_EN bit is tested, and any other bits
                                // in the word are ignored.
                                if ( (v & DAISY10DataModel.CONST_MEASPARAMBIT_EN)>0)
                                {
                                    cb.Checked = true;
                                }
                                else
                                {
                                    cb.Checked = false;
                                }
                            }
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Builds the one-line summary of the connection settings by turning each numeric setting
        /// into its display name from the Constant lists.
        /// </summary>
        private void setCommParams()
        {
            // The Modbus address is narrowed to a byte, so only its low 8 bits appear in the text.
            byte address = (byte)deviceCommParams.modbusAddress;
            string commPort = deviceCommParams.commPort;
            DataItem item = null;

            //  波特率
            for (int i = 0; i < Constant.commBaudrate.Count; i++)
            {
                item = (DataItem)Constant.commBaudrate[i];
                if (item.value == deviceCommParams.commBaudrate)
                {
                    break;
                }
            }
            // An empty Constant list would leave item null and make this line throw.
            string baudrate = item.name;

            //  协议
            for (int i = 0; i < Constant.commProtocol.Count; i++)
            {
                item = (DataItem)Constant.commProtocol[i];
                if (item.value == deviceCommParams.commProtocol)
                {
                    break;
                }
            }
            string commProtocol = item.name;

            //  数据位
            for (int i = 0; i < Constant.commDatabits.Count; i++)
            {
                item = (DataItem)Constant.commDatabits[i];
                if (item.value == deviceCommParams.commDatabits)
                {
                    break;
                }
            }
            string dataBits = item.name;

            //  校验位
            for (int i = 0; i < Constant.commParity.Count; i++)
            {
                item = (DataItem)Constant.commParity[i];
                // Parity and stop bits are enum values, so they are cast to int before being
                // compared with the list values.
                if (item.value == (int)deviceCommParams.commParity)
                {
                    break;
                }
            }
            string parity = item.name;

            //  停止位
            for (int i = 0; i < Constant.commStopbits.Count; i++)
            {
                item = (DataItem)Constant.commStopbits[i];
                if (item.value == (int)deviceCommParams.commStopbits)
                {
                    break;
                }
            }
            string stopBits = item.name;

            // The localized format string takes seven arguments in this order: address, protocol,
            // port, baud rate, data bits, parity, stop bits.
            string deviceCommInfo = string.Format(
                Resources.ResourceManager.GetString("INFO_DEVICE_COMM_INFO"),
                address, commProtocol, commPort, baudrate, dataBits,
                parity, stopBits
                );

            textBoxCommParams.Text = deviceCommInfo;
        }

        /// <summary>
        /// Guarded read of the device name and version.
        /// </summary>
        private void buttonGetDeviceInfo_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            // The reply is handled in the GET_DEVICE_NAMEVERSION case, which fills the device info
            // box.
            GetDeviceInfo();
        }
        /// <summary>
        /// Queues a request with no data words, only the command code.
        /// </summary>
        private void GetDeviceInfo()
        {
            CommRequest pkg = new CommRequest();
            pkg.command = (byte)ENUM_COMMAND_DAISY10.GET_DEVICE_NAMEVERSION;
            commService.AddUserRequest(pkg);
        }

        /// <summary>
        /// Guarded read of manufacture date, time and serial.
        /// </summary>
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
        /// The reply is handled in the GET_MODINFO case, which fills the date, time and serial
        /// boxes.
        /// </summary>
        private void GetModInfo()
        {
            CommRequest pkg = new CommRequest();
            pkg.command = (byte)ENUM_COMMAND_DAISY10.GET_MODINFO;
            commService.AddUserRequest(pkg);
        }

        /// <summary>
        /// Guarded USART read.
        /// </summary>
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
        /// The reply fills the USART controls in the GET_USART case.
        /// </summary>
        private void GetUsart()
        {
            CommRequest pkg = new CommRequest();
            pkg.command = (byte)ENUM_COMMAND_DAISY10.GET_USART;
            commService.AddUserRequest(pkg);
        }

        /// <summary>
        /// Packs the eight USART words in the order the GET_USART handler reads them, and queues
        /// the request only if every text field passes its check.
        /// </summary>
        private void buttonSetUsart_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest pkg = new CommRequest();
            pkg.command = (byte)ENUM_COMMAND_DAISY10.SET_USART;
            // Words are appended to the request's own list, so adding them here is what fills the
            // request.
            IList<DataUnion> dList = pkg.data;
            DataUnion du;
            ushort v;
            try
            {
                // The address must parse as 0 to 65535; empty or non-numeric text shows
                // INFO_INPUT_ERROR and nothing is sent.
                v = ushort.Parse(textBoxUsartAddress.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            du = new DataUnion();
            du.USHORT16_0 = v;
            dList.Add(du);

            // Combo values are unboxed from int and narrowed to ushort; a combo with no selection
            // would make this cast throw.
            v = (ushort)(int)comboBoxUsartBaudrate.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = v;
            dList.Add(du);

            v = (ushort)(int)comboBoxUsartProtocol.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = v;
            dList.Add(du);

            v = (ushort)(int)comboBoxUsartParity.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = v;
            dList.Add(du);

            v = (ushort)(int)comboBoxUsartDataBits.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = v;
            dList.Add(du);

            v = (ushort)(int)comboBoxUsartStopBits.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = v;
            dList.Add(du);

            try
            {
                // The response delay must parse and be at most 250; 251 shows
                // VALIDATE_RESPONSEDELAY and nothing is sent.
                v = ushort.Parse(textBoxUsartResponseDelay.Text.Trim());
                if (v > 250)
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
            du = new DataUnion();
            du.USHORT16_0 = v;
            dList.Add(du);

            try
            {
                // The active output interval has the same 0 to 250 limit, with its own validation
                // message.
                v = ushort.Parse(textBoxUsartActiveOutputInterval.Text.Trim());
                if (v > 250)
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
            du = new DataUnion();
            du.USHORT16_0 = v;
            dList.Add(du);

            // Only reached once all eight words have been added, so a rejected field never sends
            // part of a request.
            commService.AddUserRequest(pkg);
        }

        private void buttonFillModInfo_Click(object sender, EventArgs e)
        {
            FillModInfo();
        }
        /// <summary>
        /// Fills the module info boxes from the local clock and advances the serial number, without
        /// talking to the device.
        /// </summary>
        private void FillModInfo()
        {
            DateTime curTime = System.DateTime.Now;
            // Fields are not zero-padded, so month 3 and day 5 give "-3-5", which is the same
            // dash-separated shape that SetModInfo splits.
            textBoxDeviceManuDate.Text =string.Format("{0}-{1}-{2}", curTime.Year, curTime.Month, curTime.Day);
            textBoxDeviceManuTime.Text =string.Format("{0}:{1}", curTime.Hour, curTime.Minute);
            string strText = textBoxDeviceSerNo.Text.Trim();
            // An empty serial box is first set to "1068", which the parse below then increments to
            // 1069.
            if (strText.Equals(""))
            {
                textBoxDeviceSerNo.Text = strText = "1068";
            }
            try
            {
                // Parsed as ushort, so text above 65535, negative or non-numeric falls into the
                // catch; 65535 itself parses and becomes 65536, which a later SetModInfo rejects.
                int v = ushort.Parse(strText);
                v++;
                textBoxDeviceSerNo.Text = v.ToString();
            }
            catch (Exception)
            {
                // After a failed parse the box is reset to "1068" without incrementing.
                textBoxDeviceSerNo.Text =strText = "1068";
            }
        }

        private void buttonSetModInfo_Click(object sender, EventArgs e)
        {
            SetModInfo();
        }
        /// <summary>
        /// Packs year, month/day, hour/minute and serial into four words, the reverse of the
        /// GET_MODINFO decoding.
        /// </summary>
        private void SetModInfo()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest pkg = new CommRequest();
            pkg.command = (byte)ENUM_COMMAND_DAISY10.SET_MODINFO;
            IList<DataUnion> dList = pkg.data;
            ushort deviceYear, deviceMonth, deviceDay, deviceHour, deviceMinute, deviceSerNo;
            string strDeviceDate = textBoxDeviceManuDate.Text.Trim();
            // The date box must hold three dash-separated numbers and the time box two
            // colon-separated numbers; other text throws here, because these parses are not
            // caught.
            string[] strArrayDeviceDate = strDeviceDate.Split('-');
            deviceYear = ushort.Parse(strArrayDeviceDate[0]);
            deviceMonth = ushort.Parse(strArrayDeviceDate[1]);
            deviceDay = ushort.Parse(strArrayDeviceDate[2]);
            string strDeviceTime = textBoxDeviceManuTime.Text.Trim();
            strArrayDeviceDate = strDeviceTime.Split(':');
            deviceHour = ushort.Parse(strArrayDeviceDate[0]);
            deviceMinute = ushort.Parse(strArrayDeviceDate[1]);
            // The serial must parse as a ushort, 0 to 65535.
            deviceSerNo = ushort.Parse(textBoxDeviceSerNo.Text.Trim());

            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = deviceYear;
            dList.Add(du);

            du = new DataUnion();
            // Month and day share one word: 12 and 31 give 12 * 256 + 31 = 3103.
            du.USHORT16_0 = (ushort)(deviceMonth* 256 + deviceDay);
            dList.Add(du);

            du = new DataUnion();
            // Hour and minute share one word the same way: 14 and 30 give 3614.
            du.USHORT16_0 = (ushort)(deviceHour* 256 + deviceMinute);
            dList.Add(du);

            du = new DataUnion();
            du.USHORT16_0 = deviceSerNo;
            dList.Add(du);

            // Once the device answers, the SET_MODINFO case reads the info back.
            commService.AddUserRequest(pkg);
        }

        /// <summary>
        /// Guarded full refresh with the same behaviour as the refresh-all button.
        /// </summary>
        private void buttonGetChnlParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                RefreshDeviceParams();
            }
        }
        #endregion

        #region ICommController 成员
        /// <summary>
        /// Asks the service to stop, then resets the buttons, settings and progress bar; safe to
        /// call when no session is running.
        /// </summary>
        public void Stop()
        {
            if (commService!=null)
            {
                // RequestStop only asks the service to stop; the worker thread is not joined here.
                commService.RequestStop();
            }
            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            // Clears the settings so the next start uses GlobalData or the dialog again.
            deviceCommParams = null;
            progressBar.Style = ProgressBarStyle.Blocks;
            // From here IsRunning returns false and the guarded buttons refuse to send.
            commService = null;
        }

        /// <summary>
        /// Running means a service object exists, so it is true from start until Stop, whatever the
        /// state of the worker thread.
        /// </summary>
        public bool IsRunning()
        {
            if (commService != null)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region Helper Functions
        /// <summary>
        /// Returns the WinForms control owning the focused window handle, or null when nothing has
        /// focus.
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
        /// user32 GetFocus returns the focused window of the calling thread's message queue, or
        /// zero when there is none.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        internal static extern IntPtr GetFocus();

        #endregion

        /// <summary>
        /// Guarded read of the measured values.
        /// </summary>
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
        /// Measured values are queued with AddCommonRequest, unlike the configuration reads, which
        /// use AddUserRequest.
        /// </summary>
        private void GetMSV()
        {
            CommRequest pkg = new CommRequest();
            pkg.command = (byte)ENUM_COMMAND_DAISY10.GET_MEASVALUE;
            commService.AddCommonRequest(pkg);
        }

        /// <summary>
        /// Queues the radio status read, whose reply fills the RSSI and SNR boxes.
        /// </summary>
        private void GetDeviceStatus()
        {
            CommRequest pkg = new CommRequest();
            pkg.command = (ushort)ENUM_COMMAND_DAISY10.GET_DEVICESTATUS;
            commService.AddCommonRequest(pkg);
        }

        /// <summary>
        /// Re-reads every device parameter when a session is running.
        /// </summary>
        private void buttonRefreshAllParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                RefreshDeviceParams();
            }
        }

        /// <summary>
        /// Guarded unlock; the factory group holding this button is hidden at load.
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
        /// Sends the two password words from the data model in a fixed order; the reply then
        /// triggers a full refresh.
        /// </summary>
        private void SetDebugEnablePassword()
        {
            CommRequest pkg = new CommRequest();
            pkg.command = (byte)ENUM_COMMAND_DAISY10.SET_DEBUGENABLE_PASSWORD;
            IList<DataUnion> dList = pkg.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = DAISY10DataModel.DEBUGENABLE_PASSWORD1;
            dList.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = DAISY10DataModel.DEBUGENABLE_PASSWORD2;
            dList.Add(du);
            commService.AddUserRequest(pkg);
        }

        /// <summary>
        /// Goes straight to SetParamParamCfg, which does its own running check.
        /// </summary>
        private void buttonSetMeasParamCfg_Click(object sender, EventArgs e)
        {
            // Like the other buttons, the read buttons check IsRunning before using commService.
            SetParamParamCfg();
        }

        /// <summary>
        /// Guarded read of the measurement enable flags.
        /// </summary>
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
        /// The reply ticks the checkboxes in the GET_MEASPARAMCFG case.
        /// </summary>
        private void GetMeasParamCfg()
        {
            CommRequest pkg = new CommRequest();
            pkg.command = (ushort)ENUM_COMMAND_DAISY10.GET_MEASPARAMCFG;
            commService.AddUserRequest(pkg);
        }

        /// <summary>
        /// Sends one word per checkbox, in arrayCheckBoxMeasParamCfg order, carrying only the
        /// enable bit.
        /// </summary>
        private void SetParamParamCfg()
        {
            if(!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            
            CommRequest pkg = new CommRequest();
            pkg.command = (ushort)ENUM_COMMAND_DAISY10.SET_MEASPARAMCFG;
            IList<DataUnion> dList = pkg.data;

            for(int i=0;i< this.arrayCheckBoxMeasParamCfg.Length;i++)
            {
                CheckBox cb = this.arrayCheckBoxMeasParamCfg[i];
                // Each word starts at 0, so a ticked box sends exactly CONST_MEASPARAMBIT_EN and
                // an unticked one sends 0.
                int v = 0;
                if(cb.Checked)
                {
                    v |= DAISY10DataModel.CONST_MEASPARAMBIT_EN;
                }
                else
                {
                    v &= ~DAISY10DataModel.CONST_MEASPARAMBIT_EN;
                }
                DataUnion du;
                du = new DataUnion();
                du.USHORT16_0 = (ushort)v;
                dList.Add(du);
            }
            // After the device answers, the SET_MEASPARAMCFG case reads the flags back.
            commService.AddUserRequest(pkg);
        } 

        /// <summary>
        /// Guarded read of the register parameter types.
        /// </summary>
        private void buttonGetParamTypes_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetParamTypes();
        }

        /// <summary>
        /// Goes straight to SetParamTypes, which checks IsRunning itself.
        /// </summary>
        private void buttonSetParamTypes_Click(object sender, EventArgs e)
        {
            SetParamTypes();
        }

        /// <summary>
        /// The reply fills the type combos in the GET_PARAMTYPES case.
        /// </summary>
        private void GetParamTypes()
        {
            CommRequest pkg = new CommRequest();
            pkg.command = (ushort)ENUM_COMMAND_DAISY10.GET_PARAMTYPES;
            commService.AddUserRequest(pkg);
        }
        /// <summary>
        /// Sends the type selected in each of the first REG_MBR_PARAMTYPE_NUM grid rows, in row
        /// order.
        /// </summary>
        private void SetParamTypes()
        {
            if(!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            } 

            CommRequest pkg = new CommRequest();
            pkg.command = (ushort)ENUM_COMMAND_DAISY10.SET_PARAMTYPES;
            IList<DataUnion> dList = pkg.data;
            DataUnion du;
            for (int i = 0; i < DAISY10DataModel.REG_MBR_PARAMTYPE_NUM; i++)
            {
                du = new DataUnion();
                // Reads the same combo cell the reply handler writes; a null cell value would make
                // the unboxing cast throw.
                du.USHORT16_0 = (ushort)(int)((this.dataGridView.Rows[i].Cells[1] as DataGridViewComboBoxCell).Value);
                dList.Add(du);
            }
            commService.AddUserRequest(pkg);
        }

        /// <summary>
        /// Guarded radio config read.
        /// </summary>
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
        /// The reply fills the eight radio combos.
        /// </summary>
        private void GetRadioCfg()
        {
            CommRequest pkg = new CommRequest();
            pkg.command = (ushort)ENUM_COMMAND_DAISY10.GET_RADIOCFG;
            commService.AddUserRequest(pkg);
        }

        /// <summary>
        /// Goes straight to SetRadioCfg, which checks IsRunning itself.
        /// </summary>
        private void buttonSetRadioCfg_Click(object sender, EventArgs e)
        {
            SetRadioCfg();
        }

        /// <summary>
        /// Packs the eight radio combo values in the order the GET_RADIOCFG handler reads them.
        /// </summary>
        private void SetRadioCfg()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest pkg = new CommRequest();
            pkg.command = (ushort)ENUM_COMMAND_DAISY10.SET_RADIOCFG;
            IList<DataUnion> dList = pkg.data;
            DataUnion du;
            du = new DataUnion();
            // Each SelectedValue is unboxed as int and narrowed to ushort; a combo still at index
            // -1 has a null value and makes this cast throw.
            du.USHORT16_0 = (ushort)(int)(this.comboBoxRadioSyncWord.SelectedValue);
            dList.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = (ushort)(int)(this.comboBoxRadioAddress.SelectedValue);
            dList.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = (ushort)(int)(this.comboBoxRadioRfFreq.SelectedValue);
            dList.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = (ushort)(int)(this.comboBoxRadioRfPower.SelectedValue);
            dList.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = (ushort)(int)(this.comboBoxRadioModemSF.SelectedValue);
            dList.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = (ushort)(int)(this.comboBoxRadioModemBW.SelectedValue);
            dList.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = (ushort)(int)(this.comboBoxRadioModemCR.SelectedValue);
            dList.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = (ushort)(int)(this.comboBoxRadioPktPreambleLen.SelectedValue);
            dList.Add(du);

            // After the device answers, the SET_RADIOCFG case shows the result and reads the
            // config back.
            commService.AddUserRequest(pkg);
        }
    }
}
