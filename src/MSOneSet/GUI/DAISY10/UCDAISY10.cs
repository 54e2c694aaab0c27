/*
 * Drives one device from a form: starting communication creates a CommSrviceDAISY10 from
 * DeviceCommParams, runs its DoWork on a dedicated thread, and queues a batch of read requests.
 * Each read or write is a CommRequest. It carries a command code and, for writes, a list of
 * DataUnion register values taken from the form. It goes to the service through AddUserRequest or
 * AddCommonRequest. Replies arrive on the worker thread through the MessageSend event and are
 * marshalled to the UI thread with Invoke. Message then switches on the command code to fill text
 * boxes, combo boxes, the grid and the check boxes. Every write reply, whether it succeeded or
 * failed, queues the matching read so the form shows what the device now holds. The bindings, grid
 * columns and check-box order set up in the Load handler must exist before any reply is handled.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;
using Com.DrasaRen.MSOneSet.GUI;
using Com.DrasaRen.MSOneSet.GUI.Daisy10;
using Com.DrasaRen.MSOneSet.Common;

namespace Com.DrasaRen.MSOneSet.GUI.DAISY10
{
    public partial class UCDAISY10 : UserControl, ICommController
    {
        /// <summary>
        /// Win32 GetFocus returns the handle of the window with keyboard focus, but only when that
        /// window belongs to the calling thread's message queue; otherwise it returns zero.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetFocus", CharSet = CharSet.Auto)]
        internal static extern IntPtr GetFocus();

        /// <summary>
        /// Assigning this field directly does not update textBoxCommParams; only the property
        /// setter does. Stop sets it back to null, so the next start opens the parameter dialog
        /// again.
        /// </summary>
        public DeviceCommParams deviceCommParams;
        public DeviceCommParams DeviceCommParams 
        {
            get { return deviceCommParams; } 
            // setCommParams reads members of the new value, so the setter expects a non-null
            // object.
            set 
            { 
                deviceCommParams = value;
                setCommParams();
            } 
        }

        /// <summary>
        /// Doubles as the running flag: IsRunning checks only whether this is non-null. It is
        /// created on each start and set back to null in Stop.
        /// </summary>
        CommSrviceDAISY10 commService;
        /// <summary>
        /// Array position equals register position in the GET_MEASPARAMCFG reply and the
        /// SET_MEASPARAMCFG payload; it is built in the Load handler.
        /// </summary>
        CheckBox[] arrayCheckBoxMeasParamCfg;
        /// <summary>
        /// One item per measurement index, shown through a BindingList wrapper in the grid. Message
        /// writes the Value of the item at the same index as each returned register, then refreshes
        /// the grid so the change is drawn.
        /// </summary>
        List<DataViewGridItem> dataViewGridDatas = new List<DataViewGridItem>();
        public UCDAISY10()
        {
            InitializeComponent();
        }

        /// <summary>
        /// When no parameters are set yet, the dialog supplies them; cancelling returns before any
        /// service or thread is created, so the form stays idle.
        /// </summary>
        private void buttonStartComm_Click(object sender, EventArgs e)
        {
            if (deviceCommParams == null)
            {
                FormDeviceCommParams dlg = new FormDeviceCommParams();
                if (DialogResult.OK == dlg.ShowDialog())
                {
                    deviceCommParams = dlg.deviceCommParams;
                    setCommParams();
                }
                else
                {
                    return;
                }
            }

            // The start button is disabled at the end of this handler and enabled again by Stop,
            // so only one service exists at a time through this path.
            commService = new CommSrviceDAISY10(deviceCommParams);
            // The handler runs on the worker thread that raises the event, which is why it
            // marshals to the UI thread before touching controls.
            commService.MessageSend += new CommSrviceDAISY10.MessageEventHandler(_subthread_MessageSend);

            // DoWork runs on a separate foreground thread. The UI thread only queues requests and
            // reads replies through the event.
            Thread commThread = new Thread(new ThreadStart(commService.DoWork));
            commThread.Name = "CommServiceDAISY10";
            commThread.Start();
            // Spins on the UI thread until the worker reports it has started, and only then queues
            // the initial reads below.
            while (!commThread.IsAlive)
            {
                //do nothing
            }

            // Queues the full set of reads. Their replies come back one by one through Message and
            // fill the form as they arrive.
            RefreshDeviceParams();

            buttonStartComm.Enabled = false;
            buttonStopComm.Enabled = true;
            progressBar.Style = ProgressBarStyle.Marquee;
        }

        /// <summary>
        /// Queues eight reads in this order, so replies come back in this order if the service
        /// handles requests first-in first-out. It needs a non-null commService: callers either
        /// just created it or checked IsRunning first. Measurement values and device status go
        /// through AddCommonRequest; all the others go through AddUserRequest.
        /// </summary>
        private void RefreshDeviceParams()
        {
            GetModInfo();
            GetDeviceInfo();
            GetUsart();
            GetMSV();
            GetDeviceStatus();
            GetRadioCfg();
            GetMeasParamCfg();
            GetParamTypes();
        }

        /// <summary>
        /// Stop does the work so that code outside the form can call the same shutdown.
        /// </summary>
        private void buttonStopComm_Click(object sender, EventArgs e)
        {
            Stop();
        }

        /// <summary>
        /// Binds each combo box to a Name/Value list from the data model. Message and the set
        /// methods then work only with the numeric Value through SelectedValue.
        /// </summary>
        private void UCDAISY10_Load(object sender, EventArgs e)
        {
            //初始化comboBox数据绑定
            comboBoxUsartProtocol.DataSource = DAISY10DataModel.commProtocol;
            comboBoxUsartProtocol.DisplayMember = "Name";
            comboBoxUsartProtocol.ValueMember = "Value";

            comboBoxUsartBaudrate.DataSource = DAISY10DataModel.commBaudrate;
            comboBoxUsartBaudrate.DisplayMember = "Name";
            comboBoxUsartBaudrate.ValueMember = "Value";

            comboBoxUsartDataBits.DataSource = DAISY10DataModel.commDatabits;
            comboBoxUsartDataBits.DisplayMember = "Name";
            comboBoxUsartDataBits.ValueMember = "Value";
            // Index -1 leaves the box blank until a GET reply selects a value. The protocol and
            // baud-rate boxes don't get this reset, so they keep the default first item.
            comboBoxUsartDataBits.SelectedIndex = -1;

            comboBoxUsartParity.DataSource = DAISY10DataModel.commParity;
            comboBoxUsartParity.DisplayMember = "Name";
            comboBoxUsartParity.ValueMember = "Value";
            comboBoxUsartParity.SelectedIndex = -1;

            comboBoxUsartStopBits.DataSource = DAISY10DataModel.commStopbits;
            comboBoxUsartStopBits.DisplayMember = "Name";
            comboBoxUsartStopBits.ValueMember = "Value";
            comboBoxUsartStopBits.SelectedIndex = -1;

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

            // Initial idle state: only Start is usable, and the progress bar is drawn as static
            // blocks instead of the marquee used while running.
            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            progressBar.Style = ProgressBarStyle.Blocks;

            // Without this, binding would add a column for every public property of
            // DataViewGridItem beside the four columns defined below.
            dataGridView.AutoGenerateColumns = false;
            //使用反射将DataGridView外部设置为双缓冲,防止界面闪烁
            Type dgvType = dataGridView.GetType();
            // DoubleBuffered is a protected property of Control, so it can only be reached through
            // reflection with NonPublic and Instance binding flags. It reduces flicker when the
            // grid is redrawn after each measurement reply.
            System.Reflection.PropertyInfo pi = dgvType.GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            pi.SetValue(dataGridView, true, null);

            //initialize data grid and combobox    
            for(int i=0; i<DAISY10DataModel.CONST_MEASPARAMIDX_NUM; i++)
            {
                // Row i stands for register offset i, shown as four hex digits; for example, i =
                // 10 gives "000A". The initial parameter type comes from paramType[i], so that
                // list needs at least CONST_MEASPARAMIDX_NUM entries.
                DataViewGridItem item = new DataViewGridItem();
                item.ModbusRegister = string.Format("{0:X4}", i);
                item.Value = "0.0";
                item.Unit = "-";             
                item.ParamType = ((DataItem)DAISY10DataModel.paramType[i]).Value;
                dataViewGridDatas.Add(item);
            }           
            //add columns
            //0
            DataGridViewTextBoxColumn column0 = new DataGridViewTextBoxColumn();
            column0.DataPropertyName = "modbusRegister";
            column0.HeaderText = "Modbus寄存器";
            column0.Name = "ModbusRegister";
            column0.Width = 120;
            column0.ReadOnly = true;
            dataGridView.Columns.AddRange(new DataGridViewColumn[] { column0 });
            //1
            DataGridViewComboBoxColumn column1 = new DataGridViewComboBoxColumn();
            // A combo cell stores the ValueMember as a boxed int. Message and SetParamTypes read
            // it back with an (int) unbox before narrowing to UInt16, because a direct cast from
            // object to UInt16 would throw.
            column1.DataPropertyName = "ParamType";
            column1.DisplayMember = "Name";
            column1.ValueMember = "Value";
            column1.HeaderText = "参数类型";
            column1.Name = "Name";
            column1.DataSource = DAISY10DataModel.paramType;
            column1.Width = 150;
            dataGridView.Columns.AddRange(new DataGridViewColumn[] { column1});
        
            //2
            DataGridViewTextBoxColumn column2 = new DataGridViewTextBoxColumn();
            column2.DataPropertyName = "Value";
            column2.HeaderText = "当前值";
            column2.Name = "value";
            column2.Width = 100;
            column2.ReadOnly = true;
            dataGridView.Columns.AddRange(new DataGridViewColumn[] { column2 });
            //3
            DataGridViewTextBoxColumn column3 = new DataGridViewTextBoxColumn();
            column3.DataPropertyName = "Unit";
            column3.HeaderText = "单位";
            column3.Name = "Unit";
            column3.Width = 60;
            column3.ReadOnly = true;
            dataGridView.Columns.AddRange(new DataGridViewColumn[] { column3 });

            // The BindingList wraps dataViewGridDatas instead of copying it, so changes made
            // through dataViewGridDatas[i] reach the grid once it is refreshed.
            dataGridView.DataSource = new BindingList<DataViewGridItem>(dataViewGridDatas);
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;
            dataGridView.Refresh();

            // The order of these 17 boxes is the register order of the measurement-enable block.
            // Reordering them remaps which sensor each register enables.
            arrayCheckBoxMeasParamCfg = new CheckBox[]{
                checkBoxEnableAirTemp, checkBoxEnableAirHumi,
                checkBoxEnableAirDew, checkBoxEnableAirBaro,
                checkBoxEnableSunLightHi, checkBoxEnableSunLightLo,
                checkBoxEnableCO2,
                checkBoxEnableSoilTemp, checkBoxEnableSoilVWC,
                checkBoxEnableSoilEC,
                checkBoxEnableLeafTemp, checkBoxEnableLeafVWC, 
                checkBoxEnableSoilPH, 
                checkBoxEnableWindSpeed, checkBoxEnableWindDirection,
                checkBoxEnableSolarRadiation, 
                checkBoxEnableRain
            };

            // Factory settings and manufacture-info editing are hidden or disabled at load. Module
            // information can be read here, but the fill and set controls are not shown.
            groupBoxFactoryConfig.Visible = false;
            textBoxDeviceManuDate.Enabled = false;
            textBoxDeviceManuTime.Enabled = false;
            textBoxDeviceSerNo.Enabled = false;

            buttonFillModInfo.Visible = false;
            buttonSetModInfo.Visible = false;
        }

        /// <summary>
        /// Runs on the worker thread. Invoke blocks the worker until Message returns on the UI
        /// thread and passes back any exception thrown there. It also throws if the control is
        /// gone. Either way the catch reports the failure.
        /// </summary>
        void _subthread_MessageSend(object sender, MessageEventArgs e)
        {
            try
            {
                MessageHandler msgHandler = new MessageHandler(Message);
                //this.Invoke at interface object thread context
                this.Invoke(msgHandler,new object[]{e});
            }
            catch (Exception ex)
            {               
                // Show the failure on the UI thread; a disposed control has nowhere to show it.
                if (!this.IsDisposed && this.IsHandleCreated)
                {
                    // BeginInvoke posts the error display without making the worker wait. The
                    // IsDisposed and IsHandleCreated check avoids posting to a control that can no
                    // longer run it.
                    this.BeginInvoke((MethodInvoker)delegate
                    {
                        textBoxCurrentStatus.BackColor = Color.Red;
                        SetCurrentStatus("处理响应失败" + "\t" + ex.Message);
                    });
                }
            }         
        }

        /// <summary>
        /// Every status line is prefixed with the local time, so repeated messages can be told
        /// apart.
        /// </summary>
        void SetCurrentStatus(string message)
        {
            textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
        }

        public delegate void MessageHandler(MessageEventArgs e);
        /// <summary>
        /// Runs on the UI thread. The status box turns red or green from errorCode before the
        /// per-command handling. The other cases then report success or failure through
        /// SetCurrentStatus; the measurement-configuration read reports only success.
        /// </summary>
        public void Message(MessageEventArgs e)
        {
            CommResponse lastRoundResponse = e.commRespose;
            ENUM_COMMAND_DAISY10 command = (ENUM_COMMAND_DAISY10)lastRoundResponse.command;

            if (lastRoundResponse.errorCode != 0)
            {
                textBoxCurrentStatus.BackColor = Color.Red;
            }
            else
            {
                textBoxCurrentStatus.BackColor = Color.LightGreen;
            }

            switch (command)
            {
                // For each returned register i, the divisor and signedness come from the parameter
                // type currently selected in row i of the grid, not from the device. Example: raw
                // 0xFF38 of a signed type with divisor 10 is read as -200 and shown as -20; as
                // unsigned it is 65336 and shown as 6533.6. The grid needs at least as many rows
                // as returned registers, and both dictionaries need an entry for every selected
                // type.
                case ENUM_COMMAND_DAISY10.GET_MEASVALUE:
                    {
                        if (lastRoundResponse.errorCode != 0)
                        {
                            SetCurrentStatus("读取测量值失败" + "\t" + lastRoundResponse.errorText);
                        }
                        else
                        {
                            for (int i = 0; i < lastRoundResponse.data.Count; i++)
                            {
                                // Unboxes the combo cell value as int first, then narrows it to
                                // the UInt16 dictionary key.
                                UInt16 modbusParamType = (UInt16)(int)((DataGridViewComboBoxCell)dataGridView.Rows[i].Cells[1]).Value;
                                double divideRatio = DAISY10DataModel.dictParamTypeDivideMapping[modbusParamType];
                                bool isSigned = DAISY10DataModel.dictParamTypeSignMapping[modbusParamType];
                                if(isSigned)
                                {
                                    short resultSigned = lastRoundResponse.data[i].SHORT16_0;
                                    
                                    dataViewGridDatas[i].Value = ((float)resultSigned / divideRatio).ToString();
                                }
                                else
                                {
                                    UInt16 resultUnsigned = lastRoundResponse.data[i].USHORT16_0;
                                    dataViewGridDatas[i].Value = ((float)resultUnsigned / divideRatio).ToString();
                                }
                            }

                            dataGridView.Refresh();
                            SetCurrentStatus("读取测量值成功" + "\t" + lastRoundResponse.errorText);
                        }
                    }
                    break;
                // After an unlock attempt, all parameters are read again whatever the outcome, so
                // the form reflects any settings that became readable.
                case ENUM_COMMAND_DAISY10.SET_DEBUGENABLE_PASSWORD:
                    if (lastRoundResponse.errorCode != 0)
                    {
                        string tipMsg = "设置解锁失败" + "\t" + lastRoundResponse.errorText;
                        SetCurrentStatus(tipMsg);
                    }
                    else
                    {
                        string tipMsg = "设置解锁成功" + "\t" + lastRoundResponse.errorText;
                        SetCurrentStatus(tipMsg);
                    }
                    RefreshDeviceParams();
                    break;
                 // Expects registers in this order: series keyword, product number, firmware
                 // version, hardware version. The reply must not hold more registers than
                 // MBR_DEVICE_NAMEVERSION_NUM, or filling regValues throws and the catch in
                 // _subthread_MessageSend reports it.
                 case ENUM_COMMAND_DAISY10.GET_DEVICE_NAMEVERSION:                    
                    if (lastRoundResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取硬件版本信息失败" + "\t" + lastRoundResponse.errorText);
                    }
                    else
                    {                        
                        SetCurrentStatus("读取硬件版本信息成功");                       
                        //设置控件数据
                        
                        short[] regValues = new short[DAISY10DataModel.MBR_DEVICE_NAMEVERSION_NUM];
                        int regCnt = 0;
                        foreach (DataUnion value in lastRoundResponse.data)
                        {
                            regValues[regCnt] = value.SHORT16_0;
                            regCnt ++;
                        }

                        
                        short deviceProdSeriesKeyword1 = regValues[0];
                        UInt16 deviceProdSeriesKeyword2 = (UInt16)regValues[1];
                        short deviceFwVer = regValues[2];
                        short deviceHwVer = regValues[3];

                        string displayTextDeviceName;
                        
                        // The device is named only when both keywords match the model constants;
                        // any other combination is shown as an unrecognized device. The version
                        // numbers are appended either way.
                        if (deviceProdSeriesKeyword1 == DAISY10DataModel.MODULEINFO_PRODUCT_SERIES)
                        {
                            switch (deviceProdSeriesKeyword2)
                            {
                                case DAISY10DataModel.MODULEINFO_PRODUCT_NUMBER: displayTextDeviceName = Constant.CONST_DEVICE_DAISY10; break;
                               
                                default: displayTextDeviceName = "不可识别的设备"; break;
                            }
                        }
                        else
                        {
                            displayTextDeviceName = "不可识别的设备";                            
                        }
   
                        displayTextDeviceName += " ";


                        displayTextDeviceName += "Ver";
                        
                        string versionString;
                        // Each version word holds major in the high byte and minor in the low
                        // byte. For example, 0x0102 (258) gives 258/256 = 1 and 258%256 = 2, shown
                        // as "1.2".
                        versionString = string.Format("{0}.{1}", (deviceFwVer)/256, (deviceFwVer)%256);
                        displayTextDeviceName += versionString;

                        displayTextDeviceName += " ";

                        versionString = string.Format("{0}.{1}", (deviceHwVer) / 256, (deviceHwVer) % 256);
                        displayTextDeviceName += versionString;

                        textBoxDeviceInfo.Text = displayTextDeviceName;
                     }
                    break;
                case ENUM_COMMAND_DAISY10.GET_DEVICESTATUS:
                    if (lastRoundResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取设备状态失败" + "\t" + lastRoundResponse.errorText);
                    }
                    else
                    {
                        // RSSI and SNR are read as signed 16-bit values, so negative dBm and dB
                        // readings display with their sign.
                        Int16 RssiPkt = lastRoundResponse.data[0].SHORT16_0;
                        textBoxRSSIPkt.Text =RssiPkt.ToString();

                        Int16 SnrPkt = lastRoundResponse.data[1].SHORT16_0;
                        textBoxSNRPkt.Text =  SnrPkt.ToString();

                        SetCurrentStatus("读取设备状态成功" + "\t" + lastRoundResponse.errorText);
                    }
                    break;
                case ENUM_COMMAND_DAISY10.GET_RADIOCFG:
                    if (lastRoundResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取无线设置失败" + "\t" + lastRoundResponse.errorText);
                    }
                    else
                    {
                        // The register order is sync word, network address, channel, transmit
                        // power, spreading factor, bandwidth, coding rate, preamble length, the
                        // same order SetRadioCfg writes. Each value is cast to ushort and then to
                        // int so it matches the int Value items bound to the combo boxes.
                        UInt16 radioSyncWord = (UInt16)lastRoundResponse.data[0].SHORT16_0;
                        comboBoxRadioSyncWord.SelectedValue = (int)radioSyncWord;

                        UInt16 radioAddress = (UInt16)lastRoundResponse.data[1].SHORT16_0;
                        comboBoxRadioAddress.SelectedValue = ((int)radioAddress);

                        UInt16 radioRfFreq = (UInt16)lastRoundResponse.data[2].SHORT16_0;
                        comboBoxRadioRfFreq.SelectedValue = ((int)radioRfFreq);

                        UInt16 radioRfPower = (UInt16)lastRoundResponse.data[3].SHORT16_0;
                        comboBoxRadioRfPower.SelectedValue = ((int)radioRfPower);

                        UInt16 radioModemSF = (UInt16)lastRoundResponse.data[4].SHORT16_0;
                        comboBoxRadioModemSF.SelectedValue = ((int)radioModemSF);

                        UInt16 radioModemBW = (UInt16)lastRoundResponse.data[5].SHORT16_0;
                        comboBoxRadioModemBW.SelectedValue = ((int)radioModemBW);

                        UInt16 radioModemCR = (UInt16)lastRoundResponse.data[6].SHORT16_0;
                        comboBoxRadioModemCR.SelectedValue = ((int)radioModemCR);

                        UInt16 radioPktPreambleLen = (UInt16)lastRoundResponse.data[7].SHORT16_0;
                        comboBoxRadioPktPreambleLen.SelectedValue = ((int)radioPktPreambleLen);

                        SetCurrentStatus("读取无线设置成功" + "\t" + lastRoundResponse.errorText);
                    }
                    break;
                // The MessageBox is modal and runs inside the Invoke call, so the worker thread
                // stays blocked until the user closes it. The same holds for every set reply
                // below.
                case ENUM_COMMAND_DAISY10.SET_RADIOCFG:
                    if (lastRoundResponse.errorCode != 0)
                    {
                        string tipMsg = "设置无线设置失败" + "\t" + lastRoundResponse.errorText;
                        MessageBox.Show(tipMsg);
                        SetCurrentStatus(tipMsg);
                    }
                    else
                    {
                        string tipMsg = "设置无线设置成功" + "\t" + lastRoundResponse.errorText;
                        MessageBox.Show(tipMsg);
                        SetCurrentStatus(tipMsg);
                    }
                    // Reading back after the write shows the values the device actually holds,
                    // even when the write failed.
                    GetRadioCfg();
                    break;
                case ENUM_COMMAND_DAISY10.GET_PARAMTYPES:
                    if (lastRoundResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取通道参数配置失败" + "\t" + lastRoundResponse.errorText);
                    }
                    else
                    {             
                        // Writes REG_MBR_PARAMTYPE_NUM type codes straight into the combo cells of
                        // the grid's first rows. The reply must carry at least that many
                        // registers. The new types take effect on the next measurement reply,
                        // because scaling is looked up from these cells.
                        for (int i = 0; i < DAISY10DataModel.REG_MBR_PARAMTYPE_NUM; i++)
                        {
                            int result = lastRoundResponse.data[i].SHORT16_0;
                            ((DataGridViewComboBoxCell)(dataGridView.Rows[i].Cells[1])).Value = result;
                        }
                        SetCurrentStatus("读取通道参数配置成功" + "\t" + lastRoundResponse.errorText);
                    }
                    break;
                case ENUM_COMMAND_DAISY10.SET_PARAMTYPES:
                    if (lastRoundResponse.errorCode != 0)
                    {
                        string tipMsg = "设置通道参数配置失败" + "\t" + lastRoundResponse.errorText;
                        MessageBox.Show(tipMsg);
                        SetCurrentStatus(tipMsg);
                    }
                    else
                    {
                        string tipMsg = "设置通道参数配置成功" + "\t" + lastRoundResponse.errorText;
                        MessageBox.Show(tipMsg);
                        SetCurrentStatus(tipMsg);
                    }
                    GetParamTypes();
                    break;
                case ENUM_COMMAND_DAISY10.GET_MODINFO:
                    if (lastRoundResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取系统信息失败" + "\t" + lastRoundResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取系统信息成功");
                        // Register layout: year; month*256+day; hour*256+minute; serial number.
                        // For example, 3103 in the second word gives 3103/256 = 12 and 3103%256 =
                        // 31, so month-day is "12-31". The array has one spare slot beyond
                        // MBR_D_MODINFO_NUM.
                        short[] regValues = new short[DAISY10DataModel.MBR_D_MODINFO_NUM + 1];
                        int regCnt = 0;
                        foreach (DataUnion value in lastRoundResponse.data)
                        {
                            regValues[regCnt] = value.SHORT16_0;
                            regCnt++;
                        }

                        string text;
                        //交货日期
                        text = string.Format("{0}-{1}-{2}",regValues[0], regValues[1]/256, regValues[1]%256);                     
                        textBoxDeviceManuDate.Text = text;
                        //交货时间
                        text = string.Format("{0}:{1}", regValues[2] /256, regValues[2] % 256);
                        textBoxDeviceManuTime.Text = text;
                        //序列号
                        ushort serialNo = (ushort)regValues[3];
                        textBoxDeviceSerNo.Text = serialNo.ToString();
                    }
                    break;
                case ENUM_COMMAND_DAISY10.SET_MODINFO:
                    if (lastRoundResponse.errorCode != 0)
                    {
                        string tipMsg = "设置系统信息失败" + "\t" + lastRoundResponse.errorText;
                        MessageBox.Show(tipMsg);
                        SetCurrentStatus(tipMsg);
                    }
                    else
                    {
                        string tipMsg = "设置系统信息成功" + "\t" + lastRoundResponse.errorText;
                        MessageBox.Show(tipMsg);
                        SetCurrentStatus(tipMsg);
                    }
                    GetModInfo();
                    break;
                case ENUM_COMMAND_DAISY10.GET_USART:
                    if (lastRoundResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取通信配置失败" + "\t" + lastRoundResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取通信配置成功");
                        //设置控件数据
                        short[] regValues = new short[DAISY10DataModel.MBR_USART_NUM + 1];
                        int regCnt = 0;
                        foreach (DataUnion value in lastRoundResponse.data)
                        {
                            regValues[regCnt] = value.SHORT16_0;
                            regCnt++;
                        }

                        textBoxUsartAddress.Text= regValues[0].ToString();
                        comboBoxUsartBaudrate.SelectedValue = (int)regValues[1];
                        comboBoxUsartProtocol.SelectedValue = (int)regValues[2];
                        comboBoxUsartParity.SelectedValue = (int)regValues[3];
                        comboBoxUsartDataBits.SelectedValue = (int)regValues[4];
                        comboBoxUsartStopBits.SelectedValue = (int)regValues[5];
                        textBoxUsartResponseDelay.Text = regValues[6].ToString();
                        textBoxUsartActiveOutputInterval.Text = regValues[7].ToString();
                     }
                    break;
                case ENUM_COMMAND_DAISY10.SET_USART:
                    if (lastRoundResponse.errorCode != 0)
                    {
                        string tipMsg = "设置串口通信参数失败" + "\t" + lastRoundResponse.errorText;
                        MessageBox.Show(tipMsg);
                        SetCurrentStatus(tipMsg);
                    }
                    else
                    {
                        string tipMsg = "设置串口通信参数成功" + "\t" + lastRoundResponse.errorText;
                        MessageBox.Show(tipMsg);
                        SetCurrentStatus(tipMsg);
                    }
                    GetUsart();
                    break;
                case ENUM_COMMAND_DAISY10.SET_MEASPARAMCFG:
                    if (lastRoundResponse.errorCode != 0)
                    {
                        string tipMsg = "设置测量参数失败" + "\t" + lastRoundResponse.errorText;
                        MessageBox.Show(tipMsg);
                        SetCurrentStatus(tipMsg);
                    }
                    else
                    {
                        string tipMsg = "设置测量参数成功" + "\t" + lastRoundResponse.errorText;
                        MessageBox.Show(tipMsg);
                        SetCurrentStatus(tipMsg);
                    }
                    GetMeasParamCfg();
                    break;
                case ENUM_COMMAND_DAISY10.GET_MEASPARAMCFG:
                    if (lastRoundResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取测量参数失败" + "\t" + lastRoundResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取测量参数成功");

                        //check result
                        int parser = 0;
                        int registerValue;

                        IList<DataUnion> registerValues = lastRoundResponse.data;

                        // Reads one register per check box, in array order. A box is checked
                        // exactly when its register has the CONST_MEASPARAMBIT_EN bit set; other
                        // bits are ignored. The reply must hold at least as many registers as
                        // there are check boxes.
                        for (parser = 0; parser < arrayCheckBoxMeasParamCfg.Length; parser++)
                        {
                            DataUnion value = registerValues[parser];
                            registerValue = (UInt16)value.SHORT16_0;

                            CheckBox checkBlock = arrayCheckBoxMeasParamCfg[parser];
                            if ((registerValue & DAISY10DataModel.CONST_MEASPARAMBIT_EN) > 0)
                            {
                                checkBlock.Checked = true;
                            }
                            else
                            {
                                checkBlock.Checked = false;
                            }
                        }
                    }
                    break;
                 
                default:
                    break;
            }
        }

        /// <summary>
        /// Turns the numeric settings into display names by linear search through the Constant
        /// lists. If no item matches, each loop ends on the last item, so that item's name is
        /// shown.
        /// </summary>
        private void setCommParams()
        {
            // Casting through byte keeps only the low 8 bits of the address; 300, for example,
            // would display as 44.
            int slaveAddr = (byte)deviceCommParams.modbusAddress;
            string commPort = deviceCommParams.commPort;
            DataItem itemInfo = null;
            
            int i = 0;
            for ( i = 0; i < Constant.commBaudrate.Count; i++)
            {
                 itemInfo = (DataItem)Constant.commBaudrate[i];
                if (itemInfo.value == deviceCommParams.commBaudrate)
                    break;
            }
            string baudrate = itemInfo.name;

            for ( i = 0; i < Constant.commProtocol.Count; i++)
            {
                itemInfo = (DataItem)Constant.commProtocol[i];
                if (itemInfo.value == deviceCommParams.commProtocol)
                    break;
            }
            string protocol = itemInfo.name;

            for (i = 0; i < Constant.commDatabits.Count; i++)
            {
                itemInfo = (DataItem)Constant.commDatabits[i];
                if (itemInfo.value == deviceCommParams.commDatabits)
                    break;
            }
            string databits = itemInfo.name;


            for (i = 0; i < Constant.commParity.Count; i++)
            {
                itemInfo = (DataItem)Constant.commParity[i];
                // Parity and stop bits are compared as int against the DataItem values.
                if (itemInfo.value == (int)deviceCommParams.commParity)
                    break;
            }
            string parity = itemInfo.name;


            for (i = 0; i < Constant.commStopbits.Count; i++)
            {
                itemInfo = (DataItem)Constant.commStopbits[i];
                if (itemInfo.value == (int)deviceCommParams.commStopbits)
                    break;
            }
            string stopbit = itemInfo.name;

            string commParams=string.Format("设备地址:{0} 协议:{1} {2},{3},{4}数据位,{5},{6}停止位"
                , slaveAddr, protocol, commPort, baudrate,databits,parity,stopbit);
            textBoxCommParams.Text = commParams;
        }


        private void buttonGetDeviceInfo_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            GetDeviceInfo();
        }

        /// <summary>
        /// Has no IsRunning check of its own, so callers must make sure commService is set. The
        /// same holds for the other Get helpers.
        /// </summary>
        private void GetDeviceInfo()
        {
            CommRequest cr = new CommRequest();
            cr.command = (int)ENUM_COMMAND_DAISY10.GET_DEVICE_NAMEVERSION;
            // add command to sevice queue
            commService.AddUserRequest(cr);
        }

        private void buttonGetModInfo_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            GetModInfo();
        }

        private void GetModInfo()
        {
            CommRequest cr = new CommRequest();
            cr.command = (int)ENUM_COMMAND_DAISY10.GET_MODINFO;
            // add command to sevice queue
            commService.AddUserRequest(cr);
        }

        private void buttonGetUsart_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
    
            GetUsart();
        }

        private void GetUsart()
        {
            CommRequest cr = new CommRequest();
            cr.command = (int)ENUM_COMMAND_DAISY10.GET_USART;
            // add command to sevice queue
            commService.AddUserRequest(cr);
        }

        /// <summary>
        /// Builds the eight registers in the order the GET_USART reply uses. Any early return
        /// discards the partly filled request without queueing it. Each combo box must have a
        /// selection, because a null SelectedValue cannot be unboxed to int.
        /// </summary>
        private void buttonSetUsart_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest cr = new CommRequest();
            cr.command = (int)ENUM_COMMAND_DAISY10.SET_USART;
            IList<DataUnion> dataUnions = cr.data;
            UInt16 value;
            //slaveaddress
            try
            {
                // UInt16.Parse throws on empty text, non-digits, negative numbers or values above
                // 65535; every such case ends in the input-error box.
                value = UInt16.Parse(textBoxUsartAddress.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            DataUnion dataUnion;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = value;
            dataUnions.Add(dataUnion);
            //baudrate
            value = (UInt16)(int)comboBoxUsartBaudrate.SelectedValue;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = value;
            dataUnions.Add(dataUnion);
            //protocol
            value = (UInt16)(int)comboBoxUsartProtocol.SelectedValue;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = value;
            dataUnions.Add(dataUnion);
            //parity
            value = (UInt16)(int)comboBoxUsartParity.SelectedValue;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = value;
            dataUnions.Add(dataUnion);
            //databits
            value = (UInt16)(int)comboBoxUsartDataBits.SelectedValue;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = value;
            dataUnions.Add(dataUnion);
            //stopbits
            value = (UInt16)(int)comboBoxUsartStopBits.SelectedValue;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = value;
            dataUnions.Add(dataUnion);

            //responsedelay
            try
            {
                value = UInt16.Parse(textBoxUsartResponseDelay.Text.Trim());
                // Response delay and active output interval are both limited to 0–250 here before
                // being sent.
                if (value > 250)
                {
                    MessageBox.Show("延时响应范围应在0-250之间");
                    return;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = value;
            dataUnions.Add(dataUnion);
            //activeouputinterval
            try
            {
                value = UInt16.Parse(textBoxUsartActiveOutputInterval.Text.Trim());
                if (value > 250)
                {
                    MessageBox.Show("主动输出时间价格范围应在0-250之间");
                    return;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = value;
            dataUnions.Add(dataUnion);

            commService.AddUserRequest(cr);
        }

        private void buttonFillModInfo_Click(object sender, EventArgs e)
        {
            FillModInfo();
        }

        /// <summary>
        /// Stamps the current local date and time in the Y-M-D and H:M forms SetModInfo parses, and
        /// moves the serial to the next number, for example 1068 to 1069. A blank serial is first
        /// set to 1068 and then incremented, so it shows 1069. Text that fails to parse is replaced
        /// by 1068 with no increment.
        /// </summary>
        private void FillModInfo()
        {
            DateTime now = DateTime.Now;
            textBoxDeviceManuDate.Text = string.Format("{0}-{1}-{2}", now.Year, now.Month, now.Day);
            textBoxDeviceManuTime.Text = string.Format("{0}:{1}", now.Hour, now.Minute);
            
            string serialNoString = textBoxDeviceSerNo.Text.Trim();
            if (serialNoString.Equals(""))
            {
                serialNoString = textBoxDeviceSerNo.Text = "1068";
            }
            try
            {
                int serialNo = UInt16.Parse(serialNoString);
                serialNo++;
                textBoxDeviceSerNo.Text = serialNo.ToString(); ;
            }
            catch (Exception)
            {
                serialNoString = textBoxDeviceSerNo.Text = "1068";
            }
        }

        private void buttonSetModInfo_Click(object sender, EventArgs e)
        {
            SetModInfo();
        }

        /// <summary>
        /// Packs the fields the way GET_MODINFO unpacks them. Month-day 3-15 becomes 3*256+15 =
        /// 783, and time 14:30 becomes 14*256+30 = 3614. The date needs three dash-separated parts
        /// and the time two colon-separated parts.
        /// </summary>
        private void SetModInfo()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest cr = new CommRequest();
            cr.command = (int)ENUM_COMMAND_DAISY10.SET_MODINFO;
            IList<DataUnion> dataUnions = cr.data;

            UInt16 valueManuDateYear;
            UInt16 valueManuDateMonthDate;
            UInt16 valueManuDateHourMinute;
            UInt16 valueSerinalNo;

            //manu date
            string[] parts = textBoxDeviceManuDate.Text.Trim().Split('-');
            valueManuDateYear = UInt16.Parse(parts[0]);
            valueManuDateMonthDate = UInt16.Parse(parts[1]);
            valueManuDateMonthDate = (UInt16)(valueManuDateMonthDate * 256 + UInt16.Parse(parts[2]));
            //manu time
            parts = textBoxDeviceManuTime.Text.Trim().Split(':');
            valueManuDateHourMinute = UInt16.Parse(parts[0]);
            valueManuDateHourMinute = (UInt16)(valueManuDateHourMinute * 256 + UInt16.Parse(parts[1]));
            //serial no
            valueSerinalNo = UInt16.Parse(textBoxDeviceSerNo.Text.Trim());

            DataUnion dataUnion;
            //交货日期年
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = valueManuDateYear;
            dataUnions.Add(dataUnion);
            //交货日期月日
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = valueManuDateMonthDate;
            dataUnions.Add(dataUnion);
            //交货时间小时分钟
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = valueManuDateHourMinute;
            dataUnions.Add(dataUnion);            
            //序列号
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = valueSerinalNo;
            dataUnions.Add(dataUnion);

            commService.AddUserRequest(cr);
        }
        private void buttonGetChnlParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            RefreshDeviceParams();            
        }

        /// <summary>
        /// Asks the service to stop, then blocks the UI thread for 500 ms to give the worker time
        /// to wind down. After that it resets the buttons and progress bar and clears both the
        /// parameters and the service, so IsRunning reports false and the next start asks for
        /// parameters again.
        /// </summary>
        public void Stop()
        {
            if (commService != null)
            {
                commService.RequestStop();
            }

            Thread.Sleep(500);

            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            deviceCommParams = null;
            progressBar.Style = ProgressBarStyle.Blocks;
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
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetMSV();
        }

        /// <summary>
        /// Measurement values and device status are the two requests queued through
        /// AddCommonRequest instead of AddUserRequest.
        /// </summary>
        private void GetMSV()
        {
            CommRequest cr = new CommRequest();
            cr.command = (int)ENUM_COMMAND_DAISY10.GET_MEASVALUE;
            // add command to sevice queue
            commService.AddCommonRequest(cr);
        }

        private void GetDeviceStatus()
        {
            CommRequest cr = new CommRequest();
            cr.command = (int)ENUM_COMMAND_DAISY10.GET_DEVICESTATUS;
            // add command to sevice queue
            commService.AddCommonRequest(cr);
        }

        private void buttonRefreshAllParams_Click(object sender, EventArgs e)
        {
            if (IsRunning() == false)
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            RefreshDeviceParams();
        }

        private void buttonUnlock_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            SetDebugEnablePassword();
        }

        /// <summary>
        /// The unlock request carries two 16-bit words taken from the data model constants. Its
        /// reply triggers a full refresh in Message.
        /// </summary>
        private void SetDebugEnablePassword()
        {
            CommRequest cr = new CommRequest();
            cr.command = (int)ENUM_COMMAND_DAISY10.SET_DEBUGENABLE_PASSWORD;
            IList<DataUnion> dataUnions = cr.data;

            //@note password is two short16
            DataUnion dataUnion;

            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = DAISY10DataModel.DEBUGENABLE_PASSWORD1;
            dataUnions.Add(dataUnion);

            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = DAISY10DataModel.DEBUGENABLE_PASSWORD2;
            dataUnions.Add(dataUnion);

            commService.AddUserRequest(cr);
        }

        /// <summary>
        /// The running check is done inside SetParamParamCfg, unlike the read handlers, which check
        /// before calling.
        /// </summary>
        private void buttonSetMeasParamCfg_Click(object sender, EventArgs e)
        {
            SetParamParamCfg();
        }

        private void buttonGetMeasParamCfg_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetMeasParamCfg();
        }

        private void GetMeasParamCfg()
        {
            CommRequest cr = new CommRequest();
            cr.command = (int)ENUM_COMMAND_DAISY10.GET_MEASPARAMCFG;
            // add command to sevice queue
            commService.AddUserRequest(cr);
        }

        /// <summary>
        /// Each check box becomes one register in array order. Content starts at zero, so a
        /// register holds either the enable bit alone or zero, and the clearing branch leaves it at
        /// zero. Any other bits in those registers are written as zero.
        /// </summary>
        private void SetParamParamCfg()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest cr = new CommRequest();
            cr.command = (int)ENUM_COMMAND_DAISY10.SET_MEASPARAMCFG;
            IList<DataUnion> dataUnions = cr.data;

            //checked bit: enable meas
            for (int parser = 0; parser < arrayCheckBoxMeasParamCfg.Length; parser++ )
            {
                CheckBox checkBlock = arrayCheckBoxMeasParamCfg[parser];
                int content=0;
                if (checkBlock.Checked)
                {
                    content |= DAISY10DataModel.CONST_MEASPARAMBIT_EN;
                }
                else
                {
                    content &= ~DAISY10DataModel.CONST_MEASPARAMBIT_EN;
                }
                DataUnion dataUnion = new DataUnion();
                dataUnion.USHORT16_0 = (UInt16)content;
                dataUnions.Add(dataUnion);
            }          
            
            commService.AddUserRequest(cr);
        }

      
        private void buttonGetParamTypes_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetParamTypes();
        }

        private void buttonSetParamTypes_Click(object sender, EventArgs e)
        {
            SetParamTypes();
        }

        private void GetParamTypes()
        {
            CommRequest cr = new CommRequest();
            cr.command = (int)ENUM_COMMAND_DAISY10.GET_PARAMTYPES;
            // add command to sevice queue
            commService.AddUserRequest(cr);
        }

        /// <summary>
        /// Sends the type currently selected in each of the first REG_MBR_PARAMTYPE_NUM grid rows,
        /// in row order, which is the register order GET_PARAMTYPES reads back.
        /// </summary>
        private void SetParamTypes()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest cr = new CommRequest();
            cr.command = (int)ENUM_COMMAND_DAISY10.SET_PARAMTYPES;
            IList<DataUnion> dataUnions = cr.data;

            for (int i = 0; i < DAISY10DataModel.REG_MBR_PARAMTYPE_NUM; i++)
            {
                DataUnion dataUnion = new DataUnion();
                dataUnion.USHORT16_0 = (UInt16)(int)((DataGridViewComboBoxCell)dataGridView.Rows[i].Cells[1]).Value;
                dataUnions.Add(dataUnion);
            }
            
            commService.AddUserRequest(cr);
        }

        private void buttonGetRadioCfg_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetRadioCfg();
        }

        private void GetRadioCfg()
        {
            CommRequest cr = new CommRequest();
            cr.command = (int)ENUM_COMMAND_DAISY10.GET_RADIOCFG;
            // add command to sevice queue
            commService.AddUserRequest(cr);
        }

        private void buttonSetRadioCfg_Click(object sender, EventArgs e)
        {
            SetRadioCfg();
        }

        /// <summary>
        /// Writes the eight radio registers in the order the GET_RADIOCFG reply uses. Each combo
        /// box must have a selection, because a null SelectedValue cannot be unboxed to int.
        /// </summary>
        private void SetRadioCfg()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            CommRequest cr = new CommRequest();
            cr.command = (int)ENUM_COMMAND_DAISY10.SET_RADIOCFG;
            IList<DataUnion> dataUnions = cr.data;

            DataUnion dataUnion;

            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (UInt16)(int)comboBoxRadioSyncWord.SelectedValue;
            dataUnions.Add(dataUnion);

            dataUnion = new DataUnion();
            dataUnion.USHORT16_0= (UInt16)(int)comboBoxRadioAddress.SelectedValue;
            dataUnions.Add(dataUnion);

            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (UInt16)(int)(comboBoxRadioRfFreq.SelectedValue);
            dataUnions.Add(dataUnion);

            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (UInt16)(int)comboBoxRadioRfPower.SelectedValue;
            dataUnions.Add(dataUnion);

            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (UInt16)(int)comboBoxRadioModemSF.SelectedValue;
            dataUnions.Add(dataUnion);

            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (UInt16)(int)comboBoxRadioModemBW.SelectedValue;
            dataUnions.Add(dataUnion);

            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (UInt16)(int)comboBoxRadioModemCR.SelectedValue;
            dataUnions.Add(dataUnion);

            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (UInt16)(int)comboBoxRadioPktPreambleLen.SelectedValue;
            dataUnions.Add(dataUnion);

            commService.AddUserRequest(cr);
        }
    }
}
