/*
 * A WinForms control that runs a serial Modbus device session and shows its settings. The start
 * button makes sure communication parameters exist, asking for them in a dialog if none were
 * assigned. It then creates a CommSrviceMS10 worker, subscribes to its MessageSend event, runs its
 * DoWork on a new thread and calls a series of Get methods to fill the form. Messages raised on
 * the worker thread are passed to the UI thread through Invoke before Message handles them. The
 * Load handler binds every combo box and builds the control arrays, so those arrays are null until
 * Load has run.
 */
using System;
using System.Windows.Forms;
using Modbus.Device;
using Com.DrasaRen.MSOneSet.Common;
using System.IO.Ports;
using System.Threading;
using System.Runtime.InteropServices;

namespace Com.DrasaRen.MSOneSet.GUI.MS10
{
    public partial class UCMS10 : UserControl,
        ICommController
    {
        /// <summary>
        /// Public field behind the DeviceCommParams property; writing this field directly skips the
        /// setCommParams call that the property setter makes.
        /// </summary>
        public DeviceCommParams deviceCommParams;
        /// <summary>
        /// Replaced with a new instance, with a fresh MessageSend subscription, each time the start
        /// button succeeds; it stays null until then.
        /// </summary>
        private CommSrviceMS10 commService;
        /// <summary>
        /// Filled in Load in the order VLOT, VHIT, VLOM, VHIM, ILOT, IHIT, ILOM, IHIM, so an index
        /// into it always means the same spinner.
        /// </summary>
        private NumericUpDown[] arrayNudDacCalib;                  //创建数组以方便遍历
        /// <summary>
        /// Holds five boxes, indexed 0 to 4 by the calibration point number in each box's name.
        /// </summary>
        private TextBox[] arrayEpCalibSeg;                         //介电常数分段标定点数据数据控件数组
        /// <summary>
        /// Jagged 4 by 4 array: row i holds the four coefficient boxes named for the span between
        /// points i and i+1 (row 0 is Seg01, row 3 is Seg34), and column j is coefficient j.
        /// </summary>
        private TextBox[][] arrayEpCalibSegCoff;                   //介电常数分段标定系数数据控件数字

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
        private TextBox textBoxMSVSM;
        private TextBox textBoxMSVRawAD;
        private Label label9;
        private Label label11;
        private Label label12;
        private GroupBox groupBox4;
        private ComboBox comboBoxSoilType;
        private Label label13;
        private Label label15;
        private GroupBox groupBoxFactoryConfig;
        private TextBox textBoxFactoryRawAD;
        private Label label21;
        private TextBox textBoxCalibAir;
        private Button buttonSetCalibAir;
        private Button buttonSetCalibWater;
        private TextBox textBoxCalibWater;
        private Button buttonUnlock;
        private Button buttonSetSensorType;
        private Button buttonGetSensorType;
        private ComboBox comboBoxSensorType;
        private ComboBox comboBoxOutputType;
        private Button buttonSetOutputType;
        private Button buttonGetOutputType;
        private ComboBox comboBoxMSUpperRange;
        private Button buttonSetMSUpperRange;
        private Button buttonGetMSUpperRange;
        private Button buttonGetSoilType;
        private Button buttonSetSoilType;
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
        private Button buttonSetAQParamType;
        private Button buttonGetAQParamType;
        private Label label27;
        private Label label28;
        private ComboBox comboBoxAQParam1;
        private ComboBox comboBoxAQParam0;
        private Label label65;
        private Label label29;
        private Button buttonSetECCalib3;
        private TextBox textBoxECCalib3;
        private Button buttonSetECCalib0;
        private TextBox textBoxECFactoryRawAD;
        private Label label62;
        private TextBox textBoxECCalib0;
        private Label label35;
        private Label label30;
        private Label label36;
        private Button buttonGetTempCalib;
        private TextBox textBoxTempCalib;
        private Button buttonSetTempCalib;
        private Label label37;
        private ComboBox comboBoxTempSensorSel;
        private Button buttonSetTempSensorSel;
        private Button buttonGetTempSensorSel;
        private ComboBox comboBoxVwcEcCompensate;
        private Button buttonSetVwcEcCompensate;
        private Button buttonGetVwcEcCompensate;
        private ComboBox comboBoxECUpperRange;
        private Button buttonSetECUpperRange;
        private Button buttonGetECUpperRange;
        private Label label41;
        private Label label40;
        private Label label39;
        private Label label38;
        private Button buttonGetECCalib;
        private Button buttonGetVWCCalib;
        private Button buttonSetEC3;
        private Button buttonSetEC0;
        private Button buttonSetWater;
        private Button buttonSetAir;
        private GroupBox groupBoxVWCUDF;
        private Label label94;
        private Label label93;
        private Label label92;
        private Label label91;
        private Label label90;
        private Label label89;
        private Label label63;
        private Label label61;
        private Label label60;
        private Label label42;
        private Label label56;
        private Label label55;
        private Label label54;
        private Label label53;
        private Label label52;
        private Label label51;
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
        private Label label71;
        private Label label70;
        private Label label43;
        private Label label44;
        private Label label8;
        private TextBox textBoxEpsilon;
        private CheckBox checkBoxKeepCoffs;

        /// <summary>
        /// Win32 call that returns the handle of the window holding keyboard focus for the calling
        /// thread's message queue.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
	    internal static extern IntPtr GetFocus();


        /// <summary>
        /// Setting this property is the way to change parameters and keep the form in step, because
        /// the setter also runs setCommParams.
        /// </summary>
        public DeviceCommParams DeviceCommParams
        {
            get
            {
                return deviceCommParams;
            }

            set
            {
                deviceCommParams = value;
                // Runs after the field is assigned, so setCommParams works with the new value.
                setCommParams();
            }
        }

        private bool IsSpinProcessed = true;
        
        public UCMS10()
        {
            // Creates the designer controls; the arrays above are built later, in UCMS10_Load.
            InitializeComponent();
        }

        /// <summary>
        /// Starts a session: gets parameters, launches the worker thread, requests the device's
        /// values, then switches the buttons and progress bar into their running state.
        /// </summary>
        private void buttonStartComm_Click(object sender, EventArgs e)
        {
            // With no parameters yet, the user must confirm the dialog; cancelling returns before
            // any worker is created and leaves the buttons unchanged.
            if (deviceCommParams == null)
            {
                FormDeviceCommParams formDeviceCommParams = new FormDeviceCommParams(); 
                if(DialogResult.OK == formDeviceCommParams.ShowDialog())
                {
                    // Takes the dialog's result and then calls setCommParams, the same two steps
                    // the DeviceCommParams setter performs.
                    deviceCommParams = formDeviceCommParams.deviceCommParams;
                    setCommParams();
                }
                else
                {
                    return;
                }
            }

            //启动通信服务（子线程）
            commService = new CommSrviceMS10(deviceCommParams);
            // The handler is attached before the thread starts, so no message raised by DoWork can
            // be missed.
            commService.MessageSend += _subthread_MessageSend;  //绑定事件
            // A new Thread is a foreground thread by default, so while DoWork keeps running it
            // keeps the process alive after the form closes.
            Thread subThread = new Thread(new ThreadStart(commService.DoWork));
            subThread.Name = "CommServiceMS10";  
            subThread.Start();
            // Spins on the UI thread until IsAlive reports true, so the Get calls below run only
            // once the worker has started.
            while (!subThread.IsAlive) 
            {
                ;// wait until subThread has been started 
            }

            // Runs only after the worker is alive; a start cancelled in the dialog never reaches
            // here.
            RefreshDeviceParams();

            // Disabling start prevents a second worker and subscription while this one runs; the
            // marquee bar marks the session as active.
            buttonStartComm.Enabled = false;
            buttonStopComm.Enabled = true;
            progressBar.Style = ProgressBarStyle.Marquee;
        }

        /// <summary>
        /// Order of the calls: identity, serial settings, GetMSV and soil type, then the segment
        /// points before their coefficients. In the shown code it is called once, from the start
        /// handler.
        /// </summary>
        private void RefreshDeviceParams() 
        {
            GetModInfo();           //获取模块身份信息
            GetUsart();             //获取通信参数
            GetMSV();
            GetSoilType();

            GetEpsilonCalibSeg();   //获取介电常数分段标定点数据
            GetEpsilonCalibSegCoff();//获取介电常数分段标定系数
        }

        /// <summary>
        /// Only delegates to Stop; the button states set at start are not reset in this handler.
        /// </summary>
        private void buttonStopComm_Click(object sender, EventArgs e)
        {
            Stop();
        }

        /// <summary>
        /// Runs once when the control loads; the other handlers rely on the arrays it builds at the
        /// end.
        /// </summary>
        private void UCMS10_Load(object sender, EventArgs e)
        {
            //加载MS10数据
            comboBoxUsartProtocol.DataSource = MS10DataModel.commProtocol;
            // Each item in the MS10DataModel lists must expose properties named Name and Value;
            // Name is shown, and SelectedValue returns Value.
            comboBoxUsartProtocol.DisplayMember = "Name";
            comboBoxUsartProtocol.ValueMember = "Value";

            comboBoxUsartBaudrate.DataSource = MS10DataModel.commBaudrate;
            comboBoxUsartBaudrate.DisplayMember = "Name";
            comboBoxUsartBaudrate.ValueMember = "Value";

            comboBoxUsartDataBits.DataSource = MS10DataModel.commDatabits;
            comboBoxUsartDataBits.DisplayMember = "Name";
            comboBoxUsartDataBits.ValueMember = "Value";
            // Binding a data source selects the first item, and setting -1 clears it, so the box
            // stays blank until a device value is set. The protocol and baud rate boxes above are
            // not cleared and show their first entry.
            comboBoxUsartDataBits.SelectedIndex = -1;

            comboBoxUsartParity.DataSource = MS10DataModel.commParity;
            comboBoxUsartParity.DisplayMember = "Name";
            comboBoxUsartParity.ValueMember = "Value";
            comboBoxUsartParity.SelectedIndex = -1;

            comboBoxUsartStopBits.DataSource = MS10DataModel.commStopbits;
            comboBoxUsartStopBits.DisplayMember = "Name";
            comboBoxUsartStopBits.ValueMember = "Value";
            comboBoxUsartStopBits.SelectedIndex = -1;

           
            comboBoxSoilType.DataSource = MS10DataModel.soilType;
            comboBoxSoilType.DisplayMember = "Name";
            comboBoxSoilType.ValueMember = "Value";
            comboBoxSoilType.SelectedIndex = -1;

            comboBoxSensorType.DataSource = MS10DataModel.sensorType;
            comboBoxSensorType.DisplayMember = "Name";
            comboBoxSensorType.ValueMember = "Value";
            comboBoxSensorType.SelectedIndex = -1;

            comboBoxOutputType.DataSource = MS10DataModel.outputType;
            comboBoxOutputType.DisplayMember = "Name";
            comboBoxOutputType.ValueMember = "Value";
            comboBoxOutputType.SelectedIndex = -1;

            comboBoxMSUpperRange.DataSource = MS10DataModel.msUpperRange;
            comboBoxMSUpperRange.DisplayMember = "Name";
            comboBoxMSUpperRange.ValueMember = "Value";
            comboBoxMSUpperRange.SelectedIndex = -1;

            comboBoxECUpperRange.DataSource = MS10DataModel.ecUpperRange;
            comboBoxECUpperRange.DisplayMember = "Name";
            comboBoxECUpperRange.ValueMember = "Value";
            comboBoxECUpperRange.SelectedIndex = -1;

            comboBoxVwcEcCompensate.DataSource = MS10DataModel.ecVwcEcCompensate;
            comboBoxVwcEcCompensate.DisplayMember = "Name";
            comboBoxVwcEcCompensate.ValueMember = "Value";
            comboBoxVwcEcCompensate.SelectedIndex = -1;


            comboBoxTempSensorSel.DataSource = MS10DataModel.tempSensorSel;
            comboBoxTempSensorSel.DisplayMember = "Name";
            comboBoxTempSensorSel.ValueMember = "Value";
            comboBoxTempSensorSel.SelectedIndex = -1;

            comboBoxAQParam0.DataSource = MS10DataModel.aqParam0;
            comboBoxAQParam0.DisplayMember = "Name";
            comboBoxAQParam0.ValueMember = "Value";
            comboBoxAQParam0.SelectedIndex = -1;

            comboBoxAQParam1.DataSource = MS10DataModel.aqParam1;
            comboBoxAQParam1.DisplayMember = "Name";
            comboBoxAQParam1.ValueMember = "Value";
            comboBoxAQParam1.SelectedIndex = -1;

            // Idle state: only start is usable, and the bar is a plain block bar until a session
            // begins.
            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            progressBar.Style = ProgressBarStyle.Blocks;

            //隐藏出厂功能
            groupBoxFactoryConfig.Visible = false;

            //禁止编辑，要阅读
            textBoxDeviceManuDate.Enabled = false;      
            // Disabled boxes still show text the code puts in them, but the user cannot edit it.
            textBoxDeviceManuTime.Enabled = false;
            textBoxDeviceSerNo.Enabled = false;

            //没有的功能
            buttonFillModInfo.Visible = false;
            buttonSetModInfo.Visible = false;

            //VLOT VHIt VLOM VHIM ILOT IHIT ILOM IHIM
            arrayNudDacCalib = new NumericUpDown[] { nudVLOT, nudVHIT, nudVLOM, nudVHIM, nudILOT, nudIHIT, nudILOM, nudIHIM};

            // Every DAC spinner is disabled, so these values can only be set from code, not typed
            // in.
            for(int i=0; i<arrayNudDacCalib.Length; i++)
            {
                arrayNudDacCalib[i].Enabled = false;            //几个NumericUpDown的按键接受功能有问题
            }

            //介电常数分段标定系数赋值
            arrayEpCalibSeg = new TextBox[]
            {
                  textBoxEpsilonCalibSeg0
                , textBoxEpsilonCalibSeg1
                , textBoxEpsilonCalibSeg2
                , textBoxEpsilonCalibSeg3
                , textBoxEpsilonCalibSeg4
            };

            // Row order follows the point pairs 01, 12, 23, 34, each row ordered Coff0 to Coff3,
            // matching the layout described for the field.
            arrayEpCalibSegCoff = new TextBox[][]
            {
                new TextBox[] {textBoxEpCalibSeg01Coff0, textBoxEpCalibSeg01Coff1, textBoxEpCalibSeg01Coff2, textBoxEpCalibSeg01Coff3},
                new TextBox[] {textBoxEpCalibSeg12Coff0, textBoxEpCalibSeg12Coff1, textBoxEpCalibSeg12Coff2, textBoxEpCalibSeg12Coff3},
                new TextBox[] {textBoxEpCalibSeg23Coff0, textBoxEpCalibSeg23Coff1, textBoxEpCalibSeg23Coff2, textBoxEpCalibSeg23Coff3},
                new TextBox[] {textBoxEpCalibSeg34Coff0, textBoxEpCalibSeg34Coff1, textBoxEpCalibSeg34Coff2, textBoxEpCalibSeg34Coff3},
            };
        }

        /// <summary>
        /// Raised on the worker thread. Invoke blocks the worker until Message has run on the UI
        /// thread, so messages are handled one at a time and in order. An exception thrown inside
        /// Message comes back through Invoke and lands in the catch.
        /// </summary>
        private void _subthread_MessageSend(object sender, MessageEventArgs e)
        {
            // A message that arrives after the control is disposed is dropped instead of crashing
            // the worker thread; any other failure is shown in the status line.
            try
            {
                // MessageHandler wraps Message, and the event args go in as the only element of
                // the argument array that Invoke passes to it.
                MessageHandler handler = new MessageHandler(Message);
                this.Invoke(handler, new object[] { e });
            }
            catch (Exception exp)
            {
                // BeginInvoke needs a live window handle. This check skips the status update once
                // the control is disposed or has no handle yet, and BeginInvoke does not make the
                // worker wait a second time.
                if (!this.IsDisposed && this.IsHandleCreated)
                {
                    this.BeginInvoke(new Action(() => SetCurrentStatus(exp.Message)));
                }
            }
        }

        private void SetCurrentStatus(string message)
        {
            // Replaces the previous text, so only the latest status is shown; the timestamp uses
            // DateTime's default format for the current culture.
            textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
        }
    }
}
