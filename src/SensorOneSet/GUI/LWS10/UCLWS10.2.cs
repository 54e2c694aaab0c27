/*
 * Implements a user control that configures one sensor model through a background communication
 * service. The user starts a session, then each button or spinner builds a CommRequest holding a
 * command code and register words and queues it on the service. Responses come back through the
 * service's MessageSend event to Message on the UI thread, which updates the matching controls
 * and, after every write, queues the matching read so the screen shows what the device now holds.
 * The commService field is the shared session state: buttonStartComm_Click creates it, Stop clears
 * it, and IsRunning only tests whether it is set. The IsSpinProcessed flag lets one spinner edit
 * go out as a write and holds back further edits until a calibration response re-arms it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties;
using Modbus.Device;
using System.Threading;
using System.Drawing;
using Com.DrasaRen.SensorOneSet.Common.log;
using System.Runtime.InteropServices;

namespace Com.DrasaRen.SensorOneSet.GUI.LWS10
{
    public partial class UCLWS10 : UserControl, ICommController
    {
        /// <summary>
        /// Setting this property also rewrites the parameter summary through setCommParams;
        /// assigning the public field below does not.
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
                // Needs a non-null value, because setCommParams reads its members immediately.
                setCommParams();
            }
        }

        /// <summary>
        /// Parameters of the current session, taken from GlobalData or from the dialog when a
        /// session starts and reset to null by Stop.
        /// </summary>
        public DeviceCommParams deviceCommParams = null;

        /// <summary>
        /// Non-null exactly from a successful start until Stop; every request method queues on it.
        /// </summary>
        private CommSrviceLWS10 commService = null;

        /// <summary>
        /// Filled in UCLWS10_Load in the order VLOT, VHIT, VLOM, VHIM, ILOT, IHIT, ILOM, IHIM. The
        /// GET_DACCALIB case writes response word i into element i, so this order must match the
        /// device's word order.
        /// </summary>
        private NumericUpDown[] arrayNudDacCalib;

        /// <summary>
        /// 控件值改变时，数值显示是否同步相应寄存器的值
        /// 此变量用于控制是否同步
        /// </summary>
        private bool IsSpinProcessed = true;

        public UCLWS10()
        {
            InitializeComponent();
            // Registers this control with the shared CommPortManager instance, the same manager
            // whose StopAllCommController runs when a session starts here.
            CommPortManager.GetInstance().AddCloseableWindow(this);
        }

        /// <summary>
        /// Starts a session: ends other controllers' sessions, picks the connection parameters,
        /// launches the service thread and queues the initial reads.
        /// </summary>
        private void buttonStartComm_Click(object sender, EventArgs e)
        {
            // Runs before anything else so that other controllers' sessions are ended before this
            // one begins.
            CommPortManager.GetInstance().StopAllCommController();


            // A selection left in GlobalData is used once: it is read and then cleared, so the
            // next start falls back to the dialog unless something sets it again.
            deviceCommParams = GlobalData.SelectedDeviceCommParams;
            GlobalData.SelectedDeviceCommParams = null;

            // With nothing preselected the user picks parameters in a dialog. Cancelling returns
            // before any service or thread is created and leaves the buttons as they were.
            if (deviceCommParams == null)
            {
                FormDeviceCommParams f = new FormDeviceCommParams();
                if (DialogResult.OK == f.ShowDialog())
                {
                    deviceCommParams = f.deviceCommParams;
                    // Only this branch refreshes the summary text, because the field rather than
                    // the property was assigned.
                    setCommParams();
                }
                else
                {
                    return;
                }
            }

            // A new service is built for every start, and its MessageSend event is the path by
            // which responses reach Message.
            commService = new CommSrviceLWS10(deviceCommParams);
            commService.MessageSend += new CommSrviceLWS10.MessageEventHandler(_subthread_MessageSend);
            Thread thread = new Thread(new ThreadStart(commService.DoWork));

            // Language index 0 gives the worker a zh-CN UI culture and any other index gives
            // en-US, so culture-dependent lookups on that thread follow the selected language.
            int idx = Settings.Default.LANGUAGE_IDX;
            if (idx == 0)
            {
                thread.CurrentUICulture = new System.Globalization.CultureInfo("zh-CN");
            }
            else
            {
                thread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
            }
            thread.Name = "CommServiceLWS10";
            thread.Start();
            // Spins until the new thread reports alive, so the reads queued next are added after
            // the worker has started.
            while (!thread.IsAlive)
                ;//Wait until thread.Start() completes

            // Queues the standard read set right away; the answers arrive later through Message.
            RefreshDeviceParams();

            // The buttons and the marquee bar now show a running session until Stop reverses them.
            buttonStartComm.Enabled = false;
            buttonStopComm.Enabled = true;
            progressBar.Style = ProgressBarStyle.Marquee;
        }

        /// <summary>
        /// Queues five reads in a fixed order: module info, device name and version, serial
        /// settings, measured values, then soil settings. Each call goes straight to commService,
        /// so an open session is required.
        /// </summary>
        private void RefreshDeviceParams()
        {
            GetModInfo();
            GetDeviceInfo();
            GetUsart();
            GetMSV();
            GetSoilType();
        }

        private void buttonStopComm_Click(object sender, EventArgs e)
        {
            Stop();
        }

        /// <summary>
        /// Binds each combo box to its list in LWS10DataModel, showing Name and using Value as
        /// SelectedValue. Every list except protocol and baud rate is then cleared to no selection,
        /// so those boxes stay blank until a device read fills them.
        /// </summary>
        private void UCLWS10_Load(object sender, EventArgs e)
        {
            comboBoxUsartProtocol.DataSource = LWS10DataModel.commProtocol;
            comboBoxUsartProtocol.DisplayMember = "Name";
            comboBoxUsartProtocol.ValueMember = "Value";

            comboBoxUsartBaudrate.DataSource = LWS10DataModel.commBaudrate;
            comboBoxUsartBaudrate.DisplayMember = "Name";
            comboBoxUsartBaudrate.ValueMember = "Value";

            comboBoxUsartDataBits.DataSource = LWS10DataModel.commDatabits;
            comboBoxUsartDataBits.DisplayMember = "Name";
            comboBoxUsartDataBits.ValueMember = "Value";
            comboBoxUsartDataBits.SelectedIndex = -1;


            comboBoxUsartParity.DataSource = LWS10DataModel.commParity;
            comboBoxUsartParity.DisplayMember = "Name";
            comboBoxUsartParity.ValueMember = "Value";
            comboBoxUsartParity.SelectedIndex = -1;

            comboBoxUsartStopBits.DataSource = LWS10DataModel.commStopbits;
            comboBoxUsartStopBits.DisplayMember = "Name";
            comboBoxUsartStopBits.ValueMember = "Value";
            comboBoxUsartStopBits.SelectedIndex = -1;

            comboBoxSensorType.DataSource = LWS10DataModel.sensorType;
            comboBoxSensorType.DisplayMember = "Name";
            comboBoxSensorType.ValueMember = "Value";
            comboBoxSensorType.SelectedIndex = -1;

            comboBoxOutputType.DataSource = LWS10DataModel.outputType;
            comboBoxOutputType.DisplayMember = "Name";
            comboBoxOutputType.ValueMember = "Value";
            comboBoxOutputType.SelectedIndex = -1;

            comboBoxMSUpperRange.DataSource = LWS10DataModel.msUpperRange;
            comboBoxMSUpperRange.DisplayMember = "Name";
            comboBoxMSUpperRange.ValueMember = "Value";
            comboBoxMSUpperRange.SelectedIndex = -1;

            comboBoxTempUnit.DataSource = LWS10DataModel.tempUnit;
            comboBoxTempUnit.DisplayMember = "Name";
            comboBoxTempUnit.ValueMember = "Value";
            comboBoxTempUnit.SelectedIndex = -1;


            // Initial state has no session, so only the start button is usable.
            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            progressBar.Style = ProgressBarStyle.Blocks;


            //when fully release
            groupBoxFactoryConfig.Visible = false;
            // The manufacturing date, time and serial fields are read-only and their fill and
            // write buttons are hidden, so module info can only be viewed on this screen.
            textBoxDeviceManuDate.Enabled = false;
            textBoxDeviceManuTime.Enabled = false;
            textBoxDeviceSerNo.Enabled = false;
            buttonFillModInfo.Visible = false;
            buttonSetModInfo.Visible = false;


            // Builds the spinner array used by the GET_DACCALIB and GET_DEVICE_NAMEVERSION cases.
            arrayNudDacCalib = new NumericUpDown[] {
                nudVLOT, nudVHIT, nudVLOM, nudVHIM,
                nudILOT, nudIHIT, nudILOM, nudIHIM};
            // All calibration spinners start disabled. Only the GET_OUTPUTTYPE case enables any of
            // them, and then only the pair that matches the output type.
            for (int i = 0; i < arrayNudDacCalib.Length; i++)
            {
                arrayNudDacCalib[i].Enabled = false;
            }

        }

        #region receive response

        /// <summary>
        /// Marshals the service's event onto the UI thread with Invoke, which waits until Message
        /// finishes. Any exception, whether from Invoke itself or from Message, is swallowed so the
        /// raising side never sees it.
        /// </summary>
        private void _subthread_MessageSend(object sender, MessageEventArgs e)
        {
            try
            {
                MessageHandler handler = new MessageHandler(this.Message);
                this.Invoke(handler, new object[] { e });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Prefixes the status with the current time and then shows the same text in a modal box.
        /// </summary>
        private void SetCurrentStatusAndShowMessage(string message)
        {
            textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
            MessageBox.Show(textBoxCurrentStatus.Text);
        }

        /// <summary>
        /// Status line only, with a time prefix and no box; reads use this form.
        /// </summary>
        private void SetCurrentStatus(string message)
        {
            textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
        }

        /// <summary>
        /// Delegate signature used with Invoke to run Message on the UI thread.
        /// </summary>
        public delegate void MessageHandler(MessageEventArgs e);
        /// <summary>
        /// Dispatches a response on its command code. Each case first reports success or failure in
        /// the status box, and most read cases then copy the response words into controls. Every
        /// write case afterwards queues the matching read, so the screen shows the value the device
        /// stored rather than what was typed.
        /// </summary>
        public void Message(MessageEventArgs e)
        {
            CommResponse response = e.commRespose;

            // The status box turns red on any error and light green otherwise, for every command,
            // including codes that no case handles.
            if (response.errorCode != 0)
            {
                textBoxCurrentStatus.BackColor = Color.Red;
            }
            else
            {
                textBoxCurrentStatus.BackColor = Color.LightGreen;
            }

            switch ((ENUM_COMMAND_LWS10)response.command)
            {
                case ENUM_COMMAND_LWS10.GET_MEASVALUE:
                    if (response.errorCode != 0)
                    {
                        String info = Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_FAIL");
                        SetCurrentStatus(info + "\t" + response.errorText);
                    }
                    else
                    {
                        // Each measured word is read as signed and divided by 100 for display: a
                        // temperature word of 2345 shows as 23.45 and -150 shows as -1.5. The
                        // third word, the raw converter reading, is shown undivided.
                        short v = response.data[0].SHORT16_0;
                        textBoxMSVTemp.Text = (((float)v) / 100d).ToString();
                        v = response.data[1].SHORT16_0;
                        textBoxMSVSM.Text = (((float)v) / 100d).ToString();

                        v = response.data[2].SHORT16_0;
                        textBoxMSVRawAD.Text = (v).ToString();
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_OK") + "\t" + response.errorText);
                    }
                    break;
                #region 标定参数
                case ENUM_COMMAND_LWS10.GET_SOILTYPE:
                    if (response.errorCode != 0)
                    {
                        SetCurrentStatus("Read Parameters Failed" + "\t" + response.errorText);
                    }
                    else
                    {
                        // Word 0 is the temperature unit. It is assigned as int because the combo
                        // values are boxed ints, and a boxed ushort would not equal any of them.
                        ushort tempunit = response.data[0].USHORT16_0;
                        comboBoxTempUnit.SelectedValue = (int)tempunit;
                        // Word 1 is the signed correction in hundredths, reinterpreted from
                        // unsigned: 65386 casts to -150 and shows as -1.5, which reverses the
                        // encoding in SetSoilType.
                        short temptransfer = (short)response.data[1].USHORT16_0;
                        textBoxTempUserCalib.Text = (((float)temptransfer) / 100d).ToString();
                        SetCurrentStatus("Read Parameters Success" + "\t" + response.errorText);

                    }
                    break;
                case ENUM_COMMAND_LWS10.SET_SOILTYPE:
                    if (response.errorCode != 0)
                    {
                        string info = "Write Parameters Failed" + "\t" + response.errorText;
                        MessageBox.Show(info);
                        SetCurrentStatus(info);
                    }
                    else
                    {
                        string info = "Write Parameters Success" + "\t" + response.errorText;
                        MessageBox.Show(info);
                        SetCurrentStatus(info);
                    }

                    // Reads back after the write whatever its outcome, so the fields show the
                    // device's current values.
                    GetSoilType();
                    break;
                case ENUM_COMMAND_LWS10.GET_SENSORTYPE:
                    if (response.errorCode != 0)
                    {
                        SetCurrentStatus("读取传感器类型失败" + "\t" + response.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取传感器类型成功" + "\t" + response.errorText);
                        ushort value = response.data[0].USHORT16_0;
                        // Cast to int so SelectedValue can match the combo's int values.
                        comboBoxSensorType.SelectedValue = (int)value;
                    }
                    break;
                case ENUM_COMMAND_LWS10.SET_SENSORTYPE:
                    if (response.errorCode != 0)
                    {
                        string info = "设置传感器类型失败" + "\t" + response.errorText;
                        MessageBox.Show(info);
                        SetCurrentStatus(info);
                    }
                    else
                    {
                        string info = "设置传感器类型成功" + "\t" + response.errorText;
                        MessageBox.Show(info);
                        SetCurrentStatus(info);
                    }

                    GetSensorType();
                    break;
                case ENUM_COMMAND_LWS10.GET_OUTPUTTYPE:
                    if (response.errorCode != 0)
                    {
                        SetCurrentStatus("读取输出类型失败" + "\t" + response.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取输出类型成功" + "\t" + response.errorText);
                        int value = (int)response.data[0].USHORT16_0;
                        comboBoxOutputType.SelectedValue = value;
                        // Enables only the spinner pair for the selected output: voltage types
                        // enable VLOM and VHIM, current types enable ILOM and IHIM, and plain
                        // RS485 enables none. A value outside these five leaves the enabled states
                        // as they were, and the four T spinners are disabled in every branch.
                        if (value == LWS10DataModel.CONST_OUTPUTTYPE_U || value == LWS10DataModel.CONST_OUTPUTTYPE_U_RS485)
                        {
                            nudVLOT.Enabled = false;
                            nudVHIT.Enabled = false;
                            nudVLOM.Enabled = true;
                            nudVHIM.Enabled = true;
                            nudILOT.Enabled = false;
                            nudIHIT.Enabled = false;
                            nudILOM.Enabled = false;
                            nudIHIM.Enabled = false;
                        }
                        if (value == LWS10DataModel.CONST_OUTPUTTYPE_I || value == LWS10DataModel.CONST_OUTPUTTYPE_I_RS485)
                        {
                            nudVLOT.Enabled = false;
                            nudVHIT.Enabled = false;
                            nudVLOM.Enabled = false;
                            nudVHIM.Enabled = false;
                            nudILOT.Enabled = false;
                            nudIHIT.Enabled = false;
                            nudILOM.Enabled = true;
                            nudIHIM.Enabled = true;
                        }
                        if (value == LWS10DataModel.CONST_OUTPUTTYPE_RS485)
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
                case ENUM_COMMAND_LWS10.SET_OUTPUTTYPE:
                    if (response.errorCode != 0)
                    {
                        string info = "设置输出类型失败" + "\t" + response.errorText;
                        MessageBox.Show(info);
                        SetCurrentStatus(info);
                    }
                    else
                    {
                        string info = "设置输出类型成功" + "\t" + response.errorText;
                        MessageBox.Show(info);
                        SetCurrentStatus(info);
                    }
                    // The stored output type is read again, which also re-applies the spinner
                    // enabling above.
                    GetOutputType();
                    break;
                case ENUM_COMMAND_LWS10.GET_MSUPPERRANGE:
                    if (response.errorCode != 0)
                    {
                        SetCurrentStatus("读取最大含水量失败" + "\t" + response.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取最大含水量成功" + "\t" + response.errorText);
                        ushort value = response.data[0].USHORT16_0;
                        comboBoxMSUpperRange.SelectedValue = (int)value;
                    }
                    break;
                case ENUM_COMMAND_LWS10.SET_MSUPPERRANGE:
                    if (response.errorCode != 0)
                    {
                        string info = "设置最大含水量失败" + "\t" + response.errorText;
                        MessageBox.Show(info);
                        SetCurrentStatus(info);
                    }
                    else
                    {
                        string info = "设置最大含水量成功" + "\t" + response.errorText;
                        MessageBox.Show(info);
                        SetCurrentStatus(info);
                    }
                    // Reads the stored upper range back into the combo after the write.
                    GetMSUpperRange();
                    break;
                case ENUM_COMMAND_LWS10.GET_FACTORYRAWAD:
                    if (response.errorCode != 0)
                    {
                        SetCurrentStatus("读取工厂原始AD失败" + "\t" + response.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取工厂原始AD成功" + "\t" + response.errorText);
                        ushort value = response.data[0].USHORT16_0;
                        // The raw value is shown unsigned and unscaled.
                        textBoxFactoryRawAD.Text = value.ToString();
                    }
                    break;
                case ENUM_COMMAND_LWS10.GET_ENGCALIBAIR:
                    if (response.errorCode != 0)
                    {
                        SetCurrentStatus("读取空气标定失败" + "\t" + response.errorText);
                    }
                    else
                    {
                        ushort value = response.data[0].USHORT16_0;
                        textBoxCalibAir.Text = value.ToString();

                        // Highlights a stored air value outside the inclusive range
                        // FACTORY_AD_AIR_LOW to FACTORY_AD_AIR_HIGH in yellow. A value in range
                        // resets the box to white, which clears any earlier highlight.
                        if (value > LWS10DataModel.FACTORY_AD_AIR_HIGH || value < LWS10DataModel.FACTORY_AD_AIR_LOW)
                        {
                            textBoxCalibAir.BackColor = Color.Yellow;
                        }
                        else
                        {
                            textBoxCalibAir.BackColor = Color.White;
                        }
                        SetCurrentStatus("读取空气标定成功" + "\t" + response.errorText);
                    }
                    break;
                case ENUM_COMMAND_LWS10.SET_ENGCALIBAIR:
                    if (response.errorCode != 0)
                    {
                        string info = "设置空气标定失败" + "\t" + response.errorText;
                        MessageBox.Show(info);
                        SetCurrentStatus(info);
                    }
                    else
                    {
                        string info = "设置空气标定成功" + "\t" + response.errorText;
                        MessageBox.Show(info);
                        SetCurrentStatus(info);
                    }
                    GetCalibAir();
                    break;
                case ENUM_COMMAND_LWS10.GET_ENGCALIBWATER:
                    if (response.errorCode != 0)
                    {
                        SetCurrentStatus("读取纯水标定失败" + "\t" + response.errorText);
                    }
                    else
                    {
                        ushort value = response.data[0].USHORT16_0;
                        textBoxCalibWater.Text = value.ToString();

                        // Same check as the air case, against the inclusive FACTORY_AD_WATER_LOW
                        // to FACTORY_AD_WATER_HIGH range.
                        if (value > LWS10DataModel.FACTORY_AD_WATER_HIGH || value < LWS10DataModel.FACTORY_AD_WATER_LOW)
                        {
                            textBoxCalibWater.BackColor = Color.Yellow;
                        }
                        else
                        {
                            textBoxCalibWater.BackColor = Color.White;
                        }
                        SetCurrentStatus("读取纯水标定成功" + "\t" + response.errorText);
                    }
                    break;
                case ENUM_COMMAND_LWS10.SET_ENGCALIBWATER:
                    if (response.errorCode != 0)
                    {
                        string info = "设置纯水标定失败" + "\t" + response.errorText;
                        MessageBox.Show(info);
                        SetCurrentStatus(info);
                    }
                    else
                    {
                        string info = "设置纯水标定成功" + "\t" + response.errorText;
                        MessageBox.Show(info);
                        SetCurrentStatus(info);
                    }
                    GetCalibWater();
                    break;
                #endregion

                #region 基本信息
                case ENUM_COMMAND_LWS10.GET_DEVICE_NAMEVERSION:
                    if (response.errorCode != 0)
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_FAIL") + "\t" + response.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_OK") + "\t" + response.errorText);
                        // Copies the words in order as signed values into an array of
                        // MBR_DEVICE_NAMEVERSION_NUM entries; the loop runs over the response's
                        // count.
                        short[] arr = new short[LWS10DataModel.MBR_DEVICE_NAMEVERSION_NUM];
                        IList<DataUnion> data = response.data;
                        for (int i = 0; i < data.Count; i++)
                        {
                            DataUnion o = data[i];
                            arr[i] = o.SHORT16_0;
                        }

                        short productseries = arr[0];
                        short productmodel = arr[1];
                        short vhw = arr[2];
                        short vsw = arr[3];
                        string deviceInfo;
                        // The name is known only when word 0 equals MODULEINFO_PRODUCT_SERIES and
                        // word 1 is 10; any other pair gives the unknown-device text.
                        if (productseries == LWS10DataModel.MODULEINFO_PRODUCT_SERIES)
                        {
                            switch ((ushort)productmodel)
                            {
                                case 10:
                                    deviceInfo = Constant.CONST_DEVICE_LWS10;
                                    break;
                                default:
                                    deviceInfo = Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
                                    break;
                            }
                        }
                        else
                        {
                            deviceInfo = Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
                        }
                        deviceInfo += " ";
                        deviceInfo += "Ver";
                        // Each version word splits into a high byte and a low byte: 259 gives
                        // "1.3". The final text reads like "<name> Ver1.3 2.0", with word 2's
                        // version first and word 3's second.
                        string version = string.Format("{0}.{1}", (arr[2] / 256), (arr[2] % 256));
                        deviceInfo += version;
                        deviceInfo += " ";
                        version = string.Format("{0}.{1}", (arr[3] / 256), (arr[3] % 256));
                        deviceInfo += version;

                        // Widens every calibration spinner from the designer's 1023 maximum to
                        // 4095, with steps of 4, once the device has answered, whatever model it
                        // reported.
                        for (int i = 0; i < arrayNudDacCalib.Length; i++)
                        {
                            NumericUpDown n = arrayNudDacCalib[i];
                            n.Maximum = 4095;
                            n.Increment = 4;
                        }

                        textBoxDeviceInfo.Text = deviceInfo;

                        
                    }
                    break;
                case ENUM_COMMAND_LWS10.GET_MODINFO:
                    if (response.errorCode != 0)
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MODINFO_FAIL") + "\t" + response.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MODINFO_OK") + "\t" + response.errorText);
                        // Words follow the layout SetModInfo writes: year, then month*256+day,
                        // then hour*256+minute, then serial.
                        short[] arr = new short[LWS10DataModel.MBR_D_MODINFO_NUM + 1];
                        IList<DataUnion> data = response.data;
                        for (int i = 0; i < data.Count; i++)
                        {
                            DataUnion o = data[i];
                            arr[i] = o.SHORT16_0;
                        }

                        // Example: word 1 = 1801 splits into 7 and 9, giving year-7-9. No part is
                        // zero-padded, which matches what SetModInfo parses.
                        string date = string.Format("{0}-{1}-{2}", arr[0], (arr[1] / 256), (arr[1] % 256));
                        textBoxDeviceManuDate.Text = date;
                        date = string.Format("{0}:{1}", (arr[2] / 256), (arr[2] % 256));
                        textBoxDeviceManuTime.Text = date;
                        short sn = arr[3];
                        textBoxDeviceSerNo.Text = sn.ToString();

                    }
                    break;
                case ENUM_COMMAND_LWS10.SET_MODINFO:
                    if (response.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_MODINFO_FAIL") + "\t" + response.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_MODINFO_OK") + "\t" + response.errorText);
                    }
                    // Reads the module info back whatever the write's outcome.
                    GetModInfo();
                    break;
                #endregion
                #region 通信参数
                case ENUM_COMMAND_LWS10.GET_USART:
                    if (response.errorCode != 0)
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_USART_FAIL") + "\t" + response.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_USART_OK") + "\t" + response.errorText);
                        // Eight words in the order buttonSetUsart_Click writes them: address, baud
                        // rate, protocol, parity, data bits, stop bits, response delay, active
                        // output interval.
                        short[] arr = new short[LWS10DataModel.MBR_USART_NUM + 1];
                        IList<DataUnion> data = response.data;
                        for (int i = 0; i < data.Count; i++)
                        {
                            DataUnion o = data[i];
                            arr[i] = o.SHORT16_0;
                        }
                        textBoxUsartAddress.Text = arr[0].ToString();
                        // Combo values are matched as ints, as in the other cases.
                        comboBoxUsartBaudrate.SelectedValue = (int)arr[1];
                        comboBoxUsartProtocol.SelectedValue = (int)arr[2];
                        comboBoxUsartParity.SelectedValue = (int)arr[3];
                        comboBoxUsartDataBits.SelectedValue = (int)arr[4];
                        comboBoxUsartStopBits.SelectedValue = (int)arr[5];
                        textBoxUsartResponseDelay.Text = arr[6].ToString();
                        textBoxUsartActiveOutputInterval.Text = arr[7].ToString();
                    }
                    break;
                case ENUM_COMMAND_LWS10.SET_USART:
                    if (response.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_USART_FAIL") + "\t" + response.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_USART_OK") + "\t" + response.errorText);
                    }
                    GetUsart();
                    break;
                #endregion
                #region 解锁
                case ENUM_COMMAND_LWS10.SET_DEBUGENABLE_PASSWORD:
                    if (response.errorCode != 0)
                    {
                        string info = "设置解锁失败" + "\t" + response.errorText;
                        SetCurrentStatus(info);
                    }
                    else
                    {
                        string info = "设置解锁成功" + "\t" + response.errorText;
                        SetCurrentStatus(info);
                    }
                    // The full standard read set runs after the unlock whether it succeeded or
                    // failed.
                    RefreshDeviceParams();
                    break;
                #endregion

                #region 模拟输出校准
                case ENUM_COMMAND_LWS10.GET_DACCALIB:
                    if (response.errorCode != 0)
                    {
                        SetCurrentStatus("读取输出校准数据失败" + "\t" + response.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取输出校准数据成功" + "\t" + response.errorText);
                        // Response word i is written straight into spinner i of arrayNudDacCalib,
                        // so the word order must match that array.
                        ushort[] arr = new ushort[LWS10DataModel.MBR_DACCALIBIDX_NUM];
                        IList<DataUnion> data = response.data;
                        for (int i = 0; i < data.Count; i++)
                        {
                            DataUnion o = data[i];
                            // Setting Value raises ValueChanged only when the value differs, and a
                            // spinner handler sends a write only if IsSpinProcessed is already
                            // true at that moment. The flag is set true after the loop so that the
                            // next user edit is sent.
                            arrayNudDacCalib[i].Value = o.USHORT16_0;
                        }

                        IsSpinProcessed = true;
                    }
                    break;
                case ENUM_COMMAND_LWS10.SET_DACCALIB:
                    if (response.errorCode != 0)
                    {
                        string info = "设置输出校准数据失败" + "\t" + response.errorText;
                        MessageBox.Show(info);
                        SetCurrentStatus(info);
                    }
                    else
                    {
                        string info = "设置输出校准数据成功" + "\t" + response.errorText;
                        SetCurrentStatus(info);

                        // Re-arms spinner writes only on success. After a failed write the flag
                        // stays false, so the read-back below refreshes the spinners without
                        // sending writes.
                        IsSpinProcessed = true;
                    }
                    GetDacCalib();
                    break;
                case ENUM_COMMAND_LWS10.GET_DACMODE:
                    if (response.errorCode != 0)
                    {
                        SetCurrentStatus("读取DAC输出模式失败" + "\t" + response.errorText);
                    }
                    else
                    {

                        SetCurrentStatus("读取DAC输出模式成功" + "\t" + response.errorText);
                        IList<DataUnion> data = response.data;
                        ushort dacMode = data[0].USHORT16_0;
                        // Exactly one of the three mode buttons turns green. MAX and MIN match
                        // their constants, and any other value, not only CONST_DACMODE_NORMAL,
                        // lights the normal button.
                        if (dacMode == LWS10DataModel.CONST_DACMODE_MAX)
                        {
                            buttonDacModeMax.BackColor = System.Drawing.Color.Green;
                            buttonDacModeMin.BackColor = System.Drawing.Color.Gray;
                            buttonDacModeNormal.BackColor = System.Drawing.Color.Gray;
                        }
                        else if (dacMode == LWS10DataModel.CONST_DACMODE_MIN)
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
                case ENUM_COMMAND_LWS10.SET_DACMODE:
                    if (response.errorCode != 0)
                    {
                        string info = "设置DAC输出模式失败" + "\t" + response.errorText;
                        MessageBox.Show(info);
                        SetCurrentStatus(info);
                    }
                    else
                    {
                        string info = "设置DAC输出模式成功" + "\t" + response.errorText;
                        SetCurrentStatus(info);
                    }
                    // Reads the mode back so the button colours follow the device.
                    GetDacMode();
                    break;
                #endregion
            }
        }
        #endregion

        /// <summary>
        /// Builds the read-only summary of the session's connection settings. Each numeric setting
        /// is turned into its display name by a linear search of the matching Constant list, and
        /// everything is then formatted with the INFO_DEVICE_COMM_INFO resource. Needs
        /// deviceCommParams to be set.
        /// </summary>
        private void setCommParams()
        {
            byte modbusAddress = (byte)deviceCommParams.modbusAddress;
            string commPort = deviceCommParams.commPort;
            DataItem d = null;
            // If no entry matches, the loop ends with d on the list's last entry, so that entry's
            // name is shown; the other four searches behave the same way.
            for (int i = 0; i < Constant.commBaudrate.Count; i++)
            {
                d = (DataItem)Constant.commBaudrate[i];
                if (d.value == deviceCommParams.commBaudrate)
                {
                    break;
                }
            }
            string commBaudrate = d.name;
            for (int i = 0; i < Constant.commProtocol.Count; i++)
            {
                d = (DataItem)Constant.commProtocol[i];
                if (d.value == deviceCommParams.commProtocol)
                {
                    break;
                }
            }
            string commProtocol = d.name;


            for (int i = 0; i < Constant.commDatabits.Count; i++)
            {
                d = (DataItem)Constant.commDatabits[i];
                if (d.value == deviceCommParams.commDatabits)
                {
                    break;
                }
            }
            string commDatabits = d.name;

            for (int i = 0; i < Constant.commParity.Count; i++)
            {
                d = (DataItem)Constant.commParity[i];
                // Parity and stop bits are cast to int before they are compared with the item
                // values.
                if (d.value == (int)deviceCommParams.commParity)
                {
                    break;
                }
            }
            string commParity = d.name;

            for (int i = 0; i < Constant.commStopbits.Count; i++)
            {
                d = (DataItem)Constant.commStopbits[i];
                if (d.value == (int)deviceCommParams.commStopbits)
                {
                    break;
                }
            }
            string commStopbits = d.name;

            // Arguments go in the order address, protocol, port, baud rate, data bits, parity,
            // stop bits, which the resource format's placeholders follow.
            String commParams = String.Format(Resources.ResourceManager.GetString("INFO_DEVICE_COMM_INFO"),
                modbusAddress, commProtocol, commPort, commBaudrate, commDatabits, commParity, commStopbits);
            textBoxCommParams.Text = commParams;
        }

        #region 基本信息
        /// <summary>
        /// Reads the name and version only when a session is open; otherwise it shows the
        /// not-started message.
        /// </summary>
        private void buttonGetDeviceInfo_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
                GetDeviceInfo();
        }

        /// <summary>
        /// Queues a read with command code 0xb0 and no data words; needs an open session.
        /// </summary>
        private void GetDeviceInfo()
        {
            CommRequest f = new CommRequest();
            f.command = 0xb0;
            commService.AddUserRequest(f);
        }

        /// <summary>
        /// Same guard as above, for the module-info read.
        /// </summary>
        private void buttonGetModInfo_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
                GetModInfo();
        }

        /// <summary>
        /// Queues a read with command code 0xc0 and no data words.
        /// </summary>
        private void GetModInfo()
        {
            CommRequest f = new CommRequest();
            f.command = 0xc0;
            commService.AddUserRequest(f);
        }
        #endregion

        #region 通信参数
        private void buttonGetUsart_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
                GetUsart();
        }

        /// <summary>
        /// Queues a read with command code 0xd0 and no data words.
        /// </summary>
        private void GetUsart()
        {
            CommRequest f = new CommRequest();
            f.command = 0xd0;
            commService.AddUserRequest(f);
        }

        /// <summary>
        /// Builds a write of eight words in the order the GET_USART case reads them back. Each
        /// field is checked as it is added, and any failure shows a message and returns before the
        /// request is queued, so a partial request is never sent.
        /// </summary>
        private void buttonSetUsart_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest f = new CommRequest();
            f.command = 0xd1;
            IList<DataUnion> data = f.data;
            ushort c;
            DataUnion d;

            try
            {
                // ushort.Parse accepts 0 to 65535 after trimming. Text that is empty, non-numeric
                // or out of that range throws and ends the write.
                c = ushort.Parse(textBoxUsartAddress.Text.Trim());
            }
            catch (Exception ex)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            d = new DataUnion();
            d.USHORT16_0 = c;
            data.Add(d);

            // A blank combo box has a null SelectedValue, so the write is abandoned before the casts.
            if (comboBoxUsartBaudrate.SelectedValue == null || comboBoxUsartProtocol.SelectedValue == null
                || comboBoxUsartParity.SelectedValue == null || comboBoxUsartDataBits.SelectedValue == null
                || comboBoxUsartStopBits.SelectedValue == null)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            // The double cast unboxes the int held by SelectedValue and then narrows it to a
            // register word.
            c = (ushort)(int)comboBoxUsartBaudrate.SelectedValue;
            d = new DataUnion();
            d.USHORT16_0 = c;
            data.Add(d);

            c = (ushort)(int)comboBoxUsartProtocol.SelectedValue;
            d = new DataUnion();
            d.USHORT16_0 = c;
            data.Add(d);

            c = (ushort)(int)comboBoxUsartParity.SelectedValue;
            d = new DataUnion();
            d.USHORT16_0 = c;
            data.Add(d);

            c = (ushort)(int)comboBoxUsartDataBits.SelectedValue;
            d = new DataUnion();
            d.USHORT16_0 = c;
            data.Add(d);

            c = (ushort)(int)comboBoxUsartStopBits.SelectedValue;
            d = new DataUnion();
            d.USHORT16_0 = c;
            data.Add(d);

            // Response delay and active output interval must each be 0 to 250. "300" parses but is
            // rejected with its own message, while "-1" fails to parse and gets the general input
            // error.
            try
            {
                c = ushort.Parse(textBoxUsartResponseDelay.Text.Trim());
                if(c > 250)
                {
                    MessageBox.Show(Resources.ResourceManager.GetString("VALIDATE_RESPONSEDELAY"));
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            d = new DataUnion();
            d.USHORT16_0 = c;
            data.Add(d);

            try
            {
                c = ushort.Parse(textBoxUsartActiveOutputInterval.Text.Trim());
                if(c > 250)
                {
                    MessageBox.Show(Resources.ResourceManager.GetString("VALIDATE_ACTIVEOUTPUTINTERVAL"));
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            d = new DataUnion();
            d.USHORT16_0 = c;
            data.Add(d);

            // Queued only after all eight words passed their checks.
            commService.AddUserRequest(f);
        }

        private void buttonFillModInfo_Click(object sender, EventArgs e)
        {
            FillModInfo();
        }

        /// <summary>
        /// Prefills the module-info fields for a new write. The date is year-month-day and the time
        /// hour:minute, both from the clock without zero padding, and the serial is advanced by
        /// one.
        /// </summary>
        private void FillModInfo()
        {

            DateTime now = DateTime.Now;

            textBoxDeviceManuDate.Text = string.Format("{0}-{1}-{2}", now.Year, now.Month, now.Day);
            textBoxDeviceManuTime.Text = string.Format("{0}:{1}", now.Hour, now.Minute);
            string strSerNo = textBoxDeviceSerNo.Text.Trim();
            // An empty serial box first becomes the fixed default 1068, which the next step then
            // advances to 1069.
            if (strSerNo.Equals(""))
            {
                string serno = "1068";
                textBoxDeviceSerNo.Text = serno;
                strSerNo = serno;
            }
            try
            {
                // Parsed as ushort but incremented as int, so "41" becomes "42".
                int serno = ushort.Parse(strSerNo);
                serno += 1;
                textBoxDeviceSerNo.Text = serno.ToString();
            }
            catch (Exception ex)
            {
                // Text that does not parse as a ushort is replaced by the default without being
                // advanced.
                string serno = "1068";
                textBoxDeviceSerNo.Text = serno;
                strSerNo = serno;
            }
        }

        private void buttonSetModInfo_Click(object sender, EventArgs e)
        {
            SetModInfo();
        }

        /// <summary>
        /// Splits the date on '-' into three numbers and the time on ':' into two, the shapes that
        /// FillModInfo and the GET_MODINFO case produce, and packs them with the serial into four
        /// words. The input must be in those shapes, because no parse here is guarded.
        /// </summary>
        private void SetModInfo()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest f = new CommRequest();
            f.command = 0xc1;
            IList<DataUnion> data = f.data;
            ushort nowYearStart, nowMonth, nowDay, nowHour, nowMinute, nowSerno;
            string nowDate = textBoxDeviceManuDate.Text.Trim();
            string[] strs0 = nowDate.Split('-');
            nowYearStart = ushort.Parse(strs0[0]);
            nowMonth = ushort.Parse(strs0[1]); nowDay = ushort.Parse(strs0[2]);

            string nowTime = textBoxDeviceManuTime.Text.Trim();
            strs0 = nowTime.Split(':');
            nowHour = ushort.Parse(strs0[0]); nowMinute = ushort.Parse(strs0[1]);

            nowSerno = ushort.Parse(textBoxDeviceSerNo.Text.Trim());
            DataUnion d;
            d = new DataUnion();
            d.USHORT16_0 = nowYearStart;
            data.Add(d);

            d = new DataUnion();
            // Month and day share one word as high and low byte: month 7, day 9 gives 7*256+9 =
            // 1801. Hour and minute pack the same way, so 14:30 gives 3614.
            d.USHORT16_0 = (ushort)(nowMonth * 256 + nowDay);
            data.Add(d);

            d = new DataUnion();
            d.USHORT16_0 = (ushort)(nowHour * 256 + nowMinute);
            data.Add(d);

            d = new DataUnion();
            d.USHORT16_0 = nowSerno;
            data.Add(d);

            commService.AddUserRequest(f);
        }
        #endregion

        private void buttonGetChnlParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
                RefreshDeviceParams();
        }

        /// <summary>
        /// Ends the session: asks the service to stop, then resets the buttons, the progress bar
        /// and both session fields. It also works with no session, because the stop request is
        /// skipped when commService is null.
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
            // Cleared after RequestStop, so from here on IsRunning reports false and the next
            // start creates a fresh service.
            commService = null;
        }

        /// <summary>
        /// True from a successful start until Stop; it does not look at the worker thread itself.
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
        /// Asks Win32 for the window that holds keyboard focus and maps that handle back to a
        /// WinForms control.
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
        /// Win32 GetFocus returns the handle of the focused window attached to the calling thread's
        /// message queue, or zero when there is none.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Winapi)]
        internal static extern IntPtr GetFocus();

        #region 基本参数
        private void buttonGetMSV_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
                GetMSV();
        }

        /// <summary>
        /// Queues command 0x00 with no data through AddCommonRequest, a different method from the
        /// AddUserRequest used by most other requests.
        /// </summary>
        private void GetMSV()
        {
            CommRequest f = new CommRequest();
            f.command = 0x00;
            commService.AddCommonRequest(f);
        }

        /// <summary>
        /// Same queueing path as GetMSV, with command 0xe1; the GET_FACTORYRAWAD case shows the
        /// answer.
        /// </summary>
        private void GetFactoryRawAD()
        {
            CommRequest f = new CommRequest();
            f.command = 0xe1;
            commService.AddCommonRequest(f);
        }

        #endregion

        private void buttonRefreshAllParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
                RefreshDeviceParams();
        }

        #region 解锁
        /// <summary>
        /// Sends the unlock only when a session is open.
        /// </summary>
        private void buttonUnlock_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
                SetDebugEnablePassword();
        }

        /// <summary>
        /// Sends two words, DEBUGENABLE_PASSWORD1 and then DEBUGENABLE_PASSWORD2 from
        /// LWS10DataModel, in that order. The response case then refreshes all standard parameters.
        /// </summary>
        private void SetDebugEnablePassword()
        {
            CommRequest f = new CommRequest();
            f.command = 0xa1;
            IList<DataUnion> data = f.data;
            DataUnion d;
            d = new DataUnion();
            d.USHORT16_0 = LWS10DataModel.DEBUGENABLE_PASSWORD1;
            data.Add(d);
            d = new DataUnion();
            d.USHORT16_0 = LWS10DataModel.DEBUGENABLE_PASSWORD2;
            data.Add(d);
            commService.AddUserRequest(f);
        }
        #endregion



        /// <summary>
        /// Calls the read directly with no IsRunning check, so it needs an open session; the other
        /// factory read buttons below do the same.
        /// </summary>
        private void buttonGetCalibAir_Click(object sender, EventArgs e)
        {
            GetCalibAir();
        }

        private void GetCalibAir()
        {
            CommRequest f = new CommRequest();
            f.command = 0xe3;
            commService.AddUserRequest(f);
        }

        private void buttonSetCalibAir_Click(object sender, EventArgs e)
        {
            SetCalibAir();
        }

        /// <summary>
        /// Sends one fixed word, 0xffff, with no value from the screen; the response case then
        /// reads the stored air value back.
        /// </summary>
        private void SetCalibAir()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest f = new CommRequest();
            f.command = 0xe4;
            IList<DataUnion> data = f.data;
            DataUnion d;

            d = new DataUnion();
            d.USHORT16_0 = 0xffff;
            data.Add(d);

            commService.AddUserRequest(f);
        }

        private void buttonGetCalibWater_Click(object sender, EventArgs e)
        {
            GetCalibWater();
        }

        private void GetCalibWater()
        {
            CommRequest f = new CommRequest();
            f.command = 0xe5;
            commService.AddUserRequest(f);
        }

        private void buttonSetCalibWater_Click(object sender, EventArgs e)
        {
            SetCalibWater();
        }

        /// <summary>
        /// Same shape as SetCalibAir with command 0xe6, followed by the water read-back.
        /// </summary>
        private void SetCalibWater()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest f = new CommRequest();
            f.command = 0xe6;
            IList<DataUnion> data = f.data;
            DataUnion d;

            d = new DataUnion();
            d.USHORT16_0 = 0xffff;
            data.Add(d);

            commService.AddUserRequest(f);
        }

        private void buttonGetSensorType_Click(object sender, EventArgs e)
        {
            GetSensorType();
        }

        private void GetSensorType()
        {
            CommRequest f = new CommRequest();
            f.command = 0xe7;
            commService.AddUserRequest(f);
        }

        private void buttonSetSensorType_Click(object sender, EventArgs e)
        {
            SetSensorType();
        }

        /// <summary>
        /// Sends the selected sensor type as one word. A selection is needed, because SelectedValue
        /// is unboxed as int.
        /// </summary>
        private void SetSensorType()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest f = new CommRequest();
            f.command = 0xe8;
            IList<DataUnion> data = f.data;
            DataUnion d;

            d = new DataUnion();
            d.USHORT16_0 = (ushort)(int)comboBoxSensorType.SelectedValue;
            data.Add(d);

            commService.AddUserRequest(f);
        }

        private void buttonGetOutputType_Click(object sender, EventArgs e)
        {
            GetOutputType();
        }

        private void GetOutputType()
        {
            CommRequest f = new CommRequest();
            f.command = 0xe9;
            commService.AddUserRequest(f);
        }

        private void buttonSetOutputType_Click(object sender, EventArgs e)
        {
            SetOutputType();
        }

        /// <summary>
        /// Sends the selected output type as one word; as above, a selection is needed for the
        /// unboxing.
        /// </summary>
        private void SetOutputType()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest f = new CommRequest();
            f.command = 0xea;
            IList<DataUnion> data = f.data;
            DataUnion d;

            d = new DataUnion();
            d.USHORT16_0 = (ushort)(int)comboBoxOutputType.SelectedValue;
            data.Add(d);
            commService.AddUserRequest(f);
        }

        private void buttonGetMSUpperRange_Click(object sender, EventArgs e)
        {
            GetMSUpperRange();
        }

        private void GetMSUpperRange()
        {
            CommRequest f = new CommRequest();
            f.command = 0xeb;
            commService.AddUserRequest(f);
        }

        private void buttonSetMSUpperRange_Click(object sender, EventArgs e)
        {
            SetMSUpperRange();
        }

        /// <summary>
        /// Sends the selected upper range as one word; it too needs a selection.
        /// </summary>
        private void SetMSUpperRange()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest f = new CommRequest();
            f.command = 0xec;
            IList<DataUnion> data = f.data;
            DataUnion d;

            d = new DataUnion();
            d.USHORT16_0 = (ushort)(int)comboBoxMSUpperRange.SelectedValue;
            data.Add(d);

            commService.AddUserRequest(f);
        }

        /// <summary>
        /// Queues the sensor type, output type and upper range writes in that order. Each one
        /// checks IsRunning on its own, so with no session the message appears three times;
        /// otherwise each response later queues its own read-back.
        /// </summary>
        private void buttonSetAll1_Click(object sender, EventArgs e)
        {
            SetSensorType();
            SetOutputType();
            SetMSUpperRange();
        }

        private void UCLWS10_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Each spinner handler sends its own register index with the new value only while
        /// IsSpinProcessed is true, then clears the flag. Example: with the flag true, stepping
        /// VLOT from 800 to 804 writes 804 to MBR_DACCALIBIDX_VLOT, and a second step to 808 before
        /// any response is shown on screen but not sent.
        /// </summary>
        private void nudVLOT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                // The decimal fits a ushort because the spinners range from 0 up to at most 4095.
                ushort value = (ushort)nudVLOT.Value;
                SetDacCalib(LWS10DataModel.MBR_DACCALIBIDX_VLOT, value);
                IsSpinProcessed = false;
            }
        }

        /// <summary>
        /// Same pattern as nudVLOT_ValueChanged, for register MBR_DACCALIBIDX_VHIT.
        /// </summary>
        private void nudVHIT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort value = (ushort)nudVHIT.Value;
                SetDacCalib(LWS10DataModel.MBR_DACCALIBIDX_VHIT, value);
                IsSpinProcessed = false;
            }
        }

        private void nudVLOM_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort value = (ushort)nudVLOM.Value;
                SetDacCalib(LWS10DataModel.MBR_DACCALIBIDX_VLOM, value);

                IsSpinProcessed = false;
            }
        }

        private void nudVHIM_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort value = (ushort)nudVHIM.Value;
                SetDacCalib(LWS10DataModel.MBR_DACCALIBIDX_VHIM, value);
                IsSpinProcessed = false;
            }
        }

        private void nudILOT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort value = (ushort)nudILOT.Value;
                SetDacCalib(LWS10DataModel.MBR_DACCALIBIDX_ILOT, value);
                IsSpinProcessed = false;
            }
        }

        private void nudIHIT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort value = (ushort)nudIHIT.Value;
                SetDacCalib(LWS10DataModel.MBR_DACCALIBIDX_IHIT, value);
                IsSpinProcessed = false;
            }
        }

        private void nudILOM_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort value = (ushort)nudILOM.Value;
                SetDacCalib(LWS10DataModel.MBR_DACCALIBIDX_ILOM, value);

                IsSpinProcessed = false;
            }
        }

        private void nudIHIM_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort value = (ushort)nudIHIM.Value;
                SetDacCalib(LWS10DataModel.MBR_DACCALIBIDX_IHIM, value);

                IsSpinProcessed = false;
            }
        }

        /// <summary>
        /// Writes one word at the register given by startReference, so one request changes one
        /// calibration point. The response case re-arms the spinners on success and reads all
        /// points back.
        /// </summary>
        private void SetDacCalib(ushort dacCalibRegister, ushort value)
        {
            CommRequest f = new CommRequest();
            f.command = 0xee;
            f.startReference = dacCalibRegister;
            IList<DataUnion> data = f.data;
            DataUnion d;

            d = new DataUnion();
            d.USHORT16_0 = value;
            data.Add(d);

            commService.AddUserRequest(f);
        }

        private void buttonGetDacCalib(object sender, EventArgs e)
        {
            GetDacCalib();
        }

        /// <summary>
        /// Reads all calibration points; the response fills the spinners by position.
        /// </summary>
        private void GetDacCalib()
        {
            CommRequest f = new CommRequest();
            f.command = 0xed;
            commService.AddUserRequest(f);

        }

        private void buttonDacModeMax_Click(object sender, EventArgs e)
        {
            SetDacMode(LWS10DataModel.CONST_DACMODE_MAX);
        }

        private void buttonDacModeMin_Click(object sender, EventArgs e)
        {
            SetDacMode(LWS10DataModel.CONST_DACMODE_MIN);
        }

        private void buttonDacModeNormal_Click(object sender, EventArgs e)
        {
            SetDacMode(LWS10DataModel.CONST_DACMODE_NORMAL);
        }

        /// <summary>
        /// Writes the mode constant as one word with no IsRunning check. The response case then
        /// reads the mode back and recolours the three buttons.
        /// </summary>
        private void SetDacMode(ushort dacMode)
        {
            CommRequest f = new CommRequest();
            f.command = 0xf0;

            IList<DataUnion> data = f.data;
            DataUnion d;

            d = new DataUnion();
            d.USHORT16_0 = dacMode;
            data.Add(d);
            commService.AddUserRequest(f);
        }

        private void GetDacMode()
        {
            CommRequest f = new CommRequest();
            f.command = 0xef;
            commService.AddUserRequest(f);
        }


        #region 标定参数
        private void buttonGetSoilType_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
                GetSoilType();
        }

        /// <summary>
        /// Queues command 0x30; the response fills the unit combo and the correction box.
        /// </summary>
        private void GetSoilType()
        {
            CommRequest f = new CommRequest();
            f.command = 0x30;
            commService.AddUserRequest(f);
        }

        private void buttonSetSoilType_Click(object sender, EventArgs e)
        {
            SetSoilType();
        }

        /// <summary>
        /// Writes the temperature unit and the correction. The correction must parse as a float
        /// between -9.99 and 9.99 and is sent in hundredths as a two's-complement word.
        /// </summary>
        private void SetSoilType()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            float temptransfer;
            try
            {
                temptransfer = float.Parse(textBoxTempUserCalib.Text.Trim());
                if (temptransfer < -9.99 || temptransfer > 9.99)
                {
                    MessageBox.Show(ResourcesLWS10.ResourceManager.GetString("VALIDATE_TEMPCORRECTION_RANGE"));
                    return;
                }
                // Scaling is done in float, so 1.23 can become 122.99999; the Math.Round below
                // brings it to 123 before the cast.
                temptransfer = temptransfer * 100f;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ResourcesLWS10.ResourceManager.GetString("VALIDATE_TEMPCORRECTION_INPUT"));
                return;
            }

            CommRequest f = new CommRequest();
            f.command = 0x31;
            IList<DataUnion> data = f.data;
            DataUnion d;

            d = new DataUnion();
            // Needs a unit selected, since an empty selection cannot be unboxed.
            d.USHORT16_0 = (ushort)(int)comboBoxTempUnit.SelectedValue;
            data.Add(d);

            d = new DataUnion();
            // Negative values wrap through short: -1.5 becomes -150 and then the word 65386, which
            // the GET_SOILTYPE case casts back to -150.
            d.USHORT16_0 = (ushort)(short)Math.Round(temptransfer);
            data.Add(d);

            commService.AddUserRequest(f);
        }
        #endregion
    }
}
