/*
 * Hosts the sensor configuration panel as a user control that drives a CommSrviceSlabSense worker
 * on its own thread. Pressing start takes preselected comm parameters or asks for them in a
 * dialog, starts the worker, and then runs a fixed series of reads through RefreshDeviceParams.
 * Replies come back on the worker thread through the MessageSend event. _subthread_MessageSend
 * moves them onto the UI thread into Message, so all control updates run there. UCSlabSense_Load
 * must run before any calibration table code, because it binds every combo box to its
 * SlabSenseDataModel list and builds the text-box arrays that group the table cells; until then
 * those arrays are null.
 */
using Com.DrasaRen.SensorOneSet.Common;
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;
using System.Globalization;

namespace Com.DrasaRen.SensorOneSet.GUI.SlabSense
{
    /// <summary>
    /// SlabSense用户控件类
    /// <p>该类不是线程安全的</p>
    /// </summary>
    public partial class UCSlabSense : UserControl, ICommController
    {
        /// <summary>
        /// Five boundary cells of the user-defined VWC calibration table, with index 0 to 4
        /// following the digit in the control name; null until UCSlabSense_Load fills it.
        /// </summary>
        private TextBox[] arrayVwcUdfCalibDivEpsilon = null;
        /// <summary>
        /// Coefficient cells of the same table as [row][column], four rows of four. The two digits
        /// in a name give the indexes, so textBoxVwcUdfCalibCoff12 is arrayVwcUdfCalibCoff[1][2].
        /// </summary>
        private TextBox[][] arrayVwcUdfCalibCoff = null;

        /// <summary>
        /// Five raw AD boundary cells of the user-defined epsilon calibration table, built in
        /// UCSlabSense_Load in the order of the name digits.
        /// </summary>
        private TextBox[] arrayEpUdfCalibDivRawAD = null;
        /// <summary>
        /// Epsilon table coefficients, laid out like arrayVwcUdfCalibCoff as 4 by 4, so
        /// textBoxEpUdfCalibCoff30 is [3][0].
        /// </summary>
        private TextBox[][] arrayEpUdfCalibCoff = null;

        /// <summary>
        /// Holds a single cell, textBoxEcVwcCompDivEC1. textBoxEcVwcCompDivEC0 and
        /// textBoxEcVwcCompDivEC2 exist as controls but are not reached through this array, so code
        /// indexing it has only index 0.
        /// </summary>
        private TextBox[] arrayEcVwcCompDivEC = null;
        /// <summary>
        /// EC-to-VWC compensation coefficients in two rows of four, with [row][column] taken from
        /// the name digits.
        /// </summary>
        private TextBox[][] arrayEcVwcCompCoff = null;

