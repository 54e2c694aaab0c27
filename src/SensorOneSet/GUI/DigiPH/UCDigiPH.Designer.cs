namespace Com.DrasaRen.SensorOneSet.GUI.DigiPH
{
	partial class UCDigiPH
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCDigiPH));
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
			this.label30 = new System.Windows.Forms.Label();
			this.label31 = new System.Windows.Forms.Label();
			this.textBoxMSVMVTx = new System.Windows.Forms.TextBox();
			this.labelUnitTempOrig = new System.Windows.Forms.Label();
			this.textBoxMSVTempOrig = new System.Windows.Forms.TextBox();
			this.label33 = new System.Windows.Forms.Label();
			this.textBoxMSVPHTx = new System.Windows.Forms.TextBox();
			this.label34 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.textBoxMSVMVT25 = new System.Windows.Forms.TextBox();
			this.labelUnitTemp = new System.Windows.Forms.Label();
			this.textBoxMSVTemp = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.textBoxMSVPHT25 = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.groupBoxFactoryConfig = new System.Windows.Forms.GroupBox();
			this.groupBoxDebugNTC = new System.Windows.Forms.GroupBox();
			this.textBoxFinalTempNTC = new System.Windows.Forms.TextBox();
			this.label26 = new System.Windows.Forms.Label();
			this.textBoxFinalTempNTCRawAD = new System.Windows.Forms.TextBox();
			this.label28 = new System.Windows.Forms.Label();
			this.groupBox8 = new System.Windows.Forms.GroupBox();
			this.buttonGetSensorType = new System.Windows.Forms.Button();
			this.buttonSetSensorType = new System.Windows.Forms.Button();
			this.comboBoxSensorType = new System.Windows.Forms.ComboBox();
			this.buttonGetTempSensor = new System.Windows.Forms.Button();
			this.comboBoxTempSensor = new System.Windows.Forms.ComboBox();
			this.buttonSetTempSensor = new System.Windows.Forms.Button();
			this.groupBoxDebugPT1000 = new System.Windows.Forms.GroupBox();
			this.textBoxFinalTempPT1000 = new System.Windows.Forms.TextBox();
			this.label25 = new System.Windows.Forms.Label();
			this.buttonSetCalibRawAdPt1k1000ohm = new System.Windows.Forms.Button();
			this.buttonSetCalibRawAdPt1k1200ohm = new System.Windows.Forms.Button();
			this.textBoxFinalTempPT1000RawAD = new System.Windows.Forms.TextBox();
			this.buttonGetCalibRawAdPt1k1000ohm = new System.Windows.Forms.Button();
			this.textBoxRawAdPt1k1000ohm = new System.Windows.Forms.TextBox();
			this.buttonCalibRawAdPt1k1000ohm = new System.Windows.Forms.Button();
			this.buttonGetCalibRawAdPt1k1200ohm = new System.Windows.Forms.Button();
			this.label16 = new System.Windows.Forms.Label();
			this.textBoxRawAdPt1k1200ohm = new System.Windows.Forms.TextBox();
			this.buttonCalibRawAdPt1k1200ohm = new System.Windows.Forms.Button();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.textBoxPHORPVoltInMvTx = new System.Windows.Forms.TextBox();
			this.label21 = new System.Windows.Forms.Label();
			this.buttonSetRawPos1000mV = new System.Windows.Forms.Button();
			this.buttonSetRawNeg1000mV = new System.Windows.Forms.Button();
			this.buttonSetRaw0mV = new System.Windows.Forms.Button();
			this.textBoxPHORPVoltAD = new System.Windows.Forms.TextBox();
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
			this.buttonUnlock = new System.Windows.Forms.Button();
			this.buttonGetCalibPH4 = new System.Windows.Forms.Button();
			this.textBoxCalibPH4 = new System.Windows.Forms.TextBox();
			this.buttonSetCalibPH4 = new System.Windows.Forms.Button();
			this.buttonGetCalibPH7 = new System.Windows.Forms.Button();
			this.textBoxCalibPH7 = new System.Windows.Forms.TextBox();
			this.buttonSetCalibPH7 = new System.Windows.Forms.Button();
			this.label57 = new System.Windows.Forms.Label();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.label19 = new System.Windows.Forms.Label();
			this.labelUnitTOffset = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.textBoxAAI = new System.Windows.Forms.TextBox();
			this.label39 = new System.Windows.Forms.Label();
			this.textBoxTOffset = new System.Windows.Forms.TextBox();
			this.label37 = new System.Windows.Forms.Label();
			this.comboBoxTempUnit = new System.Windows.Forms.ComboBox();
			this.comboBoxFloatByteOrder = new System.Windows.Forms.ComboBox();
			this.label18 = new System.Windows.Forms.Label();
			this.comboBoxTempCompensateEn = new System.Windows.Forms.ComboBox();
			this.buttonSetUserConfig = new System.Windows.Forms.Button();
			this.buttonGetUserConfig = new System.Windows.Forms.Button();
			this.comboBoxPHCalibGroup = new System.Windows.Forms.ComboBox();
			this.buttonSetCalibPH10 = new System.Windows.Forms.Button();
			this.textBoxCalibPH10 = new System.Windows.Forms.TextBox();
			this.buttonSetPH10 = new System.Windows.Forms.Button();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.label32 = new System.Windows.Forms.Label();
			this.buttonGetPHCalibGroup = new System.Windows.Forms.Button();
			this.buttonSetPHCalibGroup = new System.Windows.Forms.Button();
			this.buttonGetCalibPH10 = new System.Windows.Forms.Button();
			this.buttonSetPH4 = new System.Windows.Forms.Button();
			this.buttonSetPH7 = new System.Windows.Forms.Button();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.buttonResetSystem = new System.Windows.Forms.Button();
			this.buttonResetFactory = new System.Windows.Forms.Button();
			this.groupBox9 = new System.Windows.Forms.GroupBox();
			this.label29 = new System.Windows.Forms.Label();
			this.label23 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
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
			this.groupBoxDebugNTC.SuspendLayout();
			this.groupBox8.SuspendLayout();
			this.groupBoxDebugPT1000.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox7.SuspendLayout();
			this.groupBox9.SuspendLayout();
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
			resources.ApplyResources(this.groupBox3, "groupBox3");
			this.groupBox3.Controls.Add(this.label30);
			this.groupBox3.Controls.Add(this.label31);
			this.groupBox3.Controls.Add(this.textBoxMSVMVTx);
			this.groupBox3.Controls.Add(this.labelUnitTempOrig);
			this.groupBox3.Controls.Add(this.textBoxMSVTempOrig);
			this.groupBox3.Controls.Add(this.label33);
			this.groupBox3.Controls.Add(this.textBoxMSVPHTx);
			this.groupBox3.Controls.Add(this.label34);
			this.groupBox3.Controls.Add(this.label13);
			this.groupBox3.Controls.Add(this.label12);
			this.groupBox3.Controls.Add(this.textBoxMSVMVT25);
			this.groupBox3.Controls.Add(this.labelUnitTemp);
			this.groupBox3.Controls.Add(this.textBoxMSVTemp);
			this.groupBox3.Controls.Add(this.label11);
			this.groupBox3.Controls.Add(this.textBoxMSVPHT25);
			this.groupBox3.Controls.Add(this.label9);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.TabStop = false;
			// 
			// label30
			// 
			resources.ApplyResources(this.label30, "label30");
			this.label30.Name = "label30";
			// 
			// label31
			// 
			resources.ApplyResources(this.label31, "label31");
			this.label31.Name = "label31";
			// 
			// textBoxMSVMVTx
			// 
			resources.ApplyResources(this.textBoxMSVMVTx, "textBoxMSVMVTx");
			this.textBoxMSVMVTx.Name = "textBoxMSVMVTx";
			// 
			// labelUnitTempOrig
			// 
			resources.ApplyResources(this.labelUnitTempOrig, "labelUnitTempOrig");
			this.labelUnitTempOrig.BackColor = System.Drawing.SystemColors.Info;
			this.labelUnitTempOrig.Name = "labelUnitTempOrig";
			// 
			// textBoxMSVTempOrig
			// 
			resources.ApplyResources(this.textBoxMSVTempOrig, "textBoxMSVTempOrig");
			this.textBoxMSVTempOrig.Name = "textBoxMSVTempOrig";
			// 
			// label33
			// 
			resources.ApplyResources(this.label33, "label33");
			this.label33.Name = "label33";
			// 
			// textBoxMSVPHTx
			// 
			resources.ApplyResources(this.textBoxMSVPHTx, "textBoxMSVPHTx");
			this.textBoxMSVPHTx.Name = "textBoxMSVPHTx";
			// 
			// label34
			// 
			resources.ApplyResources(this.label34, "label34");
			this.label34.Name = "label34";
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
			// textBoxMSVMVT25
			// 
			resources.ApplyResources(this.textBoxMSVMVT25, "textBoxMSVMVT25");
			this.textBoxMSVMVT25.Name = "textBoxMSVMVT25";
			// 
			// labelUnitTemp
			// 
			resources.ApplyResources(this.labelUnitTemp, "labelUnitTemp");
			this.labelUnitTemp.BackColor = System.Drawing.SystemColors.Info;
			this.labelUnitTemp.Name = "labelUnitTemp";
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
			// textBoxMSVPHT25
			// 
			resources.ApplyResources(this.textBoxMSVPHT25, "textBoxMSVPHT25");
			this.textBoxMSVPHT25.Name = "textBoxMSVPHT25";
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// groupBoxFactoryConfig
			// 
			resources.ApplyResources(this.groupBoxFactoryConfig, "groupBoxFactoryConfig");
			this.groupBoxFactoryConfig.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
			this.groupBoxFactoryConfig.Controls.Add(this.groupBoxDebugNTC);
			this.groupBoxFactoryConfig.Controls.Add(this.groupBox8);
			this.groupBoxFactoryConfig.Controls.Add(this.groupBoxDebugPT1000);
			this.groupBoxFactoryConfig.Controls.Add(this.groupBox6);
			this.groupBoxFactoryConfig.Controls.Add(this.buttonUnlock);
			this.groupBoxFactoryConfig.Name = "groupBoxFactoryConfig";
			this.groupBoxFactoryConfig.TabStop = false;
			// 
			// groupBoxDebugNTC
			// 
			resources.ApplyResources(this.groupBoxDebugNTC, "groupBoxDebugNTC");
			this.groupBoxDebugNTC.Controls.Add(this.textBoxFinalTempNTC);
			this.groupBoxDebugNTC.Controls.Add(this.label26);
			this.groupBoxDebugNTC.Controls.Add(this.textBoxFinalTempNTCRawAD);
			this.groupBoxDebugNTC.Controls.Add(this.label28);
			this.groupBoxDebugNTC.Name = "groupBoxDebugNTC";
			this.groupBoxDebugNTC.TabStop = false;
			// 
			// textBoxFinalTempNTC
			// 
			resources.ApplyResources(this.textBoxFinalTempNTC, "textBoxFinalTempNTC");
			this.textBoxFinalTempNTC.Name = "textBoxFinalTempNTC";
			// 
			// label26
			// 
			resources.ApplyResources(this.label26, "label26");
			this.label26.Name = "label26";
			// 
			// textBoxFinalTempNTCRawAD
			// 
			resources.ApplyResources(this.textBoxFinalTempNTCRawAD, "textBoxFinalTempNTCRawAD");
			this.textBoxFinalTempNTCRawAD.Name = "textBoxFinalTempNTCRawAD";
			// 
			// label28
			// 
			resources.ApplyResources(this.label28, "label28");
			this.label28.Name = "label28";
			// 
			// groupBox8
			// 
			resources.ApplyResources(this.groupBox8, "groupBox8");
			this.groupBox8.Controls.Add(this.buttonGetSensorType);
			this.groupBox8.Controls.Add(this.buttonSetSensorType);
			this.groupBox8.Controls.Add(this.comboBoxSensorType);
			this.groupBox8.Controls.Add(this.buttonGetTempSensor);
			this.groupBox8.Controls.Add(this.comboBoxTempSensor);
			this.groupBox8.Controls.Add(this.buttonSetTempSensor);
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.TabStop = false;
			// 
			// buttonGetSensorType
			// 
			resources.ApplyResources(this.buttonGetSensorType, "buttonGetSensorType");
			this.buttonGetSensorType.Name = "buttonGetSensorType";
			this.buttonGetSensorType.UseVisualStyleBackColor = true;
			this.buttonGetSensorType.Click += new System.EventHandler(this.buttonGetSensorType_Click);
			// 
			// buttonSetSensorType
			// 
			resources.ApplyResources(this.buttonSetSensorType, "buttonSetSensorType");
			this.buttonSetSensorType.Name = "buttonSetSensorType";
			this.buttonSetSensorType.UseVisualStyleBackColor = true;
			this.buttonSetSensorType.Click += new System.EventHandler(this.buttonSetSensorType_Click);
			// 
			// comboBoxSensorType
			// 
			resources.ApplyResources(this.comboBoxSensorType, "comboBoxSensorType");
			this.comboBoxSensorType.FormattingEnabled = true;
			this.comboBoxSensorType.Name = "comboBoxSensorType";
			// 
			// buttonGetTempSensor
			// 
			resources.ApplyResources(this.buttonGetTempSensor, "buttonGetTempSensor");
			this.buttonGetTempSensor.Name = "buttonGetTempSensor";
			this.buttonGetTempSensor.UseVisualStyleBackColor = true;
			this.buttonGetTempSensor.Click += new System.EventHandler(this.buttonGetTempSensor_Click);
			// 
			// comboBoxTempSensor
			// 
			resources.ApplyResources(this.comboBoxTempSensor, "comboBoxTempSensor");
			this.comboBoxTempSensor.FormattingEnabled = true;
			this.comboBoxTempSensor.Name = "comboBoxTempSensor";
			// 
			// buttonSetTempSensor
			// 
			resources.ApplyResources(this.buttonSetTempSensor, "buttonSetTempSensor");
			this.buttonSetTempSensor.Name = "buttonSetTempSensor";
			this.buttonSetTempSensor.UseVisualStyleBackColor = true;
			this.buttonSetTempSensor.Click += new System.EventHandler(this.buttonSetTempSensor_Click);
			// 
			// groupBoxDebugPT1000
			// 
			resources.ApplyResources(this.groupBoxDebugPT1000, "groupBoxDebugPT1000");
			this.groupBoxDebugPT1000.Controls.Add(this.textBoxFinalTempPT1000);
			this.groupBoxDebugPT1000.Controls.Add(this.label25);
			this.groupBoxDebugPT1000.Controls.Add(this.buttonSetCalibRawAdPt1k1000ohm);
			this.groupBoxDebugPT1000.Controls.Add(this.buttonSetCalibRawAdPt1k1200ohm);
			this.groupBoxDebugPT1000.Controls.Add(this.textBoxFinalTempPT1000RawAD);
			this.groupBoxDebugPT1000.Controls.Add(this.buttonGetCalibRawAdPt1k1000ohm);
			this.groupBoxDebugPT1000.Controls.Add(this.textBoxRawAdPt1k1000ohm);
			this.groupBoxDebugPT1000.Controls.Add(this.buttonCalibRawAdPt1k1000ohm);
			this.groupBoxDebugPT1000.Controls.Add(this.buttonGetCalibRawAdPt1k1200ohm);
			this.groupBoxDebugPT1000.Controls.Add(this.label16);
			this.groupBoxDebugPT1000.Controls.Add(this.textBoxRawAdPt1k1200ohm);
			this.groupBoxDebugPT1000.Controls.Add(this.buttonCalibRawAdPt1k1200ohm);
			this.groupBoxDebugPT1000.Name = "groupBoxDebugPT1000";
			this.groupBoxDebugPT1000.TabStop = false;
			// 
			// textBoxFinalTempPT1000
			// 
			resources.ApplyResources(this.textBoxFinalTempPT1000, "textBoxFinalTempPT1000");
			this.textBoxFinalTempPT1000.Name = "textBoxFinalTempPT1000";
			// 
			// label25
			// 
			resources.ApplyResources(this.label25, "label25");
			this.label25.Name = "label25";
			// 
			// buttonSetCalibRawAdPt1k1000ohm
			// 
			resources.ApplyResources(this.buttonSetCalibRawAdPt1k1000ohm, "buttonSetCalibRawAdPt1k1000ohm");
			this.buttonSetCalibRawAdPt1k1000ohm.Name = "buttonSetCalibRawAdPt1k1000ohm";
			this.buttonSetCalibRawAdPt1k1000ohm.UseVisualStyleBackColor = true;
			this.buttonSetCalibRawAdPt1k1000ohm.Click += new System.EventHandler(this.ButtonSetCalibRawAdPt1k1000ohm_Click);
			// 
			// buttonSetCalibRawAdPt1k1200ohm
			// 
			resources.ApplyResources(this.buttonSetCalibRawAdPt1k1200ohm, "buttonSetCalibRawAdPt1k1200ohm");
			this.buttonSetCalibRawAdPt1k1200ohm.Name = "buttonSetCalibRawAdPt1k1200ohm";
			this.buttonSetCalibRawAdPt1k1200ohm.UseVisualStyleBackColor = true;
			this.buttonSetCalibRawAdPt1k1200ohm.Click += new System.EventHandler(this.ButtonSetCalibRawAdPt1k1200ohm_Click);
			// 
			// textBoxFinalTempPT1000RawAD
			// 
			resources.ApplyResources(this.textBoxFinalTempPT1000RawAD, "textBoxFinalTempPT1000RawAD");
			this.textBoxFinalTempPT1000RawAD.Name = "textBoxFinalTempPT1000RawAD";
			// 
			// buttonGetCalibRawAdPt1k1000ohm
			// 
			resources.ApplyResources(this.buttonGetCalibRawAdPt1k1000ohm, "buttonGetCalibRawAdPt1k1000ohm");
			this.buttonGetCalibRawAdPt1k1000ohm.Name = "buttonGetCalibRawAdPt1k1000ohm";
			this.buttonGetCalibRawAdPt1k1000ohm.UseVisualStyleBackColor = true;
			this.buttonGetCalibRawAdPt1k1000ohm.Click += new System.EventHandler(this.ButtonGetCalibRawAdPt1k1000ohm_Click);
			// 
			// textBoxRawAdPt1k1000ohm
			// 
			resources.ApplyResources(this.textBoxRawAdPt1k1000ohm, "textBoxRawAdPt1k1000ohm");
			this.textBoxRawAdPt1k1000ohm.Name = "textBoxRawAdPt1k1000ohm";
			// 
			// buttonCalibRawAdPt1k1000ohm
			// 
			resources.ApplyResources(this.buttonCalibRawAdPt1k1000ohm, "buttonCalibRawAdPt1k1000ohm");
			this.buttonCalibRawAdPt1k1000ohm.Name = "buttonCalibRawAdPt1k1000ohm";
			this.buttonCalibRawAdPt1k1000ohm.UseVisualStyleBackColor = true;
			this.buttonCalibRawAdPt1k1000ohm.Click += new System.EventHandler(this.ButtonCalibRawAdPt1k1000ohm_Click);
			// 
			// buttonGetCalibRawAdPt1k1200ohm
			// 
			resources.ApplyResources(this.buttonGetCalibRawAdPt1k1200ohm, "buttonGetCalibRawAdPt1k1200ohm");
			this.buttonGetCalibRawAdPt1k1200ohm.Name = "buttonGetCalibRawAdPt1k1200ohm";
			this.buttonGetCalibRawAdPt1k1200ohm.UseVisualStyleBackColor = true;
			this.buttonGetCalibRawAdPt1k1200ohm.Click += new System.EventHandler(this.ButtonGetCalibRawAdPt1k1200ohm_Click);
			// 
			// label16
			// 
			resources.ApplyResources(this.label16, "label16");
			this.label16.Name = "label16";
			// 
			// textBoxRawAdPt1k1200ohm
			// 
			resources.ApplyResources(this.textBoxRawAdPt1k1200ohm, "textBoxRawAdPt1k1200ohm");
			this.textBoxRawAdPt1k1200ohm.Name = "textBoxRawAdPt1k1200ohm";
			// 
			// buttonCalibRawAdPt1k1200ohm
			// 
			resources.ApplyResources(this.buttonCalibRawAdPt1k1200ohm, "buttonCalibRawAdPt1k1200ohm");
			this.buttonCalibRawAdPt1k1200ohm.Name = "buttonCalibRawAdPt1k1200ohm";
			this.buttonCalibRawAdPt1k1200ohm.UseVisualStyleBackColor = true;
			this.buttonCalibRawAdPt1k1200ohm.Click += new System.EventHandler(this.ButtonCalibRawAdPt1k1200ohm_Click);
			// 
			// groupBox6
			// 
			resources.ApplyResources(this.groupBox6, "groupBox6");
			this.groupBox6.Controls.Add(this.textBoxPHORPVoltInMvTx);
			this.groupBox6.Controls.Add(this.label21);
			this.groupBox6.Controls.Add(this.buttonSetRawPos1000mV);
			this.groupBox6.Controls.Add(this.buttonSetRawNeg1000mV);
			this.groupBox6.Controls.Add(this.buttonSetRaw0mV);
			this.groupBox6.Controls.Add(this.textBoxPHORPVoltAD);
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
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.TabStop = false;
			// 
			// textBoxPHORPVoltInMvTx
			// 
			resources.ApplyResources(this.textBoxPHORPVoltInMvTx, "textBoxPHORPVoltInMvTx");
			this.textBoxPHORPVoltInMvTx.Name = "textBoxPHORPVoltInMvTx";
			// 
			// label21
			// 
			resources.ApplyResources(this.label21, "label21");
			this.label21.Name = "label21";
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
			// textBoxPHORPVoltAD
			// 
			resources.ApplyResources(this.textBoxPHORPVoltAD, "textBoxPHORPVoltAD");
			this.textBoxPHORPVoltAD.Name = "textBoxPHORPVoltAD";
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
			// buttonUnlock
			// 
			resources.ApplyResources(this.buttonUnlock, "buttonUnlock");
			this.buttonUnlock.Name = "buttonUnlock";
			this.buttonUnlock.UseVisualStyleBackColor = true;
			this.buttonUnlock.Click += new System.EventHandler(this.buttonUnlock_Click);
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
			resources.ApplyResources(this.groupBox4, "groupBox4");
			this.groupBox4.Controls.Add(this.label19);
			this.groupBox4.Controls.Add(this.labelUnitTOffset);
			this.groupBox4.Controls.Add(this.label17);
			this.groupBox4.Controls.Add(this.label22);
			this.groupBox4.Controls.Add(this.textBoxAAI);
			this.groupBox4.Controls.Add(this.label39);
			this.groupBox4.Controls.Add(this.textBoxTOffset);
			this.groupBox4.Controls.Add(this.label37);
			this.groupBox4.Controls.Add(this.comboBoxTempUnit);
			this.groupBox4.Controls.Add(this.comboBoxFloatByteOrder);
			this.groupBox4.Controls.Add(this.label18);
			this.groupBox4.Controls.Add(this.comboBoxTempCompensateEn);
			this.groupBox4.Controls.Add(this.buttonSetUserConfig);
			this.groupBox4.Controls.Add(this.buttonGetUserConfig);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.TabStop = false;
			// 
			// label19
			// 
			resources.ApplyResources(this.label19, "label19");
			this.label19.Name = "label19";
			// 
			// labelUnitTOffset
			// 
			resources.ApplyResources(this.labelUnitTOffset, "labelUnitTOffset");
			this.labelUnitTOffset.BackColor = System.Drawing.SystemColors.Info;
			this.labelUnitTOffset.Name = "labelUnitTOffset";
			// 
			// label17
			// 
			resources.ApplyResources(this.label17, "label17");
			this.label17.Name = "label17";
			// 
			// label22
			// 
			resources.ApplyResources(this.label22, "label22");
			this.label22.Name = "label22";
			// 
			// textBoxAAI
			// 
			resources.ApplyResources(this.textBoxAAI, "textBoxAAI");
			this.textBoxAAI.Name = "textBoxAAI";
			// 
			// label39
			// 
			resources.ApplyResources(this.label39, "label39");
			this.label39.Name = "label39";
			// 
			// textBoxTOffset
			// 
			resources.ApplyResources(this.textBoxTOffset, "textBoxTOffset");
			this.textBoxTOffset.Name = "textBoxTOffset";
			// 
			// label37
			// 
			resources.ApplyResources(this.label37, "label37");
			this.label37.Name = "label37";
			// 
			// comboBoxTempUnit
			// 
			resources.ApplyResources(this.comboBoxTempUnit, "comboBoxTempUnit");
			this.comboBoxTempUnit.FormattingEnabled = true;
			this.comboBoxTempUnit.Name = "comboBoxTempUnit";
			// 
			// comboBoxFloatByteOrder
			// 
			resources.ApplyResources(this.comboBoxFloatByteOrder, "comboBoxFloatByteOrder");
			this.comboBoxFloatByteOrder.DropDownWidth = 200;
			this.comboBoxFloatByteOrder.FormattingEnabled = true;
			this.comboBoxFloatByteOrder.Name = "comboBoxFloatByteOrder";
			// 
			// label18
			// 
			resources.ApplyResources(this.label18, "label18");
			this.label18.Name = "label18";
			// 
			// comboBoxTempCompensateEn
			// 
			resources.ApplyResources(this.comboBoxTempCompensateEn, "comboBoxTempCompensateEn");
			this.comboBoxTempCompensateEn.FormattingEnabled = true;
			this.comboBoxTempCompensateEn.Name = "comboBoxTempCompensateEn";
			// 
			// buttonSetUserConfig
			// 
			resources.ApplyResources(this.buttonSetUserConfig, "buttonSetUserConfig");
			this.buttonSetUserConfig.Name = "buttonSetUserConfig";
			this.buttonSetUserConfig.UseVisualStyleBackColor = true;
			this.buttonSetUserConfig.Click += new System.EventHandler(this.buttonSetUserConfig_Click);
			// 
			// buttonGetUserConfig
			// 
			resources.ApplyResources(this.buttonGetUserConfig, "buttonGetUserConfig");
			this.buttonGetUserConfig.Name = "buttonGetUserConfig";
			this.buttonGetUserConfig.UseVisualStyleBackColor = true;
			this.buttonGetUserConfig.Click += new System.EventHandler(this.buttonGetUserConfig_Click);
			// 
			// comboBoxPHCalibGroup
			// 
			resources.ApplyResources(this.comboBoxPHCalibGroup, "comboBoxPHCalibGroup");
			this.comboBoxPHCalibGroup.DropDownWidth = 200;
			this.comboBoxPHCalibGroup.FormattingEnabled = true;
			this.comboBoxPHCalibGroup.Name = "comboBoxPHCalibGroup";
			// 
			// buttonSetCalibPH10
			// 
			resources.ApplyResources(this.buttonSetCalibPH10, "buttonSetCalibPH10");
			this.buttonSetCalibPH10.Name = "buttonSetCalibPH10";
			this.buttonSetCalibPH10.UseVisualStyleBackColor = true;
			this.buttonSetCalibPH10.Click += new System.EventHandler(this.buttonSetCalibPH10_Click);
			// 
			// textBoxCalibPH10
			// 
			resources.ApplyResources(this.textBoxCalibPH10, "textBoxCalibPH10");
			this.textBoxCalibPH10.Name = "textBoxCalibPH10";
			// 
			// buttonSetPH10
			// 
			resources.ApplyResources(this.buttonSetPH10, "buttonSetPH10");
			this.buttonSetPH10.Name = "buttonSetPH10";
			this.buttonSetPH10.UseVisualStyleBackColor = true;
			this.buttonSetPH10.Click += new System.EventHandler(this.buttonSetPH10_Click);
			// 
			// groupBox5
			// 
			resources.ApplyResources(this.groupBox5, "groupBox5");
			this.groupBox5.Controls.Add(this.label32);
			this.groupBox5.Controls.Add(this.buttonGetPHCalibGroup);
			this.groupBox5.Controls.Add(this.comboBoxPHCalibGroup);
			this.groupBox5.Controls.Add(this.buttonSetPHCalibGroup);
			this.groupBox5.Controls.Add(this.buttonGetCalibPH10);
			this.groupBox5.Controls.Add(this.buttonSetPH4);
			this.groupBox5.Controls.Add(this.buttonSetPH7);
			this.groupBox5.Controls.Add(this.buttonSetCalibPH10);
			this.groupBox5.Controls.Add(this.buttonGetCalibPH4);
			this.groupBox5.Controls.Add(this.textBoxCalibPH10);
			this.groupBox5.Controls.Add(this.textBoxCalibPH4);
			this.groupBox5.Controls.Add(this.buttonSetPH10);
			this.groupBox5.Controls.Add(this.buttonSetCalibPH4);
			this.groupBox5.Controls.Add(this.buttonGetCalibPH7);
			this.groupBox5.Controls.Add(this.textBoxCalibPH7);
			this.groupBox5.Controls.Add(this.buttonSetCalibPH7);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.TabStop = false;
			// 
			// label32
			// 
			resources.ApplyResources(this.label32, "label32");
			this.label32.Name = "label32";
			// 
			// buttonGetPHCalibGroup
			// 
			resources.ApplyResources(this.buttonGetPHCalibGroup, "buttonGetPHCalibGroup");
			this.buttonGetPHCalibGroup.Name = "buttonGetPHCalibGroup";
			this.buttonGetPHCalibGroup.UseVisualStyleBackColor = true;
			this.buttonGetPHCalibGroup.Click += new System.EventHandler(this.ButtonGetPHCalibGroup_Click);
			// 
			// buttonSetPHCalibGroup
			// 
			resources.ApplyResources(this.buttonSetPHCalibGroup, "buttonSetPHCalibGroup");
			this.buttonSetPHCalibGroup.Name = "buttonSetPHCalibGroup";
			this.buttonSetPHCalibGroup.UseVisualStyleBackColor = true;
			this.buttonSetPHCalibGroup.Click += new System.EventHandler(this.ButtonSetPHCalibGroup_Click);
			// 
			// buttonGetCalibPH10
			// 
			resources.ApplyResources(this.buttonGetCalibPH10, "buttonGetCalibPH10");
			this.buttonGetCalibPH10.Name = "buttonGetCalibPH10";
			this.buttonGetCalibPH10.UseVisualStyleBackColor = true;
			this.buttonGetCalibPH10.Click += new System.EventHandler(this.ButtonGetCalibPH10_Click);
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
			// groupBox7
			// 
			resources.ApplyResources(this.groupBox7, "groupBox7");
			this.groupBox7.Controls.Add(this.buttonResetSystem);
			this.groupBox7.Controls.Add(this.buttonResetFactory);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.TabStop = false;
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
			// groupBox9
			// 
			resources.ApplyResources(this.groupBox9, "groupBox9");
			this.groupBox9.Controls.Add(this.label29);
			this.groupBox9.Controls.Add(this.label23);
			this.groupBox9.Controls.Add(this.label15);
			this.groupBox9.Controls.Add(this.label24);
			this.groupBox9.Controls.Add(this.label27);
			this.groupBox9.Controls.Add(this.buttonSetORPTCompCoef);
			this.groupBox9.Controls.Add(this.textBoxOrpMeasuredMv);
			this.groupBox9.Controls.Add(this.textBoxOrpTCompCoef);
			this.groupBox9.Controls.Add(this.buttonSetORPCalib);
			this.groupBox9.Controls.Add(this.textBoxOrpStandardMv);
			this.groupBox9.Controls.Add(this.buttonGetORPTCompCoef);
			this.groupBox9.Controls.Add(this.buttonGetORPCalib);
			this.groupBox9.Name = "groupBox9";
			this.groupBox9.TabStop = false;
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
			// label15
			// 
			resources.ApplyResources(this.label15, "label15");
			this.label15.Name = "label15";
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
			// UCDigiPH
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox9);
			this.Controls.Add(this.groupBox7);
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
			this.Name = "UCDigiPH";
			this.Load += new System.EventHandler(this.UCDigiPH_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBoxFactoryConfig.ResumeLayout(false);
			this.groupBoxDebugNTC.ResumeLayout(false);
			this.groupBoxDebugNTC.PerformLayout();
			this.groupBox8.ResumeLayout(false);
			this.groupBoxDebugPT1000.ResumeLayout(false);
			this.groupBoxDebugPT1000.PerformLayout();
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			this.groupBox7.ResumeLayout(false);
			this.groupBox9.ResumeLayout(false);
			this.groupBox9.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Button buttonStartComm;
		private System.Windows.Forms.Button buttonStopComm;
		private System.Windows.Forms.TextBox textBoxCommParams;
		private System.Windows.Forms.TextBox textBoxCurrentStatus;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button buttonGetDeviceInfo;
		private System.Windows.Forms.Button buttonGetModInfo;
		private System.Windows.Forms.Button buttonSetModInfo;
		private System.Windows.Forms.Button buttonFillModInfo;
		private System.Windows.Forms.TextBox textBoxDeviceInfo;
		private System.Windows.Forms.TextBox textBoxDeviceManuDate;
		private System.Windows.Forms.TextBox textBoxDeviceManuTime;
		private System.Windows.Forms.TextBox textBoxDeviceSerNo;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox textBoxUsartAddress;
		private System.Windows.Forms.ComboBox comboBoxUsartProtocol;
		private System.Windows.Forms.ComboBox comboBoxUsartBaudrate;
		private System.Windows.Forms.ComboBox comboBoxUsartDataBits;
		private System.Windows.Forms.ComboBox comboBoxUsartStopBits;
		private System.Windows.Forms.ComboBox comboBoxUsartParity;
		private System.Windows.Forms.TextBox textBoxUsartResponseDelay;
		private System.Windows.Forms.TextBox textBoxUsartActiveOutputInterval;
		private System.Windows.Forms.Button buttonSetUsart;
		private System.Windows.Forms.Button buttonGetUsart;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.ProgressBar progressBar;
		private System.Windows.Forms.Button buttonRefreshAllParams;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.TextBox textBoxMSVTemp;
		private System.Windows.Forms.TextBox textBoxMSVPHT25;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label labelUnitTemp;
		private System.Windows.Forms.GroupBox groupBoxFactoryConfig;
		private System.Windows.Forms.Button buttonGetCalibPH4;
		private System.Windows.Forms.TextBox textBoxCalibPH4;
		private System.Windows.Forms.Button buttonSetCalibPH4;
		private System.Windows.Forms.Button buttonSetCalibPH7;
		private System.Windows.Forms.TextBox textBoxCalibPH7;
		private System.Windows.Forms.Button buttonGetCalibPH7;
		private System.Windows.Forms.Button buttonUnlock;
		private System.Windows.Forms.Button buttonSetSensorType;
		private System.Windows.Forms.Button buttonGetSensorType;
		private System.Windows.Forms.ComboBox comboBoxSensorType;
		private System.Windows.Forms.ComboBox comboBoxTempSensor;
		private System.Windows.Forms.Button buttonSetTempSensor;
		private System.Windows.Forms.Button buttonGetTempSensor;
		private System.Windows.Forms.Label label57;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Button buttonSetCalibPH10;
		private System.Windows.Forms.TextBox textBoxCalibPH10;
		private System.Windows.Forms.Button buttonSetPH10;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.Button buttonGetCalibPH10;
		private System.Windows.Forms.Button buttonSetPH4;
		private System.Windows.Forms.Button buttonSetPH7;
		private System.Windows.Forms.Label label70;
		private System.Windows.Forms.Label label71;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox textBoxMSVMVT25;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.Button buttonSetRawPos1000mV;
		private System.Windows.Forms.Button buttonSetRawNeg1000mV;
		private System.Windows.Forms.Button buttonSetRaw0mV;
		private System.Windows.Forms.TextBox textBoxPHORPVoltAD;
		private System.Windows.Forms.Button buttonCalibRawPos1000mV;
		private System.Windows.Forms.Button buttonGetCalibRawNeg1000mV;
		private System.Windows.Forms.TextBox textBoxRawPos1000mV;
		private System.Windows.Forms.TextBox textBoxRawNeg1000mV;
		private System.Windows.Forms.Button buttonGetCalibRawPos1000mV;
		private System.Windows.Forms.Button buttonCalibRawNeg1000mV;
		private System.Windows.Forms.Button buttonGetCalibRaw0mV;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.TextBox textBoxRaw0mV;
		private System.Windows.Forms.Button buttonCalibRaw0mV;
		private System.Windows.Forms.GroupBox groupBoxDebugPT1000;
		private System.Windows.Forms.Button buttonSetCalibRawAdPt1k1000ohm;
		private System.Windows.Forms.Button buttonSetCalibRawAdPt1k1200ohm;
		private System.Windows.Forms.TextBox textBoxFinalTempPT1000RawAD;
		private System.Windows.Forms.Button buttonGetCalibRawAdPt1k1000ohm;
		private System.Windows.Forms.TextBox textBoxRawAdPt1k1000ohm;
		private System.Windows.Forms.Button buttonCalibRawAdPt1k1000ohm;
		private System.Windows.Forms.Button buttonGetCalibRawAdPt1k1200ohm;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.TextBox textBoxRawAdPt1k1200ohm;
		private System.Windows.Forms.Button buttonCalibRawAdPt1k1200ohm;
		private System.Windows.Forms.Label labelUnitTOffset;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.TextBox textBoxAAI;
		private System.Windows.Forms.Label label39;
		private System.Windows.Forms.TextBox textBoxTOffset;
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.ComboBox comboBoxTempUnit;
		private System.Windows.Forms.ComboBox comboBoxFloatByteOrder;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.ComboBox comboBoxTempCompensateEn;
		private System.Windows.Forms.Button buttonSetUserConfig;
		private System.Windows.Forms.Button buttonGetUserConfig;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.ComboBox comboBoxPHCalibGroup;
		private System.Windows.Forms.TextBox textBoxPHORPVoltInMvTx;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.TextBox textBoxFinalTempPT1000;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.GroupBox groupBoxDebugNTC;
		private System.Windows.Forms.TextBox textBoxFinalTempNTC;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.TextBox textBoxFinalTempNTCRawAD;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.Button buttonResetSystem;
		private System.Windows.Forms.Button buttonResetFactory;
		private System.Windows.Forms.GroupBox groupBox9;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.TextBox textBoxOrpMeasuredMv;
		private System.Windows.Forms.Button buttonSetORPCalib;
		private System.Windows.Forms.TextBox textBoxOrpStandardMv;
		private System.Windows.Forms.Button buttonGetORPCalib;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.TextBox textBoxMSVMVTx;
		private System.Windows.Forms.Label labelUnitTempOrig;
		private System.Windows.Forms.TextBox textBoxMSVTempOrig;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.TextBox textBoxMSVPHTx;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.Button buttonGetPHCalibGroup;
		private System.Windows.Forms.Button buttonSetPHCalibGroup;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Button buttonSetORPTCompCoef;
		private System.Windows.Forms.TextBox textBoxOrpTCompCoef;
		private System.Windows.Forms.Button buttonGetORPTCompCoef;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.Label label29;
	}
}
