/*
 * Drives a panel that reads and configures one ALS10 device over a serial link by queuing requests
 * to a CommSrviceALS10 worker thread and rendering its replies. Starting communication builds the
 * service from the chosen comm parameters, runs its DoWork on a new thread and queues an initial
 * batch of reads. Stopping asks the service to stop and nulls it; a non-null commService is the
 * only running flag. Each Get or Set helper builds a CommRequest from a command code and a list of
 * 16-bit DataUnion words and hands it to the service. Replies arrive on the worker thread, are
 * marshalled to the UI thread and dispatched by command in Message, where each write reply queues
 * the matching read so the controls show what the device now holds.
 */
using Com.DrasaRen.SensorOneSet.Common;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using static Com.DrasaRen.SensorOneSet.GUI.ALS10.ALS10DataModel;

namespace Com.DrasaRen.SensorOneSet.GUI.ALS10
{
    public partial class UCALS10 : UserControl, ICommController
    {
        /// <summary>
        /// P/Invoke to the Win32 GetFocus, which returns the handle of the window that has keyboard
        /// focus in the calling thread's message queue, or IntPtr.Zero when none has it;
        /// GetFocusedControl maps that handle back to a .NET control.
        /// </summary>
        [DllImport("user32.dll")]
        internal static extern IntPtr GetFocus();

        /// <summary>
        /// Assigning through this property also rebuilds the read-only summary in textBoxCommParams
        /// via setCommParams, which writing the public field directly does not; the value assigned
        /// must be non-null because setCommParams reads its members.
        /// </summary>
        public DeviceCommParams DeviceCommParams
        {
            get { return deviceCommParams; }
            set
            {
                deviceCommParams = value;
                setCommParams();
            }
        }

        /// <summary>
        /// Parameters of the current session. buttonStartComm_Click fills it from GlobalData or
        /// from the dialog, and Stop resets it to null; setCommParams reads it, so it has to be set
        /// before that call.
        /// </summary>
        public DeviceCommParams deviceCommParams = null;
        /// <summary>
        /// Worker that performs the serial exchange. It is non-null from a successful start until
        /// Stop, and IsRunning reports exactly that; every request helper dereferences it.
        /// </summary>
        private CommSrviceALS10 commService = null;

        /// <summary>
        /// The eight DAC calibration spinners in the fixed order VLOT, VHIT, VLOM, VHIM, ILOT,
        /// IHIT, ILOM, IHIM; the GET_DACCALIB reply is copied into it word by word, so this order
        /// has to match the order of words in that reply.
        /// </summary>
        private NumericUpDown[] arrayNudDacCalib;

        public UCALS10()
        {
            // Must run first so every control exists before the window is registered with the port
            // manager below.
            InitializeComponent();
            // shutdown commService before exit by this window when MainForm exits.
            CommPortManager.GetInstance().AddCloseableWindow(this);
        }

        /// <summary>
        /// Starts a session: stops every other comm controller, resolves the parameters, launches
        /// the worker thread with the UI language, waits until it is alive, then queues the initial
        /// reads and switches the button states.
        /// </summary>
        private void buttonStartComm_Click(object sender, EventArgs e)
        {
            // stop all comm controller
            CommPortManager.GetInstance().StopAllCommController();

            // Parameters preselected elsewhere are consumed once; the global is cleared at once,
            // so a later start falls back to the dialog unless a device is selected again.
            deviceCommParams = GlobalData.SelectedDeviceCommParams;
            GlobalData.SelectedDeviceCommParams = null;
            if (deviceCommParams == null)
            {
                // With nothing preselected the user picks the parameters in a modal dialog; Cancel
                // returns before any service or thread is created, leaving the control in its
                // stopped state.
                FormDeviceCommParams dlg = new FormDeviceCommParams();
                if (DialogResult.OK == dlg.ShowDialog())
                {
                    deviceCommParams = dlg.deviceCommParams;
                    setCommParams();
                }
                else
                {
                    return;
                }
            }
            // The reply event is hooked before the thread starts, so every reply raised by DoWork
            // reaches _subthread_MessageSend.
            commService = new CommSrviceALS10(deviceCommParams);
            commService.MessageSend += _subthread_MessageSend;
            Thread thread_CommService = new Thread(commService.DoWork);

            // pass current ui language to subthread
            int language_idx = Properties.Settings.Default.LANGUAGE_IDX;
            // LANGUAGE_IDX 0 selects Simplified Chinese and any other index selects English. The
            // culture is set on the new thread because resource lookups made inside the worker use
            // that thread's CurrentUICulture, not the UI thread's.
            if (language_idx == 0)
            {
                thread_CommService.CurrentUICulture = new System.Globalization.CultureInfo("zh-CN");
            }
            else
            {
                thread_CommService.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
            }

            // The name identifies the worker in debuggers and thread lists.
            thread_CommService.Name = "CommServiceALS10";
            thread_CommService.Start();
            // Spins until the runtime reports the thread as started, so the requests queued next
            // are added only after the worker is running.
            while (!thread_CommService.IsAlive)
                ;

            // Only enqueues; the replies come back later through _subthread_MessageSend and fill
            // the panel one by one.
            RefreshDeviceParams();

            buttonStartComm.Enabled = false;
            buttonStopComm.Enabled = true;
            // Marquee animates continuously while a session runs; Stop and Load put it back to
            // Blocks.
            progressBar.Style = ProgressBarStyle.Marquee;
        }

        /// <summary>
        /// Queues reads for module info, name and version, serial settings, the measured value, the
        /// lux multiplier and the address switch, in that order. It returns at once, and the panel
        /// fills in as Message dispatches each reply; commService must be set.
        /// </summary>
        private void RefreshDeviceParams()
        {
            GetModInfo();
            GetDeviceInfo();
            GetUsart();
            GetMSV();
            GetLuxAmp();
            GetUsartAddressSwitch();
        }

        private void buttonStopComm_Click(object sender, EventArgs e)
        {
            // Stop is public, so the button and outside callers share one shutdown path.
            Stop();
        }

