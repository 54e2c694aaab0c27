/*
 * Runs the settings screen for one measuring device and its communication worker. On Load it binds
 * MT10DataModel option lists to the combo boxes, sets the idle button state and groups calibration
 * inputs into arrays. Pressing Start gets connection parameters from the property or a dialog. It
 * then builds a CommSrviceMT10, subscribes to its MessageSend event, runs its DoWork on a separate
 * thread and issues a fixed chain of read calls. Worker messages are passed to Message on the UI
 * thread through Invoke. The calibration arrays are null until Load has run.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using Com.DrasaRen.MSOneSet.Common;
using System.Runtime.InteropServices;

namespace Com.DrasaRen.MSOneSet.GUI.MT10
{
    public partial class UCMT10 : UserControl, ICommController
    {
        #region 声明

        /// <summary>
        /// Public field that shares its storage with the DeviceCommParams property; assigning the
        /// field directly skips the setCommParams call that the property setter and the start
        /// dialog path both make.
        /// </summary>
        public DeviceCommParams deviceCommParams;
        /// <summary>
        /// Unit selections for conductivity, salinity and TDS start at these MT10DataModel
        /// constants.
        /// </summary>
        private int ecUnit = MT10DataModel.ECUNIT_US_CM;
        private int saltUnit = MT10DataModel.SALTUNIT_MG_L;
        private int tdsUnit = MT10DataModel.TDSUNIT_MG_L;
        /// <summary>
        /// Null until the first successful start; each start replaces it with a new service
        /// instance and a new MessageSend subscription.
        /// </summary>
        private CommSrviceMT10 commService;
        private bool IsSpinProcessed = true;
        /// <summary>
        /// The eight DAC calibration spinners, built in Load in this index order: nudVLOT, nudVHIT,
        /// nudVLOM, nudVHIM, nudILOT, nudIHIT, nudILOM, nudIHIM.
        /// </summary>
        private NumericUpDown[] arrayNudDacCalib;
        /// <summary>
        /// The five epsilon segment boundary boxes; index 0 to 4 matches the digit at the end of
        /// each control name.
        /// </summary>
        private TextBox[] arrayEpCalibSeg;
        /// <summary>
        /// Jagged 4x4 table: row i holds the four coefficient boxes for the span between boundary i
        /// and i+1, and column j is Coff j. For example, arrayEpCalibSegCoff[2][1] is
        /// textBoxEpCalibSeg23Coff1.
        /// </summary>
        private TextBox[][] arrayEpCalibSegCoff;

        /// <summary>
        /// Designer-style fields for the child controls follow; components is the container the
        /// WinForms designer pattern uses for disposable components.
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
        private Label label12;
        private TextBox textBoxEpsilon;

        public UCMT10()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Win32 GetFocus returns the handle of the window that has keyboard focus on the calling
        /// thread's message queue, or IntPtr.Zero if none. Its result is only meaningful when
        /// called on the UI thread.
        /// </summary>
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr GetFocus();

        /// <summary>
        /// Assigning runs setCommParams at once, so its work happens before any start. Reading
        /// returns the same object as the public field.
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


        #endregion

        #region 按钮动作响应
        /// <summary>
        /// Start handler. With no parameters yet, a dialog asks for them; cancelling returns early,
        /// leaving the buttons and progress bar in their idle state.
        /// </summary>
        private void buttonStartComm_Click(object sender, EventArgs e)
        {
            if (deviceCommParams == null)
            {
                FormDeviceCommParams form = new FormDeviceCommParams();
                if (DialogResult.OK == form.ShowDialog())
                {
                    // The dialog's parameters are stored and then applied through setCommParams,
                    // the same effect as the property setter.
                    deviceCommParams = form.deviceCommParams;
                    setCommParams();
                }
                else
                {
                    return;
                }
            }
            // A fresh service is made for each start. The handler is attached before the thread
            // starts, so messages raised early in DoWork are not missed.
            commService = new CommSrviceMT10(deviceCommParams);
            commService.MessageSend += new CommSrviceMT10.MessageEventHandler(_subthread_MessageSend);
            Thread subtask = new Thread(new ThreadStart(commService.DoWork));
            subtask.Name = "CommServiceMT10";

            subtask.Start(); //启动子线程
            while (!subtask.IsAlive) ; //不断循环检查子线程是否在运行
            // The initial reads run before the buttons flip. Start then stays disabled, so a
            // second service and thread cannot be created while this one runs.
            RefreshDeviceParams();
            buttonStartComm.Enabled = false;
            buttonStopComm.Enabled = true;
            // The marquee animation marks the running state; Load sets Blocks for the idle state.
            progressBar.Style = ProgressBarStyle.Marquee;
        }

        /// <summary>
        /// Called from the start handler once the worker is alive. It reads in this fixed order:
        /// module info, device info, serial settings, MSV, soil type, epsilon segment boundaries,
        /// then their coefficients.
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

        private void buttonStopComm_Click(object sender, EventArgs e)
        {
            // Stopping is delegated to Stop(); buttonStartComm stays disabled unless that method
            // enables it again.
            Stop();
        }

        #endregion

        //Load赋值combo的属性
        private void UCMT10_Load(object sender, EventArgs e)
        {
            // Each combo is bound to an MT10DataModel list whose items expose Name for display and
            // Value for SelectedValue, so selections are read as codes rather than display text.
            comboBoxUsartProtocol.DataSource = MT10DataModel.commProtocol;
            comboBoxUsartProtocol.DisplayMember = "Name";
            comboBoxUsartProtocol.ValueMember = "Value";

            comboBoxUsartBaudrate.DataSource = MT10DataModel.commBaudrate;
            comboBoxUsartBaudrate.DisplayMember = "Name";
            comboBoxUsartBaudrate.ValueMember = "Value";

            comboBoxUsartDataBits.DataSource = MT10DataModel.commDatabits;
            comboBoxUsartDataBits.DisplayMember = "Name";
            comboBoxUsartDataBits.ValueMember = "Value";
            // Binding a DataSource selects the first item automatically; SelectedIndex = -1 clears
            // that, so the box stays blank until a value is set. Protocol and baud rate skip this
            // step and keep their first entry.
            comboBoxUsartDataBits.SelectedIndex = -1;

            comboBoxUsartParity.DataSource = MT10DataModel.commParity;
            comboBoxUsartParity.DisplayMember = "Name";
            comboBoxUsartParity.ValueMember = "Value";
            comboBoxUsartParity.SelectedIndex = -1;

            comboBoxUsartStopBits.DataSource = MT10DataModel.commStopbits;
            comboBoxUsartStopBits.DisplayMember = "Name";
            comboBoxUsartStopBits.ValueMember = "Value";
            comboBoxUsartStopBits.SelectedIndex = -1;

            comboBoxSensorType.DataSource = MT10DataModel.sensorType;
            comboBoxSensorType.DisplayMember = "Name";
            comboBoxSensorType.ValueMember = "Value";
            comboBoxSensorType.SelectedIndex = -1;

            comboBoxOutputType.DataSource = MT10DataModel.outputType;
            comboBoxOutputType.DisplayMember = "Name";
            comboBoxOutputType.ValueMember = "Value";
            comboBoxOutputType.SelectedIndex = -1;

            comboBoxECUpperRange.DataSource = MT10DataModel.ecUpperRange;
            comboBoxECUpperRange.DisplayMember = "Name";
            comboBoxECUpperRange.ValueMember = "Value";
            comboBoxECUpperRange.SelectedIndex = -1;

            comboBoxMSUpperRange.DataSource = MT10DataModel.msUpperRange;
            comboBoxMSUpperRange.DisplayMember = "Name";
            comboBoxMSUpperRange.ValueMember = "Value";
            comboBoxMSUpperRange.SelectedIndex = -1;

            comboBoxVwcEcCompensate.DataSource = MT10DataModel.ecVwcEcCompensate;
            comboBoxVwcEcCompensate.DisplayMember = "Name";
            comboBoxVwcEcCompensate.ValueMember = "Value";
            comboBoxVwcEcCompensate.SelectedIndex = -1;

            comboBoxTempSensorSel.DataSource = MT10DataModel.tempSensorSel;
            comboBoxTempSensorSel.DisplayMember = "Name";
            comboBoxTempSensorSel.ValueMember = "Value";
            comboBoxTempSensorSel.SelectedIndex = -1;

            comboBoxAQParam0.DataSource = MT10DataModel.aqParam0;
            comboBoxAQParam0.DisplayMember = "Name";
            comboBoxAQParam0.ValueMember = "Value";
            comboBoxAQParam0.SelectedIndex = -1;

            comboBoxAQParam1.DataSource = MT10DataModel.aqParam1;
            comboBoxAQParam1.DisplayMember = "Name";
            comboBoxAQParam1.ValueMember = "Value";
            comboBoxAQParam1.SelectedIndex = -1;

            comboBoxSoilType.DataSource = MT10DataModel.soilType;
            comboBoxSoilType.DisplayMember = "Name";
            comboBoxSoilType.ValueMember = "Value";
            // Soil type is the exception: it starts on index 0, the first list entry, rather than
            // blank.
            comboBoxSoilType.SelectedIndex = 0;

            comboBoxTempUnit.DataSource = MT10DataModel.tempUnit;
            comboBoxTempUnit.DisplayMember = "Name";
            comboBoxTempUnit.ValueMember = "Value";
            comboBoxTempUnit.SelectedIndex = -1;

            comboBoxECMeasMethod.DataSource = MT10DataModel.ecMeasMethod;
            comboBoxECMeasMethod.DisplayMember = "Name";
            comboBoxECMeasMethod.ValueMember = "Value";
            comboBoxECMeasMethod.SelectedIndex = -1;

            // Idle state: only Start is usable, and the progress bar is static until a start
            // switches it to marquee.
            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            progressBar.Style = ProgressBarStyle.Blocks;

            // The VWC user-defined and factory configuration panels start hidden and stay hidden
            // unless other code sets Visible.
            groupBoxVWCUDF.Visible = false;
            groupBoxFactoryConfig.Visible = false;

            // Manufacture date, time and serial number are shown read-only, and the buttons that
            // fill and write module info are hidden.
            textBoxDeviceManuDate.Enabled = false;
            textBoxDeviceManuTime.Enabled = false;
            textBoxDeviceSerNo.Enabled = false;
            buttonFillModInfo.Visible = false;
            buttonSetModInfo.Visible = false;

            // The arrays are built here rather than in the constructor, so any code that indexes
            // them before Load has run meets null.
            arrayNudDacCalib = new NumericUpDown[] { nudVLOT, nudVHIT, nudVLOM, nudVHIM, nudILOT, nudIHIT, nudILOM, nudIHIM };
            foreach (NumericUpDown t in arrayNudDacCalib)
            {
                // Every DAC calibration spinner starts disabled.
                t.Enabled = false;
            }

            arrayEpCalibSeg = new TextBox[] { textBoxEpsilonCalibSeg0, textBoxEpsilonCalibSeg1, textBoxEpsilonCalibSeg2, textBoxEpsilonCalibSeg3, textBoxEpsilonCalibSeg4 };
            // Row order follows the boundary pairs 01, 12, 23 and 34, so row i lines up with
            // boundaries arrayEpCalibSeg[i] and arrayEpCalibSeg[i + 1].
            arrayEpCalibSegCoff = new TextBox[][]
            {
                new TextBox[]{textBoxEpCalibSeg01Coff0,textBoxEpCalibSeg01Coff1,textBoxEpCalibSeg01Coff2,textBoxEpCalibSeg01Coff3},
                new TextBox[]{textBoxEpCalibSeg12Coff0,textBoxEpCalibSeg12Coff1,textBoxEpCalibSeg12Coff2,textBoxEpCalibSeg12Coff3},
                new TextBox[]{textBoxEpCalibSeg23Coff0,textBoxEpCalibSeg23Coff1,textBoxEpCalibSeg23Coff2,textBoxEpCalibSeg23Coff3},
                new TextBox[]{textBoxEpCalibSeg34Coff0,textBoxEpCalibSeg34Coff1,textBoxEpCalibSeg34Coff2,textBoxEpCalibSeg34Coff3}
            };



        }

        #region 通讯线程事件处理
        //串口数据提供线程 线程事件处理
        private void _subthread_MessageSend(object sender, MessageEventArgs e)
        {
            // This handler runs on the worker thread. Invoke blocks the worker until Message has
            // finished on the UI thread with the same event args, which keeps messages in order.
            // Any exception, such as Invoke failing because the control's handle is gone after
            // closing, is discarded here so it does not reach the worker.
            try
            {
                // MessageHandler wraps Message so that Invoke can call it with the event args as
                // its single argument.
                MessageHandler eventhandle = new MessageHandler(Message);
                this.Invoke(eventhandle, new object[] { e });
            }
            catch (Exception)
            { }
        }

        #endregion

        private void SetCurrentStatus(string message)
        {
            // Replaces the previous status with a line stamped by DateTime.Now in the current
            // culture's default format. This writes to the text box directly, so callers must
            // already be on the UI thread.
            textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
        }
    }
}
