using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace Com.DrasaRen.MSOneSet.GUI.MT10NOEC {
    public partial class UCMT10NOEC : UserControl, ICommController {
        public Common.DeviceCommParams deviceCommParams;
        public Common.DeviceCommParams DeviceCommParams {
            get { return deviceCommParams; }
            // Assigning params through the property also refreshes the params text via
            // setCommParams. Writing the public field directly skips that refresh.
            set {
                deviceCommParams = value;
                setCommParams();
            }
        }
        private CommSrviceMT10NOEC commService;
        private NumericUpDown[] arrayNudDacCalib;
        private TextBox[] arrayEpCalibSeg;
        private TextBox[][] arrayEpCalibSegCoff;
        private System.ComponentModel.IContainer components;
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
        private Button button1;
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
        private Label label30;
        private Label label44;
        private Label label45;
        private GroupBox groupBoxVWCUDF;
        private Label label47;
        private Label label48;
        private Label label49;
        private Label label50;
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

        /// <summary>
        /// The Win32 GetFocus call returns the handle of the focused window for the calling
        /// thread's message queue, so it is meaningful only when called from the UI thread.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetFocus", CharSet = CharSet.Auto)]
        internal static extern IntPtr GetFocus();

        /// <summary>
        /// Display units start at µS/cm for EC and mg/L for salt and TDS.
        /// </summary>
        private int ecUnit = MT10NOECDataModel.ECUNIT_US_CM;
        private int saltUnit = MT10NOECDataModel.SALTUNIT_MG_L;
        private int tdsUnit = MT10NOECDataModel.TDSUNIT_MG_L;
        public UCMT10NOEC() {
            InitializeComponent();
        }
        private void buttonStartComm_Click(object sender, EventArgs e) {
            // Comm params are asked for only the first time. Once set, later starts reuse them
            // without showing the dialog again.
            if (deviceCommParams == null) {
                FormDeviceCommParams fdcp = new FormDeviceCommParams();
                if (DialogResult.OK == fdcp.ShowDialog()) {
                    deviceCommParams = fdcp.deviceCommParams;
                    setCommParams();
                } else return;
            }
            //create sub thread
            this.commService = new CommSrviceMT10NOEC(deviceCommParams);
            this.commService.MessageSend += new CommSrviceMT10NOEC.MessageEventHandler(_subthread_MessageSend);

            // DoWork runs on a plain foreground thread. It keeps the process alive until DoWork
            // returns, so stopping the link has to make DoWork return.
            Thread t = new Thread(new ThreadStart(this.commService.DoWork));
            t.Name = "CommServiceMT10NOEC";
            t.Start();

            // Busy-waits on the UI thread until the worker thread reports alive, so the refresh
            // below only runs once DoWork has started. The UI stays frozen while it spins. If the
            // thread dies before IsAlive is ever seen true, the loop never ends.
            do
            {
            } while (!t.IsAlive);            

            // Reads every parameter group right after the link starts. Each Get call hands its
            // request to commService, so commService must be assigned before this call.
            RefreshDeviceParams();


            // Start and Stop are kept mutually exclusive: only one of the two buttons is enabled
            // at a time.
            buttonStartComm.Enabled = false;
            buttonStopComm.Enabled = true;
            // The marquee bar marks a live link. Load resets it to Blocks.
            progressBar.Style = ProgressBarStyle.Marquee;
        }

        /// <summary>
        /// These reads run in this fixed order. Results come back through MessageSend and fill the
        /// controls on the UI thread.
        /// </summary>
        private void RefreshDeviceParams() {
            GetModInfo();
            GetDeviceInfo();
            GetUsart();
            GetMSV();
            GetSoilType();
            GetEpsilonCalibSeg();
            GetEpsilonCalibSegCoff();
        }

        private void buttonStopComm_Click(object sender, EventArgs e) {
            Stop();
        }
        
        private void UCMT10NOEC_Load(object sender, EventArgs e) {
            //--------- USART info ---------
            //protocol and address
            comboBoxUsartProtocol.DataSource = MT10NOECDataModel.commProtocol;
            comboBoxUsartProtocol.DisplayMember = "Name";
            comboBoxUsartProtocol.ValueMember = "Value";
            //baudrates
            comboBoxUsartBaudrate.DataSource = MT10NOECDataModel.commBaudrate;
            comboBoxUsartBaudrate.DisplayMember = "Name";
            comboBoxUsartBaudrate.ValueMember = "Value";
            //databits
            comboBoxUsartDataBits.DataSource = MT10NOECDataModel.commDatabits;
            comboBoxUsartDataBits.DisplayMember = "Name";
            comboBoxUsartDataBits.ValueMember = "Value";
            // Setting the index to -1 right after binding leaves the box blank until a device
            // value is read. Otherwise it would show the first list entry as if it had been read.
            // The same applies to each box below that is set to -1.
            comboBoxUsartDataBits.SelectedIndex = -1;//set initial cell empty
            //parity
            comboBoxUsartParity.DataSource = MT10NOECDataModel.commParity;
            comboBoxUsartParity.DisplayMember = "Name";
            comboBoxUsartParity.ValueMember = "Value";
            comboBoxUsartParity.SelectedIndex = -1;//set initial cell empty
            //stopbits
            comboBoxUsartStopBits.DataSource = MT10NOECDataModel.commStopbits;
            comboBoxUsartStopBits.DisplayMember = "Name";
            comboBoxUsartStopBits.ValueMember = "Value";
            comboBoxUsartStopBits.SelectedIndex = -1;//set initial cell empty

            //--------- Factory config ---------
            //sensor type
            comboBoxSensorType.DataSource = MT10NOECDataModel.sensorType;
            comboBoxSensorType.DisplayMember = "Name";
            comboBoxSensorType.ValueMember = "Value";
            comboBoxSensorType.SelectedIndex = -1;//set initial cell empty
            //output type
            comboBoxOutputType.DataSource = MT10NOECDataModel.outputType;
            comboBoxOutputType.DisplayMember = "Name";
            comboBoxOutputType.ValueMember = "Value";
            comboBoxOutputType.SelectedIndex = -1;//set initial cell empty
            //EC upper range
            comboBoxECUpperRange.DataSource = MT10NOECDataModel.ecUpperRange;
            comboBoxECUpperRange.DisplayMember = "Name";
            comboBoxECUpperRange.ValueMember = "Value";
            comboBoxECUpperRange.SelectedIndex = -1;//set initial cell empty
            //MS upper range
            comboBoxMSUpperRange.DataSource = MT10NOECDataModel.msUpperRange;
            comboBoxMSUpperRange.DisplayMember = "Name";
            comboBoxMSUpperRange.ValueMember = "Value";
            comboBoxMSUpperRange.SelectedIndex = -1;//set initial cell empty
            //VWC/EC compensate
            comboBoxVwcEcCompensate.DataSource = MT10NOECDataModel.ecVwcEcCompensate;
            comboBoxVwcEcCompensate.DisplayMember = "Name";
            comboBoxVwcEcCompensate.ValueMember = "Value";
            comboBoxVwcEcCompensate.SelectedIndex = -1;//set initial cell empty
            //Temperature sensor select
            comboBoxTempSensorSel.DataSource = MT10NOECDataModel.tempSensorSel;
            comboBoxTempSensorSel.DisplayMember = "Name";
            comboBoxTempSensorSel.ValueMember = "Value";
            comboBoxTempSensorSel.SelectedIndex = -1;//set initial cell empty
            //AQ param 0
            comboBoxAQParam0.DataSource = MT10NOECDataModel.aqParam0;
            comboBoxAQParam0.DisplayMember = "Name";
            comboBoxAQParam0.ValueMember = "Value";
            comboBoxAQParam0.SelectedIndex = -1;//set initial cell empty
            //AQ param 1
            comboBoxAQParam1.DataSource = MT10NOECDataModel.aqParam1;
            comboBoxAQParam1.DisplayMember = "Name";
            comboBoxAQParam1.ValueMember = "Value";
            comboBoxAQParam1.SelectedIndex = -1;//set initial cell empty
            //Soil type
            comboBoxSoilType.DataSource = MT10NOECDataModel.soilType;
            comboBoxSoilType.DisplayMember = "Name";
            comboBoxSoilType.ValueMember = "Value";
            // The soil type list starts on its first entry rather than blank, unlike the other
            // option lists.
            comboBoxSoilType.SelectedIndex = 0;//set initial cell

            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            progressBar.Style = ProgressBarStyle.Blocks;

            // Factory and user-defined calibration groups start hidden.
            groupBoxVWCUDF.Visible = false;
            groupBoxFactoryConfig.Visible = false;

            // Manufacture date, time and serial are shown read-only.
            textBoxDeviceManuDate.Enabled = false;
            textBoxDeviceManuTime.Enabled = false;
            textBoxDeviceSerNo.Enabled = false;

            buttonFillModInfo.Visible = false;
            buttonSetModInfo.Visible = false;

            // The order is VLOT, VHIT, VLOM, VHIM, ILOT, IHIT, ILOM, IHIM. Code that indexes this
            // array depends on that order. All eight start disabled.
            arrayNudDacCalib = new NumericUpDown[] { nudVLOT, nudVHIT, nudVLOM, nudVHIM, nudILOT, nudIHIT, nudILOM, nudIHIM };
            for (int i = 0; i < arrayNudDacCalib.Length; i++) {
                arrayNudDacCalib[i].Enabled = false;
            }
            // There are five epsilon breakpoints, Seg0 to Seg4.
            arrayEpCalibSeg = new TextBox[] { textBoxEpsilonCalibSeg0, textBoxEpsilonCalibSeg1, textBoxEpsilonCalibSeg2, textBoxEpsilonCalibSeg3, textBoxEpsilonCalibSeg4 };
            // There are four rows of coefficients, one per segment between two adjacent
            // breakpoints: rows 01, 12, 23 and 34, for 5 points giving 4 segments. Each row holds
            // Coff0 to Coff3, so the array is [segment][coefficient], 4 by 4.
            arrayEpCalibSegCoff = new TextBox[][] {
                new TextBox[]{textBoxEpCalibSeg01Coff0, textBoxEpCalibSeg01Coff1, textBoxEpCalibSeg01Coff2, textBoxEpCalibSeg01Coff3},
                new TextBox[]{ textBoxEpCalibSeg12Coff0, textBoxEpCalibSeg12Coff1, textBoxEpCalibSeg12Coff2, textBoxEpCalibSeg12Coff3 },
                new TextBox[]{ textBoxEpCalibSeg23Coff0, textBoxEpCalibSeg23Coff1, textBoxEpCalibSeg23Coff2, textBoxEpCalibSeg23Coff3 },
                new TextBox[]{ textBoxEpCalibSeg34Coff0, textBoxEpCalibSeg34Coff1, textBoxEpCalibSeg34Coff2, textBoxEpCalibSeg34Coff3 }
            };
        }

        /// <summary>
        /// Starts true.
        /// </summary>
        bool IsSpinProcessed = true;

        /// <summary>
        /// Process MainThread sended from SubThread
        /// the SubThread cannot control the UI element in MainThread
        /// so send a event
        /// and MainThread use a delegate to process the event
        /// </summary>
        private void _subthread_MessageSend(object sender, MessageEventArgs e) {
            // Invoke blocks the worker thread until Message has run on the UI thread, so message
            // handling stays in order.
            try {
                MessageHandler mh = new MessageHandler(Message);
                this.Invoke(mh, e);
            } catch (Exception) {

            }
        }

        private void SetCurrentStatus(string message) {
            // The timestamp uses DateTime.Now in the current culture's default format. It runs
            // only on the UI thread, reached here through the Invoke path.
            textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
        }
    }
}