        /// <summary>
        /// Designer-created controls. The calibration cells among them are also reached through the
        /// arrays above, so renaming or removing a cell also means updating UCSlabSense_Load.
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
        private ProgressBar progressBar;
        private Button buttonRefreshAllParams;
        private GroupBox groupBox3;
        private TextBox textBoxMSVTemp;
        private Label label9;
        private GroupBox groupBox4;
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
        private Label label57;
        private TextBox textBoxEpsilon;
        private Label label12;
        private Label label11;
        private TextBox textBoxECTempCalibed;
        private ComboBox comboBoxMSUpperRange;
        private Button buttonSetMSUpperRange;
        private Button buttonGetMSUpperRange;
        private Button buttonSetSoilType;
        private Button buttonGetSoilType;
        private ComboBox comboBoxSoilType;
        private Label label28;
        private TextBox textBoxVWC;
        private ComboBox comboBoxTempUnit;
        private Label label29;
        private TextBox textBoxAirVaporPressure;
        private Label label15;
        private TextBox textBoxECPoreTempCalibed;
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
        private Label labelECpUnit;
        private Label labelTempUnit;
        private Label label45;
        private Label label46;
        private ComboBox comboBoxECMeasMethod;
        private GroupBox groupBoxVWCUDF;
        private Label label47;
        private Label label48;
        private Label label49;
        private Label label50;
        private TextBox textBoxVwcUdfCalibCoff33;
        private TextBox textBoxVwcUdfCalibCoff32;
        private TextBox textBoxVwcUdfCalibCoff31;
        private TextBox textBoxVwcUdfCalibCoff30;
        private TextBox textBoxVwcUdfCalibCoff23;
        private TextBox textBoxVwcUdfCalibCoff22;
        private TextBox textBoxVwcUdfCalibCoff21;
        private TextBox textBoxVwcUdfCalibCoff20;
        private TextBox textBoxVwcUdfCalibCoff13;
        private TextBox textBoxVwcUdfCalibCoff12;
        private TextBox textBoxVwcUdfCalibCoff11;
        private TextBox textBoxVwcUdfCalibCoff10;
        private TextBox textBoxVwcUdfCalibCoff03;
        private TextBox textBoxVwcUdfCalibCoff02;
        private TextBox textBoxVwcUdfCalibCoff01;
        private TextBox textBoxVwcUdfCalibCoff00;
        private TextBox textBoxVwcUdfCalibDivEpsilon4;
        private TextBox textBoxVwcUdfCalibDivEpsilon3;
        private TextBox textBoxVwcUdfCalibDivEpsilon2;
        private TextBox textBoxVwcUdfCalibDivEpsilon1;
        private TextBox textBoxVwcUdfCalibDivEpsilon0;
        private Button buttonSetVwcUdfCalib;
        private Button buttonGetVwcUdfCalib;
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
        private CheckBox checkBoxLockVwcUdfCalibTable;
        private Label labelTempUnitDew;
        private Label label77;
        private Label labelTempUnitAir;
        private Label label74;
        private TextBox textBoxMSVHumiAir;
        private Label label75;
        private TextBox textBoxMSVDewAir;
        private TextBox textBoxMSVTempAir;
        private Label label76;
        private Label label79;
        private CheckBox checkBoxLockEpUdfCalibTable;
        private Label label13;
        private Label label16;
        private Label label17;
        private Label label18;
        private Label label19;
        private Label label20;
        private Label label22;
        private Label label23;
        private Label label24;
        private Label label25;
        private Label label26;
        private Label label27;
        private Label label31;
        private Label label32;
        private Label label33;
        private Label label34;
        private Label label44;
        private Label label68;
        private Label label73;
        private Label label78;
        private TextBox textBoxEpUdfCalibCoff33;
        private TextBox textBoxEpUdfCalibCoff32;
        private TextBox textBoxEpUdfCalibCoff31;
        private TextBox textBoxEpUdfCalibCoff30;
        private TextBox textBoxEpUdfCalibCoff23;
        private TextBox textBoxEpUdfCalibCoff22;
        private TextBox textBoxEpUdfCalibCoff21;
        private TextBox textBoxEpUdfCalibCoff20;
        private TextBox textBoxEpUdfCalibCoff13;
        private TextBox textBoxEpUdfCalibCoff12;
        private TextBox textBoxEpUdfCalibCoff11;
        private TextBox textBoxEpUdfCalibCoff10;
        private TextBox textBoxEpUdfCalibCoff03;
        private TextBox textBoxEpUdfCalibCoff02;
        private TextBox textBoxEpUdfCalibCoff01;
        private TextBox textBoxEpUdfCalibCoff00;
        private TextBox textBoxEpUdfCalibDivRawAD4;
        private TextBox textBoxEpUdfCalibDivRawAD3;
        private TextBox textBoxEpUdfCalibDivRawAD2;
        private TextBox textBoxEpUdfCalibDivRawAD1;
        private TextBox textBoxEpUdfCalibDivRawAD0;
        private Button buttonSetEpUdfCalib;
        private Button buttonGetEpUdfCalib;
        private Label label80;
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
        private TextBox textBoxEcVwcCompCoff10;
        private Label label104;
        private Button buttonGetEcVwcComp;
        private TextBox textBoxEcVwcCompCoff13;
        private Button buttonSetEcVwcComp;
        private TextBox textBoxEcVwcCompCoff12;
        private TextBox textBoxEcVwcCompDivEC0;
        private TextBox textBoxEcVwcCompCoff11;
        private TextBox textBoxEcVwcCompDivEC1;
        private TextBox textBoxEcVwcCompDivEC2;
        private TextBox textBoxEcVwcCompCoff03;
        private TextBox textBoxEcVwcCompCoff00;
        private TextBox textBoxEcVwcCompCoff02;
        private TextBox textBoxEcVwcCompCoff01;
        private Label label82;
        private Label label105;
        private Label label106;
        private TextBox textBoxAirVaporPressureSaturated;
        private Label label107;
        private Label label108;
        private TextBox textBoxAirVaporPressureDeficit;
        private Button buttonGetSN;
        private Button buttonSetSN;
        private TextBox textBoxSN;
        private TextBox textBoxFactoryCalibedAD;
        private Label label109;
        private Button buttonGetEpUdfCalibMethod;
        private Button buttonSetEpUdfCalibMethod;
        private ComboBox comboBoxEpsilonCalibMethod;
        private Label label111;
        private TextBox textBoxEpsilonOffset;
        private Label label110;

