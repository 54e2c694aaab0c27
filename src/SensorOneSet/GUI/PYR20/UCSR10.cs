/*
 * Lets a user talk to one sensor over a serial Modbus link from a single control. Every read or
 * write is packed into a CommRequest, tagged with a command code and queued on a CommSrviceSR10
 * worker that runs on its own thread. The worker reports each result by raising MessageSend. That
 * handler marshals the result onto the UI thread, where Message switches on the command to fill
 * controls and the status line. A write reply always queues a matching read, so the controls end
 * up showing what the device actually holds. The commService field is the shared running flag: it
 * is null until Start is clicked and after Stop.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Runtime.InteropServices;
using System.Threading;
using Com.DrasaRen.SensorOneSet.Common;

namespace Com.DrasaRen.SensorOneSet.GUI.PYR20
{
    public partial class UCSR10 : UserControl, ICommController
    {
        /// <summary>
        /// The four DAC calibration inputs, in the order VLOT, VHIT, ILOT, IHIT. The GET_DACCALIB
        /// reply is copied into them by index, so this order must match the register order the
        /// device returns.
        /// </summary>
        NumericUpDown[] arrayNudDacCalib;

        /// <summary>
        /// Win32 GetFocus returns the handle of the focused window in the calling thread's message
        /// queue, or zero if there is none; GetFocusedControl turns it into a Control.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Winapi)]
        internal static extern IntPtr GetFocus();


        /// <summary>
        /// Assigning through the property also rewrites the parameter summary text box via
        /// setCommParams. Assigning the field directly, as the start and stop handlers do, leaves
        /// that text unchanged.
        /// </summary>
        public DeviceCommParams DeviceCommParams
        {
            get { return this.deviceCommParams; }
            set { this.deviceCommParams = value; setCommParams(); }
        }
        /// <summary>
        /// Null when no link is configured; Stop resets it to null so the next start has to obtain
        /// parameters again.
        /// </summary>
        public DeviceCommParams deviceCommParams = null;

        /// <summary>
        /// The running worker service. A non-null value is exactly what IsRunning reports as
        /// "communication started", and every request method dereferences it.
        /// </summary>
        private CommSrviceSR10 commService = null;

        /// <summary>
        /// Gate for DAC calibration edits. While true, the next spinner change queues a
        /// SET_DACCALIB write and clears the flag, so further changes are not sent. A successful
        /// SET_DACCALIB or GET_DACCALIB reply sets it true again.
        /// </summary>
        private bool IsSpinProcessed = true;

        /// <summary>
        /// Matches the signature of Message so that it can be passed to Control.Invoke.
        /// </summary>
        public delegate void MessageHandler(MessageEventArgs e);

        public UCSR10()
        {
            InitializeComponent();
            // Registers this control with the shared port manager; buttonStartComm_Click later
            // calls StopAllCommController on that same manager.
            CommPortManager.GetInstance().AddCloseableWindow(this);
        }

        #region communication control
        /// <summary>
        /// Stops every registered controller, this one included, before starting, so only one
        /// worker owns a serial port at a time.
        /// </summary>
        private void buttonStartComm_Click(object sender, EventArgs e)
        {
            CommPortManager.GetInstance().StopAllCommController();
            // Parameters chosen elsewhere are consumed once: they are copied here and the global
            // slot is cleared. The field is assigned directly, so the summary text is refreshed
            // only on the dialog path below.
            deviceCommParams = GlobalData.SelectedDeviceCommParams;
            GlobalData.SelectedDeviceCommParams = null;
            // With no preselected parameters the user must confirm the dialog. Cancel returns
            // before any worker exists, so commService stays null and the buttons are not toggled.
            if (deviceCommParams == null)
            {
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
            IsSpinProcessed = true;
            // A new service and event subscription are created on every start; the previous
            // service was already asked to stop by StopAllCommController.
            commService = new CommSrviceSR10(deviceCommParams);
            commService.MessageSend += new CommSrviceSR10.MessageEventHandler(_subthread_MessageSend);
            // DoWork runs on a dedicated thread. Its UI culture is set before Start, so any
            // culture-dependent text produced on that thread follows the saved language index: 0
            // selects zh-CN, any other value selects en-US.
            Thread thread = new Thread(new ThreadStart(commService.DoWork));
            //para            
            int langIdx = Properties.Settings.Default.LANGUAGE_IDX;
            if (langIdx == 0)
            {
                thread.CurrentUICulture = new System.Globalization.CultureInfo("zh-CN");
            }
            else
            {
                thread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
            }
            thread.Name = "CommServiceSR10";
            // The loop that follows spins on IsAlive until the worker has started; the refresh
            // requests below are queued only after that.
            thread.Start();
            while (!thread.IsAlive) ;           

            //get device params and show
            RefreshDeviceParams();
            // The buttons are toggled only once the worker is running; Stop reverses this state.
            buttonStartComm.Enabled = false;
            buttonStopComm.Enabled = true;
            progressBar.Style = ProgressBarStyle.Marquee;
        }

        /// <summary>
        /// Queues the module info, device name and version, serial settings and measurement reads
        /// in that order. Nothing here waits for a reply; each answer arrives later through
        /// Message. Requires commService to be set.
        /// </summary>
        private void RefreshDeviceParams()
        {
            GetModInfo();
            GetDeviceInfo();
            GetUsart();
            GetMSV();
        }

        private void buttonStopComm_Click(object sender, EventArgs e)
        {
            Stop();
        }

        //UI control
        private void UCSR10_Load(object sender, EventArgs e)
        {
            //dropdown list
            comboBoxUsartProtocol.DataSource = PYR20DataModel.commProtocol;
            // Each combo box shows the Name of an entry and stores its Value, so SelectedValue
            // exchanges raw register numbers with the device. The other combo boxes are cleared to
            // -1 so they stay blank until a reply fills them; protocol and baud rate keep whatever
            // entry data binding selects first.
            comboBoxUsartProtocol.DisplayMember = "Name";
            comboBoxUsartProtocol.ValueMember = "Value";
            comboBoxUsartBaudrate.DataSource = PYR20DataModel.commBaudrate;
            comboBoxUsartBaudrate.DisplayMember = "Name";
            comboBoxUsartBaudrate.ValueMember = "Value";
            comboBoxUsartDataBits.DataSource = PYR20DataModel.commDatabits;
            comboBoxUsartDataBits.DisplayMember = "Name";
            comboBoxUsartDataBits.ValueMember = "Value";
            comboBoxUsartDataBits.SelectedIndex=-1;
            comboBoxUsartParity.DataSource = PYR20DataModel.commParity;
            comboBoxUsartParity.DisplayMember = "Name";
            comboBoxUsartParity.ValueMember = "Value";
            comboBoxUsartParity.SelectedIndex=-1;
            comboBoxUsartStopBits.DataSource = PYR20DataModel.commStopbits;
            comboBoxUsartStopBits.DisplayMember = "Name";
            comboBoxUsartStopBits.ValueMember = "Value";
            comboBoxUsartStopBits.SelectedIndex = -1;
            comboBoxSensorType.DataSource = PYR20DataModel.sensorType;
            comboBoxSensorType.DisplayMember = "Name";
            comboBoxSensorType.ValueMember = "Value";
            comboBoxSensorType.SelectedIndex = -1;
            comboBoxOutputType.DataSource = PYR20DataModel.outputType;
            comboBoxOutputType.DisplayMember = "Name";
            comboBoxOutputType.ValueMember = "Value";
            comboBoxOutputType.SelectedIndex = -1;
            comboBoxMSUpperRange.DataSource = PYR20DataModel.msUpperRange;
            comboBoxMSUpperRange.DisplayMember = "Name";
            comboBoxMSUpperRange.ValueMember = "Value";
            comboBoxMSUpperRange.SelectedIndex = -1;

            // Starting state: communication stopped and the factory panel hidden. The manufacture
            // fields are read-only, and their fill and write buttons are hidden.
            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            progressBar.Style = ProgressBarStyle.Blocks;
            groupBoxFactoryConfig.Visible = false;
            textBoxDeviceManuDate.Enabled = false;
            textBoxDeviceManuTime.Enabled = false;
            textBoxDeviceSerNo.Enabled = false;
            buttonFillModInfo.Visible = false;
            buttonSetModInfo.Visible = false;
            // All four DAC spinners start disabled; only a GET_OUTPUTTYPE reply enables the pair
            // that matches the output type.
            arrayNudDacCalib = new NumericUpDown[] { nudVLOT, nudVHIT, nudILOT, nudIHIT };
            foreach (NumericUpDown nud in arrayNudDacCalib)
            {
                nud.Enabled = false;
            }

        }

        /// <summary>
        /// Raised on the worker thread. Invoke runs Message synchronously on the UI thread, so the
        /// worker blocks until Message returns, including while any message box it opens is
        /// showing.
        /// </summary>
        private void _subthread_MessageSend(object sender, MessageEventArgs e)
        {
            try
            {
                MessageHandler handler = new MessageHandler(Message);
                // Invoke rethrows, on this thread, any exception thrown inside Message; the empty
                // catch absorbs those together with failures to marshal, such as a missing window
                // handle.
                this.Invoke(handler, new Object[] { e });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same as SetCurrentStatus, but also opens a modal box with the timestamped text. Because
        /// of the Invoke above, this also holds up the worker thread until the box is closed.
        /// </summary>
        private void SetCurrentStatusAndShowMessage(string message)
        {
            textBoxCurrentStatus.Text = System.DateTime.Now + ": " + message;
            MessageBox.Show(textBoxCurrentStatus.Text);
        }

        /// <summary>
        /// Prefixes the current local time, so each status update replaces the previous one and no
        /// history is kept.
        /// </summary>
        private void SetCurrentStatus(string message)
        {
            textBoxCurrentStatus.Text = System.DateTime.Now + ": " + message;
        }

        //message handler 需要定义相应的类型
        public void Message(MessageEventArgs e)
        {
            // Runs on the UI thread. The command code comes back as an int and is cast to the
            // PYR20 enum; codes without a matching case fall through to default and only recolour
            // the status box.
            CommResponse commResponse = e.commRespose;
            ENUM_COMMAND_PYR20 command = (ENUM_COMMAND_PYR20)commResponse.command;
            // The colour is set before the switch, so every reply, including an unhandled command,
            // marks the status red for a non-zero error code and light green for zero.
            if (commResponse.errorCode != 0)
            {
                textBoxCurrentStatus.BackColor = System.Drawing.Color.Red;
            }
            else
            {
                textBoxCurrentStatus.BackColor = System.Drawing.Color.LightGreen;
            }


            switch (command)
            {
                case ENUM_COMMAND_PYR20.GET_MEASVALUE: //20170310 add
                    if (commResponse.errorCode != 0)
                    {
                        string info = Properties.Resources.INFO_GET_MEASVALUE_FAIL;
                        SetCurrentStatus(info + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        // The measurement is read as a signed 16-bit value, so register contents
                        // of 32768 and above show as negative numbers.
                        Int16 d1 = commResponse.data[0].SHORT16_0;
                        textBoxMSVTemp.Text = d1.ToString();
                        string info = Properties.Resources.INFO_GET_MEASVALUE_OK;
                        SetCurrentStatus(info + "\t" + commResponse.errorText);
                    }
                    break;
                case ENUM_COMMAND_PYR20.GET_SENSORTYPE: //20170310 add
                    if (commResponse.errorCode != 0)
                    {
                        string info = "读取传感器类型失败";
                        SetCurrentStatus(info + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取传感器类型成功" + "\t" + commResponse.errorText);
                        // SelectedValue is matched against the bound Value list; if the device
                        // returns a code that is not in the list, the selection is left as it was.
                        UInt16 d1 = commResponse.data[0].USHORT16_0;
                        comboBoxSensorType.SelectedValue = (int)d1;
                    }
                    break;
                case ENUM_COMMAND_PYR20.SET_SENSORTYPE: //20170310 add
                    if (commResponse.errorCode != 0)
                    {
                        //show the failed info                         
                        string info = "设置传感器类型失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(info);
                        SetCurrentStatus(info);
                    }
                    else
                    {
                        string info = "设置传感器类型成功" + "\t" + commResponse.errorText;
                        MessageBox.Show(info);
                        SetCurrentStatus(info);
                    }
                    // Reads the value back whether the write succeeded or failed, so the combo box
                    // shows what the device actually holds. The SET_OUTPUTTYPE and
                    // SET_MSUPPERRANGE cases do the same.
                    GetSensorType();
                    break;
                case ENUM_COMMAND_PYR20.GET_OUTPUTTYPE: //20170310 add
                    if (commResponse.errorCode != 0)
                    {
                        string info = "读取输出类型失败";
                        SetCurrentStatus(info + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取输出类型成功" + "\t" + commResponse.errorText);
                        int value = commResponse.data[0].USHORT16_0;                        
                        // The output type decides which calibration pair can be edited. The two
                        // voltage types enable VLOT and VHIT, the two current types enable ILOT
                        // and IHIT, and RS485 alone disables all four. Any other value leaves the
                        // enabled state unchanged.
                        comboBoxOutputType.SelectedValue = (int)value;
                        //20170415 改为根据输出类型自动使能DAC输出标定
                        if (value == PYR20DataModel.CONST_OUTPUTTYPE_U || value == PYR20DataModel.CONST_OUTPUTTYPE_U_RS485)
                        {
                            nudVLOT.Enabled = true;
                            nudVHIT.Enabled = true;
                            nudILOT.Enabled = false;
                            nudIHIT.Enabled = false;
                        }
                        if (value == PYR20DataModel.CONST_OUTPUTTYPE_I || value == PYR20DataModel.CONST_OUTPUTTYPE_I_RS485)
                        {
                            nudVLOT.Enabled = false;
                            nudVHIT.Enabled = false;
                            nudILOT.Enabled = true;
                            nudIHIT.Enabled = true;
                        }
                        if (value == PYR20DataModel.CONST_OUTPUTTYPE_RS485)
                        {
                            nudVLOT.Enabled = false;
                            nudVHIT.Enabled = false;
                            nudILOT.Enabled = false;
                            nudIHIT.Enabled = false;
                        }
                    }
                    break;
                case ENUM_COMMAND_PYR20.SET_OUTPUTTYPE: //20170310 add
                    if (commResponse.errorCode != 0)
                    {
                        //show the failed info
                        string info = "设置输出类型失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(info);
                        SetCurrentStatus(info);
                    }
                    else
                    {
                        string info = "设置输出类型成功" + "\t" + commResponse.errorText;
                        MessageBox.Show(info);
                        SetCurrentStatus(info);
                    }
                    GetOutputType();
                    break;
                case ENUM_COMMAND_PYR20.GET_MSUPPERRANGE: //20170310 add
                    if (commResponse.errorCode != 0)
                    {
                        string info = "读取最大含水量失败";
                        SetCurrentStatus(info + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取最大含水量成功" + "\t" + commResponse.errorText);
                        UInt16 d1 = commResponse.data[0].USHORT16_0;
                        comboBoxMSUpperRange.SelectedValue = (int)d1;
                    }
                    break;
                case ENUM_COMMAND_PYR20.SET_MSUPPERRANGE: //20170310 add
                    if (commResponse.errorCode != 0)
                    {
                        //show the failed info
                        string info = "设置最大含水量失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(info);
                        SetCurrentStatus(info);
                    }
                    else
                    {
                        string info = "设置最大含水量成功" + "\t" + commResponse.errorText;
                        MessageBox.Show(info);
                        SetCurrentStatus(info);
                    }
                    GetMSUpperRange();
                    break;
                case ENUM_COMMAND_PYR20.GET_FACTORYRAWAD: //20170310 add
                    if (commResponse.errorCode != 0)
                    {
                        string info = "读取工厂原始AD失败";
                        SetCurrentStatus(info + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取工厂原始AD成功" + "\t" + commResponse.errorText);
                        UInt16 d1 = commResponse.data[0].USHORT16_0;
                        textBoxFactoryRawAD.Text = d1.ToString();
                    }
                    break;
                case ENUM_COMMAND_PYR20.GET_ENGCALIB: //20170310 add
                    if (commResponse.errorCode != 0)
                    {
                        string info = "读取标定失败";
                        SetCurrentStatus(info + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        // The four registers map in order to original low, original high,
                        // calibrated low and calibrated high. SetEngCalib writes them back in the
                        // same order.
                        UInt16 d1 = commResponse.data[0].USHORT16_0;
                        textBoxCalibOrigLo.Text = d1.ToString();
                        d1 = commResponse.data[1].USHORT16_0;
                        textBoxCalibOrigHi.Text = d1.ToString();
                        d1 = commResponse.data[2].USHORT16_0;
                        textBoxCalibLo.Text = d1.ToString();
                        d1 = commResponse.data[3].USHORT16_0;
                        textBoxCalibHi.Text = d1.ToString();
                        SetCurrentStatus("读取标定成功" + "\t" + commResponse.errorText);
                    }
                    break;
                case ENUM_COMMAND_PYR20.SET_ENGCALIB: //20170310 add
                    if (commResponse.errorCode != 0)
                    {
                        //show the failed info
                        string info = "设置标定失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(info);
                        SetCurrentStatus(info);
                    }
                    else
                    {
                        string info = "设置标定成功" + "\t" + commResponse.errorText;
                        MessageBox.Show(info);
                        SetCurrentStatus(info);
                    }
                    // Re-reads after the write so the four text boxes show the stored calibration
                    // rather than what was typed.
                    GetEngCalib();
                    break;

                case ENUM_COMMAND_PYR20.GET_DEVICE_NAMEVERSION:
                    if (commResponse.errorCode != 0)
                    {
                        string info = Properties.Resources.INFO_GET_DEVICE_NAMEVERSION_FAIL;
                        SetCurrentStatus(info + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        string info = Properties.Resources.INFO_GET_DEVICE_NAMEVERSION_OK;
                        SetCurrentStatus(info + "\t" + commResponse.errorText);
                        // The loop copies as many registers as the reply carries into a buffer
                        // sized by MBR_DEVICE_NAMEVERSION_NUM. Index 0 is the series, 1 the model,
                        // 2 the software version and 3 the hardware version.
                        Int16[] d = new Int16[PYR20DataModel.MBR_DEVICE_NAMEVERSION_NUM];
                        IList<DataUnion> rst = commResponse.data;
                        for (int i = 0; i < rst.Count; i++)
                        {
                            DataUnion di = rst[i];
                            d[i] = di.SHORT16_0;
                        }
                        Int16 ModuleInfoSeries = d[0];
                        Int16 ModuleInfoModel = d[1];
                        Int16 SoftwareVer = d[2];
                        Int16 HardwareVer = d[3];                        

                        string name;
                        // The name is recognised only when the series matches
                        // MODULEINFO_PRODUCT_SERIES and the model, read as unsigned, is 20; every
                        // other combination is labelled unknown.
                        if (d[0]==PYR20DataModel.MODULEINFO_PRODUCT_SERIES)
                        {
                            switch ((UInt16)d[1])
                            {
                                    case PYR20DataModel.MODULEINFO_PRODUCT_NUMBER:
                                        name = Constant.CONST_DEVICE_SR10;
                                        break;
                                    default:
                                        name = Properties.Resources.INFO_UNKNOWN_DEVICE;
                                        break;
                            }
                        }
                        else
                        {
                            name = Properties.Resources.INFO_UNKNOWN_DEVICE;
                        }                        
                         
                        // The text takes the form "<name> Ver<sw> <hw>". Each version register
                        // holds the major number in its high byte and the minor in its low byte: a
                        // software value of 259 gives 259/256 = 1 and 259%256 = 3, so "1.3", and a
                        // hardware value of 512 gives "2.0".
                        name = name + " ";
                        name = name + "Ver";
                        String version = String.Format("{0}.{1}", d[2] / 256, d[2] % 256);
                        name += version;
                        name = name + " ";
                        version = String.Format("{0}.{1}", d[3] / 256, d[3] % 256);
                        name += version;

                        //20170415 add 设置输出标定输入控件属性值
                        foreach (NumericUpDown nud in arrayNudDacCalib)
                        {
                            // Raises the spinners from the 1023 limit set at design time to 4095,
                            // with steps of 4. GET_DACCALIB values above 1023 only fit into the
                            // spinners after this reply has arrived.
                            nud.Maximum = 4095;
                            nud.Increment = 4;
                        }
                        textBoxDeviceInfo.Text = name;
                    }
                    break;
                case ENUM_COMMAND_PYR20.GET_MODINFO:
                    if (commResponse.errorCode != 0)
                    {
                        string info = Properties.Resources.INFO_GET_MODINFO_FAIL;
                        SetCurrentStatus(info + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        string info = Properties.Resources.INFO_GET_MODINFO_OK;
                        SetCurrentStatus(info + "\t" + commResponse.errorText);

                        // Register 0 is the year. Registers 1 and 2 pack two fields each, high
                        // byte then low byte: month and day, then hour and minute. Register 3 is
                        // the serial number. For example, a time register of 3614 decodes to
                        // 3614/256 = 14 and 3614%256 = 30, giving "14:30". Single-digit fields are
                        // not zero-padded.
                        Int16[] d = new Int16[PYR20DataModel.MBR_D_MODINFO_NUM + 1];

                        IList<DataUnion> rst = commResponse.data;
                        for (int i = 0; i < rst.Count; i++)
                        {
                            DataUnion di = rst[i];
                            d[i] = di.SHORT16_0;
                        }
                        //year
                        //month day
                        String dateText = String.Format("{0}-{1}-{2}", d[0], d[1] / 256, d[1] % 256);
                        textBoxDeviceManuDate.Text = dateText;
                        ////hour min
                        dateText = String.Format("{0}:{1}", d[2] / 256, d[2] % 256);
                        textBoxDeviceManuTime.Text = dateText;
                        //serial no

                        ushort serialNo = (ushort)d[3];
                        // The serial number is shown unsigned, as SetModInfo parses it.
                        textBoxDeviceSerNo.Text = serialNo.ToString();
                    }
                    break;
                case ENUM_COMMAND_PYR20.SET_MODINFO:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(Properties.Resources.INFO_SET_MODINFO_FAIL + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(Properties.Resources.INFO_SET_MODINFO_OK + "\t" + commResponse.errorText);
                    }
                    // Re-reads the module info, so the boxes show the stored values after the
                    // write, or the old ones if it failed.
                    GetModInfo();
                    break;
                case ENUM_COMMAND_PYR20.GET_USART:
                    if (commResponse.errorCode != 0)
                    {


                        string info = Properties.Resources.INFO_GET_USART_FAIL;
                        SetCurrentStatus(info + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        string info = Properties.Resources.INFO_GET_USART_OK;
                        SetCurrentStatus(info + "\t" + commResponse.errorText);
                        // Eight registers, in order: address, baud rate, protocol, parity, data
                        // bits, stop bits, response delay and active output interval.
                        // buttonSetUsart_Click writes them in exactly this order.
                        Int16[] data = new Int16[PYR20DataModel.MBR_USART_NUM + 1];
                        IList<DataUnion> rst = commResponse.data;
                        for (int i = 0; i < rst.Count; i++)
                        {
                            DataUnion di = rst[i];
                            data[i] = di.SHORT16_0;
                        }
                        // Codes 1 to 5 are selected through SelectedValue, so each one must match
                        // a Value in its bound list for a selection to show.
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
                case ENUM_COMMAND_PYR20.SET_USART:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(Properties.Resources.INFO_SET_USART_FAIL + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(Properties.Resources.INFO_SET_USART_OK + "\t" + commResponse.errorText);
                    }
                    // After a serial-settings write the read is still sent with the parameters the
                    // worker already holds; if the device now uses a new address or baud rate,
                    // this read can fail.
                    GetUsart();
                    break;
                case ENUM_COMMAND_PYR20.SET_DEBUGENABLE_PASSWORD:
                    if (commResponse.errorCode != 0)
                    {
                        string info = "设置解锁失败" + "\t" + commResponse.errorText;
                        SetCurrentStatus(info);
                    }
                    else
                    {
                        string info = "设置解锁成功" + "\t" + commResponse.errorText;
                        SetCurrentStatus(info);
                    }
                    // The unlock result is only shown in the status line, and a full refresh
                    // follows in either case.
                    RefreshDeviceParams();
                    break;

                case ENUM_COMMAND_PYR20.GET_DACCALIB: //20170415 add
                    if (commResponse.errorCode != 0)
                    {
                        //show the failed info   
                        string info = "读取输出校准数据失败";
                        SetCurrentStatus(info + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取输出校准数据成功" + "\t" + commResponse.errorText);
                        //bind to view
                        UInt16[] dacCalibData = new UInt16[PYR20DataModel.MBR_DACCALIBIDX_NUM];
                        // Reply index i goes into arrayNudDacCalib[i]. Each value must lie within
                        // the spinner's Minimum and Maximum, which stay at 1023 until the name and
                        // version reply has raised the limit to 4095.
                        IList<DataUnion> rst = commResponse.data;
                        IsSpinProcessed = false;
                        try
                        {
                            for (int i = 0; i < rst.Count; i++)
                            {
                                DataUnion di = rst[i];
                                arrayNudDacCalib[i].Value = di.USHORT16_0;
                            }
                        }
                        finally
                        {
                            // Reopens the gate only after all four spinners have been updated from
                            // the device.
                            IsSpinProcessed = true;
                        }
                    }
                    break;
                case ENUM_COMMAND_PYR20.SET_DACCALIB: //20170415 add
                    if (commResponse.errorCode != 0)
                    {
                        //show the failed info     
                        string info = "设置输出校准数据失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(info);
                        SetCurrentStatus(info);
                    }
                    else
                    {
                        string info = "设置输出校准数据成功" + "\t" + commResponse.errorText;
                        SetCurrentStatus(info);
                        // On success the gate reopens straight away. On failure it stays closed
                        // until the GET_DACCALIB reply queued below succeeds.
                        IsSpinProcessed = true;
                    }
                    GetDacCalib();
                    break;
                case ENUM_COMMAND_PYR20.GET_DACMODE: //20170415 add
                    if (commResponse.errorCode != 0)
                    {
                        //show the failed info   
                        string info = "读取DAC输出模式失败";
                        SetCurrentStatus(info + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取DAC输出模式成功" + "\t" + commResponse.errorText);

                        IList<DataUnion> rst = commResponse.data;
                        // Exactly one of the three mode buttons turns green. Any value other than
                        // MAX or MIN is shown as normal.
                        UInt16 value = rst[0].USHORT16_0;
                        if (value == PYR20DataModel.CONST_DACMODE_MAX)
                        {
                            buttonDacModeMax.BackColor = System.Drawing.Color.Green;
                            buttonDacModeMin.BackColor = System.Drawing.Color.Gray;
                            buttonDacModeNormal.BackColor = System.Drawing.Color.Gray;
                        }
                        else if (value == PYR20DataModel.CONST_DACMODE_MIN)
                        {
                            buttonDacModeMax.BackColor = System.Drawing.Color.Gray;
                            buttonDacModeMin.BackColor = System.Drawing.Color.Green;
                            buttonDacModeNormal.BackColor = System.Drawing.Color.Gray;
                        }
                        else
                        {
                            buttonDacModeMax.BackColor = System.Drawing.Color.Gray;
                            buttonDacModeMin.BackColor = System.Drawing.Color.Gray;
                            buttonDacModeNormal.BackColor = System.Drawing.Color.Green;
                        }

                    }
                    break;
                case ENUM_COMMAND_PYR20.SET_DACMODE: //20170415 add
                    if (commResponse.errorCode != 0)
                    {
                        //show the failed info     
                        string info = "设置DAC输出模式失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(info);
                        SetCurrentStatus(info);
                    }
                    else
                    {
                        string info = "设置DAC输出模式成功" + "\t" + commResponse.errorText;
                        SetCurrentStatus(info);
                    }
                    GetDacMode();
                    break;
                default:
                    break;
            }

        }
        #endregion
        /// <summary>
        /// Builds the parameter summary line from deviceCommParams, which must not be null. Numeric
        /// settings are turned into display names by scanning the lists in Constant.
        /// </summary>
        private void setCommParams()
        {
            //device addr
            byte deviceAddr = (byte)deviceCommParams.modbusAddress;
            //commPort
            string commPort = deviceCommParams.commPort;
            //baud
            DataItem di = null;
            // Each scan stops at the first entry whose value matches. If none matches, di keeps
            // the last entry examined, so that entry's name is shown.
            for (int i = 0; i < Constant.commBaudrate.Count; i++)
            {
                di = (DataItem)Constant.commBaudrate[i];
                if (di.value == deviceCommParams.commBaudrate)
                {
                    break;
                }
            }
            string baud = di.name;
            //protocol
            for (int i = 0; i < Constant.commProtocol.Count; i++)
            {
                di = (DataItem)Constant.commProtocol[i];
                if (di.value == deviceCommParams.commProtocol)
                {
                    break;
                }
            }
            string protocol = di.name;
            //databits
            for (int i = 0; i < Constant.commDatabits.Count; i++)
            {
                di = (DataItem)Constant.commDatabits[i];
                if (di.value == deviceCommParams.commDatabits)
                {
                    break;
                }
            }
            string databits = di.name;
            //Parity
            for (int i = 0; i < Constant.commParity.Count; i++)
            {
                di = (DataItem)Constant.commParity[i];
                // Parity and stop bits are compared through an int cast, while the other settings
                // are compared directly.
                if (di.value == (int)deviceCommParams.commParity)
                {
                    break;
                }
            }
            string parity = di.name;
            //Stopbits
            for (int i = 0; i < Constant.commStopbits.Count; i++)
            {
                di = (DataItem)Constant.commStopbits[i];
                if (di.value == (int)deviceCommParams.commStopbits)
                {
                    break;
                }
            }
            string stopbits = di.name;
            //show
            string info = string.Format
             (
             Properties.Resources.INFO_DEVICE_COMM_INFO,
             deviceAddr,
             protocol,
             commPort,
             baud,
             databits,
             parity,
             stopbits
             );
            // The format string receives, in order: address, protocol, port, baud rate, data bits,
            // parity and stop bits.
            textBoxCommParams.Text = info;
        }

        private void buttonGetDeviceInfo_Click(object sender, EventArgs e)
        {
            // Handlers that check IsRunning show a notice and send nothing when no service exists.
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            else GetDeviceInfo();
        }

        /// <summary>
        /// Queues a read of the series, model and version registers; Message decodes the reply
        /// under GET_DEVICE_NAMEVERSION.
        /// </summary>
        private void GetDeviceInfo()
        {
            CommRequest CR = new CommRequest();
            CR.command = (int)ENUM_COMMAND_PYR20.GET_DEVICE_NAMEVERSION;
            this.commService.AddUserRequest(CR);
        }

        private void buttonGetModInfo_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            else GetModInfo();

        }

        /// <summary>
        /// Queues a read of the manufacture date, time and serial number registers; the reply fills
        /// the three module-info text boxes.
        /// </summary>
        private void GetModInfo()
        {
            CommRequest CR = new CommRequest();
            CR.command = (int)ENUM_COMMAND_PYR20.GET_MODINFO;
            this.commService.AddUserRequest(CR);
        }

        private void buttonGetUsart_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            else GetUsart();
        }

        /// <summary>
        /// Queues a read of the eight serial-setting registers.
        /// </summary>
        private void GetUsart()
        {
            CommRequest CR = new CommRequest();
            CR.command = (int)ENUM_COMMAND_PYR20.GET_USART;
            this.commService.AddUserRequest(CR);
        }

        private void buttonSetUsart_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            // Builds the eight-register SET_USART payload. Any parse or range failure returns
            // before the request is queued, so the device never gets a partial write.
            CommRequest CR = new CommRequest();
            CR.command = (int)ENUM_COMMAND_PYR20.SET_USART;
            IList<DataUnion> data = CR.data;
            UInt16 uv;
            DataUnion du;
            try
            {
                // The address must parse as a 16-bit unsigned integer; the surrounding whitespace
                // has already been trimmed off.
                uv = UInt16.Parse(textBoxUsartAddress.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show(Properties.Resources.INFO_INPUT_ERROR);
                return;
            }
            du = new DataUnion();
            du.USHORT16_0 = uv;
            data.Add(du);

            if (comboBoxUsartBaudrate.SelectedValue == null || comboBoxUsartProtocol.SelectedValue == null || comboBoxUsartParity.SelectedValue == null || comboBoxUsartDataBits.SelectedValue == null || comboBoxUsartStopBits.SelectedValue == null)
            {
                MessageBox.Show(Properties.Resources.INFO_INPUT_ERROR);
                return;
            }
            // Each combo box must have a selected item, because SelectedValue is unboxed straight
            // to int and then narrowed to 16 bits.
            uv = (UInt16)(int)comboBoxUsartBaudrate.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = uv;
            data.Add(du);
            uv = (UInt16)(int)comboBoxUsartProtocol.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = uv;
            data.Add(du);
            uv = (UInt16)(int)comboBoxUsartParity.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = uv;
            data.Add(du);
            uv = (UInt16)(int)comboBoxUsartDataBits.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = uv;
            data.Add(du);
            uv = (UInt16)(int)comboBoxUsartStopBits.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = uv;
            data.Add(du);
            try
            {
                uv = UInt16.Parse(textBoxUsartResponseDelay.Text.Trim());
                // Response delay and active output interval must each be 0 to 250. For example,
                // 251 parses but is rejected with its own message, and nothing is sent.
                if (uv > 250)
                {
                    MessageBox.Show(Properties.Resources.VALIDATE_RESPONSEDELAY);
                    return;
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Properties.Resources.INFO_INPUT_ERROR);
                return;
            }
            du = new DataUnion();
            du.USHORT16_0 = uv;
            data.Add(du);
            try
            {
                uv = UInt16.Parse(textBoxUsartActiveOutputInterval.Text.Trim());
                if (uv > 250)
                {
                    MessageBox.Show(Properties.Resources.VALIDATE_ACTIVEOUTPUTINTERVAL);
                    return;
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Properties.Resources.INFO_INPUT_ERROR);
                return;
            }
            du = new DataUnion();
            du.USHORT16_0 = uv;
            data.Add(du);
            // Queued through AddUserRequest, the same entry point that the other reads and writes
            // use.
            commService.AddUserRequest(CR);
        }


        private void buttonFillModInfo_Click(object sender, EventArgs e)
        {
            FillModInfo();
        }

        /// <summary>
        /// Fills the manufacture date and time with the current local time, unpadded, and advances
        /// the serial number by one.
        /// </summary>
        private void FillModInfo()
        {
            DateTime dt = DateTime.Now;
            textBoxDeviceManuDate.Text = string.Format("{0}-{1}-{2}", dt.Year, dt.Month, dt.Day);
            textBoxDeviceManuTime.Text = string.Format("{0}:{1}", dt.Hour, dt.Minute);

            String sn = textBoxDeviceSerNo.Text.Trim();
            // An empty box starts from 1068, which the parse below then increments: empty text
            // becomes 1069.
            if (sn.Equals(""))
            {
                sn = textBoxDeviceSerNo.Text = "1068";
            }
            try
            {
                // The text must parse as UInt16: "1068" becomes 1069. A value that does not parse,
                // such as 70000 or text with letters, resets the box to 1068 without incrementing.
                int vip = UInt16.Parse(sn);
                vip++;
                textBoxDeviceSerNo.Text = vip.ToString();
            }
            catch (Exception)
            {
                sn = textBoxDeviceSerNo.Text = "1068";
            }
        }

        private void buttonSetModInfo_Click(object sender, EventArgs e)
        {
            SetModInfo();
        }

        /// <summary>
        /// Sends the module info as four registers: year, month*256+day, hour*256+minute and serial
        /// number. Parsing has no try block, so text that does not split into three dash parts and
        /// two colon parts, or does not parse as UInt16, throws out of this method.
        /// </summary>
        private void SetModInfo()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            CommRequest CR = new CommRequest();
            CR.command = (int)ENUM_COMMAND_PYR20.SET_MODINFO;
            IList<DataUnion> data = CR.data;
            //build data
            UInt16 year, monthday, hourmin, sn;
            String dString = textBoxDeviceManuDate.Text.Trim();
            String[] dString2 = dString.Split('-');
            year = UInt16.Parse(dString2[0]);
            UInt16 month = UInt16.Parse(dString2[1]);
            UInt16 day = UInt16.Parse(dString2[2]);
            // The byte packing is the inverse of the GET_MODINFO decoding: hour 14 and minute 30
            // give 14*256+30 = 3614, and month and day are packed the same way.
            monthday = (UInt16)(month * 256 + day);

            String hString = textBoxDeviceManuTime.Text.Trim();
            dString2 = hString.Split(':');
            UInt16 hour = UInt16.Parse(dString2[0]);
            UInt16 min = UInt16.Parse(dString2[1]);
            hourmin = (UInt16)(hour * 256 + min);

            // The serial number must lie between 0 and 65535.
            sn = UInt16.Parse(textBoxDeviceSerNo.Text.Trim());
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = year;
            data.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = monthday;
            data.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = hourmin;
            data.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = sn;
            data.Add(du);
            commService.AddUserRequest(CR);
        }

        private void buttonGetChnlParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            else RefreshDeviceParams();
        }

        /// <summary>
        /// Public so that other code, such as the port manager's StopAllCommController, can stop
        /// this control. It only asks the worker to stop and does not wait for the thread to end.
        /// </summary>
        public void Stop()
        {
            //若已建立连接，则先关闭连接（因为打开连接时会创建线程，如果不关闭连接等于没有关闭，打开了多个线程，内存泄露！）
            if (commService != null)
            {
                commService.RequestStop();
            }

            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            deviceCommParams = null;
            progressBar.Style = ProgressBarStyle.Blocks;
            // After this IsRunning returns false, and replies still raised by the old worker are
            // still delivered to Message.
            commService = null;
        }

        /// <summary>
        /// Reports only whether a service object exists, not whether its thread is still alive or
        /// the port is open.
        /// </summary>
        public bool IsRunning()
        {
            if (commService != null)
            {
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Returns null when this thread has no focused window, or when the focused handle does not
        /// belong to a .NET control.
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
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            else GetMSV();
        }
        /// <summary>
        /// The measurement read goes through AddCommonRequest rather than AddUserRequest, as does
        /// GetFactoryRawAD. Like the other Get methods, it needs commService to be set.
        /// </summary>
        private void GetMSV()
        {
            CommRequest CR = new CommRequest();
            CR.command = (int)ENUM_COMMAND_PYR20.GET_MEASVALUE;
            commService.AddCommonRequest(CR);
        }

        private void GetFactoryRawAD()
        {
            CommRequest CR = new CommRequest();
            CR.command = (int)ENUM_COMMAND_PYR20.GET_FACTORYRAWAD;
            commService.AddCommonRequest(CR);
        }


        private void buttonRefreshAllParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            else RefreshDeviceParams();
        }

        /// <summary>
        /// Sends the two unlock words from PYR20DataModel; the reply handler then refreshes all
        /// device parameters.
        /// </summary>
        private void buttonUnlock_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            else SetDebugEnablePassword();
        }

        /// <summary>
        /// Two registers, PASSWORD1 then PASSWORD2, in a single SET_DEBUGENABLE_PASSWORD request.
        /// </summary>
        private void SetDebugEnablePassword()
        {
            CommRequest CR = new CommRequest();
            CR.command = (int)ENUM_COMMAND_PYR20.SET_DEBUGENABLE_PASSWORD;
            IList<DataUnion> data = CR.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = PYR20DataModel.DEBUGENABLE_PASSWORD1;
            data.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = PYR20DataModel.DEBUGENABLE_PASSWORD2;
            data.Add(du);
            commService.AddUserRequest(CR);
        }

        private void buttonGetSensorType_Click(object sender, EventArgs e) //20170310 add
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetSensorType();
        }

        /// <summary>
        /// There is no IsRunning check here or in the other Get methods of the factory panel, so
        /// they require communication to be started first.
        /// </summary>
        private void GetSensorType() //20170310 add
        {
            CommRequest CR = new CommRequest();
            CR.command = (int)ENUM_COMMAND_PYR20.GET_SENSORTYPE;
            commService.AddUserRequest(CR);
        }

        private void buttonSetSensorType_Click(object sender, EventArgs e) //20170310 add
        {
            SetSensorType();
        }

        /// <summary>
        /// Writes the selected sensor type code as one register. The combo box must have a
        /// selection for the unboxing cast to succeed.
        /// </summary>
        private void SetSensorType() //20170310 add
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            CommRequest CR = new CommRequest();
            CR.command = (int)ENUM_COMMAND_PYR20.SET_SENSORTYPE;
            IList<DataUnion> data = CR.data;
            DataUnion du;
            if (comboBoxSensorType.SelectedValue == null)
            {
                MessageBox.Show(Properties.Resources.INFO_INPUT_ERROR);
                return;
            }
            du = new DataUnion();
            du.USHORT16_0 = (UInt16)(int)comboBoxSensorType.SelectedValue;
            data.Add(du);
            commService.AddUserRequest(CR);
        }

        private void buttonGetOutputType_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetOutputType();
        }

        /// <summary>
        /// The reply also enables or disables the DAC spinner pairs according to the type returned.
        /// </summary>
        private void GetOutputType()
        {
            CommRequest CR = new CommRequest();
            CR.command = (int)ENUM_COMMAND_PYR20.GET_OUTPUTTYPE;
            commService.AddUserRequest(CR);
        }

        private void buttonSetOutputType_Click(object sender, EventArgs e)
        {
            SetOutputType();
        }

        //20170415 add 设置输出模式，联动自动输出标定数据
        private void SetOutputType()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            // Sends the selected output type code as one register. The read that follows the reply
            // re-applies the spinner enabling for the new type.
            CommRequest CR = new CommRequest();
            CR.command = (int)ENUM_COMMAND_PYR20.SET_OUTPUTTYPE;
            IList<DataUnion> data = CR.data;
            DataUnion du;
            if (comboBoxOutputType.SelectedValue == null)
            {
                MessageBox.Show(Properties.Resources.INFO_INPUT_ERROR);
                return;
            }
            du = new DataUnion();
            du.USHORT16_0 = (UInt16)(int)comboBoxOutputType.SelectedValue;
            data.Add(du);
            commService.AddUserRequest(CR);
        }


        private void buttonGetMSUpperRange_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetMSUpperRange();
        }

        private void GetMSUpperRange()
        {
            CommRequest CR = new CommRequest();
            CR.command = (int)ENUM_COMMAND_PYR20.GET_MSUPPERRANGE;
            commService.AddUserRequest(CR);
        }

        private void buttonSetMSUpperRange_Click(object sender, EventArgs e)
        {
            SetMSUpperRange();
        }

        //20170415 add 设置含水量上限，联动自动输出标定数据
        private void SetMSUpperRange()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            // Sends the selected upper-range code as one register; the combo box must have a
            // selection.
            CommRequest CR = new CommRequest();
            CR.command = (int)ENUM_COMMAND_PYR20.SET_MSUPPERRANGE;
            IList<DataUnion> data = CR.data;
            DataUnion du;
            if (comboBoxMSUpperRange.SelectedValue == null)
            {
                MessageBox.Show(Properties.Resources.INFO_INPUT_ERROR);
                return;
            }
            du = new DataUnion();
            du.USHORT16_0 = (UInt16)(int)comboBoxMSUpperRange.SelectedValue;
            data.Add(du);
            commService.AddUserRequest(CR);
        }

        /// <summary>
        /// Queues three independent writes in order. Each one checks IsRunning on its own, so when
        /// communication is stopped three notices appear. Each reply opens its own message box and
        /// triggers its own read-back.
        /// </summary>
        private void buttonSetAll1_Click(object sender, EventArgs e) //20170310 add
        {
            SetSensorType();
            SetOutputType();
            SetMSUpperRange();
        }

        /// <summary>
        /// Subscribed in the designer for KeyDown on the control; the handler does nothing.
        /// </summary>
        private void UCSR10_KeyDown(object sender, KeyEventArgs e)
        {
        }

        //20170415 add 处理输入控件变化，生成设置DAC标定的命令
        private void nudVLOT_ValueChanged(object sender, EventArgs e)
        {
            // Only the first change while the gate is open is sent. Changes made while it is
            // closed are dropped, and the value they show is overwritten when the next
            // GET_DACCALIB reply arrives. The three handlers below follow the same pattern.
            if (IsSpinProcessed)
            {
                UInt16 value = (UInt16)nudVLOT.Value;
                SetDacCalib(PYR20DataModel.MBR_DACCALIBIDX_VLOT, value);
                // Closes the gate right after queuing, so further spinner steps are not sent until
                // the device has answered.
                IsSpinProcessed = false;
            }
        }
        //20170415 add 处理输入控件变化，生成设置DAC标定的命令
        private void nudVHIT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                UInt16 value = (UInt16)nudVHIT.Value;
                SetDacCalib(PYR20DataModel.MBR_DACCALIBIDX_VHIT, value);
                IsSpinProcessed = false;
            }
        }
        //20170415 add 处理输入控件变化，生成设置DAC标定的命令
        private void nudILOT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                UInt16 value = (UInt16)nudILOT.Value;
                SetDacCalib(PYR20DataModel.MBR_DACCALIBIDX_ILOT, value);
                IsSpinProcessed = false;
            }
        }
        //20170415 add 处理输入控件变化，生成设置DAC标定的命令
        private void nudIHIT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                UInt16 value = (UInt16)nudIHIT.Value;
                SetDacCalib(PYR20DataModel.MBR_DACCALIBIDX_IHIT, value);
                IsSpinProcessed = false;
            }
        }

        /// <summary>
        /// Writes one calibration value. startReference picks which of the four DAC registers the
        /// value goes to, using the MBR_DACCALIBIDX constants. The reply triggers a read of all
        /// four registers.
        /// </summary>
        private void SetDacCalib(UInt16 dacCalibRegister, UInt16 value)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            CommRequest CR = new CommRequest();
            CR.command = (int)ENUM_COMMAND_PYR20.SET_DACCALIB;
            // The register index comes from the caller rather than the command, so one command
            // code serves all four spinners.
            CR.startReference = dacCalibRegister;
            IList<DataUnion> data = CR.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = (UInt16)value;
            data.Add(du);
            commService.AddUserRequest(CR);

        }

        private void buttonGetDacCalib(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetDacCalib();
        }

        //20170415 add 获取DAC称定数据，联动界面显示值
        private void GetDacCalib()
        {
            // Reads all four DAC calibration registers; the reply handler writes them into the
            // spinners in array order.
            CommRequest CR = new CommRequest();
            CR.command = (int)ENUM_COMMAND_PYR20.GET_DACCALIB;
            commService.AddUserRequest(CR);
        }

        //20170415 add 设置DAC最大最小值
        private void buttonDacModeMax_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            // The MAX, MIN and NORMAL constants are sent unchanged as the single mode register;
            // the read-back then colours the active button.
            SetDacMode(PYR20DataModel.CONST_DACMODE_MAX);
        }
        //20170415 add 设置DAC最大最小值
        private void buttonDacModeMin_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            SetDacMode(PYR20DataModel.CONST_DACMODE_MIN);
        }
        //20170415 add 设置DAC最大最小值
        private void buttonDacModeNormal_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            SetDacMode(PYR20DataModel.CONST_DACMODE_NORMAL);
        }

        /// <summary>
        /// Like the other factory-panel requests, this one has no IsRunning check and needs a
        /// running service.
        /// </summary>
        private void SetDacMode(UInt16 dacMode)
        {
            CommRequest CR = new CommRequest();
            CR.command = (int)ENUM_COMMAND_PYR20.SET_DACMODE;
            IList<DataUnion> data = CR.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = (UInt16)dacMode;
            data.Add(du);
            commService.AddUserRequest(CR);
        }

        //20170415 add 获取DAC输出模式，联动界面显示值
        private void GetDacMode()
        {
            // The reply turns the button for the reported mode green and the other two grey.
            CommRequest CR = new CommRequest();
            CR.command = (int)ENUM_COMMAND_PYR20.GET_DACMODE;
            commService.AddUserRequest(CR);
        }

        private void buttonGetCalib_Click(object sender, EventArgs e) //20170310 add
        {
            GetEngCalib();
        }

        /// <summary>
        /// Unlike the neighbouring factory reads, this one checks IsRunning first.
        /// </summary>
        private void GetEngCalib() //20170310 add
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            CommRequest CR = new CommRequest();
            CR.command = (int)ENUM_COMMAND_PYR20.GET_ENGCALIB;
            IList<DataUnion> data = CR.data;
            commService.AddUserRequest(CR);
        }

        private void buttonSetCalib_Click(object sender, EventArgs e) //20170310 add
        {
            SetEngCalib();
        }

        /// <summary>
        /// Collects all four calibration values before queuing anything. If any value fails to
        /// parse as UInt16, for example an empty box or a number above 65535, a message is shown
        /// and nothing is sent.
        /// </summary>
        private void SetEngCalib() //20170310 add
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            CommRequest CR = new CommRequest();
            CR.command = (int)ENUM_COMMAND_PYR20.SET_ENGCALIB;
            IList<DataUnion> data = CR.data;
            try
            {
                DataUnion du;
                du = new DataUnion();
                // The order original low, original high, calibrated low, calibrated high matches
                // the register order decoded under GET_ENGCALIB.
                du.USHORT16_0 = UInt16.Parse(textBoxCalibOrigLo.Text);
                data.Add(du);
                du = new DataUnion();
                du.USHORT16_0 = UInt16.Parse(textBoxCalibOrigHi.Text);
                data.Add(du);
                du = new DataUnion();
                du.USHORT16_0 = UInt16.Parse(textBoxCalibLo.Text);
                data.Add(du);
                du = new DataUnion();
                du.USHORT16_0 = UInt16.Parse(textBoxCalibHi.Text);
                data.Add(du);
            }
            catch (Exception)
            {
                string info = "校准值输入错误";
                MessageBox.Show(info);
                return;
            }
            commService.AddUserRequest(CR);
        }






    }
}
