/*
 * Hosts a Windows Forms panel that drives one soil sensor through a CommSrviceSIS10 worker. Every
 * button or refresh builds a CommRequest, which holds a numeric command code and a list of 16-bit
 * DataUnion values, and hands it to the service, whose DoWork runs on its own thread. Replies come
 * back through the MessageSend event and are marshalled onto the UI thread by Invoke. Message then
 * dispatches on the reply's command, scales the raw register values and writes them into text
 * boxes and combo boxes. Most write replies queue the matching read, so the form shows what the
 * device now holds. commService is the shared state: non-null means communication is running, Stop
 * clears it, and the Get/Set helpers dereference it, so Start must come first.
 */
using Com.DrasaRen.SensorOneSet.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace Com.DrasaRen.SensorOneSet.GUI.SIS10
{
	/// <summary>
	/// Implements ICommController and registers itself with CommPortManager in the constructor, so
	/// the manager's StopAllCommController call made at start-up reaches instances of this panel as
	/// well.
	/// </summary>
	public class UCSIS10 : UserControl, ICommController
	{
		/// <summary>
		/// Imports the Win32 GetFocus function, which returns the handle of the window with
		/// keyboard focus in the calling thread's message queue, or IntPtr.Zero when none has
		/// focus.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "GetFocus", CharSet=CharSet.Auto)]
		internal static extern IntPtr GetFocus();

		/// <summary>
		/// Assigning through this property stores the parameters and immediately rebuilds the
		/// summary text via setCommParams, so the value must be non-null. Assigning the public
		/// field directly, as the start handler does, skips that refresh.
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
				// Must run after the field is set, because setCommParams reads every value from
				// this.deviceCommParams.
				this.setCommParams();
			}
		}

		/// <summary>
		/// Holds the port settings of the current session. It is null between Stop and the next
		/// start, when it is taken from GlobalData or from the parameter dialog.
		/// </summary>
		public DeviceCommParams deviceCommParams = null;

		/// <summary>
		/// Worker for the current session. It is created on every start and set back to null by
		/// Stop, and IsRunning reports exactly whether it is non-null.
		/// </summary>
		private CommSrviceSIS10 commService = null;

		/// <summary>
		/// Display unit for conductivity, cycled by labelECUnit_Click. It only affects how the next
		/// measurement reply is formatted: the raw device value is shown unchanged for the uS/cm
		/// setting and divided by 1000 for the other two.
		/// </summary>
		private int ecUnit = SIS10DataModel.ECUNIT_US_CM;

		/// <summary>
		/// Display unit for salinity, cycled by labelSaltUnit_Click and applied when the next
		/// measurement reply is formatted.
		/// </summary>
		private int saltUnit = SIS10DataModel.SALTUNIT_MG_L;

		/// <summary>
		/// Display unit cycled by labelTDSUnit_Click, which the designer wires to clicks on
		/// labelNUnit.
		/// </summary>
		private int tdsUnit = SIS10DataModel.TDSUNIT_MG_L;

		/// <summary>
		/// The five segment-boundary boxes. Index i matches data[i] of the segment read reply and
		/// the order in which SetEpsilonCalibSeg sends values, so the order built in the Load
		/// handler must not change.
		/// </summary>
		private TextBox[] arrayEpCalibSeg;

		/// <summary>
		/// A 4x4 grid of coefficient boxes: the row is the segment interval and the column is the
		/// coefficient index. On the wire every cell takes two consecutive 16-bit data units,
		/// because each coefficient is a 4-byte float.
		/// </summary>
		private TextBox[][] arrayEpCalibSegCoff;

		public UCSIS10()
		{
			this.InitializeComponent();
			// Registration with the port manager happens once per instance, right after the
			// designer controls exist.
			CommPortManager.GetInstance().AddCloseableWindow(this);
		}

		/// <summary>
		/// Starts a session: picks the port parameters, creates the worker service and its thread,
		/// then queues the initial reads. Clicking it again while running replaces commService only
		/// after StopAllCommController has been asked to stop every registered controller.
		/// </summary>
		private void buttonStartComm_Click(object sender, EventArgs e)
		{
			// Runs before the new service is created, so other registered controllers are asked to
			// stop before this panel opens its own port.
			CommPortManager.GetInstance().StopAllCommController();
			// Takes the parameters preselected elsewhere and clears the global at once, so a later
			// start does not reuse the same selection without it being chosen again.
			this.deviceCommParams = GlobalData.SelectedDeviceCommParams;
			GlobalData.SelectedDeviceCommParams = null;
			// With no preselection the user must pick the parameters; cancelling the dialog
			// returns before anything is created, and the buttons stay in the stopped state.
			if (this.deviceCommParams == null)
			{
				FormDeviceCommParams formDeviceCommParams = new FormDeviceCommParams();
				DialogResult dialogResult = formDeviceCommParams.ShowDialog();
				if (dialogResult != DialogResult.OK)
				{
					return;
				}
				this.deviceCommParams = formDeviceCommParams.deviceCommParams;
				// Refreshes the summary explicitly, because the field was assigned directly rather
				// than through the property; the preselected path above does not refresh it here.
				this.setCommParams();
			}
			// Subscribes to MessageSend before the thread starts, so replies to the first requests
			// reach Message.
			this.commService = new CommSrviceSIS10(this.deviceCommParams);
			this.commService.MessageSend += new CommSrviceSIS10.MessageEventHandler(this._subthread_MessageSend);
			Thread thread = new Thread(new ThreadStart(this.commService.DoWork));
			// Language index 0 selects zh-CN and any other value selects en-US. The culture is set
			// on the worker thread, so resource lookups made on that thread follow the chosen
			// language.
			int languageIdx = Com.DrasaRen.SensorOneSet.Properties.Settings.Default.LANGUAGE_IDX;
			if (languageIdx == 0)
			{
				thread.CurrentUICulture = new CultureInfo("zh-CN");
			}
			else
			{
				thread.CurrentUICulture = new CultureInfo("en-US");
			}
			thread.Name = "CommServiceSIS10";
			thread.Start();
			// Busy-waits until the worker thread reports alive, so the initial requests are added
			// only once DoWork has begun.
			while (thread.IsAlive == false)
			{
			}
			// Queues the initial reads; their replies arrive one by one through Message.
			this.RefreshDeviceParams();
			this.buttonStartComm.Enabled = false;
			this.buttonStopComm.Enabled = true;
			// A marquee bar is the only visual sign that a session is running; Stop switches it
			// back to Blocks.
			this.progressBar.Style = ProgressBarStyle.Marquee;
		}

		/// <summary>
		/// Queues seven reads in a fixed order: module info, device name and version, serial
		/// settings, measurements, soil type, segment boundaries and segment coefficients. Each
		/// reply is handled independently in Message. The method does not check IsRunning, so
		/// commService must already be set; the NPK coefficients, ranges and calibration values are
		/// not included and have their own buttons.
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

		private void buttonStopComm_Click(object sender, EventArgs e)
		{
			this.Stop();
		}

		/// <summary>
		/// Binds every combo box to its SIS10DataModel list, using the Name property for display
		/// and the Value property for SelectedValue. It also sets the stopped-state buttons and
		/// builds the text-box arrays that Message and the segment setters index into.
		/// </summary>
		private void UCSIS10_Load(object sender, EventArgs e)
		{
			this.comboBoxUsartProtocol.DataSource = SIS10DataModel.commProtocol;
			this.comboBoxUsartProtocol.DisplayMember = "Name";
			this.comboBoxUsartProtocol.ValueMember = "Value";
			this.comboBoxUsartBaudrate.DataSource = SIS10DataModel.commBaudrate;
			this.comboBoxUsartBaudrate.DisplayMember = "Name";
			this.comboBoxUsartBaudrate.ValueMember = "Value";
			this.comboBoxUsartDataBits.DataSource = SIS10DataModel.commDatabits;
			this.comboBoxUsartDataBits.DisplayMember = "Name";
			this.comboBoxUsartDataBits.ValueMember = "Value";
			// SelectedIndex -1 leaves the box empty until a device reply sets SelectedValue.
			// Protocol and baud rate keep the data-binding default of the first entry.
			this.comboBoxUsartDataBits.SelectedIndex = -1;
			this.comboBoxUsartParity.DataSource = SIS10DataModel.commParity;
			this.comboBoxUsartParity.DisplayMember = "Name";
			this.comboBoxUsartParity.ValueMember = "Value";
			this.comboBoxUsartParity.SelectedIndex = -1;
			this.comboBoxUsartStopBits.DataSource = SIS10DataModel.commStopbits;
			this.comboBoxUsartStopBits.DisplayMember = "Name";
			this.comboBoxUsartStopBits.ValueMember = "Value";
			this.comboBoxUsartStopBits.SelectedIndex = -1;
			this.comboBoxSensorType.DataSource = SIS10DataModel.sensorType;
			this.comboBoxSensorType.DisplayMember = "Name";
			this.comboBoxSensorType.ValueMember = "Value";
			this.comboBoxSensorType.SelectedIndex = -1;
			this.comboBoxOutputType.DataSource = SIS10DataModel.outputType;
			this.comboBoxOutputType.DisplayMember = "Name";
			this.comboBoxOutputType.ValueMember = "Value";
			this.comboBoxOutputType.SelectedIndex = -1;
			this.comboBoxECUpperRange.DataSource = SIS10DataModel.ecUpperRange;
			this.comboBoxECUpperRange.DisplayMember = "Name";
			this.comboBoxECUpperRange.ValueMember = "Value";
			this.comboBoxECUpperRange.SelectedIndex = -1;
			this.comboBoxMSUpperRange.DataSource = SIS10DataModel.msUpperRange;
			this.comboBoxMSUpperRange.DisplayMember = "Name";
			this.comboBoxMSUpperRange.ValueMember = "Value";
			this.comboBoxMSUpperRange.SelectedIndex = -1;
			this.comboBoxVwcEcCompensate.DataSource = SIS10DataModel.ecVwcEcCompensate;
			this.comboBoxVwcEcCompensate.DisplayMember = "Name";
			this.comboBoxVwcEcCompensate.ValueMember = "Value";
			this.comboBoxVwcEcCompensate.SelectedIndex = -1;
			this.comboBoxTempSensorSel.DataSource = SIS10DataModel.tempSensorSel;
			this.comboBoxTempSensorSel.DisplayMember = "Name";
			this.comboBoxTempSensorSel.ValueMember = "Value";
			this.comboBoxTempSensorSel.SelectedIndex = -1;
			this.comboBoxSoilType.DataSource = SIS10DataModel.soilType;
			this.comboBoxSoilType.DisplayMember = "Name";
			this.comboBoxSoilType.ValueMember = "Value";
			// Soil type starts on the first entry rather than empty, so a soil-type write before
			// any read still has a selection to send.
			this.comboBoxSoilType.SelectedIndex = 0;

			this.comboBoxTempUnit.DataSource = SIS10DataModel.tempUnit;
			this.comboBoxTempUnit.DisplayMember = "Name";
			this.comboBoxTempUnit.ValueMember = "Value";
			this.comboBoxTempUnit.SelectedIndex = -1;

			this.buttonStartComm.Enabled = true;
			this.buttonStopComm.Enabled = false;
			this.progressBar.Style = ProgressBarStyle.Blocks;
			// Attaches ControlMoveResize to the factory-configuration and VWC calibration group
			// boxes, using this panel as the host.
			ControlMoveResize controlMoveResize = new ControlMoveResize(this.groupBoxFactoryConfig, this);
			this.groupBoxFactoryConfig.Visible = true;
			ControlMoveResize controlMoveResize2 = new ControlMoveResize(this.groupBoxVWCUDF, this);
			this.groupBoxVWCUDF.Visible = true;
			// The factory group is made visible only for the helper's setup and then hidden, while
			// the VWC group stays visible.
			this.groupBoxFactoryConfig.Visible = false;
			// Manufacturing date, time and serial number are shown but not editable, and the fill
			// and write buttons are hidden, so module info cannot be written from the visible UI.
			this.textBoxDeviceManuDate.Enabled = false;
			this.textBoxDeviceManuTime.Enabled = false;
			this.textBoxDeviceSerNo.Enabled = false;
			this.buttonFillModInfo.Visible = false;
			this.buttonSetModInfo.Visible = false;
			// The box order defines the segment index: entry 0 receives data[0] of the segment
			// reply and is sent first.
			this.arrayEpCalibSeg = new TextBox[] 
			{
				this.textBoxEpsilonCalibSeg0, this.textBoxEpsilonCalibSeg1, this.textBoxEpsilonCalibSeg2, this.textBoxEpsilonCalibSeg3, this.textBoxEpsilonCalibSeg4
			};
			// Row k holds the four coefficients of the interval between boundaries k and k+1,
			// matching both the reply decoding (j / 8) and the row-major send order.
			this.arrayEpCalibSegCoff = new TextBox[][]
			{
				new TextBox[] 
				{
					this.textBoxEpCalibSeg01Coff0, this.textBoxEpCalibSeg01Coff1, this.textBoxEpCalibSeg01Coff2, this.textBoxEpCalibSeg01Coff3
				},
				new TextBox[] 
				{
					this.textBoxEpCalibSeg12Coff0, this.textBoxEpCalibSeg12Coff1, this.textBoxEpCalibSeg12Coff2, this.textBoxEpCalibSeg12Coff3
				},
				new TextBox[] 
				{
					this.textBoxEpCalibSeg23Coff0, this.textBoxEpCalibSeg23Coff1, this.textBoxEpCalibSeg23Coff2, this.textBoxEpCalibSeg23Coff3
				},
				new TextBox[] 
				{
					this.textBoxEpCalibSeg34Coff0, this.textBoxEpCalibSeg34Coff1, this.textBoxEpCalibSeg34Coff2, this.textBoxEpCalibSeg34Coff3
				}
			};
		}

		/// <summary>
		/// Called on the worker thread. Invoke runs Message synchronously on the UI thread, so the
		/// worker is blocked until Message returns, including while a message box opened inside
		/// Message is still showing. Any exception, whether from Invoke itself (for example after
		/// the control is disposed) or thrown inside Message, is discarded and that reply leaves no
		/// trace on screen.
		/// </summary>
		private void _subthread_MessageSend(object sender, MessageEventArgs e)
		{
			try
			{
				UCSIS10.MessageHandler method = new UCSIS10.MessageHandler(this.Message);
				base.Invoke(method, new object[]
				{
					e
				});
			}
			catch (Exception ex)
			{
			}
		}

		/// <summary>
		/// Writes the time-stamped text to the status box and shows the same text in a modal box;
		/// used for the module-info and serial-settings write replies.
		/// </summary>
		private void SetCurrentStatusAndShowMessage(string message)
		{
			this.textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
			MessageBox.Show(this.textBoxCurrentStatus.Text);
		}

		/// <summary>
		/// Prefixes the message with the local time using DateTime's default string form and
		/// replaces any previous status.
		/// </summary>
		private void SetCurrentStatus(string message)
		{
			this.textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
		}

		/// <summary>
		/// Dispatches one device reply on the UI thread. The status box turns red for any non-zero
		/// errorCode and light green otherwise, before the switch, so a reply with an unhandled
		/// command still changes the colour. Read replies fill controls only on success. Write
		/// replies show a message box and then usually queue the matching read, so a failed write
		/// still ends with the controls showing the device's current values.
		/// </summary>
		public void Message(MessageEventArgs e)
		{
			CommResponse commResponse = e.commRespose;
			// The reply's integer command is cast to ENUM_COMMAND_SIS10; values without a case
			// fall through the switch and only affect the colour.
			ENUM_COMMAND_SIS10 command = (ENUM_COMMAND_SIS10)commResponse.command;
			if (commResponse.errorCode != 0)
			{
				this.textBoxCurrentStatus.BackColor = Color.Red;
			}
			else
			{
				this.textBoxCurrentStatus.BackColor = Color.LightGreen;
			}
			switch (command)
			{
				// Measurement reply: eight 16-bit units in order: temperature, moisture,
				// conductivity, salinity, N, P, K and permittivity.
				case ENUM_COMMAND_SIS10.GET_MEASVALUE:
				{
					if (commResponse.errorCode != 0)
					{
						this.SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_FAIL") + "\t" + commResponse.errorText);
					}
					else
					{
						// Temperature is signed and scaled by 100; for example raw -125 is shown
						// as -1.25.
						short rawValue = commResponse.data[0].SHORT16_0;
						this.textBoxMSVTemp.Text = ((float)rawValue / 100d).ToString();
						rawValue = commResponse.data[1].SHORT16_0;
						// Moisture is also sent as hundredths; raw 3150 is shown as 31.5.
						this.textBoxVWC.Text = ((float)rawValue / 100d).ToString();
						rawValue = commResponse.data[2].SHORT16_0;
						// Conductivity is converted according to ecUnit. For raw 1530 the uS/cm
						// setting shows "1530", and dS/m or mS/cm show 1530 / 1000 = "1.530". The
						// unit label is rewritten together with the value, so label and number
						// always match.
						float ecValue = (float)rawValue;
						if (this.ecUnit == SIS10DataModel.ECUNIT_US_CM)
						{
							this.textBoxECTempCalibed.Text = ecValue.ToString("0");
							this.labelECUnit.Text = "uS/cm";
						}
						if (this.ecUnit == SIS10DataModel.ECUNIT_DS_M)
						{
							ecValue /= 1000f;
							this.textBoxECTempCalibed.Text = ecValue.ToString("0.000");
							this.labelECUnit.Text = "dS/m";
						}
						if (this.ecUnit == SIS10DataModel.ECUNIT_MS_CM)
						{
							ecValue /= 1000f;
							this.textBoxECTempCalibed.Text = ecValue.ToString("0.000");
							this.labelECUnit.Text = "mS/cm";
						}
						// Salinity follows saltUnit, and the unit label is rewritten together with
						// the value.
						rawValue = commResponse.data[3].SHORT16_0;
						float saltValue = (float)rawValue;

						if (this.saltUnit == SIS10DataModel.SALTUNIT_MG_L)
						{
							this.textBoxSalt.Text = saltValue.ToString("0");
							this.labelSaltUnit.Text = "mg/L";
						}
						if (this.saltUnit == SIS10DataModel.SALTUNIT_PPM)
						{
							// The ppm branch formats the unscaled raw value with three decimals,
							// so raw 420 appears as "420.000".
							this.textBoxSalt.Text = saltValue.ToString("0.000");
							this.labelSaltUnit.Text = "ppm";
						}
						if (this.saltUnit == SIS10DataModel.SALTUNIT_PPT)
						{
							// The ppt branch divides by 1000, so raw 420 appears as "0.420".
							saltValue /= 1000f;
							this.textBoxSalt.Text = saltValue.ToString("0.000");
							this.labelSaltUnit.Text = "ppt";
						}
						// N, P and K are shown as raw integers with no scaling.
						rawValue = commResponse.data[4].SHORT16_0;
						this.textBoxN.Text = ((float)rawValue).ToString();
						rawValue = commResponse.data[5].SHORT16_0;
						this.textBoxP.Text = ((float)rawValue).ToString();
						rawValue = commResponse.data[6].SHORT16_0;
						this.textBoxK.Text = ((float)rawValue).ToString();

						rawValue = commResponse.data[7].SHORT16_0;
						// Permittivity is sent as hundredths; raw 2350 is shown as 23.5.
						this.textBoxEpsilon.Text = ((float)rawValue / 100d).ToString();
						this.SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_OK") + "\t" + commResponse.errorText);
					}
					break;
				}
				// Soil-type reply: data[0] is the soil type and data[1] the temperature unit, and
				// both are selected by value in their combo boxes.
				case ENUM_COMMAND_SIS10.GET_SOILTYPE:
				{
					if (commResponse.errorCode != 0)
					{
						this.SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.ResourcesSIS10.ResourceManager.GetString("GET_SOILTYPE_FAIL") + "\t" + commResponse.errorText);
					}
					else
					{
						ushort rawValue = commResponse.data[0].USHORT16_0;
						this.comboBoxSoilType.SelectedValue = (int)rawValue;

						rawValue = commResponse.data[1].USHORT16_0;
						comboBoxTempUnit.SelectedValue = (int)rawValue;
						// The temperature label switches to ℃ only for CONST_TEMPUNIT_C; every
						// other unit value shows ℉.
						if (rawValue == SIS10DataModel.CONST_TEMPUNIT_C)
						{
							this.labelTempUnit.Text = "℃";
						}
						else
						{
							this.labelTempUnit.Text = "℉";
						}

						this.SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.ResourcesSIS10.ResourceManager.GetString("GET_SOILTYPE_OK") + "\t" + commResponse.errorText);
					}
					break;
				}
				// Write reply for soil type. Success and failure both open a modal box, and the
				// soil type is then re-read either way.
				case ENUM_COMMAND_SIS10.SET_SOILTYPE:
				{
					if (commResponse.errorCode != 0)
					{
						string message = Com.DrasaRen.SensorOneSet.Properties.ResourcesSIS10.ResourceManager.GetString("SET_SOILTYPE_FAIL") + "\t" + commResponse.errorText;
						MessageBox.Show(message);
						this.SetCurrentStatus(message);
					}
					else
					{
						string message = Com.DrasaRen.SensorOneSet.Properties.ResourcesSIS10.ResourceManager.GetString("SET_SOILTYPE_OK") + "\t" + commResponse.errorText;
						MessageBox.Show(message);
						this.SetCurrentStatus(message);
					}
					this.GetSoilType();
					break;
				}
				// Coefficient reply: four unsigned units for N, P, K and salt, shown unscaled.
				case ENUM_COMMAND_SIS10.GET_COFF_NPK:
				{
					if (commResponse.errorCode != 0)
					{
						this.SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.ResourcesSIS10.ResourceManager.GetString("GET_COFFNPK_FAIL") + "\t" + commResponse.errorText);
					}
					else
					{
						ushort rawValue = commResponse.data[0].USHORT16_0;
						this.textBoxCoffN.Text = rawValue.ToString();
						rawValue = commResponse.data[1].USHORT16_0;
						this.textBoxCoffP.Text = rawValue.ToString();
						rawValue = commResponse.data[2].USHORT16_0;
						this.textBoxCoffK.Text = rawValue.ToString();

						rawValue = commResponse.data[3].USHORT16_0;
						this.textBoxCoffSALT.Text = rawValue.ToString();
						this.SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.ResourcesSIS10.ResourceManager.GetString("GET_COFFNPK_OK") + "\t" + commResponse.errorText);
					}
					break;
				}
				case ENUM_COMMAND_SIS10.SET_COFF_NPK:
				{
					if (commResponse.errorCode != 0)
					{
						string message = Com.DrasaRen.SensorOneSet.Properties.ResourcesSIS10.ResourceManager.GetString("SET_COFFNPK_FAIL") + "\t" + commResponse.errorText;
						MessageBox.Show(message);
						this.SetCurrentStatus(message);
					}
					else
					{
						string message = Com.DrasaRen.SensorOneSet.Properties.ResourcesSIS10.ResourceManager.GetString("SET_COFFNPK_OK") + "\t" + commResponse.errorText;
						MessageBox.Show(message);
						this.SetCurrentStatus(message);
					}
					this.GetCoffNPK();
					break;
				}
				// Temperature-calibration reply: a signed value in hundredths shown with two
				// decimals; raw -50 is shown as "-0.50".
				case ENUM_COMMAND_SIS10.GET_TEMPCALIB:
				{
					if (commResponse.errorCode != 0)
					{
						this.SetCurrentStatus("读取温度校准失败\t" + commResponse.errorText);
					}
					else
					{
						short rawValue = commResponse.data[0].SHORT16_0;
						this.textBoxTempCalib.Text = ((float)((float)rawValue / 100d)).ToString("0.00");
						this.SetCurrentStatus("读取温度校准成功\t" + commResponse.errorText);
					}
					break;
				}
				case ENUM_COMMAND_SIS10.SET_TEMPCALIB:
				{
					if (commResponse.errorCode != 0)
					{
						string message = "设置温度校准失败\t" + commResponse.errorText;
						MessageBox.Show(message);
						this.SetCurrentStatus(message);
					}
					else
					{
						string message = "设置温度校准成功\t" + commResponse.errorText;
						MessageBox.Show(message);
						this.SetCurrentStatus(message);
					}
					// The calibration is re-read after every write attempt, so the box reflects
					// the device and not the typed value.
					this.GetTempCalib();
					break;
				}
				// Segment-boundary reply. Each unsigned unit is divided by 100 and written to
				// arrayEpCalibSeg[i], so the reply must not contain more than five units.
				case ENUM_COMMAND_SIS10.GET_EPCALIBSEG:
				{
					if (commResponse.errorCode != 0)
					{
						this.SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.ResourcesSIS10.ResourceManager.GetString("GET_EPCALIBSEG_FAIL") + "\t" + commResponse.errorText);
					}
					else
					{
						this.SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.ResourcesSIS10.ResourceManager.GetString("GET_EPCALIBSEG_OK") + "\t" + commResponse.errorText);
						// When "keep coefficients" is checked, the reply is acknowledged in the
						// status line but the table is left as typed, and a locked-table message
						// box is shown instead.
						if (!this.checkBoxKeepCoffs.Checked)
						{
							for (int i = 0; i < commResponse.data.Count; i++)
							{
								ushort rawValue = commResponse.data[i].USHORT16_0;
								// Boundary values are hundredths: raw 1250 is shown as 12.5.
								this.arrayEpCalibSeg[i].Text = ((float)((float)rawValue / 100d)).ToString();
							}
						}
						else
						{
							MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.ResourcesSIS10.ResourceManager.GetString("UDF_TABLEDATA_LOCKED"));
						}
					}
					break;
				}
				case ENUM_COMMAND_SIS10.SET_EPCALIBSEG:
				{
					if (commResponse.errorCode != 0)
					{
						string message = Com.DrasaRen.SensorOneSet.Properties.ResourcesSIS10.ResourceManager.GetString("SET_EPCALIBSEG_FAIL") + "\t" + commResponse.errorText;
						MessageBox.Show(message);
						this.SetCurrentStatus(message);
					}
					else
					{
						string message = Com.DrasaRen.SensorOneSet.Properties.ResourcesSIS10.ResourceManager.GetString("SET_EPCALIBSEG_OK") + "\t" + commResponse.errorText;
						MessageBox.Show(message);
						this.SetCurrentStatus(message);
					}
					// A segment write triggers reads of both boundaries and coefficients, because
					// the two tables are shown and edited together.
					this.GetEpsilonCalibSeg();
					this.GetEpsilonCalibSegCoff();
					break;
				}
				// Coefficient reply: every float takes two consecutive units, so j advances by 2.
				// The keep-coefficients check works as it does for the boundaries.
				case ENUM_COMMAND_SIS10.GET_EPCALIBSEGCOFF:
				{
					if (commResponse.errorCode != 0)
					{
						this.SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.ResourcesSIS10.ResourceManager.GetString("GET_EPCALIBSEGCOFF_FAIL") + "\t" + commResponse.errorText);
					}
					else
					{
						this.SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.ResourcesSIS10.ResourceManager.GetString("GET_EPCALIBSEGCOFF_OK") + "\t" + commResponse.errorText);
						if (!this.checkBoxKeepCoffs.Checked)
						{
							for (int j = 0; j < commResponse.data.Count; j += 2)
							{
								// Rebuilds each float from four bytes: both bytes of unit j become
								// bytes 0 and 1 and both bytes of unit j+1 become bytes 2 and 3.
								// This is the exact reverse of the split in
								// SetEpsilonCalibSegCoff.
								DataUnion dataUnion = default(DataUnion);
								dataUnion.UBYTE8_0 = commResponse.data[j].UBYTE8_0;
								dataUnion.UBYTE8_1 = commResponse.data[j].UBYTE8_1;
								dataUnion.UBYTE8_2 = commResponse.data[j + 1].UBYTE8_0;
								dataUnion.UBYTE8_3 = commResponse.data[j + 1].UBYTE8_1;
								// Eight units make one row of four coefficients. For example j =
								// 10 gives row 10 / 8 = 1 and column (10 % 8) / 2 = 1, so the box
								// is textBoxEpCalibSeg12Coff1.
								TextBox textBox = this.arrayEpCalibSegCoff[j / 8][j % 8 / 2];
								textBox.Text = dataUnion.Float0.ToString();
							}
						}
						else
						{
							MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.ResourcesSIS10.ResourceManager.GetString("UDF_TABLEDATA_LOCKED"));
						}
					}
					break;
				}
				case ENUM_COMMAND_SIS10.SET_EPCALIBSEGCOFF:
				{
					if (commResponse.errorCode != 0)
					{
						string message = Com.DrasaRen.SensorOneSet.Properties.ResourcesSIS10.ResourceManager.GetString("SET_EPCALIBSEGCOFF_FAIL") + "\t" + commResponse.errorText;
						MessageBox.Show(message);
						this.SetCurrentStatus(message);
					}
					else
					{
						string message = Com.DrasaRen.SensorOneSet.Properties.ResourcesSIS10.ResourceManager.GetString("SET_EPCALIBSEGCOFF_OK") + "\t" + commResponse.errorText;
						MessageBox.Show(message);
						this.SetCurrentStatus(message);
					}
					// Same follow-up as the segment write: both tables are re-read.
					this.GetEpsilonCalibSeg();
					this.GetEpsilonCalibSegCoff();
					break;
				}
				// Air calibration reply: the raw unsigned value is shown, and the box turns yellow
				// when it lies outside FACTORY_AD_AIR_LOW..FACTORY_AD_AIR_HIGH; the bounds
				// themselves count as in range.
				case ENUM_COMMAND_SIS10.GET_ENGCALIBAIR:
				{
					if (commResponse.errorCode != 0)
					{
						this.SetCurrentStatus("读取空气标定失败\t" + commResponse.errorText);
					}
					else
					{
						ushort rawValue = commResponse.data[0].USHORT16_0;
						this.textBoxCalibAir.Text = rawValue.ToString();
						if (rawValue > SIS10DataModel.FACTORY_AD_AIR_HIGH || rawValue < SIS10DataModel.FACTORY_AD_AIR_LOW)
						{
							this.textBoxCalibAir.BackColor = Color.Yellow;
						}
						else
						{
							this.textBoxCalibAir.BackColor = Color.White;
						}
						this.SetCurrentStatus("读取空气标定成功\t" + commResponse.errorText);
					}
					break;
				}
				case ENUM_COMMAND_SIS10.SET_ENGCALIBAIR:
				{
					if (commResponse.errorCode != 0)
					{
						string message = "设置空气标定失败\t" + commResponse.errorText;
						MessageBox.Show(message);
						this.SetCurrentStatus(message);
					}
					else
					{
						string message = "设置空气标定成功\t" + commResponse.errorText;
						MessageBox.Show(message);
						this.SetCurrentStatus(message);
					}
					// Runs after both the fixed-value and the typed-value air writes, since they
					// share one command code.
					this.GetCalibAir();
					break;
				}
				// Water calibration reply, checked against
				// FACTORY_AD_WATER_LOW..FACTORY_AD_WATER_HIGH the same way as the air value.
				case ENUM_COMMAND_SIS10.GET_ENGCALIBWATER:
				{
					if (commResponse.errorCode != 0)
					{
						this.SetCurrentStatus("读取纯水标定失败\t" + commResponse.errorText);
					}
					else
					{
						ushort rawValue = commResponse.data[0].USHORT16_0;
						this.textBoxCalibWater.Text = rawValue.ToString();
						if (rawValue > SIS10DataModel.FACTORY_AD_WATER_HIGH || rawValue < SIS10DataModel.FACTORY_AD_WATER_LOW)
						{
							this.textBoxCalibWater.BackColor = Color.Yellow;
						}
						else
						{
							this.textBoxCalibWater.BackColor = Color.White;
						}
						this.SetCurrentStatus("读取纯水标定成功\t" + commResponse.errorText);
					}
					break;
				}
				case ENUM_COMMAND_SIS10.SET_ENGCALIBWATER:
				{
					if (commResponse.errorCode != 0)
					{
						string message = "设置纯水标定失败\t" + commResponse.errorText;
						MessageBox.Show(message);
						this.SetCurrentStatus(message);
					}
					else
					{
						string message = "设置纯水标定成功\t" + commResponse.errorText;
						MessageBox.Show(message);
						this.SetCurrentStatus(message);
					}
					this.GetCalibWater();
					break;
				}
				// Sensor type is selected by value; the combo box is bound to
				// SIS10DataModel.sensorType, so the reply value is matched against that list's
				// Value members.
				case ENUM_COMMAND_SIS10.GET_SENSORTYPE:
				{
					if (commResponse.errorCode != 0)
					{
						this.SetCurrentStatus("读取传感器类型失败\t" + commResponse.errorText);
					}
					else
					{
						this.SetCurrentStatus("读取传感器类型成功\t" + commResponse.errorText);
						ushort rawValue = commResponse.data[0].USHORT16_0;
						this.comboBoxSensorType.SelectedValue = (int)rawValue;
					}
					break;
				}
				case ENUM_COMMAND_SIS10.SET_SENSORTYPE:
				{
					if (commResponse.errorCode != 0)
					{
						string message = "设置传感器类型失败\t" + commResponse.errorText;
						MessageBox.Show(message);
						this.SetCurrentStatus(message);
					}
					else
					{
						string message = "设置传感器类型成功\t" + commResponse.errorText;
						MessageBox.Show(message);
						this.SetCurrentStatus(message);
					}
					this.GetSensorType();
					break;
				}
				// Output type is selected by value in the same way.
				case ENUM_COMMAND_SIS10.GET_OUTPUTTYPE:
				{
					if (commResponse.errorCode != 0)
					{
						this.SetCurrentStatus("读取输出类型失败\t" + commResponse.errorText);
					}
					else
					{
						this.SetCurrentStatus("读取输出类型成功\t" + commResponse.errorText);
						this.comboBoxOutputType.SelectedValue = (int)commResponse.data[0].USHORT16_0;
					}
					break;
				}
				case ENUM_COMMAND_SIS10.SET_OUTPUTTYPE:
				{
					if (commResponse.errorCode != 0)
					{
						string message = "设置输出类型失败\t" + commResponse.errorText;
						MessageBox.Show(message);
						this.SetCurrentStatus(message);
					}
					else
					{
						string message = "设置输出类型成功\t" + commResponse.errorText;
						MessageBox.Show(message);
						this.SetCurrentStatus(message);
					}
					this.GetOutputType();
					break;
				}
				case ENUM_COMMAND_SIS10.GET_MSUPPERRANGE:
				{
					if (commResponse.errorCode != 0)
					{
						this.SetCurrentStatus("读取最大含水量失败\t" + commResponse.errorText);
					}
					else
					{
						this.SetCurrentStatus("读取最大含水量成功\t" + commResponse.errorText);
						ushort rawValue = commResponse.data[0].USHORT16_0;
						this.comboBoxMSUpperRange.SelectedValue = (int)rawValue;
					}
					break;
				}
				// This write reply only reports the result; the range is not re-read afterwards
				// and must be refreshed with its Get button.
				case ENUM_COMMAND_SIS10.SET_MSUPPERRANGE:
				{
					if (commResponse.errorCode != 0)
					{
						string message = "设置最大含水量失败\t" + commResponse.errorText;
						MessageBox.Show(message);
						this.SetCurrentStatus(message);
					}
					else
					{
						string message = "设置最大含水量成功\t" + commResponse.errorText;
						MessageBox.Show(message);
						this.SetCurrentStatus(message);
					}
					break;
				}
				// EC upper range is selected by value in comboBoxECUpperRange.
				case ENUM_COMMAND_SIS10.GET_ECUPPERRANGE:
				{
					if (commResponse.errorCode != 0)
					{
						this.SetCurrentStatus("读取最大电导率失败\t" + commResponse.errorText);
					}
					else
					{
						this.SetCurrentStatus("读取最大电导率成功\t" + commResponse.errorText);
						ushort rawValue = commResponse.data[0].USHORT16_0;
						this.comboBoxECUpperRange.SelectedValue = (int)rawValue;
					}
					break;
				}
				case ENUM_COMMAND_SIS10.SET_ECUPPERRANGE:
				{
					if (commResponse.errorCode != 0)
					{
						string message = "设置最大电导率失败\t" + commResponse.errorText;
						MessageBox.Show(message);
						this.SetCurrentStatus(message);
					}
					else
					{
						string message = "设置最大电导率成功\t" + commResponse.errorText;
						MessageBox.Show(message);
						this.SetCurrentStatus(message);
					}
					this.GetECUpperRange();
					break;
				}
				// Compensation setting is selected by value; the write reply below re-reads it.
				case ENUM_COMMAND_SIS10.GET_VWCECCOMPENSATE:
				{
					if (commResponse.errorCode != 0)
					{
						this.SetCurrentStatus("读取水分电导率补偿失败\t" + commResponse.errorText);
					}
					else
					{
						this.SetCurrentStatus("读取水分电导率补偿成功\t" + commResponse.errorText);
						ushort rawValue = commResponse.data[0].USHORT16_0;
						this.comboBoxVwcEcCompensate.SelectedValue = (int)rawValue;
					}
					break;
				}
				case ENUM_COMMAND_SIS10.SET_VWCECCOMPENSATE:
				{
					if (commResponse.errorCode != 0)
					{
						string message = "设置水分电导率补偿失败\t" + commResponse.errorText;
						MessageBox.Show(message);
						this.SetCurrentStatus(message);
					}
					else
					{
						string message = "设置水分电导率补偿成功\t" + commResponse.errorText;
						MessageBox.Show(message);
						this.SetCurrentStatus(message);
					}
					this.GetVwcEcCompensate();
					break;
				}
				// Temperature-sensor selection is selected by value; the write reply below
				// re-reads it.
				case ENUM_COMMAND_SIS10.GET_TEMPSENSORSEL:
				{
					if (commResponse.errorCode != 0)
					{
						this.SetCurrentStatus("读取温度传感器选择失败\t" + commResponse.errorText);
					}
					else
					{
						this.SetCurrentStatus("读取温度传感器选择成功\t" + commResponse.errorText);
						ushort rawValue = commResponse.data[0].USHORT16_0;
						this.comboBoxTempSensorSel.SelectedValue = (int)rawValue;
					}
					break;
				}
				case ENUM_COMMAND_SIS10.SET_TEMPSENSORSEL:
				{
					if (commResponse.errorCode != 0)
					{
						string message = "设置温度传感器选择失败\t" + commResponse.errorText;
						MessageBox.Show(message);
						this.SetCurrentStatus(message);
					}
					else
					{
						string message = "设置温度传感器选择成功\t" + commResponse.errorText;
						MessageBox.Show(message);
						this.SetCurrentStatus(message);
					}
					this.GetTempSensorSel();
					break;
				}
				// Raw AD reply: data[0] fills the moisture raw AD box and data[1] the EC raw AD
				// box, both unscaled.
				case ENUM_COMMAND_SIS10.GET_FACTORYRAWAD:
				{
					if (commResponse.errorCode != 0)
					{
						this.SetCurrentStatus("读取工厂原始AD失败\t" + commResponse.errorText);
					}
					else
					{
						this.SetCurrentStatus("读取工厂原始AD成功\t" + commResponse.errorText);
						ushort rawValue = commResponse.data[0].USHORT16_0;
						this.textBoxFactoryRawAD.Text = rawValue.ToString();


						rawValue = commResponse.data[1].USHORT16_0;
						this.textBoxECFactoryRawAD.Text = rawValue.ToString();
					}
					break;
				}
				// Both EC calibration writes (index 0 and 1, fixed or typed value) end here and
				// re-read both values.
				case ENUM_COMMAND_SIS10.SET_ECCALIB:
				{
					if (commResponse.errorCode != 0)
					{
						string message = "设置EC标定失败\t" + commResponse.errorText;
						MessageBox.Show(message);
						this.SetCurrentStatus(message);
					}
					else
					{
						string message = "设置EC标定成功\t" + commResponse.errorText;
						MessageBox.Show(message);
						this.SetCurrentStatus(message);
					}
					this.GetECCalib();
					break;
				}
				// EC calibration reply: two signed units; data[0] fills the box for index 0 and
				// data[1] the box for index 1, matching the channel numbers that SetECCalib sends.
				case ENUM_COMMAND_SIS10.GET_ECCALIB:
				{
					if (commResponse.errorCode != 0)
					{
						this.SetCurrentStatus("读取EC校准值失败\t" + commResponse.errorText);
					}
					else
					{
						short rawValue = commResponse.data[0].SHORT16_0;
						this.textBoxECCalib0.Text = rawValue.ToString();
						rawValue = commResponse.data[1].SHORT16_0;
						this.textBoxECCalib3.Text = rawValue.ToString();
						this.SetCurrentStatus("读取测量值成功\t" + commResponse.errorText);
					}
					break;
				}
				// Name/version reply: the first unit is compared with MODULEINFO_PRODUCT_SERIES
				// and the second with 10 to decide the product name. The third and fourth units
				// are each shown as a high-byte.low-byte version.
				case ENUM_COMMAND_SIS10.GET_DEVICE_NAMEVERSION:
				{
					if (commResponse.errorCode != 0)
					{
						this.SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_FAIL") + "\t" + commResponse.errorText);
					}
					else
					{
						this.SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_OK") + "\t" + commResponse.errorText);
						// The buffer is sized by MBR_DEVICE_NAMEVERSION_NUM, so the reply must
						// hold at most that many units and at least four.
						short[] nameVersionUnits = new short[(int)SIS10DataModel.MBR_DEVICE_NAMEVERSION_NUM];
						IList<DataUnion> data = commResponse.data;
						for (int j = 0; j < data.Count; j++)
						{
							DataUnion dataUnion = data[j];
							nameVersionUnits[j] = dataUnion.SHORT16_0;
						}
						short productSeries = nameVersionUnits[0];
						short productNumber = nameVersionUnits[1];
						short hwVersion = nameVersionUnits[2];
						short swVersion = nameVersionUnits[3];
						string deviceInfo;
						if (productSeries == SIS10DataModel.MODULEINFO_PRODUCT_SERIES && (ushort)productNumber == SIS10DataModel.MODULEINFO_PRODUCT_NUMBER)
						{
							deviceInfo = Constant.CONST_DEVICE_SIS10;
						}
						else
						{
							deviceInfo = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
						}
						deviceInfo += " ";
						deviceInfo += "Ver";
						// Each version word is split into high and low byte; raw 259 (0x0103)
						// gives 259 / 256 = 1 and 259 % 256 = 3, which prints as "1.3".
						string version = string.Format("{0}.{1}", hwVersion / 256, hwVersion % 256);
						deviceInfo += version;
						deviceInfo += " ";
						version = string.Format("{0}.{1}", swVersion / 256, swVersion % 256);
						deviceInfo += version;
						this.textBoxDeviceInfo.Text = deviceInfo;
					}
					break;
				}
				// Module-info reply: unit 0 is the year, unit 1 the month in the high byte and the
				// day in the low byte, unit 2 the hour and minute packed the same way, and unit 3
				// the serial number.
				case ENUM_COMMAND_SIS10.GET_MODINFO:
				{
					if (commResponse.errorCode != 0)
					{
						this.SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_GET_MODINFO_FAIL") + "\t" + commResponse.errorText);
					}
					else
					{
						this.SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_GET_MODINFO_OK") + "\t" + commResponse.errorText);
						short[] modInfoUnits = new short[SIS10DataModel.MBR_D_MODINFO_NUM + 1];
						IList<DataUnion> data = commResponse.data;
						for (int j = 0; j < data.Count; j++)
						{
							DataUnion dataUnion = data[j];
							modInfoUnits[j] = dataUnion.SHORT16_0;
						}
						// For example unit 1 = 783 gives 783 / 256 = 3 and 783 % 256 = 15, which
						// prints as month 3, day 15; unit 2 = 3589 prints as "14:5" with no zero
						// padding.
						string manuText = string.Format("{0}-{1}-{2}", modInfoUnits[0], modInfoUnits[1] / 256, modInfoUnits[1] % 256);
						this.textBoxDeviceManuDate.Text = manuText;
						manuText = string.Format("{0}:{1}", modInfoUnits[2] / 256, modInfoUnits[2] % 256);
						this.textBoxDeviceManuTime.Text = manuText;
						ushort serNo = (ushort)modInfoUnits[3];
						// The serial number is shown unsigned, so values above 32767 print as they
						// are.
						this.textBoxDeviceSerNo.Text = serNo.ToString();
					}
					break;
				}
				// Module-info write reply uses the modal variant of the status update and then
				// re-reads the module info.
				case ENUM_COMMAND_SIS10.SET_MODINFO:
				{
					if (commResponse.errorCode != 0)
					{
						this.SetCurrentStatusAndShowMessage(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_SET_MODINFO_FAIL") + "\t" + commResponse.errorText);
					}
					else
					{
						this.SetCurrentStatusAndShowMessage(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_SET_MODINFO_OK") + "\t" + commResponse.errorText);
					}
					this.GetModInfo();
					break;
				}
				// Serial-settings reply: eight units in order: address, baud rate, protocol,
				// parity, data bits, stop bits, response delay and active-output interval.
				// buttonSetUsart_Click sends them in this same order.
				case ENUM_COMMAND_SIS10.GET_USART:
				{
					if (commResponse.errorCode != 0)
					{
						this.SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_GET_USART_FAIL") + "\t" + commResponse.errorText);
					}
					else
					{
						this.SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_GET_USART_OK") + "\t" + commResponse.errorText);
						short[] usartUnits = new short[SIS10DataModel.MBR_USART_NUM + 1];
						IList<DataUnion> data = commResponse.data;
						for (int j = 0; j < data.Count; j++)
						{
							DataUnion dataUnion = data[j];
							usartUnits[j] = dataUnion.SHORT16_0;
						}
						this.textBoxUsartAddress.Text = usartUnits[0].ToString();
						// Combo boxes are set by value with the unit widened to int, because their
						// Value members are compared as ints.
						this.comboBoxUsartBaudrate.SelectedValue = (int)usartUnits[1];
						this.comboBoxUsartProtocol.SelectedValue = (int)usartUnits[2];
						this.comboBoxUsartParity.SelectedValue = (int)usartUnits[3];
						this.comboBoxUsartDataBits.SelectedValue = (int)usartUnits[4];
						this.comboBoxUsartStopBits.SelectedValue = (int)usartUnits[5];
						this.textBoxUsartResponseDelay.Text = usartUnits[6].ToString();
						this.textBoxUsartActiveOutputInterval.Text = usartUnits[7].ToString();
					}
					break;
				}
				// Serial-settings write reply: the settings are re-read on the same session. The
				// session's own port parameters in deviceCommParams are not updated here.
				case ENUM_COMMAND_SIS10.SET_USART:
				{
					if (commResponse.errorCode != 0)
					{
						this.SetCurrentStatusAndShowMessage(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_SET_USART_FAIL") + "\t" + commResponse.errorText);
					}
					else
					{
						this.SetCurrentStatusAndShowMessage(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_SET_USART_OK") + "\t" + commResponse.errorText);
					}
					this.GetUsart();
					break;
				}
				// Unlock reply: the status line is updated without a message box, and every basic
				// parameter is re-read whatever the result.
				case ENUM_COMMAND_SIS10.SET_DEBUGENABLE_PASSWORD:
				{
					if (commResponse.errorCode != 0)
					{
						this.SetCurrentStatus("设置解锁失败\t" + commResponse.errorText);
					}
					else
					{
						this.SetCurrentStatus("设置解锁成功\t" + commResponse.errorText);
					}
					this.RefreshDeviceParams();
					break;
				}
			}
		}

		/// <summary>
		/// Builds the one-line port summary by looking up the display name of each port value in
		/// the Constant lists. Each loop stops at the first entry whose value matches; if none
		/// matches, dataItem is left on the last entry examined and that entry's name is shown.
		/// </summary>
		private void setCommParams()
		{
			// The Modbus address is narrowed to a byte for display.
			byte uidDevice = (byte)this.deviceCommParams.modbusAddress;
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
			for (int j = 0; j < Constant.commProtocol.Count; j++)
			{
				dataItem = (DataItem)Constant.commProtocol[j];
				if (dataItem.value == this.deviceCommParams.commProtocol)
				{
					break;
				}
			}
			string protocolName = dataItem.name;
			for (int k = 0; k < Constant.commDatabits.Count; k++)
			{
				dataItem = (DataItem)Constant.commDatabits[k];
				if (dataItem.value == this.deviceCommParams.commDatabits)
				{
					break;
				}
			}
			string databitsName = dataItem.name;
			for (int l = 0; l < Constant.commParity.Count; l++)
			{
				dataItem = (DataItem)Constant.commParity[l];
				if (dataItem.value == (int)this.deviceCommParams.commParity)
				{
					break;
				}
			}
			string parityName = dataItem.name;
			for (int m = 0; m < Constant.commStopbits.Count; m++)
			{
				dataItem = (DataItem)Constant.commStopbits[m];
				if (dataItem.value == (int)this.deviceCommParams.commStopbits)
				{
					break;
				}
			}
			string stopbitsName = dataItem.name;
			// Arguments are positional: address, protocol, port, baud rate, data bits, parity,
			// stop bits. Their order must match the placeholders in the INFO_DEVICE_COMM_INFO
			// resource string.
			this.textBoxCommParams.Text = string.Format(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_DEVICE_COMM_INFO"), new object[]
			{
				uidDevice,
				protocolName,
				commPort,
				baudrateName,
				databitsName,
				parityName,
				stopbitsName
			});
		}

		/// <summary>
		/// Guarded click handler: with no session it shows the not-started message instead of
		/// calling the helper, which would otherwise dereference a null commService.
		/// </summary>
		private void buttonGetDeviceInfo_Click(object sender, EventArgs e)
		{
			if (!this.IsRunning())
			{
				MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
			}
			else
			{this.GetDeviceInfo();}
		}

		/// <summary>
		/// Queues command 176 with no payload; the reply is rendered by the name/version case of
		/// Message.
		/// </summary>
		private void GetDeviceInfo()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_SIS10.GET_DEVICE_NAMEVERSION;
			this.commService.AddUserRequest(commRequest);
		}

		private void buttonGetModInfo_Click(object sender, EventArgs e)
		{
			if (!this.IsRunning())
			{
				MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
			}
			else
			{this.GetModInfo();}
		}

		/// <summary>
		/// Queues command 192 with no payload; the module-info case of Message renders the reply.
		/// </summary>
		private void GetModInfo()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_SIS10.GET_MODINFO;
			this.commService.AddUserRequest(commRequest);
		}

		private void buttonGetUsart_Click(object sender, EventArgs e)
		{
			if (!this.IsRunning())
			{
				MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
			}
			else
			{this.GetUsart();}
		}

		/// <summary>
		/// Queues command 208 with no payload; the reply fills the serial-settings group.
		/// </summary>
		private void GetUsart()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_SIS10.GET_USART;
			this.commService.AddUserRequest(commRequest);
		}

		/// <summary>
		/// Sends the eight serial settings in the same order the read reply uses. It builds the
		/// payload one unit at a time and returns on the first invalid field, so a request is
		/// queued only when all eight values pass.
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
				commRequest.command = (int)ENUM_COMMAND_SIS10.SET_USART;
				IList<DataUnion> data = commRequest.data;
				ushort unitValue;
				try
				{
					// ushort.Parse accepts 0 to 65535 only; anything else, including empty text or
					// a negative number, shows the input-error message.
					unitValue = ushort.Parse(this.textBoxUsartAddress.Text.Trim());
				}
				catch (Exception ex)
				{
					MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
					return;
				}
				DataUnion dataUnion = default(DataUnion);
				dataUnion.USHORT16_0 = unitValue;
				data.Add(dataUnion);
				if (this.comboBoxUsartBaudrate.SelectedValue == null || this.comboBoxUsartProtocol.SelectedValue == null || this.comboBoxUsartParity.SelectedValue == null || this.comboBoxUsartDataBits.SelectedValue == null || this.comboBoxUsartStopBits.SelectedValue == null)
				{
					MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
					return;
				}
				// Each combo box must have a selection for the int unboxing casts; the boxes that
				// Load leaves blank are checked first and show the input-error message.
				unitValue = (ushort)(int)this.comboBoxUsartBaudrate.SelectedValue;
				dataUnion = default(DataUnion);
				dataUnion.USHORT16_0 = unitValue;
				data.Add(dataUnion);
				unitValue = (ushort)(int)this.comboBoxUsartProtocol.SelectedValue;
				dataUnion = default(DataUnion);
				dataUnion.USHORT16_0 = unitValue;
				data.Add(dataUnion);
				unitValue = (ushort)(int)this.comboBoxUsartParity.SelectedValue;
				dataUnion = default(DataUnion);
				dataUnion.USHORT16_0 = unitValue;
				data.Add(dataUnion);
				unitValue = (ushort)(int)this.comboBoxUsartDataBits.SelectedValue;
				dataUnion = default(DataUnion);
				dataUnion.USHORT16_0 = unitValue;
				data.Add(dataUnion);
				unitValue = (ushort)(int)this.comboBoxUsartStopBits.SelectedValue;
				dataUnion = default(DataUnion);
				dataUnion.USHORT16_0 = unitValue;
				data.Add(dataUnion);
				try
				{
					unitValue = ushort.Parse(this.textBoxUsartResponseDelay.Text.Trim());
					// Response delay is limited to 0..250; 251 shows the range message and nothing
					// is sent.
					if (unitValue > 250)
					{
						MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("VALIDATE_RESPONSEDELAY"));
						return;
					}
				}
				catch (Exception ex2)
				{
					MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
					return;
				}
				dataUnion = default(DataUnion);
				dataUnion.USHORT16_0 = unitValue;
				data.Add(dataUnion);
				try
				{
					unitValue = ushort.Parse(this.textBoxUsartActiveOutputInterval.Text.Trim());
					// Active-output interval uses the same 0..250 limit.
					if (unitValue > 250)
					{
						MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("VALIDATE_ACTIVEOUTPUTINTERVAL"));
						return;
					}
				}
				catch (Exception ex3)
				{
					MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
					return;
				}
				dataUnion = default(DataUnion);
				dataUnion.USHORT16_0 = unitValue;
				data.Add(dataUnion);
				this.commService.AddUserRequest(commRequest);
			}
		}

		private void buttonFillModInfo_Click(object sender, EventArgs e)
		{
			this.FillModInfo();
		}

		/// <summary>
		/// Prefills module info with the current local date and time and the next serial number.
		/// </summary>
		private void FillModInfo()
		{
			DateTime now = DateTime.Now;
			this.textBoxDeviceManuDate.Text = string.Format("{0}-{1}-{2}", now.Year, now.Month, now.Day);
			this.textBoxDeviceManuTime.Text = string.Format("{0}:{1}", now.Hour, now.Minute);
			string serNoText = this.textBoxDeviceSerNo.Text.Trim();
			// An empty serial box falls back to the literal "1068", which is then incremented like
			// any other value, giving 1069.
			if (serNoText.Equals(""))
			{
				string defaultSerNo;
				this.textBoxDeviceSerNo.Text = defaultSerNo = "1068";
				serNoText = defaultSerNo;
			}
			try
			{
				// The value is parsed as ushort but incremented as int, so "1068" becomes 1069 and
				// "65535" becomes 65536, which SetModInfo's ushort.Parse later rejects.
				int serNo = ushort.Parse(serNoText);
				serNo += 1;
				this.textBoxDeviceSerNo.Text = serNo.ToString();
			}
			catch (Exception ex)
			{
				string defaultSerNo;
				// Text that does not parse is replaced by "1068" without incrementing.
				this.textBoxDeviceSerNo.Text = defaultSerNo = "1068";
				serNoText = defaultSerNo;
			}
		}

		private void buttonSetModInfo_Click(object sender, EventArgs e)
		{
			this.SetModInfo();
		}

		/// <summary>
		/// Packs the date, time and serial text into four units, the reverse of the module-info
		/// reply. The date must be three dash-separated numbers and the time two colon-separated
		/// numbers; the parses are not wrapped, so malformed text throws out of this method.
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
				commRequest.command = (int)ENUM_COMMAND_SIS10.SET_MODINFO;
				IList<DataUnion> data = commRequest.data;
				string[] parts = this.textBoxDeviceManuDate.Text.Trim().Split(new char[] 
				{
					'-'
				});
				ushort year = ushort.Parse(parts[0]);
				ushort month = ushort.Parse(parts[1]);
				ushort day = ushort.Parse(parts[2]);
				parts = this.textBoxDeviceManuTime.Text.Trim().Split(new char[]
				{
					':'
				});
				ushort hour = ushort.Parse(parts[0]);
				ushort minute = ushort.Parse(parts[1]);
				ushort serNo = ushort.Parse(this.textBoxDeviceSerNo.Text.Trim());
				DataUnion dataUnion = default(DataUnion);
				dataUnion.USHORT16_0 = year;
				data.Add(dataUnion);
				dataUnion = default(DataUnion);
				// Month and day share one unit as month * 256 + day; month 3, day 15 gives 783.
				// Values above 255 in the low part would spill into the high byte.
				dataUnion.USHORT16_0 = (ushort)(month * 256 + day);
				data.Add(dataUnion);
				dataUnion = default(DataUnion);
				// Hour and minute are packed the same way; 14:05 gives 14 * 256 + 5 = 3589.
				dataUnion.USHORT16_0 = (ushort)(hour * 256 + minute);
				data.Add(dataUnion);
				dataUnion = default(DataUnion);
				dataUnion.USHORT16_0 = serNo;
				data.Add(dataUnion);
				this.commService.AddUserRequest(commRequest);
			}
		}

		private void buttonGetChnlParams_Click(object sender, EventArgs e)
		{
			if (!this.IsRunning())
			{
				MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
			}
			else
			{this.RefreshDeviceParams();}
		}

		/// <summary>
		/// Ends the session. The worker is asked to stop, the buttons and progress bar return to
		/// the stopped state, and both commService and deviceCommParams are cleared, so IsRunning
		/// turns false and the next start chooses parameters again.
		/// </summary>
		public void Stop()
		{
			if (this.commService != null)
			{
				// RequestStop is only called when a service exists, so Stop can be called again
				// safely after the session has ended.
				this.commService.RequestStop();
			}
			this.buttonStartComm.Enabled = true;
			this.buttonStopComm.Enabled = false;
			this.deviceCommParams = null;
			this.progressBar.Style = ProgressBarStyle.Blocks;
			this.commService = null;
		}

		/// <summary>
		/// A session counts as running exactly while commService is non-null; thread state is not
		/// consulted.
		/// </summary>
		public bool IsRunning()
		{
			bool running;
			if (this.commService != null)
			{
				running = true;
			}
			else
			{
				running = false;
			}
			return running;
		}

		/// <summary>
		/// Maps the focused native window back to its WinForms control. The result is null when
		/// nothing has focus or when the handle does not belong to a WinForms control.
		/// </summary>
		private Control GetFocusedControl()
		{
			Control focusedControl = null;
			IntPtr focus = UCSIS10.GetFocus();
			if (focus != IntPtr.Zero)
			{
				focusedControl = Control.FromHandle(focus);
			}
			return focusedControl;
		}

		/// <summary>
		/// Queues command 225 through AddCommonRequest rather than AddUserRequest.
		/// </summary>
		private void GetFactoryRawAD()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_SIS10.GET_FACTORYRAWAD;
			this.commService.AddCommonRequest(commRequest);
		}

		private void buttonGetMSV_Click(object sender, EventArgs e)
		{
			if (!this.IsRunning())
			{
				MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
			}
			else
			{this.GetMSV();}
		}

		/// <summary>
		/// Measurement read, command 0, handed over through AddCommonRequest like the raw AD read,
		/// unlike the other reads.
		/// </summary>
		private void GetMSV()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_SIS10.GET_MEASVALUE;
			this.commService.AddCommonRequest(commRequest);
		}

		private void buttonRefreshAllParams_Click(object sender, EventArgs e)
		{
			if (!this.IsRunning())
			{
				MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
			}
			else
			{this.RefreshDeviceParams();}
		}

		private void buttonUnlock_Click(object sender, EventArgs e)
		{
			if (!this.IsRunning())
			{
				MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
			}
			else
			{this.SetDebugEnablePassword();}
		}

		/// <summary>
		/// Sends the two DEBUGENABLE_PASSWORD constants from SIS10DataModel as a two-unit payload;
		/// the reply handler then re-reads all basic parameters.
		/// </summary>
		private void SetDebugEnablePassword()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_SIS10.SET_DEBUGENABLE_PASSWORD;
			IList<DataUnion> data = commRequest.data;
			DataUnion dataUnion = default(DataUnion);
			dataUnion.USHORT16_0 = SIS10DataModel.DEBUGENABLE_PASSWORD1;
			data.Add(dataUnion);
			dataUnion = default(DataUnion);
			dataUnion.USHORT16_0 = SIS10DataModel.DEBUGENABLE_PASSWORD2;
			data.Add(dataUnion);
			this.commService.AddUserRequest(commRequest);
		}

		private void buttonGetSensorType_Click(object sender, EventArgs e)
		{
			if (!this.IsRunning())
			{
				MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}
			this.GetSensorType();
		}

		private void GetSensorType()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_SIS10.GET_SENSORTYPE;
			this.commService.AddUserRequest(commRequest);
		}

		private void buttonSetSensorType_Click(object sender, EventArgs e)
		{
			this.SetSensorType();
		}

		/// <summary>
		/// Sends the selected sensor-type value as one unit. The combo box must have a selection
		/// for the cast to succeed.
		/// </summary>
		private void SetSensorType()
		{
			if (!this.IsRunning())
			{
				MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
			}
			else
			{
				CommRequest commRequest = new CommRequest();
				commRequest.command = (int)ENUM_COMMAND_SIS10.SET_SENSORTYPE;
				IList<DataUnion> data = commRequest.data;
				DataUnion dataUnion = default(DataUnion);
				if (this.comboBoxSensorType.SelectedValue == null)
				{
					MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
					return;
				}
				dataUnion.USHORT16_0 = (ushort)(int)this.comboBoxSensorType.SelectedValue;
				data.Add(dataUnion);
				this.commService.AddUserRequest(commRequest);
			}
		}

		private void buttonGetOutputType_Click(object sender, EventArgs e)
		{
			if (!this.IsRunning())
			{
				MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}
			this.GetOutputType();
		}

		private void GetOutputType()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_SIS10.GET_OUTPUTTYPE;
			this.commService.AddUserRequest(commRequest);
		}

		private void buttonSetOutputType_Click(object sender, EventArgs e)
		{
			this.SetOutputType();
		}

		/// <summary>
		/// Sends the selected output-type value as one unit; the reply handler re-reads it.
		/// </summary>
		private void SetOutputType()
		{
			if (!this.IsRunning())
			{
				MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
			}
			else
			{
				CommRequest commRequest = new CommRequest();
				commRequest.command = (int)ENUM_COMMAND_SIS10.SET_OUTPUTTYPE;
				IList<DataUnion> data = commRequest.data;
				DataUnion dataUnion = default(DataUnion);
				if (this.comboBoxOutputType.SelectedValue == null)
				{
					MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
					return;
				}
				dataUnion.USHORT16_0 = (ushort)(int)this.comboBoxOutputType.SelectedValue;
				data.Add(dataUnion);
				this.commService.AddUserRequest(commRequest);
			}
		}

		private void buttonGetECUpperRange_Click(object sender, EventArgs e)
		{
			if (!this.IsRunning())
			{
				MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}
			this.GetECUpperRange();
		}

		private void GetECUpperRange()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_SIS10.GET_ECUPPERRANGE;
			this.commService.AddUserRequest(commRequest);
		}

		private void buttonGetMSUpperRange_Click(object sender, EventArgs e)
		{
			if (!this.IsRunning())
			{
				MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}
			this.GetMSUpperRange();
		}

		private void GetMSUpperRange()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_SIS10.GET_MSUPPERRANGE;
			this.commService.AddUserRequest(commRequest);
		}

		private void buttonSetMSUpperRange_Click(object sender, EventArgs e)
		{
			this.SetMSUpperRange();
		}

		/// <summary>
		/// Sends the selected moisture upper range as one unit.
		/// </summary>
		private void SetMSUpperRange()
		{
			if (!this.IsRunning())
			{
				MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
			}
			else
			{
				CommRequest commRequest = new CommRequest();
				commRequest.command = (int)ENUM_COMMAND_SIS10.SET_MSUPPERRANGE;
				IList<DataUnion> data = commRequest.data;
				DataUnion dataUnion = default(DataUnion);
				if (this.comboBoxMSUpperRange.SelectedValue == null)
				{
					MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
					return;
				}
				dataUnion.USHORT16_0 = (ushort)(int)this.comboBoxMSUpperRange.SelectedValue;
				data.Add(dataUnion);
				this.commService.AddUserRequest(commRequest);
			}
		}

		private void buttonSetECUpperRange_Click(object sender, EventArgs e)
		{
			this.SetECUpperRange();
		}

		/// <summary>
		/// Sends the selected EC upper range as one unit; the reply handler re-reads it.
		/// </summary>
		private void SetECUpperRange()
		{
			if (!this.IsRunning())
			{
				MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
			}
			else
			{
				CommRequest commRequest = new CommRequest();
				commRequest.command = (int)ENUM_COMMAND_SIS10.SET_ECUPPERRANGE;
				IList<DataUnion> data = commRequest.data;
				DataUnion dataUnion = default(DataUnion);
				if (this.comboBoxECUpperRange.SelectedValue == null)
				{
					MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
					return;
				}
				dataUnion.USHORT16_0 = (ushort)(int)this.comboBoxECUpperRange.SelectedValue;
				data.Add(dataUnion);
				this.commService.AddUserRequest(commRequest);
			}
		}

		/// <summary>
		/// Queues five independent writes. Each checks IsRunning itself, so without a session the
		/// not-started box appears five times, and with one the five replies each open their own
		/// result box.
		/// </summary>
		private void buttonSetAll1_Click(object sender, EventArgs e)
		{
			this.SetSensorType();
			this.SetOutputType();
			this.SetECUpperRange();
			this.SetMSUpperRange();
			this.SetVwcEcCompensate();
		}

		private void UCSIS10_KeyDown(object sender, KeyEventArgs e)
		{
		}

		private void checkBoxLockTableData_CheckedChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Sends the fixed value 65535 for EC index 0 instead of the typed value, which
		/// buttonSetEC0_Click sends with the same command.
		/// </summary>
		private void buttonSetECCalib0_Click(object sender, EventArgs e)
		{
			this.SetECCalib(0, 65535);
		}

		private void buttonSetECCalib3_Click(object sender, EventArgs e)
		{
			this.SetECCalib(1, 65535);
		}

		/// <summary>
		/// Sends the typed EC calibration value for index 0; text that is not an unsigned 16-bit
		/// integer shows an input-error box and sends nothing.
		/// </summary>
		private void buttonSetEC0_Click(object sender, EventArgs e)
		{
			ushort value;
			try
			{
				value = ushort.Parse(this.textBoxECCalib0.Text.Trim());
			}
			catch (Exception ex)
			{
				MessageBox.Show("标定值输入错误");
				return;
			}
			this.SetECCalib(0, value);
		}

		/// <summary>
		/// Same as the index-0 handler, but takes the second EC box and sends channel 1.
		/// </summary>
		private void buttonSetEC3_Click(object sender, EventArgs e)
		{
			ushort value;
			try
			{
				value = ushort.Parse(this.textBoxECCalib3.Text.Trim());
			}
			catch (Exception ex)
			{
				MessageBox.Show("标定值输入错误");
				return;
			}
			this.SetECCalib(1, value);
		}

		/// <summary>
		/// The index travels in the request's channel field, not in the payload, and the payload
		/// holds only the single value. The reply handler re-reads both EC values.
		/// </summary>
		private void SetECCalib(short ecIdx, ushort value)
		{
			if (!this.IsRunning())
			{
				MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
			}
			else
			{
				CommRequest commRequest = new CommRequest();
				commRequest.command = (int)ENUM_COMMAND_SIS10.SET_ECCALIB;
				commRequest.channel = ecIdx;
				IList<DataUnion> data = commRequest.data;
				DataUnion dataUnion = default(DataUnion);
				dataUnion.USHORT16_0 = value;
				data.Add(dataUnion);
				this.commService.AddUserRequest(commRequest);
			}
		}

		private void buttonGetECCalib_Click(object sender, EventArgs e)
		{
			if (!this.IsRunning())
			{
				MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}
			this.GetECCalib();
		}

		/// <summary>
		/// Reads both EC calibration values in one request; the reply carries index 0 first.
		/// </summary>
		private void GetECCalib()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_SIS10.GET_ECCALIB;
			this.commService.AddUserRequest(commRequest);
		}

		private void buttonGetCalibAir_Click(object sender, EventArgs e)
		{
			this.GetCalibAir();
		}

		private void GetCalibAir()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_SIS10.GET_ENGCALIBAIR;
			this.commService.AddUserRequest(commRequest);
		}

		private void buttonSetCalibAir_Click(object sender, EventArgs e)
		{
			this.SetCalibAir();
		}

		/// <summary>
		/// Uses the same command code as SetAir but always sends the fixed value 65535 instead of
		/// the text box content.
		/// </summary>
		private void SetCalibAir()
		{
			if (!this.IsRunning())
			{
				MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
			}
			else
			{
				CommRequest commRequest = new CommRequest();
				commRequest.command = (int)ENUM_COMMAND_SIS10.SET_ENGCALIBAIR;
				IList<DataUnion> data = commRequest.data;
				DataUnion dataUnion = default(DataUnion);
				dataUnion.USHORT16_0 = 65535;
				data.Add(dataUnion);
				this.commService.AddUserRequest(commRequest);
			}
		}

		private void buttonSetAir_Click(object sender, EventArgs e)
		{
			this.SetAir();
		}

		/// <summary>
		/// Sends the typed air calibration value; 0..65535 is accepted, and values outside the
		/// factory bounds are only flagged yellow when read back.
		/// </summary>
		private void SetAir()
		{
			if (!this.IsRunning())
			{
				MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
			}
			else
			{
				ushort calibValue;
				try
				{
					calibValue = ushort.Parse(this.textBoxCalibAir.Text.Trim());
				}
				catch (Exception ex)
				{
					MessageBox.Show("标定值输入错误");
					return;
				}
				CommRequest commRequest = new CommRequest();
				commRequest.command = (int)ENUM_COMMAND_SIS10.SET_ENGCALIBAIR;
				IList<DataUnion> data = commRequest.data;
				DataUnion dataUnion = default(DataUnion);
				dataUnion.USHORT16_0 = calibValue;
				data.Add(dataUnion);
				this.commService.AddUserRequest(commRequest);
			}
		}

		private void buttonSetWater_Click(object sender, EventArgs e)
		{
			this.SetWater();
		}

		/// <summary>
		/// Sends the typed water calibration value with the same command code that SetCalibWater
		/// uses for its fixed 65535.
		/// </summary>
		private void SetWater()
		{
			if (!this.IsRunning())
			{
				MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
			}
			else
			{
				ushort calibValue;
				try
				{
					calibValue = ushort.Parse(this.textBoxCalibWater.Text.Trim());
				}
				catch (Exception ex)
				{
					MessageBox.Show("标定值输入错误");
					return;
				}
				CommRequest commRequest = new CommRequest();
				commRequest.command = (int)ENUM_COMMAND_SIS10.SET_ENGCALIBWATER;
				IList<DataUnion> data = commRequest.data;
				DataUnion dataUnion = default(DataUnion);
				dataUnion.USHORT16_0 = calibValue;
				data.Add(dataUnion);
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
			commRequest.command = (int)ENUM_COMMAND_SIS10.GET_ENGCALIBWATER;
			this.commService.AddUserRequest(commRequest);
		}

		private void buttonSetCalibWater_Click(object sender, EventArgs e)
		{
			this.SetCalibWater();
		}

		/// <summary>
		/// Fixed-value variant for water, mirroring SetCalibAir.
		/// </summary>
		private void SetCalibWater()
		{
			if (!this.IsRunning())
			{
				MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
			}
			else
			{
				CommRequest commRequest = new CommRequest();
				commRequest.command = (int)ENUM_COMMAND_SIS10.SET_ENGCALIBWATER;
				IList<DataUnion> data = commRequest.data;
				DataUnion dataUnion = default(DataUnion);
				dataUnion.USHORT16_0 = 65535;
				data.Add(dataUnion);
				this.commService.AddUserRequest(commRequest);
			}
		}

		private void buttonGetSoilType_Click(object sender, EventArgs e)
		{
			if (!this.IsRunning())
			{
				MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}
			this.GetSoilType();
		}

		private void GetSoilType()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_SIS10.GET_SOILTYPE;
			this.commService.AddUserRequest(commRequest);
		}

		private void buttonSetSoilType_Click(object sender, EventArgs e)
		{
			this.SetSoilType();
		}

		/// <summary>
		/// Sends the two user-config registers: soil type and temperature unit.
		/// </summary>
		private void SetSoilType()
		{
			if (!this.IsRunning())
			{
				MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
			}
			else
			{
				CommRequest commRequest = new CommRequest();
				commRequest.command = (int)ENUM_COMMAND_SIS10.SET_SOILTYPE;
				IList<DataUnion> data = commRequest.data;
				if (this.comboBoxSoilType.SelectedValue == null || this.comboBoxTempUnit.SelectedValue == null)
				{
					MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
					return;
				}
				DataUnion dataUnion = default(DataUnion);
				dataUnion.USHORT16_0 = (ushort)(int)this.comboBoxSoilType.SelectedValue;
				data.Add(dataUnion);
				dataUnion = default(DataUnion);
				dataUnion.USHORT16_0 = (ushort)(int)this.comboBoxTempUnit.SelectedValue;
				data.Add(dataUnion);
				this.commService.AddUserRequest(commRequest);
			}
		}


		private void buttonGetTempCalib_Click(object sender, EventArgs e)
		{
			if (!this.IsRunning())
			{
				MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}
			this.GetTempCalib();
		}

		private void GetTempCalib()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_SIS10.GET_TEMPCALIB;
			this.commService.AddUserRequest(commRequest);
		}

		private void buttonSetTempCalib_Click(object sender, EventArgs e)
		{
			this.SetTempCalib();
		}

		/// <summary>
		/// Sends the temperature offset scaled by 100 as one unit; 1.25 becomes 125. Unlike the
		/// other numeric writes, no range is checked.
		/// </summary>
		private void SetTempCalib()
		{
			if (!this.IsRunning())
			{
				MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
			}
			else
			{
				float tempCalib;
				try
				{
					tempCalib = float.Parse(this.textBoxTempCalib.Text.Trim());
					tempCalib *= 100f;
				}
				catch (Exception ex)
				{
					MessageBox.Show("温度校准输入错误");
					return;
				}
				CommRequest commRequest = new CommRequest();
				commRequest.command = (int)ENUM_COMMAND_SIS10.SET_TEMPCALIB;
				IList<DataUnion> data = commRequest.data;
				DataUnion dataUnion = default(DataUnion);
				dataUnion.USHORT16_0 = (ushort)(short)Math.Round(tempCalib);
				data.Add(dataUnion);
				this.commService.AddUserRequest(commRequest);
			}
		}

		/// <summary>
		/// Cycles the conductivity unit uS/cm, then dS/m, then mS/cm, then back; any other stored
		/// value resets to uS/cm. The new unit appears with the next measurement reply.
		/// </summary>
		private void labelECUnit_Click(object sender, EventArgs e)
		{
			if (this.ecUnit == SIS10DataModel.ECUNIT_US_CM)
			{
				this.ecUnit = SIS10DataModel.ECUNIT_DS_M;
			}
			else
			{
				if (this.ecUnit == SIS10DataModel.ECUNIT_DS_M)
				{
					this.ecUnit = SIS10DataModel.ECUNIT_MS_CM;
				}
				else
				{
					this.ecUnit = SIS10DataModel.ECUNIT_US_CM;
				}
			}
		}

		/// <summary>
		/// Cycles the salinity unit mg/L, then ppm, then ppt, then back, in the same way; the
		/// change shows on the next measurement.
		/// </summary>
		private void labelSaltUnit_Click(object sender, EventArgs e)
		{
			if (this.saltUnit == SIS10DataModel.SALTUNIT_MG_L)
			{
				this.saltUnit = SIS10DataModel.SALTUNIT_PPM;
			}
			else
			{
				if (this.saltUnit == SIS10DataModel.SALTUNIT_PPM)
				{
					this.saltUnit = SIS10DataModel.SALTUNIT_PPT;
				}
				else
				{
					this.saltUnit = SIS10DataModel.SALTUNIT_MG_L;
				}
			}
		}

		/// <summary>
		/// Cycles tdsUnit through mg/L, ppm and ppt.
		/// </summary>
		private void labelTDSUnit_Click(object sender, EventArgs e)
		{
			if (this.tdsUnit == SIS10DataModel.TDSUNIT_MG_L)
			{
				this.tdsUnit = SIS10DataModel.TDSUNIT_PPM;
			}
			else
			{
				if (this.tdsUnit == SIS10DataModel.TDSUNIT_PPM)
				{
					this.tdsUnit = SIS10DataModel.TDSUNIT_PPT;
				}
				else
				{
					this.tdsUnit = SIS10DataModel.TDSUNIT_MG_L;
				}
			}
		}

		/// <summary>
		/// Queues both table reads; the keep-coefficients check box decides whether their replies
		/// overwrite the boxes.
		/// </summary>
		private void buttonGetVWCUDF_Click(object sender, EventArgs e)
		{
			if (!this.IsRunning())
			{
				MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}
			this.GetEpsilonCalibSeg();
			this.GetEpsilonCalibSegCoff();
		}

		private void GetEpsilonCalibSeg()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_SIS10.GET_EPCALIBSEG;
			this.commService.AddUserRequest(commRequest);
		}

		private void GetEpsilonCalibSegCoff()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_SIS10.GET_EPCALIBSEGCOFF;
			this.commService.AddUserRequest(commRequest);
		}

		/// <summary>
		/// Builds and sends the boundaries and then the coefficients as two requests; a rejected
		/// boundary list stops the coefficients from being sent.
		/// </summary>
		private void buttonSetVWCUDF_Click(object sender, EventArgs e)
		{
			if (!this.SetEpsilonCalibSeg()) return;
			this.SetEpsilonCalibSegCoff();
		}

		/// <summary>
		/// Validates and sends the five segment boundaries. Parse errors and rule violations are
		/// thrown as exceptions, caught below and shown as the exception message, so nothing is
		/// queued unless all five pass.
		/// </summary>
		private bool SetEpsilonCalibSeg()
		{
			if (!this.IsRunning())
			{
				MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return false;
			}
			else
			{
				try
				{
					CommRequest commRequest = new CommRequest();
					commRequest.command = (int)ENUM_COMMAND_SIS10.SET_EPCALIBSEG;
					IList<DataUnion> data = commRequest.data;
					// Starts below any allowed value, so the first boundary only has to be at
					// least 0.
					float previousBoundary = -1f;
					for (int i = 0; i < this.arrayEpCalibSeg.Length; i++)
					{
						float boundary = float.Parse(this.arrayEpCalibSeg[i].Text.Trim());
						if (boundary < 0f)
						{
							throw new Exception(Com.DrasaRen.SensorOneSet.Properties.ResourcesSIS10.ResourceManager.GetString("VALIDATE_SEGMENT_GT_0Pt88"));
						}
						// The upper limit is 81.88; a boundary equal to it is accepted.
						if (boundary > 81.88)
						{
							throw new Exception(Com.DrasaRen.SensorOneSet.Properties.ResourcesSIS10.ResourceManager.GetString("VALIDATE_SEGMENT_LT_81Pt88"));
						}
						// Boundaries must strictly increase: 5, 10, 10 fails at the third value
						// with the disorder message.
						if (boundary > previousBoundary)
						{
							previousBoundary = boundary;
						}
						else
						{
							throw new Exception(Com.DrasaRen.SensorOneSet.Properties.ResourcesSIS10.ResourceManager.GetString("VALIDATE_SEGMENT_DISORDER"));
						}
						// Sent as hundredths and rounded, so 12.5 becomes 1250.
						ushort segValue = (ushort)Math.Round(boundary * 100d);
						DataUnion dataUnion = default(DataUnion);
						dataUnion.USHORT16_0 = segValue;
						data.Add(dataUnion);
					}
					this.commService.AddUserRequest(commRequest);
					return true;
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message);
					return false;
				}
			}
		}

		/// <summary>
		/// Sends all sixteen coefficients row by row, four per segment interval, as 32 units. It
		/// does not check IsRunning.
		/// </summary>
		private void SetEpsilonCalibSegCoff()
		{
			try
			{
				CommRequest commRequest = new CommRequest();
				commRequest.command = (int)ENUM_COMMAND_SIS10.SET_EPCALIBSEGCOFF;
				IList<DataUnion> data = commRequest.data;
				for (int i = 0; i < 4; i++)
				{
					for (int j = 0; j < 4; j++)
					{
						// Each box must hold a float; one bad entry aborts the whole request
						// before anything is queued.
						float coff = float.Parse(this.arrayEpCalibSegCoff[i][j].Text.Trim());
						DataUnion dataUnion = default(DataUnion);
						dataUnion.Float0 = coff;
						// Splits the float's four bytes across two units: bytes 0 and 1 go into
						// the first unit and bytes 2 and 3 into the second, the order the
						// coefficient reply handler reassembles.
						byte byte0 = dataUnion.UBYTE8_0;
						byte byte1 = dataUnion.UBYTE8_1;
						byte byte2 = dataUnion.UBYTE8_2;
						byte byte3 = dataUnion.UBYTE8_3;
						DataUnion dataUnion2 = default(DataUnion);
						dataUnion2.UBYTE8_0 = byte0;
						dataUnion2.UBYTE8_1 = byte1;
						data.Add(dataUnion2);
						dataUnion2 = default(DataUnion);
						dataUnion2.UBYTE8_0 = byte2;
						dataUnion2.UBYTE8_1 = byte3;
						data.Add(dataUnion2);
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

		private void buttonGetVWCCalib_Click(object sender, EventArgs e)
		{
			if (!this.IsRunning())
			{
				MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}
			this.GetCalibAir();
			this.GetCalibWater();
		}

		private void buttonGetVwcEcCompensate_Click(object sender, EventArgs e)
		{
			if (!this.IsRunning())
			{
				MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}
			this.GetVwcEcCompensate();
		}

		private void buttonSetVwcEcCompensate_Click(object sender, EventArgs e)
		{
			this.SetVwcEcCompensate();
		}

		/// <summary>
		/// Sends the selected compensation setting as one unit; the reply handler re-reads it.
		/// </summary>
		private void SetVwcEcCompensate()
		{
			if (!this.IsRunning())
			{
				MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
			}
			else
			{
				CommRequest commRequest = new CommRequest();
				commRequest.command = (int)ENUM_COMMAND_SIS10.SET_VWCECCOMPENSATE;
				IList<DataUnion> data = commRequest.data;
				DataUnion dataUnion = default(DataUnion);
				if (this.comboBoxVwcEcCompensate.SelectedValue == null)
				{
					MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
					return;
				}
				dataUnion.USHORT16_0 = (ushort)(int)this.comboBoxVwcEcCompensate.SelectedValue;
				data.Add(dataUnion);
				this.commService.AddUserRequest(commRequest);
			}
		}

		private void GetVwcEcCompensate()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_SIS10.GET_VWCECCOMPENSATE;
			this.commService.AddUserRequest(commRequest);
		}

		private void buttonGetTempSensorSel_Click(object sender, EventArgs e)
		{
			if (!this.IsRunning())
			{
				MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}
			this.GetTempSensorSel();
		}

		private void GetTempSensorSel()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_SIS10.GET_TEMPSENSORSEL;
			this.commService.AddUserRequest(commRequest);
		}

		/// <summary>
		/// Sends the selected temperature-sensor choice as one unit; the reply handler re-reads it.
		/// </summary>
		private void SetTempSensorSel()
		{
			if (!this.IsRunning())
			{
				MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
			}
			else
			{
				CommRequest commRequest = new CommRequest();
				commRequest.command = (int)ENUM_COMMAND_SIS10.SET_TEMPSENSORSEL;
				IList<DataUnion> data = commRequest.data;
				DataUnion dataUnion = default(DataUnion);
				if (this.comboBoxTempSensorSel.SelectedValue == null)
				{
					MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
					return;
				}
				dataUnion.USHORT16_0 = (ushort)(int)this.comboBoxTempSensorSel.SelectedValue;
				data.Add(dataUnion);
				this.commService.AddUserRequest(commRequest);
			}
		}

		private void buttonSetTempSensorSel_Click(object sender, EventArgs e)
		{
			this.SetTempSensorSel();
		}


		private void ButtonSetCoffNPK_Click(object sender, EventArgs e)
		{
			this.SetCoffNPK();
		}

		/// <summary>
		/// Sends the N, P, K and salt coefficients as four unsigned units. N, P and K must lie in
		/// 1..100 and salt in 20..100, and only whole numbers parse, so "2.5" shows the format
		/// message.
		/// </summary>
		private void SetCoffNPK()
		{
			if (!this.IsRunning())
			{
				MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
			}
			else
			{
				ushort coffN;
				try
				{
					coffN = ushort.Parse(this.textBoxCoffN.Text.Trim());
					if (coffN < 1 || coffN > 100)
					{
						MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.ResourcesSIS10.ResourceManager.GetString("VALIDATE_COFF_N_RANGE"));
						return;
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.ResourcesSIS10.ResourceManager.GetString("VALIDATE_COFF_N"));
					return;
				}
				ushort coffP;
				try
				{
					coffP = ushort.Parse(this.textBoxCoffP.Text.Trim());
					if (coffP < 1 || coffP > 100)
					{
						MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.ResourcesSIS10.ResourceManager.GetString("VALIDATE_COFF_P_RANGE"));
						return;
					}
				}
				catch (Exception ex2)
				{
					MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.ResourcesSIS10.ResourceManager.GetString("VALIDATE_COFF_P"));
					return;
				}
				ushort coffK;
				try
				{
					coffK = ushort.Parse(this.textBoxCoffK.Text.Trim());
					if (coffK < 1 || coffK > 100)
					{
						MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.ResourcesSIS10.ResourceManager.GetString("VALIDATE_COFF_K_RANGE"));
						return;
					}
				}
				catch (Exception ex3)
				{
					MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.ResourcesSIS10.ResourceManager.GetString("VALIDATE_COFF_K"));
					return;
				}
				ushort coffSalt;
				try
				{
					coffSalt = ushort.Parse(this.textBoxCoffSALT.Text.Trim());
					if (coffSalt < 20 || coffSalt > 100)
					{
						MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.ResourcesSIS10.ResourceManager.GetString("VALIDATE_COFF_SALT_RANGE"));
						return;
					}
				}
				catch (Exception ex4)
				{
					MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.ResourcesSIS10.ResourceManager.GetString("VALIDATE_COFF_SALT"));
					return;
				}
				CommRequest commRequest = new CommRequest();
				commRequest.command = (int)ENUM_COMMAND_SIS10.SET_COFF_NPK;
				IList<DataUnion> data = commRequest.data;
				DataUnion dataUnion = default(DataUnion);
				dataUnion.USHORT16_0 = coffN;
				data.Add(dataUnion);
				dataUnion = default(DataUnion);
				dataUnion.USHORT16_0 = coffP;
				data.Add(dataUnion);
				dataUnion = default(DataUnion);
				dataUnion.USHORT16_0 = coffK;
				data.Add(dataUnion);
				dataUnion = default(DataUnion);
				dataUnion.USHORT16_0 = coffSalt;
				data.Add(dataUnion);
				// Queued only after all four checks pass; the reply handler re-reads the
				// coefficients.
				this.commService.AddUserRequest(commRequest);
			}
		}

		private void ButtonGetCoffNPK_Click(object sender, EventArgs e)
		{
			if (!this.IsRunning())
			{
				MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}
			this.GetCoffNPK();
		}

		/// <summary>
		/// Reads the four coefficients; the reply fills the same boxes SetCoffNPK reads from.
		/// </summary>
		private void GetCoffNPK()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_SIS10.GET_COFF_NPK;
			this.commService.AddUserRequest(commRequest);
		}

		/// <summary>
		/// Disposes the designer component container when disposing is true, then lets the base
		/// class release the controls.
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
		/// Creates every control and applies its localized layout from the resource file, keyed by
		/// control name, so renaming a control without its resources loses its layout and text. The
		/// event handlers are wired here, including labelNUnit's click going to labelTDSUnit_Click.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(UCSIS10));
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
			this.labelKUnit = new Label();
			this.labelPUnit = new Label();
			this.label46 = new Label();
			this.textBoxK = new TextBox();
			this.label72 = new Label();
			this.textBoxP = new TextBox();
			this.labelECUnit = new Label();
			this.labelNUnit = new Label();
			this.labelSaltUnit = new Label();
			this.labelTempUnit = new Label();
			this.label29 = new Label();
			this.textBoxN = new TextBox();
			this.label15 = new Label();
			this.textBoxSalt = new TextBox();
			this.label28 = new Label();
			this.textBoxVWC = new TextBox();
			this.label12 = new Label();
			this.label11 = new Label();
			this.textBoxECTempCalibed = new TextBox();
			this.textBoxMSVTemp = new TextBox();
			this.label9 = new Label();
			this.textBoxEpsilon = new TextBox();
			this.groupBox4 = new GroupBox();
			this.label37 = new Label();
			this.label30 = new Label();
			this.comboBoxTempUnit = new ComboBox();
			this.buttonSetSoilType = new Button();
			this.comboBoxSoilType = new ComboBox();
			this.buttonGetSoilType = new Button();
			this.label41 = new Label();
			this.label43 = new Label();
			this.label42 = new Label();
			this.label40 = new Label();
			this.textBoxCoffK = new TextBox();
			this.label39 = new Label();
			this.textBoxCoffP = new TextBox();
			this.label38 = new Label();
			this.textBoxCoffN = new TextBox();
			this.groupBoxFactoryConfig = new GroupBox();
			this.buttonGetCoffNPK = new Button();
			this.buttonSetCoffNPK = new Button();
			this.label16 = new Label();
			this.label17 = new Label();
			this.textBoxCoffSALT = new TextBox();
			this.label13 = new Label();
			this.label69 = new Label();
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
			this.comboBoxMSUpperRange = new ComboBox();
			this.buttonSetMSUpperRange = new Button();
			this.buttonGetMSUpperRange = new Button();
			this.buttonSetAll1 = new Button();
			this.comboBoxECUpperRange = new ComboBox();
			this.buttonSetECUpperRange = new Button();
			this.buttonGetECUpperRange = new Button();
			this.buttonUnlock = new Button();
			this.comboBoxOutputType = new ComboBox();
			this.buttonSetOutputType = new Button();
			this.buttonGetOutputType = new Button();
			this.comboBoxSensorType = new ComboBox();
			this.buttonSetSensorType = new Button();
			this.buttonGetSensorType = new Button();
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
			this.groupBoxVWCUDF.SuspendLayout();
			base.SuspendLayout();
			resources.ApplyResources(this.buttonStartComm, "buttonStartComm");
			this.buttonStartComm.Name = "buttonStartComm";
			this.buttonStartComm.UseVisualStyleBackColor = true;
			this.buttonStartComm.Click += new EventHandler(this.buttonStartComm_Click);
			resources.ApplyResources(this.buttonStopComm, "buttonStopComm");
			this.buttonStopComm.Name = "buttonStopComm";
			this.buttonStopComm.UseVisualStyleBackColor = true;
			this.buttonStopComm.Click += new EventHandler(this.buttonStopComm_Click);
			resources.ApplyResources(this.textBoxCommParams, "textBoxCommParams");
			this.textBoxCommParams.Name = "textBoxCommParams";
			this.textBoxCommParams.ReadOnly = true;
			resources.ApplyResources(this.textBoxCurrentStatus, "textBoxCurrentStatus");
			this.textBoxCurrentStatus.Name = "textBoxCurrentStatus";
			this.textBoxCurrentStatus.ReadOnly = true;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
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
			resources.ApplyResources(this.buttonGetDeviceInfo, "buttonGetDeviceInfo");
			this.buttonGetDeviceInfo.Name = "buttonGetDeviceInfo";
			this.buttonGetDeviceInfo.UseVisualStyleBackColor = true;
			this.buttonGetDeviceInfo.Click += new EventHandler(this.buttonGetDeviceInfo_Click);
			resources.ApplyResources(this.textBoxDeviceInfo, "textBoxDeviceInfo");
			this.textBoxDeviceInfo.Name = "textBoxDeviceInfo";
			this.textBoxDeviceInfo.ReadOnly = true;
			resources.ApplyResources(this.buttonGetModInfo, "buttonGetModInfo");
			this.buttonGetModInfo.Name = "buttonGetModInfo";
			this.buttonGetModInfo.UseVisualStyleBackColor = true;
			this.buttonGetModInfo.Click += new EventHandler(this.buttonGetModInfo_Click);
			resources.ApplyResources(this.textBoxDeviceManuDate, "textBoxDeviceManuDate");
			this.textBoxDeviceManuDate.Name = "textBoxDeviceManuDate";
			resources.ApplyResources(this.textBoxDeviceManuTime, "textBoxDeviceManuTime");
			this.textBoxDeviceManuTime.Name = "textBoxDeviceManuTime";
			resources.ApplyResources(this.textBoxDeviceSerNo, "textBoxDeviceSerNo");
			this.textBoxDeviceSerNo.Name = "textBoxDeviceSerNo";
			resources.ApplyResources(this.buttonSetModInfo, "buttonSetModInfo");
			this.buttonSetModInfo.Name = "buttonSetModInfo";
			this.buttonSetModInfo.UseVisualStyleBackColor = true;
			this.buttonSetModInfo.Click += new EventHandler(this.buttonSetModInfo_Click);
			resources.ApplyResources(this.buttonFillModInfo, "buttonFillModInfo");
			this.buttonFillModInfo.Name = "buttonFillModInfo";
			this.buttonFillModInfo.UseVisualStyleBackColor = true;
			this.buttonFillModInfo.Click += new EventHandler(this.buttonFillModInfo_Click);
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
			this.buttonSetUsart.Click += new EventHandler(this.buttonSetUsart_Click);
			resources.ApplyResources(this.buttonGetUsart, "buttonGetUsart");
			this.buttonGetUsart.Name = "buttonGetUsart";
			this.buttonGetUsart.UseVisualStyleBackColor = true;
			this.buttonGetUsart.Click += new EventHandler(this.buttonGetUsart_Click);
			resources.ApplyResources(this.label14, "label14");
			this.label14.Name = "label14";
			resources.ApplyResources(this.progressBar, "progressBar");
			this.progressBar.Name = "progressBar";
			this.progressBar.Style = ProgressBarStyle.Marquee;
			resources.ApplyResources(this.buttonRefreshAllParams, "buttonRefreshAllParams");
			this.buttonRefreshAllParams.Name = "buttonRefreshAllParams";
			this.buttonRefreshAllParams.UseVisualStyleBackColor = true;
			this.buttonRefreshAllParams.Click += new EventHandler(this.buttonRefreshAllParams_Click);
			this.groupBox3.Controls.Add(this.labelKUnit);
			this.groupBox3.Controls.Add(this.labelPUnit);
			this.groupBox3.Controls.Add(this.label46);
			this.groupBox3.Controls.Add(this.textBoxK);
			this.groupBox3.Controls.Add(this.label72);
			this.groupBox3.Controls.Add(this.textBoxP);
			this.groupBox3.Controls.Add(this.labelECUnit);
			this.groupBox3.Controls.Add(this.labelNUnit);
			this.groupBox3.Controls.Add(this.labelSaltUnit);
			this.groupBox3.Controls.Add(this.labelTempUnit);
			this.groupBox3.Controls.Add(this.label29);
			this.groupBox3.Controls.Add(this.textBoxN);
			this.groupBox3.Controls.Add(this.label15);
			this.groupBox3.Controls.Add(this.textBoxSalt);
			this.groupBox3.Controls.Add(this.label28);
			this.groupBox3.Controls.Add(this.textBoxVWC);
			this.groupBox3.Controls.Add(this.label12);
			this.groupBox3.Controls.Add(this.label11);
			this.groupBox3.Controls.Add(this.textBoxECTempCalibed);
			this.groupBox3.Controls.Add(this.textBoxMSVTemp);
			this.groupBox3.Controls.Add(this.label9);
			this.groupBox3.Controls.Add(this.textBoxEpsilon);
			resources.ApplyResources(this.groupBox3, "groupBox3");
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.TabStop = false;
			resources.ApplyResources(this.labelKUnit, "labelKUnit");
			this.labelKUnit.BackColor = SystemColors.GradientActiveCaption;
			this.labelKUnit.Name = "labelKUnit";
			resources.ApplyResources(this.labelPUnit, "labelPUnit");
			this.labelPUnit.BackColor = SystemColors.GradientActiveCaption;
			this.labelPUnit.Name = "labelPUnit";
			resources.ApplyResources(this.label46, "label46");
			this.label46.Name = "label46";
			resources.ApplyResources(this.textBoxK, "textBoxK");
			this.textBoxK.Name = "textBoxK";
			this.textBoxK.ReadOnly = true;
			resources.ApplyResources(this.label72, "label72");
			this.label72.Name = "label72";
			resources.ApplyResources(this.textBoxP, "textBoxP");
			this.textBoxP.Name = "textBoxP";
			this.textBoxP.ReadOnly = true;
			resources.ApplyResources(this.labelECUnit, "labelECUnit");
			this.labelECUnit.BackColor = SystemColors.GradientActiveCaption;
			this.labelECUnit.Name = "labelECUnit";
			this.labelECUnit.Click += new EventHandler(this.labelECUnit_Click);
			resources.ApplyResources(this.labelNUnit, "labelNUnit");
			this.labelNUnit.BackColor = SystemColors.GradientActiveCaption;
			this.labelNUnit.Name = "labelNUnit";
			this.labelNUnit.Click += new EventHandler(this.labelTDSUnit_Click);
			resources.ApplyResources(this.labelSaltUnit, "labelSaltUnit");
			this.labelSaltUnit.BackColor = SystemColors.GradientActiveCaption;
			this.labelSaltUnit.Name = "labelSaltUnit";
			this.labelSaltUnit.Click += new EventHandler(this.labelSaltUnit_Click);
			resources.ApplyResources(this.labelTempUnit, "labelTempUnit");
			this.labelTempUnit.BackColor = SystemColors.ActiveBorder;
			this.labelTempUnit.Name = "labelTempUnit";
			resources.ApplyResources(this.label29, "label29");
			this.label29.Name = "label29";
			resources.ApplyResources(this.textBoxN, "textBoxN");
			this.textBoxN.Name = "textBoxN";
			this.textBoxN.ReadOnly = true;
			resources.ApplyResources(this.label15, "label15");
			this.label15.Name = "label15";
			resources.ApplyResources(this.textBoxSalt, "textBoxSalt");
			this.textBoxSalt.Name = "textBoxSalt";
			this.textBoxSalt.ReadOnly = true;
			resources.ApplyResources(this.label28, "label28");
			this.label28.Name = "label28";
			resources.ApplyResources(this.textBoxVWC, "textBoxVWC");
			this.textBoxVWC.Name = "textBoxVWC";
			this.textBoxVWC.ReadOnly = true;
			resources.ApplyResources(this.label12, "label12");
			this.label12.Name = "label12";
			resources.ApplyResources(this.label11, "label11");
			this.label11.Name = "label11";
			resources.ApplyResources(this.textBoxECTempCalibed, "textBoxECTempCalibed");
			this.textBoxECTempCalibed.Name = "textBoxECTempCalibed";
			this.textBoxECTempCalibed.ReadOnly = true;
			resources.ApplyResources(this.textBoxMSVTemp, "textBoxMSVTemp");
			this.textBoxMSVTemp.Name = "textBoxMSVTemp";
			this.textBoxMSVTemp.ReadOnly = true;
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			resources.ApplyResources(this.textBoxEpsilon, "textBoxEpsilon");
			this.textBoxEpsilon.Name = "textBoxEpsilon";
			this.textBoxEpsilon.ReadOnly = true;
			this.groupBox4.Controls.Add(this.label37);
			this.groupBox4.Controls.Add(this.label30);
			this.groupBox4.Controls.Add(this.comboBoxTempUnit);
			this.groupBox4.Controls.Add(this.buttonSetSoilType);
			this.groupBox4.Controls.Add(this.comboBoxSoilType);
			this.groupBox4.Controls.Add(this.buttonGetSoilType);
			resources.ApplyResources(this.groupBox4, "groupBox4");
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.TabStop = false;
			resources.ApplyResources(this.label37, "label37");
			this.label37.Name = "label37";
			resources.ApplyResources(this.label30, "label30");
			this.label30.Name = "label30";
			this.comboBoxTempUnit.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxTempUnit, "comboBoxTempUnit");
			this.comboBoxTempUnit.Name = "comboBoxTempUnit";
			resources.ApplyResources(this.buttonSetSoilType, "buttonSetSoilType");
			this.buttonSetSoilType.Name = "buttonSetSoilType";
			this.buttonSetSoilType.UseVisualStyleBackColor = true;
			this.buttonSetSoilType.Click += new EventHandler(this.buttonSetSoilType_Click);
			this.comboBoxSoilType.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxSoilType, "comboBoxSoilType");
			this.comboBoxSoilType.Name = "comboBoxSoilType";
			this.comboBoxSoilType.SelectedIndexChanged += new EventHandler(this.comboBoxSoilType_SelectedIndexChanged);
			resources.ApplyResources(this.buttonGetSoilType, "buttonGetSoilType");
			this.buttonGetSoilType.Name = "buttonGetSoilType";
			this.buttonGetSoilType.UseVisualStyleBackColor = true;
			this.buttonGetSoilType.Click += new EventHandler(this.buttonGetSoilType_Click);
			resources.ApplyResources(this.label41, "label41");
			this.label41.Name = "label41";
			resources.ApplyResources(this.label43, "label43");
			this.label43.Name = "label43";
			resources.ApplyResources(this.label42, "label42");
			this.label42.Name = "label42";
			resources.ApplyResources(this.label40, "label40");
			this.label40.Name = "label40";
			resources.ApplyResources(this.textBoxCoffK, "textBoxCoffK");
			this.textBoxCoffK.Name = "textBoxCoffK";
			resources.ApplyResources(this.label39, "label39");
			this.label39.Name = "label39";
			resources.ApplyResources(this.textBoxCoffP, "textBoxCoffP");
			this.textBoxCoffP.Name = "textBoxCoffP";
			resources.ApplyResources(this.label38, "label38");
			this.label38.Name = "label38";
			resources.ApplyResources(this.textBoxCoffN, "textBoxCoffN");
			this.textBoxCoffN.Name = "textBoxCoffN";
			this.groupBoxFactoryConfig.BackColor = Color.FromArgb(255, 224, 192);
			this.groupBoxFactoryConfig.Controls.Add(this.buttonGetCoffNPK);
			this.groupBoxFactoryConfig.Controls.Add(this.buttonSetCoffNPK);
			this.groupBoxFactoryConfig.Controls.Add(this.label16);
			this.groupBoxFactoryConfig.Controls.Add(this.label17);
			this.groupBoxFactoryConfig.Controls.Add(this.textBoxCoffSALT);
			this.groupBoxFactoryConfig.Controls.Add(this.label13);
			this.groupBoxFactoryConfig.Controls.Add(this.label41);
			this.groupBoxFactoryConfig.Controls.Add(this.label69);
			this.groupBoxFactoryConfig.Controls.Add(this.label43);
			this.groupBoxFactoryConfig.Controls.Add(this.buttonSetEC3);
			this.groupBoxFactoryConfig.Controls.Add(this.label42);
			this.groupBoxFactoryConfig.Controls.Add(this.buttonSetEC0);
			this.groupBoxFactoryConfig.Controls.Add(this.label40);
			this.groupBoxFactoryConfig.Controls.Add(this.buttonSetWater);
			this.groupBoxFactoryConfig.Controls.Add(this.textBoxCoffK);
			this.groupBoxFactoryConfig.Controls.Add(this.buttonSetAir);
			this.groupBoxFactoryConfig.Controls.Add(this.label39);
			this.groupBoxFactoryConfig.Controls.Add(this.label36);
			this.groupBoxFactoryConfig.Controls.Add(this.textBoxCoffP);
			this.groupBoxFactoryConfig.Controls.Add(this.buttonGetTempCalib);
			this.groupBoxFactoryConfig.Controls.Add(this.label38);
			this.groupBoxFactoryConfig.Controls.Add(this.textBoxTempCalib);
			this.groupBoxFactoryConfig.Controls.Add(this.buttonSetTempCalib);
			this.groupBoxFactoryConfig.Controls.Add(this.label35);
			this.groupBoxFactoryConfig.Controls.Add(this.textBoxCoffN);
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
			this.groupBoxFactoryConfig.Controls.Add(this.comboBoxMSUpperRange);
			this.groupBoxFactoryConfig.Controls.Add(this.buttonSetMSUpperRange);
			this.groupBoxFactoryConfig.Controls.Add(this.buttonGetMSUpperRange);
			this.groupBoxFactoryConfig.Controls.Add(this.buttonSetAll1);
			this.groupBoxFactoryConfig.Controls.Add(this.comboBoxECUpperRange);
			this.groupBoxFactoryConfig.Controls.Add(this.buttonSetECUpperRange);
			this.groupBoxFactoryConfig.Controls.Add(this.buttonGetECUpperRange);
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
			resources.ApplyResources(this.buttonGetCoffNPK, "buttonGetCoffNPK");
			this.buttonGetCoffNPK.Name = "buttonGetCoffNPK";
			this.buttonGetCoffNPK.UseVisualStyleBackColor = true;
			this.buttonGetCoffNPK.Click += new EventHandler(this.ButtonGetCoffNPK_Click);
			resources.ApplyResources(this.buttonSetCoffNPK, "buttonSetCoffNPK");
			this.buttonSetCoffNPK.Name = "buttonSetCoffNPK";
			this.buttonSetCoffNPK.UseVisualStyleBackColor = true;
			this.buttonSetCoffNPK.Click += new EventHandler(this.ButtonSetCoffNPK_Click);
			resources.ApplyResources(this.label16, "label16");
			this.label16.Name = "label16";
			resources.ApplyResources(this.label17, "label17");
			this.label17.Name = "label17";
			resources.ApplyResources(this.textBoxCoffSALT, "textBoxCoffSALT");
			this.textBoxCoffSALT.Name = "textBoxCoffSALT";
			resources.ApplyResources(this.label13, "label13");
			this.label13.ForeColor = Color.Blue;
			this.label13.Name = "label13";
			resources.ApplyResources(this.label69, "label69");
			this.label69.Name = "label69";
			resources.ApplyResources(this.buttonSetEC3, "buttonSetEC3");
			this.buttonSetEC3.Name = "buttonSetEC3";
			this.buttonSetEC3.UseVisualStyleBackColor = true;
			this.buttonSetEC3.Click += new EventHandler(this.buttonSetEC3_Click);
			resources.ApplyResources(this.buttonSetEC0, "buttonSetEC0");
			this.buttonSetEC0.Name = "buttonSetEC0";
			this.buttonSetEC0.UseVisualStyleBackColor = true;
			this.buttonSetEC0.Click += new EventHandler(this.buttonSetEC0_Click);
			resources.ApplyResources(this.buttonSetWater, "buttonSetWater");
			this.buttonSetWater.Name = "buttonSetWater";
			this.buttonSetWater.UseVisualStyleBackColor = true;
			this.buttonSetWater.Click += new EventHandler(this.buttonSetWater_Click);
			resources.ApplyResources(this.buttonSetAir, "buttonSetAir");
			this.buttonSetAir.Name = "buttonSetAir";
			this.buttonSetAir.UseVisualStyleBackColor = true;
			this.buttonSetAir.Click += new EventHandler(this.buttonSetAir_Click);
			resources.ApplyResources(this.label36, "label36");
			this.label36.ForeColor = Color.Blue;
			this.label36.Name = "label36";
			resources.ApplyResources(this.buttonGetTempCalib, "buttonGetTempCalib");
			this.buttonGetTempCalib.Name = "buttonGetTempCalib";
			this.buttonGetTempCalib.UseVisualStyleBackColor = true;
			this.buttonGetTempCalib.Click += new EventHandler(this.buttonGetTempCalib_Click);
			resources.ApplyResources(this.textBoxTempCalib, "textBoxTempCalib");
			this.textBoxTempCalib.Name = "textBoxTempCalib";
			resources.ApplyResources(this.buttonSetTempCalib, "buttonSetTempCalib");
			this.buttonSetTempCalib.Name = "buttonSetTempCalib";
			this.buttonSetTempCalib.UseVisualStyleBackColor = true;
			this.buttonSetTempCalib.Click += new EventHandler(this.buttonSetTempCalib_Click);
			resources.ApplyResources(this.label35, "label35");
			this.label35.ForeColor = Color.Blue;
			this.label35.Name = "label35";
			resources.ApplyResources(this.buttonSetECCalib3, "buttonSetECCalib3");
			this.buttonSetECCalib3.Name = "buttonSetECCalib3";
			this.buttonSetECCalib3.UseVisualStyleBackColor = true;
			this.buttonSetECCalib3.Click += new EventHandler(this.buttonSetECCalib3_Click);
			resources.ApplyResources(this.buttonGetECCalib, "buttonGetECCalib");
			this.buttonGetECCalib.Name = "buttonGetECCalib";
			this.buttonGetECCalib.UseVisualStyleBackColor = true;
			this.buttonGetECCalib.Click += new EventHandler(this.buttonGetECCalib_Click);
			resources.ApplyResources(this.textBoxECCalib3, "textBoxECCalib3");
			this.textBoxECCalib3.Name = "textBoxECCalib3";
			resources.ApplyResources(this.buttonSetECCalib0, "buttonSetECCalib0");
			this.buttonSetECCalib0.Name = "buttonSetECCalib0";
			this.buttonSetECCalib0.UseVisualStyleBackColor = true;
			this.buttonSetECCalib0.Click += new EventHandler(this.buttonSetECCalib0_Click);
			resources.ApplyResources(this.label64, "label64");
			this.label64.Name = "label64";
			resources.ApplyResources(this.textBoxECFactoryRawAD, "textBoxECFactoryRawAD");
			this.textBoxECFactoryRawAD.Name = "textBoxECFactoryRawAD";
			resources.ApplyResources(this.label62, "label62");
			this.label62.Name = "label62";
			resources.ApplyResources(this.textBoxECCalib0, "textBoxECCalib0");
			this.textBoxECCalib0.Name = "textBoxECCalib0";
			resources.ApplyResources(this.label59, "label59");
			this.label59.Name = "label59";
			resources.ApplyResources(this.label66, "label66");
			this.label66.Name = "label66";
			resources.ApplyResources(this.buttonGetVWCCalib, "buttonGetVWCCalib");
			this.buttonGetVWCCalib.Name = "buttonGetVWCCalib";
			this.buttonGetVWCCalib.UseVisualStyleBackColor = true;
			this.buttonGetVWCCalib.Click += new EventHandler(this.buttonGetVWCCalib_Click);
			resources.ApplyResources(this.label67, "label67");
			this.label67.Name = "label67";
			resources.ApplyResources(this.label65, "label65");
			this.label65.ForeColor = Color.Blue;
			this.label65.Name = "label65";
			resources.ApplyResources(this.buttonSetCalibWater, "buttonSetCalibWater");
			this.buttonSetCalibWater.Name = "buttonSetCalibWater";
			this.buttonSetCalibWater.UseVisualStyleBackColor = true;
			this.buttonSetCalibWater.Click += new EventHandler(this.buttonSetCalibWater_Click);
			resources.ApplyResources(this.textBoxCalibWater, "textBoxCalibWater");
			this.textBoxCalibWater.Name = "textBoxCalibWater";
			resources.ApplyResources(this.buttonSetCalibAir, "buttonSetCalibAir");
			this.buttonSetCalibAir.Name = "buttonSetCalibAir";
			this.buttonSetCalibAir.UseVisualStyleBackColor = true;
			this.buttonSetCalibAir.Click += new EventHandler(this.buttonSetCalibAir_Click);
			resources.ApplyResources(this.textBoxCalibAir, "textBoxCalibAir");
			this.textBoxCalibAir.Name = "textBoxCalibAir";
			resources.ApplyResources(this.label21, "label21");
			this.label21.Name = "label21";
			resources.ApplyResources(this.textBoxFactoryRawAD, "textBoxFactoryRawAD");
			this.textBoxFactoryRawAD.Name = "textBoxFactoryRawAD";
			this.comboBoxTempSensorSel.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxTempSensorSel, "comboBoxTempSensorSel");
			this.comboBoxTempSensorSel.Name = "comboBoxTempSensorSel";
			resources.ApplyResources(this.buttonSetTempSensorSel, "buttonSetTempSensorSel");
			this.buttonSetTempSensorSel.Name = "buttonSetTempSensorSel";
			this.buttonSetTempSensorSel.UseVisualStyleBackColor = true;
			this.buttonSetTempSensorSel.Click += new EventHandler(this.buttonSetTempSensorSel_Click);
			resources.ApplyResources(this.buttonGetTempSensorSel, "buttonGetTempSensorSel");
			this.buttonGetTempSensorSel.Name = "buttonGetTempSensorSel";
			this.buttonGetTempSensorSel.UseVisualStyleBackColor = true;
			this.buttonGetTempSensorSel.Click += new EventHandler(this.buttonGetTempSensorSel_Click);
			this.comboBoxVwcEcCompensate.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxVwcEcCompensate, "comboBoxVwcEcCompensate");
			this.comboBoxVwcEcCompensate.Name = "comboBoxVwcEcCompensate";
			resources.ApplyResources(this.buttonSetVwcEcCompensate, "buttonSetVwcEcCompensate");
			this.buttonSetVwcEcCompensate.Name = "buttonSetVwcEcCompensate";
			this.buttonSetVwcEcCompensate.UseVisualStyleBackColor = true;
			this.buttonSetVwcEcCompensate.Click += new EventHandler(this.buttonSetVwcEcCompensate_Click);
			resources.ApplyResources(this.buttonGetVwcEcCompensate, "buttonGetVwcEcCompensate");
			this.buttonGetVwcEcCompensate.Name = "buttonGetVwcEcCompensate";
			this.buttonGetVwcEcCompensate.UseVisualStyleBackColor = true;
			this.buttonGetVwcEcCompensate.Click += new EventHandler(this.buttonGetVwcEcCompensate_Click);
			this.comboBoxMSUpperRange.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxMSUpperRange, "comboBoxMSUpperRange");
			this.comboBoxMSUpperRange.Name = "comboBoxMSUpperRange";
			resources.ApplyResources(this.buttonSetMSUpperRange, "buttonSetMSUpperRange");
			this.buttonSetMSUpperRange.Name = "buttonSetMSUpperRange";
			this.buttonSetMSUpperRange.UseVisualStyleBackColor = true;
			this.buttonSetMSUpperRange.Click += new EventHandler(this.buttonSetMSUpperRange_Click);
			resources.ApplyResources(this.buttonGetMSUpperRange, "buttonGetMSUpperRange");
			this.buttonGetMSUpperRange.Name = "buttonGetMSUpperRange";
			this.buttonGetMSUpperRange.UseVisualStyleBackColor = true;
			this.buttonGetMSUpperRange.Click += new EventHandler(this.buttonGetMSUpperRange_Click);
			resources.ApplyResources(this.buttonSetAll1, "buttonSetAll1");
			this.buttonSetAll1.Name = "buttonSetAll1";
			this.buttonSetAll1.UseVisualStyleBackColor = true;
			this.buttonSetAll1.Click += new EventHandler(this.buttonSetAll1_Click);
			this.comboBoxECUpperRange.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxECUpperRange, "comboBoxECUpperRange");
			this.comboBoxECUpperRange.Name = "comboBoxECUpperRange";
			resources.ApplyResources(this.buttonSetECUpperRange, "buttonSetECUpperRange");
			this.buttonSetECUpperRange.Name = "buttonSetECUpperRange";
			this.buttonSetECUpperRange.UseVisualStyleBackColor = true;
			this.buttonSetECUpperRange.Click += new EventHandler(this.buttonSetECUpperRange_Click);
			resources.ApplyResources(this.buttonGetECUpperRange, "buttonGetECUpperRange");
			this.buttonGetECUpperRange.Name = "buttonGetECUpperRange";
			this.buttonGetECUpperRange.UseVisualStyleBackColor = true;
			this.buttonGetECUpperRange.Click += new EventHandler(this.buttonGetECUpperRange_Click);
			resources.ApplyResources(this.buttonUnlock, "buttonUnlock");
			this.buttonUnlock.Name = "buttonUnlock";
			this.buttonUnlock.UseVisualStyleBackColor = true;
			this.buttonUnlock.Click += new EventHandler(this.buttonUnlock_Click);
			this.comboBoxOutputType.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxOutputType, "comboBoxOutputType");
			this.comboBoxOutputType.Name = "comboBoxOutputType";
			resources.ApplyResources(this.buttonSetOutputType, "buttonSetOutputType");
			this.buttonSetOutputType.Name = "buttonSetOutputType";
			this.buttonSetOutputType.UseVisualStyleBackColor = true;
			this.buttonSetOutputType.Click += new EventHandler(this.buttonSetOutputType_Click);
			resources.ApplyResources(this.buttonGetOutputType, "buttonGetOutputType");
			this.buttonGetOutputType.Name = "buttonGetOutputType";
			this.buttonGetOutputType.UseVisualStyleBackColor = true;
			this.buttonGetOutputType.Click += new EventHandler(this.buttonGetOutputType_Click);
			this.comboBoxSensorType.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxSensorType, "comboBoxSensorType");
			this.comboBoxSensorType.Name = "comboBoxSensorType";
			resources.ApplyResources(this.buttonSetSensorType, "buttonSetSensorType");
			this.buttonSetSensorType.Name = "buttonSetSensorType";
			this.buttonSetSensorType.UseVisualStyleBackColor = true;
			this.buttonSetSensorType.Click += new EventHandler(this.buttonSetSensorType_Click);
			resources.ApplyResources(this.buttonGetSensorType, "buttonGetSensorType");
			this.buttonGetSensorType.Name = "buttonGetSensorType";
			this.buttonGetSensorType.UseVisualStyleBackColor = true;
			this.buttonGetSensorType.Click += new EventHandler(this.buttonGetSensorType_Click);
			resources.ApplyResources(this.label57, "label57");
			this.label57.ForeColor = Color.FromArgb(0, 192, 0);
			this.label57.Name = "label57";
			resources.ApplyResources(this.label45, "label45");
			this.label45.Name = "label45";
			this.groupBoxVWCUDF.BackColor = Color.FromArgb(255, 224, 192);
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
			resources.ApplyResources(this.groupBoxVWCUDF, "groupBoxVWCUDF");
			this.groupBoxVWCUDF.Name = "groupBoxVWCUDF";
			this.groupBoxVWCUDF.TabStop = false;
			resources.ApplyResources(this.checkBoxKeepCoffs, "checkBoxKeepCoffs");
			this.checkBoxKeepCoffs.Name = "checkBoxKeepCoffs";
			this.checkBoxKeepCoffs.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.label94, "label94");
			this.label94.ForeColor = Color.Blue;
			this.label94.Name = "label94";
			resources.ApplyResources(this.label93, "label93");
			this.label93.ForeColor = Color.Blue;
			this.label93.Name = "label93";
			resources.ApplyResources(this.label92, "label92");
			this.label92.ForeColor = Color.Blue;
			this.label92.Name = "label92";
			resources.ApplyResources(this.label91, "label91");
			this.label91.ForeColor = Color.Blue;
			this.label91.Name = "label91";
			resources.ApplyResources(this.label90, "label90");
			this.label90.ForeColor = Color.Blue;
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
			resources.ApplyResources(this.textBoxEpCalibSeg34Coff3, "textBoxEpCalibSeg34Coff3");
			this.textBoxEpCalibSeg34Coff3.Name = "textBoxEpCalibSeg34Coff3";
			resources.ApplyResources(this.textBoxEpCalibSeg34Coff2, "textBoxEpCalibSeg34Coff2");
			this.textBoxEpCalibSeg34Coff2.Name = "textBoxEpCalibSeg34Coff2";
			resources.ApplyResources(this.textBoxEpCalibSeg34Coff1, "textBoxEpCalibSeg34Coff1");
			this.textBoxEpCalibSeg34Coff1.Name = "textBoxEpCalibSeg34Coff1";
			resources.ApplyResources(this.textBoxEpCalibSeg34Coff0, "textBoxEpCalibSeg34Coff0");
			this.textBoxEpCalibSeg34Coff0.Name = "textBoxEpCalibSeg34Coff0";
			resources.ApplyResources(this.textBoxEpCalibSeg23Coff3, "textBoxEpCalibSeg23Coff3");
			this.textBoxEpCalibSeg23Coff3.Name = "textBoxEpCalibSeg23Coff3";
			resources.ApplyResources(this.textBoxEpCalibSeg23Coff2, "textBoxEpCalibSeg23Coff2");
			this.textBoxEpCalibSeg23Coff2.Name = "textBoxEpCalibSeg23Coff2";
			resources.ApplyResources(this.textBoxEpCalibSeg23Coff1, "textBoxEpCalibSeg23Coff1");
			this.textBoxEpCalibSeg23Coff1.Name = "textBoxEpCalibSeg23Coff1";
			resources.ApplyResources(this.textBoxEpCalibSeg23Coff0, "textBoxEpCalibSeg23Coff0");
			this.textBoxEpCalibSeg23Coff0.Name = "textBoxEpCalibSeg23Coff0";
			resources.ApplyResources(this.textBoxEpCalibSeg12Coff3, "textBoxEpCalibSeg12Coff3");
			this.textBoxEpCalibSeg12Coff3.Name = "textBoxEpCalibSeg12Coff3";
			resources.ApplyResources(this.textBoxEpCalibSeg12Coff2, "textBoxEpCalibSeg12Coff2");
			this.textBoxEpCalibSeg12Coff2.Name = "textBoxEpCalibSeg12Coff2";
			resources.ApplyResources(this.textBoxEpCalibSeg12Coff1, "textBoxEpCalibSeg12Coff1");
			this.textBoxEpCalibSeg12Coff1.Name = "textBoxEpCalibSeg12Coff1";
			resources.ApplyResources(this.textBoxEpCalibSeg12Coff0, "textBoxEpCalibSeg12Coff0");
			this.textBoxEpCalibSeg12Coff0.Name = "textBoxEpCalibSeg12Coff0";
			resources.ApplyResources(this.textBoxEpCalibSeg01Coff3, "textBoxEpCalibSeg01Coff3");
			this.textBoxEpCalibSeg01Coff3.Name = "textBoxEpCalibSeg01Coff3";
			resources.ApplyResources(this.textBoxEpCalibSeg01Coff2, "textBoxEpCalibSeg01Coff2");
			this.textBoxEpCalibSeg01Coff2.Name = "textBoxEpCalibSeg01Coff2";
			resources.ApplyResources(this.textBoxEpCalibSeg01Coff1, "textBoxEpCalibSeg01Coff1");
			this.textBoxEpCalibSeg01Coff1.Name = "textBoxEpCalibSeg01Coff1";
			resources.ApplyResources(this.textBoxEpCalibSeg01Coff0, "textBoxEpCalibSeg01Coff0");
			this.textBoxEpCalibSeg01Coff0.Name = "textBoxEpCalibSeg01Coff0";
			resources.ApplyResources(this.textBoxEpsilonCalibSeg4, "textBoxEpsilonCalibSeg4");
			this.textBoxEpsilonCalibSeg4.Name = "textBoxEpsilonCalibSeg4";
			resources.ApplyResources(this.textBoxEpsilonCalibSeg3, "textBoxEpsilonCalibSeg3");
			this.textBoxEpsilonCalibSeg3.Name = "textBoxEpsilonCalibSeg3";
			resources.ApplyResources(this.textBoxEpsilonCalibSeg2, "textBoxEpsilonCalibSeg2");
			this.textBoxEpsilonCalibSeg2.Name = "textBoxEpsilonCalibSeg2";
			resources.ApplyResources(this.textBoxEpsilonCalibSeg1, "textBoxEpsilonCalibSeg1");
			this.textBoxEpsilonCalibSeg1.Name = "textBoxEpsilonCalibSeg1";
			resources.ApplyResources(this.textBoxEpsilonCalibSeg0, "textBoxEpsilonCalibSeg0");
			this.textBoxEpsilonCalibSeg0.Name = "textBoxEpsilonCalibSeg0";
			resources.ApplyResources(this.buttonSetVWCUDF, "buttonSetVWCUDF");
			this.buttonSetVWCUDF.Name = "buttonSetVWCUDF";
			this.buttonSetVWCUDF.UseVisualStyleBackColor = true;
			this.buttonSetVWCUDF.Click += new EventHandler(this.buttonSetVWCUDF_Click);
			resources.ApplyResources(this.buttonGetVWCUDF, "buttonGetVWCUDF");
			this.buttonGetVWCUDF.Name = "buttonGetVWCUDF";
			this.buttonGetVWCUDF.UseVisualStyleBackColor = true;
			this.buttonGetVWCUDF.Click += new EventHandler(this.buttonGetVWCUDF_Click);
			resources.ApplyResources(this, "$this");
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
			base.Name = "UCSIS10";
			base.Load += new EventHandler(this.UCSIS10_Load);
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
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		/// <summary>
		/// Designer container for non-visual components; Dispose releases it when it is non-null.
		/// </summary>
		private IContainer components = null;

		private Button buttonStartComm;
		private Button buttonStopComm;
		private TextBox textBoxCommParams;
		/// <summary>
		/// Read-only status line: its text is replaced on every reply, and its background shows the
		/// last reply's result, red for an error and light green for success.
		/// </summary>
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
		/// <summary>
		/// Its style is the session indicator: Marquee while running, Blocks when stopped.
		/// </summary>
		private ProgressBar progressBar;
		private Button buttonRefreshAllParams;
		private GroupBox groupBox3;
		private TextBox textBoxMSVTemp;
		private Label label9;
		private GroupBox groupBox4;
		/// <summary>
		/// Factory calibration and configuration controls; hidden by the Load handler.
		/// </summary>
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
		private TextBox textBoxEpsilon;
		private Label label12;
		private Label label11;
		private TextBox textBoxECTempCalibed;
		private ComboBox comboBoxMSUpperRange;
		private Button buttonSetMSUpperRange;
		private Button buttonGetMSUpperRange;
		private Button buttonSetSoilType;
		private Button buttonGetSoilType;
		private ComboBox comboBoxSoilType;
		private Label label28;
		private TextBox textBoxVWC;
		private ComboBox comboBoxTempUnit;
		private Label label29;
		private TextBox textBoxN;
		private Label label15;
		private TextBox textBoxSalt;
		/// <summary>
		/// Shared by SetCoffNPK, which needs an integer from 1 to 100, and SetSoilType, which needs
		/// a number from 0 to 10, so the same text must satisfy whichever write is used.
		/// </summary>
		private TextBox textBoxCoffN;
		private Label label37;
		private Label label30;
		private Label label40;
		private TextBox textBoxCoffK;
		private Label label39;
		private TextBox textBoxCoffP;
		private Label label38;
		private Label label43;
		private Label label42;
		/// <summary>
		/// Clicking this label cycles the conductivity display unit; its text is rewritten on each
		/// measurement reply.
		/// </summary>
		private Label labelECUnit;
		private Label labelNUnit;
		/// <summary>
		/// Clicking this label cycles the salinity display unit.
		/// </summary>
		private Label labelSaltUnit;
		private Label labelTempUnit;
		private Label label45;
		/// <summary>
		/// Segment boundary and coefficient tables; stays visible after Load.
		/// </summary>
		private GroupBox groupBoxVWCUDF;
		private Label label47;
		private Label label48;
		private Label label49;
		private Label label50;
		private TextBox textBoxEpCalibSeg34Coff3;
		private TextBox textBoxEpCalibSeg34Coff2;
		private TextBox textBoxEpCalibSeg34Coff1;
		private TextBox textBoxEpCalibSeg34Coff0;
		private TextBox textBoxEpCalibSeg23Coff3;
		private TextBox textBoxEpCalibSeg23Coff2;
		private TextBox textBoxEpCalibSeg23Coff1;
		private TextBox textBoxEpCalibSeg23Coff0;
		private TextBox textBoxEpCalibSeg12Coff3;
		private TextBox textBoxEpCalibSeg12Coff2;
		private TextBox textBoxEpCalibSeg12Coff1;
		private TextBox textBoxEpCalibSeg12Coff0;
		private TextBox textBoxEpCalibSeg01Coff3;
		private TextBox textBoxEpCalibSeg01Coff2;
		private TextBox textBoxEpCalibSeg01Coff1;
		private TextBox textBoxEpCalibSeg01Coff0;
		private TextBox textBoxEpsilonCalibSeg4;
		private TextBox textBoxEpsilonCalibSeg3;
		private TextBox textBoxEpsilonCalibSeg2;
		private TextBox textBoxEpsilonCalibSeg1;
		private TextBox textBoxEpsilonCalibSeg0;
		private Button buttonSetVWCUDF;
		private Button buttonGetVWCUDF;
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
		private Label label72;
		private TextBox textBoxP;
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
		/// <summary>
		/// Turns yellow when the last air reading fell outside the factory bounds, and white
		/// otherwise.
		/// </summary>
		private TextBox textBoxCalibAir;
		private Label label21;
		private TextBox textBoxFactoryRawAD;
		private Label label36;
		private Button buttonGetTempCalib;
		private TextBox textBoxTempCalib;
		private Button buttonSetTempCalib;
		private Label label35;
		private Button buttonSetECCalib3;
		private Button buttonGetECCalib;
		private TextBox textBoxECCalib3;
		private Button buttonSetECCalib0;
		private Label label64;
		private TextBox textBoxECFactoryRawAD;
		private Label label62;
		private TextBox textBoxECCalib0;
		private Label label59;
		private Button buttonSetEC3;
		private Button buttonSetEC0;
		private Button buttonSetWater;
		private Button buttonSetAir;
		/// <summary>
		/// When checked, read replies for the two tables leave the typed values in place and show a
		/// locked-table message.
		/// </summary>
		private CheckBox checkBoxKeepCoffs;
		private Label label69;
		private Label label41;
		private Label label46;
		private TextBox textBoxK;
		private Label labelKUnit;
		private Label labelPUnit;
		private Label label13;
		private Label label16;
		private Label label17;
		private TextBox textBoxCoffSALT;
		private Button buttonGetCoffNPK;
		private Button buttonSetCoffNPK;

		/// <summary>
		/// Signature used to marshal each reply from the worker thread onto the UI thread through
		/// Invoke.
		/// </summary>
		public delegate void MessageHandler(MessageEventArgs e);
	}
}
