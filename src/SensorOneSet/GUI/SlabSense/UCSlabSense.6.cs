/*
 * Hosts a device panel that opens a communication session with a sensor through
 * CommSrviceSlabSense, shows replies on the UI and binds many option lists and calibration grids.
 * UCSlabSense_Load binds every combo box to a list from SlabSenseDataModel, sets which buttons and
 * groups are visible, and packs the calibration text boxes into arrays. buttonStartComm_Click
 * picks the connection parameters, starts the service's DoWork on a new named thread, and then
 * calls RefreshDeviceParams to send a fixed series of reads. Messages raised on the worker thread
 * are passed back to the UI thread through _subthread_MessageSend. The fields deviceCommParams and
 * commService carry state between starting, reading and stopping.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using Com.DrasaRen.SensorOneSet.Common;

namespace Com.DrasaRen.SensorOneSet.GUI.SlabSense
{
    public partial class UCSlabSense : UserControl, ICommController
    {
        /// <summary>
        /// Setting this property also calls setCommParams. Writing the public field
        /// deviceCommParams directly stores the value without that call.
        /// </summary>
        public DeviceCommParams DeviceCommParams
        {
            set
            {
                deviceCommParams = value;
                setCommParams();
            }
            get
            {
                return deviceCommParams;
            }
        }

        /// <summary>
        /// Read and written both by the DeviceCommParams property and by buttonStartComm_Click,
        /// which replaces it on every start.
        /// </summary>
        public DeviceCommParams deviceCommParams = null;
        /// <summary>
        /// Null until the first start. Each start builds a new instance and subscribes a new
        /// handler to it; the previous reference is simply overwritten here.
        /// </summary>
        CommSrviceSlabSense commService = null;

        /// <summary>
        /// Initial unit selections, set from SlabSenseDataModel constants when the control is
        /// constructed. The EC value and the ECp value begin with the same constant.
        /// </summary>
        int ecUnit = SlabSenseDataModel.ECUNIT_US_CM;
        int ecpUnit = SlabSenseDataModel.ECUNIT_US_CM;
        int tdsUnit = SlabSenseDataModel.TDSUNIT_MG_L;

        

        #region "Unit VWC UDF Calibration"

        /// <summary>
        /// Filled in UCSlabSense_Load with five boxes in suffix order 0 to 4, so it is null until
        /// the control has loaded.
        /// </summary>
        TextBox[] arrayVwcUdfCalibDivEpsilon;
        /// <summary>
        /// Four rows of four boxes; [r][c] holds the box whose name ends in the digits r and c.
        /// Also assigned only in UCSlabSense_Load.
        /// </summary>
        TextBox[][] arrayVwcUdfCalibCoff;

        #endregion

        #region "Unit Epsilon UDF Calibration"

        /// <summary>
        /// Five boxes in suffix order 0 to 4, assigned in UCSlabSense_Load.
        /// </summary>
        TextBox[] arrayEpUdfCalibDivRawAD;
        /// <summary>
        /// Same 4 by 4 layout as arrayVwcUdfCalibCoff: row index first, then column index, matching
        /// the two digits in each box name.
        /// </summary>
        TextBox[][] arrayEpUdfCalibCoff;

        #endregion

        #region "Unit EC VWC Compensate"

        /// <summary>
        /// After UCSlabSense_Load this array has one element, textBoxEcVwcCompDivEC1, so its only
        /// valid index is 0.
        /// </summary>
        TextBox[] arrayEcVwcCompDivEC;
        /// <summary>
        /// Two rows of four boxes, indexed [row][column] by the digits in each box name.
        /// </summary>
        TextBox[][] arrayEcVwcCompCoff;

        #endregion

        /// <summary>
        /// Registers the new instance with the shared CommPortManager right after the designer
        /// controls are created. That manager is the same one whose StopAllCommController runs at
        /// every start.
        /// </summary>
        public UCSlabSense()
        {
            InitializeComponent();
            CommPortManager.GetInstance().AddCloseableWindow(this);
        }

        /// <summary>
        /// Starts a session in this order: release the port from other controllers, choose the
        /// parameters, start the worker thread, send the first reads, then switch the buttons and
        /// progress bar to the running state.
        /// </summary>
        private void buttonStartComm_Click(object sender, EventArgs e)
        {
            //close other UCRS485sensor, uclogic controller which may block the comm port resource
            CommPortManager.GetInstance().StopAllCommController();

            // Takes any parameters already selected elsewhere in the program and clears the global
            // right away. Each selection is used by one start only; a later start opens the dialog
            // unless something sets the global again.
            deviceCommParams = GlobalData.SelectedDeviceCommParams;
            GlobalData.SelectedDeviceCommParams = null;
            // With no selection a dialog asks for the parameters. Cancelling returns before
            // anything is created, so the buttons and progress bar keep their idle state.
            if (deviceCommParams == null)
            {
                FormDeviceCommParams form = new FormDeviceCommParams();
                if (DialogResult.OK == form.ShowDialog())
                {
                    // Only this branch calls setCommParams. Parameters taken from GlobalData go
                    // into the field without that call.
                    deviceCommParams = form.deviceCommParams;
                    setCommParams();
                }
                else
                {
                    return;
                }
            }
            // A new service is created for every start from the parameters chosen above.
            commService = new CommSrviceSlabSense(deviceCommParams);
            // The handler is attached before the thread starts, so messages that DoWork raises
            // from the start reach _subthread_MessageSend.
            commService.MessageSend += new CommSrviceSlabSense.MessageEventHandler(_subthread_MessageSend);
            Thread thread1 = new Thread(new ThreadStart(commService.DoWork));
            // Setting index 0 gives the worker thread the zh-CN UI culture; any other value gives
            // en-US. Resource lookups made through ResourceManager on that thread then use this
            // language.
            int language = Com.DrasaRen.SensorOneSet.Properties.Settings.Default.LANGUAGE_IDX;
            if (language == 0)
            {
                thread1.CurrentUICulture = new System.Globalization.CultureInfo("zh-CN");
            }
            else
            {
                thread1.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
            }
            // The thread name makes the worker easy to find in a debugger's thread list.
            thread1.Name = "CommServiceSlabSense";
            thread1.Start();
            // Spins on the UI thread until IsAlive turns true. IsAlive becomes true once Start has
            // begun the thread, so the loop ends almost at once.
            while (thread1.IsAlive == false)
            {
                //wait until init completed
            }

            // The reads go out right after the thread starts, with the same commService that was
            // just created.
            RefreshDeviceParams();

            // Start is disabled and Stop enabled, so a second start cannot create a second service
            // while this one runs. A marquee bar shows activity without a measured amount.
            buttonStartComm.Enabled = false;
            buttonStopComm.Enabled = true;
            progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
        }

        /// <summary>
        /// Sends reads in a fixed order: module information, device information, serial number,
        /// serial-port settings, measured values, soil type, then the VWC user calibration division
        /// points followed by their coefficients. It is called only from buttonStartComm_Click in
        /// this code.
        /// </summary>
        private void RefreshDeviceParams()
        {

            GetModInfo();

            GetDeviceInfo();

            GetSN();

            GetUsart();

            /*Factory Config*/
            GetMSV();

            GetSoilType();


            /*Calib*/
            GetVwcUdfCalibDivEpsilon();

            GetVwcUdfCalibCoff();


        }

        /// <summary>
        /// Ends the session through Stop; the same routine stops the session however it is
        /// requested.
        /// </summary>
        private void buttonStopComm_Click(object sender, EventArgs e)
        {
            Stop();
        }

        /// <summary>
        /// Each combo box shows an item's Name and returns its Value through SelectedValue. Setting
        /// SelectedIndex to -1 after binding clears the automatic first-item selection, so the box
        /// stays blank until a value is filled in. The protocol and baud-rate boxes keep the first
        /// item, and the soil type box is set to index 0 on purpose.
        /// </summary>
        private void UCSlabSense_Load(object sender, EventArgs e)
        {
            //comm param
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
            comboBoxSoilType.SelectedIndex = 0;

            comboBoxTempUnit.DataSource = SlabSenseDataModel.tempUnit;
            comboBoxTempUnit.DisplayMember = "Name";
            comboBoxTempUnit.ValueMember = "Value";
            comboBoxTempUnit.SelectedIndex = -1;

            // This box is bound to a clone instead of the shared list. Combo boxes bound to the
            // same list object in one BindingContext share a current position, so the clone lets
            // this box select items without moving any other control bound to the original list.
            comboBoxEpsilonCalibMethod.DataSource = SlabSenseDataModel.epCalibMethod.Clone();
            comboBoxEpsilonCalibMethod.DisplayMember = "Name";
            comboBoxEpsilonCalibMethod.ValueMember = "Value";
            comboBoxEpsilonCalibMethod.SelectedIndex = -1;


            comboBoxECMeasMethod.DataSource = SlabSenseDataModel.ecMeasMethod;
            comboBoxECMeasMethod.DisplayMember = "Name";
            comboBoxECMeasMethod.ValueMember = "Value";
            comboBoxECMeasMethod.SelectedIndex = -1;




            // Idle state: only Start is enabled and the progress bar is in its normal block style.
            // buttonStartComm_Click later reverses all three settings.
            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;

            progressBar.Style = System.Windows.Forms.ProgressBarStyle.Blocks;

            // The ControlMoveResize objects are kept only in local variables; each is constructed
            // with a group box and this control.
            ControlMoveResize cmr = new ControlMoveResize(groupBoxFactoryConfig, this);
            groupBoxFactoryConfig.Visible = true;

            ControlMoveResize cmr2 = new ControlMoveResize(groupBoxVWCUDF, this);
            groupBoxVWCUDF.Visible = true;

            // After these steps the factory configuration group is hidden and the VWC user
            // calibration group stays visible.
            groupBoxFactoryConfig.Visible = false;

            // The manufacturing date, time and serial boxes are disabled so they cannot be edited
            // by hand. The buttons that fill and set module information are hidden.
            textBoxDeviceManuDate.Enabled = false; 
            textBoxDeviceManuTime.Enabled = false;
            textBoxDeviceSerNo.Enabled = false;
            buttonFillModInfo.Visible = false;
            buttonSetModInfo.Visible = false;


            #region "Unit VWC UDF Calibration"

            // Array index i holds the box whose name ends in i. Code that walks these arrays
            // therefore follows the layout of the form's grid.
            arrayVwcUdfCalibDivEpsilon = new TextBox[] {  textBoxVwcUdfCalibDivEpsilon0, 
                                                        textBoxVwcUdfCalibDivEpsilon1, 
                                                        textBoxVwcUdfCalibDivEpsilon2, 
                                                        textBoxVwcUdfCalibDivEpsilon3, 
                                                        textBoxVwcUdfCalibDivEpsilon4};
            // Built as a jagged array, so each row is its own four-element TextBox array and must
            // be indexed as [row][column].
            arrayVwcUdfCalibCoff = new TextBox[][] {  
                new TextBox[] {textBoxVwcUdfCalibCoff00, textBoxVwcUdfCalibCoff01, textBoxVwcUdfCalibCoff02, textBoxVwcUdfCalibCoff03},
	            new TextBox[] {textBoxVwcUdfCalibCoff10, textBoxVwcUdfCalibCoff11, textBoxVwcUdfCalibCoff12, textBoxVwcUdfCalibCoff13},
	            new TextBox[] {textBoxVwcUdfCalibCoff20, textBoxVwcUdfCalibCoff21, textBoxVwcUdfCalibCoff22, textBoxVwcUdfCalibCoff23},
	            new TextBox[] {textBoxVwcUdfCalibCoff30, textBoxVwcUdfCalibCoff31, textBoxVwcUdfCalibCoff32, textBoxVwcUdfCalibCoff33},
            };

            #endregion


            #region "Unit Epsilon UDF Calibration"

            // Same five-box, suffix-ordered layout as the VWC division array above.
            arrayEpUdfCalibDivRawAD = new TextBox[] {  textBoxEpUdfCalibDivRawAD0, 
                                                        textBoxEpUdfCalibDivRawAD1, 
                                                        textBoxEpUdfCalibDivRawAD2, 
                                                        textBoxEpUdfCalibDivRawAD3, 
                                                        textBoxEpUdfCalibDivRawAD4};
            // Four rows of four, indexed [row][column] as the box names show.
            arrayEpUdfCalibCoff = new TextBox[][] {  
                new TextBox[] {textBoxEpUdfCalibCoff00, textBoxEpUdfCalibCoff01, textBoxEpUdfCalibCoff02, textBoxEpUdfCalibCoff03},
	            new TextBox[] {textBoxEpUdfCalibCoff10, textBoxEpUdfCalibCoff11, textBoxEpUdfCalibCoff12, textBoxEpUdfCalibCoff13},
	            new TextBox[] {textBoxEpUdfCalibCoff20, textBoxEpUdfCalibCoff21, textBoxEpUdfCalibCoff22, textBoxEpUdfCalibCoff23},
	            new TextBox[] {textBoxEpUdfCalibCoff30, textBoxEpUdfCalibCoff31, textBoxEpUdfCalibCoff32, textBoxEpUdfCalibCoff33},
            };

            #endregion

            #region "Unit EC VWC Compensate"

            // textBoxEcVwcCompDivEC0 and textBoxEcVwcCompDivEC2 are declared as fields but are not
            // placed in this array.
            arrayEcVwcCompDivEC = new TextBox[] {  textBoxEcVwcCompDivEC1,
            };

            // Only rows 0 and 1 exist here, unlike the four-row tables above, so a row index of 2
            // or more is out of range.
            arrayEcVwcCompCoff = new TextBox[][] {
                new TextBox[] {textBoxEcVwcCompCoff00, textBoxEcVwcCompCoff01, textBoxEcVwcCompCoff02, textBoxEcVwcCompCoff03},
	            new TextBox[] {textBoxEcVwcCompCoff10, textBoxEcVwcCompCoff11, textBoxEcVwcCompCoff12, textBoxEcVwcCompCoff13},
            };

            #endregion
        }

        /// <summary>
        /// Runs on the worker thread that raises MessageSend. Invoke runs Message on the UI thread
        /// and blocks the worker until Message returns, so the worker's messages reach Message one
        /// at a time, in the order they were raised.
        /// </summary>
        private void _subthread_MessageSend(object sender, MessageEventArgs e)
        {
            try
            {
                MessageHandler messageHandler = new MessageHandler(Message);
                this.Invoke(messageHandler, e);
            }
            catch (Exception)
            {
                //do nothing for we may close the window widely, causing this event obsolete to create error.
            }
        }

        /// <summary>
        /// Writes a timestamped status line, then shows the same text in a modal box. Code that
        /// calls this waits until the user closes the box.
        /// </summary>
        private void SetCurrentStatusAndShowMessage(string message)
        {
            // DateTime.Now is turned into text with the current culture's default date and time
            // format.
            textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
            MessageBox.Show(textBoxCurrentStatus.Text);
        }

        /// <summary>
        /// Same timestamped status line as above, but without the modal box, so the caller does not
        /// wait.
        /// </summary>
        private void SetCurrentStatus(string message)
        {
            textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
        }

        #region "Windows Form Desinger generated code"

        /// <summary>
        /// Container for designer-created components that need disposing together with the control.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// These control fields must be assigned before UCSlabSense_Load runs, because Load reads
        /// many of them directly.
        /// </summary>
        private System.Windows.Forms.Button buttonStartComm;
        private System.Windows.Forms.Button buttonStopComm;
        private System.Windows.Forms.TextBox textBoxCommParams;
        private System.Windows.Forms.TextBox textBoxCurrentStatus;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button buttonGetDeviceInfo;
        private System.Windows.Forms.Button buttonGetModInfo;
        private System.Windows.Forms.Button buttonSetModInfo;
        private System.Windows.Forms.Button buttonFillModInfo;
        private System.Windows.Forms.TextBox textBoxDeviceInfo;
        private System.Windows.Forms.TextBox textBoxDeviceManuDate;
        private System.Windows.Forms.TextBox textBoxDeviceManuTime;
        private System.Windows.Forms.TextBox textBoxDeviceSerNo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox textBoxUsartAddress;
        private System.Windows.Forms.ComboBox comboBoxUsartProtocol;
        private System.Windows.Forms.ComboBox comboBoxUsartBaudrate;
        private System.Windows.Forms.ComboBox comboBoxUsartDataBits;
        private System.Windows.Forms.ComboBox comboBoxUsartStopBits;
        private System.Windows.Forms.ComboBox comboBoxUsartParity;
        private System.Windows.Forms.TextBox textBoxUsartResponseDelay;
        private System.Windows.Forms.TextBox textBoxUsartActiveOutputInterval;
        private System.Windows.Forms.Button buttonSetUsart;
        private System.Windows.Forms.Button buttonGetUsart;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Button buttonRefreshAllParams;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox textBoxMSVTemp;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBoxFactoryConfig;
        private System.Windows.Forms.Button buttonUnlock;
        private System.Windows.Forms.Button buttonSetSensorType;
        private System.Windows.Forms.Button buttonGetSensorType;
        private System.Windows.Forms.ComboBox comboBoxSensorType;
        private System.Windows.Forms.ComboBox comboBoxOutputType;
        private System.Windows.Forms.Button buttonSetOutputType;
        private System.Windows.Forms.Button buttonGetOutputType;
        private System.Windows.Forms.ComboBox comboBoxECUpperRange;
        private System.Windows.Forms.Button buttonSetECUpperRange;
        private System.Windows.Forms.Button buttonGetECUpperRange;
        private System.Windows.Forms.Button buttonSetAll1;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.TextBox textBoxEpsilon;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox textBoxECTempCalibed;
        private System.Windows.Forms.ComboBox comboBoxMSUpperRange;
        private System.Windows.Forms.Button buttonSetMSUpperRange;
        private System.Windows.Forms.Button buttonGetMSUpperRange;
        private System.Windows.Forms.Button buttonSetSoilType;
        private System.Windows.Forms.Button buttonGetSoilType;
        private System.Windows.Forms.ComboBox comboBoxSoilType;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox textBoxVWC;
        private System.Windows.Forms.ComboBox comboBoxTempUnit;
        private System.Windows.Forms.Label label29;


        #endregion

        private System.Windows.Forms.TextBox textBoxAirVaporPressure;
        private System.Windows.Forms.Label label15;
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

        /// <summary>
        /// Win32 GetFocus returns the handle of the window that has keyboard focus in the calling
        /// thread's message queue, or IntPtr.Zero if none does. It gives a correct answer only when
        /// called on the UI thread.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "GetFocus", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        internal static extern IntPtr GetFocus();

        /// <summary>
        /// The lock check boxes, one for each calibration table, sit beside the text-box grids that
        /// the arrays above gather.
        /// </summary>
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
        /// <summary>
        /// Together with textBoxFactoryRawAD, this box is part of the factory calibration section
        /// of the form.
        /// </summary>
        private TextBox textBoxFactoryCalibedAD;
        private Label label109;
        private Button buttonGetEpUdfCalibMethod;
        private Button buttonSetEpUdfCalibMethod;
        /// <summary>
        /// This box is bound in UCSlabSense_Load to the cloned epCalibMethod list, not to the
        /// shared list.
        /// </summary>
        private ComboBox comboBoxEpsilonCalibMethod;
    }
}
