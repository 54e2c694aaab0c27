/*
 * Provides a WinForms panel that reads and writes the settings of one MEC10 device through a
 * background communication service. Button handlers and setter methods build CommRequest objects,
 * each holding a command code and a list of 16-bit DataUnion registers, and queue them on
 * commService. The service thread answers through its MessageSend event. _subthread_MessageSend
 * marshals each answer onto the UI thread into Message, whose switch fills controls, reports
 * status and often queues a follow-up read. commService also serves as the running flag:
 * buttonStartComm_Click creates it, Stop clears it, and many entry points check IsRunning before
 * queuing. Message writes into control arrays that UCMEC10_Load builds.
 */
namespace Com.DrasaRen.SensorOneSet.GUI.MEC10
{
    using Com.DrasaRen.SensorOneSet.Common;
    using Com.DrasaRen.SensorOneSet.Properties;
    using Modbus.Device;
    using Modbus.Utility;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Exposes Stop and IsRunning publicly. The constructor registers the control with
    /// CommPortManager, and buttonStartComm_Click asks that manager to stop all controllers before
    /// this one starts its own service.
    /// </summary>
    public class UCMEC10 : UserControl, ICommController
    {
        private Button button1;
        private Button buttonDacModeMax;
        private Button buttonDacModeMin;
        private Button buttonDacModeNormal;
        private Button buttonFillModInfo;
        private Button buttonGetAQParamType;
        private Button buttonGetCalibAir;
        private Button buttonGetCalibWater;
        private Button buttonGetDeviceInfo;
        private Button buttonGetECCalib;
        private Button buttonGetECUpperRange;
        private Button buttonGetModInfo;
        private Button buttonGetMSUpperRange;
        private Button buttonGetOutputType;
        private Button buttonGetSensorType;
        private Button buttonGetSoilType;
        private Button buttonGetTempCalib;
        private Button buttonGetTempSensorSel;
        private Button buttonGetUsart;
        private Button buttonGetVWCCalib;
        private Button buttonGetVWCUDF;
        private Button buttonGetVwcEcCompensate;
        private Button buttonRefreshAllParams;
        private Button buttonSetAir;
        private Button buttonSetAll1;
        private Button buttonSetAQParamType;
        private Button buttonSetCalibAir;
        private Button buttonSetCalibWater;
        private Button buttonSetEC0;
        private Button buttonSetEC3;
        private Button buttonSetECCalib0;
        private Button buttonSetECCalib3;
        private Button buttonSetECUpperRange;
        private Button buttonSetModInfo;
        private Button buttonSetMSUpperRange;
        private Button buttonSetOutputType;
        private Button buttonSetSensorType;
        private Button buttonSetSoilType;
        private Button buttonSetTempCalib;
        private Button buttonSetTempSensorSel;
        private Button buttonSetUsart;
        private Button buttonSetVWCUDF;
        private Button buttonSetVwcEcCompensate;
        private Button buttonSetWater;
        private Button buttonStartComm;
        private Button buttonStopComm;
        private Button buttonUnlock;
        private CheckBox checkBoxKeepCoffs;
        private ComboBox comboBoxAQParam0;
        private ComboBox comboBoxAQParam1;
        private ComboBox comboBoxAQParam2;
        private ComboBox comboBoxECMeasMethod;
        private ComboBox comboBoxECUpperRange;
        private ComboBox comboBoxMSUpperRange;
        private ComboBox comboBoxOutputType;
        private ComboBox comboBoxSensorType;
        private ComboBox comboBoxSoilType;
        private ComboBox comboBoxTempSensorSel;
        private ComboBox comboBoxTempUnit;
        private ComboBox comboBoxUsartBaudrate;
        private ComboBox comboBoxUsartDataBits;
        private ComboBox comboBoxUsartParity;
        private ComboBox comboBoxUsartProtocol;
        private ComboBox comboBoxUsartStopBits;
        private ComboBox comboBoxVwcEcCompensate;
        /// <summary>
        /// Designer component container, disposed in Dispose only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Connection settings for the running service. buttonStartComm_Click takes them from
        /// GlobalData or from the settings dialog, the DeviceCommParams setter replaces them, and
        /// Stop sets them back to null so the next start has to obtain them again.
        /// </summary>
        public DeviceCommParams deviceCommParams = null;
        /// <summary>
        /// The five segment boundary boxes, in register order: response register i of a
        /// GET_EPCALIBSEG read goes to element i, and SetEpsilonCalibSeg sends element i as
        /// register i. UCMEC10_Load fills this array, so it is null until the Load event has run.
        /// </summary>
        private TextBox[] arrayEpCalibSeg;
        /// <summary>
        /// Four rows of four coefficient boxes, one row per span between neighbouring boundaries.
        /// Each coefficient is a float that occupies two registers, so response register j belongs
        /// to row j / 8 and column (j % 8) / 2. UCMEC10_Load builds the array.
        /// </summary>
        private TextBox[][] arrayEpCalibSegCoff;
        /// <summary>
        /// The eight spinners that GET_DACCALIB responses fill, in response register order: VLOT,
        /// VHIT, VLOM, VHIM, ILOT, IHIT, ILOM, IHIM. The device info response changes their Maximum
        /// and Increment.
        /// </summary>
        private NumericUpDown[] arrayNudDacCalib;
        /// <summary>
        /// The four spinners that GET_DACCALIB2 responses fill, in register order: VLOC, VHIC,
        /// ILOC, IHIC.
        /// </summary>
        private NumericUpDown[] arrayNudDacCalib2;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private GroupBox groupBox4;
        private GroupBox groupBoxFactoryConfig;
        private GroupBox groupBoxVWCUDF;
        /// <summary>
        /// Display unit for the EC reading. labelECUnit_Click cycles it, and the measurement case
        /// in Message reads it to choose the divisor, the format and the label text.
        /// </summary>
        private int ecUnit = MEC10DataModel.ECUNIT_US_CM;
        /// <summary>
        /// The running service. It is null before start and after Stop, and IsRunning tests exactly
        /// this field.
        /// </summary>
        private CommSrviceMEC10 commService = null;
        /// <summary>
        /// Gate for DAC spinner writes. A spinner handler sends one write only while this is true
        /// and then clears it. It is set true again only by a successful GET_DACCALIB,
        /// GET_DACCALIB2 or SET_DACCALIB response, so changes made in between send nothing.
        /// </summary>
        private bool IsSpinProcessed = true;
        private Label label1;
        private Label label10;
        private Label label11;
        private Label label12;
        private Label label13;
        private Label label14;
        private Label label15;
        private Label label16;
        private Label label17;
        private Label label18;
        private Label label19;
        private Label label2;
        private Label label20;
        private Label label21;
        private Label label22;
        private Label label23;
        private Label label24;
        private Label label25;
        private Label label26;
        private Label label27;
        private Label label28;
        private Label label29;
        private Label label3;
        private Label label30;
        private Label label31;
        private Label label32;
        private Label label33;
        private Label label34;
        private Label label35;
        private Label label36;
        private Label label37;
        private Label label38;
        private Label label39;
        private Label label4;
        private Label label40;
        private Label label41;
        private Label label42;
        private Label label43;
        private Label label45;
        private Label label46;
        private Label label47;
        private Label label48;
        private Label label49;
        private Label label5;
        private Label label50;
        private Label label51;
        private Label label52;
        private Label label53;
        private Label label54;
        private Label label55;
        private Label label56;
        private Label label57;
        private Label label58;
        private Label label59;
        private Label label6;
        private Label label60;
        private Label label61;
        private Label label62;
        private Label label63;
        private Label label64;
        private Label label65;
        private Label label66;
        private Label label67;
        private Label label68;
        private Label label69;
        private Label label7;
        private Label label70;
        private Label label71;
        private Label label72;
        private Label label73;
        private Label label74;
        private Label label75;
        private Label label76;
        private Label label77;
        private Label label78;
        private Label label79;
        private Label label8;
        private Label label80;
        private Label label81;
        private Label label82;
        private Label label89;
        private Label label9;
        private Label label90;
        private Label label91;
        private Label label92;
        private Label label93;
        private Label label94;
        private Label labelECUnit;
        private Label labelSaltUnit;
        private Label labelTDSUnit;
        private Label labelTempUnit;
        private NumericUpDown nudIHIC;
        private NumericUpDown nudIHIM;
        private NumericUpDown nudIHIT;
        private NumericUpDown nudILOC;
        private NumericUpDown nudILOM;
        private NumericUpDown nudILOT;
        private NumericUpDown nudVHIC;
        private NumericUpDown nudVHIM;
        private NumericUpDown nudVHIT;
        private NumericUpDown nudVLOC;
        private NumericUpDown nudVLOM;
        private NumericUpDown nudVLOT;
        private ProgressBar progressBar;
        /// <summary>
        /// Display unit for the salinity reading, cycled by labelSaltUnit_Click and applied when
        /// the next measurement arrives.
        /// </summary>
        private int saltUnit = MEC10DataModel.SALTUNIT_MG_L;
        /// <summary>
        /// Display unit for the TDS reading, cycled by labelTDSUnit_Click and applied when the next
        /// measurement arrives.
        /// </summary>
        private int tdsUnit = MEC10DataModel.TDSUNIT_MG_L;
        private TextBox textBoxCalibAir;
        private TextBox textBoxCalibWater;
        private TextBox textBoxCommParams;
        private TextBox textBoxCurrentStatus;
        private TextBox textBoxDeviceInfo;
        private TextBox textBoxDeviceManuDate;
        private TextBox textBoxDeviceManuTime;
        private TextBox textBoxDeviceSerNo;
        private TextBox textBoxECCalib0;
        private TextBox textBoxECCalib3;
        private TextBox textBoxECFactoryRawAD;
        private TextBox textBoxECTempCalibed;
        private TextBox textBoxECTempCoff;
        private TextBox textBoxEpCalibSeg01Coff0;
        private TextBox textBoxEpCalibSeg01Coff1;
        private TextBox textBoxEpCalibSeg01Coff2;
        private TextBox textBoxEpCalibSeg01Coff3;
        private TextBox textBoxEpCalibSeg12Coff0;
        private TextBox textBoxEpCalibSeg12Coff1;
        private TextBox textBoxEpCalibSeg12Coff2;
        private TextBox textBoxEpCalibSeg12Coff3;
        private TextBox textBoxEpCalibSeg23Coff0;
        private TextBox textBoxEpCalibSeg23Coff1;
        private TextBox textBoxEpCalibSeg23Coff2;
        private TextBox textBoxEpCalibSeg23Coff3;
        private TextBox textBoxEpCalibSeg34Coff0;
        private TextBox textBoxEpCalibSeg34Coff1;
        private TextBox textBoxEpCalibSeg34Coff2;
        private TextBox textBoxEpCalibSeg34Coff3;
        private TextBox textBoxEpsilon;
        private TextBox textBoxEpsilonCalibSeg0;
        private TextBox textBoxEpsilonCalibSeg1;
        private TextBox textBoxEpsilonCalibSeg2;
        private TextBox textBoxEpsilonCalibSeg3;
        private TextBox textBoxEpsilonCalibSeg4;
        private TextBox textBoxFactoryRawAD;
        private TextBox textBoxMsg3P;
        private TextBox textBoxMSVTemp;
        private TextBox textBoxRawADC;
        private TextBox textBoxSalt;
        private TextBox textBoxSaltCoff;
        private TextBox textBoxTDS;
        private TextBox textBoxTdsCoff;
        private TextBox textBoxTempCalib;
        private TextBox textBoxUsartActiveOutputInterval;
        private TextBox textBoxUsartAddress;
        private TextBox textBoxUsartResponseDelay;
        private TextBox textBoxVWC;

        /// <summary>
        /// Builds the designer controls, then registers this control with the shared
        /// CommPortManager instance.
        /// </summary>
        public UCMEC10()
        {
            this.InitializeComponent();
            CommPortManager.GetInstance().AddCloseableWindow(this);
        }

        /// <summary>
        /// Assigning a value also rewrites textBoxCommParams through setCommParams. That method
        /// reads members of the new value, so it needs a non-null value.
        /// </summary>
        public DeviceCommParams DeviceCommParams
        {
            get
            {
                return this.deviceCommParams;
            }
            set
            {
                this.deviceCommParams = value;
                this.setCommParams();
            }
        }

        /// <summary>
        /// Runs on the service thread. Invoke blocks until Message has finished on the UI thread.
        /// Any exception, whether from Invoke itself or rethrown from Message, is swallowed here,
        /// so a failing response handler leaves no trace.
        /// </summary>
        private void _subthread_MessageSend(object sender, MessageEventArgs e)
        {
            try
            {
                MessageHandler method = new MessageHandler(this.Message);
                base.Invoke(method, new object[] { e });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The three DAC mode buttons each queue SetDacMode with one constant. The SET_DACMODE
        /// response then queues GetDacMode, and its response colours the active mode's button
        /// green.
        /// </summary>
        private void buttonDacModeMax_Click(object sender, EventArgs e)
        {
            this.SetDacMode(MEC10DataModel.CONST_DACMODE_MAX);
        }

        private void buttonDacModeMin_Click(object sender, EventArgs e)
        {
            this.SetDacMode(MEC10DataModel.CONST_DACMODE_MIN);
        }

        private void buttonDacModeNormal_Click(object sender, EventArgs e)
        {
            this.SetDacMode(MEC10DataModel.CONST_DACMODE_NORMAL);
        }

        /// <summary>
        /// Only prefills the module info boxes from the clock and the serial box; nothing is sent
        /// until buttonSetModInfo is clicked.
        /// </summary>
        private void buttonFillModInfo_Click(object sender, EventArgs e)
        {
            this.FillModInfo();
        }

        /// <summary>
        /// Queues both output type reads. A failed GET_AQPARAMTYPE2 response is what marks the
        /// third output as unsupported and disables its combo box.
        /// </summary>
        private void buttonGetAQParamType_Click(object sender, EventArgs e)
        {
            this.GetAQParamType();
            this.GetAQParamType2();
        }

        private void buttonGetCalibAir_Click(object sender, EventArgs e)
        {
            this.GetCalibAir();
        }

        private void buttonGetCalibWater_Click(object sender, EventArgs e)
        {
            this.GetCalibWater();
        }

        /// <summary>
        /// Behaves the same as buttonRefreshAllParams_Click: it refuses when stopped and otherwise
        /// queues the full refresh.
        /// </summary>
        private void buttonGetChnlParams_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                this.RefreshDeviceParams();
            }
        }

