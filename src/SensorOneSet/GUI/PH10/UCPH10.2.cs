/*
 * Drives a PH10 device from a Windows Forms user control. Start builds a CommSrvicePH10 for the
 * chosen port settings and runs its DoWork loop on a worker thread. Each button or refresh then
 * queues a CommRequest that carries a command code and, for writes, a list of 16-bit DataUnion
 * words. The service raises MessageSend with a CommResponse on its own thread;
 * _subthread_MessageSend passes it through Invoke to Message, whose switch decodes the words into
 * text boxes, combo selections and colours, and most write responses queue the matching read so
 * the controls show what the device reports. The commService field is the shared run state: it is
 * null when stopped, IsRunning tests only that, and the request helpers dereference it, so Start
 * must come before any request.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;

using Com.DrasaRen.SensorOneSet.Properties;
using Com.DrasaRen.SensorOneSet.Common;
using System.Collections.Generic;
using Modbus.Data;

namespace Com.DrasaRen.SensorOneSet.GUI.PH10
{
    public partial class UCPH10 : UserControl, ICommController
    {

        /// <summary>
        /// Win32 GetFocus returns the handle of the window that has keyboard focus in the calling
        /// thread's message queue, or zero when that thread has none.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr GetFocus();

        /// <summary>
        /// The setter stores the parameters and rewrites the read-only summary box through
        /// setCommParams, which dereferences the value, so assigning null here throws. The getter
        /// returns the field, which Stop resets to null.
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
        /// Null whenever communication is stopped. IsRunning tests only this reference, and every
        /// Get/Set helper below calls a method on it, so those helpers may only run after Start has
        /// created it.
        /// </summary>
        private CommSrvicePH10 commService = null;

        /// <summary>
        /// Filled in Load in the order VLOT, VHIT, ILOT, IHIT. The GET_DACCALIB handler copies
        /// response word i into element i, so this order must match the order in which the device
        /// returns its calibration words.
        /// </summary>
        private NumericUpDown[] arrayNudDacCalib;
        /// <summary>
        /// Gate for spinner-driven writes. While true, the first ValueChanged sends one
        /// SET_DACCALIB and clears the flag, so further spins send nothing. It is set true again by
        /// a successful SET_DACCALIB response or after a GET_DACCALIB reload, and it is cleared
        /// during that reload so the loaded values send no writes.
        /// </summary>
        private bool IsSpinProcessed = true; 

        /// <summary>
        /// buttonStartComm_Click assigns this field directly rather than through the property, so
        /// on that path the summary box is refreshed only when the settings come from the dialog.
        /// </summary>
        public DeviceCommParams deviceCommParams = null;
        /// <summary>
        /// Registers the control with the CommPortManager singleton, which lets
        /// StopAllCommController reach this instance as well as the others.
        /// </summary>
        public UCPH10()
        {
            this.InitializeComponent();
            CommPortManager.GetInstance().AddCloseableWindow(this);
        }

        /// <summary>
        /// Start sequence: stop all controllers, pick the port settings, create the service and its
        /// worker thread, wait until the thread is alive, queue the unlock and the parameter reads,
        /// then flip the buttons. Requests are queued only after the service exists, because every
        /// helper dereferences commService.
        /// </summary>
        private void buttonStartComm_Click(object sender, EventArgs e)
        {
            // Runs before the settings are chosen, so even a cancelled dialog below leaves every
            // registered controller stopped.
            CommPortManager.GetInstance().StopAllCommController();
            // The globally selected settings are taken once and cleared, so a later Start without
            // a new selection opens the settings dialog instead of reusing them.
            this.deviceCommParams = GlobalData.SelectedDeviceCommParams;
            GlobalData.SelectedDeviceCommParams = null;

            // With no preselected settings the user chooses them in a dialog. Cancel returns here
            // with the buttons unchanged and no service created.
            if (deviceCommParams == null)
            {
                FormDeviceCommParams dlgDeviceCommParams = new FormDeviceCommParams();
                if (System.Windows.Forms.DialogResult.OK == dlgDeviceCommParams.ShowDialog())
                {
                    this.deviceCommParams = dlgDeviceCommParams.deviceCommParams;
                    // Only this path updates the summary box; settings taken from GlobalData above
                    // leave it as it was.
                    setCommParams();
                }
                else return;
            }

            // The handler is attached before the thread starts, so it is in place for every
            // response that DoWork raises.
            commService = new CommSrvicePH10(deviceCommParams);
            commService.MessageSend += new CommSrvicePH10.MessageEventHandler(_subthread_MessageSend);
            Thread t = new Thread(new ThreadStart(commService.DoWork));
            // LANGUAGE_IDX 0 selects zh-CN and any other value selects en-US. This sets the worker
            // thread's UI culture, which governs resource lookups made on that thread; the UI
            // thread's culture is untouched.
            int langId = Settings.Default.LANGUAGE_IDX;
            if (langId == 0)
            {
                t.CurrentUICulture = new System.Globalization.CultureInfo("zh-CN");
            }
            else
            {
                t.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
            }
            t.Name = "CommServicePH10";

            // Thread.Start can return before the thread is running. The empty loop below spins
            // until IsAlive turns true, and only then are requests queued.
            t.Start();

            // 等待线程开启
            while (!t.IsAlive) ;

            // Sends the unlock words first. Its response handler calls RefreshDeviceParams again,
            // so after Start each of those reads is requested twice: once by the next line and
            // once when the unlock reply arrives.
            this.SetDebugEnablePassword();

            this.RefreshDeviceParams();

            // Start stays disabled and Stop enabled until Stop reverses both, and the marquee
            // style shows that communication is running.
            buttonStartComm.Enabled = false;
            buttonStopComm.Enabled = true;

            this.progressBar.Style = ProgressBarStyle.Marquee;

        }
        
        /// <summary>
        /// Queues eight reads in a fixed order and returns at once; each answer arrives later
        /// through Message. GetMSV goes through AddCommonRequest while the others use
        /// AddUserRequest. Sensor type, output type, range, DAC calibration and DAC mode are not
        /// read here.
        /// </summary>
        private void RefreshDeviceParams()
        {
            this.GetModInfo();
            this.GetDeviceInfo();
            this.GetUsart();
            this.GetMSV();
            this.GetTempCompensateEnable();
            this.GetCalibPH4();
            this.GetCalibPH7();
            this.GetCalibPH10();
        }

        /// <summary>
        /// Stop is public as well, so other code can end communication through the same path as
        /// this button.
        /// </summary>
        private void buttonStopComm_Click(object sender, EventArgs e)
        {
            this.Stop();
        }

        /// <summary>
        /// Binds every combo box to its PH10DataModel list, sets the idle button and progress
        /// state, hides the factory controls and builds the spinner array. Message and the DAC
        /// calibration handlers depend on this having run first.
        /// </summary>
        private void UCPH10_Load(object sender, EventArgs e)
        {
            // Each list is shown by Name and selected by Value. Responses set SelectedValue, and
            // the write paths unbox it as int, so the Value members have to be ints.
            comboBoxUsartProtocol.DataSource = PH10DataModel.commProtocol;
            comboBoxUsartProtocol.DisplayMember = "Name";
            comboBoxUsartProtocol.ValueMember = "Value";

            comboBoxUsartBaudrate.DataSource = PH10DataModel.commBaudrate;
            comboBoxUsartBaudrate.DisplayMember = "Name";
            comboBoxUsartBaudrate.ValueMember = "Value";


            comboBoxUsartDataBits.DataSource = PH10DataModel.commDatabits;
            comboBoxUsartDataBits.DisplayMember = "Name";
            comboBoxUsartDataBits.ValueMember = "Value";
            // Clearing the selection leaves the combo blank until the device reply selects a
            // value. Protocol and baud rate above are not cleared, so they keep the first item
            // that binding selects.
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

            // Idle state: only Start is usable, and the progress bar is switched from the
            // designer's marquee style to the static block style.
            this.buttonStartComm.Enabled = true;
            this.buttonStopComm.Enabled = false;

            // 通讯没有开始时 发送按钮不可用
            this.progressBar.Style = ProgressBarStyle.Blocks;

            // The factory group is hidden and the manufacture date, time and serial boxes are
            // disabled, with their fill and set buttons hidden.
            groupBoxFactoryConfig.Visible = false;
            textBoxDeviceManuDate.Enabled = false;
            textBoxDeviceManuTime.Enabled = false;
            textBoxDeviceSerNo.Enabled = false;
            buttonFillModInfo.Visible = false;
            buttonSetModInfo.Visible = false;

            // The four spinners start disabled. The GET_OUTPUTTYPE response enables the voltage
            // pair or the current pair depending on the reported type.
            arrayNudDacCalib = new NumericUpDown[] { nudVLOT, nudVHIT, nudILOT, nudIHIT};
            for (int i = 0; i < arrayNudDacCalib.Length; i++)
            {
                arrayNudDacCalib[i].Enabled = false;
            }
        }

        #region communicate
        /// <summary>
        /// Runs on the worker thread. Invoke hands the response to Message on the UI thread, which
        /// the controls require. An exception thrown while handling the response is shown in the
        /// status box. Any other exception from the invoke, for example after the control has
        /// been disposed, is dropped, and so is that response.
        /// </summary>
        private void _subthread_MessageSend(object sender, MessageEventArgs e)
        {
            try
            {
                MessageHandler msgh = new MessageHandler(MessageGuarded);
                this.Invoke(msgh, new object[] { e });
            }
            catch (Exception)
            {

            }
        }
        private void MessageGuarded(MessageEventArgs e)
        {
            try
            {
                Message(e);
            }
            catch (Exception ex)
            {
                this.textBoxCurrentStatus.BackColor = Color.Red;
                this.SetCurrentStatusAndShowMessage(ex.Message);
            }
        }

        /// <summary>
        /// Writes the timestamped text to the status box and then shows that same text in a modal
        /// box. On the UI thread this holds up the pending Invoke, and with it the worker, until
        /// the box is closed.
        /// </summary>
        private void SetCurrentStatusAndShowMessage(string message)
        {
            this.textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
            MessageBox.Show(this.textBoxCurrentStatus.Text);
        }

        /// <summary>
        /// DateTime.Now is turned into text with the current culture, so the timestamp format
        /// follows the UI thread's culture.
        /// </summary>
        private void SetCurrentStatus(string message)
        {
            this.textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
        }
        /// <summary>
        /// Signature of MessageGuarded, used to hand a response to Invoke.
        /// </summary>
        public delegate void MessageHandler(MessageEventArgs e);
        /// <summary>
        /// Dispatches one device response on the UI thread. The status colour is set first, then
        /// the matching case decodes rp.data. Message boxes shown in several cases are modal, and
        /// because Invoke is synchronous the worker thread waits until they are dismissed.
        /// </summary>
        public void Message(MessageEventArgs e)
        {
            CommResponse rp = e.commRespose;
            // A command number with no enum member matches no case below; such a response only
            // changes the status colour.
            ENUM_COMMAND_PH10 cmd = (ENUM_COMMAND_PH10)rp.command;
            // Any nonzero errorCode turns the status box red and zero turns it light green. This
            // happens for every response before the switch, including commands that no case
            // handles.
            if (rp.errorCode != 0)
                this.textBoxCurrentStatus.BackColor = Color.Red;
            else
                this.textBoxCurrentStatus.BackColor = Color.LightGreen;

            switch (cmd)
            {
                // Reads three signed words. Words 0 and 1 are divided by 100, so 2534 shows
                // "25.34" and -150 shows "-1.5". Word 2 goes to the raw AD box unscaled.
                case ENUM_COMMAND_PH10.GET_MEASVALUE:
                    if (rp.errorCode != 0)
                    {
                        string strFail = Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_FAIL");
                        this.SetCurrentStatus(strFail + "\t" + rp.errorText);
                    }
                    else
                    {
                        // SHORT16_0 reads the word as signed, unlike the USHORT16_0 used by
                        // GET_FACTORYRAWAD for the same raw AD box.
                        short value = rp.data[0].SHORT16_0;
                        this.textBoxMSVTemp.Text = (value / 100.0).ToString();
                        value = rp.data[1].SHORT16_0;
                        this.textBoxMSVSM.Text = (value / 100.0).ToString();
                        value = rp.data[2].SHORT16_0;
                        this.textBoxPHRawAD.Text = value.ToString();

                        this.SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_OK") + "\t" + rp.errorText);
                    }
                    break;
                // Selects the compensation option whose Value equals the returned word. The value
                // is widened to int, the type that SetTempCompensateEnable unboxes from
                // SelectedValue.
                case ENUM_COMMAND_PH10.GET_TEMPCOMPENSATE:
                    if (rp.errorCode != 0)
                    {
                        string strFail = ResourcesPH10.ResourceManager.GetString("READ_TEMP_SENSOR_FAIL");
                        this.SetCurrentStatus(strFail + "\t" + rp.errorText);
                    }
                    else
                    {
                        UInt16 value = rp.data[0].USHORT16_0;
                        this.comboBoxTempCompensate.SelectedValue = (int)value;
                        string strOk = ResourcesPH10.ResourceManager.GetString("READ_TEMP_SENSOR_OK");
                        this.SetCurrentStatus(strOk + "\t" + rp.errorText);
                    }
                    break;
                // Write responses follow one pattern: a modal box and the status line report the
                // result, then the matching read is queued whatever the outcome, so the combo
                // shows the device's value rather than the one the user picked.
                case ENUM_COMMAND_PH10.SET_TEMPCOMPENSATE:
                    if (rp.errorCode != 0)
                    {
                        string strFail = ResourcesPH10.ResourceManager.GetString("WRITE_TEMP_SENSOR_FAIL");
                        string msg = strFail + "\t" + rp.errorText;
                        MessageBox.Show(msg);
                        this.SetCurrentStatus(msg);
                    }
                    else
                    {
                        string strOk = ResourcesPH10.ResourceManager.GetString("WRITE_TEMP_SENSOR_OK");
                        string msg = strOk + "\t" + rp.errorText;
                        MessageBox.Show(msg);
                        this.SetCurrentStatus(msg);
                    }
                    this.GetTempCompensateEnable();
                    break;

                // Sensor type read. On success the returned word selects the sensor-type combo
                // entry.
                case ENUM_COMMAND_PH10.GET_SENSORTYPE:
                    if (rp.errorCode != 0)
                    {
                        this.SetCurrentStatus("读取传感器类型失败" + "\t" + rp.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatus("读取传感器类型成功" + "\t" + rp.errorText);
                        UInt16 value = rp.data[0].USHORT16_0;
                        this.comboBoxSensorType.SelectedValue = (int)value;
                    }
                    break;
                // Sensor type write reply. It is reported in a box and the status line, then
                // GetSensorType re-reads the value.
                case ENUM_COMMAND_PH10.SET_SENSORTYPE:
                    if (rp.errorCode != 0)
                    {
                        string msg = "设置传感器类型失败" + "\t" + rp.errorText;
                        MessageBox.Show(msg);
                        this.SetCurrentStatus(msg);
                    }
                    else
                    {
                        string msg = "设置传感器类型成功" + "\t" + rp.errorText;
                        MessageBox.Show(msg);
                        this.SetCurrentStatus(msg);
                    }
                    this.GetSensorType();
                    break;


                // Output type read. Besides selecting the combo entry, it decides which DAC
                // calibration spinners can be edited.
                case ENUM_COMMAND_PH10.GET_OUTPUTTYPE:
                    if (rp.errorCode != 0)
                    {
                        this.SetCurrentStatus("读取输出类型失败" + "\t" + rp.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatus("读取输出类型成功" + "\t" + rp.errorText);

                        // The two voltage types enable only the VLOT/VHIT pair and the two current
                        // types enable only the ILOT/IHIT pair.
                        int outputType = rp.data[0].USHORT16_0;
                        this.comboBoxOutputType.SelectedValue = outputType;
                        if (PH10DataModel.CONST_OUTPUTTYPE_U == outputType ||
                            PH10DataModel.CONST_OUTPUTTYPE_U_RS485 == outputType)
                        {
                            this.nudVLOT.Enabled = true;
                            this.nudVHIT.Enabled = true;
                            this.nudILOT.Enabled = false;
                            this.nudIHIT.Enabled = false;
                        }
                        if (PH10DataModel.CONST_OUTPUTTYPE_I == outputType ||
                             PH10DataModel.CONST_OUTPUTTYPE_I_RS485 == outputType)
                        {
                            this.nudVLOT.Enabled = false;
                            this.nudVHIT.Enabled = false;
                            this.nudILOT.Enabled = true;
                            this.nudIHIT.Enabled = true;
                        }
                        // RS485 alone disables all four spinners. A value that matches none of the
                        // five constants leaves the enabled state as it was.
                        if (PH10DataModel.CONST_OUTPUTTYPE_RS485 == outputType)
                        {
                            this.nudVLOT.Enabled = false;
                            this.nudVHIT.Enabled = false;
                            this.nudILOT.Enabled = false;
                            this.nudIHIT.Enabled = false;
                        }
                    }
                    break;
                // After the write, GetOutputType runs again, and its reply re-applies the spinner
                // enabling for the type the device now reports.
                case ENUM_COMMAND_PH10.SET_OUTPUTTYPE:
                    if (rp.errorCode != 0)
                    {
                        string msg = "设置输出类型失败" + "\t" + rp.errorText;
                        MessageBox.Show(msg);
                        this.SetCurrentStatus(msg);
                    }
                    else
                    {
                        string msg = "设置输出类型成功" + "\t" + rp.errorText;
                        MessageBox.Show(msg);
                        this.SetCurrentStatus(msg);
                    }
                    this.GetOutputType();
                    break;

                // Reads one unsigned word into comboBoxMSUpperRange, which SetMSUpperRange writes
                // back through SET_PHRANGE.
                case ENUM_COMMAND_PH10.GET_PHRANGE:
                    if (rp.errorCode != 0)
                    {
                        this.SetCurrentStatus("读取最大含水量失败" + "\t" + rp.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatus("读取最大含水量成功" + "\t" + rp.errorText);
                        UInt16 value = rp.data[0].USHORT16_0;
                        this.comboBoxMSUpperRange.SelectedValue = (int)value;
                    }
                    break;
                // Reports the range write, then GetMSUpperRange re-reads it.
                case ENUM_COMMAND_PH10.SET_PHRANGE:
                    if (rp.errorCode != 0)
                    {
                        string msg = "设置最大含水量失败" + "\t" + rp.errorText;
                        MessageBox.Show(msg);
                        this.SetCurrentStatus(msg);
                    }
                    else
                    {
                        string msg = "设置最大含水量成功" + "\t" + rp.errorText;
                        MessageBox.Show(msg);
                        this.SetCurrentStatus(msg);
                    }
                    this.GetMSUpperRange();
                    break;

                // Fills the same raw AD box as GET_MEASVALUE but reads the word unsigned: 65535
                // shows "65535" here and "-1" through the measurement path.
                case ENUM_COMMAND_PH10.GET_FACTORYRAWAD:
                    if (rp.errorCode != 0)
                    {
                        this.SetCurrentStatus("读取工厂原始AD失败" + "\t" + rp.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatus("读取工厂原始AD成功" + "\t" + rp.errorText);
                        UInt16 value = rp.data[0].USHORT16_0;
                        this.textBoxPHRawAD.Text = value.ToString();
                    }
                    break;
                // 4323 4324
                case ENUM_COMMAND_PH10.GET_ENGCALIBPH4:
                    // The word is reinterpreted as Int16, so 65535 shows as -1 and 40000 as
                    // -25536. SetPH4 converts the typed Int16 back the same way, so the value
                    // round-trips.
                    if (rp.errorCode != 0)
                    {
                        string strFail = ResourcesPH10.ResourceManager.GetString("READ_PH4_CALIBVALUE_FAIL");
                        this.SetCurrentStatus(strFail + "\t" + rp.errorText);
                    }
                    else
                    {
                        Int16 value = (Int16)rp.data[0].USHORT16_0;
                        this.textBoxCalibPH4.Text = value.ToString();

                        // A value equal to FACTORY_AD_PH4_LOW or FACTORY_AD_PH4_HIGH is in range
                        // and shown white; only values strictly outside the limits turn the box
                        // yellow.
                        if ((value > PH10DataModel.FACTORY_AD_PH4_HIGH) || (value < PH10DataModel.FACTORY_AD_PH4_LOW))
                        {
                            this.textBoxCalibPH4.BackColor = Color.Yellow;
                        }
                        else
                        {
                            this.textBoxCalibPH4.BackColor = Color.White;
                        }

                        string strOk = ResourcesPH10.ResourceManager.GetString("READ_PH4_CALIBVALUE_OK");
                        this.SetCurrentStatus(strOk + "\t" + rp.errorText);
                    }
                    break;
                // Both SetCalibPH4 and SetPH4 send this command, so their replies are handled
                // alike. After either one, GetCalibPH4 re-reads the stored value and re-applies
                // the range colouring.
                case ENUM_COMMAND_PH10.SET_ENGCALIBPH4:
                    if (rp.errorCode != 0)
                    {
                        string strFail = ResourcesPH10.ResourceManager.GetString("WRITE_PH4_CALIBVALUE_FAIL");
                        string msg = strFail + "\t" + rp.errorText;
                        MessageBox.Show(msg);
                        this.SetCurrentStatus(msg);
                    }
                    else
                    {
                        string strOk = ResourcesPH10.ResourceManager.GetString("WRITE_PH4_CALIBVALUE_OK");
                        string msg = strOk + "\t" + rp.errorText;
                        MessageBox.Show(msg);
                        this.SetCurrentStatus(msg);
                    }
                    this.GetCalibPH4();
                    break;


                // 4325 4326
                case ENUM_COMMAND_PH10.GET_ENGCALIBPH7:
                    // Same decode and colouring as the pH 4 case, checked against the
                    // FACTORY_AD_PH7 limits.
                    if (rp.errorCode != 0)
                    {
                        string strFail = ResourcesPH10.ResourceManager.GetString("READ_PH7_CALIBVALUE_FAIL");
                        this.SetCurrentStatus(strFail + "\t" + rp.errorText);
                    }
                    else
                    {
                        Int16 value = (Int16)rp.data[0].USHORT16_0;
                        this.textBoxCalibPH7.Text = value.ToString();

                        if ((value > PH10DataModel.FACTORY_AD_PH7_HIGH) || (value < PH10DataModel.FACTORY_AD_PH7_LOW))
                        {
                            this.textBoxCalibPH7.BackColor = Color.Yellow;
                        }
                        else
                        {
                            this.textBoxCalibPH7.BackColor = Color.White;
                        }

                        string strOk = ResourcesPH10.ResourceManager.GetString("READ_PH7_CALIBVALUE_OK");
                        this.SetCurrentStatus(strOk + "\t" + rp.errorText);
                    }
                    break;
                // Answers both SetCalibPH7 and SetPH7. The re-read below refreshes the pH 7 box
                // and its colour.
                case ENUM_COMMAND_PH10.SET_ENGCALIBPH7:
                    if (rp.errorCode != 0)
                    {
                        string strFail = ResourcesPH10.ResourceManager.GetString("WRITE_PH7_CALIBVALUE_FAIL");
                        string msg = strFail + "\t" + rp.errorText;
                        MessageBox.Show(msg);
                        this.SetCurrentStatus(msg);
                    }
                    else
                    {
                        string strOk = ResourcesPH10.ResourceManager.GetString("WRITE_PH7_CALIBVALUE_OK");
                        string msg = strOk + "\t" + rp.errorText;
                        MessageBox.Show(msg);
                        this.SetCurrentStatus(msg);
                    }
                    this.GetCalibPH7();
                    break;



                // 4327 4328
                case ENUM_COMMAND_PH10.GET_ENGCALIBPH10:
                    // Same decode and colouring as the pH 4 case, checked against the
                    // FACTORY_AD_PH10 limits.
                    if (rp.errorCode != 0)
                    {
                        string strFail = ResourcesPH10.ResourceManager.GetString("READ_PH10_CALIBVALUE_FAIL");
                        this.SetCurrentStatus(strFail + "\t" + rp.errorText);
                    }
                    else
                    {
                        Int16 value = (Int16)rp.data[0].USHORT16_0;
                        this.textBoxCalibPH10.Text = value.ToString();

                        if ((value > PH10DataModel.FACTORY_AD_PH10_HIGH) || (value < PH10DataModel.FACTORY_AD_PH10_LOW))
                        {
                            this.textBoxCalibPH10.BackColor = Color.Yellow;
                        }
                        else
                        {
                            this.textBoxCalibPH10.BackColor = Color.White;
                        }

                        string strOk = ResourcesPH10.ResourceManager.GetString("READ_PH10_CALIBVALUE_OK");
                        this.SetCurrentStatus(strOk + "\t" + rp.errorText);
                    }
                    break;
                // Answers both SetCalibPH10 and SetPH10, followed by a re-read of the pH 10 value.
                case ENUM_COMMAND_PH10.SET_ENGCALIBPH10:
                    if (rp.errorCode != 0)
                    {
                        string strFail = ResourcesPH10.ResourceManager.GetString("WRITE_PH10_CALIBVALUE_FAIL");
                        string msg = strFail + "\t" + rp.errorText;
                        MessageBox.Show(msg);
                        this.SetCurrentStatus(msg);
                    }
                    else
                    {
                        string strOk = ResourcesPH10.ResourceManager.GetString("WRITE_PH10_CALIBVALUE_OK");
                        string msg = strOk + "\t" + rp.errorText;
                        MessageBox.Show(msg);
                        this.SetCurrentStatus(msg);
                    }
                    this.GetCalibPH10();
                    break;

                // 调试设备 
                case ENUM_COMMAND_PH10.GET_DEVICE_NAMEVERSION:
                    // Builds a "name Ver a.b c.d" string from the first four words and, on
                    // success, widens the DAC calibration spinners.
                    if (rp.errorCode != 0)
                        this.SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_FAIL") + "\t" + rp.errorText);
                    else
                    {
                        this.SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_OK") + "\t" + rp.errorText);
                        // The array has a fixed size. Entries past the end of a short response
                        // stay 0, and the code below reads indexes 0 to 3.
                        short[] tmp = new short[PH10DataModel.MBR_DEVICE_NAMEVERSION_NUM];
                        IList<DataUnion> ret1 = rp.data;
                        for (int i = 0; i < ret1.Count; i++)
                        {
                            DataUnion du = ret1[i];
                            tmp[i] = du.SHORT16_0;
                        }
                        short s1 = tmp[0];
                        short s2 = tmp[1];
                        short s3 = tmp[2];
                        short s4 = tmp[3];

                        string str;
                        // Word 0 must equal MODULEINFO_PRODUCT_SERIES and word 1, read as
                        // unsigned, must equal 10 for the known device name. Otherwise the
                        // unknown-device text is used, and the version numbers are still appended.
                        if (s1 == PH10DataModel.MODULEINFO_PRODUCT_SERIES && (ushort)s2 == 10)
                        {
                            str = Constant.CONST_DEVICE_PH10;
                        }
                        else
                            str = Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
                        str += " ";
                        str += "Ver";
                        // Each version word holds two numbers as high byte and low byte: 259 gives
                        // "1.3" and 2561 gives "10.1".
                        string strTmp = string.Format("{0}.{1}", tmp[2] / 256, tmp[2] % 256);
                        str += strTmp;
                        str += " ";
                        strTmp = string.Format("{0}.{1}", tmp[3] / 256, tmp[3] % 256);
                        str += strTmp;
                        // Runs on every successful reply, whether or not the device was
                        // recognised. Values are not changed, so no ValueChanged fires.
                        // NumericUpDown.Value throws for values above Maximum, so GET_DACCALIB
                        // words above the designer's 1023 load only after this reply.
                        for(int i = 0; i < arrayNudDacCalib.Length; i++)
                        {
                            NumericUpDown nud = arrayNudDacCalib[i];
                            nud.Maximum = 4095;
                            nud.Increment = 4;
                        }
                        this.textBoxDeviceInfo.Text = str;

                    }
                    break;
                // Unpacks the manufacture record: word 0 is shown as the first date part, and
                // words 1 and 2 each hold two numbers as high byte and low byte. Word 3 is the
                // serial number.
                case ENUM_COMMAND_PH10.GET_MODINFO:
                    if (rp.errorCode != 0)
                        this.SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MODINFO_FAIL") + "\t" + rp.errorText);
                    else
                    {
                        this.SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MODINFO_OK") + "\t" + rp.errorText);
                        short[] tmp = new short[PH10DataModel.MBR_D_MODINFO_NUM + 1];
                        IList<DataUnion> ret1 = rp.data;
                        for (int i = 0; i < ret1.Count; i++)
                        {
                            DataUnion du = ret1[i];
                            tmp[i] = du.SHORT16_0;
                        }

                        // For example, word 1 = 3103 gives "12" and "31" (12 * 256 + 31), and word
                        // 2 = 3614 gives "14:30". Parts are not zero-padded, so a minute of 5
                        // shows as ":5".
                        string str = string.Format("{0}-{1}-{2}", tmp[0], tmp[1] / 256, tmp[1] % 256);
                        this.textBoxDeviceManuDate.Text = str;
                        str = string.Format("{0}:{1}", tmp[2] / 256, tmp[2] % 256);
                        this.textBoxDeviceManuTime.Text = str;
                        // The serial number is shown signed, so stored values above 32767 appear
                        // negative, although SetModInfo parses this box as ushort.
                        short s = tmp[3];
                        this.textBoxDeviceSerNo.Text = s.ToString();
                    }
                    break;
                // Uses the helper that also shows a modal box, then re-reads the record so the
                // boxes show what the device stored.
                case ENUM_COMMAND_PH10.SET_MODINFO:
                    if (rp.errorCode != 0)
                        this.SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_MODINFO_FAIL") + "\t" + rp.errorText);
                    else
                        this.SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_MODINFO_OK") + "\t" + rp.errorText);

                    this.GetModInfo();
                    break;
                // Index order here is address, baud rate, protocol, parity, data bits, stop bits,
                // response delay, active output interval. buttonSetUsart_Click sends the words in
                // the same order, and both must change together.
                case ENUM_COMMAND_PH10.GET_USART:
                    if (rp.errorCode != 0)
                        this.SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_USART_FAIL") + "\t" + rp.errorText);
                    else
                    {
                        this.SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_USART_OK") + "\t" + rp.errorText);
                        short[] tmp = new short[PH10DataModel.MBR_USART_NUM + 1];
                        IList<DataUnion> ret1 = rp.data;
                        for (int i = 0; i < ret1.Count; i++)
                        {
                            DataUnion du = ret1[i];
                            tmp[i] = du.SHORT16_0;
                        }

                        this.textBoxUsartAddress.Text = tmp[0].ToString();
                        this.comboBoxUsartBaudrate.SelectedValue = (int)tmp[1];
                        this.comboBoxUsartProtocol.SelectedValue = (int)tmp[2];
                        this.comboBoxUsartParity.SelectedValue = (int)tmp[3];
                        this.comboBoxUsartDataBits.SelectedValue = (int)tmp[4];
                        this.comboBoxUsartStopBits.SelectedValue = (int)tmp[5];
                        this.textBoxUsartResponseDelay.Text = tmp[6].ToString();
                        this.textBoxUsartActiveOutputInterval.Text = tmp[7].ToString();
                    }
                    break;
                // Reports the serial-settings write in a box and the status line, then re-reads
                // the settings with GetUsart.
                case ENUM_COMMAND_PH10.SET_USART:
                    if (rp.errorCode != 0)
                        this.SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_USART_FAIL") + "\t" + rp.errorText);
                    else
                        this.SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_USART_OK") + "\t" + rp.errorText);
                    this.GetUsart();
                    break;

                // Success and failure are both only written to the status line, and all device
                // parameters are re-requested either way.
                case ENUM_COMMAND_PH10.SET_DEBUGENABLE_PASSWORD:
                    if (rp.errorCode != 0)
                    {
                        string msg = "设置解锁失败" + "\t" + rp.errorText;
                        this.SetCurrentStatus(msg);
                    }
                    else
                    {
                        string msg = "设置解锁成功" + "\t" + rp.errorText;
                        this.SetCurrentStatus(msg);
                    }
                    this.RefreshDeviceParams();
                    break;

                // Loads the four calibration words into the spinners. Word i goes to
                // arrayNudDacCalib[i], so a response with more than four words would index past
                // the array.
                case ENUM_COMMAND_PH10.GET_DACCALIB:
                    if (rp.errorCode != 0)
                    {
                        this.SetCurrentStatus("读取输出校准数据失败" + "\t" + rp.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatus("读取输出校准数据成功" + "\t" + rp.errorText);
                        ushort[] values = new ushort[PH10DataModel.MBR_DACCALIBIDX_NUM];

                        IList<DataUnion> ret1 = rp.data;
                        // Cleared before the assignments, because each Value change raises
                        // ValueChanged, which would otherwise send the value straight back as a
                        // write. If an assignment throws, the exception leaves before the flag is
                        // set again, and spinner writes stay blocked.
                        this.IsSpinProcessed = false;
                        for(int i = 0; i < ret1.Count; i++)
                        {
                            DataUnion du = ret1[i];
                            (arrayNudDacCalib[i]).Value = du.USHORT16_0;
                        }
                        // Re-arms the spinners only after all values have been loaded. The flag is
                        // cleared while loading, so the Value assignments above send no writes.
                        this.IsSpinProcessed = true;
                    }
                    break;
                // Success re-arms the spinners at once. After a failure the flag stays false until
                // the reload queued below succeeds, and the reload also sets each spinner back to
                // the device's value.
                case ENUM_COMMAND_PH10.SET_DACCALIB:
                    if (rp.errorCode != 0)
                    {
                        string msg = "设置输出校准数据失败" + "\t" + rp.errorText;
                        MessageBox.Show(msg);
                        this.SetCurrentStatus(msg);
                    }
                    else
                    {
                        string msg = "设置输出校准数据成功" + "\t" + rp.errorText;
                        this.SetCurrentStatus(msg);
                        this.IsSpinProcessed = true;
                    }
                    this.GetDacCalib();
                    break;
                // Colours the three mode buttons so the active one is green. Any value other than
                // CONST_DACMODE_MAX or CONST_DACMODE_MIN is shown as Normal.
                case ENUM_COMMAND_PH10.GET_DACMODE:
                    if (rp.errorCode != 0)
                    {
                        this.SetCurrentStatus("读取DAC输出模式失败" + "\t" + rp.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatus("读取DAC输出模式成功" + "\t" + rp.errorText);
                        IList<DataUnion> ret1 = rp.data;
                        ushort tmp = ret1[0].USHORT16_0;
                        if(PH10DataModel.CONST_DACMODE_MAX == tmp)
                        {
                            buttonDacModeMax.BackColor = Color.Green;
                            buttonDacModeMin.BackColor = Color.Gray;
                            buttonDacModeNormal.BackColor = Color.Gray;
                        }
                        else if(PH10DataModel.CONST_DACMODE_MIN == tmp)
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
                // A failure pops up a box but a success only updates the status line. GetDacMode
                // then recolours the buttons from the device's reply.
                case ENUM_COMMAND_PH10.SET_DACMODE:
                    if (rp.errorCode != 0)
                    {
                        string msg = "设置DAC输出模式失败" + "\t" + rp.errorText;
                        MessageBox.Show(msg);
                        this.SetCurrentStatus(msg);
                    }
                    else
                    {
                        string msg = "设置DAC输出模式成功" + "\t" + rp.errorText;
                        this.SetCurrentStatus(msg);
                    }
                    this.GetDacMode();
                    break;
            }
        }

        #endregion communicate

        /// <summary>
        /// Builds the human-readable summary of deviceCommParams by looking up the display name of
        /// each numeric setting in the Constant lists.
        /// </summary>
        private void setCommParams()
        {
            byte mod = (byte)deviceCommParams.modbusAddress;
            string com = deviceCommParams.commPort;

            DataItem item = null;
            // Linear search that stops at the first matching value. When nothing matches, item
            // keeps the last entry, so that entry's name is shown. An empty list leaves item null,
            // and item.name then throws.
            for (int i = 0; i < Constant.commBaudrate.Count; i++)
            {
                item = (DataItem)Constant.commBaudrate[i];
                if (item.value == deviceCommParams.commBaudrate) break;
            }
            String baud = item.name;

            for (int i = 0; i < Constant.commProtocol.Count; i++)
            {
                item = (DataItem)Constant.commProtocol[i];
                if (item.value == deviceCommParams.commProtocol) break;
            }
            String type = item.name;

            for (int i = 0; i < Constant.commDatabits.Count; i++)
            {
                item = (DataItem)Constant.commDatabits[i];
                if (item.value == deviceCommParams.commDatabits) break;
            }
            String data = item.name;

            for (int i = 0; i < Constant.commParity.Count; i++)
            {
                item = (DataItem)Constant.commParity[i];
                // Parity and stop bits are enum-typed in DeviceCommParams, so they are cast to int
                // to compare with the list values.
                if (item.value == (int)deviceCommParams.commParity) break;
            }
            String pari = item.name;

            for (int i = 0; i < Constant.commStopbits.Count; i++)
            {
                item = (DataItem)Constant.commStopbits[i];
                if (item.value == (int)deviceCommParams.commStopbits) break;
            }
            String stop = item.name;

            // The resource format string receives its arguments in the order address, protocol,
            // port, baud rate, data bits, parity, stop bits.
            string msg = string.Format(Resources.ResourceManager.GetString("INFO_DEVICE_COMM_INFO"), mod, type, com, baud, data, pari, stop);
            textBoxCommParams.Text = msg;
        }

        /// <summary>
        /// Checks that communication has started before queuing the name/version read.
        /// </summary>
        private void buttonGetDeviceInfo_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.GetDeviceInfo();
        }

        /// <summary>
        /// Queues a read with no payload. Like the other helpers it calls commService directly, so
        /// it needs a started service.
        /// </summary>
        private void GetDeviceInfo()
        {
            CommRequest cmdInfo = new CommRequest();
            cmdInfo.command = (UInt16)ENUM_COMMAND_PH10.GET_DEVICE_NAMEVERSION;
            commService.AddUserRequest(cmdInfo);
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
            CommRequest cmdInfo = new CommRequest();
            cmdInfo.command = (UInt16)ENUM_COMMAND_PH10.GET_MODINFO;
            commService.AddUserRequest(cmdInfo);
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
        /// <summary>
        /// Queues the serial-settings read; its reply fills the eight controls in groupBox2.
        /// </summary>
        private void GetUsart()
        {
            CommRequest cmdInfo = new CommRequest();
            cmdInfo.command = (UInt16)ENUM_COMMAND_PH10.GET_USART;
            commService.AddUserRequest(cmdInfo);
        }

        /// <summary>
        /// Validates the inputs and packs eight words in the order the GET_USART reply uses. Any
        /// parse or range failure shows a box and returns before anything is queued, so the device
        /// never receives a partial set.
        /// </summary>
        private void buttonSetUsart_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest cmdInfo = new CommRequest();
            cmdInfo.command = (UInt16)ENUM_COMMAND_PH10.SET_USART;

            // The words are appended to the request's own data list, so their order here sets the
            // register order on the wire.
            IList<DataUnion> data = cmdInfo.data;
            ushort tmp;
            try
            {
                tmp = ushort.Parse(this.textBoxUsartAddress.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            DataUnion du = new DataUnion();
            du.USHORT16_0 = tmp;
            data.Add(du);

            // (int) unboxes SelectedValue. With no selection it is null and the cast throws out of
            // the handler, so each combo needs a value, which a prior Get normally supplies.
            tmp = (ushort)(int)this.comboBoxUsartBaudrate.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = tmp;
            data.Add(du);

            tmp = (ushort)(int)this.comboBoxUsartProtocol.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = tmp;
            data.Add(du);

            tmp = (ushort)(int)this.comboBoxUsartParity.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = tmp;
            data.Add(du);

            tmp = (ushort)(int)this.comboBoxUsartDataBits.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = tmp;
            data.Add(du);

            tmp = (ushort)(int)this.comboBoxUsartStopBits.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = tmp;
            data.Add(du);

            try
            {
                tmp = ushort.Parse(this.textBoxUsartResponseDelay.Text.Trim());
                // Accepted range is 0 to 250 inclusive: 250 is sent and 251 is rejected with its
                // own message. Negative or non-numeric text fails the ushort parse and shows the
                // generic input error.
                if (tmp > 250)
                {
                    MessageBox.Show(Resources.ResourceManager.GetString("VALIDATE_RESPONSEDELAY"));
                    return;
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            du = new DataUnion();
            du.USHORT16_0 = tmp;
            data.Add(du);

            try
            {
                // Same 0 to 250 rule for the active output interval, with its own rejection
                // message.
                tmp = ushort.Parse(this.textBoxUsartActiveOutputInterval.Text.Trim());
                if (tmp > 250)
                {
                    MessageBox.Show(Resources.ResourceManager.GetString("VALIDATE_ACTIVEOUTPUTINTERVAL"));
                    return;
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            du = new DataUnion();
            du.USHORT16_0 = tmp;
            data.Add(du);


            // Reached only after all eight words have passed validation.
            commService.AddUserRequest(cmdInfo);
        }

        private void buttonFillModInfo_Click(object sender, EventArgs e)
        {
            this.FillModInfo();
        }

        /// <summary>
        /// Fills the manufacture boxes with the current local date and time and advances the serial
        /// number by one.
        /// </summary>
        private void FillModInfo()
        {
            DateTime date = DateTime.Now;
            this.textBoxDeviceManuDate.Text = String.Format("{0}-{1}-{2}", date.Year, date.Month, date.Day);
            this.textBoxDeviceManuTime.Text = String.Format("{0}:{1}", date.Hour, date.Minute);

            String str = this.textBoxDeviceSerNo.Text.Trim();
            // An empty serial box is first set to "1068", which the next step then increments, so
            // the box ends up showing 1069.
            if (str.Equals("")) this.textBoxDeviceSerNo.Text = str = "1068";
            try
            {
                // Parsed as ushort, so only 0 to 65535 is accepted. 65535 becomes 65536 in the
                // box, which SetModInfo's ushort.Parse later rejects with an exception.
                int i = ushort.Parse(str);
                i++;
                this.textBoxDeviceSerNo.Text = i.ToString();
            }
            catch (Exception)
            {
                // Text that is not a number, or is outside the ushort range, is replaced by "1068"
                // without incrementing.
                this.textBoxDeviceSerNo.Text = str = "1068";
            }
        }



        private void buttonSetModInfo_Click(object sender, EventArgs e)
        {
            SetModInfo();
        }

        /// <summary>
        /// Packs the date and time boxes into the same four-word layout that GET_MODINFO decodes.
        /// It expects "a-b-c" and "h:m". ushort.Parse throws on any other text or a missing part,
        /// and nothing here catches that.
        /// </summary>
        private void SetModInfo()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest cmdInfo = new CommRequest();

            cmdInfo.command = (UInt16)ENUM_COMMAND_PH10.SET_MODINFO;
            IList<DataUnion> data = cmdInfo.data;
            ushort tmp1, tmp2, tmp3, tmp4, tmp5, tmp6;

            String str = this.textBoxDeviceManuDate.Text.Trim();
            String[] strs = str.Split('-');
            tmp1 = ushort.Parse(strs[0]);
            tmp2 = ushort.Parse(strs[1]);
            tmp3 = ushort.Parse(strs[2]);
            str = this.textBoxDeviceManuTime.Text.Trim();
            strs = str.Split(':');
            tmp4 = ushort.Parse(strs[0]);
            tmp5 = ushort.Parse(strs[1]);
            tmp6 = ushort.Parse(textBoxDeviceSerNo.Text.Trim());

            DataUnion du = new DataUnion();
            du.USHORT16_0 = tmp1;
            data.Add(du);
            du = new DataUnion();
            // Month and day share one word as high and low byte: "12" and "31" give 12 * 256 + 31
            // = 3103, which the GET_MODINFO case splits back into 12 and 31.
            du.USHORT16_0 = (ushort)(tmp2 * 256 + tmp3);
            data.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = (ushort)(tmp4 * 256 + tmp5);
            data.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = tmp6;
            data.Add(du);

            commService.AddUserRequest(cmdInfo);
        }


        private void buttonGetChnlParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.RefreshDeviceParams();
        }

        /// <summary>
        /// Asks the service to stop and returns without waiting. It then restores the idle buttons
        /// and clears deviceCommParams and commService, so IsRunning is false from here on and the
        /// next Start builds a new service.
        /// </summary>
        public void Stop()
        {
            if (commService != null)
            {
                commService.RequestStop();
            }
            this.buttonStartComm.Enabled = true;
            this.buttonStopComm.Enabled = false;
            deviceCommParams = null;

            this.progressBar.Style = ProgressBarStyle.Blocks;

            commService = null;
        }

        /// <summary>
        /// True only while commService is set. It does not check whether the worker thread is still
        /// running.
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
        /// 获取系统焦点的控件
        /// </summary>
        /// <returns>系统焦点的控件,如果没有获取到，返回null</returns>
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
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.GetMSV();


        }

        /// <summary>
        /// The only caller-reachable request here that goes through AddCommonRequest rather than
        /// AddUserRequest. Its reply is handled by the GET_MEASVALUE case.
        /// </summary>
        private void GetMSV()
        {
            CommRequest cmdInfo = new CommRequest();
            cmdInfo.command = (UInt16)ENUM_COMMAND_PH10.GET_MEASVALUE;
            commService.AddCommonRequest(cmdInfo);
        }

        private void GetFactoryRawAD()
        {
            CommRequest cmdInfo = new CommRequest();
            cmdInfo.command = (UInt16)ENUM_COMMAND_PH10.GET_FACTORYRAWAD;
            commService.AddCommonRequest(cmdInfo);
        }

        /// <summary>
        /// Re-queues all eight reads that Start issues, after checking that communication has
        /// started.
        /// </summary>
        private void buttonRefreshAllParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.RefreshDeviceParams();
        }
        private void buttonUnlock_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.SetDebugEnablePassword();
        }
        /// <summary>
        /// Sends the two password constants as two words in that order. The reply is handled by the
        /// SET_DEBUGENABLE_PASSWORD case, which re-requests all device parameters.
        /// </summary>
        private void SetDebugEnablePassword()
        {
            CommRequest cmdInfo = new CommRequest();
            cmdInfo.command = (UInt16)ENUM_COMMAND_PH10.SET_DEBUGENABLE_PASSWORD;
            IList<DataUnion> data = cmdInfo.data;
            DataUnion du = new DataUnion();
            du.USHORT16_0 = PH10DataModel.DEBUGENABLE_PASSWORD1;
            data.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = PH10DataModel.DEBUGENABLE_PASSWORD2;
            data.Add(du);
            commService.AddUserRequest(cmdInfo);
        }

        private void buttonGetCalibPH4_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.GetCalibPH4();
        }

        /// <summary>
        /// Queues the pH 4 read; its reply fills textBoxCalibPH4 and colours it against the factory
        /// limits.
        /// </summary>
        private void GetCalibPH4()
        {
            CommRequest cmdInfo = new CommRequest();
            cmdInfo.command = (UInt16)ENUM_COMMAND_PH10.GET_ENGCALIBPH4;
            commService.AddUserRequest(cmdInfo);
        }



        private void buttonSetCalibPH4_Click(object sender, EventArgs e)
        {
            this.SetCalibPH4();
        }

        /// <summary>
        /// Sends the fixed word 0xffff instead of the box contents; SetPH4 is the path that sends
        /// the typed value. Both use SET_ENGCALIBPH4, and the reply re-reads the stored value.
        /// </summary>
        private void SetCalibPH4()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest cmdInfo = new CommRequest();
            cmdInfo.command = (UInt16)ENUM_COMMAND_PH10.SET_ENGCALIBPH4;
            IList<DataUnion> data = cmdInfo.data;
            DataUnion du = new DataUnion();
            du.USHORT16_0 = 0xffff;
            data.Add(du);
            commService.AddUserRequest(cmdInfo);

        }

        private void buttonGetCalibPH7_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.GetCalibPH7();
        }

        private void GetCalibPH7()
        {
            CommRequest cmdInfo = new CommRequest();
            cmdInfo.command = (UInt16)ENUM_COMMAND_PH10.GET_ENGCALIBPH7;
            commService.AddUserRequest(cmdInfo);
        }



        private void buttonSetCalibPH7_Click(object sender, EventArgs e)
        {
            this.SetCalibPH7();
        }

        /// <summary>
        /// Same as SetCalibPH4 for pH 7: a fixed 0xffff word, then the reply re-reads the pH 7
        /// value.
        /// </summary>
        private void SetCalibPH7()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest cmdInfo = new CommRequest();
            cmdInfo.command = (UInt16)ENUM_COMMAND_PH10.SET_ENGCALIBPH7;
            IList<DataUnion> data = cmdInfo.data;
            DataUnion du = new DataUnion();
            du.USHORT16_0 = 0xffff;
            data.Add(du);
            commService.AddUserRequest(cmdInfo);

        }

        /// <summary>
        /// Queues the pH 10 read; its reply is decoded by the GET_ENGCALIBPH10 case.
        /// </summary>
        private void GetCalibPH10()
        {
            CommRequest cmdInfo = new CommRequest();
            cmdInfo.command = (UInt16)ENUM_COMMAND_PH10.GET_ENGCALIBPH10;
            commService.AddUserRequest(cmdInfo);
        }
        

        private void buttonGetCalibPH10_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.GetCalibPH10();
        }

        private void buttonSetCalibPH10_Click(object sender, EventArgs e)
        {
            this.SetCalibPH10();
        }

        /// <summary>
        /// Same as SetCalibPH4 for pH 10, sending the fixed 0xffff word.
        /// </summary>
        private void SetCalibPH10()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest cmdInfo = new CommRequest();
            cmdInfo.command = (UInt16)ENUM_COMMAND_PH10.SET_ENGCALIBPH10;
            IList<DataUnion> data = cmdInfo.data;
            DataUnion du = new DataUnion();
            du.USHORT16_0 = 0xffff;
            data.Add(du);
            commService.AddUserRequest(cmdInfo);

        }

        private void buttonGetSensorType_Click(object sender, EventArgs e)
        {
            GetSensorType();
        }
        /// <summary>
        /// Queues the sensor-type read. Its caller performs no IsRunning check, so commService must
        /// already be set.
        /// </summary>
        private void GetSensorType()
        {
            CommRequest cmdInfo = new CommRequest();
            cmdInfo.command = (UInt16)ENUM_COMMAND_PH10.GET_SENSORTYPE;
            commService.AddUserRequest(cmdInfo);
        }

        private void buttonSetSensorType_Click(object sender, EventArgs e)
        {
            this.SetSensorType();
        }
        /// <summary>
        /// Sends the selected sensor type as one word. The reply re-reads it, so the combo ends up
        /// showing the device's value.
        /// </summary>
        private void SetSensorType()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest cmdInfo = new CommRequest();
            cmdInfo.command = (UInt16)ENUM_COMMAND_PH10.SET_SENSORTYPE;
            IList<DataUnion> data = cmdInfo.data;
            DataUnion du = new DataUnion();
            // Unboxes the bound int Value and narrows it to 16 bits. With nothing selected,
            // SelectedValue is null and the cast throws.
            du.USHORT16_0 = (UInt16)(int)this.comboBoxSensorType.SelectedValue;
            data.Add(du);
            commService.AddUserRequest(cmdInfo);
        }

        private void buttonGetOutputType_Click(object sender, EventArgs e)
        {
            GetOutputType();
        }
        /// <summary>
        /// Queues the output-type read. Its reply also enables or disables the calibration
        /// spinners.
        /// </summary>
        private void GetOutputType()
        {
            CommRequest cmdInfo = new CommRequest();
            cmdInfo.command = (UInt16)ENUM_COMMAND_PH10.GET_OUTPUTTYPE;
            commService.AddUserRequest(cmdInfo);
        }

        private void buttonSetOutputType_Click(object sender, EventArgs e)
        {
            this.SetOutputType();
        }
        /// <summary>
        /// Writes the selected output type as one word. The reply re-reads it, which also
        /// re-applies the spinner enabling.
        /// </summary>
        private void SetOutputType()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest cmdInfo = new CommRequest();
            cmdInfo.command = (UInt16)ENUM_COMMAND_PH10.SET_OUTPUTTYPE;
            IList<DataUnion> data = cmdInfo.data;
            DataUnion du = new DataUnion();
            du.USHORT16_0 = (UInt16)(int)this.comboBoxOutputType.SelectedValue;
            data.Add(du);
            commService.AddUserRequest(cmdInfo);
        }

        private void buttonGetMSUpperRange_Click(object sender, EventArgs e)
        {
            GetMSUpperRange();
        }
        /// <summary>
        /// Queues GET_PHRANGE, whose reply selects an entry in comboBoxMSUpperRange.
        /// </summary>
        private void GetMSUpperRange()
        {
            CommRequest cmdInfo = new CommRequest();
            cmdInfo.command = (UInt16)ENUM_COMMAND_PH10.GET_PHRANGE;
            commService.AddUserRequest(cmdInfo);
        }

        private void buttonSetMSUpperRange_Click(object sender, EventArgs e)
        {
            this.SetMSUpperRange();
        }
        /// <summary>
        /// Writes the selected range entry through SET_PHRANGE, with the same unboxing rule as the
        /// other combo writes.
        /// </summary>
        private void SetMSUpperRange()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest cmdInfo = new CommRequest();
            cmdInfo.command = (UInt16)ENUM_COMMAND_PH10.SET_PHRANGE;
            IList<DataUnion> data = cmdInfo.data;
            DataUnion du = new DataUnion();
            du.USHORT16_0 = (UInt16)(int)this.comboBoxMSUpperRange.SelectedValue;
            data.Add(du);
            commService.AddUserRequest(cmdInfo);
        }
        /// <summary>
        /// Queues three writes one after another, each with its own IsRunning check, so while
        /// stopped three boxes appear. Each reply then queues its own re-read.
        /// </summary>
        private void buttonSetAll1_Click(object sender, EventArgs e)
        {
            this.SetSensorType();
            this.SetOutputType();
            this.SetMSUpperRange();
        }

        private void UCPH10_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Only the first change while the gate is open is sent. For example, spinning 100 → 104 →
        /// 108 quickly sends 104 only; after the SET reply re-arms the gate, the queued GetDacCalib
        /// reload sets the spinner back to 104.
        /// </summary>
        private void nudVLOT_ValueChanged(object sender, EventArgs e)
        {
            if(IsSpinProcessed)
            {
                ushort value = (ushort)nudVLOT.Value;
                SetDacCalib(PH10DataModel.MBR_DACCALIBIDX_VLOT, value);
                this.IsSpinProcessed = false;
            }
        }

        /// <summary>
        /// Same gate as nudVLOT, writing the VHIT register.
        /// </summary>
        private void nudVHIT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort value = (ushort)nudVHIT.Value;
                SetDacCalib(PH10DataModel.MBR_DACCALIBIDX_VHIT, value);
                this.IsSpinProcessed = false;
            }
        }

        /// <summary>
        /// Same gate as nudVLOT, writing the ILOT register.
        /// </summary>
        private void nudILOT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort value = (ushort)nudILOT.Value;
                SetDacCalib(PH10DataModel.MBR_DACCALIBIDX_ILOT, value);
                this.IsSpinProcessed = false;
            }
        }

        /// <summary>
        /// Same gate as nudVLOT, writing the IHIT register.
        /// </summary>
        private void nudIHIT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort value = (ushort)nudIHIT.Value;
                SetDacCalib(PH10DataModel.MBR_DACCALIBIDX_IHIT, value);
                this.IsSpinProcessed = false;
            }
        }

        /// <summary>
        /// Writes one word to the single calibration register selected by startReference. The reply
        /// arrives as SET_DACCALIB, which re-arms the gate on success and reloads all four values.
        /// </summary>
        private void SetDacCalib(ushort dacCalibRegister, ushort value)
        {
            CommRequest cmdInfo = new CommRequest();
            cmdInfo.command = (UInt16)ENUM_COMMAND_PH10.SET_DACCALIB;
            cmdInfo.startReference = dacCalibRegister;
            IList<DataUnion> data = cmdInfo.data;
            DataUnion du = new DataUnion();
            du.USHORT16_0 = value;
            data.Add(du);
            commService.AddUserRequest(cmdInfo);
        }

        private void buttonGetDacCalib(object sender, EventArgs e)
        {
            GetDacCalib();
        }
        /// <summary>
        /// Reads all four calibration words at once; the reply copies them into the spinners by
        /// index with writes suppressed.
        /// </summary>
        private void GetDacCalib()
        {
            CommRequest cmdInfo = new CommRequest();
            cmdInfo.command = (UInt16)ENUM_COMMAND_PH10.GET_DACCALIB;
            commService.AddUserRequest(cmdInfo);
        }

        private void buttonDacModeMax_Click(object sender, EventArgs e)
        {
            SetDacMode(PH10DataModel.CONST_DACMODE_MAX);
        }

        private void buttonDacModeMin_Click(object sender, EventArgs e)
        {
            SetDacMode(PH10DataModel.CONST_DACMODE_MIN);
        }

        private void buttonDacModeNormal_Click(object sender, EventArgs e)
        {
            SetDacMode(PH10DataModel.CONST_DACMODE_NORMAL);
        }

        /// <summary>
        /// Writes one mode word. The SET_DACMODE reply then reads the mode back to recolour the
        /// buttons.
        /// </summary>
        private void SetDacMode(ushort dacMode)
        {
            CommRequest cmdInfo = new CommRequest();
            cmdInfo.command = (UInt16)ENUM_COMMAND_PH10.SET_DACMODE;
            IList<DataUnion> data = cmdInfo.data;
            DataUnion du = new DataUnion();
            du.USHORT16_0 = dacMode;
            data.Add(du);
            commService.AddUserRequest(cmdInfo);
        }

        /// <summary>
        /// Called only from the SET_DACMODE reply, so the button colours are refreshed only after a
        /// mode write.
        /// </summary>
        private void GetDacMode()
        {
            CommRequest cmdInfo = new CommRequest();
            cmdInfo.command = (UInt16)ENUM_COMMAND_PH10.GET_DACMODE;
            commService.AddUserRequest(cmdInfo);
        }

        private void buttonGetTempCompensateEnable_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetTempCompensateEnable();
        }
        /// <summary>
        /// Queues the compensation read used by Start, Refresh and the SET_TEMPCOMPENSATE reply.
        /// </summary>
        private void GetTempCompensateEnable()
        {
            CommRequest cmdInfo = new CommRequest();
            cmdInfo.command = (UInt16)ENUM_COMMAND_PH10.GET_TEMPCOMPENSATE;
            commService.AddUserRequest(cmdInfo);
        }

        private void buttonSetTempCompensateEnable_Click(object sender, EventArgs e)
        {
            this.SetTempCompensateEnable();
        }

        /// <summary>
        /// Writes the selected compensation option as one word. An empty selection makes the
        /// unboxing cast throw.
        /// </summary>
        private void SetTempCompensateEnable()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest cmdInfo = new CommRequest();
            cmdInfo.command = (UInt16)ENUM_COMMAND_PH10.SET_TEMPCOMPENSATE;
            IList<DataUnion> data = cmdInfo.data;
            DataUnion du = new DataUnion();
            du.USHORT16_0 = (UInt16)(int)this.comboBoxTempCompensate.SelectedValue;
            data.Add(du);
            commService.AddUserRequest(cmdInfo);
        }

        private void buttonSetPH4_Click(object sender, EventArgs e)
        {
            SetPH4();
        }

        /// <summary>
        /// Sends the typed pH 4 value. It is parsed as Int16 and reinterpreted as UInt16, so -1
        /// goes out as 0xFFFF and the GET reply shows it as -1 again.
        /// </summary>
        private void SetPH4()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            Int16 value = 0;
            try
            {
                // Accepts -32768 to 32767. Text outside that range, such as 40000, or text that is
                // not a number, throws, shows the input error and sends nothing.
                value = Int16.Parse(textBoxCalibPH4.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }

            CommRequest cmdInfo = new CommRequest();
            cmdInfo.command = (UInt16)ENUM_COMMAND_PH10.SET_ENGCALIBPH4;
            IList<DataUnion> data = cmdInfo.data;
            DataUnion du = new DataUnion();
            du.USHORT16_0 = (UInt16)(value);
            data.Add(du);
            commService.AddUserRequest(cmdInfo);
        }

        private void buttonSetPH7_Click(object sender, EventArgs e)
        {
            SetPH7();
        }
        /// <summary>
        /// Same parse, range and sign handling as SetPH4, for the pH 7 box.
        /// </summary>
        private void SetPH7()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            Int16 value = 0;
            try
            {
                value = Int16.Parse(textBoxCalibPH7.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }

            CommRequest cmdInfo = new CommRequest();
            cmdInfo.command = (UInt16)ENUM_COMMAND_PH10.SET_ENGCALIBPH7;
            IList<DataUnion> data = cmdInfo.data;
            DataUnion du = new DataUnion();
            du.USHORT16_0 = (UInt16)(value);
            data.Add(du);
            commService.AddUserRequest(cmdInfo);
        }

        private void buttonSetPH10_Click(object sender, EventArgs e)
        {
            SetPH10();
        }

        /// <summary>
        /// Same parse, range and sign handling as SetPH4, for the pH 10 box.
        /// </summary>
        private void SetPH10()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            Int16 value = 0;
            try
            {
                value = Int16.Parse(textBoxCalibPH10.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }

            CommRequest cmdInfo = new CommRequest();
            cmdInfo.command = (UInt16)ENUM_COMMAND_PH10.SET_ENGCALIBPH10;
            IList<DataUnion> data = cmdInfo.data;
            DataUnion du = new DataUnion();
            du.USHORT16_0 = (UInt16)(value);
            data.Add(du);
            commService.AddUserRequest(cmdInfo);
        }



    }
}
