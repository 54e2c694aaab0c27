/*
 * Lets a user drive one sensor over a serial link from a Windows Forms panel. Button handlers
 * build CommRequest objects that hold a command code and a list of 16-bit DataUnion registers,
 * then queue them on a CommSrviceMT10RA running on its own worker thread. Each finished command
 * comes back through the MessageSend event, is marshalled onto the UI thread with Invoke, and
 * reaches Message, which switches on the command and decodes the registers into controls. Most
 * write responses at once queue the matching read, so the panel shows what the device reports
 * rather than what was typed. Requests need communication to be started first, because IsRunning
 * only checks whether commService is set. IsSpinProcessed limits the analog-output calibration
 * spinners to one write per round trip.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties;

namespace Com.DrasaRen.SensorOneSet.GUI.MT10RA
{
    /// <summary>
    /// MT10RA功能模块
    /// </summary>
    public partial class UCMT10RA : UserControl, ICommController
    {
        /// <summary>
        /// 获取当前拥有焦点的窗口句柄
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetFocus", CharSet = CharSet.Auto)]
        internal static extern IntPtr GetFocus();

        /// <summary>
        /// 主线程处理子线程消息的委托
        /// </summary>
        public delegate void MessageHandler(MessageEventArgs e);

        /// <summary>
        /// 设备通讯参数属性
        /// </summary>
        public DeviceCommParams DeviceCommParams
        {
            // Returns the same object as the public deviceCommParams field; the property and the
            // field are two ways to reach one value.
            get
            {
                return deviceCommParams;
            }

            // Assigning through the property also rebuilds the summary text, which assigning the
            // field directly does not do.
            set
            {
                deviceCommParams = value;
                // setCommParams reads members of deviceCommParams without a null check, so a null
                // value passed to this setter fails inside it.
                setCommParams();
            }
        }

        /// <summary>
        /// The eight analog-output calibration spinners, in the order VLOT, VHIT, VLOM, VHIM, ILOT,
        /// IHIT, ILOM, IHIM. The GET_DACCALIB handler writes response register i into element i, so
        /// this order must match the register order the device returns.
        /// </summary>
        NumericUpDown[] arrayNudDacCalib;
        /// <summary>
        /// The five segment-boundary text boxes of the user calibration table. Boundaries are sent
        /// and received as register values scaled by 100, one register per box.
        /// </summary>
        TextBox[] arrayEpCalibSeg;
        /// <summary>
        /// Four rows of four coefficient boxes, one row between each pair of neighbouring
        /// boundaries. Each coefficient is a 32-bit float carried in two registers, so the whole
        /// table spans 32 registers.
        /// </summary>
        TextBox[][] arrayEpCalibSegCoff;

        /// <summary>
        /// 通讯参数
        /// </summary>
        public DeviceCommParams deviceCommParams = null;

        /// <summary>
        /// 通讯服务
        /// </summary>
        private CommSrviceMT10RA commService = null;

        /// <summary>
        /// EC温度补偿后结果的单位
        /// </summary>
        private int ecUnit = MT10RADataModel.ECUNIT_US_CM;
        /// <summary>
        /// Display units for salinity and TDS, cycled by clicking their unit labels. They change
        /// only how the next measurement response is formatted; nothing is sent to the device.
        /// </summary>
        private int saltUnit = MT10RADataModel.SALTUNIT_MG_L;
        private int tdsUnit = MT10RADataModel.TDSUNIT_MG_L;

        /// <summary>
        /// 该标记用输出环回校准数据
        /// 1、窗口初始化时，控件的数值置为0。此时必须避免触发事件进行设置
        /// 2、故此时数值发生变化是由界面初始化造成，必须避免设置命令被发送
        /// </summary>
        private bool IsSpinProcessed = true;

        /// <summary>
        /// 构造函数
        /// </summary>
        public UCMT10RA()
        {
            // Creates the designer controls. The lookup arrays used by Message are not filled
            // until the Load event, so responses must not be handled before Load has run.
            InitializeComponent();

            // Registers this control with the shared port manager so it can be stopped when
            // another panel starts communication through StopAllCommController.
            CommPortManager.GetInstance().AddCloseableWindow(this);
        }

        /// <summary>
        /// 点击开始通讯按钮，开启相关线程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonStartComm_Click(object sender, EventArgs e)
        {
            //先禁用掉其他TAB的Button，防止被两个界面同时启动
            CommPortManager.GetInstance().StopAllCommController();

            //提取通讯参数
            deviceCommParams = GlobalData.SelectedDeviceCommParams;
            // The selected parameters are consumed once: the global slot is cleared so a later
            // start falls through to the dialog unless something refills it.
            GlobalData.SelectedDeviceCommParams = null;

            //这个时候认为通讯参数，应该是有数据的
            if (deviceCommParams == null)
            {
                // With no preselected parameters, the user is asked for them; cancelling leaves
                // the panel stopped, with no service or thread created.
                FormDeviceCommParams form = new FormDeviceCommParams();
                if (DialogResult.OK == form.ShowDialog())
                {
                    deviceCommParams = form.deviceCommParams;
                    // Only this path refreshes the parameter summary text here; parameters taken
                    // from GlobalData keep whatever summary was shown before.
                    setCommParams();
                }
                else
                {
                    // Leaves commService unchanged, so IsRunning still reports whatever state the
                    // panel was in before the click.
                    return;
                }
            }

            IsSpinProcessed = true;
            //子线程
            commService = new CommSrviceMT10RA(deviceCommParams);
            //注册事件
            commService.MessageSend += new CommSrviceMT10RA.MessageEventHandler(_subthread_MessageSend);
            // The service was created and its MessageSend event hooked before the thread exists,
            // so no response raised by DoWork can be missed. The thread runs DoWork until
            // RequestStop is called from Stop.
            Thread thread = new Thread(
                new ThreadStart(commService.DoWork));
            //多语言资源信息，要与主窗体同步
            int language = Com.DrasaRen.SensorOneSet.Properties.Settings.Default.LANGUAGE_IDX;
            // The worker thread gets the same UI culture as the main window, so resource strings
            // it builds (such as errorText) come out in the chosen language: index 0 selects
            // zh-CN, any other index en-US.
            if (language == 0)
            {
                thread.CurrentUICulture = new CultureInfo("zh-CN");
            }
            else
            {
                thread.CurrentUICulture = new CultureInfo("en-US");
            }
            thread.Name = "CommServiceMT10RA";
            thread.Start();
            // Spins until the worker thread reports alive, so that the first requests queued by
            // RefreshDeviceParams below are queued on a running service.
            while (!thread.IsAlive)
                ;

            // Queues the initial set of reads; their results arrive later, one at a time, through
            // Message.
            RefreshDeviceParams();

            // Swaps the button states so the panel cannot start a second service while this one
            // runs; Stop reverses them.
            buttonStartComm.Enabled = false;
            buttonStopComm.Enabled = true;

            // A marquee bar shows that communication is running; Stop returns it to the block
            // style.
            progressBar.Style = ProgressBarStyle.Marquee;
        }

        private void RefreshDeviceParams()
        {
            // Queues the reads for identity, serial settings, one measurement, soil settings and
            // both halves of the user calibration table. Each Get method only enqueues a request,
            // so this returns at once and the controls fill in as responses arrive.
            GetModInfo();
            GetDeviceInfo();

            GetUsart();

            // Measurement reads go to the service through AddCommonRequest, while the other reads
            // here use AddUserRequest.
            GetMSV();

            GetSoilType();

            // Boundaries and coefficients are read with two separate commands; both are needed for
            // the table panel to be complete.
            GetEpsilonCalibSeg();
            GetEpsilonCalibSegCoff();

        }


        /// <summary>
        /// 点击“结束通讯”按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonStopComm_Click(object sender, EventArgs e)
        {
            // Stop is also public through ICommController, so the same teardown runs when the port
            // manager stops this panel.
            Stop();
        }

        /// <summary>
        /// 窗体创建时的初始化工作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UCMT10RA_Load(object sender, EventArgs e)
        {
            // Each combo box is bound to a list from MT10RADataModel, showing Name and holding
            // Value. Response handlers select by the device's register value through
            // SelectedValue, and the set methods cast SelectedValue back to int.
            comboBoxUsartProtocol.DataSource = MT10RADataModel.commProtocol;
            comboBoxUsartProtocol.DisplayMember = "Name";
            comboBoxUsartProtocol.ValueMember = "Value";

            comboBoxUsartBaudrate.DataSource = MT10RADataModel.commBaudrate;
            comboBoxUsartBaudrate.DisplayMember = "Name";
            comboBoxUsartBaudrate.ValueMember = "Value";

            comboBoxUsartDataBits.DataSource = MT10RADataModel.commDatabits;
            comboBoxUsartDataBits.DisplayMember = "Name";
            comboBoxUsartDataBits.ValueMember = "Value";
            // SelectedIndex -1 leaves the box blank until a device read selects the matching
            // value, so the panel shows no guess before real data arrives.
            comboBoxUsartDataBits.SelectedIndex = -1;

            comboBoxUsartParity.DataSource = MT10RADataModel.commParity;
            comboBoxUsartParity.DisplayMember = "Name";
            comboBoxUsartParity.ValueMember = "Value";
            comboBoxUsartParity.SelectedIndex = -1;

            comboBoxUsartStopBits.DataSource = MT10RADataModel.commStopbits;
            comboBoxUsartStopBits.DisplayMember = "Name";
            comboBoxUsartStopBits.ValueMember = "Value";
            comboBoxUsartStopBits.SelectedIndex = -1;

            comboBoxSensorType.DataSource = MT10RADataModel.sensorType;
            comboBoxSensorType.DisplayMember = "Name";
            comboBoxSensorType.ValueMember = "Value";
            comboBoxSensorType.SelectedIndex = -1;

            comboBoxOutputType.DataSource = MT10RADataModel.outputType;
            comboBoxOutputType.DisplayMember = "Name";
            comboBoxOutputType.ValueMember = "Value";
            comboBoxOutputType.SelectedIndex = -1;

            comboBoxECUpperRange.DataSource = MT10RADataModel.ecUpperRange;
            comboBoxECUpperRange.DisplayMember = "Name";
            comboBoxECUpperRange.ValueMember = "Value";
            comboBoxECUpperRange.SelectedIndex = -1;

            comboBoxMSUpperRange.DataSource = MT10RADataModel.msUpperRange;
            comboBoxMSUpperRange.DisplayMember = "Name";
            comboBoxMSUpperRange.ValueMember = "Value";
            comboBoxMSUpperRange.SelectedIndex = -1;

            comboBoxVwcEcCompensate.DataSource = MT10RADataModel.ecVwcEcCompensate;
            comboBoxVwcEcCompensate.DisplayMember = "Name";
            comboBoxVwcEcCompensate.ValueMember = "Value";
            comboBoxVwcEcCompensate.SelectedIndex = -1;

            comboBoxTempSensorSel.DataSource = MT10RADataModel.tempSensorSel;
            comboBoxTempSensorSel.DisplayMember = "Name";
            comboBoxTempSensorSel.ValueMember = "Value";
            comboBoxTempSensorSel.SelectedIndex = -1;

            comboBoxAQParam0.DataSource = MT10RADataModel.aqParam0;
            comboBoxAQParam0.DisplayMember = "Name";
            comboBoxAQParam0.ValueMember = "Value";
            comboBoxAQParam0.SelectedIndex = -1;

            comboBoxAQParam1.DataSource = MT10RADataModel.aqParam1;
            comboBoxAQParam1.DisplayMember = "Name";
            comboBoxAQParam1.ValueMember = "Value";
            comboBoxAQParam1.SelectedIndex = -1;

            comboBoxSoilType.DataSource = MT10RADataModel.soilType;
            comboBoxSoilType.DisplayMember = "Name";
            comboBoxSoilType.ValueMember = "Value";
            // Soil type is the one box that starts on its first entry rather than blank.
            comboBoxSoilType.SelectedIndex = 0;

            comboBoxTempUnit.DataSource = MT10RADataModel.tempUnit;
            comboBoxTempUnit.DisplayMember = "Name";
            comboBoxTempUnit.ValueMember = "Value";
            comboBoxTempUnit.SelectedIndex = -1;

            comboBoxECMeasMethod.DataSource = MT10RADataModel.ecMeasMethod;
            comboBoxECMeasMethod.DisplayMember = "Name";
            comboBoxECMeasMethod.ValueMember = "Value";
            comboBoxECMeasMethod.SelectedIndex = -1;

            // Start enabled and stop disabled matches the stopped state, where commService is
            // still null.
            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;

            progressBar.Style = ProgressBarStyle.Blocks;

            // The group is made visible and then, below, hidden again; the ControlMoveResize
            // objects are not kept in any field.
            ControlMoveResize control = new ControlMoveResize(this.groupBoxFactoryConfig, this);
            this.groupBoxFactoryConfig.Visible = true;

            control = new ControlMoveResize(this.groupBoxVWCUDF, this);
            this.groupBoxVWCUDF.Visible = true;

            // The factory configuration group stays hidden after load, while the user calibration
            // group remains visible.
            this.groupBoxFactoryConfig.Visible = false;

            //不允许手工输入日期，使这三个控件无效
            this.textBoxDeviceManuDate.Enabled = false;
            this.textBoxDeviceManuTime.Enabled = false;
            this.textBoxDeviceSerNo.Enabled = false;

            //没有用到
            this.buttonFillModInfo.Visible = false;
            //去掉厂商信息功能
            this.buttonSetModInfo.Visible = false;

            // Spinners stay disabled until a GET_OUTPUTTYPE response enables the voltage set or
            // the current set, so calibration cannot be changed before the output type is known.
            arrayNudDacCalib = new NumericUpDown[]{
                    nudVLOT, nudVHIT, nudVLOM, nudVHIM
                    ,nudILOT, nudIHIT, nudILOM, nudIHIM};
            for (int i = 0; i < arrayNudDacCalib.Length; i++)
            {
                arrayNudDacCalib[i].Enabled = false;
            }

            // Array order is boundary order: SetEpsilonCalibSeg requires each box to hold a larger
            // value than the one before it.
            arrayEpCalibSeg = new TextBox[]{textBoxEpsilonCalibSeg0, textBoxEpsilonCalibSeg1
                , textBoxEpsilonCalibSeg2, textBoxEpsilonCalibSeg3
                , textBoxEpsilonCalibSeg4};

            // Rows are listed in the order the device sends the coefficients, so row i, column j
            // holds register pair (i * 4 + j). The read handler and SetEpsilonCalibSegCoff both
            // depend on this layout.
            arrayEpCalibSegCoff = new TextBox[][]{
                new TextBox[]
                    {textBoxEpCalibSeg01Coff0, textBoxEpCalibSeg01Coff1
                        , textBoxEpCalibSeg01Coff2, textBoxEpCalibSeg01Coff3},
                new TextBox[]
                    {textBoxEpCalibSeg12Coff0, textBoxEpCalibSeg12Coff1
                        , textBoxEpCalibSeg12Coff2, textBoxEpCalibSeg12Coff3},
                    new TextBox[]
                    {textBoxEpCalibSeg23Coff0, textBoxEpCalibSeg23Coff1
                        , textBoxEpCalibSeg23Coff2, textBoxEpCalibSeg23Coff3},
                  new TextBox[]
                    {textBoxEpCalibSeg34Coff0, textBoxEpCalibSeg34Coff1
                        , textBoxEpCalibSeg34Coff2,textBoxEpCalibSeg34Coff3}
            };
        }

        /// <summary>
        /// 响应通讯子线程中发送过来的Delegate
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">事件参数</param>
        private void _subthread_MessageSend(object sender, MessageEventArgs e)
        {
            // Runs on the worker thread when the service raises MessageSend.
            try
            {
                MessageHandler ssdel = new MessageHandler(Message);
                // Invoke blocks the worker until Message has finished on the UI thread, so
                // responses are shown one at a time in the order they were raised. Any exception
                // from Invoke or from Message is caught and discarded here.
                this.Invoke(ssdel, new object[] { e });
            }
            catch (Exception)
            {
            }
        }

        void SetCurrentStatusAndShowMessage(string message)
        {
            // Prefixes the message with the current local time in the default format, then shows
            // the same stamped text in a modal box.
            this.textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
            MessageBox.Show(this.textBoxCurrentStatus.Text);
        }

        void SetCurrentStatus(string message)
        {
            // Same status line as above without a message box; used for reads, so polling results
            // do not interrupt the user.
            this.textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
        }

        /// <summary>
        /// 每个命令完成后，都由子线程发送到主线程，根据
        /// 命令反映的信息，更新主界面
        /// </summary>
        /// <param name="e">命令返回结果的数据包</param>
        public void Message(MessageEventArgs e)
        {
            // Runs on the UI thread for every finished command. The response's command code
            // selects one case; reads decode commResponse.data register by register into controls,
            // and most writes report the result and then queue the matching read. Commands with no
            // case here are ignored apart from the status colour below.
            CommResponse commResponse = e.commRespose;

            ENUM_COMMAND_MT10RA command = (ENUM_COMMAND_MT10RA)commResponse.command;
            // The status box turns red for any failed command and green for any successful one,
            // before the case-specific handling below, so its colour always reflects the latest
            // response.
            if (commResponse.errorCode != 0)
            {
                textBoxCurrentStatus.BackColor = Color.Red;
            }
            else
            {
                textBoxCurrentStatus.BackColor = Color.LightGreen;
            }

            switch (command)
            {
                case ENUM_COMMAND_MT10RA.GET_MEASVALUE:
                    if (commResponse.errorCode != 0)
                    {
                        string msg = Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_FAIL");
                        SetCurrentStatus(msg + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        // Registers are signed, scaled by 100: a raw value of -550 shows as -5.5
                        // and 2534 as 25.34.
                        short sValue = commResponse.data[0].SHORT16_0;
                        textBoxMSVTemp.Text = "" + (sValue / 100.0);

                        sValue = commResponse.data[1].SHORT16_0;
                        // Volumetric water content uses the same ×100 scaling, for example 3521
                        // shows as 35.21.
                        textBoxVWC.Text = "" + (sValue / 100.0);

                        sValue = commResponse.data[2].SHORT16_0;
                        // EC arrives as an integer in uS/cm. With the default unit, 1234 shows as
                        // "1234"; after one label click (dS/m) the same value is divided by 1000
                        // and shows as "1.234".
                        float ec1 = sValue;
                        if (ecUnit == MT10RADataModel.ECUNIT_US_CM)
                        {
                            textBoxECTempCalibed.Text = ec1.ToString("0");
                            this.labelECUnit.Text = "uS/cm";
                        }
                        if (ecUnit == MT10RADataModel.ECUNIT_DS_M)
                        {
                            // Both dS/m and mS/cm divide by 1000, so they show the same number and
                            // differ only in the unit label.
                            ec1 = ec1 / 1000;
                            textBoxECTempCalibed.Text = ec1.ToString("0.000");
                            this.labelECUnit.Text = "dS/m";
                        }
                        if (ecUnit == MT10RADataModel.ECUNIT_MS_CM)
                        {
                            ec1 = ec1 / 1000;
                            textBoxECTempCalibed.Text = ec1.ToString("0.000");
                            this.labelECUnit.Text = "mS/cm";
                        }

                        sValue = commResponse.data[3].SHORT16_0;
                        // Salinity arrives as an integer in mg/L; each unit branch picks a format
                        // and label, and only ppt divides by 1000, for example 850 shows as
                        // "0.850".
                        float salt = sValue;
                        if (saltUnit == MT10RADataModel.SALTUNIT_MG_L)
                        {
                            textBoxSalt.Text = salt.ToString("0");
                            this.labelSaltUnit.Text = "mg/L";
                        }
                        if (saltUnit == MT10RADataModel.SALTUNIT_PPM)
                        {
                            // The ppm branch keeps the raw number and formats it with three
                            // decimals, so 850 shows as "850.000".
                            textBoxSalt.Text = salt.ToString("0.000");
                            this.labelSaltUnit.Text = "ppm";
                        }
                        if (saltUnit == MT10RADataModel.SALTUNIT_PPT)
                        {
                            // Dividing after converting to float keeps the fraction; 1250 becomes
                            // 1.25 and is shown as "1.250".
                            salt = salt / 1000;
                            textBoxSalt.Text = salt.ToString("0.000");
                            this.labelSaltUnit.Text = "ppt";
                        }

                        sValue = commResponse.data[4].SHORT16_0;
                        // Writes the raw number first; the unit branches below then overwrite it
                        // with the formatted value whenever tdsUnit matches one of the compared
                        // constants.
                        textBoxTDS.Text = "" + (sValue);
                        float TDS = sValue;
                        if (tdsUnit == MT10RADataModel.SALTUNIT_MG_L)
                        {
                            textBoxTDS.Text = TDS.ToString("0");
                            this.labelTDSUnit.Text = "mg/L";
                        }
                        if (tdsUnit == MT10RADataModel.SALTUNIT_PPM)
                        {
                            textBoxTDS.Text = TDS.ToString("0.000");
                            this.labelTDSUnit.Text = "ppm";
                        }
                        if (tdsUnit == MT10RADataModel.SALTUNIT_PPT)
                        {
                            TDS = TDS / 1000;
                            textBoxTDS.Text = TDS.ToString("0.000");
                            this.labelTDSUnit.Text = "ppt";
                        }

                        sValue = commResponse.data[5].SHORT16_0;
                        // Permittivity uses the ×100 scaling, so 2150 shows as 21.5. Register 6 is
                        // not shown by this panel.
                        textBoxEpsilon.Text = "" + (sValue / 100.0);

                        //原始AD值
                        sValue = commResponse.data[7].SHORT16_0;
                        // The raw AD value is shown unscaled and signed, as the register holds it.
                        textBoxRawADC.Text = "" + (sValue);

                        // The status text is set only after every field has been filled.
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_OK") + "\t" + commResponse.errorText);
                    }
                    break;

                case ENUM_COMMAND_MT10RA.GET_SOILTYPE:
                    if (commResponse.errorCode != 0)
                    {
                        string msg = ResourcesMT10RA.ResourceManager.GetString("GET_SOILTYPE_FAIL");
                        string title = msg + "\t" + commResponse.errorText;
                        SetCurrentStatus(title);
                    }
                    else
                    {
                        // Soil settings come back as six unsigned registers in the same order
                        // SetSoilType sends them: soil type, temperature unit, EC temperature
                        // coefficient, salinity coefficient, TDS coefficient and EC measurement
                        // method.
                        ushort sValue = commResponse.data[0].USHORT16_0;
                        this.comboBoxSoilType.SelectedValue = (int)sValue;

                        sValue = commResponse.data[1].USHORT16_0;
                        this.comboBoxTempUnit.SelectedValue = (int)sValue;
                        // The temperature label is chosen from this register: the Celsius constant
                        // gives ℃, and every other value gives ℉.
                        if (sValue == MT10RADataModel.CONST_TEMPUNIT_C)
                        {
                            this.labelTempUnit.Text = "℃";
                        }
                        else
                        {
                            this.labelTempUnit.Text = "℉";
                        }
                        sValue = commResponse.data[2].USHORT16_0;
                        // The EC temperature coefficient is stored ×10, so register 20 shows as 2;
                        // SetSoilType multiplies by 10 before sending.
                        textBoxECTempCoff.Text = "" + (sValue / 10.0);

                        sValue = commResponse.data[3].USHORT16_0;
                        // Salinity and TDS coefficients are stored ×100, so register 55 shows as
                        // 0.55; SetSoilType multiplies by 100 before sending.
                        textBoxSaltCoff.Text = "" + (sValue / 100.0);

                        sValue = commResponse.data[4].USHORT16_0;
                        textBoxTdsCoff.Text = "" + (sValue / 100.0);

                        sValue = commResponse.data[5].USHORT16_0;
                        // Selecting by value leaves the box showing nothing if the device returns
                        // a value not in the bound list.
                        this.comboBoxECMeasMethod.SelectedValue = (int)sValue;

                        string msg2 = ResourcesMT10RA.ResourceManager.GetString("GET_SOILTYPE_OK");
                        string title2 = msg2 + "\t" + commResponse.errorText;
                        SetCurrentStatus(title2);
                    }
                    break;

                case ENUM_COMMAND_MT10RA.SET_SOILTYPE:
                    if (commResponse.errorCode != 0)
                    {
                        string msg = ResourcesMT10RA.ResourceManager.GetString("SET_SOILTYPE_FAIL");
                        string title = msg + "\t" + commResponse.errorText;
                        MessageBox.Show(title);
                        SetCurrentStatus(title);
                    }
                    else
                    {
                        string msg = ResourcesMT10RA.ResourceManager.GetString("SET_SOILTYPE_OK");
                        string title = msg + "\t" + commResponse.errorText;
                        MessageBox.Show(title);
                        SetCurrentStatus(title);
                    }

                    // The soil settings are read back whether the write failed or succeeded, so
                    // the boxes show what the device now holds rather than what was typed.
                    GetSoilType();

                    break;

                case ENUM_COMMAND_MT10RA.GET_TEMPCALIB:
                    if (commResponse.errorCode != 0)
                    {
                        string title = "读取温度校准失败" + "\t" + commResponse.errorText;
                        SetCurrentStatus(title);
                    }
                    else
                    {
                        float cff;
                        short sValue = commResponse.data[0].SHORT16_0;
                        // The temperature calibration is a signed register ×100, so -150 shows as
                        // "-1.50".
                        cff = (float)(sValue / 100.0);
                        textBoxTempCalib.Text = "" + cff.ToString("0.00");
                        string title = "读取温度校准成功" + "\t" + commResponse.errorText;
                        SetCurrentStatus(title);
                    }
                    break;

                case ENUM_COMMAND_MT10RA.SET_TEMPCALIB:
                    if (commResponse.errorCode != 0)
                    {
                        string title = "设置温度校准失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(title);
                        SetCurrentStatus(title);
                    }
                    else
                    {
                        string title = "设置温度校准成功" + "\t" + commResponse.errorText;
                        MessageBox.Show(title);
                        SetCurrentStatus(title);
                    }

                    // Re-reading after the write replaces the typed offset with the stored one.
                    GetTempCalib();

                    break;

                case ENUM_COMMAND_MT10RA.GET_AQPARAMTYPE:
                    if (commResponse.errorCode != 0)
                    {
                        string title = "读取土壤类型失败" + "\t" + commResponse.errorText;
                        SetCurrentStatus(title);
                    }
                    else
                    {
                        ushort sValue = commResponse.data[0].USHORT16_0;

                        // The two output parameters are selected by register value, in the order
                        // SetAQParamType sends them.
                        comboBoxAQParam0.SelectedValue = (int)sValue;

                        sValue = commResponse.data[1].USHORT16_0;

                        comboBoxAQParam1.SelectedValue = (int)sValue;

                        string title = "读取输出配置成功" + "\t" + commResponse.errorText;
                        SetCurrentStatus(title);
                    }
                    break;

                case ENUM_COMMAND_MT10RA.SET_AQPARAMTYPE:
                    if (commResponse.errorCode != 0)
                    {
                        string title = "设置输出配置失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(title);
                        SetCurrentStatus(title);
                    }
                    else
                    {
                        string title = "设置输出配置成功" + "\t" + commResponse.errorText;
                        MessageBox.Show(title);
                        SetCurrentStatus(title);
                    }

                    GetAQParamType();

                    break;

                case ENUM_COMMAND_MT10RA.GET_EPCALIBSEG:
                    if (commResponse.errorCode != 0)
                    {
                        string msg = ResourcesMT10RA.ResourceManager.GetString("GET_EPCALIBSEG_FAIL");
                        string title = msg + "\t" + commResponse.errorText;
                        SetCurrentStatus(title);
                    }
                    else
                    {
                        string msg = ResourcesMT10RA.ResourceManager.GetString("GET_EPCALIBSEG_OK");
                        string title = msg + "\t" + commResponse.errorText;
                        SetCurrentStatus(title);

                        // When the keep box is checked, the table on screen is left untouched and
                        // a notice is shown instead, so values typed but not yet written are not
                        // lost to a read.
                        if (!checkBoxKeepCoffs.Checked)
                        {
                            for (int i = 0; i < commResponse.data.Count; i++)
                            {
                                ushort rawSeg = commResponse.data[i].USHORT16_0;
                                // Each boundary is an unsigned register ×100; 1250 shows as 12.5.
                                // Register i fills boundary box i, so the response must carry no
                                // more than five registers.
                                float seg = (float)(rawSeg / 100.0);
                                arrayEpCalibSeg[i].Text = "" + seg.ToString();
                            }
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show(
                                ResourcesMT10RA.ResourceManager.GetString("UDF_TABLEDATA_LOCKED"));
                        }
                    }
                    break;

                case ENUM_COMMAND_MT10RA.SET_EPCALIBSEG:
                    if (commResponse.errorCode != 0)
                    {
                        string msg = ResourcesMT10RA.ResourceManager.GetString("SET_EPCALIBSEG_FAIL");
                        string title = msg + "\t" + commResponse.errorText;
                        MessageBox.Show(title);
                        SetCurrentStatus(title);
                    }
                    else
                    {
                        string msg = ResourcesMT10RA.ResourceManager.GetString("SET_EPCALIBSEG_OK");
                        string title = msg + "\t" + commResponse.errorText;
                        MessageBox.Show(title);
                        SetCurrentStatus(title);
                    }

                    // Writing boundaries re-reads both boundaries and coefficients, so a single
                    // table write leads to two reads.
                    GetEpsilonCalibSeg();
                    GetEpsilonCalibSegCoff();

                    break;

                case ENUM_COMMAND_MT10RA.GET_EPCALIBSEGCOFF:
                    if (commResponse.errorCode != 0)
                    {
                        string msg = ResourcesMT10RA.ResourceManager.GetString("GET_EPCALIBSEGCOFF_FAIL");
                        string title = msg + "\t" + commResponse.errorText;
                        SetCurrentStatus(title);
                    }
                    else
                    {
                        string msg = ResourcesMT10RA.ResourceManager.GetString("GET_EPCALIBSEGCOFF_OK");
                        string title = msg + "\t" + commResponse.errorText;
                        SetCurrentStatus(title);

                        if (!checkBoxKeepCoffs.Checked)
                        {
                            // Steps through the response two registers at a time; each pair
                            // rebuilds one 32-bit float.
                            for (int i = 0; i < commResponse.data.Count; i += 2)
                            {
                                // The first register supplies the float's two low bytes and the
                                // second register its two high bytes, the same split
                                // SetEpsilonCalibSegCoff uses when sending.
                                Common.DataUnion du = new DataUnion();
                                du.UBYTE8_0 = commResponse.data[i + 0].UBYTE8_0;
                                du.UBYTE8_1 = commResponse.data[i + 0].UBYTE8_1;
                                du.UBYTE8_2 = commResponse.data[i + 1].UBYTE8_0;
                                du.UBYTE8_3 = commResponse.data[i + 1].UBYTE8_1;

                                // Register index i maps to row i / 8 and column (i % 8) / 2, since
                                // each row holds four floats of two registers each. For i = 22:
                                // row 2, column 3.
                                TextBox textBox = arrayEpCalibSegCoff[i / 8][(i % 8) / 2];
                                textBox.Text = "" + du.Float0;
                            }
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show(
                                ResourcesMT10RA.ResourceManager.GetString("UDF_TABLEDATA_LOCKED"));
                        }
                    }
                    break;

                case ENUM_COMMAND_MT10RA.SET_EPCALIBSEGCOFF:
                    if (commResponse.errorCode != 0)
                    {
                        string msg = ResourcesMT10RA.ResourceManager.GetString("SET_EPCALIBSEGCOFF_FAIL");
                        string title = msg + "\t" + commResponse.errorText;
                        MessageBox.Show(title);
                        SetCurrentStatus(title);
                    }
                    else
                    {
                        string msg = ResourcesMT10RA.ResourceManager.GetString("SET_EPCALIBSEGCOFF_OK");
                        string title = msg + "\t" + commResponse.errorText;
                        MessageBox.Show(title);
                        SetCurrentStatus(title);
                    }

                    GetEpsilonCalibSeg();
                    GetEpsilonCalibSegCoff();

                    break;

                case ENUM_COMMAND_MT10RA.GET_ENGCALIBAIR:
                    if (commResponse.errorCode != 0)
                    {
                        string title = "读取空气标定失败" + "\t" + commResponse.errorText;
                        SetCurrentStatus(title);
                    }
                    else
                    {
                        ushort sValue = commResponse.data[0].USHORT16_0;

                        textBoxCalibAir.Text = "" + sValue;

                        // A stored air calibration outside the FACTORY_AD_AIR_LOW to
                        // FACTORY_AD_AIR_HIGH range is shown on a yellow background; a value in
                        // range restores white.
                        if (sValue > MT10RADataModel.FACTORY_AD_AIR_HIGH
                            || sValue < MT10RADataModel.FACTORY_AD_AIR_LOW)
                        {
                            textBoxCalibAir.BackColor = Color.Yellow;
                        }
                        else
                        {
                            textBoxCalibAir.BackColor = Color.White;
                        }

                        string title = "读取空气标定成功" + "\t" + commResponse.errorText;
                        SetCurrentStatus(title);
                    }
                    break;

                case ENUM_COMMAND_MT10RA.SET_ENGCALIBAIR:
                    if (commResponse.errorCode != 0)
                    {
                        string title = "设置空气标定失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(title);
                        SetCurrentStatus(title);
                    }
                    else
                    {
                        string title = "设置空气标定成功" + "\t" + commResponse.errorText;
                        MessageBox.Show(title);
                        SetCurrentStatus(title);
                    }

                    GetCalibAir();

                    break;

                case ENUM_COMMAND_MT10RA.GET_ENGCALIBWATER:
                    if (commResponse.errorCode != 0)
                    {
                        string title = "读取纯水标定失败" + "\t" + commResponse.errorText;
                        SetCurrentStatus(title);
                    }
                    else
                    {
                        ushort sValue = commResponse.data[0].USHORT16_0;

                        textBoxCalibWater.Text = "" + sValue;

                        // Same check for the pure-water calibration, against the
                        // FACTORY_AD_WATER_LOW and FACTORY_AD_WATER_HIGH limits.
                        if (sValue > MT10RADataModel.FACTORY_AD_WATER_HIGH
                            || sValue < MT10RADataModel.FACTORY_AD_WATER_LOW)
                        {
                            textBoxCalibWater.BackColor = Color.Yellow;
                        }
                        else
                        {
                            textBoxCalibWater.BackColor = Color.White;
                        }

                        string title = "读取纯水标定成功" + "\t" + commResponse.errorText;
                        SetCurrentStatus(title);
                    }
                    break;

                case ENUM_COMMAND_MT10RA.SET_ENGCALIBWATER:
                    if (commResponse.errorCode != 0)
                    {
                        string title = "设置纯水标定失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(title);
                        SetCurrentStatus(title);
                    }
                    else
                    {
                        string title = "设置纯水标定成功" + "\t" + commResponse.errorText;
                        MessageBox.Show(title);
                        SetCurrentStatus(title);

                    }

                    GetCalibWater();

                    break;

                case ENUM_COMMAND_MT10RA.GET_SENSORTYPE:
                    if (commResponse.errorCode != 0)
                    {
                        string title = "读取传感器类型失败" + "\t" + commResponse.errorText;
                        SetCurrentStatus(title);
                    }
                    else
                    {
                        string title = "读取传感器类型成功" + "\t" + commResponse.errorText;
                        SetCurrentStatus(title);

                        ushort sValue = commResponse.data[0].USHORT16_0;

                        this.comboBoxSensorType.SelectedValue = (int)sValue;
                    }
                    break;

                case ENUM_COMMAND_MT10RA.SET_SENSORTYPE:
                    if (commResponse.errorCode != 0)
                    {
                        string title = "设置传感器类型失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(title);
                        SetCurrentStatus(title);
                    }
                    else
                    {
                        string title = "设置传感器类型成功" + "\t" + commResponse.errorText;
                        MessageBox.Show(title);
                        SetCurrentStatus(title);
                    }

                    GetSensorType();

                    break;

                case ENUM_COMMAND_MT10RA.GET_OUTPUTTYPE:
                    if (commResponse.errorCode != 0)
                    {
                        string title = "读取输出类型失败" + "\t" + commResponse.errorText;
                        SetCurrentStatus(title);
                    }
                    else
                    {
                        string title = "读取输出类型成功" + "\t" + commResponse.errorText;
                        SetCurrentStatus(title);

                        // The register is widened to int so it compares directly with the
                        // CONST_OUTPUTTYPE values and matches the int values bound to the combo
                        // box.
                        int sValue = commResponse.data[0].USHORT16_0;

                        this.comboBoxOutputType.SelectedValue = sValue;

                        // Voltage output types, with or without RS485, enable only the four
                        // voltage spinners.
                        if (sValue == MT10RADataModel.CONST_OUTPUTTYPE_U
                            || sValue == MT10RADataModel.CONST_OUTPUTTYPE_U_RS485)
                        {
                            nudVLOT.Enabled = true;
                            nudVHIT.Enabled = true;
                            nudVLOM.Enabled = true;
                            nudVHIM.Enabled = true;

                            nudILOT.Enabled = false;
                            nudIHIT.Enabled = false;
                            nudILOM.Enabled = false;
                            nudIHIM.Enabled = false;
                        }

                        // Current output types enable only the four current spinners.
                        if (sValue == MT10RADataModel.CONST_OUTPUTTYPE_I
                            || sValue == MT10RADataModel.CONST_OUTPUTTYPE_I_RS485)
                        {
                            nudVLOT.Enabled = false;
                            nudVHIT.Enabled = false;
                            nudVLOM.Enabled = false;
                            nudVHIM.Enabled = false;

                            nudILOT.Enabled = true;
                            nudIHIT.Enabled = true;
                            nudILOM.Enabled = true;
                            nudIHIM.Enabled = true;
                        }

                        // Pure RS485 output disables all eight spinners. An output type matching
                        // none of these checks leaves the spinners as they were.
                        if (sValue == MT10RADataModel.CONST_OUTPUTTYPE_RS485)
                        {
                            nudVLOT.Enabled = false;
                            nudVHIT.Enabled = false;
                            nudVLOM.Enabled = false;
                            nudVHIM.Enabled = false;

                            nudILOT.Enabled = false;
                            nudIHIT.Enabled = false;
                            nudILOM.Enabled = false;
                            nudIHIM.Enabled = false;
                        }
                    }
                    break;

                case ENUM_COMMAND_MT10RA.SET_OUTPUTTYPE:
                    if (commResponse.errorCode != 0)
                    {
                        string title = "设置输出类型失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(title);
                        SetCurrentStatus(title);
                    }
                    else
                    {
                        string title = "设置输出类型成功" + "\t" + commResponse.errorText;
                        MessageBox.Show(title);
                        SetCurrentStatus(title);
                    }

                    // The output type is read back, which also updates which spinners are enabled.
                    GetOutputType();

                    break;

                case ENUM_COMMAND_MT10RA.GET_MSUPPERRANGE:
                    if (commResponse.errorCode != 0)
                    {
                        string title = "读取最大含水量失败" + "\t" + commResponse.errorText;
                        SetCurrentStatus(title);
                    }
                    else
                    {
                        string title = "读取最大含水量成功" + "\t" + commResponse.errorText;
                        SetCurrentStatus(title);

                        ushort sValue = commResponse.data[0].USHORT16_0;

                        // Selecting by value leaves the box blank if the device reports a value
                        // not in the bound list.
                        this.comboBoxMSUpperRange.SelectedValue = (int)sValue;
                    }
                    break;

                case ENUM_COMMAND_MT10RA.SET_MSUPPERRANGE:
                    if (commResponse.errorCode != 0)
                    {
                        string title = "设置最大含水量失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(title);
                        SetCurrentStatus(title);
                    }
                    else
                    {
                        string title = "设置最大含水量成功" + "\t" + commResponse.errorText;
                        MessageBox.Show(title);
                        SetCurrentStatus(title);
                    }

                    break;

                case ENUM_COMMAND_MT10RA.GET_ECUPPERRANGE:
                    if (commResponse.errorCode != 0)
                    {
                        string title = "读取最大电导率失败" + "\t" + commResponse.errorText;
                        SetCurrentStatus(title);
                    }
                    else
                    {
                        string title = "读取最大电导率成功" + "\t" + commResponse.errorText;
                        SetCurrentStatus(title);

                        ushort sValue = commResponse.data[0].USHORT16_0;

                        this.comboBoxECUpperRange.SelectedValue = (int)sValue;
                    }
                    break;

                case ENUM_COMMAND_MT10RA.SET_ECUPPERRANGE:
                    if (commResponse.errorCode != 0)
                    {
                        string title = "设置最大电导率失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(title);
                        SetCurrentStatus(title);
                    }
                    else
                    {
                        string title = "设置最大电导率成功" + "\t" + commResponse.errorText;
                        MessageBox.Show(title);
                        SetCurrentStatus(title);
                    }

                    GetECUpperRange();

                    break;

                case ENUM_COMMAND_MT10RA.GET_VWCECCOMPENSATE:
                    if (commResponse.errorCode != 0)
                    {
                        string title = "读取水分电导率补偿失败" + "\t" + commResponse.errorText;
                        SetCurrentStatus(title);
                    }
                    else
                    {
                        string title = "读取水分电导率补偿成功" + "\t" + commResponse.errorText;
                        SetCurrentStatus(title);

                        ushort sValue = commResponse.data[0].USHORT16_0;

                        this.comboBoxVwcEcCompensate.SelectedValue = (int)sValue;
                    }
                    break;

                case ENUM_COMMAND_MT10RA.SET_VWCECCOMPENSATE:
                    if (commResponse.errorCode != 0)
                    {
                        string title = "设置水分电导率补偿失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(title);
                        SetCurrentStatus(title);
                    }
                    else
                    {
                        string title = "设置水分电导率补偿成功" + "\t" + commResponse.errorText;
                        MessageBox.Show(title);
                        SetCurrentStatus(title);
                    }

                    GetVwcEcCompensate();

                    break;

                case ENUM_COMMAND_MT10RA.GET_TEMPSENSORSEL:
                    if (commResponse.errorCode != 0)
                    {
                        string title = "读取温度传感器选择失败" + "\t" + commResponse.errorText;
                        SetCurrentStatus(title);
                    }
                    else
                    {
                        string title = "读取温度传感器选择成功" + "\t" + commResponse.errorText;
                        SetCurrentStatus(title);

                        ushort sValue = commResponse.data[0].USHORT16_0;

                        this.comboBoxTempSensorSel.SelectedValue = (int)sValue;
                    }
                    break;

                case ENUM_COMMAND_MT10RA.SET_TEMPSENSORSEL:
                    if (commResponse.errorCode != 0)
                    {
                        string title = "设置温度传感器选择失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(title);
                        SetCurrentStatus(title);
                    }
                    else
                    {
                        string title = "设置温度传感器选择成功" + "\t" + commResponse.errorText;
                        MessageBox.Show(title);
                        SetCurrentStatus(title);
                    }

                    GetTempSensorSel();

                    break;

                case ENUM_COMMAND_MT10RA.GET_FACTORYRAWAD:
                    if (commResponse.errorCode != 0)
                    {
                        string title = "读取工厂原始AD失败" + "\t" + commResponse.errorText;
                        SetCurrentStatus(title);
                    }
                    else
                    {
                        string title = "读取工厂原始AD成功" + "\t" + commResponse.errorText;
                        SetCurrentStatus(title);

                        ushort sValue = commResponse.data[0].USHORT16_0;

                        this.textBoxFactoryRawAD.Text = sValue.ToString();

                        sValue = commResponse.data[1].USHORT16_0;
                        this.textBoxECFactoryRawAD.Text = sValue.ToString();
                    }
                    break;

                case ENUM_COMMAND_MT10RA.SET_ECCALIB:
                    if (commResponse.errorCode != 0)
                    {
                        string title = "设置EC标定失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(title);
                        SetCurrentStatus(title);
                    }
                    else
                    {
                        string title = "设置EC标定成功" + "\t" + commResponse.errorText;
                        MessageBox.Show(title);
                        SetCurrentStatus(title);
                    }

                    GetECCalib();

                    break;

                case ENUM_COMMAND_MT10RA.GET_ECCALIB:
                    if (commResponse.errorCode != 0)
                    {
                        string title = "读取EC校准值失败" + "\t" + commResponse.errorText;
                        SetCurrentStatus(title);
                    }
                    else
                    {
                        short sValue = commResponse.data[0].SHORT16_0;

                        this.textBoxECCalib0.Text = sValue.ToString();

                        sValue = commResponse.data[1].SHORT16_0;
                        this.textBoxECCalib3.Text = sValue.ToString();

                        SetCurrentStatus("读取测量值成功" + "\t" + commResponse.errorText);
                    }
                    break;

                case ENUM_COMMAND_MT10RA.GET_DEVICE_NAMEVERSION:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_FAIL")
                            + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_OK")
                                + "\t" + commResponse.errorText);
                        // Every register is copied as a signed short; the array has
                        // MBR_DEVICE_NAMEVERSION_NUM slots, one for each register of the response.
                        short[] arrayShort16 = new short[MT10RADataModel.MBR_DEVICE_NAMEVERSION_NUM];
                        IList<DataUnion> arryDataUnion = commResponse.data;
                        for (int i = 0; i < arryDataUnion.Count; i++)
                        {
                            DataUnion du = arryDataUnion[i];
                            arrayShort16[i] = du.SHORT16_0;
                        }

                        string strResult;
                        // The first four registers are device type, model code, software version
                        // and hardware version.
                        short productSeries = arrayShort16[0];
                        short productNumber = arrayShort16[1];
                        short devicesSoftwareVer = arrayShort16[2];
                        short devicesHardwareVersion = arrayShort16[3];

                        // A name is given only when the type matches the product series and the
                        // model code is 10; anything else is reported as an unknown device.
                        if (productSeries == MT10RADataModel.MODULEINFO_PRODUCT_SERIES)
                        {
                            switch ((UInt16)productNumber)
                            {
                                case MT10RADataModel.MODULEINFO_PRODUCT_NUMBER:
                                    strResult = Common.Constant.CONST_DEVICE_MT10RA;
                                    break;
                                default:
                                    strResult = Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
                                    break;
                            }
                        }
                        else
                        {
                            strResult = Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
                        }

                        strResult += " ";
                        strResult += "Ver";
                        // Each version register packs major in the high byte and minor in the low
                        // byte: software 773 becomes "3.5" (773 / 256 = 3, 773 % 256 = 5), so the
                        // text ends like "Ver3.5 2.1".
                        string strVer = String.Format("{0}.{1}"
                            , (arrayShort16[2] / 256), (arrayShort16[2] % 256));
                        strResult += strVer;

                        strResult += " ";
                        strVer = String.Format("{0}.{1}"
                            , (arrayShort16[3] / 256), (arrayShort16[3] % 256));
                        strResult += strVer;

                        // Software major version 3 or higher sets the spinners to step by 4; lower
                        // versions step by 1. Both raise the maximum to 4095 from the designer's
                        // 1023.
                        if ((arrayShort16[2]/256) >= 3)
                        {
                            foreach (NumericUpDown nud in arrayNudDacCalib)
                            {
                                nud.Maximum = 4095;
                                nud.Increment = 4;
                            }
                        }
                        else
                        {
                            foreach (NumericUpDown nud in arrayNudDacCalib)
                            {
                                nud.Maximum = 4095;
                                nud.Increment = 1;
                            }
                        }

                        this.textBoxDeviceInfo.Text = strResult;
                    }
                    break;

                case ENUM_COMMAND_MT10RA.GET_MODINFO:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MODINFO_FAIL")
                            + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MODINFO_OK")
                            + "\t" + commResponse.errorText);
                        // One spare slot beyond MBR_D_MODINFO_NUM is allocated; the registers are
                        // copied as signed shorts.
                        short[] arrayShort16 = new short[MT10RADataModel.MBR_D_MODINFO_NUM + 1];
                        IList<DataUnion> arryDataUnion = commResponse.data;
                        for (int i = 0; i < arryDataUnion.Count; i++)
                        {
                            DataUnion du = arryDataUnion[i];
                            arrayShort16[i] = du.SHORT16_0;
                        }

                        // The date is year, then a register packing month in the high byte and day
                        // in the low byte: 2024 and 1297 (5 × 256 + 17) show as "2024-5-17".
                        string strDate = String.Format("{0}-{1}-{2}",
                            arrayShort16[0]
                            , (arrayShort16[1] / 256)
                            , (arrayShort16[1] % 256));
                        this.textBoxDeviceManuDate.Text = strDate;

                        // Time packs hour in the high byte and minute in the low byte: 3614 shows
                        // as "14:30".
                        strDate = String.Format("{0}:{1}",
                            (arrayShort16[2] / 256)
                            , (arrayShort16[2] % 256));
                        this.textBoxDeviceManuTime.Text = strDate;
                        // The serial number is shown unsigned, so register values above 32767
                        // appear as they are.
                        ushort sn = (ushort)arrayShort16[3];
                        this.textBoxDeviceSerNo.Text = "" + sn;
                    }
                    break;
                case ENUM_COMMAND_MT10RA.SET_MODINFO:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_MODINFO_FAIL")
                        + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_MODINFO_OK")
                        + "\t" + commResponse.errorText);
                    }

                    //最好整体读回来
                    GetModInfo();

                    break;

                case ENUM_COMMAND_MT10RA.GET_USART:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_USART_FAIL")
                            + "\t" + commResponse.errorText);

                    }
                    else
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_USART_OK")
                                                    + "\t" + commResponse.errorText);
                        // One spare slot beyond MBR_USART_NUM is allocated; the registers are
                        // copied as signed shorts.
                        short[] arrayShort16 = new short[MT10RADataModel.MBR_USART_NUM + 1];
                        IList<DataUnion> arryDataUnion = commResponse.data;
                        for (int i = 0; i < arryDataUnion.Count; i++)
                        {
                            DataUnion du = arryDataUnion[i];
                            arrayShort16[i] = du.SHORT16_0;
                        }

                        // Register order is address, baud rate, protocol, parity, data bits, stop
                        // bits, response delay, active output interval, the same order
                        // buttonSetUsart_Click sends.
                        this.textBoxUsartAddress.Text
                            = "" + arrayShort16[0];
                        this.comboBoxUsartBaudrate.SelectedValue
                            = (int)arrayShort16[1];
                        this.comboBoxUsartProtocol.SelectedValue
                            = (int)arrayShort16[2];
                        this.comboBoxUsartParity.SelectedValue
                            = (int)arrayShort16[3];
                        this.comboBoxUsartDataBits.SelectedValue
                            = (int)arrayShort16[4];
                        this.comboBoxUsartStopBits.SelectedValue
                            = (int)arrayShort16[5];
                        this.textBoxUsartResponseDelay.Text
                            = "" + arrayShort16[6];
                        this.textBoxUsartActiveOutputInterval.Text
                            = "" + arrayShort16[7];
                    }
                    break;
                case ENUM_COMMAND_MT10RA.SET_USART:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_USART_FAIL")
                        + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_USART_OK")
                        + "\t" + commResponse.errorText);
                    }

                    //最好整体读回来
                    GetUsart();

                    break;

                case ENUM_COMMAND_MT10RA.SET_DEBUGENABLE_PASSWORD:
                    if (commResponse.errorCode != 0)
                    {
                        string title = "设置解锁失败" + "\t" + commResponse.errorText;
                        SetCurrentStatus(title);
                    }
                    else
                    {
                        string title = "设置解锁成功" + "\t" + commResponse.errorText;
                        SetCurrentStatus(title);
                    }

                    // After an unlock attempt, success or failure, every parameter is read again,
                    // since what the device returns may change once unlocked.
                    RefreshDeviceParams();
                    break;

                case ENUM_COMMAND_MT10RA.GET_DACCALIB:
                    if (commResponse.errorCode != 0)
                    {
                        string title = "读取输出校准数据失败" + "\t" + commResponse.errorText;
                        SetCurrentStatus(title);
                    }
                    else
                    {
                        string title = "读取输出校准数据成功" + "\t" + commResponse.errorText;
                        SetCurrentStatus(title);

                        // The ushort array is never filled; values go straight into the spinners.
                        ushort[] values = new ushort[MT10RADataModel.MBR_DACCALIBIDX_NUM];
                        IList<DataUnion> arryDataUnion = commResponse.data;
                        IsSpinProcessed = false;
                        try
                        {
                            for (int i = 0; i < arryDataUnion.Count; i++)
                            {
                                DataUnion du = arryDataUnion[i];
                                // Setting Value raises each spinner's ValueChanged handler whenever
                                // the value actually changes, and that handler sends a write if
                                // IsSpinProcessed is true at that moment.
                                this.arrayNudDacCalib[i].Value = du.USHORT16_0;
                            }
                        }
                        finally
                        {
                            // Re-arms the spinners so the next user change is sent.
                            IsSpinProcessed = true;
                        }
                    }
                    break;

                case ENUM_COMMAND_MT10RA.SET_DACCALIB:
                    if (commResponse.errorCode != 0)
                    {
                        string title = "设置输出校准数据失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(title);
                        SetCurrentStatus(title);
                    }
                    else
                    {
                        string title = "设置输出校准数据成功" + "\t" + commResponse.errorText;
                        SetCurrentStatus(title);
                        // Only a successful write re-arms the spinners here; after a failed write
                        // they are re-armed by the GET_DACCALIB response that follows.
                        IsSpinProcessed = true;
                    }

                    // Reading the calibration back puts the device's stored values in the spinners
                    // after every write.
                    GetDacCalib();

                    break;

                case ENUM_COMMAND_MT10RA.GET_DACMODE:
                    if (commResponse.errorCode != 0)
                    {
                        string title = "读取DAC输出模式失败" + "\t" + commResponse.errorText;
                        SetCurrentStatus(title);
                    }
                    else
                    {
                        string title = "读取DAC输出模式成功" + "\t" + commResponse.errorText;
                        SetCurrentStatus(title);

                        IList<DataUnion> values = commResponse.data;
                        // The first register is the DAC mode; the matching button turns green and
                        // the other two grey.
                        ushort arrayShort16 = values[0].USHORT16_0;

                        // MAX and MIN are checked explicitly; any other value lights the Normal
                        // button.
                        if (arrayShort16 == MT10RADataModel.CONST_DACMODE_MAX)
                        {
                            buttonDacModeMax.BackColor = Color.Green;
                            buttonDacModeMin.BackColor = Color.Gray;
                            buttonDacModeNormal.BackColor = Color.Gray;
                        }
                        else if (arrayShort16 == MT10RADataModel.CONST_DACMODE_MIN)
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

                case ENUM_COMMAND_MT10RA.SET_DACMODE:
                    if (commResponse.errorCode != 0)
                    {
                        string title = "设置DAC输出模式失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(title);
                        SetCurrentStatus(title);
                    }
                    else
                    {
                        string title = "设置DAC输出模式成功" + "\t" + commResponse.errorText;
                        SetCurrentStatus(title);
                    }

                    GetDacMode();

                    break;
            }

        }


        /// <summary>
        /// 通讯参数窗体设置好以后获取通讯参数，进行处理并显示的函数
        /// </summary>
        private void setCommParams()
        {
            // The Modbus address is truncated to a byte for display.
            byte modAddress = (byte)deviceCommParams.modbusAddress;
            string portName = deviceCommParams.commPort;

            DataItem selectOne = null;

            //做一个从参数到通讯速率显示的转换
            for (int i = 0; i < Constant.commBaudrate.Count; i++)
            {
                // Each lookup scans the matching list in Constant for the entry whose value equals
                // the parameter. If no entry matches, selectOne keeps the last entry checked, so
                // that entry's name is shown.
                selectOne = Constant.commBaudrate[i] as DataItem;
                if (selectOne.value == deviceCommParams.commBaudrate)
                    break;
            }
            // The baud-rate name is captured now because selectOne is reused by the next search.
            String bau = selectOne.name;

            //通讯协议
            for (int i = 0; i < Constant.commProtocol.Count; i++)
            {
                selectOne = Constant.commProtocol[i] as DataItem;
                if (selectOne.value == deviceCommParams.commProtocol)
                    break;
            }
            String pro = selectOne.name;

            //做数据位显示的转换
            for (int i = 0; i < Constant.commDatabits.Count; i++)
            {
                selectOne = Constant.commDatabits[i] as DataItem;
                if (selectOne.value == deviceCommParams.commDatabits)
                    break;
            }
            String db = selectOne.name;

            //做校验位显示的转换
            for (int i = 0; i < Constant.commParity.Count; i++)
            {
                selectOne = Constant.commParity[i] as DataItem;
                // Parity and stop bits are enum-typed in DeviceCommParams and are cast to int to
                // compare with the lists' integer values.
                if (selectOne.value == (int)deviceCommParams.commParity)
                    break;
            }
            String check = selectOne.name;

            //做停止位显示的转换
            for (int i = 0; i < Constant.commStopbits.Count; i++)
            {
                selectOne = Constant.commStopbits[i] as DataItem;
                if (selectOne.value == (int)deviceCommParams.commStopbits)
                    break;
            }
            String stop = selectOne.name;
            // The resource string provides the layout; placeholders 0 to 6 take address, protocol,
            // port, baud rate, data bits, parity and stop bits in that order.
            String showMsg = string.Format(Resources.ResourceManager.GetString("INFO_DEVICE_COMM_INFO"),
                                           modAddress,
                                           pro,
                                           portName,
                                           bau,
                                           db,
                                           check,
                                           stop);
            this.textBoxCommParams.Text = showMsg;
        }

        /// <summary>
        /// 点击“读取参数”按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonGetDeviceInfo_Click(object sender, EventArgs e)
        {
            // Reads are refused with a message when communication has not been started, since
            // commService would be null.
            if (false == this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
                GetDeviceInfo();
        }

        private void GetDeviceInfo()
        {
            // Only queues the request; the name and version appear when the GET_DEVICE_NAMEVERSION
            // response reaches Message. Callers must have started communication, as this method
            // does not check.
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MT10RA.GET_DEVICE_NAMEVERSION;
            commService.AddUserRequest(commRequest);
        }

        private void buttonGetModInfo_Click(object sender, EventArgs e)
        {
            if (false == this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
                GetModInfo();
        }

        private void GetModInfo()
        {
            // Queues the manufacture date, time and serial number read; decoding happens in the
            // GET_MODINFO case. Needs communication to have been started.
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MT10RA.GET_MODINFO;
            commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// 点击“读取参数”按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonGetUsart_Click(object sender, EventArgs e)
        {
            if (false == this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
                GetUsart();
        }

        private void GetUsart()
        {
            // Queues the serial settings read; decoding happens in the GET_USART case. Needs
            // communication to have been started.
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MT10RA.GET_USART;
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetUsart_Click(object sender, EventArgs e)
        {
            if (false == this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            else
            {
                // Builds one SET_USART request of eight registers whose order must match the
                // GET_USART decoding. Any invalid field returns before the request is queued, so
                // nothing partial is sent.
                CommRequest commRequest = new CommRequest();
                commRequest.command = (int)ENUM_COMMAND_MT10RA.SET_USART;
                IList<DataUnion> list = commRequest.data;
                ushort shortValue;

                try
                {
                    // ushort.Parse rejects negatives, text and values above 65535, which all lead
                    // to the input-error message.
                    shortValue = ushort.Parse(textBoxUsartAddress.Text.Trim());
                }
                catch (Exception)
                {
                    MessageBox.Show(
                        Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                    return;
                }

                DataUnion du;

                du = new DataUnion();
                du.USHORT16_0 = (ushort)shortValue;
                list.Add(du);

                if (comboBoxUsartBaudrate.SelectedValue == null || comboBoxUsartProtocol.SelectedValue == null || comboBoxUsartParity.SelectedValue == null || comboBoxUsartDataBits.SelectedValue == null || comboBoxUsartStopBits.SelectedValue == null)
                {
                    MessageBox.Show(
                        Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                    return;
                }
                // Each combo contributes its bound integer value; the casts expect a selection,
                // since SelectedValue is null when nothing is chosen.
                shortValue = (ushort)(int)comboBoxUsartBaudrate.SelectedValue;
                du = new DataUnion();
                du.USHORT16_0 = (ushort)shortValue;
                list.Add(du);

                shortValue = (ushort)(int)comboBoxUsartProtocol.SelectedValue;
                du = new DataUnion();
                du.USHORT16_0 = (ushort)shortValue;
                list.Add(du);


                shortValue = (ushort)(int)comboBoxUsartParity.SelectedValue;
                du = new DataUnion();
                du.USHORT16_0 = (ushort)shortValue;
                list.Add(du);

                shortValue = (ushort)(int)comboBoxUsartDataBits.SelectedValue;
                du = new DataUnion();
                du.USHORT16_0 = (ushort)shortValue;
                list.Add(du);

                shortValue = (ushort)(int)comboBoxUsartStopBits.SelectedValue;
                du = new DataUnion();
                du.USHORT16_0 = (ushort)shortValue;
                list.Add(du);

                try
                {
                    // Response delay must be 0 to 250; above that a specific message is shown and
                    // nothing is sent.
                    shortValue = ushort.Parse(textBoxUsartResponseDelay.Text.Trim());
                    if (shortValue > 250)
                    {
                        MessageBox.Show(
                            Resources.ResourceManager.GetString("VALIDATE_RESPONSEDELAY"));
                        return;
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show(
                        Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                    return;
                }
                du = new DataUnion();
                du.USHORT16_0 = (ushort)shortValue;
                list.Add(du);

                try
                {
                    // The active output interval has the same 0 to 250 limit, with its own
                    // message.
                    shortValue = ushort.Parse(textBoxUsartActiveOutputInterval.Text.Trim());
                    if (shortValue > 250)
                    {
                        MessageBox.Show(
                            Resources.ResourceManager.GetString("VALIDATE_ACTIVEOUTPUTINTERVAL"));
                        return;
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show(
                        Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                    return;
                }
                du = new DataUnion();
                du.USHORT16_0 = (ushort)shortValue;
                list.Add(du);

                // The GET_USART read queued by the response handler replaces these boxes with what
                // the device stored.
                commService.AddUserRequest(commRequest);
            }
        }


        /// <summary>
        /// 点击“填充模块信息”按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonFillModInfo_Click(object sender, EventArgs e)
        {
            FillModInfo();
        }

        private void FillModInfo()
        {
            // Fills date and time from the local clock in the "Y-M-D" and "H:M" forms that
            // SetModInfo splits on.
            DateTime dt = System.DateTime.Now;
            this.textBoxDeviceManuDate.Text = string.Format("{0}-{1}-{2}", dt.Year, dt.Month, dt.Day);
            this.textBoxDeviceManuTime.Text = string.Format("{0}:{1}", dt.Hour, dt.Minute);
            string sn = this.textBoxDeviceSerNo.Text.Trim();

            // An empty serial box is first set to a fixed starting number, then incremented below,
            // so it shows that number plus one.
            if (sn.Equals(""))
            {
                textBoxDeviceSerNo.Text = sn = "" + 1068;
            }

            try
            {
                // Parses as unsigned 16-bit but increments as int: "1200" becomes "1201".
                int newSn = System.UInt16.Parse(sn);
                newSn++;
                this.textBoxDeviceSerNo.Text = newSn.ToString(); ;
            }
            catch (Exception)
            {
                // Text that is not a number in 0..65535 is replaced by the fixed starting number
                // without incrementing.
                textBoxDeviceSerNo.Text = sn = "" + 1068;
                return;
            }
        }

        private void buttonSetModInfo_Click(object sender, EventArgs e)
        {
            SetModInfo();
        }

        private void SetModInfo()
        {
            // Converts the manufacture date, time and serial number boxes into four registers for
            // SET_MODINFO.
            if (false == this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            else
            {
                CommRequest commRequest = new CommRequest();
                commRequest.command = (int)ENUM_COMMAND_MT10RA.SET_MODINFO;
                IList<DataUnion> list = commRequest.data;

                ushort shortYear, shortMonth, shortDay;
                ushort shortHour, shortMinute;
                ushort shortDeviceSn;

                // The date must be "year-month-day" and the time "hour:minute", as FillModInfo and
                // the GET_MODINFO handler write them; these parses are not wrapped in a try block.
                string dateTxt = this.textBoxDeviceManuDate.Text.Trim();
                string[] dates = dateTxt.Split('-');
                shortYear = ushort.Parse(dates[0]);
                shortMonth = ushort.Parse(dates[1]);
                shortDay = ushort.Parse(dates[2]);

                string timeTxt = this.textBoxDeviceManuTime.Text.Trim();
                dates = timeTxt.Split(':');
                shortHour = ushort.Parse(dates[0]);
                shortMinute = ushort.Parse(dates[1]);

                // The serial number must fit an unsigned 16-bit value.
                shortDeviceSn = ushort.Parse(textBoxDeviceSerNo.Text.Trim());

                DataUnion du;

                du = new DataUnion();
                du.USHORT16_0 = shortYear;
                list.Add(du);

                du = new DataUnion();
                // Month goes in the high byte and day in the low byte: May 17 becomes 5 × 256 + 17
                // = 1297, which GET_MODINFO splits back with / 256 and % 256.
                du.USHORT16_0 = (ushort)(shortMonth * 256 + shortDay);
                list.Add(du);

                du = new DataUnion();
                // Hour in the high byte, minute in the low byte: 14:30 becomes 14 × 256 + 30 =
                // 3614.
                du.USHORT16_0 = (ushort)(shortHour * 256 + shortMinute);
                list.Add(du);

                du = new DataUnion();
                du.USHORT16_0 = (ushort)(shortDeviceSn);
                list.Add(du);

                commService.AddUserRequest(commRequest);
            }
        }

        private void buttonGetChnlParams_Click(object sender, EventArgs e)
        {
            if (false == this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
                RefreshDeviceParams();
        }

        /// <summary>
        /// 停止通讯
        /// </summary>
        public void Stop()
        {
            // Asks the worker to finish instead of aborting it; the thread ends on its own once
            // DoWork sees the request.
            if (commService != null)
            {
                commService.RequestStop();
            }

            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;

            // Clearing the parameters makes the next start take them from GlobalData or the dialog
            // again.
            deviceCommParams = null;

            progressBar.Style = ProgressBarStyle.Blocks;

            // Dropping the service is what makes IsRunning return false; requests issued after
            // this are refused by the methods that check IsRunning.
            commService = null;
        }

        /// <summary>
        /// 是否正在通讯
        /// </summary>
        /// <returns></returns>
        public bool IsRunning()
        {
            // Running means only that a service object exists; it does not check that the port
            // opened or that the thread is still alive.
            if (this.commService != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private Control GetFocusedControl()
        {
            // Returns null if no control of this application has the focus.
            Control focusedControl = null;

            // Retrieve the handle of the Windows.
            IntPtr hWnd = GetFocus();

            // Get the control relating to this hWnd and return it.
            if (hWnd != IntPtr.Zero)
                focusedControl = Control.FromHandle(hWnd);

            // GetFocus returns the handle focused on the calling thread, and Control.FromHandle
            // maps it to a control only for windows created by this application, otherwise
            // returning null.
            return focusedControl;
        }

        //========================================================================================
        private void GetFactoryRawAD()
        {
            // Reads the raw AD values for the factory group through the common queue, like the
            // measurement read. Needs communication to have been started.
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MT10RA.GET_FACTORYRAWAD;
            commService.AddCommonRequest(commRequest);
        }

        private void buttonGetMSV_Click(object sender, EventArgs e)
        {
            if (false == this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
                GetMSV();
        }

        private void GetMSV()
        {
            // Queues one measurement read; the GET_MEASVALUE case formats the values in the
            // currently selected units.
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MT10RA.GET_MEASVALUE;
            commService.AddCommonRequest(commRequest);
        }

        private void buttonRefreshAllParams_Click(object sender, EventArgs e)
        {
            if (false == this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            else
                RefreshDeviceParams();
        }

        private void buttonUnlock_Click(object sender, EventArgs e)
        {
            if (false == this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            else
                SetDebugEnablePassword();
        }

        private void SetDebugEnablePassword()
        {
            // Sends the two values from MT10RADataModel as two registers; the response triggers a
            // full parameter refresh.
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MT10RA.SET_DEBUGENABLE_PASSWORD;
            IList<DataUnion> list = commRequest.data;

            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = MT10RADataModel.DEBUGENABLE_PASSWORD1;
            list.Add(du);

            du = new DataUnion();
            du.USHORT16_0 = MT10RADataModel.DEBUGENABLE_PASSWORD2;
            list.Add(du);

            commService.AddUserRequest(commRequest);
        }

        private void buttonGetSensorType_Click(object sender, EventArgs e)
        {
            if (false == this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetSensorType();
        }

        private void GetSensorType()
        {
            // Called from its button and after a sensor-type write; it does not check IsRunning,
            // so communication must already be started.
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MT10RA.GET_SENSORTYPE;
            commService.AddUserRequest(commRequest);
        }


        private void buttonSetSensorType_Click(object sender, EventArgs e)
        {
            SetSensorType();
        }

        private void SetSensorType()
        {
            if (false == this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            else
            {
                // A single register carries the selected sensor type; the response handler reads
                // it back afterwards.
                CommRequest commRequest = new CommRequest();
                commRequest.command = (int)ENUM_COMMAND_MT10RA.SET_SENSORTYPE;
                IList<DataUnion> list = commRequest.data;

                DataUnion du;
                if (comboBoxSensorType.SelectedValue == null)
                {
                    MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                    return;
                }
                du = new DataUnion();
                // The cast expects a selection in the combo box, as SelectedValue is null
                // otherwise.
                du.USHORT16_0 = (ushort)(int)comboBoxSensorType.SelectedValue;
                list.Add(du);

                commService.AddUserRequest(commRequest);
            }
        }

        private void buttonGetOutputType_Click(object sender, EventArgs e)
        {
            if (false == this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetOutputType();
        }

        private void GetOutputType()
        {
            // The response also decides which calibration spinners are enabled. Needs
            // communication to have been started.
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MT10RA.GET_OUTPUTTYPE;
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetOutputType_Click(object sender, EventArgs e)
        {
            SetOutputType();
        }

        private void SetOutputType()
        {
            if (false == this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            else
            {
                CommRequest commRequest = new CommRequest();
                commRequest.command = (int)ENUM_COMMAND_MT10RA.SET_OUTPUTTYPE;
                IList<DataUnion> list = commRequest.data;

                DataUnion du;
                if (comboBoxOutputType.SelectedValue == null)
                {
                    MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                    return;
                }
                du = new DataUnion();
                du.USHORT16_0 = (ushort)(int)comboBoxOutputType.SelectedValue;
                list.Add(du);

                commService.AddUserRequest(commRequest);
            }
        }

        private void buttonGetECUpperRange_Click(object sender, EventArgs e)
        {
            if (false == this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetECUpperRange();
        }

        private void GetECUpperRange()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MT10RA.GET_ECUPPERRANGE;
            commService.AddUserRequest(commRequest);
        }

        private void buttonGetMSUpperRange_Click(object sender, EventArgs e)
        {
            if (false == this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetMSUpperRange();
        }

        private void GetMSUpperRange()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MT10RA.GET_MSUPPERRANGE;
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetMSUpperRange_Click(object sender, EventArgs e)
        {
            SetMSUpperRange();
        }

        private void SetMSUpperRange()
        {
            if (false == this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            else
            {
                CommRequest commRequest = new CommRequest();
                commRequest.command = (int)ENUM_COMMAND_MT10RA.SET_MSUPPERRANGE;
                IList<DataUnion> list = commRequest.data;

                DataUnion du;
                if (comboBoxMSUpperRange.SelectedValue == null)
                {
                    MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                    return;
                }
                du = new DataUnion();
                du.USHORT16_0 = (ushort)(int)comboBoxMSUpperRange.SelectedValue;
                list.Add(du);

                commService.AddUserRequest(commRequest);
            }
        }

        private void buttonSetECUpperRange_Click(object sender, EventArgs e)
        {
            SetECUpperRange();
        }

        private void SetECUpperRange()
        {
            if (false == this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            else
            {
                CommRequest commRequest = new CommRequest();
                commRequest.command = (int)ENUM_COMMAND_MT10RA.SET_ECUPPERRANGE;
                IList<DataUnion> list = commRequest.data;

                DataUnion du;
                if (comboBoxECUpperRange.SelectedValue == null)
                {
                    MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                    return;
                }
                du = new DataUnion();
                du.USHORT16_0 = (ushort)(int)comboBoxECUpperRange.SelectedValue;
                list.Add(du);

                commService.AddUserRequest(commRequest);
            }
        }

        private void buttonSetAll1_Click(object sender, EventArgs e)
        {
            // Queues five independent writes in this order. Each method checks IsRunning itself,
            // so when stopped each shows its own not-started message, and each response triggers
            // its own dialog.
            SetSensorType();
            SetOutputType();

            SetECUpperRange();
            SetMSUpperRange();

            SetVwcEcCompensate();
        }

        private void UCMT10RA_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void nudVLOT_ValueChanged(object sender, EventArgs e)
        {
            // IsSpinProcessed acts as a one-shot gate: the first change while it is true sends a
            // write and clears it, and further changes are not sent until a DACCALIB response sets
            // it true again.
            if (IsSpinProcessed)
            {
                // The decimal spinner value is truncated to ushort; the spinner's maximum, 1023
                // from the designer or 4095 after a version read, keeps it within range.
                ushort value = (ushort)nudVLOT.Value;
                SetDacCalib(MT10RADataModel.MBR_DACCALIBIDX_VLOT, value);
                // Cleared after queuing, so the handler's own write and the read that follows it
                // do not send more writes.
                IsSpinProcessed = false;
            }
        }

        private void nudVHIT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort value = (ushort)nudVHIT.Value;
                SetDacCalib(MT10RADataModel.MBR_DACCALIBIDX_VHIT, value);
                IsSpinProcessed = false;
            }
        }

        private void nudVLOM_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort value = (ushort)nudVLOM.Value;
                SetDacCalib(MT10RADataModel.MBR_DACCALIBIDX_VLOM, value);
                IsSpinProcessed = false;
            }
        }

        private void nudVHIM_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort value = (ushort)nudVHIM.Value;
                SetDacCalib(MT10RADataModel.MBR_DACCALIBIDX_VHIM, value);
                IsSpinProcessed = false;
            }
        }

        private void nudILOT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort value = (ushort)nudILOT.Value;
                SetDacCalib(MT10RADataModel.MBR_DACCALIBIDX_ILOT, value);
                IsSpinProcessed = false;
            }
        }

        private void nudIHIT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort value = (ushort)nudIHIT.Value;
                SetDacCalib(MT10RADataModel.MBR_DACCALIBIDX_IHIT, value);
                IsSpinProcessed = false;
            }
        }

        private void nudILOM_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort value = (ushort)nudILOM.Value;
                SetDacCalib(MT10RADataModel.MBR_DACCALIBIDX_ILOM, value);
                IsSpinProcessed = false;
            }
        }

        private void nudIHIM_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort value = (ushort)nudIHIM.Value;
                SetDacCalib(MT10RADataModel.MBR_DACCALIBIDX_IHIM, value);
                IsSpinProcessed = false;
            }
        }

        private void SetDacCalib(ushort dacCalibRegister, ushort value)
        {
            if (false == this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            // Writes a single register: startReference selects which calibration point, taken from
            // the MBR_DACCALIBIDX constants that the spinner handlers pass in.
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MT10RA.SET_DACCALIB;
            // The register offset is the only thing that distinguishes the eight calibration
            // points in this request.
            commRequest.startReference = dacCalibRegister; //设置寄存器偏移地址值;
            IList<DataUnion> list = commRequest.data;

            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = value;
            list.Add(du);

            commService.AddUserRequest(commRequest);
        }

        //获取输出校准数据
        private void buttonGetDacCalib(object sender, EventArgs e)
        {
            if (false == this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetDacCalib();
        }

        private void GetDacCalib()
        {
            // The response fills the spinners in arrayNudDacCalib order and re-arms
            // IsSpinProcessed.
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MT10RA.GET_DACCALIB;
            commService.AddUserRequest(commRequest);
        }

        private void buttonDacModeMax_Click(object sender, EventArgs e)
        {
            if (false == this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            // Each mode button sends its constant; the GET_DACMODE read queued by the response
            // handler then highlights the button that matches the device.
            SetDacMode(MT10RADataModel.CONST_DACMODE_MAX);
        }

        private void buttonDacModeMin_Click(object sender, EventArgs e)
        {
            if (false == this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            SetDacMode(MT10RADataModel.CONST_DACMODE_MIN);
        }

        private void buttonDacModeNormal_Click(object sender, EventArgs e)
        {
            if (false == this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            SetDacMode(MT10RADataModel.CONST_DACMODE_NORMAL);
        }

        private void SetDacMode(ushort dacMode)
        {
            // One register holding the mode value; this method does not check IsRunning.
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MT10RA.SET_DACMODE;
            IList<DataUnion> list = commRequest.data;

            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = dacMode;
            list.Add(du);

            commService.AddUserRequest(commRequest);
        }

        private void GetDacMode()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MT10RA.GET_DACMODE;
            commService.AddUserRequest(commRequest);
        }

        private void checkBoxLockTableData_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void buttonSetECCalib0_Click(object sender, EventArgs e)
        {
            // Channel 0 is sent 0xFFFF instead of a typed value, while buttonSetEC0_Click sends
            // the number from the text box.
            SetECCalib(0, 0xFFFF);
        }

        private void buttonSetECCalib3_Click(object sender, EventArgs e)
        {
            SetECCalib(1, 0xFFFF);
        }

        private void buttonSetEC0_Click(object sender, EventArgs e)
        {
            ushort value;

            try
            {
                // The typed value must parse as an unsigned 16-bit integer; otherwise a message is
                // shown and nothing is sent.
                value = ushort.Parse(this.textBoxECCalib0.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("标定值输入错误");
                return;
            }
            // Channel 0 pairs with textBoxECCalib0 and channel 1 with textBoxECCalib3, matching
            // the two registers of the GET_ECCALIB response.
            SetECCalib(0, value);
        }

        private void buttonSetEC3_Click(object sender, EventArgs e)
        {
            ushort value;

            try
            {
                value = ushort.Parse(this.textBoxECCalib3.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("标定值输入错误");
                return;
            }
            SetECCalib(1, value);
        }

        private void SetECCalib(short ecIdx, ushort value)
        {
            if (false == this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            else
            {
                // The channel field selects which EC calibration point is written; the data
                // carries a single register.
                CommRequest commRequest = new CommRequest();
                commRequest.command = (int)ENUM_COMMAND_MT10RA.SET_ECCALIB;
                // ecIdx is 0 or 1 from the callers in this class.
                commRequest.channel = ecIdx;
                IList<DataUnion> list = commRequest.data;

                DataUnion du;
                du = new DataUnion();
                du.USHORT16_0 = value;
                list.Add(du);

                commService.AddUserRequest(commRequest);
            }
        }

        private void buttonGetECCalib_Click(object sender, EventArgs e)
        {
            if (false == this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetECCalib();
        }

        private void GetECCalib()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MT10RA.GET_ECCALIB;
            commService.AddUserRequest(commRequest);
        }

        private void buttonGetCalibAir_Click(object sender, EventArgs e)
        {
            if (false == this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetCalibAir();
        }

        private void GetCalibAir()
        {
            // The response shows the stored air value and marks it yellow when it falls outside
            // the factory range.
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MT10RA.GET_ENGCALIBAIR;
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetCalibAir_Click(object sender, EventArgs e)
        {
            SetCalibAir();
        }

        private void SetCalibAir()
        {
            if (false == this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            else
            {
                CommRequest commRequest = new CommRequest();
                commRequest.command = (int)ENUM_COMMAND_MT10RA.SET_ENGCALIBAIR;
                IList<DataUnion> list = commRequest.data;

                DataUnion du;
                du = new DataUnion();
                // Sends 0xFFFF rather than a typed value; SetAir below sends the number from
                // textBoxCalibAir using the same command.
                du.USHORT16_0 = 0xFFFF;
                list.Add(du);

                commService.AddUserRequest(commRequest);
            }
        }

        private void buttonSetAir_Click(object sender, EventArgs e)
        {
            SetAir();
        }

        private void SetAir()
        {
            if (false == this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            else
            {
                ushort value;
                try
                {
                    // Only unsigned 16-bit values are accepted; anything else shows a message and
                    // sends nothing.
                    value = ushort.Parse(textBoxCalibAir.Text.Trim());
                }
                catch (Exception)
                {
                    MessageBox.Show("标定值输入错误");
                    return;
                }

                CommRequest commRequest = new CommRequest();
                commRequest.command = (int)ENUM_COMMAND_MT10RA.SET_ENGCALIBAIR;
                IList<DataUnion> list = commRequest.data;

                DataUnion du;
                du = new DataUnion();
                du.USHORT16_0 = value;
                list.Add(du);

                commService.AddUserRequest(commRequest);
            }
        }

        private void buttonSetWater_Click(object sender, EventArgs e)
        {
            SetWater();
        }

        private void SetWater()
        {
            if (false == this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            else
            {
                ushort value;
                try
                {
                    value = ushort.Parse(textBoxCalibWater.Text.Trim());
                }
                catch (Exception)
                {
                    MessageBox.Show("标定值输入错误");
                    return;
                }

                CommRequest commRequest = new CommRequest();
                commRequest.command = (int)ENUM_COMMAND_MT10RA.SET_ENGCALIBWATER;
                IList<DataUnion> list = commRequest.data;

                DataUnion du;
                du = new DataUnion();
                du.USHORT16_0 = value;
                list.Add(du);

                commService.AddUserRequest(commRequest);
            }
        }

        private void buttonGetCalibWater_Click(object sender, EventArgs e)
        {
            if (false == this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetCalibWater();
        }

        private void GetCalibWater()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MT10RA.GET_ENGCALIBWATER;
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetCalibWater_Click(object sender, EventArgs e)
        {
            SetCalibWater();
        }

        private void SetCalibWater()
        {
            if (false == this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            else
            {
                CommRequest commRequest = new CommRequest();
                commRequest.command = (int)ENUM_COMMAND_MT10RA.SET_ENGCALIBWATER;
                IList<DataUnion> list = commRequest.data;

                DataUnion du;
                du = new DataUnion();
                // Like SetCalibAir, this sends 0xFFFF with the water command instead of the typed
                // value used by SetWater.
                du.USHORT16_0 = 0xFFFF;
                list.Add(du);

                commService.AddUserRequest(commRequest);
            }
        }

        private void buttonGetAQParamType_Click(object sender, EventArgs e)
        {
            if (false == this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetAQParamType();
        }

        private void GetAQParamType()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MT10RA.GET_AQPARAMTYPE;
            commService.AddUserRequest(commRequest);
        }

        private void buttonGetSoilType_Click(object sender, EventArgs e)
        {
            if (false == this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetSoilType();
        }

        private void GetSoilType()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MT10RA.GET_SOILTYPE;
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetAQParamType_Click(object sender, EventArgs e)
        {
            SetAQParamType();
        }

        private void SetAQParamType()
        {
            if (false == this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            else
            {
                // Two registers in the order the GET_AQPARAMTYPE handler reads them: first
                // parameter, then second.
                CommRequest commRequest = new CommRequest();
                commRequest.command = (int)ENUM_COMMAND_MT10RA.SET_AQPARAMTYPE;
                IList<DataUnion> list = commRequest.data;

                DataUnion du;
                if (comboBoxAQParam0.SelectedValue == null || comboBoxAQParam1.SelectedValue == null)
                {
                    MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                    return;
                }
                du = new DataUnion();
                du.USHORT16_0 = (ushort)(int)comboBoxAQParam0.SelectedValue;
                list.Add(du);

                du = new DataUnion();
                du.USHORT16_0 = (ushort)(int)comboBoxAQParam1.SelectedValue;
                list.Add(du);

                commService.AddUserRequest(commRequest);
            }
        }

        private void buttonSetSoilType_Click(object sender, EventArgs e)
        {
            SetSoilType();
        }

        private void SetSoilType()
        {
            if (false == this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            else
            {
                // Each coefficient is range-checked in its display unit and then scaled to the
                // integer stored on the device; any failure returns before a request is built.
                float value1, value2, value3;

                try
                {
                    // The EC temperature coefficient must be 0 to 10 and is sent ×10, so 2.5
                    // becomes 25.
                    value1 = float.Parse(textBoxECTempCoff.Text.Trim());
                    if (value1 < 0 || value1 > 10.0)
                    {
                        MessageBox.Show(
                            ResourcesMT10RA.ResourceManager.GetString("VALIDATE_ECTCOMP_COFF_RANGE"));
                        return;
                    }
                    // Rounded to a whole unit before the cast below, so one decimal place reaches
                    // the device.
                    value1 *= 10.0f;
                }
                catch (Exception)
                {
                    MessageBox.Show(
                        ResourcesMT10RA.ResourceManager.GetString("VALIDATE_ECTCOMP_COFF"));
                    return;
                }

                try
                {
                    value2 = float.Parse(textBoxSaltCoff.Text.Trim());
                    // The salinity coefficient must be 0 to 1 and is sent ×100, rounded, so 0.59
                    // becomes 59.
                    if (value2 < 0 || value2 > 1.0)
                    {
                        MessageBox.Show(
                            ResourcesMT10RA.ResourceManager.GetString("VALIDATE_SALINITY_COFF_RANGE"));
                        return;
                    }
                    // Parse errors and range errors show different messages from ResourcesMT10RA.
                    value2 *= 100.0f;
                }
                catch (Exception)
                {
                    MessageBox.Show(
                        ResourcesMT10RA.ResourceManager.GetString("VALIDATE_SALINITY_COFF"));
                    return;
                }

                try
                {
                    value3 = float.Parse(textBoxTdsCoff.Text.Trim());
                    // The TDS coefficient has the same 0 to 1 range and ×100 scaling as salinity.
                    if (value3 < 0 || value3 > 1.0)
                    {
                        MessageBox.Show(
                            ResourcesMT10RA.ResourceManager.GetString("VALIDATE_TDS_COFF_RANGE"));
                        return;
                    }
                    value3 *= 100.0f;
                }
                catch (Exception)
                {
                    MessageBox.Show(
                        ResourcesMT10RA.ResourceManager.GetString("VALIDATE_TDS_COFF"));
                    return;
                }

                CommRequest commRequest = new CommRequest();
                commRequest.command = (int)ENUM_COMMAND_MT10RA.SET_SOILTYPE;
                IList<DataUnion> list = commRequest.data;

                DataUnion du;
                if (comboBoxSoilType.SelectedValue == null || comboBoxTempUnit.SelectedValue == null || comboBoxECMeasMethod.SelectedValue == null)
                {
                    MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                    return;
                }
                du = new DataUnion();
                // The six registers follow the order the GET_SOILTYPE handler decodes; reordering
                // one side without the other mixes up the fields.
                du.USHORT16_0 = (ushort)(int)comboBoxSoilType.SelectedValue;
                list.Add(du);

                du = new DataUnion();
                du.USHORT16_0 = (ushort)(int)comboBoxTempUnit.SelectedValue;
                list.Add(du);

                du = new DataUnion();
                // The scaled floats are rounded before these casts.
                du.USHORT16_0 = (ushort)Math.Round(value1);
                list.Add(du);

                du = new DataUnion();
                du.USHORT16_0 = (ushort)Math.Round(value2);
                list.Add(du);

                du = new DataUnion();
                du.USHORT16_0 = (ushort)Math.Round(value3);
                list.Add(du);

                du = new DataUnion();
                du.USHORT16_0 = (ushort)(int)comboBoxECMeasMethod.SelectedValue;
                list.Add(du);

                commService.AddUserRequest(commRequest);
            }
        }

        private void buttonGetTempCalib_Click(object sender, EventArgs e)
        {
            if (false == this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetTempCalib();
        }

        private void GetTempCalib()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MT10RA.GET_TEMPCALIB;
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetTempCalib_Click(object sender, EventArgs e)
        {
            SetTempCalib();
        }

        private void SetTempCalib()
        {
            if (false == this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            else
            {
                float cff;
                try
                {
                    // The offset is sent ×100, so 1.25 becomes 125; the GET_TEMPCALIB handler
                    // divides by 100 and shows two decimals.
                    cff = float.Parse(textBoxTempCalib.Text.Trim());
                    // Multiplying before the cast keeps two decimal places; further digits are
                    // rounded off below.
                    cff *= 100.0f;
                }
                catch (Exception)
                {
                    MessageBox.Show("温度校准输入错误");
                    return;
                }

                CommRequest commRequest = new CommRequest();
                commRequest.command = (int)ENUM_COMMAND_MT10RA.SET_TEMPCALIB;
                IList<DataUnion> list = commRequest.data;

                DataUnion du;
                du = new DataUnion();
                // The device reads this register as signed, as the GET_TEMPCALIB handler shows by
                // decoding it with SHORT16_0.
                du.USHORT16_0 = (ushort)(short)Math.Round(cff);
                list.Add(du);

                commService.AddUserRequest(commRequest);
            }
        }

        private void labelECUnit_Click(object sender, EventArgs e)
        {
            // Cycles uS/cm, dS/m, mS/cm and back. The new unit shows only when the next
            // measurement response is formatted.
            if (ecUnit == MT10RADataModel.ECUNIT_US_CM)
            {
                ecUnit = MT10RADataModel.ECUNIT_DS_M;
            }
            else if (ecUnit == MT10RADataModel.ECUNIT_DS_M)
            {
                ecUnit = MT10RADataModel.ECUNIT_MS_CM;
            }
            else
            {
                ecUnit = MT10RADataModel.ECUNIT_US_CM;
            }
        }

        private void labelSaltUnit_Click(object sender, EventArgs e)
        {
            // Cycles mg/L, ppm, ppt and back, again applied at the next measurement response.
            if (saltUnit == MT10RADataModel.SALTUNIT_MG_L)
            {
                saltUnit = MT10RADataModel.SALTUNIT_PPM;
            }
            else if (saltUnit == MT10RADataModel.SALTUNIT_PPM)
            {
                saltUnit = MT10RADataModel.SALTUNIT_PPT;
            }
            else
            {
                saltUnit = MT10RADataModel.SALTUNIT_MG_L;
            }
        }

        private void labelTDSUnit_Click(object sender, EventArgs e)
        {
            // Cycles the TDS unit with the TDSUNIT constants in the same three-step order.
            if (tdsUnit == MT10RADataModel.TDSUNIT_MG_L)
            {
                tdsUnit = MT10RADataModel.TDSUNIT_PPM;
            }
            else if (tdsUnit == MT10RADataModel.TDSUNIT_PPM)
            {
                tdsUnit = MT10RADataModel.TDSUNIT_PPT;
            }
            else
            {
                tdsUnit = MT10RADataModel.TDSUNIT_MG_L;
            }
        }

        private void buttonGetVWCUDF_Click(object sender, EventArgs e)
        {
            if (false == this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            // Two requests are queued; each response fills its half of the table unless the keep
            // box is checked.
            GetEpsilonCalibSeg();
            GetEpsilonCalibSegCoff();
        }

        private void GetEpsilonCalibSeg()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MT10RA.GET_EPCALIBSEG;
            commService.AddUserRequest(commRequest);
        }

        private void GetEpsilonCalibSegCoff()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MT10RA.GET_EPCALIBSEGCOFF;
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetVWCUDF_Click(object sender, EventArgs e)
        {
            // Boundaries are queued before coefficients. SetEpsilonCalibSeg shows its own
            // validation errors, and when the boundaries were rejected the coefficient request is
            // not queued.
            if (!SetEpsilonCalibSeg()) return;
            SetEpsilonCalibSegCoff();
        }

        private bool SetEpsilonCalibSeg()
        {
            if (false == this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return false;
            }
            else
            {
                try
                {
                    CommRequest commRequest = new CommRequest();
                    commRequest.command = (int)ENUM_COMMAND_MT10RA.SET_EPCALIBSEG;
                    IList<DataUnion> list = commRequest.data;

                    // Starting below zero lets the first boundary be 0; every later boundary must
                    // be strictly larger than the one before it.
                    float maxValue = -1;
                    for (int i = 0; i < arrayEpCalibSeg.Length; i++)
                    {
                        float seg = float.Parse(arrayEpCalibSeg[i].Text.Trim());

                        // Each boundary must lie in 0 to 81.88; the range and order checks throw
                        // with a resource message that the catch below displays.
                        if (seg < 0)
                        {
                            throw new Exception(
                                ResourcesMT10RA.ResourceManager.GetString("VALIDATE_SEGMENT_GT_0Pt88"));
                        }
                        if (seg > 81.88)
                        {
                            throw new Exception(
                                ResourcesMT10RA.ResourceManager.GetString("VALIDATE_SEGMENT_LT_81Pt88"));
                        }
                        // Equal neighbours fail too: boundaries 5, 10, 10 are rejected at the
                        // third box.
                        if (seg > maxValue)
                        {
                            maxValue = seg;
                        }
                        else
                        {
                            throw new Exception(
                                ResourcesMT10RA.ResourceManager.GetString("VALIDATE_SEGMENT_DISORDER"));
                        }

                        // Stored ×100 and rounded: 10.2 becomes 1020.
                        ushort rawSeg = (ushort)Math.Round(seg * 100.0);

                        DataUnion du;
                        du = new DataUnion();
                        du.USHORT16_0 = rawSeg;
                        list.Add(du);
                    }

                    // Reached only if all five boundaries passed, so the five registers are always
                    // sent together.
                    commService.AddUserRequest(commRequest);
                    return true;
                }
                catch (Exception e)
                {
                    // Parse failures and validation failures both end here and show their message;
                    // nothing has been queued at that point.
                    MessageBox.Show(e.Message);
                    return false;
                }
            }
        }

        private void SetEpsilonCalibSegCoff()
        {
            try
            {
                // Sends all sixteen coefficients as one request of 32 registers, row by row in
                // arrayEpCalibSegCoff order. It does not check IsRunning.
                CommRequest commRequest = new CommRequest();
                commRequest.command = (int)ENUM_COMMAND_MT10RA.SET_EPCALIBSEGCOFF;
                IList<DataUnion> list = commRequest.data;

                // Loop order must stay row then column so that register pair i * 4 + j matches the
                // read handler's index mapping.
                for (int i = 0; i < 4; i++)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        float coff = float.Parse(arrayEpCalibSegCoff[i][j].Text.Trim());

                        DataUnion du;
                        du = new DataUnion();
                        // The union exposes the same four bytes as a float and as individual
                        // bytes, which is how the float is split into registers.
                        du.Float0 = coff;

                        //小端，即低位先传
                        byte a4 = du.UBYTE8_0;
                        // Bytes 0 and 1 go into the first register of the pair and bytes 2 and 3
                        // into the second, the same pairing the GET_EPCALIBSEGCOFF handler uses to
                        // rebuild the float.
                        byte a3 = du.UBYTE8_1;
                        byte a2 = du.UBYTE8_2;
                        byte a1 = du.UBYTE8_3;

                        DataUnion du2;
                        du2 = new DataUnion();
                        // Each byte keeps its position inside its register, so the float's byte
                        // order is kept and not reversed.
                        du2.UBYTE8_0 = a4;
                        du2.UBYTE8_1 = a3;
                        list.Add(du2);

                        du2 = new DataUnion();
                        du2.UBYTE8_0 = a2;
                        du2.UBYTE8_1 = a1;
                        list.Add(du2);
                    }
                }

                // Reached only if every box parsed; one bad box aborts the whole table, and the
                // message from float.Parse is shown below.
                commService.AddUserRequest(commRequest);
            }
            catch (Exception e)
            {
                // Shows the parse error text for the first box that failed; no registers are sent.
                MessageBox.Show(e.Message);
            }
        }

        private void comboBoxSoilType_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void buttonGetVWCCalib_Click(object sender, EventArgs e)
        {
            if (false == this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            // Queues the air and water calibration reads one after the other; each response fills
            // its own box and range colour.
            GetCalibAir();
            GetCalibWater();
        }

        private void buttonGetVwcEcCompensate_Click(object sender, EventArgs e)
        {
            if (false == this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetVwcEcCompensate();
        }

        private void buttonSetVwcEcCompensate_Click(object sender, EventArgs e)
        {
            SetVwcEcCompensate();
        }

        private void SetVwcEcCompensate()
        {
            if (false == this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            else
            {
                CommRequest commRequest = new CommRequest();
                commRequest.command = (int)ENUM_COMMAND_MT10RA.SET_VWCECCOMPENSATE;
                IList<DataUnion> list = commRequest.data;

                DataUnion du;
                if (comboBoxVwcEcCompensate.SelectedValue == null)
                {
                    MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                    return;
                }
                du = new DataUnion();
                // One register holding the selected compensation value; the response handler reads
                // it back.
                du.USHORT16_0 = (ushort)(int)comboBoxVwcEcCompensate.SelectedValue;
                list.Add(du);

                commService.AddUserRequest(commRequest);
            }
        }

        private void GetVwcEcCompensate()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MT10RA.GET_VWCECCOMPENSATE;
            commService.AddUserRequest(commRequest);
        }

        private void buttonGetTempSensorSel_Click(object sender, EventArgs e)
        {
            if (false == this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetTempSensorSel();
        }

        private void GetTempSensorSel()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MT10RA.GET_TEMPSENSORSEL;
            commService.AddUserRequest(commRequest);
        }

        private void SetTempSensorSel()
        {
            if (false == this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            else
            {
                CommRequest commRequest = new CommRequest();
                commRequest.command = (int)ENUM_COMMAND_MT10RA.SET_TEMPSENSORSEL;
                IList<DataUnion> list = commRequest.data;

                DataUnion du;
                if (comboBoxTempSensorSel.SelectedValue == null)
                {
                    MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                    return;
                }
                du = new DataUnion();
                // One register holding the selected temperature sensor; a selection is expected in
                // the combo box, since SelectedValue is null otherwise.
                du.USHORT16_0 = (ushort)(int)comboBoxTempSensorSel.SelectedValue;
                list.Add(du);

                commService.AddUserRequest(commRequest);
            }
        }

        private void buttonSetTempSensorSel_Click(object sender, EventArgs e)
        {
            SetTempSensorSel();
        }
    }
}