        private void UCALS10_Load(object sender, EventArgs e)
        {
            // Each combo box is bound to its list in ALS10DataModel, showing Name and storing
            // Value, so SelectedValue can be set straight from a register word and read back for
            // writes. Protocol and baud rate keep the first-item selection that binding gives
            // them; the boxes below are cleared.
            comboBoxUsartProtocol.DataSource = ALS10DataModel.commProtocol;
            comboBoxUsartProtocol.DisplayMember = "Name";
            comboBoxUsartProtocol.ValueMember = "Value";

            comboBoxUsartBaudrate.DataSource = ALS10DataModel.commBaudrate;
            comboBoxUsartBaudrate.DisplayMember = "Name";
            comboBoxUsartBaudrate.ValueMember = "Value";

            comboBoxUsartDataBits.DataSource = ALS10DataModel.commDatabits;
            comboBoxUsartDataBits.DisplayMember = "Name";
            comboBoxUsartDataBits.ValueMember = "Value";
            // Clearing the selection after binding keeps the box blank until a device reply sets
            // it, instead of showing the list's first entry as if it had been read.
            comboBoxUsartDataBits.SelectedIndex = -1;

            comboBoxUsartParity.DataSource = ALS10DataModel.commParity;
            comboBoxUsartParity.DisplayMember = "Name";
            comboBoxUsartParity.ValueMember = "Value";
            comboBoxUsartParity.SelectedIndex = -1;

            comboBoxUsartStopBits.DataSource = ALS10DataModel.commStopbits;
            comboBoxUsartStopBits.DisplayMember = "Name";
            comboBoxUsartStopBits.ValueMember = "Value";
            comboBoxUsartStopBits.SelectedIndex = -1;

            comboBoxSensorType.DataSource = ALS10DataModel.sensorType;
            comboBoxSensorType.DisplayMember = "Name";
            comboBoxSensorType.ValueMember = "Value";
            comboBoxSensorType.SelectedIndex = -1;

            comboBoxOutputType.DataSource = ALS10DataModel.outputType;
            comboBoxOutputType.DisplayMember = "Name";
            comboBoxOutputType.ValueMember = "Value";
            comboBoxOutputType.SelectedIndex = -1;

            comboBoxMSUpperRange.DataSource = ALS10DataModel.msUpperRange;
            comboBoxMSUpperRange.DisplayMember = "Name";
            comboBoxMSUpperRange.ValueMember = "Value";
            comboBoxMSUpperRange.SelectedIndex = -1;

            comboBoxLuxAmp.DataSource = ALS10DataModel.luxAmp;
            comboBoxLuxAmp.DisplayMember = "Name";
            comboBoxLuxAmp.ValueMember = "Value";
            comboBoxLuxAmp.SelectedIndex = -1;

            // Initial state is stopped, so only Start is usable.
            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            progressBar.Style = ProgressBarStyle.Blocks;

            // Factory calibration controls and the manufacturing-info edit buttons start hidden,
            // and the date, time and serial fields start disabled; this method only ever hides or
            // disables them.
            groupBoxFactoryConfig.Visible = false;
            textBoxDeviceManuDate.Enabled = false;
            textBoxDeviceManuTime.Enabled = false;
            textBoxDeviceSerNo.Enabled = false;
            buttonFillModInfo.Visible = false;
            buttonSetModInfo.Visible = false;

            // Built here because the designer controls do not exist until InitializeComponent has
            // run. All eight spinners start disabled, and a GET_OUTPUTTYPE reply later enables the
            // voltage group or the current group.
            arrayNudDacCalib = new NumericUpDown[] { nudVLOT, nudVHIT, nudVLOM, nudVHIM, nudILOT, nudIHIT, nudILOM, nudIHIM };
            for (int i = 0; i < arrayNudDacCalib.Length; i++)
            {
                arrayNudDacCalib[i].Enabled = false;
            }
        }

        /// <summary>
        /// Runs on the worker thread. Control.Invoke blocks that thread until Message has run on
        /// the UI thread, so controls are touched only on their own thread and replies are handled
        /// one at a time, in arrival order.
        /// </summary>
        private void _subthread_MessageSend(object sender, MessageEventArgs e)
        {
            // Any exception from Invoke or from Message itself is caught and discarded here, so
            // nothing propagates back into the worker thread's loop.
            try
            {
                MessageHandler handler = Message;
                this.Invoke(handler, new object[] { e });
            } catch (Exception)
            { 
            
            }
            
        }

        #region Global Handlers

        // error msg: show on textboxCurrentStatus and display in a MessageBox.
        private void SetCurrentStatusAndShowMessage(string message)
        {
            // The status text gets a local timestamp prefix, and the message box then shows the
            // same text, timestamp included.
            textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
            MessageBox.Show(textBoxCurrentStatus.Text);
        }

        // normal msg: just show on textboxCurrentStatus.
        private void SetCurrentStatus(string message)
        {
            // Only the latest message is kept; each call overwrites the previous text.
            textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
        }

        /// <summary>
        /// Signature used to marshal a reply onto the UI thread; Message is its only target here.
        /// </summary>
        public delegate void MessageHandler(MessageEventArgs e);

