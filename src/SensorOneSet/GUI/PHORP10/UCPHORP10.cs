/*
 * Provides a WinForms panel that reads and writes the settings, calibration values and live
 * readings of one serial device through a background communication service. Each button or spin
 * handler builds a CommRequest from a command code and a list of 16-bit words and queues it on
 * commService. The worker thread later raises MessageSend, which is moved onto the UI thread by
 * Invoke and dispatched by Message on the response's command. Every SET case in Message queues a
 * read afterwards, so the controls show what the device holds once the write is done. A session
 * must be started before any request helper runs, because those helpers use commService without a
 * null check, and Stop clears it. The software version read from the device decides whether the
 * ORP calibration, reset and float byte order controls are shown and requested.
 */
namespace Com.DrasaRen.SensorOneSet.GUI.PHORP10
{
	using Com.DrasaRen.SensorOneSet.Common;
	using Com.DrasaRen.SensorOneSet.GUI;
	using System;
    using System.Threading;
    using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Globalization;
	using System.Resources;
	using System.Windows.Forms;
	using System.Text;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Registers itself with CommPortManager in its constructor. The public Stop and IsRunning end
	/// and report the session that buttonStartComm_Click opens, and DeviceCommParams exposes the
	/// parameters in use.
	/// </summary>
	public class UCPHORP10 : UserControl, ICommController
	{
		#region MFC编辑框焦点监听
		/// <summary>
		/// 获取当前应用程序具有输入焦点的控件
		/// </summary>
		/// <returns></returns>
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		internal static extern IntPtr GetFocus();

		#endregion MFC编辑框焦点监听

