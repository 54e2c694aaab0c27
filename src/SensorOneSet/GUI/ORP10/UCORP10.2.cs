/*
 * Drives one sensor device from a WinForms user control by queueing command requests to a
 * CommSrviceORP10 worker thread and showing its replies in the controls. The Start handler gets
 * the port settings, creates the service, subscribes to its MessageSend event, starts its DoWork
 * thread and then queues an unlock followed by a full read. Each UI action builds a CommRequest (a
 * command code plus a list of 16-bit DataUnion values) and queues it. Replies arrive on the worker
 * thread, are marshalled into Message on the UI thread, and are dispatched by command; most write
 * replies queue the matching read so the screen shows what the device holds. commService being
 * non-null is the only running state, and IsSpinProcessed allows one DAC calibration write at a
 * time.
 */
using Com.DrasaRen.SensorOneSet.Common;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Modbus.Data;
using Modbus.Device;
using System.IO.Ports;
using System.Threading;

namespace Com.DrasaRen.SensorOneSet.GUI.ORP10
{
    public partial class UCORP10 : UserControl, ICommController
    {
        /// <summary>
        /// Holds the active port settings; Stop sets it back to null. Writing this field directly
        /// skips the text box refresh that the DeviceCommParams property setter performs.
        /// </summary>
        public DeviceCommParams deviceCommParams = null;
        /// <summary>
        /// Non-null exactly while a session is running, which is what IsRunning reports. The get
        /// and set helpers dereference it directly, so they rely on their callers having checked
        /// IsRunning or on being reached from Message during a session.
        /// </summary>
        private CommSrviceORP10 commService = null;
        /// <summary>
        /// Limits DAC calibration writes to one at a time. A spinner change clears it after
        /// queueing SET_DACCALIB, and while it is false further spinner changes are ignored. It is
        /// set back to true only by a successful GET_DACCALIB or SET_DACCALIB reply.
        /// </summary>
        private bool IsSpinProcessed = true;
        /// <summary>
        /// Filled in Load in the order VLOT, VHIT, ILOT, IHIT. The GET_DACCALIB reply writes its
        /// i-th register into the i-th entry, so this order must match the register order the
        /// device returns.
        /// </summary>
        private NumericUpDown[] arrayNudDacCalib;

        /// <summary>
        /// Registers the control with the shared CommPortManager. The Start handler later asks that
        /// same manager to stop every registered controller before it opens a new session.
        /// </summary>
        public UCORP10()
        {
            InitializeComponent();

            CommPortManager.GetInstance().AddCloseableWindow(this);
        }


        /// <summary>
        /// Win32 call that returns the handle of the window holding keyboard focus for the calling
        /// thread, or zero when there is none. GetFocusedControl uses it.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        internal static extern IntPtr GetFocus();


        /// <summary>
        /// Besides storing the value, the setter rebuilds the summary in textBoxCommParams.
        /// setCommParams reads fields of the new value, so it must not be null.
        /// </summary>
        public DeviceCommParams DeviceCommParams
        {
            get { return deviceCommParams; }
            set { deviceCommParams = value; setCommParams(); }
        }

