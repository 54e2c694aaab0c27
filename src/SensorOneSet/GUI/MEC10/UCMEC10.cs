/*
 * Runs a setup panel for one sensor through a background communication worker. Buttons and spin
 * boxes build CommRequest objects, each holding a command code and a list of 16-bit DataUnion
 * registers, and queue them on commService. The worker runs DoWork on its own thread and raises
 * MessageSend for each reply. _subthread_MessageSend passes that reply to the UI thread, where
 * Message switches on the command and fills controls; after a write it usually queues a fresh
 * read, so the panel shows what the device stored. UCMEC10_Load must run before any reply arrives,
 * because it binds the combo boxes and builds the control arrays that Message indexes. Every
 * request depends on commService, which is set by a start and cleared by Stop.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Threading;

using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties;

namespace Com.DrasaRen.SensorOneSet.GUI.MEC10
{
    public partial class UCMEC10 : UserControl, ICommController
    {        
        /// <summary>
        /// Spin boxes for the first DAC calibration block, in the register order of the
        /// GET_DACCALIB reply. Reply entry n is written into array entry n, so reordering the list
        /// built in UCMEC10_Load moves values between boxes.
        /// </summary>
        NumericUpDown[] arrayNudDacCalib;
        /// <summary>
        /// Second DAC calibration block. It is filled the same way, index for index, from the
        /// GET_DACCALIB2 reply.
        /// </summary>
        NumericUpDown[] arrayNudDacCalib2;

        /// <summary>
        /// Four rows of four boxes, one row per curve segment. Each box holds one float that
        /// travels as two registers: GET_EPCALIBSEGCOFF fills the boxes and SetEpsilonCalibSegCoff
        /// reads them row by row.
        /// </summary>
        TextBox[][] arrayEpCalibSegCoff;
        /// <summary>
        /// Five segment boundary boxes. Their values must rise strictly and are sent and received
        /// as hundredths.
        /// </summary>
        TextBox[] arrayEpCalibSeg;
        
        /// <summary>
        /// Assigning through this property also rewrites the summary text by calling setCommParams.
        /// Assigning the public field directly, as buttonStartComm_Click does with preselected
        /// parameters, skips that refresh.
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
        /// Read by setCommParams to build the summary. Stop sets it back to null, so every start
        /// must obtain parameters again.
        /// </summary>
        public DeviceCommParams deviceCommParams = null;        
        /// <summary>
        /// Set only between a successful start and Stop. IsRunning tests nothing but this
        /// reference, and every Get and Set helper calls through it.
        /// </summary>
        private CommSrviceMEC10 commService = null;

        /// <summary>
        /// Display units for EC, salinity and TDS. The unit label click handlers cycle these values
        /// and the GET_MEASVALUE branch reads them on each reply, so a new unit appears only with
        /// the next measurement.
        /// </summary>
        int ecUnit = MEC10DataModel.ECUNIT_US_CM;
        int saltUnit = MEC10DataModel.SALTUNIT_MG_L;
        int tdsUnit = MEC10DataModel.TDSUNIT_MG_L;
        
        /// <summary>
        /// Signature used to hand Message to Control.Invoke together with the reply arguments.
        /// </summary>
        public delegate void MessageHandler(MessageEventArgs e);
        /// <summary>
        /// Win32 GetFocus returns the handle of the window that has keyboard focus in the calling
        /// thread's message queue, or zero when there is none; GetFocusedControl wraps it.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("User32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        static extern IntPtr GetFocus();
        /// <summary>
        /// Gate for the DAC spin boxes. A ValueChanged handler sends a write only while this is
        /// true and then clears it, so further spinning sends nothing until a DAC calibration read
        /// succeeds or SET_DACCALIB reports success, which set it true again.
        /// </summary>
        bool IsSpinProcessed = true;


        public UCMEC10()
        {
            InitializeComponent();
            // Registers this control with the shared CommPortManager, the same manager whose
            // StopAllCommController runs before each start.
            CommPortManager.GetInstance().AddCloseableWindow(this);
        }

        /// <summary>
        /// Starts a session. It stops every other controller, picks the connection parameters,
        /// starts a worker thread running commService.DoWork, and queues the initial reads. The
        /// buttons and the progress bar are switched only once all of this has been done.
        /// </summary>
        private void buttonStartComm_Click(object sender, EventArgs e)
        {
            //Stop all
            CommPortManager.GetInstance().StopAllCommController();

            //Get device params            
            deviceCommParams = GlobalData.SelectedDeviceCommParams;
            // Preselected parameters are used once. Clearing the global means the next start falls
            // back to the dialog unless something sets it again.
            GlobalData.SelectedDeviceCommParams = null;
            // With no preselection the dialog supplies the parameters. Cancelling returns before a
            // service or thread exists, so the buttons keep their old state.
            if (deviceCommParams == null)
            {
                FormDeviceCommParams comParamsForm = new FormDeviceCommParams();
                if (DialogResult.OK == comParamsForm.ShowDialog())
                {
                    deviceCommParams = comParamsForm.deviceCommParams;
                    setCommParams();
                }
                else
                {
                    return;
                }
            }
           
            IsSpinProcessed = true;
            // A new service is created on every start. Its MessageSend event is raised from the
            // worker thread, which is why the handler passes each reply to the UI thread instead
            // of touching controls itself.
            commService = new CommSrviceMEC10(deviceCommParams);
            commService.MessageSend += 
                new CommSrviceMEC10.MessageEventHandler(_subthread_MessageSend);

            Thread tSubThread = new Thread(new ThreadStart(commService.DoWork));
            // A LANGUAGE_IDX of 0 gives the worker the zh-CN UI culture and any other value gives
            // en-US. Resource lookups made on that thread therefore follow the application's
            // language choice.
            int n=Settings.Default.LANGUAGE_IDX;
            if(n==0)
            {
                tSubThread.CurrentUICulture = new System.Globalization.CultureInfo("zh-CN");
            }
            else
            {
                tSubThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
            }

            tSubThread.Name = "CommServiceMEC10";
            tSubThread.Start();

            while (!tSubThread.IsAlive) ;

            // The first reads go out right away, so identity, bus settings, a measurement and the
            // soil and curve data fill in without a button press.
            RefreshDeviceParams();

            buttonStartComm.Enabled = false;    
            buttonStopComm.Enabled = true;

            // A marquee bar marks a session as running; Stop switches it back to Blocks.
            progressBar.Style = ProgressBarStyle.Marquee;
        }

        /// <summary>
        /// Queues seven reads in a fixed order. Each reply is handled on its own in Message, so the
        /// controls fill in as replies arrive rather than all at once.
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

        private void buttonStopComm_Click(object sender, EventArgs e)
        {
            // Shares Stop with any outside caller, so the button and a forced stop leave the
            // control in the same state.
            this.Stop();        
        }

        private void UCMEC10_Load(object sender, EventArgs e)
        {

            // Each combo box is bound to a MEC10DataModel list, with Name shown and Value used as
            // SelectedValue. Message later sets SelectedValue straight from register values, so
            // the list values have to equal the device codes.
            comboBoxUsartProtocol.DataSource = MEC10DataModel.commProtocol;
            comboBoxUsartProtocol.DisplayMember = "Name";
            comboBoxUsartProtocol.ValueMember = "Value";

            comboBoxUsartBaudrate.DataSource = MEC10DataModel.commBaudrate;
            comboBoxUsartBaudrate.DisplayMember = "Name";
            comboBoxUsartBaudrate.ValueMember = "Value";

            comboBoxUsartDataBits.DataSource = MEC10DataModel.commDatabits;
            comboBoxUsartDataBits.DisplayMember = "Name";
            comboBoxUsartDataBits.ValueMember = "Value";
            // Index -1 leaves the box blank until a device read selects a value. Baud rate and
            // protocol above are not cleared, so they show their first list entry until GET_USART
            // arrives.
            comboBoxUsartDataBits.SelectedIndex = -1;

            comboBoxUsartParity.DataSource = MEC10DataModel.commParity;
            comboBoxUsartParity.DisplayMember = "Name";
            comboBoxUsartParity.ValueMember = "Value";
            comboBoxUsartParity.SelectedIndex = -1;

            comboBoxUsartStopBits.DataSource = MEC10DataModel.commStopbits;
            comboBoxUsartStopBits.DisplayMember = "Name";
            comboBoxUsartStopBits.ValueMember = "Value";
            comboBoxUsartStopBits.SelectedIndex = -1;

            comboBoxSensorType.DataSource = MEC10DataModel.sensorType;
            comboBoxSensorType.DisplayMember = "Name";
            comboBoxSensorType.ValueMember = "Value";
            comboBoxSensorType.SelectedIndex = -1;

            comboBoxOutputType.DataSource = MEC10DataModel.outputType;
            comboBoxOutputType.DisplayMember = "Name";
            comboBoxOutputType.ValueMember = "Value";
            comboBoxOutputType.SelectedIndex = -1;

            comboBoxECUpperRange.DataSource = MEC10DataModel.ecUpperRange;
            comboBoxECUpperRange.DisplayMember = "Name";
            comboBoxECUpperRange.ValueMember = "Value";
            comboBoxECUpperRange.SelectedIndex = -1;

            comboBoxMSUpperRange.DataSource = MEC10DataModel.msUpperRange;
            comboBoxMSUpperRange.DisplayMember = "Name";
            comboBoxMSUpperRange.ValueMember = "Value";
            comboBoxMSUpperRange.SelectedIndex = -1;

            comboBoxVwcEcCompensate.DataSource = MEC10DataModel.ecVwcEcCompensate;
            comboBoxVwcEcCompensate.DisplayMember = "Name";
            comboBoxVwcEcCompensate.ValueMember = "Value";
            comboBoxVwcEcCompensate.SelectedIndex = -1;

            comboBoxTempSensorSel.DataSource = MEC10DataModel.tempSensorSel;
            comboBoxTempSensorSel.DisplayMember = "Name";
            comboBoxTempSensorSel.ValueMember = "Value";
            comboBoxTempSensorSel.SelectedIndex = -1;

            comboBoxAQParam0.DataSource = MEC10DataModel.aqParam0;
            comboBoxAQParam0.DisplayMember = "Name";
            comboBoxAQParam0.ValueMember = "Value";
            comboBoxAQParam0.SelectedIndex = -1;

            comboBoxAQParam1.DataSource = MEC10DataModel.aqParam1;
            comboBoxAQParam1.DisplayMember = "Name";
            comboBoxAQParam1.ValueMember = "Value";
            comboBoxAQParam1.SelectedIndex = -1;

            comboBoxAQParam2.DataSource = MEC10DataModel.aqParam2;
            comboBoxAQParam2.DisplayMember = "Name";
            comboBoxAQParam2.ValueMember = "Value";
            comboBoxAQParam2.SelectedIndex = -1;

            comboBoxSoilType.DataSource = MEC10DataModel.soilType;
            comboBoxSoilType.DisplayMember = "Name";
            comboBoxSoilType.ValueMember = "Value";
            // Soil type alone starts on its first entry instead of blank, so SetSoilType has a
            // value even before any read.
            comboBoxSoilType.SelectedIndex = 0;

            comboBoxTempUnit.DataSource = MEC10DataModel.tempUnit;
            comboBoxTempUnit.DisplayMember = "Name";
            comboBoxTempUnit.ValueMember = "Value";
            comboBoxTempUnit.SelectedIndex = -1;

            comboBoxECMeasMethod.DataSource = MEC10DataModel.ecMeasMethod;
            comboBoxECMeasMethod.DisplayMember = "Name";
            comboBoxECMeasMethod.ValueMember = "Value";
            comboBoxECMeasMethod.SelectedIndex = -1;

            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            progressBar.Style = ProgressBarStyle.Blocks;

            // ControlMoveResize is attached to both group boxes. The factory box is made visible
            // here and hidden again in the Display region below, while the curve box stays
            // visible.
            ControlMoveResize cs = new ControlMoveResize(groupBoxFactoryConfig, this);
            groupBoxFactoryConfig.Visible = true;
            ControlMoveResize cs2 = new ControlMoveResize(groupBoxVWCUDF, this);
            groupBoxVWCUDF.Visible = true;


            #region Display

            groupBoxFactoryConfig.Visible = false;

            // The identity fields are disabled and the fill and set buttons are hidden here, so
            // the identity section shows the values read from the device.
            textBoxDeviceManuDate.Enabled = false;
            textBoxDeviceManuTime.Enabled = false;
            textBoxDeviceSerNo.Enabled = false;

            buttonFillModInfo.Visible = false;
            buttonSetModInfo.Visible = false;

            // Order matters: index n receives register n of the GET_DACCALIB reply, and the
            // Maximum and Increment loops in the GET_DEVICE_NAMEVERSION branch walk this same
            // list.
            arrayNudDacCalib = new NumericUpDown[]
            { 
              nudVLOT
            ,  nudVHIT
            ,  nudVLOM
            ,  nudVHIM
            ,  nudILOT
            ,  nudIHIT
            ,  nudILOM
            ,  nudIHIM
            };

            arrayNudDacCalib2 = new NumericUpDown[]
            {  nudVLOC
            ,  nudVHIC
            ,  nudILOC
            ,  nudIHIC
            };

            // Every DAC spin box starts disabled. The GET_OUTPUTTYPE branch later enables the
            // voltage set or the current set to match the device's output type.
            for (int iDac = 0; iDac < arrayNudDacCalib.Length;iDac++ )
            { 
                NumericUpDown nud = arrayNudDacCalib[iDac];
                nud.Enabled = false;
            }
            for (int iDac2 = 0; iDac2 < arrayNudDacCalib2.Length; iDac2++)
            {
                NumericUpDown nud = arrayNudDacCalib2[iDac2];
                nud.Enabled = false;
            }


            // Boundary boxes in register order: reply register i is shown in entry i, and
            // SetEpsilonCalibSeg sends entry i as register i.
            arrayEpCalibSeg = new TextBox[]
            {
                  textBoxEpsilonCalibSeg0
                , textBoxEpsilonCalibSeg1
                , textBoxEpsilonCalibSeg2
                , textBoxEpsilonCalibSeg3
                , textBoxEpsilonCalibSeg4
            };

            // Row r holds the four coefficients of segment r. The GET_EPCALIBSEGCOFF branch
            // reaches a box as [i / 8][(i % 8) / 2] for register index i, because eight registers
            // make one row.
            arrayEpCalibSegCoff = new TextBox[][]
            {
                new TextBox[]{ textBoxEpCalibSeg01Coff0, textBoxEpCalibSeg01Coff1, textBoxEpCalibSeg01Coff2, textBoxEpCalibSeg01Coff3 },
                new TextBox[]{ textBoxEpCalibSeg12Coff0, textBoxEpCalibSeg12Coff1, textBoxEpCalibSeg12Coff2, textBoxEpCalibSeg12Coff3 },
                new TextBox[]{ textBoxEpCalibSeg23Coff0, textBoxEpCalibSeg23Coff1, textBoxEpCalibSeg23Coff2, textBoxEpCalibSeg23Coff3 },
                new TextBox[]{ textBoxEpCalibSeg34Coff0, textBoxEpCalibSeg34Coff1, textBoxEpCalibSeg34Coff2, textBoxEpCalibSeg34Coff3 }
            };

            #endregion Display
        }

        /// <summary>
        /// Runs on the worker thread. Invoke blocks that thread until Message has finished on the
        /// UI thread, so replies are applied one at a time in arrival order. Invoke also rethrows
        /// exceptions raised inside Message, so those, and failures such as a missing window
        /// handle, end in the empty catch and never reach the worker.
        /// </summary>
        private void _subthread_MessageSend(
            object sender, MessageEventArgs e)
        {
            try
            {
                MessageHandler msgHandler = new MessageHandler(Message);
                this.Invoke(msgHandler, new object[]{ e });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Stamps the status line with the current time and also shows it in a modal box. Identity
        /// and bus writes report through this, so the user must acknowledge them.
        /// </summary>
        private void SetCurrentStatusAndShowMessage(string message)
        {
            textBoxCurrentStatus.Text =
                DateTime.Now + ": " +
                message;

             MessageBox.Show(textBoxCurrentStatus.Text);

        }

        /// <summary>
        /// Stamps the message with the current time without a dialog; reads and routine results use
        /// this.
        /// </summary>
        private void SetCurrentStatus(string message)
        {
            textBoxCurrentStatus.Text =
                DateTime.Now + ": " +
                message;
        }


        /// <summary>
        /// Runs on the UI thread for every reply. The status box turns red when errorCode is
        /// non-zero and light green otherwise, before any command-specific work. Most write
        /// branches end by queuing the matching read, so the form shows the stored value whatever
        /// the write's result. A command with no case only changes the color.
        /// </summary>
        public void Message(MessageEventArgs e)
        {
            CommResponse commResponse = e.commRespose;
            ENUM_COMMAND_MEC10 cid =
                (ENUM_COMMAND_MEC10)commResponse.command;
            if (commResponse.errorCode != 0)
            {
                textBoxCurrentStatus.BackColor = Color.Red;
            }
            else
            {
                textBoxCurrentStatus.BackColor = Color.LightGreen;
            }

            switch (cid)
            {
                case ENUM_COMMAND_MEC10.GET_MEASVALUE:
                    if (commResponse.errorCode != 0)
                    {
                        string errMsg = Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_FAIL");
                        SetCurrentStatus(errMsg + "\t" + commResponse.errorText);                        
                    }
                    else
                    {
                        
                        // Temperature comes as signed hundredths: a raw -250 shows as -2.5 and
                        // 2315 as 23.15.
                        short temp = commResponse.data[0].SHORT16_0;
                        textBoxMSVTemp.Text = ((float)temp / 100.0).ToString();

                        temp = commResponse.data[1].SHORT16_0;
                        // Moisture uses the same hundredths scaling: a raw 3512 shows as 35.12.
                        textBoxVWC.Text = ((float)temp / 100.0).ToString();

                        temp = commResponse.data[2].SHORT16_0;
                        // EC arrives as a whole number in the base unit. dS/m and mS/cm both
                        // divide by 1000, so a raw 1530 reads 1530 in uS/cm and 1.530 in either
                        // other unit.
                        float fecc = temp;
                        if (ecUnit == MEC10DataModel.ECUNIT_US_CM)
                        {
                            textBoxECTempCalibed.Text = fecc.ToString("0");
                            labelECUnit.Text = "uS/cm";
                        }
                        if (ecUnit == MEC10DataModel.ECUNIT_DS_M)
                        {
                            fecc = fecc / 1000;
                            textBoxECTempCalibed.Text = fecc.ToString("0.000");
                            labelECUnit.Text = "dS/m";
                        }
                        if (ecUnit == MEC10DataModel.ECUNIT_MS_CM)
                        {
                            fecc = fecc / 1000;
                            textBoxECTempCalibed.Text = fecc.ToString("0.000");
                            labelECUnit.Text = "mS/cm";
                        }
                       
                        temp = commResponse.data[3].SHORT16_0;
                        // For salinity, mg/L and ppm both show the raw number and differ only in
                        // format, so 250 shows as 250 or 250.000; ppt divides by 1000 and shows
                        // 0.250.
                        float fsalt = temp;

                        if (saltUnit == MEC10DataModel.SALTUNIT_MG_L)
                        {
                            textBoxSalt.Text = fsalt.ToString("0");
                            labelSaltUnit.Text = "mg/L";
                        }
                        if (saltUnit == MEC10DataModel.SALTUNIT_PPM)
                        {
                            textBoxSalt.Text = fsalt.ToString("0.000");
                            labelSaltUnit.Text = "ppm";
                        }
                        if (saltUnit == MEC10DataModel.SALTUNIT_PPT)
                        {
                            fsalt = fsalt / 1000;
                            textBoxSalt.Text = fsalt.ToString("0.000");
                            labelSaltUnit.Text = "ppt";
                        }

                        temp = commResponse.data[4].SHORT16_0;
                        // The text is first set to the plain number, then replaced by whichever
                        // unit branch below matches; ppt divides by 1000 in the same way as
                        // salinity.
                        textBoxTDS.Text = ((float)temp).ToString();
                        float fTds = temp;
                        if (tdsUnit == MEC10DataModel.SALTUNIT_MG_L)
                        {
                            textBoxTDS.Text = fTds.ToString("0"); 
                            labelTDSUnit.Text = "mg/L";
                        }
                        if (tdsUnit == MEC10DataModel.SALTUNIT_PPM)
                        {
                            textBoxTDS.Text = fTds.ToString("0.000"); 
                            labelTDSUnit.Text = "ppm";
                        }
                        if (tdsUnit == MEC10DataModel.SALTUNIT_PPT)
                        {
                            fTds = fTds / 1000;
                            textBoxTDS.Text = fTds.ToString("0.000");
                            labelTDSUnit.Text = "ppt";
                        }

                        temp = commResponse.data[5].SHORT16_0;  
                        // Epsilon is also hundredths: 2150 shows as 21.5. Register 6 is skipped,
                        // and register 7 is shown as an unscaled raw count.
                        textBoxEpsilon.Text = ((float)temp / 100.0).ToString();

                  
                        temp = commResponse.data[7].SHORT16_0;
                        textBoxRawADC.Text=((float)temp).ToString();

                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_OK") + "\t" + commResponse.errorText);
                    }
                    break;
                case ENUM_COMMAND_MEC10.GET_SOILTYPE:
                    if (commResponse.errorCode != 0)
                    {
                        string errResult = ResourcesMEC10.ResourceManager.GetString("GET_SOILTYPE_FAIL");
                        string errMsg = errResult + "\t" + commResponse.errorText;
                        SetCurrentStatus(errMsg);                    
                    }
                    else
                    {
                        // Register order is soil type, temperature unit, EC temperature
                        // coefficient in tenths, salinity and TDS coefficients in hundredths, and
                        // EC method. SetSoilType writes the same order with the same scaling.
                        ushort soilTypeValue = commResponse.data[0].USHORT16_0;
                        comboBoxSoilType.SelectedValue = (int)soilTypeValue;

                        soilTypeValue = commResponse.data[1].USHORT16_0;
                        comboBoxTempUnit.SelectedValue = (int)soilTypeValue;
                        // Any unit code other than CONST_TEMPUNIT_C is labelled as Fahrenheit.
                        if (soilTypeValue == MEC10DataModel.CONST_TEMPUNIT_C)
                        {
                            labelTempUnit.Text = "℃";
                        }
                        else
                        {
                            labelTempUnit.Text = "℉";
                        }

                        soilTypeValue = commResponse.data[2].USHORT16_0;
                        // A raw 25 shows as 2.5; SetSoilType turns 2.5 back into 2.5 × 10 = 25.
                        textBoxECTempCoff.Text = ((float)soilTypeValue / 10.0).ToString();

                        soilTypeValue = commResponse.data[3].USHORT16_0;
                        // A raw 55 shows as 0.55; SetSoilType sends 0.55 × 100 = 55 back.
                        textBoxSaltCoff.Text = ((float)soilTypeValue / 100.0).ToString();

                        soilTypeValue = commResponse.data[4].USHORT16_0;
                        textBoxTdsCoff.Text = ((float)soilTypeValue / 100.0).ToString();

                        soilTypeValue = commResponse.data[5].USHORT16_0;
                        comboBoxECMeasMethod.SelectedValue = (int)soilTypeValue;

                        string okResult = ResourcesMEC10.ResourceManager.GetString("GET_SOILTYPE_OK");
                        string okMsg = okResult + "\t" + commResponse.errorText;
                        SetCurrentStatus(okMsg);           
                    }
                    break;
                case ENUM_COMMAND_MEC10.SET_SOILTYPE:
                    if(commResponse.errorCode !=0)
                    {
                        string errResult = ResourcesMEC10.ResourceManager.GetString("SET_SOILTYPE_FAIL");
                        string errMsg = errResult + "\t" + commResponse.errorText;
                        MessageBox.Show(errMsg);
                        SetCurrentStatus(errMsg);     
                    }
                    else
                    {
                        string okResult = ResourcesMEC10.ResourceManager.GetString("SET_SOILTYPE_OK");
                        string okMsg = okResult + "\t" + commResponse.errorText;
                        MessageBox.Show(okMsg);
                        SetCurrentStatus(okMsg);                         
                    }
                    // Re-read after the write whatever its result, so the form shows what the
                    // device actually holds.
                    GetSoilType();
                    break;

                case ENUM_COMMAND_MEC10.GET_TEMPCALIB:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取温度校准失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        short tempDacRaw = commResponse.data[0].SHORT16_0;
                        // Signed hundredths, shown with two decimals: a raw -150 shows as -1.50
                        // and 35 as 0.35. SetTempCalib multiplies by 100 on the way back.
                        float tempDac = (float)((float)tempDacRaw / 100.0);
                        textBoxTempCalib.Text =tempDac.ToString("0.00");
                        SetCurrentStatus("读取温度校准成功" + "\t" + commResponse.errorText);
                    }
                    break;

                case ENUM_COMMAND_MEC10.SET_TEMPCALIB:
                    if (commResponse.errorCode != 0)
                    {
                        string errMsg = "设置温度校准失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(errMsg);
                        SetCurrentStatus(errMsg);
                    }
                    else
                    {
                        string okMsg = "设置温度校准成功" + "\t" + commResponse.errorText;
                        MessageBox.Show(okMsg);
                        SetCurrentStatus(okMsg);
                    }
                    GetTempCalib();
                    break;

                case ENUM_COMMAND_MEC10.GET_AQPARAMTYPE:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取输出配置失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        // Two registers select what the first two analog outputs carry. Each is
                        // matched to its combo box by list value.
                        ushort aqParamTypeValue = commResponse.data[0].USHORT16_0;
                        comboBoxAQParam0.SelectedValue = (int)aqParamTypeValue;

                        aqParamTypeValue = commResponse.data[1].USHORT16_0;
                        comboBoxAQParam1.SelectedValue = (int)aqParamTypeValue;



                        SetCurrentStatus("读取输出配置成功" + "\t" + commResponse.errorText);
                    }
                    break;
                    
                case ENUM_COMMAND_MEC10.SET_AQPARAMTYPE:

                   if(commResponse.errorCode !=0)
                    {
                        string errMsg = "设置输出配置失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(errMsg);
                        SetCurrentStatus(errMsg);
                    }
                    else
                    {
                        string okMsg = "设置输出配置成功" + "\t" + commResponse.errorText;
                        MessageBox.Show(okMsg);
                        SetCurrentStatus(okMsg);
                    }
                    GetAQParamType();
                    break;

                case ENUM_COMMAND_MEC10.GET_AQPARAMTYPE2:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取模拟量输出第三参数失败" + "\t" + commResponse.errorText);
                        // A failed read marks the third analog output as unsupported: the combo
                        // box is disabled and the notice turns yellow. A later successful read or
                        // write enables it again.
                        textBoxMsg3P.Text = "不支持第三个模拟量输出";
                        textBoxMsg3P.BackColor = Color.Yellow;
                        comboBoxAQParam2.Enabled = false;

                    }
                    else
                    {
                        ushort aqParamTypeValue = commResponse.data[0].USHORT16_0;
                        comboBoxAQParam2.SelectedValue = (int)aqParamTypeValue;
                        comboBoxAQParam2.Enabled = true;
                        textBoxMsg3P.Text = "支持第三个模拟量输出";
                        textBoxMsg3P.BackColor = Color.Green;

                        SetCurrentStatus("读取模拟量输出第三参数成功" + "\t" + commResponse.errorText);
                    }
                    break;

                case ENUM_COMMAND_MEC10.SET_AQPARAMTYPE2:
                    if (commResponse.errorCode != 0)
                    {
                        string errMsg ="设置模拟量输出第三参数失败" + "\t" + commResponse.errorText;
                        textBoxMsg3P.Text="不支持第三个模拟量输出";
                        textBoxMsg3P.BackColor=Color.Yellow;
                        comboBoxAQParam2.Enabled=false;
                        SetCurrentStatus(errMsg);
                    }
                    else
                    {
                        string okMsg = "设置模拟量输出第三参数成功" + "\t" + commResponse.errorText;
                     comboBoxAQParam2.Enabled=true;
                        textBoxMsg3P.Text="支持第三个模拟量输出";
                        textBoxMsg3P.BackColor=Color.Green;

                        MessageBox.Show(okMsg);
                        SetCurrentStatus(okMsg);
                    }
                    GetAQParamType();
                    break;
	
                case ENUM_COMMAND_MEC10.GET_EPCALIBSEG:
                    if (commResponse.errorCode != 0)
                    {
                        string errResult = ResourcesMEC10.ResourceManager.GetString("GET_EPCALIBSEG_FAIL");
                        string errMsg = errResult + "\t" + commResponse.errorText;
                        SetCurrentStatus(errMsg);
                    }
                    else
                    {
                        string okResult = ResourcesMEC10.ResourceManager.GetString("GET_EPCALIBSEG_OK");
                        string okMsg = okResult + "\t" + commResponse.errorText;
                        SetCurrentStatus(okMsg);

                        // With Keep checked, a successful read leaves the typed boundaries alone
                        // and only warns, so edits survive a refresh or the re-read that follows a
                        // write.
                        if (!checkBoxKeepCoffs.Checked)
                        {

                            for (int i = 0; i < commResponse.data.Count; i++)
                            {
                                // One box per reply register, in order, as hundredths: 1234 shows
                                // as 12.34.
                                ushort vwcValueRaw = commResponse.data[i].USHORT16_0;
                                float vwcValue = (float)((float)vwcValueRaw / 100.0);
                                arrayEpCalibSeg[i].Text = vwcValue.ToString();
                            }
                        }
                        else
                        {
                            MessageBox.Show(ResourcesMEC10.ResourceManager.GetString("UDF_TABLEDATA_LOCKED"));
                        }
                    }
                    break;
                case ENUM_COMMAND_MEC10.SET_EPCALIBSEG:
                    if (commResponse.errorCode != 0)
                    {
                        string errResult = ResourcesMEC10.ResourceManager.GetString("SET_EPCALIBSEG_FAIL");
                        string errMsg = errResult + "\t" + commResponse.errorText;
                        MessageBox.Show(errMsg);
                        SetCurrentStatus(errMsg);
                    }
                    else
                    {
                        string okResult = ResourcesMEC10.ResourceManager.GetString("SET_EPCALIBSEG_OK");
                        string okMsg = okResult + "\t" + commResponse.errorText;
                        MessageBox.Show(okMsg);
                        SetCurrentStatus(okMsg);
                    }
                    // Either curve write refreshes both tables, since boundaries and coefficients
                    // are edited and shown together.
                    GetEpsilonCalibSeg();
                    GetEpsilonCalibSegCoff();
                    break;
                case ENUM_COMMAND_MEC10.GET_EPCALIBSEGCOFF:
                    if (commResponse.errorCode != 0)
                    {
                        string errResult = ResourcesMEC10.ResourceManager.GetString("GET_EPCALIBSEGCOFF_FAIL");
                        string errMsg = errResult + "\t" + commResponse.errorText;
                        SetCurrentStatus(errMsg);
                    }
                    else
                    {
                        string okResult = ResourcesMEC10.ResourceManager.GetString("GET_EPCALIBSEGCOFF_OK");
                        string okMsg = okResult + "\t" + commResponse.errorText;
                        SetCurrentStatus(okMsg);
                        // The same Keep check protects typed coefficients from being replaced by
                        // the read.
                        if (!checkBoxKeepCoffs.Checked)
                        {

                            for (int i = 0; i < commResponse.data.Count; i += 2)
                            {
                                DataUnion dataUnion = new DataUnion();
                                // Each float spans two registers, low word first: register i gives
                                // bytes 0 and 1, register i + 1 gives bytes 2 and 3, the reverse
                                // of the split done in SetEpsilonCalibSegCoff.
                                dataUnion.UBYTE8_0 = commResponse.data[i].UBYTE8_0;//LSB
                                dataUnion.UBYTE8_1 = commResponse.data[i].UBYTE8_1;
                                dataUnion.UBYTE8_2 = commResponse.data[i + 1].UBYTE8_0;
                                dataUnion.UBYTE8_3 = commResponse.data[i + 1].UBYTE8_1;//MSB

                                // For example, register i = 10 is float 5 and lands in row 10 / 8
                                // = 1, column (10 % 8) / 2 = 1, the second coefficient of the
                                // second segment.
                                TextBox tb = arrayEpCalibSegCoff[i / 8][(i % 8) / 2];
                                tb.Text = dataUnion.Float0.ToString();
                            }
                        }
                        else
                        {
                            MessageBox.Show(ResourcesMEC10.ResourceManager.GetString("UDF_TABLEDATA_LOCKED"));
                        }
                    }
                    break;
                case ENUM_COMMAND_MEC10.SET_EPCALIBSEGCOFF:
                    if (commResponse.errorCode != 0)
                    {
                        string errResult = ResourcesMEC10.ResourceManager.GetString("SET_EPCALIBSEGCOFF_FAIL");
                        string errMsg = errResult + "\t" + commResponse.errorText;
                        MessageBox.Show(errMsg);
                        SetCurrentStatus(errMsg);
                    }
                    else
                    {
                        string okResult = ResourcesMEC10.ResourceManager.GetString("SET_EPCALIBSEGCOFF_OK");
                        string okMsg = okResult + "\t" + commResponse.errorText;
                        MessageBox.Show(okMsg);
                        SetCurrentStatus(okMsg);
                    }
                    GetEpsilonCalibSeg();
                    GetEpsilonCalibSegCoff();
                    break;      

                case ENUM_COMMAND_MEC10.GET_ENGCALIBAIR:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取空气标定失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        ushort calibAirValue = commResponse.data[0].USHORT16_0;
                        textBoxCalibAir.Text = calibAirValue.ToString();

                        // Values outside FACTORY_AD_AIR_LOW to FACTORY_AD_AIR_HIGH turn the box
                        // yellow as a warning, but the value is still shown and can be written
                        // back.
                        if (calibAirValue > MEC10DataModel.FACTORY_AD_AIR_HIGH
                            || calibAirValue < MEC10DataModel.FACTORY_AD_AIR_LOW)
                        {
                            textBoxCalibAir.BackColor = Color.Yellow;
                        }
                        else
                        {
                            textBoxCalibAir.BackColor = Color.White;
                        }

                        SetCurrentStatus("读取空气标定成功" + "\t" + commResponse.errorText);
                    }
                    break;
                case ENUM_COMMAND_MEC10.SET_ENGCALIBAIR:
                    if (commResponse.errorCode != 0)
                    {
                        string errMsg = "设置空气标定失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(errMsg);
                        SetCurrentStatus(errMsg);
                    }
                    else
                    {
                        string okMsg = "设置空气标定成功" + "\t" + commResponse.errorText;
                        MessageBox.Show(okMsg);
                        SetCurrentStatus(okMsg);
                    }
                    // Re-read after the write so the box and its range color reflect the stored
                    // value.
                    GetCalibAir();
                    break;

                case ENUM_COMMAND_MEC10.GET_ENGCALIBWATER:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取纯水标定失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        ushort calibWaterValue = commResponse.data[0].USHORT16_0;
                        textBoxCalibWater.Text = calibWaterValue.ToString();

                        // Same range warning as the air point, using the water limits
                        // FACTORY_AD_WATER_LOW to FACTORY_AD_WATER_HIGH.
                        if (calibWaterValue > MEC10DataModel.FACTORY_AD_WATER_HIGH
                            || calibWaterValue < MEC10DataModel.FACTORY_AD_WATER_LOW)
                        {
                            textBoxCalibWater.BackColor = Color.Yellow;
                        }
                        else  
                        {
                            textBoxCalibWater.BackColor = Color.White;
                        }

                        SetCurrentStatus("读取纯水标定成功" + "\t" + commResponse.errorText);
                    }
                    break;
                case ENUM_COMMAND_MEC10.SET_ENGCALIBWATER:
                    if (commResponse.errorCode != 0)
                    {
                        string errMsg = "设置纯水标定失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(errMsg);
                        SetCurrentStatus(errMsg);
                    }
                    else
                    {
                        string okMsg = "设置纯水标定成功" + "\t" + commResponse.errorText;
                        MessageBox.Show(okMsg);
                        SetCurrentStatus(okMsg);
                    }
                    GetCalibWater();
                    break;

                case ENUM_COMMAND_MEC10.GET_SENSORTYPE:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取传感器类型失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取传感器类型成功" + "\t" + commResponse.errorText);
                        ushort sensorTypeValue = commResponse.data[0].USHORT16_0;
                        // Matched by list value; a code with no list entry leaves the selection
                        // unchanged.
                        comboBoxSensorType.SelectedValue=(int)sensorTypeValue;
                   }
                    break;
                case ENUM_COMMAND_MEC10.SET_SENSORTYPE:
                    if(commResponse.errorCode != 0)
                    {
                        string errMsg = "设置传感器类型失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(errMsg);
                        SetCurrentStatus(errMsg);
                    }
                    else
                    {
                        string okMsg = "设置传感器类型成功" + "\t" + commResponse.errorText;
                        MessageBox.Show(okMsg);
                        SetCurrentStatus(okMsg);
                    }
                    GetSensorType();
                    break;
                case ENUM_COMMAND_MEC10.GET_OUTPUTTYPE:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取输出类型失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取输出类型成功" + "\t" + commResponse.errorText);
                        int outputTypeValue = commResponse.data[0].USHORT16_0;
                        comboBoxOutputType.SelectedValue = outputTypeValue;

                        if (outputTypeValue == MEC10DataModel.CONST_OUTPUTTYPE_U
                            || outputTypeValue == MEC10DataModel.CONST_OUTPUTTYPE_U_RS485)
                        {
                            nudVLOT.Enabled = true;
                            nudVHIT.Enabled = true;
                            nudVLOM.Enabled = true;
                            nudVHIM.Enabled = true;

nudVLOC.Enabled = true;
nudVHIC.Enabled = true;

                            nudILOT.Enabled = false;
                            nudIHIT.Enabled = false;
                            nudILOM.Enabled = false;
                            nudIHIM.Enabled = false;
nudILOC.Enabled = false;
nudIHIC.Enabled = false;
                        }
                        if (outputTypeValue == MEC10DataModel.CONST_OUTPUTTYPE_I
                            || outputTypeValue == MEC10DataModel.CONST_OUTPUTTYPE_I_RS485)
                        {
                            nudVLOT.Enabled = false;
                            nudVHIT.Enabled = false;
                            nudVLOM.Enabled = false;
                            nudVHIM.Enabled = false;
nudVLOC.Enabled = false;
nudVHIC.Enabled = false;
                            
nudILOT.Enabled = true;
                            nudIHIT.Enabled = true;
                            nudILOM.Enabled = true;
                            nudIHIM.Enabled = true;
                              nudILOC.Enabled = true;
nudIHIC.Enabled = true;
                        }
                        if (outputTypeValue == MEC10DataModel.CONST_OUTPUTTYPE_RS485)
                        {
                            nudVLOT.Enabled = false;
                            nudVHIT.Enabled = false;
                            nudVLOM.Enabled = false;
                            nudVHIM.Enabled = false;
nudVLOC.Enabled = false;
nudVHIC.Enabled = false;
                            
nudILOT.Enabled = false;
                            nudIHIT.Enabled = false;
                            nudILOM.Enabled = false;
                            nudIHIM.Enabled = false;
nudILOC.Enabled = false;
nudIHIC.Enabled = false;

                        }

                    }
                    break;
                case ENUM_COMMAND_MEC10.SET_OUTPUTTYPE:
                    if (commResponse.errorCode != 0)
                    {
                        string errMsg = "设置输出类型失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(errMsg);
                        SetCurrentStatus(errMsg);
                    }
                    else
                    {
                        string okMsg = "设置输出类型成功" + "\t" + commResponse.errorText;
                        MessageBox.Show(okMsg);
                        SetCurrentStatus(okMsg);
                    }
                    GetOutputType();
                    break;

                case ENUM_COMMAND_MEC10.GET_MSUPPERRANGE:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取最大含水量失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取最大含水量成功" + "\t" + commResponse.errorText);
                        ushort msUpperRangeValue = commResponse.data[0].USHORT16_0;
                        // The moisture upper range is shown by matching the register to a combo
                        // value.
                        comboBoxMSUpperRange.SelectedValue = (int)msUpperRangeValue;
                    }
                    break;
                case ENUM_COMMAND_MEC10.SET_MSUPPERRANGE:
                    if (commResponse.errorCode != 0)
                    {
                        string errMsg = "设置最大含水量失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(errMsg);
                        SetCurrentStatus(errMsg);
                    }
                    else
                    {
                        string okMsg = "设置最大含水量成功" + "\t" + commResponse.errorText;
                        MessageBox.Show(okMsg);
                        SetCurrentStatus(okMsg);
                    }
                    break;

                case ENUM_COMMAND_MEC10.GET_ECUPPERRANGE:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取最大电导率失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取最大电导率成功" + "\t" + commResponse.errorText);
                        ushort ecUpperRangeValue = commResponse.data[0].USHORT16_0;
                        // Same matching for the EC upper range. Its write branch re-reads it
                        // afterwards.
                        comboBoxECUpperRange.SelectedValue = (int)ecUpperRangeValue;
                    }
                    break;
                case ENUM_COMMAND_MEC10.SET_ECUPPERRANGE:
                    if (commResponse.errorCode != 0)
                    {
                        string errMsg = "设置最大电导率失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(errMsg);
                        SetCurrentStatus(errMsg);
                    }
                    else
                    {
                        string okMsg = "设置最大电导率成功" + "\t" + commResponse.errorText;
                        MessageBox.Show(okMsg);
                        SetCurrentStatus(okMsg);
                    }
                    GetECUpperRange();
                    break;

                case ENUM_COMMAND_MEC10.GET_VWCECCOMPENSATE:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取水分电导率补偿失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取水分电导率补偿成功" + "\t" + commResponse.errorText);
                        ushort vwcEcCompensateValue = commResponse.data[0].USHORT16_0;
                        // The compensation setting is shown by list value, like the other
                        // single-register choices.
                        comboBoxVwcEcCompensate.SelectedValue = (int)vwcEcCompensateValue;
                    }
                    break;
                case ENUM_COMMAND_MEC10.SET_VWCECCOMPENSATE:
                    if (commResponse.errorCode != 0)
                    {
                        string errMsg = "设置水分电导率补偿失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(errMsg);
                        SetCurrentStatus(errMsg);
                    }
                    else
                    {
                        string okMsg = "设置水分电导率补偿成功" + "\t" + commResponse.errorText;
                        MessageBox.Show(okMsg);
                        SetCurrentStatus(okMsg);
                    }
                    GetVwcEcCompensate();
                    break;


                case ENUM_COMMAND_MEC10.GET_TEMPSENSORSEL:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取温度传感器选择失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取温度传感器选择成功" + "\t" + commResponse.errorText);
                        ushort tempSensorSelValue = commResponse.data[0].USHORT16_0;
                        // Sensor selection read back as one register matched to the combo list.
                        comboBoxTempSensorSel.SelectedValue = (int)tempSensorSelValue;
                    }
                    break;
                case ENUM_COMMAND_MEC10.SET_TEMPSENSORSEL:
                    if (commResponse.errorCode != 0)
                    {
                        string errMsg = "设置温度传感器选择失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(errMsg);
                        SetCurrentStatus(errMsg);
                    }
                    else
                    {
                        string okMsg = "设置温度传感器选择成功" + "\t" + commResponse.errorText;
                        MessageBox.Show(okMsg);
                        SetCurrentStatus(okMsg);
                    }
                    GetTempSensorSel();
                    break;

                case ENUM_COMMAND_MEC10.GET_FACTORYRAWAD:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取工厂原始AD失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取工厂原始AD成功" + "\t" + commResponse.errorText);

                        // Two raw counts, shown unscaled: the first in the moisture raw box, the
                        // second in the EC raw box.
                        ushort factoryRawEngAD = commResponse.data[0].USHORT16_0;
                        textBoxFactoryRawAD.Text = factoryRawEngAD.ToString();

                        factoryRawEngAD = commResponse.data[1].USHORT16_0;
                        textBoxECFactoryRawAD.Text = factoryRawEngAD.ToString();
                    }
                    break;

                case ENUM_COMMAND_MEC10.SET_ECCALIB:
                    if (commResponse.errorCode != 0)
                    {
                        string errMsg = "设置EC标定失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(errMsg);
                        SetCurrentStatus(errMsg);
                    }
                    else
                    {
                        string okMsg = "设置EC标定成功" + "\t" + commResponse.errorText;
                        MessageBox.Show(okMsg);
                        SetCurrentStatus(okMsg);
                    }
                    GetECCalib();
                    break;
                case ENUM_COMMAND_MEC10.GET_ECCALIB:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取EC校准值失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        // Two signed values for EC points 0 and 1. They match the channel index
                        // that SetECCalib sends, shown in the boxes named 0 and 3.
                        short ecRaw = commResponse.data[0].SHORT16_0;
                        textBoxECCalib0.Text = ecRaw.ToString();

                        ecRaw = commResponse.data[1].SHORT16_0;
                        textBoxECCalib3.Text = ecRaw.ToString();

                        SetCurrentStatus("读取EC校准值成功" + "\t" + commResponse.errorText);
                    }
                    break;

                case ENUM_COMMAND_MEC10.GET_DEVICE_NAMEVERSION:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_FAIL")
                            + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_OK")
                            + "\t" + commResponse.errorText);

                        // Layout: [0] the product series, [1] the product number,
                        // [2] and [3] two versions, each packed as high byte and low byte.
                        short[] deviceInfo = new short[MEC10DataModel.MBR_DEVICE_NAMEVERSION_NUM];

                        IList<DataUnion> dataList = commResponse.data;
                        for (int i = 0; i < dataList.Count; i++)
                        {
                            DataUnion dataItem = dataList[i];
                            deviceInfo[i] = dataItem.SHORT16_0;
                        }

                        string deviceDesc;                       
                        short productSeries = deviceInfo[0];
                        short productNumber = deviceInfo[1];
                        
                        // The known device name is used only when the product series equals
                        // MODULEINFO_PRODUCT_SERIES and the product number is 10. Anything else is
                        // labelled unknown, but both versions are still appended.
                        if (productSeries == MEC10DataModel.MODULEINFO_PRODUCT_SERIES)
                        {
                            switch ((ushort)productNumber)
                            {
                                case MEC10DataModel.MODULEINFO_PRODUCT_NUMBER:
                                    deviceDesc = Common.Constant.CONST_DEVICE_MEC10;
                                    break;                                
                                default:
                                    deviceDesc =
                                        Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
                                    break;
                            }
                        }
                        else
                        {
                            deviceDesc = Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
                        }

                        deviceDesc += " ";

                        deviceDesc += "Ver";
                        // Each version is high byte dot low byte. For example, 517 (0x0205) prints
                        // as 2.5, since 517 / 256 = 2 and 517 % 256 = 5.
                        deviceDesc += string.Format("{0}.{1}", deviceInfo[2] / 256, deviceInfo[2] % 256);
                        deviceDesc += " ";
                        deviceDesc += string.Format("{0}.{1}", deviceInfo[3] / 256, deviceInfo[3] % 256);

                        // A first major version of 3 or more makes every DAC spin box step by 4,
                        // and older ones step by 1. Both branches raise Maximum from the initial
                        // 1023 to 4095, so values read later are not clipped.
                        if (deviceInfo[2] / 256 >= 3)
                        {
                            foreach (NumericUpDown nud in arrayNudDacCalib)
                            {
                                nud.Maximum = 4095;
                                nud.Increment = 4;
                            }

                            foreach (NumericUpDown nud2 in arrayNudDacCalib2)
                            {
                                nud2.Maximum = 4095;
                                nud2.Increment = 4;
                            }
                        }
                        else
                        {
                            foreach (NumericUpDown nud in arrayNudDacCalib)
                            {
                                nud.Maximum = 4095;
                                nud.Increment = 1;
                            }

                            foreach (NumericUpDown nud2 in arrayNudDacCalib2)
                            {
                                nud2.Maximum = 4095;
                                nud2.Increment = 1;
                            }
                        }

                        textBoxDeviceInfo.Text = deviceDesc;                        
                    }
                    break;

                case ENUM_COMMAND_MEC10.GET_MODINFO:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MODINFO_FAIL")
                            + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MODINFO_OK")
                            + "\t" + commResponse.errorText);
                        
                        // Layout: [0] year, [1] month × 256 + day, [2] hour × 256 + minute, [3]
                        // serial number. SetModInfo packs the same way.
                        short[] modInfo = new short[MEC10DataModel.MBR_D_MODINFO_NUM+1];

                        IList<DataUnion> dataList = commResponse.data;
                        for (int i = 0; i < dataList.Count; i++)
                        {
                            DataUnion dataItem = dataList[i];
                            modInfo[i] = dataItem.SHORT16_0;
                        }

                        // For example, a [1] of 1807 splits into 1807 / 256 = 7 and 1807 % 256 =
                        // 15, so it shows as month 7 and day 15 after the year.
                        string manuDate = string.Format("{0}-{1}-{2}",modInfo[0],modInfo[1]/256,modInfo[1]%256);
                        textBoxDeviceManuDate.Text = manuDate;

                        string manuTime = string.Format("{0}:{1}",modInfo[2]/256,modInfo[2]%256);
                        textBoxDeviceManuTime.Text =manuTime;

                        // The serial is shown unsigned, so a stored value above 32767 shows as it is.
                        ushort serialNo = (ushort)modInfo[3];
                        textBoxDeviceSerNo.Text = serialNo.ToString();

                    }
                    break;
                case ENUM_COMMAND_MEC10.SET_MODINFO:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_MODINFO_FAIL")
                            + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_MODINFO_OK") 
                            + "\t" + commResponse.errorText);
                    }
                    GetModInfo();
                    break;

                case ENUM_COMMAND_MEC10.GET_USART:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_USART_FAIL")
                            + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_USART_OK")
                            + "\t" + commResponse.errorText);

                        // Order: address, baud rate, protocol, parity, data bits, stop bits,
                        // response delay and active output interval. buttonSetUsart_Click writes
                        // the registers in the same order.
                        short[] usartInfo = new short[MEC10DataModel.MBR_USART_NUM + 1];

                        IList<DataUnion> dataList = commResponse.data;
                        for (int i = 0; i < dataList.Count; i++)
                        {
                            DataUnion dataItem = dataList[i];
                            usartInfo[i] = dataItem.SHORT16_0;
                        }

                        textBoxUsartAddress.Text = usartInfo[0].ToString();
                        // Baud rate, protocol, parity, data bits and stop bits are selected by
                        // matching the device code to the combo list values.
                        comboBoxUsartBaudrate.SelectedValue = (int)usartInfo[1];
                        comboBoxUsartProtocol.SelectedValue = (int)usartInfo[2];
                        comboBoxUsartParity.SelectedValue = (int)usartInfo[3];
                        comboBoxUsartDataBits.SelectedValue = (int)usartInfo[4];
                        comboBoxUsartStopBits.SelectedValue = (int)usartInfo[5];
                        textBoxUsartResponseDelay.Text = usartInfo[6].ToString();
                        textBoxUsartActiveOutputInterval.Text = usartInfo[7].ToString();
                    }
                    break;
                case ENUM_COMMAND_MEC10.SET_USART:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_USART_FAIL")
                            + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_USART_OK")
                            + "\t" + commResponse.errorText);
                    }
                    GetUsart();
                    break;                

                case ENUM_COMMAND_MEC10.SET_DEBUGENABLE_PASSWORD:
                    if (commResponse.errorCode != 0)
                    {                       
                       string errMsg="设置解锁失败"
                            + "\t" + commResponse.errorText;
                        SetCurrentStatus(errMsg);
                    }
                    else
                    {                     
                       string okMsg = "设置解锁成功"
                            + "\t" + commResponse.errorText;
                        SetCurrentStatus(okMsg);
                    }
                    // A full refresh follows an unlock attempt whatever its outcome, so any newly
                    // readable values appear.
                    RefreshDeviceParams();
                    break;
				case ENUM_COMMAND_MEC10.GET_DACCALIB:
                           if (commResponse.errorCode != 0)
                           {
                               SetCurrentStatus("读取输出校准数据失败" + "\t" + commResponse.errorText);
                           }
                           else
                           {

                               SetCurrentStatus("读取输出校准数据成功" + "\t" + commResponse.errorText);

                               IList<DataUnion> dataList = commResponse.data;
                               // Setting Value raises ValueChanged. Any write this could trigger
                               // is gated by IsSpinProcessed, which stays false until the whole
                               // batch has been applied.
                               IsSpinProcessed = false;
                               try
                               {
                                   for (int index = 0; index < dataList.Count; index++)
                                   {
                                       DataUnion dataItem = dataList[index];
                                       arrayNudDacCalib[index].Value = dataItem.USHORT16_0;
                                       arrayNudDacCalib[index].Text = dataItem.USHORT16_0.ToString();
                                   }
                               }
                               finally
                               {
                                   IsSpinProcessed = true;
                               }
                           }
                    break;

                case ENUM_COMMAND_MEC10.GET_DACCALIB2:
                           if (commResponse.errorCode != 0)
                           {
                               SetCurrentStatus("读取输出校准数据失败" + "\t" + commResponse.errorText);
                           }
                           else
                           {

                               SetCurrentStatus("读取输出校准数据成功" + "\t" + commResponse.errorText);

                               IList<DataUnion> dataList = commResponse.data;
                               IsSpinProcessed = false;
                               try
                               {
                                   for (int index = 0; index < dataList.Count; index++)
                                   {
                                       DataUnion dataItem = dataList[index];
                                       arrayNudDacCalib2[index].Value = dataItem.USHORT16_0;
                                       arrayNudDacCalib2[index].Text = dataItem.USHORT16_0.ToString();
                                   }
                               }
                               finally
                               {
                                   IsSpinProcessed = true;
                               }
                           }
                    break;
               
                case ENUM_COMMAND_MEC10.SET_DACCALIB:
                           if (commResponse.errorCode != 0)
                           {
                               string errMsg = "设置输出校准数据失败" + "\t" + commResponse.errorText;
                               MessageBox.Show(errMsg);
                               SetCurrentStatus(errMsg);
                           }
                           else
                           {
                               string okMsg = "设置输出校准数据成功" + "\t" + commResponse.errorText;
                               SetCurrentStatus(okMsg);
                               // Only a successful write reopens the gate here. After a failure it
                               // stays closed until the next successful DAC calibration read, such
                               // as the one queued just below.
                               IsSpinProcessed = true;
                           }
                           GetDacCalib();
                    break;

                case ENUM_COMMAND_MEC10.GET_DACMODE:
                           if (commResponse.errorCode != 0)
                           {
                               SetCurrentStatus("读取DAC输出模式失败" + "\t" + commResponse.errorText);
                           }
                           else
                           {
                               SetCurrentStatus("读取DAC输出模式成功" + "\t" + commResponse.errorText);
                               IList<DataUnion> dataList = commResponse.data;
                               ushort dacMode = dataList[0].USHORT16_0;
                               // The active mode is shown in green and the others in gray; any
                               // code other than MAX or MIN counts as normal.
                               if (dacMode == MEC10DataModel.CONST_DACMODE_MAX)
                               {
                                   buttonDacModeMax.BackColor = Color.Green;
                                   buttonDacModeMin.BackColor = Color.Gray;
                                   buttonDacModeNormal.BackColor = Color.Gray;
                               }
                               else if (dacMode == MEC10DataModel.CONST_DACMODE_MIN)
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
                case ENUM_COMMAND_MEC10.SET_DACMODE:
                           if (commResponse.errorCode != 0)
                           {
                               string errMsg = "设置DAC输出模式失败" + "\t" + commResponse.errorText;
                               MessageBox.Show(errMsg);
                               SetCurrentStatus(errMsg);
                           }
                           else
                           {
                               string okMsg = "设置DAC输出模式成功" + "\t" + commResponse.errorText;
                               SetCurrentStatus(okMsg);
                           }
                           GetDacMode();
                    break;

                default:
                    break;                
            }
        }


        /// <summary>
        /// Builds the one-line summary by looking up the display name of each numeric setting in
        /// the Constant lists. Each search stops at the first match; when nothing matches, the loop
        /// ends on the last entry, and that entry's name is shown.
        /// </summary>
        private void setCommParams()
        {
            byte bModbusAddress = (byte)deviceCommParams.modbusAddress;
            string strCommPort = deviceCommParams.commPort;
            DataItem dataItem=null;

            for (int i = 0;
                i < Constant.commBaudrate.Count; i++)
            {
                dataItem = (DataItem)Constant.commBaudrate[i];
                if (dataItem.value == deviceCommParams.commBaudrate)
                {
                    break;
                }
            }
            string strCommBaudrate = dataItem.name;

            for (int i = 0;
              i < Constant.commProtocol.Count; i++)
            {
                dataItem = (DataItem)Constant.commProtocol[i];
                if (dataItem.value == deviceCommParams.commProtocol)
                {
                    break;
                }
            }
            string strCommProtocol = dataItem.name;

            for (int i = 0;
              i < Constant.commDatabits.Count; i++)
            {
                dataItem = (DataItem)Constant.commDatabits[i];
                if (dataItem.value == deviceCommParams.commDatabits)
                {
                    break;
                }
            }
            string strCommDatabits = dataItem.name;

            for (int i = 0;
              i < Constant.commParity.Count; i++)
            {
                dataItem = (DataItem)Constant.commParity[i];
                // Parity and stop bits are stored as enums, so they are cast to int before being
                // compared with the list values.
                if (dataItem.value == (int)deviceCommParams.commParity)
                {
                    break;
                }
            }
            string strCommParity = dataItem.name;

            for (int i = 0;
              i < Constant.commStopbits.Count; i++)
            {
                dataItem = ((DataItem)Constant.commStopbits[i]);
                if (dataItem.value == (int)deviceCommParams.commStopbits)
                {
                    break;
                }
            }
            string strCommStopbits = dataItem.name;

            // The resource format string takes seven arguments in this order: address, protocol,
            // port, baud rate, data bits, parity and stop bits.
            string commParamsSummary = 
                string.Format(Resources.ResourceManager.GetString("INFO_DEVICE_COMM_INFO"),
                bModbusAddress,
                strCommProtocol,
                strCommPort,
                strCommBaudrate,
                strCommDatabits,
                strCommParity,
                strCommStopbits);  


            textBoxCommParams.Text = commParamsSummary;            
        }

        private void buttonGetDeviceInfo_Click(object sender, EventArgs e)
        {
            // Button handlers check the session first; the helper they call then assumes
            // commService is set.
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetDeviceInfo();
        }
        /// <summary>
        /// Read helpers like this one send only a command code with no registers. The reply comes
        /// back to Message carrying the same code.
        /// </summary>
        private void GetDeviceInfo()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC10.GET_DEVICE_NAMEVERSION;
            commService.AddUserRequest(commRequest);
        }

        private void buttonGetModInfo_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetModInfo();
        }

        private void GetModInfo()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC10.GET_MODINFO;

            commService.AddUserRequest(commRequest);
        }

        private void buttonGetUsart_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetUsart();
        }

        private void GetUsart()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC10.GET_USART;

            commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Fields are appended in the order the GET_USART branch shows them, so the write mirrors
        /// the read layout. Any parse failure or out-of-range value returns before anything is
        /// queued, so the device never gets a partial set.
        /// </summary>
        private void buttonSetUsart_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC10.SET_USART;
            IList<DataUnion> dataList = commRequest.data;
            ushort value;
            DataUnion dataItem;

            try
            {
                // Address text that is not a whole number from 0 to 65535 shows the input error
                // and sends nothing.
                value = UInt16.Parse(textBoxUsartAddress.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }

            dataItem = new DataUnion();
            dataItem.USHORT16_0 = value;
            dataList.Add(dataItem);


            if (comboBoxUsartBaudrate.SelectedValue == null || comboBoxUsartProtocol.SelectedValue == null || comboBoxUsartParity.SelectedValue == null || comboBoxUsartDataBits.SelectedValue == null || comboBoxUsartStopBits.SelectedValue == null)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            // SelectedValue holds a boxed int from the bound list's Value member, hence the two
            // casts.
            value = (ushort)(int)comboBoxUsartBaudrate.SelectedValue;

            dataItem = new DataUnion();
            dataItem.USHORT16_0 = value;
            dataList.Add(dataItem);


            value = (ushort)(int)comboBoxUsartProtocol.SelectedValue;

            dataItem = new DataUnion();
            dataItem.USHORT16_0 = value;
            dataList.Add(dataItem);



            value = (ushort)(int)comboBoxUsartParity.SelectedValue;

            dataItem = new DataUnion();
            dataItem.USHORT16_0 = value;
            dataList.Add(dataItem);


            value = (ushort)(int)comboBoxUsartDataBits.SelectedValue;

            dataItem = new DataUnion();
            dataItem.USHORT16_0 = value;
            dataList.Add(dataItem);


            value = (ushort)(int)comboBoxUsartStopBits.SelectedValue;

            dataItem = new DataUnion();
            dataItem.USHORT16_0 = value;
            dataList.Add(dataItem);


            try
            {
                value = UInt16.Parse(textBoxUsartResponseDelay.Text.Trim());
                // Delay and interval are each capped at 250: 251 shows the matching validation
                // message and nothing is sent.
                if (value > 250)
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

            dataItem = new DataUnion();
            dataItem.USHORT16_0 = value;
            dataList.Add(dataItem);


            try
            {
                value = UInt16.Parse(textBoxUsartActiveOutputInterval.Text.Trim());
                if (value > 250)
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

            dataItem = new DataUnion();
            dataItem.USHORT16_0 = value;
            dataList.Add(dataItem);

            commService.AddUserRequest(commRequest);
        }

        private void buttonFillModInfo_Click(object sender, EventArgs e)
        {
            FillModInfo();
        }

        /// <summary>
        /// Proposes new identity values: the current date and time in the formats SetModInfo
        /// parses, and the next serial number.
        /// </summary>
        private void FillModInfo()
        {
            // Fill new value
            DateTime dt = DateTime.Now;
            textBoxDeviceManuDate.Text =
                string.Format("{0}-{1}-{2}", dt.Year, dt.Month, dt.Day);
            textBoxDeviceManuTime.Text =
                string.Format("{0}:{1}", dt.Hour, dt.Minute);

            string strSerialNo = textBoxDeviceSerNo.Text.Trim();
            // An empty box starts from 1068, which the increment below turns into 1069. Text that
            // does not parse as a UInt16 is replaced by 1068 without incrementing.
            if (strSerialNo.Equals(""))
            {
                string x = "1068";
                textBoxDeviceSerNo.Text = x;
                strSerialNo = x;
            }
            try
            {
                // The sum is an int, so 65535 becomes 65536 in the box.
                int newSerialNo = UInt16.Parse(strSerialNo);
                newSerialNo += 1;
                textBoxDeviceSerNo.Text = newSerialNo.ToString();
            }
            catch (Exception)
            {
                string x = "1068";
                textBoxDeviceSerNo.Text = x;
                strSerialNo = x;
            }
        }

        private void buttonSetModInfo_Click(object sender, EventArgs e)
        {
            SetModInfo();
        }

        /// <summary>
        /// Expects the date as year-month-day and the time as hour:minute, the formats FillModInfo
        /// and the GET_MODINFO branch produce. The four registers follow the same layout the read
        /// uses.
        /// </summary>
        private void SetModInfo()
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC10.SET_MODINFO;

            IList<DataUnion> dataList=commRequest.data;
            ushort year, month, date, hour, minute, serNo;

            string strDate = textBoxDeviceManuDate.Text.Trim();
            String[] aryStrDate = strDate.Split(new char[] { '-' });
            year = UInt16.Parse(aryStrDate[0]);
            month = UInt16.Parse(aryStrDate[1]);
            date = UInt16.Parse(aryStrDate[2]);

            string strTime = textBoxDeviceManuTime.Text.Trim();
            aryStrDate = strTime.Split(new char[] { ':' });
            hour = UInt16.Parse(aryStrDate[0]);
            minute = UInt16.Parse(aryStrDate[1]);

            serNo = UInt16.Parse(textBoxDeviceSerNo.Text.Trim());

            DataUnion dataItem;


            dataItem = new DataUnion();
            dataItem.USHORT16_0 = year;
            dataList.Add(dataItem);

            dataItem = new DataUnion();
            // Two byte-sized fields share one register: month 7 and day 15 give 7 × 256 + 15 =
            // 1807. Hour and minute are packed the same way below.
            dataItem.USHORT16_0 = (ushort)(month * 256 + date);
            dataList.Add(dataItem);

            dataItem = new DataUnion();
            dataItem.USHORT16_0 = (ushort)(hour * 256 + minute);
            dataList.Add(dataItem);

            dataItem = new DataUnion();
            dataItem.USHORT16_0 = serNo;
            dataList.Add(dataItem);

            commService.AddUserRequest(commRequest);
        }

        private void buttonGetChnlParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            // A full reload through the same seven reads used at start.
            RefreshDeviceParams();
        }

        /// <summary>
        /// Asks the service to stop and drops the reference at once, so IsRunning becomes false
        /// without waiting for the worker to finish. The parameters are cleared too, so the next
        /// start must pick them again.
        /// </summary>
        public void Stop()
        {
            if (commService!=null)
            {
                commService.RequestStop();                
            }

            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            deviceCommParams = null;
            progressBar.Style = ProgressBarStyle.Blocks;
            commService = null;
        }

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
        /// Returns the .NET control for the focused window handle. It is null when nothing in this
        /// thread's queue has focus or when the handle belongs to no Control.
        /// </summary>
        Control GetFocusedControl()
        {
            Control focusedControl = null;
            IntPtr focusedHandle = GetFocus();
            if (focusedHandle != IntPtr.Zero)
                focusedControl = Control.FromHandle(focusedHandle);
            return focusedControl;
        }

        /// <summary>
        /// This read and GetMSV are queued with AddCommonRequest; every other request in this
        /// control uses AddUserRequest.
        /// </summary>
        private void GetFactoryRawAD()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC10.GET_FACTORYRAWAD;
            commService.AddCommonRequest(commRequest);
        }

        private void buttonGetMSV_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetMSV();
        }

        /// <summary>
        /// Measurement read: the reply fills the live values using the unit fields chosen by the
        /// label clicks.
        /// </summary>
        private void GetMSV()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC10.GET_MEASVALUE;
            commService.AddCommonRequest(commRequest);
        }

        private void buttonRefreshAllParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            RefreshDeviceParams();
        }

        private void buttonUnlock_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            SetDebugEnablePassword();
        }

        /// <summary>
        /// Sends the two password words defined in MEC10DataModel as two registers. The reply
        /// triggers a full refresh whatever the outcome.
        /// </summary>
        private void SetDebugEnablePassword()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC10.SET_DEBUGENABLE_PASSWORD;
            IList<DataUnion> dataList = commRequest.data;
            DataUnion dataUnion;

            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = MEC10DataModel.DEBUGENABLE_PASSWORD1;
            dataList.Add(dataUnion);

            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = MEC10DataModel.DEBUGENABLE_PASSWORD2;
            dataList.Add(dataUnion);

            commService.AddUserRequest(commRequest);
        }

        private void buttonGetSensorType_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetSensorType();
        }

        private void GetSensorType()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC10.GET_SENSORTYPE;
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetSensorType_Click(object sender, EventArgs e)
        {
            SetSensorType();
        }

        /// <summary>
        /// Checks the session, then writes the selected sensor code as one register; the reply
        /// branch re-reads the sensor type.
        /// </summary>
        private void SetSensorType()
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC10.SET_SENSORTYPE;

            IList<DataUnion> dataList = commRequest.data;
            if (comboBoxSensorType.SelectedValue == null)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            DataUnion dataUnion=new DataUnion();
            dataUnion.USHORT16_0 = (ushort)(int)comboBoxSensorType.SelectedValue;
            dataList.Add(dataUnion);
            commService.AddUserRequest(commRequest);
        }

        private void buttonGetOutputType_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetOutputType();
        }

        private void GetOutputType()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC10.GET_OUTPUTTYPE;
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetOutputType_Click(object sender, EventArgs e)
        {
            SetOutputType();
        }

        /// <summary>
        /// Writes the chosen output type. The re-read in the reply branch then enables the matching
        /// DAC spin boxes.
        /// </summary>
        private void SetOutputType()
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC10.SET_OUTPUTTYPE;

            IList<DataUnion> dataList = commRequest.data;
            if (comboBoxOutputType.SelectedValue == null)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            DataUnion dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (ushort)(int)comboBoxOutputType.SelectedValue;
            dataList.Add(dataUnion);
            commService.AddUserRequest(commRequest);
        }

        private void buttonGetECUpperRange_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetECUpperRange();
        }

        private void GetECUpperRange()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC10.GET_ECUPPERRANGE;
            commService.AddUserRequest(commRequest);
        }

        private void buttonGetMSUpperRange_Click(object sender, EventArgs e)
        {
           if (!IsRunning())
           {
               System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
               return;
           }
           GetMSUpperRange();
        }

        private void GetMSUpperRange()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC10.GET_MSUPPERRANGE;
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetMSUpperRange_Click(object sender, EventArgs e)
        {
            SetMSUpperRange();
        }
        /// <summary>
        /// Writes the chosen moisture upper range as one register taken from the combo value.
        /// </summary>
        private void SetMSUpperRange()
        {

            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }



            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC10.SET_MSUPPERRANGE;

            IList<DataUnion> dataList = commRequest.data;
            if (comboBoxMSUpperRange.SelectedValue == null)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            DataUnion dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (ushort)(int)comboBoxMSUpperRange.SelectedValue;
            dataList.Add(dataUnion);

            commService.AddUserRequest(commRequest);
        }

        private void buttonSetECUpperRange_Click(object sender, EventArgs e)
        {
            SetECUpperRange();
        }

        /// <summary>
        /// Writes the EC upper range; its reply branch re-reads the value.
        /// </summary>
        private void SetECUpperRange()
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

             CommRequest commRequest = new CommRequest();
             commRequest.command = (int)ENUM_COMMAND_MEC10.SET_ECUPPERRANGE;
            
            IList<DataUnion> dataList=commRequest.data;           
            if (comboBoxECUpperRange.SelectedValue == null)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            DataUnion dataUnion=new DataUnion();
            dataUnion.USHORT16_0 = (ushort)(int)comboBoxECUpperRange.SelectedValue;
            dataList.Add(dataUnion);
            
            commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Queues five writes in this order. Each helper checks IsRunning on its own, so with no
        /// session the warning appears once per helper.
        /// </summary>
        private void buttonSetAll1_Click(object sender, EventArgs e)
        {
            SetSensorType();
            SetOutputType();
            SetECUpperRange();
            SetMSUpperRange();
            SetVwcEcCompensate();
        }

        private void UCMEC10_KeyDown(object sender, KeyEventArgs e)
        {
        }   

        /// <summary>
        /// Each spin box writes only its own calibration point through SetDacCalib and then closes
        /// the IsSpinProcessed gate until the device answers.
        /// </summary>
        private void nudVLOT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort value = (ushort)nudVLOT.Value;
                SetDacCalib(MEC10DataModel.MBR_DACCALIBIDX_VLOT, value);
                IsSpinProcessed = false;
            }
        }

        private void nudVHIT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort value = (ushort)nudVHIT.Value;
                SetDacCalib(MEC10DataModel.MBR_DACCALIBIDX_VHIT, value);
                IsSpinProcessed = false;
            }
        }

        private void nudVLOM_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort value = (ushort)nudVLOM.Value;
                SetDacCalib(MEC10DataModel.MBR_DACCALIBIDX_VLOM, value);
                IsSpinProcessed = false;
            }
        }

        private void nudVHIM_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort value = (ushort)nudVHIM.Value;
                SetDacCalib(MEC10DataModel.MBR_DACCALIBIDX_VHIM, value);
                IsSpinProcessed = false;
            }
        }

        private void nudILOT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort value = (ushort)nudILOT.Value;
                SetDacCalib(MEC10DataModel.MBR_DACCALIBIDX_ILOT, value);
                IsSpinProcessed = false;
            }
        }

        private void nudIHIT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort value = (ushort)nudIHIT.Value;
                SetDacCalib(MEC10DataModel.MBR_DACCALIBIDX_IHIT, value);
                IsSpinProcessed = false;
            }
        }

        private void nudILOM_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort value = (ushort)nudILOM.Value;
                SetDacCalib(MEC10DataModel.MBR_DACCALIBIDX_ILOM, value);
                IsSpinProcessed = false;
            }
        }

        private void nudIHIM_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort value = (ushort)nudIHIM.Value;
                SetDacCalib(MEC10DataModel.MBR_DACCALIBIDX_IHIM, value);
                IsSpinProcessed = false;
            }
        }

        /// <summary>
        /// Writes one register. startReference selects the calibration point, using an
        /// MBR_DACCALIBIDX constant, and the single data word carries the value.
        /// </summary>
        private void SetDacCalib(ushort dacCalibRegister, ushort value)
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC10.SET_DACCALIB;
            commRequest.startReference = dacCalibRegister;
            IList<DataUnion> dataList = commRequest.data;
            DataUnion dataUnion;

            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = value;
            dataList.Add(dataUnion);

            commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Reads both DAC calibration blocks; their replies arrive as separate commands and fill
        /// separate arrays.
        /// </summary>
        private void buttonGetDacCalib(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetDacCalib();
            GetDacCalib2();
        }

        private void GetDacCalib()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC10.GET_DACCALIB;
            commService.AddUserRequest(commRequest);
        }

        private void GetDacCalib2()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC10.GET_DACCALIB2;
            commService.AddUserRequest(commRequest);
        }

        private void buttonDacModeMax_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            SetDacMode(MEC10DataModel.CONST_DACMODE_MAX);
        }

        private void buttonDacModeMin_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            SetDacMode(MEC10DataModel.CONST_DACMODE_MIN);
        }

        private void buttonDacModeNormal_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            SetDacMode(MEC10DataModel.CONST_DACMODE_NORMAL);
        }

        /// <summary>
        /// Sends the chosen mode as one register. The reply branch re-reads the mode, which
        /// recolors the three buttons.
        /// </summary>
        private void SetDacMode(ushort dacMode)
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC10.SET_DACMODE;
            IList<DataUnion> dataList = commRequest.data;
            DataUnion dataUnion;

            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = dacMode;
            dataList.Add(dataUnion);

            commService.AddUserRequest(commRequest);
        }

        private void GetDacMode()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC10.GET_DACMODE;
            commService.AddUserRequest(commRequest);
        }

        private void checkBoxLockTableData_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sends 0xffff for EC point 0 instead of a typed value; buttonSetECCalib3_Click does the
        /// same for point 1.
        /// </summary>
        private void buttonSetECCalib0_Click(object sender, EventArgs e)
        {
            SetECCalib(0, 0xffff);
        }

        private void buttonSetECCalib3_Click(object sender, EventArgs e)
        {
            SetECCalib(1, 0xffff);
        }

        /// <summary>
        /// Sends the typed value instead. Text that is not a whole number from 0 to 65535 shows a
        /// message and sends nothing.
        /// </summary>
        private void buttonSetEC0_Click(object sender, EventArgs e)
        {
            ushort value;
            try
            {
                value = UInt16.Parse(textBoxECCalib0.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("标定值输入错误");
                return;
            }
            SetECCalib(0, value);
        }

        private void buttonSetEC3_Click(object sender, EventArgs e)
        {
            ushort value;
            try
            {
                value = UInt16.Parse(textBoxECCalib3.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("标定值输入错误");
                return;
            }
            SetECCalib(1, value);
        }

        /// <summary>
        /// The point index goes in channel rather than in the data, so both points share one
        /// command. GET_ECCALIB returns both points in one reply.
        /// </summary>
        private void SetECCalib(short ecIdx, ushort value)
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC10.SET_ECCALIB;
            commRequest.channel = ecIdx;
            IList<DataUnion> dataList = commRequest.data;
            DataUnion dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = value;
            dataList.Add(dataUnion);

            commService.AddUserRequest(commRequest);
        }
        private void buttonGetECCalib_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetECCalib();
        }

        private void GetECCalib()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC10.GET_ECCALIB;
            commService.AddUserRequest(commRequest);
        }

        private void buttonGetCalibAir_Click(object sender, EventArgs e)
        {
            GetCalibAir();
        }

        private void GetCalibAir()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC10.GET_ENGCALIBAIR;
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetCalibAir_Click(object sender, EventArgs e)
        {
            SetCalibAir();
        }

        /// <summary>
        /// Same command as SetAir, but it sends 0xffff in place of a typed value.
        /// </summary>
        private void SetCalibAir()
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC10.SET_ENGCALIBAIR;
            IList<DataUnion> dataList = commRequest.data;
            DataUnion dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = 0xffff;
            dataList.Add(dataUnion);

            commService.AddUserRequest(commRequest);
        }

        private void buttonSetAir_Click(object sender, EventArgs e)
        {
            SetAir();
        }

        /// <summary>
        /// Writes the typed air value as one register; text that is not 0 to 65535 shows a message
        /// and sends nothing.
        /// </summary>
        private void SetAir()
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            ushort value;
            try
            {
                value = UInt16.Parse(textBoxCalibAir.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("标定值输入错误");
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC10.SET_ENGCALIBAIR;
            IList<DataUnion> dataList = commRequest.data;
            DataUnion dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = value;
            dataList.Add(dataUnion);

            commService.AddUserRequest(commRequest);
        }
        private void buttonSetWater_Click(object sender, EventArgs e)
        {
            SetWater();
        }

        /// <summary>
        /// Writes the typed water value; it uses the same command as SetCalibWater, which sends
        /// 0xffff instead.
        /// </summary>
        private void SetWater()
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            ushort value;
            try
            {
                value = UInt16.Parse(textBoxCalibWater.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("标定值输入错误");
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC10.SET_ENGCALIBWATER;
            IList<DataUnion> dataList = commRequest.data;
            DataUnion dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = value;
            dataList.Add(dataUnion);
            commService.AddUserRequest(commRequest);
        }

        private void buttonGetCalibWater_Click(object sender, EventArgs e)
        {
            GetCalibWater();
        }

        private void GetCalibWater()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC10.GET_ENGCALIBWATER;
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetCalibWater_Click(object sender, EventArgs e)
        {
            SetCalibWater();
        }

        private void SetCalibWater()
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC10.SET_ENGCALIBWATER;
            IList<DataUnion> dataList = commRequest.data;
            DataUnion dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = 0xffff;
            dataList.Add(dataUnion);

            commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Reads the first two analog output choices and, in a separate request, the third; a
        /// failure of the third marks it unsupported.
        /// </summary>
        private void buttonGetAQParamType_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetAQParamType();
            GetAQParamType2();
        }

        private void GetAQParamType()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC10.GET_AQPARAMTYPE;
            commService.AddUserRequest(commRequest);
        }
        private void GetAQParamType2()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC10.GET_AQPARAMTYPE2;
            commService.AddUserRequest(commRequest);
        }


        private void buttonGetSoilType_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetSoilType();
        }

        private void GetSoilType()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC10.GET_SOILTYPE;
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetAQParamType_Click(object sender, EventArgs e)
        {
            SetAQParamType();
            SetAQParamType2();
        }

        /// <summary>
        /// Writes the first two analog output choices as two registers in combo order;
        /// SetAQParamType2 writes the third on its own.
        /// </summary>
        private void SetAQParamType()
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC10.SET_AQPARAMTYPE;
            IList<DataUnion> dataList = commRequest.data;
            if (comboBoxAQParam0.SelectedValue == null || comboBoxAQParam1.SelectedValue == null)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            DataUnion dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (ushort)(int)comboBoxAQParam0.SelectedValue;
            dataList.Add(dataUnion);
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (ushort)(int)comboBoxAQParam1.SelectedValue;
            dataList.Add(dataUnion);

            commService.AddUserRequest(commRequest);
        }
        private void SetAQParamType2()
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC10.SET_AQPARAMTYPE2;
            IList<DataUnion> dataList = commRequest.data;
            if (comboBoxAQParam2.SelectedValue == null)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            DataUnion dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (ushort)(int)comboBoxAQParam2.SelectedValue;
            dataList.Add(dataUnion);

            commService.AddUserRequest(commRequest);
        }

        private void buttonSetSoilType_Click(object sender, EventArgs e)
        {
            SetSoilType();
        }

        /// <summary>
        /// Validates and scales the three coefficients first, and any failure returns with nothing
        /// queued. The six words then follow the order the GET_SOILTYPE branch reads.
        /// </summary>
        private void SetSoilType()
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            float ftemp, fsalt, ftds;
            try
            {
                ftemp = Single.Parse(textBoxECTempCoff.Text.Trim());
                // Range 0 to 10, sent as tenths: 2.5 becomes 25, and 2.57 is rounded to 26.
                if (ftemp < 0 || ftemp > 10)
                {
                    MessageBox.Show(ResourcesMEC10.ResourceManager.GetString("VALIDATE_ECTCOMP_COFF_RANGE"));
                    return;
                }
                ftemp = ftemp * 10;
            }
            catch (Exception)
            {
                MessageBox.Show(ResourcesMEC10.ResourceManager.GetString("VALIDATE_ECTCOMP_COFF"));
                return;
            }
            try
            {
                fsalt = Single.Parse(textBoxSaltCoff.Text.Trim());
                // Range 0 to 1, sent as hundredths: 0.55 becomes 55, and 0.557 is rounded to 56.
                if (fsalt < 0 || fsalt > 1)
                {
                    MessageBox.Show(ResourcesMEC10.ResourceManager.GetString("VALIDATE_SALINITY_COFF_RANGE"));
                    return;
                }
                fsalt = fsalt * 100;
            }
            catch (Exception)
            {
                MessageBox.Show(ResourcesMEC10.ResourceManager.GetString("VALIDATE_SALINITY_COFF"));
                return;
            }
            try
            {
                ftds = Single.Parse(textBoxTdsCoff.Text.Trim());
                // Same range and scaling as salinity: 0.7 becomes 70.
                if (ftds < 0 || ftds > 1)
                {
                    MessageBox.Show(ResourcesMEC10.ResourceManager.GetString("VALIDATE_TDS_COFF_RANGE"));
                    return;
                }
                ftds = ftds * 100;
            }
            catch (Exception)
            {
                MessageBox.Show(ResourcesMEC10.ResourceManager.GetString("VALIDATE_TDS_COFF"));
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC10.SET_SOILTYPE;
            IList<DataUnion> dataList = commRequest.data;
            if (comboBoxSoilType.SelectedValue == null || comboBoxTempUnit.SelectedValue == null || comboBoxECMeasMethod.SelectedValue == null)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            DataUnion dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (ushort)(int)comboBoxSoilType.SelectedValue;
            dataList.Add(dataUnion);
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (ushort)(int)comboBoxTempUnit.SelectedValue;
            dataList.Add(dataUnion);
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (ushort)Math.Round(ftemp);
            dataList.Add(dataUnion);
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (ushort)Math.Round(fsalt);
            dataList.Add(dataUnion);
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (ushort)Math.Round(ftds);
            dataList.Add(dataUnion);
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (ushort)(int)comboBoxECMeasMethod.SelectedValue;
            dataList.Add(dataUnion);
            commService.AddUserRequest(commRequest);

        }


        private void buttonGetTempCalib_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetTempCalib();
        }

        private void GetTempCalib()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC10.GET_TEMPCALIB;
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetTempCalib_Click(object sender, EventArgs e)
        {
            SetTempCalib();
        }

        /// <summary>
        /// Sent as hundredths, rounded: 0.35 becomes 35. The GET_TEMPCALIB branch
        /// divides by 100 again.
        /// </summary>
        private void SetTempCalib()
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            float fvalue;
            try
            {
                fvalue = Single.Parse(textBoxTempCalib.Text.Trim());
                fvalue = fvalue * 100;
            }
            catch (Exception)
            {
                MessageBox.Show("温度校准输入错误");
                return;
            }


            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC10.SET_TEMPCALIB;
            IList<DataUnion> dataList = commRequest.data;
            DataUnion dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (ushort)(short)Math.Round(fvalue);
            dataList.Add(dataUnion);
            commService.AddUserRequest(commRequest);

        }
        /// <summary>
        /// Cycles uS/cm, then dS/m, then mS/cm, then back. Only the field changes, so the display
        /// follows on the next measurement reply.
        /// </summary>
        private void labelECUnit_Click(object sender, EventArgs e)
        {
            if (ecUnit == MEC10DataModel.ECUNIT_US_CM)
            {
                ecUnit = MEC10DataModel.ECUNIT_DS_M;
            }
            else if (ecUnit == MEC10DataModel.ECUNIT_DS_M)
            {
                ecUnit = MEC10DataModel.ECUNIT_MS_CM;
            }
            else
            {
                ecUnit = MEC10DataModel.ECUNIT_US_CM;
            }
        }
        /// <summary>
        /// Cycles mg/L, then ppm, then ppt, then back to mg/L. Any value not handled earlier goes
        /// back to mg/L.
        /// </summary>
        private void labelSaltUnit_Click(object sender, EventArgs e)
        {
            if (saltUnit == MEC10DataModel.SALTUNIT_MG_L)
            {
                saltUnit = MEC10DataModel.SALTUNIT_PPM;
            }
            else if (saltUnit == MEC10DataModel.SALTUNIT_PPM)
            {
                saltUnit = MEC10DataModel.SALTUNIT_PPT;
            }
            else
            {
                saltUnit = MEC10DataModel.SALTUNIT_MG_L;
            }
        }
        /// <summary>
        /// Same cycle for TDS, applied on the next measurement.
        /// </summary>
        private void labelTDSUnit_Click(object sender, EventArgs e)
        {
            if (tdsUnit == MEC10DataModel.TDSUNIT_MG_L)
            {
                tdsUnit = MEC10DataModel.TDSUNIT_PPM;
            }
            else if (tdsUnit == MEC10DataModel.TDSUNIT_PPM)
            {
                tdsUnit = MEC10DataModel.TDSUNIT_PPT;
            }
            else
            {
                tdsUnit = MEC10DataModel.TDSUNIT_MG_L;
            }
        }

        private void buttonGetVWCUDF_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetEpsilonCalibSeg();
            GetEpsilonCalibSegCoff();
        }

        private void GetEpsilonCalibSeg()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC10.GET_EPCALIBSEG;
            commService.AddUserRequest(commRequest);
        }

        private void GetEpsilonCalibSegCoff()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC10.GET_EPCALIBSEGCOFF;
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetVWCUDF_Click(object sender, EventArgs e)
        {
            if (!SetEpsilonCalibSeg()) return;
            SetEpsilonCalibSegCoff();
        }

        /// <summary>
        /// Each boundary must lie between 0 and 81.88 and be larger than the one before; the first
        /// may be 0 because lastValue starts at -1. Any failure, including a parse error, stops the
        /// whole write and shows the exception text.
        /// </summary>
        private bool SetEpsilonCalibSeg()
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return false;
            }
            try
            {

                CommRequest commRequest = new CommRequest();
                commRequest.command = (int)ENUM_COMMAND_MEC10.SET_EPCALIBSEG;
                IList<DataUnion> dataList = commRequest.data;
                float lastValue = -1;
                for (int i = 0; i < arrayEpCalibSeg.Length; i++)
                {
                    float fvalue = Single.Parse(arrayEpCalibSeg[i].Text.Trim());
                    if (fvalue < 0)
                    {
                        throw new Exception(ResourcesMEC10.ResourceManager.GetString("VALIDATE_SEGMENT_GT_0Pt88"));
                    }
                    if (fvalue > 81.88)
                    {
                        throw new Exception(ResourcesMEC10.ResourceManager.GetString("VALIDATE_SEGMENT_LT_81Pt88"));
                    }
                    if (fvalue > lastValue)
                    {
                        lastValue = fvalue;
                    }
                    else
                    {
                        throw new Exception(ResourcesMEC10.ResourceManager.GetString("VALIDATE_SEGMENT_DISORDER"));
                    }
                    // Hundredths, rounded: 12.34 becomes 1234.
                    ushort value = (ushort)Math.Round(fvalue * 100.0);
                    DataUnion dataUnion = new DataUnion();
                    dataUnion.USHORT16_0 = value;
                    dataList.Add(dataUnion);
                }
                commService.AddUserRequest(commRequest);
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Splits each of the sixteen floats into two registers, bytes 0 and 1 first, then bytes 2
        /// and 3: the layout the GET_EPCALIBSEGCOFF branch puts back together. A parse error in any
        /// box stops the whole write with the exception text.
        /// </summary>
        private void SetEpsilonCalibSegCoff()
        {
            try
            {
                CommRequest commRequest = new CommRequest();
                commRequest.command = (int)ENUM_COMMAND_MEC10.SET_EPCALIBSEGCOFF;
                IList<DataUnion> dataList = commRequest.data;



                for (int i = 0; i < 4; i++)//Number of segments is 4
                {
                    for (int j = 0; j < 4; j++)//Each segment has 4 coffs
                    {
                        float coffValue = Single.Parse(arrayEpCalibSegCoff[i][j].Text.Trim());

                        DataUnion dataUnion = new DataUnion();
                        dataUnion.Float0 = coffValue;
                        byte LSB = dataUnion.UBYTE8_0;
                        byte MSB1 = dataUnion.UBYTE8_1;
                        byte MSB2 = dataUnion.UBYTE8_2;
                        byte MSB = dataUnion.UBYTE8_3;

                        dataUnion = new DataUnion();
                        dataUnion.UBYTE8_0 = LSB;
                        dataUnion.UBYTE8_1 = MSB1;
                        dataList.Add(dataUnion);

                        dataUnion = new DataUnion();
                        dataUnion.UBYTE8_0 = MSB2;
                        dataUnion.UBYTE8_1 = MSB;
                        dataList.Add(dataUnion);

                    }
                }
                commService.AddUserRequest(commRequest);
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
        /// Queues the air and water reads one after the other; each reply updates its own box and
        /// range color.
        /// </summary>
        private void buttonGetVWCCalib_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetCalibAir();
            GetCalibWater();
        }
        private void buttonGetVwcEcCompensate_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetVwcEcCompensate();
        }

        private void buttonSetVwcEcCompensate_Click(object sender, EventArgs e)
        {
            SetVwcEcCompensate();
        }

        /// <summary>
        /// Writes the compensation choice as one register; the reply branch re-reads it.
        /// </summary>
        private void SetVwcEcCompensate()
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC10.SET_VWCECCOMPENSATE;
            IList<DataUnion> dataList = commRequest.data;
            DataUnion dataUnion;
            if (comboBoxVwcEcCompensate.SelectedValue == null)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (ushort)(int)comboBoxVwcEcCompensate.SelectedValue;
            dataList.Add(dataUnion);
            commService.AddUserRequest(commRequest);
        }

        private void GetVwcEcCompensate()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC10.GET_VWCECCOMPENSATE;
            commService.AddUserRequest(commRequest);
        }

        private void buttonGetTempSensorSel_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetTempSensorSel();
        }

        private void GetTempSensorSel()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC10.GET_TEMPSENSORSEL;
            commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Writes the temperature sensor selection; its reply branch re-reads the setting.
        /// </summary>
        private void SetTempSensorSel()
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_MEC10.SET_TEMPSENSORSEL;
            IList<DataUnion> dataList = commRequest.data;
            DataUnion dataUnion;
            if (comboBoxTempSensorSel.SelectedValue == null)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (ushort)(int)comboBoxTempSensorSel.SelectedValue;
            dataList.Add(dataUnion);
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetTempSensorSel_Click(object sender, EventArgs e)
        {
            SetTempSensorSel();
        }

        /// <summary>
        /// Same gated single-point write as the other DAC spin boxes, for this control's own
        /// register index.
        /// </summary>
        private void nudVLOC_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort value = (ushort)nudVLOC.Value;
                SetDacCalib(MEC10DataModel.MBR_DACCALIBIDX_VLOC, value);
                IsSpinProcessed = false;
            }
        }       

        private void nudILOC_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort value = (ushort)nudILOC.Value;
                SetDacCalib(MEC10DataModel.MBR_DACCALIBIDX_ILOC, value);
                IsSpinProcessed = false;
            }
        }      

        private void nudVHIC_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort value = (ushort)nudVHIC.Value;

                SetDacCalib(MEC10DataModel.MBR_DACCALIBIDX_VHIC, value);
                IsSpinProcessed = false;
            }
        }           

        private void nudIHIC_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort value = (ushort)nudIHIC.Value;
          
                SetDacCalib(MEC10DataModel.MBR_DACCALIBIDX_IHIC, value);
                IsSpinProcessed = false;
            }
        }






    }
}
