/*
 * A user control for configuring an MEC10 device over a serial link. On load it binds every
 * settings combo box to lists in MEC10DataModel and sets the initial button and visibility state.
 * Pressing start gets communication parameters, through a dialog if none are set yet, then runs a
 * CommSrviceMEC10 worker on its own thread and reads the device settings back. Messages raised by
 * the worker are handed to the UI thread through Invoke, and any failure is shown in the status
 * box.
 */
using Com.DrasaRen.MSOneSet.Common;
using System;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
namespace Com.DrasaRen.MSOneSet.GUI.MEC10
{
    public partial class UCMEC10 : UserControl,ICommController
    {
        /// <summary>
        /// Assigning this property stores the value and calls setCommParams right away; the start
        /// button's dialog path does the same two steps on the backing field.
        /// </summary>
        public DeviceCommParams DeviceCommParams
        {
            get { return this.deviceCommParams; }
            set { 
                deviceCommParams = value;
                this.setCommParams();
            }
        }
        /// <summary>
        /// These unit selections start at the data model's constants for µS/cm, mg/L salt and mg/L
        /// TDS.
        /// </summary>
        private int ecUnit = MEC10DataModel.ECUNIT_US_CM;
        private int saltUnit = MEC10DataModel.SALTUNIT_MG_L;
        private int tdsUnit = MEC10DataModel.TDSUNIT_MG_L;

        public UCMEC10()
        {
            InitializeComponent();
        }

        bool IsSpinProcessed = true;
        private void buttonStartComm_Click(object sender, EventArgs e)
        {
            // The dialog is shown only when no parameters are set yet; after that, later starts
            // reuse the stored ones. Cancelling returns before any service or thread is created.
            if (this.DeviceCommParams==null)
            {
                FormDeviceCommParams frm = new FormDeviceCommParams();
                if (DialogResult.OK == frm.ShowDialog())
                {
                    this.deviceCommParams = frm.deviceCommParams;
                    this.setCommParams();
                }
                else
                {
                    return;
                }
            }

            // Each start builds a new service object and subscribes to its message event.
            // Disabling the start button below stops a second worker from being started while one
            // runs.
            commService = new CommSrviceMEC10(this.DeviceCommParams);
            commService.MessageSend += new CommSrviceMEC10.MessageEventHandler(_subthread_MessageSend);

            Thread subThread = new Thread(commService.DoWork);
            subThread.Name = "CommServiceMEC10";
            subThread.Start();
            // The UI thread spins here, blocked, until IsAlive reports true, so
            // RefreshDeviceParams only issues its reads once the worker thread is running.
            while (subThread.IsAlive == false)
            {
                //以忙等待的方式等待子线程成功启动
            }

            RefreshDeviceParams();

            buttonStartComm.Enabled = false;
            buttonStopComm.Enabled = true;
            progressBar.Style = ProgressBarStyle.Marquee;
        }

