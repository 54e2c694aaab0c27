/*
 * Turns the control's inputs into device commands and queues each as a CommRequest on commService.
 * Setters check IsRunning, parse and range-check the text or combo inputs, scale each value into a
 * 16-bit word and queue one request; any bad input shows a message and queues nothing for that
 * request. Getters queue a request with no data words. Some Get buttons check IsRunning before
 * queuing two reads in order. The three label clicks only cycle the EC, salt and TDS unit fields
 * through three values each.
 */
using System;
using System.Windows.Forms;

using Com.DrasaRen.MSOneSet.Common;

namespace Com.DrasaRen.MSOneSet.GUI.MT10
{
	public partial class UCMT10 : UserControl, ICommController
	{
		/// <summary>
		/// Queues command 0x31 with six words in a fixed order: soil type, temperature unit, EC
		/// temperature coefficient, salt coefficient, TDS coefficient, EC measuring method. The
		/// three numeric fields are checked one after another, and the first failure returns before
		/// any request is built.
		/// </summary>
		private void SetSoilType()
		{
			if(!IsRunning())
			{
				MessageBox.Show("尚未启动通信");
				return;
			}
			
			float ecTempCoff;
			try
			{
				ecTempCoff = float.Parse(textBoxECTempCoff.Text.Trim());
				if(ecTempCoff < 0 || ecTempCoff > 10)
				{
					MessageBox.Show("电导温度系数需在0.0%-10.0%之间");
					return;
				}
				else
				{
					// The 0.0–10.0 percent coefficient is sent in tenths, so 2.5 becomes 25 and
					// the largest value is 100.
					ecTempCoff *= 10; // -- 注意比例
				}
			}
			catch (Exception e)
			{
				MessageBox.Show("电导温度系数输入错误");
				return;
			}
			
			float saltCoff;
			try
			{
				saltCoff = float.Parse(textBoxSaltCoff.Text.Trim());
				if(saltCoff < 0 || saltCoff > 1)
				{
					MessageBox.Show("盐度系数需在0.0-1.00之间");
					return;
				}
				else
				{
					// The coefficient is sent in hundredths, so 0.55 becomes 55; the fraction
					// beyond two places is rounded off.
					saltCoff *= 100;
				}
			}
			catch (Exception e)
			{
				MessageBox.Show("盐度系数输入错误");
				return;
			}
			
			float tdsCoff;
			try
			{
				tdsCoff = float.Parse(textBoxTdsCoff.Text.Trim());
				if(tdsCoff < 0 || tdsCoff > 1)
				{
					MessageBox.Show("TDS系数需在0.0-1.00之间");
					return;
				}
				else
				{
					// Sent in hundredths like the salt coefficient, so 0.5 becomes 50 and the
					// largest value is 100.
					tdsCoff *= 100;
				}
			}
			catch (Exception e)
			{
				MessageBox.Show("TDS系数输入错误");
				return;
			}	
			// The casts below unbox SelectedValue as int, so each combo must have a selection and
			// an int value; a null value is caught here instead.
			if(comboBoxSoilType.SelectedValue == null || comboBoxTempUnit.SelectedValue == null || comboBoxECMeasMethod.SelectedValue == null)
			{
				MessageBox.Show("输入错误!");
				return;
			}
			
			// 命令+6个参数
			CommRequest request = new CommRequest();
			// Like the other write codes in this file (0x10E, 0x110, 0x112, 0x114, 0x100), this
			// one sits one above a read code.
			request.command = 0x30+1;
			request.data.Add(new DataUnion{ USHORT16_0 = (ushort)(int)comboBoxSoilType.SelectedValue});
			request.data.Add(new DataUnion{ USHORT16_0 = (ushort)(int)comboBoxTempUnit.SelectedValue});			
			request.data.Add(new DataUnion{ USHORT16_0 = (ushort)Math.Round(ecTempCoff) });
			// Math.Round sends a midpoint to the even neighbour, so a salt coefficient of 0.125
			// (12.5) is sent as 12.
			request.data.Add(new DataUnion{ USHORT16_0 = (ushort)Math.Round(saltCoff) });
			request.data.Add(new DataUnion{ USHORT16_0 = (ushort)Math.Round(tdsCoff) });
			request.data.Add(new DataUnion{ USHORT16_0 = (ushort)(int)comboBoxECMeasMethod.SelectedValue});

			commService.AddUserRequest(request);
		}
		
		void buttonGetTempCalib_Click(object sender, EventArgs e)
		{
			if(!IsRunning())
			{
				MessageBox.Show("尚未启动通信");
				return;
			}
			GetTempCalib();
		}
		
		/// <summary>
		/// The caller has already checked IsRunning; this queues the read with no data words.
		/// </summary>
		private void GetTempCalib()
		{
			// 命令+0个参数
			CommRequest request = new CommRequest();
			request.command = 0xFF; // 0xff 温度校准
			commService.AddUserRequest(request);
		}
		
