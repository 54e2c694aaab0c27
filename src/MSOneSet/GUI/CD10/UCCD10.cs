/*
 * A WinForms panel runs one serial device through a CommSrviceCD10 worker. The UI thread builds
 * CommRequest objects from its controls and queues them. The worker runs on its own thread and
 * raises MessageSend with each CommResponse, and Message applies that response to the controls.
 * Start creates the service and thread and queues the first reads; Stop asks the service to stop
 * and drops it, and IsRunning checks exactly that. Each Set response queues the matching Get, so
 * the controls end up showing what the device reports. The four calibration spinners share the
 * IsSpinProcessed gate, which allows only one write at a time.
 */
using Com.DrasaRen.MSOneSet.Common;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Com.DrasaRen.MSOneSet.GUI.CD10
{
    public partial class UCCD10 : UserControl, ICommController
    {
        /// <summary>
        /// Current connection settings. Null means none have been chosen yet, so Start opens the
        /// settings dialog. Stop sets it back to null. Assigning this field directly skips the
        /// summary-text refresh that the property setter performs.
        /// </summary>
        public DeviceCommParams deviceCommParams;
        /// <summary>
        /// The running worker. It is non-null from a successful Start until Stop, and that is the
        /// whole test in IsRunning. The private Get helpers dereference it without checking, so
        /// their callers must have checked IsRunning first.
        /// </summary>
        private CommSrviceCD10 commService;

        /// <summary>
        /// Delegate signature used to marshal Message onto the UI thread through Control.Invoke.
        /// </summary>
        public delegate void MessageHandler(MessageEventArgs e);
        /// <summary>
        /// The four calibration spinners in the order VLO, VHI, ILO, IHI. The GET_DACCALIB handler
        /// writes response item i into entry i, so this order must match the order of the words the
        /// device returns.
        /// </summary>
        NumericUpDown[] arrayNudDacCalib;
        /// <summary>
        /// Gate for calibration writes. When it is true, the next spinner ValueChanged sends one
        /// SET_DACCALIB and sets it false. Further spins are then ignored until one of three things
        /// sets it true again: a GET_DACCALIB response, a successful SET_DACCALIB response, or a
        /// new Start.
        /// </summary>
        Boolean IsSpinProcessed = true;
        public DeviceCommParams DeviceCommParams
        {
            // Assigning a value immediately rebuilds textBoxCommParams through setCommParams. That
            // method dereferences the settings, so a non-null value is expected.
            set
            {
                deviceCommParams = value;
                setCommParams();
            }
            get { return deviceCommParams; }
        }

        public UCCD10()
        {
            // Creates the designer controls only. Combo binding and the initial enabled and
            // visible states are applied later, in the Load handler.
            InitializeComponent();
        }

        /// <summary>
        /// Starts a session. It first ensures there are settings, then creates the service, hooks
        /// its event, starts its thread, queues the initial reads and flips the buttons to the
        /// running state.
        /// </summary>
        private void buttonStartComm_Click(object sender, EventArgs e)
        {
            // With no settings, a modal dialog asks for them. Any result other than OK returns
            // before a service is created, leaving the panel stopped.
            if (null == deviceCommParams)
            {
                FormDeviceCommParams formCommParams = new FormDeviceCommParams();
                if (DialogResult.OK == formCommParams.ShowDialog())
                {
                    deviceCommParams = formCommParams.deviceCommParams;
                    setCommParams();
                }
                else
                {
                    return;
                }
            }
            // Reopens the calibration gate, so the first spin after a new connection can write
            // even if the previous session ended with the gate closed.
            IsSpinProcessed = true;
            commService = new CommSrviceCD10(deviceCommParams);
            // The handler is attached before the thread starts, so responses to the first queued
            // requests already have a subscriber.
            commService.MessageSend += _subthread_MessageSend;
            System.Threading.Thread thread = new System.Threading.Thread(commService.DoWork);
            thread.Name = "CommServiceCD10";
            thread.Start();
            // Spins until the new thread reports alive before any requests are queued. The UI
            // thread is blocked for that short time.
            while (!(true == thread.IsAlive))
            {
                //wait for thread start
            }
            // These reads only go into the service's queues. Their answers arrive later through
            // Message, after the buttons below have already switched.
            RefreshDeviceParams();
            buttonStartComm.Enabled = false;
            buttonStopComm.Enabled = true;
            progressBar.Style = ProgressBarStyle.Marquee;
        }

        /// <summary>
        /// Queues four reads: module info, name and version, serial settings, and the measured
        /// value. The measurement goes through AddCommonRequest and the rest through
        /// AddUserRequest. Results come back asynchronously through Message, in whatever order the
        /// service delivers them. commService must be non-null here.
        /// </summary>
        private void RefreshDeviceParams()
        {
            GetModInfo();
            GetDeviceInfo();
            GetUsart();
            GetMSV();
        }


        /// <summary>
        /// Delegates to Stop, which also serves callers through the ICommController surface.
        /// </summary>
        private void buttonStopComm_Click(object sender, EventArgs e)
        {
            Stop();
        }

        /// <summary>
        /// Binds each combo to its CD10DataModel list, showing Name and storing Value, and then
        /// puts the panel into its stopped state.
        /// </summary>
        private void UCCD10_Load(object sender, EventArgs e)
        {
            // Protocol and baud rate keep the first item that data binding selects. The later
            // combos are cleared to index -1, so nothing is selected until a device read fills
            // them.
            comboBoxUsartProtocol.DataSource = CD10DataModel.commProtocol;
            comboBoxUsartProtocol.DisplayMember = "Name";
            comboBoxUsartProtocol.ValueMember = "Value";

            comboBoxUsartBaudrate.DataSource = CD10DataModel.commBaudrate;
            comboBoxUsartBaudrate.DisplayMember = "Name";
            comboBoxUsartBaudrate.ValueMember = "Value";


            comboBoxUsartDataBits.DataSource = CD10DataModel.commDatabits;
            comboBoxUsartDataBits.DisplayMember = "Name";
            comboBoxUsartDataBits.ValueMember = "Value";
            // With no selection, SelectedValue is null. The Set handlers treat null as an input
            // error rather than sending a default code.
            comboBoxUsartDataBits.SelectedIndex = -1;

            comboBoxUsartParity.DataSource = CD10DataModel.commParity;
            comboBoxUsartParity.DisplayMember = "Name";
            comboBoxUsartParity.ValueMember = "Value";
            comboBoxUsartParity.SelectedIndex = -1;

            comboBoxUsartStopBits.DataSource = CD10DataModel.commStopbits;
            comboBoxUsartStopBits.DisplayMember = "Name";
            comboBoxUsartStopBits.ValueMember = "Value";
            comboBoxUsartStopBits.SelectedIndex = -1;

            comboBoxSensorType.DataSource = CD10DataModel.sensorType;
            comboBoxSensorType.DisplayMember = "Name";
            comboBoxSensorType.ValueMember = "Value";
            comboBoxSensorType.SelectedIndex = -1;

            comboBoxOutputType.DataSource = CD10DataModel.outputType;
            comboBoxOutputType.DisplayMember = "Name";
            comboBoxOutputType.ValueMember = "Value";
            comboBoxOutputType.SelectedIndex = -1;

            comboBoxMSUpperRange.DataSource = CD10DataModel.msUpperRange;
            comboBoxMSUpperRange.DisplayMember = "Name";
            comboBoxMSUpperRange.ValueMember = "Value";
            comboBoxMSUpperRange.SelectedIndex = -1;

            
            comboBoxAQParam0.DataSource = CD10DataModel.aqParam0;
            comboBoxAQParam0.DisplayMember = "Name";
            comboBoxAQParam0.ValueMember = "Value";
            comboBoxAQParam0.SelectedIndex = -1;

            comboBoxAQParam1.DataSource = CD10DataModel.aqParam1;
            comboBoxAQParam1.DisplayMember = "Name";
            comboBoxAQParam1.ValueMember = "Value";
            comboBoxAQParam1.SelectedIndex = -1;

            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            progressBar.Style = ProgressBarStyle.Blocks;
            // Factory controls start hidden. The module info boxes start disabled and their fill
            // and set buttons hidden, so those values can be read but not edited from a fresh
            // panel.
            this.groupBoxFactoryConfig.Visible = false;
            textBoxDeviceManuDate.Enabled = false;
            textBoxDeviceManuTime.Enabled = false;
            textBoxDeviceSerNo.Enabled = false;
            buttonFillModInfo.Visible = false;
            buttonSetModInfo.Visible = false;

            // The array is built here because the spinners exist only after InitializeComponent.
            // They stay disabled until a GET_OUTPUTTYPE response reports an analog output type.
            arrayNudDacCalib = new NumericUpDown[] { nudVLO, nudVHI, nudILO, nudIHI };
            for (int i = 0; i < arrayNudDacCalib.Length; i++)
            {
                arrayNudDacCalib[i].Enabled = false;
            }

        }

        /// <summary>
        /// responsing to the event triggered by subthread
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _subthread_MessageSend(object sender, MessageEventArgs e)
        {
            // Runs on the worker thread. Invoke blocks the worker until Message finishes on the UI
            // thread, so responses are applied one at a time in the order they are raised.
            try
            {
                MessageHandler resH = new MessageHandler(Message);
                // Control.Invoke rethrows exceptions from Message and throws when the handle is
                // unavailable, for example after the panel is disposed. The catch drops all of
                // these, so none reaches the worker.
                this.Invoke(resH, new object[] { e });
            }
            catch (Exception ex)
            {
                //ignore
            }
        }

        private void SetCurrentStatus(String message)
        {
            // Prefixes the local time in the current culture's default DateTime format, so a
            // repeated message still shows when it arrived.
            textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
        }

        /// <summary>
        /// Handles the response data to refresh data display in UI
        /// </summary>
        /// <param name="res">Response Data</param>
        public void Message(MessageEventArgs e)
        {
            // The response's command code selects the case below. A code with no case falls to
            // default and only recolors the status box.
            CommResponse responsedata = e.commRespose;
            ENUM_COMMAND_CD10 command = (ENUM_COMMAND_CD10)responsedata.command;
            // The color is set before the switch, so every response, known or not, turns the
            // status box red on a nonzero errorCode and green otherwise.
            if (responsedata.errorCode != 0)
            {
                textBoxCurrentStatus.BackColor = Color.Red;
            }
            else
            {
                textBoxCurrentStatus.BackColor = Color.LightGreen;
            }
            switch (command)
            {
                // On a read failure the case returns early and the previous value stays on screen.
                // The same pattern repeats in every Get case.
                case ENUM_COMMAND_CD10.GET_MEASVALUE:
                    if (responsedata.errorCode != 0)
                    {
                        SetCurrentStatus("读取测量值失败" + "\t" + responsedata.errorText);
                        return;
                    }
                    // Only the first data item is used, read as an unsigned 16-bit value and shown
                    // as a plain integer.
                    ushort msv = responsedata.data[0].USHORT16_0;
                    textBoxMSVTemp.Text = msv.ToString();
                    SetCurrentStatus("读取测量值成功" + "\t" + responsedata.errorText);
                    break;
                case ENUM_COMMAND_CD10.GET_AQPARAMTYPE:
                    if (responsedata.errorCode != 0)
                    {
                        SetCurrentStatus("读取土壤类型失败" + "\t" + responsedata.errorText);
                        return;
                    }
                    // Item 0 goes to the O1 combo and item 1 to the O2 combo, the same order
                    // SetAQParamType sends them. Each value is cast to int to equal the boxed int
                    // Value members that SetAQParamType unboxes.
                    ushort aqParam0 = responsedata.data[0].USHORT16_0;
                    comboBoxAQParam0.SelectedValue = (int)aqParam0;

                    ushort aqParam1 = responsedata.data[1].USHORT16_0;
                    comboBoxAQParam1.SelectedValue = (int)aqParam1;
                    SetCurrentStatus("读取输出配置成功" + "\t" + responsedata.errorText);
                    break;
                // Set cases report success or failure in a message box and on the status line.
                // They then queue the matching Get whatever the outcome, so the controls show the
                // device's stored values rather than what was typed.
                case ENUM_COMMAND_CD10.SET_AQPARAMTYPE:
                    if (responsedata.errorCode != 0)
                    {
                        String msg1 = "设置输出配置失败" + "\t" + responsedata.errorText;
                        MessageBox.Show(msg1);
                        SetCurrentStatus(msg1);
                    }
                    else
                    {
                        String msg1 = "设置输出配置成功" + "\t" + responsedata.errorText;
                        MessageBox.Show(msg1);
                        SetCurrentStatus(msg1);
                    }
                    // get data to confirm device chanel params are correct set into device
                    GetAQParamType();
                    break;
                case ENUM_COMMAND_CD10.GET_DEVICE_NAMEVERSION:
                    if (responsedata.errorCode != 0)
                    {
                        SetCurrentStatus("读取硬件版本信息失败" + "\t" + responsedata.errorText);
                        return;
                    }
                    SetCurrentStatus("读取硬件版本信息成功");
                    // Sized by MBR_DEVICE_NAMEVERSION_NUM. A response with more items than that
                    // would throw while filling the array, and a shorter one leaves the trailing
                    // words zero.
                    short[] nameversion = new short[CD10DataModel.MBR_DEVICE_NAMEVERSION_NUM];
                    IList<DataUnion> datalist = responsedata.data;
                    for (int i = 0; i < datalist.Count; i++)
                    {
                        DataUnion datanew = datalist[i];
                        {
                            nameversion[i] = datanew.SHORT16_0;
                        }

                    }
                    // Word 0 is the product series, word 1 the product number, word 2 the hardware
                    // version and word 3 the firmware version.
                    short productSeries = nameversion[0];
                    short productNumber = nameversion[1];
                    ushort hardwareVersion = (ushort)nameversion[2];
                    ushort firmwareVersion = (ushort)nameversion[3];
                    string name;
                    //identifying the model of probe
                    if (productSeries == CD10DataModel.MODULEINFO_PRODUCT_SERIES)
                    {
                        // The CD10 name is shown only when both the series and the number match
                        // the CD10DataModel constants. Any other combination gets the
                        // unrecognized-device text, and the version strings are appended either
                        // way.
                        switch ((ushort)productNumber)
                        {
                            case CD10DataModel.MODULEINFO_PRODUCT_NUMBER:
                                name = Constant.CONST_DEVICE_CD10;
                                break;                          
                            default:
                                name = "不可识别的设备";
                                break;
                        }
                    }
                    else
                    {
                        name = "不可识别的设备";
                    }
                    name = name + " " + "Ver";
                    // Each version word holds the major number in the high byte and the minor in
                    // the low byte. A word of 770 gives 770/256 = 3 and 770%256 = 2, shown as 3.2.
                    string version = string.Format("{0}.{1}", nameversion[2] / 256, nameversion[2] % 256);
                    name = name + version;
                    name = name + " ";
                    version = string.Format("{0}.{1}", nameversion[3] / 256, nameversion[3] % 256);
                    name = name + version;
                    // The spinners' Maximum is raised from the designer's 1023 to 4095 and the
                    // step set to 4. A NumericUpDown throws when Value is set outside its range,
                    // so this must happen before calibration values above 1023 are loaded.
                    if (nameversion[2] / 256 >= 3)
                    {
                        for (int i = 0; i < arrayNudDacCalib.Length; i++)
                        {
                            NumericUpDown nud = arrayNudDacCalib[i];
                            nud.Maximum = 4095;
                            nud.Increment = 4;
                        }
                    } else
                    {
                        for (int i = 0; i < arrayNudDacCalib.Length; i++)
                        {
                            NumericUpDown nud = arrayNudDacCalib[i];
                            nud.Maximum = 4095;
                            nud.Increment = 4;
                        }
                    }
                    textBoxDeviceInfo.Text = name;
                    break;
                case ENUM_COMMAND_CD10.GET_MODINFO:
                    if (responsedata.errorCode != 0)
                    {
                        SetCurrentStatus("读取系统信息失败" + "\t" + responsedata.errorText);
                        return;
                    }
                    SetCurrentStatus("读取系统信息成功");
                    // Word 0 is the year, word 1 holds month*256+day, word 2 hour*256+minute, and
                    // word 3 the serial number. SetModInfo packs the same layout when writing.
                    short[] modinfo = new short[CD10DataModel.MBR_D_MODINFO_NUM + 1];
                    IList<DataUnion> datalist2 = responsedata.data;
                    for (int i = 0; i < datalist2.Count; i++)
                    {
                        DataUnion datanew = datalist2[i];
                        {
                            modinfo[i] = datanew.SHORT16_0;
                        }

                    }
                    string strDate = string.Format("{0}-{1}-{2}", modinfo[0], modinfo[1] / 256, modinfo[1] % 256);
                    textBoxDeviceManuDate.Text = strDate;
                    // A time word of 3589 gives 3589/256 = 14 and 3589%256 = 5, shown as 14:5 with
                    // no zero padding. FillModInfo and SetModInfo use the same unpadded form.
                    strDate = string.Format("{0}:{1}", modinfo[2] / 256, modinfo[2] % 256);
                    textBoxDeviceManuTime.Text = strDate;
                    // The serial is reinterpreted as ushort, so values above 32767 are shown as
                    // positive numbers instead of negative shorts.
                    ushort sn = (ushort)modinfo[3];
                    textBoxDeviceSerNo.Text = sn.ToString();
                    break;
                case ENUM_COMMAND_CD10.SET_MODINFO:
                    if (responsedata.errorCode != 0)
                    {
                        String message = "设置系统信息失败" + "\t" + responsedata.errorText;
                        MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }
                    else
                    {
                        String message = "设置系统信息成功" + "\t" + responsedata.errorText;
                        MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }
                    // Re-reads module info after either outcome, so the date, time and serial
                    // boxes show what the device actually stored.
                    GetModInfo();
                    break;
                case ENUM_COMMAND_CD10.GET_USART:
                    if (responsedata.errorCode != 0)
                    {
                        SetCurrentStatus("读取通信配置失败" + "\t" + responsedata.errorText);
                        return;
                    }
                    SetCurrentStatus("读取通信配置成功");
                    // Word order is address, baud code, protocol code, parity code, data bits
                    // code, stop bits code, response delay, then active output interval.
                    // buttonSetUsart_Click sends the same order.
                    short[] pars = new short[CD10DataModel.MBR_USART_NUM + 1];

                    IList<DataUnion> datalist3 = responsedata.data;
                    for (int i = 0; i < datalist3.Count; i++)
                    {
                        DataUnion datanew = datalist3[i];
                        {
                            pars[i] = datanew.SHORT16_0;
                        }
                    }
                    textBoxUsartAddress.Text = pars[0].ToString();
                    // Codes are cast to int so they equal the boxed int Value members of the bound
                    // lists and select the matching item.
                    comboBoxUsartBaudrate.SelectedValue = (int)pars[1];
                    comboBoxUsartProtocol.SelectedValue = (int)pars[2];
                    comboBoxUsartParity.SelectedValue = (int)pars[3];
                    comboBoxUsartDataBits.SelectedValue = (int)pars[4];
                    comboBoxUsartStopBits.SelectedValue = (int)pars[5];
                    textBoxUsartResponseDelay.Text = pars[6].ToString();
                    textBoxUsartActiveOutputInterval.Text = pars[7].ToString();
                    break;
                case ENUM_COMMAND_CD10.SET_USART:
                    if (responsedata.errorCode != 0)
                    {
                        String msg1 = "设置串口通信参数失败" + "\t" + responsedata.errorText;
                        MessageBox.Show(msg1);
                        SetCurrentStatus(msg1);
                    }
                    else
                    {
                        String msg1 = "设置串口通信参数成功" + "\t" + responsedata.errorText;
                        MessageBox.Show(msg1);
                        SetCurrentStatus(msg1);
                    }
                    // get data to confirm device chanel params are correct set into device
                    GetUsart();
                    break;
                case ENUM_COMMAND_CD10.GET_DACCALIB:
                    if (responsedata.errorCode != 0)
                    {
                        SetCurrentStatus("读取输出校准数据失败" + "\t" + responsedata.errorText);
                        return;
                    }
                    SetCurrentStatus("读取输出校准数据成功" + "\t" + responsedata.errorText);
                    int count = CD10DataModel.MBR_DACCALIBIDX_NUM;
                    IList<DataUnion> dacCalibData = responsedata.data;
                    for (int i = 0; i < dacCalibData.Count; i++)
                    {
                        DataUnion datanew = dacCalibData[i];
                        {
                            // Item i goes to arrayNudDacCalib[i], so more than four items would
                            // overrun the array. Setting Value raises ValueChanged whenever the
                            // value differs, and that handler sends a write if IsSpinProcessed is
                            // still true at that moment.
                            arrayNudDacCalib[i].Value = datanew.USHORT16_0;
                        }
                    }
                    // The gate reopens only after all spinners hold the device's values.
                    IsSpinProcessed = true;
                    break;
                case ENUM_COMMAND_CD10.SET_DACCALIB:
                    if (responsedata.errorCode != 0)
                    {
                        String msg1 = "设置输出校准数据失败" + "\t" + responsedata.errorText;
                        MessageBox.Show(msg1);
                        SetCurrentStatus(msg1);
                    }
                    else
                    {
                        String msg1 = "设置输出校准数据成功" + "\t" + responsedata.errorText;
                        SetCurrentStatus(msg1);
                        // Only a successful write reopens the gate here. After a failure, it
                        // reopens when the follow-up GET_DACCALIB response arrives.
                        IsSpinProcessed = true;
                    }
                    // get data to confirm device chanel params are correct set into device
                    GetDacCalib();
                    break;
                case ENUM_COMMAND_CD10.GET_DACMODE:
                    if (responsedata.errorCode != 0)
                    {
                        SetCurrentStatus("读取DAC输出模式失败" + "\t" + responsedata.errorText);
                        return;
                    }
                    SetCurrentStatus("读取DAC输出模式成功" + "\t" + responsedata.errorText);
                    IList<DataUnion> status = responsedata.data;
                    ushort flag = status[0].USHORT16_0;
                    // The reported mode colors its button green and the other two gray. Any value
                    // other than the max and min constants is shown as normal.
                    if (flag == CD10DataModel.CONST_DACMODE_MAX)
                    {
                        buttonDacModeMax.BackColor = Color.Green;
                        buttonDacModeMin.BackColor = Color.Gray;
                        buttonDacModeNormal.BackColor = Color.Gray;
                    }
                    else if (flag == CD10DataModel.CONST_DACMODE_MIN)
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
                    break;
                case ENUM_COMMAND_CD10.SET_DACMODE:
                    if (responsedata.errorCode != 0)
                    {
                        String msg1 = "设置DAC输出模式失败" + "\t" + responsedata.errorText;
                        MessageBox.Show(msg1);
                        SetCurrentStatus(msg1);
                    }
                    else
                    {
                        // Unlike most Set cases, success shows no message box here, so switching
                        // modes repeatedly only updates the status line.
                        String msg1 = "设置DAC输出模式成功" + "\t" + responsedata.errorText;
                        SetCurrentStatus(msg1);
                    }
                    // get data to confirm device chanel params are correct set into device
                    GetDacMode();
                    break;
                case ENUM_COMMAND_CD10.SET_DEBUGENABLE_PASSWORD:
                    if (responsedata.errorCode != 0)
                    {
                        String msg1 = "设置解锁失败" + "\t" + responsedata.errorText;
                        SetCurrentStatus(msg1);
                    }
                    else
                    {
                        String msg1 = "设置解锁成功" + "\t" + responsedata.errorText;
                        SetCurrentStatus(msg1);
                    }
                    // Both outcomes lead to a full refresh of the four basic reads, the same set
                    // Start queues.
                    RefreshDeviceParams();

                    break;
                case ENUM_COMMAND_CD10.SET_SENSORTYPE:
                    if (responsedata.errorCode != 0)
                    {
                        String msg1 = "设置传感器类型失败" + "\t" + responsedata.errorText;
                        MessageBox.Show(msg1);
                        SetCurrentStatus(msg1);
                    }
                    else
                    {
                        String msg1 = "设置传感器类型成功" + "\t" + responsedata.errorText;
                        MessageBox.Show(msg1);
                        SetCurrentStatus(msg1);
                    }
                    // get data to confirm device chanel params are correct set into device
                    GetSensorType();
                    break;
                case ENUM_COMMAND_CD10.GET_SENSORTYPE:
                    if (responsedata.errorCode != 0)
                    {
                        SetCurrentStatus("读取传感器类型失败" + "\t" + responsedata.errorText);
                        return;
                    }
                    SetCurrentStatus("读取传感器类型成功" + "\t" + responsedata.errorText);
                    ushort sensortype = responsedata.data[0].USHORT16_0;
                    comboBoxSensorType.SelectedValue = (int)sensortype;
                    break;
                case ENUM_COMMAND_CD10.GET_OUTPUTTYPE:
                    if (responsedata.errorCode != 0)
                    {
                        SetCurrentStatus("读取输出类型失败" + "\t" + responsedata.errorText);
                        return;
                    }
                    SetCurrentStatus("读取输出类型成功" + "\t" + responsedata.errorText);
                    // Analog and analog-plus-RS485 enable the four calibration spinners, RS485
                    // alone disables them, and any other value leaves them as they were.
                    int type = responsedata.data[0].USHORT16_0;
                    comboBoxOutputType.SelectedValue = (int)type;
                    if (type == CD10DataModel.CONST_OUTPUTTYPE_AQ || type == CD10DataModel.CONST_OUTPUTTYPE_AQ_RS485)
                    {
                        nudVLO.Enabled = true;
                        nudVHI.Enabled = true;
                        nudILO.Enabled = true;
                        nudIHI.Enabled = true;
                    }
                    if (type == CD10DataModel.CONST_OUTPUTTYPE_RS485)
                    {
                        nudVLO.Enabled = false;
                        nudVHI.Enabled = false;
                        nudILO.Enabled = false;
                        nudIHI.Enabled = false;
                    }
                    break;
                case ENUM_COMMAND_CD10.SET_OUTPUTTYPE:
                    if (responsedata.errorCode != 0)
                    {
                        String msg1 = "设置输出类型失败" + "\t" + responsedata.errorText;
                        MessageBox.Show(msg1);
                        SetCurrentStatus(msg1);
                    }
                    else
                    {
                        String msg1 = "设置输出类型成功" + "\t" + responsedata.errorText;
                        MessageBox.Show(msg1);
                        SetCurrentStatus(msg1);
                    }
                    // Re-reads the output type, and that response also decides whether the
                    // calibration spinners are enabled.
                    GetOutputType();
                    break;
                case ENUM_COMMAND_CD10.GET_MSUPPERRANGE:
                    if (responsedata.errorCode != 0)
                    {
                        SetCurrentStatus("读取最大含水量失败" + "\t" + responsedata.errorText);
                        return;
                    }
                    SetCurrentStatus("读取最大含水量成功" + "\t" + responsedata.errorText);
                    // A single value is mapped onto the upper-range combo through its int Value
                    // member.
                    ushort upperrange = responsedata.data[0].USHORT16_0;
                    comboBoxMSUpperRange.SelectedValue = (int)upperrange;
                    break;
                case ENUM_COMMAND_CD10.SET_MSUPPERRANGE:
                    if (responsedata.errorCode != 0)
                    {
                        String msg1 = "设置最大含水量失败" + "\t" + responsedata.errorText;
                        MessageBox.Show(msg1);
                        SetCurrentStatus(msg1);
                    }
                    else
                    {
                        String msg1 = "设置最大含水量成功" + "\t" + responsedata.errorText;
                        MessageBox.Show(msg1);
                        SetCurrentStatus(msg1);
                    }
                    GetMSUpperRange();
                    break;
                case ENUM_COMMAND_CD10.GET_FACTORYRAWAD:
                    if (responsedata.errorCode != 0)
                    {
                        SetCurrentStatus("读取工厂原始AD失败" + "\t" + responsedata.errorText);
                        return;
                    }
                    SetCurrentStatus("读取工厂原始AD成功" + "\t" + responsedata.errorText);
                    // Shown as a plain unsigned integer in the factory raw reading box.
                    ushort factoryrawad = responsedata.data[0].USHORT16_0;
                    textBoxFactoryRawAD.Text = factoryrawad.ToString();
                    break;
                default: break;

            }
        }

        /// <summary>
        /// display the current comm params in UI
        /// </summary>
        private void setCommParams()
        {
            // Builds the one-line summary for textBoxCommParams. Each loop searches a Constant
            // list for the DataItem whose value equals the setting and keeps that item's display
            // name.
            byte modAddress = (byte)deviceCommParams.modbusAddress;
            string commPort = deviceCommParams.commPort;

            DataItem item = null;
            // When nothing matches, the loop ends with item holding the last entry visited, and
            // that entry's name is shown.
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
                // Parity and stop bits are cast to int before they are compared with the DataItem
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

            // The seven placeholders are filled in order: address, protocol, port, baud rate, data
            // bits, parity, stop bits.
            string strText = string.Format("设备地址:{0} 协议:{1} {2},{3},{4}数据位,{5},{6}停止位", new object[7] { modAddress, commProtocol, commPort, commBaudrate, commDatabits, commParity, commStopbits });
            textBoxCommParams.Text = strText;

        }

        private void buttonGetDeviceInfo_Click(object sender, EventArgs e)
        {
            // Click handlers check IsRunning before calling the private Get helpers, which assume
            // commService is set.
            if (false == IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetDeviceInfo();
        }

        /// <summary>
        /// A read request carries only the command code. The answer arrives later in Message under
        /// the same code.
        /// </summary>
        private void GetDeviceInfo()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_CD10.GET_DEVICE_NAMEVERSION;
            commService.AddUserRequest(commRequest);
        }

        private void buttonGetModInfo_Click(object sender, EventArgs e)
        {
            if (false == IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetModInfo();
        }

        private void GetModInfo()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_CD10.GET_MODINFO;
            commService.AddUserRequest(commRequest);
        }

        private void buttonGetUsart_Click(object sender, EventArgs e)
        {
            if (false == IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetUsart();
        }

        private void GetUsart()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_CD10.GET_USART;
            commService.AddUserRequest(commRequest);
        }


        /// <summary>
        /// Collects eight values in the order the GET_USART handler reads them back. A parse
        /// failure or missing selection shows an input error and returns before queuing, so the
        /// partly filled request is discarded.
        /// </summary>
        private void buttonSetUsart_Click(object sender, EventArgs e)
        {
            if (false == IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_CD10.SET_USART;
            IList<DataUnion> data = commRequest.data;
            ushort val;

            try
            {
                // ushort.Parse rejects empty text, signs, non-digits and values above 65535. The
                // broad catch turns each of these into the same input error.
                val = ushort.Parse(textBoxUsartAddress.Text.Trim());
            }
            catch (Exception ex)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            DataUnion dataUnion;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = val;
            data.Add(dataUnion);

            // The combo box values must be non-null ints. A box with no selection aborts the
            // request.
            if (comboBoxUsartBaudrate.SelectedValue == null || comboBoxUsartProtocol.SelectedValue == null
                || comboBoxUsartParity.SelectedValue == null || comboBoxUsartDataBits.SelectedValue == null
                || comboBoxUsartStopBits.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            // SelectedValue must unbox as int, and a Value member of another type would throw
            // InvalidCastException here. The int is then cut to 16 bits for the request word.
            val = (ushort)((int)comboBoxUsartBaudrate.SelectedValue);
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = val;
            data.Add(dataUnion);

            val = (ushort)((int)comboBoxUsartProtocol.SelectedValue);
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = val;
            data.Add(dataUnion);

            val = (ushort)((int)comboBoxUsartParity.SelectedValue);
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = val;
            data.Add(dataUnion);

            val = (ushort)((int)comboBoxUsartDataBits.SelectedValue);
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = val;
            data.Add(dataUnion);

            val = (ushort)((int)comboBoxUsartStopBits.SelectedValue);
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = val;
            data.Add(dataUnion);

            try
            {
                // The delay and the interval follow the same parse rules as the address. Each
                // failure aborts the whole request.
                val = ushort.Parse(textBoxUsartResponseDelay.Text.Trim());
            }
            catch (Exception ex)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = val;
            data.Add(dataUnion);

            try
            {
                val = ushort.Parse(textBoxUsartActiveOutputInterval.Text.Trim());
            }
            catch (Exception ex)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = val;
            data.Add(dataUnion);

            // Only a fully built request reaches the queue. The SET_USART response then triggers a
            // GET_USART re-read.
            commService.AddUserRequest(commRequest);
        }

        private void buttonFillModInfo_Click(object sender, EventArgs e)
        {
            // Fills the boxes locally only, without contacting the device, even while stopped.
            FillModInfo();
        }

        private void FillModInfo()
        {
            // Current local date and time are written without zero padding. For example, hour 9
            // and minute 5 become 9:5, the same form SetModInfo parses.
            DateTime dt = DateTime.Now;
            textBoxDeviceManuDate.Text = dt.Year + "-" + dt.Month + "-" + dt.Day;
            textBoxDeviceManuTime.Text = dt.Hour + ":" + dt.Minute;
            String input = textBoxDeviceSerNo.Text.Trim();
            if (input.Equals(""))
            {
                // An empty serial box is set to a fixed starting serial. The parse below then adds
                // one, so an empty box ends up one above that starting value.
                input = textBoxDeviceSerNo.Text = "1068";
            }

            try
            {
                // The serial is parsed and incremented as ushort, so 65535 wraps to 0. Text that
                // does not parse is reset to the seed without an increment.
                ushort val = ushort.Parse(input);
                // Each click advances the serial by one, so repeated fills give consecutive
                // serials.
                val++;
                textBoxDeviceSerNo.Text = val.ToString();
            }
            catch (Exception ex)
            {
                input = textBoxDeviceSerNo.Text = "1068";
            }
        }

        private void buttonSetModInfo_Click(object sender, EventArgs e)
        {
            SetModInfo();
        }

        /// <summary>
        /// Sends year, packed month and day, packed hour and minute, and serial as four words. This
        /// is the layout the GET_MODINFO handler unpacks.
        /// </summary>
        private void SetModInfo()
        {
            if (false == IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_CD10.SET_MODINFO;
            IList<DataUnion> data = commRequest.data;

            // The date must be year-month-day and the time hour:minute. Malformed text is reported
            // as an input error and nothing is sent.
            ushort year, month, day, hour, min, sn;
            try
            {
            String devicemanudate = textBoxDeviceManuDate.Text.Trim();
            // Fewer than three dash-separated parts makes the index throw, which the catch reports
            // like any other bad input. Extra parts are ignored.
            String[] date_parts = devicemanudate.Split('-');
            year = ushort.Parse(date_parts[0]);
            month = ushort.Parse(date_parts[1]);
            day = ushort.Parse(date_parts[2]);

            String devicemanutime = textBoxDeviceManuTime.Text.Trim();
            String[] time_parts = devicemanutime.Split(':');
            hour = ushort.Parse(time_parts[0]);
            min = ushort.Parse(time_parts[1]);

            sn = ushort.Parse(textBoxDeviceSerNo.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("输入错误!");
                return;
            }

            DataUnion dataUnion;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = year;
            data.Add(dataUnion);

            dataUnion = new DataUnion();
            // Month goes in the high byte and day in the low byte. Neither is range-checked, and
            // the sum is cast to ushort, so only its low 16 bits are sent.
            dataUnion.USHORT16_0 = (ushort)(month * 256 + day);
            data.Add(dataUnion);

            dataUnion = new DataUnion();
            // For 14:05 the word is 14*256+5 = 3589, which GET_MODINFO unpacks back to 14 and 5.
            dataUnion.USHORT16_0 = (ushort)(hour * 256 + min);
            data.Add(dataUnion);

            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = sn;
            data.Add(dataUnion);

            commService.AddUserRequest(commRequest);
        }

        private void buttonGetChnlParams_Click(object sender, EventArgs e)
        {
            if (false == IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            RefreshDeviceParams();
        }

        /// <summary>
        /// Asks the worker to stop, then blocks the UI thread for 500 ms before resetting the
        /// buttons. Clearing deviceCommParams makes the next Start ask for settings again. Clearing
        /// commService makes IsRunning false, so every guarded handler refuses to queue.
        /// </summary>
        public void Stop()
        {
            if (this.commService != null)
            {
                this.commService.RequestStop();
            }
            System.Threading.Thread.Sleep(500);
            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            deviceCommParams = null;
            progressBar.Style = ProgressBarStyle.Blocks;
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
            return false;
        }

        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        internal static extern IntPtr GetFocus();

        private Control GetFocusedControl()
        {
            Control focusedControl = null;
            IntPtr focusedHandle = GetFocus();
            if (focusedHandle != IntPtr.Zero)
                focusedControl = Control.FromHandle(focusedHandle);
            return focusedControl;
        }


        private void buttonGetMSV_Click(object sender, EventArgs e)
        {
            if (false == IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetMSV();
        }

        /// <summary>
        /// The measurement read goes to the service's common queue through AddCommonRequest, unlike
        /// the other reads here.
        /// </summary>
        private void GetMSV()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_CD10.GET_MEASVALUE;

            commService.AddCommonRequest(commRequest);
        }

        private void GetFactoryRawAD()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_CD10.GET_FACTORYRAWAD;
            commService.AddCommonRequest(commRequest);
        }

        private void buttonRefreshAllParams_Click(object sender, EventArgs e)
        {
            // Queues the same four reads that Start queues, without reconnecting.
            if (false == IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            RefreshDeviceParams();
        }

        private void buttonGetSoilType_Click(object sender, EventArgs e)
        {
            GetSoilType();
        }

        private void GetSoilType()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_CD10.GET_SOILTYPE;
            commService.AddUserRequest(commRequest);
        }

        private void buttonUnlock_Click(object sender, EventArgs e)
        {
            if (false == IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            // Reached only after the IsRunning check above, because SetDebugEnablePassword
            // dereferences commService directly.
            SetDebugEnablePassword();
        }

        private void SetDebugEnablePassword()
        {
            // Sends the two DEBUGENABLE_PASSWORD words from CD10DataModel, in that order. The
            // response handler then refreshes the basic reads.
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_CD10.SET_DEBUGENABLE_PASSWORD;
            IList<DataUnion> data = commRequest.data;
            DataUnion dataUnion;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = CD10DataModel.DEBUGENABLE_PASSWORD1;
            data.Add(dataUnion);
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = CD10DataModel.DEBUGENABLE_PASSWORD2;
            data.Add(dataUnion);
            commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// This handler checks IsRunning, so a stopped panel shows a message instead of queuing.
        /// </summary>
        private void buttonGetSensorType_Click(object sender, EventArgs e)
        {
            if (false == IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetSensorType();
        }

        private void GetSensorType()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_CD10.GET_SENSORTYPE;
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetSensorType_Click(object sender, EventArgs e)
        {
            SetSensorType();
        }

        /// <summary>
        /// Checks IsRunning itself because buttonSetAll1_Click calls it directly, without a guard.
        /// </summary>
        private void SetSensorType()
        {
            if (false == IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_CD10.SET_SENSORTYPE;

            // An empty selection aborts before anything is added to the request, so the device
            // never receives a default code.
            if (comboBoxSensorType.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            IList<DataUnion> data = commRequest.data;
            DataUnion dataUnion;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (ushort)((int)comboBoxSensorType.SelectedValue);
            data.Add(dataUnion);

            commService.AddUserRequest(commRequest);
        }

        private void buttonGetOutputType_Click(object sender, EventArgs e)
        {
            if (false == IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetOutputType();
        }

        private void GetOutputType()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_CD10.GET_OUTPUTTYPE;
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetOutputType_Click(object sender, EventArgs e)
        {
            SetOutputType();
        }

        /// <summary>
        /// Same shape as SetSensorType. Its response re-reads the output type, which then enables
        /// or disables the calibration spinners.
        /// </summary>
        private void SetOutputType()
        {
            if (false == IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_CD10.SET_OUTPUTTYPE;

            if (comboBoxOutputType.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            IList<DataUnion> data = commRequest.data;
            DataUnion dataUnion;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (ushort)((int)comboBoxOutputType.SelectedValue);
            data.Add(dataUnion);

            commService.AddUserRequest(commRequest);
        }

        private void buttonGetMSUpperRange_Click(object sender, EventArgs e)
        {
            if (false == IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetMSUpperRange();
        }

        private void GetMSUpperRange()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_CD10.GET_MSUPPERRANGE;
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetMSUpperRange_Click(object sender, EventArgs e)
        {
            SetMSUpperRange();
        }

        /// <summary>
        /// Same shape as SetSensorType, writing the selected upper-range code as one word.
        /// </summary>
        private void SetMSUpperRange()
        {
            if (false == IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_CD10.SET_MSUPPERRANGE;
            if (comboBoxMSUpperRange.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            IList<DataUnion> data = commRequest.data;
            DataUnion dataUnion;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (ushort)((int)comboBoxMSUpperRange.SelectedValue);
            data.Add(dataUnion);

            commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Runs the three setters in sequence. Each one validates and queues on its own, so a
        /// missing selection in one still lets the others send. When stopped, each shows its own
        /// not-started message.
        /// </summary>
        private void buttonSetAll1_Click(object sender, EventArgs e)
        {
            SetSensorType();
            SetOutputType();
            SetMSUpperRange();
        }

        private void UCCD10_KeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Sends nudVLO's new value to the VLOT calibration index and closes the gate, so further
        /// spins are ignored until a calibration response reopens it. The decimal Value is cast to
        /// ushort, and the spinner range keeps it within 0 to 4095.
        /// </summary>
        private void nudVLOT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed == true)
            {
                ushort val = (ushort)nudVLO.Value;
                SetDacCalib(CD10DataModel.MBR_DACCALIBIDX_VLOT, val);
                IsSpinProcessed = false;
            }
        }

        /// <summary>
        /// Same gate as nudVLOT_ValueChanged, but it writes nudVHI's value to the VHIT calibration
        /// index.
        /// </summary>
        private void nudVHIT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed == true)
            {
                ushort val = (ushort)nudVHI.Value;
                SetDacCalib(CD10DataModel.MBR_DACCALIBIDX_VHIT, val);
                IsSpinProcessed = false;
            }
        }

        /// <summary>
        /// The designer wires nudILO's ValueChanged here, so this writes nudILO's value to the VLOM
        /// calibration index.
        /// </summary>
        private void nudVLOM_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed == true)
            {
                ushort val = (ushort)nudILO.Value;
                SetDacCalib(CD10DataModel.MBR_DACCALIBIDX_VLOM, val);
                IsSpinProcessed = false;
            }
        }

        /// <summary>
        /// The designer wires nudIHI's ValueChanged here, so this writes nudIHI's value to the VHIM
        /// calibration index.
        /// </summary>
        private void nudVHIM_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed == true)
            {
                ushort val = (ushort)nudIHI.Value;
                SetDacCalib(CD10DataModel.MBR_DACCALIBIDX_VHIM, val);
                IsSpinProcessed = false;
            }
        }
        /// <summary>
        /// Writes one word: startReference carries the calibration register index and the data list
        /// holds the value. When stopped, nothing is sent, but the calling handler still clears
        /// IsSpinProcessed; the next Start sets it back to true.
        /// </summary>
        private void SetDacCalib(ushort dacCalibRegister, ushort value)
        {
            if (false == IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_CD10.SET_DACCALIB;
            commRequest.startReference = (ushort)dacCalibRegister;
            IList<DataUnion> data = commRequest.data;
            DataUnion dataUnion;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = value;
            data.Add(dataUnion);

            commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// The designer wires the read-calibration button here. Its response loads all four
        /// spinners at once.
        /// </summary>
        private void buttonGetDacCalib(object sender, EventArgs e)
        {
            if (false == IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetDacCalib();
        }

        private void GetDacCalib()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_CD10.GET_DACCALIB;
            // Also queued after every SET_DACCALIB response, so the spinners settle on the
            // device's stored values.
            commService.AddUserRequest(commRequest);
        }

        private void buttonDacModeMax_Click(object sender, EventArgs e)
        {
            // The three mode buttons pass CD10DataModel's max, min or normal constant to the same
            // setter.
            SetDacMode(CD10DataModel.CONST_DACMODE_MAX);
        }

        private void buttonDacModeMin_Click(object sender, EventArgs e)
        {
            SetDacMode(CD10DataModel.CONST_DACMODE_MIN);
        }

        private void buttonDacModeNormal_Click(object sender, EventArgs e)
        {
            SetDacMode(CD10DataModel.CONST_DACMODE_NORMAL);
        }

        /// <summary>
        /// Sends the mode as one word. The response handler then re-reads the mode, which recolors
        /// the three buttons to match the device.
        /// </summary>
        private void SetDacMode(ushort dacMode)
        {
            if (false == IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_CD10.SET_DACMODE;
            IList<DataUnion> data = commRequest.data;
            DataUnion dataUnion;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = dacMode;
            data.Add(dataUnion);
            commService.AddUserRequest(commRequest);
        }

        private void GetDacMode()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_CD10.GET_DACMODE;
            commService.AddUserRequest(commRequest);
        }

        private void buttonGetAQParamType_Click(object sender, EventArgs e)
        {
            if (false == IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetAQParamType();
        }

        private void GetAQParamType()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_CD10.GET_AQPARAMTYPE;
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetAQParamType_Click(object sender, EventArgs e)
        {
            SetAQParamType();
        }

        /// <summary>
        /// Sends the O1 value and then the O2 value, the same order the GET_AQPARAMTYPE handler
        /// reads back. A missing selection in either combo aborts the whole request.
        /// </summary>
        private void SetAQParamType()
        {
            if (false == IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_CD10.SET_AQPARAMTYPE;
            if (comboBoxAQParam0.SelectedValue == null || comboBoxAQParam1.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }

            IList<DataUnion> data = commRequest.data;
            DataUnion dataUnion;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (ushort)((int)comboBoxAQParam0.SelectedValue);
            data.Add(dataUnion);
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (ushort)((int)comboBoxAQParam1.SelectedValue);
            data.Add(dataUnion);
            commService.AddUserRequest(commRequest);
        }

        private void nudILOT_ValueChanged(object sender, EventArgs e)
        {

        }

        private void nudIHIT_ValueChanged(object sender, EventArgs e)
        {

        }

        private void nudILOM_ValueChanged(object sender, EventArgs e)
        {

        }

        private void nudIHIM_ValueChanged(object sender, EventArgs e)
        {

        }
    }
}
