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
