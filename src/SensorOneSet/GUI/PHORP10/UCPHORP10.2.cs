/*
 * Drives a WinForms panel for one sensor model through a background communication worker. Starting
 * a session builds a CommSrvicePHORP10 from the chosen port parameters and runs its DoWork on a
 * new thread. It then queues an unlock request followed by a full parameter read. Every Get and
 * Set helper only builds a CommRequest, holding a command code and optional 16-bit words, and
 * queues it on that worker. Replies come back through the MessageSend event on the worker thread,
 * _subthread_MessageSend moves them to the UI thread, and Message dispatches on the reply's
 * command to fill controls and the status line, with most write replies, success or failure,
 * followed by a read of the same setting. The commService field is the running flag, tested by
 * IsRunning and cleared by Stop, while IsSpinProcessed gates the four DAC spin boxes so that a
 * spin change sends at most one write until a reply re-arms them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties;

namespace Com.DrasaRen.SensorOneSet.GUI.PHORP10
{
    public partial class UCPHORP10 : UserControl, ICommController
    {
        /// <summary>
        /// Registers the control with the shared CommPortManager as soon as the designer has built
        /// the child controls; this is the same manager whose StopAllCommController is called at
        /// the start of each session.
        /// </summary>
        public UCPHORP10()
        {
            InitializeComponent();
            CommPortManager.GetInstance().AddCloseableWindow(this);
        }

        /// <summary>
        /// Setting the parameters also rewrites the read-only summary text through setCommParams,
        /// which reads the object's fields, so the assigned value must not be null.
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

        #region ============= Private Variables ==============

        public DeviceCommParams deviceCommParams = null;

        /// <summary>
        /// Null whenever no session is running; IsRunning tests exactly this field and Stop sets it
        /// back to null.
        /// </summary>
        private CommSrvicePHORP10 commService = null;

        /// <summary>
        /// Gate for the DAC spin boxes. While it is true, a ValueChanged event sends one write and
        /// then sets it to false. It becomes true again after a successful SET_DACCALIB reply or at
        /// the end of a successful GET_DACCALIB update.
        /// </summary>
        private bool IsSpinProcessed = true;

        /// <summary>
        /// Filled at load time in the fixed order VLOT, VHIT, ILOT, IHIT; the GET_DACCALIB case
        /// writes the i-th returned word into the i-th entry, so this order has to follow the order
        /// of the words in that reply.
        /// </summary>
        private NumericUpDown[] arrayNudDacCalib;

        #endregion

        /// <summary>
        /// Stops every controller registered with the manager first. It then takes the device
        /// pre-selected through GlobalData or, when there is none, asks for one in a dialog.
        /// Cancelling the dialog returns before any worker or request exists, so the panel stays
        /// idle.
        /// </summary>
        private void buttonStartComm_Click(object sender, EventArgs e)
        {           
            CommPortManager.GetInstance().StopAllCommController();

            deviceCommParams = GlobalData.SelectedDeviceCommParams;
            // Cleared once taken, so a later start does not reuse the same selection and falls
            // back to the dialog instead.
            GlobalData.SelectedDeviceCommParams = null;

            if (deviceCommParams == null)
            {//没有选择设备进行通讯
                FormDeviceCommParams formDeviceCommParams = new FormDeviceCommParams();
                if (DialogResult.OK == formDeviceCommParams.ShowDialog())
                {
                    // Only this dialog path calls setCommParams; a pre-selected device is stored
                    // in the field directly, not through the property, so the summary text is not
                    // rewritten for it.
                    deviceCommParams = formDeviceCommParams.deviceCommParams;
                    setCommParams();
                }
                else
                {
                    return;
                }
               
            }

            //通讯服务线程初始化
            commService = new CommSrvicePHORP10(deviceCommParams);
            // The handler runs on the worker thread, which is why it does nothing but forward the
            // reply to the UI thread.
            commService.MessageSend += new CommSrvicePHORP10.MessageEventHandler(_subthread_MessageSend);
            Thread t = new Thread(new ThreadStart(commService.DoWork));
            //设置线程语言环境
            int langindex = Settings.Default.LANGUAGE_IDX;
            // Language index 0 selects Chinese and every other index selects English. Only the
            // worker thread's UI culture is set, and that culture governs resource lookups made on
            // that thread.
            if (langindex == 0)
            {
                t.CurrentUICulture = new CultureInfo("zh-CN");
            }
            else
            {
                t.CurrentUICulture = new CultureInfo("en-US");
            }
            t.Name = "CommServicePHORP10";
            // After Start the code spins until IsAlive turns true, so the unlock request and the
            // full refresh queued next are added only once the worker thread is running.
            t.Start();
            while (!t.IsAlive) ;

            //解锁
            SetDebugEnablePassword();

            //读取设备所有参数
            RefreshDeviceParams();

            // The buttons and the marquee bar switch to the running state only after the requests
            // are queued; Stop switches them back.
            buttonStartComm.Enabled = false;
            buttonStopComm.Enabled = true;
            progressBar.Style = ProgressBarStyle.Marquee;

        }

        /// <summary>
        /// Queues one read per setting, in this order: module info, name and version, serial
        /// settings, measurement, temperature compensation, analog output selection and the three
        /// calibration words. Each reply is handled on its own in Message, so one failed read
        /// leaves only its own controls stale. Sensor type, output type, range, DAC and
        /// raw-calibration values are not part of this set and need their own buttons.
        /// </summary>
        private void RefreshDeviceParams()
        {
            //获取模块信息
            GetModInfo();

            //获取设备信息
            GetDeviceInfo();

            //获取串口参数
            GetUsart();


            //获取测量值
            GetMSV();

            // Temperature compensation and analog output selection come after the measurement, so
            // their combo boxes fill in only after the measured values are shown.
            GetTempCompensateEnable();

            GetAnalogOutputSel();
            
            GetCalibPH4();

            GetCalibPH7();

            GetCalibPHORP10();
        }

        private void buttonStopComm_Click(object sender, EventArgs e)
        {
            Stop();
        }

        /// <summary>
        /// Binds each combo box to its PHORP10DataModel list, with Name displayed and Value exposed
        /// as SelectedValue. Message later selects items by assigning an int SelectedValue, and the
        /// Set helpers unbox SelectedValue as int, so the bound Value members have to be ints for
        /// both paths to work.
        /// </summary>
        private void UCPHORP10_Load(object sender, EventArgs e)
        {          
            comboBoxUsartProtocol.DataSource = PHORP10DataModel.commProtocol;
            comboBoxUsartProtocol.DisplayMember = "Name";
            comboBoxUsartProtocol.ValueMember = "Value";            


            comboBoxUsartBaudrate.DataSource = PHORP10DataModel.commBaudrate;
            comboBoxUsartBaudrate.DisplayMember = "Name";
            comboBoxUsartBaudrate.ValueMember = "Value";

            comboBoxUsartDataBits.DataSource = PHORP10DataModel.commDatabits;
            comboBoxUsartDataBits.DisplayMember = "Name";
            comboBoxUsartDataBits.ValueMember = "Value";
            // SelectedIndex -1 blanks the box so that it shows nothing until the device reports a
            // value. Protocol and baud rate above keep the first item that binding selects.
            comboBoxUsartDataBits.SelectedIndex = -1;

            comboBoxUsartParity.DataSource = PHORP10DataModel.commParity;
            comboBoxUsartParity.DisplayMember = "Name";
            comboBoxUsartParity.ValueMember = "Value";
            comboBoxUsartParity.SelectedIndex = -1;

            comboBoxUsartStopBits.DataSource = PHORP10DataModel.commStopbits;
            comboBoxUsartStopBits.DisplayMember = "Name";
            comboBoxUsartStopBits.ValueMember = "Value";
            comboBoxUsartStopBits.SelectedIndex = -1;

            comboBoxSensorType.DataSource = PHORP10DataModel.sensorType;
            comboBoxSensorType.DisplayMember = "Name";
            comboBoxSensorType.ValueMember = "Value";
            comboBoxSensorType.SelectedIndex = -1;

            comboBoxOutputType.DataSource = PHORP10DataModel.outputType;
            comboBoxOutputType.DisplayMember = "Name";
            comboBoxOutputType.ValueMember = "Value";
            comboBoxOutputType.SelectedIndex = -1;

            comboBoxMSUpperRange.DataSource = PHORP10DataModel.msUpperRange;
            comboBoxMSUpperRange.DisplayMember = "Name";
            comboBoxMSUpperRange.ValueMember = "Value";
            comboBoxMSUpperRange.SelectedIndex = -1;

            comboBoxTempCompensate.DataSource = PHORP10DataModel.tempCompensateEnable;
            comboBoxTempCompensate.DisplayMember = "Name";
            comboBoxTempCompensate.ValueMember = "Value";
            comboBoxTempCompensate.SelectedIndex = -1;


            comboBoxAnalogOutputSel.DataSource = PHORP10DataModel.analogOutputSel;
            comboBoxAnalogOutputSel.DisplayMember = "Name";
            comboBoxAnalogOutputSel.ValueMember = "Value";
            comboBoxAnalogOutputSel.SelectedIndex = -1;

            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            progressBar.Style = ProgressBarStyle.Blocks;

            groupBoxFactoryConfig.Visible = false;
            textBoxDeviceManuDate.Enabled = false;
            textBoxDeviceManuTime.Enabled = false;
            textBoxDeviceSerNo.Enabled = false;
            buttonFillModInfo.Visible = false;
            buttonSetModInfo.Visible = false;

            // The four DAC spin boxes stay disabled until a GET_OUTPUTTYPE reply enables the
            // voltage pair or the current pair, matching the device's output type.
            arrayNudDacCalib = new NumericUpDown[] { nudVLOT, nudVHIT, nudILOT, nudIHIT };
            for (int i = 0; i < arrayNudDacCalib.Length; i++)
            {
                arrayNudDacCalib[i].Enabled = false;
            }
        }

        /// <summary>
        /// Delegate shape that Invoke needs for Message, taking the event args as its single
        /// argument.
        /// </summary>
        public delegate void MessageHandler(MessageEventArgs e);

        /// <summary>
        /// Called on the worker thread. Invoke runs Message synchronously on the UI thread and
        /// blocks the worker until Message returns. Any exception from Message, or from Invoke
        /// itself when the control's handle is gone, is caught here and dropped, so a failing reply
        /// produces no error on either thread.
        /// </summary>
        private void _subthread_MessageSend(object sender, MessageEventArgs e)
        {
            try
            {
                MessageHandler callback = new MessageHandler(this.Message);
                this.Invoke(callback, new object[] { e });
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Stamps the text with the local date and time and shows it in a modal box. Because
        /// Message runs inside Invoke, a box opened while handling a reply also holds the worker
        /// thread until the user closes it.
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
        /// Runs on the UI thread once for each reply. Before the switch, the status box turns red
        /// for any error code other than ERROR_NONE and light green otherwise, so even a command
        /// with no case still recolours it. Each case reads response.data only on success and adds
        /// the device's errorText to the status line in both outcomes. Most write cases also open a
        /// modal box and then queue a read of the same setting.
        /// </summary>
        public void Message(MessageEventArgs e)
        {            
            CommResponse response = e.commRespose;
            // The reply's int command is cast to this module's enum; a code with no matching case
            // changes nothing beyond the status colour.
            ENUM_COMMAND_PHORP10 command = (ENUM_COMMAND_PHORP10)response.command;


            if (response.errorCode != (int)ERROR_CODE.ERROR_NONE)
            {
                textBoxCurrentStatus.BackColor = Color.Red;                 
            }
            else
            {
                textBoxCurrentStatus.BackColor = Color.LightGreen;
            }
            #region MSV
            switch (command)
            {
                case ENUM_COMMAND_PHORP10.GET_MEASVALUE:
                    if (response.errorCode != (int)ERROR_CODE.ERROR_NONE)
                    {
                        string strFail = Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_FAIL");
                        SetCurrentStatus(strFail + "\t" + response.errorText);
                    }
                    else
                    {
                        // Three signed words arrive in the order temperature, pH, ORP. The first
                        // two are in hundredths and the third in tenths, so raw 2534, 705 and
                        // -1234 show as 25.34, 7.05 and -123.4, using the UI thread's culture for
                        // the decimal separator.
                        short value = response.data[0].SHORT16_0;
                        textBoxMSVTemp.Text = ((float)value / 100).ToString();
                        value = response.data[1].SHORT16_0;
                        textBoxMSVPH.Text = ((float)value / 100).ToString();
                        value = response.data[2].SHORT16_0;
                        textBoxMSVORP.Text = ((float)value / 10).ToString();

                        string strOK = Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_OK");
                        SetCurrentStatus(strOK + "\t" + response.errorText);
                    }
                    break;

                case ENUM_COMMAND_PHORP10.GET_TEMPCOMPENSATE:
                    if (response.errorCode != (int)ERROR_CODE.ERROR_NONE)
                    {
                        string strFail = ResourcesPHORP10.ResourceManager.GetString("READ_TEMP_SENSOR_FAIL");
                        SetCurrentStatus(strFail + "\t" + response.errorText);
                    }
                    else
                    {
                        ushort value = response.data[0].USHORT16_0;
                        // The ushort is widened to int before assignment so that the boxed value
                        // compares equal to the combo's int Value members.
                        this.comboBoxTempCompensate.SelectedValue = (int)value;

                        string strOK = ResourcesPHORP10.ResourceManager.GetString("READ_TEMP_SENSOR_OK");
                        SetCurrentStatus(strOK + "\t" + response.errorText);
                    }
                    break;

                case ENUM_COMMAND_PHORP10.SET_TEMPCOMPENSATE:
                    if (response.errorCode != (int)ERROR_CODE.ERROR_NONE)
                    {
                        string strFail = ResourcesPHORP10.ResourceManager.GetString("WRITE_TEMP_SENSOR_FAIL");
                        string strText = strFail + "\t" + response.errorText;
                        MessageBox.Show(strText);
                        SetCurrentStatus(strText);
                    }
                    else
                    {
                        string strOK = ResourcesPHORP10.ResourceManager.GetString("WRITE_TEMP_SENSOR_OK");
                        string strText = strOK + "\t" + response.errorText;
                        MessageBox.Show(strText);
                        SetCurrentStatus(strText);
                    }

                    // The read runs after either outcome, so the combo box ends up showing the
                    // device's actual setting rather than the one that was attempted.
                    GetTempCompensateEnable();
                    break;

                case ENUM_COMMAND_PHORP10.GET_ANALOGOUTPUTSEL:
                    if (response.errorCode != (int)ERROR_CODE.ERROR_NONE)
                    {
                        string strFail = ResourcesPHORP10.ResourceManager.GetString("READ_ANALOG_OUTTYPE_FAIL");
                        SetCurrentStatus(strFail + "\t" + response.errorText);
                    }
                    else
                    {
                        // Same int widening as the temperature compensation case, so the selection
                        // matches the bound analog-output items.
                        ushort value = response.data[0].USHORT16_0;
                        this.comboBoxAnalogOutputSel.SelectedValue = (int)value;

                        string strOK = ResourcesPHORP10.ResourceManager.GetString("READ_ANALOG_OUTTYPE_OK");
                        SetCurrentStatus(strOK + "\t" + response.errorText);
                    }
                    break;

                case ENUM_COMMAND_PHORP10.SET_ANALOGOUTPUTSEL:
                    if (response.errorCode != (int)ERROR_CODE.ERROR_NONE)
                    {
                        string strFail = ResourcesPHORP10.ResourceManager.GetString("WRITE_ANALOG_OUTTYPE_FAIL");
                        string strText = strFail + "\t" + response.errorText;
                        MessageBox.Show(strText);
                        SetCurrentStatus(strText);
                    }
                    else
                    {
                        string strOK = ResourcesPHORP10.ResourceManager.GetString("WRITE_ANALOG_OUTTYPE_OK");
                        string strText = strOK + "\t" + response.errorText;
                        MessageBox.Show(strText);
                        SetCurrentStatus(strText);
                    }

                    GetAnalogOutputSel();
                    break;

                case ENUM_COMMAND_PHORP10.GET_SENSORTYPE:
                    if (response.errorCode != (int)ERROR_CODE.ERROR_NONE)
                    {
                        SetCurrentStatus("读取传感器类型失败" + "\t" + response.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取传感器类型成功" + "\t" + response.errorText);
                        ushort value = response.data[0].USHORT16_0;
                        comboBoxSensorType.SelectedValue = (int)value;
                    }
                    break;

                case ENUM_COMMAND_PHORP10.SET_SENSORTYPE:
                    if (response.errorCode != (int)ERROR_CODE.ERROR_NONE)
                    {
                        string strText = "设置传感器类型失败" + "\t" + response.errorText;
                        MessageBox.Show(strText);
                        SetCurrentStatus(strText);
                    }
                    else
                    {
                        string strText = "设置传感器类型成功" + "\t"  +response.errorText;
                        MessageBox.Show(strText);
                        SetCurrentStatus(strText);
                    }
                    GetSensorType();
                    break;


                case ENUM_COMMAND_PHORP10.GET_OUTPUTTYPE:
                    if (response.errorCode != (int)ERROR_CODE.ERROR_NONE)
                    {
                        SetCurrentStatus("读取输出类型失败" + "\t" + response.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取输出类型成功" + "\t" + response.errorText);
                        // Read into an int so that it can be compared directly with the
                        // output-type constants and still select the bound item.
                        int value = response.data[0].USHORT16_0;
                        comboBoxOutputType.SelectedValue = value;
                        // A voltage type, with or without RS485, enables the two voltage DAC
                        // boxes, and a current type enables the two current boxes. RS485 alone
                        // disables all four. Any other value leaves their enabled state as it was.
                        if ((value == PHORP10DataModel.CONST_OUTPUTTYPE_U) || (value == PHORP10DataModel.CONST_OUTPUTTYPE_U_RS485))
                        {
                            nudVLOT.Enabled = true;
                            nudVHIT.Enabled = true;
                            nudILOT.Enabled = false;
                            nudIHIT.Enabled = false;
                        }
                        if ((value == PHORP10DataModel.CONST_OUTPUTTYPE_I) || (value == PHORP10DataModel.CONST_OUTPUTTYPE_I_RS485))
                        {
                            nudVLOT.Enabled = false;
                            nudVHIT.Enabled = false;
                            nudILOT.Enabled = true;
                            nudIHIT.Enabled = true;
                        }
                        if (value == PHORP10DataModel.CONST_OUTPUTTYPE_RS485)
                        {
                            nudVLOT.Enabled = false;
                            nudVHIT.Enabled = false;
                            nudILOT.Enabled = false;
                            nudIHIT.Enabled = false;
                        }
                    }
                    break;

                case ENUM_COMMAND_PHORP10.SET_OUTPUTTYPE:
                    if (response.errorCode != (int)ERROR_CODE.ERROR_NONE)
                    {
                        string strText = "设置输出类型失败" + "\t"  + response.errorText;
                        MessageBox.Show(strText);
                        SetCurrentStatus(strText);
                    }
                    else
                    {
                        string strText = "设置输出类型成功" + "\t" + response.errorText;
                        MessageBox.Show(strText);
                        SetCurrentStatus(strText);
                    }
                    GetOutputType();
                    break;

                case ENUM_COMMAND_PHORP10.GET_PHRANGE:
                    if (response.errorCode != (int)ERROR_CODE.ERROR_NONE)
                    {
                        SetCurrentStatus("读取最大含水量失败" + "\t" + response.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取最大含水量成功" + "\t" + response.errorText);
                        ushort value = response.data[0].USHORT16_0;
                        comboBoxMSUpperRange.SelectedValue =(int) value;
                    }
                    break;

                case ENUM_COMMAND_PHORP10.SET_PHRANGE:
                    if (response.errorCode != (int)ERROR_CODE.ERROR_NONE)
                    {
                        string strText = "设置最大含水量失败" + "\t"  +response.errorText;
                        MessageBox.Show(strText);
                        SetCurrentStatus(strText);
                    }
                    else
                    {
                        string strText = "设置最大含水量成功" + "\t"  +response.errorText;
                        MessageBox.Show(strText);
                        SetCurrentStatus(strText);
                    }
                    GetMSUpperRange();
                    break;

                case ENUM_COMMAND_PHORP10.GET_FACTORYRAWAD:
                    if (response.errorCode != (int)ERROR_CODE.ERROR_NONE)
                    {
                        SetCurrentStatus("读取工厂原始AD失败" + "\t" + response.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取工厂原始AD成功" + "\t" + response.errorText);
                        // The unsigned word is reinterpreted as signed, so 65535 shows as -1.
                        short rawValue = (short)response.data[0].USHORT16_0;
                        textBoxFactoryRawAD.Text = rawValue.ToString();
                    }
                    break;

                case ENUM_COMMAND_PHORP10.GET_CALIBRAWNEG1000MV:
                    if (response.errorCode != (int)ERROR_CODE.ERROR_NONE)
                    {
                        SetCurrentStatus("读取校准值-1000mV失败" + "\t" + response.errorText);
                    }
                    else
                    {
                        // Calibration words travel as ushort but are shown signed: (short)64536
                        // gives -1000, which undoes the (ushort) cast in SetRawNeg1000mV.
                        short value = (short)response.data[0].USHORT16_0;
                        textBoxRawNeg1000mV.Text = value.ToString();

                        SetCurrentStatus("读取校准值-1000mV成功" + "\t" + response.errorText);
                    }
                    break;

                case ENUM_COMMAND_PHORP10.SET_CALIBRAWNEG1000MV:
                    if (response.errorCode != (int)ERROR_CODE.ERROR_NONE)
                    {
                        string strText = "设置校准值-1000mV失败" + "\t"  + response.errorText;
                        MessageBox.Show(strText);
                        SetCurrentStatus(strText);
                    }
                    else
                    {
                        string strText = "设置校准值-1000mV成功" + "\t" + response.errorText;
                        MessageBox.Show(strText);
                        SetCurrentStatus(strText);
                    }
                    // Like every calibration write, the read after either outcome puts the
                    // device's stored word back into the text box, replacing whatever was typed.
                    GetCalibRawNeg1000mV();
                    break;

                case ENUM_COMMAND_PHORP10.GET_CALIBRAW0MV:
                    if (response.errorCode != (int)ERROR_CODE.ERROR_NONE)
                    {
                        SetCurrentStatus("读取校准值0mV失败" + "\t" + response.errorText);
                    }
                    else
                    {
                        short value = (short)response.data[0].USHORT16_0;
                        this.textBoxRaw0mV.Text = value.ToString();

                        SetCurrentStatus("读取校准值0mV成功" + "\t" + response.errorText);
                    }
                    break;

                case ENUM_COMMAND_PHORP10.SET_CALIBRAW0MV:
                    if (response.errorCode != (int)ERROR_CODE.ERROR_NONE)
                    {
                        string strText = "设置校准值0mV失败" + "\t"  +response.errorText;
                        MessageBox.Show(strText);
                        SetCurrentStatus(strText);
                    }
                    else
                    {
                        string strText = "设置校准值0mV成功" + "\t"  + response.errorText;
                        MessageBox.Show(strText);
                        SetCurrentStatus(strText);
                    }
                    GetCalibRaw0mV();
                    break;

                case ENUM_COMMAND_PHORP10.GET_CALIBRAWPOS1000MV:
                    if (response.errorCode != (int)ERROR_CODE.ERROR_NONE)
                    {
                        SetCurrentStatus("读取校准值+1000mV失败"+ "\t" + response.errorText);
                    }
                    else
                    {
                        short value = (short)response.data[0].USHORT16_0;
                        this.textBoxRawPos1000mV.Text = value.ToString();

                        SetCurrentStatus("读取校准值+1000mV成功" + "\t" + response.errorText);
                    }
                    break;

                case ENUM_COMMAND_PHORP10.SET_CALIBRAWPOS1000MV:
                    if (response.errorCode != (int)ERROR_CODE.ERROR_NONE)
                    {
                        string strText = "设置校准值+1000mV失败" + "\t"  + response.errorText;
                        MessageBox.Show(strText);
                        SetCurrentStatus(strText);
                    }
                    else
                    {
                        string strText = "设置校准值+1000mV成功"  + "\t" + response.errorText;
                        MessageBox.Show(strText);
                        SetCurrentStatus(strText);
                    }
                    GetCalibRawPos1000mV();
                    break;


                case ENUM_COMMAND_PHORP10.GET_ENGCALIBPH4:
                    if (response.errorCode != (int)ERROR_CODE.ERROR_NONE)
                    {
                        string strFail = ResourcesPHORP10.ResourceManager.GetString("READ_PH4_CALIBVALUE_FAIL");
                        SetCurrentStatus(strFail + "\t" + response.errorText);
                    }
                    else
                    {                        
                        // Same signed view as the raw words. A reading above FACTORY_AD_PH4_HIGH
                        // or below FACTORY_AD_PH4_LOW turns the box yellow as an out-of-range
                        // warning, and an in-range reading resets it to white so an earlier
                        // warning clears. A value equal to either bound counts as in range.
                        short value = (short)response.data[0].USHORT16_0;
                        textBoxCalibPH4.Text = value.ToString();
                        if ((value > PHORP10DataModel.FACTORY_AD_PH4_HIGH) || (value < PHORP10DataModel.FACTORY_AD_PH4_LOW))
                        {
                            textBoxCalibPH4.BackColor = Color.Yellow;
                        }
                        else
                        {
                            textBoxCalibPH4.BackColor = Color.White;
                        }

                        string strOK = ResourcesPHORP10.ResourceManager.GetString("READ_PH4_CALIBVALUE_OK");
                        SetCurrentStatus(strOK + "\t" + response.errorText);
                    }
                    break;

                case ENUM_COMMAND_PHORP10.SET_ENGCALIBPH4:
                    if (response.errorCode != (int)ERROR_CODE.ERROR_NONE)
                    {
                        string strFail = ResourcesPHORP10.ResourceManager.GetString("WRITE_PH4_CALIBVALUE_FAIL");
                        string strText = strFail + "\t" + response.errorText;
                        MessageBox.Show(strText);
                        SetCurrentStatus(strText);
                    }
                    else
                    {
                        string strOK = ResourcesPHORP10.ResourceManager.GetString("WRITE_PH4_CALIBVALUE_OK");
                        string strText = strOK + "\t" + response.errorText;
                        MessageBox.Show(strText);
                        SetCurrentStatus(strText);
                    }

                    // The read after the write also refreshes the yellow range warning for the new
                    // value.
                    GetCalibPH4();
                    break;

                case ENUM_COMMAND_PHORP10.GET_ENGCALIBPH7:
                    if (response.errorCode != (int)ERROR_CODE.ERROR_NONE)
                    {
                        string strFail = ResourcesPHORP10.ResourceManager.GetString("READ_PH7_CALIBVALUE_FAIL");
                        SetCurrentStatus(strFail + "\t" + response.errorText);
                    }
                    else
                    {
                        short value = (short)response.data[0].USHORT16_0;
                        textBoxCalibPH7.Text = value.ToString();
                        // Same inclusive range check as the PH4 case, using the PH7 bounds.
                        if ((value > PHORP10DataModel.FACTORY_AD_PH7_HIGH) || (value < PHORP10DataModel.FACTORY_AD_PH7_LOW))
                        {
                            textBoxCalibPH7.BackColor = Color.Yellow;
                        }
                        else
                        {
                            textBoxCalibPH7.BackColor = Color.White;
                        }
                        string strOK = ResourcesPHORP10.ResourceManager.GetString("READ_PH7_CALIBVALUE_OK");
                        SetCurrentStatus(strOK + "\t" + response.errorText);
                    }
                    break;

                case ENUM_COMMAND_PHORP10.SET_ENGCALIBPH7:
                    if (response.errorCode != (int)ERROR_CODE.ERROR_NONE)
                    {
                        string strFail = ResourcesPHORP10.ResourceManager.GetString("WRITE_PH7_CALIBVALUE_FAIL");
                        string strText = strFail + "\t" + response.errorText;                        
                        MessageBox.Show(strText);
                        SetCurrentStatus(strText);
                    }
                    else
                    {
                        string strOK = ResourcesPHORP10.ResourceManager.GetString("WRITE_PH7_CALIBVALUE_OK");                     
                        string strText = strOK + "\t" + response.errorText;
                        MessageBox.Show(strText);
                        SetCurrentStatus(strText);
                    }

                    GetCalibPH7();
                    break;

                case ENUM_COMMAND_PHORP10.GET_ENGCALIBPHORP10:
                    if (response.errorCode != (int)ERROR_CODE.ERROR_NONE)
                    {
                        string strFail = ResourcesPHORP10.ResourceManager.GetString("READ_PH10_CALIBVALUE_FAIL");
                        SetCurrentStatus(strFail + "\t" + response.errorText);
                    }
                    else
                    {
                        short value = (short)response.data[0].USHORT16_0;
                        textBoxCalibPHORP10.Text = value.ToString();
                        // Same inclusive range check, using the PHORP10 bounds.
                        if ((value > PHORP10DataModel.FACTORY_AD_PHORP10_HIGH) || (value < PHORP10DataModel.FACTORY_AD_PHORP10_LOW))
                        {
                            textBoxCalibPHORP10.BackColor = Color.Yellow;
                        }
                        else
                        {
                            textBoxCalibPHORP10.BackColor = Color.White;
                        }
                        string strOK = ResourcesPHORP10.ResourceManager.GetString("READ_PH10_CALIBVALUE_OK");
                        SetCurrentStatus(strOK + "\t" + response.errorText);
                    }
                    break;

                case ENUM_COMMAND_PHORP10.SET_ENGCALIBPHORP10:
                    if (response.errorCode != (int)ERROR_CODE.ERROR_NONE)
                    {
                        string strFail = ResourcesPHORP10.ResourceManager.GetString("WRITE_PH10_CALIBVALUE_FAIL");
                        string strText = strFail + "\t" + response.errorText;
                        MessageBox.Show(strText);
                        SetCurrentStatus(strText);
                    }
                    else
                    {
                        string strOK = ResourcesPHORP10.ResourceManager.GetString("WRITE_PH10_CALIBVALUE_OK");
                        string strText = strOK + "\t" + response.errorText;
                        MessageBox.Show(strText);
                        SetCurrentStatus(strText);
                    }

                    GetCalibPHORP10();
                    break;              
                #endregion

                #region DEVICEINFO

                case ENUM_COMMAND_PHORP10.GET_DEVICE_NAMEVERSION:
                    if (response.errorCode != (int)ERROR_CODE.ERROR_NONE)
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_FAIL") + "\t" + response.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_OK") + "\t" + response.errorText);
                        // The reply may carry no more words than MBR_DEVICE_NAMEVERSION_NUM,
                        // because the copy below walks data.Count into this array. It needs at
                        // least four words, since indexes 0 to 3 are read.
                        short[] value = new short[PHORP10DataModel.MBR_DEVICE_NAMEVERSION_NUM];

                        IList<DataUnion> data = response.data;
                        for (int i = 0; i < data.Count; i++)
                        {
                            DataUnion d = data[i];
                            value[i] = d.SHORT16_0;
                        }

                        short productSeries = value[0];
                        short productModel = value[1];
                        short hardVersion = value[2];
                        short softVersion = value[3];

                        string strDevice;
                        // The name is known only when the series word equals
                        // MODULEINFO_PRODUCT_SERIES and the model word, read as unsigned, is 10;
                        // every other pair gives the unknown-device text.
                        switch (productSeries)
                        {
                            case PHORP10DataModel.MODULEINFO_PRODUCT_SERIES:
                                switch ((ushort)productModel)
                                {
                                    case 10:
                                        strDevice = Common.Constant.CONST_DEVICE_PHORP10;
                                        break;
                                    default:
                                        strDevice = Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
                                        break;
                                }

                                break;
                            default:
                                strDevice = Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
                                break;
                        }
                        strDevice += " ";
                        strDevice += "Ver";

                        // Each version word holds the major number in its high byte and the minor
                        // number in its low byte, so 258 (0x0102) becomes "1.2". The finished text
                        // is the name, a space, "Ver", the hardware version, a space and the
                        // software version, for example "name Ver1.2 1.3".
                        string strVer = string.Format("{0}.{1}", value[2] / 256, value[2] % 256);
                        strDevice += strVer;
                        strDevice += " ";
                        strVer = string.Format("{0}.{1}", value[3] / 256, value[3] % 256);
                        strDevice += strVer;


                        //DAC校准设置最大最小值
                        for (int i = 0; i < arrayNudDacCalib.Length; i++)
                        {
                            // Once a device identifies itself, the spin boxes are widened from the
                            // designer's limit of 1023 to 4095 with a step of 4. NumericUpDown
                            // throws when Value exceeds Maximum, so GET_DACCALIB words above 1023
                            // can be shown only after this has run.
                            NumericUpDown nud = arrayNudDacCalib[i];
                            nud.Maximum = 4095;
                            nud.Increment = 4;
                        }                        

                        textBoxDeviceInfo.Text = strDevice;
                    }
                    break;
 #endregion

                #region DEVICE_INFOR
                case ENUM_COMMAND_PHORP10.GET_MODINFO:
                    if (response.errorCode != (int)ERROR_CODE.ERROR_NONE)
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MODINFO_FAIL") + "\t" + response.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MODINFO_OK") + "\t" + response.errorText);
                        // The buffer is one longer than MBR_D_MODINFO_NUM. Indexes 0 to 3 are read
                        // below, so the reply must supply at least four words.
                        short[] value = new short[PHORP10DataModel.MBR_D_MODINFO_NUM + 1];

                        IList<DataUnion> data = response.data;
                        for (int i = 0; i < data.Count; i++)
                        {
                            DataUnion d = data[i];
                            value[i] = d.SHORT16_0;
                        }


                        // The year is a whole word, while month/day and hour/minute each share one
                        // word as high and low byte, the layout SetModInfo builds. A time word of
                        // 3614 splits into 3614 / 256 = 14 and 3614 % 256 = 30 and shows as
                        // "14:30". Nothing is zero-padded, so 9:05 shows as "9:5".
                        string strDate = string.Format("{0}-{1}-{2}", value[0], value[1] / 256, value[1] % 256);
                        textBoxDeviceManuDate.Text = strDate;

                        strDate = string.Format("{0}:{1}", value[2] / 256, value[2] % 256);
                        textBoxDeviceManuTime.Text = strDate;

                        short SerialNO = value[3];
                        textBoxDeviceSerNo.Text = SerialNO.ToString();
                    }
                    break;

                case ENUM_COMMAND_PHORP10.SET_MODINFO:
                    if (response.errorCode != (int)ERROR_CODE.ERROR_NONE)
                    {
                        SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_MODINFO_FAIL") + "\t" + response.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_MODINFO_OK") + "\t" + response.errorText);
                    }

                    GetModInfo();
                    break;

                case ENUM_COMMAND_PHORP10.GET_USART:
                    if (response.errorCode != (int)ERROR_CODE.ERROR_NONE)
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_USART_FAIL") + "\t" + response.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_USART_OK") + "\t" + response.errorText);
                        // Words arrive in the order address, baud rate, protocol, parity, data
                        // bits, stop bits, response delay and active output interval, the same
                        // order buttonSetUsart writes them in.
                        short[] value = new short[PHORP10DataModel.MBR_USART_NUM + 1];

                        IList<DataUnion> data = response.data;
                        for (int i = 0; i < data.Count; i++)
                        {
                            DataUnion d = data[i];
                            value[i] = d.SHORT16_0;
                        }

                        textBoxUsartAddress.Text = value[0].ToString();
                        // Each short is cast to int so that SelectedValue matches the bound int
                        // Values.
                        comboBoxUsartBaudrate.SelectedValue = (int)value[1];
                        comboBoxUsartProtocol.SelectedValue = (int)value[2];
                        comboBoxUsartParity.SelectedValue = (int)value[3];
                        comboBoxUsartDataBits.SelectedValue = (int)value[4];
                        comboBoxUsartStopBits.SelectedValue = (int)value[5];
                        textBoxUsartResponseDelay.Text = value[6].ToString();
                        textBoxUsartActiveOutputInterval.Text = value[7].ToString();
                    }
                    break;

                case ENUM_COMMAND_PHORP10.SET_USART:
                    if (response.errorCode != (int)ERROR_CODE.ERROR_NONE)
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

                #region DEBUG OR DAC PARAMS
                // Whether the unlock succeeds or fails, its reply triggers a full
                // RefreshDeviceParams. Starting a session queues the unlock and a refresh back to
                // back, so each start reads every setting in that set twice.
                case ENUM_COMMAND_PHORP10.SET_DEBUGENABLE_PASSWORD:
                    if (response.errorCode != (int)ERROR_CODE.ERROR_NONE)
                    {
                        string strText = "设置解锁失败" + "\t" + response.errorText;
                        SetCurrentStatus(strText);
                    }
                    else
                    {
                        string strText = "设置解锁成功" + "\t" + response.errorText;
                        SetCurrentStatus(strText);
                    }

                    RefreshDeviceParams();
                    break;

                case ENUM_COMMAND_PHORP10.GET_DACCALIB:
                    if (response.errorCode != (int)ERROR_CODE.ERROR_NONE)
                    {
                        SetCurrentStatus("读取输出校准数据失败" + "\t" + response.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取输出校准数据成功" + "\t" + response.errorText);
                        ushort[] value = new ushort[PHORP10DataModel.MBR_DACCALIBIDX_NUM];
                        // The gate is closed while the values are assigned, because the
                        // ValueChanged handlers also fire on changes made in code and would
                        // otherwise turn this read into writes. It is opened again once every word
                        // is copied.
                        IsSpinProcessed = false;
                        IList<DataUnion> data = response.data;
                        // The i-th word goes to the i-th spin box, so the reply can hold at most
                        // four words.
                        for (int i = 0; i < data.Count; i++)
                        {
                            DataUnion d = data[i];
                            arrayNudDacCalib[i].Value = d.USHORT16_0;
                        }

                        IsSpinProcessed = true;
                    }
                    break;

                case ENUM_COMMAND_PHORP10.SET_DACCALIB:
                    if (response.errorCode != (int)ERROR_CODE.ERROR_NONE)
                    {
                        string strText = "设置输出校准数据失败" + "\t" + response.errorText;
                        MessageBox.Show(strText);
                        SetCurrentStatus(strText);
                    }
                    else
                    {
                        string strText = "设置输出校准数据成功" + "\t" + response.errorText;
                        SetCurrentStatus(strText);
                        // Only a successful write re-opens the gate here. After a failure, the
                        // GET_DACCALIB read queued below re-opens it when that read succeeds; if
                        // the read fails too, spin changes go on being ignored until a later read
                        // succeeds.
                        IsSpinProcessed = true;
                    }
                    GetDacCalib();
                    break;

                case ENUM_COMMAND_PHORP10.GET_DACMODE:
                    if (response.errorCode != (int)ERROR_CODE.ERROR_NONE)
                    {
                        SetCurrentStatus("读取DAC输出模式失败" + "\t" + response.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取DAC输出模式成功" + "\t" + response.errorText);

                        IList<DataUnion> data = response.data;
                        ushort value = data[0].USHORT16_0;
                        // Exactly one of the three buttons turns green. Max and Min match their
                        // own constants, and every other value, not only CONST_DACMODE_NORMAL,
                        // lights Normal.
                        if (value == PHORP10DataModel.CONST_DACMODE_MAX)
                        {
                            buttonDacModeMax.BackColor = Color.Green;
                            buttonDacModeMin.BackColor = Color.Gray;
                            buttonDacModeNormal.BackColor = Color.Gray;
                        }
                        else if (value == PHORP10DataModel.CONST_DACMODE_MIN)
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

                case ENUM_COMMAND_PHORP10.SET_DACMODE:
                    if (response.errorCode != (int)ERROR_CODE.ERROR_NONE)
                    {
                        string strText = "设置DAC输出模式失败" + "\t" + response.errorText;
                        MessageBox.Show(strText);
                        SetCurrentStatus(strText);
                    }
                    else
                    {
                        string strText = "设置DAC输出模式成功" + "\t" + response.errorText;
                        SetCurrentStatus(strText);                        
                    }
                    GetDacMode();
                    break;              
                #endregion

            }


        }

        /// <summary>
        /// Turns the numeric settings in deviceCommParams into display names by scanning each
        /// Common.Constant list for the matching value. It then fills the localized
        /// INFO_DEVICE_COMM_INFO format with address, protocol, port, baud rate, data bits, parity
        /// and stop bits as arguments 0 to 6.
        /// </summary>
        private void setCommParams()
        {
            byte address;
            string port;
            string baudrate;
            string protocol;
            string databits;
            string parity;
            string stopbits;

             // The Modbus address is narrowed to a byte, so only its low eight bits are shown: 300
             // would display as 44.
             address = (byte)deviceCommParams.modbusAddress;
             port = deviceCommParams.commPort;             
             DataItem item = null;
             // Each loop stops at the first match. When nothing matches, item keeps the last entry
             // scanned, so the last entry's name is shown; the same holds for the four lists
             // below.
             for (int i = 0; i < Common.Constant.commBaudrate.Count; i++)
             {
                 item = (DataItem)Common.Constant.commBaudrate[i];
                 if (item.value == deviceCommParams.commBaudrate)
                 {
                     break;
                 }
             }
             baudrate = item.name;

            for(int i=0; i<Common.Constant.commProtocol.Count; i++)
            {
                item = (DataItem)Common.Constant.commProtocol[i];
                if(item.value == deviceCommParams.commProtocol)
                {
                    break;
                }
            }
            protocol =item.name;
            
            for(int i=0; i<Common.Constant.commDatabits.Count; i++)
            {
                item = (DataItem)Common.Constant.commDatabits[i];
                if(item.value == deviceCommParams.commDatabits)
                {
                    break;
                }
            }
            databits =item.name;

            for(int i=0; i<Common.Constant.commParity.Count; i++)
            {
                item = (DataItem)Common.Constant.commParity[i];
                if(item.value== (int)deviceCommParams.commParity)
                {
                    break;
                }
            }
            parity= item.name;
            
            for(int i=0; i<Common.Constant.commStopbits.Count; i++)
            {
                item = (DataItem)Common.Constant.commStopbits[i];
                if(item.value== (int)deviceCommParams.commStopbits)
                {
                    break;
                }
            }
            stopbits =item.name;

            string strCommParams = string.Format(Resources.ResourceManager.GetString("INFO_DEVICE_COMM_INFO"), 
                address, protocol, port, baudrate, databits, parity, stopbits);
            textBoxCommParams.Text = strCommParams;
        }        
        
        #region BUTTON_ACTION
        /// <summary>
        /// The button handlers share one pattern: while no session runs they refuse with
        /// INFO_COMM_NOT_STARTED, and otherwise they call the matching helper. That helper only
        /// queues a request, and the answer arrives later through Message.
        /// </summary>
        private void buttonGetDeviceInfo_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            GetDeviceInfo();
        }
        /// <summary>
        /// Queues a read with no data words. Its reply fills the name and version text and also
        /// widens the DAC spin box limits.
        /// </summary>
        private void GetDeviceInfo()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_PHORP10.GET_DEVICE_NAMEVERSION;
            commService.AddUserRequest(commRequest);
        }

        private void buttonGetModInfo_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            GetModInfo();
        }
        /// <summary>
        /// Its reply fills the manufacture date, time and serial boxes, which the user cannot edit
        /// while they are disabled.
        /// </summary>
        private void GetModInfo()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_PHORP10.GET_MODINFO;
            commService.AddUserRequest(commRequest);
        }

        private void buttonGetUsart_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            GetUsart();
        }
        private void GetUsart()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_PHORP10.GET_USART;
            commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Validates and packs eight words in the order the GET_USART case reads them back. Any
        /// parse error, or a delay or interval above 250, stops with a message before anything is
        /// queued, so the device never receives a partial set.
        /// </summary>
        private void buttonSetUsart_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            //设置参数
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_PHORP10.SET_USART;
            IList<DataUnion> data = commRequest.data;


            ushort temp;
            DataUnion v;
            //通讯地址
            try
            {
                // ushort.Parse accepts 0 to 65535 and throws on anything else, including an empty
                // box; the catch turns that into INFO_INPUT_ERROR.
                temp = ushort.Parse(textBoxUsartAddress.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            v = new DataUnion();
            v.USHORT16_0 = temp;
            // The combo values that follow are unboxed as int and then narrowed to ushort, so each
            // box needs a selected item whose Value is an int.
            data.Add(v);

            //波特率
            temp = (ushort)(int)comboBoxUsartBaudrate.SelectedValue;
            v = new DataUnion();
            v.USHORT16_0 = temp;
            data.Add(v);

            //协议
            temp = (ushort)(int)comboBoxUsartProtocol.SelectedValue;
            v = new DataUnion();
            v.USHORT16_0 = temp;
            data.Add(v);

            //校验位
            temp = (ushort)(int)comboBoxUsartParity.SelectedValue;
            v = new DataUnion();
            v.USHORT16_0 = temp;
            data.Add(v);

            //数据位            
            temp = (ushort)(int)comboBoxUsartDataBits.SelectedValue;
            v = new DataUnion();
            v.USHORT16_0 = temp;
            data.Add(v);

            //停止位                   
            temp = (ushort)(int)comboBoxUsartStopBits.SelectedValue;          
            v = new DataUnion();
            v.USHORT16_0 = temp;
            data.Add(v);

            //通讯响应延时时间
            try
            {
                temp = ushort.Parse(textBoxUsartResponseDelay.Text.Trim());
                // The same limit of 250 applies to both the response delay and the active output
                // interval; 0 is accepted.
                if (temp > 250)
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
            v = new DataUnion();
            v.USHORT16_0 = temp;
            data.Add(v);

            //主动输出间隔时间
            try
            {
                temp = ushort.Parse(textBoxUsartActiveOutputInterval.Text.Trim());
                if (temp > 250)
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
            v = new DataUnion();
            v.USHORT16_0 = temp;
            data.Add(v);

            // One request carries all eight words. The SET_USART reply shows a modal box and then
            // queues GET_USART to show what the device kept.
            commService.AddUserRequest(commRequest);
        }

        private void buttonFillModInfo_Click(object sender, EventArgs e)
        {
            FillModInfo();
        }
        /// <summary>
        /// Fills the manufacture date and time from the local clock and advances the serial number
        /// by one. An empty box starts from 1068, so it ends up showing 1069. Text that does not
        /// parse as a ushort is replaced by 1068 with no increment. Nothing is sent to the device;
        /// SetModInfo does that.
        /// </summary>
        private void FillModInfo()
        {
          
            DateTime now = DateTime.Now;
            // Written without zero padding, in the "-" and ":" layout that SetModInfo splits apart
            // again.
            textBoxDeviceManuDate.Text = string.Format("{0}-{1}-{2}", now.Year, now.Month, now.Day);
            textBoxDeviceManuTime.Text = string.Format("{0}:{1}", now.Hour, now.Minute);

            string strSerialNo = textBoxDeviceSerNo.Text.Trim();
            if (strSerialNo.Equals(""))
            {//空格，则从序列号1068开始
                textBoxDeviceSerNo.Text = strSerialNo = "1068";
            }

            try
            {
                int itemp = ushort.Parse(strSerialNo);
                itemp++;
                textBoxDeviceSerNo.Text = itemp.ToString();

            }
            catch (Exception)
            {
                textBoxDeviceSerNo.Text = strSerialNo = "1068";
                return;
            }
        }

        private void buttonSetModInfo_Click(object sender, EventArgs e)
        {
            SetModInfo();
        }
        /// <summary>
        /// Reads the three text boxes in the layouts FillModInfo writes and packs four words: year,
        /// month*256+day, hour*256+minute and serial. For 14:30 the time word is 14*256+30 = 3614,
        /// which the GET_MODINFO case splits back into 14 and 30.
        /// </summary>
        private void SetModInfo()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            //设置参数
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_PHORP10.SET_MODINFO;
            IList<DataUnion> data = commRequest.data;

            ushort year;
            ushort month;
            ushort day;
            ushort hour;
            ushort minute;
            ushort serno;

           
            //年，月，日
            string strDate = textBoxDeviceManuDate.Text.Trim();
            string[] strarray = strDate.Split('-');
            year = ushort.Parse(strarray[0]);
            month = ushort.Parse(strarray[1]);
            day = ushort.Parse(strarray[2]);

            //时，分            
            string strTime = textBoxDeviceManuTime.Text.Trim();
            strarray = strTime.Split(':');
            hour = ushort.Parse(strarray[0]);
            minute = ushort.Parse(strarray[1]);

            //序列号
            serno = ushort.Parse(textBoxDeviceSerNo.Text.Trim());

            DataUnion d;

            d = new DataUnion();
            d.USHORT16_0 = year;
            data.Add(d);

            d = new DataUnion();
            // Month and day must each fit in one byte for the packing to round-trip through the
            // GET_MODINFO decoding; the same holds for hour and minute below.
            d.USHORT16_0 = (ushort)(month * 256 + day);
            data.Add(d);

            d = new DataUnion();
            d.USHORT16_0 = (ushort)(hour * 256 + minute);
            data.Add(d);

            d = new DataUnion();
            d.USHORT16_0 = serno;
            data.Add(d);

            // The SET_MODINFO reply shows a stamped modal box and then re-reads the module info,
            // so the boxes show what the device stored.
            commService.AddUserRequest(commRequest);
        }

        private void buttonGetChnlParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            RefreshDeviceParams();
        }

        /// <summary>
        /// Asks the worker to stop, returns the buttons and bar to idle, and clears both
        /// deviceCommParams and commService. After that IsRunning reports false and every guarded
        /// handler refuses. With no session running, it only resets the UI.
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
        /// "Running" means only that a service object exists; the worker thread's state is not
        /// checked.
        /// </summary>
        public bool IsRunning()
        {
            if (commService != null)
                return true;
            else
                return false;
        }
        #endregion

        #region other function
        [DllImport("user32.dll")]
        internal static extern IntPtr GetFocus();
        /// <summary>
        /// Maps the Win32 handle of the calling thread's focused window to a WinForms control,
        /// giving null when that thread has no focused window.
        /// </summary>
        private Control GetFocusedControl()
        {
            Control focusingControl = null;
            IntPtr focusingHandle = GetFocus();
            if (focusingHandle != IntPtr.Zero)
                // returns null if handle is not to a .NET control
                focusingControl = Control.FromHandle(focusingHandle);
            return (focusingControl);
        }
        #endregion



        #region MSV
        private void buttonGetMSV_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetMSV();
        }
        /// <summary>
        /// This helper and GetFactoryRawAD are the only ones that queue through AddCommonRequest;
        /// every other request here uses AddUserRequest.
        /// </summary>
        private void GetMSV()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_PHORP10.GET_MEASVALUE;
            commService.AddCommonRequest(commRequest);
        }

        /// <summary>
        /// Its reply shows the raw AD word as a signed number in textBoxFactoryRawAD.
        /// </summary>
        private void GetFactoryRawAD()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_PHORP10.GET_FACTORYRAWAD;
            commService.AddCommonRequest(commRequest);
        }

        #endregion

        #region UNLOCK
        private void buttonRefreshAllParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            RefreshDeviceParams();
        }

        private void buttonUnlock_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            SetDebugEnablePassword();
        }
        /// <summary>
        /// Sends the two PHORP10DataModel password words in order. Success or not, the reply
        /// triggers a full parameter refresh in Message.
        /// </summary>
        private void SetDebugEnablePassword()
        {
            //设置解锁参数
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_PHORP10.SET_DEBUGENABLE_PASSWORD;
            IList<DataUnion> data = commRequest.data;
            DataUnion d = new DataUnion();
            d.USHORT16_0 = PHORP10DataModel.DEBUGENABLE_PASSWORD1;
            data.Add(d);
            d = new DataUnion();
            d.USHORT16_0 = PHORP10DataModel.DEBUGENABLE_PASSWORD2;
            data.Add(d);
            commService.AddUserRequest(commRequest);
        }

        #endregion

        #region CalibPH

        private void buttonGetCalibPH4_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetCalibPH4();
        }

        /// <summary>
        /// Like the other Get helpers, this has no IsRunning check, so its callers must check it
        /// first.
        /// </summary>
        private void GetCalibPH4()
        {
            //查询参数
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_PHORP10.GET_ENGCALIBPH4;
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetCalibPH4_Click(object sender, EventArgs e)
        {
            SetCalibPH4();
        }
        /// <summary>
        /// Writes the fixed word 0x7FFF rather than a value from the box, while SetPH4 sends
        /// whatever number is typed. Both use SET_ENGCALIBPH4, so they share one reply case, its
        /// modal box and the GET_ENGCALIBPH4 read that follows.
        /// </summary>
        private void SetCalibPH4()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_PHORP10.SET_ENGCALIBPH4;
            IList<DataUnion> data = commRequest.data;
            DataUnion d;
            d = new DataUnion();
            d.USHORT16_0 = 0x7FFF;
            data.Add(d);
            commService.AddUserRequest(commRequest);
        }

        private void buttonGetCalibPH7_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetCalibPH7();
        }
        private void GetCalibPH7()
        {
            //查询参数
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_PHORP10.GET_ENGCALIBPH7;
           commService.AddUserRequest(commRequest);
        }

        private void buttonSetCalibPH7_Click(object sender, EventArgs e)
        {
            SetCalibPH7();
        }
        /// <summary>
        /// Same fixed-word write as SetCalibPH4, on the PH7 command, sharing its reply case with
        /// SetPH7.
        /// </summary>
        private void SetCalibPH7()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_PHORP10.SET_ENGCALIBPH7;
            IList<DataUnion> data = commRequest.data;
            DataUnion d;
            d = new DataUnion();
            d.USHORT16_0 = 0x7FFF;
            data.Add(d);
            commService.AddUserRequest(commRequest);
        }
        #endregion

        #region CalibORP
        /// <summary>
        /// Its reply shows the stored word signed and marks it yellow when it lies outside the
        /// PHORP10 factory bounds.
        /// </summary>
        private void GetCalibPHORP10()
        {
            //查询参数
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_PHORP10.GET_ENGCALIBPHORP10;
            commService.AddUserRequest(commRequest);
        }
        private void buttonGetCalibPHORP10_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetCalibPHORP10();
        }

        private void buttonSetCalibPHORP10_Click(object sender, EventArgs e)
        {
            SetCalibPHORP10();
        }
        /// <summary>
        /// Same fixed-word write as SetCalibPH4, on the PHORP10 command, sharing its reply case
        /// with SetPHORP10.
        /// </summary>
        private void SetCalibPHORP10()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_PHORP10.SET_ENGCALIBPHORP10;
            IList<DataUnion> data = commRequest.data;
            DataUnion d;
            d = new DataUnion();
            d.USHORT16_0 = 0x7FFF;
            data.Add(d);
            commService.AddUserRequest(commRequest);
        }

        #endregion
        #region SENSOR TYPE

        private void buttonGetSensorType_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetSensorType();
        }
        private void GetSensorType()
        {
            //查询参数
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_PHORP10.GET_SENSORTYPE;
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetSensorType_Click(object sender, EventArgs e)
        {
            SetSensorType();
        }

        /// <summary>
        /// Sends the selected item's int Value as one word, so an item has to be selected; the
        /// reply shows a modal box and then re-reads the sensor type.
        /// </summary>
        private void SetSensorType()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_PHORP10.SET_SENSORTYPE;
            IList<DataUnion> data = commRequest.data;
            DataUnion d;
            d = new DataUnion();
             d.USHORT16_0 = (ushort)(int)comboBoxSensorType.SelectedValue;
            data.Add(d);
            commService.AddUserRequest(commRequest);

        }
        #endregion

        #region OUTPUT TYPE
        private void buttonGetOutputType_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetOutputType();
        }
        private void GetOutputType()
        {
            //查询参数
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_PHORP10.GET_OUTPUTTYPE;
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetOutputType_Click(object sender, EventArgs e)
        {
            SetOutputType();
        }

        /// <summary>
        /// The reply re-reads the output type, and that read enables the spin boxes that match the
        /// new type.
        /// </summary>
        private void SetOutputType()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_PHORP10.SET_OUTPUTTYPE;
            IList<DataUnion> data = commRequest.data;
            DataUnion d;
            d = new DataUnion();
            d.USHORT16_0 = (ushort)(int)comboBoxOutputType.SelectedValue;
            data.Add(d);
            commService.AddUserRequest(commRequest);

        }
        #endregion

        #region OUTPUT TYPE
        private void buttonGetMSUpperRange_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetMSUpperRange();
        }
        private void GetMSUpperRange()
        {
            //查询参数
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_PHORP10.GET_PHRANGE;
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetMSUpperRange_Click(object sender, EventArgs e)
        {
            SetMSUpperRange();
        }

        /// <summary>
        /// Same single-word write from the selected range item, followed by a read of the range.
        /// </summary>
        private void SetMSUpperRange()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_PHORP10.SET_PHRANGE;
            IList<DataUnion> data = commRequest.data;
            DataUnion d;
            d = new DataUnion();
            d.USHORT16_0 = (ushort)(int)comboBoxMSUpperRange.SelectedValue;
            data.Add(d);
            commService.AddUserRequest(commRequest);

        }
        #endregion

        /// <summary>
        /// Queues three independent writes in the order sensor type, output type, range. Each one
        /// checks IsRunning itself, so with no session three separate refusals appear. Each write's
        /// reply triggers its own read.
        /// </summary>
        private void buttonSetAll1_Click(object sender, EventArgs e)
        {
            SetSensorType();
            SetOutputType();
            SetMSUpperRange();
        }



        private void UCPHORP10_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Sends the new value only while the gate is open, then closes it, so further spins are
        /// ignored until a reply opens it again. The other three handlers below do the same for
        /// their own register index.
        /// </summary>
        private void nudVLOT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort value = (ushort)nudVLOT.Value;
                SetDacCalib(PHORP10DataModel.MBR_DACCALIBIDX_VLOT, value);
                IsSpinProcessed = false;
            }
        }

        private void nudVHIT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort value = (ushort)nudVHIT.Value;
                SetDacCalib(PHORP10DataModel.MBR_DACCALIBIDX_VHIT, value);
                IsSpinProcessed = false;
            }
        }

        private void nudILOT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort value = (ushort)nudILOT.Value;
                SetDacCalib(PHORP10DataModel.MBR_DACCALIBIDX_ILOT, value);
                IsSpinProcessed = false;
            }
        }

        private void nudIHIT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort value = (ushort)nudIHIT.Value;
                SetDacCalib(PHORP10DataModel.MBR_DACCALIBIDX_IHIT, value);
                IsSpinProcessed = false;
            }
        }

        /// <summary>
        /// Writes one word starting at the register given by startReference, so each spin box
        /// updates only its own DAC calibration entry. The reply then re-reads all four values.
        /// </summary>
        private void SetDacCalib(ushort dacCalibRegister, ushort value)
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_PHORP10.SET_DACCALIB;

            commRequest.startReference = dacCalibRegister;

            IList<DataUnion> data = commRequest.data;
            DataUnion d;
            d = new DataUnion();
            d.USHORT16_0 = value;
            data.Add(d);
            commService.AddUserRequest(commRequest);
        }


        /// <summary>
        /// Wired to the designer's button1; it reads all four DAC calibration words into the spin
        /// boxes.
        /// </summary>
        private void buttonGetDacCalib(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetDacCalib();
        }

        private void GetDacCalib()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_PHORP10.GET_DACCALIB;
            commService.AddUserRequest(commRequest);
        }

        private void buttonDacModeMax_Click(object sender, EventArgs e)
        {
            SetDacMode(PHORP10DataModel.CONST_DACMODE_MAX);
        }

        private void buttonDacModeMin_Click(object sender, EventArgs e)
        {
            SetDacMode(PHORP10DataModel.CONST_DACMODE_MIN);
        }

        private void buttonDacModeNormal_Click(object sender, EventArgs e)
        {
            SetDacMode(PHORP10DataModel.CONST_DACMODE_NORMAL);
        }

        /// <summary>
        /// Sends one of the three DAC mode constants. A successful reply only updates the status
        /// line, while a failure also shows a box. Both outcomes re-read the mode so the buttons
        /// are recoloured.
        /// </summary>
        private void SetDacMode(ushort dacMode)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_PHORP10.SET_DACMODE;
            IList<DataUnion> data = commRequest.data;
            DataUnion d;
            d = new DataUnion();
            d.USHORT16_0 = dacMode;
            data.Add(d);
            commService.AddUserRequest(commRequest);
        }

        private void GetDacMode()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_PHORP10.GET_DACMODE;
            commService.AddUserRequest(commRequest);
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
        /// Queues a read whose reply selects the matching compensation entry; this read is also
        /// part of every RefreshDeviceParams.
        /// </summary>
        private void GetTempCompensateEnable()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_PHORP10.GET_TEMPCOMPENSATE;

            commService.AddUserRequest(commRequest);
        }

        private void buttonSetTempCompensateEnable_Click(object sender, EventArgs e)
        {
            SetTempCompensateEnable();
        }

        private void SetTempCompensateEnable()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_PHORP10.SET_TEMPCOMPENSATE;
            IList<DataUnion> data = commRequest.data;
            DataUnion d;
            d = new DataUnion();
            d.USHORT16_0 = (ushort)(int)comboBoxTempCompensate.SelectedValue;
            data.Add(d);
            commService.AddUserRequest(commRequest);

        }

        private void buttonSetPH4_Click(object sender, EventArgs e)
        {
            SetPH4();
        }

        /// <summary>
        /// Parses the box as a signed 16-bit number (-32768 to 32767) and sends its bit pattern as
        /// an unsigned word, so -5 goes out as 65531 and the GET_ENGCALIBPH4 case turns it back
        /// into -5. Text that is out of range or not numeric stops with INFO_INPUT_ERROR.
        /// </summary>
        private void SetPH4()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            short value = 0;
            try
            {
                value = short.Parse(textBoxCalibPH4.Text.Trim());

            }
            catch (Exception)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_PHORP10.SET_ENGCALIBPH4;
            IList<DataUnion> data = commRequest.data;
            DataUnion d;
            d = new DataUnion();
            d.USHORT16_0 = (ushort)value;
            data.Add(d);
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetPH7_Click(object sender, EventArgs e)
        {
            SetPH7();
        }

        /// <summary>
        /// Same parsing and signed-to-unsigned packing as SetPH4, for the PH7 box and command.
        /// </summary>
        private void SetPH7()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }


        short value = 0;
            try
            {
                value = short.Parse(textBoxCalibPH7.Text.Trim());

            }
            catch (Exception)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_PHORP10.SET_ENGCALIBPH7;
            IList<DataUnion> data = commRequest.data;
            DataUnion d;
            d = new DataUnion();
            d.USHORT16_0 = (ushort)value;
            data.Add(d);
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetPHORP10_Click(object sender, EventArgs e)
        {
            SetPHORP10();
        }

        /// <summary>
        /// Same parsing and signed-to-unsigned packing as SetPH4, for the PHORP10 box and command.
        /// </summary>
        private void SetPHORP10()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }


            short value = 0;
            try
            {
                value = short.Parse(textBoxCalibPHORP10.Text.Trim());

            }
            catch (Exception)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_PHORP10.SET_ENGCALIBPHORP10;
            IList<DataUnion> data = commRequest.data;
            DataUnion d;
            d = new DataUnion();
            d.USHORT16_0 = (ushort)value;
            data.Add(d);
            commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Reads the analog output selection; its reply selects the matching combo item.
        /// </summary>
        private void GetAnalogOutputSel()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_PHORP10.GET_ANALOGOUTPUTSEL;
            commService.AddUserRequest(commRequest);
        }

        private void ButtonGetAnalogOutputSel_Click(object sender, System.EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetAnalogOutputSel();
        }

        /// <summary>
        /// Sends the selected item's Value. Success or failure is shown in a modal box, and then
        /// the selection is re-read.
        /// </summary>
        private void SetAnalogOutputSel()
        {
            if(!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_PHORP10.SET_ANALOGOUTPUTSEL;
            IList<DataUnion> data = commRequest.data;
            DataUnion d = new DataUnion();
            d.USHORT16_0 = (ushort)(int)comboBoxAnalogOutputSel.SelectedValue;
            data.Add(d);
            commService.AddUserRequest(commRequest);
        }
        
        private void ButtonSetAnalogOutputSel_Click(object sender, System.EventArgs e)
        {
            SetAnalogOutputSel();
        }

        private void ButtonGetCalibRawNeg1000mV_Click(object sender, System.EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetCalibRawNeg1000mV();
        }

        /// <summary>
        /// Its reply shows the stored word signed in textBoxRawNeg1000mV.
        /// </summary>
        private void GetCalibRawNeg1000mV()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_PHORP10.GET_CALIBRAWNEG1000MV;
            commService.AddUserRequest(commRequest);
        }
        private void ButtonGetCalibRaw0mV_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetCalibRaw0mV();
        }

        private void GetCalibRaw0mV()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_PHORP10.GET_CALIBRAW0MV;
            commService.AddUserRequest(commRequest);
        }

        private void ButtonGetCalibRawPos1000mV_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetCalibRawPos1000mV();
        }

        private void GetCalibRawPos1000mV()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_PHORP10.GET_CALIBRAWPOS1000MV;
            commService.AddUserRequest(commRequest);
        }

        private void ButtonCalibRawNeg1000mV_Click(object sender, EventArgs e)
        {
            CalibRawNeg1000mV();
        }

        /// <summary>
        /// Sends the fixed word 0x7FFF on the same SET_CALIBRAWNEG1000MV command that
        /// SetRawNeg1000mV uses with a typed value, so both end in the same reply case and the same
        /// read.
        /// </summary>
        private void CalibRawNeg1000mV()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_PHORP10.SET_CALIBRAWNEG1000MV;
            IList<DataUnion> data = commRequest.data;
            DataUnion d = new DataUnion();
            d.USHORT16_0 = 0x7FFF;
            data.Add(d);
            commService.AddUserRequest(commRequest);
        }

        private void ButtonCalibRaw0mV_Click(object sender, EventArgs e)
        {
            CalibRaw0mV();
        }

        /// <summary>
        /// Same fixed-word write on SET_CALIBRAW0MV, sharing its reply case and read with
        /// SetRaw0mV.
        /// </summary>
        private void CalibRaw0mV()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_PHORP10.SET_CALIBRAW0MV;
            IList<DataUnion> data = commRequest.data;
            DataUnion d = new DataUnion();
            d.USHORT16_0 = 0x7FFF;
            data.Add(d);
            commService.AddUserRequest(commRequest);
        }

        private void ButtonCalibRawPos1000mV_Click(object sender, EventArgs e)
        {
            CalibRawPos1000mV();
        }
        /// <summary>
        /// Same fixed-word write on SET_CALIBRAWPOS1000MV, sharing its reply case and read with
        /// SetRawPos1000mV.
        /// </summary>
        private void CalibRawPos1000mV()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_PHORP10.SET_CALIBRAWPOS1000MV;
            IList<DataUnion> data = commRequest.data;
            DataUnion d = new DataUnion();
            d.USHORT16_0 = 0x7FFF;
            data.Add(d);
            commService.AddUserRequest(commRequest);
        }

        private void ButtonSetRawNeg1000mV_Click(object sender, EventArgs e)
        {
            SetRawNeg1000mV();
        }

        /// <summary>
        /// Parses the box as a signed short and sends its two's-complement pattern: -1000 goes out
        /// as 64536 and comes back as -1000 through the (short) cast in the GET_CALIBRAWNEG1000MV
        /// case.
        /// </summary>
        private void SetRawNeg1000mV()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            short value = 0;
            try
            {
                value = short.Parse(textBoxRawNeg1000mV.Text.Trim());

            }
            catch (Exception)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_PHORP10.SET_CALIBRAWNEG1000MV;
            IList<DataUnion> data = commRequest.data;
            DataUnion d = new DataUnion();
            d.USHORT16_0 = (ushort)value;
            data.Add(d);
            commService.AddUserRequest(commRequest);
        }

        private void ButtonSetRaw0mV_Click(object sender, EventArgs e)
        {
            SetRaw0mV();
        }

        /// <summary>
        /// Same signed parsing and packing for the 0mV word; text that does not parse stops before
        /// anything is queued.
        /// </summary>
        private void SetRaw0mV()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            short value = 0;
            try
            {
                value = short.Parse(textBoxRaw0mV.Text.Trim());

            }
            catch (Exception)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_PHORP10.SET_CALIBRAW0MV;
            IList<DataUnion> data = commRequest.data;
            DataUnion d = new DataUnion();
            d.USHORT16_0 = (ushort)value;
            data.Add(d);
            commService.AddUserRequest(commRequest);
        }

        private void ButtonSetRawPos1000mV_Click(object sender, EventArgs e)
        {
            SetRawPos1000mV();
        }

        /// <summary>
        /// Same signed parsing and packing for the +1000mV word, answered by the
        /// SET_CALIBRAWPOS1000MV case and its read.
        /// </summary>
        private void SetRawPos1000mV()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            short value = 0;
            try
            {
                value = short.Parse(textBoxRawPos1000mV.Text.Trim());

            }
            catch (Exception)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_PHORP10.SET_CALIBRAWPOS1000MV;
            IList<DataUnion> data = commRequest.data;
            DataUnion d = new DataUnion();
            d.USHORT16_0 = (ushort)value;
            data.Add(d);
            commService.AddUserRequest(commRequest);
        }
    }
}
