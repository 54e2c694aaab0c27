/*
 * Provides the configuration panel for one light sensor over a serial link. Buttons build
 * CommRequest objects and queue them on a CommSrviceALS20 worker that runs on its own thread. The
 * worker reports each reply through its MessageSend event; the reply is marshalled onto the UI
 * thread and dispatched by Message on the response's command code, which fills text boxes and
 * combo boxes and sets status colours. Most write replies trigger a fresh read of the same
 * setting, so the controls end up showing what the device actually holds. Requests can only be
 * sent between a start and Stop, because every helper goes through commService, which is null
 * outside a session.
 */
#pragma warning disable 0168, 0169, 0414

namespace Com.DrasaRen.SensorOneSet.GUI.ALS20
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using Com.DrasaRen.SensorOneSet.Common;
	using System.Runtime.InteropServices;

	public class UCALS20 : System.Windows.Forms.UserControl, ICommController
	{
		/// <summary>
		/// Assigning through this property also rebuilds the connection summary in
		/// textBoxCommParams. Writing the public field below directly skips that refresh.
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
		/// Null whenever no session is running; Stop clears it, and the start handler refills it
		/// from GlobalData or the dialog.
		/// </summary>
		public DeviceCommParams deviceCommParams = null;
		/// <summary>
		/// Non-null only while a session runs. IsRunning tests nothing but this field, and every
		/// Get/Set helper dereferences it.
		/// </summary>
		private CommSrviceALS20 commService = null;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Holds the four calibration boxes in the order VLOT, VHIT, ILOT, IHIT. The GET_DACCALIB
		/// branch fills them by position, so reply word i lands in entry i.
		/// </summary>
		private NumericUpDown[] arrayNudDacCalib;
		private bool updatingDacCalib = false;

		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.TextBox textBoxMSVLux;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.GroupBox groupBoxFactoryConfig;
		private System.Windows.Forms.TextBox textBoxFactoryRawAD;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Button buttonUnlock;
		private System.Windows.Forms.Button buttonSetSensorType;
		private System.Windows.Forms.Button buttonGetSensorType;
		private System.Windows.Forms.ComboBox comboBoxSensorType;
		private System.Windows.Forms.ComboBox comboBoxOutputType;
		private System.Windows.Forms.Button buttonSetOutputType;
		private System.Windows.Forms.Button buttonGetOutputType;
		private System.Windows.Forms.ComboBox comboBoxMSUpperRange;
		private System.Windows.Forms.Button buttonSetMSUpperRange;
		private System.Windows.Forms.Button buttonGetMSUpperRange;
		private System.Windows.Forms.Button buttonSetAll1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.NumericUpDown nudVLOT;
		private System.Windows.Forms.NumericUpDown nudVHIT;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.NumericUpDown nudIHIT;
		private System.Windows.Forms.NumericUpDown nudILOT;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Button buttonDacModeMax;
		private System.Windows.Forms.Button buttonDacModeMin;
		private System.Windows.Forms.Button buttonDacModeNormal;
		private System.Windows.Forms.Label labelLuxAmp;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Label labelSensorError;
		private System.Windows.Forms.Label labelOverRange;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Button buttonSetCalib;
		private System.Windows.Forms.Button buttonGetCalib;
		private System.Windows.Forms.TextBox textBoxCalibOrigLo;
		private System.Windows.Forms.TextBox textBoxCalibLo;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.TextBox textBoxCalibOrigHi;
		private System.Windows.Forms.TextBox textBoxCalibHi;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Button buttonRefreshAllParams;
		private System.Windows.Forms.ProgressBar progressBar;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label71;
		private System.Windows.Forms.Label label70;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBoxUsartAddress;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox comboBoxUsartProtocol;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox comboBoxUsartBaudrate;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox comboBoxUsartDataBits;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox comboBoxUsartParity;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox comboBoxUsartStopBits;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox textBoxUsartResponseDelay;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox textBoxUsartActiveOutputInterval;
		private System.Windows.Forms.Button buttonSetUsart;
		private System.Windows.Forms.Button buttonGetUsart;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button buttonGetDeviceInfo;
		private System.Windows.Forms.TextBox textBoxDeviceInfo;
		private System.Windows.Forms.Button buttonGetModInfo;
		private System.Windows.Forms.TextBox textBoxDeviceManuDate;
		private System.Windows.Forms.TextBox textBoxDeviceManuTime;
		private System.Windows.Forms.TextBox textBoxDeviceSerNo;
		private System.Windows.Forms.Button buttonSetModInfo;
		private System.Windows.Forms.Button buttonFillModInfo;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBoxCurrentStatus;
		private System.Windows.Forms.TextBox textBoxCommParams;
		private System.Windows.Forms.Button buttonStopComm;
		private System.Windows.Forms.Button buttonStartComm;

		/// <summary>
		/// Lets Message be passed to Control.Invoke, so that worker-thread replies run on the UI
		/// thread.
		/// </summary>
		public delegate void MessageHandler(MessageEventArgs e);


		public UCALS20()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Registers this control with the shared CommPortManager singleton. The start handler
			// calls that same manager's StopAllCommController before opening a new session.
			CommPortManager.GetInstance().AddCloseableWindow(this);
		}


		private void buttonStartComm_Click(object sender, System.EventArgs e)
		{
			// if other communication is running, stop it first!
			CommPortManager.GetInstance().StopAllCommController();

			// GlobalData carries parameters chosen elsewhere for one start only. It is cleared
			// right after reading, so a later start with no fresh selection falls back to the
			// dialog.
			deviceCommParams = GlobalData.SelectedDeviceCommParams;

			// set this as null, it must be set every time!
			GlobalData.SelectedDeviceCommParams = null;
			if (deviceCommParams == null)
			{
				// when no params is passed in, bring a default formDeviceCommParams
				FormDeviceCommParams form = new FormDeviceCommParams();
				// Cancelling the dialog aborts the start and leaves the buttons and commService
				// untouched. Parameters taken from GlobalData skip setCommParams here; only this
				// dialog path refreshes the summary text.
				if(DialogResult.OK == form.ShowDialog())
				{
					deviceCommParams = form.deviceCommParams;
					setCommParams();
				}
				else 
				{
					return;
				}
			}

			// A new service is created for each session. Its MessageSend event is the only path by
			// which replies reach this control.
			commService = new CommSrviceALS20(deviceCommParams);
			commService.MessageSend += this._subthread_MessageSend;
			System.Threading.Thread thread = new System.Threading.Thread(commService.DoWork);
			// The worker thread's UI culture follows the saved language index: 0 gives zh-CN and
			// any other value gives en-US.
			int languageIdx = Com.DrasaRen.SensorOneSet.Properties.Settings.Default.LANGUAGE_IDX;
			if (languageIdx == 0) 
			{
				thread.CurrentUICulture = new  System.Globalization.CultureInfo("zh-CN");
			} 
			else 
			{
				thread.CurrentUICulture = new  System.Globalization.CultureInfo("en-US");
			}
					
			thread.Name = "CommServiceALS20";
			thread.Start();
			while (!thread.IsAlive) ;

			// The first reads are queued only after the busy-wait above has seen the worker thread
			// alive.
			RefreshDeviceParams();
			buttonStartComm.Enabled = false;
			buttonStopComm.Enabled = true;

			// The marquee marks an active session; Stop and the Load handler set it back to
			// Blocks.
			progressBar.Style = ProgressBarStyle.Marquee;
		}

		/// <summary>
		/// Queues four reads in this order: module info, device name/version, serial settings, and
		/// one measurement. Message handles each reply independently as it arrives. The measurement
		/// read goes through AddCommonRequest, while the other three use AddUserRequest.
		/// </summary>
		private void RefreshDeviceParams()
		{
			GetModInfo();
			GetDeviceInfo();
			GetUsart();
			GetMSV();
		}



		private void buttonStopComm_Click(object sender, System.EventArgs e)
		{
			Stop();
		}

		private void UCALS20_Load(object sender, System.EventArgs e)
		{
			// Each combo box binds to an ALS20DataModel list using Name for display and Value for
			// data. Message assigns SelectedValue as an int, and the Set handlers cast
			// SelectedValue to int, so the Value members must be ints for items to match.
			comboBoxUsartProtocol.DataSource = ALS20DataModel.commProtocol;
			comboBoxUsartProtocol.DisplayMember = "Name";
			comboBoxUsartProtocol.ValueMember = "Value";

			comboBoxUsartBaudrate.DataSource = ALS20DataModel.commBaudrate;
			comboBoxUsartBaudrate.DisplayMember = "Name";
			comboBoxUsartBaudrate.ValueMember = "Value";

			comboBoxUsartDataBits.DataSource = ALS20DataModel.commDatabits;
			comboBoxUsartDataBits.DisplayMember = "Name";
			comboBoxUsartDataBits.ValueMember = "Value";
			// Setting the index to -1 leaves the box blank until a device reply picks an item.
			// Protocol and baud rate are not reset this way and keep the first bound item.
			comboBoxUsartDataBits.SelectedIndex = -1;

			comboBoxUsartParity.DataSource = ALS20DataModel.commParity;
			comboBoxUsartParity.DisplayMember = "Name";
			comboBoxUsartParity.ValueMember = "Value";
			comboBoxUsartParity.SelectedIndex = -1;

			comboBoxUsartStopBits.DataSource = ALS20DataModel.commStopbits;
			comboBoxUsartStopBits.DisplayMember = "Name";
			comboBoxUsartStopBits.ValueMember = "Value";
			comboBoxUsartStopBits.SelectedIndex = -1;

			comboBoxSensorType.DataSource = ALS20DataModel.sensorType;
			comboBoxSensorType.DisplayMember = "Name";
			comboBoxSensorType.ValueMember = "Value";
			comboBoxSensorType.SelectedIndex = -1;

			comboBoxOutputType.DataSource = ALS20DataModel.outputType;
			comboBoxOutputType.DisplayMember = "Name";
			comboBoxOutputType.ValueMember = "Value";
			comboBoxOutputType.SelectedIndex = -1;

			comboBoxMSUpperRange.DataSource = ALS20DataModel.msUpperRange;
			comboBoxMSUpperRange.DisplayMember = "Name";
			comboBoxMSUpperRange.ValueMember = "Value";
			comboBoxMSUpperRange.SelectedIndex = -1;


			buttonStartComm.Enabled = true;
			buttonStopComm.Enabled = false;
			progressBar.Style = ProgressBarStyle.Blocks;

			// The factory group starts hidden, and the manufacturing fields start read-only with
			// their fill and write buttons hidden.
			groupBoxFactoryConfig.Visible = false;

			textBoxDeviceManuDate.Enabled = false;
			textBoxDeviceManuTime.Enabled = false;
			textBoxDeviceSerNo.Enabled = false;

			buttonFillModInfo.Visible = false;
			buttonSetModInfo.Visible = false;

			// The array is built here, after InitializeComponent has created the boxes. All four
			// stay disabled until a GET_OUTPUTTYPE reply enables the pair that matches the output
			// type.
			arrayNudDacCalib = new NumericUpDown[] {nudVLOT, nudVHIT, nudILOT, nudIHIT};
			for(int i = 0; i < arrayNudDacCalib.Length; i++)
			{
				arrayNudDacCalib[i].Enabled = false;
			}
		}

		/// <summary>
		/// Called on the worker thread. Invoke blocks until Message has finished on the UI thread.
		/// Any exception, whether from Invoke on a disposed control or from Message itself, is
		/// swallowed, so a failing reply leaves the screen unchanged and the worker keeps running.
		/// </summary>
		private void _subthread_MessageSend(object sender, MessageEventArgs e)
		{
			try
			{
				MessageHandler handler = new MessageHandler(Message);
				this.Invoke(handler, new object[] { e });
			}
			catch(Exception)
			{
			}
		}

		/// <summary>
		/// Shows the time-stamped status line in a modal box as well as in the status field.
		/// </summary>
		private void SetCurrentStatusAndShowMessage(string message)
		{
			textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
			MessageBox.Show(textBoxCurrentStatus.Text);
		}

		private void SetCurrentStatus(string message)
		{
			textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
		}

		/// <summary>
		/// Message(Invoke)
		/// </summary>
		/// <param name="e"></param>
		public void Message(MessageEventArgs e)
		{
			CommResponse commResponse = e.commRespose;
			// A command code that matches no case below changes only the status colour.
			ENUM_COMMAND_ALS20 enumCmd = (ENUM_COMMAND_ALS20)commResponse.command;

			// The status field turns red for any nonzero errorCode and light green for zero,
			// before the command-specific branch runs.
			if (commResponse.errorCode != 0)
			{
				textBoxCurrentStatus.BackColor = System.Drawing.Color.Red;
			}
			else
			{
				textBoxCurrentStatus.BackColor = System.Drawing.Color.LightGreen;
			}

			switch(enumCmd)
			{
				case ENUM_COMMAND_ALS20.GET_MEASVALUE:
					if (commResponse.errorCode != 0)
					{
						String head = Properties.Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_FAIL");
						SetCurrentStatus(head + "\t" + commResponse.errorText);
					}
					else
					{
						// The lux value is sent as a high word followed by a low word. For
						// example, temp1 = 1 and temp2 = 34464 give 65536 + 34464 = 100000.
						// Casting to ushort first turns a word read as short -1 into 65535, so no
						// sign bits leak into the result.
						ushort temp1 = (ushort)commResponse.data[0].SHORT16_0;
						ushort temp2 = (ushort)commResponse.data[1].SHORT16_0;
						uint fre = (uint)(temp1 << 16 | temp2);
						textBoxMSVLux.Text = ((float)fre).ToString();

						// Bit 0 of the status word flags over-range and bit 1 flags a sensor
						// error. A status of 3 turns both labels yellow; a status of 0 turns both
						// grey.
						short status = commResponse.data[2].SHORT16_0;
						if ((status & 1) != 0)
						{
							labelOverRange.Text = Properties.ResourcesALS20.ResourceManager.GetString("VALIDATE_OVERRANGE_YES");
							labelOverRange.BackColor = System.Drawing.Color.Yellow;
						}
						else
						{
							labelOverRange.Text = Properties.ResourcesALS20.ResourceManager.GetString("VALIDATE_OVERRANGE_NO");
							labelOverRange.BackColor = System.Drawing.Color.LightGray;
						}

						if ((status & 2) != 0)
						{
							labelSensorError.Text = Properties.ResourcesALS20.ResourceManager.GetString("VALIDATE_SENSOR_ERROR");
							labelSensorError.BackColor = System.Drawing.Color.Yellow;
						}
						else
						{
							labelSensorError.Text = Properties.ResourcesALS20.ResourceManager.GetString("VALIDATE_SENSOR_OK");
							labelSensorError.BackColor = System.Drawing.Color.LightGray;
						}

						SetCurrentStatus(Properties.Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_OK") + "\t" + commResponse.errorText);
					}
					break;

				case ENUM_COMMAND_ALS20.GET_SENSORTYPE:
					if (commResponse.errorCode != 0)
					{
						SetCurrentStatus("读取传感器类型失败" + "\t" + commResponse.errorText);
					}
					else
					{
						SetCurrentStatus("读取传感器类型成功" + "\t" + commResponse.errorText);
						ushort sensorType = commResponse.data[0].USHORT16_0;
						comboBoxSensorType.SelectedValue = (int)sensorType;
					}
					break;

				case ENUM_COMMAND_ALS20.SET_SENSORTYPE:
					if (commResponse.errorCode != 0)
					{
						String head = "设置传感器类型失败" + "\t" + commResponse.errorText;
						MessageBox.Show(head);
						SetCurrentStatus(head);
					}
					else
					{
						String head = "设置传感器类型成功" + "\t" + commResponse.errorText;
						MessageBox.Show(head);
						SetCurrentStatus(head);
					}

					// The setting is re-read after the write whether it succeeded or failed, so
					// the combo box shows the value the device now holds.
					GetSensorType();
					break;

				case ENUM_COMMAND_ALS20.GET_OUTPUTTYPE:
					if (commResponse.errorCode != 0)
					{
						SetCurrentStatus("读取输出类型失败" + "\t" + commResponse.errorText);
					}
					else
					{
						SetCurrentStatus("读取输出类型成功" + "\t" + commResponse.errorText);
						int outputType = commResponse.data[0].USHORT16_0;
						comboBoxOutputType.SelectedValue = outputType;

						// Only the voltage or current calibration pair that matches the reported
						// output type is editable, and neither pair is editable for the plain
						// RS485 type. A value that matches none of these constants leaves the
						// previous enable state in place.
						if (outputType == ALS20DataModel.CONST_OUTPUTTYPE_U || outputType == ALS20DataModel.CONST_OUTPUTTYPE_U_RS485)
						{
							nudVLOT.Enabled = true;
							nudVHIT.Enabled = true;
							nudILOT.Enabled = false;
							nudIHIT.Enabled = false;
						}

						if (outputType == ALS20DataModel.CONST_OUTPUTTYPE_I || outputType == ALS20DataModel.CONST_OUTPUTTYPE_I_RS485)
						{
							nudVLOT.Enabled = false;
							nudVHIT.Enabled = false;
							nudILOT.Enabled = true;
							nudIHIT.Enabled = true;
						}

						if (outputType == ALS20DataModel.CONST_OUTPUTTYPE_RS485)
						{
							nudVLOT.Enabled = false;
							nudVHIT.Enabled = false;
							nudILOT.Enabled = false;
							nudIHIT.Enabled = false;
						}
					}
					break;

				case ENUM_COMMAND_ALS20.SET_OUTPUTTYPE:
					if (commResponse.errorCode != 0)
					{
						String head = "设置输出类型失败" + "\t" + commResponse.errorText;
						MessageBox.Show(head);
						SetCurrentStatus(head);
					}
					else
					{
						String head = "设置输出类型成功" + "\t" + commResponse.errorText;
						MessageBox.Show(head);
						SetCurrentStatus(head);
					}

					GetOutputType();
					break;

				case ENUM_COMMAND_ALS20.GET_MSUPPERRANGE:
					if (commResponse.errorCode != 0)
					{
						SetCurrentStatus("读取最大含水量失败" + "\t" + commResponse.errorText);
					}
					else
					{
						SetCurrentStatus("读取最大含水量成功" + "\t" + commResponse.errorText);
						ushort msUpperRange = commResponse.data[0].USHORT16_0;
						comboBoxMSUpperRange.SelectedValue = (int)msUpperRange;
					}
					break;

				case ENUM_COMMAND_ALS20.SET_MSUPPERRANGE:
					if (commResponse.errorCode != 0)
					{
						String head = "设置最大含水量失败" + "\t" + commResponse.errorText;
						MessageBox.Show(head);
						SetCurrentStatus(head);
					}
					else
					{
						String head = "设置最大含水量成功" + "\t" + commResponse.errorText;
						MessageBox.Show(head);
						SetCurrentStatus(head);
					}

					GetMSUpperRange();
					break;

				case ENUM_COMMAND_ALS20.GET_FACTORYRAWAD:
					if (commResponse.errorCode != 0)
					{
						SetCurrentStatus("读取工厂原始照度失败" + "\t" + commResponse.errorText);
					}
					else
					{
						SetCurrentStatus("读取工厂原始照度成功" + "\t" + commResponse.errorText);
						// The high and low words are combined the same way as the measurement, but
						// in uint arithmetic. For example, 2 and 5 give 2 × 65536 + 5 = 131077.
						ushort temp1 = commResponse.data[0].USHORT16_0;
						ushort temp2 = commResponse.data[1].USHORT16_0;
						uint fre = (uint)temp1 * 65536 + temp2;
						textBoxFactoryRawAD.Text = fre.ToString();
					}
					break;

				case ENUM_COMMAND_ALS20.GET_ENGCALIB:
					if (commResponse.errorCode != 0)
					{
						SetCurrentStatus("读取标定失败" + "\t" + commResponse.errorText);

					}
					else
					{
						// The reply words arrive in the order OrigLo, OrigHi, Lo, Hi, which is the
						// same order SetEngCalib writes them.
						ushort temp;
						temp = commResponse.data[0].USHORT16_0;
						textBoxCalibOrigLo.Text = temp.ToString();

						temp = commResponse.data[1].USHORT16_0;
						textBoxCalibOrigHi.Text = temp.ToString();

						temp = commResponse.data[2].USHORT16_0;
						textBoxCalibLo.Text = temp.ToString();

						temp = commResponse.data[3].USHORT16_0;
						textBoxCalibHi.Text = temp.ToString();

						SetCurrentStatus("读取标定成功" + "\t" + commResponse.errorText);
					}
					break;

				case ENUM_COMMAND_ALS20.SET_ENGCALIB:
					if (commResponse.errorCode != 0)
					{
						String head = "设置标定失败" + "\t" + commResponse.errorText;
						MessageBox.Show(head);
						SetCurrentStatus(head);
					}
					else
					{
						String head = "设置标定成功" + "\t" + commResponse.errorText;
						MessageBox.Show(head);
						SetCurrentStatus(head);
					}

					GetEngCalib();
					break;

		
				case ENUM_COMMAND_ALS20.GET_DEVICE_NAMEVERSION:
					if (commResponse.errorCode != 0)
					{
						SetCurrentStatus(Properties.Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_FAIL") + "\t" + commResponse.errorText);
					}
					else
					{
						SetCurrentStatus(Properties.Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_OK") + "\t" + commResponse.errorText);
						short[] temp = new short[ALS20DataModel.MBR_DEVICE_NAMEVERSION_NUM];
						IList<DataUnion> list = commResponse.data;

						for(int i = 0; i < list.Count; i++)
						{
							DataUnion du1 = list[i];
							temp[i] = du1.SHORT16_0;
						}
						// Word 0 is the product series and word 1 the sub-series. Only a product
						// series equal to MODULEINFO_PRODUCT_SERIES together with sub-series 20
						// gives the known device name; anything else shows the unknown-device
						// text.
						short productSeries = temp[0];

						// get device name
						short subSeries = temp[1];
						string deviceType;

						if (productSeries == ALS20DataModel.MODULEINFO_PRODUCT_SERIES)
						{
							switch(subSeries)
							{
								case 20:
									deviceType = Constant.CONST_DEVICE_ALS20;
									break;

								default:
									deviceType = Properties.Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
									break;
							}
						}
						else
						{
							deviceType = Properties.Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
						}
						
						// get version number
						deviceType += " ";

						deviceType += "Ver";
						// Each version word is split into its high and low bytes. For example, 258
						// gives "1.2", so words 258 and 772 produce "… Ver1.2 3.4".
						String ver1 = String.Format("{0}.{1}", temp[2] / 256, temp[2] % 256);
						deviceType += ver1;

						deviceType += " ";
						ver1 = String.Format("{0}.{1}", temp[3] / 256, temp[3] % 256);
						deviceType += ver1;

						textBoxDeviceInfo.Text = deviceType;	
					}
					break;

				////////////////////////////////////////////////////////////////////////////////
				// B.01 模块信息
				////////////////////////////////////////////////////////////////////////////////
				case ENUM_COMMAND_ALS20.GET_MODINFO:
					if (commResponse.errorCode != 0)
					{
						SetCurrentStatus(Properties.Resources.ResourceManager.GetString("INFO_GET_MODINFO_FAIL") + "\t" + commResponse.errorText);
					}
					else
					{
						SetCurrentStatus(Properties.Resources.ResourceManager.GetString("INFO_GET_MODINFO_OK") + "\t" + commResponse.errorText);
						short[] temp = new short[ALS20DataModel.MBR_D_MODINFO_NUM + 1];
						IList<DataUnion> list = commResponse.data;
						int i = 0;
						foreach (DataUnion du1 in list)
						{
							temp[i++] = du1.SHORT16_0;
						}

						// Word 0 is printed as is, and word 1 is split into its high byte and low
						// byte. The time word is split the same way without zero padding, so 3589
						// shows as "14:5". Word 3 is signed, so a serial number above 32767
						// displays as negative.
						String deviceDate = String.Format("{0}-{1}-{2}", temp[0],
							temp[1] / 256,
							temp[1] % 256);


						textBoxDeviceManuDate.Text = deviceDate;

						String deviceTime = String.Format("{0}:{1}", temp[2] / 256,
							temp[2] % 256);
						textBoxDeviceManuTime.Text = deviceTime;

						ushort sernu = (ushort)temp[3];
						textBoxDeviceSerNo.Text = sernu.ToString();
					}
					break;

				case ENUM_COMMAND_ALS20.SET_MODINFO:
					if (commResponse.errorCode != 0)
					{
						SetCurrentStatusAndShowMessage(Properties.Resources.ResourceManager.GetString("INFO_SET_MODINFO_FAIL") + "\t" + commResponse.errorText);
					}
					else
					{
						SetCurrentStatusAndShowMessage(Properties.Resources.ResourceManager.GetString("INFO_SET_MODINFO_OK") + "\t" + commResponse.errorText);
					}
					// The manufacturing fields are re-read after the write so they show what the
					// device stored.
					GetModInfo();
					break;

				////////////////////////////////////////////////////////////////////////////////
				// B.29 USART 设置
				////////////////////////////////////////////////////////////////////////////////
				case ENUM_COMMAND_ALS20.GET_USART:
					if (commResponse.errorCode != 0)
					{
						SetCurrentStatus(Properties.Resources.ResourceManager.GetString("INFO_GET_USART_FAIL") + "\t" + commResponse.errorText);
					}
					else
					{
						SetCurrentStatus(Properties.Resources.ResourceManager.GetString("INFO_GET_USART_OK") + "\t" + commResponse.errorText);
						short[] temp = new short[ALS20DataModel.MBR_USART_NUM + 1];
						IList<DataUnion> list = commResponse.data;
						int i = 0;
						foreach (DataUnion du1 in list)
						{
							temp[i++] = du1.SHORT16_0;
						}
						// The eight words arrive in the order address, baud, protocol, parity,
						// data bits, stop bits, response delay, output interval. buttonSetUsart
						// writes them in the same order.
						textBoxUsartAddress.Text = temp[0].ToString();

						comboBoxUsartBaudrate.SelectedValue = (int)temp[1];

						comboBoxUsartProtocol.SelectedValue = (int)temp[2];

						comboBoxUsartParity.SelectedValue = (int)temp[3];

						comboBoxUsartDataBits.SelectedValue = (int)temp[4];

						comboBoxUsartStopBits.SelectedValue = (int)temp[5];

						textBoxUsartResponseDelay.Text = temp[6].ToString();
						textBoxUsartActiveOutputInterval.Text = temp[7].ToString();
					}
					break;

				case ENUM_COMMAND_ALS20.SET_USART:
					if (commResponse.errorCode != 0)
					{
						SetCurrentStatusAndShowMessage(Properties.Resources.ResourceManager.GetString("INFO_SET_USART_FAIL") + "\t" + commResponse.errorText);
					}
					else
					{
						SetCurrentStatusAndShowMessage(Properties.Resources.ResourceManager.GetString("INFO_SET_USART_OK") + "\t" + commResponse.errorText);
					}
					GetUsart();
					break;

				////////////////////////////////////////////////////////////////////////////////
				// DEBUG
				////////////////////////////////////////////////////////////////////////////////
				case ENUM_COMMAND_ALS20.SET_DEBUGENABLE_PASSWORD:
					if (commResponse.errorCode != 0)
					{
						String head = "设置解锁失败" + "\t" + commResponse.errorText;
						SetCurrentStatus(head);
					}
					else
					{
						String head = "设置解锁成功" + "\t" + commResponse.errorText;
						SetCurrentStatus(head);
					}

					// After an unlock attempt, whatever its outcome, the four main reads are
					// queued again.
					RefreshDeviceParams();
					break;

				case ENUM_COMMAND_ALS20.GET_DACCALIB:
					if (commResponse.errorCode != 0)
					{
						SetCurrentStatus("读取输出校准数据失败" + "\t" + commResponse.errorText);
					}
					else
					{
						SetCurrentStatus("读取输出校准数据成功" + "\t" + commResponse.errorText);
						ushort[] temp = new ushort[ALS20DataModel.MBR_DACCALIBIDX_NUM];
						IList<DataUnion> list = commResponse.data;

						// Setting Value raises ValueChanged when the number differs, and
						// SetDacCalib sends nothing while updatingDacCalib is set. Each box has a
						// Maximum of 4095; a larger word makes the Value setter throw, and the
						// catch in _subthread_MessageSend absorbs it.
						updatingDacCalib = true;
						try
						{
							for(int i = 0; i < list.Count; i++)
							{
								DataUnion du1 = list[i];
								arrayNudDacCalib[i].Value = du1.USHORT16_0;
							}
						}
						finally
						{
							updatingDacCalib = false;
						}
					}
					break;

				case ENUM_COMMAND_ALS20.SET_DACCALIB:
					if (commResponse.errorCode != 0)
					{
						String head = "设置输出校准数据失败" + "\t" + commResponse.errorText;
						MessageBox.Show(head);
						SetCurrentStatus(head);
					}
					else
					{
						String head = "设置输出校准数据成功" + "\t" + commResponse.errorText;
						SetCurrentStatus(head);
					}

					GetDacCalib();
					break;

				case ENUM_COMMAND_ALS20.GET_DACMODE:
					if (commResponse.errorCode != 0)
					{
						SetCurrentStatus("读取DAC输出模式失败" + "\t" + commResponse.errorText);
					}
					else
					{
						SetCurrentStatus("读取DAC输出模式成功" + "\t" + commResponse.errorText);
						IList<DataUnion> list = commResponse.data;
						DataUnion du1 = list[0];
						ushort mode = du1.USHORT16_0;
						// Any mode other than the MAX or MIN constant lights the Normal button.
						if(mode == ALS20DataModel.CONST_DACMODE_MAX)
						{
							buttonDacModeMax.BackColor = Color.Green;
							buttonDacModeMin.BackColor = Color.Gray;
							buttonDacModeNormal.BackColor = Color.Gray;
						}
						else if(mode == ALS20DataModel.CONST_DACMODE_MIN)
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

				case ENUM_COMMAND_ALS20.SET_DACMODE:
					if (commResponse.errorCode != 0)
					{
						String head = "设置DAC输出模式失败" + "\t" + commResponse.errorText;
						MessageBox.Show(head);
						SetCurrentStatus(head);
					}
					else
					{
						String head = "设置DAC输出模式成功" + "\t" + commResponse.errorText;
						SetCurrentStatus(head);
					}

					GetDacMode();
					break;

			}
		}

		/// <summary>
		/// Builds the read-only connection summary. For each parameter, it scans the matching
		/// Constant list for an entry whose value equals the stored setting. If no entry matches,
		/// the loop ends with dataItem on the list's last entry, and that entry's name is shown.
		/// Parity and stop bits are compared after casting both sides to int.
		/// </summary>
		private void setCommParams()
		{

			// Only the low 8 bits of the address survive this cast. For example, 300 would show as
			// 44.
			byte deviceAddress = (byte)deviceCommParams.modbusAddress;
			String commPort = deviceCommParams.commPort;
			DataItem dataItem = null;
			String strBaudrate;

			for (int i=0; i<Constant.commBaudrate.Count; i++)
			{
				dataItem = (DataItem)Constant.commBaudrate[i];
				if (dataItem.value == deviceCommParams.commBaudrate)
				{
					break;
				}
			}
			strBaudrate = dataItem.name;

			String strProtocol;
			for (int i=0; i<Constant.commProtocol.Count; i++)
			{
				dataItem = (DataItem)Constant.commProtocol[i];
				if (dataItem.value == deviceCommParams.commProtocol)
				{
					break;
				}
			}
			strProtocol = dataItem.name;

			String strDatabits;
			for (int i=0; i<Constant.commDatabits.Count; i++)
			{
				dataItem = (DataItem)Constant.commDatabits[i];
				if (dataItem.value == deviceCommParams.commDatabits)
				{
					break;
				}
			}
			strDatabits = dataItem.name;

			String strParity;
			for (int i=0; i<Constant.commParity.Count; i++)
			{
				dataItem = (DataItem)Constant.commParity[i];
				if ((int)dataItem.value == (int)deviceCommParams.commParity)
				{
					break;
				}
			}
			strParity = dataItem.name;

			String strStopbits;
			for (int i=0; i<Constant.commStopbits.Count; i++)
			{
				dataItem = (DataItem)Constant.commStopbits[i];
				if ((int)dataItem.value == (int)deviceCommParams.commStopbits)
				{
					break;
				}
			}
			strStopbits = dataItem.name;
			
			// The resource format string is filled in this order: address, protocol, port, baud,
			// data bits, parity, stop bits.
			String content = String.Format(Properties.Resources.ResourceManager.GetString("INFO_DEVICE_COMM_INFO"),
												deviceAddress,
												strProtocol,
												commPort, strBaudrate, strDatabits, strParity, strStopbits);
			textBoxCommParams.Text = content;
		}

		private void buttonGetDeviceInfo_Click(object sender, System.EventArgs e)
		{
			if (! IsRunning())
			{
				MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}
			
			GetDeviceInfo();
		}
		 

		/// <summary>
		/// Queues a read with no payload. Like the other bare Get helpers, it does not check
		/// IsRunning, so callers must make sure a session exists first.
		/// </summary>
		private void GetDeviceInfo()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_ALS20.GET_DEVICE_NAMEVERSION;
			commService.AddUserRequest(commRequest);
		}


		private void buttonGetModInfo_Click(object sender, System.EventArgs e)
		{
			if (! IsRunning())
			{
				MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}

			GetModInfo();
		}

		private void GetModInfo()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_ALS20.GET_MODINFO;
			commService.AddUserRequest(commRequest);
		}

		private void buttonGetUsart_Click(object sender, System.EventArgs e)
		{
			if (! IsRunning())
			{
				MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}
			
			GetUsart();
		}

		private void GetUsart()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_ALS20.GET_USART;
			commService.AddUserRequest(commRequest);
		}

		private void buttonSetUsart_Click(object sender, System.EventArgs e)
		{
			if (! IsRunning())
			{
				MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}
			
			// Words are appended in the same eight-word order that the GET_USART branch reads. The
			// request is queued only after every field has passed, so an early return discards the
			// partly built request.
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_ALS20.SET_USART;
			IList<DataUnion> list = commRequest.data;
			
			ushort temp;
			DataUnion du;
			try
			{
				temp = UInt16.Parse(textBoxUsartAddress.Text.Trim());
			}
			catch(Exception)
			{
				MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
				return;
			}
			du = new DataUnion();
			du.USHORT16_0 = temp;
			list.Add(du);

			// Each combo box must have a selected item. A blank box gives a null SelectedValue,
			// which the int cast cannot unbox, so it is refused first.
			if (comboBoxUsartBaudrate.SelectedValue == null || comboBoxUsartProtocol.SelectedValue == null || comboBoxUsartParity.SelectedValue == null || comboBoxUsartDataBits.SelectedValue == null || comboBoxUsartStopBits.SelectedValue == null)
			{
				MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
				return;
			}
			temp = (ushort)(int)comboBoxUsartBaudrate.SelectedValue;
			du = new DataUnion();
			du.USHORT16_0 = temp;
			list.Add(du);

			temp = (ushort)(int)comboBoxUsartProtocol.SelectedValue;
			du = new DataUnion();
			du.USHORT16_0 = temp;
			list.Add(du);

			temp = (ushort)(int)comboBoxUsartParity.SelectedValue;
			du = new DataUnion();
			du.USHORT16_0 = temp;
			list.Add(du);

			temp = (ushort)(int)comboBoxUsartDataBits.SelectedValue;
			du = new DataUnion();
			du.USHORT16_0 = temp;
			list.Add(du);

			temp = (ushort)(int)comboBoxUsartStopBits.SelectedValue;
			du = new DataUnion();
			du.USHORT16_0 = temp;
			list.Add(du);

			try
			{
				temp = UInt16.Parse(textBoxUsartResponseDelay.Text.Trim());
				// Response delay and output interval must each be in 0..250. For example, 250 is
				// accepted and 251 is rejected; text that does not parse as a ushort shows the
				// input-error message instead.
				if(temp > 250)
				{
					MessageBox.Show(Properties.Resources.ResourceManager.GetString("VALIDATE_RESPONSEDELAY"));
					return;
				}
			}
			catch(Exception)
			{
				MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
				return;
			}
			du = new DataUnion();
			du.USHORT16_0 = temp;
			list.Add(du);

			try
			{
				temp = UInt16.Parse(textBoxUsartActiveOutputInterval.Text.Trim());
				if(temp > 250)
				{
					MessageBox.Show(Properties.Resources.ResourceManager.GetString("VALIDATE_ACTIVEOUTPUTINTERVAL"));
					return;
				}
			}
			catch(Exception)
			{
				MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
				return;
			}
			du = new DataUnion();
			du.USHORT16_0 = temp;
			list.Add(du);

			
			// sende command set_usert
			commService.AddUserRequest(commRequest);
		}

		private void buttonFillModInfo_Click(object sender, System.EventArgs e)
		{
			FillModInfo();
		}

		/// <summary>
		/// Fills the manufacturing date and time from the local clock and advances the serial
		/// number by one. An empty or unparsable box is set to 1068; an empty box is then
		/// incremented, so it ends at 1069.
		/// </summary>
		private void FillModInfo()
		{
			DateTime dt = DateTime.Now;
			textBoxDeviceManuDate.Text = String.Format("{0}-{1}-{2}", dt.Year, dt.Month, dt.Day);
			textBoxDeviceManuTime.Text = String.Format("{0}:{1}", dt.Hour, dt.Minute);

			String sn = textBoxDeviceSerNo.Text.Trim();

			if (sn.Equals(""))
			{
				sn = "1068";
				textBoxDeviceSerNo.Text = "1068";
			}

			try
			{
				// The value is parsed as a ushort but incremented in int, so 65535 becomes 65536
				// in the box.
				int temp = UInt16.Parse(sn);
				temp = temp+1;
				textBoxDeviceSerNo.Text = temp.ToString();
			}
			catch(Exception)
			{
				sn = "1068";
				textBoxDeviceSerNo.Text = "1068";
			}
		}


		private void buttonSetModInfo_Click(object sender, System.EventArgs e)
		{
			SetModInfo();
		}

		/// <summary>
		/// Expects the date as three '-'-separated numbers and the time as two ':'-separated
		/// numbers, each fitting a ushort. It sends four words: year, month and day packed
		/// together, hour and minute packed together, and the serial number.
		/// </summary>
		private void SetModInfo()
		{
			if (! IsRunning())
			{
				MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}

			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_ALS20.SET_MODINFO;
			IList<DataUnion> list = commRequest.data;

			ushort year, mth, day, hour, min, sernu;
			try
			{
				String manuDate = textBoxDeviceManuDate.Text.Trim();
				String[] manuDateList = manuDate.Split(new char[]{'-'});
				year = UInt16.Parse(manuDateList[0]);
				mth = UInt16.Parse(manuDateList[1]);
				day = UInt16.Parse(manuDateList[2]);

				String manuTime = textBoxDeviceManuTime.Text.Trim();
				String[] manuTimeList = manuTime.Split(new char[]{':'});
				hour = UInt16.Parse(manuTimeList[0]);
				min = UInt16.Parse(manuTimeList[1]);

				sernu = UInt16.Parse(textBoxDeviceSerNo.Text.Trim());
			}
			catch(Exception)
			{
				MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
				return;
			}

			DataUnion du;
			du = new DataUnion();
			du.USHORT16_0 = year;
			list.Add(du);

			du = new DataUnion();
			// Puts the month in the high byte and the day in the low byte, mirroring the split
			// done in the GET_MODINFO branch.
			du.USHORT16_0 = (ushort)(mth*256 + day);
			list.Add(du);

			du = new DataUnion();
			// For example, 14:05 packs to 14 × 256 + 5 = 3589, which the read-back shows as
			// "14:5".
			du.USHORT16_0 = (ushort)(hour*256 + min);
			list.Add(du);

			du = new DataUnion();
			du.USHORT16_0 = sernu;
			list.Add(du);
			
			commService.AddUserRequest(commRequest);
		}


		private void buttonGetChnlParams_Click(object sender, System.EventArgs e)
		{
			if (! IsRunning())
			{
				MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}

			RefreshDeviceParams();
		}

		/// <summary>
		/// Asks the worker to stop, then resets the buttons and progress bar and drops both
		/// deviceCommParams and commService. After this, IsRunning returns false, and the next
		/// start builds a fresh service.
		/// </summary>
		public void Stop()
		{
			if(commService != null)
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
			if(this.commService != null)
			{
				return true;
			}
			return false;
		}

        /// <summary>
        /// get the handle of the window with focus
        /// </summary>
        /// <returns>handle of the focused window</returns>
        /// // Get the Focus() handle from user32.dll
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr GetFocus();

        /// <summary>
        /// Retrieves a Control that represents the control that has focus.
        /// </summary>
        /// <returns>reference to the Control from its Handle</returns>
        private Control GetFocusedControl()
        {
            // Initialize Control
            Control focusedControl = null;

            // Get Focused Handle
            IntPtr focusedHandle = UCALS20.GetFocus();

            // GetFocus returns zero when no window on this thread has focus. Control.FromHandle
            // returns null for handles that do not belong to a Windows Forms control.
            if (focusedHandle != IntPtr.Zero)
                // If Non-Null, Get Control from Handle and Cast
                focusedControl = Control.FromHandle(focusedHandle);

            // Return focused control
            return focusedControl;
        }

		#region Measuring Service Value
		private void buttonGetMSV_Click(object sender, System.EventArgs e)
		{
			if (! IsRunning())
			{
				MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}
			
			GetMSV();
		}

		/// <summary>
		/// The measurement read is queued with AddCommonRequest rather than AddUserRequest; its
		/// reply fills the lux box and the two status labels.
		/// </summary>
		private void GetMSV()
		{
			CommRequest commRequest = null;

			commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_ALS20.GET_MEASVALUE;
			commService.AddCommonRequest(commRequest);
		}
		
		/// <summary>
		/// Uses AddCommonRequest like GetMSV; the GET_FACTORYRAWAD branch combines the two reply
		/// words.
		/// </summary>
		private void GetFactoryRawAD()
		{
			CommRequest commRequest = null;

			commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_ALS20.GET_FACTORYRAWAD;
			commService.AddCommonRequest(commRequest);
		}

		
		#endregion
		

		private void buttonRefreshAllParams_Click(object sender, System.EventArgs e)
		{
			if (! IsRunning())
			{
				MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}
			RefreshDeviceParams();
		}

		private void buttonUnlock_Click(object sender, System.EventArgs e)
		{
			if (! IsRunning())
			{
				MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}
			SetDebugEnablePassword();
		}

		/// <summary>
		/// Sends the two ALS20DataModel password words in order as the payload; the reply triggers
		/// a full RefreshDeviceParams.
		/// </summary>
		private void SetDebugEnablePassword()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_ALS20.SET_DEBUGENABLE_PASSWORD;
			IList<DataUnion> list = commRequest.data;
			DataUnion du;
			du = new DataUnion();
			du.USHORT16_0 = ALS20DataModel.DEBUGENABLE_PASSWORD1;
			list.Add(du);
			du = new DataUnion();
			du.USHORT16_0 = ALS20DataModel.DEBUGENABLE_PASSWORD2;
			list.Add(du);
			commService.AddUserRequest(commRequest);
		}

		private void buttonGetSensorType_Click(object sender, System.EventArgs e)
		{
			if (! IsRunning())
			{
				MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}
			GetSensorType();
		}

		private void GetSensorType()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_ALS20.GET_SENSORTYPE;
			commService.AddUserRequest(commRequest);
			
		}

		private void buttonSetSensorType_Click(object sender, System.EventArgs e)
		{
			SetSensorType();
		}

		/// <summary>
		/// Requires a selected sensor type, because the selected Value is unboxed as int and sent
		/// as one word.
		/// </summary>
		private void SetSensorType()
		{
			if (! IsRunning())
			{
				MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}

			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_ALS20.SET_SENSORTYPE;
			IList<DataUnion> list = commRequest.data;
			DataUnion du;
			if (comboBoxSensorType.SelectedValue == null)
			{
				MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
				return;
			}
			du = new DataUnion();
			du.USHORT16_0 = (ushort)(int)comboBoxSensorType.SelectedValue;
			list.Add(du);
			
			commService.AddUserRequest(commRequest);
		}

		private void buttonGetOutputType_Click(object sender, System.EventArgs e)
		{
			if (! IsRunning())
			{
				MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}
			GetOutputType();
		}

		private void GetOutputType()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_ALS20.GET_OUTPUTTYPE;
			commService.AddUserRequest(commRequest);
		}

		private void buttonSetOutputType_Click(object sender, System.EventArgs e)
		{
			SetOutputType();
		}

		private void SetOutputType()
		{
			if (! IsRunning())
			{
				MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}

			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_ALS20.SET_OUTPUTTYPE;
			IList<DataUnion> list = commRequest.data;
			DataUnion du;
			if (comboBoxOutputType.SelectedValue == null)
			{
				MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
				return;
			}
			du = new DataUnion();
			du.USHORT16_0 = (ushort)(int)comboBoxOutputType.SelectedValue;
			list.Add(du);
			
			commService.AddUserRequest(commRequest);
		}

		private void buttonGetMSUpperRange_Click(object sender, System.EventArgs e)
		{
			if (! IsRunning())
			{
				MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}
			GetMSUpperRange();
		}

		private void GetMSUpperRange()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_ALS20.GET_MSUPPERRANGE;
			commService.AddUserRequest(commRequest);
			
		}

		private void buttonSetMSUpperRange_Click(object sender, System.EventArgs e)
		{
			SetMSUpperRange();
		}

		private void SetMSUpperRange()
		{
			if (! IsRunning())
			{
				MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}

			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_ALS20.SET_MSUPPERRANGE;
			IList<DataUnion> list = commRequest.data;
			DataUnion du;
			if (comboBoxMSUpperRange.SelectedValue == null)
			{
				MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
				return;
			}
			du = new DataUnion();
			du.USHORT16_0 = (ushort)(int)comboBoxMSUpperRange.SelectedValue;
			list.Add(du);
			
			commService.AddUserRequest(commRequest);
		}

		/// <summary>
		/// Queues three independent writes. Each one checks IsRunning on its own, and each reply
		/// shows its own message box and re-reads its setting.
		/// </summary>
		private void buttonSetAll1_Click(object sender, System.EventArgs e)
		{
			SetSensorType();
			SetOutputType();
			SetMSUpperRange();
		}

		private void UCALS20_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			
		}

		
		/// <summary>
		/// Fires on every change, so each spinner step writes one register immediately; values set
		/// by the GET_DACCALIB branch send nothing. The decimal value is truncated to ushort, and
		/// the designer caps it at 4095.
		/// </summary>
		private void nudVLOT_ValueChanged(object sender, System.EventArgs e)
		{
			ushort value = (ushort)nudVLOT.Value;
			SetDacCalib(ALS20DataModel.MBR_DACCALIBIDX_VLOT, value);
		}

		private void nudVHIT_ValueChanged(object sender, System.EventArgs e)
		{
			ushort value = (ushort)nudVHIT.Value;
			SetDacCalib(ALS20DataModel.MBR_DACCALIBIDX_VHIT, value);
		}

		private void nudILOT_ValueChanged(object sender, System.EventArgs e)
		{
			ushort value = (ushort)nudILOT.Value;
			SetDacCalib(ALS20DataModel.MBR_DACCALIBIDX_ILOT, value);
		}

		private void nudIHIT_ValueChanged(object sender, System.EventArgs e)
		{
			ushort value = (ushort)nudIHIT.Value;
			SetDacCalib(ALS20DataModel.MBR_DACCALIBIDX_IHIT, value);
		}

		/// <summary>
		/// startReference picks which calibration register receives the single data word, using the
		/// ALS20DataModel index constants.
		/// </summary>
		private void SetDacCalib(ushort dacCalibRegister, ushort value)
		{
			if (updatingDacCalib)
			{
				return;
			}
			if (!IsRunning())
			{
				MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_ALS20.SET_DACCALIB;
			commRequest.startReference = dacCalibRegister;
			IList<DataUnion> list = commRequest.data;
			DataUnion du;
			du = new DataUnion();
			du.USHORT16_0 = value;
			list.Add(du);
			
			commService.AddUserRequest(commRequest);
		}


		private void buttonGetDacCalib(object sender, System.EventArgs e)
		{
			if (! IsRunning())
			{
				MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}
			GetDacCalib();
		}

		private void GetDacCalib()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_ALS20.GET_DACCALIB;
			commService.AddUserRequest(commRequest);
			
		}



		private void buttonDacModeMax_Click(object sender, System.EventArgs e)
		{
			if (! IsRunning())
			{
				MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}
			SetDacMode(ALS20DataModel.CONST_DACMODE_MAX);
		}

		private void buttonDacModeMin_Click(object sender, System.EventArgs e)
		{
			if (! IsRunning())
			{
				MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}
			SetDacMode(ALS20DataModel.CONST_DACMODE_MIN);
		}

		private void buttonDacModeNormal_Click(object sender, System.EventArgs e)
		{
			if (! IsRunning())
			{
				MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}
			SetDacMode(ALS20DataModel.CONST_DACMODE_NORMAL);
		}

		/// <summary>
		/// Writes one mode word. The reply re-reads the mode so the three buttons are recoloured
		/// from the device's answer.
		/// </summary>
		private void SetDacMode(ushort dacMode)
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_ALS20.SET_DACMODE;
			IList<DataUnion> list = commRequest.data;
			DataUnion du;
			du = new DataUnion();
			du.USHORT16_0 = dacMode;
			list.Add(du);
			
			commService.AddUserRequest(commRequest);
		}

		private void GetDacMode()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_ALS20.GET_DACMODE;
			commService.AddUserRequest(commRequest);
		}

		private void buttonGetCalib_Click(object sender, System.EventArgs e)
		{
			GetEngCalib();
		}

		private void GetEngCalib()
		{
			if (! IsRunning())
			{
				MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}
			
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_ALS20.GET_ENGCALIB;
			IList<DataUnion> list = commRequest.data;
			// sende command get_engcalib
			commService.AddUserRequest(commRequest);
		}

		private void buttonSetCalib_Click(object sender, System.EventArgs e)
		{
			SetEngCalib();
		}

		/// <summary>
		/// All four boxes must parse as 0..65535. Any failure aborts before queuing, so a partial
		/// calibration is never sent. The words go out in the order OrigLo, OrigHi, Lo, Hi.
		/// </summary>
		private void SetEngCalib()
		{
			if (! IsRunning())
			{
				MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}
			
			CommRequest commRequest = new CommRequest();
			commRequest.command = (int)ENUM_COMMAND_ALS20.SET_ENGCALIB;
			IList<DataUnion> list = commRequest.data;
			try
			{
				DataUnion du;
				du = new DataUnion();
				du.USHORT16_0 = UInt16.Parse(textBoxCalibOrigLo.Text);
				list.Add(du);

				du = new DataUnion();
				du.USHORT16_0 = UInt16.Parse(textBoxCalibOrigHi.Text);
				list.Add(du);

				du = new DataUnion();
				du.USHORT16_0 = UInt16.Parse(textBoxCalibLo.Text);
				list.Add(du);

				du = new DataUnion();
				du.USHORT16_0 = UInt16.Parse(textBoxCalibHi.Text);
				list.Add(du);
			}
			catch(Exception)
			{
				MessageBox.Show("校准值输入错误");
				return;
			}
			// sende command set_engcalib
			commService.AddUserRequest(commRequest);
		}

		#region Dispose
		/// <summary>
		/// Disposes the designer container only when called from Dispose() and not from a
		/// finalizer, then lets the base class release the control.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		
		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCALS20));
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.labelOverRange = new System.Windows.Forms.Label();
			this.labelSensorError = new System.Windows.Forms.Label();
			this.labelLuxAmp = new System.Windows.Forms.Label();
			this.textBoxMSVLux = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.groupBoxFactoryConfig = new System.Windows.Forms.GroupBox();
			this.label20 = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.textBoxCalibOrigHi = new System.Windows.Forms.TextBox();
			this.textBoxCalibHi = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.buttonSetCalib = new System.Windows.Forms.Button();
			this.buttonGetCalib = new System.Windows.Forms.Button();
			this.textBoxCalibOrigLo = new System.Windows.Forms.TextBox();
			this.textBoxCalibLo = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label23 = new System.Windows.Forms.Label();
			this.buttonDacModeNormal = new System.Windows.Forms.Button();
			this.buttonSetAll1 = new System.Windows.Forms.Button();
			this.buttonDacModeMin = new System.Windows.Forms.Button();
			this.comboBoxMSUpperRange = new System.Windows.Forms.ComboBox();
			this.buttonDacModeMax = new System.Windows.Forms.Button();
			this.textBoxFactoryRawAD = new System.Windows.Forms.TextBox();
			this.buttonSetMSUpperRange = new System.Windows.Forms.Button();
			this.label21 = new System.Windows.Forms.Label();
			this.buttonGetMSUpperRange = new System.Windows.Forms.Button();
			this.buttonUnlock = new System.Windows.Forms.Button();
			this.comboBoxOutputType = new System.Windows.Forms.ComboBox();
			this.label19 = new System.Windows.Forms.Label();
			this.buttonSetOutputType = new System.Windows.Forms.Button();
			this.label18 = new System.Windows.Forms.Label();
			this.buttonGetOutputType = new System.Windows.Forms.Button();
			this.nudIHIT = new System.Windows.Forms.NumericUpDown();
			this.comboBoxSensorType = new System.Windows.Forms.ComboBox();
			this.nudILOT = new System.Windows.Forms.NumericUpDown();
			this.label17 = new System.Windows.Forms.Label();
			this.buttonSetSensorType = new System.Windows.Forms.Button();
			this.label16 = new System.Windows.Forms.Label();
			this.buttonGetSensorType = new System.Windows.Forms.Button();
			this.nudVHIT = new System.Windows.Forms.NumericUpDown();
			this.button1 = new System.Windows.Forms.Button();
			this.nudVLOT = new System.Windows.Forms.NumericUpDown();
			this.label24 = new System.Windows.Forms.Label();
			this.buttonRefreshAllParams = new System.Windows.Forms.Button();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.label14 = new System.Windows.Forms.Label();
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
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.buttonGetDeviceInfo = new System.Windows.Forms.Button();
			this.textBoxDeviceInfo = new System.Windows.Forms.TextBox();
			this.buttonGetModInfo = new System.Windows.Forms.Button();
			this.textBoxDeviceManuDate = new System.Windows.Forms.TextBox();
			this.textBoxDeviceManuTime = new System.Windows.Forms.TextBox();
			this.textBoxDeviceSerNo = new System.Windows.Forms.TextBox();
			this.buttonSetModInfo = new System.Windows.Forms.Button();
			this.buttonFillModInfo = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxCurrentStatus = new System.Windows.Forms.TextBox();
			this.textBoxCommParams = new System.Windows.Forms.TextBox();
			this.buttonStopComm = new System.Windows.Forms.Button();
			this.buttonStartComm = new System.Windows.Forms.Button();
			this.groupBox3.SuspendLayout();
			this.groupBoxFactoryConfig.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudIHIT)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudILOT)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudVHIT)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudVLOT)).BeginInit();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox3
			// 

			this.groupBox3.Controls.Add(this.labelOverRange);
			this.groupBox3.Controls.Add(this.labelSensorError);
			this.groupBox3.Controls.Add(this.labelLuxAmp);
			this.groupBox3.Controls.Add(this.textBoxMSVLux);
			this.groupBox3.Controls.Add(this.label9);
			resources.ApplyResources(this.groupBox3, "groupBox3");
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.TabStop = false;
			// 
			// labelOverRange
			// 
			resources.ApplyResources(this.labelOverRange, "labelOverRange");
			this.labelOverRange.Name = "labelOverRange";
			// 
			// labelSensorError
			// 
			resources.ApplyResources(this.labelSensorError, "labelSensorError");
			this.labelSensorError.Name = "labelSensorError";
			// 
			// labelLuxAmp
			// 
			resources.ApplyResources(this.labelLuxAmp, "labelLuxAmp");
			this.labelLuxAmp.Name = "labelLuxAmp";
			// 
			// textBoxMSVLux
			// 
			resources.ApplyResources(this.textBoxMSVLux, "textBoxMSVLux");
			this.textBoxMSVLux.Name = "textBoxMSVLux";
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// groupBoxFactoryConfig
			// 
			this.groupBoxFactoryConfig.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(224)), ((System.Byte)(192)));
			this.groupBoxFactoryConfig.Controls.Add(this.label20);
			this.groupBoxFactoryConfig.Controls.Add(this.label22);
			this.groupBoxFactoryConfig.Controls.Add(this.textBoxCalibOrigHi);
			this.groupBoxFactoryConfig.Controls.Add(this.textBoxCalibHi);
			this.groupBoxFactoryConfig.Controls.Add(this.label15);
			this.groupBoxFactoryConfig.Controls.Add(this.label13);
			this.groupBoxFactoryConfig.Controls.Add(this.buttonSetCalib);
			this.groupBoxFactoryConfig.Controls.Add(this.buttonGetCalib);
			this.groupBoxFactoryConfig.Controls.Add(this.textBoxCalibOrigLo);
			this.groupBoxFactoryConfig.Controls.Add(this.textBoxCalibLo);
			this.groupBoxFactoryConfig.Controls.Add(this.label11);
			this.groupBoxFactoryConfig.Controls.Add(this.label12);
			this.groupBoxFactoryConfig.Controls.Add(this.label23);
			this.groupBoxFactoryConfig.Controls.Add(this.buttonDacModeNormal);
			this.groupBoxFactoryConfig.Controls.Add(this.buttonSetAll1);
			this.groupBoxFactoryConfig.Controls.Add(this.buttonDacModeMin);
			this.groupBoxFactoryConfig.Controls.Add(this.comboBoxMSUpperRange);
			this.groupBoxFactoryConfig.Controls.Add(this.buttonDacModeMax);
			this.groupBoxFactoryConfig.Controls.Add(this.textBoxFactoryRawAD);
			this.groupBoxFactoryConfig.Controls.Add(this.buttonSetMSUpperRange);
			this.groupBoxFactoryConfig.Controls.Add(this.label21);
			this.groupBoxFactoryConfig.Controls.Add(this.buttonGetMSUpperRange);
			this.groupBoxFactoryConfig.Controls.Add(this.buttonUnlock);
			this.groupBoxFactoryConfig.Controls.Add(this.comboBoxOutputType);
			this.groupBoxFactoryConfig.Controls.Add(this.label19);
			this.groupBoxFactoryConfig.Controls.Add(this.buttonSetOutputType);
			this.groupBoxFactoryConfig.Controls.Add(this.label18);
			this.groupBoxFactoryConfig.Controls.Add(this.buttonGetOutputType);
			this.groupBoxFactoryConfig.Controls.Add(this.nudIHIT);
			this.groupBoxFactoryConfig.Controls.Add(this.comboBoxSensorType);
			this.groupBoxFactoryConfig.Controls.Add(this.nudILOT);
			this.groupBoxFactoryConfig.Controls.Add(this.label17);
			this.groupBoxFactoryConfig.Controls.Add(this.buttonSetSensorType);
			this.groupBoxFactoryConfig.Controls.Add(this.label16);
			this.groupBoxFactoryConfig.Controls.Add(this.buttonGetSensorType);
			this.groupBoxFactoryConfig.Controls.Add(this.nudVHIT);
			this.groupBoxFactoryConfig.Controls.Add(this.button1);
			this.groupBoxFactoryConfig.Controls.Add(this.nudVLOT);
			resources.ApplyResources(this.groupBoxFactoryConfig, "groupBoxFactoryConfig");
			this.groupBoxFactoryConfig.Name = "groupBoxFactoryConfig";
			this.groupBoxFactoryConfig.TabStop = false;
			// 
			// label20
			// 
			resources.ApplyResources(this.label20, "label20");
			this.label20.Name = "label20";
			// 
			// label22
			// 
			resources.ApplyResources(this.label22, "label22");
			this.label22.Name = "label22";
			// 
			// textBoxCalibOrigHi
			// 
			resources.ApplyResources(this.textBoxCalibOrigHi, "textBoxCalibOrigHi");
			this.textBoxCalibOrigHi.Name = "textBoxCalibOrigHi";
			// 
			// textBoxCalibHi
			// 
			resources.ApplyResources(this.textBoxCalibHi, "textBoxCalibHi");
			this.textBoxCalibHi.Name = "textBoxCalibHi";
			// 
			// label15
			// 
			resources.ApplyResources(this.label15, "label15");
			this.label15.Name = "label15";
			// 
			// label13
			// 
			resources.ApplyResources(this.label13, "label13");
			this.label13.Name = "label13";
			// 
			// buttonSetCalib
			// 
			resources.ApplyResources(this.buttonSetCalib, "buttonSetCalib");
			this.buttonSetCalib.Name = "buttonSetCalib";
			this.buttonSetCalib.UseVisualStyleBackColor = true;
			this.buttonSetCalib.Click += new System.EventHandler(this.buttonSetCalib_Click);
			// 
			// buttonGetCalib
			// 
			resources.ApplyResources(this.buttonGetCalib, "buttonGetCalib");
			this.buttonGetCalib.Name = "buttonGetCalib";
			this.buttonGetCalib.UseVisualStyleBackColor = true;
			this.buttonGetCalib.Click += new System.EventHandler(this.buttonGetCalib_Click);
			// 
			// textBoxCalibOrigLo
			// 
			resources.ApplyResources(this.textBoxCalibOrigLo, "textBoxCalibOrigLo");
			this.textBoxCalibOrigLo.Name = "textBoxCalibOrigLo";
			// 
			// textBoxCalibLo
			// 
			resources.ApplyResources(this.textBoxCalibLo, "textBoxCalibLo");
			this.textBoxCalibLo.Name = "textBoxCalibLo";
			// 
			// label11
			// 
			resources.ApplyResources(this.label11, "label11");
			this.label11.Name = "label11";
			// 
			// label12
			// 
			resources.ApplyResources(this.label12, "label12");
			this.label12.Name = "label12";
			// 
			// label23
			// 
			resources.ApplyResources(this.label23, "label23");
			this.label23.Name = "label23";
			// 
			// buttonDacModeNormal
			// 
			resources.ApplyResources(this.buttonDacModeNormal, "buttonDacModeNormal");
			this.buttonDacModeNormal.Name = "buttonDacModeNormal";
			this.buttonDacModeNormal.UseVisualStyleBackColor = true;
			this.buttonDacModeNormal.Click += new System.EventHandler(this.buttonDacModeNormal_Click);
			// 
			// buttonSetAll1
			// 
			resources.ApplyResources(this.buttonSetAll1, "buttonSetAll1");
			this.buttonSetAll1.Name = "buttonSetAll1";
			this.buttonSetAll1.UseVisualStyleBackColor = true;
			this.buttonSetAll1.Click += new System.EventHandler(this.buttonSetAll1_Click);
			// 
			// buttonDacModeMin
			// 
			resources.ApplyResources(this.buttonDacModeMin, "buttonDacModeMin");
			this.buttonDacModeMin.Name = "buttonDacModeMin";
			this.buttonDacModeMin.UseVisualStyleBackColor = true;
			this.buttonDacModeMin.Click += new System.EventHandler(this.buttonDacModeMin_Click);
			// 
			// comboBoxMSUpperRange
			// 
			this.comboBoxMSUpperRange.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxMSUpperRange, "comboBoxMSUpperRange");
			this.comboBoxMSUpperRange.Name = "comboBoxMSUpperRange";
			// 
			// buttonDacModeMax
			// 
			resources.ApplyResources(this.buttonDacModeMax, "buttonDacModeMax");
			this.buttonDacModeMax.Name = "buttonDacModeMax";
			this.buttonDacModeMax.UseVisualStyleBackColor = true;
			this.buttonDacModeMax.Click += new System.EventHandler(this.buttonDacModeMax_Click);
			// 
			// textBoxFactoryRawAD
			// 
			resources.ApplyResources(this.textBoxFactoryRawAD, "textBoxFactoryRawAD");
			this.textBoxFactoryRawAD.Name = "textBoxFactoryRawAD";
			// 
			// buttonSetMSUpperRange
			// 
			resources.ApplyResources(this.buttonSetMSUpperRange, "buttonSetMSUpperRange");
			this.buttonSetMSUpperRange.Name = "buttonSetMSUpperRange";
			this.buttonSetMSUpperRange.UseVisualStyleBackColor = true;
			this.buttonSetMSUpperRange.Click += new System.EventHandler(this.buttonSetMSUpperRange_Click);
			// 
			// label21
			// 
			resources.ApplyResources(this.label21, "label21");
			this.label21.Name = "label21";
			// 
			// buttonGetMSUpperRange
			// 
			resources.ApplyResources(this.buttonGetMSUpperRange, "buttonGetMSUpperRange");
			this.buttonGetMSUpperRange.Name = "buttonGetMSUpperRange";
			this.buttonGetMSUpperRange.UseVisualStyleBackColor = true;
			this.buttonGetMSUpperRange.Click += new System.EventHandler(this.buttonGetMSUpperRange_Click);
			// 
			// buttonUnlock
			// 
			resources.ApplyResources(this.buttonUnlock, "buttonUnlock");
			this.buttonUnlock.Name = "buttonUnlock";
			this.buttonUnlock.UseVisualStyleBackColor = true;
			this.buttonUnlock.Click += new System.EventHandler(this.buttonUnlock_Click);
			// 
			// comboBoxOutputType
			// 
			this.comboBoxOutputType.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxOutputType, "comboBoxOutputType");
			this.comboBoxOutputType.Name = "comboBoxOutputType";
			// 
			// label19
			// 
			resources.ApplyResources(this.label19, "label19");
			this.label19.Name = "label19";
			// 
			// buttonSetOutputType
			// 
			resources.ApplyResources(this.buttonSetOutputType, "buttonSetOutputType");
			this.buttonSetOutputType.Name = "buttonSetOutputType";
			this.buttonSetOutputType.UseVisualStyleBackColor = true;
			this.buttonSetOutputType.Click += new System.EventHandler(this.buttonSetOutputType_Click);
			// 
			// label18
			// 
			resources.ApplyResources(this.label18, "label18");
			this.label18.Name = "label18";
			// 
			// buttonGetOutputType
			// 
			resources.ApplyResources(this.buttonGetOutputType, "buttonGetOutputType");
			this.buttonGetOutputType.Name = "buttonGetOutputType";
			this.buttonGetOutputType.UseVisualStyleBackColor = true;
			this.buttonGetOutputType.Click += new System.EventHandler(this.buttonGetOutputType_Click);
			// 
			// nudIHIT
			// 
			resources.ApplyResources(this.nudIHIT, "nudIHIT");
			this.nudIHIT.Maximum = new decimal(new int[] {
            4095,
            0,
            0,
            0});
			this.nudIHIT.Name = "nudIHIT";
			this.nudIHIT.ValueChanged += new System.EventHandler(this.nudIHIT_ValueChanged);
			// 
			// comboBoxSensorType
			// 
			this.comboBoxSensorType.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxSensorType, "comboBoxSensorType");
			this.comboBoxSensorType.Name = "comboBoxSensorType";
			// 
			// nudILOT
			// 
			resources.ApplyResources(this.nudILOT, "nudILOT");
			this.nudILOT.Maximum = new decimal(new int[] {
            4095,
            0,
            0,
            0});
			this.nudILOT.Name = "nudILOT";
			this.nudILOT.ValueChanged += new System.EventHandler(this.nudILOT_ValueChanged);
			// 
			// label17
			// 
			resources.ApplyResources(this.label17, "label17");
			this.label17.Name = "label17";
			// 
			// buttonSetSensorType
			// 
			resources.ApplyResources(this.buttonSetSensorType, "buttonSetSensorType");
			this.buttonSetSensorType.Name = "buttonSetSensorType";
			this.buttonSetSensorType.UseVisualStyleBackColor = true;
			this.buttonSetSensorType.Click += new System.EventHandler(this.buttonSetSensorType_Click);
			// 
			// label16
			// 
			resources.ApplyResources(this.label16, "label16");
			this.label16.Name = "label16";
			// 
			// buttonGetSensorType
			// 
			resources.ApplyResources(this.buttonGetSensorType, "buttonGetSensorType");
			this.buttonGetSensorType.Name = "buttonGetSensorType";
			this.buttonGetSensorType.UseVisualStyleBackColor = true;
			this.buttonGetSensorType.Click += new System.EventHandler(this.buttonGetSensorType_Click);
			// 
			// nudVHIT
			// 
			resources.ApplyResources(this.nudVHIT, "nudVHIT");
			this.nudVHIT.Maximum = new decimal(new int[] {
            4095,
            0,
            0,
            0});
			this.nudVHIT.Name = "nudVHIT";
			this.nudVHIT.ValueChanged += new System.EventHandler(this.nudVHIT_ValueChanged);
			// 
			// button1
			// 
			resources.ApplyResources(this.button1, "button1");
			this.button1.Name = "button1";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.buttonGetDacCalib);
			// 
			// nudVLOT
			// 
			resources.ApplyResources(this.nudVLOT, "nudVLOT");
			this.nudVLOT.Maximum = new decimal(new int[] {
            4095,
            0,
            0,
            0});
			this.nudVLOT.Name = "nudVLOT";
			this.nudVLOT.ValueChanged += new System.EventHandler(this.nudVLOT_ValueChanged);
			// 
			// label24
			// 
			resources.ApplyResources(this.label24, "label24");
			this.label24.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(192)), ((System.Byte)(0)));
			this.label24.Name = "label24";
			// 
			// buttonRefreshAllParams
			// 
			resources.ApplyResources(this.buttonRefreshAllParams, "buttonRefreshAllParams");
			this.buttonRefreshAllParams.Name = "buttonRefreshAllParams";
			this.buttonRefreshAllParams.UseVisualStyleBackColor = true;
			this.buttonRefreshAllParams.Click += new System.EventHandler(this.buttonRefreshAllParams_Click);
			// 
			// progressBar
			// 
			resources.ApplyResources(this.progressBar, "progressBar");
			this.progressBar.Name = "progressBar";
			this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
			// 
			// label14
			// 
			resources.ApplyResources(this.label14, "label14");
			this.label14.Name = "label14";
			// 
			// groupBox2
			// 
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
			// 
			// label71
			// 
			resources.ApplyResources(this.label71, "label71");
			this.label71.Name = "label71";
			// 
			// label70
			// 
			resources.ApplyResources(this.label70, "label70");
			this.label70.Name = "label70";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// textBoxUsartAddress
			// 
			resources.ApplyResources(this.textBoxUsartAddress, "textBoxUsartAddress");
			this.textBoxUsartAddress.Name = "textBoxUsartAddress";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// comboBoxUsartProtocol
			// 
			this.comboBoxUsartProtocol.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxUsartProtocol, "comboBoxUsartProtocol");
			this.comboBoxUsartProtocol.Name = "comboBoxUsartProtocol";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// comboBoxUsartBaudrate
			// 
			this.comboBoxUsartBaudrate.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxUsartBaudrate, "comboBoxUsartBaudrate");
			this.comboBoxUsartBaudrate.Name = "comboBoxUsartBaudrate";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// comboBoxUsartDataBits
			// 
			this.comboBoxUsartDataBits.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxUsartDataBits, "comboBoxUsartDataBits");
			this.comboBoxUsartDataBits.Name = "comboBoxUsartDataBits";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// comboBoxUsartParity
			// 
			this.comboBoxUsartParity.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxUsartParity, "comboBoxUsartParity");
			this.comboBoxUsartParity.Name = "comboBoxUsartParity";
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// comboBoxUsartStopBits
			// 
			this.comboBoxUsartStopBits.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxUsartStopBits, "comboBoxUsartStopBits");
			this.comboBoxUsartStopBits.Name = "comboBoxUsartStopBits";
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// textBoxUsartResponseDelay
			// 
			resources.ApplyResources(this.textBoxUsartResponseDelay, "textBoxUsartResponseDelay");
			this.textBoxUsartResponseDelay.Name = "textBoxUsartResponseDelay";
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			// 
			// textBoxUsartActiveOutputInterval
			// 
			resources.ApplyResources(this.textBoxUsartActiveOutputInterval, "textBoxUsartActiveOutputInterval");
			this.textBoxUsartActiveOutputInterval.Name = "textBoxUsartActiveOutputInterval";
			// 
			// buttonSetUsart
			// 
			resources.ApplyResources(this.buttonSetUsart, "buttonSetUsart");
			this.buttonSetUsart.Name = "buttonSetUsart";
			this.buttonSetUsart.UseVisualStyleBackColor = true;
			this.buttonSetUsart.Click += new System.EventHandler(this.buttonSetUsart_Click);
			// 
			// buttonGetUsart
			// 
			resources.ApplyResources(this.buttonGetUsart, "buttonGetUsart");
			this.buttonGetUsart.Name = "buttonGetUsart";
			this.buttonGetUsart.UseVisualStyleBackColor = true;
			this.buttonGetUsart.Click += new System.EventHandler(this.buttonGetUsart_Click);
			// 
			// groupBox1
			// 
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
			// 
			// buttonGetDeviceInfo
			// 
			resources.ApplyResources(this.buttonGetDeviceInfo, "buttonGetDeviceInfo");
			this.buttonGetDeviceInfo.Name = "buttonGetDeviceInfo";
			this.buttonGetDeviceInfo.UseVisualStyleBackColor = true;
			this.buttonGetDeviceInfo.Click += new System.EventHandler(this.buttonGetDeviceInfo_Click);
			// 
			// textBoxDeviceInfo
			// 
			resources.ApplyResources(this.textBoxDeviceInfo, "textBoxDeviceInfo");
			this.textBoxDeviceInfo.Name = "textBoxDeviceInfo";
			this.textBoxDeviceInfo.ReadOnly = true;
			// 
			// buttonGetModInfo
			// 
			resources.ApplyResources(this.buttonGetModInfo, "buttonGetModInfo");
			this.buttonGetModInfo.Name = "buttonGetModInfo";
			this.buttonGetModInfo.UseVisualStyleBackColor = true;
			this.buttonGetModInfo.Click += new System.EventHandler(this.buttonGetModInfo_Click);
			// 
			// textBoxDeviceManuDate
			// 
			resources.ApplyResources(this.textBoxDeviceManuDate, "textBoxDeviceManuDate");
			this.textBoxDeviceManuDate.Name = "textBoxDeviceManuDate";
			// 
			// textBoxDeviceManuTime
			// 
			resources.ApplyResources(this.textBoxDeviceManuTime, "textBoxDeviceManuTime");
			this.textBoxDeviceManuTime.Name = "textBoxDeviceManuTime";
			// 
			// textBoxDeviceSerNo
			// 
			resources.ApplyResources(this.textBoxDeviceSerNo, "textBoxDeviceSerNo");
			this.textBoxDeviceSerNo.Name = "textBoxDeviceSerNo";
			// 
			// buttonSetModInfo
			// 
			resources.ApplyResources(this.buttonSetModInfo, "buttonSetModInfo");
			this.buttonSetModInfo.Name = "buttonSetModInfo";
			this.buttonSetModInfo.UseVisualStyleBackColor = true;
			this.buttonSetModInfo.Click += new System.EventHandler(this.buttonSetModInfo_Click);
			// 
			// buttonFillModInfo
			// 
			resources.ApplyResources(this.buttonFillModInfo, "buttonFillModInfo");
			this.buttonFillModInfo.Name = "buttonFillModInfo";
			this.buttonFillModInfo.UseVisualStyleBackColor = true;
			this.buttonFillModInfo.Click += new System.EventHandler(this.buttonFillModInfo_Click);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// textBoxCurrentStatus
			// 
			resources.ApplyResources(this.textBoxCurrentStatus, "textBoxCurrentStatus");
			this.textBoxCurrentStatus.Name = "textBoxCurrentStatus";
			this.textBoxCurrentStatus.ReadOnly = true;
			// 
			// textBoxCommParams
			// 
			resources.ApplyResources(this.textBoxCommParams, "textBoxCommParams");
			this.textBoxCommParams.Name = "textBoxCommParams";
			this.textBoxCommParams.ReadOnly = true;
			// 
			// buttonStopComm
			// 
			resources.ApplyResources(this.buttonStopComm, "buttonStopComm");
			this.buttonStopComm.Name = "buttonStopComm";
			this.buttonStopComm.UseVisualStyleBackColor = true;
			this.buttonStopComm.Click += new System.EventHandler(this.buttonStopComm_Click);
			// 
			// buttonStartComm
			// 
			resources.ApplyResources(this.buttonStartComm, "buttonStartComm");
			this.buttonStartComm.Name = "buttonStartComm";
			this.buttonStartComm.UseVisualStyleBackColor = true;
			this.buttonStartComm.Click += new System.EventHandler(this.buttonStartComm_Click);
			// 
			// UCALS20
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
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
			this.Controls.Add(this.label24);
			this.Controls.Add(this.groupBoxFactoryConfig);
			this.Controls.Add(this.groupBox3);
			this.Name = "UCALS20";
			this.Load += new System.EventHandler(this.UCALS20_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UCALS20_KeyDown);
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBoxFactoryConfig.ResumeLayout(false);
			this.groupBoxFactoryConfig.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudIHIT)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudILOT)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudVHIT)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudVLOT)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
