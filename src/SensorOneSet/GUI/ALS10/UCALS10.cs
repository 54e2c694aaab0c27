/*
 * Drives a panel that talks to one light-level sensor through a CommSrviceALS10 worker running on
 * its own thread. Button handlers and value-change handlers build CommRequest objects, each
 * holding a command code and optional 16-bit data words, and queue them on the service. The
 * worker's replies come back through the MessageSend event and are marshalled onto the UI thread.
 * There, Message switches on the command code to fill text boxes, combo boxes and status labels.
 * Every write reply is followed by a matching read, so the panel shows what the device actually
 * holds. The commService field is the only connection state: null means stopped, and every request
 * path relies on it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSet.Common;
using System.Threading;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Globalization;
using System.Text;

namespace Com.DrasaRen.SensorOneSet.GUI.ALS10
{
    public partial class UCALS10 : UserControl, ICommController
    {
        /// <summary>
        /// The eight calibration spin boxes, filled in UCALS10_Load. Their order is the order of
        /// the words in a GET_DACCALIB reply, so reply word i is written into element i.
        /// </summary>
        private NumericUpDown[] arrayNudDacCalib;
        private bool updatingDacCalib = false;

        /// <summary>
        /// InitializeComponent must run first so the controls exist. The control then registers
        /// itself with the shared CommPortManager instance.
        /// </summary>
        public UCALS10()
        {
            InitializeComponent();

            CommPortManager.GetInstance().AddCloseableWindow(this);
        }

        /// <summary>
        /// Win32 GetFocus returns the handle of the window that has keyboard focus in the calling
        /// thread's message queue, or zero if there is none; GetFocusedControl uses it.
        /// </summary>
        [DllImport("user32.dll")]
        internal static extern IntPtr GetFocus();

        /// <summary>
        /// Assigning through this property also rebuilds the read-only parameter summary via
        /// setCommParams. Writing the public field directly leaves that summary unchanged.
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

        /// <summary>
        /// Holds the port and bus settings for the current session. It is set on start or through
        /// the property and reset to null by Stop.
        /// </summary>
        public DeviceCommParams deviceCommParams = null;

        private CommSrviceALS10 commService = null;

        /// <summary>
        /// Starts a session: stops every other comm controller, finds connection settings, launches
        /// the worker thread and queues the initial reads.
        /// </summary>
        private void buttonStartComm_Click(object sender, EventArgs e)
        {
            CommPortManager.GetInstance().StopAllCommController();

            deviceCommParams = GlobalData.SelectedDeviceCommParams;

            // The settings handed over through GlobalData are used only once; clearing them means
            // the next start falls back to the dialog unless new ones are supplied.
            GlobalData.SelectedDeviceCommParams = null;

            // When the settings came from GlobalData, only the field is assigned, so setCommParams
            // does not run on this path. It runs only after the dialog returns OK.
            if (deviceCommParams == null)
            {
                FormDeviceCommParams fdcp = new FormDeviceCommParams();
                if (DialogResult.OK == fdcp.ShowDialog())
                {
                    deviceCommParams = fdcp.deviceCommParams;

                    setCommParams();
                }
                else
                {
                    // Cancelling the dialog returns before any service or thread is created, so
                    // the panel stays in its stopped state.
                    return;
                }
            }

            // The handler is attached before the thread starts, so no reply raised by DoWork can
            // be missed.
            commService = new CommSrviceALS10(deviceCommParams);
            commService.MessageSend += new CommSrviceALS10.MessageEventHandler(_subthread_MessageSend);

            Thread _subthread = new Thread(commService.DoWork);
            // LANGUAGE_IDX 0 selects zh-CN and any other value en-US. Setting CurrentUICulture on
            // the worker makes resource lookups made on that thread use the chosen language.
            int lidx = Properties.Settings.Default.LANGUAGE_IDX;
            if (lidx == 0)
            {
                _subthread.CurrentUICulture = new System.Globalization.CultureInfo("zh-CN");
            }
            else
            {
                _subthread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
            }
            _subthread.Name = ("CommServiceALS10");
            _subthread.Start();

            // Spins until the worker reports it has started, so the worker is already running
            // before the first requests are queued.
            while (_subthread.IsAlive == false)
                ;

            // The initial reads are only queued here; their results arrive later through Message.
            RefreshDeviceParams();

            // The button states and the marquee progress bar mark the session as running; Stop
            // reverses all three.
            buttonStartComm.Enabled = false;
            buttonStopComm.Enabled = true;

            progressBar.Style = ProgressBarStyle.Marquee;
        }

        /// <summary>
        /// Queues six reads: module info, name and version, bus settings, measured value,
        /// resolution and address switch. Sensor type, output type, range and calibration values
        /// are not part of this set. It is also called after every unlock reply.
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
            Stop();
        }

        /// <summary>
        /// Binds each combo box to its list in ALS10DataModel. The Name field is shown and the int
        /// Value field is matched against device data.
        /// </summary>
        private void UCALS10_Load(object sender, EventArgs e)
        {
            comboBoxUsartProtocol.DataSource = ALS10DataModel.commProtocol;
            comboBoxUsartProtocol.DisplayMember = "Name";
            comboBoxUsartProtocol.ValueMember = "Value";

            comboBoxUsartBaudrate.DataSource = ALS10DataModel.commBaudrate;
            comboBoxUsartBaudrate.DisplayMember = "Name";
            comboBoxUsartBaudrate.ValueMember = "Value";

            comboBoxUsartDataBits.DataSource = ALS10DataModel.commDatabits;
            comboBoxUsartDataBits.DisplayMember = "Name";
            comboBoxUsartDataBits.ValueMember = "Value";
            // SelectedIndex -1 leaves the box blank until a device reply selects a value. The
            // protocol and baud-rate boxes are not reset and keep their default first item.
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

            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;

            progressBar.Style = ProgressBarStyle.Blocks;

            // The factory group and the fill/set buttons for module info are hidden, and the
            // manufacture fields are read-only inputs. Nothing in this control makes them visible
            // again.
            groupBoxFactoryConfig.Visible = false;

            textBoxDeviceManuDate.Enabled = false;
            textBoxDeviceManuTime.Enabled = false;
            textBoxDeviceSerNo.Enabled = false;

            buttonFillModInfo.Visible = false;
            buttonSetModInfo.Visible = false;

            // Keep this order in step with the device's calibration register order; the
            // GET_DACCALIB handler relies on it by index.
            arrayNudDacCalib = new NumericUpDown[8] {
                nudVLOT, nudVHIT, nudVLOM, nudVHIM, nudILOT, nudIHIT, nudILOM, nudIHIM
            };

            // Disabled until a GET_OUTPUTTYPE reply enables the voltage group or the current
            // group.
            for (int i = 0; i < arrayNudDacCalib.Length; i++)
            {
                arrayNudDacCalib[i].Enabled = false;
            }

        }

        /// <summary>
        /// Matches Message's signature so Invoke can call it on the UI thread.
        /// </summary>
        public delegate void MessageHandler(MessageEventArgs e);

        /// <summary>
        /// Raised on the worker thread. Control.Invoke runs Message on the UI thread, because
        /// WinForms controls may only be touched there, and blocks the worker until it returns.
        /// </summary>
        private void _subthread_MessageSend(object sender, MessageEventArgs e)
        {
            try
            {
                MessageHandler mh = new MessageHandler(Message);
                // Any exception thrown by Invoke or rethrown from Message is caught and dropped
                // here, so it never propagates to the code that raised the event.
                this.Invoke(mh, new object[] { e });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Stamps the message with the local time in the default DateTime format, then repeats the
        /// stamped text in a modal box. It is used for write results that need the user's
        /// attention.
        /// </summary>
        private void SetCurrentStatusAndShowMessage(string message)
        {
            textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
            MessageBox.Show(textBoxCurrentStatus.Text);
        }

        private void SetCurrentStatus(string message)
        {
            textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
        }

        /// <summary>
        /// Handles one device reply on the UI thread. The status box turns red for any non-zero
        /// errorCode and green otherwise, before the per-command handling. A command not listed in
        /// the switch only changes that colour.
        /// </summary>
        public void Message(MessageEventArgs e)
        {
            CommResponse cr = e.commRespose;
            ENUM_COMMAND_ALS10 command = (ENUM_COMMAND_ALS10)(cr.command);

            if (cr.errorCode != 0)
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

                    if (cr.errorCode != 0)
                    {
                        string s1 = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_FAIL");
                        SetCurrentStatus(s1 + "\t" + cr.errorText);
                    }
                    else
                    {
                        // The reading spans two 16-bit words, high word first. For example, u1 = 1
                        // and u2 = 5 give (1 << 16) + 5 = 65541. The result is shown after
                        // conversion to float.
                        ushort u1 = (ushort)cr.data[0].SHORT16_0;
                        ushort u2 = (ushort)cr.data[1].SHORT16_0;
                        UInt32 adcValue = (((UInt32)u1) << 16) + u2;
                        textBoxMSVLux.Text = Convert.ToSingle(adcValue).ToString();

                        // Word 2 carries status bits and word 3 the resolution code. Any code
                        // other than CONST_LUXAMP_0 or CONST_LUXAMP_1 is shown as the X10 scale.
                        Int16 status = (cr.data[2].SHORT16_0);
                        Int16 amp = (cr.data[3].SHORT16_0);
                        if (amp == ALS10DataModel.CONST_LUXAMP_0)
                        {
                            labelLuxAmp.Text = "X0.1 Lux";
                        }
                        else if (amp == ALS10DataModel.CONST_LUXAMP_1)
                        {
                            labelLuxAmp.Text = "X1 Lux";
                        }
                        else
                        {
                            labelLuxAmp.Text = "X10 Lux";
                        }

                        // Bit 0 of the status word drives the over-range label and bit 1 the
                        // sensor-error label. A status of 3 sets both yellow; 0 sets both grey.
                        if ((status & 1) != 0)
                        {
                            labelOverRange.Text = Com.DrasaRen.SensorOneSet.Properties.ResourcesALS10.ResourceManager.GetString("VALIDATE_OVERRANGE_YES");
                            labelOverRange.BackColor = Color.Yellow;
                        }
                        else
                        {
                            labelOverRange.Text = Com.DrasaRen.SensorOneSet.Properties.ResourcesALS10.ResourceManager.GetString("VALIDATE_OVERRANGE_NO");
                            labelOverRange.BackColor = Color.LightGray;
                        }

                        if ((status & 2) != 0)
                        {
                            labelSensorError.Text = Com.DrasaRen.SensorOneSet.Properties.ResourcesALS10.ResourceManager.GetString("VALIDATE_SENSOR_ERROR");
                            labelSensorError.BackColor = Color.Yellow;
                        }
                        else
                        {
                            labelSensorError.Text = Com.DrasaRen.SensorOneSet.Properties.ResourcesALS10.ResourceManager.GetString("VALIDATE_SENSOR_OK");
                            labelSensorError.BackColor = Color.LightGray;
                        }


                        SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_OK") + "\t" + cr.errorText);
                    }
                    break;

                // The read handlers for sensor type, output type and range all select a combo item
                // by value. The ushort is cast to int so it compares equal to the boxed int Value
                // members of the bound list.
                case ENUM_COMMAND_ALS10.GET_SENSORTYPE:

                    if (cr.errorCode != 0)
                    {
                        string s1 = "读取传感器类型失败";
                        SetCurrentStatus(s1 + "\t" + cr.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取传感器类型成功" + "\t" + cr.errorText);

                        ushort val = cr.data[0].USHORT16_0;

                        comboBoxSensorType.SelectedValue = (int)val;
                    }
                    break;

                // Whatever the write result, the value is read back at once, so the combo box
                // shows what the device holds rather than what was requested.
                case ENUM_COMMAND_ALS10.SET_SENSORTYPE:

                    if (cr.errorCode != 0)
                    {
                        string s2 = "设置传感器类型失败\t" + cr.errorText;
                        MessageBox.Show(s2);
                        SetCurrentStatus(s2);
                    }
                    else
                    {
                        string s2 = "设置传感器类型成功\t" + cr.errorText;
                        MessageBox.Show(s2);
                        SetCurrentStatus(s2);
                    }

                    GetSensorType();

                    break;

                case ENUM_COMMAND_ALS10.GET_OUTPUTTYPE:

                    if (cr.errorCode != 0)
                    {
                        string s1 = "读取输出类型失败";
                        SetCurrentStatus(s1 + "\t" + cr.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取输出类型成功" + "\t" + cr.errorText);

                        int val = cr.data[0].USHORT16_0;
                        comboBoxOutputType.SelectedValue = (int)val;

                        if (val == ALS10DataModel.CONST_OUTPUTTYPE_U || val == ALS10DataModel.CONST_OUTPUTTYPE_U_RS485)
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
                        if (val == ALS10DataModel.CONST_OUTPUTTYPE_I || val == ALS10DataModel.CONST_OUTPUTTYPE_I_RS485)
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

                        if (val == ALS10DataModel.CONST_OUTPUTTYPE_RS485)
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

                case ENUM_COMMAND_ALS10.SET_OUTPUTTYPE:

                    if (cr.errorCode != 0)
                    {
                        string s2 = "设置输出类型失败\t" + cr.errorText;
                        MessageBox.Show(s2);
                        SetCurrentStatus(s2);
                    }
                    else
                    {
                        string s2 = "设置输出类型成功\t" + cr.errorText;
                        MessageBox.Show(s2);
                        SetCurrentStatus(s2);
                    }

                    GetOutputType();

                    break;

                case ENUM_COMMAND_ALS10.GET_MSUPPERRANGE:

                    if (cr.errorCode != 0)
                    {
                        string s1 = "读取最大含水量失败";
                        SetCurrentStatus(s1 + "\t" + cr.errorText);
                    }
                    else
                    {
                        ushort val = cr.data[0].USHORT16_0;

                        SetCurrentStatus("读取最大含水量成功" + "\t" + cr.errorText);

                        comboBoxMSUpperRange.SelectedValue = (int)val;
                    }
                    break;

                case ENUM_COMMAND_ALS10.SET_MSUPPERRANGE:

                    if (cr.errorCode != 0)
                    {
                        string s2 = "设置最大含水量失败\t" + cr.errorText;
                        MessageBox.Show(s2);
                        SetCurrentStatus(s2);
                    }
                    else
                    {
                        string s2 = "设置最大含水量成功\t" + cr.errorText;
                        MessageBox.Show(s2);
                        SetCurrentStatus(s2);
                    }

                    GetMSUpperRange();

                    break;

                // The raw reading is combined here from two words, high word first. For example, 2
                // and 100 give 2 * 0x10000 + 100 = 131172.
                case ENUM_COMMAND_ALS10.GET_FACTORYRAWAD:
                    if (cr.errorCode != 0)
                    {
                        SetCurrentStatus("读取工厂原始照度失败" + "\t" + cr.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取工厂原始照度成功" + "\t" + cr.errorText);
                        ushort u1 = cr.data[0].USHORT16_0;
                        ushort u2 = cr.data[1].USHORT16_0;
                        UInt32 val = (UInt32)u1 * 0x10000 + u2;

                        textBoxFactoryRawAD.Text = val.ToString();
                    }
                    break;
                // The four calibration-point reads take the 32-bit value from the first data
                // unit's UINT32 view. The matching writes send it as two words, high word first.
                case ENUM_COMMAND_ALS10.GET_ENGCALIB_ACTUALVALUELO:
                    if (cr.errorCode != 0)
                    {
                        SetCurrentStatus("读取校准点0实际值失败" + "\t" + cr.errorText);
                    }
                    else
                    {
                        UInt32 val;
                        val = cr.data[0].UINT32;

                        textBoxActualLo.Text = val.ToString();
                        SetCurrentStatus("读取校准点0实际值成功" + "\t" + cr.errorText);
                    }
                    break;
                // After a calibration-point write, success or failure, the same point is read back
                // to refresh its text box.
                case ENUM_COMMAND_ALS10.SET_ENGCALIB_ACTUALVALUELO:
                    if (cr.errorCode != 0)
                    {
                        string s = "设置校准点0实际值失败" + "\t" + cr.errorText;
                        MessageBox.Show(s);
                        SetCurrentStatus(s);
                    }
                    else
                    {
                        string s = "设置校准点0实际值成功" + "\t" + cr.errorText;
                        MessageBox.Show(s);
                        SetCurrentStatus(s);
                    }

                    GetActualLo();

                    break;
                case ENUM_COMMAND_ALS10.GET_ENGCALIB_EXPECTEDVALUELO:
                    if (cr.errorCode != 0)
                    {
                        SetCurrentStatus("读取校准点0期望值失败" + "\t" + cr.errorText);
                    }
                    else
                    {
                        UInt32 val;
                        val = cr.data[0].UINT32;

                        textBoxExpectedLo.Text = val.ToString();
                        SetCurrentStatus("读取校准点0期望值成功" + "\t" + cr.errorText);
                    }
                    break;
                case ENUM_COMMAND_ALS10.SET_ENGCALIB_EXPECTEDVALUELO:
                    if (cr.errorCode != 0)
                    {
                        string s = "设置校准点0期望值失败" + "\t" + cr.errorText;
                        MessageBox.Show(s);
                        SetCurrentStatus(s);
                    }
                    else
                    {
                        string s = "设置校准点0期望值成功" + "\t" + cr.errorText;
                        MessageBox.Show(s);
                        SetCurrentStatus(s);
                    }

                    GetExpectedLo();

                    break;
                case ENUM_COMMAND_ALS10.GET_ENGCALIB_ACTUALVALUEHI:
                    if (cr.errorCode != 0)
                    {
                        SetCurrentStatus("读取校准点1实际值失败" + "\t" + cr.errorText);
                    }
                    else
                    {
                        UInt32 val;
                        val = cr.data[0].UINT32;

                        textBoxActualHi.Text = val.ToString();
                        SetCurrentStatus("读取校准点1实际值成功" + "\t" + cr.errorText);
                    }
                    break;
                case ENUM_COMMAND_ALS10.SET_ENGCALIB_ACTUALVALUEHI:
                    if (cr.errorCode != 0)
                    {
                        string s = "设置校准点1实际值失败" + "\t" + cr.errorText;
                        MessageBox.Show(s);
                        SetCurrentStatus(s);
                    }
                    else
                    {
                        string s = "设置校准点1实际值成功" + "\t" + cr.errorText;
                        MessageBox.Show(s);
                        SetCurrentStatus(s);
                    }

                    GetActualHi();

                    break;
                case ENUM_COMMAND_ALS10.GET_ENGCALIB_EXPECTEDVALUEHI:
                    if (cr.errorCode != 0)
                    {
                        SetCurrentStatus("读取校准点1期望值失败" + "\t" + cr.errorText);
                    }
                    else
                    {
                        UInt32 val;
                        val = cr.data[0].UINT32;

                        textBoxExpectedHi.Text = val.ToString();
                        SetCurrentStatus("读取校准点1期望值成功" + "\t" + cr.errorText);
                    }
                    break;
                case ENUM_COMMAND_ALS10.SET_ENGCALIB_EXPECTEDVALUEHI:
                    if (cr.errorCode != 0)
                    {
                        string s = "设置校准点1期望值失败" + "\t" + cr.errorText;
                        MessageBox.Show(s);
                        SetCurrentStatus(s);
                    }
                    else
                    {
                        string s = "设置校准点1期望值成功" + "\t" + cr.errorText;
                        MessageBox.Show(s);
                        SetCurrentStatus(s);
                    }

                    GetExpectedHi();

                    break;
                case ENUM_COMMAND_ALS10.GET_DEVICE_NAMEVERSION:
                    if (cr.errorCode != 0)
                    {
                        SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_FAIL") + "\t" + cr.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_OK") + "\t" + cr.errorText);

                        // Copies each reply word into an array sized MBR_DEVICE_NAMEVERSION_NUM.
                        // Word 0 is the product series, 1 the product type, 2 the hardware version
                        // and 3 the software version.
                        Int16[] arrayVal = new Int16[ALS10DataModel.MBR_DEVICE_NAMEVERSION_NUM];

                        IList<DataUnion> rsp = cr.data;
                        for (int i = 0; i < rsp.Count; i++)
                        {
                            DataUnion du = rsp[i];
                            arrayVal[i] = du.SHORT16_0;
                        }

                        Int16 productSeries = arrayVal[0];
                        Int16 productType = arrayVal[1];
                        Int16 hwVer = arrayVal[2];
                        Int16 swVer = arrayVal[3];

                        string moduleName;
                        string s;

                        // The known device name is used only when the series equals
                        // MODULEINFO_PRODUCT_SERIES and the type, read unsigned, equals 2100. Any
                        // other pair is reported as the unknown-device text.
                        if ((productSeries == ALS10DataModel.MODULEINFO_PRODUCT_SERIES) && ((UInt16)productType == 2100))
                        {
                            moduleName = Com.DrasaRen.SensorOneSet.Common.Constant.CONST_DEVICE_ALS10;
                        }
                        else
                        {
                            moduleName = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
                        }

                        moduleName += " ";

                        moduleName += "Ver";
                        // Each version word holds major in the high byte and minor in the low
                        // byte. For example, 258 gives 258 / 256 = 1 and 258 % 256 = 2, so "1.2";
                        // with software word 513 the text ends "Ver1.2 2.1".
                        s = string.Format("{0}.{1}", arrayVal[2] / 256, arrayVal[2] % 256);
                        moduleName += s;

                        moduleName += " ";
                        s = string.Format("{0}.{1}", arrayVal[3] / 256, arrayVal[3] % 256);
                        moduleName += s;

                        textBoxDeviceInfo.Text = moduleName;
                    }
                    break;

                case ENUM_COMMAND_ALS10.GET_MODINFO:
                    if (cr.errorCode != 0)
                    {
                        SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_GET_MODINFO_FAIL") + "\t" + cr.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_GET_MODINFO_OK") + "\t" + cr.errorText);

                        // The reply words are laid out the same way SetModInfo packs them. Word 0
                        // is the year, word 1 holds month and day, word 2 holds hour and minute,
                        // and word 3 is the serial number.
                        Int16[] arrayVal = new Int16[ALS10DataModel.MBR_D_MODINFO_NUM + 1];

                        IList<DataUnion> rsp = cr.data;
                        for (int i = 0; i < rsp.Count; i++)
                        {
                            DataUnion du = rsp[i];
                            arrayVal[i] = du.SHORT16_0;
                        }

                        string s;

                        // Month and day share one word, month in the high byte. For example, 3103
                        // gives 3103 / 256 = 12 and 3103 % 256 = 31, shown after the year as
                        // "-12-31".
                        s = string.Format("{0}-{1}-{2}", arrayVal[0], arrayVal[1] / 256, arrayVal[1] % 256);
                        textBoxDeviceManuDate.Text = s;

                        // The same high/low split for time. For example, 3614 gives 14 and 30,
                        // shown as "14:30".
                        s = string.Format("{0}:{1}", arrayVal[2] / 256, arrayVal[2] % 256);
                        textBoxDeviceManuTime.Text = s;

                        ushort u1 = (ushort)arrayVal[3];
                        textBoxDeviceSerNo.Text = u1.ToString();
                    }
                    break;

                case ENUM_COMMAND_ALS10.SET_MODINFO:

                    if (cr.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_SET_MODINFO_FAIL") + "\t" + cr.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_SET_MODINFO_OK") + "\t" + cr.errorText);
                    }

                    // Module info is re-read after every write so the three boxes show what the
                    // device stored.
                    GetModInfo();

                    break;

                case ENUM_COMMAND_ALS10.GET_USART:

                    if (cr.errorCode != 0)
                    {
                        SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_GET_USART_FAIL") + "\t" + cr.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_GET_USART_OK") + "\t" + cr.errorText);

                        // Word order: address, baud rate, protocol, parity, data bits, stop bits,
                        // response delay, active output interval. buttonSetUsart_Click writes the
                        // same order, so the two must change together.
                        Int16[] arrayVal = new Int16[ALS10DataModel.MBR_USART_NUM + 1];

                        IList<DataUnion> rsp = cr.data;
                        for (int i = 0; i < rsp.Count; i++)
                        {
                            DataUnion du = rsp[i];
                            arrayVal[i] = du.SHORT16_0;
                        }

                        // Numeric fields go straight to text, while the enumerated fields select
                        // combo items by their int value.
                        textBoxUsartAddress.Text = arrayVal[0].ToString();

                        comboBoxUsartBaudrate.SelectedValue = (int)arrayVal[1];

                        comboBoxUsartProtocol.SelectedValue = (int)arrayVal[2];

                        comboBoxUsartParity.SelectedValue = (int)arrayVal[3];

                        comboBoxUsartDataBits.SelectedValue = (int)arrayVal[4];

                        comboBoxUsartStopBits.SelectedValue = (int)arrayVal[5];

                        textBoxUsartResponseDelay.Text = arrayVal[6].ToString();
                        textBoxUsartActiveOutputInterval.Text = arrayVal[7].ToString();
                    }
                    break;

                case ENUM_COMMAND_ALS10.SET_USART:

                    if (cr.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_SET_USART_FAIL") + "\t" + cr.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_SET_USART_OK") + "\t" + cr.errorText);
                    }

                    GetUsart();

                    break;

                case ENUM_COMMAND_ALS10.GET_USARTADDRESSSWITCH:

                    if (cr.errorCode != 0)
                    {
                        SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("READ_DIPSETSLAVEADDR_FAIL") + "\t" + cr.errorText);
                    }
                    else
                    {
                        // Unlike the other reads, the success text here omits errorText.
                        SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("READ_DIPSETSLAVEADDR_OK"));

                        Int16[] arrayVal = new Int16[1];

                        IList<DataUnion> rsp = cr.data;
                        for (int i = 0; i < rsp.Count; i++)
                        {
                            DataUnion du = rsp[i];
                            arrayVal[i] = du.SHORT16_0;
                        }

                        textBoxUsartAddressSwitch.Text = arrayVal[0].ToString();
                    }
                    break;

                case ENUM_COMMAND_ALS10.SET_DEBUGENABLE_PASSWORD:
                    if (cr.errorCode != 0)
                    {
                        string s = "设置解锁失败" + "\t" + cr.errorText;

                        SetCurrentStatus(s);
                    }
                    else
                    {
                        string s = "设置解锁成功\t" + cr.errorText;

                        SetCurrentStatus(s);
                    }

                    // Every unlock reply, success or failure, triggers a full RefreshDeviceParams.
                    RefreshDeviceParams();

                    break;

                case ENUM_COMMAND_ALS10.GET_DACCALIB:
                    if (cr.errorCode != 0)
                    {
                        SetCurrentStatus("读取输出校准数据失败" + "\t" + cr.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取输出校准数据成功" + "\t" + cr.errorText);

                        ushort[] arrayVal = new ushort[ALS10DataModel.MBR_DACCALIBIDX_NUM];

                        IList<DataUnion> rsp = cr.data;
                        // Assigning Value raises that box's ValueChanged handler whenever the
                        // number actually changes, and SetDacCalib sends nothing while
                        // updatingDacCalib is set. NumericUpDown throws if a word lies outside the
                        // box's Minimum..Maximum range; here Maximum is 4095.
                        updatingDacCalib = true;
                        try
                        {
                            for (int i = 0; i < rsp.Count; i++)
                            {
                                DataUnion du = rsp[i];
                                arrayNudDacCalib[i].Value = du.USHORT16_0;
                            }
                        }
                        finally
                        {
                            updatingDacCalib = false;
                        }
                    }
                    break;

                // A failed calibration write shows a box and a status line, while a successful one
                // only updates the status line. Either way all calibration words are read back.
                case ENUM_COMMAND_ALS10.SET_DACCALIB:

                    if (cr.errorCode != 0)
                    {
                        string s2 = "设置输出校准数据失败\t" + cr.errorText;
                        MessageBox.Show(s2);
                        SetCurrentStatus(s2);
                    }
                    else
                    {
                        string s2 = "设置输出校准数据成功\t" + cr.errorText;
                        SetCurrentStatus(s2);
                    }

                    GetDacCalib();

                    break;

                case ENUM_COMMAND_ALS10.GET_DACMODE:
                    if (cr.errorCode != 0)
                    {
                        SetCurrentStatus("读取DAC输出模式失败" + "\t" + cr.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取DAC输出模式成功" + "\t" + cr.errorText);

                        IList<DataUnion> rsp = cr.data;

                        ushort val = rsp[0].USHORT16_0;
                        // Exactly one of the three mode buttons is painted green. Any value other
                        // than CONST_DACMODE_MAX or CONST_DACMODE_MIN is shown as normal mode.
                        if (val == ALS10DataModel.CONST_DACMODE_MAX)
                        {
                            buttonDacModeMax.BackColor = Color.Green;
                            buttonDacModeMin.BackColor = Color.Gray;
                            buttonDacModeNormal.BackColor = Color.Gray;
                        }
                        else if (val == ALS10DataModel.CONST_DACMODE_MIN)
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

                // As with calibration, only a failed mode write shows a box, and the mode is
                // re-read in both cases.
                case ENUM_COMMAND_ALS10.SET_DACMODE:

                    if (cr.errorCode != 0)
                    {
                        string s2 = "设置DAC输出模式失败\t" + cr.errorText;
                        MessageBox.Show(s2);
                        SetCurrentStatus(s2);
                    }
                    else
                    {
                        string s2 = "设置DAC输出模式成功\t" + cr.errorText;
                        SetCurrentStatus(s2);
                    }

                    GetDacMode();

                    break;
                // The resolution reply only selects the combo item. The label next to the measured
                // value is updated separately, from word 3 of each GET_MEASVALUE reply.
                case ENUM_COMMAND_ALS10.GET_LUXAMP:

                    if (cr.errorCode != 0)
                    {
                        SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.ResourcesALS10.ResourceManager.GetString("READ_RESOLUTION_FAIL") + "\t" + cr.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.ResourcesALS10.ResourceManager.GetString("READ_RESOLUTION_OK") + "\t" + cr.errorText);
                        ushort val = cr.data[0].USHORT16_0;

                        comboBoxLuxAmp.SelectedValue = (int)val;
                    }
                    break;

                case ENUM_COMMAND_ALS10.SET_LUXAMP:

                    if (cr.errorCode != 0)
                    {
                        string s2 = Com.DrasaRen.SensorOneSet.Properties.ResourcesALS10.ResourceManager.GetString("WRITE_RESOLUTION_FAIL") + "\t" + cr.errorText;
                        MessageBox.Show(s2);
                        SetCurrentStatus(s2);
                    }
                    else
                    {
                        string s2 = Com.DrasaRen.SensorOneSet.Properties.ResourcesALS10.ResourceManager.GetString("WRITE_RESOLUTION_OK") + "\t" + cr.errorText;
                        MessageBox.Show(s2);
                        SetCurrentStatus(s2);
                    }

                    GetLuxAmp();

                    break;

            }
        }

        /// <summary>
        /// Builds the one-line summary of the current connection for textBoxCommParams. Each
        /// numeric setting is turned into its display name by a linear search of the matching
        /// Constant list.
        /// </summary>
        private void setCommParams()
        {
            // 部署通讯参数
            byte commAddress = (byte)(deviceCommParams.modbusAddress);
            String comPort = deviceCommParams.commPort;

            // di is shared by all five searches. If a search finds no match, the name of the last
            // entry it visited is used; an empty list leaves di as it was, which is null for the
            // first search.
            DataItem di = null;

            for (int i = 0; i < Constant.commBaudrate.Count; i++)
            {
                di = (DataItem)Constant.commBaudrate[i];

                if (di.value == deviceCommParams.commBaudrate)
                {
                    break;
                }
            }

            String commBaudrate = di.name;

            for (int i = 0; i < Constant.commProtocol.Count; i++)
            {
                di = (DataItem)Constant.commProtocol[i];

                if (di.value == deviceCommParams.commProtocol)
                {
                    break;
                }
            }

            String commProtocol = di.name;

            for (int i = 0; i < Constant.commDatabits.Count; i++)
            {
                di = (DataItem)Constant.commDatabits[i];

                if (di.value == deviceCommParams.commDatabits)
                {
                    break;
                }
            }

            String commDataBits = di.name;

            for (int i = 0; i < Constant.commParity.Count; i++)
            {
                di = (DataItem)Constant.commParity[i];

                // Parity and stop bits are compared as int against the list values.
                if (di.value == (int)deviceCommParams.commParity)
                {
                    break;
                }
            }

            String commParity = di.name;

            for (int i = 0; i < Constant.commStopbits.Count; i++)
            {
                di = (DataItem)Constant.commStopbits[i];

                if (di.value == (int)deviceCommParams.commStopbits)
                {
                    break;
                }
            }

            String commStopBits = di.name;

            // The resource string takes seven arguments in this order: address, protocol, port,
            // baud rate, data bits, parity, stop bits.
            string commInfo = string.Format(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_DEVICE_COMM_INFO"), commAddress, commProtocol, comPort, commBaudrate, commDataBits, commParity, commStopBits);

            textBoxCommParams.Text = commInfo;
        }

        /// <summary>
        /// The guard makes the button show the not-started text when no service exists, instead of
        /// reaching commService while it is null.
        /// </summary>
        private void buttonGetDeviceInfo_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            GetDeviceInfo();
        }

        /// <summary>
        /// Every Get* helper below only queues a request carrying a command code. The reply is
        /// handled later in Message under the same code.
        /// </summary>
        private void GetDeviceInfo()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = ((int)ENUM_COMMAND_ALS10.GET_DEVICE_NAMEVERSION);
            commService.AddUserRequest(commRequest);
        }

        private void buttonGetModInfo_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            GetModInfo();
        }

        private void GetModInfo()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = ((int)ENUM_COMMAND_ALS10.GET_MODINFO);
            commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// The address-switch read is queued with the bus settings, so both parts of the bus group
        /// refresh together.
        /// </summary>
        private void buttonGetUsart_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            GetUsart();
            GetUsartAddressSwitch();
        }

        private void GetUsart()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = ((int)ENUM_COMMAND_ALS10.GET_USART);
            commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Uses AddCommonRequest, as GetMSV and GetFactoryRawAD do, while the other reads in this
        /// control use AddUserRequest.
        /// </summary>
        private void GetUsartAddressSwitch()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = ((int)ENUM_COMMAND_ALS10.GET_USARTADDRESSSWITCH);
            commService.AddCommonRequest(commRequest);
        }

        /// <summary>
        /// Builds a SET_USART request of eight words in the same order as the GET_USART reply. Any
        /// early return leaves the request unsent, because it is queued only at the very end.
        /// </summary>
        private void buttonSetUsart_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = ((int)ENUM_COMMAND_ALS10.SET_USART);

            IList<DataUnion> req = commRequest.data;

            ushort val;
            DataUnion du;

            try
            {
                // ushort.Parse rejects anything that is not a whole number in 0..65535; the
                // input-error text is then shown and nothing is sent.
                val = ushort.Parse(textBoxUsartAddress.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }

            du = new DataUnion();
            du.USHORT16_0 = val;
            req.Add(du);

            if (comboBoxUsartBaudrate.SelectedValue == null || comboBoxUsartProtocol.SelectedValue == null || comboBoxUsartParity.SelectedValue == null || comboBoxUsartDataBits.SelectedValue == null || comboBoxUsartStopBits.SelectedValue == null)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            // The enumerated settings come from the bound combo boxes as boxed ints and are
            // narrowed to ushort.
            val = (ushort)((int)comboBoxUsartBaudrate.SelectedValue);
            du = new DataUnion();
            du.USHORT16_0 = val;
            req.Add(du);

            val = (ushort)((int)comboBoxUsartProtocol.SelectedValue);
            du = new DataUnion();
            du.USHORT16_0 = val;
            req.Add(du);

            val = (ushort)((int)comboBoxUsartParity.SelectedValue);
            du = new DataUnion();
            du.USHORT16_0 = val;
            req.Add(du);

            val = (ushort)((int)comboBoxUsartDataBits.SelectedValue);
            du = new DataUnion();
            du.USHORT16_0 = val;
            req.Add(du);

            val = (ushort)((int)comboBoxUsartStopBits.SelectedValue);
            du = new DataUnion();
            du.USHORT16_0 = val;
            req.Add(du);

            try
            {
                val = ushort.Parse(textBoxUsartResponseDelay.Text.Trim());

                // Response delay and active output interval must each be within 0..250. A larger
                // value shows the matching validation text and stops the write.
                if (val > 250)
                {
                    MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("VALIDATE_RESPONSEDELAY"));
                    return;
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }

            du = new DataUnion();
            du.USHORT16_0 = val;
            req.Add(du);

            try
            {
                val = ushort.Parse(textBoxUsartActiveOutputInterval.Text.Trim());

                if (val > 250)
                {
                    MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("VALIDATE_ACTIVEOUTPUTINTERVAL"));
                    return;
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }

            du = new DataUnion();
            du.USHORT16_0 = val;
            req.Add(du);

            commService.AddUserRequest(commRequest);
        }

        private void buttonFillModInfo_Click(object sender, EventArgs e)
        {
            FillModInfo();
        }

        /// <summary>
        /// Prefills manufacture date and time from the local clock and advances the serial number,
        /// ready for SetModInfo to send.
        /// </summary>
        private void FillModInfo()
        {
            DateTime now = DateTime.Now;

            // Month, day, hour and minute are written without leading zeros, for example "3" and
            // "7" rather than "03" and "07"; SetModInfo's parser accepts either form.
            textBoxDeviceManuDate.Text = string.Format("{0}-{1}-{2}", now.Year, now.Month, now.Day);
            textBoxDeviceManuTime.Text = string.Format("{0}:{1}", now.Hour, now.Minute);

            string s = textBoxDeviceSerNo.Text.Trim();

            // An empty box is seeded with 1068, which the parse below then raises to 1069. Text
            // that does not parse as a ushort is replaced by 1068 with no increment.
            if (s.Equals(""))
            {
                s = textBoxDeviceSerNo.Text = "1068";
            }
            try
            {
                int val = ushort.Parse(s);
                val++;
                textBoxDeviceSerNo.Text = val.ToString();
            }
            catch (Exception)
            {
                s = textBoxDeviceSerNo.Text = "1068";
            }
        }

        private void buttonSetModInfo_Click(object sender, EventArgs e)
        {
            SetModInfo();
        }

        /// <summary>
        /// Packs the manufacture fields into four words, the layout the GET_MODINFO handler
        /// unpacks.
        /// </summary>
        private void SetModInfo()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = ((int)ENUM_COMMAND_ALS10.SET_MODINFO);

            IList<DataUnion> req = commRequest.data;

            string s = textBoxDeviceManuDate.Text.Trim();
            // The date is split on '-' and the time on ':'. Parsing is not guarded, so a missing
            // part or non-numeric text throws before anything is queued.
            string[] s1 = s.Split(new char[] { '-' });
            ushort val1 = ushort.Parse(s1[0]);
            ushort val2 = ushort.Parse(s1[1]);

            ushort val3 = ushort.Parse(s1[2]);

            s = textBoxDeviceManuTime.Text.Trim();
            s1 = s.Split(new char[] { ':' });
            ushort val4 = ushort.Parse(s1[0]);
            ushort val5 = ushort.Parse(s1[1]);

            ushort val6 = ushort.Parse(textBoxDeviceSerNo.Text.Trim());

            DataUnion du;

            du = new DataUnion();
            du.USHORT16_0 = val1;
            req.Add(du);

            du = new DataUnion();
            // Month goes in the high byte and day in the low byte. For example, 12 and 31 give 12
            // * 256 + 31 = 3103; hour and minute are packed the same way.
            du.USHORT16_0 = (ushort)(val2 * 256 + val3);
            req.Add(du);

            du = new DataUnion();
            du.USHORT16_0 = (ushort)(val4 * 256 + val5);
            req.Add(du);

            du = new DataUnion();
            du.USHORT16_0 = val6;
            req.Add(du);

            commService.AddUserRequest(commRequest);
        }

        private void buttonGetChnlParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            RefreshDeviceParams();
        }

        /// <summary>
        /// Asks the service to stop, then drops the reference. After that, IsRunning returns false
        /// and the guarded buttons show the not-started text. It is safe to call when already
        /// stopped.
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
        /// Connection state is nothing more than whether commService is set.
        /// </summary>
        public bool IsRunning()
        {
            if (commService == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Maps the Win32 focus handle back to a WinForms control. It returns null when nothing has
        /// focus in this thread.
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
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            GetMSV();
        }

        /// <summary>
        /// The command code is cast to UInt16 here and in GetFactoryRawAD, but to int in the other
        /// helpers.
        /// </summary>
        private void GetMSV()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = ((UInt16)ENUM_COMMAND_ALS10.GET_MEASVALUE);

            commService.AddCommonRequest(commRequest);
        }

        private void GetFactoryRawAD()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = ((UInt16)ENUM_COMMAND_ALS10.GET_FACTORYRAWAD);

            commService.AddCommonRequest(commRequest);
        }

        private void buttonRefreshAllParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            RefreshDeviceParams();
        }

        private void buttonUnlock_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            SetDebugEnablePassword();
        }

        /// <summary>
        /// Sends the two unlock words from ALS10DataModel. The reply handler then refreshes all
        /// device parameters whether or not the unlock was accepted.
        /// </summary>
        private void SetDebugEnablePassword()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = ((int)ENUM_COMMAND_ALS10.SET_DEBUGENABLE_PASSWORD);
            IList<DataUnion> req = commRequest.data;

            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = ALS10DataModel.DEBUGENABLE_PASSWORD1;
            req.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = ALS10DataModel.DEBUGENABLE_PASSWORD2;
            req.Add(du);

            commService.AddUserRequest(commRequest);
        }

        private void buttonGetActualLo_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetActualLo();
        }

        private void GetActualLo()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = ((int)ENUM_COMMAND_ALS10.GET_ENGCALIB_ACTUALVALUELO);
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetActualLo_Click(object sender, EventArgs e)
        {
            SetActualLo();
        }

        /// <summary>
        /// The four calibration-point writes parse the text as UInt32 and send it as two words,
        /// high word first. For example, 70000 gives 70000 / 0x10000 = 1 and 70000 % 0x10000 =
        /// 4464.
        /// </summary>
        private void SetActualLo()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = ((int)ENUM_COMMAND_ALS10.SET_ENGCALIB_ACTUALVALUELO);
            IList<DataUnion> req = commRequest.data;

            // Text that is not a number in 0..4294967295 shows the input-error message and nothing
            // is sent.
            UInt32 val;
            if (!UInt32.TryParse(textBoxActualLo.Text, out val))
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }

            DataUnion du;

            du = new DataUnion();
            du.USHORT16_0 = (UInt16)(val / 0x10000);
            req.Add(du);

            du = new DataUnion();
            du.USHORT16_0 = (UInt16)(val % 0x10000);
            req.Add(du);

            commService.AddUserRequest(commRequest);
        }

        private void buttonGetExpectedLo_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetExpectedLo();
        }

        private void GetExpectedLo()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = ((int)ENUM_COMMAND_ALS10.GET_ENGCALIB_EXPECTEDVALUELO);
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetExpectedLo_Click(object sender, EventArgs e)
        {
            SetExpectedLo();
        }

        private void SetExpectedLo()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = ((int)ENUM_COMMAND_ALS10.SET_ENGCALIB_EXPECTEDVALUELO);
            IList<DataUnion> req = commRequest.data;

            UInt32 val;
            if (!UInt32.TryParse(textBoxExpectedLo.Text, out val))
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }

            DataUnion du;

            du = new DataUnion();
            du.USHORT16_0 = (UInt16)(val / 0x10000);
            req.Add(du);

            du = new DataUnion();
            du.USHORT16_0 = (UInt16)(val % 0x10000);
            req.Add(du);

            commService.AddUserRequest(commRequest);
        }
        private void buttonGetSensorType_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetSensorType();
        }

        private void GetSensorType()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = ((int)ENUM_COMMAND_ALS10.GET_SENSORTYPE);
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetSensorType_Click(object sender, EventArgs e)
        {
            SetSensorType();
        }

        /// <summary>
        /// The sensor-type, output-type, range and resolution writes each send a single word taken
        /// from the selected item's int value.
        /// </summary>
        private void SetSensorType()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = ((int)ENUM_COMMAND_ALS10.SET_SENSORTYPE);
            IList<DataUnion> req = commRequest.data;

            DataUnion du;

            if (comboBoxSensorType.SelectedValue == null)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            du = new DataUnion();
            du.USHORT16_0 = (ushort)((int)comboBoxSensorType.SelectedValue);
            req.Add(du);

            commService.AddUserRequest(commRequest);
        }

        private void buttonGetOutputType_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetOutputType();
        }

        private void GetOutputType()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = ((int)ENUM_COMMAND_ALS10.GET_OUTPUTTYPE);
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetOutputType_Click(object sender, EventArgs e)
        {
            SetOutputType();
        }

        private void SetOutputType()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = ((int)ENUM_COMMAND_ALS10.SET_OUTPUTTYPE);
            IList<DataUnion> req = commRequest.data;

            DataUnion du;

            if (comboBoxOutputType.SelectedValue == null)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            du = new DataUnion();
            du.USHORT16_0 = (ushort)((int)comboBoxOutputType.SelectedValue);
            req.Add(du);

            commService.AddUserRequest(commRequest);
        }

        private void buttonGetMSUpperRange_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetMSUpperRange();
        }

        private void GetMSUpperRange()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = ((int)ENUM_COMMAND_ALS10.GET_MSUPPERRANGE);
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetMSUpperRange_Click(object sender, EventArgs e)
        {
            SetMSUpperRange();
        }

        private void SetMSUpperRange()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = ((int)ENUM_COMMAND_ALS10.SET_MSUPPERRANGE);
            IList<DataUnion> req = commRequest.data;

            DataUnion du;

            if (comboBoxMSUpperRange.SelectedValue == null)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            du = new DataUnion();
            du.USHORT16_0 = (ushort)((int)comboBoxMSUpperRange.SelectedValue);
            req.Add(du);

            commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Queues three writes in this order. Each one checks IsRunning on its own, so with no
        /// session the not-started text appears three times. Each reply triggers its own read-back.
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
        /// Each calibration box sends its new value straight to its own register as soon as it
        /// changes; values set by the GET_DACCALIB branch send nothing. The decimal is truncated
        /// to ushort, and the designer limits the range to 0..4095.
        /// </summary>
        private void nudVLOT_ValueChanged(object sender, EventArgs e)
        {
            ushort acauVal = (ushort)nudVLOT.Value;
            SetDacCalib(ALS10DataModel.MBR_DACCALIBIDX_VLOT, acauVal);
        }
        private void nudVHIT_ValueChanged(object sender, EventArgs e)
        {
            ushort acauVal = (ushort)nudVHIT.Value;
            SetDacCalib(ALS10DataModel.MBR_DACCALIBIDX_VHIT, acauVal);
        }
        private void nudVLOM_ValueChanged(object sender, EventArgs e)
        {
            ushort acauVal = (ushort)nudVLOM.Value;
            SetDacCalib(ALS10DataModel.MBR_DACCALIBIDX_VLOM, acauVal);
        }
        private void nudVHIM_ValueChanged(object sender, EventArgs e)
        {
            ushort acauVal = (ushort)nudVHIM.Value;
            SetDacCalib(ALS10DataModel.MBR_DACCALIBIDX_VHIM, acauVal);
        }

        private void nudILOT_ValueChanged(object sender, EventArgs e)
        {
            ushort acauVal = (ushort)nudILOT.Value;
            SetDacCalib(ALS10DataModel.MBR_DACCALIBIDX_ILOT, acauVal);
        }
        private void nudIHIT_ValueChanged(object sender, EventArgs e)
        {
            ushort acauVal = (ushort)nudIHIT.Value;
            SetDacCalib(ALS10DataModel.MBR_DACCALIBIDX_IHIT, acauVal);
        }
        private void nudILOM_ValueChanged(object sender, EventArgs e)
        {
            ushort acauVal = (ushort)nudILOM.Value;
            SetDacCalib(ALS10DataModel.MBR_DACCALIBIDX_ILOM, acauVal);
        }
        private void nudIHIM_ValueChanged(object sender, EventArgs e)
        {
            ushort acauVal = (ushort)nudIHIM.Value;
            SetDacCalib(ALS10DataModel.MBR_DACCALIBIDX_IHIM, acauVal);
        }

        /// <summary>
        /// Writes one calibration word. startReference selects which calibration register receives
        /// it, so one command code serves all eight boxes.
        /// </summary>
        private void SetDacCalib(ushort dacCalibRegister, ushort value)
        {
            if (updatingDacCalib)
            {
                return;
            }
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = ((int)ENUM_COMMAND_ALS10.SET_DACCALIB);
            commRequest.startReference = dacCalibRegister;
            IList<DataUnion> req = commRequest.data;

            DataUnion du;

            du = new DataUnion();
            du.USHORT16_0 = value;
            req.Add(du);

            commService.AddUserRequest(commRequest);
        }

        private void buttonGetDacCalib(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetDacCalib();
        }

        /// <summary>
        /// The reply carries one word per calibration register, in arrayNudDacCalib order.
        /// </summary>
        private void GetDacCalib()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = ((int)ENUM_COMMAND_ALS10.GET_DACCALIB);
            commService.AddUserRequest(commRequest);
        }

        private void buttonDacModeMax_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            SetDacMode(ALS10DataModel.CONST_DACMODE_MAX);
        }

        private void buttonDacModeMin_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            SetDacMode(ALS10DataModel.CONST_DACMODE_MIN);
        }

        private void buttonDacModeNormal_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            SetDacMode(ALS10DataModel.CONST_DACMODE_NORMAL);
        }

        /// <summary>
        /// Sends one of CONST_DACMODE_MAX, MIN or NORMAL; the reply handler re-reads the mode to
        /// repaint the buttons.
        /// </summary>
        private void SetDacMode(UInt16 dacMode)
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = ((int)ENUM_COMMAND_ALS10.SET_DACMODE);
            IList<DataUnion> req = commRequest.data;

            DataUnion du;

            du = new DataUnion();
            du.USHORT16_0 = dacMode;
            req.Add(du);

            commService.AddUserRequest(commRequest);
        }

        private void GetDacMode()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = ((int)ENUM_COMMAND_ALS10.GET_DACMODE);
            commService.AddUserRequest(commRequest);
        }

        private void buttonGetLuxAmp_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            GetLuxAmp();
        }

        private void GetLuxAmp()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = ((int)ENUM_COMMAND_ALS10.GET_LUXAMP);
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetLuxAmp_Click(object sender, EventArgs e)
        {
            SetLuxAmp();
        }

        private void SetLuxAmp()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = ((int)ENUM_COMMAND_ALS10.SET_LUXAMP);
            IList<DataUnion> req = commRequest.data;

            DataUnion du;

            if (comboBoxLuxAmp.SelectedValue == null)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            du = new DataUnion();
            du.USHORT16_0 = (ushort)((int)comboBoxLuxAmp.SelectedValue);
            req.Add(du);

            commService.AddUserRequest(commRequest);
        }

        private void buttonGetActualHi_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetActualHi();
        }

        private void GetActualHi()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = ((int)ENUM_COMMAND_ALS10.GET_ENGCALIB_ACTUALVALUEHI);
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetActualHi_Click(object sender, EventArgs e)
        {
            SetActualHi();
        }

        /// <summary>
        /// Same two-word split as SetActualLo, high word first, applied to the second calibration
        /// point's actual value.
        /// </summary>
        private void SetActualHi()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = ((int)ENUM_COMMAND_ALS10.SET_ENGCALIB_ACTUALVALUEHI);
            IList<DataUnion> req = commRequest.data;

            UInt32 val;
            if (!UInt32.TryParse(textBoxActualHi.Text, out val))
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }

            DataUnion du;

            du = new DataUnion();
            du.USHORT16_0 = (UInt16)(val / 0x10000);
            req.Add(du);

            du = new DataUnion();
            du.USHORT16_0 = (UInt16)(val % 0x10000);
            req.Add(du);

            commService.AddUserRequest(commRequest);
        }

        private void buttonGetExpectedHi_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetExpectedHi();
        }

        private void GetExpectedHi()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = ((int)ENUM_COMMAND_ALS10.GET_ENGCALIB_EXPECTEDVALUEHI);
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetExpectedHi_Click(object sender, EventArgs e)
        {
            SetExpectedHi();
        }

        /// <summary>
        /// Same two-word split, applied to the second calibration point's expected value; the reply
        /// triggers GetExpectedHi.
        /// </summary>
        private void SetExpectedHi()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = ((int)ENUM_COMMAND_ALS10.SET_ENGCALIB_EXPECTEDVALUEHI);
            IList<DataUnion> req = commRequest.data;

            UInt32 val;
            if (!UInt32.TryParse(textBoxExpectedHi.Text, out val))
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }

            DataUnion du;

            du = new DataUnion();
            du.USHORT16_0 = (UInt16)(val / 0x10000);
            req.Add(du);

            du = new DataUnion();
            du.USHORT16_0 = (UInt16)(val % 0x10000);
            req.Add(du);

            commService.AddUserRequest(commRequest);
        }
    }
}
