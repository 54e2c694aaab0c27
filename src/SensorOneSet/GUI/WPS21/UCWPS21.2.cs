/*
 * Provides a user control that drives one sensor over a serial link. The user starts a
 * CommSrviceWPS21 worker thread, and each button builds a CommRequest whose data is a list of
 * 16-bit DataUnion words, then queues it on that service. The service's MessageSend event carries
 * each CommResponse back on the worker thread. _subthread_MessageSend marshals it to the UI
 * thread, where Message switches on the command, decodes the scaled words into text boxes, combo
 * boxes and spinners, and writes a time-stamped status. Most SET replies show a dialog and then
 * queue the matching GET, so the screen ends up showing what the device kept. The commService
 * field is the shared state: non-null means a session is open, and Stop sets it back to null.
 */
using System;
using System.Collections.Generic;
using Com.DrasaRen.SensorOneSet.Common;
using System.IO.Ports;
using System.Threading;
using Com.DrasaRen.SensorOneSet.Serial;
using System.Windows.Forms;

namespace Com.DrasaRen.SensorOneSet.GUI.WPS21
{
    public partial class UCWPS21 : UserControl, ICommController
    {
        /// <summary>
        /// Has the same signature as Message, so _subthread_MessageSend can wrap Message in it and
        /// pass it to Control.Invoke, which runs it on the thread that owns the control's handle.
        /// </summary>
        public delegate void MessageHandler(MessageEventArgs e);

        /// <summary>
        /// Setting the property also rewrites the read-only connection summary through
        /// setCommParams, which reads the address, port, baud rate, protocol, data bits, parity and
        /// stop bits, so the assigned value must carry all of them.
        /// </summary>
        public DeviceCommParams DeviceCommParams
        {
            set
            {
                this.deviceCommParams = value;
                setCommParams();
            }
            get
            { return deviceCommParams; }
        }


        /// <summary>
        /// The eight DAC calibration spinners, held in reply order. The GET_DACCALIB branch writes
        /// data word i into element i, so this order must match the order in which the device
        /// returns its calibration registers. The array is filled in UCWPS21_Load.
        /// </summary>
        NumericUpDown[] arrayNudDacCalib;//模拟量输出校准
        /// <summary>
        /// The five boundary boxes of the user-defined calibration table. SetEpsilonCalibSeg sends
        /// them as hundredths and requires the values to rise strictly from first to last.
        /// </summary>
        TextBox[] arrayEpCalibSeg;
        /// <summary>
        /// Four rows of four coefficient boxes, one row for each interval between neighbouring
        /// boundaries (0-1, 1-2, 2-3 and 3-4). Each box holds a 32-bit float that travels as two
        /// words.
        /// </summary>
        TextBox[][] arrayEpCalibSegCoff;


        /// <summary>
        /// Connection settings for the current session. buttonStartComm_Click takes them from
        /// GlobalData or from the settings dialog, and Stop clears them, so every new start picks
        /// settings again.
        /// </summary>
        public DeviceCommParams deviceCommParams = null;
        /// <summary>
        /// The running communication service, or null when stopped; IsRunning checks nothing else.
        /// Every Get and Set helper below queues its request on this object, so they all need it to
        /// be set.
        /// </summary>
        CommSrviceWPS21 commService = null;

        /// <summary>
        /// Display-unit selectors for EC, salinity and TDS, each cycled through three values by
        /// clicking its label, with handlers near the end of the class. They start at the values
        /// named in their trailing comments.
        /// </summary>
        int ecUnit = WPS21DataModel.ECUNIT_US_CM;//us/cm
        int saltUnit = WPS21DataModel.SALTUNIT_MG_L;//mg/l
        int tdsUnit = WPS21DataModel.TDSUNIT_MG_L;//mg/l

        /// <summary>
        /// Gate for the DAC spinners. A ValueChanged handler sends SET_DACCALIB only while this is
        /// true, then clears it. A successful SET_DACCALIB reply or any GET_DACCALIB reply sets it
        /// again, so at most one calibration write is outstanding and edits made during the round
        /// trip are not sent.
        /// </summary>
        bool IsSpinProcessed=true;
        

        


        /// <summary>
        /// Designer setup comes first, so every control exists before Load runs. The control is
        /// then registered with the shared CommPortManager, the same manager whose
        /// StopAllCommController is called before a session starts; this class takes part through
        /// its ICommController Stop and IsRunning.
        /// </summary>
        public UCWPS21()
        {
            InitializeComponent();

            CommPortManager.GetInstance().AddCloseableWindow(this);
        }



