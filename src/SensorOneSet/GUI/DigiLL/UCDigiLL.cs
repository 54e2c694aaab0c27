/*
 * Runs the settings panel for one sensor model. The user starts a link, then each button builds a
 * CommRequest from a command code and a list of DataUnion words and queues it on a
 * CommSrviceDigiLL worker thread. Replies come back on that thread through MessageSend,
 * _subthread_MessageSend moves them onto the UI thread, and Message dispatches on the command code
 * to fill the controls. Most Set replies re-queue the matching Get, so the form shows what the
 * device now holds. The decimal count and float byte order from the user-config reply are kept in
 * fields and used to decode later replies; until that reply arrives, the field defaults apply.
 */
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Utils;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;


namespace Com.DrasaRen.SensorOneSet.GUI.DigiLL
{
    public partial class UCDigiLL : UserControl, ICommController
    {
        /// <summary>
        /// One row per calibration point 0..4. Each row holds that point's label, value box, raw-AD
        /// box, Auto button and Manual button, in that order. The calibration-config reply enables
        /// or disables whole rows according to the device's point count.
        /// </summary>
        private Control[][] sensorCalibGroup;
        /// <summary>
        /// Point count from the device's last calibration-config reply. It holds the combo value
        /// code, not a list index, and is compared against the CONST_SENSORCALIB_CALIBPOINTNUM
        /// constants to choose which rows are enabled. It stays 0 until the first such reply.
        /// </summary>
        private int sensorCalibPointNum;
        /// <summary>
        /// One tooltip shared by the user and sensor settings fields. ToolTip_MouseEnter sets its
        /// title and shows it under the hovered control, and ToolTip_MouseLeave hides it again.
        /// </summary>
        private ToolTip toolTip;

        // Import GetFocus function of DLL User32
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr GetFocus();

        //委托方法
        public delegate void MessageHandler(MessageEventArgs e);

        /// <summary>
        /// Setting this property stores the parameters and also rewrites the read-only parameter
        /// summary through setCommParams. Writing the public field below directly stores the value
        /// but leaves the summary text as it was.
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

        /// <summary>
        /// Link settings for the active session. Stop sets this back to null, so each start takes
        /// fresh parameters, either from GlobalData or from the dialog.
        /// </summary>
        public DeviceCommParams deviceCommParams = null;    //通讯参数
        /// <summary>
        /// Worker for the active link. IsRunning tests only this field, and every Get and Set
        /// helper dereferences it. In the code shown, those helpers are reached from click handlers
        /// that check IsRunning first, from RefreshDeviceParams after a start, or from reply
        /// handling in Message.
        /// </summary>
        private CommSrviceDigiLL commService = null;    //通讯服务实例

        /// <summary>
        /// Byte order used to decode every float reply and to encode the floats sent by
        /// ButtonSetSensorConfig_Click. It starts at the word-swapped default and is replaced only
        /// when a user-config reply arrives, so any float decoded before that reply uses the
        /// default order.
        /// </summary>
        private ushort floatByteOrder = DigiLLDataModel.CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIANWORDSWAP;       //默认高低字交换
        /// <summary>
        /// Replaced on each user-config reply. The integer measurement reply divides its reading by
        /// 10 to this power and prints that many decimals. Until the first user-config reply it
        /// stays 0, so readings show as whole numbers.
        /// </summary>
        private ushort decimalPointNumber = 0;        // 当前压力/液位小数点位数 Number of pressure/level decimals

        /// <summary>
        /// Creates the designer controls, registers this control with the shared CommPortManager,
        /// groups the calibration controls by point and configures the tooltip. Combo data binding
        /// is left to the Load event.
        /// </summary>
        public UCDigiLL()
        {
            InitializeComponent();
            // Registration puts this control under the shared port manager. buttonStartComm_Click
            // calls StopAllCommController on that same manager before it opens a link.
            CommPortManager.GetInstance().AddCloseableWindow(this);

            // The row index equals the calibration point index passed to SetSensorCalib: row 0 is
            // point 0 and row 4 is point 4. The enable logic in Message addresses the rows by
            // these indexes.
            sensorCalibGroup = new Control[][]{ new Control[]{ labelSensorCalib0, textBoxSensorCalibValue0, textBoxSensorCalibRawAD0, buttonSensorCalibAuto0 , buttonSensorCalibManual0},
            new Control[]{ labelSensorCalib1, textBoxSensorCalibValue1, textBoxSensorCalibRawAD1, buttonSensorCalibAuto1, buttonSensorCalibManual1},
            new Control[]{ labelSensorCalib2, textBoxSensorCalibValue2, textBoxSensorCalibRawAD2, buttonSensorCalibAuto2, buttonSensorCalibManual2},
            new Control[]{ labelSensorCalib3, textBoxSensorCalibValue3, textBoxSensorCalibRawAD3, buttonSensorCalibAuto3, buttonSensorCalibManual3},
            new Control[]{ labelSensorCalib4, textBoxSensorCalibValue4, textBoxSensorCalibRawAD4, buttonSensorCalibAuto4, buttonSensorCalibManual4}
            };

            // 设置气泡提示属性
            toolTip = new ToolTip();
            // These delays govern automatic display. ToolTip_MouseEnter shows the tip explicitly
            // with its own 3000 ms duration.
            toolTip.AutoPopDelay = 2000;    //提示信息的可见时间   
            toolTip.InitialDelay = 100;     //事件触发多久后出现提示          
            toolTip.ReshowDelay = 100;      //指针从一个控件移向另一个控件时，经过多长时间才显示下一个提示框     
            toolTip.ShowAlways = true;     //是否显示提示框          
            toolTip.IsBalloon = false;      // 设置气泡窗体
            toolTip.BackColor = Color.LightYellow;
            toolTip.ForeColor = Color.LightYellow;
        }

        //通信开始
        private void buttonStartComm_Click(object sender, EventArgs e)
        {
            // Stop all commService
            CommPortManager.GetInstance().StopAllCommController();

            // Parameters selected elsewhere in the application are used once. They are copied here
            // and the shared slot is cleared, so a later start with no new selection falls through
            // to the dialog.
            deviceCommParams = GlobalData.SelectedDeviceCommParams;
            GlobalData.SelectedDeviceCommParams = null;

            // With no preselected device the user is asked. Cancelling returns without creating a
            // worker, although StopAllCommController above has already run.
            if (deviceCommParams == null)
            {
                FormDeviceCommParams fd = new FormDeviceCommParams();
                if (DialogResult.OK == fd.ShowDialog())
                {
                    // Only the dialog path refreshes the parameter summary here; parameters taken
                    // from GlobalData are not passed to setCommParams.
                    deviceCommParams = fd.deviceCommParams;
                    setCommParams();
                }
                else
                {
                    return;
                }
            }

            // A new worker is created on every start. The MessageSend subscription is what routes
            // each device reply back into Message through _subthread_MessageSend.
            commService = new CommSrviceDigiLL(deviceCommParams);
            commService.MessageSend += new BaseCommService.MessageEventHandler(_subthread_MessageSend);

            //在新线程中运行
            Thread thread = new Thread(new ThreadStart(commService.DoWork));

            // The worker thread's UI culture follows the app language index: 0 selects Chinese and
            // any other value English. Resource lookups made on that thread therefore use the same
            // language as the form.
            int curLang = Properties.Settings.Default.LANGUAGE_IDX;
            if (curLang==0)
            {
                thread.CurrentUICulture = new CultureInfo("zh-CN");
            }
            else
            {
                thread.CurrentUICulture = new CultureInfo("en-US");
            }


            thread.Name = "CommServiceDigiLL";
            // The service's DoWork runs on this dedicated thread. The UI thread only queues
            // requests and receives replies through the event.
            thread.Start();

            // Spins the UI thread until the worker reports alive, so the refresh requests queued
            // next are added only after DoWork has begun.
            while (!thread.IsAlive)
            {
            }

            // Queues the initial read of the standard panels, then flips the Start/Stop buttons.
            // The marquee bar marks a live session until Stop switches it back to blocks.
            RefreshDeviceParams();
            buttonStartComm.Enabled = false;
            buttonStopComm.Enabled = true;
            progressBar.Style = ProgressBarStyle.Marquee;
        }

        /// <summary>
        /// Queues nine reads covering manufacturing info, device version, serial tag, serial port,
        /// both measurements, user config, sensor config and zero auto-cut. Each reply lands in
        /// Message on its own, so the panels fill in as replies arrive. The two measurement reads
        /// go through AddCommonRequest and the rest through AddUserRequest. Factory calibration
        /// reads are not part of this set.
        /// </summary>
        private void RefreshDeviceParams()
        {
            GetModInfo();
            GetDeviceInfo();
            GetSN();
            GetUsart();

            GetMSVInt();
            GetMSVFloat();
            GetUserConfig();
            GetSensorConfig();
            GetZeroAutoCut();
        }

        //通信停止
        private void buttonStopComm_Click(object sender, EventArgs e)
        {
            Stop();
        }

        /// <summary>
        /// Binds each combo to its DigiLLDataModel list and leaves most of them blank. It also sets
        /// the buttons for a stopped link and hides the factory group and the manufacturing write
        /// controls.
        /// </summary>
        private void UCDigiLL_Load(object sender, EventArgs e)
        {

            // The combos hold DataItem lists whose Value must be a boxed int. Message sets
            // SelectedValue with (int), and the Set methods read it back with (ushort)(int); that
            // unbox throws for any other type, and a null value is refused first.
            comboBoxUsartProtocol.DataSource = DigiLLDataModel.commProtocol;
            // DisplayMember names the DataItem member shown in the list, and ValueMember names the
            // one returned and matched by SelectedValue.
            comboBoxUsartProtocol.DisplayMember = "Name";
            comboBoxUsartProtocol.ValueMember = "Value";

            comboBoxUsartBaudrate.DataSource = DigiLLDataModel.commBaudrate;
            comboBoxUsartBaudrate.DisplayMember = "Name";
            comboBoxUsartBaudrate.ValueMember = "Value";

            comboBoxUsartDataBits.DataSource = DigiLLDataModel.commDatabits;
            comboBoxUsartDataBits.DisplayMember = "Name";
            comboBoxUsartDataBits.ValueMember = "Value";
            // Index -1 leaves the box blank until a device reply sets SelectedValue. A Set method
            // run while a box is still blank shows the input-error message and sends nothing.
            // Protocol and baud rate are not cleared, so they keep the first item the binding
            // selects.
            comboBoxUsartDataBits.SelectedIndex = -1;

            comboBoxUsartParity.DataSource = DigiLLDataModel.commParity;
            comboBoxUsartParity.DisplayMember = "Name";
            comboBoxUsartParity.ValueMember = "Value";
            comboBoxUsartParity.SelectedIndex = -1;

            comboBoxUsartStopBits.DataSource = DigiLLDataModel.commStopbits;
            comboBoxUsartStopBits.DisplayMember = "Name";
            comboBoxUsartStopBits.ValueMember = "Value";
            comboBoxUsartStopBits.SelectedIndex = -1;

            // The factory combos also start blank. Their Set handlers refuse to send until a Get
            // reply or the user has chosen an entry.
            comboBoxSensorType.DataSource = DigiLLDataModel.factoryConfigSensorType;
            comboBoxSensorType.DisplayMember = "Name";
            comboBoxSensorType.ValueMember = "Value";
            comboBoxSensorType.SelectedIndex = -1;

            comboBoxTempSensor.DataSource = DigiLLDataModel.factoryConfigTempSensor;
            comboBoxTempSensor.DisplayMember = "Name";
            comboBoxTempSensor.ValueMember = "Value";
            comboBoxTempSensor.SelectedIndex = -1;

            comboBoxPWLUnit.DataSource = DigiLLDataModel.userConfigPressureUnit;
            comboBoxPWLUnit.DisplayMember = "Name";
            comboBoxPWLUnit.ValueMember = "Value";
            comboBoxPWLUnit.SelectedIndex = -1;

            comboBoxPWLDecPtNum.DataSource = DigiLLDataModel.userConfigPressureDecimalPointNum;
            comboBoxPWLDecPtNum.DisplayMember = "Name";
            comboBoxPWLDecPtNum.ValueMember = "Value";
            comboBoxPWLDecPtNum.SelectedIndex = -1;

            comboBoxTempUnit.DataSource = DigiLLDataModel.userConfigTempUnit;
            comboBoxTempUnit.DisplayMember = "Name";
            comboBoxTempUnit.ValueMember = "Value";
            comboBoxTempUnit.SelectedIndex = -1;


            comboBoxFloatByteOrder.DataSource = DigiLLDataModel.userConfigFloatByteOrder;
            comboBoxFloatByteOrder.DisplayMember = "Name";
            comboBoxFloatByteOrder.ValueMember = "Value";
            comboBoxFloatByteOrder.SelectedIndex = -1;

            comboBoxZeroAutoCut.DataSource = DigiLLDataModel.userConfigZeroAutoCutRange;
            comboBoxZeroAutoCut.DisplayMember = "Name";
            comboBoxZeroAutoCut.ValueMember = "Value";
            comboBoxZeroAutoCut.SelectedIndex = -1;

            comboBoxSensorCalibPLVPolar.DataSource = DigiLLDataModel.sensorCalibConfigPLVPolar;
            comboBoxSensorCalibPLVPolar.DisplayMember = "Name";
            comboBoxSensorCalibPLVPolar.ValueMember = "Value";
            comboBoxSensorCalibPLVPolar.SelectedIndex = -1;

            comboBoxSensorCalibADCGain.DataSource = DigiLLDataModel.sensorCalibConfigADCGain;
            comboBoxSensorCalibADCGain.DisplayMember = "Name";
            comboBoxSensorCalibADCGain.ValueMember = "Value";
            comboBoxSensorCalibADCGain.SelectedIndex = -1;

            comboBoxSensorCalibADCSpeed.DataSource = DigiLLDataModel.sensorCalibConfigADCSpeed;
            comboBoxSensorCalibADCSpeed.DisplayMember = "Name";
            comboBoxSensorCalibADCSpeed.ValueMember = "Value";
            comboBoxSensorCalibADCSpeed.SelectedIndex = -1;

            comboBoxSensorCalibCalibPointNum.DataSource = DigiLLDataModel.sensorCalibConfigCalibPointNum;
            comboBoxSensorCalibCalibPointNum.DisplayMember = "Name";
            comboBoxSensorCalibCalibPointNum.ValueMember = "Value";
            comboBoxSensorCalibCalibPointNum.SelectedIndex = -1;

            comboBoxSensorCalibFullRange.DataSource = DigiLLDataModel.sensorCalibConfigFullRange;
            comboBoxSensorCalibFullRange.DisplayMember = "Name";
            comboBoxSensorCalibFullRange.ValueMember = "Value";
            comboBoxSensorCalibFullRange.SelectedIndex = -1;

            comboBoxSensorCalibPressureType.DataSource = DigiLLDataModel.sensorCalibConfigPressureType;
            comboBoxSensorCalibPressureType.DisplayMember = "Name";
            comboBoxSensorCalibPressureType.ValueMember = "Value";
            comboBoxSensorCalibPressureType.SelectedIndex = -1;


            // Start enabled with Stop disabled matches the state that Stop leaves behind.
            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            progressBar.Style = ProgressBarStyle.Blocks;

            // Attaches ControlMoveResize to the factory group. The group is then shown and hidden
            // again, so it starts invisible even though it holds the unlock button and the
            // calibration panels.
            ControlMoveResize cmr = new ControlMoveResize(this.groupBoxFactoryConfig, this);
            groupBoxFactoryConfig.Visible = true;
            groupBoxFactoryConfig.Visible = false;


            // Manufacturing fields are read-only in this panel and their Fill and Set buttons are
            // hidden, so SetModInfo cannot be reached from the visible UI in this state.
            textBoxDeviceManuDate.Enabled = false;
            textBoxDeviceManuTime.Enabled = false;
            textBoxDeviceSerNo.Enabled = false;
            buttonFillModInfo.Visible = false;
            buttonSetModInfo.Visible = false;
        }

