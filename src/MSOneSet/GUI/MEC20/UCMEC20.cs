/*
 * A Windows Forms control that lets the user pick communication settings, starts a CommSrviceMEC20
 * worker on its own thread, and fills its fields with parameters read back from the device. The
 * start button creates the worker from deviceCommParams, subscribes to its MessageSend event, and
 * runs the fixed read sequence in RefreshDeviceParams. The event handler hands each message back
 * to the UI thread through Invoke. The Load handler binds every combo box to a MEC20DataModel list
 * and groups related controls into arrays, so it must run before any code that uses those arrays.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Modbus.Device;
using Modbus.Data;
using Modbus.Utility;
using System.Threading;
using Com.DrasaRen.MSOneSet.Common;

namespace Com.DrasaRen.MSOneSet.GUI.MEC20
{
    public partial class UCMEC20 : UserControl, ICommController 
    {
        /// <summary>
        /// Writing this public field directly stores new settings without calling setCommParams;
        /// assigning through the DeviceCommParams property does both.
        /// </summary>
        public DeviceCommParams deviceCommParams;
        public DeviceCommParams DeviceCommParams
        {
            get { return this.deviceCommParams; }
            // Stores the new settings before calling setCommParams, so setCommParams sees the
            // value just assigned.
            set
            {
                this.deviceCommParams = value;
                setCommParams();

            }
        }

        /// <summary>
        /// Imports the Win32 GetFocus call, which returns the handle of the window that has
        /// keyboard focus on the calling thread, or IntPtr.Zero if none does.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetFocus", CharSet = CharSet.Auto)]
        internal static extern IntPtr GetFocus();

       #region parameters for PP
        /// <summary>
        /// The unit selections start at the data model's µS/cm and mg/L constants.
        /// </summary>
        private int ecUnit = MEC20DataModel.ECUNIT_US_CM;
        private int saltUnit = MEC20DataModel.SALTUNIT_MG_L;
        private int tdsUnit = MEC20DataModel.TDSUNIT_MG_L;
        /// <summary>
        /// Set to true again each time communication starts.
        /// </summary>
        private Boolean IsSpinProcessed = true;
        /// <summary>
        /// Replaced with a new instance on every start, so each start builds a worker from the
        /// current deviceCommParams.
        /// </summary>
        private CommSrviceMEC20 commService;
        #endregion

        #region methods to refresh UI
        /// <summary>
        /// Holds eight NumericUpDown controls, in the order the Load handler lists them. The Load
        /// handler disables all of them.
        /// </summary>
        private NumericUpDown[] arrayNudDacCalib;
        /// <summary>
        /// Holds the five epsilon segment boundary boxes, indexed 0 to 4.
        /// </summary>
        private TextBox[] arrayEpCalibSeg;
        /// <summary>
        /// A 4×4 jagged array: row i holds the four coefficient boxes for the interval between
        /// boundary i and boundary i+1. For example, row 2 is the Seg23 boxes.
        /// </summary>
        private TextBox[][] arrayEpCalibSegCoff;
        #endregion
        /// <summary>
        /// The designer code builds the controls here; binding and grouping wait until the Load
        /// handler runs.
        /// </summary>
        public UCMEC20()
        {
            InitializeComponent();
        }
       
        #region buttons
        /// <summary>
        /// With no settings yet, opens the settings dialog first. Cancelling it returns before any
        /// worker is created or any button changes state.
        /// </summary>
        private void buttonStartComm_Click(object sender, EventArgs e)
        {
            FormDeviceCommParams formCommParams;
            if (deviceCommParams == null)
            {
                formCommParams = new FormDeviceCommParams();
                if (DialogResult.OK == formCommParams.ShowDialog())
                {
                    deviceCommParams = formCommParams.deviceCommParams;
                    setCommParams();
                }
                else
                {
                    return;
                }
            }
            // Each click sets up a new service, subscription and thread, in that order. The
            // handler is attached before the thread starts, so no early message is missed.
            IsSpinProcessed = true;
            commService = new CommSrviceMEC20(deviceCommParams);
            commService.MessageSend += new CommSrviceMEC20.MessageEventHandler(_subthread_MessageSend);
            // DoWork runs on this new thread. Communication work stays off the UI thread, and
            // messages come back through MessageSend.
            Thread workerThread = new Thread(new ThreadStart(commService.DoWork));
            workerThread.Name = "CommServiceMEC20";
            workerThread.Start();
            // Spins until the worker thread reports itself alive, so the reads below are issued
            // only once DoWork has begun.
            do
            {
            } while (!workerThread.IsAlive);
            // Runs the fixed read sequence, then switches the buttons so only Stop can be pressed.
            // The marquee bar shows that communication is running.
            RefreshDeviceParams();
            this.buttonStartComm.Enabled = false;
            this.buttonStopComm.Enabled = true;
            this.progressBar.Style = ProgressBarStyle.Marquee;

        }
        /// <summary>
        /// Issues the seven reads in a fixed order: module info, device info, serial settings,
        /// measured values, soil type, epsilon boundaries, then epsilon coefficients.
        /// </summary>
        private void RefreshDeviceParams()
        {
            GetModInfo();
            GetDeviceInfo();
            GetUsart();
            GetMSV();
            GetSoilType();
            GetEpsilonCalibSeg();
            GetEpsilonCalibSegCoff();
        }
        /// <summary>
        /// Stop handles shutdown; the Load handler set this button to disabled until communication
        /// starts.
        /// </summary>
        private void buttonStopComm_Click(object sender, EventArgs e)
        {
            this.Stop();

        }
        #endregion

        /// <summary>
        /// Binding DataSource on a combo box selects its first item. Setting SelectedIndex to -1
        /// afterwards clears that selection, so the box stays blank until a device read fills it.
        /// </summary>
        private void UCMEC20_Load(object sender, EventArgs e)
        {
            // default init values, no writing to the device
            comboBoxUsartProtocol.DataSource = MEC20DataModel.commProtocol;
            // The protocol and baud-rate boxes keep the first item that binding selects, because
            // they are never reset to -1.
            comboBoxUsartProtocol.DisplayMember = "Name";
            comboBoxUsartProtocol.ValueMember = "Value";

            comboBoxUsartBaudrate.DataSource = MEC20DataModel.commBaudrate;
            comboBoxUsartBaudrate.DisplayMember = "Name";
            comboBoxUsartBaudrate.ValueMember = "Value";

            comboBoxUsartDataBits.DataSource = MEC20DataModel.commDatabits;
            comboBoxUsartDataBits.DisplayMember = "Name";
            comboBoxUsartDataBits.ValueMember = "Value";
            comboBoxUsartDataBits.SelectedIndex = -1;

            comboBoxUsartParity.DataSource = MEC20DataModel.commParity;
            comboBoxUsartParity.DisplayMember = "Name";
            comboBoxUsartParity.ValueMember = "Value";
            comboBoxUsartParity.SelectedIndex = -1;

            comboBoxUsartStopBits.DataSource = MEC20DataModel.commStopbits;
            comboBoxUsartStopBits.DisplayMember = "Name";
            comboBoxUsartStopBits.ValueMember = "Value";
            comboBoxUsartStopBits.SelectedIndex = -1;

            comboBoxSensorType.DataSource = MEC20DataModel.sensorType;
            comboBoxSensorType.DisplayMember = "Name";
            comboBoxSensorType.ValueMember = "Value";
            comboBoxSensorType.SelectedIndex = -1;

            comboBoxOutputType.DataSource = MEC20DataModel.outputType;
            comboBoxOutputType.DisplayMember = "Name";
            comboBoxOutputType.ValueMember = "Value";
            comboBoxOutputType.SelectedIndex = -1;

            comboBoxECUpperRange.DataSource = MEC20DataModel.ecUpperRange;
            comboBoxECUpperRange.DisplayMember = "Name";
            comboBoxECUpperRange.ValueMember = "Value";
            comboBoxECUpperRange.SelectedIndex = -1;

            comboBoxMSUpperRange.DataSource = MEC20DataModel.msUpperRange;
            comboBoxMSUpperRange.DisplayMember = "Name";
            comboBoxMSUpperRange.ValueMember = "Value";
            comboBoxMSUpperRange.SelectedIndex = -1;

            comboBoxVwcEcCompensate.DataSource = MEC20DataModel.ecVwcEcCompensate;
            comboBoxVwcEcCompensate.DisplayMember = "Name";
            comboBoxVwcEcCompensate.ValueMember = "Value";
            comboBoxVwcEcCompensate.SelectedIndex = -1;

            comboBoxTempSensorSel.DataSource = MEC20DataModel.tempSensorSel;
            comboBoxTempSensorSel.DisplayMember = "Name";
            comboBoxTempSensorSel.ValueMember = "Value";
            comboBoxTempSensorSel.SelectedIndex = -1;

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
            // Soil type instead starts on the first entry of its list.
            comboBoxSoilType.SelectedIndex = 0;

            comboBoxTempUnit.DataSource = MEC20DataModel.tempUnit;
            comboBoxTempUnit.DisplayMember = "Name";
            comboBoxTempUnit.ValueMember = "Value";
            comboBoxTempUnit.SelectedIndex = -1;

            comboBoxECMeasMethod.DataSource = MEC20DataModel.ecMeasMethod;
            comboBoxECMeasMethod.DisplayMember = "Name";
            comboBoxECMeasMethod.ValueMember = "Value";
            comboBoxECMeasMethod.SelectedIndex = -1;

            // commControlsState
            this.buttonStartComm.Enabled = true;
            // Only Start is enabled, because no worker exists yet.
            this.buttonStopComm.Enabled = false;
            // hidden controls confg
            this.progressBar.Style = ProgressBarStyle.Blocks;
            // Both groups start hidden; nothing here makes them visible again.
            this.groupBoxVWCUDF.Visible = false;
            this.groupBoxFactoryConfig.Visible = false;
            // disable ModInfo which should not be set by client.
            textBoxDeviceManuDate.Enabled = false;
            // These three boxes are read-only for the user, and the buttons that fill and write
            // module info are hidden.
            textBoxDeviceManuTime.Enabled = false;
            textBoxDeviceSerNo.Enabled = false;
            this.buttonFillModInfo.Visible = false;
            this.buttonSetModInfo.Visible = false;

            // add coll control to array
            arrayNudDacCalib = new NumericUpDown[] {
                nudVLOT, nudVHIT, nudVLOM, nudVHIM,
                nudILOT, nudIHIT, nudILOM, nudIHIM
            };
            // All eight entries start disabled.
            for (int i = 0; i < arrayNudDacCalib.Length; i++) {
                arrayNudDacCalib[i].Enabled = false;
            }

            // The index order here must match the order in which segment values are read or
            // written, because the arrays are addressed by position.
            arrayEpCalibSeg = new TextBox[] {
                textBoxEpsilonCalibSeg0,
                textBoxEpsilonCalibSeg1,
                textBoxEpsilonCalibSeg2,
                textBoxEpsilonCalibSeg3,
                textBoxEpsilonCalibSeg4
            };
            // Four intervals lie between five boundaries, giving 4 × 4 = 16 coefficient boxes.
            arrayEpCalibSegCoff = new TextBox[][] {
                new TextBox[] { textBoxEpCalibSeg01Coff0, textBoxEpCalibSeg01Coff1, textBoxEpCalibSeg01Coff2, textBoxEpCalibSeg01Coff3 },
                new TextBox[] { textBoxEpCalibSeg12Coff0, textBoxEpCalibSeg12Coff1, textBoxEpCalibSeg12Coff2, textBoxEpCalibSeg12Coff3 },
                new TextBox[] { textBoxEpCalibSeg23Coff0, textBoxEpCalibSeg23Coff1, textBoxEpCalibSeg23Coff2, textBoxEpCalibSeg23Coff3 },
                new TextBox[] { textBoxEpCalibSeg34Coff0, textBoxEpCalibSeg34Coff1, textBoxEpCalibSeg34Coff2, textBoxEpCalibSeg34Coff3 }
            };


        }
        #region active output from service
        /// <summary>
        /// Called on the worker thread. Invoke runs the Message handler on the UI thread and waits
        /// for it to finish.
        /// </summary>
        private void _subthread_MessageSend(object sender, MessageEventArgs e)
        {
            try
            {
                // Invoke rethrows any exception from the handler, and it also throws if the
                // control cannot take the call. The empty catch keeps all of these from reaching
                // the worker thread.
                MessageHandler del_msg = Message;
                this.Invoke(del_msg, e);
            }
            catch (Exception) { }
        }
        #endregion
        /// <summary>
        /// Prefixes the message with the local time, formatted by DateTime's default string form
        /// for the current culture.
        /// </summary>
        private void SetCurrentStatus(string message)
        {
            textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
        }

        #region controls
        /// <summary>
        /// The fields below are the designer-built controls that the methods above read and update.
        /// </summary>
        private IContainer components;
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
        private Label label44;
        private Label label45;
        private Label label46;
        private ComboBox comboBoxECMeasMethod;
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
        #endregion
    }
}