		void buttonSetTempCalib_Click(object sender, EventArgs e)
		{
			SetTempCalib();
		}
		
		private void SetTempCalib()
		{
			if(!IsRunning())
			{
				MessageBox.Show("尚未启动通信");
				return;
			}
			
			float tempCalibData;
			try
			{
				tempCalibData = float.Parse(textBoxTempCalib.Text.Trim());
				// The offset is sent in hundredths as a signed word, so 1.25 becomes 125; one that
				// does not fit (beyond ±327.67) is refused as an input error.
				tempCalibData = checked((short)Math.Round(tempCalibData * 100)); // -- 注意比例
			}
			catch (Exception ee)
			{
				MessageBox.Show("温度校准输入错误");
				return;
			}
			
			// 命令+1个参数
			CommRequest request = new CommRequest();
			request.command = 0x100; // 0x100 温度校准 只写
			// tempCalibData already holds the rounded whole value, so this rounding changes
			// nothing. Casting through short keeps the two's-complement bits, so -1.5 becomes -150
			// and is sent as 0xFF6A.
			request.data.Add(new DataUnion{ USHORT16_0 = (ushort)(short)Math.Round(tempCalibData)});
			commService.AddUserRequest(request);
		}
		
		// =============================== 切换单位 =============================
		
		// -- 切换电导单位
		void labelECUnit_Click(object sender, EventArgs e)
		{
			// Cycles µS/cm to dS/m to mS/cm and back; any other value restarts at µS/cm.
			if(ecUnit == MT10DataModel.ECUNIT_US_CM)
			{
				ecUnit = MT10DataModel.ECUNIT_DS_M;
			}
			else if (ecUnit == MT10DataModel.ECUNIT_DS_M)
			{
				ecUnit = MT10DataModel.ECUNIT_MS_CM;
			}
			else
			{
				ecUnit = MT10DataModel.ECUNIT_US_CM;
			}
		}
		
		// -- 切换盐度单位
		void labelSaltUnit_Click(object sender, EventArgs e)
		{
			// Cycles mg/L to ppm to ppt and back; any other value restarts at mg/L.
			if(saltUnit == MT10DataModel.SALTUNIT_MG_L)
			{
				saltUnit = MT10DataModel.SALTUNIT_PPM;
			}
			else if (saltUnit == MT10DataModel.SALTUNIT_PPM)
			{
				saltUnit = MT10DataModel.SALTUNIT_PPT;
			}
			else
			{
				saltUnit = MT10DataModel.SALTUNIT_MG_L;
			}
		}
		
		// -- 切换TDS单位
		void labelTDSUnit_Click(object sender, EventArgs e)
		{
			// Same three-step cycle as the salt unit, applied to tdsUnit.
			if(tdsUnit == MT10DataModel.TDSUNIT_MG_L)
			{
				tdsUnit = MT10DataModel.TDSUNIT_PPM;
			}
			else if (tdsUnit == MT10DataModel.TDSUNIT_PPM)
			{
				tdsUnit = MT10DataModel.TDSUNIT_PPT;
			}
			else
			{
				tdsUnit = MT10DataModel.TDSUNIT_MG_L;
			}
		}
		
		// ================ 自定义VWC ==========================
		void buttonGetVWCUDF_Click(object sender, EventArgs e)
		{
			if(!IsRunning())
			{
				MessageBox.Show("尚未启动通信");
				return;
			}
			// Queues the breakpoint read before the coefficient read.
			GetEpsilonCalibSeg();
			GetEpsilonCalibSegCoff();
		}
		
		// 分段交点
		private void GetEpsilonCalibSeg()
		{
			// 命令+0个参数
			CommRequest request = new CommRequest();
			request.command = 0x10D; // 0x10D	介电常数分段校准点
			commService.AddUserRequest(request);
		}
		
		// 系数
		private void GetEpsilonCalibSegCoff()
		{
			// 命令+0个参数
			CommRequest request = new CommRequest();
			request.command = 0x10F; // 0x10F	介电常数分段校准系数
			commService.AddUserRequest(request);
		}
		
		void buttonSetVWCUDF_Click(object sender, EventArgs e)
		{
			// The two calls run on their own, so a rejected breakpoint entry does not stop the
			// coefficients from being queued.
			SetEpsilonCalibSeg();
			SetEpsilonCalibSegCoff();
		}
		