        /// <summary>
        /// Runs on the worker thread. Invoke blocks that thread until Message has finished on the
        /// UI thread, so replies are handled one at a time and in the order they are raised. Any
        /// exception, whether from Invoke on a disposed control or thrown inside Message, is caught
        /// and dropped here, which ends that reply's handling without a message.
        /// </summary>
        private void _subthread_MessageSend(object sender, MessageEventArgs e)
        {
            try
            {
                MessageHandler d = new MessageHandler(Message);
                this.Invoke(d, new object[] { e });

            }
            catch (Exception err) { }
        }

        /// <summary>
        /// Timestamps the status line and shows the same text in a modal box. It is used for the
        /// manufacturing, serial-port and tag write replies, which need an acknowledgement.
        /// </summary>
        private void SetCurrentStatusAndShowMessage(string message)
        {
            textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
            MessageBox.Show(textBoxCurrentStatus.Text);
        }
        /// <summary>
        /// Timestamps the status line only. Read replies use this form so that periodic or bulk
        /// reads do not open dialogs.
        /// </summary>
        private void SetCurrentStatus(string message)
        {
            textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
        }
        /// <summary>
        /// Runs on the UI thread for every reply. The status box turns red on a non-zero errorCode
        /// and green otherwise, before the per-command handling; commands with no case here change
        /// only that color. Each read case takes values from res.data by fixed position, so a reply
        /// shorter than the highest index used throws, and that exception ends in
        /// _subthread_MessageSend.
        /// </summary>
        public void Message(MessageEventArgs e)
        {
            CommResponse res = e.commRespose;
            ENUM_COMMAND_DigiLL com = (ENUM_COMMAND_DigiLL)res.command;
            if (res.errorCode != 0)
            {
                textBoxCurrentStatus.BackColor = Color.Red;
            }
            else
            {
                textBoxCurrentStatus.BackColor = Color.LightGreen;
            }

            switch (com)
            {
                case ENUM_COMMAND_DigiLL.GET_MSV_INT:

                    if (res.errorCode != 0)
                    {
                        string info = Properties.ResourcesDigiLL.INFO_GET_MSV_INT_FAIL;
                        SetCurrentStatus(info + "\t" + res.errorText);
                    }
                    else
                    {
                        // Word 0 is split by GetUint16Hi8Lo8 into the pressure-type and full-range
                        // codes, and word 1 into the unit and decimal-count codes. Each code is
                        // then looked up below by matching the DataItem value.
                        Byte hi, lo;
                        DataUtils.GetUint16Hi8Lo8((ushort)res.data[0].SHORT16_0, out hi, out lo);
                        Byte unit, decPtNum;
                        DataUtils.GetUint16Hi8Lo8((ushort)res.data[1].SHORT16_0, out unit, out decPtNum);

                        // Each lookup scans the whole list and keeps the last matching name; with
                        // no match, the label keeps its previous text. The decimal count decoded
                        // here is only displayed, because the scaling below uses
                        // decimalPointNumber from the user config.
                        for (int i = 0; i < DigiLLDataModel.sensorCalibConfigPressureType.Count; i++)
                        {
                            DataItem item = (DataItem)(DigiLLDataModel.sensorCalibConfigPressureType[i]);
                            if (item.value == hi)
                            {
                                labelInfoPWLType.Text = item.name;
                            }
                        }
                        for (int i = 0; i < DigiLLDataModel.sensorCalibConfigFullRange.Count; i++)
                        {
                            DataItem item = (DataItem)(DigiLLDataModel.sensorCalibConfigFullRange[i]);
                            if (item.value == lo)
                            {
                                labelInfoPWLRange.Text = item.name;
                            }
                        }
                        for (int i = 0; i < DigiLLDataModel.userConfigPressureUnit.Count; i++)
                        {
                            DataItem item = (DataItem)(DigiLLDataModel.userConfigPressureUnit[i]);
                            if (item.value == unit)
                            {
                                labelInfoPWLUnit.Text = item.name;
                            }
                        }
                        for (int i = 0; i < DigiLLDataModel.userConfigPressureDecimalPointNum.Count; i++)
                        {
                            DataItem item = (DataItem)(DigiLLDataModel.userConfigPressureDecimalPointNum[i]);
                            if (item.value == decPtNum)
                            {
                                labelInfoPWLDecPtNum.Text = item.name;
                            }
                        }

                        // MakeUint32 combines words 2 and 3 into one 32-bit reading, which is cast
                        // through uint to int and then scaled. Example: a combined 12345 with
                        // decimalPointNumber 2 gives p = 100 and the text "123.45" in format F2. A
                        // combined value at or above 2^31 turns negative through the int cast.
                        short rawAD, value;
                        rawAD = res.data[2].SHORT16_0;
                        value = res.data[3].SHORT16_0;
                        int valueUint = (int)((uint)DataUtils.MakeUint32((ushort)rawAD, (ushort)value));
                        float p = (float)Math.Pow(10.0, decimalPointNumber);
                        textBoxMSVPWL.Text = ((float)valueUint / p).ToString("F" + decimalPointNumber.ToString());
                        // Word 4 holds the temperature in hundredths, so 2534 shows as 25.34. The
                        // value -32768 (short.MinValue) is treated as a sensor fault and shown as
                        // the error text instead.
                        short tempADValue = res.data[4].SHORT16_0;
                        if (tempADValue == -32768)
                        {
                            textBoxMSVTemp.Text = Properties.ResourcesDigiLL.INFO_SENSOR_ERROR;
                        }
                        else
                        {
                            textBoxMSVTemp.Text = ((float)tempADValue / 100.0).ToString();
                        }

                        SetCurrentStatus(Properties.ResourcesDigiLL.INFO_GET_MSV_INT_SUCCESS + "\t" + res.errorText);
                    }

                    break;

                case ENUM_COMMAND_DigiLL.GET_MSV_FLOAT:

                    if (res.errorCode != 0)
                    {
                        string info = Properties.ResourcesDigiLL.INFO_GET_MSV_FLOAT_FAIL;
                        SetCurrentStatus(info + "\t" + res.errorText);
                    }
                    else
                    {
                        // Words 1 and 2 each carry one 32-bit float; word 0 is not read here. The
                        // four bytes are passed in the order byte1, byte0, byte3, byte2, and
                        // ConvertByteToFloat then applies floatByteOrder.
                        // ButtonSetSensorConfig_Click writes with the mirror of this mapping.
                        float data = 0.0f;
                        byte[] byteArray = new byte[4] { res.data[1].UBYTE8_1, res.data[1].UBYTE8_0, res.data[1].UBYTE8_3, res.data[1].UBYTE8_2 };
                        data = DataUtils.ConvertByteToFloat(byteArray[0], byteArray[1], byteArray[2], byteArray[3], floatByteOrder);
                        textBoxMSVPWLFloat.Text = data.ToString("F7");

                        byteArray[0] = res.data[2].UBYTE8_1;
                        byteArray[1] = res.data[2].UBYTE8_0;
                        byteArray[2] = res.data[2].UBYTE8_3;
                        byteArray[3] = res.data[2].UBYTE8_2;
                        data = DataUtils.ConvertByteToFloat(byteArray[0], byteArray[1], byteArray[2], byteArray[3], floatByteOrder);
                        textBoxMSVTempFloat.Text = data.ToString();

                        SetCurrentStatus(Properties.ResourcesDigiLL.INFO_GET_MSV_FLOAT_SUCCESS + "\t" + res.errorText);
                    }

                    break;

                case ENUM_COMMAND_DigiLL.GET_USERCONFIG:                                            //设备用户设置读取应答
                    if (res.errorCode != 0)
                    {
                        string str = Properties.ResourcesDigiLL.INFO_GET_USERCONFIG_FAIL;
                        string newStr = str + "\t" + res.errorText;
                        SetCurrentStatus(newStr);
                    }
                    else
                    {
                        // Reply words are: 0 unit, 1 decimal count, 2 temperature unit, 3 float
                        // byte order, 4 warm-up time and 5 async interval, the same order
                        // SetUserConfig writes. Codes go into the combos as boxed int so they
                        // match the DataItem values.
                        short vl;
                        vl = (short)res.data[0].USHORT16_0;
                        this.comboBoxPWLUnit.SelectedValue = (int)vl;
                        int curLang = Properties.Settings.Default.LANGUAGE_IDX;
                        if (curLang == 0)
                        {
                            // The unit-name arrays are indexed by the raw unit code. A code
                            // outside an array's bounds throws, which stops handling of this reply
                            // before the later fields are set.
                            this.labelPWLUnit.Text = DigiLLDataModel.arrayPressureUnitNameCN[vl];
                            this.labelPWLUnit1.Text = DigiLLDataModel.arrayPressureUnitNameCN[vl];
                        }
                        else
                        {
                            this.labelPWLUnit.Text = DigiLLDataModel.arrayPressureUnitNameEN[vl];
                            this.labelPWLUnit1.Text = DigiLLDataModel.arrayPressureUnitNameEN[vl];
                        }

                        vl = (short)res.data[1].USHORT16_0;
                        this.comboBoxPWLDecPtNum.SelectedValue = (int)vl;
                        // Stored for the integer measurement decode; it takes effect from the next
                        // GET_MSV_INT reply.
                        decimalPointNumber = (ushort)vl;

                        vl = (short)res.data[2].USHORT16_0;
                        this.comboBoxTempUnit.SelectedValue = (int)vl;
                        // Any code other than the Celsius and Fahrenheit constants is shown as K.
                        if (vl == DigiLLDataModel.CONST_TEMPUNIT_C)
                        {
                            this.labelTempUnit.Text = "℃";
                            this.labelTempUnit1.Text = "℃";
                        }
                        else
                        if (vl == DigiLLDataModel.CONST_TEMPUNIT_F)
                        {
                            this.labelTempUnit.Text = "℉";
                            this.labelTempUnit1.Text = "℉";
                        }
                        else
                        {
                            this.labelTempUnit.Text = "K";
                            this.labelTempUnit1.Text = "K";
                        }

                        vl = (short)res.data[3].USHORT16_0;
                        this.comboBoxFloatByteOrder.SelectedValue = (int)vl;
                        // From here on, every float reply is decoded with the device's order, and
                        // float writes are encoded with it.
                        floatByteOrder = (ushort)vl;

                        vl = (short)res.data[4].USHORT16_0;
                        // The warm-up time and async interval are cast to ushort before printing,
                        // so values above 32767 show unsigned rather than negative.
                        this.textBoxWUT.Text = ((ushort)vl).ToString();

                        vl = (short)res.data[5].USHORT16_0;
                        this.textBoxAAI.Text = ((ushort)vl).ToString();

                        string str = Properties.ResourcesDigiLL.INFO_GET_USERCONFIG_SUCCESS;
                        string newStr = str + "\t" + res.errorText;
                        SetCurrentStatus(newStr);
                    }
                    break;

                case ENUM_COMMAND_DigiLL.SET_USERCONFIG:
                    if (res.errorCode != 0)
                    {
                        string str = Properties.ResourcesDigiLL.INFO_SET_USERCONFIG_FAIL;
                        string newStr = str + "\t" + res.errorText;
                        MessageBox.Show(newStr);
                        SetCurrentStatus(newStr);
                    }
                    else
                    {
                        string str = Properties.ResourcesDigiLL.INFO_SET_USERCONFIG_SUCCESS;
                        string newStr = str + "\t" + res.errorText;
                        MessageBox.Show(newStr);
                        SetCurrentStatus(newStr);
                    }
                    // Re-read after the write, on success or failure, so the combos and the cached
                    // decimal count and byte order reflect what the device reports.
                    GetUserConfig();
                    break;

                case ENUM_COMMAND_DigiLL.GET_ZAC:
                    if (res.errorCode != 0)
                    {
                        string str = Properties.ResourcesDigiLL.INFO_GET_ZAC_ERROR;
                        string newStr = str + "\t" + res.errorText;
                        SetCurrentStatus(newStr);
                    }
                    else
                    {
                        short vl;
                        vl = (short)res.data[0].USHORT16_0;
                        this.comboBoxZeroAutoCut.SelectedValue = (int)vl;

                        string str = Properties.ResourcesDigiLL.INFO_GET_ZAC_SUCCESS;
                        string newStr = str + "\t" + res.errorText;
                        SetCurrentStatus(newStr);
                    }
                    break;

                case ENUM_COMMAND_DigiLL.SET_ZAC:
                    if (res.errorCode != 0)
                    {
                        string str = Properties.ResourcesDigiLL.INFO_SET_ZAC_ERROR;
                        string newStr = str + "\t" + res.errorText;
                        MessageBox.Show(newStr);
                        SetCurrentStatus(newStr);
                    }
                    else
                    {
                        string str = Properties.ResourcesDigiLL.INFO_SET_ZAC_SUCCESS;
                        string newStr = str + "\t" + res.errorText;
                        MessageBox.Show(newStr);
                        SetCurrentStatus(newStr);
                    }
                    // Re-read so the combo shows the device's stored value whether or not the
                    // write was accepted.
                    GetZeroAutoCut();
                    break;

                case ENUM_COMMAND_DigiLL.SET_ZTRIM:
                    if (res.errorCode != 0)
                    {
                        string str = Properties.ResourcesDigiLL.INFO_SET_ZTRIM_ERROR;
                        string newStr = str + "\t" + res.errorText;
                        MessageBox.Show(newStr);
                        SetCurrentStatus(newStr);
                    }
                    else
                    {
                        string str = Properties.ResourcesDigiLL.INFO_SET_ZTRIM_SUCCESS;
                        string newStr = str + "\t" + res.errorText;
                        MessageBox.Show(newStr);
                        SetCurrentStatus(newStr);
                    }
                    // Zero trim and its reset show the outcome but queue no follow-up read.
                    break;

                case ENUM_COMMAND_DigiLL.SET_ZTRIMRESET:
                    if (res.errorCode != 0)
                    {
                        string str = Properties.ResourcesDigiLL.INFO_SET_ZTRIMRESET_ERROR;
                        string newStr = str + "\t" + res.errorText;
                        MessageBox.Show(newStr);
                        SetCurrentStatus(newStr);
                    }
                    else
                    {
                        string str = Properties.ResourcesDigiLL.INFO_SET_ZTRIMRESET_SUCCESS;
                        string newStr = str + "\t" + res.errorText;
                        MessageBox.Show(newStr);
                        SetCurrentStatus(newStr);

                    }
                    break;

                case ENUM_COMMAND_DigiLL.GET_SENSORCONFIG:
                    if (res.errorCode != 0)
                    {
                        string str = Properties.ResourcesDigiLL.INFO_GET_SENSORCONFIG_FAIL;
                        string newStr = str + "\t" + res.errorText;
                        SetCurrentStatus(newStr);
                    }
                    else
                    {
                        // Four floats in words 0..3: gravity, liquid density, pressure/level
                        // offset and temperature offset. These are the same slots
                        // ButtonSetSensorConfig_Click fills first. Each uses the byte1, byte0,
                        // byte3, byte2 order and the cached floatByteOrder.
                        float data = 0.0f;
                        byte[] byteArray = new byte[4] { res.data[0].UBYTE8_1, res.data[0].UBYTE8_0, res.data[0].UBYTE8_3, res.data[0].UBYTE8_2 };
                        data = DataUtils.ConvertByteToFloat(byteArray[0], byteArray[1], byteArray[2], byteArray[3], floatByteOrder);
                        this.textBoxLocalGravityAcceleration.Text = data.ToString();

                        byteArray[0] = res.data[1].UBYTE8_1;
                        byteArray[1] = res.data[1].UBYTE8_0;
                        byteArray[2] = res.data[1].UBYTE8_3;
                        byteArray[3] = res.data[1].UBYTE8_2;
                        data = DataUtils.ConvertByteToFloat(byteArray[0], byteArray[1], byteArray[2], byteArray[3], floatByteOrder);
                        this.textBoxLiquidDensity.Text = data.ToString();

                        byteArray[0] = res.data[2].UBYTE8_1;
                        byteArray[1] = res.data[2].UBYTE8_0;
                        byteArray[2] = res.data[2].UBYTE8_3;
                        byteArray[3] = res.data[2].UBYTE8_2;
                        data = DataUtils.ConvertByteToFloat(byteArray[0], byteArray[1], byteArray[2], byteArray[3], floatByteOrder);
                        this.textBoxPWLOffset.Text = data.ToString();

                        byteArray[0] = res.data[3].UBYTE8_1;
                        byteArray[1] = res.data[3].UBYTE8_0;
                        byteArray[2] = res.data[3].UBYTE8_3;
                        byteArray[3] = res.data[3].UBYTE8_2;
                        data = DataUtils.ConvertByteToFloat(byteArray[0], byteArray[1], byteArray[2], byteArray[3], floatByteOrder);
                        this.textBoxTempOffset.Text = data.ToString();


                        string str = Properties.ResourcesDigiLL.INFO_GET_SENSORCONFIG_SUCCESS;
                        string newStr = str + "\t" + res.errorText;
                        SetCurrentStatus(newStr);
                    }
                    break;

                case ENUM_COMMAND_DigiLL.SET_SENSORCONFIG:
                    if (res.errorCode != 0)
                    {
                        string str = Properties.ResourcesDigiLL.INFO_SET_SENSORCONFIG_FAIL;
                        string newStr = str + "\t" + res.errorText;
                        MessageBox.Show(newStr);
                        SetCurrentStatus(newStr);
                    }
                    else
                    {
                        string str = Properties.ResourcesDigiLL.INFO_SET_SENSORCONFIG_SUCCESS;
                        string newStr = str + "\t" + res.errorText;
                        MessageBox.Show(newStr);
                        SetCurrentStatus(newStr);
                    }
                    GetSensorConfig();
                    break;

                case ENUM_COMMAND_DigiLL.SET_FACTORYRESET:
                    if (res.errorCode != 0)
                    {
                        string str = Properties.ResourcesDigiLL.INFO_RESETFACTORY_FAIL;
                        string newStr = str + "\t" + res.errorText;
                        MessageBox.Show(newStr);
                        SetCurrentStatus(newStr);
                    }
                    else
                    {
                        string str = Properties.ResourcesDigiLL.INFO_RESETFACTORY_SUCCESS;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    // Both user and sensor settings are re-read after the reply, on success or
                    // failure. This also refreshes the cached byte order and decimal count.
                    GetUserConfig();
                    GetSensorConfig();
                    break;

                case ENUM_COMMAND_DigiLL.SET_SYSTEMRESET:

                    if (res.errorCode != 0)
                    {
                        string stat = Properties.ResourcesDigiLL.INFO_RESETSYSTEM_FAIL;
                        string str = stat + "\t" + res.errorText;

                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    else
                    {
                        string str = Properties.ResourcesDigiLL.INFO_RESETSYSTEM_SUCCESS;
                        MessageBox.Show(str);

                        SetCurrentStatus(str);
                    }
                    // A system reset triggers the same pair of re-reads as a factory reset.
                    GetUserConfig();
                    GetSensorConfig();
                    break;

                case ENUM_COMMAND_DigiLL.GET_DEVICE_NAMEVERSION:                                   //设备类别和型号读取应答

                    if (res.errorCode != 0)
                    {
                        SetCurrentStatus(Properties.Resources.INFO_GET_DEVICE_NAMEVERSION_FAIL + "\t" + res.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Properties.Resources.INFO_GET_DEVICE_NAMEVERSION_OK + "\t" + res.errorText);

                        // rdata has MBR_DEVICE_NAMEVERSION_NUM slots and every reply word is
                        // copied into it, so the reply must not carry more words than that. Only
                        // the first four are used below.
                        short[] rdata = new short[DigiLLDataModel.MBR_DEVICE_NAMEVERSION_NUM];

                        // 准备临时区 prepare the temporary area
                        IList<DataUnion> responseData = res.data;
                        for (int i = 0; i < responseData.Count; i++)
                        {
                            DataUnion du = responseData[i];
                            rdata[i] = du.SHORT16_0;
                        }

                        //设备产品系列               Devie Product Series
                        short productSerie;
                        //设备产品类型               Device Product Type
                        short productType;
                        //主程序版本                 Main Program Version
                        short mainVersion;
                        //幅频法程序版本（0 ～ 255） FSK Program Version
                        short fskVersion;

                        productSerie = rdata[0];
                        productType = rdata[1];
                        mainVersion = rdata[2];
                        fskVersion = rdata[3];

                        string devInfo;

                        // The model name is chosen only when both the series and the type match
                        // the model constants; otherwise the unknown-device text is used. The
                        // version numbers are appended in both cases.
                        if (productSerie == DigiLLDataModel.MODULEINFO_PRODUCT_SERIES)
                        {

                            switch ((UInt16)productType)
                            {
                                case DigiLLDataModel.MODULEINFO_PRODUCT_NUMBER:
                                    {
                                        devInfo = Common.Constant.CONST_DEVICE_DIGIWL;

                                    }
                                    break;
                                default:
                                    {
                                        devInfo = Properties.Resources.INFO_UNKNOWN_DEVICE;
                                    }
                                    break;
                            }

                        }
                        else
                        {
                            devInfo = Properties.Resources.INFO_UNKNOWN_DEVICE;
                        }

                        //设备类型拼接        Device type splicing
                        devInfo += " ";
                        // Each version word prints as its high byte, a dot and its low byte.
                        // Example: 0x0103 (259) prints "1.3", so the text reads like "<name>
                        // Ver1.3 2.0", with word 2 first and word 3 second.
                        devInfo += "Ver";

                        //程序版本拼接                     Program version splicing
                        String sss = string.Format("{0}.{1}", rdata[2] / 256, rdata[2] % 256);
                        devInfo += sss;
                        devInfo += " ";
                        sss = string.Format("{0}.{1}", rdata[3] / 256, rdata[3] % 256);
                        devInfo += sss;

                        textBoxDeviceInfo.Text = devInfo;
                    }
                    break;
                case ENUM_COMMAND_DigiLL.GET_MODINFO:                                   //制造信息读取应答

                    if (res.errorCode != 0)
                    {
                        SetCurrentStatus(Properties.Resources.INFO_GET_MODINFO_FAIL + "\t" + res.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Properties.Resources.INFO_GET_MODINFO_OK + "\t" + res.errorText);

                        // The array has one spare slot beyond MBR_D_MODINFO_NUM, which bounds how
                        // many reply words can be copied.
                        short[] rdata = new short[DigiLLDataModel.MBR_D_MODINFO_NUM + 1];
                        IList<DataUnion> reponseData = res.data;
                        for (int i = 0; i < reponseData.Count; i++)
                        {
                            DataUnion du = reponseData[i];
                            rdata[i] = du.SHORT16_0;
                        }

                        //制造日期                        //Device manufacturing date
                        string s;
                        // Word 0 is the year. Word 1 packs the month in the high byte and the day
                        // in the low byte, the same packing SetModInfo uses. Example: 3103
                        // (0x0C1F) prints month 12, day 31, with no zero padding.
                        s = string.Format("{0}-{1}-{2}", rdata[0], rdata[1] / 256, rdata[1] % 256);
                        textBoxDeviceManuDate.Text = s;

                        //制造时间                         Device manufacturing time
                        s = string.Format("{0}:{1}", rdata[2] / 256, rdata[2] % 256);
                        // Word 2 packs hour and minute the same way, and word 3 is the serial
                        // number, shown unsigned.
                        textBoxDeviceManuTime.Text = s;

                        //设备序列号    //Device serial number
                        textBoxDeviceSerNo.Text = ((ushort)rdata[3]).ToString();
                    }
                    break;
                case ENUM_COMMAND_DigiLL.SET_MODINFO:                                   //制造信息设置应答

                    if (res.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(Properties.Resources.INFO_SET_MODINFO_FAIL + "\t" + res.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(Properties.Resources.INFO_SET_MODINFO_OK + "\t" + res.errorText);
                    }
                    GetModInfo();
                    break;
                case ENUM_COMMAND_DigiLL.GET_USART:                                     //串口参数读取应答

                    if (res.errorCode != 0)
                    {
                        SetCurrentStatus(Properties.Resources.INFO_GET_USART_FAIL + "\t" + res.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Properties.Resources.INFO_GET_USART_OK + "\t" + res.errorText);

                        short[] rdata = new short[DigiLLDataModel.MBR_USART_NUM + 1];

                        // 准备临时区 prepare the temporary area
                        IList<DataUnion> responseData = res.data;
                        // Reply words in order: address, baud code, protocol code, parity, data
                        // bits, stop bits, response delay and active output interval.
                        // buttonSetUsart_Click writes them in the same order.
                        for (int i = 0; i < responseData.Count; i++)
                        {
                            DataUnion du = responseData[i];
                            rdata[i] = du.SHORT16_0;
                        }

                        // The address and the two delays print as signed shorts. The five codes
                        // are set as boxed int so they match the DataItem values in the combos.
                        textBoxUsartAddress.Text = rdata[0].ToString();
                        comboBoxUsartBaudrate.SelectedValue = (int)rdata[1];
                        comboBoxUsartProtocol.SelectedValue = (int)rdata[2];
                        comboBoxUsartParity.SelectedValue = (int)rdata[3];
                        comboBoxUsartDataBits.SelectedValue = (int)rdata[4];
                        comboBoxUsartStopBits.SelectedValue = (int)rdata[5];
                        textBoxUsartResponseDelay.Text = rdata[6].ToString();
                        textBoxUsartActiveOutputInterval.Text = rdata[7].ToString();
                    }
                    break;
                case ENUM_COMMAND_DigiLL.SET_USART:                                     //串口参数设置应答

                    if (res.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(Properties.Resources.INFO_SET_USART_FAIL + "\t" + res.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(Properties.Resources.INFO_SET_USART_OK + "\t" + res.errorText);
                    }
                    // Re-read so the panel shows the port settings the device reports after the
                    // write.
                    GetUsart();
                    break;

                case ENUM_COMMAND_DigiLL.GET_USERTAG:                                           //用户标签信息读取应答

                    if (res.errorCode != 0)
                    {
                        SetCurrentStatus(Properties.Resources.INFO_GET_USERTAG_FAIL + "\t" + res.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Properties.Resources.INFO_GET_USERTAG_OK + "\t" + res.errorText);

                        ushort[] rdata = new ushort[DigiLLDataModel.MBR_USERTAG_NUM + 1];

                        // 准备临时区 prepare the temporary area
                        IList<DataUnion> responseData = res.data;
                        for (int i = 0; i < responseData.Count; i++)
                        {
                            DataUnion du = responseData[i];
                            rdata[i] = (ushort)du.SHORT16_0;
                        }

                        // Four words yield eight characters, high byte first. Example: word 0x4142
                        // gives "AB". Zero bytes become NUL characters in the text.
                        char[] snChar = { (char)(rdata[0] / 256), (char)(rdata[0] % 256), (char)(rdata[1] / 256), (char)(rdata[1] % 256), (char)(rdata[2] / 256), (char)(rdata[2] % 256), (char)(rdata[3] / 256), (char)(rdata[3] % 256) };
                        StringBuilder sb = new System.Text.StringBuilder();
                        sb.Append(snChar);
                        string sn = sb.ToString();

                        textBoxSN.Text = sn;
                    }
                    break;
                case ENUM_COMMAND_DigiLL.SET_USERTAG:                                           //用户标签信息设置应答

                    if (res.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(Properties.Resources.INFO_SET_USERTAG_FAIL + "\t" + res.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(Properties.Resources.INFO_SET_USERTAG_OK + "\t" + res.errorText);
                    }
                    GetSN();
                    break;

                case ENUM_COMMAND_DigiLL.SET_DEBUGENABLE_PASSWORD:                              //解锁调试模式应答

                    if (res.errorCode != 0)
                    {
                        string str = "设置解锁失败" + "\t" + res.errorText;
                        SetCurrentStatus(str);
                    }
                    else
                    {
                        string str = "设置解锁成功" + "\t" + res.errorText;
                        SetCurrentStatus(str);
                    }
                    // After the unlock reply the standard panels are re-read, on success or
                    // failure. The factory panels are not part of RefreshDeviceParams.
                    RefreshDeviceParams();
                    break;

                case ENUM_COMMAND_DigiLL.GET_DEBUG_FLOAT:
                    if (res.errorCode != 0)
                    {
                        string str = "读取调试Float数据失败" + "\t" + res.errorText;
                        SetCurrentStatus(str);
                    }
                    else
                    {
                        // Eight floats in order fill the raw ADC, raw reading, kPa and meter
                        // boxes, the NTC and DS18B20 temperature labels, the averaged ADC box and
                        // the size box. Each float is decoded with the same byte mapping and
                        // cached order as the other float replies.
                        float data = 0.0f;
                        byte[] byteArray = new byte[4] { res.data[0].UBYTE8_1, res.data[0].UBYTE8_0, res.data[0].UBYTE8_3, res.data[0].UBYTE8_2 };
                        data = DataUtils.ConvertByteToFloat(byteArray[0], byteArray[1], byteArray[2], byteArray[3], floatByteOrder);
                        this.textBoxRawPWLAdcValue.Text = data.ToString();

                        byteArray[0] = res.data[1].UBYTE8_1;
                        byteArray[1] = res.data[1].UBYTE8_0;
                        byteArray[2] = res.data[1].UBYTE8_3;
                        byteArray[3] = res.data[1].UBYTE8_2;
                        data = DataUtils.ConvertByteToFloat(byteArray[0], byteArray[1], byteArray[2], byteArray[3], floatByteOrder);
                        this.textBoxRawPWL.Text = data.ToString("F7");

                        byteArray[0] = res.data[2].UBYTE8_1;
                        byteArray[1] = res.data[2].UBYTE8_0;
                        byteArray[2] = res.data[2].UBYTE8_3;
                        byteArray[3] = res.data[2].UBYTE8_2;
                        data = DataUtils.ConvertByteToFloat(byteArray[0], byteArray[1], byteArray[2], byteArray[3], floatByteOrder);
                        this.textBoxRawPWLKPA.Text = data.ToString("F7");

                        byteArray[0] = res.data[3].UBYTE8_1;
                        byteArray[1] = res.data[3].UBYTE8_0;
                        byteArray[2] = res.data[3].UBYTE8_3;
                        byteArray[3] = res.data[3].UBYTE8_2;
                        data = DataUtils.ConvertByteToFloat(byteArray[0], byteArray[1], byteArray[2], byteArray[3], floatByteOrder);
                        this.textBoxRawPWLMeter.Text = data.ToString("F7");

                        byteArray[0] = res.data[4].UBYTE8_1;
                        byteArray[1] = res.data[4].UBYTE8_0;
                        byteArray[2] = res.data[4].UBYTE8_3;
                        byteArray[3] = res.data[4].UBYTE8_2;
                        data = DataUtils.ConvertByteToFloat(byteArray[0], byteArray[1], byteArray[2], byteArray[3], floatByteOrder);
                        this.labelNtcTempC.Text = data.ToString("F2");

                        byteArray[0] = res.data[5].UBYTE8_1;
                        byteArray[1] = res.data[5].UBYTE8_0;
                        byteArray[2] = res.data[5].UBYTE8_3;
                        byteArray[3] = res.data[5].UBYTE8_2;
                        data = DataUtils.ConvertByteToFloat(byteArray[0], byteArray[1], byteArray[2], byteArray[3], floatByteOrder);
                        this.labelDS18B20TempC.Text = data.ToString("F2");

                        byteArray[0] = res.data[6].UBYTE8_1;
                        byteArray[1] = res.data[6].UBYTE8_0;
                        byteArray[2] = res.data[6].UBYTE8_3;
                        byteArray[3] = res.data[6].UBYTE8_2;
                        data = DataUtils.ConvertByteToFloat(byteArray[0], byteArray[1], byteArray[2], byteArray[3], floatByteOrder);
                        this.textBoxRawPWLAdcValueAvg.Text = data.ToString();

                        byteArray[0] = res.data[7].UBYTE8_1;
                        byteArray[1] = res.data[7].UBYTE8_0;
                        byteArray[2] = res.data[7].UBYTE8_3;
                        byteArray[3] = res.data[7].UBYTE8_2;
                        data = DataUtils.ConvertByteToFloat(byteArray[0], byteArray[1], byteArray[2], byteArray[3], floatByteOrder);
                        this.textBoxSize.Text = data.ToString();

                        string str = "读取调试Float数据成功" + "\t" + res.errorText;
                        SetCurrentStatus(str);


                    }
                    break;

                case ENUM_COMMAND_DigiLL.GET_SENSORCALIBCONFIG:
                    if (res.errorCode != 0)
                    {

                        string str = "读取传感器标定配置失败" + "\t" + res.errorText;
                        SetCurrentStatus(str);
                    }
                    else
                    {
                        // Each slot is a full INT32. Slots 0..5 map to polarity, ADC gain, point
                        // count, full range, pressure type and ADC speed, the order
                        // SetSensorCalibConfig writes. Slots 6 and 7 are read into data but not
                        // shown.
                        int data = 0;
                        data = res.data[0].INT32;
                        this.comboBoxSensorCalibPLVPolar.SelectedValue = data;

                        data = res.data[1].INT32;
                        this.comboBoxSensorCalibADCGain.SelectedValue = data;

                        data = res.data[2].INT32;
                        this.comboBoxSensorCalibCalibPointNum.SelectedValue = data;
                        this.sensorCalibPointNum = data;

                        data = res.data[3].INT32;
                        this.comboBoxSensorCalibFullRange.SelectedValue = data;

                        data = res.data[4].INT32;
                        this.comboBoxSensorCalibPressureType.SelectedValue = data;

                        data = res.data[5].INT32;
                        this.comboBoxSensorCalibADCSpeed.SelectedValue = data;

                        data = res.data[6].INT32;

                        data = res.data[7].INT32;

                        string str = "读取传感器标定配置成功" + "\t" + res.errorText;
                        SetCurrentStatus(str);

                        // Rows enabled per point count: 2 points use rows 0 and 4, 3 points use
                        // rows 0, 2 and 4, and 5 points use all rows. Any other count leaves every
                        // row as it was.
                        if (this.sensorCalibPointNum == DigiLLDataModel.CONST_SENSORCALIB_CALIBPOINTNUM_2)  //2点标定
                        {
                            foreach (Control cl in this.sensorCalibGroup[0])
                            {
                                cl.Enabled = true;
                            }
                            foreach (Control cl in this.sensorCalibGroup[1])
                            {
                                cl.Enabled = false;
                            }
                            foreach (Control cl in this.sensorCalibGroup[2])
                            {
                                cl.Enabled = false;
                            }
                            foreach (Control cl in this.sensorCalibGroup[3])
                            {
                                cl.Enabled = false;
                            }
                            foreach (Control cl in this.sensorCalibGroup[4])
                            {
                                cl.Enabled = true;
                            }
                        }

                        if (this.sensorCalibPointNum == DigiLLDataModel.CONST_SENSORCALIB_CALIBPOINTNUM_3)  //3点标定
                        {
                            foreach (Control cl in this.sensorCalibGroup[0])
                            {
                                cl.Enabled = true;
                            }
                            foreach (Control cl in this.sensorCalibGroup[1])
                            {
                                cl.Enabled = false;
                            }
                            foreach (Control cl in this.sensorCalibGroup[2])
                            {
                                cl.Enabled = true;
                            }
                            foreach (Control cl in this.sensorCalibGroup[3])
                            {
                                cl.Enabled = false;
                            }
                            foreach (Control cl in this.sensorCalibGroup[4])
                            {
                                cl.Enabled = true;
                            }
                        }

                        if (this.sensorCalibPointNum == DigiLLDataModel.CONST_SENSORCALIB_CALIBPOINTNUM_5)  //5点标定
                        {
                            foreach (Control cl in this.sensorCalibGroup[0])
                            {
                                cl.Enabled = true;
                            }
                            foreach (Control cl in this.sensorCalibGroup[1])
                            {
                                cl.Enabled = true;
                            }
                            foreach (Control cl in this.sensorCalibGroup[2])
                            {
                                cl.Enabled = true;
                            }
                            foreach (Control cl in this.sensorCalibGroup[3])
                            {
                                cl.Enabled = true;
                            }
                            foreach (Control cl in this.sensorCalibGroup[4])
                            {
                                cl.Enabled = true;
                            }
                        }
                    }
                    break;

                case ENUM_COMMAND_DigiLL.SET_SENSORCALIBCONFIG:
                    if (res.errorCode != 0)
                    {
                        string str = "设置传感器标定配置失败" + "\t" + res.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    else
                    {
                        string str = "设置传感器标定配置成功" + "\t" + res.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    // Re-reads the config, which also re-applies the row enabling for the device's
                    // point count.
                    GetSensorCalibConfig();
                    break;

                case ENUM_COMMAND_DigiLL.GET_SENSORCALIB:
                    if (res.errorCode != 0)
                    {
                        string str = "读取传感器标定失败" + "\t" + res.errorText;
                        SetCurrentStatus(str);
                    }
                    else
                    {
                        // Ten INT32 slots, raw AD then value for each point 0..4. This is the same
                        // pair that SetSensorCalib sends for a single point.
                        int data = 0;
                        data = res.data[0].INT32;
                        this.textBoxSensorCalibRawAD0.Text = data.ToString();
                        data = res.data[1].INT32;
                        this.textBoxSensorCalibValue0.Text = data.ToString();
                        data = res.data[2].INT32;
                        this.textBoxSensorCalibRawAD1.Text = data.ToString();
                        data = res.data[3].INT32;
                        this.textBoxSensorCalibValue1.Text = data.ToString();
                        data = res.data[4].INT32;
                        this.textBoxSensorCalibRawAD2.Text = data.ToString();
                        data = res.data[5].INT32;
                        this.textBoxSensorCalibValue2.Text = data.ToString();
                        data = res.data[6].INT32;
                        this.textBoxSensorCalibRawAD3.Text = data.ToString();
                        data = res.data[7].INT32;
                        this.textBoxSensorCalibValue3.Text = data.ToString();
                        data = res.data[8].INT32;
                        this.textBoxSensorCalibRawAD4.Text = data.ToString();
                        data = res.data[9].INT32;
                        this.textBoxSensorCalibValue4.Text = data.ToString();

                        string str = "读取传感器标定成功" + "\t" + res.errorText;
                        SetCurrentStatus(str);
                    }
                    break;

                case ENUM_COMMAND_DigiLL.SET_SENSORCALIB:
                    if (res.errorCode != 0)
                    {
                        string str = "设置传感器标定失败" + "\t" + res.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    else
                    {
                        string str = "设置传感器标定成功" + "\t" + res.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    // Re-reads all points after a single-point write, so the Auto buttons' raw AD
                    // value becomes visible in the row's raw-AD box.
                    GetSensorCalib();
                    break;

                case ENUM_COMMAND_DigiLL.GET_SENSORTYPE:
                    if (res.errorCode != 0)
                    {
                        SetCurrentStatus("读取传感器类型失败" + "\t" + res.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取传感器类型成功" + "\t" + res.errorText);

                        ushort data = res.data[0].USHORT16_0;
                        // Boxed as int to match the combo's DataItem values.
                        this.comboBoxSensorType.SelectedValue = (int)data;
                    }
                    break;

                case ENUM_COMMAND_DigiLL.SET_SENSORTYPE:
                    if (res.errorCode != 0)
                    {
                        string str = "设置传感器类型失败" + "\t" + res.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    else
                    {
                        string str = "设置传感器类型成功" + "\t" + res.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    GetSensorType();
                    break;
                case ENUM_COMMAND_DigiLL.GET_TEMPSENSOR:
                    if (res.errorCode != 0)
                    {
                        SetCurrentStatus("读取温度传感器失败" + "\t" + res.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取温度传感器成功" + "\t" + res.errorText);

                        ushort data = res.data[0].USHORT16_0;
                        this.comboBoxTempSensor.SelectedValue = (int)data;
                    }
                    break;

                case ENUM_COMMAND_DigiLL.SET_TEMPSENSOR:
                    if (res.errorCode != 0)
                    {
                        string str = "设置温度传感器失败" + "\t" + res.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    else
                    {
                        string str = "设置温度传感器成功" + "\t" + res.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    GetTempSensor();
                    break;
            }

        }

        //
        // 设置 UI 控件显示，根据用户设置的参数
        // Set UI controls display according to user set parameters
        private void setCommParams()
        {
            //设备地址     Device address
            byte address = (byte)deviceCommParams.modbusAddress;
            //串口号       Serial port number
            string port = deviceCommParams.commPort;
            //波特率       Baud rate
            DataItem item = null;
            // Each lookup stops at the first match. With no match, the loop ends with item on the
            // list's last entry and that name is shown. These lookups use the Constant lists, not
            // the DigiLLDataModel lists the device panel binds.
            for (int i = 0; i < Constant.commBaudrate.Count; i++)
            {
                item = (DataItem)Constant.commBaudrate[i];
                if (item.value == deviceCommParams.commBaudrate)
                {
                    break;
                }
            }
            string baudrate = item.name;
            //协议         Agreement
            for (int i = 0; i < Constant.commProtocol.Count; i++)
            {
                item = (DataItem)Constant.commProtocol[i];
                if (item.value == deviceCommParams.commProtocol)
                {
                    break;
                }
            }
            string protocol = item.name;
            //数据位       Data bits
            for (int i = 0; i < Constant.commDatabits.Count; i++)
            {
                item = (DataItem)Constant.commDatabits[i];
                if (item.value == deviceCommParams.commDatabits)
                {
                    break;
                }
            }
            string databits = item.name;
            //校验方式     Check mode
            for (int i = 0; i < Constant.commParity.Count; i++)
            {
                item = (DataItem)Constant.commParity[i];
                if (item.value == (int)deviceCommParams.commParity)
                {
                    break;
                }
            }
            string parity = item.name;
            //停止位       Stop bit
            for (int i = 0; i < Constant.commStopbits.Count; i++)
            {
                item = (DataItem)Constant.commStopbits[i];
                if (item.value == (int)deviceCommParams.commStopbits)
                {
                    break;
                }
            }
            string stopbits = item.name;

            // The address is formatted as a number; the other fields are display names taken from
            // the lists.
            string str = string.Format(Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_DEVICE_COMM_INFO, address, protocol, port, baudrate, databits, parity, stopbits);
            textBoxCommParams.Text = str;
        }

        /// <summary>
        /// The read buttons share one pattern: with no session running they show a message and
        /// stop, otherwise they queue the read. The reply is shown later by Message.
        /// </summary>
        private void buttonGetDeviceInfo_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetDeviceInfo();
        }

        /// <summary>
        /// A read request carries only the command code; its data list stays empty.
        /// </summary>
        private void GetDeviceInfo()
        {

            CommRequest request = new CommRequest();

            request.command = (ushort)ENUM_COMMAND_DigiLL.GET_DEVICE_NAMEVERSION;

            commService.AddUserRequest(request);
        }

        private void buttonGetModInfo_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetModInfo();
        }

        private void GetModInfo()
        {

            CommRequest request = new CommRequest();

            request.command = (ushort)ENUM_COMMAND_DigiLL.GET_MODINFO;

            commService.AddUserRequest(request);
        }

        private void buttonGetUsart_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetUsart();
        }

        private void GetUsart()
        {
            CommRequest request = new CommRequest();

            request.command = (ushort)ENUM_COMMAND_DigiLL.GET_USART;

            commService.AddUserRequest(request);
        }


        /// <summary>
        /// Builds eight words in the order GET_USART replies use. Any failed check shows a message
        /// and returns before queueing, so nothing is sent.
        /// </summary>
        private void buttonSetUsart_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            CommRequest request = new CommRequest();

            request.command = (ushort)ENUM_COMMAND_DigiLL.SET_USART;

            //准备临时区 prepare the temporary area
            IList<DataUnion> commData = request.data;

            //将要往设备写入的值 分别装入到结构体单元 再加入到集合中
            //the value to be written to the device is loaded into the structure unit and added to the collection

            //Modbus地址     Modbus address
            ushort usartValue;
            // The address is parsed as an unsigned 16-bit number. Empty, negative or out-of-range
            // text leads to the input-error message.
            try
            {
                usartValue = ushort.Parse(textBoxUsartAddress.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            DataUnion du1 = new DataUnion();
            du1.USHORT16_0 = usartValue;
            commData.Add(du1);

            // Any blank combo stops the send. Data bits, parity and stop bits start blank after
            // Load until a GET_USART reply fills them.
            if (comboBoxUsartBaudrate.SelectedValue == null || comboBoxUsartProtocol.SelectedValue == null || comboBoxUsartParity.SelectedValue == null || comboBoxUsartDataBits.SelectedValue == null || comboBoxUsartStopBits.SelectedValue == null)
            {
                MessageBox.Show(Properties.Resources.INFO_INPUT_ERROR);
                return;
            }
            //波特率          baud rate
            usartValue = (ushort)(int)comboBoxUsartBaudrate.SelectedValue;
            // SelectedValue is unboxed as int and then narrowed to ushort. The words carry the
            // DataItem codes, not the display names.
            du1 = new DataUnion();
            du1.USHORT16_0 = usartValue;
            commData.Add(du1);

            //协议           Agreement
            usartValue = (ushort)(int)comboBoxUsartProtocol.SelectedValue;
            du1 = new DataUnion();
            du1.USHORT16_0 = usartValue;
            commData.Add(du1);


            //检验方式        Check mode
            usartValue = (ushort)(int)comboBoxUsartParity.SelectedValue;
            du1 = new DataUnion();
            du1.USHORT16_0 = usartValue;
            commData.Add(du1);

            //数据位          Data bits
            usartValue = (ushort)(int)comboBoxUsartDataBits.SelectedValue;
            du1 = new DataUnion();
            du1.USHORT16_0 = usartValue;
            commData.Add(du1);

            //停止位          Stop bit
            usartValue = (ushort)(int)comboBoxUsartStopBits.SelectedValue;
            du1 = new DataUnion();
            du1.USHORT16_0 = usartValue;
            commData.Add(du1);

            //响应延时         Response delay
            try
            {
                usartValue = ushort.Parse(textBoxUsartResponseDelay.Text.Trim());
                // The response delay and the active output interval each accept 0..250; above
                // that, a message specific to the field is shown.
                if (usartValue > 250)
                {
                    MessageBox.Show(Properties.Resources.VALIDATE_RESPONSEDELAY);
                    return;
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Properties.Resources.INFO_INPUT_ERROR);
                return;
            }
            du1 = new DataUnion();
            du1.USHORT16_0 = usartValue;
            commData.Add(du1);

            //主动输出间隔     Active output interval
            try
            {
                usartValue = ushort.Parse(textBoxUsartActiveOutputInterval.Text.Trim());
                if (usartValue > 250)
                {
                    MessageBox.Show(Properties.Resources.VALIDATE_ACTIVEOUTPUTINTERVAL);
                    return;
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Properties.Resources.INFO_INPUT_ERROR);
                return;
            }
            du1 = new DataUnion();
            du1.USHORT16_0 = usartValue;
            commData.Add(du1);

            //发送请求
            commService.AddUserRequest(request);
        }

        private void buttonFillModInfo_Click(object sender, EventArgs e)
        {
            FillModInfo();
        }

        /// <summary>
        /// Prefills the date and time from the local clock and raises the serial number by one.
        /// Empty text starts from 1068, so the result is 1069. Text that is not a ushort resets the
        /// box to 1068 without the increment.
        /// </summary>
        private void FillModInfo()
        {
            //日期时间
            DateTime DT = DateTime.Now;
            // The date is year-month-day and the time hour:minute, without zero padding. These are
            // the forms SetModInfo splits on '-' and ':'.
            this.textBoxDeviceManuDate.Text = string.Format("{0}-{1}-{2}", DT.Year, DT.Month, DT.Day);
            this.textBoxDeviceManuTime.Text = string.Format("{0}:{1}", DT.Hour, DT.Minute);

            string str = this.textBoxDeviceSerNo.Text.Trim();
            if (str.Equals(""))
            {
                this.textBoxDeviceSerNo.Text = "1068";
                str = "1068";
            }

            try
            {
                // ushort.Parse caps the input at 65535, but the increment is done in int, so 65535
                // becomes 65536, which SetModInfo cannot parse as a ushort.
                int iValue = ushort.Parse(str);
                iValue++;
                this.textBoxDeviceSerNo.Text = iValue.ToString();
            }
            catch (Exception err)
            {
                this.textBoxDeviceSerNo.Text = "1068";
                str = "1068";
            }
        }

        private void buttonSetModInfo_Click(object sender, EventArgs e)
        {
            SetModInfo();
        }

        /// <summary>
        /// Sends four words: year, month*256+day, hour*256+minute and serial. It expects the date
        /// and time in the forms FillModInfo writes; the parse calls here are not inside a try
        /// block.
        /// </summary>
        private void SetModInfo()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            CommRequest request = new CommRequest();

            request.command = (ushort)ENUM_COMMAND_DigiLL.SET_MODINFO;

            //准备临时区 prepare the temporary area
            IList<DataUnion> commData = request.data;

            ushort iValue, iValue1, iValue2, iValue3, iValue4;

            //制造日期
            string[] strValue = (this.textBoxDeviceManuDate.Text.Trim()).Split('-');
            iValue = ushort.Parse(strValue[0]);
            iValue1 = ushort.Parse(strValue[1]);
            iValue2 = ushort.Parse(strValue[2]);
            //制造时间
            strValue = (this.textBoxDeviceManuTime.Text.Trim()).Split(':');
            iValue3 = ushort.Parse(strValue[0]);
            iValue4 = ushort.Parse(strValue[1]);


            //文本框输入        text box
            ushort serialNum = ushort.Parse(this.textBoxDeviceSerNo.Text.Trim());

            //将要往设备写入的值 分别装入到结构体单元 再加入到集合中
            //the value to be written to the device is loaded into the structure unit and added to the collection
            DataUnion du = new DataUnion();
            du.USHORT16_0 = iValue;
            commData.Add(du);

            du = new DataUnion();
            // The month, and the hour below, go into the high byte. A part above 255 spills into
            // higher bits, and the ushort cast drops the overflow: 256*256 becomes 0.
            du.USHORT16_0 = (ushort)(iValue1 * 0x100 + iValue2);
            commData.Add(du);

            du = new DataUnion();
            du.USHORT16_0 = (ushort)(iValue3 * 0x100 + iValue4);
            commData.Add(du);

            du = new DataUnion();
            du.USHORT16_0 = serialNum;
            commData.Add(du);

            //发送请求
            commService.AddUserRequest(request);
        }

        /// <summary>
        /// Performs the same refresh as buttonRefreshAllParams_Click, behind the running check.
        /// </summary>
        private void buttonGetChnlParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            RefreshDeviceParams();
        }

        /// <summary>
        /// Ends the session: it asks the worker to stop, restores the stopped button state, and
        /// drops both the parameters and the worker reference. Clearing commService is what makes
        /// IsRunning return false for every later click.
        /// </summary>
        public void Stop()
        {
            if (commService != null)
            {
                // Only a request; this method does not wait for the worker thread to finish.
                commService.RequestStop();
            }

            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;

            deviceCommParams = null;
            this.progressBar.Style = ProgressBarStyle.Blocks;
            commService = null;
        }

        /// <summary>
        /// Returns true whenever a worker reference is held; it does not check the thread or the
        /// port.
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
        /// Asks Win32 for the window with keyboard focus on the calling thread and maps it back to
        /// a WinForms control. A zero handle or a window that is not a WinForms control yields
        /// null.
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
        /// Queues both measurement reads, integer first and then float.
        /// </summary>
        private void buttonGetMSV_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            GetMSVInt();
            GetMSVFloat();
        }

        /// <summary>
        /// The measurement and debug reads go through AddCommonRequest, while the configuration
        /// reads and all writes use AddUserRequest.
        /// </summary>
        private void GetMSVInt()
        {

            CommRequest request = new CommRequest();

            request.command = (ushort)ENUM_COMMAND_DigiLL.GET_MSV_INT;

            commService.AddCommonRequest(request);
        }


        private void GetMSVFloat()
        {

            CommRequest request = new CommRequest();

            request.command = (ushort)ENUM_COMMAND_DigiLL.GET_MSV_FLOAT;

            commService.AddCommonRequest(request);
        }

        private void buttonRefreshAllParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            RefreshDeviceParams();
        }

        /// <summary>
        /// Unlock sends the two fixed password words from DigiLLDataModel, and its reply triggers a
        /// refresh of the standard panels.
        /// </summary>
        private void buttonUnlock_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            SetDebugEnablePassword();
        }

        private void SetDebugEnablePassword()
        {

            CommRequest request = new CommRequest();

            request.command = (ushort)ENUM_COMMAND_DigiLL.SET_DEBUGENABLE_PASSWORD;

            //准备临时区 prepare the temporary area
            IList<DataUnion> commData = request.data;

            //将要往设备写入的值 分别装入到结构体单元 再加入到集合中
            //the value to be written to the device is loaded into the structure unit and added to the collection
            DataUnion du = new DataUnion();
            du.USHORT16_0 = DigiLLDataModel.DEBUGENABLE_PASSWORD1;
            commData.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = DigiLLDataModel.DEBUGENABLE_PASSWORD2;
            commData.Add(du);

            //发送请求
            commService.AddUserRequest(request);
        }

        private void buttonSetUserConfig_Click(object sender, EventArgs e)
        {
            SetUserConfig();
        }

        /// <summary>
        /// Sends eight words in the order GET_USERCONFIG returns them: unit, decimal count,
        /// temperature unit, float byte order, warm-up time and async interval, then two zero
        /// words. The new byte order reaches floatByteOrder only through the follow-up read that
        /// the SET reply triggers.
        /// </summary>
        private void SetUserConfig()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            CommRequest request = new CommRequest();

            request.command = (ushort)ENUM_COMMAND_DigiLL.SET_USERCONFIG;

            //准备临时区 prepare the temporary area
            IList<DataUnion> commData = request.data;


            //将要往设备写入的值 分别装入到结构体单元 再加入到集合中
            //the value to be written to the device is loaded into the structure unit and added to the collection
            DataUnion du;

            // All four combos start blank after Load, so a user config must have been read or
            // chosen before anything can be sent.
            if (comboBoxPWLUnit.SelectedValue == null || comboBoxPWLDecPtNum.SelectedValue == null || comboBoxTempUnit.SelectedValue == null || comboBoxFloatByteOrder.SelectedValue == null)
            {
                MessageBox.Show(Properties.Resources.INFO_INPUT_ERROR);
                return;
            }
            du = new DataUnion();
            du.USHORT16_0 = (ushort)(int)comboBoxPWLUnit.SelectedValue;
            commData.Add(du);


            du = new DataUnion();
            du.USHORT16_0 = (ushort)(int)comboBoxPWLDecPtNum.SelectedValue;
            commData.Add(du);

            du = new DataUnion();
            du.USHORT16_0 = (ushort)(int)comboBoxTempUnit.SelectedValue;
            commData.Add(du);

            du = new DataUnion();
            du.USHORT16_0 = (ushort)(int)comboBoxFloatByteOrder.SelectedValue;
            commData.Add(du);


            // The warm-up time is accepted from 0 up to CONST_WARMUPTIME_MAX. An unparsable value
            // shows the error message, and an out-of-range value shows the range message.
            try
            {
                ushort wut = ushort.Parse(this.textBoxWUT.Text.Trim());
                if (wut > DigiLLDataModel.CONST_WARMUPTIME_MAX)
                {
                    MessageBox.Show(Properties.ResourcesDigiLL.VALIDATE_WUT_RANGE);
                    return;
                }
                du = new DataUnion();
                du.USHORT16_0 = wut;
                commData.Add(du);
            }
            catch (Exception err)
            {
                MessageBox.Show(Properties.ResourcesDigiLL.VALIDATE_WUT_ERROR);
                return;
            }
            try
            {
                ushort aai = ushort.Parse(this.textBoxAAI.Text.Trim());
                // The async interval must lie within CONST_ASYNCACQINTERVAL_MIN..MAX inclusive;
                // anything outside shows the range message and nothing is sent.
                if (aai < DigiLLDataModel.CONST_ASYNCACQINTERVAL_MIN || aai > DigiLLDataModel.CONST_ASYNCACQINTERVAL_MAX)
                {
                    MessageBox.Show(Properties.ResourcesDigiLL.VALIDATE_AAI_RANGE);
                    return;
                }
                du = new DataUnion();
                du.USHORT16_0 = aai;
                commData.Add(du);
            }
            catch (Exception err)
            {
                MessageBox.Show(Properties.ResourcesDigiLL.VALIDATE_AAI_ERROR);
                return;
            }

            // Two zero words follow, making eight words in all.
            du = new DataUnion();
            du.USHORT16_0 = 0;
            commData.Add(du);

            du = new DataUnion();
            du.USHORT16_0 = 0;
            commData.Add(du);

            //发送请求
            commService.AddUserRequest(request);

        }

        private void ButtonGetSN_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetSN();
        }

        private void GetSN()
        {
            CommRequest request = new CommRequest();

            request.command = (ushort)ENUM_COMMAND_DigiLL.GET_USERTAG;

            commService.AddUserRequest(request);
        }

        private void ButtonSetSN_Click(object sender, EventArgs e)
        {
            SetSN();
        }

        /// <summary>
        /// Requires exactly eight characters. Each pair becomes one word with the first character
        /// in the high byte. Each char is cast to byte, so only its low 8 bits are kept: 'A','B'
        /// gives 0x4142, while a character above U+00FF loses its high bits.
        /// </summary>
        private void SetSN()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            short[] arraySN = new short[4];
            String instr = this.textBoxSN.Text;
            if (instr.Length != 8)
            {
                MessageBox.Show(Properties.Resources.VALIDATE_USERTAG_FAIL);
                return;
            }
            char[] snChar = instr.ToCharArray();
            arraySN[0] = (short)((byte)snChar[0] * 256 + (byte)snChar[1]);
            arraySN[1] = (short)((byte)snChar[2] * 256 + (byte)snChar[3]);
            arraySN[2] = (short)((byte)snChar[4] * 256 + (byte)snChar[5]);
            arraySN[3] = (short)((byte)snChar[6] * 256 + (byte)snChar[7]);

            CommRequest request = new CommRequest();

            request.command = (ushort)ENUM_COMMAND_DigiLL.SET_USERTAG;

            //准备临时区 prepare the temporary area
            IList<DataUnion> commData = request.data;


            //将要往设备写入的值 分别装入到结构体单元 再加入到集合中
            //the value to be written to the device is loaded into the structure unit and added to the collection

            DataUnion du;
            // Four words go out in order, matching the four words GET_USERTAG reads back.
            for (int i = 0; i < 4; i++)
            {
                du = new DataUnion();
                du.USHORT16_0 = (ushort)arraySN[i];
                commData.Add(du);
            }

            //发送请求
            commService.AddUserRequest(request);
        }

        private void buttonGetUserConfig_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetUserConfig();
        }

        private void GetUserConfig()
        {
            CommRequest request = new CommRequest();

            request.command = (ushort)ENUM_COMMAND_DigiLL.GET_USERCONFIG;

            commService.AddUserRequest(request);
        }



        private void ButtonGetSensorConfig_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetSensorConfig();
        }

        private void GetSensorConfig()
        {
            CommRequest request = new CommRequest();

            request.command = (ushort)ENUM_COMMAND_DigiLL.GET_SENSORCONFIG;

            commService.AddUserRequest(request);
        }

        /// <summary>
        /// Parses and range-checks four floats before building the request; any failure shows that
        /// field's message and nothing is sent. float.Parse uses the current culture, so the
        /// decimal separator follows the system settings.
        /// </summary>
        private void ButtonSetSensorConfig_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            float gravity;
            float liquidDensity;
            float pwlOffset;
            float tempOffset;

            try
            {
                gravity = float.Parse(this.textBoxLocalGravityAcceleration.Text.Trim());
                // Gravity must lie within CONST_LOCALGRAVITYACC_MIN..MAX. The tooltip quotes this
                // range as fixed text, so a change to the limits also needs a change there.
                if (gravity < DigiLLDataModel.CONST_LOCALGRAVITYACC_MIN || gravity > DigiLLDataModel.CONST_LOCALGRAVITYACC_MAX)
                {
                    MessageBox.Show(Properties.ResourcesDigiLL.VALIDATE_LOCALGRAVITYACCELERATION_RANGE);
                    return;
                }
                gravity = (float)(gravity * 1.0);
            }
            catch (Exception err)
            {
                MessageBox.Show(Properties.ResourcesDigiLL.VALIDATE_LOCALGRAVITYACCELERATION_ERROR);
                return;
            }
            try
            {
                liquidDensity = float.Parse(this.textBoxLiquidDensity.Text.Trim());
                if (liquidDensity < DigiLLDataModel.CONST_LIQUIDDENSITY_MIN || liquidDensity > DigiLLDataModel.CONST_LIQUIDDENSITY_MAX)
                {
                    MessageBox.Show(Properties.ResourcesDigiLL.VALIDATE_LIQUIDDENSITY_RANGE);
                    return;
                }
                liquidDensity = (float)(liquidDensity * 1.0);
            }
            catch (Exception err)
            {
                MessageBox.Show(Properties.ResourcesDigiLL.VALIDATE_LIQUIDDENSITY_ERROR);
                return;
            }
            try
            {
                pwlOffset = float.Parse(this.textBoxPWLOffset.Text.Trim());
                if (pwlOffset < DigiLLDataModel.CONST_PWLOFFSET_MIN || pwlOffset > DigiLLDataModel.CONST_PWLOFFSET_MAX)
                {
                    MessageBox.Show(Properties.ResourcesDigiLL.VALIDATE_PWLOFFSET_RANGE);
                    return;
                }
                pwlOffset = (float)(pwlOffset * 1.0);
            }
            catch (Exception err)
            {
                MessageBox.Show(Properties.ResourcesDigiLL.VALIDATE_PWLOFFSET_ERROR);
                return;
            }
            try
            {
                tempOffset = float.Parse(this.textBoxTempOffset.Text.Trim());
                if (tempOffset < DigiLLDataModel.CONST_TEMPOFFSET_MIN || tempOffset > DigiLLDataModel.CONST_TEMPOFFSET_MAX)
                {
                    MessageBox.Show(Properties.ResourcesDigiLL.VALIDATE_TEMPOFFSET_RANGE);
                    return;
                }
                tempOffset = (float)(tempOffset * 1.0);
            }
            catch (Exception err)
            {
                MessageBox.Show(Properties.ResourcesDigiLL.VALIDATE_TEMPOFFSET_ERROR);
                return;
            }

            // Eight float slots in order: gravity, density, pressure/level offset, temperature
            // offset, then four zeros. GET_SENSORCONFIG reads back the first four of these slots.
            CommRequest request = new CommRequest();

            request.command = (ushort)ENUM_COMMAND_DigiLL.SET_SENSORCONFIG;

            //准备临时区 prepare the temporary area
            IList<DataUnion> commData = request.data;


            //将要往设备写入的值 分别装入到结构体单元 再加入到集合中
            //the value to be written to the device is loaded into the structure unit and added to the collection


            DataUnion data;
            data = new DataUnion();
            // ConvertFloatToByte with the cached byte order gives four bytes, which are placed as
            // byte1, byte0, byte3, byte2. This is the mirror of the mapping used by the float read
            // cases in Message.
            byte[] byteArrayData = DataUtils.ConvertFloatToByte(gravity, floatByteOrder);
            data = new DataUnion();
            data.UBYTE8_1 = byteArrayData[0];
            data.UBYTE8_0 = byteArrayData[1];
            data.UBYTE8_3 = byteArrayData[2];
            data.UBYTE8_2 = byteArrayData[3];
            commData.Add(data);
            byteArrayData = DataUtils.ConvertFloatToByte(liquidDensity, floatByteOrder);
            data = new DataUnion();
            data.UBYTE8_1 = byteArrayData[0];
            data.UBYTE8_0 = byteArrayData[1];
            data.UBYTE8_3 = byteArrayData[2];
            data.UBYTE8_2 = byteArrayData[3];
            commData.Add(data);
            byteArrayData = DataUtils.ConvertFloatToByte(pwlOffset, floatByteOrder);
            data = new DataUnion();
            data.UBYTE8_1 = byteArrayData[0];
            data.UBYTE8_0 = byteArrayData[1];
            data.UBYTE8_3 = byteArrayData[2];
            data.UBYTE8_2 = byteArrayData[3];
            commData.Add(data);
            byteArrayData = DataUtils.ConvertFloatToByte(tempOffset, floatByteOrder);
            data = new DataUnion();
            data.UBYTE8_1 = byteArrayData[0];
            data.UBYTE8_0 = byteArrayData[1];
            data.UBYTE8_3 = byteArrayData[2];
            data.UBYTE8_2 = byteArrayData[3];
            commData.Add(data);

            byteArrayData = DataUtils.ConvertFloatToByte(0, floatByteOrder);
            data = new DataUnion();
            data.UBYTE8_1 = byteArrayData[0];
            data.UBYTE8_0 = byteArrayData[1];
            data.UBYTE8_3 = byteArrayData[2];
            data.UBYTE8_2 = byteArrayData[3];
            commData.Add(data);

            byteArrayData = DataUtils.ConvertFloatToByte(0, floatByteOrder);
            data = new DataUnion();
            data.UBYTE8_1 = byteArrayData[0];
            data.UBYTE8_0 = byteArrayData[1];
            data.UBYTE8_3 = byteArrayData[2];
            data.UBYTE8_2 = byteArrayData[3];
            commData.Add(data);

            byteArrayData = DataUtils.ConvertFloatToByte(0, floatByteOrder);
            data = new DataUnion();
            data.UBYTE8_1 = byteArrayData[0];
            data.UBYTE8_0 = byteArrayData[1];
            data.UBYTE8_3 = byteArrayData[2];
            data.UBYTE8_2 = byteArrayData[3];
            commData.Add(data);

            byteArrayData = DataUtils.ConvertFloatToByte(0, floatByteOrder);

            data = new DataUnion();
            data.UBYTE8_1 = byteArrayData[0];
            data.UBYTE8_0 = byteArrayData[1];
            data.UBYTE8_3 = byteArrayData[2];
            data.UBYTE8_2 = byteArrayData[3];
            commData.Add(data);

            //发送请求
            commService.AddUserRequest(request);
        }

        /// <summary>
        /// Factory reset and system reset each send only when the confirmation dialog returns OK;
        /// any other result sends nothing.
        /// </summary>
        private void ButtonFactoryReset_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            string title = Properties.Resources.DLG_TITLE_CONFIRM;
            String content = Properties.ResourcesDigiLL.INFO_CONFIRM_FACTORYRESET;
            FormConfirm fc = new FormConfirm(title, content);

            if (fc.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            SetFactoryReset();
        }

        private void SetFactoryReset()
        {
            CommRequest request = new CommRequest();

            request.command = (ushort)ENUM_COMMAND_DigiLL.SET_FACTORYRESET;

            //准备临时区 prepare the temporary area
            IList<DataUnion> commData = request.data;


            //将要往设备写入的值 分别装入到结构体单元 再加入到集合中
            //the value to be written to the device is loaded into the structure unit and added to the collection

            DataUnion du = new DataUnion();
            // A single 0xFFFF word goes with the reset command; system reset sends the same word.
            du.USHORT16_0 = 0xFFFF;
            commData.Add(du);

            //发送请求
            commService.AddUserRequest(request);

        }

        private void ButtonSystemReset_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            string title = Properties.Resources.DLG_TITLE_CONFIRM;
            String content = Properties.ResourcesDigiLL.INFO_CONFIRM_SYSTEMRESET;
            FormConfirm fc = new FormConfirm(title, content);

            if (fc.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            SetSystemReset();
        }

        private void SetSystemReset()
        {
            CommRequest request = new CommRequest();

            request.command = (ushort)ENUM_COMMAND_DigiLL.SET_SYSTEMRESET;

            //准备临时区 prepare the temporary area
            IList<DataUnion> commData = request.data;


            //将要往设备写入的值 分别装入到结构体单元 再加入到集合中
            //the value to be written to the device is loaded into the structure unit and added to the collection

            DataUnion du = new DataUnion();
            du.USHORT16_0 = 0xFFFF;
            commData.Add(du);

            //发送请求
            commService.AddUserRequest(request);
        }

        /// <summary>
        /// Queues the debug float read, whose eight values fill the factory panel's raw and
        /// temperature fields.
        /// </summary>
        private void GetDebugFloat()
        {

            CommRequest request = new CommRequest();

            request.command = (ushort)ENUM_COMMAND_DigiLL.GET_DEBUG_FLOAT;

            commService.AddCommonRequest(request);
        }

        private void ButtonGetSensorCalibConfig_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetSensorCalibConfig();
        }

        private void GetSensorCalibConfig()
        {
            CommRequest request = new CommRequest();

            request.command = (ushort)ENUM_COMMAND_DigiLL.GET_SENSORCALIBCONFIG;

            commService.AddUserRequest(request);
        }

        private void ButtonSetSensorCalibConfig_Click(object sender, EventArgs e)
        {
            SetSensorCalibConfig();
        }

        /// <summary>
        /// Sends eight INT32 slots in the order the config reply uses: polarity, ADC gain, point
        /// count, full range, pressure type and ADC speed, then two zeros. Every combo must have a
        /// value, and they all start blank after Load.
        /// </summary>
        private void SetSensorCalibConfig()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            CommRequest request = new CommRequest();

            request.command = (ushort)ENUM_COMMAND_DigiLL.SET_SENSORCALIBCONFIG;

            //准备临时区 prepare the temporary area
            IList<DataUnion> commData = request.data;


            //将要往设备写入的值 分别装入到结构体单元 再加入到集合中
            //the value to be written to the device is loaded into the structure unit and added to the collection

            DataUnion data;
            
            if (this.comboBoxSensorCalibPLVPolar.SelectedValue == null || this.comboBoxSensorCalibADCGain.SelectedValue == null || this.comboBoxSensorCalibCalibPointNum.SelectedValue == null || this.comboBoxSensorCalibFullRange.SelectedValue == null || this.comboBoxSensorCalibPressureType.SelectedValue == null || this.comboBoxSensorCalibADCSpeed.SelectedValue == null)
            {
                MessageBox.Show(Properties.Resources.INFO_INPUT_ERROR);
                return;
            }
            data = new DataUnion();
            // The (ushort) step limits each code to 0..65535 before it is widened to INT32, so a
            // code of -1 would go out as 65535.
            data.INT32 = (ushort)(int)(this.comboBoxSensorCalibPLVPolar.SelectedValue);
            commData.Add(data);

            data = new DataUnion();
            data.INT32 = (ushort)(int)(this.comboBoxSensorCalibADCGain.SelectedValue);
            commData.Add(data);

            data = new DataUnion();
            data.INT32 = (ushort)(int)(this.comboBoxSensorCalibCalibPointNum.SelectedValue);
            commData.Add(data);

            data = new DataUnion();
            data.INT32 = (ushort)(int)(this.comboBoxSensorCalibFullRange.SelectedValue);
            commData.Add(data);

            data = new DataUnion();
            data.INT32 = (ushort)(int)(this.comboBoxSensorCalibPressureType.SelectedValue);
            commData.Add(data);

            data = new DataUnion();
            data.INT32 = (ushort)(int)(this.comboBoxSensorCalibADCSpeed.SelectedValue);
            commData.Add(data);

            data = new DataUnion();
            data.INT32 = 0;
            commData.Add(data);

            data = new DataUnion();
            data.INT32 = 0;
            commData.Add(data);

            //发送请求
            commService.AddUserRequest(request);
        }