		#region 自动生成代码
		/// <summary>
		/// InitializeComponent never assigns this container, so it stays null and Dispose skips it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Disposes the container only on an explicit dispose, when disposing is true. The base
		/// class then releases the child controls and the window handle.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The null check is needed because the container is never created for this control.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// ApplyResources loads each control's text, size and position for the current UI culture
		/// from the resources of UCPHORP10, so the layout changes with the language. All click,
		/// ValueChanged, Load and KeyDown handlers are wired here. The four DAC spin boxes start
		/// with Maximum 1023, and the device-info response later raises that to 4095.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCPHORP10));
			this.buttonStartComm = new System.Windows.Forms.Button();
			this.buttonStopComm = new System.Windows.Forms.Button();
			this.textBoxCommParams = new System.Windows.Forms.TextBox();
			this.textBoxCurrentStatus = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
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
			this.label13 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.textBoxMSVORP = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.textBoxMSVTemp = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.textBoxMSVPH = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.groupBoxFactoryConfig = new System.Windows.Forms.GroupBox();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.buttonSetRawPos1000mV = new System.Windows.Forms.Button();
			this.buttonSetRawNeg1000mV = new System.Windows.Forms.Button();
			this.buttonSetRaw0mV = new System.Windows.Forms.Button();
			this.textBoxFactoryRawAD = new System.Windows.Forms.TextBox();
			this.buttonCalibRawPos1000mV = new System.Windows.Forms.Button();
			this.buttonGetCalibRawNeg1000mV = new System.Windows.Forms.Button();
			this.textBoxRawPos1000mV = new System.Windows.Forms.TextBox();
			this.textBoxRawNeg1000mV = new System.Windows.Forms.TextBox();
			this.buttonGetCalibRawPos1000mV = new System.Windows.Forms.Button();
			this.buttonCalibRawNeg1000mV = new System.Windows.Forms.Button();
			this.buttonGetCalibRaw0mV = new System.Windows.Forms.Button();
			this.label20 = new System.Windows.Forms.Label();
			this.textBoxRaw0mV = new System.Windows.Forms.TextBox();
			this.buttonCalibRaw0mV = new System.Windows.Forms.Button();
			this.label25 = new System.Windows.Forms.Label();
			this.label26 = new System.Windows.Forms.Label();
			this.buttonDacModeNormal = new System.Windows.Forms.Button();
			this.buttonSetAll1 = new System.Windows.Forms.Button();
			this.buttonDacModeMin = new System.Windows.Forms.Button();
			this.comboBoxMSUpperRange = new System.Windows.Forms.ComboBox();
			this.buttonDacModeMax = new System.Windows.Forms.Button();
			this.buttonSetMSUpperRange = new System.Windows.Forms.Button();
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
			this.buttonGetCalibPH4 = new System.Windows.Forms.Button();
			this.textBoxCalibPH4 = new System.Windows.Forms.TextBox();
			this.buttonSetCalibPH4 = new System.Windows.Forms.Button();
			this.buttonGetCalibPH7 = new System.Windows.Forms.Button();
			this.textBoxCalibPH7 = new System.Windows.Forms.TextBox();
			this.buttonSetCalibPH7 = new System.Windows.Forms.Button();
			this.label57 = new System.Windows.Forms.Label();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.buttonSetFloatByteOrder = new System.Windows.Forms.Button();
			this.buttonGetFloatByteOrder = new System.Windows.Forms.Button();
			this.comboBoxFloatByteOrder = new System.Windows.Forms.ComboBox();
			this.comboBoxAnalogOutputSel = new System.Windows.Forms.ComboBox();
			this.buttonSetAnalogOutputSel = new System.Windows.Forms.Button();
			this.buttonGetAnalogOutputSel = new System.Windows.Forms.Button();
			this.comboBoxTempCompensate = new System.Windows.Forms.ComboBox();
			this.buttonSetTempCompensateEnable = new System.Windows.Forms.Button();
			this.buttonGetTempCompensateEnable = new System.Windows.Forms.Button();
			this.buttonSetCalibPHORP10 = new System.Windows.Forms.Button();
			this.textBoxCalibPHORP10 = new System.Windows.Forms.TextBox();
			this.buttonGetCalibPHORP10 = new System.Windows.Forms.Button();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.buttonSetPHORP10 = new System.Windows.Forms.Button();
			this.buttonSetPH4 = new System.Windows.Forms.Button();
			this.buttonSetPH7 = new System.Windows.Forms.Button();
			this.groupBoxUserOperation = new System.Windows.Forms.GroupBox();
			this.buttonResetSystem = new System.Windows.Forms.Button();
			this.buttonResetFactory = new System.Windows.Forms.Button();
			this.groupBoxORPCalibration = new System.Windows.Forms.GroupBox();
			this.label29 = new System.Windows.Forms.Label();
			this.label23 = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.label24 = new System.Windows.Forms.Label();
			this.label27 = new System.Windows.Forms.Label();
			this.buttonSetORPTCompCoef = new System.Windows.Forms.Button();
			this.textBoxOrpMeasuredMv = new System.Windows.Forms.TextBox();
			this.textBoxOrpTCompCoef = new System.Windows.Forms.TextBox();
			this.buttonSetORPCalib = new System.Windows.Forms.Button();
			this.textBoxOrpStandardMv = new System.Windows.Forms.TextBox();
			this.buttonGetORPTCompCoef = new System.Windows.Forms.Button();
			this.buttonGetORPCalib = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBoxFactoryConfig.SuspendLayout();
			this.groupBox6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudIHIT)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudILOT)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudVHIT)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudVLOT)).BeginInit();
			this.groupBox4.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBoxUserOperation.SuspendLayout();
			this.groupBoxORPCalibration.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonStartComm
			// 
			resources.ApplyResources(this.buttonStartComm, "buttonStartComm");
			this.buttonStartComm.Name = "buttonStartComm";
			this.buttonStartComm.UseVisualStyleBackColor = true;
			this.buttonStartComm.Click += new System.EventHandler(this.buttonStartComm_Click);
			// 
			// buttonStopComm
			// 
			resources.ApplyResources(this.buttonStopComm, "buttonStopComm");
			this.buttonStopComm.Name = "buttonStopComm";
			this.buttonStopComm.UseVisualStyleBackColor = true;
			this.buttonStopComm.Click += new System.EventHandler(this.buttonStopComm_Click);
			// 
			// textBoxCommParams
			// 
			resources.ApplyResources(this.textBoxCommParams, "textBoxCommParams");
			this.textBoxCommParams.Name = "textBoxCommParams";
			this.textBoxCommParams.ReadOnly = true;
			// 
			// textBoxCurrentStatus
			// 
			resources.ApplyResources(this.textBoxCurrentStatus, "textBoxCurrentStatus");
			this.textBoxCurrentStatus.Name = "textBoxCurrentStatus";
			this.textBoxCurrentStatus.ReadOnly = true;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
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
			// label14
			// 
			resources.ApplyResources(this.label14, "label14");
			this.label14.Name = "label14";
			// 
			// progressBar
			// 
			resources.ApplyResources(this.progressBar, "progressBar");
			this.progressBar.Name = "progressBar";
			this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
			// 
			// buttonRefreshAllParams
			// 
			resources.ApplyResources(this.buttonRefreshAllParams, "buttonRefreshAllParams");
			this.buttonRefreshAllParams.Name = "buttonRefreshAllParams";
			this.buttonRefreshAllParams.UseVisualStyleBackColor = true;
			this.buttonRefreshAllParams.Click += new System.EventHandler(this.buttonRefreshAllParams_Click);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.label13);
			this.groupBox3.Controls.Add(this.label12);
			this.groupBox3.Controls.Add(this.textBoxMSVORP);
			this.groupBox3.Controls.Add(this.label15);
			this.groupBox3.Controls.Add(this.textBoxMSVTemp);
			this.groupBox3.Controls.Add(this.label11);
			this.groupBox3.Controls.Add(this.textBoxMSVPH);
			this.groupBox3.Controls.Add(this.label9);
			resources.ApplyResources(this.groupBox3, "groupBox3");
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.TabStop = false;
			// 
			// label13
			// 
			resources.ApplyResources(this.label13, "label13");
			this.label13.Name = "label13";
			// 
			// label12
			// 
			resources.ApplyResources(this.label12, "label12");
			this.label12.Name = "label12";
			// 
			// textBoxMSVORP
			// 
			resources.ApplyResources(this.textBoxMSVORP, "textBoxMSVORP");
			this.textBoxMSVORP.Name = "textBoxMSVORP";
			// 
			// label15
			// 
			resources.ApplyResources(this.label15, "label15");
			this.label15.Name = "label15";
			// 
			// textBoxMSVTemp
			// 
			resources.ApplyResources(this.textBoxMSVTemp, "textBoxMSVTemp");
			this.textBoxMSVTemp.Name = "textBoxMSVTemp";
			// 
			// label11
			// 
			resources.ApplyResources(this.label11, "label11");
			this.label11.Name = "label11";
			// 
			// textBoxMSVPH
			// 
			resources.ApplyResources(this.textBoxMSVPH, "textBoxMSVPH");
			this.textBoxMSVPH.Name = "textBoxMSVPH";
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// groupBoxFactoryConfig
			// 
			this.groupBoxFactoryConfig.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
			this.groupBoxFactoryConfig.Controls.Add(this.groupBox6);
			this.groupBoxFactoryConfig.Controls.Add(this.label25);
			this.groupBoxFactoryConfig.Controls.Add(this.label26);
			this.groupBoxFactoryConfig.Controls.Add(this.buttonDacModeNormal);
			this.groupBoxFactoryConfig.Controls.Add(this.buttonSetAll1);
			this.groupBoxFactoryConfig.Controls.Add(this.buttonDacModeMin);
			this.groupBoxFactoryConfig.Controls.Add(this.comboBoxMSUpperRange);
			this.groupBoxFactoryConfig.Controls.Add(this.buttonDacModeMax);
			this.groupBoxFactoryConfig.Controls.Add(this.buttonSetMSUpperRange);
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
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.buttonSetRawPos1000mV);
			this.groupBox6.Controls.Add(this.buttonSetRawNeg1000mV);
			this.groupBox6.Controls.Add(this.buttonSetRaw0mV);
			this.groupBox6.Controls.Add(this.textBoxFactoryRawAD);
			this.groupBox6.Controls.Add(this.buttonCalibRawPos1000mV);
			this.groupBox6.Controls.Add(this.buttonGetCalibRawNeg1000mV);
			this.groupBox6.Controls.Add(this.textBoxRawPos1000mV);
			this.groupBox6.Controls.Add(this.textBoxRawNeg1000mV);
			this.groupBox6.Controls.Add(this.buttonGetCalibRawPos1000mV);
			this.groupBox6.Controls.Add(this.buttonCalibRawNeg1000mV);
			this.groupBox6.Controls.Add(this.buttonGetCalibRaw0mV);
			this.groupBox6.Controls.Add(this.label20);
			this.groupBox6.Controls.Add(this.textBoxRaw0mV);
			this.groupBox6.Controls.Add(this.buttonCalibRaw0mV);
			resources.ApplyResources(this.groupBox6, "groupBox6");
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.TabStop = false;
			// 
			// buttonSetRawPos1000mV
			// 
			resources.ApplyResources(this.buttonSetRawPos1000mV, "buttonSetRawPos1000mV");
			this.buttonSetRawPos1000mV.Name = "buttonSetRawPos1000mV";
			this.buttonSetRawPos1000mV.UseVisualStyleBackColor = true;
			this.buttonSetRawPos1000mV.Click += new System.EventHandler(this.ButtonSetRawPos1000mV_Click);
			// 
			// buttonSetRawNeg1000mV
			// 
			resources.ApplyResources(this.buttonSetRawNeg1000mV, "buttonSetRawNeg1000mV");
			this.buttonSetRawNeg1000mV.Name = "buttonSetRawNeg1000mV";
			this.buttonSetRawNeg1000mV.UseVisualStyleBackColor = true;
			this.buttonSetRawNeg1000mV.Click += new System.EventHandler(this.ButtonSetRawNeg1000mV_Click);
			// 
			// buttonSetRaw0mV
			// 
			resources.ApplyResources(this.buttonSetRaw0mV, "buttonSetRaw0mV");
			this.buttonSetRaw0mV.Name = "buttonSetRaw0mV";
			this.buttonSetRaw0mV.UseVisualStyleBackColor = true;
			this.buttonSetRaw0mV.Click += new System.EventHandler(this.ButtonSetRaw0mV_Click);
			// 
			// textBoxFactoryRawAD
			// 
			resources.ApplyResources(this.textBoxFactoryRawAD, "textBoxFactoryRawAD");
			this.textBoxFactoryRawAD.Name = "textBoxFactoryRawAD";
			// 
			// buttonCalibRawPos1000mV
			// 
			resources.ApplyResources(this.buttonCalibRawPos1000mV, "buttonCalibRawPos1000mV");
			this.buttonCalibRawPos1000mV.Name = "buttonCalibRawPos1000mV";
			this.buttonCalibRawPos1000mV.UseVisualStyleBackColor = true;
			this.buttonCalibRawPos1000mV.Click += new System.EventHandler(this.ButtonCalibRawPos1000mV_Click);
			// 
			// buttonGetCalibRawNeg1000mV
			// 
			resources.ApplyResources(this.buttonGetCalibRawNeg1000mV, "buttonGetCalibRawNeg1000mV");
			this.buttonGetCalibRawNeg1000mV.Name = "buttonGetCalibRawNeg1000mV";
			this.buttonGetCalibRawNeg1000mV.UseVisualStyleBackColor = true;
			this.buttonGetCalibRawNeg1000mV.Click += new System.EventHandler(this.ButtonGetCalibRawNeg1000mV_Click);
			// 
			// textBoxRawPos1000mV
			// 
			resources.ApplyResources(this.textBoxRawPos1000mV, "textBoxRawPos1000mV");
			this.textBoxRawPos1000mV.Name = "textBoxRawPos1000mV";
			// 
			// textBoxRawNeg1000mV
			// 
			resources.ApplyResources(this.textBoxRawNeg1000mV, "textBoxRawNeg1000mV");
			this.textBoxRawNeg1000mV.Name = "textBoxRawNeg1000mV";
			// 
			// buttonGetCalibRawPos1000mV
			// 
			resources.ApplyResources(this.buttonGetCalibRawPos1000mV, "buttonGetCalibRawPos1000mV");
			this.buttonGetCalibRawPos1000mV.Name = "buttonGetCalibRawPos1000mV";
			this.buttonGetCalibRawPos1000mV.UseVisualStyleBackColor = true;
			this.buttonGetCalibRawPos1000mV.Click += new System.EventHandler(this.ButtonGetCalibRawPos1000mV_Click);
			// 
			// buttonCalibRawNeg1000mV
			// 
			resources.ApplyResources(this.buttonCalibRawNeg1000mV, "buttonCalibRawNeg1000mV");
			this.buttonCalibRawNeg1000mV.Name = "buttonCalibRawNeg1000mV";
			this.buttonCalibRawNeg1000mV.UseVisualStyleBackColor = true;
			this.buttonCalibRawNeg1000mV.Click += new System.EventHandler(this.ButtonCalibRawNeg1000mV_Click);
			// 
			// buttonGetCalibRaw0mV
			// 
			resources.ApplyResources(this.buttonGetCalibRaw0mV, "buttonGetCalibRaw0mV");
			this.buttonGetCalibRaw0mV.Name = "buttonGetCalibRaw0mV";
			this.buttonGetCalibRaw0mV.UseVisualStyleBackColor = true;
			this.buttonGetCalibRaw0mV.Click += new System.EventHandler(this.ButtonGetCalibRaw0mV_Click);
			// 
			// label20
			// 
			resources.ApplyResources(this.label20, "label20");
			this.label20.Name = "label20";
			// 
			// textBoxRaw0mV
			// 
			resources.ApplyResources(this.textBoxRaw0mV, "textBoxRaw0mV");
			this.textBoxRaw0mV.Name = "textBoxRaw0mV";
			// 
			// buttonCalibRaw0mV
			// 
			resources.ApplyResources(this.buttonCalibRaw0mV, "buttonCalibRaw0mV");
			this.buttonCalibRaw0mV.Name = "buttonCalibRaw0mV";
			this.buttonCalibRaw0mV.UseVisualStyleBackColor = true;
			this.buttonCalibRaw0mV.Click += new System.EventHandler(this.ButtonCalibRaw0mV_Click);
			// 
			// label25
			// 
			resources.ApplyResources(this.label25, "label25");
			this.label25.Name = "label25";
			// 
			// label26
			// 
			resources.ApplyResources(this.label26, "label26");
			this.label26.Name = "label26";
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
			resources.ApplyResources(this.comboBoxMSUpperRange, "comboBoxMSUpperRange");
			this.comboBoxMSUpperRange.FormattingEnabled = true;
			this.comboBoxMSUpperRange.Name = "comboBoxMSUpperRange";
			// 
			// buttonDacModeMax
			// 
			resources.ApplyResources(this.buttonDacModeMax, "buttonDacModeMax");
			this.buttonDacModeMax.Name = "buttonDacModeMax";
			this.buttonDacModeMax.UseVisualStyleBackColor = true;
			this.buttonDacModeMax.Click += new System.EventHandler(this.buttonDacModeMax_Click);
			// 
			// buttonSetMSUpperRange
			// 
			resources.ApplyResources(this.buttonSetMSUpperRange, "buttonSetMSUpperRange");
			this.buttonSetMSUpperRange.Name = "buttonSetMSUpperRange";
			this.buttonSetMSUpperRange.UseVisualStyleBackColor = true;
			this.buttonSetMSUpperRange.Click += new System.EventHandler(this.buttonSetMSUpperRange_Click);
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
			1023,
			0,
			0,
			0});
			this.nudIHIT.Name = "nudIHIT";
			this.nudIHIT.ValueChanged += new System.EventHandler(this.nudIHIT_ValueChanged);
			// 
			// comboBoxSensorType
			// 
			resources.ApplyResources(this.comboBoxSensorType, "comboBoxSensorType");
			this.comboBoxSensorType.FormattingEnabled = true;
			this.comboBoxSensorType.Name = "comboBoxSensorType";
			// 
			// nudILOT
			// 
			resources.ApplyResources(this.nudILOT, "nudILOT");
			this.nudILOT.Maximum = new decimal(new int[] {
			1023,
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
			1023,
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
			1023,
			0,
			0,
			0});
			this.nudVLOT.Name = "nudVLOT";
			this.nudVLOT.ValueChanged += new System.EventHandler(this.nudVLOT_ValueChanged);
			// 
			// buttonGetCalibPH4
			// 
			resources.ApplyResources(this.buttonGetCalibPH4, "buttonGetCalibPH4");
			this.buttonGetCalibPH4.Name = "buttonGetCalibPH4";
			this.buttonGetCalibPH4.UseVisualStyleBackColor = true;
			this.buttonGetCalibPH4.Click += new System.EventHandler(this.buttonGetCalibPH4_Click);
			// 
			// textBoxCalibPH4
			// 
			resources.ApplyResources(this.textBoxCalibPH4, "textBoxCalibPH4");
			this.textBoxCalibPH4.Name = "textBoxCalibPH4";
			// 
			// buttonSetCalibPH4
			// 
			resources.ApplyResources(this.buttonSetCalibPH4, "buttonSetCalibPH4");
			this.buttonSetCalibPH4.Name = "buttonSetCalibPH4";
			this.buttonSetCalibPH4.UseVisualStyleBackColor = true;
			this.buttonSetCalibPH4.Click += new System.EventHandler(this.buttonSetCalibPH4_Click);
			// 
			// buttonGetCalibPH7
			// 
			resources.ApplyResources(this.buttonGetCalibPH7, "buttonGetCalibPH7");
			this.buttonGetCalibPH7.Name = "buttonGetCalibPH7";
			this.buttonGetCalibPH7.UseVisualStyleBackColor = true;
			this.buttonGetCalibPH7.Click += new System.EventHandler(this.buttonGetCalibPH7_Click);
			// 
			// textBoxCalibPH7
			// 
			resources.ApplyResources(this.textBoxCalibPH7, "textBoxCalibPH7");
			this.textBoxCalibPH7.Name = "textBoxCalibPH7";
			// 
			// buttonSetCalibPH7
			// 
			resources.ApplyResources(this.buttonSetCalibPH7, "buttonSetCalibPH7");
			this.buttonSetCalibPH7.Name = "buttonSetCalibPH7";
			this.buttonSetCalibPH7.UseVisualStyleBackColor = true;
			this.buttonSetCalibPH7.Click += new System.EventHandler(this.buttonSetCalibPH7_Click);
			// 
			// label57
			// 
			resources.ApplyResources(this.label57, "label57");
			this.label57.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
			this.label57.Name = "label57";
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.buttonSetFloatByteOrder);
			this.groupBox4.Controls.Add(this.buttonGetFloatByteOrder);
			this.groupBox4.Controls.Add(this.comboBoxFloatByteOrder);
			this.groupBox4.Controls.Add(this.comboBoxAnalogOutputSel);
			this.groupBox4.Controls.Add(this.buttonSetAnalogOutputSel);
			this.groupBox4.Controls.Add(this.buttonGetAnalogOutputSel);
			this.groupBox4.Controls.Add(this.comboBoxTempCompensate);
			this.groupBox4.Controls.Add(this.buttonSetTempCompensateEnable);
			this.groupBox4.Controls.Add(this.buttonGetTempCompensateEnable);
			resources.ApplyResources(this.groupBox4, "groupBox4");
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.TabStop = false;
			// 
			// buttonSetFloatByteOrder
			// 
			resources.ApplyResources(this.buttonSetFloatByteOrder, "buttonSetFloatByteOrder");
			this.buttonSetFloatByteOrder.Name = "buttonSetFloatByteOrder";
			this.buttonSetFloatByteOrder.UseVisualStyleBackColor = true;
			this.buttonSetFloatByteOrder.Click += new System.EventHandler(this.ButtonSetFloatByteOrder_Click);
			// 
			// buttonGetFloatByteOrder
			// 
			resources.ApplyResources(this.buttonGetFloatByteOrder, "buttonGetFloatByteOrder");
			this.buttonGetFloatByteOrder.Name = "buttonGetFloatByteOrder";
			this.buttonGetFloatByteOrder.UseVisualStyleBackColor = true;
			this.buttonGetFloatByteOrder.Click += new System.EventHandler(this.ButtonGetFloatByteOrder_Click);
			// 
			// comboBoxFloatByteOrder
			// 
			this.comboBoxFloatByteOrder.DropDownWidth = 270;
			this.comboBoxFloatByteOrder.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxFloatByteOrder, "comboBoxFloatByteOrder");
			this.comboBoxFloatByteOrder.Name = "comboBoxFloatByteOrder";
			// 
			// comboBoxAnalogOutputSel
			// 
			this.comboBoxAnalogOutputSel.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxAnalogOutputSel, "comboBoxAnalogOutputSel");
			this.comboBoxAnalogOutputSel.Name = "comboBoxAnalogOutputSel";
			// 
			// buttonSetAnalogOutputSel
			// 
			resources.ApplyResources(this.buttonSetAnalogOutputSel, "buttonSetAnalogOutputSel");
			this.buttonSetAnalogOutputSel.Name = "buttonSetAnalogOutputSel";
			this.buttonSetAnalogOutputSel.UseVisualStyleBackColor = true;
			this.buttonSetAnalogOutputSel.Click += new System.EventHandler(this.ButtonSetAnalogOutputSel_Click);
			// 
			// buttonGetAnalogOutputSel
			// 
			resources.ApplyResources(this.buttonGetAnalogOutputSel, "buttonGetAnalogOutputSel");
			this.buttonGetAnalogOutputSel.Name = "buttonGetAnalogOutputSel";
			this.buttonGetAnalogOutputSel.UseVisualStyleBackColor = true;
			this.buttonGetAnalogOutputSel.Click += new System.EventHandler(this.ButtonGetAnalogOutputSel_Click);
			// 
			// comboBoxTempCompensate
			// 
			this.comboBoxTempCompensate.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxTempCompensate, "comboBoxTempCompensate");
			this.comboBoxTempCompensate.Name = "comboBoxTempCompensate";
			// 
			// buttonSetTempCompensateEnable
			// 
			resources.ApplyResources(this.buttonSetTempCompensateEnable, "buttonSetTempCompensateEnable");
			this.buttonSetTempCompensateEnable.Name = "buttonSetTempCompensateEnable";
			this.buttonSetTempCompensateEnable.UseVisualStyleBackColor = true;
			this.buttonSetTempCompensateEnable.Click += new System.EventHandler(this.buttonSetTempCompensateEnable_Click);
			// 
			// buttonGetTempCompensateEnable
			// 
			resources.ApplyResources(this.buttonGetTempCompensateEnable, "buttonGetTempCompensateEnable");
			this.buttonGetTempCompensateEnable.Name = "buttonGetTempCompensateEnable";
			this.buttonGetTempCompensateEnable.UseVisualStyleBackColor = true;
			this.buttonGetTempCompensateEnable.Click += new System.EventHandler(this.buttonGetTempCompensateEnable_Click);
			// 
			// buttonSetCalibPHORP10
			// 
			resources.ApplyResources(this.buttonSetCalibPHORP10, "buttonSetCalibPHORP10");
			this.buttonSetCalibPHORP10.Name = "buttonSetCalibPHORP10";
			this.buttonSetCalibPHORP10.UseVisualStyleBackColor = true;
			this.buttonSetCalibPHORP10.Click += new System.EventHandler(this.buttonSetCalibPH10_Click);
			// 
			// textBoxCalibPHORP10
			// 
			resources.ApplyResources(this.textBoxCalibPHORP10, "textBoxCalibPHORP10");
			this.textBoxCalibPHORP10.Name = "textBoxCalibPHORP10";
			// 
			// buttonGetCalibPHORP10
			// 
			resources.ApplyResources(this.buttonGetCalibPHORP10, "buttonGetCalibPHORP10");
			this.buttonGetCalibPHORP10.Name = "buttonGetCalibPHORP10";
			this.buttonGetCalibPHORP10.UseVisualStyleBackColor = true;
			this.buttonGetCalibPHORP10.Click += new System.EventHandler(this.buttonGetCalibPH10_Click);
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.buttonSetPHORP10);
			this.groupBox5.Controls.Add(this.buttonSetPH4);
			this.groupBox5.Controls.Add(this.buttonSetPH7);
			this.groupBox5.Controls.Add(this.buttonSetCalibPHORP10);
			this.groupBox5.Controls.Add(this.buttonGetCalibPH4);
			this.groupBox5.Controls.Add(this.textBoxCalibPHORP10);
			this.groupBox5.Controls.Add(this.textBoxCalibPH4);
			this.groupBox5.Controls.Add(this.buttonGetCalibPHORP10);
			this.groupBox5.Controls.Add(this.buttonSetCalibPH4);
			this.groupBox5.Controls.Add(this.buttonGetCalibPH7);
			this.groupBox5.Controls.Add(this.textBoxCalibPH7);
			this.groupBox5.Controls.Add(this.buttonSetCalibPH7);
			resources.ApplyResources(this.groupBox5, "groupBox5");
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.TabStop = false;
			// 
			// buttonSetPHORP10
			// 
			resources.ApplyResources(this.buttonSetPHORP10, "buttonSetPHORP10");
			this.buttonSetPHORP10.Name = "buttonSetPHORP10";
			this.buttonSetPHORP10.UseVisualStyleBackColor = true;
			this.buttonSetPHORP10.Click += new System.EventHandler(this.buttonSetPHORP10_Click);
			// 
			// buttonSetPH4
			// 
			resources.ApplyResources(this.buttonSetPH4, "buttonSetPH4");
			this.buttonSetPH4.Name = "buttonSetPH4";
			this.buttonSetPH4.UseVisualStyleBackColor = true;
			this.buttonSetPH4.Click += new System.EventHandler(this.buttonSetPH4_Click);
			// 
			// buttonSetPH7
			// 
			resources.ApplyResources(this.buttonSetPH7, "buttonSetPH7");
			this.buttonSetPH7.Name = "buttonSetPH7";
			this.buttonSetPH7.UseVisualStyleBackColor = true;
			this.buttonSetPH7.Click += new System.EventHandler(this.buttonSetPH7_Click);
			// 
			// groupBoxUserOperation
			// 
			this.groupBoxUserOperation.Controls.Add(this.buttonResetSystem);
			this.groupBoxUserOperation.Controls.Add(this.buttonResetFactory);
			resources.ApplyResources(this.groupBoxUserOperation, "groupBoxUserOperation");
			this.groupBoxUserOperation.Name = "groupBoxUserOperation";
			this.groupBoxUserOperation.TabStop = false;
			// 
			// buttonResetSystem
			// 
			resources.ApplyResources(this.buttonResetSystem, "buttonResetSystem");
			this.buttonResetSystem.Name = "buttonResetSystem";
			this.buttonResetSystem.UseVisualStyleBackColor = true;
			this.buttonResetSystem.Click += new System.EventHandler(this.ButtonResetSystem_Click);
			// 
			// buttonResetFactory
			// 
			resources.ApplyResources(this.buttonResetFactory, "buttonResetFactory");
			this.buttonResetFactory.Name = "buttonResetFactory";
			this.buttonResetFactory.UseVisualStyleBackColor = true;
			this.buttonResetFactory.Click += new System.EventHandler(this.ButtonResetFactory_Click);
			// 
			// groupBoxORPCalibration
			// 
			this.groupBoxORPCalibration.Controls.Add(this.label29);
			this.groupBoxORPCalibration.Controls.Add(this.label23);
			this.groupBoxORPCalibration.Controls.Add(this.label21);
			this.groupBoxORPCalibration.Controls.Add(this.label24);
			this.groupBoxORPCalibration.Controls.Add(this.label27);
			this.groupBoxORPCalibration.Controls.Add(this.buttonSetORPTCompCoef);
			this.groupBoxORPCalibration.Controls.Add(this.textBoxOrpMeasuredMv);
			this.groupBoxORPCalibration.Controls.Add(this.textBoxOrpTCompCoef);
			this.groupBoxORPCalibration.Controls.Add(this.buttonSetORPCalib);
			this.groupBoxORPCalibration.Controls.Add(this.textBoxOrpStandardMv);
			this.groupBoxORPCalibration.Controls.Add(this.buttonGetORPTCompCoef);
			this.groupBoxORPCalibration.Controls.Add(this.buttonGetORPCalib);
			resources.ApplyResources(this.groupBoxORPCalibration, "groupBoxORPCalibration");
			this.groupBoxORPCalibration.Name = "groupBoxORPCalibration";
			this.groupBoxORPCalibration.TabStop = false;
			// 
			// label29
			// 
			resources.ApplyResources(this.label29, "label29");
			this.label29.Name = "label29";
			// 
			// label23
			// 
			resources.ApplyResources(this.label23, "label23");
			this.label23.Name = "label23";
			// 
			// label21
			// 
			resources.ApplyResources(this.label21, "label21");
			this.label21.Name = "label21";
			// 
			// label24
			// 
			resources.ApplyResources(this.label24, "label24");
			this.label24.Name = "label24";
			// 
			// label27
			// 
			resources.ApplyResources(this.label27, "label27");
			this.label27.Name = "label27";
			// 
			// buttonSetORPTCompCoef
			// 
			resources.ApplyResources(this.buttonSetORPTCompCoef, "buttonSetORPTCompCoef");
			this.buttonSetORPTCompCoef.Name = "buttonSetORPTCompCoef";
			this.buttonSetORPTCompCoef.UseVisualStyleBackColor = true;
			this.buttonSetORPTCompCoef.Click += new System.EventHandler(this.ButtonSetORPTCompCoef_Click);
			// 
			// textBoxOrpMeasuredMv
			// 
			resources.ApplyResources(this.textBoxOrpMeasuredMv, "textBoxOrpMeasuredMv");
			this.textBoxOrpMeasuredMv.Name = "textBoxOrpMeasuredMv";
			this.textBoxOrpMeasuredMv.ReadOnly = true;
			// 
			// textBoxOrpTCompCoef
			// 
			resources.ApplyResources(this.textBoxOrpTCompCoef, "textBoxOrpTCompCoef");
			this.textBoxOrpTCompCoef.Name = "textBoxOrpTCompCoef";
			// 
			// buttonSetORPCalib
			// 
			resources.ApplyResources(this.buttonSetORPCalib, "buttonSetORPCalib");
			this.buttonSetORPCalib.Name = "buttonSetORPCalib";
			this.buttonSetORPCalib.UseVisualStyleBackColor = true;
			this.buttonSetORPCalib.Click += new System.EventHandler(this.ButtonSetORPCalib_Click);
			// 
			// textBoxOrpStandardMv
			// 
			resources.ApplyResources(this.textBoxOrpStandardMv, "textBoxOrpStandardMv");
			this.textBoxOrpStandardMv.Name = "textBoxOrpStandardMv";
			// 
			// buttonGetORPTCompCoef
			// 
			resources.ApplyResources(this.buttonGetORPTCompCoef, "buttonGetORPTCompCoef");
			this.buttonGetORPTCompCoef.Name = "buttonGetORPTCompCoef";
			this.buttonGetORPTCompCoef.UseVisualStyleBackColor = true;
			this.buttonGetORPTCompCoef.Click += new System.EventHandler(this.ButtonGetORPTCompCoef_Click);
			// 
			// buttonGetORPCalib
			// 
			resources.ApplyResources(this.buttonGetORPCalib, "buttonGetORPCalib");
			this.buttonGetORPCalib.Name = "buttonGetORPCalib";
			this.buttonGetORPCalib.UseVisualStyleBackColor = true;
			this.buttonGetORPCalib.Click += new System.EventHandler(this.ButtonGetORPCalib_Click);
			// 
			// UCPHORP10
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBoxORPCalibration);
			this.Controls.Add(this.groupBoxUserOperation);
			this.Controls.Add(this.groupBox5);
			this.Controls.Add(this.label57);
			this.Controls.Add(this.groupBoxFactoryConfig);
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
			this.Controls.Add(this.groupBox4);
			this.Name = "UCPHORP10";
			this.Load += new System.EventHandler(this.UCPHORP10_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UCPHORP10_KeyDown);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBoxFactoryConfig.ResumeLayout(false);
			this.groupBoxFactoryConfig.PerformLayout();
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudIHIT)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudILOT)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudVHIT)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudVLOT)).EndInit();
			this.groupBox4.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			this.groupBoxUserOperation.ResumeLayout(false);
			this.groupBoxORPCalibration.ResumeLayout(false);
			this.groupBoxORPCalibration.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Has the same signature as Message, so a response can be passed through Control.Invoke
		/// from the worker thread to the UI thread.
		/// </summary>
		public delegate void MessageHandler(MessageEventArgs e);
        /// <summary>
        /// The four DAC calibration spin boxes in the fixed order nudVLOT, nudVHIT, nudILOT,
        /// nudIHIT, built in the Load handler. GET_DACCALIB copies response word i into element i,
        /// so this order must match the order of the words the device returns.
        /// </summary>
        private NumericUpDown[] arrayNudDacCalib;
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
		private TextBox textBoxMSVTemp;
		private TextBox textBoxMSVPH;
		private Label label9;
		private Label label11;
		private Label label15;
		private GroupBox groupBoxFactoryConfig;
		private Button buttonGetCalibPH4;
		private TextBox textBoxCalibPH4;
		private Button buttonSetCalibPH4;
		private Button buttonSetCalibPH7;
		private TextBox textBoxCalibPH7;
		private Button buttonGetCalibPH7;
		private Button buttonUnlock;
		private Button buttonSetSensorType;
		private Button buttonGetSensorType;
		private ComboBox comboBoxSensorType;
		private ComboBox comboBoxOutputType;
		private Button buttonSetOutputType;
		private Button buttonGetOutputType;
		private ComboBox comboBoxMSUpperRange;
		private Button buttonSetMSUpperRange;
		private Button buttonGetMSUpperRange;
		private Button buttonSetAll1;
		private Button button1;
		private NumericUpDown nudVLOT;
		private NumericUpDown nudVHIT;
		private Label label16;
		private Label label17;
		private NumericUpDown nudIHIT;
		private NumericUpDown nudILOT;
		private Label label18;
		private Label label19;
		private Button buttonDacModeMax;
		private Button buttonDacModeMin;
		private Button buttonDacModeNormal;
		private Label label25;
		private Label label26;
		private Label label57;
		private GroupBox groupBox4;
		private ComboBox comboBoxTempCompensate;
		private Button buttonSetTempCompensateEnable;
		private Button buttonGetTempCompensateEnable;
		private Button buttonSetCalibPHORP10;
		private TextBox textBoxCalibPHORP10;
		private Button buttonGetCalibPHORP10;
		private GroupBox groupBox5;
		private Button buttonSetPHORP10;
		private Button buttonSetPH4;
		private Button buttonSetPH7;
		private Label label70;
		private Label label71;
		private Label label13;
		private Label label12;
		private TextBox textBoxMSVORP;
		private GroupBox groupBox6;
		private Button buttonSetRawPos1000mV;
		private Button buttonSetRawNeg1000mV;
		private Button buttonSetRaw0mV;
		private TextBox textBoxFactoryRawAD;
		private Button buttonCalibRawPos1000mV;
		private Button buttonGetCalibRawNeg1000mV;
		private TextBox textBoxRawPos1000mV;
		private TextBox textBoxRawNeg1000mV;
		private Button buttonGetCalibRawPos1000mV;
		private Button buttonCalibRawNeg1000mV;
		private Button buttonGetCalibRaw0mV;
		private Label label20;
		private TextBox textBoxRaw0mV;
		private Button buttonCalibRaw0mV;
		private ComboBox comboBoxAnalogOutputSel;
		private Button buttonSetAnalogOutputSel;
		private Button buttonGetAnalogOutputSel;
        private GroupBox groupBoxUserOperation;
        private Button buttonResetSystem;
        private Button buttonResetFactory;
        private GroupBox groupBoxORPCalibration;
        private Label label29;
        private Label label23;
        private Label label21;
        private Label label24;
        private Label label27;
        private Button buttonSetORPTCompCoef;
        private TextBox textBoxOrpMeasuredMv;
        private TextBox textBoxOrpTCompCoef;
        private Button buttonSetORPCalib;
        private TextBox textBoxOrpStandardMv;
        private Button buttonGetORPTCompCoef;
        private Button buttonGetORPCalib;
		/// <summary>
		/// 设备通讯参数
		/// </summary>
		public DeviceCommParams DeviceCommParams
		{
			// Reads the public field directly, so it returns null before the first start and again
			// after Stop.
			get { return deviceCommParams; }
			set
			{
				// The setter refreshes the parameter text box right away. Code that assigns the
				// public field instead, as the start handler and Stop do, skips that refresh.
				deviceCommParams = value;
				// setCommParams dereferences deviceCommParams, so a null assignment through this
				// property fails there.
				setCommParams();
			}
		}

		/// <summary>
		/// 设备通讯参数
		/// </summary>
		public DeviceCommParams deviceCommParams = null;

		//控制器对象
		private CommSrvicePHORP10 commService = null;
		/// <summary>
		/// Gate for DAC calibration writes. While false, the ValueChanged handlers send nothing, so
		/// the next spin is ignored until the device answers. Value updates made from a read during
		/// that window are not echoed back as writes. It is set true again only by a successful
		/// GET_DACCALIB or SET_DACCALIB response, or by a new start.
		/// </summary>
		private bool IsSpinProcessed = true;
        /// <summary>
        /// The float byte order controls are hidden for software versions below 514, by the Load
        /// handler and by the device-info response.
        /// </summary>
        private Button buttonSetFloatByteOrder;
        private Button buttonGetFloatByteOrder;
        private ComboBox comboBoxFloatByteOrder;
        
        /// <summary>
        /// Last known device software version, packed as major*256+minor. The default 513 (0x0201)
        /// reads as 2.1 and the 514 threshold used below as 2.2. Each successful
        /// GET_DEVICE_NAMEVERSION overwrites it, and Stop leaves it unchanged, so the next session
        /// starts with the last device's version.
        /// </summary>
        private ushort softwareVersion = 513;
		public UCPHORP10()
		{
			InitializeComponent();			
			// The panel is registered with the shared CommPortManager instance right after its
			// controls exist.
			CommPortManager.GetInstance().AddCloseableWindow(this);
		}

		/// <summary>
		/// Starts a session. It asks the manager to stop every controller, chooses the connection
		/// parameters, builds a new CommSrvicePHORP10, runs its DoWork on a new thread, and then
		/// queues the unlock request and a full parameter refresh.
		/// </summary>
		private void buttonStartComm_Click(object sender, EventArgs e)
		{
			CommPortManager.GetInstance().StopAllCommController();
			deviceCommParams = GlobalData.SelectedDeviceCommParams;
			// A selection made elsewhere is used only once. Clearing the global sends the next
			// start to the dialog unless a new selection has been made by then.
			GlobalData.SelectedDeviceCommParams = null;
			// With no preselected parameters the dialog supplies them. Cancelling returns before
			// any service or thread exists, so the button states stay as they were.
			if (deviceCommParams == null)
			{
				FormDeviceCommParams formCommConfig = new FormDeviceCommParams();
				if (DialogResult.OK == formCommConfig.ShowDialog())
				{
					this.deviceCommParams = formCommConfig.deviceCommParams;
					setCommParams();
				}
				else
						return;
			}
			// Reopens the DAC spin gate. A session that ended while a SET_DACCALIB answer was
			// pending, or a spin made with no session running, can leave the gate closed.
			IsSpinProcessed = true;
			commService = new CommSrvicePHORP10(deviceCommParams);
			// Responses arrive through this event on the worker thread, and _subthread_MessageSend
			// moves them to the UI thread before any control is touched.
			commService.MessageSend += new BaseCommService.MessageEventHandler(_subthread_MessageSend);
			Thread sub = new Thread(commService.DoWork);
			// The worker thread's UI culture follows the saved language index: 0 gives zh-CN and
			// any other value gives en-US. Resource lookups made on that thread resolve in that
			// culture.
			int languageIdx = Properties.Settings.Default.LANGUAGE_IDX;
			if (languageIdx == 0)
			{
				sub.CurrentUICulture = new System.Globalization.CultureInfo("zh-CN");
			}
			else
			{
				sub.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
			}
			sub.Name = "CommServicePHORP10";
			// After Start, the empty while loop spins until IsAlive is true, so the requests
			// queued below are added only after the worker thread has begun running.
			sub.Start();
			while (!sub.IsAlive) ;

			// The unlock request goes in ahead of the refresh. Its response handler calls
			// RefreshDeviceParams again, so every parameter in the refresh is requested twice on
			// each start.
			SetDebugEnablePassword();
			RefreshDeviceParams();

				buttonStartComm.Enabled = false;
				buttonStopComm.Enabled = true;
				progressBar.Style = ProgressBarStyle.Marquee;
		}

		/// <summary>
		/// Queues reads for the user-visible parameters: module info, device info, USART, measured
		/// values, temperature compensation, analog output selection and the three pH calibration
		/// values. Factory settings such as sensor type, output type, range and DAC values are not
		/// read here. The version-gated reads use softwareVersion as it stands now. On a first
		/// start (513) they are skipped, and the GET_DEVICE_NAMEVERSION handler queues them once a
		/// version of 514 or later is reported. commService is used unchecked, so callers make sure
		/// a session is running.
		/// </summary>
		private void RefreshDeviceParams()
		{
			GetModInfo();
			GetDeviceInfo();
			GetUsart();
            // Measured values go through AddCommonRequest, while every settings read in this list
            // uses AddUserRequest.
            GetMSV();
            GetTempCompensateEnable();
            GetAnalogOutputSel();
            GetCalibPH4();
            GetCalibPH7();
            GetCalibPH10();
            if (softwareVersion >= 514)
            {
                GetFloatByteOrder();
                GetOrpCalib();
            }
		}

		private void buttonStopComm_Click(object sender, EventArgs e)
		{
			Stop();
		}

		/// <summary>
		/// Binds each combo box to its PHORP10DataModel list, with Name shown and Value as the
		/// register value. SelectedValue therefore carries the word to write and receives the word
		/// read back.
		/// </summary>
		private void UCPHORP10_Load(object sender, EventArgs e)
		{
			
			// Protocol and baud rate keep the default selection that data binding gives them (the
			// first entry). The other combo boxes are cleared with SelectedIndex -1 and stay blank
			// until a read fills them.
			this.comboBoxUsartProtocol.DataSource = PHORP10DataModel.commProtocol;
			this.comboBoxUsartProtocol.DisplayMember = "Name";
			this.comboBoxUsartProtocol.ValueMember = "Value";

			this.comboBoxUsartBaudrate.DataSource = PHORP10DataModel.commBaudrate;
			this.comboBoxUsartBaudrate.DisplayMember = "Name";
			this.comboBoxUsartBaudrate.ValueMember = "Value";

			this.comboBoxUsartDataBits.DataSource = PHORP10DataModel.commDatabits;
			this.comboBoxUsartDataBits.DisplayMember = "Name";
			this.comboBoxUsartDataBits.ValueMember = "Value";
			// With SelectedIndex -1, SelectedValue is null, which the Set methods check before
			// building a request.
			this.comboBoxUsartDataBits.SelectedIndex = -1;
			this.comboBoxUsartParity.DataSource = PHORP10DataModel.commParity;
			this.comboBoxUsartParity.DisplayMember = "Name";
			this.comboBoxUsartParity.ValueMember = "Value";
			this.comboBoxUsartParity.SelectedIndex = -1;
			this.comboBoxUsartStopBits.DataSource = PHORP10DataModel.commStopbits;
			this.comboBoxUsartStopBits.DisplayMember = "Name";
			this.comboBoxUsartStopBits.ValueMember = "Value";
			this.comboBoxUsartStopBits.SelectedIndex = -1;

            this.comboBoxSensorType.DataSource = PHORP10DataModel.sensorType;
            this.comboBoxSensorType.DisplayMember = "Name";
            this.comboBoxSensorType.ValueMember = "Value";
            this.comboBoxSensorType.SelectedIndex = -1;
            this.comboBoxOutputType.DataSource = PHORP10DataModel.outputType;
            this.comboBoxOutputType.DisplayMember = "Name";
            this.comboBoxOutputType.ValueMember = "Value";
            this.comboBoxOutputType.SelectedIndex = -1;
            this.comboBoxMSUpperRange.DataSource = PHORP10DataModel.msUpperRange;
            this.comboBoxMSUpperRange.DisplayMember = "Name";
            this.comboBoxMSUpperRange.ValueMember = "Value";
            this.comboBoxMSUpperRange.SelectedIndex = -1;
            this.comboBoxTempCompensate.DataSource = PHORP10DataModel.tempCompensateEnable;
            this.comboBoxTempCompensate.DisplayMember = "Name";
            this.comboBoxTempCompensate.ValueMember = "Value";
            this.comboBoxTempCompensate.SelectedIndex = -1;
            this.comboBoxAnalogOutputSel.DataSource = PHORP10DataModel.analogOutputSel;
            this.comboBoxAnalogOutputSel.DisplayMember = "Name";
            this.comboBoxAnalogOutputSel.ValueMember = "Value";
            this.comboBoxAnalogOutputSel.SelectedIndex = -1;

            this.comboBoxFloatByteOrder.DataSource = PHORP10DataModel.userConfigFloatByteOrder;
            this.comboBoxFloatByteOrder.DisplayMember = "Name";
            this.comboBoxFloatByteOrder.ValueMember = "Value";
            this.comboBoxFloatByteOrder.SelectedIndex = -1;

            buttonStartComm.Enabled = true;
			buttonStopComm.Enabled = false;
			progressBar.Style = ProgressBarStyle.Blocks;

            // This uses softwareVersion, which is the default 513 at first load, so these controls
            // stay hidden until a device reports 514 or later in GET_DEVICE_NAMEVERSION.
            if (softwareVersion < 514)
            {
                groupBoxORPCalibration.Visible = false;
                groupBoxUserOperation.Visible = false;
                buttonGetFloatByteOrder.Visible = false;
                buttonSetFloatByteOrder.Visible = false;
                comboBoxFloatByteOrder.Visible = false;
            }
            else
            {
                groupBoxORPCalibration.Visible = true;
                groupBoxUserOperation.Visible = true;
                buttonGetFloatByteOrder.Visible = true;
                buttonSetFloatByteOrder.Visible = true;
                comboBoxFloatByteOrder.Visible = true;
            }

            // The factory group is hidden and the manufacturing date, time and serial boxes are
            // disabled along with their fill and set buttons. No code in this class sets them
            // back.
            groupBoxFactoryConfig.Visible = false;
			textBoxDeviceManuDate.Enabled = false;
			textBoxDeviceManuTime.Enabled = false;
			textBoxDeviceSerNo.Enabled = false;
			buttonFillModInfo.Visible = false;
			buttonSetModInfo.Visible = false;

            // The array is built here, so the GET_DEVICE_NAMEVERSION and GET_DACCALIB handlers,
            // which loop over it, depend on Load having run first.
            arrayNudDacCalib = new NumericUpDown[]
            {
                nudVLOT, nudVHIT, nudILOT, nudIHIT
            };

            // All four spin boxes start disabled. Only the GET_OUTPUTTYPE response enables a pair,
            // chosen by the output type.
            for (int i = 0; i < arrayNudDacCalib.Length; i++)
            {
                arrayNudDacCalib[i].Enabled = false;
            }
        }

		/// <summary>
		/// Runs on the worker thread. Invoke blocks until Message has finished on the UI thread, so
		/// responses are shown one at a time in arrival order. Any exception is swallowed here and
		/// never reaches the worker, whether it comes from Invoke on a disposed control or from
		/// Message itself.
		/// </summary>
		private void _subthread_MessageSend(Object sender, MessageEventArgs e)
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
		/// Prefixes the local time, shows the text in the status box and also opens a modal box.
		/// The write cases use it where the outcome must be acknowledged.
		/// </summary>
		private void SetCurrentStatusAndShowMessage(string message)
		{
			textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
			MessageBox.Show(textBoxCurrentStatus.Text);
		}

		/// <summary>
		/// Same timestamp prefix without a dialog. The box colour is set separately by Message.
		/// </summary>
		private void SetCurrentStatus(string message)
		{
			textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
		}

		/// <summary>
		/// Handles one response on the UI thread. The status box turns red for any error code and
		/// light green otherwise, before the switch runs, so commands without a case still recolour
		/// it. GET cases update controls only on success. SET cases report the outcome and then
		/// queue a read whatever the result.
		/// </summary>
		public void Message(MessageEventArgs e)
		{
			CommResponse response = e.commRespose;
			// The int from the response is cast to the enum. A code with no case below gets only
			// the colour change.
			ENUM_COMMAND_PHORP10 command = (ENUM_COMMAND_PHORP10)response.command;

			//CommonEnum.ERROR_COMM_NONE代表通讯成功，否则显示红色
			if (response.errorCode != CommonEnum.ERROR_COMM_NONE)
			{
				// Any code other than ERROR_COMM_NONE counts as failure, including codes the
				// switch does not inspect further.
				textBoxCurrentStatus.BackColor = Color.Red;
			}
			else
			{
				textBoxCurrentStatus.BackColor = Color.LightGreen;
			}

			//这里对响应作一些必要的显示
			switch (command)
			{
				case ENUM_COMMAND_PHORP10.GET_MEASVALUE:
					if (response.errorCode != CommonEnum.ERROR_COMM_NONE)
					{
						var msgs = Properties.Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_FAIL");
						SetCurrentStatus(msgs + "\t" + response.errorText);
					}
					else
					{
						// The three words are read as signed and scaled: temperature and pH in
						// hundredths, ORP in tenths. For example 2534 shows 25.34, 712 shows 7.12
						// and -1234 shows -123.4.
						short value;
						value = response.data[(int)PHORP10DataModel.MBR_MSV_TEMP_IDX].SHORT16_0;
						this.textBoxMSVTemp.Text = ((float)value / 100.0).ToString();
						value = response.data[(int)PHORP10DataModel.MBR_MSV_PH_IDX].SHORT16_0;
						this.textBoxMSVPH.Text = ((float)value / 100.0).ToString();
						value = response.data[(int)PHORP10DataModel.MBR_MSV_ORP_IDX].SHORT16_0;
						this.textBoxMSVORP.Text = ((float)value / 10.0).ToString();
						SetCurrentStatus(Properties.Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_OK") + "\t" + response.errorText);
					}
					break;

                case ENUM_COMMAND_PHORP10.GET_TEMPCOMPENSATE:
                    if (response.errorCode != CommonEnum.ERROR_COMM_NONE)
                    {
                        var msgs = Properties.ResourcesPHORP10.ResourceManager.GetString("READ_TEMP_SENSOR_FAIL");
                        SetCurrentStatus(msgs + "\t" + response.errorText);
                    }
                    else
                    {
                        // The first word selects the combo entry whose Value equals it. The int
                        // cast matters because the bound values are ints, and a boxed ushort would
                        // not compare equal to them.
                        ushort value = response.data[0].USHORT16_0;
                        this.comboBoxTempCompensate.SelectedValue = (int)value;
                        var msgs = Properties.ResourcesPHORP10.ResourceManager.GetString("READ_TEMP_SENSOR_OK");
                        SetCurrentStatus(msgs + "\t" + response.errorText);
                    }
                    break;

                case ENUM_COMMAND_PHORP10.SET_TEMPCOMPENSATE:
                    if (response.errorCode != CommonEnum.ERROR_COMM_NONE)
                    {
                        var msgs = Properties.ResourcesPHORP10.ResourceManager.GetString("WRITE_TEMP_SENSOR_FAIL");
                        var msg = msgs + "\t" + response.errorText;
                        MessageBox.Show(msg);
                        SetCurrentStatus(msg);
                    }
                    else
                    {
                        var msgs = Properties.ResourcesPHORP10.ResourceManager.GetString("WRITE_TEMP_SENSOR_OK");
                        var msg = msgs + "\t" + response.errorText;
                        MessageBox.Show(msg);
                        SetCurrentStatus(msg);
                    }
                    // The setting is read back after the write whatever the result, so the combo
                    // shows the stored value rather than the one just chosen.
                    GetTempCompensateEnable();
                    break;

                case ENUM_COMMAND_PHORP10.GET_ANALOGOUTPUTSEL:
                    if (response.errorCode != CommonEnum.ERROR_COMM_NONE)
                    {
                        var msgs = Properties.ResourcesPHORP10.ResourceManager.GetString("READ_ANALOG_OUTTYPE_FAIL");
                        SetCurrentStatus(msgs + "\t" + response.errorText);
                    }
                    else
                    {
                        ushort value = response.data[0].USHORT16_0;
                        this.comboBoxAnalogOutputSel.SelectedValue = (int)value;
                        var msgs = Properties.ResourcesPHORP10.ResourceManager.GetString("READ_ANALOG_OUTTYPE_OK");
                        SetCurrentStatus(msgs + "\t" + response.errorText);
                    }
                    break;

                case ENUM_COMMAND_PHORP10.SET_ANALOGOUTPUTSEL:
                    if (response.errorCode != CommonEnum.ERROR_COMM_NONE)
                    {
                        var msgs = Properties.ResourcesPHORP10.ResourceManager.GetString("WRITE_ANALOG_OUTTYPE_FAIL");
                        var msg = msgs + "\t" + response.errorText;
                        MessageBox.Show(msg);
                        SetCurrentStatus(msg);
                    }
                    else
                    {
                        var msgs = Properties.ResourcesPHORP10.ResourceManager.GetString("WRITE_ANALOG_OUTTYPE_OK");
                        var msg = msgs + "\t" + response.errorText;
                        MessageBox.Show(msg);
                        SetCurrentStatus(msg);
                    }
                    // Same read-back pattern as temperature compensation: the dialog comes first,
                    // then the analog output selection is requested again.
                    GetAnalogOutputSel();
                    break;

                case ENUM_COMMAND_PHORP10.GET_FLOATBYTEORDER:
                    if (response.errorCode != CommonEnum.ERROR_COMM_NONE)
                    {
                        var msgs = Properties.ResourcesPHORP10.ResourceManager.GetString("READ_FLOATBYTEORDER_FAIL");
                        SetCurrentStatus(msgs + "\t" + response.errorText);
                    }
                    else
                    {
                        // The byte order word selects the entry in comboBoxFloatByteOrder by int
                        // value, like the other combo reads.
                        ushort value = response.data[0].USHORT16_0;
                        this.comboBoxFloatByteOrder.SelectedValue = (int)value;
                        var msgs = Properties.ResourcesPHORP10.ResourceManager.GetString("READ_FLOATBYTEORDER_OK");
                        SetCurrentStatus(msgs + "\t" + response.errorText);
                    }
                    break;

                case ENUM_COMMAND_PHORP10.SET_FLOATBYTEORDER:
                    if (response.errorCode != CommonEnum.ERROR_COMM_NONE)
                    {
                        var msgs = Properties.ResourcesPHORP10.ResourceManager.GetString("WRITE_FLOATBYTEORDER_FAIL");
                        var msg = msgs + "\t" + response.errorText;
                        MessageBox.Show(msg);
                        SetCurrentStatus(msg);
                    }
                    else
                    {
                        var msgs = Properties.ResourcesPHORP10.ResourceManager.GetString("WRITE_FLOATBYTEORDER_OK");
                        var msg = msgs + "\t" + response.errorText;
                        MessageBox.Show(msg);
                        SetCurrentStatus(msg);
                    }
                    // Reads back after the write. This case runs only for devices at 514 or later,
                    // because the controls that send the write are hidden otherwise.
                    GetFloatByteOrder();
                    break;

                case ENUM_COMMAND_PHORP10.GET_SENSORTYPE:
				if (response.errorCode != CommonEnum.ERROR_COMM_NONE)
				{
					// The sensor type, output type, range, raw calibration, DAC and unlock cases
					// use fixed Chinese literals instead of resource lookups, so their text does
					// not follow the language setting.
					SetCurrentStatus("读取传感器类型失败" + "\t" + response.errorText);
				}
				else
				{
					SetCurrentStatus("读取传感器类型成功" + "\t" + response.errorText);
					ushort value = response.data[0].USHORT16_0;
					this.comboBoxSensorType.SelectedValue = (int)value;
				}
				break;

			case ENUM_COMMAND_PHORP10.SET_SENSORTYPE:
				if (response.errorCode != CommonEnum.ERROR_COMM_NONE)
				{
					var msg = "设置传感器类型失败" + "\t" + response.errorText;
					MessageBox.Show(msg);
					SetCurrentStatus(msg);
				}
				else
				{
					var msg = "设置传感器类型成功" + "\t" + response.errorText;
					MessageBox.Show(msg);
					SetCurrentStatus(msg);
				}
				// Reads the sensor type back after the write, so the combo shows the device's
				// value even when the write failed.
				GetSensorType();
				break;

			case ENUM_COMMAND_PHORP10.GET_OUTPUTTYPE:
				if (response.errorCode != CommonEnum.ERROR_COMM_NONE)
				{
					SetCurrentStatus("读取输出类型失败" + "\t" + response.errorText);
				}
				else
				{
					SetCurrentStatus("读取输出类型成功" + "\t" + response.errorText);
					// The output type is kept as an int so it can be compared with the
					// CONST_OUTPUTTYPE constants and assigned to SelectedValue without a further
					// cast.
					int value = response.data[0].USHORT16_0;
					this.comboBoxOutputType.SelectedValue = value;

					if (value == PHORP10DataModel.CONST_OUTPUTTYPE_U || value == PHORP10DataModel.CONST_OUTPUTTYPE_U_RS485)
					{
						this.nudVLOT.Enabled = true;
						this.nudVHIT.Enabled = true;
						this.nudILOT.Enabled = false;
						this.nudIHIT.Enabled = false;
					}
					if (value == PHORP10DataModel.CONST_OUTPUTTYPE_I || value == PHORP10DataModel.CONST_OUTPUTTYPE_I_RS485)
					{
						this.nudVLOT.Enabled = false;
						this.nudVHIT.Enabled = false;
						this.nudILOT.Enabled = true;
						this.nudIHIT.Enabled = true;
					}
					if (value == PHORP10DataModel.CONST_OUTPUTTYPE_RS485)
					{
						this.nudVLOT.Enabled = false;
						this.nudVHIT.Enabled = false;
						this.nudILOT.Enabled = false;
						this.nudIHIT.Enabled = false;
					}
				}
				break;

			case ENUM_COMMAND_PHORP10.SET_OUTPUTTYPE:
				if (response.errorCode != CommonEnum.ERROR_COMM_NONE)
				{
					var msg = "设置输出类型失败" + "\t" + response.errorText;
					MessageBox.Show(msg);
					SetCurrentStatus(msg);
				}
				else
				{
					var msg = "设置输出类型成功" + "\t" + response.errorText;
					MessageBox.Show(msg);
					SetCurrentStatus(msg);
				}
				GetOutputType();
				break;

			case ENUM_COMMAND_PHORP10.GET_PHRANGE:
				if (response.errorCode != CommonEnum.ERROR_COMM_NONE)
				{
					SetCurrentStatus("读取最大含水量失败" + "\t" + response.errorText);
				}
				else
				{
					SetCurrentStatus("读取最大含水量成功" + "\t" + response.errorText);
					ushort value = response.data[0].USHORT16_0;
					// GET_PHRANGE fills comboBoxMSUpperRange. The word is matched by int value
					// like the other combo reads.
					this.comboBoxMSUpperRange.SelectedValue = (int)value;
				}
				break;

			case ENUM_COMMAND_PHORP10.SET_PHRANGE:
				if (response.errorCode != CommonEnum.ERROR_COMM_NONE)
				{
					var msg = "设置最大含水量失败" + "\t" + response.errorText;
					MessageBox.Show(msg);
					SetCurrentStatus(msg);
				}
				else
				{
					var msg = "设置最大含水量成功" + "\t" + response.errorText;
					MessageBox.Show(msg);
					SetCurrentStatus(msg);
				}
				// The range is read back after the write so the combo reflects the stored value.
				GetMSUpperRange();
				break;

			case ENUM_COMMAND_PHORP10.GET_FACTORYRAWAD:
				if (response.errorCode != CommonEnum.ERROR_COMM_NONE)
				{
					SetCurrentStatus("读取工厂原始AD失败" + "\t" + response.errorText);
				}
				else
				{
					SetCurrentStatus("读取工厂原始AD成功" + "\t" + response.errorText);
					// The raw AD word is reinterpreted as signed, so 0xFF38 shows as -200.
					short value = (short)response.data[0].USHORT16_0;
					this.textBoxFactoryRawAD.Text = value.ToString();
				}
				break;

			case ENUM_COMMAND_PHORP10.GET_CALIBRAWNEG1000MV:
				if (response.errorCode != CommonEnum.ERROR_COMM_NONE)
				{
					SetCurrentStatus("读取校准值-1000mV失败" + "\t" + response.errorText);
				}
				else
				{
					// Each raw calibration point is shown signed, in the same way as the raw AD
					// value.
					short value = (short)response.data[0].USHORT16_0;
					this.textBoxRawNeg1000mV.Text = value.ToString();
					SetCurrentStatus("读取校准值-1000mV成功" + "\t" + response.errorText);
				}
				break;

			case ENUM_COMMAND_PHORP10.SET_CALIBRAWNEG1000MV:
				if (response.errorCode != CommonEnum.ERROR_COMM_NONE)
				{
					var msg = "设置校准值-1000mV失败" + "\t" + response.errorText;
					MessageBox.Show(msg);
					SetCurrentStatus(msg);
				}
				else
				{
					var msg = "设置校准值-1000mV成功" + "\t" + response.errorText;
					MessageBox.Show(msg);
					SetCurrentStatus(msg);
				}
				// Each raw calibration write, whether from the capture button or from the typed
				// value, is followed by reading the same point back.
				GetCalibRawNeg1000mV();
				break;

			case ENUM_COMMAND_PHORP10.GET_CALIBRAW0MV:
				if (response.errorCode != CommonEnum.ERROR_COMM_NONE)
				{
					SetCurrentStatus("读取校准值0mV失败" + "\t" + response.errorText);
				}
				else
				{
					short value = (short)response.data[0].USHORT16_0;
					this.textBoxRaw0mV.Text = value.ToString();
					SetCurrentStatus("读取校准值0mV成功" + "\t" + response.errorText);
				}
				break;

			case ENUM_COMMAND_PHORP10.SET_CALIBRAW0MV:
				if (response.errorCode != CommonEnum.ERROR_COMM_NONE)
				{
					var msg = "设置校准值0mV失败" + "\t" + response.errorText;
					MessageBox.Show(msg);
					SetCurrentStatus(msg);
				}
				else
				{
					var msg = "设置校准值0mV成功" + "\t" + response.errorText;
					MessageBox.Show(msg);
					SetCurrentStatus(msg);
				}
				GetCalibRaw0mV();
				break;

			case ENUM_COMMAND_PHORP10.GET_CALIBRAWPOS1000MV:
				if (response.errorCode != CommonEnum.ERROR_COMM_NONE)
				{
					SetCurrentStatus("读取校准值+1000mV失败" + "\t" + response.errorText);
				}
				else
				{
					short value = (short)response.data[0].USHORT16_0;
					this.textBoxRawPos1000mV.Text = value.ToString();
					SetCurrentStatus("读取校准值+1000mV成功" + "\t" + response.errorText);
				}
				break;

			case ENUM_COMMAND_PHORP10.SET_CALIBRAWPOS1000MV:
				if (response.errorCode != CommonEnum.ERROR_COMM_NONE)
				{
					var msg = "设置校准值+1000mV失败" + "\t" + response.errorText;
					MessageBox.Show(msg);
					SetCurrentStatus(msg);
				}
				else
				{
					var msg = "设置校准值+1000mV成功" + "\t" + response.errorText;
					MessageBox.Show(msg);
					SetCurrentStatus(msg);
				}
				GetCalibRawPos1000mV();
				break;

			case ENUM_COMMAND_PHORP10.GET_ENGCALIBPH4:
				if (response.errorCode != CommonEnum.ERROR_COMM_NONE)
				{
					var msgs = Properties.ResourcesPHORP10.ResourceManager.GetString("READ_PH4_CALIBVALUE_FAIL");
					SetCurrentStatus(msgs + "\t" + response.errorText);
				}
				else
				{
					short value = (short)response.data[0].USHORT16_0;
					this.textBoxCalibPH4.Text = value.ToString();
                    // The pH 4 value is marked yellow when it lies outside the FACTORY_AD_PH4_LOW
                    // to FACTORY_AD_PH4_HIGH window and white otherwise. Values equal to either
                    // bound count as inside.
                    if (value > PHORP10DataModel.FACTORY_AD_PH4_HIGH || value < PHORP10DataModel.FACTORY_AD_PH4_LOW)
                    {
                        this.textBoxCalibPH4.BackColor = Color.Yellow;
                    }
                    else
                    {
                        this.textBoxCalibPH4.BackColor = Color.White;
                    }
                    var msgs = Properties.ResourcesPHORP10.ResourceManager.GetString("READ_PH4_CALIBVALUE_OK");
					SetCurrentStatus(msgs + "\t" + response.errorText);
				}
				break;

			case ENUM_COMMAND_PHORP10.SET_ENGCALIBPH4:
				if (response.errorCode != CommonEnum.ERROR_COMM_NONE)
				{
					var msgs = Properties.ResourcesPHORP10.ResourceManager.GetString("WRITE_PH4_CALIBVALUE_FAIL");
					var msg = msgs + "\t" + response.errorText;
					MessageBox.Show(msg);
					SetCurrentStatus(msg);
				}
				else
				{
					var msgs = Properties.ResourcesPHORP10.ResourceManager.GetString("WRITE_PH4_CALIBVALUE_OK");
					var msg = msgs + "\t" + response.errorText;
					MessageBox.Show(msg);
					SetCurrentStatus(msg);
				}
				GetCalibPH4();
				break;

			case ENUM_COMMAND_PHORP10.GET_ENGCALIBPH7:
				if (response.errorCode != CommonEnum.ERROR_COMM_NONE)
				{
					var msgs = Properties.ResourcesPHORP10.ResourceManager.GetString("READ_PH7_CALIBVALUE_FAIL");
					SetCurrentStatus(msgs + "\t" + response.errorText);
				}
				else
				{
					short value = (short)response.data[0].USHORT16_0;
					this.textBoxCalibPH7.Text = value.ToString();
                    // Same window check against the pH 7 bounds. A value out of range is still
                    // shown and still reported as read successfully.
                    if (value > PHORP10DataModel.FACTORY_AD_PH7_HIGH || value < PHORP10DataModel.FACTORY_AD_PH7_LOW)
                    {
                        this.textBoxCalibPH7.BackColor = Color.Yellow;
                    }
                    else
                    {
                        this.textBoxCalibPH7.BackColor = Color.White;
                    }
                    var msgs = Properties.ResourcesPHORP10.ResourceManager.GetString("READ_PH7_CALIBVALUE_OK");
					SetCurrentStatus(msgs + "\t" + response.errorText);
				}
				break;

			case ENUM_COMMAND_PHORP10.SET_ENGCALIBPH7:
				if (response.errorCode != CommonEnum.ERROR_COMM_NONE)
				{
					var msgs = Properties.ResourcesPHORP10.ResourceManager.GetString("WRITE_PH7_CALIBVALUE_FAIL");
					var msg = msgs + "\t" + response.errorText;
					MessageBox.Show(msg);
					SetCurrentStatus(msg);
				}
				else
				{
					var msgs = Properties.ResourcesPHORP10.ResourceManager.GetString("WRITE_PH7_CALIBVALUE_OK");
					var msg = msgs + "\t" + response.errorText;
					MessageBox.Show(msg);
					SetCurrentStatus(msg);
				}
				GetCalibPH7();
				break;

			case ENUM_COMMAND_PHORP10.GET_ENGCALIBPHORP10:
				if (response.errorCode != CommonEnum.ERROR_COMM_NONE)
				{
					var msgs = Properties.ResourcesPHORP10.ResourceManager.GetString("READ_PH10_CALIBVALUE_FAIL");
					SetCurrentStatus(msgs + "\t" + response.errorText);
				}
				else
				{
					short value = (short)response.data[0].USHORT16_0;
					this.textBoxCalibPHORP10.Text = value.ToString();
                    // Same window check against the PHORP10 bounds.
                    if (value > PHORP10DataModel.FACTORY_AD_PHORP10_HIGH || value < PHORP10DataModel.FACTORY_AD_PHORP10_LOW)
                    {
                        this.textBoxCalibPHORP10.BackColor = Color.Yellow;
                    }
                    else
                    {
                        this.textBoxCalibPHORP10.BackColor = Color.White;
                    }
                    var msgs = Properties.ResourcesPHORP10.ResourceManager.GetString("READ_PH10_CALIBVALUE_OK");
					SetCurrentStatus(msgs + "\t" + response.errorText);
				}
				break;

			case ENUM_COMMAND_PHORP10.SET_ENGCALIBPHORP10:
				if (response.errorCode != CommonEnum.ERROR_COMM_NONE)
				{
					var msgs = Properties.ResourcesPHORP10.ResourceManager.GetString("WRITE_PH10_CALIBVALUE_FAIL");
					var msg = msgs + "\t" + response.errorText;
					MessageBox.Show(msg);
					SetCurrentStatus(msg);
				}
				else
				{
					var msgs = Properties.ResourcesPHORP10.ResourceManager.GetString("WRITE_PH10_CALIBVALUE_OK");
					var msg = msgs + "\t" + response.errorText;
					MessageBox.Show(msg);
					SetCurrentStatus(msg);
				}
				GetCalibPH10();
				break;

			case ENUM_COMMAND_PHORP10.GET_DEVICE_NAMEVERSION:
				if (response.errorCode != CommonEnum.ERROR_COMM_NONE)
				{
					SetCurrentStatus(Properties.Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_FAIL") + "\t" + response.errorText);
				}
				else
				{
					SetCurrentStatus(Properties.Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_OK") + "\t" + response.errorText);
					// Every returned word is copied into an array sized
					// MBR_DEVICE_NAMEVERSION_NUM, and fields are then picked by the model's index
					// constants.
					short[] values = new short[PHORP10DataModel.MBR_DEVICE_NAMEVERSION_NUM];
					IList<DataUnion> unionList = response.data;
					for (int i = 0; i < unionList.Count; i++)
					{
						DataUnion union = unionList[i];
						values[i] = union.SHORT16_0;
					}
					string deviceType, version;
					short productSeries = values[PHORP10DataModel.MBR_DEVICE_PRODUCTSERIES_IDX],
						productModel = values[PHORP10DataModel.MBR_DEVICE_PRODUCTMODEL_IDX],
						deviceVersion = values[PHORP10DataModel.MBR_DEVICE_VERSION_IDX],
						deviceSoftwareVersion = values[PHORP10DataModel.MBR_DEVICE_SOFTWAREVERSION_IDX];
					// A named device type is used only when the series matches
					// MODULEINFO_PRODUCT_SERIES and the model word, read unsigned, equals 10.
					// Anything else gets the unknown-device text, and the versions are still
					// appended.
					if (productSeries == PHORP10DataModel.MODULEINFO_PRODUCT_SERIES && (ushort)productModel == 10)
					{
						deviceType = Constant.CONST_DEVICE_PHORP10;
					}
					else
					{
						deviceType = Properties.Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
					}
					deviceType += " ";
					deviceType += "Ver";
					// Each version word is split into high byte and low byte. A hardware word
					// 0x0101 and a software word 0x0202 give "<type> Ver1.1 2.2".
					version = string.Format("{0}.{1}", values[PHORP10DataModel.MBR_DEVICE_VERSION_IDX] / 256, values[PHORP10DataModel.MBR_DEVICE_VERSION_IDX] % 256);
					deviceType += version;
					deviceType += " ";
					version = string.Format("{0}.{1}",
						values[PHORP10DataModel.MBR_DEVICE_SOFTWAREVERSION_IDX] / 256,
						values[PHORP10DataModel.MBR_DEVICE_SOFTWAREVERSION_IDX] % 256);
					deviceType += version;
                    // Stored unsigned. At 514 or above, the handler shows the new controls and
                    // queues the float byte order and ORP reads that RefreshDeviceParams skipped
                    // under the older version.
                    softwareVersion = (ushort)values[PHORP10DataModel.MBR_DEVICE_SOFTWAREVERSION_IDX];
                    if (softwareVersion < 514)
                    {
                        groupBoxORPCalibration.Visible = false;
                        groupBoxUserOperation.Visible = false;
                        buttonGetFloatByteOrder.Visible = false;
                        buttonSetFloatByteOrder.Visible = false;
                        comboBoxFloatByteOrder.Visible = false;
                    }
                    else
                    {
                        groupBoxORPCalibration.Visible = true;
                        groupBoxUserOperation.Visible = true;
                        buttonGetFloatByteOrder.Visible = true;
                        buttonSetFloatByteOrder.Visible = true;
                        comboBoxFloatByteOrder.Visible = true;

                        //新版本增加了字节序控制功能
                        GetFloatByteOrder();
                        //新版本增加了ORP校准的功能
                        GetOrpCalib();
                    }


                    //配置nud的值
                    for (int i = 0; i < arrayNudDacCalib.Length; i++)
                    {
                        // Once a device has answered, each spin box is raised to 0..4095 (twelve
                        // bits) with a step of 4. Before that it is limited to 1023 by the
                        // designer.
                        NumericUpDown nud = arrayNudDacCalib[i];
                        nud.Maximum = 4096 - 1;
                        nud.Increment = 4;
                    }

                    textBoxDeviceInfo.Text = deviceType;
				}
				break;

			case ENUM_COMMAND_PHORP10.GET_MODINFO:
				if (response.errorCode != CommonEnum.ERROR_COMM_NONE)
				{
					SetCurrentStatus(Properties.Resources.ResourceManager.GetString("INFO_GET_MODINFO_FAIL") + "\t" + response.errorText);
				}
				else
				{
					SetCurrentStatus(Properties.Resources.ResourceManager.GetString("INFO_GET_MODINFO_OK") + "\t" + response.errorText);
					// The array is one word longer than MBR_D_MODINFO_NUM, and fields are read
					// through the model's index constants.
					short[] values = new short[PHORP10DataModel.MBR_D_MODINFO_NUM + 1];
					IList<DataUnion> unionList = response.data;
					for (int i = 0; i < unionList.Count; i++)
					{
						DataUnion union = unionList[i];
						values[i] = union.SHORT16_0;
					}
					// The date uses a year word and a word with month in the high byte and day in
					// the low byte. For example 783 (0x030F) shows as month 3, day 15.
					string value;
					//1066	设备-生产日期
					value = string.Format("{0}-{1}-{2}", values[PHORP10DataModel.MBR_MODINFO_DATE_YEAR_IDX], values[PHORP10DataModel.MBR_MODINFO_DATE_MONTH_DAY_IDX] / 256, values[PHORP10DataModel.MBR_MODINFO_DATE_MONTH_DAY_IDX] % 256);
					this.textBoxDeviceManuDate.Text = value;
					//1067	设备-生产时间
					value = string.Format("{0}:{1}", values[PHORP10DataModel.MBR_MODINFO_TIME_HOUR_MINUTE_IDX] / 256, values[PHORP10DataModel.MBR_MODINFO_TIME_HOUR_MINUTE_IDX] % 256);
					// The time word packs hour high and minute low. For example 3614 shows 14:30.
					// Minutes below ten show without a leading zero.
					this.textBoxDeviceManuTime.Text = value;
					//1068	设备-序列号
					value = ((ushort)values[PHORP10DataModel.MBR_MODINFO_SERIAL_NUMBER_IDX]).ToString();
					// The serial is shown unsigned, so 0x8000 shows as 32768 and not as a negative
					// number.
					this.textBoxDeviceSerNo.Text = value;
				}
				break;

			case ENUM_COMMAND_PHORP10.SET_MODINFO:
				if (response.errorCode != CommonEnum.ERROR_COMM_NONE)
				{
					SetCurrentStatusAndShowMessage(Properties.Resources.ResourceManager.GetString("INFO_SET_MODINFO_FAIL") + "\t" + response.errorText);
				}
				else
				{
					SetCurrentStatusAndShowMessage(Properties.Resources.ResourceManager.GetString("INFO_SET_MODINFO_OK") + "\t" + response.errorText);
				}
				GetModInfo();
				break;

			case ENUM_COMMAND_PHORP10.GET_USART:
				if (response.errorCode != CommonEnum.ERROR_COMM_NONE)
				{
					SetCurrentStatus(Properties.Resources.ResourceManager.GetString("INFO_GET_USART_FAIL") + "\t" + response.errorText);
				}
				else
				{
					SetCurrentStatus(Properties.Resources.ResourceManager.GetString("INFO_GET_USART_OK") + "\t" + response.errorText);
					// The USART words are placed by index constants, so the display does not
					// depend on the order used when writing them.
					short[] values = new short[PHORP10DataModel.MBR_USART_NUM + 1];
					IList<DataUnion> unionList = response.data;
					for (int i = 0; i < unionList.Count; i++)
					{
						DataUnion union = unionList[i];
						values[i] = union.SHORT16_0;
					}
					//50048	通讯-设备地址
					this.textBoxUsartAddress.Text = values[PHORP10DataModel.MBR_USART_ADDRESS_IDX].ToString();
					//50049	通讯-波特率
					this.comboBoxUsartBaudrate.SelectedValue = (int)values[PHORP10DataModel.MBR_USART_BAUDRATE_IDX];
					//50050	通讯-协议
					this.comboBoxUsartProtocol.SelectedValue = (int)values[PHORP10DataModel.MBR_USART_PROTOCOL_IDX];
					//50051	通讯-校验方式
					this.comboBoxUsartParity.SelectedValue = (int)values[PHORP10DataModel.MBR_USART_PARITY_IDX];
					//50052	通讯-数据位数
					this.comboBoxUsartDataBits.SelectedValue = (int)values[PHORP10DataModel.MBR_USART_DATABITS_IDX];
					//50053	通讯-终止位个数
					this.comboBoxUsartStopBits.SelectedValue = (int)values[PHORP10DataModel.MBR_USART_STOPBITS_IDX];
					//50054	通讯-应答后延时
					this.textBoxUsartResponseDelay.Text = values[PHORP10DataModel.MBR_USART_RESPONSEDELAY_IDX].ToString();
					//50055	通讯-主动输出间隔
					this.textBoxUsartActiveOutputInterval.Text = values[PHORP10DataModel.MBR_USART_ACTIVEOUTPUTINTERVAL_IDX].ToString();
				}
				break;

			case ENUM_COMMAND_PHORP10.SET_USART:
				if (response.errorCode != CommonEnum.ERROR_COMM_NONE)
				{
					SetCurrentStatusAndShowMessage(Properties.Resources.ResourceManager.GetString("INFO_SET_USART_FAIL") + "\t" + response.errorText);
				}
				else
				{
					SetCurrentStatusAndShowMessage(Properties.Resources.ResourceManager.GetString("INFO_SET_USART_OK") + "\t" + response.errorText);
				}
				// Reads the port settings back after the write. If the address or baud rate
				// changed, whether this read reaches the device depends on the service's own
				// parameters.
				GetUsart();
				break;

            case ENUM_COMMAND_PHORP10.SET_DEBUGENABLE_PASSWORD:
                if (response.errorCode != CommonEnum.ERROR_COMM_NONE)
                {
                    var msg = "设置解锁失败" + "\t" + response.errorText;
                    SetCurrentStatus(msg);
                }
                else
                {
                    var msg = "设置解锁成功" + "\t" + response.errorText;
                    SetCurrentStatus(msg);
                }
                // The unlock response triggers a full refresh whether or not the unlock succeeded.
                RefreshDeviceParams();
                break;

            case ENUM_COMMAND_PHORP10.GET_DACCALIB:
				if (response.errorCode != CommonEnum.ERROR_COMM_NONE)
				{
					SetCurrentStatus("读取输出校准数据失败" + "\t" + response.errorText);
				}
				else
				{
					SetCurrentStatus("读取输出校准数据成功" + "\t" + response.errorText);
					ushort[] values = new ushort[PHORP10DataModel.MBR_DACCALIBIDX_NUM];
					IList<DataUnion> unionList = response.data;
					// A returned word above a spin box's Maximum makes the Value setter throw. The
					// finally block still reopens the gate, and the exception ends Message and is
					// swallowed by _subthread_MessageSend.
					IsSpinProcessed = false;
					try
					{
						for (int i = 0; i < unionList.Count; i++)
						{
							DataUnion union = unionList[i];
                            // Word i goes to arrayNudDacCalib[i]. A response with more than four
                            // words runs past the array.
                            arrayNudDacCalib[i].Value = union.USHORT16_0;
						}
					}
					finally
					{
                        // Re-enabled after the boxes are filled; the Value assignments above run
                        // with the gate closed, so they send nothing.
                        IsSpinProcessed = true;
					}
				}
				break;

			case ENUM_COMMAND_PHORP10.SET_DACCALIB:
				if (response.errorCode != CommonEnum.ERROR_COMM_NONE)
				{
					var msg = "设置输出校准数据失败" + "\t" + response.errorText;
					// Only failure opens a dialog. A successful DAC write just updates the status
					// line.
					MessageBox.Show(msg);
					SetCurrentStatus(msg);
				}
				else
				{
					var msg = "设置输出校准数据成功" + "\t" + response.errorText;
					SetCurrentStatus(msg);
                    // The gate reopens here only on success. On failure it stays closed until the
                    // GetDacCalib queued below answers successfully, or until the next start.
                    IsSpinProcessed = true;
				}
				GetDacCalib();
				break;

			case ENUM_COMMAND_PHORP10.GET_DACMODE:
				if (response.errorCode != CommonEnum.ERROR_COMM_NONE)
				{
					SetCurrentStatus("读取DAC输出模式失败" + "\t" + response.errorText);
				}
				else
				{
					SetCurrentStatus("读取DAC输出模式成功" + "\t" + response.errorText);
					IList<DataUnion> unionList = response.data;
					// Only the first word is used. Any mode other than CONST_DACMODE_MAX or
					// CONST_DACMODE_MIN is shown as normal.
					ushort dacMode = unionList[0].USHORT16_0;
					if (dacMode == PHORP10DataModel.CONST_DACMODE_MAX)
					{
						buttonDacModeMax.BackColor = Color.Green;
						buttonDacModeMin.BackColor = Color.Gray;
						buttonDacModeNormal.BackColor = Color.Gray;
					}
					else if (dacMode == PHORP10DataModel.CONST_DACMODE_MIN)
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

			case ENUM_COMMAND_PHORP10.SET_DACMODE:
				if (response.errorCode != CommonEnum.ERROR_COMM_NONE)
				{
					var msg = "设置DAC输出模式失败" + "\t" + response.errorText;
					MessageBox.Show(msg);
					SetCurrentStatus(msg);
				}
				else
				{
					var msg = "设置DAC输出模式成功" + "\t" + response.errorText;
					SetCurrentStatus(msg);
				}
				// The mode is read back so the button colours follow the device rather than the
				// button pressed.
				GetDacMode();
				break;

			case ENUM_COMMAND_PHORP10.SET_RESETFACTORY:
				if (response.errorCode != CommonEnum.ERROR_COMM_NONE)
				{
					var msg = Properties.ResourcesPHORP10.ResourceManager.GetString("INFO_SET_RESETFACTORY_FAIL") + "\t" + response.errorText;
					SetCurrentStatusAndShowMessage(msg);
				}
				else
				{
					var msg = Properties.ResourcesPHORP10.ResourceManager.GetString("INFO_SET_RESETFACTORY_OK") + "\t" + response.errorText;
					SetCurrentStatusAndShowMessage(msg);
				}
				// After a factory reset only calibration values are read back: pH 4, pH 7, PHORP10
				// and ORP. The ORP read is queued here whatever the software version.
				GetCalibPH4();
				GetCalibPH7();
                GetCalibPH10();
                GetOrpCalib();
                break;

            case ENUM_COMMAND_PHORP10.SET_RESETSYSTEM:
                if (response.errorCode != CommonEnum.ERROR_COMM_NONE)
                {
                    var msg = Properties.ResourcesPHORP10.ResourceManager.GetString("INFO_SET_RESETSYSTEM_FAIL") + "\t" + response.errorText;
                    SetCurrentStatusAndShowMessage(msg);
                }
                else
                {
                    var msg = Properties.ResourcesPHORP10.ResourceManager.GetString("INFO_SET_RESETSYSTEM_OK") + "\t" + response.errorText;
                    SetCurrentStatusAndShowMessage(msg);
                }
                // After a system reset the full user parameter set is read again through
                // RefreshDeviceParams.
                RefreshDeviceParams();
                break;

            case ENUM_COMMAND_PHORP10.GET_ORPCAL:
                if (response.errorCode != CommonEnum.ERROR_COMM_NONE)
                {
                    var msgs = Properties.ResourcesPHORP10.ResourceManager.GetString("READ_ORP_CALIBVALUE_FAIL");
                    SetCurrentStatus(msgs + "\t" + response.errorText);
                }
                else
                {
                    // Three signed words: the ORP temperature coefficient in hundredths (35 shows
                    // 0.35), the standard mV and the measured mV.
                    short value1 = (short)response.data[0].USHORT16_0;
                    short value2 = (short)response.data[1].USHORT16_0;
                    short value3 = (short)response.data[2].USHORT16_0;
                    this.textBoxOrpTCompCoef.Text = (value1 / 100.0).ToString();
                    this.textBoxOrpStandardMv.Text = value2.ToString();
                    this.textBoxOrpMeasuredMv.Text = value3.ToString();
                    var msgs = Properties.ResourcesPHORP10.ResourceManager.GetString("READ_ORP_CALIBVALUE_OK");
                    SetCurrentStatus(msgs + "\t" + response.errorText);
                }
                break;

            case ENUM_COMMAND_PHORP10.SET_ORPCAL:
                if (response.errorCode != CommonEnum.ERROR_COMM_NONE)
                {
                    var msgs = Properties.ResourcesPHORP10.ResourceManager.GetString("WRITE_ORP_CALIBVALUE_FAIL");
                    var msg = msgs + "\t" + response.errorText;
                    SetCurrentStatusAndShowMessage(msg);
                }
                else
                {
                    var msgs = Properties.ResourcesPHORP10.ResourceManager.GetString("WRITE_ORP_CALIBVALUE_OK");
                    var msg = msgs + "\t" + response.errorText;
                    SetCurrentStatusAndShowMessage(msg);
                }
                // Reads the ORP calibration back after the write. Both ORP writes refresh the same
                // three boxes.
                GetOrpCalib();
                break;

            case ENUM_COMMAND_PHORP10.SET_ORPTCOMPCOEF:
                if (response.errorCode != CommonEnum.ERROR_COMM_NONE)
                {
                    var msgs = Properties.ResourcesPHORP10.ResourceManager.GetString("WRITE_ORP_ORPTCOMPCOEF_FAIL");
                    var msg = msgs + "\t" + response.errorText;
                    SetCurrentStatusAndShowMessage(msg);
                }
                else
                {
                    var msgs = Properties.ResourcesPHORP10.ResourceManager.GetString("WRITE_ORP_ORPTCOMPCOEF_OK");
                    var msg = msgs + "\t" + response.errorText;
                    SetCurrentStatusAndShowMessage(msg);
                }
                GetOrpCalib();
                break;

            }
		}

		/// <summary>
		/// Builds the one-line connection summary from deviceCommParams. Each option's display name
		/// is found by scanning the matching Constant list for the stored value. If no entry
		/// matches, the loop ends on the last entry and that entry's name is shown.
		/// deviceCommParams must not be null.
		/// </summary>
		private void setCommParams()
		{
			//写通讯参数框
			byte modbusAddress = (byte)deviceCommParams.modbusAddress;
			String commPort = deviceCommParams.commPort;
			DataItem item = null;
			for (int i = 0; i < Constant.commBaudrate.Count; i++)
			{
				item = (DataItem)Constant.commBaudrate[i];
				if (item.value == deviceCommParams.commBaudrate)
				{
					break;
				}
			}
			String commBaudrate = item.name;
			for (int i = 0; i < Constant.commProtocol.Count; i++)
			{
				item = (DataItem)Constant.commProtocol[i];
				if (item.value == deviceCommParams.commProtocol)
				{
					break;
				}
			}
			String commProtocol = item.name;
			for (int i = 0; i < Constant.commDatabits.Count; i++)
			{
				item = (DataItem)Constant.commDatabits[i];
				if (item.value == deviceCommParams.commDatabits)
				{
					break;
				}
			}
			String commDatabits = item.name;
			for (int i = 0; i < Constant.commParity.Count; i++)
			{
				item = (DataItem)Constant.commParity[i];
				// Parity and stop bits are compared as Int32, so the stored values are enum-like
				// and are cast before comparing.
				if (item.value == (Int32)deviceCommParams.commParity)
				{
					break;
				}
			}
			String commParity = item.name;
			for (int i = 0; i < Constant.commStopbits.Count; i++)
			{
				item = (DataItem)Constant.commStopbits[i];
				if (item.value == (Int32)deviceCommParams.commStopbits)
				{
					break;
				}
			}
			String commStopbits = item.name;
			// The format resource receives its placeholders in the order address, protocol, port,
			// baud rate, data bits, parity, stop bits.
			String commParams = String.Format(Properties.Resources.ResourceManager.GetString("INFO_DEVICE_COMM_INFO"),
				modbusAddress,
				commProtocol,
				commPort,
				commBaudrate,
				commDatabits,
				commParity,
				commStopbits);
			textBoxCommParams.Text = commParams;
		}

		private void buttonGetDeviceInfo_Click(object sender, EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}
			GetDeviceInfo();
		}

		/// <summary>
		/// The Get helpers only queue a request, and the reply is handled later in Message. They
		/// use commService directly, so each button handler checks IsRunning first.
		/// </summary>
		private void GetDeviceInfo()
		{
			CommRequest request = new CommRequest();
			request.command = (Int32)ENUM_COMMAND_PHORP10.GET_DEVICE_NAMEVERSION;
			commService.AddUserRequest(request);
		}

		private void buttonGetModInfo_Click(object sender, EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}
			GetModInfo();
		}

		private void GetModInfo()
		{
			CommRequest request = new CommRequest();
			request.command = (Int32)ENUM_COMMAND_PHORP10.GET_MODINFO;
			commService.AddUserRequest(request);
		}

		private void buttonGetUsart_Click(object sender, EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}
			GetUsart();
		}

		private void GetUsart()
		{
			CommRequest request = new CommRequest();
			request.command = (Int32)ENUM_COMMAND_PHORP10.GET_USART;
			commService.AddUserRequest(request);
		}

		/// <summary>
		/// Builds eight words in this order: address, baud rate, protocol, parity, data bits, stop
		/// bits, response delay and active output interval. Any validation failure returns before
		/// queuing, so the partly built list is dropped and nothing is sent.
		/// </summary>
		private void buttonSetUsart_Click(object sender, EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}
			CommRequest request = new CommRequest();
			request.command = (Int32)ENUM_COMMAND_PHORP10.SET_USART;
			IList<DataUnion> unionList = request.data;
			ushort value;
			DataUnion union;
			try
			{
				// ushort.Parse rejects negative text, non-numeric text and values above 65535, and
				// each of these is reported as an input error.
				value = ushort.Parse(this.textBoxUsartAddress.Text.Trim());
			}
			catch (Exception ex)
			{
				MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
				return;
			}
			union = new DataUnion();
			union.USHORT16_0 = value;
			unionList.Add(union);

			// Checked after the address is parsed. Any combo left blank (SelectedValue null) stops
			// the write.
			if (this.comboBoxUsartBaudrate.SelectedValue == null || this.comboBoxUsartProtocol.SelectedValue == null || this.comboBoxUsartParity.SelectedValue == null || this.comboBoxUsartDataBits.SelectedValue == null || this.comboBoxUsartStopBits.SelectedValue == null)
			{
				MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
				return;
			}
			// The double cast unboxes the bound int and then narrows it to the 16-bit register
			// word.
			value = (ushort)(int)this.comboBoxUsartBaudrate.SelectedValue;
			union = new DataUnion();
			union.USHORT16_0 = value;
			unionList.Add(union);

			value = (ushort)(int)this.comboBoxUsartProtocol.SelectedValue;
			union = new DataUnion();
			union.USHORT16_0 = value;
			unionList.Add(union);

			value = (ushort)(int)this.comboBoxUsartParity.SelectedValue;
			union = new DataUnion();
			union.USHORT16_0 = value;
			unionList.Add(union);

			value = (ushort)(int)this.comboBoxUsartDataBits.SelectedValue;
			union = new DataUnion();
			union.USHORT16_0 = value;
			unionList.Add(union);

			value = (ushort)(int)this.comboBoxUsartStopBits.SelectedValue;
			union = new DataUnion();
			union.USHORT16_0 = value;
			unionList.Add(union);

			try
			{
				value = ushort.Parse(this.textBoxUsartResponseDelay.Text.Trim());
				// Response delay and active output interval are each limited to 0..250. For
				// example 251 is rejected with its own message and nothing is sent.
				if(value > 250)
				{
					MessageBox.Show(Properties.Resources.ResourceManager.GetString("VALIDATE_RESPONSEDELAY"));
					return;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
				return;
			}
			union = new DataUnion();
			union.USHORT16_0 = value;
			unionList.Add(union);

			try
			{
				value = ushort.Parse(this.textBoxUsartActiveOutputInterval.Text.Trim());
				if (value > 250)
				{
					MessageBox.Show(Properties.Resources.ResourceManager.GetString("VALIDATE_ACTIVEOUTPUTINTERVAL"));
					return;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
				return;
			}
			union = new DataUnion();
			union.USHORT16_0 = value;
			unionList.Add(union);
			commService.AddUserRequest(request);
		}


		private void buttonFillModInfo_Click(object sender, EventArgs e)
		{
			FillModInfo();
		}

		/// <summary>
		/// Fills the date and time from the local clock and advances the serial by one, so "1200"
		/// becomes "1201". An empty serial starts from 1068, so the first fill shows 1069. Text
		/// that does not parse resets the box to 1068 without adding one.
		/// </summary>
		private void FillModInfo()
		{
			DateTime dateTime = DateTime.Now;
			this.textBoxDeviceManuDate.Text = string.Format("{0}-{1}-{2}", dateTime.Year, dateTime.Month, dateTime.Day);
			this.textBoxDeviceManuTime.Text = string.Format("{0}:{1}", dateTime.Hour, dateTime.Minute);
			string deviceSerialNo = this.textBoxDeviceSerNo.Text.Trim();
			if (deviceSerialNo.Equals(""))
			{
				this.textBoxDeviceSerNo.Text = deviceSerialNo = "1068";
			}
			try
			{
				int sno = (int)ushort.Parse(deviceSerialNo);
				sno++;
				this.textBoxDeviceSerNo.Text = sno.ToString();
			}
			catch (Exception ex)
			{
				this.textBoxDeviceSerNo.Text = deviceSerialNo = "1068";
			}
		}

		private void buttonSetModInfo_Click(object sender, EventArgs e)
		{
			SetModInfo();
		}

		/// <summary>
		/// Expects the date as year-month-day and the time as hour:minute, the forms written by
		/// FillModInfo and by the GET_MODINFO display. It sends four words: year, packed month/day,
		/// packed hour/minute and serial.
		/// </summary>
		private void SetModInfo()
		{
			if (!IsRunning())
			{
				MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}
			CommRequest request = new CommRequest();
			request.command = (int)ENUM_COMMAND_PHORP10.SET_MODINFO;
			IList<DataUnion> unionList = request.data;
			ushort year, month, day, hour, minute, serialNo;
			string deviceManuDate = this.textBoxDeviceManuDate.Text.Trim();
			string[] dateSegement = deviceManuDate.Split('-');
			year = ushort.Parse(dateSegement[0]);
			month = ushort.Parse(dateSegement[1]);
			day = ushort.Parse(dateSegement[2]);
			string deviceManuTime = this.textBoxDeviceManuTime.Text.Trim();
			dateSegement = deviceManuTime.Split(':');
			hour = ushort.Parse(dateSegement[0]);
			minute = ushort.Parse(dateSegement[1]);
			serialNo = ushort.Parse(this.textBoxDeviceSerNo.Text.Trim());

			DataUnion union;
			union = new DataUnion();
			union.USHORT16_0 = year;
			unionList.Add(union);
			union = new DataUnion();
			// Packs the values the way GET_MODINFO unpacks them: month 3, day 15 gives 783, and
			// 14:30 gives 3614.
			union.USHORT16_0 = (ushort)(month * 256 + day);
			unionList.Add(union);
			union = new DataUnion();
			union.USHORT16_0 = (ushort)(hour * 256 + minute);
			unionList.Add(union);
			union = new DataUnion();
			union.USHORT16_0 = (ushort)serialNo;
			unionList.Add(union);
			commService.AddUserRequest(request);
		}

		private void buttonGetChnlParams_Click(object sender, EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}
			RefreshDeviceParams();
		}

		/// <summary>
		/// Asks the service to stop and drops the reference, so IsRunning returns false from here
		/// on regardless of when the worker thread exits. Clearing deviceCommParams makes the next
		/// start choose parameters again. softwareVersion and IsSpinProcessed keep their values.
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

		/// <summary>
		/// A session counts as running whenever a service object exists. The worker thread's state
		/// is not checked.
		/// </summary>
		public bool IsRunning()
		{
			if (commService != null)
			{
				return true;
			}
			else
			{
				return false;
			}

		}


		/// <summary>
		/// Returns the managed control that owns the Win32 keyboard focus, or null when no window
		/// in the thread has focus.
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
				MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}
			GetMSV();
		}

        /// <summary>
        /// Measured values use AddCommonRequest, unlike settings, which use AddUserRequest.
        /// </summary>
        private void GetMSV()
        {
            CommRequest request = new CommRequest();
            request.command = (Int32)ENUM_COMMAND_PHORP10.GET_MEASVALUE;
            commService.AddCommonRequest(request);
        }

        private void GetFactoryRawAD()
        {
            CommRequest request = new CommRequest();
            request.command = (Int32)ENUM_COMMAND_PHORP10.GET_FACTORYRAWAD;
            commService.AddCommonRequest(request);
        }

		private void buttonRefreshAllParams_Click(object sender, EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}
			RefreshDeviceParams();
		}

		private void buttonUnlock_Click(object sender, EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}
			SetDebugEnablePassword();
		}

		/// <summary>
		/// Sends the two password words from PHORP10DataModel, in that order, in one request. Its
		/// response starts another full refresh.
		/// </summary>
		private void SetDebugEnablePassword()
		{
			CommRequest request = new CommRequest();
			request.command = (int)ENUM_COMMAND_PHORP10.SET_DEBUGENABLE_PASSWORD;
			IList<DataUnion> unionList = request.data;
			DataUnion union;
			union = new DataUnion();
			union.USHORT16_0 = PHORP10DataModel.DEBUGENABLE_PASSWORD1;
			unionList.Add(union);
			union = new DataUnion();
			union.USHORT16_0 = PHORP10DataModel.DEBUGENABLE_PASSWORD2;
			unionList.Add(union);
			commService.AddUserRequest(request);
		}

		private void buttonGetCalibPH4_Click(object sender, EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}
			GetCalibPH4();
		}

		private void GetCalibPH4()
		{
			CommRequest request = new CommRequest();
			request.command = (int)ENUM_COMMAND_PHORP10.GET_ENGCALIBPH4;
			commService.AddUserRequest(request);
		}

		private void buttonSetCalibPH4_Click(object sender, EventArgs e)
		{
			SetCalibPH4();
		}

		/// <summary>
		/// Sends the fixed word 0x7fff instead of the text box value. SetPH4 sends the typed value
		/// under the same command, and both lead to a pH 4 read-back.
		/// </summary>
		private void SetCalibPH4()
		{
			if (!IsRunning())
			{
				MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}
			CommRequest request = new CommRequest();
			request.command = (int)ENUM_COMMAND_PHORP10.SET_ENGCALIBPH4;
			IList<DataUnion> unionList = request.data;
			DataUnion union;
			union = new DataUnion();
			union.USHORT16_0 = 0x7fff;
			unionList.Add(union);
			commService.AddUserRequest(request);
		}

		private void buttonGetCalibPH7_Click(object sender, EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}
			GetCalibPH7();
		}

		private void GetCalibPH7()
		{
			CommRequest request = new CommRequest();
			request.command = (int)ENUM_COMMAND_PHORP10.GET_ENGCALIBPH7;
			commService.AddUserRequest(request);
		}

		private void buttonSetCalibPH7_Click(object sender, EventArgs e)
		{
			SetCalibPH7();
		}

		/// <summary>
		/// Same fixed 0x7fff word as SetCalibPH4, under the pH 7 command.
		/// </summary>
		private void SetCalibPH7()
		{
			if (!IsRunning())
			{
				MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}
			CommRequest request = new CommRequest();
			request.command = (int)ENUM_COMMAND_PHORP10.SET_ENGCALIBPH7;
			IList<DataUnion> unionList = request.data;
			DataUnion union;
			union = new DataUnion();
			union.USHORT16_0 = 0x7fff;
			unionList.Add(union);
			commService.AddUserRequest(request);
		}

        private void GetCalibPH10()
        {
            CommRequest request = new CommRequest();
			request.command = (int)ENUM_COMMAND_PHORP10.GET_ENGCALIBPHORP10;
			commService.AddUserRequest(request);
        }

		private void buttonGetCalibPH10_Click(object sender, EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}
			GetCalibPH10();
        }

		private void buttonSetCalibPH10_Click(object sender, EventArgs e)
		{
			SetCalibPHORP10();
		}

		/// <summary>
		/// Same fixed 0x7fff word, under the PHORP10 command, which the click handler
		/// buttonSetCalibPH10_Click calls.
		/// </summary>
		private void SetCalibPHORP10()
		{
			if (!IsRunning())
			{
				MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}
			CommRequest request = new CommRequest();
			request.command = (int)ENUM_COMMAND_PHORP10.SET_ENGCALIBPHORP10;
			IList<DataUnion> unionList = request.data;
			DataUnion union;
			union = new DataUnion();
			union.USHORT16_0 = 0x7fff;
			unionList.Add(union);
			commService.AddUserRequest(request);
		}

		private void buttonGetSensorType_Click(object sender, EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}
			GetSensorType();
		}

		private void GetSensorType()
		{
			CommRequest request = new CommRequest();
			request.command = (int)ENUM_COMMAND_PHORP10.GET_SENSORTYPE;
			commService.AddUserRequest(request);
		}

		private void buttonSetSensorType_Click(object sender, EventArgs e)
		{
			SetSensorType();
		}

		/// <summary>
		/// SelectedValue is null while nothing is selected, as after Load, so the check runs before
		/// any word is added.
		/// </summary>
		private void SetSensorType()
		{
			if (!IsRunning())
			{
				MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}
			CommRequest request = new CommRequest();
			request.command = (int)ENUM_COMMAND_PHORP10.SET_SENSORTYPE;
			IList<DataUnion> unionList = request.data;
			DataUnion union;
			if (this.comboBoxSensorType.SelectedValue == null)
			{
				MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
				return;
			}
			union = new DataUnion();
			union.USHORT16_0 = (ushort)(int)this.comboBoxSensorType.SelectedValue;
			unionList.Add(union);
			commService.AddUserRequest(request);
		}

		private void buttonGetOutputType_Click(object sender, EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}
			GetOutputType();
		}

		private void GetOutputType()
		{
			CommRequest request = new CommRequest();
			request.command = (int)ENUM_COMMAND_PHORP10.GET_OUTPUTTYPE;
			commService.AddUserRequest(request);
		}
		private void buttonSetOutputType_Click(object sender, EventArgs e)
		{
			SetOutputType();
		}

		private void SetOutputType()
		{
			if (!IsRunning())
			{
				MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}
			CommRequest request = new CommRequest();
			request.command = (int)ENUM_COMMAND_PHORP10.SET_OUTPUTTYPE;
			IList<DataUnion> unionList = request.data;
			DataUnion union;
			if (this.comboBoxOutputType.SelectedValue == null)
			{
				MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
				return;
			}
			union = new DataUnion();
			union.USHORT16_0 = (ushort)(int)this.comboBoxOutputType.SelectedValue;
			unionList.Add(union);
			commService.AddUserRequest(request);
		}

		private void buttonGetMSUpperRange_Click(object sender, EventArgs e)
		{
			if (!IsRunning())
			{
				MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}
			GetMSUpperRange();
		}

		private void GetMSUpperRange()
		{
			CommRequest request = new CommRequest();
			request.command = (int)ENUM_COMMAND_PHORP10.GET_PHRANGE;
			commService.AddUserRequest(request);
		}

		private void buttonSetMSUpperRange_Click(object sender, EventArgs e)
		{
			SetMSUpperRange();
		}

		private void SetMSUpperRange()
		{
			if (!IsRunning())
			{
				MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
				return;
			}
			CommRequest request = new CommRequest();
			request.command = (int)ENUM_COMMAND_PHORP10.SET_PHRANGE;
			IList<DataUnion> unionList = request.data;
			DataUnion union;
			if (this.comboBoxMSUpperRange.SelectedValue == null)
			{
				MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
				return;
			}
			union = new DataUnion();
			union.USHORT16_0 = (ushort)(int)this.comboBoxMSUpperRange.SelectedValue;
			unionList.Add(union);
			commService.AddUserRequest(request);
		}

		/// <summary>
		/// Queues three writes back to back, each with its own checks. A failed check in one does
		/// not stop the others, and each response opens its own dialog and read-back.
		/// </summary>
		private void buttonSetAll1_Click(object sender, EventArgs e)
		{
			SetSensorType();
			SetOutputType();
			SetMSUpperRange();
		}

		private void UCPHORP10_KeyDown(object sender, KeyEventArgs e)
		{
		}

        /// <summary>
        /// Each spin box writes only its own register. The gate closes after queuing, so further
        /// changes in any of the four are ignored until the device answers.
        /// </summary>
        private void nudVLOT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort value = (ushort)nudVLOT.Value;
                SetDacCalib(PHORP10DataModel.MBR_DACCALIBIDX_VLOT, value);
                // The gate closes even when SetDacCalib returned early because no session was
                // running. It then stays closed until the next start.
                IsSpinProcessed = false;
            }
        }

        private void nudVHIT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort value = (ushort)nudVHIT.Value;
                SetDacCalib(PHORP10DataModel.MBR_DACCALIBIDX_VHIT, value);
                IsSpinProcessed = false;
            }
        }

        private void nudILOT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort value = (ushort)nudILOT.Value;
                SetDacCalib(PHORP10DataModel.MBR_DACCALIBIDX_ILOT, value);
                IsSpinProcessed = false;
            }
        }

        private void nudIHIT_ValueChanged(object sender, EventArgs e)
        {
            if (IsSpinProcessed)
            {
                ushort value = (ushort)nudIHIT.Value;
                SetDacCalib(PHORP10DataModel.MBR_DACCALIBIDX_IHIT, value);
                IsSpinProcessed = false;
            }
        }

        /// <summary>
        /// startReference is set to the chosen register, so the single word is written to that
        /// register and not to the start of the block.
        /// </summary>
        private void SetDacCalib(ushort dacCalibRegister, ushort value)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_PHORP10.SET_DACCALIB;
			// The register constants are passed in by the four ValueChanged handlers, one per spin
			// box.
			request.startReference = dacCalibRegister;
            IList<DataUnion> unionList = request.data;
            DataUnion union;
            union = new DataUnion();
            union.USHORT16_0 = value;
            unionList.Add(union);
            commService.AddUserRequest(request);
        }

        private void buttonGetDacCalib(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetDacCalib();
        }

        private void GetDacCalib()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_PHORP10.GET_DACCALIB;
            commService.AddUserRequest(request);
        }

        private void buttonDacModeMax_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            SetDacMode(PHORP10DataModel.CONST_DACMODE_MAX);
        }

        private void buttonDacModeMin_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            SetDacMode(PHORP10DataModel.CONST_DACMODE_MIN);
        }

        private void buttonDacModeNormal_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            SetDacMode(PHORP10DataModel.CONST_DACMODE_NORMAL);
        }

        /// <summary>
        /// Has no IsRunning check of its own, because each of the three mode buttons checks before
        /// calling it.
        /// </summary>
        private void SetDacMode(ushort dacMode)
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_PHORP10.SET_DACMODE;
            IList<DataUnion> unionList = request.data;
            DataUnion union;
            union = new DataUnion();
            union.USHORT16_0 = dacMode;
            unionList.Add(union);
            commService.AddUserRequest(request);
        }
        private void GetDacMode()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_PHORP10.GET_DACMODE;
            commService.AddUserRequest(request);
        }

        private void buttonGetTempCompensateEnable_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetTempCompensateEnable();
        }

        private void GetTempCompensateEnable()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_PHORP10.GET_TEMPCOMPENSATE;
            commService.AddUserRequest(request);
        }

        private void buttonSetTempCompensateEnable_Click(object sender, EventArgs e)
        {
            SetTempCompensateEnable();
        }

        private void SetTempCompensateEnable()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_PHORP10.SET_TEMPCOMPENSATE;
            IList<DataUnion> unionList = request.data;
            DataUnion union;
            if (this.comboBoxTempCompensate.SelectedValue == null)
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            union = new DataUnion();
            union.USHORT16_0 = (ushort)(int)this.comboBoxTempCompensate.SelectedValue;
            unionList.Add(union);
            commService.AddUserRequest(request);
        }

        private void buttonSetPH4_Click(object sender, EventArgs e)
        {
            SetPH4();
        }

        /// <summary>
        /// short.Parse accepts -32768..32767, and negatives go out as two's complement, so -200 is
        /// sent as 0xFF38 (65336).
        /// </summary>
        private void SetPH4()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            short value = 0;
            try
            {
                value = short.Parse(this.textBoxCalibPH4.Text.Trim());
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_PHORP10.SET_ENGCALIBPH4;
            IList<DataUnion> unionList = request.data;
            DataUnion union;
            union = new DataUnion();
            union.USHORT16_0 = (ushort)value;
            unionList.Add(union);
            commService.AddUserRequest(request);
        }

        private void buttonSetPH7_Click(object sender, EventArgs e)
        {
            SetPH7();
        }

        private void SetPH7()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            short value = 0;
            try
            {
                value = short.Parse(this.textBoxCalibPH7.Text.Trim());
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_PHORP10.SET_ENGCALIBPH7;
            IList<DataUnion> unionList = request.data;
            DataUnion union;
            union = new DataUnion();
            union.USHORT16_0 = (ushort)value;
            unionList.Add(union);
            commService.AddUserRequest(request);
        }

        private void buttonSetPHORP10_Click(object sender, EventArgs e)
        {
            SetPHORP10();
        }

        /// <summary>
        /// Same parse and cast as SetPH4, written under the PHORP10 calibration command.
        /// </summary>
        private void SetPHORP10()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            short value = 0;
            try
            {
                value = short.Parse(this.textBoxCalibPHORP10.Text.Trim());
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_PHORP10.SET_ENGCALIBPHORP10;
            IList<DataUnion> unionList = request.data;
            DataUnion union;
            union = new DataUnion();
            union.USHORT16_0 = (ushort)value;
            unionList.Add(union);
            commService.AddUserRequest(request);
        }

        private void GetAnalogOutputSel()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_PHORP10.GET_ANALOGOUTPUTSEL;
            commService.AddUserRequest(request);
        }
        private void ButtonGetAnalogOutputSel_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetAnalogOutputSel();
        }

        private void SetAnalogOutputSel()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_PHORP10.SET_ANALOGOUTPUTSEL;
            IList<DataUnion> unionList = request.data;
            DataUnion union;
            if (this.comboBoxAnalogOutputSel.SelectedValue == null)
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            union = new DataUnion();
            union.USHORT16_0 = (ushort)(int)this.comboBoxAnalogOutputSel.SelectedValue;
            unionList.Add(union);
            commService.AddUserRequest(request);
        }

        private void ButtonSetAnalogOutputSel_Click(object sender, EventArgs e)
        {
            SetAnalogOutputSel();
        }

        private void ButtonGetCalibRawNeg1000mV_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetCalibRawNeg1000mV();
        }

        private void GetCalibRawNeg1000mV()
        {
            CommRequest request = new CommRequest();
            request.command = (Int32)ENUM_COMMAND_PHORP10.GET_CALIBRAWNEG1000MV;
            commService.AddUserRequest(request);
        }

        private void ButtonGetCalibRaw0mV_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetCalibRaw0mV();
        }

        private void GetCalibRaw0mV()
        {
            CommRequest request = new CommRequest();
            request.command = (Int32)ENUM_COMMAND_PHORP10.GET_CALIBRAW0MV;
            commService.AddUserRequest(request);
        }

        private void ButtonGetCalibRawPos1000mV_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetCalibRawPos1000mV();
        }

        private void GetCalibRawPos1000mV()
        {
            CommRequest request = new CommRequest();
            request.command = (Int32)ENUM_COMMAND_PHORP10.GET_CALIBRAWPOS1000MV;
            commService.AddUserRequest(request);
        }

        private void ButtonCalibRawNeg1000mV_Click(object sender, EventArgs e)
        {
            CalibRawNeg1000mV();
        }

        private void CalibRawNeg1000mV()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_PHORP10.SET_CALIBRAWNEG1000MV;
            IList<DataUnion> unionList = request.data;
            DataUnion union;
            union = new DataUnion();
            // The capture buttons for -1000 mV, 0 mV and +1000 mV send the fixed word 0x7fff. The
            // Set buttons send the signed value typed in the box.
            union.USHORT16_0 = 0x7fff;
            unionList.Add(union);
            commService.AddUserRequest(request);
        }

        private void ButtonCalibRaw0mV_Click(object sender, EventArgs e)
        {
            CalibRaw0mV();
        }

        private void CalibRaw0mV()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_PHORP10.SET_CALIBRAW0MV;
            IList<DataUnion> unionList = request.data;
            DataUnion union;
            union = new DataUnion();
            union.USHORT16_0 = 0x7fff;
            unionList.Add(union);
            commService.AddUserRequest(request);
        }

        private void ButtonCalibRawPos1000mV_Click(object sender, EventArgs e)
        {
            CalibRawPos1000mV();
        }

        private void CalibRawPos1000mV()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_PHORP10.SET_CALIBRAWPOS1000MV;
            IList<DataUnion> unionList = request.data;
            DataUnion union;
            union = new DataUnion();
            union.USHORT16_0 = 0x7fff;
            unionList.Add(union);
            commService.AddUserRequest(request);
        }

        private void ButtonSetRawNeg1000mV_Click(object sender, EventArgs e)
        {
            SetRawNeg1000mV();
        }

        private void SetRawNeg1000mV()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            short value = 0;
            try
            {
                value = short.Parse(this.textBoxRawNeg1000mV.Text.Trim());
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_PHORP10.SET_CALIBRAWNEG1000MV;
            IList<DataUnion> unionList = request.data;
            DataUnion union;
            union = new DataUnion();
            // A typed raw value such as -200 goes out as 0xFF38, which the read-back shows as -200
            // again.
            union.USHORT16_0 = (ushort)value;
            unionList.Add(union);
            commService.AddUserRequest(request);
        }



        private void ButtonSetRaw0mV_Click(object sender, EventArgs e)
        {
            SetRaw0mV();
        }

        private void SetRaw0mV()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            short value = 0;
            try
            {
                value = short.Parse(this.textBoxRaw0mV.Text.Trim());
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_PHORP10.SET_CALIBRAW0MV;
            IList<DataUnion> unionList = request.data;
            DataUnion union;
            union = new DataUnion();
            union.USHORT16_0 = (ushort)value;
            unionList.Add(union);
            commService.AddUserRequest(request);
        }

        private void ButtonSetRawPos1000mV_Click(object sender, EventArgs e)
        {
            SetRawPos1000mV();
        }

        private void SetRawPos1000mV()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            short value = 0;
            try
            {
                value = short.Parse(this.textBoxRawPos1000mV.Text.Trim());
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_PHORP10.SET_CALIBRAWPOS1000MV;
            IList<DataUnion> unionList = request.data;
            DataUnion union;
            union = new DataUnion();
            union.USHORT16_0 = (ushort)value;
            unionList.Add(union);
            commService.AddUserRequest(request);
        }

        private void ButtonResetFactory_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_PHORP10.SET_RESETFACTORY;
            IList<DataUnion> unionList = request.data;
            DataUnion union;
            union = new DataUnion();
            // The factory reset sends the fixed word 0xffff. Its response re-reads only the
            // calibration values.
            union.USHORT16_0 = 0xffff;
            unionList.Add(union);
            commService.AddUserRequest(request);
        }

        private void ButtonResetSystem_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_PHORP10.SET_RESETSYSTEM;
            IList<DataUnion> unionList = request.data;
            DataUnion union;
            union = new DataUnion();
            // The system reset also sends 0xffff under its own command. Its response re-reads all
            // user parameters.
            union.USHORT16_0 = 0xffff;
            unionList.Add(union);
            commService.AddUserRequest(request);
        }

        private void ButtonGetORPTCompCoef_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetOrpCalib();
        }

        private void GetOrpCalib()
        {
            CommRequest request = new CommRequest();
            request.command = (Int32)ENUM_COMMAND_PHORP10.GET_ORPCAL;
            commService.AddUserRequest(request);
        }

        private void ButtonSetORPTCompCoef_Click(object sender, EventArgs e)
        {
            float value = 0;
            var valueString = "0";
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            try
            {
                // float.Parse uses the current culture, so the decimal separator must follow that
                // culture. Text that does not parse and values out of range both end with the same
                // message.
                valueString = this.textBoxOrpTCompCoef.Text.Trim();
                value = float.Parse(valueString);
                // Entered as a fraction and sent in hundredths. 0.35 becomes 35, and only 0.00 to
                // 1.00 (0 to 100 after scaling) is accepted. It is rounded before the cast to
                // ushort below, so 0.59 becomes 59.
                value = (float)(value * 100.0);
                if (value < 0 || value > 100)
                {
                    MessageBox.Show(Properties.ResourcesPHORP10.ResourceManager.GetString("INFO_INPUT_VALUE_ERROR"));
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.ResourcesPHORP10.ResourceManager.GetString("INFO_INPUT_VALUE_ERROR"));
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_PHORP10.SET_ORPTCOMPCOEF;
            IList<DataUnion> unionList = request.data;
            DataUnion union;
            union = new DataUnion();
            // After the check the scaled value is within 0..100, so the rounded ushort fits. For
            // example 0.594 becomes 59.4 and then 59.
            union.USHORT16_0 = (ushort)Math.Round(value);
            unionList.Add(union);
            commService.AddUserRequest(request);

        }

        private void ButtonGetORPCalib_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetOrpCalib();
        }

        private void ButtonSetORPCalib_Click(object sender, EventArgs e)
        {
            float value = 0;
            var valueString = "0";
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            try
            {
                valueString = this.textBoxOrpStandardMv.Text.Trim();
                value = float.Parse(valueString);
                // The standard mV is accepted from -2000 to 2000, with both limits allowed.
                if (value < -2000 || value > 2000)
                {
                    MessageBox.Show(Properties.ResourcesPHORP10.ResourceManager.GetString("INFO_INPUT_VALUE_ERROR"));
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.ResourcesPHORP10.ResourceManager.GetString("INFO_INPUT_VALUE_ERROR"));
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_PHORP10.SET_ORPCAL;
            IList<DataUnion> unionList = request.data;
            DataUnion union;
            union = new DataUnion();
            // The short cast drops the fraction toward zero, so -150.7 becomes -150 and is sent as
            // 0xFF6A (65386).
            union.USHORT16_0 = (ushort)(short)value;
            unionList.Add(union);
            commService.AddUserRequest(request);
        }

        private void ButtonGetFloatByteOrder_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetFloatByteOrder();
        }

        private void GetFloatByteOrder()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_PHORP10.GET_FLOATBYTEORDER;
            commService.AddUserRequest(request);
        }

        private void ButtonSetFloatByteOrder_Click(object sender, EventArgs e)
        {
            SetFloatByteOrder();
        }

        /// <summary>
        /// Writes the selected byte order word. The method itself does not check the software
        /// version; it relies on the controls being hidden below 514.
        /// </summary>
        private void SetFloatByteOrder()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_PHORP10.SET_FLOATBYTEORDER;
            IList<DataUnion> unionList = request.data;
            DataUnion union;
            if (this.comboBoxFloatByteOrder.SelectedValue == null)
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            union = new DataUnion();
            union.USHORT16_0 = (ushort)(int)this.comboBoxFloatByteOrder.SelectedValue;
            unionList.Add(union);
            commService.AddUserRequest(request);
        }
    }
}