		// 分段交点
		private void SetEpsilonCalibSeg()
		{
			if(!IsRunning())
			{
				MessageBox.Show("尚未启动通信");
				return;
			}
			
			try
			{
				// +分段校准点
				CommRequest request = new CommRequest();
				request.command = 0x10D+1;
				
				// max starts at -1 so a first value of 0 passes. Each later value must be strictly
				// greater than the one before, so 1.0 followed by 1.0 is rejected.
				float max = -1;
				for(int i=0; i<arrayEpCalibSeg.Length; i++)
				{
					float value = float.Parse(arrayEpCalibSeg[i].Text.Trim());
					if(value < 0)
					{
						throw new Exception("分段点数据应大于0.88");
					}
					if(value > 81.88)
					{
						throw new Exception("分段点数据应小于81.88");
					}
					if(value > max)
					{
						max = value;
					}
					else
					{
						throw new Exception("分段点数据应按照从小到大顺序排列");
					}
					// The value is scaled by 100 and rounded to the nearest hundredth; at most 81.88
					// gives 8188.
					ushort voff = (ushort)Math.Round(value * 100d);
					request.data.Add(new DataUnion{ USHORT16_0 = voff});
				}
				
				// The request is reached only when every box passed. Any throw, including a parse
				// failure, shows its message, and nothing is sent.
				commService.AddUserRequest(request);
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message);
			}
		}
		
		// 系数
		private void SetEpsilonCalibSegCoff()
		{
			try
			{
				// +16个分段校准系数
				CommRequest request = new CommRequest();
				request.command = 0x10F+1;
				
				for(int i=0; i<4; i++)
				{
					for(int j=0; j<4; j++)
					{
						float value = float.Parse(arrayEpCalibSegCoff[i][j].Text.Trim());
						// Each float is split into its four bytes through DataUnion and sent as
						// two words: bytes 0 and 1, then bytes 2 and 3. The grid therefore gives
						// 32 words.
						DataUnion u = new DataUnion{Float0 = value};
						byte b0 = u.UBYTE8_0;
						byte b1 = u.UBYTE8_1;
						byte b2 = u.UBYTE8_2;
						byte b3 = u.UBYTE8_3;
						request.data.Add(new DataUnion{UBYTE8_0 = b0, UBYTE8_1 = b1});
						request.data.Add(new DataUnion{UBYTE8_0 = b2, UBYTE8_1 = b3});
					}
				}

				commService.AddUserRequest(request);
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message);
			}
		}
		
		void comboBoxSoilType_SelectedIndexChanged(object sender, EventArgs e)
		{
		}		
		
		void buttonGetVWCCalib_Click(object sender, EventArgs e)
		{
			if(!IsRunning())
			{
				MessageBox.Show("尚未启动通信");
				return;
			}
			GetCalibAir();
			GetCalibWater();
		}
		
		void buttonGetVwcEcCompensate_Click(object sender, EventArgs e)
		{
			if(!IsRunning())
			{
				MessageBox.Show("尚未启动通信");
				return;
			}
			GetVwcEcCompensate();
		}
		
		void buttonSetVwcEcCompensate_Click(object sender, EventArgs e)
		{
			SetVwcEcCompensate();
		}
		
		private void SetVwcEcCompensate()
		{
			if(!IsRunning())
			{
				MessageBox.Show("尚未启动通信");
				return;
			}
			if(comboBoxVwcEcCompensate.SelectedValue == null)
			{
				MessageBox.Show("输入错误!");
				return;
			}
			
			CommRequest request = new CommRequest();
			request.command = 0x112; // 0x112	VWC电导率补偿模式
			// The selection is unboxed as int and then narrowed to one word; the null check above
			// keeps the unboxing from failing.
			request.data.Add(new DataUnion{ USHORT16_0 = (ushort)(int)comboBoxVwcEcCompensate.SelectedValue});
			commService.AddUserRequest(request);
		}
		
		private void GetVwcEcCompensate()
		{
			// 命令+0个参数
			CommRequest request = new CommRequest();
			request.command = 0x111; // 0x111	VWC电导率补偿模式
			commService.AddUserRequest(request);
		}		
		
		void buttonGetTempSensorSel_Click(object sender, EventArgs e)
		{
			if(!IsRunning())
			{
				MessageBox.Show("尚未启动通信");
				return;
			}
			GetTempSensorSel();
		}
		
		private void GetTempSensorSel()
		{
			// 命令+0个参数
			CommRequest request = new CommRequest();
			request.command = 0x113; // 0x113	温度传感器类型
			commService.AddUserRequest(request);
		}
		
		private void SetTempSensorSel()
		{
			if(!IsRunning())
			{
				MessageBox.Show("尚未启动通信");
				return;
			}
			if(comboBoxTempSensorSel.SelectedValue == null)
			{
				MessageBox.Show("输入错误!");
				return;
			}
			
			CommRequest request = new CommRequest();
			request.command = 0x114; // 0x114	温度传感器类型
			// Same single-word pattern as the VWC compensation write, sent as command 0x114.
			request.data.Add(new DataUnion{ USHORT16_0 = (ushort)(int)comboBoxTempSensorSel.SelectedValue});
			commService.AddUserRequest(request);
		}
		
		void buttonSetTempSensorSel_Click(object sender, EventArgs e)
		{
			SetTempSensorSel();
		}
		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// Owned components are released only when disposing is true, that is, from an explicit
			// Dispose call. The base class is called in both cases.
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
	} // public partial class UCMT10 : UserControl
}