        /// <summary>
        /// SlabSense设备通讯参数
        /// </summary>
        public DeviceCommParams DeviceCommParams
        {
            set
            {
                // Stores the value first so that setCommParams works on the new value. Assigning
                // the public field deviceCommParams directly skips setCommParams.
                deviceCommParams = value;
                setCommParams();
            }

            get
            {
                // Returns the field as is, which stays null until parameters are assigned or
                // chosen in buttonStartComm_Click.
                return deviceCommParams;
            }
        }

        /// <summary>
        /// SlabSense设备通讯参数
        /// </summary>
        public DeviceCommParams deviceCommParams = null;

        /// <summary>
        /// SlabSense通讯服务
        /// </summary>
        private CommSrviceSlabSense commService = null;

        /// <summary>
        /// Both EC unit fields start at the SlabSenseDataModel constant ECUNIT_US_CM, and the TDS
        /// unit starts at TDSUNIT_MG_L.
        /// </summary>
        private int ecUnit = SlabSenseDataModel.ECUNIT_US_CM;
        private int ecpUnit = SlabSenseDataModel.ECUNIT_US_CM;
        private int tdsUnit = SlabSenseDataModel.TDSUNIT_MG_L;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Win32 GetFocus returns the handle of the window with keyboard focus in the calling
        /// thread's message queue, or zero if there is none. It only has meaning when called on the
        /// UI thread.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr GetFocus();
        
        /// <summary>
        /// SlabSense用户控件构造 
        /// </summary>
        public UCSlabSense()
        {
            // The controls must exist before the instance is handed to CommPortManager, so
            // InitializeComponent comes first.
            InitializeComponent();
            // Registers this control with the shared CommPortManager instance through
            // AddCloseableWindow, once per constructed control.
            CommPortManager.GetInstance().AddCloseableWindow(this);
        }

        #region 私有过程
        /// <summary>
        /// 启动通讯事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonStartComm_Click(object sender, EventArgs e)
        {
            // Asks CommPortManager to stop all comm controllers before this one creates its own
            // worker.
            CommPortManager.GetInstance().StopAllCommController();
            // Preselected parameters are used only once. The global slot is cleared right after it
            // is read, so the next start falls back to the dialog unless something sets the slot
            // again.
            deviceCommParams = GlobalData.SelectedDeviceCommParams;
            GlobalData.SelectedDeviceCommParams = null;

            // With nothing preselected, the user is asked. Cancel, or any result other than OK,
            // returns before a service or thread is created and leaves the buttons unchanged.
            if (deviceCommParams == null)
            {
                FormDeviceCommParams dlg = new FormDeviceCommParams();
                if (DialogResult.OK == dlg.ShowDialog())
                {
                    deviceCommParams = dlg.deviceCommParams;
                    // setCommParams is called only on this dialog path. Parameters taken from
                    // GlobalData are stored in the field without it.
                    setCommParams();
                }
                else
                    return;
            }

            // A new service is created on every start and replaces any earlier commService
            // reference.
            commService = new CommSrviceSlabSense(deviceCommParams);
            // The handler is subscribed before the thread starts, so messages the worker raises
            // from its first moment reach _subthread_MessageSend.
            commService.MessageSend += new CommSrviceSlabSense.MessageEventHandler(_subthread_MessageSend);
            Thread th = new Thread(new ThreadStart(commService.DoWork));
            // LANGUAGE_IDX 0 gives the worker a Chinese UI culture; every other value, such as 1
            // or 2, gives English. Resources looked up on the worker thread follow that choice.
            int langIdx = Properties.Settings.Default.LANGUAGE_IDX;
            if (langIdx == 0)
            {
                th.CurrentUICulture = new CultureInfo("zh-CN");
            }
            else
            {
                th.CurrentUICulture = new CultureInfo("en-US");
            }
            // The name only identifies the worker in a debugger or thread list.
            th.Name = "CommServiceSlabSense";
            th.Start();

            // Spins on the UI thread until the new thread reports alive, so RefreshDeviceParams
            // below runs only after the worker has started.
            while (!th.IsAlive)
            {
            }

            // Reads the device parameters once the worker is running.
            RefreshDeviceParams();

            // Disabling start, enabling stop and switching the progress bar to marquee mark the
            // session as running.
            buttonStartComm.Enabled = false;
            buttonStopComm.Enabled = true;
            progressBar.Style = ProgressBarStyle.Marquee;
        }

