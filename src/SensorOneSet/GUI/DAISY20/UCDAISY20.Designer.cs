namespace Com.DrasaRen.SensorOneSet.GUI.DAISY20
{
    partial class UCDAISY20
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCDAISY20));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBoxFactoryConfig = new System.Windows.Forms.GroupBox();
            this.buttonUnlock = new System.Windows.Forms.Button();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.checkBoxEnableSunLightLo = new System.Windows.Forms.CheckBox();
            this.checkBoxEnableRain = new System.Windows.Forms.CheckBox();
            this.checkBoxEnableSoilPH = new System.Windows.Forms.CheckBox();
            this.checkBoxEnableSolarRadiation = new System.Windows.Forms.CheckBox();
            this.checkBoxEnableLeafVWC = new System.Windows.Forms.CheckBox();
            this.checkBoxEnableLeafTemp = new System.Windows.Forms.CheckBox();
            this.buttonSetMeasParamCfg = new System.Windows.Forms.Button();
            this.buttonGetMeasParamCfg = new System.Windows.Forms.Button();
            this.checkBoxEnableWindDirection = new System.Windows.Forms.CheckBox();
            this.checkBoxEnableAirTemp = new System.Windows.Forms.CheckBox();
            this.checkBoxEnableWindSpeed = new System.Windows.Forms.CheckBox();
            this.checkBoxEnableSoilEC = new System.Windows.Forms.CheckBox();
            this.checkBoxEnableAirHumi = new System.Windows.Forms.CheckBox();
            this.checkBoxEnableSoilVWC = new System.Windows.Forms.CheckBox();
            this.checkBoxEnableAirDew = new System.Windows.Forms.CheckBox();
            this.checkBoxEnableSoilTemp = new System.Windows.Forms.CheckBox();
            this.checkBoxEnableAirBaro = new System.Windows.Forms.CheckBox();
            this.checkBoxEnableCO2 = new System.Windows.Forms.CheckBox();
            this.checkBoxEnableSunLightHi = new System.Windows.Forms.CheckBox();
            this.label57 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.comboBoxRadioRfPower = new System.Windows.Forms.ComboBox();
            this.buttonGetRadioCfg = new System.Windows.Forms.Button();
            this.comboBoxRadioRfFreq = new System.Windows.Forms.ComboBox();
            this.comboBoxRadioSyncWord = new System.Windows.Forms.ComboBox();
            this.buttonSetRadioCfg = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.groupBoxWireless = new System.Windows.Forms.GroupBox();
            this.comboBoxRadioModemBW = new System.Windows.Forms.ComboBox();
            this.comboBoxRadioModemSF = new System.Windows.Forms.ComboBox();
            this.comboBoxRadioModemCR = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.comboBoxRadioPktPreambleLen = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.comboBoxRadioAddress = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.textBoxSNRPkt = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.textBoxRSSIPkt = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.buttonGetParamTypes = new System.Windows.Forms.Button();
            this.buttonSetParamTypes = new System.Windows.Forms.Button();
            this.groupBoxCO2Config = new System.Windows.Forms.GroupBox();
            this.label27 = new System.Windows.Forms.Label();
            this.textBoxCO2ConfigWorkPrepare = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.buttonGetCO2Config = new System.Windows.Forms.Button();
            this.textBoxCO2ConfigWorkPeriod = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.comboBoxCO2ConfigWorkMode = new System.Windows.Forms.ComboBox();
            this.label31 = new System.Windows.Forms.Label();
            this.buttonSetCO2Config = new System.Windows.Forms.Button();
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
            this.groupBoxFactoryConfig.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBoxWireless.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.groupBoxCO2Config.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxFactoryConfig
            // 
            resources.ApplyResources(this.groupBoxFactoryConfig, "groupBoxFactoryConfig");
            this.groupBoxFactoryConfig.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.groupBoxFactoryConfig.Controls.Add(this.buttonUnlock);
            this.groupBoxFactoryConfig.Controls.Add(this.groupBox5);
            this.groupBoxFactoryConfig.Name = "groupBoxFactoryConfig";
            this.groupBoxFactoryConfig.TabStop = false;
            // 
            // buttonUnlock
            // 
            resources.ApplyResources(this.buttonUnlock, "buttonUnlock");
            this.buttonUnlock.Name = "buttonUnlock";
            this.buttonUnlock.UseVisualStyleBackColor = true;
            this.buttonUnlock.Click += new System.EventHandler(this.buttonUnlock_Click);
            // 
            // groupBox5
            // 
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Controls.Add(this.checkBoxEnableSunLightLo);
            this.groupBox5.Controls.Add(this.checkBoxEnableRain);
            this.groupBox5.Controls.Add(this.checkBoxEnableSoilPH);
            this.groupBox5.Controls.Add(this.checkBoxEnableSolarRadiation);
            this.groupBox5.Controls.Add(this.checkBoxEnableLeafVWC);
            this.groupBox5.Controls.Add(this.checkBoxEnableLeafTemp);
            this.groupBox5.Controls.Add(this.buttonSetMeasParamCfg);
            this.groupBox5.Controls.Add(this.buttonGetMeasParamCfg);
            this.groupBox5.Controls.Add(this.checkBoxEnableWindDirection);
            this.groupBox5.Controls.Add(this.checkBoxEnableAirTemp);
            this.groupBox5.Controls.Add(this.checkBoxEnableWindSpeed);
            this.groupBox5.Controls.Add(this.checkBoxEnableSoilEC);
            this.groupBox5.Controls.Add(this.checkBoxEnableAirHumi);
            this.groupBox5.Controls.Add(this.checkBoxEnableSoilVWC);
            this.groupBox5.Controls.Add(this.checkBoxEnableAirDew);
            this.groupBox5.Controls.Add(this.checkBoxEnableSoilTemp);
            this.groupBox5.Controls.Add(this.checkBoxEnableAirBaro);
            this.groupBox5.Controls.Add(this.checkBoxEnableCO2);
            this.groupBox5.Controls.Add(this.checkBoxEnableSunLightHi);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // checkBoxEnableSunLightLo
            // 
            resources.ApplyResources(this.checkBoxEnableSunLightLo, "checkBoxEnableSunLightLo");
            this.checkBoxEnableSunLightLo.Name = "checkBoxEnableSunLightLo";
            this.checkBoxEnableSunLightLo.UseVisualStyleBackColor = true;
            // 
            // checkBoxEnableRain
            // 
            resources.ApplyResources(this.checkBoxEnableRain, "checkBoxEnableRain");
            this.checkBoxEnableRain.Name = "checkBoxEnableRain";
            this.checkBoxEnableRain.UseVisualStyleBackColor = true;
            // 
            // checkBoxEnableSoilPH
            // 
            resources.ApplyResources(this.checkBoxEnableSoilPH, "checkBoxEnableSoilPH");
            this.checkBoxEnableSoilPH.Name = "checkBoxEnableSoilPH";
            this.checkBoxEnableSoilPH.UseVisualStyleBackColor = true;
            // 
            // checkBoxEnableSolarRadiation
            // 
            resources.ApplyResources(this.checkBoxEnableSolarRadiation, "checkBoxEnableSolarRadiation");
            this.checkBoxEnableSolarRadiation.Name = "checkBoxEnableSolarRadiation";
            this.checkBoxEnableSolarRadiation.UseVisualStyleBackColor = true;
            // 
            // checkBoxEnableLeafVWC
            // 
            resources.ApplyResources(this.checkBoxEnableLeafVWC, "checkBoxEnableLeafVWC");
            this.checkBoxEnableLeafVWC.Name = "checkBoxEnableLeafVWC";
            this.checkBoxEnableLeafVWC.UseVisualStyleBackColor = true;
            // 
            // checkBoxEnableLeafTemp
            // 
            resources.ApplyResources(this.checkBoxEnableLeafTemp, "checkBoxEnableLeafTemp");
            this.checkBoxEnableLeafTemp.Name = "checkBoxEnableLeafTemp";
            this.checkBoxEnableLeafTemp.UseVisualStyleBackColor = true;
            // 
            // buttonSetMeasParamCfg
            // 
            resources.ApplyResources(this.buttonSetMeasParamCfg, "buttonSetMeasParamCfg");
            this.buttonSetMeasParamCfg.Name = "buttonSetMeasParamCfg";
            this.buttonSetMeasParamCfg.UseVisualStyleBackColor = true;
            this.buttonSetMeasParamCfg.Click += new System.EventHandler(this.buttonSetMeasParamCfg_Click);
            // 
            // buttonGetMeasParamCfg
            // 
            resources.ApplyResources(this.buttonGetMeasParamCfg, "buttonGetMeasParamCfg");
            this.buttonGetMeasParamCfg.Name = "buttonGetMeasParamCfg";
            this.buttonGetMeasParamCfg.UseVisualStyleBackColor = true;
            this.buttonGetMeasParamCfg.Click += new System.EventHandler(this.buttonGetMeasParamCfg_Click);
            // 
            // checkBoxEnableWindDirection
            // 
            resources.ApplyResources(this.checkBoxEnableWindDirection, "checkBoxEnableWindDirection");
            this.checkBoxEnableWindDirection.Name = "checkBoxEnableWindDirection";
            this.checkBoxEnableWindDirection.UseVisualStyleBackColor = true;
            // 
            // checkBoxEnableAirTemp
            // 
            resources.ApplyResources(this.checkBoxEnableAirTemp, "checkBoxEnableAirTemp");
            this.checkBoxEnableAirTemp.Name = "checkBoxEnableAirTemp";
            this.checkBoxEnableAirTemp.UseVisualStyleBackColor = true;
            // 
            // checkBoxEnableWindSpeed
            // 
            resources.ApplyResources(this.checkBoxEnableWindSpeed, "checkBoxEnableWindSpeed");
            this.checkBoxEnableWindSpeed.Name = "checkBoxEnableWindSpeed";
            this.checkBoxEnableWindSpeed.UseVisualStyleBackColor = true;
            // 
            // checkBoxEnableSoilEC
            // 
            resources.ApplyResources(this.checkBoxEnableSoilEC, "checkBoxEnableSoilEC");
            this.checkBoxEnableSoilEC.Name = "checkBoxEnableSoilEC";
            this.checkBoxEnableSoilEC.UseVisualStyleBackColor = true;
            // 
            // checkBoxEnableAirHumi
            // 
            resources.ApplyResources(this.checkBoxEnableAirHumi, "checkBoxEnableAirHumi");
            this.checkBoxEnableAirHumi.Name = "checkBoxEnableAirHumi";
            this.checkBoxEnableAirHumi.UseVisualStyleBackColor = true;
            // 
            // checkBoxEnableSoilVWC
            // 
            resources.ApplyResources(this.checkBoxEnableSoilVWC, "checkBoxEnableSoilVWC");
            this.checkBoxEnableSoilVWC.Name = "checkBoxEnableSoilVWC";
            this.checkBoxEnableSoilVWC.UseVisualStyleBackColor = true;
            // 
            // checkBoxEnableAirDew
            // 
            resources.ApplyResources(this.checkBoxEnableAirDew, "checkBoxEnableAirDew");
            this.checkBoxEnableAirDew.Name = "checkBoxEnableAirDew";
            this.checkBoxEnableAirDew.UseVisualStyleBackColor = true;
            // 
            // checkBoxEnableSoilTemp
            // 
            resources.ApplyResources(this.checkBoxEnableSoilTemp, "checkBoxEnableSoilTemp");
            this.checkBoxEnableSoilTemp.Name = "checkBoxEnableSoilTemp";
            this.checkBoxEnableSoilTemp.UseVisualStyleBackColor = true;
            // 
            // checkBoxEnableAirBaro
            // 
            resources.ApplyResources(this.checkBoxEnableAirBaro, "checkBoxEnableAirBaro");
            this.checkBoxEnableAirBaro.Name = "checkBoxEnableAirBaro";
            this.checkBoxEnableAirBaro.UseVisualStyleBackColor = true;
            // 
            // checkBoxEnableCO2
            // 
            resources.ApplyResources(this.checkBoxEnableCO2, "checkBoxEnableCO2");
            this.checkBoxEnableCO2.Name = "checkBoxEnableCO2";
            this.checkBoxEnableCO2.UseVisualStyleBackColor = true;
            // 
            // checkBoxEnableSunLightHi
            // 
            resources.ApplyResources(this.checkBoxEnableSunLightHi, "checkBoxEnableSunLightHi");
            this.checkBoxEnableSunLightHi.Name = "checkBoxEnableSunLightHi";
            this.checkBoxEnableSunLightHi.UseVisualStyleBackColor = true;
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
            // comboBoxRadioRfPower
            // 
            resources.ApplyResources(this.comboBoxRadioRfPower, "comboBoxRadioRfPower");
            this.comboBoxRadioRfPower.FormattingEnabled = true;
            this.comboBoxRadioRfPower.Name = "comboBoxRadioRfPower";
            // 
            // buttonGetRadioCfg
            // 
            resources.ApplyResources(this.buttonGetRadioCfg, "buttonGetRadioCfg");
            this.buttonGetRadioCfg.Name = "buttonGetRadioCfg";
            this.buttonGetRadioCfg.UseVisualStyleBackColor = true;
            this.buttonGetRadioCfg.Click += new System.EventHandler(this.buttonGetRadioCfg_Click);
            // 
            // comboBoxRadioRfFreq
            // 
            resources.ApplyResources(this.comboBoxRadioRfFreq, "comboBoxRadioRfFreq");
            this.comboBoxRadioRfFreq.FormattingEnabled = true;
            this.comboBoxRadioRfFreq.Name = "comboBoxRadioRfFreq";
            // 
            // comboBoxRadioSyncWord
            // 
            resources.ApplyResources(this.comboBoxRadioSyncWord, "comboBoxRadioSyncWord");
            this.comboBoxRadioSyncWord.FormattingEnabled = true;
            this.comboBoxRadioSyncWord.Name = "comboBoxRadioSyncWord";
            // 
            // buttonSetRadioCfg
            // 
            resources.ApplyResources(this.buttonSetRadioCfg, "buttonSetRadioCfg");
            this.buttonSetRadioCfg.Name = "buttonSetRadioCfg";
            this.buttonSetRadioCfg.UseVisualStyleBackColor = true;
            this.buttonSetRadioCfg.Click += new System.EventHandler(this.buttonSetRadioCfg_Click);
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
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
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // groupBoxWireless
            // 
            resources.ApplyResources(this.groupBoxWireless, "groupBoxWireless");
            this.groupBoxWireless.Controls.Add(this.comboBoxRadioModemBW);
            this.groupBoxWireless.Controls.Add(this.comboBoxRadioModemSF);
            this.groupBoxWireless.Controls.Add(this.comboBoxRadioModemCR);
            this.groupBoxWireless.Controls.Add(this.label9);
            this.groupBoxWireless.Controls.Add(this.label11);
            this.groupBoxWireless.Controls.Add(this.comboBoxRadioPktPreambleLen);
            this.groupBoxWireless.Controls.Add(this.label12);
            this.groupBoxWireless.Controls.Add(this.label15);
            this.groupBoxWireless.Controls.Add(this.comboBoxRadioAddress);
            this.groupBoxWireless.Controls.Add(this.label21);
            this.groupBoxWireless.Controls.Add(this.textBoxSNRPkt);
            this.groupBoxWireless.Controls.Add(this.label22);
            this.groupBoxWireless.Controls.Add(this.label19);
            this.groupBoxWireless.Controls.Add(this.buttonGetRadioCfg);
            this.groupBoxWireless.Controls.Add(this.textBoxRSSIPkt);
            this.groupBoxWireless.Controls.Add(this.label20);
            this.groupBoxWireless.Controls.Add(this.comboBoxRadioSyncWord);
            this.groupBoxWireless.Controls.Add(this.comboBoxRadioRfFreq);
            this.groupBoxWireless.Controls.Add(this.label18);
            this.groupBoxWireless.Controls.Add(this.label17);
            this.groupBoxWireless.Controls.Add(this.comboBoxRadioRfPower);
            this.groupBoxWireless.Controls.Add(this.label16);
            this.groupBoxWireless.Controls.Add(this.buttonSetRadioCfg);
            this.groupBoxWireless.Controls.Add(this.label13);
            this.groupBoxWireless.Name = "groupBoxWireless";
            this.groupBoxWireless.TabStop = false;
            // 
            // comboBoxRadioModemBW
            // 
            resources.ApplyResources(this.comboBoxRadioModemBW, "comboBoxRadioModemBW");
            this.comboBoxRadioModemBW.FormattingEnabled = true;
            this.comboBoxRadioModemBW.Name = "comboBoxRadioModemBW";
            // 
            // comboBoxRadioModemSF
            // 
            resources.ApplyResources(this.comboBoxRadioModemSF, "comboBoxRadioModemSF");
            this.comboBoxRadioModemSF.FormattingEnabled = true;
            this.comboBoxRadioModemSF.Name = "comboBoxRadioModemSF";
            // 
            // comboBoxRadioModemCR
            // 
            resources.ApplyResources(this.comboBoxRadioModemCR, "comboBoxRadioModemCR");
            this.comboBoxRadioModemCR.FormattingEnabled = true;
            this.comboBoxRadioModemCR.Name = "comboBoxRadioModemCR";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // comboBoxRadioPktPreambleLen
            // 
            resources.ApplyResources(this.comboBoxRadioPktPreambleLen, "comboBoxRadioPktPreambleLen");
            this.comboBoxRadioPktPreambleLen.FormattingEnabled = true;
            this.comboBoxRadioPktPreambleLen.Name = "comboBoxRadioPktPreambleLen";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // comboBoxRadioAddress
            // 
            resources.ApplyResources(this.comboBoxRadioAddress, "comboBoxRadioAddress");
            this.comboBoxRadioAddress.FormattingEnabled = true;
            this.comboBoxRadioAddress.Name = "comboBoxRadioAddress";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.label21.Name = "label21";
            // 
            // textBoxSNRPkt
            // 
            resources.ApplyResources(this.textBoxSNRPkt, "textBoxSNRPkt");
            this.textBoxSNRPkt.Name = "textBoxSNRPkt";
            this.textBoxSNRPkt.ReadOnly = true;
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.label19.Name = "label19";
            // 
            // textBoxRSSIPkt
            // 
            resources.ApplyResources(this.textBoxRSSIPkt, "textBoxRSSIPkt");
            this.textBoxRSSIPkt.Name = "textBoxRSSIPkt";
            this.textBoxRSSIPkt.ReadOnly = true;
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // dataGridView
            // 
            resources.ApplyResources(this.dataGridView, "dataGridView");
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dataGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowTemplate.Height = 23;
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.buttonGetParamTypes);
            this.groupBox3.Controls.Add(this.dataGridView);
            this.groupBox3.Controls.Add(this.buttonSetParamTypes);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // buttonGetParamTypes
            // 
            resources.ApplyResources(this.buttonGetParamTypes, "buttonGetParamTypes");
            this.buttonGetParamTypes.Name = "buttonGetParamTypes";
            this.buttonGetParamTypes.UseVisualStyleBackColor = true;
            this.buttonGetParamTypes.Click += new System.EventHandler(this.buttonGetParamTypes_Click);
            // 
            // buttonSetParamTypes
            // 
            resources.ApplyResources(this.buttonSetParamTypes, "buttonSetParamTypes");
            this.buttonSetParamTypes.Name = "buttonSetParamTypes";
            this.buttonSetParamTypes.UseVisualStyleBackColor = true;
            this.buttonSetParamTypes.Click += new System.EventHandler(this.buttonSetParamTypes_Click);
            // 
            // groupBoxCO2Config
            // 
            resources.ApplyResources(this.groupBoxCO2Config, "groupBoxCO2Config");
            this.groupBoxCO2Config.Controls.Add(this.label27);
            this.groupBoxCO2Config.Controls.Add(this.textBoxCO2ConfigWorkPrepare);
            this.groupBoxCO2Config.Controls.Add(this.label28);
            this.groupBoxCO2Config.Controls.Add(this.label29);
            this.groupBoxCO2Config.Controls.Add(this.buttonGetCO2Config);
            this.groupBoxCO2Config.Controls.Add(this.textBoxCO2ConfigWorkPeriod);
            this.groupBoxCO2Config.Controls.Add(this.label30);
            this.groupBoxCO2Config.Controls.Add(this.comboBoxCO2ConfigWorkMode);
            this.groupBoxCO2Config.Controls.Add(this.label31);
            this.groupBoxCO2Config.Controls.Add(this.buttonSetCO2Config);
            this.groupBoxCO2Config.Name = "groupBoxCO2Config";
            this.groupBoxCO2Config.TabStop = false;
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.label27.Name = "label27";
            // 
            // textBoxCO2ConfigWorkPrepare
            // 
            resources.ApplyResources(this.textBoxCO2ConfigWorkPrepare, "textBoxCO2ConfigWorkPrepare");
            this.textBoxCO2ConfigWorkPrepare.Name = "textBoxCO2ConfigWorkPrepare";
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.label29.Name = "label29";
            // 
            // buttonGetCO2Config
            // 
            resources.ApplyResources(this.buttonGetCO2Config, "buttonGetCO2Config");
            this.buttonGetCO2Config.Name = "buttonGetCO2Config";
            this.buttonGetCO2Config.UseVisualStyleBackColor = true;
            this.buttonGetCO2Config.Click += new System.EventHandler(this.buttonGetCO2Config_Click);
            // 
            // textBoxCO2ConfigWorkPeriod
            // 
            resources.ApplyResources(this.textBoxCO2ConfigWorkPeriod, "textBoxCO2ConfigWorkPeriod");
            this.textBoxCO2ConfigWorkPeriod.Name = "textBoxCO2ConfigWorkPeriod";
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            // 
            // comboBoxCO2ConfigWorkMode
            // 
            resources.ApplyResources(this.comboBoxCO2ConfigWorkMode, "comboBoxCO2ConfigWorkMode");
            this.comboBoxCO2ConfigWorkMode.FormattingEnabled = true;
            this.comboBoxCO2ConfigWorkMode.Name = "comboBoxCO2ConfigWorkMode";
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            // 
            // buttonSetCO2Config
            // 
            resources.ApplyResources(this.buttonSetCO2Config, "buttonSetCO2Config");
            this.buttonSetCO2Config.Name = "buttonSetCO2Config";
            this.buttonSetCO2Config.UseVisualStyleBackColor = true;
            this.buttonSetCO2Config.Click += new System.EventHandler(this.buttonSetCO2Config_Click);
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
            // UCDAISY20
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
            this.Controls.Add(this.groupBoxCO2Config);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBoxWireless);
            this.Controls.Add(this.label45);
            this.Controls.Add(this.label57);
            this.Controls.Add(this.groupBoxFactoryConfig);
            this.Name = "UCDAISY20";
            this.Load += new System.EventHandler(this.UCDAISY20_Load);
            this.groupBoxFactoryConfig.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBoxWireless.ResumeLayout(false);
            this.groupBoxWireless.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBoxCO2Config.ResumeLayout(false);
            this.groupBoxCO2Config.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxFactoryConfig;
        private System.Windows.Forms.Button buttonUnlock;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.ComboBox comboBoxRadioRfPower;
        private System.Windows.Forms.Button buttonGetRadioCfg;
        private System.Windows.Forms.ComboBox comboBoxRadioRfFreq;
        private System.Windows.Forms.ComboBox comboBoxRadioSyncWord;
        private System.Windows.Forms.Button buttonSetRadioCfg;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.CheckBox checkBoxEnableSoilEC;
        private System.Windows.Forms.CheckBox checkBoxEnableSoilVWC;
        private System.Windows.Forms.CheckBox checkBoxEnableSoilTemp;
        private System.Windows.Forms.CheckBox checkBoxEnableCO2;
        private System.Windows.Forms.CheckBox checkBoxEnableSunLightHi;
        private System.Windows.Forms.CheckBox checkBoxEnableAirBaro;
        private System.Windows.Forms.CheckBox checkBoxEnableAirDew;
        private System.Windows.Forms.CheckBox checkBoxEnableAirHumi;
        private System.Windows.Forms.CheckBox checkBoxEnableAirTemp;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Button buttonGetMeasParamCfg;
        private System.Windows.Forms.Button buttonSetMeasParamCfg;
        private System.Windows.Forms.GroupBox groupBoxWireless;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox textBoxSNRPkt;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox textBoxRSSIPkt;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.CheckBox checkBoxEnableSoilPH;
        private System.Windows.Forms.CheckBox checkBoxEnableLeafVWC;
        private System.Windows.Forms.CheckBox checkBoxEnableLeafTemp;
        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button buttonGetParamTypes;
        private System.Windows.Forms.Button buttonSetParamTypes;
        private System.Windows.Forms.CheckBox checkBoxEnableRain;
        private System.Windows.Forms.CheckBox checkBoxEnableSolarRadiation;
        private System.Windows.Forms.CheckBox checkBoxEnableWindDirection;
        private System.Windows.Forms.CheckBox checkBoxEnableWindSpeed;
        private System.Windows.Forms.CheckBox checkBoxEnableSunLightLo;
        private System.Windows.Forms.ComboBox comboBoxRadioAddress;
        private System.Windows.Forms.ComboBox comboBoxRadioModemBW;
        private System.Windows.Forms.ComboBox comboBoxRadioModemSF;
        private System.Windows.Forms.ComboBox comboBoxRadioModemCR;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox comboBoxRadioPktPreambleLen;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.GroupBox groupBoxCO2Config;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox textBoxCO2ConfigWorkPrepare;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Button buttonGetCO2Config;
        private System.Windows.Forms.TextBox textBoxCO2ConfigWorkPeriod;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.ComboBox comboBoxCO2ConfigWorkMode;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Button buttonSetCO2Config;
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
    }
}
