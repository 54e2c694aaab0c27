namespace Com.DrasaRen.SensorOneSet.GUI.DigiGasCDF
{
    partial class UCDigiGasCDF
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

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCDigiGasCDF));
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
            this.label15 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label77 = new System.Windows.Forms.Label();
            this.labelTempUnit = new System.Windows.Forms.Label();
            this.textBoxMSVTemp = new System.Windows.Forms.TextBox();
            this.label45 = new System.Windows.Forms.Label();
            this.textBoxMSVCO2 = new System.Windows.Forms.TextBox();
            this.textBoxMSVDew = new System.Windows.Forms.TextBox();
            this.labelDewUnit = new System.Windows.Forms.Label();
            this.textBoxMSVDewCalibed = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.textBoxMSVTempCalibed = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.textBoxMSVHumi = new System.Windows.Forms.TextBox();
            this.textBoxMSVHumiCalibed = new System.Windows.Forms.TextBox();
            this.textBoxMSVCO2Calibed = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label24 = new System.Windows.Forms.Label();
            this.comboBoxFloatByteOrder = new System.Windows.Forms.ComboBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label110 = new System.Windows.Forms.Label();
            this.label111 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.textBoxCO2Offset = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.textBoxHumiOffset = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.comboBoxTempUnit = new System.Windows.Forms.ComboBox();
            this.textBoxTempOffset = new System.Windows.Forms.TextBox();
            this.buttonSetSensorUserConfig = new System.Windows.Forms.Button();
            this.buttonGetSensorUserConfig = new System.Windows.Forms.Button();
            this.comboBoxAutoCalib = new System.Windows.Forms.ComboBox();
            this.label43 = new System.Windows.Forms.Label();
            this.textBoxForceCalib = new System.Windows.Forms.TextBox();
            this.groupBoxFactoryConfig = new System.Windows.Forms.GroupBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.textBoxAsyncOpSelfTest = new System.Windows.Forms.TextBox();
            this.buttonGetAsyncOpSelfTestResult = new System.Windows.Forms.Button();
            this.buttonSetAsyncOpSelfTest = new System.Windows.Forms.Button();
            this.textBoxGasOffsetInternalHex = new System.Windows.Forms.TextBox();
            this.textBoxGasOffsetInternal = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.buttonUnlock = new System.Windows.Forms.Button();
            this.comboBoxSensorType = new System.Windows.Forms.ComboBox();
            this.buttonSetSensorFactoryConfig = new System.Windows.Forms.Button();
            this.buttonGetSensorFactoryConfig = new System.Windows.Forms.Button();
            this.label57 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.labelAsyncOpResultSetFilterType = new System.Windows.Forms.Label();
            this.labelAsyncOpResultSetGasType = new System.Windows.Forms.Label();
            this.labelAsyncOpResultForceCalib = new System.Windows.Forms.Label();
            this.labelAsyncOpResultAutoCalib = new System.Windows.Forms.Label();
            this.buttonResetForceCalib = new System.Windows.Forms.Button();
            this.buttonSetFilterType = new System.Windows.Forms.Button();
            this.buttonGetFilterType = new System.Windows.Forms.Button();
            this.comboBoxFilterType = new System.Windows.Forms.ComboBox();
            this.buttonSetGasType = new System.Windows.Forms.Button();
            this.buttonGetGasType = new System.Windows.Forms.Button();
            this.comboBoxGasType = new System.Windows.Forms.ComboBox();
            this.buttonGetForceCalib = new System.Windows.Forms.Button();
            this.buttonSetForceCalib = new System.Windows.Forms.Button();
            this.buttonSetAutoCalib = new System.Windows.Forms.Button();
            this.buttonGetAutoCalib = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBoxFactoryConfig.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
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
            this.groupBox3.Controls.Add(this.label15);
            this.groupBox3.Controls.Add(this.label13);
            this.groupBox3.Controls.Add(this.label77);
            this.groupBox3.Controls.Add(this.labelTempUnit);
            this.groupBox3.Controls.Add(this.textBoxMSVTemp);
            this.groupBox3.Controls.Add(this.label45);
            this.groupBox3.Controls.Add(this.textBoxMSVCO2);
            this.groupBox3.Controls.Add(this.textBoxMSVDew);
            this.groupBox3.Controls.Add(this.labelDewUnit);
            this.groupBox3.Controls.Add(this.textBoxMSVDewCalibed);
            this.groupBox3.Controls.Add(this.label28);
            this.groupBox3.Controls.Add(this.textBoxMSVTempCalibed);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.textBoxMSVHumi);
            this.groupBox3.Controls.Add(this.textBoxMSVHumiCalibed);
            this.groupBox3.Controls.Add(this.textBoxMSVCO2Calibed);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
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
            // label77
            // 
            resources.ApplyResources(this.label77, "label77");
            this.label77.Name = "label77";
            // 
            // labelTempUnit
            // 
            resources.ApplyResources(this.labelTempUnit, "labelTempUnit");
            this.labelTempUnit.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.labelTempUnit.Name = "labelTempUnit";
            // 
            // textBoxMSVTemp
            // 
            resources.ApplyResources(this.textBoxMSVTemp, "textBoxMSVTemp");
            this.textBoxMSVTemp.Name = "textBoxMSVTemp";
            this.textBoxMSVTemp.ReadOnly = true;
            // 
            // label45
            // 
            resources.ApplyResources(this.label45, "label45");
            this.label45.Name = "label45";
            // 
            // textBoxMSVCO2
            // 
            resources.ApplyResources(this.textBoxMSVCO2, "textBoxMSVCO2");
            this.textBoxMSVCO2.Name = "textBoxMSVCO2";
            this.textBoxMSVCO2.ReadOnly = true;
            // 
            // textBoxMSVDew
            // 
            resources.ApplyResources(this.textBoxMSVDew, "textBoxMSVDew");
            this.textBoxMSVDew.Name = "textBoxMSVDew";
            this.textBoxMSVDew.ReadOnly = true;
            // 
            // labelDewUnit
            // 
            resources.ApplyResources(this.labelDewUnit, "labelDewUnit");
            this.labelDewUnit.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.labelDewUnit.Name = "labelDewUnit";
            // 
            // textBoxMSVDewCalibed
            // 
            resources.ApplyResources(this.textBoxMSVDewCalibed, "textBoxMSVDewCalibed");
            this.textBoxMSVDewCalibed.Name = "textBoxMSVDewCalibed";
            this.textBoxMSVDewCalibed.ReadOnly = true;
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // textBoxMSVTempCalibed
            // 
            resources.ApplyResources(this.textBoxMSVTempCalibed, "textBoxMSVTempCalibed");
            this.textBoxMSVTempCalibed.Name = "textBoxMSVTempCalibed";
            this.textBoxMSVTempCalibed.ReadOnly = true;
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
            // textBoxMSVHumi
            // 
            resources.ApplyResources(this.textBoxMSVHumi, "textBoxMSVHumi");
            this.textBoxMSVHumi.Name = "textBoxMSVHumi";
            this.textBoxMSVHumi.ReadOnly = true;
            // 
            // textBoxMSVHumiCalibed
            // 
            resources.ApplyResources(this.textBoxMSVHumiCalibed, "textBoxMSVHumiCalibed");
            this.textBoxMSVHumiCalibed.Name = "textBoxMSVHumiCalibed";
            this.textBoxMSVHumiCalibed.ReadOnly = true;
            // 
            // textBoxMSVCO2Calibed
            // 
            resources.ApplyResources(this.textBoxMSVCO2Calibed, "textBoxMSVCO2Calibed");
            this.textBoxMSVCO2Calibed.Name = "textBoxMSVCO2Calibed";
            this.textBoxMSVCO2Calibed.ReadOnly = true;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // groupBox4
            // 
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Controls.Add(this.label24);
            this.groupBox4.Controls.Add(this.comboBoxFloatByteOrder);
            this.groupBox4.Controls.Add(this.label20);
            this.groupBox4.Controls.Add(this.label110);
            this.groupBox4.Controls.Add(this.label111);
            this.groupBox4.Controls.Add(this.label41);
            this.groupBox4.Controls.Add(this.textBoxCO2Offset);
            this.groupBox4.Controls.Add(this.label39);
            this.groupBox4.Controls.Add(this.textBoxHumiOffset);
            this.groupBox4.Controls.Add(this.label37);
            this.groupBox4.Controls.Add(this.label38);
            this.groupBox4.Controls.Add(this.comboBoxTempUnit);
            this.groupBox4.Controls.Add(this.textBoxTempOffset);
            this.groupBox4.Controls.Add(this.buttonSetSensorUserConfig);
            this.groupBox4.Controls.Add(this.buttonGetSensorUserConfig);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // comboBoxFloatByteOrder
            // 
            resources.ApplyResources(this.comboBoxFloatByteOrder, "comboBoxFloatByteOrder");
            this.comboBoxFloatByteOrder.DropDownWidth = 200;
            this.comboBoxFloatByteOrder.FormattingEnabled = true;
            this.comboBoxFloatByteOrder.Name = "comboBoxFloatByteOrder";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // label110
            // 
            resources.ApplyResources(this.label110, "label110");
            this.label110.Name = "label110";
            // 
            // label111
            // 
            resources.ApplyResources(this.label111, "label111");
            this.label111.Name = "label111";
            // 
            // label41
            // 
            resources.ApplyResources(this.label41, "label41");
            this.label41.Name = "label41";
            // 
            // textBoxCO2Offset
            // 
            resources.ApplyResources(this.textBoxCO2Offset, "textBoxCO2Offset");
            this.textBoxCO2Offset.Name = "textBoxCO2Offset";
            // 
            // label39
            // 
            resources.ApplyResources(this.label39, "label39");
            this.label39.Name = "label39";
            // 
            // textBoxHumiOffset
            // 
            resources.ApplyResources(this.textBoxHumiOffset, "textBoxHumiOffset");
            this.textBoxHumiOffset.Name = "textBoxHumiOffset";
            // 
            // label37
            // 
            resources.ApplyResources(this.label37, "label37");
            this.label37.Name = "label37";
            // 
            // label38
            // 
            resources.ApplyResources(this.label38, "label38");
            this.label38.Name = "label38";
            // 
            // comboBoxTempUnit
            // 
            resources.ApplyResources(this.comboBoxTempUnit, "comboBoxTempUnit");
            this.comboBoxTempUnit.FormattingEnabled = true;
            this.comboBoxTempUnit.Name = "comboBoxTempUnit";
            // 
            // textBoxTempOffset
            // 
            resources.ApplyResources(this.textBoxTempOffset, "textBoxTempOffset");
            this.textBoxTempOffset.Name = "textBoxTempOffset";
            // 
            // buttonSetSensorUserConfig
            // 
            resources.ApplyResources(this.buttonSetSensorUserConfig, "buttonSetSensorUserConfig");
            this.buttonSetSensorUserConfig.Name = "buttonSetSensorUserConfig";
            this.buttonSetSensorUserConfig.UseVisualStyleBackColor = true;
            this.buttonSetSensorUserConfig.Click += new System.EventHandler(this.buttonSetSensorUserConfig_Click);
            // 
            // buttonGetSensorUserConfig
            // 
            resources.ApplyResources(this.buttonGetSensorUserConfig, "buttonGetSensorUserConfig");
            this.buttonGetSensorUserConfig.Name = "buttonGetSensorUserConfig";
            this.buttonGetSensorUserConfig.UseVisualStyleBackColor = true;
            this.buttonGetSensorUserConfig.Click += new System.EventHandler(this.buttonGetSensorUserConfig_Click);
            // 
            // comboBoxAutoCalib
            // 
            resources.ApplyResources(this.comboBoxAutoCalib, "comboBoxAutoCalib");
            this.comboBoxAutoCalib.FormattingEnabled = true;
            this.comboBoxAutoCalib.Name = "comboBoxAutoCalib";
            // 
            // label43
            // 
            resources.ApplyResources(this.label43, "label43");
            this.label43.Name = "label43";
            // 
            // textBoxForceCalib
            // 
            resources.ApplyResources(this.textBoxForceCalib, "textBoxForceCalib");
            this.textBoxForceCalib.Name = "textBoxForceCalib";
            // 
            // groupBoxFactoryConfig
            // 
            resources.ApplyResources(this.groupBoxFactoryConfig, "groupBoxFactoryConfig");
            this.groupBoxFactoryConfig.BackColor = System.Drawing.Color.FromArgb(255, 224, 192);
            this.groupBoxFactoryConfig.Controls.Add(this.groupBox6);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxGasOffsetInternalHex);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxGasOffsetInternal);
            this.groupBoxFactoryConfig.Controls.Add(this.label17);
            this.groupBoxFactoryConfig.Controls.Add(this.label16);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonUnlock);
            this.groupBoxFactoryConfig.Controls.Add(this.comboBoxSensorType);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetSensorFactoryConfig);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetSensorFactoryConfig);
            this.groupBoxFactoryConfig.Name = "groupBoxFactoryConfig";
            this.groupBoxFactoryConfig.TabStop = false;
            // 
            // groupBox6
            // 
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Controls.Add(this.textBoxAsyncOpSelfTest);
            this.groupBox6.Controls.Add(this.buttonGetAsyncOpSelfTestResult);
            this.groupBox6.Controls.Add(this.buttonSetAsyncOpSelfTest);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // textBoxAsyncOpSelfTest
            // 
            resources.ApplyResources(this.textBoxAsyncOpSelfTest, "textBoxAsyncOpSelfTest");
            this.textBoxAsyncOpSelfTest.Name = "textBoxAsyncOpSelfTest";
            this.textBoxAsyncOpSelfTest.ReadOnly = true;
            // 
            // buttonGetAsyncOpSelfTestResult
            // 
            resources.ApplyResources(this.buttonGetAsyncOpSelfTestResult, "buttonGetAsyncOpSelfTestResult");
            this.buttonGetAsyncOpSelfTestResult.Name = "buttonGetAsyncOpSelfTestResult";
            this.buttonGetAsyncOpSelfTestResult.UseVisualStyleBackColor = true;
            this.buttonGetAsyncOpSelfTestResult.Click += new System.EventHandler(this.ButtonGetAsyncOpSelfTestResult_Click);
            // 
            // buttonSetAsyncOpSelfTest
            // 
            resources.ApplyResources(this.buttonSetAsyncOpSelfTest, "buttonSetAsyncOpSelfTest");
            this.buttonSetAsyncOpSelfTest.Name = "buttonSetAsyncOpSelfTest";
            this.buttonSetAsyncOpSelfTest.UseVisualStyleBackColor = true;
            this.buttonSetAsyncOpSelfTest.Click += new System.EventHandler(this.ButtonSetAsyncOpSelfTest_Click);
            // 
            // textBoxGasOffsetInternalHex
            // 
            resources.ApplyResources(this.textBoxGasOffsetInternalHex, "textBoxGasOffsetInternalHex");
            this.textBoxGasOffsetInternalHex.Name = "textBoxGasOffsetInternalHex";
            this.textBoxGasOffsetInternalHex.ReadOnly = true;
            // 
            // textBoxGasOffsetInternal
            // 
            resources.ApplyResources(this.textBoxGasOffsetInternal, "textBoxGasOffsetInternal");
            this.textBoxGasOffsetInternal.Name = "textBoxGasOffsetInternal";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // buttonUnlock
            // 
            resources.ApplyResources(this.buttonUnlock, "buttonUnlock");
            this.buttonUnlock.Name = "buttonUnlock";
            this.buttonUnlock.UseVisualStyleBackColor = true;
            this.buttonUnlock.Click += new System.EventHandler(this.buttonUnlock_Click);
            // 
            // comboBoxSensorType
            // 
            resources.ApplyResources(this.comboBoxSensorType, "comboBoxSensorType");
            this.comboBoxSensorType.FormattingEnabled = true;
            this.comboBoxSensorType.Name = "comboBoxSensorType";
            // 
            // buttonSetSensorFactoryConfig
            // 
            resources.ApplyResources(this.buttonSetSensorFactoryConfig, "buttonSetSensorFactoryConfig");
            this.buttonSetSensorFactoryConfig.Name = "buttonSetSensorFactoryConfig";
            this.buttonSetSensorFactoryConfig.UseVisualStyleBackColor = true;
            this.buttonSetSensorFactoryConfig.Click += new System.EventHandler(this.buttonSetSensorFactoryConfig_Click);
            // 
            // buttonGetSensorFactoryConfig
            // 
            resources.ApplyResources(this.buttonGetSensorFactoryConfig, "buttonGetSensorFactoryConfig");
            this.buttonGetSensorFactoryConfig.Name = "buttonGetSensorFactoryConfig";
            this.buttonGetSensorFactoryConfig.UseVisualStyleBackColor = true;
            this.buttonGetSensorFactoryConfig.Click += new System.EventHandler(this.buttonGetSensorFactoryConfig_Click);
            // 
            // label57
            // 
            resources.ApplyResources(this.label57, "label57");
            this.label57.ForeColor = System.Drawing.Color.FromArgb(0, 192, 0);
            this.label57.Name = "label57";
            // 
            // groupBox5
            // 
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Controls.Add(this.labelAsyncOpResultSetFilterType);
            this.groupBox5.Controls.Add(this.labelAsyncOpResultSetGasType);
            this.groupBox5.Controls.Add(this.labelAsyncOpResultForceCalib);
            this.groupBox5.Controls.Add(this.labelAsyncOpResultAutoCalib);
            this.groupBox5.Controls.Add(this.buttonResetForceCalib);
            this.groupBox5.Controls.Add(this.buttonSetFilterType);
            this.groupBox5.Controls.Add(this.buttonGetFilterType);
            this.groupBox5.Controls.Add(this.comboBoxFilterType);
            this.groupBox5.Controls.Add(this.buttonSetGasType);
            this.groupBox5.Controls.Add(this.buttonGetGasType);
            this.groupBox5.Controls.Add(this.comboBoxGasType);
            this.groupBox5.Controls.Add(this.buttonGetForceCalib);
            this.groupBox5.Controls.Add(this.buttonSetForceCalib);
            this.groupBox5.Controls.Add(this.buttonSetAutoCalib);
            this.groupBox5.Controls.Add(this.buttonGetAutoCalib);
            this.groupBox5.Controls.Add(this.comboBoxAutoCalib);
            this.groupBox5.Controls.Add(this.label43);
            this.groupBox5.Controls.Add(this.textBoxForceCalib);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // labelAsyncOpResultSetFilterType
            // 
            resources.ApplyResources(this.labelAsyncOpResultSetFilterType, "labelAsyncOpResultSetFilterType");
            this.labelAsyncOpResultSetFilterType.Name = "labelAsyncOpResultSetFilterType";
            // 
            // labelAsyncOpResultSetGasType
            // 
            resources.ApplyResources(this.labelAsyncOpResultSetGasType, "labelAsyncOpResultSetGasType");
            this.labelAsyncOpResultSetGasType.Name = "labelAsyncOpResultSetGasType";
            // 
            // labelAsyncOpResultForceCalib
            // 
            resources.ApplyResources(this.labelAsyncOpResultForceCalib, "labelAsyncOpResultForceCalib");
            this.labelAsyncOpResultForceCalib.Name = "labelAsyncOpResultForceCalib";
            // 
            // labelAsyncOpResultAutoCalib
            // 
            resources.ApplyResources(this.labelAsyncOpResultAutoCalib, "labelAsyncOpResultAutoCalib");
            this.labelAsyncOpResultAutoCalib.Name = "labelAsyncOpResultAutoCalib";
            // 
            // buttonResetForceCalib
            // 
            resources.ApplyResources(this.buttonResetForceCalib, "buttonResetForceCalib");
            this.buttonResetForceCalib.Name = "buttonResetForceCalib";
            this.buttonResetForceCalib.UseVisualStyleBackColor = true;
            this.buttonResetForceCalib.Click += new System.EventHandler(this.ButtonResetForceCalib_Click);
            // 
            // buttonSetFilterType
            // 
            resources.ApplyResources(this.buttonSetFilterType, "buttonSetFilterType");
            this.buttonSetFilterType.Name = "buttonSetFilterType";
            this.buttonSetFilterType.UseVisualStyleBackColor = true;
            this.buttonSetFilterType.Click += new System.EventHandler(this.ButtonSetFilterType_Click);
            // 
            // buttonGetFilterType
            // 
            resources.ApplyResources(this.buttonGetFilterType, "buttonGetFilterType");
            this.buttonGetFilterType.Name = "buttonGetFilterType";
            this.buttonGetFilterType.UseVisualStyleBackColor = true;
            this.buttonGetFilterType.Click += new System.EventHandler(this.ButtonGetFilterType_Click);
            // 
            // comboBoxFilterType
            // 
            resources.ApplyResources(this.comboBoxFilterType, "comboBoxFilterType");
            this.comboBoxFilterType.FormattingEnabled = true;
            this.comboBoxFilterType.Name = "comboBoxFilterType";
            // 
            // buttonSetGasType
            // 
            resources.ApplyResources(this.buttonSetGasType, "buttonSetGasType");
            this.buttonSetGasType.Name = "buttonSetGasType";
            this.buttonSetGasType.UseVisualStyleBackColor = true;
            this.buttonSetGasType.Click += new System.EventHandler(this.ButtonSetGasType_Click);
            // 
            // buttonGetGasType
            // 
            resources.ApplyResources(this.buttonGetGasType, "buttonGetGasType");
            this.buttonGetGasType.Name = "buttonGetGasType";
            this.buttonGetGasType.UseVisualStyleBackColor = true;
            this.buttonGetGasType.Click += new System.EventHandler(this.ButtonGetGasType_Click);
            // 
            // comboBoxGasType
            // 
            resources.ApplyResources(this.comboBoxGasType, "comboBoxGasType");
            this.comboBoxGasType.DropDownWidth = 200;
            this.comboBoxGasType.FormattingEnabled = true;
            this.comboBoxGasType.Name = "comboBoxGasType";
            // 
            // buttonGetForceCalib
            // 
            resources.ApplyResources(this.buttonGetForceCalib, "buttonGetForceCalib");
            this.buttonGetForceCalib.Name = "buttonGetForceCalib";
            this.buttonGetForceCalib.UseVisualStyleBackColor = true;
            this.buttonGetForceCalib.Click += new System.EventHandler(this.ButtonGetForceCalib_Click);
            // 
            // buttonSetForceCalib
            // 
            resources.ApplyResources(this.buttonSetForceCalib, "buttonSetForceCalib");
            this.buttonSetForceCalib.Name = "buttonSetForceCalib";
            this.buttonSetForceCalib.UseVisualStyleBackColor = true;
            this.buttonSetForceCalib.Click += new System.EventHandler(this.ButtonSetForceCalib_Click);
            // 
            // buttonSetAutoCalib
            // 
            resources.ApplyResources(this.buttonSetAutoCalib, "buttonSetAutoCalib");
            this.buttonSetAutoCalib.Name = "buttonSetAutoCalib";
            this.buttonSetAutoCalib.UseVisualStyleBackColor = true;
            this.buttonSetAutoCalib.Click += new System.EventHandler(this.ButtonSetAutoCalib_Click);
            // 
            // buttonGetAutoCalib
            // 
            resources.ApplyResources(this.buttonGetAutoCalib, "buttonGetAutoCalib");
            this.buttonGetAutoCalib.Name = "buttonGetAutoCalib";
            this.buttonGetAutoCalib.UseVisualStyleBackColor = true;
            this.buttonGetAutoCalib.Click += new System.EventHandler(this.ButtonGetAutoCalib_Click);
            // 
            // UCDigiGasCDF
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.label57);
            this.Controls.Add(this.groupBoxFactoryConfig);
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
            this.Name = "UCDigiGasCDF";
            this.Load += new System.EventHandler(this.UCDigiGasCDF_Load);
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
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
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
        private System.Windows.Forms.TextBox textBoxMSVCO2Calibed;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBoxFactoryConfig;
        private System.Windows.Forms.Button buttonUnlock;
        private System.Windows.Forms.Button buttonSetSensorFactoryConfig;
        private System.Windows.Forms.Button buttonGetSensorFactoryConfig;
        private System.Windows.Forms.ComboBox comboBoxSensorType;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.TextBox textBoxMSVHumiCalibed;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox textBoxMSVHumi;
        private System.Windows.Forms.Button buttonSetSensorUserConfig;
        private System.Windows.Forms.Button buttonGetSensorUserConfig;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox textBoxMSVTempCalibed;
        private System.Windows.Forms.ComboBox comboBoxTempUnit;
        private System.Windows.Forms.TextBox textBoxMSVDewCalibed;
        private System.Windows.Forms.TextBox textBoxTempOffset;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.TextBox textBoxForceCalib;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.TextBox textBoxHumiOffset;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label labelDewUnit;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label71;
        private System.Windows.Forms.Label label70;
        private System.Windows.Forms.TextBox textBoxMSVDew;
        private System.Windows.Forms.Label label77;
        private System.Windows.Forms.Label labelTempUnit;
        private System.Windows.Forms.TextBox textBoxMSVTemp;
        private System.Windows.Forms.TextBox textBoxMSVCO2;
        private System.Windows.Forms.Button buttonGetSN;
        private System.Windows.Forms.Button buttonSetSN;
        private System.Windows.Forms.TextBox textBoxSN;
        private System.Windows.Forms.Label label111;
        private System.Windows.Forms.TextBox textBoxCO2Offset;
        private System.Windows.Forms.Label label110;
        private System.Windows.Forms.ComboBox comboBoxAutoCalib;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Button buttonGetAutoCalib;
        private System.Windows.Forms.Button buttonSetAutoCalib;
        private System.Windows.Forms.Button buttonSetForceCalib;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Button buttonGetForceCalib;
        private System.Windows.Forms.Button buttonSetFilterType;
        private System.Windows.Forms.Button buttonGetFilterType;
        private System.Windows.Forms.ComboBox comboBoxFilterType;
        private System.Windows.Forms.Button buttonSetGasType;
        private System.Windows.Forms.Button buttonGetGasType;
        private System.Windows.Forms.ComboBox comboBoxGasType;
        private System.Windows.Forms.Button buttonResetForceCalib;
        private System.Windows.Forms.TextBox textBoxGasOffsetInternal;
        private System.Windows.Forms.TextBox textBoxGasOffsetInternalHex;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.TextBox textBoxAsyncOpSelfTest;
        private System.Windows.Forms.Button buttonSetAsyncOpSelfTest;
        private System.Windows.Forms.Button buttonGetAsyncOpSelfTestResult;
        private System.Windows.Forms.Label labelAsyncOpResultSetFilterType;
        private System.Windows.Forms.Label labelAsyncOpResultSetGasType;
        private System.Windows.Forms.Label labelAsyncOpResultForceCalib;
        private System.Windows.Forms.Label labelAsyncOpResultAutoCalib;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.ComboBox comboBoxFloatByteOrder;
    }
}
