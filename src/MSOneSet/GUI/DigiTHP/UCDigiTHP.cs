/*
 * Lets a user configure and monitor a DigiTHP device from a WinForms control. All device traffic
 * goes through a CommSrviceDigiTHP worker running on its own thread. The UI side never waits for
 * answers. Each button or helper builds a CommRequest (a command code plus a list of DataUnion
 * words, sometimes with startReference or channel set) and queues it with AddUserRequest or
 * AddCommonRequest. Replies come back as MessageSend events on the worker thread and are passed to
 * the UI thread through Invoke. Message then switches on the command, updates status and controls,
 * and after a write usually queues the matching read so the screen shows what the device now
 * holds. commService being non-null means communication is running, so Start must happen before
 * any Get or Set helper is used.
 */
using Com.DrasaRen.MSOneSet.Common;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace Com.DrasaRen.MSOneSet.GUI.DigiTHP
{
    public partial class UCDigiTHP : UserControl, ICommController
    {
        /// <summary>
        /// Connection settings for the next start. buttonStartComm_Click fills this from the dialog
        /// when it is null, and Stop resets it to null, so every restart after a stop asks for
        /// settings again.
        /// </summary>
        public DeviceCommParams deviceCommParams;

        /// <summary>
        /// Assigning through the property also rebuilds the read-only summary text. Assigning the
        /// public field directly does not, so prefer the property when the display must follow.
        /// </summary>
        public DeviceCommParams DeviceCommParams
        {
            get { return this.deviceCommParams; }
            set
            {
                // The field is stored before setCommParams runs because setCommParams reads every
                // value back from this.deviceCommParams, not from the argument.
                this.deviceCommParams = value;
                setCommParams();
            }
        }



        /// <summary>
        /// private
        /// </summary>
        private CommSrviceDigiTHP commService = null;

        /// <summary>
        /// Built in UCDigiTHP_Load. Its order is the register order the GET_DACCALIB handler relies
        /// on: response word i lands in element i. The order is VLOT, VHIT, VLOM, VHIM, ILOT, IHIT,
        /// ILOM, IHIM. Reordering it would put each calibration value in the wrong box.
        /// </summary>
        private NumericUpDown[] arrayNudDacCalib;

        public UCDigiTHP()
        {

            InitializeComponent();
        }

        private void buttonStartComm_Click(object sender, EventArgs e)
        {
            // The settings dialog appears only when no parameters are held yet. Cancelling it
            // returns before a service or thread is created, so the control stays in its stopped
            // state.
            if (this.deviceCommParams == null)
            {
                FormDeviceCommParams formDeviceCommParams = new FormDeviceCommParams();
                if (DialogResult.OK == formDeviceCommParams.ShowDialog())
                {
                    // The dialog's deviceCommParams is copied into the field, and setCommParams is
                    // called explicitly because the property setter is bypassed here.
                    this.deviceCommParams = formDeviceCommParams.deviceCommParams;
                    setCommParams();
                }
                else
                {
                    return;
                }
            }

            //先启动通信线程，然后获取设备参数


            commService = new CommSrviceDigiTHP(this.deviceCommParams);
            // The handler is attached before the worker thread starts, so responses to the
            // requests queued just below can reach Message.
            commService.MessageSend += new CommSrviceDigiTHP.MessageEventHandler(this._subthread_MessageSend);
            // A new Thread defaults to a foreground thread. Stop ends it only indirectly, by
            // calling RequestStop on the service.
            Thread thread = new Thread(commService.DoWork);
            thread.Name = "CommServiceDigiTHP";
            thread.Start();
            while (!thread.IsAlive) ;
            // Four read requests are queued at once. Their responses arrive later through Message
            // in whatever order the service completes them, so nothing here may assume the fields
            // are filled when this returns.
            RefreshDeviceParams();

            buttonStartComm.Enabled = false;
            buttonStopComm.Enabled = true;

            // The marquee animates while communication runs. UCDigiTHP_Load and Stop switch it
            // back to Blocks, which stops the animation.
            this.progressBar.Style = ProgressBarStyle.Marquee;
        }

        /// <summary>
        /// 刷新设备参数（包括模块信息、设备标识、通信参数和测量值）
        /// </summary>
        private void RefreshDeviceParams()
        {
            // GetMSV uses AddCommonRequest while the other three use AddUserRequest. How the
            // measurement read interleaves with the others therefore depends on how the service
            // orders its two queues.
            GetModInfo();
            GetDeviceInfo();
            GetUsart();
            GetMSV();
        }

        /// <summary>
        /// Dew point from temperature in °C and relative humidity in percent, using a Magnus-style
        /// formula with the constants 7.5 and 237.3. Trace for 25 °C and 50 %: 7.5*25/262.3 =
        /// 0.7148, and log10(50)-2 = -0.3010, so Tn = 1.0746. Then m = 0.4138*237.3/7.0862 ≈ 13.86
        /// °C. At 100 % the log term is 0. At 0 % log10 gives negative infinity and the result is
        /// NaN.
        /// </summary>
        private float SHT2x_CalcDew(float temp, float humi)
        {
            double Tn;
            double m;
            Tn = 0.66077 + (7.5 * temp) / (237.3 + (temp)) +
            (Math.Log10(humi) - 2);
            m = (Tn - 0.66077) * 237.3 / (8.16077 - Tn);
            return (float)m;
        }


        private void buttonStopComm_Click(object sender, EventArgs e)
        {

            // Stop also clears the held connection settings, so the next start click shows the
            // settings dialog again.
            Stop();
        }




        /// <summary>
        /// Binds every combo box to its DigiTHPDataModel list, using Name for display and Value as
        /// the int sent to or matched from the device. Setting SelectedIndex to -1 after binding
        /// clears the first item that binding selects. That leaves SelectedValue null until a read
        /// response or the user picks one, and the Set methods treat null as an input error.
        /// Protocol and baud rate are not cleared, so they keep the first list entry.
        /// </summary>
        private void UCDigiTHP_Load(object sender, EventArgs e)
        {
            this.comboBoxUsartProtocol.DataSource = DigiTHPDataModel.commProtocol;
            this.comboBoxUsartProtocol.DisplayMember = "Name";
            this.comboBoxUsartProtocol.ValueMember = "Value";

            this.comboBoxUsartBaudrate.DataSource = DigiTHPDataModel.commBaudrate;
            this.comboBoxUsartBaudrate.DisplayMember = "Name";
            this.comboBoxUsartBaudrate.ValueMember = "Value";

            this.comboBoxUsartDataBits.DataSource = DigiTHPDataModel.commDatabits;
            this.comboBoxUsartDataBits.DisplayMember = "Name";
            this.comboBoxUsartDataBits.ValueMember = "Value";
            this.comboBoxUsartDataBits.SelectedIndex = -1;

            this.comboBoxUsartParity.DataSource = DigiTHPDataModel.commParity;
            this.comboBoxUsartParity.DisplayMember = "Name";
            this.comboBoxUsartParity.ValueMember = "Value";
            this.comboBoxUsartParity.SelectedIndex = -1;

            this.comboBoxUsartStopBits.DataSource = DigiTHPDataModel.commStopbits;
            this.comboBoxUsartStopBits.DisplayMember = "Name";
            this.comboBoxUsartStopBits.ValueMember = "Value";
            this.comboBoxUsartStopBits.SelectedIndex = -1;

            this.comboBoxSensorType.DataSource = DigiTHPDataModel.sensorType;
            this.comboBoxSensorType.DisplayMember = "Name";
            this.comboBoxSensorType.ValueMember = "Value";
            this.comboBoxSensorType.SelectedIndex = -1;

            this.comboBoxOutputType.DataSource = DigiTHPDataModel.outputType;
            this.comboBoxOutputType.DisplayMember = "Name";
            this.comboBoxOutputType.ValueMember = "Value";
            this.comboBoxOutputType.SelectedIndex = -1;

            this.comboBoxMSUpperRange.DataSource = DigiTHPDataModel.msUpperRange;
            this.comboBoxMSUpperRange.DisplayMember = "Name";
            this.comboBoxMSUpperRange.ValueMember = "Value";
            this.comboBoxMSUpperRange.SelectedIndex = -1;

            this.comboBoxAQParamType0.DataSource = DigiTHPDataModel.aqParamType0;
            this.comboBoxAQParamType0.DisplayMember = "Name";
            this.comboBoxAQParamType0.ValueMember = "Value";
            this.comboBoxAQParamType0.SelectedIndex = -1;

            this.comboBoxAQParamType1.DataSource = DigiTHPDataModel.aqParamType1;
            this.comboBoxAQParamType1.DisplayMember = "Name";
            this.comboBoxAQParamType1.ValueMember = "Value";
            this.comboBoxAQParamType1.SelectedIndex = -1;

            //初始化按钮
            this.buttonStartComm.Enabled = true;
            // Start is enabled and Stop disabled here, so the initial button state matches
            // IsRunning being false.
            this.buttonStopComm.Enabled = false;

            this.progressBar.Style = ProgressBarStyle.Blocks;

            // Factory settings and the manufacturing-info editing controls start hidden or
            // disabled. The read buttons for device info still work, and their responses fill
            // these boxes even while they are disabled.
            this.groupBoxFactoryConfig.Visible = false;
            this.textBoxDeviceManuDate.Enabled = false;
            this.textBoxDeviceManuTime.Enabled = false;
            this.textBoxDeviceSerNo.Enabled = false;
            this.buttonFillModInfo.Visible = false;
            this.buttonSetModInfo.Visible = false;

            // The array order must match the register order of the GET_DACCALIB response, as
            // described at the field.
            this.arrayNudDacCalib = new NumericUpDown[] {
                 this.nudVLOT
                ,this.nudVHIT
                ,this.nudVLOM
                ,this.nudVHIM
                ,this.nudILOT
                ,this.nudIHIT
                ,this.nudILOM
                ,this.nudIHIM
            };
            // All eight calibration boxes start disabled. The GET_OUTPUTTYPE handler later enables
            // either the voltage set or the current set, depending on the reported output type.
            for (int i = 0; i < arrayNudDacCalib.Length; i++)
            {
                arrayNudDacCalib[i].Enabled = false;
            }
        }

        /// <summary>
        /// Signature of Message, used to hand a worker-thread event to the UI thread via
        /// Control.Invoke.
        /// </summary>
        public delegate void MessageHandler(MessageEventArgs e);


        /// <summary>
        /// Runs on the worker thread. Invoke blocks that thread until Message has finished on the
        /// UI thread, so responses are handled one at a time and in arrival order. Any exception
        /// from Invoke, including one thrown inside Message or one caused by a disposed control, is
        /// caught and dropped, so the worker keeps running.
        /// </summary>
        private void _subthread_MessageSend(object sender, MessageEventArgs e)
        {
            try
            {
                MessageHandler mh = new MessageHandler(Message);
                this.Invoke(mh, e);
            }
            catch (Exception ee)
            {

            }
        }


        private void SetCurrentStatus(string message)
        {
            // Prefixes the text with DateTime.Now in the current culture's default format, so each
            // status line shows when the response was handled.
            textBoxCurrentStatus.Text = DateTime.Now + ": " + message;

        }
        /// <summary>
        /// Handles one device response on the UI thread. Any nonzero errorCode, for any command,
        /// turns the status box red; zero turns it green. Most read cases copy data words into
        /// controls. Most write cases show the outcome and queue a read-back so controls reflect
        /// the device. SET_DACCALIB and SET_DACMODE show a message box only on failure.
        /// </summary>
        public void Message(MessageEventArgs e)
        {
            CommResponse commRespose = e.commRespose;
            ENUM_COMMAND_DigiTHP command = (ENUM_COMMAND_DigiTHP)commRespose.command;

            // The colour is set before the switch, so even a command that reaches the default case
            // changes it.
            if (commRespose.errorCode != 0)
            {
                this.textBoxCurrentStatus.BackColor = System.Drawing.Color.Red;
            }
            else
            {
                this.textBoxCurrentStatus.BackColor = System.Drawing.Color.LightGreen;
            }

            switch ((ENUM_COMMAND_DigiTHP)command)
            {

                case ENUM_COMMAND_DigiTHP.GET_MEASVALUE:
                    if (commRespose.errorCode != 0)
                    {
                        SetCurrentStatus("读取测量值失败" + "\t" + commRespose.errorText);
                    }
                    else
                    {
                        // The four words come back in the order temperature, humidity, dew point,
                        // pressure. They are read as signed 16-bit values, so a raw -1050 gives
                        // -10.50.
                        Int16 temp = commRespose.data[0].SHORT16_0; //温度
                        Int16 humi = commRespose.data[1].SHORT16_0; //湿度
                        Int16 dew = commRespose.data[2].SHORT16_0; //露点
                        Int16 baro = commRespose.data[3].SHORT16_0; //气压

                        //显示
                        this.textBoxMSVTemp.Text = ((float)temp / 100.0).ToString("0.00");
                        this.textBoxMSVHumi.Text = ((float)humi / 100.0).ToString("0.00");
                        this.textBoxMSVDew.Text = ((float)dew / 100.0).ToString("0.00");
                        this.textBoxMSVBaro.Text = ((float)baro / 10.0).ToString("0.0");
                        SetCurrentStatus("读取测量值成功" + "\t" + commRespose.errorText);
                    }
                    break;
                case ENUM_COMMAND_DigiTHP.GET_DEVICE_NAMEVERSION:   
                    if (commRespose.errorCode != 0)
                    {
                        SetCurrentStatus("读取硬件版本信息失败" + "\t" + commRespose.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取硬件版本信息成功");

                        // Sized by MBR_DEVICE_NAMEVERSION_NUM. The copy loop runs for data.Count
                        // words, so the response is expected to hold no more words than that
                        // constant. Slots the response does not fill stay 0.
                        short[] versionInfo = new short[DigiTHPDataModel.MBR_DEVICE_NAMEVERSION_NUM];
                        for (int i = 0; i < commRespose.data.Count; i++)
                        {
                            DataUnion du = commRespose.data[i];
                            versionInfo[i] = du.SHORT16_0;
                        }

                        //显示
                        String vStr = "";
                        short vendor = versionInfo[0];
                        short fw_version  = versionInfo[1];
                        short hd_str_version = versionInfo[2];
                        short sw_str_version = versionInfo[3];

                        // The device is named only when the first word equals
                        // MODULEINFO_PRODUCT_SERIES and the second word, read unsigned, equals 10.
                        // Any other pair gives the unrecognised-device text, and the version
                        // numbers are still appended.
                        if (vendor == DigiTHPDataModel.MODULEINFO_PRODUCT_SERIES)
                        {
                            ushort uu = (ushort)fw_version;
                            if (uu == 10)
                            {
                                vStr += Constant.CONST_DEVICE_DIGITHP;
                            }
                            else
                            {
                                vStr += "不可识别的设备";
                            }
                        }
                        else
                        {
                            vStr += "不可识别的设备";
                        }
                        vStr += " ";

                        vStr += "Ver";
                        // Each version word holds major in the high byte and minor in the low
                        // byte. A hardware word of 258 (0x0102) formats as "1.2", so the box reads
                        // like "<name> Ver1.2 3.4".
                        String vver = String.Format("{0}.{1}", hd_str_version / 256, hd_str_version % 256);
                        vStr += vver;
                        vStr += " ";
                        vver = String.Format("{0}.{1}", sw_str_version / 256, sw_str_version % 256);
                        vStr += vver;

                        this.textBoxDeviceInfo.Text = vStr;
                    }
                    break;
                // Unlock response. The result is only reported, and all device parameters are
                // refreshed whether it succeeded or failed.
                case ENUM_COMMAND_DigiTHP.SET_DEBUGENABLE_PASSWORD:
                    if (commRespose.errorCode != 0)
                    {
                        String strOut = "设置解锁失败" + "\t" + commRespose.errorText;
                        SetCurrentStatus(strOut);

                    }
                    else
                    {
                        String strOut = "设置解锁成功" + "\t" + commRespose.errorText;
                        SetCurrentStatus(strOut);
                    }
                    RefreshDeviceParams();

                    break;
                case ENUM_COMMAND_DigiTHP.GET_SENSORTYPE:
                    if (commRespose.errorCode != 0)
                    {
                        SetCurrentStatus("读取传感器类型失败" + "\t" + commRespose.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取传感器类型成功"+ "\t" + commRespose.errorText);

                        // The word is read unsigned and cast to int before assignment. The bound
                        // list's Value members are ints, and a boxed ushort would not match them.
                        UInt16 val = commRespose.data[0].USHORT16_0;

                        // If no list entry has this value, the data-bound combo box clears its
                        // selection, so an unknown device code shows as blank.
                        this.comboBoxSensorType.SelectedValue = (int)val;
                    }
                    break;
                case ENUM_COMMAND_DigiTHP.SET_SENSORTYPE:
                    if (commRespose.errorCode != 0)
                    {
                        String strOut = "设置传感器类型失败" + "\t" + commRespose.errorText;
                        MessageBox.Show(strOut);
                        SetCurrentStatus(strOut);

                    }
                    else
                    {
                        String strOut = "设置传感器类型成功" + "\t" + commRespose.errorText;
                        MessageBox.Show(strOut);
                        SetCurrentStatus(strOut);
                    }
                    // Read-back after every write attempt, success or failure, so the combo shows
                    // the device's actual setting rather than the user's pick.
                    GetSensorType();

                    break;
                case ENUM_COMMAND_DigiTHP.GET_OUTPUTTYPE:
                    if (commRespose.errorCode != 0)
                    {
                        SetCurrentStatus("读取输出类型失败" + "\t" + commRespose.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取输出类型成功"+ "\t" + commRespose.errorText);

                        UInt16 val = commRespose.data[0].USHORT16_0;

                        this.comboBoxOutputType.SelectedValue = (int)val;

                        // Voltage output types, with or without RS485, enable only the four
                        // voltage calibration boxes.
                        if ((val == DigiTHPDataModel.CONST_OUTPUTTYPE_U) || (val == DigiTHPDataModel.CONST_OUTPUTTYPE_U_RS485))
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

                        // Current output types, with or without RS485, enable only the four
                        // current calibration boxes.
                        if ((val == DigiTHPDataModel.CONST_OUTPUTTYPE_I) || (val == DigiTHPDataModel.CONST_OUTPUTTYPE_I_RS485))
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

                        // Pure RS485 disables all eight. Any output type value outside these five
                        // constants leaves the boxes' enabled state as it was.
                        if (val == DigiTHPDataModel.CONST_OUTPUTTYPE_RS485)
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
                case ENUM_COMMAND_DigiTHP.SET_OUTPUTTYPE:
                    if (commRespose.errorCode != 0)
                    {
                        String strOut = "设置输出类型失败" + "\t" + commRespose.errorText;
                        MessageBox.Show(strOut);
                        SetCurrentStatus(strOut);

                    }
                    else
                    {
                        String strOut = "设置输出类型成功" + "\t" + commRespose.errorText;
                        MessageBox.Show(strOut);
                        SetCurrentStatus(strOut);
                    }
                    GetOutputType();

                    break;
                case ENUM_COMMAND_DigiTHP.GET_MSUPPERRANGE:
                    if (commRespose.errorCode != 0)
                    {
                        SetCurrentStatus("读取最大含水量失败" + "\t" + commRespose.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取最大含水量成功"+ "\t" + commRespose.errorText);

                        UInt16 val = commRespose.data[0].USHORT16_0;

                        this.comboBoxMSUpperRange.SelectedValue = (int)val;

                    }
                    break;
                case ENUM_COMMAND_DigiTHP.SET_MSUPPERRANGE:
                    if (commRespose.errorCode != 0)
                    {
                        String strOut = "设置最大含水量失败" + "\t" + commRespose.errorText;
                        MessageBox.Show(strOut);
                        SetCurrentStatus(strOut);

                    }
                    else
                    {
                        String strOut = "设置最大含水量成功" + "\t" + commRespose.errorText;
                        MessageBox.Show(strOut);
                        SetCurrentStatus(strOut);
                    }
                    GetMSUpperRange();

                    break;
                case ENUM_COMMAND_DigiTHP.GET_MODINFO:
                    if (commRespose.errorCode != 0)
                    {
                        SetCurrentStatus("读取系统信息失败" + "\t" + commRespose.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取系统信息成功");

                        // One slot larger than MBR_D_MODINFO_NUM. The display below reads the
                        // first four words: year, month*256+day, hour*256+minute, serial.
                        short[] modInfo = new short[DigiTHPDataModel.MBR_D_MODINFO_NUM + 1];
                        for (int i = 0; i < commRespose.data.Count; i++)
                        {
                            DataUnion du = commRespose.data[i];
                            modInfo[i] = du.SHORT16_0;
                        }

                        //显示
                        String vStr = String.Format("{0}-{1}-{2}", modInfo[0], modInfo[1] / 256, modInfo[1] % 256);
                        textBoxDeviceManuDate.Text = vStr;

                        // Hour is the high byte and minute the low byte, with no zero padding:
                        // 3589 (14*256+5) shows as "14:5".
                        vStr = String.Format("{0}:{1}", modInfo[2] / 256, modInfo[2]%256);
                        textBoxDeviceManuTime.Text = vStr;

                        // The serial is re-read unsigned, so a word that is negative as a short,
                        // such as -1, shows as 65535.
                        UInt16 user_sn = (UInt16)modInfo[3] ;
                        textBoxDeviceSerNo.Text = user_sn.ToString();
                    }
                    break;
                case ENUM_COMMAND_DigiTHP.SET_MODINFO:
                    if (commRespose.errorCode != 0)
                    {
                        String strOut = "设置系统信息失败" + "\t" + commRespose.errorText;
                        MessageBox.Show(strOut);
                        SetCurrentStatus(strOut);

                    }
                    else
                    {
                        String strOut = "设置系统信息成功" + "\t" + commRespose.errorText;
                        MessageBox.Show(strOut);
                        SetCurrentStatus(strOut);
                    }
                    GetModInfo();

                    break;
                case ENUM_COMMAND_DigiTHP.GET_USART:
                    if (commRespose.errorCode != 0)
                    {
                        SetCurrentStatus("读取通信配置失败" + "\t" + commRespose.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取通信配置成功");

                        // Word order is address, baud rate, protocol, parity, data bits, stop
                        // bits, response delay, active output interval. buttonSetUsart_Click
                        // writes the words in the same order.
                        short[] usartInfo = new short[DigiTHPDataModel.MBR_USART_NUM + 1];
                        for (int i = 0; i < commRespose.data.Count; i++)
                        {
                            DataUnion du = commRespose.data[i];
                            usartInfo[i] = du.SHORT16_0;
                        }

                        //显示
                        this.textBoxUsartAddress.Text = usartInfo[0].ToString();

                        // Each code is cast to int so it can match the int Value of the bound
                        // list. A code missing from the list clears that combo.
                        this.comboBoxUsartBaudrate.SelectedValue = (int)usartInfo[1];
                        this.comboBoxUsartProtocol.SelectedValue = (int)usartInfo[2];

                        this.comboBoxUsartParity.SelectedValue = (int)usartInfo[3];
                        this.comboBoxUsartDataBits.SelectedValue = (int)usartInfo[4];
                        this.comboBoxUsartStopBits.SelectedValue = (int)usartInfo[5];

                        this.textBoxUsartResponseDelay.Text = usartInfo[6].ToString();
                        this.textBoxUsartActiveOutputInterval.Text = usartInfo[7].ToString();
                    }
                    break;
                case ENUM_COMMAND_DigiTHP.SET_USART:
                    if (commRespose.errorCode != 0)
                    {
                        String strOut = "设置串口通信参数失败" + "\t" + commRespose.errorText;
                        MessageBox.Show(strOut);
                        SetCurrentStatus(strOut);

                    }
                    else
                    {
                        String strOut = "设置串口通信参数成功" + "\t" + commRespose.errorText;
                        MessageBox.Show(strOut);
                        SetCurrentStatus(strOut);

                    }
                    GetUsart();

                    break;
                    
                case ENUM_COMMAND_DigiTHP.GET_DACCALIB:        //获取设备输出校准数据
                    if (commRespose.errorCode != 0)
                    {
                        SetCurrentStatus("读取输出校准数据失败" + "\t" + commRespose.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取输出校准数据成功" + "\t" + commRespose.errorText);

                        // Word i goes to arrayNudDacCalib[i]. Assigning Value raises ValueChanged
                        // whenever the number differs, so each changed box also queues a
                        // SET_DACCALIB write of the value just read. That write's response queues
                        // another GET_DACCALIB, which then finds equal values and raises no
                        // further events. A word above 4095 is outside the box's Maximum, so the
                        // setter throws and the exception ends in _subthread_MessageSend.
                        for (int i = 0; i < commRespose.data.Count; i++)
                        {
                            DataUnion du = commRespose.data[i];
                            this.arrayNudDacCalib[i].Value = du.USHORT16_0;
                        }

                    }
                    break;
                case ENUM_COMMAND_DigiTHP.SET_DACCALIB:     //设置单个寄存器
                    if (commRespose.errorCode != 0)
                    {
                        String strOut = "设置输出校准数据失败" + "\t" + commRespose.errorText;
                        MessageBox.Show(strOut);
                        SetCurrentStatus(strOut);
                    }
                    else
                    {
                        String strOut = "设置输出校准数据成功" + "\t" + commRespose.errorText;
                        SetCurrentStatus(strOut);
                    }
                    // Reads all eight calibration words back after any single-register write,
                    // success or failure.
                    GetDacCalib();

                    break;
                case ENUM_COMMAND_DigiTHP.GET_DACMODE:
                    if (commRespose.errorCode != 0)
                    {
                        SetCurrentStatus("读取DAC输出模式失败" + "\t" + commRespose.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取DAC输出模式成功" + "\t" + commRespose.errorText);

                        IList<DataUnion> du = commRespose.data;

                        UInt16 val = du[0].USHORT16_0;

                        // Exactly one of the three mode buttons is coloured green. Any value other
                        // than the MAX or MIN constant is shown as normal.
                        if (val == DigiTHPDataModel.CONST_DACMODE_MAX)
                        {
                            this.buttonDacModeMax.BackColor = System.Drawing.Color.Green;
                            this.buttonDacModeMin.BackColor = System.Drawing.Color.Gray;
                            this.buttonDacModeNormal.BackColor = System.Drawing.Color.Gray;
                        }
                        else if (val == DigiTHPDataModel.CONST_DACMODE_MIN)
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
                case ENUM_COMMAND_DigiTHP.SET_DACMODE:     //设置单个寄存器
                    if (commRespose.errorCode != 0)
                    {
                        String strOut = "设置DAC输出模式失败" + "\t" + commRespose.errorText;
                        MessageBox.Show(strOut);
                        SetCurrentStatus(strOut);
                    }
                    else
                    {
                        String strOut = "设置DAC输出模式成功" + "\t" + commRespose.errorText;
                        SetCurrentStatus(strOut);
                    }
                    // Read-back after the mode write so the button colours follow the device. This
                    // is the point in the shown flow where GET_DACMODE is requested.
                    GetDacMode();

                    break;
                case ENUM_COMMAND_DigiTHP.GET_AQPARAMTYPE:
                    if (commRespose.errorCode != 0)
                    {
                        SetCurrentStatus("读取模拟输出配置失败" + "\t" + commRespose.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取模拟输出配置成功" + "\t" + commRespose.errorText);

                        // One GET_AQPARAMTYPE response carries both analog-output settings: word 0
                        // for the first combo and word 1 for the second.
                        UInt16 val = commRespose.data[0].USHORT16_0;
                        this.comboBoxAQParamType0.SelectedValue = (int)val; 

                        val = commRespose.data[1].USHORT16_0;
                        this.comboBoxAQParamType1.SelectedValue = (int)val;

                    }
                    break;
                case ENUM_COMMAND_DigiTHP.SET_AQPARAMTYPE:
                    if (commRespose.errorCode != 0)
                    {
                        String strOut = "设置模拟输出配置失败" + "\t" + commRespose.errorText;
                        MessageBox.Show(strOut);
                        SetCurrentStatus(strOut);

                    }
                    else
                    {
                        String strOut = "设置模拟输出配置成功" + "\t" + commRespose.errorText;
                        MessageBox.Show(strOut);
                        SetCurrentStatus(strOut);
                    }
                    // One read refreshes both channels, whichever channel was written.
                    GetAQParamType();

                    break;
                
                default:
                    break;
            }
        }


        /// <summary>
        /// 显示通信参数
        /// </summary>
        ///         
        private void setCommParams()
        {
            // Builds the one-line summary shown in textBoxCommParams. Each option is matched to
            // its display name by a linear search through the Constant lists, not the
            // DigiTHPDataModel lists the combos use.
            byte modbusAddress = (byte)this.deviceCommParams.modbusAddress;
            String commPortString = this.deviceCommParams.commPort;

            DataItem di = null;
            int i = 0;
            // If no entry matches, the loop finishes with di holding the last list item, so the
            // summary shows that item's name instead of the real value.
            for (i = 0; i < Constant.commBaudrate.Count; i++)
            {
                di = (DataItem)Constant.commBaudrate[i];
                if (di.value == this.deviceCommParams.commBaudrate)
                    break;
            }
            String commBaudrateString = di.name;


            for (i = 0; i < Constant.commProtocol.Count; i++)
            {
                di = (DataItem)Constant.commProtocol[i];
                if (di.value == this.deviceCommParams.commProtocol)
                    break;
            }
            String commProtocolString = di.name;

            for (i = 0; i < Constant.commDatabits.Count; i++)
            {
                di = (DataItem)Constant.commDatabits[i];
                if (di.value == this.deviceCommParams.commDatabits)
                    break;
            }
            String commDatabitsString = di.name;



            for (i = 0; i < Constant.commParity.Count; i++)
            {
                di = (DataItem)Constant.commParity[i];
                // Parity and stop bits are held as enum-like values in DeviceCommParams, hence the
                // int casts before comparing with DataItem.value.
                if (di.value == (int)this.deviceCommParams.commParity)
                    break;
            }
            String commParityString = di.name;

            for (i = 0; i < Constant.commStopbits.Count; i++)
            {
                di = (DataItem)Constant.commStopbits[i];
                if (di.value == (int)this.deviceCommParams.commStopbits)
                    break;
            }
            String commStopbitsString = di.name;

            // Placeholders follow argument order: address, protocol name, port, baud rate, data
            // bits, parity, stop bits. The port is the raw string from deviceCommParams, not a
            // looked-up name.
            String vCommParams = string.Format("设备地址:{0} 协议:{1} {2},{3},{4}数据位,{5},{6}停止位"
                , modbusAddress
                , commProtocolString
                ,commPortString
                , commBaudrateString
                , commDatabitsString
                , commParityString
                , commStopbitsString);
            this.textBoxCommParams.Text = vCommParams;
        }


        private void buttonGetDeviceInfo_Click(object sender, EventArgs e)
        {
            // Every helper dereferences commService, so the button returns before queueing
            // anything when communication has not been started.
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            GetDeviceInfo();
        }

        /// <summary>
        /// Has no IsRunning check of its own. It relies on its callers: the button handler checks
        /// first, and RefreshDeviceParams runs only after a service exists.
        /// </summary>
        private void GetDeviceInfo()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiTHP.GET_DEVICE_NAMEVERSION;

            this.commService.AddUserRequest(commRequest);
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

        private void GetModInfo()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiTHP.GET_MODINFO;

            this.commService.AddUserRequest(commRequest);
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

        private void GetUsart()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiTHP.GET_USART;

            this.commService.AddUserRequest(commRequest);
        }
        /// <summary>
        /// Uses AddCommonRequest rather than AddUserRequest and has no IsRunning check, so
        /// commService must already exist when it is called.
        /// </summary>
        private void GetUsartAddressSwitch()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiTHP.GET_USARTADDRESSSWITCH;

            this.commService.AddCommonRequest(commRequest);
        }

        /// <summary>
        /// Builds the eight-word SET_USART payload in the order the GET_USART handler reads. Each
        /// field is checked as it is added. The first bad field shows an error and returns before
        /// AddUserRequest, so the device receives all eight words or none.
        /// </summary>
        private void buttonSetUsart_Click(object sender, EventArgs e)
        {



            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiTHP.SET_USART;

            IList<DataUnion> du = commRequest.data;

            //0.设备地址
            UInt16 tu = 0;
            try
            {
                // UInt16.Parse accepts 0 to 65535 and throws on blank or non-numeric text. No
                // narrower address range is checked here.
                tu = UInt16.Parse(this.textBoxUsartAddress.Text.Trim());
            }
            catch (Exception exc)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            DataUnion ddu = new DataUnion();
            ddu.USHORT16_0 = tu;
            du.Add(ddu);

            //1.波特率
            if (this.comboBoxUsartBaudrate.SelectedValue == null || this.comboBoxUsartProtocol.SelectedValue == null
                || this.comboBoxUsartParity.SelectedValue == null || this.comboBoxUsartDataBits.SelectedValue == null || this.comboBoxUsartStopBits.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            // A boxed int must be unboxed as int before narrowing to ushort. A direct (ushort)
            // cast of SelectedValue would throw InvalidCastException.
            tu = (ushort)(int)this.comboBoxUsartBaudrate.SelectedValue;
            ddu = new DataUnion();
            ddu.USHORT16_0 = tu;
            du.Add(ddu);

            //2.协议
            tu = (ushort)(int)this.comboBoxUsartProtocol.SelectedValue;
            ddu = new DataUnion();
            ddu.USHORT16_0 = tu;
            du.Add(ddu);

            //3.校验
            tu = (ushort)(int)this.comboBoxUsartParity.SelectedValue;
            ddu = new DataUnion();
            ddu.USHORT16_0 = tu;
            du.Add(ddu);

            //4.数据位
            tu = (ushort)(int)this.comboBoxUsartDataBits.SelectedValue;
            ddu = new DataUnion();
            ddu.USHORT16_0 = tu;
            du.Add(ddu);

            //5.停止位
            tu = (ushort)(int)this.comboBoxUsartStopBits.SelectedValue;
            ddu = new DataUnion();
            ddu.USHORT16_0 = tu;
            du.Add(ddu);

            //6.延时响应
            try
            {
                tu = UInt16.Parse(this.textBoxUsartResponseDelay.Text.Trim());
                // Response delay is limited to 0-250. The designer labels this field in units of
                // 10 ms, so 250 means 2.5 s.
                if (tu > 250)
                {
                    MessageBox.Show("延时响应范围应在0-250之间");
                    return;

                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("输入错误!");
                return;
            }

            ddu = new DataUnion();
            ddu.USHORT16_0 = tu;
            du.Add(ddu);

            //7.主动输出时间
            try
            {
                tu = UInt16.Parse(this.textBoxUsartActiveOutputInterval.Text.Trim());
                // The active output interval is also limited to 0-250, labelled in seconds.
                if (tu >250)
                {
                    MessageBox.Show("主动输出时间价格范围应在0-250之间");
                    return;

                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("输入错误!");
                return;
            }

            ddu = new DataUnion();
            ddu.USHORT16_0 = tu;
            du.Add(ddu);


            this.commService.AddUserRequest(commRequest);
        }

        private void buttonFillModInfo_Click(object sender, EventArgs e)
        {
            FillModInfo();
        }

        /// <summary>
        /// Fills the date and time boxes from the local clock in the same "y-m-d" and "h:m" formats
        /// that SetModInfo parses. It then moves the serial on by one. An empty box becomes "1068"
        /// and is incremented to "1069"; text that fails to parse is reset to "1068" without
        /// incrementing. Nothing is sent to the device.
        /// </summary>
        private void FillModInfo()
        {
            DateTime dt = System.DateTime.Now;

            this.textBoxDeviceManuDate.Text = String.Format("{0}-{1}-{2}", dt.Year, dt.Month, dt.Day);
            this.textBoxDeviceManuTime.Text = String.Format("{0}:{1}", dt.Hour, dt.Minute);

            String tStr = this.textBoxDeviceSerNo.Text.Trim();
            if(tStr.Equals(""))
            {
                tStr = this.textBoxDeviceSerNo.Text = "1068";
            }
            try
            {
                // UInt16.Parse limits the serial to 0–65535, and u is a ushort, so 65535 wraps
                // to 0 when incremented.
                ushort u = UInt16.Parse(tStr);
                u++;
                this.textBoxDeviceSerNo.Text = u.ToString();
                   
            }
            catch(Exception exc)
            {
                tStr = this.textBoxDeviceSerNo.Text = "1068";
            }
        }

        private void buttonSetModInfo_Click(object sender, EventArgs e)
        {
            SetModInfo();
        }

        /// <summary>
        /// Packs four words for SET_MODINFO: year, month*256+day, hour*256+minute, serial. The date
        /// and time parts each end up as one word holding two bytes.
        /// </summary>
        private void SetModInfo()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiTHP.SET_MODINFO;

            IList<DataUnion> du = commRequest.data;

            //1.生产日期
            String tmpStr = this.textBoxDeviceManuDate.Text.Trim();
            // This expects the "year-month-day" text that FillModInfo and GET_MODINFO produce.
            // A missing or non-numeric part is reported as an input error and nothing is sent.
            UInt16 tu, tu1, tu2, tu3, tu4, tu5;
            try
            {
            String[] str = tmpStr.Split(new char[] { '-' });
            tu = UInt16.Parse(str[0]);
            tu1 = UInt16.Parse(str[1]);
            tu2 = UInt16.Parse(str[2]);

            //2.生产时间
            tmpStr = this.textBoxDeviceManuTime.Text.Trim();
            str = tmpStr.Split(new char[] { ':' });
            tu3 = UInt16.Parse(str[0]);
            tu4 = UInt16.Parse(str[1]);

            //3.出厂编号
            tu5 = UInt16.Parse(this.textBoxDeviceSerNo.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("输入错误!");
                return;
            }


            DataUnion ddu = new DataUnion();
            ddu.USHORT16_0 = tu;
            du.Add(ddu);

            ddu = new DataUnion();
            // The product is computed as int and then truncated to 16 bits. A first part of 256 or
            // more spills out: 256*256+0 = 65536 becomes 0.
            ddu.USHORT16_0 = (UInt16)(tu1*256+ tu2);
            du.Add(ddu);

            ddu = new DataUnion();
            // Same packing for the time: 14:5 gives 14*256+5 = 3589, which the GET_MODINFO handler
            // splits back into "14:5".
            ddu.USHORT16_0 = (UInt16)(tu3*256+ tu4);
            du.Add(ddu);

            ddu = new DataUnion();
            ddu.USHORT16_0 = (UInt16)(tu5);
            du.Add(ddu);


            this.commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Same action as buttonRefreshAllParams_Click: a guarded call to RefreshDeviceParams.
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
        /// Asks the worker to stop, then sleeps 500 ms on the UI thread before resetting buttons
        /// and state. The thread is not joined. Setting commService to null is what makes IsRunning
        /// false, and clearing deviceCommParams makes the next start show the settings dialog.
        /// </summary>
        public void Stop()
        {
            if (this.commService != null)
                this.commService.RequestStop();

            Thread.Sleep(500);
            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            this.deviceCommParams = null;
            this.progressBar.Style = ProgressBarStyle.Blocks;


            this.commService = null;
        }

        /// <summary>
        /// Reports only whether a service object exists. It does not look at the worker thread's
        /// state.
        /// </summary>
        public bool IsRunning()
        {
            if (this.commService != null)
                return true;
            return false;
        }

        /// <summary>
        /// The Win32 GetFocus call returns the focused window of the calling thread's message
        /// queue, so this gives a useful answer only when called on the UI thread.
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
        /// P/Invoke of the Win32 GetFocus. ExactSpelling makes the runtime bind to that exact
        /// export name.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        internal static extern IntPtr GetFocus();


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
        /// Queued with AddCommonRequest, unlike the other reads. Its response is scaled and shown
        /// by the GET_MEASVALUE case.
        /// </summary>
        private void GetMSV()
        {

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiTHP.GET_MEASVALUE;

            this.commService.AddCommonRequest(commRequest);
        }

        private void buttonRefreshAllParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            RefreshDeviceParams();
        }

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
        /// Sends the two unlock words taken from DigiTHPDataModel as a single
        /// SET_DEBUGENABLE_PASSWORD request. The response handler refreshes all device parameters.
        /// </summary>
        private void SetDebugEnablePassword()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiTHP.SET_DEBUGENABLE_PASSWORD;

            IList<DataUnion> du = commRequest.data;

            DataUnion ddu = new DataUnion();
            ddu.USHORT16_0 = DigiTHPDataModel.DEBUGENABLE_PASSWORD1;
            du.Add(ddu);

            ddu = new DataUnion();
            ddu.USHORT16_0 = DigiTHPDataModel.DEBUGENABLE_PASSWORD2;
            du.Add(ddu);

            this.commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Like most buttons, this one checks IsRunning before it uses commService.
        /// </summary>
        private void buttonGetSensorType_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetSensorType();
        }

        private void GetSensorType()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiTHP.GET_SENSORTYPE;

            this.commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// The IsRunning check is inside SetSensorType, so buttonSetAll1_Click gets the same guard.
        /// </summary>
        private void buttonSetSensorType_Click(object sender, EventArgs e)
        {
            SetSensorType();
        }

        private void SetSensorType()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiTHP.SET_SENSORTYPE;

            IList<DataUnion> du = commRequest.data;

            // With the list cleared at load, null means no value has been read or picked. The
            // request is abandoned before queueing.
            if (this.comboBoxSensorType.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            DataUnion ddu = new DataUnion();
            // Unbox as int, then narrow, as in buttonSetUsart_Click.
            ddu.USHORT16_0 = (UInt16)(int)(this.comboBoxSensorType.SelectedValue);
            du.Add(ddu);

            this.commService.AddUserRequest(commRequest);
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

        private void GetOutputType()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiTHP.GET_OUTPUTTYPE;

            this.commService.AddUserRequest(commRequest);
        }

        private void buttonSetOutputType_Click(object sender, EventArgs e)
        {
            SetOutputType();
        }

        private void SetOutputType()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiTHP.SET_OUTPUTTYPE;

            IList<DataUnion> du = commRequest.data;

            if (this.comboBoxOutputType.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            DataUnion ddu = new DataUnion();
            ddu.USHORT16_0 = (UInt16)(int)(this.comboBoxOutputType.SelectedValue);
            du.Add(ddu);

            this.commService.AddUserRequest(commRequest);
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

        private void GetMSUpperRange()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiTHP.GET_MSUPPERRANGE;

            this.commService.AddUserRequest(commRequest);
        }

        private void buttonSetMSUpperRange_Click(object sender, EventArgs e)
        {
            SetMSUpperRange();
        }

        private void SetMSUpperRange()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiTHP.SET_MSUPPERRANGE;

            IList<DataUnion> du = commRequest.data;

            if (this.comboBoxMSUpperRange.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            DataUnion ddu = new DataUnion();
            ddu.USHORT16_0 = (UInt16)(int)(this.comboBoxMSUpperRange.SelectedValue);
            du.Add(ddu);

            this.commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Queues three independent writes. A missing selection or stopped state in one does not
        /// stop the others, so a stopped control shows three separate messages. Each queued write
        /// later shows its own result box and triggers its own read-back.
        /// </summary>
        private void buttonSetAll1_Click(object sender, EventArgs e)
        {

            this.SetSensorType();
            this.SetOutputType();
            this.SetMSUpperRange();
        }


        /// <summary>
        /// Empty body, so key events reach no handling here.
        /// </summary>
        private void UCDigiTHP_KeyDown(object sender, KeyEventArgs e)
        {
        }


        /// <summary>
        /// Fires for user edits and also for programmatic Value assignments from the GET_DACCALIB
        /// handler. Each change immediately writes one register. The decimal-to-ushort cast is in
        /// range because the box allows 0-4095.
        /// </summary>
        private void nudVLOT_ValueChanged(object sender, EventArgs e)
        {
            ushort val = (ushort) nudVLOT.Value;
            this.SetDacCalib(DigiTHPDataModel.MBR_DACCALIBIDX_VLOT, val);

        }

        private void nudVHIT_ValueChanged(object sender, EventArgs e)
        {
            ushort val = (ushort)nudVHIT.Value;
            this.SetDacCalib(DigiTHPDataModel.MBR_DACCALIBIDX_VHIT, val);

        }

        private void nudVLOM_ValueChanged(object sender, EventArgs e)
        {
            ushort val = (ushort)nudVLOM.Value;
            this.SetDacCalib(DigiTHPDataModel.MBR_DACCALIBIDX_VLOM, val);
        }

        private void nudVHIM_ValueChanged(object sender, EventArgs e)
        {
            ushort val = (ushort)nudVHIM.Value;
            this.SetDacCalib(DigiTHPDataModel.MBR_DACCALIBIDX_VHIM, val);
        }

        private void nudILOT_ValueChanged(object sender, EventArgs e)
        {
            ushort val = (ushort)nudILOT.Value;
            this.SetDacCalib(DigiTHPDataModel.MBR_DACCALIBIDX_ILOT, val);
        }

        private void nudIHIT_ValueChanged(object sender, EventArgs e)
        {
            ushort val = (ushort)nudIHIT.Value;
            this.SetDacCalib(DigiTHPDataModel.MBR_DACCALIBIDX_IHIT, val);
        }

        private void nudILOM_ValueChanged(object sender, EventArgs e)
        {
            ushort val = (ushort)nudILOM.Value;
            this.SetDacCalib(DigiTHPDataModel.MBR_DACCALIBIDX_ILOM, val);
        }

        private void nudIHIM_ValueChanged(object sender, EventArgs e)
        {
            ushort val = (ushort)nudIHIM.Value;
            this.SetDacCalib(DigiTHPDataModel.MBR_DACCALIBIDX_IHIM, val);
        }


        /// <summary>
        /// Writes one calibration word. startReference selects the register by the
        /// MBR_DACCALIBIDX_* index, with a one-word payload. A response to this write queues
        /// GET_DACCALIB, which reloads all eight boxes. While stopped, each value change shows its
        /// own message box.
        /// </summary>
        private void SetDacCalib(ushort dacCalibRegister, ushort value)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiTHP.SET_DACCALIB;

            commRequest.startReference = dacCalibRegister;

            IList<DataUnion> du = commRequest.data;

            DataUnion ddu = new DataUnion();
            ddu.USHORT16_0 = value;
            du.Add(ddu);

            this.commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// 读取全部DAC校准参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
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
        /// Has no guard of its own. Callers are the guarded button and the SET_DACCALIB response,
        /// which arrives only while a service exists.
        /// </summary>
        private void GetDacCalib()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiTHP.GET_DACCALIB;

            this.commService.AddUserRequest(commRequest);

        }

        /// <summary>
        /// These three DAC mode buttons rely on the IsRunning check in SetDacMode.
        /// </summary>
        private void buttonDacModeMax_Click(object sender, EventArgs e)
        {
            SetDacMode(DigiTHPDataModel.CONST_DACMODE_MAX);

        }

        private void buttonDacModeMin_Click(object sender, EventArgs e)
        {
            SetDacMode(DigiTHPDataModel.CONST_DACMODE_MIN);

        }

        private void buttonDacModeNormal_Click(object sender, EventArgs e)
        {
            SetDacMode(DigiTHPDataModel.CONST_DACMODE_NORMAL);

        }

        /// <summary>
        /// One word carrying CONST_DACMODE_MAX, MIN or NORMAL. The F5-F7 hints in the button
        /// captions are text only; UCDigiTHP_KeyDown handles no keys.
        /// </summary>
        private void SetDacMode(ushort dacMode)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiTHP.SET_DACMODE;

            IList<DataUnion> du = commRequest.data;

            DataUnion ddu = new DataUnion();
            ddu.USHORT16_0 = dacMode;
            du.Add(ddu);

            this.commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Called from the SET_DACMODE response so the three button colours follow the device's
        /// reported mode.
        /// </summary>
        private void GetDacMode()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiTHP.GET_DACMODE;

            this.commService.AddUserRequest(commRequest);
        }
        /// <summary>
        /// Both selections are checked before anything is sent, so a missing one stops both writes.
        /// Each SetAQParamType call then makes its own IsRunning check.
        /// </summary>
        private void buttonSetAll2_Click(object sender, EventArgs e)
        {
            //1.模拟输出1
            if (this.comboBoxAQParamType0.SelectedValue == null || this.comboBoxAQParamType1.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            Int32 val = (int)this.comboBoxAQParamType0.SelectedValue;
            this.SetAQParamType(0,val);

            //2.模拟输出2
            val = (int)this.comboBoxAQParamType1.SelectedValue;
            this.SetAQParamType(1, val);


        }

        private void buttonGetAqParamType0_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetAQParamType();
        }

        /// <summary>
        /// Shared by both channel read buttons because the single response carries both channels.
        /// </summary>
        private void GetAQParamType()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiTHP.GET_AQPARAMTYPE;

            this.commService.AddUserRequest(commRequest);
        }

        private void buttonSetAqParamType0_Click(object sender, EventArgs e)
        {
            // Checks only the selection here. The running check happens in SetAQParamType.
            if (this.comboBoxAQParamType0.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            Int32 val = (int)this.comboBoxAQParamType0.SelectedValue;
            this.SetAQParamType(0, val);
        }

        private void buttonGetAqParamType1_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetAQParamType();
        }

        private void buttonSetAqParamType1_Click(object sender, EventArgs e)
        {
            if (this.comboBoxAQParamType1.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            Int32 val = (int)this.comboBoxAQParamType1.SelectedValue;
            this.SetAQParamType(1, val);
        }

        /// <summary>
        /// Sends one SET_AQPARAMTYPE word for the given channel, 0 or 1, set in
        /// CommRequest.channel. The int value is cast to UInt16, so only its low 16 bits are sent.
        /// </summary>
        private void SetAQParamType(int chnl, int value)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiTHP.SET_AQPARAMTYPE;
            commRequest.channel = chnl;

            IList<DataUnion> du = commRequest.data;

            DataUnion ddu = new DataUnion();
            ddu.USHORT16_0 = (UInt16)value;
            du.Add(ddu);

            this.commService.AddUserRequest(commRequest);
        }

    }
}