        /// <summary>
        /// Starts a session. Stored settings are used when present, otherwise a dialog asks for
        /// them and cancelling it leaves the control stopped. After the thread is running, the
        /// unlock and read requests are queued and the button states are switched.
        /// </summary>
        private void buttonStartComm_Click(object sender, EventArgs e)
        {
            // Stops every controller registered with the manager, this one included, so that only
            // one session runs at a time.
            CommPortManager.GetInstance().StopAllCommController();

            deviceCommParams = GlobalData.SelectedDeviceCommParams;
            // Clearing the shared selection means it is used by one start only; the next start
            // falls back to the dialog unless a new selection is stored.
            GlobalData.SelectedDeviceCommParams = null;

            if (deviceCommParams == null)
            {
                FormDeviceCommParams fdcp = new FormDeviceCommParams();
                // Only OK continues. The dialog's settings are adopted and shown, and any other
                // result returns before a service or thread is created.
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

            // start work thread
            commService = new CommSrviceORP10( deviceCommParams );
            // The handler is attached before the thread starts, so every reply the worker raises
            // reaches Message.
            commService.MessageSend += new CommSrviceORP10.MessageEventHandler(_subthread_MessageSend);
            Thread workThread = new Thread(commService.DoWork);
            // Setting value 0 gives the worker thread the zh-CN UI culture and any other value
            // gives en-US. This decides which localized resources are looked up on that thread.
            int languageIdx = Com.DrasaRen.SensorOneSet.Properties.Settings.Default.LANGUAGE_IDX;
            if (languageIdx == 0)
            {
                workThread.CurrentUICulture = new System.Globalization.CultureInfo("zh-CN");
            }
            else
            {
                workThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
            }
            workThread.Name = "CommServiceORP10";
            // The loop that follows spins until the thread reports alive, so the requests queued
            // next go to a service whose DoWork has started.
            workThread.Start();
            while (!workThread.IsAlive);

            // The unlock is queued ahead of the reads. Its reply handler calls RefreshDeviceParams
            // again, so right after a start the full set of reads is queued twice.
            setDebugEnablePassword();
            RefreshDeviceParams();

            buttonStartComm.Enabled = false;
            buttonStopComm.Enabled = true;
            // The marquee animation marks that a session is active; Load and Stop switch it back
            // to Blocks.
            progressBar.Style = ProgressBarStyle.Marquee;
        }

        /// <summary>
        /// Queues module info, name and version, serial settings, the measured values and the three
        /// calibration readings, in that order. The measurement request goes through
        /// AddCommonRequest and the rest through AddUserRequest. A running session is required.
        /// </summary>
        private void RefreshDeviceParams()
        {
            getModInfo();
            getDeviceInfo();
            getUsart();
            getMSV();

            getCalibPH4();
            getCalibPH7();
            getCalibPH10();
        }
        private void buttonStopComm_Click(object sender, EventArgs e)
        {
            Stop();
        }

        /// <summary>
        /// Binds each combo box to its ORP10DataModel list, showing Name and storing Value. Every
        /// combo except protocol and baud rate is then reset to no selection until a device reply
        /// selects a value. Factory controls are hidden, module info editing is disabled, and all
        /// four DAC spinners start disabled until a GET_OUTPUTTYPE reply enables the relevant pair.
        /// </summary>
        private void UCORP10_Load(object sender, EventArgs e)
        {
            // Values from these lists are later read back with a cast to int, so their Value
            // members are ints.
            comboBoxUsartProtocol.DataSource = ORP10DataModel.commProtocol;
            comboBoxUsartProtocol.DisplayMember = "Name";
            comboBoxUsartProtocol.ValueMember = "Value";

            comboBoxUsartBaudrate.DataSource = ORP10DataModel.commBaudrate;
            comboBoxUsartBaudrate.DisplayMember = "Name";
            comboBoxUsartBaudrate.ValueMember = "Value";

            comboBoxUsartDataBits.DataSource = ORP10DataModel.commDatabits;
            comboBoxUsartDataBits.DisplayMember = "Name";
            comboBoxUsartDataBits.ValueMember = "Value";
            // Binding a data source selects the first item. Setting -1 clears it so that no
            // default is shown as if the device had reported it.
            comboBoxUsartDataBits.SelectedIndex = -1;

            comboBoxUsartParity.DataSource = ORP10DataModel.commParity;
            comboBoxUsartParity.DisplayMember = "Name";
            comboBoxUsartParity.ValueMember = "Value";
            comboBoxUsartParity.SelectedIndex = -1;

            comboBoxUsartStopBits.DataSource = ORP10DataModel.commStopbits;
            comboBoxUsartStopBits.DisplayMember = "Name";
            comboBoxUsartStopBits.ValueMember = "Value";
            comboBoxUsartStopBits.SelectedIndex = -1;

            comboBoxSensorType.DataSource = ORP10DataModel.sensorType;
            comboBoxSensorType.DisplayMember = "Name";
            comboBoxSensorType.ValueMember = "Value";
            comboBoxSensorType.SelectedIndex = -1;

            comboBoxOutputType.DataSource = ORP10DataModel.outputType;
            comboBoxOutputType.DisplayMember = "Name";
            comboBoxOutputType.ValueMember = "Value";
            comboBoxOutputType.SelectedIndex = -1;

            comboBoxMSUpperRange.DataSource = ORP10DataModel.msUpperRange;
            comboBoxMSUpperRange.DisplayMember = "Name";
            comboBoxMSUpperRange.ValueMember = "Value";
            comboBoxMSUpperRange.SelectedIndex = -1;

            // No session is running yet, so only Start is enabled.
            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;

            progressBar.Style = ProgressBarStyle.Blocks;

            // in formal model off: visible = false
            groupBoxFactoryConfig.Visible = false;

            // in formal model off: enabled = false
            textBoxDeviceManuDate.Enabled = false;
            // These fields are still filled by GET_MODINFO replies but cannot be edited here.
            textBoxDeviceManuTime.Enabled = false;
            textBoxDeviceSerNo.Enabled = false;
            // in formal model off: visible = false
            buttonFillModInfo.Visible = false;
            // With these two buttons hidden, SET_MODINFO cannot be sent from this screen.
            buttonSetModInfo.Visible = false;

            // The order of this array defines how GET_DACCALIB registers map onto the spinners.
            arrayNudDacCalib = new NumericUpDown[] { nudVLOT, nudVHIT, nudILOT, nudIHIT };
            for (int i = 0; i < arrayNudDacCalib.Length; i++)
            {
                // The Enabled states change only in the GET_OUTPUTTYPE branch of Message.
                arrayNudDacCalib[i].Enabled = false;
            }
        }
        /// <summary>
        /// Runs on the worker thread. Invoke marshals the response to the UI thread and blocks
        /// until Message returns. An exception raised after the control is disposed is swallowed,
        /// and the response is dropped. Any other exception is shown in the status box.
        /// </summary>
        private void _subthread_MessageSend(object sender, MessageEventArgs e)
        {
            try
            {
                MessageHandler mh = new MessageHandler(Message);
                // Because Invoke is synchronous and Message may open a modal message box, the
                // worker thread stays blocked until the user closes that box.
                this.Invoke(mh, new object[] { e });
            }
            catch (Exception ex)
            {
                if (!IsDisposed && !Disposing)
                {
                    try
                    {
                        // BeginInvoke is used so the error report does not block the worker. The
                        // empty catch ignores a failure to post, for example when the control's
                        // handle has gone away in the meantime.
                        this.BeginInvoke(new Action<string>(SetCurrentStatusAndShowMessage), new object[] { ex.Message });
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }
        /// <summary>
        /// Has the same signature as Message so that Message can be passed to Invoke.
        /// </summary>
        public delegate void MessageHandler(MessageEventArgs e);

        /// <summary>
        /// Prefixes the current local time, shows the text in the status box and then repeats the
        /// same text in a modal box.
        /// </summary>
        private void SetCurrentStatusAndShowMessage(string message)
        {
            textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
            MessageBox.Show(textBoxCurrentStatus.Text);
        }
        /// <summary>
        /// Like SetCurrentStatusAndShowMessage but without the modal box; used for reads and for
        /// quiet write results.
        /// </summary>
        private void SetCurrentStatus(string message)
        {
            textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
        }

        /// <summary>
        /// Runs on the UI thread for every reply. It first colours the status box red for a nonzero
        /// errorCode and light green for zero, then handles the reply by command. Read replies fill
        /// controls. Write replies report the result, usually with a modal box, and then queue the
        /// matching read whether or not the write succeeded.
        /// </summary>
        public void Message(MessageEventArgs e)
        {
            CommResponse commResponse = e.commRespose;

            // Any command code that is not handled below falls through to the default case and is
            // ignored, apart from the status colour set just above.
            ENUM_COMMAND_ORP10 commandType = (ENUM_COMMAND_ORP10)commResponse.command;

            if (commResponse.errorCode != 0)
            {
                textBoxCurrentStatus.BackColor = Color.Red;
            }
            else
            {
                textBoxCurrentStatus.BackColor = Color.LightGreen;
            }
            switch (commandType)
            {
                case ENUM_COMMAND_ORP10.GET_MEASVALUE:
                    if (commResponse.errorCode != 0)
                    {
                        string info = Properties.Resources.INFO_GET_MEASVALUE_FAIL;
                        SetCurrentStatus(info + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        // All three measured values are read as signed 16-bit. The first is shown
                        // divided by 100, so 2534 shows as 25.34 and -150 as -1.5. The second is
                        // shown unscaled, and the third is the raw reading placed in
                        // textBoxPHRawAD.
                        short val = commResponse.data[0].SHORT16_0;
                        textBoxMSVTemp.Text = ((float)val / 100.0).ToString();
                        val = commResponse.data[1].SHORT16_0;
                        textBoxMSVSM.Text   = ((float)val / 1.0).ToString();
                        val = commResponse.data[2].SHORT16_0;
                        textBoxPHRawAD.Text = val.ToString();
                                
                        SetCurrentStatus(Properties.Resources.INFO_GET_MEASVALUE_OK + "\t" + commResponse.errorText);
                    }
                    break;

                case ENUM_COMMAND_ORP10.GET_SENSORTYPE:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取传感器类型失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取传感器类型成功" + "\t" + commResponse.errorText);

                        // The device value is cast to int because the bound Value members are
                        // ints, and the combo then selects the item whose Value equals it.
                        ushort val = commResponse.data[0].USHORT16_0;
                        comboBoxSensorType.SelectedValue = (int)val;
                    }
                    break;

                case ENUM_COMMAND_ORP10.SET_SENSORTYPE:
                    if (commResponse.errorCode != 0)
                    {
                        string errorMessage = "设置传感器类型失败" + "\t" + commResponse.errorText;
                        MessageBox.Show( errorMessage );
                        SetCurrentStatus( errorMessage );
                    }
                    else
                    {
                        string info = "设置传感器类型成功" + "\t" + commResponse.errorText;
                        MessageBox.Show(info);
                        SetCurrentStatus( info );
                    }
                    // Reading back after the write, even after a failure, makes the combo show
                    // what the device actually holds.
                    getSensorType();
                    break;

                case ENUM_COMMAND_ORP10.GET_OUTPUTTYPE:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取输出类型失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取输出类型成功" + "\t" + commResponse.errorText);

                        int val = commResponse.data[0].USHORT16_0;
                        comboBoxOutputType.SelectedValue = val;
                        if ( val == ORP10DataModel.CONST_OUTPUTTYPE_U ||
                            val == ORP10DataModel.CONST_OUTPUTTYPE_U_RS485 )
                        {
                            nudVLOT.Enabled = true;
                            nudVHIT.Enabled = true;
                            nudILOT.Enabled = false;
                            nudIHIT.Enabled = false;
                        }
                        if ( val == ORP10DataModel.CONST_OUTPUTTYPE_I ||
                            val == ORP10DataModel.CONST_OUTPUTTYPE_I_RS485 )
                        {
                            nudVLOT.Enabled = false;
                            nudVHIT.Enabled = false;
                            nudILOT.Enabled = true;
                            nudIHIT.Enabled = true;
                        }
                        if (val == ORP10DataModel.CONST_OUTPUTTYPE_RS485)
                        {
                            nudVLOT.Enabled = false;
                            nudVHIT.Enabled = false;
                            nudILOT.Enabled = false;
                            nudIHIT.Enabled = false;
                        }
                    }
                    break;

                case ENUM_COMMAND_ORP10.SET_OUTPUTTYPE:
                    if (commResponse.errorCode != 0)
                    {
                        string errorMessage = "设置输出类型失败" + "\t" + commResponse.errorText;
                        MessageBox.Show( errorMessage );
                        SetCurrentStatus(errorMessage);
                    }
                    else
                    {
                        string info = "设置输出类型成功"  + "\t" + commResponse.errorText;
                        MessageBox.Show( info );
                        SetCurrentStatus(info);
                    }
                    getOutputType();
                    break;

                case ENUM_COMMAND_ORP10.GET_PHRANGE:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取最大含水量失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取最大含水量成功" + "\t" + commResponse.errorText);

                        // Selects the matching entry of comboBoxMSUpperRange, the combo that
                        // setMSUpperRange writes back from.
                        ushort val = commResponse.data[0].USHORT16_0;
                        comboBoxMSUpperRange.SelectedValue = (int)val;
                    }
                    break;

                case ENUM_COMMAND_ORP10.SET_PHRANGE:
                    if (commResponse.errorCode != 0)
                    {
                        string errorMessage = "设置最大含水量失败" + "\t" + commResponse.errorText;
                        MessageBox.Show( errorMessage );
                        SetCurrentStatus(errorMessage);
                    }
                    else
                    {
                        string info = "设置最大含水量成功" + "\t" + commResponse.errorText;
                        MessageBox.Show(info);
                        SetCurrentStatus(info);
                    }
                    getMSUpperRange();
                    break;

                case ENUM_COMMAND_ORP10.GET_FACTORYRAWAD:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取工厂原始AD失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取工厂原始AD成功" + "\t" + commResponse.errorText);

                        // Shown unsigned in the same text box that GET_MEASVALUE fills with a
                        // signed value, so whichever reply arrives last is what the box shows.
                        ushort val = commResponse.data[0].USHORT16_0;
                        textBoxPHRawAD.Text = val.ToString();
                    }
                    break;

                case ENUM_COMMAND_ORP10.GET_ENGCALIBPH4:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus(Properties.ResourcesORP10.READ_CALIB_NEG1V_FAIL + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        // The register is reinterpreted as signed, so 65535 shows as -1 and 32768
                        // as -32768. Values outside the FACTORY_AD_PH4 low and high bounds turn
                        // the box yellow; values on or within the bounds turn it white.
                        short val = (short)(commResponse.data[0].USHORT16_0);
                        textBoxCalibPH4.Text = val.ToString();
                        if (val > ORP10DataModel.FACTORY_AD_PH4_HIGH ||
                            val < ORP10DataModel.FACTORY_AD_PH4_LOW)
                        {
                            textBoxCalibPH4.BackColor = Color.Yellow;
                        }
                        else
                        {
                            textBoxCalibPH4.BackColor = Color.White;
                        }

                        SetCurrentStatus(Properties.ResourcesORP10.READ_CALIB_NEG1V_OK + "\t" + commResponse.errorText);
                    }
                    break;

                case ENUM_COMMAND_ORP10.SET_ENGCALIBPH4:
                    if (commResponse.errorCode != 0)
                    {
                        string errorMessage = Properties.ResourcesORP10.WRITE_CALIB_NEG1V_FAIL + "\t" + commResponse.errorText;
                        MessageBox.Show( errorMessage );
                        SetCurrentStatus(errorMessage);
                    }
                    else
                    {
                        string info = Properties.ResourcesORP10.WRITE_CALIB_NEG1V_OK + "\t" + commResponse.errorText;
                        MessageBox.Show(info);
                        SetCurrentStatus(info);
                    }
                    // Reads the value back so the text box and its range colour reflect the device
                    // after the write.
                    getCalibPH4();
                    break;

                case ENUM_COMMAND_ORP10.GET_ENGCALIBPH7:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus(Properties.ResourcesORP10.READ_CALIB_0V_FAIL + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        // Same signed reinterpretation and range colouring as the PH4 branch,
                        // checked against the PH7 bounds.
                        short val = (short)(commResponse.data[0].USHORT16_0);
                        textBoxCalibPH7.Text = val.ToString();
                        if (val > ORP10DataModel.FACTORY_AD_PH7_HIGH ||
                            val < ORP10DataModel.FACTORY_AD_PH7_LOW)
                        {
                            textBoxCalibPH7.BackColor = Color.Yellow;
                        }
                        else
                        {
                            textBoxCalibPH7.BackColor = Color.White;
                        }

                        SetCurrentStatus(Properties.ResourcesORP10.READ_CALIB_0V_OK + "\t" + commResponse.errorText);
                    }
                    break;

                case ENUM_COMMAND_ORP10.SET_ENGCALIBPH7:
                    if (commResponse.errorCode != 0)
                    {
                        string errorMessage = Properties.ResourcesORP10.WRITE_CALIB_0V_FAIL + "\t" + commResponse.errorText;
                        MessageBox.Show( errorMessage );
                        SetCurrentStatus(errorMessage);
                    }
                    else
                    {
                        string info = Properties.ResourcesORP10.WRITE_CALIB_0V_OK + "\t" + commResponse.errorText;
                        MessageBox.Show( info );
                        SetCurrentStatus(info);
                    }
                    getCalibPH7();
                    break;

                case ENUM_COMMAND_ORP10.GET_ENGCALIBORP10:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus(Properties.ResourcesORP10.READ_CALIB_POS1V_FAIL + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        // This reading goes to textBoxCalibPH10 and is checked against the
                        // FACTORY_AD_ORP10 bounds.
                        short val = (short)(commResponse.data[0].USHORT16_0);
                        textBoxCalibPH10.Text = val.ToString();
                        if (val > ORP10DataModel.FACTORY_AD_ORP10_HIGH ||
                            val < ORP10DataModel.FACTORY_AD_ORP10_LOW)
                        {
                            textBoxCalibPH10.BackColor = Color.Yellow;
                        }
                        else
                        {
                            textBoxCalibPH10.BackColor = Color.White;
                        }

                        SetCurrentStatus(Properties.ResourcesORP10.READ_CALIB_POS1V_OK + "\t" + commResponse.errorText);
                    }
                    break;

                case ENUM_COMMAND_ORP10.SET_ENGCALIBORP10:
                    if (commResponse.errorCode != 0)
                    {
                        string errorMessage = Properties.ResourcesORP10.WRITE_CALIB_POS1V_FAIL + "\t" + commResponse.errorText;
                        MessageBox.Show(errorMessage);
                        SetCurrentStatus(errorMessage);
                    }
                    else
                    {
                        string info = Properties.Resources.WRITE_CALIB_POS1V_OK + "\t" + commResponse.errorText;
                        MessageBox.Show(info);
                        SetCurrentStatus(info);
                    }
                    getCalibPH10();
                    break;

                case ENUM_COMMAND_ORP10.GET_DEVICE_NAMEVERSION:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus(Properties.ResourcesORP10.INFO_GET_DEVICE_NAMEVERSION_FAIL + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Properties.Resources.INFO_GET_DEVICE_NAMEVERSION_OK + "\t" + commResponse.errorText);

                        // Each register is copied as signed 16-bit, in reply order, into an array
                        // sized by MBR_DEVICE_NAMEVERSION_NUM. The first four are then read as
                        // series, product and two version words.
                        short[] vals = new short[ORP10DataModel.MBR_DEVICE_NAMEVERSION_NUM];
                        IList<DataUnion> list = commResponse.data;
                        for (int i = 0; i < list.Count; i++)
                        {
                            DataUnion du = list[i];
                            vals[i] = du.SHORT16_0;
                        }
                        short deviceCodeSeries = vals[0];
                        short deviceCodeProduct = vals[1];
                        short deviceCodeReserve = vals[2];
                        short deviceCodeCustom = vals[3];

                        string deviceInfo;
                        // Only a matching series together with product code 10 gives the SR10
                        // name. Any other combination is reported as unknown, but both version
                        // words are still appended.
                        if (deviceCodeSeries == ORP10DataModel.MODULEINFO_PRODUCT_SERIES)
                        {
                            switch ((ushort)deviceCodeProduct)
                            {
                                case 10:
                                    deviceInfo = Constant.CONST_DEVICE_SR10;
                                    break;

                                default:
                                    deviceInfo = Properties.Resources.INFO_UNKNOWN_DEVICE;
                                    break;
                            }
                        }
                        else
                        {
                            deviceInfo = Properties.Resources.INFO_UNKNOWN_DEVICE; ;
                        }

                        deviceInfo = deviceInfo + " " + "Ver";
                        // Each version word is split into high byte and low byte. For example 259
                        // (0x0103) gives 259/256 = 1 and 259%256 = 3, so it reads "1.3".
                        string temp = String.Format("{0}.{1}", vals[2] / 256, vals[2] % 256);
                        deviceInfo += temp;

                        deviceInfo = deviceInfo + " ";
                        temp = String.Format("{0}.{1}", vals[3] / 256, vals[3] % 256);
                        deviceInfo += temp;

                        // Set numeric up down range for DAC calib values
                        for (int i = 0; i < arrayNudDacCalib.Length; i++)
                        {
                            NumericUpDown nudDacCalib = arrayNudDacCalib[i];
                            // After a successful name and version read, all four spinners move
                            // from the designer maximum of 1023 to 4095 and step by 4, whatever
                            // product code was returned.
                            nudDacCalib.Maximum = 4095;
                            nudDacCalib.Increment = 4;
                        }
                        textBoxDeviceInfo.Text = deviceInfo;
                    }
                    break;

                case ENUM_COMMAND_ORP10.GET_MODINFO:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus(Properties.Resources.INFO_GET_MODINFO_FAIL + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Properties.Resources.INFO_GET_MODINFO_OK + "\t" + commResponse.errorText);

                        // Registers are copied as signed 16-bit: year, month and day packed into
                        // one word, hour and minute packed into one word, and the serial number.
                        short[] vals = new short[ORP10DataModel.MBR_D_MODINFO_NUM + 1];
                        IList<DataUnion> list = commResponse.data;

                        for (int i = 0; i < list.Count; i ++)
                        {
                            DataUnion du = list[i];
                            vals[i] = du.SHORT16_0;
                        }
                        // The high byte is the month and the low byte is the day. 3103 (0x0C1F)
                        // gives 3103/256 = 12 and 3103%256 = 31. Parts are not zero-padded.
                        string temp = String.Format("{0}-{1}-{2}", vals[0], vals[1] / 256, vals[1] % 256);
                        textBoxDeviceManuDate.Text = temp;

                        // Hour is in the high byte and minute in the low byte, so 3589 (0x0E05)
                        // shows as "14:5".
                        temp = String.Format("{0}:{1}", vals[2] / 256, vals[2] % 256);
                        textBoxDeviceManuTime.Text = temp;

                        short val = vals[3];
                        textBoxDeviceSerNo.Text = val.ToString();
                    }
                    break;

                case ENUM_COMMAND_ORP10.SET_MODINFO:
                    if (commResponse.errorCode != 0)
                    {
                        // Write results here and for SET_USART use the modal variant, and the
                        // module info is then read back.
                        SetCurrentStatusAndShowMessage(Properties.Resources.INFO_SET_MODINFO_FAIL + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(Properties.Resources.INFO_SET_MODINFO_OK + "\t" + commResponse.errorText);
                    }
                    getModInfo();
                    break;

                case ENUM_COMMAND_ORP10.GET_USART:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus(Properties.Resources.INFO_GET_USART_FAIL +"\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Properties.Resources.INFO_GET_USART_OK + "\t" + commResponse.errorText);

                        // The register order is address, baud rate, protocol, parity, data bits,
                        // stop bits, response delay, active output interval. buttonSetUsart_Click
                        // writes them in this same order.
                        short[] vals = new short[ORP10DataModel.MBR_USART_NUM + 1];
                        IList<DataUnion> list = commResponse.data;

                        for (int i = 0; i < list.Count; i++)
                        {
                            DataUnion du = list[i];
                            vals[i] = du.SHORT16_0;
                        }
                        textBoxUsartAddress.Text = vals[0].ToString();
                        // Numeric codes are cast to int so each combo can select its bound item by
                        // Value.
                        comboBoxUsartBaudrate.SelectedValue = (int)vals[1];
                        comboBoxUsartProtocol.SelectedValue = (int)vals[2];
                        comboBoxUsartParity.SelectedValue = (int)vals[3];
                        comboBoxUsartDataBits.SelectedValue = (int)vals[4];
                        comboBoxUsartStopBits.SelectedValue = (int)vals[5];
                        textBoxUsartResponseDelay.Text = vals[6].ToString();
                        textBoxUsartActiveOutputInterval.Text = vals[7].ToString();
                    }
                    break;

                case ENUM_COMMAND_ORP10.SET_USART:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(Properties.Resources.INFO_SET_USART_FAIL + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(Properties.Resources.INFO_SET_USART_OK + "\t" + commResponse.errorText);
                    }
                    getUsart();
                    break;

                case ENUM_COMMAND_ORP10.SET_DEBUGENABLE_PASSWORD:
                    if (commResponse.errorCode != 0)
                    {
                        string strInfo = "设置解锁失败" + "\t" + commResponse.errorText;
                        SetCurrentStatus(strInfo);
                    }
                    else
                    {
                        string strInfo = "设置解锁成功" + "\t" + commResponse.errorText;
                        SetCurrentStatus(strInfo);
                    }
                    // Whether unlocking succeeded or failed, every parameter is read again.
                    RefreshDeviceParams();
                    break;

                case ENUM_COMMAND_ORP10.GET_DACCALIB:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取输出校准数据失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取输出校准数据成功" + "\t" + commResponse.errorText);

                        ushort[] vals = new ushort[ORP10DataModel.MBR_DACCALIBIDX_NUM];
                        IList<DataUnion> list = commResponse.data;

                        // The i-th returned register becomes the value of the i-th spinner.
                        // Assigning a value makes NumericUpDown raise ValueChanged when it differs
                        // from the current value, and that runs the spinner handler under whatever
                        // the flag holds at that moment.
                        for (int i = 0; i < list.Count; i++)
                        {
                            DataUnion du = list[i];
                            arrayNudDacCalib[i].Value = du.USHORT16_0;
                        }

                        // Set only after all values have been written, which allows the next user
                        // change to queue a write.
                        IsSpinProcessed = true;
                    }
                    break;

                case ENUM_COMMAND_ORP10.SET_DACCALIB:
                    if (commResponse.errorCode != 0)
                    {
                        string errorMessage = "设置输出校准数据失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(errorMessage);      
						SetCurrentStatus(errorMessage);
                    }
                    else
                    {
                        string info = "设置输出校准数据成功" + "\t" + commResponse.errorText;
                        SetCurrentStatus(info );

                        // After a failed write the flag stays false. Spinner changes stay ignored
                        // until the GET_DACCALIB queued next succeeds and sets it.
                        IsSpinProcessed = true;
                    }
                    getDacCalib();
                    break;

                case ENUM_COMMAND_ORP10.GET_DACMODE:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取DAC输出模式失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取DAC输出模式成功" + "\t" + commResponse.errorText);

                        IList<DataUnion> list = commResponse.data;
                        // The active mode's button is coloured green and the others gray. Any
                        // value other than MAX or MIN is shown as Normal.
                        ushort dacMode = list[0].USHORT16_0;
                        if (dacMode == ORP10DataModel.CONST_DACMODE_MAX)
                        {
                            buttonDacModeMax.BackColor = Color.Green;
                            buttonDacModeMin.BackColor = Color.Gray;
                            buttonDacModeNormal.BackColor = Color.Gray;
                        }
                        else if (dacMode == ORP10DataModel.CONST_DACMODE_MIN)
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

                case ENUM_COMMAND_ORP10.SET_DACMODE:
                    if (commResponse.errorCode != 0)
                    {
                        string errorMessage = "设置DAC输出模式失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(errorMessage);
                        SetCurrentStatus(errorMessage);
                    }
                    else
                    {
                        string info = "设置DAC输出模式成功" + "\t" + commResponse.errorText;
                        SetCurrentStatus(info);
                    }
                    // The mode buttons are coloured only by the GET_DACMODE reply, so reading back
                    // after a write is what updates them.
                    getDacMode();
                    break;
                // Commands without a branch only get the status colour set above.
                default:
                    break;
            }
        }

