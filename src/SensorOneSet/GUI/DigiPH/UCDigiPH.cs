/*
 * Drives a user control that reads and writes the settings, measurements and calibration points of
 * a pH/ORP sensor module through a CommSrviceDigiPH worker running on its own thread. Starting
 * communication creates the service and thread, then queues an unlock request and a batch of
 * reads. Each button handler builds a CommRequest from a command code and an ordered list of
 * 16-bit words, and queues it. Replies are raised on the worker thread, marshalled to the UI
 * thread by _subthread_MessageSend, and dispatched by Message, which fills controls and, after
 * every write, queues the matching read. The fields floatByteOrder and phCalibGroup carry device
 * state from earlier replies into later float decoding and button labels.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Utils;

namespace Com.DrasaRen.SensorOneSet.GUI.DigiPH
{
	public partial class UCDigiPH : UserControl, ICommController
	{
		#region OS Function Import
		// Get the handle (C++ pointer) of focused control
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		internal static extern IntPtr GetFocus();
		#endregion

		/// <summary>
		/// Setting this property also rebuilds the read-only parameter summary through
		/// setCommParams, which dereferences the value, so only a non-null instance may be assigned
		/// here.
		/// </summary>
		public DeviceCommParams DeviceCommParams
		{
			get { return this.deviceCommParams; }
			set { deviceCommParams = value; setCommParams(); }
		}

		/// <summary>
		/// Holds the link parameters of the running session, and Stop resets it to null. Writing
		/// the public field directly skips the summary refresh that the property setter performs.
		/// </summary>
		public DeviceCommParams deviceCommParams = null;
		/// <summary>
		/// This is the only thing IsRunning tests. Every Get/Set helper dereferences it without a
		/// check, so the click handlers guard with IsRunning before calling them.
		/// </summary>
		private CommSrviceDigiPH commService = null;
		/// <summary>
		/// Selects how GET_DEBUG_FLOAT words are assembled into floats. It starts at the
		/// little-endian word-swap constant and is replaced by word 3 of each successful
		/// user-config reply, so debug floats decoded before that reply use the default.
		/// </summary>
		private ushort floatByteOrder = (ushort)DigiPHDataModel.CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIANWORDSWAP;
		/// <summary>
		/// Holds the last calibration-buffer group the device reported. In this class it only
		/// chooses which pH values the three calibration-point buttons display.
		/// </summary>
		private ushort phCalibGroup = (ushort)DigiPHDataModel.CONST_PHCALIBGROUP0;

		public UCDigiPH()
		{
			InitializeComponent();

			// The CommPortManager will close this window when it reloaded
			CommPortManager.GetInstance().AddCloseableWindow(this);
		}

		/// <summary>
		/// Starts a session. It first stops every other communication controller, then picks the
		/// link parameters and starts the worker thread. Last, it queues the unlock request
		/// followed by the full read batch, and switches the buttons and progress bar to the
		/// running state.
		/// </summary>
		private void buttonStartComm_Click(object sender, EventArgs e)
		{
			// Close all active communication controllers
			CommPortManager.GetInstance().StopAllCommController();

			// Using global device communication params
			this.deviceCommParams = GlobalData.SelectedDeviceCommParams;
			// The globally selected parameters are consumed once. Clearing them means a later
			// start opens the dialog again unless something sets them anew.
			GlobalData.SelectedDeviceCommParams = null;
			// With no preselected parameters the dialog supplies them. Cancelling returns before
			// any service is created, so IsRunning stays false and the buttons are unchanged. Only
			// this dialog path refreshes the summary text during start.
			if (this.deviceCommParams == null)
			{
				FormDeviceCommParams formDeviceCommParams = new FormDeviceCommParams();
				if (DialogResult.OK == formDeviceCommParams.ShowDialog())
				{
					this.deviceCommParams = formDeviceCommParams.deviceCommParams;
					setCommParams();
				}
				else
				{
					return;
				}
			}
			commService = new CommSrviceDigiPH(this.deviceCommParams);
			// The reply handler is attached before the thread is started, so it is already in
			// place when the worker begins processing.
			commService.MessageSend += new CommSrviceDigiPH.MessageEventHandler(_subthread_MessageSend);
			Thread commServiceThread = new Thread(commService.DoWork);
			// Language index 0 gives the worker thread the zh-CN UI culture and any other index
			// gives en-US, so culture-dependent lookups made on that thread follow the application
			// language setting.
			int idx_Language = Properties.Settings.Default.LANGUAGE_IDX;
			if (idx_Language == 0)
			{
				commServiceThread.CurrentUICulture = new CultureInfo("zh-CN");
			}
			else
			{
				commServiceThread.CurrentUICulture = new CultureInfo("en-US");
			}
			commServiceThread.Name = "CommServiceDigiPH";
			commServiceThread.Start();
			// Busy-waits until the new thread reports that it is alive, so the unlock and read
			// requests below are queued only after the worker has started.
			while (!commServiceThread.IsAlive) { }

			// The unlock reply calls RefreshDeviceParams again in Message. A start therefore
			// queues the full read batch twice: once directly below and once when the unlock reply
			// arrives.
			SetDebugEnablePassword();
			RefreshDeviceParams();
			buttonStartComm.Enabled = false;
			buttonStopComm.Enabled = true;
			// Marquee marks a running session. Load and Stop set the style back to Blocks.
			progressBar.Style = ProgressBarStyle.Marquee;
		}

		/// <summary>
		/// Queues one read for each settings area, in a fixed order, and replies fill the controls
		/// as they arrive. The calibration-group reply queues the three pH point reads itself, so
		/// each refresh reads those points twice.
		/// </summary>
		private void RefreshDeviceParams()
		{
			GetModInfo();
			GetDeviceInfo();
			GetUsart();
			// Measured values are queued through AddCommonRequest, while every other read in this
			// batch goes through AddUserRequest.
			GetMSV();
			GetUserConfig();
			GetPHCalibGroup();
			GetCalibPH4();
			GetCalibPH7();
			GetCalibPH10();
			GetOrpCalib();
		}

		private void buttonStopComm_Click(object sender, EventArgs e)
		{
			Stop();
		}

		/// <summary>
		/// Binds each combo to its list in DigiPHDataModel, showing Name and using Value as
		/// SelectedValue. Message and the Set helpers assign and cast SelectedValue as int, so
		/// every Value in these lists must be an int.
		/// </summary>
		private void UCDigiPH_Load(object sender, EventArgs e)
		{
			comboBoxUsartProtocol.DataSource = DigiPHDataModel.commProtocol;
			comboBoxUsartProtocol.DisplayMember = "Name";
			comboBoxUsartProtocol.ValueMember = "Value";

			comboBoxUsartBaudrate.DataSource = DigiPHDataModel.commBaudrate;
			comboBoxUsartBaudrate.DisplayMember = "Name";
			comboBoxUsartBaudrate.ValueMember = "Value";

			comboBoxUsartDataBits.DataSource = DigiPHDataModel.commDatabits;
			comboBoxUsartDataBits.DisplayMember = "Name";
			comboBoxUsartDataBits.ValueMember = "Value";
			// SelectedIndex -1 leaves the combo blank until a reply sets it. A field that was
			// never read then fails the null check in its Set helper instead of sending the first
			// list entry. Protocol and baud rate are not cleared this way and show their first
			// entry until GET_USART arrives.
			comboBoxUsartDataBits.SelectedIndex = -1;

			comboBoxUsartParity.DataSource = DigiPHDataModel.commParity;
			comboBoxUsartParity.DisplayMember = "Name";
			comboBoxUsartParity.ValueMember = "Value";
			comboBoxUsartParity.SelectedIndex = -1;

			comboBoxUsartStopBits.DataSource = DigiPHDataModel.commStopbits;
			comboBoxUsartStopBits.DisplayMember = "Name";
			comboBoxUsartStopBits.ValueMember = "Value";
			comboBoxUsartStopBits.SelectedIndex = -1;

			comboBoxSensorType.DataSource = DigiPHDataModel.sensorType;
			comboBoxSensorType.DisplayMember = "Name";
			comboBoxSensorType.ValueMember = "Value";
			comboBoxSensorType.SelectedIndex = -1;

			comboBoxTempSensor.DataSource = DigiPHDataModel.tempSensor;
			comboBoxTempSensor.DisplayMember = "Name";
			comboBoxTempSensor.ValueMember = "Value";
			comboBoxTempSensor.SelectedIndex = -1;

			comboBoxTempUnit.DataSource = DigiPHDataModel.userConfigTempUnit;
			comboBoxTempUnit.DisplayMember = "Name";
			comboBoxTempUnit.ValueMember = "Value";
			comboBoxTempUnit.SelectedIndex = -1;

			comboBoxTempCompensateEn.DataSource = DigiPHDataModel.userConfigTempCompensateEn;
			comboBoxTempCompensateEn.DisplayMember = "Name";
			comboBoxTempCompensateEn.ValueMember = "Value";
			comboBoxTempCompensateEn.SelectedIndex = -1;

			comboBoxFloatByteOrder.DataSource = DigiPHDataModel.userConfigFloatByteOrder;
			comboBoxFloatByteOrder.DisplayMember = "Name";
			comboBoxFloatByteOrder.ValueMember = "Value";
			comboBoxFloatByteOrder.SelectedIndex = -1;

			comboBoxPHCalibGroup.DataSource = DigiPHDataModel.userConfigPHCalibGroup;
			comboBoxPHCalibGroup.DisplayMember = "Name";
			comboBoxPHCalibGroup.ValueMember = "Value";
			comboBoxPHCalibGroup.SelectedIndex = -1;

			// Initial idle state: start is enabled, stop is disabled and the progress bar is
			// static.
			buttonStartComm.Enabled = true;
			buttonStopComm.Enabled = false;
			progressBar.Style = ProgressBarStyle.Blocks;
			// Hides the factory calibration area and locks the manufacturing-info fields and their
			// fill and write buttons. This class never turns them back on.
			groupBoxFactoryConfig.Visible = false;
			textBoxDeviceManuDate.Enabled = false;
			textBoxDeviceManuTime.Enabled = false;
			textBoxDeviceSerNo.Enabled = false;
			buttonFillModInfo.Visible = false;
			buttonSetModInfo.Visible = false;
		}

		/// <summary>
		/// Runs on the worker thread. Invoke marshals the reply to the UI thread and blocks until
		/// Message returns, so the worker also waits while a write-result message box is open. Any
		/// exception from Invoke or from Message is swallowed, for example once the control has
		/// been disposed, and that reply is then lost.
		/// </summary>
		private void _subthread_MessageSend(object sender, MessageEventArgs e)
		{
			try
			{
				MessageHandler myhandler = Message;
				base.Invoke(myhandler, new object[] { e });
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Writes a timestamped status line and shows the same text in a modal box. Every write
		/// result goes through this method, so the operator has to acknowledge it.
		/// </summary>
		private void SetCurrentStatusAndShowMessage(string message)
		{
			textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
			MessageBox.Show(textBoxCurrentStatus.Text);
		}

		/// <summary>
		/// Timestamped status line with no dialog. Read replies and the unlock reply use this form,
		/// because reads are frequent and would otherwise open a box each time.
		/// </summary>
		private void SetCurrentStatus(string message)
		{
			textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
		}

		/// <summary>
		/// Has the same signature as Message, so Message can be passed to Control.Invoke with the
		/// event args as its only argument.
		/// </summary>
		public delegate void MessageHandler(MessageEventArgs e);

		/// <summary>
		/// Dispatches one reply on its command code. Before any case runs, the status box turns red
		/// for a non-zero error code and green otherwise. Read cases fill controls only on success.
		/// Write cases report either outcome and then always queue the matching read, so after a
		/// failed write the controls show what the device still holds. Commands without a case only
		/// change the status colour.
		/// </summary>
		public void Message(MessageEventArgs e)
		{
			CommResponse commResponse = e.commRespose;
			ENUM_COMMAND_DigiPH command = (ENUM_COMMAND_DigiPH)commResponse.command;

			if (commResponse.errorCode != 0)
			{
				textBoxCurrentStatus.BackColor = Color.Red;
			}
			else
			{
				textBoxCurrentStatus.BackColor = Color.LightGreen;
			}

			switch (command)
			{
				case ENUM_COMMAND_DigiPH.GET_MEASVALUE:
					if (commResponse.errorCode != 0)
					{
						string errorInfo = global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_GET_MEASVALUE_FAIL;
						SetCurrentStatus(errorInfo + '\t' + commResponse.errorText);
					}
					else if (commResponse.errorCode == 0)
					{
						// Measured values arrive as signed words in hundredths for temperature and
						// pH and in tenths for mV. For example, raw 2512 shows as 25.12, and raw
						// -1234 in a mV slot shows as -123.4. Slots 0–2 fill the temperature and
						// T25 boxes, and slots 3–5 fill the Tx and original-temperature boxes.
						short shortValue = commResponse.data[0].SHORT16_0;
						textBoxMSVTemp.Text = ((float)shortValue / 100).ToString("F2");
						shortValue = commResponse.data[1].SHORT16_0;
						textBoxMSVPHT25.Text = ((float)shortValue / 100).ToString("F2");
						shortValue = commResponse.data[2].SHORT16_0;
						textBoxMSVMVT25.Text = ((float)shortValue / 10).ToString("F1");
						//实际值
						shortValue = commResponse.data[3].SHORT16_0;
						textBoxMSVPHTx.Text = ((float)shortValue / 100).ToString("F2");
						shortValue = commResponse.data[4].SHORT16_0;
						textBoxMSVMVTx.Text = ((float)shortValue / 10).ToString("F1");
						shortValue = commResponse.data[5].SHORT16_0;
						textBoxMSVTempOrig.Text = ((float)shortValue / 100).ToString("F2");

						SetCurrentStatus(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_GET_MEASVALUE_OK + '\t' + commResponse.errorText);
					}
					break;
				case ENUM_COMMAND_DigiPH.GET_USERCONFIG:
					if (commResponse.errorCode != 0)
					{
						string errorInfo = global::Com.DrasaRen.SensorOneSet.Properties.ResourcesDigiPH.INFO_GET_USERCONFIG_FAIL;
						SetCurrentStatus(errorInfo + '\t' + commResponse.errorText);
					}
					else if (commResponse.errorCode == 0)
					{
						// Word 0 is the temperature unit. All three unit labels follow it, and any
						// value other than the C or F constant is labelled K.
						ushort ushortValue = commResponse.data[0].USHORT16_0;
						comboBoxTempUnit.SelectedValue = (int)ushortValue;
						if (ushortValue == DigiPHDataModel.CONST_TEMPUNIT_C)
						{
							labelUnitTemp.Text = "℃";
							labelUnitTempOrig.Text = "℃";
							labelUnitTOffset.Text = "℃";
						}
						else if (ushortValue == DigiPHDataModel.CONST_TEMPUNIT_F)
						{
							labelUnitTemp.Text = "℉";
							labelUnitTempOrig.Text = "℉";
							labelUnitTOffset.Text = "℉";
						}
						else
						{
							labelUnitTemp.Text = "K";
							labelUnitTempOrig.Text = "K";
							labelUnitTOffset.Text = "K";
						}
						// Word 1 is a signed offset in hundredths that is carried in an unsigned
						// word. Raw 0xFF38 is cast to -200 and shown as -2, which is the same
						// scale SetUserConfig writes.
						short shortValue = (short)commResponse.data[1].USHORT16_0;
						textBoxTOffset.Text = ((float)shortValue / 100).ToString();
						ushortValue = commResponse.data[2].USHORT16_0;
						comboBoxTempCompensateEn.SelectedValue = (int)ushortValue;
						// Word 3 is stored in the field as well as displayed, because
						// GET_DEBUG_FLOAT decoding reads floatByteOrder.
						this.floatByteOrder = commResponse.data[3].USHORT16_0;
						comboBoxFloatByteOrder.SelectedValue = (int)this.floatByteOrder;
						ushortValue = commResponse.data[4].USHORT16_0;
						// Word 4 is the interval, shown as an unsigned number. SetUserConfig
						// checks it against CONST_ASYNCACQINTERVAL_MAX.
						textBoxAAI.Text = ushortValue.ToString();
						SetCurrentStatus(global::Com.DrasaRen.SensorOneSet.Properties.ResourcesDigiPH.INFO_GET_USERCONFIG_OK + '\t' + commResponse.errorText);
					}
					break;
				case ENUM_COMMAND_DigiPH.SET_USERCONFIG:
					if (commResponse.errorCode != 0)
					{
						string info = global::Com.DrasaRen.SensorOneSet.Properties.ResourcesDigiPH.INFO_SET_USERCONFIG_FAIL;
						string infoErrText = info + '\t' + commResponse.errorText;
						SetCurrentStatusAndShowMessage(infoErrText);
					}
					else if (commResponse.errorCode == 0)
					{
						string info = global::Com.DrasaRen.SensorOneSet.Properties.ResourcesDigiPH.INFO_SET_USERCONFIG_OK;
						string infoErrText = info + '\t' + commResponse.errorText;
						SetCurrentStatusAndShowMessage(infoErrText);
					}
					// Re-reads after either outcome, so the combos, unit labels and floatByteOrder
					// match the device.
					GetUserConfig();
					break;
				case ENUM_COMMAND_DigiPH.SET_RESETFACTORY:
					if (commResponse.errorCode != 0)
					{
						string errorInfoErrText = global::Com.DrasaRen.SensorOneSet.Properties.ResourcesDigiPH.INFO_SET_RESETFACTORY_FAIL + '\t' + commResponse.errorText;
						SetCurrentStatusAndShowMessage(errorInfoErrText);
					}
					else if (commResponse.errorCode == 0)
					{
						string okInfoErrText = global::Com.DrasaRen.SensorOneSet.Properties.ResourcesDigiPH.INFO_SET_RESETFACTORY_OK + '\t' + commResponse.errorText;
						SetCurrentStatusAndShowMessage(okInfoErrText);
					}
					// After a factory reset only calibration values are re-read: the group, the
					// three pH points and the ORP block. USART and user config are not refreshed
					// here.
					GetPHCalibGroup();
					GetCalibPH4();
					GetCalibPH7();
					GetCalibPH10();
					GetOrpCalib();
					break;
				case ENUM_COMMAND_DigiPH.SET_RESETSYSTEM:
					if (commResponse.errorCode != 0)
					{
						string errorInfoErrText = global::Com.DrasaRen.SensorOneSet.Properties.ResourcesDigiPH.INFO_SET_RESETSYSTEM_FAIL + '\t' + commResponse.errorText;
						SetCurrentStatusAndShowMessage(errorInfoErrText);
					}
					else if (commResponse.errorCode == 0)
					{
						string okInfoErrText = global::Com.DrasaRen.SensorOneSet.Properties.ResourcesDigiPH.INFO_SET_RESETSYSTEM_OK + '\t' + commResponse.errorText;
						SetCurrentStatusAndShowMessage(okInfoErrText);
					}
					// A system reset re-reads every area through RefreshDeviceParams.
					RefreshDeviceParams();
					break;
				case ENUM_COMMAND_DigiPH.GET_SENSORTYPE:
					if (commResponse.errorCode != 0)
					{
						SetCurrentStatus(@"读取传感器类型失败" + '\t' + commResponse.errorText);
					}
					else if (commResponse.errorCode == 0)
					{
						SetCurrentStatus(@"读取传感器类型成功" + '\t' + commResponse.errorText);
						ushort ushortValue = commResponse.data[0].USHORT16_0;
						comboBoxSensorType.SelectedValue = (int)ushortValue;
					}
					break;
				case ENUM_COMMAND_DigiPH.SET_SENSORTYPE:
					if (commResponse.errorCode != 0)
					{
						string errorInfoErrText = @"设置传感器类型失败" + '\t' + commResponse.errorText;
						SetCurrentStatusAndShowMessage(errorInfoErrText);
					}
					else if (commResponse.errorCode == 0)
					{
						string okInfoErrText = @"设置传感器类型成功" + '\t' + commResponse.errorText;
						SetCurrentStatusAndShowMessage(okInfoErrText);
					}
					// Re-reads after either outcome, so the combo shows the type the device
					// actually holds.
					GetSensorType();
					break;
				case ENUM_COMMAND_DigiPH.GET_TEMPSENSOR:
					if (commResponse.errorCode != 0)
					{
						SetCurrentStatus(@"读取温度传感器失败" + '\t' + commResponse.errorText);
					}
					else if (commResponse.errorCode == 0)
					{
						SetCurrentStatus(@"读取温度传感器成功" + '\t' + commResponse.errorText);
						// The NTC value enables only the NTC debug group. Any other value enables
						// only the PT1000 group, so the raw-AD buttons that do not apply to the
						// fitted sensor are greyed out.
						int ushortValue = commResponse.data[0].USHORT16_0;
						comboBoxTempSensor.SelectedValue = ushortValue;
						if (ushortValue == DigiPHDataModel.CONST_TEMPSENSOR_NTC)
						{
							groupBoxDebugNTC.Enabled = true;
							groupBoxDebugPT1000.Enabled = false;
						}
						else
						{
							groupBoxDebugNTC.Enabled = false;
							groupBoxDebugPT1000.Enabled = true;
						}
					}
					break;
				case ENUM_COMMAND_DigiPH.SET_TEMPSENSOR:
					if (commResponse.errorCode != 0)
					{
						string errorInfoErrText = @"设置温度传感器失败" + '\t' + commResponse.errorText;
						SetCurrentStatusAndShowMessage(errorInfoErrText);
					}
					else if (commResponse.errorCode == 0)
					{
						string okInfoErrText = @"设置温度传感器成功" + '\t' + commResponse.errorText;
						SetCurrentStatusAndShowMessage(okInfoErrText);
					}
					GetTempSensor();
					break;
				case ENUM_COMMAND_DigiPH.GET_DEBUG_FLOAT:
					if (commResponse.errorCode != 0)
					{
						SetCurrentStatus(@"读取调试数据失败" + '\t' + commResponse.errorText);
					}
					else if (commResponse.errorCode == 0)
					{
						SetCurrentStatus(@"读取调试数据成功" + '\t' + commResponse.errorText);
						// Six floats follow, each spanning one DataUnion. Their bytes are gathered
						// in the order UBYTE8_1, UBYTE8_0, UBYTE8_3, UBYTE8_2 and passed with
						// floatByteOrder to DataUtils.ConvertByteToFloat, so the result depends on
						// the byte order last read from user config.
						float floatValue = 0;
						byte[] bValue = { 0, 0, 0, 0 };
						bValue[0] = commResponse.data[0].UBYTE8_1;
						bValue[1] = commResponse.data[0].UBYTE8_0;
						bValue[2] = commResponse.data[0].UBYTE8_3;
						bValue[3] = commResponse.data[0].UBYTE8_2;
						floatValue = DataUtils.ConvertByteToFloat(bValue[0], bValue[1], bValue[2],
							bValue[3], floatByteOrder);
						// Raw AD readings are shown without decimals and temperatures with two
						// decimals.
						textBoxFinalTempNTCRawAD.Text = floatValue.ToString("F0");
						bValue[0] = commResponse.data[1].UBYTE8_1;
						bValue[1] = commResponse.data[1].UBYTE8_0;
						bValue[2] = commResponse.data[1].UBYTE8_3;
						bValue[3] = commResponse.data[1].UBYTE8_2;
						floatValue = DataUtils.ConvertByteToFloat(bValue[0], bValue[1], bValue[2],
							bValue[3], floatByteOrder);
						textBoxFinalTempNTC.Text = floatValue.ToString("F2");
						bValue[0] = commResponse.data[2].UBYTE8_1;
						bValue[1] = commResponse.data[2].UBYTE8_0;
						bValue[2] = commResponse.data[2].UBYTE8_3;
						bValue[3] = commResponse.data[2].UBYTE8_2;
						floatValue = DataUtils.ConvertByteToFloat(bValue[0], bValue[1], bValue[2],
							bValue[3], floatByteOrder);
						// Slot 2, the PT1000 raw AD, is also written into the volt AD box. Slot 4
						// below overwrites that box, so it ends up showing slot 4.
						textBoxFinalTempPT1000RawAD.Text = floatValue.ToString("F0");
						textBoxPHORPVoltAD.Text = floatValue.ToString("F0");
						bValue[0] = commResponse.data[3].UBYTE8_1;
						bValue[1] = commResponse.data[3].UBYTE8_0;
						bValue[2] = commResponse.data[3].UBYTE8_3;
						bValue[3] = commResponse.data[3].UBYTE8_2;
						floatValue = DataUtils.ConvertByteToFloat(bValue[0], bValue[1], bValue[2],
							bValue[3], floatByteOrder);
						textBoxFinalTempPT1000.Text = floatValue.ToString("F2");
						bValue[0] = commResponse.data[4].UBYTE8_1;
						bValue[1] = commResponse.data[4].UBYTE8_0;
						bValue[2] = commResponse.data[4].UBYTE8_3;
						bValue[3] = commResponse.data[4].UBYTE8_2;
						floatValue = DataUtils.ConvertByteToFloat(bValue[0], bValue[1], bValue[2],
							bValue[3], floatByteOrder);
						textBoxPHORPVoltAD.Text = floatValue.ToString("F0");
						bValue[0] = commResponse.data[5].UBYTE8_1;
						bValue[1] = commResponse.data[5].UBYTE8_0;
						bValue[2] = commResponse.data[5].UBYTE8_3;
						bValue[3] = commResponse.data[5].UBYTE8_2;
						floatValue = DataUtils.ConvertByteToFloat(bValue[0], bValue[1], bValue[2],
							bValue[3], floatByteOrder);
						// Slot 5 is a millivolt value shown with one decimal.
						textBoxPHORPVoltInMvTx.Text = floatValue.ToString("F1");
					}
					break;
				case ENUM_COMMAND_DigiPH.GET_CALIBRAWAD_VOLT:
					if (commResponse.errorCode != 0)
					{
						SetCurrentStatus(@"读取校准值-Volt失败" + '\t' + commResponse.errorText);
					}
					else if (commResponse.errorCode == 0)
					{
						// Three signed raw AD words in order: the -1000 mV, 0 mV and +1000 mV
						// points. A raw 0xFC18 shows as -1000.
						short shortValue = (short)commResponse.data[0].USHORT16_0;
						textBoxRawNeg1000mV.Text = shortValue.ToString();
						shortValue = (short)commResponse.data[1].USHORT16_0;
						textBoxRaw0mV.Text = shortValue.ToString();
						shortValue = (short)commResponse.data[2].USHORT16_0;
						textBoxRawPos1000mV.Text = shortValue.ToString();
						SetCurrentStatus(@"读取校准值-Volt成功" + '\t' + commResponse.errorText);
					}
					break;
				case ENUM_COMMAND_DigiPH.SET_CALIBRAWAD_VOLT_NEG1000MV:
					if (commResponse.errorCode != 0)
					{
						string errorInfoErrText = @"设置校准值-1000mV失败" + '\t' + commResponse.errorText;
						SetCurrentStatusAndShowMessage(errorInfoErrText);
					}
					else if (commResponse.errorCode == 0)
					{
						string okInfoErrText = @"设置校准值-1000mV成功" + '\t' + commResponse.errorText;
						SetCurrentStatusAndShowMessage(okInfoErrText);
					}
					// Each of the three voltage-point writes re-reads the whole volt block,
					// because one read returns all three points.
					GetCalibRawAdVolt();
					break;
				case ENUM_COMMAND_DigiPH.SET_CALIBRAWAD_VOLT_0MV:
					if (commResponse.errorCode != 0)
					{
						string errorInfoErrText = @"设置校准值0mV失败" + '\t' + commResponse.errorText;
						SetCurrentStatusAndShowMessage(errorInfoErrText);
					}
					else if (commResponse.errorCode == 0)
					{
						string okInfoErrText = @"设置校准值0mV成功" + '\t' + commResponse.errorText;
						SetCurrentStatusAndShowMessage(okInfoErrText);
					}
					GetCalibRawAdVolt();
					break;
				case ENUM_COMMAND_DigiPH.SET_CALIBRAWAD_VOLT_POS1000MV:
					if (commResponse.errorCode != 0)
					{
						string errorInfoErrText = @"设置校准值1000mV失败" + '\t' + commResponse.errorText;
						SetCurrentStatusAndShowMessage(errorInfoErrText);
					}
					else if (commResponse.errorCode == 0)
					{
						string okInfoErrText = @"设置校准值1000mV成功" + '\t' + commResponse.errorText;
						SetCurrentStatusAndShowMessage(okInfoErrText);
					}
					GetCalibRawAdVolt();
					break;
				case ENUM_COMMAND_DigiPH.GET_CALIBRAWAD_PT1K:
					if (commResponse.errorCode != 0)
					{
						SetCurrentStatus("读取校准值PT1K失败" + '\t' + commResponse.errorText);
					}
					else if (commResponse.errorCode == 0)
					{
						// Two signed raw AD words: the 1000 ohm point first, then the 1200 ohm
						// point.
						short shortValue = (short)commResponse.data[0].USHORT16_0;
						textBoxRawAdPt1k1000ohm.Text = shortValue.ToString();
						shortValue = (short)commResponse.data[1].USHORT16_0;
						textBoxRawAdPt1k1200ohm.Text = shortValue.ToString();
						SetCurrentStatus("读取校准值PT1K成功" + '\t' + commResponse.errorText);
					}
					break;
				case ENUM_COMMAND_DigiPH.SET_CALIBRAWAD_PT1K_1000OHM:
					if (commResponse.errorCode != 0)
					{
						string errorInfoErrText = @"设置校准值PT1K-1000ohm失败" + '\t' + commResponse.errorText;
						SetCurrentStatusAndShowMessage(errorInfoErrText);
					}
					else if (commResponse.errorCode == 0)
					{
						string okInfoErrText = @"设置校准值PT1K-1000ohm成功" + '\t' + commResponse.errorText;
						SetCurrentStatusAndShowMessage(okInfoErrText);
					}
					// Re-reads both PT1000 points after either outcome.
					GetCalibRawAdPt1k();
					break;
				case ENUM_COMMAND_DigiPH.SET_CALIBRAWAD_PT1K_1200OHM:
					if (commResponse.errorCode != 0)
					{
						string errorInfoErrText = @"设置校准值PT1K-1200ohm失败" + '\t' + commResponse.errorText;
						SetCurrentStatusAndShowMessage(errorInfoErrText);
					}
					else if (commResponse.errorCode == 0)
					{
						string okInfoErrText = @"设置校准值PT1K-1200ohm成功" + '\t' + commResponse.errorText;
						SetCurrentStatusAndShowMessage(okInfoErrText);
					}
					GetCalibRawAdPt1k();
					break;
				case ENUM_COMMAND_DigiPH.GET_ENGCALIBPH4:
					if (commResponse.errorCode != 0)
					{
						string errorInfo = global::Com.DrasaRen.SensorOneSet.Properties.ResourcesDigiPH.READ_PH4_CALIBVALUE_FAIL;
						SetCurrentStatus(errorInfo + '\t' + commResponse.errorText);
					}
					else if (commResponse.errorCode == 0)
					{
						// The calibration point is shown as the raw signed word with no scaling,
						// unlike the measured values, and SetPH4 sends that same unscaled text
						// back.
						short shortValue = (short)commResponse.data[0].USHORT16_0;
						textBoxCalibPH4.Text = shortValue.ToString();
						string okInfo = global::Com.DrasaRen.SensorOneSet.Properties.ResourcesDigiPH.READ_PH4_CALIBVALUE_OK;
						SetCurrentStatus(okInfo + '\t' + commResponse.errorText);
					}
					break;
				case ENUM_COMMAND_DigiPH.SET_ENGCALIBPH4:
					if (commResponse.errorCode != 0)
					{
						string info = global::Com.DrasaRen.SensorOneSet.Properties.ResourcesDigiPH.WRITE_PH4_CALIBVALUE_FAIL;
						string infoErrText = info + '\t' + commResponse.errorText;
						SetCurrentStatusAndShowMessage(infoErrText);
					}
					else if (commResponse.errorCode == 0)
					{
						string info = global::Com.DrasaRen.SensorOneSet.Properties.ResourcesDigiPH.WRITE_PH4_CALIBVALUE_OK;
						string infoErrText = info + '\t' + commResponse.errorText;
						SetCurrentStatusAndShowMessage(infoErrText);
					}
					// Re-reads the point after either outcome, so the box shows what the device
					// stored.
					GetCalibPH4();
					break;
				case ENUM_COMMAND_DigiPH.GET_ENGCALIBPH7:
					if (commResponse.errorCode != 0)
					{
						string errorInfo = global::Com.DrasaRen.SensorOneSet.Properties.ResourcesDigiPH.READ_PH7_CALIBVALUE_FAIL;
						SetCurrentStatus(errorInfo + '\t' + commResponse.errorText);
					}
					else if (commResponse.errorCode == 0)
					{
						short shortValue = (short)commResponse.data[0].USHORT16_0;
						textBoxCalibPH7.Text = shortValue.ToString();
						string okInfo = global::Com.DrasaRen.SensorOneSet.Properties.ResourcesDigiPH.READ_PH7_CALIBVALUE_OK;
						SetCurrentStatus(okInfo + '\t' + commResponse.errorText);
					}
					break;
				case ENUM_COMMAND_DigiPH.SET_ENGCALIBPH7:
					if (commResponse.errorCode != 0)
					{
						string info = global::Com.DrasaRen.SensorOneSet.Properties.ResourcesDigiPH.WRITE_PH7_CALIBVALUE_FAIL;
						string infoErrText = info + '\t' + commResponse.errorText;
						SetCurrentStatusAndShowMessage(infoErrText);
					}
					else if (commResponse.errorCode == 0)
					{
						string info = global::Com.DrasaRen.SensorOneSet.Properties.ResourcesDigiPH.WRITE_PH7_CALIBVALUE_OK;
						string infoErrText = info + '\t' + commResponse.errorText;
						SetCurrentStatusAndShowMessage(infoErrText);
					}
					// Re-reads the point after either outcome, so the box shows what the device
					// stored.
					GetCalibPH7();
					break;
				case ENUM_COMMAND_DigiPH.GET_ENGCALIBPH10:
					if (commResponse.errorCode != 0)
					{
						string errorInfo = global::Com.DrasaRen.SensorOneSet.Properties.ResourcesDigiPH.READ_PH10_CALIBVALUE_FAIL;
						SetCurrentStatus(errorInfo + '\t' + commResponse.errorText);
					}
					else if (commResponse.errorCode == 0)
					{
						short shortValue = (short)commResponse.data[0].USHORT16_0;
						textBoxCalibPH10.Text = shortValue.ToString();
						string okInfo = global::Com.DrasaRen.SensorOneSet.Properties.ResourcesDigiPH.READ_PH10_CALIBVALUE_OK;
						SetCurrentStatus(okInfo + '\t' + commResponse.errorText);
					}
					break;
				case ENUM_COMMAND_DigiPH.SET_ENGCALIBPH10:
					if (commResponse.errorCode != 0)
					{
						string info = global::Com.DrasaRen.SensorOneSet.Properties.ResourcesDigiPH.WRITE_PH10_CALIBVALUE_FAIL;
						string infoErrText = info + '\t' + commResponse.errorText;
						SetCurrentStatusAndShowMessage(infoErrText);
					}
					else if (commResponse.errorCode == 0)
					{
						string info = global::Com.DrasaRen.SensorOneSet.Properties.ResourcesDigiPH.WRITE_PH10_CALIBVALUE_OK;
						string infoErrText = info + '\t' + commResponse.errorText;
						SetCurrentStatusAndShowMessage(infoErrText);
					}
					// Re-reads the point after either outcome, so the box shows what the device
					// stored.
					GetCalibPH10();
					break;
				case ENUM_COMMAND_DigiPH.GET_PHCALIBGROUP:
					if (commResponse.errorCode != 0)
					{
						string errorInfo = global::Com.DrasaRen.SensorOneSet.Properties.ResourcesDigiPH.READ_PH_CALIBGROUP_FAIL;
						SetCurrentStatus(errorInfo + '\t' + commResponse.errorText);
					}
					else if (commResponse.errorCode == 0)
					{
						// The group is stored before the labels are set, so the field and the
						// labels reflect the same reply. Group 0 labels the buttons 4.00, 7.00 and
						// 10.01; any other group labels them 4.00, 6.86 and 9.18.
						this.phCalibGroup = commResponse.data[0].USHORT16_0;
						comboBoxPHCalibGroup.SelectedValue = (int)this.phCalibGroup;
						if (this.phCalibGroup == DigiPHDataModel.CONST_PHCALIBGROUP0)
						{
							buttonGetCalibPH4.Text = "PH = 4.00";
							buttonGetCalibPH7.Text = "PH = 7.00";
							buttonGetCalibPH10.Text = "PH = 10.01";
						}
						else
						{
							buttonGetCalibPH4.Text = "PH = 4.00";
							buttonGetCalibPH7.Text = "PH = 6.86";
							buttonGetCalibPH10.Text = "PH = 9.18";
						}
						string okInfo = global::Com.DrasaRen.SensorOneSet.Properties.ResourcesDigiPH.READ_PH_CALIBGROUP_OK;
						SetCurrentStatus(okInfo + '\t' + commResponse.errorText);
					}
					// These three point reads are queued whether or not the group read succeeded.
					// This is why every refresh and every group write reads the points again.
					GetCalibPH4();
					GetCalibPH7();
					GetCalibPH10();
					break;
				case ENUM_COMMAND_DigiPH.SET_PHCALIBGROUP:
					if (commResponse.errorCode != 0)
					{
						string info = global::Com.DrasaRen.SensorOneSet.Properties.ResourcesDigiPH.WRITE_PH_CALIBGROUP_FAIL;
						string infoErrText = info + '\t' + commResponse.errorText;
						SetCurrentStatusAndShowMessage(infoErrText);
					}
					else if (commResponse.errorCode == 0)
					{
						string info = global::Com.DrasaRen.SensorOneSet.Properties.ResourcesDigiPH.WRITE_PH_CALIBGROUP_OK;
						string infoErrText = info + '\t' + commResponse.errorText;
						SetCurrentStatusAndShowMessage(infoErrText);
					}
					GetPHCalibGroup();
					break;
				case ENUM_COMMAND_DigiPH.GET_ORPCAL:
					if (commResponse.errorCode != 0)
					{
						string errorInfo = global::Com.DrasaRen.SensorOneSet.Properties.ResourcesDigiPH.READ_ORP_CALIBVALUE_FAIL;
						SetCurrentStatus(errorInfo + '\t' + commResponse.errorText);
					}
					else if (commResponse.errorCode == 0)
					{
						// Word 0 is the temperature-compensation coefficient in hundredths, so 35
						// shows as 0.35. Word 1 is the standard mV and word 2 the measured mV,
						// both shown as signed integers.
						short shortValue = (short)commResponse.data[0].USHORT16_0;
						short shortValue1 = (short)commResponse.data[1].USHORT16_0;
						short shortValue2 = (short)commResponse.data[2].USHORT16_0;
						textBoxOrpTCompCoef.Text = ((double)shortValue / 100).ToString();
						textBoxOrpStandardMv.Text = shortValue1.ToString();
						textBoxOrpMeasuredMv.Text = shortValue2.ToString();
						string okInfo = global::Com.DrasaRen.SensorOneSet.Properties.ResourcesDigiPH.READ_ORP_CALIBVALUE_OK;
						SetCurrentStatus(okInfo + '\t' + commResponse.errorText);
					}
					break;
				case ENUM_COMMAND_DigiPH.SET_ORPCAL:
					if (commResponse.errorCode != 0)
					{
						string info = global::Com.DrasaRen.SensorOneSet.Properties.ResourcesDigiPH.WRITE_ORP_CALIBVALUE_FAIL;
						string infoErrText = info + '\t' + commResponse.errorText;
						SetCurrentStatusAndShowMessage(infoErrText);
					}
					else if (commResponse.errorCode == 0)
					{
						string info = global::Com.DrasaRen.SensorOneSet.Properties.ResourcesDigiPH.WRITE_ORP_CALIBVALUE_OK;
						string infoErrText = info + '\t' + commResponse.errorText;
						SetCurrentStatusAndShowMessage(infoErrText);
					}
					// Re-reads the whole ORP block, which also refreshes the coefficient and the
					// measured mV.
					GetOrpCalib();
					break;
				case ENUM_COMMAND_DigiPH.SET_ORPTCOMPCOEF:
					if (commResponse.errorCode != 0)
					{
						string info = global::Com.DrasaRen.SensorOneSet.Properties.ResourcesDigiPH.WRITE_ORP_ORPTCOMPCOEF_FAIL;
						string infoErrText = info + '\t' + commResponse.errorText;
						SetCurrentStatusAndShowMessage(infoErrText);
					}
					else if (commResponse.errorCode == 0)
					{
						string info = global::Com.DrasaRen.SensorOneSet.Properties.ResourcesDigiPH.WRITE_ORP_ORPTCOMPCOEF_OK;
						string infoErrText = info + '\t' + commResponse.errorText;
						SetCurrentStatusAndShowMessage(infoErrText);
					}
					// The coefficient is part of the ORP block, so the full ORP read refreshes it.
					GetOrpCalib();
					break;
				case ENUM_COMMAND_DigiPH.GET_DEVICE_NAMEVERSION:
					if (commResponse.errorCode != 0)
					{
						SetCurrentStatus(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_GET_DEVICE_NAMEVERSION_FAIL + '\t' + commResponse.errorText);
					}
					else
					{
						SetCurrentStatus(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_GET_DEVICE_NAMEVERSION_OK + '\t' + commResponse.errorText);
						// Copies the words in order into a short array sized by the model's
						// register count. Slots not covered by the reply stay 0.
						short[] data = new short[DigiPHDataModel.MBR_DEVICE_NAMEVERSION_NUM];
						IList<DataUnion> rData = commResponse.data;
						for (int i = 0; i < rData.Count; i++)
						{
							DataUnion du = rData[i];
							data[i] = du.SHORT16_0;
						}

						// Get the information device type
						String deviceName = "";

						short modelName = data[0];//模块类型
						short formatType = data[1];//模块规格
						short software_version = data[2];//模块ROM固件的软件版本号
						short hardware_version = data[3];//模块硬件版本

						// The series word picks the product family, and the format word must match
						// that family's number. Any mismatch, or an unknown series, yields the
						// unknown-device text.
						if (modelName == DigiPHDataModel.MODULEINFO_PRODUCT_SERIES_PH)
						{
							switch ((ushort)formatType)
							{
								case DigiPHDataModel.MODULEINFO_PRODUCT_NUMBER_PH:
									deviceName = Constant.CONST_DEVICE_DIGIPH;
									break;
								default:
									deviceName = global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_UNKNOWN_DEVICE;
									break;
							}
						}
						else if (modelName == DigiPHDataModel.MODULEINFO_PRODUCT_SERIES_ORP)
						{
							switch ((ushort)formatType)
							{
								case DigiPHDataModel.MODULEINFO_PRODUCT_NUMBER_ORP:
									deviceName = Constant.CONST_DEVICE_DIGIORP;
									break;
								default:
									deviceName = global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_UNKNOWN_DEVICE;
									break;
							}
						}
						else
						{
							deviceName = global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_UNKNOWN_DEVICE;
						}
						deviceName += " ";
						deviceName += "Ver";
						// Each version word is split into high byte and low byte. For example
						// 0x0103 (259) gives 1.3, and a hardware word 0x0200 gives 2.0, so the box
						// reads like name Ver1.3 2.0.
						string strTemp = string.Format("{0}.{1}", data[2] / 256, data[2] % 256);
						deviceName += strTemp;
						deviceName += " ";
						strTemp = string.Format("{0}.{1}", data[3] / 256, data[3] % 256);
						deviceName += strTemp;

						textBoxDeviceInfo.Text = deviceName;
					}
					break;
				case ENUM_COMMAND_DigiPH.GET_MODINFO:
					if (commResponse.errorCode != 0)
					{
						SetCurrentStatus(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_GET_MODINFO_FAIL + '\t' + commResponse.errorText);
					}
					else
					{
						SetCurrentStatus(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_GET_MODINFO_OK + '\t' + commResponse.errorText);
						// The array has one slot more than the model's register count, and the
						// reply words fill it from index 0.
						short[] data = new short[DigiPHDataModel.MBR_D_MODINFO_NUM + 1];
						IList<DataUnion> rData = commResponse.data;
						for (int i = 0; i < rData.Count; i++)
						{
							DataUnion du = rData[i];
							data[i] = du.SHORT16_0;
						}
						// Word 0 is the year. Word 1 packs month*256+day and word 2 packs
						// hour*256+minute, so 783 (0x030F) becomes 3-15 and 3614 (0x0E1E) becomes
						// 14:30. SetModInfo reverses this packing.
						String date = string.Format("{0}-{1}-{2}", data[0], data[1] / 256, data[1] % 256);
						textBoxDeviceManuDate.Text = date;
						date = string.Format("{0}:{1}", data[2] / 256, data[2] % 256);
						textBoxDeviceManuTime.Text = date;
						// The serial is reinterpreted as unsigned, so a raw short -1 shows as
						// 65535 instead of a negative number.
						ushort serNo = (ushort)data[3];
						textBoxDeviceSerNo.Text = serNo.ToString();
					}
					break;
				case ENUM_COMMAND_DigiPH.SET_MODINFO:
					if (commResponse.errorCode != 0)
					{
						SetCurrentStatusAndShowMessage(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_SET_MODINFO_FAIL + '\t' + commResponse.errorText);
					}
					else
					{
						SetCurrentStatusAndShowMessage(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_SET_MODINFO_OK + '\t' + commResponse.errorText);
					}
					// Re-reads after either outcome, so the boxes hold the device's stored date,
					// time and serial.
					GetModInfo();
					break;
				case ENUM_COMMAND_DigiPH.GET_USART:
					if (commResponse.errorCode != 0)
					{
						SetCurrentStatus(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_GET_USART_FAIL + '\t' + commResponse.errorText);
					}
					else
					{
						SetCurrentStatus(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_GET_USART_OK + '\t' + commResponse.errorText);
						short[] data = new short[DigiPHDataModel.MBR_USART_NUM + 1];
						IList<DataUnion> rData = commResponse.data;
						for (int i = 0; i < rData.Count; i++)
						{
							DataUnion du = rData[i];
							data[i] = du.SHORT16_0;
						}
						// Word order is address, baud rate, protocol, parity, data bits, stop
						// bits, response delay and active output interval. buttonSetUsart writes
						// the same order.
						textBoxUsartAddress.Text = data[0].ToString();
						comboBoxUsartBaudrate.SelectedValue = (int)data[1];
						comboBoxUsartProtocol.SelectedValue = (int)data[2];
						comboBoxUsartParity.SelectedValue = (int)data[3];
						comboBoxUsartDataBits.SelectedValue = (int)data[4];
						comboBoxUsartStopBits.SelectedValue = (int)data[5];
						textBoxUsartResponseDelay.Text = data[6].ToString();
						textBoxUsartActiveOutputInterval.Text = data[7].ToString();
					}
					break;
				case ENUM_COMMAND_DigiPH.SET_USART:
					if (commResponse.errorCode != 0)
					{
						SetCurrentStatusAndShowMessage(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_SET_USART_FAIL + '\t' + commResponse.errorText);
					}
					else
					{
						SetCurrentStatusAndShowMessage(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_SET_USART_OK + '\t' + commResponse.errorText);
					}
					// Re-reads after either outcome, so the combos show the link settings the
					// device now reports.
					GetUsart();
					break;
				case ENUM_COMMAND_DigiPH.SET_DEBUGENABLE_PASSWORD:
					if (commResponse.errorCode != 0)
					{
						string errorInfo = "设置解锁失败" + '\t' + commResponse.errorText;
						SetCurrentStatus(errorInfo);
					}
					else
					{
						string okInfo = "设置解锁成功" + '\t' + commResponse.errorText;
						SetCurrentStatus(okInfo);
					}
					// Every unlock reply queues a full refresh, whether the unlock succeeded or
					// failed.
					RefreshDeviceParams();
					break;
			}
		}

		/// <summary>
		/// Builds the summary by looking up the display name of each numeric setting in the
		/// Constant lists, not the DigiPHDataModel lists the combos use. Each search stops at the
		/// first matching value. If nothing matches, the loop runs out and the name of the list's
		/// last entry is shown.
		/// </summary>
		private void setCommParams()
		{
			// The Modbus address is narrowed to a byte for display. Under the default unchecked
			// conversion, 300 would show as 44.
			byte modbusAddress = (byte)deviceCommParams.modbusAddress;
			string commPort = deviceCommParams.commPort;
			DataItem dataItem = null;
			for (int i = 0; i < Constant.commBaudrate.Count; i++)
			{
				dataItem = (DataItem)Constant.commBaudrate[i];
				if (dataItem.value == deviceCommParams.commBaudrate)
				{
					break;
				}
			}
			String commBaudrateStr = dataItem.name;

			for (int i = 0; i < Constant.commProtocol.Count; i++)
			{
				dataItem = (DataItem)Constant.commProtocol[i];
				if (dataItem.value == deviceCommParams.commProtocol)
				{
					break;
				}
			}
			String commProtocolStr = dataItem.name;

			for (int i = 0; i < Constant.commDatabits.Count; i++)
			{
				dataItem = (DataItem)Constant.commDatabits[i];
				if (dataItem.value == deviceCommParams.commDatabits)
				{
					break;
				}
			}
			String commDatabitsStr = dataItem.name;

			for (int i = 0; i < Constant.commParity.Count; i++)
			{
				dataItem = (DataItem)Constant.commParity[i];
				if (dataItem.value == (int)deviceCommParams.commParity)
				{
					break;
				}
			}
			String commParityStr = dataItem.name;

			for (int i = 0; i < Constant.commStopbits.Count; i++)
			{
				dataItem = (DataItem)Constant.commStopbits[i];
				if (dataItem.value == (int)deviceCommParams.commStopbits)
				{
					break;
				}
			}
			String commStopbitsStr = dataItem.name;

			// Arguments follow the resource's format slots: address, protocol, port, baud rate,
			// data bits, parity and stop bits.
			string commParams = string.Format(Properties.Resources.INFO_DEVICE_COMM_INFO, modbusAddress, commProtocolStr, commPort, commBaudrateStr, commDatabitsStr, commParityStr, commStopbitsStr);

			textBoxCommParams.Text = commParams;
		}

		private void buttonGetDeviceInfo_Click(object sender, EventArgs e)
		{
			// Every device-facing click handler starts with this guard, because the helpers it
			// reaches dereference commService.
			if (!IsRunning())
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
				return;
			}

			GetDeviceInfo();
		}

		private void GetDeviceInfo()
		{
			// A read request carries only its command code and no data words.
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_DigiPH.GET_DEVICE_NAMEVERSION;
			commService.AddUserRequest(commRequest);
		}

		private void buttonGetModInfo_Click(object sender, EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			GetModInfo();
		}

		private void GetModInfo()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_DigiPH.GET_MODINFO;
			commService.AddUserRequest(commRequest);
		}

		private void buttonGetUsart_Click(object sender, EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			GetUsart();
		}

		private void GetUsart()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_DigiPH.GET_USART;
			commService.AddUserRequest(commRequest);
		}

		/// <summary>
		/// Builds the eight-word USART write in the same order that GET_USART reads it. Words are
		/// appended as each field passes validation. Any failure returns before AddUserRequest, so
		/// a partly built request is discarded.
		/// </summary>
		private void buttonSetUsart_Click(object sender, EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
				return;
			}

			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_DigiPH.SET_USART;
			IList<DataUnion> rData = commRequest.data;
			ushort data;
			DataUnion du;
			try
			{
				// The address accepts unsigned 16-bit text only. Non-numeric, negative or
				// above-65535 input fails the parse and shows the input error.
				data = ushort.Parse(textBoxUsartAddress.Text.Trim());
			}
			catch (Exception)
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_INPUT_ERROR);
				return;
			}
			du = new DataUnion();
			du.USHORT16_0 = data;
			rData.Add(du);
			// A combo still blank from Load has a null SelectedValue, which stops the write here.
			if (comboBoxUsartBaudrate.SelectedValue == null || comboBoxUsartProtocol.SelectedValue == null || comboBoxUsartParity.SelectedValue == null || comboBoxUsartDataBits.SelectedValue == null || comboBoxUsartStopBits.SelectedValue == null)
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_INPUT_ERROR);
				return;
			}
			// SelectedValue holds the int Value of the bound item. It is unboxed as int first and
			// then narrowed to the 16-bit word.
			data = (ushort)(int)comboBoxUsartBaudrate.SelectedValue;
			du = new DataUnion();
			du.USHORT16_0 = data;
			rData.Add(du);
			data = (ushort)(int)comboBoxUsartProtocol.SelectedValue;
			du = new DataUnion();
			du.USHORT16_0 = data;
			rData.Add(du);
			data = (ushort)(int)comboBoxUsartParity.SelectedValue;
			du = new DataUnion();
			du.USHORT16_0 = data;
			rData.Add(du);
			data = (ushort)(int)comboBoxUsartDataBits.SelectedValue;
			du = new DataUnion();
			du.USHORT16_0 = data;
			rData.Add(du);
			data = (ushort)(int)comboBoxUsartStopBits.SelectedValue;
			du = new DataUnion();
			du.USHORT16_0 = data;
			rData.Add(du);
			try
			{
				data = ushort.Parse(textBoxUsartResponseDelay.Text.Trim());
				// Response delay and active output interval are each capped at 250. A larger value
				// shows its own validation message instead of the generic input error.
				if (data > 250)
				{
					MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.VALIDATE_RESPONSEDELAY);
					return;
				}
			}
			catch (Exception)
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_INPUT_ERROR);
				return;
			}
			du = new DataUnion();
			du.USHORT16_0 = data;
			rData.Add(du);
			try
			{
				data = ushort.Parse(textBoxUsartActiveOutputInterval.Text.Trim());
				if (data > 250)
				{
					MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.VALIDATE_ACTIVEOUTPUTINTERVAL);
					return;
				}
			}
			catch (Exception)
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_INPUT_ERROR);
				return;
			}
			du = new DataUnion();
			du.USHORT16_0 = data;
			rData.Add(du);

			commService.AddUserRequest(commRequest);
		}

		private void buttonFillModInfo_Click(object sender, EventArgs e)
		{
			FillModInfo();
		}

		/// <summary>
		/// Proposes manufacturing info from the local clock and bumps the serial. An empty box
		/// becomes 1068 and is then incremented to 1069, and 1200 becomes 1201. Text that fails to
		/// parse is replaced by 1068 without an increment. The increment is done in int, so 65535
		/// becomes 65536, which SetModInfo's ushort.Parse then rejects.
		/// </summary>
		private void FillModInfo()
		{
			DateTime currentDate = DateTime.Now;
			// Writes the date unpadded as year-month-day and the time as hour:minute, which are
			// exactly the separators SetModInfo splits on.
			textBoxDeviceManuDate.Text = string.Format("{0}-{1}-{2}", currentDate.Year, currentDate.Month, currentDate.Day);
			textBoxDeviceManuTime.Text = string.Format("{0}:{1}", currentDate.Hour, currentDate.Minute);
			String deviceSerNo = textBoxDeviceSerNo.Text.Trim();
			if (deviceSerNo.Equals(""))
			{
				textBoxDeviceSerNo.Text = deviceSerNo = "1068";
			}
			try
			{
				int deviceSerNoInt = ushort.Parse(deviceSerNo);
				deviceSerNoInt += 1;
				textBoxDeviceSerNo.Text = deviceSerNoInt.ToString();
			}
			catch (Exception)
			{
				textBoxDeviceSerNo.Text = deviceSerNo = "1068";
			}
		}

		private void buttonSetModInfo_Click(object sender, EventArgs e)
		{
			SetModInfo();
		}

		/// <summary>
		/// Reverses the GET_MODINFO packing into four words: year, month-day, hour-minute and
		/// serial. The date must use '-' and the time ':' with at least three and two parts. These
		/// parses have no try block, so malformed text throws out of the click handler.
		/// </summary>
		private void SetModInfo()
		{
			if (!IsRunning())
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
				return;
			}

			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_DigiPH.SET_MODINFO;
			IList<DataUnion> rData = commRequest.data;
			ushort year;
			ushort month;
			ushort day;
			ushort hour;
			ushort minute;
			ushort deviceSerNo;

			string date = textBoxDeviceManuDate.Text.Trim();
			string[] dateArray = date.Split(new char[] { '-' });
			year = ushort.Parse(dateArray[0]);
			month = ushort.Parse(dateArray[1]);
			day = ushort.Parse(dateArray[2]);

			string time = textBoxDeviceManuTime.Text.Trim();
			dateArray = time.Split(new char[] { ':' });
			hour = ushort.Parse(dateArray[0]);
			minute = ushort.Parse(dateArray[1]);

			deviceSerNo = ushort.Parse(textBoxDeviceSerNo.Text.Trim());

			DataUnion du;
			du = new DataUnion();
			du.USHORT16_0 = year;
			rData.Add(du);

			du = new DataUnion();
			// Packing example: March 15 gives 3*256+15 = 783, and 14:30 gives 14*256+30 = 3614.
			du.USHORT16_0 = (ushort)(month * 256 + day);
			rData.Add(du);

			du = new DataUnion();
			du.USHORT16_0 = (ushort)(hour * 256 + minute);
			rData.Add(du);

			du = new DataUnion();
			du.USHORT16_0 = deviceSerNo;
			rData.Add(du);

			commService.AddUserRequest(commRequest);
		}


		/// <summary>
		/// Same behaviour as the refresh-all button: a guarded full read.
		/// </summary>
		private void buttonGetChnlParams_Click(object sender, EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			RefreshDeviceParams();
		}
		/// <summary>
		/// Asks the worker to stop and drops the reference at once, so IsRunning turns false
		/// immediately. The parameter summary text is left unchanged.
		/// </summary>
		public void Stop()
		{
			if (commService != null)
			{
				commService.RequestStop();
			}
			buttonStartComm.Enabled = true;
			buttonStopComm.Enabled = false;
			this.deviceCommParams = null;
			progressBar.Style = ProgressBarStyle.Blocks;
			commService = null;
		}
		/// <summary>
		/// Only checks that a service object exists. It does not check the worker thread or the
		/// port.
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
		/// Asks Win32 for the focused window handle and maps it back to a WinForms control. It
		/// returns null when nothing has focus.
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
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			GetMSV();
		}

		private void GetMSV()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_DigiPH.GET_MEASVALUE;
			// Uses AddCommonRequest, the same queue method as GetDebugFloat, unlike the
			// AddUserRequest calls used for settings.
			commService.AddCommonRequest(commRequest);
		}

		/// <summary>
		/// The reply is decoded with the floatByteOrder current at the time it arrives, so reading
		/// user config first gives the device's own order.
		/// </summary>
		private void GetDebugFloat()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_DigiPH.GET_DEBUG_FLOAT;
			commService.AddCommonRequest(commRequest);
		}
		private void buttonRefreshAllParams_Click(object sender, EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			RefreshDeviceParams();
		}

		private void buttonUnlock_Click(object sender, EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			SetDebugEnablePassword();
		}

		/// <summary>
		/// Sends the two password words from DigiPHDataModel in order. Start and the unlock button
		/// both call this, and every reply to it triggers a full refresh in Message.
		/// </summary>
		private void SetDebugEnablePassword()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_DigiPH.SET_DEBUGENABLE_PASSWORD;
			IList<DataUnion> data = commRequest.data;
			DataUnion dataUnion;
			dataUnion = new DataUnion();
			dataUnion.USHORT16_0 = DigiPHDataModel.DEBUGENABLE_PASSWORD1;
			data.Add(dataUnion);
			dataUnion = new DataUnion();
			dataUnion.USHORT16_0 = DigiPHDataModel.DEBUGENABLE_PASSWORD2;
			data.Add(dataUnion);
			commService.AddUserRequest(commRequest);
		}

		private void buttonGetCalibPH4_Click(object sender, EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			GetCalibPH4();
		}

		private void GetCalibPH4()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_DigiPH.GET_ENGCALIBPH4;
			commService.AddUserRequest(commRequest);
		}

		private void buttonSetCalibPH4_Click(object sender, EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			SetCalibPH4();
		}

		/// <summary>
		/// Sends the fixed word 32767 instead of a typed number. SetPH4 is the path that writes the
		/// text box value. The reply re-reads this point whether the write succeeded or not.
		/// </summary>
		private void SetCalibPH4()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_DigiPH.SET_ENGCALIBPH4;
			IList<DataUnion> data = commRequest.data;
			DataUnion dataUnion;
			dataUnion = new DataUnion();
			dataUnion.USHORT16_0 = 32767;
			data.Add(dataUnion);
			commService.AddUserRequest(commRequest);
		}

		private void buttonGetCalibPH7_Click(object sender, EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			GetCalibPH7();
		}

		private void GetCalibPH7()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_DigiPH.GET_ENGCALIBPH7;
			commService.AddUserRequest(commRequest);
		}

		private void buttonSetCalibPH7_Click(object sender, EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			SetCalibPH7();
		}

		/// <summary>
		/// Sends the fixed word 32767, like SetCalibPH4. SetPH7 is the path that writes the typed
		/// value.
		/// </summary>
		private void SetCalibPH7()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_DigiPH.SET_ENGCALIBPH7;
			IList<DataUnion> data = commRequest.data;
			DataUnion dataUnion;
			dataUnion = new DataUnion();
			dataUnion.USHORT16_0 = 32767;
			data.Add(dataUnion);
			commService.AddUserRequest(commRequest);
		}

		private void buttonSetCalibPH10_Click(object sender, EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			SetCalibPH10();
		}

		/// <summary>
		/// Sends the fixed word 32767, like SetCalibPH4. SetPH10 is the path that writes the typed
		/// value.
		/// </summary>
		private void SetCalibPH10()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_DigiPH.SET_ENGCALIBPH10;
			IList<DataUnion> data = commRequest.data;
			DataUnion dataUnion;
			dataUnion = new DataUnion();
			dataUnion.USHORT16_0 = 32767;
			data.Add(dataUnion);
			commService.AddUserRequest(commRequest);
		}

		private void buttonGetSensorType_Click(object sender, EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			GetSensorType();
		}

		private void GetSensorType()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_DigiPH.GET_SENSORTYPE;
			commService.AddUserRequest(commRequest);
		}

		private void buttonSetSensorType_Click(object sender, EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			SetSensorType();
		}

		/// <summary>
		/// A blank combo stops the write before anything is queued. The reply re-reads the sensor
		/// type.
		/// </summary>
		private void SetSensorType()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_DigiPH.SET_SENSORTYPE;
			IList<DataUnion> data = commRequest.data;
			DataUnion dataUnion;
			if (comboBoxSensorType.SelectedValue == null)
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_INPUT_ERROR);
				return;
			}
			dataUnion = new DataUnion();
			dataUnion.USHORT16_0 = (ushort)(int)comboBoxSensorType.SelectedValue;
			data.Add(dataUnion);
			commService.AddUserRequest(commRequest);
		}

		private void buttonGetTempSensor_Click(object sender, EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			GetTempSensor();
		}

		private void GetTempSensor()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_DigiPH.GET_TEMPSENSOR;
			commService.AddUserRequest(commRequest);
		}

		private void buttonSetTempSensor_Click(object sender, EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			SetTempSensor();
		}

		/// <summary>
		/// A blank combo stops the write. The reply triggers GetTempSensor, whose result enables
		/// the debug group for the chosen sensor.
		/// </summary>
		private void SetTempSensor()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_DigiPH.SET_TEMPSENSOR;
			IList<DataUnion> data = commRequest.data;
			DataUnion dataUnion;
			if (comboBoxTempSensor.SelectedValue == null)
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_INPUT_ERROR);
				return;
			}
			dataUnion = new DataUnion();
			dataUnion.USHORT16_0 = (ushort)(int)comboBoxTempSensor.SelectedValue;
			data.Add(dataUnion);
			commService.AddUserRequest(commRequest);
		}

		/// <summary>
		/// Sends the sensor type and then the temperature sensor. Each helper checks only its own
		/// combo, so a blank sensor type shows an error but the temperature-sensor write still goes
		/// out.
		/// </summary>
		private void buttonSetAll1_Click(object sender, EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			SetSensorType();
			SetTempSensor();
		}

		private void buttonGetUserConfig_Click(object sender, EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			GetUserConfig();
		}

		private void GetUserConfig()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_DigiPH.GET_USERCONFIG;
			commService.AddUserRequest(commRequest);
		}

		private void buttonSetUserConfig_Click(object sender, EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			SetUserConfig();
		}

		/// <summary>
		/// Validates the offset and interval before building the request, then sends eight words:
		/// unit, offset, compensation flag, float byte order, interval and three zero words. The
		/// read reply uses only the first five of these positions.
		/// </summary>
		private void SetUserConfig()
		{
			float tOffset;
			try
			{
				// float.Parse follows the UI thread's current culture, so the decimal separator
				// typed must match that culture.
				tOffset = float.Parse(textBoxTOffset.Text.Trim());
				// Accepts -10 to 10 and converts to hundredths. For example, -1.25 becomes -125,
				// which goes out as 0xFF83 after the short-to-ushort cast below.
				if (tOffset < -10 || tOffset > 10)
				{
					MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.ResourcesDigiPH.INFO_INPUT_VALUE_ERROR);
					return;
				}
				tOffset = tOffset * 100;
			}
			catch (Exception)
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.ResourcesDigiPH.INFO_INPUT_VALUE_ERROR);
				return;
			}
			ushort aai;
			try
			{
				aai = ushort.Parse(textBoxAAI.Text.Trim());
				// The interval must parse as unsigned 16-bit and must not exceed the model's
				// maximum.
				if (aai > DigiPHDataModel.CONST_ASYNCACQINTERVAL_MAX)
				{
					MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.ResourcesDigiPH.INFO_INPUT_VALUE_ERROR);
					return;
				}
			}
			catch (Exception)
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.ResourcesDigiPH.INFO_INPUT_VALUE_ERROR);
				return;
			}
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_DigiPH.SET_USERCONFIG;
			IList<DataUnion> data = commRequest.data;
			DataUnion dataUnion;
			// Any combo left blank since Load stops the write before any word is added.
			if (comboBoxTempUnit.SelectedValue == null || comboBoxTempCompensateEn.SelectedValue == null || comboBoxFloatByteOrder.SelectedValue == null)
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_INPUT_ERROR);
				return;
			}
			dataUnion = new DataUnion();
			dataUnion.USHORT16_0 = (ushort)(int)comboBoxTempUnit.SelectedValue;
			data.Add(dataUnion);
			dataUnion = new DataUnion();
			// Math.Round runs before the short cast, so a float product slightly below a whole
			// number, such as 28.9999, is not truncated one hundredth low.
			dataUnion.USHORT16_0 = (ushort)(short)Math.Round(tOffset);
			data.Add(dataUnion);
			dataUnion = new DataUnion();
			dataUnion.USHORT16_0 = (ushort)(int)comboBoxTempCompensateEn.SelectedValue;
			data.Add(dataUnion);
			dataUnion = new DataUnion();
			dataUnion.USHORT16_0 = (ushort)(int)comboBoxFloatByteOrder.SelectedValue;
			data.Add(dataUnion);
			dataUnion = new DataUnion();
			dataUnion.USHORT16_0 = aai;
			data.Add(dataUnion);
			dataUnion = new DataUnion();
			// Three zero words follow the interval, making the write eight words long.
			dataUnion.USHORT16_0 = 0;
			data.Add(dataUnion);
			dataUnion = new DataUnion();
			dataUnion.USHORT16_0 = 0;
			data.Add(dataUnion);
			dataUnion = new DataUnion();
			dataUnion.USHORT16_0 = 0;
			data.Add(dataUnion);
			commService.AddUserRequest(commRequest);
		}

		private void buttonSetPH4_Click(object sender, EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			SetPH4();
		}

		/// <summary>
		/// Sends the text box value as one signed word, so 400 goes out as 400 and -5 as 0xFFFB.
		/// Input outside -32768 to 32767, or non-numeric input, fails the parse and shows the value
		/// error.
		/// </summary>
		private void SetPH4()
		{
			//设置校准值，单位：0.01PH
			short shortValue = 0;
			//PH = 4.00
			try
			{
				shortValue = short.Parse(textBoxCalibPH4.Text.Trim());
			}
			catch (Exception)
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.ResourcesDigiPH.INFO_INPUT_VALUE_ERROR);
				return;
			}

			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_DigiPH.SET_ENGCALIBPH4;
			IList<DataUnion> data = commRequest.data;
			DataUnion dataUnion;
			dataUnion = new DataUnion();
			dataUnion.USHORT16_0 = (ushort)shortValue;
			data.Add(dataUnion);
			commService.AddUserRequest(commRequest);
		}

		private void buttonSetPH7_Click(object sender, EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			SetPH7();
		}

		/// <summary>
		/// Same as SetPH4 for the second pH point. The reply re-reads it into textBoxCalibPH7.
		/// </summary>
		private void SetPH7()
		{
			//设置校准值，单位：0.01PH
			short shortValue = 0;
			//PH = 7.00
			try
			{
				shortValue = short.Parse(textBoxCalibPH7.Text.Trim());
			}
			catch (Exception)
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.ResourcesDigiPH.INFO_INPUT_VALUE_ERROR);
				return;
			}

			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_DigiPH.SET_ENGCALIBPH7;
			IList<DataUnion> data = commRequest.data;
			DataUnion dataUnion;
			dataUnion = new DataUnion();
			dataUnion.USHORT16_0 = (ushort)shortValue;
			data.Add(dataUnion);
			commService.AddUserRequest(commRequest);
		}

		private void buttonSetPH10_Click(object sender, EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			SetPH10();
		}

		/// <summary>
		/// Same as SetPH4 for the third pH point. The reply re-reads it into textBoxCalibPH10.
		/// </summary>
		private void SetPH10()
		{
			//设置校准值，单位：0.01PH
			short shortValue = 0;
			//PH = 10.01
			try
			{
				shortValue = short.Parse(textBoxCalibPH10.Text.Trim());
			}
			catch (Exception)
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.ResourcesDigiPH.INFO_INPUT_VALUE_ERROR);
				return;
			}

			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_DigiPH.SET_ENGCALIBPH10;
			IList<DataUnion> data = commRequest.data;
			DataUnion dataUnion;
			dataUnion = new DataUnion();
			dataUnion.USHORT16_0 = (ushort)shortValue;
			data.Add(dataUnion);
			commService.AddUserRequest(commRequest);
		}

		/// <summary>
		/// All three voltage-point get buttons call the same read, because one reply fills all
		/// three boxes.
		/// </summary>
		private void ButtonGetCalibRawNeg1000mV_Click(object sender, EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			GetCalibRawAdVolt();
		}

		private void ButtonGetCalibRaw0mV_Click(object sender, EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			GetCalibRawAdVolt();
		}

		private void ButtonGetCalibRawPos1000mV_Click(object sender, EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			GetCalibRawAdVolt();
		}


		/// <summary>
		/// One read returns the -1000, 0 and +1000 mV raw AD points together.
		/// </summary>
		private void GetCalibRawAdVolt()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_DigiPH.GET_CALIBRAWAD_VOLT;
			commService.AddUserRequest(commRequest);
		}

		private void ButtonCalibRawNeg1000mV_Click(object sender, EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			CalibRawNeg1000mV();
		}

		/// <summary>
		/// Uses the same command as SetRawNeg1000mV but sends the fixed word 32767. SetRawNeg1000mV
		/// is the path that sends the typed AD value.
		/// </summary>
		private void CalibRawNeg1000mV()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_DigiPH.SET_CALIBRAWAD_VOLT_NEG1000MV;
			IList<DataUnion> data = commRequest.data;
			DataUnion dataUnion;
			dataUnion = new DataUnion();
			dataUnion.USHORT16_0 = 32767;
			data.Add(dataUnion);
			commService.AddUserRequest(commRequest);
		}

		private void ButtonCalibRaw0mV_Click(object sender, EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			CalibRaw0mV();
		}

		/// <summary>
		/// Same command as SetRaw0mV but with the fixed word 32767 in place of a typed value.
		/// </summary>
		private void CalibRaw0mV()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_DigiPH.SET_CALIBRAWAD_VOLT_0MV;
			IList<DataUnion> data = commRequest.data;
			DataUnion dataUnion;
			dataUnion = new DataUnion();
			dataUnion.USHORT16_0 = 32767;
			data.Add(dataUnion);
			commService.AddUserRequest(commRequest);
		}

		private void ButtonCalibRawPos1000mV_Click(object sender, EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			CalibRawPos1000mV();
		}

		/// <summary>
		/// Same command as SetRawPos1000mV but with the fixed word 32767 in place of a typed value.
		/// </summary>
		private void CalibRawPos1000mV()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_DigiPH.SET_CALIBRAWAD_VOLT_POS1000MV;
			IList<DataUnion> data = commRequest.data;
			DataUnion dataUnion;
			dataUnion = new DataUnion();
			dataUnion.USHORT16_0 = 32767;
			data.Add(dataUnion);
			commService.AddUserRequest(commRequest);
		}

		private void ButtonSetRawNeg1000mV_Click(object sender, EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			SetRawNeg1000mV();
		}

		/// <summary>
		/// Sends the box text as a signed word, so -1000 goes out as 0xFC18. A failed parse shows
		/// the generic input error, not the DigiPH value error.
		/// </summary>
		private void SetRawNeg1000mV()
		{
			//设置校准值-1000mV对应的AD
			short shortValue = 0;
			try
			{
				shortValue = short.Parse(textBoxRawNeg1000mV.Text.Trim());
			}
			catch (Exception)
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_INPUT_ERROR);
				return;
			}

			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_DigiPH.SET_CALIBRAWAD_VOLT_NEG1000MV;
			IList<DataUnion> data = commRequest.data;
			DataUnion dataUnion;
			dataUnion = new DataUnion();
			dataUnion.USHORT16_0 = (ushort)shortValue;
			data.Add(dataUnion);
			commService.AddUserRequest(commRequest);
		}

		private void ButtonSetRaw0mV_Click(object sender, EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			SetRaw0mV();
		}

		/// <summary>
		/// Same as SetRawNeg1000mV for the 0 mV point. Its reply re-reads all three points.
		/// </summary>
		private void SetRaw0mV()
		{
			//设置校准值0mV对应的AD
			short shortValue = 0;
			try
			{
				shortValue = short.Parse(textBoxRaw0mV.Text.Trim());
			}
			catch (Exception)
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_INPUT_ERROR);
				return;
			}

			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_DigiPH.SET_CALIBRAWAD_VOLT_0MV;
			IList<DataUnion> data = commRequest.data;
			DataUnion dataUnion;
			dataUnion = new DataUnion();
			dataUnion.USHORT16_0 = (ushort)shortValue;
			data.Add(dataUnion);
			commService.AddUserRequest(commRequest);
		}

		private void ButtonSetRawPos1000mV_Click(object sender, EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			SetRawPos1000mV();
		}

		/// <summary>
		/// Same as SetRawNeg1000mV for the +1000 mV point. Its reply re-reads all three points.
		/// </summary>
		private void SetRawPos1000mV()
		{
			//设置校准值+1000mV对应的AD
			short shortValue = 0;
			try
			{
				shortValue = short.Parse(textBoxRawPos1000mV.Text.Trim());
			}
			catch (Exception)
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_INPUT_ERROR);
				return;
			}

			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_DigiPH.SET_CALIBRAWAD_VOLT_POS1000MV;
			IList<DataUnion> data = commRequest.data;
			DataUnion dataUnion;
			dataUnion = new DataUnion();
			dataUnion.USHORT16_0 = (ushort)shortValue;
			data.Add(dataUnion);
			commService.AddUserRequest(commRequest);
		}

		private void ButtonGetCalibRawAdPt1k1000ohm_Click(object sender, EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			GetCalibRawAdPt1k();

		}

		private void ButtonGetCalibRawAdPt1k1200ohm_Click(object sender, EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			GetCalibRawAdPt1k();
		}

		/// <summary>
		/// One read returns both PT1000 points, so both get buttons call it.
		/// </summary>
		private void GetCalibRawAdPt1k()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_DigiPH.GET_CALIBRAWAD_PT1K;
			commService.AddUserRequest(commRequest);
		}

		private void ButtonCalibRawAdPt1k1000ohm_Click(object sender, EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			CalibRawAdPt1k1000ohm();
		}

		/// <summary>
		/// Uses the same command as SetCalibRawAdPt1k1000ohm but sends the fixed word 32767.
		/// SetCalibRawAdPt1k1000ohm is the path that sends the typed value.
		/// </summary>
		private void CalibRawAdPt1k1000ohm()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_DigiPH.SET_CALIBRAWAD_PT1K_1000OHM;
			IList<DataUnion> data = commRequest.data;
			DataUnion dataUnion;
			dataUnion = new DataUnion();
			dataUnion.USHORT16_0 = 32767;
			data.Add(dataUnion);
			commService.AddUserRequest(commRequest);
		}

		private void ButtonSetCalibRawAdPt1k1000ohm_Click(object sender, EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			SetCalibRawAdPt1k1000ohm();
		}

		/// <summary>
		/// Sends the 1000 ohm box text as one signed word. Its reply re-reads both PT1000 points.
		/// </summary>
		private void SetCalibRawAdPt1k1000ohm()
		{
			//设置校准值PT1K-1000ohm对应的AD
			short shortValue = 0;
			try
			{
				shortValue = short.Parse(textBoxRawAdPt1k1000ohm.Text.Trim());
			}
			catch (Exception)
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_INPUT_ERROR);
				return;
			}

			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_DigiPH.SET_CALIBRAWAD_PT1K_1000OHM;
			IList<DataUnion> data = commRequest.data;
			DataUnion dataUnion;
			dataUnion = new DataUnion();
			dataUnion.USHORT16_0 = (ushort)shortValue;
			data.Add(dataUnion);
			commService.AddUserRequest(commRequest);
		}

		private void ButtonCalibRawAdPt1k1200ohm_Click(object sender, EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			CalibRawAdPt1k1200ohm();
		}

		/// <summary>
		/// Same command as SetCalibRawAdPt1k1200ohm but with the fixed word 32767 in place of a
		/// typed value.
		/// </summary>
		private void CalibRawAdPt1k1200ohm()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_DigiPH.SET_CALIBRAWAD_PT1K_1200OHM;
			IList<DataUnion> data = commRequest.data;
			DataUnion dataUnion;
			dataUnion = new DataUnion();
			dataUnion.USHORT16_0 = 32767;
			data.Add(dataUnion);
			commService.AddUserRequest(commRequest);
		}

		private void ButtonSetCalibRawAdPt1k1200ohm_Click(object sender, EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			SetCalibRawAdPt1k1200ohm();
		}

		/// <summary>
		/// Sends the 1200 ohm box text as one signed word. Its reply re-reads both PT1000 points.
		/// </summary>
		private void SetCalibRawAdPt1k1200ohm()
		{
			//设置校准值PT1K-1200ohm对应的AD
			short shortValue = 0;
			try
			{
				shortValue = short.Parse(textBoxRawAdPt1k1200ohm.Text.Trim());
			}
			catch (Exception)
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_INPUT_ERROR);
				return;
			}

			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_DigiPH.SET_CALIBRAWAD_PT1K_1200OHM;
			IList<DataUnion> data = commRequest.data;
			DataUnion dataUnion;
			dataUnion = new DataUnion();
			dataUnion.USHORT16_0 = (ushort)shortValue;
			data.Add(dataUnion);
			commService.AddUserRequest(commRequest);
		}

		private void ButtonGetCalibPH10_Click(object sender, EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			GetCalibPH10();
		}

		/// <summary>
		/// Read-only. The value lands in textBoxCalibPH10 as a raw signed word, and the button
		/// label comes from the calibration-group reply.
		/// </summary>
		private void GetCalibPH10()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_DigiPH.GET_ENGCALIBPH10;
			commService.AddUserRequest(commRequest);
		}

		private void ButtonResetFactory_Click(object sender, EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
				return;
			}

			// Sends 0xffff in one word. The reply re-reads only the calibration group, the pH
			// points and the ORP block.
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_DigiPH.SET_RESETFACTORY;
			IList<DataUnion> data = commRequest.data;
			DataUnion dataUnion;
			dataUnion = new DataUnion();
			//OS_RESET_CTRL_FACTORY register
			dataUnion.USHORT16_0 = 0xffff;
			data.Add(dataUnion);
			commService.AddUserRequest(commRequest);
		}

		private void ButtonResetSystem_Click(object sender, EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
				return;
			}

			// Sends 0xffff in one word, as the factory reset does. The reply triggers a full
			// RefreshDeviceParams.
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_DigiPH.SET_RESETSYSTEM;
			IList<DataUnion> data = commRequest.data;
			DataUnion dataUnion;
			dataUnion = new DataUnion();
			dataUnion.USHORT16_0 = 0xffff;
			data.Add(dataUnion);
			commService.AddUserRequest(commRequest);
		}

		private void ButtonGetORPCalib_Click(object sender, EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			GetOrpCalib();
		}

		/// <summary>
		/// One read returns the coefficient, the standard mV and the measured mV, so both ORP get
		/// buttons use it.
		/// </summary>
		private void GetOrpCalib()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_DigiPH.GET_ORPCAL;
			commService.AddUserRequest(commRequest);
		}

		/// <summary>
		/// Accepts -2000 to 2000 and sends one signed word. The (short) cast truncates toward zero,
		/// so 225.7 goes out as 225, and -225.7 as -225 (0xFF1F). float.Parse follows the current
		/// culture's decimal separator.
		/// </summary>
		private void ButtonSetORPCalib_Click(object sender, EventArgs e)
		{
			float tmpFloatValue;
			string tmpStringValue = "0";
			if (!IsRunning())
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			try
			{
				tmpStringValue = textBoxOrpStandardMv.Text.Trim();
				tmpFloatValue = float.Parse(tmpStringValue);
				if (tmpFloatValue < -2000 || tmpFloatValue > 2000)
				{
					MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.ResourcesDigiPH.INFO_INPUT_VALUE_ERROR);
					return;
				}

			}
			catch (Exception)
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.ResourcesDigiPH.INFO_INPUT_VALUE_ERROR);
				return;
			}

			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_DigiPH.SET_ORPCAL;
			IList<DataUnion> data = commRequest.data;
			DataUnion dataUnion;
			dataUnion = new DataUnion();
			dataUnion.USHORT16_0 = (ushort)(short)tmpFloatValue;
			data.Add(dataUnion);
			commService.AddUserRequest(commRequest);
		}

		private void ButtonGetPHCalibGroup_Click(object sender, EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			GetPHCalibGroup();
		}

		private void GetPHCalibGroup()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_DigiPH.GET_PHCALIBGROUP;
			commService.AddUserRequest(commRequest);
		}

		private void ButtonSetPHCalibGroup_Click(object sender, EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			SetPHCalibGroup();
		}

		/// <summary>
		/// A blank combo stops the write. The reply re-reads the group, which relabels the pH
		/// buttons and re-reads all three points.
		/// </summary>
		private void SetPHCalibGroup()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_DigiPH.SET_PHCALIBGROUP;
			IList<DataUnion> data = commRequest.data;
			DataUnion dataUnion;
			if (comboBoxPHCalibGroup.SelectedValue == null)
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_INPUT_ERROR);
				return;
			}
			dataUnion = new DataUnion();
			dataUnion.USHORT16_0 = (ushort)(int)comboBoxPHCalibGroup.SelectedValue;
			data.Add(dataUnion);
			commService.AddUserRequest(commRequest);
		}

		/// <summary>
		/// The coefficient arrives inside the ORP calibration block, so this shares GetOrpCalib.
		/// </summary>
		private void ButtonGetORPTCompCoef_Click(object sender, EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			GetOrpCalib();
		}

		/// <summary>
		/// Scales the coefficient to hundredths before the range check, so 0 to 1.00 is accepted:
		/// 0.42 becomes 42, and 1.2 becomes 120, which is rejected. Math.Round uses .NET's default
		/// round-half-to-even on exact halves before the ushort cast.
		/// </summary>
		private void ButtonSetORPTCompCoef_Click(object sender, EventArgs e)
		{
			float tmpFloatValue;
			string tmpStringValue = "0";
			if (!IsRunning())
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			try
			{
				tmpStringValue = textBoxOrpTCompCoef.Text.Trim();
				tmpFloatValue = float.Parse(tmpStringValue);
				tmpFloatValue = (float)(tmpFloatValue * 100.0);
				if (tmpFloatValue < 0 || tmpFloatValue > 100)
				{
					MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.ResourcesDigiPH.INFO_INPUT_VALUE_ERROR);
					return;
				}

			}
			catch (Exception)
			{
				MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.ResourcesDigiPH.INFO_INPUT_VALUE_ERROR);
				return;
			}

			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_DigiPH.SET_ORPTCOMPCOEF;
			IList<DataUnion> data = commRequest.data;
			DataUnion dataUnion;
			dataUnion = new DataUnion();
			dataUnion.USHORT16_0 = (ushort)Math.Round(tmpFloatValue);
			data.Add(dataUnion);
			commService.AddUserRequest(commRequest);
		}

	}
}
