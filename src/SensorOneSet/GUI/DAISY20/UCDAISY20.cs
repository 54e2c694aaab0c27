/*
 * Runs one sensor session from a user control. Starting picks the communication parameters,
 * creates a CommSrviceDAISY20, runs its DoWork on a background thread and then queues a batch of
 * read requests. Each Get or Set method builds a CommRequest holding a command number and, for
 * writes, an ordered list of 16-bit DataUnion words taken from the form, and hands it to the
 * service. The service raises MessageSend on its own thread; the handler marshals each reply onto
 * the UI thread, where Message switches on the command and decodes the words into text boxes,
 * combo boxes, check boxes and the register grid. Most writes are followed by a read of the same
 * area, so the form shows what the device actually stored. Whether commService is null is the
 * shared running flag that IsRunning, Stop and every request method depend on.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Reflection;
using Modbus;

using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.GUI.Daisy20;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Globalization;

namespace Com.DrasaRen.SensorOneSet.GUI.DAISY20
{
    /// <summary>
    /// 提供DAISY20设备的用户界面功能
    /// </summary>
    public partial class UCDAISY20 : UserControl, ICommController
    {
        /// <summary>
        /// Signature used to wrap Message so _subthread_MessageSend can pass it to Control.Invoke
        /// and run it on the UI thread.
        /// </summary>
        public delegate void MessageHandler(MessageEventArgs e);

        /// <summary>
        /// Check boxes in register order: element i is matched to the i-th word read by
        /// GetMeasParamCfg and written by SetParamParamCfg. It is only filled in the Load handler,
        /// so the measurement-config read and write must not run before Load.
        /// </summary>
        private CheckBox[] arrayCheckBoxMeasParamCfg;

        /// <summary>
        /// The setter stores the parameters and renders them straight away through setCommParams,
        /// which dereferences the value, so null must not be assigned here.
        /// </summary>
        public DeviceCommParams DeviceCommParams
        {
            get { return deviceCommParams; }
            set
            {
                deviceCommParams = value;
                setCommParams();
            }
        }

        public DeviceCommParams deviceCommParams = null; // 为向其它类开放，这里不使用property方式。
        /// <summary>
        /// Non-null only between a successful start and Stop. Every Get and Set method queues
        /// through it without its own null check, and IsRunning reports running exactly when it is
        /// set.
        /// </summary>
        private CommSrviceDAISY20 commService = null;
        /// <summary>
        /// One item per register row, with the list index equal to the register number shown in
        /// hex. The grid is bound to a BindingList wrapping this same list, so writing an item's
        /// Value and then calling dataGridView.Refresh() updates the display.
        /// </summary>
        private List<DataViewGridItem> dataViewGridDatas = new List<DataViewGridItem>();

        /// <summary>
        /// Registers this control with CommPortManager, whose StopAllCommController is called at
        /// the start of every session.
        /// </summary>
        public UCDAISY20()
        {
            InitializeComponent();

            // 引用对象加入到关闭窗口的列表中
            CommPortManager.GetInstance().AddCloseableWindow(this);
        }


        /// <summary>
        /// 开始通讯
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonStartComm_Click(object sender, EventArgs e)
        {
            // Every registered controller is asked to stop before a new service is created, so
            // only the session started below talks over the link.
            CommPortManager.GetInstance().StopAllCommController();
            // A device chosen elsewhere in the application is taken once and the shared slot is
            // cleared, so the next start either gets a new selection or falls back to the dialog.
            deviceCommParams = GlobalData.SelectedDeviceCommParams;
            GlobalData.SelectedDeviceCommParams = null;

            // 如果没有选择设备，弹出选择框
            if (deviceCommParams == null)
            {
                // Cancelling the dialog returns before anything is created, so commService stays
                // null and the buttons keep their stopped state.
                FormDeviceCommParams form = new FormDeviceCommParams();
                if (DialogResult.OK == form.ShowDialog())
                {
                    deviceCommParams = form.deviceCommParams; // 取得通讯参数
                    setCommParams(); // 显示通讯参数
                }
                else
                {
                    return;
                }
            }

            // 关联消息接受事件
            commService = new CommSrviceDAISY20(deviceCommParams);
            // The worker raises MessageSend on its own thread; _subthread_MessageSend forwards
            // each reply to Message on the UI thread.
            commService.MessageSend += new CommSrviceDAISY20.MessageEventHandler(_subthread_MessageSend);

            // 启动读取线程
            Thread subthread = new Thread(new ThreadStart(commService.DoWork));
            // 设置线程UI语言
            int langIdx = Properties.Settings.Default.LANGUAGE_IDX;
            // LANGUAGE_IDX 0 selects zh-CN and any other value selects en-US. Setting
            // CurrentUICulture on the worker makes resource lookups done on that thread use the
            // same language as the form.
            if (langIdx == 0)
            {
                subthread.CurrentUICulture = new System.Globalization.CultureInfo("zh-CN");
            }
            else
            {
                subthread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
            }
            subthread.Name = "CommServiceDAISY20";
            // After Start, the following loop spins until the thread reports IsAlive, so the
            // requests queued by RefreshDeviceParams go in only once the worker is running.
            subthread.Start();
            while (!subthread.IsAlive);

            // Queues the full initial read set; the replies arrive later through Message, one per
            // request.
            RefreshDeviceParams();

            // Start disabled, Stop enabled and a marquee bar mark the running state; Stop restores
            // all three.
            buttonStartComm.Enabled = false;
            buttonStopComm.Enabled = true;
            progressBar.Style = ProgressBarStyle.Marquee;
        }

        /// <summary>
        /// Queues one read request per settings area and returns at once; nothing here waits for
        /// replies. The call order is the queue order. commService must already be set, which holds
        /// after a start or for the refresh and unlock paths.
        /// </summary>
        private void RefreshDeviceParams()
        {
            // 读取模块
            GetModInfo();
            // 读取设备信息
            GetDeviceInfo();

            // 读取通讯参数
            GetUsart();
            
            // 读取测量数据
            GetMSV();
            // Measurements and link status go through AddCommonRequest, while every other request
            // in this class uses AddUserRequest.
            GetDeviceStatus();
            
            // 读取无线模块设置
            GetRadioCfg();

            // Measurement-channel enables, register parameter types and the CO2 working mode are
            // read last; the parameter-type reply fills grid column 1, which the measurement
            // decoding reads.
            GetMeasParamCfg();
            GetParamTypes();
            GetCO2Cfg();
        }

        /// <summary>
        /// 停止通讯
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonStopComm_Click(object sender, EventArgs e)
        {
            // 停止线程
            Stop();
        }

        /// <summary>
        /// 窗口初始化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UCDAISY20_Load(object sender, EventArgs e)
        {
            // 通讯协议
            this.comboBoxUsartProtocol.DataSource = DAISY20DataModel.commProtocol;
            // With ValueMember "Value", SelectedValue returns the item's Value. The (ushort)(int)
            // casts in the Set methods rely on that being a boxed int, and the Message handlers
            // select items by assigning an int.
            this.comboBoxUsartProtocol.DisplayMember = "Name";
            this.comboBoxUsartProtocol.ValueMember = "Value";

            // 波特率
            this.comboBoxUsartBaudrate.DataSource = DAISY20DataModel.commBaudrate;
            this.comboBoxUsartBaudrate.DisplayMember = "Name";
            this.comboBoxUsartBaudrate.ValueMember = "Value";

            // 数据位
            this.comboBoxUsartDataBits.DataSource = DAISY20DataModel.commDatabits;
            this.comboBoxUsartDataBits.DisplayMember = "Name";
            this.comboBoxUsartDataBits.ValueMember = "Value";
            // Index -1 leaves the box empty until a device reply selects a value. Protocol and
            // baud rate are not reset, so they keep the entry that binding selects by default.
            this.comboBoxUsartDataBits.SelectedIndex = -1;

            // 校验
            this.comboBoxUsartParity.DataSource = DAISY20DataModel.commParity;
            this.comboBoxUsartParity.DisplayMember = "Name";
            this.comboBoxUsartParity.ValueMember = "Value";
            this.comboBoxUsartParity.SelectedIndex = -1;

            // 停止位
            this.comboBoxUsartStopBits.DataSource = DAISY20DataModel.commStopbits;
            this.comboBoxUsartStopBits.DisplayMember = "Name";
            this.comboBoxUsartStopBits.ValueMember = "Value";
            this.comboBoxUsartStopBits.SelectedIndex = -1;

            // The radio boxes are bound the same way; their Value fields are what SetRadioCfg
            // sends and what the GET_RADIOCFG reply selects.
            this.comboBoxRadioSyncWord.DataSource = DAISY20DataModel.radioSyncWord;
            this.comboBoxRadioSyncWord.DisplayMember = "Name";
            this.comboBoxRadioSyncWord.ValueMember = "Value";
            this.comboBoxRadioSyncWord.SelectedIndex = -1;

            this.comboBoxRadioAddress.DataSource = DAISY20DataModel.radioAddress;
            this.comboBoxRadioAddress.DisplayMember = "Name";
            this.comboBoxRadioAddress.ValueMember = "Value";
            this.comboBoxRadioAddress.SelectedIndex = -1;

            this.comboBoxRadioRfFreq.DataSource = DAISY20DataModel.radioRfFreq;
            this.comboBoxRadioRfFreq.DisplayMember = "Name";
            this.comboBoxRadioRfFreq.ValueMember = "Value";
            this.comboBoxRadioRfFreq.SelectedIndex = -1;

            this.comboBoxRadioRfPower.DataSource = DAISY20DataModel.radioRfPower;
            this.comboBoxRadioRfPower.DisplayMember = "Name";
            this.comboBoxRadioRfPower.ValueMember = "Value";
            this.comboBoxRadioRfPower.SelectedIndex = -1;

            this.comboBoxRadioModemSF.DataSource = DAISY20DataModel.radioModemSF;
            this.comboBoxRadioModemSF.DisplayMember = "Name";
            this.comboBoxRadioModemSF.ValueMember = "Value";
            this.comboBoxRadioModemSF.SelectedIndex = -1;

            this.comboBoxRadioModemBW.DataSource = DAISY20DataModel.radioModemBW;
            this.comboBoxRadioModemBW.DisplayMember = "Name";
            this.comboBoxRadioModemBW.ValueMember = "Value";
            this.comboBoxRadioModemBW.SelectedIndex = -1;

            this.comboBoxRadioModemCR.DataSource = DAISY20DataModel.radioModemCR;
            this.comboBoxRadioModemCR.DisplayMember = "Name";
            this.comboBoxRadioModemCR.ValueMember = "Value";
            this.comboBoxRadioModemCR.SelectedIndex = -1;

            this.comboBoxRadioPktPreambleLen.DataSource = DAISY20DataModel.radioPktPreambleLen;
            this.comboBoxRadioPktPreambleLen.DisplayMember = "Name";
            this.comboBoxRadioPktPreambleLen.ValueMember = "Value";
            this.comboBoxRadioPktPreambleLen.SelectedIndex = -1;

            // Working-mode entries are matched against the first word of the CO2 reply and sent as
            // the first word of the CO2 write.
            this.comboBoxCO2ConfigWorkMode.DataSource = DAISY20DataModel.co2ConfigWorkMode;
            this.comboBoxCO2ConfigWorkMode.DisplayMember = "Name";
            this.comboBoxCO2ConfigWorkMode.ValueMember = "Value";
            this.comboBoxCO2ConfigWorkMode.SelectedIndex = -1;

            // 设置状态
            buttonStartComm.Enabled = true;
            // The control starts in the stopped state: only Start is enabled and the progress bar
            // is static.
            buttonStopComm.Enabled = false;
            progressBar.Style = ProgressBarStyle.Blocks;
            // 数据表格控件绑定列数据
            dataGridView.AutoGenerateColumns = false;
            // 数据表格控件解决刷新闪烁
            Type dgvType = dataGridView.GetType();
            // DoubleBuffered is a protected property of Control, so reflection is the only way to
            // switch it on for the grid from here.
            PropertyInfo pi = dgvType.GetProperty("DoubleBuffered",
                BindingFlags.NonPublic | BindingFlags.Instance);
            pi.SetValue(dataGridView, true, null);
            // 数据表格控件增加绑定初始数据
            for (int i = 0; i < DAISY20DataModel.CONST_MEASPARAMIDX_NUM; i++)
            {
                // Each row starts with placeholder value and unit and the default type from
                // paramType[i], so paramType needs at least CONST_MEASPARAMIDX_NUM entries. The
                // register label is four hex digits: row 10 shows "000A" and row 26 shows "001A".
                DataViewGridItem item = new DataViewGridItem();
                item.ModbusRegister = string.Format("{0:X4}", i);
                item.Value = "0.0";
                item.Unit = "-";
                item.ParamType = ((DataItem)DAISY20DataModel.paramType[i]).Value;
                dataViewGridDatas.Add(item);
            }
            // Both branches add the same four columns in the same order and differ only in header
            // text. The order matters, because Message, SetParamTypes and GET_PARAMTYPES all
            // address the type combo as Cells[1].
            int languageIdx = Properties.Settings.Default.LANGUAGE_IDX;
            if (languageIdx == 0)
            {
                // 数据表格控件增加列头 中文
                DataGridViewTextBoxColumn hexNameCol = new DataGridViewTextBoxColumn();
                hexNameCol.DataPropertyName = "modbusRegister";
                hexNameCol.HeaderText = "Modbus寄存器";
                hexNameCol.Name = "ModbusRegister"; // 很重要
                hexNameCol.Width = 120;
                hexNameCol.ReadOnly = true;
                this.dataGridView.Columns.AddRange(new DataGridViewColumn[] { hexNameCol });

                // The combo cell's value is bound to ParamType and must equal one of the Value
                // fields in paramType; other code unboxes it with (int), so it has to stay a boxed
                // int.
                DataGridViewComboBoxColumn nameCol2 = new DataGridViewComboBoxColumn();
                nameCol2.DataPropertyName = "ParamType";
                nameCol2.DisplayMember = "Name";
                nameCol2.ValueMember = "Value";
                nameCol2.HeaderText = "参数类型";
                nameCol2.Name = "Name"; // 很重要
                nameCol2.DataSource = DAISY20DataModel.paramType;
                nameCol2.Width = 150;
                this.dataGridView.Columns.AddRange(new DataGridViewColumn[] { nameCol2 });
                
                // Current value and unit are read-only; only the parameter-type column can be
                // edited by the user.
                DataGridViewTextBoxColumn colVal = new DataGridViewTextBoxColumn();
                colVal.DataPropertyName = "Value";
                colVal.HeaderText = "当前值";
                colVal.Name = "value";
                colVal.Width = 100;
                colVal.ReadOnly = true;
                this.dataGridView.Columns.AddRange(new DataGridViewColumn[] { colVal });

                DataGridViewTextBoxColumn colUnit = new DataGridViewTextBoxColumn();
                colUnit.DataPropertyName = "Unit";
                colUnit.HeaderText = "单位";
                colUnit.Name = "Unit";
                colUnit.Width = 60;
                colUnit.ReadOnly = true;
                this.dataGridView.Columns.AddRange(new DataGridViewColumn[] { colUnit });
            }
            else
            {
                // 数据表格控件增加列头 英文
                DataGridViewTextBoxColumn hexNameCol = new DataGridViewTextBoxColumn();
                hexNameCol.DataPropertyName = "modbusRegister";
                hexNameCol.HeaderText = "Modbus Register";
                hexNameCol.Name = "ModbusRegister"; // 很重要
                hexNameCol.Width = 120;
                hexNameCol.ReadOnly = true;
                this.dataGridView.Columns.AddRange(new DataGridViewColumn[] { hexNameCol });

                DataGridViewComboBoxColumn nameCol2 = new DataGridViewComboBoxColumn();
                nameCol2.DataPropertyName = "ParamType";
                nameCol2.DisplayMember = "Name";
                nameCol2.ValueMember = "Value";
                nameCol2.HeaderText = "Param Type";
                nameCol2.Name = "Name"; // 很重要
                nameCol2.DataSource = DAISY20DataModel.paramType;
                nameCol2.Width = 150;
                this.dataGridView.Columns.AddRange(new DataGridViewColumn[] { nameCol2 });

                DataGridViewTextBoxColumn colVal = new DataGridViewTextBoxColumn();
                colVal.DataPropertyName = "Value";
                colVal.HeaderText = "Current Value";
                colVal.Name = "value";
                colVal.Width = 100;
                colVal.ReadOnly = true;
                this.dataGridView.Columns.AddRange(new DataGridViewColumn[] { colVal });

                DataGridViewTextBoxColumn colUnit = new DataGridViewTextBoxColumn();
                colUnit.DataPropertyName = "Unit";
                colUnit.HeaderText = "Unit";
                colUnit.Name = "Unit";
                colUnit.Width = 60;
                colUnit.ReadOnly = true;
                this.dataGridView.Columns.AddRange(new DataGridViewColumn[] { colUnit });
            }
            // 数据表格控件增加数据源
            this.dataGridView.DataSource = new BindingList<DataViewGridItem>(dataViewGridDatas);
            // 数据表格控件设置限制
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;
            // Under Mono a combo editing control does not start at its cell's type: select it.
            dataGridView.EditingControlShowing += (o, a) => ((ComboBox)a.Control).SelectedValue = dataGridView.CurrentCell.Value;
            // 数据表格控件刷新显示数据
            dataGridView.Refresh();

            // The order of this array is the device's word order for the channel-enable block;
            // reordering it would make each box show and write another channel's enable bit.
            arrayCheckBoxMeasParamCfg = new CheckBox[]
            {
                checkBoxEnableAirTemp,
                checkBoxEnableAirHumi,
                checkBoxEnableAirDew,
                checkBoxEnableAirBaro,
                checkBoxEnableSunLightHi,
                checkBoxEnableSunLightLo,
                checkBoxEnableCO2,
                checkBoxEnableSoilTemp,
                checkBoxEnableSoilVWC,
                checkBoxEnableSoilEC,
                checkBoxEnableLeafTemp,
                checkBoxEnableLeafVWC,
                checkBoxEnableSoilPH,
                checkBoxEnableWindSpeed,
                checkBoxEnableWindDirection,
                checkBoxEnableSolarRadiation,
                checkBoxEnableRain
            };

            // UI初始化
            groupBoxWireless.Visible = false;
            // The wireless and factory groups start hidden, the manufacturing fields are
            // read-only, and the buttons that fill and write module info are hidden, so those
            // parts of the form show only what the device reports.
            groupBoxFactoryConfig.Visible = false;
            textBoxDeviceManuDate.Enabled = false;
            textBoxDeviceManuTime.Enabled = false;
            textBoxDeviceSerNo.Enabled = false;
            buttonFillModInfo.Visible = false;
            buttonSetModInfo.Visible = false;
        }
        
        /// <summary>
        /// 从子线程收到消息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _subthread_MessageSend(object sender, MessageEventArgs e)
        {
            // Control.Invoke is synchronous, so the worker thread waits until Message has finished
            // on the UI thread, including any modal message box it opens. Errors while handling a
            // reply are shown in the status box; any exception raised while invoking is caught
            // here and goes no further.
            try
            {
                // 转换为主线程处理消息
                MessageHandler handler = new MessageHandler(HandleMessage);
              this.Invoke(handler, new Object[] { e });
            }
            catch (Exception)
            {
                
            }
        }
        /// <summary>
        /// 设置UI界面状态指示信息
        /// </summary>
        /// <param name="message"></param>
        private void SetCurrentStatusAndShowMessage(String message)
        {
            // Prefixes the current local time, then shows the same timestamped text in a modal
            // box; the UI thread and the waiting worker stay blocked until it is dismissed.
            textBoxCurrentStatus.Text = DateTime.Now + ": " + message;

            MessageBox.Show(textBoxCurrentStatus.Text);
        }

        /// <summary>
        /// 设置UI界面状态指示信息
        /// </summary>
        /// <param name="message"></param>
        private void SetCurrentStatus(String message)
        {
            // Updates only the status line, without a dialog; the read replies use this form.
            textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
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
        /// <summary>
        /// 通讯 消息处理
        /// </summary>
        public void Message(MessageEventArgs e)
        {
            // Dispatches one reply by its command value. The status box turns red for any non-zero
            // errorCode and light green otherwise, whatever the command. Each success branch
            // indexes response.data at fixed positions, so the reply must carry at least that many
            // words. Commands without a case only change the colour.
            CommResponse response = e.commRespose;
            // 获取命令
            ENUM_COMMAND_DAISY20 command = (ENUM_COMMAND_DAISY20)response.command;

            // 通讯状态指示
            if (response.errorCode != 0)
            {
                textBoxCurrentStatus.BackColor = Color.Red;
            }
            else
            {
                textBoxCurrentStatus.BackColor = Color.LightGreen;
            }

            // 根据调用指令类型处理消息
            switch (command)
            {
                // On failure this branch leaves the grid as it was and shows the error in the status text.
                case ENUM_COMMAND_DAISY20.GET_MEASVALUE:
                    if (response.errorCode != 0)
                    {
                        String message = Properties.Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_FAIL");
                        SetCurrentStatus(message + "\t" + response.errorText);
                    }
                    else
                {
                        // One word per grid row in register order; the reply must not contain more
                        // words than the grid has rows.
                        for (int j = 0; j < response.data.Count; j++)
                        {
                            // The type is taken from the grid cell at the moment the reply
                            // arrives, so a type edited but not yet written to the device already
                            // changes how the value is scaled.
                            int datatype = (ushort)(int)(dataGridView.Rows[j].Cells[1] as DataGridViewComboBoxCell).Value;
                            // Both mappings must contain every type offered in paramType, or the
                            // dictionary lookup throws.
                            double divider = DAISY20DataModel.dictParamTypeDivideMapping[datatype];
                            Boolean sign = DAISY20DataModel.dictParamTypeSignMapping[datatype];
                            // Signed types read SHORT16_0 and unsigned types read USHORT16_0, then
                            // divide. For example, a signed register holding -125 with divider 10
                            // shows "-12.5", and an unsigned register holding 1013 with divider 10
                            // shows "101.3".
                            if (sign)
                            {
                                // 符号整数
                                Int16 rawValue = response.data[j].SHORT16_0;
                                dataViewGridDatas[j].Value = ((float)rawValue / divider).ToString();
                            }
                            else
                            {
                                // 无符号整数
                                ushort rawValue = response.data[j].USHORT16_0;
                                dataViewGridDatas[j].Value = ((float)rawValue / divider).ToString();
                            }
                        }
                        dataGridView.Refresh();

                        SetCurrentStatus(Properties.Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_OK") + "\t" + response.errorText);
                    }
                    break;

                case ENUM_COMMAND_DAISY20.GET_DEVICESTATUS:
                    if (response.errorCode != 0)
                    {
                        SetCurrentStatus(Properties.Resources.ResourceManager.GetString("READ_DEVICE_WIRELESS_STATUS_FAIL") + "\t" + response.errorText);

                    }
                    else
                    {
                        // Word 0 is shown as RSSI and word 1 as SNR, both as signed 16-bit values
                        // so negative readings keep their sign.
                        Int16 value = response.data[0].SHORT16_0;
                        textBoxRSSIPkt.Text = value.ToString();
                        value = response.data[1].SHORT16_0;
                        textBoxSNRPkt.Text = value.ToString();

                        SetCurrentStatus(Properties.Resources.ResourceManager.GetString("READ_DEVICE_WIRELESS_STATUS_OK") + "\t" + response.errorText);
                    }
                    break;
                case ENUM_COMMAND_DAISY20.GET_RADIOCFG:
                    if (response.errorCode != 0)
                    {
                        SetCurrentStatus(Properties.Resources.ResourceManager.GetString("READ_DEVICE_WIRELESS_CONFIG_FAIL") + "\t" + response.errorText);

                    }
                    else
                    {
                        // Each word is taken as signed, cast to ushort and then to int to select
                        // the combo entry by Value, so all eight entries are matched in 0 to
                        // 65535; a word read as -1 selects the entry whose Value is 65535. The
                        // word order is the same one SetRadioCfg writes.
                        ushort value = (ushort)response.data[0].SHORT16_0;
                        comboBoxRadioSyncWord.SelectedValue = (int)value;
                        value = (ushort)response.data[1].SHORT16_0;
                        comboBoxRadioAddress.SelectedValue = (int)value;
                        value = (ushort)response.data[2].SHORT16_0;
                        comboBoxRadioRfFreq.SelectedValue = (int)value;
                        value = (ushort)response.data[3].SHORT16_0;
                        comboBoxRadioRfPower.SelectedValue = (int)value;
                        value = (ushort)response.data[4].SHORT16_0;
                        comboBoxRadioModemSF.SelectedValue = (int)value;
                        value = (ushort)response.data[5].SHORT16_0;
                        comboBoxRadioModemBW.SelectedValue = (int)value;
                        value = (ushort)response.data[6].SHORT16_0;
                        comboBoxRadioModemCR.SelectedValue = (int)value;
                        value = (ushort)response.data[7].SHORT16_0;
                        comboBoxRadioPktPreambleLen.SelectedValue = (int)value;

                        SetCurrentStatus(Properties.Resources.ResourceManager.GetString("READ_DEVICE_WIRELESS_CONFIG_OK") + "\t" + response.errorText);
                    }
                    break;
                case ENUM_COMMAND_DAISY20.SET_RADIOCFG:
                    if (response.errorCode != 0)
                    {
                        String message = Properties.Resources.ResourceManager.GetString("WRITE_DEVICE_WIRELESS_CONFIG_FAIL")
                            + "\t" + response.errorText;
                        // Writes report through a modal box, so the result has to be acknowledged
                        // before the read below is queued.
                        SetCurrentStatusAndShowMessage(message);

                    }
                    else
                    {
                        String message = Properties.Resources.ResourceManager.GetString("WRITE_DEVICE_WIRELESS_CONFIG_OK")
                        + "\t" + response.errorText;
                        SetCurrentStatusAndShowMessage(message);
                    }
                    // The radio settings are read back whether the write succeeded or failed, so
                    // the boxes show the device's actual values rather than what was typed.
                    GetRadioCfg();
                    break;

                case ENUM_COMMAND_DAISY20.GET_CO2CONFIG:
                    if (response.errorCode != 0)
                    {
                        SetCurrentStatus(Properties.Resources.ResourceManager.GetString("READ_CO2_WORKING_CONFIG_FAIL") + "\t" + response.errorText);

                    }
                    else
                    {
                        // Word 0 selects the working mode, word 1 is the working period and word 2
                        // the warm-up time, the same order SetCO2Cfg writes.
                        ushort value = response.data[0].USHORT16_0;
                        comboBoxCO2ConfigWorkMode.SelectedValue = (int)value;
                        value = response.data[1].USHORT16_0;
                        textBoxCO2ConfigWorkPeriod.Text = value.ToString();
                        value = response.data[2].USHORT16_0;
                        textBoxCO2ConfigWorkPrepare.Text = value.ToString();

                        SetCurrentStatus(Properties.Resources.ResourceManager.GetString("READ_CO2_WORKING_CONFIG_OK") + "\t" + response.errorText);
                    }
                    break;
                case ENUM_COMMAND_DAISY20.SET_CO2CONFIG:
                    if (response.errorCode != 0)
                    {
                        String message = Properties.Resources.ResourceManager.GetString("WRITE_CO2_WORKING_CONFIG_FAIL")
                            + "\t" + response.errorText;
                        SetCurrentStatusAndShowMessage(message);

                    }
                    else
                    {
                        String message = Properties.Resources.ResourceManager.GetString("WRITE_CO2_WORKING_CONFIG_OK")
                        + "\t" + response.errorText;
                        SetCurrentStatusAndShowMessage(message);
                    }
                    // The CO2 settings are read back after every write attempt.
                    GetCO2Cfg();
                    break;

                case ENUM_COMMAND_DAISY20.GET_PARAMTYPES:
                    if (response.errorCode != 0)
                    {
                        SetCurrentStatus(Properties.Resources.ResourceManager.GetString("READ_MODBUS_REG_CONFIG_FAIL") + "\t" + response.errorText);

                    }
                    else
                    {
                        // Rows 0 to REG_MBR_PARAMTYPE_NUM-1 receive the reply's words as int type
                        // codes; each code must be a Value in paramType for the combo cell to
                        // display it, and the grid must have at least that many rows.
                        for (int i = 0; i < DAISY20DataModel.REG_MBR_PARAMTYPE_NUM; i++)
                        {
                            int datatype = response.data[i].SHORT16_0;
                            (dataGridView.Rows[i].Cells[1] as DataGridViewComboBoxCell).Value = datatype;
                        }

                        SetCurrentStatus(Properties.Resources.ResourceManager.GetString("READ_MODBUS_REG_CONFIG_OK") + "\t" + response.errorText);
                    }
                    break;
                case ENUM_COMMAND_DAISY20.SET_PARAMTYPES:
                    if (response.errorCode != 0)
                    {
                        String message = Properties.Resources.ResourceManager.GetString("WRITE_MODBUS_REG_CONFIG_FAIL") + "\t" + response.errorText;
                        SetCurrentStatusAndShowMessage(message);

                    }
                    else
                    {
                        String message = Properties.Resources.ResourceManager.GetString("WRITE_MODBUS_REG_CONFIG_OK") + "\t" + response.errorText;
                        SetCurrentStatusAndShowMessage(message);
                    }
                    // The types are read back after every write attempt, which also refreshes grid
                    // column 1 used for scaling measurements.
                    GetParamTypes();
                    break;
                        case ENUM_COMMAND_DAISY20.GET_DEVICE_NAMEVERSION:
                    if (response.errorCode != 0)
                    {
                        SetCurrentStatus(Properties.Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_FAIL") + "\t" + response.errorText);

                    }
                    else
                    {
                        SetCurrentStatus(Properties.Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_OK") + "\t" + response.errorText);


                        // The array is sized MBR_DEVICE_NAMEVERSION_NUM and filled from the reply,
                        // so the reply must not carry more words than that. Words 2 and 3 are read
                        // below even if the reply is shorter, in which case they stay 0.
                        Int16[] datas = new Int16[DAISY20DataModel.MBR_DEVICE_NAMEVERSION_NUM];
                        IList<DataUnion> data = response.data;
                        for (int i = 0; i < data.Count; i++)
                        {
                            DataUnion u = data[i];
                            datas[i] = u.SHORT16_0;
                        }

                        short productSeries = datas[0];
                        short productNumber = datas[1];
                        short func2 = datas[2];
                        short func3 = datas[3];
                        String deviceInfo;
                        // The name is only known when word 0 equals MODULEINFO_PRODUCT_SERIES and
                        // word 1 is 20; any other pair shows the unknown-device text.
                        if (productSeries == DAISY20DataModel.MODULEINFO_PRODUCT_SERIES)
                        {
                            switch ((ushort)productNumber)
                            {
                                case DAISY20DataModel.MODULEINFO_PRODUCT_NUMBER:
                                    deviceInfo = Constant.CONST_DEVICE_DAISY20;
                                    break;
                                default:
                                    deviceInfo = Properties.Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
                                    break;
                            }
                        }
                        else
                        {
                            deviceInfo = Properties.Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
                        }
                        // Each version word holds major in the high byte and minor in the low
                        // byte: 258 (0x0102) becomes "1.2", so words 258 and 1027 give "Ver1.2
                        // 4.3" after the name.
                        deviceInfo = deviceInfo + " " + "Ver" +
                            string.Format(
                            "{0}.{1}", datas[2] / 256, datas[2] % 256) + " " + string.Format(
                            "{0}.{1}", datas[3] / 256, datas[3] % 256);


                        textBoxDeviceInfo.Text = deviceInfo;
                    }
                    break;
                case ENUM_COMMAND_DAISY20.GET_MODINFO:
                    if (response.errorCode != 0)
                    {
                        SetCurrentStatus(Properties.Resources.ResourceManager.GetString("INFO_GET_MODINFO_FAIL") + "\t" + response.errorText);

                    }
                    else
                    {
                        SetCurrentStatus(Properties.Resources.ResourceManager.GetString("INFO_GET_MODINFO_OK") + "\t" + response.errorText);

                        // 转换成16位整数
                        Int16[] datas = new Int16[DAISY20DataModel.MBR_D_MODINFO_NUM + 1];
                        // The array is one longer than MBR_D_MODINFO_NUM and filled from the
                        // reply. Word 0 is the year as is. Word 1 packs month and day as
                        // month*256+day, so 3103 shows "12-31". Word 2 packs hour and minute the
                        // same way, so 3614 shows "14:30". No zero padding is applied.
                        IList<DataUnion> data = response.data;
                        for (int i = 0; i < data.Count; i++)
                        {
                            DataUnion u = data[i];
                            datas[i] = u.SHORT16_0;
                        }

                        // 转换成日期格式
                        String s = string.Format(
                            "{0}-{1}-{2}", datas[0], datas[1] / 256, datas[1] % 256);
                        textBoxDeviceManuDate.Text = s;
                        s = string.Format(
                            "{0}:{1}", datas[2] / 256, datas[2] % 256);
                        textBoxDeviceManuTime.Text = s;

                        // The serial number is shown unsigned, as SetModInfo writes it.
                        textBoxDeviceSerNo.Text = ((ushort)datas[3]).ToString();
                    }
                    break;
                case ENUM_COMMAND_DAISY20.SET_MODINFO:
                    if (response.errorCode != 0)
                    {
                        String message = Properties.Resources.ResourceManager.GetString("INFO_SET_MODINFO_FAIL") + "\t" + response.errorText;
                        SetCurrentStatusAndShowMessage(message);

                    }
                    else
                    {
                        String message = Properties.Resources.ResourceManager.GetString("INFO_SET_MODINFO_OK") + "\t" + response.errorText;
                        SetCurrentStatusAndShowMessage(message);
                    }
                    // The module info is read back after every write attempt.
                    GetModInfo();
                    break;
                
                case ENUM_COMMAND_DAISY20.GET_USART:
                    if (response.errorCode != 0)
                    {
                        SetCurrentStatus(Properties.Resources.ResourceManager.GetString("INFO_GET_USART_FAIL") + "\t" + response.errorText);

                    }
                    else
                    {
                        SetCurrentStatus(Properties.Resources.ResourceManager.GetString("INFO_GET_USART_OK") + "\t" + response.errorText);

                        // 转换成16位整数
                        Int16[] datas = new Int16[DAISY20DataModel.MBR_USART_NUM + 1];
                        // Copies up to MBR_USART_NUM+1 words; the eight fixed positions below must
                        // be present in the reply.
                        IList<DataUnion> data = response.data;
                        for (int i = 0; i < data.Count; i++)
                        {
                            DataUnion u = data[i];
                            datas[i] = u.SHORT16_0;
                        }

                        // The word order is address, baud rate, protocol, parity, data bits, stop
                        // bits, response delay, active output interval, and buttonSetUsart_Click
                        // writes in exactly this order.
                        textBoxUsartAddress.Text = datas[0].ToString();
                        comboBoxUsartBaudrate.SelectedValue = (int)datas[1];
                        comboBoxUsartProtocol.SelectedValue = (int)datas[2];
                        comboBoxUsartParity.SelectedValue = (int)datas[3];
                        comboBoxUsartDataBits.SelectedValue = (int)datas[4];
                        comboBoxUsartStopBits.SelectedValue = (int)datas[5];
                        textBoxUsartResponseDelay.Text = datas[6].ToString();
                        textBoxUsartActiveOutputInterval.Text = datas[7].ToString();
                    }
                    break;
                case ENUM_COMMAND_DAISY20.SET_USART:
                    if (response.errorCode != 0)
                    {
                        String message = Properties.Resources.ResourceManager.GetString("INFO_SET_USART_FAIL") + "\t" + response.errorText;
                        SetCurrentStatusAndShowMessage(message);

                    }
                    else
                    {
                        String message = Properties.Resources.ResourceManager.GetString("INFO_SET_USART_OK") + "\t" + response.errorText;
                        SetCurrentStatusAndShowMessage(message);
                    }
                    // The serial settings are read back after every write attempt.
                    GetUsart();
                    break;
                    
                // The status text here is a fixed string rather than a resource. Whatever the
                // outcome, every settings area is queued for reading again through
                // RefreshDeviceParams.
                case ENUM_COMMAND_DAISY20.SET_DEBUGENABLE_PASSWORD:
                    if (response.errorCode != 0)
                    {
                        String message = "设置解锁失败" + "\t" + response.errorText;
                        SetCurrentStatus(message);
                    }
                    else
                    {
                        String message = "设置解锁成功" + "\t" + response.errorText;
                        SetCurrentStatus(message);
                    }
                    // 更新数据
                    RefreshDeviceParams();
                    break;

                // The box is shown before the status line changes, so the status text updates only
                // after the user closes the dialog; the enable bits are then read back.
                case ENUM_COMMAND_DAISY20.SET_MEASPARAMCFG:
                    if (response.errorCode != 0)
                    {
                        String message = "设置测量参数失败" + "\t" + response.errorText;
                        MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }
                    else
                    {
                        String message = "设置测量参数成功" + "\t" + response.errorText;
                        MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }
                    GetMeasParamCfg();
                    break;

                // Only bit CONST_MEASPARAMBIT_EN of each word is looked at, and one word is read
                // per check box, so the reply must hold at least as many words as the array has
                // boxes.
                case ENUM_COMMAND_DAISY20.GET_MEASPARAMCFG:
                    if (response.errorCode != 0)
                    {
                        SetCurrentStatus("读取测量参数失败" + "\t" + response.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取测量参数成功");
                        Int16[] datas = new Int16[DAISY20DataModel.MBR_DEVICE_NAMEVERSION_NUM];
                        IList<DataUnion> data = response.data;
                        for (int i = 0; i < arrayCheckBoxMeasParamCfg.Length; i++)
                        {
                            DataUnion u = data[i];
                            ushort item = (ushort)u.SHORT16_0;
                            CheckBox checkbox = arrayCheckBoxMeasParamCfg[i];
                            // Because the test is greater than zero on a non-zero mask, any set
                            // enable bit checks the box and all other bits are ignored.
                            if ((item & DAISY20DataModel.CONST_MEASPARAMBIT_EN) > 0)
                            {
                                checkbox.Checked = true;
                            }
                            else
                            {
                                checkbox.Checked = false;
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// 显示通讯参数
        /// </summary>
        private void setCommParams()
        {
            // 设置modbus地址
            byte address = (byte)deviceCommParams.modbusAddress;
            // 设置串口
            String commPort = deviceCommParams.commPort;
            // 设置波特率
            DataItem dataItem = null;
            // Each parameter is shown by its display name: the list from Constant is scanned for
            // the entry whose value equals the stored number, and that entry's name is used.
            for (int i = 0; i < Constant.commBaudrate.Count; i++)
            {
                dataItem = (DataItem)Constant.commBaudrate[i];
                if (dataItem.value == deviceCommParams.commBaudrate)
                {
                    break;
                }
            }
            String commBaudrate = dataItem.name;

            // 通讯协议
            for (int i = 0; i < Constant.commProtocol.Count; i++)
            {
                dataItem = (DataItem)Constant.commProtocol[i];
                if (dataItem.value == deviceCommParams.commProtocol)
                {
                    break;
                }
            }
            String commProtocol = dataItem.name;

            // 设置数据位
            for (int i = 0; i < Constant.commDatabits.Count; i++)
            {
                dataItem = (DataItem)Constant.commDatabits[i];
                if (dataItem.value == deviceCommParams.commDatabits)
                {
                    break;
                }
            }
            String commDatabits = dataItem.name;

            // 设置校验
            for (int i = 0; i < Constant.commParity.Count; i++)
            {
                dataItem = (DataItem)Constant.commParity[i];
                // Parity and stop bits are stored as another type and are cast to int for the
                // comparison.
                if (dataItem.value == (int)deviceCommParams.commParity)
                {
                    break;
                }
            }
            String commParity = dataItem.name;

            // 设置停止位
            for (int i = 0; i < Constant.commStopbits.Count; i++)
            {
                dataItem = (DataItem)Constant.commStopbits[i];
                if (dataItem.value == (int)deviceCommParams.commStopbits)
                {
                    break;
                }
            }
            String commStopbits = dataItem.name;

            // UI设置
            String message = String.Format(Properties.Resources.ResourceManager.GetString("INFO_DEVICE_COMM_INFO")
                , address, commProtocol, commPort, commBaudrate, commDatabits, commParity, commStopbits);
            // The resource format string takes its placeholders in this argument order: address,
            // protocol, port, baud rate, data bits, parity, stop bits.
            textBoxCommParams.Text = message;
        }

        /// <summary>
        /// 刷新设备信息
        /// （弃用）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonGetDeviceInfo_Click(object sender, EventArgs e)
        {
            // Requests are only queued while a session is running; otherwise the user is told and
            // nothing is sent.
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED")
                    );
                return;
            }

            GetDeviceInfo();
        }

        /// <summary>
        /// 刷新设备信息
        /// （弃用）
        /// </summary>
        private void GetDeviceInfo()
        {
            // Queues command 176 with no data words; the GET_DEVICE_NAMEVERSION branch of Message
            // shows the reply.
            CommRequest commandSetInfo = new CommRequest();
            commandSetInfo.command = (int)ENUM_COMMAND_DAISY20.GET_DEVICE_NAMEVERSION;
            commService.AddUserRequest(commandSetInfo);
        }

        /// <summary>
        /// 刷新模块信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonGetModInfo_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED")
                    );
                return;
            }

            GetModInfo();
        }

        /// <summary>
        /// 刷新模块信息
        /// </summary>
        private void GetModInfo()
        {
            // Queues command 192 with no data words; the GET_MODINFO branch decodes the packed
            // date, time and serial number.
            CommRequest commandSetInfo = new CommRequest();
            commandSetInfo.command = (int)ENUM_COMMAND_DAISY20.GET_MODINFO;
            commService.AddUserRequest(commandSetInfo);
        }

        /// <summary>
        /// 读取通讯参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonGetUsart_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED")
                    );
                return;
            }

            GetUsart();
        }

        /// <summary>
        /// 读取通讯参数
        /// </summary>
        private void GetUsart()
        {
            // Queues command 208 with no data words; the GET_USART branch fills the
            // serial-settings controls.
            CommRequest commandSetInfo = new CommRequest();
            commandSetInfo.command = (int)ENUM_COMMAND_DAISY20.GET_USART;
            commService.AddUserRequest(commandSetInfo);
        }

        /// <summary>
        /// 设置通讯参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonSetUsart_Click(object sender, EventArgs e)
        {
            // Builds the write in the same eight-word order the read reply uses. Any validation
            // failure returns before AddUserRequest, so the partly filled request is dropped and
            // nothing is sent.
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED")
                    );
                return;
            }

            // 产生命令
            CommRequest commandSetInfo = new CommRequest();
            commandSetInfo.command = (int)ENUM_COMMAND_DAISY20.SET_USART;
            IList<DataUnion> data = commandSetInfo.data;

            // 从用户界面拿到要设置的参数
            ushort usartValue;
            try
            {
                // ushort.Parse rejects empty, negative, non-numeric and over-65535 text; no
                // narrower range is checked for the address.
                usartValue = ushort.Parse(textBoxUsartAddress.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR")
                    );
                return;
            }
            DataUnion dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = usartValue;
            data.Add(dataUnion);

            // A combo box with no selection is refused, because a null SelectedValue cannot be
            // unboxed with (int).
            if (comboBoxUsartBaudrate.SelectedValue == null || comboBoxUsartProtocol.SelectedValue == null || comboBoxUsartParity.SelectedValue == null || comboBoxUsartDataBits.SelectedValue == null || comboBoxUsartStopBits.SelectedValue == null)
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR")
                    );
                return;
            }
            usartValue = (ushort)(int)comboBoxUsartBaudrate.SelectedValue;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = usartValue;
            data.Add(dataUnion);

            usartValue = (ushort)(int)comboBoxUsartProtocol.SelectedValue;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = usartValue;
            data.Add(dataUnion);

            usartValue = (ushort)(int)comboBoxUsartParity.SelectedValue;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = usartValue;
            data.Add(dataUnion);

            usartValue = (ushort)(int)comboBoxUsartDataBits.SelectedValue;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = usartValue;
            data.Add(dataUnion);

            usartValue = (ushort)(int)comboBoxUsartStopBits.SelectedValue;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = usartValue;
            data.Add(dataUnion);
            
            try
            {
                usartValue = ushort.Parse(textBoxUsartResponseDelay.Text.Trim());

                // Values up to 250 are accepted, so 250 is sent and 251 is refused with its own
                // validation message; text that does not parse gets the general input error.
                if (usartValue > 250)
                {
                    MessageBox.Show(Properties.Resources.ResourceManager.GetString("VALIDATE_RESPONSEDELAY"));
                    return;
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR")
                    );
                return;
            }
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = usartValue;
            data.Add(dataUnion);
            try
            {
                // The output interval follows the same rules as the response delay: a ushort no
                // greater than 250.
                usartValue = ushort.Parse(textBoxUsartActiveOutputInterval.Text.Trim());

                if (usartValue > 250)
                {
                    MessageBox.Show(Properties.Resources.ResourceManager.GetString("VALIDATE_ACTIVEOUTPUTINTERVAL"));
                    return;
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR")
                    );
                return;
            }
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = usartValue;
            data.Add(dataUnion);

            // 发送到串口
            commService.AddUserRequest(commandSetInfo);


            
        }


        /// <summary>
        /// 将真实时间填入设置模块相关项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonFillModInfo_Click(object sender, EventArgs e)
        {
            // Only fills the text boxes; nothing is sent until SetModInfo runs.
            FillModInfo();
        }

        /// <summary>
        /// 将真实时间填入设置模块相关项
        /// </summary>
        private void FillModInfo()
        {
            // 当前日期时间
            DateTime value = DateTime.Now;
            //测试日期
            textBoxDeviceManuDate.Text = string.Format("{0}-{1}-{2}", value.Year, value.Month, value.Day);
            // Numbers are written without zero padding, for example 9:05 becomes "9:5"; SetModInfo
            // splits on '-' and ':' and so reads this form back.
            textBoxDeviceManuTime.Text = string.Format("{0}:{1}", value.Hour, value.Minute);

            // The serial number is advanced by one on every fill: an empty box becomes "1068" and
            // then "1069", and "1500" becomes "1501".
            String serNo = textBoxDeviceSerNo.Text.Trim();
            if (serNo.Equals(""))
            {
                textBoxDeviceSerNo.Text = serNo = "1068";
            }
            try
            {
                int si = UInt16.Parse(serNo);
                si++;
                textBoxDeviceSerNo.Text = "" + si;
            }
            catch (Exception)
            {
                // Text that is not a valid ushort is replaced by "1068" without the increment;
                // 65535 parses, and the increment then gives 65536, which is shown as is.
                textBoxDeviceSerNo.Text = serNo = "1068";
            }
        }

        /// <summary>
        /// 设置模块信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonSetModInfo_Click(object sender, EventArgs e)
        {
            // 设置模块信息
            SetModInfo();
        }

        /// <summary>
        /// 设置模块信息
        /// </summary>
        private void SetModInfo()
        {
            //检测是否已经开始通讯
            if (!IsRunning())
            {
                // Only the running check is guarded here; the parsing below is not inside a try
                // block.
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED")
                    );
                return;
            }

            // Command 193 carries four words: year, month*256+day, hour*256+minute and serial
            // number, the inverse of the GET_MODINFO decoding.
            CommRequest commandSetInfo = new CommRequest();
            commandSetInfo.command = (int)ENUM_COMMAND_DAISY20.SET_MODINFO;
            IList<DataUnion> data = commandSetInfo.data;


            ushort year, month, day, serNo;

            // The date must have at least three '-'-separated parts and the time at least two
            // ':'-separated parts, each a ushort, or Split indexing or ushort.Parse throws.
            String manuDate = textBoxDeviceManuDate.Text.Trim();
            String[] date = manuDate.Split('-');
            year = ushort.Parse(date[0]);
            month = ushort.Parse(date[1]);
            day = ushort.Parse(date[2]);


            ushort hour, miniute;
            String manuTime = textBoxDeviceManuTime.Text.Trim();
            String[] time = manuTime.Split(':');
            hour = ushort.Parse(time[0]);
            miniute = ushort.Parse(time[1]);


            serNo = ushort.Parse(textBoxDeviceSerNo.Text.Trim());

            DataUnion dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = year;
            data.Add(dataUnion);

            dataUnion = new DataUnion();
            // Month sits in the high byte and day in the low byte: 12 and 31 give 3103. Hour and
            // minute pack the same way: 14 and 30 give 3614.
            dataUnion.USHORT16_0 = (ushort)(month * 256 + day);
            data.Add(dataUnion);
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (ushort)(hour * 256 + miniute);
            data.Add(dataUnion);
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = serNo;
            data.Add(dataUnion);

            // 发送到串口
            commService.AddUserRequest(commandSetInfo);
        }

        /// <summary>
        /// （弃用）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonGetChnlParams_Click(object sender, EventArgs e)
        {
            // 检测是否已经开始通讯
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED")
                    );
                return;
            }

            // 刷新参数
            RefreshDeviceParams();
        }

        /// <summary>
        /// 停止线程
        /// </summary>
        /// <returns></returns>
        public void Stop()
        {
            // Asks the worker to stop, then drops the reference. After this IsRunning is false and
            // deviceCommParams is cleared, so the next start takes a fresh selection or opens the
            // dialog.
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
        /// 判断线程是否正在运行
        /// </summary>
        /// <returns></returns>
        public bool IsRunning()
        {
            // 判断线程是否正在运行
            if (commService != null)
            {
                // Running means only that commService is set; the worker thread's own state is not
                // checked.
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Win32 GetFocus returns the handle of the window with keyboard focus on the calling
        /// thread's message queue, or zero when there is none.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr GetFocus();

        /// <summary>
        /// Converts that handle to a WinForms control; Control.FromHandle returns null when the
        /// handle does not belong to a control of this application.
        /// </summary>
        private Control GetFocusedControl()
        {
            // To hold the focused control
            Control focusedControl = null;
            // To hold the handle to the focused control
            IntPtr focusedHandle = GetFocus();
            // If the handle is set, get the control
            if (focusedHandle != IntPtr.Zero)
                // Returns null if not found
                focusedControl = Control.FromHandle(focusedHandle);
            return focusedControl;
        }


        /// <summary>
        /// Requests a single measurement read, guarded by the running check.
        /// </summary>
        private void buttonGetMSV_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED")
                    );
                return;
            }

            GetMSV();
        }

        private void GetMSV()
        {
            // Command 0 has no data words; the GET_MEASVALUE branch scales one word per grid row.
            CommRequest commandGetMSV = new CommRequest();
            commandGetMSV.command = (int)ENUM_COMMAND_DAISY20.GET_MEASVALUE;
            commService.AddCommonRequest(commandGetMSV);
        }

        private void GetDeviceStatus()
        {
            // Command 268 has no data words; the GET_DEVICESTATUS branch shows the two
            // link-quality words.
            CommRequest commandGetMSV = new CommRequest();
            commandGetMSV.command = (int)ENUM_COMMAND_DAISY20.GET_DEVICESTATUS;
            commService.AddCommonRequest(commandGetMSV);
        }

        /// <summary>
        /// 重新刷新数据项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonRefreshAllParams_Click(object sender, EventArgs e)
        {
            // Queues a read of every area, exactly as done right after starting.
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED")
                    );
                return;
            }

            // 刷新参数
            RefreshDeviceParams();
        }

        /// <summary>
        /// 解锁
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonUnlock_Click(object sender, EventArgs e)
        {
            //检测是否已经开始通讯
            if (!IsRunning())
            {
                // Unlock is refused unless a session is running; the reply triggers a full
                // refresh.
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED")
                    );
                return;
            }

            // 设置密码
            SetDebugEnablePassword();
        }

        /// <summary>
        /// 设置密码
        /// </summary>
        private void SetDebugEnablePassword()
        {
            // Command 161 carries the two words DEBUGENABLE_PASSWORD1 and DEBUGENABLE_PASSWORD2 in
            // that order.
            CommRequest commandSetInfo = new CommRequest();
            commandSetInfo.command = (int)ENUM_COMMAND_DAISY20.SET_DEBUGENABLE_PASSWORD;
            IList<DataUnion> data = commandSetInfo.data;

            DataUnion dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = DAISY20DataModel.DEBUGENABLE_PASSWORD1;
            data.Add(dataUnion);
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = DAISY20DataModel.DEBUGENABLE_PASSWORD2;
            data.Add(dataUnion);

            // 发送到串口
            commService.AddUserRequest(commandSetInfo);
        }


        /// <summary>
        /// The running check happens inside SetParamParamCfg.
        /// </summary>
        private void buttonSetMeasParamCfg_Click(object sender, EventArgs e)
        {
            // 写入用户配置
            SetParamParamCfg();
        }

        /// <summary>
        /// GetMeasParamCfg dereferences commService, so the request is only queued while a
        /// session is active.
        /// </summary>
        private void buttonGetMeasParamCfg_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            // 读取用户配置
            GetMeasParamCfg();
        }

        /// <summary>
        /// Command 266 has no data words; the reply sets the check boxes.
        /// </summary>
        private void GetMeasParamCfg()
        {
            CommRequest commandGet = new CommRequest();
            commandGet.command = (int)ENUM_COMMAND_DAISY20.GET_MEASPARAMCFG;
            commService.AddUserRequest(commandGet);
        }

        /// <summary>
        /// Command 267 carries one word per check box in array order.
        /// </summary>
        private void SetParamParamCfg()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED")
                    );
                return;
            }

            CommRequest commandSetInfo = new CommRequest();
            commandSetInfo.command = (int)ENUM_COMMAND_DAISY20.SET_MEASPARAMCFG;
            IList<DataUnion> data = commandSetInfo.data;

            for (int i = 0; i < arrayCheckBoxMeasParamCfg.Length; i++)
            {
                CheckBox checkbox = arrayCheckBoxMeasParamCfg[i];
                // Each word starts at zero, so only the enable bit can be set; every other bit is
                // sent as zero whatever the device reported before.
                int item = 0;
                if (checkbox.Checked)
                {
                    item |= DAISY20DataModel.CONST_MEASPARAMBIT_EN;
                }
                else
                {
                    item &= ~(DAISY20DataModel.CONST_MEASPARAMBIT_EN );
                }
                DataUnion dataUnion = new DataUnion();
                dataUnion.USHORT16_0 = (ushort)item;
                data.Add(dataUnion);
            }

            // 发送到串口
            commService.AddUserRequest(commandSetInfo);
        }

        /// <summary>
        /// The request is only queued while a session is running.
        /// </summary>
        private void buttonGetParamTypes_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            // 读取用户配置
            GetParamTypes();
        }

        private void buttonSetParamTypes_Click(object sender, EventArgs e)
        {
            // 写入用户配置
            SetParamTypes();
        }

        /// <summary>
        /// Command 269 has no data words; the reply fills grid column 1.
        /// </summary>
        private void GetParamTypes()
        {
            CommRequest commandGet = new CommRequest();
            commandGet.command = (int)ENUM_COMMAND_DAISY20.GET_PARAMTYPES;
            commService.AddUserRequest(commandGet);
        }

        /// <summary>
        /// Command 270 carries one type code per row for the first REG_MBR_PARAMTYPE_NUM rows.
        /// </summary>
        private void SetParamTypes()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED")
                    );
                return;
            }

            // Under Mono a combo cell's edit does not commit (the shown name is parsed as the
            // value), so a type still being chosen is taken from the editing control.
            if (dataGridView.EditingControl is ComboBox)
                dataGridView.CurrentCell.Value = ((ComboBox)dataGridView.EditingControl).SelectedValue;
            CommRequest commandSetInfo = new CommRequest();
            commandSetInfo.command = (int)ENUM_COMMAND_DAISY20.SET_PARAMTYPES;
            IList<DataUnion> data = commandSetInfo.data;

            for (int i = 0; i < DAISY20DataModel.REG_MBR_PARAMTYPE_NUM; i++)
            {
                DataUnion dataUnion = new DataUnion();
                // The cell value is unboxed as int and narrowed to ushort, so every row needs a
                // selected type whose Value is a boxed int.
                dataUnion.USHORT16_0 = (ushort)(int)(dataGridView.Rows[i].Cells[1] as DataGridViewComboBoxCell).Value;
                data.Add(dataUnion);
            }

            // 发送到串口
            commService.AddUserRequest(commandSetInfo);
        }

        /// <summary>
        /// The request is only queued while a session is running.
        /// </summary>
        private void buttonGetRadioCfg_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            // 读取用户配置
            GetRadioCfg();
        }

        /// <summary>
        /// Command 264 has no data words; the reply selects the eight radio combo entries.
        /// </summary>
        private void GetRadioCfg()
        {
            CommRequest commandGet = new CommRequest();
            commandGet.command = (int)ENUM_COMMAND_DAISY20.GET_RADIOCFG;
            commService.AddUserRequest(commandGet);
        }

        private void buttonSetRadioCfg_Click(object sender, EventArgs e)
        {
            // 写入用户配置
            SetRadioCfg();
        }

        /// <summary>
        /// Command 265 carries eight words in the order the GET_RADIOCFG branch reads them.
        /// </summary>
        private void SetRadioCfg()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED")
                    );
                return;
            }

            CommRequest commandSetInfo = new CommRequest();
            commandSetInfo.command = (int)ENUM_COMMAND_DAISY20.SET_RADIOCFG;
            IList<DataUnion> data = commandSetInfo.data;

            // The order is sync word, address, RF frequency, RF power, SF, BW, CR, preamble
            // length. A box with no selection is refused, because a null SelectedValue cannot be
            // unboxed.
            if (comboBoxRadioSyncWord.SelectedValue == null || comboBoxRadioAddress.SelectedValue == null || comboBoxRadioRfFreq.SelectedValue == null || comboBoxRadioRfPower.SelectedValue == null || comboBoxRadioModemSF.SelectedValue == null || comboBoxRadioModemBW.SelectedValue == null || comboBoxRadioModemCR.SelectedValue == null || comboBoxRadioPktPreambleLen.SelectedValue == null)
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR")
                    );
                return;
            }
            DataUnion dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (ushort)(int)this.comboBoxRadioSyncWord.SelectedValue;
            data.Add(dataUnion);
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (ushort)(int)this.comboBoxRadioAddress.SelectedValue;
            data.Add(dataUnion);
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (ushort)(int)comboBoxRadioRfFreq.SelectedValue;
            data.Add(dataUnion);
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (ushort)(int)comboBoxRadioRfPower.SelectedValue;
            data.Add(dataUnion);
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (ushort)(int)comboBoxRadioModemSF.SelectedValue;
            data.Add(dataUnion);
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (ushort)(int)comboBoxRadioModemBW.SelectedValue;
            data.Add(dataUnion);
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (ushort)(int)comboBoxRadioModemCR.SelectedValue;
            data.Add(dataUnion);
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (ushort)(int)comboBoxRadioPktPreambleLen.SelectedValue;
            data.Add(dataUnion);

            // 发送到串口
            commService.AddUserRequest(commandSetInfo);
        }
        
        /// <summary>
        /// The request is only queued while a session is running.
        /// </summary>
        private void buttonGetCO2Config_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            // 读取用户配置
            GetCO2Cfg();
        }

        /// <summary>
        /// Command 271 has no data words; the reply fills mode, period and warm-up time.
        /// </summary>
        private void GetCO2Cfg()
        {
            CommRequest commandGet = new CommRequest();
            commandGet.command = (int)ENUM_COMMAND_DAISY20.GET_CO2CONFIG;
            commService.AddUserRequest(commandGet);
        }

        private void buttonSetCO2Config_Click(object sender, EventArgs e)
        {
            // 写入用户配置
            SetCO2Cfg();
        }

        /// <summary>
        /// Both numbers are validated before the request is built, so an invalid entry sends
        /// nothing.
        /// </summary>
        private void SetCO2Cfg()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED")
                    );
                return;
            }

            // Working period and warm-up time default to zero but are always overwritten by a
            // successful parse before use.
            ushort workPeriod = 0;
            ushort workPrepare = 0;
            // 校验周期
            try
            {
                workPeriod = ushort.Parse(textBoxCO2ConfigWorkPeriod.Text.Trim());
                // The bounds are inclusive: CONST_CO2WORKPERIOD_MIN and CONST_CO2WORKPERIOD_MAX
                // themselves pass. A parse failure and an out-of-range value show the same
                // message.
                if (workPeriod > DAISY20DataModel.CONST_CO2WORKPERIOD_MAX
                    || workPeriod < DAISY20DataModel.CONST_CO2WORKPERIOD_MIN)
                {
                    MessageBox.Show(Properties.Resources.ResourceManager.GetString("VALIDATE_CO2_WORKING_INTERVAL"));
                    return;
                }

            }
            catch (Exception)
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("VALIDATE_CO2_WORKING_INTERVAL"));
                return;
            }
            // 校验预热时间
            try
            {
                // The warm-up time uses its own inclusive bounds and message, with the same
                // handling as the period.
                workPrepare = ushort.Parse(textBoxCO2ConfigWorkPrepare.Text.Trim());
                if (workPrepare > DAISY20DataModel.CONST_CO2WORKPREPARE_MAX
                    || workPrepare < DAISY20DataModel.CONST_CO2WORKPREPARE_MIN)
                {
                    MessageBox.Show(Properties.Resources.ResourceManager.GetString("VALIDATE_CO2_WARMUP_TIME"));
                    return;
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("VALIDATE_CO2_WARMUP_TIME"));
                return;
            }
            CommRequest commandSetInfo = new CommRequest();
            commandSetInfo.command = (int)ENUM_COMMAND_DAISY20.SET_CO2CONFIG;
            IList<DataUnion> data = commandSetInfo.data;

            // Mode, period and warm-up time are sent in the order the GET_CO2CONFIG branch reads
            // them; the mode box must have a selection.
            if (comboBoxCO2ConfigWorkMode.SelectedValue == null)
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR")
                    );
                return;
            }
            DataUnion dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (ushort)(int)this.comboBoxCO2ConfigWorkMode.SelectedValue;
            data.Add(dataUnion);

            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = workPeriod;
            data.Add(dataUnion);
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = workPrepare;
            data.Add(dataUnion);

            // 发送到串口
            commService.AddUserRequest(commandSetInfo);
        }

    }
}