        /// <summary>
        /// Builds the summary line in textBoxCommParams by turning each numeric setting into its
        /// display name through the Constant lists. Each lookup stops at the first entry whose
        /// value matches. When no entry matches, the loop finishes with item holding the last
        /// entry, so that entry's name is shown.
        /// </summary>
        private void setCommParams()
        {
            // The cast keeps the low 8 bits, so an address of 300 would show as 44.
            byte modbusAddress = (byte)deviceCommParams.modbusAddress;
            string commPort = deviceCommParams.commPort;

            DataItem item = null;
            for (int i = 0; i < Constant.commBaudrate.Count; i++)
            {
                item = (DataItem)Constant.commBaudrate[i];
                if (item.value == deviceCommParams.commBaudrate)
                {
                    break;
                }
            }
            string commBaudrate = item.name;
            for (int i = 0; i < Constant.commProtocol.Count; i++)
            {
                item = (DataItem)Constant.commProtocol[i];
                if (item.value == deviceCommParams.commProtocol)
                {
                    break;
                }
            }
            string commProtocol = item.name;
            for (int i = 0; i < Constant.commDatabits.Count; i++)
            {
                item = (DataItem)Constant.commDatabits[i];
                if (item.value == deviceCommParams.commDatabits)
                {
                    break;
                }
            }
            string commDatabits = item.name;
            for (int i = 0; i < Constant.commParity.Count; i++)
            {
                item = (DataItem)Constant.commParity[i];
                // Parity and stop bits are cast to int before comparing them with the stored int
                // values.
                if (item.value == (int)deviceCommParams.commParity)
                {
                    break;
                }
            }
            string commParity = item.name;
            for (int i = 0; i < Constant.commStopbits.Count; i++)
            {
                item = (DataItem)Constant.commStopbits[i];
                if (item.value == (int)deviceCommParams.commStopbits)
                {
                    break;
                }
            }
            string commStopbits = item.name;
            // The resource format string receives its arguments in the order address, protocol,
            // port, baud rate, data bits, parity, stop bits.
            string commParams = String.Format(Properties.Resources.INFO_DEVICE_COMM_INFO,
                    modbusAddress, commProtocol, commPort,
                    commBaudrate,
                    commDatabits, commParity, commStopbits);
            textBoxCommParams.Text = commParams;
        }

