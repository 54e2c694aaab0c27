/*
 * A WinForms control for reading and writing the settings of a single device over a serial link.
 * It keeps a CommSrviceMS20 running on its own worker thread while communication is on. Button
 * handlers build CommRequest objects from a numeric command code and a list of DataUnion words,
 * then queue them on commService. The worker raises MessageSend, which is marshalled onto the UI
 * thread and handled by Message; that method switches on the response command, fills the matching
 * controls and the status line, and after each handled write queues the matching read again so the
 * screen shows what the device now holds. The shared state is commService (null means stopped),
 * the control arrays built in UCMS20_Load, and the IsSpinProcessed flag that keeps DAC spinner
 * updates from turning into writes.
 */
namespace Com.DrasaRen.SensorOneSet.GUI.MS20
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Com.DrasaRen.SensorOneSet.Common;
    using Com.DrasaRen.SensorOneSet.Properties;

    public partial class UCMS20 : UserControl, ICommController
    {
        /// <summary>
        /// Signature used to pass one response from the worker thread to Message on the UI thread
        /// through Control.Invoke.
        /// </summary>
        public delegate void MessageHandler(MessageEventArgs e);

        /// <summary>
        /// Win32 GetFocus returns the handle of the window that has keyboard focus in the calling
        /// thread's message queue, or zero when no window has it.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        internal static extern IntPtr GetFocus();

        /// <summary>
        /// The five segment-point text boxes, in order Seg0 to Seg4, built in UCMS20_Load. The read
        /// response fills them by data index and SetEpsilonCalibSeg reads them in the same order.
        /// </summary>
        private TextBox[] arrayEpCalibSeg;
        /// <summary>
        /// A 4×4 grid of coefficient text boxes: row r is the segment between points r and r+1, and
        /// column c is coefficient c. It is built in UCMS20_Load and indexed from the flat response
        /// list in Message.
        /// </summary>
        private TextBox[][] arrayEpCalibSegCoff;
        /// <summary>
        /// The eight DAC calibration spinners in the order VLOT, VHIT, VLOM, VHIM, ILOT, IHIT,
        /// ILOM, IHIM. GET_DACCALIB response word i is written to element i, so this order must
        /// match the device's register order.
        /// </summary>
        private NumericUpDown[] arrayNudDacCalib;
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
        private Button buttonGetCalibAir;
        private TextBox textBoxCalibAir;
        private Button buttonSetCalibAir;
        private Button buttonSetCalibWater;
        private TextBox textBoxCalibWater;
        private Button buttonGetCalibWater;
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
        private Label label36;
        private Label label35;
        private Label label57;
        private Button buttonGetTempCalib;
        private TextBox textBoxTempCalib;
        private Button buttonSetTempCalib;
        private Button buttonSetAQParamType;
        private Button buttonGetAQParamType;
        private Label label58;
        private Label label59;
        private ComboBox comboBoxAQParam1;
        private ComboBox comboBoxAQParam0;
        private Label label71;
        private Label label70;
        private Label label28;
        private TextBox textBoxEpsilon;
        private GroupBox groupBoxVWCUDF;
        private CheckBox checkBoxKeepCoffs;
        private Label label94;
        private Label label93;
        private Label label92;
        private Label label91;
        private Label label90;
        private Label label89;
        private Label label63;
        private Label label61;
        private Label label60;
        private Label label27;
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
        /// <summary>
        /// Assigning through this property also rewrites the read-only connection summary box.
        /// Writing the public field directly does not.
        /// </summary>
        public DeviceCommParams DeviceCommParams
        {
            get { return this.deviceCommParams; }
            set
            {
                this.deviceCommParams = value;
                this.setCommParams();
            }
        }

        /// <summary>
        /// Current connection settings. Set from GlobalData or the dialog in buttonStartComm_Click,
        /// and cleared to null by Stop.
        /// </summary>
        public DeviceCommParams deviceCommParams = null;
        /// <summary>
        /// The worker-side service. Non-null exactly while communication is started, which is all
        /// that IsRunning checks.
        /// </summary>
        private CommSrviceMS20 commService = null;
        /// <summary>
        /// Gate for the DAC spinner ValueChanged handlers. When true, a spinner change is sent to
        /// the device and the gate closes. It opens again after a successful DAC write response or
        /// at the end of a DAC read response. While a read response is filling the spinners it is
        /// false, so those programmatic changes are not written back.
        /// </summary>
        private bool IsSpinProcessed = true;

        public UCMS20()
        {
            this.InitializeComponent();
            // Registers this control with the shared CommPortManager instance.
            // StopAllCommController is later called on that instance when a start is requested.
            CommPortManager.GetInstance().AddCloseableWindow(this);
        }

        private void buttonStartComm_Click(object sender, EventArgs e)
        {
            // Stops every registered communication controller before opening a new session, so
            // only one service owns a port at a time.
            CommPortManager.GetInstance().StopAllCommController();

            // A pending selection in GlobalData is taken once and then cleared, so the next start
            // asks again unless a new selection is stored.
            this.deviceCommParams = GlobalData.SelectedDeviceCommParams;
            GlobalData.SelectedDeviceCommParams = null;

            // With no pending selection the user picks settings in a dialog. Cancelling leaves the
            // control stopped: no service is created and the buttons are unchanged.
            if (this.deviceCommParams == null)
            {
                FormDeviceCommParams fm = new FormDeviceCommParams();
                if (DialogResult.OK == fm.ShowDialog())
                {
                    this.deviceCommParams = fm.deviceCommParams;
                    this.setCommParams();
                }
                else
                {
                    return;
                }
            }

            // A new service is created for every start. The MessageSend subscription sends all of
            // its responses to _subthread_MessageSend.
            this.commService = new CommSrviceMS20(this.deviceCommParams);
            commService.MessageSend += new CommSrviceMS20.MessageEventHandler(_subthread_MessageSend);

            System.Threading.Thread th = new System.Threading.Thread(commService.DoWork);
            // The worker thread's UI culture follows the language setting: index 0 gives zh-CN and
            // any other index gives en-US. Resource strings looked up on that thread therefore use
            // the selected language.
            int idx_lang = Settings.Default.LANGUAGE_IDX;
            if (idx_lang == 0)
            {
                th.CurrentUICulture = new System.Globalization.CultureInfo("zh-CN");
            }
            else
            {
                th.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
            }

            th.Name = "CommServiceMS20"; //线程名称
            th.Start();
            // Spins until the thread reports alive, so requests queued by RefreshDeviceParams are
            // added only after the worker has started.
            while (!th.IsAlive)
            {
                ;
            }

            // Queues the initial reads, then switches the buttons to the running state and starts
            // the marquee progress bar.
            this.RefreshDeviceParams();

            this.buttonStartComm.Enabled = false;
            this.buttonStopComm.Enabled = true;
            this.progressBar.Style = ProgressBarStyle.Marquee;
        }

        /// <summary>
        /// Queues reads in this order: module info, device name/version, serial settings, measured
        /// values, soil type, segment points, then segment coefficients. Each response is shown by
        /// Message as it arrives. It needs a non-null commService and does not check IsRunning
        /// itself.
        /// </summary>
        private void RefreshDeviceParams()
        {
            this.GetModInfo();
            this.GetDeviceInfo();

            this.GetUsart();

            this.GetMSV();

            this.GetSoilType();

            this.GetEpsilonCalibSeg();
            this.GetEpsilonCalibSegCoff();
        }

        private void buttonStopComm_Click(object sender, EventArgs e)
        {
            this.Stop();
        }

        private void UCMS20_Load(object sender, EventArgs e)
        {
            // Each combo box is bound to a list from MS20DataModel, shows its Name and uses its
            // Value. The set methods unbox SelectedValue as int, so these Value entries must be
            // ints.
            this.comboBoxUsartProtocol.DataSource = MS20DataModel.commProtocol;
            this.comboBoxUsartProtocol.DisplayMember = "Name";
            this.comboBoxUsartProtocol.ValueMember = "Value";

            this.comboBoxUsartBaudrate.DataSource = MS20DataModel.commBaudrate;
            this.comboBoxUsartBaudrate.DisplayMember = "Name";
            this.comboBoxUsartBaudrate.ValueMember = "Value";

            this.comboBoxUsartDataBits.DataSource = MS20DataModel.commDatabits;
            this.comboBoxUsartDataBits.DisplayMember = "Name";
            this.comboBoxUsartDataBits.ValueMember = "Value";
            // SelectedIndex -1 clears the default first-item selection, so the box stays blank
            // until a device read sets SelectedValue. The protocol and baud-rate boxes are not
            // cleared this way.
            this.comboBoxUsartDataBits.SelectedIndex = -1;

            this.comboBoxUsartParity.DataSource = MS20DataModel.commParity;
            this.comboBoxUsartParity.DisplayMember = "Name";
            this.comboBoxUsartParity.ValueMember = "Value";
            this.comboBoxUsartParity.SelectedIndex = -1;

            this.comboBoxUsartStopBits.DataSource = MS20DataModel.commStopbits;
            this.comboBoxUsartStopBits.DisplayMember = "Name";
            this.comboBoxUsartStopBits.ValueMember = "Value";
            this.comboBoxUsartStopBits.SelectedIndex = -1;

            this.comboBoxSoilType.DataSource = MS20DataModel.soilType;
            this.comboBoxSoilType.DisplayMember = "Name";
            this.comboBoxSoilType.ValueMember = "Value";
            this.comboBoxSoilType.SelectedIndex = -1;

            this.comboBoxSensorType.DataSource = MS20DataModel.sensorType;
            this.comboBoxSensorType.DisplayMember = "Name";
            this.comboBoxSensorType.ValueMember = "Value";
            this.comboBoxSensorType.SelectedIndex = -1;

            this.comboBoxOutputType.DataSource = MS20DataModel.outputType;
            this.comboBoxOutputType.DisplayMember = "Name";
            this.comboBoxOutputType.ValueMember = "Value";
            this.comboBoxOutputType.SelectedIndex = -1;

            this.comboBoxMSUpperRange.DataSource = MS20DataModel.msUpperRange;
            this.comboBoxMSUpperRange.DisplayMember = "Name";
            this.comboBoxMSUpperRange.ValueMember = "Value";
            this.comboBoxMSUpperRange.SelectedIndex = -1;

            this.comboBoxAQParam0.DataSource = MS20DataModel.aqParam0;
            this.comboBoxAQParam0.DisplayMember = "Name";
            this.comboBoxAQParam0.ValueMember = "Value";
            this.comboBoxAQParam0.SelectedIndex = -1;

            this.comboBoxAQParam1.DataSource = MS20DataModel.aqParam1;
            this.comboBoxAQParam1.DisplayMember = "Name";
            this.comboBoxAQParam1.ValueMember = "Value";
            this.comboBoxAQParam1.SelectedIndex = -1;

            // Initial idle state: start enabled, stop disabled, and a static progress bar instead
            // of the marquee used while running.
            this.buttonStartComm.Enabled = true;
            this.buttonStopComm.Enabled = false;
            this.progressBar.Style = ProgressBarStyle.Blocks;

            // The factory configuration group is hidden, the module-info fields are read-only in
            // practice, and the fill/set module-info buttons are hidden. Nothing shown in this
            // class makes them visible again.
            this.groupBoxFactoryConfig.Visible = false;
            textBoxDeviceManuDate.Enabled = false;
            textBoxDeviceManuTime.Enabled = false;
            textBoxDeviceSerNo.Enabled = false;

            buttonFillModInfo.Visible = false;
            buttonSetModInfo.Visible = false;

            // All DAC spinners start disabled. A GET_OUTPUTTYPE response later enables the voltage
            // or current set depending on the output type.
            arrayNudDacCalib = new[] { nudVLOT, nudVHIT, nudVLOM, nudVHIM, nudILOT, nudIHIT, nudILOM, nudIHIM };
            for (int i = 0; i < arrayNudDacCalib.Length; i++)
            {
                arrayNudDacCalib[i].Enabled = false;
            }

            arrayEpCalibSeg = new[] { textBoxEpsilonCalibSeg0, textBoxEpsilonCalibSeg1, textBoxEpsilonCalibSeg2, textBoxEpsilonCalibSeg3, textBoxEpsilonCalibSeg4 };
            // Row order Seg01, Seg12, Seg23, Seg34 and column order Coff0 to Coff3 set how the
            // flat coefficient list maps to boxes in both the read response and
            // SetEpsilonCalibSegCoff.
            arrayEpCalibSegCoff = new[]
                { 
                    new[]{ textBoxEpCalibSeg01Coff0, textBoxEpCalibSeg01Coff1, textBoxEpCalibSeg01Coff2, textBoxEpCalibSeg01Coff3},
                    new[]{ textBoxEpCalibSeg12Coff0, textBoxEpCalibSeg12Coff1, textBoxEpCalibSeg12Coff2, textBoxEpCalibSeg12Coff3},
                    new[]{ textBoxEpCalibSeg23Coff0, textBoxEpCalibSeg23Coff1, textBoxEpCalibSeg23Coff2, textBoxEpCalibSeg23Coff3},
                    new[]{ textBoxEpCalibSeg34Coff0, textBoxEpCalibSeg34Coff1, textBoxEpCalibSeg34Coff2, textBoxEpCalibSeg34Coff3},
                };
        }

        /**
         * <p>Delegate subthread messages to GUI thread by using Control.Invoke method.</p>
         * <p>The event will be fired in subthread, and all GUI component can NOT be updated directly in subthread.
         *    So you can create a delegate method to update GUI components, then use Control.Invoke method to emplace
         *    this delegate method to eventQueue of main thread.</p>
         */

        private void _subthread_MessageSend(object sender, MessageEventArgs e)
        {
            // Runs on the worker thread. Invoke blocks until Message has finished on the UI
            // thread, and any exception raised by that call is caught and discarded here.
            try
            {
                MessageHandler handler = new MessageHandler(Message);
                base.Invoke(handler, new Object[] { e });
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Same as SetCurrentStatus, but also shows the time-stamped text in a modal box. It is
        /// used for the module-info and serial-settings write results.
        /// </summary>
        private void SetCurrentStatusAndShowMessage(string message)
        {
            this.textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
            MessageBox.Show(this.textBoxCurrentStatus.Text);
        }
        private void SetCurrentStatus(string message)
        {
            this.textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
        }

        /// <summary>
        /// Runs on the UI thread and handles one response. The status box turns red for a non-zero
        /// errorCode and light green otherwise, and then the command-specific branch runs. Commands
        /// without a case only change that colour.
        /// </summary>
        public void Message(MessageEventArgs e)
        {
            CommResponse commResponse = e.commRespose;
            // The numeric command from the response is cast to the enum. Values with no case below
            // fall through the switch with no other effect.
            ENUM_COMMAND_MS20 command = (ENUM_COMMAND_MS20)commResponse.command;
            if (commResponse.errorCode != 0)
            {
                this.textBoxCurrentStatus.BackColor = System.Drawing.Color.Red;
            }
            else
            {
                this.textBoxCurrentStatus.BackColor = System.Drawing.Color.LightGreen;
            }
            switch (command)
            {
                case ENUM_COMMAND_MS20.GET_MEASVALUE:
                    if (commResponse.errorCode != 0)
                    {
                        String info1 = Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_FAIL");
                        this.SetCurrentStatus(info1 + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        // Values arrive as signed 16-bit words scaled by 100: a temperature word
                        // of 2534 is shown as 25.34, and -150 as -1.5. Word 3 is not displayed,
                        // and word 4 is shown unscaled as the raw AD reading.
                        short sign16 = commResponse.data[0].SHORT16_0;
                        this.textBoxMSVTemp.Text = ((float)sign16 / 100.0).ToString();
                        sign16 = commResponse.data[1].SHORT16_0;
                        this.textBoxMSVSM.Text = ((float)sign16 / 100.0).ToString();
                        sign16 = commResponse.data[2].SHORT16_0;
                        this.textBoxEpsilon.Text = ((float)sign16 / 100.0).ToString();
                        sign16 = commResponse.data[4].SHORT16_0;
                        this.textBoxMSVRawAD.Text = sign16.ToString();

                        String info = Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_OK");
                        this.SetCurrentStatus(info + "\t" + commResponse.errorText);
                    }
                    break;
                case ENUM_COMMAND_MS20.GET_SOILTYPE:
                    if (commResponse.errorCode != 0)
                    {
                        String info1 = ResourcesMS20.ResourceManager.GetString("GET_SOILTYPE_FAIL");
                        String message1 = info1 + "\t" + commResponse.errorText;
                        this.SetCurrentStatus(message1);
                    }
                    else
                    {
                        ushort ushort16 = commResponse.data[0].USHORT16_0;
                        // SelectedValue is set from the word converted to int so that it compares
                        // equal to the boxed int values bound in UCMS20_Load.
                        this.comboBoxSoilType.SelectedValue = (int)ushort16;

                        String info = ResourcesMS20.ResourceManager.GetString("GET_SOILTYPE_OK");
                        String message = info + "\t" + commResponse.errorText;
                        this.SetCurrentStatus(message);
                    }
                    break;
                case ENUM_COMMAND_MS20.SET_SOILTYPE:
                    if (commResponse.errorCode != 0)
                    {
                        String info1 = ResourcesMS20.ResourceManager.GetString("SET_SOILTYPE_FAIL");
                        String message1 = info1 + "\t" + commResponse.errorText;
                        MessageBox.Show(message1);
                        this.SetCurrentStatus(message1);
                    }
                    else
                    {
                        String info1 = ResourcesMS20.ResourceManager.GetString("SET_SOILTYPE_OK");
                        String message1 = info1 + "\t" + commResponse.errorText;
                        MessageBox.Show(message1);
                        this.SetCurrentStatus(message1);
                    }
                    // Whether the write succeeded or not, the soil type is read back so the combo
                    // box shows the device's value.
                    this.GetSoilType();
                    break;
                case ENUM_COMMAND_MS20.GET_EPCALIBSEG:
                    if (commResponse.errorCode != 0)
                    {
                        String info1 = ResourcesMS20.ResourceManager.GetString("GET_EPCALIBSEG_FAIL");
                        String message1 = info1 + "\t" + commResponse.errorText;
                        this.SetCurrentStatus(message1);
                    }
                    else
                    {
                        String info1 = ResourcesMS20.ResourceManager.GetString("GET_EPCALIBSEG_OK");
                        String message1 = info1 + "\t" + commResponse.errorText;
                        this.SetCurrentStatus(message1);

                        // With the keep box checked, the read result is not shown and the user's
                        // entries stay in place, so edited values survive a read. A message says
                        // the table is locked instead.
                        if (!(this.checkBoxKeepCoffs.Checked))
                        {
                            // Each word is an unsigned segment point times 100, placed into the
                            // boxes by index: a word of 1250 becomes 12.5 in box i.
                            for (int i = 0; i < commResponse.data.Count; i++)
                            {
                                ushort ushort16 = commResponse.data[i].USHORT16_0;
                                float v = (float)((float)ushort16 / 100.0);
                                this.arrayEpCalibSeg[i].Text = v.ToString();
                            }
                        }
                        else
                        {
                            MessageBox.Show(ResourcesMS20.ResourceManager.GetString("UDF_TABLEDATA_LOCKED"));
                        }
                    }
                    break;
                case ENUM_COMMAND_MS20.SET_EPCALIBSEG:
                    if (commResponse.errorCode != 0)
                    {
                        String info1 = ResourcesMS20.ResourceManager.GetString("SET_EPCALIBSEG_FAIL");
                        String message1 = info1 + "\t" + commResponse.errorText;
                        MessageBox.Show(message1);
                        this.SetCurrentStatus(message1);
                    }
                    else
                    {
                        String info1 = ResourcesMS20.ResourceManager.GetString("SET_EPCALIBSEG_OK");
                        String message1 = info1 + "\t" + commResponse.errorText;
                        MessageBox.Show(message1);
                        this.SetCurrentStatus(message1);
                    }
                    // Both writes trigger a re-read of points and coefficients, because
                    // buttonSetVWCUDF_Click sends the two tables together.
                    this.GetEpsilonCalibSeg();
                    this.GetEpsilonCalibSegCoff();
                    break;
                case ENUM_COMMAND_MS20.GET_EPCALIBSEGCOFF:
                    if (commResponse.errorCode != 0)
                    {
                        String info1 = ResourcesMS20.ResourceManager.GetString("GET_EPCALIBSEGCOFF_FAIL");
                        String message1 = info1 + "\t" + commResponse.errorText;
                        this.SetCurrentStatus(message1);
                    }
                    else
                    {
                        String info1 = ResourcesMS20.ResourceManager.GetString("GET_EPCALIBSEGCOFF_OK");
                        String message1 = info1 + "\t" + commResponse.errorText;
                        this.SetCurrentStatus(message1);
                        if (!(this.checkBoxKeepCoffs.Checked))
                        {
                            // Each float coefficient spans two consecutive words. The first word
                            // gives bytes 0 and 1 and the second gives bytes 2 and 3, the same
                            // split SetEpsilonCalibSegCoff uses when sending.
                            for (int i = 0; i < commResponse.data.Count; i += 2)
                            {
                                DataUnion du;
                                du = new DataUnion();
                                du.UBYTE8_0 = commResponse.data[i].UBYTE8_0;
                                du.UBYTE8_1 = commResponse.data[i].UBYTE8_1;
                                du.UBYTE8_2 = commResponse.data[i + 1].UBYTE8_0;
                                du.UBYTE8_3 = commResponse.data[i + 1].UBYTE8_1;

                                // Flat word index i maps to the grid as row i/8 and column
                                // (i%8)/2, since each row holds four floats of two words each. For
                                // example, i=10 gives row 1 and column 1, and i=30 gives row 3 and
                                // column 3.
                                TextBox tb = this.arrayEpCalibSegCoff[i / 8][(i % 8) / 2];
                                tb.Text = du.Float0.ToString();
                            }
                        }
                        else {
                            MessageBox.Show(ResourcesMS20.ResourceManager.GetString("UDF_TABLEDATA_LOCKED"));
                        }
                    }
                    break;
                case ENUM_COMMAND_MS20.SET_EPCALIBSEGCOFF:
                    if (commResponse.errorCode != 0)
                    {
                        String info1 = ResourcesMS20.ResourceManager.GetString("SET_EPCALIBSEGCOFF_FAIL");
                        String message1 = info1 + "\t" + commResponse.errorText;
                        MessageBox.Show(message1);
                        this.SetCurrentStatus(message1);
                    }
                    else
                    {
                        String info1 = ResourcesMS20.ResourceManager.GetString("SET_EPCALIBSEGCOFF_OK");
                        String message1 = info1 + "\t" + commResponse.errorText;
                        MessageBox.Show(message1);
                        this.SetCurrentStatus(message1);
                    }
                    this.GetEpsilonCalibSeg();
                    this.GetEpsilonCalibSegCoff();
                    break;
                case ENUM_COMMAND_MS20.GET_SENSORTYPE:
                    if (commResponse.errorCode != 0)
                    {
                        this.SetCurrentStatus("读取传感器类型失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatus("读取传感器类型成功" + "\t" + commResponse.errorText);
                        ushort ushort16 = commResponse.data[0].USHORT16_0;
                        this.comboBoxSensorType.SelectedValue = (int)ushort16;
                    }
                    break;
                case ENUM_COMMAND_MS20.SET_SENSORTYPE:
                    if (commResponse.errorCode != 0)
                    {
                        String message1 = "设置传感器类型失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(message1);
                        this.SetCurrentStatus(message1);
                    }
                    else
                    {
                        String message1 = "设置传感器类型成功" + "\t" + commResponse.errorText;
                        MessageBox.Show(message1);
                        this.SetCurrentStatus(message1);
                    }
                    this.GetSensorType();
                    break;
                case ENUM_COMMAND_MS20.GET_OUTPUTTYPE:
                    if (commResponse.errorCode != 0)
                    {
                        this.SetCurrentStatus("读取输出类型失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatus("读取输出类型成功" + "\t" + commResponse.errorText);
                        int ushort16 = commResponse.data[0].USHORT16_0;
                        this.comboBoxOutputType.SelectedValue = ushort16;

                        if (ushort16 == MS20DataModel.CONST_OUTPUTTYPE_U || ushort16 == MS20DataModel.CONST_OUTPUTTYPE_U_RS485)
                        {
                            this.nudVLOT.Enabled = true;
                            this.nudVHIT.Enabled = true;
                            this.nudVLOM.Enabled = true;
                            this.nudVHIM.Enabled = true;

                            this.nudILOT.Enabled = false;
                            this.nudIHIT.Enabled = false;
                            this.nudILOM.Enabled = false;
                            this.nudIHIM.Enabled = false;
                        }
                        if (ushort16 == MS20DataModel.CONST_OUTPUTTYPE_I || ushort16 == MS20DataModel.CONST_OUTPUTTYPE_I_RS485)
                        {
                            this.nudVLOT.Enabled = false;
                            this.nudVHIT.Enabled = false;
                            this.nudVLOM.Enabled = false;
                            this.nudVHIM.Enabled = false;

                            this.nudILOT.Enabled = true;
                            this.nudIHIT.Enabled = true;
                            this.nudILOM.Enabled = true;
                            this.nudIHIM.Enabled = true;
                        }
                        if (ushort16 == MS20DataModel.CONST_OUTPUTTYPE_RS485)
                        {
                            this.nudVLOT.Enabled = false;
                            this.nudVHIT.Enabled = false;
                            this.nudVLOM.Enabled = false;
                            this.nudVHIM.Enabled = false;

                            this.nudILOT.Enabled = false;
                            this.nudIHIT.Enabled = false;
                            this.nudILOM.Enabled = false;
                            this.nudIHIM.Enabled = false;
                        }
                    }
                    break;
                case ENUM_COMMAND_MS20.SET_OUTPUTTYPE:
                    if (commResponse.errorCode != 0)
                    {
                        String message1 = "设置输出类型失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(message1);
                        this.SetCurrentStatus(message1);
                    }
                    else
                    {
                        String message1 = "设置输出类型成功" + "\t" + commResponse.errorText;
                        MessageBox.Show(message1);
                        this.SetCurrentStatus(message1);
                    }
                    this.GetOutputType();
                    break;
                case ENUM_COMMAND_MS20.GET_MSUPPERRANGE:
                    if (commResponse.errorCode != 0)
                    {
                        this.SetCurrentStatus("读取最大含水量失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatus("读取最大含水量成功" + "\t" + commResponse.errorText);
                        ushort ushort16 = commResponse.data[0].USHORT16_0;
                        this.comboBoxMSUpperRange.SelectedValue = (int)ushort16;
                    }
                    break;
                case ENUM_COMMAND_MS20.SET_MSUPPERRANGE:
                    if (commResponse.errorCode != 0)
                    {
                        String message1 = "设置最大含水量失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(message1);
                        this.SetCurrentStatus(message1);
                    }
                    else
                    {
                        String message1 = "设置最大含水量成功" + "\t" + commResponse.errorText;
                        MessageBox.Show(message1);
                        this.SetCurrentStatus(message1);
                    }
                    this.GetMSUpperRange();
                    break;
            case ENUM_COMMAND_MS20.GET_FACTORYRAWAD:
                if (commResponse.errorCode != 0) {
                    this.SetCurrentStatus("读取工厂原始AD失败"+ "\t" + commResponse.errorText);
                }
                else {
                    this.SetCurrentStatus("读取工厂原始AD成功"+ "\t" + commResponse.errorText);
                    // The raw AD word is shown as an unsigned integer with no scaling.
                    ushort ushort16 = commResponse.data[0].USHORT16_0;
                    this.textBoxFactoryRawAD.Text = ushort16.ToString();
                }
                break;

                case ENUM_COMMAND_MS20.GET_TEMPCALIB:
                    if (commResponse.errorCode != 0)
                    {
                        this.SetCurrentStatus("读取温度校准失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        // The temperature calibration is a signed word scaled by 100 and shown
                        // with two decimals: -75 is shown as -0.75.
                        short sign16 = commResponse.data[0].SHORT16_0;
                        float f = (float)((sign16) / 100.0);
                        this.textBoxTempCalib.Text = f.ToString("0.00");

                        this.SetCurrentStatus("读取温度校准成功" + "\t" + commResponse.errorText);
                    }
                    break;
                case ENUM_COMMAND_MS20.SET_TEMPCALIB:
                    if (commResponse.errorCode != 0)
                    {
                        String message1 = "设置温度校准失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(message1);
                        this.SetCurrentStatus(message1);
                    }
                    else
                    {
                        String message1 = "设置温度校准成功" + "\t" + commResponse.errorText;
                        MessageBox.Show(message1);
                        this.SetCurrentStatus(message1);
                    }
                    this.GetTempCalib();
                    break;
                case ENUM_COMMAND_MS20.GET_AQPARAMTYPE:
                    if (commResponse.errorCode != 0)
                    {
                        this.SetCurrentStatus("读取土壤类型失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        // Word 0 fills the first parameter box and word 1 the second, the same
                        // order SetAQParamType sends.
                        ushort ushort16 = commResponse.data[0].USHORT16_0;
                        this.comboBoxAQParam0.SelectedValue = (int)ushort16;

                        ushort16 = commResponse.data[1].USHORT16_0;
                        this.comboBoxAQParam1.SelectedValue = (int)ushort16;

                        this.SetCurrentStatus("读取输出配置成功" + "\t" + commResponse.errorText);
                    }
                    break;
                case ENUM_COMMAND_MS20.SET_AQPARAMTYPE:
                    if (commResponse.errorCode != 0)
                    {
                        String message1 = "设置输出配置失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(message1);
                        this.SetCurrentStatus(message1);
                    }
                    else
                    {
                        String message1 = "设置输出配置成功" + "\t" + commResponse.errorText;
                        MessageBox.Show(message1);
                        this.SetCurrentStatus(message1);
                    }
                    this.GetAQParamType();
                    break;

                case ENUM_COMMAND_MS20.GET_ENGCALIBAIR:
                    if (commResponse.errorCode != 0)
                    {
                        this.SetCurrentStatus("读取空气标定失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        ushort ushort16 = commResponse.data[0].USHORT16_0;
                        this.textBoxCalibAir.Text = ushort16.ToString();
                        // A value outside the MS20DataModel air range, from FACTORY_AD_AIR_LOW to
                        // FACTORY_AD_AIR_HIGH inclusive, is highlighted yellow. An in-range value
                        // resets the box to white.
                        if ((ushort16 > MS20DataModel.FACTORY_AD_AIR_HIGH) || (ushort16 < MS20DataModel.FACTORY_AD_AIR_LOW)) {
                            this.textBoxCalibAir.BackColor = System.Drawing.Color.Yellow;
                        }
                        else
                        {
                            this.textBoxCalibAir.BackColor = System.Drawing.Color.White;
                        }

                        this.SetCurrentStatus("读取空气标定成功" + "\t" + commResponse.errorText);
                    }
                    break;
                case ENUM_COMMAND_MS20.SET_ENGCALIBAIR:
                    if (commResponse.errorCode != 0)
                    {
                        String message1 = "设置空气标定失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(message1);
                        this.SetCurrentStatus(message1);
                    }
                    else
                    {
                        String message1 = "设置空气标定成功" + "\t" + commResponse.errorText;
                        MessageBox.Show(message1);
                        this.SetCurrentStatus(message1);
                    }
                    this.GetCalibAir();
                    break;
                case ENUM_COMMAND_MS20.GET_ENGCALIBWATER:
                    if (commResponse.errorCode != 0)
                    {
                        this.SetCurrentStatus("读取纯水标定失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        ushort ushort16 = commResponse.data[0].USHORT16_0;
                        this.textBoxCalibWater.Text = ushort16.ToString();
                        // Same range highlighting as the air value, using the water limits from
                        // MS20DataModel.
                        if ((ushort16 > MS20DataModel.FACTORY_AD_WATER_HIGH) || (ushort16 < MS20DataModel.FACTORY_AD_WATER_LOW))
                        {
                            this.textBoxCalibWater.BackColor = System.Drawing.Color.Yellow;
                        }
                        else
                        {
                            this.textBoxCalibWater.BackColor = System.Drawing.Color.White;
                        }

                        this.SetCurrentStatus("读取纯水标定成功" + "\t" + commResponse.errorText);
                    }
                    break;
                case ENUM_COMMAND_MS20.SET_ENGCALIBWATER:
                    if (commResponse.errorCode != 0)
                    {
                        String message1 = "设置纯水标定失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(message1);
                        this.SetCurrentStatus(message1);
                    }
                    else
                    {
                        String message1 = "设置纯水标定成功" + "\t" + commResponse.errorText;
                        MessageBox.Show(message1);
                        this.SetCurrentStatus(message1);
                    }
                    this.GetCalibWater();
                    break;
                case ENUM_COMMAND_MS20.GET_DEVICE_NAMEVERSION:
                    if (commResponse.errorCode != 0)
                    {
                        this.SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_FAIL") + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_OK") + "\t" + commResponse.errorText);
                        // Words are copied in order into an array sized by
                        // MS20DataModel.MBR_DEVICE_NAMEVERSION_NUM. Words 0 to 3 are product
                        // series, product type, software version and hardware version.
                        short[] sign16 = new short[MS20DataModel.MBR_DEVICE_NAMEVERSION_NUM];
                        IList<DataUnion> duList = commResponse.data;
                        for (int i = 0; i < duList.Count; i++)
                        {
                            DataUnion du = duList[i];
                            sign16[i] = du.SHORT16_0;
                        }
                        short Product_Series = sign16[0];
                        short Product_Type = sign16[1];
                        short SoftwareVersion = sign16[2];
                        short HardwareVersion = sign16[3];
                        String deviceName;
                        // The device is named only when the series matches
                        // MS20DataModel.MODULEINFO_PRODUCT_SERIES and the type is 20. Any other
                        // combination gets the resource text for an unknown device.
                        if (Product_Series == MS20DataModel.MODULEINFO_PRODUCT_SERIES)
                        {
                            switch ((ushort)Product_Type)
                            {
                                case 20: deviceName = Constant.CONST_DEVICE_MS20; break;
                                default: deviceName = Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE"); break;
                            }
                        }
                        else
                        {
                            deviceName = Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
                        }

                        deviceName += " ";
                        deviceName += "Ver";
                        // Each version word packs major.minor as high byte and low byte: a word of
                        // 773 (0x0305) is shown as 3.5, so a full string looks like "<name> Ver3.5
                        // 1.2".
                        String t = String.Format("{0}.{1}", sign16[2] / 256, sign16[2] % 256);
                        deviceName += t;
                        deviceName += " ";
                        t = String.Format("{0}.{1}", sign16[3] / 256, sign16[3] % 256);
                        deviceName += t;

                        // For every software major version, both branches set each DAC spinner to
                        // a maximum of 4095 and a step of 4, replacing the 1023 limit set in the
                        // designer.
                        if (sign16[2] / 256 >= 3)
                        {
                            for (int i = 0; i < arrayNudDacCalib.Length; i++)
                            {
                                NumericUpDown nud = arrayNudDacCalib[i];
                                nud.Maximum = 4095;
                                nud.Increment = 4;
                            }
                        }
                        else
                        {
                            for (int i = 0; i < arrayNudDacCalib.Length; i++)
                            {
                                NumericUpDown nud = arrayNudDacCalib[i];
                                nud.Maximum = 4095;
                                nud.Increment = 4;
                            }
                        }

                        this.textBoxDeviceInfo.Text = deviceName;
                    }
                    break;
                case ENUM_COMMAND_MS20.GET_MODINFO:
                    if (commResponse.errorCode != 0)
                    {
                        this.SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MODINFO_FAIL") + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MODINFO_OK") + "\t" + commResponse.errorText);
                        // The array is one larger than MS20DataModel.MBR_D_MODINFO_NUM. Words 0 to
                        // 3 are year, month/day, hour/minute and serial number.
                        short[] sign16 = new short[MS20DataModel.MBR_D_MODINFO_NUM + 1];
                        IList<DataUnion> duList = commResponse.data;
                        for (int i = 0; i < duList.Count; i++)
                        {
                            DataUnion du = duList[i];
                            sign16[i] = du.SHORT16_0;
                        }

                        // Month and day share word 1 as high and low byte: a word of 1807 with
                        // year 2023 is shown as 2023-7-15. Word 2 splits the same way into hour
                        // and minute.
                        String t = String.Format("{0}-{1}-{2}", sign16[0], sign16[1] / 256, sign16[1] % 256);
                        this.textBoxDeviceManuDate.Text = t;
                        t = String.Format("{0}:{1}", sign16[2] / 256, sign16[2] % 256);
                        this.textBoxDeviceManuTime.Text = t;
                        this.textBoxDeviceSerNo.Text = sign16[3].ToString();
                    }
                    break;
                case ENUM_COMMAND_MS20.SET_MODINFO:
                    if (commResponse.errorCode != 0)
                    {
                        this.SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_MODINFO_FAIL") + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_MODINFO_OK") + "\t" + commResponse.errorText);
                    }
                    this.GetModInfo();
                    break;
                case ENUM_COMMAND_MS20.GET_USART:
                    if (commResponse.errorCode != 0)
                    {
                        this.SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_USART_FAIL") + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_USART_OK") + "\t" + commResponse.errorText);
                        short[] sign16 = new short[MS20DataModel.MBR_USART_NUM + 1];
                        IList<DataUnion> duList = commResponse.data;
                        for (int i = 0; i < duList.Count; i++)
                        {
                            DataUnion du = duList[i];
                            sign16[i] = du.SHORT16_0;
                        }
                        // Word order is address, baud rate, protocol, parity, data bits, stop
                        // bits, response delay and active output interval. buttonSetUsart_Click
                        // sends its words in the same order.
                        this.textBoxUsartAddress.Text = sign16[0].ToString();
                        this.comboBoxUsartBaudrate.SelectedValue = (int)sign16[1];
                        this.comboBoxUsartProtocol.SelectedValue = (int)sign16[2];
                        this.comboBoxUsartParity.SelectedValue = (int)sign16[3];
                        this.comboBoxUsartDataBits.SelectedValue = (int)sign16[4];
                        this.comboBoxUsartStopBits.SelectedValue = (int)sign16[5];
                        this.textBoxUsartResponseDelay.Text = sign16[6].ToString();
                        this.textBoxUsartActiveOutputInterval.Text = sign16[7].ToString();
                    }
                    break;
                case ENUM_COMMAND_MS20.SET_USART:
                    if (commResponse.errorCode != 0)
                    {
                        this.SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_USART_FAIL") + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_USART_OK") + "\t" + commResponse.errorText);
                    }
                    this.GetUsart();
                    break;
                case ENUM_COMMAND_MS20.SET_DEBUGENABLE_PASSWORD:
                    if (commResponse.errorCode != 0)
                    {
                        String message1 = "设置解锁失败" + "\t" + commResponse.errorText;
                        this.SetCurrentStatus(message1);
                    }
                    else
                    {
                        String message1 = "设置解锁成功" + "\t" + commResponse.errorText;
                        this.SetCurrentStatus(message1);
                    }
                    // After an unlock attempt, success or not, all parameters are read again.
                    this.RefreshDeviceParams();
                    break;
                case ENUM_COMMAND_MS20.GET_DACCALIB:
                    if (commResponse.errorCode != 0)
                    {
                        this.SetCurrentStatus("读取输出校准数据失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatus("读取输出校准数据成功" + "\t" + commResponse.errorText);
                        // The sign16 array is not used: the spinners are filled straight from the
                        // response words.
                        ushort[] sign16 = new ushort[MS20DataModel.MBR_DACCALIBIDX_NUM];
                        IList<DataUnion> duList = commResponse.data;
                        // Closes the spinner gate while values are assigned, so the ValueChanged
                        // handlers do not send each new value back to the device. Reopening it
                        // afterwards lets the user's next change through.
                        this.IsSpinProcessed = false;
                        for (int i = 0; i < duList.Count; i++)
                        {
                            DataUnion du = duList[i];
                            // Word i goes to spinner i in arrayNudDacCalib order. Assigning Value
                            // outside the spinner's Minimum to Maximum range throws, and that
                            // exception reaches the discarding catch in _subthread_MessageSend.
                            this.arrayNudDacCalib[i].Value = du.USHORT16_0;
                        }
                        this.IsSpinProcessed = true;
                    }
                    break;
                case ENUM_COMMAND_MS20.SET_DACCALIB:
                    if (commResponse.errorCode != 0)
                    {
                        String message = "设置输出校准数据失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(message);
                        this.SetCurrentStatus(message);
                    }
                    else
                    {
                        String message = "设置输出校准数据成功" + "\t" + commResponse.errorText;
                        this.SetCurrentStatus(message);
                        // The gate reopens only on a successful write. After a failed write it
                        // stays closed until the GetDacCalib read below completes.
                        this.IsSpinProcessed = true;
                    }
                    this.GetDacCalib();
                    break;
                case ENUM_COMMAND_MS20.GET_DACMODE:
                    if (commResponse.errorCode != 0)
                    {
                        this.SetCurrentStatus("读取DAC输出模式失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatus("读取DAC输出模式成功" + "\t" + commResponse.errorText);
                        IList<DataUnion> duList = commResponse.data;
                        ushort sign16 = duList[0].USHORT16_0;
                        // The mode button matching the device's mode turns green and the other two
                        // gray. Any value other than MAX or MIN counts as normal.
                        if (sign16 == MS20DataModel.CONST_DACMODE_MAX)
                        {
                            this.buttonDacModeMax.BackColor = System.Drawing.Color.Green;
                            this.buttonDacModeMin.BackColor = System.Drawing.Color.Gray;
                            this.buttonDacModeNormal.BackColor = System.Drawing.Color.Gray;
                        }
                        else if (sign16 == MS20DataModel.CONST_DACMODE_MIN)
                        {
                            this.buttonDacModeMax.BackColor = System.Drawing.Color.Gray;
                            this.buttonDacModeMin.BackColor = System.Drawing.Color.Green;
                            this.buttonDacModeNormal.BackColor = System.Drawing.Color.Gray;
                        }
                        else
                        {
                            this.buttonDacModeMax.BackColor = System.Drawing.Color.Gray;
                            this.buttonDacModeMin.BackColor = System.Drawing.Color.Gray;
                            this.buttonDacModeNormal.BackColor = System.Drawing.Color.Green;
                        }
                    }
                    break;
                case ENUM_COMMAND_MS20.SET_DACMODE:
                    if (commResponse.errorCode != 0)
                    {
                        String message = "设置DAC输出模式失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(message);
                        this.SetCurrentStatus(message);
                    }
                    else
                    {
                        String message = "设置DAC输出模式成功" + "\t" + commResponse.errorText;
                        this.SetCurrentStatus(message);
                    }
                    this.GetDacMode();
                    break;
            }
        }

        /// <summary>
        /// Builds the one-line connection summary from deviceCommParams using the format string in
        /// the resources. Each loop looks up the display name whose value equals the current
        /// setting. If nothing matches, the loop ends on the last entry, so that entry's name is
        /// shown.
        /// </summary>
        private void setCommParams()
        {
            // The Modbus address is narrowed to a byte for display.
            byte deviceModbus_address = (byte)this.deviceCommParams.modbusAddress;
            String commPort = this.deviceCommParams.commPort;
            DataItem dataItem = null;
            {
                for (int i = 0; i < Constant.commBaudrate.Count; i++)
                {
                    dataItem = (DataItem)Constant.commBaudrate[i];
                    if (dataItem.value == this.deviceCommParams.commBaudrate)
                    {
                        break;
                    }
                }
                var commBaudrateString = dataItem.name;
                for (int i = 0; i < Constant.commProtocol.Count; i++)
                {
                    dataItem = (DataItem)Constant.commProtocol[i];
                    if (dataItem.value == this.deviceCommParams.commProtocol)
                    {
                        break;
                    }
                }
                var commProtocolString = dataItem.name;
                for (int i = 0; i < Constant.commDatabits.Count; i++)
                {
                    dataItem = (DataItem)Constant.commDatabits[i];
                    if (dataItem.value == this.deviceCommParams.commDatabits)
                    {
                        break;
                    }
                }
                var commDatabitsString = dataItem.name;
                for (int i = 0; i < Constant.commParity.Count; i++)
                {
                    dataItem = (DataItem)Constant.commParity[i];
                    // Parity and stop bits are enum-like values and are cast to int for comparison
                    // with DataItem.value.
                    if (dataItem.value == (int)this.deviceCommParams.commParity)
                    {
                        break;
                    }
                }
                String commParityTring = dataItem.name;
                for (int i = 0; i < Constant.commStopbits.Count; i++)
                {
                    dataItem = (DataItem)Constant.commStopbits[i];
                    if (dataItem.value == (int)this.deviceCommParams.commStopbits)
                    {
                        break;
                    }
                }
                String commStopbitsString = dataItem.name;
                String t = String.Format(Resources.ResourceManager.GetString("INFO_DEVICE_COMM_INFO"),
                                         deviceModbus_address,
                                         commProtocolString,
                                         commPort,
                                         commBaudrateString,
                                         commDatabitsString,
                                         commParityTring,
                                         commStopbitsString);
                this.textBoxCommParams.Text = t;
            }
        }
        private void buttonGetDeviceInfo_Click(object sender, EventArgs e)
        {
            // Read and write buttons guarded like this refuse to queue a request while stopped,
            // since commService is null then.
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.GetDeviceInfo();
        }
        private void GetDeviceInfo()
        {
            CommRequest commRequest = new CommRequest
            {
                command = 176
            };
            // AddUserRequest queues an explicit request. The result comes back through Message
            // like every other response.
            this.commService.AddUserRequest(commRequest);
        }
        private void buttonGetModInfo_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.GetModInfo();
        }
        private void GetModInfo()
        {
            CommRequest commRequest = new CommRequest {
                command = 192
            };
            this.commService.AddUserRequest(commRequest);
        }
        private void buttonGetUsart_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.GetUsart();
        }
        private void GetUsart()
        {
            CommRequest commRequest = new CommRequest {
                command = 208
            };
            this.commService.AddUserRequest(commRequest);
        }
        private void buttonSetUsart_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            // Builds the serial-settings write as eight words, in the same order the GET_USART
            // response is read. Any parse failure or missing selection shows the same input-error
            // box and queues nothing.
            CommRequest commRequest = new CommRequest();
            commRequest.command = 209;
            IList<DataUnion> duList = commRequest.data;
            ushort ushort16;
            DataUnion du;
            try
            {
                // The address must parse as an unsigned 16-bit number after trimming. Text that is
                // empty, negative or above 65535 is rejected.
                ushort16 = ushort.Parse(this.textBoxUsartAddress.Text.Trim());
                
            }
            catch(Exception)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            du = new DataUnion();
            du.USHORT16_0 = ushort16;
            duList.Add(du);

            // All five combo boxes need a selection. After the SelectedIndex -1 setup in
            // UCMS20_Load, several stay null until a device read or the user picks a value.
            if (this.comboBoxUsartBaudrate.SelectedValue == null || this.comboBoxUsartProtocol.SelectedValue == null
                || this.comboBoxUsartParity.SelectedValue == null || this.comboBoxUsartDataBits.SelectedValue == null
                || this.comboBoxUsartStopBits.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            // SelectedValue holds a boxed int, so it is unboxed to int first and then narrowed to
            // the 16-bit word.
            ushort16 = (ushort)(int)this.comboBoxUsartBaudrate.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = ushort16;
            duList.Add(du);
            
            ushort16 = (ushort)(int)this.comboBoxUsartProtocol.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = ushort16;
            duList.Add(du);
            
            ushort16 = (ushort)(int)this.comboBoxUsartParity.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = ushort16;
            duList.Add(du);
            
            ushort16 = (ushort)(int)this.comboBoxUsartDataBits.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = ushort16;
            duList.Add(du);
            
            ushort16 = (ushort)(int)this.comboBoxUsartStopBits.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = ushort16;
            duList.Add(du);
            
            // The response delay and the output interval follow the same unsigned 16-bit parsing
            // rule as the address.
            try
            {
                ushort16 = ushort.Parse(this.textBoxUsartResponseDelay.Text.Trim());
                
            }
            catch (Exception)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            du = new DataUnion();
            du.USHORT16_0 = ushort16;
            duList.Add(du);

            try
            {
                ushort16 = ushort.Parse(this.textBoxUsartActiveOutputInterval.Text.Trim());
                
            }
            catch (Exception)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            du = new DataUnion();
            du.USHORT16_0 = ushort16;
            duList.Add(du);

            this.commService.AddUserRequest(commRequest);
        }//End Function
        private void buttonFillModInfo_Click(object sender, EventArgs e)
        {
            this.FillModInfo();
        }
        /// <summary>
        /// Fills the module-info fields with the current local date and time and advances the
        /// serial number by one. The date has no zero padding (2023-7-5), matching the format
        /// SetModInfo splits on.
        /// </summary>
        private void FillModInfo()
        {
            DateTime d = DateTime.Now;
            this.textBoxDeviceManuDate.Text = String.Format("{0}-{1}-{2}", d.Year, d.Month, d.Day);
            this.textBoxDeviceManuTime.Text = String.Format("{0}:{1}", d.Hour, d.Minute);
            String serNo = this.textBoxDeviceSerNo.Text.Trim();
            // An empty serial number becomes 1068 and is then incremented, so the box ends at
            // 1069.
            if (serNo.Equals(""))
            {
                this.textBoxDeviceSerNo.Text = serNo = "1068";
            }
            try
            {
                // When the text parses as an unsigned 16-bit number it is incremented as an int,
                // so 65535 becomes 65536 in the box. Text that does not parse is replaced by 1068
                // without incrementing.
                int n = ushort.Parse(serNo);
                n++;
                this.textBoxDeviceSerNo.Text = n.ToString();
            }
            catch (Exception)
            {
                this.textBoxDeviceSerNo.Text = serNo = "1068";
            }
        }
        private void buttonSetModInfo_Click(object sender, EventArgs e)
        {
            this.SetModInfo();
        }
        /// <summary>
        /// Packs the module info into four words: year, month*256+day, hour*256+minute and serial.
        /// For example, 2023-7-15 10:30 with serial 1069 gives 2023, 1807, 2590 and 1069. The date
        /// must be year-month-day and the time hour:minute. A field that does not parse throws from
        /// ushort.Parse and nothing is queued.
        /// </summary>
        private void SetModInfo()
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest commRequest = new CommRequest {
                command = 193
            };
            IList<DataUnion> duList = commRequest.data;

            ushort year, month, day;
            String date = this.textBoxDeviceManuDate.Text.Trim();
            String[] tArray = date.Split('-');
            year = ushort.Parse(tArray[0]);
            month = ushort.Parse(tArray[1]);
            day = ushort.Parse(tArray[2]);

            ushort hour, minute;
            String time = this.textBoxDeviceManuTime.Text.Trim();
            tArray = time.Split(':');
            hour = ushort.Parse(tArray[0]);
            minute = ushort.Parse(tArray[1]);

            ushort serNo = ushort.Parse(this.textBoxDeviceSerNo.Text.Trim());

            DataUnion du;

            du = new DataUnion();
            du.USHORT16_0 = year;
            duList.Add(du);

            du = new DataUnion();
            du.USHORT16_0 = (ushort)(month * 256 + day);
            duList.Add(du);

            du = new DataUnion();
            du.USHORT16_0 = (ushort)(hour * 256 + minute);
            duList.Add(du);

            du = new DataUnion();
            du.USHORT16_0 = serNo;
            duList.Add(du);

            this.commService.AddUserRequest(commRequest);
        }

        private void buttonGetChnlParams_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.RefreshDeviceParams();
        }

        /// <summary>
        /// Asks the running service to stop, then drops the reference. IsRunning therefore returns
        /// false straight away, even if the worker thread is still finishing.
        /// </summary>
        public void Stop()
        {
            if (this.commService != null)
            {
                this.commService.RequestStop();
            }
            this.buttonStartComm.Enabled = true;
            this.buttonStopComm.Enabled = false;
            this.deviceCommParams = null;
            this.progressBar.Style = ProgressBarStyle.Blocks;

            this.commService = null;
        }
        public bool IsRunning()
        {
            if (this.commService != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Maps the Win32 focused window handle back to a WinForms control. The result is null when
        /// nothing has focus.
        /// </summary>
        private Control GetFocusedControl()
        {
            Control focusedControl = null;
            IntPtr focusedHandle = UCMS20.GetFocus();
            if (focusedHandle != IntPtr.Zero)

                //Note:  returns null if handle is not to a .NET control

                focusedControl = Control.FromHandle(focusedHandle);

            return focusedControl;
        }

        private void buttonGetMSV_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.GetMSV();
        }

        private void GetMSV()
        {
            CommRequest commRequest = new CommRequest {
                command = 0
            };
            // Measured values are queued with AddCommonRequest, not AddUserRequest like the other
            // reads in this class.
            this.commService.AddCommonRequest(commRequest);
        }

        private void GetFactoryRawAD()
        {
            CommRequest commRequest = new CommRequest
            {
                command = 225
            };
            // The factory raw AD read uses AddCommonRequest as well. Its response is shown
            // unscaled by the GET_FACTORYRAWAD case.
            this.commService.AddCommonRequest(commRequest);
        }

        private void buttonRefreshAllParams_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.RefreshDeviceParams();
        }

        private void buttonGetSoilType_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.GetSoilType();
        }
        private void GetSoilType()
        {
            CommRequest commRequest = new CommRequest
            {
                command = 48
            };
            this.commService.AddUserRequest(commRequest);
        }

        private void buttonSetSoilType_Click(object sender, EventArgs e)
        {
            this.SetSoilType();
        }
        /// <summary>
        /// Sends the selected soil type as a single word. A selection is required, because the
        /// unboxing cast fails on a null SelectedValue.
        /// </summary>
        private void SetSoilType()
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            else
            {
                CommRequest commRequest = new CommRequest();
                commRequest.command = 49;
                IList<DataUnion> duList = commRequest.data;
                DataUnion du;
                du = new DataUnion();
                du.USHORT16_0 = (ushort)(int)this.comboBoxSoilType.SelectedValue;
                duList.Add(du);
                this.commService.AddUserRequest(commRequest);
            }
        }

        private void buttonUnlock_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.SetDebugEnablePassword();
        }

        /// <summary>
        /// Sends the two MS20DataModel password words in order. The response handler then reads
        /// every parameter again.
        /// </summary>
        private void SetDebugEnablePassword()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = 161;
            IList<DataUnion> duList = commRequest.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = MS20DataModel.DEBUGENABLE_PASSWORD1;
            duList.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = MS20DataModel.DEBUGENABLE_PASSWORD2;
            duList.Add(du);
            this.commService.AddUserRequest(commRequest);

        }

        private void buttonGetCalibAir_Click(object sender, EventArgs e)
        {
            // This read and the other factory-section reads without a guard need a started
            // session, because they use commService directly.
            this.GetCalibAir();
        }
        private void GetCalibAir()
        {
            CommRequest commRequest = new CommRequest
            {
                command = 227
            };
            this.commService.AddUserRequest(commRequest);
        }
        private void buttonSetCalibAir_Click(object sender, EventArgs e)
        {
            this.SetCalibAir();
        }
        /// <summary>
        /// The write carries one fixed word, 65535, rather than a value taken from the text box.
        /// The response handler then reads the stored air value back.
        /// </summary>
        private void SetCalibAir()
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            else
            {
                CommRequest commRequest = new CommRequest();
                commRequest.command = 228;
                IList<DataUnion> duList = commRequest.data;
                DataUnion du;
                du = new DataUnion();
                du.USHORT16_0 = 65535;
                duList.Add(du);
                this.commService.AddUserRequest(commRequest);
            }
        }

        private void buttonGetCalibWater_Click(object sender, EventArgs e)
        {
            this.GetCalibWater();
        }
        private void GetCalibWater()
        {
            CommRequest commRequest = new CommRequest
            {
                command = 229
            };
            this.commService.AddUserRequest(commRequest);
        }
        private void buttonSetCalibWater_Click(object sender, EventArgs e)
        {
            this.SetCalibWater();
        }
        /// <summary>
        /// Like the air write, it sends the fixed word 65535 and then reads the water value back.
        /// </summary>
        private void SetCalibWater()
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            else
            {
                CommRequest commRequest = new CommRequest();
                commRequest.command = 230;
                IList<DataUnion> duList = commRequest.data;
                DataUnion du;
                du = new DataUnion();
                du.USHORT16_0 = 65535;
                duList.Add(du);
                this.commService.AddUserRequest(commRequest);
            }
        }

        private void buttonGetSensorType_Click(object sender, EventArgs e)
        {
            this.GetSensorType();
        }
        private void GetSensorType()
        {
            CommRequest commRequest = new CommRequest
            {
                command = 231
            };
            this.commService.AddUserRequest(commRequest);
        }
        private void buttonSetSensorType_Click(object sender, EventArgs e)
        {
            this.SetSensorType();
        }
        /// <summary>
        /// A sensor type must be selected, since SelectedValue is unboxed to int.
        /// </summary>
        private void SetSensorType()
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            else
            {
                CommRequest commRequest = new CommRequest();
                commRequest.command = 232;
                IList<DataUnion> duList = commRequest.data;
                DataUnion du;
                du = new DataUnion();
                du.USHORT16_0 = (ushort)(int)this.comboBoxSensorType.SelectedValue;
                duList.Add(du);
                this.commService.AddUserRequest(commRequest);
            }
        }

        private void buttonGetOutputType_Click(object sender, EventArgs e)
        {
            this.GetOutputType();
        }
        private void GetOutputType()
        {
            CommRequest commRequest = new CommRequest
            {
                command = 233
            };
            this.commService.AddUserRequest(commRequest);
        }
        private void buttonSetOutputType_Click(object sender, EventArgs e)
        {
            this.SetOutputType();
        }
        /// <summary>
        /// After the write response, GetOutputType runs again, which also updates which DAC
        /// spinners are enabled.
        /// </summary>
        private void SetOutputType()
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            else
            {
                CommRequest commRequest = new CommRequest();
                commRequest.command = 234;
                IList<DataUnion> duList = commRequest.data;
                DataUnion du;
                du = new DataUnion();
                du.USHORT16_0 = (ushort)(int)this.comboBoxOutputType.SelectedValue;
                duList.Add(du);
                this.commService.AddUserRequest(commRequest);
            }
        }

        private void buttonGetMSUpperRange_Click(object sender, EventArgs e)
        {
            this.GetMSUpperRange();
        }
        private void GetMSUpperRange()
        {
            CommRequest commRequest = new CommRequest
            {
                command = 235
            };
            this.commService.AddUserRequest(commRequest);
        }
        private void buttonSetMSUpperRange_Click(object sender, EventArgs e)
        {
            this.SetMSUpperRange();
        }
        private void SetMSUpperRange()
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            else
            {
                CommRequest commRequest = new CommRequest();
                commRequest.command = 236;
                IList<DataUnion> duList = commRequest.data;
                DataUnion du;
                du = new DataUnion();
                du.USHORT16_0 = (ushort)(int)this.comboBoxMSUpperRange.SelectedValue;
                duList.Add(du);
                this.commService.AddUserRequest(commRequest);
            }
        }
        
        /// <summary>
        /// Queues three writes in order: sensor type, output type, upper range. Each checks
        /// IsRunning by itself, so while stopped the not-started message appears three times.
        /// </summary>
        private void buttonSetAll1_Click(object sender, EventArgs e)
        {
            this.SetSensorType();
            this.SetOutputType();
            this.SetMSUpperRange();
        }

        private void UCMS20_KeyDown(object sender, KeyEventArgs e)
        {
            
        }

        /// <summary>
        /// Sends the new value only while the gate is open, then closes it. Further spins are
        /// ignored until a DAC response reopens it. For example, spinning to 2000 writes 2000 to
        /// the VLOT register once. The other seven handlers follow the same pattern with their own
        /// register index.
        /// </summary>
        private void nudVLOT_ValueChanged(object sender, EventArgs e)
        {
            if (this.IsSpinProcessed) {
                // Value is a decimal within 0 to the spinner's Maximum (4095 at most), so
                // narrowing it to ushort keeps it whole.
                ushort v = (ushort)(this.nudVLOT.Value);
                this.SetDacCalib(MS20DataModel.MBR_DACCALIBIDX_VLOT, v);
                this.IsSpinProcessed = false;
            }
        }

        private void nudVHIT_ValueChanged(object sender, EventArgs e)
        {
            if (this.IsSpinProcessed)
            {
                ushort v = (ushort)(this.nudVHIT.Value);
                this.SetDacCalib(MS20DataModel.MBR_DACCALIBIDX_VHIT, v);
                this.IsSpinProcessed = false;
            }
        }

        private void nudVLOM_ValueChanged(object sender, EventArgs e)
        {
            if (this.IsSpinProcessed)
            {
                ushort v = (ushort)(this.nudVLOM.Value);
                this.SetDacCalib(MS20DataModel.MBR_DACCALIBIDX_VLOM, v);
                this.IsSpinProcessed = false;
            }
        }

        private void nudVHIM_ValueChanged(object sender, EventArgs e)
        {
            if (this.IsSpinProcessed)
            {
                ushort v = (ushort)(this.nudVHIM.Value);
                this.SetDacCalib(MS20DataModel.MBR_DACCALIBIDX_VHIM, v);
                this.IsSpinProcessed = false;
            }
        }


        private void nudILOT_ValueChanged(object sender, EventArgs e)
        {
            if (this.IsSpinProcessed)
            {
                ushort v = (ushort)(this.nudILOT.Value);
                this.SetDacCalib(MS20DataModel.MBR_DACCALIBIDX_ILOT, v);
                this.IsSpinProcessed = false;
            }
        }

        private void nudIHIT_ValueChanged(object sender, EventArgs e)
        {
            if (this.IsSpinProcessed)
            {
                ushort v = (ushort)(this.nudIHIT.Value);
                this.SetDacCalib(MS20DataModel.MBR_DACCALIBIDX_IHIT, v);
                this.IsSpinProcessed = false;
            }
        }

        private void nudILOM_ValueChanged(object sender, EventArgs e)
        {
            if (this.IsSpinProcessed)
            {
                ushort v = (ushort)(this.nudILOM.Value);
                this.SetDacCalib(MS20DataModel.MBR_DACCALIBIDX_ILOM, v);
                this.IsSpinProcessed = false;
            }
        }

        private void nudIHIM_ValueChanged(object sender, EventArgs e)
        {
            if (this.IsSpinProcessed)
            {
                ushort v = (ushort)(this.nudIHIM.Value);
                this.SetDacCalib(MS20DataModel.MBR_DACCALIBIDX_IHIM, v);
                this.IsSpinProcessed = false;
            }
        }
        /// <summary>
        /// Writes one word to a single DAC calibration register. The register is chosen through
        /// startReference, so only that entry changes.
        /// </summary>
        private void SetDacCalib(ushort dacCalibRegister, ushort value)
        {
            CommRequest commRequest = new CommRequest
            {
                command = 238,

                startReference = dacCalibRegister,
            };
            IList<DataUnion> duList = commRequest.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = value;
            duList.Add(du);
            this.commService.AddUserRequest(commRequest);
        }
        
        /// <summary>
        /// Wired to button1's Click in the designer, not to a control of the same name.
        /// </summary>
        private void buttonGetDacCalib(object sender, EventArgs e)
        {
            this.GetDacCalib();
        }
        private void GetDacCalib()
        {
            CommRequest commRequest = new CommRequest
            {
                command = 237
            };
            this.commService.AddUserRequest(commRequest);
        }

        private void buttonDacModeMax_Click(object sender, EventArgs e)
        {
            this.SetDacMode(MS20DataModel.CONST_DACMODE_MAX);
        }

        private void buttonDacModeMin_Click(object sender, EventArgs e)
        {
            this.SetDacMode(MS20DataModel.CONST_DACMODE_MIN);
        }

        private void buttonDacModeNormal_Click(object sender, EventArgs e)
        {
            this.SetDacMode(MS20DataModel.CONST_DACMODE_NORMAL);
        }

        /// <summary>
        /// Sends the requested mode as one word. Message then reads the mode back to recolour the
        /// three mode buttons.
        /// </summary>
        private void SetDacMode(ushort dacMode)
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = 240;
            IList<DataUnion> duList = commRequest.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = dacMode;
            duList.Add(du);
            this.commService.AddUserRequest(commRequest);
        }
        private void GetDacMode()
        {
            CommRequest commRequest = new CommRequest
            {
                command = 239
            };
            this.commService.AddUserRequest(commRequest);
        }

        private void buttonGetTempCalib_Click(object sender, EventArgs e)
        {
            this.GetTempCalib();
        }
        private void GetTempCalib()
        {
            CommRequest commRequest = new CommRequest
            {
                command = 255
            };
            this.commService.AddUserRequest(commRequest);
        }

        private void buttonSetTempCalib_Click(object sender, EventArgs e)
        {
            this.SetTempCalib();
        }
        /// <summary>
        /// Scales the entered temperature offset by 100, rounds it, and sends it as a signed word
        /// reinterpreted as unsigned. For example, "-1.5" gives -150, sent as 65386, and "0.255"
        /// gives 25.5, which rounds to 26.
        /// </summary>
        private void SetTempCalib()
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            else
            {
                float f;
                try
                {
                    // Parse failures show the temperature-input error and nothing is queued.
                    f = float.Parse(this.textBoxTempCalib.Text.Trim());
                    f = f * 100;
                }
                catch (Exception)
                {
                    MessageBox.Show("温度校准输入错误");
                    return;
                }
                CommRequest commRequest = new CommRequest();
                commRequest.command = 256;
                IList<DataUnion> duList = commRequest.data;
                DataUnion du;
                du = new DataUnion();
                du.USHORT16_0 = (ushort)(short)Math.Round(f);
                duList.Add(du);
                this.commService.AddUserRequest(commRequest);
            }
        }

        private void buttonGetAQParamType_Click(object sender, EventArgs e)
        {
            this.GetAQParamType();
        }
        private void GetAQParamType()
        {
            CommRequest commRequest = new CommRequest
            {
                command = 50
            };
            this.commService.AddUserRequest(commRequest);
        }
        private void buttonSetAQParamType_Click(object sender, EventArgs e)
        {
            this.SetAQParamType();
        }
        /// <summary>
        /// Both parameter boxes need a selection. Word 0 is taken from the first box and word 1
        /// from the second.
        /// </summary>
        private void SetAQParamType()
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            else
            {
                CommRequest commRequest = new CommRequest();
                commRequest.command = 51;
                IList<DataUnion> duList = commRequest.data;
                DataUnion du;
                du = new DataUnion();
                du.USHORT16_0 = (ushort)(int)this.comboBoxAQParam0.SelectedValue;
                duList.Add(du);
                du = new DataUnion();
                du.USHORT16_0 = (ushort)(int)this.comboBoxAQParam1.SelectedValue;
                duList.Add(du);
                this.commService.AddUserRequest(commRequest);
            }
        }

        /// <summary>
        /// Reads both tables. With the keep box checked, the responses leave the boxes untouched.
        /// </summary>
        private void buttonGetVWCUDF_Click(object sender, EventArgs e)
        {
            this.GetEpsilonCalibSeg();
            this.GetEpsilonCalibSegCoff();
        }
        private void GetEpsilonCalibSeg()
        {
            CommRequest commRequest = new CommRequest
            {
                command = 269
            };
            this.commService.AddUserRequest(commRequest);
        }
        private void GetEpsilonCalibSegCoff()
        {
            CommRequest commRequest = new CommRequest
            {
                command = 271
            };
            this.commService.AddUserRequest(commRequest);
        }

        private void buttonSetVWCUDF_Click(object sender, EventArgs e)
        {
            this.SetEpsilonCalibSeg();
            this.SetEpsilonCalibSegCoff();
        }
        /// <summary>
        /// Checks the five segment points and sends them as unsigned words times 100. Each must lie
        /// from 0 to 81.88 and be strictly greater than the one before. The -1 starting value lets
        /// a first point of 0 pass. Any parse or range failure shows a message and queues nothing.
        /// </summary>
        private void SetEpsilonCalibSeg()
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            else
            {
                try
                {
                    CommRequest commRequest = new CommRequest();
                    commRequest.command = 270;
                    IList<DataUnion> duList = commRequest.data;
                    float last = -1;
                    for (int i = 0; i < this.arrayEpCalibSeg.Length; i++)
                    {
                        float v = float.Parse(this.arrayEpCalibSeg[i].Text.Trim());
                        if (v < 0)
                        {
                            throw new Exception("分段点数据应大于0.88");
                        }

                        if (v > 81.88)
                        {
                            throw new Exception("分段点数据应小于81.88");
                        }

                        if (v > last)
                        {
                            last = v;
                        }
                        else
                        {
                            throw new Exception("分段点数据应按照从小到大顺序排列");
                        }

                        // Scaling truncates toward zero: 12.345 becomes 1234, and 81.88 becomes
                        // 8188 or 8187 depending on float rounding.
                        ushort u = (ushort)(v * 100.0);
                        DataUnion du;
                        du = new DataUnion();
                        du.USHORT16_0 = u;
                        duList.Add(du);
                    }
                    this.commService.AddUserRequest(commRequest);
                }catch(Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }
        /// <summary>
        /// Sends the 16 coefficients row by row as 32 words. Each float is split into its four
        /// bytes, with bytes 0 and 1 in the first word and bytes 2 and 3 in the second, matching
        /// how the GET_EPCALIBSEGCOFF response rebuilds them. A parse failure in any box shows a
        /// message and queues nothing.
        /// </summary>
        private void SetEpsilonCalibSegCoff()
        {
            try
            {
                CommRequest commRequest = new CommRequest();
                commRequest.command = 272;
                IList<DataUnion> duList = commRequest.data;
                for (int i = 0; i < 4; i++)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        float v = float.Parse(this.arrayEpCalibSegCoff[i][j].Text.Trim());
                        DataUnion fu;
                        fu = new DataUnion();
                        fu.Float0 = v;
                        byte u0 = fu.UBYTE8_0;
                        byte u1 = fu.UBYTE8_1;
                        byte u2 = fu.UBYTE8_2;
                        byte u3 = fu.UBYTE8_3;
                        DataUnion du;
                        du = new DataUnion();
                        du.UBYTE8_0 = u0;
                        du.UBYTE8_1 = u1;
                        duList.Add(du);
                        du = new DataUnion();
                        du.UBYTE8_0 = u2;
                        du.UBYTE8_1 = u3;
                        duList.Add(du);
                    }
                }
                this.commService.AddUserRequest(commRequest);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }
    }
}