        /// <summary>
        /// Runs the device reads one after another in a fixed order: module info, serial settings,
        /// MSV, soil type, then the epsilon calibration segments and their coefficients.
        /// </summary>
        private void RefreshDeviceParams()
        {
            GetModInfo();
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

        private void UCMEC10_Load(object sender, EventArgs e)
        {
            // Each bound list must expose Name and Value properties, because those strings are
            // used as DisplayMember and ValueMember.
            comboBoxUsartProtocol.DataSource = MEC10DataModel.commProtocol;
            comboBoxUsartProtocol.DisplayMember = "Name";
            comboBoxUsartProtocol.ValueMember = "Value";
            comboBoxUsartBaudrate.DataSource = MEC10DataModel.commBaudrate;
            comboBoxUsartBaudrate.DisplayMember = "Name";
            comboBoxUsartBaudrate.ValueMember = "Value";
            comboBoxUsartDataBits.DataSource = MEC10DataModel.commDatabits;
            comboBoxUsartDataBits.DisplayMember = "Name";
            comboBoxUsartDataBits.ValueMember = "Value";
            // Setting SelectedIndex to -1 leaves the box blank until a device value fills it.
            // Protocol and baud rate skip this step and keep the default first item, and soil type
            // is set to index 0 instead.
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
            comboBoxSoilType.DataSource = MEC10DataModel.soilType;
            comboBoxSoilType.DisplayMember = "Name";
            comboBoxSoilType.ValueMember = "Value";
            comboBoxSoilType.SelectedIndex = 0;

            comboBoxTempUnit.DataSource = MEC10DataModel.tempUnit;
            comboBoxTempUnit.DisplayMember = "Name";
            comboBoxTempUnit.ValueMember = "Value";
            comboBoxTempUnit.SelectedIndex = -1;
            comboBoxECMeasMethod.DataSource = MEC10DataModel.ecMeasMethod;
            comboBoxECMeasMethod.DisplayMember = "Name";
            comboBoxECMeasMethod.ValueMember = "Value";
            comboBoxECMeasMethod.SelectedIndex = -1;


            // Initial state before any connection: only start is usable, the factory and
            // user-defined VWC groups are hidden, and the module info fields are read-only.
            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            progressBar.Style = ProgressBarStyle.Blocks;
            groupBoxVWCUDF.Visible = false;
            groupBoxFactoryConfig.Visible = false;
            textBoxDeviceManuDate.Enabled = false;
            textBoxDeviceManuTime.Enabled = false;
            textBoxDeviceSerNo.Enabled = false;
            buttonFillModInfo.Visible = false;
            buttonSetModInfo.Visible = false;

            // Grouping the eight DAC calibration boxes into an array lets them be enabled or
            // disabled in a loop. All of them start disabled.
            arrayNudDacCalib = new NumericUpDown[] { nudVLOT, nudVHIT, nudVLOM, nudVHIM, nudILOT, nudIHIT, nudILOM, nudIHIM };
            for (int i = 0; i < arrayNudDacCalib.Length; i++)
            {
                arrayNudDacCalib[i].Enabled = false;
            }

            // Five segment boxes and a jagged array of four rows with four coefficient boxes each,
            // so the rows can be addressed by segment index and coefficient index.
            arrayEpCalibSeg = new TextBox[] { textBoxEpsilonCalibSeg0,textBoxEpsilonCalibSeg1,textBoxEpsilonCalibSeg2,textBoxEpsilonCalibSeg3,textBoxEpsilonCalibSeg4};
            arrayEpCalibSegCoff = new TextBox[][] { 
                new TextBox[]{ textBoxEpCalibSeg01Coff0,textBoxEpCalibSeg01Coff1,textBoxEpCalibSeg01Coff2,textBoxEpCalibSeg01Coff3},
                new TextBox[] { textBoxEpCalibSeg12Coff0, textBoxEpCalibSeg12Coff1, textBoxEpCalibSeg12Coff2, textBoxEpCalibSeg12Coff3 },
                new TextBox[] { textBoxEpCalibSeg23Coff0, textBoxEpCalibSeg23Coff1, textBoxEpCalibSeg23Coff2, textBoxEpCalibSeg23Coff3 },
                new TextBox[] { textBoxEpCalibSeg34Coff0, textBoxEpCalibSeg34Coff1, textBoxEpCalibSeg34Coff2, textBoxEpCalibSeg34Coff3 },
            };

        }
        /// <summary>
        /// Invoke runs Message on the UI thread and blocks the calling thread until it returns. An
        /// exception thrown inside Message, or one caused by a handle that is gone, reaches the
        /// catch.
        /// </summary>
        private void _subthread_MessageSend(object sender, MessageEventArgs e)
        {
            try
            {
                MessageHandler messageHandler = new MessageHandler(this.Message);
                this.Invoke(messageHandler, new object[] { e });
            }
            catch (Exception exp)
            {
                // The error is posted with BeginInvoke only while the control still exists and has
                // a handle. Otherwise the error is dropped, since posting to a disposed control
                // would throw again.
                if (!this.IsDisposed && this.IsHandleCreated)
                {
                    this.BeginInvoke(new Action(() => SetCurrentStatus(exp.Message)));
                }
            }

        }

        private void SetCurrentStatus(string message){
            // Replaces the previous status rather than appending to it, prefixed with the current
            // local time in the current culture's format.
            this.textBoxCurrentStatus.Text = DateTime.Now + ": "+message;
        }

    }
}