        /// <summary>
        /// Checks IsRunning first, because GetDeviceInfo itself calls commService without a check
        /// and would fail on the null service.
        /// </summary>
        private void buttonGetDeviceInfo_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                this.GetDeviceInfo();
            }
        }

        /// <summary>
        /// button1 is wired to this handler. It reads both DAC calibration blocks, and their
        /// responses fill the twelve spinners and reopen the IsSpinProcessed gate.
        /// </summary>
        private void buttonGetDacCalib(object sender, EventArgs e)
        {
            this.GetDacCalib();
            this.GetDacCalib2();
        }

        /// <summary>
        /// Queues the EC calibration read without a running check of its own. Like most single-read
        /// buttons, it relies on commService already existing.
        /// </summary>
        private void buttonGetECCalib_Click(object sender, EventArgs e)
        {
            this.GetECCalib();
        }

        private void buttonGetECUpperRange_Click(object sender, EventArgs e)
        {
            this.GetECUpperRange();
        }

        private void buttonGetModInfo_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                this.GetModInfo();
            }
        }

        private void buttonGetMSUpperRange_Click(object sender, EventArgs e)
        {
            this.GetMSUpperRange();
        }

        private void buttonGetMSV_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                this.GetMSV();
            }
        }

        private void buttonGetOutputType_Click(object sender, EventArgs e)
        {
            this.GetOutputType();
        }

        private void buttonGetSensorType_Click(object sender, EventArgs e)
        {
            this.GetSensorType();
        }

        private void buttonGetSoilType_Click(object sender, EventArgs e)
        {
            this.GetSoilType();
        }

        private void buttonGetTempCalib_Click(object sender, EventArgs e)
        {
            this.GetTempCalib();
        }

        private void buttonGetTempSensorSel_Click(object sender, EventArgs e)
        {
            this.GetTempSensorSel();
        }

        private void buttonGetUsart_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                this.GetUsart();
            }
        }

        /// <summary>
        /// Reads the air and the water calibration values together. Each response fills its own box
        /// and colours it yellow when it falls outside the factory limits.
        /// </summary>
        private void buttonGetVWCCalib_Click(object sender, EventArgs e)
        {
            this.GetCalibAir();
            this.GetCalibWater();
        }

        /// <summary>
        /// Returns early when stopped, because the two segment reads call commService directly.
        /// Otherwise it queues the boundary read and the coefficient read, which fill their boxes
        /// unless checkBoxKeepCoffs is ticked.
        /// </summary>
        private void buttonGetVWCUDF_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.GetEpsilonCalibSeg();
            this.GetEpsilonCalibSegCoff();
        }

        private void buttonGetVwcEcCompensate_Click(object sender, EventArgs e)
        {
            this.GetVwcEcCompensate();
        }

        /// <summary>
        /// The full refresh sends seven reads, so it needs a running service. It shows the
        /// not-started message instead when commService is null.
        /// </summary>
        private void buttonRefreshAllParams_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                this.RefreshDeviceParams();
            }
        }

        private void buttonSetAir_Click(object sender, EventArgs e)
        {
            this.SetAir();
        }

        /// <summary>
        /// Queues five separate writes in this order. Each setter does its own IsRunning check, so
        /// with the service stopped the user sees five messages. Each setter also reads its combo
        /// box's SelectedValue, which needs a selection.
        /// </summary>
        private void buttonSetAll1_Click(object sender, EventArgs e)
        {
            this.SetSensorType();
            this.SetOutputType();
            this.SetECUpperRange();
            this.SetMSUpperRange();
            this.SetVwcEcCompensate();
        }

        /// <summary>
        /// Writes the first two output parameters, then the third one as a separate request. The
        /// third write's response updates the third-output state and re-reads the first pair.
        /// </summary>
        private void buttonSetAQParamType_Click(object sender, EventArgs e)
        {
            this.SetAQParamType();
            this.SetAQParamType2();
        }

        private void buttonSetCalibAir_Click(object sender, EventArgs e)
        {
            this.SetCalibAir();
        }

        private void buttonSetCalibWater_Click(object sender, EventArgs e)
        {
            this.SetCalibWater();
        }

        /// <summary>
        /// The typed value must parse as an unsigned 16-bit number (0 to 65535), otherwise a
        /// message is shown and nothing is sent. The value goes to EC calibration channel 0.
        /// </summary>
        private void buttonSetEC0_Click(object sender, EventArgs e)
        {
            ushort num;
            try
            {
                num = ushort.Parse(this.textBoxECCalib0.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("标定值输入错误");
                return;
            }
            this.SetECCalib(0, num);
        }

        /// <summary>
        /// Same as buttonSetEC0_Click, but it reads textBoxECCalib3 and writes EC calibration
        /// channel 1.
        /// </summary>
        private void buttonSetEC3_Click(object sender, EventArgs e)
        {
            ushort num;
            try
            {
                num = ushort.Parse(this.textBoxECCalib3.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("标定值输入错误");
                return;
            }
            this.SetECCalib(1, num);
        }

        /// <summary>
        /// Sends 0xffff instead of a typed value, through the same SetECCalib command on channel 0
        /// as buttonSetEC0_Click.
        /// </summary>
        private void buttonSetECCalib0_Click(object sender, EventArgs e)
        {
            this.SetECCalib(0, 0xffff);
        }

        /// <summary>
        /// Sends 0xffff on channel 1, mirroring buttonSetECCalib0_Click.
        /// </summary>
        private void buttonSetECCalib3_Click(object sender, EventArgs e)
        {
            this.SetECCalib(1, 0xffff);
        }

        private void buttonSetECUpperRange_Click(object sender, EventArgs e)
        {
            this.SetECUpperRange();
        }

        private void buttonSetModInfo_Click(object sender, EventArgs e)
        {
            this.SetModInfo();
        }

        private void buttonSetMSUpperRange_Click(object sender, EventArgs e)
        {
            this.SetMSUpperRange();
        }

        private void buttonSetOutputType_Click(object sender, EventArgs e)
        {
            this.SetOutputType();
        }

        private void buttonSetSensorType_Click(object sender, EventArgs e)
        {
            this.SetSensorType();
        }

        private void buttonSetSoilType_Click(object sender, EventArgs e)
        {
            this.SetSoilType();
        }

        private void buttonSetTempCalib_Click(object sender, EventArgs e)
        {
            this.SetTempCalib();
        }

        private void buttonSetTempSensorSel_Click(object sender, EventArgs e)
        {
            this.SetTempSensorSel();
        }

        /// <summary>
        /// Builds one write of eight registers: address, baud rate, protocol, parity, data bits,
        /// stop bits, response delay and active output interval. This is the same order in which
        /// the GET_USART case reads them back.
        /// </summary>
        private void buttonSetUsart_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                // The request is only queued on the last line, so any validation return below
                // discards the registers already added.
                CommRequest commRequest = new CommRequest();
                commRequest.command = 0xd1;
                IList<DataUnion> data = commRequest.data;
                ushort num = 0;
                DataUnion item = new DataUnion();
                try
                {
                    num = ushort.Parse(this.textBoxUsartAddress.Text.Trim());
                }
                catch (Exception)
                {
                    MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                    return;
                }
                item.USHORT16_0 = num;
                data.Add(item);
                // Each combo box value is unboxed as int and then narrowed. A combo box with no
                // selection returns a null SelectedValue, and the unboxing cast then throws.
                num = (ushort)(int)this.comboBoxUsartBaudrate.SelectedValue;
                item.USHORT16_0 = num;
                data.Add(item);
                num = (ushort)(int)this.comboBoxUsartProtocol.SelectedValue;
                item.USHORT16_0 = num;
                data.Add(item);
                num = (ushort)(int)this.comboBoxUsartParity.SelectedValue;
                item.USHORT16_0 = num;
                data.Add(item);
                num = (ushort)(int)this.comboBoxUsartDataBits.SelectedValue;
                item.USHORT16_0 = num;
                data.Add(item);
                num = (ushort)(int)this.comboBoxUsartStopBits.SelectedValue;
                item.USHORT16_0 = num;
                data.Add(item);
                try
                {
                    num = ushort.Parse(this.textBoxUsartResponseDelay.Text.Trim());
                    // Response delay and output interval must each parse as a ushort and be at
                    // most 250. For example, "300" parses but shows the range message, and "-1"
                    // fails to parse and shows the input error.
                    if (num > 250)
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
                item.USHORT16_0 = num;
                data.Add(item);
                try
                {
                    num = ushort.Parse(this.textBoxUsartActiveOutputInterval.Text.Trim());
                    if (num > 250)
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
                item.USHORT16_0 = num;
                data.Add(item);
                // Queued only after all eight registers passed. The SET_USART response then
                // re-reads the settings.
                this.commService.AddUserRequest(commRequest);
            }
        }

        /// <summary>
        /// The two writes are independent. The coefficient request is built and queued whether or
        /// not the boundary request passed its validation.
        /// </summary>
        private void buttonSetVWCUDF_Click(object sender, EventArgs e)
        {
            this.SetEpsilonCalibSeg();
            this.SetEpsilonCalibSegCoff();
        }

        private void buttonSetVwcEcCompensate_Click(object sender, EventArgs e)
        {
            this.SetVwcEcCompensate();
        }

        private void buttonSetWater_Click(object sender, EventArgs e)
        {
            this.SetWater();
        }

        /// <summary>
        /// Starts a session. It first stops every registered controller, so only one service talks
        /// at a time, then resolves the connection settings, starts the service thread and queues
        /// the initial reads.
        /// </summary>
        private void buttonStartComm_Click(object sender, EventArgs e)
        {
            // Stopping every controller also runs this control's own Stop when it is registered,
            // which clears any previous commService.
            CommPortManager.GetInstance().StopAllCommController();
            // Settings chosen elsewhere are consumed once: they are copied here and the global
            // slot is cleared, so a later start falls through to the dialog.
            this.deviceCommParams = GlobalData.SelectedDeviceCommParams;
            GlobalData.SelectedDeviceCommParams = null;
            // With no preselected settings, the dialog supplies them. Cancelling it returns before
            // any service exists, so IsRunning stays false.
            if (this.deviceCommParams == null)
            {
                FormDeviceCommParams params2 = new FormDeviceCommParams();
                if (DialogResult.OK == params2.ShowDialog())
                {
                    this.deviceCommParams = params2.deviceCommParams;
                    this.setCommParams();
                }
                else
                {
                    return;
                }
            }
            // The MessageSend handler must be attached before the thread starts, so that no
            // response is raised without a listener.
            this.commService = new CommSrviceMEC10(this.deviceCommParams);
            this.commService.MessageSend += new CommSrviceMEC10.MessageEventHandler(this._subthread_MessageSend);
            // The service loop runs on its own thread. Its UI culture follows the saved language
            // index: 0 selects zh-CN and any other value selects en-US.
            Thread thread = new Thread(new ThreadStart(this.commService.DoWork));
            int lANGUAGE_IDX = Settings.Default.LANGUAGE_IDX;
            if (lANGUAGE_IDX == 0)
            {
                thread.CurrentUICulture = new System.Globalization.CultureInfo("zh-CN");
            }
            else
            {
                thread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
            }
            thread.Name = "CommServiceMEC10";
            thread.Start();
            // Spins until the new thread reports alive, and only then queues the initial reads.
            while (!thread.IsAlive)
            {
            }
            // The first refresh runs before the buttons flip. The Start button is disabled so that
            // a second service cannot be created while this one exists.
            this.RefreshDeviceParams();
            this.buttonStartComm.Enabled = false;
            this.buttonStopComm.Enabled = true;
            this.progressBar.Style = ProgressBarStyle.Marquee;
        }

        /// <summary>
        /// Delegates to Stop, which is also the entry point CommPortManager-driven shutdowns use on
        /// this control.
        /// </summary>
        private void buttonStopComm_Click(object sender, EventArgs e)
        {
            this.Stop();
        }

        /// <summary>
        /// The unlock request sends two password registers. Its response, whether success or
        /// failure, triggers a full RefreshDeviceParams.
        /// </summary>
        private void buttonUnlock_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                this.SetDebugEnablePassword();
            }
        }

        private void checkBoxLockTableData_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void comboBoxSoilType_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Fills the manufacture date and time from the local clock without zero padding, so 9:05
        /// is written as "9:5". SetModInfo parses that back to hour 9 and minute 5. It also
        /// advances the serial number.
        /// </summary>
        private void FillModInfo()
        {
            DateTime now = DateTime.Now;
            this.textBoxDeviceManuDate.Text = string.Format("{0}-{1}-{2}", now.Year, now.Month, now.Day);
            this.textBoxDeviceManuTime.Text = string.Format("{0}:{1}", now.Hour, now.Minute);
            string serNo = this.textBoxDeviceSerNo.Text.Trim();
            // An empty serial box starts from the default text, which the parse below then
            // advances by one.
            if (serNo.Equals(""))
            {
                serNo = "1068";
                this.textBoxDeviceSerNo.Text = serNo;
            }
            try
            {
                // Incremented as a checked ushort, so 65535 overflows and restarts at the
                // default like an unparsable serial.
                int num = checked((ushort)(ushort.Parse(serNo) + 1));
                // For example, "1068" becomes "1069". Any text that does not parse as a ushort
                // lands in the catch and is replaced by the default.
                this.textBoxDeviceSerNo.Text = num.ToString();
            }
            catch (Exception)
            {
                this.textBoxDeviceSerNo.Text = "1068";
            }
        }

        /// <summary>
        /// Like the other parameterless Get methods here, this builds a request with a command code
        /// and no registers and queues it as a user request. The answer arrives later through
        /// Message.
        /// </summary>
        private void GetAQParamType()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = 50;
            this.commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Its response both fills the third output combo box and decides whether that combo box is
        /// enabled.
        /// </summary>
        private void GetAQParamType2()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = 0x34;
            this.commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Queues the read whose response fills textBoxCalibAir and compares the value against the
        /// factory air limits.
        /// </summary>
        private void GetCalibAir()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = 0xe3;
            this.commService.AddUserRequest(commRequest);
        }

        private void GetCalibWater()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = 0xe5;
            this.commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Its response builds the device name and version text and sets the DAC spinner
        /// increments.
        /// </summary>
        private void GetDeviceInfo()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = 0xb0;
            this.commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Queues the first DAC calibration read, whose response fills arrayNudDacCalib and reopens
        /// the IsSpinProcessed gate.
        /// </summary>
        private void GetDacCalib()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = 0xed;
            this.commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Queues the second DAC calibration read, whose response fills arrayNudDacCalib2.
        /// </summary>
        private void GetDacCalib2()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = 0x115;
            this.commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Called after every SET_DACMODE response, so the mode buttons are recoloured from the
        /// device's reply rather than from the button that was clicked.
        /// </summary>
        private void GetDacMode()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = 0xef;
            this.commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Queues the boundary read; the GET_EPCALIBSEG case honours checkBoxKeepCoffs before
        /// overwriting the boxes.
        /// </summary>
        private void GetEpsilonCalibSeg()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = 0x10d;
            this.commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Queues the coefficient read; the GET_EPCALIBSEGCOFF case reassembles each float from two
        /// registers.
        /// </summary>
        private void GetEpsilonCalibSegCoff()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = 0x10f;
            this.commService.AddUserRequest(commRequest);
        }

        private void GetECCalib()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = 0xf5;
            this.commService.AddUserRequest(commRequest);
        }

        private void GetECUpperRange()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = 0xfd;
            this.commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Asks Windows for the window handle that has keyboard focus. It returns null when no
        /// window has focus, and Control.FromHandle also returns null when the handle does not
        /// belong to a WinForms control.
        /// </summary>
        private System.Windows.Forms.Control GetFocusedControl()
        {
            Control control = null;
            IntPtr focus = GetFocus();
            if (focus != IntPtr.Zero)
            {
                control = Control.FromHandle(focus);
            }
            return control;
        }

        /// <summary>
        /// Unlike most reads here, this one goes through AddCommonRequest rather than
        /// AddUserRequest. Its response fills the two factory raw AD boxes.
        /// </summary>
        private void GetFactoryRawAD()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = 0xe1;
            this.commService.AddCommonRequest(commRequest);
        }

        /// <summary>
        /// Its response fills the date, time and serial boxes. SetModInfo writes the same four
        /// registers.
        /// </summary>
        private void GetModInfo()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = 0xc0;
            this.commService.AddUserRequest(commRequest);
        }

        private void GetMSUpperRange()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = 0xeb;
            this.commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// The measurement read uses command 0 and AddCommonRequest. Its response fills the
        /// measurement group, converting units according to ecUnit, saltUnit and tdsUnit.
        /// </summary>
        private void GetMSV()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = 0;
            this.commService.AddCommonRequest(commRequest);
        }

        /// <summary>
        /// Its response selects the output type and enables the voltage or the current spinners to
        /// match.
        /// </summary>
        private void GetOutputType()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = 0xe9;
            this.commService.AddUserRequest(commRequest);
        }

        private void GetSensorType()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = 0xe7;
            this.commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Its response fills six controls from six registers in the order SetSoilType writes them.
        /// </summary>
        private void GetSoilType()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = 0x30;
            this.commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Its response shows the signed register divided by 100 with two decimals.
        /// </summary>
        private void GetTempCalib()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = 0xff;
            this.commService.AddUserRequest(commRequest);
        }

        private void GetTempSensorSel()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = 0x113;
            this.commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Its response fills the eight serial port controls in the order buttonSetUsart_Click
        /// writes them.
        /// </summary>
        private void GetUsart()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = 0xd0;
            this.commService.AddUserRequest(commRequest);
        }

        private void GetVwcEcCompensate()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = 0x111;
            this.commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Win32 GetFocus from user32, used only by GetFocusedControl. It returns IntPtr.Zero when
        /// no window of this thread has focus.
        /// </summary>
        [DllImport("user32.dll", CharSet=CharSet.Auto)]
        internal static extern IntPtr GetFocus();

        /// <summary>
        /// Designer-built layout. It creates every control, applies the localized resource values
        /// with ComponentResourceManager, wires the click and ValueChanged handlers, caps the
        /// twelve DAC spinners at 0x3ff (1023) and hooks UCMEC10_Load. The device info response
        /// later raises that cap to 0xfff.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(UCMEC10));
            this.buttonStartComm = new Button();
            this.buttonStopComm = new Button();
            this.textBoxCommParams = new TextBox();
            this.textBoxCurrentStatus = new TextBox();
            this.label1 = new Label();
            this.groupBox1 = new GroupBox();
            this.buttonGetDeviceInfo = new Button();
            this.textBoxDeviceInfo = new TextBox();
            this.buttonGetModInfo = new Button();
            this.textBoxDeviceManuDate = new TextBox();
            this.textBoxDeviceManuTime = new TextBox();
            this.textBoxDeviceSerNo = new TextBox();
            this.buttonSetModInfo = new Button();
            this.buttonFillModInfo = new Button();
            this.groupBox2 = new GroupBox();
            this.label71 = new Label();
            this.label70 = new Label();
            this.label2 = new Label();
            this.textBoxUsartAddress = new TextBox();
            this.label3 = new Label();
            this.comboBoxUsartProtocol = new ComboBox();
            this.label4 = new Label();
            this.comboBoxUsartBaudrate = new ComboBox();
            this.label5 = new Label();
            this.comboBoxUsartDataBits = new ComboBox();
            this.label6 = new Label();
            this.comboBoxUsartParity = new ComboBox();
            this.label7 = new Label();
            this.comboBoxUsartStopBits = new ComboBox();
            this.label8 = new Label();
            this.textBoxUsartResponseDelay = new TextBox();
            this.label10 = new Label();
            this.textBoxUsartActiveOutputInterval = new TextBox();
            this.buttonSetUsart = new Button();
            this.buttonGetUsart = new Button();
            this.label14 = new Label();
            this.progressBar = new ProgressBar();
            this.buttonRefreshAllParams = new Button();
            this.groupBox3 = new GroupBox();
            this.label72 = new Label();
            this.textBoxRawADC = new TextBox();
            this.labelECUnit = new Label();
            this.labelTDSUnit = new Label();
            this.labelSaltUnit = new Label();
            this.labelTempUnit = new Label();
            this.label29 = new Label();
            this.textBoxTDS = new TextBox();
            this.label15 = new Label();
            this.textBoxSalt = new TextBox();
            this.label28 = new Label();
            this.textBoxVWC = new TextBox();
            this.label12 = new Label();
            this.label11 = new Label();
            this.textBoxECTempCalibed = new TextBox();
            this.textBoxEpsilon = new TextBox();
            this.textBoxMSVTemp = new TextBox();
            this.label9 = new Label();
            this.groupBox4 = new GroupBox();
            this.label46 = new Label();
            this.comboBoxECMeasMethod = new ComboBox();
            this.label43 = new Label();
            this.label42 = new Label();
            this.label41 = new Label();
            this.label40 = new Label();
            this.textBoxTdsCoff = new TextBox();
            this.label39 = new Label();
            this.textBoxSaltCoff = new TextBox();
            this.label38 = new Label();
            this.label37 = new Label();
            this.label30 = new Label();
            this.textBoxECTempCoff = new TextBox();
            this.comboBoxTempUnit = new ComboBox();
            this.buttonSetSoilType = new Button();
            this.comboBoxSoilType = new ComboBox();
            this.buttonGetSoilType = new Button();
            this.groupBoxFactoryConfig = new GroupBox();
            this.textBoxMsg3P = new TextBox();
            this.label69 = new Label();
            this.label80 = new Label();
            this.label81 = new Label();
            this.label82 = new Label();
            this.nudIHIC = new NumericUpDown();
            this.nudVHIC = new NumericUpDown();
            this.label79 = new Label();
            this.label78 = new Label();
            this.label77 = new Label();
            this.label74 = new Label();
            this.label75 = new Label();
            this.label76 = new Label();
            this.nudILOC = new NumericUpDown();
            this.nudVLOC = new NumericUpDown();
            this.label73 = new Label();
            this.comboBoxAQParam2 = new ComboBox();
            this.buttonSetEC3 = new Button();
            this.buttonSetEC0 = new Button();
            this.buttonSetWater = new Button();
            this.buttonSetAir = new Button();
            this.label36 = new Label();
            this.buttonGetTempCalib = new Button();
            this.textBoxTempCalib = new TextBox();
            this.buttonSetTempCalib = new Button();
            this.label35 = new Label();
            this.buttonSetECCalib3 = new Button();
            this.buttonGetECCalib = new Button();
            this.textBoxECCalib3 = new TextBox();
            this.buttonSetECCalib0 = new Button();
            this.label64 = new Label();
            this.textBoxECFactoryRawAD = new TextBox();
            this.label62 = new Label();
            this.textBoxECCalib0 = new TextBox();
            this.label59 = new Label();
            this.label66 = new Label();
            this.buttonGetVWCCalib = new Button();
            this.label67 = new Label();
            this.label65 = new Label();
            this.buttonSetCalibWater = new Button();
            this.textBoxCalibWater = new TextBox();
            this.buttonSetCalibAir = new Button();
            this.textBoxCalibAir = new TextBox();
            this.label21 = new Label();
            this.textBoxFactoryRawAD = new TextBox();
            this.comboBoxTempSensorSel = new ComboBox();
            this.buttonSetTempSensorSel = new Button();
            this.buttonGetTempSensorSel = new Button();
            this.comboBoxVwcEcCompensate = new ComboBox();
            this.buttonSetVwcEcCompensate = new Button();
            this.buttonGetVwcEcCompensate = new Button();
            this.label68 = new Label();
            this.buttonSetAQParamType = new Button();
            this.buttonGetAQParamType = new Button();
            this.label27 = new Label();
            this.label13 = new Label();
            this.comboBoxAQParam1 = new ComboBox();
            this.comboBoxAQParam0 = new ComboBox();
            this.comboBoxMSUpperRange = new ComboBox();
            this.buttonSetMSUpperRange = new Button();
            this.buttonGetMSUpperRange = new Button();
            this.label31 = new Label();
            this.label23 = new Label();
            this.label24 = new Label();
            this.label32 = new Label();
            this.label25 = new Label();
            this.label33 = new Label();
            this.label26 = new Label();
            this.buttonDacModeNormal = new Button();
            this.label34 = new Label();
            this.buttonSetAll1 = new Button();
            this.buttonDacModeMin = new Button();
            this.comboBoxECUpperRange = new ComboBox();
            this.buttonDacModeMax = new Button();
            this.buttonSetECUpperRange = new Button();
            this.buttonGetECUpperRange = new Button();
            this.buttonUnlock = new Button();
            this.label20 = new Label();
            this.comboBoxOutputType = new ComboBox();
            this.label22 = new Label();
            this.label19 = new Label();
            this.buttonSetOutputType = new Button();
            this.label18 = new Label();
            this.nudIHIM = new NumericUpDown();
            this.buttonGetOutputType = new Button();
            this.nudILOM = new NumericUpDown();
            this.nudIHIT = new NumericUpDown();
            this.comboBoxSensorType = new ComboBox();
            this.nudILOT = new NumericUpDown();
            this.label17 = new Label();
            this.buttonSetSensorType = new Button();
            this.label16 = new Label();
            this.nudVHIM = new NumericUpDown();
            this.buttonGetSensorType = new Button();
            this.nudVLOM = new NumericUpDown();
            this.nudVHIT = new NumericUpDown();
            this.button1 = new Button();
            this.nudVLOT = new NumericUpDown();
            this.label57 = new Label();
            this.label45 = new Label();
            this.groupBoxVWCUDF = new GroupBox();
            this.checkBoxKeepCoffs = new CheckBox();
            this.label94 = new Label();
            this.label93 = new Label();
            this.label92 = new Label();
            this.label91 = new Label();
            this.label90 = new Label();
            this.label89 = new Label();
            this.label63 = new Label();
            this.label61 = new Label();
            this.label60 = new Label();
            this.label58 = new Label();
            this.label56 = new Label();
            this.label55 = new Label();
            this.label54 = new Label();
            this.label53 = new Label();
            this.label52 = new Label();
            this.label51 = new Label();
            this.label47 = new Label();
            this.label48 = new Label();
            this.label49 = new Label();
            this.label50 = new Label();
            this.textBoxEpCalibSeg34Coff3 = new TextBox();
            this.textBoxEpCalibSeg34Coff2 = new TextBox();
            this.textBoxEpCalibSeg34Coff1 = new TextBox();
            this.textBoxEpCalibSeg34Coff0 = new TextBox();
            this.textBoxEpCalibSeg23Coff3 = new TextBox();
            this.textBoxEpCalibSeg23Coff2 = new TextBox();
            this.textBoxEpCalibSeg23Coff1 = new TextBox();
            this.textBoxEpCalibSeg23Coff0 = new TextBox();
            this.textBoxEpCalibSeg12Coff3 = new TextBox();
            this.textBoxEpCalibSeg12Coff2 = new TextBox();
            this.textBoxEpCalibSeg12Coff1 = new TextBox();
            this.textBoxEpCalibSeg12Coff0 = new TextBox();
            this.textBoxEpCalibSeg01Coff3 = new TextBox();
            this.textBoxEpCalibSeg01Coff2 = new TextBox();
            this.textBoxEpCalibSeg01Coff1 = new TextBox();
            this.textBoxEpCalibSeg01Coff0 = new TextBox();
            this.textBoxEpsilonCalibSeg4 = new TextBox();
            this.textBoxEpsilonCalibSeg3 = new TextBox();
            this.textBoxEpsilonCalibSeg2 = new TextBox();
            this.textBoxEpsilonCalibSeg1 = new TextBox();
            this.textBoxEpsilonCalibSeg0 = new TextBox();
            this.buttonSetVWCUDF = new Button();
            this.buttonGetVWCUDF = new Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBoxFactoryConfig.SuspendLayout();
            this.nudIHIC.BeginInit();
            this.nudVHIC.BeginInit();
            this.nudILOC.BeginInit();
            this.nudVLOC.BeginInit();
            this.nudIHIM.BeginInit();
            this.nudILOM.BeginInit();
            this.nudIHIT.BeginInit();
            this.nudILOT.BeginInit();
            this.nudVHIM.BeginInit();
            this.nudVLOM.BeginInit();
            this.nudVHIT.BeginInit();
            this.nudVLOT.BeginInit();
            this.groupBoxVWCUDF.SuspendLayout();
            base.SuspendLayout();
            manager.ApplyResources(this.buttonStartComm, "buttonStartComm");
            this.buttonStartComm.Name = "buttonStartComm";
            this.buttonStartComm.UseVisualStyleBackColor = true;
            this.buttonStartComm.Click += new System.EventHandler(this.buttonStartComm_Click);
            manager.ApplyResources(this.buttonStopComm, "buttonStopComm");
            this.buttonStopComm.Name = "buttonStopComm";
            this.buttonStopComm.UseVisualStyleBackColor = true;
            this.buttonStopComm.Click += new System.EventHandler(this.buttonStopComm_Click);
            manager.ApplyResources(this.textBoxCommParams, "textBoxCommParams");
            this.textBoxCommParams.Name = "textBoxCommParams";
            this.textBoxCommParams.ReadOnly = true;
            manager.ApplyResources(this.textBoxCurrentStatus, "textBoxCurrentStatus");
            this.textBoxCurrentStatus.Name = "textBoxCurrentStatus";
            this.textBoxCurrentStatus.ReadOnly = true;
            manager.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.groupBox1.Controls.Add(this.buttonGetDeviceInfo);
            this.groupBox1.Controls.Add(this.textBoxDeviceInfo);
            this.groupBox1.Controls.Add(this.buttonGetModInfo);
            this.groupBox1.Controls.Add(this.textBoxDeviceManuDate);
            this.groupBox1.Controls.Add(this.textBoxDeviceManuTime);
            this.groupBox1.Controls.Add(this.textBoxDeviceSerNo);
            this.groupBox1.Controls.Add(this.buttonSetModInfo);
            this.groupBox1.Controls.Add(this.buttonFillModInfo);
            manager.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            manager.ApplyResources(this.buttonGetDeviceInfo, "buttonGetDeviceInfo");
            this.buttonGetDeviceInfo.Name = "buttonGetDeviceInfo";
            this.buttonGetDeviceInfo.UseVisualStyleBackColor = true;
            this.buttonGetDeviceInfo.Click += new System.EventHandler(this.buttonGetDeviceInfo_Click);
            manager.ApplyResources(this.textBoxDeviceInfo, "textBoxDeviceInfo");
            this.textBoxDeviceInfo.Name = "textBoxDeviceInfo";
            this.textBoxDeviceInfo.ReadOnly = true;
            manager.ApplyResources(this.buttonGetModInfo, "buttonGetModInfo");
            this.buttonGetModInfo.Name = "buttonGetModInfo";
            this.buttonGetModInfo.UseVisualStyleBackColor = true;
            this.buttonGetModInfo.Click += new System.EventHandler(this.buttonGetModInfo_Click);
            manager.ApplyResources(this.textBoxDeviceManuDate, "textBoxDeviceManuDate");
            this.textBoxDeviceManuDate.Name = "textBoxDeviceManuDate";
            manager.ApplyResources(this.textBoxDeviceManuTime, "textBoxDeviceManuTime");
            this.textBoxDeviceManuTime.Name = "textBoxDeviceManuTime";
            manager.ApplyResources(this.textBoxDeviceSerNo, "textBoxDeviceSerNo");
            this.textBoxDeviceSerNo.Name = "textBoxDeviceSerNo";
            manager.ApplyResources(this.buttonSetModInfo, "buttonSetModInfo");
            this.buttonSetModInfo.Name = "buttonSetModInfo";
            this.buttonSetModInfo.UseVisualStyleBackColor = true;
            this.buttonSetModInfo.Click += new System.EventHandler(this.buttonSetModInfo_Click);
            manager.ApplyResources(this.buttonFillModInfo, "buttonFillModInfo");
            this.buttonFillModInfo.Name = "buttonFillModInfo";
            this.buttonFillModInfo.UseVisualStyleBackColor = true;
            this.buttonFillModInfo.Click += new System.EventHandler(this.buttonFillModInfo_Click);
            this.groupBox2.Controls.Add(this.label71);
            this.groupBox2.Controls.Add(this.label70);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.textBoxUsartAddress);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.comboBoxUsartProtocol);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.comboBoxUsartBaudrate);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.comboBoxUsartDataBits);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.comboBoxUsartParity);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.comboBoxUsartStopBits);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.textBoxUsartResponseDelay);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.textBoxUsartActiveOutputInterval);
            this.groupBox2.Controls.Add(this.buttonSetUsart);
            this.groupBox2.Controls.Add(this.buttonGetUsart);
            manager.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            manager.ApplyResources(this.label71, "label71");
            this.label71.Name = "label71";
            manager.ApplyResources(this.label70, "label70");
            this.label70.Name = "label70";
            manager.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            manager.ApplyResources(this.textBoxUsartAddress, "textBoxUsartAddress");
            this.textBoxUsartAddress.Name = "textBoxUsartAddress";
            manager.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.comboBoxUsartProtocol.FormattingEnabled = true;
            manager.ApplyResources(this.comboBoxUsartProtocol, "comboBoxUsartProtocol");
            this.comboBoxUsartProtocol.Name = "comboBoxUsartProtocol";
            manager.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.comboBoxUsartBaudrate.FormattingEnabled = true;
            manager.ApplyResources(this.comboBoxUsartBaudrate, "comboBoxUsartBaudrate");
            this.comboBoxUsartBaudrate.Name = "comboBoxUsartBaudrate";
            manager.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.comboBoxUsartDataBits.FormattingEnabled = true;
            manager.ApplyResources(this.comboBoxUsartDataBits, "comboBoxUsartDataBits");
            this.comboBoxUsartDataBits.Name = "comboBoxUsartDataBits";
            manager.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this.comboBoxUsartParity.FormattingEnabled = true;
            manager.ApplyResources(this.comboBoxUsartParity, "comboBoxUsartParity");
            this.comboBoxUsartParity.Name = "comboBoxUsartParity";
            manager.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            this.comboBoxUsartStopBits.FormattingEnabled = true;
            manager.ApplyResources(this.comboBoxUsartStopBits, "comboBoxUsartStopBits");
            this.comboBoxUsartStopBits.Name = "comboBoxUsartStopBits";
            manager.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            manager.ApplyResources(this.textBoxUsartResponseDelay, "textBoxUsartResponseDelay");
            this.textBoxUsartResponseDelay.Name = "textBoxUsartResponseDelay";
            manager.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            manager.ApplyResources(this.textBoxUsartActiveOutputInterval, "textBoxUsartActiveOutputInterval");
            this.textBoxUsartActiveOutputInterval.Name = "textBoxUsartActiveOutputInterval";
            manager.ApplyResources(this.buttonSetUsart, "buttonSetUsart");
            this.buttonSetUsart.Name = "buttonSetUsart";
            this.buttonSetUsart.UseVisualStyleBackColor = true;
            this.buttonSetUsart.Click += new System.EventHandler(this.buttonSetUsart_Click);
            manager.ApplyResources(this.buttonGetUsart, "buttonGetUsart");
            this.buttonGetUsart.Name = "buttonGetUsart";
            this.buttonGetUsart.UseVisualStyleBackColor = true;
            this.buttonGetUsart.Click += new System.EventHandler(this.buttonGetUsart_Click);
            manager.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            manager.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.Name = "progressBar";
            this.progressBar.Style = ProgressBarStyle.Marquee;
            manager.ApplyResources(this.buttonRefreshAllParams, "buttonRefreshAllParams");
            this.buttonRefreshAllParams.Name = "buttonRefreshAllParams";
            this.buttonRefreshAllParams.UseVisualStyleBackColor = true;
            this.buttonRefreshAllParams.Click += new System.EventHandler(this.buttonRefreshAllParams_Click);
            this.groupBox3.Controls.Add(this.label72);
            this.groupBox3.Controls.Add(this.textBoxRawADC);
            this.groupBox3.Controls.Add(this.labelECUnit);
            this.groupBox3.Controls.Add(this.labelTDSUnit);
            this.groupBox3.Controls.Add(this.labelSaltUnit);
            this.groupBox3.Controls.Add(this.labelTempUnit);
            this.groupBox3.Controls.Add(this.label29);
            this.groupBox3.Controls.Add(this.textBoxTDS);
            this.groupBox3.Controls.Add(this.label15);
            this.groupBox3.Controls.Add(this.textBoxSalt);
            this.groupBox3.Controls.Add(this.label28);
            this.groupBox3.Controls.Add(this.textBoxVWC);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.textBoxECTempCalibed);
            this.groupBox3.Controls.Add(this.textBoxEpsilon);
            this.groupBox3.Controls.Add(this.textBoxMSVTemp);
            this.groupBox3.Controls.Add(this.label9);
            manager.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            manager.ApplyResources(this.label72, "label72");
            this.label72.Name = "label72";
            manager.ApplyResources(this.textBoxRawADC, "textBoxRawADC");
            this.textBoxRawADC.Name = "textBoxRawADC";
            this.textBoxRawADC.ReadOnly = true;
            manager.ApplyResources(this.labelECUnit, "labelECUnit");
            this.labelECUnit.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.labelECUnit.Name = "labelECUnit";
            this.labelECUnit.Click += new System.EventHandler(this.labelECUnit_Click);
            manager.ApplyResources(this.labelTDSUnit, "labelTDSUnit");
            this.labelTDSUnit.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.labelTDSUnit.Name = "labelTDSUnit";
            this.labelTDSUnit.Click += new System.EventHandler(this.labelTDSUnit_Click);
            manager.ApplyResources(this.labelSaltUnit, "labelSaltUnit");
            this.labelSaltUnit.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.labelSaltUnit.Name = "labelSaltUnit";
            this.labelSaltUnit.Click += new System.EventHandler(this.labelSaltUnit_Click);
            manager.ApplyResources(this.labelTempUnit, "labelTempUnit");
            this.labelTempUnit.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.labelTempUnit.Name = "labelTempUnit";
            manager.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            manager.ApplyResources(this.textBoxTDS, "textBoxTDS");
            this.textBoxTDS.Name = "textBoxTDS";
            this.textBoxTDS.ReadOnly = true;
            manager.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            manager.ApplyResources(this.textBoxSalt, "textBoxSalt");
            this.textBoxSalt.Name = "textBoxSalt";
            this.textBoxSalt.ReadOnly = true;
            manager.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            manager.ApplyResources(this.textBoxVWC, "textBoxVWC");
            this.textBoxVWC.Name = "textBoxVWC";
            this.textBoxVWC.ReadOnly = true;
            manager.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            manager.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            manager.ApplyResources(this.textBoxECTempCalibed, "textBoxECTempCalibed");
            this.textBoxECTempCalibed.Name = "textBoxECTempCalibed";
            this.textBoxECTempCalibed.ReadOnly = true;
            manager.ApplyResources(this.textBoxEpsilon, "textBoxEpsilon");
            this.textBoxEpsilon.Name = "textBoxEpsilon";
            this.textBoxEpsilon.ReadOnly = true;
            manager.ApplyResources(this.textBoxMSVTemp, "textBoxMSVTemp");
            this.textBoxMSVTemp.Name = "textBoxMSVTemp";
            this.textBoxMSVTemp.ReadOnly = true;
            manager.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            this.groupBox4.Controls.Add(this.label46);
            this.groupBox4.Controls.Add(this.comboBoxECMeasMethod);
            this.groupBox4.Controls.Add(this.label43);
            this.groupBox4.Controls.Add(this.label42);
            this.groupBox4.Controls.Add(this.label41);
            this.groupBox4.Controls.Add(this.label40);
            this.groupBox4.Controls.Add(this.textBoxTdsCoff);
            this.groupBox4.Controls.Add(this.label39);
            this.groupBox4.Controls.Add(this.textBoxSaltCoff);
            this.groupBox4.Controls.Add(this.label38);
            this.groupBox4.Controls.Add(this.label37);
            this.groupBox4.Controls.Add(this.label30);
            this.groupBox4.Controls.Add(this.textBoxECTempCoff);
            this.groupBox4.Controls.Add(this.comboBoxTempUnit);
            this.groupBox4.Controls.Add(this.buttonSetSoilType);
            this.groupBox4.Controls.Add(this.comboBoxSoilType);
            this.groupBox4.Controls.Add(this.buttonGetSoilType);
            manager.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            manager.ApplyResources(this.label46, "label46");
            this.label46.Name = "label46";
            this.comboBoxECMeasMethod.FormattingEnabled = true;
            manager.ApplyResources(this.comboBoxECMeasMethod, "comboBoxECMeasMethod");
            this.comboBoxECMeasMethod.Name = "comboBoxECMeasMethod";
            manager.ApplyResources(this.label43, "label43");
            this.label43.Name = "label43";
            manager.ApplyResources(this.label42, "label42");
            this.label42.Name = "label42";
            manager.ApplyResources(this.label41, "label41");
            this.label41.Name = "label41";
            manager.ApplyResources(this.label40, "label40");
            this.label40.Name = "label40";
            manager.ApplyResources(this.textBoxTdsCoff, "textBoxTdsCoff");
            this.textBoxTdsCoff.Name = "textBoxTdsCoff";
            manager.ApplyResources(this.label39, "label39");
            this.label39.Name = "label39";
            manager.ApplyResources(this.textBoxSaltCoff, "textBoxSaltCoff");
            this.textBoxSaltCoff.Name = "textBoxSaltCoff";
            manager.ApplyResources(this.label38, "label38");
            this.label38.Name = "label38";
            manager.ApplyResources(this.label37, "label37");
            this.label37.Name = "label37";
            manager.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            manager.ApplyResources(this.textBoxECTempCoff, "textBoxECTempCoff");
            this.textBoxECTempCoff.Name = "textBoxECTempCoff";
            this.comboBoxTempUnit.FormattingEnabled = true;
            manager.ApplyResources(this.comboBoxTempUnit, "comboBoxTempUnit");
            this.comboBoxTempUnit.Name = "comboBoxTempUnit";
            manager.ApplyResources(this.buttonSetSoilType, "buttonSetSoilType");
            this.buttonSetSoilType.Name = "buttonSetSoilType";
            this.buttonSetSoilType.UseVisualStyleBackColor = true;
            this.buttonSetSoilType.Click += new System.EventHandler(this.buttonSetSoilType_Click);
            this.comboBoxSoilType.FormattingEnabled = true;
            manager.ApplyResources(this.comboBoxSoilType, "comboBoxSoilType");
            this.comboBoxSoilType.Name = "comboBoxSoilType";
            this.comboBoxSoilType.SelectedIndexChanged += new System.EventHandler(this.comboBoxSoilType_SelectedIndexChanged);
            manager.ApplyResources(this.buttonGetSoilType, "buttonGetSoilType");
            this.buttonGetSoilType.Name = "buttonGetSoilType";
            this.buttonGetSoilType.UseVisualStyleBackColor = true;
            this.buttonGetSoilType.Click += new System.EventHandler(this.buttonGetSoilType_Click);
            this.groupBoxFactoryConfig.BackColor = System.Drawing.Color.FromArgb(0xff, 0xe0, 0xc0);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxMsg3P);
            this.groupBoxFactoryConfig.Controls.Add(this.label69);
            this.groupBoxFactoryConfig.Controls.Add(this.label80);
            this.groupBoxFactoryConfig.Controls.Add(this.label81);
            this.groupBoxFactoryConfig.Controls.Add(this.label82);
            this.groupBoxFactoryConfig.Controls.Add(this.nudIHIC);
            this.groupBoxFactoryConfig.Controls.Add(this.nudVHIC);
            this.groupBoxFactoryConfig.Controls.Add(this.label79);
            this.groupBoxFactoryConfig.Controls.Add(this.label78);
            this.groupBoxFactoryConfig.Controls.Add(this.label77);
            this.groupBoxFactoryConfig.Controls.Add(this.label74);
            this.groupBoxFactoryConfig.Controls.Add(this.label75);
            this.groupBoxFactoryConfig.Controls.Add(this.label76);
            this.groupBoxFactoryConfig.Controls.Add(this.nudILOC);
            this.groupBoxFactoryConfig.Controls.Add(this.nudVLOC);
            this.groupBoxFactoryConfig.Controls.Add(this.label73);
            this.groupBoxFactoryConfig.Controls.Add(this.comboBoxAQParam2);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetEC3);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetEC0);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetWater);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetAir);
            this.groupBoxFactoryConfig.Controls.Add(this.label36);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetTempCalib);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxTempCalib);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetTempCalib);
            this.groupBoxFactoryConfig.Controls.Add(this.label35);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetECCalib3);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetECCalib);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxECCalib3);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetECCalib0);
            this.groupBoxFactoryConfig.Controls.Add(this.label64);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxECFactoryRawAD);
            this.groupBoxFactoryConfig.Controls.Add(this.label62);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxECCalib0);
            this.groupBoxFactoryConfig.Controls.Add(this.label59);
            this.groupBoxFactoryConfig.Controls.Add(this.label66);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetVWCCalib);
            this.groupBoxFactoryConfig.Controls.Add(this.label67);
            this.groupBoxFactoryConfig.Controls.Add(this.label65);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetCalibWater);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxCalibWater);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetCalibAir);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxCalibAir);
            this.groupBoxFactoryConfig.Controls.Add(this.label21);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxFactoryRawAD);
            this.groupBoxFactoryConfig.Controls.Add(this.comboBoxTempSensorSel);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetTempSensorSel);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetTempSensorSel);
            this.groupBoxFactoryConfig.Controls.Add(this.comboBoxVwcEcCompensate);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetVwcEcCompensate);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetVwcEcCompensate);
            this.groupBoxFactoryConfig.Controls.Add(this.label68);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetAQParamType);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetAQParamType);
            this.groupBoxFactoryConfig.Controls.Add(this.label27);
            this.groupBoxFactoryConfig.Controls.Add(this.label13);
            this.groupBoxFactoryConfig.Controls.Add(this.comboBoxAQParam1);
            this.groupBoxFactoryConfig.Controls.Add(this.comboBoxAQParam0);
            this.groupBoxFactoryConfig.Controls.Add(this.comboBoxMSUpperRange);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetMSUpperRange);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetMSUpperRange);
            this.groupBoxFactoryConfig.Controls.Add(this.label31);
            this.groupBoxFactoryConfig.Controls.Add(this.label23);
            this.groupBoxFactoryConfig.Controls.Add(this.label24);
            this.groupBoxFactoryConfig.Controls.Add(this.label32);
            this.groupBoxFactoryConfig.Controls.Add(this.label25);
            this.groupBoxFactoryConfig.Controls.Add(this.label33);
            this.groupBoxFactoryConfig.Controls.Add(this.label26);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonDacModeNormal);
            this.groupBoxFactoryConfig.Controls.Add(this.label34);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetAll1);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonDacModeMin);
            this.groupBoxFactoryConfig.Controls.Add(this.comboBoxECUpperRange);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonDacModeMax);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetECUpperRange);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetECUpperRange);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonUnlock);
            this.groupBoxFactoryConfig.Controls.Add(this.label20);
            this.groupBoxFactoryConfig.Controls.Add(this.comboBoxOutputType);
            this.groupBoxFactoryConfig.Controls.Add(this.label22);
            this.groupBoxFactoryConfig.Controls.Add(this.label19);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetOutputType);
            this.groupBoxFactoryConfig.Controls.Add(this.label18);
            this.groupBoxFactoryConfig.Controls.Add(this.nudIHIM);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetOutputType);
            this.groupBoxFactoryConfig.Controls.Add(this.nudILOM);
            this.groupBoxFactoryConfig.Controls.Add(this.nudIHIT);
            this.groupBoxFactoryConfig.Controls.Add(this.comboBoxSensorType);
            this.groupBoxFactoryConfig.Controls.Add(this.nudILOT);
            this.groupBoxFactoryConfig.Controls.Add(this.label17);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetSensorType);
            this.groupBoxFactoryConfig.Controls.Add(this.label16);
            this.groupBoxFactoryConfig.Controls.Add(this.nudVHIM);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetSensorType);
            this.groupBoxFactoryConfig.Controls.Add(this.nudVLOM);
            this.groupBoxFactoryConfig.Controls.Add(this.nudVHIT);
            this.groupBoxFactoryConfig.Controls.Add(this.button1);
            this.groupBoxFactoryConfig.Controls.Add(this.nudVLOT);
            manager.ApplyResources(this.groupBoxFactoryConfig, "groupBoxFactoryConfig");
            this.groupBoxFactoryConfig.Name = "groupBoxFactoryConfig";
            this.groupBoxFactoryConfig.TabStop = false;
            manager.ApplyResources(this.textBoxMsg3P, "textBoxMsg3P");
            this.textBoxMsg3P.Name = "textBoxMsg3P";
            manager.ApplyResources(this.label69, "label69");
            this.label69.Name = "label69";
            manager.ApplyResources(this.label80, "label80");
            this.label80.Name = "label80";
            manager.ApplyResources(this.label81, "label81");
            this.label81.Name = "label81";
            manager.ApplyResources(this.label82, "label82");
            this.label82.Name = "label82";
            manager.ApplyResources(this.nudIHIC, "nudIHIC");
            this.nudIHIC.Maximum = new decimal(new int[] { 0x3ff, 0, 0, 0 });
            this.nudIHIC.Name = "nudIHIC";
            this.nudIHIC.ValueChanged += new System.EventHandler(this.nudIHIC_ValueChanged);
            manager.ApplyResources(this.nudVHIC, "nudVHIC");
            this.nudVHIC.Maximum = new decimal(new int[] { 0x3ff, 0, 0, 0 });
            this.nudVHIC.Name = "nudVHIC";
            this.nudVHIC.ValueChanged += new System.EventHandler(this.nudVHIC_ValueChanged);
            manager.ApplyResources(this.label79, "label79");
            this.label79.Name = "label79";
            manager.ApplyResources(this.label78, "label78");
            this.label78.Name = "label78";
            manager.ApplyResources(this.label77, "label77");
            this.label77.Name = "label77";
            manager.ApplyResources(this.label74, "label74");
            this.label74.Name = "label74";
            manager.ApplyResources(this.label75, "label75");
            this.label75.Name = "label75";
            manager.ApplyResources(this.label76, "label76");
            this.label76.Name = "label76";
            manager.ApplyResources(this.nudILOC, "nudILOC");
            this.nudILOC.Maximum = new decimal(new int[] { 0x3ff, 0, 0, 0 });
            this.nudILOC.Name = "nudILOC";
            this.nudILOC.ValueChanged += new System.EventHandler(this.nudILOC_ValueChanged);
            manager.ApplyResources(this.nudVLOC, "nudVLOC");
            this.nudVLOC.Maximum = new decimal(new int[] { 0x3ff, 0, 0, 0 });
            this.nudVLOC.Name = "nudVLOC";
            this.nudVLOC.ValueChanged += new System.EventHandler(this.nudVLOC_ValueChanged);
            manager.ApplyResources(this.label73, "label73");
            this.label73.Name = "label73";
            this.comboBoxAQParam2.FormattingEnabled = true;
            manager.ApplyResources(this.comboBoxAQParam2, "comboBoxAQParam2");
            this.comboBoxAQParam2.Name = "comboBoxAQParam2";
            manager.ApplyResources(this.buttonSetEC3, "buttonSetEC3");
            this.buttonSetEC3.Name = "buttonSetEC3";
            this.buttonSetEC3.UseVisualStyleBackColor = true;
            this.buttonSetEC3.Click += new System.EventHandler(this.buttonSetEC3_Click);
            manager.ApplyResources(this.buttonSetEC0, "buttonSetEC0");
            this.buttonSetEC0.Name = "buttonSetEC0";
            this.buttonSetEC0.UseVisualStyleBackColor = true;
            this.buttonSetEC0.Click += new System.EventHandler(this.buttonSetEC0_Click);
            manager.ApplyResources(this.buttonSetWater, "buttonSetWater");
            this.buttonSetWater.Name = "buttonSetWater";
            this.buttonSetWater.UseVisualStyleBackColor = true;
            this.buttonSetWater.Click += new System.EventHandler(this.buttonSetWater_Click);
            manager.ApplyResources(this.buttonSetAir, "buttonSetAir");
            this.buttonSetAir.Name = "buttonSetAir";
            this.buttonSetAir.UseVisualStyleBackColor = true;
            this.buttonSetAir.Click += new System.EventHandler(this.buttonSetAir_Click);
            manager.ApplyResources(this.label36, "label36");
            this.label36.ForeColor = System.Drawing.Color.Blue;
            this.label36.Name = "label36";
            manager.ApplyResources(this.buttonGetTempCalib, "buttonGetTempCalib");
            this.buttonGetTempCalib.Name = "buttonGetTempCalib";
            this.buttonGetTempCalib.UseVisualStyleBackColor = true;
            this.buttonGetTempCalib.Click += new System.EventHandler(this.buttonGetTempCalib_Click);
            manager.ApplyResources(this.textBoxTempCalib, "textBoxTempCalib");
            this.textBoxTempCalib.Name = "textBoxTempCalib";
            manager.ApplyResources(this.buttonSetTempCalib, "buttonSetTempCalib");
            this.buttonSetTempCalib.Name = "buttonSetTempCalib";
            this.buttonSetTempCalib.UseVisualStyleBackColor = true;
            this.buttonSetTempCalib.Click += new System.EventHandler(this.buttonSetTempCalib_Click);
            manager.ApplyResources(this.label35, "label35");
            this.label35.ForeColor = System.Drawing.Color.Blue;
            this.label35.Name = "label35";
            manager.ApplyResources(this.buttonSetECCalib3, "buttonSetECCalib3");
            this.buttonSetECCalib3.Name = "buttonSetECCalib3";
            this.buttonSetECCalib3.UseVisualStyleBackColor = true;
            this.buttonSetECCalib3.Click += new System.EventHandler(this.buttonSetECCalib3_Click);
            manager.ApplyResources(this.buttonGetECCalib, "buttonGetECCalib");
            this.buttonGetECCalib.Name = "buttonGetECCalib";
            this.buttonGetECCalib.UseVisualStyleBackColor = true;
            this.buttonGetECCalib.Click += new System.EventHandler(this.buttonGetECCalib_Click);
            manager.ApplyResources(this.textBoxECCalib3, "textBoxECCalib3");
            this.textBoxECCalib3.Name = "textBoxECCalib3";
            manager.ApplyResources(this.buttonSetECCalib0, "buttonSetECCalib0");
            this.buttonSetECCalib0.Name = "buttonSetECCalib0";
            this.buttonSetECCalib0.UseVisualStyleBackColor = true;
            this.buttonSetECCalib0.Click += new System.EventHandler(this.buttonSetECCalib0_Click);
            manager.ApplyResources(this.label64, "label64");
            this.label64.Name = "label64";
            manager.ApplyResources(this.textBoxECFactoryRawAD, "textBoxECFactoryRawAD");
            this.textBoxECFactoryRawAD.Name = "textBoxECFactoryRawAD";
            manager.ApplyResources(this.label62, "label62");
            this.label62.Name = "label62";
            manager.ApplyResources(this.textBoxECCalib0, "textBoxECCalib0");
            this.textBoxECCalib0.Name = "textBoxECCalib0";
            manager.ApplyResources(this.label59, "label59");
            this.label59.Name = "label59";
            manager.ApplyResources(this.label66, "label66");
            this.label66.Name = "label66";
            manager.ApplyResources(this.buttonGetVWCCalib, "buttonGetVWCCalib");
            this.buttonGetVWCCalib.Name = "buttonGetVWCCalib";
            this.buttonGetVWCCalib.UseVisualStyleBackColor = true;
            this.buttonGetVWCCalib.Click += new System.EventHandler(this.buttonGetVWCCalib_Click);
            manager.ApplyResources(this.label67, "label67");
            this.label67.Name = "label67";
            manager.ApplyResources(this.label65, "label65");
            this.label65.ForeColor = System.Drawing.Color.Blue;
            this.label65.Name = "label65";
            manager.ApplyResources(this.buttonSetCalibWater, "buttonSetCalibWater");
            this.buttonSetCalibWater.Name = "buttonSetCalibWater";
            this.buttonSetCalibWater.UseVisualStyleBackColor = true;
            this.buttonSetCalibWater.Click += new System.EventHandler(this.buttonSetCalibWater_Click);
            manager.ApplyResources(this.textBoxCalibWater, "textBoxCalibWater");
            this.textBoxCalibWater.Name = "textBoxCalibWater";
            manager.ApplyResources(this.buttonSetCalibAir, "buttonSetCalibAir");
            this.buttonSetCalibAir.Name = "buttonSetCalibAir";
            this.buttonSetCalibAir.UseVisualStyleBackColor = true;
            this.buttonSetCalibAir.Click += new System.EventHandler(this.buttonSetCalibAir_Click);
            manager.ApplyResources(this.textBoxCalibAir, "textBoxCalibAir");
            this.textBoxCalibAir.Name = "textBoxCalibAir";
            manager.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            manager.ApplyResources(this.textBoxFactoryRawAD, "textBoxFactoryRawAD");
            this.textBoxFactoryRawAD.Name = "textBoxFactoryRawAD";
            this.comboBoxTempSensorSel.FormattingEnabled = true;
            manager.ApplyResources(this.comboBoxTempSensorSel, "comboBoxTempSensorSel");
            this.comboBoxTempSensorSel.Name = "comboBoxTempSensorSel";
            manager.ApplyResources(this.buttonSetTempSensorSel, "buttonSetTempSensorSel");
            this.buttonSetTempSensorSel.Name = "buttonSetTempSensorSel";
            this.buttonSetTempSensorSel.UseVisualStyleBackColor = true;
            this.buttonSetTempSensorSel.Click += new System.EventHandler(this.buttonSetTempSensorSel_Click);
            manager.ApplyResources(this.buttonGetTempSensorSel, "buttonGetTempSensorSel");
            this.buttonGetTempSensorSel.Name = "buttonGetTempSensorSel";
            this.buttonGetTempSensorSel.UseVisualStyleBackColor = true;
            this.buttonGetTempSensorSel.Click += new System.EventHandler(this.buttonGetTempSensorSel_Click);
            this.comboBoxVwcEcCompensate.FormattingEnabled = true;
            manager.ApplyResources(this.comboBoxVwcEcCompensate, "comboBoxVwcEcCompensate");
            this.comboBoxVwcEcCompensate.Name = "comboBoxVwcEcCompensate";
            manager.ApplyResources(this.buttonSetVwcEcCompensate, "buttonSetVwcEcCompensate");
            this.buttonSetVwcEcCompensate.Name = "buttonSetVwcEcCompensate";
            this.buttonSetVwcEcCompensate.UseVisualStyleBackColor = true;
            this.buttonSetVwcEcCompensate.Click += new System.EventHandler(this.buttonSetVwcEcCompensate_Click);
            manager.ApplyResources(this.buttonGetVwcEcCompensate, "buttonGetVwcEcCompensate");
            this.buttonGetVwcEcCompensate.Name = "buttonGetVwcEcCompensate";
            this.buttonGetVwcEcCompensate.UseVisualStyleBackColor = true;
            this.buttonGetVwcEcCompensate.Click += new System.EventHandler(this.buttonGetVwcEcCompensate_Click);
            manager.ApplyResources(this.label68, "label68");
            this.label68.ForeColor = System.Drawing.Color.Blue;
            this.label68.Name = "label68";
            manager.ApplyResources(this.buttonSetAQParamType, "buttonSetAQParamType");
            this.buttonSetAQParamType.Name = "buttonSetAQParamType";
            this.buttonSetAQParamType.UseVisualStyleBackColor = true;
            this.buttonSetAQParamType.Click += new System.EventHandler(this.buttonSetAQParamType_Click);
            manager.ApplyResources(this.buttonGetAQParamType, "buttonGetAQParamType");
            this.buttonGetAQParamType.Name = "buttonGetAQParamType";
            this.buttonGetAQParamType.UseVisualStyleBackColor = true;
            this.buttonGetAQParamType.Click += new System.EventHandler(this.buttonGetAQParamType_Click);
            manager.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            manager.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            this.comboBoxAQParam1.FormattingEnabled = true;
            manager.ApplyResources(this.comboBoxAQParam1, "comboBoxAQParam1");
            this.comboBoxAQParam1.Name = "comboBoxAQParam1";
            this.comboBoxAQParam0.FormattingEnabled = true;
            manager.ApplyResources(this.comboBoxAQParam0, "comboBoxAQParam0");
            this.comboBoxAQParam0.Name = "comboBoxAQParam0";
            this.comboBoxMSUpperRange.FormattingEnabled = true;
            manager.ApplyResources(this.comboBoxMSUpperRange, "comboBoxMSUpperRange");
            this.comboBoxMSUpperRange.Name = "comboBoxMSUpperRange";
            manager.ApplyResources(this.buttonSetMSUpperRange, "buttonSetMSUpperRange");
            this.buttonSetMSUpperRange.Name = "buttonSetMSUpperRange";
            this.buttonSetMSUpperRange.UseVisualStyleBackColor = true;
            this.buttonSetMSUpperRange.Click += new System.EventHandler(this.buttonSetMSUpperRange_Click);
            manager.ApplyResources(this.buttonGetMSUpperRange, "buttonGetMSUpperRange");
            this.buttonGetMSUpperRange.Name = "buttonGetMSUpperRange";
            this.buttonGetMSUpperRange.UseVisualStyleBackColor = true;
            this.buttonGetMSUpperRange.Click += new System.EventHandler(this.buttonGetMSUpperRange_Click);
            manager.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            manager.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            manager.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            manager.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            manager.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            manager.ApplyResources(this.label33, "label33");
            this.label33.Name = "label33";
            manager.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            manager.ApplyResources(this.buttonDacModeNormal, "buttonDacModeNormal");
            this.buttonDacModeNormal.Name = "buttonDacModeNormal";
            this.buttonDacModeNormal.UseVisualStyleBackColor = true;
            this.buttonDacModeNormal.Click += new System.EventHandler(this.buttonDacModeNormal_Click);
            manager.ApplyResources(this.label34, "label34");
            this.label34.Name = "label34";
            manager.ApplyResources(this.buttonSetAll1, "buttonSetAll1");
            this.buttonSetAll1.Name = "buttonSetAll1";
            this.buttonSetAll1.UseVisualStyleBackColor = true;
            this.buttonSetAll1.Click += new System.EventHandler(this.buttonSetAll1_Click);
            manager.ApplyResources(this.buttonDacModeMin, "buttonDacModeMin");
            this.buttonDacModeMin.Name = "buttonDacModeMin";
            this.buttonDacModeMin.UseVisualStyleBackColor = true;
            this.buttonDacModeMin.Click += new System.EventHandler(this.buttonDacModeMin_Click);
            this.comboBoxECUpperRange.FormattingEnabled = true;
            manager.ApplyResources(this.comboBoxECUpperRange, "comboBoxECUpperRange");
            this.comboBoxECUpperRange.Name = "comboBoxECUpperRange";
            manager.ApplyResources(this.buttonDacModeMax, "buttonDacModeMax");
            this.buttonDacModeMax.Name = "buttonDacModeMax";
            this.buttonDacModeMax.UseVisualStyleBackColor = true;
            this.buttonDacModeMax.Click += new System.EventHandler(this.buttonDacModeMax_Click);
            manager.ApplyResources(this.buttonSetECUpperRange, "buttonSetECUpperRange");
            this.buttonSetECUpperRange.Name = "buttonSetECUpperRange";
            this.buttonSetECUpperRange.UseVisualStyleBackColor = true;
            this.buttonSetECUpperRange.Click += new System.EventHandler(this.buttonSetECUpperRange_Click);
            manager.ApplyResources(this.buttonGetECUpperRange, "buttonGetECUpperRange");
            this.buttonGetECUpperRange.Name = "buttonGetECUpperRange";
            this.buttonGetECUpperRange.UseVisualStyleBackColor = true;
            this.buttonGetECUpperRange.Click += new System.EventHandler(this.buttonGetECUpperRange_Click);
            manager.ApplyResources(this.buttonUnlock, "buttonUnlock");
            this.buttonUnlock.Name = "buttonUnlock";
            this.buttonUnlock.UseVisualStyleBackColor = true;
            this.buttonUnlock.Click += new System.EventHandler(this.buttonUnlock_Click);
            manager.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            this.comboBoxOutputType.FormattingEnabled = true;
            manager.ApplyResources(this.comboBoxOutputType, "comboBoxOutputType");
            this.comboBoxOutputType.Name = "comboBoxOutputType";
            manager.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            manager.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            manager.ApplyResources(this.buttonSetOutputType, "buttonSetOutputType");
            this.buttonSetOutputType.Name = "buttonSetOutputType";
            this.buttonSetOutputType.UseVisualStyleBackColor = true;
            this.buttonSetOutputType.Click += new System.EventHandler(this.buttonSetOutputType_Click);
            manager.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            manager.ApplyResources(this.nudIHIM, "nudIHIM");
            this.nudIHIM.Maximum = new decimal(new int[] { 0x3ff, 0, 0, 0 });
            this.nudIHIM.Name = "nudIHIM";
            this.nudIHIM.ValueChanged += new System.EventHandler(this.nudIHIM_ValueChanged);
            manager.ApplyResources(this.buttonGetOutputType, "buttonGetOutputType");
            this.buttonGetOutputType.Name = "buttonGetOutputType";
            this.buttonGetOutputType.UseVisualStyleBackColor = true;
            this.buttonGetOutputType.Click += new System.EventHandler(this.buttonGetOutputType_Click);
            manager.ApplyResources(this.nudILOM, "nudILOM");
            this.nudILOM.Maximum = new decimal(new int[] { 0x3ff, 0, 0, 0 });
            this.nudILOM.Name = "nudILOM";
            this.nudILOM.ValueChanged += new System.EventHandler(this.nudILOM_ValueChanged);
            manager.ApplyResources(this.nudIHIT, "nudIHIT");
            this.nudIHIT.Maximum = new decimal(new int[] { 0x3ff, 0, 0, 0 });
            this.nudIHIT.Name = "nudIHIT";
            this.nudIHIT.ValueChanged += new System.EventHandler(this.nudIHIT_ValueChanged);
            this.comboBoxSensorType.FormattingEnabled = true;
            manager.ApplyResources(this.comboBoxSensorType, "comboBoxSensorType");
            this.comboBoxSensorType.Name = "comboBoxSensorType";
            manager.ApplyResources(this.nudILOT, "nudILOT");
            this.nudILOT.Maximum = new decimal(new int[] { 0x3ff, 0, 0, 0 });
            this.nudILOT.Name = "nudILOT";
            this.nudILOT.ValueChanged += new System.EventHandler(this.nudILOT_ValueChanged);
            manager.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            manager.ApplyResources(this.buttonSetSensorType, "buttonSetSensorType");
            this.buttonSetSensorType.Name = "buttonSetSensorType";
            this.buttonSetSensorType.UseVisualStyleBackColor = true;
            this.buttonSetSensorType.Click += new System.EventHandler(this.buttonSetSensorType_Click);
            manager.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            manager.ApplyResources(this.nudVHIM, "nudVHIM");
            this.nudVHIM.Maximum = new decimal(new int[] { 0x3ff, 0, 0, 0 });
            this.nudVHIM.Name = "nudVHIM";
            this.nudVHIM.ValueChanged += new System.EventHandler(this.nudVHIM_ValueChanged);
            manager.ApplyResources(this.buttonGetSensorType, "buttonGetSensorType");
            this.buttonGetSensorType.Name = "buttonGetSensorType";
            this.buttonGetSensorType.UseVisualStyleBackColor = true;
            this.buttonGetSensorType.Click += new System.EventHandler(this.buttonGetSensorType_Click);
            manager.ApplyResources(this.nudVLOM, "nudVLOM");
            this.nudVLOM.Maximum = new decimal(new int[] { 0x3ff, 0, 0, 0 });
            this.nudVLOM.Name = "nudVLOM";
            this.nudVLOM.ValueChanged += new System.EventHandler(this.nudVLOM_ValueChanged);
            manager.ApplyResources(this.nudVHIT, "nudVHIT");
            this.nudVHIT.Maximum = new decimal(new int[] { 0x3ff, 0, 0, 0 });
            this.nudVHIT.Name = "nudVHIT";
            this.nudVHIT.ValueChanged += new System.EventHandler(this.nudVHIT_ValueChanged);
            manager.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.buttonGetDacCalib);
            manager.ApplyResources(this.nudVLOT, "nudVLOT");
            this.nudVLOT.Maximum = new decimal(new int[] { 0x3ff, 0, 0, 0 });
            this.nudVLOT.Name = "nudVLOT";
            this.nudVLOT.ValueChanged += new System.EventHandler(this.nudVLOT_ValueChanged);
            manager.ApplyResources(this.label57, "label57");
            this.label57.ForeColor = System.Drawing.Color.FromArgb(0, 0xc0, 0);
            this.label57.Name = "label57";
            manager.ApplyResources(this.label45, "label45");
            this.label45.Name = "label45";
            this.groupBoxVWCUDF.BackColor = System.Drawing.Color.FromArgb(0xff, 0xe0, 0xc0);
            this.groupBoxVWCUDF.Controls.Add(this.checkBoxKeepCoffs);
            this.groupBoxVWCUDF.Controls.Add(this.label94);
            this.groupBoxVWCUDF.Controls.Add(this.label93);
            this.groupBoxVWCUDF.Controls.Add(this.label92);
            this.groupBoxVWCUDF.Controls.Add(this.label91);
            this.groupBoxVWCUDF.Controls.Add(this.label90);
            this.groupBoxVWCUDF.Controls.Add(this.label89);
            this.groupBoxVWCUDF.Controls.Add(this.label63);
            this.groupBoxVWCUDF.Controls.Add(this.label61);
            this.groupBoxVWCUDF.Controls.Add(this.label60);
            this.groupBoxVWCUDF.Controls.Add(this.label58);
            this.groupBoxVWCUDF.Controls.Add(this.label56);
            this.groupBoxVWCUDF.Controls.Add(this.label55);
            this.groupBoxVWCUDF.Controls.Add(this.label54);
            this.groupBoxVWCUDF.Controls.Add(this.label53);
            this.groupBoxVWCUDF.Controls.Add(this.label52);
            this.groupBoxVWCUDF.Controls.Add(this.label51);
            this.groupBoxVWCUDF.Controls.Add(this.label47);
            this.groupBoxVWCUDF.Controls.Add(this.label48);
            this.groupBoxVWCUDF.Controls.Add(this.label49);
            this.groupBoxVWCUDF.Controls.Add(this.label50);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxEpCalibSeg34Coff3);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxEpCalibSeg34Coff2);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxEpCalibSeg34Coff1);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxEpCalibSeg34Coff0);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxEpCalibSeg23Coff3);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxEpCalibSeg23Coff2);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxEpCalibSeg23Coff1);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxEpCalibSeg23Coff0);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxEpCalibSeg12Coff3);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxEpCalibSeg12Coff2);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxEpCalibSeg12Coff1);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxEpCalibSeg12Coff0);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxEpCalibSeg01Coff3);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxEpCalibSeg01Coff2);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxEpCalibSeg01Coff1);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxEpCalibSeg01Coff0);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxEpsilonCalibSeg4);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxEpsilonCalibSeg3);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxEpsilonCalibSeg2);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxEpsilonCalibSeg1);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxEpsilonCalibSeg0);
            this.groupBoxVWCUDF.Controls.Add(this.buttonSetVWCUDF);
            this.groupBoxVWCUDF.Controls.Add(this.buttonGetVWCUDF);
            manager.ApplyResources(this.groupBoxVWCUDF, "groupBoxVWCUDF");
            this.groupBoxVWCUDF.Name = "groupBoxVWCUDF";
            this.groupBoxVWCUDF.TabStop = false;
            manager.ApplyResources(this.checkBoxKeepCoffs, "checkBoxKeepCoffs");
            this.checkBoxKeepCoffs.Name = "checkBoxKeepCoffs";
            this.checkBoxKeepCoffs.UseVisualStyleBackColor = true;
            manager.ApplyResources(this.label94, "label94");
            this.label94.ForeColor = System.Drawing.Color.Blue;
            this.label94.Name = "label94";
            manager.ApplyResources(this.label93, "label93");
            this.label93.ForeColor = System.Drawing.Color.Blue;
            this.label93.Name = "label93";
            manager.ApplyResources(this.label92, "label92");
            this.label92.ForeColor = System.Drawing.Color.Blue;
            this.label92.Name = "label92";
            manager.ApplyResources(this.label91, "label91");
            this.label91.ForeColor = System.Drawing.Color.Blue;
            this.label91.Name = "label91";
            manager.ApplyResources(this.label90, "label90");
            this.label90.ForeColor = System.Drawing.Color.Blue;
            this.label90.Name = "label90";
            manager.ApplyResources(this.label89, "label89");
            this.label89.Name = "label89";
            manager.ApplyResources(this.label63, "label63");
            this.label63.Name = "label63";
            manager.ApplyResources(this.label61, "label61");
            this.label61.Name = "label61";
            manager.ApplyResources(this.label60, "label60");
            this.label60.Name = "label60";
            manager.ApplyResources(this.label58, "label58");
            this.label58.Name = "label58";
            manager.ApplyResources(this.label56, "label56");
            this.label56.Name = "label56";
            manager.ApplyResources(this.label55, "label55");
            this.label55.Name = "label55";
            manager.ApplyResources(this.label54, "label54");
            this.label54.Name = "label54";
            manager.ApplyResources(this.label53, "label53");
            this.label53.Name = "label53";
            manager.ApplyResources(this.label52, "label52");
            this.label52.Name = "label52";
            manager.ApplyResources(this.label51, "label51");
            this.label51.Name = "label51";
            manager.ApplyResources(this.label47, "label47");
            this.label47.Name = "label47";
            manager.ApplyResources(this.label48, "label48");
            this.label48.Name = "label48";
            manager.ApplyResources(this.label49, "label49");
            this.label49.Name = "label49";
            manager.ApplyResources(this.label50, "label50");
            this.label50.Name = "label50";
            manager.ApplyResources(this.textBoxEpCalibSeg34Coff3, "textBoxEpCalibSeg34Coff3");
            this.textBoxEpCalibSeg34Coff3.Name = "textBoxEpCalibSeg34Coff3";
            manager.ApplyResources(this.textBoxEpCalibSeg34Coff2, "textBoxEpCalibSeg34Coff2");
            this.textBoxEpCalibSeg34Coff2.Name = "textBoxEpCalibSeg34Coff2";
            manager.ApplyResources(this.textBoxEpCalibSeg34Coff1, "textBoxEpCalibSeg34Coff1");
            this.textBoxEpCalibSeg34Coff1.Name = "textBoxEpCalibSeg34Coff1";
            manager.ApplyResources(this.textBoxEpCalibSeg34Coff0, "textBoxEpCalibSeg34Coff0");
            this.textBoxEpCalibSeg34Coff0.Name = "textBoxEpCalibSeg34Coff0";
            manager.ApplyResources(this.textBoxEpCalibSeg23Coff3, "textBoxEpCalibSeg23Coff3");
            this.textBoxEpCalibSeg23Coff3.Name = "textBoxEpCalibSeg23Coff3";
            manager.ApplyResources(this.textBoxEpCalibSeg23Coff2, "textBoxEpCalibSeg23Coff2");
            this.textBoxEpCalibSeg23Coff2.Name = "textBoxEpCalibSeg23Coff2";
            manager.ApplyResources(this.textBoxEpCalibSeg23Coff1, "textBoxEpCalibSeg23Coff1");
            this.textBoxEpCalibSeg23Coff1.Name = "textBoxEpCalibSeg23Coff1";
            manager.ApplyResources(this.textBoxEpCalibSeg23Coff0, "textBoxEpCalibSeg23Coff0");
            this.textBoxEpCalibSeg23Coff0.Name = "textBoxEpCalibSeg23Coff0";
            manager.ApplyResources(this.textBoxEpCalibSeg12Coff3, "textBoxEpCalibSeg12Coff3");
            this.textBoxEpCalibSeg12Coff3.Name = "textBoxEpCalibSeg12Coff3";
            manager.ApplyResources(this.textBoxEpCalibSeg12Coff2, "textBoxEpCalibSeg12Coff2");
            this.textBoxEpCalibSeg12Coff2.Name = "textBoxEpCalibSeg12Coff2";
            manager.ApplyResources(this.textBoxEpCalibSeg12Coff1, "textBoxEpCalibSeg12Coff1");
            this.textBoxEpCalibSeg12Coff1.Name = "textBoxEpCalibSeg12Coff1";
            manager.ApplyResources(this.textBoxEpCalibSeg12Coff0, "textBoxEpCalibSeg12Coff0");
            this.textBoxEpCalibSeg12Coff0.Name = "textBoxEpCalibSeg12Coff0";
            manager.ApplyResources(this.textBoxEpCalibSeg01Coff3, "textBoxEpCalibSeg01Coff3");
            this.textBoxEpCalibSeg01Coff3.Name = "textBoxEpCalibSeg01Coff3";
            manager.ApplyResources(this.textBoxEpCalibSeg01Coff2, "textBoxEpCalibSeg01Coff2");
            this.textBoxEpCalibSeg01Coff2.Name = "textBoxEpCalibSeg01Coff2";
            manager.ApplyResources(this.textBoxEpCalibSeg01Coff1, "textBoxEpCalibSeg01Coff1");
            this.textBoxEpCalibSeg01Coff1.Name = "textBoxEpCalibSeg01Coff1";
            manager.ApplyResources(this.textBoxEpCalibSeg01Coff0, "textBoxEpCalibSeg01Coff0");
            this.textBoxEpCalibSeg01Coff0.Name = "textBoxEpCalibSeg01Coff0";
            manager.ApplyResources(this.textBoxEpsilonCalibSeg4, "textBoxEpsilonCalibSeg4");
            this.textBoxEpsilonCalibSeg4.Name = "textBoxEpsilonCalibSeg4";
            manager.ApplyResources(this.textBoxEpsilonCalibSeg3, "textBoxEpsilonCalibSeg3");
            this.textBoxEpsilonCalibSeg3.Name = "textBoxEpsilonCalibSeg3";
            manager.ApplyResources(this.textBoxEpsilonCalibSeg2, "textBoxEpsilonCalibSeg2");
            this.textBoxEpsilonCalibSeg2.Name = "textBoxEpsilonCalibSeg2";
            manager.ApplyResources(this.textBoxEpsilonCalibSeg1, "textBoxEpsilonCalibSeg1");
            this.textBoxEpsilonCalibSeg1.Name = "textBoxEpsilonCalibSeg1";
            manager.ApplyResources(this.textBoxEpsilonCalibSeg0, "textBoxEpsilonCalibSeg0");
            this.textBoxEpsilonCalibSeg0.Name = "textBoxEpsilonCalibSeg0";
            manager.ApplyResources(this.buttonSetVWCUDF, "buttonSetVWCUDF");
            this.buttonSetVWCUDF.Name = "buttonSetVWCUDF";
            this.buttonSetVWCUDF.UseVisualStyleBackColor = true;
            this.buttonSetVWCUDF.Click += new System.EventHandler(this.buttonSetVWCUDF_Click);
            manager.ApplyResources(this.buttonGetVWCUDF, "buttonGetVWCUDF");
            this.buttonGetVWCUDF.Name = "buttonGetVWCUDF";
            this.buttonGetVWCUDF.UseVisualStyleBackColor = true;
            this.buttonGetVWCUDF.Click += new System.EventHandler(this.buttonGetVWCUDF_Click);
            manager.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.groupBoxVWCUDF);
            base.Controls.Add(this.label45);
            base.Controls.Add(this.label57);
            base.Controls.Add(this.groupBoxFactoryConfig);
            base.Controls.Add(this.groupBox4);
            base.Controls.Add(this.groupBox3);
            base.Controls.Add(this.buttonRefreshAllParams);
            base.Controls.Add(this.progressBar);
            base.Controls.Add(this.label14);
            base.Controls.Add(this.groupBox2);
            base.Controls.Add(this.groupBox1);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.textBoxCurrentStatus);
            base.Controls.Add(this.textBoxCommParams);
            base.Controls.Add(this.buttonStopComm);
            base.Controls.Add(this.buttonStartComm);
            base.Name = "UCMEC10";
            base.Load += new EventHandler(this.UCMEC10_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBoxFactoryConfig.ResumeLayout(false);
            this.groupBoxFactoryConfig.PerformLayout();
            this.nudIHIC.EndInit();
            this.nudVHIC.EndInit();
            this.nudILOC.EndInit();
            this.nudVLOC.EndInit();
            this.nudIHIM.EndInit();
            this.nudILOM.EndInit();
            this.nudIHIT.EndInit();
            this.nudILOT.EndInit();
            this.nudVHIM.EndInit();
            this.nudVLOM.EndInit();
            this.nudVHIT.EndInit();
            this.nudVLOT.EndInit();
            this.groupBoxVWCUDF.ResumeLayout(false);
            this.groupBoxVWCUDF.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Reports whether a service exists. It becomes true in buttonStartComm_Click once
        /// commService is assigned and false again in Stop.
        /// </summary>
        public bool IsRunning()
        {
            if (this.commService != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Handles one service response on the UI thread. It colours the status box, then
        /// dispatches on the command to fill controls or show a result. Many set cases queue a
        /// matching read afterwards, so the screen shows what the device holds, not what was typed.
        /// </summary>
        public void Message(MessageEventArgs e)
        {
            CommResponse commRespose = e.commRespose;
            // The response carries the numeric command it answers, which is mapped onto the enum
            // so that the switch can pick the handler.
            ENUM_COMMAND_MEC10 command = (ENUM_COMMAND_MEC10) commRespose.command;
            // The status colour is set for every response, including commands that no case below
            // handles.
            if (commRespose.errorCode != 0)
            {
                this.textBoxCurrentStatus.BackColor = Color.Red;
            }
            else
            {
                this.textBoxCurrentStatus.BackColor = Color.LightGreen;
            }
            switch (command)
            {
                case ENUM_COMMAND_MEC10.GET_MEASVALUE:
                    if (commRespose.errorCode == 0)
                    {
                        // Temperature arrives as a signed value in hundredths, so 2534 is shown as
                        // 25.34 and -125 as -1.25.
                        short num = commRespose.data[0].SHORT16_0;
                        this.textBoxMSVTemp.Text = ((float) num / 100d).ToString();
                        num = commRespose.data[1].SHORT16_0;
                        this.textBoxVWC.Text = ((float) num / 100d).ToString();
                        num = commRespose.data[2].SHORT16_0;
                        // EC arrives as a signed whole number. With the default unit it is shown
                        // unscaled, so 1500 shows as "1500". The dS/m and mS/cm branches divide by
                        // 1000, so the same reading shows as "1.500".
                        float num2 = num;
                        if (this.ecUnit == MEC10DataModel.ECUNIT_US_CM)
                        {
                            this.textBoxECTempCalibed.Text = num2.ToString("0");
                            this.labelECUnit.Text = "uS/cm";
                        }
                        if (this.ecUnit == MEC10DataModel.ECUNIT_DS_M)
                        {
                            num2 /= 1000f;
                            this.textBoxECTempCalibed.Text = num2.ToString("0.000");
                            this.labelECUnit.Text = "dS/m";
                        }
                        if (this.ecUnit == MEC10DataModel.ECUNIT_MS_CM)
                        {
                            num2 /= 1000f;
                            this.textBoxECTempCalibed.Text = num2.ToString("0.000");
                            this.labelECUnit.Text = "mS/cm";
                        }
                        num = commRespose.data[3].SHORT16_0;
                        float num3 = num;
                        // Salinity uses the same pattern. mg/L shows the raw number, the ppm
                        // branch formats it to three decimals without dividing (1500 becomes
                        // "1500.000"), and ppt divides by 1000 first (1500 becomes "1.500").
                        if (this.saltUnit == MEC10DataModel.SALTUNIT_MG_L)
                        {
                            this.textBoxSalt.Text = num3.ToString("0");
                            this.labelSaltUnit.Text = "mg/L";
                        }
                        if (this.saltUnit == MEC10DataModel.SALTUNIT_PPM)
                        {
                            this.textBoxSalt.Text = num3.ToString("0.000");
                            this.labelSaltUnit.Text = "ppm";
                        }
                        if (this.saltUnit == MEC10DataModel.SALTUNIT_PPT)
                        {
                            num3 /= 1000f;
                            this.textBoxSalt.Text = num3.ToString("0.000");
                            this.labelSaltUnit.Text = "ppt";
                        }
                        num = commRespose.data[4].SHORT16_0;
                        // This plain text is always replaced by one of the unit branches that
                        // follow when tdsUnit matches one of the three constants tested.
                        this.textBoxTDS.Text = num.ToString();
                        float num4 = num;
                        if (this.tdsUnit == MEC10DataModel.SALTUNIT_MG_L)
                        {
                            this.textBoxTDS.Text = num4.ToString("0");
                            this.labelTDSUnit.Text = "mg/L";
                        }
                        if (this.tdsUnit == MEC10DataModel.SALTUNIT_PPM)
                        {
                            this.textBoxTDS.Text = num4.ToString("0.000");
                            this.labelTDSUnit.Text = "ppm";
                        }
                        if (this.tdsUnit == MEC10DataModel.SALTUNIT_PPT)
                        {
                            num4 /= 1000f;
                            this.textBoxTDS.Text = num4.ToString("0.000");
                            this.labelTDSUnit.Text = "ppt";
                        }
                        // Register 5 holds epsilon in hundredths. Register 6 is skipped, and
                        // register 7 is shown raw as the ADC value.
                        num = commRespose.data[5].SHORT16_0;
                        this.textBoxEpsilon.Text = ((float) num / 100d).ToString();
                        num = commRespose.data[7].SHORT16_0;
                        this.textBoxRawADC.Text = num.ToString();
                        this.SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_OK") + "\t" + commRespose.errorText);
                    }
                    else
                    {
                        string message = Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_FAIL");
                        this.SetCurrentStatus(message + "\t" + commRespose.errorText);
                    }
                    return;

                // Six registers in SetSoilType's write order: soil type, temperature unit, EC
                // temperature coefficient times 10, salinity coefficient times 100, TDS
                // coefficient times 100, and EC measuring method.
                case ENUM_COMMAND_MEC10.GET_SOILTYPE:
                    if (commRespose.errorCode == 0)
                    {
                        ushort num5 = commRespose.data[0].USHORT16_0;
                        this.comboBoxSoilType.SelectedValue = (int) num5;
                        num5 = commRespose.data[1].USHORT16_0;
                        this.comboBoxTempUnit.SelectedValue = (int) num5;
                        // The temperature unit register also switches the label shown next to the
                        // measured temperature.
                        if (num5 == MEC10DataModel.CONST_TEMPUNIT_C)
                        {
                            this.labelTempUnit.Text = "℃";
                        }
                        else
                        {
                            this.labelTempUnit.Text = "℉";
                        }
                        num5 = commRespose.data[2].USHORT16_0;
                        // These divisions undo the scaling in SetSoilType. 25 is shown as 2.5, and
                        // 55 is shown as 0.55.
                        this.textBoxECTempCoff.Text = ((float) num5 / 10d).ToString();
                        num5 = commRespose.data[3].USHORT16_0;
                        this.textBoxSaltCoff.Text = ((float) num5 / 100d).ToString();
                        num5 = commRespose.data[4].USHORT16_0;
                        this.textBoxTdsCoff.Text = ((float) num5 / 100d).ToString();
                        num5 = commRespose.data[5].USHORT16_0;
                        this.comboBoxECMeasMethod.SelectedValue = (int) num5;
                        string str2 = ResourcesMEC10.ResourceManager.GetString("GET_SOILTYPE_OK");
                        string text = str2 + "\t" + commRespose.errorText;
                        this.SetCurrentStatus(text);
                    }
                    else
                    {
                        string str3 = ResourcesMEC10.ResourceManager.GetString("GET_SOILTYPE_FAIL");
                        string str4 = str3 + "\t" + commRespose.errorText;
                        this.SetCurrentStatus(str4);
                    }
                    return;

                // Whether the write succeeded or failed, a message box and the status line report
                // it. The read that follows refreshes the boxes with the device's values.
                case ENUM_COMMAND_MEC10.SET_SOILTYPE:
                    if (commRespose.errorCode == 0)
                    {
                        string str6 = ResourcesMEC10.ResourceManager.GetString("SET_SOILTYPE_OK");
                        string str7 = str6 + "\t" + commRespose.errorText;
                        MessageBox.Show(str7);
                        this.SetCurrentStatus(str7);
                    }
                    else
                    {
                        string str8 = ResourcesMEC10.ResourceManager.GetString("SET_SOILTYPE_FAIL");
                        string str9 = str8 + "\t" + commRespose.errorText;
                        MessageBox.Show(str9);
                        this.SetCurrentStatus(str9);
                    }
                    this.GetSoilType();
                    return;

                // The calibration is read as signed hundredths, so 125 is shown as "1.25" and -50
                // as "-0.50".
                case ENUM_COMMAND_MEC10.GET_TEMPCALIB:
                    if (commRespose.errorCode == 0)
                    {
                        short num6 = commRespose.data[0].SHORT16_0;
                        float num7 = (float) ((float) num6 / 100d);
                        this.textBoxTempCalib.Text = num7.ToString("0.00");
                        this.SetCurrentStatus("读取温度校准成功\t" + commRespose.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatus("读取温度校准失败\t" + commRespose.errorText);
                    }
                    return;

                case ENUM_COMMAND_MEC10.SET_TEMPCALIB:
                    if (commRespose.errorCode == 0)
                    {
                        string str10 = "设置温度校准成功\t" + commRespose.errorText;
                        MessageBox.Show(str10);
                        this.SetCurrentStatus(str10);
                    }
                    else
                    {
                        string str11 = "设置温度校准失败\t" + commRespose.errorText;
                        MessageBox.Show(str11);
                        this.SetCurrentStatus(str11);
                    }
                    this.GetTempCalib();
                    return;

                // Fills the first two output parameter combo boxes from registers 0 and 1, the
                // order SetAQParamType writes them.
                case ENUM_COMMAND_MEC10.GET_AQPARAMTYPE:
                    if (commRespose.errorCode == 0)
                    {
                        ushort num8 = commRespose.data[0].USHORT16_0;
                        this.comboBoxAQParam0.SelectedValue = (int) num8;
                        num8 = commRespose.data[1].USHORT16_0;
                        this.comboBoxAQParam1.SelectedValue = (int) num8;
                        this.SetCurrentStatus("读取输出配置成功\t" + commRespose.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatus("读取输出配置失败\t" + commRespose.errorText);
                    }
                    return;

                case ENUM_COMMAND_MEC10.SET_AQPARAMTYPE:
                    if (commRespose.errorCode == 0)
                    {
                        string str12 = "设置输出配置成功\t" + commRespose.errorText;
                        MessageBox.Show(str12);
                        this.SetCurrentStatus(str12);
                    }
                    else
                    {
                        string str13 = "设置输出配置失败\t" + commRespose.errorText;
                        MessageBox.Show(str13);
                        this.SetCurrentStatus(str13);
                    }
                    this.GetAQParamType();
                    return;

                // A successful read means the device answers for the third output, so its combo
                // box is enabled and the note turns green. A failed read disables the combo box
                // and marks the note yellow.
                case ENUM_COMMAND_MEC10.GET_AQPARAMTYPE2:
                    if (commRespose.errorCode == 0)
                    {
                        ushort num9 = commRespose.data[0].USHORT16_0;
                        this.comboBoxAQParam2.SelectedValue = (int) num9;
                        this.comboBoxAQParam2.Enabled = true;
                        this.textBoxMsg3P.Text = "支持第三个模拟量输出";
                        this.textBoxMsg3P.BackColor = Color.Green;
                        this.SetCurrentStatus("读取模拟量输出第三参数成功\t" + commRespose.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatus("读取模拟量输出第三参数失败\t" + commRespose.errorText);
                        this.textBoxMsg3P.Text = "不支持第三个模拟量输出";
                        this.textBoxMsg3P.BackColor = Color.Yellow;
                        this.comboBoxAQParam2.Enabled = false;
                    }
                    return;

                // The success or failure of this write sets the third-output state in the same way
                // as the read. The follow-up read requests the first parameter pair.
                case ENUM_COMMAND_MEC10.SET_AQPARAMTYPE2:
                    if (commRespose.errorCode == 0)
                    {
                        string str14 = "设置模拟量输出第三参数成功\t" + commRespose.errorText;
                        this.comboBoxAQParam2.Enabled = true;
                        this.textBoxMsg3P.Text = "支持第三个模拟量输出";
                        this.textBoxMsg3P.BackColor = Color.Green;
                        MessageBox.Show(str14);
                        this.SetCurrentStatus(str14);
                    }
                    else
                    {
                        string str15 = "设置模拟量输出第三参数失败\t" + commRespose.errorText;
                        this.textBoxMsg3P.Text = "不支持第三个模拟量输出";
                        this.textBoxMsg3P.BackColor = Color.Yellow;
                        this.comboBoxAQParam2.Enabled = false;
                        this.SetCurrentStatus(str15);
                    }
                    this.GetAQParamType();
                    return;

                // While checkBoxKeepCoffs is ticked, the values read are discarded and only a
                // notice is shown, so edited boundaries are not overwritten. The status line is
                // updated either way.
                case ENUM_COMMAND_MEC10.GET_EPCALIBSEG:
                    if (commRespose.errorCode == 0)
                    {
                        string str16 = ResourcesMEC10.ResourceManager.GetString("GET_EPCALIBSEG_OK");
                        string str17 = str16 + "\t" + commRespose.errorText;
                        this.SetCurrentStatus(str17);
                        if (!this.checkBoxKeepCoffs.Checked)
                        {
                            // Writes one box per response register. The register count must not
                            // exceed the five boxes in arrayEpCalibSeg.
                            for (int i = 0; i < commRespose.data.Count; i++)
                            {
                                // Boundaries arrive as unsigned hundredths, so 1234 is shown as
                                // 12.34. This is the inverse of SetEpsilonCalibSeg.
                                ushort hu = commRespose.data[i].USHORT16_0;
                                float num11 = (float) ((float) hu / 100d);
                                this.arrayEpCalibSeg[i].Text = num11.ToString();
                            }
                        }
                        else
                        {
                            MessageBox.Show(ResourcesMEC10.ResourceManager.GetString("UDF_TABLEDATA_LOCKED"));
                        }
                        return;
                    }
                    else
                    {
                        string str18 = ResourcesMEC10.ResourceManager.GetString("GET_EPCALIBSEG_FAIL");
                        string str19 = str18 + "\t" + commRespose.errorText;
                        this.SetCurrentStatus(str19);
                        return;
                    }

                // After either outcome, both the boundaries and the coefficients are read again,
                // so the whole table reflects the device.
                case ENUM_COMMAND_MEC10.SET_EPCALIBSEG:
                    if (commRespose.errorCode == 0)
                    {
                        string str20 = ResourcesMEC10.ResourceManager.GetString("SET_EPCALIBSEG_OK");
                        string str21 = str20 + "\t" + commRespose.errorText;
                        MessageBox.Show(str21);
                        this.SetCurrentStatus(str21);
                    }
                    else
                    {
                        string str22 = ResourcesMEC10.ResourceManager.GetString("SET_EPCALIBSEG_FAIL");
                        string str23 = str22 + "\t" + commRespose.errorText;
                        MessageBox.Show(str23);
                        this.SetCurrentStatus(str23);
                    }
                    this.GetEpsilonCalibSeg();
                    this.GetEpsilonCalibSegCoff();
                    return;

                // Like the boundary case, the coefficient boxes are left untouched while
                // checkBoxKeepCoffs is ticked.
                case ENUM_COMMAND_MEC10.GET_EPCALIBSEGCOFF:
                    if (commRespose.errorCode == 0)
                    {
                        string str24 = ResourcesMEC10.ResourceManager.GetString("GET_EPCALIBSEGCOFF_OK");
                        string str25 = str24 + "\t" + commRespose.errorText;
                        this.SetCurrentStatus(str25);
                        if (!this.checkBoxKeepCoffs.Checked)
                        {
                            // Steps through the registers two at a time. Each pair supplies four
                            // bytes that form one float, so 32 registers fill the 4 by 4 grid.
                            for (int j = 0; j < commRespose.data.Count; j += 2)
                            {
                                DataUnion union = new DataUnion();
                                // Bytes 0 and 1 come from the first register of the pair and bytes
                                // 2 and 3 from the second, the same split SetEpsilonCalibSegCoff
                                // uses when writing.
                                union.UBYTE8_0 = commRespose.data[j].UBYTE8_0;
                                union.UBYTE8_1 = commRespose.data[j].UBYTE8_1;
                                union.UBYTE8_2 = commRespose.data[j + 1].UBYTE8_0;
                                union.UBYTE8_3 = commRespose.data[j + 1].UBYTE8_1;
                                // For example, j = 10 gives row 10 / 8 = 1 and column (10 % 8) / 2
                                // = 1, the second coefficient of the second span.
                                TextBox box = this.arrayEpCalibSegCoff[j / 8][(j % 8) / 2];
                                box.Text = union.Float0.ToString();
                            }
                        }
                        else
                        {
                            MessageBox.Show(ResourcesMEC10.ResourceManager.GetString("UDF_TABLEDATA_LOCKED"));
                        }
                        return;
                    }
                    else
                    {
                        string str26 = ResourcesMEC10.ResourceManager.GetString("GET_EPCALIBSEGCOFF_FAIL");
                        string str27 = str26 + "\t" + commRespose.errorText;
                        this.SetCurrentStatus(str27);
                        return;
                    }

                case ENUM_COMMAND_MEC10.SET_EPCALIBSEGCOFF:
                    if (commRespose.errorCode == 0)
                    {
                        string str28 = ResourcesMEC10.ResourceManager.GetString("SET_EPCALIBSEGCOFF_OK");
                        string str29 = str28 + "\t" + commRespose.errorText;
                        MessageBox.Show(str29);
                        this.SetCurrentStatus(str29);
                    }
                    else
                    {
                        string str30 = ResourcesMEC10.ResourceManager.GetString("SET_EPCALIBSEGCOFF_FAIL");
                        string str31 = str30 + "\t" + commRespose.errorText;
                        MessageBox.Show(str31);
                        this.SetCurrentStatus(str31);
                    }
                    this.GetEpsilonCalibSeg();
                    this.GetEpsilonCalibSegCoff();
                    return;

                // The air calibration value is shown raw. A value above FACTORY_AD_AIR_HIGH or
                // below FACTORY_AD_AIR_LOW colours the box yellow, and values within the limits
                // restore white.
                case ENUM_COMMAND_MEC10.GET_ENGCALIBAIR:
                    if (commRespose.errorCode == 0)
                    {
                        ushort hg = commRespose.data[0].USHORT16_0;
                        this.textBoxCalibAir.Text = hg.ToString();
                        if ((hg > MEC10DataModel.FACTORY_AD_AIR_HIGH) || (hg < MEC10DataModel.FACTORY_AD_AIR_LOW))
                        {
                            this.textBoxCalibAir.BackColor = Color.Yellow;
                        }
                        else
                        {
                            this.textBoxCalibAir.BackColor = Color.White;
                        }
                        this.SetCurrentStatus("读取空气标定成功\t" + commRespose.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatus("读取空气标定失败\t" + commRespose.errorText);
                    }
                    return;

                case ENUM_COMMAND_MEC10.SET_ENGCALIBAIR:
                    if (commRespose.errorCode == 0)
                    {
                        string str32 = "设置空气标定成功\t" + commRespose.errorText;
                        MessageBox.Show(str32);
                        this.SetCurrentStatus(str32);
                    }
                    else
                    {
                        string str34 = "设置空气标定失败\t" + commRespose.errorText;
                        MessageBox.Show(str34);
                        this.SetCurrentStatus(str34);
                    }
                    this.GetCalibAir();
                    return;

                // Same check as the air case, using the water limits.
                case ENUM_COMMAND_MEC10.GET_ENGCALIBWATER:
                    if (commRespose.errorCode == 0)
                    {
                        ushort hh = commRespose.data[0].USHORT16_0;
                        this.textBoxCalibWater.Text = hh.ToString();
                        if ((hh > MEC10DataModel.FACTORY_AD_WATER_HIGH) || (hh < MEC10DataModel.FACTORY_AD_WATER_LOW))
                        {
                            this.textBoxCalibWater.BackColor = Color.Yellow;
                        }
                        else
                        {
                            this.textBoxCalibWater.BackColor = Color.White;
                        }
                        this.SetCurrentStatus("读取纯水标定成功\t" + commRespose.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatus("读取纯水标定失败\t" + commRespose.errorText);
                    }
                    return;

                case ENUM_COMMAND_MEC10.SET_ENGCALIBWATER:
                    if (commRespose.errorCode == 0)
                    {
                        string str36 = "设置纯水标定成功\t" + commRespose.errorText;
                        MessageBox.Show(str36);
                        this.SetCurrentStatus(str36);
                    }
                    else
                    {
                        string str38 = "设置纯水标定失败\t" + commRespose.errorText;
                        MessageBox.Show(str38);
                        this.SetCurrentStatus(str38);
                    }
                    this.GetCalibWater();
                    return;

                // A value missing from the combo box's bound list leaves the selection to the
                // combo box's own handling of an unknown SelectedValue.
                case ENUM_COMMAND_MEC10.GET_SENSORTYPE:
                    if (commRespose.errorCode == 0)
                    {
                        this.SetCurrentStatus("读取传感器类型成功\t" + commRespose.errorText);
                        ushort hi = commRespose.data[0].USHORT16_0;
                        this.comboBoxSensorType.SelectedValue = (int) hi;
                    }
                    else
                    {
                        this.SetCurrentStatus("读取传感器类型失败\t" + commRespose.errorText);
                    }
                    return;

                case ENUM_COMMAND_MEC10.SET_SENSORTYPE:
                    if (commRespose.errorCode == 0)
                    {
                        string str40 = "设置传感器类型成功\t" + commRespose.errorText;
                        MessageBox.Show(str40);
                        this.SetCurrentStatus(str40);
                    }
                    else
                    {
                        string str41 = "设置传感器类型失败\t" + commRespose.errorText;
                        MessageBox.Show(str41);
                        this.SetCurrentStatus(str41);
                    }
                    this.GetSensorType();
                    return;

                case ENUM_COMMAND_MEC10.GET_OUTPUTTYPE:
                    if (commRespose.errorCode == 0)
                    {
                        this.SetCurrentStatus("读取输出类型成功\t" + commRespose.errorText);
                        int num12 = commRespose.data[0].USHORT16_0;
                        this.comboBoxOutputType.SelectedValue = num12;
                        if ((num12 == MEC10DataModel.CONST_OUTPUTTYPE_U) || (num12 == MEC10DataModel.CONST_OUTPUTTYPE_U_RS485))
                        {
                            this.nudVLOT.Enabled = true;
                            this.nudVHIT.Enabled = true;
                            this.nudVLOM.Enabled = true;
                            this.nudVHIM.Enabled = true;
                            this.nudVLOC.Enabled = true;
                            this.nudVHIC.Enabled = true;
                            this.nudILOT.Enabled = false;
                            this.nudIHIT.Enabled = false;
                            this.nudILOM.Enabled = false;
                            this.nudIHIM.Enabled = false;
                            this.nudILOC.Enabled = false;
                            this.nudIHIC.Enabled = false;
                        }
                        if ((num12 == MEC10DataModel.CONST_OUTPUTTYPE_I) || (num12 == MEC10DataModel.CONST_OUTPUTTYPE_I_RS485))
                        {
                            this.nudVLOT.Enabled = false;
                            this.nudVHIT.Enabled = false;
                            this.nudVLOM.Enabled = false;
                            this.nudVHIM.Enabled = false;
                            this.nudVLOC.Enabled = false;
                            this.nudVHIC.Enabled = false;
                            this.nudILOT.Enabled = true;
                            this.nudIHIT.Enabled = true;
                            this.nudILOM.Enabled = true;
                            this.nudIHIM.Enabled = true;
                            this.nudILOC.Enabled = true;
                            this.nudIHIC.Enabled = true;
                        }
                        if (num12 == MEC10DataModel.CONST_OUTPUTTYPE_RS485)
                        {
                            this.nudVLOT.Enabled = false;
                            this.nudVHIT.Enabled = false;
                            this.nudVLOM.Enabled = false;
                            this.nudVHIM.Enabled = false;
                            this.nudVLOC.Enabled = false;
                            this.nudVHIC.Enabled = false;
                            this.nudILOT.Enabled = false;
                            this.nudIHIT.Enabled = false;
                            this.nudILOM.Enabled = false;
                            this.nudIHIM.Enabled = false;
                            this.nudILOC.Enabled = false;
                            this.nudIHIC.Enabled = false;
                        }
                    }
                    else
                    {
                        this.SetCurrentStatus("读取输出类型失败\t" + commRespose.errorText);
                    }
                    return;

                // The read that follows runs the spinner enabling logic above again for the new
                // type.
                case ENUM_COMMAND_MEC10.SET_OUTPUTTYPE:
                    if (commRespose.errorCode == 0)
                    {
                        string str42 = "设置输出类型成功\t" + commRespose.errorText;
                        MessageBox.Show(str42);
                        this.SetCurrentStatus(str42);
                    }
                    else
                    {
                        string str43 = "设置输出类型失败\t" + commRespose.errorText;
                        MessageBox.Show(str43);
                        this.SetCurrentStatus(str43);
                    }
                    this.GetOutputType();
                    return;

                case ENUM_COMMAND_MEC10.GET_MSUPPERRANGE:
                    if (commRespose.errorCode == 0)
                    {
                        this.SetCurrentStatus("读取最大含水量成功\t" + commRespose.errorText);
                        ushort hj = commRespose.data[0].USHORT16_0;
                        this.comboBoxMSUpperRange.SelectedValue = (int) hj;
                    }
                    else
                    {
                        this.SetCurrentStatus("读取最大含水量失败\t" + commRespose.errorText);
                    }
                    return;

                // Unlike the neighbouring set cases, this one queues no follow-up read, so the
                // combo box keeps the chosen value until the next GetMSUpperRange.
                case ENUM_COMMAND_MEC10.SET_MSUPPERRANGE:
                    if (commRespose.errorCode == 0)
                    {
                        string str44 = "设置最大含水量成功\t" + commRespose.errorText;
                        MessageBox.Show(str44);
                        this.SetCurrentStatus(str44);
                    }
                    else
                    {
                        string str45 = "设置最大含水量失败\t" + commRespose.errorText;
                        MessageBox.Show(str45);
                        this.SetCurrentStatus(str45);
                    }
                    return;

                case ENUM_COMMAND_MEC10.GET_ECUPPERRANGE:
                    if (commRespose.errorCode == 0)
                    {
                        this.SetCurrentStatus("读取最大电导率成功\t" + commRespose.errorText);
                        ushort hk = commRespose.data[0].USHORT16_0;
                        this.comboBoxECUpperRange.SelectedValue = (int) hk;
                    }
                    else
                    {
                        this.SetCurrentStatus("读取最大电导率失败\t" + commRespose.errorText);
                    }
                    return;

                case ENUM_COMMAND_MEC10.SET_ECUPPERRANGE:
                    if (commRespose.errorCode == 0)
                    {
                        string str46 = "设置最大电导率成功\t" + commRespose.errorText;
                        MessageBox.Show(str46);
                        this.SetCurrentStatus(str46);
                    }
                    else
                    {
                        string str47 = "设置最大电导率失败\t" + commRespose.errorText;
                        MessageBox.Show(str47);
                        this.SetCurrentStatus(str47);
                    }
                    this.GetECUpperRange();
                    return;

                case ENUM_COMMAND_MEC10.GET_VWCECCOMPENSATE:
                    if (commRespose.errorCode == 0)
                    {
                        this.SetCurrentStatus("读取水分电导率补偿成功\t" + commRespose.errorText);
                        ushort hl = commRespose.data[0].USHORT16_0;
                        this.comboBoxVwcEcCompensate.SelectedValue = (int) hl;
                    }
                    else
                    {
                        this.SetCurrentStatus("读取水分电导率补偿失败\t" + commRespose.errorText);
                    }
                    return;

                case ENUM_COMMAND_MEC10.SET_VWCECCOMPENSATE:
                    if (commRespose.errorCode == 0)
                    {
                        string str48 = "设置水分电导率补偿成功\t" + commRespose.errorText;
                        MessageBox.Show(str48);
                        this.SetCurrentStatus(str48);
                    }
                    else
                    {
                        string str49 = "设置水分电导率补偿失败\t" + commRespose.errorText;
                        MessageBox.Show(str49);
                        this.SetCurrentStatus(str49);
                    }
                    this.GetVwcEcCompensate();
                    return;

                case ENUM_COMMAND_MEC10.GET_TEMPSENSORSEL:
                    if (commRespose.errorCode == 0)
                    {
                        this.SetCurrentStatus("读取温度传感器选择成功\t" + commRespose.errorText);
                        ushort hm = commRespose.data[0].USHORT16_0;
                        this.comboBoxTempSensorSel.SelectedValue = (int) hm;
                    }
                    else
                    {
                        this.SetCurrentStatus("读取温度传感器选择失败\t" + commRespose.errorText);
                    }
                    return;

                case ENUM_COMMAND_MEC10.SET_TEMPSENSORSEL:
                    if (commRespose.errorCode == 0)
                    {
                        string str50 = "设置温度传感器选择成功\t" + commRespose.errorText;
                        MessageBox.Show(str50);
                        this.SetCurrentStatus(str50);
                    }
                    else
                    {
                        string str51 = "设置温度传感器选择失败\t" + commRespose.errorText;
                        MessageBox.Show(str51);
                        this.SetCurrentStatus(str51);
                    }
                    this.GetTempSensorSel();
                    return;

                // Two registers: the raw AD behind the moisture calibration and the raw AD for EC,
                // both shown unscaled.
                case ENUM_COMMAND_MEC10.GET_FACTORYRAWAD:
                    if (commRespose.errorCode == 0)
                    {
                        this.SetCurrentStatus("读取工厂原始AD成功\t" + commRespose.errorText);
                        ushort hn = commRespose.data[0].USHORT16_0;
                        this.textBoxFactoryRawAD.Text = hn.ToString();
                        hn = commRespose.data[1].USHORT16_0;
                        this.textBoxECFactoryRawAD.Text = hn.ToString();
                    }
                    else
                    {
                        this.SetCurrentStatus("读取工厂原始AD失败\t" + commRespose.errorText);
                    }
                    return;

                // The follow-up read shows both EC calibration values as the device now holds
                // them.
                case ENUM_COMMAND_MEC10.SET_ECCALIB:
                    if (commRespose.errorCode == 0)
                    {
                        string str52 = "设置EC标定成功\t" + commRespose.errorText;
                        MessageBox.Show(str52);
                        this.SetCurrentStatus(str52);
                    }
                    else
                    {
                        string str53 = "设置EC标定失败\t" + commRespose.errorText;
                        MessageBox.Show(str53);
                        this.SetCurrentStatus(str53);
                    }
                    this.GetECCalib();
                    return;

                // Both values are shown as signed numbers, although SetECCalib sends them
                // unsigned. A stored 0xffff therefore reads back as -1.
                case ENUM_COMMAND_MEC10.GET_ECCALIB:
                    if (commRespose.errorCode == 0)
                    {
                        short num13 = commRespose.data[0].SHORT16_0;
                        this.textBoxECCalib0.Text = num13.ToString();
                        num13 = commRespose.data[1].SHORT16_0;
                        this.textBoxECCalib3.Text = num13.ToString();
                        this.SetCurrentStatus("读取EC校准值成功\t" + commRespose.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatus("读取EC校准值失败\t" + commRespose.errorText);
                    }
                    return;

                // Four registers: product series, model, and two packed version words. The name is
                // filled in only when the series constant matches and the model is 10; any other
                // pair shows the unknown-device text.
                case ENUM_COMMAND_MEC10.GET_DEVICE_NAMEVERSION:
                {
                    if (commRespose.errorCode == 0)
                    {
                        this.SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_OK") + "\t" + commRespose.errorText);
                        // The array is sized by the model constant, while the loop runs over the
                        // response count. The response must not carry more registers than that
                        // size.
                        short[] numArray = new short[MEC10DataModel.MBR_DEVICE_NAMEVERSION_NUM];
                        IList<DataUnion> list = commRespose.data;
                        for (int k = 0; k < list.Count; k++)
                        {
                            DataUnion union2 = list[k];
                            numArray[k] = union2.SHORT16_0;
                        }
                        short num14 = numArray[0];
                        short num15 = numArray[1];
                        short num16 = numArray[2];
                        short num17 = numArray[3];
                        string str54 = "";
                        if (num14 == MEC10DataModel.MODULEINFO_PRODUCT_SERIES)
                        {
                            switch (num15)
                            {
                                case 10:
                                    str54 = Constant.CONST_DEVICE_MEC10;
                                    break;

                                default:
                                    str54 = Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
                                    break;
                            }
                        }
                        else
                        {
                            str54 = Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
                        }
                        str54 = str54 + " ";
                        str54 = str54 + "Ver";
                        // Each version word packs major and minor as high and low byte, so 0x0302
                        // (770) is shown as "3.2".
                        string str55 = string.Format("{0}.{1}", numArray[2] / 0x100, numArray[2] % 0x100);
                        str54 = str54 + str55;
                        str54 = str54 + " ";
                        str55 = string.Format("{0}.{1}", numArray[3] / 0x100, numArray[3] % 0x100);
                        str54 = str54 + str55;
                        // For a first version major of 3 or more, the spinners step by 4;
                        // otherwise they step by 1. Both branches raise the maximum from the
                        // designer's 0x3ff to 0xfff.
                        if ((numArray[2] / 0x100) >= 3)
                        {
                            foreach (NumericUpDown down in this.arrayNudDacCalib)
                            {
                                down.Maximum = 0xfff;
                                down.Increment = 4;
                            }
                            foreach (NumericUpDown down2 in this.arrayNudDacCalib2)
                            {
                                down2.Maximum = 0xfff;
                                down2.Increment = 4;
                            }
                        }
                        else
                        {
                            foreach (NumericUpDown down3 in this.arrayNudDacCalib)
                            {
                                down3.Maximum = 0xfff;
                                down3.Increment = 1;
                            }
                            foreach (NumericUpDown down4 in this.arrayNudDacCalib2)
                            {
                                down4.Maximum = 0xfff;
                                down4.Increment = 1;
                            }
                        }
                        this.textBoxDeviceInfo.Text = str54;
                    }
                    else
                    {
                        this.SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_FAIL") + "\t" + commRespose.errorText);
                    }
                    return;
                }
                // Four registers: year, month times 256 plus day, hour times 256 plus minute, and
                // serial number. This is the packing SetModInfo writes.
                case ENUM_COMMAND_MEC10.GET_MODINFO:
                    if (commRespose.errorCode == 0)
                    {
                        this.SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MODINFO_OK") + "\t" + commRespose.errorText);
                        // One slot larger than the model constant, so a response with one extra
                        // register still fits.
                        short[] numArray2 = new short[MEC10DataModel.MBR_D_MODINFO_NUM + 1];
                        IList<DataUnion> list2 = commRespose.data;
                        for (int m = 0; m < list2.Count; m++)
                        {
                            DataUnion union3 = list2[m];
                            numArray2[m] = union3.SHORT16_0;
                        }
                        string str56 = string.Format("{0}-{1}-{2}", numArray2[0], numArray2[1] / 0x100, numArray2[1] % 0x100);
                        this.textBoxDeviceManuDate.Text = str56;
                        // The time word splits by 256, so 3373 is shown as "13:45".
                        str56 = string.Format("{0}:{1}", numArray2[2] / 0x100, numArray2[2] % 0x100);
                        this.textBoxDeviceManuTime.Text = str56;
                        short num20 = numArray2[3];
                        this.textBoxDeviceSerNo.Text = num20.ToString();
                    }
                    else
                    {
                        this.SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MODINFO_FAIL") + "\t" + commRespose.errorText);
                    }
                    return;

                case ENUM_COMMAND_MEC10.SET_MODINFO:
                    if (commRespose.errorCode == 0)
                    {
                        this.SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_MODINFO_OK") + "\t" + commRespose.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_MODINFO_FAIL") + "\t" + commRespose.errorText);
                    }
                    this.GetModInfo();
                    return;

                // Registers 0 to 7 map to the eight serial port controls in the same order
                // buttonSetUsart_Click writes them. Combo boxes are selected by value.
                case ENUM_COMMAND_MEC10.GET_USART:
                    if (commRespose.errorCode == 0)
                    {
                        this.SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_USART_OK") + "\t" + commRespose.errorText);
                        short[] numArray3 = new short[MEC10DataModel.MBR_USART_NUM + 1];
                        IList<DataUnion> list3 = commRespose.data;
                        for (int n = 0; n < list3.Count; n++)
                        {
                            DataUnion union4 = list3[n];
                            numArray3[n] = union4.SHORT16_0;
                        }
                        this.textBoxUsartAddress.Text = numArray3[0].ToString();
                        this.comboBoxUsartBaudrate.SelectedValue = (int) numArray3[1];
                        this.comboBoxUsartProtocol.SelectedValue = (int) numArray3[2];
                        this.comboBoxUsartParity.SelectedValue = (int) numArray3[3];
                        this.comboBoxUsartDataBits.SelectedValue = (int) numArray3[4];
                        this.comboBoxUsartStopBits.SelectedValue = (int) numArray3[5];
                        this.textBoxUsartResponseDelay.Text = numArray3[6].ToString();
                        this.textBoxUsartActiveOutputInterval.Text = numArray3[7].ToString();
                    }
                    else
                    {
                        this.SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_USART_FAIL") + "\t" + commRespose.errorText);
                    }
                    return;

                // After either outcome, the settings are read back so the controls reflect the
                // device.
                case ENUM_COMMAND_MEC10.SET_USART:
                    if (commRespose.errorCode == 0)
                    {
                        this.SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_USART_OK") + "\t" + commRespose.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_USART_FAIL") + "\t" + commRespose.errorText);
                    }
                    this.GetUsart();
                    return;

                // Neither outcome shows a message box. Both trigger a full refresh, which queues
                // the same seven reads as start-up.
                case ENUM_COMMAND_MEC10.SET_DEBUGENABLE_PASSWORD:
                    if (commRespose.errorCode == 0)
                    {
                        string str57 = "设置解锁成功\t" + commRespose.errorText;
                        this.SetCurrentStatus(str57);
                    }
                    else
                    {
                        string str58 = "设置解锁失败\t" + commRespose.errorText;
                        this.SetCurrentStatus(str58);
                    }
                    this.RefreshDeviceParams();
                    return;

                // Fills arrayNudDacCalib from the response. Assigning Value raises ValueChanged
                // whenever the value differs, so while the gate is open the first such change
                // sends one SetDacCalib and closes it.
                case ENUM_COMMAND_MEC10.GET_DACCALIB:
                    if (commRespose.errorCode == 0)
                    {
                        this.SetCurrentStatus("读取输出校准数据成功\t" + commRespose.errorText);
                        ushort[] numArray4 = new ushort[MEC10DataModel.MBR_DACCALIBIDX_NUM];
                        IList<DataUnion> list4 = commRespose.data;
                        for (int num21 = 0; num21 < list4.Count; num21++)
                        {
                            DataUnion union5 = list4[num21];
                            this.arrayNudDacCalib[num21].Value = union5.USHORT16_0;
                            this.arrayNudDacCalib[num21].Text = union5.USHORT16_0.ToString();
                        }
                        // Reopens the gate only after all the spinners have been written, so later
                        // user changes can send a write again.
                        this.IsSpinProcessed = true;
                    }
                    else
                    {
                        this.SetCurrentStatus("读取输出校准数据失败\t" + commRespose.errorText);
                    }
                    return;

                case ENUM_COMMAND_MEC10.GET_DACCALIB2:
                    if (commRespose.errorCode == 0)
                    {
                        this.SetCurrentStatus("读取输出校准数据成功\t" + commRespose.errorText);
                        ushort[] numArray5 = new ushort[MEC10DataModel.MBR_DACCALIBIDX_NUM2];
                        IList<DataUnion> list5 = commRespose.data;
                        for (int num22 = 0; num22 < list5.Count; num22++)
                        {
                            DataUnion union6 = list5[num22];
                            this.arrayNudDacCalib2[num22].Value = union6.USHORT16_0;
                            this.arrayNudDacCalib2[num22].Text = union6.USHORT16_0.ToString();
                        }
                        this.IsSpinProcessed = true;
                    }
                    else
                    {
                        this.SetCurrentStatus("读取输出校准数据失败\t" + commRespose.errorText);
                    }
                    return;

                // Success reopens the gate; failure leaves it closed. Either way, only the first
                // DAC block is read back, and a successful read of it reopens the gate.
                case ENUM_COMMAND_MEC10.SET_DACCALIB:
                    if (commRespose.errorCode == 0)
                    {
                        string str59 = "设置输出校准数据成功\t" + commRespose.errorText;
                        this.SetCurrentStatus(str59);
                        this.IsSpinProcessed = true;
                    }
                    else
                    {
                        string str61 = "设置输出校准数据失败\t" + commRespose.errorText;
                        MessageBox.Show(str61);
                        this.SetCurrentStatus(str61);
                    }
                    this.GetDacCalib();
                    return;

                // Exactly one mode button is green. Any value other than the MAX or MIN constants
                // counts as normal.
                case ENUM_COMMAND_MEC10.GET_DACMODE:
                    if (commRespose.errorCode == 0)
                    {
                        this.SetCurrentStatus("读取DAC输出模式成功\t" + commRespose.errorText);
                        IList<DataUnion> list6 = commRespose.data;
                        ushort num23 = list6[0].USHORT16_0;
                        if (num23 == MEC10DataModel.CONST_DACMODE_MAX)
                        {
                            this.buttonDacModeMax.BackColor = Color.Green;
                            this.buttonDacModeMin.BackColor = Color.Gray;
                            this.buttonDacModeNormal.BackColor = Color.Gray;
                        }
                        else if (num23 == MEC10DataModel.CONST_DACMODE_MIN)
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
                    else
                    {
                        this.SetCurrentStatus("读取DAC输出模式失败\t" + commRespose.errorText);
                    }
                    return;

                // Only a failure shows a message box. The follow-up GetDacMode recolours the
                // buttons either way.
                case ENUM_COMMAND_MEC10.SET_DACMODE:
                    if (commRespose.errorCode == 0)
                    {
                        string str62 = "设置DAC输出模式成功\t" + commRespose.errorText;
                        this.SetCurrentStatus(str62);
                    }
                    else
                    {
                        string str63 = "设置DAC输出模式失败\t" + commRespose.errorText;
                        MessageBox.Show(str63);
                        this.SetCurrentStatus(str63);
                    }
                    this.GetDacMode();
                    return;
            }
        }

        /// <summary>
        /// Standard designer disposal: managed components are released only when disposing is true,
        /// then the base class cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Queues seven reads: module info, device info, serial settings, measurement, soil
        /// settings, then the boundaries and coefficients. Each response fills its own controls
        /// through Message. This runs at start, on the refresh buttons and after an unlock
        /// response.
        /// </summary>
        private void RefreshDeviceParams()
        {
            this.GetModInfo();
            this.GetDeviceInfo();
            this.GetUsart();
            this.GetMSV();
            this.GetSoilType();
            this.GetEpsilonCalibSeg();
            this.GetEpsilonCalibSegCoff();
        }

        /// <summary>
        /// Builds the one-line connection summary. Each of the five lookups scans its Constant list
        /// for the entry whose value matches the current setting. When no entry matches, item keeps
        /// the last entry scanned, and that entry's name is shown.
        /// </summary>
        private void setCommParams()
        {
            // The Modbus address is narrowed to a byte, so only its low eight bits are shown.
            byte modbusAddress = (byte) this.deviceCommParams.modbusAddress;
            string commPort = this.deviceCommParams.commPort;
            DataItem item = null;
            for (int i = 0; i < Constant.commBaudrate.Count; i++)
            {
                item = (DataItem) Constant.commBaudrate[i];
                if (item.value == this.deviceCommParams.commBaudrate)
                {
                    break;
                }
            }
            string name = item.name;
            for (int j = 0; j < Constant.commProtocol.Count; j++)
            {
                item = (DataItem) Constant.commProtocol[j];
                if (item.value == this.deviceCommParams.commProtocol)
                {
                    break;
                }
            }
            string str3 = item.name;
            for (int k = 0; k < Constant.commDatabits.Count; k++)
            {
                item = (DataItem) Constant.commDatabits[k];
                if (item.value == this.deviceCommParams.commDatabits)
                {
                    break;
                }
            }
            string str4 = item.name;
            for (int m = 0; m < Constant.commParity.Count; m++)
            {
                item = (DataItem) Constant.commParity[m];
                if (item.value == (int) this.deviceCommParams.commParity)
                {
                    break;
                }
            }
            string str5 = item.name;
            for (int n = 0; n < Constant.commStopbits.Count; n++)
            {
                item = (DataItem) Constant.commStopbits[n];
                if (item.value == (int) this.deviceCommParams.commStopbits)
                {
                    break;
                }
            }
            string str6 = item.name;
            // The resource format receives seven arguments in this order: address, protocol, port,
            // baud rate, data bits, parity and stop bits.
            string str7 = string.Format(Resources.ResourceManager.GetString("INFO_DEVICE_COMM_INFO"), new object[] { modbusAddress, str3, commPort, name, str4, str5, str6 });
            this.textBoxCommParams.Text = str7;
        }

        /// <summary>
        /// Prefixes the message with the current local time, formatted by DateTime's default
        /// ToString for the current culture.
        /// </summary>
        private void SetCurrentStatus(string message)
        {
            this.textBoxCurrentStatus.Text = System.DateTime.Now + ": " + message;
        }

        /// <summary>
        /// Formats the status the same way, then shows that same timestamped text in a message box.
        /// </summary>
        private void SetCurrentStatusAndShowMessage(string message)
        {
            this.textBoxCurrentStatus.Text = System.DateTime.Now + ": " + message;
            MessageBox.Show(this.textBoxCurrentStatus.Text);
        }

        /// <summary>
        /// Sends the typed air value through command 0xe4. SetCalibAir uses the same command but
        /// sends 0xffff instead, and the SET_ENGCALIBAIR response re-reads the value for both.
        /// </summary>
        private void SetAir()
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                ushort num;
                try
                {
                    num = ushort.Parse(this.textBoxCalibAir.Text.Trim());
                }
                catch (Exception)
                {
                    MessageBox.Show("标定值输入错误");
                    return;
                }
                CommRequest commRequest = new CommRequest();
                commRequest.command = 0xe4;
                IList<DataUnion> data = commRequest.data;
                DataUnion item = new DataUnion();
                item.USHORT16_0 = num;
                data.Add(item);
                this.commService.AddUserRequest(commRequest);
            }
        }

        /// <summary>
        /// Two registers, parameter 0 then parameter 1, matching the order the GET_AQPARAMTYPE case
        /// reads them. Both combo boxes need a selection.
        /// </summary>
        private void SetAQParamType()
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                CommRequest commRequest = new CommRequest();
                commRequest.command = 0x33;
                IList<DataUnion> data = commRequest.data;
                ushort num = (ushort)(int) this.comboBoxAQParam0.SelectedValue;
                DataUnion item = new DataUnion();
                item.USHORT16_0 = num;
                data.Add(item);
                num = (ushort)(int) this.comboBoxAQParam1.SelectedValue;
                item.USHORT16_0 = num;
                data.Add(item);
                this.commService.AddUserRequest(commRequest);
            }
        }

        /// <summary>
        /// A single register from comboBoxAQParam2. Its response also decides whether that combo
        /// box stays enabled.
        /// </summary>
        private void SetAQParamType2()
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                CommRequest commRequest = new CommRequest();
                commRequest.command = 0x35;
                IList<DataUnion> data = commRequest.data;
                ushort num = (ushort)(int) this.comboBoxAQParam2.SelectedValue;
                DataUnion item = new DataUnion();
                item.USHORT16_0 = num;
                data.Add(item);
                this.commService.AddUserRequest(commRequest);
            }
        }

        /// <summary>
        /// Sends 0xffff through the air calibration command instead of a typed value.
        /// </summary>
        private void SetCalibAir()
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                CommRequest commRequest = new CommRequest();
                commRequest.command = 0xe4;
                IList<DataUnion> data = commRequest.data;
                DataUnion item = new DataUnion();
                item.USHORT16_0 = 0xffff;
                data.Add(item);
                this.commService.AddUserRequest(commRequest);
            }
        }

        /// <summary>
        /// Command 230 is 0xe6, the same command SetWater uses with a typed value; this method
        /// sends 0xffff instead.
        /// </summary>
        private void SetCalibWater()
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                CommRequest commRequest = new CommRequest();
                commRequest.command = 230;
                IList<DataUnion> data = commRequest.data;
                DataUnion item = new DataUnion();
                item.USHORT16_0 = 0xffff;
                data.Add(item);
                this.commService.AddUserRequest(commRequest);
            }
        }

        /// <summary>
        /// The register to change is carried in startReference and the new value in a single data
        /// register. There is no IsRunning check, so callers rely on commService already existing.
        /// </summary>
        private void SetDacCalib(ushort dacCalibRegister, ushort value)
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = 0xee;
            commRequest.startReference = dacCalibRegister;
            IList<DataUnion> data = commRequest.data;
            DataUnion item = new DataUnion();
            item.USHORT16_0 = value;
            data.Add(item);
            this.commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Sends one mode constant through command 240. The response triggers GetDacMode, which
        /// updates the button colours.
        /// </summary>
        private void SetDacMode(ushort dacMode)
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = 240;
            IList<DataUnion> data = commRequest.data;
            DataUnion item = new DataUnion();
            item.USHORT16_0 = dacMode;
            data.Add(item);
            this.commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Sends the two password constants as two registers, first PASSWORD1 then PASSWORD2.
        /// </summary>
        private void SetDebugEnablePassword()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = 0xa1;
            IList<DataUnion> data = commRequest.data;
            DataUnion item = new DataUnion();
            item.USHORT16_0 = MEC10DataModel.DEBUGENABLE_PASSWORD1;
            data.Add(item);
            item.USHORT16_0 = MEC10DataModel.DEBUGENABLE_PASSWORD2;
            data.Add(item);
            this.commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// ecIdx travels in the request's channel field: 0 for the first EC calibration point and 1
        /// for the second. value is the single data register.
        /// </summary>
        private void SetECCalib(short ecIdx, ushort value)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                CommRequest commRequest = new CommRequest();
                commRequest.command = 0xf6;
                commRequest.channel = ecIdx;
                IList<DataUnion> data = commRequest.data;
                DataUnion item = new DataUnion();
                item.USHORT16_0 = value;
                data.Add(item);
                this.commService.AddUserRequest(commRequest);
            }
        }

        private void SetECUpperRange()
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                CommRequest commRequest = new CommRequest();
                commRequest.command = 0xfe;
                IList<DataUnion> data = commRequest.data;
                ushort num = (ushort)(int) this.comboBoxECUpperRange.SelectedValue;
                DataUnion item = new DataUnion();
                item.USHORT16_0 = num;
                data.Add(item);
                this.commService.AddUserRequest(commRequest);
            }
        }

        /// <summary>
        /// Validates and scales the boundaries before sending. Each must parse, lie between 0 and
        /// 81.88, and be strictly larger than the previous one. The first failure shows its message
        /// and nothing is queued.
        /// </summary>
        private void SetEpsilonCalibSeg()
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                try
                {
                    CommRequest commRequest = new CommRequest();
                    commRequest.command = 270;
                    IList<DataUnion> data = commRequest.data;
                    // Starting below zero lets a first boundary of exactly 0 pass the ordering
                    // test.
                    float num = -1f;
                    for (int i = 0; i < this.arrayEpCalibSeg.Length; i++)
                    {
                        float num5 = float.Parse(this.arrayEpCalibSeg[i].Text.Trim());
                        if (num5 < 0f)
                        {
                            throw new Exception(ResourcesMEC10.ResourceManager.GetString("VALIDATE_SEGMENT_GT_0Pt88"));
                        }
                        if (num5 > 81.88)
                        {
                            throw new Exception(ResourcesMEC10.ResourceManager.GetString("VALIDATE_SEGMENT_LT_81Pt88"));
                        }
                        // Equal neighbours are rejected as well, so "10, 10" fails the ordering
                        // check just like "10, 9".
                        if (num5 > num)
                        {
                            num = num5;
                        }
                        else
                        {
                            throw new Exception(ResourcesMEC10.ResourceManager.GetString("VALIDATE_SEGMENT_DISORDER"));
                        }
                        // Scaled to hundredths and truncated toward zero, so 12.345 is sent as
                        // 1234. GET_EPCALIBSEG divides by 100 again.
                        ushort num6 = (ushort) (num5 * 100.0);
                        DataUnion item = new DataUnion();
                        item.USHORT16_0 = num6;
                        data.Add(item);
                    }
                    this.commService.AddUserRequest(commRequest);
                }
                catch (Exception exception)
                {
                    // Shows both the validation messages thrown above and float.Parse errors for
                    // non-numeric text.
                    MessageBox.Show(exception.Message);
                }
            }
        }

        /// <summary>
        /// Sends all sixteen coefficients row by row, each float split into two registers. This
        /// produces 32 registers in the layout the GET_EPCALIBSEGCOFF case reads back. One
        /// unparsable box stops the whole request.
        /// </summary>
        private void SetEpsilonCalibSegCoff()
        {
            try
            {
                CommRequest commRequest = new CommRequest();
                commRequest.command = 0x110;
                IList<DataUnion> data = commRequest.data;
                for (int i = 0; i < 4; i++)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        float num3 = float.Parse(this.arrayEpCalibSegCoff[i][j].Text.Trim());
                        DataUnion union = new DataUnion();
                        union.Float0 = num3;
                        // The float's bytes 0 and 1 go into the first register and bytes 2 and 3
                        // into the second, the same pairing Message uses to rebuild the float.
                        byte uBYTE8_ = union.UBYTE8_0;
                        byte uBYTE8_2 = union.UBYTE8_1;
                        byte uBYTE8_3 = union.UBYTE8_2;
                        byte uBYTE8_4 = union.UBYTE8_3;
                        DataUnion item = new DataUnion();
                        item.UBYTE8_0 = uBYTE8_;
                        item.UBYTE8_1 = uBYTE8_2;
                        data.Add(item);
                        item = new DataUnion();
                        item.UBYTE8_0 = uBYTE8_3;
                        item.UBYTE8_1 = uBYTE8_4;
                        data.Add(item);
                    }
                }
                this.commService.AddUserRequest(commRequest);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }

        /// <summary>
        /// Packs the date, time and serial boxes into four registers without a try block. A missing
        /// separator or non-numeric part throws out of this method to the click handler, and
        /// nothing is queued.
        /// </summary>
        private void SetModInfo()
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                CommRequest commRequest = new CommRequest();
                commRequest.command = 0xc1;
                IList<DataUnion> data = commRequest.data;
                string text = this.textBoxDeviceManuDate.Text.Trim();
                // The date text needs at least three '-'-separated unsigned parts: year, month,
                // day.
                string[] strArray = text.Split(new char[] { '-' });
                ushort num = ushort.Parse(strArray[0]);
                ushort num2 = ushort.Parse(strArray[1]);
                ushort num3 = ushort.Parse(strArray[2]);
                string str2 = this.textBoxDeviceManuTime.Text.Trim();
                strArray = str2.Split(new char[] { ':' });
                ushort num4 = ushort.Parse(strArray[0]);
                ushort num5 = ushort.Parse(strArray[1]);
                ushort num6 = ushort.Parse(this.textBoxDeviceSerNo.Text.Trim());
                DataUnion item = new DataUnion();
                item.USHORT16_0 = num;
                data.Add(item);
                // Month and day share one register as high and low byte. Likewise 13:45 becomes 13
                // * 256 + 45 = 3373 below.
                item.USHORT16_0 = (ushort) ((num2 * 0x100) + num3);
                data.Add(item);
                item.USHORT16_0 = (ushort) ((num4 * 0x100) + num5);
                data.Add(item);
                item.USHORT16_0 = num6;
                data.Add(item);
                this.commService.AddUserRequest(commRequest);
            }
        }

        /// <summary>
        /// One register from comboBoxOutputType. The response re-reads the type, which re-applies
        /// the spinner enabling.
        /// </summary>
        private void SetOutputType()
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                CommRequest commRequest = new CommRequest();
                commRequest.command = 0xea;
                IList<DataUnion> data = commRequest.data;
                ushort num = (ushort)(int) this.comboBoxOutputType.SelectedValue;
                DataUnion item = new DataUnion();
                item.USHORT16_0 = num;
                data.Add(item);
                this.commService.AddUserRequest(commRequest);
            }
        }

        /// <summary>
        /// One register from comboBoxSensorType. The response reads the sensor type back.
        /// </summary>
        private void SetSensorType()
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                CommRequest commRequest = new CommRequest();
                commRequest.command = 0xe8;
                IList<DataUnion> data = commRequest.data;
                ushort num = (ushort)(int) this.comboBoxSensorType.SelectedValue;
                DataUnion item = new DataUnion();
                item.USHORT16_0 = num;
                data.Add(item);
                this.commService.AddUserRequest(commRequest);
            }
        }

        /// <summary>
        /// One register from comboBoxMSUpperRange. Its response reports the result without a
        /// follow-up read.
        /// </summary>
        private void SetMSUpperRange()
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                CommRequest commRequest = new CommRequest();
                commRequest.command = 0xec;
                IList<DataUnion> data = commRequest.data;
                ushort num = (ushort)(int) this.comboBoxMSUpperRange.SelectedValue;
                DataUnion item = new DataUnion();
                item.USHORT16_0 = num;
                data.Add(item);
                this.commService.AddUserRequest(commRequest);
            }
        }

        /// <summary>
        /// Checks the three coefficients one after another. Each stops at its first problem with
        /// its own parse or range message. Then six registers are sent in the order GET_SOILTYPE
        /// reads them.
        /// </summary>
        private void SetSoilType()
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                float num;
                float num2;
                float num3;
                try
                {
                    num = float.Parse(this.textBoxECTempCoff.Text.Trim());
                    // The EC temperature coefficient must be between 0 and 10. It is sent in
                    // tenths, so 2.5 becomes 25.
                    if ((num < 0f) || (num > 10.0))
                    {
                        MessageBox.Show(ResourcesMEC10.ResourceManager.GetString("VALIDATE_ECTCOMP_COFF_RANGE"));
                        return;
                    }
                    num *= 10f;
                }
                catch (Exception)
                {
                    MessageBox.Show(ResourcesMEC10.ResourceManager.GetString("VALIDATE_ECTCOMP_COFF"));
                    return;
                }
                try
                {
                    // Salinity and TDS coefficients must be between 0 and 1. They are sent in
                    // hundredths, so 0.55 becomes 55.
                    num2 = float.Parse(this.textBoxSaltCoff.Text.Trim());
                    if ((num2 < 0f) || (num2 > 1.0))
                    {
                        MessageBox.Show(ResourcesMEC10.ResourceManager.GetString("VALIDATE_SALINITY_COFF_RANGE"));
                        return;
                    }
                    num2 *= 100f;
                }
                catch (Exception)
                {
                    MessageBox.Show(ResourcesMEC10.ResourceManager.GetString("VALIDATE_SALINITY_COFF"));
                    return;
                }
                try
                {
                    num3 = float.Parse(this.textBoxTdsCoff.Text.Trim());
                    if ((num3 < 0f) || (num3 > 1.0))
                    {
                        MessageBox.Show(ResourcesMEC10.ResourceManager.GetString("VALIDATE_TDS_COFF_RANGE"));
                        return;
                    }
                    num3 *= 100f;
                }
                catch (Exception)
                {
                    MessageBox.Show(ResourcesMEC10.ResourceManager.GetString("VALIDATE_TDS_COFF"));
                    return;
                }
                CommRequest commRequest = new CommRequest();
                commRequest.command = 0x31;
                IList<DataUnion> data = commRequest.data;
                DataUnion item = new DataUnion();
                item.USHORT16_0 = (ushort)(int) this.comboBoxSoilType.SelectedValue;
                data.Add(item);
                item.USHORT16_0 = (ushort)(int) this.comboBoxTempUnit.SelectedValue;
                data.Add(item);
                // The casts truncate toward zero, so 0.555 (55.5 after scaling) is sent as 55.
                item.USHORT16_0 = (ushort) num;
                data.Add(item);
                item.USHORT16_0 = (ushort) num2;
                data.Add(item);
                item.USHORT16_0 = (ushort) num3;
                data.Add(item);
                item.USHORT16_0 = (ushort)(int) this.comboBoxECMeasMethod.SelectedValue;
                data.Add(item);
                this.commService.AddUserRequest(commRequest);
            }
        }

        /// <summary>
        /// The typed offset is sent in hundredths, so 1.25 becomes 125. A non-numeric entry shows
        /// an error and sends nothing.
        /// </summary>
        private void SetTempCalib()
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                ushort num;
                try
                {
                    float num2 = float.Parse(this.textBoxTempCalib.Text.Trim());
                    num2 *= 100f;
                    num = (ushort) num2;
                }
                catch (Exception)
                {
                    MessageBox.Show("温度校准输入错误");
                    return;
                }
                CommRequest commRequest = new CommRequest();
                commRequest.command = 0x100;
                IList<DataUnion> data = commRequest.data;
                DataUnion item = new DataUnion();
                item.USHORT16_0 = num;
                data.Add(item);
                this.commService.AddUserRequest(commRequest);
            }
        }

        /// <summary>
        /// One register from comboBoxTempSensorSel. The response reads the selection back.
        /// </summary>
        private void SetTempSensorSel()
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                CommRequest commRequest = new CommRequest();
                commRequest.command = 0x114;
                IList<DataUnion> data = commRequest.data;
                ushort num = (ushort)(int) this.comboBoxTempSensorSel.SelectedValue;
                DataUnion item = new DataUnion();
                item.USHORT16_0 = num;
                data.Add(item);
                this.commService.AddUserRequest(commRequest);
            }
        }

        /// <summary>
        /// One register from comboBoxVwcEcCompensate. The response reads the setting back.
        /// </summary>
        private void SetVwcEcCompensate()
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                CommRequest commRequest = new CommRequest();
                commRequest.command = 0x112;
                IList<DataUnion> data = commRequest.data;
                ushort num = (ushort)(int) this.comboBoxVwcEcCompensate.SelectedValue;
                DataUnion item = new DataUnion();
                item.USHORT16_0 = num;
                data.Add(item);
                this.commService.AddUserRequest(commRequest);
            }
        }

        /// <summary>
        /// Sends the typed water value through command 0xe6, which must parse as a ushort.
        /// </summary>
        private void SetWater()
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                ushort num;
                try
                {
                    num = ushort.Parse(this.textBoxCalibWater.Text.Trim());
                }
                catch (Exception)
                {
                    MessageBox.Show("标定值输入错误");
                    return;
                }
                CommRequest commRequest = new CommRequest();
                commRequest.command = 0xe6;
                IList<DataUnion> data = commRequest.data;
                DataUnion item = new DataUnion();
                item.USHORT16_0 = num;
                data.Add(item);
                this.commService.AddUserRequest(commRequest);
            }
        }

        /// <summary>
        /// Asks the service to stop, then drops it. After this, IsRunning is false and the next
        /// start must obtain connection settings again. The progress bar switches from marquee to
        /// blocks.
        /// </summary>
        public void Stop()
        {
            if (this.commService != null)
            {
                this.commService.RequestStop();
            }
            this.buttonStartComm.Enabled = true;
            this.buttonStopComm.Enabled = false;
            this.deviceCommParams = null;
            this.progressBar.Style = ProgressBarStyle.Blocks;
            this.commService = null;
        }

        /// <summary>
        /// Cycles uS/cm, then dS/m, then mS/cm, and back to uS/cm. Only the field changes here; the
        /// label and value update when the next measurement response arrives.
        /// </summary>
        private void labelECUnit_Click(object sender, EventArgs e)
        {
            if (this.ecUnit == MEC10DataModel.ECUNIT_US_CM)
            {
                this.ecUnit = MEC10DataModel.ECUNIT_DS_M;
            }
            else if (this.ecUnit == MEC10DataModel.ECUNIT_DS_M)
            {
                this.ecUnit = MEC10DataModel.ECUNIT_MS_CM;
            }
            else
            {
                this.ecUnit = MEC10DataModel.ECUNIT_US_CM;
            }
        }

        /// <summary>
        /// Cycles mg/L, then ppm, then ppt, and back to mg/L. The new unit shows on the next
        /// measurement response.
        /// </summary>
        private void labelSaltUnit_Click(object sender, EventArgs e)
        {
            if (this.saltUnit == MEC10DataModel.SALTUNIT_MG_L)
            {
                this.saltUnit = MEC10DataModel.SALTUNIT_PPM;
            }
            else if (this.saltUnit == MEC10DataModel.SALTUNIT_PPM)
            {
                this.saltUnit = MEC10DataModel.SALTUNIT_PPT;
            }
            else
            {
                this.saltUnit = MEC10DataModel.SALTUNIT_MG_L;
            }
        }

        /// <summary>
        /// Cycles the TDS unit through the three TDS constants in the same pattern. The change
        /// takes effect on the next measurement response.
        /// </summary>
        private void labelTDSUnit_Click(object sender, EventArgs e)
        {
            if (this.tdsUnit == MEC10DataModel.TDSUNIT_MG_L)
            {
                this.tdsUnit = MEC10DataModel.TDSUNIT_PPM;
            }
            else if (this.tdsUnit == MEC10DataModel.TDSUNIT_PPM)
            {
                this.tdsUnit = MEC10DataModel.TDSUNIT_PPT;
            }
            else
            {
                this.tdsUnit = MEC10DataModel.TDSUNIT_MG_L;
            }
        }

        /// <summary>
        /// Each of the twelve spinner handlers follows this pattern. While the gate is open, it
        /// sends the spinner's value to its own DAC calibration register and closes the gate until
        /// a DAC response reopens it.
        /// </summary>
        private void nudIHIC_ValueChanged(object sender, EventArgs e)
        {
            if (this.IsSpinProcessed)
            {
                // The decimal value is cast to ushort. The designer and device info limits keep it
                // within 0 to 0xfff.
                ushort num = (ushort) this.nudIHIC.Value;
                this.SetDacCalib(MEC10DataModel.MBR_DACCALIBIDX_IHIC, num);
                this.IsSpinProcessed = false;
            }
        }

        private void nudIHIM_ValueChanged(object sender, EventArgs e)
        {
            if (this.IsSpinProcessed)
            {
                ushort num = (ushort) this.nudIHIM.Value;
                this.SetDacCalib(MEC10DataModel.MBR_DACCALIBIDX_IHIM, num);
                this.IsSpinProcessed = false;
            }
        }

        private void nudIHIT_ValueChanged(object sender, EventArgs e)
        {
            if (this.IsSpinProcessed)
            {
                ushort num = (ushort) this.nudIHIT.Value;
                this.SetDacCalib(MEC10DataModel.MBR_DACCALIBIDX_IHIT, num);
                this.IsSpinProcessed = false;
            }
        }

        private void nudILOC_ValueChanged(object sender, EventArgs e)
        {
            if (this.IsSpinProcessed)
            {
                ushort num = (ushort) this.nudILOC.Value;
                this.SetDacCalib(MEC10DataModel.MBR_DACCALIBIDX_ILOC, num);
                this.IsSpinProcessed = false;
            }
        }

        private void nudILOM_ValueChanged(object sender, EventArgs e)
        {
            if (this.IsSpinProcessed)
            {
                ushort num = (ushort) this.nudILOM.Value;
                this.SetDacCalib(MEC10DataModel.MBR_DACCALIBIDX_ILOM, num);
                this.IsSpinProcessed = false;
            }
        }

        private void nudILOT_ValueChanged(object sender, EventArgs e)
        {
            if (this.IsSpinProcessed)
            {
                ushort num = (ushort) this.nudILOT.Value;
                this.SetDacCalib(MEC10DataModel.MBR_DACCALIBIDX_ILOT, num);
                this.IsSpinProcessed = false;
            }
        }

        private void nudVHIC_ValueChanged(object sender, EventArgs e)
        {
            if (this.IsSpinProcessed)
            {
                ushort num = (ushort) this.nudVHIC.Value;
                this.SetDacCalib(MEC10DataModel.MBR_DACCALIBIDX_VHIC, num);
                this.IsSpinProcessed = false;
            }
        }

        private void nudVHIM_ValueChanged(object sender, EventArgs e)
        {
            if (this.IsSpinProcessed)
            {
                ushort num = (ushort) this.nudVHIM.Value;
                this.SetDacCalib(MEC10DataModel.MBR_DACCALIBIDX_VHIM, num);
                this.IsSpinProcessed = false;
            }
        }

        private void nudVHIT_ValueChanged(object sender, EventArgs e)
        {
            if (this.IsSpinProcessed)
            {
                ushort num = (ushort) this.nudVHIT.Value;
                this.SetDacCalib(MEC10DataModel.MBR_DACCALIBIDX_VHIT, num);
                this.IsSpinProcessed = false;
            }
        }

        private void nudVLOC_ValueChanged(object sender, EventArgs e)
        {
            if (this.IsSpinProcessed)
            {
                ushort num = (ushort) this.nudVLOC.Value;
                this.SetDacCalib(MEC10DataModel.MBR_DACCALIBIDX_VLOC, num);
                this.IsSpinProcessed = false;
            }
        }

        private void nudVLOM_ValueChanged(object sender, EventArgs e)
        {
            if (this.IsSpinProcessed)
            {
                ushort num = (ushort) this.nudVLOM.Value;
                this.SetDacCalib(MEC10DataModel.MBR_DACCALIBIDX_VLOM, num);
                this.IsSpinProcessed = false;
            }
        }

        private void nudVLOT_ValueChanged(object sender, EventArgs e)
        {
            if (this.IsSpinProcessed)
            {
                ushort num = (ushort) this.nudVLOT.Value;
                this.SetDacCalib(MEC10DataModel.MBR_DACCALIBIDX_VLOT, num);
                this.IsSpinProcessed = false;
            }
        }

        private void UCMEC10_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Binds every combo box to its MEC10DataModel list, with display text from "Name" and
        /// values from "Value". It sets the initial button, panel and box states, then builds the
        /// control arrays Message and the Set methods index into.
        /// </summary>
        private void UCMEC10_Load(object sender, EventArgs e)
        {
            this.comboBoxUsartProtocol.DataSource = MEC10DataModel.commProtocol;
            this.comboBoxUsartProtocol.DisplayMember = "Name";
            this.comboBoxUsartProtocol.ValueMember = "Value";
            this.comboBoxUsartBaudrate.DataSource = MEC10DataModel.commBaudrate;
            this.comboBoxUsartBaudrate.DisplayMember = "Name";
            this.comboBoxUsartBaudrate.ValueMember = "Value";
            this.comboBoxUsartDataBits.DataSource = MEC10DataModel.commDatabits;
            this.comboBoxUsartDataBits.DisplayMember = "Name";
            this.comboBoxUsartDataBits.ValueMember = "Value";
            // Most combo boxes are cleared to no selection, so they show nothing until a response
            // selects a value. Protocol and baud rate keep the selection binding gives them, and
            // soil type is set to its first entry.
            this.comboBoxUsartDataBits.SelectedIndex = -1;
            this.comboBoxUsartParity.DataSource = MEC10DataModel.commParity;
            this.comboBoxUsartParity.DisplayMember = "Name";
            this.comboBoxUsartParity.ValueMember = "Value";
            this.comboBoxUsartParity.SelectedIndex = -1;
            this.comboBoxUsartStopBits.DataSource = MEC10DataModel.commStopbits;
            this.comboBoxUsartStopBits.DisplayMember = "Name";
            this.comboBoxUsartStopBits.ValueMember = "Value";
            this.comboBoxUsartStopBits.SelectedIndex = -1;
            this.comboBoxSensorType.DataSource = MEC10DataModel.sensorType;
            this.comboBoxSensorType.DisplayMember = "Name";
            this.comboBoxSensorType.ValueMember = "Value";
            this.comboBoxSensorType.SelectedIndex = -1;
            this.comboBoxOutputType.DataSource = MEC10DataModel.outputType;
            this.comboBoxOutputType.DisplayMember = "Name";
            this.comboBoxOutputType.ValueMember = "Value";
            this.comboBoxOutputType.SelectedIndex = -1;
            this.comboBoxECUpperRange.DataSource = MEC10DataModel.ecUpperRange;
            this.comboBoxECUpperRange.DisplayMember = "Name";
            this.comboBoxECUpperRange.ValueMember = "Value";
            this.comboBoxECUpperRange.SelectedIndex = -1;
            this.comboBoxMSUpperRange.DataSource = MEC10DataModel.msUpperRange;
            this.comboBoxMSUpperRange.DisplayMember = "Name";
            this.comboBoxMSUpperRange.ValueMember = "Value";
            this.comboBoxMSUpperRange.SelectedIndex = -1;
            this.comboBoxVwcEcCompensate.DataSource = MEC10DataModel.ecVwcEcCompensate;
            this.comboBoxVwcEcCompensate.DisplayMember = "Name";
            this.comboBoxVwcEcCompensate.ValueMember = "Value";
            this.comboBoxVwcEcCompensate.SelectedIndex = -1;
            this.comboBoxTempSensorSel.DataSource = MEC10DataModel.tempSensorSel;
            this.comboBoxTempSensorSel.DisplayMember = "Name";
            this.comboBoxTempSensorSel.ValueMember = "Value";
            this.comboBoxTempSensorSel.SelectedIndex = -1;
            this.comboBoxAQParam0.DataSource = MEC10DataModel.aqParam0;
            this.comboBoxAQParam0.DisplayMember = "Name";
            this.comboBoxAQParam0.ValueMember = "Value";
            this.comboBoxAQParam0.SelectedIndex = -1;
            this.comboBoxAQParam1.DataSource = MEC10DataModel.aqParam1;
            this.comboBoxAQParam1.DisplayMember = "Name";
            this.comboBoxAQParam1.ValueMember = "Value";
            this.comboBoxAQParam1.SelectedIndex = -1;
            this.comboBoxAQParam2.DataSource = MEC10DataModel.aqParam2;
            this.comboBoxAQParam2.DisplayMember = "Name";
            this.comboBoxAQParam2.ValueMember = "Value";
            this.comboBoxAQParam2.SelectedIndex = -1;
            this.comboBoxSoilType.DataSource = MEC10DataModel.soilType;
            this.comboBoxSoilType.DisplayMember = "Name";
            this.comboBoxSoilType.ValueMember = "Value";
            this.comboBoxSoilType.SelectedIndex = 0;
            this.comboBoxTempUnit.DataSource = MEC10DataModel.tempUnit;
            this.comboBoxTempUnit.DisplayMember = "Name";
            this.comboBoxTempUnit.ValueMember = "Value";
            this.comboBoxTempUnit.SelectedIndex = -1;
            this.comboBoxECMeasMethod.DataSource = MEC10DataModel.ecMeasMethod;
            this.comboBoxECMeasMethod.DisplayMember = "Name";
            this.comboBoxECMeasMethod.ValueMember = "Value";
            this.comboBoxECMeasMethod.SelectedIndex = -1;
            this.buttonStartComm.Enabled = true;
            this.buttonStopComm.Enabled = false;
            this.progressBar.Style = ProgressBarStyle.Blocks;
            // Both group boxes are passed with this control to ControlMoveResize. The factory
            // configuration box is then hidden again, and the segment table box stays visible.
            new ControlMoveResize(this.groupBoxFactoryConfig, this);
            this.groupBoxFactoryConfig.Visible = true;
            new ControlMoveResize(this.groupBoxVWCUDF, this);
            this.groupBoxVWCUDF.Visible = true;
            this.groupBoxFactoryConfig.Visible = false;
            // The module info boxes start read-only in effect, and the fill and write buttons
            // start hidden, so manufacture data can only be displayed here.
            this.textBoxDeviceManuDate.Enabled = false;
            this.textBoxDeviceManuTime.Enabled = false;
            this.textBoxDeviceSerNo.Enabled = false;
            this.buttonFillModInfo.Visible = false;
            this.buttonSetModInfo.Visible = false;
            // The spinner order must match the register order of the two DAC calibration
            // responses. All twelve start disabled until an output type response enables one set.
            this.arrayNudDacCalib = new NumericUpDown[] { this.nudVLOT, this.nudVHIT, this.nudVLOM, this.nudVHIM, this.nudILOT, this.nudIHIT, this.nudILOM, this.nudIHIM };
            this.arrayNudDacCalib2 = new NumericUpDown[] { this.nudVLOC, this.nudVHIC, this.nudILOC, this.nudIHIC };
            foreach (NumericUpDown down in this.arrayNudDacCalib)
            {
                down.Enabled = false;
            }
            foreach (NumericUpDown down2 in this.arrayNudDacCalib2)
            {
                down2.Enabled = false;
            }
            this.arrayEpCalibSeg = new TextBox[] { this.textBoxEpsilonCalibSeg0, this.textBoxEpsilonCalibSeg1, this.textBoxEpsilonCalibSeg2, this.textBoxEpsilonCalibSeg3, this.textBoxEpsilonCalibSeg4 };
            this.arrayEpCalibSegCoff = new TextBox[][] { new TextBox[] { this.textBoxEpCalibSeg01Coff0, this.textBoxEpCalibSeg01Coff1, this.textBoxEpCalibSeg01Coff2, this.textBoxEpCalibSeg01Coff3 }, new TextBox[] { this.textBoxEpCalibSeg12Coff0, this.textBoxEpCalibSeg12Coff1, this.textBoxEpCalibSeg12Coff2, this.textBoxEpCalibSeg12Coff3 }, new TextBox[] { this.textBoxEpCalibSeg23Coff0, this.textBoxEpCalibSeg23Coff1, this.textBoxEpCalibSeg23Coff2, this.textBoxEpCalibSeg23Coff3 }, new TextBox[] { this.textBoxEpCalibSeg34Coff0, this.textBoxEpCalibSeg34Coff1, this.textBoxEpCalibSeg34Coff2, this.textBoxEpCalibSeg34Coff3 } };
        }

        /// <summary>
        /// Signature Message matches, so _subthread_MessageSend can pass Message to Invoke with the
        /// event arguments.
        /// </summary>
        public delegate void MessageHandler(MessageEventArgs e);
    }
}
