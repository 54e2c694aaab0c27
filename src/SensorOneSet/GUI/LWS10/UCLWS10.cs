/*
 * Opens a serial session with one LWS10 soil sensor, reads its live measurements and stored
 * settings, and writes new values back. The start button builds a CommSrviceLWS10 from the chosen
 * comm parameters, runs its DoWork loop on a separate thread and queues the first reads. After
 * that, every action only queues a CommRequest that carries a command number and data words.
 * Replies arrive as MessageSend events on the worker thread and are passed through Invoke to
 * Message, which switches on the command and fills the controls. Each write reply is followed by a
 * fresh read of the same setting, so the form shows what the device holds rather than what was
 * typed. Every request method uses commService, which is set only between a start and Stop.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties;

namespace Com.DrasaRen.SensorOneSet.GUI.LWS10
{
	/// <summary>
	/// User control for communicating with and configuring an LWS10 sensor.
	/// </summary>
	public partial class UCLWS10 : UserControl, ICommController
	{
		/**
		 * Native Win32
		 */
		[DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Winapi)]
		internal static extern IntPtr GetFocus();

		/// <summary>
		/// The getter returns the stored field. Assigning new parameters also rewrites the summary
		/// text at once through setCommParams.
		/// </summary>
		public DeviceCommParams DeviceCommParams {
			get {
				return this.deviceCommParams;
			}
			set {
				this.deviceCommParams = value;
				this.setCommParams();
			}
		}


		/// <summary>
		/// Parameters of the current session. The start button fills this from GlobalData or from
		/// the dialog, and Stop clears it.
		/// </summary>
		public DeviceCommParams deviceCommParams = null;
		/// <summary>
		/// The worker that receives all queued requests. It is non-null only between a start and
		/// Stop, and that is all IsRunning tests.
		/// </summary>
		CommSrviceLWS10 commService = null;

		
		/// <summary>
		/// Gate for the eight DAC calibration spinners. A ValueChanged handler sends a request only
		/// while this is true, then clears it. A successful GET_DACCALIB or SET_DACCALIB reply sets
		/// it back to true. A failed set still ends in GetDacCalib, and that read's success reopens
		/// the gate.
		/// </summary>
		bool IsSpinProcessed = true;//nud ValueChanged event will be reached twice

		
		public UCLWS10()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			this.InitializeComponent();
			// Registers this control with the shared CommPortManager. This is the same manager
			// whose StopAllCommController runs before every new session.
			CommPortManager.GetInstance().AddCloseableWindow(this);
		}

		void buttonStartComm_Click(object sender, EventArgs e)
		{
			// Stops every controller registered with the manager before this one opens a new
			// session.
			CommPortManager.GetInstance().StopAllCommController();
			
			// Takes parameters chosen elsewhere and clears the shared slot, so they serve one
			// start only.
			this.deviceCommParams = GlobalData.SelectedDeviceCommParams;
			GlobalData.SelectedDeviceCommParams = null;
			
			// With nothing chosen, the user is asked through a dialog. Cancelling it leaves
			// deviceCommParams null and returns before any worker is created.
			if(this.deviceCommParams == null){
				FormDeviceCommParams formDeviceCommParams = new FormDeviceCommParams();
				if(DialogResult.OK == formDeviceCommParams.ShowDialog()){
					this.deviceCommParams = formDeviceCommParams.deviceCommParams;
					this.setCommParams();
				} else if (this.deviceCommParams == null) {
					//Fail in request using GUI, or cast fails in convertion from GlobalData.SelectedDeviceCommParams
					return;
				}
			}
			IsSpinProcessed = true;
			// A new worker is created for each session. The handler added next carries its replies
			// to Message on the UI thread.
			commService = new CommSrviceLWS10(deviceCommParams);
			commService.MessageSend += new CommSrviceLWS10.MessageEventHandler(_subthread_MessageSend);
			
			// DoWork runs on its own thread, so waiting on the serial line does not block the
			// form.
			Thread _thread = new Thread(commService.DoWork);

			// Index 0 of the saved language setting gives the worker thread the zh-CN UI culture.
			// Any other index gives en-US.
			int languageIdx = Com.DrasaRen.SensorOneSet.Properties.Settings.Default.LANGUAGE_IDX;
			if(languageIdx == 0){
				_thread.CurrentUICulture = new CultureInfo("zh-CN");
			} else {
				// english
				_thread.CurrentUICulture = new CultureInfo("en-US");
			}
			_thread.Name = "CommServiceLWS10";
			// Start is followed by a spin until IsAlive is true, so the worker has begun before
			// the reads below are queued.
			_thread.Start();
			while(!_thread.IsAlive);

			// Queues the first round of reads. Their replies fill the form as they arrive through
			// Message.
			this.RefreshDeviceParams();
	
			// The start and stop buttons swap enablement. The marquee marks an open session until
			// Stop sets the bar back to Blocks.
			buttonStartComm.Enabled = false;
			buttonStopComm.Enabled = true;
			progressBar.Style = ProgressBarStyle.Marquee;
		}
		/// <summary>
		/// Queues one read each, in this order: module info, device name and version, serial
		/// settings, live measurements and user config. Live measurements go through
		/// AddCommonRequest, the rest through AddUserRequest. A session must be running, because
		/// commService is used directly.
		/// </summary>
		void RefreshDeviceParams()
		{
			this.GetModInfo();
			this.GetDeviceInfo();
			this.GetUsart();
			this.GetMSV();
			this.GetUserConfig();
		}
		void buttonStopComm_Click(object sender, EventArgs e)
		{
			this.Stop();
		}
		/// <summary>
		/// Binds each combo box to its LWS10DataModel list, showing Name and storing Value.
		/// SelectedValue therefore holds the number sent to or read from the device. Most boxes are
		/// cleared with SelectedIndex -1 and stay blank until a reply sets them, while protocol and
		/// baud rate keep whatever the binding selects.
		/// </summary>
		void UCLWS10_Load(object sender, EventArgs e)
		{
			comboBoxUsartProtocol.DataSource = LWS10DataModel.commProtocol;
			comboBoxUsartProtocol.DisplayMember = "Name";
			comboBoxUsartProtocol.ValueMember = "Value";
			
			comboBoxUsartBaudrate.DataSource = LWS10DataModel.commBaudrate;
			comboBoxUsartBaudrate.DisplayMember = "Name";
			comboBoxUsartBaudrate.ValueMember = "Value";
			
			comboBoxUsartDataBits.DataSource = LWS10DataModel.commDatabits;
			comboBoxUsartDataBits.DisplayMember = "Name";
			comboBoxUsartDataBits.ValueMember = "Value";
			comboBoxUsartDataBits.SelectedIndex = -1;
			
			comboBoxUsartParity.DataSource = LWS10DataModel.commParity;
			comboBoxUsartParity.DisplayMember = "Name";
			comboBoxUsartParity.ValueMember = "Value";
			comboBoxUsartParity.SelectedIndex = -1;
			
			comboBoxUsartStopBits.DataSource = LWS10DataModel.commStopbits;
			comboBoxUsartStopBits.DisplayMember = "Name";
			comboBoxUsartStopBits.ValueMember = "Value";
			comboBoxUsartStopBits.SelectedIndex = -1;
			
			comboBoxSensorType.DataSource = LWS10DataModel.sensorType;
			comboBoxSensorType.DisplayMember = "Name";
			comboBoxSensorType.ValueMember = "Value";
			comboBoxSensorType.SelectedIndex = -1;
			
			comboBoxOutputType.DataSource = LWS10DataModel.outputType;
			comboBoxOutputType.DisplayMember = "Name";
			comboBoxOutputType.ValueMember = "Value";
			comboBoxOutputType.SelectedIndex = -1;
			
			comboBoxMSUpperRange.DataSource = LWS10DataModel.msUpperRange;
			comboBoxMSUpperRange.DisplayMember = "Name";
			comboBoxMSUpperRange.ValueMember = "Value";
			comboBoxMSUpperRange.SelectedIndex = -1;
			
			comboBoxTempUnit.DataSource = LWS10DataModel.tempUnit;
			comboBoxTempUnit.DisplayMember = "Name";
			comboBoxTempUnit.ValueMember = "Value";
			comboBoxTempUnit.SelectedIndex = -1;
			
			buttonStartComm.Enabled =true;
			buttonStopComm.Enabled = false;
			
			progressBar.Style = ProgressBarStyle.Blocks;
			
			// At load the factory panel is hidden, the manufacturing fields are disabled, and the
			// fill and write buttons for module info are hidden.
			this.groupBoxFactoryConfig.Visible = false;
			
			textBoxDeviceManuDate.Enabled = false;
			textBoxDeviceManuTime.Enabled = false;
			textBoxDeviceSerNo.Enabled = false;
			this.buttonFillModInfo.Visible = false;
			this.buttonSetModInfo.Visible = false;

			// Order matters here. Entry i receives data word i of a GET_DACCALIB reply, so the
			// spinners must be listed in the same order as that reply's words.
			arrayNudDacCalib = new NumericUpDown[]{
				this.nudVLOT,
				this.nudVHIT,
				this.nudVLOM,
				this.nudVHIM,
				this.nudILOT,
				this.nudIHIT,
				this.nudILOM,
				this.nudIHIM
			};
			// All spinners start disabled. A GET_OUTPUTTYPE reply later enables the pair that fits
			// the output type.
			for(int i=0;i<arrayNudDacCalib.Length;i++){
				arrayNudDacCalib[i].Enabled = false;
			}
		}
		NumericUpDown[] arrayNudDacCalib;

		public delegate void MessageHandler(MessageEventArgs e);
		/// <summary>
		/// Runs on the worker thread. Invoke blocks until Message has finished on the UI thread, so
		/// replies are handled one at a time in arrival order. Any exception, such as one thrown
		/// when the control no longer has a handle, is discarded.
		/// </summary>
		void _subthread_MessageSend(object sender, MessageEventArgs e)
		{
			try {
				MessageHandler messageHandler = new MessageHandler(this.Message);
				this.Invoke(messageHandler, new object[]{e});
			} catch (Exception) {}
		}
		/// <summary>
		/// Shows the same timestamped status as SetCurrentStatus, then a modal box with that text.
		/// It is used for the serial-settings and module-info write replies.
		/// </summary>
		void SetCurrentStatusAndShowMessage(string message)
		{
			this.textBoxCurrentStatus.Text = DateTime.Now.ToString() + ": " + message;
			MessageBox.Show(this.textBoxCurrentStatus.Text);
		}
		
		void SetCurrentStatus(string message)
		{
			this.textBoxCurrentStatus.Text = DateTime.Now.ToString() + ": " + message;
		}
		/**
		 * All responses from device are handled here
		 */
		public void Message(MessageEventArgs e)
		{
			// Runs on the UI thread. Before the per-command handling, the status box turns red for
			// any nonzero errorCode and green otherwise. A command not listed below falls to
			// default and changes only that colour.
			CommResponse commRespose = e.commRespose;
			//resolve the response commandID
			ENUM_COMMAND_LWS10 command = (ENUM_COMMAND_LWS10) commRespose.command;
			
			if(commRespose.errorCode != 0){
				this.textBoxCurrentStatus.BackColor = Color.Red;
			} else {
				this.textBoxCurrentStatus.BackColor = Color.LightGreen;
			}
			switch (command) {
					case ENUM_COMMAND_LWS10.GET_MEASVALUE:
						//request error
						if(commRespose.errorCode != 0){
							string text = Resources.INFO_GET_MEASVALUE_FAIL;
							SetCurrentStatus(text+"\t"+commRespose.errorText);
						}
						//Request OK
						else{
							//fill status
							{
								// Temperature and moisture arrive as signed words in hundredths,
								// so raw 2345 shows 23.45 and raw -512 shows -5.12. The third word
								// is the raw AD count and is shown unscaled.
								short raw = commRespose.data[0].SHORT16_0;
								textBoxMSVTemp.Text = ((float)raw/100.0).ToString();
							}
							{
								short raw = commRespose.data[1].SHORT16_0;
								textBoxMSVSM.Text = ((float)raw/100.0).ToString();
							}
							{
								short raw = commRespose.data[2].SHORT16_0;
								textBoxMSVRawAD.Text = raw.ToString();
							}
							
							SetCurrentStatus(Resources.INFO_GET_MEASVALUE_OK+"\t"+commRespose.errorText);
						}
						break;

						
					case ENUM_COMMAND_LWS10.GET_USERCONFIG:
						//request error
						if(commRespose.errorCode != 0){
							SetCurrentStatus("Read Parameters Failed"+"\t"+commRespose.errorText);
						}
						//Request OK
						else{
							// Word 0 is the temperature unit code, matched against the combo
							// values; the C constant shows ℃ and any other code ℉. Word 1 is the
							// correction, read back as signed, so 65386 becomes -150 and shows
							// -1.5.
							ushort value = commRespose.data[0].USHORT16_0;
							comboBoxTempUnit.SelectedValue = (int)value;
							
							if(value == LWS10DataModel.CONST_TEMPUNIT_C){
								labelTempUnit.Text = "℃";
							} else {
								labelTempUnit.Text = "℉";
							}
							
							short valueShort = (short)commRespose.data[1].USHORT16_0;
							textBoxTempUserCalib.Text = ((float)valueShort/100.0).ToString();
							
							SetCurrentStatus("Read Parameters Success"+"\t"+commRespose.errorText);
						}
		
						break;
						
					// Whether or not the write worked, a fresh read follows. The form then ends up
					// showing the stored value, not the typed one.
					case ENUM_COMMAND_LWS10.SET_USERCONFIG:
						if(commRespose.errorCode != 0){
							string text = "Write Parameters Failed"+"\t"+commRespose.errorText;
							MessageBox.Show(text);
							SetCurrentStatus(text);
						}
						//Request OK
						else{
							string text = "Write Parameters Success"+"\t"+commRespose.errorText;
							MessageBox.Show(text);
							SetCurrentStatus(text);
						}
						GetUserConfig();
						break;
						
					case ENUM_COMMAND_LWS10.GET_SENSORTYPE:
						//request error
						if(commRespose.errorCode != 0){
							SetCurrentStatus("读取传感器类型失败"+"\t"+commRespose.errorText);
						}
						//Request OK
						else{
							SetCurrentStatus("读取传感器类型成功"+"\t"+commRespose.errorText);
							ushort value = commRespose.data[0].USHORT16_0;
							comboBoxSensorType.SelectedValue = (int)value;
						}
						break;
						
					case ENUM_COMMAND_LWS10.SET_SENSORTYPE:
						//request error
						if(commRespose.errorCode != 0){
							string text = "设置传感器类型失败"+"\t"+commRespose.errorText;
							MessageBox.Show(text);
							SetCurrentStatus(text);
						}
						//Request OK
						else{
							string text = "设置传感器类型成功"+"\t"+commRespose.errorText;
							MessageBox.Show(text);
							SetCurrentStatus(text);
						}
						GetSensorType();
						break;
						
					case ENUM_COMMAND_LWS10.GET_OUTPUTTYPE:
						//request error
						if(commRespose.errorCode != 0){
							SetCurrentStatus("读取输出类型失败"+"\t"+commRespose.errorText);
						}
						//Request OK
						else{
							SetCurrentStatus("读取输出类型成功"+"\t"+commRespose.errorText);
							int value = commRespose.data[0].USHORT16_0;
							comboBoxOutputType.SelectedValue = value;
							
							/**
							 * select nudVxxx or nudIxxx
							 */
							if(value == LWS10DataModel.CONST_OUTPUTTYPE_U || value == LWS10DataModel.CONST_OUTPUTTYPE_U_RS485){
								// Voltage output types, with or without RS485, enable only VLOM
								// and VHIM. Current types enable only ILOM and IHIM, and plain
								// RS485 disables all eight. The T spinners are never enabled here,
								// and a code matching none of these leaves the spinners as they
								// were.
								nudVLOT.Enabled = false;
								nudVHIT.Enabled = false;
								nudVLOM.Enabled = true;
								nudVHIM.Enabled = true;
								
								nudILOT.Enabled = false;
								nudIHIT.Enabled = false;
								nudILOM.Enabled = false;
								nudIHIM.Enabled = false;
							}
							if(value == LWS10DataModel.CONST_OUTPUTTYPE_I || value == LWS10DataModel.CONST_OUTPUTTYPE_I_RS485){
								nudVLOT.Enabled = false;
								nudVHIT.Enabled = false;
								nudVLOM.Enabled = false;
								nudVHIM.Enabled = false;
								
								nudILOT.Enabled = false;
								nudIHIT.Enabled = false;
								nudILOM.Enabled = true;
								nudIHIM.Enabled = true;
							}
							if(value == LWS10DataModel.CONST_OUTPUTTYPE_RS485){
								nudVLOT.Enabled = false;
								nudVHIT.Enabled = false;
								nudVLOM.Enabled = false;
								nudVHIM.Enabled = false;
								
								nudILOT.Enabled = false;
								nudIHIT.Enabled = false;
								nudILOM.Enabled = false;
								nudIHIM.Enabled = false;
							}
						}
						break;
						
					case ENUM_COMMAND_LWS10.SET_OUTPUTTYPE:
						//request error
						if(commRespose.errorCode != 0){
							string text = "设置输出类型失败"+"\t"+commRespose.errorText;
							MessageBox.Show(text);
							SetCurrentStatus(text);
						}
						//Request OK
						else{
							string text = "设置输出类型成功"+"\t"+commRespose.errorText;
							MessageBox.Show(text);
							SetCurrentStatus(text);
						}
						GetOutputType();
						break;
					
					case ENUM_COMMAND_LWS10.GET_MSUPPERRANGE:
						//request error
						if(commRespose.errorCode != 0){
							SetCurrentStatus("读取最大含水量失败"+"\t"+commRespose.errorText);
						}
						//Request OK
						else{
							SetCurrentStatus("读取最大含水量成功"+"\t"+commRespose.errorText);
							ushort value = commRespose.data[0].USHORT16_0;
							comboBoxMSUpperRange.SelectedValue = (int)value;
						}
						break;
						
					case ENUM_COMMAND_LWS10.SET_MSUPPERRANGE:
						//request error
						if(commRespose.errorCode != 0){
							string text = "设置最大含水量失败"+"\t"+commRespose.errorText;
							MessageBox.Show(text);
							SetCurrentStatus(text);
						}
						//Request OK
						else{
							string text = "设置最大含水量成功"+"\t"+commRespose.errorText;
							MessageBox.Show(text);
							SetCurrentStatus(text);
						}
						GetMSUpperRange();
						break;
						
					case ENUM_COMMAND_LWS10.GET_FACTORYRAWAD:
						//request error
						if(commRespose.errorCode != 0){
							SetCurrentStatus("读取工厂原始AD失败"+"\t"+commRespose.errorText);
						}
						//Request OK
						else{
							SetCurrentStatus("读取工厂原始AD成功"+"\t"+commRespose.errorText);
							ushort value = commRespose.data[0].USHORT16_0;
							textBoxFactoryRawAD.Text = value.ToString();
						}
						break;
						
					case ENUM_COMMAND_LWS10.GET_ENGCALIBAIR:
						//request error
						if(commRespose.errorCode != 0){
							SetCurrentStatus("读取空气标定失败"+"\t"+commRespose.errorText);
						}
						//Request OK
						else{
							ushort value = commRespose.data[0].USHORT16_0;
							textBoxCalibAir.Text = value.ToString();
							// A reading outside FACTORY_AD_AIR_LOW to FACTORY_AD_AIR_HIGH is
							// highlighted yellow but is still shown. A reading inside that range
							// resets the box to white.
							if(value > LWS10DataModel.FACTORY_AD_AIR_HIGH || value < LWS10DataModel.FACTORY_AD_AIR_LOW){
								textBoxCalibAir.BackColor = Color.Yellow;
							} else {
								textBoxCalibAir.BackColor = Color.White;
							}
							SetCurrentStatus("读取空气标定成功"+"\t"+commRespose.errorText);
						}
						break;
						
					case ENUM_COMMAND_LWS10.SET_ENGCALIBAIR:
						//request error
						if(commRespose.errorCode != 0){
							string text = "设置空气标定失败"+"\t"+commRespose.errorText;
							MessageBox.Show(text);
							SetCurrentStatus(text);
						}
						//Request OK
						else{
							string text = "设置空气标定成功"+"\t"+commRespose.errorText;
							MessageBox.Show(text);
							SetCurrentStatus(text);
						}
						GetCalibAir();
						break;
						
					case ENUM_COMMAND_LWS10.GET_ENGCALIBWATER:
						//request error
						if(commRespose.errorCode != 0){
							SetCurrentStatus("读取纯水标定失败"+"\t"+commRespose.errorText);
						}
						//Request OK
						else{
							ushort value = commRespose.data[0].USHORT16_0;
							textBoxCalibWater.Text = value.ToString();
							// The water reading is checked the same way against its own
							// FACTORY_AD_WATER limits.
							if(value > LWS10DataModel.FACTORY_AD_WATER_HIGH || value < LWS10DataModel.FACTORY_AD_WATER_LOW){
								textBoxCalibWater.BackColor = Color.Yellow;
							} else {
								textBoxCalibWater.BackColor = Color.White;
							}
							SetCurrentStatus("读取纯水标定成功"+"\t"+commRespose.errorText);
						}
						break;
						
					case ENUM_COMMAND_LWS10.SET_ENGCALIBWATER:
						//request error
						if(commRespose.errorCode != 0){
							string text = "设置纯水标定失败"+"\t"+commRespose.errorText;
							MessageBox.Show(text);
							SetCurrentStatus(text);
						}
						//Request OK
						else{
							string text = "设置纯水标定成功"+"\t"+commRespose.errorText;
							MessageBox.Show(text);
							SetCurrentStatus(text);
						}
						GetCalibWater();
						break;
						
					case ENUM_COMMAND_LWS10.SET_DEBUGENABLE_PASSWORD:
						//request error
						if(commRespose.errorCode != 0){
							string text = "设置解锁失败"+"\t"+commRespose.errorText;
							SetCurrentStatus(text);
						}
						//Request OK
						else{
							string text = "设置解锁成功"+"\t"+commRespose.errorText;
							SetCurrentStatus(text);
						}
						// After the unlock reply, good or bad, all the basic reads are queued
						// again. Settings that changed with the unlock state then show their
						// current values.
						this.RefreshDeviceParams();
						break;
						
					case ENUM_COMMAND_LWS10.GET_DEVICE_NAMEVERSION:
						//request error
						if(commRespose.errorCode != 0){
							SetCurrentStatus(Resources.INFO_GET_DEVICE_NAMEVERSION_FAIL+"\t"+commRespose.errorText);
						}
						//Request OK
						else{
							SetCurrentStatus(Resources.INFO_GET_DEVICE_NAMEVERSION_OK+"\t"+commRespose.errorText);

							// The array has MBR_DEVICE_NAMEVERSION_NUM slots and the loop copies
							// every reply word, so the reply must not carry more words than that.
							// Words 0 to 3 are series, product ID, hardware version and firmware
							// version.
							short[] shortArray = new short[LWS10DataModel.MBR_DEVICE_NAMEVERSION_NUM];
							IList<DataUnion> data = commRespose.data;
							for(int i=0;i<data.Count;i++){
								DataUnion dataUnion = data[i];
								shortArray[i] = dataUnion.SHORT16_0;
							}
							
							short productSeries = shortArray[0];
							short productID = shortArray[1];
							short hardwareVer = shortArray[2];
							short firmwareVer = shortArray[3];
							
							
							string productName;
							// Only a matching series together with product ID 10 is named with the
							// LWS10 constant. Anything else is reported as unknown, but the two
							// versions are still appended.
							if(productSeries == LWS10DataModel.MODULEINFO_PRODUCT_SERIES){
								switch((ushort)productID) {
										case LWS10DataModel.MODULEINFO_PRODUCT_NUMBER:
											productName = Constant.CONST_DEVICE_LWS10;
											break;
										default:
											productName = Resources.INFO_UNKNOWN_DEVICE;
											break;
								}
								
							} else {
								productName = Resources.INFO_UNKNOWN_DEVICE;
							}
							
							productName += " ";
							productName += "Ver";
							// Each version word holds the major number in its high byte and the
							// minor number in its low byte. For example, 0x0102 (258) gives
							// 258/256 = 1 and 258%256 = 2, so "1.2". With firmware 0x0305 the text
							// reads "<name> Ver1.2 3.5".
							string version = String.Format("{0}.{1}",shortArray[2]/256, shortArray[2]%256);
							productName += version;
							productName += " ";
							version = String.Format("{0}.{1}",shortArray[3]/256, shortArray[3]%256);
							productName += version;
							
							// A successful name and version reply widens the DAC spinners from the
							// designer's maximum of 1023 to 4095 and makes each arrow click step
							// by 4.
							for(int i=0;i<arrayNudDacCalib.Length;i++){
								NumericUpDown nud = arrayNudDacCalib[i];
								nud.Maximum = 4095;
								nud.Increment = 0x04;
							}
							
							textBoxDeviceInfo.Text = productName;
						}
						break;

					case ENUM_COMMAND_LWS10.GET_MODINFO:
						//request error
						if(commRespose.errorCode != 0){
							SetCurrentStatus(Resources.INFO_GET_MODINFO_FAIL+"\t"+commRespose.errorText);
						}
						//Request OK
						else{
							SetCurrentStatus(Resources.INFO_GET_MODINFO_OK+"\t"+commRespose.errorText);
							// One slot more than MBR_D_MODINFO_NUM. Words 0 to 3 are year, packed
							// month and day, packed hour and minute, and serial number.
							short[] shortArray = new short[LWS10DataModel.MBR_D_MODINFO_NUM+1];
							IList<DataUnion> data = commRespose.data;
							for(int i=0;i<data.Count;i++){
								DataUnion dataUnion = data[i];
								shortArray[i] = dataUnion.SHORT16_0;
							}
							
							// Unpacks the byte layout that SetModInfo builds. Word 787 gives
							// 787/256 = 3 for the month and 787%256 = 19 for the day. Parts are
							// not zero-padded.
							string	dateString = String.Format("{0}-{1}-{2}",
							                                    shortArray[0],
							                                    //High byte is month, low byte is day
							                                    shortArray[1]/256,
							                                    shortArray[1]%256
							                                   );
							textBoxDeviceManuDate.Text = dateString;
							
							// Word 3589 gives hour 14 and minute 5 and shows "14:5", with no
							// padding on the minute.
							dateString = String.Format("{0}:{1}",
							                           shortArray[2]/256,
							                           //High byte is hour, low byte is minute
							                           shortArray[2]%256
							                          );
							textBoxDeviceManuTime.Text = dateString;
							
							ushort serialNo = (ushort)shortArray[3];
							textBoxDeviceSerNo.Text = serialNo.ToString();
							
						}
						break;
						
						
					case ENUM_COMMAND_LWS10.SET_MODINFO:
						if(commRespose.errorCode != 0){
							SetCurrentStatusAndShowMessage(Resources.INFO_SET_MODINFO_FAIL+"\t"+commRespose.errorText);
						}
						//Request OK
						else{
							SetCurrentStatusAndShowMessage(Resources.INFO_SET_MODINFO_OK+"\t"+commRespose.errorText);
						}
						GetModInfo();
						break;
						
					case ENUM_COMMAND_LWS10.GET_USART:
						if(commRespose.errorCode != 0){
							SetCurrentStatus(Resources.INFO_GET_USART_FAIL+"\t"+commRespose.errorText);
						}
						//Request OK
						else{
							SetCurrentStatus(Resources.INFO_GET_USART_OK+"\t"+commRespose.errorText);
							// Eight words in fixed order: address, baud rate, protocol, parity,
							// data bits, stop bits, response delay and active output interval.
							// buttonSetUsart_Click writes them back in the same order.
							short[] shortArray = new short[LWS10DataModel.MBR_USART_NUM+1];
							IList<DataUnion> data = commRespose.data;
							for(int i=0;i<data.Count;i++){
								DataUnion dataUnion = data[i];
								shortArray[i] = dataUnion.SHORT16_0;
							}
							
							textBoxUsartAddress.Text = shortArray[0].ToString();
							comboBoxUsartBaudrate.SelectedValue = (int)shortArray[1];
							comboBoxUsartProtocol.SelectedValue = (int)shortArray[2];
							comboBoxUsartParity.SelectedValue = (int)shortArray[3];
							comboBoxUsartDataBits.SelectedValue = (int)shortArray[4];
							comboBoxUsartStopBits.SelectedValue = (int)shortArray[5];
							textBoxUsartResponseDelay.Text = shortArray[6].ToString();
							textBoxUsartActiveOutputInterval.Text = shortArray[7].ToString();
						}
						break;
					case ENUM_COMMAND_LWS10.SET_USART:
						if(commRespose.errorCode != 0){
							SetCurrentStatusAndShowMessage(Resources.INFO_SET_USART_FAIL+"\t"+commRespose.errorText);
						}
						//Request OK
						else{
							SetCurrentStatusAndShowMessage(Resources.INFO_SET_USART_OK+"\t"+commRespose.errorText);
						}
						GetUsart();
						break;


				case ENUM_COMMAND_LWS10.GET_DACCALIB:
					//request error
					if(commRespose.errorCode != 0){
						SetCurrentStatus("读取输出校准数据失败"+"\t"+commRespose.errorText);
					}
					//Request OK
					else{
						SetCurrentStatus("读取输出校准数据成功"+"\t"+commRespose.errorText);
						// Word i goes straight into arrayNudDacCalib[i], and Update repaints that
						// spinner at once. Setting Value raises ValueChanged, which sends nothing
						// while the gate is closed. The gate is reopened only after all words are
						// applied.
						ushort[] ushortArray = new ushort[LWS10DataModel.MBR_DACCALIBIDX_NUM];
						IList<DataUnion> data = commRespose.data;
						IsSpinProcessed = false;
						try {
							for(int i=0;i<data.Count;i++){
								DataUnion dataUnion = data[i];
								arrayNudDacCalib[i].Value = dataUnion.USHORT16_0;
								arrayNudDacCalib[i].Update();
							}
						} finally {
							IsSpinProcessed = true;
						}
					}
					break;
				case ENUM_COMMAND_LWS10.SET_DACCALIB:
					//request error
					if(commRespose.errorCode != 0){
						string text = "设置输出校准数据失败"+"\t"+commRespose.errorText;
						MessageBox.Show(text);
						SetCurrentStatus(text);
					}
					//Request OK
					else{
						string text = "设置输出校准数据成功"+"\t"+commRespose.errorText;
						// Success reopens the spinner gate. Failure leaves it closed until the
						// following GetDacCalib reply succeeds.
						SetCurrentStatus(text);
						IsSpinProcessed = true;
					}
					GetDacCalib();
					break;
					
				case ENUM_COMMAND_LWS10.GET_DACMODE:
					//request error
					if(commRespose.errorCode != 0){
						SetCurrentStatus("读取DAC输出模式失败"+"\t"+commRespose.errorText);
					}
					//Request OK
					else{
						SetCurrentStatus("读取DAC输出模式成功"+"\t"+commRespose.errorText);
						IList<DataUnion> data = commRespose.data;
						// Max and min each light their own button green. Any other mode code
						// lights Normal.
						ushort dacMode = data[0].USHORT16_0;
						if(dacMode == LWS10DataModel.CONST_DACMODE_MAX){
							buttonDacModeMax.BackColor = Color.Green;
							buttonDacModeMin.BackColor = Color.Gray;
							buttonDacModeNormal.BackColor = Color.Gray;
						} else if(dacMode == LWS10DataModel.CONST_DACMODE_MIN) {
							buttonDacModeMax.BackColor = Color.Gray;
							buttonDacModeMin.BackColor = Color.Green;
							buttonDacModeNormal.BackColor = Color.Gray;
						} else {
							buttonDacModeMax.BackColor = Color.Gray;
							buttonDacModeMin.BackColor = Color.Gray;
							buttonDacModeNormal.BackColor = Color.Green;
						}
					}
					break;
				case ENUM_COMMAND_LWS10.SET_DACMODE:
					//request error
					if(commRespose.errorCode != 0){
						string text = "设置DAC输出模式失败"+"\t"+commRespose.errorText;
						MessageBox.Show(text);
						SetCurrentStatus(text);
					}
					//Request OK
					else{
						string text = "设置DAC输出模式成功"+"\t"+commRespose.errorText;
						SetCurrentStatus(text);
					}
					GetDacMode();
					break;
					
				default:break;
			}
		}


		/// <summary>
		/// Builds the summary shown in textBoxCommParams. Each numeric setting is found by a linear
		/// search in the matching Constant list and replaced by that item's display name. All
		/// values then go into the INFO_DEVICE_COMM_INFO format in this order: address, protocol,
		/// port, baud rate, data bits, parity, stop bits.
		/// </summary>
		void setCommParams()
		{
			// The address is cut to a byte, so only its low 8 bits are shown.
			byte modbusAddress = (byte)deviceCommParams.modbusAddress;
			string commPort = deviceCommParams.commPort;
			DataItem dataItem = null;
			string baudrate;{
				for (int i = 0; i < Constant.commBaudrate.Count; i++) {
					dataItem = (DataItem)Constant.commBaudrate[i];
					if(dataItem.value == deviceCommParams.commBaudrate){
						break;
					}
				}
				baudrate = dataItem.name;
			}
			string protocol;{
				for (int i = 0; i < Constant.commProtocol.Count; i++) {
					dataItem = (DataItem)Constant.commProtocol[i];
					if(dataItem.value == deviceCommParams.commProtocol){
						break;
					}
				}
				protocol = dataItem.name;
			}
			string databits;{
				for (int i = 0; i < Constant.commDatabits.Count; i++) {
					dataItem= (DataItem)Constant.commDatabits[i];
					if(dataItem.value == deviceCommParams.commDatabits){
						break;
					}
				}
				databits = dataItem.name;
			}
			
			string parity;{
				for (int i = 0; i < Constant.commParity.Count; i++) {
					dataItem = (DataItem)Constant.commParity[i];
					// Parity and stop bits are cast to int to compare them with the item values.
					if(dataItem.value == (int)deviceCommParams.commParity){
						break;
					}
				}
				parity = dataItem.name;
			}

			string stopbits;{
				for (int i = 0; i < Constant.commStopbits.Count; i++) {
					dataItem = (DataItem)Constant.commStopbits[i];
					if(dataItem.value == (int)deviceCommParams.commStopbits){
						break;
					}
				}
				stopbits = dataItem.name;
			}

			string commParams = String.Format(Resources.INFO_DEVICE_COMM_INFO,modbusAddress, protocol, commPort, baudrate, databits, parity, stopbits);
			textBoxCommParams.Text = commParams;
		}

		void buttonGetDeviceInfo_Click(object sender, EventArgs e)
		{
			if(!IsRunning()){
				MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			GetDeviceInfo();
		}
		/// <summary>
		/// Queues command 176 with no data words. The caller must know a session is running,
		/// because commService is used without a check.
		/// </summary>
		void GetDeviceInfo()
		{
			CommRequest request = new CommRequest();
			
			request.command = (int)ENUM_COMMAND_LWS10.GET_DEVICE_NAMEVERSION;
			
			commService.AddUserRequest(request);
		}
		void buttonGetModInfo_Click(object sender, EventArgs e)
		{
			if(!IsRunning()){
				MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			this.GetModInfo();
		}
		/// <summary>
		/// Queues command 192 with no data words. Like the other bare reads, it needs a running
		/// session.
		/// </summary>
		void GetModInfo()
		{
			CommRequest request = new CommRequest();
			
			request.command = (int)ENUM_COMMAND_LWS10.GET_MODINFO;
			
			commService.AddUserRequest(request);
		}
		void buttonGetUsart_Click(object sender, EventArgs e)
		{
			if(!IsRunning()){
				MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			this.GetUsart();
		}

		/// <summary>
		/// Queues command 208. Its reply fills the eight serial-setting controls.
		/// </summary>
		void GetUsart()
		{
			CommRequest request = new CommRequest();
			
			request.command = (int)ENUM_COMMAND_LWS10.GET_USART;
			
			commService.AddUserRequest(request);
		}
		
		/// <summary>
		/// Collects eight words in the order the GET_USART reply is read. Address, delay and
		/// interval are parsed from text. A parse failure, or a delay or interval above 250, shows
		/// a message and returns before anything is queued, and the partly built request is
		/// dropped.
		/// </summary>
		void buttonSetUsart_Click(object sender, EventArgs e)
		{
			if(!IsRunning()){
				MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			
			CommRequest request = new CommRequest();
			request.command = (int)ENUM_COMMAND_LWS10.SET_USART;
			IList<DataUnion> data = request.data;
			
			ushort value;
			DataUnion dataUnion;
			
			// ushort.Parse accepts whole numbers from 0 to 65535. "-1", "70000" or an empty box
			// throws and shows INFO_INPUT_ERROR.
			try {
				value = ushort.Parse(this.textBoxUsartAddress.Text.Trim());
			} catch (Exception) {
				MessageBox.Show(Resources.INFO_INPUT_ERROR);
				return;
			}
			dataUnion = new DataUnion();
			dataUnion.USHORT16_0 = value;
			data.Add(dataUnion);

			if(comboBoxUsartBaudrate.SelectedValue == null || comboBoxUsartProtocol.SelectedValue == null || comboBoxUsartParity.SelectedValue == null || comboBoxUsartDataBits.SelectedValue == null || comboBoxUsartStopBits.SelectedValue == null){
				MessageBox.Show(Resources.INFO_INPUT_ERROR);
				return;
			}
			value = (ushort)(int)comboBoxUsartBaudrate.SelectedValue;
			dataUnion = new DataUnion();
			dataUnion.USHORT16_0 = value;
			data.Add(dataUnion);

			value = (ushort)(int)comboBoxUsartProtocol.SelectedValue;
			dataUnion = new DataUnion();
			dataUnion.USHORT16_0 = value;
			data.Add(dataUnion);

			value = (ushort)(int)comboBoxUsartParity.SelectedValue;
			dataUnion = new DataUnion();
			dataUnion.USHORT16_0 = value;
			data.Add(dataUnion);

			value = (ushort)(int)comboBoxUsartDataBits.SelectedValue;
			dataUnion = new DataUnion();
			dataUnion.USHORT16_0 = value;
			data.Add(dataUnion);

			value = (ushort)(int)comboBoxUsartStopBits.SelectedValue;
			dataUnion = new DataUnion();
			dataUnion.USHORT16_0 = value;
			data.Add(dataUnion);

			// For example, "250" is accepted, "251" shows VALIDATE_RESPONSEDELAY and "abc" shows
			// INFO_INPUT_ERROR. The interval below follows the same rule.
			try {
				value = ushort.Parse(this.textBoxUsartResponseDelay.Text.Trim());
				if(value > 250){
					MessageBox.Show(Resources.VALIDATE_RESPONSEDELAY);
					return;
				}
			} catch (Exception) {
				MessageBox.Show(Resources.INFO_INPUT_ERROR);
				return;
			}
			dataUnion = new DataUnion();
			dataUnion.USHORT16_0 = value;
			data.Add(dataUnion);

			try {
				value = ushort.Parse(this.textBoxUsartActiveOutputInterval.Text.Trim());
				if(value > 250){
					MessageBox.Show(Resources.VALIDATE_ACTIVEOUTPUTINTERVAL);
					return;
				}
			} catch (Exception) {
				MessageBox.Show(Resources.INFO_INPUT_ERROR);
				return;
			}
			dataUnion = new DataUnion();
			dataUnion.USHORT16_0 = value;
			data.Add(dataUnion);
			
			commService.AddUserRequest(request);
			
		}
		void buttonFillModInfo_Click(object sender, EventArgs e)
		{
			this.FillModInfo();
		}
		
		/// <summary>
		/// Fills the manufacturing fields with the local date and time, unpadded, so 9:05 shows as
		/// "9:5". It also advances the serial number by one. Empty text is first replaced by 1068
		/// and then becomes 1069, and 1200 becomes 1201. Text that ushort.Parse rejects is replaced
		/// by 1068 without the increment.
		/// </summary>
		void FillModInfo()
		{
			DateTime now = DateTime.Now;
			
			textBoxDeviceManuDate.Text = String.Format("{0}-{1}-{2}",
			                                           now.Year,
			                                           now.Month,
			                                           now.Day);
			
			textBoxDeviceManuTime.Text = String.Format("{0}:{1}",
			                                           now.Hour,
			                                           now.Minute);
			
			
			string serialNo = textBoxDeviceSerNo.Text.Trim();
			if(serialNo.Equals("")){
				textBoxDeviceSerNo.Text = serialNo = "1068";
			}
			try {
				int serialNoInt = ushort.Parse(serialNo);
				serialNoInt ++;
				textBoxDeviceSerNo.Text = serialNoInt.ToString();
			} catch (Exception) {
				textBoxDeviceSerNo.Text = serialNo = "1068";
			}
			
		}
		
		void buttonSetModInfo_Click(object sender, EventArgs e)
		{
			this.SetModInfo();
		}
		
		/// <summary>
		/// Packs the three text boxes into four words: year, month*256+day, hour*256+minute and
		/// serial number. For example, month 3 and day 19 pack to 3*256+19 = 787, and 14:05 packs
		/// to 3589. The GET_MODINFO handler unpacks both the same way.
		/// </summary>
		void SetModInfo()
		{
			if(!IsRunning()){
				MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			
			CommRequest request = new CommRequest();
			request.command = (int)ENUM_COMMAND_LWS10.SET_MODINFO;
			IList<DataUnion> data = request.data;
			
			ushort value;
			
			string manuDate = textBoxDeviceManuDate.Text.Trim();//e.g. 2018-3-19
			// Index 0 of the split is parsed as the year, index 1 as the month and index 2 as the
			// day.
			string[] month_day_year = manuDate.Split('-');
			ushort manuYear = ushort.Parse(month_day_year[0]);
			ushort manuMonth = ushort.Parse(month_day_year[1]);
			ushort manuDayOfMonth = ushort.Parse(month_day_year[2]);
			
			string manuTime = textBoxDeviceManuTime.Text.Trim();
			string[] hour_minute_second = manuTime.Split(':');
			ushort manuHour = ushort.Parse(hour_minute_second[0]);
			ushort manuMinute = ushort.Parse(hour_minute_second[1]);
			
			ushort serialNo = ushort.Parse(textBoxDeviceSerNo.Text.Trim());
			
			
			DataUnion dataUnion;
			
			//manufacturer year
			value = manuYear;
			dataUnion = new DataUnion();
			dataUnion.USHORT16_0 = value;
			data.Add(dataUnion);
			
			//manufacturer date
			dataUnion = new DataUnion();
			dataUnion.USHORT16_0 = (ushort)(manuMonth*256 + manuDayOfMonth);
			data.Add(dataUnion);
			
			//manufacturer time
			dataUnion = new DataUnion();
			dataUnion.USHORT16_0 = (ushort)(manuHour*256 + manuMinute);
			data.Add(dataUnion);
			
			//serial number
			dataUnion = new DataUnion();
			dataUnion.USHORT16_0 = serialNo;
			data.Add(dataUnion);

			commService.AddUserRequest(request);
			
		}

		void buttonGetChnlParams_Click(object sender, EventArgs e)
		{
			if(!IsRunning()){
				MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			this.RefreshDeviceParams();
		}
		
		/// <summary>
		/// Asks the worker to stop and resets the buttons and progress bar. It then drops both the
		/// service and the parameters, so IsRunning turns false at once, whatever the worker thread
		/// is still doing.
		/// </summary>
		public void Stop()
		{
			if(commService != null){
				commService.RequestStop();
			}
			buttonStartComm.Enabled = true;
			buttonStopComm.Enabled = false;
			this.deviceCommParams = null;
			
			progressBar.Style = ProgressBarStyle.Blocks;
			
			commService = null;
		}

		/// <summary>
		/// True only between a start and Stop. It does not look at the worker thread or the port.
		/// </summary>
		public bool IsRunning()
		{
			if(commService != null){
				return true;
			} else {
				return false;
			}
		}

		/// <summary>
		/// Asks Win32 GetFocus for the window handle with keyboard focus on the calling thread and
		/// maps it to a WinForms control. A zero handle yields null.
		/// </summary>
		Control GetFocusedControl()
		{

			Control focusedControl = null;
			// To get hold of the focused control:
			IntPtr focusedHandle = GetFocus();
			if (focusedHandle != IntPtr.Zero)
				// Note that if the focused Handle is not a .Net control, then this will return a null.
				focusedControl = Control.FromHandle(focusedHandle);
			return focusedControl;
		}

		

		void buttonGetMSV_Click(object sender, EventArgs e)
		{
			if(!IsRunning()){
				MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			this.GetMSV();
		}

		/// <summary>
		/// Command 0 goes through AddCommonRequest, unlike most reads here, which use
		/// AddUserRequest.
		/// </summary>
		void GetMSV()
		{
			CommRequest request = new CommRequest();
			request.command = (int)ENUM_COMMAND_LWS10.GET_MEASVALUE;
			commService.AddCommonRequest(request);
		}

		/// <summary>
		/// Command 225 also goes through AddCommonRequest. Its reply fills textBoxFactoryRawAD.
		/// </summary>
		void GetFactoryRawAD()
		{
			CommRequest request = new CommRequest();
			request.command = (int)ENUM_COMMAND_LWS10.GET_FACTORYRAWAD;
			commService.AddCommonRequest(request);
		}
		
		void buttonRefreshAllParams_Click(object sender, EventArgs e)
		{
			if(!IsRunning()){
				MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			this.RefreshDeviceParams();
		}
		
		void buttonUnlock_Click(object sender, EventArgs e)
		{
			if(!IsRunning()){
				MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			this.SetDebugEnablePassword();
			
			
		}
		/// <summary>
		/// Sends command 161 with the two words DEBUGENABLE_PASSWORD1 and DEBUGENABLE_PASSWORD2, in
		/// that order. The reply triggers a full re-read.
		/// </summary>
		void SetDebugEnablePassword()
		{
			CommRequest request = new CommRequest();
			
			request.command = (int)ENUM_COMMAND_LWS10.SET_DEBUGENABLE_PASSWORD;
			
			IList<DataUnion> data = request.data;
			DataUnion dataUnion = new DataUnion();
			dataUnion.USHORT16_0 = LWS10DataModel.DEBUGENABLE_PASSWORD1;
			data.Add(dataUnion);
			dataUnion = new DataUnion();
			dataUnion.USHORT16_0 = LWS10DataModel.DEBUGENABLE_PASSWORD2;
			data.Add(dataUnion);
			
			commService.AddUserRequest(request);
		}



		void buttonGetCalibAir_Click(object sender, EventArgs e)
		{
			if(!IsRunning()){
				MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			this.GetCalibAir();
		}

		void GetCalibAir()
		{
			CommRequest request = new CommRequest();
			request.command = (int)ENUM_COMMAND_LWS10.GET_ENGCALIBAIR;
			commService.AddUserRequest(request);
		}

		/// <summary>
		/// This button sends the fixed value 65535, not the number in the text box.
		/// ButtonSetCalibDirectAir_Click sends the typed number instead.
		/// </summary>
		void buttonSetCalibAir_Click(object sender, EventArgs e)
		{
			if(!IsRunning()){
				MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			this.SetCalibAir(65535);
		}
		/// <summary>
		/// One word under command 228. The reply is followed by GetCalibAir, so the box shows the
		/// stored value.
		/// </summary>
		void SetCalibAir(ushort value)
		{
			CommRequest request = new CommRequest();
			
			request.command = (int)ENUM_COMMAND_LWS10.SET_ENGCALIBAIR;
			
			IList<DataUnion> data = request.data;
			DataUnion dataUnion = new DataUnion();
			dataUnion.USHORT16_0 = value;
			data.Add(dataUnion);
			
			commService.AddUserRequest(request);
		}


		void buttonGetCalibWater_Click(object sender, EventArgs e)
		{
			if(!IsRunning()){
				MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			this.GetCalibWater();
		}

		void GetCalibWater()
		{
			CommRequest request = new CommRequest();
			request.command = (int)ENUM_COMMAND_LWS10.GET_ENGCALIBWATER;
			commService.AddUserRequest(request);
		}

		/// <summary>
		/// Sends the fixed 65535 under command 230. ButtonSetCalibDirectWater_Click sends the typed
		/// number instead.
		/// </summary>
		void buttonSetCalibWater_Click(object sender, EventArgs e)
		{
			if(!IsRunning()){
				MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			this.SetCalibWater(65535);
		}
		void SetCalibWater(ushort value)
		{
			CommRequest request = new CommRequest();
			request.command = (int)ENUM_COMMAND_LWS10.SET_ENGCALIBWATER;
			
			IList<DataUnion> data = request.data;
			DataUnion dataUnion = new DataUnion();
			dataUnion.USHORT16_0 = value;
			data.Add(dataUnion);
			
			commService.AddUserRequest(request);
		}

		void buttonGetSensorType_Click(object sender, EventArgs e)
		{
			if(!IsRunning()){
				MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			this.GetSensorType();
		}
		void GetSensorType()
		{
			CommRequest request = new CommRequest();
			request.command = (int)ENUM_COMMAND_LWS10.GET_SENSORTYPE;
			commService.AddUserRequest(request);
		}
		void buttonSetSensorType_Click(object sender, EventArgs e)
		{
			this.SetSensorType();
		}
		/// <summary>
		/// Sends the selected sensor type code as one word. SelectedValue holds the Value of the
		/// chosen LWS10DataModel item.
		/// </summary>
		void SetSensorType()
		{
			if(!IsRunning()){
				MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			
			CommRequest request = new CommRequest();
			
			request.command = (int)ENUM_COMMAND_LWS10.SET_SENSORTYPE;
			
			IList<DataUnion> data = request.data;
			if(comboBoxSensorType.SelectedValue == null){
				MessageBox.Show(Resources.INFO_INPUT_ERROR);
				return;
			}
			DataUnion dataUnion = new DataUnion();
			dataUnion.USHORT16_0 = (ushort)(int)comboBoxSensorType.SelectedValue;
			data.Add(dataUnion);
			
			commService.AddUserRequest(request);
		}


		void buttonGetOutputType_Click(object sender, EventArgs e)
		{
			if(!IsRunning()){
				MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			this.GetOutputType();
		}
		void GetOutputType()
		{
			CommRequest request = new CommRequest();
			request.command = (int)ENUM_COMMAND_LWS10.GET_OUTPUTTYPE;
			commService.AddUserRequest(request);
		}
		void buttonSetOutputType_Click(object sender, EventArgs e)
		{
			this.SetOutputType();
		}
		/// <summary>
		/// Sends the selected output type code. The reply is followed by GetOutputType, which also
		/// re-enables the matching spinners.
		/// </summary>
		void SetOutputType()
		{
			if(!IsRunning()){
				MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			
			CommRequest request = new CommRequest();
			
			request.command = (int)ENUM_COMMAND_LWS10.SET_OUTPUTTYPE;
			
			IList<DataUnion> data = request.data;
			if(comboBoxOutputType.SelectedValue == null){
				MessageBox.Show(Resources.INFO_INPUT_ERROR);
				return;
			}
			DataUnion dataUnion = new DataUnion();
			dataUnion.USHORT16_0 = (ushort)(int)comboBoxOutputType.SelectedValue;
			data.Add(dataUnion);
			
			commService.AddUserRequest(request);
		}

		void buttonGetMSUpperRange_Click(object sender, EventArgs e)
		{
			if(!IsRunning()){
				MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			this.GetMSUpperRange();
		}
		void GetMSUpperRange()
		{
			CommRequest request = new CommRequest();
			request.command = (int)ENUM_COMMAND_LWS10.GET_MSUPPERRANGE;
			commService.AddUserRequest(request);
		}
		void buttonSetMSUpperRange_Click(object sender, EventArgs e)
		{
			this.SetMSUpperRange();
		}
		void SetMSUpperRange()
		{
			if(!IsRunning()){
				MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			
			CommRequest request = new CommRequest();
			
			request.command = (int)ENUM_COMMAND_LWS10.SET_MSUPPERRANGE;
			
			IList<DataUnion> data = request.data;
			if(comboBoxMSUpperRange.SelectedValue == null){
				MessageBox.Show(Resources.INFO_INPUT_ERROR);
				return;
			}
			DataUnion dataUnion = new DataUnion();
			dataUnion.USHORT16_0 = (ushort)(int)comboBoxMSUpperRange.SelectedValue;
			data.Add(dataUnion);
			
			commService.AddUserRequest(request);
		}

		/// <summary>
		/// Queues three separate writes in order. Each one checks IsRunning itself, so without a
		/// session the user sees three messages. Each reply is followed by its own read.
		/// </summary>
		void buttonSetAll1_Click(object sender, EventArgs e)
		{
			this.SetSensorType();
			this.SetOutputType();
			this.SetMSUpperRange();
		}
		/// <summary>
		/// Sends VLOT's new value to its calibration register if the gate is open, then closes the
		/// gate until a DAC reply reopens it. The other seven handlers do the same for their own
		/// registers.
		/// </summary>
		void nudVLOT_ValueChanged(object sender, EventArgs e)
		{
			if(this.IsSpinProcessed){
				ushort value = (ushort)nudVLOT.Value;
				this.SetDacCalib(LWS10DataModel.MBR_DACCALIBIDX_VLOT, value);
				this.IsSpinProcessed = false;
			}
		}
		void nudVHIT_ValueChanged(object sender, EventArgs e)
		{
			if(this.IsSpinProcessed){
				ushort value = (ushort)nudVHIT.Value;
				this.SetDacCalib(LWS10DataModel.MBR_DACCALIBIDX_VHIT, value);
				this.IsSpinProcessed = false;
			}
		}
		void nudVLOM_ValueChanged(object sender, EventArgs e)
		{
			if(this.IsSpinProcessed){
				ushort value = (ushort)nudVLOM.Value;
				this.SetDacCalib(LWS10DataModel.MBR_DACCALIBIDX_VLOM, value);
				this.IsSpinProcessed = false;
			}
		}
		void nudVHIM_ValueChanged(object sender, EventArgs e)
		{
			if(this.IsSpinProcessed){
				ushort value = (ushort)nudVHIM.Value;
				this.SetDacCalib(LWS10DataModel.MBR_DACCALIBIDX_VHIM, value);
				this.IsSpinProcessed = false;
			}
		}
		void nudILOT_ValueChanged(object sender, EventArgs e)
		{
			if(this.IsSpinProcessed){
				ushort value = (ushort)nudILOT.Value;
				this.SetDacCalib(LWS10DataModel.MBR_DACCALIBIDX_ILOT, value);
				this.IsSpinProcessed = false;
			}
		}
		void nudIHIT_ValueChanged(object sender, EventArgs e)
		{
			if(this.IsSpinProcessed){
				ushort value = (ushort)nudIHIT.Value;
				this.SetDacCalib(LWS10DataModel.MBR_DACCALIBIDX_IHIT, value);
				this.IsSpinProcessed = false;
			}
		}
		void nudILOM_ValueChanged(object sender, EventArgs e)
		{
			if(this.IsSpinProcessed){
				ushort value = (ushort)nudILOM.Value;
				this.SetDacCalib(LWS10DataModel.MBR_DACCALIBIDX_ILOM, value);
				this.IsSpinProcessed = false;
			}
		}
		void nudIHIM_ValueChanged(object sender, EventArgs e)
		{
			if(this.IsSpinProcessed){
				ushort value = (ushort)nudIHIM.Value;
				this.SetDacCalib(LWS10DataModel.MBR_DACCALIBIDX_IHIM, value);
				this.IsSpinProcessed = false;
			}
		}
		/// <summary>
		/// Writes one word to one register. startReference carries the MBR_DACCALIBIDX index passed
		/// in, so the single command 238 serves all eight spinners.
		/// </summary>
		void SetDacCalib(ushort dacCalibRegister, ushort value)
		{
			if(!IsRunning()){
				MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			CommRequest request = new CommRequest();
			
			request.command = (int)ENUM_COMMAND_LWS10.SET_DACCALIB;
			request.startReference = dacCalibRegister;
			
			IList<DataUnion> data = request.data;
			DataUnion dataUnion = new DataUnion();
			dataUnion.USHORT16_0 = value;
			data.Add(dataUnion);
			
			commService.AddUserRequest(request);
		}
		void buttonGetDacCalib(object sender, EventArgs e)
		{
			if(!IsRunning()){
				MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			this.GetDacCalib();
		}
		/// <summary>
		/// Command 237 reads all the calibration words. The reply fills arrayNudDacCalib in order.
		/// </summary>
		void GetDacCalib()
		{
			CommRequest request = new CommRequest();
			request.command = (int)ENUM_COMMAND_LWS10.GET_DACCALIB;
			commService.AddUserRequest(request);
		}

		void buttonDacModeMax_Click(object sender, EventArgs e)
		{
			if(!IsRunning()){
				MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			this.SetDacMode(LWS10DataModel.CONST_DACMODE_MAX);
		}
		void buttonDacModeMin_Click(object sender, EventArgs e)
		{
			if(!IsRunning()){
				MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			this.SetDacMode(LWS10DataModel.CONST_DACMODE_MIN);
		}
		void buttonDacModeNormal_Click(object sender, EventArgs e)
		{
			if(!IsRunning()){
				MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			this.SetDacMode(LWS10DataModel.CONST_DACMODE_NORMAL);
		}
		/// <summary>
		/// One command, 240, covers all three modes. The reply is followed by GetDacMode, so the
		/// button colours follow the device.
		/// </summary>
		void SetDacMode(ushort dacMode)
		{
			CommRequest request = new CommRequest();
			
			request.command = (int)ENUM_COMMAND_LWS10.SET_DACMODE;
			
			IList<DataUnion> data = request.data;
			DataUnion dataUnion = new DataUnion();
			dataUnion.USHORT16_0 = dacMode;
			data.Add(dataUnion);
			
			commService.AddUserRequest(request);
		}
		void GetDacMode()
		{
			CommRequest request = new CommRequest();
			request.command = (int)ENUM_COMMAND_LWS10.GET_DACMODE;
			commService.AddUserRequest(request);
		}

		void buttonGetSoilType_Click(object sender, EventArgs e)
		{
			if(!IsRunning()){
				MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			this.GetUserConfig();
		}
		/// <summary>
		/// Command 48 reads the unit and correction. The button that calls this is named for soil
		/// type but fills only these two controls.
		/// </summary>
		void GetUserConfig()
		{
			CommRequest request = new CommRequest();
			request.command = (int)ENUM_COMMAND_LWS10.GET_USERCONFIG;
			commService.AddUserRequest(request);
		}
		void buttonSetSoilType_Click(object sender, EventArgs e)
		{
			this.SetUserConfig();
		}
		/// <summary>
		/// Validates the correction before building the request. It must parse as a float between
		/// -9.99 and 9.99, and it is then scaled by 100, so 2.5 is sent as 250 and 1.25 as 125.
		/// Word 0 is the unit code and word 1 the scaled correction, the same order in which the
		/// GET_USERCONFIG reply is read.
		/// </summary>
		void SetUserConfig()
		{
			if(!IsRunning()){
				MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			
			float floatValue;
			try {
				// float.Parse follows the current culture, so the decimal separator typed must be
				// that culture's.
				floatValue = float.Parse(textBoxTempUserCalib.Text.Trim());
				if(floatValue < -9.99 || floatValue >9.99){
					MessageBox.Show(ResourcesLWS10.VALIDATE_TEMPCORRECTION_RANGE);
					return;
				}
				floatValue *= 100;
			} catch (Exception) {
				MessageBox.Show(ResourcesLWS10.VALIDATE_TEMPCORRECTION_INPUT);
				return;
			}
			
			CommRequest request = new CommRequest();
			request.command = (int)ENUM_COMMAND_LWS10.SET_USERCONFIG;
			IList<DataUnion> data = request.data;
			DataUnion dataUnion;
			
			if(comboBoxTempUnit.SelectedValue == null){
				MessageBox.Show(Resources.INFO_INPUT_ERROR);
				return;
			}
			dataUnion = new DataUnion();
			dataUnion.USHORT16_0 = (ushort)(int)comboBoxTempUnit.SelectedValue;
			data.Add(dataUnion);
			
			dataUnion = new DataUnion();
			dataUnion.USHORT16_0 = (ushort)(short)Math.Round(floatValue);
			data.Add(dataUnion);
			
			
			commService.AddUserRequest(request);
		}


		/// <summary>
		/// Sends the number typed in textBoxCalibAir rather than the fixed 65535 used by the other
		/// set button.
		/// </summary>
		void ButtonSetCalibDirectAir_Click(object sender, EventArgs e)
		{
			if (!IsRunning()) {
				MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			ushort value;
			try {
				value = ushort.Parse(this.textBoxCalibAir.Text.Trim());
			} catch (Exception) {
				MessageBox.Show(Resources.INFO_INPUT_ERROR);
				return;
			}
			this.SetCalibAir(value);
		}

		/// <summary>
		/// Same as the air button, but for water, using textBoxCalibWater.
		/// </summary>
		void ButtonSetCalibDirectWater_Click(object sender, EventArgs e)
		{
			if (!IsRunning()) {
				MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
				return;
			}
			ushort value;
			try {
				value = ushort.Parse(this.textBoxCalibWater.Text.Trim());
			} catch (Exception) {
				MessageBox.Show(Resources.INFO_INPUT_ERROR);
				return;
			}
			this.SetCalibWater(value);
		}
	}
}