        /// <summary>
        /// Dispatches one reply by its command code. GET replies copy device words into controls;
        /// SET replies report the outcome, most with a message box as well, and then queue the
        /// matching GET so the controls show what the device stored.
        /// </summary>
        public void Message(MessageEventArgs e)
        {
            CommResponse response = e.commRespose;
            // The short command code is cast back to the enum; a code with no matching case falls
            // through the switch, and only the status color changes.
            ENUM_COMMAND_ALS10 command = (ENUM_COMMAND_ALS10)response.command;

            // The status box turns red for any nonzero errorCode and light green otherwise, for
            // every command.
            if (response.errorCode != 0)
            {
                textBoxCurrentStatus.BackColor = Color.Red;
            }
            else
            {
                textBoxCurrentStatus.BackColor = Color.LightGreen;
            }
            switch (command)
            {
                case ENUM_COMMAND_ALS10.GET_MEASVALUE:
                    {
                        if (response.errorCode != 0)
                        {
                            // Localized through Properties.Resources; the sensor type, output
                            // type, upper range, calibration and DAC cases use fixed literal texts
                            // instead.
                            string str = Properties.Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_FAIL");
                            SetCurrentStatus(str + "\t" + response.errorText);
                        }
                        else
                        {
                            // The reading spans two 16-bit words, high first. Example: high 1 and
                            // low 500 give (1 << 16) | 500 = 66036, shown as 66036. Casting each
                            // word to ushort first keeps a low word above 32767 from
                            // sign-extending into the high half.
                            ushort u16 = (ushort)response.data[0].SHORT16_0;
                            ushort low16 = (ushort)response.data[1].SHORT16_0;
                            UInt32 u32 = (UInt32)(u16 << 16 | low16);
                            textBoxMSVLux.Text = ((float)u32).ToString();
                            // Word 2 carries status bits and word 3 the multiplier code that
                            // selects the unit label.
                            short statusVar = response.data[2].SHORT16_0;
                            short ampVar = response.data[3].SHORT16_0;
                            // Only the two named codes are tested; any other multiplier value is
                            // labelled X10.
                            if (ampVar == (short)CONST_LUXAMP_0)
                            {
                                labelLuxAmp.Text = "X0.1 Lux";
                            }
                            else if (ampVar == (short)CONST_LUXAMP_1)
                            {
                                labelLuxAmp.Text = "X1 Lux";
                            }
                            else
                            {
                                labelLuxAmp.Text = "X10 Lux";
                            }
                            // Bit 0 of the status word drives the over-range label and bit 1 the
                            // sensor-error label, independently; status 3 highlights both in
                            // yellow, and status 0 shows both normal texts on gray.
                            if ((statusVar & 0x1) != 0)
                            {
                                labelOverRange.Text = Properties.ResourcesALS10.ResourceManager.GetString("VALIDATE_OVERRANGE_YES");
                                labelOverRange.BackColor = Color.Yellow;
                            }
                            else
                            {
                                labelOverRange.Text = Properties.ResourcesALS10.ResourceManager.GetString("VALIDATE_OVERRANGE_NO");
                                labelOverRange.BackColor = Color.LightGray;
                            }
                            if ((statusVar & 0x2) != 0)
                            {
                                labelSensorError.Text = Properties.ResourcesALS10.ResourceManager.GetString("VALIDATE_SENSOR_ERROR");
                                labelSensorError.BackColor = Color.Yellow;
                            }
                            else
                            {
                                labelSensorError.Text = Properties.ResourcesALS10.ResourceManager.GetString("VALIDATE_SENSOR_OK");
                                labelSensorError.BackColor = Color.LightGray;
                            }
                            SetCurrentStatus(Properties.Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_OK") + "\t" + response.errorText);
                        }
                    }
                    break;
                case ENUM_COMMAND_ALS10.GET_SENSORTYPE:
                    {
                        if (response.errorCode != 0)
                        {
                            SetCurrentStatus("读取传感器类型失败" + "\t" + response.errorText);
                        }
                        else
                        {
                            SetCurrentStatus("读取传感器类型成功" + "\t" + response.errorText);
                            UInt16 value = response.data[0].USHORT16_0;
                            // Boxed as int to match the bound Value entries, which the write paths
                            // unbox with (int); a boxed UInt16 would not compare equal to them.
                            comboBoxSensorType.SelectedValue = (int)value;
                        }
                    }
                    break;
                case ENUM_COMMAND_ALS10.SET_SENSORTYPE:
                    // Write outcomes are announced in a modal box as well as on the status line;
                    // because Message runs inside Invoke, the worker thread stays blocked until
                    // the box is dismissed.
                    if (response.errorCode != 0)
                    {
                        string str = "设置传感器类型失败" + "\t" + response.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    else
                    {
                        string str = "设置传感器类型成功" + "\t" + response.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    // Re-reads the type whether the write succeeded or failed, so the combo box
                    // reflects what the device actually holds.
                    GetSensorType();
                    break;
                case ENUM_COMMAND_ALS10.GET_OUTPUTTYPE:
                    {
                        if (response.errorCode != 0)
                        {
                            SetCurrentStatus("读取输出类型失败" + "\t" + response.errorText);
                        }
                        else
                        {
                            SetCurrentStatus("读取输出类型成功" + "\t" + response.errorText);
                            UInt16 value = response.data[0].USHORT16_0;
                            comboBoxOutputType.SelectedValue = (int)value;
                            // 电压类型
                            if (value == ALS10DataModel.CONST_OUTPUTTYPE_U || value == ALS10DataModel.CONST_OUTPUTTYPE_U_RS485)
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
                            // 电流类型
                            if (value == ALS10DataModel.CONST_OUTPUTTYPE_I || value == ALS10DataModel.CONST_OUTPUTTYPE_I_RS485)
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
                            // 纯485类型
                            if (value == ALS10DataModel.CONST_OUTPUTTYPE_RS485)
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
                    }
                    break;
                case ENUM_COMMAND_ALS10.SET_OUTPUTTYPE:
                    if (response.errorCode != 0)
                    {
                        string str = "设置输出类型失败" + "\t" + response.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    else
                    {
                        string str = "设置输出类型成功" + "\t" + response.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    // Re-reading the type here is what updates the enabled spinner group after a
                    // type change.
                    GetOutputType();
                    break;
                case ENUM_COMMAND_ALS10.GET_MSUPPERRANGE:
                    {
                        if (response.errorCode != 0)
                        {
                            SetCurrentStatus("读取最大含水量失败" + "\t" + response.errorText);
                        }
                        else
                        {
                            SetCurrentStatus("读取最大含水量成功" + "\t" + response.errorText);
                            UInt16 value = response.data[0].USHORT16_0;
                            comboBoxMSUpperRange.SelectedValue = (int)value;
                        }
                    }
                    break;
                case ENUM_COMMAND_ALS10.SET_MSUPPERRANGE:
                    if (response.errorCode != 0)
                    {
                        string str = "设置最大含水量失败" + "\t" + response.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    else
                    {
                        string str = "设置最大含水量成功" + "\t" + response.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    // The read-back replaces whatever the user picked with the device's stored
                    // range, also after a failed write.
                    GetMSUpperRange();
                    break;
                case ENUM_COMMAND_ALS10.GET_FACTORYRAWAD:
                    {
                        if (response.errorCode != 0)
                        {
                            SetCurrentStatus("读取工厂原始照度失败" + "\t" + response.errorText);
                        }
                        else
                        {
                            SetCurrentStatus("读取工厂原始照度成功" + "\t" + response.errorText);
                            UInt16 value0 = response.data[0].USHORT16_0;
                            UInt16 value1 = response.data[1].USHORT16_0;
                            // Raw reading in two words, high first: 2 and 100 give 2 * 65536 + 100
                            // = 131172.
                            UInt32 value = (UInt32)(value0 * 65536 + value1);
                            textBoxFactoryRawAD.Text = value.ToString();
                        }
                    }
                    break;
                case ENUM_COMMAND_ALS10.GET_ENGCALIB_ACTUALVALUELO:
                    if (response.errorCode != 0)
                    {
                        SetCurrentStatus("读取校准点0实际值失败" + "\t" + response.errorText);
                    }
                    else
                    {
                        // The value is taken from the single UINT32 view of data[0], whereas
                        // SetActualLo sends it as two 16-bit words.
                        UInt32 value = response.data[0].UINT32;
                        textBoxActualLo.Text = value.ToString();
                        SetCurrentStatus("读取校准点0实际值成功" + "\t" + response.errorText);
                    }
                    break;
                case ENUM_COMMAND_ALS10.SET_ENGCALIB_ACTUALVALUELO:
                    if (response.errorCode != 0)
                    {
                        string str = "设置校准点0实际值失败" + "\t" + response.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    else
                    {
                        string str = "设置校准点0实际值成功" + "\t" + response.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    // Queued whatever the outcome, so a rejected write puts the device's unchanged
                    // value back in the text box.
                    GetActualLo();
                    break;
                case ENUM_COMMAND_ALS10.GET_ENGCALIB_EXPECTEDVALUELO:
                    if (response.errorCode != 0)
                    {
                        SetCurrentStatus("读取校准点0期望值失败" + "\t" + response.errorText);
                    }
                    else
                    {
                        UInt32 value = response.data[0].UINT32;
                        textBoxExpectedLo.Text = value.ToString();
                        SetCurrentStatus("读取校准点0期望值成功" + "\t" + response.errorText);
                    }
                    break;
                case ENUM_COMMAND_ALS10.SET_ENGCALIB_EXPECTEDVALUELO:
                    if (response.errorCode != 0)
                    {
                        string str = "设置校准点0期望值失败" + "\t" + response.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    else
                    {
                        string str = "设置校准点0期望值成功" + "\t" + response.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    GetExpectedLo();
                    break;
                case ENUM_COMMAND_ALS10.GET_ENGCALIB_ACTUALVALUEHI:
                    if (response.errorCode != 0)
                    {
                        SetCurrentStatus("读取校准点1实际值失败" + "\t" + response.errorText);
                    }
                    else
                    {
                        UInt32 value = response.data[0].UINT32;
                        textBoxActualHi.Text = value.ToString();
                        SetCurrentStatus("读取校准点1实际值成功" + "\t" + response.errorText);
                    }
                    break;
                case ENUM_COMMAND_ALS10.SET_ENGCALIB_ACTUALVALUEHI:
                    if (response.errorCode != 0)
                    {
                        string str = "设置校准点1实际值失败" + "\t" + response.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    else
                    {
                        string str = "设置校准点1实际值成功" + "\t" + response.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    GetActualHi();
                    break;
                case ENUM_COMMAND_ALS10.GET_ENGCALIB_EXPECTEDVALUEHI:
                    if (response.errorCode != 0)
                    {
                        SetCurrentStatus("读取校准点1期望值失败" + "\t" + response.errorText);
                    }
                    else
                    {
                        UInt32 value = response.data[0].UINT32;
                        textBoxExpectedHi.Text = value.ToString();
                        SetCurrentStatus("读取校准点1期望值成功" + "\t" + response.errorText);
                    }
                    break;
                case ENUM_COMMAND_ALS10.SET_ENGCALIB_EXPECTEDVALUEHI:
                    if (response.errorCode != 0)
                    {
                        string str = "设置校准点1期望值失败" + "\t" + response.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    else
                    {
                        string str = "设置校准点1期望值成功" + "\t" + response.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    GetExpectedHi();
                    break;
                case ENUM_COMMAND_ALS10.GET_DEVICE_NAMEVERSION:
                    {
                        if (response.errorCode != 0)
                        {
                            SetCurrentStatus(Properties.Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_FAIL") + "\t" + response.errorText);
                        }
                        else
                        {
                            SetCurrentStatus(Properties.Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_OK") + "\t" + response.errorText);
                            // Words are copied in reply order: index 0 is the module class, 1 the
                            // module type, and 2 and 3 are two version words.
                            short[] reg = new short[ALS10DataModel.MBR_DEVICE_NAMEVERSION_NUM];
                            IList<DataUnion> data = response.data;
                            for (int i = 0; i < data.Count; i++)
                            {
                                DataUnion du = data[i];
                                reg[i] = du.SHORT16_0;
                            }
                            short moduleClass = reg[0];
                            short moduleType = reg[1];
                            short moduleMajorVer = reg[2];
                            short moduleMinorVer = reg[3];
                            String strShow;
                            // The device name is shown only when the class equals
                            // MODULEINFO_PRODUCT_SERIES and the type equals the single listed
                            // code; any other combination shows the unknown-device text.
                            if (moduleClass == ALS10DataModel.MODULEINFO_PRODUCT_SERIES)
                            {
                                switch ((ushort)moduleType)
                                {
                                    case 0x0834:
                                        strShow = Common.Constant.CONST_DEVICE_ALS10;
                                        break;
                                    default:
                                        strShow = Properties.Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
                                        break;
                                }
                            }
                            else
                            {
                                strShow = Properties.Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
                            }
                            strShow += " ";
                            strShow += "Ver";

                            // Each version word holds the major part in its high byte and the
                            // minor part in its low byte, so 258 (0x0102) is shown as 1.2. The
                            // final text is the name, a space, "Ver", then the two versions
                            // separated by a space.
                            String temp = String.Format("{0}.{1}", reg[2] / 256, reg[2] % 256);
                            strShow += temp;
                            strShow += " ";
                            temp = String.Format("{0}.{1}", reg[3] / 256, reg[3] % 256);
                            strShow += temp;

                            textBoxDeviceInfo.Text = strShow;
                        }
                    }
                    break;
                case ENUM_COMMAND_ALS10.GET_MODINFO:
                    if (response.errorCode != 0)
                    {
                        SetCurrentStatus(Properties.Resources.ResourceManager.GetString("INFO_GET_MODINFO_FAIL") + "\t" + response.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Properties.Resources.ResourceManager.GetString("INFO_GET_MODINFO_OK") + "\t" + response.errorText);
                        // The array is one longer than the register count, and words are copied in
                        // reply order.
                        short[] reg = new short[ALS10DataModel.MBR_D_MODINFO_NUM + 1];
                        IList<DataUnion> data = response.data;
                        for (int i = 0; i < data.Count; i++)
                        {
                            DataUnion du = data[i];
                            reg[i] = du.SHORT16_0;
                        }
                        String temp;
                        // Word 0 is the year, word 1 packs month in the high byte and day in the
                        // low byte, and word 2 packs hour and minute the same way; a time word of
                        // 3614 gives 3614 / 256 = 14 and 3614 % 256 = 30, shown as 14:30. Values
                        // are not zero-padded, which is the form SetModInfo parses back.
                        temp = String.Format("{0}-{1}-{2}", reg[0], reg[1] / 256, reg[1] % 256);
                        textBoxDeviceManuDate.Text = temp;
                        temp = String.Format("{0}:{1}", reg[2] / 256, reg[2] % 256);
                        textBoxDeviceManuTime.Text = temp;
                        short hi = reg[3];
                        // Word 3 is the serial number, shown as a signed 16-bit value.
                        textBoxDeviceSerNo.Text = hi.ToString();
                    }
                    break;
                case ENUM_COMMAND_ALS10.SET_MODINFO:
                    if (response.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(Properties.Resources.ResourceManager.GetString("INFO_SET_MODINFO_FAIL") + "\t" + response.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(Properties.Resources.ResourceManager.GetString("INFO_SET_MODINFO_OK") + "\t" + response.errorText);
                    }
                    GetModInfo();
                    break;
                case ENUM_COMMAND_ALS10.GET_USART:
                    if (response.errorCode != 0)
                    {
                        SetCurrentStatus(Properties.Resources.ResourceManager.GetString("INFO_GET_USART_FAIL") + "\t" + response.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Properties.Resources.ResourceManager.GetString("INFO_GET_USART_OK") + "\t" + response.errorText);
                        // Word order is address, baud rate code, protocol, parity, data bits, stop
                        // bits, response delay, active output interval; buttonSetUsart_Click
                        // writes the same eight words in the same order.
                        short[] reg = new short[ALS10DataModel.MBR_USART_NUM + 1];
                        IList<DataUnion> data = response.data;
                        for (int i = 0; i < data.Count; i++)
                        {
                            DataUnion du = data[i];
                            reg[i] = du.SHORT16_0;
                        }
                        textBoxUsartAddress.Text = reg[0].ToString();
                        comboBoxUsartBaudrate.SelectedValue = (int)reg[1];
                        comboBoxUsartProtocol.SelectedValue = (int)reg[2];
                        comboBoxUsartParity.SelectedValue = (int)reg[3];
                        comboBoxUsartDataBits.SelectedValue = (int)reg[4];
                        comboBoxUsartStopBits.SelectedValue = (int)reg[5];
                        textBoxUsartResponseDelay.Text = reg[6].ToString();
                        textBoxUsartActiveOutputInterval.Text = reg[7].ToString();
                    }
                    break;
                case ENUM_COMMAND_ALS10.SET_USART:
                    if (response.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(Properties.Resources.ResourceManager.GetString("INFO_SET_USART_FAIL") + "\t" + response.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(Properties.Resources.ResourceManager.GetString("INFO_SET_USART_OK") + "\t" + response.errorText);
                    }
                    // deviceCommParams is not updated here, so the running session keeps the
                    // serial settings it was started with.
                    GetUsart();
                    break;
                case ENUM_COMMAND_ALS10.GET_USARTADDRESSSWITCH:
                    if (response.errorCode != 0)
                    {
                        SetCurrentStatus(Properties.Resources.ResourceManager.GetString("READ_DIPSETSLAVEADDR_FAIL") + "\t" + response.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Properties.Resources.ResourceManager.GetString("READ_DIPSETSLAVEADDR_OK"));
                        // The address switch reply holds a single word, shown as a decimal number.
                        short[] reg = new short[1];
                        IList<DataUnion> data = response.data;
                        for (int i = 0; i < data.Count; i++)
                        {
                            DataUnion du = data[i];
                            reg[i] = du.SHORT16_0;
                        }
                        textBoxUsartAddressSwitch.Text = Convert.ToString(reg[0]);
                    }
                    break;
                case ENUM_COMMAND_ALS10.SET_DEBUGENABLE_PASSWORD:
                    if (response.errorCode != 0)
                    {
                        string str = "设置解锁失败" + "\t" + response.errorText;
                        SetCurrentStatus(str);
                    }
                    else
                    {
                        string str = "设置解锁成功" + "\t" + response.errorText;
                        SetCurrentStatus(str);
                    }
                    // After the unlock write, success or not, the whole basic parameter set is
                    // re-read.
                    RefreshDeviceParams();
                    break;
                case ENUM_COMMAND_ALS10.GET_DACCALIB:
                    if (response.errorCode != 0)
                    {
                        SetCurrentStatus("读取输出校准数据失败" + "\t" + response.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取输出校准数据成功" + "\t" + response.errorText);
                        // Reply word i goes to arrayNudDacCalib[i], so the reply order VLOT, VHIT,
                        // VLOM, VHIM, ILOT, IHIT, ILOM, IHIM is what places each value in the
                        // right spinner.
                        ushort[] reg = new ushort[ALS10DataModel.MBR_DACCALIBIDX_NUM];
                        IList<DataUnion> data = response.data;
                        for (int i = 0; i < data.Count; i++)
                        {
                            DataUnion du = data[i];
                            arrayNudDacCalib[i].Value = du.USHORT16_0;
                        }
                    }
                    break;
                case ENUM_COMMAND_ALS10.SET_DACCALIB:
                    if (response.errorCode != 0)
                    {
                        string str = "设置输出校准数据失败" + "\t" + response.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    else
                    {
                        string str = "设置输出校准数据成功" + "\t" + response.errorText;
                        // A successful calibration write only updates the status line, with no
                        // message box, since each spinner step sends one write.
                        SetCurrentStatus(str);
                    }
                    GetDacCalib();
                    break;
                case ENUM_COMMAND_ALS10.GET_DACMODE:
                    if(response.errorCode != 0)
                    {
                        SetCurrentStatus("读取DAC输出模式失败" + "\t" + response.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取DAC输出模式成功" + "\t" + response.errorText);
                        IList<DataUnion> data = response.data;
                        // Only the first word is used: MAX and MIN highlight their own button in
                        // green, and any other code highlights the Normal button.
                        ushort dacmode = data[0].USHORT16_0;
                        // 最大值
                        if (dacmode == ALS10DataModel.CONST_DACMODE_MAX)
                        {
                            buttonDacModeMax.BackColor = Color.Green;
                            buttonDacModeMin.BackColor = Color.Gray;
                            buttonDacModeNormal.BackColor = Color.Gray;
                        }
                        // 最小值
                        else if (dacmode == ALS10DataModel.CONST_DACMODE_MIN)
                        {
                            buttonDacModeMax.BackColor = Color.Gray;
                            buttonDacModeMin.BackColor = Color.Green;
                            buttonDacModeNormal.BackColor = Color.Gray;
                        }
                        // 正常值
                        else
                        {
                            buttonDacModeMax.BackColor = Color.Gray;
                            buttonDacModeMin.BackColor = Color.Gray;
                            buttonDacModeNormal.BackColor = Color.Green;
                        }
                    }
                    break;
                case ENUM_COMMAND_ALS10.SET_DACMODE:
                    if(response.errorCode != 0)
                    {
                        string str = "设置DAC输出模式失败" + "\t" + response.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    else
                    {
                        string str = "设置DAC输出模式成功" + "\t" + response.errorText;
                        SetCurrentStatus(str);
                    }
                    GetDacMode();
                    break;
                case ENUM_COMMAND_ALS10.GET_LUXAMP:
                    if (response.errorCode != 0)
                    {
                        SetCurrentStatus(Properties.ResourcesALS10.ResourceManager.GetString("READ_RESOLUTION_FAIL") + "\t" + response.errorText);
                    }
                    else
                    {
                        // The lux multiplier replies update only the combo box; labelLuxAmp
                        // changes only with the next measured-value reply.
                        SetCurrentStatus(Properties.ResourcesALS10.ResourceManager.GetString("READ_RESOLUTION_OK") + "\t" + response.errorText);
                        UInt16 value = response.data[0].USHORT16_0;
                        comboBoxLuxAmp.SelectedValue = (int)value;
                    }
                    break;
                case ENUM_COMMAND_ALS10.SET_LUXAMP:
                    if (response.errorCode != 0)
                    {
                        string str = Properties.ResourcesALS10.ResourceManager.GetString("WRITE_RESOLUTION_FAIL") + "\t" + response.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    else
                    {
                        string str = Properties.ResourcesALS10.ResourceManager.GetString("WRITE_RESOLUTION_OK") + "\t" + response.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    // The read-back replaces the user's choice with the multiplier the device now
                    // holds.
                    GetLuxAmp();
                    break;
            }
        }
        #endregion


        #region Button Handlers

        /// <summary>
        /// Builds the read-only session summary. Each numeric setting is turned into its display
        /// name by scanning the matching list in Common.Constant, then everything is formatted
        /// through the localized INFO_DEVICE_COMM_INFO template, whose placeholders take address,
        /// protocol, port, baud rate, data bits, parity and stop bits in that order.
        /// </summary>
        private void setCommParams()
        {
            byte modbusAddress = (byte)deviceCommParams.modbusAddress;
            string commPort = deviceCommParams.commPort;
            DataItem item = null;
            string strCommBaudrate;
            // The linear search stops at the first entry whose value matches, leaving item on it
            // for the name lookup below.
            for (int i = 0; i < Common.Constant.commBaudrate.Count; i++)
            {
                item = (DataItem)Common.Constant.commBaudrate[i];
                if (item.value == deviceCommParams.commBaudrate)
                {
                    break;
                }
            }
            strCommBaudrate = item.name;
            string strCommProtocol;
            for (int i = 0; i < Common.Constant.commProtocol.Count; i++)
            {
                item = (DataItem)Common.Constant.commProtocol[i];
                if (item.value == deviceCommParams.commProtocol)
                {
                    break;
                }
            }
            strCommProtocol = item.name;
            string strCommDatabits;
            for (int i = 0; i < Common.Constant.commDatabits.Count; i++)
            {
                item = (DataItem)Common.Constant.commDatabits[i];
                if (item.value == deviceCommParams.commDatabits)
                {
                    break;
                }
            }
            strCommDatabits = item.name;
            string strCommParity;
            for (int i = 0; i < Common.Constant.commParity.Count; i++)
            {
                item = (DataItem)Common.Constant.commParity[i];
                // Parity and stop bits are cast to int to compare them with the lists' int values.
                if (item.value == (int)deviceCommParams.commParity)
                {
                    break;
                }
            }
            strCommParity = item.name;
            string strCommStopbits;
            for (int i = 0; i < Common.Constant.commStopbits.Count; i++)
            {
                item = (DataItem)Common.Constant.commStopbits[i];
                if (item.value == (int)deviceCommParams.commStopbits)
                {
                    break;
                }
            }
            strCommStopbits = item.name;
            string str = String.Format(
                Properties.Resources.ResourceManager.GetString("INFO_DEVICE_COMM_INFO"),
                modbusAddress,
                strCommProtocol,
                commPort,
                strCommBaudrate,
                strCommDatabits,
                strCommParity,
                strCommStopbits);
            textBoxCommParams.Text = str;
        }

        private void buttonGetDeviceInfo_Click(object sender, EventArgs e)
        {
            // Checked here because GetDeviceInfo dereferences commService.
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            GetDeviceInfo();
        }

        /// <summary>
        /// Enqueue only; the GET_DEVICE_NAMEVERSION case in Message fills textBoxDeviceInfo when
        /// the reply arrives.
        /// </summary>
        private void GetDeviceInfo()
        {
            CommRequest request = new CommRequest();
            request.command = (short)ENUM_COMMAND_ALS10.GET_DEVICE_NAMEVERSION;
            commService.AddUserRequest(request);
        }

        private void buttonGetModInfo_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            GetModInfo();
        }

        /// <summary>
        /// The GET_MODINFO case fills the date, time and serial fields from the reply.
        /// </summary>
        private void GetModInfo()
        {
            CommRequest request = new CommRequest();
            request.command = (short)ENUM_COMMAND_ALS10.GET_MODINFO;
            commService.AddUserRequest(request);
        }

        private void buttonGetUsart_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            // Reads the serial settings and the address switch as two separate requests, queued
            // through two different service methods.
            GetUsart();
            GetUsartAddressSwitch();
        }

        private void GetUsart()
        {
            CommRequest request = new CommRequest();
            request.command = (short)ENUM_COMMAND_ALS10.GET_USART;
            commService.AddUserRequest(request);
        }

        /// <summary>
        /// Sent with AddCommonRequest rather than AddUserRequest, like the measured-value and
        /// raw-reading requests.
        /// </summary>
        private void GetUsartAddressSwitch()
        {
            CommRequest request = new CommRequest();
            request.command = (short)ENUM_COMMAND_ALS10.GET_USARTADDRESSSWITCH;
            commService.AddCommonRequest(request);
        }

        /// <summary>
        /// Builds the eight-word serial write in the order GET_USART reports it; any parse failure
        /// or range check aborts with a message before anything is queued, so a partial request is
        /// never sent.
        /// </summary>
        private void buttonSetUsart_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest request = new CommRequest();
            request.command = (short)ENUM_COMMAND_ALS10.SET_USART;
            IList<DataUnion> data = request.data;
            ushort temp;
            DataUnion du;
            // Modbus-Address
            try
            {
                // UInt16.Parse throws on blanks, signs other than plus, non-digits and values
                // above 65535, which the catch reports as an input error.
                temp = UInt16.Parse(textBoxUsartAddress.Text.Trim());
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            du = new DataUnion();
            du.USHORT16_0 = temp;
            data.Add(du);
            // Baudrate
            temp = (ushort)(int)comboBoxUsartBaudrate.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = temp;
            data.Add(du);
            // Protocol
            temp = (ushort)(int)comboBoxUsartProtocol.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = temp;
            data.Add(du);
            // Parity
            temp = (ushort)(int)comboBoxUsartParity.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = temp;
            data.Add(du);
            // Databits
            temp = (ushort)(int)comboBoxUsartDataBits.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = temp;
            data.Add(du);
            // Stopbits
            temp = (ushort)(int)comboBoxUsartStopBits.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = temp;
            data.Add(du);
            // Response delay
            try
            {
                temp = UInt16.Parse(textBoxUsartResponseDelay.Text.Trim());
                // The response delay must be 0..250; 251 is rejected with its own message before
                // the interval is looked at.
                if (temp > 250)
                {
                    MessageBox.Show(Properties.Resources.ResourceManager.GetString("VALIDATE_RESPONSEDELAY"));
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            du = new DataUnion();
            du.USHORT16_0 = temp;
            data.Add(du);
            // Active output interval
            try
            {
                temp = UInt16.Parse(textBoxUsartActiveOutputInterval.Text.Trim());
                // The active output interval has the same 0..250 limit and its own message.
                if (temp > 250)
                {
                    MessageBox.Show(Properties.Resources.ResourceManager.GetString("VALIDATE_ACTIVEOUTPUTINTERVAL"));
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            du = new DataUnion();
            du.USHORT16_0 = temp;
            data.Add(du);

            // Queued only after all eight words have been added.
            commService.AddUserRequest(request);
        }

        private void buttonFillModInfo_Click(object sender, EventArgs e)
        {
            FillModInfo();
        }

        /// <summary>
        /// Prefills manufacturing info from the local clock and advances the serial number by one:
        /// "1500" becomes 1501, an empty box is seeded with 1068 and then advanced to 1069, and
        /// text that does not parse as 0..65535 is replaced by 1068 without advancing.
        /// </summary>
        private void FillModInfo()
        {
            DateTime dateTime = DateTime.Now;
            // Month, day, hour and minute are written without zero padding, in the "-" and ":"
            // forms that SetModInfo splits.
            textBoxDeviceManuDate.Text = String.Format("{0}-{1}-{2}", dateTime.Year, dateTime.Month, dateTime.Day);
            textBoxDeviceManuTime.Text = String.Format("{0}:{1}", dateTime.Hour, dateTime.Minute);
            string serNoStr = textBoxDeviceSerNo.Text.Trim();
            if (serNoStr.Equals(""))
            {
                textBoxDeviceSerNo.Text = serNoStr = "1068";
            }
            try
            {
                int temp = UInt16.Parse(serNoStr);
                temp++;
                textBoxDeviceSerNo.Text = temp.ToString();
            }
            catch (Exception ex)
            {
                textBoxDeviceSerNo.Text = serNoStr = "1068";
            }
        }

        private void buttonSetModInfo_Click(object sender, EventArgs e)
        {
            SetModInfo();
        }

        /// <summary>
        /// Parses the three text boxes back into four words: year, month * 256 + day, hour * 256 +
        /// minute, serial. For example 14:30 becomes 14 * 256 + 30 = 3614. The date needs three "-"
        /// parts and the time two ":" parts, each a whole number.
        /// </summary>
        private void SetModInfo()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest request = new CommRequest();
            request.command = (short)ENUM_COMMAND_ALS10.SET_MODINFO;

            IList<DataUnion> data = request.data;
            ushort year, month, day, hour, minute, serno;
            string strData = textBoxDeviceManuDate.Text.Trim();
            string[] strs = strData.Split('-');
            year = UInt16.Parse(strs[0]);
            month = UInt16.Parse(strs[1]);
            day = UInt16.Parse(strs[2]);
            string strTime = textBoxDeviceManuTime.Text.Trim();
            strs = strTime.Split(':');
            hour = UInt16.Parse(strs[0]);
            minute = UInt16.Parse(strs[1]);
            serno = UInt16.Parse(textBoxDeviceSerNo.Text.Trim());
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = year;
            data.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = (ushort)(month * 256 + day);
            data.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = (ushort)(hour * 256 + minute);
            data.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = serno;
            data.Add(du);

            // The reply case queues GetModInfo, so the fields are replaced by what the device
            // stored.
            commService.AddUserRequest(request);
        }

        private void buttonGetChnlParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            // Re-queues the same batch of reads as at session start.
            RefreshDeviceParams();
        }

        /// <summary>
        /// Asks the worker to stop and drops the reference at once, so IsRunning turns false
        /// immediately. With no session running, only the UI and parameter reset takes place.
        /// </summary>
        public void Stop()
        {
            if (commService != null)
            {
                commService.RequestStop();
            }
            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            deviceCommParams = null;
            progressBar.Style = ProgressBarStyle.Blocks;
            commService = null;
        }

        /// <summary>
        /// Running means only that commService is set; the worker thread's state is not consulted.
        /// </summary>
        public bool IsRunning()
        {
            if (commService != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the .NET control that has keyboard focus, or null when no window has focus.
        /// </summary>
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
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetMSV();
        }
        /// <summary>
        /// The reply fills the lux value, the multiplier label and the two status labels.
        /// </summary>
        private void GetMSV()
        {
            CommRequest request = new CommRequest();
            request.command = (short)ENUM_COMMAND_ALS10.GET_MEASVALUE;
            commService.AddCommonRequest(request);
        }

        /// <summary>
        /// Reply is handled by the GET_FACTORYRAWAD case, which joins two words into
        /// textBoxFactoryRawAD.
        /// </summary>
        private void GetFactoryRawAD()
        {
            CommRequest request = new CommRequest();
            request.command = (short)ENUM_COMMAND_ALS10.GET_FACTORYRAWAD;
            commService.AddCommonRequest(request);
        }

        private void buttonRefreshAllParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            // Same batch as at start; the button is only a manual re-read.
            RefreshDeviceParams();
        }

        private void buttonUnlock_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            SetDebugEnablePassword();
        }

        /// <summary>
        /// Sends the two unlock words from ALS10DataModel as one write; the reply case then
        /// refreshes all basic parameters.
        /// </summary>
        private void SetDebugEnablePassword()
        {
            CommRequest request = new CommRequest();
            request.command = (short)ENUM_COMMAND_ALS10.SET_DEBUGENABLE_PASSWORD;
            IList<DataUnion> list = request.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = ALS10DataModel.DEBUGENABLE_PASSWORD1;
            list.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = ALS10DataModel.DEBUGENABLE_PASSWORD2;
            list.Add(du);
            commService.AddUserRequest(request);
        }

        #region 工厂配置-校准参数
        private void buttonGetActualLo_Click(object sender, EventArgs e)
        {
            GetActualLo();
        }

        /// <summary>
        /// The GET_ENGCALIB_ACTUALVALUELO reply case fills textBoxActualLo; commService must be
        /// set.
        /// </summary>
        private void GetActualLo()
        {
            CommRequest request = new CommRequest();
            request.command = (short)ENUM_COMMAND_ALS10.GET_ENGCALIB_ACTUALVALUELO;
            commService.AddUserRequest(request);
        }

        private void buttonSetActualLo_Click(object sender, EventArgs e)
        {
            SetActualLo();
        }

        /// <summary>
        /// Splits the 32-bit value into high and low 16-bit words, high first: 70000 gives 70000 /
        /// 65536 = 1 and 70000 % 65536 = 4464. UInt32.TryParse rejects blanks, minus signs and
        /// anything above 4294967295 before a request is built.
        /// </summary>
        private void SetActualLo()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest request = new CommRequest();
            request.command = (short)ENUM_COMMAND_ALS10.SET_ENGCALIB_ACTUALVALUELO;
            IList<DataUnion> list = request.data;
            UInt32 temp;
            if (!UInt32.TryParse(textBoxActualLo.Text, out temp))
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = (ushort)(temp / 65536);
            list.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = (ushort)(temp % 65536);
            list.Add(du);
            commService.AddUserRequest(request);
        }

        private void buttonGetExpectedLo_Click(object sender, EventArgs e)
        {
            GetExpectedLo();
        }

        /// <summary>
        /// The GET_ENGCALIB_EXPECTEDVALUELO reply case fills textBoxExpectedLo.
        /// </summary>
        private void GetExpectedLo()
        {
            CommRequest request = new CommRequest();
            request.command = (short)ENUM_COMMAND_ALS10.GET_ENGCALIB_EXPECTEDVALUELO;
            commService.AddUserRequest(request);
        }

        private void buttonSetExpectedLo_Click(object sender, EventArgs e)
        {
            SetExpectedLo();
        }

        /// <summary>
        /// Same two-word split as SetActualLo, for the expected value at calibration point 0; its
        /// reply re-reads through GetExpectedLo.
        /// </summary>
        private void SetExpectedLo()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest request = new CommRequest();
            request.command = (short)ENUM_COMMAND_ALS10.SET_ENGCALIB_EXPECTEDVALUELO;
            IList<DataUnion> list = request.data;
            UInt32 temp;
            if (!UInt32.TryParse(textBoxExpectedLo.Text, out temp))
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = (ushort)(temp / 65536);
            list.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = (ushort)(temp % 65536);
            list.Add(du);
            commService.AddUserRequest(request);
        }
        #endregion

        private void buttonGetSensorType_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            GetSensorType();
        }

        /// <summary>
        /// The reply selects the matching entry in comboBoxSensorType.
        /// </summary>
        private void GetSensorType()
        {
            CommRequest request = new CommRequest();
            request.command = (short)ENUM_COMMAND_ALS10.GET_SENSORTYPE;
            commService.AddUserRequest(request);
        }

        private void buttonSetSensorType_Click(object sender, EventArgs e)
        {
            SetSensorType();
        }

        /// <summary>
        /// Writes the selected combo value as one word; a selection is needed, because
        /// SelectedValue is unboxed to int.
        /// </summary>
        private void SetSensorType()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest request = new CommRequest();
            request.command = (short)ENUM_COMMAND_ALS10.SET_SENSORTYPE;
            IList<DataUnion> list = request.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = (ushort)(int)comboBoxSensorType.SelectedValue;
            list.Add(du);
            commService.AddUserRequest(request);
        }

        private void buttonGetOutputType_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            GetOutputType();
        }

        private void GetOutputType()
        {
            CommRequest request = new CommRequest();
            request.command = (short)ENUM_COMMAND_ALS10.GET_OUTPUTTYPE;
            commService.AddUserRequest(request);
        }

        private void buttonSetOutputType_Click(object sender, EventArgs e)
        {
            SetOutputType();
        }

        /// <summary>
        /// A new output type shows in the spinners only after the reply triggers GetOutputType,
        /// whose case switches the enabled group.
        /// </summary>
        private void SetOutputType()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest request = new CommRequest();
            request.command = (short)ENUM_COMMAND_ALS10.SET_OUTPUTTYPE;
            IList<DataUnion> list = request.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = (ushort)(int)comboBoxOutputType.SelectedValue;
            list.Add(du);
            commService.AddUserRequest(request);
        }

        private void buttonGetMSUpperRange_Click(object sender, EventArgs e)
        {
            GetMSUpperRange();
        }

        /// <summary>
        /// The reply selects the matching entry in comboBoxMSUpperRange.
        /// </summary>
        private void GetMSUpperRange()
        {
            CommRequest request = new CommRequest();
            request.command = (short)ENUM_COMMAND_ALS10.GET_MSUPPERRANGE;
            commService.AddUserRequest(request);
        }

        private void buttonSetMSUpperRange_Click(object sender, EventArgs e)
        {
            SetMSUpperRange();
        }

        /// <summary>
        /// Writes the selected upper-range code as one word; the reply case re-reads it.
        /// </summary>
        private void SetMSUpperRange()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest request = new CommRequest();
            request.command = (short)ENUM_COMMAND_ALS10.SET_MSUPPERRANGE;
            IList<DataUnion> list = request.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = (ushort)(int)comboBoxMSUpperRange.SelectedValue;
            list.Add(du);
            commService.AddUserRequest(request);
        }

        /// <summary>
        /// Queues three writes in the order sensor type, output type, upper range; each checks the
        /// session, reads its own combo box, and its reply brings its own message box and re-read.
        /// </summary>
        private void buttonSetAll1_Click(object sender, EventArgs e)
        {
            SetSensorType();
            SetOutputType();
            SetMSUpperRange();
        }

        private void UCALS10_KeyDown(object sender, KeyEventArgs e)
        {
            
        }

        /// <summary>
        /// Each spinner handler sends only its own register: the spinner's value, 0..4095 by the
        /// designer's Maximum, goes to the register index named by its MBR_DACCALIBIDX constant.
        /// </summary>
        private void nudVLOT_ValueChanged(object sender, EventArgs e)
        {
            ushort nudValue = (ushort)nudVLOT.Value;
            SetDacCalib(MBR_DACCALIBIDX_VLOT, nudValue);
        }

        private void nudVHIT_ValueChanged(object sender, EventArgs e)
        {
            ushort nudValue = (ushort)nudVHIT.Value;
            SetDacCalib(MBR_DACCALIBIDX_VHIT, nudValue);
        }

        private void nudVLOM_ValueChanged(object sender, EventArgs e)
        {
            ushort nudValue = (ushort)nudVLOM.Value;
            SetDacCalib(MBR_DACCALIBIDX_VLOM, nudValue);
        }

        private void nudVHIM_ValueChanged(object sender, EventArgs e)
        {
            ushort nudValue = (ushort)nudVHIM.Value;
            SetDacCalib(MBR_DACCALIBIDX_VHIM, nudValue);
        }

        private void nudILOT_ValueChanged(object sender, EventArgs e)
        {
            ushort nudValue = (ushort)nudILOT.Value;
            SetDacCalib(MBR_DACCALIBIDX_ILOT, nudValue);
        }

        private void nudIHIT_ValueChanged(object sender, EventArgs e)
        {
            ushort nudValue = (ushort)nudIHIT.Value;
            SetDacCalib(MBR_DACCALIBIDX_IHIT, nudValue);
        }

        private void nudILOM_ValueChanged(object sender, EventArgs e)
        {
            ushort nudValue = (ushort)nudILOM.Value;
            SetDacCalib(MBR_DACCALIBIDX_ILOM, nudValue);
        }

        private void nudIHIM_ValueChanged(object sender, EventArgs e)
        {
            ushort nudValue = (ushort)nudIHIM.Value;
            SetDacCalib(MBR_DACCALIBIDX_IHIM, nudValue);
        }

        /// <summary>
        /// Writes a single word with startReference set to the given calibration register index, so
        /// each spinner change is one small write rather than a rewrite of the whole table.
        /// </summary>
        private void SetDacCalib(ushort dacCalibRegister, ushort value)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest request = new CommRequest();
            request.command = (short)ENUM_COMMAND_ALS10.SET_DACCALIB;
            request.startReference = dacCalibRegister;
            IList<DataUnion> list = request.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = (ushort)(value);
            list.Add(du);
            commService.AddUserRequest(request);
        }

        /// <summary>
        /// Wired to button1 in the designer.
        /// </summary>
        private void buttonGetDacCalib(object sender, EventArgs e)
        {
            GetDacCalib();
        }

        /// <summary>
        /// Reads the whole calibration table; the reply case fills all eight spinners in array
        /// order.
        /// </summary>
        private void GetDacCalib()
        {
            CommRequest request = new CommRequest();
            request.command = (short)ENUM_COMMAND_ALS10.GET_DACCALIB;
            commService.AddUserRequest(request);
        }

        private void buttonDacModeMax_Click(object sender, EventArgs e)
        {
            SetDacMode(CONST_DACMODE_MAX);
        }

        private void buttonDacModeMin_Click(object sender, EventArgs e)
        {
            SetDacMode(CONST_DACMODE_MIN);
        }

        private void buttonDacModeNormal_Click(object sender, EventArgs e)
        {
            SetDacMode(CONST_DACMODE_NORMAL);
        }

        /// <summary>
        /// Sends the chosen DAC mode as one word; the reply queues GET_DACMODE, whose case colors
        /// the three mode buttons. commService must be set.
        /// </summary>
        private void SetDacMode(ushort dacMode)
        {
            CommRequest request = new CommRequest();
            request.command = (short)ENUM_COMMAND_ALS10.SET_DACMODE;
            IList<DataUnion> list = request.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = (ushort)(dacMode);
            list.Add(du);
            commService.AddUserRequest(request);
        }

        private void GetDacMode()
        {
            CommRequest request = new CommRequest();
            request.command = (short)ENUM_COMMAND_ALS10.GET_DACMODE;
            commService.AddUserRequest(request);
        }

        private void buttonGetLuxAmp_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            GetLuxAmp();
        }

        /// <summary>
        /// The reply selects the matching entry in comboBoxLuxAmp.
        /// </summary>
        private void GetLuxAmp()
        {
            CommRequest request = new CommRequest();
            request.command = (short)ENUM_COMMAND_ALS10.GET_LUXAMP;
            commService.AddUserRequest(request);
        }

        private void buttonSetLuxAmp_Click(object sender, EventArgs e)
        {
            SetLuxAmp();
        }

        /// <summary>
        /// Writes the selected multiplier code as one word; the unit label next to the measured
        /// value changes only with the next measured-value reply.
        /// </summary>
        private void SetLuxAmp()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest request = new CommRequest();
            request.command = (short)ENUM_COMMAND_ALS10.SET_LUXAMP;
            IList<DataUnion> list = request.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = (ushort)(int)comboBoxLuxAmp.SelectedValue;
            list.Add(du);
            commService.AddUserRequest(request);
        }

        private void buttonGetActualHi_Click(object sender, EventArgs e)
        {
            GetActualHi();
        }

        /// <summary>
        /// The GET_ENGCALIB_ACTUALVALUEHI reply case fills textBoxActualHi.
        /// </summary>
        private void GetActualHi()
        {
            CommRequest request = new CommRequest();
            request.command = (short)ENUM_COMMAND_ALS10.GET_ENGCALIB_ACTUALVALUEHI;
            commService.AddUserRequest(request);
        }

        private void buttonSetActualHi_Click(object sender, EventArgs e)
        {
            SetActualHi();
        }

        /// <summary>
        /// Counterpart of SetActualLo for calibration point 1, with the same split: 131072 becomes
        /// high word 2 and low word 0.
        /// </summary>
        private void SetActualHi()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest request = new CommRequest();
            request.command = (short)ENUM_COMMAND_ALS10.SET_ENGCALIB_ACTUALVALUEHI;
            IList<DataUnion> list = request.data;
            UInt32 temp;
            if (!UInt32.TryParse(textBoxActualHi.Text, out temp))
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = (ushort)(temp / 65536);
            list.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = (ushort)(temp % 65536);
            list.Add(du);
            commService.AddUserRequest(request);
        }

        private void buttonGetExpectedHi_Click(object sender, EventArgs e)
        {
            GetExpectedHi();
        }

        /// <summary>
        /// The GET_ENGCALIB_EXPECTEDVALUEHI reply case fills textBoxExpectedHi.
        /// </summary>
        private void GetExpectedHi()
        {
            CommRequest request = new CommRequest();
            request.command = (short)ENUM_COMMAND_ALS10.GET_ENGCALIB_EXPECTEDVALUEHI;
            commService.AddUserRequest(request);
        }

        private void buttonSetExpectedHi_Click(object sender, EventArgs e)
        {
            SetExpectedHi();
        }

        /// <summary>
        /// Same two-word split for the expected value at calibration point 1; its reply re-reads
        /// through GetExpectedHi.
        /// </summary>
        private void SetExpectedHi()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest request = new CommRequest();
            request.command = (short)ENUM_COMMAND_ALS10.SET_ENGCALIB_EXPECTEDVALUEHI;
            IList<DataUnion> list = request.data;
            UInt32 temp;
            if (!UInt32.TryParse(textBoxExpectedHi.Text, out temp))
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = (ushort)(temp / 65536);
            list.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = (ushort)(temp % 65536);
            list.Add(du);
            commService.AddUserRequest(request);
        }
        #endregion
    }
}
