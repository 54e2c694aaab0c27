/*
 * Drives one soil water-potential sensor through a background worker. Start picks the connection
 * parameters, creates a CommSrviceWPS21 and runs its DoWork on a new thread. From then on every
 * button queues a CommRequest, which carries a numeric command code and a list of 16-bit DataUnion
 * registers. The worker answers by raising MessageSend; the handler marshals it onto the UI
 * thread, where Message dispatches on the response's command. Read answers decode registers into
 * text and combo boxes, and most write answers report the result and queue the matching read, so
 * the form shows what the device holds. The commService field is the shared state: non-null means
 * a session is running, and Stop clears it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.GUI;
using Com.DrasaRen.SensorOneSet.Properties;
using Modbus.Device;

namespace Com.DrasaRen.SensorOneSet.GUI.WPS21
{
    /// <summary>
    /// A Windows Forms control acting as one ICommController. Its own state is only the connection
    /// parameters and the worker service. Every device exchange is an asynchronous pair: a request
    /// is queued here and the answer arrives later in Message, never as a blocking call's return
    /// value.
    /// </summary>
    public class UCWPS21 : System.Windows.Forms.UserControl, ICommController
    {
        /// <summary>
        /// Assigning a value also rebuilds the connection summary through setCommParams. That
        /// method dereferences the new value, so assigning null throws there.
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
        /// Parameters of the current connection. Start fills this field from GlobalData or from the
        /// dialog, and Stop resets it to null, so the next Start must obtain parameters again.
        /// </summary>
        public DeviceCommParams deviceCommParams = null;
        /// <summary>
        /// The worker that owns the serial traffic. IsRunning is true exactly while this is
        /// non-null, so Stop clearing it is what gates every guarded button afterwards.
        /// </summary>
        private CommSrviceWPS21 commService = null;
        /// <summary>
        /// Designer container, released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the designer controls, then registers this control with the CommPortManager
        /// singleton. buttonStartComm_Click calls StopAllCommController on that same singleton
        /// before opening a new session.
        /// </summary>
        public UCWPS21()
        {
            this.InitializeComponent();
            CommPortManager.GetInstance().AddCloseableWindow(this);
        }

        /// <summary>
        /// Starts a session. Other controllers are stopped first, so only one session talks to a
        /// port at a time. Parameters preselected elsewhere through GlobalData are taken once and
        /// then cleared, so a later Start won't reuse them. Without them the user is asked in a
        /// dialog, and cancelling leaves the control idle with nothing started.
        /// </summary>
        private void buttonStartComm_Click(object sender, EventArgs e)
        {
            CommPortManager.GetInstance().StopAllCommController();
            this.deviceCommParams = GlobalData.SelectedDeviceCommParams;
            GlobalData.SelectedDeviceCommParams = null;          
            if (this.deviceCommParams == null)
            {
                FormDeviceCommParams formDeviceCommParams = new FormDeviceCommParams();
                if (System.Windows.Forms.DialogResult.OK == formDeviceCommParams.ShowDialog())
                {
                    this.deviceCommParams = formDeviceCommParams.deviceCommParams;
                    this.setCommParams();
                }
                else
                {
                    return;
                }
            }          
            // A fresh service object is created for each session. MessageSend is wired before the
            // thread starts, so no response can be raised without a listener.
            this.commService = new CommSrviceWPS21(this.deviceCommParams);
            this.commService.MessageSend += new CommSrviceWPS21.MessageEventHandler(this._subthread_MessageSend);
            
            Thread thread = new Thread(new ThreadStart(this.commService.DoWork));
            
            // The worker thread's UI culture follows the saved language index: 0 selects zh-CN and
            // any other value en-US. Culture-dependent resource lookups made on that thread
            // therefore follow the user's language choice.
            int languageIdx = Com.DrasaRen.SensorOneSet.Properties.Settings.Default.LANGUAGE_IDX;            
            
            if (languageIdx == 0)
            {
                thread.CurrentUICulture = new CultureInfo("zh-CN");
            }
            else
            {
                thread.CurrentUICulture = new CultureInfo("en-US");
            }            
            thread.Name = "CommServiceWPS21";
            thread.Start();
            // Spins until the thread reports alive, so the refresh requests below are queued only
            // after DoWork has started.
            while (!thread.IsAlive)
            {
            }
            // Queues the initial reads and then flips the buttons, so Start can't be pressed again
            // until Stop. The marquee bar marks an active session.
            this.RefreshDeviceParams();
            this.buttonStartComm.Enabled = false;
            this.buttonStopComm.Enabled = true;
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
        }

        /// <summary>
        /// Queues six reads in a fixed order: module info, name and version, user tag, serial
        /// settings, measurement, user configuration. Message handles each answer separately, so
        /// the fields fill in as responses arrive rather than all at once.
        /// </summary>
        private void RefreshDeviceParams()
        {
            this.GetModInfo();
            this.GetDeviceInfo();
            this.GetSN();
            this.GetUsart();
            this.GetMSV();
            this.GetUserConfig();
        }

        private void buttonStopComm_Click(object sender, EventArgs e)
        {
            this.Stop();
        }

        /// <summary>
        /// Binds each combo box to its option list from WPS21DataModel, showing Name and storing
        /// Value. Message can then assign a register value to SelectedValue and get the entry whose
        /// Value matches it. SelectedIndex -1 leaves most boxes blank until a device answer
        /// arrives, so a default option is never mistaken for a device value.
        /// </summary>
        private void UCWPS21_Load(object sender, EventArgs e)
        {
            this.comboBoxUsartProtocol.DataSource = WPS21DataModel.commProtocol;
            this.comboBoxUsartProtocol.DisplayMember = "Name";
            this.comboBoxUsartProtocol.ValueMember = "Value";                                                
            this.comboBoxUsartBaudrate.DataSource = WPS21DataModel.commBaudrate;
            this.comboBoxUsartBaudrate.DisplayMember = "Name";
            this.comboBoxUsartBaudrate.ValueMember = "Value";           
            this.comboBoxUsartDataBits.DataSource = WPS21DataModel.commDatabits;
            this.comboBoxUsartDataBits.DisplayMember = "Name";
            this.comboBoxUsartDataBits.ValueMember = "Value";
            this.comboBoxUsartDataBits.SelectedIndex = -1;                
            this.comboBoxUsartParity.DataSource = WPS21DataModel.commParity;
            this.comboBoxUsartParity.DisplayMember = "Name";
            this.comboBoxUsartParity.ValueMember = "Value";
            this.comboBoxUsartParity.SelectedIndex = -1;           
            this.comboBoxUsartStopBits.DataSource = WPS21DataModel.commStopbits;
            this.comboBoxUsartStopBits.DisplayMember = "Name";
            this.comboBoxUsartStopBits.ValueMember = "Value";
            this.comboBoxUsartStopBits.SelectedIndex = -1;           
            this.comboBoxSensorType.DataSource = WPS21DataModel.sensorType;
            this.comboBoxSensorType.DisplayMember = "Name";
            this.comboBoxSensorType.ValueMember = "Value";
            this.comboBoxSensorType.SelectedIndex = -1;                                 
            this.comboBoxOutputType.DataSource = WPS21DataModel.outputType;
            this.comboBoxOutputType.DisplayMember = "Name";
            this.comboBoxOutputType.ValueMember = "Value";
            this.comboBoxOutputType.SelectedIndex = -1;                
            this.comboBoxECUpperRange.DataSource = WPS21DataModel.ecUpperRange;
            this.comboBoxECUpperRange.DisplayMember = "Name";
            this.comboBoxECUpperRange.ValueMember = "Value";
            this.comboBoxECUpperRange.SelectedIndex = -1;            
            this.comboBoxMSUpperRange.DataSource = WPS21DataModel.msUpperRange;
            this.comboBoxMSUpperRange.DisplayMember = "Name";
            this.comboBoxMSUpperRange.ValueMember = "Value";
            this.comboBoxMSUpperRange.SelectedIndex = -1;            
            this.comboBoxVwcEcCompensate.DataSource = WPS21DataModel.ecVwcEcCompensate;
            this.comboBoxVwcEcCompensate.DisplayMember = "Name";
            this.comboBoxVwcEcCompensate.ValueMember = "Value";
            this.comboBoxVwcEcCompensate.SelectedIndex = -1;             
            this.comboBoxTempSensorSel.DataSource = WPS21DataModel.tempSensorSel;
            this.comboBoxTempSensorSel.DisplayMember = "Name";
            this.comboBoxTempSensorSel.ValueMember = "Value";
            this.comboBoxTempSensorSel.SelectedIndex = -1;            

            this.comboBoxTempUnit.DataSource = WPS21DataModel.tempUnit;
            this.comboBoxTempUnit.DisplayMember = "Name";
            this.comboBoxTempUnit.ValueMember = "Value";
            this.comboBoxTempUnit.SelectedIndex = -1;
            this.comboBoxEpsilonCalibMethod.DataSource = WPS21DataModel.epCalibMethod.Clone();
            this.comboBoxEpsilonCalibMethod.DisplayMember = "Name";
            this.comboBoxEpsilonCalibMethod.ValueMember = "Value";
            this.comboBoxEpsilonCalibMethod.SelectedIndex = -1;
            this.comboBoxMeasMethod.DataSource = WPS21DataModel.ecMeasMethod;
            this.comboBoxMeasMethod.DisplayMember = "Name";
            this.comboBoxMeasMethod.ValueMember = "Value";
            this.comboBoxMeasMethod.SelectedIndex = -1;
           
            // The control starts idle: only Start is enabled and the progress bar is static.
            this.buttonStartComm.Enabled = true;
            this.buttonStopComm.Enabled = false;
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Blocks;
            // The factory-configuration and user-calibration group boxes are each passed to
            // ControlMoveResize together with this control, and both end up hidden. The
            // module-info fill and write buttons are hidden as well. The manufacturing date, time
            // and serial boxes are disabled, so the user can't type into them directly.
            ControlMoveResize controlMoveResize = new ControlMoveResize(this.groupBoxFactoryConfig, this);
            this.groupBoxFactoryConfig.Visible = true;
            ControlMoveResize controlMoveResize2 = new ControlMoveResize(this.groupBoxVWCUDF, this);
            this.groupBoxVWCUDF.Visible = false;
            this.groupBoxFactoryConfig.Visible = false;            
            this.textBoxDeviceManuDate.Enabled = false;
            this.textBoxDeviceManuTime.Enabled = false;
            this.textBoxDeviceSerNo.Enabled = false;          
            this.buttonFillModInfo.Visible = false;
            this.buttonSetModInfo.Visible = false;
            // Orders the five breakpoint boxes as they sit in the register block, index 0 first.
            // Both the GET case in Message and SetVwcUdfCalibDivEpsilon walk this array, so its
            // order is the wire order.
            this.arrayVwcUdfCalibDivEpsilon = new TextBox[]
            {
                this.textBoxVwcUdfCalibDivEpsilon0,
                this.textBoxVwcUdfCalibDivEpsilon1,
                this.textBoxVwcUdfCalibDivEpsilon2,
                this.textBoxVwcUdfCalibDivEpsilon3,
                this.textBoxVwcUdfCalibDivEpsilon4
            };
            // A row-major 4×4 grid of coefficient boxes, indexed [row][column], with row i holding
            // boxes i0 to i3. Each cell takes two registers, so cell [r][c] sits at register 8r +
            // 2c, both when reading and when writing.
            this.arrayVwcUdfCalibCoff = new TextBox[][]
            {
                new TextBox[]
                {
                    this.textBoxVwcUdfCalibCoff00,
                    this.textBoxVwcUdfCalibCoff01,
                    this.textBoxVwcUdfCalibCoff02,
                    this.textBoxVwcUdfCalibCoff03
                },
                new TextBox[]
                {
                    this.textBoxVwcUdfCalibCoff10,
                    this.textBoxVwcUdfCalibCoff11,
                    this.textBoxVwcUdfCalibCoff12,
                    this.textBoxVwcUdfCalibCoff13
                },
                new TextBox[]
                {
                    this.textBoxVwcUdfCalibCoff20,
                    this.textBoxVwcUdfCalibCoff21,
                    this.textBoxVwcUdfCalibCoff22,
                    this.textBoxVwcUdfCalibCoff23
                },
                new TextBox[]
                {
                    this.textBoxVwcUdfCalibCoff30,
                    this.textBoxVwcUdfCalibCoff31,
                    this.textBoxVwcUdfCalibCoff32,
                    this.textBoxVwcUdfCalibCoff33
                }
            };
            // Same role as the VWC breakpoint array, for the five raw-AD breakpoints of the Ep
            // table.
            this.arrayEpUdfCalibDivRawAD = new TextBox[]
            {
                this.textBoxEpUdfCalibDivRawAD0,
                this.textBoxEpUdfCalibDivRawAD1,
                this.textBoxEpUdfCalibDivRawAD2,
                this.textBoxEpUdfCalibDivRawAD3,
                this.textBoxEpUdfCalibDivRawAD4
            };
            // Same 4×4 row-major layout and 8r + 2c register mapping as the VWC coefficient grid,
            // for the Ep table.
            this.arrayEpUdfCalibCoff = new TextBox[][]
            {
                new TextBox[]
                {
                    this.textBoxEpUdfCalibCoff00,
                    this.textBoxEpUdfCalibCoff01,
                    this.textBoxEpUdfCalibCoff02,
                    this.textBoxEpUdfCalibCoff03
                },
                new TextBox[]
                {
                    this.textBoxEpUdfCalibCoff10,
                    this.textBoxEpUdfCalibCoff11,
                    this.textBoxEpUdfCalibCoff12,
                    this.textBoxEpUdfCalibCoff13
                },
                new TextBox[]
                {
                    this.textBoxEpUdfCalibCoff20,
                    this.textBoxEpUdfCalibCoff21,
                    this.textBoxEpUdfCalibCoff22,
                    this.textBoxEpUdfCalibCoff23
                },
                new TextBox[]
                {
                    this.textBoxEpUdfCalibCoff30,
                    this.textBoxEpUdfCalibCoff31,
                    this.textBoxEpUdfCalibCoff32,
                    this.textBoxEpUdfCalibCoff33
                }
            };
        }

        /// <summary>
        /// Runs on the worker thread. Invoke blocks the worker until Message has finished on the UI
        /// thread, so responses are applied one at a time in the order they arrive. Any exception
        /// is swallowed here, whether Invoke fails or Message itself throws, so the worker keeps
        /// running.
        /// </summary>
        private void _subthread_MessageSend(object sender, MessageEventArgs e)
        {
            try
            {
                base.Invoke(new UCWPS21.MessageHandler(this.Message), new object[]
                {
                    e
                });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes a time-stamped status and also shows it in a message box. It is used for the
        /// module-info, serial and tag writes, so their outcome can't be missed.
        /// </summary>
        private void SetCurrentStatusAndShowMessage(string message)
        {
            this.textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
            MessageBox.Show(this.textBoxCurrentStatus.Text);
        }

        /// <summary>
        /// Prefixes the current local time, using the default DateTime formatting of the UI
        /// thread's culture.
        /// </summary>
        private void SetCurrentStatus(string message)
        {
            this.textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
        }

        /// <summary>
        /// The single dispatcher for every response. The status box is tinted red or green from
        /// errorCode before the switch, so even a command with no case still updates the colour.
        /// Read cases decode registers into controls only on success. Most write cases report the
        /// result in a message box and then queue the matching read, so the form shows what the
        /// device holds afterwards whether or not the write succeeded.
        /// </summary>
        public void Message(MessageEventArgs e)
        {
            CommResponse commRespose = e.commRespose;
            ENUM_COMMAND_WPS21 command = (ENUM_COMMAND_WPS21)commRespose.command;
            if (commRespose.errorCode != 0)
            {
                this.textBoxCurrentStatus.BackColor = System.Drawing.Color.Red;
            }
            else
            {
                this.textBoxCurrentStatus.BackColor = System.Drawing.Color.LightGreen;
            }
            switch (command)
            {
            case ENUM_COMMAND_WPS21.GET_MEASVALUE:
                {
                    // A failed read changes only the status text; the previous values stay on
                    // screen.
                    if (commRespose.errorCode != 0)
                    {
                        this.SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_FAIL") + "\t" + commRespose.errorText);
                        break;
                    }
                    // Measurement registers: [0] is temperature in signed hundredths, e.g. 2345
                    // shows 23.45. [1] and [2] are water potential as a 32-bit value in tenths,
                    // high word first. [3] and [4] are the raw AD as a second 32-bit pair.
                    short temperature = commRespose.data[0].SHORT16_0;
                    this.textBoxMsvTemp.Text = ((double)temperature / 100.0).ToString();
                    ushort wpHigh = (ushort)commRespose.data[1].SHORT16_0;
                    ushort wpLow = (ushort)commRespose.data[2].SHORT16_0;
                    // Both words are taken as unsigned before combining. For example, high 1 and
                    // low 34464 give 65536 + 34464 = 100000, which shows as 10000.
                    int wpValue = (int)(wpHigh << 16 | wpLow);
                    this.textBoxMsvWp.Text = ((float)wpValue / 10.0).ToString();
                    short rawHigh = commRespose.data[3].SHORT16_0;
                    ushort rawLow = commRespose.data[4].USHORT16_0;
                    // The raw AD pair is also combined high word first; high 0 and low 1234
                    // display 1234.
                    int rawAd = (int)(rawHigh << 16 | rawLow);
                    this.textBoxMsvWpRawAd.Text = rawAd.ToString();
                    this.SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_OK") + "\t" + commRespose.errorText);
                    break;
                }
            case ENUM_COMMAND_WPS21.GET_USERCONFIG:
                {
                    if (commRespose.errorCode != 0)
                    {
                        this.SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.ResourcesWPS21.ResourceManager.GetString("GET_SOILTYPE_FAIL") + "\t" + commRespose.errorText);
                    }
                    else
                    {
                        // User configuration registers, in order: [0] temperature unit, [1]
                        // temperature offset in signed hundredths, [2] water-potential offset in
                        // signed tenths, [3] measurement method. SetSoilType writes the same four
                        // in the same order.
                        short value = (short)commRespose.data[0].USHORT16_0;
                        this.comboBoxTempUnit.SelectedValue = (int)value;
                        short tempUnit = value;
                        value = (short)commRespose.data[1].USHORT16_0;
                        // Casting through short restores the sign. For example, register 65436
                        // becomes -100, which shows as -1.
                        this.textBoxTOffset.Text = ((double)value / 100.0).ToString();
                        // The unit label follows the reported unit: CONST_TEMPUNIT_C shows the
                        // Celsius sign and any other value the Fahrenheit sign.
                        if (tempUnit == WPS21DataModel.CONST_TEMPUNIT_C)
                        {
                            this.labelTempUnit.Text = "℃";
                        }
                        else
                        {
                            this.labelTempUnit.Text = "℉";
                        }
                        value = (short)commRespose.data[2].USHORT16_0;
                        this.textBoxWpOffset.Text = ((double)value / 10.0).ToString();
                        value = (short)commRespose.data[3].USHORT16_0;
                        this.comboBoxMeasMethod.SelectedValue = (int)value;
                        this.SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.ResourcesWPS21.ResourceManager.GetString("GET_SOILTYPE_OK") + "\t" + commRespose.errorText);
                    }
                    break;
                }
            // Whatever the outcome, the configuration is read back so the boxes reflect what the
            // device now holds.
            case ENUM_COMMAND_WPS21.SET_USERCONFIG:
                if (commRespose.errorCode != 0)
                {
                    string message = Com.DrasaRen.SensorOneSet.Properties.ResourcesWPS21.ResourceManager.GetString("SET_SOILTYPE_FAIL") + "\t" + commRespose.errorText;
                    MessageBox.Show(message);
                    this.SetCurrentStatus(message);
                }
                else
                {
                    string message = Com.DrasaRen.SensorOneSet.Properties.ResourcesWPS21.ResourceManager.GetString("SET_SOILTYPE_OK") + "\t" + commRespose.errorText;
                    MessageBox.Show(message);
                    this.SetCurrentStatus(message);
                }
                this.GetUserConfig();
                break;
            case ENUM_COMMAND_WPS21.GET_VWCUDFCALIBDIVEPSILON:
                if (commRespose.errorCode != 0)
                {
                    this.SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.ResourcesWPS21.ResourceManager.GetString("GET_VWCUDFCALIBDIVEPSILON_FAIL") + "\t" + commRespose.errorText);
                }
                else
                {
                    this.SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.ResourcesWPS21.ResourceManager.GetString("GET_VWCUDFCALIBDIVEPSILON_OK") + "\t" + commRespose.errorText);
                    // When the lock box is checked, the status still reports success, but the
                    // table keeps the user's edits and a notice explains why. This lets a prepared
                    // table survive the read-back that every table write queues.
                    if (!this.checkBoxLockVwcUdfCalibTable.Checked)
                    {
                        // One register per breakpoint, in hundredths, e.g. 1250 shows 12.5. The
                        // loop count comes from the response and indexes
                        // arrayVwcUdfCalibDivEpsilon directly, so a full reply is five registers.
                        for (int i = 0; i < commRespose.data.Count; i++)
                        {
                            ushort value = commRespose.data[i].USHORT16_0;
                            float epsilon = (float)((double)value / 100.0);
                            this.arrayVwcUdfCalibDivEpsilon[i].Text = epsilon.ToString();
                        }
                    }
                    else
                    {
                        MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.ResourcesWPS21.ResourceManager.GetString("VWCUDFCALIB_TABLE_LOCKED"));
                    }
                }
                break;
            // Both halves of the table are re-read after either half is written. A combined set
            // from buttonSetVwcUdfCalib_Click therefore queues four reads in total.
            case ENUM_COMMAND_WPS21.SET_VWCUDFCALIBDIVEPSILON:
                if (commRespose.errorCode != 0)
                {
                    string message = Com.DrasaRen.SensorOneSet.Properties.ResourcesWPS21.ResourceManager.GetString("SET_VWCUDFCALIBDIVEPSILON_FAIL") + "\t" + commRespose.errorText;
                    MessageBox.Show(message);
                    this.SetCurrentStatus(message);
                }
                else
                {
                    string message = Com.DrasaRen.SensorOneSet.Properties.ResourcesWPS21.ResourceManager.GetString("SET_VWCUDFCALIBDIVEPSILON_OK") + "\t" + commRespose.errorText;
                    MessageBox.Show(message);
                    this.SetCurrentStatus(message);
                }
                this.GetVwcUdfCalibDivEpsilon();
                this.GetVwcUdfCalibCoff();
                break;
            case ENUM_COMMAND_WPS21.GET_VWCUDFCALIBCOFF:
                if (commRespose.errorCode != 0)
                {
                    this.SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.ResourcesWPS21.ResourceManager.GetString("GET_VWCUDFCALIBCOFF_FAIL") + "\t" + commRespose.errorText);
                }
                else
                {
                    this.SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.ResourcesWPS21.ResourceManager.GetString("GET_VWCUDFCALIBCOFF_OK") + "\t" + commRespose.errorText);
                    if (!this.checkBoxLockVwcUdfCalibTable.Checked)
                    {
                        // Registers come in pairs, one pair per float. Bytes 0 and 1 of register j
                        // become bytes 0 and 1 of the union, those of register j+1 become bytes 2
                        // and 3, and Float0 is then read from those four bytes. The cell is row
                        // j/8, column j%8/2; for example, j = 10 fills row 1, column 1. A full 4×4
                        // table is 32 registers.
                        for (int j = 0; j < commRespose.data.Count; j += 2)
                        {
                            DataUnion dataUnion = default(DataUnion);
                            dataUnion.UBYTE8_0 = commRespose.data[j].UBYTE8_0;
                            dataUnion.UBYTE8_1 = commRespose.data[j].UBYTE8_1;
                            dataUnion.UBYTE8_2 = commRespose.data[j + 1].UBYTE8_0;
                            dataUnion.UBYTE8_3 = commRespose.data[j + 1].UBYTE8_1;
                            TextBox coffTextBox = this.arrayVwcUdfCalibCoff[j / 8][j % 8 / 2];
                            float coff = dataUnion.Float0;
                            coffTextBox.Text = coff.ToString();
                        }
                    }
                    else
                    {
                        MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.ResourcesWPS21.ResourceManager.GetString("VWCUDFCALIB_TABLE_LOCKED"));
                    }
                }
                break;
            case ENUM_COMMAND_WPS21.SET_VWCUDFCALIBCOFF:
                if (commRespose.errorCode != 0)
                {
                    string message = Com.DrasaRen.SensorOneSet.Properties.ResourcesWPS21.ResourceManager.GetString("SET_VWCUDFCALIBCOFF_FAIL") + "\t" + commRespose.errorText;
                    MessageBox.Show(message);
                    this.SetCurrentStatus(message);
                }
                else
                {
                    string message = Com.DrasaRen.SensorOneSet.Properties.ResourcesWPS21.ResourceManager.GetString("SET_VWCUDFCALIBCOFF_OK") + "\t" + commRespose.errorText;
                    MessageBox.Show(message);
                    this.SetCurrentStatus(message);
                }
                this.GetVwcUdfCalibDivEpsilon();
                this.GetVwcUdfCalibCoff();
                break;
            // The Ep-table cases mirror the VWC ones, with two differences. Their status and lock
            // texts are fixed strings rather than resource lookups, and they use
            // checkBoxLockEpUdfCalibTable as their lock.
            case ENUM_COMMAND_WPS21.GET_EPUDFCALIBDIVRAWAD:
                if (commRespose.errorCode != 0)
                {
                    this.SetCurrentStatus("读取Ep标定RawAD失败" + "\t" + commRespose.errorText);
                }
                else
                {
                    this.SetCurrentStatus("读取Ep标定RawAD成功" + "\t" + commRespose.errorText);
                    if (!this.checkBoxLockEpUdfCalibTable.Checked)
                    {
                        // Ep breakpoints are plain integers, one register each, with no scaling.
                        for (int k = 0; k < commRespose.data.Count; k++)
                        {
                            ushort value = commRespose.data[k].USHORT16_0;
                            this.arrayEpUdfCalibDivRawAD[k].Text = value.ToString();
                        }
                    }
                    else
                    {
                        MessageBox.Show("\"保持表格数据\"已选中， 从传感器读取的数据不更新在表格中");
                    }
                }
                break;
            case ENUM_COMMAND_WPS21.SET_EPUDFCALIBDIVRAWAD:
                if (commRespose.errorCode != 0)
                {
                    string message = "设置Ep标定RawAD失败" + "\t" + commRespose.errorText;
                    MessageBox.Show(message);
                    this.SetCurrentStatus(message);
                }
                else
                {
                    string message = "设置Ep标定RawAD成功" + "\t" + commRespose.errorText;
                    MessageBox.Show(message);
                    this.SetCurrentStatus(message);
                }
                // As with the VWC table, either half's write re-reads both halves.
                this.GetEpUdfCalibDivRawAD();
                this.GetEpUdfCalibCoff();
                break;
            case ENUM_COMMAND_WPS21.GET_EPUDFCALIBCOFF:
                if (commRespose.errorCode != 0)
                {
                    this.SetCurrentStatus("读取Ep标定Coff失败" + "\t" + commRespose.errorText);
                }
                else
                {
                    this.SetCurrentStatus("读取Ep标定Coff成功" + "\t" + commRespose.errorText);
                    if (!this.checkBoxLockEpUdfCalibTable.Checked)
                    {
                        // Same pairwise byte assembly and 8r + 2c cell mapping as the VWC
                        // coefficients.
                        for (int l = 0; l < commRespose.data.Count; l += 2)
                        {
                            DataUnion dataUnion = default(DataUnion);
                            dataUnion.UBYTE8_0 = commRespose.data[l].UBYTE8_0;
                            dataUnion.UBYTE8_1 = commRespose.data[l].UBYTE8_1;
                            dataUnion.UBYTE8_2 = commRespose.data[l + 1].UBYTE8_0;
                            dataUnion.UBYTE8_3 = commRespose.data[l + 1].UBYTE8_1;
                            TextBox coffTextBox = this.arrayEpUdfCalibCoff[l / 8][l % 8 / 2];
                            float coff = dataUnion.Float0;
                            coffTextBox.Text = coff.ToString();
                        }
                    }
                    else
                    {
                        MessageBox.Show("\"保持表格数据\"已选中， 从传感器读取的数据不更新在表格中");
                    }
                }
                break;
            case ENUM_COMMAND_WPS21.SET_EPUDFCALIBCOFF:
                if (commRespose.errorCode != 0)
                {
                    string message = "设置Ep标定Coff失败" + "\t" + commRespose.errorText;
                    MessageBox.Show(message);
                    this.SetCurrentStatus(message);
                }
                else
                {
                    string message = "设置Ep标定Coff成功" + "\t" + commRespose.errorText;
                    MessageBox.Show(message);
                    this.SetCurrentStatus(message);
                }
                this.GetEpUdfCalibDivRawAD();
                this.GetEpUdfCalibCoff();
                break;
            // A single register holds the air reading. Values outside FACTORY_AD_AIR_LOW to
            // FACTORY_AD_AIR_HIGH are highlighted yellow but still shown. In-range values reset
            // the box to white, so an earlier highlight doesn't linger.
            case ENUM_COMMAND_WPS21.GET_ENGCALIBAIR:
                if (commRespose.errorCode != 0)
                {
                    this.SetCurrentStatus("读取空气标定失败" + "\t" + commRespose.errorText);
                }
                else
                {
                    ushort value = commRespose.data[0].USHORT16_0;
                    this.textBoxCalibAir.Text = value.ToString();
                    if ((int)value > WPS21DataModel.FACTORY_AD_AIR_HIGH || (int)value < WPS21DataModel.FACTORY_AD_AIR_LOW)
                    {
                        this.textBoxCalibAir.BackColor = System.Drawing.Color.Yellow;
                    }
                    else
                    {
                        this.textBoxCalibAir.BackColor = System.Drawing.Color.White;
                    }
                    this.SetCurrentStatus("读取空气标定成功" + "\t" + commRespose.errorText);
                }
                break;
            // Ends with a read-back, so the box and its highlight show the value the device kept.
            case ENUM_COMMAND_WPS21.SET_ENGCALIBAIR:
                if (commRespose.errorCode != 0)
                {
                    string message = "设置空气标定失败" + "\t" + commRespose.errorText;
                    MessageBox.Show(message);
                    this.SetCurrentStatus(message);
                }
                else
                {
                    string message = "设置空气标定成功" + "\t" + commRespose.errorText;
                    MessageBox.Show(message);
                    this.SetCurrentStatus(message);
                }
                this.GetCalibAir();
                break;
            // The water reading uses the same highlighting rule, with the FACTORY_AD_WATER bounds.
            case ENUM_COMMAND_WPS21.GET_ENGCALIBWATER:
                if (commRespose.errorCode != 0)
                {
                    this.SetCurrentStatus("读取纯水标定失败" + "\t" + commRespose.errorText);
                }
                else
                {
                    ushort value = commRespose.data[0].USHORT16_0;
                    this.textBoxCalibWater.Text = value.ToString();
                    if ((int)value > WPS21DataModel.FACTORY_AD_WATER_HIGH || (int)value < WPS21DataModel.FACTORY_AD_WATER_LOW)
                    {
                        this.textBoxCalibWater.BackColor = System.Drawing.Color.Yellow;
                    }
                    else
                    {
                        this.textBoxCalibWater.BackColor = System.Drawing.Color.White;
                    }
                    this.SetCurrentStatus("读取纯水标定成功" + "\t" + commRespose.errorText);
                }
                break;
            case ENUM_COMMAND_WPS21.SET_ENGCALIBWATER:
                if (commRespose.errorCode != 0)
                {
                    string message = "设置纯水标定失败" + "\t" + commRespose.errorText;
                    MessageBox.Show(message);
                    this.SetCurrentStatus(message);
                }
                else
                {
                    string message = "设置纯水标定成功" + "\t" + commRespose.errorText;
                    MessageBox.Show(message);
                    this.SetCurrentStatus(message);
                }
                this.GetCalibWater();
                break;
            // Single-register settings: the register value is assigned to SelectedValue, so the
            // option shown is whichever bound entry has that Value.
            case ENUM_COMMAND_WPS21.GET_SENSORTYPE:
                if (commRespose.errorCode != 0)
                {
                    this.SetCurrentStatus("读取传感器类型失败" + "\t" + commRespose.errorText);
                }
                else
                {
                    this.SetCurrentStatus("读取传感器类型成功" + "\t" + commRespose.errorText);
                    ushort value = commRespose.data[0].USHORT16_0;
                    this.comboBoxSensorType.SelectedValue = (int)value;
                }
                break;
            case ENUM_COMMAND_WPS21.SET_SENSORTYPE:
                if (commRespose.errorCode != 0)
                {
                    string message = "设置传感器类型失败" + "\t" + commRespose.errorText;
                    MessageBox.Show(message);
                    this.SetCurrentStatus(message);
                }
                else
                {
                    string message = "设置传感器类型成功" + "\t" + commRespose.errorText;
                    MessageBox.Show(message);
                    this.SetCurrentStatus(message);
                }
                // Each single-setting write case re-reads its own setting, so the combo box shows
                // the stored value rather than the user's pick.
                this.GetSensorType();
                break;
            case ENUM_COMMAND_WPS21.GET_OUTPUTTYPE:
                if (commRespose.errorCode != 0)
                {
                    this.SetCurrentStatus("读取输出类型失败" + "\t" + commRespose.errorText);
                }
                else
                {
                    this.SetCurrentStatus("读取输出类型成功" + "\t" + commRespose.errorText);
                    this.comboBoxOutputType.SelectedValue = (int)commRespose.data[0].USHORT16_0;
                }
                break;
            case ENUM_COMMAND_WPS21.SET_OUTPUTTYPE:
                if (commRespose.errorCode != 0)
                {
                    string message = "设置输出类型失败" + "\t" + commRespose.errorText;
                    MessageBox.Show(message);
                    this.SetCurrentStatus(message);
                }
                else
                {
                    string message = "设置输出类型成功" + "\t" + commRespose.errorText;
                    MessageBox.Show(message);
                    this.SetCurrentStatus(message);
                }
                this.GetOutputType();
                break;
            case ENUM_COMMAND_WPS21.GET_MSUPPERRANGE:
                if (commRespose.errorCode != 0)
                {
                    this.SetCurrentStatus("读取最大含水量失败" + "\t" + commRespose.errorText);
                }
                else
                {
                    this.SetCurrentStatus("读取最大含水量成功" + "\t" + commRespose.errorText);
                    ushort value = commRespose.data[0].USHORT16_0;
                    this.comboBoxMSUpperRange.SelectedValue = (int)value;
                }
                break;
            case ENUM_COMMAND_WPS21.SET_MSUPPERRANGE:
                if (commRespose.errorCode != 0)
                {
                    string message = "设置最大含水量失败" + "\t" + commRespose.errorText;
                    MessageBox.Show(message);
                    this.SetCurrentStatus(message);
                }
                else
                {
                    string message = "设置最大含水量成功" + "\t" + commRespose.errorText;
                    MessageBox.Show(message);
                    this.SetCurrentStatus(message);
                }
                break;
            case ENUM_COMMAND_WPS21.GET_ECUPPERRANGE:
                if (commRespose.errorCode != 0)
                {
                    this.SetCurrentStatus("读取最大电导率失败" + "\t" + commRespose.errorText);
                }
                else
                {
                    this.SetCurrentStatus("读取最大电导率成功" + "\t" + commRespose.errorText);
                    ushort value = commRespose.data[0].USHORT16_0;
                    this.comboBoxECUpperRange.SelectedValue = (int)value;
                }
                break;
            case ENUM_COMMAND_WPS21.SET_ECUPPERRANGE:
                if (commRespose.errorCode != 0)
                {
                    string message = "设置最大电导率失败" + "\t" + commRespose.errorText;
                    MessageBox.Show(message);
                    this.SetCurrentStatus(message);
                }
                else
                {
                    string message = "设置最大电导率成功" + "\t" + commRespose.errorText;
                    MessageBox.Show(message);
                    this.SetCurrentStatus(message);
                }
                this.GetECUpperRange();
                break;
            case ENUM_COMMAND_WPS21.GET_VWCECCOMPENSATE:
                if (commRespose.errorCode != 0)
                {
                    this.SetCurrentStatus("读取水分电导率补偿失败" + "\t" + commRespose.errorText);
                }
                else
                {
                    this.SetCurrentStatus("读取水分电导率补偿成功" + "\t" + commRespose.errorText);
                    ushort value = commRespose.data[0].USHORT16_0;
                    this.comboBoxVwcEcCompensate.SelectedValue = (int)value;
                }
                break;
            case ENUM_COMMAND_WPS21.SET_VWCECCOMPENSATE:
                if (commRespose.errorCode != 0)
                {
                    string message = "设置水分电导率补偿失败" + "\t" + commRespose.errorText;
                    MessageBox.Show(message);
                    this.SetCurrentStatus(message);
                }
                else
                {
                    string message = "设置水分电导率补偿成功" + "\t" + commRespose.errorText;
                    MessageBox.Show(message);
                    this.SetCurrentStatus(message);
                }
                this.GetVwcEcCompensate();
                break;
            case ENUM_COMMAND_WPS21.GET_TEMPSENSORSEL:
                if (commRespose.errorCode != 0)
                {
                    this.SetCurrentStatus("读取温度传感器选择失败" + "\t" + commRespose.errorText);
                }
                else
                {
                    this.SetCurrentStatus("读取温度传感器选择成功" + "\t" + commRespose.errorText);
                    ushort value = commRespose.data[0].USHORT16_0;
                    this.comboBoxTempSensorSel.SelectedValue = (int)value;
                }
                break;
            case ENUM_COMMAND_WPS21.SET_TEMPSENSORSEL:
                if (commRespose.errorCode != 0)
                {
                    string message = "设置温度传感器选择失败" + "\t" + commRespose.errorText;
                    MessageBox.Show(message);
                    this.SetCurrentStatus(message);
                }
                else
                {
                    string message = "设置温度传感器选择成功" + "\t" + commRespose.errorText;
                    MessageBox.Show(message);
                    this.SetCurrentStatus(message);
                }
                this.GetTempSensorSel();
                break;
            case ENUM_COMMAND_WPS21.GET_EPUDFCALIBMETHOD:
                if (commRespose.errorCode != 0)
                {
                    this.SetCurrentStatus("读取介电常数标定方法失败" + "\t" + commRespose.errorText);
                }
                else
                {
                    this.SetCurrentStatus("读取介电常数标定方法成功" + "\t" + commRespose.errorText);
                    ushort value = commRespose.data[0].USHORT16_0;
                    this.comboBoxEpsilonCalibMethod.SelectedValue = (int)value;
                }
                break;
            case ENUM_COMMAND_WPS21.SET_EPUDFCALIBMETHOD:
                if (commRespose.errorCode != 0)
                {
                    string message = "设置介电常数标定方法失败" + "\t" + commRespose.errorText;
                    MessageBox.Show(message);
                    this.SetCurrentStatus(message);
                }
                else
                {
                    string message = "设置介电常数标定方法成功" + "\t" + commRespose.errorText;
                    MessageBox.Show(message);
                    this.SetCurrentStatus(message);
                }
                this.GetEpUdfCalibMethod();
                break;
                 
            // Two registers: [0] is the raw AD and [1] the calibrated AD, both shown unsigned.
            case ENUM_COMMAND_WPS21.GET_FACTORYRAWAD:
                if (commRespose.errorCode != 0)
                {
                    this.SetCurrentStatus("读取工厂原始AD失败" + "\t" + commRespose.errorText);
                }
                else
                {
                    this.SetCurrentStatus("读取工厂原始AD成功" + "\t" + commRespose.errorText);
                    ushort value = commRespose.data[0].USHORT16_0;
                    this.textBoxFactoryRawAD.Text = value.ToString();
                    value = commRespose.data[1].USHORT16_0;
                    this.textBoxFactoryCalibedAD.Text = value.ToString();
                }
                break;
            // Name and version registers: [0] and [1] identify the product, and [2] and [3] are
            // two versions, each packed as major byte and minor byte. For example, 258 = 1·256 + 2
            // shows as 1.2.
            case ENUM_COMMAND_WPS21.GET_DEVICE_NAMEVERSION:
                if (commRespose.errorCode != 0)
                {
                    this.SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_FAIL") + "\t" + commRespose.errorText);
                }
                else
                {
                    this.SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_OK") + "\t" + commRespose.errorText);
                    // The buffer is sized from MBR_DEVICE_NAMEVERSION_NUM and filled from the
                    // response, and indices 0 to 3 are read afterwards.
                    short[] nameVersion = new short[(int)WPS21DataModel.MBR_DEVICE_NAMEVERSION_NUM];
                    IList<DataUnion> dataList = commRespose.data;
                    for (int m = 0; m < dataList.Count; m++)
                    {
                        DataUnion dataUnion2 = dataList[m];
                        nameVersion[m] = dataUnion2.SHORT16_0;
                    }
                    short productSeries = nameVersion[0];
                    short productNumber = nameVersion[1];
                    short hwVersion = nameVersion[2];
                    short swVersion = nameVersion[3];
                    string deviceInfo;
                    // The WPS21 name is shown only when register 0 equals
                    // MODULEINFO_PRODUCT_SERIES and register 1 MODULEINFO_PRODUCT_NUMBER (0x15). Any other pair shows
                    // the unknown-device text, but both versions are appended either way.
                    if (productSeries == WPS21DataModel.MODULEINFO_PRODUCT_SERIES && productNumber == WPS21DataModel.MODULEINFO_PRODUCT_NUMBER)
                    {
                        deviceInfo = Constant.CONST_DEVICE_WPS21;
                    }
                    else
                    {
                        deviceInfo = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
                    }
                    deviceInfo += " ";
                    deviceInfo += "Ver";
                    deviceInfo += string.Format("{0}.{1}", hwVersion / 256, hwVersion % 256);
                    deviceInfo += " ";
                    deviceInfo += string.Format("{0}.{1}", swVersion / 256, swVersion % 256);
                    this.textBoxDeviceInfo.Text = deviceInfo;
                }
                break;
            // Module info registers: [0] year, [1] month·256 + day, [2] hour·256 + minute, [3]
            // serial number. For example, register 1 holding 3103 = 12·256 + 31 shows as 12-31.
            // SetModInfo packs the values the same way.
            case ENUM_COMMAND_WPS21.GET_MODINFO:
                if (commRespose.errorCode != 0)
                {
                    this.SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_GET_MODINFO_FAIL") + "\t" + commRespose.errorText);
                }
                else
                {
                    this.SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_GET_MODINFO_OK") + "\t" + commRespose.errorText);
                    // The buffer has one slot beyond MBR_D_MODINFO_NUM; only the first four are
                    // read.
                    short[] modInfo = new short[(int)(WPS21DataModel.MBR_D_MODINFO_NUM + 1)];
                    IList<DataUnion> dataList = commRespose.data;
                    for (int n = 0; n < dataList.Count; n++)
                    {
                        DataUnion dataUnion3 = dataList[n];
                        modInfo[n] = dataUnion3.SHORT16_0;
                    }
                    this.textBoxDeviceManuDate.Text = string.Format("{0}-{1}-{2}", modInfo[0], modInfo[1] / 256, modInfo[1] % 256);
                    this.textBoxDeviceManuTime.Text = string.Format("{0}:{1}", modInfo[2] / 256, modInfo[2] % 256);
                    ushort serialNumber = (ushort)modInfo[3];
                    this.textBoxDeviceSerNo.Text = serialNumber.ToString();
                }
                break;
            case ENUM_COMMAND_WPS21.SET_MODINFO:
                if (commRespose.errorCode != 0)
                {
                    this.SetCurrentStatusAndShowMessage(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_SET_MODINFO_FAIL") + "\t" + commRespose.errorText);
                }
                else
                {
                    this.SetCurrentStatusAndShowMessage(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_SET_MODINFO_OK") + "\t" + commRespose.errorText);
                }
                // Module info is re-read after a write attempt, whether it succeeded or failed.
                this.GetModInfo();
                break;
            case ENUM_COMMAND_WPS21.GET_USART:
                if (commRespose.errorCode != 0)
                {
                    this.SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_GET_USART_FAIL") + "\t" + commRespose.errorText);
                }
                else
                {
                    this.SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_GET_USART_OK") + "\t" + commRespose.errorText);
                    // Serial settings registers [0] to [7]: address, baud rate, protocol, parity,
                    // data bits, stop bits, response delay, active output interval.
                    // buttonSetUsart_Click writes them in exactly this order.
                    short[] usartSettings = new short[(int)(WPS21DataModel.MBR_USART_NUM + 1)];
                    IList<DataUnion> dataList = commRespose.data;
                    for (int i = 0; i < dataList.Count; i++)
                    {
                        DataUnion dataUnion = dataList[i];
                        usartSettings[i] = dataUnion.SHORT16_0;
                    }
                    this.textBoxUsartAddress.Text = usartSettings[0].ToString();
                    this.comboBoxUsartBaudrate.SelectedValue = (int)usartSettings[1];
                    this.comboBoxUsartProtocol.SelectedValue = (int)usartSettings[2];
                    this.comboBoxUsartParity.SelectedValue = (int)usartSettings[3];
                    this.comboBoxUsartDataBits.SelectedValue = (int)usartSettings[4];
                    this.comboBoxUsartStopBits.SelectedValue = (int)usartSettings[5];
                    this.textBoxUsartResponseDelay.Text = usartSettings[6].ToString();
                    this.textBoxUsartActiveOutputInterval.Text = usartSettings[7].ToString();
                }
                break;
            case ENUM_COMMAND_WPS21.SET_USART:
                if (commRespose.errorCode != 0)
                {
                    this.SetCurrentStatusAndShowMessage(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_SET_USART_FAIL") + "\t" + commRespose.errorText);
                }
                else
                {
                    this.SetCurrentStatusAndShowMessage(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_SET_USART_OK") + "\t" + commRespose.errorText);
                }
                this.GetUsart();
                break;
            case ENUM_COMMAND_WPS21.GET_USERTAG:
                if (commRespose.errorCode != 0)
                {
                    this.SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_GET_USERTAG_FAIL") + "\t" + commRespose.errorText);
                }
                else
                {
                    this.SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_GET_USERTAG_OK") + "\t" + commRespose.errorText);
                    // Four registers hold eight tag characters, two per register, high byte first.
                    // For example, register 16706 (0x4142) yields 'A' and then 'B'. Each byte
                    // becomes one char, which matches how SetSN packs the tag.
                    ushort[] tagWords = new ushort[(int)(WPS21DataModel.MBR_USERTAG_NUM + 1)];
                    IList<DataUnion> dataList = commRespose.data;
                    for (int i = 0; i < dataList.Count; i++)
                    {
                        DataUnion dataUnion5 = dataList[i];
                        tagWords[i] = (ushort)dataUnion5.SHORT16_0;
                    }
                    char[] tagChars = new char[]
                    {
                        (char)(tagWords[0] / 256),
                        (char)(tagWords[0] % 256),
                        (char)(tagWords[1] / 256),
                        (char)(tagWords[1] % 256),
                        (char)(tagWords[2] / 256),
                        (char)(tagWords[2] % 256),
                        (char)(tagWords[3] / 256),
                        (char)(tagWords[3] % 256)
                    };
                    StringBuilder stringBuilder = new StringBuilder();
                    stringBuilder.Append(tagChars);
                    this.textBoxSN.Text = stringBuilder.ToString();
                }
                break;
            case ENUM_COMMAND_WPS21.SET_USERTAG:
                if (commRespose.errorCode != 0)
                {
                    this.SetCurrentStatusAndShowMessage(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_SET_USERTAG_FAIL") + "\t" + commRespose.errorText);
                }
                else
                {
                    this.SetCurrentStatusAndShowMessage(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_SET_USERTAG_OK") + "\t" + commRespose.errorText);
                }
                this.GetSN();
                break;
            // After an unlock attempt, successful or not, every parameter is re-read through
            // RefreshDeviceParams.
            case ENUM_COMMAND_WPS21.SET_DEBUGENABLE_PASSWORD:
                if (commRespose.errorCode != 0)
                {
                    this.SetCurrentStatus("设置解锁失败" + "\t" + commRespose.errorText);
                }
                else
                {
                    this.SetCurrentStatus("设置解锁成功" + "\t" + commRespose.errorText);
                }
                this.RefreshDeviceParams();
                break;
            }
        }

        /// <summary>
        /// Builds the read-only connection summary. Each lookup scans the matching Constant list
        /// for the entry whose value equals the stored setting and keeps that entry's name. If
        /// nothing matches, the loop ends on the last entry, and that entry's name is used.
        /// </summary>
        private void setCommParams()
        {
            // The address is cast to byte, so only its low 8 bits appear in the summary.
            byte address = (byte)this.deviceCommParams.modbusAddress;
            string commPort = this.deviceCommParams.commPort;

            DataItem dataItem = null;
            for (int i = 0; i < Constant.commBaudrate.Count; i++)
            {
                dataItem = (DataItem)Constant.commBaudrate[i];
                if (dataItem.value == this.deviceCommParams.commBaudrate)
                {
                    break;
                }
            }
            string baudrateName = dataItem.name;
            for (int i = 0; i < Constant.commProtocol.Count; i++)
            {
                dataItem = (DataItem)Constant.commProtocol[i];
                if (dataItem.value == this.deviceCommParams.commProtocol)
                {
                    break;
                }
            }
            string protocolName = dataItem.name;
            for (int i = 0; i < Constant.commDatabits.Count; i++)
            {
                dataItem = (DataItem)Constant.commDatabits[i];
                if (dataItem.value == this.deviceCommParams.commDatabits)
                {
                    break;
                }
            }
            string databitsName = dataItem.name;
            for (int i = 0; i < Constant.commParity.Count; i++)
            {
                dataItem = (DataItem)Constant.commParity[i];
                if (dataItem.value == (int)this.deviceCommParams.commParity)
                {
                    break;
                }
            }
            string parityName = dataItem.name;
            for (int i = 0; i < Constant.commStopbits.Count; i++)
            {
                dataItem = (DataItem)Constant.commStopbits[i];
                if (dataItem.value == (int)this.deviceCommParams.commStopbits)
                {
                    break;
                }
            }
            string stopbitsName = dataItem.name;
            // The INFO_DEVICE_COMM_INFO template receives, in order: address, protocol, port, baud
            // rate, data bits, parity, stop bits. Its placeholders must follow that order.
            this.textBoxCommParams.Text = string.Format(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_DEVICE_COMM_INFO"), new object[]
            {
                address,
                protocolName,
                commPort,
                baudrateName,
                databitsName,
                parityName,
                stopbitsName
            });
        }

        /// <summary>
        /// Button handlers of this shape check IsRunning first. With no session they show
        /// INFO_COMM_NOT_STARTED instead of queuing a request.
        /// </summary>
        private void buttonGetDeviceInfo_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
                this.GetDeviceInfo();
        }

        /// <summary>
        /// Each Get helper only queues a request with a command code and no data. The answer comes
        /// back later through Message.
        /// </summary>
        private void GetDeviceInfo()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_WPS21.GET_DEVICE_NAMEVERSION;
            this.commService.AddUserRequest(commRequest);
        }

        private void buttonGetModInfo_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
                this.GetModInfo();
        }

        private void GetModInfo()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_WPS21.GET_MODINFO;
            this.commService.AddUserRequest(commRequest);
        }

        private void buttonGetUsart_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
                this.GetUsart();
        }

        private void GetUsart()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_WPS21.GET_USART;
            this.commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Collects eight registers in the order the GET_USART case decodes them and queues one
        /// write. A parse or range failure returns before anything is queued, so the device never
        /// receives a partial set.
        /// </summary>
        private void buttonSetUsart_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                CommRequest commRequest = new CommRequest();
                commRequest.command = (int)ENUM_COMMAND_WPS21.SET_USART;
                IList<DataUnion> data = commRequest.data;

                ushort registerValue;
                DataUnion item;
                try
                {
                    // The address must parse as 0 to 65535 after trimming; otherwise a fixed
                    // message is shown.
                    registerValue = ushort.Parse(this.textBoxUsartAddress.Text.Trim());
                }
                catch (Exception)
                {
                    MessageBox.Show("输入错误!");
                    return;
                }
                item = default(DataUnion);
                item.USHORT16_0 = registerValue;
                data.Add(item);

                if (this.comboBoxUsartBaudrate.SelectedValue == null || this.comboBoxUsartProtocol.SelectedValue == null || this.comboBoxUsartParity.SelectedValue == null || this.comboBoxUsartDataBits.SelectedValue == null || this.comboBoxUsartStopBits.SelectedValue == null)
                {
                    MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                    return;
                }
                // Combo values are stored as int and narrowed to ushort register values.
                registerValue = (ushort)(int)this.comboBoxUsartBaudrate.SelectedValue;
                item = default(DataUnion);
                item.USHORT16_0 = registerValue;
                data.Add(item);

                registerValue = (ushort)(int)this.comboBoxUsartProtocol.SelectedValue;
                item = default(DataUnion);
                item.USHORT16_0 = registerValue;
                data.Add(item);


                registerValue = (ushort)(int)this.comboBoxUsartParity.SelectedValue;
                item = default(DataUnion);
                item.USHORT16_0 = registerValue;
                data.Add(item);

                registerValue = (ushort)(int)this.comboBoxUsartDataBits.SelectedValue;
                item = default(DataUnion);
                item.USHORT16_0 = registerValue;
                data.Add(item);

                registerValue = (ushort)(int)this.comboBoxUsartStopBits.SelectedValue;
                item = default(DataUnion);
                item.USHORT16_0 = registerValue;
                data.Add(item);

                // Response delay and active output interval each accept 0 to 250. Above 250 the
                // matching VALIDATE text is shown; non-numeric or negative input gives
                // INFO_INPUT_ERROR.
                try
                {
                    registerValue = ushort.Parse(this.textBoxUsartResponseDelay.Text.Trim());
                    if (registerValue > 250)
                    {
                        MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("VALIDATE_RESPONSEDELAY"));
                        return;
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                    return;
                }
                item = default(DataUnion);
                item.USHORT16_0 = registerValue;
                data.Add(item);

                try
                {
                    registerValue = ushort.Parse(this.textBoxUsartActiveOutputInterval.Text.Trim());
                    if (registerValue > 250)
                    {
                        MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("VALIDATE_ACTIVEOUTPUTINTERVAL"));
                        return;
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                    return;
                }
                item = default(DataUnion);
                item.USHORT16_0 = registerValue;
                data.Add(item);

                this.commService.AddUserRequest(commRequest);
            }
        }

        private void buttonFillModInfo_Click(object sender, EventArgs e)
        {
            this.FillModInfo();
        }

        /// <summary>
        /// Prefills module info for a new unit: today's date and time, in the y-m-d and h:m forms
        /// that SetModInfo splits on, plus the next serial number. An empty serial starts from 1068
        /// and is then incremented to 1069. Text that doesn't parse as a ushort is replaced by 1068
        /// without incrementing.
        /// </summary>
        private void FillModInfo()
        {
            DateTime now = DateTime.Now;
            this.textBoxDeviceManuDate.Text = string.Format("{0}-{1}-{2}", now.Year, now.Month, now.Day);
            this.textBoxDeviceManuTime.Text = string.Format("{0}:{1}", now.Hour, now.Minute);
            string serialText = this.textBoxDeviceSerNo.Text.Trim();
            if (serialText.Equals(""))
            {
                this.textBoxDeviceSerNo.Text = serialText = "1068";
            }
            try
            {
                int serialNumber = (int)ushort.Parse(serialText);
                serialNumber++;
                this.textBoxDeviceSerNo.Text = serialNumber.ToString();
            }
            catch (Exception)
            {
                this.textBoxDeviceSerNo.Text = "1068";
            }
        }

        private void buttonSetModInfo_Click(object sender, EventArgs e)
        {
            this.SetModInfo();
        }

        /// <summary>
        /// Splits the date on '-' and the time on ':', then packs four registers: year, month·256 +
        /// day, hour·256 + minute, serial. For example, 14:05 becomes 14·256 + 5 = 3589. The boxes
        /// must hold exactly those forms, as written by FillModInfo or by a GET_MODINFO answer.
        /// </summary>
        private void SetModInfo()
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                CommRequest commRequest = new CommRequest();
                commRequest.command = (int)ENUM_COMMAND_WPS21.SET_MODINFO;
                IList<DataUnion> data = commRequest.data;
                string[] parts = this.textBoxDeviceManuDate.Text.Trim().Split(new char[] { '-' });
                ushort year = ushort.Parse(parts[0]);
                ushort month = ushort.Parse(parts[1]);
                ushort day = ushort.Parse(parts[2]);
                parts = this.textBoxDeviceManuTime.Text.Trim().Split(new char[] { ':' });
                ushort hour = ushort.Parse(parts[0]);
                ushort minute = ushort.Parse(parts[1]);
                ushort serialNumber = ushort.Parse(this.textBoxDeviceSerNo.Text.Trim());
                DataUnion item;
                item = default(DataUnion);
                item.USHORT16_0 = year;
                data.Add(item);
                item = default(DataUnion);
                item.USHORT16_0 = (ushort)((int)month * 256 + (int)day);
                data.Add(item);
                item = default(DataUnion);
                item.USHORT16_0 = (ushort)((int)hour * 256 + (int)minute);
                data.Add(item);
                item = default(DataUnion);
                item.USHORT16_0 = serialNumber;
                data.Add(item);
                this.commService.AddUserRequest(commRequest);
            }
        }

        /// <summary>
        /// Re-reads all six parameter groups, like buttonRefreshAllParams_Click.
        /// </summary>
        private void buttonGetChnlParams_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                this.RefreshDeviceParams();
            }
        }

        /// <summary>
        /// Asks the worker to stop and drops the reference at once, without waiting for the thread
        /// to end. Clearing commService makes IsRunning false. Clearing the parameters means the
        /// next Start asks for them again unless GlobalData supplies some.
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
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Blocks;
            this.commService = null;
        }

        /// <summary>
        /// Running means only that a service object exists; the worker thread's state isn't
        /// checked.
        /// </summary>
        public bool IsRunning()
        {
            if (this.commService != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Win32 GetFocus returns the handle of the window that has keyboard focus on the calling
        /// thread's message queue, or zero when no window does.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetFocus", CharSet = CharSet.Auto)]
        internal static extern IntPtr GetFocus();

        /// <summary>
        /// Maps that handle back to a Control. Returns null when nothing has focus or the handle
        /// doesn't belong to a WinForms control.
        /// </summary>
        private System.Windows.Forms.Control GetFocusedControl()
        {
            System.Windows.Forms.Control focusedControl = null;
            System.IntPtr focus = UCWPS21.GetFocus();
            if (focus != System.IntPtr.Zero)
            {
                focusedControl = System.Windows.Forms.Control.FromHandle(focus);
            }
            return focusedControl;
        }

        /// <summary>
        /// Queued through AddCommonRequest, as GetMSV is, while the other reads and writes use
        /// AddUserRequest.
        /// </summary>
        private void GetFactoryRawAD()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_WPS21.GET_FACTORYRAWAD;
            this.commService.AddCommonRequest(commRequest);
        }

        private void buttonGetMSV_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
                this.GetMSV();
        }

        /// <summary>
        /// Measurement read, also queued through AddCommonRequest.
        /// </summary>
        private void GetMSV()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_WPS21.GET_MEASVALUE;
            this.commService.AddCommonRequest(commRequest);
        }

        private void buttonRefreshAllParams_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
                this.RefreshDeviceParams();
        }

        private void buttonUnlock_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
                this.SetDebugEnablePassword();
        }

        /// <summary>
        /// Sends the two password words from WPS21DataModel, in that order, as a single request.
        /// </summary>
        private void SetDebugEnablePassword()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_WPS21.SET_DEBUGENABLE_PASSWORD;
            IList<DataUnion> data = commRequest.data;
            DataUnion item;
            item = default(DataUnion);
            item.USHORT16_0 = WPS21DataModel.DEBUGENABLE_PASSWORD1;
            data.Add(item);
            item = default(DataUnion);
            item.USHORT16_0 = WPS21DataModel.DEBUGENABLE_PASSWORD2;
            data.Add(item);
            this.commService.AddUserRequest(commRequest);
        }

        private void buttonGetSensorType_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
                this.GetSensorType();
        }

        private void GetSensorType()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_WPS21.GET_SENSORTYPE;
            this.commService.AddUserRequest(commRequest);
        }

        private void buttonSetSensorType_Click(object sender, EventArgs e)
        {
            SetSensorType();
        }

        /// <summary>
        /// Each single-setting write sends the selected option's Value as one register.
        /// </summary>
        private void SetSensorType()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                CommRequest commRequest = new CommRequest();
                commRequest.command = (int)ENUM_COMMAND_WPS21.SET_SENSORTYPE;
                IList<DataUnion> data = commRequest.data;
                DataUnion item;
                if (comboBoxSensorType.SelectedValue == null)
                {
                    MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                    return;
                }
                item = default(DataUnion);
                item.USHORT16_0 = (ushort)(int)(comboBoxSensorType.SelectedValue);
                data.Add(item);

                commService.AddUserRequest(commRequest);
            }
        }

        private void buttonGetOutputType_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
                this.GetOutputType();
        }

        private void GetOutputType()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_WPS21.GET_OUTPUTTYPE;
            this.commService.AddUserRequest(commRequest);
        }

        private void buttonSetOutputType_Click(object sender, EventArgs e)
        {
            SetOutputType();
        }

        private void SetOutputType()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                CommRequest commRequest = new CommRequest();
                commRequest.command = (int)ENUM_COMMAND_WPS21.SET_OUTPUTTYPE;
                IList<DataUnion> data = commRequest.data;
                DataUnion item;
                if (comboBoxOutputType.SelectedValue == null)
                {
                    MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                    return;
                }
                item = default(DataUnion);
                item.USHORT16_0 = (ushort)(int)comboBoxOutputType.SelectedValue;
                data.Add(item);

                commService.AddUserRequest(commRequest);
            }
        }

        private void buttonGetECUpperRange_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
                this.GetECUpperRange();
        }

        private void GetECUpperRange()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_WPS21.GET_ECUPPERRANGE;
            this.commService.AddUserRequest(commRequest);
        }

        private void buttonGetMSUpperRange_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
                this.GetMSUpperRange();
        }

        private void GetMSUpperRange()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_WPS21.GET_MSUPPERRANGE;
            this.commService.AddUserRequest(commRequest);
        }

        private void buttonSetMSUpperRange_Click(object sender, EventArgs e)
        {
            this.SetMSUpperRange();
        }

        private void SetMSUpperRange()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                CommRequest commRequest = new CommRequest();
                commRequest.command = (int)ENUM_COMMAND_WPS21.SET_MSUPPERRANGE;
                IList<DataUnion> data = commRequest.data;
                DataUnion item;
                if (comboBoxMSUpperRange.SelectedValue == null)
                {
                    MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                    return;
                }
                item = default(DataUnion);
                item.USHORT16_0 = (ushort)(int)comboBoxMSUpperRange.SelectedValue;
                data.Add(item);

                commService.AddUserRequest(commRequest);
            }
        }

        private void buttonSetECUpperRange_Click(object sender, EventArgs e)
        {
            this.SetECUpperRange();
        }

        private void SetECUpperRange()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                CommRequest commRequest = new CommRequest();
                commRequest.command = (int)ENUM_COMMAND_WPS21.SET_ECUPPERRANGE;
                IList<DataUnion> data = commRequest.data;
                DataUnion item;
                if (comboBoxECUpperRange.SelectedValue == null)
                {
                    MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                    return;
                }
                item = default(DataUnion);
                item.USHORT16_0 = (ushort)(int)comboBoxECUpperRange.SelectedValue;
                data.Add(item);
                commService.AddUserRequest(commRequest);
            }
        }

        /// <summary>
        /// Queues five writes in this order. Each checks IsRunning on its own, and each response is
        /// reported separately, so up to five result message boxes follow.
        /// </summary>
        private void buttonSetAll1_Click(object sender, EventArgs e)
        {
            this.SetSensorType();
            this.SetOutputType();
            this.SetECUpperRange();
            this.SetMSUpperRange();
            this.SetTempSensorSel();
        }

        private void UCWPS21_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void buttonGetCalibAir_Click(object sender, EventArgs e)
        {
            this.GetCalibAir();
        }

        private void GetCalibAir()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_WPS21.GET_ENGCALIBAIR;
            this.commService.AddUserRequest(commRequest);
        }

        private void buttonSetCalibAir_Click(object sender, EventArgs e)
        {
            this.SetCalibAir();
        }

        /// <summary>
        /// Sends the fixed value 65535 with the same command code that SetAir uses for a typed
        /// value, so only the payload differs.
        /// </summary>
        private void SetCalibAir()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                CommRequest commRequest = new CommRequest();
                commRequest.command = (int)ENUM_COMMAND_WPS21.SET_ENGCALIBAIR;
                IList<DataUnion> data = commRequest.data;
                DataUnion item;
                item = default(DataUnion);
                item.USHORT16_0 = 65535;
                data.Add(item);
                commService.AddUserRequest(commRequest);
            }
        }

        private void buttonSetAir_Click(object sender, EventArgs e)
        {
            this.SetAir();
        }

        /// <summary>
        /// Writes the air value typed in textBoxCalibAir. The value must parse as 0 to 65535;
        /// otherwise a fixed message is shown and nothing is queued.
        /// </summary>
        private void SetAir()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                ushort airValue;
                try
                {
                    airValue = ushort.Parse(this.textBoxCalibAir.Text.Trim());
                }
                catch (Exception)
                {
                    MessageBox.Show("标定值输入错误");
                    return;
                }

                CommRequest commRequest = new CommRequest();
                commRequest.command = (int)ENUM_COMMAND_WPS21.SET_ENGCALIBAIR;
                IList<DataUnion> data = commRequest.data;
                DataUnion item;
                item = default(DataUnion);
                item.USHORT16_0 = airValue;
                data.Add(item);
                this.commService.AddUserRequest(commRequest);
            }
        }

        private void buttonSetWater_Click(object sender, EventArgs e)
        {
            this.SetWater();
        }

        /// <summary>
        /// Water counterpart of SetAir. It uses the same command code as SetCalibWater and sends
        /// the typed water value instead of a fixed one.
        /// </summary>
        private void SetWater()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                ushort waterValue;
                try
                {
                    waterValue = ushort.Parse(this.textBoxCalibWater.Text.Trim());
                }
                catch (Exception)
                {
                    MessageBox.Show("标定值输入错误");
                    return;
                }

                CommRequest commRequest = new CommRequest();
                commRequest.command = (int)ENUM_COMMAND_WPS21.SET_ENGCALIBWATER;
                IList<DataUnion> data = commRequest.data;
                DataUnion item;
                item = default(DataUnion);
                item.USHORT16_0 = waterValue;
                data.Add(item);
                this.commService.AddUserRequest(commRequest);
            }
        }

        private void buttonGetCalibWater_Click(object sender, EventArgs e)
        {
            this.GetCalibWater();
        }

        private void GetCalibWater()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_WPS21.GET_ENGCALIBWATER;
            this.commService.AddUserRequest(commRequest);
        }

        private void buttonSetCalibWater_Click(object sender, EventArgs e)
        {
            this.SetCalibWater();
        }

        /// <summary>
        /// Water counterpart of SetCalibAir, with the same fixed 65535 payload.
        /// </summary>
        private void SetCalibWater()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                CommRequest commRequest = new CommRequest();
                commRequest.command = (int)ENUM_COMMAND_WPS21.SET_ENGCALIBWATER;
                IList<DataUnion> data = commRequest.data;
                DataUnion item;
                item = default(DataUnion);
                item.USHORT16_0 = 65535;
                data.Add(item);
                commService.AddUserRequest(commRequest);
            }
        }

        private void buttonGetUserConfig_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
                this.GetUserConfig();
        }

        private void GetUserConfig()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_WPS21.GET_USERCONFIG;
            this.commService.AddUserRequest(commRequest);
        }

        private void buttonSetUserConfig_Click(object sender, EventArgs e)
        {
            this.SetSoilType();
        }

        /// <summary>
        /// Writes the four user-configuration registers: temperature unit, temperature offset,
        /// water-potential offset and measurement method, in the order the GET_USERCONFIG case
        /// decodes them. Both offsets are validated before anything is queued.
        /// </summary>
        private void SetSoilType()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                float tempOffset;
                try
                {
                    // The temperature offset must lie in -10 to 10 and is scaled to hundredths,
                    // e.g. 1.5 becomes 150.
                    tempOffset = float.Parse(this.textBoxTOffset.Text.Trim());
                    if (tempOffset < -10f || tempOffset > 10f)
                    {
                        MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.ResourcesWPS21.ResourceManager.GetString("VALIDATE_ECTCOMP_RANGE"));
                        return;
                    }
                    tempOffset *= 100f;
                }
                catch (Exception)
                {
                    MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.ResourcesWPS21.ResourceManager.GetString("VALIDATE_ECTCOMP_ERROR"));
                    return;
                }

                float wpOffset;
                try
                {
                    // The water-potential offset must lie in -1000 to 1000 and is scaled to
                    // tenths, e.g. 25 becomes 250.
                    wpOffset = float.Parse(this.textBoxWpOffset.Text.Trim());
                    if (wpOffset < -1000f || wpOffset > 1000f)
                    {
                        MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.ResourcesWPS21.ResourceManager.GetString("VALIDATE_ECTCOMP_RANGE"));
                        return;
                    }
                    wpOffset *= 10f;
                }
                catch (Exception)
                {
                    MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.ResourcesWPS21.ResourceManager.GetString("VALIDATE_ECTCOMP_ERROR"));
                    return;
                }

                CommRequest commRequest = new CommRequest();
                commRequest.command = (int)ENUM_COMMAND_WPS21.SET_USERCONFIG;
                IList<DataUnion> data = commRequest.data;
                DataUnion item;
                if (this.comboBoxTempUnit.SelectedValue == null || this.comboBoxMeasMethod.SelectedValue == null)
                {
                    MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                    return;
                }
                item = default(DataUnion);
                item.USHORT16_0 = (ushort)(int)this.comboBoxTempUnit.SelectedValue;
                data.Add(item);
                item = default(DataUnion);
                // The scaled float is rounded and cast through short, so a negative offset is
                // sent in two's complement.
                item.USHORT16_0 = (ushort)(short)Math.Round(tempOffset);
                data.Add(item);
                item = default(DataUnion);
                item.USHORT16_0 = (ushort)(short)Math.Round(wpOffset);
                data.Add(item);
                item = default(DataUnion);
                item.USHORT16_0 = (ushort)(int)this.comboBoxMeasMethod.SelectedValue;
                data.Add(item);
                this.commService.AddUserRequest(commRequest);
            }
        }

        /// <summary>
        /// Queues both halves of the VWC table. Their answers fill the breakpoints and the
        /// coefficients independently.
        /// </summary>
        private void buttonGetVwcUdfCalib_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                GetVwcUdfCalibDivEpsilon();
                GetVwcUdfCalibCoff();
            }
        }

        private void GetVwcUdfCalibDivEpsilon()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_WPS21.GET_VWCUDFCALIBDIVEPSILON;
            this.commService.AddUserRequest(commRequest);
        }

        private void GetVwcUdfCalibCoff()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_WPS21.GET_VWCUDFCALIBCOFF;
            this.commService.AddUserRequest(commRequest);
        }

        private void buttonSetVwcUdfCalib_Click(object sender, EventArgs e)
        {
            SetVwcUdfCalibDivEpsilon();
            if (!IsRunning()) return;
            SetVwcUdfCalibCoff();
        }

        /// <summary>
        /// Validates all five breakpoints before queuing. Each must lie in 0 to 300 and be strictly
        /// greater than the one before, so 5, 10, 10 fails on the third value. Values are sent in
        /// hundredths, e.g. 12.5 becomes 1250. Any failure, including a parse error, shows its
        /// message and queues nothing for this half.
        /// </summary>
        private void SetVwcUdfCalibDivEpsilon()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                try
                {
                    CommRequest commRequest = new CommRequest();
                    commRequest.command = (int)ENUM_COMMAND_WPS21.SET_VWCUDFCALIBDIVEPSILON;
                    IList<DataUnion> data = commRequest.data;
                    // Starts below the smallest allowed value, so the first breakpoint always
                    // passes the order check.
                    float lastEpsilon = -1f;
                    for (int i = 0; i < this.arrayVwcUdfCalibDivEpsilon.Length; i++)
                    {
                        float epsilon = float.Parse(this.arrayVwcUdfCalibDivEpsilon[i].Text.Trim());
                        if (epsilon < 0f)
                        {
                            throw new Exception(Com.DrasaRen.SensorOneSet.Properties.ResourcesWPS21.ResourceManager.GetString("VALIDATE_VWCUDFCALIBDIVEPSILON_GT_0Pt88"));
                        }
                        if (epsilon > 300f)
                        {
                            throw new Exception(Com.DrasaRen.SensorOneSet.Properties.ResourcesWPS21.ResourceManager.GetString("VALIDATE_VWCUDFCALIBDIVEPSILON_LT_81Pt88"));
                        }
                        if (epsilon > lastEpsilon)
                        {
                            lastEpsilon = epsilon;
                        }
                        else
                        {
                            throw new Exception(Com.DrasaRen.SensorOneSet.Properties.ResourcesWPS21.ResourceManager.GetString("VALIDATE_VWCUDFCALIBDIVEPSILON_DISORDER"));
                        }
                        ushort registerValue = (ushort)Math.Round(epsilon * 100.0);
                        DataUnion item;
                        item = default(DataUnion);
                        item.USHORT16_0 = registerValue;
                        data.Add(item);
                    }
                    this.commService.AddUserRequest(commRequest);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Splits each coefficient float into two registers, bytes 0–1 first and then bytes 2–3. It
        /// walks rows and then columns, so cell [r][c] lands at register 8r + 2c, matching the read
        /// decoding. One unparsable cell aborts the whole write, showing that cell's exception
        /// message.
        /// </summary>
        private void SetVwcUdfCalibCoff()
        {
            try
            {
                CommRequest commRequest = new CommRequest();
                commRequest.command = (int)ENUM_COMMAND_WPS21.SET_VWCUDFCALIBCOFF;
                IList<DataUnion> data = commRequest.data;
                for (int i = 0; i < 4; i++)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        float coff = float.Parse(this.arrayVwcUdfCalibCoff[i][j].Text.Trim());
                        DataUnion dataUnion;
                        dataUnion = default(DataUnion);
                        dataUnion.Float0 = coff;
                        byte byte0 = dataUnion.UBYTE8_0;
                        byte byte1 = dataUnion.UBYTE8_1;
                        byte byte2 = dataUnion.UBYTE8_2;
                        byte byte3 = dataUnion.UBYTE8_3;
                        DataUnion item;
                        item = default(DataUnion);
                        item.UBYTE8_0 = byte0;
                        item.UBYTE8_1 = byte1;
                        data.Add(item);
                        item = default(DataUnion);
                        item.UBYTE8_0 = byte2;
                        item.UBYTE8_1 = byte3;
                        data.Add(item);
                    }
                }
                this.commService.AddUserRequest(commRequest);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        private void comboBoxSoilType_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Reads both the air and the water calibration values.
        /// </summary>
        private void buttonGetVWCCalib_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                this.GetCalibAir();
                this.GetCalibWater();
            }
        }

        private void buttonGetVwcEcCompensate_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
                this.GetVwcEcCompensate();
        }

        private void buttonSetVwcEcCompensate_Click(object sender, EventArgs e)
        {
            SetVwcEcCompensate();
        }

        /// <summary>
        /// Sends the selected compensation option as one register; its answer triggers a read-back.
        /// </summary>
        private void SetVwcEcCompensate()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                CommRequest commRequest = new CommRequest();
                commRequest.command = (int)ENUM_COMMAND_WPS21.SET_VWCECCOMPENSATE;
                IList<DataUnion> data = commRequest.data;
                DataUnion item;
                if (comboBoxVwcEcCompensate.SelectedValue == null)
                {
                    MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                    return;
                }
                item = default(DataUnion);
                item.USHORT16_0 = (ushort)(int)comboBoxVwcEcCompensate.SelectedValue;
                data.Add(item);

                commService.AddUserRequest(commRequest);
            }
        }
        private void GetVwcEcCompensate()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_WPS21.GET_VWCECCOMPENSATE;
            this.commService.AddUserRequest(commRequest);
        }

        private void buttonGetTempSensorSel_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
                this.GetTempSensorSel();
        }

        private void GetTempSensorSel()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_WPS21.GET_TEMPSENSORSEL;
            this.commService.AddUserRequest(commRequest);
        }

        private void SetTempSensorSel()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                CommRequest commRequest = new CommRequest();
                commRequest.command = (int)ENUM_COMMAND_WPS21.SET_TEMPSENSORSEL;
                IList<DataUnion> data = commRequest.data;
                DataUnion item;
                if (comboBoxTempSensorSel.SelectedValue == null)
                {
                    MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                    return;
                }
                item = default(DataUnion);
                item.USHORT16_0 = (ushort)(int)comboBoxTempSensorSel.SelectedValue;
                data.Add(item);

                commService.AddUserRequest(commRequest);
            }
        }

        private void buttonSetTempSensorSel_Click(object sender, EventArgs e)
        {
            SetTempSensorSel();
        }
        private void CheckBoxLockEpUdfCalibTable_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void ButtonGetEpUdfCalib_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                GetEpUdfCalibDivRawAD();
                GetEpUdfCalibCoff();
            }
        }

        private void GetEpUdfCalibDivRawAD()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_WPS21.GET_EPUDFCALIBDIVRAWAD;
            this.commService.AddUserRequest(commRequest);
        }

        private void GetEpUdfCalibCoff()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_WPS21.GET_EPUDFCALIBCOFF;
            this.commService.AddUserRequest(commRequest);
        }

        private void ButtonSetEpUdfCalib_Click(object sender, EventArgs e)
        {
            SetEpUdfCalibDivRawAD();
            if (!IsRunning()) return;
            SetEpUdfCalibCoff();
        }

        /// <summary>
        /// Raw-AD breakpoints must lie in 0 to 4095 and rise strictly, as with the VWC breakpoints.
        /// Each is parsed as a float and truncated to one register, so 100.7 is sent as 100.
        /// </summary>
        private void SetEpUdfCalibDivRawAD()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                try
                {
                    CommRequest commRequest = new CommRequest();
                    commRequest.command = (int)ENUM_COMMAND_WPS21.SET_EPUDFCALIBDIVRAWAD;
                    IList<DataUnion> data = commRequest.data;
                    float lastRawAd = -1f;
                    for (int i = 0; i < this.arrayEpUdfCalibDivRawAD.Length; i++)
                    {
                        float rawAd = float.Parse(this.arrayEpUdfCalibDivRawAD[i].Text.Trim());
                        if (rawAd < 0f)
                        {
                            throw new Exception("RawAD数值应大于0");
                        }
                        if (rawAd > 4095f)
                        {
                            throw new Exception("RawAD数值应小于4096");
                        }
                        if (rawAd > lastRawAd)
                        {
                            lastRawAd = rawAd;
                        }
                        else
                        {
                            throw new Exception("RawAD顺序不正确");
                        }
                        ushort registerValue = (ushort)rawAd;
                        DataUnion item;
                        item = default(DataUnion);
                        item.USHORT16_0 = registerValue;
                        data.Add(item);
                    }
                    this.commService.AddUserRequest(commRequest);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Same float-to-register-pair encoding as SetVwcUdfCalibCoff, applied to the Ep grid.
        /// </summary>
        private void SetEpUdfCalibCoff()
        {
            try
            {
                CommRequest commRequest = new CommRequest();
                commRequest.command = (int)ENUM_COMMAND_WPS21.SET_EPUDFCALIBCOFF;
                IList<DataUnion> data = commRequest.data;
                for (int i = 0; i < 4; i++)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        float coff = float.Parse(this.arrayEpUdfCalibCoff[i][j].Text.Trim());
                        DataUnion dataUnion;
                        dataUnion = default(DataUnion);
                        dataUnion.Float0 = coff;
                        byte byte0 = dataUnion.UBYTE8_0;
                        byte byte1 = dataUnion.UBYTE8_1;
                        byte byte2 = dataUnion.UBYTE8_2;
                        byte byte3 = dataUnion.UBYTE8_3;
                        DataUnion item;
                        item = default(DataUnion);
                        item.UBYTE8_0 = byte0;
                        item.UBYTE8_1 = byte1;
                        data.Add(item);
                        item = default(DataUnion);
                        item.UBYTE8_0 = byte2;
                        item.UBYTE8_1 = byte3;
                        data.Add(item);
                    }
                }
                this.commService.AddUserRequest(commRequest);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void ButtonGetSN_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
                GetSN();
        }

        private void GetSN()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_WPS21.GET_USERTAG;
            this.commService.AddUserRequest(commRequest);
        }

        private void ButtonSetSN_Click(object sender, EventArgs e)
        {
            SetSN();
        }

        /// <summary>
        /// The tag must be exactly eight characters. Each pair of characters is packed high byte
        /// first, e.g. 'A','B' becomes 65·256 + 66 = 16706. Casting a char to byte keeps only its
        /// low 8 bits, so only single-byte characters round-trip.
        /// </summary>
        private void SetSN()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                short[] tagWords = new short[4];
                string tag = this.textBoxSN.Text;
                if (tag.Length != 8)
                {
                    MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("VALIDATE_USERTAG_FAIL"));
                }
                else
                {
                    char[] tagChars = tag.ToCharArray();
                    tagWords[0] = (short)((byte)tagChars[0] * 256 + (byte)tagChars[1]);
                    tagWords[1] = (short)((byte)tagChars[2] * 256 + (byte)tagChars[3]);
                    tagWords[2] = (short)((byte)tagChars[4] * 256 + (byte)tagChars[5]);
                    tagWords[3] = (short)((byte)tagChars[6] * 256 + (byte)tagChars[7]);

                    CommRequest commRequest = new CommRequest();
                    commRequest.command = (int)ENUM_COMMAND_WPS21.SET_USERTAG;
                    IList<DataUnion> data = commRequest.data;
                    DataUnion item;
                    for (int i = 0; i < 4; i++)
                    {
                        item = default(DataUnion);
                        item.USHORT16_0 = (ushort)tagWords[i];
                        data.Add(item);
                    }

                    this.commService.AddUserRequest(commRequest);
                }
            }
        }

        private void ButtonGetEpUdfCalibMethod_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
                this.GetEpUdfCalibMethod();
        }

        private void GetEpUdfCalibMethod()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_WPS21.GET_EPUDFCALIBMETHOD;// read
            this.commService.AddUserRequest(commRequest);
        }

        private void ButtonSetEpUdfCalibMethod_Click(object sender, EventArgs e)
        {
            SetEpUdfCalibMethod();
        }

        /// <summary>
        /// Sends the selected calibration method as one register; the answer triggers a read-back
        /// of the method.
        /// </summary>
        private void SetEpUdfCalibMethod()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                CommRequest commRequest = new CommRequest();
                commRequest.command = (int)ENUM_COMMAND_WPS21.SET_EPUDFCALIBMETHOD;

                IList<DataUnion> data = commRequest.data;
                DataUnion item;
                if (comboBoxEpsilonCalibMethod.SelectedValue == null)
                {
                    MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                    return;
                }
                item = default(DataUnion);
                item.USHORT16_0 = (ushort)(int)comboBoxEpsilonCalibMethod.SelectedValue;
                data.Add(item);
                commService.AddUserRequest(commRequest);
            }
        }

        /// <summary>
        /// Disposes the designer components only on an explicit dispose, then lets the base class
        /// release the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It creates every control, nests them in their group boxes, applies
        /// localized text and positions from the resource file through ApplyResources, and wires
        /// the Click handlers and Load. Layout is suspended during setup and resumed at the end, so
        /// it is computed once.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCWPS21));
            this.buttonStartComm = new System.Windows.Forms.Button();
            this.buttonStopComm = new System.Windows.Forms.Button();
            this.textBoxCommParams = new System.Windows.Forms.TextBox();
            this.textBoxCurrentStatus = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonGetSN = new System.Windows.Forms.Button();
            this.buttonSetSN = new System.Windows.Forms.Button();
            this.textBoxSN = new System.Windows.Forms.TextBox();
            this.buttonGetDeviceInfo = new System.Windows.Forms.Button();
            this.textBoxDeviceInfo = new System.Windows.Forms.TextBox();
            this.buttonGetModInfo = new System.Windows.Forms.Button();
            this.textBoxDeviceManuDate = new System.Windows.Forms.TextBox();
            this.textBoxDeviceManuTime = new System.Windows.Forms.TextBox();
            this.textBoxDeviceSerNo = new System.Windows.Forms.TextBox();
            this.buttonSetModInfo = new System.Windows.Forms.Button();
            this.buttonFillModInfo = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label71 = new System.Windows.Forms.Label();
            this.label70 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxUsartAddress = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxUsartProtocol = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBoxUsartBaudrate = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBoxUsartDataBits = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBoxUsartParity = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.comboBoxUsartStopBits = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textBoxUsartResponseDelay = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.textBoxUsartActiveOutputInterval = new System.Windows.Forms.TextBox();
            this.buttonSetUsart = new System.Windows.Forms.Button();
            this.buttonGetUsart = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.buttonRefreshAllParams = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.labelTempUnit = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.textBoxMsvWp = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.textBoxMsvWpRawAd = new System.Windows.Forms.TextBox();
            this.textBoxMsvTemp = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label110 = new System.Windows.Forms.Label();
            this.label111 = new System.Windows.Forms.Label();
            this.textBoxTOffset = new System.Windows.Forms.TextBox();
            this.label46 = new System.Windows.Forms.Label();
            this.comboBoxMeasMethod = new System.Windows.Forms.ComboBox();
            this.label37 = new System.Windows.Forms.Label();
            this.comboBoxTempUnit = new System.Windows.Forms.ComboBox();
            this.buttonSetUserConfig = new System.Windows.Forms.Button();
            this.buttonGetUserConfig = new System.Windows.Forms.Button();
            this.label41 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.textBoxWpOffset = new System.Windows.Forms.TextBox();
            this.groupBoxFactoryConfig = new System.Windows.Forms.GroupBox();
            this.buttonGetEpUdfCalibMethod = new System.Windows.Forms.Button();
            this.buttonSetEpUdfCalibMethod = new System.Windows.Forms.Button();
            this.comboBoxEpsilonCalibMethod = new System.Windows.Forms.ComboBox();
            this.textBoxFactoryCalibedAD = new System.Windows.Forms.TextBox();
            this.label109 = new System.Windows.Forms.Label();
            this.label80 = new System.Windows.Forms.Label();
            this.label79 = new System.Windows.Forms.Label();
            this.checkBoxLockEpUdfCalibTable = new System.Windows.Forms.CheckBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.buttonSetWater = new System.Windows.Forms.Button();
            this.label17 = new System.Windows.Forms.Label();
            this.buttonSetAir = new System.Windows.Forms.Button();
            this.label18 = new System.Windows.Forms.Label();
            this.label69 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.label68 = new System.Windows.Forms.Label();
            this.label73 = new System.Windows.Forms.Label();
            this.label66 = new System.Windows.Forms.Label();
            this.label78 = new System.Windows.Forms.Label();
            this.buttonGetVWCCalib = new System.Windows.Forms.Button();
            this.textBoxEpUdfCalibCoff33 = new System.Windows.Forms.TextBox();
            this.label67 = new System.Windows.Forms.Label();
            this.textBoxEpUdfCalibCoff32 = new System.Windows.Forms.TextBox();
            this.label65 = new System.Windows.Forms.Label();
            this.textBoxEpUdfCalibCoff31 = new System.Windows.Forms.TextBox();
            this.buttonSetCalibWater = new System.Windows.Forms.Button();
            this.textBoxEpUdfCalibCoff30 = new System.Windows.Forms.TextBox();
            this.textBoxEpUdfCalibCoff23 = new System.Windows.Forms.TextBox();
            this.textBoxCalibWater = new System.Windows.Forms.TextBox();
            this.textBoxEpUdfCalibCoff22 = new System.Windows.Forms.TextBox();
            this.buttonSetCalibAir = new System.Windows.Forms.Button();
            this.textBoxEpUdfCalibCoff21 = new System.Windows.Forms.TextBox();
            this.textBoxCalibAir = new System.Windows.Forms.TextBox();
            this.textBoxEpUdfCalibCoff20 = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.textBoxEpUdfCalibCoff13 = new System.Windows.Forms.TextBox();
            this.textBoxFactoryRawAD = new System.Windows.Forms.TextBox();
            this.textBoxEpUdfCalibCoff12 = new System.Windows.Forms.TextBox();
            this.comboBoxTempSensorSel = new System.Windows.Forms.ComboBox();
            this.textBoxEpUdfCalibCoff11 = new System.Windows.Forms.TextBox();
            this.buttonSetTempSensorSel = new System.Windows.Forms.Button();
            this.textBoxEpUdfCalibCoff10 = new System.Windows.Forms.TextBox();
            this.buttonGetTempSensorSel = new System.Windows.Forms.Button();
            this.textBoxEpUdfCalibCoff03 = new System.Windows.Forms.TextBox();
            this.comboBoxVwcEcCompensate = new System.Windows.Forms.ComboBox();
            this.textBoxEpUdfCalibCoff02 = new System.Windows.Forms.TextBox();
            this.buttonSetVwcEcCompensate = new System.Windows.Forms.Button();
            this.textBoxEpUdfCalibCoff01 = new System.Windows.Forms.TextBox();
            this.buttonGetVwcEcCompensate = new System.Windows.Forms.Button();
            this.textBoxEpUdfCalibCoff00 = new System.Windows.Forms.TextBox();
            this.comboBoxMSUpperRange = new System.Windows.Forms.ComboBox();
            this.textBoxEpUdfCalibDivRawAD4 = new System.Windows.Forms.TextBox();
            this.buttonSetMSUpperRange = new System.Windows.Forms.Button();
            this.textBoxEpUdfCalibDivRawAD3 = new System.Windows.Forms.TextBox();
            this.buttonGetMSUpperRange = new System.Windows.Forms.Button();
            this.textBoxEpUdfCalibDivRawAD2 = new System.Windows.Forms.TextBox();
            this.buttonSetAll1 = new System.Windows.Forms.Button();
            this.textBoxEpUdfCalibDivRawAD1 = new System.Windows.Forms.TextBox();
            this.comboBoxECUpperRange = new System.Windows.Forms.ComboBox();
            this.textBoxEpUdfCalibDivRawAD0 = new System.Windows.Forms.TextBox();
            this.buttonSetECUpperRange = new System.Windows.Forms.Button();
            this.buttonSetEpUdfCalib = new System.Windows.Forms.Button();
            this.buttonGetECUpperRange = new System.Windows.Forms.Button();
            this.buttonGetEpUdfCalib = new System.Windows.Forms.Button();
            this.buttonUnlock = new System.Windows.Forms.Button();
            this.comboBoxOutputType = new System.Windows.Forms.ComboBox();
            this.buttonSetOutputType = new System.Windows.Forms.Button();
            this.buttonGetOutputType = new System.Windows.Forms.Button();
            this.comboBoxSensorType = new System.Windows.Forms.ComboBox();
            this.buttonSetSensorType = new System.Windows.Forms.Button();
            this.buttonGetSensorType = new System.Windows.Forms.Button();
            this.label57 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.groupBoxVWCUDF = new System.Windows.Forms.GroupBox();
            this.checkBoxLockVwcUdfCalibTable = new System.Windows.Forms.CheckBox();
            this.label94 = new System.Windows.Forms.Label();
            this.label93 = new System.Windows.Forms.Label();
            this.label92 = new System.Windows.Forms.Label();
            this.label91 = new System.Windows.Forms.Label();
            this.label90 = new System.Windows.Forms.Label();
            this.label89 = new System.Windows.Forms.Label();
            this.label63 = new System.Windows.Forms.Label();
            this.label61 = new System.Windows.Forms.Label();
            this.label60 = new System.Windows.Forms.Label();
            this.label58 = new System.Windows.Forms.Label();
            this.label56 = new System.Windows.Forms.Label();
            this.label55 = new System.Windows.Forms.Label();
            this.label54 = new System.Windows.Forms.Label();
            this.label53 = new System.Windows.Forms.Label();
            this.label52 = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.label50 = new System.Windows.Forms.Label();
            this.textBoxVwcUdfCalibCoff33 = new System.Windows.Forms.TextBox();
            this.textBoxVwcUdfCalibCoff32 = new System.Windows.Forms.TextBox();
            this.textBoxVwcUdfCalibCoff31 = new System.Windows.Forms.TextBox();
            this.textBoxVwcUdfCalibCoff30 = new System.Windows.Forms.TextBox();
            this.textBoxVwcUdfCalibCoff23 = new System.Windows.Forms.TextBox();
            this.textBoxVwcUdfCalibCoff22 = new System.Windows.Forms.TextBox();
            this.textBoxVwcUdfCalibCoff21 = new System.Windows.Forms.TextBox();
            this.textBoxVwcUdfCalibCoff20 = new System.Windows.Forms.TextBox();
            this.textBoxVwcUdfCalibCoff13 = new System.Windows.Forms.TextBox();
            this.textBoxVwcUdfCalibCoff12 = new System.Windows.Forms.TextBox();
            this.textBoxVwcUdfCalibCoff11 = new System.Windows.Forms.TextBox();
            this.textBoxVwcUdfCalibCoff10 = new System.Windows.Forms.TextBox();
            this.textBoxVwcUdfCalibCoff03 = new System.Windows.Forms.TextBox();
            this.textBoxVwcUdfCalibCoff02 = new System.Windows.Forms.TextBox();
            this.textBoxVwcUdfCalibCoff01 = new System.Windows.Forms.TextBox();
            this.textBoxVwcUdfCalibCoff00 = new System.Windows.Forms.TextBox();
            this.textBoxVwcUdfCalibDivEpsilon4 = new System.Windows.Forms.TextBox();
            this.textBoxVwcUdfCalibDivEpsilon3 = new System.Windows.Forms.TextBox();
            this.textBoxVwcUdfCalibDivEpsilon2 = new System.Windows.Forms.TextBox();
            this.textBoxVwcUdfCalibDivEpsilon1 = new System.Windows.Forms.TextBox();
            this.textBoxVwcUdfCalibDivEpsilon0 = new System.Windows.Forms.TextBox();
            this.buttonSetVwcUdfCalib = new System.Windows.Forms.Button();
            this.buttonGetVwcUdfCalib = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBoxFactoryConfig.SuspendLayout();
            this.groupBoxVWCUDF.SuspendLayout();
            this.SuspendLayout();
            resources.ApplyResources(this.buttonStartComm, "buttonStartComm");
            this.buttonStartComm.Name = "buttonStartComm";
            this.buttonStartComm.UseVisualStyleBackColor = true;
            this.buttonStartComm.Click += new System.EventHandler(this.buttonStartComm_Click);
            resources.ApplyResources(this.buttonStopComm, "buttonStopComm");
            this.buttonStopComm.Name = "buttonStopComm";
            this.buttonStopComm.UseVisualStyleBackColor = true;
            this.buttonStopComm.Click += new System.EventHandler(this.buttonStopComm_Click);
            resources.ApplyResources(this.textBoxCommParams, "textBoxCommParams");
            this.textBoxCommParams.Name = "textBoxCommParams";
            this.textBoxCommParams.ReadOnly = true;
            resources.ApplyResources(this.textBoxCurrentStatus, "textBoxCurrentStatus");
            this.textBoxCurrentStatus.Name = "textBoxCurrentStatus";
            this.textBoxCurrentStatus.ReadOnly = true;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.groupBox1.Controls.Add(this.buttonGetSN);
            this.groupBox1.Controls.Add(this.buttonSetSN);
            this.groupBox1.Controls.Add(this.textBoxSN);
            this.groupBox1.Controls.Add(this.buttonGetDeviceInfo);
            this.groupBox1.Controls.Add(this.textBoxDeviceInfo);
            this.groupBox1.Controls.Add(this.buttonGetModInfo);
            this.groupBox1.Controls.Add(this.textBoxDeviceManuDate);
            this.groupBox1.Controls.Add(this.textBoxDeviceManuTime);
            this.groupBox1.Controls.Add(this.textBoxDeviceSerNo);
            this.groupBox1.Controls.Add(this.buttonSetModInfo);
            this.groupBox1.Controls.Add(this.buttonFillModInfo);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            resources.ApplyResources(this.buttonGetSN, "buttonGetSN");
            this.buttonGetSN.Name = "buttonGetSN";
            this.buttonGetSN.UseVisualStyleBackColor = true;
            this.buttonGetSN.Click += new System.EventHandler(this.ButtonGetSN_Click);
            resources.ApplyResources(this.buttonSetSN, "buttonSetSN");
            this.buttonSetSN.Name = "buttonSetSN";
            this.buttonSetSN.UseVisualStyleBackColor = true;
            this.buttonSetSN.Click += new System.EventHandler(this.ButtonSetSN_Click);
            resources.ApplyResources(this.textBoxSN, "textBoxSN");
            this.textBoxSN.Name = "textBoxSN";
            resources.ApplyResources(this.buttonGetDeviceInfo, "buttonGetDeviceInfo");
            this.buttonGetDeviceInfo.Name = "buttonGetDeviceInfo";
            this.buttonGetDeviceInfo.UseVisualStyleBackColor = true;
            this.buttonGetDeviceInfo.Click += new System.EventHandler(this.buttonGetDeviceInfo_Click);
            resources.ApplyResources(this.textBoxDeviceInfo, "textBoxDeviceInfo");
            this.textBoxDeviceInfo.Name = "textBoxDeviceInfo";
            this.textBoxDeviceInfo.ReadOnly = true;
            resources.ApplyResources(this.buttonGetModInfo, "buttonGetModInfo");
            this.buttonGetModInfo.Name = "buttonGetModInfo";
            this.buttonGetModInfo.UseVisualStyleBackColor = true;
            this.buttonGetModInfo.Click += new System.EventHandler(this.buttonGetModInfo_Click);
            resources.ApplyResources(this.textBoxDeviceManuDate, "textBoxDeviceManuDate");
            this.textBoxDeviceManuDate.Name = "textBoxDeviceManuDate";
            resources.ApplyResources(this.textBoxDeviceManuTime, "textBoxDeviceManuTime");
            this.textBoxDeviceManuTime.Name = "textBoxDeviceManuTime";
            resources.ApplyResources(this.textBoxDeviceSerNo, "textBoxDeviceSerNo");
            this.textBoxDeviceSerNo.Name = "textBoxDeviceSerNo";
            resources.ApplyResources(this.buttonSetModInfo, "buttonSetModInfo");
            this.buttonSetModInfo.Name = "buttonSetModInfo";
            this.buttonSetModInfo.UseVisualStyleBackColor = true;
            this.buttonSetModInfo.Click += new System.EventHandler(this.buttonSetModInfo_Click);
            resources.ApplyResources(this.buttonFillModInfo, "buttonFillModInfo");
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
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            resources.ApplyResources(this.label71, "label71");
            this.label71.Name = "label71";
            resources.ApplyResources(this.label70, "label70");
            this.label70.Name = "label70";
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            resources.ApplyResources(this.textBoxUsartAddress, "textBoxUsartAddress");
            this.textBoxUsartAddress.Name = "textBoxUsartAddress";
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.comboBoxUsartProtocol.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxUsartProtocol, "comboBoxUsartProtocol");
            this.comboBoxUsartProtocol.Name = "comboBoxUsartProtocol";
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.comboBoxUsartBaudrate.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxUsartBaudrate, "comboBoxUsartBaudrate");
            this.comboBoxUsartBaudrate.Name = "comboBoxUsartBaudrate";
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.comboBoxUsartDataBits.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxUsartDataBits, "comboBoxUsartDataBits");
            this.comboBoxUsartDataBits.Name = "comboBoxUsartDataBits";
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this.comboBoxUsartParity.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxUsartParity, "comboBoxUsartParity");
            this.comboBoxUsartParity.Name = "comboBoxUsartParity";
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            this.comboBoxUsartStopBits.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxUsartStopBits, "comboBoxUsartStopBits");
            this.comboBoxUsartStopBits.Name = "comboBoxUsartStopBits";
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            resources.ApplyResources(this.textBoxUsartResponseDelay, "textBoxUsartResponseDelay");
            this.textBoxUsartResponseDelay.Name = "textBoxUsartResponseDelay";
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            resources.ApplyResources(this.textBoxUsartActiveOutputInterval, "textBoxUsartActiveOutputInterval");
            this.textBoxUsartActiveOutputInterval.Name = "textBoxUsartActiveOutputInterval";
            resources.ApplyResources(this.buttonSetUsart, "buttonSetUsart");
            this.buttonSetUsart.Name = "buttonSetUsart";
            this.buttonSetUsart.UseVisualStyleBackColor = true;
            this.buttonSetUsart.Click += new System.EventHandler(this.buttonSetUsart_Click);
            resources.ApplyResources(this.buttonGetUsart, "buttonGetUsart");
            this.buttonGetUsart.Name = "buttonGetUsart";
            this.buttonGetUsart.UseVisualStyleBackColor = true;
            this.buttonGetUsart.Click += new System.EventHandler(this.buttonGetUsart_Click);
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.Name = "progressBar";
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            resources.ApplyResources(this.buttonRefreshAllParams, "buttonRefreshAllParams");
            this.buttonRefreshAllParams.Name = "buttonRefreshAllParams";
            this.buttonRefreshAllParams.UseVisualStyleBackColor = true;
            this.buttonRefreshAllParams.Click += new System.EventHandler(this.buttonRefreshAllParams_Click);
            this.groupBox3.Controls.Add(this.labelTempUnit);
            this.groupBox3.Controls.Add(this.label28);
            this.groupBox3.Controls.Add(this.textBoxMsvWp);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.textBoxMsvWpRawAd);
            this.groupBox3.Controls.Add(this.textBoxMsvTemp);
            this.groupBox3.Controls.Add(this.label9);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            this.labelTempUnit.BackColor = System.Drawing.SystemColors.ActiveBorder;
            resources.ApplyResources(this.labelTempUnit, "labelTempUnit");
            this.labelTempUnit.Name = "labelTempUnit";
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            resources.ApplyResources(this.textBoxMsvWp, "textBoxMsvWp");
            this.textBoxMsvWp.Name = "textBoxMsvWp";
            this.textBoxMsvWp.ReadOnly = true;
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            resources.ApplyResources(this.textBoxMsvWpRawAd, "textBoxMsvWpRawAd");
            this.textBoxMsvWpRawAd.Name = "textBoxMsvWpRawAd";
            this.textBoxMsvWpRawAd.ReadOnly = true;
            resources.ApplyResources(this.textBoxMsvTemp, "textBoxMsvTemp");
            this.textBoxMsvTemp.Name = "textBoxMsvTemp";
            this.textBoxMsvTemp.ReadOnly = true;
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            this.groupBox4.Controls.Add(this.label110);
            this.groupBox4.Controls.Add(this.label111);
            this.groupBox4.Controls.Add(this.textBoxTOffset);
            this.groupBox4.Controls.Add(this.label46);
            this.groupBox4.Controls.Add(this.comboBoxMeasMethod);
            this.groupBox4.Controls.Add(this.label37);
            this.groupBox4.Controls.Add(this.comboBoxTempUnit);
            this.groupBox4.Controls.Add(this.buttonSetUserConfig);
            this.groupBox4.Controls.Add(this.buttonGetUserConfig);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            resources.ApplyResources(this.label110, "label110");
            this.label110.Name = "label110";
            resources.ApplyResources(this.label111, "label111");
            this.label111.Name = "label111";
            resources.ApplyResources(this.textBoxTOffset, "textBoxTOffset");
            this.textBoxTOffset.Name = "textBoxTOffset";
            resources.ApplyResources(this.label46, "label46");
            this.label46.Name = "label46";
            this.comboBoxMeasMethod.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxMeasMethod, "comboBoxMeasMethod");
            this.comboBoxMeasMethod.Name = "comboBoxMeasMethod";
            resources.ApplyResources(this.label37, "label37");
            this.label37.Name = "label37";
            this.comboBoxTempUnit.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxTempUnit, "comboBoxTempUnit");
            this.comboBoxTempUnit.Name = "comboBoxTempUnit";
            resources.ApplyResources(this.buttonSetUserConfig, "buttonSetUserConfig");
            this.buttonSetUserConfig.Name = "buttonSetUserConfig";
            this.buttonSetUserConfig.UseVisualStyleBackColor = true;
            this.buttonSetUserConfig.Click += new System.EventHandler(this.buttonSetUserConfig_Click);
            resources.ApplyResources(this.buttonGetUserConfig, "buttonGetUserConfig");
            this.buttonGetUserConfig.Name = "buttonGetUserConfig";
            this.buttonGetUserConfig.UseVisualStyleBackColor = true;
            this.buttonGetUserConfig.Click += new System.EventHandler(this.buttonGetUserConfig_Click);
            resources.ApplyResources(this.label41, "label41");
            this.label41.Name = "label41";
            resources.ApplyResources(this.label38, "label38");
            this.label38.Name = "label38";
            resources.ApplyResources(this.textBoxWpOffset, "textBoxWpOffset");
            this.textBoxWpOffset.Name = "textBoxWpOffset";
            this.groupBoxFactoryConfig.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetEpUdfCalibMethod);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetEpUdfCalibMethod);
            this.groupBoxFactoryConfig.Controls.Add(this.comboBoxEpsilonCalibMethod);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxFactoryCalibedAD);
            this.groupBoxFactoryConfig.Controls.Add(this.label109);
            this.groupBoxFactoryConfig.Controls.Add(this.label80);
            this.groupBoxFactoryConfig.Controls.Add(this.label79);
            this.groupBoxFactoryConfig.Controls.Add(this.checkBoxLockEpUdfCalibTable);
            this.groupBoxFactoryConfig.Controls.Add(this.label13);
            this.groupBoxFactoryConfig.Controls.Add(this.label16);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetWater);
            this.groupBoxFactoryConfig.Controls.Add(this.label17);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetAir);
            this.groupBoxFactoryConfig.Controls.Add(this.label18);
            this.groupBoxFactoryConfig.Controls.Add(this.label69);
            this.groupBoxFactoryConfig.Controls.Add(this.label19);
            this.groupBoxFactoryConfig.Controls.Add(this.label20);
            this.groupBoxFactoryConfig.Controls.Add(this.label22);
            this.groupBoxFactoryConfig.Controls.Add(this.label23);
            this.groupBoxFactoryConfig.Controls.Add(this.label24);
            this.groupBoxFactoryConfig.Controls.Add(this.label25);
            this.groupBoxFactoryConfig.Controls.Add(this.label26);
            this.groupBoxFactoryConfig.Controls.Add(this.label27);
            this.groupBoxFactoryConfig.Controls.Add(this.label31);
            this.groupBoxFactoryConfig.Controls.Add(this.label32);
            this.groupBoxFactoryConfig.Controls.Add(this.label33);
            this.groupBoxFactoryConfig.Controls.Add(this.label34);
            this.groupBoxFactoryConfig.Controls.Add(this.label44);
            this.groupBoxFactoryConfig.Controls.Add(this.label68);
            this.groupBoxFactoryConfig.Controls.Add(this.label73);
            this.groupBoxFactoryConfig.Controls.Add(this.label66);
            this.groupBoxFactoryConfig.Controls.Add(this.label78);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetVWCCalib);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxEpUdfCalibCoff33);
            this.groupBoxFactoryConfig.Controls.Add(this.label67);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxEpUdfCalibCoff32);
            this.groupBoxFactoryConfig.Controls.Add(this.label65);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxEpUdfCalibCoff31);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetCalibWater);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxEpUdfCalibCoff30);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxEpUdfCalibCoff23);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxCalibWater);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxEpUdfCalibCoff22);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetCalibAir);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxEpUdfCalibCoff21);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxCalibAir);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxEpUdfCalibCoff20);
            this.groupBoxFactoryConfig.Controls.Add(this.label21);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxEpUdfCalibCoff13);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxFactoryRawAD);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxEpUdfCalibCoff12);
            this.groupBoxFactoryConfig.Controls.Add(this.comboBoxTempSensorSel);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxEpUdfCalibCoff11);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetTempSensorSel);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxEpUdfCalibCoff10);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetTempSensorSel);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxEpUdfCalibCoff03);
            this.groupBoxFactoryConfig.Controls.Add(this.comboBoxVwcEcCompensate);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxEpUdfCalibCoff02);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetVwcEcCompensate);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxEpUdfCalibCoff01);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetVwcEcCompensate);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxEpUdfCalibCoff00);
            this.groupBoxFactoryConfig.Controls.Add(this.comboBoxMSUpperRange);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxEpUdfCalibDivRawAD4);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetMSUpperRange);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxEpUdfCalibDivRawAD3);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetMSUpperRange);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxEpUdfCalibDivRawAD2);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetAll1);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxEpUdfCalibDivRawAD1);
            this.groupBoxFactoryConfig.Controls.Add(this.comboBoxECUpperRange);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxEpUdfCalibDivRawAD0);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetECUpperRange);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetEpUdfCalib);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetECUpperRange);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetEpUdfCalib);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonUnlock);
            this.groupBoxFactoryConfig.Controls.Add(this.comboBoxOutputType);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetOutputType);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetOutputType);
            this.groupBoxFactoryConfig.Controls.Add(this.comboBoxSensorType);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetSensorType);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetSensorType);
            resources.ApplyResources(this.groupBoxFactoryConfig, "groupBoxFactoryConfig");
            this.groupBoxFactoryConfig.Name = "groupBoxFactoryConfig";
            this.groupBoxFactoryConfig.TabStop = false;
            resources.ApplyResources(this.buttonGetEpUdfCalibMethod, "buttonGetEpUdfCalibMethod");
            this.buttonGetEpUdfCalibMethod.Name = "buttonGetEpUdfCalibMethod";
            this.buttonGetEpUdfCalibMethod.UseVisualStyleBackColor = true;
            this.buttonGetEpUdfCalibMethod.Click += new System.EventHandler(this.ButtonGetEpUdfCalibMethod_Click);
            resources.ApplyResources(this.buttonSetEpUdfCalibMethod, "buttonSetEpUdfCalibMethod");
            this.buttonSetEpUdfCalibMethod.Name = "buttonSetEpUdfCalibMethod";
            this.buttonSetEpUdfCalibMethod.UseVisualStyleBackColor = true;
            this.buttonSetEpUdfCalibMethod.Click += new System.EventHandler(this.ButtonSetEpUdfCalibMethod_Click);
            this.comboBoxEpsilonCalibMethod.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxEpsilonCalibMethod, "comboBoxEpsilonCalibMethod");
            this.comboBoxEpsilonCalibMethod.Name = "comboBoxEpsilonCalibMethod";
            resources.ApplyResources(this.textBoxFactoryCalibedAD, "textBoxFactoryCalibedAD");
            this.textBoxFactoryCalibedAD.Name = "textBoxFactoryCalibedAD";
            resources.ApplyResources(this.label109, "label109");
            this.label109.Name = "label109";
            resources.ApplyResources(this.label80, "label80");
            this.label80.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.label80.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label80.Name = "label80";
            resources.ApplyResources(this.label79, "label79");
            this.label79.ForeColor = System.Drawing.Color.Blue;
            this.label79.Name = "label79";
            resources.ApplyResources(this.checkBoxLockEpUdfCalibTable, "checkBoxLockEpUdfCalibTable");
            this.checkBoxLockEpUdfCalibTable.Name = "checkBoxLockEpUdfCalibTable";
            this.checkBoxLockEpUdfCalibTable.UseVisualStyleBackColor = true;
            this.checkBoxLockEpUdfCalibTable.CheckedChanged += new System.EventHandler(this.CheckBoxLockEpUdfCalibTable_CheckedChanged);
            resources.ApplyResources(this.label13, "label13");
            this.label13.ForeColor = System.Drawing.Color.Blue;
            this.label13.Name = "label13";
            resources.ApplyResources(this.label16, "label16");
            this.label16.ForeColor = System.Drawing.Color.Blue;
            this.label16.Name = "label16";
            resources.ApplyResources(this.buttonSetWater, "buttonSetWater");
            this.buttonSetWater.Name = "buttonSetWater";
            this.buttonSetWater.UseVisualStyleBackColor = true;
            this.buttonSetWater.Click += new System.EventHandler(this.buttonSetWater_Click);
            resources.ApplyResources(this.label17, "label17");
            this.label17.ForeColor = System.Drawing.Color.Blue;
            this.label17.Name = "label17";
            resources.ApplyResources(this.buttonSetAir, "buttonSetAir");
            this.buttonSetAir.Name = "buttonSetAir";
            this.buttonSetAir.UseVisualStyleBackColor = true;
            this.buttonSetAir.Click += new System.EventHandler(this.buttonSetAir_Click);
            resources.ApplyResources(this.label18, "label18");
            this.label18.ForeColor = System.Drawing.Color.Blue;
            this.label18.Name = "label18";
            resources.ApplyResources(this.label69, "label69");
            this.label69.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.label69.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label69.Name = "label69";
            resources.ApplyResources(this.label19, "label19");
            this.label19.ForeColor = System.Drawing.Color.Blue;
            this.label19.Name = "label19";
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            resources.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            resources.ApplyResources(this.label33, "label33");
            this.label33.Name = "label33";
            resources.ApplyResources(this.label34, "label34");
            this.label34.Name = "label34";
            resources.ApplyResources(this.label44, "label44");
            this.label44.Name = "label44";
            resources.ApplyResources(this.label68, "label68");
            this.label68.Name = "label68";
            resources.ApplyResources(this.label73, "label73");
            this.label73.Name = "label73";
            resources.ApplyResources(this.label66, "label66");
            this.label66.Name = "label66";
            resources.ApplyResources(this.label78, "label78");
            this.label78.Name = "label78";
            resources.ApplyResources(this.buttonGetVWCCalib, "buttonGetVWCCalib");
            this.buttonGetVWCCalib.Name = "buttonGetVWCCalib";
            this.buttonGetVWCCalib.UseVisualStyleBackColor = true;
            this.buttonGetVWCCalib.Click += new System.EventHandler(this.buttonGetVWCCalib_Click);
            resources.ApplyResources(this.textBoxEpUdfCalibCoff33, "textBoxEpUdfCalibCoff33");
            this.textBoxEpUdfCalibCoff33.Name = "textBoxEpUdfCalibCoff33";
            resources.ApplyResources(this.label67, "label67");
            this.label67.Name = "label67";
            resources.ApplyResources(this.textBoxEpUdfCalibCoff32, "textBoxEpUdfCalibCoff32");
            this.textBoxEpUdfCalibCoff32.Name = "textBoxEpUdfCalibCoff32";
            resources.ApplyResources(this.label65, "label65");
            this.label65.ForeColor = System.Drawing.Color.Blue;
            this.label65.Name = "label65";
            resources.ApplyResources(this.textBoxEpUdfCalibCoff31, "textBoxEpUdfCalibCoff31");
            this.textBoxEpUdfCalibCoff31.Name = "textBoxEpUdfCalibCoff31";
            resources.ApplyResources(this.buttonSetCalibWater, "buttonSetCalibWater");
            this.buttonSetCalibWater.Name = "buttonSetCalibWater";
            this.buttonSetCalibWater.UseVisualStyleBackColor = true;
            this.buttonSetCalibWater.Click += new System.EventHandler(this.buttonSetCalibWater_Click);
            resources.ApplyResources(this.textBoxEpUdfCalibCoff30, "textBoxEpUdfCalibCoff30");
            this.textBoxEpUdfCalibCoff30.Name = "textBoxEpUdfCalibCoff30";
            resources.ApplyResources(this.textBoxEpUdfCalibCoff23, "textBoxEpUdfCalibCoff23");
            this.textBoxEpUdfCalibCoff23.Name = "textBoxEpUdfCalibCoff23";
            resources.ApplyResources(this.textBoxCalibWater, "textBoxCalibWater");
            this.textBoxCalibWater.Name = "textBoxCalibWater";
            resources.ApplyResources(this.textBoxEpUdfCalibCoff22, "textBoxEpUdfCalibCoff22");
            this.textBoxEpUdfCalibCoff22.Name = "textBoxEpUdfCalibCoff22";
            resources.ApplyResources(this.buttonSetCalibAir, "buttonSetCalibAir");
            this.buttonSetCalibAir.Name = "buttonSetCalibAir";
            this.buttonSetCalibAir.UseVisualStyleBackColor = true;
            this.buttonSetCalibAir.Click += new System.EventHandler(this.buttonSetCalibAir_Click);
            resources.ApplyResources(this.textBoxEpUdfCalibCoff21, "textBoxEpUdfCalibCoff21");
            this.textBoxEpUdfCalibCoff21.Name = "textBoxEpUdfCalibCoff21";
            resources.ApplyResources(this.textBoxCalibAir, "textBoxCalibAir");
            this.textBoxCalibAir.Name = "textBoxCalibAir";
            resources.ApplyResources(this.textBoxEpUdfCalibCoff20, "textBoxEpUdfCalibCoff20");
            this.textBoxEpUdfCalibCoff20.Name = "textBoxEpUdfCalibCoff20";
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            resources.ApplyResources(this.textBoxEpUdfCalibCoff13, "textBoxEpUdfCalibCoff13");
            this.textBoxEpUdfCalibCoff13.Name = "textBoxEpUdfCalibCoff13";
            resources.ApplyResources(this.textBoxFactoryRawAD, "textBoxFactoryRawAD");
            this.textBoxFactoryRawAD.Name = "textBoxFactoryRawAD";
            resources.ApplyResources(this.textBoxEpUdfCalibCoff12, "textBoxEpUdfCalibCoff12");
            this.textBoxEpUdfCalibCoff12.Name = "textBoxEpUdfCalibCoff12";
            this.comboBoxTempSensorSel.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxTempSensorSel, "comboBoxTempSensorSel");
            this.comboBoxTempSensorSel.Name = "comboBoxTempSensorSel";
            resources.ApplyResources(this.textBoxEpUdfCalibCoff11, "textBoxEpUdfCalibCoff11");
            this.textBoxEpUdfCalibCoff11.Name = "textBoxEpUdfCalibCoff11";
            resources.ApplyResources(this.buttonSetTempSensorSel, "buttonSetTempSensorSel");
            this.buttonSetTempSensorSel.Name = "buttonSetTempSensorSel";
            this.buttonSetTempSensorSel.UseVisualStyleBackColor = true;
            this.buttonSetTempSensorSel.Click += new System.EventHandler(this.buttonSetTempSensorSel_Click);
            resources.ApplyResources(this.textBoxEpUdfCalibCoff10, "textBoxEpUdfCalibCoff10");
            this.textBoxEpUdfCalibCoff10.Name = "textBoxEpUdfCalibCoff10";
            resources.ApplyResources(this.buttonGetTempSensorSel, "buttonGetTempSensorSel");
            this.buttonGetTempSensorSel.Name = "buttonGetTempSensorSel";
            this.buttonGetTempSensorSel.UseVisualStyleBackColor = true;
            this.buttonGetTempSensorSel.Click += new System.EventHandler(this.buttonGetTempSensorSel_Click);
            resources.ApplyResources(this.textBoxEpUdfCalibCoff03, "textBoxEpUdfCalibCoff03");
            this.textBoxEpUdfCalibCoff03.Name = "textBoxEpUdfCalibCoff03";
            this.comboBoxVwcEcCompensate.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxVwcEcCompensate, "comboBoxVwcEcCompensate");
            this.comboBoxVwcEcCompensate.Name = "comboBoxVwcEcCompensate";
            resources.ApplyResources(this.textBoxEpUdfCalibCoff02, "textBoxEpUdfCalibCoff02");
            this.textBoxEpUdfCalibCoff02.Name = "textBoxEpUdfCalibCoff02";
            resources.ApplyResources(this.buttonSetVwcEcCompensate, "buttonSetVwcEcCompensate");
            this.buttonSetVwcEcCompensate.Name = "buttonSetVwcEcCompensate";
            this.buttonSetVwcEcCompensate.UseVisualStyleBackColor = true;
            this.buttonSetVwcEcCompensate.Click += new System.EventHandler(this.buttonSetVwcEcCompensate_Click);
            resources.ApplyResources(this.textBoxEpUdfCalibCoff01, "textBoxEpUdfCalibCoff01");
            this.textBoxEpUdfCalibCoff01.Name = "textBoxEpUdfCalibCoff01";
            resources.ApplyResources(this.buttonGetVwcEcCompensate, "buttonGetVwcEcCompensate");
            this.buttonGetVwcEcCompensate.Name = "buttonGetVwcEcCompensate";
            this.buttonGetVwcEcCompensate.UseVisualStyleBackColor = true;
            this.buttonGetVwcEcCompensate.Click += new System.EventHandler(this.buttonGetVwcEcCompensate_Click);
            resources.ApplyResources(this.textBoxEpUdfCalibCoff00, "textBoxEpUdfCalibCoff00");
            this.textBoxEpUdfCalibCoff00.Name = "textBoxEpUdfCalibCoff00";
            this.comboBoxMSUpperRange.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxMSUpperRange, "comboBoxMSUpperRange");
            this.comboBoxMSUpperRange.Name = "comboBoxMSUpperRange";
            resources.ApplyResources(this.textBoxEpUdfCalibDivRawAD4, "textBoxEpUdfCalibDivRawAD4");
            this.textBoxEpUdfCalibDivRawAD4.Name = "textBoxEpUdfCalibDivRawAD4";
            resources.ApplyResources(this.buttonSetMSUpperRange, "buttonSetMSUpperRange");
            this.buttonSetMSUpperRange.Name = "buttonSetMSUpperRange";
            this.buttonSetMSUpperRange.UseVisualStyleBackColor = true;
            this.buttonSetMSUpperRange.Click += new System.EventHandler(this.buttonSetMSUpperRange_Click);
            resources.ApplyResources(this.textBoxEpUdfCalibDivRawAD3, "textBoxEpUdfCalibDivRawAD3");
            this.textBoxEpUdfCalibDivRawAD3.Name = "textBoxEpUdfCalibDivRawAD3";
            resources.ApplyResources(this.buttonGetMSUpperRange, "buttonGetMSUpperRange");
            this.buttonGetMSUpperRange.Name = "buttonGetMSUpperRange";
            this.buttonGetMSUpperRange.UseVisualStyleBackColor = true;
            this.buttonGetMSUpperRange.Click += new System.EventHandler(this.buttonGetMSUpperRange_Click);
            resources.ApplyResources(this.textBoxEpUdfCalibDivRawAD2, "textBoxEpUdfCalibDivRawAD2");
            this.textBoxEpUdfCalibDivRawAD2.Name = "textBoxEpUdfCalibDivRawAD2";
            resources.ApplyResources(this.buttonSetAll1, "buttonSetAll1");
            this.buttonSetAll1.Name = "buttonSetAll1";
            this.buttonSetAll1.UseVisualStyleBackColor = true;
            this.buttonSetAll1.Click += new System.EventHandler(this.buttonSetAll1_Click);
            resources.ApplyResources(this.textBoxEpUdfCalibDivRawAD1, "textBoxEpUdfCalibDivRawAD1");
            this.textBoxEpUdfCalibDivRawAD1.Name = "textBoxEpUdfCalibDivRawAD1";
            this.comboBoxECUpperRange.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxECUpperRange, "comboBoxECUpperRange");
            this.comboBoxECUpperRange.Name = "comboBoxECUpperRange";
            resources.ApplyResources(this.textBoxEpUdfCalibDivRawAD0, "textBoxEpUdfCalibDivRawAD0");
            this.textBoxEpUdfCalibDivRawAD0.Name = "textBoxEpUdfCalibDivRawAD0";
            resources.ApplyResources(this.buttonSetECUpperRange, "buttonSetECUpperRange");
            this.buttonSetECUpperRange.Name = "buttonSetECUpperRange";
            this.buttonSetECUpperRange.UseVisualStyleBackColor = true;
            this.buttonSetECUpperRange.Click += new System.EventHandler(this.buttonSetECUpperRange_Click);
            resources.ApplyResources(this.buttonSetEpUdfCalib, "buttonSetEpUdfCalib");
            this.buttonSetEpUdfCalib.Name = "buttonSetEpUdfCalib";
            this.buttonSetEpUdfCalib.UseVisualStyleBackColor = true;
            this.buttonSetEpUdfCalib.Click += new System.EventHandler(this.ButtonSetEpUdfCalib_Click);
            resources.ApplyResources(this.buttonGetECUpperRange, "buttonGetECUpperRange");
            this.buttonGetECUpperRange.Name = "buttonGetECUpperRange";
            this.buttonGetECUpperRange.UseVisualStyleBackColor = true;
            this.buttonGetECUpperRange.Click += new System.EventHandler(this.buttonGetECUpperRange_Click);
            resources.ApplyResources(this.buttonGetEpUdfCalib, "buttonGetEpUdfCalib");
            this.buttonGetEpUdfCalib.Name = "buttonGetEpUdfCalib";
            this.buttonGetEpUdfCalib.UseVisualStyleBackColor = true;
            this.buttonGetEpUdfCalib.Click += new System.EventHandler(this.ButtonGetEpUdfCalib_Click);
            resources.ApplyResources(this.buttonUnlock, "buttonUnlock");
            this.buttonUnlock.Name = "buttonUnlock";
            this.buttonUnlock.UseVisualStyleBackColor = true;
            this.buttonUnlock.Click += new System.EventHandler(this.buttonUnlock_Click);
            this.comboBoxOutputType.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxOutputType, "comboBoxOutputType");
            this.comboBoxOutputType.Name = "comboBoxOutputType";
            resources.ApplyResources(this.buttonSetOutputType, "buttonSetOutputType");
            this.buttonSetOutputType.Name = "buttonSetOutputType";
            this.buttonSetOutputType.UseVisualStyleBackColor = true;
            this.buttonSetOutputType.Click += new System.EventHandler(this.buttonSetOutputType_Click);
            resources.ApplyResources(this.buttonGetOutputType, "buttonGetOutputType");
            this.buttonGetOutputType.Name = "buttonGetOutputType";
            this.buttonGetOutputType.UseVisualStyleBackColor = true;
            this.buttonGetOutputType.Click += new System.EventHandler(this.buttonGetOutputType_Click);
            this.comboBoxSensorType.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxSensorType, "comboBoxSensorType");
            this.comboBoxSensorType.Name = "comboBoxSensorType";
            resources.ApplyResources(this.buttonSetSensorType, "buttonSetSensorType");
            this.buttonSetSensorType.Name = "buttonSetSensorType";
            this.buttonSetSensorType.UseVisualStyleBackColor = true;
            this.buttonSetSensorType.Click += new System.EventHandler(this.buttonSetSensorType_Click);
            resources.ApplyResources(this.buttonGetSensorType, "buttonGetSensorType");
            this.buttonGetSensorType.Name = "buttonGetSensorType";
            this.buttonGetSensorType.UseVisualStyleBackColor = true;
            this.buttonGetSensorType.Click += new System.EventHandler(this.buttonGetSensorType_Click);
            resources.ApplyResources(this.label57, "label57");
            this.label57.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.label57.Name = "label57";
            resources.ApplyResources(this.label45, "label45");
            this.label45.Name = "label45";
            this.groupBoxVWCUDF.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.groupBoxVWCUDF.Controls.Add(this.checkBoxLockVwcUdfCalibTable);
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
            this.groupBoxVWCUDF.Controls.Add(this.textBoxVwcUdfCalibCoff33);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxVwcUdfCalibCoff32);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxVwcUdfCalibCoff31);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxVwcUdfCalibCoff30);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxVwcUdfCalibCoff23);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxVwcUdfCalibCoff22);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxVwcUdfCalibCoff21);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxVwcUdfCalibCoff20);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxVwcUdfCalibCoff13);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxVwcUdfCalibCoff12);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxVwcUdfCalibCoff11);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxVwcUdfCalibCoff10);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxVwcUdfCalibCoff03);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxVwcUdfCalibCoff02);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxVwcUdfCalibCoff01);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxVwcUdfCalibCoff00);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxVwcUdfCalibDivEpsilon4);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxVwcUdfCalibDivEpsilon3);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxVwcUdfCalibDivEpsilon2);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxVwcUdfCalibDivEpsilon1);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxVwcUdfCalibDivEpsilon0);
            this.groupBoxVWCUDF.Controls.Add(this.buttonSetVwcUdfCalib);
            this.groupBoxVWCUDF.Controls.Add(this.buttonGetVwcUdfCalib);
            resources.ApplyResources(this.groupBoxVWCUDF, "groupBoxVWCUDF");
            this.groupBoxVWCUDF.Name = "groupBoxVWCUDF";
            this.groupBoxVWCUDF.TabStop = false;
            resources.ApplyResources(this.checkBoxLockVwcUdfCalibTable, "checkBoxLockVwcUdfCalibTable");
            this.checkBoxLockVwcUdfCalibTable.Name = "checkBoxLockVwcUdfCalibTable";
            this.checkBoxLockVwcUdfCalibTable.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.label94, "label94");
            this.label94.ForeColor = System.Drawing.Color.Blue;
            this.label94.Name = "label94";
            resources.ApplyResources(this.label93, "label93");
            this.label93.ForeColor = System.Drawing.Color.Blue;
            this.label93.Name = "label93";
            resources.ApplyResources(this.label92, "label92");
            this.label92.ForeColor = System.Drawing.Color.Blue;
            this.label92.Name = "label92";
            resources.ApplyResources(this.label91, "label91");
            this.label91.ForeColor = System.Drawing.Color.Blue;
            this.label91.Name = "label91";
            resources.ApplyResources(this.label90, "label90");
            this.label90.ForeColor = System.Drawing.Color.Blue;
            this.label90.Name = "label90";
            resources.ApplyResources(this.label89, "label89");
            this.label89.Name = "label89";
            resources.ApplyResources(this.label63, "label63");
            this.label63.Name = "label63";
            resources.ApplyResources(this.label61, "label61");
            this.label61.Name = "label61";
            resources.ApplyResources(this.label60, "label60");
            this.label60.Name = "label60";
            resources.ApplyResources(this.label58, "label58");
            this.label58.Name = "label58";
            resources.ApplyResources(this.label56, "label56");
            this.label56.Name = "label56";
            resources.ApplyResources(this.label55, "label55");
            this.label55.Name = "label55";
            resources.ApplyResources(this.label54, "label54");
            this.label54.Name = "label54";
            resources.ApplyResources(this.label53, "label53");
            this.label53.Name = "label53";
            resources.ApplyResources(this.label52, "label52");
            this.label52.Name = "label52";
            resources.ApplyResources(this.label51, "label51");
            this.label51.Name = "label51";
            resources.ApplyResources(this.label47, "label47");
            this.label47.Name = "label47";
            resources.ApplyResources(this.label48, "label48");
            this.label48.Name = "label48";
            resources.ApplyResources(this.label49, "label49");
            this.label49.Name = "label49";
            resources.ApplyResources(this.label50, "label50");
            this.label50.Name = "label50";
            resources.ApplyResources(this.textBoxVwcUdfCalibCoff33, "textBoxVwcUdfCalibCoff33");
            this.textBoxVwcUdfCalibCoff33.Name = "textBoxVwcUdfCalibCoff33";
            resources.ApplyResources(this.textBoxVwcUdfCalibCoff32, "textBoxVwcUdfCalibCoff32");
            this.textBoxVwcUdfCalibCoff32.Name = "textBoxVwcUdfCalibCoff32";
            resources.ApplyResources(this.textBoxVwcUdfCalibCoff31, "textBoxVwcUdfCalibCoff31");
            this.textBoxVwcUdfCalibCoff31.Name = "textBoxVwcUdfCalibCoff31";
            resources.ApplyResources(this.textBoxVwcUdfCalibCoff30, "textBoxVwcUdfCalibCoff30");
            this.textBoxVwcUdfCalibCoff30.Name = "textBoxVwcUdfCalibCoff30";
            resources.ApplyResources(this.textBoxVwcUdfCalibCoff23, "textBoxVwcUdfCalibCoff23");
            this.textBoxVwcUdfCalibCoff23.Name = "textBoxVwcUdfCalibCoff23";
            resources.ApplyResources(this.textBoxVwcUdfCalibCoff22, "textBoxVwcUdfCalibCoff22");
            this.textBoxVwcUdfCalibCoff22.Name = "textBoxVwcUdfCalibCoff22";
            resources.ApplyResources(this.textBoxVwcUdfCalibCoff21, "textBoxVwcUdfCalibCoff21");
            this.textBoxVwcUdfCalibCoff21.Name = "textBoxVwcUdfCalibCoff21";
            resources.ApplyResources(this.textBoxVwcUdfCalibCoff20, "textBoxVwcUdfCalibCoff20");
            this.textBoxVwcUdfCalibCoff20.Name = "textBoxVwcUdfCalibCoff20";
            resources.ApplyResources(this.textBoxVwcUdfCalibCoff13, "textBoxVwcUdfCalibCoff13");
            this.textBoxVwcUdfCalibCoff13.Name = "textBoxVwcUdfCalibCoff13";
            resources.ApplyResources(this.textBoxVwcUdfCalibCoff12, "textBoxVwcUdfCalibCoff12");
            this.textBoxVwcUdfCalibCoff12.Name = "textBoxVwcUdfCalibCoff12";
            resources.ApplyResources(this.textBoxVwcUdfCalibCoff11, "textBoxVwcUdfCalibCoff11");
            this.textBoxVwcUdfCalibCoff11.Name = "textBoxVwcUdfCalibCoff11";
            resources.ApplyResources(this.textBoxVwcUdfCalibCoff10, "textBoxVwcUdfCalibCoff10");
            this.textBoxVwcUdfCalibCoff10.Name = "textBoxVwcUdfCalibCoff10";
            resources.ApplyResources(this.textBoxVwcUdfCalibCoff03, "textBoxVwcUdfCalibCoff03");
            this.textBoxVwcUdfCalibCoff03.Name = "textBoxVwcUdfCalibCoff03";
            resources.ApplyResources(this.textBoxVwcUdfCalibCoff02, "textBoxVwcUdfCalibCoff02");
            this.textBoxVwcUdfCalibCoff02.Name = "textBoxVwcUdfCalibCoff02";
            resources.ApplyResources(this.textBoxVwcUdfCalibCoff01, "textBoxVwcUdfCalibCoff01");
            this.textBoxVwcUdfCalibCoff01.Name = "textBoxVwcUdfCalibCoff01";
            resources.ApplyResources(this.textBoxVwcUdfCalibCoff00, "textBoxVwcUdfCalibCoff00");
            this.textBoxVwcUdfCalibCoff00.Name = "textBoxVwcUdfCalibCoff00";
            resources.ApplyResources(this.textBoxVwcUdfCalibDivEpsilon4, "textBoxVwcUdfCalibDivEpsilon4");
            this.textBoxVwcUdfCalibDivEpsilon4.Name = "textBoxVwcUdfCalibDivEpsilon4";
            resources.ApplyResources(this.textBoxVwcUdfCalibDivEpsilon3, "textBoxVwcUdfCalibDivEpsilon3");
            this.textBoxVwcUdfCalibDivEpsilon3.Name = "textBoxVwcUdfCalibDivEpsilon3";
            resources.ApplyResources(this.textBoxVwcUdfCalibDivEpsilon2, "textBoxVwcUdfCalibDivEpsilon2");
            this.textBoxVwcUdfCalibDivEpsilon2.Name = "textBoxVwcUdfCalibDivEpsilon2";
            resources.ApplyResources(this.textBoxVwcUdfCalibDivEpsilon1, "textBoxVwcUdfCalibDivEpsilon1");
            this.textBoxVwcUdfCalibDivEpsilon1.Name = "textBoxVwcUdfCalibDivEpsilon1";
            resources.ApplyResources(this.textBoxVwcUdfCalibDivEpsilon0, "textBoxVwcUdfCalibDivEpsilon0");
            this.textBoxVwcUdfCalibDivEpsilon0.Name = "textBoxVwcUdfCalibDivEpsilon0";
            resources.ApplyResources(this.buttonSetVwcUdfCalib, "buttonSetVwcUdfCalib");
            this.buttonSetVwcUdfCalib.Name = "buttonSetVwcUdfCalib";
            this.buttonSetVwcUdfCalib.UseVisualStyleBackColor = true;
            this.buttonSetVwcUdfCalib.Click += new System.EventHandler(this.buttonSetVwcUdfCalib_Click);
            resources.ApplyResources(this.buttonGetVwcUdfCalib, "buttonGetVwcUdfCalib");
            this.buttonGetVwcUdfCalib.Name = "buttonGetVwcUdfCalib";
            this.buttonGetVwcUdfCalib.UseVisualStyleBackColor = true;
            this.buttonGetVwcUdfCalib.Click += new System.EventHandler(this.buttonGetVwcUdfCalib_Click);
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label41);
            this.Controls.Add(this.label38);
            this.Controls.Add(this.textBoxWpOffset);
            this.Controls.Add(this.groupBoxVWCUDF);
            this.Controls.Add(this.label45);
            this.Controls.Add(this.label57);
            this.Controls.Add(this.groupBoxFactoryConfig);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.buttonRefreshAllParams);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxCurrentStatus);
            this.Controls.Add(this.textBoxCommParams);
            this.Controls.Add(this.buttonStopComm);
            this.Controls.Add(this.buttonStartComm);
            this.Name = "UCWPS21";
            this.Load += new System.EventHandler(this.UCWPS21_Load);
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
            this.groupBoxVWCUDF.ResumeLayout(false);
            this.groupBoxVWCUDF.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Text-box groupings built in Load. The index order of each grouping is the register order
        /// on the wire.
        /// </summary>
        private TextBox[] arrayVwcUdfCalibDivEpsilon;
        private TextBox[][] arrayVwcUdfCalibCoff;
        private TextBox[] arrayEpUdfCalibDivRawAD;
        private TextBox[][] arrayEpUdfCalibCoff;
        private Button buttonStartComm;
        private Button buttonStopComm;
        private TextBox textBoxCommParams;
        private TextBox textBoxCurrentStatus;
        private Label label1;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private Button buttonGetDeviceInfo;
        private Button buttonGetModInfo;
        private Button buttonSetModInfo;
        private Button buttonFillModInfo;
        private TextBox textBoxDeviceInfo;
        private TextBox textBoxDeviceManuDate;
        private TextBox textBoxDeviceManuTime;
        private TextBox textBoxDeviceSerNo;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label10;
        private TextBox textBoxUsartAddress;
        private ComboBox comboBoxUsartProtocol;
        private ComboBox comboBoxUsartBaudrate;
        private ComboBox comboBoxUsartDataBits;
        private ComboBox comboBoxUsartStopBits;
        private ComboBox comboBoxUsartParity;
        private TextBox textBoxUsartResponseDelay;
        private TextBox textBoxUsartActiveOutputInterval;
        private Button buttonSetUsart;
        private Button buttonGetUsart;
        private Label label14;
        private ProgressBar progressBar;
        private Button buttonRefreshAllParams;
        private GroupBox groupBox3;
        private TextBox textBoxMsvTemp;
        private Label label9;
        private GroupBox groupBox4;
        private GroupBox groupBoxFactoryConfig;
        private Button buttonUnlock;
        private Button buttonSetSensorType;
        private Button buttonGetSensorType;
        private ComboBox comboBoxSensorType;
        private ComboBox comboBoxOutputType;
        private Button buttonSetOutputType;
        private Button buttonGetOutputType;
        private ComboBox comboBoxECUpperRange;
        private Button buttonSetECUpperRange;
        private Button buttonGetECUpperRange;
        private Button buttonSetAll1;
        private Label label57;
        private TextBox textBoxMsvWpRawAd;
        private Label label12;
        private ComboBox comboBoxMSUpperRange;
        private Button buttonSetMSUpperRange;
        private Button buttonGetMSUpperRange;
        private Button buttonSetUserConfig;
        private Button buttonGetUserConfig;
        private Label label28;
        private TextBox textBoxMsvWp;
        private ComboBox comboBoxTempUnit;
        private TextBox textBoxWpOffset;
        private Label label37;
        private Label label38;
        private Label label41;
        private Label labelTempUnit;
        private Label label45;
        private Label label46;
        private ComboBox comboBoxMeasMethod;
        private GroupBox groupBoxVWCUDF;
        private Label label47;
        private Label label48;
        private Label label49;
        private Label label50;
        private TextBox textBoxVwcUdfCalibCoff33;
        private TextBox textBoxVwcUdfCalibCoff32;
        private TextBox textBoxVwcUdfCalibCoff31;
        private TextBox textBoxVwcUdfCalibCoff30;
        private TextBox textBoxVwcUdfCalibCoff23;
        private TextBox textBoxVwcUdfCalibCoff22;
        private TextBox textBoxVwcUdfCalibCoff21;
        private TextBox textBoxVwcUdfCalibCoff20;
        private TextBox textBoxVwcUdfCalibCoff13;
        private TextBox textBoxVwcUdfCalibCoff12;
        private TextBox textBoxVwcUdfCalibCoff11;
        private TextBox textBoxVwcUdfCalibCoff10;
        private TextBox textBoxVwcUdfCalibCoff03;
        private TextBox textBoxVwcUdfCalibCoff02;
        private TextBox textBoxVwcUdfCalibCoff01;
        private TextBox textBoxVwcUdfCalibCoff00;
        private TextBox textBoxVwcUdfCalibDivEpsilon4;
        private TextBox textBoxVwcUdfCalibDivEpsilon3;
        private TextBox textBoxVwcUdfCalibDivEpsilon2;
        private TextBox textBoxVwcUdfCalibDivEpsilon1;
        private TextBox textBoxVwcUdfCalibDivEpsilon0;
        private Button buttonSetVwcUdfCalib;
        private Button buttonGetVwcUdfCalib;
        private Label label51;
        private Label label89;
        private Label label63;
        private Label label61;
        private Label label60;
        private Label label58;
        private Label label56;
        private Label label55;
        private Label label54;
        private Label label53;
        private Label label52;
        private Label label93;
        private Label label92;
        private Label label91;
        private Label label90;
        private Label label94;
        private Label label71;
        private Label label70;
        private ComboBox comboBoxVwcEcCompensate;
        private Button buttonSetVwcEcCompensate;
        private Button buttonGetVwcEcCompensate;
        private ComboBox comboBoxTempSensorSel;
        private Button buttonSetTempSensorSel;
        private Button buttonGetTempSensorSel;
        private Label label66;
        private Button buttonGetVWCCalib;
        private Label label67;
        private Label label65;
        private Button buttonSetCalibWater;
        private TextBox textBoxCalibWater;
        private Button buttonSetCalibAir;
        private TextBox textBoxCalibAir;
        private Label label21;
        private TextBox textBoxFactoryRawAD;
        private Label label69;
        private Button buttonSetWater;
        private Button buttonSetAir;
        private CheckBox checkBoxLockVwcUdfCalibTable;
        private Label label79;
        private CheckBox checkBoxLockEpUdfCalibTable;
        private Label label13;
        private Label label16;
        private Label label17;
        private Label label18;
        private Label label19;
        private Label label20;
        private Label label22;
        private Label label23;
        private Label label24;
        private Label label25;
        private Label label26;
        private Label label27;
        private Label label31;
        private Label label32;
        private Label label33;
        private Label label34;
        private Label label44;
        private Label label68;
        private Label label73;
        private Label label78;
        private TextBox textBoxEpUdfCalibCoff33;
        private TextBox textBoxEpUdfCalibCoff32;
        private TextBox textBoxEpUdfCalibCoff31;
        private TextBox textBoxEpUdfCalibCoff30;
        private TextBox textBoxEpUdfCalibCoff23;
        private TextBox textBoxEpUdfCalibCoff22;
        private TextBox textBoxEpUdfCalibCoff21;
        private TextBox textBoxEpUdfCalibCoff20;
        private TextBox textBoxEpUdfCalibCoff13;
        private TextBox textBoxEpUdfCalibCoff12;
        private TextBox textBoxEpUdfCalibCoff11;
        private TextBox textBoxEpUdfCalibCoff10;
        private TextBox textBoxEpUdfCalibCoff03;
        private TextBox textBoxEpUdfCalibCoff02;
        private TextBox textBoxEpUdfCalibCoff01;
        private TextBox textBoxEpUdfCalibCoff00;
        private TextBox textBoxEpUdfCalibDivRawAD4;
        private TextBox textBoxEpUdfCalibDivRawAD3;
        private TextBox textBoxEpUdfCalibDivRawAD2;
        private TextBox textBoxEpUdfCalibDivRawAD1;
        private TextBox textBoxEpUdfCalibDivRawAD0;
        private Button buttonSetEpUdfCalib;
        private Button buttonGetEpUdfCalib;
        private Label label80;
        private Button buttonGetSN;
        private Button buttonSetSN;
        private TextBox textBoxSN;
        private TextBox textBoxFactoryCalibedAD;
        private Label label109;
        private Button buttonGetEpUdfCalibMethod;
        private Button buttonSetEpUdfCalibMethod;
        private ComboBox comboBoxEpsilonCalibMethod;
        private Label label111;
        private TextBox textBoxTOffset;
        private Label label110;

        /// <summary>
        /// Signature that _subthread_MessageSend uses to pass Message to Invoke.
        /// </summary>
        public delegate void MessageHandler(MessageEventArgs e);
    }
}
