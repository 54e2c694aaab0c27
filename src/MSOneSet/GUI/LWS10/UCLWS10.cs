/*
 * Runs the configuration panel for one LWS10 device. Button handlers build CommRequest objects (a
 * command byte, an optional start register and a list of 16-bit DataUnion items) and queue them on
 * a CommSrviceLWS10, whose DoWork loop runs on its own thread. Replies come back through the
 * service's MessageSend event on that thread. _subthread_MessageSend marshals each reply onto the
 * UI thread, where Message decodes it by command and fills the controls. Most SET replies end by
 * queuing the matching GET, so the panel shows what the device now holds. A service exists only
 * between a start click and Stop, and IsRunning tests just that.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using Com.DrasaRen.MSOneSet.Common;

namespace Com.DrasaRen.MSOneSet.GUI.LWS10 {
	public partial class UCLWS10 : UserControl, ICommController	{
		/// <summary>
		/// Serial settings for the session; null means none are chosen yet, which makes the start
		/// button open the settings dialog.
		/// </summary>
		public  DeviceCommParams deviceCommParams;
		/// <summary>
		/// Created on each start and set to null by Stop; IsRunning and every request method depend
		/// on it.
		/// </summary>
		private CommSrviceLWS10 commService;

		/// <summary>
		/// Signature of Message, used to hand a reply to Control.Invoke from the worker thread.
		/// </summary>
		public delegate void MessageHandler (MessageEventArgs e);

		/// <summary>
		/// Setting this also rebuilds the summary text, so the value assigned must not be null:
		/// setCommParams reads its fields at once.
		/// </summary>
		public DeviceCommParams DeviceCommParams {
			get { return deviceCommParams;}
			set { deviceCommParams = value; setCommParams(); }
		}
		/// <summary>
		/// Win32 GetFocus returns the handle of the window that has keyboard focus in the calling
		/// thread's queue, or zero when there is none.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		internal static extern IntPtr GetFocus();

		/// <summary>
		/// Gate for the DAC calibration spinners: a ValueChanged event sends a write only while
		/// this is true, and the handler clears it. It is set back to true when a GET_DACCALIB
		/// reply or a successful SET_DACCALIB reply arrives, or when communication starts.
		/// </summary>
		private bool IsSpinProcessed = true;

		public UCLWS10 () {
			InitializeComponent();
		}

		private void buttonStartComm_Click (object sender, EventArgs e) {
			// With no settings yet, the dialog must return OK to go on; cancelling leaves the
			// panel stopped and creates no service.
			if (deviceCommParams == null)
			{
				FormDeviceCommParams form = new FormDeviceCommParams();
				if (DialogResult.OK == form.ShowDialog ())
				{
					deviceCommParams = form.deviceCommParams;
					setCommParams ();
				}
				else 
				{
					return;
				}
			}
			// Reset so the first spinner change after a restart is sent even if a prior session
			// left the gate closed.
			IsSpinProcessed = true;
			commService = new CommSrviceLWS10 (deviceCommParams);
			// The handler is attached to this service only; a new service is built on every start,
			// so replies from an earlier one are not routed here.
			commService.MessageSend += new CommSrviceLWS10.MessageEventHandler (_subthread_MessageSend);
			Thread doworkThread = new Thread (new ThreadStart(commService.DoWork));
			doworkThread.Name = "CommServiceLWS10";
			doworkThread.Start ();
			// Spins until the worker thread reports IsAlive, so the requests queued by
			// RefreshDeviceParams only go in once DoWork has started.
			do{
			}while (!doworkThread.IsAlive);
			RefreshDeviceParams();
			buttonStartComm.Enabled = false;
			buttonStopComm.Enabled = true;
			progressBar.Style = ProgressBarStyle.Marquee;
		}

		private void RefreshDeviceParams()
		{
			// Queues five reads in this order: module info, device identity, serial settings, the
			// measured values and the temperature settings. Their replies arrive later through
			// Message, one case each.
			GetModInfo ();
			// 设备信息
			GetDeviceInfo ();
			GetUsart ();
			// 常用
			GetMSV ();
			// 土壤类型
			GetSoilType();
		}

		private void buttonStopComm_Click (object sender, EventArgs e) {
			Stop ();
		}

		/// <summary>
		/// Binds each combo box to its LWS10DataModel list, showing the Name and returning the
		/// Value of each entry. Binding selects the first entry, so most boxes are then cleared to
		/// index -1 and stay empty until a device reply or the user picks a value. The protocol and
		/// baud rate boxes keep the selection binding gives them.
		/// </summary>
		private void UCLWS10_Load (object sender, EventArgs e) {
			// 通讯参数
			comboBoxUsartProtocol.DataSource = LWS10DataModel.commProtocol;
			comboBoxUsartProtocol.DisplayMember = "Name";
			comboBoxUsartProtocol.ValueMember = "Value";

			comboBoxUsartBaudrate.DataSource = LWS10DataModel.commBaudrate;
			comboBoxUsartBaudrate.DisplayMember = "Name";
			comboBoxUsartBaudrate.ValueMember = "Value";

			comboBoxUsartDataBits.DataSource = LWS10DataModel.commDatabits;
			comboBoxUsartDataBits.DisplayMember = "Name";
			comboBoxUsartDataBits.ValueMember = "Value";
			comboBoxUsartDataBits.SelectedIndex = - 1;

			comboBoxUsartParity.DataSource = LWS10DataModel.commParity;
			comboBoxUsartParity.DisplayMember = "Name";
			comboBoxUsartParity.ValueMember = "Value";
			comboBoxUsartParity.SelectedIndex = - 1;

			comboBoxUsartStopBits.DataSource = LWS10DataModel.commStopbits;
			comboBoxUsartStopBits.DisplayMember = "Name";
			comboBoxUsartStopBits.ValueMember = "Value";
			comboBoxUsartStopBits.SelectedIndex = - 1;

			// 工厂
			comboBoxSensorType.DataSource = LWS10DataModel.sensorType;
			comboBoxSensorType.DisplayMember = "Name";
			comboBoxSensorType.ValueMember = "Value";
			comboBoxSensorType.SelectedIndex = - 1;

			comboBoxOutputType.DataSource = LWS10DataModel.outputType;
			comboBoxOutputType.DisplayMember = "Name";
			comboBoxOutputType.ValueMember = "Value";
			comboBoxOutputType.SelectedIndex = - 1;

			comboBoxMSUpperRange.DataSource = LWS10DataModel.msUpperRange;
			comboBoxMSUpperRange.DisplayMember = "Name";
			comboBoxMSUpperRange.ValueMember = "Value";
			comboBoxMSUpperRange.SelectedIndex = - 1;

			// 土壤温度类型
			comboBoxTempUnit.DataSource = LWS10DataModel.tempUnit;
			comboBoxTempUnit.DisplayMember = "Name";
			comboBoxTempUnit.ValueMember = "Value";
			comboBoxTempUnit.SelectedIndex = - 1;


			buttonStartComm.Enabled = true;
			buttonStopComm.Enabled = false;
			progressBar.Style = ProgressBarStyle.Blocks;
			// The factory settings group, with calibration, sensor, output and DAC controls,
			// starts hidden.
			groupBoxFactoryConfig.Visible = false;
			textBoxDeviceManuDate.Enabled = false;
			textBoxDeviceManuTime.Enabled = false;
			textBoxDeviceSerNo.Enabled = false;

			// Module info fields are read-only by default and their fill and set buttons are
			// hidden, so the normal path can only read module info.
			buttonFillModInfo.Visible = false;
			buttonSetModInfo.Visible = false;

			// Fixed order used by the GET_DACCALIB reply: reply item i goes to element i. The
			// device identity reply also widens the range of every spinner in this array. The
			// spinners start disabled until a GET_OUTPUTTYPE reply enables the ones that apply.
			arrayNudDacCalib = new NumericUpDown[] { nudVLOT, nudVHIT, nudVLOM, nudVHIM, nudILOT, nudIHIT, nudILOM, nudIHIM };
			for (int i = 0; i < arrayNudDacCalib.Length; i++) {
				arrayNudDacCalib [i].Enabled = false;
			}
		}

		/// <summary>
		/// Runs on the worker thread. Invoke blocks until Message has finished on the UI thread.
		/// Any exception, for example when the control's handle no longer exists, is caught and the
		/// reply is dropped.
		/// </summary>
		private void _subthread_MessageSend (object sender, MessageEventArgs e) {
			try {
				// Invoke the delegate with arguments.
				MessageHandler messageDelegate = new MessageHandler (Message);
				this.Invoke (messageDelegate, new object[]{ e });
			} catch(Exception exc){
			}
		}
		/// <summary>
		/// Prefixes the local time so repeated identical messages can be told apart.
		/// </summary>
		private void SetCurrentStatus (string message) {
			textBoxCurrentStatus.Text = DateTime.Now + ": " + message; 
		}

		/// <summary>
		/// Runs on the UI thread for every reply. The status box turns red on any nonzero errorCode
		/// and light green otherwise, before the command is looked at. Unknown commands only change
		/// that color. Failed GET replies leave the controls as they were, and every SET reply,
		/// good or bad, queues a fresh read of the same setting.
		/// </summary>
		public void Message (MessageEventArgs e) {
			CommResponse commResponse = e.commRespose;
			ENUM_COMMAND_LWS10 command = (ENUM_COMMAND_LWS10) commResponse.command;
			if (commResponse.errorCode != 0) {
				textBoxCurrentStatus.BackColor = Color.Red;
			} else {
				textBoxCurrentStatus.BackColor = Color.LightGreen;
			}
			switch (command) {
			case ENUM_COMMAND_LWS10.GET_MEASVALUE:	// 0 测量值
				if (commResponse.errorCode != 0) {
					SetCurrentStatus ("读取测量值失败" + "\t" + commResponse.errorText);
					break;
				}
				// Values come in hundredths: a raw 2534 shows as 25.34 in both the temperature and
				// the humidity box. The third item is shown as is in the hidden raw AD box.
				short a_temp = commResponse.data [0].SHORT16_0;
				textBoxMSVTemp.Text = ( a_temp / 100.0).ToString();
				short a_m = commResponse.data [1].SHORT16_0;
				textBoxMSVSM.Text = (a_m / 100.0).ToString();
				short a_rawAD = commResponse.data [2].SHORT16_0;
				textBoxMSVRawAD.Text = a_rawAD.ToString ();
				SetCurrentStatus ("读取测量值成功" + "\t" + commResponse.errorText);
				break;
			case ENUM_COMMAND_LWS10.GET_SOILTYPE:		// 获取土壤类型
				if (commResponse.errorCode != 0) {
					SetCurrentStatus ("读取配置参数失败" + "\t" + commResponse.errorText);
					break;
				}
				// Item 0 is the temperature unit code, picked by value in the combo box. Item 1 is
				// a signed correction in hundredths carried in an unsigned register: 65436 casts
				// to short -100 and shows as -1.
				ushort tempUnit = commResponse.data[0].USHORT16_0;
				comboBoxTempUnit.SelectedValue = (int)tempUnit;

				short a_tempUserCalib = (short)commResponse.data[1].USHORT16_0;
				textBoxTempUserCalib.Text = ( a_tempUserCalib / 100.0).ToString();
				SetCurrentStatus ("读取配置参数成功" + "\t" + commResponse.errorText);
				break;
			case ENUM_COMMAND_LWS10.SET_SOILTYPE:
				if (commResponse.errorCode != 0) {
					string messageError = "设置配置参数失败" + "\t" + commResponse.errorText;
					MessageBox.Show (messageError);
					SetCurrentStatus (messageError);
				} else {
					string message = "设置配置参数成功" + "\t" + commResponse.errorText;
					MessageBox.Show (message);
					SetCurrentStatus (message);
				}
				GetSoilType();
				break;
			case ENUM_COMMAND_LWS10.GET_SENSORTYPE:		// 读设备类型
				if (commResponse.errorCode != 0) {
					SetCurrentStatus ("读取传感器类型失败" + "\t" + commResponse.errorText);
					break;
				}
				SetCurrentStatus ("读取传感器类型成功" + "\t" + commResponse.errorText);
				ushort sensor_type = commResponse.data[0].USHORT16_0;
				comboBoxSensorType.SelectedValue = (int) sensor_type;
				break;
			case ENUM_COMMAND_LWS10.SET_SENSORTYPE:
				if (commResponse.errorCode != 0) {
					string message = "设置传感器类型失败" + "\t" + commResponse.errorText;
					MessageBox.Show (message);
					SetCurrentStatus (message);
				} else {
					string message = "设置传感器类型成功" + "\t" + commResponse.errorText;
					MessageBox.Show (message);
					SetCurrentStatus (message);
				}
				GetSensorType();
				break;
			case ENUM_COMMAND_LWS10.GET_OUTPUTTYPE:
				if (commResponse.errorCode != 0) {
					SetCurrentStatus ("读取输出类型失败" + "\t" + commResponse.errorText);
					break;
				}
				SetCurrentStatus ("读取输出类型成功" + "\t" + commResponse.errorText);
				int output_type = commResponse.data[0].USHORT16_0;
				comboBoxOutputType.SelectedValue = output_type;
				// Only the M spinners of the active output are enabled: VLOM and VHIM for voltage
				// outputs, ILOM and IHIM for current outputs, and none for RS485 only. The T
				// spinners are disabled in every branch. A code matching no branch leaves the
				// enabled states unchanged.
				if (output_type == LWS10DataModel.CONST_OUTPUTTYPE_U || output_type == LWS10DataModel.CONST_OUTPUTTYPE_U_RS485) {
					nudVLOT.Enabled = false;
					nudVHIT.Enabled = false;
					nudVLOM.Enabled = true;
					nudVHIM.Enabled = true;
					nudILOT.Enabled = false;
					nudIHIT.Enabled = false;
					nudILOM.Enabled = false;
					nudIHIM.Enabled = false;
				}
				if (output_type == LWS10DataModel.CONST_OUTPUTTYPE_I || output_type == LWS10DataModel.CONST_OUTPUTTYPE_I_RS485) {
					nudVLOT.Enabled = false;
					nudVHIT.Enabled = false;
					nudVLOM.Enabled = false;
					nudVHIM.Enabled = false;
					nudILOT.Enabled = false;
					nudIHIT.Enabled = false;
					nudILOM.Enabled = true;
					nudIHIM.Enabled = true;
				}
				if (output_type == LWS10DataModel.CONST_OUTPUTTYPE_RS485) {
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
			case ENUM_COMMAND_LWS10.SET_OUTPUTTYPE:
				if (commResponse.errorCode != 0) {
					string message = "设置输出类型失败" + "\t" + commResponse.errorText;
					MessageBox.Show (message);
					SetCurrentStatus (message);
				} else {
					string message = "设置输出类型成功" + "\t" + commResponse.errorText;
					MessageBox.Show (message);
					SetCurrentStatus (message);
				}
				GetOutputType();
				break;
			case ENUM_COMMAND_LWS10.GET_MSUPPERRANGE:
				if (commResponse.errorCode != 0) {
					SetCurrentStatus ("读取最大含水量失败" + "\t" + commResponse.errorText);
					break;
				}
				SetCurrentStatus ("读取最大含水量成功" + "\t" + commResponse.errorText);
				ushort msUpperRange = commResponse.data[0].USHORT16_0;
				comboBoxMSUpperRange.SelectedValue = (int) msUpperRange;
				break;
			case ENUM_COMMAND_LWS10.SET_MSUPPERRANGE:
				if (commResponse.errorCode != 0) {
					string message = "设置最大含水量失败" + "\t" + commResponse.errorText;
					MessageBox.Show (message);
					SetCurrentStatus (message);
				} else {
					string message = "设置最大含水量成功" + "\t" + commResponse.errorText;
					MessageBox.Show (message);
					SetCurrentStatus (message);
				}
				GetMSUpperRange();
				break;
			case ENUM_COMMAND_LWS10.GET_FACTORYRAWAD:
				if (commResponse.errorCode != 0) {
					SetCurrentStatus ("读取工厂原始AD失败" + "\t" + commResponse.errorText);
					break;
				}
				SetCurrentStatus ("读取工厂原始AD成功" + "\t" + commResponse.errorText);
				ushort factoryAD = commResponse.data[0].USHORT16_0;
				textBoxFactoryRawAD.Text = factoryAD.ToString();
				break;
			case ENUM_COMMAND_LWS10.GET_ENGCALIBAIR:
				if (commResponse.errorCode != 0) {
					SetCurrentStatus ("读取空气标定失败" + "\t" + commResponse.errorText);
					break;
				}
				ushort calibAir = commResponse.data[0].USHORT16_0;
				textBoxCalibAir.Text = calibAir.ToString();
				// A value outside the LWS10DataModel air range turns the box yellow as a warning;
				// the value is still shown and nothing is rejected.
				if (calibAir > LWS10DataModel.FACTORY_AD_AIR_HIGH || calibAir < LWS10DataModel.FACTORY_AD_AIR_LOW) {
					textBoxCalibAir.BackColor = Color.Yellow;
				} else {
					textBoxCalibAir.BackColor = Color.White;
				}
				SetCurrentStatus ("读取空气标定成功" + "\t" + commResponse.errorText);
				break;
			case ENUM_COMMAND_LWS10.SET_ENGCALIBAIR:
				if (commResponse.errorCode != 0) {
					string message = "设置空气标定失败" + "\t" + commResponse.errorText;
					MessageBox.Show (message);
					SetCurrentStatus (message);
				} else {
					string message = "设置空气标定成功" + "\t" + commResponse.errorText;
					MessageBox.Show (message);
					SetCurrentStatus (message);
				}
				GetCalibAir();
				break;
			case ENUM_COMMAND_LWS10.GET_ENGCALIBWATER:
				if (commResponse.errorCode != 0) {
					SetCurrentStatus ("读取纯水标定失败" + "\t" + commResponse.errorText);
					break;
				}
				ushort calibWater = commResponse.data[0].USHORT16_0;
				textBoxCalibWater.Text = calibWater.ToString();
				// Same range check as for air, with the water limits.
				if (calibWater > LWS10DataModel.FACTORY_AD_WATER_HIGH || calibWater < LWS10DataModel.FACTORY_AD_WATER_LOW) {
					textBoxCalibWater.BackColor = Color.Yellow;
				} else {
					textBoxCalibWater.BackColor = Color.White;
				}
				SetCurrentStatus ("读取纯水标定成功" + "\t" + commResponse.errorText);
				break;
			case ENUM_COMMAND_LWS10.SET_ENGCALIBWATER:
				if (commResponse.errorCode != 0) {
					string message = "设置纯水标定失败" + "\t" + commResponse.errorText;
					MessageBox.Show (message);
					SetCurrentStatus (message);
				} else {
					string message = "设置纯水标定成功" + "\t" + commResponse.errorText;
					MessageBox.Show (message);
					SetCurrentStatus (message);
				}
				GetCalibWater();
				break;
			case ENUM_COMMAND_LWS10.GET_DEVICE_NAMEVERSION:		// 读设备标识
				if (commResponse.errorCode != 0) {
					SetCurrentStatus ("读取硬件版本信息失败" + "\t" + commResponse.errorText);
					break;
				}
				SetCurrentStatus ("读取硬件版本信息成功");
				// The array size is the register count; a reply with more items than that would
				// overrun it. Item 0 is the product series and item 1 the module ID; both must
				// match for the LWS10 name to be used.
				short[] rs = new short[LWS10DataModel.MBR_DEVICE_NAMEVERSION_NUM];
				IList<DataUnion> data_items = commResponse.data;
				for (int i = 0; i < data_items.Count; i++) {
					DataUnion item = data_items [i];
					rs [i] = item.SHORT16_0;
				}
				short ProductSeries = rs [0];
				short ModuleID = rs [1];
				String devicename = null;
				if (ProductSeries == LWS10DataModel.MODULEINFO_PRODUCT_SERIES) {
					if ((ushort)ModuleID == 10) {
						devicename = Constant.CONST_DEVICE_LWS10;
					} else {
						devicename = "不可识别的设备";
					}
				} else {
					devicename = "不可识别的设备";
				}

				devicename += " ";
				devicename += "Ver";

				// Each version word holds major in the high byte and minor in the low byte: 258
				// gives 258 / 256 = 1 and 258 % 256 = 2, so "1.2". Items 2 and 3 are formatted the
				// same way and appended with a space between.
				String version = String.Format ("{0}.{1}", rs[2] / 256, rs[2] % 256);
				devicename += version;

				devicename += " ";

				version = String.Format ("{0}.{1}", rs[3] / 256, rs[3] % 256);
				devicename += version;

				// 设置与固件相关的常量数据，比如输出校准的NUD等等
				for (int i = 0; i < arrayNudDacCalib.Length; i++) {
					NumericUpDown nud = arrayNudDacCalib [i];
					nud.Maximum = 4095;
					nud.Increment = 4;
				}

				textBoxDeviceInfo.Text = devicename;
				break;
			case ENUM_COMMAND_LWS10.GET_MODINFO:		// 获取模块信息
				if (commResponse.errorCode != 0) {
					SetCurrentStatus ("读取系统信息失败" + "\t" + commResponse.errorText);
					break;
				}
				SetCurrentStatus ("读取系统信息成功");
				// Item 0 is the year. Item 1 packs month*256 + day, so 1545 gives 6 and 9. Item 2
				// packs hour*256 + minute. Item 3 is the serial number, read back as unsigned so
				// values above 32767 are not shown negative.
				short[] mi = new short[LWS10DataModel.MBR_D_MODINFO_NUM + 1];
				data_items = commResponse.data;
				for (int i = 0; i < data_items.Count; i++) {
					DataUnion item = data_items [i];
					mi [i] = item.SHORT16_0;
				}
				string dtString = String.Format ("{0}-{1}-{2}", mi[0], mi[1] / 256, mi[1] % 256);
				textBoxDeviceManuDate.Text = dtString;
				dtString = String.Format ("{0}:{1}", mi[2] / 256, mi[2] % 256);
				textBoxDeviceManuTime.Text = dtString;
				ushort serno = (ushort)mi[3];
				textBoxDeviceSerNo.Text = serno.ToString();
				break;
			case ENUM_COMMAND_LWS10.SET_MODINFO:		// 设置模块信息
				if (commResponse.errorCode != 0) {
					string message = "设置系统信息失败" + "\t" + commResponse.errorText;
					MessageBox.Show (message);
					SetCurrentStatus (message);
				} else {
					string message = "设置系统信息成功" + "\t" + commResponse.errorText;
					MessageBox.Show (message);
					SetCurrentStatus (message);
				}
				GetModInfo();
				break;
			case ENUM_COMMAND_LWS10.GET_USART:		// 获取USART
				if (commResponse.errorCode != 0) {
					SetCurrentStatus ("读取通信配置失败" + "\t" + commResponse.errorText);
					break;
				}
				SetCurrentStatus ("读取通信配置成功");
				// Register order is address, baud rate, protocol, parity, data bits, stop bits,
				// response delay and active output interval. buttonSetUsart_Click writes the same
				// order.
				short[] senv = new short[LWS10DataModel.MBR_USART_NUM + 1];
				data_items = commResponse.data;
				for (int i = 0; i < data_items.Count; i++) {
					DataUnion item = data_items [i];
					senv [i] = item.SHORT16_0;
				}
				textBoxUsartAddress.Text = senv[0].ToString();
				comboBoxUsartBaudrate.SelectedValue = (int) senv [1];
				comboBoxUsartProtocol.SelectedValue = (int) senv [2];
				comboBoxUsartParity.SelectedValue = (int) senv [3];
				comboBoxUsartDataBits.SelectedValue = (int) senv [4];
				comboBoxUsartStopBits.SelectedValue = (int) senv [5];
				textBoxUsartResponseDelay.Text = senv [6].ToString();
				textBoxUsartActiveOutputInterval.Text = senv [7].ToString();
				break;
			case ENUM_COMMAND_LWS10.SET_USART:		// 设置Usart
				if (commResponse.errorCode != 0) {
					string message = "设置串口通信参数失败" + "\t" + commResponse.errorText;
					MessageBox.Show (message);
					SetCurrentStatus (message);
				} else {
					string message = "设置串口通信参数成功" + "\t" + commResponse.errorText;
					MessageBox.Show (message);
					SetCurrentStatus (message);
				}
				GetUsart();
				break;
			case ENUM_COMMAND_LWS10.GET_DACCALIB:		// 获取输出校准
				if (commResponse.errorCode != 0) {
					SetCurrentStatus ("读取输出校准数据失败" + "\t" + commResponse.errorText);
					break;
				}
				SetCurrentStatus ("读取输出校准数据成功" + "\t" + commResponse.errorText);
				data_items = commResponse.data;
				// Setting Value raises ValueChanged, and those handlers send a write only while
				// IsSpinProcessed is true, so the gate is reopened only after every value is in
				// place. A reply with more than eight items would overrun arrayNudDacCalib.
				for (int i = 0; i < data_items.Count; i++) {
					DataUnion item = data_items [i];
					arrayNudDacCalib[i].Value = item.USHORT16_0;
				}
				IsSpinProcessed = true;
				break;
			// Success is reported only in the status box, with no message box; a failure shows a
			// box and leaves IsSpinProcessed closed.
			case ENUM_COMMAND_LWS10.SET_DACCALIB:		// 设置做输出校准
				if (commResponse.errorCode != 0) {
					string message = "设置输出校准数据失败" + "\t" + commResponse.errorText;
					MessageBox.Show (message);
					SetCurrentStatus (message);
				} else {
					string message = "设置输出校准数据成功" + "\t" + commResponse.errorText;
					SetCurrentStatus (message);
					IsSpinProcessed = true;
				}
				GetDacCalib();
				break;
			case ENUM_COMMAND_LWS10.GET_DACMODE:		// 获取DAC输出模式
				if (commResponse.errorCode != 0) {
					SetCurrentStatus ("读取DAC输出模式失败" + "\t" + commResponse.errorText);
					break;
				}
				SetCurrentStatus ("读取DAC输出模式成功" + "\t" + commResponse.errorText);
				data_items = commResponse.data;
				ushort sta = data_items[0].USHORT16_0;
				// Exactly one of the three mode buttons is green. Any code that is neither max nor
				// min is shown as normal.
				if (sta == LWS10DataModel.CONST_DACMODE_MAX) {
					buttonDacModeMax.BackColor = Color.Green;
					buttonDacModeMin.BackColor = Color.Gray;
					buttonDacModeNormal.BackColor = Color.Gray;
				} else if (sta == LWS10DataModel.CONST_DACMODE_MIN) {
					buttonDacModeMax.BackColor = Color.Gray;
					buttonDacModeMin.BackColor = Color.Green;
					buttonDacModeNormal.BackColor = Color.Gray;
				} else {
					buttonDacModeMax.BackColor = Color.Gray;
					buttonDacModeMin.BackColor = Color.Gray;
					buttonDacModeNormal.BackColor = Color.Green;
				}
				break;
			case ENUM_COMMAND_LWS10.SET_DACMODE:		// 设置DAC输出模式
				if (commResponse.errorCode != 0) {
					string message = "设置DAC输出模式失败" + "\t" + commResponse.errorText;
					MessageBox.Show (message);
					SetCurrentStatus (message);
				} else {
					string message = "设置DAC输出模式成功" + "\t" + commResponse.errorText;
					SetCurrentStatus (message);
				}
				GetDacMode();
				break;
			// Whatever the outcome, all device parameters are read again so the panel reflects
			// what the device now allows.
			case ENUM_COMMAND_LWS10.SET_DEBUGENABLE_PASSWORD:		// 解锁
				if (commResponse.errorCode != 0) {
					string message = "设置解锁失败" + "\t" + commResponse.errorText;
					SetCurrentStatus (message);
				} else {
					string message = "设置解锁成功" + "\t" + commResponse.errorText;
					SetCurrentStatus (message);
				}
				RefreshDeviceParams();
				break;
			default:
				break;
			}
		}
		// common part
		private void setCommParams () {
			// Builds the one-line summary of the chosen serial settings. Each loop looks up the
			// display name for a stored code in the Constant lists. If no entry matches, the loop
			// ends with item holding the final entry, and that entry's name is shown.
			byte addr = (byte)deviceCommParams.modbusAddress;
			String port = deviceCommParams.commPort;
			DataItem item = null;
			int i;
			for (i = 0; i < Constant.commBaudrate.Count; i++) {
				item = (DataItem) Constant.commBaudrate [i];
				if (item.value == deviceCommParams.commBaudrate) {
					break;
				}
			}
			String baudrate = item.name;

			for (i = 0; i < Constant.commProtocol.Count; i++) {
				item = (DataItem) Constant.commProtocol [i];
				if (item.value == deviceCommParams.commProtocol) {
					break;
				}
			}
			String protocol = item.name;

			for (i = 0; i < Constant.commDatabits.Count; i++) {
				item = (DataItem) Constant.commDatabits [i];
				if (item.value == deviceCommParams.commDatabits) {
					break;
				}
			}
			String databits = item.name;

			for (i = 0; i < Constant.commParity.Count; i++) {
				item = (DataItem) Constant.commParity [i];
				// Parity and stop bits are enums in DeviceCommParams and are compared through
				// their int values.
				if (item.value == (int) deviceCommParams.commParity) {
					break;
				}
			}
			String parity = item.name;

			for (i = 0; i < Constant.commStopbits.Count; i++) {
				item = (DataItem) Constant.commStopbits [i];
				if (item.value == (int)deviceCommParams.commStopbits) {
					break;
				}
			}

			String stopbits = item.name;

			String commParamString = String.Format ("设备地址:{0} 协议:{1} {2},{3},{4}数据位,{5},{6}停止位", addr, protocol, port, baudrate, databits, parity, stopbits);
			textBoxCommParams.Text = commParamString;
		}
		
		
		private void buttonGetDeviceInfo_Click (object sender, EventArgs e) {
			if (!this.IsRunning ()) {
				MessageBox.Show ("尚未启动通信");
				return;
			}
			GetDeviceInfo ();
		}
		/// <summary>
		/// Queues the identity read with no data items. The reply case also resizes the calibration
		/// spinners, so this must precede a calibration read whose values exceed 1023.
		/// </summary>
		private void GetDeviceInfo () {
			CommRequest request = new CommRequest ();
			request.command = (byte)ENUM_COMMAND_LWS10.GET_DEVICE_NAMEVERSION;
			commService.AddUserRequest (request);
		}
		
		private void buttonGetModInfo_Click (object sender, EventArgs e) {
			if (!this.IsRunning ()) {
				MessageBox.Show ("尚未启动通信");
				return;
			}
			GetModInfo ();
		}
		private void GetModInfo () {
			CommRequest request = new CommRequest ();
			request.command = (byte)ENUM_COMMAND_LWS10.GET_MODINFO;
			commService.AddUserRequest (request);
		}
		
		private void buttonGetUsart_Click (object sender, EventArgs e) {
			if (!this.IsRunning ()) {
				MessageBox.Show ("尚未启动通信");
				return;
			}
			GetUsart ();
		}
		private void GetUsart () {
			CommRequest request = new CommRequest ();
			request.command = (byte)ENUM_COMMAND_LWS10.GET_USART;
			commService.AddUserRequest (request);
		}


		/// <summary>
		/// Every field is checked before anything is queued: a bad number or an empty combo box
		/// shows an error and sends nothing. Numeric fields must parse as 0..65535, so "-1" or
		/// "70000" is rejected.
		/// </summary>
		private void buttonSetUsart_Click (object sender, EventArgs e) {
			if (!this.IsRunning ()) {
				MessageBox.Show ("尚未启动通信");
				return;
			}

			CommRequest request = new CommRequest ();
			request.command = (byte)ENUM_COMMAND_LWS10.SET_USART;
			IList<DataUnion> data_items = request.data;
			ushort v;
			try {
				v = UInt16.Parse (textBoxUsartAddress.Text.Trim());
			} catch (Exception ex) {
				MessageBox.Show ("输入错误!");
				return;
			}
			{
				DataUnion item = new DataUnion ();
				item.USHORT16_0 = v;
				data_items.Add (item);
			}
			// Items are appended in register order, so the order of these blocks must match the
			// read indices in the GET_USART reply. Each combo box must have a selection.
			if (comboBoxUsartBaudrate.SelectedValue == null || comboBoxUsartProtocol.SelectedValue == null
				|| comboBoxUsartParity.SelectedValue == null || comboBoxUsartDataBits.SelectedValue == null
				|| comboBoxUsartStopBits.SelectedValue == null) {
				MessageBox.Show ("输入错误!");
				return;
			}
			// Combo values come back boxed as int from the bound list, so they are unboxed as int
			// first and then narrowed to 16 bits.
			v = (ushort)(int)comboBoxUsartBaudrate.SelectedValue;
			{
				DataUnion item = new DataUnion ();
				item.USHORT16_0 = v;
				data_items.Add (item);
			}
			v = (ushort)(int)comboBoxUsartProtocol.SelectedValue;
			{
				DataUnion item = new DataUnion ();
				item.USHORT16_0 = v;
				data_items.Add (item);
			}
			v = (ushort)(int)comboBoxUsartParity.SelectedValue;
			{
				DataUnion item = new DataUnion ();
				item.USHORT16_0 = v;
				data_items.Add (item);
			}
			v = (ushort)(int) comboBoxUsartDataBits.SelectedValue;
			{
				DataUnion item = new DataUnion ();
				item.USHORT16_0 = v;
				data_items.Add (item);
			}
			v = (ushort)(int)comboBoxUsartStopBits.SelectedValue;
			{
				DataUnion item = new DataUnion ();
				item.USHORT16_0 = v;
				data_items.Add (item);
			}
			try {
				v = UInt16.Parse (textBoxUsartResponseDelay.Text.Trim());
			} catch (Exception ex) {
				MessageBox.Show ("输入错误!");
				return;
			}
			{
				DataUnion item = new DataUnion ();
				item.USHORT16_0 = v;
				data_items.Add (item);
			}
			try {
				v = UInt16.Parse (textBoxUsartActiveOutputInterval.Text.Trim());
			} catch (Exception ex) {
				MessageBox.Show ("输入错误!");
				return;
			}
			{
				DataUnion item = new DataUnion ();
				item.USHORT16_0 = v;
				data_items.Add (item);
			}
			commService.AddUserRequest (request);
		}

		private void buttonFillModInfo_Click (object sender, EventArgs e) {
			FillModInfo ();
		}

		/// <summary>
		/// Fills the date and time boxes from the local clock, without zero padding: 9:05 becomes
		/// "9:5", which SetModInfo still parses. The serial number is taken from the box and
		/// incremented. An empty box starts from 1068, so the first fill gives 1069. Text that does
		/// not parse resets to 1068 without incrementing. 65535 wraps to 0, since ushort arithmetic
		/// is unchecked by default.
		/// </summary>
		private void FillModInfo () {
			DateTime dt = System.DateTime.Now;
			textBoxDeviceManuDate.Text = String.Format ("{0}-{1}-{2}", dt.Year, dt.Month, dt.Day);
			textBoxDeviceManuTime.Text = String.Format ("{0}:{1}", dt.Hour, dt.Minute);
			String serno = textBoxDeviceSerNo.Text.Trim ();
			if (serno.Equals ("")) {
				serno = textBoxDeviceSerNo.Text = "1068";
			}
			try {
				ushort v1 = UInt16.Parse (serno);
				v1++;
				textBoxDeviceSerNo.Text = v1.ToString();
			} catch (Exception ex) {
				serno =	textBoxDeviceSerNo.Text = "1068";
			}
		}
		
		private void buttonSetModInfo_Click (object sender, EventArgs e) {
			SetModInfo ();
		}

		private void SetModInfo () {
			if (!this.IsRunning ()) {
				MessageBox.Show ("尚未启动通信");
				return;
			}
			CommRequest request = new CommRequest ();
			request.command = (byte)ENUM_COMMAND_LWS10.SET_MODINFO;
			IList<DataUnion> data_items = request.data;
			ushort v1,v2,v3,v4,v5,v6;
			String valueString;
			String[] sa;
			// The date text must split into exactly "y-m-d" and the time text into "h:m". That is
			// the format FillModInfo and the GET_MODINFO reply both produce. Each part must parse
			// as a ushort, or nothing is sent.
			try {
			valueString = textBoxDeviceManuDate.Text.Trim ();
			sa = valueString.Split (new Char[] { '-' });
			v1 = UInt16.Parse (sa[0]);
			v2 = UInt16.Parse (sa[1]);
			v3 = UInt16.Parse (sa[2]);
			valueString = textBoxDeviceManuTime.Text.Trim ();
			sa = valueString.Split (new Char[] { ':' });
			v4 = UInt16.Parse (sa[0]);
			v5 = UInt16.Parse (sa[1]);
			v6 = UInt16.Parse (textBoxDeviceSerNo.Text.Trim ());
			} catch (Exception) {
				MessageBox.Show ("输入错误!");
				return;
			}
			{
				DataUnion item = new DataUnion ();
				item.USHORT16_0 = v1;
				data_items.Add (item);
				item = new DataUnion ();
				// Month and day share one register as month*256 + day: June 9 becomes 6*256 + 9 =
				// 1545. This is the inverse of the GET_MODINFO decode. A month or day above 255
				// would spill into the other byte, and the cast drops anything above 16 bits.
				item.USHORT16_0 = (ushort)(v2 * 256 + v3);
				data_items.Add (item);
				item = new DataUnion ();
				item.USHORT16_0 = (ushort)(v4 * 256 + v5);
				data_items.Add (item);
				item = new DataUnion ();
				item.USHORT16_0 = v6;
				data_items.Add (item);
			}
			commService.AddUserRequest (request);
		}

		private void buttonGetChnlParams_Click (object sender, EventArgs e) {
			if (!this.IsRunning ()) {
				MessageBox.Show ("尚未启动通信");
				return ;
			}
			RefreshDeviceParams ();
		}
		
		/// <summary>
		/// RequestStop asks the worker to end, and the UI thread then sleeps 500 ms before
		/// resetting the buttons. Clearing deviceCommParams makes the next start open the settings
		/// dialog again. Nulling commService turns IsRunning false, so later clicks are refused.
		/// </summary>
		public void Stop () {
			if (commService != null) {
				commService.RequestStop ();
			}
			Thread.Sleep (500);
			buttonStartComm.Enabled = true;
			buttonStopComm.Enabled = false;
			deviceCommParams = null;
			progressBar.Style = ProgressBarStyle.Blocks;
			this.commService = null;
		}
		
		/// <summary>
		/// True only while a service object exists; it does not test whether the worker thread is
		/// still alive.
		/// </summary>
		public bool IsRunning () {
			if (commService != null) {
				return true;
			} else {
				return false;
			}
		}
		
		/// <summary>
		/// Control.FromHandle returns null for a handle that no WinForms control owns, so the
		/// result is null both when nothing has focus and when a non-WinForms window has it.
		/// </summary>
		private Control GetFocusedControl () {
			// Returns the control which currently has focus.
			Control focusedControl = null;
			// To get hold of the focused control:
			IntPtr focusedHandle = GetFocus ();
			if (focusedHandle != IntPtr.Zero) {
				focusedControl = Control.FromHandle (focusedHandle);
			}
			return focusedControl;
		}
		
		private void buttonGetMSV_Click (object sender, EventArgs e) {
			if (!this.IsRunning ()) {
				MessageBox.Show ("尚未启动通信");
				return;
			}
			GetMSV ();
		}
		
		/// <summary>
		/// Measured values go through AddCommonRequest, while all other reads and writes here use
		/// AddUserRequest.
		/// </summary>
		private void GetMSV () {
			CommRequest request = new CommRequest ();
			request.command = (byte)ENUM_COMMAND_LWS10.GET_MEASVALUE;
			commService.AddCommonRequest (request);
		}

		private void GetFactoryRawAD () {
			CommRequest request = new CommRequest ();
			request.command = (byte)ENUM_COMMAND_LWS10.GET_FACTORYRAWAD;
			commService.AddCommonRequest (request);
		}
		
		private void buttonRefreshAllParams_Click (object sender, EventArgs e) {
			if (!this.IsRunning ()) {
				MessageBox.Show ("尚未启动通信");
				return;
			}
			RefreshDeviceParams ();
		}

		// 下列各个参数的设置和读取

		// 进入debug模式
		private void buttonUnlock_Click (object sender, EventArgs e) {
			if (!this.IsRunning ()) {
				MessageBox.Show ("尚未启动通信");
				return;
			}
			SetDebugEnablePassword ();
		}
		/// <summary>
		/// Sends two fixed words from LWS10DataModel as the unlock request. The reply handler
		/// refreshes all parameters whether or not the unlock succeeded.
		/// </summary>
		private void SetDebugEnablePassword () {
			CommRequest request = new CommRequest ();
			request.command = (byte)ENUM_COMMAND_LWS10.SET_DEBUGENABLE_PASSWORD;
			IList<DataUnion> data_items = request.data;
			{
				DataUnion item = new DataUnion ();
				item.USHORT16_0 = LWS10DataModel.DEBUGENABLE_PASSWORD1;
				data_items.Add (item);
			}
			{
				DataUnion item = new DataUnion ();
				item.USHORT16_0 = LWS10DataModel.DEBUGENABLE_PASSWORD2;
				data_items.Add (item);
			}
			commService.AddUserRequest (request);
		}

		// 空气标定
		private void buttonGetCalibAir_Click (object sender, EventArgs e) {
			if (!this.IsRunning ()) {
				MessageBox.Show ("尚未启动通信");
				return;
			}
			GetCalibAir ();
		}

		private void GetCalibAir () {
			CommRequest request = new CommRequest ();
			request.command = (byte)ENUM_COMMAND_LWS10.GET_ENGCALIBAIR;
			commService.AddUserRequest (request);
		}

		private void buttonSetCalibAir_Click (object sender, EventArgs e) {
			SetCalibAir ();
		}

		/// <summary>
		/// Sends a single item with the value 65535 and no user input. When the SET reply arrives,
		/// GetCalibAir reads back the value the device then holds.
		/// </summary>
		private void SetCalibAir () {
			if (!this.IsRunning ()) {
				MessageBox.Show ("尚未启动通信");
				return;
			}
			CommRequest request = new CommRequest ();
			request.command = (byte)ENUM_COMMAND_LWS10.SET_ENGCALIBAIR;
			IList<DataUnion> data_items = request.data;
			{
				DataUnion item = new DataUnion ();
				item.USHORT16_0 = 65535;
				data_items.Add (item);
			}
			commService.AddUserRequest (request);
		}

		// 纯水吗标定
		private void buttonGetCalibWater_Click (object sender, EventArgs e) {
			if (!this.IsRunning ()) {
				MessageBox.Show ("尚未启动通信");
				return;
			}
			GetCalibWater ();
		}

		private void GetCalibWater () {
			CommRequest request = new CommRequest ();
			request.command = (byte)ENUM_COMMAND_LWS10.GET_ENGCALIBWATER;
			commService.AddUserRequest (request);
		}

		private void buttonSetCalibWater_Click (object sender, EventArgs e) {
			SetCalibWater ();
		}

		/// <summary>
		/// Same request shape as the air calibration, with the water command; the reply triggers
		/// GetCalibWater.
		/// </summary>
		private void SetCalibWater () {
			if (!this.IsRunning ()) {
				MessageBox.Show ("尚未启动通信");
				return;
			}
			CommRequest request = new CommRequest ();
			request.command = (byte)ENUM_COMMAND_LWS10.SET_ENGCALIBWATER;
			IList<DataUnion> data_items = request.data;
			{
				DataUnion item = new DataUnion ();
				item.USHORT16_0 = 65535;
				data_items.Add (item);
			}
			commService.AddUserRequest (request);
		}

		// 传感器类型
		private void buttonGetSensorType_Click (object sender, EventArgs e) {
			if (!this.IsRunning ()) {
				MessageBox.Show ("尚未启动通信");
				return;
			}
			GetSensorType ();
		}

		private void GetSensorType () {
			CommRequest request = new CommRequest ();
			request.command = (byte)ENUM_COMMAND_LWS10.GET_SENSORTYPE;
			commService.AddUserRequest (request);
		}

		private void buttonSetSensorType_Click (object sender, EventArgs e) {
			SetSensorType ();
		}
		
		/// <summary>
		/// The IsRunning check comes first, so a stopped panel shows that message even when the
		/// combo box is empty.
		/// </summary>
		private void SetSensorType () {
			if (!this.IsRunning ()) {
				MessageBox.Show ("尚未启动通信");
				return;
			}
			CommRequest request = new CommRequest ();
			request.command = (byte)ENUM_COMMAND_LWS10.SET_SENSORTYPE;
			IList<DataUnion> data_items = request.data;
			if (comboBoxSensorType.SelectedValue == null) {
				MessageBox.Show ("输入错误!");
				return;
			}
			{
				DataUnion item = new DataUnion ();
				// SelectedValue must be an int.
				item.USHORT16_0 = (UInt16)(int) comboBoxSensorType.SelectedValue;
				data_items.Add (item);
			}
			commService.AddUserRequest (request);
		}

		// 输出类型
		private void buttonGetOutputType_Click (object sender, EventArgs e) {
			if (!this.IsRunning ()) {
				MessageBox.Show ("尚未启动通信");
				return;
			}
			GetOutputType ();
		}

		private void GetOutputType () {
			CommRequest request = new CommRequest ();
			request.command = (byte)ENUM_COMMAND_LWS10.GET_OUTPUTTYPE;
			commService.AddUserRequest (request);
		}
		
		private void buttonSetOutputType_Click (object sender, EventArgs e) {
			SetOutputType ();
		}
		
		/// <summary>
		/// After a successful set, the GET_OUTPUTTYPE reply that follows also switches which
		/// calibration spinners are enabled.
		/// </summary>
		private void SetOutputType () {
			if (!this.IsRunning ()) {
				MessageBox.Show ("尚未启动通信");
				return;
			}
			CommRequest request = new CommRequest ();
			request.command = (byte)ENUM_COMMAND_LWS10.SET_OUTPUTTYPE;
			IList<DataUnion> data_items = request.data;
			if (comboBoxOutputType.SelectedValue == null) {
				MessageBox.Show ("输入错误!");
				return;
			}
			{
				DataUnion item = new DataUnion ();
				item.USHORT16_0 = (UInt16)(int) comboBoxOutputType.SelectedValue;
				data_items.Add (item);
			}
			commService.AddUserRequest (request);
		}

		// 最大含水量
		private void buttonGetMSUpperRange_Click (object sender, EventArgs e) {
			if (!this.IsRunning ()) {
				MessageBox.Show ("尚未启动通信");
				return;
			}
			GetMSUpperRange ();
		}
		
		private void GetMSUpperRange () {
			CommRequest request = new CommRequest ();
			request.command = (byte)ENUM_COMMAND_LWS10.GET_MSUPPERRANGE;
			commService.AddUserRequest (request);
		}
		
		private void buttonSetMSUpperRange_Click (object sender, EventArgs e) {
			SetMSUpperRange ();
		}
		
		private void SetMSUpperRange () {
			if (!this.IsRunning ()) {
				MessageBox.Show ("尚未启动通信");
				return;
			}
			CommRequest request = new CommRequest ();
			request.command = (byte)ENUM_COMMAND_LWS10.SET_MSUPPERRANGE;
			IList<DataUnion> data_items = request.data;
			if (comboBoxMSUpperRange.SelectedValue == null) {
				MessageBox.Show ("输入错误!");
				return;
			}
			{
				DataUnion item = new DataUnion ();
				item.USHORT16_0 = (UInt16)(int) comboBoxMSUpperRange.SelectedValue;
				data_items.Add (item);
			}
			commService.AddUserRequest (request);
		}

		// 一键设置所有系统设置参数
		private void buttonSetAll1_Click (object sender, EventArgs e) {
			// Three separate requests are queued in this order. Each validates its own combo box,
			// so an empty one shows an error only for that setting while the others are still
			// sent.
			SetSensorType ();
			SetOutputType ();
			SetMSUpperRange ();
		}
			
		private void UCLWS10_KeyDown (object sender, KeyEventArgs e) {
		}

		#region Dac校准
		// DAC 校准
		private void nudVLOT_ValueChanged (object sender, EventArgs e) {
			// One handler per spinner, each with its own register index. The first change sends
			// its value and closes the gate. Further changes on any spinner are ignored until a
			// reply reopens it, so holding an arrow key sends one write per round trip instead of
			// one per step.
			if (IsSpinProcessed) {
				ushort v = (ushort)nudVLOT.Value;
				SetDacCalib (LWS10DataModel.MBR_DACCALIBIDX_VLOT, v);
				IsSpinProcessed = false;
			}
		}
		private void nudVHIT_ValueChanged (object sender, EventArgs e) {
			if (IsSpinProcessed) {
				ushort v = (ushort)nudVHIT.Value;
				SetDacCalib (LWS10DataModel.MBR_DACCALIBIDX_VHIT, v);
				IsSpinProcessed = false;
			}
		}
		private void nudVLOM_ValueChanged (object sender, EventArgs e) {
			if (IsSpinProcessed) {
				ushort v = (ushort)nudVLOM.Value;
				SetDacCalib (LWS10DataModel.MBR_DACCALIBIDX_VLOM, v);
				IsSpinProcessed = false;
			}
		}
		private void nudVHIM_ValueChanged (object sender, EventArgs e) {
			if (IsSpinProcessed) {
				ushort v = (ushort)nudVHIM.Value;
				SetDacCalib (LWS10DataModel.MBR_DACCALIBIDX_VHIM, v);
				IsSpinProcessed = false;
			}
		}
		private void nudILOT_ValueChanged (object sender, EventArgs e) {
			if (IsSpinProcessed) {
				ushort v = (ushort)nudILOT.Value;
				SetDacCalib (LWS10DataModel.MBR_DACCALIBIDX_ILOT, v);
				IsSpinProcessed = false;
			}
		}
		private void nudIHIT_ValueChanged (object sender, EventArgs e) {
			if (IsSpinProcessed) {
				ushort v = (ushort)nudIHIT.Value;
				SetDacCalib (LWS10DataModel.MBR_DACCALIBIDX_IHIT, v);
				IsSpinProcessed = false;
			}
		}
		private void nudILOM_ValueChanged (object sender, EventArgs e) {
			if (IsSpinProcessed) {
				ushort v = (ushort)nudILOM.Value;
				SetDacCalib (LWS10DataModel.MBR_DACCALIBIDX_ILOM, v);
				IsSpinProcessed = false;
			}
		}
		private void nudIHIM_ValueChanged (object sender, EventArgs e) {
			if (IsSpinProcessed) {
				UInt16 v = (UInt16)nudIHIM.Value;
				SetDacCalib (LWS10DataModel.MBR_DACCALIBIDX_IHIM, v);
				IsSpinProcessed = false;
			}
		}

		/// <summary>
		/// The only request here that sets startReference: it writes one word at the given
		/// calibration register instead of the whole block. The reply queues a full GET_DACCALIB.
		/// </summary>
		private void SetDacCalib (ushort dacCalibRegister, ushort value) {
			if (!this.IsRunning ()) {
				MessageBox.Show ("尚未启动通信");
				return;
			}
			CommRequest request = new CommRequest ();
			request.command = (byte)ENUM_COMMAND_LWS10.SET_DACCALIB;
			request.startReference = dacCalibRegister;
			IList<DataUnion> data_items = request.data;
			{
				DataUnion item = new DataUnion ();
				item.USHORT16_0 = value;
				data_items.Add (item);
			}
			commService.AddUserRequest (request);
		}

		private NumericUpDown[] arrayNudDacCalib;
		private void buttonGetDacCalib (object sender, EventArgs e) {
			if (!this.IsRunning ()) {
				MessageBox.Show ("尚未启动通信");
				return;
			}
			GetDacCalib ();
		}
		private void GetDacCalib () {
			CommRequest request = new CommRequest ();
			request.command = (byte)ENUM_COMMAND_LWS10.GET_DACCALIB;
			commService.AddUserRequest (request);
		}

		/// <summary>
		/// The three mode buttons share SetDacMode; the reply's follow-up GET_DACMODE recolors
		/// them.
		/// </summary>
		private void buttonDacModeMax_Click (object sender, EventArgs e) {
			SetDacMode (LWS10DataModel.CONST_DACMODE_MAX);
		}

		private void buttonDacModeMin_Click (object sender, EventArgs e) {
			SetDacMode (LWS10DataModel.CONST_DACMODE_MIN);
		}

		private void buttonDacModeNormal_Click (object sender, EventArgs e) {
			SetDacMode (LWS10DataModel.CONST_DACMODE_NORMAL);
		}

		private void SetDacMode (ushort dacMode) {
			if (!this.IsRunning ()) {
				MessageBox.Show ("尚未启动通信");
				return;
			}
			CommRequest request = new CommRequest ();
			request.command = (byte)ENUM_COMMAND_LWS10.SET_DACMODE;
			IList<DataUnion> data_items = request.data;
			{
				DataUnion item = new DataUnion ();
				item.USHORT16_0 = dacMode;
				data_items.Add (item);
			}
			commService.AddUserRequest (request);
		}

		private void GetDacMode () {
			CommRequest request = new CommRequest ();
			request.command = (byte)ENUM_COMMAND_LWS10.GET_DACMODE;
			commService.AddUserRequest (request);
		}
		#endregion
		#region 土壤类型
		private void buttonGetSoilType_Click (object sender, EventArgs e) {
			if (!this.IsRunning ()) {
				MessageBox.Show ("尚未启动通信");
				return;
			}
			GetSoilType ();
		}

		/// <summary>
		/// Reads the temperature unit and the user temperature correction as two items in one
		/// request.
		/// </summary>
		private void GetSoilType () {
			CommRequest request = new CommRequest ();
			request.command = (byte)ENUM_COMMAND_LWS10.GET_SOILTYPE;
			commService.AddUserRequest (request);
		}

		private void buttonSetSoilType_Click (object sender, EventArgs e) {
			SetSoilType ();
		}
		private void SetSoilType () {
			if (!this.IsRunning ()) {
				MessageBox.Show ("尚未启动通信");
				return;
			}

			// The correction is range-checked before conversion, then scaled to hundredths. 1.5
			// becomes 150. -1.5 becomes -150, which the short-to-ushort cast sends as 65386, the
			// form the GET_SOILTYPE reply turns back into -1.5. The cast to short truncates toward
			// zero.
			float v = 0;
			try {
				v = Single.Parse (textBoxTempUserCalib.Text.Trim());
				if (v < -9.99 || v > 9.99) {
					MessageBox.Show ("温度校正值需在-9.99~9.99之间");
					return;
				} else {
					v *= 100;
				}
			} catch (Exception ex) {
				MessageBox.Show ("温度校正值输入错误");
				return;
			}

			CommRequest request = new CommRequest ();
			request.command = (byte)ENUM_COMMAND_LWS10.SET_SOILTYPE;
			IList<DataUnion> data_items = request.data;
			// This check runs after the correction is validated, so a bad correction is reported
			// before an empty unit box.
			if (comboBoxTempUnit.SelectedValue == null) {
				MessageBox.Show ("输入错误!");
				return;
			}
			{
				DataUnion item = new DataUnion ();
				item.USHORT16_0 = (ushort)(int)comboBoxTempUnit.SelectedValue;
				data_items.Add (item);
			}
			{
				DataUnion item = new DataUnion ();
				item.USHORT16_0 = (ushort)(short)v;
				data_items.Add (item);
			}
			commService.AddUserRequest (request);
		}

		#endregion
	}
}
