/*
 * Implements a panel that talks to a temperature and humidity sensor through a background
 * communication service. Button handlers check their input, pack values into 16-bit registers of a
 * CommRequest and queue it on the service. The service raises MessageSend from its worker thread
 * with a CommResponse, which is marshalled to the UI thread and dispatched by command in Message.
 * Message decodes registers, scaled by 100 or packed as high and low bytes, into the text boxes
 * and the status line, and re-reads each block after a write. commService is the shared state:
 * non-null means a session runs, and every request helper needs it set.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;
using System.Globalization;
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties;

namespace Com.DrasaRen.SensorOneSet.GUI.Flex1000TH
{
	public class UCFlex1000TH : UserControl, ICommController
	{
		/// <summary>
		/// Controls created and laid out by InitializeComponent; the numbered labels and the unit
		/// labels only carry localized captions and are never read or written by the logic below.
		/// </summary>
		private System.Windows.Forms.Label label24;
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
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBoxUsartResponseDelay;
		private System.Windows.Forms.Label label13;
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
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.TextBox textBoxCurrentStatus;
		private System.Windows.Forms.TextBox textBoxCommParams;
		private System.Windows.Forms.Button buttonStopComm;
		private System.Windows.Forms.Button buttonStartComm;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Label label58;
		private System.Windows.Forms.Label label57;
		private System.Windows.Forms.Label label56;
		private System.Windows.Forms.Label label55;
		private System.Windows.Forms.Label label54;
		private System.Windows.Forms.Label label53;
		private System.Windows.Forms.Label label52;
		private System.Windows.Forms.Label label51;
		private System.Windows.Forms.TextBox textBoxCalib2PTempActual0;
		private System.Windows.Forms.TextBox textBoxCalib2PTempIdeal0;
		private System.Windows.Forms.Button buttonGetCalib2PTemp0;
		private System.Windows.Forms.Button buttonSetCalib2PTemp0;
		private System.Windows.Forms.Label label35;
		private System.Windows.Forms.TextBox textBoxCalib2PHumiActual1;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.Label label38;
		private System.Windows.Forms.TextBox textBoxCalib2PHumiIdeal1;
		private System.Windows.Forms.Label label39;
		private System.Windows.Forms.TextBox textBoxCalib2PTempIdeal1;
		private System.Windows.Forms.Label label48;
		private System.Windows.Forms.TextBox textBoxCalib2PTempActual1;
		private System.Windows.Forms.Button buttonSetCalib2PHumi0;
		private System.Windows.Forms.Label label43;
		private System.Windows.Forms.TextBox textBoxCalib2PHumiActual0;
		private System.Windows.Forms.Label label42;
		private System.Windows.Forms.Button buttonGetCalib2PHumi0;
		private System.Windows.Forms.Label label40;
		private System.Windows.Forms.TextBox textBoxCalib2PHumiIdeal0;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Label label36;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Button buttonSetCalib1P;
		private System.Windows.Forms.TextBox textBoxCalibHumi1P;
		private System.Windows.Forms.Button buttonGetCalib1P;
		private System.Windows.Forms.TextBox textBoxCalibTemp1P;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox textBoxMSVDew2P;
		private System.Windows.Forms.TextBox textBoxMSVHumi2P;
		private System.Windows.Forms.TextBox textBoxMSVTemp2P;
		private System.Windows.Forms.TextBox textBoxMSVDew1P;
		private System.Windows.Forms.TextBox textBoxMSVHumi1P;
		private System.Windows.Forms.TextBox textBoxMSVTemp1P;
		private System.Windows.Forms.Label labelTempUnitDew;
		private System.Windows.Forms.Label label41;
		private System.Windows.Forms.Label labelTempUnitTemp;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.TextBox textBoxMSVDew;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.TextBox textBoxMSVHumi;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.TextBox textBoxMSVTemp;
		private System.Windows.Forms.Label label9;

		/// <summary>
		/// Setting the property, unlike writing the public field, also rebuilds the read-only
		/// summary text through setCommParams, which dereferences the new value, so it must not be
		/// given null.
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
		/// Settings for the current session, filled on start from GlobalData or the dialog and
		/// reset to null by Stop, so the next start has to obtain them again.
		/// </summary>
		public DeviceCommParams deviceCommParams = null;

		/// <summary>
		/// Worker that owns the link and the request queues; null means no session. IsRunning tests
		/// only this reference, and the Get/Set helpers dereference it without checking, so callers
		/// gate on IsRunning first.
		/// </summary>
		private CommSrviceFlex1000TH commService = null;

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Signature used by _subthread_MessageSend to hop onto the UI thread so Message can touch
		/// controls.
		/// </summary>
		public delegate void MessageHandler(MessageEventArgs e);

		#region UCFlex1000TH

		public UCFlex1000TH()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Registers with the process-wide CommPortManager, the same manager whose
			// StopAllCommController runs at the start of every session.
			CommPortManager.GetInstance().AddCloseableWindow(this);
		}

		/// <summary>
		/// Start sequence: stop every other controller so only one session is active, take the
		/// settings once from GlobalData (clearing it so a later start cannot reuse them) or ask
		/// through the dialog, then create the service, start its worker thread and queue the
		/// initial reads. Cancelling the dialog returns before anything is created, so the buttons
		/// keep their idle state.
		/// </summary>
		private void buttonStartComm_Click(object sender, System.EventArgs e)
		{
			CommPortManager.GetInstance().StopAllCommController();
			
			deviceCommParams = GlobalData.SelectedDeviceCommParams;
			GlobalData.SelectedDeviceCommParams = null;

			if (deviceCommParams == null)
			{
				FormDeviceCommParams commParamsDialog = new FormDeviceCommParams();
				if (DialogResult.OK == commParamsDialog.ShowDialog())
				{
					deviceCommParams = commParamsDialog.deviceCommParams;
					setCommParams();
				}
				else
				{
					return;
				}
			}

			commService = new Com.DrasaRen.SensorOneSet.GUI.Flex1000TH.CommSrviceFlex1000TH(deviceCommParams);
			// The handler is attached before the thread starts, so no response raised by DoWork
			// can arrive unheard.
			commService.MessageSend += new CommSrviceFlex1000TH.MessageEventHandler(_subthread_MessageSend);

			Thread theThread = new Thread(new ThreadStart(commService.DoWork));

			//多语言设置
			int languageIdx = Com.DrasaRen.SensorOneSet.Properties.Settings.Default.LANGUAGE_IDX;
			// The worker's UI culture follows the saved language index: 0 selects zh-CN and any
			// other value en-US.
			if (languageIdx == 0)
			{
				theThread.CurrentUICulture = new CultureInfo("zh-CN");
			}
			else
			{
				theThread.CurrentUICulture = new CultureInfo("en-US");
			}
			
			theThread.Name = "CommServiceFlex1000TH";   
			theThread.Start();

			// Spins until the worker thread reports alive, so the requests queued by
			// RefreshDeviceParams below are only added after DoWork has begun.
			while(!theThread.IsAlive)
			{
			}

			RefreshDeviceParams();
			
			buttonStartComm.Enabled = false;
			buttonStopComm.Enabled = true;
			progressBar.Style = ProgressBarStyle.Marquee;
		}

		/// <summary>
		/// Only queues one read per panel area; nothing is decoded here, and the fields fill in
		/// later as each response is dispatched through Message.
		/// </summary>
		private void RefreshDeviceParams()
		{
			GetModInfo();
			GetDeviceInfo();
			GetUsart();
			
			GetMSV();

			GetCalib1P();
			GetCalib2PTemp0();
			GetCalib2PHumi0();
		}

		/// <summary>
		/// Dew point in °C from temperature in °C and relative humidity in percent, Magnus style:
		/// phpw is the base-10 log of the vapour pressure and the second line inverts the
		/// saturation curve. Example: temp 20, humi 100 gives phpw = 0.66077 + 0.58298 + 0 =
		/// 1.24375, then 0.58298 × 237.3 / 6.91702 ≈ 20.0, so saturated air has a dew point equal
		/// to its temperature. humi must be above zero, since Log10(0) is negative infinity.
		/// </summary>
		private float SHT2x_CalcDew(float temp, float humi)
		{
			double phpw = 0.66077 + 7.5*temp/(237.3+temp) + (Math.Log10(humi) - 2);
			double phpw2 = (phpw-0.66077)*237.3/(8.16077-phpw);

			return (float)phpw2;
		}

		private void buttonStopComm_Click(object sender, System.EventArgs e)
		{
			Stop();
		}

		/// <summary>
		/// Binds the serial-setting combo boxes to the data-model lists, showing Name and using
		/// Value as SelectedValue, the property GET_USART fills and SET_USART reads. Data bits and
		/// stop bits are fixed to the first entry and disabled, parity starts with no selection
		/// until a read arrives, and the production fields are disabled with their fill and write
		/// buttons hidden, so production info is read-only here.
		/// </summary>
		private void UCFlex1000TH_Load(object sender, System.EventArgs e)
		{
			comboBoxUsartProtocol.DataSource = Flex1000THDataModel.commProtocol;
			comboBoxUsartProtocol.DisplayMember = "Name";
			comboBoxUsartProtocol.ValueMember = "Value";

			comboBoxUsartBaudrate.DataSource = Flex1000THDataModel.commBaudrate;
			comboBoxUsartBaudrate.DisplayMember = "Name";
			comboBoxUsartBaudrate.ValueMember = "Value";

		    comboBoxUsartDataBits.DataSource = Flex1000THDataModel.commDatabits;
			comboBoxUsartDataBits.DisplayMember = "Name";
			comboBoxUsartDataBits.ValueMember = "Value";
			
			comboBoxUsartDataBits.SelectedIndex = 0;
			comboBoxUsartDataBits.Enabled = false;

			comboBoxUsartParity.DataSource = Flex1000THDataModel.commParity;
			comboBoxUsartParity.DisplayMember = "Name";
			comboBoxUsartParity.ValueMember = "Value";
			comboBoxUsartParity.SelectedIndex = -1;
			
			comboBoxUsartStopBits.DataSource = Flex1000THDataModel.commStopbits;
			comboBoxUsartStopBits.DisplayMember = "Name";
			comboBoxUsartStopBits.ValueMember = "Value";
			@comboBoxUsartStopBits.SelectedIndex = 0;
			@comboBoxUsartStopBits.Enabled = false;

			buttonStartComm.Enabled = true;
			buttonStopComm.Enabled = false;
			progressBar.Style = ProgressBarStyle.Blocks;

			textBoxDeviceManuDate.Enabled = false;
			textBoxDeviceManuTime.Enabled = false;
			textBoxDeviceSerNo.Enabled = false;

			buttonFillModInfo.Visible = false;
			buttonSetModInfo.Visible = false;
		}

		#endregion
			
		#region CommService

		/// <summary>
		/// Raised on the worker thread. Invoke runs Message synchronously on the UI thread, so the
		/// worker waits until the controls are updated. Any exception from Invoke or from Message
		/// is caught and dropped here and never reaches the worker.
		/// </summary>
		private void _subthread_MessageSend(object sender, MessageEventArgs e)
		{
			try
			{
				MessageHandler handler = new MessageHandler(Message);
				this.Invoke(handler, new object[] { e });
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Same timestamped status as SetCurrentStatus, followed by a modal box. Because Message
		/// runs inside Invoke, the box holds both the UI thread and the waiting worker until it is
		/// dismissed.
		/// </summary>
		private void SetCurrentStatusAndShowMessage(String message)
		{
			textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
			MessageBox.Show(textBoxCurrentStatus.Text);
		}

		private void SetCurrentStatus(String message)
		{
			textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
		}

		/// <summary>
		/// one handler for all message
		/// </summary>
		/// <param name="e"></param>
		public void Message( MessageEventArgs e)
		{
			// Runs on the UI thread. The status box turns red for any nonzero errorCode and light
			// green otherwise before the command branch runs, so commands not listed in the switch
			// only change that colour.
			CommResponse commResponse = e.commRespose;
			ENUM_COMMAND_Flex1000TH command = (ENUM_COMMAND_Flex1000TH)commResponse.command;
		
			if (commResponse.errorCode != 0)
			{
				textBoxCurrentStatus.BackColor = System.Drawing.Color.Red;
			}
			else
			{
				textBoxCurrentStatus.BackColor = System.Drawing.Color.LightGreen;
			}
            
			switch (command)
			{
				case ENUM_COMMAND_Flex1000TH.GET_MEASVALUE:
					if (commResponse.errorCode != 0)
					{
						String status = Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_FAIL");
						SetCurrentStatus(status + "\t" + commResponse.errorText);
					}
					else
					{
						// Each reading is a signed 16-bit register in hundredths: raw 2534 shows
						// as "25.34" and raw -512 as "-5.12". Registers come as three triples of
						// temperature, humidity and dew point: 0–2 for the main boxes, 3–5 for the
						// 1P boxes and 6–8 for the 2P boxes, so the response must carry at least
						// nine registers.
						short temp, humi, dew;
						
						temp = commResponse.data[0].SHORT16_0;
						humi = commResponse.data[1].SHORT16_0;
						dew  = commResponse.data[2].SHORT16_0;
						textBoxMSVTemp.Text = ((float)temp/100.0).ToString("0.00");
						textBoxMSVHumi.Text = ((float)humi/100.0).ToString("0.00");
						textBoxMSVDew.Text  = ((float)dew/100.0).ToString("0.00");
						
						temp = commResponse.data[3].SHORT16_0;
						humi = commResponse.data[4].SHORT16_0;
						dew  = commResponse.data[5].SHORT16_0;
						textBoxMSVTemp1P.Text = ((float)temp/100.0).ToString("0.00");
						textBoxMSVHumi1P.Text = ((float)humi/100.0).ToString("0.00");
						textBoxMSVDew1P.Text  = ((float)dew/100.0).ToString("0.00");
						
						temp = commResponse.data[6].SHORT16_0;
						humi = commResponse.data[7].SHORT16_0;
						dew  = commResponse.data[8].SHORT16_0;
						textBoxMSVTemp2P.Text = ((float)temp/100.0).ToString("0.00");
						textBoxMSVHumi2P.Text = ((float)humi/100.0).ToString("0.00");
						textBoxMSVDew2P.Text  = ((float)dew/100.0).ToString("0.00");
						
						SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_OK") + "\t" + commResponse.errorText);
					}
					break;
					
				case ENUM_COMMAND_Flex1000TH.GET_CALIB1P:
					if (commResponse.errorCode != 0)
					{
						SetCurrentStatus(ResourcesFLEX1000THP.ResourceManager.GetString("READ_1PT_CALIB_FAIL") + "\t" + commResponse.errorText);
					}
					else
					{
						SetCurrentStatus(ResourcesFLEX1000THP.ResourceManager.GetString("READ_1PT_CALIB_OK") + "\t" + commResponse.errorText);
						
						// Offsets arrive as signed hundredths, so raw -150 shows as -1.5. ToString
						// uses the current culture with no fixed decimals, the same culture
						// float.Parse uses in SetCalib1P, so the shown text can be edited and
						// written back as it stands.
						short val = commResponse.data[0].SHORT16_0;
						float calibVal = (float)((float)val/100.0);
						textBoxCalibTemp1P.Text = calibVal.ToString();
						
						val = commResponse.data[1].SHORT16_0;
						calibVal = (float)((float)val/100.0);
						textBoxCalibHumi1P.Text = calibVal.ToString();
					}
					break;
					
				case ENUM_COMMAND_Flex1000TH.SET_CALIB1P:
					if (commResponse.errorCode != 0)
					{
						SetCurrentStatus(ResourcesFLEX1000THP.ResourceManager.GetString("WRITE_1PT_CALIB_FAIL") + "\t" + commResponse.errorText);
					}
					else
					{
						SetCurrentStatusAndShowMessage(ResourcesFLEX1000THP.ResourceManager.GetString("WRITE_1PT_CALIB_OK") + "\t" + commResponse.errorText);
					}
					// Re-read after every write, on success or failure, so the boxes show what the
					// device holds rather than what was typed.
					GetCalib1P();
					break;
					
				case ENUM_COMMAND_Flex1000TH.GET_CALIB2P_TEMP1:
					if (commResponse.errorCode != 0)
					{
						SetCurrentStatus(ResourcesFLEX1000THP.ResourceManager.GetString("READ_2PT_CALIBT_FAIL") + "\t" + commResponse.errorText);
					}
					else
					{
						SetCurrentStatus(ResourcesFLEX1000THP.ResourceManager.GetString("READ_2PT_CALIBT_OK") + "\t" + commResponse.errorText);
						
						// Register order is ideal point 0, actual point 0, ideal point 1, actual
						// point 1, the order SetCalib2PTemp0 writes them in.
						short val = commResponse.data[0].SHORT16_0;
						float calibVal = (float)((float)val/100.0);
						textBoxCalib2PTempIdeal0.Text = calibVal.ToString();

						val = commResponse.data[1].SHORT16_0;
						calibVal = (float)((float)val/100.0);
						textBoxCalib2PTempActual0.Text = calibVal.ToString();
						
						val = commResponse.data[2].SHORT16_0;
						calibVal = (float)((float)val/100.0);
						textBoxCalib2PTempIdeal1.Text = calibVal.ToString();
						
						val = commResponse.data[3].SHORT16_0;
						calibVal = (float)((float)val/100.0);
						textBoxCalib2PTempActual1.Text = calibVal.ToString();
					}
					break;
					
				case ENUM_COMMAND_Flex1000TH.SET_CALIB2P_TEMP1:
					if (commResponse.errorCode != 0)
					{
						SetCurrentStatus(ResourcesFLEX1000THP.ResourceManager.GetString("WRITE_2PT_CALIBT_FAIL") + "\t" + commResponse.errorText);
					}
					else
					{
						SetCurrentStatusAndShowMessage(ResourcesFLEX1000THP.ResourceManager.GetString("WRITE_2PT_CALIBT_OK") + "\t" + commResponse.errorText);
					}
					GetCalib2PTemp0();
					break;
				
				case ENUM_COMMAND_Flex1000TH.GET_CALIB2P_HUMI1:
					if (commResponse.errorCode != 0)
					{
						SetCurrentStatus(ResourcesFLEX1000THP.ResourceManager.GetString("READ_2PT_CALIBH_FAIL") + "\t" + commResponse.errorText);
					}
					else
					{
						SetCurrentStatus(ResourcesFLEX1000THP.ResourceManager.GetString("READ_2PT_CALIBH_OK") + "\t" + commResponse.errorText);
						
						// Humidity uses the same four-register order as temperature, matching
						// SetCalib2PHumi0.
						short val = commResponse.data[0].SHORT16_0;
						float calibVal = (float)((float)val/100.0);
						textBoxCalib2PHumiIdeal0.Text = calibVal.ToString();

						val = commResponse.data[1].SHORT16_0;
						calibVal = (float)((float)val/100.0);
						textBoxCalib2PHumiActual0.Text = calibVal.ToString();
						
						val = commResponse.data[2].SHORT16_0;
						calibVal = (float)((float)val/100.0);
						textBoxCalib2PHumiIdeal1.Text = calibVal.ToString();
						
						val = commResponse.data[3].SHORT16_0;
						calibVal = (float)((float)val/100.0);
						textBoxCalib2PHumiActual1.Text = calibVal.ToString();
					}
					break;
					
				case ENUM_COMMAND_Flex1000TH.SET_CALIB2P_HUMI1:
					if (commResponse.errorCode != 0)
					{
						SetCurrentStatus(ResourcesFLEX1000THP.ResourceManager.GetString("WRITE_2PT_CALIBH_FAIL") + "\t" + commResponse.errorText);
					}
					else
					{
						SetCurrentStatusAndShowMessage(ResourcesFLEX1000THP.ResourceManager.GetString("WRITE_2PT_CALIBH_OK") + "\t" + commResponse.errorText);
					}
					GetCalib2PHumi0();
					break;
					
				case ENUM_COMMAND_Flex1000TH.GET_DEVICE_NAMEVERSION:
					if (commResponse.errorCode != 0)
					{
						SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_FAIL") + "\t" + commResponse.errorText);
					}
					else
					{
						SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_OK") + "\t" + commResponse.errorText);

						// Registers are copied into a fixed-size array. The first is compared with
						// the product series constant, the second picks the model name (only 1000
						// is known), and the last two are versions with the major part in the high
						// byte and the minor part in the low byte.
						short[] values = new short[Flex1000THDataModel.MBR_DEVICE_NAMEVERSION_NUM];
						
						IList<DataUnion> datas = commResponse.data;
						for(int i=0; i< datas.Count; i++)
						{
							DataUnion d = datas[i];
							values[i] = d.SHORT16_0;
						}

						short productSeries = values[0];
						short productNumber = values[1];
						short a3 = values[2];
						short a4 = values[3];

						String str;

						if (productSeries == Flex1000THDataModel.MODULEINFO_PRODUCT_SERIES)
						{
							switch ((ushort)productNumber)
							{
								case Flex1000THDataModel.MODULEINFO_PRODUCT_NUMBER:
									str = Constant.CONST_DEVICE_FLEX1000TH;
									break;
								
								default:
									str = Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
									break;
							}
						}
						else
						{
							str = Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
						}

						str += " ";
						str += "Ver";
						// Example: register 258 gives 258/256 = 1 and 258%256 = 2, so "1.2"; the
						// text then reads like "<name> Ver1.2 1.3".
						String s1 = String.Format("{0}.{1}", values[2]/256, values[2]%256);
						str += s1;
						str += " ";
						String s2 = String.Format("{0}.{1}", values[3]/256, values[3]%256);
						str += s2;
						
						textBoxDeviceInfo.Text = str;
					}

					break;
					
				case ENUM_COMMAND_Flex1000TH.GET_MODINFO:
					if (commResponse.errorCode != 0)
					{
						SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MODINFO_FAIL") + "\t" + commResponse.errorText);
					}
					else
					{
						SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MODINFO_OK") + "\t" + commResponse.errorText);
						
						short[] values = new short[Flex1000THDataModel.MBR_D_MODINFO_NUM+1];
						
						IList<DataUnion> datas = commResponse.data;
						for(int i=0; i< datas.Count; i++)
						{
							DataUnion d = datas[i];
							values[i] = d.SHORT16_0;
						}
						
						String str;
						// Mirrors SetModInfo: register 0 is the year, register 1 holds
						// month×256+day and register 2 holds hour×256+minute. Example: 783 decodes
						// to month 3, day 15, shown as "<year>-3-15", and 3614 decodes to "14:30".
						// No field is zero-padded.
						str = String.Format("{0}-{1}-{2}", values[0], values[1]/256, values[1]%256);
						textBoxDeviceManuDate.Text = str;
						
						str = String.Format("{0}:{1}", values[2]/256, values[2]%256);
						textBoxDeviceManuTime.Text = str;
						
						ushort val = (ushort)values[3];
						textBoxDeviceSerNo.Text = val.ToString();
					}
					break;
					
				case ENUM_COMMAND_Flex1000TH.SET_MODINFO:
					if (commResponse.errorCode != 0)
					{
						SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_MODINFO_FAIL") + "\t" + commResponse.errorText);
					}
					else
					{
						SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_MODINFO_OK") + "\t" + commResponse.errorText);
					}
					GetModInfo();
					break;
				
				case ENUM_COMMAND_Flex1000TH.GET_USART:
					if (commResponse.errorCode != 0)
					{
						SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_USART_FAIL") + "\t" + commResponse.errorText);
					}
					else
					{
						SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_USART_OK") + "\t" + commResponse.errorText);
						
						short[] values = new short[Flex1000THDataModel.MBR_USART_NUM];
						
						IList<DataUnion> datas = commResponse.data;
						for(int i=0; i< datas.Count; i++)
						{
							DataUnion d = datas[i];
							values[i] = d.SHORT16_0;
						}
						
						// Register order is address, baud rate code, protocol code, parity code,
						// the order buttonSetUsart_Click writes. Codes are converted to int so
						// they compare equal to the bound items' Value members, which the write
						// side unboxes as int.
						textBoxUsartAddress.Text = values[0].ToString();
						comboBoxUsartBaudrate.SelectedValue = (int)values[1];
						comboBoxUsartProtocol.SelectedValue = (int)values[2];
						comboBoxUsartParity.SelectedValue = (int)values[3];
					}
					break;
					
				case ENUM_COMMAND_Flex1000TH.SET_USART:
					if (commResponse.errorCode != 0)
					{
						SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_USART_FAIL") + "\t" + commResponse.errorText);
					}
					else
					{
						SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_USART_OK") + "\t" + commResponse.errorText);
					}
					GetUsart();
					break;
			}
		} //Message
		#endregion
			
		#region Get and set params

		/// <summary>
		/// Builds the read-only summary line from deviceCommParams. Each loop scans a Constant
		/// list, stops at the first entry whose value equals the stored setting and takes its
		/// display name. The names fill the localized INFO_DEVICE_COMM_INFO format in the order
		/// address, protocol, port, baud rate, data bits, parity, stop bits; the address is
		/// narrowed to a byte first.
		/// </summary>
		private void setCommParams()
		{
			//MODBUS Address
			byte addressModbus = (byte)deviceCommParams.modbusAddress;

			//Modbus port
			string commPort = deviceCommParams.commPort;

			//Baudrate
			DataItem item = null;
			for (int i = 0; i < Constant.commBaudrate.Count; i++)
			{
				item = (DataItem)Constant.commBaudrate[i];
	
				if (item.value == deviceCommParams.commBaudrate)
				break;
			}
			string baudrate = item.name;

			//protocol
			for (int i = 0; i < Constant.commProtocol.Count; i++)
			{
				item = (DataItem)Constant.commProtocol[i];
	
				if (item.value == deviceCommParams.commProtocol)
				break;
			}
			string protocol = item.name;
	
			//Databits
			for (int i = 0; i < Constant.commDatabits.Count; i++)
			{
				item = (DataItem)Constant.commDatabits[i];
	
				if (item.value == deviceCommParams.commDatabits)
					break;
			}
			string databits = item.name;

			//Parity
			for (int i = 0; i < Constant.commParity.Count; i++)
			{
				item = (DataItem)Constant.commParity[i];
	
				if (item.value == (int)deviceCommParams.commParity)
					break;
			}
			string parity = item.name;

			//Stop bits
			for (int i = 0; i < Constant.commStopbits.Count; i++)
			{
				item = (DataItem)Constant.commStopbits[i];
	
				if (item.value == (int)deviceCommParams.commStopbits)
					break;
			}
			string stopbits = item.name;

			string info = string.Format(Resources.ResourceManager.GetString("INFO_DEVICE_COMM_INFO"),
				addressModbus, protocol, commPort, baudrate, databits, parity, stopbits);

			textBoxCommParams.Text = info;
		}

		private void buttonGetDeviceInfo_Click(object sender, System.EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}

			GetDeviceInfo();
		}
		
		/// <summary>
		/// Request helpers like this one queue a command with no data, and the reply is handled in
		/// Message. They dereference commService, so they are only called after IsRunning or from
		/// the start sequence.
		/// </summary>
		private void GetDeviceInfo()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (UInt16)ENUM_COMMAND_Flex1000TH.GET_DEVICE_NAMEVERSION;
			commService.AddUserRequest(commRequest);
		}
		
		private void buttonGetModInfo_Click(object sender, System.EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}

			GetModInfo();
		}

		private void GetModInfo()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (UInt16)ENUM_COMMAND_Flex1000TH.GET_MODINFO;
			commService.AddUserRequest(commRequest);
		}

		private void buttonGetUsart_Click(object sender, System.EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}

			GetUsart();
		}

		private void GetUsart()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (UInt16)ENUM_COMMAND_Flex1000TH.GET_USART;
			commService.AddUserRequest(commRequest);
		}

		/// <summary>
		/// Goes to the common queue, as GetMSV does, rather than to the user queue that the other
		/// reads use.
		/// </summary>
		private void GetUsartAddressSwitch()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (UInt16)ENUM_COMMAND_Flex1000TH.GET_USARTADDRESSSWITCH;
			commService.AddCommonRequest(commRequest);
		}

		/// <summary>
		/// Writes four registers in the order address, baud rate code, protocol code, parity code,
		/// matching the GET_USART decode. The address must parse as 0–65535 or an input-error box
		/// appears and nothing is sent. The combo values are unboxed as int, so each combo needs a
		/// selection before this runs.
		/// </summary>
		private void buttonSetUsart_Click(object sender, System.EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}
			CommRequest commRequest = new CommRequest();
			commRequest.command = (UInt16)ENUM_COMMAND_Flex1000TH.SET_USART;

			IList<DataUnion> datas = commRequest.data;
			
			ushort baudRate;
			DataUnion du;
            
			try
			{
				baudRate = ushort.Parse(textBoxUsartAddress.Text.Trim());
			}
			catch (Exception)
			{
				MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
				return;
			}

			du = new DataUnion();
			du.USHORT16_0 = baudRate;
			datas.Add(du);
			
			if (comboBoxUsartBaudrate.SelectedValue == null || comboBoxUsartProtocol.SelectedValue == null || comboBoxUsartParity.SelectedValue == null)
			{
				MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
				return;
			}
			baudRate = (ushort)(int)comboBoxUsartBaudrate.SelectedValue;
			du = new DataUnion();
			du.USHORT16_0 = baudRate;
			datas.Add(du);
			
			baudRate = (ushort)(int)comboBoxUsartProtocol.SelectedValue;
			du = new DataUnion();
			du.USHORT16_0 = baudRate;
			datas.Add(du);
			
			baudRate = (ushort)(int)comboBoxUsartParity.SelectedValue;
			du = new DataUnion();
			du.USHORT16_0 = baudRate;
			datas.Add(du);

			commService.AddUserRequest(commRequest);
		}

		private void buttonFillModInfo_Click(object sender, System.EventArgs e)
		{
			FillModInfo();
		}
		
		/// <summary>
		/// Prefills production date and time from the local clock in the unpadded form SetModInfo
		/// parses, and raises the serial number by one. Empty text is first seeded with "1068", so
		/// it becomes 1069. Text that does not parse as 0–65535 is reset to "1068" without the
		/// increment. The count is kept in an int, so 65535 becomes 65536.
		/// </summary>
		private void FillModInfo()
		{
			DateTime currTime = DateTime.Now;
			textBoxDeviceManuDate.Text = String.Format("{0}-{1}-{2}", currTime.Year, currTime.Month, currTime.Day);
			textBoxDeviceManuTime.Text = String.Format("{0}:{1}", currTime.Hour, currTime.Minute);
			
			String serNo = textBoxDeviceSerNo.Text.Trim();
			if (String.Empty.Equals(serNo))
			{
				serNo = textBoxDeviceSerNo.Text = "1068";
			}
			
			try
			{
				int val = ushort.Parse(serNo);
				val++;
				textBoxDeviceSerNo.Text = val.ToString();
			}
			catch (Exception)
			{
				serNo = textBoxDeviceSerNo.Text = "1068";
			}
		}
		
		private void buttonSetModInfo_Click(object sender, System.EventArgs e)
		{
			SetModInfo();
		}

		/// <summary>
		/// Packs the production fields into four registers: year, month×256+day, hour×256+minute
		/// and serial. Example: month 3 and day 15 give 783, and hour 14 and minute 30 give 3614.
		/// The date must split on '-' into three parts and the time on ':' into two, each parsing
		/// as ushort.
		/// </summary>
		private void SetModInfo()
		{
			if (!IsRunning())
			{
				MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}

			CommRequest commRequest = new CommRequest();
			commRequest.command = (UInt16)ENUM_COMMAND_Flex1000TH.SET_MODINFO;
			
			IList<DataUnion> datas = commRequest.data;
			
			ushort year, month, day;
			ushort hour, minute, serno;
			
			string strDate = textBoxDeviceManuDate.Text.Trim();
			string[] strFragments = strDate.Split(new Char[]{'-'});
			year = ushort.Parse(strFragments[0]);
			month = ushort.Parse(strFragments[1]);
			day = ushort.Parse(strFragments[2]);
			
			string strTime = textBoxDeviceManuTime.Text.Trim();
			strFragments = strTime.Split(new Char[]{':'});
			hour = ushort.Parse(strFragments[0]);
			minute = ushort.Parse(strFragments[1]);

			serno= ushort.Parse(textBoxDeviceSerNo.Text.Trim());
	
			DataUnion p;

			p = new DataUnion();
			p.USHORT16_0 = year;
			datas.Add(p);
			
			p = new DataUnion();
			p.USHORT16_0 = (ushort)(month * 256 + day);
			datas.Add(p);
			
			p = new DataUnion();
			p.USHORT16_0 = (ushort)(hour * 256 + minute);
			datas.Add(p);
			
			p = new DataUnion();
			p.USHORT16_0 = serno;
			datas.Add(p);

			commService.AddUserRequest(commRequest);
		}
		
		/// <summary>
		/// Same action as the refresh-all button: after the running check it queues every read
		/// again.
		/// </summary>
		private void buttonGetChnlParams_Click(object sender, System.EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}

			RefreshDeviceParams();
		}

		#endregion

		#region Stop communication

		/// <summary>
		/// Asks the worker to stop and drops the reference at once, so IsRunning turns false
		/// immediately even while the worker thread winds down. The controls return to the idle
		/// state set in Load. With no session this only resets the controls.
		/// </summary>
		public void Stop()
		{
			if (commService != null)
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
			if (commService != null)
				return true;
			else
				return false;
		}
		
		#endregion

		#region System method

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		internal static extern IntPtr GetFocus(); //System call: get current focused control

		/// <summary>
		/// Maps the Win32 focus handle of the calling thread back to a WinForms control; the result
		/// is null when nothing has focus.
		/// </summary>
		private Control GetFocusedControl()
		{
			Control focusedControl = null;
			IntPtr focusedHandle = GetFocus();
			
			if (focusedHandle != IntPtr.Zero)
				focusedControl = Control.FromHandle(focusedHandle); // Returns null if the focused handle is unmanaged 
			
			return focusedControl;
		}

		#endregion
		
		#region Measured Value
		
		private void buttonGetMSV_Click(object sender, System.EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}

			GetMSV();
		}
		
		/// <summary>
		/// Live readings go through AddCommonRequest, while the configuration reads and writes use
		/// AddUserRequest.
		/// </summary>
		private void GetMSV()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (UInt16)ENUM_COMMAND_Flex1000TH.GET_MEASVALUE;
			commService.AddCommonRequest(commRequest);
		}
		
		private void buttonRefreshAllParams_Click(object sender, System.EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}

			RefreshDeviceParams();
		}

		private void buttonSetAll1_Click(object sender, System.EventArgs e)
		{
		
		}

		private void buttonGetMeas_Click(object sender, System.EventArgs e)
		{
		
		}

		private void buttonUnlock_Click(object sender, System.EventArgs e)
		{
		
		}

		#endregion
		
		#region 1 Point Calibration
		
		private void buttonGetCalib1P_Click(object sender, System.EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}

			GetCalib1P();
		}
		
		private void GetCalib1P()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (UInt16)ENUM_COMMAND_Flex1000TH.GET_CALIB1P;
			commService.AddUserRequest(commRequest);
		}
		
		private void buttonSetCalib1P_Click(object sender, System.EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}

			SetCalib1P();
		}
		
		/// <summary>
		/// Each offset must parse as a float within -20..20 and is scaled to hundredths, so 1.5
		/// becomes 150. Any failing field shows a message and returns before a request is built, so
		/// temperature and humidity are always written together.
		/// </summary>
		private void SetCalib1P()
		{
			float val;
			try
			{
				val = float.Parse(textBoxCalibTemp1P.Text.Trim());
				if (val < -20 || val > 20)
				{
					MessageBox.Show(Resources.ResourceManager.GetString("VALIDATE_1PT_CALIB_OFFSET_T"));
					return;
				}
				else
				{
					val = val * 100.0f;
				}
			}
			catch (Exception)
			{
				MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
				return;
			}
			
			float val1;
			try
			{
				val1 = float.Parse(textBoxCalibHumi1P.Text.Trim());
				if (val1 < -20 || val1 > 20)
				{
					MessageBox.Show(Resources.ResourceManager.GetString("VALIDATE_1PT_CALIB_OFFSET_H"));
					return;
				}
				else
				{
					val1 = val1 * 100.0f;
				}
			}
			catch (Exception)
			{
				MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
				return;
			}
			
			//set 1P parameters
			CommRequest commRequest = new CommRequest();
			commRequest.command = (UInt16)ENUM_COMMAND_Flex1000TH.SET_CALIB1P;
			IList<DataUnion> datas = commRequest.data;
			DataUnion du;

			du = new DataUnion();
			// Rounded to hundredths: 1.237 becomes about 123.7 and is sent as 124.
			du.USHORT16_0 = (ushort)(short)Math.Round(val);
			datas.Add(du);

			du = new DataUnion();
			du.USHORT16_0 = (ushort)(short)Math.Round(val1);
			datas.Add(du);

			commService.AddUserRequest(commRequest);
		}
		
		#endregion
		
		#region 2 Point Calibration
		
		private void buttonGetCalib2PTemp0_Click(object sender, System.EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}

			GetCalib2PTemp0();
		}
		/// <summary>
		/// Reads both temperature calibration points; the response is handled under
		/// GET_CALIB2P_TEMP1 in Message.
		/// </summary>
		private void GetCalib2PTemp0()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (UInt16)ENUM_COMMAND_Flex1000TH.GET_CALIB2P_TEMP1;
			commService.AddUserRequest(commRequest);
		}
		
		private void buttonSetCalib2PTemp0_Click(object sender, System.EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}

			SetCalib2PTemp0();
		}
		
		/// <summary>
		/// Checks all four fields against -40..120 in the order ideal 0, actual 0, ideal 1, actual
		/// 1. The first failure shows the range or input-error message and aborts, so a partial set
		/// is never written. Values are scaled to hundredths, so 25.5 becomes 2550.
		/// </summary>
		private void SetCalib2PTemp0()
		{
			float val, val1, val2, val3;
			
			try
			{
				val = float.Parse(textBoxCalib2PTempIdeal0.Text.Trim());
				if (val < -40 || val > 120)
				{
					MessageBox.Show(Resources.ResourceManager.GetString("VALIDATE_2PT_CALIB_VALUE_T"));
					return;
				}
				else
				{
					val = val * 100.0f;
				}
			}
			catch (Exception)
			{
				MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
				return;
			}
			
			try
			{
				val1 = float.Parse(textBoxCalib2PTempActual0.Text.Trim());
				if (val1 < -40 || val1 > 120)
				{
					MessageBox.Show(Resources.ResourceManager.GetString("VALIDATE_2PT_CALIB_VALUE_T"));
					return;
				}
				else
				{
					val1 = val1 * 100.0f;
				}
			}
			catch (Exception)
			{
				MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
				return;
			}
			
			try
			{
				val2 = float.Parse(textBoxCalib2PTempIdeal1.Text.Trim());
				if (val2 < -40 || val2 > 120)
				{
					MessageBox.Show(Resources.ResourceManager.GetString("VALIDATE_2PT_CALIB_VALUE_T"));
					return;
				}
				else
				{
					val2 = val2 * 100.0f;
				}
			}
			catch (Exception)
			{
				MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
				return;
			}
			
			try
			{
				val3 = float.Parse(textBoxCalib2PTempActual1.Text.Trim());
				if (val3 < -40 || val3 > 120)
				{
					MessageBox.Show(Resources.ResourceManager.GetString("VALIDATE_2PT_CALIB_VALUE_T"));
					return;
				}
				else
				{
					val3 = val3 * 100.0f;
				}
			}
			catch (Exception)
			{
				MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
				return;
			}
			
			//set 2P parameters
			CommRequest commRequest = new CommRequest();
			commRequest.command = (UInt16)ENUM_COMMAND_Flex1000TH.SET_CALIB2P_TEMP1;
			IList<DataUnion> datas = commRequest.data;
			DataUnion du;

			du = new DataUnion();
			du.USHORT16_0 = (ushort)(short)Math.Round(val);
			datas.Add(du);
			
			du = new DataUnion();
			du.USHORT16_0 = (ushort)(short)Math.Round(val1);
			datas.Add(du);
			
			du = new DataUnion();
			du.USHORT16_0 = (ushort)(short)Math.Round(val2);
			datas.Add(du);
			
			du = new DataUnion();
			du.USHORT16_0 = (ushort)(short)Math.Round(val3);
			datas.Add(du);

			commService.AddUserRequest(commRequest);
		}

		private void buttonGetCalib2PHumi0_Click(object sender, System.EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}

			GetCalib2PHumi0();
		}

		private void GetCalib2PHumi0()
		{
			CommRequest commRequest = new CommRequest();
			commRequest.command = (UInt16)ENUM_COMMAND_Flex1000TH.GET_CALIB2P_HUMI1;
			commService.AddUserRequest(commRequest);
		}
		
		private void buttonSetCalib2PHumi0_Click(object sender, System.EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}

			SetCalib2PHumi0();
		}
		
		/// <summary>
		/// Same flow as SetCalib2PTemp0, but each value must lie within 0..100, so 55.25 becomes
		/// 5525 in its register.
		/// </summary>
		private void SetCalib2PHumi0()
		{
			float val, val1, val2, val3;
			
			try
			{
				val = float.Parse(textBoxCalib2PHumiIdeal0.Text.Trim());
				if (val < 0 || val > 100)
				{
					MessageBox.Show(Resources.ResourceManager.GetString("VALIDATE_2PT_CALIB_VALUE_H"));
					return;
				}
				else
				{
					val = val * 100.0f;
				}
			}
			catch (Exception)
			{
				MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
				return;
			}
			
			try
			{
				val1 = float.Parse(textBoxCalib2PHumiActual0.Text.Trim());
				if (val1 < 0 || val1 > 100)
				{
					MessageBox.Show(Resources.ResourceManager.GetString("VALIDATE_2PT_CALIB_VALUE_H"));
					return;
				}
				else
				{
					val1 = val1 * 100.0f;
				}
			}
			catch (Exception)
			{
				MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
				return;
			}
			
			try
			{
				val2 = float.Parse(textBoxCalib2PHumiIdeal1.Text.Trim());
				if (val2 < 0 || val2 > 100)
				{
					MessageBox.Show(Resources.ResourceManager.GetString("VALIDATE_2PT_CALIB_VALUE_H"));
					return;
				}
				else
				{
					val2 = val2 * 100.0f;
				}
			}
			catch (Exception)
			{
				MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
				return;
			}
			
			try
			{
				val3 = float.Parse(textBoxCalib2PHumiActual1.Text.Trim());
				if (val3 < 0 || val3 > 100)
				{
					MessageBox.Show(Resources.ResourceManager.GetString("VALIDATE_2PT_CALIB_VALUE_H"));
					return;
				}
				else
				{
					val3 = val3 * 100.0f;
				}
			}
			catch (Exception)
			{
				MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
				return;
			}
			
			//set 2P parameters
			CommRequest commRequest = new CommRequest();
			commRequest.command = (UInt16)ENUM_COMMAND_Flex1000TH.SET_CALIB2P_HUMI1;
			IList<DataUnion> datas = commRequest.data;
			DataUnion du;

			du = new DataUnion();
			du.USHORT16_0 = (ushort)Math.Round(val);
			datas.Add(du);
			
			du = new DataUnion();
			du.USHORT16_0 = (ushort)Math.Round(val1);
			datas.Add(du);
			
			du = new DataUnion();
			du.USHORT16_0 = (ushort)Math.Round(val2);
			datas.Add(du);
			
			du = new DataUnion();
			du.USHORT16_0 = (ushort)Math.Round(val3);
			datas.Add(du);

			commService.AddUserRequest(commRequest);
		}
		
		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Disposes the designer components when disposing is true; it does not stop commService.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates every control, applies localized text and positions from the resource file
		/// through ApplyResources, and attaches the click and Load handlers. Layout is suspended
		/// until all children are added. progressBar starts as Marquee here, but Load switches it
		/// to Blocks.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCFlex1000TH));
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
			this.label1 = new System.Windows.Forms.Label();
			this.comboBoxUsartDataBits = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.comboBoxUsartParity = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.comboBoxUsartStopBits = new System.Windows.Forms.ComboBox();
			this.textBoxUsartResponseDelay = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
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
			this.label15 = new System.Windows.Forms.Label();
			this.textBoxCurrentStatus = new System.Windows.Forms.TextBox();
			this.textBoxCommParams = new System.Windows.Forms.TextBox();
			this.buttonStopComm = new System.Windows.Forms.Button();
			this.buttonStartComm = new System.Windows.Forms.Button();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.label16 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.label58 = new System.Windows.Forms.Label();
			this.label57 = new System.Windows.Forms.Label();
			this.label56 = new System.Windows.Forms.Label();
			this.label55 = new System.Windows.Forms.Label();
			this.label54 = new System.Windows.Forms.Label();
			this.label53 = new System.Windows.Forms.Label();
			this.label52 = new System.Windows.Forms.Label();
			this.label51 = new System.Windows.Forms.Label();
			this.textBoxCalib2PTempActual0 = new System.Windows.Forms.TextBox();
			this.textBoxCalib2PTempIdeal0 = new System.Windows.Forms.TextBox();
			this.buttonGetCalib2PTemp0 = new System.Windows.Forms.Button();
			this.buttonSetCalib2PTemp0 = new System.Windows.Forms.Button();
			this.label35 = new System.Windows.Forms.Label();
			this.textBoxCalib2PHumiActual1 = new System.Windows.Forms.TextBox();
			this.label30 = new System.Windows.Forms.Label();
			this.label38 = new System.Windows.Forms.Label();
			this.textBoxCalib2PHumiIdeal1 = new System.Windows.Forms.TextBox();
			this.label39 = new System.Windows.Forms.Label();
			this.textBoxCalib2PTempIdeal1 = new System.Windows.Forms.TextBox();
			this.label48 = new System.Windows.Forms.Label();
			this.textBoxCalib2PTempActual1 = new System.Windows.Forms.TextBox();
			this.buttonSetCalib2PHumi0 = new System.Windows.Forms.Button();
			this.label43 = new System.Windows.Forms.Label();
			this.textBoxCalib2PHumiActual0 = new System.Windows.Forms.TextBox();
			this.label42 = new System.Windows.Forms.Label();
			this.buttonGetCalib2PHumi0 = new System.Windows.Forms.Button();
			this.label40 = new System.Windows.Forms.Label();
			this.textBoxCalib2PHumiIdeal0 = new System.Windows.Forms.TextBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.label36 = new System.Windows.Forms.Label();
			this.label28 = new System.Windows.Forms.Label();
			this.label37 = new System.Windows.Forms.Label();
			this.label25 = new System.Windows.Forms.Label();
			this.buttonSetCalib1P = new System.Windows.Forms.Button();
			this.textBoxCalibHumi1P = new System.Windows.Forms.TextBox();
			this.buttonGetCalib1P = new System.Windows.Forms.Button();
			this.textBoxCalibTemp1P = new System.Windows.Forms.TextBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.label10 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.textBoxMSVDew2P = new System.Windows.Forms.TextBox();
			this.textBoxMSVHumi2P = new System.Windows.Forms.TextBox();
			this.textBoxMSVTemp2P = new System.Windows.Forms.TextBox();
			this.textBoxMSVDew1P = new System.Windows.Forms.TextBox();
			this.textBoxMSVHumi1P = new System.Windows.Forms.TextBox();
			this.textBoxMSVTemp1P = new System.Windows.Forms.TextBox();
			this.labelTempUnitDew = new System.Windows.Forms.Label();
			this.label41 = new System.Windows.Forms.Label();
			this.labelTempUnitTemp = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.textBoxMSVDew = new System.Windows.Forms.TextBox();
			this.label29 = new System.Windows.Forms.Label();
			this.textBoxMSVHumi = new System.Windows.Forms.TextBox();
			this.label27 = new System.Windows.Forms.Label();
			this.textBoxMSVTemp = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox7.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// label24
			// 
			resources.ApplyResources(this.label24, "label24");
			this.label24.ForeColor = System.Drawing.Color.FromArgb(0, 192, 0);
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
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Controls.Add(this.label71);
			this.groupBox2.Controls.Add(this.label70);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.textBoxUsartAddress);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Controls.Add(this.comboBoxUsartProtocol);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.comboBoxUsartBaudrate);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Controls.Add(this.comboBoxUsartDataBits);
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Controls.Add(this.comboBoxUsartParity);
			this.groupBox2.Controls.Add(this.label7);
			this.groupBox2.Controls.Add(this.comboBoxUsartStopBits);
			this.groupBox2.Controls.Add(this.textBoxUsartResponseDelay);
			this.groupBox2.Controls.Add(this.label13);
			this.groupBox2.Controls.Add(this.textBoxUsartActiveOutputInterval);
			this.groupBox2.Controls.Add(this.buttonSetUsart);
			this.groupBox2.Controls.Add(this.buttonGetUsart);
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
			resources.ApplyResources(this.comboBoxUsartProtocol, "comboBoxUsartProtocol");
			this.comboBoxUsartProtocol.FormattingEnabled = true;
			this.comboBoxUsartProtocol.Name = "comboBoxUsartProtocol";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// comboBoxUsartBaudrate
			// 
			resources.ApplyResources(this.comboBoxUsartBaudrate, "comboBoxUsartBaudrate");
			this.comboBoxUsartBaudrate.FormattingEnabled = true;
			this.comboBoxUsartBaudrate.Name = "comboBoxUsartBaudrate";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// comboBoxUsartDataBits
			// 
			resources.ApplyResources(this.comboBoxUsartDataBits, "comboBoxUsartDataBits");
			this.comboBoxUsartDataBits.FormattingEnabled = true;
			this.comboBoxUsartDataBits.Name = "comboBoxUsartDataBits";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// comboBoxUsartParity
			// 
			resources.ApplyResources(this.comboBoxUsartParity, "comboBoxUsartParity");
			this.comboBoxUsartParity.FormattingEnabled = true;
			this.comboBoxUsartParity.Name = "comboBoxUsartParity";
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// comboBoxUsartStopBits
			// 
			resources.ApplyResources(this.comboBoxUsartStopBits, "comboBoxUsartStopBits");
			this.comboBoxUsartStopBits.FormattingEnabled = true;
			this.comboBoxUsartStopBits.Name = "comboBoxUsartStopBits";
			// 
			// textBoxUsartResponseDelay
			// 
			resources.ApplyResources(this.textBoxUsartResponseDelay, "textBoxUsartResponseDelay");
			this.textBoxUsartResponseDelay.Name = "textBoxUsartResponseDelay";
			// 
			// label13
			// 
			resources.ApplyResources(this.label13, "label13");
			this.label13.Name = "label13";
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
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.buttonGetDeviceInfo);
			this.groupBox1.Controls.Add(this.textBoxDeviceInfo);
			this.groupBox1.Controls.Add(this.buttonGetModInfo);
			this.groupBox1.Controls.Add(this.textBoxDeviceManuDate);
			this.groupBox1.Controls.Add(this.textBoxDeviceManuTime);
			this.groupBox1.Controls.Add(this.textBoxDeviceSerNo);
			this.groupBox1.Controls.Add(this.buttonSetModInfo);
			this.groupBox1.Controls.Add(this.buttonFillModInfo);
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
			// label15
			// 
			resources.ApplyResources(this.label15, "label15");
			this.label15.Name = "label15";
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
			// groupBox7
			// 
			resources.ApplyResources(this.groupBox7, "groupBox7");
			this.groupBox7.Controls.Add(this.label16);
			this.groupBox7.Controls.Add(this.label17);
			this.groupBox7.Controls.Add(this.label20);
			this.groupBox7.Controls.Add(this.label18);
			this.groupBox7.Controls.Add(this.label19);
			this.groupBox7.Controls.Add(this.label22);
			this.groupBox7.Controls.Add(this.label58);
			this.groupBox7.Controls.Add(this.label57);
			this.groupBox7.Controls.Add(this.label56);
			this.groupBox7.Controls.Add(this.label55);
			this.groupBox7.Controls.Add(this.label54);
			this.groupBox7.Controls.Add(this.label53);
			this.groupBox7.Controls.Add(this.label52);
			this.groupBox7.Controls.Add(this.label51);
			this.groupBox7.Controls.Add(this.textBoxCalib2PTempActual0);
			this.groupBox7.Controls.Add(this.textBoxCalib2PTempIdeal0);
			this.groupBox7.Controls.Add(this.buttonGetCalib2PTemp0);
			this.groupBox7.Controls.Add(this.buttonSetCalib2PTemp0);
			this.groupBox7.Controls.Add(this.label35);
			this.groupBox7.Controls.Add(this.textBoxCalib2PHumiActual1);
			this.groupBox7.Controls.Add(this.label30);
			this.groupBox7.Controls.Add(this.label38);
			this.groupBox7.Controls.Add(this.textBoxCalib2PHumiIdeal1);
			this.groupBox7.Controls.Add(this.label39);
			this.groupBox7.Controls.Add(this.textBoxCalib2PTempIdeal1);
			this.groupBox7.Controls.Add(this.label48);
			this.groupBox7.Controls.Add(this.textBoxCalib2PTempActual1);
			this.groupBox7.Controls.Add(this.buttonSetCalib2PHumi0);
			this.groupBox7.Controls.Add(this.label43);
			this.groupBox7.Controls.Add(this.textBoxCalib2PHumiActual0);
			this.groupBox7.Controls.Add(this.label42);
			this.groupBox7.Controls.Add(this.buttonGetCalib2PHumi0);
			this.groupBox7.Controls.Add(this.label40);
			this.groupBox7.Controls.Add(this.textBoxCalib2PHumiIdeal0);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.TabStop = false;
			// 
			// label16
			// 
			resources.ApplyResources(this.label16, "label16");
			this.label16.Name = "label16";
			// 
			// label17
			// 
			resources.ApplyResources(this.label17, "label17");
			this.label17.Name = "label17";
			// 
			// label20
			// 
			resources.ApplyResources(this.label20, "label20");
			this.label20.Name = "label20";
			// 
			// label18
			// 
			resources.ApplyResources(this.label18, "label18");
			this.label18.Name = "label18";
			// 
			// label19
			// 
			resources.ApplyResources(this.label19, "label19");
			this.label19.Name = "label19";
			// 
			// label22
			// 
			resources.ApplyResources(this.label22, "label22");
			this.label22.Name = "label22";
			// 
			// label58
			// 
			resources.ApplyResources(this.label58, "label58");
			this.label58.Name = "label58";
			// 
			// label57
			// 
			resources.ApplyResources(this.label57, "label57");
			this.label57.Name = "label57";
			// 
			// label56
			// 
			resources.ApplyResources(this.label56, "label56");
			this.label56.Name = "label56";
			// 
			// label55
			// 
			resources.ApplyResources(this.label55, "label55");
			this.label55.Name = "label55";
			// 
			// label54
			// 
			resources.ApplyResources(this.label54, "label54");
			this.label54.Name = "label54";
			// 
			// label53
			// 
			resources.ApplyResources(this.label53, "label53");
			this.label53.Name = "label53";
			// 
			// label52
			// 
			resources.ApplyResources(this.label52, "label52");
			this.label52.Name = "label52";
			// 
			// label51
			// 
			resources.ApplyResources(this.label51, "label51");
			this.label51.Name = "label51";
			// 
			// textBoxCalib2PTempActual0
			// 
			resources.ApplyResources(this.textBoxCalib2PTempActual0, "textBoxCalib2PTempActual0");
			this.textBoxCalib2PTempActual0.Name = "textBoxCalib2PTempActual0";
			// 
			// textBoxCalib2PTempIdeal0
			// 
			resources.ApplyResources(this.textBoxCalib2PTempIdeal0, "textBoxCalib2PTempIdeal0");
			this.textBoxCalib2PTempIdeal0.Name = "textBoxCalib2PTempIdeal0";
			// 
			// buttonGetCalib2PTemp0
			// 
			resources.ApplyResources(this.buttonGetCalib2PTemp0, "buttonGetCalib2PTemp0");
			this.buttonGetCalib2PTemp0.Name = "buttonGetCalib2PTemp0";
			this.buttonGetCalib2PTemp0.UseVisualStyleBackColor = true;
			this.buttonGetCalib2PTemp0.Click += new System.EventHandler(this.buttonGetCalib2PTemp0_Click);
			// 
			// buttonSetCalib2PTemp0
			// 
			resources.ApplyResources(this.buttonSetCalib2PTemp0, "buttonSetCalib2PTemp0");
			this.buttonSetCalib2PTemp0.Name = "buttonSetCalib2PTemp0";
			this.buttonSetCalib2PTemp0.UseVisualStyleBackColor = true;
			this.buttonSetCalib2PTemp0.Click += new System.EventHandler(this.buttonSetCalib2PTemp0_Click);
			// 
			// label35
			// 
			resources.ApplyResources(this.label35, "label35");
			this.label35.Name = "label35";
			// 
			// textBoxCalib2PHumiActual1
			// 
			resources.ApplyResources(this.textBoxCalib2PHumiActual1, "textBoxCalib2PHumiActual1");
			this.textBoxCalib2PHumiActual1.Name = "textBoxCalib2PHumiActual1";
			// 
			// label30
			// 
			resources.ApplyResources(this.label30, "label30");
			this.label30.Name = "label30";
			// 
			// label38
			// 
			resources.ApplyResources(this.label38, "label38");
			this.label38.Name = "label38";
			// 
			// textBoxCalib2PHumiIdeal1
			// 
			resources.ApplyResources(this.textBoxCalib2PHumiIdeal1, "textBoxCalib2PHumiIdeal1");
			this.textBoxCalib2PHumiIdeal1.Name = "textBoxCalib2PHumiIdeal1";
			// 
			// label39
			// 
			resources.ApplyResources(this.label39, "label39");
			this.label39.Name = "label39";
			// 
			// textBoxCalib2PTempIdeal1
			// 
			resources.ApplyResources(this.textBoxCalib2PTempIdeal1, "textBoxCalib2PTempIdeal1");
			this.textBoxCalib2PTempIdeal1.Name = "textBoxCalib2PTempIdeal1";
			// 
			// label48
			// 
			resources.ApplyResources(this.label48, "label48");
			this.label48.Name = "label48";
			// 
			// textBoxCalib2PTempActual1
			// 
			resources.ApplyResources(this.textBoxCalib2PTempActual1, "textBoxCalib2PTempActual1");
			this.textBoxCalib2PTempActual1.Name = "textBoxCalib2PTempActual1";
			// 
			// buttonSetCalib2PHumi0
			// 
			resources.ApplyResources(this.buttonSetCalib2PHumi0, "buttonSetCalib2PHumi0");
			this.buttonSetCalib2PHumi0.Name = "buttonSetCalib2PHumi0";
			this.buttonSetCalib2PHumi0.UseVisualStyleBackColor = true;
			this.buttonSetCalib2PHumi0.Click += new System.EventHandler(this.buttonSetCalib2PHumi0_Click);
			// 
			// label43
			// 
			resources.ApplyResources(this.label43, "label43");
			this.label43.Name = "label43";
			// 
			// textBoxCalib2PHumiActual0
			// 
			resources.ApplyResources(this.textBoxCalib2PHumiActual0, "textBoxCalib2PHumiActual0");
			this.textBoxCalib2PHumiActual0.Name = "textBoxCalib2PHumiActual0";
			// 
			// label42
			// 
			resources.ApplyResources(this.label42, "label42");
			this.label42.Name = "label42";
			// 
			// buttonGetCalib2PHumi0
			// 
			resources.ApplyResources(this.buttonGetCalib2PHumi0, "buttonGetCalib2PHumi0");
			this.buttonGetCalib2PHumi0.Name = "buttonGetCalib2PHumi0";
			this.buttonGetCalib2PHumi0.UseVisualStyleBackColor = true;
			this.buttonGetCalib2PHumi0.Click += new System.EventHandler(this.buttonGetCalib2PHumi0_Click);
			// 
			// label40
			// 
			resources.ApplyResources(this.label40, "label40");
			this.label40.Name = "label40";
			// 
			// textBoxCalib2PHumiIdeal0
			// 
			resources.ApplyResources(this.textBoxCalib2PHumiIdeal0, "textBoxCalib2PHumiIdeal0");
			this.textBoxCalib2PHumiIdeal0.Name = "textBoxCalib2PHumiIdeal0";
			// 
			// groupBox4
			// 
			resources.ApplyResources(this.groupBox4, "groupBox4");
			this.groupBox4.Controls.Add(this.label36);
			this.groupBox4.Controls.Add(this.label28);
			this.groupBox4.Controls.Add(this.label37);
			this.groupBox4.Controls.Add(this.label25);
			this.groupBox4.Controls.Add(this.buttonSetCalib1P);
			this.groupBox4.Controls.Add(this.textBoxCalibHumi1P);
			this.groupBox4.Controls.Add(this.buttonGetCalib1P);
			this.groupBox4.Controls.Add(this.textBoxCalibTemp1P);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.TabStop = false;
			// 
			// label36
			// 
			resources.ApplyResources(this.label36, "label36");
			this.label36.Name = "label36";
			// 
			// label28
			// 
			resources.ApplyResources(this.label28, "label28");
			this.label28.Name = "label28";
			// 
			// label37
			// 
			resources.ApplyResources(this.label37, "label37");
			this.label37.Name = "label37";
			// 
			// label25
			// 
			resources.ApplyResources(this.label25, "label25");
			this.label25.Name = "label25";
			// 
			// buttonSetCalib1P
			// 
			resources.ApplyResources(this.buttonSetCalib1P, "buttonSetCalib1P");
			this.buttonSetCalib1P.Name = "buttonSetCalib1P";
			this.buttonSetCalib1P.UseVisualStyleBackColor = true;
			this.buttonSetCalib1P.Click += new System.EventHandler(this.buttonSetCalib1P_Click);
			// 
			// textBoxCalibHumi1P
			// 
			resources.ApplyResources(this.textBoxCalibHumi1P, "textBoxCalibHumi1P");
			this.textBoxCalibHumi1P.Name = "textBoxCalibHumi1P";
			// 
			// buttonGetCalib1P
			// 
			resources.ApplyResources(this.buttonGetCalib1P, "buttonGetCalib1P");
			this.buttonGetCalib1P.Name = "buttonGetCalib1P";
			this.buttonGetCalib1P.UseVisualStyleBackColor = true;
			this.buttonGetCalib1P.Click += new System.EventHandler(this.buttonGetCalib1P_Click);
			// 
			// textBoxCalibTemp1P
			// 
			resources.ApplyResources(this.textBoxCalibTemp1P, "textBoxCalibTemp1P");
			this.textBoxCalibTemp1P.Name = "textBoxCalibTemp1P";
			// 
			// groupBox3
			// 
			resources.ApplyResources(this.groupBox3, "groupBox3");
			this.groupBox3.Controls.Add(this.label10);
			this.groupBox3.Controls.Add(this.label8);
			this.groupBox3.Controls.Add(this.textBoxMSVDew2P);
			this.groupBox3.Controls.Add(this.textBoxMSVHumi2P);
			this.groupBox3.Controls.Add(this.textBoxMSVTemp2P);
			this.groupBox3.Controls.Add(this.textBoxMSVDew1P);
			this.groupBox3.Controls.Add(this.textBoxMSVHumi1P);
			this.groupBox3.Controls.Add(this.textBoxMSVTemp1P);
			this.groupBox3.Controls.Add(this.labelTempUnitDew);
			this.groupBox3.Controls.Add(this.label41);
			this.groupBox3.Controls.Add(this.labelTempUnitTemp);
			this.groupBox3.Controls.Add(this.label21);
			this.groupBox3.Controls.Add(this.textBoxMSVDew);
			this.groupBox3.Controls.Add(this.label29);
			this.groupBox3.Controls.Add(this.textBoxMSVHumi);
			this.groupBox3.Controls.Add(this.label27);
			this.groupBox3.Controls.Add(this.textBoxMSVTemp);
			this.groupBox3.Controls.Add(this.label9);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.TabStop = false;
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// textBoxMSVDew2P
			// 
			resources.ApplyResources(this.textBoxMSVDew2P, "textBoxMSVDew2P");
			this.textBoxMSVDew2P.Name = "textBoxMSVDew2P";
			this.textBoxMSVDew2P.ReadOnly = true;
			// 
			// textBoxMSVHumi2P
			// 
			resources.ApplyResources(this.textBoxMSVHumi2P, "textBoxMSVHumi2P");
			this.textBoxMSVHumi2P.Name = "textBoxMSVHumi2P";
			this.textBoxMSVHumi2P.ReadOnly = true;
			// 
			// textBoxMSVTemp2P
			// 
			resources.ApplyResources(this.textBoxMSVTemp2P, "textBoxMSVTemp2P");
			this.textBoxMSVTemp2P.Name = "textBoxMSVTemp2P";
			this.textBoxMSVTemp2P.ReadOnly = true;
			// 
			// textBoxMSVDew1P
			// 
			resources.ApplyResources(this.textBoxMSVDew1P, "textBoxMSVDew1P");
			this.textBoxMSVDew1P.Name = "textBoxMSVDew1P";
			this.textBoxMSVDew1P.ReadOnly = true;
			// 
			// textBoxMSVHumi1P
			// 
			resources.ApplyResources(this.textBoxMSVHumi1P, "textBoxMSVHumi1P");
			this.textBoxMSVHumi1P.Name = "textBoxMSVHumi1P";
			this.textBoxMSVHumi1P.ReadOnly = true;
			// 
			// textBoxMSVTemp1P
			// 
			resources.ApplyResources(this.textBoxMSVTemp1P, "textBoxMSVTemp1P");
			this.textBoxMSVTemp1P.Name = "textBoxMSVTemp1P";
			this.textBoxMSVTemp1P.ReadOnly = true;
			// 
			// labelTempUnitDew
			// 
			resources.ApplyResources(this.labelTempUnitDew, "labelTempUnitDew");
			this.labelTempUnitDew.Name = "labelTempUnitDew";
			// 
			// label41
			// 
			resources.ApplyResources(this.label41, "label41");
			this.label41.Name = "label41";
			// 
			// labelTempUnitTemp
			// 
			resources.ApplyResources(this.labelTempUnitTemp, "labelTempUnitTemp");
			this.labelTempUnitTemp.Name = "labelTempUnitTemp";
			// 
			// label21
			// 
			resources.ApplyResources(this.label21, "label21");
			this.label21.Name = "label21";
			// 
			// textBoxMSVDew
			// 
			resources.ApplyResources(this.textBoxMSVDew, "textBoxMSVDew");
			this.textBoxMSVDew.Name = "textBoxMSVDew";
			this.textBoxMSVDew.ReadOnly = true;
			// 
			// label29
			// 
			resources.ApplyResources(this.label29, "label29");
			this.label29.Name = "label29";
			// 
			// textBoxMSVHumi
			// 
			resources.ApplyResources(this.textBoxMSVHumi, "textBoxMSVHumi");
			this.textBoxMSVHumi.Name = "textBoxMSVHumi";
			this.textBoxMSVHumi.ReadOnly = true;
			// 
			// label27
			// 
			resources.ApplyResources(this.label27, "label27");
			this.label27.Name = "label27";
			// 
			// textBoxMSVTemp
			// 
			resources.ApplyResources(this.textBoxMSVTemp, "textBoxMSVTemp");
			this.textBoxMSVTemp.Name = "textBoxMSVTemp";
			this.textBoxMSVTemp.ReadOnly = true;
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// UCFlex1000TH
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox7);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.buttonRefreshAllParams);
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.label14);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.label15);
			this.Controls.Add(this.textBoxCurrentStatus);
			this.Controls.Add(this.textBoxCommParams);
			this.Controls.Add(this.buttonStopComm);
			this.Controls.Add(this.buttonStartComm);
			this.Controls.Add(this.label24);
			this.Name = "UCFlex1000TH";
			this.Load += new System.EventHandler(this.UCFlex1000TH_Load);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox7.ResumeLayout(false);
			this.groupBox7.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
		
	}
}
