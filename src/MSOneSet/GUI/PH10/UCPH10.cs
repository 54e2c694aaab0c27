/*
 * Runs a Windows Forms panel that reads and writes a PH10 device's settings through a
 * CommSrvicePH10 that works on its own thread. Each button handler checks that a service exists,
 * builds a CommRequest from a command code and, for writes, a list of 16-bit words, and queues it
 * without waiting for an answer. Replies come back as MessageSend events on the worker thread.
 * They are marshalled to the UI thread and handled by one switch in Message, which fills the
 * controls, colours the status box and, after every write reply, queues a read of the same setting
 * so the screen shows what the device now holds. Starting communication queues an unlock request
 * and a batch of reads, and stopping drops the service and the saved connection parameters. The
 * IsSpinProcessed flag is shared by the DAC spin-box handlers and the DAC replies so that one user
 * edit sends one write.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;
using Com.DrasaRen.MSOneSet.Common;

using System.Collections.Generic;


namespace Com.DrasaRen.MSOneSet.GUI.PH10
{
    public partial class UCPH10 : UserControl, ICommController
    {
        /// <summary>
        /// Has the same signature as Message, so _subthread_MessageSend can wrap Message in it and
        /// hand it to Control.Invoke.
        /// </summary>
        public delegate void MessageHandler(MessageEventArgs e);

        /// <summary>
        /// Null means no connection has been chosen yet, and buttonStartComm_Click then asks for
        /// one in a dialog; Stop sets it back to null. Writing the public field directly skips
        /// setCommParams, so the summary box is not refreshed that way.
        /// </summary>
        public DeviceCommParams deviceCommParams;
        public DeviceCommParams DeviceCommParams
        {
            get { return deviceCommParams; }
            set
            {
                deviceCommParams = value;
                // Rebuilds the read-only summary text from the new parameters straight away, so
                // the object assigned must already be filled in.
                setCommParams();
            }
        }

        #region "[The Sub-threads used to Communicate with Modbus device and GUI.]"

        /// <summary>
        /// Created in buttonStartComm_Click and set to null by Stop. IsRunning only tests this
        /// reference, so it doubles as the running flag. Every Get and Set helper dereferences it,
        /// so they may only run while it is set.
        /// </summary>
        CommSrvicePH10 commService;

        /// <summary>
        /// Gate for the eight DAC spin-box handlers. While it is true, the next ValueChanged sends
        /// one SET_DACCALIB write and clears the flag. A successful SET_DACCALIB reply sets it
        /// again, and so does the end of each successful GET_DACCALIB reply. While it is false,
        /// changes to the boxes send nothing, including the changes made when a reply loads values
        /// into them.
        /// </summary>
        bool IsSpinProcessed=true;
        /// <summary>
        /// The eight DAC calibration spin boxes in register order. The GET_DACCALIB reply assigns
        /// data word i to element i, so the order here decides which box shows which register. It
        /// is built in UCPH10_Load and is null before the control loads.
        /// </summary>
        NumericUpDown[] arrayNudDacCalib;

        #endregion

        public UCPH10()
        {
            InitializeComponent();
        }
        //User click the start button.
        private void buttonStartComm_Click(object sender, EventArgs e)
        {
            // With no saved parameters the user is asked for them. Cancelling the dialog returns
            // before any service or thread is created, and the buttons stay as they are.
            if (deviceCommParams == null)
            {
                FormDeviceCommParams fm = new FormDeviceCommParams();
                if (fm.ShowDialog() == DialogResult.OK)
                {
                    deviceCommParams = fm.deviceCommParams;
                    setCommParams();
                }
                else
                    return;
            }

            // Each start builds a fresh service. The reply handler is attached before the worker
            // thread starts.
            commService = new CommSrvicePH10(deviceCommParams);
            commService.MessageSend += new CommSrvicePH10.MessageEventHandler(_subthread_MessageSend);
            // A Thread created this way is a foreground thread by default, and it runs the
            // service's DoWork loop.
            Thread t = new Thread(commService.DoWork);
            t.Name = "CommServicePH10";
            t.Start();
            // Busy-waits on the UI thread until the worker reports that it is alive. Only then are
            // the unlock request and the reads queued.
            do
            {
            } while (t.IsAlive == false);
            //Debug enable.
            SetDebugEnablePassword();
            // Both the unlock request and these reads are queued before any reply arrives. The
            // unlock reply calls RefreshDeviceParams again, so after each start the same set of
            // reads is queued twice.
            RefreshDeviceParams();

            // The buttons are swapped only after the requests are queued. Stop swaps them back and
            // returns the progress bar to the Blocks style.
            buttonStartComm.Enabled = false;
            buttonStopComm.Enabled = true;
            progressBar.Style = ProgressBarStyle.Marquee;
        }

        /// <summary>
        /// Only queues reads; the results reach the controls later through Message. It covers
        /// device identity, module info, serial settings, the measured values, temperature
        /// compensation and the three PH calibration values. Sensor type, output type, PH range,
        /// DAC calibration and DAC mode are read by their own buttons or after a write. There is no
        /// IsRunning check, so commService must already be set.
        /// </summary>
        private void RefreshDeviceParams()
        {
            GetModInfo();
            GetDeviceInfo();
            GetUsart();

            GetMSV();//实时值

            GetTempCompensateEnable();
            GetCalibPH4();
            GetCalibPH7();
            GetCalibPH10();

        }

        //用户点击停止按钮.
        private void buttonStopComm_Click(object sender, EventArgs e)
        {
            Stop();
        }

        private void UCPH10_Load(object sender, EventArgs e)
        {
            // Each combo is bound to a PH10DataModel list, with Name shown and Value returned as
            // SelectedValue. The Set handlers unbox SelectedValue with (int), so these Value
            // members have to be boxed ints.
            comboBoxUsartProtocol.DataSource = PH10DataModel.commProtocol;
            comboBoxUsartProtocol.DisplayMember = "Name";
            comboBoxUsartProtocol.ValueMember = "Value";


            comboBoxUsartBaudrate.DataSource = PH10DataModel.commBaudrate;
            comboBoxUsartBaudrate.DisplayMember = "Name";
            comboBoxUsartBaudrate.ValueMember = "Value";

            comboBoxUsartDataBits.DataSource = PH10DataModel.commDatabits;
            comboBoxUsartDataBits.DisplayMember = "Name";
            comboBoxUsartDataBits.ValueMember = "Value";
            // After binding, a combo selects its first entry. Setting the index to -1 leaves the
            // combo blank, so a Set with nothing chosen hits that handler's null check. Protocol
            // and baud rate are not reset and start on their first entry.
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

            // This is the stopped state the panel opens in. The factory group is hidden here, the
            // module info fields are disabled, and the fill and set buttons are hidden, so
            // SetModInfo cannot be reached from the screen in this state.
            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            progressBar.Style = ProgressBarStyle.Blocks;
            groupBoxFactoryConfig.Visible = false;

            textBoxDeviceManuDate.Enabled = false;
            textBoxDeviceManuTime.Enabled = false;
            textBoxDeviceSerNo.Enabled = false;
            buttonFillModInfo.Visible = false;
            buttonSetModInfo.Visible = false;

            // All eight boxes start disabled. The GET_OUTPUTTYPE reply later enables the one pair
            // that matches the output type.
            arrayNudDacCalib = new NumericUpDown[] { nudVLOT, nudVHIT, nudVLOM, nudVHIM, nudILOT,nudIHIT,nudILOM, nudIHIM };
            for(int i1=0;i1<arrayNudDacCalib.Length;i1++)
            {
                arrayNudDacCalib[i1].Enabled = false;
            }
        }

        //The event handler to receiving the message wrote by sub-thread.
        private void _subthread_MessageSend(object sender, MessageEventArgs e)
        {
            // Raised on the worker thread. Control.Invoke runs Message on the UI thread and blocks
            // the worker until it returns. Any exception thrown inside Message comes back out of
            // Invoke, and the empty catch drops it. Invoke failing because the control's handle is
            // gone is dropped the same way, so such replies leave no trace on screen.
            try
            {
                MessageHandler d = new MessageHandler(this.Message); //Build a delegate.
                this.Invoke(d, new object[] { e });//Invoke delegate. Call the GUI message list update method to show the message.
            }
            catch (Exception)
            {
            }
        }

        private void SetCurrentStatus(string message)
        {
            // Prefixes the text with the current time in the culture's default DateTime format.
            // The background colour is set separately in Message.
            textBoxCurrentStatus.Text = (System.DateTime.Now) + ": " + message;
        }

        //The Sub-thread message handler
        public void Message(MessageEventArgs e)
        {
            // Runs on the UI thread for every reply. The raw command code is cast to the enum, and
            // codes with no case below only change the status colour. The colour is set first from
            // errorCode, before any case runs.
            CommResponse response = e.commRespose;
            ENUM_COMMAND_PH10 enumCommandCode = (ENUM_COMMAND_PH10)response.command;
            
            
            //Current status label will be green if there is no error occured. Otherwise red.
            if (response.errorCode != 0)
            {
                textBoxCurrentStatus.BackColor = System.Drawing.Color.Red;
            }
            else
            {
                textBoxCurrentStatus.BackColor = System.Drawing.Color.LightGreen;
            }

            //Process the reply under the context information.
            switch (enumCommandCode)
            {
                case ENUM_COMMAND_PH10.GET_MEASVALUE:
                    if (response.errorCode != 0)
                    {
                        this.SetCurrentStatus("读取测量值失败" + "\t" + response.errorText);
                        break;
                    }
                    else
                    {
                        // Temperature and PH arrive as signed hundredths: 2534 shows as 25.34 and
                        // -150 as -1.5. The third word is shown raw in textBoxPHRawAD, the same
                        // box the GET_FACTORYRAWAD reply writes, and it is shown signed. The reply
                        // must hold at least three words.
                        short tempMSV = response.data[0].SHORT16_0;
                        textBoxMSVTemp.Text = ((float)tempMSV/100d).ToString();
                        tempMSV = response.data[1].SHORT16_0;
                        textBoxMSVSM.Text = ((float)tempMSV/100d).ToString();
                        tempMSV = response.data[2].SHORT16_0;
                        textBoxPHRawAD.Text = tempMSV.ToString();
                        this.SetCurrentStatus("读取测量值成功" + "\t" + response.errorText);
                    }

                    break;

                case ENUM_COMMAND_PH10.GET_TEMPCOMPENSATE:
                    if (response.errorCode != 0)
                    {
                        this.SetCurrentStatus("读取配置参数失败" + "\t" + response.errorText);
                        break;
                    }
                    else
                    {
                        // Selects the combo entry whose Value equals the device word, cast to int
                        // to match the boxed ints in the bound list.
                        uint uintTempTempCompensate = (uint)response.data[0].USHORT16_0;
                        comboBoxTempCompensate.SelectedValue =(int) uintTempTempCompensate;
                        this.SetCurrentStatus("读取配置参数成功" + "\t" + response.errorText);
                    }
                    break;

                case ENUM_COMMAND_PH10.SET_TEMPCOMPENSATE:
                    if (response.errorCode != 0)
                    {
                        string text = "设置配置参数失败" + "\t" + response.errorText;
                        MessageBox.Show(text);
                        this.SetCurrentStatus(text);
                    }
                    else
                    {
                        string text = "设置配置参数成功" + "\t" + response.errorText;
                        MessageBox.Show(text);
                        this.SetCurrentStatus(text);
                    }
                    // The setting is read back whether the write succeeded or failed, so the combo
                    // ends up showing the device's value. Each SET case below ends the same way
                    // with a read of its own setting.
                    GetTempCompensateEnable();
                    break;

                case ENUM_COMMAND_PH10.GET_DEVICE_NAMEVERSION:
                    if (response.errorCode != 0)
                    {
                        this.SetCurrentStatus("读取硬件版本信息失败" + "\t" + response.errorText);
                        break;
                    }
                    else
                    {
                        this.SetCurrentStatus("读取硬件版本信息成功");
                        // Each word is copied as a signed short into an array sized by
                        // MBR_DEVICE_NAMEVERSION_NUM. Words 0 and 1 identify the product, and
                        // words 2 and 3 are two versions.
                        short[] firmwareversion = new short[PH10DataModel.MBR_DEVICE_NAMEVERSION_NUM];
                        IList<DataUnion> result = response.data;
                        for (int i1 = 0; i1 < result.Count; i1++)
                        {
                            DataUnion du = result[i1];
                            firmwareversion[i1] = du.SHORT16_0;
                        }
                        short productSeries = firmwareversion[0];
                        short productNumber = firmwareversion[1];
                        short v = firmwareversion[2];
                        short w = firmwareversion[3];
                        string text = "";
                        // The text names the device only when both the series and the number match
                        // the PH10 constants. Any other pair gets the unrecognised-device label,
                        // and the version numbers follow in both cases.
                        if (productSeries == PH10DataModel.MODULEINFO_PRODUCT_SERIES)
                        {
                            switch ((ushort)productNumber)
                            {
                                case PH10DataModel.MODULEINFO_PRODUCT_NUMBER:
                                    text = Constant.CONST_DEVICE_PH10;
                                    break;
                                default:
                                    text = "不可识别的设备";
                                    break;
                            }

                        }
                        else
                        {
                            text = "不可识别的设备";
                        }
                        text += " ";
                        text += "Ver";
                        // Each version word is split into a high byte and a low byte around a dot,
                        // so 258 shows as "1.2".
                        text += String.Format("{0}.{1}", firmwareversion[2] / 256, firmwareversion[2] % 256);
                        text += " ";
                        text += String.Format("{0}.{1}", firmwareversion[3] / 256, firmwareversion[3] % 256);
                        // Raises every DAC spin box from the designer's limit of 1023 to 4095,
                        // with a step of 4. This happens only on a successful device info reply,
                        // which is why RefreshDeviceParams queues the device info read.
                        for (int i1 = 0; i1 < arrayNudDacCalib.Length; i1++)
                        {
                            NumericUpDown nud = arrayNudDacCalib[i1];
                            nud.Maximum = 4095;
                            nud.Increment = 4;
                        }
                        textBoxDeviceInfo.Text = text;
                        break;
                    }
                    
                case ENUM_COMMAND_PH10.GET_MODINFO:
                    if (response.errorCode != 0)
                    {
                        this.SetCurrentStatus("读取系统信息失败" + "\t" + response.errorText);
                        break;
                    }
                    else
                    {
                        this.SetCurrentStatus("读取系统信息成功");
                        // The array has one slot more than MBR_D_MODINFO_NUM. Word 0 is printed as
                        // is. Words 1 and 2 each hold two values packed as high*256+low, the same
                        // packing SetModInfo uses, so 3614 in word 2 shows as "14:30". The parts
                        // are printed without zero padding.
                        short[] moduleinfo = new short[PH10DataModel.MBR_D_MODINFO_NUM+1];
                        IList<DataUnion> result = response.data;
                        for (int i1 = 0; i1 < result.Count; i1++)
                        {
                            DataUnion du = result[i1];
                            moduleinfo[i1] = du.SHORT16_0;
                        }
                        string text;
                        text = String.Format("{0}-{1}-{2}", moduleinfo[0], moduleinfo[1] / 256, moduleinfo[1] % 256);
                        textBoxDeviceManuDate.Text = text;
                        text = String.Format("{0}:{1}", moduleinfo[2] / 256, moduleinfo[2] % 256);
                        textBoxDeviceManuTime.Text = text;

                        // The ushort cast restores serials above 32767 that SHORT16_0 read as
                        // negative, so -32768 shows as 32768.
                        ushort serialNo = (ushort)moduleinfo[3];
                        textBoxDeviceSerNo.Text = serialNo.ToString();
                    }
                    
                    break;

                case ENUM_COMMAND_PH10.SET_MODINFO:
                    if (response.errorCode != 0)
                    {
                        string text = "设置系统信息失败" + "\t" + response.errorText;
                        MessageBox.Show(text);
                        this.SetCurrentStatus(text);
                    }
                    else
                    {
                        string text = "设置系统信息成功" + "\t" + response.errorText;
                        MessageBox.Show(text);
                        this.SetCurrentStatus(text);
                    }
                    GetModInfo();
                    break;


                case ENUM_COMMAND_PH10.GET_USART:
                    if (response.errorCode != 0)
                    {
                        this.SetCurrentStatus("读取通信配置失败" + "\t" + response.errorText);
                        break;
                    }
                    else
                    {
                        this.SetCurrentStatus("读取通信配置成功");
                        // The eight words come in a fixed order: address, baud rate, protocol,
                        // parity, data bits, stop bits, response delay and active output interval.
                        // buttonSetUsart_Click sends them in the same order, so a value read here
                        // and written back keeps its position.
                        short[] usart=new short[PH10DataModel.MBR_USART_NUM+1];
                        IList<DataUnion> result = response.data;
                        for (int i1 = 0; i1 < result.Count; i1++)
                        {
                            DataUnion du = result[i1];
                            usart[i1] = du.SHORT16_0;
                        }
                        textBoxUsartAddress.Text = usart[0].ToString();
                        comboBoxUsartBaudrate.SelectedValue = (int)usart[1];
                        comboBoxUsartProtocol.SelectedValue = (int)usart[2];
                        comboBoxUsartParity.SelectedValue = (int)usart[3];
                        comboBoxUsartDataBits.SelectedValue = (int)usart[4];
                        comboBoxUsartStopBits.SelectedValue = (int)usart[5];
                        textBoxUsartResponseDelay.Text = usart[6].ToString();
                        textBoxUsartActiveOutputInterval.Text = usart[7].ToString();
                    }
                    break;

                case ENUM_COMMAND_PH10.SET_USART:
                    if (response.errorCode != 0)
                    {
                        string text = "设置串口通信参数失败" + "\t" + response.errorText;
                        MessageBox.Show(text);
                        this.SetCurrentStatus(text);
                    }
                    else
                    {
                        string text = "设置串口通信参数成功" + "\t" + response.errorText;
                        MessageBox.Show(text);
                        this.SetCurrentStatus(text);
                    }
                    GetUsart();
                    break;

                // Whether the unlock succeeded or failed, the reply queues a full
                // RefreshDeviceParams. No message box is shown for this command.
                case ENUM_COMMAND_PH10.SET_DEBUGENABLE_PASSWORD:
                    if (response.errorCode != 0)
                    {
                        string text = "设置解锁失败" + "\t" + response.errorText;
                        this.SetCurrentStatus(text);
                    }
                    else
                    {
                        string text = "设置解锁成功" + "\t" + response.errorText;
                        this.SetCurrentStatus(text);
                    }
                    RefreshDeviceParams();
                    break;

                case ENUM_COMMAND_PH10.GET_SENSORTYPE:
                    if (response.errorCode != 0)
                    {
                        this.SetCurrentStatus("读取传感器类型失败" + "\t" + response.errorText);
                        break;
                    }
                    else
                    {
                        this.SetCurrentStatus("读取传感器类型成功" + "\t" + response.errorText);
                        ushort uintTempSensorType = (ushort)response.data[0].USHORT16_0;
                        comboBoxSensorType.SelectedValue = (int)uintTempSensorType;

                    }
                    break;

                case ENUM_COMMAND_PH10.SET_SENSORTYPE:
                    if (response.errorCode != 0)
                    {
                        string text = "设置传感器类型失败" + "\t" + response.errorText;
                        MessageBox.Show(text);
                        this.SetCurrentStatus(text);
                    }
                    else
                    {
                        string text = "设置传感器类型成功" + "\t" + response.errorText;
                        MessageBox.Show(text);
                        this.SetCurrentStatus(text);
                    }
                    GetSensorType();
                    break;
                case ENUM_COMMAND_PH10.GET_OUTPUTTYPE:
                    if (response.errorCode != 0)
                    {
                        this.SetCurrentStatus("读取输出类型失败" + "\t" + response.errorText);
                        break;
                    }
                    else
                    {
                        this.SetCurrentStatus("读取输出类型成功" + "\t" + response.errorText);
                        // The output type decides which DAC calibration pair may be edited: the
                        // two voltage types enable VLOM and VHIM, the two current types enable
                        // ILOM and IHIM, and RS485 alone enables none. The VLOT, VHIT, ILOT and
                        // IHIT boxes are disabled in all three branches. Any other value leaves
                        // the enabled states as they were.
                        int uintTempOutputType = (int)response.data[0].USHORT16_0;
                        comboBoxOutputType.SelectedValue = (int)uintTempOutputType;

                        if (uintTempOutputType == PH10DataModel.CONST_OUTPUTTYPE_U || uintTempOutputType== PH10DataModel.CONST_OUTPUTTYPE_U_RS485)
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
                        if (uintTempOutputType == PH10DataModel.CONST_OUTPUTTYPE_I || uintTempOutputType == PH10DataModel.CONST_OUTPUTTYPE_I_RS485)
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
                        if (uintTempOutputType == PH10DataModel.CONST_OUTPUTTYPE_RS485)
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

                case ENUM_COMMAND_PH10.SET_OUTPUTTYPE:
                    if (response.errorCode != 0)
                    {
                        string text = "设置输出类型失败" + "\t" + response.errorText;
                        MessageBox.Show(text);
                        this.SetCurrentStatus(text);
                    }
                    else
                    {
                        string text = "设置输出类型成功" + "\t" + response.errorText;
                        MessageBox.Show(text);
                        this.SetCurrentStatus(text);
                    }
                    GetOutputType();
                    break;
                case ENUM_COMMAND_PH10.GET_PHRANGE:
                    if (response.errorCode != 0)
                    {
                        this.SetCurrentStatus("读取最大含水量失败" + "\t" + response.errorText);
                        break;
                    }
                    else
                    {
                        this.SetCurrentStatus("读取最大含水量成功" + "\t" + response.errorText);
                        // The range code picks the matching entry of the range combo, in the same
                        // way as the sensor type above.
                        ushort uintTempMSUpperRange = (ushort)response.data[0].USHORT16_0;
                        comboBoxMSUpperRange.SelectedValue = (int)uintTempMSUpperRange;

                    }
                    break;

                case ENUM_COMMAND_PH10.SET_PHRANGE:
                    if (response.errorCode != 0)
                    {
                        string text = "设置最大含水量失败" + "\t" + response.errorText;
                        MessageBox.Show(text);
                        this.SetCurrentStatus(text);
                    }
                    else
                    {
                        string text = "设置最大含水量成功" + "\t" + response.errorText;
                        MessageBox.Show(text);
                        this.SetCurrentStatus(text);
                    }
                    GetMSUpperRange();
                    break;

                case ENUM_COMMAND_PH10.GET_FACTORYRAWAD:
                    if (response.errorCode != 0)
                    {
                        this.SetCurrentStatus("读取工厂原始AD失败" + "\t" + response.errorText);
                        break;
                    }
                    else
                    {
                        this.SetCurrentStatus("读取工厂原始AD成功" + "\t" + response.errorText);
                        // Shown as unsigned here, while the third word of GET_MEASVALUE, written
                        // to the same box, is shown signed.
                        ushort usholdtemp = (ushort)response.data[0].USHORT16_0;
                        textBoxPHRawAD.Text = usholdtemp.ToString();
                    }
                    break;

                case ENUM_COMMAND_PH10.GET_ENGCALIBPH4:
                    if (response.errorCode != 0)
                    {
                        this.SetCurrentStatus("读取PH=4失败" + "\t" + response.errorText);
                        break;
                    }
                    // hold is declared in this switch section and reused by the PH7 and PH10
                    // cases, because all switch sections share one scope in C#. The word is read
                    // signed, so 65535 shows as -1. The bounds are inclusive: a value equal to
                    // FACTORY_AD_PH4_LOW or FACTORY_AD_PH4_HIGH stays white, and anything outside
                    // them turns the box yellow.
                    short hold = (short)response.data[0].USHORT16_0;
                    textBoxCalibPH4.Text = hold.ToString();
                    if (hold > PH10DataModel.FACTORY_AD_PH4_HIGH || hold < PH10DataModel.FACTORY_AD_PH4_LOW)
                    {
                        textBoxCalibPH4.BackColor = System.Drawing.Color.Yellow;
                    }
                    else
                    {
                        textBoxCalibPH4.BackColor = System.Drawing.Color.White;
                    }
                    this.SetCurrentStatus("读取PH=4成功" + "\t" + response.errorText);
                    break;

                case ENUM_COMMAND_PH10.SET_ENGCALIBPH4:
                    if (response.errorCode != 0)
                    {
                        String text = "设置PH=4失败" + "\t" + response.errorText;
                        MessageBox.Show(text);
                        this.SetCurrentStatus(text);
                    }
                    else
                    {
                        String text = "设置PH=4成功" + "\t" + response.errorText;
                        MessageBox.Show(text);
                        this.SetCurrentStatus(text);
                    }
                    GetCalibPH4();
                    break;

                case ENUM_COMMAND_PH10.GET_ENGCALIBPH7:
                    if (response.errorCode != 0)
                    {
                        this.SetCurrentStatus("读取PH=7失败" + "\t" + response.errorText);
                        break;
                    }
                    // Same check as PH4, against the PH7 bounds, on the reused hold variable.
                    hold = (short)response.data[0].USHORT16_0;
                    textBoxCalibPH7.Text = hold.ToString();
                    if (hold > PH10DataModel.FACTORY_AD_PH7_HIGH || hold < PH10DataModel.FACTORY_AD_PH7_LOW)
                    {
                        textBoxCalibPH7.BackColor = System.Drawing.Color.Yellow;
                    }
                    else
                    {
                        textBoxCalibPH7.BackColor = System.Drawing.Color.White;
                    }
                    this.SetCurrentStatus("读取PH=7成功" + "\t" + response.errorText);
                    break;

                case ENUM_COMMAND_PH10.SET_ENGCALIBPH7:
                    if (response.errorCode != 0)
                    {
                        String text = "设置PH=7失败" + "\t" + response.errorText;
                        MessageBox.Show(text);
                        this.SetCurrentStatus(text);
                    }
                    else
                    {
                        String text = "设置PH=7成功" + "\t" + response.errorText;
                        MessageBox.Show(text);
                        this.SetCurrentStatus(text);
                    }
                    GetCalibPH7();
                    break;

                case ENUM_COMMAND_PH10.GET_ENGCALIBPH10:
                    if (response.errorCode != 0)
                    {
                        this.SetCurrentStatus("读PH=10失败" + "\t" + response.errorText);
                        break;
                    }
                    // Same check again, against the PH10 bounds.
                    hold = (short)response.data[0].USHORT16_0;
                    textBoxCalibPH10.Text = hold.ToString();
                    if (hold > PH10DataModel.FACTORY_AD_PH10_HIGH || hold < PH10DataModel.FACTORY_AD_PH10_LOW)
                    {
                        textBoxCalibPH10.BackColor = System.Drawing.Color.Yellow;
                    }
                    else
                    {
                        textBoxCalibPH10.BackColor = System.Drawing.Color.White;
                    }
                    this.SetCurrentStatus("读PH=10成功" + "\t" + response.errorText);
                    break;

                case ENUM_COMMAND_PH10.SET_ENGCALIBPH10:
                    if (response.errorCode != 0)
                    {
                        String text = "设置PH=10失败" + "\t" + response.errorText;
                        MessageBox.Show(text);
                        this.SetCurrentStatus(text);
                    }
                    else
                    {
                        string text = "设置PH=10成功" + "\t" + response.errorText;
                        MessageBox.Show(text);
                        this.SetCurrentStatus(text);
                    }
                    GetCalibPH10();
                    break;

                case ENUM_COMMAND_PH10.GET_DACCALIB:
                    if (response.errorCode != 0)
                    {
                        this.SetCurrentStatus("读取输出校准数据失败" + "\t" + response.errorText);
                        break;
                    }
                    int size = PH10DataModel.MBR_DACCALIBIDX_NUM;
                    this.SetCurrentStatus("读取输出校准数据成功" + "\t" + response.errorText);
                    IList<DataUnion> dacCalibData = response.data;
                    IsSpinProcessed = false;
                    for (int i1 = 0; i1 < dacCalibData.Count; i1++)
                     {
                        DataUnion du = dacCalibData[i1];
                         // Assigning a Value above the box's Maximum throws
                         // ArgumentOutOfRangeException. The exception ends up dropped in
                         // _subthread_MessageSend, and the flag is then left cleared. Values above
                         // 1023 therefore need the Maximum raised by the device info reply to have
                         // happened first.
                         arrayNudDacCalib[i1].Value = du.USHORT16_0;
                     }
                    // Re-arms the spin handlers. Setting Value above raises ValueChanged for every
                    // box whose value changed; with the flag cleared first, none of them writes.
                    IsSpinProcessed = true;
                    break;

                case ENUM_COMMAND_PH10.SET_DACCALIB:
                    if (response.errorCode != 0)
                    {
                        string text = "设置输出校准数据失败" + "\t" + response.errorText;
                        MessageBox.Show(text);
                        this.SetCurrentStatus(text);
                    }
                    else
                    {
                        string text = "设置输出校准数据成功" + "\t" + response.errorText;
                        this.SetCurrentStatus(text);
                        // A successful write re-arms the spin handlers at once. After a failed
                        // write the flag stays cleared until the following GET_DACCALIB reply sets
                        // it. Either way the re-read puts the device's value back into the boxes.
                        IsSpinProcessed = true;
                    }
                    GetDacCalib();
                    break;

                case ENUM_COMMAND_PH10.GET_DACMODE:
                    if (response.errorCode != 0)
                    {
                        this.SetCurrentStatus("读取DAC输出模式失败" + "\t" + response.errorText);
                        break;
                    }
                    this.SetCurrentStatus("读取DAC输出模式成功" + "\t" + response.errorText);
                    IList<DataUnion> rslt = response.data;
                    // Only the exact MAX and MIN codes highlight their buttons; any other value,
                    // NORMAL included, highlights the Normal button. GetDacMode is queued only
                    // from the SET_DACMODE reply, so the colours change only after a mode write.
                    ushort dacMode = rslt[0].USHORT16_0;
                    if (dacMode == PH10DataModel.CONST_DACMODE_MAX)
                    {
                        buttonDacModeMax.BackColor = System.Drawing.Color.Green;
                        buttonDacModeMin.BackColor = System.Drawing.Color.Gray;
                        buttonDacModeNormal.BackColor = System.Drawing.Color.Gray;
                    }
                    else if (dacMode == PH10DataModel.CONST_DACMODE_MIN)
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
                    break;

                case ENUM_COMMAND_PH10.SET_DACMODE:
                    if (response.errorCode != 0)
                    {
                        string text = "设置DAC输出模式失败" + "\t" + response.errorText;
                        MessageBox.Show(text);
                        this.SetCurrentStatus(text);
                    }
                    else
                    {
                        string text = "设置DAC输出模式成功" + "\t" + response.errorText;
                        this.SetCurrentStatus(text);
                    }
                    GetDacMode();
                    break;
            }
        }


        /// <summary>
        /// Builds the summary line by searching each Constant list for the entry whose value equals
        /// the saved setting and taking its name. The combos filled in UCPH10_Load use the
        /// PH10DataModel lists instead. Parity and stop bits are enum-typed and are cast to int for
        /// the comparison.
        /// </summary>
        private void setCommParams()
        {

            // The address is shown as a Byte in the summary text.
            Byte deviceAddress = (Byte)deviceCommParams.modbusAddress;
            String comPort = deviceCommParams.commPort;
            DataItem dataItem=null;
            for(int i1=0;i1<Constant.commBaudrate.Count;i1++)
            {
                dataItem = (DataItem)(Constant.commBaudrate[i1]);
                if(dataItem.value== deviceCommParams.commBaudrate)
                    break;
            }
            string baudrate = dataItem.name;
            for(int i1=0;i1<Constant.commProtocol.Count;i1++)
            {
                dataItem = (DataItem)(Constant.commProtocol[i1]);
                if(dataItem.value== deviceCommParams.commProtocol)
                    break;
            }
            string protocol = dataItem.name;
            for(int i1=0;i1<Constant.commDatabits.Count;i1++)
            {
                dataItem = (DataItem)(Constant.commDatabits[i1]);
                if(dataItem.value== deviceCommParams.commDatabits)
                    break;
            }
            string databits = dataItem.name;
            for(int i1=0;i1<Constant.commParity.Count;i1++)
            {
                dataItem = (DataItem)(Constant.commParity[i1]);
                if(dataItem.value== (int)deviceCommParams.commParity)
                    break;
            }
            string parity = dataItem.name;
            for(int i1=0;i1<Constant.commStopbits.Count;i1++)
            {
                dataItem = (DataItem)(Constant.commStopbits[i1]);
                if(dataItem.value== (int)deviceCommParams.commStopbits)
                    break;
            }
            string stopbits = dataItem.name;
            String commParams = String.Format("设备地址:{0} 协议:{1} {2},{3},{4}数据位,{5},{6}停止位",
                deviceAddress, protocol, comPort, baudrate, databits, parity, stopbits);
            textBoxCommParams.Text = commParams;
        }

        private void buttonGetDeviceInfo_Click(object sender, EventArgs e)
        {
            // Every button that reads from the device checks IsRunning first and shows the
            // not-started message instead of touching a null commService. The Get helpers
            // themselves do not check.
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetDeviceInfo();
        }

        private void GetDeviceInfo()
        {
            // A read carries only the command code. Its data list and startReference keep the
            // CommRequest defaults.
            CommRequest req = new CommRequest();
            req.command = (UInt16)ENUM_COMMAND_PH10.GET_DEVICE_NAMEVERSION;
            commService.AddUserRequest(req);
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
            CommRequest req = new CommRequest();
            req.command = (UInt16)ENUM_COMMAND_PH10.GET_MODINFO;
            commService.AddUserRequest(req);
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
            CommRequest req = new CommRequest();
            req.command = (UInt16)ENUM_COMMAND_PH10.GET_USART;
            commService.AddUserRequest(req);
        }

        private void buttonSetUsart_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            // Each field is checked in turn, and the first bad one shows a message and returns
            // with nothing queued. UInt16.Parse rejects empty text, non-digits, negative numbers
            // and anything above 65535.
            CommRequest req = new CommRequest();
            req.command = (UInt16)ENUM_COMMAND_PH10.SET_USART;
            IList<DataUnion> data = req.data;

            ushort val;
            try
            {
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
            data.Add(du);

            // Each of these combos needs a selection. With SelectedIndex -1, SelectedValue is null
            // and a message is shown instead of the unboxing cast.
            if (comboBoxUsartBaudrate.SelectedValue == null || comboBoxUsartProtocol.SelectedValue == null
                || comboBoxUsartParity.SelectedValue == null || comboBoxUsartDataBits.SelectedValue == null
                || comboBoxUsartStopBits.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            // SelectedValue holds a boxed int, so it is unboxed as int before being narrowed to
            // ushort; casting straight to ushort would throw InvalidCastException.
            val = (ushort)(int)comboBoxUsartBaudrate.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = val;
            data.Add(du);

            val = (ushort)(int)comboBoxUsartProtocol.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = val;
            data.Add(du);

            val = (ushort)(int)comboBoxUsartParity.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = val;
            data.Add(du);

            val = (ushort)(int)comboBoxUsartDataBits.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = val;
            data.Add(du);

            val = (ushort)(int)comboBoxUsartStopBits.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = val;
            data.Add(du);

            try
            {
                val = UInt16.Parse(textBoxUsartResponseDelay.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            du = new DataUnion();
            du.USHORT16_0 = val;
            data.Add(du);

            try
            {
                val = UInt16.Parse(textBoxUsartActiveOutputInterval.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            du = new DataUnion();
            du.USHORT16_0 = val;
            data.Add(du);

            // The request holds eight words, in the order the GET_USART reply unpacks them.
            commService.AddUserRequest(req);

        }

        private void buttonFillModInfo_Click(object sender, EventArgs e)
        {
            // Only rewrites local text boxes, so no running check is needed.
            FillModInfo();
        }

        private void FillModInfo()
        {
            //filling textBoxDeviceManuDate/textBoxDeviceManuTime 
            System.DateTime currentTime = new System.DateTime();

            // The fields are written without zero padding, so 9:05 becomes "9:5". SetModInfo
            // splits them on '-' and ':' and parses each part, so it reads this form back.
            currentTime = System.DateTime.Now;
            textBoxDeviceManuDate.Text = String.Format("{0}-{1}-{2}",currentTime.Year, currentTime.Month, currentTime.Day);
            textBoxDeviceManuTime.Text = String.Format("{0}:{1}", currentTime.Hour, currentTime.Minute);

            // An empty serial becomes 1068 and is then incremented to 1069. Text that is not a
            // UInt16 fails Parse, and 65535 fails the checked cast after the increment; both
            // reset the field to 1068 without incrementing.
            string serno = textBoxDeviceSerNo.Text.Trim();
            if(serno.Equals(""))
            {
                serno = textBoxDeviceSerNo.Text="1068";
            }
            int val;
            try
            {
                val = UInt16.Parse(serno);
                val++;
                val = checked((UInt16)val);
                textBoxDeviceSerNo.Text = val.ToString();
            }
            catch (Exception)
            {
                serno = textBoxDeviceSerNo.Text = "1068";
            }
        }

        private void buttonSetModInfo_Click(object sender, EventArgs e)
        {
            // The running check is inside SetModInfo.
            SetModInfo();
        }

        //设置系统信息，日期/时间/序列号
        private void SetModInfo()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest req = new CommRequest();
            req.command = (UInt16)ENUM_COMMAND_PH10.SET_MODINFO;
            IList<DataUnion> data = req.data;
            ushort val1, val2, val3, val4, val5,val6;
            // The date needs three '-' separated parts, the time needs two ':' parts, and the
            // serial must be a UInt16. UInt16.Parse throws on anything else, or a missing part
            // throws on the array index, and neither is caught here.
            string date = textBoxDeviceManuDate.Text.Trim();
            string[] results = date.Split('-');
            val1 = UInt16.Parse(results[0]);
            val2 = UInt16.Parse(results[1]);
            val3 = UInt16.Parse(results[2]);
            string time = textBoxDeviceManuTime.Text.Trim();
            results = time.Split(':');
            val4 = UInt16.Parse(results[0]);
            val5 = UInt16.Parse(results[1]);
            val6 = UInt16.Parse(textBoxDeviceSerNo.Text.Trim());
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = val1;
            data.Add(du);
            du = new DataUnion();
            // Packs the second and third date parts into one word as high*256+low; the time uses
            // the same packing, so 14 and 30 become 3614. The GET_MODINFO reply splits these words
            // back with /256 and %256.
            du.USHORT16_0 = (ushort)(val2 * 256 + val3);
            data.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = (ushort)(val4 * 256 + val5);
            data.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = (ushort)(val6);
            data.Add(du);

            commService.AddUserRequest(req);
        }

        private void buttonGetChnlParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            // Queues the same reads as buttonRefreshAllParams_Click.
            RefreshDeviceParams();
        }

        public void Stop()
        {
            // Asks the service to stop, then blocks the UI thread for 500 ms without joining the
            // worker thread.
            if (commService != null)
            {
                commService.RequestStop();
            }


            Thread.Sleep(500);
            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            // Clearing the parameters makes the next start open the connection dialog again.
            // Clearing commService makes IsRunning false, so the button handlers refuse to queue.
            deviceCommParams = null;
            progressBar.Style = ProgressBarStyle.Blocks;
            commService = null;
        }

        public Boolean IsRunning()
        {
            // True only means a service object exists. It says nothing about whether the port
            // opened or the worker thread is still alive.
            if (commService!=null)
                return true;
            return false;
        }

        //Return the current focused control
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr GetFocus();

        /// <summary>
        /// GetFocus returns the handle of the window that has keyboard focus in the calling
        /// thread's message queue, or zero when none does.
        /// </summary>
        private Control GetFocusedControl()
        {
            Control focusedControl = null;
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
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetMSV();
        }

        /// <summary>
        /// Queued through AddCommonRequest, as GetFactoryRawAD is. The other request helpers in
        /// this class use AddUserRequest.
        /// </summary>
        private void GetMSV()
        {
            CommRequest req = new CommRequest();
            req.command = (UInt16)ENUM_COMMAND_PH10.GET_MEASVALUE;
            commService.AddCommonRequest(req);
        }

        private void GetFactoryRawAD()
        {
            CommRequest req = new CommRequest();
            req.command = (UInt16)ENUM_COMMAND_PH10.GET_FACTORYRAWAD;
            commService.AddCommonRequest(req);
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
        /// Sends the two PH10DataModel password words in order. The reply handler then queues a
        /// full refresh. There is no running check, so callers check first or, as in start, have
        /// just created the service.
        /// </summary>
        private void SetDebugEnablePassword()
        {
            CommRequest req = new CommRequest();
            req.command = (UInt16)ENUM_COMMAND_PH10.SET_DEBUGENABLE_PASSWORD;
            IList<DataUnion> data = req.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = PH10DataModel.DEBUGENABLE_PASSWORD1;
            data.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = PH10DataModel.DEBUGENABLE_PASSWORD2;
            data.Add(du);
            commService.AddUserRequest(req);
        }

        private void buttonGetCalibPH4_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetCalibPH4();
        }

        /// <summary>
        /// Like the other Get helpers, this has no IsRunning check. The button handlers check
        /// it before calling.
        /// </summary>
        private void GetCalibPH4()
        {
            CommRequest req = new CommRequest();
            req.command = (UInt16)(ENUM_COMMAND_PH10.GET_ENGCALIBPH4);
            commService.AddUserRequest(req);
        }

        private void buttonSetCalibPH4_Click(object sender, EventArgs e)
        {
            // The running check is inside SetCalibPH4, as it is for each Set pair below.
            SetCalibPH4();
        }

        private void SetCalibPH4()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            // Sends the fixed word 65535 instead of a typed value, unlike SetPH4, which sends the
            // number in textBoxCalibPH4. The reply then re-reads the stored value into that box.
            CommRequest req = new CommRequest();
            req.command = (ushort)(ENUM_COMMAND_PH10.SET_ENGCALIBPH4);
            IList<DataUnion> data = req.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = (ushort)65535;
            data.Add(du);
            commService.AddUserRequest(req);
        }

        private void buttonGetCalibPH7_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetCalibPH7();
        }

        private void GetCalibPH7()
        {
            CommRequest req = new CommRequest();
            req.command = (UInt16)(ENUM_COMMAND_PH10.GET_ENGCALIBPH7);
            commService.AddUserRequest(req);
        }

        private void buttonSetCalibPH7_Click(object sender, EventArgs e)
        {
            SetCalibPH7();
        }

        private void SetCalibPH7()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest req = new CommRequest();
            // Same request shape as SetCalibPH4, with the PH7 command.
            req.command = (UInt16)(ENUM_COMMAND_PH10.SET_ENGCALIBPH7);
            IList<DataUnion> data = req.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = (UInt16)65535;
            data.Add(du);
            commService.AddUserRequest(req);
        }

        private void GetCalibPH10()
        {
            CommRequest req = new CommRequest();
            req.command = (UInt16)(ENUM_COMMAND_PH10.GET_ENGCALIBPH10);
            commService.AddUserRequest(req);
        }

        private void buttonGetCalibPH10_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetCalibPH10();
        }

        private void buttonSetCalibPH10_Click(object sender, EventArgs e)
        {
            SetCalibPH10();
        }

        private void SetCalibPH10()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest req = new CommRequest();
            // Same request shape as SetCalibPH4, with the PH10 command.
            req.command = (UInt16)(ENUM_COMMAND_PH10.SET_ENGCALIBPH10);
            IList<DataUnion> data = req.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = (UInt16)65535;
            data.Add(du);
            commService.AddUserRequest(req);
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
            CommRequest req = new CommRequest();
            req.command = (UInt16)(ENUM_COMMAND_PH10.GET_SENSORTYPE);
            // The reply selects the matching entry in comboBoxSensorType.
            commService.AddUserRequest(req);
        }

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
            // With SelectedIndex at -1, SelectedValue is null. The check shows a message instead
            // of letting the unboxing cast throw.
            if (comboBoxSensorType.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            CommRequest req = new CommRequest();
            req.command = (UInt16)(ENUM_COMMAND_PH10.SET_SENSORTYPE);
            IList<DataUnion> data = req.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = (ushort)(int)comboBoxSensorType.SelectedValue;
            data.Add(du);
            commService.AddUserRequest(req);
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
            CommRequest req = new CommRequest();
            req.command = (UInt16)(ENUM_COMMAND_PH10.GET_OUTPUTTYPE);
            // Besides setting the combo, the reply enables the DAC spin boxes that belong to the
            // output type.
            commService.AddUserRequest(req);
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
            // Same null check as SetSensorType, for the output type combo.
            if (comboBoxOutputType.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            CommRequest req = new CommRequest();
            req.command = (UInt16)(ENUM_COMMAND_PH10.SET_OUTPUTTYPE);
            IList<DataUnion> data = req.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = (ushort)(int)comboBoxOutputType.SelectedValue;
            data.Add(du);
            commService.AddUserRequest(req);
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
            CommRequest req = new CommRequest();
            // The command code is GET_PHRANGE, and the reply fills comboBoxMSUpperRange.
            req.command = (UInt16)(ENUM_COMMAND_PH10.GET_PHRANGE);
            commService.AddUserRequest(req);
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
            // Same null check as SetSensorType, for the range combo.
            if (comboBoxMSUpperRange.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            CommRequest req = new CommRequest();
            req.command = (UInt16)(ENUM_COMMAND_PH10.SET_PHRANGE);
            IList<DataUnion> data = req.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = (ushort)(int)comboBoxMSUpperRange.SelectedValue;
            data.Add(du);
            commService.AddUserRequest(req);
        }

        /// <summary>
        /// Queues three separate requests in this order. Each gets its own reply and message box,
        /// and each shows a message if its combo has no selection.
        /// </summary>
        private void buttonSetAll1_Click(object sender, EventArgs e)
        {
            // Each call checks IsRunning on its own, so when communication is stopped the
            // not-started message appears three times.
            SetSensorType();
            SetOutputType();
            SetMSUpperRange();
        }

        private void UCPH10_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Sends one write for the first change only, then clears the gate. For example, clicking
        /// up on VLOM from 1000 with an Increment of 4 sends 1004 to MBR_DACCALIBIDX_VLOM. Later
        /// clicks only move the box until the reply re-arms the gate, and the GET_DACCALIB re-read
        /// then resets the box to the device's value.
        /// </summary>
        private void nudVLOT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                // Value is a whole number between 0 and Maximum, at most 4095, so the
                // decimal-to-ushort cast keeps it exactly.
                ushort val = (ushort)nudVLOT.Value;
                SetDacCalib(PH10DataModel.MBR_DACCALIBIDX_VLOT, val);
                IsSpinProcessed = false;
            }

        }

        /// <summary>
        /// Same gate and single write as nudVLOT_ValueChanged, for the VHIT register.
        /// </summary>
        private void nudVHIT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort val = (ushort)nudVHIT.Value;
                SetDacCalib(PH10DataModel.MBR_DACCALIBIDX_VHIT, val);
                IsSpinProcessed = false;
            }
        }

        /// <summary>
        /// Same gate and single write, for the VLOM register.
        /// </summary>
        private void nudVLOM_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort val = (ushort)nudVLOM.Value;
                SetDacCalib(PH10DataModel.MBR_DACCALIBIDX_VLOM, val);
                IsSpinProcessed = false;
            }
        }

        /// <summary>
        /// Same gate and single write, for the VHIM register.
        /// </summary>
        private void nudVHIM_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort val = (ushort)nudVHIM.Value;
                SetDacCalib(PH10DataModel.MBR_DACCALIBIDX_VHIM, val);
                IsSpinProcessed = false;
            }
        }

        /// <summary>
        /// Same gate and single write, for the ILOT register.
        /// </summary>
        private void nudILOT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort val = (ushort)nudILOT.Value;
                SetDacCalib(PH10DataModel.MBR_DACCALIBIDX_ILOT, val);
                IsSpinProcessed = false;
            }
        }

        /// <summary>
        /// Same gate and single write, for the IHIT register.
        /// </summary>
        private void nudIHIT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort val = (ushort)nudIHIT.Value;
                SetDacCalib(PH10DataModel.MBR_DACCALIBIDX_IHIT, val);
                IsSpinProcessed = false;
            }
        }

        /// <summary>
        /// Same gate and single write, for the ILOM register.
        /// </summary>
        private void nudILOM_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort val = (ushort)nudILOM.Value;
                SetDacCalib(PH10DataModel.MBR_DACCALIBIDX_ILOM, val);
                IsSpinProcessed = false;
            }
        }

        /// <summary>
        /// Same gate and single write, for the IHIM register.
        /// </summary>
        private void nudIHIM_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort val = (ushort)nudIHIM.Value;
                SetDacCalib(PH10DataModel.MBR_DACCALIBIDX_IHIM, val);
                IsSpinProcessed = false;
            }
        }

        /// <summary>
        /// This is the only write here that sets startReference. It carries the calibration
        /// register index, so one request holds the single word for one entry.
        /// </summary>
        private void SetDacCalib(ushort dacCalibRegister,ushort value)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest req = new CommRequest();
            req.command = (UInt16)(ENUM_COMMAND_PH10.SET_DACCALIB);
            req.startReference = dacCalibRegister;
            IList<DataUnion> data = req.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = value;
            data.Add(du);
            commService.AddUserRequest(req);
        }

        /// <summary>
        /// Wired to button1 in the designer. Its reply loads all eight boxes with the gate held
        /// closed.
        /// </summary>
        private void buttonGetDacCalib(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetDacCalib();
        }

        private void GetDacCalib()
        {
            CommRequest req = new CommRequest();
            req.command = (UInt16)(ENUM_COMMAND_PH10.GET_DACCALIB);
            commService.AddUserRequest(req);
        }

        private void buttonDacModeMax_Click(object sender, EventArgs e)
        {
            // Each of the three mode buttons sends one PH10DataModel mode code. The reply then
            // triggers a mode read, which recolours the buttons.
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

        private void SetDacMode(ushort dacMode)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest req = new CommRequest();
            req.command = (UInt16)(ENUM_COMMAND_PH10.SET_DACMODE);
            IList<DataUnion> data = req.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = dacMode;
            data.Add(du);
            commService.AddUserRequest(req);
        }
        private void GetDacMode()
        {
            CommRequest req = new CommRequest();
            req.command = (UInt16)(ENUM_COMMAND_PH10.GET_DACMODE);
            // Queued only from the SET_DACMODE reply in this class.
            commService.AddUserRequest(req);
        }
        private void buttonGetTempCompensateEnable_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetTempCompensateEnable();
        }

        private void GetTempCompensateEnable()
        {
            // The reply selects the matching entry in comboBoxTempCompensate.
            CommRequest req = new CommRequest();
            req.command = (UInt16)(ENUM_COMMAND_PH10.GET_TEMPCOMPENSATE);
            commService.AddUserRequest(req);
        }

        private void buttonSetTempCompensateEnable_Click(object sender, EventArgs e)
        {
            SetTempCompensateEnable();
        }

        private void SetTempCompensateEnable()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            // Same null check as the other combo-based writes.
            if (comboBoxTempCompensate.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            CommRequest req = new CommRequest();
            req.command = (UInt16)(ENUM_COMMAND_PH10.SET_TEMPCOMPENSATE);
            IList<DataUnion> data = req.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = (ushort)(int)comboBoxTempCompensate.SelectedValue;
            data.Add(du);
            commService.AddUserRequest(req);
        }

        private void buttonSetPH4_Click(object sender, EventArgs e)
        {
            SetPH4();
        }

        private void SetPH4()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            // Parses a signed Int16 and sends its bit pattern as UInt16, so -1 goes out as 65535,
            // the same word SetCalibPH4 sends. Int16.Parse rejects values above 32767, which
            // matches the signed display of the GET_ENGCALIBPH4 reply.
            short val = 0;
            try
            {
                val = Int16.Parse(textBoxCalibPH4.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("输入错误!");
                return;
            }

            CommRequest req = new CommRequest();
            req.command = (UInt16)(ENUM_COMMAND_PH10.SET_ENGCALIBPH4);
            IList<DataUnion> data = req.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = (UInt16)val;
            data.Add(du);
            commService.AddUserRequest(req);
        }

        private void buttonSetPH7_Click(object sender, EventArgs e)
        {
            SetPH7();
        }

        private void SetPH7()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            // Same parsing and bit-pattern send as SetPH4, with the PH7 command.
            short val = 0;
            try
            {
                val = Int16.Parse(textBoxCalibPH7.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("输入错误!");
                return;
            }

            CommRequest req = new CommRequest();
            req.command = (UInt16)(ENUM_COMMAND_PH10.SET_ENGCALIBPH7);
            IList<DataUnion> data = req.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = (UInt16)val;
            data.Add(du);
            commService.AddUserRequest(req);
        }

        private void buttonSetPH10_Click(object sender, EventArgs e)
        {
            SetPH10();
        }

        private void SetPH10()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            // Same parsing and bit-pattern send as SetPH4, with the PH10 command.
            short val = 0;
            try
            {
                val = Int16.Parse(textBoxCalibPH10.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("输入错误!");
                return;
            }

            CommRequest req = new CommRequest();
            req.command = (UInt16)(ENUM_COMMAND_PH10.SET_ENGCALIBPH10);
            IList<DataUnion> data = req.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = (UInt16)val;
            data.Add(du);
            commService.AddUserRequest(req);
        }
    }
}