        /// <summary>
        /// 刷新参数
        /// </summary>
        private void RefreshDeviceParams()
        {
            // Fixed order: module and device identity, serial number, serial settings, measured
            // values, soil type, epsilon offset, and finally the user-defined VWC table boundaries
            // before its coefficients. The epsilon and EC compensation tables are not read here.
            GetModInfo();
            GetDeviceInfo();
            GetSN();
            GetUsart();
            GetMSV();
            GetSoilType();
            GetEpsilonOffset();
            GetVwcUdfCalibDivEpsilon();
            GetVwcUdfCalibCoff();
        }

        /// <summary>
        /// 停止通讯事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonStopComm_Click(object sender, EventArgs e)
        {
            // All stop handling is delegated to Stop.
            Stop();
        }

        /// <summary>
        /// 加载用户控件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UCSlabSense_Load(object sender, EventArgs e)
        {
            // Each combo is bound with DisplayMember Name and ValueMember Value, so SelectedValue
            // yields the Value of the chosen entry. Protocol and baud rate keep the first entry
            // that binding selects, while the other serial combos are reset to -1 and show empty
            // until the device is read.
            comboBoxUsartProtocol.DataSource = SlabSenseDataModel.commProtocol;
            comboBoxUsartProtocol.DisplayMember = "Name";
            comboBoxUsartProtocol.ValueMember = "Value";
            comboBoxUsartBaudrate.DataSource = SlabSenseDataModel.commBaudrate;
            comboBoxUsartBaudrate.DisplayMember = "Name";
            comboBoxUsartBaudrate.ValueMember = "Value";
            comboBoxUsartDataBits.DataSource = SlabSenseDataModel.commDatabits;
            comboBoxUsartDataBits.DisplayMember = "Name";
            comboBoxUsartDataBits.ValueMember = "Value";
            comboBoxUsartDataBits.SelectedIndex = -1;
            comboBoxUsartParity.DataSource = SlabSenseDataModel.commParity;
            comboBoxUsartParity.DisplayMember = "Name";
            comboBoxUsartParity.ValueMember = "Value";
            comboBoxUsartParity.SelectedIndex = -1;
            comboBoxUsartStopBits.DataSource = SlabSenseDataModel.commStopbits;
            comboBoxUsartStopBits.DisplayMember = "Name";
            comboBoxUsartStopBits.ValueMember = "Value";
            comboBoxUsartStopBits.SelectedIndex = -1;

            // The option combos start empty with SelectedIndex -1, so their SelectedValue is null
            // until a value is read or chosen.
            comboBoxSensorType.DataSource = SlabSenseDataModel.sensorType;
            comboBoxSensorType.DisplayMember = "Name";
            comboBoxSensorType.ValueMember = "Value";
            comboBoxSensorType.SelectedIndex = -1;
            comboBoxOutputType.DataSource = SlabSenseDataModel.outputType;
            comboBoxOutputType.DisplayMember = "Name";
            comboBoxOutputType.ValueMember = "Value";
            comboBoxOutputType.SelectedIndex = -1;
            comboBoxECUpperRange.DataSource = SlabSenseDataModel.ecUpperRange;
            comboBoxECUpperRange.DisplayMember = "Name";
            comboBoxECUpperRange.ValueMember = "Value";
            comboBoxECUpperRange.SelectedIndex = -1;

            comboBoxMSUpperRange.DataSource = SlabSenseDataModel.msUpperRange;
            comboBoxMSUpperRange.DisplayMember = "Name";
            comboBoxMSUpperRange.ValueMember = "Value";
            comboBoxMSUpperRange.SelectedIndex = -1;
            comboBoxVwcEcCompensate.DataSource = SlabSenseDataModel.ecVwcEcCompensate;
            comboBoxVwcEcCompensate.DisplayMember = "Name";
            comboBoxVwcEcCompensate.ValueMember = "Value";
            comboBoxVwcEcCompensate.SelectedIndex = -1;
            comboBoxTempSensorSel.DataSource = SlabSenseDataModel.tempSensorSel;
            comboBoxTempSensorSel.DisplayMember = "Name";
            comboBoxTempSensorSel.ValueMember = "Value";
            comboBoxTempSensorSel.SelectedIndex = -1;
            comboBoxSoilType.DataSource = SlabSenseDataModel.soilType;
            comboBoxSoilType.DisplayMember = "Name";
            comboBoxSoilType.ValueMember = "Value";
            // Soil type is the exception: index 0 preselects the first entry.
            comboBoxSoilType.SelectedIndex = 0;
            comboBoxTempUnit.DataSource = SlabSenseDataModel.tempUnit;
            comboBoxTempUnit.DisplayMember = "Name";
            comboBoxTempUnit.ValueMember = "Value";
            comboBoxTempUnit.SelectedIndex = -1;
            // Bound to a Clone of the shared epCalibMethod array. Controls bound to the very same
            // list in one BindingContext share a CurrencyManager and therefore one position, while
            // the copy gives this combo its own selection.
            comboBoxEpsilonCalibMethod.DataSource = SlabSenseDataModel.epCalibMethod.Clone();
            comboBoxEpsilonCalibMethod.DisplayMember = "Name";
            comboBoxEpsilonCalibMethod.ValueMember = "Value";
            comboBoxEpsilonCalibMethod.SelectedIndex = -1;

            comboBoxECMeasMethod.DataSource = SlabSenseDataModel.ecMeasMethod;
            comboBoxECMeasMethod.DisplayMember = "Name";
            comboBoxECMeasMethod.ValueMember = "Value";
            comboBoxECMeasMethod.SelectedIndex = -1;

            // Initial state with no session: only start is enabled and the progress bar is static.
            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            progressBar.Style = ProgressBarStyle.Blocks;

            // Each group box is wrapped in a ControlMoveResize with this control as owner and made
            // visible. The cmr variable is reused, so no reference to either instance is kept
            // here.
            ControlMoveResize cmr = new ControlMoveResize(groupBoxFactoryConfig, this);
            groupBoxFactoryConfig.Visible = true;

            cmr = new ControlMoveResize(groupBoxVWCUDF, this);
            groupBoxVWCUDF.Visible = true;

            // End state: the factory calibration panel is hidden while the user-defined VWC panel
            // stays shown.
            groupBoxFactoryConfig.Visible = false;
            // The manufacture date, time and serial number boxes are read-only displays, and the
            // buttons to fill and write module info are hidden.
            textBoxDeviceManuDate.Enabled = false;
            textBoxDeviceManuTime.Enabled = false;
            textBoxDeviceSerNo.Enabled = false;

            buttonFillModInfo.Visible = false;
            buttonSetModInfo.Visible = false;

            // Cells are listed in name-digit order, so a loop over the arrays maps index i to the
            // control whose name ends in i.
            arrayVwcUdfCalibDivEpsilon = new TextBox[] { textBoxVwcUdfCalibDivEpsilon0, textBoxVwcUdfCalibDivEpsilon1, textBoxVwcUdfCalibDivEpsilon2, textBoxVwcUdfCalibDivEpsilon3, textBoxVwcUdfCalibDivEpsilon4 };
            arrayVwcUdfCalibCoff = new TextBox[][] { new TextBox[] { textBoxVwcUdfCalibCoff00, textBoxVwcUdfCalibCoff01, textBoxVwcUdfCalibCoff02, textBoxVwcUdfCalibCoff03 }, new TextBox[] { textBoxVwcUdfCalibCoff10, textBoxVwcUdfCalibCoff11, textBoxVwcUdfCalibCoff12, textBoxVwcUdfCalibCoff13 }, new TextBox[] { textBoxVwcUdfCalibCoff20, textBoxVwcUdfCalibCoff21, textBoxVwcUdfCalibCoff22, textBoxVwcUdfCalibCoff23 }, new TextBox[] { textBoxVwcUdfCalibCoff30, textBoxVwcUdfCalibCoff31, textBoxVwcUdfCalibCoff32, textBoxVwcUdfCalibCoff33 } };

            arrayEpUdfCalibDivRawAD = new TextBox[] { textBoxEpUdfCalibDivRawAD0, textBoxEpUdfCalibDivRawAD1, textBoxEpUdfCalibDivRawAD2, textBoxEpUdfCalibDivRawAD3, textBoxEpUdfCalibDivRawAD4 };
            arrayEpUdfCalibCoff = new TextBox[][] { new TextBox[] { textBoxEpUdfCalibCoff00, textBoxEpUdfCalibCoff01, textBoxEpUdfCalibCoff02, textBoxEpUdfCalibCoff03 }, new TextBox[] { textBoxEpUdfCalibCoff10, textBoxEpUdfCalibCoff11, textBoxEpUdfCalibCoff12, textBoxEpUdfCalibCoff13 }, new TextBox[] { textBoxEpUdfCalibCoff20, textBoxEpUdfCalibCoff21, textBoxEpUdfCalibCoff22, textBoxEpUdfCalibCoff23 }, new TextBox[] { textBoxEpUdfCalibCoff30, textBoxEpUdfCalibCoff31, textBoxEpUdfCalibCoff32, textBoxEpUdfCalibCoff33 } };

            // Only DivEC1 is gathered here, so arrayEcVwcCompDivEC.Length is 1.
            arrayEcVwcCompDivEC = new TextBox[] { textBoxEcVwcCompDivEC1 };
            arrayEcVwcCompCoff = new TextBox[][] { new TextBox[] { textBoxEcVwcCompCoff00, textBoxEcVwcCompCoff01, textBoxEcVwcCompCoff02, textBoxEcVwcCompCoff03 }, new TextBox[] { textBoxEcVwcCompCoff10, textBoxEcVwcCompCoff11, textBoxEcVwcCompCoff12, textBoxEcVwcCompCoff13 } };
        }

