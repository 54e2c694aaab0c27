/*
 * Drives a serial-connected soil moisture sensor from a WinForms user control. Button handlers and
 * startup code build CommRequest objects, pack their arguments into 16-bit DataUnion words, and
 * queue them on a CommSrviceMS20 whose DoWork loop runs on its own thread. Replies come back as
 * MessageSend events from that thread. _subthread_MessageSend marshals them onto the UI thread,
 * and Message decodes them by command code, fills the controls and, after each write, queues a
 * read of the same setting so the screen shows what the device now holds. commService is the
 * shared state: it exists only between a start and Stop, and IsRunning is the guard that handlers
 * check before queueing. The IsSpinProcessed flag lets only one output-calibration write be
 * outstanding at a time.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Threading;
using Com.DrasaRen.MSOneSet.Common;


namespace Com.DrasaRen.MSOneSet.GUI.MS20
{
    public partial class UCMS20 : UserControl, ICommController 
    {

        /// <summary>
        /// Connection settings used to build the service. It is null until the dialog in
        /// buttonStartComm_Click or the DeviceCommParams setter supplies it, and Stop sets it back
        /// to null, so the next start asks for settings again.
        /// </summary>
        public DeviceCommParams deviceCommParams;
        /// <summary>
        /// Worker object that owns the device link. It is non-null from a successful start until
        /// Stop, which is exactly what IsRunning tests. Every Get and Set helper here dereferences
        /// it, so a helper called without its own IsRunning check relies on its caller having made
        /// one.
        /// </summary>
        CommSrviceMS20 commService;
        /// <summary>
        /// The eight output-calibration spinners, in the order the GET_DACCALIB reply lists its
        /// words: voltage VLOT, VHIT, VLOM, VHIM, then current ILOT, IHIT, ILOM, IHIM. Message
        /// writes reply word n into element n, so reordering this array changes which spinner
        /// receives which register value.
        /// </summary>
        private NumericUpDown[] arrayNudDacCalib;
        /// <summary>
        /// The five breakpoint boxes of the user-defined curve, indexed 0..4. The breakpoint reply
        /// and SetEpsilonCalibSeg both walk them by index, so a breakpoint reply is expected to
        /// carry at most five words.
        /// </summary>
        private TextBox[] arrayEpCalibSeg;
        /// <summary>
        /// Coefficient boxes as four rows (segments 0-1, 1-2, 2-3, 3-4) of four columns (A0..A3).
        /// Each coefficient travels as two 16-bit words, so word i of the reply belongs to row i/8,
        /// column (i%8)/2.
        /// </summary>
        private TextBox[][] arrayEpCalibSegCoff;

        /// <summary>
        /// Gate for the calibration spinners. A ValueChanged handler sends a write only while this
        /// flag is true and then clears it, so further spin clicks stay on screen only. The flag
        /// becomes true again after a successful GET_DACCALIB or SET_DACCALIB reply, and is also
        /// reset to true on every start.
        /// </summary>
        private bool IsSpinProcessed = true;

        /// <summary>
        /// Delegate type used to pass Message to Control.Invoke; its signature has to stay
        /// identical to Message.
        /// </summary>
        public delegate void MessageHandler(MessageEventArgs e);

        /// <summary>
        /// Win32 GetFocus returns the handle of the window that has keyboard focus on the calling
        /// thread, or zero if there is none. GetFocusedControl turns that handle back into a
        /// Control.
        /// </summary>
        [DllImport("user32.dll")]
        static extern IntPtr GetFocus();

        /// <summary>
        /// 设置通信参数
        ///        设置它会使文本参数文本框显示该设置。
        /// </summary>
        public DeviceCommParams DeviceCommParams
        {
            // Assigning the property also rewrites the read-only summary line through
            // setCommParams, which reads every field of the value, so null must not be assigned
            // here.
            set
            {
                this.deviceCommParams = value;
                setCommParams();
            }
            get { return this.deviceCommParams; }
        }


        /// <summary>
        /// Builds only the designer controls. The combo data sources, the three control arrays and
        /// the initial button states are set up in UCMS20_Load, which must run before Message
        /// handles any reply because several reply cases index those arrays.
        /// </summary>
        public UCMS20()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Starts a session. It obtains settings if there are none, creates a fresh service,
        /// subscribes to its replies, runs DoWork on a new named thread and queues the full
        /// parameter refresh. If the settings dialog is cancelled, nothing is started and the
        /// buttons keep their idle state.
        /// </summary>
        private void buttonStartComm_Click(object sender, EventArgs e)
        {
            FormDeviceCommParams fdcp;

            // deviceCommParams is null on first use and after every Stop, so each new session goes
            // through the dialog again unless the DeviceCommParams property was assigned in
            // between.
            if (deviceCommParams == null)
            {
                fdcp = new FormDeviceCommParams();
                if (DialogResult.OK == fdcp.ShowDialog())
                {
                    deviceCommParams = fdcp.deviceCommParams;
                    setCommParams();
                }
                else
                {
                    return;
                }
            }

            // Re-arms the spinner gate, so the first calibration change of the new session is sent
            // even if the previous session ended with a write still unanswered.
            IsSpinProcessed = true;
            // Each start creates a new service object; Stop drops the reference to the previous
            // one.
            commService = new CommSrviceMS20(deviceCommParams);
            //注意，要将子线程中产生的事件与本地事件连接，即线程安全事件。
            commService.MessageSend += new CommSrviceMS20.MessageEventHandler(_subthread_MessageSend);


            // The worker loop runs off the UI thread, so serial traffic does not block the form.
            // Its replies reach the controls only through the Invoke in _subthread_MessageSend.
            Thread commThread = new Thread(new ThreadStart(commService.DoWork));
            commThread.Name = "CommServiceMS20";
            // The empty loop that follows spins until the thread reports that it is alive, so the
            // refresh requests are queued only once the worker thread is running.
            commThread.Start();
            while (!commThread.IsAlive) ;
            //自动刷新设备参数
            RefreshDeviceParams();



            // Start is disabled and Stop enabled while the session runs; Stop reverses both. The
            // marquee style animates the progress bar as an activity sign.
            buttonStartComm.Enabled = false;
            buttonStopComm.Enabled = true;
            progressBar.Style = ProgressBarStyle.Marquee;
        }

        /// <summary>
        /// Queues seven read requests in a fixed order: module info, device name and version,
        /// serial settings, measurement, soil type, curve breakpoints, curve coefficients. It
        /// returns at once; each answer arrives later in Message. The measurement read goes through
        /// AddCommonRequest and the others through AddUserRequest. Called on start, from the
        /// refresh buttons and after every unlock reply.
        /// </summary>
        private void RefreshDeviceParams()
        {
            GetModInfo();
            GetDeviceInfo();
            GetUsart();
            //刷新测量值
            GetMSV();
            GetSoilType();
            GetEpsilonCalibSeg();
            GetEpsilonCalibSegCoff();

        }

        private void buttonStopComm_Click(object sender, EventArgs e)
        {
            Stop();
        }


        /// <summary>
        /// Binds every combo box to its MS20DataModel list, with Name shown and Value used as
        /// SelectedValue. Replies can then select items by the numeric code the device returns, and
        /// Set handlers can read that code back. It also sets the idle button state, disables the
        /// spinners and builds the three control arrays that Message and the curve writers index
        /// into.
        /// </summary>
        private void UCMS20_Load(object sender, EventArgs e)
        {
            //串口通信参数
            comboBoxUsartProtocol.DataSource = MS20DataModel.commProtocol;
            comboBoxUsartProtocol.DisplayMember = "Name";
            comboBoxUsartProtocol.ValueMember = "Value";

            comboBoxUsartBaudrate.DataSource = MS20DataModel.commBaudrate;
            comboBoxUsartBaudrate.DisplayMember = "Name";
            comboBoxUsartBaudrate.ValueMember = "Value";

            comboBoxUsartDataBits.DataSource = MS20DataModel.commDatabits;
            comboBoxUsartDataBits.DisplayMember = "Name";
            comboBoxUsartDataBits.ValueMember = "Value";
            // Clearing the selection after binding leaves the box blank until the device reports a
            // value. A blank box gives a null SelectedValue, which the Set handlers reject as an
            // input error before unboxing.
            comboBoxUsartDataBits.SelectedIndex = -1;

            comboBoxUsartParity.DataSource = MS20DataModel.commParity;
            comboBoxUsartParity.DisplayMember = "Name";
            comboBoxUsartParity.ValueMember = "Value";
            comboBoxUsartParity.SelectedIndex = -1;

            comboBoxUsartStopBits.DataSource = MS20DataModel.commStopbits;
            comboBoxUsartStopBits.DisplayMember = "Name";
            comboBoxUsartStopBits.ValueMember = "Value";
            comboBoxUsartStopBits.SelectedIndex = -1;


            comboBoxSoilType.DataSource = MS20DataModel.soilType;
            comboBoxSoilType.DisplayMember = "Name";
            comboBoxSoilType.ValueMember = "Value";
            comboBoxSoilType.SelectedIndex = -1;

            comboBoxSensorType.DataSource = MS20DataModel.sensorType;
            comboBoxSensorType.DisplayMember = "Name";
            comboBoxSensorType.ValueMember = "Value";
            comboBoxSensorType.SelectedIndex = -1;

            comboBoxOutputType.DataSource = MS20DataModel.outputType;
            comboBoxOutputType.DisplayMember = "Name";
            comboBoxOutputType.ValueMember = "Value";
            comboBoxOutputType.SelectedIndex = -1;

            comboBoxMSUpperRange.DataSource = MS20DataModel.msUpperRange;
            comboBoxMSUpperRange.DisplayMember = "Name";
            comboBoxMSUpperRange.ValueMember = "Value";
            comboBoxMSUpperRange.SelectedIndex = -1;

            comboBoxAQParam0.DataSource = MS20DataModel.aqParam0;            
            comboBoxAQParam0.DisplayMember = "Name";
            comboBoxAQParam0.ValueMember = "Value";
            comboBoxAQParam0.SelectedIndex = -1;

            comboBoxAQParam1.DataSource = MS20DataModel.aqParam1;
            comboBoxAQParam1.DisplayMember = "Name";
            comboBoxAQParam1.ValueMember = "Value";
            comboBoxAQParam1.SelectedIndex = -1;

            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            progressBar.Style = ProgressBarStyle.Blocks;

            groupBoxFactoryConfig.Visible = false;
            // Manufacturing date, time and serial number start disabled, and their fill and set
            // buttons hidden, so at load these boxes only display what a GET_MODINFO reply puts in
            // them.
            textBoxDeviceManuDate.Enabled = false;
            textBoxDeviceManuTime.Enabled = false;
            textBoxDeviceSerNo.Enabled = false;

            buttonFillModInfo.Visible = false;
            buttonSetModInfo.Visible = false;

            arrayNudDacCalib = new NumericUpDown[]
            {
                nudVLOT, nudVHIT, nudVLOM, nudVHIM,
                nudILOT, nudIHIT, nudILOM, nudIHIM,
            };

            // All eight spinners start disabled, and only a GET_OUTPUTTYPE reply enables a group.
            // The user therefore cannot spin a calibration value before the output type is known.
            foreach (var item in arrayNudDacCalib)
            {
                item.Enabled = false;
            }

            arrayEpCalibSeg = new TextBox[]
            {
                textBoxEpsilonCalibSeg0, textBoxEpsilonCalibSeg1, 
                textBoxEpsilonCalibSeg2, textBoxEpsilonCalibSeg3,               
                textBoxEpsilonCalibSeg4,
            };

            // Row k holds segment k's coefficients A0..A3 from left to right.
            // SetEpsilonCalibSegCoff sends them row by row in this order, and the reply is
            // unpacked back into the same layout.
            arrayEpCalibSegCoff = new TextBox[][]
            {
                new TextBox[]{ textBoxEpCalibSeg01Coff0, textBoxEpCalibSeg01Coff1, textBoxEpCalibSeg01Coff2, textBoxEpCalibSeg01Coff3,},
                new TextBox[]{ textBoxEpCalibSeg12Coff0, textBoxEpCalibSeg12Coff1, textBoxEpCalibSeg12Coff2, textBoxEpCalibSeg12Coff3,},
                new TextBox[]{ textBoxEpCalibSeg23Coff0, textBoxEpCalibSeg23Coff1, textBoxEpCalibSeg23Coff2, textBoxEpCalibSeg23Coff3,},
                new TextBox[]{ textBoxEpCalibSeg34Coff0, textBoxEpCalibSeg34Coff1, textBoxEpCalibSeg34Coff2, textBoxEpCalibSeg34Coff3,},
            };
        }


        /// <summary>
        /// 回调函数处理线程安全事件分发
        /// </summary>
        private void _subthread_MessageSend(object sender, MessageEventArgs e)
        {
            // Runs on the worker thread. Control.Invoke runs Message on the UI thread and blocks
            // the worker until Message returns, so replies are handled one at a time in arrival
            // order. Any exception from Invoke or from Message itself is caught and dropped, for
            // example once the control has been disposed.
            try
            {
                this.Invoke((MessageHandler)Message, e);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Prefixes the current local time, in the machine's default format, so that repeated
        /// identical messages can still be told apart.
        /// </summary>
        void SetCurrentStatus(string message)
        {
            textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
        }

        /// <summary>
        /// 回调函数，接收子线程处理完成的事件。
        /// 解析回来的通信对象回文。把回文转化成变量的对象设置。
        /// </summary>
        /// <param name="e"></param>
        public void Message(MessageEventArgs e)
        {
            // Decodes one reply. The command code selects the case, and errorCode is non-zero on
            // any failure. A failed read only reports the error. Write results usually also pop a
            // modal box, and every write case then queues the matching read, so the controls show
            // the value the device actually kept rather than what was typed.
            CommResponse commResponse = e.commRespose;
            ENUM_COMMAND_MS20 enum_command = (ENUM_COMMAND_MS20)commResponse.command;

            // The status box colour reflects only the latest reply: red for any failure, light
            // green otherwise.
            if (commResponse.errorCode != 0)
            {
                //通信都出大问题了，啥也别说了。
                textBoxCurrentStatus.BackColor = Color.Red;
            }
            else
            {
                textBoxCurrentStatus.BackColor = Color.LightGreen;
            }

            switch (enum_command)
            {

                // Reply words 0, 1 and 2 are signed hundredths of temperature, moisture and
                // dielectric constant, so a raw -125 shows as -1.25. Word 4 is shown unscaled as
                // the raw AD count; word 3 is not displayed.
                case ENUM_COMMAND_MS20.GET_MEASVALUE:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取测量值失败\t" + commResponse.errorText);
                    }
                    else
                    {


                        short m1;
                        // The cast to short keeps negative values: the word 0xFF83 shows as -125,
                        // not 65411.
                        m1 = (short)commResponse.data[0].SHORT16_0;
                        this.textBoxMSVTemp.Text = ((float)m1 / 100).ToString();
                        m1 = (short)commResponse.data[1].SHORT16_0;
                        this.textBoxMSVSM.Text = ((float)m1 / 100).ToString();
                        m1 = (short)commResponse.data[2].SHORT16_0;
                        this.textBoxEpsilon.Text = ((float)m1 / 100).ToString();
                        m1 = (short)commResponse.data[4].SHORT16_0;
                        this.textBoxMSVRawAD.Text = (m1 ).ToString();
                        SetCurrentStatus("读取测量值成功\t" + commResponse.errorText);
                    }
                    break;

                case ENUM_COMMAND_MS20.GET_SOILTYPE:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取土壤类型失败\t" + commResponse.errorText);
                    }
                    else
                    {
                        ushort m1;
                        m1 = (ushort)commResponse.data[0].USHORT16_0;
                        // The item is selected by its numeric code through ValueMember, so the
                        // boxed int must equal the bound Value of one of the list items.
                        comboBoxSoilType.SelectedValue = (int)m1;
                        SetCurrentStatus("读取土壤类型成功\t" + commResponse.errorText);
                    }
                    break;

                case ENUM_COMMAND_MS20.SET_SOILTYPE:
                    if (commResponse.errorCode != 0)
                    {
                        // MessageBox.Show blocks inside the Invoke, so the worker thread also
                        // waits until the user closes the box. A burst of writes produces one box
                        // after another.
                        string sMsg = "设置土壤类型失败\t" + commResponse.errorText;
                        MessageBox.Show(sMsg);
                        SetCurrentStatus(sMsg);
                    }
                    else
                    {
                        string sMsg = "设置土壤类型成功\t" + commResponse.errorText;
                        MessageBox.Show(sMsg);
                        SetCurrentStatus(sMsg);
                    }
                    // The soil type is re-read after success and after failure, so the box ends up
                    // showing the device's current soil type either way.
                    GetSoilType();
                    break;

                case ENUM_COMMAND_MS20.GET_SENSORTYPE:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取传感器类型失败\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取传感器类型成功\t" + commResponse.errorText);

                        ushort m1;
                        m1 = (ushort)commResponse.data[0].USHORT16_0;
                        comboBoxSensorType.SelectedValue = (int)m1;
                    }
                    break;

                case ENUM_COMMAND_MS20.SET_SENSORTYPE:
                    if (commResponse.errorCode != 0)
                    {
                        string sMsg = "设置传感器类型失败\t" + commResponse.errorText;
                        MessageBox.Show(sMsg);
                        SetCurrentStatus(sMsg);
                    }
                    else
                    {
                        string sMsg = "设置传感器类型成功\t" + commResponse.errorText;
                        MessageBox.Show(sMsg);
                        SetCurrentStatus(sMsg);
                    }
                    GetSensorType();
                    break;

                case ENUM_COMMAND_MS20.GET_OUTPUTTYPE:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取输出类型失败\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取输出类型成功\t" + commResponse.errorText);
                        int m1;
                        m1 = (int)(ushort)commResponse.data[0].USHORT16_0;
                        comboBoxOutputType.SelectedValue = (int)m1;

                        if (m1 == MS20DataModel.CONST_OUTPUTTYPE_U || m1 == MS20DataModel.CONST_OUTPUTTYPE_U_RS485)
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

                        if (m1 == MS20DataModel.CONST_OUTPUTTYPE_I || m1 == MS20DataModel.CONST_OUTPUTTYPE_I_RS485)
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

                        if (m1 == MS20DataModel.CONST_OUTPUTTYPE_RS485)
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

                case ENUM_COMMAND_MS20.SET_OUTPUTTYPE:
                    if (commResponse.errorCode != 0)
                    {
                        string sMsg = "设置输出类型失败\t" + commResponse.errorText;
                        MessageBox.Show(sMsg);
                        SetCurrentStatus(sMsg);
                    }
                    else
                    {
                        string sMsg = "设置输出类型成功\t" + commResponse.errorText;
                        MessageBox.Show(sMsg);
                        SetCurrentStatus(sMsg);
                    }
                    // The output-type read that follows brings the spinner enable states in line
                    // with the type the device accepted.
                    GetOutputType();
                    break;

                case ENUM_COMMAND_MS20.GET_MSUPPERRANGE:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取最大含水量失败\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取最大含水量成功\t" + commResponse.errorText);

                        ushort m1;
                        m1 = (ushort)commResponse.data[0].USHORT16_0;
                        comboBoxMSUpperRange.SelectedValue = (int)m1;
                    }
                    break;

                case ENUM_COMMAND_MS20.SET_MSUPPERRANGE:
                    if (commResponse.errorCode != 0)
                    {
                        string sMsg = "设置最大含水量失败\t" + commResponse.errorText;
                        MessageBox.Show(sMsg);
                        SetCurrentStatus(sMsg);
                    }
                    else
                    {
                        string sMsg = "设置最大含水量成功\t" + commResponse.errorText;
                        MessageBox.Show(sMsg);
                        SetCurrentStatus(sMsg);

                    }
                    GetMSUpperRange();
                    break;

                case ENUM_COMMAND_MS20.GET_FACTORYRAWAD:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取工厂原始AD失败\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取工厂原始AD成功\t" + commResponse.errorText);
                        ushort m1;
                        m1 = (ushort)commResponse.data[0].USHORT16_0;
                        // The factory AD word is shown unsigned, so counts above 32767 stay
                        // positive.
                        textBoxFactoryRawAD.Text = m1.ToString();
                    }
                    break;

                case ENUM_COMMAND_MS20.GET_AQPARAMTYPE:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取输出配置失败\t" + commResponse.errorText);
                    }
                    else
                    {
                        ushort m1;
                        m1 = (ushort)commResponse.data[0].USHORT16_0;
                        // Word 0 is the O1 setting and word 1 the O2 setting, the same order
                        // SetAQParamType sends them in.
                        comboBoxAQParam0.SelectedValue = (int)m1;
                        m1 = (ushort)commResponse.data[1].USHORT16_0;
                        comboBoxAQParam1.SelectedValue = (int)m1;
                        SetCurrentStatus("读取输出配置成功\t" + commResponse.errorText);
                    }
                    break;

                case ENUM_COMMAND_MS20.SET_AQPARAMTYPE:
                    if (commResponse.errorCode != 0)
                    {
                        string sMsg = "设置输出配置失败\t" + commResponse.errorText;
                        MessageBox.Show(sMsg);
                        SetCurrentStatus(sMsg);
                    }
                    else
                    {
                        string sMsg = "设置输出配置成功\t" + commResponse.errorText;
                        MessageBox.Show(sMsg);
                        SetCurrentStatus(sMsg);
                    }
                    GetAQParamType();
                    break;

                case ENUM_COMMAND_MS20.GET_ENGCALIBAIR:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取空气标定失败\t" + commResponse.errorText);
                    }
                    else
                    {
                        ushort m1;
                        m1 = (ushort)commResponse.data[0].USHORT16_0;
                        textBoxCalibAir.Text = m1.ToString();
                        // A reading outside the MS20DataModel air window is flagged yellow. The
                        // bounds themselves are inclusive, so a value equal to LOW or HIGH stays
                        // white.
                        if (m1 > MS20DataModel.FACTORY_AD_AIR_HIGH || m1 < MS20DataModel.FACTORY_AD_AIR_LOW)
                        {
                            textBoxCalibAir.BackColor = Color.Yellow;
                        }
                        else
                        {
                            textBoxCalibAir.BackColor = Color.White;
                        }

                        SetCurrentStatus("读取空气标定成功\t" + commResponse.errorText);
                    }
                    break;

                case ENUM_COMMAND_MS20.SET_ENGCALIBAIR:
                    if (commResponse.errorCode != 0)
                    {
                        string sMsg = "设置空气标定失败\t" + commResponse.errorText;
                        MessageBox.Show(sMsg);
                        SetCurrentStatus(sMsg);
                    }
                    else
                    {
                        string sMsg = "设置空气标定成功\t" + commResponse.errorText;
                        MessageBox.Show(sMsg);
                        SetCurrentStatus(sMsg);
                    }
                    GetCalibAir();
                    break;

                case ENUM_COMMAND_MS20.GET_ENGCALIBWATER:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取纯水标定失败\t" + commResponse.errorText);
                    }
                    else
                    {
                        ushort m1;
                        m1 = (ushort)commResponse.data[0].USHORT16_0;
                        textBoxCalibWater.Text = m1.ToString();
                        // Same inclusive window check as the air reading, using the water bounds
                        // from MS20DataModel.
                        if (m1 > MS20DataModel.FACTORY_AD_WATER_HIGH || m1 < MS20DataModel.FACTORY_AD_WATER_LOW)
                        {
                            textBoxCalibWater.BackColor = Color.Yellow;
                        }
                        else
                        {
                            textBoxCalibWater.BackColor = Color.White;
                        }


                        SetCurrentStatus("读取纯水标定成功\t" + commResponse.errorText);
                    }
                    break;

                case ENUM_COMMAND_MS20.SET_ENGCALIBWATER:
                    if (commResponse.errorCode != 0)
                    {
                        string sMsg = "设置纯水标定失败\t" + commResponse.errorText;
                        MessageBox.Show(sMsg);
                        SetCurrentStatus(sMsg);
                    }
                    else
                    {
                        string sMsg = "设置纯水标定成功\t" + commResponse.errorText;
                        MessageBox.Show(sMsg);
                        SetCurrentStatus(sMsg);
                    }
                    GetCalibWater();
                    break;


                case ENUM_COMMAND_MS20.GET_DEVICE_NAMEVERSION:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取硬件版本信息失败\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取硬件版本信息成功");
                        //解析得到传感器类型
                        short[] arr;
                        // Word 0 is the product series and word 1 the model. The device is named
                        // only when both match the MS20DataModel constants; otherwise the text
                        // says it is unrecognised. The array is sized to
                        // MBR_DEVICE_NAMEVERSION_NUM, so the reply is expected to carry no more
                        // words than that.
                        arr = new short[MS20DataModel.MBR_DEVICE_NAMEVERSION_NUM];
                        int m1 = 0;
                        foreach (var v in commResponse.data)
                        {
                            arr[m1] = ((DataUnion)v).SHORT16_0;
                            m1++;
                        }
                        short productSeries;
                        productSeries = arr[0];
                        short productModel;
                        productModel = arr[1];

                        string sDevice;

                        if (productSeries == MS20DataModel.MODULEINFO_PRODUCT_SERIES)
                        {
                            switch((ushort)productModel){
                                case MS20DataModel.MODULEINFO_PRODUCT_NUMBER:
                                    sDevice = Constant.CONST_DEVICE_MS20;
                                    break;
                                default:
                                    sDevice = "不可识别的设备";
                                    break;
                            }
                        }
                        else
                        {
                            sDevice = "不可识别的设备";
                        }

                        sDevice += " ";
                        sDevice += "Ver";
                        // Words 2 and 3 each pack a version as high byte, dot, low byte: 770
                        // (0x0302) gives 770/256 = 3 and 770%256 = 2, shown as 3.2. The resulting
                        // text is the name, a space, Ver and the first version, then a space and
                        // the second version.
                        string temp = string.Format("{0}.{1}",arr[2]/256,arr[2]%256);
                        sDevice += temp;
                        sDevice += " ";
                        temp = string.Format("{0}.{1}", arr[3] / 256, arr[3] % 256);
                        sDevice += temp;


                        // This reply sets the eight spinners to a maximum of 4095 and a step of 4,
                        // replacing the designer's maximum of 1023. NumericUpDown.Value throws
                        // outside Minimum..Maximum, so calibration values above 1023 can be loaded
                        // only after this reply.
                        if (arr[2]/256 >= 3)
                        {
                            foreach (NumericUpDown item in arrayNudDacCalib)
                            {
                                item.Maximum = 4095;
                                item.Increment = 4;
                            }
                        }
                        else
                        {
                            foreach (NumericUpDown item in arrayNudDacCalib)
                            {
                                item.Maximum = 4095;
                                item.Increment = 4;
                            }
                        }

                        this.textBoxDeviceInfo.Text = sDevice;
                    }
                    break;



                case ENUM_COMMAND_MS20.GET_MODINFO:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取系统信息失败\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取系统信息成功");
                        short[] arr;
                        // Module info words are: 0 year, 1 month*256+day, 2 hour*256+minute, 3
                        // serial number. Word 1 = 1297 shows as month 5, day 17. The serial is
                        // re-cast to ushort so that numbers above 32767 do not show as negative.
                        arr = new short[MS20DataModel.MBR_D_MODINFO_NUM + 1];
                        int m1 = 0;
                        foreach (var v in commResponse.data)
                        {
                            arr[m1] = ((DataUnion)v).SHORT16_0;
                            m1++;
                        }

                        string sDate;

                        sDate = String.Format("{0}-{1}-{2}", arr[0], arr[1] / 256, arr[1] % 256);
                        this.textBoxDeviceManuDate.Text = sDate;

                        sDate = String.Format("{0}:{1}", arr[2] / 256, arr[2] % 256);
                        this.textBoxDeviceManuTime.Text = sDate;

                        ushort no;
                        no = (ushort)arr[3];
                        this.textBoxDeviceSerNo.Text = no.ToString();
                    }
                    break;

                case ENUM_COMMAND_MS20.SET_MODINFO:
                    if (commResponse.errorCode != 0)
                    {
                        string sMsg = "设置系统信息失败\t" + commResponse.errorText;
                        MessageBox.Show(sMsg);
                        SetCurrentStatus(sMsg);
                    }
                    else
                    {
                        string sMsg = "设置系统信息成功\t" + commResponse.errorText;
                        MessageBox.Show(sMsg);
                        SetCurrentStatus(sMsg);
                    }
                    GetModInfo();
                    break;

                case ENUM_COMMAND_MS20.GET_USART:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取通信配置失败\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取通信配置成功");
                        short[] arr;
                        // Serial settings arrive in the order address, baud rate, protocol,
                        // parity, data bits, stop bits, response delay, active-output interval.
                        // This is the order buttonSetUsart_Click writes them in. The designer
                        // labels give the last two in units of 10 ms and 1 s.
                        arr = new short[MS20DataModel.MBR_USART_NUM + 1];
                        int m1 = 0;
                        foreach (var v in commResponse.data)
                        {
                            arr[m1] = ((DataUnion)v).SHORT16_0;
                            m1++;
                        }

                        this.textBoxUsartAddress.Text = arr[0].ToString();
                        comboBoxUsartBaudrate.SelectedValue = (int)arr[1];
                        comboBoxUsartProtocol.SelectedValue = (int)arr[2];
                        comboBoxUsartParity.SelectedValue = (int)arr[3];
                        comboBoxUsartDataBits.SelectedValue = (int)arr[4];
                        comboBoxUsartStopBits.SelectedValue = (int)arr[5];
                        this.textBoxUsartResponseDelay.Text = arr[6].ToString();
                        this.textBoxUsartActiveOutputInterval.Text = arr[7].ToString();
                    }
                    break;

                case ENUM_COMMAND_MS20.SET_USART:
                    if (commResponse.errorCode != 0)
                    {
                        // This reply leaves the summary line untouched; it still describes the
                        // settings this program connected with.
                        string sMsg = "设置串口通信参数失败\t" + commResponse.errorText;
                        MessageBox.Show(sMsg);
                        SetCurrentStatus(sMsg);
                    }
                    else
                    {
                        string sMsg = "设置串口通信参数成功\t" + commResponse.errorText;
                        MessageBox.Show(sMsg);
                        SetCurrentStatus(sMsg);
                    }
                    GetUsart();
                    break;

                case ENUM_COMMAND_MS20.SET_DEBUGENABLE_PASSWORD:
                    if (commResponse.errorCode != 0)
                    {
                        string sMsg ;
                        // Success or failure, the unlock reply triggers a full refresh. That
                        // refresh does not read the factory calibration items, which have their
                        // own read buttons.
                        sMsg = "设置解锁失败\t" + commResponse.errorText;                        
                        SetCurrentStatus(sMsg);
                    }
                    else
                    {
                        string sMsg ;
                        sMsg = "设置解锁成功\t" + commResponse.errorText;
                        SetCurrentStatus(sMsg);
                    }
                    RefreshDeviceParams();
                    break;

                case ENUM_COMMAND_MS20.GET_DACCALIB:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取输出校准数据失败\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取输出校准数据成功\t" + commResponse.errorText);

                        // Reply words fill arrayNudDacCalib by position, so the reply must hold at
                        // most eight words, each within its spinner's Minimum..Maximum.
                        int index = 0;
                        foreach (var v in commResponse.data)
                        {
                            arrayNudDacCalib[index].Value = ((DataUnion)v).USHORT16_0;
                            index++;
                        }
                        // The gate is re-armed only after all spinners hold the device's values.
                        IsSpinProcessed = true;
                    }
                    break;

                case ENUM_COMMAND_MS20.SET_DACCALIB:
                    if (commResponse.errorCode != 0)
                    {
                        string sMsg = "设置输出校准数据失败\t" + commResponse.errorText;
                        MessageBox.Show(sMsg);
                        SetCurrentStatus(sMsg);
                    }
                    else
                    {
                        // A successful write re-arms the gate. A failed one leaves the gate
                        // closed, and the read queued below re-arms it when that read succeeds.
                        // Either way the spinners are then overwritten with the device's values,
                        // so clicks made while the gate was closed are discarded.
                        string sMsg = "设置输出校准数据成功\t" + commResponse.errorText;
                        SetCurrentStatus(sMsg);
                        IsSpinProcessed = true;
                    }
                    GetDacCalib();
                    break;

                case ENUM_COMMAND_MS20.GET_DACMODE:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取DAC输出模式失败\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取DAC输出模式成功\t" + commResponse.errorText);


                        //Receive data
                        IList<DataUnion> listu = commResponse.data;

                        // Any mode code other than MAX or MIN is shown as normal. The active
                        // mode's button turns green and the other two grey.
                        ushort dacMode = (ushort)listu[0].USHORT16_0;

                        if (dacMode == MS20DataModel.CONST_DACMODE_MAX)
                        {
                            buttonDacModeMax.BackColor = Color.Green;
                            buttonDacModeMin.BackColor = Color.Gray;
                            buttonDacModeNormal.BackColor = Color.Gray;

                        }
                        else if (dacMode == MS20DataModel.CONST_DACMODE_MIN)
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

                case ENUM_COMMAND_MS20.SET_DACMODE:
                    if (commResponse.errorCode != 0)
                    {
                        string sMsg = "设置DAC输出模式失败\t" + commResponse.errorText;
                        MessageBox.Show(sMsg);
                        SetCurrentStatus(sMsg);
                    }
                    else
                    {
                        string sMsg = "设置DAC输出模式成功\t" + commResponse.errorText;
                        SetCurrentStatus(sMsg);
                    }
                    // Mode writes are never confirmed by a box on success; the button colours from
                    // the re-read are the confirmation.
                    GetDacMode();
                    break;

                case ENUM_COMMAND_MS20.GET_TEMPCALIB:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取温度校准失败\t" + commResponse.errorText);
                    }
                    else
                    {
                        short m1;
                        float f1;
                        // The offset is stored in signed hundredths of a degree: -50 shows as
                        // -0.50, always with two decimals.
                        m1 = (short)commResponse.data[0].SHORT16_0;
                        f1 = (float)m1 / 100;
                        this.textBoxTempCalib.Text = f1.ToString("0.00");
                        SetCurrentStatus("读取温度校准成功\t" + commResponse.errorText);
                    }
                    break;

                case ENUM_COMMAND_MS20.SET_TEMPCALIB:
                    if (commResponse.errorCode != 0)
                    {
                        string sMsg = "设置温度校准失败\t" + commResponse.errorText;
                        MessageBox.Show(sMsg);
                        SetCurrentStatus(sMsg);
                    }
                    else
                    {

                        string sMsg = "设置温度校准成功\t" + commResponse.errorText;
                        MessageBox.Show(sMsg);
                        SetCurrentStatus(sMsg);
                    }
                    GetTempCalib();
                    break;

                case ENUM_COMMAND_MS20.GET_EPCALIBSEG:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取自定义标定分段点失败\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取自定义标定分段点成功\t" + commResponse.errorText);
                        // Each word is hundredths of a dielectric constant, so 550 shows as 5.5.
                        // Box i takes word i.
                        for (int i = 0; i < commResponse.data.Count; i++)
                        {
                            ushort m1;
                            float f1;
                            m1 = (ushort)commResponse.data[i].USHORT16_0;
                            f1 = (float)m1 / 100;

                            arrayEpCalibSeg[i].Text = f1.ToString();                            
                        }
                    }
                    break;

                case ENUM_COMMAND_MS20.SET_EPCALIBSEG:
                    if (commResponse.errorCode != 0)
                    {
                        // A failed breakpoint write reports only in the status line, without a
                        // message box.
                        SetCurrentStatus("设置自定义标定分段点失败\t" + commResponse.errorText);                        
                    }
                    else
                    {
                        MessageBox.Show("设置自定义标定分段点成功\t");
                        SetCurrentStatus("设置自定义标定分段点成功\t" + commResponse.errorText);
                    }
                    // Either outcome re-reads both the breakpoints and the coefficients, so the
                    // two tables are refreshed together.
                    GetEpsilonCalibSeg();
                    GetEpsilonCalibSegCoff();
                    break;

                case ENUM_COMMAND_MS20.GET_EPCALIBSEGCOFF:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取自定义标定分段系数失败\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取自定义标定分系数成功\t" + commResponse.errorText);
                        // Each coefficient is a single-precision float spread over two words,
                        // lower word first. The two bytes of each word go into bytes 0-1 and 2-3
                        // of a fresh DataUnion, which is then read back as Float0. Words 10 and 11
                        // land in row 10/8 = 1, column (10%8)/2 = 1, which is A1 of segment 1-2.
                        // Thirty-two words fill all sixteen boxes.
                        for (int i = 0; i < commResponse.data.Count; i+=2)
                        {                            
                            DataUnion du = new DataUnion();
                            du.UBYTE8_0 = (byte)commResponse.data[i].UBYTE8_0;
                            du.UBYTE8_1 = (byte)commResponse.data[i].UBYTE8_1;
                            du.UBYTE8_2 = (byte)commResponse.data[i+1].UBYTE8_0;
                            du.UBYTE8_3 = (byte)commResponse.data[i+1].UBYTE8_1;
                            TextBox textBox =  arrayEpCalibSegCoff[i/8][((i)%8  )/2];
                            textBox.Text = du.Float0.ToString();                            
                        }
                    }
                    break;

                case ENUM_COMMAND_MS20.SET_EPCALIBSEGCOFF:
                    if (commResponse.errorCode != 0)
                    {
                        MessageBox.Show("设置自定义标定分系数失败\t");
                        SetCurrentStatus("设置自定义标定分系数失败\t" + commResponse.errorText);
                    }
                    else
                    {
                        MessageBox.Show("设置自定义标定分系数成功\t");
                        SetCurrentStatus("设置自定义标定分系数成功\t" + commResponse.errorText);
                    }
                    GetEpsilonCalibSeg();
                    GetEpsilonCalibSegCoff();
                    break;

                    
                default:
                    break;
            }

        }



        /// <summary>
        /// 设置通信参数
        /// </summary>
        void setCommParams()
        {
            // Builds the one-line summary by looking up the display name of each numeric setting
            // in the Constant lists. The Modbus address is cast to byte before formatting.
            byte mbaddress = ((byte)deviceCommParams.modbusAddress);
            string comPort = deviceCommParams.commPort;


            DataItem dataItem = null;
            int i;
            // Each lookup stops at the first item whose value equals the setting and takes that
            // item's name. The same pattern repeats for protocol, data bits, parity and stop bits.
            for (i = 0; i < Constant.commBaudrate.Count; i++)
            {
                dataItem = (DataItem)Constant.commBaudrate[i];
                if (dataItem.value == (int)deviceCommParams.commBaudrate)
                {
                    break;
                }
            }

            string baudrate = dataItem.name;


            int j;
            for (j = 0; j < Constant.commProtocol.Count; j++)
            {
                dataItem = (DataItem)Constant.commProtocol[j];
                if (dataItem.value == (int)deviceCommParams.commProtocol)
                {
                    break;
                }
            }

            string protocol = dataItem.name;

            int k;
            for (k = 0; k < Constant.commDatabits.Count; k++)
            {
                dataItem = (DataItem)Constant.commDatabits[k];
                if (dataItem.value == (int)deviceCommParams.commDatabits)
                {
                    break;
                }
            }

            string comDatabits = dataItem.name;

            int l;
            for (l = 0; l < Constant.commParity.Count; l++)
            {
                dataItem = (DataItem)Constant.commParity[l];
                if (dataItem.value == (int)deviceCommParams.commParity)
                {
                    break;
                }
            }

            string comParity = dataItem.name;


            int m;
            for (m = 0; m < Constant.commStopbits.Count; m++)
            {
                dataItem = (DataItem)Constant.commStopbits[m];
                if (dataItem.value == (int)deviceCommParams.commStopbits)
                {
                    break;
                }
            }

            string comStopbits = dataItem.name;


            string shortCmd =
            string.Format("设备地址:{0} 协议:{1} {2},{3},{4}数据位,{5},{6}停止位",
                mbaddress, protocol, comPort, baudrate, comDatabits, comParity, comStopbits);
            this.textBoxCommParams.Text = shortCmd;
        }












        private void buttonGetDeviceInfo_Click(object sender, EventArgs e)
        {
            // Every button handler that calls a Get helper checks IsRunning first, because the Get
            // helpers dereference commService without checking it themselves.
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetDeviceInfo();
        }

        /// <summary>
        /// Only queues the request. The device text box is filled later by the
        /// GET_DEVICE_NAMEVERSION case of Message.
        /// </summary>
        void GetDeviceInfo()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MS20.GET_DEVICE_NAMEVERSION;

            commService.AddUserRequest(commRequest);
        }


        private void buttonGetModInfo_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetModInfo();
        }

        void GetModInfo()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MS20.GET_MODINFO;

            commService.AddUserRequest(commRequest);
        }


        private void buttonGetUsart_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetUsart();
        }

        void GetUsart()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MS20.GET_USART;

            commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Collects eight words in the order of the GET_USART reply layout and queues a single
        /// write. An unparsable field or a blank combo stops before queueing, so the partly built
        /// request is discarded and nothing is sent.
        /// </summary>
        private void buttonSetUsart_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MS20.SET_USART;
            //Send data
            IList<DataUnion> listu = commRequest.data;

            ushort usart;

            //address
            try
            {
                // ushort.Parse rejects negative numbers, values above 65535 and non-numeric text;
                // all of these are reported as an input error.
                usart = ushort.Parse(textBoxUsartAddress.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            DataUnion du = new DataUnion();
            du.USHORT16_0 = usart;
            listu.Add(du);

            // The combo values are unboxed as int. A box with no selection is an input error.
            if (comboBoxUsartBaudrate.SelectedValue == null || comboBoxUsartProtocol.SelectedValue == null
                || comboBoxUsartParity.SelectedValue == null || comboBoxUsartDataBits.SelectedValue == null
                || comboBoxUsartStopBits.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            // Each combo sends the numeric Value of its chosen list item, not the display text.
            usart = (ushort)(int)comboBoxUsartBaudrate.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = usart;
            listu.Add(du);

            usart = (ushort)(int)comboBoxUsartProtocol.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = usart;
            listu.Add(du);

            usart = (ushort)(int)comboBoxUsartParity.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = usart;
            listu.Add(du);

            usart = (ushort)(int)comboBoxUsartDataBits.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = usart;
            listu.Add(du);

            usart = (ushort)(int)comboBoxUsartStopBits.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = usart;
            listu.Add(du);

            try
            {
                usart = ushort.Parse(textBoxUsartResponseDelay.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            du = new DataUnion();
            du.USHORT16_0 = usart;
            listu.Add(du);

            try
            {
                usart = ushort.Parse(textBoxUsartActiveOutputInterval.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            du = new DataUnion();
            du.USHORT16_0 = usart;
            listu.Add(du);

            commService.AddUserRequest(commRequest);
        }


        private void buttonFillModInfo_Click(object sender, EventArgs e)
        {
            FillModInfo();
        }

        /// <summary>
        /// Prefills the module-info boxes with the current date and time, in the Y-M-D and H:M
        /// forms that SetModInfo parses, and advances the serial number by one. An empty serial
        /// becomes 1068 and is then incremented to 1069. Unparsable text is reset to 1068 without
        /// incrementing. 65535 wraps to 0, because the increment is unchecked.
        /// </summary>
        void FillModInfo()
        {
            DateTime now = DateTime.Now;
            textBoxDeviceManuDate.Text =
                String.Format("{0}-{1}-{2}", now.Year, now.Month, now.Day);

            textBoxDeviceManuTime.Text =
                String.Format("{0}:{1}", now.Hour, now.Minute);

            string no = textBoxDeviceSerNo.Text.Trim();
            if (no.Equals(""))
            {
                no = textBoxDeviceSerNo.Text = "1068";
            }

            ushort filledNo;
            try
            {
                filledNo = ushort.Parse(no);
                filledNo++;
                textBoxDeviceSerNo.Text = filledNo.ToString();
            }
            catch (Exception)
            {
                no = textBoxDeviceSerNo.Text = "1068";
            }
        }

        private void buttonSetModInfo_Click(object sender, EventArgs e)
        {
            SetModInfo();
        }

        /// <summary>
        /// The date must be typed as Y-M-D and the time as H:M. Malformed text is reported as an
        /// input error and nothing is sent.
        /// </summary>
        void SetModInfo()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MS20.SET_MODINFO;
            //Send data
            IList<DataUnion> listu = commRequest.data;

            string tmp;
            ushort year, month, day, hour, minute, serNo;

            try
            {
            // Splitting on '-' and ':' means a missing part raises IndexOutOfRangeException, which
            // the catch below handles along with parse errors.
            tmp = textBoxDeviceManuDate.Text.Trim();
            string[] arrDate = tmp.Split('-');
            year = ushort.Parse(arrDate[0]);
            month = ushort.Parse(arrDate[1]);
            day = ushort.Parse(arrDate[2]);

            tmp = textBoxDeviceManuTime.Text.Trim();
            arrDate = tmp.Split(':');
            hour = ushort.Parse(arrDate[0]);
            minute = ushort.Parse(arrDate[1]);

            serNo = ushort.Parse(textBoxDeviceSerNo.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("输入错误!");
                return;
            }


            // Month/day and hour/minute are packed high byte first, the reverse of the GET_MODINFO
            // decoding: 5-17 becomes 5*256+17 = 1297, and 14:30 becomes 14*256+30 = 3614.
            DataUnion du = new DataUnion();
            du.USHORT16_0 = year;
            listu.Add(du);

            du = new DataUnion();
            du.USHORT16_0 = (ushort)(month * 256 + day);
            listu.Add(du);

            du = new DataUnion();
            du.USHORT16_0 = (ushort)(hour * 256 + minute);
            listu.Add(du);

            du = new DataUnion();
            du.USHORT16_0 = serNo;
            listu.Add(du);

            commService.AddUserRequest(commRequest);
        }



        /// <summary>
        /// Same effect as the refresh-all button: a guarded call to RefreshDeviceParams.
        /// </summary>
        private void buttonGetChnlParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            RefreshDeviceParams();
        }

        /// <summary>
        /// 公开方法，外部停止与GUI线程和功能线程上的其它内容无关。
        /// </summary>
        public void Stop()
        {
            // Asks the worker to finish, waits a fixed 500 ms on the calling thread, then restores
            // the idle UI and drops both the service and the settings. The wait does not check
            // whether the worker has ended. With no service it only resets the UI.
            if (commService != null)
            {
                commService.RequestStop();
            }

            Thread.Sleep(500);

            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            deviceCommParams = null;
            progressBar.Style = ProgressBarStyle.Blocks;
            commService = null;
        }


        /// <summary>
        /// 判断UI的通信服务对象是否存在。
        /// </summary>
        /// <returns></returns>
        public bool IsRunning()
        {
            // True from the moment a start creates the service until Stop clears it. It does not
            // look at the worker thread or the port.
            if (commService != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 在用户输入键后获取焦点控件
        /// </summary>
        /// <returns>键输入的control</returns>
        Control GetFocusedControl()
        {
            // Returns null when nothing on this thread has focus.
            Control focusedControl = null;
            // To get hold of the focused control:
            IntPtr focusedHandle = GetFocus();
            if (focusedHandle != IntPtr.Zero)
                // Note that if the focused Handle is not a .Net control, then this will return null.
                focusedControl = Control.FromHandle(focusedHandle);
            return focusedControl;
        }



        #region 实时数据

        private void buttonGetMSV_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetMSV();
        }

        /// <summary>
        /// Measurement reads use AddCommonRequest, unlike the settings reads, which use
        /// AddUserRequest.
        /// </summary>
        void GetMSV()
        {

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MS20.GET_MEASVALUE;

            commService.AddCommonRequest(commRequest);
        }
        #endregion

        #region 工厂AD
        /// <summary>
        /// The reply is shown unsigned by the GET_FACTORYRAWAD case in Message.
        /// </summary>
        void GetFactoryRawAD()
        {

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MS20.GET_FACTORYRAWAD;

            commService.AddCommonRequest(commRequest);
        }
        #endregion

        private void buttonRefreshAllParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            // Queues the same seven reads as a start does, without creating a new service.
            RefreshDeviceParams();
        }

        private void buttonGetSoilType_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetSoilType();
        }

        void GetSoilType()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MS20.GET_SOILTYPE;

            commService.AddUserRequest(commRequest);
        }


        private void buttonSetSoilType_Click(object sender, EventArgs e)
        {
            // The Set helpers perform their own IsRunning check, so handlers that call them skip
            // it.
            SetSoilType();
        }

        /// <summary>
        /// Sends the selected item's numeric code as one word. A blank selection is rejected before
        /// anything is queued.
        /// </summary>
        void SetSoilType()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MS20.SET_SOILTYPE;
            //Send data
            IList<DataUnion> listu = commRequest.data;

            if (comboBoxSoilType.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            DataUnion du = new DataUnion();

            du.USHORT16_0 = (ushort)(int)comboBoxSoilType.SelectedValue;
            listu.Add(du);

            commService.AddUserRequest(commRequest);
        }


        /// <summary>
        /// 配置部分
        /// </summary>
        #region

        private void buttonUnlock_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            SetDebugEnablePassword();
        }

        /// <summary>
        /// Sends the two password words from MS20DataModel, in order, as one request. The reply
        /// case then triggers a full refresh.
        /// </summary>
        void SetDebugEnablePassword()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MS20.SET_DEBUGENABLE_PASSWORD;
            IList<DataUnion> listu = commRequest.data;

            DataUnion du = new DataUnion();
            du.USHORT16_0 = MS20DataModel.DEBUGENABLE_PASSWORD1;
            listu.Add(du);

            du = new DataUnion();
            du.USHORT16_0 = MS20DataModel.DEBUGENABLE_PASSWORD2;
            listu.Add(du);

            commService.AddUserRequest(commRequest);
        }


        private void buttonGetCalibAir_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetCalibAir();
        }

        void GetCalibAir()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MS20.GET_ENGCALIBAIR;

            commService.AddUserRequest(commRequest);
        }


        private void buttonSetCalibAir_Click(object sender, EventArgs e)
        {
            SetCalibAir();
        }

        /// <summary>
        /// Sends the single fixed word 65535; the air text box is not read. The value the device
        /// stores is shown by the read queued from the reply case.
        /// </summary>
        void SetCalibAir()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MS20.SET_ENGCALIBAIR;
            //Send data
            IList<DataUnion> listu = commRequest.data;

            DataUnion du = new DataUnion();
            du.USHORT16_0 = 65535;
            listu.Add(du);


            commService.AddUserRequest(commRequest);
        }


        private void buttonGetCalibWater_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetCalibWater();
        }

        void GetCalibWater()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MS20.GET_ENGCALIBWATER;

            commService.AddUserRequest(commRequest);
        }


        private void buttonSetCalibWater_Click(object sender, EventArgs e)
        {
            SetCalibWater();
        }

        /// <summary>
        /// Like the air calibration write, this sends the fixed word 65535 and ignores the water
        /// text box.
        /// </summary>
        void SetCalibWater()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MS20.SET_ENGCALIBWATER;
            //Send data
            IList<DataUnion> listu = commRequest.data;

            DataUnion du = new DataUnion();
            du.USHORT16_0 = 65535;
            listu.Add(du);

            commService.AddUserRequest(commRequest);
        }


        private void buttonGetSensorType_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetSensorType();
        }

        void GetSensorType()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MS20.GET_SENSORTYPE;

            commService.AddUserRequest(commRequest);
        }


        private void buttonSetSensorType_Click(object sender, EventArgs e)
        {
            SetSensorType();
        }

        /// <summary>
        /// Sends the chosen sensor type code; the reply case re-reads it.
        /// </summary>
        void SetSensorType()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MS20.SET_SENSORTYPE;
            //Send data
            IList<DataUnion> listu = commRequest.data;

            if (comboBoxSensorType.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            DataUnion du = new DataUnion();
            du.USHORT16_0 = (ushort)(int)comboBoxSensorType.SelectedValue;
            listu.Add(du);

            commService.AddUserRequest(commRequest);
        }


        private void buttonGetOutputType_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetOutputType();
        }

        void GetOutputType()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MS20.GET_OUTPUTTYPE;

            commService.AddUserRequest(commRequest);
        }


        private void buttonSetOutputType_Click(object sender, EventArgs e)
        {
            SetOutputType();
        }
        /// <summary>
        /// Through its reply case, an output-type write is followed by a fresh GET_OUTPUTTYPE,
        /// which re-enables the matching spinner group.
        /// </summary>
        void SetOutputType()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MS20.SET_OUTPUTTYPE;
            //Send data
            IList<DataUnion> listu = commRequest.data;

            if (comboBoxOutputType.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            DataUnion du = new DataUnion();
            du.USHORT16_0 = (ushort)(int)comboBoxOutputType.SelectedValue;
            listu.Add(du);

            commService.AddUserRequest(commRequest);
        }


        private void buttonGetMSUpperRange_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetMSUpperRange();
        }
        void GetMSUpperRange()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MS20.GET_MSUPPERRANGE;

            commService.AddUserRequest(commRequest);
        }


        private void buttonSetMSUpperRange_Click(object sender, EventArgs e)
        {
            SetMSUpperRange();
        }
        /// <summary>
        /// Sends the chosen upper-range code as one word; a blank selection is rejected as an input
        /// error.
        /// </summary>
        void SetMSUpperRange()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MS20.SET_MSUPPERRANGE;
            //Send data
            IList<DataUnion> listu = commRequest.data;

            if (comboBoxMSUpperRange.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            DataUnion du = new DataUnion();
            du.USHORT16_0 = (ushort)(int)comboBoxMSUpperRange.SelectedValue;
            listu.Add(du);

            commService.AddUserRequest(commRequest);
        }



        /// <summary>
        /// Queues the sensor type, output type and upper range writes one after another. Each write
        /// validates its own combo, so a blank one is reported and skipped while the others still
        /// go out. Each reply pops its own box.
        /// </summary>
        private void buttonSetAll1_Click(object sender, EventArgs e)
        {
            SetSensorType();
            SetOutputType();
            SetMSUpperRange();
        }
        #endregion

        private void UCMS20_KeyDown(object sender, KeyEventArgs e)
        {
        }

        #region 输出校准
        /// <summary>
        /// A spinner handler sends the new value of one calibration register at once. While the
        /// gate is closed the change stays only on screen, until the next calibration read
        /// overwrites it.
        /// </summary>
        private void nudVLOT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                // The decimal value is truncated into a ushort; with an Increment of 4, one click
                // up from 2000 sends 2004.
                ushort v1 = (ushort)nudVLOT.Value;
                SetDacCalib(MS20DataModel.MBR_DACCALIBIDX_VLOT, v1);
                IsSpinProcessed = false;
            }
        }

        private void nudVHIT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort v1 = (ushort)nudVHIT.Value;
                SetDacCalib(MS20DataModel.MBR_DACCALIBIDX_VHIT, v1);
                IsSpinProcessed = false;
            }
        }

        private void nudVLOM_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort v1 = (ushort)nudVLOM.Value;
                SetDacCalib(MS20DataModel.MBR_DACCALIBIDX_VLOM, v1);
                IsSpinProcessed = false;
            }
        }

        private void nudVHIM_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort v1 = (ushort)nudVHIM.Value;
                SetDacCalib(MS20DataModel.MBR_DACCALIBIDX_VHIM, v1);
                IsSpinProcessed = false;
            }
        }

        /// <summary>
        /// The current-output spinners follow the same pattern, each with its own register index.
        /// </summary>
        private void nudILOT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort v1 = (ushort)nudILOT.Value;
                SetDacCalib(MS20DataModel.MBR_DACCALIBIDX_ILOT, v1);
                IsSpinProcessed = false;
            }
        }

        private void nudIHIT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort v1 = (ushort)nudIHIT.Value;
                SetDacCalib(MS20DataModel.MBR_DACCALIBIDX_IHIT, v1);
                IsSpinProcessed = false;
            }
        }

        private void nudILOM_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort v1 = (ushort)nudILOM.Value;
                SetDacCalib(MS20DataModel.MBR_DACCALIBIDX_ILOM, v1);
                IsSpinProcessed = false;
            }
        }

        private void nudIHIM_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort v1 = (ushort)nudIHIM.Value;
                SetDacCalib(MS20DataModel.MBR_DACCALIBIDX_IHIM, v1);
                IsSpinProcessed = false;
            }
        }
        /// <summary>
        /// Writes one word to the register named by startReference, so each spinner addresses its
        /// own MS20DataModel index instead of rewriting the whole table.
        /// </summary>
        void SetDacCalib(ushort dacCalibRegister, ushort value)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MS20.SET_DACCALIB;
            commRequest.startReference = dacCalibRegister;
            //Send data
            IList<DataUnion> listu = commRequest.data;

            DataUnion du = new DataUnion();
            du.USHORT16_0 = value;
            listu.Add(du);

            commService.AddUserRequest(commRequest);
        }



        private void buttonGetDacCalib(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetDacCalib();
        }
        /// <summary>
        /// The reply fills all eight spinners at once and re-arms the gate.
        /// </summary>
        void GetDacCalib()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MS20.GET_DACCALIB;

            commService.AddUserRequest(commRequest);
        }


        #endregion



        private void buttonDacModeMax_Click(object sender, EventArgs e)
        {

            // Each mode button sends one fixed MS20DataModel code; SetDacMode does the IsRunning
            // check.
            SetDacMode(MS20DataModel.CONST_DACMODE_MAX);
        }

        private void buttonDacModeMin_Click(object sender, EventArgs e)
        {
            SetDacMode(MS20DataModel.CONST_DACMODE_MIN);
        }

        private void buttonDacModeNormal_Click(object sender, EventArgs e)
        {
            SetDacMode(MS20DataModel.CONST_DACMODE_NORMAL);
        }
        /// <summary>
        /// Sends the mode as one word. The reply case re-reads the mode, and that read colours the
        /// three buttons.
        /// </summary>
        void SetDacMode(ushort dacMode)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MS20.SET_DACMODE;
            //Send data
            IList<DataUnion> listu = commRequest.data;

            DataUnion du = new DataUnion();
            du.USHORT16_0 = dacMode;
            listu.Add(du);

            commService.AddUserRequest(commRequest);
        }


        /// <summary>
        /// Queued only from the SET_DACMODE reply case; the buttons write the mode but never read
        /// it directly.
        /// </summary>
        void GetDacMode()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MS20.GET_DACMODE;

            commService.AddUserRequest(commRequest);
        }

        private void buttonGetTempCalib_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetTempCalib();
        }

        void GetTempCalib()
        {

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MS20.GET_TEMPCALIB;

            commService.AddUserRequest(commRequest);
        }

        private void buttonSetTempCalib_Click(object sender, EventArgs e)
        {
            SetTempCalib();
        }
        /// <summary>
        /// Converts degrees to signed hundredths: 1.5 gives 150, and -0.5 gives -50, carried in the
        /// word as 65486. Digits beyond hundredths are cut off by the cast toward zero, so 0.129
        /// becomes 12.
        /// </summary>
        void SetTempCalib()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            float f1;
            try
            {
                f1 = float.Parse(this.textBoxTempCalib.Text.Trim());
                f1 = f1 * 100;
            }
            catch (Exception)
            {

                MessageBox.Show("温度校准输入错误");
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MS20.SET_TEMPCALIB;
            //Send data
            IList<DataUnion> listu = commRequest.data;

            DataUnion du = new DataUnion();
            du.USHORT16_0 = (ushort)(short)f1;
            listu.Add(du);

            commService.AddUserRequest(commRequest);
        }

        private void buttonGetAQParamType_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetAQParamType();
        }

        void GetAQParamType()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MS20.GET_AQPARAMTYPE;

            commService.AddUserRequest(commRequest);
        }
        private void buttonSetAQParamType_Click(object sender, EventArgs e)
        {
            SetAQParamType();
        }

        /// <summary>
        /// Both O1 and O2 must be chosen. They go out as two words, O1 first, matching the read
        /// layout.
        /// </summary>
        void SetAQParamType()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MS20.SET_AQPARAMTYPE;
            //Send data
            IList<DataUnion> listu = commRequest.data;

            if (comboBoxAQParam0.SelectedValue == null || comboBoxAQParam1.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            DataUnion du = new DataUnion();
            du.USHORT16_0 = (ushort)(int)comboBoxAQParam0.SelectedValue;
            listu.Add(du);

            du = new DataUnion();
            du.USHORT16_0 = (ushort)(int)comboBoxAQParam1.SelectedValue;
            listu.Add(du);

            commService.AddUserRequest(commRequest);
        }

       
       
       
        #region 自定义土壤类型
        /// <summary>
        /// Queues the breakpoint read and then the coefficient read; the two replies fill their
        /// tables independently.
        /// </summary>
        private void buttonGetVWCUDF_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetEpsilonCalibSeg();
            GetEpsilonCalibSegCoff();       
        }
        void GetEpsilonCalibSeg()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MS20.GET_EPCALIBSEG;

            commService.AddUserRequest(commRequest);
        }
        void GetEpsilonCalibSegCoff()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MS20.GET_EPCALIBSEGCOFF;

            commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Queues the breakpoint write and then the coefficient write as two separate requests.
        /// Each validates on its own, so a rejected breakpoint table does not stop the coefficient
        /// table from being sent.
        /// </summary>
        private void buttonSetVWCUDF_Click(object sender, EventArgs e)
        {            
            SetEpsilonCalibSeg();
            SetEpsilonCalibSegCoff();            
        }        
        /// <summary>
        /// Validates the five breakpoints and sends them as hundredths. Values must lie between 0
        /// and 81.88 and rise strictly. A rejected or unparsable value shows the exception message,
        /// and nothing is queued. Example: 1, 5, 10, 20, 40 go out as 100, 500, 1000, 2000, 4000.
        /// </summary>
        void SetEpsilonCalibSeg()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            
            try
            {
                CommRequest commRequest = new CommRequest();
                commRequest.command = (int)ENUM_COMMAND_MS20.SET_EPCALIBSEG;
                IList<DataUnion> listu = commRequest.data;


                // Starting below zero lets a first breakpoint of 0 pass the ordering test.
                float last = -1;
                for (int i = 0; i < arrayEpCalibSeg.Length; i++)
                {
                    // float.Parse throws on blank or non-numeric text, which lands in the same
                    // catch and shows the parser's own message.
                    float value = float.Parse(arrayEpCalibSeg[i].Text.Trim());
                    if (value < 0)
                    {
                        throw new Exception("分段点数据应大于0.88");
                    }
                    if (value > 81.88 )
                    {
                        throw new Exception("分段点数据应小于81.88");
                    }
                    // Equal neighbours fail too, because the test is strictly greater than.
                    if (value >  last)
                    {
                        last = value;
                    }
                    else
                    {
                        throw new Exception("分段点数据应按照从小到大顺序排列");
                    }

                    // The scaled value is truncated by the ushort cast, not rounded.
                    ushort usartValue = (ushort)(value * 100.0);
                    DataUnion du = new DataUnion();
                    du.USHORT16_0 = usartValue;
                    listu.Add(du);
                }
                commService.AddUserRequest(commRequest);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);                
            }

            
        }
        /// <summary>
        /// Sends the sixteen coefficients row by row, A0..A3 within each row, each as two words:
        /// bytes 0-1 of the float first, then bytes 2-3. This is the layout the GET_EPCALIBSEGCOFF
        /// case reassembles, so 32 words go out. An unparsable coefficient shows its error and
        /// nothing is queued.
        /// </summary>
        void SetEpsilonCalibSegCoff()
        {
            // The breakpoint write has already shown the not-started message.
            if (!IsRunning())
                return;
            try
            {
                CommRequest commRequest = new CommRequest();
                commRequest.command = (int)ENUM_COMMAND_MS20.SET_EPCALIBSEGCOFF;
                IList<DataUnion> listu = commRequest.data;
                byte b1, b2, b3, b4;


               
                for (int i = 0; i < 4; i++)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        float coff = float.Parse(arrayEpCalibSegCoff[i][j].Text.Trim());                        
                        DataUnion du = new DataUnion();
                        // Writing Float0 and then reading the four byte fields splits the float
                        // into its bytes through the union.
                        du.Float0 = coff;
                        b1 = du.UBYTE8_0;
                        b2 = du.UBYTE8_1;
                        b3 = du.UBYTE8_2;
                        b4 = du.UBYTE8_3;
                        DataUnion duu = new DataUnion();
                        duu.UBYTE8_0 = b1;
                        duu.UBYTE8_1 = b2;
                        listu.Add(duu);
                        duu = new DataUnion();
                        duu.UBYTE8_0 = b3;
                        duu.UBYTE8_1 = b4;                        
                        listu.Add(duu);         
                    }
                }
                // One request carries the whole table, so the device receives either all sixteen
                // coefficients or none.
                commService.AddUserRequest(commRequest);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
           
        }
       
        #endregion
    }
}