        /// <summary>
        /// Stops every registered controller so that only this one uses a port. It then takes the
        /// connection settings chosen elsewhere from GlobalData and clears that slot, so a pick is
        /// consumed once. With no pending pick, the settings dialog is shown; cancelling it returns
        /// with no service, no thread and unchanged buttons.
        /// </summary>
        private void buttonStartComm_Click(object sender, EventArgs e)
        {
            CommPortManager.GetInstance().StopAllCommController();
            deviceCommParams = GlobalData.SelectedDeviceCommParams;
            // Cleared right after reading, so a later start does not silently reuse the same
            // selection.
            GlobalData.SelectedDeviceCommParams = null;

            if (deviceCommParams == null)
            {
                // Modal dialog. Only an OK result supplies settings, and setCommParams then shows
                // them in the summary box before the session starts.
                FormDeviceCommParams fdcp = new FormDeviceCommParams();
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

            // A fresh service object for each session. Its MessageSend event is raised on the
            // worker thread, which is why the handler goes through Invoke instead of touching
            // controls directly.
            commService = new CommSrviceWPS21(deviceCommParams);
            commService.MessageSend += new CommSrviceWPS21.MessageEventHandler(_subthread_MessageSend);//注册消息事件
            //启动线程
            Thread thrdComm = new Thread(new ThreadStart(commService.DoWork));//创建工作线程

            // The worker thread's UI culture follows the saved language index: 0 gives zh-CN and
            // any other value gives en-US. Resource strings the worker reads are therefore
            // localised the same way as the user interface.
            int i =Com.DrasaRen.SensorOneSet.Properties.Settings.Default.LANGUAGE_IDX;
            if (i == 0)
            {
                thrdComm.CurrentUICulture = new System.Globalization.CultureInfo("zh-CN");
            }
            else
            {
                thrdComm.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
            }

            // The name only labels the thread, for example in a debugger thread list.
            thrdComm.Name = "CommServiceWPS21";
            thrdComm.Start();
            // Spins until the worker reports itself alive, so the first requests below are queued
            // on a running service.
            while (!thrdComm.IsAlive)
            {
                //等待线程启动
            }


            // Queues the initial reads. This needs commService to be set, which is why it comes
            // after the service is created and started.
            RefreshDeviceParams(); //启动后自动获取MODINFO，DEVICEINFO，USART信息等

            //按钮状态更新
            buttonStartComm.Enabled = false;
            buttonStopComm.Enabled = true;

            // A marquee bar marks an open session. Stop and Load set the style back to Blocks.
            progressBar.Style = ProgressBarStyle.Marquee;

        }

        /// <summary>
        /// Queues seven reads in this order: module info, name and version, serial settings,
        /// measurement, soil settings, table boundaries and table coefficients. Message handles
        /// each reply on its own, so the order only decides queue order. Called on start, by both
        /// refresh buttons and after an unlock reply.
        /// </summary>
        private void RefreshDeviceParams() {
            GetModInfo();
            GetDeviceInfo();
            GetUsart();
            GetMSV();
            GetSoilType();
            GetEpsilonCalibSeg();
            GetEpsilonCalibSegCoff(); 
        }

        private void buttonStopComm_Click(object sender, EventArgs e)
        {
            Stop();
        }

        /// <summary>
        /// Binds each combo box to its list in WPS21DataModel, with Name shown and Value exposed as
        /// SelectedValue, so Message can select entries by raw register value and the Set methods
        /// can read it back as an int. Afterwards it hides the manufacturing-info inputs, disables
        /// the DAC spinners and builds the two arrays that map table boxes to register positions.
        /// </summary>
        private void UCWPS21_Load(object sender, EventArgs e)
        {
            //串口协议
            comboBoxUsartProtocol.DataSource = WPS21DataModel.commProtocol;
            comboBoxUsartProtocol.DisplayMember = "Name";
            comboBoxUsartProtocol.ValueMember = "Value";

            //串口波特率
            comboBoxUsartBaudrate.DataSource = WPS21DataModel.commBaudrate;
            comboBoxUsartBaudrate.DisplayMember = "Name";
            comboBoxUsartBaudrate.ValueMember = "Value";

            //串口数据位
            comboBoxUsartDataBits.DataSource = WPS21DataModel.commDatabits;
            comboBoxUsartDataBits.DisplayMember = "Name";
            comboBoxUsartDataBits.ValueMember = "Value";
            // An index of -1 shows no selection. The box stays blank until a device reply assigns
            // SelectedValue.
            comboBoxUsartDataBits.SelectedIndex = -1;

            //串口校验
            comboBoxUsartParity.DataSource = WPS21DataModel.commParity;
            comboBoxUsartParity.DisplayMember = "Name";
            comboBoxUsartParity.ValueMember = "Value";
            comboBoxUsartParity.SelectedIndex = -1;

            //串口停止位
            comboBoxUsartStopBits.DataSource = WPS21DataModel.commStopbits;
            comboBoxUsartStopBits.DisplayMember = "Name";
            comboBoxUsartStopBits.ValueMember = "Value";
            comboBoxUsartStopBits.SelectedIndex = -1;


            //传感器类型
            comboBoxSensorType.DataSource = WPS21DataModel.sensorType;
            comboBoxSensorType.DisplayMember = "Name";
            comboBoxSensorType.ValueMember = "Value";
            comboBoxSensorType.SelectedIndex = -1;

            //输出类型
            comboBoxOutputType.DataSource = WPS21DataModel.outputType;
            comboBoxOutputType.DisplayMember = "Name";
            comboBoxOutputType.ValueMember = "Value";
            comboBoxOutputType.SelectedIndex = -1;




            //电导率量程
            comboBoxECUpperRange.DataSource = WPS21DataModel.ecUpperRange;
            comboBoxECUpperRange.DisplayMember = "Name";
            comboBoxECUpperRange.ValueMember = "Value";
            comboBoxECUpperRange.SelectedIndex = -1;

            //含水量量程
            comboBoxMSUpperRange.DataSource = WPS21DataModel.msUpperRange;
            comboBoxMSUpperRange.DisplayMember = "Name";
            comboBoxMSUpperRange.ValueMember = "Value";
            comboBoxMSUpperRange.SelectedIndex = -1;

            //含水量电导率补偿
            comboBoxVwcEcCompensate.DataSource = WPS21DataModel.ecVwcEcCompensate;
            comboBoxVwcEcCompensate.DisplayMember = "Name";
            comboBoxVwcEcCompensate.ValueMember = "Value";
            comboBoxVwcEcCompensate.SelectedIndex = -1;

            //温度传感器选择
            comboBoxTempSensorSel.DataSource = WPS21DataModel.tempSensorSel;
            comboBoxTempSensorSel.DisplayMember = "Name";
            comboBoxTempSensorSel.ValueMember = "Value";
            comboBoxTempSensorSel.SelectedIndex = -1;





            //输出配置参数
            comboBoxAQParam0.DataSource = WPS21DataModel.aqParam0;
            comboBoxAQParam0.DisplayMember = "Name";
            comboBoxAQParam0.ValueMember = "Value";
            comboBoxAQParam0.SelectedIndex = -1;

            comboBoxAQParam1.DataSource = WPS21DataModel.aqParam1;
            comboBoxAQParam1.DisplayMember = "Name";
            comboBoxAQParam1.ValueMember = "Value";
            comboBoxAQParam1.SelectedIndex = -1;



            //土壤类型
            comboBoxSoilType.DataSource = WPS21DataModel.soilType;
            comboBoxSoilType.DisplayMember = "Name";
            comboBoxSoilType.ValueMember = "Value";
            // Unlike the other boxes, soil type starts on its first entry, so a soil value is
            // available before any read has completed.
            comboBoxSoilType.SelectedIndex = 0;

            //温度单位
            comboBoxTempUnit.DataSource = WPS21DataModel.tempUnit;
            comboBoxTempUnit.DisplayMember = "Name";
            comboBoxTempUnit.ValueMember = "Value";
            comboBoxTempUnit.SelectedIndex = -1;

            //电导率测量方法
            comboBoxECMeasMethod.DataSource = WPS21DataModel.ecMeasMethod;
            comboBoxECMeasMethod.DisplayMember = "Name";
            comboBoxECMeasMethod.ValueMember = "Value";
            comboBoxECMeasMethod.SelectedIndex = -1;

            // Start is enabled and Stop disabled, the same state Stop leaves behind.
            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;

            progressBar.Style = ProgressBarStyle.Blocks;




            // ControlMoveResize is attached to the factory and user-defined table group boxes. The
            // factory group is set visible and then hidden again two statements later, so it ends
            // hidden while the table group stays shown.
            ControlMoveResize cmr1 = new ControlMoveResize(groupBoxFactoryConfig, this);
            groupBoxFactoryConfig.Visible = true;
            ControlMoveResize cmr2 = new ControlMoveResize(groupBoxVWCUDF, this);
            groupBoxVWCUDF.Visible = true;
            groupBoxFactoryConfig.Visible = false;

            // Manufacturing date, time and serial are display-only, and the fill and write buttons
            // are hidden. FillModInfo and SetModInfo are therefore not reachable from the screen
            // in this state.
            textBoxDeviceManuDate.Enabled = false;
            textBoxDeviceManuTime.Enabled = false;
            textBoxDeviceSerNo.Enabled = false;
            buttonFillModInfo.Visible = false;
            buttonSetModInfo.Visible = false;

            //DAC校准数据
            arrayNudDacCalib = new NumericUpDown[] { nudVLOT, nudVHIT, nudVLOM, nudVHIM,nudILOT, nudIHIT, nudILOM, nudIHIM };
            for (int i = 0; i < arrayNudDacCalib.Length; i++)
            {
                arrayNudDacCalib[i].Enabled = false;
            }

            // Element i of arrayEpCalibSeg is boundary i. arrayEpCalibSegCoff[row][col] is
            // coefficient col of the interval that starts at boundary row. The decoding in Message
            // and the encoding in SetEpsilonCalibSegCoff both walk these arrays in this order.
            arrayEpCalibSeg = new TextBox[] { textBoxEpsilonCalibSeg0, textBoxEpsilonCalibSeg1, textBoxEpsilonCalibSeg2, textBoxEpsilonCalibSeg3, textBoxEpsilonCalibSeg4 };
            arrayEpCalibSegCoff = new TextBox[][] {
                new TextBox[]{textBoxEpCalibSeg01Coff0, textBoxEpCalibSeg01Coff1, textBoxEpCalibSeg01Coff2, textBoxEpCalibSeg01Coff3},
                new TextBox[]{textBoxEpCalibSeg12Coff0, textBoxEpCalibSeg12Coff1, textBoxEpCalibSeg12Coff2, textBoxEpCalibSeg12Coff3},
                new TextBox[]{textBoxEpCalibSeg23Coff0, textBoxEpCalibSeg23Coff1, textBoxEpCalibSeg23Coff2, textBoxEpCalibSeg23Coff3},
                new TextBox[]{textBoxEpCalibSeg34Coff0, textBoxEpCalibSeg34Coff1, textBoxEpCalibSeg34Coff2, textBoxEpCalibSeg34Coff3}
            };
            

        }

        //事件处理方法  为Message(MessageEventArgs e)
        void _subthread_MessageSend(object sender, MessageEventArgs e)
        {
            //异步调用来更新ui
            try
            {
                // Invoke blocks the worker until Message has finished on the UI thread, so replies
                // are shown one at a time in arrival order. Any exception is swallowed here and
                // that reply is dropped, whether it comes from Invoke when the control can no
                // longer be invoked or from Message itself.
                MessageHandler mh = new MessageHandler(Message);
                this.Invoke(mh, new object[] { e });
            }
            catch (Exception)
            {
            }


        }



        /// <summary>
        /// Writes the same time-stamped status line as SetCurrentStatus and also shows it in a
        /// modal box. Used for the replies to the module-info and serial-settings writes.
        /// </summary>
        private void SetCurrentStatusAndShowMessage(string message)
        {
            textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
            MessageBox.Show(textBoxCurrentStatus.Text);
        }

        /// <summary>
        /// Prefixes the current local time, so repeated statuses with the same text can be told
        /// apart.
        /// </summary>
        private void SetCurrentStatus(string message)
        {
            textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
        }
        
        /// <summary>
        /// Runs on the UI thread for each reply. The status box turns red on any error code and
        /// light green on success before the command-specific branch runs. GET branches decode data
        /// words into controls only on success. SET branches report the outcome and queue the
        /// matching GET either way, so the screen reflects the device afterwards. Commands without
        /// a case change only the colour.
        /// </summary>
        public void Message(MessageEventArgs e)
        {
            CommResponse response = e.commRespose;
            // response.command holds the int the request was built with, so it casts back to the
            // same enum value.
            ENUM_COMMAND_WPS21 command = (ENUM_COMMAND_WPS21)(response.command);
            if (response.errorCode != CommException.ERROR_SUCCESS)
            {
                this.textBoxCurrentStatus.BackColor = System.Drawing.Color.Red;
            }
            else
            {
                this.textBoxCurrentStatus.BackColor = System.Drawing.Color.LightGreen;
            }
            
            switch (command)
            {
                //测量值
                case ENUM_COMMAND_WPS21.GET_MEASVALUE:
                    {
                        if (response.errorCode != (int)CommException.ERROR_SUCCESS)
                        {
                            string GETMSV_FAIL = Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_GET_MEASVALUE_FAIL;
                            string currStatus = GETMSV_FAIL + "\t" + response.errorText;
                            SetCurrentStatus(currStatus);
                        }
                        else
                        {
                            // Word 0 is a signed temperature in hundredths of a degree: 2534 shows
                            // as 25.34 and -150 as -1.5.
                            short sTemperature = response.data[0].SHORT16_0;
                            textBoxMSVTemp.Text = ((float)sTemperature / 100.0).ToString();

                            ushort ushortH, ushortL;
                            ushortH = (ushort)response.data[1].SHORT16_0;
                            ushortL = (ushort)response.data[2].SHORT16_0;
                            // Words 1 and 2 form one 32-bit value, high word first, shown in
                            // tenths: high 1 and low 4 give 65540, shown as 6554. Casting both to
                            // ushort first keeps the low word from sign-extending into the high
                            // half before the OR.
                            int iEpsilon100 = ushortH << 16 | ushortL;
                            textBoxVWC.Text = ((float)iEpsilon100 / 10.0).ToString();

                            // Word 4 reuses the temperature variable but is shown unscaled as the
                            // raw ADC reading. Word 3 is not read.
                            sTemperature = response.data[4].SHORT16_0;
                            textBoxRawADC.Text = ((float)sTemperature).ToString();

                            string currStatus = Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_GET_MEASVALUE_OK + "\t" + response.errorText;
                            SetCurrentStatus(currStatus);
                        }

                        break;
                    }

                    
                //土壤类型
                case ENUM_COMMAND_WPS21.GET_SOILTYPE:
                    {
                        if (response.errorCode != (int)CommException.ERROR_SUCCESS)
                        {
                            string OPFAIL = Com.DrasaRen.SensorOneSet.Properties.ResourcesWPS21.GET_SOILTYPE_FAIL;
                            string currStatus = OPFAIL + "\t" + response.errorText;
                            SetCurrentStatus(currStatus);
                        }
                        else
                        {
                            // Six words, in the same order SetSoilType writes them: soil type,
                            // temperature unit, EC temperature coefficient, salinity coefficient,
                            // TDS coefficient and EC method.
                            UInt16 idx = response.data[0].USHORT16_0;
                            comboBoxSoilType.SelectedValue = (int)idx;

                            idx = response.data[1].USHORT16_0;
                            comboBoxTempUnit.SelectedValue = (int)idx;
                            // Besides selecting the unit, this switches the measurement group's
                            // temperature label between the Celsius and Fahrenheit signs. Any
                            // value other than CONST_TEMPUNIT_C counts as Fahrenheit.
                            if (idx == WPS21DataModel.CONST_TEMPUNIT_C)
                            {
                                labelTempUnit.Text = "℃";
                            }
                            else
                            {
                                labelTempUnit.Text = "℉";
                            }

                            idx = response.data[2].USHORT16_0;//EC temp coeff
                            // Tenths: 25 shows as 2.5. SetSoilType multiplies by 10 before
                            // sending, so the value round-trips.
                            textBoxECTempCoff.Text = ((float)idx / 10.0).ToString();

                            idx = response.data[3].USHORT16_0;//salinity coeff
                            // Hundredths: 55 shows as 0.55, matching the ×100 in SetSoilType. The
                            // TDS word below uses the same scale.
                            textBoxSaltCoff.Text = ((float)idx / 100.0).ToString();

                            idx = response.data[4].USHORT16_0;//TDS coeff
                            textBoxTdsCoff.Text = ((float)idx / 100.0).ToString();

                            idx = response.data[5].USHORT16_0;//EC measurement method
                            comboBoxECMeasMethod.SelectedValue = (int)idx;

                            string OPOK = Com.DrasaRen.SensorOneSet.Properties.ResourcesWPS21.GET_SOILTYPE_OK;
                            string currStatus = OPOK + "\t" + response.errorText;
                            SetCurrentStatus(currStatus);
                        }
                        break;
                    }

                // Write replies pop up a dialog as well as setting the status, because the user
                // asked for the change directly.
                case ENUM_COMMAND_WPS21.SET_SOILTYPE:
                    {
                        if (response.errorCode != (int)CommException.ERROR_SUCCESS)
                        {
                            string OPFAIL = Com.DrasaRen.SensorOneSet.Properties.ResourcesWPS21.SET_SOILTYPE_FAIL;
                            string currStatus = OPFAIL + "\t" + response.errorText;
                            MessageBox.Show(currStatus);
                            SetCurrentStatus(currStatus);
                        }
                        else
                        {
                            string OPOK = Com.DrasaRen.SensorOneSet.Properties.ResourcesWPS21.SET_SOILTYPE_OK;
                            string currStatus = OPOK + "\t" + response.errorText;
                            MessageBox.Show(currStatus);
                            SetCurrentStatus(currStatus);
                        }
                        // Re-reads after the write, even a failed one, so the combo boxes and
                        // coefficients show what the device kept.
                        GetSoilType();
                        break;
                    }

                //温度校准
                case ENUM_COMMAND_WPS21.GET_TEMPCALIB:
                    {
                        if (response.errorCode != (int)CommException.ERROR_SUCCESS)
                        {
                            SetCurrentStatus("读取温度校准失败" + "\t" + response.errorText);
                        }
                        else
                        {
                            short idx = response.data[0].SHORT16_0;
                            // Signed hundredths, the inverse of SetTempCalib: -125 shows as -1.25,
                            // always formatted to two decimals.
                            float fV = (float)(idx / 100.0);
                            this.textBoxTempCalib.Text = fV.ToString("0.00");
                            SetCurrentStatus("读取温度校准成功" + "\t" + response.errorText);
                        }
                        break;
                    }

                case ENUM_COMMAND_WPS21.SET_TEMPCALIB:
                    {
                        if (response.errorCode != (int)CommException.ERROR_SUCCESS)
                        {
                            string currStatus = "设置温度校准失败" + "\t" + response.errorText;
                            MessageBox.Show(currStatus);
                            SetCurrentStatus(currStatus);
                        }
                        else
                        {
                            string currStatus = "设置温度校准成功" + "\t" + response.errorText;
                            MessageBox.Show(currStatus);
                            SetCurrentStatus(currStatus);
                        }
                        // Re-reads the offset so the box holds the stored value, not the typed
                        // one.
                        GetTempCalib();
                        break;
                    }

                //输出配置参数
                case ENUM_COMMAND_WPS21.GET_AQPARAMTYPE:
                    {
                        if (response.errorCode != (int)CommException.ERROR_SUCCESS)
                        {
                            SetCurrentStatus("读取输出配置失败" + "\t" + response.errorText);
                        }
                        else
                        {
                            // Two words, one selection for each output-parameter combo box, in the
                            // order SetAQParamType sends them.
                            UInt16 idx = response.data[0].USHORT16_0;
                            comboBoxAQParam0.SelectedValue = (int)idx;

                            idx = response.data[1].USHORT16_0;
                            comboBoxAQParam1.SelectedValue = (int)idx;


                            SetCurrentStatus("读取输出配置成功" + "\t" + response.errorText);
                        }
                        break;
                    }

                case ENUM_COMMAND_WPS21.SET_AQPARAMTYPE:
                    {
                        if (response.errorCode != (int)CommException.ERROR_SUCCESS)
                        {
                            string currStatus = "设置输出配置失败" + "\t" + response.errorText;
                            MessageBox.Show(currStatus);
                            SetCurrentStatus(currStatus);
                        }
                        else
                        {
                            string currStatus = "设置输出配置成功" + "\t" + response.errorText;
                            MessageBox.Show(currStatus);
                            SetCurrentStatus(currStatus);
                        }
                        // Re-reads both output-parameter selections after the write, whatever its
                        // outcome.
                        GetAQParamType();
                        break;
                    }

                //电导率、水分压力传感器
                case ENUM_COMMAND_WPS21.GET_EPCALIBSEG:
                    {
                        if (response.errorCode != (int)CommException.ERROR_SUCCESS)
                        {
                            string OPFAIL = Com.DrasaRen.SensorOneSet.Properties.ResourcesWPS21.GET_EPCALIBSEG_FAIL;
                            string currStatus = OPFAIL + "\t" + response.errorText;
                            SetCurrentStatus(currStatus);
                        }
                        else
                        {
                            string OPOK = Com.DrasaRen.SensorOneSet.Properties.ResourcesWPS21.GET_EPCALIBSEG_OK;
                            string currStatus = OPOK + "\t" + response.errorText;
                            SetCurrentStatus(currStatus);
                            // When the keep box is ticked, the table on screen is left alone and a
                            // lock notice is shown instead, so a read cannot overwrite values the
                            // user is editing.
                            if (!checkBoxKeepCoffs.Checked)
                            {
                                // One box per returned word, in hundredths: 1234 shows as 12.34.
                                // Words go by index into the five boundary boxes.
                                for (int i = 0; i < response.data.Count; i++)
                                {
                                    UInt16 idx = response.data[i].USHORT16_0;
                                    //display it
                                    float fV;
                                    fV = (float)(idx / 100.0);
                                    arrayEpCalibSeg[i].Text = fV.ToString();
                                }
                            }
                            else
                            {
                                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.ResourcesWPS21.UDF_TABLEDATA_LOCKED);
                            }
                            
                        }

                        break;
                    }

                //设置Seg表格参数
                case ENUM_COMMAND_WPS21.SET_EPCALIBSEG:
                    {
                        if (response.errorCode != (int)CommException.ERROR_SUCCESS)
                        {
                            string OPFAIL = Com.DrasaRen.SensorOneSet.Properties.ResourcesWPS21.SET_EPCALIBSEG_FAIL;
                            string currStatus = OPFAIL + "\t" + response.errorText;
                            MessageBox.Show(currStatus);
                            SetCurrentStatus(currStatus);
                        }
                        else
                        {
                            string OPOK = Com.DrasaRen.SensorOneSet.Properties.ResourcesWPS21.SET_EPCALIBSEG_OK;
                            string currStatus = OPOK + "\t" + response.errorText;
                            MessageBox.Show(currStatus);
                            SetCurrentStatus(currStatus);
                        }
                        // After either table write, boundaries and coefficients are both re-read,
                        // so the two halves of the table stay consistent on screen.
                        GetEpsilonCalibSeg();
                        GetEpsilonCalibSegCoff();
                        break;
                    }
                //电导率修正系数
                case ENUM_COMMAND_WPS21.GET_EPCALIBSEGCOFF:
                    {
                        if (response.errorCode != (int)CommException.ERROR_SUCCESS)
                        {
                            string OPFAIL = Com.DrasaRen.SensorOneSet.Properties.ResourcesWPS21.GET_EPCALIBSEGCOFF_FAIL;
                            string currStatus = OPFAIL + "\t" + response.errorText;
                            SetCurrentStatus(currStatus);
                        }
                        else
                        {
                            string OPOK = Com.DrasaRen.SensorOneSet.Properties.ResourcesWPS21.GET_EPCALIBSEGCOFF_OK;
                            string currStatus = OPOK + "\t" + response.errorText;
                            SetCurrentStatus(currStatus);

                            if (!checkBoxKeepCoffs.Checked)
                            {
                                // Each float spans two words: bytes 0-1 come from word i and bytes
                                // 2-3 from word i+1, the same split SetEpsilonCalibSegCoff uses. i
                                // steps by 2, so i/8 picks the row (four floats per row) and i%8/2
                                // the column. For example, i=10 gives row 1, column 1, and 32
                                // words fill all 16 boxes.
                                for (int i = 0; i < response.data.Count; i += 2)
                                {
                                    DataUnion du = new DataUnion();
                                    du.UBYTE8_0 = response.data[i + 0].UBYTE8_0;
                                    du.UBYTE8_1 = response.data[i + 0].UBYTE8_1;
                                    du.UBYTE8_2 = response.data[i + 1].UBYTE8_0;
                                    du.UBYTE8_3 = response.data[i + 1].UBYTE8_1;
                                    TextBox tbx = arrayEpCalibSegCoff[i / 8][i % 8 / 2];
                                    tbx.Text = du.Float0.ToString();
                                }
                            }
                            else
                            {
                                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.ResourcesWPS21.UDF_TABLEDATA_LOCKED);
                            }
                            
                        }

                        break;
                    }

                //设置Seg表格参数
                case ENUM_COMMAND_WPS21.SET_EPCALIBSEGCOFF:
                    {
                        if (response.errorCode != (int)CommException.ERROR_SUCCESS)
                        {
                            string OPFAIL = Com.DrasaRen.SensorOneSet.Properties.ResourcesWPS21.SET_EPCALIBSEGCOFF_FAIL;
                            string currStatus = OPFAIL + "\t" + response.errorText;
                            MessageBox.Show(currStatus);
                            SetCurrentStatus(currStatus);
                        }
                        else
                        {
                            string OPOK = Com.DrasaRen.SensorOneSet.Properties.ResourcesWPS21.SET_EPCALIBSEGCOFF_OK;
                            string currStatus = OPOK + "\t" + response.errorText;
                            MessageBox.Show(currStatus);
                            SetCurrentStatus(currStatus);
                        }
                        // Same re-read pair as after a boundary write, because the two writes are
                        // usually sent together.
                        GetEpsilonCalibSeg();
                        GetEpsilonCalibSegCoff();
                        break;
                    }


                case ENUM_COMMAND_WPS21.GET_ENGCALIBAIR:
                    {
                        if (response.errorCode != (int)CommException.ERROR_SUCCESS)
                        {
                            SetCurrentStatus("读取空气标定失败" + "\t" + response.errorText);
                        }
                        else
                        {
                            ushort idx = response.data[0].USHORT16_0;
                            textBoxCalibAir.Text = ((int)idx).ToString();

                            // Shows the raw air reading in yellow when it lies outside the
                            // FACTORY_AD_AIR_LOW to FACTORY_AD_AIR_HIGH window and in white inside
                            // it, both limits included.
                            if (idx > WPS21DataModel.FACTORY_AD_AIR_HIGH || idx < WPS21DataModel.FACTORY_AD_AIR_LOW)
                            {
                                textBoxCalibAir.BackColor = System.Drawing.Color.Yellow;
                            }
                            else
                            {
                                textBoxCalibAir.BackColor = System.Drawing.Color.White;
                            }
                            SetCurrentStatus("读取空气标定成功" + "\t" + response.errorText);
                        }
                        break;
                    }

                case ENUM_COMMAND_WPS21.SET_ENGCALIBAIR:
                    {
                        if (response.errorCode != (int)CommException.ERROR_SUCCESS)
                        {
                            string currStatus = "设置空气标定失败" + "\t" + response.errorText;
                            MessageBox.Show(currStatus);
                            SetCurrentStatus(currStatus);
                        }
                        else
                        {
                            string currStatus = "设置空气标定成功" + "\t" + response.errorText;
                            MessageBox.Show(currStatus);
                            SetCurrentStatus(currStatus);
                        }
                        // Re-reads the air value so its range colour is checked again against the
                        // stored value.
                        GetCalibAir();
                        break;
                    }
                case ENUM_COMMAND_WPS21.GET_ENGCALIBWATER:
                    {
                        if (response.errorCode != (int)CommException.ERROR_SUCCESS)
                        {
                            SetCurrentStatus("读取纯水标定失败" + "\t" + response.errorText);
                        }
                        else
                        {
                            ushort idx = response.data[0].USHORT16_0;
                            textBoxCalibWater.Text = ((int)idx).ToString();

                            // Same range check as the air reading, against the FACTORY_AD_WATER
                            // window; yellow outside, white inside.
                            if (idx > WPS21DataModel.FACTORY_AD_WATER_HIGH || idx < WPS21DataModel.FACTORY_AD_WATER_LOW)
                            {
                                textBoxCalibWater.BackColor = System.Drawing.Color.Yellow;
                            }
                            else
                            {
                                textBoxCalibWater.BackColor = System.Drawing.Color.White;
                            } 
                            SetCurrentStatus("读取纯水标定成功" + "\t" + response.errorText);
                        }
                        break;
                    }

                case ENUM_COMMAND_WPS21.SET_ENGCALIBWATER:
                    {
                        if (response.errorCode != (int)CommException.ERROR_SUCCESS)
                        {
                            string currStatus = "设置纯水标定失败" + "\t" + response.errorText;
                            MessageBox.Show(currStatus);
                            SetCurrentStatus(currStatus);
                        }
                        else
                        {
                            string currStatus = "设置纯水标定成功" + "\t" + response.errorText;
                            MessageBox.Show(currStatus);
                            SetCurrentStatus(currStatus);
                        }
                        // Re-reads the water value after either set path, the fixed value or the
                        // typed one.
                        GetCalibWater();
                        break;
                    }

                case ENUM_COMMAND_WPS21.GET_SENSORTYPE:
                    {
                        if (response.errorCode != (int)CommException.ERROR_SUCCESS)
                        {
                            SetCurrentStatus("读取传感器类型失败" + "\t" + response.errorText);
                        }
                        else
                        {
                            SetCurrentStatus("读取传感器类型成功" + "\t" + response.errorText);
                            ushort idx = response.data[0].USHORT16_0;
                            // Selects the sensor-type entry whose list value equals the word.
                            comboBoxSensorType.SelectedValue = (int)idx;
                        }
                        break;
                    }
                case ENUM_COMMAND_WPS21.SET_SENSORTYPE:
                    {
                        if (response.errorCode != (int)CommException.ERROR_SUCCESS)
                        {
                            string currStatus = "设置传感器类型失败" + "\t" + response.errorText;
                            MessageBox.Show(currStatus);
                            SetCurrentStatus(currStatus);
                        }
                        else
                        {
                            string currStatus = "设置传感器类型成功" + "\t" + response.errorText;
                            MessageBox.Show(currStatus);
                            SetCurrentStatus(currStatus);
                        }
                        GetSensorType();
                        break;
                    }
                case ENUM_COMMAND_WPS21.GET_OUTPUTTYPE:
                    {
                        if (response.errorCode != (int)CommException.ERROR_SUCCESS)
                        {
                            SetCurrentStatus("读取输出类型失败" + "\t" + response.errorText);
                        }
                        else
                        {
                            SetCurrentStatus("读取输出类型成功" + "\t" + response.errorText);
                            int outputType = response.data[0].USHORT16_0;
                            comboBoxOutputType.SelectedValue = outputType;
                            if (outputType == WPS21DataModel.CONST_OUTPUTTYPE_U || outputType == WPS21DataModel.CONST_OUTPUTTYPE_U_RS485)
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
                            if (outputType == WPS21DataModel.CONST_OUTPUTTYPE_I || outputType == WPS21DataModel.CONST_OUTPUTTYPE_I_RS485)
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
                            if (outputType == WPS21DataModel.CONST_OUTPUTTYPE_RS485)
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
                    }
                case ENUM_COMMAND_WPS21.SET_OUTPUTTYPE:
                    {
                        if (response.errorCode != (int)CommException.ERROR_SUCCESS)
                        {
                            string currStatus = "设置输出类型失败" + "\t" + response.errorText;
                            MessageBox.Show(currStatus);
                            SetCurrentStatus(currStatus);
                        }
                        else
                        {
                            string currStatus = "设置输出类型成功" + "\t" + response.errorText;
                            MessageBox.Show(currStatus);
                            SetCurrentStatus(currStatus);
                        }
                        // The re-read also refreshes which spinner group is enabled.
                        GetOutputType();
                        break;
                    }
                case ENUM_COMMAND_WPS21.GET_MSUPPERRANGE:
                    {
                        if (response.errorCode != (int)CommException.ERROR_SUCCESS)
                        {
                            SetCurrentStatus("读取最大含水量失败" + "\t" + response.errorText);
                        }
                        else
                        {
                            SetCurrentStatus("读取最大含水量成功" + "\t" + response.errorText);
                            ushort idx = response.data[0].USHORT16_0;
                            // Upper range values are selected by their raw code in the bound list.
                            comboBoxMSUpperRange.SelectedValue = (int)idx;
                        }
                        break;
                    }
                case ENUM_COMMAND_WPS21.SET_MSUPPERRANGE:
                    {
                        if (response.errorCode != (int)CommException.ERROR_SUCCESS)
                        {
                            string currStatus = "设置最大含水量失败" + "\t" + response.errorText;
                            MessageBox.Show(currStatus);
                            SetCurrentStatus(currStatus);
                        }
                        else
                        {
                            string currStatus = "设置最大含水量成功" + "\t" + response.errorText;
                            MessageBox.Show(currStatus);
                            SetCurrentStatus(currStatus);
                        }
                        // Re-reads the moisture upper range after the write.
                        GetMSUpperRange();
                        break;
                    }
                case ENUM_COMMAND_WPS21.GET_ECUPPERRANGE:
                    {
                        if (response.errorCode != (int)CommException.ERROR_SUCCESS)
                        {
                            SetCurrentStatus("读取最大电导率失败" + "\t" + response.errorText);
                        }
                        else
                        {
                            SetCurrentStatus("读取最大电导率成功" + "\t" + response.errorText);
                            ushort idx = response.data[0].USHORT16_0;
                            comboBoxECUpperRange.SelectedValue = (int)idx;
                        }
                        break;
                    }
                case ENUM_COMMAND_WPS21.SET_ECUPPERRANGE:
                    {
                        if (response.errorCode != (int)CommException.ERROR_SUCCESS)
                        {
                            string currStatus = "设置最大电导率失败" + "\t" + response.errorText;
                            MessageBox.Show(currStatus);
                            SetCurrentStatus(currStatus);
                        }
                        else
                        {
                            string currStatus = "设置最大电导率成功" + "\t" + response.errorText;
                            MessageBox.Show(currStatus);
                            SetCurrentStatus(currStatus);
                        }
                        // Re-reads the EC upper range after the write.
                        GetECUpperRange();
                        break;
                    }
                case ENUM_COMMAND_WPS21.GET_VWCECCOMPENSATE:
                    {
                        if (response.errorCode != (int)CommException.ERROR_SUCCESS)
                        {
                            SetCurrentStatus("读取水分电导率补偿失败" + "\t" + response.errorText);
                        }
                        else
                        {
                            SetCurrentStatus("读取水分电导率补偿成功" + "\t" + response.errorText);
                            ushort idx = response.data[0].USHORT16_0;
                            comboBoxVwcEcCompensate.SelectedValue = (int)idx;
                        }
                        break;
                    }
                case ENUM_COMMAND_WPS21.SET_VWCECCOMPENSATE:
                    {
                        if (response.errorCode != (int)CommException.ERROR_SUCCESS)
                        {
                            string currStatus = "设置水分电导率补偿失败" + "\t" + response.errorText;
                            MessageBox.Show(currStatus);
                            SetCurrentStatus(currStatus);
                        }
                        else
                        {
                            string currStatus = "设置水分电导率补偿成功" + "\t" + response.errorText;
                            MessageBox.Show(currStatus);
                            SetCurrentStatus(currStatus);
                        }
                        // Re-reads the compensation switch after the write.
                        GetVwcEcCompensate();
                        break;
                    }
                case ENUM_COMMAND_WPS21.GET_TEMPSENSORSEL:
                    {
                        if (response.errorCode != (int)CommException.ERROR_SUCCESS)
                        {
                            SetCurrentStatus("读取温度传感器选择失败" + "\t" + response.errorText);
                        }
                        else
                        {
                            SetCurrentStatus("读取温度传感器选择成功" + "\t" + response.errorText);
                            ushort idx = response.data[0].USHORT16_0;
                            comboBoxTempSensorSel.SelectedValue = (int)idx;
                        }
                        break;
                    }
                case ENUM_COMMAND_WPS21.SET_TEMPSENSORSEL:
                    {
                        if (response.errorCode != (int)CommException.ERROR_SUCCESS)
                        {
                            string currStatus = "设置温度传感器选择失败" + "\t" + response.errorText;
                            MessageBox.Show(currStatus);
                            SetCurrentStatus(currStatus);
                        }
                        else
                        {
                            string currStatus = "设置温度传感器选择成功" + "\t" + response.errorText;
                            MessageBox.Show(currStatus);
                            SetCurrentStatus(currStatus);
                        }
                        // Re-reads the temperature sensor selection after the write.
                        GetTempSensorSel();
                        break;
                    }

                case ENUM_COMMAND_WPS21.GET_FACTORYRAWAD:
                    {
                        if (response.errorCode != (int)CommException.ERROR_SUCCESS)
                        {
                            SetCurrentStatus("读取工厂原始AD失败" + "\t" + response.errorText);
                        }
                        else
                        {
                            SetCurrentStatus("读取工厂原始AD成功" + "\t" + response.errorText);
                            // Two raw readings: word 0 goes to the factory raw AD box and word 1
                            // to the EC raw AD box. This reply comes from GetFactoryRawAD, which
                            // uses the common queue.
                            ushort idx = response.data[0].USHORT16_0;
                            textBoxFactoryRawAD.Text = ((int)idx).ToString();

                            idx = response.data[1].USHORT16_0;
                            textBoxECFactoryRawAD.Text = ((int)idx).ToString();
                        }
                        break;
                    }

                case ENUM_COMMAND_WPS21.SET_ECCALIB:
                    {
                        if (response.errorCode != (int)CommException.ERROR_SUCCESS)
                        {
                            string currStatus = "设置EC标定失败" + "\t" + response.errorText;
                            MessageBox.Show(currStatus);
                            SetCurrentStatus(currStatus);
                        }
                        else
                        {
                            string currStatus = "设置EC标定成功" + "\t" + response.errorText;
                            MessageBox.Show(currStatus);
                            SetCurrentStatus(currStatus);
                        }
                        // Re-reads both EC calibration values. The channel field of the request
                        // decided which one was written.
                        GetECCalib();
                        break;
                    }

                case ENUM_COMMAND_WPS21.GET_ECCALIB:
                    {
                        if (response.errorCode != (int)CommException.ERROR_SUCCESS)
                        {
                            SetCurrentStatus("读取EC校准值失败" + "\t" + response.errorText);
                        }
                        else
                        {
                            // Both words are signed. Word 0 fills the channel 0 box and word 1
                            // fills the box that SetECCalib writes as channel 1.
                            short idx = response.data[0].SHORT16_0;

                            textBoxECCalib0.Text = ((int)idx).ToString();

                            idx = response.data[1].SHORT16_0;

                            textBoxECCalib3.Text = ((int)idx).ToString();
                            SetCurrentStatus("读取EC校准值成功" + "\t" + response.errorText);
                        }
                        break;
                    }

                case ENUM_COMMAND_WPS21.GET_DEVICE_NAMEVERSION:
                    {

                        if (response.errorCode != (int)CommException.ERROR_SUCCESS)
                        {
                            SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_GET_DEVICE_NAMEVERSION_FAIL + "\t" + response.errorText);
                        }
                        else
                        {
                            SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_GET_DEVICE_NAMEVERSION_OK + "\t" + response.errorText);
                            // arrInfo is sized by MBR_DEVICE_NAMEVERSION_NUM and filled from as
                            // many words as arrived. Indices 0 to 3 are series, name, firmware
                            // version and the second version word.
                            short[] arrInfo = new short[WPS21DataModel.MBR_DEVICE_NAMEVERSION_NUM];
                            for (int i = 0; i < response.data.Count; i++)
                            {
                                arrInfo[i] = response.data[i].SHORT16_0;
                            }
                            short productSeries, productName, fwVer, btVer;
                            productSeries = arrInfo[0];
                            productName = arrInfo[1];
                            fwVer = arrInfo[2];
                            btVer = arrInfo[3];
                            String str;
                            // The known-device name is used only when the series matches
                            // MODULEINFO_PRODUCT_SERIES and the name word is 21. Every other
                            // combination shows the unknown-device text.
                            if (productSeries == WPS21DataModel.MODULEINFO_PRODUCT_SERIES)
                            {
                                if (productName == 21)
                                {
                                    str = Com.DrasaRen.SensorOneSet.Common.Constant.CONST_DEVICE_WPS21;
                                }
                                else
                                {
                                    str = Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_UNKNOWN_DEVICE;
                                }
                            }
                            else
                            {
                                str = Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_UNKNOWN_DEVICE;
                            }
                            str += " ";

                            str += "Ver";
                            // Each version word holds the major number in its high byte and the
                            // minor in its low byte: 770 (0x0302) prints as 3.2.
                            str += String.Format("{0}.{1}", fwVer / 256, fwVer % 256);
                            str += " ";
                            str += String.Format("{0}.{1}", btVer / 256, btVer % 256);
                            // Firmware major version 3 or above makes the DAC spinners step by 4,
                            // older firmware by 1. Both branches raise Maximum from the designer's
                            // 1023 to 4095, so larger calibration readings can be assigned.
                            if (fwVer / 256 >= 3)
                            {
                                for (int i = 0; i < arrayNudDacCalib.Length; i++)
                                {
                                    NumericUpDown nud = arrayNudDacCalib[i];
                                    nud.Maximum = 4095;
                                    nud.Increment = 4;
                                }
                            }
                            else { 
                                for (int i = 0; i < arrayNudDacCalib.Length; i++)
                                {
                                    NumericUpDown nud = arrayNudDacCalib[i];
                                    nud.Maximum = 4095;
                                    nud.Increment = 1;
                                }
                            }
                            this.textBoxDeviceInfo.Text = str;
                        }
                        break;
                    }
                //设备时间和仪器序列号
                case ENUM_COMMAND_WPS21.GET_MODINFO:
                    {
                        if (response.errorCode != (int)CommException.ERROR_SUCCESS)
                        {
                            SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_GET_MODINFO_FAIL + "\t" + response.errorText);
                        }
                        else
                        {
                            SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_GET_MODINFO_OK + "\t" + response.errorText);

