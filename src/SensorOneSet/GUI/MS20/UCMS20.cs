/*
 * Windows Forms control that runs one sensor session. The start button creates a CommSrviceMS20
 * worker thread, and every read or write is queued on that service as a CommRequest holding a
 * command code and DataUnion register values. Replies come back on the worker thread through
 * MessageSend. _subthread_MessageSend passes them to the UI thread, and Message branches on the
 * command to fill text boxes, combo boxes and spinners. After each write, whether it succeeded or
 * failed, the matching read is queued so the screen shows what the device now holds. The
 * commService reference is the shared state: null means stopped.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;

using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties;

namespace Com.DrasaRen.SensorOneSet.GUI.MS20
{
    public partial class UCMS20 : UserControl, ICommController 
    {
        public UCMS20()
        {
            InitializeComponent();
            // Registers with the shared CommPortManager. buttonStartComm_Click calls that
            // manager's StopAllCommController before opening this control's own session.
            CommPortManager.GetInstance().AddCloseableWindow(this);
        }

        /// <summary>
        /// Setting parameters through this property also rewrites the summary text box via
        /// setCommParams. Writing the public field directly, as the start button does for
        /// preselected parameters, skips that refresh.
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
        /// Parameters of the current session. Stop clears this to null, so it holds a value only
        /// between a successful start and the next stop.
        /// </summary>
        public DeviceCommParams deviceCommParams = null;
        /// <summary>
        /// Worker service for the running session. It is null whenever communication is stopped,
        /// and IsRunning tests exactly that. The Get helpers below call it without a null check, so
        /// they may only be reached while a session is running.
        /// </summary>
        CommSrviceMS20 commService = null;
        /// <summary>
        /// Gate for the DAC calibration spinners. While true, the next ValueChanged sends one
        /// SET_DACCALIB write and sets it to false. Further spinner changes then send nothing until
        /// a successful SET_DACCALIB or GET_DACCALIB reply sets it back to true.
        /// </summary>
        private bool IsSpinProcessed = true;

        /// <summary>
        /// Start communication
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonStartComm_Click(object sender, EventArgs e)
        {
            // Asks CommPortManager to stop every session it tracks before this one starts.
            CommPortManager.GetInstance().StopAllCommController();

            // Parameters picked elsewhere are used once. The global slot is cleared straight away,
            // so the next start falls back to the dialog unless something fills the slot again.
            deviceCommParams = GlobalData.SelectedDeviceCommParams;
            GlobalData.SelectedDeviceCommParams = null;
            if (deviceCommParams == null)
            {
                // With no preselected parameters, the user chooses them in a modal dialog. Only
                // this path refreshes the summary text box.
                FormDeviceCommParams dlg = new FormDeviceCommParams();
                if (DialogResult.OK == dlg.ShowDialog())
                {
                    deviceCommParams = dlg.deviceCommParams;
                    setCommParams();
                }
                else
                {
                    // Cancelling returns before any service or thread exists, so the buttons and
                    // progress bar stay in the stopped state.
                    return;
                }
            }
            
            IsSpinProcessed = true;
            // A new service is built for every start. The reply handler is attached before the
            // thread runs, so DoWork cannot raise MessageSend before a listener exists.
            commService = new CommSrviceMS20(deviceCommParams);
            commService.MessageSend += new CommSrviceMS20.MessageEventHandler(_subthread_MessageSend);

            Thread thread = new Thread(new ThreadStart(commService.DoWork));
            // Language index 0 gives the worker a zh-CN UI culture and any other index gives
            // en-US. Culture-sensitive work on that thread therefore follows the saved language
            // setting.
            int idxLanguage = Properties.Settings.Default.LANGUAGE_IDX;
            if (idxLanguage == 0)
            {
                thread.CurrentUICulture = new System.Globalization.CultureInfo("zh-CN");
            }
            else
            {
                thread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
            }
            // A fixed thread name makes the worker easy to spot in thread lists.
            thread.Name = "CommServiceMS20";
            thread.Start();

            // Blocks the UI thread until the worker reports alive, so the initial reads below are
            // queued only once DoWork's thread has started.
            while (!thread.IsAlive)
            {
            }

            // Queues the full set of startup reads. Their results appear later, one by one, as
            // replies reach Message.
            RefreshDeviceParams();

            // Button and progress state mirror the session: Start is disabled and the bar runs a
            // marquee while connected. Stop reverses all three.
            buttonStartComm.Enabled = false;
            buttonStopComm.Enabled = true;
            progressBar.Style = ProgressBarStyle.Marquee;
        }

        /// <summary>
        /// Queues one read per settings group, in this order: module info, name and version, serial
        /// settings, live measurement, soil type, segment points, segment coefficients.
        /// Factory-section values are not included. They are read only by their own buttons or
        /// after their own writes. The SET_DEBUGENABLE_PASSWORD reply also calls this method.
        /// </summary>
        private void RefreshDeviceParams()
        {
            GetModInfo();
            GetDeviceInfo();
            GetUsart();
            GetMSV();
            GetSoilType();
            GetEpsilonCalibSeg();
            GetEpsilonCalibSegCoff();
        }

        /// <summary>
        /// Stop Communication
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonStopComm_Click(object sender, EventArgs e)
        {
            // Stopping is shared with other callers through the public Stop method.
            Stop();
        }

        private void UCMS20_Load(object sender, EventArgs e)
        {
            // 填充下拉框
            this.comboBoxUsartProtocol.DataSource = MS20DataModel.commProtocol;
            // Each combo box binds to a list from MS20DataModel. The entry's Name is shown and its
            // Value becomes SelectedValue. That value is what replies assign and what the Set
            // methods send as the register value.
            this.comboBoxUsartProtocol.DisplayMember = "Name";
            this.comboBoxUsartProtocol.ValueMember = "Value";

            this.comboBoxUsartBaudrate.DataSource = MS20DataModel.commBaudrate;
            this.comboBoxUsartBaudrate.DisplayMember = "Name";
            this.comboBoxUsartBaudrate.ValueMember = "Value";

            this.comboBoxUsartDataBits.DataSource = MS20DataModel.commDatabits;
            this.comboBoxUsartDataBits.DisplayMember = "Name";
            this.comboBoxUsartDataBits.ValueMember = "Value";
            // Clearing the selection leaves the box blank until a device read selects a value. The
            // protocol and baud-rate boxes are not cleared, so they show their first entry until a
            // GET_USART reply arrives.
            this.comboBoxUsartDataBits.SelectedIndex = -1;

            this.comboBoxUsartParity.DataSource = MS20DataModel.commParity;
            this.comboBoxUsartParity.DisplayMember = "Name";
            this.comboBoxUsartParity.ValueMember = "Value";
            this.comboBoxUsartParity.SelectedIndex = -1;

            this.comboBoxUsartStopBits.DataSource = MS20DataModel.commStopbits;
            this.comboBoxUsartStopBits.DisplayMember = "Name";
            this.comboBoxUsartStopBits.ValueMember = "Value";
            this.comboBoxUsartStopBits.SelectedIndex = -1;

            this.comboBoxSoilType.DataSource = MS20DataModel.soilType;
            this.comboBoxSoilType.DisplayMember = "Name";
            this.comboBoxSoilType.ValueMember = "Value";
            this.comboBoxSoilType.SelectedIndex = -1;

            this.comboBoxSensorType.DataSource = MS20DataModel.sensorType;
            this.comboBoxSensorType.DisplayMember = "Name";
            this.comboBoxSensorType.ValueMember = "Value";
            this.comboBoxSensorType.SelectedIndex = -1;

            this.comboBoxOutputType.DataSource = MS20DataModel.outputType;
            this.comboBoxOutputType.DisplayMember = "Name";
            this.comboBoxOutputType.ValueMember = "Value";
            this.comboBoxOutputType.SelectedIndex = -1;

            this.comboBoxMSUpperRange.DataSource = MS20DataModel.msUpperRange;
            this.comboBoxMSUpperRange.DisplayMember = "Name";
            this.comboBoxMSUpperRange.ValueMember = "Value";
            this.comboBoxMSUpperRange.SelectedIndex = -1;

            this.comboBoxAQParam0.DataSource = MS20DataModel.aqParam0;
            this.comboBoxAQParam0.DisplayMember = "Name";
            this.comboBoxAQParam0.ValueMember = "Value";
            this.comboBoxAQParam0.SelectedIndex = -1;

            this.comboBoxAQParam1.DataSource = MS20DataModel.aqParam1;
            this.comboBoxAQParam1.DisplayMember = "Name";
            this.comboBoxAQParam1.ValueMember = "Value";
            this.comboBoxAQParam1.SelectedIndex = -1;

            // The control opens in the stopped state, matching what Stop leaves behind.
            this.buttonStartComm.Enabled = true;
            this.buttonStopComm.Enabled = false;
            this.progressBar.Style = ProgressBarStyle.Blocks;

            // The factory configuration group starts hidden.
            this.groupBoxFactoryConfig.Visible = false;

            // At load, the manufacturing date, time and serial boxes are disabled and their fill
            // and set buttons are hidden. In that state, only GET_MODINFO replies change these
            // boxes.
            this.textBoxDeviceManuDate.Enabled = false;
            this.textBoxDeviceManuTime.Enabled = false;
            this.textBoxDeviceSerNo.Enabled = false;
            this.buttonFillModInfo.Visible = false;
            this.buttonSetModInfo.Visible = false;

            // The eight DAC calibration spinners, in the order GET_DACCALIB replies fill them:
            // reply register i goes to arrayNudDacCalib[i]. All start disabled. A GET_OUTPUTTYPE
            // reply enables the voltage group or the current group. The device-version reply also
            // resizes them through this array.
            arrayNudDacCalib = new NumericUpDown[] { nudVLOT, nudVHIT, nudVLOM, nudVHIM, nudILOT, nudIHIT, nudILOM, nudIHIM };
            for (int i = 0; i < arrayNudDacCalib.Length; i++)
            {
                arrayNudDacCalib[i].Enabled = false;
            }

            // The five segment-point boxes. Box i matches register i of both the GET_EPCALIBSEG
            // reply and the SET_EPCALIBSEG request.
            this.arrayEpCalibSeg = new TextBox[] { textBoxEpsilonCalibSeg0, textBoxEpsilonCalibSeg1, textBoxEpsilonCalibSeg2, textBoxEpsilonCalibSeg3, textBoxEpsilonCalibSeg4 };

            // Coefficient boxes arranged as four rows, one per pair of neighbouring segment
            // points, with four coefficients each. The reply decoder and SetEpsilonCalibSegCoff
            // both walk this grid row by row. These arrays exist only after Load, so no reply may
            // be processed before it.
            this.arrayEpCalibSegCoff = new TextBox[][] 
            { 
                new TextBox[] {textBoxEpCalibSeg01Coff0, textBoxEpCalibSeg01Coff1, textBoxEpCalibSeg01Coff2, textBoxEpCalibSeg01Coff3}, 
                new TextBox[] {textBoxEpCalibSeg12Coff0, textBoxEpCalibSeg12Coff1, textBoxEpCalibSeg12Coff2, textBoxEpCalibSeg12Coff3}, 
                new TextBox[] {textBoxEpCalibSeg23Coff0, textBoxEpCalibSeg23Coff1, textBoxEpCalibSeg23Coff2, textBoxEpCalibSeg23Coff3}, 
                new TextBox[] {textBoxEpCalibSeg34Coff0, textBoxEpCalibSeg34Coff1, textBoxEpCalibSeg34Coff2, textBoxEpCalibSeg34Coff3}
            };
        }


        /// <summary>
        /// Message type from subthread delegate
        /// </summary>
        /// <param name="e"></param>
        public delegate void MessageHandler(MessageEventArgs e);

        /// <summary>
        /// Message event from subthread
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _subthread_MessageSend(object sender, MessageEventArgs e)
        {
            // There may be the exception of "TextBox not existing" here. This is caused 
            // by that using background thread to update the GUI directly.
            try
            {
                // Runs on the worker thread. Invoke runs Message on the UI thread and waits for it
                // to return, so the worker does not continue while the screen is updating. Any
                // exception is swallowed here, whether it comes from Invoke itself or from inside
                // Message, such as a failed lookup.
                MessageHandler handler = Message;
                this.Invoke(handler, new Object[] { e });
            }
            catch (Exception)
            {
            }
        }

        private void SetCurrentStatusAndShowMessage(string message)
        {
            // Stamps the text with the local time, formatted by the UI thread's current culture,
            // then shows the same stamped text in a modal box.
            this.textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
            MessageBox.Show(this.textBoxCurrentStatus.Text);
        }

        private void SetCurrentStatus(string message)
        {
            // Status-only variant: no modal box is shown.
            this.textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
        }

        /// <summary>
        /// Response message processing
        /// </summary>
        /// <param name="e"></param>
        public void Message(MessageEventArgs e)
        {
            // Receives every reply. response.command is the byte sent in the CommRequest, cast
            // back to the command enum, and response.data holds the returned registers in request
            // order.
            CommResponse response = e.commRespose;
            ENUM_COMMAND_MS20 command = (ENUM_COMMAND_MS20)response.command;


            // The status colour reflects only the latest reply: red for any error code and light
            // green for OK, whatever the command.
            if (response.errorCode != (int)ENUM_RESPONSE_ERROR.OK)
            {
                this.textBoxCurrentStatus.BackColor = Color.Red;
            }
            else
            {
                this.textBoxCurrentStatus.BackColor = Color.LightGreen;
            }

            // Most cases follow one pattern. On failure only the status text changes. Reads fill
            // controls only on success. Writes report in a modal box plus the status line, then
            // queue the matching read so the screen shows the stored value whether or not the
            // write succeeded.
            switch (command)
            {
                #region ENUM_COMMAND_MS20.GET_MEASVALUE
                case ENUM_COMMAND_MS20.GET_MEASVALUE:
                    // A failed measurement read leaves the previous readings on screen; only the
                    // status line reports the failure.
                    if (response.errorCode != (int)ENUM_RESPONSE_ERROR.OK)
                    {
                        String info = Properties.Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_FAIL");
                        SetCurrentStatus(info + "\t" + response.errorText);
                    }
                    else
                    {
                        // Measurement registers are signed hundredths. Register 0 fills the
                        // MSVTemp box, 1 the MSVSM box and 2 the Epsilon box, each divided by 100:
                        // 2350 shows as 23.5 and -125 as -1.25. Register 3 is skipped. Register 4
                        // is shown unscaled in the raw AD box.
                        short sValue = response.data[0].SHORT16_0;
                        this.textBoxMSVTemp.Text = ((float)sValue / 100.0).ToString();

                        sValue = response.data[1].SHORT16_0;
                        this.textBoxMSVSM.Text = ((float)sValue / 100.0).ToString();

                        sValue = response.data[2].SHORT16_0;
                        this.textBoxEpsilon.Text = ((float)sValue / 100.0).ToString();

                        sValue = response.data[4].SHORT16_0;
                        this.textBoxMSVRawAD.Text = sValue.ToString();

                        SetCurrentStatus(Properties.Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_OK") + "\t" + response.errorText);
                    }
                    break;
                #endregion //#region ENUM_COMMAND_MS20.GET_MEASVALUE

                #region ENUM_COMMAND_MS20.GET_SOILTYPE
                case ENUM_COMMAND_MS20.GET_SOILTYPE:
                    if (response.errorCode != (int)ENUM_RESPONSE_ERROR.OK)
                    {
                        // Soil-type and segment texts come from the ResourcesMS20 resource set.
                        // Measurement, device and serial texts come from the general Resources
                        // set.
                        String info = Properties.ResourcesMS20.ResourceManager.GetString("GET_SOILTYPE_FAIL");
                        String info1 = info + "\t" + response.errorText;
                        SetCurrentStatus(info1);
                    }
                    else
                    {
                        // The register is cast to int because the bound list's Values are boxed
                        // ints, as the (ushort)(int) unboxing in SetSoilType shows. A boxed ushort
                        // would not match any entry.
                        ushort usRegValue = response.data[0].USHORT16_0;
                        comboBoxSoilType.SelectedValue = (int)usRegValue;

                        String info = Properties.ResourcesMS20.ResourceManager.GetString("GET_SOILTYPE_OK");
                        String info1 = info + "\t" + response.errorText;
                        SetCurrentStatus(info1);
                    }
                    break;
                #endregion //#region ENUM_COMMAND_MS20.GET_SOILTYPE

                #region ENUM_COMMAND_MS20.SET_SOILTYPE
                case ENUM_COMMAND_MS20.SET_SOILTYPE:
                    if (response.errorCode != (int)ENUM_RESPONSE_ERROR.OK)
                    {
                        // Both outcomes of a soil-type write show a modal box before the status
                        // line is updated.
                        String info = Properties.ResourcesMS20.ResourceManager.GetString("SET_SOILTYPE_FAIL");
                        String info1 = info + "\t" + response.errorText;
                        MessageBox.Show(info1);
                        SetCurrentStatus(info1);
                    }
                    else
                    {
                        String info = Properties.ResourcesMS20.ResourceManager.GetString("SET_SOILTYPE_OK");
                        String info1 = info + "\t" + response.errorText;
                        MessageBox.Show(info1);
                        SetCurrentStatus(info1);

                    }

                    // The soil type is re-read after every write, success or not, so the combo
                    // shows what the device stored.
                    GetSoilType();
                    break;
                #endregion //#region ENUM_COMMAND_MS20.SET_SOILTYPE

                #region ENUM_COMMAND_MS20.GET_EPCALIBSEG
                case ENUM_COMMAND_MS20.GET_EPCALIBSEG:
                    if (response.errorCode != (int)ENUM_RESPONSE_ERROR.OK)
                    {
                        String info = Properties.ResourcesMS20.ResourceManager.GetString("GET_EPCALIBSEG_FAIL");
                        String info1 = info + "\t" + response.errorText;
                        SetCurrentStatus(info1);
                    }
                    else
                    {
                        String info = Properties.ResourcesMS20.ResourceManager.GetString("GET_EPCALIBSEG_OK");
                        String info1 = info + "\t" + response.errorText;
                        SetCurrentStatus(info1);

                        // When the keep box is checked, the on-screen values stay as they are and
                        // a locked notice is shown instead. Edited values therefore survive any
                        // re-read, including the ones queued after a write.
                        if (this.checkBoxKeepCoffs.Checked == false)
                        {
                            // Segment points are unsigned hundredths: register 1250 shows as 12.5.
                            // Register i goes to arrayEpCalibSeg[i], so the reply may carry at
                            // most five registers.
                            for (int i = 0; i < response.data.Count; i++)
                            {
                                ushort data = response.data[i].USHORT16_0;
                                float value = (float)(data / 100.0);
                                this.arrayEpCalibSeg[i].Text = value.ToString();
                            }
                        }
                        else
                        {
                            MessageBox.Show(Properties.ResourcesMS20.ResourceManager.GetString("UDF_TABLEDATA_LOCKED"));
                        }

                    }//else

                    break;
                #endregion //#region ENUM_COMMAND_MS20.GET_EPCALIBSEG

                #region ENUM_COMMAND_MS20.SET_EPCALIBSEG
                case ENUM_COMMAND_MS20.SET_EPCALIBSEG:
                    if (response.errorCode != (int)ENUM_RESPONSE_ERROR.OK)
                    {
                        String info = Properties.ResourcesMS20.ResourceManager.GetString("SET_EPCALIBSEG_FAIL");
                        String info1 = info + "\t" + response.errorText;
                        MessageBox.Show(info1);
                        SetCurrentStatus(info1);
                    }
                    else
                    {
                        String info = Properties.ResourcesMS20.ResourceManager.GetString("SET_EPCALIBSEG_OK");
                        String info1 = info + "\t" + response.errorText;
                        MessageBox.Show(info1);
                        SetCurrentStatus(info1);

                    }

                    // A segment write re-reads both the segment points and the coefficients,
                    // because the two tables are shown together.
                    GetEpsilonCalibSeg();
                    GetEpsilonCalibSegCoff();
                    break;
                #endregion //#region ENUM_COMMAND_MS20.SET_EPCALIBSEG

                #region ENUM_COMMAND_MS20.GET_EPCALIBSEGCOFF
                case ENUM_COMMAND_MS20.GET_EPCALIBSEGCOFF:
                    if (response.errorCode != (int)ENUM_RESPONSE_ERROR.OK)
                    {
                        String info = Properties.ResourcesMS20.ResourceManager.GetString("GET_EPCALIBSEGCOFF_FAIL");
                        String info1 = info + "\t" + response.errorText;
                        SetCurrentStatus(info1);
                    }
                    else
                    {
                        String info = Properties.ResourcesMS20.ResourceManager.GetString("GET_EPCALIBSEGCOFF_OK");
                        String info1 = info + "\t" + response.errorText;
                        SetCurrentStatus(info1);

                        // The same keep-box rule applies to the coefficient grid as to the segment
                        // points.
                        if (this.checkBoxKeepCoffs.Checked == false)
                        {
                            // Each coefficient is a 32-bit float carried in two registers. Bytes 0
                            // and 1 come from the first register and bytes 2 and 3 from the
                            // second; they are rebuilt through DataUnion's byte fields and read as
                            // Float0. The loop reads data[i + 1], so it expects an even register
                            // count.
                            for (int i = 0; i < response.data.Count; i += 2)
                            {
                                DataUnion data;
                                data = new DataUnion();
                                data.UBYTE8_0 = response.data[i].UBYTE8_0;
                                data.UBYTE8_1 = response.data[i].UBYTE8_1;
                                data.UBYTE8_2 = response.data[i + 1].UBYTE8_0;
                                data.UBYTE8_3 = response.data[i + 1].UBYTE8_1;

                                // With eight registers per row, the register pair starting at i
                                // maps to row i / 8 and column (i % 8) / 2. For i = 10 that is row
                                // 1, column 1; for i = 30 it is row 3, column 3, the last box.
                                // Thirty-two registers fill the 4×4 grid.
                                TextBox tb = arrayEpCalibSegCoff[i / 8][(i % 8) / 2];
                                tb.Text = data.Float0.ToString();

                            }
                        }
                        else
                        {
                            MessageBox.Show(Properties.ResourcesMS20.ResourceManager.GetString("UDF_TABLEDATA_LOCKED"));
                        }

                    }//else

                    break;
                #endregion //#region ENUM_COMMAND_MS20.GET_EPCALIBSEGCOFF

                #region ENUM_COMMAND_MS20.SET_EPCALIBSEGCOFF
                case ENUM_COMMAND_MS20.SET_EPCALIBSEGCOFF:
                    if (response.errorCode != (int)ENUM_RESPONSE_ERROR.OK)
                    {
                        String info = Properties.ResourcesMS20.ResourceManager.GetString("SET_EPCALIBSEGCOFF_FAIL");
                        String info1 = info + "\t" + response.errorText;
                        MessageBox.Show(info1);
                        SetCurrentStatus(info1);
                    }
                    else
                    {
                        String info = Properties.ResourcesMS20.ResourceManager.GetString("SET_EPCALIBSEGCOFF_OK");
                        String info1 = info + "\t" + response.errorText;
                        MessageBox.Show(info1);
                        SetCurrentStatus(info1);
                    }
                    
                    // Coefficient writes also refresh both tables, the same as segment writes.
                    GetEpsilonCalibSeg();
                    GetEpsilonCalibSegCoff();
                    break;

                #endregion //#region ENUM_COMMAND_MS20.SET_EPCALIBSEGCOFF

                #region ENUM_COMMAND_MS20.GET_SENSORTYPE
                case ENUM_COMMAND_MS20.GET_SENSORTYPE:
                    if (response.errorCode != (int)ENUM_RESPONSE_ERROR.OK)
                    {
                        // From here to the end of the switch, most status texts are inline
                        // literals rather than resource lookups, so they do not change with the
                        // language setting.
                        SetCurrentStatus("读取传感器类型失败" + "\t" + response.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取传感器类型成功" + "\t" + response.errorText);

                        // Like the soil type, the sensor type selects its combo entry by int
                        // value.
                        ushort usRegValue = response.data[0].USHORT16_0;
                        comboBoxSensorType.SelectedValue = (int)usRegValue;
                    }
                    break;
                #endregion //#region ENUM_COMMAND_MS20.GET_SENSORTYPE

                #region ENUM_COMMAND_MS20.SET_SENSORTYPE
                case ENUM_COMMAND_MS20.SET_SENSORTYPE:
                    if (response.errorCode != (int)ENUM_RESPONSE_ERROR.OK)
                    {
                        String info = "设置传感器类型失败" + "\t" + response.errorText;
                        MessageBox.Show(info);
                        SetCurrentStatus(info);
                    }
                    else
                    {
                        String info = "设置传感器类型成功" + "\t" + response.errorText;
                        MessageBox.Show(info);
                        SetCurrentStatus(info);
                    }
                    // Re-read so the combo shows the stored sensor type after the write.
                    GetSensorType();
                    break;
                #endregion //#region ENUM_COMMAND_MS20.SET_SENSORTYPE

                #region ENUM_COMMAND_MS20.GET_OUTPUTTYPE
                case ENUM_COMMAND_MS20.GET_OUTPUTTYPE:
                    if (response.errorCode != (int)ENUM_RESPONSE_ERROR.OK)
                    {
                        SetCurrentStatus("读取输出类型失败" + "\t" + response.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取输出类型成功" + "\t" + response.errorText);

                        // The output type decides which DAC spinners can be edited, because each
                        // spinner writes its own calibration register as soon as it changes.
                        int intRegValue = response.data[0].USHORT16_0;
                        comboBoxOutputType.SelectedValue = intRegValue;

                        if (intRegValue == MS20DataModel.CONST_OUTPUTTYPE_U || intRegValue == MS20DataModel.CONST_OUTPUTTYPE_U_RS485)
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

                        if (intRegValue == MS20DataModel.CONST_OUTPUTTYPE_I || intRegValue == MS20DataModel.CONST_OUTPUTTYPE_I_RS485)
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

                        // The RS485-only constant disables all eight. Any other value leaves the
                        // enable states as they were.
                        if (intRegValue == MS20DataModel.CONST_OUTPUTTYPE_RS485)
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
                #endregion //#region ENUM_COMMAND_MS20.GET_OUTPUTTYPE

                #region ENUM_COMMAND_MS20.SET_OUTPUTTYPE
                case ENUM_COMMAND_MS20.SET_OUTPUTTYPE:
                    if (response.errorCode != (int)ENUM_RESPONSE_ERROR.OK)
                    {
                        String info = "设置输出类型失败" + "\t" + response.errorText;
                        MessageBox.Show(info);
                        SetCurrentStatus(info);
                    }
                    else
                    {
                        String info = "设置输出类型成功" + "\t" + response.errorText;
                        MessageBox.Show(info);
                        SetCurrentStatus(info);
                    }
                    // After the output type is written, its read-back also refreshes which spinner
                    // group can be edited.
                    GetOutputType();
                    break;
                #endregion //#region ENUM_COMMAND_MS20.SET_OUTPUTTYPE

                #region ENUM_COMMAND_MS20.GET_MSUPPERRANGE
                case ENUM_COMMAND_MS20.GET_MSUPPERRANGE:
                    if (response.errorCode != (int)ENUM_RESPONSE_ERROR.OK)
                    {
                        SetCurrentStatus("读取最大含水量失败" + "\t" + response.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取最大含水量成功" + "\t" + response.errorText);

                        // The maximum moisture range selects its combo entry by int value, like
                        // the other type registers.
                        ushort usRegValue = response.data[0].USHORT16_0;
                        comboBoxMSUpperRange.SelectedValue = (int)usRegValue;
                    }
                    break;
                #endregion //#region ENUM_COMMAND_MS20.GET_MSUPPERRANGE

                #region ENUM_COMMAND_MS20.SET_MSUPPERRANGE
                case ENUM_COMMAND_MS20.SET_MSUPPERRANGE:
                    if (response.errorCode != (int)ENUM_RESPONSE_ERROR.OK)
                    {
                        String info = "设置最大含水量失败" + "\t" + response.errorText;
                        MessageBox.Show(info);
                        SetCurrentStatus(info);
                    }
                    else
                    {
                        String info = "设置最大含水量成功" + "\t" + response.errorText;
                        MessageBox.Show(info);
                        SetCurrentStatus(info);
                    }
                    // Re-read after every range write so the combo matches the device.
                    GetMSUpperRange();
                    break;
                #endregion //#region ENUM_COMMAND_MS20.SET_MSUPPERRANGE

                #region ENUM_COMMAND_MS20.GET_FACTORYRAWAD
                case ENUM_COMMAND_MS20.GET_FACTORYRAWAD:
                    if (response.errorCode != (int)ENUM_RESPONSE_ERROR.OK)
                    {
                        SetCurrentStatus("读取工厂原始AD失败" + "\t" + response.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取工厂原始AD成功" + "\t" + response.errorText);

                        // The factory raw AD register is shown as an unscaled unsigned count.
                        ushort usRegValue = response.data[0].USHORT16_0;
                        textBoxFactoryRawAD.Text = usRegValue.ToString();
                    }
                    break;
                #endregion //#region ENUM_COMMAND_MS20.GET_FACTORYRAWAD

                #region ENUM_COMMAND_MS20.GET_TEMPCALIB
                case ENUM_COMMAND_MS20.GET_TEMPCALIB:
                    if (response.errorCode != (int)ENUM_RESPONSE_ERROR.OK)
                    {
                        SetCurrentStatus("读取温度校准失败" + "\t" + response.errorText);
                    }
                    else
                    {
                        // The temperature calibration is a signed hundredth shown with two
                        // decimals: -150 shows as -1.50 and 25 as 0.25. SetTempCalib applies the
                        // inverse scaling before writing.
                        short sRegValue = response.data[0].SHORT16_0;
                        float fValue = (float)(sRegValue / 100.0);
                        textBoxTempCalib.Text = fValue.ToString("0.00");

                        SetCurrentStatus("读取温度校准成功" + "\t" + response.errorText);
                    }
                    break;
                #endregion //#region ENUM_COMMAND_MS20.GET_TEMPCALIB

                #region ENUM_COMMAND_MS20.SET_TEMPCALIB
                case ENUM_COMMAND_MS20.SET_TEMPCALIB:
                    if (response.errorCode != (int)ENUM_RESPONSE_ERROR.OK)
                    {
                        String info = "设置温度校准失败" + "\t" + response.errorText;
                        MessageBox.Show(info);
                        SetCurrentStatus(info);
                    }
                    else
                    {
                        String info = "设置温度校准成功" + "\t" + response.errorText;
                        MessageBox.Show(info);
                        SetCurrentStatus(info);
                    }
                    // Re-read so the box shows the calibration the device actually holds.
                    GetTempCalib();
                    break;
                #endregion //#region ENUM_COMMAND_MS20.SET_TEMPCALIB

                #region ENUM_COMMAND_MS20.GET_AQPARAMTYPE
                case ENUM_COMMAND_MS20.GET_AQPARAMTYPE:
                    if (response.errorCode != (int)ENUM_RESPONSE_ERROR.OK)
                    {
                        SetCurrentStatus("读取土壤类型失败" + "\t" + response.errorText);
                    }
                    else
                    {
                        // Two registers fill the two AQ parameter combos in order. SetAQParamType
                        // writes them back in the same order.
                        ushort usRegValue = response.data[0].USHORT16_0;
                        comboBoxAQParam0.SelectedValue = (int)usRegValue;

                        usRegValue = response.data[1].USHORT16_0;
                        comboBoxAQParam1.SelectedValue = (int)usRegValue;

                        SetCurrentStatus("读取输出配置成功" + "\t" + response.errorText);
                    }
                    break;
                #endregion //#region ENUM_COMMAND_MS20.GET_AQPARAMTYPE

                #region ENUM_COMMAND_MS20.SET_AQPARAMTYPE
                case ENUM_COMMAND_MS20.SET_AQPARAMTYPE:
                    if (response.errorCode != (int)ENUM_RESPONSE_ERROR.OK)
                    {
                        String info = "设置输出配置失败" + "\t" + response.errorText;
                        MessageBox.Show(info);
                        SetCurrentStatus(info);
                    }
                    else
                    {
                        String info = "设置输出配置成功" + "\t" + response.errorText;
                        MessageBox.Show(info);
                        SetCurrentStatus(info);
                    }
                    // Both AQ parameters are re-read together after the write.
                    GetAQParamType();
                    break;
                #endregion //#region ENUM_COMMAND_MS20.SET_AQPARAMTYPE

                #region ENUM_COMMAND_MS20.GET_ENGCALIBAIR
                case ENUM_COMMAND_MS20.GET_ENGCALIBAIR:
                    if (response.errorCode != (int)ENUM_RESPONSE_ERROR.OK)
                    {
                        SetCurrentStatus("读取空气标定失败" + "\t" + response.errorText);
                    }
                    else
                    {
                        // The air calibration count is shown as is. It is flagged yellow when
                        // outside FACTORY_AD_AIR_LOW to FACTORY_AD_AIR_HIGH, and white when it
                        // lies within that range, both limits included.
                        ushort usRegValue = response.data[0].USHORT16_0;
                        textBoxCalibAir.Text = usRegValue.ToString();
                        if (usRegValue > MS20DataModel.FACTORY_AD_AIR_HIGH || usRegValue < MS20DataModel.FACTORY_AD_AIR_LOW)
                        {
                            this.textBoxCalibAir.BackColor = Color.Yellow;
                        }
                        else
                        {
                            this.textBoxCalibAir.BackColor = Color.White;
                        }

                        SetCurrentStatus("读取空气标定成功" + "\t" + response.errorText);
                    }
                    break;
                #endregion //#region ENUM_COMMAND_MS20.GET_ENGCALIBAIR

                #region ENUM_COMMAND_MS20.SET_ENGCALIBAIR
                case ENUM_COMMAND_MS20.SET_ENGCALIBAIR:
                    if (response.errorCode != (int)ENUM_RESPONSE_ERROR.OK)
                    {
                        String info = "设置空气标定失败" + "\t" + response.errorText;
                        MessageBox.Show(info);
                        SetCurrentStatus(info);
                    }
                    else
                    {
                        String info = "设置空气标定成功" + "\t" + response.errorText;
                        MessageBox.Show(info);
                        SetCurrentStatus(info);
                    }
                    // The read-back after an air calibration write also re-applies the range
                    // colouring.
                    GetCalibAir();
                    break;
                #endregion //#region ENUM_COMMAND_MS20.SET_ENGCALIBAIR

                #region ENUM_COMMAND_MS20.GET_ENGCALIBWATER
                case ENUM_COMMAND_MS20.GET_ENGCALIBWATER:
                    if (response.errorCode != (int)ENUM_RESPONSE_ERROR.OK)
                    {
                        SetCurrentStatus("读取纯水标定失败" + "\t" + response.errorText);
                    }
                    else
                    {
                        // Same rule as the air value, using the FACTORY_AD_WATER_LOW and
                        // FACTORY_AD_WATER_HIGH limits.
                        ushort usRegValue = response.data[0].USHORT16_0;
                        textBoxCalibWater.Text = usRegValue.ToString();
                        if (usRegValue > MS20DataModel.FACTORY_AD_WATER_HIGH || usRegValue < MS20DataModel.FACTORY_AD_WATER_LOW)
                        {
                            this.textBoxCalibWater.BackColor = Color.Yellow;
                        }
                        else
                        {
                            this.textBoxCalibWater.BackColor = Color.White;
                        }

                        SetCurrentStatus("读取纯水标定成功" + "\t" + response.errorText);
                    }
                    break;
                #endregion //#region ENUM_COMMAND_MS20.GET_ENGCALIBWATER

                #region ENUM_COMMAND_MS20.SET_ENGCALIBWATER
                case ENUM_COMMAND_MS20.SET_ENGCALIBWATER:
                    if (response.errorCode != (int)ENUM_RESPONSE_ERROR.OK)
                    {
                        String info = "设置纯水标定失败" + "\t" + response.errorText;
                        MessageBox.Show(info);
                        SetCurrentStatus(info);
                    }
                    else
                    {
                        String info = "设置纯水标定成功" + "\t" + response.errorText;
                        MessageBox.Show(info);
                        SetCurrentStatus(info);
                    }
                    // The read-back after a water calibration write also re-applies the range
                    // colouring.
                    GetCalibWater();
                    break;
                #endregion //#region ENUM_COMMAND_MS20.SET_ENGCALIBWATER
                #region ENUM_COMMAND_MS20.GET_DEVICE_NAMEVERSION
                case ENUM_COMMAND_MS20.GET_DEVICE_NAMEVERSION:
                    if (response.errorCode != (int)ENUM_RESPONSE_ERROR.OK)
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_FAIL") + "\t" + response.errorText);
                    }
                    else
                    {
                        // Device and module texts use the general Resources set, referenced
                        // directly through the imported Properties namespace.
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_OK") + "\t" + response.errorText);

                        // "设备类型（2字节）"+"版本号（3字节）"+"软件版本（2字节）"+"硬件版本（2字节）"
                        // "设备类型:MS20/全部大写;" +"版本号: x.y格式";   
                        short[] regValues = new short[MS20DataModel.MBR_DEVICE_NAMEVERSION_NUM];
                        // Registers are copied into an array sized MBR_DEVICE_NAMEVERSION_NUM.
                        // Indexes 0 to 3 are read afterwards, so the reply must carry at least
                        // four registers.
                        IList<DataUnion> dataList = response.data;
                        for (int i = 0; i < dataList.Count; i++)
                        {
                            DataUnion element = dataList[i];
                            regValues[i] = element.SHORT16_0;
                        }

                        short sRegProdType = regValues[0];
                        short sRegProdSeries = regValues[1];
                        short sRegMainVer = regValues[2];
                        short sRegSubVer = regValues[3];

                        string deviceInfo;
                        // The MS20 name is shown only when register 0 equals
                        // MODULEINFO_PRODUCT_SERIES and register 1 is 0x0014. Any other
                        // combination shows the unknown-device text, and the version part is still
                        // appended.
                        if (sRegProdType == MS20DataModel.MODULEINFO_PRODUCT_SERIES)
                        {
                            // Register 1 is cast to ushort so the switch compares it without sign,
                            // whatever its top bit.
                            switch ((ushort)sRegProdSeries)
                            {
                                case 0x0014: //MS20
                                    deviceInfo = Constant.CONST_DEVICE_MS20;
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

                        // "Ver" 
                        deviceInfo += " " + "Ver";
                        string str;

                        // 版本号
                        str = string.Format("{0}.{1}", regValues[2] / 256, regValues[2] % 256);
                        // Each version register is split into its high byte, before the dot, and
                        // its low byte, after it. 770 (0x0302) gives "3.2" and 261 (0x0105) gives
                        // "1.5", so the box reads "<name> Ver3.2 1.5".
                        deviceInfo += str;

                        deviceInfo += " ";

                        str = string.Format("{0}.{1}", regValues[3] / 256, regValues[3] % 256);
                        deviceInfo += str;

                        // The high byte of register 2 picks the spinner settings. Both branches
                        // give a maximum of 4095 and a step of 4, which replaces the designer
                        // maximum of 1023.
                        if(regValues[2]/256 >= 3)
                        {
                            //Version >= 3.0
                            for (int i = 0; i < this.arrayNudDacCalib.Length; i++)
                            {
                                NumericUpDown nud = this.arrayNudDacCalib[i];
                                nud.Maximum = 4095;
                                nud.Increment = 4;
                            }
                        }
                        else
                        {
                            //Version < 3.0
                            for (int i = 0; i < this.arrayNudDacCalib.Length; i++)
                            {
                                NumericUpDown nud = this.arrayNudDacCalib[i];
                                nud.Maximum = 4095;
                                nud.Increment = 4;
                            }
                        }

                        // The device text box is written only after the name and both version
                        // parts are assembled.
                        textBoxDeviceInfo.Text = deviceInfo;

                    }//else
                    break;
                #endregion //#region ENUM_COMMAND_MS20.GET_DEVICE_NAMEVERSION

                #region ENUM_COMMAND_MS20.GET_MODINFO
                case ENUM_COMMAND_MS20.GET_MODINFO:
                    if (response.errorCode != (int)ENUM_RESPONSE_ERROR.OK)
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MODINFO_FAIL") + "\t" + response.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MODINFO_OK") + "\t" + response.errorText);


                        // The buffer is one register longer than MBR_D_MODINFO_NUM. Only indexes 0
                        // to 3 are used below.
                        short[] regValues = new short[MS20DataModel.MBR_D_MODINFO_NUM + 1];
                        IList<DataUnion> dataList = response.data;
                        for (int i = 0; i < dataList.Count; i++)
                        {
                            DataUnion element = dataList[i];
                            regValues[i] = element.SHORT16_0;
                        }

                        // manufacturing date
                        string str = string.Format("{0}-{1}-{2}", regValues[0], regValues[1] / 256, regValues[1] % 256);
                        // Register 0 is the year as a plain number. Register 1 packs the month in
                        // the high byte and the day in the low byte: 1807 (0x070F) gives month 7,
                        // day 15. Parts are not zero-padded, which is the same format FillModInfo
                        // writes.
                        textBoxDeviceManuDate.Text = str;

                        // manufacturing time
                        str = string.Format("{0}:{1}", regValues[2] / 256, regValues[2] % 256);
                        // The time register packs the hour in the high byte and the minute in the
                        // low byte: 3614 (0x0E1E) gives "14:30".
                        textBoxDeviceManuTime.Text = str;

                        // manufacturing No.
                        ushort sRegNo = (ushort)regValues[3];
                        // The serial number is register 3 and is shown unsigned.
                        textBoxDeviceSerNo.Text = sRegNo.ToString();

                    }//else
                    break;
                #endregion //#region ENUM_COMMAND_MS20.GET_MODINFO

                #region ENUM_COMMAND_MS20.SET_MODINFO
                case ENUM_COMMAND_MS20.SET_MODINFO:
                    if (response.errorCode != (int)ENUM_RESPONSE_ERROR.OK)
                    {
                        // Module-info writes report through SetCurrentStatusAndShowMessage, so the
                        // modal box carries the time stamp.
                        SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_MODINFO_FAIL") + "\t" + response.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_MODINFO_OK") + "\t" + response.errorText);
                    }
                    // Re-read so the date, time and serial boxes show what the device stored.
                    GetModInfo();
                    break;
                #endregion //#region ENUM_COMMAND_MS20.SET_MODINFO

                #region ENUM_COMMAND_MS20.GET_USART
                case ENUM_COMMAND_MS20.GET_USART:
                    if (response.errorCode != (int)ENUM_RESPONSE_ERROR.OK)
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_USART_FAIL") + "\t" + response.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_USART_OK") + "\t" + response.errorText);

                        // Registers arrive in this order: address, baud rate, protocol, parity,
                        // data bits, stop bits, response delay, active output interval.
                        // buttonSetUsart_Click sends them in the same order.
                        short[] regValues = new short[MS20DataModel.MBR_USART_NUM + 1];
                        IList<DataUnion> dataList = response.data;
                        for (int i = 0; i < dataList.Count; i++)
                        {
                            DataUnion element = dataList[i];
                            regValues[i] = element.SHORT16_0;
                        }

                        // device address
                        this.textBoxUsartAddress.Text = regValues[0].ToString();

                        // Each serial-setting combo selects its entry by the int Value of the
                        // bound list.
                        this.comboBoxUsartBaudrate.SelectedValue = (int)regValues[1];
                        this.comboBoxUsartProtocol.SelectedValue = (int)regValues[2];
                        this.comboBoxUsartParity.SelectedValue = (int)regValues[3];
                        this.comboBoxUsartDataBits.SelectedValue = (int)regValues[4];
                        this.comboBoxUsartStopBits.SelectedValue = (int)regValues[5];

                        // response delay
                        this.textBoxUsartResponseDelay.Text = regValues[6].ToString();

                        // active output interval
                        this.textBoxUsartActiveOutputInterval.Text = regValues[7].ToString();
                    }
                    break;
                #endregion //#region ENUM_COMMAND_MS20.GET_USART
                #region ENUM_COMMAND_MS20.SET_USART
                case ENUM_COMMAND_MS20.SET_USART:
                    if (response.errorCode != (int)ENUM_RESPONSE_ERROR.OK)
                    {
                        SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_USART_FAIL") + "\t" + response.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_USART_OK") + "\t" + response.errorText);
                    }
                    // Re-read so the serial settings reflect the device after the write.
                    GetUsart();
                    break;
                #endregion //#region ENUM_COMMAND_MS20.SET_USART
                #region ENUM_COMMAND_MS20.SET_DEBUGENABLE_PASSWORD
                case ENUM_COMMAND_MS20.SET_DEBUGENABLE_PASSWORD:
                    if (response.errorCode != (int)ENUM_RESPONSE_ERROR.OK)
                    {
                        String info = "设置解锁失败" + "\t" + response.errorText;
                        SetCurrentStatus(info);
                    }
                    else
                    {
                        String info = "设置解锁成功" + "\t" + response.errorText;
                        SetCurrentStatus(info);
                    }

                    // After an unlock attempt, successful or not, every standard setting is
                    // re-read.
                    RefreshDeviceParams();
                    break;
                #endregion //#region ENUM_COMMAND_MS20.SET_DEBUGENABLE_PASSWORD

                #region ENUM_COMMAND_MS20.GET_DACCALIB
                case ENUM_COMMAND_MS20.GET_DACCALIB:
                    if (response.errorCode != (int)ENUM_RESPONSE_ERROR.OK)
                    {
                        SetCurrentStatus("读取输出校准数据失败" + "\t" + response.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取输出校准数据成功" + "\t" + response.errorText);

                        // The reply's registers go straight into the spinners in arrayNudDacCalib
                        // order: VLOT, VHIT, VLOM, VHIM, ILOT, IHIT, ILOM, IHIM. Each assignment
                        // raises ValueChanged when the value differs, and that handler sends a
                        // write only if IsSpinProcessed is true at that moment.
                        ushort[] regValues = new ushort[MS20DataModel.MBR_DACCALIBIDX_NUM];
                        IList<DataUnion> dataList = response.data;
                        IsSpinProcessed = false;
                        try
                        {
                            for (int i = 0; i < dataList.Count; i++)
                            {
                                DataUnion element = dataList[i];
                                arrayNudDacCalib[i].Value = element.USHORT16_0;
                            }
                        }
                        finally
                        {
                            // The spinner gate reopens only after the fresh values are on screen.
                            IsSpinProcessed = true;
                        }
                    }
                    break;
                #endregion //#region ENUM_COMMAND_MS20.GET_DACCALIB

                #region ENUM_COMMAND_MS20.SET_DACCALIB
                case ENUM_COMMAND_MS20.SET_DACCALIB:
                    if (response.errorCode != (int)ENUM_RESPONSE_ERROR.OK)
                    {
                        String info = "设置输出校准数据失败" + "\t" + response.errorText;
                        MessageBox.Show(info);
                        SetCurrentStatus(info);
                    }
                    else
                    {
                        String info = "设置输出校准数据成功" + "\t" + response.errorText;
                        SetCurrentStatus(info);

                        // Success reopens the gate straight away. On failure it stays closed until
                        // the GET_DACCALIB reply queued below succeeds.
                        IsSpinProcessed = true;
                    }

                    // The DAC calibration is re-read after every write so the spinners show the
                    // stored values.
                    GetDacCalib();
                    break;
                #endregion //#region ENUM_COMMAND_MS20.SET_DACCALIB

                #region ENUM_COMMAND_MS20.GET_DACMODE
                case ENUM_COMMAND_MS20.GET_DACMODE:

                    if (response.errorCode != (int)ENUM_RESPONSE_ERROR.OK)
                    {
                        SetCurrentStatus("读取DAC输出模式失败" + "\t" + response.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取DAC输出模式成功" + "\t" + response.errorText);

                        IList<DataUnion> dataList = response.data;

                        // Only the first register of the reply holds the mode.
                        ushort usDacMode = dataList[0].USHORT16_0;

                        // The active mode's button turns green and the others gray. Any value
                        // other than the max or min constant is shown as normal mode.
                        if (usDacMode == MS20DataModel.CONST_DACMODE_MAX)
                        {
                            this.buttonDacModeMax.BackColor = Color.Green;
                            this.buttonDacModeMin.BackColor = Color.Gray;
                            this.buttonDacModeNormal.BackColor = Color.Gray;
                        }
                        else if (usDacMode == MS20DataModel.CONST_DACMODE_MIN)
                        {
                            this.buttonDacModeMax.BackColor = Color.Gray;
                            this.buttonDacModeMin.BackColor = Color.Green;
                            this.buttonDacModeNormal.BackColor = Color.Gray;
                        }
                        else
                        {
                            this.buttonDacModeMax.BackColor = Color.Gray;
                            this.buttonDacModeMin.BackColor = Color.Gray;
                            this.buttonDacModeNormal.BackColor = Color.Green;
                        }
                    }

                    break;
                #endregion //#region ENUM_COMMAND_MS20.GET_DACMODE

                #region ENUM_COMMAND_MS20.SET_DACMODE
                case ENUM_COMMAND_MS20.SET_DACMODE:
                    if (response.errorCode != (int)ENUM_RESPONSE_ERROR.OK)
                    {
                        // A failed mode write shows a box; a successful one updates only the
                        // status line. Both re-read the mode.
                        String info = "设置DAC输出模式失败" + "\t" + response.errorText;
                        MessageBox.Show(info);
                        SetCurrentStatus(info);
                    }
                    else
                    {
                        String info = "设置DAC输出模式成功" + "\t" + response.errorText;
                        SetCurrentStatus(info);
                    }

                    GetDacMode();
                    break;
                #endregion //#region ENUM_COMMAND_MS20.SET_DACMODE
           }//switch (command)

        }

        /// <summary>
        /// Builds the read-only summary of the session settings by mapping each stored number to
        /// its display name. It uses the Constant lists, not the MS20DataModel lists the combos are
        /// bound to. The text is formatted with the INFO_DEVICE_COMM_INFO resource in the order
        /// address, protocol, port, baud rate, data bits, parity, stop bits.
        /// </summary>
        private void setCommParams()
        {
            // The address is cast to a byte, so only its low 8 bits appear in the summary.
            byte addr = (byte)deviceCommParams.modbusAddress;
            string port = deviceCommParams.commPort;

            DataItem item = null;
            // Each lookup is a linear search that stops at the first matching value. If nothing
            // matches, item is left at the list's last entry and that name is used. An empty list
            // leaves item null.
            for (int i = 0; i < Constant.commBaudrate.Count; i++)
            {
                item = (DataItem)Constant.commBaudrate[i];
                if (item.value == deviceCommParams.commBaudrate)
                {
                    break;
                }
            }
            // item is reused by every later search, so each name is read immediately after its own
            // loop.
            string baudrate = item.name;

            for (int i = 0; i < Constant.commProtocol.Count; i++)
            {
                item = (DataItem)Constant.commProtocol[i];
                if (item.value == deviceCommParams.commProtocol)
                {
                    break;
                }
            }
            string protocol = item.name;

            for (int i = 0; i < Constant.commDatabits.Count; i++)
            {
                item = (DataItem)Constant.commDatabits[i];
                if (item.value == deviceCommParams.commDatabits)
                {
                    break;
                }
            }
            string databits = item.name;

            for (int i = 0; i < Constant.commParity.Count; i++)
            {
                item = (DataItem)Constant.commParity[i];
                if (item.value == (int)deviceCommParams.commParity)
                {
                    break;
                }
            }
            string parity = item.name;

            for (int i = 0; i < Constant.commStopbits.Count; i++)
            {
                item = (DataItem)Constant.commStopbits[i];
                if (item.value == (int)deviceCommParams.commStopbits)
                {
                    break;
                }
            }
            string stopbits = item.name;

            string value = string.Format(Resources.ResourceManager.GetString("INFO_DEVICE_COMM_INFO"),
                                             addr, protocol, port, baudrate, databits, parity, stopbits);

            // The summary box is read-only, so this method and the property setter are the only
            // ways its text changes.
            this.textBoxCommParams.Text = value;
        }

        private void buttonGetDeviceInfo_Click(object sender, EventArgs e)
        {
            // Handlers with this guard refuse the click with a message while stopped, instead of
            // touching a null commService.
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            GetDeviceInfo();
        }

        /// <summary>
        /// Read requests carry only a command code. The result arrives asynchronously and is shown
        /// by the GET_DEVICE_NAMEVERSION case in Message.
        /// </summary>
        private void GetDeviceInfo()
        {
            CommRequest request = new CommRequest();
            request.command = (byte)ENUM_COMMAND_MS20.GET_DEVICE_NAMEVERSION;

            commService.AddUserRequest(request);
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
        /// Requests manufacturing date, time and serial. The GET_MODINFO case decodes the packed
        /// registers.
        /// </summary>
        private void GetModInfo()
        {
            CommRequest request = new CommRequest();
            request.command = (byte)ENUM_COMMAND_MS20.GET_MODINFO;

            commService.AddUserRequest(request);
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

        /// <summary>
        /// Requests the eight serial-setting registers decoded by the GET_USART case.
        /// </summary>
        private void GetUsart()
        {
            CommRequest request = new CommRequest();
            request.command = (byte)ENUM_COMMAND_MS20.GET_USART;

            commService.AddUserRequest(request);
        }

        /// <summary>
        /// Builds eight registers from the form in the GET_USART order and queues them as one
        /// SET_USART request.
        /// </summary>
        private void buttonSetUsart_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest request = new CommRequest();
            request.command = (byte)ENUM_COMMAND_MS20.SET_USART;
            // request.data is filled in place. The request is queued only at the end, after every
            // field has been read.
            IList<DataUnion> dataList = request.data;

            ushort usRegValue;
            try
            {
                // A text field that is not a whole number from 0 to 65535 shows an input-error box
                // and returns before anything is queued, so no partial request is ever sent.
                usRegValue = ushort.Parse(this.textBoxUsartAddress.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            DataUnion element = new DataUnion();
            element.USHORT16_0 = usRegValue;
            dataList.Add(element);

            if (this.comboBoxUsartBaudrate.SelectedValue == null || this.comboBoxUsartProtocol.SelectedValue == null || this.comboBoxUsartParity.SelectedValue == null || this.comboBoxUsartDataBits.SelectedValue == null || this.comboBoxUsartStopBits.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            // Each combo must have a selection, because SelectedValue is unboxed as int before
            // being narrowed to the register value.
            usRegValue = (ushort)(int)this.comboBoxUsartBaudrate.SelectedValue;
            element = new DataUnion();
            element.USHORT16_0 = usRegValue;
            dataList.Add(element);

            usRegValue = (ushort)(int)this.comboBoxUsartProtocol.SelectedValue;
            element = new DataUnion();
            element.USHORT16_0 = usRegValue;
            dataList.Add(element);


            usRegValue = (ushort)(int)this.comboBoxUsartParity.SelectedValue;
            element = new DataUnion();
            element.USHORT16_0 = usRegValue;
            dataList.Add(element);

            usRegValue = (ushort)(int)this.comboBoxUsartDataBits.SelectedValue;
            element = new DataUnion();
            element.USHORT16_0 = usRegValue;
            dataList.Add(element);

            usRegValue = (ushort)(int)this.comboBoxUsartStopBits.SelectedValue;
            element = new DataUnion();
            element.USHORT16_0 = usRegValue;
            dataList.Add(element);

            // Response delay and active output interval use the same parse rule as the address.
            try
            {
                usRegValue = ushort.Parse(this.textBoxUsartResponseDelay.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            element = new DataUnion();
            element.USHORT16_0 = usRegValue;
            dataList.Add(element);

            try
            {
                usRegValue = ushort.Parse(this.textBoxUsartActiveOutputInterval.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            element = new DataUnion();
            element.USHORT16_0 = usRegValue;
            dataList.Add(element);

            // Queued only after all eight registers are present. The reply shows a stamped modal
            // box and triggers a re-read.
            commService.AddUserRequest(request);
        }

        private void buttonFillModInfo_Click(object sender, EventArgs e)
        {
            FillModInfo();
        }

        /// <summary>
        /// Fills the manufacturing fields locally, without talking to the device. The current date
        /// and time go in using the same unpadded formats GET_MODINFO displays. The serial box is
        /// increased by one.
        /// </summary>
        private void FillModInfo()
        {
            // Manufactoring Date, Time, Manufactoring NO.
            DateTime dt = System.DateTime.Now;
            this.textBoxDeviceManuDate.Text = string.Format("{0}-{1}-{2}", dt.Year, dt.Month, dt.Day);
            this.textBoxDeviceManuTime.Text = string.Format("{0}:{1}", dt.Hour, dt.Minute);
            string str = this.textBoxDeviceSerNo.Text.Trim();
            // An empty serial box is seeded with 1068 and then incremented, so it shows 1069.
            if (str.Equals(""))
            {
                this.textBoxDeviceSerNo.Text = str = "1068";
            }
            try
            {
                int value = ushort.Parse(str);
                value += 1;
                this.textBoxDeviceSerNo.Text = value.ToString();
            }
            catch (Exception)
            {
                // Text that is not a number from 0 to 65535 resets the box to 1068 without
                // incrementing.
                this.textBoxDeviceSerNo.Text = str = "1068";
            }
        }


        private void buttonSetModInfo_Click(object sender, EventArgs e)
        {
            SetModInfo();
        }

        /// <summary>
        /// Sends the manufacturing fields as four registers: year, month*256+day, hour*256+minute,
        /// serial. For month 7, day 15 and 14:30 the packed registers are 1807 and 3614, the same
        /// layout the GET_MODINFO case decodes.
        /// </summary>
        private void SetModInfo()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest request = new CommRequest();
            request.command = (byte)ENUM_COMMAND_MS20.SET_MODINFO;
            IList<DataUnion> dataList = request.data;

            ushort usRegManuYear;
            ushort usRegManuMonth;
            ushort usRegManuDay;
            ushort usRegManuHour;
            ushort usRegManuMinute;
            ushort usRegManuNo;

            // The date must split on '-' into at least three parts and the time on ':' into at
            // least two. Every part and the serial must parse as 0 to 65535.
            string str = this.textBoxDeviceManuDate.Text.Trim();
            string[] strArray = str.Split('-');
            usRegManuYear = ushort.Parse(strArray[0]);
            usRegManuMonth = ushort.Parse(strArray[1]);
            usRegManuDay = ushort.Parse(strArray[2]);

            str = this.textBoxDeviceManuTime.Text.Trim();
            strArray = str.Split(':');
            usRegManuHour = ushort.Parse(strArray[0]);
            usRegManuMinute = ushort.Parse(strArray[1]);

            usRegManuNo = ushort.Parse(this.textBoxDeviceSerNo.Text.Trim());

            DataUnion element;

            element = new DataUnion();
            element.USHORT16_0 = usRegManuYear;
            dataList.Add(element);

            element = new DataUnion();
            // Month and day share one register: high byte month, low byte day.
            element.USHORT16_0 = (ushort)(usRegManuMonth * 256 + usRegManuDay);
            dataList.Add(element);

            element = new DataUnion();
            // Hour and minute share one register the same way.
            element.USHORT16_0 = (ushort)(usRegManuHour * 256 + usRegManuMinute);
            dataList.Add(element);

            element = new DataUnion();
            element.USHORT16_0 = usRegManuNo;
            dataList.Add(element);

            commService.AddUserRequest(request);
        }

        /// <summary>
        /// Re-reads every standard setting after the running check.
        /// </summary>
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
        /// Asks the worker to stop, then drops the reference, after which IsRunning is false and
        /// the guarded handlers refuse to send. Calling it while already stopped only resets the
        /// buttons, parameters and progress bar.
        /// </summary>
        public void Stop()
        {
            if (commService != null)
            {
                commService.RequestStop();
            }

            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            // Clearing the parameters means the next start takes them from GlobalData or the
            // dialog again.
            deviceCommParams = null;

            this.progressBar.Style = ProgressBarStyle.Blocks;

            // The service reference is cleared last, after RequestStop has been called on it.
            commService = null;

        }

        /// <summary>
        /// Running means only that a service object exists. The check does not look at the port or
        /// at whether the device answers.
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
        /// Asks Win32 GetFocus for the window that has keyboard focus in this thread's message
        /// queue, then maps that handle back to a WinForms control.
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
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            GetMSV();
        }

        /// <summary>
        /// Live measurement reads go through AddCommonRequest, whereas the settings reads use
        /// AddUserRequest.
        /// </summary>
        private void GetMSV()
        {
            CommRequest request = new CommRequest();
            request.command = (byte)ENUM_COMMAND_MS20.GET_MEASVALUE;

            commService.AddCommonRequest(request);
        }
        /// <summary>
        /// The factory raw AD read is queued the same way as the live measurement.
        /// </summary>
        private void GetFactoryRawAD()
        {
            CommRequest request = new CommRequest();
            request.command = (byte)ENUM_COMMAND_MS20.GET_FACTORYRAWAD;

            commService.AddCommonRequest(request);
        }

        private void buttonRefreshAllParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            RefreshDeviceParams();
        }

        /// <summary>
        /// The Get helpers and SetDacMode have no IsRunning guard, so their buttons check first.
        /// </summary>
        private void buttonGetSoilType_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetSoilType();
        }

        /// <summary>
        /// The reply selects the soil-type combo entry.
        /// </summary>
        private void GetSoilType()
        {
            CommRequest request = new CommRequest();
            request.command = (byte)ENUM_COMMAND_MS20.GET_SOILTYPE;

            commService.AddUserRequest(request);
        }

        private void buttonSetSoilType_Click(object sender, EventArgs e)
        {
            SetSoilType();
        }

        /// <summary>
        /// Sends the selected soil type as one register. The combo must have a selection, because
        /// its Value is unboxed as int.
        /// </summary>
        private void SetSoilType()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest request = new CommRequest();
            request.command = (byte)ENUM_COMMAND_MS20.SET_SOILTYPE;
            IList<DataUnion> dataList = request.data;

            if (comboBoxSoilType.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            DataUnion element = new DataUnion();
            element.USHORT16_0 = (ushort)(int)comboBoxSoilType.SelectedValue;
            dataList.Add(element);

            commService.AddUserRequest(request);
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
        /// Sends the two unlock registers from MS20DataModel, in order. The reply triggers
        /// RefreshDeviceParams whether or not the unlock succeeded.
        /// </summary>
        private void SetDebugEnablePassword()
        {
            CommRequest request = new CommRequest();
            request.command = (byte)ENUM_COMMAND_MS20.SET_DEBUGENABLE_PASSWORD;
            IList<DataUnion> dataList = request.data;

            DataUnion element;
            element = new DataUnion();
            element.USHORT16_0 = MS20DataModel.DEBUGENABLE_PASSWORD1;
            dataList.Add(element);

            element = new DataUnion();
            element.USHORT16_0 = MS20DataModel.DEBUGENABLE_PASSWORD2;
            dataList.Add(element);

            commService.AddUserRequest(request);
        }

        private void buttonGetCalibAir_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetCalibAir();
        }

        private void GetCalibAir()
        {
            CommRequest request = new CommRequest();
            request.command = (byte)ENUM_COMMAND_MS20.GET_ENGCALIBAIR;

            commService.AddUserRequest(request);
        }

        private void buttonSetCalibAir_Click(object sender, EventArgs e)
        {
            SetCalibAir();
        }

        /// <summary>
        /// Sends one register holding 0xFFFF. The SET_ENGCALIBAIR reply then queues GetCalibAir, so
        /// the box shows the value the device stored.
        /// </summary>
        private void SetCalibAir()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest request = new CommRequest();
            request.command = (byte)ENUM_COMMAND_MS20.SET_ENGCALIBAIR;
            IList<DataUnion> dataList = request.data;

            DataUnion element = new DataUnion();
            element.USHORT16_0 = (ushort)0xFFFF;
            dataList.Add(element);

            commService.AddUserRequest(request);
        }

        private void buttonGetCalibWater_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetCalibWater();
        }

        private void GetCalibWater()
        {
            CommRequest request = new CommRequest();
            request.command = (byte)ENUM_COMMAND_MS20.GET_ENGCALIBWATER;

            commService.AddUserRequest(request);
        }

        private void buttonSetCalibWater_Click(object sender, EventArgs e)
        {
            SetCalibWater();
        }

        /// <summary>
        /// Same request shape as SetCalibAir. The reply queues GetCalibWater.
        /// </summary>
        private void SetCalibWater()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest request = new CommRequest();
            request.command = (byte)ENUM_COMMAND_MS20.SET_ENGCALIBWATER;
            IList<DataUnion> dataList = request.data;

            DataUnion element = new DataUnion();
            element.USHORT16_0 = (ushort)0xFFFF;
            dataList.Add(element);

            commService.AddUserRequest(request);
        }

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
            CommRequest request = new CommRequest();
            request.command = (byte)ENUM_COMMAND_MS20.GET_SENSORTYPE;

            commService.AddUserRequest(request);
        }

        private void buttonSetSensorType_Click(object sender, EventArgs e)
        {
            SetSensorType();
        }

        /// <summary>
        /// Sends the selected sensor type as one register. A selection is required.
        /// </summary>
        private void SetSensorType()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest request = new CommRequest();
            request.command = (byte)ENUM_COMMAND_MS20.SET_SENSORTYPE;
            IList<DataUnion> dataList = request.data;

            if (comboBoxSensorType.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            DataUnion element = new DataUnion();
            element.USHORT16_0 = (ushort)(int)comboBoxSensorType.SelectedValue;
            dataList.Add(element);

            commService.AddUserRequest(request);
        }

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
            CommRequest request = new CommRequest();
            request.command = (byte)ENUM_COMMAND_MS20.GET_OUTPUTTYPE;

            commService.AddUserRequest(request);
        }

        private void buttonSetOutputType_Click(object sender, EventArgs e)
        {
            SetOutputType();
        }

        /// <summary>
        /// Sends the selected output type. The read-back also updates which DAC spinner group can
        /// be edited.
        /// </summary>
        private void SetOutputType()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest request = new CommRequest();
            request.command = (byte)ENUM_COMMAND_MS20.SET_OUTPUTTYPE;
            IList<DataUnion> dataList = request.data;

            if (comboBoxOutputType.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            DataUnion element = new DataUnion();
            element.USHORT16_0 = (ushort)(int)comboBoxOutputType.SelectedValue;
            dataList.Add(element);

            commService.AddUserRequest(request);
        }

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
            CommRequest request = new CommRequest();
            request.command = (byte)ENUM_COMMAND_MS20.GET_MSUPPERRANGE;

            commService.AddUserRequest(request);
        }

        private void buttonSetMSUpperRange_Click(object sender, EventArgs e)
        {
            SetMSUpperRange();
        }

        /// <summary>
        /// Sends the selected maximum-moisture entry as one register.
        /// </summary>
        private void SetMSUpperRange()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest request = new CommRequest();
            request.command = (byte)ENUM_COMMAND_MS20.SET_MSUPPERRANGE;
            IList<DataUnion> dataList = request.data;

            if (comboBoxMSUpperRange.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            DataUnion element = new DataUnion();
            element.USHORT16_0 = (ushort)(int)comboBoxMSUpperRange.SelectedValue;
            dataList.Add(element);

            commService.AddUserRequest(request);
        }

        /// <summary>
        /// Queues three writes in this order: sensor type, output type, upper range. Each reply
        /// shows its own modal box and queues its own re-read, so three boxes appear.
        /// </summary>
        private void buttonSetAll1_Click(object sender, EventArgs e)
        {
            SetSensorType();

            SetOutputType();

            SetMSUpperRange();
        }

        private void UCMS20_KeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Every spinner handler follows this pattern. If the gate is open, the spinner's value is
        /// sent to its own register index through SetDacCalib and the gate is closed. Value changes
        /// made by GET_DACCALIB replies pass through here too.
        /// </summary>
        private void nudVLOT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed == true)
            {
                // The decimal Value is cast to ushort, which drops any fraction. The spinner range
                // keeps it within 0 to 4095.
                ushort value = (ushort)nudVLOT.Value;
                SetDacCalib(MS20DataModel.MBR_DACCALIBIDX_VLOT, value);

                // Closing the gate right after queuing means fast repeated clicks send only the
                // first value until a reply reopens it.
                IsSpinProcessed = false;
            }
        }

        private void nudVHIT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed == true)
            {
                ushort value = (ushort)nudVHIT.Value;
                SetDacCalib(MS20DataModel.MBR_DACCALIBIDX_VHIT, value);

                IsSpinProcessed = false;
            }
        }

        private void nudVLOM_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed == true)
            {
                ushort value = (ushort)nudVLOM.Value;
                SetDacCalib(MS20DataModel.MBR_DACCALIBIDX_VLOM, value);

                IsSpinProcessed = false;
            }
        }

        private void nudVHIM_ValueChanged(object sender, EventArgs e)
        {

            if (IsSpinProcessed == true)
            {
                ushort value = (ushort)nudVHIM.Value;
                SetDacCalib(MS20DataModel.MBR_DACCALIBIDX_VHIM, value);

                IsSpinProcessed = false;
            }
        }

        private void nudILOT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed == true)
            {
                ushort value = (ushort)nudILOT.Value;
                SetDacCalib(MS20DataModel.MBR_DACCALIBIDX_ILOT, value);

                IsSpinProcessed = false;
            }
        }

        private void nudIHIT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed == true)
            {
                ushort value = (ushort)nudIHIT.Value;
                SetDacCalib(MS20DataModel.MBR_DACCALIBIDX_IHIT, value);

                IsSpinProcessed = false;
            }
        }

        private void nudILOM_ValueChanged(object sender, EventArgs e)
        {

            if (IsSpinProcessed == true)
            {
                ushort value = (ushort)nudILOM.Value;
                SetDacCalib(MS20DataModel.MBR_DACCALIBIDX_ILOM, value);

                IsSpinProcessed = false;
            }
        }

        private void nudIHIM_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed == true)
            {
                ushort value = (ushort)nudIHIM.Value;
                SetDacCalib(MS20DataModel.MBR_DACCALIBIDX_IHIM, value);

                IsSpinProcessed = false;
            }
        }

        /// <summary>
        /// Writes one register. startReference selects which of the eight calibration registers is
        /// written, as given by the MBR_DACCALIBIDX_ constant, and the single data element holds
        /// the value.
        /// </summary>
        private void SetDacCalib(ushort dacCalibRegister, ushort value)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (byte)ENUM_COMMAND_MS20.SET_DACCALIB;
            request.startReference = dacCalibRegister;

            IList<DataUnion> dataList = request.data;
            DataUnion element = new DataUnion();
            element.USHORT16_0 = value;
            dataList.Add(element);

            commService.AddUserRequest(request);
        }

        /// <summary>
        /// Wired to button1 in the designer. It re-reads all eight DAC calibration registers.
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

        /// <summary>
        /// The GET_DACCALIB reply fills the spinners and reopens the spinner gate.
        /// </summary>
        private void GetDacCalib()
        {
            CommRequest request = new CommRequest();
            request.command = (byte)ENUM_COMMAND_MS20.GET_DACCALIB;

            commService.AddUserRequest(request);
        }

        private void buttonDacModeMax_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            SetDacMode(MS20DataModel.CONST_DACMODE_MAX);
        }

        private void buttonDacModeMin_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            SetDacMode(MS20DataModel.CONST_DACMODE_MIN);
        }

        private void buttonDacModeNormal_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            SetDacMode(MS20DataModel.CONST_DACMODE_NORMAL);
        }

        /// <summary>
        /// Sends one of the three CONST_DACMODE_ constants. The reply queues GetDacMode, which
        /// recolours the three buttons.
        /// </summary>
        private void SetDacMode(ushort dacMode)
        {
            CommRequest request = new CommRequest();
            request.command = (byte)ENUM_COMMAND_MS20.SET_DACMODE;
            IList<DataUnion> dataList = request.data;

            DataUnion element = new DataUnion();
            element.USHORT16_0 = dacMode;
            dataList.Add(element);

            commService.AddUserRequest(request);
        }

        /// <summary>
        /// The reply highlights the active mode's button.
        /// </summary>
        private void GetDacMode()
        {
            CommRequest request = new CommRequest();
            request.command = (byte)ENUM_COMMAND_MS20.GET_DACMODE;

            commService.AddUserRequest(request);
        }

        private void buttonGetTempCalib_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetTempCalib();
        }

        /// <summary>
        /// The reply shows the calibration as a two-decimal value.
        /// </summary>
        private void GetTempCalib()
        {
            CommRequest request = new CommRequest();
            request.command = (byte)ENUM_COMMAND_MS20.GET_TEMPCALIB;

            commService.AddUserRequest(request);
        }

        private void buttonSetTempCalib_Click(object sender, EventArgs e)
        {
            SetTempCalib();
        }

        /// <summary>
        /// Parses the text as a float and multiplies by 100 before sending, the inverse of the
        /// GET_TEMPCALIB display: "1.25" becomes 125. A parse failure shows an input-error box and
        /// nothing is queued.
        /// </summary>
        private void SetTempCalib()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            float fValue;
            try
            {
                // float.Parse uses the UI thread's current culture to read the decimal separator.
                fValue = float.Parse(this.textBoxTempCalib.Text.Trim());
                fValue = (fValue * 100);
            }
            catch (Exception)
            {
                MessageBox.Show("温度校准输入错误");
                return;
            }

            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MS20.SET_TEMPCALIB;
            IList<DataUnion> dataList = request.data;

            DataUnion element = new DataUnion();
            element.USHORT16_0 = (ushort)(short)Math.Round(fValue);
            dataList.Add(element);

            commService.AddUserRequest(request);
        }

        private void buttonGetAQParamType_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetAQParamType();
        }

        private void GetAQParamType()
        {
            CommRequest request = new CommRequest();
            request.command = (byte)ENUM_COMMAND_MS20.GET_AQPARAMTYPE;

            commService.AddUserRequest(request);
        }

        private void buttonSetAQParamType_Click(object sender, EventArgs e)
        {
            SetAQParamType();
        }

        /// <summary>
        /// Sends both AQ parameter selections as two registers, in the order the GET_AQPARAMTYPE
        /// case reads them. Both combos need a selection.
        /// </summary>
        private void SetAQParamType()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest request = new CommRequest();
            request.command = (byte)ENUM_COMMAND_MS20.SET_AQPARAMTYPE;
            IList<DataUnion> dataList = request.data;

            if (comboBoxAQParam0.SelectedValue == null || comboBoxAQParam1.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            DataUnion element = new DataUnion();
            element.USHORT16_0 = (ushort)(int)comboBoxAQParam0.SelectedValue;
            dataList.Add(element);

            element = new DataUnion();
            element.USHORT16_0 = (ushort)(int)comboBoxAQParam1.SelectedValue;
            dataList.Add(element);

            commService.AddUserRequest(request);
        }

        /// <summary>
        /// Reads both tables. With the keep box checked, each reply leaves the boxes alone and
        /// shows the locked notice, so the notice appears twice.
        /// </summary>
        private void buttonGetVWCUDF_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            // 读分段点
            GetEpsilonCalibSeg();

            // 读分段点系数
            GetEpsilonCalibSegCoff();
        }

        /// <summary>
        /// Queues the five-register segment-point read.
        /// </summary>
        private void GetEpsilonCalibSeg()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MS20.GET_EPCALIBSEG;
            commService.AddUserRequest(request);
        }

        /// <summary>
        /// Queues the 32-register coefficient read. The reply decoder maps it onto the 4×4 grid.
        /// </summary>
        private void GetEpsilonCalibSegCoff()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MS20.GET_EPCALIBSEGCOFF;
            commService.AddUserRequest(request);
        }

        /// <summary>
        /// Writes the segment points, then the coefficients, as two separate requests. Each is
        /// checked on its own: a bad segment value stops the first request, and the coefficients
        /// are then not sent. Each reply re-reads both tables.
        /// </summary>
        private void buttonSetVWCUDF_Click(object sender, EventArgs e)
        {
            // 写分段点
            if (!SetEpsilonCalibSeg()) return;

            // 写分段点系数
            SetEpsilonCalibSegCoff();
        }

        /// <summary>
        /// Checks all five points before queuing. Each must parse as a float, lie between 0 and
        /// 81.88, and be strictly greater than the point before it. Any failed check throws a
        /// message that the catch shows, and nothing is queued.
        /// </summary>
        private bool SetEpsilonCalibSeg()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return false;

            }

            // First check the data
            try
            {
                CommRequest request = new CommRequest();
                request.command = (int)ENUM_COMMAND_MS20.SET_EPCALIBSEG;
                IList<DataUnion> dataList = request.data;

                // The running maximum starts at -1, below the lowest allowed value, so a first
                // point of 0 passes the order test. Equal neighbours fail it.
                float fSev = -1.0f;
                for (int i = 0; i < arrayEpCalibSeg.Length; i++)
                {
                    float f = float.Parse(arrayEpCalibSeg[i].Text.Trim());
                    if (f < 0) { throw new Exception("分段点数据应大于0.88"); }
                    if (f > 81.88) { throw new Exception("分段点数据应小于81.88"); }

                    if (f > fSev)
                    {
                        fSev = f;
                    }
                    else
                    {
                        throw new Exception("分段点数据应按照从小到大顺序排列");
                    }

                    // Points go out as unsigned hundredths, the inverse of the read: 12.5 becomes
                    // 1250 and 81.88 the largest value sent. Any fraction left after scaling is
                    // rounded.
                    ushort data = (ushort)Math.Round(f * 100.0);
                    DataUnion element = new DataUnion();
                    element.USHORT16_0 = data;
                    dataList.Add(element);
                }

                // The request is queued only after all five points pass, so a rejected table never
                // reaches the device.
                commService.AddUserRequest(request);
                return true;
            }
            catch (Exception e)
            {
                // Shows either the check's own text or the parse error from float.Parse.
                MessageBox.Show(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Sends the 4×4 grid row by row as 32 registers, each float split over two of them. This
        /// is the exact inverse of the GET_EPCALIBSEGCOFF decoding, so a coefficient that is
        /// written and read back lands in the same box. Any box that does not parse as a float
        /// shows the parse error and nothing is sent.
        /// </summary>
        private void SetEpsilonCalibSegCoff()
        {
            // First check the data
            try
            {
                CommRequest request = new CommRequest();
                request.command = (int)ENUM_COMMAND_MS20.SET_EPCALIBSEGCOFF;
                IList<DataUnion> dataList = request.data;

                for (int i = 0; i < 4; i++)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        // Row i and column j follow the same grid the reply decoder fills: row 1,
                        // column 1 becomes the register pair starting at index 10.
                        float f = float.Parse(arrayEpCalibSegCoff[i][j].Text.Trim());
                        
                        DataUnion element = new DataUnion();
                        // Writing Float0 and then reading the four byte fields gives the float's
                        // bytes in DataUnion order. Bytes 0 and 1 go into the first register and
                        // bytes 2 and 3 into the second.
                        element.Float0 = f;
                        byte byte0 = element.UBYTE8_0;
                        byte byte1 = element.UBYTE8_1;
                        byte byte2 = element.UBYTE8_2;
                        byte byte3 = element.UBYTE8_3;

                        // Each half gets a new element so its register carries only its own two
                        // bytes.
                        element = new DataUnion();
                        element.UBYTE8_0 = byte0;
                        element.UBYTE8_1 = byte1;
                        dataList.Add(element);

                        element = new DataUnion();
                        element.UBYTE8_0 = byte2;
                        element.UBYTE8_1 = byte3;
                        dataList.Add(element);

                    }//for (int j = 0; j < 4; j++)
                }//for (int i = 0; i < 4; i++)

                // Queued only after all sixteen boxes have parsed.
                commService.AddUserRequest(request);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return;
            }
        }
       

    }//public partial class UCMS20 : UserControl, ICommController 

   
}
