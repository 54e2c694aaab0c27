/*
 * Drives a pH transmitter from a Windows Forms control. Each button or spin box builds a
 * CommRequest holding a command code and 16-bit data words, then queues it on a CommSrvicePH10
 * worker that runs on its own thread. The worker reports each reply through its MessageSend event,
 * and _subthread_MessageSend marshals that reply onto the UI thread. Message then picks a branch
 * by command code and fills text boxes, combo boxes and spin boxes, and after most writes it
 * queues the matching read so the screen shows what the device stores. commService is the shared
 * state: buttonStartComm_Click creates it, Stop sets it to null, and IsRunning reports only
 * whether it exists. UCPH10_Load must run before any reply arrives, because it binds the combo
 * boxes and builds the DAC calibration spin-box array.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties;

namespace Com.DrasaRen.SensorOneSet.GUI.PH10
{
    public partial class UCPH10 : UserControl, ICommController
    {
        /// <summary>
        /// Signature that Message is wrapped in, so that Control.Invoke can run it on the UI thread
        /// with the worker's reply as its only argument.
        /// </summary>
        public delegate void MessageHandler(MessageEventArgs e);

        /// <summary>
        /// Setting the property stores the parameters and at once rewrites textBoxCommParams
        /// through setCommParams. The value must therefore be non-null, and its baud rate,
        /// protocol, data bits, parity and stop bits should appear in the Constant lists.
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
                setCommParams();
            }
        }

        /// <summary>
        /// Backing field. buttonStartComm_Click also writes it directly and Stop clears it to null.
        /// A direct write to the field skips the text refresh that the property setter performs.
        /// </summary>
        public DeviceCommParams deviceCommParams = null;

        /// <summary>
        /// Worker that takes the queued requests. It is null whenever communication is stopped, and
        /// every Get and Set method below dereferences it, so it must be non-null when they run.
        /// </summary>
        private CommSrvicePH10 commService = null;

        /**
         * Used to guarantee that processing of numeric up & down event is valid.
         */
        private bool IsSpinProcessed = true;

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr GetFocus();

        public UCPH10()
        {
            InitializeComponent();

            // Adds this control to the shared manager's list of closeable windows.
            // buttonStartComm_Click later asks the same manager to stop all controllers before it
            // opens its own link.
            CommPortManager.GetInstance().AddCloseableWindow(this);
        }

        /// <summary>
        /// Starts a session in five steps: stop every other controller, choose the link settings,
        /// create a new CommSrvicePH10, run its DoWork on a new thread, then queue the unlock
        /// request and the first round of reads.
        /// </summary>
        private void buttonStartComm_Click(object sender, EventArgs e)
        {
            CommPortManager.GetInstance().StopAllCommController();

            // Settings chosen elsewhere are taken once and the global is cleared. A later start
            // with no new selection therefore falls through to the dialog.
            this.deviceCommParams = GlobalData.SelectedDeviceCommParams;
            GlobalData.SelectedDeviceCommParams = null;
            // With no preselected settings the user must confirm FormDeviceCommParams. Cancelling
            // returns before any worker exists, so the buttons and IsRunning stay as they were.
            if (this.deviceCommParams == null)
            {
                FormDeviceCommParams f = new FormDeviceCommParams();
                if (DialogResult.OK == f.ShowDialog())
                {
                    this.deviceCommParams = f.deviceCommParams;

                    setCommParams();
                }
                else
                {
                    return;
                }
            }

            this.IsSpinProcessed = true;
            // A new service is built for every start, and its MessageSend event is wired before
            // the thread starts. Replies raised right after Start therefore already have a
            // handler.
            this.commService = new CommSrvicePH10(deviceCommParams);
            this.commService.MessageSend += this._subthread_MessageSend;
            Thread t = new Thread(this.commService.DoWork);
            // Language index 0 gives the worker thread a Chinese UI culture and any other index
            // gives English. Culture-dependent resource lookups on that thread then follow the
            // application setting.
            int _language = Properties.Settings.Default.LANGUAGE_IDX;
            if (_language == 0)
            {
                t.CurrentUICulture = new CultureInfo("zh-CN");
            }
            else
            {
                t.CurrentUICulture = new CultureInfo("en-US");
            }
            t.Name = "CommServicePH10";
            t.Start();
            while (!t.IsAlive) ;

            // Start has returned and the empty loop above has waited until the worker reports
            // IsAlive. The unlock request is queued first, and the eight reads of
            // RefreshDeviceParams follow it.
            SetDebugEnablePassword();
            RefreshDeviceParams();

            // Button states and the marquee mark a running session; Stop reverses all three.
            buttonStartComm.Enabled = false;
            buttonStopComm.Enabled = true;
            progressBar.Style = ProgressBarStyle.Marquee;
        }

        /// <summary>
        /// Queues eight reads in a fixed order: manufacturing info, device name and version, serial
        /// settings, measured values, temperature compensation, and the pH 4, 7 and 10 calibration
        /// values. Nothing here waits for a reply. Each reply arrives on its own in Message, which
        /// fills its own controls. commService must be non-null.
        /// </summary>
        private void RefreshDeviceParams()
        {
            GetModInfo();
            GetDeviceInfo();
            GetUsart();

            GetMSV();
            GetTempCompensateEnable();
            GetCalibPH4();
            GetCalibPH7();
            GetCalibPH10();
        }

        private void buttonStopComm_Click(object sender, EventArgs e)
        {
            Stop();
        }

        /// <summary>
        /// Binds every combo box to its PH10DataModel list, using Name for display and Value for
        /// SelectedValue. Message later selects entries by the device's value, and the Set methods
        /// read SelectedValue back as an int.
        /// </summary>
        private void UCPH10_Load(object sender, EventArgs e)
        {
            comboBoxUsartProtocol.DataSource = PH10DataModel.commProtocol;
            comboBoxUsartProtocol.DisplayMember = "Name";
            comboBoxUsartProtocol.ValueMember = "Value";

            comboBoxUsartBaudrate.DataSource = PH10DataModel.commBaudrate;
            comboBoxUsartBaudrate.DisplayMember = "Name";
            comboBoxUsartBaudrate.ValueMember = "Value";

            comboBoxUsartDataBits.DataSource = PH10DataModel.commDatabits;
            comboBoxUsartDataBits.DisplayMember = "Name";
            comboBoxUsartDataBits.ValueMember = "Value";
            // SelectedIndex -1 leaves the box blank until a device reply selects a value. The
            // protocol and baud-rate boxes are not cleared, so they keep the first entry that data
            // binding selects.
            comboBoxUsartDataBits.SelectedIndex = -1;

            comboBoxUsartParity.DataSource = PH10DataModel.commParity;
            comboBoxUsartParity.DisplayMember = "Name";
            comboBoxUsartParity.ValueMember = "Value";
            comboBoxUsartParity.SelectedIndex = -1;

            comboBoxUsartStopBits.DataSource = PH10DataModel.commStopbits;
            comboBoxUsartStopBits.DisplayMember = "Name";
            comboBoxUsartStopBits.ValueMember = "Value";
            comboBoxUsartStopBits.SelectedIndex = -1;

            comboBoxSensorType.DataSource = PH10DataModel.sensorType;
            comboBoxSensorType.DisplayMember = "Name";
            comboBoxSensorType.ValueMember = "Value";
            comboBoxSensorType.SelectedIndex = -1;

            comboBoxOutputType.DataSource = PH10DataModel.outputType;
            comboBoxOutputType.DisplayMember = "Name";
            comboBoxOutputType.ValueMember = "Value";
            comboBoxOutputType.SelectedIndex = -1;

            comboBoxMSUpperRange.DataSource = PH10DataModel.msUpperRange;
            comboBoxMSUpperRange.DisplayMember = "Name";
            comboBoxMSUpperRange.ValueMember = "Value";
            comboBoxMSUpperRange.SelectedIndex = -1;

            comboBoxTempCompensate.DataSource = PH10DataModel.tempCompensateEnable;
            comboBoxTempCompensate.DisplayMember = "Name";
            comboBoxTempCompensate.ValueMember = "Value";
            comboBoxTempCompensate.SelectedIndex = -1;

            // Idle state: only start is available, and the progress bar is static until a session
            // begins.
            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            progressBar.Style = ProgressBarStyle.Blocks;

            // The factory section is hidden. The manufacturing date, time and serial boxes are
            // disabled, and their fill and write buttons are hidden, so these values can only be
            // viewed.
            groupBoxFactoryConfig.Visible = false;
            textBoxDeviceManuDate.Enabled = false;
            textBoxDeviceManuTime.Enabled = false;
            textBoxDeviceSerNo.Enabled = false;
            buttonFillModInfo.Visible = false;
            buttonSetModInfo.Visible = false;

            // The four DAC calibration spin boxes are gathered in the order VLOT, VHIT, ILOT,
            // IHIT. The GET_DACCALIB branch of Message writes reply word i into element i, so this
            // order must follow the device's word order. The array must also exist before any
            // reply that touches it arrives.
            this.arrayNudDacCalib = new NumericUpDown[] { this.nudVLOT, this.nudVHIT, this.nudILOT, this.nudIHIT };
            for (int i = 0; i < this.arrayNudDacCalib.Length; i++)
            {
                // All four start disabled. The GET_OUTPUTTYPE reply later enables either the
                // voltage pair or the current pair.
                this.arrayNudDacCalib[i].Enabled = false;
            }
        }

        /// <summary>
        /// Filled by UCPH10_Load. Message uses it to receive DAC calibration words and, after a
        /// device-info reply, to widen the spin-box ranges.
        /// </summary>
        private NumericUpDown[] arrayNudDacCalib;

        /// <summary>
        /// Handles the worker's MessageSend event, which fires on the worker thread. Invoke runs
        /// Message on the UI thread and blocks until it returns, so the worker waits while the UI
        /// handles each reply. Any exception is discarded here, whether it comes from Message
        /// itself or from invoking on a control that is gone.
        /// </summary>
        private void _subthread_MessageSend(object sender, MessageEventArgs e)
        {
            try
            {
                MessageHandler mh = new MessageHandler(Message);
                this.Invoke(mh, e);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Prefixes the message with the current local time, then shows the same timestamped text
        /// in a modal message box. Control returns only after the user closes the box.
        /// </summary>
        private void SetCurrentStatusAndShowMessage(string message)
        {
            textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
            System.Windows.Forms.MessageBox.Show(textBoxCurrentStatus.Text);
        }

        /// <summary>
        /// Same timestamp prefix with no dialog. All reads use it, and so do a few writes whose
        /// outcome needs no confirmation.
        /// </summary>
        private void SetCurrentStatus(string message)
        {
            textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
        }

        /// <summary>
        /// Runs on the UI thread once per worker reply. The status box turns red for a nonzero
        /// errorCode and light green otherwise. The command code then picks a branch, and a code
        /// with no case changes only that colour. Read branches fill controls from
        /// commResponse.data, a list of 16-bit words taken as SHORT16_0 or USHORT16_0. Write
        /// branches report the result, mostly in a modal box, and then queue the matching read so
        /// the control shows the stored value rather than the value the user entered.
        /// </summary>
        public void Message(MessageEventArgs e)
        {
            CommResponse commResponse;

            commResponse = e.commRespose;
            ENUM_COMMAND_PH10 command = (ENUM_COMMAND_PH10)commResponse.command;
            if (commResponse.errorCode != 0)
            {
                textBoxCurrentStatus.BackColor = Color.Red;
            }
            else
            {
                textBoxCurrentStatus.BackColor = Color.LightGreen;
            }
            switch (command)
            {
                case ENUM_COMMAND_PH10.GET_MEASVALUE:
                    if (commResponse.errorCode != 0)
                    {
                        string temp = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_FAIL");
                        SetCurrentStatus(temp + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        short val;

                        // Words 0 and 1 are signed hundredths: a raw 2534 shows as 25.34, and -150
                        // shows as -1.5.
                        val = commResponse.data[0].SHORT16_0;
                        textBoxMSVTemp.Text = (((float)val) / 100d).ToString();

                        val = commResponse.data[1].SHORT16_0;
                        textBoxMSVSM.Text = (((float)val) / 100d).ToString();

                        val = commResponse.data[2].SHORT16_0;
                        // Word 2 is shown unscaled as a signed raw count.
                        textBoxPHRawAD.Text = val.ToString();

                        SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_OK") + "\t" + commResponse.errorText);
                    }
                    break;
                case ENUM_COMMAND_PH10.GET_TEMPCOMPENSATE:
                    if (commResponse.errorCode != 0)
                    {
                        string temp = Com.DrasaRen.SensorOneSet.Properties.ResourcesPH10.ResourceManager.GetString("READ_TEMP_SENSOR_FAIL");
                        SetCurrentStatus(temp + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        ushort val;

                        // The single reply word is cast to int so it has the same type that
                        // SetTempCompensateEnable later unboxes from SelectedValue.
                        val = commResponse.data[0].USHORT16_0;
                        comboBoxTempCompensate.SelectedValue = (int)val;

                        string temp = Com.DrasaRen.SensorOneSet.Properties.ResourcesPH10.ResourceManager.GetString("READ_TEMP_SENSOR_OK");
                        SetCurrentStatus(temp + "\t" + commResponse.errorText);
                    }
                    break;
                case ENUM_COMMAND_PH10.SET_TEMPCOMPENSATE:
                    if (commResponse.errorCode != 0)
                    {
                        string temp = Com.DrasaRen.SensorOneSet.Properties.ResourcesPH10.ResourceManager.GetString("WRITE_TEMP_SENSOR_FAIL");
                        string temp1 = temp + "\t" + commResponse.errorText;
                        System.Windows.Forms.MessageBox.Show(temp1);
                        SetCurrentStatus(temp1);
                    }
                    else
                    {
                        string temp = Com.DrasaRen.SensorOneSet.Properties.ResourcesPH10.ResourceManager.GetString("WRITE_TEMP_SENSOR_OK");
                        string temp1 = temp + "\t" + commResponse.errorText;
                        System.Windows.Forms.MessageBox.Show(temp1);
                        SetCurrentStatus(temp1);
                    }
                    // The stored setting is read back whether or not the write succeeded, so the
                    // combo box always ends up showing the device's value.
                    GetTempCompensateEnable();
                    break;
                case ENUM_COMMAND_PH10.GET_SENSORTYPE:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取传感器类型失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取传感器类型成功" + "\t" + commResponse.errorText);
                        // One reply word holds the sensor type code, which selects the matching
                        // comboBoxSensorType entry.
                        ushort val = commResponse.data[0].USHORT16_0;
                        comboBoxSensorType.SelectedValue = (int)val;
                    }
                    break;
                case ENUM_COMMAND_PH10.SET_SENSORTYPE:
                    if (commResponse.errorCode != 0)
                    {
                        string temp = "设置传感器类型失败" + "\t" + commResponse.errorText;
                        System.Windows.Forms.MessageBox.Show(temp);
                        SetCurrentStatus(temp);
                    }
                    else
                    {
                        string temp = "设置传感器类型成功" + "\t" + commResponse.errorText;
                        System.Windows.Forms.MessageBox.Show(temp);
                        SetCurrentStatus(temp);
                    }
                    // Re-reads the sensor type after the write, whatever the outcome.
                    GetSensorType();
                    break;
                case ENUM_COMMAND_PH10.GET_OUTPUTTYPE:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取输出类型失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取输出类型成功" + "\t" + commResponse.errorText);
                        // Kept as an int so it can be compared directly with the CONST_OUTPUTTYPE
                        // values and assigned to SelectedValue. The voltage types enable the
                        // VLOT/VHIT pair and the current types enable the ILOT/IHIT pair. The
                        // three ifs are independent, so a type that matches none of them leaves
                        // all four spin boxes as they were.
                        int val = commResponse.data[0].USHORT16_0;
                        comboBoxOutputType.SelectedValue = val;
                        //根据输出类型使能电流或电压输出设置
                        if (val == PH10DataModel.CONST_OUTPUTTYPE_U || val == PH10DataModel.CONST_OUTPUTTYPE_U_RS485)
                        {
                            this.nudVLOT.Enabled = true;
                            this.nudVHIT.Enabled = true;
                            this.nudILOT.Enabled = false;
                            this.nudIHIT.Enabled = false;
                        }
                        if (val == PH10DataModel.CONST_OUTPUTTYPE_I || val == PH10DataModel.CONST_OUTPUTTYPE_I_RS485)
                        {
                            this.nudVLOT.Enabled = false;
                            this.nudVHIT.Enabled = false;
                            this.nudILOT.Enabled = true;
                            this.nudIHIT.Enabled = true;
                        }
                        // Pure RS485 output disables all four DAC calibration spin boxes.
                        if(val == PH10DataModel.CONST_OUTPUTTYPE_RS485)
                        {
                            this.nudVLOT.Enabled = false;
                            this.nudVHIT.Enabled = false;
                            this.nudILOT.Enabled = false;
                            this.nudIHIT.Enabled = false;
                        }
                    }
                    break;
                case ENUM_COMMAND_PH10.SET_OUTPUTTYPE:
                    if (commResponse.errorCode != 0)
                    {
                        string temp = "设置输出类型失败" + "\t" + commResponse.errorText;
                        System.Windows.Forms.MessageBox.Show(temp);
                        SetCurrentStatus(temp);
                    }
                    else
                    {
                        string temp = "设置输出类型成功" + "\t" + commResponse.errorText;
                        System.Windows.Forms.MessageBox.Show(temp);
                        SetCurrentStatus(temp);
                    }
                    // Re-reading the output type also re-applies the enable rules above for the
                    // DAC spin boxes.
                    GetOutputType();
                    break;
                case ENUM_COMMAND_PH10.GET_PHRANGE:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取最大含水量失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取最大含水量成功" + "\t" + commResponse.errorText);
                        // One reply word selects the matching comboBoxMSUpperRange entry by value.
                        ushort val = commResponse.data[0].USHORT16_0;
                        comboBoxMSUpperRange.SelectedValue = (int)val;
                    }
                    break;
                case ENUM_COMMAND_PH10.SET_PHRANGE:
                    if (commResponse.errorCode != 0)
                    {
                        string temp = "设置最大含水量失败" + "\t" + commResponse.errorText;
                        System.Windows.Forms.MessageBox.Show(temp);
                        SetCurrentStatus(temp);
                    }
                    else
                    {
                        string temp = "设置最大含水量成功" + "\t" + commResponse.errorText;
                        System.Windows.Forms.MessageBox.Show(temp);
                        SetCurrentStatus(temp);
                    }
                    // Re-reads the range after the write, whatever the outcome.
                    GetMSUpperRange();
                    break;
                case ENUM_COMMAND_PH10.GET_FACTORYRAWAD:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取工厂原始AD失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取工厂原始AD成功" + "\t" + commResponse.errorText);
                        ushort val = commResponse.data[0].USHORT16_0;
                        textBoxPHRawAD.Text = val.ToString();
                    }
                    break;
                case ENUM_COMMAND_PH10.GET_ENGCALIBPH4:
                    if (commResponse.errorCode != 0)
                    {
                        string temp = Com.DrasaRen.SensorOneSet.Properties.ResourcesPH10.ResourceManager.GetString("READ_PH4_CALIBVALUE_FAIL");
                        SetCurrentStatus(temp + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        short val;

                        // The register arrives unsigned and is reinterpreted as signed, so 65531
                        // shows as -5. This mirrors SetPH4, which sends a typed -5 as 65531.
                        val = (short)commResponse.data[0].USHORT16_0;
                        textBoxCalibPH4.Text = val.ToString();
                        // A value outside FACTORY_AD_PH4_LOW..FACTORY_AD_PH4_HIGH turns yellow;
                        // both limits count as inside. An in-range value resets the colour to
                        // white, so an earlier warning does not stay.
                        if (val > PH10DataModel.FACTORY_AD_PH4_HIGH || val < PH10DataModel.FACTORY_AD_PH4_LOW)
                        {
                            textBoxCalibPH4.BackColor = Color.Yellow;
                        }
                        else
                        {
                            textBoxCalibPH4.BackColor = Color.White;
                        }
                        string temp = Com.DrasaRen.SensorOneSet.Properties.ResourcesPH10.ResourceManager.GetString("READ_PH4_CALIBVALUE_OK");
                        SetCurrentStatus(temp + "\t" + commResponse.errorText);
                    }
                    break;
                case ENUM_COMMAND_PH10.SET_ENGCALIBPH4:
                    if (commResponse.errorCode != 0)
                    {
                        string temp = Com.DrasaRen.SensorOneSet.Properties.ResourcesPH10.ResourceManager.GetString("WRITE_PH4_CALIBVALUE_FAIL");
                        string temp1 = temp + "\t" + commResponse.errorText;
                        System.Windows.Forms.MessageBox.Show(temp1);
                        SetCurrentStatus(temp1);
                    }
                    else
                    {
                        string temp = Com.DrasaRen.SensorOneSet.Properties.ResourcesPH10.ResourceManager.GetString("WRITE_PH4_CALIBVALUE_OK");
                        string temp1 = temp + "\t" + commResponse.errorText;
                        System.Windows.Forms.MessageBox.Show(temp1);
                        SetCurrentStatus(temp1);
                    }
                    // Both senders of SET_ENGCALIBPH4, SetCalibPH4 and SetPH4, end here, and each
                    // leads to a re-read of the stored pH 4 value.
                    GetCalibPH4();
                    break;
                case ENUM_COMMAND_PH10.GET_ENGCALIBPH7:
                    if (commResponse.errorCode != 0)
                    {
                        string temp = Com.DrasaRen.SensorOneSet.Properties.ResourcesPH10.ResourceManager.GetString("READ_PH7_CALIBVALUE_FAIL");
                        SetCurrentStatus(temp + "\t" + commResponse.errorText);
                    }
                    else
                    {
                            short val;

                            // Same signed reinterpretation and range warning as for pH 4, checked
                            // against the pH 7 factory limits.
                            val = (short)commResponse.data[0].USHORT16_0;
                            textBoxCalibPH7.Text = val.ToString();
                            if (val > PH10DataModel.FACTORY_AD_PH7_HIGH || val < PH10DataModel.FACTORY_AD_PH7_LOW)
                            {
                                textBoxCalibPH7.BackColor = Color.Yellow;
                            }
                            else
                            {
                                textBoxCalibPH7.BackColor = Color.White;
                            }
                            string temp = Com.DrasaRen.SensorOneSet.Properties.ResourcesPH10.ResourceManager.GetString("READ_PH7_CALIBVALUE_OK");
                            SetCurrentStatus(temp + "\t" + commResponse.errorText);
                        }
                    break;
                case ENUM_COMMAND_PH10.SET_ENGCALIBPH7:
                    if (commResponse.errorCode != 0)
                    {
                        string temp = Com.DrasaRen.SensorOneSet.Properties.ResourcesPH10.ResourceManager.GetString("WRITE_PH7_CALIBVALUE_FAIL");
                        string temp1 = temp + "\t" + commResponse.errorText;
                        System.Windows.Forms.MessageBox.Show(temp1);
                        SetCurrentStatus(temp1);
                    }
                    else
                    {
                        string temp = Com.DrasaRen.SensorOneSet.Properties.ResourcesPH10.ResourceManager.GetString("WRITE_PH7_CALIBVALUE_OK");
                        string temp1 = temp + "\t" + commResponse.errorText;
                        System.Windows.Forms.MessageBox.Show(temp1);
                        SetCurrentStatus(temp1);
                    }
                    // Re-reads the stored pH 7 value after either SetCalibPH7 or SetPH7.
                    GetCalibPH7();
                    break;
                case ENUM_COMMAND_PH10.GET_ENGCALIBPH10:
                    if (commResponse.errorCode != 0)
                    {
                        string temp = Com.DrasaRen.SensorOneSet.Properties.ResourcesPH10.ResourceManager.GetString("READ_PH10_CALIBVALUE_FAIL");
                        SetCurrentStatus(temp + "\t" + commResponse.errorText);
                    }
                    else
                    {
                            short val;

                            // Same signed reinterpretation and range warning, checked against the
                            // pH 10 factory limits.
                            val = (short)commResponse.data[0].USHORT16_0;
                            textBoxCalibPH10.Text = val.ToString();
                            if (val > PH10DataModel.FACTORY_AD_PH10_HIGH || val < PH10DataModel.FACTORY_AD_PH10_LOW)
                            {
                                textBoxCalibPH10.BackColor = Color.Yellow;
                            }
                            else
                            {
                                textBoxCalibPH10.BackColor = Color.White;
                            }
                            string temp = Com.DrasaRen.SensorOneSet.Properties.ResourcesPH10.ResourceManager.GetString("READ_PH10_CALIBVALUE_OK");
                            SetCurrentStatus(temp + "\t" + commResponse.errorText);
                        }
                    break;
                case ENUM_COMMAND_PH10.SET_ENGCALIBPH10:
                    if (commResponse.errorCode != 0)
                    {
                        string temp = Com.DrasaRen.SensorOneSet.Properties.ResourcesPH10.ResourceManager.GetString("WRITE_PH10_CALIBVALUE_FAIL");
                        string temp1 = temp + "\t" + commResponse.errorText;
                        System.Windows.Forms.MessageBox.Show(temp1);
                        SetCurrentStatus(temp1);
                    }
                    else
                    {
                        string temp = Com.DrasaRen.SensorOneSet.Properties.ResourcesPH10.ResourceManager.GetString("WRITE_PH10_CALIBVALUE_OK");
                        string temp1 = temp + "\t" + commResponse.errorText;
                        System.Windows.Forms.MessageBox.Show(temp1);
                        SetCurrentStatus(temp1);
                    }
                    // Re-reads the stored pH 10 value after either SetCalibPH10 or SetPH10.
                    GetCalibPH10();
                    break;
                case ENUM_COMMAND_PH10.GET_DEVICE_NAMEVERSION:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_FAIL") + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_OK") + "\t" + commResponse.errorText);

                        //接收完整的16位数据
                        short[] data = new short[PH10DataModel.MBR_DEVICE_NAMEVERSION_NUM];

                        // Copies every reply word. The array has MBR_DEVICE_NAMEVERSION_NUM slots,
                        // so the reply must carry no more words than that, and at least four,
                        // since words 0 to 3 are read below.
                        for (int i = 0; i < commResponse.data.Count; i++)
                        {
                            data[i] = commResponse.data[i].SHORT16_0;
                        }
                        //按照 Bin_面积测量_A2202协议第4章，构造 deviceInfo
                        string deviceInfo;
                        short productSeries; //产品型号
                        short productNumber;   //产品子型号
                        short hwVersion;
                        short swVersion;

                        productSeries = data[0];
                        productNumber = data[1];
                        hwVersion = data[2];
                        swVersion = data[3];

                        // Only a matching product series together with sub-type 10 gives the
                        // CONST_DEVICE_PH10 name. Anything else shows the unknown-device resource
                        // text, and the version numbers are still appended.
                        if (productSeries == (short)PH10DataModel.MODULEINFO_PRODUCT_SERIES)
                        {
                            switch ((ushort)productNumber)
                            {
                                case PH10DataModel.MODULEINFO_PRODUCT_NUMBER: deviceInfo = Com.DrasaRen.SensorOneSet.Common.Constant.CONST_DEVICE_PH10; break;
                                default: deviceInfo = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE"); break;
                            }
                        }
                        else
                        {
                            deviceInfo = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
                        }

                        deviceInfo = deviceInfo + " ";

                        deviceInfo = deviceInfo + "Ver";

                        // Each version word puts its high byte before the dot and its low byte
                        // after it: 258 (0x0102) gives 1.2. With hardware word 258 and software
                        // word 515 the box shows the device name followed by " Ver1.2 2.3".
                        string ver = string.Format("{0}.{1}", data[2] / 256, data[2] % 256);
                        deviceInfo = deviceInfo + ver;

                        deviceInfo = deviceInfo + " ";

                        ver = string.Format("{0}.{1}", data[3] / 256, data[3] % 256);
                        deviceInfo = deviceInfo + ver;

                        // After a device-info reply, all four DAC spin boxes accept 0..4095 in
                        // steps of 4, replacing the 0..1023 maximum set in InitializeComponent.
                        for (int i = 0; i < this.arrayNudDacCalib.Length; i++)
                        {
                            NumericUpDown nudDacCalib = this.arrayNudDacCalib[i];
                            nudDacCalib.Maximum = 4095;
                            nudDacCalib.Increment = 4;
                        }

                        //显示型号和版本
                        textBoxDeviceInfo.Text = deviceInfo;
                    }
                    break;
                case ENUM_COMMAND_PH10.GET_MODINFO:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_GET_MODINFO_FAIL") + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_GET_MODINFO_OK") + "\t" + commResponse.errorText);

                        //接收完整的16位数据
                        short[] data = new short[PH10DataModel.MBR_D_MODINFO_NUM+1];

                        // The array has one slot more than MBR_D_MODINFO_NUM. Only words 0 to 3
                        // are read below, so the reply must fit that size.
                        for (int i = 0; i < commResponse.data.Count; i++)
                        {
                            data[i] = commResponse.data[i].SHORT16_0;
                        }
                        //按照 SMV_Analyzer_PH8002协议第4章，构造 deviceInfo
                        string deviceInfo;
                        // Word 0 is shown as it is. Word 1 is split into its high byte and low
                        // byte: words 7 and 1029 give "7-4-5". Word 2 splits the same way around a
                        // colon: 2334 gives "9:30". SetModInfo packs the words with the matching
                        // multiply by 256.
                        deviceInfo = string.Format("{0}-{1}-{2}", data[0], data[1] / 256, data[1] % 256);
                        textBoxDeviceManuDate.Text = deviceInfo;

                        deviceInfo = string.Format("{0}:{1}", data[2] / 256, data[2] % 256);
                        textBoxDeviceManuTime.Text = deviceInfo;

                        textBoxDeviceSerNo.Text = ((ushort)data[3]).ToString();
                    }
                    break;
                // Success and failure both raise a modal box through
                // SetCurrentStatusAndShowMessage, and the stored info is then read back.
                case ENUM_COMMAND_PH10.SET_MODINFO:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_SET_MODINFO_FAIL") + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_SET_MODINFO_OK") + "\t" + commResponse.errorText);
                    }
                    //执行完设置操作之后，要获取返回的数据
                    GetModInfo();
                    break;
                case ENUM_COMMAND_PH10.GET_USART:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_GET_USART_FAIL") + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_GET_USART_OK") + "\t" + commResponse.errorText);
                        //接收完整的16位数据
                        short[] data = new short[PH10DataModel.MBR_USART_NUM + 1];

                        // Word order is address, baud rate, protocol, parity, data bits, stop
                        // bits, response delay and active output interval. buttonSetUsart_Click
                        // writes the same order, and each combo box is selected by its integer
                        // code.
                        for (int i = 0; i < commResponse.data.Count; i++)
                        {
                            data[i] = commResponse.data[i].SHORT16_0;
                        }
                        textBoxUsartAddress.Text = data[0].ToString();
                        comboBoxUsartBaudrate.SelectedValue = (int)data[1];
                        comboBoxUsartProtocol.SelectedValue = (int)data[2];
                        comboBoxUsartParity.SelectedValue = (int)data[3];
                        comboBoxUsartDataBits.SelectedValue = (int)data[4];
                        comboBoxUsartStopBits.SelectedValue = (int)data[5];
                        textBoxUsartResponseDelay.Text = data[6].ToString();
                        textBoxUsartActiveOutputInterval.Text = data[7].ToString();
                    }
                    break;
                // Both outcomes raise a modal box, and the serial settings are then read back so
                // the fields show what the device stores.
                case ENUM_COMMAND_PH10.SET_USART:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_SET_USART_FAIL") + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_SET_USART_OK") + "\t" + commResponse.errorText);
                    }
                    //执行完设置操作之后，要获取返回的数据
                    GetUsart();
                    break;
                case ENUM_COMMAND_PH10.SET_DEBUGENABLE_PASSWORD:
                    if (commResponse.errorCode != 0)
                    {
                        string str = "设置解锁失败" + "\t" + commResponse.errorText;
                        SetCurrentStatus(str);
                    }
                    else
                    {
                        string str = "设置解锁成功" + "\t" + commResponse.errorText;
                        SetCurrentStatus(str);
                    }
                    // The unlock reply, success or not, starts a full RefreshDeviceParams.
                    // buttonStartComm_Click queues both the unlock and a refresh, so a start that
                    // gets this reply produces two rounds of reads.
                    RefreshDeviceParams();
                    break;
                case ENUM_COMMAND_PH10.GET_DACCALIB:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取输出校准数据失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取输出校准数据成功" + "\t" + commResponse.errorText);
                        //按照协议第4章，构造数据
                        ushort[] val = new ushort[PH10DataModel.MBR_DACCALIBIDX_NUM];
                        this.IsSpinProcessed = false;
                        try
                        {
                            for (int i = 0; i < commResponse.data.Count; i++)
                            {
                                // Reply word i goes to arrayNudDacCalib[i], in VLOT, VHIT, ILOT,
                                // IHIT order. Setting Value raises ValueChanged when the number
                                // changes. That handler writes the value back to the device only if
                                // IsSpinProcessed is true at that moment.
                                arrayNudDacCalib[i].Value = commResponse.data[i].USHORT16_0;
                            }
                        }
                        finally
                        {
                            // Reopens the gate, so the next spin step is sent.
                            this.IsSpinProcessed = true;
                        }
                    }

                    break;
                // Only a successful write reopens the IsSpinProcessed gate. After a failure the
                // gate stays closed until a successful GET_DACCALIB reply reopens it. The
                // read-back is queued either way.
                case ENUM_COMMAND_PH10.SET_DACCALIB:
                    if (commResponse.errorCode != 0)
                    {
                        string temp = "设置输出校准数据失败" + "\t" + commResponse.errorText;
                        System.Windows.Forms.MessageBox.Show(temp);
                        SetCurrentStatus(temp);
                    }
                    else
                    {
                        string temp = "设置输出校准数据成功" + "\t" + commResponse.errorText;
                        SetCurrentStatus(temp);
                        this.IsSpinProcessed = true;
                    }
                    GetDacCalib();
                    break;
                case ENUM_COMMAND_PH10.GET_DACMODE:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取DAC输出模式失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取DAC输出模式成功" + "\t" + commResponse.errorText);
                        //按照协议第4章，构造数据
                        IList<DataUnion> list = commResponse.data;
                        ushort val = list[0].USHORT16_0;

                        // MAX and MIN each light their own button green. Any other mode code,
                        // NORMAL included, lights the normal button.
                        if (val == PH10DataModel.CONST_DACMODE_MAX)
                        {
                            this.buttonDacModeMax.BackColor = Color.Green;
                            this.buttonDacModeMin.BackColor = Color.Gray;
                            this.buttonDacModeNormal.BackColor = Color.Gray;
                        }
                        else if (val == PH10DataModel.CONST_DACMODE_MIN)
                        {
                            this.buttonDacModeMax.BackColor = Color.Gray;
                            this.buttonDacModeMin.BackColor = Color.Green;
                            this.buttonDacModeNormal.BackColor = Color.Gray;
                        }
                        else        //正常模式
                        {
                            this.buttonDacModeMax.BackColor = Color.Gray;
                            this.buttonDacModeMin.BackColor = Color.Gray;
                            this.buttonDacModeNormal.BackColor = Color.Green;
                        }
                    }

                    break;
                case ENUM_COMMAND_PH10.SET_DACMODE:
                    if (commResponse.errorCode != 0)
                    {
                        string temp = "设置DAC输出模式失败" + "\t" + commResponse.errorText;
                        System.Windows.Forms.MessageBox.Show(temp);
                        SetCurrentStatus(temp);
                    }
                    else
                    {
                        string temp = "设置DAC输出模式成功" + "\t" + commResponse.errorText;
                        SetCurrentStatus(temp);
                    }
                    // The mode is re-read, so the highlighted button follows the device's reply
                    // rather than the click.
                    GetDacMode();
                    break;
            }
        }

        /// <summary>
        /// Turns the numeric link settings into display names. For each setting it scans the
        /// matching Constant list for the DataItem whose value equals it. If nothing matches, the
        /// loop ends on the last entry and that entry's name is shown. The names are then formatted
        /// with the INFO_DEVICE_COMM_INFO pattern in the order address, protocol, port, baud rate,
        /// data bits, parity, stop bits.
        /// </summary>
        private void setCommParams()
        {
            // The Modbus address is cast to byte, so a value above 255 keeps only its low 8 bits:
            // 300 becomes 44.
            byte adrValue = (byte)deviceCommParams.modbusAddress;
            string commPort = deviceCommParams.commPort;
            DataItem d = null;
            for (int i = 0; i < Com.DrasaRen.SensorOneSet.Common.Constant.commBaudrate.Count; i++)
            {
                d = (DataItem)Com.DrasaRen.SensorOneSet.Common.Constant.commBaudrate[i];
                if (d.value == deviceCommParams.commBaudrate)
                {
                    break;
                }
            }
            string commBaudrate = d.name;

            for (int i = 0; i < Com.DrasaRen.SensorOneSet.Common.Constant.commProtocol.Count; i++)
            {
                d = (DataItem)Com.DrasaRen.SensorOneSet.Common.Constant.commProtocol[i];
                if (d.value == deviceCommParams.commProtocol)
                {
                    break;
                }
            }
            string commProtocol = d.name;


            for (int i = 0; i < Com.DrasaRen.SensorOneSet.Common.Constant.commDatabits.Count; i++)
            {
                d = (DataItem)Com.DrasaRen.SensorOneSet.Common.Constant.commDatabits[i];
                if (d.value == deviceCommParams.commDatabits)
                {
                    break;
                }
            }
            string commDatabits = d.name;

            for (int i = 0; i < Com.DrasaRen.SensorOneSet.Common.Constant.commParity.Count; i++)
            {
                d = (DataItem)Com.DrasaRen.SensorOneSet.Common.Constant.commParity[i];
                if (d.value == (int)deviceCommParams.commParity)
                {
                    break;
                }
            }
            string commParity = d.name;

            for (int i = 0; i < Com.DrasaRen.SensorOneSet.Common.Constant.commStopbits.Count; i++)
            {
                d = (DataItem)Com.DrasaRen.SensorOneSet.Common.Constant.commStopbits[i];
                if (d.value == (int)deviceCommParams.commStopbits)
                {
                    break;
                }
            }
            string commStopbits = d.name;

            string temp = string.Format(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_DEVICE_COMM_INFO"), adrValue, commProtocol, commPort, commBaudrate, commDatabits, commParity, commStopbits);
            textBoxCommParams.Text = temp;
        }

        /// <summary>
        /// The click handler checks IsRunning first, so no request is queued on a null service
        /// while communication is stopped.
        /// </summary>
        private void buttonGetDeviceInfo_Click(object sender, EventArgs e)
        {
            if (this.IsRunning() == false)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.GetDeviceInfo();
        }

        /// <summary>
        /// A request with a command code and no data words; the GET_DEVICE_NAMEVERSION branch of
        /// Message fills textBoxDeviceInfo from the reply.
        /// </summary>
        private void GetDeviceInfo()
        {
            CommRequest commRequestModel = new CommRequest();
            commRequestModel.command = (ushort) ENUM_COMMAND_PH10.GET_DEVICE_NAMEVERSION;

            commService.AddUserRequest(commRequestModel);
        }

        private void buttonGetModInfo_Click(object sender, EventArgs e)
        {
            if (this.IsRunning() == false)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.GetModInfo();
        }

        /// <summary>
        /// A request with no data words; the GET_MODINFO branch fills the manufacturing date, time
        /// and serial boxes.
        /// </summary>
        private void GetModInfo()
        {
            CommRequest commRequestModel = new CommRequest();
            commRequestModel.command = (ushort)ENUM_COMMAND_PH10.GET_MODINFO;

            commService.AddUserRequest(commRequestModel);
        }

        private void buttonGetUsart_Click(object sender, EventArgs e)
        {
            if (this.IsRunning() == false)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.GetUsart();
        }

        /// <summary>
        /// A request with no data words; the GET_USART branch fills the address, the five combo
        /// boxes and the two timing fields.
        /// </summary>
        private void GetUsart()
        {
            CommRequest commRequestModel = new CommRequest();
            commRequestModel.command = (ushort)ENUM_COMMAND_PH10.GET_USART;

            commService.AddUserRequest(commRequestModel);
        }

        /// <summary>
        /// Builds the eight-word SET_USART payload in the order the GET_USART branch reads it back.
        /// The address, response delay and output interval must parse as ushort, and the last two
        /// must be at most 250. Any failure shows a message and returns, so a partly built request
        /// is dropped and never queued.
        /// </summary>
        private void buttonSetUsart_Click(object sender, EventArgs e)
        {
            if (this.IsRunning() == false)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest commRequestModel = new CommRequest();
            commRequestModel.command = (ushort)ENUM_COMMAND_PH10.SET_USART;
            IList<DataUnion> data = commRequestModel.data;

            ushort val;
            try
            {
                // ushort.Parse rejects negatives, values above 65535 and non-digits, and the
                // caught exception becomes an input-error message.
                val = ushort.Parse(textBoxUsartAddress.Text.Trim());
            }
            catch (System.Exception)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            DataUnion d = new DataUnion();
            d.USHORT16_0 = val;
            data.Add(d);

            if (comboBoxUsartBaudrate.SelectedValue == null || comboBoxUsartProtocol.SelectedValue == null || comboBoxUsartParity.SelectedValue == null || comboBoxUsartDataBits.SelectedValue == null || comboBoxUsartStopBits.SelectedValue == null)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            // SelectedValue holds a boxed int, so it is unboxed to int before narrowing to ushort.
            // Unboxing it straight to ushort would throw.
            val = (ushort)(int)comboBoxUsartBaudrate.SelectedValue;
            d = new DataUnion();
            d.USHORT16_0 = val;
            data.Add(d);

            val = (ushort)(int)comboBoxUsartProtocol.SelectedValue;
            d = new DataUnion();
            d.USHORT16_0 = val;
            data.Add(d);

            
            // Parity comes before data bits here, matching words 3 and 4 on the read side.
            val = (ushort)(int)comboBoxUsartParity.SelectedValue;
            d = new DataUnion();
            d.USHORT16_0 = val;
            data.Add(d);

            val = (ushort)(int)comboBoxUsartDataBits.SelectedValue;
            d = new DataUnion();
            d.USHORT16_0 = val;
            data.Add(d);

            val = (ushort)(int)comboBoxUsartStopBits.SelectedValue;
            d = new DataUnion();
            d.USHORT16_0 = val;
            data.Add(d);

            try
            {
                val = ushort.Parse(textBoxUsartResponseDelay.Text.Trim());
                // A delay above 250 is refused with its own message; 250 itself is accepted.
                if (val > 250)
                {
                    MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("VALIDATE_RESPONSEDELAY"));
                    return;
                }
            }
            catch (System.Exception)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            d = new DataUnion();
            d.USHORT16_0 = val;
            data.Add(d);

            try
            {
                val = ushort.Parse(textBoxUsartActiveOutputInterval.Text.Trim());
                if (val > 250)
                {
                    MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("VALIDATE_ACTIVEOUTPUTINTERVAL"));
                    return;
                }
            }
            catch (System.Exception)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            d = new DataUnion();
            d.USHORT16_0 = val;
            data.Add(d);

            // Reached only after all eight words were added and every check passed.
            commService.AddUserRequest(commRequestModel);
        }

        private void buttonFillModInfo_Click(object sender, EventArgs e)
        {
            FillModInfo();
        }

        /**
         *  Fills in the current date and time and increments the serial number (default 1068).
         */
        private void FillModInfo()
        {
            DateTime now = System.DateTime.Now;
            // Date and time are written without zero padding, so 9:05 becomes "9:5". SetModInfo
            // parses that back to the same two numbers.
            this.textBoxDeviceManuDate.Text = string.Format("{0}-{1}-{2}", now.Year, now.Month, now.Day);
            this.textBoxDeviceManuTime.Text = string.Format("{0}:{1}", now.Hour, now.Minute);

            // An empty serial box is seeded with 1068 and then incremented like any other value,
            // giving 1069.
            string sn = this.textBoxDeviceSerNo.Text.Trim();
            if (sn.Equals(""))
            {
                this.textBoxDeviceSerNo.Text = sn = "1068";
            }
            try
            {
                // Parsing as ushort accepts 0..65535, but the increment is done in int, so 65535
                // becomes 65536. Text that does not parse, including 65536 on the next press,
                // resets the box to 1068 with no increment.
                int nSn = ushort.Parse(sn);
                nSn++;
                this.textBoxDeviceSerNo.Text = nSn.ToString();
            }
            catch (System.Exception)
            {
                this.textBoxDeviceSerNo.Text = sn = "1068";
            }
        }

        private void buttonSetModInfo_Click(object sender, EventArgs e)
        {
            SetModInfo();
        }

        /// <summary>
        /// Parses the date as three dash-separated numbers and the time as two colon-separated
        /// numbers. It then packs four words: year, month*256+day, hour*256+minute, and the serial
        /// number. The GET_MODINFO branch splits the second and third words back by dividing by
        /// 256.
        /// </summary>
        private void SetModInfo()
        {
            if (this.IsRunning() == false)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest commRequestModel = new CommRequest();
            commRequestModel.command = (ushort)ENUM_COMMAND_PH10.SET_MODINFO;
            IList<DataUnion> data = commRequestModel.data;

            ushort year, month, day, hour, minute, sn;
            string temp = this.textBoxDeviceManuDate.Text.Trim();
            string[] date = temp.Split('-');
            year = ushort.Parse(date[0]);
            month = ushort.Parse(date[1]);
            day = ushort.Parse(date[2]);
            temp = this.textBoxDeviceManuTime.Text.Trim();
            string[] time = temp.Split(':');
            hour = ushort.Parse(time[0]);
            minute = ushort.Parse(time[1]);
            sn = ushort.Parse(this.textBoxDeviceSerNo.Text.Trim());


            //构造数据域Data
            DataUnion datatemp;

            datatemp = new DataUnion();
            datatemp.USHORT16_0 = year;
            data.Add(datatemp);

            datatemp = new DataUnion();
            datatemp.USHORT16_0 = (ushort)(month * 256 + day);
            data.Add(datatemp);

            datatemp = new DataUnion();
            // For hour 9 and minute 30 this word is 2304+30 = 2334. Each part must stay below 256,
            // or it would spill into the other byte.
            datatemp.USHORT16_0 = (ushort)(hour * 256 + minute);
            data.Add(datatemp);

            datatemp = new DataUnion();
            datatemp.USHORT16_0 = sn;
            data.Add(datatemp);

            commService.AddUserRequest(commRequestModel);
        }

        /// <summary>
        /// Runs the same guarded full refresh as buttonRefreshAllParams_Click.
        /// </summary>
        private void buttonGetChnlParams_Click(object sender, EventArgs e)
        {
            if (this.IsRunning() == false)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.RefreshDeviceParams();
        }

        /// <summary>
        /// Asks the worker to stop, then restores the idle button and progress-bar state and drops
        /// both the parameters and the service reference. Afterwards IsRunning is false, and the
        /// next start builds a new service. When nothing is running, only the UI is reset.
        /// </summary>
        public void Stop()
        {
            if (this.commService != null)
            {
                this.commService.RequestStop();
            }
            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            this.deviceCommParams = null;
            progressBar.Style = ProgressBarStyle.Blocks;
            this.commService = null;
        }

        /// <summary>
        /// Reports only whether a service object exists; it does not look at the state of the
        /// worker thread.
        /// </summary>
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

        private Control GetFocusedControl()
        {
            Control focusedControl = null;
            // To get hold of the focused control:
            IntPtr focusedHandle = GetFocus();
            if (focusedHandle != IntPtr.Zero)
                // Note that if the focused Control is not a .Net control, then this will return null.
                focusedControl = Control.FromHandle(focusedHandle);

            return focusedControl;
        }

        private void buttonGetMSV_Click(object sender, EventArgs e)
        {
            if (this.IsRunning() == false)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.GetMSV();
        }

        /// <summary>
        /// Fills the temperature, measured-value and raw AD boxes through the GET_MEASVALUE branch.
        /// Unlike the reads queued with AddUserRequest, it is queued with AddCommonRequest.
        /// </summary>
        private void GetMSV()
        {
            CommRequest commRequestModel = new CommRequest();

            commRequestModel.command = (ushort)ENUM_COMMAND_PH10.GET_MEASVALUE;

            commService.AddCommonRequest(commRequestModel);
        }

        private void GetFactoryRawAD()
        {
            CommRequest commRequestModel = new CommRequest();

            commRequestModel.command = (ushort)ENUM_COMMAND_PH10.GET_FACTORYRAWAD;

            commService.AddCommonRequest(commRequestModel);
        }

        private void buttonRefreshAllParams_Click(object sender, EventArgs e)
        {
            if (this.IsRunning() == false)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.RefreshDeviceParams();
        }

        private void buttonUnlock_Click(object sender, EventArgs e)
        {
            if (this.IsRunning() == false)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.SetDebugEnablePassword();
        }

        /// <summary>
        /// Sends the two PH10DataModel unlock words in order, and the reply branch then refreshes
        /// all device parameters. buttonStartComm_Click queues this request before its first
        /// refresh.
        /// </summary>
        private void SetDebugEnablePassword()
        {
            CommRequest commRequestModel = new CommRequest();
            commRequestModel.command = (ushort)ENUM_COMMAND_PH10.SET_DEBUGENABLE_PASSWORD;
            IList<DataUnion> data = commRequestModel.data;

            DataUnion datatemp;
            datatemp = new DataUnion();
            datatemp.USHORT16_0 = PH10DataModel.DEBUGENABLE_PASSWORD1;
            data.Add(datatemp);

            datatemp = new DataUnion();
            datatemp.USHORT16_0 = PH10DataModel.DEBUGENABLE_PASSWORD2;
            data.Add(datatemp);

            commService.AddUserRequest(commRequestModel);
        }

        private void buttonGetCalibPH4_Click(object sender, EventArgs e)
        {
            if (this.IsRunning() == false)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetCalibPH4();
        }

        /// <summary>
        /// The reply shows the stored pH 4 value in textBoxCalibPH4 and turns it yellow when it is
        /// outside the factory AD limits.
        /// </summary>
        private void GetCalibPH4()
        {
            CommRequest commRequestModel = new CommRequest();

            commRequestModel.command = (ushort)ENUM_COMMAND_PH10.GET_ENGCALIBPH4;

            commService.AddUserRequest(commRequestModel);
        }

        private void buttonSetCalibPH4_Click(object sender, EventArgs e)
        {
            SetCalibPH4();
        }

        /// <summary>
        /// SetPH4 sends the number typed in textBoxCalibPH4. This method instead sends the fixed
        /// word 0xFFFF as the pH 4 calibration value, and its reply leads to a re-read of the
        /// stored value.
        /// </summary>
        private void SetCalibPH4()
        {
            if (this.IsRunning() == false)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest commRequestModel = new CommRequest();
            commRequestModel.command = (ushort)ENUM_COMMAND_PH10.SET_ENGCALIBPH4;
            IList<DataUnion> data = commRequestModel.data; //"65535"

            DataUnion datatemp;
            datatemp = new DataUnion();
            datatemp.USHORT16_0 = 0xFFFF;
            data.Add(datatemp);

            commService.AddUserRequest(commRequestModel);
        }
                
        private void buttonGetCalibPH7_Click(object sender, EventArgs e)
        {
            if (this.IsRunning() == false)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetCalibPH7();
        }

        /// <summary>
        /// The reply fills textBoxCalibPH7 and checks it against the pH 7 factory limits.
        /// </summary>
        private void GetCalibPH7()
        {
            CommRequest commRequestModel = new CommRequest();

            commRequestModel.command = (ushort)ENUM_COMMAND_PH10.GET_ENGCALIBPH7;

            commService.AddUserRequest(commRequestModel);
        }

        private void buttonSetCalibPH7_Click(object sender, EventArgs e)
        {
            SetCalibPH7();
        }

        /// <summary>
        /// Sends the fixed word 0xFFFF for pH 7, in contrast to SetPH7, which sends the typed
        /// number.
        /// </summary>
        private void SetCalibPH7()
        {
            if (this.IsRunning() == false)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest commRequestModel = new CommRequest();
            commRequestModel.command = (ushort)ENUM_COMMAND_PH10.SET_ENGCALIBPH7;
            IList<DataUnion> data = commRequestModel.data; //"65535"

            DataUnion datatemp;
            datatemp = new DataUnion();
            datatemp.USHORT16_0 = 0xFFFF;
            data.Add(datatemp);

            commService.AddUserRequest(commRequestModel);
        }

        /// <summary>
        /// The reply fills textBoxCalibPH10 and checks it against the pH 10 factory limits.
        /// </summary>
        private void GetCalibPH10()
        {
            CommRequest commRequestModel = new CommRequest();

            commRequestModel.command = (ushort)ENUM_COMMAND_PH10.GET_ENGCALIBPH10;

            commService.AddUserRequest(commRequestModel);
        }

        private void buttonGetCalibPH10_Click(object sender, EventArgs e)
        {
            if (this.IsRunning() == false)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetCalibPH10();
        }
                
        private void buttonSetCalibPH10_Click(object sender, EventArgs e)
        {
            SetCalibPH10();
        }

        /// <summary>
        /// Sends the fixed word 0xFFFF for pH 10, in contrast to SetPH10, which sends the typed
        /// number.
        /// </summary>
        private void SetCalibPH10()
        {
            if (this.IsRunning() == false)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest commRequestModel = new CommRequest();
            commRequestModel.command = (ushort)ENUM_COMMAND_PH10.SET_ENGCALIBPH10;
            IList<DataUnion> data = commRequestModel.data; //"65535"

            DataUnion datatemp;
            datatemp = new DataUnion();
            datatemp.USHORT16_0 = 0xFFFF;
            data.Add(datatemp);

            commService.AddUserRequest(commRequestModel);
        }

        private void buttonGetSensorType_Click(object sender, EventArgs e)
        {
            if (this.IsRunning() == false)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetSensorType();
        }

        /// <summary>
        /// The reply selects the matching sensor-type entry by value.
        /// </summary>
        private void GetSensorType()
        {
            CommRequest commRequestModel = new CommRequest();

            commRequestModel.command = (ushort)ENUM_COMMAND_PH10.GET_SENSORTYPE;

            commService.AddUserRequest(commRequestModel);
        }
        
        private void buttonSetSensorType_Click(object sender, EventArgs e)
        {
            SetSensorType();
        }

        /// <summary>
        /// Sends the selected sensor-type code as one word. An entry must be selected, because the
        /// boxed int is unboxed directly.
        /// </summary>
        private void SetSensorType()
        {
            if (this.IsRunning() == false)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest commRequestModel = new CommRequest();
            commRequestModel.command = (ushort)ENUM_COMMAND_PH10.SET_SENSORTYPE;
            IList<DataUnion> data = commRequestModel.data;

            DataUnion datatemp;
            if (comboBoxSensorType.SelectedValue == null)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            datatemp = new DataUnion();
            datatemp.USHORT16_0 = (ushort)(int)comboBoxSensorType.SelectedValue;
            data.Add(datatemp);

            commService.AddUserRequest(commRequestModel);
        }
        

        private void buttonGetOutputType_Click(object sender, EventArgs e)
        {
            if (this.IsRunning() == false)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetOutputType();
        }

        /// <summary>
        /// The reply selects the output type and enables the matching pair of DAC calibration spin
        /// boxes.
        /// </summary>
        private void GetOutputType()
        {
            CommRequest commRequestModel = new CommRequest();

            commRequestModel.command = (ushort)ENUM_COMMAND_PH10.GET_OUTPUTTYPE;

            commService.AddUserRequest(commRequestModel);
        }

        private void buttonSetOutputType_Click(object sender, EventArgs e)
        {
            SetOutputType();
        }

        /// <summary>
        /// Sends the selected output-type code as one word. The reply re-reads it, which also
        /// updates which DAC spin boxes are editable.
        /// </summary>
        private void SetOutputType()
        {
            if (this.IsRunning() == false)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest commRequestModel = new CommRequest();
            commRequestModel.command = (ushort)ENUM_COMMAND_PH10.SET_OUTPUTTYPE;
            IList<DataUnion> data = commRequestModel.data;

            DataUnion datatemp;
            if (comboBoxOutputType.SelectedValue == null)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            datatemp = new DataUnion();
            datatemp.USHORT16_0 = (ushort)(int)comboBoxOutputType.SelectedValue;
            data.Add(datatemp);

            commService.AddUserRequest(commRequestModel);
        }


        private void buttonGetMSUpperRange_Click(object sender, EventArgs e)
        {
            if (this.IsRunning() == false)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetMSUpperRange();
        }

        /// <summary>
        /// The reply selects the matching range entry by value.
        /// </summary>
        private void GetMSUpperRange()
        {
            CommRequest commRequestModel = new CommRequest();

            commRequestModel.command = (ushort)ENUM_COMMAND_PH10.GET_PHRANGE;

            commService.AddUserRequest(commRequestModel);
        }

        private void buttonSetMSUpperRange_Click(object sender, EventArgs e)
        {
            SetMSUpperRange();
        }

        /// <summary>
        /// Sends the selected range code as one word and re-reads it after the reply.
        /// </summary>
        private void SetMSUpperRange()
        {
            if (this.IsRunning() == false)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest commRequestModel = new CommRequest();
            commRequestModel.command = (ushort)ENUM_COMMAND_PH10.SET_PHRANGE;
            IList<DataUnion> data = commRequestModel.data;

            DataUnion datatemp;
            if (comboBoxMSUpperRange.SelectedValue == null)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            datatemp = new DataUnion();
            datatemp.USHORT16_0 = (ushort)(int)comboBoxMSUpperRange.SelectedValue;
            data.Add(datatemp);

            commService.AddUserRequest(commRequestModel);
        }

        /// <summary>
        /// Queues the three factory writes back to back without waiting for any reply. Each write
        /// checks IsRunning on its own, so while stopped the not-started message appears three
        /// times. Each reply branch queues its own read-back.
        /// </summary>
        private void buttonSetAll1_Click(object sender, EventArgs e)
        {

            SetSensorType();
            SetOutputType();
            SetMSUpperRange();
        }

        private void UCPH10_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// A spin-box change writes one DAC calibration register. The IsSpinProcessed flag lets one
        /// write through and then closes, so later steps made before the device replies are neither
        /// sent nor queued. The box keeps showing the newer value until the read-back replaces it.
        /// Values stay within 0..1023, or 0..4095 after a device-info reply, so the ushort cast
        /// never loses bits.
        /// </summary>
        private void nudVLOT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort sValue = (ushort)nudVLOT.Value;
                SetDacCalib(PH10DataModel.MBR_DACCALIBIDX_VLOT, sValue);
                IsSpinProcessed = false;
            }
        }

        /// <summary>
        /// Same gate as nudVLOT_ValueChanged, writing the VHIT register.
        /// </summary>
        private void nudVHIT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort sValue = (ushort)nudVHIT.Value;
                SetDacCalib(PH10DataModel.MBR_DACCALIBIDX_VHIT, sValue);
                IsSpinProcessed = false;
            }
        }

        /// <summary>
        /// Same gate, writing the ILOT register.
        /// </summary>
        private void nudILOT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort sValue = (ushort)nudILOT.Value;
                SetDacCalib(PH10DataModel.MBR_DACCALIBIDX_ILOT, sValue);
                IsSpinProcessed = false;
            }
        }

        /// <summary>
        /// Same gate, writing the IHIT register.
        /// </summary>
        private void nudIHIT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort sValue = (ushort)nudIHIT.Value;
                SetDacCalib(PH10DataModel.MBR_DACCALIBIDX_IHIT, sValue);
                IsSpinProcessed = false;
            }
        }

        /// <summary>
        /// Writes a single word and picks the register through startReference, not through the
        /// payload. The SET_DACCALIB reply reopens the gate on success and always re-reads all four
        /// values.
        /// </summary>
        private void SetDacCalib(ushort dacCalibRegister, ushort value)
        {
            if (this.IsRunning() == false)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest commRequestModel = new CommRequest();
            commRequestModel.command = (ushort)ENUM_COMMAND_PH10.SET_DACCALIB;
            commRequestModel.startReference = dacCalibRegister;
            IList<DataUnion> data = commRequestModel.data;
            DataUnion datatemp;
            datatemp = new DataUnion();
            datatemp.USHORT16_0 = (ushort)(value);
            data.Add(datatemp);

            commService.AddUserRequest(commRequestModel);
        }

        private void buttonGetDacCalib(object sender, EventArgs e)
        {
            if (this.IsRunning() == false)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetDacCalib();
        }

        /// <summary>
        /// Reads all four DAC calibration words. The reply fills the spin boxes in array order and
        /// reopens the spin gate.
        /// </summary>
        private void GetDacCalib()
        {
            CommRequest commRequestModel = new CommRequest();

            commRequestModel.command = (ushort)ENUM_COMMAND_PH10.GET_DACCALIB;

            commService.AddUserRequest(commRequestModel);
        }

        private void buttonDacModeMax_Click(object sender, EventArgs e)
        {
            if (this.IsRunning() == false)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            SetDacMode(PH10DataModel.CONST_DACMODE_MAX);
        }

        private void buttonDacModeMin_Click(object sender, EventArgs e)
        {
            if (this.IsRunning() == false)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            SetDacMode(PH10DataModel.CONST_DACMODE_MIN);
        }

        private void buttonDacModeNormal_Click(object sender, EventArgs e)
        {
            if (this.IsRunning() == false)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            SetDacMode(PH10DataModel.CONST_DACMODE_NORMAL);
        }

        /// <summary>
        /// Sends one of the CONST_DACMODE codes as a single word. The reply re-reads the mode, so
        /// the highlighted button shows the device's state.
        /// </summary>
        private void SetDacMode(ushort dacMode)
        {
            CommRequest commRequestModel = new CommRequest();
            commRequestModel.command = (ushort)ENUM_COMMAND_PH10.SET_DACMODE;
            IList<DataUnion> data = commRequestModel.data;
            DataUnion datatemp;
            datatemp = new DataUnion();
            datatemp.USHORT16_0 = dacMode;
            data.Add(datatemp);

            commService.AddUserRequest(commRequestModel);
        }

        /// <summary>
        /// The reply lights exactly one of the three DAC mode buttons green and the other two gray.
        /// </summary>
        private void GetDacMode()
        {
            CommRequest commRequestModel = new CommRequest();

            commRequestModel.command = (ushort)ENUM_COMMAND_PH10.GET_DACMODE;

            commService.AddUserRequest(commRequestModel);
        }

        private void buttonGetTempCompensateEnable_Click(object sender, EventArgs e)
        {
            if (this.IsRunning() == false)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetTempCompensateEnable();
        }

        /// <summary>
        /// The reply selects the temperature-compensation entry by value.
        /// </summary>
        private void GetTempCompensateEnable()
        {
            CommRequest commRequestModel = new CommRequest();

            commRequestModel.command = (ushort)ENUM_COMMAND_PH10.GET_TEMPCOMPENSATE;

            commService.AddUserRequest(commRequestModel);
        }

        private void buttonSetTempCompensateEnable_Click(object sender, EventArgs e)
        {
            SetTempCompensateEnable();
        }

        /// <summary>
        /// Sends the selected temperature-compensation code as one word. A modal box reports the
        /// result, then the value is re-read.
        /// </summary>
        private void SetTempCompensateEnable()
        {
            if (this.IsRunning() == false)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest commRequestModel = new CommRequest();
            commRequestModel.command = (ushort)ENUM_COMMAND_PH10.SET_TEMPCOMPENSATE;
            IList<DataUnion> data = commRequestModel.data;

            DataUnion datatemp;
            if (comboBoxTempCompensate.SelectedValue == null)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            datatemp = new DataUnion();
            datatemp.USHORT16_0 = (ushort)(int)comboBoxTempCompensate.SelectedValue;
            data.Add(datatemp);

            commService.AddUserRequest(commRequestModel);
        }

        private void buttonSetPH4_Click(object sender, EventArgs e)
        {
            SetPH4();
        }

        /// <summary>
        /// Sends the number typed in textBoxCalibPH4 as the pH 4 calibration value. short.Parse
        /// limits input to -32768..32767, and the value is then reinterpreted as unsigned. A typed
        /// -5 therefore travels as 65531, and the read-back's signed cast shows -5 again. Input
        /// that does not parse shows a message, and nothing is sent.
        /// </summary>
        private void SetPH4()
        {
            if (this.IsRunning() == false)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            short val = 0;
            try
            {
                val = short.Parse(textBoxCalibPH4.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }

            CommRequest commRequestModel = new CommRequest();
            commRequestModel.command = (ushort)ENUM_COMMAND_PH10.SET_ENGCALIBPH4;
            IList<DataUnion> data = commRequestModel.data;

            DataUnion datatemp;
            datatemp = new DataUnion();
            datatemp.USHORT16_0 = (ushort)val;
            data.Add(datatemp);

            commService.AddUserRequest(commRequestModel);
        }

        private void buttonSetPH7_Click(object sender, EventArgs e)
        {
            SetPH7();
        }

        /// <summary>
        /// Same parsing and signed-to-unsigned reinterpretation as SetPH4, sending the typed pH 7
        /// value.
        /// </summary>
        private void SetPH7()
        {
            if (this.IsRunning() == false)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            short val = 0;
            try
            {
                val = short.Parse(textBoxCalibPH7.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }

            CommRequest commRequestModel = new CommRequest();
            commRequestModel.command = (ushort)ENUM_COMMAND_PH10.SET_ENGCALIBPH7;
            IList<DataUnion> data = commRequestModel.data;

            DataUnion datatemp;
            datatemp = new DataUnion();
            datatemp.USHORT16_0 = (ushort)val;
            data.Add(datatemp);

            commService.AddUserRequest(commRequestModel);
        }


        private void buttonSetPH10_Click(object sender, EventArgs e)
        {
            SetPH10();
        }

        /// <summary>
        /// Same parsing and signed-to-unsigned reinterpretation as SetPH4, sending the typed pH 10
        /// value.
        /// </summary>
        private void SetPH10()
        {
            if (this.IsRunning() == false)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            short val = 0;
            try
            {
                val = short.Parse(textBoxCalibPH10.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }

            CommRequest commRequestModel = new CommRequest();
            commRequestModel.command = (ushort)ENUM_COMMAND_PH10.SET_ENGCALIBPH10;
            IList<DataUnion> data = commRequestModel.data;

            DataUnion datatemp;
            datatemp = new DataUnion();
            datatemp.USHORT16_0 = (ushort)val;
            data.Add(datatemp);

            commService.AddUserRequest(commRequestModel);
        }
    }
}
