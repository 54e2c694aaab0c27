namespace Com.DrasaRen.MSOneSet.GUI.DAISY10
{
    partial class UCDAISY10
    {
        /// <summary> 
        /// 必须的设计器变量。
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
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
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBoxFactoryConfig.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBoxWireless.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonStartComm
            // 
            this.buttonStartComm.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonStartComm.Location = new System.Drawing.Point(669, 49);
            this.buttonStartComm.Margin = new System.Windows.Forms.Padding(2);
            this.buttonStartComm.Name = "buttonStartComm";
            this.buttonStartComm.Size = new System.Drawing.Size(43, 48);
            this.buttonStartComm.TabIndex = 0;
            this.buttonStartComm.Text = "开始通信";
            this.buttonStartComm.UseVisualStyleBackColor = true;
            this.buttonStartComm.Click += new System.EventHandler(this.buttonStartComm_Click);
            // 
            // buttonStopComm
            // 
            this.buttonStopComm.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonStopComm.Location = new System.Drawing.Point(718, 49);
            this.buttonStopComm.Margin = new System.Windows.Forms.Padding(2);
            this.buttonStopComm.Name = "buttonStopComm";
            this.buttonStopComm.Size = new System.Drawing.Size(43, 48);
            this.buttonStopComm.TabIndex = 1;
            this.buttonStopComm.Text = "停止通信";
            this.buttonStopComm.UseVisualStyleBackColor = true;
            this.buttonStopComm.Click += new System.EventHandler(this.buttonStopComm_Click);
            // 
            // textBoxCommParams
            // 
            this.textBoxCommParams.Location = new System.Drawing.Point(108, 49);
            this.textBoxCommParams.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxCommParams.Name = "textBoxCommParams";
            this.textBoxCommParams.ReadOnly = true;
            this.textBoxCommParams.Size = new System.Drawing.Size(535, 21);
            this.textBoxCommParams.TabIndex = 4;
            // 
            // textBoxCurrentStatus
            // 
            this.textBoxCurrentStatus.Location = new System.Drawing.Point(108, 76);
            this.textBoxCurrentStatus.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxCurrentStatus.Name = "textBoxCurrentStatus";
            this.textBoxCurrentStatus.ReadOnly = true;
            this.textBoxCurrentStatus.Size = new System.Drawing.Size(470, 21);
            this.textBoxCurrentStatus.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(26, 81);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 13;
            this.label1.Text = "当前状态";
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
            this.groupBox1.Location = new System.Drawing.Point(22, 116);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox1.Size = new System.Drawing.Size(325, 125);
            this.groupBox1.TabIndex = 14;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "设备信息";
            // 
            // buttonGetDeviceInfo
            // 
            this.buttonGetDeviceInfo.Location = new System.Drawing.Point(10, 19);
            this.buttonGetDeviceInfo.Margin = new System.Windows.Forms.Padding(2);
            this.buttonGetDeviceInfo.Name = "buttonGetDeviceInfo";
            this.buttonGetDeviceInfo.Size = new System.Drawing.Size(74, 21);
            this.buttonGetDeviceInfo.TabIndex = 16;
            this.buttonGetDeviceInfo.Text = "设备标识";
            this.buttonGetDeviceInfo.UseVisualStyleBackColor = true;
            this.buttonGetDeviceInfo.Click += new System.EventHandler(this.buttonGetDeviceInfo_Click);
            // 
            // textBoxDeviceInfo
            // 
            this.textBoxDeviceInfo.Location = new System.Drawing.Point(88, 18);
            this.textBoxDeviceInfo.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxDeviceInfo.Name = "textBoxDeviceInfo";
            this.textBoxDeviceInfo.ReadOnly = true;
            this.textBoxDeviceInfo.Size = new System.Drawing.Size(215, 21);
            this.textBoxDeviceInfo.TabIndex = 20;
            // 
            // buttonGetModInfo
            // 
            this.buttonGetModInfo.Location = new System.Drawing.Point(10, 43);
            this.buttonGetModInfo.Margin = new System.Windows.Forms.Padding(2);
            this.buttonGetModInfo.Name = "buttonGetModInfo";
            this.buttonGetModInfo.Size = new System.Drawing.Size(74, 21);
            this.buttonGetModInfo.TabIndex = 17;
            this.buttonGetModInfo.Text = "设备信息";
            this.buttonGetModInfo.UseVisualStyleBackColor = true;
            this.buttonGetModInfo.Click += new System.EventHandler(this.buttonGetModInfo_Click);
            // 
            // textBoxDeviceManuDate
            // 
            this.textBoxDeviceManuDate.Location = new System.Drawing.Point(88, 43);
            this.textBoxDeviceManuDate.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxDeviceManuDate.Name = "textBoxDeviceManuDate";
            this.textBoxDeviceManuDate.Size = new System.Drawing.Size(129, 21);
            this.textBoxDeviceManuDate.TabIndex = 21;
            // 
            // textBoxDeviceManuTime
            // 
            this.textBoxDeviceManuTime.Location = new System.Drawing.Point(221, 43);
            this.textBoxDeviceManuTime.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxDeviceManuTime.Name = "textBoxDeviceManuTime";
            this.textBoxDeviceManuTime.Size = new System.Drawing.Size(82, 21);
            this.textBoxDeviceManuTime.TabIndex = 22;
            // 
            // textBoxDeviceSerNo
            // 
            this.textBoxDeviceSerNo.Location = new System.Drawing.Point(88, 68);
            this.textBoxDeviceSerNo.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxDeviceSerNo.Name = "textBoxDeviceSerNo";
            this.textBoxDeviceSerNo.Size = new System.Drawing.Size(215, 21);
            this.textBoxDeviceSerNo.TabIndex = 23;
            // 
            // buttonSetModInfo
            // 
            this.buttonSetModInfo.Location = new System.Drawing.Point(259, 92);
            this.buttonSetModInfo.Margin = new System.Windows.Forms.Padding(2);
            this.buttonSetModInfo.Name = "buttonSetModInfo";
            this.buttonSetModInfo.Size = new System.Drawing.Size(44, 23);
            this.buttonSetModInfo.TabIndex = 18;
            this.buttonSetModInfo.Text = "设置";
            this.buttonSetModInfo.UseVisualStyleBackColor = true;
            this.buttonSetModInfo.Click += new System.EventHandler(this.buttonSetModInfo_Click);
            // 
            // buttonFillModInfo
            // 
            this.buttonFillModInfo.Location = new System.Drawing.Point(211, 93);
            this.buttonFillModInfo.Margin = new System.Windows.Forms.Padding(2);
            this.buttonFillModInfo.Name = "buttonFillModInfo";
            this.buttonFillModInfo.Size = new System.Drawing.Size(44, 21);
            this.buttonFillModInfo.TabIndex = 19;
            this.buttonFillModInfo.Text = "填充";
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
            this.groupBox2.Location = new System.Drawing.Point(365, 116);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox2.Size = new System.Drawing.Size(442, 125);
            this.groupBox2.TabIndex = 15;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "设备通信参数";
            // 
            // label71
            // 
            this.label71.AutoSize = true;
            this.label71.Location = new System.Drawing.Point(373, 71);
            this.label71.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(29, 12);
            this.label71.TabIndex = 206;
            this.label71.Text = "x1秒";
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.Location = new System.Drawing.Point(127, 71);
            this.label70.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(47, 12);
            this.label70.TabIndex = 205;
            this.label70.Text = "x10毫秒";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(13, 23);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 24;
            this.label2.Text = "设备地址";
            // 
            // textBoxUsartAddress
            // 
            this.textBoxUsartAddress.Location = new System.Drawing.Point(65, 18);
            this.textBoxUsartAddress.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxUsartAddress.Name = "textBoxUsartAddress";
            this.textBoxUsartAddress.Size = new System.Drawing.Size(75, 21);
            this.textBoxUsartAddress.TabIndex = 33;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(149, 23);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 25;
            this.label3.Text = "通信协议";
            // 
            // comboBoxUsartProtocol
            // 
            this.comboBoxUsartProtocol.FormattingEnabled = true;
            this.comboBoxUsartProtocol.Location = new System.Drawing.Point(206, 18);
            this.comboBoxUsartProtocol.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxUsartProtocol.Name = "comboBoxUsartProtocol";
            this.comboBoxUsartProtocol.Size = new System.Drawing.Size(81, 20);
            this.comboBoxUsartProtocol.TabIndex = 34;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(302, 23);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 26;
            this.label4.Text = "波特率";
            // 
            // comboBoxUsartBaudrate
            // 
            this.comboBoxUsartBaudrate.FormattingEnabled = true;
            this.comboBoxUsartBaudrate.Location = new System.Drawing.Point(347, 18);
            this.comboBoxUsartBaudrate.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxUsartBaudrate.Name = "comboBoxUsartBaudrate";
            this.comboBoxUsartBaudrate.Size = new System.Drawing.Size(81, 20);
            this.comboBoxUsartBaudrate.TabIndex = 35;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(13, 47);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 27;
            this.label5.Text = "数据位";
            // 
            // comboBoxUsartDataBits
            // 
            this.comboBoxUsartDataBits.FormattingEnabled = true;
            this.comboBoxUsartDataBits.Location = new System.Drawing.Point(65, 43);
            this.comboBoxUsartDataBits.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxUsartDataBits.Name = "comboBoxUsartDataBits";
            this.comboBoxUsartDataBits.Size = new System.Drawing.Size(75, 20);
            this.comboBoxUsartDataBits.TabIndex = 36;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(156, 47);
            this.label6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 12);
            this.label6.TabIndex = 28;
            this.label6.Text = "校验位";
            // 
            // comboBoxUsartParity
            // 
            this.comboBoxUsartParity.FormattingEnabled = true;
            this.comboBoxUsartParity.Location = new System.Drawing.Point(206, 42);
            this.comboBoxUsartParity.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxUsartParity.Name = "comboBoxUsartParity";
            this.comboBoxUsartParity.Size = new System.Drawing.Size(81, 20);
            this.comboBoxUsartParity.TabIndex = 38;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(302, 47);
            this.label7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(41, 12);
            this.label7.TabIndex = 29;
            this.label7.Text = "停止位";
            // 
            // comboBoxUsartStopBits
            // 
            this.comboBoxUsartStopBits.FormattingEnabled = true;
            this.comboBoxUsartStopBits.Location = new System.Drawing.Point(347, 43);
            this.comboBoxUsartStopBits.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxUsartStopBits.Name = "comboBoxUsartStopBits";
            this.comboBoxUsartStopBits.Size = new System.Drawing.Size(81, 20);
            this.comboBoxUsartStopBits.TabIndex = 37;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(13, 71);
            this.label8.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 12);
            this.label8.TabIndex = 30;
            this.label8.Text = "延时响应";
            // 
            // textBoxUsartResponseDelay
            // 
            this.textBoxUsartResponseDelay.Location = new System.Drawing.Point(65, 67);
            this.textBoxUsartResponseDelay.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxUsartResponseDelay.Name = "textBoxUsartResponseDelay";
            this.textBoxUsartResponseDelay.Size = new System.Drawing.Size(58, 21);
            this.textBoxUsartResponseDelay.TabIndex = 39;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(199, 71);
            this.label10.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(101, 12);
            this.label10.TabIndex = 32;
            this.label10.Text = "主动输出时间间隔";
            // 
            // textBoxUsartActiveOutputInterval
            // 
            this.textBoxUsartActiveOutputInterval.Location = new System.Drawing.Point(304, 66);
            this.textBoxUsartActiveOutputInterval.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxUsartActiveOutputInterval.Name = "textBoxUsartActiveOutputInterval";
            this.textBoxUsartActiveOutputInterval.Size = new System.Drawing.Size(60, 21);
            this.textBoxUsartActiveOutputInterval.TabIndex = 41;
            // 
            // buttonSetUsart
            // 
            this.buttonSetUsart.Location = new System.Drawing.Point(387, 91);
            this.buttonSetUsart.Margin = new System.Windows.Forms.Padding(2);
            this.buttonSetUsart.Name = "buttonSetUsart";
            this.buttonSetUsart.Size = new System.Drawing.Size(44, 23);
            this.buttonSetUsart.TabIndex = 42;
            this.buttonSetUsart.Text = "设置";
            this.buttonSetUsart.UseVisualStyleBackColor = true;
            this.buttonSetUsart.Click += new System.EventHandler(this.buttonSetUsart_Click);
            // 
            // buttonGetUsart
            // 
            this.buttonGetUsart.Location = new System.Drawing.Point(334, 91);
            this.buttonGetUsart.Margin = new System.Windows.Forms.Padding(2);
            this.buttonGetUsart.Name = "buttonGetUsart";
            this.buttonGetUsart.Size = new System.Drawing.Size(44, 23);
            this.buttonGetUsart.TabIndex = 43;
            this.buttonGetUsart.Text = "读取";
            this.buttonGetUsart.UseVisualStyleBackColor = true;
            this.buttonGetUsart.Click += new System.EventHandler(this.buttonGetUsart_Click);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(26, 53);
            this.label14.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(53, 12);
            this.label14.TabIndex = 117;
            this.label14.Text = "通信参数";
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(583, 75);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(60, 22);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar.TabIndex = 118;
            // 
            // buttonRefreshAllParams
            // 
            this.buttonRefreshAllParams.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonRefreshAllParams.Location = new System.Drawing.Point(765, 49);
            this.buttonRefreshAllParams.Margin = new System.Windows.Forms.Padding(2);
            this.buttonRefreshAllParams.Name = "buttonRefreshAllParams";
            this.buttonRefreshAllParams.Size = new System.Drawing.Size(44, 48);
            this.buttonRefreshAllParams.TabIndex = 149;
            this.buttonRefreshAllParams.Text = "刷新所有";
            this.buttonRefreshAllParams.UseVisualStyleBackColor = true;
            this.buttonRefreshAllParams.Click += new System.EventHandler(this.buttonRefreshAllParams_Click);
            // 
            // groupBoxFactoryConfig
            // 
            this.groupBoxFactoryConfig.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.groupBoxFactoryConfig.Controls.Add(this.buttonUnlock);
            this.groupBoxFactoryConfig.Controls.Add(this.groupBox5);
            this.groupBoxFactoryConfig.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBoxFactoryConfig.Location = new System.Drawing.Point(825, 158);
            this.groupBoxFactoryConfig.Name = "groupBoxFactoryConfig";
            this.groupBoxFactoryConfig.Size = new System.Drawing.Size(384, 514);
            this.groupBoxFactoryConfig.TabIndex = 159;
            this.groupBoxFactoryConfig.TabStop = false;
            this.groupBoxFactoryConfig.Text = "工厂设置";
            // 
            // buttonUnlock
            // 
            this.buttonUnlock.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonUnlock.Location = new System.Drawing.Point(18, 19);
            this.buttonUnlock.Margin = new System.Windows.Forms.Padding(2);
            this.buttonUnlock.Name = "buttonUnlock";
            this.buttonUnlock.Size = new System.Drawing.Size(340, 26);
            this.buttonUnlock.TabIndex = 165;
            this.buttonUnlock.Text = "解锁";
            this.buttonUnlock.UseVisualStyleBackColor = true;
            this.buttonUnlock.Click += new System.EventHandler(this.buttonUnlock_Click);
            // 
            // groupBox5
            // 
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
            this.groupBox5.Location = new System.Drawing.Point(18, 68);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(349, 427);
            this.groupBox5.TabIndex = 243;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "测量参数使能 ";
            // 
            // checkBoxEnableSunLightLo
            // 
            this.checkBoxEnableSunLightLo.AutoSize = true;
            this.checkBoxEnableSunLightLo.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkBoxEnableSunLightLo.Location = new System.Drawing.Point(131, 147);
            this.checkBoxEnableSunLightLo.Name = "checkBoxEnableSunLightLo";
            this.checkBoxEnableSunLightLo.Size = new System.Drawing.Size(107, 20);
            this.checkBoxEnableSunLightLo.TabIndex = 249;
            this.checkBoxEnableSunLightLo.Text = "光照低16位";
            this.checkBoxEnableSunLightLo.UseVisualStyleBackColor = true;
            // 
            // checkBoxEnableRain
            // 
            this.checkBoxEnableRain.AutoSize = true;
            this.checkBoxEnableRain.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkBoxEnableRain.Location = new System.Drawing.Point(17, 394);
            this.checkBoxEnableRain.Name = "checkBoxEnableRain";
            this.checkBoxEnableRain.Size = new System.Drawing.Size(75, 20);
            this.checkBoxEnableRain.TabIndex = 253;
            this.checkBoxEnableRain.Text = "降雨量";
            this.checkBoxEnableRain.UseVisualStyleBackColor = true;
            // 
            // checkBoxEnableSoilPH
            // 
            this.checkBoxEnableSoilPH.AutoSize = true;
            this.checkBoxEnableSoilPH.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkBoxEnableSoilPH.Location = new System.Drawing.Point(17, 286);
            this.checkBoxEnableSoilPH.Name = "checkBoxEnableSoilPH";
            this.checkBoxEnableSoilPH.Size = new System.Drawing.Size(91, 20);
            this.checkBoxEnableSoilPH.TabIndex = 248;
            this.checkBoxEnableSoilPH.Text = "土壤PH值";
            this.checkBoxEnableSoilPH.UseVisualStyleBackColor = true;
            // 
            // checkBoxEnableSolarRadiation
            // 
            this.checkBoxEnableSolarRadiation.AutoSize = true;
            this.checkBoxEnableSolarRadiation.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkBoxEnableSolarRadiation.Location = new System.Drawing.Point(17, 358);
            this.checkBoxEnableSolarRadiation.Name = "checkBoxEnableSolarRadiation";
            this.checkBoxEnableSolarRadiation.Size = new System.Drawing.Size(91, 20);
            this.checkBoxEnableSolarRadiation.TabIndex = 252;
            this.checkBoxEnableSolarRadiation.Text = "太阳辐射";
            this.checkBoxEnableSolarRadiation.UseVisualStyleBackColor = true;
            // 
            // checkBoxEnableLeafVWC
            // 
            this.checkBoxEnableLeafVWC.AutoSize = true;
            this.checkBoxEnableLeafVWC.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkBoxEnableLeafVWC.Location = new System.Drawing.Point(130, 252);
            this.checkBoxEnableLeafVWC.Name = "checkBoxEnableLeafVWC";
            this.checkBoxEnableLeafVWC.Size = new System.Drawing.Size(91, 20);
            this.checkBoxEnableLeafVWC.TabIndex = 247;
            this.checkBoxEnableLeafVWC.Text = "叶面湿度";
            this.checkBoxEnableLeafVWC.UseVisualStyleBackColor = true;
            // 
            // checkBoxEnableLeafTemp
            // 
            this.checkBoxEnableLeafTemp.AutoSize = true;
            this.checkBoxEnableLeafTemp.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkBoxEnableLeafTemp.Location = new System.Drawing.Point(17, 252);
            this.checkBoxEnableLeafTemp.Name = "checkBoxEnableLeafTemp";
            this.checkBoxEnableLeafTemp.Size = new System.Drawing.Size(91, 20);
            this.checkBoxEnableLeafTemp.TabIndex = 246;
            this.checkBoxEnableLeafTemp.Text = "叶面温度";
            this.checkBoxEnableLeafTemp.UseVisualStyleBackColor = true;
            // 
            // buttonSetMeasParamCfg
            // 
            this.buttonSetMeasParamCfg.Location = new System.Drawing.Point(190, 24);
            this.buttonSetMeasParamCfg.Margin = new System.Windows.Forms.Padding(2);
            this.buttonSetMeasParamCfg.Name = "buttonSetMeasParamCfg";
            this.buttonSetMeasParamCfg.Size = new System.Drawing.Size(150, 28);
            this.buttonSetMeasParamCfg.TabIndex = 245;
            this.buttonSetMeasParamCfg.Text = "设置";
            this.buttonSetMeasParamCfg.UseVisualStyleBackColor = true;
            this.buttonSetMeasParamCfg.Click += new System.EventHandler(this.buttonSetMeasParamCfg_Click);
            // 
            // buttonGetMeasParamCfg
            // 
            this.buttonGetMeasParamCfg.Location = new System.Drawing.Point(17, 24);
            this.buttonGetMeasParamCfg.Margin = new System.Windows.Forms.Padding(2);
            this.buttonGetMeasParamCfg.Name = "buttonGetMeasParamCfg";
            this.buttonGetMeasParamCfg.Size = new System.Drawing.Size(150, 28);
            this.buttonGetMeasParamCfg.TabIndex = 244;
            this.buttonGetMeasParamCfg.Text = "读取";
            this.buttonGetMeasParamCfg.UseVisualStyleBackColor = true;
            this.buttonGetMeasParamCfg.Click += new System.EventHandler(this.buttonGetMeasParamCfg_Click);
            // 
            // checkBoxEnableWindDirection
            // 
            this.checkBoxEnableWindDirection.AutoSize = true;
            this.checkBoxEnableWindDirection.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkBoxEnableWindDirection.Location = new System.Drawing.Point(131, 323);
            this.checkBoxEnableWindDirection.Name = "checkBoxEnableWindDirection";
            this.checkBoxEnableWindDirection.Size = new System.Drawing.Size(59, 20);
            this.checkBoxEnableWindDirection.TabIndex = 250;
            this.checkBoxEnableWindDirection.Text = "风向";
            this.checkBoxEnableWindDirection.UseVisualStyleBackColor = true;
            // 
            // checkBoxEnableAirTemp
            // 
            this.checkBoxEnableAirTemp.AutoSize = true;
            this.checkBoxEnableAirTemp.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkBoxEnableAirTemp.Location = new System.Drawing.Point(17, 78);
            this.checkBoxEnableAirTemp.Name = "checkBoxEnableAirTemp";
            this.checkBoxEnableAirTemp.Size = new System.Drawing.Size(91, 20);
            this.checkBoxEnableAirTemp.TabIndex = 221;
            this.checkBoxEnableAirTemp.Text = "空气温度";
            this.checkBoxEnableAirTemp.UseVisualStyleBackColor = true;
            // 
            // checkBoxEnableWindSpeed
            // 
            this.checkBoxEnableWindSpeed.AutoSize = true;
            this.checkBoxEnableWindSpeed.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkBoxEnableWindSpeed.Location = new System.Drawing.Point(17, 324);
            this.checkBoxEnableWindSpeed.Name = "checkBoxEnableWindSpeed";
            this.checkBoxEnableWindSpeed.Size = new System.Drawing.Size(59, 20);
            this.checkBoxEnableWindSpeed.TabIndex = 249;
            this.checkBoxEnableWindSpeed.Text = "风速";
            this.checkBoxEnableWindSpeed.UseVisualStyleBackColor = true;
            // 
            // checkBoxEnableSoilEC
            // 
            this.checkBoxEnableSoilEC.AutoSize = true;
            this.checkBoxEnableSoilEC.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkBoxEnableSoilEC.Location = new System.Drawing.Point(234, 216);
            this.checkBoxEnableSoilEC.Name = "checkBoxEnableSoilEC";
            this.checkBoxEnableSoilEC.Size = new System.Drawing.Size(107, 20);
            this.checkBoxEnableSoilEC.TabIndex = 242;
            this.checkBoxEnableSoilEC.Text = "土壤电导率";
            this.checkBoxEnableSoilEC.UseVisualStyleBackColor = true;
            // 
            // checkBoxEnableAirHumi
            // 
            this.checkBoxEnableAirHumi.AutoSize = true;
            this.checkBoxEnableAirHumi.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkBoxEnableAirHumi.Location = new System.Drawing.Point(130, 78);
            this.checkBoxEnableAirHumi.Name = "checkBoxEnableAirHumi";
            this.checkBoxEnableAirHumi.Size = new System.Drawing.Size(91, 20);
            this.checkBoxEnableAirHumi.TabIndex = 235;
            this.checkBoxEnableAirHumi.Text = "空气湿度";
            this.checkBoxEnableAirHumi.UseVisualStyleBackColor = true;
            // 
            // checkBoxEnableSoilVWC
            // 
            this.checkBoxEnableSoilVWC.AutoSize = true;
            this.checkBoxEnableSoilVWC.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkBoxEnableSoilVWC.Location = new System.Drawing.Point(130, 215);
            this.checkBoxEnableSoilVWC.Name = "checkBoxEnableSoilVWC";
            this.checkBoxEnableSoilVWC.Size = new System.Drawing.Size(91, 20);
            this.checkBoxEnableSoilVWC.TabIndex = 241;
            this.checkBoxEnableSoilVWC.Text = "土壤水分";
            this.checkBoxEnableSoilVWC.UseVisualStyleBackColor = true;
            // 
            // checkBoxEnableAirDew
            // 
            this.checkBoxEnableAirDew.AutoSize = true;
            this.checkBoxEnableAirDew.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkBoxEnableAirDew.Location = new System.Drawing.Point(235, 80);
            this.checkBoxEnableAirDew.Name = "checkBoxEnableAirDew";
            this.checkBoxEnableAirDew.Size = new System.Drawing.Size(59, 20);
            this.checkBoxEnableAirDew.TabIndex = 236;
            this.checkBoxEnableAirDew.Text = "露点";
            this.checkBoxEnableAirDew.UseVisualStyleBackColor = true;
            // 
            // checkBoxEnableSoilTemp
            // 
            this.checkBoxEnableSoilTemp.AutoSize = true;
            this.checkBoxEnableSoilTemp.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkBoxEnableSoilTemp.Location = new System.Drawing.Point(17, 216);
            this.checkBoxEnableSoilTemp.Name = "checkBoxEnableSoilTemp";
            this.checkBoxEnableSoilTemp.Size = new System.Drawing.Size(91, 20);
            this.checkBoxEnableSoilTemp.TabIndex = 240;
            this.checkBoxEnableSoilTemp.Text = "土壤温度";
            this.checkBoxEnableSoilTemp.UseVisualStyleBackColor = true;
            // 
            // checkBoxEnableAirBaro
            // 
            this.checkBoxEnableAirBaro.AutoSize = true;
            this.checkBoxEnableAirBaro.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkBoxEnableAirBaro.Location = new System.Drawing.Point(17, 112);
            this.checkBoxEnableAirBaro.Name = "checkBoxEnableAirBaro";
            this.checkBoxEnableAirBaro.Size = new System.Drawing.Size(59, 20);
            this.checkBoxEnableAirBaro.TabIndex = 237;
            this.checkBoxEnableAirBaro.Text = "气压";
            this.checkBoxEnableAirBaro.UseVisualStyleBackColor = true;
            // 
            // checkBoxEnableCO2
            // 
            this.checkBoxEnableCO2.AutoSize = true;
            this.checkBoxEnableCO2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkBoxEnableCO2.Location = new System.Drawing.Point(17, 182);
            this.checkBoxEnableCO2.Name = "checkBoxEnableCO2";
            this.checkBoxEnableCO2.Size = new System.Drawing.Size(91, 20);
            this.checkBoxEnableCO2.TabIndex = 239;
            this.checkBoxEnableCO2.Text = "二氧化碳";
            this.checkBoxEnableCO2.UseVisualStyleBackColor = true;
            // 
            // checkBoxEnableSunLightHi
            // 
            this.checkBoxEnableSunLightHi.AutoSize = true;
            this.checkBoxEnableSunLightHi.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkBoxEnableSunLightHi.Location = new System.Drawing.Point(17, 146);
            this.checkBoxEnableSunLightHi.Name = "checkBoxEnableSunLightHi";
            this.checkBoxEnableSunLightHi.Size = new System.Drawing.Size(107, 20);
            this.checkBoxEnableSunLightHi.TabIndex = 238;
            this.checkBoxEnableSunLightHi.Text = "光照高16位";
            this.checkBoxEnableSunLightHi.UseVisualStyleBackColor = true;
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label57.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.label57.Location = new System.Drawing.Point(18, 12);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(226, 21);
            this.label57.TabIndex = 161;
            this.label57.Text = "集成式气象站DAISY10";
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(204, 298);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(11, 12);
            this.label45.TabIndex = 197;
            this.label45.Text = "%";
            // 
            // comboBoxRadioRfPower
            // 
            this.comboBoxRadioRfPower.FormattingEnabled = true;
            this.comboBoxRadioRfPower.Location = new System.Drawing.Point(92, 267);
            this.comboBoxRadioRfPower.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxRadioRfPower.Name = "comboBoxRadioRfPower";
            this.comboBoxRadioRfPower.Size = new System.Drawing.Size(133, 20);
            this.comboBoxRadioRfPower.TabIndex = 231;
            // 
            // buttonGetRadioCfg
            // 
            this.buttonGetRadioCfg.Location = new System.Drawing.Point(21, 130);
            this.buttonGetRadioCfg.Margin = new System.Windows.Forms.Padding(2);
            this.buttonGetRadioCfg.Name = "buttonGetRadioCfg";
            this.buttonGetRadioCfg.Size = new System.Drawing.Size(95, 21);
            this.buttonGetRadioCfg.TabIndex = 230;
            this.buttonGetRadioCfg.Text = "读取";
            this.buttonGetRadioCfg.UseVisualStyleBackColor = true;
            this.buttonGetRadioCfg.Click += new System.EventHandler(this.buttonGetRadioCfg_Click);
            // 
            // comboBoxRadioRfFreq
            // 
            this.comboBoxRadioRfFreq.FormattingEnabled = true;
            this.comboBoxRadioRfFreq.Location = new System.Drawing.Point(92, 230);
            this.comboBoxRadioRfFreq.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxRadioRfFreq.Name = "comboBoxRadioRfFreq";
            this.comboBoxRadioRfFreq.Size = new System.Drawing.Size(133, 20);
            this.comboBoxRadioRfFreq.TabIndex = 227;
            // 
            // comboBoxRadioSyncWord
            // 
            this.comboBoxRadioSyncWord.FormattingEnabled = true;
            this.comboBoxRadioSyncWord.Location = new System.Drawing.Point(92, 164);
            this.comboBoxRadioSyncWord.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxRadioSyncWord.Name = "comboBoxRadioSyncWord";
            this.comboBoxRadioSyncWord.Size = new System.Drawing.Size(133, 20);
            this.comboBoxRadioSyncWord.TabIndex = 221;
            // 
            // buttonSetRadioCfg
            // 
            this.buttonSetRadioCfg.Location = new System.Drawing.Point(134, 130);
            this.buttonSetRadioCfg.Margin = new System.Windows.Forms.Padding(2);
            this.buttonSetRadioCfg.Name = "buttonSetRadioCfg";
            this.buttonSetRadioCfg.Size = new System.Drawing.Size(91, 21);
            this.buttonSetRadioCfg.TabIndex = 233;
            this.buttonSetRadioCfg.Text = "设置";
            this.buttonSetRadioCfg.UseVisualStyleBackColor = true;
            this.buttonSetRadioCfg.Click += new System.EventHandler(this.buttonSetRadioCfg_Click);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(16, 202);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(53, 12);
            this.label13.TabIndex = 211;
            this.label13.Text = "网络地址";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(16, 234);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(29, 12);
            this.label16.TabIndex = 210;
            this.label16.Text = "信道";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(16, 271);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(53, 12);
            this.label17.TabIndex = 209;
            this.label17.Text = "发射功率";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(16, 167);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(41, 12);
            this.label18.TabIndex = 208;
            this.label18.Text = "网络ID";
            // 
            // groupBoxWireless
            // 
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
            this.groupBoxWireless.Location = new System.Drawing.Point(536, 257);
            this.groupBoxWireless.Name = "groupBoxWireless";
            this.groupBoxWireless.Size = new System.Drawing.Size(271, 470);
            this.groupBoxWireless.TabIndex = 234;
            this.groupBoxWireless.TabStop = false;
            this.groupBoxWireless.Text = "无线通信";
            // 
            // comboBoxRadioModemBW
            // 
            this.comboBoxRadioModemBW.FormattingEnabled = true;
            this.comboBoxRadioModemBW.Location = new System.Drawing.Point(92, 338);
            this.comboBoxRadioModemBW.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxRadioModemBW.Name = "comboBoxRadioModemBW";
            this.comboBoxRadioModemBW.Size = new System.Drawing.Size(133, 20);
            this.comboBoxRadioModemBW.TabIndex = 245;
            // 
            // comboBoxRadioModemSF
            // 
            this.comboBoxRadioModemSF.FormattingEnabled = true;
            this.comboBoxRadioModemSF.Location = new System.Drawing.Point(92, 305);
            this.comboBoxRadioModemSF.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxRadioModemSF.Name = "comboBoxRadioModemSF";
            this.comboBoxRadioModemSF.Size = new System.Drawing.Size(133, 20);
            this.comboBoxRadioModemSF.TabIndex = 242;
            // 
            // comboBoxRadioModemCR
            // 
            this.comboBoxRadioModemCR.FormattingEnabled = true;
            this.comboBoxRadioModemCR.Location = new System.Drawing.Point(92, 371);
            this.comboBoxRadioModemCR.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxRadioModemCR.Name = "comboBoxRadioModemCR";
            this.comboBoxRadioModemCR.Size = new System.Drawing.Size(133, 20);
            this.comboBoxRadioModemCR.TabIndex = 243;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(16, 308);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 12);
            this.label9.TabIndex = 238;
            this.label9.Text = "扩频因子";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(16, 412);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(65, 12);
            this.label11.TabIndex = 239;
            this.label11.Text = "前导码数量";
            // 
            // comboBoxRadioPktPreambleLen
            // 
            this.comboBoxRadioPktPreambleLen.FormattingEnabled = true;
            this.comboBoxRadioPktPreambleLen.Location = new System.Drawing.Point(92, 408);
            this.comboBoxRadioPktPreambleLen.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxRadioPktPreambleLen.Name = "comboBoxRadioPktPreambleLen";
            this.comboBoxRadioPktPreambleLen.Size = new System.Drawing.Size(133, 20);
            this.comboBoxRadioPktPreambleLen.TabIndex = 244;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(16, 375);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(41, 12);
            this.label12.TabIndex = 240;
            this.label12.Text = "编码率";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(16, 343);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(29, 12);
            this.label15.TabIndex = 241;
            this.label15.Text = "带宽";
            // 
            // comboBoxRadioAddress
            // 
            this.comboBoxRadioAddress.FormattingEnabled = true;
            this.comboBoxRadioAddress.Location = new System.Drawing.Point(92, 197);
            this.comboBoxRadioAddress.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxRadioAddress.Name = "comboBoxRadioAddress";
            this.comboBoxRadioAddress.Size = new System.Drawing.Size(133, 20);
            this.comboBoxRadioAddress.TabIndex = 237;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.label21.Location = new System.Drawing.Point(214, 95);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(17, 12);
            this.label21.TabIndex = 236;
            this.label21.Text = "db";
            // 
            // textBoxSNRPkt
            // 
            this.textBoxSNRPkt.Location = new System.Drawing.Point(92, 92);
            this.textBoxSNRPkt.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxSNRPkt.Name = "textBoxSNRPkt";
            this.textBoxSNRPkt.ReadOnly = true;
            this.textBoxSNRPkt.Size = new System.Drawing.Size(117, 21);
            this.textBoxSNRPkt.TabIndex = 234;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(16, 95);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(59, 12);
            this.label22.TabIndex = 235;
            this.label22.Text = "SNR信噪比";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.label19.Location = new System.Drawing.Point(214, 49);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(23, 12);
            this.label19.TabIndex = 210;
            this.label19.Text = "dbm";
            // 
            // textBoxRSSIPkt
            // 
            this.textBoxRSSIPkt.Location = new System.Drawing.Point(92, 46);
            this.textBoxRSSIPkt.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxRSSIPkt.Name = "textBoxRSSIPkt";
            this.textBoxRSSIPkt.ReadOnly = true;
            this.textBoxRSSIPkt.Size = new System.Drawing.Size(117, 21);
            this.textBoxRSSIPkt.TabIndex = 208;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(16, 49);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(77, 12);
            this.label20.TabIndex = 209;
            this.label20.Text = "RSSI信号强度";
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dataGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridView.Location = new System.Drawing.Point(8, 48);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowTemplate.Height = 23;
            this.dataGridView.Size = new System.Drawing.Size(492, 413);
            this.dataGridView.TabIndex = 235;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.buttonGetParamTypes);
            this.groupBox3.Controls.Add(this.dataGridView);
            this.groupBox3.Controls.Add(this.buttonSetParamTypes);
            this.groupBox3.Location = new System.Drawing.Point(22, 257);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(508, 470);
            this.groupBox3.TabIndex = 236;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "实时数据与寄存器配置";
            // 
            // buttonGetParamTypes
            // 
            this.buttonGetParamTypes.Location = new System.Drawing.Point(8, 22);
            this.buttonGetParamTypes.Margin = new System.Windows.Forms.Padding(2);
            this.buttonGetParamTypes.Name = "buttonGetParamTypes";
            this.buttonGetParamTypes.Size = new System.Drawing.Size(86, 21);
            this.buttonGetParamTypes.TabIndex = 237;
            this.buttonGetParamTypes.Text = "读取";
            this.buttonGetParamTypes.UseVisualStyleBackColor = true;
            this.buttonGetParamTypes.Click += new System.EventHandler(this.buttonGetParamTypes_Click);
            // 
            // buttonSetParamTypes
            // 
            this.buttonSetParamTypes.Location = new System.Drawing.Point(102, 22);
            this.buttonSetParamTypes.Margin = new System.Windows.Forms.Padding(2);
            this.buttonSetParamTypes.Name = "buttonSetParamTypes";
            this.buttonSetParamTypes.Size = new System.Drawing.Size(91, 21);
            this.buttonSetParamTypes.TabIndex = 238;
            this.buttonSetParamTypes.Text = "设置";
            this.buttonSetParamTypes.UseVisualStyleBackColor = true;
            this.buttonSetParamTypes.Click += new System.EventHandler(this.buttonSetParamTypes_Click);
            // 
            // UCDAISY10
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBoxWireless);
            this.Controls.Add(this.label45);
            this.Controls.Add(this.label57);
            this.Controls.Add(this.groupBoxFactoryConfig);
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
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "UCDAISY10";
            this.Size = new System.Drawing.Size(1314, 1017);
            this.Load += new System.EventHandler(this.UCDAISY10_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBoxFactoryConfig.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBoxWireless.ResumeLayout(false);
            this.groupBoxWireless.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.groupBox3.ResumeLayout(false);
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
        private System.Windows.Forms.Label label70;
        private System.Windows.Forms.Label label71;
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
    }
}
