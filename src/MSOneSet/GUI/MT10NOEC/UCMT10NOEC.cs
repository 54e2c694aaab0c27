/*
 * A Windows Forms user control that lets the user pick serial link and device settings and read
 * them from the device. On load it binds each combo box to a list from MT10NOECDataModel and
 * groups the calibration controls into arrays. The start button gets communication parameters,
 * from a dialog if none are set yet. It then runs a CommSrviceMT10NOEC worker on its own thread
 * and reads the device parameters. Messages the worker raises come back to the UI thread through
 * _subthread_MessageSend, which uses Invoke.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace Com.DrasaRen.MSOneSet.GUI.MT10NOEC {
    public partial class UCMT10NOEC : UserControl, ICommController {
        /// <summary>
        /// The field and the property hold the same value, but only the property setter calls
        /// setCommParams, so code that assigns the field directly must call setCommParams itself,
        /// as buttonStartComm_Click does.
        /// </summary>
        public Common.DeviceCommParams deviceCommParams;
        public Common.DeviceCommParams DeviceCommParams {
            get { return deviceCommParams; }
            set {
                deviceCommParams = value;
                setCommParams();
            }
        }
        /// <summary>
        /// A new instance is created and subscribed on every start click; earlier instances are not
        /// unsubscribed here.
        /// </summary>
        private CommSrviceMT10NOEC commService;
        private NumericUpDown[] arrayNudDacCalib;
        private TextBox[] arrayEpCalibSeg;
        /// <summary>
        /// Four rows of four boxes, one row for each adjacent pair of the five segment boxes: row 0
        /// is segments 0 to 1 and row 3 is segments 3 to 4.
        /// </summary>
        private TextBox[][] arrayEpCalibSegCoff;
        /// <summary>
        /// Win32 GetFocus returns the handle of the window with keyboard focus on the calling
        /// thread's message queue, or zero if there is none.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetFocus", CharSet = CharSet.Auto)]
        internal static extern IntPtr GetFocus();

        /// <summary>
        /// Default display units; they stay at these values until code elsewhere changes them.
        /// </summary>
        private int ecUnit = MT10NOECDataModel.ECUNIT_US_CM;
        private int saltUnit = MT10NOECDataModel.SALTUNIT_MG_L;
        private int tdsUnit = MT10NOECDataModel.TDSUNIT_MG_L;
        public UCMT10NOEC() {
            InitializeComponent();
        }
        private void buttonStartComm_Click(object sender, EventArgs e) {
            // If there are no parameters, the user must confirm the dialog; cancelling returns
            // before any thread or service is created.
            if (deviceCommParams == null) {
                FormDeviceCommParams fdcp = new FormDeviceCommParams();
                if (DialogResult.OK == fdcp.ShowDialog()) {
                    deviceCommParams = fdcp.deviceCommParams;
                    setCommParams();
                } else return;
            }
            //create sub thread
            this.commService = new CommSrviceMT10NOEC(deviceCommParams);
            // The handler is attached before the thread starts, so the first message DoWork raises
            // is not missed.
            this.commService.MessageSend += new CommSrviceMT10NOEC.MessageEventHandler(_subthread_MessageSend);

            // A new Thread is a foreground thread by default, so while DoWork runs it keeps the
            // process alive after the form closes.
            Thread t = new Thread(new ThreadStart(this.commService.DoWork));
            t.Name = "CommServiceMT10NOEC";
            t.Start();

            // Waits on the UI thread until the worker thread has left the unstarted state, so the
            // refresh below only runs once DoWork has started. The wait also ends if the thread
            // has already finished.
            do
            {
                Thread.Yield();
            } while ((t.ThreadState & ThreadState.Unstarted) != 0);

            // The reads run on the UI thread, right after the worker has left the Unstarted state.
            RefreshDeviceParams();


            // These states are the reverse of the ones set in UCMT10NOEC_Load, so only one of
            // start or stop is usable at a time.
            buttonStartComm.Enabled = false;
            buttonStopComm.Enabled = true;
            progressBar.Style = ProgressBarStyle.Marquee;
        }

        /// <summary>
        /// Calls the seven Get methods in a fixed order, with the segment boundaries read before
        /// their coefficients.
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

        private void buttonStopComm_Click(object sender, EventArgs e) {
            Stop();
        }
        
        private void UCMT10NOEC_Load(object sender, EventArgs e) {
            //--------- USART info ---------
            //protocol and address
            comboBoxUsartProtocol.DataSource = MT10NOECDataModel.commProtocol;
            comboBoxUsartProtocol.DisplayMember = "Name";
            comboBoxUsartProtocol.ValueMember = "Value";
            //baudrates
            comboBoxUsartBaudrate.DataSource = MT10NOECDataModel.commBaudrate;
            comboBoxUsartBaudrate.DisplayMember = "Name";
            comboBoxUsartBaudrate.ValueMember = "Value";
            //databits
            comboBoxUsartDataBits.DataSource = MT10NOECDataModel.commDatabits;
            comboBoxUsartDataBits.DisplayMember = "Name";
            comboBoxUsartDataBits.ValueMember = "Value";
            // Binding a non-empty DataSource selects the first item, so the index is reset
            // afterwards to leave the box blank until real values arrive.
            comboBoxUsartDataBits.SelectedIndex = -1;//set initial cell empty
            //parity
            comboBoxUsartParity.DataSource = MT10NOECDataModel.commParity;
            comboBoxUsartParity.DisplayMember = "Name";
            comboBoxUsartParity.ValueMember = "Value";
            comboBoxUsartParity.SelectedIndex = -1;//set initial cell empty
            //stopbits
            comboBoxUsartStopBits.DataSource = MT10NOECDataModel.commStopbits;
            comboBoxUsartStopBits.DisplayMember = "Name";
            comboBoxUsartStopBits.ValueMember = "Value";
            comboBoxUsartStopBits.SelectedIndex = -1;//set initial cell empty

            //--------- Factory config ---------
            //sensor type
            comboBoxSensorType.DataSource = MT10NOECDataModel.sensorType;
            comboBoxSensorType.DisplayMember = "Name";
            comboBoxSensorType.ValueMember = "Value";
            comboBoxSensorType.SelectedIndex = -1;//set initial cell empty
            //output type
            comboBoxOutputType.DataSource = MT10NOECDataModel.outputType;
            comboBoxOutputType.DisplayMember = "Name";
            comboBoxOutputType.ValueMember = "Value";
            comboBoxOutputType.SelectedIndex = -1;//set initial cell empty
            //EC upper range
            comboBoxECUpperRange.DataSource = MT10NOECDataModel.ecUpperRange;
            comboBoxECUpperRange.DisplayMember = "Name";
            comboBoxECUpperRange.ValueMember = "Value";
            comboBoxECUpperRange.SelectedIndex = -1;//set initial cell empty
            //MS upper range
            comboBoxMSUpperRange.DataSource = MT10NOECDataModel.msUpperRange;
            comboBoxMSUpperRange.DisplayMember = "Name";
            comboBoxMSUpperRange.ValueMember = "Value";
            comboBoxMSUpperRange.SelectedIndex = -1;//set initial cell empty
            //VWC/EC compensate
            comboBoxVwcEcCompensate.DataSource = MT10NOECDataModel.ecVwcEcCompensate;
            comboBoxVwcEcCompensate.DisplayMember = "Name";
            comboBoxVwcEcCompensate.ValueMember = "Value";
            comboBoxVwcEcCompensate.SelectedIndex = -1;//set initial cell empty
            //Temperature sensor select
            comboBoxTempSensorSel.DataSource = MT10NOECDataModel.tempSensorSel;
            comboBoxTempSensorSel.DisplayMember = "Name";
            comboBoxTempSensorSel.ValueMember = "Value";
            comboBoxTempSensorSel.SelectedIndex = -1;//set initial cell empty
            //AQ param 0
            comboBoxAQParam0.DataSource = MT10NOECDataModel.aqParam0;
            comboBoxAQParam0.DisplayMember = "Name";
            comboBoxAQParam0.ValueMember = "Value";
            comboBoxAQParam0.SelectedIndex = -1;//set initial cell empty
            //AQ param 1
            comboBoxAQParam1.DataSource = MT10NOECDataModel.aqParam1;
            comboBoxAQParam1.DisplayMember = "Name";
            comboBoxAQParam1.ValueMember = "Value";
            comboBoxAQParam1.SelectedIndex = -1;//set initial cell empty
            //Soil type
            comboBoxSoilType.DataSource = MT10NOECDataModel.soilType;
            comboBoxSoilType.DisplayMember = "Name";
            comboBoxSoilType.ValueMember = "Value";
            // Unlike the other lists, soil type keeps its first entry selected rather than
            // starting blank.
            comboBoxSoilType.SelectedIndex = 0;//set initial cell

            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            progressBar.Style = ProgressBarStyle.Blocks;

            // Both groups start hidden, and nothing shown here makes them visible.
            groupBoxVWCUDF.Visible = false;
            groupBoxFactoryConfig.Visible = false;

            // These boxes are disabled, so they only display values and the user cannot edit them.
            textBoxDeviceManuDate.Enabled = false;
            textBoxDeviceManuTime.Enabled = false;
            textBoxDeviceSerNo.Enabled = false;

            buttonFillModInfo.Visible = false;
            buttonSetModInfo.Visible = false;

            // The array order fixes the index of each control, for example index 4 is nudILOT. All
            // eight start disabled.
            arrayNudDacCalib = new NumericUpDown[] { nudVLOT, nudVHIT, nudVLOM, nudVHIM, nudILOT, nudIHIT, nudILOM, nudIHIM };
            for (int i = 0; i < arrayNudDacCalib.Length; i++) {
                arrayNudDacCalib[i].Enabled = false;
            }
            arrayEpCalibSeg = new TextBox[] { textBoxEpsilonCalibSeg0, textBoxEpsilonCalibSeg1, textBoxEpsilonCalibSeg2, textBoxEpsilonCalibSeg3, textBoxEpsilonCalibSeg4 };
            // The indexes follow the control names, for example arrayEpCalibSegCoff[1][2] is
            // textBoxEpCalibSeg12Coff2.
            arrayEpCalibSegCoff = new TextBox[][] {
                new TextBox[]{textBoxEpCalibSeg01Coff0, textBoxEpCalibSeg01Coff1, textBoxEpCalibSeg01Coff2, textBoxEpCalibSeg01Coff3},
                new TextBox[]{ textBoxEpCalibSeg12Coff0, textBoxEpCalibSeg12Coff1, textBoxEpCalibSeg12Coff2, textBoxEpCalibSeg12Coff3 },
                new TextBox[]{ textBoxEpCalibSeg23Coff0, textBoxEpCalibSeg23Coff1, textBoxEpCalibSeg23Coff2, textBoxEpCalibSeg23Coff3 },
                new TextBox[]{ textBoxEpCalibSeg34Coff0, textBoxEpCalibSeg34Coff1, textBoxEpCalibSeg34Coff2, textBoxEpCalibSeg34Coff3 }
            };
        }

        bool IsSpinProcessed = true;

        /// <summary>
        /// Process MainThread sended from SubThread
        /// the SubThread cannot control the UI element in MainThread
        /// so send a event
        /// and MainThread use a delegate to process the event
        /// </summary>
        private void _subthread_MessageSend(object sender, MessageEventArgs e) {
            // Invoke blocks the worker thread until Message has run on the UI thread. Any
            // exception is discarded and the worker carries on, whether it comes from Invoke, for
            // example once the control's handle is gone, or from Message itself.
            try {
                MessageHandler mh = new MessageHandler(Message);
                this.Invoke(mh, e);
            } catch (Exception) {

            }
        }

        private void SetCurrentStatus(string message) {
            // Replaces the previous status with the local time, formatted by the current culture,
            // followed by the message.
            textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
        }
    }
}
