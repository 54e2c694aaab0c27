/*
 * Lets an operator read and change the settings of a device that reports a lux reading over a
 * serial link, from a WinForms user control. Buttons and fields build CommRequest objects. These
 * are queued on a CommSrviceFlex2100 whose DoWork runs on its own thread, and each reply comes
 * back through the MessageSend event. _subthread_MessageSend moves that event onto the UI thread.
 * There, Message picks a case by command code to fill fields and colour the status, and after
 * every write it queues a fresh read of the same setting. The shared state is commService:
 * buttonStartComm_Click creates it, Stop clears it, and IsRunning only tests it for null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime;
using System.Runtime.InteropServices;

using System.IO.Ports;
using System.Threading;

using Com.DrasaRen.MSOneSet.Common;

namespace Com.DrasaRen.MSOneSet.GUI.Flex2100
{
    public partial class UCFlex2100 : UserControl , ICommController
    {
        /// <summary>
        /// Connection settings used to build the service. Null means none have been chosen yet,
        /// which makes the start button open FormDeviceCommParams; Stop sets it back to null.
        /// </summary>
        public Com.DrasaRen.MSOneSet.Common.DeviceCommParams deviceCommParams;
        /// <summary>
        /// Non-null only between a start and Stop. The private Get helpers dereference it without
        /// checking, so their callers must check IsRunning first.
        /// </summary>
        CommSrviceFlex2100 commService;
        /// <summary>
        /// Holds the eight calibration boxes in the order VLOT, VHIT, VLOM, VHIM, ILOT, IHIT, ILOM,
        /// IHIM. The GET_DACCALIB case fills them by position, so this order must match the word
        /// order of that reply.
        /// </summary>
        private NumericUpDown[] arrayNudDacCalib;
        /// <summary>
        /// Signature used with Control.Invoke so that Message runs on the UI thread.
        /// </summary>
        public delegate void MessageHandler(MessageEventArgs e);
        /// <summary>
        /// Assigning through this property also rewrites the read-only summary box through
        /// setCommParams; assigning the field directly, as the start button does, needs its own
        /// setCommParams call.
        /// </summary>
        public Com.DrasaRen.MSOneSet.Common.DeviceCommParams DeviceCommParams { get { return deviceCommParams; } 
            set { deviceCommParams = value; 
                setCommParams();
            } }
        public UCFlex2100()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Starts communication. It gets settings first if none exist, then creates the service,
        /// runs DoWork on a new thread and queues the first round of reads.
        /// </summary>
        private void buttonStartComm_Click(object sender, EventArgs e)
        {
            // With no settings yet, the dialog supplies them. Cancelling returns before any
            // service exists, so the control stays stopped.
            if (deviceCommParams == null)
            {
                FormDeviceCommParams fmDevParam = new FormDeviceCommParams();
                if (DialogResult.OK == fmDevParam.ShowDialog())
                {
                    deviceCommParams = fmDevParam.deviceCommParams;
                    setCommParams();
                }
                else
                {
                    return;
                }
            }
            // A new service is made on each start; Stop sets commService to null, so the old one
            // is no longer reachable from this control.
            commService = new CommSrviceFlex2100(deviceCommParams);
            // The handler is attached before the thread starts, so no reply raised by DoWork can
            // arrive with nobody listening.
            commService.MessageSend += _subthread_MessageSend;
            // DoWork runs on this new thread, so MessageSend is raised off the UI thread and must
            // be marshalled before it touches controls.
            Thread thrCommService = new Thread(commService.DoWork);
            thrCommService.Name = "CommServiceFlex2100";
            thrCommService.Start();

            //等待线程启动入口点
            do
            {
                //循环判断线程是否启动
            } while (!thrCommService.IsAlive);


            // Reached once the worker thread reports IsAlive. The reads are only queued here;
            // their results arrive later, one case at a time, in Message.
            RefreshDeviceParams();
            // Start is greyed so a second service cannot be started over the first; Stop restores
            // both buttons.
            buttonStartComm.Enabled = false;
            buttonStopComm.Enabled = true;

            //启动进度条
            progressBar.Style = ProgressBarStyle.Marquee;
        }

        /// <summary>
        /// Queues six reads in this order: module info, name and version, serial settings, measured
        /// value, resolution and switch address. GetMSV and GetUsartAddressSwitch use
        /// AddCommonRequest and the rest use AddUserRequest. This method dereferences commService,
        /// so every caller checks IsRunning or has just created the service.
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
        /// Binds each combo box to its list in Flex2100DataModel, showing Name and storing Value.
        /// The Set methods unbox SelectedValue as int, and Message selects items by assigning an
        /// int, so each list's Value must be an int that equals the device code.
        /// </summary>
        private void UCFlex2100_Load(object sender, EventArgs e)
        {
            comboBoxUsartProtocol.DataSource = Flex2100DataModel.commProtocol;
            comboBoxUsartProtocol.DisplayMember = "Name";
            comboBoxUsartProtocol.ValueMember = "Value";

            comboBoxUsartBaudrate.DataSource = Flex2100DataModel.commBaudrate;
            comboBoxUsartBaudrate.DisplayMember = "Name";
            comboBoxUsartBaudrate.ValueMember = "Value";


            comboBoxUsartDataBits.DataSource = Flex2100DataModel.commDatabits;
            comboBoxUsartDataBits.DisplayMember = "Name";
            comboBoxUsartDataBits.ValueMember = "Value";
            // An index of -1 leaves the box empty until a read fills it. An empty box gives a null
            // SelectedValue, which the Set methods reject with an input-error message.
            comboBoxUsartDataBits.SelectedIndex = -1;

            comboBoxUsartParity.DataSource = Flex2100DataModel.commParity;
            comboBoxUsartParity.DisplayMember = "Name";
            comboBoxUsartParity.ValueMember = "Value";
            comboBoxUsartParity.SelectedIndex = -1;

            comboBoxUsartStopBits.DataSource = Flex2100DataModel.commStopbits;
            comboBoxUsartStopBits.DisplayMember = "Name";
            comboBoxUsartStopBits.ValueMember = "Value";
            comboBoxUsartStopBits.SelectedIndex = -1;

            comboBoxSensorType.DataSource = Flex2100DataModel.sensorType;
            comboBoxSensorType.DisplayMember = "Name";
            comboBoxSensorType.ValueMember = "Value";
            comboBoxSensorType.SelectedIndex = -1;

            comboBoxOutputType.DataSource = Flex2100DataModel.outputType;
            comboBoxOutputType.DisplayMember = "Name";
            comboBoxOutputType.ValueMember = "Value";
            comboBoxOutputType.SelectedIndex = -1;

            comboBoxMSUpperRange.DataSource = Flex2100DataModel.msUpperRange;
            comboBoxMSUpperRange.DisplayMember = "Name";
            comboBoxMSUpperRange.ValueMember = "Value";
            comboBoxMSUpperRange.SelectedIndex = -1;

            comboBoxLuxAmp.DataSource = Flex2100DataModel.luxAmp;
            comboBoxLuxAmp.DisplayMember = "Name";
            comboBoxLuxAmp.ValueMember = "Value";
            comboBoxLuxAmp.SelectedIndex = -1;

            

            // Idle state: start is enabled, stop is greyed and the progress bar is static until
            // communication starts.
            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            progressBar.Style = ProgressBarStyle.Blocks;

            // The factory group starts hidden, and the manufacture fields and their fill and set
            // buttons start disabled or hidden.
            groupBoxFactoryConfig.Visible = false;
            textBoxDeviceManuDate.Enabled = false;
            textBoxDeviceManuTime.Enabled = false;
            textBoxDeviceSerNo.Enabled = false;
            buttonFillModInfo.Visible = false;
            buttonSetModInfo.Visible = false;

            // Built here, after InitializeComponent has created the boxes. All eight start
            // disabled; a GET_OUTPUTTYPE reply later enables the voltage set or the current set.
            arrayNudDacCalib = new NumericUpDown[] { nudVLOT,nudVHIT,nudVLOM,nudVHIM,nudILOT,nudIHIT,nudILOM,nudIHIM};
            for (int i = 0; i < arrayNudDacCalib.Length; i++)
            {
                arrayNudDacCalib[i].Enabled = false;
            }
        }

        /// <summary>
        /// Runs on the worker thread. Invoke blocks that thread until Message has finished on the
        /// UI thread, so replies are handled one at a time in the order they are raised. Any
        /// exception is swallowed, whether it is thrown inside Message or by Invoke itself, for
        /// example once the control's handle no longer exists.
        /// </summary>
        private void _subthread_MessageSend(object sender, MessageEventArgs e)
        {
            try
            {
                this.Invoke(new MessageHandler(Message), new Object[] { e });
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Prefixes the current local time to the text in the status box.
        /// </summary>
        private void SetCurrentStatus(string message)
        {
            textBoxCurrentStatus.Text = System.DateTime.Now + ": " + message;
        }

        /// <summary>
        /// Runs on the UI thread for each reply. The status box colour follows errorCode before any
        /// case runs. Read cases change controls only on success. Write cases report the outcome
        /// and then queue a read of the same setting, so the screen shows what the device now
        /// holds. Codes without a case are ignored.
        /// </summary>
        public void Message(MessageEventArgs e)
        {
            Com.DrasaRen.MSOneSet.Common.CommResponse commResponse = e.commRespose;

            // The reply carries the command as a number; casting it back to the enum picks the
            // case below.
            ENUM_COMMAND_Flex2100 command = (ENUM_COMMAND_Flex2100)commResponse.command;


            #region 显示当前状态
            if (commResponse.errorCode != (byte)ENUM_ERROR.ERROR_NO)
            {
                textBoxCurrentStatus.BackColor = System.Drawing.Color.Red;
            }
            else
            {
                textBoxCurrentStatus.BackColor = System.Drawing.Color.LightGreen;
            }
            #endregion

            switch (command)
            {
                case ENUM_COMMAND_Flex2100.GET_MEASVALUE:
                    {
                        if (commResponse.errorCode == (byte)ENUM_ERROR.ERROR_NO)
                        {
                            // The 32-bit reading comes as two words, high word first. Casting each
                            // short to ushort keeps a word such as -1 as 65535 before the words
                            // are combined. Example: DataH 1 and DataL 2 give (1 << 16) | 2 =
                            // 65538.
                            ushort DataH = (ushort)commResponse.data[0].SHORT16_0;
                            ushort DataL = (ushort)commResponse.data[1].SHORT16_0;
                            uint measValue = (uint)DataH << 16 | DataL;

                            // Shows the raw number converted to float, with no scaling; the
                            // multiplier appears in labelLuxAmp instead.
                            textBoxMSVLux.Text = ((float)measValue ).ToString();

                            // The third word is a bit field. Bit 0 marks over range and bit 1
                            // marks a sensor error, and both can be set at once: a status of 3
                            // turns both labels yellow, while 0 leaves both grey.
                            short MSStatus = commResponse.data[2].SHORT16_0;

                            short luxAmp = commResponse.data[3].SHORT16_0;
                            // The fourth word is the resolution code. Any code other than the two
                            // named constants falls to the X10 label.
                            if (luxAmp == (short)Flex2100DataModel.CONST_LUXAMP_0)
                            {
                                labelLuxAmp.Text = "X0.1 Lux";
                            }
                            else if (luxAmp == (short)Flex2100DataModel.CONST_LUXAMP_1)
                            {
                                labelLuxAmp.Text = "X1 Lux";
                            }
                            else
                            {
                                labelLuxAmp.Text = "X10 Lux";
                            }

                            //超量程标识
                            if ((MSStatus & (short)1) == 0)
                            {
                                labelOverRange.Text = "未超量程";
                                labelOverRange.BackColor = System.Drawing.Color.LightGray;
                            }
                            else
                            {
                                labelOverRange.Text = "已超量程";
                                labelOverRange.BackColor = System.Drawing.Color.Yellow;
                            }

                            // Bit 1 (value 2) is tested on its own, independent of the over-range
                            // bit.
                            if ((MSStatus & (short)2) == 0)
                            {
                                labelSensorError.Text = "传感器正常";
                                labelSensorError.BackColor = System.Drawing.Color.LightGray;
                            }
                            else
                            {
                                labelSensorError.Text = "传感器异常";
                                labelSensorError.BackColor = System.Drawing.Color.Yellow;
                            }

                            SetCurrentStatus("读取测量值成功" + "\t" + commResponse.errorText);
                        }
                        else
                        {
                            SetCurrentStatus("读取测量值失败" + "\t" + commResponse.errorText);
                        }
                    }
                    break;


                // Whether the unlock succeeds or fails, a full RefreshDeviceParams follows, so
                // every field shows the device's state after the attempt.
                case ENUM_COMMAND_Flex2100.SET_DEBUGENABLE_PASSWORD:
                    {
                        if (commResponse.errorCode == (byte)ENUM_ERROR.ERROR_NO)
                        {
                            String message = @"设置解锁成功" + "\t" + commResponse.errorText;
                            SetCurrentStatus(message);
                        }
                        else
                        {
                            String message = @"设置解锁失败" + "\t" + commResponse.errorText;
                            SetCurrentStatus(message);
                        }
                        RefreshDeviceParams();
                    }
                    break;

                case ENUM_COMMAND_Flex2100.GET_SENSORTYPE:
                    {
                        if (commResponse.errorCode == (byte)ENUM_ERROR.ERROR_NO)
                        {
                            SetCurrentStatus("读取传感器类型成功" + "\t" + commResponse.errorText);
                            ushort SensorType = commResponse.data[0].USHORT16_0;
                            
                            // The code is cast to int to match the boxed int Values in the bound
                            // list; a boxed ushort would never equal them.
                            comboBoxSensorType.SelectedValue = (int)SensorType;
                        }
                        else
                        {
                            SetCurrentStatus("读取传感器类型失败" + "\t" + commResponse.errorText);
                        }
                    }
                    break;
                // Write replies show a message box as well as updating the status, and then queue
                // a read of the sensor type either way.
                case ENUM_COMMAND_Flex2100.SET_SENSORTYPE:
                    {
                        if (commResponse.errorCode != (byte)ENUM_ERROR.ERROR_NO)
                        {
                            String message = @"设置传感器类型失败" + "\t" + commResponse.errorText;
                            System.Windows.Forms.MessageBox.Show(message);
                            SetCurrentStatus(message);
                        }
                        else
                        {
                            String message = @"设置传感器类型成功" + "\t" + commResponse.errorText;
                            System.Windows.Forms.MessageBox.Show(message);
                            SetCurrentStatus(message);
                        }
                        GetSensorType();
                    }
                    break;

                case ENUM_COMMAND_Flex2100.GET_OUTPUTTYPE:
                    {
                        if (commResponse.errorCode == (byte)ENUM_ERROR.ERROR_NO)
                        {
                            SetCurrentStatus("读取输出类型成功" + "\t" + commResponse.errorText);
                            int OutputType = commResponse.data[0].USHORT16_0;

                            comboBoxOutputType.SelectedValue = OutputType;

                            if ( 
                                (OutputType == Flex2100DataModel.CONST_OUTPUTTYPE_U) ||
                                (OutputType == Flex2100DataModel.CONST_OUTPUTTYPE_U_RS485)
                                )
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
                            if (
                                (OutputType == Flex2100DataModel.CONST_OUTPUTTYPE_I) ||
                                (OutputType == Flex2100DataModel.CONST_OUTPUTTYPE_I_RS485)
                                )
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

                            if (
                                (OutputType == Flex2100DataModel.CONST_OUTPUTTYPE_RS485)
                                )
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
                        else
                        {
                            SetCurrentStatus("读取输出类型失败" + "\t" + commResponse.errorText);
                        }
                    }
                    break;
                case ENUM_COMMAND_Flex2100.SET_OUTPUTTYPE:
                    {
                        if (commResponse.errorCode != (byte)ENUM_ERROR.ERROR_NO)
                        {
                            String message = @"设置输出类型失败" + "\t" + commResponse.errorText;
                            System.Windows.Forms.MessageBox.Show(message);
                            SetCurrentStatus(message);
                        }
                        else
                        {
                            String message = @"设置输出类型成功" + "\t" + commResponse.errorText;
                            System.Windows.Forms.MessageBox.Show(message);
                            SetCurrentStatus(message);
                        }
                        // The read that follows also resets which calibration boxes are enabled,
                        // through the GET_OUTPUTTYPE case.
                        GetOutputType();
                    }
                    break;

                case ENUM_COMMAND_Flex2100.GET_MSUPPERRANGE:
                    {
                        if (commResponse.errorCode == (byte)ENUM_ERROR.ERROR_NO)
                        {
                            SetCurrentStatus("读取最大含水量成功" + "\t" + commResponse.errorText);
                            // Same pattern as sensor type: the code selects an item in
                            // comboBoxMSUpperRange by its int Value.
                            ushort MSUpperRange = commResponse.data[0].USHORT16_0;

                            comboBoxMSUpperRange.SelectedValue = (int)MSUpperRange;
                        }
                        else
                        {
                            SetCurrentStatus("读取最大含水量失败" + "\t" + commResponse.errorText);
                        }
                    }
                    break;
                case ENUM_COMMAND_Flex2100.SET_MSUPPERRANGE:
                    {
                        if (commResponse.errorCode != (byte)ENUM_ERROR.ERROR_NO)
                        {
                            String message = @"设置最大含水量失败" + "\t" + commResponse.errorText;
                            System.Windows.Forms.MessageBox.Show(message);
                            SetCurrentStatus(message);
                        }
                        else
                        {
                            String message = @"设置最大含水量成功" + "\t" + commResponse.errorText;
                            System.Windows.Forms.MessageBox.Show(message);
                            SetCurrentStatus(message);
                        }
                        GetMSUpperRange();
                    }
                    break;

                case ENUM_COMMAND_Flex2100.GET_FACTORYRAWAD:
                    {
                        if (commResponse.errorCode == (byte)ENUM_ERROR.ERROR_NO)
                        {
                            SetCurrentStatus("读取工厂原始照度成功" + "\t" + commResponse.errorText);
                            // The raw reading also comes as two words, high word first, read here
                            // as unsigned. Example: 0 and 50000 give 50000, and 1 and 0 give
                            // 65536.
                            ushort DataH = (ushort)commResponse.data[0].USHORT16_0;
                            ushort DataL = (ushort)commResponse.data[1].USHORT16_0;
                            uint ADValue = (uint)DataH << 16 | DataL;

                            textBoxFactoryRawAD.Text = ADValue.ToString();
                        }
                        else
                        {
                            SetCurrentStatus("读取工厂原始照度失败" + "\t" + commResponse.errorText);
                        }
                    }
                    break;

                case ENUM_COMMAND_Flex2100.GET_ENGCALIB_ACTUALVALUELO:
                    {
                        if (commResponse.errorCode == (byte)ENUM_ERROR.ERROR_NO)
                        {
                            // The read takes the whole value from the first data item through
                            // UINT32. The matching Set methods send it as two 16-bit words
                            // instead.
                            uint actualValueLo= commResponse.data[0].UINT32;
                            textBoxActualLo.Text = actualValueLo.ToString();
                            SetCurrentStatus("读取校准点0实际值成功" + "\t" + commResponse.errorText);
                        }
                        else
                        {
                            SetCurrentStatus("读取校准点0实际值失败" + "\t" + commResponse.errorText);
                        }
                    }
                    break;
                case ENUM_COMMAND_Flex2100.SET_ENGCALIB_ACTUALVALUELO:
                    {
                        if (commResponse.errorCode == (byte)ENUM_ERROR.ERROR_NO)
                        {
                            String message = @"设置校准点0实际值成功" + "\t" + commResponse.errorText;
                            System.Windows.Forms.MessageBox.Show(message);
                            SetCurrentStatus(message);
                        }
                        else
                        {
                            String message = @"设置校准点0实际值失败" + "\t" + commResponse.errorText;
                            System.Windows.Forms.MessageBox.Show(message);
                            SetCurrentStatus(message);
                        }

                        // The re-read replaces whatever was typed with the value the device
                        // actually stored.
                        GetActualLo();
                    }
                    break;

                case ENUM_COMMAND_Flex2100.GET_ENGCALIB_EXPECTEDVALUELO:
                    {
                        if (commResponse.errorCode == (byte)ENUM_ERROR.ERROR_NO)
                        {
                            uint expectedValueLo = commResponse.data[0].UINT32;
                            textBoxExpectedLo.Text = expectedValueLo.ToString();
                            SetCurrentStatus("读取校准点0期望值成功" + "\t" + commResponse.errorText);

                        }
                        else
                        {
                            SetCurrentStatus("读取校准点0期望值失败" + "\t" + commResponse.errorText);
                        }
                    }
                    break;
                case ENUM_COMMAND_Flex2100.SET_ENGCALIB_EXPECTEDVALUELO:
                    {
                        if (commResponse.errorCode == (byte)ENUM_ERROR.ERROR_NO)
                        {
                            String message = @"设置校准点0期望值成功" + "\t" + commResponse.errorText;
                            System.Windows.Forms.MessageBox.Show(message);
                            SetCurrentStatus(message);
                        }
                        else
                        {
                            String message = @"设置校准点0期望值失败" + "\t" + commResponse.errorText;
                            System.Windows.Forms.MessageBox.Show(message);
                            SetCurrentStatus(message);
                        }

                        GetExpectedLo();
                    }
                    break;

                case ENUM_COMMAND_Flex2100.GET_ENGCALIB_ACTUALVALUEHI:
                    {
                        if (commResponse.errorCode == (byte)ENUM_ERROR.ERROR_NO)
                        {
                            // Second calibration point, handled the same way as the low point but
                            // in textBoxActualHi.
                            uint actualValueHi = commResponse.data[0].UINT32;
                            textBoxActualHi.Text = actualValueHi.ToString();
                            SetCurrentStatus("读取校准点1实际值成功" + "\t" + commResponse.errorText);
                        }
                        else
                        {
                            SetCurrentStatus("读取校准点1实际值失败" + "\t" + commResponse.errorText);
                        }
                    }
                    break;
                case ENUM_COMMAND_Flex2100.SET_ENGCALIB_ACTUALVALUEHI:
                    {
                        if (commResponse.errorCode == (byte)ENUM_ERROR.ERROR_NO)
                        {
                            String message = @"设置校准点1实际值成功" + "\t" + commResponse.errorText;
                            System.Windows.Forms.MessageBox.Show(message);
                            SetCurrentStatus(message);
                        }
                        else
                        {
                            String message = @"设置校准点1实际值失败" + "\t" + commResponse.errorText;
                            System.Windows.Forms.MessageBox.Show(message);
                            SetCurrentStatus(message);
                        }

                        GetActualHi();
                    }
                    break;

                case ENUM_COMMAND_Flex2100.GET_ENGCALIB_EXPECTEDVALUEHI:
                    {
                        if (commResponse.errorCode == (byte)ENUM_ERROR.ERROR_NO)
                        {
                            uint expectedValueHi = commResponse.data[0].UINT32;
                            textBoxExpectedHi.Text = expectedValueHi.ToString();
                            SetCurrentStatus("读取校准点1期望值成功" + "\t" + commResponse.errorText);

                        }
                        else
                        {
                            SetCurrentStatus("读取校准点1期望值失败" + "\t" + commResponse.errorText);
                        }
                    }
                    break;
                case ENUM_COMMAND_Flex2100.SET_ENGCALIB_EXPECTEDVALUEHI:
                    {
                        if (commResponse.errorCode == (byte)ENUM_ERROR.ERROR_NO)
                        {
                            String message = @"设置校准点1期望值成功" + "\t" + commResponse.errorText;
                            System.Windows.Forms.MessageBox.Show(message);
                            SetCurrentStatus(message);
                        }
                        else
                        {
                            String message = @"设置校准点1期望值失败" + "\t" + commResponse.errorText;
                            System.Windows.Forms.MessageBox.Show(message);
                            SetCurrentStatus(message);
                        }

                        GetExpectedHi();
                    }
                    break;


                case ENUM_COMMAND_Flex2100.GET_DEVICE_NAMEVERSION:
                    {
                        if (commResponse.errorCode == (byte)ENUM_ERROR.ERROR_NO)
                        {
                            SetCurrentStatus("读取硬件版本信息成功");
                            // Words by position: 0 is the product series, 1 the product number, 2
                            // the hardware version and 3 the software version.
                            short[] nameVersion = new short[(int)Flex2100DataModel.MBR_DEVICE_NAMEVERSION_NUM];


                            IList<DataUnion> dataList = commResponse.data;
                            for (int i = 0; i < dataList.Count; i++)
                            {
                                nameVersion[i] = dataList[i].SHORT16_0;
                            }

                            short productSeries, productNumber, hwVer, swVer;
                            

                            productSeries = nameVersion[0];
                            productNumber = nameVersion[1];
                            hwVer = nameVersion[2];
                            swVer = nameVersion[3];

                            string srtDevice;
                            // The device is named only when both the series and the product number
                            // match the Flex2100DataModel constants; otherwise a fixed
                            // unrecognised-device text is used, and the versions are still
                            // appended.
                            if(productSeries == Flex2100DataModel.MODULEINFO_PRODUCT_SERIES)
                            {
                				if((UInt16)productNumber == Flex2100DataModel.MODULEINFO_PRODUCT_NUMBER)
                                    srtDevice = Com.DrasaRen.MSOneSet.Common.Constant.CONST_DEVICE_ALS10;
                                else
                                    srtDevice = "不可识别的设备";
                            }
                            else
                                srtDevice = "不可识别的设备";
                            srtDevice += " ";
                            srtDevice += "Ver";
                            string strVer;
                            // Each version word holds the major number in its high byte and the
                            // minor number in its low byte. Example: 258 is 1 * 256 + 2 and is
                            // shown as 1.2.
                            strVer = string.Format("{0}.{1}", hwVer / 256, hwVer % 256);
                            srtDevice += strVer;
                            srtDevice += " ";
                            strVer = string.Format("{0}.{1}", swVer / 256, swVer % 256);
                            srtDevice += strVer;

                            textBoxDeviceInfo.Text = srtDevice;
                        }
                        else
                        {
                            SetCurrentStatus("读取硬件版本信息失败" + "\t" + commResponse.errorText);
                        }
                    }
                    break;

                case ENUM_COMMAND_Flex2100.GET_MODINFO:
                    {
                        if (commResponse.errorCode == (byte)ENUM_ERROR.ERROR_NO)
                        {
                            SetCurrentStatus("读取系统信息成功");
                            // Words by position: 0 is the year, 1 is month * 256 + day, 2 is hour
                            // * 256 + minute and 3 is the serial number. SetModInfo packs the same
                            // layout.
                            short[] modInfo = new short[(int)Flex2100DataModel.MBR_D_MODINFO_NUM + 1];


                            IList<DataUnion> dataList = commResponse.data;
                            for (int i = 0; i < dataList.Count; i++)
                            {
                                modInfo[i] = dataList[i].SHORT16_0;
                            }

                            // Example: word 1 = 519 shows month 2 and day 7 after the year, and
                            // word 2 = 2590 shows 10:30. The output has no zero padding, which is
                            // also the form SetModInfo parses back.
                            textBoxDeviceManuDate.Text = string.Format("{0}-{1}-{2}", modInfo[0], modInfo[1] / 256, modInfo[1] % 256);
                            textBoxDeviceManuTime.Text = string.Format("{0}:{1}", modInfo[2] / 256, modInfo[2] % 256);
                            // The serial is cast to UInt16, so it prints as unsigned; a short of
                            // -1 shows as 65535.
                            textBoxDeviceSerNo.Text = ((UInt16)modInfo[3]).ToString();
                        }
                        else
                        {
                            SetCurrentStatus("读取系统信息失败" + "\t" + commResponse.errorText);
                        }
                    }
                    break;

                case ENUM_COMMAND_Flex2100.SET_MODINFO:
                    {
                        if (commResponse.errorCode != (byte)ENUM_ERROR.ERROR_NO)
                        {
                            String message = @"设置系统信息失败" + "\t" + commResponse.errorText;
                            System.Windows.Forms.MessageBox.Show(message);
                            SetCurrentStatus(message);
                        }
                        else
                        {
                            String message = @"设置系统信息成功" + "\t" + commResponse.errorText;
                            System.Windows.Forms.MessageBox.Show(message);
                            SetCurrentStatus(message);
                        }
                        // Re-reading replaces the edited fields with what the device stored.
                        GetModInfo();
                    }
                    break;


                case ENUM_COMMAND_Flex2100.GET_USART:
                    {
                        if (commResponse.errorCode == (byte)ENUM_ERROR.ERROR_NO)
                        {
                            SetCurrentStatus("读取通信配置成功");
                            // Words by position: address, baud rate, protocol, parity, data bits,
                            // stop bits, response delay and active output interval.
                            // buttonSetUsart_Click must send them in this same order.
                            short[] usartParams = new short[(int)Flex2100DataModel.MBR_USART_NUM + 1];


                            IList<DataUnion> dataList = commResponse.data;
                            for (int i = 0; i < dataList.Count; i++)
                            {
                                usartParams[i] = dataList[i].SHORT16_0;
                            }

                            textBoxUsartAddress.Text = usartParams[0].ToString();

                            // Each code selects its combo item by int Value, as the bound lists
                            // store ints.
                            comboBoxUsartBaudrate.SelectedValue = (int)usartParams[1];
                            comboBoxUsartProtocol.SelectedValue = (int)usartParams[2];
                            comboBoxUsartParity.SelectedValue = (int)usartParams[3];
                            comboBoxUsartDataBits.SelectedValue = (int)usartParams[4];
                            comboBoxUsartStopBits.SelectedValue = (int)usartParams[5];

                            textBoxUsartResponseDelay.Text = usartParams[6].ToString();
                            textBoxUsartActiveOutputInterval.Text = usartParams[7].ToString();
                        }
                        else
                        {
                            SetCurrentStatus("读取通信配置失败" + "\t" + commResponse.errorText);
                        }
                    }
                    break;
                case ENUM_COMMAND_Flex2100.SET_USART:
                    {
                        if (commResponse.errorCode != (byte)ENUM_ERROR.ERROR_NO)
                        {
                            String message = @"设置串口通信参数失败" + "\t" + commResponse.errorText;
                            System.Windows.Forms.MessageBox.Show(message);
                            SetCurrentStatus(message);
                        }
                        else
                        {
                            String message = @"设置串口通信参数成功" + "\t" + commResponse.errorText;
                            System.Windows.Forms.MessageBox.Show(message);
                            SetCurrentStatus(message);

                        }
                        // After a serial write, both the settings and the switch address are read
                        // again.
                        GetUsart();
                        GetUsartAddressSwitch();
                    }
                    break;


                case ENUM_COMMAND_Flex2100.GET_USARTADDRESSSWITCH:
                    {
                        if (commResponse.errorCode == (byte)ENUM_ERROR.ERROR_NO)
                        {
                            SetCurrentStatus("读取拨码开关地址成功");
                            // A one-word reply holding the switch address, shown as a signed
                            // short.
                            short[] addressSwitch = new short[1];


                            IList<DataUnion> dataList = commResponse.data;
                            for (int i = 0; i < dataList.Count; i++)
                            {
                                addressSwitch[i] = dataList[i].SHORT16_0;
                            }

                            textBoxUsartAddressSwitch.Text = addressSwitch[0].ToString();
                        }
                        else
                        {
                            SetCurrentStatus("读取拨码开关地址失败" + "\t" + commResponse.errorText);
                        }
                    }
                    break;

                case ENUM_COMMAND_Flex2100.GET_DACCALIB:
                    {
                        if (commResponse.errorCode == (byte)ENUM_ERROR.ERROR_NO)
                        {
                            SetCurrentStatus("读取输出校准数据成功" + "\t" + commResponse.errorText);

                            int count = (int)Flex2100DataModel.MBR_DACCALIBIDX_NUM;

                            IList<DataUnion> dataList = commResponse.data;
                            // Word i goes into arrayNudDacCalib[i]. The Value setter raises
                            // ValueChanged whenever the number changes, and each box's handler
                            // then queues a SET_DACCALIB write of that value. A word above the
                            // boxes' Maximum of 4095 makes the setter throw.
                            for (int i = 0; i < dataList.Count; i++)
                            {
                                arrayNudDacCalib[i].Value = (decimal)dataList[i].USHORT16_0;
                            }

                        }
                        else
                        {
                            SetCurrentStatus("读取输出校准数据失败" + "\t" + commResponse.errorText);
                        }
                    }
                    break;
                case ENUM_COMMAND_Flex2100.SET_DACCALIB:
                    {
                        // A failed write shows a box, while a successful one only updates the
                        // status. In both cases all calibration words are read again.
                        if (commResponse.errorCode == (byte)ENUM_ERROR.ERROR_NO)
                        {
                            String message = @"设置输出校准数据成功" + "\t" + commResponse.errorText;
                            SetCurrentStatus(message);
                        }
                        else
                        {
                            String message = @"设置输出校准数据失败" + "\t" + commResponse.errorText;
                            System.Windows.Forms.MessageBox.Show(message);
                            SetCurrentStatus(message);
                        }
                        GetDacCalib();
                    }
                    break;

                case ENUM_COMMAND_Flex2100.GET_DACMODE:
                    {
                        if (commResponse.errorCode == (byte)ENUM_ERROR.ERROR_NO)
                        {
                            SetCurrentStatus("读取DAC输出模式成功" + "\t" + commResponse.errorText);
                            IList<DataUnion> dataList = commResponse.data;
                            // Exactly one of the three mode buttons turns green: max, min, or
                            // normal for any other code.
                            ushort dacMode = dataList[0].USHORT16_0;
                            if (dacMode == Flex2100DataModel.CONST_DACMODE_MAX)
                            {
                                buttonDacModeMax.BackColor = System.Drawing.Color.Green;
                                buttonDacModeMin.BackColor = System.Drawing.Color.Gray;
                                buttonDacModeNormal.BackColor = System.Drawing.Color.Gray;
                            }
                            else if (dacMode == Flex2100DataModel.CONST_DACMODE_MIN)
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
                        else
                        {
                            SetCurrentStatus("读取DAC输出模式失败" + "\t" + commResponse.errorText);
                        }
                    }
                    break;
                case ENUM_COMMAND_Flex2100.SET_DACMODE:
                    {
                        if (commResponse.errorCode == (byte)ENUM_ERROR.ERROR_NO)
                        {
                            String message = @"设置DAC输出模式成功" + "\t" + commResponse.errorText;
                            SetCurrentStatus(message);
                        }
                        else
                        {
                            String message = @"设置DAC输出模式失败" + "\t" + commResponse.errorText;
                            System.Windows.Forms.MessageBox.Show(message);
                            SetCurrentStatus(message);
                        }
                        // The re-read recolours the buttons to the mode the device reports.
                        GetDacMode();
                    }
                    break;

                case ENUM_COMMAND_Flex2100.GET_LUXAMP:
                    {
                        if (commResponse.errorCode == (byte)ENUM_ERROR.ERROR_NO)
                        {
                            SetCurrentStatus("读取分辨率成功" + "\t" + commResponse.errorText);
                            // Selects the resolution item. labelLuxAmp is updated separately, from
                            // the measured-value reply.
                            ushort LuxAmp = commResponse.data[0].USHORT16_0;

                            comboBoxLuxAmp.SelectedValue = (int)LuxAmp;
                        }
                        else
                        {
                            SetCurrentStatus("读取分辨率失败" + "\t" + commResponse.errorText);
                        }
                    }
                    break;
                case ENUM_COMMAND_Flex2100.SET_LUXAMP:
                    {
                        if (commResponse.errorCode != (byte)ENUM_ERROR.ERROR_NO)
                        {
                            String message = @"设置分辨率失败" + "\t" + commResponse.errorText;
                            System.Windows.Forms.MessageBox.Show(message);
                            SetCurrentStatus(message);
                        }
                        else
                        {
                            String message = @"设置分辨率成功" + "\t" + commResponse.errorText;
                            System.Windows.Forms.MessageBox.Show(message);
                            SetCurrentStatus(message);
                        }
                        GetLuxAmp();
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Builds the one-line summary of the chosen connection. Each loop scans a Constant list
        /// and breaks on the first DataItem whose value equals the setting, which leaves
        /// commNodeStr on that item so its name can be shown. These are the Constant lists, not the
        /// Flex2100DataModel lists bound in UCFlex2100_Load.
        /// </summary>
        private void setCommParams()
        {
            // The address is cast to byte for display, so only its low 8 bits appear.
            byte swAddress = (byte)deviceCommParams.modbusAddress;
            String serialPort = deviceCommParams.commPort;
            Com.DrasaRen.MSOneSet.Common.DataItem commNodeStr = null;
            for (int i = 0; i < Constant.commBaudrate.Count; i++)
            {
                commNodeStr = (Com.DrasaRen.MSOneSet.Common.DataItem)Constant.commBaudrate[i];
                if (commNodeStr.value == deviceCommParams.commBaudrate)
                {
                    break;
                }
            }
            string sBaudrate = commNodeStr.name;

            for (int i = 0; i < Constant.commProtocol.Count; i++)
            {
                commNodeStr = (Com.DrasaRen.MSOneSet.Common.DataItem)Constant.commProtocol[i];
                if (commNodeStr.value == deviceCommParams.commProtocol)
                {
                    break;
                }
            }
            string sProtocol = commNodeStr.name;

            for (int i = 0; i < Constant.commDatabits.Count; i++)
            {
                commNodeStr = (Com.DrasaRen.MSOneSet.Common.DataItem)Constant.commDatabits[i];
                if (commNodeStr.value == deviceCommParams.commDatabits)
                {
                    break;
                }
            }
            string sDatabits = commNodeStr.name;

            for (int i = 0; i < Constant.commParity.Count; i++)
            {
                commNodeStr = (Com.DrasaRen.MSOneSet.Common.DataItem)Constant.commParity[i];
                // Parity and stop bits are cast to int before the comparison with the item's
                // value.
                if (commNodeStr.value == (int)deviceCommParams.commParity)
                {
                    break;
                }
            }
            string sParity = commNodeStr.name;

            for (int i = 0; i < Constant.commStopbits.Count; i++)
            {
                commNodeStr = (Com.DrasaRen.MSOneSet.Common.DataItem)Constant.commStopbits[i];
                if (commNodeStr.value == (int)deviceCommParams.commStopbits)
                {
                    break;
                }
            }
            string sStopbits = commNodeStr.name;
            // Order in the text: address, protocol name, port, then the names for baud rate, data
            // bits, parity and stop bits.
            textBoxCommParams.Text = String.Format("设备地址:{0} 协议:{1} {2},{3},{4}数据位,{5},{6}停止位", swAddress, sProtocol, serialPort, sBaudrate, sDatabits, sParity, sStopbits);
        }

        
       

        private void buttonGetDeviceInfo_Click(object sender, EventArgs e)
        {
            // GetDeviceInfo dereferences commService, which is null while stopped, so this guard
            // has to come first.
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show("尚未启动通信");
                return;
            }
            GetDeviceInfo();
        }

        /// <summary>
        /// Queues a request with a command code and no data; the reply fills textBoxDeviceInfo.
        /// </summary>
        private void GetDeviceInfo()
        {
            

            CommRequest commRequest = new CommRequest();

            commRequest.command = (ushort)ENUM_COMMAND_Flex2100.GET_DEVICE_NAMEVERSION;

            commService.AddUserRequest(commRequest);
        }

        private void buttonGetModInfo_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show("尚未启动通信");
                return;
            }
            GetModInfo();
        }

        /// <summary>
        /// A data-free read; the GET_MODINFO case unpacks the four words.
        /// </summary>
        private void GetModInfo()
        {
            CommRequest commRequest = new CommRequest();

            commRequest.command = (ushort)ENUM_COMMAND_Flex2100.GET_MODINFO;

            commService.AddUserRequest(commRequest);
        }

        private void buttonGetUsart_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show("尚未启动通信");
                return;
            }

            // Reading the serial settings also refreshes the switch address shown beside them.
            GetUsart();
            GetUsartAddressSwitch();
        }

        private void GetUsart()
        {
            CommRequest commRequest = new CommRequest();

            commRequest.command = (ushort)ENUM_COMMAND_Flex2100.GET_USART;

            commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Queued with AddCommonRequest, like GetMSV and GetFactoryRawAD, while most other reads
        /// use AddUserRequest.
        /// </summary>
        private void GetUsartAddressSwitch()
        {
            CommRequest commRequest = new CommRequest();

            commRequest.command = (ushort)ENUM_COMMAND_Flex2100.GET_USARTADDRESSSWITCH;

            commService.AddCommonRequest(commRequest);
        }

        /// <summary>
        /// Builds an eight-word SET_USART payload in the order the GET_USART case reads. A parse
        /// failure or an empty combo box shows a message and returns, so nothing is queued even if
        /// earlier words were already added to this request's list.
        /// </summary>
        private void buttonSetUsart_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest commRequest = new CommRequest();

            commRequest.command = (ushort)ENUM_COMMAND_Flex2100.SET_USART;

            IList<DataUnion> dataList = commRequest.data;

            ushort dataItem;

            //address
            try
            {
                // ushort.Parse accepts 0 to 65535. Empty, negative, non-numeric or larger text
                // throws and is reported as an input error.
                dataItem = ushort.Parse(textBoxUsartAddress.Text.Trim());
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show("输入错误!");
                return;
            }

            DataUnion dataunion;
            dataunion = new DataUnion();
            dataunion.USHORT16_0 = dataItem;

            dataList.Add(dataunion);


            // All five combos need a selection, because SelectedValue is null while SelectedIndex
            // is -1.
            if (comboBoxUsartBaudrate.SelectedValue == null || comboBoxUsartProtocol.SelectedValue == null
                || comboBoxUsartParity.SelectedValue == null || comboBoxUsartDataBits.SelectedValue == null
                || comboBoxUsartStopBits.SelectedValue == null)
            {
                System.Windows.Forms.MessageBox.Show("输入错误!");
                return;
            }
            // SelectedValue holds a boxed int, so it is unboxed as int before it is narrowed to
            // ushort.
            dataItem = (ushort)((int)comboBoxUsartBaudrate.SelectedValue);
            dataunion = new DataUnion();
            dataunion.USHORT16_0 = dataItem;
            dataList.Add(dataunion);

            dataItem = (ushort)(int)comboBoxUsartProtocol.SelectedValue;
            dataunion = new DataUnion();
            dataunion.USHORT16_0 = dataItem;
            dataList.Add(dataunion);

            dataItem = (ushort)(int)comboBoxUsartParity.SelectedValue;
            dataunion = new DataUnion();
            dataunion.USHORT16_0 = dataItem;
            dataList.Add(dataunion);

            dataItem = (ushort)(int)comboBoxUsartDataBits.SelectedValue;
            dataunion = new DataUnion();
            dataunion.USHORT16_0 = dataItem;
            dataList.Add(dataunion);

            dataItem = (ushort)(int)comboBoxUsartStopBits.SelectedValue;
            dataunion = new DataUnion();
            dataunion.USHORT16_0 = dataItem;
            dataList.Add(dataunion);

            //Delay Time
            try
            {
                dataItem = ushort.Parse(textBoxUsartResponseDelay.Text.Trim());
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show("输入错误!");
                return;
            }
            dataunion = new DataUnion();
            dataunion.USHORT16_0 = dataItem;
            dataList.Add(dataunion);


            //Cycle time
            try
            {
                dataItem = ushort.Parse(textBoxUsartActiveOutputInterval.Text.Trim());
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show("输入错误!");
                return;
            }
            dataunion = new DataUnion();
            dataunion.USHORT16_0 = dataItem;
            dataList.Add(dataunion);

            // Queued only after all eight words are in place.
            commService.AddUserRequest(commRequest);

           
        }

        private void buttonFillModInfo_Click(object sender, EventArgs e)
        {
            FillModInfo();
        }

        /// <summary>
        /// Stamps the current local date and time in the year-month-day and hour:minute text that
        /// SetModInfo parses, and advances the serial number by one. An empty serial becomes 1068
        /// and is then incremented, giving 1069. Text that fails to parse is reset to 1068 without
        /// an increment.
        /// </summary>
        private void FillModInfo()
        {
            System.DateTime dt = System.DateTime.Now;
            textBoxDeviceManuDate.Text = string.Format("{0}-{1}-{2}", dt.Year, dt.Month, dt.Day);
            textBoxDeviceManuTime.Text = string.Format("{0}:{1}", dt.Hour, dt.Minute);

            string sSN = textBoxDeviceSerNo.Text.Trim();
            if (sSN.Equals(""))
            {
                sSN = textBoxDeviceSerNo.Text = "1068";
            }

            ushort sn;
            try
            {
                // UInt16.Parse accepts only 0 to 65535. The increment stays a ushort, so 65535
                // wraps to 0.
                sn = UInt16.Parse(sSN);
                sn++;
                textBoxDeviceSerNo.Text = sn.ToString();
            }
            catch (Exception)
            {
                sSN = textBoxDeviceSerNo.Text = "1068";
            }
        }
        private void buttonSetModInfo_Click(object sender, EventArgs e)
        {
            SetModInfo();
        }

        /// <summary>
        /// Sends four words: year, month * 256 + day, hour * 256 + minute and the serial, the same
        /// layout the GET_MODINFO case unpacks.
        /// </summary>
        private void SetModInfo()
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest commRequest = new CommRequest();

            commRequest.command = (ushort)ENUM_COMMAND_Flex2100.SET_MODINFO;


            IList<DataUnion> dataList = commRequest.data;//写数据

            ushort year, monthday, hourminute, sn;

            // This expects "year-month-day" and "hour:minute", as written by FillModInfo or by a
            // GET_MODINFO reply. Other text is reported as an input error and nothing is queued.
            try
            {
            string sDate = textBoxDeviceManuDate.Text.Trim();
            string[] arrDate = sDate.Split(new char[] { '-' });
            year = ushort.Parse(arrDate[0]);
            monthday = ushort.Parse(arrDate[1]);
            // The month moves to the high byte and the day is added into the low byte. Example:
            // month 2 and day 7 give 512 + 7 = 519.
            monthday <<= 8;
            monthday += ushort.Parse(arrDate[2]);



            string sTime = textBoxDeviceManuTime.Text.Trim();
            arrDate = sTime.Split(new char[] { ':' });
            ushort hour, minute;
            hour = ushort.Parse(arrDate[0]);
            minute = ushort.Parse(arrDate[1]);
            // Example: hour 10 and minute 30 give 2560 + 30 = 2590.
            hourminute = (ushort)(hour << 8);
            hourminute += minute;

            sn = ushort.Parse(textBoxDeviceSerNo.Text.Trim());
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show("输入错误!");
                return;
            }


            DataUnion dataunion;
            dataunion = new DataUnion();
            dataunion.USHORT16_0 = year;
            dataList.Add(dataunion);

            dataunion = new DataUnion();
            dataunion.USHORT16_0 = monthday;
            dataList.Add(dataunion);

            dataunion = new DataUnion();
            dataunion.USHORT16_0 = hourminute;
            dataList.Add(dataunion);

            dataunion = new DataUnion();
            dataunion.USHORT16_0 = sn;
            dataList.Add(dataunion);

            commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Same effect as the refresh-all button: after the IsRunning check, it queues the six
        /// reads.
        /// </summary>
        private void buttonGetChnlParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show("尚未启动通信");
                return;
            }
            RefreshDeviceParams();
        }


        /// <summary>
        /// Asks the worker to stop, then blocks the calling thread for 500 ms before resetting the
        /// buttons and clearing both deviceCommParams and commService. Clearing deviceCommParams
        /// makes the next start open the settings dialog again. If nothing was ever started, the
        /// null check skips RequestStop and the reset still runs.
        /// </summary>
        public void Stop()
        {
            if (commService!=null)
            {
                commService.RequestStop();
            }
            Thread.Sleep(500);
            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            deviceCommParams = null;
            progressBar.Style = ProgressBarStyle.Blocks;
            commService = null;
        }

        /// <summary>
        /// Running means only that a service object exists; the worker thread and the port are not
        /// checked.
        /// </summary>
        public bool IsRunning()
        {
            if(commService!=null)
            {
                return true;
            }
            return false;
        }




        /// <summary>
        /// Returns the .NET control with keyboard focus on the calling thread, or null when nothing
        /// has focus.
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
        /// The user32 GetFocus function reports focus for the calling thread's message queue, so
        /// its result is only useful on the UI thread.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr GetFocus();


        private void buttonGetMSV_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show("尚未启动通信");
                return;
            }

            GetMSV();
        }

        /// <summary>
        /// A data-free read; the reply fills the lux text, the resolution label and both status
        /// labels.
        /// </summary>
        private void GetMSV()
        {
            CommRequest commRequest = new CommRequest();

            commRequest.command = (ushort)ENUM_COMMAND_Flex2100.GET_MEASVALUE;

            commService.AddCommonRequest(commRequest);
        }

        /// <summary>
        /// The GET_FACTORYRAWAD case shows the reply in textBoxFactoryRawAD.
        /// </summary>
        private void GetFactoryRawAD()
        {
            CommRequest commRequest = new CommRequest();

            commRequest.command = (ushort)ENUM_COMMAND_Flex2100.GET_FACTORYRAWAD;

            commService.AddCommonRequest(commRequest);
        }

        private void buttonRefreshAllParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show("尚未启动通信");
                return;
            }
            RefreshDeviceParams();
        }

        private void buttonUnlock_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show("尚未启动通信");
                return;
            }
            // The unlock reply triggers a full refresh whether it succeeds or fails.
            SetDebugEnablePassword();
        }
        /// <summary>
        /// The payload is two fixed words from Flex2100DataModel, PASSWORD1 then PASSWORD2, in that
        /// order.
        /// </summary>
        private void SetDebugEnablePassword()
        {
            CommRequest commRequest = new CommRequest();

            commRequest.command = (ushort)ENUM_COMMAND_Flex2100.SET_DEBUGENABLE_PASSWORD;

            IList<DataUnion> dataList = commRequest.data;

            DataUnion dataunion;
            dataunion = new DataUnion();
            dataunion.USHORT16_0 = Flex2100DataModel.DEBUGENABLE_PASSWORD1;
            dataList.Add(dataunion);

            dataunion = new DataUnion();
            dataunion.USHORT16_0 = Flex2100DataModel.DEBUGENABLE_PASSWORD2;
            dataList.Add(dataunion);


            commService.AddUserRequest(commRequest);
        }


        /// <summary>
        /// These handlers check IsRunning before calling into commService.
        /// </summary>
        private void buttonGetActualLo_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show("尚未启动通信");
                return;
            }
            GetActualLo();
        }

        private void GetActualLo()
        {
            CommRequest commRequest = new CommRequest();

            commRequest.command = (ushort)ENUM_COMMAND_Flex2100.GET_ENGCALIB_ACTUALVALUELO;

            commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Calls SetActualLo directly, because SetActualLo does its own IsRunning check.
        /// </summary>
        private void buttonSetActualLo_Click(object sender, EventArgs e)
        {
            SetActualLo();
        }

        /// <summary>
        /// Splits the typed 32-bit value into two words, high word first. The reply then triggers
        /// GetActualLo.
        /// </summary>
        private void SetActualLo()
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show("尚未启动通信");
                return;
            }

            CommRequest commRequest = new CommRequest();

            commRequest.command = (ushort)ENUM_COMMAND_Flex2100.SET_ENGCALIB_ACTUALVALUELO;

            IList<DataUnion> dataList = commRequest.data;

            // uint.Parse accepts only 0 to 4294967295. Empty, negative or non-numeric text is
            // rejected with a message before anything is queued.
            uint value;
            try
            {
                value = uint.Parse(textBoxActualLo.Text);
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show("输入错误!");
                return;
            }

            DataUnion dataunion;
            dataunion = new DataUnion();
            // Example: 100000 gives 100000 / 65536 = 1 and 100000 % 65536 = 34464, and 1 * 65536 +
            // 34464 gives back 100000.
            dataunion.USHORT16_0 = (ushort)(value / 65536);
            dataList.Add(dataunion);

            dataunion = new DataUnion();
            dataunion.USHORT16_0 = (ushort)(value % 65536);
            dataList.Add(dataunion);

            commService.AddUserRequest(commRequest);
        }

        private void buttonGetExpectedLo_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show("尚未启动通信");
                return;
            }
            GetExpectedLo();
        }

        private void GetExpectedLo()
        {
            CommRequest commRequest = new CommRequest();

            commRequest.command = (ushort)ENUM_COMMAND_Flex2100.GET_ENGCALIB_EXPECTEDVALUELO;

            commService.AddUserRequest(commRequest);
        }

        private void buttonSetExpectedLo_Click(object sender, EventArgs e)
        {
            SetExpectedLo();
        }

        /// <summary>
        /// Same split as SetActualLo. The text is parsed without Trim, but uint.Parse's default
        /// style already allows spaces before and after the number.
        /// </summary>
        private void SetExpectedLo()
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest commRequest = new CommRequest();

            commRequest.command = (ushort)ENUM_COMMAND_Flex2100.SET_ENGCALIB_EXPECTEDVALUELO;

            IList<DataUnion> dataList = commRequest.data;

            uint value;
            try
            {
                value = uint.Parse(textBoxExpectedLo.Text);
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show("输入错误!");
                return;
            }

            DataUnion dataunion;
            dataunion = new DataUnion();
            dataunion.USHORT16_0 = (ushort)(value / 65536);
            dataList.Add(dataunion);

            dataunion = new DataUnion();
            dataunion.USHORT16_0 = (ushort)(value % 65536);
            dataList.Add(dataunion);

            commService.AddUserRequest(commRequest);
        }

        private void buttonGetSensorType_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show("尚未启动通信");
                return;
            }
            GetSensorType();
        }
        /// <summary>
        /// A data-free read; the reply selects the sensor type item.
        /// </summary>
        private void GetSensorType()
        {
            
            CommRequest commRequest = new CommRequest();

            commRequest.command = (ushort)ENUM_COMMAND_Flex2100.GET_SENSORTYPE;

            commService.AddUserRequest(commRequest);
        }

        private void buttonSetSensorType_Click(object sender, EventArgs e)
        {
            SetSensorType();
        }
        /// <summary>
        /// Sends the selected code as one word, or shows an input error when nothing is selected.
        /// </summary>
        private void SetSensorType()
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest commRequest = new CommRequest();

            commRequest.command = (ushort)ENUM_COMMAND_Flex2100.SET_SENSORTYPE;

            IList<DataUnion> dataList = commRequest.data;

            if (comboBoxSensorType.SelectedValue == null)
            {
                System.Windows.Forms.MessageBox.Show("输入错误!");
                return;
            }
            DataUnion dataunion;
            dataunion = new DataUnion();
            dataunion.USHORT16_0 = (ushort)(int)comboBoxSensorType.SelectedValue;
            dataList.Add(dataunion);

            commService.AddUserRequest(commRequest);
        }

        private void buttonGetOutputType_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show("尚未启动通信");
                return;
            }
            GetOutputType();
        }
        /// <summary>
        /// The reply also sets which calibration boxes are enabled.
        /// </summary>
        private void GetOutputType()
        {
            CommRequest commRequest = new CommRequest();

            commRequest.command = (ushort)ENUM_COMMAND_Flex2100.GET_OUTPUTTYPE;

            commService.AddUserRequest(commRequest);
        }

        private void buttonSetOutputType_Click(object sender, EventArgs e)
        {
            SetOutputType();
        }

        /// <summary>
        /// Sends the selected output type as one word; the re-read after the reply updates the
        /// enabled calibration boxes.
        /// </summary>
        private void SetOutputType()
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show("尚未启动通信");
                return;
            }

            CommRequest commRequest = new CommRequest();

            commRequest.command = (ushort)ENUM_COMMAND_Flex2100.SET_OUTPUTTYPE;

            IList<DataUnion> dataList = commRequest.data;

            if (comboBoxOutputType.SelectedValue == null)
            {
                System.Windows.Forms.MessageBox.Show("输入错误!");
                return;
            }
            DataUnion dataunion;
            dataunion = new DataUnion();
            dataunion.USHORT16_0 = (ushort)(int)comboBoxOutputType.SelectedValue;
            dataList.Add(dataunion);

            commService.AddUserRequest(commRequest);
        }

        private void buttonGetMSUpperRange_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show("尚未启动通信");
                return;
            }
            GetMSUpperRange();
        }

        private void GetMSUpperRange()
        {
            CommRequest commRequest = new CommRequest();

            commRequest.command = (ushort)ENUM_COMMAND_Flex2100.GET_MSUPPERRANGE;

            commService.AddUserRequest(commRequest);
        }

        private void buttonSetMSUpperRange_Click(object sender, EventArgs e)
        {
            SetMSUpperRange();
        }

        /// <summary>
        /// Sends the selected upper range code as one word, or shows an input error when nothing is
        /// selected.
        /// </summary>
        private void SetMSUpperRange()
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show("尚未启动通信");
                return;
            }

            CommRequest commRequest = new CommRequest();

            commRequest.command = (ushort)ENUM_COMMAND_Flex2100.SET_MSUPPERRANGE;

            IList<DataUnion> dataList = commRequest.data;

            if (comboBoxMSUpperRange.SelectedValue == null)
            {
                System.Windows.Forms.MessageBox.Show("输入错误!");
                return;
            }
            DataUnion dataunion;
            dataunion = new DataUnion();
            dataunion.USHORT16_0 = (ushort)(int)comboBoxMSUpperRange.SelectedValue;
            dataList.Add(dataunion);

            commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Queues sensor type, output type and upper range in that order. Each call checks
        /// IsRunning and its own combo independently, so one can be rejected while the others still
        /// go out, and each reply re-reads its own setting.
        /// </summary>
        private void buttonSetAll1_Click(object sender, EventArgs e)
        {
            SetSensorType();
            SetOutputType();
            SetMSUpperRange();
        }

        private void UCFlex2100_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Each calibration box writes its own register as soon as its value changes, whether the
        /// user or code changed it.
        /// </summary>
        private void nudVLOT_ValueChanged(object sender, EventArgs e)
        {
            SetDacCalib(Flex2100DataModel.MBR_DACCALIBIDX_VLOT, (ushort)nudVLOT.Value);
        }

        private void nudVHIT_ValueChanged(object sender, EventArgs e)
        {
            SetDacCalib(Flex2100DataModel.MBR_DACCALIBIDX_VHIT, (ushort)nudVHIT.Value);
        }

        private void nudVLOM_ValueChanged(object sender, EventArgs e)
        {
            SetDacCalib(Flex2100DataModel.MBR_DACCALIBIDX_VLOM, (ushort)nudVLOM.Value);
        }

        private void nudVHIM_ValueChanged(object sender, EventArgs e)
        {
            SetDacCalib(Flex2100DataModel.MBR_DACCALIBIDX_VHIM, (ushort)nudVHIM.Value);
        }

        private void nudILOT_ValueChanged(object sender, EventArgs e)
        {
            SetDacCalib(Flex2100DataModel.MBR_DACCALIBIDX_ILOT, (ushort)nudILOT.Value);
        }

        private void nudIHIT_ValueChanged(object sender, EventArgs e)
        {
            SetDacCalib(Flex2100DataModel.MBR_DACCALIBIDX_IHIT, (ushort)nudIHIT.Value);
        }

        private void nudILOM_ValueChanged(object sender, EventArgs e)
        {
            SetDacCalib(Flex2100DataModel.MBR_DACCALIBIDX_ILOM, (ushort)nudILOM.Value);
        }

        private void nudIHIM_ValueChanged(object sender, EventArgs e)
        {
            SetDacCalib(Flex2100DataModel.MBR_DACCALIBIDX_IHIM, (ushort)nudIHIM.Value);
        }

        /// <summary>
        /// Writes one register. startReference carries the calibration index from
        /// Flex2100DataModel, and the list carries the single value. The boxes allow 0 to 4095
        /// whole numbers, so the ushort cast in the handlers does not wrap.
        /// </summary>
        private void SetDacCalib(ushort dacCalibRegister,ushort value)
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest commRequest = new CommRequest();

            commRequest.command = (ushort)ENUM_COMMAND_Flex2100.SET_DACCALIB;
            commRequest.startReference = dacCalibRegister;

            IList<DataUnion> dataList = commRequest.data;

            DataUnion dataunion;
            dataunion = new DataUnion();
            dataunion.USHORT16_0 = value;
            dataList.Add(dataunion);

            commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Wired to button1; queues a read of all calibration words.
        /// </summary>
        private void buttonGetDacCalib(object sender, System.EventArgs e)
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show("尚未启动通信");
                return;
            }
            GetDacCalib();
        }
        private void GetDacCalib()
        {
            CommRequest commRequest = new CommRequest();

            commRequest.command = (ushort)ENUM_COMMAND_Flex2100.GET_DACCALIB;

            commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Each of the three mode buttons sets one DAC output mode, and the reply re-reads the mode
        /// to recolour the buttons.
        /// </summary>
        private void buttonDacModeMax_Click(object sender, EventArgs e)
        {
            SetDacMode(Flex2100DataModel.CONST_DACMODE_MAX);
        }

        private void buttonDacModeMin_Click(object sender, EventArgs e)
        {
            SetDacMode(Flex2100DataModel.CONST_DACMODE_MIN);
        }

        private void buttonDacModeNormal_Click(object sender, EventArgs e)
        {
            SetDacMode(Flex2100DataModel.CONST_DACMODE_NORMAL);
        }

        private void SetDacMode(ushort dacMode)
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest commRequest = new CommRequest();

            commRequest.command = (ushort)ENUM_COMMAND_Flex2100.SET_DACMODE;

            IList<DataUnion> dataList = commRequest.data;

            DataUnion dataunion;
            dataunion = new DataUnion();
            dataunion.USHORT16_0 = dacMode;
            dataList.Add(dataunion);

            commService.AddUserRequest(commRequest);
        }
        /// <summary>
        /// Called from the SET_DACMODE case after each mode write.
        /// </summary>
        private void GetDacMode()
        {
            CommRequest commRequest = new CommRequest();

            commRequest.command = (ushort)ENUM_COMMAND_Flex2100.GET_DACMODE;

            commService.AddUserRequest(commRequest);
        }

        private void buttonGetLuxAmp_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show("尚未启动通信");
                return;
            }

            GetLuxAmp();
        }

        /// <summary>
        /// A data-free read; the reply selects the resolution item.
        /// </summary>
        private void GetLuxAmp()
        {
            CommRequest commRequest = new CommRequest();

            commRequest.command = (ushort)ENUM_COMMAND_Flex2100.GET_LUXAMP;

            commService.AddUserRequest(commRequest);
        }
        private void buttonSetLuxAmp_Click(object sender, EventArgs e)
        {
            SetLuxAmp();
        }

        /// <summary>
        /// Sends the selected resolution code as one word, or shows an input error when nothing is
        /// selected.
        /// </summary>
        private void SetLuxAmp()
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show("尚未启动通信");
                return;
            }

            CommRequest commRequest = new CommRequest();

            commRequest.command = (ushort)ENUM_COMMAND_Flex2100.SET_LUXAMP;

            IList<DataUnion> dataList = commRequest.data;

            if (comboBoxLuxAmp.SelectedValue == null)
            {
                System.Windows.Forms.MessageBox.Show("输入错误!");
                return;
            }
            DataUnion dataunion;
            dataunion = new DataUnion();
            dataunion.USHORT16_0 = (ushort)(int)comboBoxLuxAmp.SelectedValue;
            dataList.Add(dataunion);

            commService.AddUserRequest(commRequest);
        }

        private void buttonGetActualHi_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show("尚未启动通信");
                return;
            }
            GetActualHi();
        }

        private void GetActualHi()
        {
            CommRequest commRequest = new CommRequest();

            commRequest.command = (ushort)ENUM_COMMAND_Flex2100.GET_ENGCALIB_ACTUALVALUEHI;

            commService.AddUserRequest(commRequest);
        }

        private void buttonSetActualHi_Click(object sender, EventArgs e)
        {
            SetActualHi();
        }

        /// <summary>
        /// Same two-word split as SetActualLo, high word first, for the second calibration point.
        /// </summary>
        private void SetActualHi()
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show("尚未启动通信");
                return;
            }

            CommRequest commRequest = new CommRequest();

            commRequest.command = (ushort)ENUM_COMMAND_Flex2100.SET_ENGCALIB_ACTUALVALUEHI;

            IList<DataUnion> dataList = commRequest.data;

            uint value;
            try
            {
                value = uint.Parse(textBoxActualHi.Text);
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show("输入错误!");
                return;
            }

            DataUnion dataunion;
            dataunion = new DataUnion();
            dataunion.USHORT16_0 = (ushort)(value / 65536);
            dataList.Add(dataunion);

            dataunion = new DataUnion();
            dataunion.USHORT16_0 = (ushort)(value % 65536);
            dataList.Add(dataunion);

            commService.AddUserRequest(commRequest);
        }

        private void buttonGetExpectedHi_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show("尚未启动通信");
                return;
            }
            GetExpectedHi();
        }

        private void GetExpectedHi()
        {
            CommRequest commRequest = new CommRequest();

            commRequest.command = (ushort)ENUM_COMMAND_Flex2100.GET_ENGCALIB_EXPECTEDVALUEHI;

            commService.AddUserRequest(commRequest);
        }

        private void buttonSetExpectedHi_Click(object sender, EventArgs e)
        {
            SetExpectedHi();
        }

        /// <summary>
        /// Same two-word split, for the expected value of the second calibration point; the reply
        /// triggers GetExpectedHi.
        /// </summary>
        private void SetExpectedHi()
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest commRequest = new CommRequest();

            commRequest.command = (ushort)ENUM_COMMAND_Flex2100.SET_ENGCALIB_EXPECTEDVALUEHI;

            IList<DataUnion> dataList = commRequest.data;

            uint value;
            try
            {
                value = uint.Parse(textBoxExpectedHi.Text);
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show("输入错误!");
                return;
            }

            DataUnion dataunion;
            dataunion = new DataUnion();
            dataunion.USHORT16_0 = (ushort)(value / 65536);
            dataList.Add(dataunion);

            dataunion = new DataUnion();
            dataunion.USHORT16_0 = (ushort)(value % 65536);
            dataList.Add(dataunion);

            commService.AddUserRequest(commRequest);
        }
    }
}
