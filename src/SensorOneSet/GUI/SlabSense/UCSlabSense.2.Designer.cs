namespace Com.DrasaRen.SensorOneSet.GUI.SlabSense {
    partial class UCSlabSense {
        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCSlabSense));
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
            this.label107 = new System.Windows.Forms.Label();
            this.label108 = new System.Windows.Forms.Label();
            this.textBoxAirVaporPressureDeficit = new System.Windows.Forms.TextBox();
            this.label105 = new System.Windows.Forms.Label();
            this.label106 = new System.Windows.Forms.Label();
            this.textBoxAirVaporPressureSaturated = new System.Windows.Forms.TextBox();
            this.label82 = new System.Windows.Forms.Label();
            this.labelTempUnitDew = new System.Windows.Forms.Label();
            this.label77 = new System.Windows.Forms.Label();
            this.labelTempUnitAir = new System.Windows.Forms.Label();
            this.label74 = new System.Windows.Forms.Label();
            this.textBoxMSVHumiAir = new System.Windows.Forms.TextBox();
            this.label75 = new System.Windows.Forms.Label();
            this.textBoxMSVDewAir = new System.Windows.Forms.TextBox();
            this.textBoxMSVTempAir = new System.Windows.Forms.TextBox();
            this.label76 = new System.Windows.Forms.Label();
            this.label72 = new System.Windows.Forms.Label();
            this.textBoxRawADC = new System.Windows.Forms.TextBox();
            this.labelECUnit = new System.Windows.Forms.Label();
            this.labelECpUnit = new System.Windows.Forms.Label();
            this.labelTempUnit = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.textBoxECPoreTempCalibed = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.textBoxVWC = new System.Windows.Forms.TextBox();
            this.textBoxAirVaporPressure = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.textBoxECTempCalibed = new System.Windows.Forms.TextBox();
            this.textBoxEpsilon = new System.Windows.Forms.TextBox();
            this.textBoxMSVTemp = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label46 = new System.Windows.Forms.Label();
            this.comboBoxECMeasMethod = new System.Windows.Forms.ComboBox();
            this.label37 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.comboBoxTempUnit = new System.Windows.Forms.ComboBox();
            this.buttonSetSoilType = new System.Windows.Forms.Button();
            this.comboBoxSoilType = new System.Windows.Forms.ComboBox();
            this.buttonGetSoilType = new System.Windows.Forms.Button();
            this.label43 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.textBoxTdsCoff = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.textBoxSaltCoff = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.textBoxECTempCoff = new System.Windows.Forms.TextBox();
            this.groupBoxFactoryConfig = new System.Windows.Forms.GroupBox();
            this.buttonGetEpUdfCalibMethod = new System.Windows.Forms.Button();
            this.buttonSetEpUdfCalibMethod = new System.Windows.Forms.Button();
            this.comboBoxEpsilonCalibMethod = new System.Windows.Forms.ComboBox();
            this.textBoxFactoryCalibedAD = new System.Windows.Forms.TextBox();
            this.label109 = new System.Windows.Forms.Label();
            this.label81 = new System.Windows.Forms.Label();
            this.checkBoxLockEcVwcCompTable = new System.Windows.Forms.CheckBox();
            this.label80 = new System.Windows.Forms.Label();
            this.label79 = new System.Windows.Forms.Label();
            this.label83 = new System.Windows.Forms.Label();
            this.checkBoxLockEpUdfCalibTable = new System.Windows.Forms.CheckBox();
            this.buttonSetEC3 = new System.Windows.Forms.Button();
            this.label84 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.buttonSetEC0 = new System.Windows.Forms.Button();
            this.label85 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.buttonSetWater = new System.Windows.Forms.Button();
            this.label86 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.buttonSetAir = new System.Windows.Forms.Button();
            this.label87 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label69 = new System.Windows.Forms.Label();
            this.label88 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.label95 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.buttonGetTempCalib = new System.Windows.Forms.Button();
            this.label96 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.textBoxTempCalib = new System.Windows.Forms.TextBox();
            this.label97 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.buttonSetTempCalib = new System.Windows.Forms.Button();
            this.label98 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.label99 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.buttonSetECCalib3 = new System.Windows.Forms.Button();
            this.label100 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.buttonGetECCalib = new System.Windows.Forms.Button();
            this.label101 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.textBoxECCalib3 = new System.Windows.Forms.TextBox();
            this.label102 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.buttonSetECCalib0 = new System.Windows.Forms.Button();
            this.label103 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.textBoxEcVwcCompCoff10 = new System.Windows.Forms.TextBox();
            this.label64 = new System.Windows.Forms.Label();
            this.label104 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.buttonGetEcVwcComp = new System.Windows.Forms.Button();
            this.textBoxECFactoryRawAD = new System.Windows.Forms.TextBox();
            this.textBoxEcVwcCompCoff13 = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.buttonSetEcVwcComp = new System.Windows.Forms.Button();
            this.label62 = new System.Windows.Forms.Label();
            this.textBoxEcVwcCompCoff12 = new System.Windows.Forms.TextBox();
            this.label44 = new System.Windows.Forms.Label();
            this.textBoxEcVwcCompDivEC0 = new System.Windows.Forms.TextBox();
            this.textBoxECCalib0 = new System.Windows.Forms.TextBox();
            this.textBoxEcVwcCompCoff11 = new System.Windows.Forms.TextBox();
            this.label68 = new System.Windows.Forms.Label();
            this.textBoxEcVwcCompDivEC1 = new System.Windows.Forms.TextBox();
            this.label59 = new System.Windows.Forms.Label();
            this.textBoxEcVwcCompDivEC2 = new System.Windows.Forms.TextBox();
            this.label73 = new System.Windows.Forms.Label();
            this.textBoxEcVwcCompCoff03 = new System.Windows.Forms.TextBox();
            this.label66 = new System.Windows.Forms.Label();
            this.textBoxEcVwcCompCoff00 = new System.Windows.Forms.TextBox();
            this.label78 = new System.Windows.Forms.Label();
            this.textBoxEcVwcCompCoff02 = new System.Windows.Forms.TextBox();
            this.buttonGetVWCCalib = new System.Windows.Forms.Button();
            this.textBoxEcVwcCompCoff01 = new System.Windows.Forms.TextBox();
            this.textBoxEpUdfCalibCoff33 = new System.Windows.Forms.TextBox();
            this.label67 = new System.Windows.Forms.Label();
            this.textBoxEpUdfCalibCoff32 = new System.Windows.Forms.TextBox();
            this.label65 = new System.Windows.Forms.Label();
            this.textBoxEpUdfCalibCoff31 = new System.Windows.Forms.TextBox();
            this.buttonSetCalibWater = new System.Windows.Forms.Button();
            this.textBoxEpUdfCalibCoff30 = new System.Windows.Forms.TextBox();
            this.textBoxEpUdfCalibCoff23 = new System.Windows.Forms.TextBox();
            this.textBoxCalibWater = new System.Windows.Forms.TextBox();
            this.textBoxEpUdfCalibCoff22 = new System.Windows.Forms.TextBox();
            this.buttonSetCalibAir = new System.Windows.Forms.Button();
            this.textBoxEpUdfCalibCoff21 = new System.Windows.Forms.TextBox();
            this.textBoxCalibAir = new System.Windows.Forms.TextBox();
            this.textBoxEpUdfCalibCoff20 = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.textBoxEpUdfCalibCoff13 = new System.Windows.Forms.TextBox();
            this.textBoxFactoryRawAD = new System.Windows.Forms.TextBox();
            this.textBoxEpUdfCalibCoff12 = new System.Windows.Forms.TextBox();
            this.comboBoxTempSensorSel = new System.Windows.Forms.ComboBox();
            this.textBoxEpUdfCalibCoff11 = new System.Windows.Forms.TextBox();
            this.buttonSetTempSensorSel = new System.Windows.Forms.Button();
            this.textBoxEpUdfCalibCoff10 = new System.Windows.Forms.TextBox();
            this.buttonGetTempSensorSel = new System.Windows.Forms.Button();
            this.textBoxEpUdfCalibCoff03 = new System.Windows.Forms.TextBox();
            this.comboBoxVwcEcCompensate = new System.Windows.Forms.ComboBox();
            this.textBoxEpUdfCalibCoff02 = new System.Windows.Forms.TextBox();
            this.buttonSetVwcEcCompensate = new System.Windows.Forms.Button();
            this.textBoxEpUdfCalibCoff01 = new System.Windows.Forms.TextBox();
            this.buttonGetVwcEcCompensate = new System.Windows.Forms.Button();
            this.textBoxEpUdfCalibCoff00 = new System.Windows.Forms.TextBox();
            this.comboBoxMSUpperRange = new System.Windows.Forms.ComboBox();
            this.textBoxEpUdfCalibDivRawAD4 = new System.Windows.Forms.TextBox();
            this.buttonSetMSUpperRange = new System.Windows.Forms.Button();
            this.textBoxEpUdfCalibDivRawAD3 = new System.Windows.Forms.TextBox();
            this.buttonGetMSUpperRange = new System.Windows.Forms.Button();
            this.textBoxEpUdfCalibDivRawAD2 = new System.Windows.Forms.TextBox();
            this.buttonSetAll1 = new System.Windows.Forms.Button();
            this.textBoxEpUdfCalibDivRawAD1 = new System.Windows.Forms.TextBox();
            this.comboBoxECUpperRange = new System.Windows.Forms.ComboBox();
            this.textBoxEpUdfCalibDivRawAD0 = new System.Windows.Forms.TextBox();
            this.buttonSetECUpperRange = new System.Windows.Forms.Button();
            this.buttonSetEpUdfCalib = new System.Windows.Forms.Button();
            this.buttonGetECUpperRange = new System.Windows.Forms.Button();
            this.buttonGetEpUdfCalib = new System.Windows.Forms.Button();
            this.buttonUnlock = new System.Windows.Forms.Button();
            this.comboBoxOutputType = new System.Windows.Forms.ComboBox();
            this.buttonSetOutputType = new System.Windows.Forms.Button();
            this.buttonGetOutputType = new System.Windows.Forms.Button();
            this.comboBoxSensorType = new System.Windows.Forms.ComboBox();
            this.buttonSetSensorType = new System.Windows.Forms.Button();
            this.buttonGetSensorType = new System.Windows.Forms.Button();
            this.label57 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.groupBoxVWCUDF = new System.Windows.Forms.GroupBox();
            this.checkBoxLockVwcUdfCalibTable = new System.Windows.Forms.CheckBox();
            this.label94 = new System.Windows.Forms.Label();
            this.label93 = new System.Windows.Forms.Label();
            this.label92 = new System.Windows.Forms.Label();
            this.label91 = new System.Windows.Forms.Label();
            this.label90 = new System.Windows.Forms.Label();
            this.label89 = new System.Windows.Forms.Label();
            this.label63 = new System.Windows.Forms.Label();
            this.label61 = new System.Windows.Forms.Label();
            this.label60 = new System.Windows.Forms.Label();
            this.label58 = new System.Windows.Forms.Label();
            this.label56 = new System.Windows.Forms.Label();
            this.label55 = new System.Windows.Forms.Label();
            this.label54 = new System.Windows.Forms.Label();
            this.label53 = new System.Windows.Forms.Label();
            this.label52 = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.label50 = new System.Windows.Forms.Label();
            this.textBoxVwcUdfCalibCoff33 = new System.Windows.Forms.TextBox();
            this.textBoxVwcUdfCalibCoff32 = new System.Windows.Forms.TextBox();
            this.textBoxVwcUdfCalibCoff31 = new System.Windows.Forms.TextBox();
            this.textBoxVwcUdfCalibCoff30 = new System.Windows.Forms.TextBox();
            this.textBoxVwcUdfCalibCoff23 = new System.Windows.Forms.TextBox();
            this.textBoxVwcUdfCalibCoff22 = new System.Windows.Forms.TextBox();
            this.textBoxVwcUdfCalibCoff21 = new System.Windows.Forms.TextBox();
            this.textBoxVwcUdfCalibCoff20 = new System.Windows.Forms.TextBox();
            this.textBoxVwcUdfCalibCoff13 = new System.Windows.Forms.TextBox();
            this.textBoxVwcUdfCalibCoff12 = new System.Windows.Forms.TextBox();
            this.textBoxVwcUdfCalibCoff11 = new System.Windows.Forms.TextBox();
            this.textBoxVwcUdfCalibCoff10 = new System.Windows.Forms.TextBox();
            this.textBoxVwcUdfCalibCoff03 = new System.Windows.Forms.TextBox();
            this.textBoxVwcUdfCalibCoff02 = new System.Windows.Forms.TextBox();
            this.textBoxVwcUdfCalibCoff01 = new System.Windows.Forms.TextBox();
            this.textBoxVwcUdfCalibCoff00 = new System.Windows.Forms.TextBox();
            this.textBoxVwcUdfCalibDivEpsilon4 = new System.Windows.Forms.TextBox();
            this.textBoxVwcUdfCalibDivEpsilon3 = new System.Windows.Forms.TextBox();
            this.textBoxVwcUdfCalibDivEpsilon2 = new System.Windows.Forms.TextBox();
            this.textBoxVwcUdfCalibDivEpsilon1 = new System.Windows.Forms.TextBox();
            this.textBoxVwcUdfCalibDivEpsilon0 = new System.Windows.Forms.TextBox();
            this.buttonSetVwcUdfCalib = new System.Windows.Forms.Button();
            this.buttonGetVwcUdfCalib = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBoxFactoryConfig.SuspendLayout();
            this.groupBoxVWCUDF.SuspendLayout();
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
            this.groupBox3.Controls.Add(this.label107);
            this.groupBox3.Controls.Add(this.label108);
            this.groupBox3.Controls.Add(this.textBoxAirVaporPressureDeficit);
            this.groupBox3.Controls.Add(this.label105);
            this.groupBox3.Controls.Add(this.label106);
            this.groupBox3.Controls.Add(this.textBoxAirVaporPressureSaturated);
            this.groupBox3.Controls.Add(this.label82);
            this.groupBox3.Controls.Add(this.labelTempUnitDew);
            this.groupBox3.Controls.Add(this.label77);
            this.groupBox3.Controls.Add(this.labelTempUnitAir);
            this.groupBox3.Controls.Add(this.label74);
            this.groupBox3.Controls.Add(this.textBoxMSVHumiAir);
            this.groupBox3.Controls.Add(this.label75);
            this.groupBox3.Controls.Add(this.textBoxMSVDewAir);
            this.groupBox3.Controls.Add(this.textBoxMSVTempAir);
            this.groupBox3.Controls.Add(this.label76);
            this.groupBox3.Controls.Add(this.label72);
            this.groupBox3.Controls.Add(this.textBoxRawADC);
            this.groupBox3.Controls.Add(this.labelECUnit);
            this.groupBox3.Controls.Add(this.labelECpUnit);
            this.groupBox3.Controls.Add(this.labelTempUnit);
            this.groupBox3.Controls.Add(this.label15);
            this.groupBox3.Controls.Add(this.textBoxECPoreTempCalibed);
            this.groupBox3.Controls.Add(this.label29);
            this.groupBox3.Controls.Add(this.label28);
            this.groupBox3.Controls.Add(this.textBoxVWC);
            this.groupBox3.Controls.Add(this.textBoxAirVaporPressure);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.textBoxECTempCalibed);
            this.groupBox3.Controls.Add(this.textBoxEpsilon);
            this.groupBox3.Controls.Add(this.textBoxMSVTemp);
            this.groupBox3.Controls.Add(this.label9);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // label107
            // 
            resources.ApplyResources(this.label107, "label107");
            this.label107.Name = "label107";
            // 
            // label108
            // 
            resources.ApplyResources(this.label108, "label108");
            this.label108.Name = "label108";
            // 
            // textBoxAirVaporPressureDeficit
            // 
            resources.ApplyResources(this.textBoxAirVaporPressureDeficit, "textBoxAirVaporPressureDeficit");
            this.textBoxAirVaporPressureDeficit.Name = "textBoxAirVaporPressureDeficit";
            this.textBoxAirVaporPressureDeficit.ReadOnly = true;
            // 
            // label105
            // 
            resources.ApplyResources(this.label105, "label105");
            this.label105.Name = "label105";
            // 
            // label106
            // 
            resources.ApplyResources(this.label106, "label106");
            this.label106.Name = "label106";
            // 
            // textBoxAirVaporPressureSaturated
            // 
            resources.ApplyResources(this.textBoxAirVaporPressureSaturated, "textBoxAirVaporPressureSaturated");
            this.textBoxAirVaporPressureSaturated.Name = "textBoxAirVaporPressureSaturated";
            this.textBoxAirVaporPressureSaturated.ReadOnly = true;
            // 
            // label82
            // 
            resources.ApplyResources(this.label82, "label82");
            this.label82.Name = "label82";
            // 
            // labelTempUnitDew
            // 
            this.labelTempUnitDew.BackColor = System.Drawing.SystemColors.ActiveBorder;
            resources.ApplyResources(this.labelTempUnitDew, "labelTempUnitDew");
            this.labelTempUnitDew.Name = "labelTempUnitDew";
            // 
            // label77
            // 
            resources.ApplyResources(this.label77, "label77");
            this.label77.Name = "label77";
            // 
            // labelTempUnitAir
            // 
            this.labelTempUnitAir.BackColor = System.Drawing.SystemColors.ActiveBorder;
            resources.ApplyResources(this.labelTempUnitAir, "labelTempUnitAir");
            this.labelTempUnitAir.Name = "labelTempUnitAir";
            // 
            // label74
            // 
            resources.ApplyResources(this.label74, "label74");
            this.label74.Name = "label74";
            // 
            // textBoxMSVHumiAir
            // 
            resources.ApplyResources(this.textBoxMSVHumiAir, "textBoxMSVHumiAir");
            this.textBoxMSVHumiAir.Name = "textBoxMSVHumiAir";
            this.textBoxMSVHumiAir.ReadOnly = true;
            // 
            // label75
            // 
            resources.ApplyResources(this.label75, "label75");
            this.label75.Name = "label75";
            // 
            // textBoxMSVDewAir
            // 
            resources.ApplyResources(this.textBoxMSVDewAir, "textBoxMSVDewAir");
            this.textBoxMSVDewAir.Name = "textBoxMSVDewAir";
            this.textBoxMSVDewAir.ReadOnly = true;
            // 
            // textBoxMSVTempAir
            // 
            resources.ApplyResources(this.textBoxMSVTempAir, "textBoxMSVTempAir");
            this.textBoxMSVTempAir.Name = "textBoxMSVTempAir";
            this.textBoxMSVTempAir.ReadOnly = true;
            // 
            // label76
            // 
            resources.ApplyResources(this.label76, "label76");
            this.label76.Name = "label76";
            // 
            // label72
            // 
            resources.ApplyResources(this.label72, "label72");
            this.label72.Name = "label72";
            // 
            // textBoxRawADC
            // 
            resources.ApplyResources(this.textBoxRawADC, "textBoxRawADC");
            this.textBoxRawADC.Name = "textBoxRawADC";
            this.textBoxRawADC.ReadOnly = true;
            // 
            // labelECUnit
            // 
            resources.ApplyResources(this.labelECUnit, "labelECUnit");
            this.labelECUnit.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.labelECUnit.Name = "labelECUnit";
            this.labelECUnit.Click += new System.EventHandler(this.labelECUnit_Click);
            // 
            // labelECpUnit
            // 
            resources.ApplyResources(this.labelECpUnit, "labelECpUnit");
            this.labelECpUnit.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.labelECpUnit.Name = "labelECpUnit";
            this.labelECpUnit.Click += new System.EventHandler(this.labelECpUnit_Click);
            // 
            // labelTempUnit
            // 
            this.labelTempUnit.BackColor = System.Drawing.SystemColors.ActiveBorder;
            resources.ApplyResources(this.labelTempUnit, "labelTempUnit");
            this.labelTempUnit.Name = "labelTempUnit";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // textBoxECPoreTempCalibed
            // 
            resources.ApplyResources(this.textBoxECPoreTempCalibed, "textBoxECPoreTempCalibed");
            this.textBoxECPoreTempCalibed.Name = "textBoxECPoreTempCalibed";
            this.textBoxECPoreTempCalibed.ReadOnly = true;
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // textBoxVWC
            // 
            resources.ApplyResources(this.textBoxVWC, "textBoxVWC");
            this.textBoxVWC.Name = "textBoxVWC";
            this.textBoxVWC.ReadOnly = true;
            // 
            // textBoxAirVaporPressure
            // 
            resources.ApplyResources(this.textBoxAirVaporPressure, "textBoxAirVaporPressure");
            this.textBoxAirVaporPressure.Name = "textBoxAirVaporPressure";
            this.textBoxAirVaporPressure.ReadOnly = true;
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // textBoxECTempCalibed
            // 
            resources.ApplyResources(this.textBoxECTempCalibed, "textBoxECTempCalibed");
            this.textBoxECTempCalibed.Name = "textBoxECTempCalibed";
            this.textBoxECTempCalibed.ReadOnly = true;
            // 
            // textBoxEpsilon
            // 
            resources.ApplyResources(this.textBoxEpsilon, "textBoxEpsilon");
            this.textBoxEpsilon.Name = "textBoxEpsilon";
            this.textBoxEpsilon.ReadOnly = true;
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
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label46);
            this.groupBox4.Controls.Add(this.comboBoxECMeasMethod);
            this.groupBox4.Controls.Add(this.label37);
            this.groupBox4.Controls.Add(this.label30);
            this.groupBox4.Controls.Add(this.comboBoxTempUnit);
            this.groupBox4.Controls.Add(this.buttonSetSoilType);
            this.groupBox4.Controls.Add(this.comboBoxSoilType);
            this.groupBox4.Controls.Add(this.buttonGetSoilType);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // label46
            // 
            resources.ApplyResources(this.label46, "label46");
            this.label46.Name = "label46";
            // 
            // comboBoxECMeasMethod
            // 
            this.comboBoxECMeasMethod.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxECMeasMethod, "comboBoxECMeasMethod");
            this.comboBoxECMeasMethod.Name = "comboBoxECMeasMethod";
            // 
            // label37
            // 
            resources.ApplyResources(this.label37, "label37");
            this.label37.Name = "label37";
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            // 
            // comboBoxTempUnit
            // 
            this.comboBoxTempUnit.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxTempUnit, "comboBoxTempUnit");
            this.comboBoxTempUnit.Name = "comboBoxTempUnit";
            // 
            // buttonSetSoilType
            // 
            resources.ApplyResources(this.buttonSetSoilType, "buttonSetSoilType");
            this.buttonSetSoilType.Name = "buttonSetSoilType";
            this.buttonSetSoilType.UseVisualStyleBackColor = true;
            this.buttonSetSoilType.Click += new System.EventHandler(this.buttonSetSoilType_Click);
            // 
            // comboBoxSoilType
            // 
            this.comboBoxSoilType.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxSoilType, "comboBoxSoilType");
            this.comboBoxSoilType.Name = "comboBoxSoilType";
            this.comboBoxSoilType.SelectedIndexChanged += new System.EventHandler(this.comboBoxSoilType_SelectedIndexChanged);
            // 
            // buttonGetSoilType
            // 
            resources.ApplyResources(this.buttonGetSoilType, "buttonGetSoilType");
            this.buttonGetSoilType.Name = "buttonGetSoilType";
            this.buttonGetSoilType.UseVisualStyleBackColor = true;
            this.buttonGetSoilType.Click += new System.EventHandler(this.buttonGetSoilType_Click);
            // 
            // label43
            // 
            resources.ApplyResources(this.label43, "label43");
            this.label43.Name = "label43";
            // 
            // label42
            // 
            resources.ApplyResources(this.label42, "label42");
            this.label42.Name = "label42";
            // 
            // label41
            // 
            resources.ApplyResources(this.label41, "label41");
            this.label41.Name = "label41";
            // 
            // label40
            // 
            resources.ApplyResources(this.label40, "label40");
            this.label40.Name = "label40";
            // 
            // textBoxTdsCoff
            // 
            resources.ApplyResources(this.textBoxTdsCoff, "textBoxTdsCoff");
            this.textBoxTdsCoff.Name = "textBoxTdsCoff";
            // 
            // label39
            // 
            resources.ApplyResources(this.label39, "label39");
            this.label39.Name = "label39";
            // 
            // textBoxSaltCoff
            // 
            resources.ApplyResources(this.textBoxSaltCoff, "textBoxSaltCoff");
            this.textBoxSaltCoff.Name = "textBoxSaltCoff";
            // 
            // label38
            // 
            resources.ApplyResources(this.label38, "label38");
            this.label38.Name = "label38";
            // 
            // textBoxECTempCoff
            // 
            resources.ApplyResources(this.textBoxECTempCoff, "textBoxECTempCoff");
            this.textBoxECTempCoff.Name = "textBoxECTempCoff";
            // 
            // groupBoxFactoryConfig
            // 
            this.groupBoxFactoryConfig.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetEpUdfCalibMethod);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetEpUdfCalibMethod);
            this.groupBoxFactoryConfig.Controls.Add(this.comboBoxEpsilonCalibMethod);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxFactoryCalibedAD);
            this.groupBoxFactoryConfig.Controls.Add(this.label109);
            this.groupBoxFactoryConfig.Controls.Add(this.label81);
            this.groupBoxFactoryConfig.Controls.Add(this.checkBoxLockEcVwcCompTable);
            this.groupBoxFactoryConfig.Controls.Add(this.label80);
            this.groupBoxFactoryConfig.Controls.Add(this.label79);
            this.groupBoxFactoryConfig.Controls.Add(this.label83);
            this.groupBoxFactoryConfig.Controls.Add(this.checkBoxLockEpUdfCalibTable);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetEC3);
            this.groupBoxFactoryConfig.Controls.Add(this.label84);
            this.groupBoxFactoryConfig.Controls.Add(this.label13);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetEC0);
            this.groupBoxFactoryConfig.Controls.Add(this.label85);
            this.groupBoxFactoryConfig.Controls.Add(this.label16);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetWater);
            this.groupBoxFactoryConfig.Controls.Add(this.label86);
            this.groupBoxFactoryConfig.Controls.Add(this.label17);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetAir);
            this.groupBoxFactoryConfig.Controls.Add(this.label87);
            this.groupBoxFactoryConfig.Controls.Add(this.label18);
            this.groupBoxFactoryConfig.Controls.Add(this.label69);
            this.groupBoxFactoryConfig.Controls.Add(this.label88);
            this.groupBoxFactoryConfig.Controls.Add(this.label19);
            this.groupBoxFactoryConfig.Controls.Add(this.label36);
            this.groupBoxFactoryConfig.Controls.Add(this.label95);
            this.groupBoxFactoryConfig.Controls.Add(this.label20);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetTempCalib);
            this.groupBoxFactoryConfig.Controls.Add(this.label96);
            this.groupBoxFactoryConfig.Controls.Add(this.label22);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxTempCalib);
            this.groupBoxFactoryConfig.Controls.Add(this.label97);
            this.groupBoxFactoryConfig.Controls.Add(this.label23);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetTempCalib);
            this.groupBoxFactoryConfig.Controls.Add(this.label98);
            this.groupBoxFactoryConfig.Controls.Add(this.label24);
            this.groupBoxFactoryConfig.Controls.Add(this.label35);
            this.groupBoxFactoryConfig.Controls.Add(this.label99);
            this.groupBoxFactoryConfig.Controls.Add(this.label25);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetECCalib3);
            this.groupBoxFactoryConfig.Controls.Add(this.label100);
            this.groupBoxFactoryConfig.Controls.Add(this.label26);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetECCalib);
            this.groupBoxFactoryConfig.Controls.Add(this.label101);
            this.groupBoxFactoryConfig.Controls.Add(this.label27);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxECCalib3);
            this.groupBoxFactoryConfig.Controls.Add(this.label102);
            this.groupBoxFactoryConfig.Controls.Add(this.label31);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetECCalib0);
            this.groupBoxFactoryConfig.Controls.Add(this.label103);
            this.groupBoxFactoryConfig.Controls.Add(this.label32);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxEcVwcCompCoff10);
            this.groupBoxFactoryConfig.Controls.Add(this.label64);
            this.groupBoxFactoryConfig.Controls.Add(this.label104);
            this.groupBoxFactoryConfig.Controls.Add(this.label33);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetEcVwcComp);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxECFactoryRawAD);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxEcVwcCompCoff13);
            this.groupBoxFactoryConfig.Controls.Add(this.label34);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetEcVwcComp);
            this.groupBoxFactoryConfig.Controls.Add(this.label62);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxEcVwcCompCoff12);
            this.groupBoxFactoryConfig.Controls.Add(this.label44);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxEcVwcCompDivEC0);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxECCalib0);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxEcVwcCompCoff11);
            this.groupBoxFactoryConfig.Controls.Add(this.label68);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxEcVwcCompDivEC1);
            this.groupBoxFactoryConfig.Controls.Add(this.label59);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxEcVwcCompDivEC2);
            this.groupBoxFactoryConfig.Controls.Add(this.label73);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxEcVwcCompCoff03);
            this.groupBoxFactoryConfig.Controls.Add(this.label66);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxEcVwcCompCoff00);
            this.groupBoxFactoryConfig.Controls.Add(this.label78);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxEcVwcCompCoff02);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetVWCCalib);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxEcVwcCompCoff01);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxEpUdfCalibCoff33);
            this.groupBoxFactoryConfig.Controls.Add(this.label67);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxEpUdfCalibCoff32);
            this.groupBoxFactoryConfig.Controls.Add(this.label65);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxEpUdfCalibCoff31);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetCalibWater);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxEpUdfCalibCoff30);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxEpUdfCalibCoff23);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxCalibWater);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxEpUdfCalibCoff22);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetCalibAir);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxEpUdfCalibCoff21);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxCalibAir);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxEpUdfCalibCoff20);
            this.groupBoxFactoryConfig.Controls.Add(this.label21);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxEpUdfCalibCoff13);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxFactoryRawAD);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxEpUdfCalibCoff12);
            this.groupBoxFactoryConfig.Controls.Add(this.comboBoxTempSensorSel);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxEpUdfCalibCoff11);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetTempSensorSel);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxEpUdfCalibCoff10);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetTempSensorSel);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxEpUdfCalibCoff03);
            this.groupBoxFactoryConfig.Controls.Add(this.comboBoxVwcEcCompensate);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxEpUdfCalibCoff02);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetVwcEcCompensate);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxEpUdfCalibCoff01);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetVwcEcCompensate);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxEpUdfCalibCoff00);
            this.groupBoxFactoryConfig.Controls.Add(this.comboBoxMSUpperRange);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxEpUdfCalibDivRawAD4);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetMSUpperRange);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxEpUdfCalibDivRawAD3);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetMSUpperRange);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxEpUdfCalibDivRawAD2);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetAll1);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxEpUdfCalibDivRawAD1);
            this.groupBoxFactoryConfig.Controls.Add(this.comboBoxECUpperRange);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxEpUdfCalibDivRawAD0);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetECUpperRange);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetEpUdfCalib);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetECUpperRange);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetEpUdfCalib);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonUnlock);
            this.groupBoxFactoryConfig.Controls.Add(this.comboBoxOutputType);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetOutputType);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetOutputType);
            this.groupBoxFactoryConfig.Controls.Add(this.comboBoxSensorType);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetSensorType);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetSensorType);
            resources.ApplyResources(this.groupBoxFactoryConfig, "groupBoxFactoryConfig");
            this.groupBoxFactoryConfig.Name = "groupBoxFactoryConfig";
            this.groupBoxFactoryConfig.TabStop = false;
            // 
            // buttonGetEpUdfCalibMethod
            // 
            resources.ApplyResources(this.buttonGetEpUdfCalibMethod, "buttonGetEpUdfCalibMethod");
            this.buttonGetEpUdfCalibMethod.Name = "buttonGetEpUdfCalibMethod";
            this.buttonGetEpUdfCalibMethod.UseVisualStyleBackColor = true;
            this.buttonGetEpUdfCalibMethod.Click += new System.EventHandler(this.ButtonGetEpUdfCalibMethod_Click);
            // 
            // buttonSetEpUdfCalibMethod
            // 
            resources.ApplyResources(this.buttonSetEpUdfCalibMethod, "buttonSetEpUdfCalibMethod");
            this.buttonSetEpUdfCalibMethod.Name = "buttonSetEpUdfCalibMethod";
            this.buttonSetEpUdfCalibMethod.UseVisualStyleBackColor = true;
            this.buttonSetEpUdfCalibMethod.Click += new System.EventHandler(this.ButtonSetEpUdfCalibMethod_Click);
            // 
            // comboBoxEpsilonCalibMethod
            // 
            this.comboBoxEpsilonCalibMethod.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxEpsilonCalibMethod, "comboBoxEpsilonCalibMethod");
            this.comboBoxEpsilonCalibMethod.Name = "comboBoxEpsilonCalibMethod";
            // 
            // textBoxFactoryCalibedAD
            // 
            resources.ApplyResources(this.textBoxFactoryCalibedAD, "textBoxFactoryCalibedAD");
            this.textBoxFactoryCalibedAD.Name = "textBoxFactoryCalibedAD";
            // 
            // label109
            // 
            resources.ApplyResources(this.label109, "label109");
            this.label109.Name = "label109";
            // 
            // label81
            // 
            resources.ApplyResources(this.label81, "label81");
            this.label81.ForeColor = System.Drawing.Color.Blue;
            this.label81.Name = "label81";
            // 
            // checkBoxLockEcVwcCompTable
            // 
            resources.ApplyResources(this.checkBoxLockEcVwcCompTable, "checkBoxLockEcVwcCompTable");
            this.checkBoxLockEcVwcCompTable.Name = "checkBoxLockEcVwcCompTable";
            this.checkBoxLockEcVwcCompTable.UseVisualStyleBackColor = true;
            this.checkBoxLockEcVwcCompTable.CheckedChanged += new System.EventHandler(this.CheckBoxLockEcVwcCompTable_CheckedChanged);
            // 
            // label80
            // 
            resources.ApplyResources(this.label80, "label80");
            this.label80.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.label80.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label80.Name = "label80";
            // 
            // label79
            // 
            resources.ApplyResources(this.label79, "label79");
            this.label79.ForeColor = System.Drawing.Color.Blue;
            this.label79.Name = "label79";
            // 
            // label83
            // 
            resources.ApplyResources(this.label83, "label83");
            this.label83.ForeColor = System.Drawing.Color.Blue;
            this.label83.Name = "label83";
            // 
            // checkBoxLockEpUdfCalibTable
            // 
            resources.ApplyResources(this.checkBoxLockEpUdfCalibTable, "checkBoxLockEpUdfCalibTable");
            this.checkBoxLockEpUdfCalibTable.Name = "checkBoxLockEpUdfCalibTable";
            this.checkBoxLockEpUdfCalibTable.UseVisualStyleBackColor = true;
            this.checkBoxLockEpUdfCalibTable.CheckedChanged += new System.EventHandler(this.CheckBoxLockEpUdfCalibTable_CheckedChanged);
            // 
            // buttonSetEC3
            // 
            resources.ApplyResources(this.buttonSetEC3, "buttonSetEC3");
            this.buttonSetEC3.Name = "buttonSetEC3";
            this.buttonSetEC3.UseVisualStyleBackColor = true;
            this.buttonSetEC3.Click += new System.EventHandler(this.buttonSetEC3_Click);
            // 
            // label84
            // 
            resources.ApplyResources(this.label84, "label84");
            this.label84.ForeColor = System.Drawing.Color.Blue;
            this.label84.Name = "label84";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.ForeColor = System.Drawing.Color.Blue;
            this.label13.Name = "label13";
            // 
            // buttonSetEC0
            // 
            resources.ApplyResources(this.buttonSetEC0, "buttonSetEC0");
            this.buttonSetEC0.Name = "buttonSetEC0";
            this.buttonSetEC0.UseVisualStyleBackColor = true;
            this.buttonSetEC0.Click += new System.EventHandler(this.buttonSetEC0_Click);
            // 
            // label85
            // 
            resources.ApplyResources(this.label85, "label85");
            this.label85.ForeColor = System.Drawing.Color.Blue;
            this.label85.Name = "label85";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.ForeColor = System.Drawing.Color.Blue;
            this.label16.Name = "label16";
            // 
            // buttonSetWater
            // 
            resources.ApplyResources(this.buttonSetWater, "buttonSetWater");
            this.buttonSetWater.Name = "buttonSetWater";
            this.buttonSetWater.UseVisualStyleBackColor = true;
            this.buttonSetWater.Click += new System.EventHandler(this.buttonSetWater_Click);
            // 
            // label86
            // 
            resources.ApplyResources(this.label86, "label86");
            this.label86.ForeColor = System.Drawing.Color.Blue;
            this.label86.Name = "label86";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.ForeColor = System.Drawing.Color.Blue;
            this.label17.Name = "label17";
            // 
            // buttonSetAir
            // 
            resources.ApplyResources(this.buttonSetAir, "buttonSetAir");
            this.buttonSetAir.Name = "buttonSetAir";
            this.buttonSetAir.UseVisualStyleBackColor = true;
            this.buttonSetAir.Click += new System.EventHandler(this.buttonSetAir_Click);
            // 
            // label87
            // 
            resources.ApplyResources(this.label87, "label87");
            this.label87.ForeColor = System.Drawing.Color.Blue;
            this.label87.Name = "label87";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.ForeColor = System.Drawing.Color.Blue;
            this.label18.Name = "label18";
            // 
            // label69
            // 
            resources.ApplyResources(this.label69, "label69");
            this.label69.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.label69.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label69.Name = "label69";
            // 
            // label88
            // 
            resources.ApplyResources(this.label88, "label88");
            this.label88.Name = "label88";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.ForeColor = System.Drawing.Color.Blue;
            this.label19.Name = "label19";
            // 
            // label36
            // 
            resources.ApplyResources(this.label36, "label36");
            this.label36.ForeColor = System.Drawing.Color.Blue;
            this.label36.Name = "label36";
            // 
            // label95
            // 
            resources.ApplyResources(this.label95, "label95");
            this.label95.Name = "label95";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // buttonGetTempCalib
            // 
            resources.ApplyResources(this.buttonGetTempCalib, "buttonGetTempCalib");
            this.buttonGetTempCalib.Name = "buttonGetTempCalib";
            this.buttonGetTempCalib.UseVisualStyleBackColor = true;
            this.buttonGetTempCalib.Click += new System.EventHandler(this.buttonGetTempCalib_Click);
            // 
            // label96
            // 
            resources.ApplyResources(this.label96, "label96");
            this.label96.Name = "label96";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // textBoxTempCalib
            // 
            resources.ApplyResources(this.textBoxTempCalib, "textBoxTempCalib");
            this.textBoxTempCalib.Name = "textBoxTempCalib";
            // 
            // label97
            // 
            resources.ApplyResources(this.label97, "label97");
            this.label97.Name = "label97";
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // buttonSetTempCalib
            // 
            resources.ApplyResources(this.buttonSetTempCalib, "buttonSetTempCalib");
            this.buttonSetTempCalib.Name = "buttonSetTempCalib";
            this.buttonSetTempCalib.UseVisualStyleBackColor = true;
            this.buttonSetTempCalib.Click += new System.EventHandler(this.buttonSetTempCalib_Click);
            // 
            // label98
            // 
            resources.ApplyResources(this.label98, "label98");
            this.label98.Name = "label98";
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // label35
            // 
            resources.ApplyResources(this.label35, "label35");
            this.label35.ForeColor = System.Drawing.Color.Blue;
            this.label35.Name = "label35";
            // 
            // label99
            // 
            resources.ApplyResources(this.label99, "label99");
            this.label99.Name = "label99";
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // buttonSetECCalib3
            // 
            resources.ApplyResources(this.buttonSetECCalib3, "buttonSetECCalib3");
            this.buttonSetECCalib3.Name = "buttonSetECCalib3";
            this.buttonSetECCalib3.UseVisualStyleBackColor = true;
            this.buttonSetECCalib3.Click += new System.EventHandler(this.buttonSetECCalib3_Click);
            // 
            // label100
            // 
            resources.ApplyResources(this.label100, "label100");
            this.label100.Name = "label100";
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // buttonGetECCalib
            // 
            resources.ApplyResources(this.buttonGetECCalib, "buttonGetECCalib");
            this.buttonGetECCalib.Name = "buttonGetECCalib";
            this.buttonGetECCalib.UseVisualStyleBackColor = true;
            this.buttonGetECCalib.Click += new System.EventHandler(this.buttonGetECCalib_Click);
            // 
            // label101
            // 
            resources.ApplyResources(this.label101, "label101");
            this.label101.Name = "label101";
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            // 
            // textBoxECCalib3
            // 
            resources.ApplyResources(this.textBoxECCalib3, "textBoxECCalib3");
            this.textBoxECCalib3.Name = "textBoxECCalib3";
            // 
            // label102
            // 
            resources.ApplyResources(this.label102, "label102");
            this.label102.Name = "label102";
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            // 
            // buttonSetECCalib0
            // 
            resources.ApplyResources(this.buttonSetECCalib0, "buttonSetECCalib0");
            this.buttonSetECCalib0.Name = "buttonSetECCalib0";
            this.buttonSetECCalib0.UseVisualStyleBackColor = true;
            this.buttonSetECCalib0.Click += new System.EventHandler(this.buttonSetECCalib0_Click);
            // 
            // label103
            // 
            resources.ApplyResources(this.label103, "label103");
            this.label103.Name = "label103";
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            // 
            // textBoxEcVwcCompCoff10
            // 
            resources.ApplyResources(this.textBoxEcVwcCompCoff10, "textBoxEcVwcCompCoff10");
            this.textBoxEcVwcCompCoff10.Name = "textBoxEcVwcCompCoff10";
            // 
            // label64
            // 
            resources.ApplyResources(this.label64, "label64");
            this.label64.Name = "label64";
            // 
            // label104
            // 
            resources.ApplyResources(this.label104, "label104");
            this.label104.Name = "label104";
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, "label33");
            this.label33.Name = "label33";
            // 
            // buttonGetEcVwcComp
            // 
            resources.ApplyResources(this.buttonGetEcVwcComp, "buttonGetEcVwcComp");
            this.buttonGetEcVwcComp.Name = "buttonGetEcVwcComp";
            this.buttonGetEcVwcComp.UseVisualStyleBackColor = true;
            this.buttonGetEcVwcComp.Click += new System.EventHandler(this.ButtonGetEcVwcComp_Click);
            // 
            // textBoxECFactoryRawAD
            // 
            resources.ApplyResources(this.textBoxECFactoryRawAD, "textBoxECFactoryRawAD");
            this.textBoxECFactoryRawAD.Name = "textBoxECFactoryRawAD";
            // 
            // textBoxEcVwcCompCoff13
            // 
            resources.ApplyResources(this.textBoxEcVwcCompCoff13, "textBoxEcVwcCompCoff13");
            this.textBoxEcVwcCompCoff13.Name = "textBoxEcVwcCompCoff13";
            // 
            // label34
            // 
            resources.ApplyResources(this.label34, "label34");
            this.label34.Name = "label34";
            // 
            // buttonSetEcVwcComp
            // 
            resources.ApplyResources(this.buttonSetEcVwcComp, "buttonSetEcVwcComp");
            this.buttonSetEcVwcComp.Name = "buttonSetEcVwcComp";
            this.buttonSetEcVwcComp.UseVisualStyleBackColor = true;
            this.buttonSetEcVwcComp.Click += new System.EventHandler(this.ButtonSetEcVwcComp_Click);
            // 
            // label62
            // 
            resources.ApplyResources(this.label62, "label62");
            this.label62.Name = "label62";
            // 
            // textBoxEcVwcCompCoff12
            // 
            resources.ApplyResources(this.textBoxEcVwcCompCoff12, "textBoxEcVwcCompCoff12");
            this.textBoxEcVwcCompCoff12.Name = "textBoxEcVwcCompCoff12";
            // 
            // label44
            // 
            resources.ApplyResources(this.label44, "label44");
            this.label44.Name = "label44";
            // 
            // textBoxEcVwcCompDivEC0
            // 
            resources.ApplyResources(this.textBoxEcVwcCompDivEC0, "textBoxEcVwcCompDivEC0");
            this.textBoxEcVwcCompDivEC0.Name = "textBoxEcVwcCompDivEC0";
            this.textBoxEcVwcCompDivEC0.ReadOnly = true;
            // 
            // textBoxECCalib0
            // 
            resources.ApplyResources(this.textBoxECCalib0, "textBoxECCalib0");
            this.textBoxECCalib0.Name = "textBoxECCalib0";
            // 
            // textBoxEcVwcCompCoff11
            // 
            resources.ApplyResources(this.textBoxEcVwcCompCoff11, "textBoxEcVwcCompCoff11");
            this.textBoxEcVwcCompCoff11.Name = "textBoxEcVwcCompCoff11";
            // 
            // label68
            // 
            resources.ApplyResources(this.label68, "label68");
            this.label68.Name = "label68";
            // 
            // textBoxEcVwcCompDivEC1
            // 
            resources.ApplyResources(this.textBoxEcVwcCompDivEC1, "textBoxEcVwcCompDivEC1");
            this.textBoxEcVwcCompDivEC1.Name = "textBoxEcVwcCompDivEC1";
            // 
            // label59
            // 
            resources.ApplyResources(this.label59, "label59");
            this.label59.Name = "label59";
            // 
            // textBoxEcVwcCompDivEC2
            // 
            resources.ApplyResources(this.textBoxEcVwcCompDivEC2, "textBoxEcVwcCompDivEC2");
            this.textBoxEcVwcCompDivEC2.Name = "textBoxEcVwcCompDivEC2";
            this.textBoxEcVwcCompDivEC2.ReadOnly = true;
            // 
            // label73
            // 
            resources.ApplyResources(this.label73, "label73");
            this.label73.Name = "label73";
            // 
            // textBoxEcVwcCompCoff03
            // 
            resources.ApplyResources(this.textBoxEcVwcCompCoff03, "textBoxEcVwcCompCoff03");
            this.textBoxEcVwcCompCoff03.Name = "textBoxEcVwcCompCoff03";
            // 
            // label66
            // 
            resources.ApplyResources(this.label66, "label66");
            this.label66.Name = "label66";
            // 
            // textBoxEcVwcCompCoff00
            // 
            resources.ApplyResources(this.textBoxEcVwcCompCoff00, "textBoxEcVwcCompCoff00");
            this.textBoxEcVwcCompCoff00.Name = "textBoxEcVwcCompCoff00";
            // 
            // label78
            // 
            resources.ApplyResources(this.label78, "label78");
            this.label78.Name = "label78";
            // 
            // textBoxEcVwcCompCoff02
            // 
            resources.ApplyResources(this.textBoxEcVwcCompCoff02, "textBoxEcVwcCompCoff02");
            this.textBoxEcVwcCompCoff02.Name = "textBoxEcVwcCompCoff02";
            // 
            // buttonGetVWCCalib
            // 
            resources.ApplyResources(this.buttonGetVWCCalib, "buttonGetVWCCalib");
            this.buttonGetVWCCalib.Name = "buttonGetVWCCalib";
            this.buttonGetVWCCalib.UseVisualStyleBackColor = true;
            this.buttonGetVWCCalib.Click += new System.EventHandler(this.buttonGetVWCCalib_Click);
            // 
            // textBoxEcVwcCompCoff01
            // 
            resources.ApplyResources(this.textBoxEcVwcCompCoff01, "textBoxEcVwcCompCoff01");
            this.textBoxEcVwcCompCoff01.Name = "textBoxEcVwcCompCoff01";
            // 
            // textBoxEpUdfCalibCoff33
            // 
            resources.ApplyResources(this.textBoxEpUdfCalibCoff33, "textBoxEpUdfCalibCoff33");
            this.textBoxEpUdfCalibCoff33.Name = "textBoxEpUdfCalibCoff33";
            // 
            // label67
            // 
            resources.ApplyResources(this.label67, "label67");
            this.label67.Name = "label67";
            // 
            // textBoxEpUdfCalibCoff32
            // 
            resources.ApplyResources(this.textBoxEpUdfCalibCoff32, "textBoxEpUdfCalibCoff32");
            this.textBoxEpUdfCalibCoff32.Name = "textBoxEpUdfCalibCoff32";
            // 
            // label65
            // 
            resources.ApplyResources(this.label65, "label65");
            this.label65.ForeColor = System.Drawing.Color.Blue;
            this.label65.Name = "label65";
            // 
            // textBoxEpUdfCalibCoff31
            // 
            resources.ApplyResources(this.textBoxEpUdfCalibCoff31, "textBoxEpUdfCalibCoff31");
            this.textBoxEpUdfCalibCoff31.Name = "textBoxEpUdfCalibCoff31";
            // 
            // buttonSetCalibWater
            // 
            resources.ApplyResources(this.buttonSetCalibWater, "buttonSetCalibWater");
            this.buttonSetCalibWater.Name = "buttonSetCalibWater";
            this.buttonSetCalibWater.UseVisualStyleBackColor = true;
            this.buttonSetCalibWater.Click += new System.EventHandler(this.buttonSetCalibWater_Click);
            // 
            // textBoxEpUdfCalibCoff30
            // 
            resources.ApplyResources(this.textBoxEpUdfCalibCoff30, "textBoxEpUdfCalibCoff30");
            this.textBoxEpUdfCalibCoff30.Name = "textBoxEpUdfCalibCoff30";
            // 
            // textBoxEpUdfCalibCoff23
            // 
            resources.ApplyResources(this.textBoxEpUdfCalibCoff23, "textBoxEpUdfCalibCoff23");
            this.textBoxEpUdfCalibCoff23.Name = "textBoxEpUdfCalibCoff23";
            // 
            // textBoxCalibWater
            // 
            resources.ApplyResources(this.textBoxCalibWater, "textBoxCalibWater");
            this.textBoxCalibWater.Name = "textBoxCalibWater";
            // 
            // textBoxEpUdfCalibCoff22
            // 
            resources.ApplyResources(this.textBoxEpUdfCalibCoff22, "textBoxEpUdfCalibCoff22");
            this.textBoxEpUdfCalibCoff22.Name = "textBoxEpUdfCalibCoff22";
            // 
            // buttonSetCalibAir
            // 
            resources.ApplyResources(this.buttonSetCalibAir, "buttonSetCalibAir");
            this.buttonSetCalibAir.Name = "buttonSetCalibAir";
            this.buttonSetCalibAir.UseVisualStyleBackColor = true;
            this.buttonSetCalibAir.Click += new System.EventHandler(this.buttonSetCalibAir_Click);
            // 
            // textBoxEpUdfCalibCoff21
            // 
            resources.ApplyResources(this.textBoxEpUdfCalibCoff21, "textBoxEpUdfCalibCoff21");
            this.textBoxEpUdfCalibCoff21.Name = "textBoxEpUdfCalibCoff21";
            // 
            // textBoxCalibAir
            // 
            resources.ApplyResources(this.textBoxCalibAir, "textBoxCalibAir");
            this.textBoxCalibAir.Name = "textBoxCalibAir";
            // 
            // textBoxEpUdfCalibCoff20
            // 
            resources.ApplyResources(this.textBoxEpUdfCalibCoff20, "textBoxEpUdfCalibCoff20");
            this.textBoxEpUdfCalibCoff20.Name = "textBoxEpUdfCalibCoff20";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // textBoxEpUdfCalibCoff13
            // 
            resources.ApplyResources(this.textBoxEpUdfCalibCoff13, "textBoxEpUdfCalibCoff13");
            this.textBoxEpUdfCalibCoff13.Name = "textBoxEpUdfCalibCoff13";
            // 
            // textBoxFactoryRawAD
            // 
            resources.ApplyResources(this.textBoxFactoryRawAD, "textBoxFactoryRawAD");
            this.textBoxFactoryRawAD.Name = "textBoxFactoryRawAD";
            // 
            // textBoxEpUdfCalibCoff12
            // 
            resources.ApplyResources(this.textBoxEpUdfCalibCoff12, "textBoxEpUdfCalibCoff12");
            this.textBoxEpUdfCalibCoff12.Name = "textBoxEpUdfCalibCoff12";
            // 
            // comboBoxTempSensorSel
            // 
            this.comboBoxTempSensorSel.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxTempSensorSel, "comboBoxTempSensorSel");
            this.comboBoxTempSensorSel.Name = "comboBoxTempSensorSel";
            // 
            // textBoxEpUdfCalibCoff11
            // 
            resources.ApplyResources(this.textBoxEpUdfCalibCoff11, "textBoxEpUdfCalibCoff11");
            this.textBoxEpUdfCalibCoff11.Name = "textBoxEpUdfCalibCoff11";
            // 
            // buttonSetTempSensorSel
            // 
            resources.ApplyResources(this.buttonSetTempSensorSel, "buttonSetTempSensorSel");
            this.buttonSetTempSensorSel.Name = "buttonSetTempSensorSel";
            this.buttonSetTempSensorSel.UseVisualStyleBackColor = true;
            this.buttonSetTempSensorSel.Click += new System.EventHandler(this.buttonSetTempSensorSel_Click);
            // 
            // textBoxEpUdfCalibCoff10
            // 
            resources.ApplyResources(this.textBoxEpUdfCalibCoff10, "textBoxEpUdfCalibCoff10");
            this.textBoxEpUdfCalibCoff10.Name = "textBoxEpUdfCalibCoff10";
            // 
            // buttonGetTempSensorSel
            // 
            resources.ApplyResources(this.buttonGetTempSensorSel, "buttonGetTempSensorSel");
            this.buttonGetTempSensorSel.Name = "buttonGetTempSensorSel";
            this.buttonGetTempSensorSel.UseVisualStyleBackColor = true;
            this.buttonGetTempSensorSel.Click += new System.EventHandler(this.buttonGetTempSensorSel_Click);
            // 
            // textBoxEpUdfCalibCoff03
            // 
            resources.ApplyResources(this.textBoxEpUdfCalibCoff03, "textBoxEpUdfCalibCoff03");
            this.textBoxEpUdfCalibCoff03.Name = "textBoxEpUdfCalibCoff03";
            // 
            // comboBoxVwcEcCompensate
            // 
            this.comboBoxVwcEcCompensate.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxVwcEcCompensate, "comboBoxVwcEcCompensate");
            this.comboBoxVwcEcCompensate.Name = "comboBoxVwcEcCompensate";
            // 
            // textBoxEpUdfCalibCoff02
            // 
            resources.ApplyResources(this.textBoxEpUdfCalibCoff02, "textBoxEpUdfCalibCoff02");
            this.textBoxEpUdfCalibCoff02.Name = "textBoxEpUdfCalibCoff02";
            // 
            // buttonSetVwcEcCompensate
            // 
            resources.ApplyResources(this.buttonSetVwcEcCompensate, "buttonSetVwcEcCompensate");
            this.buttonSetVwcEcCompensate.Name = "buttonSetVwcEcCompensate";
            this.buttonSetVwcEcCompensate.UseVisualStyleBackColor = true;
            this.buttonSetVwcEcCompensate.Click += new System.EventHandler(this.buttonSetVwcEcCompensate_Click);
            // 
            // textBoxEpUdfCalibCoff01
            // 
            resources.ApplyResources(this.textBoxEpUdfCalibCoff01, "textBoxEpUdfCalibCoff01");
            this.textBoxEpUdfCalibCoff01.Name = "textBoxEpUdfCalibCoff01";
            // 
            // buttonGetVwcEcCompensate
            // 
            resources.ApplyResources(this.buttonGetVwcEcCompensate, "buttonGetVwcEcCompensate");
            this.buttonGetVwcEcCompensate.Name = "buttonGetVwcEcCompensate";
            this.buttonGetVwcEcCompensate.UseVisualStyleBackColor = true;
            this.buttonGetVwcEcCompensate.Click += new System.EventHandler(this.buttonGetVwcEcCompensate_Click);
            // 
            // textBoxEpUdfCalibCoff00
            // 
            resources.ApplyResources(this.textBoxEpUdfCalibCoff00, "textBoxEpUdfCalibCoff00");
            this.textBoxEpUdfCalibCoff00.Name = "textBoxEpUdfCalibCoff00";
            // 
            // comboBoxMSUpperRange
            // 
            this.comboBoxMSUpperRange.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxMSUpperRange, "comboBoxMSUpperRange");
            this.comboBoxMSUpperRange.Name = "comboBoxMSUpperRange";
            // 
            // textBoxEpUdfCalibDivRawAD4
            // 
            resources.ApplyResources(this.textBoxEpUdfCalibDivRawAD4, "textBoxEpUdfCalibDivRawAD4");
            this.textBoxEpUdfCalibDivRawAD4.Name = "textBoxEpUdfCalibDivRawAD4";
            // 
            // buttonSetMSUpperRange
            // 
            resources.ApplyResources(this.buttonSetMSUpperRange, "buttonSetMSUpperRange");
            this.buttonSetMSUpperRange.Name = "buttonSetMSUpperRange";
            this.buttonSetMSUpperRange.UseVisualStyleBackColor = true;
            this.buttonSetMSUpperRange.Click += new System.EventHandler(this.buttonSetMSUpperRange_Click);
            // 
            // textBoxEpUdfCalibDivRawAD3
            // 
            resources.ApplyResources(this.textBoxEpUdfCalibDivRawAD3, "textBoxEpUdfCalibDivRawAD3");
            this.textBoxEpUdfCalibDivRawAD3.Name = "textBoxEpUdfCalibDivRawAD3";
            // 
            // buttonGetMSUpperRange
            // 
            resources.ApplyResources(this.buttonGetMSUpperRange, "buttonGetMSUpperRange");
            this.buttonGetMSUpperRange.Name = "buttonGetMSUpperRange";
            this.buttonGetMSUpperRange.UseVisualStyleBackColor = true;
            this.buttonGetMSUpperRange.Click += new System.EventHandler(this.buttonGetMSUpperRange_Click);
            // 
            // textBoxEpUdfCalibDivRawAD2
            // 
            resources.ApplyResources(this.textBoxEpUdfCalibDivRawAD2, "textBoxEpUdfCalibDivRawAD2");
            this.textBoxEpUdfCalibDivRawAD2.Name = "textBoxEpUdfCalibDivRawAD2";
            // 
            // buttonSetAll1
            // 
            resources.ApplyResources(this.buttonSetAll1, "buttonSetAll1");
            this.buttonSetAll1.Name = "buttonSetAll1";
            this.buttonSetAll1.UseVisualStyleBackColor = true;
            this.buttonSetAll1.Click += new System.EventHandler(this.buttonSetAll1_Click);
            // 
            // textBoxEpUdfCalibDivRawAD1
            // 
            resources.ApplyResources(this.textBoxEpUdfCalibDivRawAD1, "textBoxEpUdfCalibDivRawAD1");
            this.textBoxEpUdfCalibDivRawAD1.Name = "textBoxEpUdfCalibDivRawAD1";
            // 
            // comboBoxECUpperRange
            // 
            this.comboBoxECUpperRange.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxECUpperRange, "comboBoxECUpperRange");
            this.comboBoxECUpperRange.Name = "comboBoxECUpperRange";
            // 
            // textBoxEpUdfCalibDivRawAD0
            // 
            resources.ApplyResources(this.textBoxEpUdfCalibDivRawAD0, "textBoxEpUdfCalibDivRawAD0");
            this.textBoxEpUdfCalibDivRawAD0.Name = "textBoxEpUdfCalibDivRawAD0";
            // 
            // buttonSetECUpperRange
            // 
            resources.ApplyResources(this.buttonSetECUpperRange, "buttonSetECUpperRange");
            this.buttonSetECUpperRange.Name = "buttonSetECUpperRange";
            this.buttonSetECUpperRange.UseVisualStyleBackColor = true;
            this.buttonSetECUpperRange.Click += new System.EventHandler(this.buttonSetECUpperRange_Click);
            // 
            // buttonSetEpUdfCalib
            // 
            resources.ApplyResources(this.buttonSetEpUdfCalib, "buttonSetEpUdfCalib");
            this.buttonSetEpUdfCalib.Name = "buttonSetEpUdfCalib";
            this.buttonSetEpUdfCalib.UseVisualStyleBackColor = true;
            this.buttonSetEpUdfCalib.Click += new System.EventHandler(this.ButtonSetEpUdfCalib_Click);
            // 
            // buttonGetECUpperRange
            // 
            resources.ApplyResources(this.buttonGetECUpperRange, "buttonGetECUpperRange");
            this.buttonGetECUpperRange.Name = "buttonGetECUpperRange";
            this.buttonGetECUpperRange.UseVisualStyleBackColor = true;
            this.buttonGetECUpperRange.Click += new System.EventHandler(this.buttonGetECUpperRange_Click);
            // 
            // buttonGetEpUdfCalib
            // 
            resources.ApplyResources(this.buttonGetEpUdfCalib, "buttonGetEpUdfCalib");
            this.buttonGetEpUdfCalib.Name = "buttonGetEpUdfCalib";
            this.buttonGetEpUdfCalib.UseVisualStyleBackColor = true;
            this.buttonGetEpUdfCalib.Click += new System.EventHandler(this.ButtonGetEpUdfCalib_Click);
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
            // buttonSetOutputType
            // 
            resources.ApplyResources(this.buttonSetOutputType, "buttonSetOutputType");
            this.buttonSetOutputType.Name = "buttonSetOutputType";
            this.buttonSetOutputType.UseVisualStyleBackColor = true;
            this.buttonSetOutputType.Click += new System.EventHandler(this.buttonSetOutputType_Click);
            // 
            // buttonGetOutputType
            // 
            resources.ApplyResources(this.buttonGetOutputType, "buttonGetOutputType");
            this.buttonGetOutputType.Name = "buttonGetOutputType";
            this.buttonGetOutputType.UseVisualStyleBackColor = true;
            this.buttonGetOutputType.Click += new System.EventHandler(this.buttonGetOutputType_Click);
            // 
            // comboBoxSensorType
            // 
            this.comboBoxSensorType.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxSensorType, "comboBoxSensorType");
            this.comboBoxSensorType.Name = "comboBoxSensorType";
            // 
            // buttonSetSensorType
            // 
            resources.ApplyResources(this.buttonSetSensorType, "buttonSetSensorType");
            this.buttonSetSensorType.Name = "buttonSetSensorType";
            this.buttonSetSensorType.UseVisualStyleBackColor = true;
            this.buttonSetSensorType.Click += new System.EventHandler(this.buttonSetSensorType_Click);
            // 
            // buttonGetSensorType
            // 
            resources.ApplyResources(this.buttonGetSensorType, "buttonGetSensorType");
            this.buttonGetSensorType.Name = "buttonGetSensorType";
            this.buttonGetSensorType.UseVisualStyleBackColor = true;
            this.buttonGetSensorType.Click += new System.EventHandler(this.buttonGetSensorType_Click);
            // 
            // label57
            // 
            resources.ApplyResources(this.label57, "label57");
            this.label57.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.label57.Name = "label57";
            // 
            // label45
            // 
            resources.ApplyResources(this.label45, "label45");
            this.label45.Name = "label45";
            // 
            // groupBoxVWCUDF
            // 
            this.groupBoxVWCUDF.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.groupBoxVWCUDF.Controls.Add(this.checkBoxLockVwcUdfCalibTable);
            this.groupBoxVWCUDF.Controls.Add(this.label94);
            this.groupBoxVWCUDF.Controls.Add(this.label93);
            this.groupBoxVWCUDF.Controls.Add(this.label92);
            this.groupBoxVWCUDF.Controls.Add(this.label91);
            this.groupBoxVWCUDF.Controls.Add(this.label90);
            this.groupBoxVWCUDF.Controls.Add(this.label89);
            this.groupBoxVWCUDF.Controls.Add(this.label63);
            this.groupBoxVWCUDF.Controls.Add(this.label61);
            this.groupBoxVWCUDF.Controls.Add(this.label60);
            this.groupBoxVWCUDF.Controls.Add(this.label58);
            this.groupBoxVWCUDF.Controls.Add(this.label56);
            this.groupBoxVWCUDF.Controls.Add(this.label55);
            this.groupBoxVWCUDF.Controls.Add(this.label54);
            this.groupBoxVWCUDF.Controls.Add(this.label53);
            this.groupBoxVWCUDF.Controls.Add(this.label52);
            this.groupBoxVWCUDF.Controls.Add(this.label51);
            this.groupBoxVWCUDF.Controls.Add(this.label47);
            this.groupBoxVWCUDF.Controls.Add(this.label48);
            this.groupBoxVWCUDF.Controls.Add(this.label49);
            this.groupBoxVWCUDF.Controls.Add(this.label50);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxVwcUdfCalibCoff33);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxVwcUdfCalibCoff32);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxVwcUdfCalibCoff31);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxVwcUdfCalibCoff30);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxVwcUdfCalibCoff23);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxVwcUdfCalibCoff22);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxVwcUdfCalibCoff21);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxVwcUdfCalibCoff20);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxVwcUdfCalibCoff13);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxVwcUdfCalibCoff12);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxVwcUdfCalibCoff11);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxVwcUdfCalibCoff10);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxVwcUdfCalibCoff03);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxVwcUdfCalibCoff02);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxVwcUdfCalibCoff01);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxVwcUdfCalibCoff00);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxVwcUdfCalibDivEpsilon4);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxVwcUdfCalibDivEpsilon3);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxVwcUdfCalibDivEpsilon2);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxVwcUdfCalibDivEpsilon1);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxVwcUdfCalibDivEpsilon0);
            this.groupBoxVWCUDF.Controls.Add(this.buttonSetVwcUdfCalib);
            this.groupBoxVWCUDF.Controls.Add(this.buttonGetVwcUdfCalib);
            resources.ApplyResources(this.groupBoxVWCUDF, "groupBoxVWCUDF");
            this.groupBoxVWCUDF.Name = "groupBoxVWCUDF";
            this.groupBoxVWCUDF.TabStop = false;
            // 
            // checkBoxLockVwcUdfCalibTable
            // 
            resources.ApplyResources(this.checkBoxLockVwcUdfCalibTable, "checkBoxLockVwcUdfCalibTable");
            this.checkBoxLockVwcUdfCalibTable.Name = "checkBoxLockVwcUdfCalibTable";
            this.checkBoxLockVwcUdfCalibTable.UseVisualStyleBackColor = true;
            // 
            // label94
            // 
            resources.ApplyResources(this.label94, "label94");
            this.label94.ForeColor = System.Drawing.Color.Blue;
            this.label94.Name = "label94";
            // 
            // label93
            // 
            resources.ApplyResources(this.label93, "label93");
            this.label93.ForeColor = System.Drawing.Color.Blue;
            this.label93.Name = "label93";
            // 
            // label92
            // 
            resources.ApplyResources(this.label92, "label92");
            this.label92.ForeColor = System.Drawing.Color.Blue;
            this.label92.Name = "label92";
            // 
            // label91
            // 
            resources.ApplyResources(this.label91, "label91");
            this.label91.ForeColor = System.Drawing.Color.Blue;
            this.label91.Name = "label91";
            // 
            // label90
            // 
            resources.ApplyResources(this.label90, "label90");
            this.label90.ForeColor = System.Drawing.Color.Blue;
            this.label90.Name = "label90";
            // 
            // label89
            // 
            resources.ApplyResources(this.label89, "label89");
            this.label89.Name = "label89";
            // 
            // label63
            // 
            resources.ApplyResources(this.label63, "label63");
            this.label63.Name = "label63";
            // 
            // label61
            // 
            resources.ApplyResources(this.label61, "label61");
            this.label61.Name = "label61";
            // 
            // label60
            // 
            resources.ApplyResources(this.label60, "label60");
            this.label60.Name = "label60";
            // 
            // label58
            // 
            resources.ApplyResources(this.label58, "label58");
            this.label58.Name = "label58";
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
            // label47
            // 
            resources.ApplyResources(this.label47, "label47");
            this.label47.Name = "label47";
            // 
            // label48
            // 
            resources.ApplyResources(this.label48, "label48");
            this.label48.Name = "label48";
            // 
            // label49
            // 
            resources.ApplyResources(this.label49, "label49");
            this.label49.Name = "label49";
            // 
            // label50
            // 
            resources.ApplyResources(this.label50, "label50");
            this.label50.Name = "label50";
            // 
            // textBoxVwcUdfCalibCoff33
            // 
            resources.ApplyResources(this.textBoxVwcUdfCalibCoff33, "textBoxVwcUdfCalibCoff33");
            this.textBoxVwcUdfCalibCoff33.Name = "textBoxVwcUdfCalibCoff33";
            // 
            // textBoxVwcUdfCalibCoff32
            // 
            resources.ApplyResources(this.textBoxVwcUdfCalibCoff32, "textBoxVwcUdfCalibCoff32");
            this.textBoxVwcUdfCalibCoff32.Name = "textBoxVwcUdfCalibCoff32";
            // 
            // textBoxVwcUdfCalibCoff31
            // 
            resources.ApplyResources(this.textBoxVwcUdfCalibCoff31, "textBoxVwcUdfCalibCoff31");
            this.textBoxVwcUdfCalibCoff31.Name = "textBoxVwcUdfCalibCoff31";
            // 
            // textBoxVwcUdfCalibCoff30
            // 
            resources.ApplyResources(this.textBoxVwcUdfCalibCoff30, "textBoxVwcUdfCalibCoff30");
            this.textBoxVwcUdfCalibCoff30.Name = "textBoxVwcUdfCalibCoff30";
            // 
            // textBoxVwcUdfCalibCoff23
            // 
            resources.ApplyResources(this.textBoxVwcUdfCalibCoff23, "textBoxVwcUdfCalibCoff23");
            this.textBoxVwcUdfCalibCoff23.Name = "textBoxVwcUdfCalibCoff23";
            // 
            // textBoxVwcUdfCalibCoff22
            // 
            resources.ApplyResources(this.textBoxVwcUdfCalibCoff22, "textBoxVwcUdfCalibCoff22");
            this.textBoxVwcUdfCalibCoff22.Name = "textBoxVwcUdfCalibCoff22";
            // 
            // textBoxVwcUdfCalibCoff21
            // 
            resources.ApplyResources(this.textBoxVwcUdfCalibCoff21, "textBoxVwcUdfCalibCoff21");
            this.textBoxVwcUdfCalibCoff21.Name = "textBoxVwcUdfCalibCoff21";
            // 
            // textBoxVwcUdfCalibCoff20
            // 
            resources.ApplyResources(this.textBoxVwcUdfCalibCoff20, "textBoxVwcUdfCalibCoff20");
            this.textBoxVwcUdfCalibCoff20.Name = "textBoxVwcUdfCalibCoff20";
            // 
            // textBoxVwcUdfCalibCoff13
            // 
            resources.ApplyResources(this.textBoxVwcUdfCalibCoff13, "textBoxVwcUdfCalibCoff13");
            this.textBoxVwcUdfCalibCoff13.Name = "textBoxVwcUdfCalibCoff13";
            // 
            // textBoxVwcUdfCalibCoff12
            // 
            resources.ApplyResources(this.textBoxVwcUdfCalibCoff12, "textBoxVwcUdfCalibCoff12");
            this.textBoxVwcUdfCalibCoff12.Name = "textBoxVwcUdfCalibCoff12";
            // 
            // textBoxVwcUdfCalibCoff11
            // 
            resources.ApplyResources(this.textBoxVwcUdfCalibCoff11, "textBoxVwcUdfCalibCoff11");
            this.textBoxVwcUdfCalibCoff11.Name = "textBoxVwcUdfCalibCoff11";
            // 
            // textBoxVwcUdfCalibCoff10
            // 
            resources.ApplyResources(this.textBoxVwcUdfCalibCoff10, "textBoxVwcUdfCalibCoff10");
            this.textBoxVwcUdfCalibCoff10.Name = "textBoxVwcUdfCalibCoff10";
            // 
            // textBoxVwcUdfCalibCoff03
            // 
            resources.ApplyResources(this.textBoxVwcUdfCalibCoff03, "textBoxVwcUdfCalibCoff03");
            this.textBoxVwcUdfCalibCoff03.Name = "textBoxVwcUdfCalibCoff03";
            // 
            // textBoxVwcUdfCalibCoff02
            // 
            resources.ApplyResources(this.textBoxVwcUdfCalibCoff02, "textBoxVwcUdfCalibCoff02");
            this.textBoxVwcUdfCalibCoff02.Name = "textBoxVwcUdfCalibCoff02";
            // 
            // textBoxVwcUdfCalibCoff01
            // 
            resources.ApplyResources(this.textBoxVwcUdfCalibCoff01, "textBoxVwcUdfCalibCoff01");
            this.textBoxVwcUdfCalibCoff01.Name = "textBoxVwcUdfCalibCoff01";
            // 
            // textBoxVwcUdfCalibCoff00
            // 
            resources.ApplyResources(this.textBoxVwcUdfCalibCoff00, "textBoxVwcUdfCalibCoff00");
            this.textBoxVwcUdfCalibCoff00.Name = "textBoxVwcUdfCalibCoff00";
            // 
            // textBoxVwcUdfCalibDivEpsilon4
            // 
            resources.ApplyResources(this.textBoxVwcUdfCalibDivEpsilon4, "textBoxVwcUdfCalibDivEpsilon4");
            this.textBoxVwcUdfCalibDivEpsilon4.Name = "textBoxVwcUdfCalibDivEpsilon4";
            // 
            // textBoxVwcUdfCalibDivEpsilon3
            // 
            resources.ApplyResources(this.textBoxVwcUdfCalibDivEpsilon3, "textBoxVwcUdfCalibDivEpsilon3");
            this.textBoxVwcUdfCalibDivEpsilon3.Name = "textBoxVwcUdfCalibDivEpsilon3";
            // 
            // textBoxVwcUdfCalibDivEpsilon2
            // 
            resources.ApplyResources(this.textBoxVwcUdfCalibDivEpsilon2, "textBoxVwcUdfCalibDivEpsilon2");
            this.textBoxVwcUdfCalibDivEpsilon2.Name = "textBoxVwcUdfCalibDivEpsilon2";
            // 
            // textBoxVwcUdfCalibDivEpsilon1
            // 
            resources.ApplyResources(this.textBoxVwcUdfCalibDivEpsilon1, "textBoxVwcUdfCalibDivEpsilon1");
            this.textBoxVwcUdfCalibDivEpsilon1.Name = "textBoxVwcUdfCalibDivEpsilon1";
            // 
            // textBoxVwcUdfCalibDivEpsilon0
            // 
            resources.ApplyResources(this.textBoxVwcUdfCalibDivEpsilon0, "textBoxVwcUdfCalibDivEpsilon0");
            this.textBoxVwcUdfCalibDivEpsilon0.Name = "textBoxVwcUdfCalibDivEpsilon0";
            // 
            // buttonSetVwcUdfCalib
            // 
            resources.ApplyResources(this.buttonSetVwcUdfCalib, "buttonSetVwcUdfCalib");
            this.buttonSetVwcUdfCalib.Name = "buttonSetVwcUdfCalib";
            this.buttonSetVwcUdfCalib.UseVisualStyleBackColor = true;
            this.buttonSetVwcUdfCalib.Click += new System.EventHandler(this.buttonSetVwcUdfCalib_Click);
            // 
            // buttonGetVwcUdfCalib
            // 
            resources.ApplyResources(this.buttonGetVwcUdfCalib, "buttonGetVwcUdfCalib");
            this.buttonGetVwcUdfCalib.Name = "buttonGetVwcUdfCalib";
            this.buttonGetVwcUdfCalib.UseVisualStyleBackColor = true;
            this.buttonGetVwcUdfCalib.Click += new System.EventHandler(this.buttonGetVwcUdfCalib_Click);
            // 
            // UCSlabSense
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxVWCUDF);
            this.Controls.Add(this.label45);
            this.Controls.Add(this.label43);
            this.Controls.Add(this.label57);
            this.Controls.Add(this.label42);
            this.Controls.Add(this.groupBoxFactoryConfig);
            this.Controls.Add(this.label41);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.label40);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.textBoxTdsCoff);
            this.Controls.Add(this.buttonRefreshAllParams);
            this.Controls.Add(this.label39);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.textBoxSaltCoff);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label38);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxECTempCoff);
            this.Controls.Add(this.textBoxCurrentStatus);
            this.Controls.Add(this.textBoxCommParams);
            this.Controls.Add(this.buttonStopComm);
            this.Controls.Add(this.buttonStartComm);
            this.Name = "UCSlabSense";
            this.Load += new System.EventHandler(this.UCSlabSense_Load);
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
            this.groupBoxVWCUDF.ResumeLayout(false);
            this.groupBoxVWCUDF.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