        private void GetSensorCalib()
        {
            CommRequest request = new CommRequest();

            request.command = (ushort)ENUM_COMMAND_DigiLL.GET_SENSORCALIB;

            commService.AddUserRequest(request);
        }

        /// <summary>
        /// The Auto buttons parse only the target value and send Int32.MaxValue in the raw AD slot;
        /// the Manual buttons send the typed raw AD instead. Both pass the row's point index to
        /// SetSensorCalib.
        /// </summary>
        private void ButtonSensorCalibAuto0_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            int calibValue;
            

            try
            {
                calibValue = int.Parse(this.textBoxSensorCalibValue0.Text.Trim());
                
            }
            catch (Exception err)
            {
                MessageBox.Show(Properties.ResourcesDigiLL.VALIDATE_CALIBVALUE_ERROR);
                return;
            }

            // Int32.MaxValue (2147483647) in the raw AD slot is the only difference from the
            // Manual handler for this point.
            int rawAD = System.Int32.MaxValue;
            SetSensorCalib(0, rawAD, calibValue);
        }

        private void ButtonSensorCalibAuto1_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            int calibValue;


            try
            {
                calibValue = int.Parse(this.textBoxSensorCalibValue1.Text.Trim());

            }
            catch (Exception err)
            {
                MessageBox.Show(Properties.ResourcesDigiLL.VALIDATE_CALIBVALUE_ERROR);
                return;
            }