                            // Sized one above MBR_D_MODINFO_NUM. The words are year,
                            // month*256+day, hour*256+minute and serial, the same packing
                            // SetModInfo uses.
                            short[] arrInfo = new short[WPS21DataModel.MBR_D_MODINFO_NUM + 1];
                            for (int i = 0; i < response.data.Count; i++)
                            {
                                arrInfo[i] = response.data[i].SHORT16_0;
                            }

                            //年-月-日
                            String text = String.Format("{0}-{1}-{2}", arrInfo[0], arrInfo[1] / 256, arrInfo[1] % 256);
                            // The second word splits with /256 and %256: 1540 gives month 6 and
                            // day 4. Month and day are not zero-padded.
                            this.textBoxDeviceManuDate.Text = text;

                            //时:分
                            text = String.Format("{0}:{1}", arrInfo[2] / 256, arrInfo[2] % 256);
                            // Same packing for the time: 3589 is 14*256+5 and shows as 14:5,
                            // because minutes are not zero-padded.
                            this.textBoxDeviceManuTime.Text = text;

                            //仪器编号
                            short idx = arrInfo[3];
                            this.textBoxDeviceSerNo.Text = ((int)idx).ToString();
                        }
                        break;
                    }
                //设置设备时间和序列号
                case ENUM_COMMAND_WPS21.SET_MODINFO:
                    {
                        if (response.errorCode != (int)CommException.ERROR_SUCCESS)
                        {
                            SetCurrentStatusAndShowMessage(Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_SET_MODINFO_FAIL + "\t" + response.errorText);
                        }
                        else
                        {
                            SetCurrentStatusAndShowMessage(Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_SET_MODINFO_OK + "\t" + response.errorText);
                        }

                        // Re-reads so the boxes show the stored info whether or not the write
                        // succeeded.
                        GetModInfo(); //重新显示设置结果
                        break;
                    }
                case ENUM_COMMAND_WPS21.GET_USART:
                    {
                        if (response.errorCode != (int)CommException.ERROR_SUCCESS)
                        {
                            SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_GET_USART_FAIL + "\t" + response.errorText);
                        }
                        else
                        {
                            SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_GET_USART_OK + "\t" + response.errorText);

                            // Eight words, in the order buttonSetUsart_Click writes them: address,
                            // baud, protocol, parity, data bits, stop bits, response delay and
                            // active output interval. Each combo box selects by raw value.
                            short[] arrInfo = new short[WPS21DataModel.MBR_USART_NUM + 1];
                            for (int i = 0; i < response.data.Count; i++)
                            {
                                arrInfo[i] = response.data[i].SHORT16_0;
                            }

                            textBoxUsartAddress.Text = ((int)arrInfo[0]).ToString();
                            comboBoxUsartBaudrate.SelectedValue = (int)(arrInfo[1]);
                            comboBoxUsartProtocol.SelectedValue = (int)(arrInfo[2]);
                            comboBoxUsartParity.SelectedValue = (int)(arrInfo[3]);
                            comboBoxUsartDataBits.SelectedValue = (int)(arrInfo[4]);
                            comboBoxUsartStopBits.SelectedValue = (int)(arrInfo[5]);
                            textBoxUsartResponseDelay.Text = ((int)arrInfo[6]).ToString();
                            textBoxUsartActiveOutputInterval.Text = ((int)arrInfo[7]).ToString();
                        }
                        break;
                    }
                case ENUM_COMMAND_WPS21.SET_USART:
                    {
                        if (response.errorCode != (int)CommException.ERROR_SUCCESS)
                        {
                            SetCurrentStatusAndShowMessage(Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_SET_USART_FAIL + "\t" + response.errorText);
                        }
                        else
                        {
                            SetCurrentStatusAndShowMessage(Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_SET_USART_OK + "\t" + response.errorText);
                        }

                        // Re-reads so the serial-settings boxes reflect the device after the
                        // write.
                        GetUsart(); //重新显示设置结果
                        break;
                    }


                //工厂配置区
                case ENUM_COMMAND_WPS21.SET_DEBUGENABLE_PASSWORD:
                    {
                        if (response.errorCode != (int)CommException.ERROR_SUCCESS)
                        {
                            string currStatus = "设置解锁失败" + "\t" + response.errorText;
                            SetCurrentStatus(currStatus);
                        }
                        else
                        {
                            string currStatus = "设置解锁成功" + "\t" + response.errorText;
                            SetCurrentStatus(currStatus);
                        }
                        // After an unlock attempt, every main parameter is re-read, whether or not
                        // it succeeded.
                        RefreshDeviceParams();
                        break;
                    }
                //获取模拟量输出校准数值
                case ENUM_COMMAND_WPS21.GET_DACCALIB:
                    {
                        if (response.errorCode != (int)CommException.ERROR_SUCCESS)
                        {
                            SetCurrentStatus("读取输出校准数据失败" + "\t" + response.errorText);
                        }
                        else
                        {
                            SetCurrentStatus("读取输出校准数据成功" + "\t" + response.errorText);
                            //负载并显示
                            for (int i = 0; i < response.data.Count; i++)
                            {
                                // Assigning Value raises each spinner's ValueChanged handler. The
                                // flag set just after this loop re-opens the spinners for user
                                // edits.
                                arrayNudDacCalib[i].Value = response.data[i].USHORT16_0;
                            }
                            
                            this.IsSpinProcessed = true;
                        }
                        break;
                    }
                //设置模拟量输出校准数值
                case ENUM_COMMAND_WPS21.SET_DACCALIB:
                    {
                        if (response.errorCode != (int)CommException.ERROR_SUCCESS)
                        {
                            string currStatus = "设置输出校准数据失败" + "\t" + response.errorText;
                            MessageBox.Show(currStatus);
                            SetCurrentStatus(currStatus);
                        }
                        else
                        {
                            string currStatus = "设置输出校准数据成功" + "\t" + response.errorText;
                            SetCurrentStatus(currStatus);
                            // Success re-opens the spinners here. After a failure, the
                            // GET_DACCALIB reply that follows raises the flag instead. No dialog
                            // is shown on success, so stepping a spinner does not open one per
                            // step.
                            this.IsSpinProcessed = true;
                        }
                        GetDacCalib();
                        break;
                    }
                case ENUM_COMMAND_WPS21.GET_DACMODE:
                    {
                        if (response.errorCode != (int)CommException.ERROR_SUCCESS)
                        {
                            SetCurrentStatus("读取DAC输出模式失败" + "\t" + response.errorText);
                        }
                        else
                        {
                            SetCurrentStatus("读取DAC输出模式成功" + "\t" + response.errorText);
                            IList<DataUnion> lstData = response.data;
                            ushort outputMode = lstData[0].USHORT16_0;
                            // Green marks the active mode button. Any value other than MAX or MIN
                            // is treated as normal.
                            if (outputMode == WPS21DataModel.CONST_DACMODE_MAX)
                            {
                                buttonDacModeMax.BackColor = System.Drawing.Color.Green;
                                buttonDacModeMin.BackColor = System.Drawing.Color.Gray;
                                buttonDacModeNormal.BackColor = System.Drawing.Color.Gray;
                            }
                            else if (outputMode == WPS21DataModel.CONST_DACMODE_MIN)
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
                    }
                case ENUM_COMMAND_WPS21.SET_DACMODE:
                    {
                        if (response.errorCode != (int)CommException.ERROR_SUCCESS)
                        {
                            string currStatus = "设置DAC输出模式失败" + "\t" + response.errorText;
                            MessageBox.Show(currStatus);
                            SetCurrentStatus(currStatus);
                        }
                        else
                        {
                            string currStatus = "设置DAC输出模式成功" + "\t" + response.errorText;
                            SetCurrentStatus(currStatus);
                        }
                        // Re-reads the mode so the button colours follow the device.
                        GetDacMode();
                        break;
                    }

            }


        }


        /// <summary>
        /// Turns the numeric settings in deviceCommParams into display names. For each setting it
        /// scans the matching list in Constant and stops at the first item whose value matches,
        /// taking that item's name. All seven parts are then formatted through the
        /// INFO_DEVICE_COMM_INFO resource pattern into the summary box.
        /// </summary>
        private void setCommParams()
        {
            Byte commAddress = (byte)deviceCommParams.modbusAddress;

            String portName = deviceCommParams.commPort;

            DataItem di = null;

            for (int i = 0; i < Constant.commBaudrate.Count; i++)
            {
                di = (DataItem)Constant.commBaudrate[i];
                if (di.value == deviceCommParams.commBaudrate)
                {
                    break;
                }
            }
            String strBaudRate = di.name;

            for (int i = 0; i < Constant.commProtocol.Count; i++)
            {
                di = (DataItem)Constant.commProtocol[i];
                if (di.value == deviceCommParams.commProtocol)
                {
                    break;
                }
            }
            String strProtocol = di.name;


            for (int i = 0; i < Constant.commDatabits.Count; i++)
            {
                di = (DataItem)Constant.commDatabits[i];
                if (di.value == deviceCommParams.commDatabits)
                {
                    break;
                }
            }
            String strDatabits = di.name;

            for (int i = 0; i < Constant.commParity.Count; i++)
            {
                di = (DataItem)Constant.commParity[i];
                // Parity and stop bits are cast to int before being compared with the item's int
                // value.
                if (di.value == (int)deviceCommParams.commParity)
                {
                    break;
                }
            }
            String strParity = di.name;


            for (int i = 0; i < Constant.commStopbits.Count; i++)
            {
                di = (DataItem)Constant.commStopbits[i];
                if (di.value == (int)deviceCommParams.commStopbits)
                {
                    break;
                }
            }
            String strStopBits = di.name;

            // Argument order here is address, protocol, port, baud, data bits, parity, stop bits,
            // so the resource pattern's placeholders must follow the same order.
            String sCommParams = String.Format(Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_DEVICE_COMM_INFO, commAddress, strProtocol, portName, strBaudRate, strDatabits, strParity, strStopBits);
            this.textBoxCommParams.Text = sCommParams;
        }



        private void buttonGetDeviceInfo_Click(object sender, EventArgs e)
        {
            // Like most button handlers, this shows the not-started notice and does nothing else
            // when no session is open, because the helper it calls dereferences commService.
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetDeviceInfo();
        }
        //获取仪器硬件版本，固件版本
        private void GetDeviceInfo()
        {
            // Read requests carry only the command. The reply arrives later through Message, not
            // as a return value.
            CommRequest cR = new CommRequest();
            cR.command = (int)ENUM_COMMAND_WPS21.GET_DEVICE_NAMEVERSION;
            commService.AddUserRequest(cR);
        }

        private void buttonGetModInfo_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetModInfo();
        }
        //获取仪器生产日期，序列号
        private void GetModInfo()
        {
            CommRequest cR = new CommRequest();
            cR.command = (int)ENUM_COMMAND_WPS21.GET_MODINFO;
            commService.AddUserRequest(cR);
        }

        private void buttonGetUsart_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetUsart();
        }
        //获取通信参数
        private void GetUsart()
        {
            CommRequest cR = new CommRequest();
            cR.command = (int)ENUM_COMMAND_WPS21.GET_USART;
            commService.AddUserRequest(cR);
        }

        //设置通信参数
        private void buttonSetUsart_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            // Builds eight words in the order the GET_USART reply is decoded. The address must
            // parse as 0 to 65535, and the response delay and active output interval must each
            // parse and be at most 250. Any failure shows a message and returns before anything is
            // queued.
            CommRequest cR = new CommRequest();
            cR.command = (int)ENUM_COMMAND_WPS21.SET_USART;
            IList<DataUnion> lstData = cR.data;
            ushort us;
            try
            {
                us = ushort.Parse(textBoxUsartAddress.Text.Trim());
            }
            catch (Exception)
            {

                MessageBox.Show("输入错误!");
                return;
            }
            DataUnion du = new DataUnion();
            du.USHORT16_0 = us;
            lstData.Add(du);
            // Combo values are ints, as the data binding supplies them, and are narrowed to one
            // word each.
            us = (ushort)((int)comboBoxUsartBaudrate.SelectedValue);
            du = new DataUnion();
            du.USHORT16_0 = us;
            lstData.Add(du);
            us = (ushort)((int)comboBoxUsartProtocol.SelectedValue);
            du = new DataUnion();
            du.USHORT16_0 = us;
            lstData.Add(du);
            us = (ushort)((int)comboBoxUsartParity.SelectedValue);
            du = new DataUnion();
            du.USHORT16_0 = us;
            lstData.Add(du);
            us = (ushort)((int)comboBoxUsartDataBits.SelectedValue);
            du = new DataUnion();
            du.USHORT16_0 = us;
            lstData.Add(du);
            us = (ushort)((int)comboBoxUsartStopBits.SelectedValue);
            du = new DataUnion();
            du.USHORT16_0 = us;
            lstData.Add(du);
            try
            {
                us = ushort.Parse(textBoxUsartResponseDelay.Text.Trim());
                // 250 is the upper bound for both timing fields; 251 is refused with the field's
                // own validation text.
                if (us > 250)
                {
                    MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.VALIDATE_RESPONSEDELAY);
                    return;
                }
            }
            catch (Exception)
            {

                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_INPUT_ERROR);
                return;
            }
            du = new DataUnion();
            du.USHORT16_0 = us;
            lstData.Add(du);
            try
            {
                us = ushort.Parse(textBoxUsartActiveOutputInterval.Text.Trim());
                if (us > 250)
                {
                    MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.VALIDATE_ACTIVEOUTPUTINTERVAL);
                    return;
                }
            }
            catch (Exception)
            {

                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_INPUT_ERROR);
                return;
            }
            du = new DataUnion();
            du.USHORT16_0 = us;
            lstData.Add(du);

            commService.AddUserRequest(cR);
        }
        private void buttonFillModInfo_Click(object sender, EventArgs e)
        {
            FillModInfo();
        }
        /// <summary>
        /// Fills the manufacturing fields from the local clock and bumps the serial. An empty box
        /// is treated as 1068 and becomes 1069; 1500 becomes 1501. Text that does not parse as 0 to
        /// 65535 is replaced by 1068 without being incremented.
        /// </summary>
        private void FillModInfo()
        {
            DateTime dt = DateTime.Now;
            textBoxDeviceManuDate.Text = String.Format("{0}-{1}-{2}", dt.Year, dt.Month, dt.Day);
            textBoxDeviceManuTime.Text = String.Format("{0}:{1}", dt.Hour, dt.Minute);
            String str = textBoxDeviceSerNo.Text.Trim();
            if (str.Equals(""))
            {
                textBoxDeviceSerNo.Text = "1068";
                str = "1068";
            }
            try
            {
                // The increment is done in int, so 65535 becomes 65536 in the box.
                int I = ushort.Parse(str);
                I++;
                textBoxDeviceSerNo.Text = I.ToString();
            }
            catch (Exception)
            {
                textBoxDeviceSerNo.Text = "1068";
            }
        }


        private void buttonSetModInfo_Click(object sender, EventArgs e)
        {
            SetModInfo();
        }
        /// <summary>
        /// Parses the date as year-month-day and the time as hour:minute from the text boxes, then
        /// packs four words: year, month*256+day, hour*256+minute and serial. For month 6, day 4
        /// and 14:05, the middle words are 1540 and 3589.
        /// </summary>
        private void SetModInfo()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            CommRequest cR = new CommRequest();
            cR.command = (int)ENUM_COMMAND_WPS21.SET_MODINFO;
            IList<DataUnion> lstData = cR.data;
            ushort year, month, day, hour, min, serno;
            String strManuDate = this.textBoxDeviceManuDate.Text.Trim();
            String[] arrManuDate = strManuDate.Split('-');
            year = ushort.Parse(arrManuDate[0]);
            month = ushort.Parse(arrManuDate[1]);
            day = ushort.Parse(arrManuDate[2]);
            String strManuTime = this.textBoxDeviceManuTime.Text.Trim();
            String[] arrManuTime = strManuTime.Split(':');
            hour = ushort.Parse(arrManuTime[0]);
            min = ushort.Parse(arrManuTime[1]);
            serno = ushort.Parse(this.textBoxDeviceSerNo.Text.Trim());
            DataUnion dt;
            dt = new DataUnion();
            dt.USHORT16_0 = year;
            lstData.Add(dt);//年
            dt = new DataUnion();
            // Month goes in the high byte and day in the low byte, the layout the GET_MODINFO
            // branch splits with /256 and %256.
            dt.USHORT16_0 = (ushort)(month * 256 + day);
            lstData.Add(dt);//月-日
            dt = new DataUnion();
            dt.USHORT16_0 = (ushort)(hour * 256 + min);
            lstData.Add(dt);//时：分
            dt = new DataUnion();
            dt.USHORT16_0 = serno;
            lstData.Add(dt);//序列号
            commService.AddUserRequest(cR);
        }

        private void buttonGetChnlParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            // Queues the same seven reads as the start sequence.
            RefreshDeviceParams(); //读取设备单个通道采集参数

        }

        #region Implementation of ICommController

        /// <summary>
        /// Asks the service to end its polling loop, then drops the reference so IsRunning reports
        /// false at once. It also clears deviceCommParams, so the next start takes settings again,
        /// and resets the buttons and the progress bar.
        /// </summary>
        public void Stop()
        {
            if (commService != null)
            {
                commService.RequestStop();//要求代码轮询线程退出
            }

            //按钮状态更新
            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            deviceCommParams = null;

            progressBar.Style = ProgressBarStyle.Blocks;
            commService = null;
        }

        /// <summary>
        /// Only checks that a service object exists; the state of the worker thread is not
        /// examined.
        /// </summary>
        public bool IsRunning()
        {
            if (commService != null)
            {
                return true;
            }
            return false;
        }

        #endregion Implementation of ICommController

      



        /// <summary>
        /// Win32 GetFocus returns the handle of the window that has keyboard focus for the calling
        /// thread, or zero when there is none.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        internal static extern IntPtr GetFocus();

        /// <summary>
        /// Maps that handle back to a Windows Forms control. The result is null when nothing has
        /// focus or the handle belongs to no control in this process.
        /// </summary>
        private Control GetFocusedControl()
        {
            Control focusedControl = null;


            // To get hold of the focused control:
            IntPtr focusedHandle = GetFocus();
            if (focusedHandle != IntPtr.Zero) focusedControl = Control.FromHandle(focusedHandle);
            return focusedControl;
        }

        /// <summary>
        /// Queued with AddCommonRequest, like GetMSV, whereas the other requests use
        /// AddUserRequest. The reply fills the two raw AD boxes.
        /// </summary>
        private void GetFactoryRawAD()
        {
            CommRequest cR = new CommRequest();
            cR.command = (int)ENUM_COMMAND_WPS21.GET_FACTORYRAWAD;
            commService.AddCommonRequest(cR);
        }

        //测量值获取和显示
        private void buttonGetMSV_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetMSV();
        }
        /// <summary>
        /// The reply fills temperature, the scaled 32-bit value and the raw ADC box in the
        /// measurement group.
        /// </summary>
        private void GetMSV()
        {
            CommRequest cR = new CommRequest();
            cR.command = (int)ENUM_COMMAND_WPS21.GET_MEASVALUE;
            commService.AddCommonRequest(cR);
        }


        private void buttonRefreshAllParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            RefreshDeviceParams(); //读取设备单个通道采集参数
        }
        private void buttonUnlock_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            SetDebugEnablePassword();
        }

        //设置工厂配置区域访问口令
        private void SetDebugEnablePassword()
        {
            // Sends the two constant words from WPS21DataModel in order. The reply handler then
            // refreshes every main parameter.
            CommRequest cR = new CommRequest();
            cR.command = (int)ENUM_COMMAND_WPS21.SET_DEBUGENABLE_PASSWORD;
            IList<DataUnion> lstData = cR.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = WPS21DataModel.DEBUGENABLE_PASSWORD1;
            lstData.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = WPS21DataModel.DEBUGENABLE_PASSWORD2;
            lstData.Add(du);

            commService.AddUserRequest(cR);
        }


        private void buttonGetSensorType_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetSensorType();
        }

        private void GetSensorType()
        {
            CommRequest cR = new CommRequest();
            cR.command = (int)ENUM_COMMAND_WPS21.GET_SENSORTYPE;

            commService.AddUserRequest(cR);
        }

        private void buttonSetSensorType_Click(object sender, EventArgs e)
        {
            SetSensorType();
        }

        /// <summary>
        /// Sends the selected list value as one word. The reply re-reads the sensor type.
        /// </summary>
        private void SetSensorType()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            CommRequest cR = new CommRequest();
            cR.command = (int)ENUM_COMMAND_WPS21.SET_SENSORTYPE;
            IList<DataUnion> lstData = cR.data;

            ushort us;
            us = (ushort)((int)comboBoxSensorType.SelectedValue);
            DataUnion du = new DataUnion();
            du.USHORT16_0 = us;
            lstData.Add(du);

            commService.AddUserRequest(cR);
        }

        private void buttonGetOutputType_Click(object sender, EventArgs e)
        {
            GetOutputType();
        }

        private void GetOutputType()
        {
            CommRequest cR = new CommRequest();
            cR.command = (int)ENUM_COMMAND_WPS21.GET_OUTPUTTYPE;
            commService.AddUserRequest(cR);
        }

        private void buttonSetOutputType_Click(object sender, EventArgs e)
        {
            SetOutputType();
        }

        /// <summary>
        /// Sends the selected output type. The reply re-reads it, which also switches the enabled
        /// DAC spinner group.
        /// </summary>
        private void SetOutputType()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            CommRequest cR = new CommRequest();
            cR.command = (int)ENUM_COMMAND_WPS21.SET_OUTPUTTYPE;
            IList<DataUnion> lstData = cR.data;

            ushort us;
            us = (ushort)((int)comboBoxOutputType.SelectedValue);
            DataUnion du = new DataUnion();
            du.USHORT16_0 = us;
            lstData.Add(du);

            commService.AddUserRequest(cR);
        }

        private void buttonGetECUpperRange_Click(object sender, EventArgs e)
        {
            GetECUpperRange();
        }

        private void GetECUpperRange()
        {
            CommRequest cR = new CommRequest();
            cR.command = (int)ENUM_COMMAND_WPS21.GET_ECUPPERRANGE;
            commService.AddUserRequest(cR);
        }

        private void buttonGetMSUpperRange_Click(object sender, EventArgs e)
        {
            GetMSUpperRange();
        }

        private void GetMSUpperRange()
        {
            CommRequest cR = new CommRequest();
            cR.command = (int)ENUM_COMMAND_WPS21.GET_MSUPPERRANGE;
            commService.AddUserRequest(cR);
        }

        private void buttonSetMSUpperRange_Click(object sender, EventArgs e)
        {
            SetMSUpperRange();
        }

        private void SetMSUpperRange()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            CommRequest cR = new CommRequest();
            cR.command = (int)ENUM_COMMAND_WPS21.SET_MSUPPERRANGE;
            IList<DataUnion> lstData = cR.data;

            ushort us;
            us = (ushort)((int)comboBoxMSUpperRange.SelectedValue);
            DataUnion du = new DataUnion();
            du.USHORT16_0 = us;
            lstData.Add(du);

            commService.AddUserRequest(cR);
        }


        private void buttonSetECUpperRange_Click(object sender, EventArgs e)
        {
            SetECUpperRange();
        }

        /// <summary>
        /// Sends the selected EC range code as one word; the reply re-reads it.
        /// </summary>
        private void SetECUpperRange()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            CommRequest cR = new CommRequest();
            cR.command = (int)ENUM_COMMAND_WPS21.SET_ECUPPERRANGE;
            IList<DataUnion> lstData = cR.data;

            ushort us;
            us = (ushort)((int)comboBoxECUpperRange.SelectedValue);
            DataUnion du = new DataUnion();
            du.USHORT16_0 = us;
            lstData.Add(du);

            commService.AddUserRequest(cR);
        }

        /// <summary>
        /// Queues five writes in a row, each taking its value from its own combo box. Each reply
        /// then queues its own re-read, so ten replies follow. Each Set method checks the session
        /// on its own.
        /// </summary>
        private void buttonSetAll1_Click(object sender, EventArgs e)
        {
            SetSensorType();
            SetOutputType();
            SetECUpperRange();
            SetMSUpperRange();
            SetVwcEcCompensate();
        }

        private void UCWPS21_KeyDown(object sender, KeyEventArgs e)
        {
            
        }

        /// <summary>
        /// Writes the new value to the VLOT register only while the gate is open, then closes the
        /// gate until the reply arrives; changes made in between are not sent. The seven handlers
        /// below do the same for their own register index.
        /// </summary>
        private void nudVLOT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                // Value is a decimal; the cast drops any fraction. Maximum is at most 4095, so the
                // value fits in one word.
                ushort uValue = (ushort)nudVLOT.Value;
                SetDacCalib(WPS21DataModel.MBR_DACCALIBIDX_VLOT, uValue);
                IsSpinProcessed = false;
            }

        }

        private void nudVHIT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort uValue = (ushort)nudVHIT.Value;
                SetDacCalib(WPS21DataModel.MBR_DACCALIBIDX_VHIT, uValue);
                IsSpinProcessed = false;
            }

        }

        private void nudVLOM_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort uValue = (ushort)nudVLOM.Value;
                SetDacCalib(WPS21DataModel.MBR_DACCALIBIDX_VLOM, uValue);
                IsSpinProcessed = false;
            }

        }

        private void nudVHIM_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort uValue = (ushort)nudVHIM.Value;
                SetDacCalib(WPS21DataModel.MBR_DACCALIBIDX_VHIM, uValue);
                IsSpinProcessed = false;
            }

        }

        private void nudILOT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort uValue = (ushort)nudILOT.Value;
                SetDacCalib(WPS21DataModel.MBR_DACCALIBIDX_ILOT, uValue);
                IsSpinProcessed = false;
            }

        }

        private void nudIHIT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort uValue = (ushort)nudIHIT.Value;
                SetDacCalib(WPS21DataModel.MBR_DACCALIBIDX_IHIT, uValue);
                IsSpinProcessed = false;
            }

        }

        private void nudILOM_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort uValue = (ushort)nudILOM.Value;
                SetDacCalib(WPS21DataModel.MBR_DACCALIBIDX_ILOM, uValue);
                IsSpinProcessed = false;
            }

        }

        private void nudIHIM_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort uValue = (ushort)nudIHIM.Value;
                SetDacCalib(WPS21DataModel.MBR_DACCALIBIDX_IHIM, uValue);
                IsSpinProcessed = false;
            }

        }

        /// <summary>
        /// Writes one word at the register index given in startReference, so each request updates a
        /// single calibration point rather than the whole block GET_DACCALIB reads.
        /// </summary>
        private void SetDacCalib(ushort dacCalibRegister, ushort value)
        {
            CommRequest cR = new CommRequest();
            cR.command = (int)ENUM_COMMAND_WPS21.SET_DACCALIB;
            cR.startReference = dacCalibRegister;
            IList<DataUnion> lstData = cR.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = value;
            lstData.Add(du);

            commService.AddUserRequest(cR);
        }


        private void buttonGetDacCalib(object sender, EventArgs e)
        {
            GetDacCalib();
        }

        private void GetDacCalib()
        {
            CommRequest cR = new CommRequest();
            cR.command = (int)ENUM_COMMAND_WPS21.GET_DACCALIB;
            commService.AddUserRequest(cR);
        }

        private void buttonDacModeMax_Click(object sender, EventArgs e)
        {
            SetDacMode(WPS21DataModel.CONST_DACMODE_MAX);
        }

        private void buttonDacModeMin_Click(object sender, EventArgs e)
        {
            SetDacMode(WPS21DataModel.CONST_DACMODE_MIN);
        }

        private void buttonDacModeNormal_Click(object sender, EventArgs e)
        {
            SetDacMode(WPS21DataModel.CONST_DACMODE_NORMAL);
        }

        /// <summary>
        /// Writes the mode constant picked by one of the three buttons. The reply re-reads the mode
        /// and recolours the buttons.
        /// </summary>
        private void SetDacMode(ushort dacMode)
        {
            CommRequest cR = new CommRequest();
            cR.command = (int)ENUM_COMMAND_WPS21.SET_DACMODE;
            IList<DataUnion> lstData = cR.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = dacMode;
            lstData.Add(du);

            commService.AddUserRequest(cR);
        }

        private void GetDacMode()
        {
            CommRequest cR = new CommRequest();
            cR.command = (int)ENUM_COMMAND_WPS21.GET_DACMODE;
            commService.AddUserRequest(cR);
        }

        private void checkBoxLockTableData_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sends the fixed value 65535 for EC channel 0, unlike buttonSetEC0_Click, which sends the
        /// number typed in the box.
        /// </summary>
        private void buttonSetECCalib0_Click(object sender, EventArgs e)
        {
            SetECCalib(0, 65535);
        }

        /// <summary>
        /// Sends the fixed value 65535 for EC channel 1, the counterpart of buttonSetEC3_Click's
        /// typed value.
        /// </summary>
        private void buttonSetECCalib3_Click(object sender, EventArgs e)
        {
            SetECCalib(1, 65535);
        }

        /// <summary>
        /// The box must hold 0 to 65535. Anything else shows the input-error message and nothing is
        /// sent.
        /// </summary>
        private void buttonSetEC0_Click(object sender, EventArgs e)
        {
            ushort uValue;
            try
            {
                uValue = ushort.Parse(textBoxECCalib0.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("标定值输入错误");
                return;
            }
            SetECCalib(0, uValue);
        }

        private void buttonSetEC3_Click(object sender, EventArgs e)
        {
            ushort uValue;
            try
            {
                uValue = ushort.Parse(textBoxECCalib3.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("标定值输入错误");
                return;
            }
            SetECCalib(1, uValue);
        }


        /// <summary>
        /// The channel field selects which EC calibration point receives the single word: 0 for the
        /// first box and 1 for the second.
        /// </summary>
        private void SetECCalib(short ecIdx, ushort value)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            CommRequest cR = new CommRequest();
            cR.command = (int)ENUM_COMMAND_WPS21.SET_ECCALIB;
            cR.channel = ecIdx;
            IList<DataUnion> lstData = cR.data;

            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = value;
            lstData.Add(du);

            commService.AddUserRequest(cR);
        }

        private void buttonGetECCalib_Click(object sender, EventArgs e)
        {
            GetECCalib();
        }
        private void GetECCalib()
        {
            CommRequest cR = new CommRequest();
            cR.command = (int)ENUM_COMMAND_WPS21.GET_ECCALIB;
            commService.AddUserRequest(cR);
        }

        private void buttonGetCalibAir_Click(object sender, EventArgs e)
        {
            GetCalibAir();
        }
        private void GetCalibAir()
        {
            CommRequest cR = new CommRequest();
            cR.command = (int)ENUM_COMMAND_WPS21.GET_ENGCALIBAIR;
            commService.AddUserRequest(cR);
        }



        private void buttonSetCalibAir_Click(object sender, EventArgs e)
        {
            SetCalibAir();
        }
        /// <summary>
        /// Writes the fixed 65535 to the air calibration, while SetAir writes the typed value.
        /// Either reply re-reads the air value and its range colour.
        /// </summary>
        private void SetCalibAir()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            CommRequest cR = new CommRequest();
            cR.command = (int)ENUM_COMMAND_WPS21.SET_ENGCALIBAIR;
            IList<DataUnion> lstData = cR.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = 65535;
            lstData.Add(du);

            commService.AddUserRequest(cR);
        }

        private void buttonSetAir_Click(object sender, EventArgs e)
        {
            SetAir();
        }

        /// <summary>
        /// Requires the air box to parse as 0 to 65535 before anything is queued.
        /// </summary>
        private void SetAir()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            ushort us;
            try
            {
                us = ushort.Parse(textBoxCalibAir.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("标定值输入错误");
                return;
            }
            CommRequest cR = new CommRequest();
            cR.command = (int)ENUM_COMMAND_WPS21.SET_ENGCALIBAIR;
            IList<DataUnion> lstData = cR.data;

            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = us;
            lstData.Add(du);

            commService.AddUserRequest(cR);
        }

        private void buttonSetWater_Click(object sender, EventArgs e)
        {
            SetWater();
        }

        /// <summary>
        /// Requires the water box to parse as 0 to 65535; the reply re-reads the water value.
        /// </summary>
        private void SetWater()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            ushort us;
            try
            {
                us = ushort.Parse(textBoxCalibWater.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("标定值输入错误");
                return;
            }
            CommRequest cR = new CommRequest();
            cR.command = (int)ENUM_COMMAND_WPS21.SET_ENGCALIBWATER;
            IList<DataUnion> lstData = cR.data;

            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = us;
            lstData.Add(du);

            commService.AddUserRequest(cR);
        }
        private void buttonGetCalibWater_Click(object sender, EventArgs e)
        {
            GetCalibWater();
        }
        private void GetCalibWater()
        {
            CommRequest cR = new CommRequest();
            cR.command = (int)ENUM_COMMAND_WPS21.GET_ENGCALIBWATER;
            commService.AddUserRequest(cR);
        }

        private void buttonSetCalibWater_Click(object sender, EventArgs e)
        {
            SetCalibWater();
        }
        /// <summary>
        /// Water counterpart of SetCalibAir, writing the fixed 65535 instead of the typed value.
        /// </summary>
        private void SetCalibWater()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            CommRequest cR = new CommRequest();
            cR.command = (int)ENUM_COMMAND_WPS21.SET_ENGCALIBWATER;
            IList<DataUnion> lstData = cR.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = 65535;
            lstData.Add(du);

            commService.AddUserRequest(cR);
        }

        private void buttonGetAQParamType_Click(object sender, EventArgs e)
        {
            GetAQParamType();
        }
        private void GetAQParamType()
        {
            CommRequest cR = new CommRequest();
            cR.command = (int)ENUM_COMMAND_WPS21.GET_AQPARAMTYPE;
            commService.AddUserRequest(cR);
        }

        private void buttonGetSoilType_Click(object sender, EventArgs e)
        {
            GetSoilType();
        }
        private void GetSoilType()
        {
            CommRequest cR = new CommRequest();
            cR.command = (int)ENUM_COMMAND_WPS21.GET_SOILTYPE;
            commService.AddUserRequest(cR);
        }

        private void buttonSetAQParamType_Click(object sender, EventArgs e)
        {
            SetAQParamType();
        }
        /// <summary>
        /// Two words, one for each output-parameter combo box, in the order the GET reply fills
        /// them.
        /// </summary>
        private void SetAQParamType()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            CommRequest cR = new CommRequest();
            cR.command = (int)ENUM_COMMAND_WPS21.SET_AQPARAMTYPE;
            IList<DataUnion> lstData = cR.data;

            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = (ushort)((int)comboBoxAQParam0.SelectedValue);
            lstData.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = (ushort)((int)comboBoxAQParam1.SelectedValue);
            lstData.Add(du);

            commService.AddUserRequest(cR);
        }

        private void buttonSetSoilType_Click(object sender, EventArgs e)
        {
            SetSoilType();
        }
        /// <summary>
        /// Validates the three coefficients (EC temperature 0 to 10, salinity 0 to 1, TDS 0 to 1)
        /// and scales them to whole words. It then sends six words in the order the GET_SOILTYPE
        /// reply is decoded. A parse or range failure shows its own resource message, and nothing
        /// is queued.
        /// </summary>
        private void SetSoilType()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            float f1ECTempCoff, f2ecSlat, f3tdsFact;
            try
            {
                f1ECTempCoff = float.Parse(textBoxECTempCoff.Text.Trim());
                if (f1ECTempCoff < 0 || f1ECTempCoff > 10.0)
                {
                    
                    MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.ResourcesWPS21.VALIDATE_ECTCOMP_COFF_RANGE);
                    return;
                }
                // ×10, then truncated to a whole word when sent: 2.5 becomes 25 and 2.57 also
                // becomes 25.
                f1ECTempCoff = f1ECTempCoff * 10;
            }
            catch (Exception)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.ResourcesWPS21.VALIDATE_ECTCOMP_COFF);
                return;
            }
            try
            {
                f2ecSlat = float.Parse(textBoxSaltCoff.Text.Trim());
                if (f2ecSlat < 0 || f2ecSlat > 1.00)
                {
                    MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.ResourcesWPS21.VALIDATE_SALINITY_COFF_RANGE);
                    return;
                }
                // ×100: 0.5 becomes 50. Digits past the second decimal are dropped by the later
                // cast.
                f2ecSlat = f2ecSlat * 100;
            }
            catch (Exception)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.ResourcesWPS21.VALIDATE_SALINITY_COFF);
                return;
            }
            try
            {
                f3tdsFact = float.Parse(textBoxTdsCoff.Text.Trim());
                if (f3tdsFact < 0 || f3tdsFact >1.0)
                {
                    MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.ResourcesWPS21.VALIDATE_TDS_COFF_RANGE);
                    return;
                }
                f3tdsFact = f3tdsFact * 100;
            }
            catch (Exception)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.ResourcesWPS21.VALIDATE_TDS_COFF);
                return;
            }


            CommRequest cR = new CommRequest();
            cR.command = (int)ENUM_COMMAND_WPS21.SET_SOILTYPE;
            IList<DataUnion> lstData = cR.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = (ushort)((int)comboBoxSoilType.SelectedValue);
            lstData.Add(du);

            du = new DataUnion();
            du.USHORT16_0 = (ushort)((int)comboBoxTempUnit.SelectedValue);
            lstData.Add(du);

            du = new DataUnion();
            du.USHORT16_0 = (ushort)f1ECTempCoff;
            lstData.Add(du);

            du = new DataUnion();
            du.USHORT16_0 = (ushort)f2ecSlat;
            lstData.Add(du);

            
            du = new DataUnion();
            du.USHORT16_0 = (ushort)f3tdsFact;
            lstData.Add(du);

            
            du = new DataUnion();
            du.USHORT16_0 = (ushort)((int)comboBoxECMeasMethod.SelectedValue);
            lstData.Add(du);

            commService.AddUserRequest(cR);
        }
        private void buttonGetTempCalib_Click(object sender, EventArgs e)
        {
            GetTempCalib();
        }
        private void GetTempCalib()
        {
            CommRequest cR = new CommRequest();
            cR.command = (int)ENUM_COMMAND_WPS21.GET_TEMPCALIB;
            commService.AddUserRequest(cR);
        }

        private void buttonSetTempCalib_Click(object sender, EventArgs e)
        {
            SetTempCalib();
        }
        /// <summary>
        /// Takes degrees with two decimals and sends hundredths rounded with Math.Round, kept as a
        /// signed 16-bit pattern. For example, -1.25 becomes -125 and is written as the ushort
        /// 65411; the GET reply is read through SHORT16_0 as signed.
        /// </summary>
        private void SetTempCalib()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            float f;
            try
            {
                f = float.Parse(textBoxTempCalib.Text.Trim());
                f = f * 100;
            }
            catch (Exception)
            {
                MessageBox.Show("温度校准输入错误");
                return;
            }
            CommRequest cR = new CommRequest();
            cR.command = (int)ENUM_COMMAND_WPS21.SET_TEMPCALIB;
            IList<DataUnion> lstData = cR.data;

            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = (ushort)(short)Math.Round(f);
            lstData.Add(du);

            commService.AddUserRequest(cR);
        }

        /// <summary>
        /// Cycles us/cm, dS/m, mS/cm and back to us/cm; only the field changes here.
        /// </summary>
        private void labelECUnit_Click(object sender, EventArgs e)
        {
            if (ecUnit == WPS21DataModel.ECUNIT_US_CM)
            {

                ecUnit = WPS21DataModel.ECUNIT_DS_M;
            }
            else if (ecUnit == WPS21DataModel.ECUNIT_DS_M)

            {
                ecUnit = WPS21DataModel.ECUNIT_MS_CM;
                
            }
            else
            {
                ecUnit = WPS21DataModel.ECUNIT_US_CM;
            }
        }

        /// <summary>
        /// Cycles mg/L, ppm, ppt and back to mg/L.
        /// </summary>
        private void labelSaltUnit_Click(object sender, EventArgs e)
        {
            if (saltUnit == WPS21DataModel.SALTUNIT_MG_L)
            {

                saltUnit = WPS21DataModel.SALTUNIT_PPM;
            }
            else if (saltUnit == WPS21DataModel.SALTUNIT_PPM)

            {
                saltUnit = WPS21DataModel.SALTUNIT_PPT;

            }
            else
            {
                saltUnit = WPS21DataModel.SALTUNIT_MG_L;
            }
        }

        /// <summary>
        /// Same three-step cycle for the TDS unit: mg/L, ppm, ppt, then mg/L again.
        /// </summary>
        private void labelTDSUnit_Click(object sender, EventArgs e)
        {
            if (tdsUnit == WPS21DataModel.TDSUNIT_MG_L)
            {

                tdsUnit = WPS21DataModel.TDSUNIT_PPM;
            }
            else if (tdsUnit == WPS21DataModel.TDSUNIT_PPM)

            {
                tdsUnit = WPS21DataModel.TDSUNIT_PPT;

            }
            else
            {
                tdsUnit = WPS21DataModel.TDSUNIT_MG_L;
            }
        }


        /// <summary>
        /// Reads boundaries and coefficients as two separate requests. Each reply honours the keep
        /// checkbox on its own.
        /// </summary>
        private void buttonGetVWCUDF_Click(object sender, EventArgs e)
        {
            GetEpsilonCalibSeg();
            GetEpsilonCalibSegCoff();

        }

        private void GetEpsilonCalibSeg()
        {
            CommRequest cR = new CommRequest();
            cR.command = (int)ENUM_COMMAND_WPS21.GET_EPCALIBSEG;
            commService.AddUserRequest(cR);
        }

        private void GetEpsilonCalibSegCoff()
        {
            CommRequest cR = new CommRequest();
            cR.command = (int)ENUM_COMMAND_WPS21.GET_EPCALIBSEGCOFF;
            commService.AddUserRequest(cR);
        }

        /// <summary>
        /// Writes boundaries, then coefficients, as two independent requests. Each validates its
        /// own input, so a refused boundary list does not stop the coefficient write.
        /// </summary>
        private void buttonSetVWCUDF_Click(object sender, EventArgs e)
        {
            SetEpsilonCalibSeg();
            SetEpsilonCalibSegCoff();
        }

        /// <summary>
        /// Reads five boundaries, each between 0 and 81.88 and strictly above the previous one, and
        /// sends them as hundredths: 1.5, 10, 20, 40 and 80 become 150, 1000, 2000, 4000 and 8000.
        /// Validation failures are thrown as exceptions carrying resource text, caught below and
        /// shown. The request is queued only after all five pass.
        /// </summary>
        private void SetEpsilonCalibSeg()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            try
            {
                CommRequest cR = new CommRequest();
                cR.command = (int)ENUM_COMMAND_WPS21.SET_EPCALIBSEG;
                IList<DataUnion> lstData = cR.data;
                // Starting at -1 lets the first boundary be 0 while still requiring each later one
                // to be strictly greater; equal neighbours are refused.
                float pre = (float)-1.0;
                ushort uValue;
                for (int i = 0; i < 5; i++)
                {
                    float fValue = float.Parse(arrayEpCalibSeg[i].Text.Trim());
                    if (fValue < 0)
                    {
                        throw new Exception(Com.DrasaRen.SensorOneSet.Properties.ResourcesWPS21.VALIDATE_SEGMENT_GT_0Pt88);
                    }
                    if (fValue > 81.88)
                    {
                        throw new Exception(Com.DrasaRen.SensorOneSet.Properties.ResourcesWPS21.VALIDATE_SEGMENT_LT_81Pt88);
                    }
                    if (fValue > pre)
                    {
                        pre = fValue;
                    }
                    else {
                        throw new Exception(Com.DrasaRen.SensorOneSet.Properties.ResourcesWPS21.VALIDATE_SEGMENT_DISORDER);
                    }
                    
                    // 81.88 maps to 8188, well inside one word. The cast truncates any third
                    // decimal.
                    uValue = (ushort)(fValue*100.0);
                    DataUnion du;
                    du = new DataUnion();
                    du.USHORT16_0 = uValue;
                    lstData.Add(du);
                }
                commService.AddUserRequest(cR);
            }
            catch (Exception e){
                MessageBox.Show(e.Message);
            }
                
            
           
        }

        /// <summary>
        /// Walks the 4×4 boxes row by row and splits each float's four bytes into two words, bytes
        /// 0-1 first, giving 32 words. The GET_EPCALIBSEGCOFF branch reassembles them in the same
        /// order. Any parse failure shows the exception message and queues nothing.
        /// </summary>
        private void SetEpsilonCalibSegCoff()
        {
            try
            {
                CommRequest cR = new CommRequest();
                cR.command = (int)ENUM_COMMAND_WPS21.SET_EPCALIBSEGCOFF;
                IList<DataUnion> lstData = cR.data;

                for (int i = 0; i < 4; i++)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        float fValue = float.Parse(arrayEpCalibSegCoff[i][j].Text.Trim());
                        DataUnion du;
                        du = new DataUnion();
                        du.Float0 = fValue;
                        Byte b0, b1, b2, b3;
                        b0 = du.UBYTE8_0;
                        b1 = du.UBYTE8_1;
                        b2 = du.UBYTE8_2;
                        b3 = du.UBYTE8_3;

                        // Fresh unions, so each word carries only its own two bytes.
                        du = new DataUnion();
                        du.UBYTE8_0 = b0;
                        du.UBYTE8_1 = b1;
                        lstData.Add(du);

                        du = new DataUnion();
                        du.UBYTE8_0 = b2;
                        du.UBYTE8_1 = b3;
                        lstData.Add(du);

                    }
                    
                   
                }
                commService.AddUserRequest(cR);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }



        }

        private void comboBoxSoilType_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Reads both the air and water calibration values; each reply applies its own range
        /// colour.
        /// </summary>
        private void buttonGetVWCCalib_Click(object sender, EventArgs e)
        {
            GetCalibAir();
            GetCalibWater();
        }

        private void buttonGetVwcEcCompensate_Click(object sender, EventArgs e)
        {
            GetVwcEcCompensate();
        }

        private void buttonSetVwcEcCompensate_Click(object sender, EventArgs e)
        {
            SetVwcEcCompensate();
        }

        /// <summary>
        /// Sends the selected compensation setting as one word; the reply re-reads it.
        /// </summary>
        private void SetVwcEcCompensate()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            CommRequest cR = new CommRequest();
            cR.command = (int)ENUM_COMMAND_WPS21.SET_VWCECCOMPENSATE;
            IList<DataUnion> lstData = cR.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = (ushort)((int)comboBoxVwcEcCompensate.SelectedValue);
            lstData.Add(du);

            commService.AddUserRequest(cR);
        }

        private void GetVwcEcCompensate()
        {
            CommRequest cR = new CommRequest();
            cR.command = (int)ENUM_COMMAND_WPS21.GET_VWCECCOMPENSATE;
            commService.AddUserRequest(cR);
        }

        private void buttonGetTempSensorSel_Click(object sender, EventArgs e)
        {
            GetTempSensorSel();
        }

        private void GetTempSensorSel()
        {
            CommRequest cR = new CommRequest();
            cR.command = (int)ENUM_COMMAND_WPS21.GET_TEMPSENSORSEL;
            commService.AddUserRequest(cR);
        }

        /// <summary>
        /// Sends the selected temperature sensor as one word; the reply re-reads the selection.
        /// </summary>
        private void SetTempSensorSel()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            CommRequest cR = new CommRequest();
            cR.command = (int)ENUM_COMMAND_WPS21.SET_TEMPSENSORSEL;
            IList<DataUnion> lstData = cR.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = (ushort)((int)comboBoxTempSensorSel.SelectedValue);
            lstData.Add(du);

            commService.AddUserRequest(cR);
        }

        private void buttonSetTempSensorSel_Click(object sender, EventArgs e)
        {
            SetTempSensorSel();
        }





       
	}


}