        /// <summary>
        /// 子线程发送消息返回处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _subthread_MessageSend(object sender, MessageEventArgs e)
        {
            // Runs on the worker thread. Invoke moves the call onto the UI thread and waits for
            // Message to finish, so the worker pauses while the UI handles each message.
            try
            {
                MessageHandler messageHandler = new MessageHandler(Message);
                // Exceptions are caught and dropped, so the worker never sees them. This covers
                // Invoke itself failing, for example when the control is disposed or its handle is
                // not yet created, and errors thrown inside Message.
                Invoke(messageHandler, new object[]{ e });
            }
            catch (System.Exception)
            {
           
            }
        }

        /// <summary>
        /// 设置状态并弹出相关信息
        /// </summary>
        /// <param name="message"></param>
        private void SetCurrentStatusAndShowMessage(string message)
        {
            // Prefixes the message with DateTime.Now in the current culture's default format and
            // replaces the previous status text. MessageBox.Show is modal, so the UI thread stops
            // until the box is closed, and so does a worker waiting in Invoke.
            textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
            MessageBox.Show(textBoxCurrentStatus.Text);
        }

        /// <summary>
        /// 设置状态
        /// </summary>
        /// <param name="message"></param>
        private void SetCurrentStatus(string message)
        {
            // Writes the same timestamped status line as SetCurrentStatusAndShowMessage, replacing
            // the previous text, but shows no dialog.
            textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
        }
        #endregion
    }
}
