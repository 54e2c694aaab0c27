/*
 * Runs a device settings panel: it opens a communication session, sends read and write commands to
 * the device, and shows each reply in its text boxes and combo boxes. Each action builds a
 * CommRequest holding a command code and a list of 16-bit DataUnion words, then queues it on a
 * CommSrviceSIS10 service whose DoWork loop runs on its own thread. Replies come back through the
 * MessageSend event. _subthread_MessageSend moves each reply onto the UI thread, and Message
 * decodes it; after most write commands Message also queues the matching read, so the screen shows
 * what the device now holds. The shared session state is commService: it is non-null only between
 * a successful start and Stop, and every queueing helper uses it directly. UCSIS10_Load must run
 * before replies arrive, because it binds the combo lists and builds the calibration text box
 * arrays that Message writes into.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;
using System.Globalization;
using Com.DrasaRen.SensorOneSet.Properties;

using Com.DrasaRen.SensorOneSet.Common;

namespace Com.DrasaRen.SensorOneSet.GUI.SIS10
{
    public partial class UCSIS10 : UserControl,ICommController
    {
        /// <summary>
        /// Five boundary text boxes, built in UCSIS10_Load. Index i is the i-th 16-bit word both in
        /// a GET_EPCALIBSEG reply and in the SET_EPCALIBSEG request, so reordering the array
        /// reorders the values on the wire.
        /// </summary>
        private TextBox[] arrayEpCalibSeg;
        /// <summary>
        /// Sixteen coefficient boxes in four rows of four. Row r holds the segment between
        /// boundaries r and r+1, and column c holds the c-th coefficient. Each entry is one float
        /// carried as two words. Both the GET_EPCALIBSEGCOFF decoder and SetEpsilonCalibSegCoff
        /// walk this grid row by row in this order.
        /// </summary>
        private TextBox[][] arrayEpCalibSegCoff;

        /// <summary>
        /// Win32 GetFocus returns the handle of the window that has keyboard focus in the calling
        /// thread's message queue, or zero when there is none. GetFocusedControl maps that handle
        /// back to a WinForms control.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr GetFocus();
        /// <summary>
        /// Assigning through this property also rewrites the session summary text. Assigning the
        /// public field directly, as the start and stop code does, leaves that text unchanged.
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
                // setCommParams reads several fields of the new value, so the setter needs a
                // non-null argument.
                setCommParams();
            }
        }
        /// <summary>
        /// Holds the parameters of the current or next session. Stop resets it to null, and
        /// buttonStartComm_Click fills it again from GlobalData or from the parameter dialog.
        /// </summary>
        public DeviceCommParams deviceCommParams = null;
        /// <summary>
        /// Non-null only while a session exists: buttonStartComm_Click creates it, Stop clears it,
        /// and IsRunning tests exactly this reference. The Get helpers and RefreshDeviceParams use
        /// it without a check, so their callers call IsRunning first.
        /// </summary>
        CommSrviceSIS10 commService = null;
        /// <summary>
        /// Display unit for the EC reading, read only when a GET_MEASVALUE reply is formatted;
        /// labelECUnit_Click cycles it. Only how Message scales and labels the value changes;
        /// nothing is sent to the device.
        /// </summary>
        int ecUnit = SIS10DataModel.ECUNIT_US_CM;
        /// <summary>
        /// Display unit for the salt reading, used the same way as ecUnit and cycled by
        /// labelSaltUnit_Click.
        /// </summary>
        int saltUnit = SIS10DataModel.SALTUNIT_MG_L;
        /// <summary>
        /// Cycled by labelTDSUnit_Click, which InitializeComponent attaches to the click event of
        /// labelNUnit.
        /// </summary>
        int tdsUnit = SIS10DataModel.TDSUNIT_MG_L;
        /// <summary>
        /// The control registers itself with the CommPortManager singleton as soon as it is
        /// created, before any session exists.
        /// </summary>
        public UCSIS10()
        {
            InitializeComponent();
            CommPortManager.GetInstance().AddCloseableWindow(this);
        }
        /// <summary>
        /// Starts a session in a fixed order: stop the registered controllers, obtain parameters,
        /// create the service and hook its reply event, start the worker thread, queue the initial
        /// reads, then switch the buttons. RefreshDeviceParams uses commService directly, so it
        /// must stay after the service is assigned.
        /// </summary>
        private void buttonStartComm_Click(object sender, EventArgs e)
        {
            // Every registered controller is asked to stop before a new service is created.
            CommPortManager.GetInstance().StopAllCommController();
            // Parameters chosen elsewhere are taken once and the global slot is cleared. A second
            // start with no new choice therefore falls through to the dialog below.
            deviceCommParams = GlobalData.SelectedDeviceCommParams;
            GlobalData.SelectedDeviceCommParams = null;
            // With no preselected parameters the user is asked for them. Cancelling returns before
            // anything is created, leaving commService null and the buttons as they were.
            if (deviceCommParams == null)
            {
                FormDeviceCommParams fdevcp = new FormDeviceCommParams();

                if (DialogResult.OK==fdevcp.ShowDialog())
                {
                    deviceCommParams = fdevcp.deviceCommParams;
                    // Only this dialog path refreshes the summary text; parameters taken from
                    // GlobalData keep whatever summary was already shown.
                    setCommParams();
                }
                else
                {
                    return;
                }
            }

            // A fresh service is created for each session. Its MessageSend event is raised on the
            // worker thread, which is why the handler goes through Invoke.
            commService = new CommSrviceSIS10(deviceCommParams);
            commService.MessageSend += new CommSrviceSIS10.MessageEventHandler(_subthread_MessageSend);

            // The new thread runs the service's DoWork loop.
            Thread thread = new Thread(new ThreadStart(commService.DoWork));
            // 最初修改为主程序线程实时同步，现修改为保存在Settings中的语言设定

            int lang = 0;
            // Index 0 selects zh-CN and any other value selects en-US, so an index of 1 or 2 both
            // give English. The culture is assigned before Start, so resource lookups on the
            // worker thread use it from the beginning.
            lang = Properties.Settings.Default.LANGUAGE_IDX;

            if (lang==0)
            {
                thread.CurrentUICulture = new System.Globalization.CultureInfo("zh-CN");
            }
            else
            {
                thread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
            }

            thread.Name = "CommServiceSIS10";
            // Start is followed by a busy wait until IsAlive turns true; only after that are the
            // initial reads queued.
            thread.Start();
            while (!thread.IsAlive) ;

            // Queues the seven initial reads; their replies fill the panel as they arrive.
            RefreshDeviceParams();

            // These three lines mark the session as running, and Stop reverses all three.
            buttonStartComm.Enabled = false;
            buttonStopComm.Enabled = true;
            progressBar.Style = ProgressBarStyle.Marquee;
        }
        /// <summary>
        /// Queues reads in this order: module info, device name and version, serial settings,
        /// measured values, soil type, boundary table and coefficient table. The measured-value
        /// read goes through AddCommonRequest and the other six through AddUserRequest. Because it
        /// uses commService directly, callers need a running session; Message handles the replies
        /// one by one.
        /// </summary>
        void RefreshDeviceParams()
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
        /// Stop is public, so code outside this control can end the session the same way.
        /// </summary>
        private void buttonStopComm_Click(object sender, EventArgs e)
        {
            Stop();
        }
    
        /// <summary>
        /// Binds each combo box to a list from SIS10DataModel, showing Name and storing Value, so
        /// later code reads and sets selections by the device's numeric code through SelectedValue.
        /// Most boxes are then cleared with SelectedIndex -1 until a device reply selects a value.
        /// Protocol and baud rate keep the first item that binding selects, and soil type is put at
        /// index 0 explicitly.
        /// </summary>
        private void UCSIS10_Load(object sender, EventArgs e)
        {
            #region 初始化combobox
            comboBoxUsartProtocol.DataSource = SIS10DataModel.commProtocol;
            comboBoxUsartProtocol.DisplayMember = "Name";
            comboBoxUsartProtocol.ValueMember = "Value";

            comboBoxUsartBaudrate.DataSource = SIS10DataModel.commBaudrate;
            comboBoxUsartBaudrate.DisplayMember = "Name";
            comboBoxUsartBaudrate.ValueMember = "Value";

            comboBoxUsartDataBits.DataSource = SIS10DataModel.commDatabits;
            comboBoxUsartDataBits.DisplayMember = "Name";
            comboBoxUsartDataBits.ValueMember = "Value";
            // Clearing the selection leaves SelectedValue null until a reply arrives or the user
            // picks an entry. The Set handlers unbox SelectedValue to int, so each of these boxes
            // needs a selection before its Set button is used.
            comboBoxUsartDataBits.SelectedIndex = -1;


            comboBoxUsartParity.DataSource = SIS10DataModel.commParity;
            comboBoxUsartParity.DisplayMember = "Name";
            comboBoxUsartParity.ValueMember = "Value";
            comboBoxUsartParity.SelectedIndex = -1;

           
            comboBoxUsartStopBits.DataSource = SIS10DataModel.commStopbits;
            comboBoxUsartStopBits.DisplayMember = "Name";
            comboBoxUsartStopBits.ValueMember = "Value";
            comboBoxUsartStopBits.SelectedIndex = -1;

            comboBoxSensorType.DataSource = SIS10DataModel.sensorType;
            comboBoxSensorType.DisplayMember = "Name";
            comboBoxSensorType.ValueMember = "Value";
            comboBoxSensorType.SelectedIndex = -1;

            comboBoxOutputType.DataSource = SIS10DataModel.outputType;
            comboBoxOutputType.DisplayMember = "Name";
            comboBoxOutputType.ValueMember = "Value";
            comboBoxOutputType.SelectedIndex = -1;

            comboBoxECUpperRange.DataSource = SIS10DataModel.ecUpperRange;
            comboBoxECUpperRange.DisplayMember = "Name";
            comboBoxECUpperRange.ValueMember = "Value";
            comboBoxECUpperRange.SelectedIndex = -1;

            comboBoxMSUpperRange.DataSource = SIS10DataModel.msUpperRange;
            comboBoxMSUpperRange.DisplayMember = "Name";
            comboBoxMSUpperRange.ValueMember = "Value";
            comboBoxMSUpperRange.SelectedIndex = -1;

            comboBoxVwcEcCompensate.DataSource = SIS10DataModel.ecVwcEcCompensate;
            comboBoxVwcEcCompensate.DisplayMember = "Name";
            comboBoxVwcEcCompensate.ValueMember = "Value";
            comboBoxVwcEcCompensate.SelectedIndex = -1;

            comboBoxTempSensorSel.DataSource = SIS10DataModel.tempSensorSel;
            comboBoxTempSensorSel.DisplayMember = "Name";
            comboBoxTempSensorSel.ValueMember = "Value";
            comboBoxTempSensorSel.SelectedIndex = -1;


            comboBoxSoilType.DataSource = SIS10DataModel.soilType;
            comboBoxSoilType.DisplayMember = "Name";
            comboBoxSoilType.ValueMember = "Value";
            // Soil type starts at its first entry rather than empty.
            comboBoxSoilType.SelectedIndex = 0;


            comboBoxTempUnit.DataSource = SIS10DataModel.tempUnit;
            comboBoxTempUnit.DisplayMember = "Name";
            comboBoxTempUnit.ValueMember = "Value";
            comboBoxTempUnit.SelectedIndex = -1;
            #endregion

            // Initial state with no session: only Start is enabled and the bar shows no marquee.
            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            progressBar.Style = ProgressBarStyle.Blocks;

            // Each ControlMoveResize is built for its effect on the group box it receives together
            // with this control. Neither object is kept in a field.
            ControlMoveResize cmr = new ControlMoveResize(groupBoxFactoryConfig, this);
            groupBoxFactoryConfig.Visible = true;

            ControlMoveResize cmrvwc = new ControlMoveResize(groupBoxVWCUDF, this);
            groupBoxVWCUDF.Visible = true;

            // The net effect of these assignments is that the factory group starts hidden while
            // the VWC group stays visible.
            groupBoxFactoryConfig.Visible = false;

            // The serial number box is locked too, and the module info Fill and Set buttons are
            // hidden. In this state the module info group only displays values that come from
            // GET_MODINFO replies.
            textBoxDeviceManuDate.Enabled = false;//出厂时间不可编辑必须按FILL时间按钮
            textBoxDeviceManuTime.Enabled = false;
            textBoxDeviceSerNo.Enabled = false;
            buttonFillModInfo.Visible = false;
            buttonSetModInfo.Visible = false;



            // Boundaries 0 to 4 in order, matching their word order on the wire.
            arrayEpCalibSeg = new TextBox[] {textBoxEpsilonCalibSeg0,
                                             textBoxEpsilonCalibSeg1,
                                             textBoxEpsilonCalibSeg2,
                                             textBoxEpsilonCalibSeg3,
                                             textBoxEpsilonCalibSeg4};
            // Rows are segments 0-1, 1-2, 2-3 and 3-4, and columns are coefficients 0 to 3. The
            // decoder indexes the k-th float as [k / 4][k % 4].
            arrayEpCalibSegCoff = new TextBox[][]
                                {new TextBox[]{textBoxEpCalibSeg01Coff0,
                                               textBoxEpCalibSeg01Coff1,
                                               textBoxEpCalibSeg01Coff2,
                                               textBoxEpCalibSeg01Coff3},
                                 new TextBox[]{textBoxEpCalibSeg12Coff0,
                                               textBoxEpCalibSeg12Coff1,
                                               textBoxEpCalibSeg12Coff2,
                                               textBoxEpCalibSeg12Coff3},
                                 new TextBox[]{textBoxEpCalibSeg23Coff0,
                                               textBoxEpCalibSeg23Coff1,
                                               textBoxEpCalibSeg23Coff2,
                                               textBoxEpCalibSeg23Coff3},
                                 new TextBox[]{textBoxEpCalibSeg34Coff0,
                                               textBoxEpCalibSeg34Coff1,
                                               textBoxEpCalibSeg34Coff2,
                                               textBoxEpCalibSeg34Coff3}};



        }
        /// <summary>
        /// Runs on the worker thread. Control.Invoke runs Message on the UI thread and blocks until
        /// it returns, so replies from this worker are handled one at a time in the order it raises
        /// them. Invoke rethrows exceptions thrown inside Message. The empty catch discards those
        /// exceptions as well as Invoke failures after the control's handle is gone.
        /// </summary>
        private void _subthread_MessageSend(object sender, MessageEventArgs e)
        {
            try
            {
                MessageHandler handler = new MessageHandler(Message);
                Invoke(handler, new object[] { e });
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Used for results that need acknowledgement: the status line gets the timestamped text,
        /// and a modal box shows the same text.
        /// </summary>
        private void SetCurrentStatusAndShowMessage(String message)
        {
            textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
            MessageBox.Show(textBoxCurrentStatus.Text);
        }
        /// <summary>
        /// The timestamp prefix is DateTime.Now formatted with the current culture.
        /// </summary>
        private void SetCurrentStatus(String message)
        {
            textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
        }
        /// <summary>
        /// Runs on the UI thread for every reply. On success each case reads payload words from
        /// cres.data by position, so it relies on the device returning at least the words it
        /// indexes.
        /// </summary>
        public void Message(MessageEventArgs e)
        {
            CommResponse cres = e.commRespose;
            // The reply carries the command as an int, and casting it back to the enum selects the
            // case.
            ENUM_COMMAND_SIS10 command = (ENUM_COMMAND_SIS10)cres.command;
            if (cres.errorCode != 0)
            {
                // Red means a non-zero errorCode and light green means success. The colour is set
                // before any command-specific branch, so a command code with no case below changes
                // only this colour.
                textBoxCurrentStatus.BackColor = Color.Red;
 
            }
            else
            {
                textBoxCurrentStatus.BackColor = Color.LightGreen;
            }
            #region Message
            switch (command)
            {

                // Eight words in fixed order: temperature, water content, EC, salt, N, P, K and
                // epsilon. Temperature, water content and epsilon are signed hundredths; the
                // others are whole numbers, scaled only by the chosen display unit.
                case ENUM_COMMAND_SIS10.GET_MEASVALUE:
                    if (cres.errorCode != 0)
                    {
                        String INFO_GET_MEASVALUE_FAIL = (String)Properties.Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_FAIL");
                        SetCurrentStatus(INFO_GET_MEASVALUE_FAIL + "\t" + cres.errorText);
                    }
                    else
                    {
                        
                        #region 处理量测值

                        // Example: word 2345 shows 23.45, and word -150 shows -1.5, because the
                        // default ToString drops trailing zeros.
                        Int16 intTmp = cres.data[0].SHORT16_0;

                        textBoxMSVTemp.Text = ((float)intTmp / 100.0).ToString();
                        intTmp = cres.data[1].SHORT16_0;
                        textBoxVWC.Text = ((float)intTmp / 100.0).ToString();
                        // EC arrives as a whole number in uS/cm. For dS/m and mS/cm it is divided
                        // by 1000 and shown with three decimals, so word 1530 shows 1530, 1.530 or
                        // 1.530.
                        intTmp = cres.data[2].SHORT16_0;
                        float convertTempFloat = intTmp;

                        // These are three separate ifs, not else-ifs. labelECUnit_Click only ever
                        // sets one of the three values, so exactly one branch runs.
                        if (this.ecUnit == SIS10DataModel.ECUNIT_US_CM)
                        {
                            textBoxECTempCalibed.Text = convertTempFloat.ToString("0");
                            labelECUnit.Text = "uS/cm";
                        }
                        if (this.ecUnit == SIS10DataModel.ECUNIT_DS_M)
                        {
                            convertTempFloat = convertTempFloat / 1000;
                            textBoxECTempCalibed.Text = convertTempFloat.ToString("0.000");
                            labelECUnit.Text = "dS/m";
                        }
                        if (this.ecUnit == SIS10DataModel.ECUNIT_MS_CM)
                        {
                            convertTempFloat = convertTempFloat / 1000;
                            textBoxECTempCalibed.Text = convertTempFloat.ToString("0.000");
                            labelECUnit.Text = "mS/cm";
                        }
                        // Salt word: mg/L shows the raw integer, ppm shows the same value with
                        // three decimals (250 becomes 250.000), and ppt divides by 1000 (250
                        // becomes 0.250). The unit label follows whichever branch runs.
                        intTmp = cres.data[3].SHORT16_0;
                        convertTempFloat = intTmp;
                        if (this.saltUnit == SIS10DataModel.SALTUNIT_MG_L)
                        {
                            textBoxSalt.Text = convertTempFloat.ToString("0");
                            labelSaltUnit.Text = "mg/L";
                        }
                        if (this.saltUnit == SIS10DataModel.SALTUNIT_PPM)
                        {
                            textBoxSalt.Text = convertTempFloat.ToString("0.000");
                            labelSaltUnit.Text = "ppm";
                        }
                        if (this.saltUnit == SIS10DataModel.SALTUNIT_PPT)
                        {
                            convertTempFloat = convertTempFloat / 1000;
                            textBoxSalt.Text = convertTempFloat.ToString("0.000");
                            labelSaltUnit.Text = "ppt";
                        }
                        // N, P and K are shown unscaled.
                        intTmp = cres.data[4].SHORT16_0;
                        textBoxN.Text = ((float)intTmp).ToString();
                        intTmp = cres.data[5].SHORT16_0;
                        textBoxP.Text = ((float)intTmp).ToString();
                        intTmp = cres.data[6].SHORT16_0;
                        textBoxK.Text = ((float)intTmp).ToString();
                        // Epsilon is in signed hundredths like temperature, so 812 shows 8.12.
                        intTmp = cres.data[7].SHORT16_0;
                        textBoxEpsilon.Text = ((float)intTmp / 100.0).ToString();
                        SetCurrentStatus((String)Properties.Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_OK") + "\t" + cres.errorText);
                        #endregion
                    }
                    break;

                // Two words: the soil type code for its combo and the temperature unit code. The
                // label shows ℃ only when the unit equals CONST_TEMPUNIT_C and ℉ for any other
                // code. This reply does not refresh the coefficient boxes that SetSoilType reads.
                case ENUM_COMMAND_SIS10.GET_SOILTYPE:
                    if (cres.errorCode != 0)
                    {
                        String INFO_GET_SOILTYPE_FAIL = (String)Properties.ResourcesSIS10.ResourceManager.GetString("GET_SOILTYPE_FAIL");
                        String INFO_OPERATION_RESULT = INFO_GET_SOILTYPE_FAIL + "\t" + cres.errorText;
                        SetCurrentStatus(INFO_OPERATION_RESULT);
                    }
                    else
                    {
                        UInt16 uintTmp = cres.data[0].USHORT16_0;

                        // The word is boxed as an int so that it matches the type of the Value
                        // members bound in UCSIS10_Load.
                        comboBoxSoilType.SelectedValue = (int)uintTmp;

                        uintTmp = cres.data[1].USHORT16_0;

                        comboBoxTempUnit.SelectedValue = (int)uintTmp;

                        if(uintTmp== SIS10DataModel.CONST_TEMPUNIT_C)
                        {
                            labelTempUnit.Text = "℃";
                        }
                        else
                        {
                            labelTempUnit.Text = "℉";
                        }



                        String INFO_GET_SOILTYPE_OK = (String)Properties.ResourcesSIS10.ResourceManager.GetString("GET_SOILTYPE_OK");
                        String INFO_OPERATION_RESULT = INFO_GET_SOILTYPE_OK + "\t" + cres.errorText;
                        SetCurrentStatus(INFO_OPERATION_RESULT);
                    }
                    break;
                // The write result is shown in a modal box and in the status line. GetSoilType
                // then re-reads the stored values whether or not the write succeeded. The other
                // Set cases follow this pattern unless noted.
                case ENUM_COMMAND_SIS10.SET_SOILTYPE:
                    if (cres.errorCode != 0)
                    {
                        String INFO_SET_SOILTYPE_FAIL = (String)Properties.ResourcesSIS10.ResourceManager.GetString("SET_SOILTYPE_FAIL");
                        String INFO_OPERATION_RESULT = INFO_SET_SOILTYPE_FAIL + "\t" + cres.errorText;
                        MessageBox.Show(INFO_OPERATION_RESULT);
                        SetCurrentStatus(INFO_OPERATION_RESULT);
                    }
                    else
                    {
                        String INFO_SET_SOILTYPE_OK = (String)Properties.ResourcesSIS10.ResourceManager.GetString("SET_SOILTYPE_OK");
                        String INFO_OPERATION_RESULT = INFO_SET_SOILTYPE_OK + "\t" + cres.errorText;
                        MessageBox.Show(INFO_OPERATION_RESULT);
                        SetCurrentStatus(INFO_OPERATION_RESULT);
                    }
                    GetSoilType();
                    break;
                // Four unsigned words fill the N, P, K and SALT coefficient boxes as integers.
                // SetSoilType parses the same N, P and K boxes as fractional coefficients, with
                // other ranges and scaling.
                case ENUM_COMMAND_SIS10.GET_COFF_NPK:
                    if (cres.errorCode != 0)
                    {
                        String INFO_GET_COFFNPK_FAIL = (String)Properties.ResourcesSIS10.ResourceManager.GetString("GET_COFFNPK_FAIL");
                        String INFO_OPERATION_RESULT = INFO_GET_COFFNPK_FAIL + "\t" + cres.errorText;
                        SetCurrentStatus(INFO_OPERATION_RESULT);
                    }
                    else
                    {
                        UInt16 uintTmp = cres.data[0].USHORT16_0;

                        textBoxCoffN.Text = uintTmp.ToString();

                        uintTmp = cres.data[1].USHORT16_0;

                        textBoxCoffP.Text = uintTmp.ToString();

                        uintTmp = cres.data[2].USHORT16_0;

                        textBoxCoffK.Text = uintTmp.ToString();

                        uintTmp = cres.data[3].USHORT16_0;

                        textBoxCoffSALT.Text = uintTmp.ToString();

                        String INFO_GET_COFFNPK_OK = (String)Properties.ResourcesSIS10.ResourceManager.GetString("GET_COFFNPK_OK");
                        String INFO_OPERATION_RESULT = INFO_GET_COFFNPK_OK + "\t" + cres.errorText;
                        SetCurrentStatus(INFO_OPERATION_RESULT);
                    }
                    break;
                case ENUM_COMMAND_SIS10.SET_COFF_NPK:
                    if (cres.errorCode != 0)
                    {
                        String INFO_SET_COFFNPK_FAIL = (String)Properties.ResourcesSIS10.ResourceManager.GetString("SET_COFFNPK_FAIL");
                        String INFO_OPERATION_RESULT = INFO_SET_COFFNPK_FAIL + "\t" + cres.errorText;
                        MessageBox.Show(INFO_OPERATION_RESULT);
                        SetCurrentStatus(INFO_OPERATION_RESULT);

                    }
                    else
                    {
                        String INFO_SET_COFFNPK_OK = (String)Properties.ResourcesSIS10.ResourceManager.GetString("SET_COFFNPK_OK");
                        String INFO_OPERATION_RESULT = INFO_SET_COFFNPK_OK + "\t" + cres.errorText;
                        MessageBox.Show(INFO_OPERATION_RESULT);
                        SetCurrentStatus(INFO_OPERATION_RESULT);
                    }
                    // Re-reads so the boxes show what the device stored.
                    GetCoffNPK();
                    break;
                case ENUM_COMMAND_SIS10.GET_TEMPCALIB:

                    if (cres.errorCode != 0)
                    {
                        // The status texts in these cases are string literals rather than resource
                        // lookups, so they do not change with the language setting.
                        SetCurrentStatus("读取温度校准失败\t" + cres.errorText);

                    }
                    else
                    {
                        // The offset is in signed hundredths, shown with two decimals: -125 shows
                        // -1.25 and 40 shows 0.40.
                        Int16 int16Tmp = cres.data[0].SHORT16_0;

                        float floatTmp = (float)((float)int16Tmp / 100.0);

                        textBoxTempCalib.Text = floatTmp.ToString("0.00");

                        SetCurrentStatus("读取温度校准成功\t" + cres.errorText);
                    }
                    break;
                case ENUM_COMMAND_SIS10.SET_TEMPCALIB:
                    if (cres.errorCode != 0)
                    {
                        String INFO_OPERATION_RESULT = "设置温度校准失败\t" + cres.errorText;
                        MessageBox.Show(INFO_OPERATION_RESULT);
                        SetCurrentStatus(INFO_OPERATION_RESULT);

                    }
                    else
                    {
                        String INFO_OPERATION_RESULT = "设置温度校准成功\t" + cres.errorText;
                        MessageBox.Show(INFO_OPERATION_RESULT);
                        SetCurrentStatus(INFO_OPERATION_RESULT);
                    }
                    GetTempCalib();
                    break;
                // Boundaries arrive as unsigned hundredths, so 4250 shows 42.5. The loop runs over
                // cres.data.Count, so the reply must carry no more than the five words that
                // arrayEpCalibSeg holds.
                case ENUM_COMMAND_SIS10.GET_EPCALIBSEG:
                    if (cres.errorCode != 0)
                    {
                        String INFO_OPERATION_RESULT = (String)Properties.ResourcesSIS10.ResourceManager.GetString("GET_EPCALIBSEG_FAIL");
                        String INFO_OPERATION_RESULT_TEXT = INFO_OPERATION_RESULT + "\t" + cres.errorText;
                        SetCurrentStatus(INFO_OPERATION_RESULT_TEXT);


                    }
                    else
                    {
                        String INFO_OPERATION_RESULT = (String)Properties.ResourcesSIS10.ResourceManager.GetString("GET_EPCALIBSEG_OK");
                        String INFO_OPERATION_RESULT_TEXT = INFO_OPERATION_RESULT + "\t" + cres.errorText;
                        SetCurrentStatus(INFO_OPERATION_RESULT_TEXT);
                        // With checkBoxKeepCoffs ticked, the status still reports success, but the
                        // boxes keep the user's values and a modal box says the table is locked.
                        if (!checkBoxKeepCoffs.Checked)
                        {
                            for (int i = 0; i < cres.data.Count; i++)
                            {
                                UInt16 int16 = cres.data[i].USHORT16_0;
                                Single convertTemp = (Single)((Single)int16 / 100.0);
                                arrayEpCalibSeg[i].Text = convertTemp.ToString();

                            }

                        }
                        else
                        {
                            MessageBox.Show((String)Properties.ResourcesSIS10.ResourceManager.GetString("UDF_TABLEDATA_LOCKED"));
                        }


                    }
                    break;
                // Both tables are re-read after a boundary write, just as after a coefficient
                // write. One click on this group's Set button sends both writes and so leads to
                // four reads.
                case ENUM_COMMAND_SIS10.SET_EPCALIBSEG:

                    if (cres.errorCode != 0)
                    {
                        String INFO_OPERATION_RESULT = (String)Properties.ResourcesSIS10.ResourceManager.GetString("SET_EPCALIBSEG_FAIL");
                        String INFO_OPERATION_RESULT_TEXT = INFO_OPERATION_RESULT + "\t" + cres.errorText;
                        MessageBox.Show(INFO_OPERATION_RESULT_TEXT);
                        SetCurrentStatus(INFO_OPERATION_RESULT_TEXT);


                    }
                    else
                    {
                        String INFO_OPERATION_RESULT = (String)Properties.ResourcesSIS10.ResourceManager.GetString("SET_EPCALIBSEG_OK");
                        String INFO_OPERATION_RESULT_TEXT = INFO_OPERATION_RESULT + "\t" + cres.errorText;
                        MessageBox.Show(INFO_OPERATION_RESULT_TEXT);
                        SetCurrentStatus(INFO_OPERATION_RESULT_TEXT);
                    }
                    GetEpsilonCalibSeg();
                    GetEpsilonCalibSegCoff();
                    break;
                case ENUM_COMMAND_SIS10.GET_EPCALIBSEGCOFF:

                    if (cres.errorCode != 0)
                    {
                        String INFO_OPERATION_RESULT = (String)Properties.ResourcesSIS10.ResourceManager.GetString("GET_EPCALIBSEGCOFF_FAIL");
                        String INFO_OPERATION_RESULT_TEXT = INFO_OPERATION_RESULT + "\t" + cres.errorText;
                        SetCurrentStatus(INFO_OPERATION_RESULT_TEXT);


                    }
                    else
                    {
                        String INFO_OPERATION_RESULT = (String)Properties.ResourcesSIS10.ResourceManager.GetString("GET_EPCALIBSEGCOFF_OK");
                        String INFO_OPERATION_RESULT_TEXT = INFO_OPERATION_RESULT + "\t" + cres.errorText;
                        SetCurrentStatus(INFO_OPERATION_RESULT_TEXT);
                        if (!checkBoxKeepCoffs.Checked)
                        {
                            // Each coefficient is a float carried in two consecutive words. The
                            // low and high bytes of word i become bytes 0 and 1 of a DataUnion,
                            // those of word i+1 become bytes 2 and 3, and Float0 reads the four
                            // bytes back. This reverses the split in SetEpsilonCalibSegCoff, so a
                            // value written there reads back unchanged. The word count must be
                            // even and at most 32, matching the sixteen boxes.
                            for (int i = 0; i < cres.data.Count; i += 2)
                            {
                                DataUnion dataUnion = new DataUnion();
                                dataUnion.UBYTE8_0 = cres.data[i].UBYTE8_0;
                                dataUnion.UBYTE8_1 = cres.data[i].UBYTE8_1;
                                dataUnion.UBYTE8_2 = cres.data[i + 1].UBYTE8_0;
                                dataUnion.UBYTE8_3 = cres.data[i + 1].UBYTE8_1;


                                // Word i starts float k = i / 2, which goes to row k / 4 and
                                // column k % 4. For example, i = 10 gives k = 5, row 1, column 1,
                                // which is textBoxEpCalibSeg12Coff1.
                                TextBox txt = arrayEpCalibSegCoff[i / 8][(i % 8) / 2];
                                txt.Text = dataUnion.Float0.ToString();

                            }
                        }
                        else
                        {
                            MessageBox.Show((String)Properties.ResourcesSIS10.ResourceManager.GetString("UDF_TABLEDATA_LOCKED"));
                        }

                    }
                    break;
                case ENUM_COMMAND_SIS10.SET_EPCALIBSEGCOFF:

                    if (cres.errorCode != 0)
                    {
                        String INFO_OPERATION_RESULT = (String)Properties.ResourcesSIS10.ResourceManager.GetString("SET_EPCALIBSEGCOFF_FAIL");
                        String INFO_OPERATION_RESULT_TEXT = INFO_OPERATION_RESULT + "\t" + cres.errorText;
                        MessageBox.Show(INFO_OPERATION_RESULT_TEXT);
                        SetCurrentStatus(INFO_OPERATION_RESULT_TEXT);


                    }
                    else
                    {
                        String INFO_OPERATION_RESULT = (String)Properties.ResourcesSIS10.ResourceManager.GetString("SET_EPCALIBSEGCOFF_OK");
                        String INFO_OPERATION_RESULT_TEXT = INFO_OPERATION_RESULT + "\t" + cres.errorText;
                        MessageBox.Show(INFO_OPERATION_RESULT_TEXT);
                        SetCurrentStatus(INFO_OPERATION_RESULT_TEXT);
                    }
                    GetEpsilonCalibSeg();
                    GetEpsilonCalibSegCoff();
                    break;
                // Shows the raw air reading and colours the box by range.
                case ENUM_COMMAND_SIS10.GET_ENGCALIBAIR:

                    if (cres.errorCode != 0)
                    {
                        SetCurrentStatus("读取空气标定失败\t" + cres.errorText);

                    }
                    else
                    {
                        UInt16 uint16Tmp = cres.data[0].USHORT16_0;

                        textBoxCalibAir.Text = uint16Tmp.ToString();

                        // The box turns yellow when the reading lies outside FACTORY_AD_AIR_LOW to
                        // FACTORY_AD_AIR_HIGH and white otherwise. Both limits count as inside the
                        // range.
                        if (uint16Tmp > SIS10DataModel.FACTORY_AD_AIR_HIGH || uint16Tmp < SIS10DataModel.FACTORY_AD_AIR_LOW)
                        {
                            textBoxCalibAir.BackColor = Color.Yellow;
                        }
                        else
                        {
                            textBoxCalibAir.BackColor = Color.White;
                        }



                        SetCurrentStatus("读取空气标定成功\t" + cres.errorText);
                    }
                    break;
                case ENUM_COMMAND_SIS10.SET_ENGCALIBAIR:
                    if (cres.errorCode != 0)
                    {
                        String INFO_OPERATION_RESULT = "设置空气标定失败\t" + cres.errorText;
                        MessageBox.Show(INFO_OPERATION_RESULT);
                        SetCurrentStatus(INFO_OPERATION_RESULT);

                    }
                    else
                    {
                        String INFO_OPERATION_RESULT = "设置空气标定成功\t" + cres.errorText;
                        MessageBox.Show(INFO_OPERATION_RESULT);
                        SetCurrentStatus(INFO_OPERATION_RESULT);
                    }
                    // Re-reads the stored air value after the write.
                    GetCalibAir();
                    break;
                case ENUM_COMMAND_SIS10.GET_ENGCALIBWATER:

                    if (cres.errorCode != 0)
                    {
                        SetCurrentStatus("读取纯水标定失败\t" + cres.errorText);
                    }
                    else
                    {
                        UInt16 uint16Tmp = cres.data[0].USHORT16_0;

                        textBoxCalibWater.Text = uint16Tmp.ToString();
                        // Same inclusive range check as the air reading, using the water limits.
                        if (uint16Tmp > SIS10DataModel.FACTORY_AD_WATER_HIGH || uint16Tmp < SIS10DataModel.FACTORY_AD_WATER_LOW)
                        {
                            textBoxCalibWater.BackColor = Color.Yellow;
                        }
                        else
                        {
                            textBoxCalibWater.BackColor = Color.White;
                        }

                        SetCurrentStatus("读取纯水标定成功\t" + cres.errorText);
                    }
                    break;
                case ENUM_COMMAND_SIS10.SET_ENGCALIBWATER:
                    if (cres.errorCode != 0)
                    {
                        String INFO_OPERATION_RESULT = "设置纯水标定失败\t" + cres.errorText;
                        MessageBox.Show(INFO_OPERATION_RESULT);
                        SetCurrentStatus(INFO_OPERATION_RESULT);
                    }
                    else
                    {
                        String INFO_OPERATION_RESULT = "设置纯水标定成功\t" + cres.errorText;
                        MessageBox.Show(INFO_OPERATION_RESULT);
                        SetCurrentStatus(INFO_OPERATION_RESULT);
                    }
                    GetCalibWater();
                    break;
                case ENUM_COMMAND_SIS10.GET_SENSORTYPE:
                    if (cres.errorCode != 0)
                    {
                        SetCurrentStatus("读取传感器类型失败\t" + cres.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取传感器类型成功\t" + cres.errorText);
                        UInt16 uint16Tmp = cres.data[0].USHORT16_0;
                        comboBoxSensorType.SelectedValue = (int)uint16Tmp;
                    }
                    break;
                case ENUM_COMMAND_SIS10.SET_SENSORTYPE:
                    if (cres.errorCode != 0)
                    {
                        String INFO_OPERATION_RESULT = "设置传感器类型失败\t" + cres.errorText;
                        MessageBox.Show(INFO_OPERATION_RESULT);
                        SetCurrentStatus(INFO_OPERATION_RESULT);
                    }
                    else
                    {
                        String INFO_OPERATION_RESULT = "设置传感器类型成功\t" + cres.errorText;
                        MessageBox.Show(INFO_OPERATION_RESULT);
                        SetCurrentStatus(INFO_OPERATION_RESULT);
                    }
                    GetSensorType();
                    break;
                // The word is widened into an Int32 here. Boxed as an int, it matches the bound
                // Value type, just as the (int) casts do in the other cases.
                case ENUM_COMMAND_SIS10.GET_OUTPUTTYPE:
                    if (cres.errorCode != 0)
                    {
                        SetCurrentStatus("读取输出类型失败\t" + cres.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取输出类型成功\t" + cres.errorText);
                        Int32 uint16Tmp = cres.data[0].USHORT16_0;
                        comboBoxOutputType.SelectedValue = uint16Tmp;
                    }
                    break;
                case ENUM_COMMAND_SIS10.SET_OUTPUTTYPE:
                    if (cres.errorCode != 0)
                    {
                        String INFO_OPERATION_RESULT = "设置输出类型失败\t" + cres.errorText;
                        MessageBox.Show(INFO_OPERATION_RESULT);
                        SetCurrentStatus(INFO_OPERATION_RESULT);
                    }
                    else
                    {
                        String INFO_OPERATION_RESULT = "设置输出类型成功\t" + cres.errorText;
                        MessageBox.Show(INFO_OPERATION_RESULT);
                        SetCurrentStatus(INFO_OPERATION_RESULT);
                    }
                    GetOutputType();
                    break;
                case ENUM_COMMAND_SIS10.GET_MSUPPERRANGE:
                    if (cres.errorCode != 0)
                    {
                        SetCurrentStatus("读取最大含水量失败\t" + cres.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取最大含水量成功\t" + cres.errorText);
                        UInt16 uint16Tmp = cres.data[0].USHORT16_0;
                        comboBoxMSUpperRange.SelectedValue = (int)uint16Tmp;
                    }
                    break;
                // Unlike the neighbouring write cases, no read is queued after this write, so the
                // combo keeps whatever the user selected.
                case ENUM_COMMAND_SIS10.SET_MSUPPERRANGE:
                    if (cres.errorCode != 0)
                    {
                        String INFO_OPERATION_RESULT = "设置最大含水量失败\t" + cres.errorText;
                        MessageBox.Show(INFO_OPERATION_RESULT);
                        SetCurrentStatus(INFO_OPERATION_RESULT);
                    }
                    else
                    {
                        String INFO_OPERATION_RESULT = "设置最大含水量成功\t" + cres.errorText;
                        MessageBox.Show(INFO_OPERATION_RESULT);
                        SetCurrentStatus(INFO_OPERATION_RESULT);
                    }
                    break;
                case ENUM_COMMAND_SIS10.GET_ECUPPERRANGE:
                    if (cres.errorCode != 0)
                    {
                        SetCurrentStatus("读取最大电导率失败\t" + cres.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取最大电导率成功\t" + cres.errorText);
                        UInt16 uint16Tmp = cres.data[0].USHORT16_0;
                        comboBoxECUpperRange.SelectedValue = (int)uint16Tmp;
                    }
                    break;
                case ENUM_COMMAND_SIS10.SET_ECUPPERRANGE:
                    if (cres.errorCode != 0)
                    {
                        String INFO_OPERATION_RESULT = "设置最大电导率失败\t" + cres.errorText;
                        MessageBox.Show(INFO_OPERATION_RESULT);
                        SetCurrentStatus(INFO_OPERATION_RESULT);
                    }
                    else
                    {
                        String INFO_OPERATION_RESULT = "设置最大电导率成功\t" + cres.errorText;
                        MessageBox.Show(INFO_OPERATION_RESULT);
                        SetCurrentStatus(INFO_OPERATION_RESULT);
                    }
                    GetECUpperRange();
                    break;
                case ENUM_COMMAND_SIS10.GET_VWCECCOMPENSATE:
                    if (cres.errorCode != 0)
                    {
                        SetCurrentStatus("读取水分电导率补偿失败\t" + cres.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取水分电导率补偿成功\t" + cres.errorText);
                        UInt16 uint16Tmp = cres.data[0].USHORT16_0;
                        comboBoxVwcEcCompensate.SelectedValue = (int)uint16Tmp;
                    }
                    break;
                case ENUM_COMMAND_SIS10.SET_VWCECCOMPENSATE:
                    if (cres.errorCode != 0)
                    {
                        String INFO_OPERATION_RESULT = "设置水分电导率补偿失败\t" + cres.errorText;
                        MessageBox.Show(INFO_OPERATION_RESULT);
                        SetCurrentStatus(INFO_OPERATION_RESULT);
                    }
                    else
                    {
                        String INFO_OPERATION_RESULT = "设置水分电导率补偿成功\t" + cres.errorText;
                        MessageBox.Show(INFO_OPERATION_RESULT);
                        SetCurrentStatus(INFO_OPERATION_RESULT);
                    }
                    GetVwcEcCompensate();
                    break;
                case ENUM_COMMAND_SIS10.GET_TEMPSENSORSEL:
                    if (cres.errorCode != 0)
                    {
                        SetCurrentStatus("读取温度传感器选择失败\t" + cres.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取温度传感器选择成功\t" + cres.errorText);
                        UInt16 uint16Tmp = cres.data[0].USHORT16_0;
                        comboBoxTempSensorSel.SelectedValue = (int)uint16Tmp;
                    }
                    break;
                case ENUM_COMMAND_SIS10.SET_TEMPSENSORSEL:
                    if (cres.errorCode != 0)
                    {
                        String INFO_OPERATION_RESULT = "设置温度传感器选择失败\t" + cres.errorText;
                        MessageBox.Show(INFO_OPERATION_RESULT);
                        SetCurrentStatus(INFO_OPERATION_RESULT);
                    }
                    else
                    {
                        String INFO_OPERATION_RESULT = "设置温度传感器选择成功\t" + cres.errorText;
                        MessageBox.Show(INFO_OPERATION_RESULT);
                        SetCurrentStatus(INFO_OPERATION_RESULT);
                    }
                    GetTempSensorSel();
                    break;
                // Two unsigned words fill the raw reading box and the EC raw reading box.
                // GetFactoryRawAD requests this reply.
                case ENUM_COMMAND_SIS10.GET_FACTORYRAWAD:
                    if (cres.errorCode != 0)
                    {
                        SetCurrentStatus("读取工厂原始AD失败\t" + cres.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取工厂原始AD成功\t" + cres.errorText);
                        UInt16 uint16Tmp = cres.data[0].USHORT16_0;
                        textBoxFactoryRawAD.Text = uint16Tmp.ToString();
                        uint16Tmp = cres.data[1].USHORT16_0;
                        textBoxECFactoryRawAD.Text = uint16Tmp.ToString();
                    }
                    break;
                case ENUM_COMMAND_SIS10.SET_ECCALIB:
                    if (cres.errorCode != 0)
                    {
                        String INFO_OPERATION_RESULT = "设置EC标定失败\t" + cres.errorText;
                        MessageBox.Show(INFO_OPERATION_RESULT);
                        SetCurrentStatus(INFO_OPERATION_RESULT);
                    }
                    else
                    {
                        String INFO_OPERATION_RESULT = "设置EC标定成功\t" + cres.errorText;
                        MessageBox.Show(INFO_OPERATION_RESULT);
                        SetCurrentStatus(INFO_OPERATION_RESULT);
                    }
                    GetECCalib();
                    break;
                // Two signed words fill the two EC calibration boxes. buttonSetEC0_Click and
                // buttonSetEC3_Click parse these boxes as unsigned, so a negative value shown here
                // fails their parse.
                case ENUM_COMMAND_SIS10.GET_ECCALIB:
                    if (cres.errorCode != 0)
                    {
                        SetCurrentStatus("读取EC校准值失败\t" + cres.errorText);
                    }
                    else
                    {
                        Int16 int16Tmp = cres.data[0].SHORT16_0;

                        textBoxECCalib0.Text = int16Tmp.ToString();
                        int16Tmp = cres.data[1].SHORT16_0;
                        textBoxECCalib3.Text = int16Tmp.ToString();
                        SetCurrentStatus("读取测量值成功\t" + cres.errorText);
                    }
                    break;
                // Builds the device text from a name part and two version words.
                case ENUM_COMMAND_SIS10.GET_DEVICE_NAMEVERSION:
                    if (cres.errorCode != 0)
                    {
                        SetCurrentStatus(Properties.Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_FAIL") + "\t" + cres.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Properties.Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_OK") + "\t" + cres.errorText);

                        // Words are copied into a buffer of MBR_DEVICE_NAMEVERSION_NUM entries.
                        // The reply must not carry more words than that, and any words it lacks
                        // stay zero.
                        Int16[] tempData = new Int16[SIS10DataModel.MBR_DEVICE_NAMEVERSION_NUM];

                        for (int i = 0; i < cres.data.Count; i++)
                        {
                            tempData[i] = cres.data[i].SHORT16_0;
                        }

                        Int16 val0 = tempData[0];
                        Int16 val1 = tempData[1];
                        Int16 val2 = tempData[2];
                        Int16 val3 = tempData[3];
                        String strTmp;
                        // The device name constant is used only when word 0 equals
                        // MODULEINFO_PRODUCT_SERIES and word 1 is 10; anything else gives the
                        // unknown-device text.
                        if (val0 == SIS10DataModel.MODULEINFO_PRODUCT_SERIES)
                        {

                            switch ((UInt16)val1)
                            {
                                case 10:
                                    {
                                        strTmp = Common.Constant.CONST_DEVICE_SIS10;
                                    }
                                    break;
                                default:
                                    {
                                        strTmp = Properties.Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
                                    }
                                    break;
                            }
                        }
                        else
                        {
                            strTmp = Properties.Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
                        }
                        strTmp += " ";
                        strTmp += "Ver";
                        String strTmpA;
                        // Each version word splits into a high byte and a low byte, so 258
                        // (0x0102) shows 1.2. The full text reads like "<name> Ver1.2 3.4".
                        strTmpA = String.Format("{0}.{1}", (tempData[2] / 256), (tempData[2] % 256));
                        strTmp += strTmpA;
                        strTmp += " ";
                        strTmpA = String.Format("{0}.{1}", (tempData[3] / 256), (tempData[3] % 256));
                        strTmp += strTmpA;
                        textBoxDeviceInfo.Text = strTmp;
                    }
                    break;
                // Four words: year, month*256+day, hour*256+minute and the serial number. The
                // buffer is one entry longer than MBR_D_MODINFO_NUM.
                case ENUM_COMMAND_SIS10.GET_MODINFO:
                    if (cres.errorCode != 0)
                    {
                        SetCurrentStatus(Properties.Resources.ResourceManager.GetString("INFO_GET_MODINFO_FAIL") + "\t" + cres.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Properties.Resources.ResourceManager.GetString("INFO_GET_MODINFO_OK") + "\t" + cres.errorText);

                        Int16[] tempData = new Int16[SIS10DataModel.MBR_D_MODINFO_NUM + 1];

                        for (int i = 0; i < cres.data.Count; i++)
                        {
                            tempData[i] = cres.data[i].SHORT16_0;
                        }
                        String strTmpA;
                        strTmpA = String.Format("{0}-{1}-{2}", tempData[0], (tempData[1] / 256), (tempData[1] % 256));
                        textBoxDeviceManuDate.Text = strTmpA;

                        // The parts are printed without zero padding, so a time word of 2309
                        // (9*256+5) shows 9:5 and 2590 shows 10:30.
                        strTmpA = String.Format("{0}:{1}", (tempData[2] / 256), (tempData[2] % 256));
                        textBoxDeviceManuTime.Text = strTmpA;

                        Int16 val3 = tempData[3];

                        textBoxDeviceSerNo.Text = val3.ToString();
                    }
                    break;
                // SetCurrentStatusAndShowMessage makes the modal box show the same timestamped
                // text as the status line; the module info is then re-read.
                case ENUM_COMMAND_SIS10.SET_MODINFO:
                    if (cres.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(Properties.Resources.ResourceManager.GetString("INFO_SET_MODINFO_FAIL") + "\t" + cres.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(Properties.Resources.ResourceManager.GetString("INFO_SET_MODINFO_OK") + "\t" + cres.errorText);
                    }
                    GetModInfo();
                    break;
                // Eight words in the order buttonSetUsart_Click sends them: address, baud rate,
                // protocol, parity, data bits, stop bits, response delay and active output
                // interval.
                case ENUM_COMMAND_SIS10.GET_USART:
                    if (cres.errorCode != 0)
                    {
                        SetCurrentStatus(Properties.Resources.ResourceManager.GetString("INFO_GET_USART_FAIL") + "\t" + cres.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Properties.Resources.ResourceManager.GetString("INFO_GET_USART_OK") + "\t" + cres.errorText);
                        Int16[] tempData = new Int16[SIS10DataModel.MBR_USART_NUM + 1];

                        for (int i = 0; i < cres.data.Count; i++)
                        {
                            tempData[i] = cres.data[i].SHORT16_0;
                        }

                        
                        // Address and the two timing values are shown as plain numbers. The four
                        // serial codes are matched against the Value lists bound to their combos.
                        textBoxUsartAddress.Text = tempData[0].ToString();
                        comboBoxUsartBaudrate.SelectedValue = (int)tempData[1];
                        comboBoxUsartProtocol.SelectedValue = (int)tempData[2];
                        comboBoxUsartParity.SelectedValue = (int)tempData[3];
                        comboBoxUsartDataBits.SelectedValue = (int)tempData[4];
                        comboBoxUsartStopBits.SelectedValue = (int)tempData[5];
                        textBoxUsartResponseDelay.Text = tempData[6].ToString();
                        textBoxUsartActiveOutputInterval.Text = tempData[7].ToString();
                    }
                    break;
                case ENUM_COMMAND_SIS10.SET_USART:
                    if (cres.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(Properties.Resources.ResourceManager.GetString("INFO_SET_USART_FAIL") + "\t" + cres.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(Properties.Resources.ResourceManager.GetString("INFO_SET_USART_OK") + "\t" + cres.errorText);
                    }
                    GetUsart();
                    break;
                // Whether or not unlocking succeeded, all seven reads of RefreshDeviceParams are
                // queued again.
                case ENUM_COMMAND_SIS10.SET_DEBUGENABLE_PASSWORD:
                    if (cres.errorCode != 0)
                    {
                        String INFO_OPERATION_RESULT = "设置解锁失败\t" + cres.errorText;

                        SetCurrentStatus(INFO_OPERATION_RESULT);
                    }
                    else
                    {
                        String INFO_OPERATION_RESULT = "设置解锁成功\t" + cres.errorText;
                        SetCurrentStatus(INFO_OPERATION_RESULT);
                    }
                    RefreshDeviceParams();
                    break;
            }
            #endregion
        }
        /// <summary>
        /// Builds the session summary. For each setting it scans the matching Constant list for the
        /// entry whose value equals the stored one and takes that entry's name. The loop breaks on
        /// a match, so when nothing matches, item keeps the last entry of that list and that
        /// entry's name is shown.
        /// </summary>
        private void setCommParams()
        {
            #region
            // The byte cast keeps only the low 8 bits, so an address of 300 would print as 44.
            Byte modbusAddress = (byte)deviceCommParams.modbusAddress;
            String commPort = deviceCommParams.commPort;
            DataItem item = null;
            for (int i = 0; i < Constant.commBaudrate.Count; i++)
            {
                item = (DataItem)Constant.commBaudrate[i];
                if (item.value == deviceCommParams.commBaudrate)
                {
                    break;
                }
            }
            String commBaudrate = item.name;
            
            for (int i = 0; i < Constant.commProtocol.Count; i++)
            {
                item = (DataItem)Constant.commProtocol[i];
                if (item.value == deviceCommParams.commProtocol)
                {
                    break;
                }
            }
            String commMode = item.name;
            for (int i = 0; i < Constant.commDatabits.Count; i++)
            {
                item = (DataItem)Constant.commDatabits[i];
                if (item.value == deviceCommParams.commDatabits)
                {
                    break;
                }
            }
            String commDatabits = item.name;
            
            for (int i = 0; i < Constant.commParity.Count; i++)
            {
                item = (DataItem)Constant.commParity[i];
                if (item.value == (int)deviceCommParams.commParity)
                {
                    break;
                }
            }
            String commParity = item.name;
            for (int i = 0; i < Constant.commStopbits.Count; i++)
            {
                item = (DataItem)Constant.commStopbits[i];
                if (item.value == (int)deviceCommParams.commStopbits)
                {
                    break;
                }
            }
            String commStopbits = item.name;
            
            // Arguments fill INFO_DEVICE_COMM_INFO in this order: address, mode, port, baud rate,
            // data bits, parity, stop bits.
            string strLPN = string.Format(Properties.Resources.ResourceManager.GetString("INFO_DEVICE_COMM_INFO"), modbusAddress, commMode, commPort, commBaudrate, commDatabits, commParity, commStopbits);
            textBoxCommParams.Text = strLPN;
            #endregion
        }

        /// <summary>
        /// Every Get button uses this guard: without a session it shows INFO_COMM_NOT_STARTED and
        /// queues nothing.
        /// </summary>
        private void buttonGetDeviceInfo_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetDeviceInfo();
        }
        /// <summary>
        /// The request carries no payload words; the GET_DEVICE_NAMEVERSION case decodes the reply.
        /// </summary>
        void GetDeviceInfo()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_SIS10.GET_DEVICE_NAMEVERSION;
            commService.AddUserRequest(commRequest);
        }
        private void buttonGetModInfo_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetModInfo();
        }

        /// <summary>
        /// The GET_MODINFO case decodes the reply. RefreshDeviceParams and the SET_MODINFO case
        /// also queue this read.
        /// </summary>
        void GetModInfo()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_SIS10.GET_MODINFO;
            commService.AddUserRequest(commRequest);
        }

        private void buttonGetUsart_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetUsart();
        }
        /// <summary>
        /// The GET_USART case decodes the reply.
        /// </summary>
        void GetUsart()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_SIS10.GET_USART;
            commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Builds eight words in the order the GET_USART case decodes them. Address, response delay
        /// and interval are parsed as unsigned 16-bit numbers, and the delay and interval must be
        /// at most 250. The first failing check shows its message and returns before anything is
        /// queued.
        /// </summary>
        private void buttonSetUsart_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_SIS10.SET_USART;
            IList<DataUnion> iList = commRequest.data;
            UInt16 uint16Value;
            DataUnion dataUnion;
            try
            {
                // Negative or non-numeric text, and values above 65535 such as "-1" or "70000",
                // all end in the input-error message.
                uint16Value = UInt16.Parse(textBoxUsartAddress.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = uint16Value;
            iList.Add(dataUnion);

            // Combo values go out as their bound Value codes cast to 16 bits. Each serial combo
            // needs a selection, because a null SelectedValue cannot be unboxed to int.
            uint16Value = (UInt16)(int)comboBoxUsartBaudrate.SelectedValue;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = uint16Value;
            iList.Add(dataUnion);
            uint16Value = (UInt16)(int)comboBoxUsartProtocol.SelectedValue;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = uint16Value;
            iList.Add(dataUnion);
            uint16Value = (UInt16)(int)comboBoxUsartParity.SelectedValue;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = uint16Value;
            iList.Add(dataUnion);
            uint16Value = (UInt16)(int)comboBoxUsartDataBits.SelectedValue;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = uint16Value;
            iList.Add(dataUnion);
            uint16Value = (UInt16)(int)comboBoxUsartStopBits.SelectedValue;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = uint16Value;
            iList.Add(dataUnion);
            try
            {
                uint16Value = UInt16.Parse(textBoxUsartResponseDelay.Text.Trim());
                // A delay of 250 is accepted and 251 is rejected. The interval check below uses
                // the same limit.
                if (uint16Value > 250)
                {
                    MessageBox.Show(Properties.Resources.ResourceManager.GetString("VALIDATE_RESPONSEDELAY"));
                    return;
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = uint16Value;
            iList.Add(dataUnion);
            try
            {
                uint16Value = UInt16.Parse(textBoxUsartActiveOutputInterval.Text.Trim());
                if (uint16Value > 250)
                {
                    MessageBox.Show(Properties.Resources.ResourceManager.GetString("VALIDATE_ACTIVEOUTPUTINTERVAL"));
                    return;
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = uint16Value;
            iList.Add(dataUnion);
            commService.AddUserRequest(commRequest);
        }
        private void buttonFillModInfo_Click(object sender, EventArgs e)
        {
            FillModInfo();
        }
        /// <summary>
        /// Stamps the current date and time into the module info boxes without zero padding and
        /// advances the serial number by one, so 1068 becomes 1069. An empty serial box is first
        /// seeded with 1068 and then advanced to 1069. Text that does not parse is replaced by 1068
        /// without advancing.
        /// </summary>
        void FillModInfo()
        {
            DateTime dateTime = DateTime.Now;
            textBoxDeviceManuDate.Text = String.Format("{0}-{1}-{2}", dateTime.Year, dateTime.Month, dateTime.Day);
            textBoxDeviceManuTime.Text = String.Format("{0}:{1}", dateTime.Hour, dateTime.Minute);
            String strSerNo = textBoxDeviceSerNo.Text.Trim();
            if (strSerNo.Equals(""))
            {
                textBoxDeviceSerNo.Text = strSerNo = "1068";
            }
            try
            {
                int serNo = UInt16.Parse(strSerNo);
                serNo++;
                textBoxDeviceSerNo.Text = serNo.ToString();
            }
            catch (Exception)
            {
                textBoxDeviceSerNo.Text = strSerNo = "1068";
            }
        }

        private void buttonSetModInfo_Click(object sender, EventArgs e)
        {
            SetModInfo();
        }
        /// <summary>
        /// Packs the module info into four words that mirror the GET_MODINFO decoder: year,
        /// month*256+day, hour*256+minute and serial number. It expects the date box in Y-M-D form
        /// and the time box in H:M form, as FillModInfo and the GET_MODINFO case write them.
        /// </summary>
        void SetModInfo()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_SIS10.SET_MODINFO;

            IList<DataUnion> iList = commRequest.data;
            UInt16 year, month, day, hour, minute, serno;
            String manuDate = textBoxDeviceManuDate.Text.Trim();
            String[] date = manuDate.Split('-');

            year = UInt16.Parse(date[0]);
            month = UInt16.Parse(date[1]);
            day = UInt16.Parse(date[2]);
            String manuTime = textBoxDeviceManuTime.Text.Trim();
            String[] time = manuTime.Split(':');
            hour = UInt16.Parse(time[0]);
            minute = UInt16.Parse(time[1]);
            serno = UInt16.Parse(textBoxDeviceSerNo.Text.Trim());

            DataUnion dataUnion;

            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = year;
            iList.Add(dataUnion);

            dataUnion = new DataUnion();
            // Example: month 3 and day 7 pack as 3*256+7 = 775.
            dataUnion.USHORT16_0 = (UInt16)(month * 256 + day);
            iList.Add(dataUnion);

            dataUnion = new DataUnion();
            // Example: 10:30 packs as 10*256+30 = 2590.
            dataUnion.USHORT16_0 = (UInt16)(hour * 256 + minute);
            iList.Add(dataUnion);

            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (UInt16)serno;
            iList.Add(dataUnion);
            commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Does the same as the refresh-all button: queues the seven reads of RefreshDeviceParams.
        /// </summary>
        private void buttonGetChnlParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            RefreshDeviceParams();
        }

        /// <summary>
        /// Asks the service to stop and drops the reference at once, without waiting for the worker
        /// thread, so IsRunning turns false immediately. The MessageSend subscription is not
        /// removed, so a reply the worker still raises afterwards still reaches Message.
        /// </summary>
        public void Stop()
        {
            if (commService != null)
            {
                commService.RequestStop();
            }
            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            // With the parameters cleared, the next start takes them from GlobalData or shows the
            // dialog again.
            deviceCommParams = null;
            progressBar.Style = ProgressBarStyle.Blocks;
            commService = null;
        }
        /// <summary>
        /// A session counts as running exactly while commService is non-null; the worker thread's
        /// state is not checked.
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
        /// Returns null when no window of this thread's message queue has focus.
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

        /// <summary>
        /// Queued through AddCommonRequest like GetMSV. The GET_FACTORYRAWAD case fills the two raw
        /// reading boxes from the reply.
        /// </summary>
        void GetFactoryRawAD()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_SIS10.GET_FACTORYRAWAD;
            commService.AddCommonRequest(commRequest);

        }

        private void buttonGetMSV_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetMSV();
        }
        /// <summary>
        /// The measured-value read goes through AddCommonRequest, while the other commands in this
        /// control use AddUserRequest.
        /// </summary>
        void GetMSV()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_SIS10.GET_MEASVALUE;
            commService.AddCommonRequest(commRequest);

        }
        private void buttonRefreshAllParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            RefreshDeviceParams();
        }

        private void buttonUnlock_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            SetDebugEnablePassword();


        }
        /// <summary>
        /// Sends the two words DEBUGENABLE_PASSWORD1 and DEBUGENABLE_PASSWORD2, in that order. The
        /// reply case then re-reads all parameters.
        /// </summary>
        void SetDebugEnablePassword()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_SIS10.SET_DEBUGENABLE_PASSWORD;
            IList<DataUnion> iList = commRequest.data;
            DataUnion dataUnion;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = SIS10DataModel.DEBUGENABLE_PASSWORD1;
            iList.Add(dataUnion);
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = SIS10DataModel.DEBUGENABLE_PASSWORD2;
            iList.Add(dataUnion);
            commService.AddUserRequest(commRequest);


        }

        private void buttonGetSensorType_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetSensorType();
        }
        /// <summary>
        /// The GET_SENSORTYPE case selects the combo entry from the reply.
        /// </summary>
        void GetSensorType()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_SIS10.GET_SENSORTYPE;

            commService.AddUserRequest(commRequest);
        }
        /// <summary>
        /// Set buttons call helpers that check the session themselves, whereas Get buttons check
        /// before calling.
        /// </summary>
        private void buttonSetSensorType_Click(object sender, EventArgs e)
        {
            SetSensorType();
        }
        /// <summary>
        /// Each single-value Set helper has this shape: a session check, one word taken from the
        /// combo's SelectedValue, then AddUserRequest. The reply case reports the result.
        /// </summary>
        void SetSensorType()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_SIS10.SET_SENSORTYPE;

            IList<DataUnion> iList = commRequest.data;
      
            DataUnion dataUnion;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (UInt16)(int)comboBoxSensorType.SelectedValue;
            iList.Add(dataUnion);

            commService.AddUserRequest(commRequest);
        }
        private void buttonGetOutputType_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetOutputType();
        }
        void GetOutputType()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_SIS10.GET_OUTPUTTYPE;

            commService.AddUserRequest(commRequest);

        }

        private void buttonSetOutputType_Click(object sender, EventArgs e)
        {
            SetOutputType();
        }
        void SetOutputType()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_SIS10.SET_OUTPUTTYPE;
            IList<DataUnion> iList = commRequest.data;
            DataUnion dataUnion;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (UInt16)(int)comboBoxOutputType.SelectedValue;
            iList.Add(dataUnion);

            commService.AddUserRequest(commRequest);
        }

        private void buttonGetECUpperRange_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetECUpperRange();
        }
        void GetECUpperRange()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_SIS10.GET_ECUPPERRANGE;

            commService.AddUserRequest(commRequest);
        }
        private void buttonGetMSUpperRange_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetMSUpperRange();
        }
        void GetMSUpperRange()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_SIS10.GET_MSUPPERRANGE;

            commService.AddUserRequest(commRequest);
        }

        private void buttonSetMSUpperRange_Click(object sender, EventArgs e)
        {
            SetMSUpperRange();
        }
        void SetMSUpperRange()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_SIS10.SET_MSUPPERRANGE;
            IList<DataUnion> iList = commRequest.data;
            DataUnion dataUnion;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (UInt16)(int)comboBoxMSUpperRange.SelectedValue;
            iList.Add(dataUnion);
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetECUpperRange_Click(object sender, EventArgs e)
        {
            SetECUpperRange();
        }
        void SetECUpperRange()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_SIS10.SET_ECUPPERRANGE;
            IList<DataUnion> iList = commRequest.data;
            DataUnion dataUnion;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (UInt16)(int)comboBoxECUpperRange.SelectedValue;
            iList.Add(dataUnion);
            commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Queues five writes in this order. Each helper checks IsRunning on its own, so without a
        /// session the user sees five "not started" boxes.
        /// </summary>
        private void buttonSetAll1_Click(object sender, EventArgs e)
        {
            SetSensorType();
            SetOutputType();
            SetECUpperRange();
            SetMSUpperRange();
            SetVwcEcCompensate();

        }

        private void UCSIS10_KeyDown(object sender, KeyEventArgs e)
        {

        }

        private void checkBoxLockTableData_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sends the fixed word 65535 on EC channel 0, the same word SetCalibAir and SetCalibWater
        /// send. buttonSetEC0_Click sends the typed value instead.
        /// </summary>
        private void buttonSetECCalib0_Click(object sender, EventArgs e)
        {
            SetECCalib(0, 65535);
        }

        /// <summary>
        /// The same fixed word on EC channel 1.
        /// </summary>
        private void buttonSetECCalib3_Click(object sender, EventArgs e)
        {
            SetECCalib(1, 65535);
        }

        /// <summary>
        /// Sends the value typed in the first EC box on channel 0. Text outside 0 to 65535 shows an
        /// input error and sends nothing.
        /// </summary>
        private void buttonSetEC0_Click(object sender, EventArgs e)
        {
            UInt16 value;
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

        /// <summary>
        /// Sends the value typed in the second EC box on channel 1, with the same parse rule.
        /// </summary>
        private void buttonSetEC3_Click(object sender, EventArgs e)
        {
            UInt16 value;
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
        /// The channel index goes into CommRequest.channel rather than into the payload, which
        /// holds only the one value word. After the reply, both EC calibration values are re-read.
        /// </summary>
        void SetECCalib(Int16 ecIdx, UInt16 value)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_SIS10.SET_ECCALIB;
            commRequest.channel = ecIdx;
            IList<DataUnion> iList = commRequest.data;
            DataUnion dataUnion;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = value;
            iList.Add(dataUnion);
            commService.AddUserRequest(commRequest);
        }

        private void buttonGetECCalib_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetECCalib();
        }
        /// <summary>
        /// The GET_ECCALIB case fills the two EC boxes from the reply.
        /// </summary>
        void GetECCalib()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_SIS10.GET_ECCALIB;
            commService.AddUserRequest(commRequest);
        }

        private void buttonGetCalibAir_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetCalibAir();
        }
        /// <summary>
        /// The GET_ENGCALIBAIR case shows the reply and colour-checks its range.
        /// </summary>
        void GetCalibAir()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_SIS10.GET_ENGCALIBAIR;
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetCalibAir_Click(object sender, EventArgs e)
        {
            SetCalibAir();
        }
        /// <summary>
        /// Both this helper and SetAir send SET_ENGCALIBAIR. This one always sends 65535, while
        /// SetAir sends the number typed in the air box.
        /// </summary>
        void SetCalibAir()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_SIS10.SET_ENGCALIBAIR;
            IList<DataUnion> iList = commRequest.data;
            DataUnion dataUnion;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = 65535;// 标定总会成功，由设备装置计算是否OK
            iList.Add(dataUnion);
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetAir_Click(object sender, EventArgs e)
        {
            SetAir();
        }
        /// <summary>
        /// Parses the air box as an unsigned 16-bit value and sends it as the single payload word;
        /// text that does not parse sends nothing.
        /// </summary>
        void SetAir()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            UInt16 value;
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
            commRequest.command = (int)ENUM_COMMAND_SIS10.SET_ENGCALIBAIR;
            IList<DataUnion> iList = commRequest.data;
            DataUnion dataUnion;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = value;
            iList.Add(dataUnion);
            commService.AddUserRequest(commRequest);

        }

        private void buttonSetWater_Click(object sender, EventArgs e)
        {
            SetWater();
        }
        /// <summary>
        /// Water counterpart of SetAir: sends the typed water value under SET_ENGCALIBWATER.
        /// </summary>
        void SetWater()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            UInt16 value;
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
            commRequest.command = (int)ENUM_COMMAND_SIS10.SET_ENGCALIBWATER;
            IList<DataUnion> iList = commRequest.data;
            DataUnion dataUnion;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = value;
            iList.Add(dataUnion);
            commService.AddUserRequest(commRequest);

        }
        private void buttonGetCalibWater_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetCalibWater();
        }
        void GetCalibWater()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_SIS10.GET_ENGCALIBWATER;
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetCalibWater_Click(object sender, EventArgs e)
        {
            SetCalibWater();
        }
        /// <summary>
        /// Water counterpart of SetCalibAir, sending the same fixed word.
        /// </summary>
        void SetCalibWater()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_SIS10.SET_ENGCALIBWATER;
            IList<DataUnion> iList = commRequest.data;
            DataUnion dataUnion;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = 65535;// 标定总会成功，由设备装置计算是否OK
            iList.Add(dataUnion);
            commService.AddUserRequest(commRequest);


        }

        private void buttonGetSoilType_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetSoilType();
        }
        /// <summary>
        /// The GET_SOILTYPE case handles the reply.
        /// </summary>
        void GetSoilType()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_SIS10.GET_SOILTYPE;
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetSoilType_Click(object sender, EventArgs e)
        {
            SetSoilType();
        }
        /// <summary>
        /// Validates three coefficient boxes and scales them to whole words. N must lie in 0 to 10
        /// and is multiplied by 10; P and K must lie in 0 to 1 and are multiplied by 100. The
        /// payload is five words: soil type, temperature unit, N, P and K. Any failing check shows
        /// its message and returns before anything is queued.
        /// </summary>
        void SetSoilType()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            float coffn, coffp, coffk;

            try
            {
                // float.Parse uses the current culture, so the accepted decimal separator follows
                // the UI thread's culture.
                coffn = float.Parse(textBoxCoffN.Text.Trim());
                if (coffn < 0 || coffn > 10)
                {
                    MessageBox.Show(Properties.ResourcesSIS10.ResourceManager.GetString("VALIDATE_ECTCOMP_COFF_RANGE"));
                    return;
                }
 
            }
            catch (Exception)
            {
                MessageBox.Show(Properties.ResourcesSIS10.ResourceManager.GetString("VALIDATE_ECTCOMP_COFF"));
                return;
            }
            // Scaling happens after validation, so the largest word sent for N, P or K is 100.
            coffn = coffn * 10;


            try
            {
                coffp = float.Parse(textBoxCoffP.Text.Trim());
                if (coffp < 0 || coffp > 1)
                {
                    MessageBox.Show(Properties.ResourcesSIS10.ResourceManager.GetString("VALIDATE_SALINITY_COFF_RANGE"));
                    return;
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Properties.ResourcesSIS10.ResourceManager.GetString("VALIDATE_SALINITY_COFF"));
                return;
            }
            coffp = coffp * 100;


            try
            {
                coffk = float.Parse(textBoxCoffK.Text.Trim());
                if (coffk < 0 || coffk > 1)
                {
                    MessageBox.Show(Properties.ResourcesSIS10.ResourceManager.GetString("VALIDATE_TDS_COFF_RANGE"));
                    return;
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Properties.ResourcesSIS10.ResourceManager.GetString("VALIDATE_TDS_COFF"));
                return;
            }
            coffk = coffk * 100;

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_SIS10.SET_SOILTYPE;
            IList<DataUnion> iList = commRequest.data;
            DataUnion dataUnion;
            dataUnion = new DataUnion();
            // Both combos need a selection, because SelectedValue is unboxed to int.
            dataUnion.USHORT16_0 = (UInt16)(int)comboBoxSoilType.SelectedValue;
            iList.Add(dataUnion);

            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (UInt16)(int)comboBoxTempUnit.SelectedValue;
            iList.Add(dataUnion);

            dataUnion = new DataUnion();
            // The UInt16 casts truncate, so N = 1.5 sends 15 and K = 0.456 sends 45.
            dataUnion.USHORT16_0 = (UInt16)coffn;
            iList.Add(dataUnion);

            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (UInt16)coffp;
            iList.Add(dataUnion);

            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (UInt16)coffk;
            iList.Add(dataUnion);

            commService.AddUserRequest(commRequest);
        }

        private void buttonGetTempCalib_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetTempCalib();
        }
        void GetTempCalib()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_SIS10.GET_TEMPCALIB;
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetTempCalib_Click(object sender, EventArgs e)
        {
            SetTempCalib();
        }
        /// <summary>
        /// Multiplies the typed offset by 100, rounds to an integer and sends it as a signed 16-bit
        /// value reinterpreted as unsigned. For example, -1.25 becomes -125 and is sent as 65411;
        /// GET_TEMPCALIB reads it back as -125 and shows -1.25.
        /// </summary>
        void SetTempCalib()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            float tmp;

            try
            {
                tmp = float.Parse(textBoxTempCalib.Text.Trim());
                tmp = tmp * 100;
            }
            catch (Exception)
            {
                MessageBox.Show("温度校准输入错误");
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_SIS10.SET_TEMPCALIB;
            IList<DataUnion> iList = commRequest.data;
            DataUnion dataUnion;
            dataUnion = new DataUnion();
            // Math.Round rounds halves to even, so 0.125 becomes 12.5 and then 12.
            dataUnion.USHORT16_0 = (UInt16)(Int16)Math.Round(tmp);
            iList.Add(dataUnion);

            commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Cycles uS/cm, dS/m, mS/cm and back. The new unit appears when the next GET_MEASVALUE
        /// reply is formatted, which also rewrites the label text.
        /// </summary>
        private void labelECUnit_Click(object sender, EventArgs e)
        {
            if (this.ecUnit == SIS10DataModel.ECUNIT_US_CM)
            {
                this.ecUnit = SIS10DataModel.ECUNIT_DS_M;
            }
            else if (this.ecUnit == SIS10DataModel.ECUNIT_DS_M)
            {
                this.ecUnit = SIS10DataModel.ECUNIT_MS_CM;
            }
            else
            {
                this.ecUnit = SIS10DataModel.ECUNIT_US_CM;
            }
        }

        /// <summary>
        /// Cycles mg/L, ppm, ppt and back; the change takes effect on the next measurement reply.
        /// </summary>
        private void labelSaltUnit_Click(object sender, EventArgs e)
        {
            if (this.saltUnit == SIS10DataModel.SALTUNIT_MG_L)
            {
                this.saltUnit = SIS10DataModel.SALTUNIT_PPM;
            }
            else if (this.saltUnit == SIS10DataModel.SALTUNIT_PPM)
            {
                this.saltUnit = SIS10DataModel.SALTUNIT_PPT;
            }
            else
            {
                this.saltUnit = SIS10DataModel.SALTUNIT_MG_L;
            }
        }

        /// <summary>
        /// Same three-step cycle for tdsUnit.
        /// </summary>
        private void labelTDSUnit_Click(object sender, EventArgs e)
        {
            if (this.tdsUnit == SIS10DataModel.TDSUNIT_MG_L)
            {
                this.tdsUnit = SIS10DataModel.TDSUNIT_PPM;
            }
            else if (this.tdsUnit == SIS10DataModel.TDSUNIT_PPM)
            {
                this.tdsUnit = SIS10DataModel.TDSUNIT_PPT;
            }
            else
            {
                this.tdsUnit = SIS10DataModel.TDSUNIT_MG_L;
            }
        }

        /// <summary>
        /// Queues the boundary read before the coefficient read; each reply fills its own table.
        /// </summary>
        private void buttonGetVWCUDF_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetEpsilonCalibSeg();
            GetEpsilonCalibSegCoff();

        }
        void GetEpsilonCalibSeg()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_SIS10.GET_EPCALIBSEG;
            commService.AddUserRequest(commRequest);
        }
        void GetEpsilonCalibSegCoff()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_SIS10.GET_EPCALIBSEGCOFF;
            commService.AddUserRequest(commRequest);
        }
        /// <summary>
        /// Queues two independent writes: if the boundary table fails validation, the coefficient
        /// table is still sent.
        /// </summary>
        private void buttonSetVWCUDF_Click(object sender, EventArgs e)
        {
            SetEpsilonCalibSeg();
            SetEpsilonCalibSegCoff();
        }
        /// <summary>
        /// Checks the five boundaries in order. Each must lie between 0 and 81.88 and be strictly
        /// greater than the previous one; tmpLast starts at -1, so a first value of 0 passes. For
        /// example, 0, 5, 20, 40, 81.88 passes, while 0, 5, 5 fails as out of order. Any failure,
        /// including a parse error, is caught below and its message shown. The request is queued
        /// only after the loop, so a failure sends nothing.
        /// </summary>
        void SetEpsilonCalibSeg()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            try
            {

                CommRequest commRequest = new CommRequest();
                commRequest.command = (int)ENUM_COMMAND_SIS10.SET_EPCALIBSEG;
                IList<DataUnion> iList = commRequest.data;
                float tmpLast = -1;
                for (int i = 0; i < arrayEpCalibSeg.Length; i++)
                {
                    Single value = Single.Parse(arrayEpCalibSeg[i].Text.Trim());
                    if (value < 0)
                    {
                        throw new Exception(Properties.ResourcesSIS10.ResourceManager.GetString("VALIDATE_SEGMENT_GT_0Pt88"));
                    }
                    if (value > 81.88)
                    {
                        throw new Exception(Properties.ResourcesSIS10.ResourceManager.GetString("VALIDATE_SEGMENT_LT_81Pt88"));
                    }
                    // Equal neighbours count as out of order, because the test is strictly greater
                    // than.
                    if(value> tmpLast)
                    {
                        tmpLast = value;
                    }
                    else
                    {
                        throw new Exception(Properties.ResourcesSIS10.ResourceManager.GetString("VALIDATE_SEGMENT_DISORDER"));
                    }

                    // Hundredths are truncated toward zero. 42.5 sends 4250, but 81.88 is stored
                    // as the float 81.8799972, which times 100 gives 8187.9997 and is sent as
                    // 8187.
                    UInt16 valueTmp = (UInt16)(value * 100.0);
                    DataUnion dataUnion;
                    dataUnion = new DataUnion();
                    dataUnion.USHORT16_0 = valueTmp;
                    iList.Add(dataUnion);
                }
                commService.AddUserRequest(commRequest);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }








        }
        /// <summary>
        /// Splits sixteen floats, taken row by row from arrayEpCalibSegCoff, into 32 words. A box
        /// that fails to parse ends the method in the catch, which shows its message, and nothing
        /// is queued.
        /// </summary>
        void SetEpsilonCalibSegCoff()
        {


            try
            {
                CommRequest commRequest = new CommRequest();
                commRequest.command = (int)ENUM_COMMAND_SIS10.SET_EPCALIBSEGCOFF;
                IList<DataUnion> iList = commRequest.data;
                for (int i = 0; i < 4; i++)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        // Writing Float0 and reading the byte fields relies on DataUnion
                        // overlaying them. Bytes 0 and 1 go into the first word and bytes 2 and 3
                        // into the second, the layout the GET_EPCALIBSEGCOFF case reassembles.
                        Single value = Single.Parse(arrayEpCalibSegCoff[i][j].Text.Trim());
                        DataUnion dataUnion = new DataUnion();
                        dataUnion.Float0 = value;
                        Byte b3 = dataUnion.UBYTE8_0;
                        Byte b2 = dataUnion.UBYTE8_1;
                        Byte b1 = dataUnion.UBYTE8_2;
                        Byte b0 = dataUnion.UBYTE8_3;

                        dataUnion = new DataUnion();
                        dataUnion.UBYTE8_0 = b3;
                        dataUnion.UBYTE8_1 = b2;
                        iList.Add(dataUnion);
                        dataUnion = new DataUnion();
                        dataUnion.UBYTE8_0 = b1;
                        dataUnion.UBYTE8_1 = b0;
                        iList.Add(dataUnion);

                    }
                }


                commService.AddUserRequest(commRequest);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }


        }

        /// <summary>
        /// InitializeComponent subscribes this handler, and its body is empty, so changing the soil
        /// type combo sends nothing until its Set button is pressed.
        /// </summary>
        private void comboBoxSoilType_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Queues the air reading and then the water reading; each reply colours its own box.
        /// </summary>
        private void buttonGetVWCCalib_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetCalibAir();
            GetCalibWater();

        }



        private void buttonGetVwcEcCompensate_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetVwcEcCompensate();
        }

        private void buttonSetVwcEcCompensate_Click(object sender, EventArgs e)
        {
            SetVwcEcCompensate();
        }
        /// <summary>
        /// Also called from buttonSetAll1_Click. The SET_VWCECCOMPENSATE case re-reads the value
        /// afterwards.
        /// </summary>
        void SetVwcEcCompensate()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_SIS10.SET_VWCECCOMPENSATE;
            IList<DataUnion> iList = commRequest.data;
            DataUnion dataUnion;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 =(UInt16)(int) comboBoxVwcEcCompensate.SelectedValue;
            iList.Add(dataUnion);
            commService.AddUserRequest(commRequest);
        }
        void GetVwcEcCompensate()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_SIS10.GET_VWCECCOMPENSATE;
            commService.AddUserRequest(commRequest);
        }

        private void buttonGetTempSensorSel_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetTempSensorSel();
        }
        void GetTempSensorSel()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_SIS10.GET_TEMPSENSORSEL;
            commService.AddUserRequest(commRequest);
        }
        /// <summary>
        /// Sends the selected code; the SET_TEMPSENSORSEL case then queues GetTempSensorSel.
        /// </summary>
        void SetTempSensorSel()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_SIS10.SET_TEMPSENSORSEL;
            IList<DataUnion> iList = commRequest.data;
            DataUnion dataUnion;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (UInt16)(int)comboBoxTempSensorSel.SelectedValue;
            iList.Add(dataUnion);
            commService.AddUserRequest(commRequest);
        }
        private void buttonSetTempSensorSel_Click(object sender, EventArgs e)
        {
            SetTempSensorSel();
        }

        void ButtonSetCoffNPK_Click(object sender, EventArgs e)
        {
            SetCoffNPK();
        }
        /// <summary>
        /// Validates four whole-number coefficients and sends them unscaled in the order N, P, K,
        /// SALT. N, P and K must lie in 1 to 100 and SALT in 20 to 100. Text such as "2.5" fails
        /// the UInt16 parse and shows the format message, while 0 or 101 shows the range message.
        /// </summary>
        void SetCoffNPK()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            UInt16 coffn, coffp, coffk, coffsalt;

            try
            {
                coffn = UInt16.Parse(textBoxCoffN.Text.Trim());
                if (coffn < 1 || coffn > 100)
                {
                    MessageBox.Show(Properties.ResourcesSIS10.ResourceManager.GetString("VALIDATE_COFF_N_RANGE"));
                    return;
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Properties.ResourcesSIS10.ResourceManager.GetString("VALIDATE_COFF_N"));
                return;
            }

            try
            {
                coffp = UInt16.Parse(textBoxCoffP.Text.Trim());
                if (coffp < 1 || coffp > 100)
                {
                    MessageBox.Show(Properties.ResourcesSIS10.ResourceManager.GetString("VALIDATE_COFF_P_RANGE"));
                    return;
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Properties.ResourcesSIS10.ResourceManager.GetString("VALIDATE_COFF_P"));
                return;
            }

            try
            {
                coffk = UInt16.Parse(textBoxCoffK.Text.Trim());
                if (coffk < 1 || coffk > 100)
                {
                    MessageBox.Show(Properties.ResourcesSIS10.ResourceManager.GetString("VALIDATE_COFF_K_RANGE"));
                    return;
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Properties.ResourcesSIS10.ResourceManager.GetString("VALIDATE_COFF_K"));
                return;
            }

            try
            {
                coffsalt = UInt16.Parse(textBoxCoffSALT.Text.Trim());
                if (coffsalt < 20 || coffsalt > 100)
                {
                    MessageBox.Show(Properties.ResourcesSIS10.ResourceManager.GetString("VALIDATE_COFF_SALT_RANGE"));
                    return;
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Properties.ResourcesSIS10.ResourceManager.GetString("VALIDATE_COFF_SALT"));
                return;
            }


            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_SIS10.SET_COFF_NPK;
            IList<DataUnion> iList = commRequest.data;
            DataUnion dataUnion;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (UInt16)coffn;
            iList.Add(dataUnion);

            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (UInt16)coffp;
            iList.Add(dataUnion);

            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (UInt16)coffk;
            iList.Add(dataUnion);

            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (UInt16)coffsalt;
            iList.Add(dataUnion);

            commService.AddUserRequest(commRequest);
        }
        void ButtonGetCoffNPK_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetCoffNPK();
        }
        /// <summary>
        /// The GET_COFF_NPK case fills the four coefficient boxes from the reply; the SET_COFF_NPK
        /// case also queues this read.
        /// </summary>
        void GetCoffNPK()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_SIS10.GET_COFF_NPK;
            commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Matches the signature of Message, so _subthread_MessageSend can pass Message to
        /// Control.Invoke.
        /// </summary>
        public delegate void MessageHandler(MessageEventArgs e);
    }
}
