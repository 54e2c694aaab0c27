namespace Com.DrasaRen.MSOneSet.GUI.DigiTH {
    partial class UCDigiTH {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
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
            this.label2 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.textBoxUsartAddress = new System.Windows.Forms.TextBox();
            this.label70 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.comboBoxUsartProtocol = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBoxUsartBaudrate = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBoxUsartDataBits = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBoxUsartParity = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.comboBoxUsartStopBits = new System.Windows.Forms.ComboBox();
            this.textBoxUsartResponseDelay = new System.Windows.Forms.TextBox();
            this.textBoxUsartActiveOutputInterval = new System.Windows.Forms.TextBox();
            this.buttonSetUsart = new System.Windows.Forms.Button();
            this.buttonGetUsart = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.buttonRefreshAllParams = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.buttonGetMeas = new System.Windows.Forms.Button();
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
            this.groupBoxFactoryConfig = new System.Windows.Forms.GroupBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.buttonSetAll2 = new System.Windows.Forms.Button();
            this.buttonGetAqParamType0 = new System.Windows.Forms.Button();
            this.buttonSetAqParamType0 = new System.Windows.Forms.Button();
            this.comboBoxAQParamType0 = new System.Windows.Forms.ComboBox();
            this.buttonGetAqParamType1 = new System.Windows.Forms.Button();
            this.buttonSetAqParamType1 = new System.Windows.Forms.Button();
            this.comboBoxAQParamType1 = new System.Windows.Forms.ComboBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.buttonSetAll1 = new System.Windows.Forms.Button();
            this.buttonGetSensorType = new System.Windows.Forms.Button();
            this.buttonSetSensorType = new System.Windows.Forms.Button();
            this.comboBoxSensorType = new System.Windows.Forms.ComboBox();
            this.buttonGetOutputType = new System.Windows.Forms.Button();
            this.buttonSetOutputType = new System.Windows.Forms.Button();
            this.comboBoxOutputType = new System.Windows.Forms.ComboBox();
            this.buttonGetMSUpperRange = new System.Windows.Forms.Button();
            this.buttonSetMSUpperRange = new System.Windows.Forms.Button();
            this.comboBoxMSUpperRange = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.buttonDacModeNormal = new System.Windows.Forms.Button();
            this.label34 = new System.Windows.Forms.Label();
            this.buttonDacModeMin = new System.Windows.Forms.Button();
            this.buttonDacModeMax = new System.Windows.Forms.Button();
            this.buttonUnlock = new System.Windows.Forms.Button();
            this.label20 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.nudIHIM = new System.Windows.Forms.NumericUpDown();
            this.nudILOM = new System.Windows.Forms.NumericUpDown();
            this.nudIHIT = new System.Windows.Forms.NumericUpDown();
            this.nudILOT = new System.Windows.Forms.NumericUpDown();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.nudVHIM = new System.Windows.Forms.NumericUpDown();
            this.nudVLOM = new System.Windows.Forms.NumericUpDown();
            this.nudVHIT = new System.Windows.Forms.NumericUpDown();
            this.button1 = new System.Windows.Forms.Button();
            this.nudVLOT = new System.Windows.Forms.NumericUpDown();
            this.label24 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBoxFactoryConfig.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudIHIM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudILOM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudIHIT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudILOT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVHIM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVLOM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVHIT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVLOT)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonStartComm
            // 
            this.buttonStartComm.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonStartComm.Location = new System.Drawing.Point(648, 59);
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
            this.buttonStopComm.Location = new System.Drawing.Point(697, 59);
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
            this.textBoxCommParams.Location = new System.Drawing.Point(109, 59);
            this.textBoxCommParams.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxCommParams.Name = "textBoxCommParams";
            this.textBoxCommParams.ReadOnly = true;
            this.textBoxCommParams.Size = new System.Drawing.Size(535, 21);
            this.textBoxCommParams.TabIndex = 4;
            // 
            // textBoxCurrentStatus
            // 
            this.textBoxCurrentStatus.Location = new System.Drawing.Point(109, 86);
            this.textBoxCurrentStatus.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxCurrentStatus.Name = "textBoxCurrentStatus";
            this.textBoxCurrentStatus.ReadOnly = true;
            this.textBoxCurrentStatus.Size = new System.Drawing.Size(470, 21);
            this.textBoxCurrentStatus.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(27, 91);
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
            this.groupBox1.Location = new System.Drawing.Point(19, 126);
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
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label23);
            this.groupBox2.Controls.Add(this.textBoxUsartAddress);
            this.groupBox2.Controls.Add(this.label70);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label26);
            this.groupBox2.Controls.Add(this.comboBoxUsartProtocol);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.comboBoxUsartBaudrate);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.comboBoxUsartDataBits);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.comboBoxUsartParity);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.comboBoxUsartStopBits);
            this.groupBox2.Controls.Add(this.textBoxUsartResponseDelay);
            this.groupBox2.Controls.Add(this.textBoxUsartActiveOutputInterval);
            this.groupBox2.Controls.Add(this.buttonSetUsart);
            this.groupBox2.Controls.Add(this.buttonGetUsart);
            this.groupBox2.Location = new System.Drawing.Point(362, 126);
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
            this.label71.Location = new System.Drawing.Point(319, 71);
            this.label71.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(28, 12);
            this.label71.TabIndex = 168;
            this.label71.Text = "x1秒";
            this.label71.Visible = false;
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
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(176, 71);
            this.label23.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(101, 12);
            this.label23.TabIndex = 167;
            this.label23.Text = "主动输出时间间隔";
            this.label23.Visible = false;
            // 
            // textBoxUsartAddress
            // 
            this.textBoxUsartAddress.Location = new System.Drawing.Point(65, 18);
            this.textBoxUsartAddress.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxUsartAddress.Name = "textBoxUsartAddress";
            this.textBoxUsartAddress.Size = new System.Drawing.Size(75, 21);
            this.textBoxUsartAddress.TabIndex = 33;
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.Location = new System.Drawing.Point(118, 71);
            this.label70.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(46, 12);
            this.label70.TabIndex = 166;
            this.label70.Text = "x10毫秒";
            this.label70.Visible = false;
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
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(13, 71);
            this.label26.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(53, 12);
            this.label26.TabIndex = 165;
            this.label26.Text = "延时响应";
            this.label26.Visible = false;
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
            // textBoxUsartResponseDelay
            // 
            this.textBoxUsartResponseDelay.Location = new System.Drawing.Point(65, 67);
            this.textBoxUsartResponseDelay.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxUsartResponseDelay.Name = "textBoxUsartResponseDelay";
            this.textBoxUsartResponseDelay.Size = new System.Drawing.Size(49, 21);
            this.textBoxUsartResponseDelay.TabIndex = 39;
            this.textBoxUsartResponseDelay.Visible = false;
            // 
            // textBoxUsartActiveOutputInterval
            // 
            this.textBoxUsartActiveOutputInterval.Location = new System.Drawing.Point(281, 66);
            this.textBoxUsartActiveOutputInterval.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxUsartActiveOutputInterval.Name = "textBoxUsartActiveOutputInterval";
            this.textBoxUsartActiveOutputInterval.Size = new System.Drawing.Size(34, 21);
            this.textBoxUsartActiveOutputInterval.TabIndex = 41;
            this.textBoxUsartActiveOutputInterval.Visible = false;
            // 
            // buttonSetUsart
            // 
            this.buttonSetUsart.Location = new System.Drawing.Point(382, 94);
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
            this.buttonGetUsart.Location = new System.Drawing.Point(334, 94);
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
            this.label14.Location = new System.Drawing.Point(27, 63);
            this.label14.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(53, 12);
            this.label14.TabIndex = 117;
            this.label14.Text = "通信参数";
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(584, 85);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(60, 22);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar.TabIndex = 118;
            // 
            // buttonRefreshAllParams
            // 
            this.buttonRefreshAllParams.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonRefreshAllParams.Location = new System.Drawing.Point(744, 59);
            this.buttonRefreshAllParams.Margin = new System.Windows.Forms.Padding(2);
            this.buttonRefreshAllParams.Name = "buttonRefreshAllParams";
            this.buttonRefreshAllParams.Size = new System.Drawing.Size(44, 48);
            this.buttonRefreshAllParams.TabIndex = 149;
            this.buttonRefreshAllParams.Text = "刷新所有";
            this.buttonRefreshAllParams.UseVisualStyleBackColor = true;
            this.buttonRefreshAllParams.Click += new System.EventHandler(this.buttonRefreshAllParams_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.buttonGetMeas);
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
            this.groupBox3.Location = new System.Drawing.Point(19, 256);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(325, 142);
            this.groupBox3.TabIndex = 150;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "数据测量及校准";
            // 
            // buttonGetMeas
            // 
            this.buttonGetMeas.Location = new System.Drawing.Point(17, 20);
            this.buttonGetMeas.Margin = new System.Windows.Forms.Padding(2);
            this.buttonGetMeas.Name = "buttonGetMeas";
            this.buttonGetMeas.Size = new System.Drawing.Size(44, 23);
            this.buttonGetMeas.TabIndex = 162;
            this.buttonGetMeas.Text = "读取";
            this.buttonGetMeas.UseVisualStyleBackColor = true;
            this.buttonGetMeas.Click += new System.EventHandler(this.buttonGetMeas_Click);
            // 
            // labelTempUnitDew
            // 
            this.labelTempUnitDew.AutoSize = true;
            this.labelTempUnitDew.Location = new System.Drawing.Point(54, 108);
            this.labelTempUnitDew.Name = "labelTempUnitDew";
            this.labelTempUnitDew.Size = new System.Drawing.Size(17, 12);
            this.labelTempUnitDew.TabIndex = 172;
            this.labelTempUnitDew.Text = "℃";
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(54, 81);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(14, 12);
            this.label41.TabIndex = 170;
            this.label41.Text = "%";
            // 
            // labelTempUnitTemp
            // 
            this.labelTempUnitTemp.AutoSize = true;
            this.labelTempUnitTemp.Location = new System.Drawing.Point(54, 53);
            this.labelTempUnitTemp.Name = "labelTempUnitTemp";
            this.labelTempUnitTemp.Size = new System.Drawing.Size(17, 12);
            this.labelTempUnitTemp.TabIndex = 168;
            this.labelTempUnitTemp.Text = "℃";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(136, 24);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(29, 12);
            this.label21.TabIndex = 161;
            this.label21.Text = "数据";
            // 
            // textBoxMSVDew
            // 
            this.textBoxMSVDew.Location = new System.Drawing.Point(115, 104);
            this.textBoxMSVDew.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxMSVDew.Name = "textBoxMSVDew";
            this.textBoxMSVDew.ReadOnly = true;
            this.textBoxMSVDew.Size = new System.Drawing.Size(75, 21);
            this.textBoxMSVDew.TabIndex = 161;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(19, 108);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(29, 12);
            this.label29.TabIndex = 162;
            this.label29.Text = "露点";
            // 
            // textBoxMSVHumi
            // 
            this.textBoxMSVHumi.Location = new System.Drawing.Point(115, 77);
            this.textBoxMSVHumi.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxMSVHumi.Name = "textBoxMSVHumi";
            this.textBoxMSVHumi.ReadOnly = true;
            this.textBoxMSVHumi.Size = new System.Drawing.Size(75, 21);
            this.textBoxMSVHumi.TabIndex = 158;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(19, 81);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(29, 12);
            this.label27.TabIndex = 159;
            this.label27.Text = "湿度";
            // 
            // textBoxMSVTemp
            // 
            this.textBoxMSVTemp.Location = new System.Drawing.Point(115, 49);
            this.textBoxMSVTemp.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxMSVTemp.Name = "textBoxMSVTemp";
            this.textBoxMSVTemp.ReadOnly = true;
            this.textBoxMSVTemp.Size = new System.Drawing.Size(75, 21);
            this.textBoxMSVTemp.TabIndex = 151;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(19, 53);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(29, 12);
            this.label9.TabIndex = 154;
            this.label9.Text = "温度";
            // 
            // groupBoxFactoryConfig
            // 
            this.groupBoxFactoryConfig.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.groupBoxFactoryConfig.Controls.Add(this.groupBox6);
            this.groupBoxFactoryConfig.Controls.Add(this.groupBox5);
            this.groupBoxFactoryConfig.Controls.Add(this.label11);
            this.groupBoxFactoryConfig.Controls.Add(this.label12);
            this.groupBoxFactoryConfig.Controls.Add(this.label13);
            this.groupBoxFactoryConfig.Controls.Add(this.label15);
            this.groupBoxFactoryConfig.Controls.Add(this.label31);
            this.groupBoxFactoryConfig.Controls.Add(this.label32);
            this.groupBoxFactoryConfig.Controls.Add(this.label33);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonDacModeNormal);
            this.groupBoxFactoryConfig.Controls.Add(this.label34);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonDacModeMin);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonDacModeMax);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonUnlock);
            this.groupBoxFactoryConfig.Controls.Add(this.label20);
            this.groupBoxFactoryConfig.Controls.Add(this.label22);
            this.groupBoxFactoryConfig.Controls.Add(this.label19);
            this.groupBoxFactoryConfig.Controls.Add(this.label18);
            this.groupBoxFactoryConfig.Controls.Add(this.nudIHIM);
            this.groupBoxFactoryConfig.Controls.Add(this.nudILOM);
            this.groupBoxFactoryConfig.Controls.Add(this.nudIHIT);
            this.groupBoxFactoryConfig.Controls.Add(this.nudILOT);
            this.groupBoxFactoryConfig.Controls.Add(this.label17);
            this.groupBoxFactoryConfig.Controls.Add(this.label16);
            this.groupBoxFactoryConfig.Controls.Add(this.nudVHIM);
            this.groupBoxFactoryConfig.Controls.Add(this.nudVLOM);
            this.groupBoxFactoryConfig.Controls.Add(this.nudVHIT);
            this.groupBoxFactoryConfig.Controls.Add(this.button1);
            this.groupBoxFactoryConfig.Controls.Add(this.nudVLOT);
            this.groupBoxFactoryConfig.Location = new System.Drawing.Point(263, 467);
            this.groupBoxFactoryConfig.Name = "groupBoxFactoryConfig";
            this.groupBoxFactoryConfig.Size = new System.Drawing.Size(564, 393);
            this.groupBoxFactoryConfig.TabIndex = 159;
            this.groupBoxFactoryConfig.TabStop = false;
            this.groupBoxFactoryConfig.Text = "工厂设置";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.buttonSetAll2);
            this.groupBox6.Controls.Add(this.buttonGetAqParamType0);
            this.groupBox6.Controls.Add(this.buttonSetAqParamType0);
            this.groupBox6.Controls.Add(this.comboBoxAQParamType0);
            this.groupBox6.Controls.Add(this.buttonGetAqParamType1);
            this.groupBox6.Controls.Add(this.buttonSetAqParamType1);
            this.groupBox6.Controls.Add(this.comboBoxAQParamType1);
            this.groupBox6.Location = new System.Drawing.Point(277, 67);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(250, 126);
            this.groupBox6.TabIndex = 216;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "设置";
            // 
            // buttonSetAll2
            // 
            this.buttonSetAll2.Location = new System.Drawing.Point(6, 19);
            this.buttonSetAll2.Margin = new System.Windows.Forms.Padding(2);
            this.buttonSetAll2.Name = "buttonSetAll2";
            this.buttonSetAll2.Size = new System.Drawing.Size(207, 21);
            this.buttonSetAll2.TabIndex = 175;
            this.buttonSetAll2.Text = "选好以下三个，点此可全设";
            this.buttonSetAll2.UseVisualStyleBackColor = true;
            this.buttonSetAll2.Click += new System.EventHandler(this.buttonSetAll2_Click);
            // 
            // buttonGetAqParamType0
            // 
            this.buttonGetAqParamType0.Location = new System.Drawing.Point(6, 49);
            this.buttonGetAqParamType0.Margin = new System.Windows.Forms.Padding(2);
            this.buttonGetAqParamType0.Name = "buttonGetAqParamType0";
            this.buttonGetAqParamType0.Size = new System.Drawing.Size(74, 21);
            this.buttonGetAqParamType0.TabIndex = 166;
            this.buttonGetAqParamType0.Text = "模拟输出1";
            this.buttonGetAqParamType0.UseVisualStyleBackColor = true;
            this.buttonGetAqParamType0.Click += new System.EventHandler(this.buttonGetAqParamType0_Click);
            // 
            // buttonSetAqParamType0
            // 
            this.buttonSetAqParamType0.Location = new System.Drawing.Point(188, 49);
            this.buttonSetAqParamType0.Margin = new System.Windows.Forms.Padding(2);
            this.buttonSetAqParamType0.Name = "buttonSetAqParamType0";
            this.buttonSetAqParamType0.Size = new System.Drawing.Size(58, 21);
            this.buttonSetAqParamType0.TabIndex = 168;
            this.buttonSetAqParamType0.Text = "设置";
            this.buttonSetAqParamType0.UseVisualStyleBackColor = true;
            this.buttonSetAqParamType0.Click += new System.EventHandler(this.buttonSetAqParamType0_Click);
            // 
            // comboBoxAQParamType0
            // 
            this.comboBoxAQParamType0.FormattingEnabled = true;
            this.comboBoxAQParamType0.Location = new System.Drawing.Point(84, 50);
            this.comboBoxAQParamType0.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxAQParamType0.Name = "comboBoxAQParamType0";
            this.comboBoxAQParamType0.Size = new System.Drawing.Size(98, 20);
            this.comboBoxAQParamType0.TabIndex = 44;
            // 
            // buttonGetAqParamType1
            // 
            this.buttonGetAqParamType1.Location = new System.Drawing.Point(6, 74);
            this.buttonGetAqParamType1.Margin = new System.Windows.Forms.Padding(2);
            this.buttonGetAqParamType1.Name = "buttonGetAqParamType1";
            this.buttonGetAqParamType1.Size = new System.Drawing.Size(74, 21);
            this.buttonGetAqParamType1.TabIndex = 170;
            this.buttonGetAqParamType1.Text = "模拟输出2";
            this.buttonGetAqParamType1.UseVisualStyleBackColor = true;
            this.buttonGetAqParamType1.Click += new System.EventHandler(this.buttonGetAqParamType1_Click);
            // 
            // buttonSetAqParamType1
            // 
            this.buttonSetAqParamType1.Location = new System.Drawing.Point(188, 74);
            this.buttonSetAqParamType1.Margin = new System.Windows.Forms.Padding(2);
            this.buttonSetAqParamType1.Name = "buttonSetAqParamType1";
            this.buttonSetAqParamType1.Size = new System.Drawing.Size(58, 21);
            this.buttonSetAqParamType1.TabIndex = 171;
            this.buttonSetAqParamType1.Text = "设置";
            this.buttonSetAqParamType1.UseVisualStyleBackColor = true;
            this.buttonSetAqParamType1.Click += new System.EventHandler(this.buttonSetAqParamType1_Click);
            // 
            // comboBoxAQParamType1
            // 
            this.comboBoxAQParamType1.FormattingEnabled = true;
            this.comboBoxAQParamType1.Location = new System.Drawing.Point(84, 75);
            this.comboBoxAQParamType1.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxAQParamType1.Name = "comboBoxAQParamType1";
            this.comboBoxAQParamType1.Size = new System.Drawing.Size(98, 20);
            this.comboBoxAQParamType1.TabIndex = 169;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.buttonSetAll1);
            this.groupBox5.Controls.Add(this.buttonGetSensorType);
            this.groupBox5.Controls.Add(this.buttonSetSensorType);
            this.groupBox5.Controls.Add(this.comboBoxSensorType);
            this.groupBox5.Controls.Add(this.buttonGetOutputType);
            this.groupBox5.Controls.Add(this.buttonSetOutputType);
            this.groupBox5.Controls.Add(this.comboBoxOutputType);
            this.groupBox5.Controls.Add(this.buttonGetMSUpperRange);
            this.groupBox5.Controls.Add(this.buttonSetMSUpperRange);
            this.groupBox5.Controls.Add(this.comboBoxMSUpperRange);
            this.groupBox5.Location = new System.Drawing.Point(14, 67);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(250, 126);
            this.groupBox5.TabIndex = 215;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "设置";
            // 
            // buttonSetAll1
            // 
            this.buttonSetAll1.Location = new System.Drawing.Point(6, 19);
            this.buttonSetAll1.Margin = new System.Windows.Forms.Padding(2);
            this.buttonSetAll1.Name = "buttonSetAll1";
            this.buttonSetAll1.Size = new System.Drawing.Size(207, 21);
            this.buttonSetAll1.TabIndex = 175;
            this.buttonSetAll1.Text = "选好以下三个，点此可全设";
            this.buttonSetAll1.UseVisualStyleBackColor = true;
            this.buttonSetAll1.Click += new System.EventHandler(this.buttonSetAll1_Click);
            // 
            // buttonGetSensorType
            // 
            this.buttonGetSensorType.Location = new System.Drawing.Point(6, 49);
            this.buttonGetSensorType.Margin = new System.Windows.Forms.Padding(2);
            this.buttonGetSensorType.Name = "buttonGetSensorType";
            this.buttonGetSensorType.Size = new System.Drawing.Size(74, 21);
            this.buttonGetSensorType.TabIndex = 166;
            this.buttonGetSensorType.Text = "气压传感器类型";
            this.buttonGetSensorType.UseVisualStyleBackColor = true;
            this.buttonGetSensorType.Click += new System.EventHandler(this.buttonGetSensorType_Click);
            // 
            // buttonSetSensorType
            // 
            this.buttonSetSensorType.Location = new System.Drawing.Point(188, 49);
            this.buttonSetSensorType.Margin = new System.Windows.Forms.Padding(2);
            this.buttonSetSensorType.Name = "buttonSetSensorType";
            this.buttonSetSensorType.Size = new System.Drawing.Size(58, 21);
            this.buttonSetSensorType.TabIndex = 168;
            this.buttonSetSensorType.Text = "设置";
            this.buttonSetSensorType.UseVisualStyleBackColor = true;
            this.buttonSetSensorType.Click += new System.EventHandler(this.buttonSetSensorType_Click);
            // 
            // comboBoxSensorType
            // 
            this.comboBoxSensorType.FormattingEnabled = true;
            this.comboBoxSensorType.Location = new System.Drawing.Point(84, 50);
            this.comboBoxSensorType.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxSensorType.Name = "comboBoxSensorType";
            this.comboBoxSensorType.Size = new System.Drawing.Size(98, 20);
            this.comboBoxSensorType.TabIndex = 44;
            // 
            // buttonGetOutputType
            // 
            this.buttonGetOutputType.Location = new System.Drawing.Point(6, 74);
            this.buttonGetOutputType.Margin = new System.Windows.Forms.Padding(2);
            this.buttonGetOutputType.Name = "buttonGetOutputType";
            this.buttonGetOutputType.Size = new System.Drawing.Size(74, 21);
            this.buttonGetOutputType.TabIndex = 170;
            this.buttonGetOutputType.Text = "输出类型";
            this.buttonGetOutputType.UseVisualStyleBackColor = true;
            this.buttonGetOutputType.Click += new System.EventHandler(this.buttonGetOutputType_Click);
            // 
            // buttonSetOutputType
            // 
            this.buttonSetOutputType.Location = new System.Drawing.Point(188, 74);
            this.buttonSetOutputType.Margin = new System.Windows.Forms.Padding(2);
            this.buttonSetOutputType.Name = "buttonSetOutputType";
            this.buttonSetOutputType.Size = new System.Drawing.Size(58, 21);
            this.buttonSetOutputType.TabIndex = 171;
            this.buttonSetOutputType.Text = "设置";
            this.buttonSetOutputType.UseVisualStyleBackColor = true;
            this.buttonSetOutputType.Click += new System.EventHandler(this.buttonSetOutputType_Click);
            // 
            // comboBoxOutputType
            // 
            this.comboBoxOutputType.FormattingEnabled = true;
            this.comboBoxOutputType.Location = new System.Drawing.Point(84, 75);
            this.comboBoxOutputType.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxOutputType.Name = "comboBoxOutputType";
            this.comboBoxOutputType.Size = new System.Drawing.Size(98, 20);
            this.comboBoxOutputType.TabIndex = 169;
            // 
            // buttonGetMSUpperRange
            // 
            this.buttonGetMSUpperRange.Location = new System.Drawing.Point(6, 99);
            this.buttonGetMSUpperRange.Margin = new System.Windows.Forms.Padding(2);
            this.buttonGetMSUpperRange.Name = "buttonGetMSUpperRange";
            this.buttonGetMSUpperRange.Size = new System.Drawing.Size(74, 21);
            this.buttonGetMSUpperRange.TabIndex = 173;
            this.buttonGetMSUpperRange.Text = "温度量程";
            this.buttonGetMSUpperRange.UseVisualStyleBackColor = true;
            this.buttonGetMSUpperRange.Click += new System.EventHandler(this.buttonGetMSUpperRange_Click);
            // 
            // buttonSetMSUpperRange
            // 
            this.buttonSetMSUpperRange.Location = new System.Drawing.Point(188, 99);
            this.buttonSetMSUpperRange.Margin = new System.Windows.Forms.Padding(2);
            this.buttonSetMSUpperRange.Name = "buttonSetMSUpperRange";
            this.buttonSetMSUpperRange.Size = new System.Drawing.Size(58, 21);
            this.buttonSetMSUpperRange.TabIndex = 174;
            this.buttonSetMSUpperRange.Text = "设置";
            this.buttonSetMSUpperRange.UseVisualStyleBackColor = true;
            this.buttonSetMSUpperRange.Click += new System.EventHandler(this.buttonSetMSUpperRange_Click);
            // 
            // comboBoxMSUpperRange
            // 
            this.comboBoxMSUpperRange.FormattingEnabled = true;
            this.comboBoxMSUpperRange.Location = new System.Drawing.Point(84, 100);
            this.comboBoxMSUpperRange.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxMSUpperRange.Name = "comboBoxMSUpperRange";
            this.comboBoxMSUpperRange.Size = new System.Drawing.Size(98, 20);
            this.comboBoxMSUpperRange.TabIndex = 172;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(326, 369);
            this.label11.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(50, 12);
            this.label11.TabIndex = 214;
            this.label11.Text = "AQ1满度";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(326, 315);
            this.label12.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(50, 12);
            this.label12.TabIndex = 213;
            this.label12.Text = "AQ1零点";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(325, 342);
            this.label13.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(50, 12);
            this.label13.TabIndex = 212;
            this.label13.Text = "AQ0满度";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(325, 288);
            this.label15.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(50, 12);
            this.label15.TabIndex = 211;
            this.label15.Text = "AQ0零点";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label31.Location = new System.Drawing.Point(198, 365);
            this.label31.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(101, 16);
            this.label31.TabIndex = 208;
            this.label31.Text = "7+ / 8- 棕色";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label32.Location = new System.Drawing.Point(198, 311);
            this.label32.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(101, 16);
            this.label32.TabIndex = 207;
            this.label32.Text = "3+ / 4- 棕色";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label33.Location = new System.Drawing.Point(198, 338);
            this.label33.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(101, 16);
            this.label33.TabIndex = 206;
            this.label33.Text = "5+ / 6- 蓝色";
            // 
            // buttonDacModeNormal
            // 
            this.buttonDacModeNormal.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonDacModeNormal.Location = new System.Drawing.Point(380, 223);
            this.buttonDacModeNormal.Margin = new System.Windows.Forms.Padding(2);
            this.buttonDacModeNormal.Name = "buttonDacModeNormal";
            this.buttonDacModeNormal.Size = new System.Drawing.Size(82, 28);
            this.buttonDacModeNormal.TabIndex = 196;
            this.buttonDacModeNormal.Text = "正常[F7]";
            this.buttonDacModeNormal.UseVisualStyleBackColor = true;
            this.buttonDacModeNormal.Click += new System.EventHandler(this.buttonDacModeNormal_Click);
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label34.Location = new System.Drawing.Point(198, 284);
            this.label34.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(101, 16);
            this.label34.TabIndex = 205;
            this.label34.Text = "1+ / 2- 蓝色";
            // 
            // buttonDacModeMin
            // 
            this.buttonDacModeMin.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonDacModeMin.Location = new System.Drawing.Point(283, 223);
            this.buttonDacModeMin.Margin = new System.Windows.Forms.Padding(2);
            this.buttonDacModeMin.Name = "buttonDacModeMin";
            this.buttonDacModeMin.Size = new System.Drawing.Size(93, 28);
            this.buttonDacModeMin.TabIndex = 195;
            this.buttonDacModeMin.Text = "最小[F6]";
            this.buttonDacModeMin.UseVisualStyleBackColor = true;
            this.buttonDacModeMin.Click += new System.EventHandler(this.buttonDacModeMin_Click);
            // 
            // buttonDacModeMax
            // 
            this.buttonDacModeMax.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonDacModeMax.Location = new System.Drawing.Point(185, 223);
            this.buttonDacModeMax.Margin = new System.Windows.Forms.Padding(2);
            this.buttonDacModeMax.Name = "buttonDacModeMax";
            this.buttonDacModeMax.Size = new System.Drawing.Size(92, 28);
            this.buttonDacModeMax.TabIndex = 194;
            this.buttonDacModeMax.Text = "最大[F5]";
            this.buttonDacModeMax.UseVisualStyleBackColor = true;
            this.buttonDacModeMax.Click += new System.EventHandler(this.buttonDacModeMax_Click);
            // 
            // buttonUnlock
            // 
            this.buttonUnlock.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonUnlock.Location = new System.Drawing.Point(18, 19);
            this.buttonUnlock.Margin = new System.Windows.Forms.Padding(2);
            this.buttonUnlock.Name = "buttonUnlock";
            this.buttonUnlock.Size = new System.Drawing.Size(204, 26);
            this.buttonUnlock.TabIndex = 165;
            this.buttonUnlock.Text = "解锁";
            this.buttonUnlock.UseVisualStyleBackColor = true;
            this.buttonUnlock.Click += new System.EventHandler(this.buttonUnlock_Click);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(13, 369);
            this.label20.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(50, 12);
            this.label20.TabIndex = 189;
            this.label20.Text = "AQ1满度";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(13, 315);
            this.label22.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(50, 12);
            this.label22.TabIndex = 188;
            this.label22.Text = "AQ1零点";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(12, 342);
            this.label19.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(50, 12);
            this.label19.TabIndex = 187;
            this.label19.Text = "AQ0满度";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(12, 288);
            this.label18.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(50, 12);
            this.label18.TabIndex = 186;
            this.label18.Text = "AQ0零点";
            // 
            // nudIHIM
            // 
            this.nudIHIM.Location = new System.Drawing.Point(382, 364);
            this.nudIHIM.Maximum = new decimal(new int[] {
            4095,
            0,
            0,
            0});
            this.nudIHIM.Name = "nudIHIM";
            this.nudIHIM.Size = new System.Drawing.Size(77, 21);
            this.nudIHIM.TabIndex = 185;
            this.nudIHIM.ValueChanged += new System.EventHandler(this.nudIHIM_ValueChanged);
            // 
            // nudILOM
            // 
            this.nudILOM.Location = new System.Drawing.Point(382, 310);
            this.nudILOM.Maximum = new decimal(new int[] {
            4095,
            0,
            0,
            0});
            this.nudILOM.Name = "nudILOM";
            this.nudILOM.Size = new System.Drawing.Size(77, 21);
            this.nudILOM.TabIndex = 184;
            this.nudILOM.ValueChanged += new System.EventHandler(this.nudILOM_ValueChanged);
            // 
            // nudIHIT
            // 
            this.nudIHIT.Location = new System.Drawing.Point(382, 337);
            this.nudIHIT.Maximum = new decimal(new int[] {
            4095,
            0,
            0,
            0});
            this.nudIHIT.Name = "nudIHIT";
            this.nudIHIT.Size = new System.Drawing.Size(77, 21);
            this.nudIHIT.TabIndex = 183;
            this.nudIHIT.ValueChanged += new System.EventHandler(this.nudIHIT_ValueChanged);
            // 
            // nudILOT
            // 
            this.nudILOT.Location = new System.Drawing.Point(382, 283);
            this.nudILOT.Maximum = new decimal(new int[] {
            4095,
            0,
            0,
            0});
            this.nudILOT.Name = "nudILOT";
            this.nudILOT.Size = new System.Drawing.Size(77, 21);
            this.nudILOT.TabIndex = 182;
            this.nudILOT.ValueChanged += new System.EventHandler(this.nudILOT_ValueChanged);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label17.Location = new System.Drawing.Point(355, 262);
            this.label17.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(76, 16);
            this.label17.TabIndex = 181;
            this.label17.Text = "电流校准";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label16.Location = new System.Drawing.Point(62, 262);
            this.label16.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(76, 16);
            this.label16.TabIndex = 44;
            this.label16.Text = "电压校准";
            // 
            // nudVHIM
            // 
            this.nudVHIM.Location = new System.Drawing.Point(84, 364);
            this.nudVHIM.Maximum = new decimal(new int[] {
            4095,
            0,
            0,
            0});
            this.nudVHIM.Name = "nudVHIM";
            this.nudVHIM.Size = new System.Drawing.Size(72, 21);
            this.nudVHIM.TabIndex = 180;
            this.nudVHIM.ValueChanged += new System.EventHandler(this.nudVHIM_ValueChanged);
            // 
            // nudVLOM
            // 
            this.nudVLOM.Location = new System.Drawing.Point(84, 310);
            this.nudVLOM.Maximum = new decimal(new int[] {
            4095,
            0,
            0,
            0});
            this.nudVLOM.Name = "nudVLOM";
            this.nudVLOM.Size = new System.Drawing.Size(72, 21);
            this.nudVLOM.TabIndex = 179;
            this.nudVLOM.ValueChanged += new System.EventHandler(this.nudVLOM_ValueChanged);
            // 
            // nudVHIT
            // 
            this.nudVHIT.Location = new System.Drawing.Point(84, 337);
            this.nudVHIT.Maximum = new decimal(new int[] {
            4095,
            0,
            0,
            0});
            this.nudVHIT.Name = "nudVHIT";
            this.nudVHIT.Size = new System.Drawing.Size(72, 21);
            this.nudVHIT.TabIndex = 178;
            this.nudVHIT.ValueChanged += new System.EventHandler(this.nudVHIT_ValueChanged);
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button1.Location = new System.Drawing.Point(15, 223);
            this.button1.Margin = new System.Windows.Forms.Padding(2);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(166, 28);
            this.button1.TabIndex = 176;
            this.button1.Text = "读取输出校准数据";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.buttonGetDacCalib);
            // 
            // nudVLOT
            // 
            this.nudVLOT.Location = new System.Drawing.Point(84, 283);
            this.nudVLOT.Maximum = new decimal(new int[] {
            4095,
            0,
            0,
            0});
            this.nudVLOT.Name = "nudVLOT";
            this.nudVLOT.Size = new System.Drawing.Size(72, 21);
            this.nudVLOT.TabIndex = 177;
            this.nudVLOT.ValueChanged += new System.EventHandler(this.nudVLOT_ValueChanged);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label24.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.label24.Location = new System.Drawing.Point(25, 12);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(214, 21);
            this.label24.TabIndex = 160;
            this.label24.Text = "温湿度变送器 DigiTH";
            // 
            // UCDigiTH
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.label24);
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
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "UCDigiTH";
            this.Size = new System.Drawing.Size(1154, 863);
            this.Load += new System.EventHandler(this.UCDigiTH_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBoxFactoryConfig.ResumeLayout(false);
            this.groupBoxFactoryConfig.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudIHIM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudILOM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudIHIT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudILOT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVHIM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVLOM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVHIT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVLOT)).EndInit();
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
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.GroupBox groupBoxFactoryConfig;
        private System.Windows.Forms.Button buttonUnlock;
        private System.Windows.Forms.Button buttonSetSensorType;
        private System.Windows.Forms.Button buttonGetSensorType;
        private System.Windows.Forms.ComboBox comboBoxSensorType;
        private System.Windows.Forms.ComboBox comboBoxOutputType;
        private System.Windows.Forms.Button buttonSetOutputType;
        private System.Windows.Forms.Button buttonGetOutputType;
        private System.Windows.Forms.ComboBox comboBoxMSUpperRange;
        private System.Windows.Forms.Button buttonSetMSUpperRange;
        private System.Windows.Forms.Button buttonGetMSUpperRange;
        private System.Windows.Forms.Button buttonSetAll1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.NumericUpDown nudVLOT;
        private System.Windows.Forms.NumericUpDown nudVHIT;
        private System.Windows.Forms.NumericUpDown nudVLOM;
        private System.Windows.Forms.NumericUpDown nudVHIM;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.NumericUpDown nudIHIM;
        private System.Windows.Forms.NumericUpDown nudILOM;
        private System.Windows.Forms.NumericUpDown nudIHIT;
        private System.Windows.Forms.NumericUpDown nudILOT;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Button buttonDacModeMax;
        private System.Windows.Forms.Button buttonDacModeMin;
        private System.Windows.Forms.Button buttonDacModeNormal;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox textBoxMSVDew;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox textBoxMSVHumi;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label labelTempUnitDew;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label labelTempUnitTemp;
        private System.Windows.Forms.Button buttonGetMeas;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Button buttonSetAll2;
        private System.Windows.Forms.Button buttonGetAqParamType0;
        private System.Windows.Forms.Button buttonSetAqParamType0;
        private System.Windows.Forms.ComboBox comboBoxAQParamType0;
        private System.Windows.Forms.Button buttonGetAqParamType1;
        private System.Windows.Forms.Button buttonSetAqParamType1;
        private System.Windows.Forms.ComboBox comboBoxAQParamType1;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label71;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label70;
        private System.Windows.Forms.Label label26;
    }
}