        /// <summary>
        /// The designer attaches this handler to buttonGetModInfo, so that button reads the name
        /// and version.
        /// </summary>
        private void buttonGetDeviceInfo_Click(object sender, EventArgs e)

        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            getDeviceInfo();
        }

        /// <summary>
        /// Queues the name and version read without checking IsRunning; its callers check first.
        /// </summary>
        private void getDeviceInfo()
        {
            CommRequest cr = new CommRequest();
            cr.command = (int)ENUM_COMMAND_ORP10.GET_DEVICE_NAMEVERSION;

            commService.AddUserRequest(cr);
        }

        /// <summary>
        /// The designer attaches this handler to buttonGetDeviceInfo, so that button reads the
        /// module info.
        /// </summary>
        private void buttonGetModInfo_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            getModInfo();
        }

        /// <summary>
        /// The reply fills the manufacture date, time and serial number boxes.
        /// </summary>
        private void getModInfo()
        {
            CommRequest cr = new CommRequest();
            cr.command = (int)ENUM_COMMAND_ORP10.GET_MODINFO;

            commService.AddUserRequest(cr);
        }


        private void buttonGetUsart_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            getUsart();
        }

        /// <summary>
        /// The reply fills the eight serial setting controls and reports the result in the status
        /// box.
        /// </summary>
        private void getUsart()
        {
            CommRequest cr = new CommRequest();
            cr.command = (int)ENUM_COMMAND_ORP10.GET_USART;

            commService.AddUserRequest(cr);
        }

        /// <summary>
        /// Builds a SET_USART request with eight registers, in the order the GET_USART branch reads
        /// them. Text fields are parsed as unsigned 16-bit, and the combos supply their selected
        /// Value. Any parse failure or limit breach shows a box and returns, so a request is queued
        /// only when every field passes.
        /// </summary>
        private void buttonSetUsart_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            CommRequest cr = new CommRequest();

            cr.command = (int)ENUM_COMMAND_ORP10.SET_USART;
            IList<DataUnion> list = cr.data;

            ushort val;
            DataUnion du;

            // usart address
            try
            {
                // Any text that is not an integer from 0 to 65535, empty text included, is
                // rejected with an input error box.
                val = ushort.Parse(textBoxUsartAddress.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show(Properties.Resources.INFO_INPUT_ERROR);
                return;
            }
            du = new DataUnion();
            du.USHORT16_0 = val;
            list.Add(du);

            // usart baudrate
            val = (ushort)(int)comboBoxUsartBaudrate.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = val;
            list.Add(du);

            // usart protocol
            val = (ushort)(int)comboBoxUsartProtocol.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = val;
            list.Add(du);

            // usart parity
            val = (ushort)(int)comboBoxUsartParity.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = val;
            list.Add(du);

            // usart dataBits
            val = (ushort)(int)comboBoxUsartDataBits.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = val;
            list.Add(du);

            // usart stopBits
            val = (ushort)(int)comboBoxUsartStopBits.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = val;
            list.Add(du);

            // usart responseDelay
            try
            {
                val = ushort.Parse(textBoxUsartResponseDelay.Text.Trim());
                // Response delay must be between 0 and 250: 250 is accepted and 251 is rejected.
                if (val > 250)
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
            du.USHORT16_0 = val;
            list.Add(du);

            // usart ActiveOutputInterval
            try
            {
                val = ushort.Parse(textBoxUsartActiveOutputInterval.Text.Trim());
                // The active output interval has the same 0 to 250 limit.
                if (val > 250)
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
            du.USHORT16_0 = val;
            list.Add(du);

            // Goes through the user queue, and the reply shows a modal result and then reads the
            // settings back.
            commService.AddUserRequest(cr);
        }

        private void buttonFillModInfo_Click(object sender, EventArgs e)
        {
            fillDefaultNewModInfo();
        }      

        /// <summary>
        /// Fills the three module info boxes with the current local date and time and the next
        /// serial number, without sending anything. An empty serial starts from "1068" and becomes
        /// 1069, and "1200" becomes "1201". Text that does not parse resets the box to "1068"
        /// without incrementing.
        /// </summary>
        private void fillDefaultNewModInfo()
        {
            DateTime now = DateTime.Now;

            string strYnt = string.Format("{0}-{1}-{2}", now.Year, now.Month, now.Day);
            textBoxDeviceManuDate.Text = strYnt;

            string strHm = string.Format("{0}:{1}", now.Hour, now.Minute);
            textBoxDeviceManuTime.Text = strHm;

            string strSerNo = textBoxDeviceSerNo.Text.Trim();
            if (strSerNo.Equals(""))
            {
                textBoxDeviceSerNo.Text = strSerNo = "1068";
            }
            try
            {
                // Parsing into ushort and then storing in an int means 65535 becomes 65536 rather
                // than wrapping. Text above 65535 fails to parse and takes the reset path.
                int serNo = ushort.Parse(strSerNo);
                serNo++;
                textBoxDeviceSerNo.Text = serNo.ToString();
            }
            catch (Exception)
            {
                textBoxDeviceSerNo.Text = strSerNo = "1068";
            }
        }

        private void buttonSetModInfo_Click(object sender, EventArgs e)
        {
            setModInfo();
        }

        /// <summary>
        /// Packs the three module info boxes back into the four-register layout that GET_MODINFO
        /// reads. The date must have three dash-separated numeric parts, the time two
        /// colon-separated parts, and the serial must fit in 0 to 65535.
        /// </summary>
        private void setModInfo()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            CommRequest cr = new CommRequest();
            cr.command = (int)ENUM_COMMAND_ORP10.SET_MODINFO;

            IList<DataUnion> list = cr.data;

            ushort year;
            ushort monthDay;
            ushort hourMinute;
            ushort serialNumber;

            // manu date
            string strYnt = textBoxDeviceManuDate.Text.Trim();
            string[] strSplitArray = strYnt.Split(new char[] { '-' });
            year = ushort.Parse(strSplitArray[0]);
            monthDay = ushort.Parse(strSplitArray[1]);
            // The month goes in the high byte and the day in the low byte: 12 and 31 give (12 <<
            // 8) + 31 = 3103.
            monthDay = (ushort)((monthDay << 8) + ushort.Parse(strSplitArray[2]));

            // manu time
            string strHm = textBoxDeviceManuTime.Text.Trim();
            strSplitArray = strHm.Split(new char[] { ':' });
            hourMinute = ushort.Parse(strSplitArray[0]);
            // The hour is shifted into the high byte: 14 and 5 give (14 << 8) + 5 = 3589.
            hourMinute = (ushort)((hourMinute << 8) + ushort.Parse(strSplitArray[1]));

            // serial number
            serialNumber = ushort.Parse(textBoxDeviceSerNo.Text.Trim());

            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = year;
            list.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = monthDay;
            list.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = hourMinute;
            list.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = serialNumber;
            list.Add(du);

            commService.AddUserRequest(cr);
        }

        /// <summary>
        /// Does the same as the refresh button: checks the session, then queues the full read.
        /// </summary>
        private void buttonGetChnlParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            RefreshDeviceParams();
        }
        
        /// <summary>
        /// Asks the service to stop, if there is one, then restores the stopped button states. It
        /// clears the settings and the service reference, so IsRunning reports false and the
        /// guarded handlers refuse new requests.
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
        /// Reports only whether a service object exists, not whether its thread is still alive.
        /// </summary>
        public bool IsRunning()
        {
            if (commService != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the focused .NET control, or null when no window has focus on this thread.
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

        /// <summary>
        /// Checks the session and then queues one measurement read.
        /// </summary>
        private void buttonGetMSV_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            getMSV();
        }

        /// <summary>
        /// Unlike the other reads, this one is queued with AddCommonRequest. The reply fills the
        /// temperature, second value and raw boxes.
        /// </summary>
        private void getMSV()
        {
            CommRequest cr = new CommRequest();
            cr.command = (int)ENUM_COMMAND_ORP10.GET_MEASVALUE;
            commService.AddCommonRequest(cr);
        }

        /// <summary>
        /// Also queued with AddCommonRequest. The reply writes the unsigned raw value into
        /// textBoxPHRawAD.
        /// </summary>
        private void getFactoryRawAD()
        {
            CommRequest cr = new CommRequest();
            cr.command = (int)ENUM_COMMAND_ORP10.GET_FACTORYRAWAD;
            commService.AddCommonRequest(cr);
        }

        private void buttonRefreshAllParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            // Queues the same reads as the automatic refresh after Start.
            RefreshDeviceParams();
        }

        private void buttonUnlock_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            setDebugEnablePassword();
        }

        /// <summary>
        /// Sends two registers from ORP10DataModel, PASSWORD1 first and PASSWORD2 second. The
        /// reply, success or failure, triggers a full parameter refresh.
        /// </summary>
        private void setDebugEnablePassword()
        {
            CommRequest cr = new CommRequest();
            cr.command = (int)ENUM_COMMAND_ORP10.SET_DEBUGENABLE_PASSWORD;
            IList<DataUnion> list = cr.data;

            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = ORP10DataModel.DEBUGENABLE_PASSWORD1;
            list.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = ORP10DataModel.DEBUGENABLE_PASSWORD2;
            list.Add(du);

            commService.AddUserRequest(cr);
        }


        private void buttonGetCalibPH4_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            getCalibPH4();
        }

        /// <summary>
        /// The reply shows the signed value and colours the box by the PH4 bounds.
        /// </summary>
        private void getCalibPH4()
        {
            CommRequest cr = new CommRequest();
            cr.command = (int)ENUM_COMMAND_ORP10.GET_ENGCALIBPH4;

            commService.AddUserRequest(cr);
        }

        private void buttonSetCalibPH4_Click(object sender, EventArgs e)
        {
            setCalibPH4();
        }

        /// <summary>
        /// Writes the fixed value 65535 as one register instead of the text box value. SetPH4 is
        /// the path that sends the edited value, and both share the same reply branch.
        /// </summary>
        private void setCalibPH4()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            CommRequest cr = new CommRequest();
            cr.command = (int)ENUM_COMMAND_ORP10.SET_ENGCALIBPH4;
            IList<DataUnion> list = cr.data;

            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = 65535;      // 0xffff
            list.Add(du);

            commService.AddUserRequest(cr);
        }


        private void buttonGetCalibPH7_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            getCalibPH7();
        }

        private void getCalibPH7()
        {
            CommRequest cr = new CommRequest();
            cr.command = (int)ENUM_COMMAND_ORP10.GET_ENGCALIBPH7;

            commService.AddUserRequest(cr);
        }

        private void buttonSetCalibPH7_Click(object sender, EventArgs e)
        {
            setCalibPH7();
        }

        /// <summary>
        /// Same as setCalibPH4 but for the PH7 calibration command; the fixed 65535 is sent, not
        /// the box contents.
        /// </summary>
        private void setCalibPH7()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            CommRequest cr = new CommRequest();
            cr.command = (int)ENUM_COMMAND_ORP10.SET_ENGCALIBPH7;
            IList<DataUnion> list = cr.data;

            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = 65535;      // 0xffff
            list.Add(du);

            commService.AddUserRequest(cr);
        }

        /// <summary>
        /// The reply fills textBoxCalibPH10 and checks it against the ORP10 bounds.
        /// </summary>
        private void getCalibPH10()
        {
            CommRequest cr = new CommRequest();
            cr.command = (int)ENUM_COMMAND_ORP10.GET_ENGCALIBORP10;

            commService.AddUserRequest(cr);
        }

        private void buttonGetCalibPH10_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            getCalibPH10();
        }

        private void buttonSetCalibPH10_Click(object sender, EventArgs e)
        {
            setCalibPH10();
        }

        /// <summary>
        /// Sends the fixed 65535 with the ORP10 calibration command; SetPH10 sends the edited
        /// value.
        /// </summary>
        private void setCalibPH10()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            CommRequest cr = new CommRequest();
            cr.command = (int)ENUM_COMMAND_ORP10.SET_ENGCALIBORP10;
            IList<DataUnion> list = cr.data;

            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = 65535;      // 0xffff
            list.Add(du);

            commService.AddUserRequest(cr);
        }

        /// <summary>
        /// Queues the sensor type read directly; the reply selects the matching combo entry.
        /// </summary>
        private void buttonGetSensorType_Click(object sender, EventArgs e)
        {
            getSensorType();
        }

        private void getSensorType()
        {
            CommRequest cr = new CommRequest();
            cr.command = (int)ENUM_COMMAND_ORP10.GET_SENSORTYPE;

            commService.AddUserRequest(cr);
        }

        private void buttonSetSensorType_Click(object sender, EventArgs e)
        {
            setSensorType();
        }

        /// <summary>
        /// Sends the selected sensor type as one register; a selection is needed for the cast to
        /// succeed. The reply shows the result and reads the type back.
        /// </summary>
        private void setSensorType()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            CommRequest cr = new CommRequest();
            cr.command = (int)ENUM_COMMAND_ORP10.SET_SENSORTYPE;
            IList<DataUnion> list = cr.data;

            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = (ushort)(int)comboBoxSensorType.SelectedValue;
            list.Add(du);

            commService.AddUserRequest(cr);
        }

        private void buttonGetOutputType_Click(object sender, EventArgs e)
        {
            getOutputType();
        }

        /// <summary>
        /// The reply also decides which DAC spinner pair is enabled.
        /// </summary>
        private void getOutputType()
        {
            CommRequest cr = new CommRequest();
            cr.command = (int)ENUM_COMMAND_ORP10.GET_OUTPUTTYPE;

            commService.AddUserRequest(cr);
        }

        private void buttonSetOutputType_Click(object sender, EventArgs e)
        {
            setOutputType();
        }

        /// <summary>
        /// Sends the selected output type as one register. Reading it back afterwards updates the
        /// combo and the spinner enabled states.
        /// </summary>
        private void setOutputType()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            CommRequest cr = new CommRequest();
            cr.command = (int)ENUM_COMMAND_ORP10.SET_OUTPUTTYPE;
            IList<DataUnion> list = cr.data;

            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = (ushort)(int)comboBoxOutputType.SelectedValue;
            list.Add(du);

            commService.AddUserRequest(cr);
        }

        private void buttonGetMSUpperRange_Click(object sender, EventArgs e)
        {
            getMSUpperRange();
        }

        /// <summary>
        /// Reads the device's upper range into comboBoxMSUpperRange.
        /// </summary>
        private void getMSUpperRange()
        {
            CommRequest cr = new CommRequest();
            cr.command = (int)ENUM_COMMAND_ORP10.GET_PHRANGE;

            commService.AddUserRequest(cr);
        }

        private void buttonSetMSUpperRange_Click(object sender, EventArgs e)
        {
            setMSUpperRange();
        }

        /// <summary>
        /// Sends the selected upper range as one register and reads it back after the reply.
        /// </summary>
        private void setMSUpperRange()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            CommRequest cr = new CommRequest();
            cr.command = (int)ENUM_COMMAND_ORP10.SET_PHRANGE;
            IList<DataUnion> list = cr.data;

            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = (ushort)(int)comboBoxMSUpperRange.SelectedValue;
            list.Add(du);

            commService.AddUserRequest(cr);
        }

        /// <summary>
        /// Queues the three factory writes in this order. Each reply shows its own modal box and
        /// queues its own read-back, so up to three boxes appear one after another.
        /// </summary>
        private void buttonSetAll1_Click(object sender, EventArgs e)
        {
            setSensorType();
            setOutputType();
            setMSUpperRange();
        }

        private void UCORP10_KeyDown(object sender, KeyEventArgs e)
        {
        }

        #region DAC methods

        /// <summary>
        /// When no DAC write is pending, this sends the new VLOT value and blocks further spinner
        /// writes until a DAC reply re-enables them. For example, two quick clicks from 1000 send
        /// 1004 and ignore 1008, and the read-back then shows what the device stored.
        /// </summary>
        private void nudVLOT_ValueChanged(object sender, EventArgs e)
        {
            if (!IsSpinProcessed)
            {
                return;
            }
            // Spinner values stay within 0 to 4095, so the cast to 16 bits keeps them unchanged.
            ushort numericUpDownValue = (ushort)(nudVLOT.Value);

            setDacCalib(ORP10DataModel.MBR_DACCALIBIDX_VLOT, numericUpDownValue);

            IsSpinProcessed = false;
        }

        /// <summary>
        /// Same gating as VLOT, but writes the VHIT register.
        /// </summary>
        private void nudVHIT_ValueChanged(object sender, EventArgs e)
        {
            if (!IsSpinProcessed)
            {
                return;
            }
            ushort numericUpDownValue = (ushort)(nudVHIT.Value);

            setDacCalib(ORP10DataModel.MBR_DACCALIBIDX_VHIT, numericUpDownValue);

            IsSpinProcessed = false;
        }

        /// <summary>
        /// Same gating, writing the ILOT register.
        /// </summary>
        private void nudILOT_ValueChanged(object sender, EventArgs e)
        {
            if (!IsSpinProcessed)
            {
                return;
            }
            ushort numericUpDownValue = (ushort)(nudILOT.Value);

            setDacCalib(ORP10DataModel.MBR_DACCALIBIDX_ILOT, numericUpDownValue);

            IsSpinProcessed = false;
        }

        /// <summary>
        /// Same gating, writing the IHIT register.
        /// </summary>
        private void nudIHIT_ValueChanged(object sender, EventArgs e)
        {
            if (!IsSpinProcessed)
            {
                return;
            }
            ushort numericUpDownValue = (ushort)(nudIHIT.Value);

            setDacCalib(ORP10DataModel.MBR_DACCALIBIDX_IHIT, numericUpDownValue);

            IsSpinProcessed = false;
        }

        /// <summary>
        /// Writes one register. startReference carries the register index, so the single value goes
        /// to that index instead of the whole calibration block. The reply re-enables the spinners
        /// on success and always reads the block back.
        /// </summary>
        private void setDacCalib(ushort dacCalibRegister, ushort value)
        {
            CommRequest cr = new CommRequest();
            cr.command = (int)ENUM_COMMAND_ORP10.SET_DACCALIB;
            cr.startReference = dacCalibRegister;

            IList<DataUnion> list = cr.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = value;
            list.Add(du);

            commService.AddUserRequest(cr);

        }

        /// <summary>
        /// The designer attaches this handler to button1's Click.
        /// </summary>
        private void buttonGetDacCalib(object sender, EventArgs e)
        {
            getDacCalib();
        }

        /// <summary>
        /// Reads all four calibration values. The reply fills the spinners in array order and
        /// resets the write gate.
        /// </summary>
        private void getDacCalib()
        {
            CommRequest cr = new CommRequest();
            cr.command = (int)ENUM_COMMAND_ORP10.GET_DACCALIB;

            commService.AddUserRequest(cr);
        }

        private void buttonDacModeMax_Click(object sender, EventArgs e)
        {
            // The reply to this write queues GET_DACMODE, which colours the mode buttons.
            setDacMode(ORP10DataModel.CONST_DACMODE_MAX);
        }

        private void buttonDacModeMin_Click(object sender, EventArgs e)
        {
            setDacMode(ORP10DataModel.CONST_DACMODE_MIN);
        }

        private void buttonDacModeNormal_Click(object sender, EventArgs e)
        {
            setDacMode(ORP10DataModel.CONST_DACMODE_NORMAL);
        }

        /// <summary>
        /// Sends the mode code as one register; a failed write shows a modal box, and the mode is
        /// always read back.
        /// </summary>
        private void setDacMode(ushort dacMode)
        {
            CommRequest cr = new CommRequest();
            cr.command = (int)ENUM_COMMAND_ORP10.SET_DACMODE;

            IList<DataUnion> list = cr.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = dacMode;
            list.Add(du);

            commService.AddUserRequest(cr);

        }
        private void getDacMode()
        {
            CommRequest cr = new CommRequest();
            cr.command = (int)ENUM_COMMAND_ORP10.GET_DACMODE;

            commService.AddUserRequest(cr);
        }

        #endregion DAC methods

        private void buttonSetPH4_Click(object sender, EventArgs e)
        {
            SetPH4();
        }
        /// <summary>
        /// Parses the box as signed 16-bit (-32768 to 32767) and sends its bit pattern: -1 becomes
        /// 65535 and -200 becomes 65336. The read branch casts back to short, so the value
        /// round-trips. Bad input shows an error box and sends nothing.
        /// </summary>
        private void SetPH4()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            short engCalib1V = 0;

            try
            {
                engCalib1V = short.Parse(textBoxCalibPH4.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show(Properties.Resources.INFO_INPUT_ERROR);
                return;
            }

            CommRequest cr = new CommRequest();
            cr.command = (int)ENUM_COMMAND_ORP10.SET_ENGCALIBPH4;
            IList<DataUnion> list = cr.data;

            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = (ushort)engCalib1V;
            list.Add(du);

            commService.AddUserRequest(cr);
        }

        private void buttonSetPH7_Click(object sender, EventArgs e)
        {
            SetPH7();
        }

        /// <summary>
        /// Same parsing and bit-pattern conversion as SetPH4, sent with the PH7 calibration
        /// command.
        /// </summary>
        private void SetPH7()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            short engCalib1V = 0;

            try
            {
                engCalib1V = short.Parse(textBoxCalibPH7.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show(Properties.Resources.INFO_INPUT_ERROR);
                return;
            }

            CommRequest cr = new CommRequest();
            cr.command = (int)ENUM_COMMAND_ORP10.SET_ENGCALIBPH7;
            IList<DataUnion> list = cr.data;

            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = (ushort)engCalib1V;
            list.Add(du);

            commService.AddUserRequest(cr);
        }

        private void buttonSetPH10_Click(object sender, EventArgs e)
        {
            SetPH10();
        }

        /// <summary>
        /// Same conversion, taken from textBoxCalibPH10 and sent with the ORP10 calibration
        /// command; its reply reads that value back.
        /// </summary>
        private void SetPH10()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            short engCalib1V = 0;

            try
            {
                engCalib1V = short.Parse(textBoxCalibPH10.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show(Properties.Resources.INFO_INPUT_ERROR);
                return;
            }

            CommRequest cr = new CommRequest();
            cr.command = (int)ENUM_COMMAND_ORP10.SET_ENGCALIBORP10;
            IList<DataUnion> list = cr.data;

            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = (ushort)engCalib1V;
            list.Add(du);

            commService.AddUserRequest(cr);
        }
    }
}
