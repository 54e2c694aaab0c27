/*
 * Runs a user control that reads and configures a sensor device over a serial link. Button
 * handlers build CommRequest objects, each a command code plus a list of 16-bit DataUnion words,
 * and queue them on a CommSrviceMEC20 worker running on its own thread. The worker reports each
 * reply through MessageSend. _subthread_MessageSend marshals that reply onto the UI thread, where
 * Message switches on the command code to fill the boxes or, after most writes, queue a fresh read
 * of the same setting. UCMEC20_Load must run before any reply arrives, because it binds the combo
 * boxes and builds the control arrays that Message indexes. commService marks a running session:
 * it is created on start and set back to null by Stop. Values travel as scaled integers, such as
 * hundredths or tenths, and each direction applies the matching factor.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties;

namespace Com.DrasaRen.SensorOneSet.GUI.MEC20
{
    public partial class UCMEC20 : UserControl, ICommController
    {
        /// <summary>
        /// DAC calibration spin boxes in the order VLOT, VHIT, VLOM, VHIM, ILOT, IHIT, ILOM, IHIM.
        /// The GET_DACCALIB reply fills them by position, so this order must match the order of the
        /// words the device returns. The array is built in UCMEC20_Load and is null before that.
        /// </summary>
        private NumericUpDown[] arrayNudDacCalib;
        /// <summary>
        /// The five permittivity segment-bound boxes, indexed 0 to 4. Index i is word i of the
        /// GET_EPCALIBSEG reply and of the SET_EPCALIBSEG request, so both directions rely on this
        /// order.
        /// </summary>
        private TextBox[] arrayEpCalibSeg;
        /// <summary>
        /// Four rows of four coefficient boxes: row 0 covers bounds 0-1, row 1 covers 1-2, row 2
        /// covers 2-3 and row 3 covers 3-4. Each box holds one float that takes two 16-bit words on
        /// the wire, so the whole table is 32 words in either direction.
        /// </summary>
        private TextBox[][] arrayEpCalibSegCoff;

        /// <summary>
        /// Win32 call that returns the handle of the window holding keyboard focus for the calling
        /// thread, or zero when none does. GetFocusedControl wraps it.
        /// </summary>
        [DllImport("User32.dll")]
        private static extern IntPtr GetFocus();

        /// <summary>
        /// Setting this property stores the parameters and then rewrites the read-only
        /// textBoxCommParams summary through setCommParams. The public field below can be assigned
        /// without that refresh, and buttonStartComm_Click does so when it takes preselected
        /// settings.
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
        /// Connection settings for the current session. Filled when communication starts and
        /// cleared by Stop, so a stopped control holds none.
        /// </summary>
        public DeviceCommParams deviceCommParams = null;
        /// <summary>
        /// Worker that carries all serial traffic. A non-null value is exactly what IsRunning
        /// tests. Every Get/Set helper queues its request here, either through AddUserRequest or,
        /// for measured values and raw counts, through AddCommonRequest.
        /// </summary>
        private CommSrviceMEC20 commService = null;
        /// <summary>
        /// Display unit for the measured EC value. It changes only how GET_MEASVALUE replies are
        /// scaled and labelled and is never sent to the device. labelECUnit_Click cycles it.
        /// </summary>
        private int ecUnit = MEC20DataModel.ECUNIT_US_CM;
        /// <summary>
        /// Display unit for salt, cycled by labelSaltUnit_Click and applied when the next
        /// measured-value reply is shown.
        /// </summary>
        private int saltUnit = MEC20DataModel.SALTUNIT_MG_L;
        /// <summary>
        /// Display unit for TDS, cycled by labelTDSUnit_Click and applied in the GET_MEASVALUE
        /// case.
        /// </summary>
        private int tdsUnit = MEC20DataModel.TDSUNIT_MG_L;

        /// <summary>
        /// Gate for the DAC spin boxes' ValueChanged handlers. While it is true, a change is
        /// written to the device and the handler clears the flag. Further changes send nothing
        /// until a SET_DACCALIB or GET_DACCALIB reply sets it true again. So a quick run of spin
        /// clicks produces one write rather than one write per click.
        /// </summary>
        private bool IsSpinProcessed = true;
        /// <summary>
        /// Signature handed to Control.Invoke so that Message runs on the thread that owns the
        /// controls.
        /// </summary>
        public delegate void MessageHandler(MessageEventArgs e);

        public UCMEC20()
        {
            // Creates and lays out every control before the next statement hands this instance to
            // CommPortManager.
            InitializeComponent();

            //add closeabe UCMSV controller
            CommPortManager.GetInstance().AddCloseableWindow(this);

        }

        /// <summary>
        /// Starts a session: it stops other controllers, chooses connection settings, starts the
        /// worker thread, queues a full read of the device, and only then switches the Start/Stop
        /// buttons.
        /// </summary>
        private void buttonStartComm_Click(object sender, EventArgs e)
        {
            // stop all controllers
            CommPortManager.GetInstance().StopAllCommController();

            // Settings preselected elsewhere are used once, and the global is cleared. The next
            // start falls back to the dialog unless something sets the global again.
            deviceCommParams = GlobalData.SelectedDeviceCommParams;
            GlobalData.SelectedDeviceCommParams = null;
            // With nothing preselected, the user must confirm the settings dialog. Cancel returns
            // before any worker is created, so the buttons and IsRunning stay as they were.
            if (deviceCommParams == null)
            {
                FormDeviceCommParams fdcp = new FormDeviceCommParams();
                if (DialogResult.OK == fdcp.ShowDialog())
                {
                    // A confirmed dialog also refreshes the connection summary. The preselected
                    // path above leaves the summary text unchanged.
                    deviceCommParams = fdcp.deviceCommParams;
                    setCommParams();
                }
                else
                {
                    return;
                }
            }

            // create sub thread service object and start/stop it
            commService = new CommSrviceMEC20(deviceCommParams);
            // The handler is subscribed before the thread starts, so any reply the worker raises
            // finds a listener.
            commService.MessageSend += _subthread_MessageSend;
            System.Threading.Thread thread = new System.Threading.Thread(commService.DoWork);
            //Internationalization
            // Get the parent thread culture.
            int language = Settings.Default.LANGUAGE_IDX;
            // Language index 0 gives the worker thread the zh-CN UI culture, and any other index
            // gives en-US. Resource lookups made on that thread follow the chosen language.
            if (0 == language)
            {
                thread.CurrentUICulture = new System.Globalization.CultureInfo("zh-CN");
            }
            else
            {
                thread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
            }
            thread.Name = "CommServiceMEC20";
            // The statement after Start spins until the thread reports alive, so the worker is
            // running before RefreshDeviceParams queues its requests.
            thread.Start();

            while (!thread.IsAlive) ;

            // This only queues reads. Their replies reach the form later through Message, after
            // this handler has returned.
            RefreshDeviceParams();

            // update buttons status
            buttonStartComm.Enabled = false;
            // The marquee style animates the bar while the session runs. Stop and UCMEC20_Load
            // switch it back to Blocks.
            buttonStopComm.Enabled = true;
            progressBar.Style = ProgressBarStyle.Marquee;
        }

        /// <summary>
        /// Queues one read for each group of main settings: module info, name and version, serial
        /// settings, measured values, soil settings and both permittivity tables. It is called at
        /// start, by both refresh handlers and after an unlock reply. It does not touch the
        /// factory-panel settings.
        /// </summary>
        private void RefreshDeviceParams()
        {
            // Each call adds an independent request. Replies are handled case by case in Message,
            // so none of them depends on another arriving first.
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
        /// Binds every combo box to its MEC20DataModel list, sets the starting enabled and visible
        /// state, and builds the three control arrays that Message indexes. Replies that arrive
        /// before this has run would find those arrays null.
        /// </summary>
        private void UCMEC20_Load(object sender, EventArgs e)
        {
            // The lists expose Name and Value members. Message sets SelectedValue to ints read
            // from the device, and the setters unbox SelectedValue with an (int) cast, so every
            // Value member has to be an int.
            comboBoxUsartProtocol.DataSource = MEC20DataModel.commProtocol;
            comboBoxUsartProtocol.DisplayMember = "Name";
            comboBoxUsartProtocol.ValueMember = "Value";

            comboBoxUsartBaudrate.DataSource = MEC20DataModel.commBaudrate;
            comboBoxUsartBaudrate.DisplayMember = "Name";
            comboBoxUsartBaudrate.ValueMember = "Value";

            comboBoxUsartDataBits.DataSource = MEC20DataModel.commDatabits;
            comboBoxUsartDataBits.DisplayMember = "Name";
            comboBoxUsartDataBits.ValueMember = "Value";
            // SelectedIndex -1 leaves the box blank until a device reply selects a value.
            comboBoxUsartDataBits.SelectedIndex = -1;

            comboBoxUsartParity.DataSource = MEC20DataModel.commParity;
            comboBoxUsartParity.DisplayMember = "Name";
            comboBoxUsartParity.ValueMember = "Value";
            comboBoxUsartParity.SelectedIndex = -1;

            comboBoxUsartStopBits.DataSource = MEC20DataModel.commStopbits;
            comboBoxUsartStopBits.DisplayMember = "Name";
            comboBoxUsartStopBits.ValueMember = "Value";
            comboBoxUsartStopBits.SelectedIndex = -1;

            comboBoxSensorType.DataSource = MEC20DataModel.sensorType;
            comboBoxSensorType.DisplayMember = "Name";
            comboBoxSensorType.ValueMember = "Value";
            comboBoxSensorType.SelectedIndex = -1;

            comboBoxOutputType.DataSource = MEC20DataModel.outputType;
            comboBoxOutputType.DisplayMember = "Name";
            comboBoxOutputType.ValueMember = "Value";
            comboBoxOutputType.SelectedIndex = -1;

            comboBoxECUpperRange.DataSource = MEC20DataModel.ecUpperRange;
            comboBoxECUpperRange.DisplayMember = "Name";
            comboBoxECUpperRange.ValueMember = "Value";
            comboBoxECUpperRange.SelectedIndex = -1;

            comboBoxMSUpperRange.DataSource = MEC20DataModel.msUpperRange;
            comboBoxMSUpperRange.DisplayMember = "Name";
            comboBoxMSUpperRange.ValueMember = "Value";
            comboBoxMSUpperRange.SelectedIndex = -1;


            comboBoxVwcEcCompensate.DataSource = MEC20DataModel.ecVwcEcCompensate;
            comboBoxVwcEcCompensate.DisplayMember = "Name";
            comboBoxVwcEcCompensate.ValueMember = "Value";
            comboBoxVwcEcCompensate.SelectedIndex = -1;

            comboBoxTempSensorSel.DataSource = MEC20DataModel.tempSensorSel;
            comboBoxTempSensorSel.DisplayMember = "Name";
            comboBoxTempSensorSel.ValueMember = "Value";
            comboBoxTempSensorSel.SelectedIndex = -1;

            comboBoxAQParam0.DataSource = MEC20DataModel.aqParam0;
            comboBoxAQParam0.DisplayMember = "Name";
            comboBoxAQParam0.ValueMember = "Value";
            comboBoxAQParam0.SelectedIndex = -1;

            comboBoxAQParam1.DataSource = MEC20DataModel.aqParam1;
            comboBoxAQParam1.DisplayMember = "Name";
            comboBoxAQParam1.ValueMember = "Value";
            comboBoxAQParam1.SelectedIndex = -1;

            comboBoxSoilType.DataSource = MEC20DataModel.soilType;
            comboBoxSoilType.DisplayMember = "Name";
            comboBoxSoilType.ValueMember = "Value";
            // Soil type starts on its first entry instead of blank, unlike the other setting
            // combos.
            comboBoxSoilType.SelectedIndex = 0;

            comboBoxTempUnit.DataSource = MEC20DataModel.tempUnit;
            comboBoxTempUnit.DisplayMember = "Name";
            comboBoxTempUnit.ValueMember = "Value";
            comboBoxTempUnit.SelectedIndex = -1;

            comboBoxECMeasMethod.DataSource = MEC20DataModel.ecMeasMethod;
            comboBoxECMeasMethod.DisplayMember = "Name";
            comboBoxECMeasMethod.ValueMember = "Value";
            comboBoxECMeasMethod.SelectedIndex = -1;


            // Starting state before any session, in which only Start is enabled.
            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            progressBar.Style = ProgressBarStyle.Blocks;

            // ControlMoveResize is attached to both panels. The factory panel is shown for that
            // step and hidden again a few lines below, while the user-table panel stays visible.
            // The returned instances are not kept in fields.
            ControlMoveResize cmr = new ControlMoveResize(groupBoxFactoryConfig, this);
            groupBoxFactoryConfig.Visible = true;
            ControlMoveResize cmr1 = new ControlMoveResize(groupBoxVWCUDF, this);
            groupBoxVWCUDF.Visible = true;

            // The factory configuration panel starts hidden.
            groupBoxFactoryConfig.Visible = false;

            // The module-info fields are disabled and the fill/set buttons are hidden, so by
            // default manufacturing data is only displayed here.
            textBoxDeviceManuDate.Enabled = false;
            textBoxDeviceManuTime.Enabled = false;
            textBoxDeviceSerNo.Enabled = false;
            buttonFillModInfo.Visible = false;
            buttonSetModInfo.Visible = false;

            // The DAC boxes start disabled. A GET_OUTPUTTYPE reply later enables the voltage group
            // or the current group that matches the output type.
            arrayNudDacCalib = new NumericUpDown[] { nudVLOT, nudVHIT, nudVLOM, nudVHIM, nudILOT, nudIHIT, nudILOM, nudIHIM };
            for (int i = 0; i < arrayNudDacCalib.Length; i++)
            {
                arrayNudDacCalib[i].Enabled = false;
            }

            // Index i is segment bound i in the GET_EPCALIBSEG and SET_EPCALIBSEG word lists.
            arrayEpCalibSeg = new TextBox[] { textBoxEpsilonCalibSeg0, textBoxEpsilonCalibSeg1, textBoxEpsilonCalibSeg2, textBoxEpsilonCalibSeg3, textBoxEpsilonCalibSeg4 };

            // Row r holds the four coefficients between bounds r and r+1. The GET_EPCALIBSEGCOFF
            // case maps reply word w to [w / 8][(w % 8) / 2].
            arrayEpCalibSegCoff = new TextBox[][]
            {
                new TextBox[] { textBoxEpCalibSeg01Coff0, textBoxEpCalibSeg01Coff1, textBoxEpCalibSeg01Coff2, textBoxEpCalibSeg01Coff3 },
                new TextBox[] { textBoxEpCalibSeg12Coff0, textBoxEpCalibSeg12Coff1, textBoxEpCalibSeg12Coff2, textBoxEpCalibSeg12Coff3 },
                new TextBox[] { textBoxEpCalibSeg23Coff0, textBoxEpCalibSeg23Coff1, textBoxEpCalibSeg23Coff2, textBoxEpCalibSeg23Coff3 },
                new TextBox[] { textBoxEpCalibSeg34Coff0, textBoxEpCalibSeg34Coff1, textBoxEpCalibSeg34Coff2, textBoxEpCalibSeg34Coff3 }
            };
        }

        /// <summary>
        /// Runs on the worker thread. Invoke runs Message synchronously on the UI thread, so the
        /// worker waits until the form has been updated. Any exception thrown by Invoke or by
        /// Message is caught here and dropped, so it never propagates back into the worker.
        /// </summary>
        private void _subthread_MessageSend(object sender, MessageEventArgs e)
        {
            try
            {
                MessageHandler mh = new MessageHandler(Message);
                this.Invoke(mh, new object[] { e });
            }
            catch (Exception exp) { }
        }

        /// <summary>
        /// Prefixes the text with the current local time, writes it to the status box, then shows
        /// that same time-stamped text in a modal box.
        /// </summary>
        private void SetCurrentStatusAndShowMessage(string message)
        {
            textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
            MessageBox.Show(textBoxCurrentStatus.Text);
        }

        /// <summary>
        /// Same time-stamped status line, without the pop-up.
        /// </summary>
        private void SetCurrentStatus(string message)
        {
            textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
        }

        /// <summary>
        /// Handles one reply on the UI thread. The status box turns red for a non-zero errorCode
        /// and light green otherwise, before any case runs. Read cases write a status line and
        /// return on failure, and decode response.data on success. Most write cases report the
        /// outcome in a message box, then queue the matching read so the form shows what the device
        /// now holds.
        /// </summary>
        public void Message(MessageEventArgs e)
        {
            CommResponse response = e.commRespose;
            // The worker returns the command as an int, and casting it back selects the case. A
            // code with no case gets only the colour change above.
            ENUM_COMMAND_MEC20 responseCommand = (ENUM_COMMAND_MEC20)response.command;

            if (response.errorCode != 0)
            {
                textBoxCurrentStatus.BackColor = Color.Red;
            }
            else
            {
                textBoxCurrentStatus.BackColor = Color.LightGreen;
            }


            switch (responseCommand)
            {
                // Measured values, one signed word per quantity: [0] temperature in hundredths
                // (2345 shows 23.45), [1] VWC in hundredths, [2] EC, [3] salt, [4] TDS, [5]
                // permittivity in hundredths and [7] the raw ADC count. Word 6 is not read here.
                case ENUM_COMMAND_MEC20.GET_MEASVALUE:
                    {
                        if (response.errorCode != 0)
                        {
                            string info = Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_FAIL");
                            SetCurrentStatus(info + "\t" + response.errorText);
                            return;
                        }

                        short bar;
                        bar = response.data[0].SHORT16_0;
                        this.textBoxMSVTemp.Text = ((float)bar / 100.0).ToString();
                        bar = response.data[1].SHORT16_0;
                        this.textBoxVWC.Text = ((float)bar / 100.0).ToString();
                        bar = response.data[2].SHORT16_0;
                        float foo = bar;
                        // EC is shown unscaled when the unit is uS/cm. The dS/m and mS/cm branches
                        // divide by 1000, so a word of 1250 shows as 1250 or as 1.250.
                        if (ecUnit == MEC20DataModel.ECUNIT_US_CM)
                        {
                            this.textBoxECTempCalibed.Text = foo.ToString("0");
                            labelECUnit.Text = "uS/cm";
                        }
                        if (ecUnit == MEC20DataModel.ECUNIT_DS_M)
                        {
                            foo = foo / 1000f;
                            this.textBoxECTempCalibed.Text = foo.ToString("0.000");
                            labelECUnit.Text = "dS/m";
                        }
                        if (ecUnit == MEC20DataModel.ECUNIT_MS_CM)
                        {
                            foo = foo / 1000f;
                            this.textBoxECTempCalibed.Text = foo.ToString("0.000");
                            labelECUnit.Text = "mS/cm";
                        }

                        // The unit label is rewritten on every reply, so a click on a unit label
                        // takes effect at the next measurement.
                        bar = response.data[3].SHORT16_0;
                        float bat = bar;
                        // For salt, mg/L shows the word as an integer and ppm shows the same
                        // number with three decimals. ppt divides by 1000 first, so 1500 becomes
                        // 1.500.
                        if (saltUnit == MEC20DataModel.SALTUNIT_MG_L)
                        {
                            this.textBoxSalt.Text = bat.ToString("0");
                            labelSaltUnit.Text = "mg/L";
                        }
                        if (saltUnit == MEC20DataModel.SALTUNIT_PPM)
                        {
                            this.textBoxSalt.Text = bat.ToString("0.000");
                            labelSaltUnit.Text = "ppm";
                        }
                        if (saltUnit == MEC20DataModel.SALTUNIT_PPT)
                        {
                            bat = bat / 1000f;
                            this.textBoxSalt.Text = bat.ToString("0.000");
                            labelSaltUnit.Text = "ppt";
                        }

                        // TDS is written once unformatted, then rewritten by whichever of the
                        // three display branches the comparisons below select.
                        bar = response.data[4].SHORT16_0;
                        this.textBoxTDS.Text = ((float)bar).ToString();
                        float bat2 = bar;
                        if (tdsUnit == MEC20DataModel.SALTUNIT_MG_L)
                        {
                            this.textBoxTDS.Text = bat2.ToString("0");
                            labelTDSUnit.Text = "mg/L";
                        }
                        if (tdsUnit == MEC20DataModel.SALTUNIT_PPM)
                        {
                            this.textBoxTDS.Text = bat2.ToString("0.000");
                            labelTDSUnit.Text = "ppm";
                        }
                        if (tdsUnit == MEC20DataModel.SALTUNIT_PPT)
                        {
                            bat2 = bat2 / 1000f;
                            this.textBoxTDS.Text = bat2.ToString("0.000");
                            labelTDSUnit.Text = "ppt";
                        }

                        // Permittivity in hundredths, so 812 shows 8.12.
                        bar = response.data[5].SHORT16_0;
                        this.textBoxEpsilon.Text = ((float)bar / 100.0).ToString();

                        // The raw ADC count is shown without scaling.
                        bar = response.data[7].SHORT16_0;
                        this.textBoxRawADC.Text = ((float)bar).ToString();

                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_OK") + "\t" + response.errorText);

                        break;
                    }


                // Soil settings, six unsigned words: [0] soil type and [1] temperature unit as
                // combo values, [2] EC temperature coefficient in tenths, [3] salt and [4] TDS
                // coefficients in hundredths, and [5] EC measurement method. SetSoilType writes
                // the same six words in the same order and scale.
                case ENUM_COMMAND_MEC20.GET_SOILTYPE:
                    {
                        if (response.errorCode != 0)
                        {
                            string info = ResourcesMEC20.ResourceManager.GetString("GET_SOILTYPE_FAIL");
                            string msg = info + "\t" + response.errorText;
                            SetCurrentStatus(msg);
                            return;
                        }

                        ushort bar;
                        bar = response.data[0].USHORT16_0;
                        comboBoxSoilType.SelectedValue = (int)bar;
                        bar = response.data[1].USHORT16_0;
                        comboBoxTempUnit.SelectedValue = (int)bar;
                        // Only the Celsius constant shows U+2103, the degree Celsius sign. Any
                        // other unit value shows U+2109, the degree Fahrenheit sign.
                        if (bar == MEC20DataModel.CONST_TEMPUNIT_C)
                        {
                            labelTempUnit.Text = "\u2103";
                        }
                        else
                        {
                            labelTempUnit.Text = "\u2109";
                        }
                        bar = response.data[2].USHORT16_0;
                        // A word of 25 shows 2.5. SetSoilType multiplies by 10 on the way back.
                        this.textBoxECTempCoff.Text = (bar / 10.0).ToString();
                        bar = response.data[3].USHORT16_0;
                        // A word of 50 shows 0.5, and the TDS coefficient below uses the same
                        // scale.
                        this.textBoxSaltCoff.Text = (bar / 100.0).ToString();
                        bar = response.data[4].USHORT16_0;
                        this.textBoxTdsCoff.Text = (bar / 100.0).ToString();
                        bar = response.data[5].USHORT16_0;
                        // The measurement method is matched by value against the combo's list.
                        comboBoxECMeasMethod.SelectedValue = (int)bar;

                        string info2 = ResourcesMEC20.ResourceManager.GetString("GET_SOILTYPE_OK");
                        string msg2 = info2 + "\t" + response.errorText;
                        SetCurrentStatus(msg2);

                        break;
                    }

                // Write reply. Whatever the outcome, a message box reports it and the soil
                // settings are read again so the boxes match the device.
                case ENUM_COMMAND_MEC20.SET_SOILTYPE:
                    {
                        if (response.errorCode != 0)
                        {
                            string info = ResourcesMEC20.ResourceManager.GetString("SET_SOILTYPE_FAIL");
                            string msg = info + "\t" + response.errorText;
                            MessageBox.Show(msg);
                            SetCurrentStatus(msg);
                        }
                        else
                        {
                            string info2 = ResourcesMEC20.ResourceManager.GetString("SET_SOILTYPE_OK");
                            string msg2 = info2 + "\t" + response.errorText;
                            MessageBox.Show(msg2);
                            SetCurrentStatus(msg2);
                        }
                        GetSoilType();

                        break;
                    }

                // Temperature calibration as a signed word in hundredths, so 125 shows 1.25 and
                // -150 shows -1.50. It is always formatted with two decimals.
                case ENUM_COMMAND_MEC20.GET_TEMPCALIB:
                    {
                        if (response.errorCode != 0)
                        {
                            SetCurrentStatus("读取温度校准失败" + "\t" + response.errorText);
                            return;
                        }
                        short tempCalibed;
                        tempCalibed = (short)response.data[0].SHORT16_0;
                        float f = (float)(tempCalibed / 100.0);
                        textBoxTempCalib.Text = f.ToString("0.00");
                        SetCurrentStatus("读取温度校准成功" + "\t" + response.errorText);

                        break;
                    }

                // Result pop-up, then a fresh read of the calibration value on either outcome.
                case ENUM_COMMAND_MEC20.SET_TEMPCALIB:
                    {
                        if (response.errorCode != 0)
                        {
                            string msg = "设置温度校准失败" + "\t" + response.errorText;
                            MessageBox.Show(msg);
                            SetCurrentStatus(msg);
                        }
                        else
                        {
                            string msg = "设置温度校准成功" + "\t" + response.errorText;
                            MessageBox.Show(msg);
                            SetCurrentStatus(msg);
                        }
                        GetTempCalib();

                        break;
                    }

                // Two output-parameter selectors, one word each, mapped straight to the two combo
                // boxes in reply order.
                case ENUM_COMMAND_MEC20.GET_AQPARAMTYPE:
                    {
                        if (response.errorCode != 0)
                        {
                            SetCurrentStatus("读取输出配置失败" + "\t" + response.errorText);
                            return;
                        }
                        ushort bar;
                        bar = response.data[0].USHORT16_0;
                        comboBoxAQParam0.SelectedValue = (int)bar;
                        bar = response.data[1].USHORT16_0;
                        comboBoxAQParam1.SelectedValue = (int)bar;
                        SetCurrentStatus("读取输出配置成功" + "\t" + response.errorText);
                        break;
                    }



                // Either outcome re-reads both selectors through GetAQParamType.
                case ENUM_COMMAND_MEC20.SET_AQPARAMTYPE:
                    {
                        if (response.errorCode != 0)
                        {
                            string msg = "设置输出配置失败" + "\t" + response.errorText;
                            MessageBox.Show(msg);
                            SetCurrentStatus(msg);
                        }
                        else
                        {
                            string msg = "设置输出配置成功" + "\t" + response.errorText;
                            MessageBox.Show(msg);
                            SetCurrentStatus(msg);
                        }
                        GetAQParamType();
                        break;
                    }

                // Segment bounds, one unsigned word per bound in hundredths, so 150 shows 1.5. The
                // status line is written first. The boxes are filled only when checkBoxKeepCoffs
                // is clear; otherwise a notice is shown and the typed values stay as they are.
                case ENUM_COMMAND_MEC20.GET_EPCALIBSEG:
                    {
                        if (response.errorCode != 0)
                        {
                            string info = ResourcesMEC20.ResourceManager.GetString("GET_EPCALIBSEG_FAIL");
                            string msg = info + "\t" + response.errorText;
                            SetCurrentStatus(msg);
                            return;
                        }

                        string info2 = ResourcesMEC20.ResourceManager.GetString("GET_EPCALIBSEG_OK");
                        string msg2 = info2 + "\t" + response.errorText;
                        SetCurrentStatus(msg2);

                        if (!checkBoxKeepCoffs.Checked)
                        {
                            // Word i goes to box i, so the device's word order must match
                            // arrayEpCalibSeg.
                            for (int i = 0; i < response.data.Count; i++)
                            {
                                ushort epsilon = (ushort)response.data[i].USHORT16_0;
                                float f = (float)(epsilon / 100.0);
                                arrayEpCalibSeg[i].Text = f.ToString();
                            }
                        }
                        else
                        {
                            MessageBox.Show(ResourcesMEC20.ResourceManager.GetString("UDF_TABLEDATA_LOCKED"));
                        }

                        break;
                    }

                // Either outcome re-reads both the bounds and the coefficient table. With
                // checkBoxKeepCoffs set, those reads only raise the locked notice.
                case ENUM_COMMAND_MEC20.SET_EPCALIBSEG:
                    {
                        if (response.errorCode != 0)
                        {
                            string info = ResourcesMEC20.ResourceManager.GetString("SET_EPCALIBSEG_FAIL");
                            string msg = info + "\t" + response.errorText;
                            MessageBox.Show(msg);
                            SetCurrentStatus(msg);
                        }
                        else
                        {
                            string info = ResourcesMEC20.ResourceManager.GetString("SET_EPCALIBSEG_OK");
                            string msg = info + "\t" + response.errorText;
                            MessageBox.Show(msg);
                            SetCurrentStatus(msg);
                        }
                        GetEpsilonCalibSeg();
                        GetEpsilonCalibSegCoff();
                        break;
                    }

                // Coefficient table of 32 words, two per float. Unlike the bounds reply, the loop
                // steps two words at a time and rebuilds each float from four bytes.
                case ENUM_COMMAND_MEC20.GET_EPCALIBSEGCOFF:
                    {
                        if (response.errorCode != 0)
                        {
                            string info = ResourcesMEC20.ResourceManager.GetString("GET_EPCALIBSEGCOFF_FAIL");
                            string msg = info + "\t" + response.errorText;
                            SetCurrentStatus(msg);

                            return;
                        }

                        string info2 = ResourcesMEC20.ResourceManager.GetString("GET_EPCALIBSEGCOFF_OK");
                        string msg2 = info2 + "\t" + response.errorText;
                        SetCurrentStatus(msg2);

                        if (!checkBoxKeepCoffs.Checked)
                        {
                            for (int i = 0; i < response.data.Count; i += 2)
                            {
                                // Word i supplies bytes 0 and 1, and word i+1 supplies bytes 2 and
                                // 3. Float0 then reads those four bytes as one float.
                                // SetEpsilonCalibSegCoff splits floats the same way, so both
                                // directions agree on byte order.
                                DataUnion du = new DataUnion() { UBYTE8_0 = response.data[i].UBYTE8_0, UBYTE8_1 = response.data[i].UBYTE8_1, UBYTE8_2 = response.data[i + 1].UBYTE8_0, UBYTE8_3 = response.data[i + 1].UBYTE8_1 };
                                // Word index to box: row i / 8, because each row spans eight
                                // words, and column (i % 8) / 2. For i = 10 that is row 1, column
                                // 1, textBoxEpCalibSeg12Coff1; for i = 30 it is row 3, column 3.
                                TextBox tb = arrayEpCalibSegCoff[i / 8][i % 8 / 2];
                                tb.Text = du.Float0.ToString();
                            }
                        }
                        else
                        {
                            MessageBox.Show(ResourcesMEC20.ResourceManager.GetString("UDF_TABLEDATA_LOCKED"));
                        }

                        break;
                    }

                // The same re-read of both tables follows this write, so a successful write is
                // shown back from the device unless checkBoxKeepCoffs is set.
                case ENUM_COMMAND_MEC20.SET_EPCALIBSEGCOFF:
                    {
                        if (response.errorCode != 0)
                        {
                            string info = ResourcesMEC20.ResourceManager.GetString("SET_EPCALIBSEGCOFF_FAIL");
                            string msg = info + "\t" + response.errorText;
                            MessageBox.Show(msg);
                            SetCurrentStatus(msg);
                        }
                        else
                        {
                            string info = ResourcesMEC20.ResourceManager.GetString("SET_EPCALIBSEGCOFF_OK");
                            string msg = info + "\t" + response.errorText;
                            MessageBox.Show(msg);
                            SetCurrentStatus(msg);
                        }
                        GetEpsilonCalibSeg();
                        GetEpsilonCalibSegCoff();
                        break;
                    }


                // Air calibration count. A value above FACTORY_AD_AIR_HIGH or below
                // FACTORY_AD_AIR_LOW is still shown but highlighted yellow. An in-range value
                // resets the box to white.
                case ENUM_COMMAND_MEC20.GET_ENGCALIBAIR:
                    {
                        if (response.errorCode != 0)
                        {
                            SetCurrentStatus("读取空气标定失败" + "\t" + response.errorText);
                            return;
                        }
                        ushort calibAir;
                        calibAir = (ushort)response.data[0].USHORT16_0;
                        textBoxCalibAir.Text = calibAir.ToString();
                        if(calibAir > MEC20DataModel.FACTORY_AD_AIR_HIGH || calibAir < MEC20DataModel.FACTORY_AD_AIR_LOW)
                        {
                            textBoxCalibAir.BackColor = Color.Yellow;
                        }
                        else
                        {
                            textBoxCalibAir.BackColor = Color.White;
                        }
                        SetCurrentStatus("读取空气标定成功" + "\t" + response.errorText);

                        break;
                    }


                // SetCalibAir and SetAir both produce this reply, and either one is followed by a
                // re-read of the stored air count, which reapplies the range highlight.
                case ENUM_COMMAND_MEC20.SET_ENGCALIBAIR:
                    {
                        if (response.errorCode != 0)
                        {
                            string msg = "设置空气标定失败" + "\t" + response.errorText;
                            MessageBox.Show(msg);
                            SetCurrentStatus(msg);
                        }
                        else
                        {
                            string msg = "设置空气标定成功" + "\t" + response.errorText;
                            MessageBox.Show(msg);
                            SetCurrentStatus(msg);
                        }
                        GetCalibAir();

                        break;
                    }


                // Same range highlighting as air, against FACTORY_AD_WATER_LOW and
                // FACTORY_AD_WATER_HIGH.
                case ENUM_COMMAND_MEC20.GET_ENGCALIBWATER:
                    {
                        if (response.errorCode != 0)
                        {
                            SetCurrentStatus("读取纯水标定失败" + "\t" + response.errorText);
                            return;
                        }
                        ushort calibWater;
                        calibWater = (ushort)response.data[0].USHORT16_0;
                        textBoxCalibWater.Text = calibWater.ToString();
                        if(calibWater > MEC20DataModel.FACTORY_AD_WATER_HIGH || calibWater < MEC20DataModel.FACTORY_AD_WATER_LOW)
                        {
                            textBoxCalibWater.BackColor = Color.Yellow;
                        }
                        else
                        {
                            textBoxCalibWater.BackColor = Color.White;
                        }
                        SetCurrentStatus("读取纯水标定成功" + "\t" + response.errorText);

                        break;
                    }


                // Reply for both SetWater and SetCalibWater, followed by a re-read of the water
                // count.
                case ENUM_COMMAND_MEC20.SET_ENGCALIBWATER:
                    {
                        if (response.errorCode != 0)
                        {
                            string msg = "设置纯水标定失败" + "\t" + response.errorText;
                            MessageBox.Show(msg);
                            SetCurrentStatus(msg);
                        }
                        else
                        {
                            string msg = "设置纯水标定成功" + "\t" + response.errorText;
                            MessageBox.Show(msg);
                            SetCurrentStatus(msg);
                        }
                        GetCalibWater();

                        break;
                    }


                // The status is written before decoding. The single word is matched against the
                // sensor-type combo values.
                case ENUM_COMMAND_MEC20.GET_SENSORTYPE:
                    {
                        if (response.errorCode != 0)
                        {
                            SetCurrentStatus("读取传感器类型失败" + "\t" + response.errorText);
                            return;
                        }
                        SetCurrentStatus("读取传感器类型成功" + "\t" + response.errorText);
                        ushort val;
                        val = (ushort)response.data[0].USHORT16_0;
                        comboBoxSensorType.SelectedValue = (int)val;

                        break;
                    }


                // Either outcome shows a pop-up and then reads the sensor type back.
                case ENUM_COMMAND_MEC20.SET_SENSORTYPE:
                    {
                        if (response.errorCode != 0)
                        {
                            string msg = "设置传感器类型失败" + "\t" + response.errorText;
                            MessageBox.Show(msg);
                            SetCurrentStatus(msg);
                        }
                        else
                        {
                            string msg = "设置传感器类型成功" + "\t" + response.errorText;
                            MessageBox.Show(msg);
                            SetCurrentStatus(msg);
                        }
                        GetSensorType();

                        break;
                    }


                case ENUM_COMMAND_MEC20.GET_OUTPUTTYPE:
                    {
                        if (response.errorCode != 0)
                        {
                            SetCurrentStatus("读取输出类型失败" + "\t" + response.errorText);
                            return;
                        }
                        SetCurrentStatus("读取输出类型成功" + "\t" + response.errorText);
                        int outputType;
                        outputType = response.data[0].USHORT16_0;
                        comboBoxOutputType.SelectedValue = outputType;

                        if (outputType == MEC20DataModel.CONST_OUTPUTTYPE_U || outputType == MEC20DataModel.CONST_OUTPUTTYPE_U_RS485)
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

                        if (outputType == MEC20DataModel.CONST_OUTPUTTYPE_I || outputType == MEC20DataModel.CONST_OUTPUTTYPE_I_RS485)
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

                        if (outputType == MEC20DataModel.CONST_OUTPUTTYPE_RS485)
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
                        break;
                    }


                // Reading the output type back after a write also refreshes which DAC boxes are
                // enabled.
                case ENUM_COMMAND_MEC20.SET_OUTPUTTYPE:
                    {
                        if (response.errorCode != 0)
                        {
                            string msg = "设置输出类型失败" + "\t" + response.errorText;
                            MessageBox.Show(msg);
                            SetCurrentStatus(msg);
                        }
                        else
                        {
                            string msg = "设置输出类型成功" + "\t" + response.errorText;
                            MessageBox.Show(msg);
                            SetCurrentStatus(msg);
                        }
                        GetOutputType();

                        break;
                    }

                // Upper moisture range, one word matched against the combo values.
                case ENUM_COMMAND_MEC20.GET_MSUPPERRANGE:
                    {
                        if (response.errorCode != 0)
                        {
                            SetCurrentStatus("读取最大含水量失败" + "\t" + response.errorText);
                            return;
                        }
                        SetCurrentStatus("读取最大含水量成功" + "\t" + response.errorText);
                        ushort val;
                        val = (ushort)response.data[0].USHORT16_0;
                        comboBoxMSUpperRange.SelectedValue = (int)val;

                        break;
                    }


                // This write reply only reports the result. No read follows, so the combo keeps
                // the user's selection rather than a device read-back.
                case ENUM_COMMAND_MEC20.SET_MSUPPERRANGE:
                    {
                        if (response.errorCode != 0)
                        {
                            string msg = "设置最大含水量失败" + "\t" + response.errorText;
                            MessageBox.Show(msg);
                            SetCurrentStatus(msg);
                        }
                        else
                        {
                            string msg = "设置最大含水量成功" + "\t" + response.errorText;
                            MessageBox.Show(msg);
                            SetCurrentStatus(msg);
                        }

                        break;
                    }


                // Upper EC range, one word matched against the combo values.
                case ENUM_COMMAND_MEC20.GET_ECUPPERRANGE:
                    {
                        if (response.errorCode != 0)
                        {
                            SetCurrentStatus("读取最大电导率失败" + "\t" + response.errorText);
                            return;
                        }
                        SetCurrentStatus("读取最大电导率成功" + "\t" + response.errorText);
                        ushort val;
                        val = (ushort)response.data[0].USHORT16_0;
                        comboBoxECUpperRange.SelectedValue = (int)val;

                        break;
                    }


                // Either outcome is followed by a read of the EC upper range.
                case ENUM_COMMAND_MEC20.SET_ECUPPERRANGE:
                    {
                        if (response.errorCode != 0)
                        {
                            string msg = "设置最大电导率失败" + "\t" + response.errorText;
                            MessageBox.Show(msg);
                            SetCurrentStatus(msg);
                        }
                        else
                        {
                            string msg = "设置最大电导率成功" + "\t" + response.errorText;
                            MessageBox.Show(msg);
                            SetCurrentStatus(msg);
                        }
                        GetECUpperRange();

                        break;
                    }


                // VWC/EC compensation setting, one word matched against the combo values.
                case ENUM_COMMAND_MEC20.GET_VWCECCOMPENSATE:
                    {
                        if (response.errorCode != 0)
                        {
                            SetCurrentStatus("读取水分电导率补偿失败" + "\t" + response.errorText);
                            return;
                        }
                        SetCurrentStatus("读取水分电导率补偿成功" + "\t" + response.errorText);
                        ushort val;
                        val = (ushort)response.data[0].USHORT16_0;
                        comboBoxVwcEcCompensate.SelectedValue = (int)val;

                        break;
                    }


                // Either outcome re-reads the compensation setting through GetVwcEcCompensate.
                case ENUM_COMMAND_MEC20.SET_VWCECCOMPENSATE:
                    {
                        if (response.errorCode != 0)
                        {
                            string msg = "设置水分电导率补偿失败" + "\t" + response.errorText;
                            MessageBox.Show(msg);
                            SetCurrentStatus(msg);
                        }
                        else
                        {
                            string msg = "设置水分电导率补偿成功" + "\t" + response.errorText;
                            MessageBox.Show(msg);
                            SetCurrentStatus(msg);
                        }
                        GetVwcEcCompensate();

                        break;
                    }


                // Temperature sensor selection, one word matched against the combo values.
                case ENUM_COMMAND_MEC20.GET_TEMPSENSORSEL:
                    {
                        if (response.errorCode != 0)
                        {
                            SetCurrentStatus("读取温度传感器选择失败" + "\t" + response.errorText);
                            return;
                        }
                        SetCurrentStatus("读取温度传感器选择成功" + "\t" + response.errorText);
                        ushort val;
                        val = (ushort)response.data[0].USHORT16_0;
                        comboBoxTempSensorSel.SelectedValue = (int)val;

                        break;
                    }


                // Either outcome re-reads the selection.
                case ENUM_COMMAND_MEC20.SET_TEMPSENSORSEL:
                    {
                        if (response.errorCode != 0)
                        {
                            string msg = "设置温度传感器选择失败" + "\t" + response.errorText;
                            MessageBox.Show(msg);
                            SetCurrentStatus(msg);
                        }
                        else
                        {
                            string msg = "设置温度传感器选择成功" + "\t" + response.errorText;
                            MessageBox.Show(msg);
                            SetCurrentStatus(msg);
                        }
                        GetTempSensorSel();

                        break;
                    }


                // Two raw counts: word 0 fills textBoxFactoryRawAD and word 1 fills
                // textBoxECFactoryRawAD. GetFactoryRawAD queues this through AddCommonRequest, as
                // GetMSV does, not through AddUserRequest.
                case ENUM_COMMAND_MEC20.GET_FACTORYRAWAD:
                    {
                        if (response.errorCode != 0)
                        {
                            SetCurrentStatus("读取工厂原始AD失败" + "\t" + response.errorText);
                            return;
                        }
                        SetCurrentStatus("读取工厂原始AD成功" + "\t" + response.errorText);
                        ushort val;
                        val = (ushort)response.data[0].USHORT16_0;
                        textBoxFactoryRawAD.Text = val.ToString();

                        val = (ushort)response.data[1].USHORT16_0;
                        textBoxECFactoryRawAD.Text = val.ToString();
                        break;
                    }


                // Reply to both the fixed-value and the typed-value EC calibration writes. Each is
                // followed by GET_ECCALIB.
                case ENUM_COMMAND_MEC20.SET_ECCALIB:
                    {
                        if (response.errorCode != 0)
                        {
                            string msg = "设置EC标定失败" + "\t" + response.errorText;
                            MessageBox.Show(msg);
                            SetCurrentStatus(msg);
                        }
                        else
                        {
                            string msg = "设置EC标定成功" + "\t" + response.errorText;
                            MessageBox.Show(msg);
                            SetCurrentStatus(msg);
                        }
                        GetECCalib();
                        break;
                    }


                // Two signed words: word 0 fills textBoxECCalib0 and word 1 fills textBoxECCalib3.
                // These match channels 0 and 1 as sent by SetECCalib.
                case ENUM_COMMAND_MEC20.GET_ECCALIB:
                    {
                        if (response.errorCode != 0)
                        {
                            SetCurrentStatus("读取EC校准值失败" + "\t" + response.errorText);
                            return;
                        }
                        short val;
                        val = response.data[0].SHORT16_0;
                        textBoxECCalib0.Text = val.ToString();
                        val = response.data[1].SHORT16_0;
                        textBoxECCalib3.Text = val.ToString();

                        SetCurrentStatus("读取EC校准值成功" + "\t" + response.errorText);

                        break;

                    }

                // Name/version block: [0] product series, [1] subsystem, [2] user application
                // version and [3] core/boot version, each a signed word. The text built is the
                // device name, then " Ver", then both versions as high.low byte pairs separated by
                // a space.
                case ENUM_COMMAND_MEC20.GET_DEVICE_NAMEVERSION:
                    {
                        if (response.errorCode != 0)
                        {
                            SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_FAIL") + "\t" + response.errorText);
                        }
                        else
                        {
                            SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_OK") + "\t" + response.errorText);

                            // The array length comes from MBR_DEVICE_NAMEVERSION_NUM, and the loop
                            // copies as many words as the reply holds.
                            short[] nameVerArray = new short[MEC20DataModel.MBR_DEVICE_NAMEVERSION_NUM];
                            for (int i = 0; i < response.data.Count; ++i)
                            {
                                DataUnion du = response.data[i];
                                nameVerArray[i] = du.SHORT16_0;
                            }
                            string deviceName, strTemp;
                            short productSeriesCode, subsystem12, userAppVer, coreBootVer;
                            productSeriesCode = nameVerArray[0];
                            subsystem12 = nameVerArray[1];
                            userAppVer = nameVerArray[2];
                            coreBootVer = nameVerArray[3];
                            // The named device constant is used only when the series equals
                            // MODULEINFO_PRODUCT_SERIES and the subsystem word, read as unsigned,
                            // equals 20. Every other combination shows the unknown-device text.
                            if (productSeriesCode == MEC20DataModel.MODULEINFO_PRODUCT_SERIES)
                            {
                                if ((ushort)subsystem12 == 20)
                                {
                                    deviceName = Common.Constant.CONST_DEVICE_MEC20;
                                }
                                else
                                {
                                    deviceName = Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
                                }
                            }
                            else
                            {
                                deviceName = Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
                            }

                            deviceName = deviceName + " " + "Ver";


                            // High byte before the dot and low byte after it. A word of 773
                            // (0x0305) gives "3.5", so a full text reads like "name Ver3.5 1.2".
                            strTemp = string.Format("{0}.{1}", nameVerArray[2] / 256,
                                    nameVerArray[2] % 256);
                            deviceName = deviceName + strTemp;

                            deviceName = deviceName + " ";
                            strTemp = string.Format("{0}.{1}", nameVerArray[3] / 256,
                                    nameVerArray[3] % 256);
                            deviceName = deviceName + strTemp;

                            // An application major version of 3 or higher makes the DAC boxes step
                            // by 4, and lower versions step by 1. Both branches set Maximum to
                            // 4095, replacing the 1023 set when the controls were created.
                            if (nameVerArray[2] / 256 >= 3)
                            {
                                foreach (NumericUpDown nudDac in arrayNudDacCalib)
                                {
                                    nudDac.Maximum = 4095;
                                    nudDac.Increment = 4;
                                }
                            }
                            else
                            {
                                foreach (NumericUpDown nudDac in arrayNudDacCalib)
                                {
                                    nudDac.Maximum = 4095;
                                    nudDac.Increment = 1;
                                }
                            }

                            textBoxDeviceInfo.Text = deviceName;
                        }
                        break;
                    }
                // Module info, four words: [0] year, [1] month * 256 + day, [2] hour * 256 +
                // minute and [3] serial number. SetModInfo packs the same layout.
                case ENUM_COMMAND_MEC20.GET_MODINFO:
                    {
                        if (response.errorCode != 0)
                        {
                            SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MODINFO_FAIL") + "\t" + response.errorText);
                        }
                        else
                        {
                            SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MODINFO_OK") + "\t" + response.errorText);

                            // Sized one larger than MBR_D_MODINFO_NUM, and filled with as many
                            // words as the reply carries.
                            short[] devInfoArray = new short[MEC20DataModel.MBR_D_MODINFO_NUM + 1];
                            for (int i = 0; i < response.data.Count; ++i)
                            {
                                DataUnion du = response.data[i];
                                devInfoArray[i] = du.SHORT16_0;
                            }

                            string strTemp;
                            strTemp = string.Format("{0}-{1}-{2}", devInfoArray[0],
                                devInfoArray[1] / 256, devInfoArray[1] % 256);
                            textBoxDeviceManuDate.Text = strTemp;

                            // A word of 3614 gives 3614 / 256 = 14 and 3614 % 256 = 30, shown as
                            // "14:30". Parts are not zero-padded, so minute 9 shows as ":9".
                            strTemp = string.Format("{0}:{1}", devInfoArray[2] / 256, devInfoArray[2] % 256);
                            textBoxDeviceManuTime.Text = strTemp;

                            short temp;
                            temp = devInfoArray[3];
                            textBoxDeviceSerNo.Text = temp.ToString();
                        }
                        break;
                    }

                // The write result is shown as a pop-up with a time-stamped copy in the status
                // box, then the module info is read back.
                case ENUM_COMMAND_MEC20.SET_MODINFO:
                    {
                        if (response.errorCode != 0)
                        {
                            SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_MODINFO_FAIL") + "\t" + response.errorText);
                        }
                        else
                        {
                            SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_MODINFO_OK") + "\t" + response.errorText);
                        }

                        GetModInfo();
                        break;
                    }

                // Serial settings, eight words: [0] address, [1] baud rate, [2] protocol, [3]
                // parity, [4] data bits, [5] stop bits, [6] response delay and [7] active output
                // interval. buttonSetUsart_Click sends them in this same order.
                case ENUM_COMMAND_MEC20.GET_USART:
                    {
                        if (response.errorCode != 0)
                        {
                            SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_USART_FAIL") + "\t" + response.errorText);
                        }
                        else
                        {
                            SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_USART_OK") + "\t" + response.errorText);

                            short[] usartParamsArray = new short[MEC20DataModel.MBR_USART_NUM + 1];
                            for (int i = 0; i < response.data.Count; ++i)
                            {
                                DataUnion du = response.data[i];
                                usartParamsArray[i] = du.SHORT16_0;
                            }

                            textBoxUsartAddress.Text = usartParamsArray[0].ToString();
                            // The combo values are ints, so each signed word is widened to int
                            // before it is used as SelectedValue.
                            comboBoxUsartBaudrate.SelectedValue = (int)usartParamsArray[1];
                            comboBoxUsartProtocol.SelectedValue = (int)usartParamsArray[2];
                            comboBoxUsartParity.SelectedValue = (int)usartParamsArray[3];
                            comboBoxUsartDataBits.SelectedValue = (int)usartParamsArray[4];
                            comboBoxUsartStopBits.SelectedValue = (int)usartParamsArray[5];
                            textBoxUsartResponseDelay.Text = usartParamsArray[6].ToString();
                            textBoxUsartActiveOutputInterval.Text = usartParamsArray[7].ToString();
                        }
                        break;
                    }
                // Pop-up and status line, then GetUsart reads the serial settings back.
                case ENUM_COMMAND_MEC20.SET_USART:
                    {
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
                    }
                // Unlock reply. Success or failure, the full refresh follows, so all main settings
                // are read again.
                case ENUM_COMMAND_MEC20.SET_DEBUGENABLE_PASSWORD:
                    {
                        if (response.errorCode != 0)
                        {
                            string msg = "设置解锁失败" + "\t" + response.errorText;
                            SetCurrentStatus(msg);
                        }
                        else
                        {
                            string msg = "设置解锁成功" + "\t" + response.errorText;
                            SetCurrentStatus(msg);
                        }
                        RefreshDeviceParams();
                        break;
                    }
                // Eight words, one per DAC box in arrayNudDacCalib order.
                case ENUM_COMMAND_MEC20.GET_DACCALIB:
                    {
                        if (response.errorCode != 0)
                        {
                            SetCurrentStatus("读取输出校准数据失败" + "\t" + response.errorText);
                            return;
                        }
                        SetCurrentStatus("读取输出校准数据成功" + "\t" + response.errorText);
                        ushort[] glbLstDac;
                        glbLstDac = new ushort[MEC20DataModel.MBR_DACCALIBIDX_NUM];
                        // Assigning Value raises ValueChanged on each box. IsSpinProcessed is
                        // cleared first, so those events do not send writes; the flag is set
                        // true only once all eight boxes are filled.
                        IsSpinProcessed = false;
                        for (int i = 0; i < response.data.Count; ++i)
                        {
                            DataUnion du = response.data[i];
                            arrayNudDacCalib[i].Value = du.USHORT16_0;
                        }

                        IsSpinProcessed = true;

                        break;
                    }

                // A successful write reopens the spin gate here. A failed one leaves the gate
                // closed until the GET_DACCALIB queued below has refilled the boxes and opened it.
                case ENUM_COMMAND_MEC20.SET_DACCALIB:
                    {
                        if (response.errorCode != 0)
                        {
                            string msg = "设置输出校准数据失败" + "\t" + response.errorText;
                            MessageBox.Show(msg);
                            SetCurrentStatus(msg);
                        }
                        else
                        {
                            string msg = "设置输出校准数据成功" + "\t" + response.errorText;
                            SetCurrentStatus(msg);
                            IsSpinProcessed = true;
                        }
                        // Both outcomes end with a full DAC read, so all eight boxes show the
                        // device's values after any single write.
                        GetDacCalib();
                        break;
                    }

                // DAC mode word. MAX or MIN paints its own button green and the other two grey.
                // Any other value, including normal, marks the normal button green.
                case ENUM_COMMAND_MEC20.GET_DACMODE:
                    {
                        if (response.errorCode != 0)
                        {
                            SetCurrentStatus("读取DAC输出模式失败" + "\t" + response.errorText);
                            return;
                        }
                        SetCurrentStatus("读取DAC输出模式成功" + "\t" + response.errorText);
                        IList<DataUnion> data = response.data;
                        ushort val = data[0].USHORT16_0;
                        if (val == MEC20DataModel.CONST_DACMODE_MAX)
                        {
                            buttonDacModeMax.BackColor = Color.Green;
                            buttonDacModeMin.BackColor = Color.Gray;
                            buttonDacModeNormal.BackColor = Color.Gray;
                        }
                        else if (val == MEC20DataModel.CONST_DACMODE_MIN)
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
                    }

                // Success updates only the status line, while failure also shows a pop-up. Both
                // re-read the mode so the three buttons are recoloured.
                case ENUM_COMMAND_MEC20.SET_DACMODE:
                    {
                        if (response.errorCode != 0)
                        {
                            string msg = "设置DAC输出模式失败" + "\t" + response.errorText;
                            MessageBox.Show(msg);
                            SetCurrentStatus(msg);
                        }
                        else
                        {
                            string msg = "设置DAC输出模式成功" + "\t" + response.errorText;
                            SetCurrentStatus(msg);
                        }
                        GetDacMode();
                        break;
                    }
            }

        }


        /// <summary>
        /// Builds the one-line connection summary. Baud rate, protocol, data bits, parity and stop
        /// bits are each looked up by value in their Common.Constant list to get a display name.
        /// The names are then formatted with the address and port through the localized
        /// INFO_DEVICE_COMM_INFO pattern.
        /// </summary>
        private void setCommParams()
        {
            // The Modbus address is cast to byte, so only its low eight bits appear in the
            // summary.
            byte addr = (byte)deviceCommParams.modbusAddress;
            string commPort = deviceCommParams.commPort;
            DataItem di = null;
            string commBaudrate, commProtocol, commDatabits, commParity, commStopbits, strAddr;

            // Linear search. The loop leaves di on the matching entry, or on the last entry when
            // nothing matches, and that entry's name is the one shown.
            for (int j = 0; j < Common.Constant.commBaudrate.Count; j++)
            {
                di = (DataItem)Common.Constant.commBaudrate[j];
                if (di.value == deviceCommParams.commBaudrate)
                {
                    break;
                }
            }
            commBaudrate = di.name;

            for (int j = 0; j < Common.Constant.commProtocol.Count; j++)
            {
                di = (DataItem)Common.Constant.commProtocol[j];
                if (di.value == deviceCommParams.commProtocol)
                {
                    break;
                }
            }
            commProtocol = di.name;

            for (int j = 0; j < Common.Constant.commDatabits.Count; j++)
            {
                di = (DataItem)Common.Constant.commDatabits[j];
                if (di.value == deviceCommParams.commDatabits)
                {
                    break;
                }
            }
            commDatabits = di.name;

            for (int j = 0; j < Common.Constant.commParity.Count; j++)
            {
                di = (DataItem)Common.Constant.commParity[j];
                // Parity and stop bits are enum-typed on the parameters object, so they are cast
                // to int before being compared with the list values.
                if (di.value == (int)deviceCommParams.commParity)
                {
                    break;
                }
            }
            commParity = di.name;

            for (int j = 0; j < Common.Constant.commStopbits.Count; j++)
            {
                di = (DataItem)Common.Constant.commStopbits[j];
                if (di.value == (int)deviceCommParams.commStopbits)
                {
                    break;
                }
            }
            commStopbits = di.name;

            // Pattern arguments in order: {0} address, {1} protocol, {2} port, {3} baud, {4} data
            // bits, {5} parity and {6} stop bits.
            strAddr = string.Format(Resources.ResourceManager.GetString("INFO_DEVICE_COMM_INFO"),
                addr, commProtocol, commPort, commBaudrate, commDatabits, commParity, commStopbits);

            textBoxCommParams.Text = strAddr;
        }

        /// <summary>
        /// Reads are refused with the not-started message when no session exists.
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
        /// The request only queues. The name/version text arrives later through the
        /// GET_DEVICE_NAMEVERSION case.
        /// </summary>
        private void GetDeviceInfo()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.GET_DEVICE_NAMEVERSION;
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
        /// Queues the module-info read. Its reply fills the date, time and serial boxes.
        /// </summary>
        private void GetModInfo()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.GET_MODINFO;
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
        /// Queues the serial-settings read, which is decoded in the GET_USART case.
        /// </summary>
        private void GetUsart()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.GET_USART;
            commService.AddUserRequest(request);
        }

        /// <summary>
        /// Validates and packs the eight serial words in the order GET_USART returns them. Any
        /// invalid field returns before the request is queued, so nothing partial is sent.
        /// </summary>
        private void buttonSetUsart_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            // command, data
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.SET_USART;
            IList<DataUnion> data = request.data;
            ushort temp;
            DataUnion du;

            try
            {
                // The address must parse as 0 to 65535. Anything else shows an error and sends
                // nothing.
                temp = ushort.Parse(textBoxUsartAddress.Text.Trim());
            }
            catch (Exception exp)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            du = new DataUnion() { USHORT16_0 = temp };
            data.Add(du);

            // Combo values are boxed ints. Unboxing to int and then casting to ushort keeps each
            // value as one word.
            temp = (ushort)(int)comboBoxUsartBaudrate.SelectedValue;
            du = new DataUnion() { USHORT16_0 = temp };
            data.Add(du);

            temp = (ushort)(int)comboBoxUsartProtocol.SelectedValue;
            du = new DataUnion() { USHORT16_0 = temp };
            data.Add(du);

            temp = (ushort)(int)comboBoxUsartParity.SelectedValue;
            du = new DataUnion() { USHORT16_0 = temp };
            data.Add(du);

            temp = (ushort)(int)comboBoxUsartDataBits.SelectedValue;
            du = new DataUnion() { USHORT16_0 = temp };
            data.Add(du);

            temp = (ushort)(int)comboBoxUsartStopBits.SelectedValue;
            du = new DataUnion() { USHORT16_0 = temp };
            data.Add(du);

            try
            {
                temp = ushort.Parse(textBoxUsartResponseDelay.Text.Trim());
                // A response delay above 250 is refused with its own message. Non-numeric input
                // gets the generic input error.
                if (temp > 250)
                {
                    MessageBox.Show(Resources.ResourceManager.GetString("VALIDATE_RESPONSEDELAY"));
                    return;
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            du = new DataUnion() { USHORT16_0 = temp };
            data.Add(du);

            try
            {
                temp = ushort.Parse(textBoxUsartActiveOutputInterval.Text.Trim());
                // Same 0 to 250 limit for the active output interval.
                if (temp > 250)
                {
                    MessageBox.Show(Resources.ResourceManager.GetString("VALIDATE_ACTIVEOUTPUTINTERVAL"));
                    return;
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            du = new DataUnion() { USHORT16_0 = temp };
            data.Add(du);

            // Reached only after all eight words were added.
            commService.AddUserRequest(request);
        }

        private void buttonFillModInfo_Click(object sender, EventArgs e)
        {
            FillModInfo();
        }
        /// <summary>
        /// Prefills the manufacture date and time from the local clock and advances the serial
        /// number by one. Nothing is sent until SetModInfo runs.
        /// </summary>
        private void FillModInfo()
        {
            DateTime dt = DateTime.Now;
            textBoxDeviceManuDate.Text = string.Format("{0}-{1}-{2}", dt.Year, dt.Month, dt.Day);
            textBoxDeviceManuTime.Text = string.Format("{0}:{1}", dt.Hour, dt.Minute);

            string temp = textBoxDeviceSerNo.Text.Trim();
            // An empty serial starts from 1068, and the increment below turns that into 1069. Text
            // that does not parse as a ushort is replaced by 1068 with no increment.
            if (temp.Equals(""))
            {
                textBoxDeviceSerNo.Text = temp = "1068";
            }
            try
            {
                int val = ushort.Parse(temp);
                val++;
                textBoxDeviceSerNo.Text = val.ToString();
            }
            catch (Exception exp)
            {
                textBoxDeviceSerNo.Text = temp = "1068";
            }
        }

        private void buttonSetModInfo_Click(object sender, EventArgs e)
        {
            SetModInfo();
        }

        /// <summary>
        /// Packs date and time as high and low byte pairs. Hour 14 and minute 30 become 14 * 256 +
        /// 30 = 3614, and month and day pack the same way. This is the layout the GET_MODINFO case
        /// decodes.
        /// </summary>
        private void SetModInfo()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.SET_MODINFO;
            IList<DataUnion> data = request.data;
            ushort year, month, day, hour, minute, serNo;
            string manuDate = textBoxDeviceManuDate.Text.Trim();
            // The date text must be year-month-day separated by "-", and the time hour:minute, as
            // FillModInfo writes them.
            string[] sp = manuDate.Split('-');
            year = ushort.Parse(sp[0]);
            month = ushort.Parse(sp[1]);
            day = ushort.Parse(sp[2]);
            string manuTime = textBoxDeviceManuTime.Text.Trim();
            sp = manuTime.Split(':');
            hour = ushort.Parse(sp[0]);
            minute = ushort.Parse(sp[1]);
            serNo = ushort.Parse(textBoxDeviceSerNo.Text.Trim());
            DataUnion du;
            du = new DataUnion() { USHORT16_0 = year };
            data.Add(du);
            du = new DataUnion() { USHORT16_0 = (ushort)(month * 256 + day) };
            data.Add(du);
            du = new DataUnion() { USHORT16_0 = (ushort)(hour * 256 + minute) };
            data.Add(du);
            du = new DataUnion() { USHORT16_0 = (ushort)serNo };
            data.Add(du);

            commService.AddUserRequest(request);
        }

        /// <summary>
        /// The same full refresh as the refresh button, behind the running check.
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
        /// Ends a session. It asks the worker to stop, resets the buttons and progress bar, and
        /// drops both the worker and the connection settings, so the next start chooses settings
        /// afresh.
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

            // Clearing this reference is what makes IsRunning return false.
            commService = null;
        }

        /// <summary>
        /// A session counts as running as soon as commService exists, whether or not the worker has
        /// replied yet.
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
        /// Maps the Win32 focus handle to a WinForms control. It returns null when nothing has
        /// focus or when the handle belongs to no WinForms control.
        /// </summary>
        private Control GetFocusedControl()
        {
            //检查屏幕上得哪个控件控制着键盘，就是具有焦点的那个控件。
            Control focusedControl = null;
            IntPtr focusedHandle = GetFocus();
            if (focusedHandle != IntPtr.Zero)
                // 返回焦点，转化一个控制对象
                focusedControl = Control.FromHandle(focusedHandle);
            return focusedControl;
        }

        /// <summary>
        /// Queued through AddCommonRequest, as GetMSV is, rather than AddUserRequest. The reply
        /// fills both raw-count boxes.
        /// </summary>
        private void GetFactoryRawAD()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.GET_FACTORYRAWAD;
            commService.AddCommonRequest(request);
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
        /// Measured values are requested through AddCommonRequest. The reply is decoded and scaled
        /// in the GET_MEASVALUE case.
        /// </summary>
        private void GetMSV()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.GET_MEASVALUE;
            commService.AddCommonRequest(request);
        }

        /// <summary>
        /// The refresh button re-reads the main settings only, not the factory panel.
        /// </summary>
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
        /// Sends the two unlock words held in MEC20DataModel. The reply, whatever its result,
        /// triggers a full refresh.
        /// </summary>
        private void SetDebugEnablePassword()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.SET_DEBUGENABLE_PASSWORD;
            IList<DataUnion> data = request.data;

            DataUnion du;
            du = new DataUnion() { USHORT16_0 = MEC20DataModel.DEBUGENABLE_PASSWORD1 };
            data.Add(du);
            du = new DataUnion() { USHORT16_0 = MEC20DataModel.DEBUGENABLE_PASSWORD2 };
            data.Add(du);

            commService.AddUserRequest(request);
        }

        /// <summary>
        /// Unlike the setters, most plain read handlers here skip the IsRunning check and use
        /// commService directly, which is null before a start.
        /// </summary>
        private void buttonGetSensorType_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetSensorType();
        }

        /// <summary>
        /// Queues the sensor-type read, which selects the matching combo entry.
        /// </summary>
        private void GetSensorType()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.GET_SENSORTYPE;
            commService.AddUserRequest(request);
        }


        private void buttonSetSensorType_Click(object sender, EventArgs e)
        {
            SetSensorType();
        }

        /// <summary>
        /// Sends the selected sensor type as one word. The reply triggers a read-back.
        /// </summary>
        private void SetSensorType()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.SET_SENSORTYPE;
            IList<DataUnion> data = request.data;
            DataUnion du;
            du = new DataUnion() { USHORT16_0 = (ushort)((int)comboBoxSensorType.SelectedValue) };
            data.Add(du);
            commService.AddUserRequest(request);
        }

        private void buttonGetOutputType_Click(object sender, EventArgs e)
        {
            GetOutputType();
        }

        /// <summary>
        /// Queues the output-type read. Its reply also decides which DAC boxes are enabled.
        /// </summary>
        private void GetOutputType()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.GET_OUTPUTTYPE;
            commService.AddUserRequest(request);
        }

        private void buttonSetOutputType_Click(object sender, EventArgs e)
        {
            SetOutputType();
        }

        /// <summary>
        /// Sends the selected output type as one word. The read-back that follows re-enables the
        /// matching DAC boxes.
        /// </summary>
        private void SetOutputType()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.SET_OUTPUTTYPE;
            IList<DataUnion> data = request.data;
            DataUnion du;
            du = new DataUnion() { USHORT16_0 = (ushort)((int)comboBoxOutputType.SelectedValue) };
            data.Add(du);
            commService.AddUserRequest(request);
        }


        private void buttonGetECUpperRange_Click(object sender, EventArgs e)
        {
            GetECUpperRange();
        }

        /// <summary>
        /// Queues the EC upper range read.
        /// </summary>
        private void GetECUpperRange()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.GET_ECUPPERRANGE;
            commService.AddUserRequest(request);
        }


        private void buttonGetMSUpperRange_Click(object sender, EventArgs e)
        {
            GetMSUpperRange();
        }

        /// <summary>
        /// Queues the moisture upper range read.
        /// </summary>
        private void GetMSUpperRange()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.GET_MSUPPERRANGE;
            commService.AddUserRequest(request);
        }


        private void buttonSetMSUpperRange_Click(object sender, EventArgs e)
        {
            SetMSUpperRange();
        }

        /// <summary>
        /// Sends the selected moisture upper range as one word. Its reply does not queue a
        /// read-back.
        /// </summary>
        private void SetMSUpperRange()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.SET_MSUPPERRANGE;
            IList<DataUnion> data = request.data;
            DataUnion du;
            du = new DataUnion() { USHORT16_0 = (ushort)((int)comboBoxMSUpperRange.SelectedValue) };
            data.Add(du);
            commService.AddUserRequest(request);
        }


        private void buttonSetECUpperRange_Click(object sender, EventArgs e)
        {
            SetECUpperRange();
        }

        /// <summary>
        /// Sends the selected EC upper range as one word, followed by a read-back when the reply
        /// arrives.
        /// </summary>
        private void SetECUpperRange()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.SET_ECUPPERRANGE;
            IList<DataUnion> data = request.data;
            DataUnion du;
            du = new DataUnion() { USHORT16_0 = (ushort)((int)comboBoxECUpperRange.SelectedValue) };
            data.Add(du);
            commService.AddUserRequest(request);
        }


        /// <summary>
        /// Queues five writes from the factory panel's current selections. Each setter checks the
        /// session on its own, so when stopped the not-started message appears once per setter,
        /// five times in all.
        /// </summary>
        private void buttonSetAll1_Click(object sender, EventArgs e)
        {
            SetSensorType();
            SetOutputType();
            SetECUpperRange();
            SetMSUpperRange();
            SetVwcEcCompensate();
        }

        private void UCMEC20_KeyDown(object sender, KeyEventArgs e)
        {
        }


        /// <summary>
        /// A user-driven change sends the new value to register MBR_DACCALIBIDX_VLOT and closes the
        /// gate. Changes made while the gate is closed, including those caused by filling the boxes
        /// from a reply, send nothing.
        /// </summary>
        private void nudVLOT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort dacVal = (ushort)this.nudVLOT.Value;
                SetDacCalib(MEC20DataModel.MBR_DACCALIBIDX_VLOT, dacVal);
                IsSpinProcessed = false;
            }
        }

        /// <summary>
        /// Same gated write as nudVLOT, for register MBR_DACCALIBIDX_VHIT.
        /// </summary>
        private void nudVHIT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort dacVal = (ushort)this.nudVHIT.Value;
                SetDacCalib(MEC20DataModel.MBR_DACCALIBIDX_VHIT, dacVal);
                IsSpinProcessed = false;
            }
        }

        /// <summary>
        /// Same gated write, for register MBR_DACCALIBIDX_VLOM.
        /// </summary>
        private void nudVLOM_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort dacVal = (ushort)this.nudVLOM.Value;
                SetDacCalib(MEC20DataModel.MBR_DACCALIBIDX_VLOM, dacVal);
                IsSpinProcessed = false;
            }
        }

        /// <summary>
        /// Same gated write, for register MBR_DACCALIBIDX_VHIM.
        /// </summary>
        private void nudVHIM_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort dacVal = (ushort)this.nudVHIM.Value;
                SetDacCalib(MEC20DataModel.MBR_DACCALIBIDX_VHIM, dacVal);
                IsSpinProcessed = false;
            }
        }

        /// <summary>
        /// Same gated write for the current group, register MBR_DACCALIBIDX_ILOT.
        /// </summary>
        private void nudILOT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort dacVal = (ushort)this.nudILOT.Value;
                SetDacCalib(MEC20DataModel.MBR_DACCALIBIDX_ILOT, dacVal);
                IsSpinProcessed = false;
            }
        }

        /// <summary>
        /// Same gated write, for register MBR_DACCALIBIDX_IHIT.
        /// </summary>
        private void nudIHIT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort dacVal = (ushort)this.nudIHIT.Value;
                SetDacCalib(MEC20DataModel.MBR_DACCALIBIDX_IHIT, dacVal);
                IsSpinProcessed = false;
            }
        }

        /// <summary>
        /// Same gated write, for register MBR_DACCALIBIDX_ILOM.
        /// </summary>
        private void nudILOM_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort dacVal = (ushort)this.nudILOM.Value;
                SetDacCalib(MEC20DataModel.MBR_DACCALIBIDX_ILOM, dacVal);
                IsSpinProcessed = false;
            }
        }

        /// <summary>
        /// Same gated write, for register MBR_DACCALIBIDX_IHIM.
        /// </summary>
        private void nudIHIM_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort dacVal = (ushort)this.nudIHIM.Value;
                SetDacCalib(MEC20DataModel.MBR_DACCALIBIDX_IHIM, dacVal);
                IsSpinProcessed = false;
            }
        }


        /// <summary>
        /// Writes one word at the register index given as startReference, so each box updates only
        /// its own register. The value never exceeds 4095, the boxes' maximum, so the ushort cast
        /// in the callers keeps it intact.
        /// </summary>
        private void SetDacCalib(ushort dacCalibRegister, ushort value)
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.SET_DACCALIB;
            request.startReference = dacCalibRegister;
            IList<DataUnion> data = request.data;
            DataUnion du;
            du = new DataUnion() { USHORT16_0 = value };
            data.Add(du);
            commService.AddUserRequest(request);
        }


        /// <summary>
        /// Wired to button1's Click. It queues the eight-word DAC read.
        /// </summary>
        private void buttonGetDacCalib(object sender, EventArgs e)
        {
            GetDacCalib();
        }

        /// <summary>
        /// Queues the DAC read. Its reply refills all eight boxes with the gate held closed.
        /// </summary>
        private void GetDacCalib()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.GET_DACCALIB;
            commService.AddUserRequest(request);
        }

        /// <summary>
        /// Each mode button sends its MEC20DataModel constant through SetDacMode.
        /// </summary>
        private void buttonDacModeMax_Click(object sender, EventArgs e)
        {
            SetDacMode(MEC20DataModel.CONST_DACMODE_MAX);
        }

        private void buttonDacModeMin_Click(object sender, EventArgs e)
        {
            SetDacMode(MEC20DataModel.CONST_DACMODE_MIN);
        }

        private void buttonDacModeNormal_Click(object sender, EventArgs e)
        {
            SetDacMode(MEC20DataModel.CONST_DACMODE_NORMAL);
        }



        /// <summary>
        /// One-word mode write. The reply re-reads the mode so the three buttons are recoloured.
        /// </summary>
        private void SetDacMode(ushort dacMode)
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.SET_DACMODE;
            IList<DataUnion> data = request.data;
            DataUnion du;
            du = new DataUnion() { USHORT16_0 = dacMode };
            data.Add(du);
            commService.AddUserRequest(request);
        }

        /// <summary>
        /// Queues the DAC mode read, which colours the mode buttons.
        /// </summary>
        private void GetDacMode()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.GET_DACMODE;
            commService.AddUserRequest(request);
        }

        private void checkBoxLockTableData_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Sends the fixed value 0xffff on channel 0 instead of a typed value. buttonSetEC0_Click,
        /// by contrast, sends the number typed in textBoxECCalib0.
        /// </summary>
        private void buttonSetECCalib0_Click(object sender, EventArgs e)
        {
            SetECCalib(0, 0xffff);
        }

        /// <summary>
        /// Same fixed-value write on channel 1, which the GET_ECCALIB reply shows in
        /// textBoxECCalib3.
        /// </summary>
        private void buttonSetECCalib3_Click(object sender, EventArgs e)
        {
            SetECCalib(1, 0xffff);
        }

        /// <summary>
        /// Typed calibration for channel 0. Non-numeric input or a value outside 0 to 65535 stops
        /// with a message before the session check.
        /// </summary>
        private void buttonSetEC0_Click(object sender, EventArgs e)
        {
            ushort value = 0;
            try
            {
                value = ushort.Parse(textBoxECCalib0.Text.Trim());
            }
            catch (Exception exp)
            {
                MessageBox.Show("标定值输入错误");
                return;
            }
            SetECCalib(0, value);
        }

        /// <summary>
        /// Typed calibration for channel 1, with the same parsing rules.
        /// </summary>
        private void buttonSetEC3_Click(object sender, EventArgs e)
        {
            ushort value = 0;
            try
            {
                value = ushort.Parse(textBoxECCalib3.Text.Trim());
            }
            catch (Exception exp)
            {
                MessageBox.Show("标定值输入错误");
                return;
            }
            SetECCalib(1, value);
        }

        /// <summary>
        /// ecIdx goes into request.channel, not into the data. The data is the single value word.
        /// </summary>
        private void SetECCalib(short ecIdx, ushort value)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.SET_ECCALIB;
            request.channel = ecIdx;
            IList<DataUnion> data = request.data;
            DataUnion du;
            du = new DataUnion() { USHORT16_0 = value };
            data.Add(du);
            commService.AddUserRequest(request);
        }

        private void buttonGetECCalib_Click(object sender, EventArgs e)
        {
            GetECCalib();
        }

        /// <summary>
        /// The reply fills both EC calibration boxes at once.
        /// </summary>
        private void GetECCalib()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.GET_ECCALIB;
            commService.AddUserRequest(request);
        }

        private void buttonGetCalibAir_Click(object sender, EventArgs e)
        {
            GetCalibAir();
        }

        /// <summary>
        /// Queues the air count read. Its reply highlights out-of-range values.
        /// </summary>
        private void GetCalibAir()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.GET_ENGCALIBAIR;
            commService.AddUserRequest(request);
        }

        private void buttonSetCalibAir_Click(object sender, EventArgs e)
        {
            SetCalibAir();
        }

        /// <summary>
        /// Air write carrying the fixed word 0xffff, whereas SetAir sends the typed count. Both
        /// share SET_ENGCALIBAIR and its re-read.
        /// </summary>
        private void SetCalibAir()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.SET_ENGCALIBAIR;
            IList<DataUnion> data = request.data;
            DataUnion du;
            du = new DataUnion() { USHORT16_0 = 0xffff };
            data.Add(du);
            commService.AddUserRequest(request);
        }

        private void buttonSetAir_Click(object sender, EventArgs e)
        {
            SetAir();
        }

        /// <summary>
        /// Checks the session first, then parses the typed air count as 0 to 65535 before queuing
        /// it.
        /// </summary>
        private void SetAir()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            ushort calib = 0;
            try
            {
                calib = ushort.Parse(textBoxCalibAir.Text.Trim());
            }
            catch (Exception exp)
            {
                MessageBox.Show("标定值输入错误");
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.SET_ENGCALIBAIR;
            IList<DataUnion> data = request.data;
            DataUnion du;
            du = new DataUnion() { USHORT16_0 = calib };
            data.Add(du);
            commService.AddUserRequest(request);
        }

        private void buttonSetWater_Click(object sender, EventArgs e)
        {
            SetWater();
        }

        /// <summary>
        /// Water counterpart of SetAir: session check, parse of the typed count, then a one-word
        /// SET_ENGCALIBWATER.
        /// </summary>
        private void SetWater()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            ushort calib = 0;
            try
            {
                calib = ushort.Parse(textBoxCalibWater.Text.Trim());
            }
            catch (Exception exp)
            {
                MessageBox.Show("标定值输入错误");
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.SET_ENGCALIBWATER;
            IList<DataUnion> data = request.data;
            DataUnion du;
            du = new DataUnion() { USHORT16_0 = calib };
            data.Add(du);
            commService.AddUserRequest(request);
        }

        private void buttonGetCalibWater_Click(object sender, EventArgs e)
        {
            GetCalibWater();
        }

        /// <summary>
        /// Queues the water count read. Its reply applies the water range highlight.
        /// </summary>
        private void GetCalibWater()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.GET_ENGCALIBWATER;
            commService.AddUserRequest(request);
        }

        private void buttonSetCalibWater_Click(object sender, EventArgs e)
        {
            SetCalibWater();
        }

        /// <summary>
        /// Water write carrying the fixed word 0xffff instead of a typed count.
        /// </summary>
        private void SetCalibWater()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.SET_ENGCALIBWATER;
            IList<DataUnion> data = request.data;
            DataUnion du;
            du = new DataUnion() { USHORT16_0 = 0xffff };
            data.Add(du);
            commService.AddUserRequest(request);
        }

        private void buttonGetAQParamType_Click(object sender, EventArgs e)
        {
            GetAQParamType();
        }

        /// <summary>
        /// Queues the read of both output-parameter selectors.
        /// </summary>
        private void GetAQParamType()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.GET_AQPARAMTYPE;
            commService.AddUserRequest(request);
        }

        private void buttonGetSoilType_Click(object sender, EventArgs e)
        {
            GetSoilType();
        }

        /// <summary>
        /// Queues the six-word soil-settings read.
        /// </summary>
        private void GetSoilType()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.GET_SOILTYPE;
            commService.AddUserRequest(request);
        }

        private void buttonSetAQParamType_Click(object sender, EventArgs e)
        {
            SetAQParamType();
        }

        /// <summary>
        /// Two words, one per output-parameter combo, in the order GET_AQPARAMTYPE returns them.
        /// </summary>
        private void SetAQParamType()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.SET_AQPARAMTYPE;
            IList<DataUnion> data = request.data;
            DataUnion du;
            du = new DataUnion() { USHORT16_0 = (ushort)((int)comboBoxAQParam0.SelectedValue) };
            data.Add(du);
            du = new DataUnion() { USHORT16_0 = (ushort)((int)comboBoxAQParam1.SelectedValue) };
            data.Add(du);
            commService.AddUserRequest(request);
        }

        private void buttonSetSoilType_Click(object sender, EventArgs e)
        {
            SetSoilType();
        }

        /// <summary>
        /// Validates three coefficients and converts them to the integer scale the device stores.
        /// Any failure shows a message and sends nothing.
        /// </summary>
        private void SetSoilType()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            float ecTComp;
            try
            {
                ecTComp = (float)float.Parse(this.textBoxECTempCoff.Text.Trim());
                // The EC temperature coefficient is allowed from 0 to 10 and stored in tenths, so
                // 2.5 becomes 25.
                if (ecTComp < 0.0 || ecTComp > 10.0)
                {
                    MessageBox.Show(ResourcesMEC20.ResourceManager.GetString("VALIDATE_ECTCOMP_COFF_RANGE"));
                    return;
                }
                ecTComp *= 10.0f;
            }
            catch (Exception exp)
            {
                MessageBox.Show(ResourcesMEC20.ResourceManager.GetString("VALIDATE_ECTCOMP_COFF"));
                return;
            }
            float ese;
            try
            {
                ese = (float)float.Parse(this.textBoxSaltCoff.Text.Trim());
                // The salt coefficient is allowed from 0 to 1 and stored in hundredths, so 0.5
                // becomes 50.
                if (ese < 0.0 || ese > 1.0)
                {
                    MessageBox.Show(ResourcesMEC20.ResourceManager.GetString("VALIDATE_SALINITY_COFF_RANGE"));
                    return;
                }
                ese *= 100.0f;
            }
            catch (Exception exp)
            {
                MessageBox.Show(ResourcesMEC20.ResourceManager.GetString("VALIDATE_SALINITY_COFF"));
                return;
            }
            float tdse;
            try
            {
                tdse = (float)float.Parse(this.textBoxTdsCoff.Text.Trim());
                // The TDS coefficient uses the same 0 to 1 range and hundredths scale as salt.
                if (tdse < 0.0 || tdse > 1.0)
                {
                    MessageBox.Show(ResourcesMEC20.ResourceManager.GetString("VALIDATE_TDS_COFF_RANGE"));
                    return;
                }
                tdse *= 100.0f;
            }
            catch (Exception exp)
            {
                MessageBox.Show(ResourcesMEC20.ResourceManager.GetString("VALIDATE_TDS_COFF"));
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.SET_SOILTYPE;
            IList<DataUnion> data = request.data;
            DataUnion du;
            // Word order matches the GET_SOILTYPE reply: soil type, temperature unit, EC
            // coefficient, salt coefficient, TDS coefficient and EC method.
            du = new DataUnion() { USHORT16_0 = (ushort)((int)comboBoxSoilType.SelectedValue) };
            data.Add(du);
            du = new DataUnion() { USHORT16_0 = (ushort)((int)comboBoxTempUnit.SelectedValue) };
            data.Add(du);
            // The float-to-ushort casts drop any fraction left after scaling, so 2.57 * 10 = 25.7
            // is sent as 25 and reads back as 2.5.
            du = new DataUnion() { USHORT16_0 = (ushort)ecTComp };
            data.Add(du);
            du = new DataUnion() { USHORT16_0 = (ushort)ese };
            data.Add(du);
            du = new DataUnion() { USHORT16_0 = (ushort)tdse };
            data.Add(du);
            du = new DataUnion() { USHORT16_0 = (ushort)((int)comboBoxECMeasMethod.SelectedValue) };
            data.Add(du);
            commService.AddUserRequest(request);
        }

        private void buttonGetTempCalib_Click(object sender, EventArgs e)
        {
            GetTempCalib();
        }

        /// <summary>
        /// Queues the temperature calibration read, shown with two decimals.
        /// </summary>
        private void GetTempCalib()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.GET_TEMPCALIB;
            commService.AddUserRequest(request);
        }

        private void buttonSetTempCalib_Click(object sender, EventArgs e)
        {
            SetTempCalib();
        }

        /// <summary>
        /// Stores the offset in hundredths, so 1.25 becomes 125 and is sent as one word. The reply
        /// reports the result and reads the value back.
        /// </summary>
        private void SetTempCalib()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            float tempCalibed;
            try
            {
                tempCalibed = float.Parse(textBoxTempCalib.Text.Trim());
                tempCalibed *= 100;
            }
            catch (Exception exp)
            {
                MessageBox.Show("温度校准输入错误");
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.SET_TEMPCALIB;
            IList<DataUnion> data = request.data;
            DataUnion du;
            // The cast drops the fraction left after scaling, so 1.237 is sent as 123 and reads
            // back as 1.23.
            du = new DataUnion() { USHORT16_0 = (ushort)(tempCalibed) };
            data.Add(du);
            commService.AddUserRequest(request);
        }

        /// <summary>
        /// Cycles uS/cm to dS/m to mS/cm and back to uS/cm. The new unit appears with the next
        /// measured-value reply, not at once.
        /// </summary>
        private void labelECUnit_Click(object sender, EventArgs e)
        {
            if (this.ecUnit == MEC20DataModel.ECUNIT_US_CM)
            {
                this.ecUnit = MEC20DataModel.ECUNIT_DS_M;
            }
            else if (this.ecUnit == MEC20DataModel.ECUNIT_DS_M)
            {
                this.ecUnit = MEC20DataModel.ECUNIT_MS_CM;
            }
            else
            {
                this.ecUnit = MEC20DataModel.ECUNIT_US_CM;
            }
        }

        /// <summary>
        /// Cycles mg/L to ppm to ppt and back to mg/L. As with EC, the change shows at the next
        /// measured-value reply.
        /// </summary>
        private void labelSaltUnit_Click(object sender, EventArgs e)
        {
            if (this.saltUnit == MEC20DataModel.SALTUNIT_MG_L)
            {
                this.saltUnit = MEC20DataModel.SALTUNIT_PPM;
            }
            else if (this.saltUnit == MEC20DataModel.SALTUNIT_PPM)
            {
                this.saltUnit = MEC20DataModel.SALTUNIT_PPT;
            }
            else
            {
                this.saltUnit = MEC20DataModel.SALTUNIT_MG_L;
            }
        }

        /// <summary>
        /// Cycles the TDS unit through the TDSUNIT constants in the same three-step pattern.
        /// </summary>
        private void labelTDSUnit_Click(object sender, EventArgs e)
        {
            if (this.tdsUnit == MEC20DataModel.TDSUNIT_MG_L)
            {
                this.tdsUnit = MEC20DataModel.TDSUNIT_PPM;
            }
            else if (this.tdsUnit == MEC20DataModel.TDSUNIT_PPM)
            {
                this.tdsUnit = MEC20DataModel.TDSUNIT_PPT;
            }
            else
            {
                this.tdsUnit = MEC20DataModel.TDSUNIT_MG_L;
            }
        }

        /// <summary>
        /// Queues the bounds read and the coefficient read as two separate requests with separate
        /// replies.
        /// </summary>
        private void buttonGetVWCUDF_Click(object sender, EventArgs e)
        {
            GetEpsilonCalibSeg();
            GetEpsilonCalibSegCoff();
        }

        /// <summary>
        /// Five-word bounds read. With checkBoxKeepCoffs set, its reply leaves the boxes alone.
        /// </summary>
        private void GetEpsilonCalibSeg()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.GET_EPCALIBSEG;
            commService.AddUserRequest(request);
        }

        /// <summary>
        /// 32-word coefficient read, decoded two words per float.
        /// </summary>
        private void GetEpsilonCalibSegCoff()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.GET_EPCALIBSEGCOFF;
            commService.AddUserRequest(request);
        }

        /// <summary>
        /// Runs both writes independently. If the bounds fail validation the coefficient write is
        /// still attempted, and each reply re-reads both tables.
        /// </summary>
        private void buttonSetVWCUDF_Click(object sender, EventArgs e)
        {
            SetEpsilonCalibSeg();
            SetEpsilonCalibSegCoff();
        }

        /// <summary>
        /// Validates five bounds before queuing anything. Each must lie within 0 to 81.88 and be
        /// strictly greater than the one before, so equal neighbours are refused. A failure is
        /// thrown as an exception whose message is shown.
        /// </summary>
        private void SetEpsilonCalibSeg()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            try
            {
                CommRequest request = new CommRequest();
                request.command = (int)ENUM_COMMAND_MEC20.SET_EPCALIBSEG;
                IList<DataUnion> data = request.data;
                // Starting at -1 lets the first bound be 0 while still requiring every later bound
                // to rise.
                float prev = -1f;

                // data validating
                for (int i = 0; i < arrayEpCalibSeg.Length; i++)
                {
                    // A non-numeric entry throws a parse exception, whose message is shown by the
                    // same catch.
                    float cur = float.Parse(arrayEpCalibSeg[i].Text.Trim());
                    if (cur < 0.0f)
                    {
                        throw new Exception(ResourcesMEC20.ResourceManager.GetString("VALIDATE_SEGMENT_GT_0Pt88"));
                    }
                    if (cur > 81.88)
                    {
                        throw new Exception(ResourcesMEC20.ResourceManager.GetString("VALIDATE_SEGMENT_LT_81Pt88"));
                    }
                    if (cur > prev)
                    {
                        prev = cur;
                    }
                    else
                    {
                        throw new Exception(ResourcesMEC20.ResourceManager.GetString("VALIDATE_SEGMENT_DISORDER"));
                    }
                    // Hundredths, truncated: 1.5 becomes 150 and 20.25 becomes 2025, the scale the
                    // GET_EPCALIBSEG case divides back out.
                    ushort temp = (ushort)(cur * 100.0);

                    DataUnion du;
                    du = new DataUnion() { USHORT16_0 = temp };
                    data.Add(du);
                }

                // Queued only after all five bounds have passed.
                commService.AddUserRequest(request);
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
            }
        }

        /// <summary>
        /// Converts the 4x4 coefficient table to 32 words. Each float's four bytes are split into
        /// two words, bytes 0-1 first and bytes 2-3 second, matching how the GET_EPCALIBSEGCOFF
        /// case reassembles them. Rows run from segment 0-1 to 3-4, and within a row from
        /// coefficient 0 to 3.
        /// </summary>
        private void SetEpsilonCalibSegCoff()
        {
            try
            {
                CommRequest request = new CommRequest();
                request.command = (int)ENUM_COMMAND_MEC20.SET_EPCALIBSEGCOFF;
                IList<DataUnion> data = request.data;
                for (int i = 0; i < 4; i++)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        // A box that does not parse aborts the whole write with the parse
                        // exception's message, and nothing is queued.
                        float coff = float.Parse(arrayEpCalibSegCoff[i][j].Text.Trim());
                        DataUnion du;
                        du = new DataUnion() { Float0 = coff };
                        // Float0 is set and its four bytes are read back through the byte members.
                        byte b0 = du.UBYTE8_0;
                        byte b1 = du.UBYTE8_1;
                        byte b2 = du.UBYTE8_2;
                        byte b3 = du.UBYTE8_3;
                        // Bytes 0 and 1 go in the first word and bytes 2 and 3 in the second, so
                        // coefficient k of row r lands at words (r * 4 + k) * 2 and that plus 1.
                        DataUnion du0 = new DataUnion() { UBYTE8_0 = b0, UBYTE8_1 = b1 };
                        DataUnion du1 = new DataUnion() { UBYTE8_0 = b2, UBYTE8_1 = b3 };
                        data.Add(du0);
                        data.Add(du1);
                    }
                }

                // Queued only once all 16 coefficients have parsed.
                commService.AddUserRequest(request);
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
            }
        }

        private void comboBoxSoilType_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Reads both the air and water calibration counts as two requests.
        /// </summary>
        private void buttonGetVWCCalib_Click(object sender, EventArgs e)
        {
            GetCalibAir();
            GetCalibWater();
        }

        /// <summary>
        /// Queues the compensation read, which selects the matching combo entry.
        /// </summary>
        private void buttonGetVwcEcCompensate_Click(object sender, EventArgs e)
        {
            GetVwcEcCompensate();
        }

        private void buttonSetVwcEcCompensate_Click(object sender, EventArgs e)
        {
            SetVwcEcCompensate();
        }

        /// <summary>
        /// Sends the selected compensation setting as one word. Its reply reads the setting back.
        /// </summary>
        private void SetVwcEcCompensate()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.SET_VWCECCOMPENSATE;
            IList<DataUnion> data = request.data;
            DataUnion du;
            du = new DataUnion() { USHORT16_0 = (ushort)((int)comboBoxVwcEcCompensate.SelectedValue) };
            data.Add(du);
            commService.AddUserRequest(request);
        }

        /// <summary>
        /// Queues the one-word compensation read.
        /// </summary>
        private void GetVwcEcCompensate()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.GET_VWCECCOMPENSATE;
            commService.AddUserRequest(request);
        }

        private void buttonGetTempSensorSel_Click(object sender, EventArgs e)
        {
            GetTempSensorSel();
        }

        /// <summary>
        /// Queues the one-word temperature sensor selection read.
        /// </summary>
        private void GetTempSensorSel()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.GET_TEMPSENSORSEL;
            commService.AddUserRequest(request);
        }

        /// <summary>
        /// Sends the selected temperature sensor as one word, after the session check. The reply
        /// triggers a read-back.
        /// </summary>
        private void SetTempSensorSel()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.SET_TEMPSENSORSEL;
            IList<DataUnion> data = request.data;
            DataUnion du;
            du = new DataUnion() { USHORT16_0 = (ushort)((int)comboBoxTempSensorSel.SelectedValue) };
            data.Add(du);
            commService.AddUserRequest(request);
        }

        private void buttonSetTempSensorSel_Click(object sender, EventArgs e)
        {
            SetTempSensorSel();
        }
    }
}
