/*
 * Runs the MEC20 sensor screen as a Windows Forms user control that talks to one device through a
 * CommSrviceMEC20 worker. On load it binds every option combo box to a list from MEC20DataModel
 * and groups the calibration text boxes and DAC spinners into arrays, so other members can walk
 * them by index. Clicking Start takes the communication parameters from GlobalData, or from a
 * dialog if none are selected, then creates the service and runs its DoWork on a new background
 * thread. It then issues the read calls in RefreshDeviceParams. Messages the worker raises through
 * MessageSend are marshalled back to the UI thread by _subthread_MessageSend before Message
 * handles them. The control shares deviceCommParams, commService and the status text box across
 * these paths, and registers itself with the CommPortManager singleton when it is built.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties;

namespace Com.DrasaRen.SensorOneSet.GUI.MEC20
{
    /// <summary>
    /// MEC20传感器专属界面
    /// _20211101_v2.0.0_实现
    /// _20220310_v3.0.0_优化，将界面根据功能进行了分割
    /// </summary>
    public partial class UCMEC20 : UserControl, ICommController
    {
        #region 组件条件初始化定义
        /// <summary>
        /// 获取当前拥有键盘焦点的窗口句柄
        /// </summary>
        /// <returns></returns>
        [DllImport("user32.dll", EntryPoint = "GetFocus", CharSet = CharSet.Auto)]
        internal static extern IntPtr GetFocus();

        #region 数值条件组件初始化
        private NumericUpDown[] arrayNudDacCalib;
        /// <summary>
        /// Five epsilon calibration boundaries, Seg0 to Seg4, filled in UCMEC20_Load. Five
        /// boundaries mark out the four fitting segments whose coefficients are held in
        /// arrayEpCalibSegCoff.
        /// </summary>
        private TextBox[] arrayEpCalibSeg;
        /// <summary>
        /// Four rows of four coefficient boxes. Row i belongs to the segment between boundary i and
        /// boundary i+1: row 0 is Seg01 and row 3 is Seg34. The column index follows the Coff0 to
        /// Coff3 suffix.
        /// </summary>
        private TextBox[][] arrayEpCalibSegCoff;
        /// <summary>
        /// Holds a single box, textBoxEcVwcCompDivEC1. Code that loops over this array therefore
        /// never reaches the DivEC0 or DivEC2 boxes.
        /// </summary>
        private TextBox[] arrayEcVwcCompDivEC;
        /// <summary>
        /// Two rows of four EC-VWC compensation coefficient boxes. Row 0 is Coff00 to Coff03 and
        /// row 1 is Coff10 to Coff13.
        /// </summary>
        private TextBox[][] arrayEcVwcCompCoff;
        #endregion
        #endregion

        #region 界面组件
        /// <summary>
        /// Start and Stop are toggled as a pair. Load enables only Start, and a successful Start
        /// click turns Start off and Stop on.
        /// </summary>
        private Button buttonStartComm;
        private Button buttonStopComm;
        private TextBox textBoxCommParams;
        private TextBox textBoxCurrentStatus;
        private Label label1;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private Button buttonGetDeviceInfo;
        private Button buttonGetModInfo;
        private Button buttonSetModInfo;
        private Button buttonFillModInfo;
        private TextBox textBoxDeviceInfo;
        /// <summary>
        /// The manufacture date, time and serial number boxes are disabled in UCMEC20_Load, so the
        /// user can only view them.
        /// </summary>
        private TextBox textBoxDeviceManuDate;
        private TextBox textBoxDeviceManuTime;
        private TextBox textBoxDeviceSerNo;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label10;
        private TextBox textBoxUsartAddress;
        private ComboBox comboBoxUsartProtocol;
        private ComboBox comboBoxUsartBaudrate;
        private ComboBox comboBoxUsartDataBits;
        private ComboBox comboBoxUsartStopBits;
        private ComboBox comboBoxUsartParity;
        private TextBox textBoxUsartResponseDelay;
        private TextBox textBoxUsartActiveOutputInterval;
        private Button buttonSetUsart;
        private Button buttonGetUsart;
        private Label label14;
        /// <summary>
        /// Blocks style while idle and Marquee style once communication has been started, so it
        /// shows activity and not progress.
        /// </summary>
        private ProgressBar progressBar;
        private Button buttonRefreshAllParams;
        private GroupBox groupBox3;
        private TextBox textBoxMSVTemp;
        private Label label9;
        private GroupBox groupBox4;
        /// <summary>
        /// Made movable and resizable in UCMEC20_Load, but it ends up hidden there because a later
        /// line sets Visible to false.
        /// </summary>
        private GroupBox groupBoxFactoryConfig;
        private Button buttonUnlock;
        private Button buttonSetSensorType;
        private Button buttonGetSensorType;
        private ComboBox comboBoxSensorType;
        private ComboBox comboBoxOutputType;
        private Button buttonSetOutputType;
        private Button buttonGetOutputType;
        private ComboBox comboBoxECUpperRange;
        private Button buttonSetECUpperRange;
        private Button buttonGetECUpperRange;
        private Button buttonSetAll1;
        private Button button1;
        /// <summary>
        /// The DAC spinners are disabled in UCMEC20_Load through arrayNudDacCalib.
        /// </summary>
        private NumericUpDown nudVLOT;
        private NumericUpDown nudVHIT;
        private NumericUpDown nudVLOM;
        private NumericUpDown nudVHIM;
        private Label label16;
        private Label label17;
        private NumericUpDown nudIHIM;
        private NumericUpDown nudILOM;
        private NumericUpDown nudIHIT;
        private NumericUpDown nudILOT;
        private Label label18;
        private Label label19;
        private Label label20;
        private Label label22;
        private Button buttonDacModeMax;
        private Button buttonDacModeMin;
        private Button buttonDacModeNormal;
        private Label label23;
        private Label label24;
        private Label label25;
        private Label label26;
        private Label label31;
        private Label label32;
        private Label label33;
        private Label label34;
        private Label label57;
        private TextBox textBoxEpsilon;
        private Label label12;
        private Label label11;
        private TextBox textBoxECTempCalibed;
        private ComboBox comboBoxMSUpperRange;
        private Button buttonSetMSUpperRange;
        private Button buttonGetMSUpperRange;
        private Label label27;
        private Label label13;
        private ComboBox comboBoxAQParam1;
        private ComboBox comboBoxAQParam0;
        private Button buttonSetAQParamType;
        private Button buttonGetAQParamType;
        private Button buttonSetSoilType;
        private Button buttonGetSoilType;
        private ComboBox comboBoxSoilType;
        private Label label28;
        private TextBox textBoxVWC;
        private ComboBox comboBoxTempUnit;
        private Label label29;
        private TextBox textBoxTDS;
        private Label label15;
        private TextBox textBoxSalt;
        private TextBox textBoxECTempCoff;
        private Label label37;
        private Label label30;
        private Label label40;
        private TextBox textBoxTdsCoff;
        private Label label39;
        private TextBox textBoxSaltCoff;
        private Label label38;
        private Label label43;
        private Label label42;
        private Label label41;
        private Label labelECUnit;
        private Label labelTDSUnit;
        private Label labelSaltUnit;
        private Label labelTempUnit;
        private Label label45;
        private Label label46;
        private ComboBox comboBoxECMeasMethod;
        private GroupBox groupBoxVWCUDF;
        private Label label47;
        private Label label48;
        private Label label49;
        private Label label50;
        /// <summary>
        /// The sixteen segment coefficient boxes are read and written through arrayEpCalibSegCoff,
        /// not one by one.
        /// </summary>
        private TextBox textBoxEpCalibSeg34Coff3;
        private TextBox textBoxEpCalibSeg34Coff2;
        private TextBox textBoxEpCalibSeg34Coff1;
        private TextBox textBoxEpCalibSeg34Coff0;
        private TextBox textBoxEpCalibSeg23Coff3;
        private TextBox textBoxEpCalibSeg23Coff2;
        private TextBox textBoxEpCalibSeg23Coff1;
        private TextBox textBoxEpCalibSeg23Coff0;
        private TextBox textBoxEpCalibSeg12Coff3;
        private TextBox textBoxEpCalibSeg12Coff2;
        private TextBox textBoxEpCalibSeg12Coff1;
        private TextBox textBoxEpCalibSeg12Coff0;
        private TextBox textBoxEpCalibSeg01Coff3;
        private TextBox textBoxEpCalibSeg01Coff2;
        private TextBox textBoxEpCalibSeg01Coff1;
        private TextBox textBoxEpCalibSeg01Coff0;
        private TextBox textBoxEpsilonCalibSeg4;
        private TextBox textBoxEpsilonCalibSeg3;
        private TextBox textBoxEpsilonCalibSeg2;
        private TextBox textBoxEpsilonCalibSeg1;
        private TextBox textBoxEpsilonCalibSeg0;
        private Button buttonSetVWCUDF;
        private Button buttonGetVWCUDF;
        private Label label51;
        private Label label89;
        private Label label63;
        private Label label61;
        private Label label60;
        private Label label58;
        private Label label56;
        private Label label55;
        private Label label54;
        private Label label53;
        private Label label52;
        private Label label93;
        private Label label92;
        private Label label91;
        private Label label90;
        private Label label94;
        private Label label68;
        private Label label71;
        private Label label70;
        private Label label72;
        private TextBox textBoxRawADC;
        private ComboBox comboBoxVwcEcCompensate;
        private Button buttonSetVwcEcCompensate;
        private Button buttonGetVwcEcCompensate;
        private ComboBox comboBoxTempSensorSel;
        private Button buttonSetTempSensorSel;
        private Button buttonGetTempSensorSel;
        private Label label66;
        private Button buttonGetVWCCalib;
        private Label label67;
        private Label label65;
        private Button buttonSetCalibWater;
        private TextBox textBoxCalibWater;
        private Button buttonSetCalibAir;
        private TextBox textBoxCalibAir;
        private Label label21;
        private TextBox textBoxFactoryRawAD;
        private Label label36;
        private Button buttonGetTempCalib;
        private TextBox textBoxTempCalib;
        private Button buttonSetTempCalib;
        private Label label35;
        private Button buttonSetECCalib3;
        private Button buttonGetECCalib;
        private TextBox textBoxECCalib3;
        private Button buttonSetECCalib0;
        private Label label64;
        private TextBox textBoxECFactoryRawAD;
        private Label label62;
        private TextBox textBoxECCalib0;
        private Label label59;
        private Label label69;
        private Button buttonSetEC3;
        private Button buttonSetEC0;
        private Button buttonSetWater;
        private Button buttonSetAir;
        private CheckBox checkBoxKeepCoffs;
        private Label label44;
        private Label label81;
        private CheckBox checkBoxLockEcVwcCompTable;
        private Label label83;
        private Label label84;
        private Label label85;
        private Label label86;
        private Label label87;
        private Label label88;
        private Label label95;
        private Label label96;
        private Label label97;
        private Label label98;
        private Label label99;
        private Label label100;
        private Label label101;
        private Label label102;
        private Label label103;
        /// <summary>
        /// The eight compensation coefficient boxes are reached through arrayEcVwcCompCoff.
        /// </summary>
        private TextBox textBoxEcVwcCompCoff10;
        private Label label104;
        private Button buttonGetEcVwcComp;
        private TextBox textBoxEcVwcCompCoff13;
        private Button buttonSetEcVwcComp;
        private TextBox textBoxEcVwcCompCoff12;
        /// <summary>
        /// Of the three DivEC boxes, only DivEC1 is placed in arrayEcVwcCompDivEC.
        /// </summary>
        private TextBox textBoxEcVwcCompDivEC0;
        private TextBox textBoxEcVwcCompCoff11;
        private TextBox textBoxEcVwcCompDivEC1;
        private TextBox textBoxEcVwcCompDivEC2;
        private TextBox textBoxEcVwcCompCoff03;
        private TextBox textBoxEcVwcCompCoff00;
        private TextBox textBoxEcVwcCompCoff02;
        private TextBox textBoxEcVwcCompCoff01;
        private ComboBox comboBoxSensorName;
        private Button buttonSetSensorName;
        private Button buttonGetSensorName;
        #endregion

        #region 属性字段
        /// <summary>
        /// 通信参数
        /// </summary>
        public DeviceCommParams DeviceCommParams
        {
            // Returns the same object held in the public deviceCommParams field.
            get
            {
                return deviceCommParams;
            }
            set
            {
                // Assigning through the property also runs setCommParams. Writing the public field
                // directly skips that call, which is why the Start handler calls setCommParams
                // itself after it sets the field from the dialog.
                deviceCommParams = value;
                setCommParams();
            }
        }
        #endregion

        #region 字段
        /// <summary>
        /// 通信参数
        /// </summary>
        public DeviceCommParams deviceCommParams = null;
        /// <summary>
        /// MEC20通信服务
        /// </summary>
        private CommSrviceMEC20 commService = null;
        /// <summary>
        /// EC量纲
        /// </summary>
        private int ecUnit = MEC20DataModel.ECUNIT_US_CM;
        /// <summary>
        /// Salt量纲
        /// </summary>
        private int saltUnit = MEC20DataModel.SALTUNIT_MG_L;
        /// <summary>
        /// Tds量纲
        /// </summary>
        private int tdsUnit = MEC20DataModel.TDSUNIT_MG_L;
        /// <summary>
        /// 信号量，允许多按钮点击时，仅接受结束运行后的点击
        /// 确保数据读写完整
        /// </summary>
        private bool IsSpinProcessed = true;
        /// <summary>
        /// 组件容器
        /// </summary>
        private IContainer components = null;
        #endregion

        #region 构造器
        /// <summary>
        /// 构造，将界面添加到目标端口管理
        /// </summary>
        public UCMEC20()
        {
            // The designer-built controls must exist before anything else uses the control.
            InitializeComponent();

            // Registers this control with the shared CommPortManager instance. The Start handler
            // goes through that same instance to stop every communication controller before it
            // starts its own.
            CommPortManager.GetInstance().AddCloseableWindow(this);
        }
        #endregion

        #region 事件监听处理
        /// <summary>
        /// "开始通信"按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonStartComm_Click(object sender, EventArgs e)
        {
            /* 串口的问题 */
            CommPortManager.GetInstance().StopAllCommController();

            /* 获取参数，一般配置来源于 */
            deviceCommParams = GlobalData.SelectedDeviceCommParams;

            /**
             * 执行配置时,选择了方案一的请求弹出窗口后,测试失败了,需要重新开始执行配置
             * 如果此时还会保留请求的指令,则重复弹出窗口;解决方案:执行时尽量清零数据
             */
            GlobalData.SelectedDeviceCommParams = null;

            // The global selection was just cleared, so a second Start click falls through to this
            // dialog unless something sets GlobalData.SelectedDeviceCommParams again in between.
            if (deviceCommParams == null)
            {
                // The dialog supplies the parameters when none were preselected. Only an OK result
                // lets the start continue.
                FormDeviceCommParams form = new FormDeviceCommParams();
                if (DialogResult.OK == form.ShowDialog())
                {
                    // The value is written to the field here, not through the property, so
                    // setCommParams is called explicitly on the next line.
                    deviceCommParams = form.deviceCommParams;
                    setCommParams();
                }
                else    //未提交通信参数
                {
                    // A cancelled dialog leaves the method before any service, thread or button
                    // state is created or changed.
                    return;
                }
            }

            IsSpinProcessed = true;
            // Each Start builds a fresh service and replaces the reference held in commService.
            // The MessageSend handler is attached to this new instance.
            commService = new CommSrviceMEC20(deviceCommParams);
            commService.MessageSend += new CommSrviceMEC20.MessageEventHandler(_subthread_MessageSend);
            // DoWork runs on its own thread, so the UI thread stays free while it runs. Everything
            // it reports comes back through MessageSend.
            System.Threading.Thread thread2 = new System.Threading.Thread(commService.DoWork);
            // The worker's UI culture follows the saved language index, so resource lookups on
            // that thread use the chosen language. For example, index 0 gives zh-CN, and any other
            // value, such as 1, gives en-US.
            switch (Settings.Default.LANGUAGE_IDX)
            {
                case 0:
                    thread2.CurrentUICulture = new System.Globalization.CultureInfo("zh-CN");
                    break;
                default:
                    thread2.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
                    break;
            }
            // Naming the thread makes it easy to find in the debugger's thread list.
            thread2.Name = "CommServiceMEC20";
            // The spin loop that follows does not return until IsAlive reports true, so the worker
            // has started before any reads are issued.
            thread2.Start();
            while (!thread2.IsAlive) ;



            // The read requests are issued only after the service exists and its thread is
            // running.
            RefreshDeviceParams();
            // The buttons and progress bar switch state only on a successful start. A cancelled
            // dialog leaves them as UCMEC20_Load set them.
            buttonStartComm.Enabled = false;
            buttonStopComm.Enabled = true;
            progressBar.Style = ProgressBarStyle.Marquee;
        }

        /// <summary>
        /// 刷新设备参数
        /// _MEC20直接调用将没有实参，后续使用线程运行时再使用赋值
        /// </summary>
        private void RefreshDeviceParams()
        {

            //模块信息
            GetModInfo();
            // Reads run in a fixed order: module info, device info, serial settings, measured
            // values and soil type, then the calibration data.
            GetDeviceInfo();
            GetUsart();
            GetMSV();

            //土壤类型，土壤类型为出厂配置存储，是可设置读出的
            GetSoilType();

            //应该放在此处，保证只调获取数据通信功能函数时不会被覆盖
            //介电常数标定区间及系数部分
            GetEpsilonCalibSeg();
            // The segment coefficients are requested after the boundaries, so a row in
            // arrayEpCalibSegCoff is filled after the segment edges it belongs to.
            GetEpsilonCalibSegCoff();
        }

        /// <summary>
        /// "停止通信"按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonStopComm_Click(object sender, EventArgs e)
        {
            // Stopping goes entirely through Stop.
            Stop();
        }

        /// <summary>
        /// 界面加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UCMEC20_Load(object sender, EventArgs e)
        {
            // Each combo box is bound to a list from MEC20DataModel. It shows the Name property,
            // and SelectedValue gives the Value property.
            comboBoxUsartProtocol.DataSource = MEC20DataModel.commProtocol;
            comboBoxUsartProtocol.DisplayMember = "Name";
            comboBoxUsartProtocol.ValueMember = "Value";

            // Protocol and baud rate keep the first entry that binding selects, because their
            // SelectedIndex is never reset.
            comboBoxUsartBaudrate.DataSource = MEC20DataModel.commBaudrate;
            comboBoxUsartBaudrate.DisplayMember = "Name";
            comboBoxUsartBaudrate.ValueMember = "Value";

            comboBoxUsartDataBits.DataSource = MEC20DataModel.commDatabits;
            comboBoxUsartDataBits.DisplayMember = "Name";
            comboBoxUsartDataBits.ValueMember = "Value";
            // Binding a DataSource selects the first item. Setting SelectedIndex to -1 clears
            // that, so the box stays empty until a value is read from the device.
            comboBoxUsartDataBits.SelectedIndex = -1;

            comboBoxUsartParity.DataSource = MEC20DataModel.commParity;
            comboBoxUsartParity.DisplayMember = "Name";
            comboBoxUsartParity.ValueMember = "Value";
            comboBoxUsartParity.SelectedIndex = -1;

            comboBoxUsartStopBits.DataSource = MEC20DataModel.commStopbits;
            comboBoxUsartStopBits.DisplayMember = "Name";
            comboBoxUsartStopBits.ValueMember = "Value";
            comboBoxUsartStopBits.SelectedIndex = -1;
            // The sensor type selection is cleared the same way, so an unread setting never shows
            // a default.
            comboBoxSensorType.DataSource = MEC20DataModel.sensorType;
            comboBoxSensorType.DisplayMember = "Name";
            comboBoxSensorType.ValueMember = "Value";
            comboBoxSensorType.SelectedIndex = -1;

            comboBoxOutputType.DataSource = MEC20DataModel.outputType;
            comboBoxOutputType.DisplayMember = "Name";
            comboBoxOutputType.ValueMember = "Value";
            comboBoxOutputType.SelectedIndex = -1;

            // Both range boxes start empty so they do not suggest a range before one is read.
            comboBoxECUpperRange.DataSource = MEC20DataModel.ecUpperRange;
            comboBoxECUpperRange.DisplayMember = "Name";
            comboBoxECUpperRange.ValueMember = "Value";
            comboBoxECUpperRange.SelectedIndex = -1;
  
            comboBoxMSUpperRange.DataSource = MEC20DataModel.msUpperRange;
            comboBoxMSUpperRange.DisplayMember = "Name";
            comboBoxMSUpperRange.ValueMember = "Value";
            comboBoxMSUpperRange.SelectedIndex = -1;

            // The compensation and temperature sensor selections also start empty.
            comboBoxVwcEcCompensate.DataSource = MEC20DataModel.ecVwcEcCompensate;
            comboBoxVwcEcCompensate.DisplayMember = "Name";
            comboBoxVwcEcCompensate.ValueMember = "Value";
            comboBoxVwcEcCompensate.SelectedIndex = -1;

            comboBoxTempSensorSel.DataSource = MEC20DataModel.tempSensorSel;
            comboBoxTempSensorSel.DisplayMember = "Name";
            comboBoxTempSensorSel.ValueMember = "Value";
            comboBoxTempSensorSel.SelectedIndex = -1;

            // The two AQ parameter boxes are bound to separate lists and both start empty.
            comboBoxAQParam0.DataSource = MEC20DataModel.aqParam0;
            comboBoxAQParam0.DisplayMember = "Name";
            comboBoxAQParam0.ValueMember = "Value";
            comboBoxAQParam0.SelectedIndex = -1;
            comboBoxAQParam1.DataSource = MEC20DataModel.aqParam1;
            comboBoxAQParam1.DisplayMember = "Name";
            comboBoxAQParam1.ValueMember = "Value";
            comboBoxAQParam1.SelectedIndex = -1;

            comboBoxSoilType.DataSource = MEC20DataModel.soilType;
            comboBoxSoilType.DisplayMember = "Name";
            comboBoxSoilType.ValueMember = "Value";
            // Soil type is the one option that keeps index 0, the standard soil entry, so
            // calibration starts from that entry.
            comboBoxSoilType.SelectedIndex = 0;//首选项为标准土壤，用于初始化标定

            // The temperature unit starts empty.
            comboBoxTempUnit.DataSource = MEC20DataModel.tempUnit;
            comboBoxTempUnit.DisplayMember = "Name";
            comboBoxTempUnit.ValueMember = "Value";
            comboBoxTempUnit.SelectedIndex = -1;

            // The EC measurement method starts empty.
            comboBoxECMeasMethod.DataSource = MEC20DataModel.ecMeasMethod;
            comboBoxECMeasMethod.DisplayMember = "Name";
            comboBoxECMeasMethod.ValueMember = "Value";
            comboBoxECMeasMethod.SelectedIndex = -1;

            // The sensor name starts empty like the other device options.
            comboBoxSensorName.DataSource = MEC20DataModel.sensorName;
            comboBoxSensorName.DisplayMember = "Name";
            comboBoxSensorName.ValueMember = "Value";
            comboBoxSensorName.SelectedIndex = -1;

            // The idle state is set here: only Start is enabled, and the progress bar shows
            // blocks.
            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            progressBar.Style = ProgressBarStyle.Blocks;


            //校准区域可移动、可缩放
            new ControlMoveResize(groupBoxFactoryConfig, this);
            // The group is shown while ControlMoveResize is attached and then hidden further down.
            groupBoxFactoryConfig.Visible = true;


            // The user-defined VWC group gets the same move and resize handling and stays visible.
            new ControlMoveResize(groupBoxVWCUDF, this);
            groupBoxVWCUDF.Visible = true;


            //隐藏出厂配置
            groupBoxFactoryConfig.Visible = false;


            //保证时间戳唯一,不可被更改;参考SN的唯一性
            textBoxDeviceManuDate.Enabled = false;
            // The time and serial number boxes are disabled like the date box, so none of them can
            // be edited.
            textBoxDeviceManuTime.Enabled = false;
            textBoxDeviceSerNo.Enabled = false;


            //不可编辑，隐藏功能
            buttonFillModInfo.Visible = false;
            // The fill and set buttons for module info are hidden, so module info is only read on
            // this screen.
            buttonSetModInfo.Visible = false;

            //数值条件组件内容赋值
            {
                //出厂DAC校准
                arrayNudDacCalib = new NumericUpDown[8] { nudVLOT,nudVHIT,nudVLOM,nudVHIM,nudILOT,nudIHIT,nudILOM,nudIHIM };
                // Loops over all eight entries, so every DAC spinner is disabled after load.
                for (int i = 0; i < arrayNudDacCalib.Length; i++)
                {
                    arrayNudDacCalib[i].Enabled = false;
                }

                //介电常数标定值及多断拟合区间系数
                arrayEpCalibSeg = new TextBox[5] {
                    textBoxEpsilonCalibSeg0,
                    textBoxEpsilonCalibSeg1,
                    textBoxEpsilonCalibSeg2,
                    textBoxEpsilonCalibSeg3,
                    textBoxEpsilonCalibSeg4};
                // The outer index selects the segment (0 to 3) and the inner index selects the
                // coefficient (0 to 3), so a full walk visits 4 × 4 = 16 boxes.
                arrayEpCalibSegCoff = new TextBox[4][] {
                    new TextBox[4]{
                        textBoxEpCalibSeg01Coff0,
                        textBoxEpCalibSeg01Coff1,
                        textBoxEpCalibSeg01Coff2,
                        textBoxEpCalibSeg01Coff3 },
                    new TextBox[4]{
                        textBoxEpCalibSeg12Coff0,
                        textBoxEpCalibSeg12Coff1,
                        textBoxEpCalibSeg12Coff2,
                        textBoxEpCalibSeg12Coff3 },
                    new TextBox[4]{
                        textBoxEpCalibSeg23Coff0,
                         textBoxEpCalibSeg23Coff1,
                         textBoxEpCalibSeg23Coff2,
                         textBoxEpCalibSeg23Coff3 },
                    new TextBox[4]{
                        textBoxEpCalibSeg34Coff0,
                         textBoxEpCalibSeg34Coff1,
                         textBoxEpCalibSeg34Coff2,
                         textBoxEpCalibSeg34Coff3 }
                };

                //EC-VWC介电响应补偿系数
                arrayEcVwcCompDivEC = new TextBox[] {
                    textBoxEcVwcCompDivEC1};
                // Two rows, 0 and 1, of four coefficients each, 8 boxes in total.
                arrayEcVwcCompCoff = new TextBox[][] {
                    new TextBox[4]{
                        textBoxEcVwcCompCoff00,
                        textBoxEcVwcCompCoff01,
                        textBoxEcVwcCompCoff02,
                        textBoxEcVwcCompCoff03 },
                    new TextBox[4]{
                        textBoxEcVwcCompCoff10,
                        textBoxEcVwcCompCoff11,
                        textBoxEcVwcCompCoff12,
                        textBoxEcVwcCompCoff13 }
                };
            }

        }
        #endregion

        #region 消息处理
        /// <summary>
        /// 消息处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _subthread_MessageSend(object sender, MessageEventArgs e)
        {
            // The event is raised on the worker thread, so the UI must not be touched here
            // directly.
            try
            {
                // Message does the actual handling. It is wrapped in a delegate so it can be
                // passed to Invoke.
                MessageHandler messageHandler = new MessageHandler(this.Message);
                // Invoke is synchronous: the worker thread waits while Message runs on the UI
                // thread. Any exception from Invoke or from Message is caught and discarded, and
                // the worker carries on.
                this.Invoke(messageHandler, e);//调用后台线程
            }
            catch (Exception)
            {
            }
        }
        #endregion

        /// <summary>
        /// 设置当前状态，并弹框提示
        /// </summary>
        /// <param name="message"></param>
        private void SetCurrentStatusAndShowMessage(string message)
        {
            //状态框
            textBoxCurrentStatus.Text = DateTime.Now + ": " + message;

            //弹窗显示状态
            MessageBox.Show(textBoxCurrentStatus.Text);
        }

        /// <summary>
        /// 设置当前状态
        /// </summary>
        /// <param name="message"></param>
        private void SetCurrentStatus(string message)
        {
            // The text is the current local time, formatted by the current culture, followed by
            // the message. The same prefix is written by SetCurrentStatusAndShowMessage, which
            // also shows that text in a message box. Both write to a control, so they must run on
            // the UI thread.
            textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
        }
    }
}
