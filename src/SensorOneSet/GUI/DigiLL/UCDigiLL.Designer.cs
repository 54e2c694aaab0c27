namespace Com.DrasaRen.SensorOneSet.GUI.DigiLL
{
    partial class UCDigiLL
    {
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
        private System.Windows.Forms.TextBox textBoxMSVPWL;
        private System.Windows.Forms.Label labelPWL;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBoxFactoryConfig;
        private System.Windows.Forms.Button buttonUnlock;
        private System.Windows.Forms.ComboBox comboBoxSensorType;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.Button buttonSetUserConfig;
        private System.Windows.Forms.Button buttonGetUserConfig;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox textBoxMSVTemp;
        private System.Windows.Forms.ComboBox comboBoxTempUnit;
        private System.Windows.Forms.TextBox textBoxLiquidDensity;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.TextBox textBoxPWLOffset;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label71;
        private System.Windows.Forms.Label label70;
        private System.Windows.Forms.Label labelPWLUnit;
        private System.Windows.Forms.Label labelTempUnit;
        private System.Windows.Forms.TextBox textBoxMSVTempFloat;
        private System.Windows.Forms.TextBox textBoxMSVPWLFloat;
        private System.Windows.Forms.Button buttonGetSN;
        private System.Windows.Forms.Button buttonSetSN;
        private System.Windows.Forms.TextBox textBoxSN;
        private System.Windows.Forms.Label label111;
        private System.Windows.Forms.TextBox textBoxLocalGravityAcceleration;
        private System.Windows.Forms.ComboBox comboBoxPWLUnit;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.ComboBox comboBoxPWLDecPtNum;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.ComboBox comboBoxFloatByteOrder;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox textBoxTempOffset;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Button buttonSetSensorConfig;
        private System.Windows.Forms.Button buttonGetSensorConfig;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Button buttonSystemReset;
        private System.Windows.Forms.Button buttonFactoryReset;
        private System.Windows.Forms.TextBox textBoxRawPWLMeter;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox textBoxRawPWL;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox textBoxRawPWLKPA;
        private System.Windows.Forms.TextBox textBoxRawPWLAdcValue;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.ComboBox comboBoxSensorCalibFullRange;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.ComboBox comboBoxSensorCalibCalibPointNum;
        private System.Windows.Forms.ComboBox comboBoxSensorCalibPLVPolar;
        private System.Windows.Forms.ComboBox comboBoxSensorCalibPressureType;
        private System.Windows.Forms.ComboBox comboBoxSensorCalibADCGain;
        private System.Windows.Forms.Button buttonSetSensorCalibConfig;
        private System.Windows.Forms.Button buttonGetSensorCalibConfig;
        private System.Windows.Forms.TextBox textBoxSensorCalibValue4;
        private System.Windows.Forms.Label labelSensorCalib4;
        private System.Windows.Forms.TextBox textBoxSensorCalibValue3;
        private System.Windows.Forms.Label labelSensorCalib1;
        private System.Windows.Forms.TextBox textBoxSensorCalibValue1;
        private System.Windows.Forms.Label labelSensorCalib2;
        private System.Windows.Forms.Label labelSensorCalib3;
        private System.Windows.Forms.TextBox textBoxSensorCalibValue2;
        private System.Windows.Forms.TextBox textBoxSensorCalibValue0;
        private System.Windows.Forms.Label labelSensorCalib0;
        private System.Windows.Forms.TextBox textBoxSensorCalibRawAD4;
        private System.Windows.Forms.TextBox textBoxSensorCalibRawAD3;
        private System.Windows.Forms.TextBox textBoxSensorCalibRawAD1;
        private System.Windows.Forms.TextBox textBoxSensorCalibRawAD2;
        private System.Windows.Forms.TextBox textBoxSensorCalibRawAD0;
        private System.Windows.Forms.Button buttonSensorCalibManual0;
        private System.Windows.Forms.Button buttonSensorCalibAuto0;
        private System.Windows.Forms.Button buttonSensorCalibManual4;
        private System.Windows.Forms.Button buttonSensorCalibAuto4;
        private System.Windows.Forms.Button buttonSensorCalibManual3;
        private System.Windows.Forms.Button buttonSensorCalibAuto3;
        private System.Windows.Forms.Button buttonSensorCalibManual2;
        private System.Windows.Forms.Button buttonSensorCalibAuto2;
        private System.Windows.Forms.Button buttonSensorCalibManual1;
        private System.Windows.Forms.Button buttonSensorCalibAuto1;
        private System.Windows.Forms.Button buttonGetSensorCalib;
        private System.Windows.Forms.Label labelInfoPWLType;
        private System.Windows.Forms.Label labelInfoPWLUnit;
        private System.Windows.Forms.Label labelInfoPWLRange;
        private System.Windows.Forms.Label labelInfoPWLDecPtNum;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Label label110;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label labelPWLUnit1;
        private System.Windows.Forms.Label labelTempUnit1;
        private System.Windows.Forms.ComboBox comboBoxTempSensor;
        private System.Windows.Forms.Button buttonSetTempSensor;
        private System.Windows.Forms.Button buttonGetTempSensor;
        private System.Windows.Forms.Button buttonSetSensorType;
        private System.Windows.Forms.Button buttonGetSensorType;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label labelNtcTempC;
        private System.Windows.Forms.Label labelDS18B20TempC;
        private System.Windows.Forms.TextBox textBoxRawPWLAdcValueAvg;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.TextBox textBoxSize;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.ComboBox comboBoxSensorCalibADCSpeed;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.TextBox textBoxAAI;
        private System.Windows.Forms.TextBox textBoxWUT;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Button buttonZeroTrimReset;
        private System.Windows.Forms.Button buttonZeroTrim;
        private System.Windows.Forms.Button buttonSetZeroAutoCut;
        private System.Windows.Forms.Button buttonGetZeroAutoCut;
        private System.Windows.Forms.ComboBox comboBoxZeroAutoCut;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCDigiLL));
            this.buttonStartComm = new System.Windows.Forms.Button();
            this.buttonStopComm = new System.Windows.Forms.Button();
            this.textBoxCommParams = new System.Windows.Forms.TextBox();
            this.textBoxCurrentStatus = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonGetSN = new System.Windows.Forms.Button();
            this.buttonSetSN = new System.Windows.Forms.Button();
            this.textBoxSN = new System.Windows.Forms.TextBox();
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
            this.label33 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.labelPWLUnit = new System.Windows.Forms.Label();
            this.labelTempUnit = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.textBoxMSVTempFloat = new System.Windows.Forms.TextBox();
            this.textBoxMSVPWLFloat = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.labelInfoPWLUnit = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.textBoxMSVTemp = new System.Windows.Forms.TextBox();
            this.labelInfoPWLRange = new System.Windows.Forms.Label();
            this.labelInfoPWLDecPtNum = new System.Windows.Forms.Label();
            this.textBoxMSVPWL = new System.Windows.Forms.TextBox();
            this.labelPWL = new System.Windows.Forms.Label();
            this.labelInfoPWLType = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.comboBoxFloatByteOrder = new System.Windows.Forms.ComboBox();
            this.label37 = new System.Windows.Forms.Label();
            this.comboBoxTempUnit = new System.Windows.Forms.ComboBox();
            this.textBoxAAI = new System.Windows.Forms.TextBox();
            this.textBoxWUT = new System.Windows.Forms.TextBox();
            this.buttonSetUserConfig = new System.Windows.Forms.Button();
            this.buttonGetUserConfig = new System.Windows.Forms.Button();
            this.comboBoxPWLUnit = new System.Windows.Forms.ComboBox();
            this.comboBoxPWLDecPtNum = new System.Windows.Forms.ComboBox();
            this.label111 = new System.Windows.Forms.Label();
            this.textBoxLocalGravityAcceleration = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.textBoxPWLOffset = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.textBoxLiquidDensity = new System.Windows.Forms.TextBox();
            this.groupBoxFactoryConfig = new System.Windows.Forms.GroupBox();
            this.label22 = new System.Windows.Forms.Label();
            this.comboBoxSensorCalibADCSpeed = new System.Windows.Forms.ComboBox();
            this.textBoxRawPWLAdcValueAvg = new System.Windows.Forms.TextBox();
            this.textBoxSize = new System.Windows.Forms.TextBox();
            this.labelDS18B20TempC = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.labelNtcTempC = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.buttonSetTempSensor = new System.Windows.Forms.Button();
            this.buttonGetTempSensor = new System.Windows.Forms.Button();
            this.buttonSetSensorType = new System.Windows.Forms.Button();
            this.buttonGetSensorType = new System.Windows.Forms.Button();
            this.comboBoxTempSensor = new System.Windows.Forms.ComboBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.label12 = new System.Windows.Forms.Label();
            this.buttonGetSensorCalib = new System.Windows.Forms.Button();
            this.labelSensorCalib3 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.textBoxSensorCalibValue1 = new System.Windows.Forms.TextBox();
            this.textBoxSensorCalibValue2 = new System.Windows.Forms.TextBox();
            this.labelSensorCalib1 = new System.Windows.Forms.Label();
            this.textBoxSensorCalibValue0 = new System.Windows.Forms.TextBox();
            this.buttonSensorCalibManual4 = new System.Windows.Forms.Button();
            this.textBoxSensorCalibValue3 = new System.Windows.Forms.TextBox();
            this.labelSensorCalib0 = new System.Windows.Forms.Label();
            this.buttonSensorCalibAuto4 = new System.Windows.Forms.Button();
            this.labelSensorCalib2 = new System.Windows.Forms.Label();
            this.buttonSensorCalibManual3 = new System.Windows.Forms.Button();
            this.textBoxSensorCalibValue4 = new System.Windows.Forms.TextBox();
            this.textBoxSensorCalibRawAD0 = new System.Windows.Forms.TextBox();
            this.buttonSensorCalibAuto3 = new System.Windows.Forms.Button();
            this.textBoxSensorCalibRawAD2 = new System.Windows.Forms.TextBox();
            this.textBoxSensorCalibRawAD1 = new System.Windows.Forms.TextBox();
            this.buttonSensorCalibManual2 = new System.Windows.Forms.Button();
            this.textBoxSensorCalibRawAD3 = new System.Windows.Forms.TextBox();
            this.textBoxSensorCalibRawAD4 = new System.Windows.Forms.TextBox();
            this.buttonSensorCalibAuto2 = new System.Windows.Forms.Button();
            this.buttonSensorCalibAuto0 = new System.Windows.Forms.Button();
            this.buttonSensorCalibManual0 = new System.Windows.Forms.Button();
            this.buttonSensorCalibManual1 = new System.Windows.Forms.Button();
            this.buttonSensorCalibAuto1 = new System.Windows.Forms.Button();
            this.labelSensorCalib4 = new System.Windows.Forms.Label();
            this.buttonSetSensorCalibConfig = new System.Windows.Forms.Button();
            this.buttonGetSensorCalibConfig = new System.Windows.Forms.Button();
            this.label27 = new System.Windows.Forms.Label();
            this.textBoxRawPWLMeter = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.textBoxRawPWL = new System.Windows.Forms.TextBox();
            this.comboBoxSensorCalibFullRange = new System.Windows.Forms.ComboBox();
            this.buttonUnlock = new System.Windows.Forms.Button();
            this.label32 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.comboBoxSensorCalibCalibPointNum = new System.Windows.Forms.ComboBox();
            this.comboBoxSensorType = new System.Windows.Forms.ComboBox();
            this.comboBoxSensorCalibPLVPolar = new System.Windows.Forms.ComboBox();
            this.comboBoxSensorCalibPressureType = new System.Windows.Forms.ComboBox();
            this.label25 = new System.Windows.Forms.Label();
            this.comboBoxSensorCalibADCGain = new System.Windows.Forms.ComboBox();
            this.textBoxRawPWLKPA = new System.Windows.Forms.TextBox();
            this.textBoxRawPWLAdcValue = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.label57 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.labelPWLUnit1 = new System.Windows.Forms.Label();
            this.labelTempUnit1 = new System.Windows.Forms.Label();
            this.textBoxTempOffset = new System.Windows.Forms.TextBox();
            this.buttonSetSensorConfig = new System.Windows.Forms.Button();
            this.buttonGetSensorConfig = new System.Windows.Forms.Button();
            this.label21 = new System.Windows.Forms.Label();
            this.label110 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.buttonSystemReset = new System.Windows.Forms.Button();
            this.buttonFactoryReset = new System.Windows.Forms.Button();
            this.buttonZeroTrimReset = new System.Windows.Forms.Button();
            this.buttonZeroTrim = new System.Windows.Forms.Button();
            this.buttonSetZeroAutoCut = new System.Windows.Forms.Button();
            this.buttonGetZeroAutoCut = new System.Windows.Forms.Button();
            this.comboBoxZeroAutoCut = new System.Windows.Forms.ComboBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBoxFactoryConfig.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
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
            this.groupBox1.Controls.Add(this.buttonGetSN);
            this.groupBox1.Controls.Add(this.buttonSetSN);
            this.groupBox1.Controls.Add(this.textBoxSN);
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
            // buttonGetSN
            // 
            resources.ApplyResources(this.buttonGetSN, "buttonGetSN");
            this.buttonGetSN.Name = "buttonGetSN";
            this.buttonGetSN.UseVisualStyleBackColor = true;
            this.buttonGetSN.Click += new System.EventHandler(this.ButtonGetSN_Click);
            // 
            // buttonSetSN
            // 
            resources.ApplyResources(this.buttonSetSN, "buttonSetSN");
            this.buttonSetSN.Name = "buttonSetSN";
            this.buttonSetSN.UseVisualStyleBackColor = true;
            this.buttonSetSN.Click += new System.EventHandler(this.ButtonSetSN_Click);
            // 
            // textBoxSN
            // 
            resources.ApplyResources(this.textBoxSN, "textBoxSN");
            this.textBoxSN.Name = "textBoxSN";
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
            this.groupBox3.Controls.Add(this.label33);
            this.groupBox3.Controls.Add(this.label15);
            this.groupBox3.Controls.Add(this.label13);
            this.groupBox3.Controls.Add(this.label34);
            this.groupBox3.Controls.Add(this.labelPWLUnit);
            this.groupBox3.Controls.Add(this.labelTempUnit);
            this.groupBox3.Controls.Add(this.label35);
            this.groupBox3.Controls.Add(this.textBoxMSVTempFloat);
            this.groupBox3.Controls.Add(this.textBoxMSVPWLFloat);
            this.groupBox3.Controls.Add(this.label36);
            this.groupBox3.Controls.Add(this.labelInfoPWLUnit);
            this.groupBox3.Controls.Add(this.label28);
            this.groupBox3.Controls.Add(this.textBoxMSVTemp);
            this.groupBox3.Controls.Add(this.labelInfoPWLRange);
            this.groupBox3.Controls.Add(this.labelInfoPWLDecPtNum);
            this.groupBox3.Controls.Add(this.textBoxMSVPWL);
            this.groupBox3.Controls.Add(this.labelPWL);
            this.groupBox3.Controls.Add(this.labelInfoPWLType);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, "label33");
            this.label33.Name = "label33";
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
            // label34
            // 
            resources.ApplyResources(this.label34, "label34");
            this.label34.Name = "label34";
            // 
            // labelPWLUnit
            // 
            this.labelPWLUnit.BackColor = System.Drawing.SystemColors.Info;
            resources.ApplyResources(this.labelPWLUnit, "labelPWLUnit");
            this.labelPWLUnit.Name = "labelPWLUnit";
            // 
            // labelTempUnit
            // 
            this.labelTempUnit.BackColor = System.Drawing.SystemColors.Info;
            resources.ApplyResources(this.labelTempUnit, "labelTempUnit");
            this.labelTempUnit.Name = "labelTempUnit";
            // 
            // label35
            // 
            resources.ApplyResources(this.label35, "label35");
            this.label35.Name = "label35";
            // 
            // textBoxMSVTempFloat
            // 
            resources.ApplyResources(this.textBoxMSVTempFloat, "textBoxMSVTempFloat");
            this.textBoxMSVTempFloat.Name = "textBoxMSVTempFloat";
            this.textBoxMSVTempFloat.ReadOnly = true;
            // 
            // textBoxMSVPWLFloat
            // 
            resources.ApplyResources(this.textBoxMSVPWLFloat, "textBoxMSVPWLFloat");
            this.textBoxMSVPWLFloat.Name = "textBoxMSVPWLFloat";
            this.textBoxMSVPWLFloat.ReadOnly = true;
            // 
            // label36
            // 
            resources.ApplyResources(this.label36, "label36");
            this.label36.Name = "label36";
            // 
            // labelInfoPWLUnit
            // 
            resources.ApplyResources(this.labelInfoPWLUnit, "labelInfoPWLUnit");
            this.labelInfoPWLUnit.Name = "labelInfoPWLUnit";
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // textBoxMSVTemp
            // 
            resources.ApplyResources(this.textBoxMSVTemp, "textBoxMSVTemp");
            this.textBoxMSVTemp.Name = "textBoxMSVTemp";
            this.textBoxMSVTemp.ReadOnly = true;
            // 
            // labelInfoPWLRange
            // 
            resources.ApplyResources(this.labelInfoPWLRange, "labelInfoPWLRange");
            this.labelInfoPWLRange.Name = "labelInfoPWLRange";
            // 
            // labelInfoPWLDecPtNum
            // 
            resources.ApplyResources(this.labelInfoPWLDecPtNum, "labelInfoPWLDecPtNum");
            this.labelInfoPWLDecPtNum.Name = "labelInfoPWLDecPtNum";
            // 
            // textBoxMSVPWL
            // 
            resources.ApplyResources(this.textBoxMSVPWL, "textBoxMSVPWL");
            this.textBoxMSVPWL.Name = "textBoxMSVPWL";
            this.textBoxMSVPWL.ReadOnly = true;
            // 
            // labelPWL
            // 
            resources.ApplyResources(this.labelPWL, "labelPWL");
            this.labelPWL.Name = "labelPWL";
            // 
            // labelInfoPWLType
            // 
            resources.ApplyResources(this.labelInfoPWLType, "labelInfoPWLType");
            this.labelInfoPWLType.Name = "labelInfoPWLType";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label19);
            this.groupBox4.Controls.Add(this.label43);
            this.groupBox4.Controls.Add(this.label44);
            this.groupBox4.Controls.Add(this.label18);
            this.groupBox4.Controls.Add(this.label42);
            this.groupBox4.Controls.Add(this.label9);
            this.groupBox4.Controls.Add(this.label24);
            this.groupBox4.Controls.Add(this.comboBoxFloatByteOrder);
            this.groupBox4.Controls.Add(this.label37);
            this.groupBox4.Controls.Add(this.comboBoxTempUnit);
            this.groupBox4.Controls.Add(this.textBoxAAI);
            this.groupBox4.Controls.Add(this.textBoxWUT);
            this.groupBox4.Controls.Add(this.buttonSetUserConfig);
            this.groupBox4.Controls.Add(this.buttonGetUserConfig);
            this.groupBox4.Controls.Add(this.comboBoxPWLUnit);
            this.groupBox4.Controls.Add(this.comboBoxPWLDecPtNum);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // label43
            // 
            resources.ApplyResources(this.label43, "label43");
            this.label43.Name = "label43";
            // 
            // label44
            // 
            resources.ApplyResources(this.label44, "label44");
            this.label44.Name = "label44";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // label42
            // 
            resources.ApplyResources(this.label42, "label42");
            this.label42.Name = "label42";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // comboBoxFloatByteOrder
            // 
            this.comboBoxFloatByteOrder.DropDownWidth = 200;
            this.comboBoxFloatByteOrder.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxFloatByteOrder, "comboBoxFloatByteOrder");
            this.comboBoxFloatByteOrder.Name = "comboBoxFloatByteOrder";
            this.comboBoxFloatByteOrder.MouseEnter += new System.EventHandler(this.ToolTip_MouseEnter);
            this.comboBoxFloatByteOrder.MouseLeave += new System.EventHandler(this.ToolTip_MouseLeave);
            // 
            // label37
            // 
            resources.ApplyResources(this.label37, "label37");
            this.label37.Name = "label37";
            // 
            // comboBoxTempUnit
            // 
            this.comboBoxTempUnit.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxTempUnit, "comboBoxTempUnit");
            this.comboBoxTempUnit.Name = "comboBoxTempUnit";
            this.comboBoxTempUnit.MouseEnter += new System.EventHandler(this.ToolTip_MouseEnter);
            this.comboBoxTempUnit.MouseLeave += new System.EventHandler(this.ToolTip_MouseLeave);
            // 
            // textBoxAAI
            // 
            resources.ApplyResources(this.textBoxAAI, "textBoxAAI");
            this.textBoxAAI.Name = "textBoxAAI";
            this.textBoxAAI.MouseEnter += new System.EventHandler(this.ToolTip_MouseEnter);
            this.textBoxAAI.MouseLeave += new System.EventHandler(this.ToolTip_MouseLeave);
            // 
            // textBoxWUT
            // 
            resources.ApplyResources(this.textBoxWUT, "textBoxWUT");
            this.textBoxWUT.Name = "textBoxWUT";
            this.textBoxWUT.MouseEnter += new System.EventHandler(this.ToolTip_MouseEnter);
            this.textBoxWUT.MouseLeave += new System.EventHandler(this.ToolTip_MouseLeave);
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
            // comboBoxPWLUnit
            // 
            this.comboBoxPWLUnit.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxPWLUnit, "comboBoxPWLUnit");
            this.comboBoxPWLUnit.Name = "comboBoxPWLUnit";
            this.comboBoxPWLUnit.MouseEnter += new System.EventHandler(this.ToolTip_MouseEnter);
            this.comboBoxPWLUnit.MouseLeave += new System.EventHandler(this.ToolTip_MouseLeave);
            // 
            // comboBoxPWLDecPtNum
            // 
            this.comboBoxPWLDecPtNum.DropDownWidth = 200;
            this.comboBoxPWLDecPtNum.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxPWLDecPtNum, "comboBoxPWLDecPtNum");
            this.comboBoxPWLDecPtNum.Name = "comboBoxPWLDecPtNum";
            this.comboBoxPWLDecPtNum.MouseEnter += new System.EventHandler(this.ToolTip_MouseEnter);
            this.comboBoxPWLDecPtNum.MouseLeave += new System.EventHandler(this.ToolTip_MouseLeave);
            // 
            // label111
            // 
            resources.ApplyResources(this.label111, "label111");
            this.label111.Name = "label111";
            // 
            // textBoxLocalGravityAcceleration
            // 
            resources.ApplyResources(this.textBoxLocalGravityAcceleration, "textBoxLocalGravityAcceleration");
            this.textBoxLocalGravityAcceleration.Name = "textBoxLocalGravityAcceleration";
            this.textBoxLocalGravityAcceleration.MouseEnter += new System.EventHandler(this.ToolTip_MouseEnter);
            this.textBoxLocalGravityAcceleration.MouseLeave += new System.EventHandler(this.ToolTip_MouseLeave);
            // 
            // label39
            // 
            resources.ApplyResources(this.label39, "label39");
            this.label39.Name = "label39";
            // 
            // textBoxPWLOffset
            // 
            resources.ApplyResources(this.textBoxPWLOffset, "textBoxPWLOffset");
            this.textBoxPWLOffset.Name = "textBoxPWLOffset";
            this.textBoxPWLOffset.MouseEnter += new System.EventHandler(this.ToolTip_MouseEnter);
            this.textBoxPWLOffset.MouseLeave += new System.EventHandler(this.ToolTip_MouseLeave);
            // 
            // label38
            // 
            resources.ApplyResources(this.label38, "label38");
            this.label38.Name = "label38";
            // 
            // textBoxLiquidDensity
            // 
            resources.ApplyResources(this.textBoxLiquidDensity, "textBoxLiquidDensity");
            this.textBoxLiquidDensity.Name = "textBoxLiquidDensity";
            this.textBoxLiquidDensity.MouseEnter += new System.EventHandler(this.ToolTip_MouseEnter);
            this.textBoxLiquidDensity.MouseLeave += new System.EventHandler(this.ToolTip_MouseLeave);
            // 
            // groupBoxFactoryConfig
            // 
            this.groupBoxFactoryConfig.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.groupBoxFactoryConfig.Controls.Add(this.label22);
            this.groupBoxFactoryConfig.Controls.Add(this.comboBoxSensorCalibADCSpeed);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxRawPWLAdcValueAvg);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxSize);
            this.groupBoxFactoryConfig.Controls.Add(this.labelDS18B20TempC);
            this.groupBoxFactoryConfig.Controls.Add(this.label40);
            this.groupBoxFactoryConfig.Controls.Add(this.labelNtcTempC);
            this.groupBoxFactoryConfig.Controls.Add(this.label16);
            this.groupBoxFactoryConfig.Controls.Add(this.label20);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetTempSensor);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetTempSensor);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetSensorType);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetSensorType);
            this.groupBoxFactoryConfig.Controls.Add(this.comboBoxTempSensor);
            this.groupBoxFactoryConfig.Controls.Add(this.groupBox7);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetSensorCalibConfig);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetSensorCalibConfig);
            this.groupBoxFactoryConfig.Controls.Add(this.label27);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxRawPWLMeter);
            this.groupBoxFactoryConfig.Controls.Add(this.label29);
            this.groupBoxFactoryConfig.Controls.Add(this.label17);
            this.groupBoxFactoryConfig.Controls.Add(this.label30);
            this.groupBoxFactoryConfig.Controls.Add(this.label31);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxRawPWL);
            this.groupBoxFactoryConfig.Controls.Add(this.comboBoxSensorCalibFullRange);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonUnlock);
            this.groupBoxFactoryConfig.Controls.Add(this.label32);
            this.groupBoxFactoryConfig.Controls.Add(this.label23);
            this.groupBoxFactoryConfig.Controls.Add(this.comboBoxSensorCalibCalibPointNum);
            this.groupBoxFactoryConfig.Controls.Add(this.comboBoxSensorType);
            this.groupBoxFactoryConfig.Controls.Add(this.comboBoxSensorCalibPLVPolar);
            this.groupBoxFactoryConfig.Controls.Add(this.comboBoxSensorCalibPressureType);
            this.groupBoxFactoryConfig.Controls.Add(this.label25);
            this.groupBoxFactoryConfig.Controls.Add(this.comboBoxSensorCalibADCGain);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxRawPWLKPA);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxRawPWLAdcValue);
            this.groupBoxFactoryConfig.Controls.Add(this.label26);
            resources.ApplyResources(this.groupBoxFactoryConfig, "groupBoxFactoryConfig");
            this.groupBoxFactoryConfig.Name = "groupBoxFactoryConfig";
            this.groupBoxFactoryConfig.TabStop = false;
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // comboBoxSensorCalibADCSpeed
            // 
            this.comboBoxSensorCalibADCSpeed.DropDownWidth = 200;
            resources.ApplyResources(this.comboBoxSensorCalibADCSpeed, "comboBoxSensorCalibADCSpeed");
            this.comboBoxSensorCalibADCSpeed.FormattingEnabled = true;
            this.comboBoxSensorCalibADCSpeed.Name = "comboBoxSensorCalibADCSpeed";
            // 
            // textBoxRawPWLAdcValueAvg
            // 
            resources.ApplyResources(this.textBoxRawPWLAdcValueAvg, "textBoxRawPWLAdcValueAvg");
            this.textBoxRawPWLAdcValueAvg.Name = "textBoxRawPWLAdcValueAvg";
            this.textBoxRawPWLAdcValueAvg.ReadOnly = true;
            // 
            // textBoxSize
            // 
            resources.ApplyResources(this.textBoxSize, "textBoxSize");
            this.textBoxSize.Name = "textBoxSize";
            this.textBoxSize.ReadOnly = true;
            // 
            // labelDS18B20TempC
            // 
            resources.ApplyResources(this.labelDS18B20TempC, "labelDS18B20TempC");
            this.labelDS18B20TempC.Name = "labelDS18B20TempC";
            // 
            // label40
            // 
            resources.ApplyResources(this.label40, "label40");
            this.label40.Name = "label40";
            // 
            // labelNtcTempC
            // 
            resources.ApplyResources(this.labelNtcTempC, "labelNtcTempC");
            this.labelNtcTempC.Name = "labelNtcTempC";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // buttonSetTempSensor
            // 
            resources.ApplyResources(this.buttonSetTempSensor, "buttonSetTempSensor");
            this.buttonSetTempSensor.Name = "buttonSetTempSensor";
            this.buttonSetTempSensor.UseVisualStyleBackColor = true;
            this.buttonSetTempSensor.Click += new System.EventHandler(this.ButtonSetTempSensor_Click);
            // 
            // buttonGetTempSensor
            // 
            resources.ApplyResources(this.buttonGetTempSensor, "buttonGetTempSensor");
            this.buttonGetTempSensor.Name = "buttonGetTempSensor";
            this.buttonGetTempSensor.UseVisualStyleBackColor = true;
            this.buttonGetTempSensor.Click += new System.EventHandler(this.ButtonGetTempSensor_Click);
            // 
            // buttonSetSensorType
            // 
            resources.ApplyResources(this.buttonSetSensorType, "buttonSetSensorType");
            this.buttonSetSensorType.Name = "buttonSetSensorType";
            this.buttonSetSensorType.UseVisualStyleBackColor = true;
            this.buttonSetSensorType.Click += new System.EventHandler(this.ButtonSetSensorType_Click);
            // 
            // buttonGetSensorType
            // 
            resources.ApplyResources(this.buttonGetSensorType, "buttonGetSensorType");
            this.buttonGetSensorType.Name = "buttonGetSensorType";
            this.buttonGetSensorType.UseVisualStyleBackColor = true;
            this.buttonGetSensorType.Click += new System.EventHandler(this.ButtonGetSensorType_Click);
            // 
            // comboBoxTempSensor
            // 
            resources.ApplyResources(this.comboBoxTempSensor, "comboBoxTempSensor");
            this.comboBoxTempSensor.FormattingEnabled = true;
            this.comboBoxTempSensor.Name = "comboBoxTempSensor";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.label12);
            this.groupBox7.Controls.Add(this.buttonGetSensorCalib);
            this.groupBox7.Controls.Add(this.labelSensorCalib3);
            this.groupBox7.Controls.Add(this.label11);
            this.groupBox7.Controls.Add(this.textBoxSensorCalibValue1);
            this.groupBox7.Controls.Add(this.textBoxSensorCalibValue2);
            this.groupBox7.Controls.Add(this.labelSensorCalib1);
            this.groupBox7.Controls.Add(this.textBoxSensorCalibValue0);
            this.groupBox7.Controls.Add(this.buttonSensorCalibManual4);
            this.groupBox7.Controls.Add(this.textBoxSensorCalibValue3);
            this.groupBox7.Controls.Add(this.labelSensorCalib0);
            this.groupBox7.Controls.Add(this.buttonSensorCalibAuto4);
            this.groupBox7.Controls.Add(this.labelSensorCalib2);
            this.groupBox7.Controls.Add(this.buttonSensorCalibManual3);
            this.groupBox7.Controls.Add(this.textBoxSensorCalibValue4);
            this.groupBox7.Controls.Add(this.textBoxSensorCalibRawAD0);
            this.groupBox7.Controls.Add(this.buttonSensorCalibAuto3);
            this.groupBox7.Controls.Add(this.textBoxSensorCalibRawAD2);
            this.groupBox7.Controls.Add(this.textBoxSensorCalibRawAD1);
            this.groupBox7.Controls.Add(this.buttonSensorCalibManual2);
            this.groupBox7.Controls.Add(this.textBoxSensorCalibRawAD3);
            this.groupBox7.Controls.Add(this.textBoxSensorCalibRawAD4);
            this.groupBox7.Controls.Add(this.buttonSensorCalibAuto2);
            this.groupBox7.Controls.Add(this.buttonSensorCalibAuto0);
            this.groupBox7.Controls.Add(this.buttonSensorCalibManual0);
            this.groupBox7.Controls.Add(this.buttonSensorCalibManual1);
            this.groupBox7.Controls.Add(this.buttonSensorCalibAuto1);
            this.groupBox7.Controls.Add(this.labelSensorCalib4);
            resources.ApplyResources(this.groupBox7, "groupBox7");
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.TabStop = false;
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // buttonGetSensorCalib
            // 
            resources.ApplyResources(this.buttonGetSensorCalib, "buttonGetSensorCalib");
            this.buttonGetSensorCalib.Name = "buttonGetSensorCalib";
            this.buttonGetSensorCalib.UseVisualStyleBackColor = true;
            this.buttonGetSensorCalib.Click += new System.EventHandler(this.ButtonGetSensorCalib_Click);
            // 
            // labelSensorCalib3
            // 
            resources.ApplyResources(this.labelSensorCalib3, "labelSensorCalib3");
            this.labelSensorCalib3.Name = "labelSensorCalib3";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // textBoxSensorCalibValue1
            // 
            resources.ApplyResources(this.textBoxSensorCalibValue1, "textBoxSensorCalibValue1");
            this.textBoxSensorCalibValue1.Name = "textBoxSensorCalibValue1";
            // 
            // textBoxSensorCalibValue2
            // 
            resources.ApplyResources(this.textBoxSensorCalibValue2, "textBoxSensorCalibValue2");
            this.textBoxSensorCalibValue2.Name = "textBoxSensorCalibValue2";
            // 
            // labelSensorCalib1
            // 
            resources.ApplyResources(this.labelSensorCalib1, "labelSensorCalib1");
            this.labelSensorCalib1.Name = "labelSensorCalib1";
            // 
            // textBoxSensorCalibValue0
            // 
            resources.ApplyResources(this.textBoxSensorCalibValue0, "textBoxSensorCalibValue0");
            this.textBoxSensorCalibValue0.Name = "textBoxSensorCalibValue0";
            // 
            // buttonSensorCalibManual4
            // 
            resources.ApplyResources(this.buttonSensorCalibManual4, "buttonSensorCalibManual4");
            this.buttonSensorCalibManual4.Name = "buttonSensorCalibManual4";
            this.buttonSensorCalibManual4.UseVisualStyleBackColor = true;
            this.buttonSensorCalibManual4.Click += new System.EventHandler(this.ButtonSensorCalibManual4_Click);
            // 
            // textBoxSensorCalibValue3
            // 
            resources.ApplyResources(this.textBoxSensorCalibValue3, "textBoxSensorCalibValue3");
            this.textBoxSensorCalibValue3.Name = "textBoxSensorCalibValue3";
            // 
            // labelSensorCalib0
            // 
            resources.ApplyResources(this.labelSensorCalib0, "labelSensorCalib0");
            this.labelSensorCalib0.Name = "labelSensorCalib0";
            // 
            // buttonSensorCalibAuto4
            // 
            resources.ApplyResources(this.buttonSensorCalibAuto4, "buttonSensorCalibAuto4");
            this.buttonSensorCalibAuto4.Name = "buttonSensorCalibAuto4";
            this.buttonSensorCalibAuto4.UseVisualStyleBackColor = true;
            this.buttonSensorCalibAuto4.Click += new System.EventHandler(this.ButtonSensorCalibAuto4_Click);
            // 
            // labelSensorCalib2
            // 
            resources.ApplyResources(this.labelSensorCalib2, "labelSensorCalib2");
            this.labelSensorCalib2.Name = "labelSensorCalib2";
            // 
            // buttonSensorCalibManual3
            // 
            resources.ApplyResources(this.buttonSensorCalibManual3, "buttonSensorCalibManual3");
            this.buttonSensorCalibManual3.Name = "buttonSensorCalibManual3";
            this.buttonSensorCalibManual3.UseVisualStyleBackColor = true;
            this.buttonSensorCalibManual3.Click += new System.EventHandler(this.ButtonSensorCalibManual3_Click);
            // 
            // textBoxSensorCalibValue4
            // 
            resources.ApplyResources(this.textBoxSensorCalibValue4, "textBoxSensorCalibValue4");
            this.textBoxSensorCalibValue4.Name = "textBoxSensorCalibValue4";
            // 
            // textBoxSensorCalibRawAD0
            // 
            resources.ApplyResources(this.textBoxSensorCalibRawAD0, "textBoxSensorCalibRawAD0");
            this.textBoxSensorCalibRawAD0.Name = "textBoxSensorCalibRawAD0";
            // 
            // buttonSensorCalibAuto3
            // 
            resources.ApplyResources(this.buttonSensorCalibAuto3, "buttonSensorCalibAuto3");
            this.buttonSensorCalibAuto3.Name = "buttonSensorCalibAuto3";
            this.buttonSensorCalibAuto3.UseVisualStyleBackColor = true;
            this.buttonSensorCalibAuto3.Click += new System.EventHandler(this.ButtonSensorCalibAuto3_Click);
            // 
            // textBoxSensorCalibRawAD2
            // 
            resources.ApplyResources(this.textBoxSensorCalibRawAD2, "textBoxSensorCalibRawAD2");
            this.textBoxSensorCalibRawAD2.Name = "textBoxSensorCalibRawAD2";
            // 
            // textBoxSensorCalibRawAD1
            // 
            resources.ApplyResources(this.textBoxSensorCalibRawAD1, "textBoxSensorCalibRawAD1");
            this.textBoxSensorCalibRawAD1.Name = "textBoxSensorCalibRawAD1";
            // 
            // buttonSensorCalibManual2
            // 
            resources.ApplyResources(this.buttonSensorCalibManual2, "buttonSensorCalibManual2");
            this.buttonSensorCalibManual2.Name = "buttonSensorCalibManual2";
            this.buttonSensorCalibManual2.UseVisualStyleBackColor = true;
            this.buttonSensorCalibManual2.Click += new System.EventHandler(this.ButtonSensorCalibManual2_Click);
            // 
            // textBoxSensorCalibRawAD3
            // 
            resources.ApplyResources(this.textBoxSensorCalibRawAD3, "textBoxSensorCalibRawAD3");
            this.textBoxSensorCalibRawAD3.Name = "textBoxSensorCalibRawAD3";
            // 
            // textBoxSensorCalibRawAD4
            // 
            resources.ApplyResources(this.textBoxSensorCalibRawAD4, "textBoxSensorCalibRawAD4");
            this.textBoxSensorCalibRawAD4.Name = "textBoxSensorCalibRawAD4";
            // 
            // buttonSensorCalibAuto2
            // 
            resources.ApplyResources(this.buttonSensorCalibAuto2, "buttonSensorCalibAuto2");
            this.buttonSensorCalibAuto2.Name = "buttonSensorCalibAuto2";
            this.buttonSensorCalibAuto2.UseVisualStyleBackColor = true;
            this.buttonSensorCalibAuto2.Click += new System.EventHandler(this.ButtonSensorCalibAuto2_Click);
            // 
            // buttonSensorCalibAuto0
            // 
            resources.ApplyResources(this.buttonSensorCalibAuto0, "buttonSensorCalibAuto0");
            this.buttonSensorCalibAuto0.Name = "buttonSensorCalibAuto0";
            this.buttonSensorCalibAuto0.UseVisualStyleBackColor = true;
            this.buttonSensorCalibAuto0.Click += new System.EventHandler(this.ButtonSensorCalibAuto0_Click);
            // 
            // buttonSensorCalibManual0
            // 
            resources.ApplyResources(this.buttonSensorCalibManual0, "buttonSensorCalibManual0");
            this.buttonSensorCalibManual0.Name = "buttonSensorCalibManual0";
            this.buttonSensorCalibManual0.UseVisualStyleBackColor = true;
            this.buttonSensorCalibManual0.Click += new System.EventHandler(this.ButtonSensorCalibManual0_Click);
            // 
            // buttonSensorCalibManual1
            // 
            resources.ApplyResources(this.buttonSensorCalibManual1, "buttonSensorCalibManual1");
            this.buttonSensorCalibManual1.Name = "buttonSensorCalibManual1";
            this.buttonSensorCalibManual1.UseVisualStyleBackColor = true;
            this.buttonSensorCalibManual1.Click += new System.EventHandler(this.ButtonSensorCalibManual1_Click);
            // 
            // buttonSensorCalibAuto1
            // 
            resources.ApplyResources(this.buttonSensorCalibAuto1, "buttonSensorCalibAuto1");
            this.buttonSensorCalibAuto1.Name = "buttonSensorCalibAuto1";
            this.buttonSensorCalibAuto1.UseVisualStyleBackColor = true;
            this.buttonSensorCalibAuto1.Click += new System.EventHandler(this.ButtonSensorCalibAuto1_Click);
            // 
            // labelSensorCalib4
            // 
            resources.ApplyResources(this.labelSensorCalib4, "labelSensorCalib4");
            this.labelSensorCalib4.Name = "labelSensorCalib4";
            // 
            // buttonSetSensorCalibConfig
            // 
            resources.ApplyResources(this.buttonSetSensorCalibConfig, "buttonSetSensorCalibConfig");
            this.buttonSetSensorCalibConfig.Name = "buttonSetSensorCalibConfig";
            this.buttonSetSensorCalibConfig.UseVisualStyleBackColor = true;
            this.buttonSetSensorCalibConfig.Click += new System.EventHandler(this.ButtonSetSensorCalibConfig_Click);
            // 
            // buttonGetSensorCalibConfig
            // 
            resources.ApplyResources(this.buttonGetSensorCalibConfig, "buttonGetSensorCalibConfig");
            this.buttonGetSensorCalibConfig.Name = "buttonGetSensorCalibConfig";
            this.buttonGetSensorCalibConfig.UseVisualStyleBackColor = true;
            this.buttonGetSensorCalibConfig.Click += new System.EventHandler(this.ButtonGetSensorCalibConfig_Click);
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            // 
            // textBoxRawPWLMeter
            // 
            resources.ApplyResources(this.textBoxRawPWLMeter, "textBoxRawPWLMeter");
            this.textBoxRawPWLMeter.Name = "textBoxRawPWLMeter";
            this.textBoxRawPWLMeter.ReadOnly = true;
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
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
            // textBoxRawPWL
            // 
            resources.ApplyResources(this.textBoxRawPWL, "textBoxRawPWL");
            this.textBoxRawPWL.Name = "textBoxRawPWL";
            this.textBoxRawPWL.ReadOnly = true;
            // 
            // comboBoxSensorCalibFullRange
            // 
            this.comboBoxSensorCalibFullRange.DropDownWidth = 200;
            resources.ApplyResources(this.comboBoxSensorCalibFullRange, "comboBoxSensorCalibFullRange");
            this.comboBoxSensorCalibFullRange.FormattingEnabled = true;
            this.comboBoxSensorCalibFullRange.Name = "comboBoxSensorCalibFullRange";
            // 
            // buttonUnlock
            // 
            resources.ApplyResources(this.buttonUnlock, "buttonUnlock");
            this.buttonUnlock.Name = "buttonUnlock";
            this.buttonUnlock.UseVisualStyleBackColor = true;
            this.buttonUnlock.Click += new System.EventHandler(this.buttonUnlock_Click);
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // comboBoxSensorCalibCalibPointNum
            // 
            resources.ApplyResources(this.comboBoxSensorCalibCalibPointNum, "comboBoxSensorCalibCalibPointNum");
            this.comboBoxSensorCalibCalibPointNum.FormattingEnabled = true;
            this.comboBoxSensorCalibCalibPointNum.Name = "comboBoxSensorCalibCalibPointNum";
            // 
            // comboBoxSensorType
            // 
            resources.ApplyResources(this.comboBoxSensorType, "comboBoxSensorType");
            this.comboBoxSensorType.FormattingEnabled = true;
            this.comboBoxSensorType.Name = "comboBoxSensorType";
            // 
            // comboBoxSensorCalibPLVPolar
            // 
            resources.ApplyResources(this.comboBoxSensorCalibPLVPolar, "comboBoxSensorCalibPLVPolar");
            this.comboBoxSensorCalibPLVPolar.FormattingEnabled = true;
            this.comboBoxSensorCalibPLVPolar.Name = "comboBoxSensorCalibPLVPolar";
            // 
            // comboBoxSensorCalibPressureType
            // 
            resources.ApplyResources(this.comboBoxSensorCalibPressureType, "comboBoxSensorCalibPressureType");
            this.comboBoxSensorCalibPressureType.FormattingEnabled = true;
            this.comboBoxSensorCalibPressureType.Name = "comboBoxSensorCalibPressureType";
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // comboBoxSensorCalibADCGain
            // 
            this.comboBoxSensorCalibADCGain.DropDownWidth = 200;
            resources.ApplyResources(this.comboBoxSensorCalibADCGain, "comboBoxSensorCalibADCGain");
            this.comboBoxSensorCalibADCGain.FormattingEnabled = true;
            this.comboBoxSensorCalibADCGain.Name = "comboBoxSensorCalibADCGain";
            // 
            // textBoxRawPWLKPA
            // 
            resources.ApplyResources(this.textBoxRawPWLKPA, "textBoxRawPWLKPA");
            this.textBoxRawPWLKPA.Name = "textBoxRawPWLKPA";
            this.textBoxRawPWLKPA.ReadOnly = true;
            // 
            // textBoxRawPWLAdcValue
            // 
            resources.ApplyResources(this.textBoxRawPWLAdcValue, "textBoxRawPWLAdcValue");
            this.textBoxRawPWLAdcValue.Name = "textBoxRawPWLAdcValue";
            this.textBoxRawPWLAdcValue.ReadOnly = true;
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // label57
            // 
            resources.ApplyResources(this.label57, "label57");
            this.label57.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.label57.Name = "label57";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.labelPWLUnit1);
            this.groupBox5.Controls.Add(this.labelTempUnit1);
            this.groupBox5.Controls.Add(this.textBoxTempOffset);
            this.groupBox5.Controls.Add(this.buttonSetSensorConfig);
            this.groupBox5.Controls.Add(this.buttonGetSensorConfig);
            this.groupBox5.Controls.Add(this.label21);
            this.groupBox5.Controls.Add(this.textBoxLocalGravityAcceleration);
            this.groupBox5.Controls.Add(this.textBoxLiquidDensity);
            this.groupBox5.Controls.Add(this.label38);
            this.groupBox5.Controls.Add(this.textBoxPWLOffset);
            this.groupBox5.Controls.Add(this.label110);
            this.groupBox5.Controls.Add(this.label39);
            this.groupBox5.Controls.Add(this.label41);
            this.groupBox5.Controls.Add(this.label111);
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // labelPWLUnit1
            // 
            this.labelPWLUnit1.BackColor = System.Drawing.SystemColors.Info;
            resources.ApplyResources(this.labelPWLUnit1, "labelPWLUnit1");
            this.labelPWLUnit1.Name = "labelPWLUnit1";
            // 
            // labelTempUnit1
            // 
            this.labelTempUnit1.BackColor = System.Drawing.SystemColors.Info;
            resources.ApplyResources(this.labelTempUnit1, "labelTempUnit1");
            this.labelTempUnit1.Name = "labelTempUnit1";
            // 
            // textBoxTempOffset
            // 
            resources.ApplyResources(this.textBoxTempOffset, "textBoxTempOffset");
            this.textBoxTempOffset.Name = "textBoxTempOffset";
            this.textBoxTempOffset.MouseEnter += new System.EventHandler(this.ToolTip_MouseEnter);
            this.textBoxTempOffset.MouseLeave += new System.EventHandler(this.ToolTip_MouseLeave);
            // 
            // buttonSetSensorConfig
            // 
            resources.ApplyResources(this.buttonSetSensorConfig, "buttonSetSensorConfig");
            this.buttonSetSensorConfig.Name = "buttonSetSensorConfig";
            this.buttonSetSensorConfig.UseVisualStyleBackColor = true;
            this.buttonSetSensorConfig.Click += new System.EventHandler(this.ButtonSetSensorConfig_Click);
            // 
            // buttonGetSensorConfig
            // 
            resources.ApplyResources(this.buttonGetSensorConfig, "buttonGetSensorConfig");
            this.buttonGetSensorConfig.Name = "buttonGetSensorConfig";
            this.buttonGetSensorConfig.UseVisualStyleBackColor = true;
            this.buttonGetSensorConfig.Click += new System.EventHandler(this.ButtonGetSensorConfig_Click);
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // label110
            // 
            resources.ApplyResources(this.label110, "label110");
            this.label110.Name = "label110";
            // 
            // label41
            // 
            resources.ApplyResources(this.label41, "label41");
            this.label41.Name = "label41";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.buttonSystemReset);
            this.groupBox6.Controls.Add(this.buttonFactoryReset);
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // buttonSystemReset
            // 
            resources.ApplyResources(this.buttonSystemReset, "buttonSystemReset");
            this.buttonSystemReset.Name = "buttonSystemReset";
            this.buttonSystemReset.UseVisualStyleBackColor = true;
            this.buttonSystemReset.Click += new System.EventHandler(this.ButtonSystemReset_Click);
            // 
            // buttonFactoryReset
            // 
            resources.ApplyResources(this.buttonFactoryReset, "buttonFactoryReset");
            this.buttonFactoryReset.Name = "buttonFactoryReset";
            this.buttonFactoryReset.UseVisualStyleBackColor = true;
            this.buttonFactoryReset.Click += new System.EventHandler(this.ButtonFactoryReset_Click);
            // 
            // buttonZeroTrimReset
            // 
            resources.ApplyResources(this.buttonZeroTrimReset, "buttonZeroTrimReset");
            this.buttonZeroTrimReset.Name = "buttonZeroTrimReset";
            this.buttonZeroTrimReset.UseVisualStyleBackColor = true;
            this.buttonZeroTrimReset.Click += new System.EventHandler(this.ButtonZeroTrimReset_Click);
            // 
            // buttonZeroTrim
            // 
            resources.ApplyResources(this.buttonZeroTrim, "buttonZeroTrim");
            this.buttonZeroTrim.Name = "buttonZeroTrim";
            this.buttonZeroTrim.UseVisualStyleBackColor = true;
            this.buttonZeroTrim.Click += new System.EventHandler(this.ButtonZeroTrim_Click);
            // 
            // buttonSetZeroAutoCut
            // 
            resources.ApplyResources(this.buttonSetZeroAutoCut, "buttonSetZeroAutoCut");
            this.buttonSetZeroAutoCut.Name = "buttonSetZeroAutoCut";
            this.buttonSetZeroAutoCut.UseVisualStyleBackColor = true;
            this.buttonSetZeroAutoCut.Click += new System.EventHandler(this.ButtonSetZeroAutoCut_Click);
            // 
            // buttonGetZeroAutoCut
            // 
            resources.ApplyResources(this.buttonGetZeroAutoCut, "buttonGetZeroAutoCut");
            this.buttonGetZeroAutoCut.Name = "buttonGetZeroAutoCut";
            this.buttonGetZeroAutoCut.UseVisualStyleBackColor = true;
            this.buttonGetZeroAutoCut.Click += new System.EventHandler(this.ButtonGetZeroAutoCut_Click);
            // 
            // comboBoxZeroAutoCut
            // 
            this.comboBoxZeroAutoCut.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxZeroAutoCut, "comboBoxZeroAutoCut");
            this.comboBoxZeroAutoCut.Name = "comboBoxZeroAutoCut";
            // 
            // UCDigiLL
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonZeroTrimReset);
            this.Controls.Add(this.buttonZeroTrim);
            this.Controls.Add(this.buttonSetZeroAutoCut);
            this.Controls.Add(this.buttonGetZeroAutoCut);
            this.Controls.Add(this.comboBoxZeroAutoCut);
            this.Controls.Add(this.groupBoxFactoryConfig);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.label57);
            this.Controls.Add(this.groupBox4);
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
            this.Name = "UCDigiLL";
            this.Load += new System.EventHandler(this.UCDigiLL_Load);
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
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