            int rawAD = System.Int32.MaxValue;
            SetSensorCalib(1, rawAD, calibValue);
        }

        private void ButtonSensorCalibAuto2_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            int calibValue;
            

            try
            {
                calibValue = int.Parse(this.textBoxSensorCalibValue2.Text.Trim());

            }
            catch (Exception err)
            {
                MessageBox.Show(Properties.ResourcesDigiLL.VALIDATE_CALIBVALUE_ERROR);
                return;
            }

            int rawAD = System.Int32.MaxValue;
            SetSensorCalib(2, rawAD, calibValue);
        }

        private void ButtonSensorCalibAuto3_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            int calibValue;
            

            try
            {
                calibValue = int.Parse(this.textBoxSensorCalibValue3.Text.Trim());

            }
            catch (Exception err)
            {
                MessageBox.Show(Properties.ResourcesDigiLL.VALIDATE_CALIBVALUE_ERROR);
                return;
            }

            int rawAD = System.Int32.MaxValue;
            SetSensorCalib(3, rawAD, calibValue);
        }

        private void ButtonSensorCalibAuto4_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            int calibValue;
            

            try
            {
                calibValue = int.Parse(this.textBoxSensorCalibValue4.Text.Trim());

            }
            catch (Exception err)
            {
                MessageBox.Show(Properties.ResourcesDigiLL.VALIDATE_CALIBVALUE_ERROR);
                return;
            }

            int rawAD = System.Int32.MaxValue;
            SetSensorCalib(4, rawAD, calibValue);
        }

        /// <summary>
        /// Manual entry: both boxes must parse as int, or the calibration-value message is shown
        /// and nothing is sent.
        /// </summary>
        private void ButtonSensorCalibManual0_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            int calibValue;
            int rawAD;

            try
            {
                calibValue = int.Parse(this.textBoxSensorCalibValue0.Text.Trim());
                rawAD = int.Parse(this.textBoxSensorCalibRawAD0.Text.Trim());
            }
            catch (Exception err)
            {
                MessageBox.Show(Properties.ResourcesDigiLL.VALIDATE_CALIBVALUE_ERROR);
                return;
            }

            SetSensorCalib(0, rawAD, calibValue);
        }

        private void ButtonSensorCalibManual1_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            int calibValue;
            int rawAD;

            try
            {
                calibValue = int.Parse(this.textBoxSensorCalibValue1.Text.Trim());
                rawAD = int.Parse(this.textBoxSensorCalibRawAD1.Text.Trim());
            }
            catch (Exception err)
            {
                MessageBox.Show(Properties.ResourcesDigiLL.VALIDATE_CALIBVALUE_ERROR);
                return;
            }

            SetSensorCalib(1, rawAD, calibValue);
        }

        private void ButtonSensorCalibManual2_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            int calibValue;
            int rawAD;

            try
            {
                calibValue = int.Parse(this.textBoxSensorCalibValue2.Text.Trim());
                rawAD = int.Parse(this.textBoxSensorCalibRawAD2.Text.Trim());
            }
            catch (Exception err)
            {
                MessageBox.Show(Properties.ResourcesDigiLL.VALIDATE_CALIBVALUE_ERROR);
                return;
            }

            SetSensorCalib(2, rawAD, calibValue);
        }

        private void ButtonSensorCalibManual3_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            int calibValue;
            int rawAD;

            try
            {
                calibValue = int.Parse(this.textBoxSensorCalibValue3.Text.Trim());
                rawAD = int.Parse(this.textBoxSensorCalibRawAD3.Text.Trim());
            }
            catch (Exception err)
            {
                MessageBox.Show(Properties.ResourcesDigiLL.VALIDATE_CALIBVALUE_ERROR);
                return;
            }

            SetSensorCalib(3, rawAD, calibValue);
        }

        private void ButtonSensorCalibManual4_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            int calibValue;
            int rawAD;

            try
            {
                calibValue = int.Parse(this.textBoxSensorCalibValue4.Text.Trim());
                rawAD = int.Parse(this.textBoxSensorCalibRawAD4.Text.Trim());
            }
            catch (Exception err)
            {
                MessageBox.Show(Properties.ResourcesDigiLL.VALIDATE_CALIBVALUE_ERROR);
                return;
            }

            SetSensorCalib(4, rawAD, calibValue);
        }

        /// <summary>
        /// Sends one calibration point. The point index travels in request.channel, and the data is
        /// two INT32 words, raw AD then value. Example: ButtonSensorCalibAuto2_Click sends channel
        /// 2 with Int32.MaxValue and the typed value.
        /// </summary>
        private void SetSensorCalib(int index, int rawAD, int value)
        {
            CommRequest request = new CommRequest();

            request.command = (ushort)ENUM_COMMAND_DigiLL.SET_SENSORCALIB;

            request.channel = index;
            //准备临时区 prepare the temporary area
            IList<DataUnion> commData = request.data;


            //将要往设备写入的值 分别装入到结构体单元 再加入到集合中
            //the value to be written to the device is loaded into the structure unit and added to the collection

            DataUnion data;
            data = new DataUnion();
            data.INT32 = rawAD;
            commData.Add(data);
            data = new DataUnion();
            data.INT32 = value;
            commData.Add(data);

            //发送请求
            commService.AddUserRequest(request);
        }

        private void ButtonGetSensorCalib_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetSensorCalib();
        }

        /// <summary>
        /// Picks the title and text by the control that raised the event and by the language index,
        /// where 0 selects Chinese and any other value English. A sender not listed here gets an
        /// empty title and text.
        /// </summary>
        private void ToolTip_MouseEnter(object sender, EventArgs e)
        {
            string title = "";
            string content = "";
            int curLang = Properties.Settings.Default.LANGUAGE_IDX;
            if (sender == this.textBoxLocalGravityAcceleration)
            {
                if (curLang == 0)
                    title = "当地重力加速度：";
                else
                    title = "Local Gravity Acceleration:";
                // The range texts are fixed strings. The checks in the Set handlers use the
                // DigiLLDataModel constants, so the two have to be kept in step by hand.
                content = "9.50000～10.00000";
            }
            else if (sender == this.textBoxLiquidDensity)
            {
                if (curLang == 0)
                    title = "液体密度：";
                else
                    title = "Liquid Density:";
                content = "0.50000～2.00000";

            }
            else if (sender == this.textBoxPWLOffset)
            {
                if (curLang == 0)
                    title = "压力/液位偏移值：";
                else
                    title = "Pressure/Level Offset:";
                content = "-10000.000～+10000.000";

            }
            else if (sender == this.textBoxTempOffset)
            {
                if (curLang == 0)
                    title = "温度偏移值：";
                else
                    title = "Temperature Offset:";
                content = "-10.00～+10.00";
            }
            else if (sender == this.comboBoxPWLUnit)
            {
                if (curLang == 0)
                {
                    title = "压力/液位单位";
                    content = "压力/液位数据将自动转换为此单位";
                }
                else
                {
                    title = "Pressure/Level Unit";
                    content = "Pressure/Level value will be automaticlly convert to this unit";
                }
            }
            else if (sender == this.comboBoxPWLDecPtNum)
            {
                if (curLang == 0)
                {
                    title = "压力/液位小数个数";
                    content = "设置后，测量值（整形数据）寄存器中的数据乘以相应的小数点位数得到真实值";
                }
                else
                {
                    title = "Pressure/Level Decimal Point Num";
                    content = "After setting, the data in the measurement value (Integer data) register is multiplied by the corresponding decimal number to get the physical value";
                }
            }
            else if (sender == this.comboBoxTempUnit)
            {
                if (curLang == 0)
                {
                    title = "温度单位";
                    content = "华氏/摄氏";
                }
                else
                {
                    title = "Temperature Unit";
                    content = "Celsius/Fahrenheit";

                }
            }
            else if (sender == this.comboBoxFloatByteOrder)
            {
                if (curLang == 0)
                {
                    title = "Modbus浮点数寄存器字节顺序";
                    content = "Modbus浮点数寄存器的传输字节顺序";
                }
                else
                {
                    title = "Modbus Floating Point Byte Order";
                    content = "Byte order of Modbus floating point register";

                }
            }
            else if (sender == this.textBoxWUT)
            {
                if (curLang == 0)
                {
                    title = "预热时间";
                    content = "数值范围：0-8秒，其中0表示连续测量，1-8表示预热时间\r\n" +
                        "设置为0时，传感器将连续工作，不进入低功耗状态；设置为1-8时，传感器将在接收到测量指令后，进行数据采集，预热时间结束后返回数据";
                }
                else
                {
                    title = "WarmUp Time";
                    content = "Value range: 0-8 Seconds, where 0 indicates continuous measurement, 1-8 indicates warm-up time \r\n" +
                        " When set to 0, the sensor will work continuously, do not enter the low-power state; When set to 1-8, the sensor will collect data after receiving the measurement instruction, and return the data after the end of the warm-up time";

                }
            }
            else if (sender == this.textBoxAAI)
            {
                if (curLang == 0)
                {
                    title = "异步测量周期";
                    content = "数值范围：10-43200秒，表示异步测量周期\r\n" +
                        "异步采集时，用户不必发送测量命令并等待，传感器将以设定的时间周期性工作，工作时间由预热时间确定，采集后自动进入休眠并等待下一个采集周期到来，用户无需等待即可随时读取上一次的数据";
                }
                else
                {
                    title = "Async Acquisition Interval";
                    content = "Value range: 10-43200 Seconds, indicates async acquisition interval \r\n" +
                        " In asynchronous collection, the user does not have to send the measurement command and wait, the sensor will work periodically at the set time, the working time is determined by the warm-up time, and automatically enters sleep after measurement and waits for the next asynchronous collection time arrive, the user can read the last data at any time without waiting";

                }
            }

            toolTip.ToolTipTitle = title;

            // Shows the tip 5 pixels below the control's bottom edge for 3000 ms.
            int deltaY = ((Control)sender).Height + 5;
            toolTip.Show(content, ((Control)sender), 0, deltaY, 3000);


        }
        /// <summary>
        /// Hides the tip that ToolTip_MouseEnter showed for the same control.
        /// </summary>
        private void ToolTip_MouseLeave(object sender, EventArgs e)
        {
            toolTip.Hide((Control)sender);
        }

        private void ButtonGetSensorType_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetSensorType();
        }

        private void GetSensorType()
        {
            CommRequest request = new CommRequest();

            request.command = (ushort)ENUM_COMMAND_DigiLL.GET_SENSORTYPE;

            commService.AddUserRequest(request);
        }

        private void ButtonSetSensorType_Click(object sender, EventArgs e)
        {
            SetSensorType();
        }

        /// <summary>
        /// Sends the chosen sensor-type code as one word; a blank combo stops the send. The reply
        /// re-reads the type.
        /// </summary>
        private void SetSensorType()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            CommRequest request = new CommRequest();

            request.command = (ushort)ENUM_COMMAND_DigiLL.SET_SENSORTYPE;

            //准备临时区 prepare the temporary area
            IList<DataUnion> commData = request.data;


            //将要往设备写入的值 分别装入到结构体单元 再加入到集合中
            //the value to be written to the device is loaded into the structure unit and added to the collection

            DataUnion data;

            if (this.comboBoxSensorType.SelectedValue == null)
            {
                MessageBox.Show(Properties.Resources.INFO_INPUT_ERROR);
                return;
            }
            data = new DataUnion();
            data.USHORT16_0 = (ushort)(int)(this.comboBoxSensorType.SelectedValue);
            commData.Add(data);

            //发送请求
            commService.AddUserRequest(request);
        }

        private void ButtonGetTempSensor_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetTempSensor();
        }

        private void GetTempSensor()
        {
            CommRequest request = new CommRequest();

            request.command = (ushort)ENUM_COMMAND_DigiLL.GET_TEMPSENSOR;

            commService.AddUserRequest(request);
        }

        private void ButtonSetTempSensor_Click(object sender, EventArgs e)
        {
            SetTempSensor();
        }

        /// <summary>
        /// Sends the chosen temperature-sensor code as one word; a blank combo stops the send. The
        /// reply re-reads it.
        /// </summary>
        private void SetTempSensor()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            CommRequest request = new CommRequest();

            request.command = (ushort)ENUM_COMMAND_DigiLL.SET_TEMPSENSOR;

            //准备临时区 prepare the temporary area
            IList<DataUnion> commData = request.data;


            //将要往设备写入的值 分别装入到结构体单元 再加入到集合中
            //the value to be written to the device is loaded into the structure unit and added to the collection

            DataUnion data;

            if (this.comboBoxTempSensor.SelectedValue == null)
            {
                MessageBox.Show(Properties.Resources.INFO_INPUT_ERROR);
                return;
            }
            data = new DataUnion();
            data.USHORT16_0 = (ushort)(int)(this.comboBoxTempSensor.SelectedValue);
            commData.Add(data);

            //发送请求
            commService.AddUserRequest(request);
        }

        private void ButtonGetZeroAutoCut_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetZeroAutoCut();
        }

        private void GetZeroAutoCut()
        {
            CommRequest request = new CommRequest();

            request.command = (ushort)ENUM_COMMAND_DigiLL.GET_ZAC;

            commService.AddUserRequest(request);
        }

        private void ButtonSetZeroAutoCut_Click(object sender, EventArgs e)
        {
            SetZeroAutoCut();
        }

        /// <summary>
        /// Sends the chosen zero auto-cut code as one word. The combo is blank until a GET_ZAC
        /// reply fills it or the user picks an entry.
        /// </summary>
        private void SetZeroAutoCut()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            CommRequest request = new CommRequest();

            request.command = (ushort)ENUM_COMMAND_DigiLL.SET_ZAC;

            //准备临时区 prepare the temporary area
            IList<DataUnion> commData = request.data;


            //将要往设备写入的值 分别装入到结构体单元 再加入到集合中
            //the value to be written to the device is loaded into the structure unit and added to the collection

            DataUnion data;

            if (this.comboBoxZeroAutoCut.SelectedValue == null)
            {
                MessageBox.Show(Properties.Resources.INFO_INPUT_ERROR);
                return;
            }
            data = new DataUnion();
            data.USHORT16_0 = (ushort)(int)(this.comboBoxZeroAutoCut.SelectedValue);
            commData.Add(data);

            //发送请求
            commService.AddUserRequest(request);
        }

        /// <summary>
        /// Zero trim is sent without a confirmation dialog, and its reply queues no follow-up read.
        /// </summary>
        private void ButtonZeroTrim_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            CommRequest request = new CommRequest();

            request.command = (ushort)ENUM_COMMAND_DigiLL.SET_ZTRIM;

            //准备临时区 prepare the temporary area
            IList<DataUnion> commData = request.data;


            //将要往设备写入的值 分别装入到结构体单元 再加入到集合中
            //the value to be written to the device is loaded into the structure unit and added to the collection

            DataUnion data;

            data = new DataUnion();
            // Zero trim sends CONST_ZEROTRIMRAWADOFFSET_SET, while ButtonZeroTrimReset_Click sends
            // CONST_ZEROTRIMRAWADOFFSET_UNSET.
            data.USHORT16_0 = DigiLLDataModel.CONST_ZEROTRIMRAWADOFFSET_SET;
            commData.Add(data);

            //发送请求
            commService.AddUserRequest(request);
        }

        private void ButtonZeroTrimReset_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            CommRequest request = new CommRequest();

            request.command = (ushort)ENUM_COMMAND_DigiLL.SET_ZTRIMRESET;

            //准备临时区 prepare the temporary area
            IList<DataUnion> commData = request.data;


            //将要往设备写入的值 分别装入到结构体单元 再加入到集合中
            //the value to be written to the device is loaded into the structure unit and added to the collection

            DataUnion data;

            data = new DataUnion();
            data.USHORT16_0 = DigiLLDataModel.CONST_ZEROTRIMRAWADOFFSET_UNSET;
            commData.Add(data);

            //发送请求
            commService.AddUserRequest(request);
        }
    }
}
