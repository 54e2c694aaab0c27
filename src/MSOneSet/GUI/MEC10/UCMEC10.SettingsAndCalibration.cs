/*
 * Turns the MEC10 device control's buttons, combo boxes and spin boxes into CommRequest objects
 * and queues them on commService. Read actions queue a request that carries only a command. Write
 * actions parse text boxes or combo selections into 16-bit words, append them to the request's
 * data in a fixed order, and show a message box and return before queuing if any value fails.
 * IsRunning is true while commService is non-null, and it gates most actions; Stop clears
 * commService and deviceCommParams. setCommParams formats the current link settings for display,
 * and none of these methods waits for a device reply.
 */
namespace Com.DrasaRen.MSOneSet.GUI.MEC10
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using Com.DrasaRen.MSOneSet.Common;

	public partial class UCMEC10: UserControl, ICommController
	{
		/// <summary>
		/// Builds a one-line summary of deviceCommParams for textBoxCommParams. The address and
		/// port name go in as stored. Baud rate, protocol, data bits, parity and stop bits are each
		/// turned into a display name by a linear scan of the matching Constant list, which stops
		/// at the first DataItem whose value equals the stored setting. deviceCommParams must be
		/// non-null here, and Stop sets it to null.
		/// </summary>
		private void setCommParams()
		{
			byte modbusAddr = (byte)this.deviceCommParams.modbusAddress;
			string modbusPort_Name = this.deviceCommParams.commPort;
			// di is shared by all five scans and each scan overwrites it, so its name has to be
			// read right after its own loop, as the lines below do.
			DataItem di = null;
			for (int i = 0; i < Constant.commBaudrate.Count; i++)
			{
				di = (DataItem)Constant.commBaudrate[i];
				if (di.value == this.deviceCommParams.commBaudrate)
				{
					break;
				}
			}
			string modbusBaudrate_Name = di.name;
			for (int j = 0; j < Constant.commProtocol.Count; j++)
			{
				di = (DataItem)Constant.commProtocol[j];
				if (di.value == this.deviceCommParams.commProtocol)
				{
					break;
				}
			}
			string modbusProtocol_Name = di.name;
			for (int k = 0; k < Constant.commDatabits.Count; k++)
			{
				di = (DataItem)Constant.commDatabits[k];
				if (di.value == this.deviceCommParams.commDatabits)
				{
					break;
				}
			}
			string modbusDatabits_Name = di.name;
			// Parity and stop bits are compared through an int cast, so their stored values must
			// convert to the ints held in the DataItem lists.
			for (int l = 0; l < Constant.commParity.Count; l++)
			{
				di = (DataItem)Constant.commParity[l];
				if (di.value == (int)this.deviceCommParams.commParity)
				{
					break;
				}
			}
			string modbusParity_Name = di.name;
			for (int m = 0; m < Constant.commStopbits.Count; m++)
			{
				di = (DataItem)Constant.commStopbits[m];
				if (di.value == (int)this.deviceCommParams.commStopbits)
				{
					break;
				}
			}
			string modbusStopbits_Name = di.name;
			// Fields appear in the order address, protocol, port, baud, data bits, parity, stop
			// bits. SET_USART words are sent in a different order in buttonSetUsart_Click.
			string text = string.Format("设备地址:{0} 协议:{1} {2},{3},{4}数据位,{5},{6}停止位", new object[]
			{
				modbusAddr,
				modbusProtocol_Name,
				modbusPort_Name,
				modbusBaudrate_Name,
				modbusDatabits_Name,
				modbusParity_Name,
				modbusStopbits_Name
			});
			this.textBoxCommParams.Text = text;
		}

		/// <summary>
		/// Read buttons share one pattern: they show a message when IsRunning is false, otherwise
		/// they call a helper that queues a request with only the command set. The helpers don't
		/// check on their own, so they rely on the caller's test.
		/// </summary>
		private void buttonGetDeviceInfo_Click(object sender, EventArgs e)
		{
			if (!this.IsRunning())
			{
				MessageBox.Show("尚未启动通信");
				return;
			}
			this.GetDeviceInfo();
		}

		private void GetDeviceInfo()
		{
			CommRequest commReq = new CommRequest();
			commReq.command = (int)ENUM_COMMAND_MEC10.GET_DEVICE_NAMEVERSION;
			this.commService.AddUserRequest(commReq);
		}

		private void buttonGetModInfo_Click(object sender, EventArgs e)
		{
			if (!this.IsRunning())
			{
				MessageBox.Show("尚未启动通信");
				return;
			}
			this.GetModInfo();
		}

		private void GetModInfo()
		{
			CommRequest commReq = new CommRequest();
			commReq.command = (int)ENUM_COMMAND_MEC10.GET_MODINFO;
			this.commService.AddUserRequest(commReq);
		}

		private void buttonGetUsart_Click(object sender, EventArgs e)
		{
			if (!this.IsRunning())
			{
				MessageBox.Show("尚未启动通信");
				return;
			}
			this.GetUsart();
		}

		private void GetUsart()
		{
			CommRequest commReq = new CommRequest();
			commReq.command = (int)ENUM_COMMAND_MEC10.GET_USART;
			this.commService.AddUserRequest(commReq);
		}

		/// <summary>
		/// Builds a SET_USART request of eight words in this order: address, baud rate, protocol,
		/// parity, data bits, stop bits, response delay, active output interval. Each value is
		/// checked as it is added, and any failure returns before AddUserRequest, so a half-filled
		/// request is dropped with the local and never queued.
		/// </summary>
		private void buttonSetUsart_Click(object sender, EventArgs e)
		{
			if (!this.IsRunning())
			{
				MessageBox.Show("尚未启动通信");
				return;
			}
			CommRequest commReq = new CommRequest();
			commReq.command = (int)ENUM_COMMAND_MEC10.SET_USART;
			IList<DataUnion> param = commReq.data;
			ushort wParam;
			try
			{
				// Any text ushort.Parse rejects lands in the catch: empty, negative, above 65535
				// or non-numeric.
				wParam = ushort.Parse(this.textBoxUsartAddress.Text.Trim());
			}
			catch (Exception)
			{
				MessageBox.Show("输入错误!");
				return;
			}
			// Each word starts from default(DataUnion), so no field set for the previous word
			// carries into the next.
			DataUnion du = default(DataUnion);
			du.USHORT16_0 = wParam;
			param.Add(du);
			// The combo boxes are expected to be bound so that SelectedValue is a boxed int. A
			// list with no selection (not read yet, or a value not in the list) sends nothing.
			if (this.comboBoxUsartBaudrate.SelectedValue == null || this.comboBoxUsartProtocol.SelectedValue == null
				|| this.comboBoxUsartParity.SelectedValue == null || this.comboBoxUsartDataBits.SelectedValue == null
				|| this.comboBoxUsartStopBits.SelectedValue == null)
			{
				MessageBox.Show("输入错误!");
				return;
			}
			// SelectedValue is unboxed to int first and then narrowed to ushort. Unboxing a boxed
			// int straight to ushort would throw InvalidCastException.
			wParam = (ushort)((int)this.comboBoxUsartBaudrate.SelectedValue);
			du = default(DataUnion);
			du.USHORT16_0 = wParam;
			param.Add(du);
			wParam = (ushort)((int)this.comboBoxUsartProtocol.SelectedValue);
			du = default(DataUnion);
			du.USHORT16_0 = wParam;
			param.Add(du);
			wParam = (ushort)((int)this.comboBoxUsartParity.SelectedValue);
			du = default(DataUnion);
			du.USHORT16_0 = wParam;
			param.Add(du);
			wParam = (ushort)((int)this.comboBoxUsartDataBits.SelectedValue);
			du = default(DataUnion);
			du.USHORT16_0 = wParam;
			param.Add(du);
			wParam = (ushort)((int)this.comboBoxUsartStopBits.SelectedValue);
			du = default(DataUnion);
			du.USHORT16_0 = wParam;
			param.Add(du);
			try
			{
				wParam = ushort.Parse(this.textBoxUsartResponseDelay.Text.Trim());
				// The range is 0 to 250 inclusive, so 250 passes and 251 shows the range message.
				// The active output interval below has the same limit.
				if (wParam > 250)
				{
					MessageBox.Show("延时响应范围应在0-250之间");
					return;
				}
			}
			catch (Exception)
			{
				MessageBox.Show("输入错误!");
				return;
			}
			du = default(DataUnion);
			du.USHORT16_0 = wParam;
			param.Add(du);
			try
			{
				wParam = ushort.Parse(this.textBoxUsartActiveOutputInterval.Text.Trim());
				if (wParam > 250)
				{
					MessageBox.Show("主动输出时间价格范围应在0-250之间");
					return;
				}
			}
			catch (Exception)
			{
				MessageBox.Show("输入错误!");
				return;
			}
			du = default(DataUnion);
			du.USHORT16_0 = wParam;
			param.Add(du);
			this.commService.AddUserRequest(commReq);
		}

		private void buttonFillModInfo_Click(object sender, EventArgs e)
		{
			this.FillModInfo();
		}

		/// <summary>
		/// Pre-fills the module info fields with the manufacture date and time from the local clock
		/// and a serial number one above the current one. Fields are not zero-padded, so 9:05 shows
		/// as 9:5; SetModInfo parses numbers, so it accepts this form.
		/// </summary>
		private void FillModInfo()
		{
			DateTime dt = DateTime.Now;
			this.textBoxDeviceManuDate.Text = string.Format("{0}-{1}-{2}", dt.Year, dt.Month, dt.Day);
			this.textBoxDeviceManuTime.Text = string.Format("{0}:{1}", dt.Hour, dt.Minute);
			string device_serNo_Str = this.textBoxDeviceSerNo.Text.Trim();
			// An empty box is seeded with 1068 and then falls through to the increment, so a blank
			// box ends up showing 1069.
			if (device_serNo_Str.Equals(""))
			{
				device_serNo_Str = (this.textBoxDeviceSerNo.Text = "1068");
			}
			try
			{
				// ushort.Parse rejects negatives and anything above 65535, and that sends control
				// to the fallback. The increment stays a ushort, so 65535 wraps to 0.
				ushort wordVal = ushort.Parse(device_serNo_Str);
				wordVal++;
				this.textBoxDeviceSerNo.Text = wordVal.ToString();
			}
			catch (Exception)
			{
				// Text that won't parse is reset to 1068 without the increment, unlike the blank
				// case.
				device_serNo_Str = (this.textBoxDeviceSerNo.Text = "1068");
			}
		}

		/// <summary>
		/// Unlike the read buttons, Set handlers call the setter directly, and each setter does its
		/// own IsRunning check.
		/// </summary>
		private void buttonSetModInfo_Click(object sender, EventArgs e)
		{
			this.SetModInfo();
		}

		/// <summary>
		/// Sends SET_MODINFO as four words: the year, then month and day packed as high and low
		/// byte, then hour and minute packed the same way, then the serial number.
		/// </summary>
		private void SetModInfo()
		{
			if (!this.IsRunning())
			{
				MessageBox.Show("尚未启动通信");
				return;
			}
			CommRequest commReq = new CommRequest();
			commReq.command = (int)ENUM_COMMAND_MEC10.SET_MODINFO;
			IList<DataUnion> param = commReq.data;
			// The date must be "year-month-day" and the time must be "hour:minute", the formats
			// FillModInfo writes. Any other text shows a message and nothing is sent.
			ushort wordValHi, wordValMidHi, wordValMidLO, wordValLOHi, wordValLOLo, wordValLO;
			try
			{
				string manuf_date = this.textBoxDeviceManuDate.Text.Trim();
				string[] splitStrArray = manuf_date.Split(new char[]
				{
					'-'
				});
				wordValHi = ushort.Parse(splitStrArray[0]);
				wordValMidHi = ushort.Parse(splitStrArray[1]);
				wordValMidLO = ushort.Parse(splitStrArray[2]);
				string manuf_time = this.textBoxDeviceManuTime.Text.Trim();
				splitStrArray = manuf_time.Split(new char[]
				{
					':'
				});
				wordValLOHi = ushort.Parse(splitStrArray[0]);
				wordValLOLo = ushort.Parse(splitStrArray[1]);
				wordValLO = ushort.Parse(this.textBoxDeviceSerNo.Text.Trim());
			}
			catch (Exception)
			{
				MessageBox.Show("输入错误!");
				return;
			}
			DataUnion commParams = default(DataUnion);
			commParams.USHORT16_0 = wordValHi;
			param.Add(commParams);
			commParams = default(DataUnion);
			// Month goes in the high byte and day in the low byte. For example, 3 and 4 give
			// 3*256+4 = 772 (0x0304). Each packed field is expected to fit in one byte (0-255),
			// because the ushort cast keeps only the low 16 bits of the sum.
			commParams.USHORT16_0 = (ushort)((int)wordValMidHi * 256 + (int)wordValMidLO);
			param.Add(commParams);
			commParams = default(DataUnion);
			// Time is packed the same way: hour 9 and minute 30 give 9*256+30 = 2334.
			commParams.USHORT16_0 = (ushort)((int)wordValLOHi * 256 + (int)wordValLOLo);
			param.Add(commParams);
			commParams = default(DataUnion);
			commParams.USHORT16_0 = wordValLO;
			param.Add(commParams);
			this.commService.AddUserRequest(commReq);
		}

		/// <summary>
		/// Uses the same RefreshDeviceParams call as buttonRefreshAllParams_Click.
		/// </summary>
		private void buttonGetChnlParams_Click(object sender, EventArgs e)
		{
			if (!this.IsRunning())
			{
				MessageBox.Show("尚未启动通信");
				return;
			}
			this.RefreshDeviceParams();
		}

		/// <summary>
		/// Asks the service to stop, then blocks the UI thread for 500 ms before resetting the
		/// buttons and progress bar. Clearing commService last makes IsRunning return false, after
		/// which every guarded handler refuses to send. deviceCommParams is cleared too, so
		/// setCommParams can't run until it is assigned again.
		/// </summary>
		public void Stop()
		{
			// The null check lets Stop run when communication never started, and the UI reset
			// below still happens.
			if (this.commService != null)
			{
				this.commService.RequestStop();
			}
			System.Threading.Thread.Sleep(500);
			this.buttonStartComm.Enabled = true;
			this.buttonStopComm.Enabled = false;
			this.deviceCommParams = null;
			this.progressBar.Style = ProgressBarStyle.Blocks;
			this.commService = null;
		}

		/// <summary>
		/// Running means only that a service object is held; no link state is checked.
		/// </summary>
		public bool IsRunning()
		{
			return this.commService != null;
		}

		/// <summary>
		/// Maps the native focus handle back to a WinForms control. The result is null when
		/// GetFocus gives a zero handle.
		/// </summary>
		private Control GetFocusedControl()
		{
			Control focusedControl = null;

			// To get hold of the focused control:
			IntPtr focusedHandle = UCMEC10.GetFocus();
			if (focusedHandle != IntPtr.Zero)
				// Note that if the focused Control is not a .Net control, then this will return null.
				focusedControl = Control.FromHandle(focusedHandle);
			return focusedControl;
		}

		/// <summary>
		/// Queued through AddCommonRequest rather than AddUserRequest, as GetMSV is. It has no
		/// IsRunning check, so commService must be non-null when it is called.
		/// </summary>
		private void GetFactoryRawAD()
		{
			CommRequest commReq = new CommRequest();
			commReq.command = (int)ENUM_COMMAND_MEC10.GET_FACTORYRAWAD;
			this.commService.AddCommonRequest(commReq);
		}

		private void buttonGetMSV_Click(object sender, EventArgs e)
		{
			if (!this.IsRunning())
			{
				MessageBox.Show("尚未启动通信");
				return;
			}
			this.GetMSV();
		}

		/// <summary>
		/// Uses the same queue as GetFactoryRawAD, and the click handler above supplies the running
		/// check.
		/// </summary>
		private void GetMSV()
		{
			CommRequest commReq = new CommRequest();
			commReq.command = (int)ENUM_COMMAND_MEC10.GET_MEASVALUE;
			this.commService.AddCommonRequest(commReq);
		}

		private void buttonRefreshAllParams_Click(object sender, EventArgs e)
		{
			if (!this.IsRunning())
			{
				MessageBox.Show("尚未启动通信");
				return;
			}
			this.RefreshDeviceParams();
		}

		private void buttonUnlock_Click(object sender, EventArgs e)
		{
			if (!this.IsRunning())
			{
				MessageBox.Show("尚未启动通信");
				return;
			}
			this.SetDebugEnablePassword();
		}

		/// <summary>
		/// Sends the two fixed MEC10DataModel words, PASSWORD1 then PASSWORD2, together in one
		/// request.
		/// </summary>
		private void SetDebugEnablePassword()
		{
			CommRequest commReq = new CommRequest();
			commReq.command = (int)ENUM_COMMAND_MEC10.SET_DEBUGENABLE_PASSWORD;
			IList<DataUnion> param = commReq.data;
			DataUnion du = default(DataUnion);
			du.USHORT16_0 = MEC10DataModel.DEBUGENABLE_PASSWORD1;
			param.Add(du);
			du = default(DataUnion);
			du.USHORT16_0 = MEC10DataModel.DEBUGENABLE_PASSWORD2;
			param.Add(du);
			this.commService.AddUserRequest(commReq);
		}

		private void buttonGetSensorType_Click(object sender, EventArgs e)
		{
			if (!this.IsRunning())
			{
				MessageBox.Show("尚未启动通信");
				return;
			}
			this.GetSensorType();
		}

		private void GetSensorType()
		{
			CommRequest commReq = new CommRequest();
			commReq.command = (int)ENUM_COMMAND_MEC10.GET_SENSORTYPE;
			this.commService.AddUserRequest(commReq);
		}

		private void buttonSetSensorType_Click(object sender, EventArgs e)
		{
			this.SetSensorType();
		}

		/// <summary>
		/// Sends the selected sensor type as a single word. A combo with no selection has a null
		/// SelectedValue and stops here. SetOutputType, SetECUpperRange and SetMSUpperRange repeat
		/// this shape for their own combos.
		/// </summary>
		private void SetSensorType()
		{
			if (!this.IsRunning())
			{
				MessageBox.Show("尚未启动通信");
				return;
			}
			if (this.comboBoxSensorType.SelectedValue == null)
			{
				MessageBox.Show("输入错误!");
				return;
			}
			CommRequest commReq = new CommRequest();
			commReq.command = (int)ENUM_COMMAND_MEC10.SET_SENSORTYPE;
			IList<DataUnion> param = commReq.data;
			DataUnion du = default(DataUnion);
			du.USHORT16_0 = (ushort)((int)this.comboBoxSensorType.SelectedValue);
			param.Add(du);
			this.commService.AddUserRequest(commReq);
		}

		private void buttonGetOutputType_Click(object sender, EventArgs e)
		{
			if (!this.IsRunning())
			{
				MessageBox.Show("尚未启动通信");
				return;
			}
			this.GetOutputType();
		}

		private void GetOutputType()
		{
			CommRequest commReq = new CommRequest();
			commReq.command = (int)ENUM_COMMAND_MEC10.GET_OUTPUTTYPE;
			this.commService.AddUserRequest(commReq);
		}

		private void buttonSetOutputType_Click(object sender, EventArgs e)
		{
			this.SetOutputType();
		}

		private void SetOutputType()
		{
			if (!this.IsRunning())
			{
				MessageBox.Show("尚未启动通信");
				return;
			}
			if (this.comboBoxOutputType.SelectedValue == null)
			{
				MessageBox.Show("输入错误!");
				return;
			}
			CommRequest commReq = new CommRequest();
			commReq.command = (int)ENUM_COMMAND_MEC10.SET_OUTPUTTYPE;
			IList<DataUnion> param = commReq.data;
			DataUnion du = default(DataUnion);
			du.USHORT16_0 = (ushort)((int)this.comboBoxOutputType.SelectedValue);
			param.Add(du);
			this.commService.AddUserRequest(commReq);
		}

		private void buttonGetECUpperRange_Click(object sender, EventArgs e)
		{
			if (!this.IsRunning())
			{
				MessageBox.Show("尚未启动通信");
				return;
			}
			this.GetECUpperRange();
		}

		private void GetECUpperRange()
		{
			CommRequest commReq = new CommRequest();
			commReq.command = (int)ENUM_COMMAND_MEC10.GET_ECUPPERRANGE;
			this.commService.AddUserRequest(commReq);
		}

		private void buttonGetMSUpperRange_Click(object sender, EventArgs e)
		{
			if (!this.IsRunning())
			{
				MessageBox.Show("尚未启动通信");
				return;
			}
			this.GetMSUpperRange();
		}

		private void GetMSUpperRange()
		{
			CommRequest commReq = new CommRequest();
			commReq.command = (int)ENUM_COMMAND_MEC10.GET_MSUPPERRANGE;
			this.commService.AddUserRequest(commReq);
		}

		private void buttonSetMSUpperRange_Click(object sender, EventArgs e)
		{
			this.SetMSUpperRange();
		}

		private void SetMSUpperRange()
		{
			if (!this.IsRunning())
			{
				MessageBox.Show("尚未启动通信");
				return;
			}
			if (this.comboBoxMSUpperRange.SelectedValue == null)
			{
				MessageBox.Show("输入错误!");
				return;
			}
			CommRequest commReq = new CommRequest();
			commReq.command = (int)ENUM_COMMAND_MEC10.SET_MSUPPERRANGE;
			IList<DataUnion> param = commReq.data;
			DataUnion du = default(DataUnion);
			du.USHORT16_0 = (ushort)((int)this.comboBoxMSUpperRange.SelectedValue);
			param.Add(du);
			this.commService.AddUserRequest(commReq);
		}

		private void buttonSetECUpperRange_Click(object sender, EventArgs e)
		{
			this.SetECUpperRange();
		}

		private void SetECUpperRange()
		{
			if (!this.IsRunning())
			{
				MessageBox.Show("尚未启动通信");
				return;
			}
			if (this.comboBoxECUpperRange.SelectedValue == null)
			{
				MessageBox.Show("输入错误!");
				return;
			}
			CommRequest commReq = new CommRequest();
			commReq.command = (int)ENUM_COMMAND_MEC10.SET_ECUPPERRANGE;
			IList<DataUnion> param = commReq.data;
			DataUnion du = default(DataUnion);
			du.USHORT16_0 = (ushort)((int)this.comboBoxECUpperRange.SelectedValue);
			param.Add(du);
			this.commService.AddUserRequest(commReq);
		}

		/// <summary>
		/// Queues up to five separate requests in turn. The first four setters each check IsRunning
		/// and their selection on their own. When communication isn't running, each of those four
		/// shows the same message, and a missing selection skips only that setting.
		/// </summary>
		private void buttonSetAll1_Click(object sender, EventArgs e)
		{
			this.SetSensorType();
			this.SetOutputType();
			this.SetECUpperRange();
			this.SetMSUpperRange();
			this.SetVwcEcCompensate();
		}

		private void UCMEC10_KeyDown(object sender, KeyEventArgs e)
		{
		}

		/// <summary>
		/// A spin box writes only when IsSpinProcessed is true, and it clears the flag after one
		/// send. Any Value change made while the flag is false therefore stays local. Each handler
		/// targets the DAC calibration register named by its MEC10DataModel index.
		/// </summary>
		private void nudVLOT_ValueChanged(object sender, EventArgs e)
		{
			if (this.IsSpinProcessed)
			{
				// The explicit decimal-to-ushort conversion drops any fraction, so 12.7 becomes
				// 12.
				ushort val = (ushort)this.nudVLOT.Value;
				this.SetDacCalib(MEC10DataModel.MBR_DACCALIBIDX_VLOT, val);
				this.IsSpinProcessed = false;
			}
		}

		/// <summary>
		/// Same flow as nudVLOT_ValueChanged, writing to MBR_DACCALIBIDX_VHIT.
		/// </summary>
		private void nudVHIT_ValueChanged(object sender, EventArgs e)
		{
			if (this.IsSpinProcessed)
			{
				ushort val = (ushort)this.nudVHIT.Value;
				this.SetDacCalib(MEC10DataModel.MBR_DACCALIBIDX_VHIT, val);
				this.IsSpinProcessed = false;
			}
		}

		private void nudVLOM_ValueChanged(object sender, EventArgs e)
		{
			if (this.IsSpinProcessed)
			{
				ushort val = (ushort)this.nudVLOM.Value;
				this.SetDacCalib(MEC10DataModel.MBR_DACCALIBIDX_VLOM, val);
				this.IsSpinProcessed = false;
			}
		}

		private void nudVHIM_ValueChanged(object sender, EventArgs e)
		{
			if (this.IsSpinProcessed)
			{
				ushort val = (ushort)this.nudVHIM.Value;
				this.SetDacCalib(MEC10DataModel.MBR_DACCALIBIDX_VHIM, val);
				this.IsSpinProcessed = false;
			}
		}

		private void nudILOT_ValueChanged(object sender, EventArgs e)
		{
			if (this.IsSpinProcessed)
			{
				ushort val = (ushort)this.nudILOT.Value;
				this.SetDacCalib(MEC10DataModel.MBR_DACCALIBIDX_ILOT, val);
				this.IsSpinProcessed = false;
			}
		}

		private void nudIHIT_ValueChanged(object sender, EventArgs e)
		{
			if (this.IsSpinProcessed)
			{
				ushort val = (ushort)this.nudIHIT.Value;
				this.SetDacCalib(MEC10DataModel.MBR_DACCALIBIDX_IHIT, val);
				this.IsSpinProcessed = false;
			}
		}

		private void nudILOM_ValueChanged(object sender, EventArgs e)
		{
			if (this.IsSpinProcessed)
			{
				ushort val = (ushort)this.nudILOM.Value;
				this.SetDacCalib(MEC10DataModel.MBR_DACCALIBIDX_ILOM, val);
				this.IsSpinProcessed = false;
			}
		}

		private void nudIHIM_ValueChanged(object sender, EventArgs e)
		{
			if (this.IsSpinProcessed)
			{
				ushort val = (ushort)this.nudIHIM.Value;
				this.SetDacCalib(MEC10DataModel.MBR_DACCALIBIDX_IHIM, val);
				this.IsSpinProcessed = false;
			}
		}

		/// <summary>
		/// The register index goes into startReference and the value into one data word, so each
		/// request writes one register.
		/// </summary>
		private void SetDacCalib(ushort dacCalibRegister, ushort value)
		{
			if (!this.IsRunning())
			{
				MessageBox.Show("尚未启动通信");
				return;
			}
			CommRequest commReq = new CommRequest();
			commReq.command = (int)ENUM_COMMAND_MEC10.SET_DACCALIB;
			commReq.startReference = dacCalibRegister;
			IList<DataUnion> param = commReq.data;
			DataUnion du = default(DataUnion);
			du.USHORT16_0 = value;
			param.Add(du);
			this.commService.AddUserRequest(commReq);
		}

		private void buttonGetDacCalib(object sender, EventArgs e)
		{
			if (!this.IsRunning())
			{
				MessageBox.Show("尚未启动通信");
				return;
			}
			this.GetDacCalib();
		}

		private void GetDacCalib()
		{
			CommRequest commReq = new CommRequest();
			commReq.command = (int)ENUM_COMMAND_MEC10.GET_DACCALIB;
			this.commService.AddUserRequest(commReq);
		}

		/// <summary>
		/// Each DAC mode button passes a MEC10DataModel constant to SetDacMode, and SetDacMode does
		/// the running check.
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

		private void SetDacMode(ushort dacMode)
		{
			if (!this.IsRunning())
			{
				MessageBox.Show("尚未启动通信");
				return;
			}
			CommRequest commReq = new CommRequest();
			commReq.command = (int)ENUM_COMMAND_MEC10.SET_DACMODE;
			IList<DataUnion> param = commReq.data;
			DataUnion du = default(DataUnion);
			du.USHORT16_0 = dacMode;
			param.Add(du);
			this.commService.AddUserRequest(commReq);
		}

		/// <summary>
		/// Has no IsRunning check, so commService must be non-null when it is called.
		/// </summary>
		private void GetDacMode()
		{
			CommRequest commReq = new CommRequest();
			commReq.command = (int)ENUM_COMMAND_MEC10.GET_DACMODE;
			this.commService.AddUserRequest(commReq);
		}

		private void checkBoxLockTableData_CheckedChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Sends the fixed value 65535 for index 0 instead of a typed value.
		/// buttonSetECCalib3_Click does the same for index 1.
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
		/// Sends the number typed in textBoxECCalib0 for index 0. Parsing happens before
		/// SetECCalib's running check, so bad input is reported first and nothing is sent.
		/// </summary>
		private void buttonSetEC0_Click(object sender, EventArgs e)
		{
			ushort value;
			try
			{
				value = ushort.Parse(this.textBoxECCalib0.Text.Trim());
			}
			catch (Exception)
			{
				MessageBox.Show("标定值输入错误");
				return;
			}
			this.SetECCalib(0, value);
		}

		private void buttonSetEC3_Click(object sender, EventArgs e)
		{
			ushort value;
			try
			{
				value = ushort.Parse(this.textBoxECCalib3.Text.Trim());
			}
			catch (Exception)
			{
				MessageBox.Show("标定值输入错误");
				return;
			}
			this.SetECCalib(1, value);
		}

		/// <summary>
		/// ecIdx goes into the request's channel field, not the data words, so the value always
		/// travels as the single data word. The buttons here pass only 0 or 1.
		/// </summary>
		private void SetECCalib(short ecIdx, ushort value)
		{
			if (!this.IsRunning())
			{
				MessageBox.Show("尚未启动通信");
				return;
			}
			CommRequest commReq = new CommRequest();
			commReq.command = (int)ENUM_COMMAND_MEC10.SET_ECCALIB;
			commReq.channel = ecIdx;
			IList<DataUnion> param = commReq.data;
			DataUnion du = default(DataUnion);
			du.USHORT16_0 = value;
			param.Add(du);
			this.commService.AddUserRequest(commReq);
		}

		private void buttonGetECCalib_Click(object sender, EventArgs e)
		{
			if (!this.IsRunning())
			{
				MessageBox.Show("尚未启动通信");
				return;
			}
			this.GetECCalib();
		}

		private void GetECCalib()
		{
			CommRequest commReq = new CommRequest();
			commReq.command = (int)ENUM_COMMAND_MEC10.GET_ECCALIB;
			this.commService.AddUserRequest(commReq);
		}

		private void buttonGetCalibAir_Click(object sender, EventArgs e)
		{
			if (!this.IsRunning())
			{
				MessageBox.Show("尚未启动通信");
				return;
			}
			this.GetCalibAir();
		}

		private void GetCalibAir()
		{
			CommRequest commReq = new CommRequest();
			commReq.command = (int)ENUM_COMMAND_MEC10.GET_ENGCALIBAIR;
			this.commService.AddUserRequest(commReq);
		}

		private void buttonSetCalibAir_Click(object sender, EventArgs e)
		{
			this.SetCalibAir();
		}

		/// <summary>
		/// SET_ENGCALIBAIR carries the fixed 65535 here, while SetAir sends the same command with
		/// the number typed in textBoxCalibAir. SetCalibWater and SetWater pair up the same way for
		/// SET_ENGCALIBWATER.
		/// </summary>
		private void SetCalibAir()
		{
			if (!this.IsRunning())
			{
				MessageBox.Show("尚未启动通信");
				return;
			}
			CommRequest commReq = new CommRequest();
			commReq.command = (int)ENUM_COMMAND_MEC10.SET_ENGCALIBAIR;
			IList<DataUnion> param = commReq.data;
			DataUnion du = default(DataUnion);
			du.USHORT16_0 = 65535;
			param.Add(du);
			this.commService.AddUserRequest(commReq);
		}

		private void buttonSetAir_Click(object sender, EventArgs e)
		{
			this.SetAir();
		}

		/// <summary>
		/// The running check comes before parsing here, the reverse of buttonSetEC0_Click.
		/// </summary>
		private void SetAir()
		{
			if (!this.IsRunning())
			{
				MessageBox.Show("尚未启动通信");
				return;
			}
			ushort value;
			try
			{
				value = ushort.Parse(this.textBoxCalibAir.Text.Trim());
			}
			catch (Exception)
			{
				MessageBox.Show("标定值输入错误");
				return;
			}
			CommRequest commReq = new CommRequest();
			commReq.command = (int)ENUM_COMMAND_MEC10.SET_ENGCALIBAIR;
			IList<DataUnion> param = commReq.data;
			DataUnion du = default(DataUnion);
			du.USHORT16_0 = value;
			param.Add(du);
			this.commService.AddUserRequest(commReq);
		}

		private void buttonSetWater_Click(object sender, EventArgs e)
		{
			this.SetWater();
		}

		private void SetWater()
		{
			if (!this.IsRunning())
			{
				MessageBox.Show("尚未启动通信");
				return;
			}
			ushort value;
			try
			{
				value = ushort.Parse(this.textBoxCalibWater.Text.Trim());
			}
			catch (Exception)
			{
				MessageBox.Show("标定值输入错误");
				return;
			}
			CommRequest commReq = new CommRequest();
			commReq.command = (int)ENUM_COMMAND_MEC10.SET_ENGCALIBWATER;
			IList<DataUnion> param = commReq.data;
			DataUnion du = default(DataUnion);
			du.USHORT16_0 = value;
			param.Add(du);
			this.commService.AddUserRequest(commReq);
		}

		private void buttonGetCalibWater_Click(object sender, EventArgs e)
		{
			if (!this.IsRunning())
			{
				MessageBox.Show("尚未启动通信");
				return;
			}
			this.GetCalibWater();
		}

		private void GetCalibWater()
		{
			CommRequest commReq = new CommRequest();
			commReq.command = (int)ENUM_COMMAND_MEC10.GET_ENGCALIBWATER;
			this.commService.AddUserRequest(commReq);
		}

		private void buttonSetCalibWater_Click(object sender, EventArgs e)
		{
			this.SetCalibWater();
		}

		private void SetCalibWater()
		{
			if (!this.IsRunning())
			{
				MessageBox.Show("尚未启动通信");
				return;
			}
			CommRequest commReq = new CommRequest();
			commReq.command = (int)ENUM_COMMAND_MEC10.SET_ENGCALIBWATER;
			IList<DataUnion> param = commReq.data;
			DataUnion du = default(DataUnion);
			du.USHORT16_0 = 65535;
			param.Add(du);
			this.commService.AddUserRequest(commReq);
		}

		private void buttonGetAQParamType_Click(object sender, EventArgs e)
		{
			if (!this.IsRunning())
			{
				MessageBox.Show("尚未启动通信");
				return;
			}
			this.GetAQParamType();
		}

		private void GetAQParamType()
		{
			CommRequest commReq = new CommRequest();
			commReq.command = (int)ENUM_COMMAND_MEC10.GET_AQPARAMTYPE;
			this.commService.AddUserRequest(commReq);
		}

		private void buttonGetSoilType_Click(object sender, EventArgs e)
		{
			if (!this.IsRunning())
			{
				MessageBox.Show("尚未启动通信");
				return;
			}
			this.GetSoilType();
		}

		private void GetSoilType()
		{
			CommRequest commReq = new CommRequest();
			commReq.command = (int)ENUM_COMMAND_MEC10.GET_SOILTYPE;
			this.commService.AddUserRequest(commReq);
		}

		private void buttonSetAQParamType_Click(object sender, EventArgs e)
		{
			this.SetAQParamType();
		}

		/// <summary>
		/// Sends two words in one request, AQ param 0 then AQ param 1. If either combo has no
		/// selection, neither word is sent.
		/// </summary>
		private void SetAQParamType()
		{
			if (!this.IsRunning())
			{
				MessageBox.Show("尚未启动通信");
				return;
			}
			if (this.comboBoxAQParam0.SelectedValue == null || this.comboBoxAQParam1.SelectedValue == null)
			{
				MessageBox.Show("输入错误!");
				return;
			}
			CommRequest commReq = new CommRequest();
			commReq.command = (int)ENUM_COMMAND_MEC10.SET_AQPARAMTYPE;
			IList<DataUnion> param = commReq.data;
			DataUnion du = default(DataUnion);
			du.USHORT16_0 = (ushort)((int)this.comboBoxAQParam0.SelectedValue);
			param.Add(du);
			du = default(DataUnion);
			du.USHORT16_0 = (ushort)((int)this.comboBoxAQParam1.SelectedValue);
			param.Add(du);
			this.commService.AddUserRequest(commReq);
		}

		/// <summary>
		/// Like the other Set handlers, this goes straight to its setter and has no running check
		/// of its own.
		/// </summary>
		private void buttonSetSoilType_Click(object sender, EventArgs e)
		{
			this.SetSoilType();
		}
	}
}
