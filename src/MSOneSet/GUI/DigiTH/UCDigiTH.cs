/*
 * Drives a settings panel for one serial device. Clicking start gets the serial parameters,
 * showing a dialog when none are held, then creates a CommSrviceDigiTH, runs its DoWork on a
 * separate thread and queues the first reads. Each button or spin-box handler builds a CommRequest
 * with a command code and, for writes, a list of 16-bit DataUnion words, then queues it on that
 * service without waiting. Replies come back as MessageSend events on the worker thread;
 * _subthread_MessageSend passes them to the UI thread, and Message decodes them into the controls.
 * After every write, Message queues the matching read so the screen shows what the device stored.
 * The shared state is commService: start sets it, Stop clears it, and IsRunning only tests it for
 * null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;
using System.Collections;
using Com.DrasaRen.MSOneSet.Common;

namespace Com.DrasaRen.MSOneSet.GUI.DigiTH
{
    public partial class UCDigiTH : UserControl,ICommController
    {
        /// <summary>
        /// Serial settings for the current or next session. Stop sets this back to null, so the
        /// following start shows the settings dialog again. The start handler assigns the field
        /// directly and then calls setCommParams itself, which does the same work as the property
        /// setter.
        /// </summary>
        public DeviceCommParams deviceCommParams;

        /// <summary>
        /// Assigning through the property also rewrites the summary text box through setCommParams.
        /// That method reads fields of the new value, so the value assigned here must not be null.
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
        /// Non-null from a successful start until Stop. IsRunning reports only this, and every Get
        /// and Set helper queues its request on it.
        /// </summary>
        private CommSrviceDigiTH commService;

        /// <summary>
        /// Holds the eight calibration spin boxes in the order the GET_DACCALIB reply lists its
        /// values. It is built in the load handler and stays null until then.
        /// </summary>
        NumericUpDown[] arrayNudDacCalib;


        public UCDigiTH()
        {
            InitializeComponent();
        }

        #region common
        /// <summary>
        /// With no parameters held, the settings dialog is shown and the click is abandoned unless
        /// it returns OK. The service is then created and subscribed to before its thread starts,
        /// so replies to the reads queued below already have a handler.
        /// </summary>
        private void buttonStartComm_Click(object sender, EventArgs e)
        {
            if (deviceCommParams == null)
            {
                FormDeviceCommParams form = new FormDeviceCommParams();
                if (DialogResult.OK == form.ShowDialog())
                {
                    deviceCommParams = form.deviceCommParams;
                    setCommParams();
                }
                else
                {
                    return;
                }
            }

            commService = new CommSrviceDigiTH(deviceCommParams);
            commService.MessageSend += new CommSrviceDigiTH.MessageEventHandler(_subthread_MessageSend);
            // 创建子线程
            Thread th = new Thread(new ThreadStart(commService.DoWork));
            th.Name = "CommServiceDigiTH";
            // The thread keeps the default IsBackground of false, so it is a foreground thread
            // that keeps the process alive until the service's DoWork returns.
            th.Start();
            // 等待直到线程真正启动
            while (!th.IsAlive) ;
            // Queues four reads at once and returns. The results reach the controls later, as each
            // reply is decoded in Message.
            RefreshDeviceParams();
            // Disabling start while a session runs keeps a second service and thread from being
            // created over this one.
            buttonStartComm.Enabled = false;
            buttonStopComm.Enabled = true;
            progressBar.Style = ProgressBarStyle.Marquee;
        }

        /// <summary>
        /// Queues the reads for manufacturing info, name and version, serial settings and measured
        /// values, in that order, and waits for none of them. Each caller runs this only after
        /// commService has been set, because these helpers use it without checking.
        /// </summary>
        private void RefreshDeviceParams()
        {
            GetModInfo();
            GetDeviceInfo();
            GetUsart();
            GetMSV();
        }

        private float SHT2x_CalcDew(float temp, float humi)
        {
            double service_phi, vapor_p;

            //水蒸汽分压计算
            service_phi = 0.66077
                + 7.5 * temp / (237.3 + temp)
                + (Math.Log10(humi) - 2);
            vapor_p = (service_phi - 0.66077) * 237.3 / (8.16077 - service_phi);
            return (float)vapor_p;
        }

        private void buttonStopComm_Click(object sender, EventArgs e)
        {
            Stop();
        }

        /// <summary>
        /// Binds each combo box to its list in DigiTHDataModel, showing Name and returning Value,
        /// then puts the panel into its stopped state. The calibration spin boxes start disabled,
        /// and only a GET_OUTPUTTYPE reply turns some of them on.
        /// </summary>
        private void UCDigiTH_Load(object sender, EventArgs e)
        {
            comboBoxUsartProtocol.DataSource = DigiTHDataModel.commProtocol;
            comboBoxUsartProtocol.DisplayMember = "Name";
            comboBoxUsartProtocol.ValueMember = "Value";

            comboBoxUsartBaudrate.DataSource = DigiTHDataModel.commBaudrate;
            comboBoxUsartBaudrate.DisplayMember = "Name";
            comboBoxUsartBaudrate.ValueMember = "Value";

            comboBoxUsartDataBits.DataSource = DigiTHDataModel.commDatabits;
            comboBoxUsartDataBits.DisplayMember = "Name";
            comboBoxUsartDataBits.ValueMember = "Value";
            // Clearing the selection leaves SelectedValue null until a reply sets it, and the set
            // handlers reject null as an input error. The protocol and baud rate boxes are not
            // cleared, so they show their first entry by default.
            comboBoxUsartDataBits.SelectedIndex = -1;

            comboBoxUsartParity.DataSource = DigiTHDataModel.commParity;
            comboBoxUsartParity.DisplayMember = "Name";
            comboBoxUsartParity.ValueMember = "Value";
            comboBoxUsartParity.SelectedIndex = -1;

            comboBoxUsartStopBits.DataSource = DigiTHDataModel.commStopbits;
            comboBoxUsartStopBits.DisplayMember = "Name";
            comboBoxUsartStopBits.ValueMember = "Value";
            comboBoxUsartStopBits.SelectedIndex = -1;

            comboBoxSensorType.DataSource = DigiTHDataModel.sensorType;
            comboBoxSensorType.DisplayMember = "Name";
            comboBoxSensorType.ValueMember = "Value";
            comboBoxSensorType.SelectedIndex = -1;

            comboBoxOutputType.DataSource = DigiTHDataModel.outputType;
            comboBoxOutputType.DisplayMember = "Name";
            comboBoxOutputType.ValueMember = "Value";
            comboBoxOutputType.SelectedIndex = -1;

            comboBoxMSUpperRange.DataSource = DigiTHDataModel.msUpperRange;
            comboBoxMSUpperRange.DisplayMember = "Name";
            comboBoxMSUpperRange.ValueMember = "Value";
            comboBoxMSUpperRange.SelectedIndex = -1;


            comboBoxAQParamType0.DataSource = DigiTHDataModel.aqParamType0;
            comboBoxAQParamType0.DisplayMember = "Name";
            comboBoxAQParamType0.ValueMember = "Value";
            comboBoxAQParamType0.SelectedIndex = -1;

            comboBoxAQParamType1.DataSource = DigiTHDataModel.aqParamType1;
            comboBoxAQParamType1.DisplayMember = "Name";
            comboBoxAQParamType1.ValueMember = "Value";
            comboBoxAQParamType1.SelectedIndex = -1;




            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;

            progressBar.Style = ProgressBarStyle.Blocks;

            // The factory section starts hidden. It holds the unlock button, the type, range and
            // analog-output settings, and the calibration spin boxes.
            groupBoxFactoryConfig.Visible = false;
            textBoxDeviceManuDate.Enabled = false;
            textBoxDeviceManuTime.Enabled = false;
            textBoxDeviceSerNo.Enabled = false;
            //設備信息是廠家信息
            buttonFillModInfo.Visible = false;
            buttonSetModInfo.Visible = false;

            // This order must match the order of words in the GET_DACCALIB reply, because Message
            // writes reply item i into entry i: voltage boxes first, then current boxes.
            arrayNudDacCalib = new NumericUpDown[]{nudVLOT,nudVHIT,nudVLOM,nudVHIM,
                nudILOT,nudIHIT,nudILOM,nudIHIM};
            for (int i = 0; i < arrayNudDacCalib.Length; i++)
            {
                arrayNudDacCalib[i].Enabled = false;
            }
        }

        /// <summary>
        /// Runs on the worker thread that raised MessageSend and hands the reply to Message on the
        /// UI thread through a blocking Invoke. Any exception is discarded here, including one
        /// thrown inside Message and rethrown by Invoke, or one raised because the control is
        /// already disposed. None of them reaches the code that raised the event.
        /// </summary>
        private void _subthread_MessageSend(object sender, MessageEventArgs e)
        {
            try
            {
                MessageHandler handler = new MessageHandler(Message);
                this.Invoke(handler, new object[] { e });
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Prefixes the local clock time, so the status line shows when the latest status was set.
        /// </summary>
        private void SetCurrentStatus(string message)
        {
            textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
        }



        /// <summary>
        /// Delegate type that Invoke uses to carry the reply over to Message on the UI thread.
        /// </summary>
        public delegate void MessageHandler(MessageEventArgs e);

        /// <summary>
        /// Decodes one reply on the UI thread. Read replies fill controls. Write replies report the
        /// outcome and then queue the matching read, so the controls are refreshed from the device
        /// rather than left at what was typed.
        /// </summary>
        public void Message(MessageEventArgs e)
        {
            CommResponse response = e.commRespose;


            // The byte command code is cast back to the enum. A code with no case below changes
            // only the status box colour.
            ENUM_COMMAND_DigiTH command = (ENUM_COMMAND_DigiTH)response.command;

            // The colour is set before the command is examined: red for any nonzero errorCode,
            // light green for zero. Every reply, handled below or not, recolours the box.
            if (response.errorCode != 0)
            {
                textBoxCurrentStatus.BackColor = Color.Red;
            }
            else
            {
                textBoxCurrentStatus.BackColor = Color.LightGreen;
            }

            #region 内部变量
            String str;

            switch (command)
            {
                #region get_name_version
                // The reply holds four 16-bit words in this order: product series, product model,
                // hardware version and firmware version.
                case ENUM_COMMAND_DigiTH.GET_DEVICE_NAMEVERSION:
                    {
                        if (response.errorCode != 0)
                        {
                            SetCurrentStatus("读取硬件版本信息失败" + "\t" + response.errorText);
                            break;
                        }
                        SetCurrentStatus("读取硬件版本信息成功");

                        // 下面的代码有阅读难度，答复数据单独处理。

                        short[] data = new short[DigiTHDataModel.MBR_DEVICE_NAMEVERSION_NUM];
                        // Copies the words into data in reply order. The array length comes from
                        // DigiTHDataModel, so a longer reply would throw IndexOutOfRangeException,
                        // and the Invoke wrapper would discard it.
                        IList<DataUnion> dataUnionArray = response.data;
                        for (int i = 0; i < dataUnionArray.Count; i++)
                        {
                            DataUnion du = dataUnionArray[i];
                            data[i] = du.SHORT16_0;
                        }

                        short moduleInfoProductSeries = data[0];
                        short moduleInfoProductModel = data[1];
                        short moduleInfoHardwareVersion = data[2];
                        short moduleInfoFirmwareVersion = data[3];


                        // The device name is used only when both series and model match. Any other
                        // pair produces the unrecognised-device text, and the versions are still
                        // appended after it.
                        if (moduleInfoProductSeries == DigiTHDataModel.MODULEINFO_PRODUCT_SERIES)
                        {
                            switch ((ushort)moduleInfoProductModel)
                            {
                                case DigiTHDataModel.MODULEINFO_PRODUCT_NUMBER:
                                    {
                                        str = Com.DrasaRen.MSOneSet.Common.Constant.CONST_DEVICE_DIGITH;
                                    }
                                    break;
                                default:
                                    {
                                        str = "不可识别的设备";
                                    }
                                    break;
                            }
                        }
                        else
                        {
                            str = "不可识别的设备";
                        }

                        str += " ";
                        str += "Ver";
                        // Each version word keeps the major number in its high byte and the minor
                        // number in its low byte. For example, 258 (0x0102) prints as 1.2, so a
                        // hardware word of 258 and a firmware word of 513 give "<name> Ver1.2
                        // 2.1".
                        string hardwareVersion = string.Format("{0}.{1}", moduleInfoHardwareVersion / 256, moduleInfoHardwareVersion % 256);
                        str += hardwareVersion;
                        str += " ";
                        hardwareVersion = string.Format("{0}.{1}", moduleInfoFirmwareVersion / 256, moduleInfoFirmwareVersion % 256);
                        str += hardwareVersion;
                        textBoxDeviceInfo.Text = str;
                    }
                    break;
                #endregion get_name_version

                #region get_measvalue
                // The three words are signed hundredths, always shown with two decimals. For
                // example, a raw 2345 shows as 23.45 and a raw -512 as -5.12.
                case ENUM_COMMAND_DigiTH.GET_MEASVALUE:
                    {
                        if (response.errorCode != 0)
                        {
                            SetCurrentStatus("读取测量值失败" + "\t" + response.errorText);
                            break;
                        }
                        short msv_temp = response.data[0].SHORT16_0;
                        short msv_humi = response.data[1].SHORT16_0;
                        short msv_dew = response.data[2].SHORT16_0;

                        textBoxMSVTemp.Text = ((float)(msv_temp / 100.0)).ToString("0.00");
                        textBoxMSVHumi.Text = ((float)(msv_humi / 100.0)).ToString("0.00");
                        textBoxMSVDew.Text = ((float)(msv_dew / 100.0)).ToString("0.00");

                        SetCurrentStatus("读取测量值成功" + "\t" + response.errorText);
                    }
                    break;
                #endregion get_measvalue

                #region get_sensortype
                case ENUM_COMMAND_DigiTH.GET_SENSORTYPE:
                    {
                        if (response.errorCode != 0)
                        {
                            SetCurrentStatus("读取传感器类型失败" + "\t" + response.errorText);
                            break;
                        }
                        SetCurrentStatus("读取传感器类型成功" + "\t" + response.errorText);

                        // The word is cast to int before it is assigned, so it can equal the int
                        // values that the set handlers unbox from SelectedValue.
                        ushort data = response.data[0].USHORT16_0;

                        comboBoxSensorType.SelectedValue = (int)data;
                    }
                    break;
                #endregion get_sensortype

                #region set_sensortype
                // Both outcomes show a message box and the status text. The type is then read
                // back, so the combo shows what the device kept, not only what was chosen.
                case ENUM_COMMAND_DigiTH.SET_SENSORTYPE:
                    {
                        if (response.errorCode != 0)
                        {
                            str = "设置传感器类型失败" + "\t" + response.errorText;
                            MessageBox.Show(str);
                            SetCurrentStatus(str);
                        }
                        else
                        {
                            str = "设置传感器类型成功" + "\t" + response.errorText;
                            MessageBox.Show(str);
                            SetCurrentStatus(str);
                        }

                        GetSensorType();
                    }
                    break;
                #endregion set_sensortype

                #region get_outputtype
                case ENUM_COMMAND_DigiTH.GET_OUTPUTTYPE:
                    {
                        if (response.errorCode != 0)
                        {
                            SetCurrentStatus("读取输出类型失败" + "\t" + response.errorText);
                            break;
                        }
                        SetCurrentStatus("读取输出类型成功" + "\t" + response.errorText);

                        // Read as an int so it can be compared directly with the output-type
                        // constants and matched against the combo's values.
                        int data = response.data[0].USHORT16_0;

                        comboBoxOutputType.SelectedValue = data;

                        if (data == DigiTHDataModel.CONST_OUTPUTTYPE_U
                            || data == DigiTHDataModel.CONST_OUTPUTTYPE_U_RS485)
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
                        if (data == DigiTHDataModel.CONST_OUTPUTTYPE_I
                            || data == DigiTHDataModel.CONST_OUTPUTTYPE_I_RS485)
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
                        if (data == DigiTHDataModel.CONST_OUTPUTTYPE_RS485)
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
                #endregion get_outputtype

                #region set_outputtype
                case ENUM_COMMAND_DigiTH.SET_OUTPUTTYPE:
                    {
                        if (response.errorCode != 0)
                        {
                            str = "设置输出类型失败" + "\t" + response.errorText;
                            MessageBox.Show(str);
                            SetCurrentStatus(str);
                        }
                        else
                        {
                            str = "设置输出类型成功" + "\t" + response.errorText;
                            MessageBox.Show(str);
                            SetCurrentStatus(str);
                        }

                        // The read-back also reruns the enabling logic above, so a successful type
                        // change switches which calibration boxes can be edited.
                        GetOutputType();
                    }
                    break;
                #endregion set_outputtype

                #region get_msupperrange
                case ENUM_COMMAND_DigiTH.GET_MSUPPERRANGE:
                    {
                        if (response.errorCode != 0)
                        {
                            SetCurrentStatus("读取最大含水量失败" + "\t" + response.errorText);
                            break;
                        }
                        SetCurrentStatus("读取最大含水量成功" + "\t" + response.errorText);

                        // Handled like the sensor type: the word selects the combo entry with an
                        // equal int Value.
                        ushort data = response.data[0].USHORT16_0;

                        comboBoxMSUpperRange.SelectedValue = (int)data;
                    }
                    break;
                #endregion get_msupperrange

                #region set_msupperrange
                case ENUM_COMMAND_DigiTH.SET_MSUPPERRANGE:
                    {
                        if (response.errorCode != 0)
                        {
                            str = "设置最大含水量失败" + "\t" + response.errorText;
                            MessageBox.Show(str);
                            SetCurrentStatus(str);
                        }
                        else
                        {
                            str = "设置最大含水量成功" + "\t" + response.errorText;
                            MessageBox.Show(str);
                            SetCurrentStatus(str);
                        }

                        // Reads the range back whether or not the write succeeded.
                        GetMSUpperRange();


                    }
                    break;
                #endregion set_msupperrange

                #region get_modinfo
                // The reply words are: year, month*256+day, hour*256+minute, and serial number.
                case ENUM_COMMAND_DigiTH.GET_MODINFO:
                    {
                        if (response.errorCode != 0)
                        {
                            SetCurrentStatus("读取系统信息失败" + "\t" + response.errorText);
                            break;
                        }
                        SetCurrentStatus("读取系统信息成功");

                        // 下面的代码有阅读难度，答复数据单独处理。


                        short[] data = new short[DigiTHDataModel.MBR_D_MODINFO_NUM + 1];
                        // Copies every reply word into data in order. The array is sized from
                        // DigiTHDataModel.
                        IList<DataUnion> dataUnionArray = response.data;
                        for (int i = 0; i < dataUnionArray.Count; i++)
                        {
                            DataUnion du = dataUnionArray[i];
                            data[i] = du.SHORT16_0;
                        }

                        // Unpacks the packed words. For example, 783 splits into month 3 and day
                        // 15 (783 = 3*256+15), and 3614 becomes 14:30. Numbers are not
                        // zero-padded, so 9:05 prints as 9:5, which SetModInfo parses back
                        // unchanged.
                        str = string.Format("{0}-{1}-{2}", data[0], data[1] / 256, data[1] % 256);
                        textBoxDeviceManuDate.Text = str;

                        str = string.Format("{0}:{1}", data[2] / 256, data[2] % 256);
                        textBoxDeviceManuTime.Text = str;

                        // Cast to ushort so serial numbers above 32767 print as positive. For
                        // example, a raw short of -1 prints as 65535.
                        str = ((ushort)data[3]).ToString();
                        textBoxDeviceSerNo.Text = str;

                    }
                    break;
                #endregion get_modinfo

                #region set_modinfo
                case ENUM_COMMAND_DigiTH.SET_MODINFO:
                    {
                        if (response.errorCode != 0)
                        {
                            str = "设置系统信息失败" + "\t" + response.errorText;
                            MessageBox.Show(str);
                            SetCurrentStatus(str);
                        }
                        else
                        {
                            str = "设置系统信息成功" + "\t" + response.errorText;
                            MessageBox.Show(str);
                            SetCurrentStatus(str);
                        }
                        // Reads the info back after any outcome, so the text boxes show the stored
                        // values.
                        GetModInfo();
                    }
                    break;
                #endregion set_modinfo

                #region get_usart
                case ENUM_COMMAND_DigiTH.GET_USART:
                    {
                        if (response.errorCode != 0)
                        {
                            SetCurrentStatus("读取通信配置失败" + "\t" + response.errorText);
                            break;
                        }

                        SetCurrentStatus("读取通信配置成功");

                        //下面的代码有阅读难度，答复数据单独处理。


                        {
                            // The words arrive in the order address, baud rate, protocol, parity,
                            // data bits, stop bits, response delay, output interval.
                            // buttonSetUsart_Click sends them in this same order, so the two lists
                            // must change together.
                            short[] data = new short[DigiTHDataModel.MBR_USART_NUM + 1];
                            IList<DataUnion> dataUnionArray = response.data;
                            for (int i = 0; i < dataUnionArray.Count; i++)
                            {
                                DataUnion du = dataUnionArray[i];
                                data[i] = du.SHORT16_0;
                            }

                            textBoxUsartAddress.Text = data[0].ToString();

                            // Each combo selection uses the word cast to int, matching the ints
                            // the set handler unboxes.
                            comboBoxUsartBaudrate.SelectedValue = (int)data[1];

                            comboBoxUsartProtocol.SelectedValue = (int)data[2];

                            comboBoxUsartParity.SelectedValue = (int)data[3];

                            comboBoxUsartDataBits.SelectedValue = (int)data[4];

                            comboBoxUsartStopBits.SelectedValue = (int)data[5];

                            // The two hidden text boxes still receive their words here, and the
                            // set handler parses them back. A set attempted before any successful
                            // read therefore fails as an input error on their empty text.
                            textBoxUsartResponseDelay.Text = data[6].ToString();
                            textBoxUsartActiveOutputInterval.Text = data[7].ToString();
                        }
                    }
                    break;
                #endregion get_usart

                #region set_usart
                case ENUM_COMMAND_DigiTH.SET_USART:
                    {
                        if (response.errorCode != 0)
                        {
                            str = "设置串口通信参数失败" + "\t" + response.errorText;
                            MessageBox.Show(str);
                            SetCurrentStatus(str);
                        }
                        else
                        {
                            str = "设置串口通信参数成功" + "\t" + response.errorText;
                            MessageBox.Show(str);
                            SetCurrentStatus(str);
                        }

                        GetUsart();
                    }
                    break;
                #endregion set_usart

                #region get_nudDacCalib
                case ENUM_COMMAND_DigiTH.GET_DACCALIB:
                    {
                        if (response.errorCode != 0)
                        {
                            SetCurrentStatus("读取输出校准数据失败" + "\t" + response.errorText);
                            break;
                        }
                        SetCurrentStatus("读取输出校准数据成功" + "\t" + response.errorText);

                        // Writes reply item i into arrayNudDacCalib[i], so the reply order must
                        // match that array. Each value must lie within the boxes' 0 to 4095 range.
                        // Assigning a Value that differs from the current one raises that box's
                        // ValueChanged handler, which queues SET_DACCALIB with the same value.
                        IList<DataUnion> dataUnionArray = response.data;
                        for (int i = 0; i < dataUnionArray.Count; i++)
                        {
                            DataUnion du = dataUnionArray[i];
                            arrayNudDacCalib[i].Value = du.USHORT16_0;
                        }
                    }
                    break;
                #endregion get_nudDacCalib

                #region set_nudDacCalib
                case ENUM_COMMAND_DigiTH.SET_DACCALIB:
                    {
                        // Only a failure shows a message box; success updates the status line
                        // alone. Each spin-box step sends one of these requests, so a message box
                        // on success would appear once per step.
                        if (response.errorCode != 0)
                        {
                            str = "设置输出校准数据失败" + "\t" + response.errorText;
                            MessageBox.Show(str);
                            SetCurrentStatus(str);
                        }
                        else
                        {
                            str = "设置输出校准数据成功" + "\t" + response.errorText;
                            SetCurrentStatus(str);
                        }

                        // 刷新界面
                        GetDacCalib();
                    }
                    break;
                #endregion set_nudDacCalib

                #region get_dacmode
                // The reply is one word holding the current output mode.
                case ENUM_COMMAND_DigiTH.GET_DACMODE:
                    {
                        if (response.errorCode != 0)
                        {
                            SetCurrentStatus("读取DAC输出模式失败" + "\t" + response.errorText);
                            break;
                        }
                        SetCurrentStatus("读取DAC输出模式成功" + "\t" + response.errorText);

                        //下面的代码有阅读难度，答复数据单独处理。


                        IList<DataUnion> dataUnionArray = response.data;
                        ushort data = dataUnionArray[0].USHORT16_0;

                        // Highlights exactly one of the three mode buttons. Any value other than
                        // the MAX or MIN constant counts as normal.
                        if (data == DigiTHDataModel.CONST_DACMODE_MAX)
                        {
                            buttonDacModeMax.BackColor = Color.Green;
                            buttonDacModeMin.BackColor = Color.Gray;
                            buttonDacModeNormal.BackColor = Color.Gray;
                        }
                        else if (data == DigiTHDataModel.CONST_DACMODE_MIN)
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
                #endregion get_dacmode

                #region set_dacmode
                case ENUM_COMMAND_DigiTH.SET_DACMODE:
                    {
                        // As with the calibration write, only a failure shows a message box. The
                        // mode is read back either way, so the button colours follow the device.
                        if (response.errorCode != 0)
                        {
                            str = "设置DAC输出模式失败" + "\t" + response.errorText;
                            MessageBox.Show(str);
                            SetCurrentStatus(str);
                        }
                        else
                        {
                            str = "设置DAC输出模式成功" + "\t" + response.errorText;
                            SetCurrentStatus(str);
                        }


                        // 刷新界面
                        GetDacMode();
                    }
                    break;
                #endregion set_dacmode

                #region get_aqparamtype
                // One reply carries both analog outputs: word 0 for output 1's combo and word 1
                // for output 2's. That is why both read buttons send the same request.
                case ENUM_COMMAND_DigiTH.GET_AQPARAMTYPE:
                    {
                        if (response.errorCode != 0)
                        {
                            SetCurrentStatus("读取模拟输出配置失败" + "\t" + response.errorText);
                            break;
                        }
                        SetCurrentStatus("读取模拟输出配置成功" + "\t" + response.errorText);

                        ushort data;
                        data = response.data[0].USHORT16_0;
                        comboBoxAQParamType0.SelectedValue = (int)data;

                        data = response.data[1].USHORT16_0;
                        comboBoxAQParamType1.SelectedValue = (int)data;

                    }
                    break;
                #endregion get_aqparamtype

                #region set_aqparamtype
                case ENUM_COMMAND_DigiTH.SET_AQPARAMTYPE:
                    {
                        if (response.errorCode != 0)
                        {
                            str = "设置模拟输出配置失败" + "\t" + response.errorText;
                            MessageBox.Show(str);
                            SetCurrentStatus(str);
                        }
                        else
                        {
                            str = "设置模拟输出配置成功" + "\t" + response.errorText;
                            MessageBox.Show(str);
                            SetCurrentStatus(str);
                        }


                        // 刷新界面
                        GetAQParamType();
                    }
                    break;
                #endregion set_aqparamtype
            }

            #endregion
        }

        /// <summary>
        /// Builds the read-only summary line. Each of the five loops scans a Constant list for the
        /// entry whose value equals the stored setting and breaks there, leaving item on that entry
        /// so its display name can be used.
        /// </summary>
        private void setCommParams()
        {
            // 设置通信参数
            byte address = (byte)deviceCommParams.modbusAddress;
            string port = deviceCommParams.commPort;
            DataItem item = null;
            int j;
            for (j = 0; j < Constant.commBaudrate.Count; j++)
            {
                item = (DataItem)Constant.commBaudrate[j];
                if (item.value == deviceCommParams.commBaudrate)
                {
                    break;
                }
            }
            string paramBaudRate = item.name;

            for (j = 0; j < Constant.commProtocol.Count; j++)
            {
                item = (DataItem)Constant.commProtocol[j];
                if (item.value == deviceCommParams.commProtocol)
                {
                    break;
                }
            }
            string paramProtocol = item.name;

            for (j = 0; j < Constant.commDatabits.Count; j++)
            {
                item = (DataItem)Constant.commDatabits[j];
                if (item.value == deviceCommParams.commDatabits)
                {
                    break;
                }
            }
            string paramDataBits = item.name;

            for (j = 0; j < Constant.commParity.Count; j++)
            {
                item = (DataItem)Constant.commParity[j];
                // Parity and stop bits are cast to int for the comparison with the list's values.
                if (item.value == (int)deviceCommParams.commParity)
                {
                    break;
                }
            }
            string paramParity = item.name;

            for (j = 0; j < Constant.commStopbits.Count; j++)
            {
                item = (DataItem)Constant.commStopbits[j];
                if (item.value == (int)deviceCommParams.commStopbits)
                {
                    break;
                }
            }
            string paramStopBits = item.name;

            // Shows the address and protocol name, then port, baud rate, data bits, parity and
            // stop bits separated by commas.
            string strCommParams = String.Format("设备地址:{0} 协议:{1} {2},{3},{4}数据位,{5},{6}停止位", address,
                                              paramProtocol,
                                              port, paramBaudRate, paramDataBits, paramParity, paramStopBits);

            textBoxCommParams.Text = strCommParams;
        }

        private void buttonGetDeviceInfo_Click(object sender, EventArgs e)
        {
            // Like most buttons here, this refuses with a message box when no session runs,
            // because the Get helpers use commService without checking it.
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetDeviceInfo();
        }

        /// <summary>
        /// Queues a name-and-version read. Its reply is decoded in Message under
        /// GET_DEVICE_NAMEVERSION and fills textBoxDeviceInfo.
        /// </summary>
        private void GetDeviceInfo()
        {
            CommRequest request = new CommRequest();
            request.command = (byte)ENUM_COMMAND_DigiTH.GET_DEVICE_NAMEVERSION;
            commService.AddUserRequest(request);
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

        /// <summary>
        /// Queues the manufacturing-info read. Its reply fills the date, time and serial text
        /// boxes.
        /// </summary>
        private void GetModInfo()
        {
            CommRequest request = new CommRequest();
            request.command = (byte)ENUM_COMMAND_DigiTH.GET_MODINFO;
            commService.AddUserRequest(request);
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

        /// <summary>
        /// Queues the serial-settings read. Its reply fills the address box, the five combos and
        /// the two hidden boxes.
        /// </summary>
        private void GetUsart()
        {
            CommRequest request = new CommRequest();
            request.command = (byte)ENUM_COMMAND_DigiTH.GET_USART;
            commService.AddUserRequest(request);
        }

        private void GetUsartAddressSwitch()
        {
            CommRequest request = new CommRequest();
            request.command = (byte)ENUM_COMMAND_DigiTH.GET_USARTADDRESSSWITCH;
            commService.AddCommonRequest(request);
        }

        /// <summary>
        /// Builds one SET_USART request word by word and queues it only after every field has
        /// passed its check. Any early return drops the half-built request unsent.
        /// </summary>
        private void buttonSetUsart_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (byte)ENUM_COMMAND_DigiTH.SET_USART;
            IList<DataUnion> dataArray = request.data;

            ushort val;
            try
            {
                // UInt16.Parse rejects empty text, non-digits, negative numbers and values above
                // 65535. All of these are reported as input errors.
                val = UInt16.Parse(textBoxUsartAddress.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = val;
            dataArray.Add(du);

            // A combo box with no selection has a null SelectedValue and is an input error.
            if (comboBoxUsartBaudrate.SelectedValue == null || comboBoxUsartProtocol.SelectedValue == null
                || comboBoxUsartParity.SelectedValue == null || comboBoxUsartDataBits.SelectedValue == null
                || comboBoxUsartStopBits.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            // The (int) unboxing expects the bound Value to be an int. The words are added in the
            // GET_USART reply order: baud rate, protocol, parity, data bits, stop bits.
            val = (ushort)((int)comboBoxUsartBaudrate.SelectedValue);
            du = new DataUnion();
            du.USHORT16_0 = val;
            dataArray.Add(du);

            val = (ushort)((int)comboBoxUsartProtocol.SelectedValue);
            du = new DataUnion();
            du.USHORT16_0 = val;
            dataArray.Add(du);

            val = (ushort)((int)comboBoxUsartParity.SelectedValue);
            du = new DataUnion();
            du.USHORT16_0 = val;
            dataArray.Add(du);

            val = (ushort)((int)comboBoxUsartDataBits.SelectedValue);
            du = new DataUnion();
            du.USHORT16_0 = val;
            dataArray.Add(du);

            val = (ushort)((int)comboBoxUsartStopBits.SelectedValue);
            du = new DataUnion();
            du.USHORT16_0 = val;
            dataArray.Add(du);

            //延时响应
            try
            {
                // Both hidden fields accept 0 to 250. For example, 251 is refused with a range
                // message, while a negative or non-numeric entry fails the parse instead.
                val = UInt16.Parse(textBoxUsartResponseDelay.Text.Trim());
                if (val > 250)
                {
                    MessageBox.Show("延时响应范围应在0-250之间");
                    return;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            du = new DataUnion();
            du.USHORT16_0 = val;
            dataArray.Add(du);

            //主动输出时间间隔
            try
            {
                val = UInt16.Parse(textBoxUsartActiveOutputInterval.Text.Trim());
                if (val > 250)
                {
                    MessageBox.Show("主动输出时间价格范围应在0-250之间");
                    return;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            du = new DataUnion();
            du.USHORT16_0 = val;
            dataArray.Add(du);


            // Queued without waiting. The SET_USART reply case reports the result and reads the
            // settings back.
            commService.AddUserRequest(request);

        }

        private void buttonFillModInfo_Click(object sender, EventArgs e)
        {
            FillModInfo();
        }

        /// <summary>
        /// Stamps the current local date and time and proposes the next serial number. Empty text
        /// starts from 1068 and ends as 1069, and "1500" becomes 1501. Text that does not parse as
        /// a ushort is reset to 1068 without adding one.
        /// </summary>
        private void FillModInfo()
        {
            DateTime now = System.DateTime.Now;
            // Written unpadded as year-month-day and hour:minute, which are the forms SetModInfo
            // splits on '-' and ':'.
            textBoxDeviceManuDate.Text = string.Format("{0}-{1}-{2}", now.Year, now.Month, now.Day);
            textBoxDeviceManuTime.Text = string.Format("{0}:{1}", now.Hour, now.Minute);

            string str = textBoxDeviceSerNo.Text.Trim();
            if (str.Equals(""))
                str = textBoxDeviceSerNo.Text = "1068";

            ushort ser;
            try
            {
                ser = UInt16.Parse(str);

                // Held in a ushort, so 65535 wraps to 0.
                ser += 1;
                textBoxDeviceSerNo.Text = ser.ToString();

            }
            catch (Exception)
            {
                str = textBoxDeviceSerNo.Text = "1068";
            }
        }

        private void buttonSetModInfo_Click(object sender, EventArgs e)
        {
            SetModInfo();
        }

        /// <summary>
        /// Expects the date as y-m-d and the time as h:m. Malformed text is reported as an input
        /// error and nothing is sent.
        /// </summary>
        private void SetModInfo()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            // Four words are sent: year, packed month and day, packed hour and minute, and the
            // serial number. This is the layout the GET_MODINFO case unpacks.
            CommRequest request = new CommRequest();
            request.command = (byte)ENUM_COMMAND_DigiTH.SET_MODINFO;
            IList<DataUnion> dataArray = request.data;

            ushort year, month, day, hour, minute, serialNo;
            try
            {
            //生产日期
            string strDate = textBoxDeviceManuDate.Text.Trim();
            // A date with fewer than three parts makes str[2] throw IndexOutOfRangeException,
            // which the catch reports as an input error just like a parse failure. Parts after the
            // third are ignored. The time works the same way with two parts.
            string[] str = strDate.Split(new char[] { '-' });
            year = UInt16.Parse(str[0]);
            month = UInt16.Parse(str[1]);
            day = UInt16.Parse(str[2]);
            //生产时间
            string strTime = textBoxDeviceManuTime.Text.Trim();
            str = strTime.Split(new char[] { ':' });
            hour = UInt16.Parse(str[0]);
            minute = UInt16.Parse(str[1]);

            //序列号
            serialNo = UInt16.Parse(textBoxDeviceSerNo.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("输入错误!");
                return;
            }

            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = year;
            dataArray.Add(du);

            du = new DataUnion();
            // Packs two values into one word, high byte first. For example, month 12 and day 31
            // give 12*256+31 = 3103.
            du.USHORT16_0 = (ushort)(month * 256 + day);
            dataArray.Add(du);

            du = new DataUnion();
            du.USHORT16_0 = (ushort)(hour * 256 + minute);
            dataArray.Add(du);

            du = new DataUnion();
            du.USHORT16_0 = serialNo;
            dataArray.Add(du);

            commService.AddUserRequest(request);

        }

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
        /// Asks the service to stop, waits half a second, then resets the buttons and clears the
        /// held parameters, so the next start shows the settings dialog. Finally it drops
        /// commService, so IsRunning becomes false.
        /// </summary>
        public void Stop()
        {
            if (commService != null)
            {
                commService.RequestStop();
            }


            // Blocks the UI thread for 500 ms between the stop request and clearing commService.
            System.Threading.Thread.Sleep(500);

            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;

            deviceCommParams = null;

            progressBar.Style = ProgressBarStyle.Blocks;
            commService = null;
        }

        /// <summary>
        /// True whenever commService is set, from a start until Stop. It does not look at the
        /// worker thread.
        /// </summary>
        public Boolean IsRunning()
        {
            if (commService != null)
            {
                return true;
            }
            return false;
        }
        #endregion common

        #region MSV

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

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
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
        /// Queues the measured-value read through AddCommonRequest. The other reads here use
        /// AddUserRequest.
        /// </summary>
        private void GetMSV()
        {
            CommRequest request = new CommRequest();
            request.command = (byte)ENUM_COMMAND_DigiTH.GET_MEASVALUE;
            commService.AddCommonRequest(request);
        }
        #endregion

        /// <summary>
        /// Queues the same four reads as a fresh start.
        /// </summary>
        private void buttonRefreshAllParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            RefreshDeviceParams();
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

        private void GetSensorType()
        {
            CommRequest request = new CommRequest();
            request.command = (byte)ENUM_COMMAND_DigiTH.GET_SENSORTYPE;
            commService.AddUserRequest(request);
        }

        private void buttonSetSensorType_Click(object sender, EventArgs e)
        {
            SetSensorType();
        }

        /// <summary>
        /// Sends the selected sensor type as one word, and refuses a cleared combo. The reply case
        /// shows the outcome and reads the type back.
        /// </summary>
        private void SetSensorType()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (byte)ENUM_COMMAND_DigiTH.SET_SENSORTYPE;
            IList<DataUnion> dataArray = request.data;

            DataUnion du;
            //传感器类型
            if (comboBoxSensorType.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            du = new DataUnion();

            du.USHORT16_0 = (ushort)((int)comboBoxSensorType.SelectedValue);
            dataArray.Add(du);

            commService.AddUserRequest(request);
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
            CommRequest request = new CommRequest();
            request.command = (byte)ENUM_COMMAND_DigiTH.GET_OUTPUTTYPE;
            commService.AddUserRequest(request);
        }

        private void buttonSetOutputType_Click(object sender, EventArgs e)
        {
            SetOutputType();
        }

        /// <summary>
        /// Same shape as SetSensorType. Its read-back also switches which calibration boxes are
        /// editable.
        /// </summary>
        private void SetOutputType()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (byte)ENUM_COMMAND_DigiTH.SET_OUTPUTTYPE;
            IList<DataUnion> dataArray = request.data;

            DataUnion du;
            //输出类型
            if (comboBoxOutputType.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            du = new DataUnion();

            du.USHORT16_0 = (ushort)((int)comboBoxOutputType.SelectedValue);
            dataArray.Add(du);

            commService.AddUserRequest(request);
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
            CommRequest request = new CommRequest();
            request.command = (byte)ENUM_COMMAND_DigiTH.GET_MSUPPERRANGE;
            commService.AddUserRequest(request);
        }

        private void buttonSetMSUpperRange_Click(object sender, EventArgs e)
        {
            SetMSUpperRange();
        }

        /// <summary>
        /// Sends the selected range value as one word. The reply case reports the outcome and reads
        /// it back.
        /// </summary>
        private void SetMSUpperRange()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (byte)ENUM_COMMAND_DigiTH.SET_MSUPPERRANGE;
            IList<DataUnion> dataArray = request.data;

            DataUnion du;
            //MSUpperRange
            if (comboBoxMSUpperRange.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            du = new DataUnion();

            du.USHORT16_0 = (ushort)((int)comboBoxMSUpperRange.SelectedValue);
            dataArray.Add(du);

            commService.AddUserRequest(request);
        }

        /// <summary>
        /// Queues three separate writes in this order. Each write checks its own combo, so a
        /// missing choice skips only that write, after its message box, and the others still go
        /// out. Each reply then triggers its own read-back.
        /// </summary>
        private void buttonSetAll1_Click(object sender, EventArgs e)
        {
            SetSensorType();
            SetOutputType();
            SetMSUpperRange();
        }

        private void UCDigiTH_KeyDown(object sender, KeyEventArgs e)
        {
        }

        #region  DAC-calibration


        /// <summary>
        /// Every change to this box, whether typed, stepped or made by a GET_DACCALIB reply,
        /// immediately sends the new value to its register. The seven handlers below do the same
        /// for their own boxes and registers.
        /// </summary>
        private void nudVLOT_ValueChanged(object sender, EventArgs e)
        {
            ushort val = (ushort)nudVLOT.Value;
            SetDacCalib(DigiTHDataModel.MBR_DACCALIBIDX_VLOT, val);
        }

        private void nudVHIT_ValueChanged(object sender, EventArgs e)
        {
            ushort val = (ushort)nudVHIT.Value;
            SetDacCalib(DigiTHDataModel.MBR_DACCALIBIDX_VHIT, val);
        }

        private void nudVLOM_ValueChanged(object sender, EventArgs e)
        {
            ushort val = (ushort)nudVLOM.Value;
            SetDacCalib(DigiTHDataModel.MBR_DACCALIBIDX_VLOM, val);
        }

        private void nudVHIM_ValueChanged(object sender, EventArgs e)
        {
            ushort val = (ushort)nudVHIM.Value;
            SetDacCalib(DigiTHDataModel.MBR_DACCALIBIDX_VHIM, val);
        }

        private void nudILOT_ValueChanged(object sender, EventArgs e)
        {
            ushort val = (ushort)nudILOT.Value;
            SetDacCalib(DigiTHDataModel.MBR_DACCALIBIDX_ILOT, val);
        }

        private void nudIHIT_ValueChanged(object sender, EventArgs e)
        {
            ushort val = (ushort)nudIHIT.Value;
            SetDacCalib(DigiTHDataModel.MBR_DACCALIBIDX_IHIT, val);
        }

        private void nudILOM_ValueChanged(object sender, EventArgs e)
        {
            ushort val = (ushort)nudILOM.Value;
            SetDacCalib(DigiTHDataModel.MBR_DACCALIBIDX_ILOM, val);
        }

        private void nudIHIM_ValueChanged(object sender, EventArgs e)
        {
            ushort val = (ushort)nudIHIM.Value;
            SetDacCalib(DigiTHDataModel.MBR_DACCALIBIDX_IHIM, val);
        }

        /// <summary>
        /// Writes one word to one calibration register, chosen through startReference. The register
        /// index constants come from DigiTHDataModel, one per spin box. The callers' (ushort) casts
        /// keep the value whole because the boxes range from 0 to 4095.
        /// </summary>
        private void SetDacCalib(ushort dacCalibRegister, ushort value)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (byte)ENUM_COMMAND_DigiTH.SET_DACCALIB;
            request.startReference = dacCalibRegister;
            IList<DataUnion> dataArray = request.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = value;
            dataArray.Add(du);

            commService.AddUserRequest(request);
        }

        /// <summary>
        /// Wired to button1's Click in the designer. It reads the whole calibration table.
        /// </summary>
        private void buttonGetDacCalib(Object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetDacCalib();

        }

        /// <summary>
        /// The reply fills all eight boxes through arrayNudDacCalib.
        /// </summary>
        private void GetDacCalib()
        {
            CommRequest request = new CommRequest();
            request.command = (byte)ENUM_COMMAND_DigiTH.GET_DACCALIB;
            commService.AddUserRequest(request);
        }
        #endregion

        #region dac_mode
        /// <summary>
        /// Each mode button sends its own constant. The reply then reads the mode back and
        /// recolours the three buttons.
        /// </summary>
        private void buttonDacModeMax_Click(object sender, EventArgs e)
        {
            SetDacMode(DigiTHDataModel.CONST_DACMODE_MAX);
        }

        private void buttonDacModeMin_Click(object sender, EventArgs e)
        {
            SetDacMode(DigiTHDataModel.CONST_DACMODE_MIN);
        }

        private void buttonDacModeNormal_Click(object sender, EventArgs e)
        {
            SetDacMode(DigiTHDataModel.CONST_DACMODE_NORMAL);
        }

        /// <summary>
        /// Sends the mode as one word, after the usual session check.
        /// </summary>
        private void SetDacMode(ushort dacMode)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (byte)ENUM_COMMAND_DigiTH.SET_DACMODE;
            IList<DataUnion> dataArray = request.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = dacMode;
            dataArray.Add(du);

            commService.AddUserRequest(request);
        }

        private void GetDacMode()
        {
            CommRequest request = new CommRequest();
            request.command = (byte)ENUM_COMMAND_DigiTH.GET_DACMODE;
            commService.AddUserRequest(request);
        }
        #endregion

        /// <summary>
        /// Checks both combos before sending either, so a missing choice sends nothing. The two
        /// writes go out as channel 0, then channel 1.
        /// </summary>
        private void buttonSetAll2_Click(object sender, EventArgs e)
        {
            if (comboBoxAQParamType0.SelectedValue == null || comboBoxAQParamType1.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            int value = (int)comboBoxAQParamType0.SelectedValue;
            SetAQParamType(0, value);
            value = (int)comboBoxAQParamType1.SelectedValue;
            SetAQParamType(1, value);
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
        /// One read returns both channels' types.
        /// </summary>
        private void GetAQParamType()
        {
            CommRequest request = new CommRequest();
            request.command = (byte)ENUM_COMMAND_DigiTH.GET_AQPARAMTYPE;
            commService.AddUserRequest(request);
        }

        /// <summary>
        /// The selection check comes before SetAQParamType's session check. Without a session, an
        /// empty combo therefore reports an input error rather than the no-session message.
        /// </summary>
        private void buttonSetAqParamType0_Click(object sender, EventArgs e)
        {
            if (comboBoxAQParamType0.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            int value = (int)comboBoxAQParamType0.SelectedValue;
            SetAQParamType(0, value);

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
            if (comboBoxAQParamType1.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            int value = (int)comboBoxAQParamType1.SelectedValue;
            SetAQParamType(1, value);
        }

        /// <summary>
        /// chnl picks the output through request.channel, while the type goes in the single data
        /// word. Channel 0 is the output labelled 1 on the buttons, and channel 1 the output
        /// labelled 2.
        /// </summary>
        private void SetAQParamType(int chnl, int value)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (byte)ENUM_COMMAND_DigiTH.SET_AQPARAMTYPE;
            request.channel = chnl;
            IList<DataUnion> dataArray = request.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = (ushort)value;
            dataArray.Add(du);

            commService.AddUserRequest(request);
        }



        private void buttonGetMeas_Click(object sender, EventArgs e)
        {
            
        }

        private void buttonUnlock_Click(object sender, EventArgs e)
        {
            
        }
    }
}
