namespace Com.DrasaRen.MSOneSet.GUI.CD10
{
    partial class UCCD10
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

        private void InitializeComponent()
        {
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
            this.textBoxMSVTemp = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.groupBoxFactoryConfig = new System.Windows.Forms.GroupBox();
            this.label17 = new System.Windows.Forms.Label();
            this.buttonSetAQParamType = new System.Windows.Forms.Button();
            this.buttonGetAQParamType = new System.Windows.Forms.Button();
            this.label58 = new System.Windows.Forms.Label();
            this.label59 = new System.Windows.Forms.Label();
            this.comboBoxAQParam1 = new System.Windows.Forms.ComboBox();
            this.comboBoxAQParam0 = new System.Windows.Forms.ComboBox();
            this.buttonDacModeNormal = new System.Windows.Forms.Button();
            this.buttonSetAll1 = new System.Windows.Forms.Button();
            this.buttonDacModeMin = new System.Windows.Forms.Button();
            this.comboBoxMSUpperRange = new System.Windows.Forms.ComboBox();
            this.buttonDacModeMax = new System.Windows.Forms.Button();
            this.textBoxFactoryRawAD = new System.Windows.Forms.TextBox();
            this.buttonSetMSUpperRange = new System.Windows.Forms.Button();
            this.label21 = new System.Windows.Forms.Label();
            this.buttonGetMSUpperRange = new System.Windows.Forms.Button();
            this.buttonUnlock = new System.Windows.Forms.Button();
            this.label20 = new System.Windows.Forms.Label();
            this.comboBoxOutputType = new System.Windows.Forms.ComboBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.buttonSetOutputType = new System.Windows.Forms.Button();
            this.label18 = new System.Windows.Forms.Label();
            this.buttonGetOutputType = new System.Windows.Forms.Button();
            this.comboBoxSensorType = new System.Windows.Forms.ComboBox();
            this.buttonSetSensorType = new System.Windows.Forms.Button();
            this.label16 = new System.Windows.Forms.Label();
            this.nudIHI = new System.Windows.Forms.NumericUpDown();
            this.buttonGetSensorType = new System.Windows.Forms.Button();
            this.nudILO = new System.Windows.Forms.NumericUpDown();
            this.nudVHI = new System.Windows.Forms.NumericUpDown();
            this.button1 = new System.Windows.Forms.Button();
            this.nudVLO = new System.Windows.Forms.NumericUpDown();
            this.label57 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBoxFactoryConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudIHI)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudILO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVHI)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVLO)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonStartComm
            // 
            this.buttonStartComm.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonStartComm.Location = new System.Drawing.Point(647, 49);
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
            this.buttonStopComm.Location = new System.Drawing.Point(696, 49);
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
            this.label8.Size = new System.Drawing.Size(74, 12);
            this.label8.TabIndex = 30;
            this.label8.Text = "延时响应(ms)";
            // 
            // textBoxUsartResponseDelay
            // 
            this.textBoxUsartResponseDelay.Location = new System.Drawing.Point(91, 67);
            this.textBoxUsartResponseDelay.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxUsartResponseDelay.Name = "textBoxUsartResponseDelay";
            this.textBoxUsartResponseDelay.Size = new System.Drawing.Size(49, 21);
            this.textBoxUsartResponseDelay.TabIndex = 39;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(156, 71);
            this.label10.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(101, 12);
            this.label10.TabIndex = 32;
            this.label10.Text = "主动输出时间间隔";
            // 
            // textBoxUsartActiveOutputInterval
            // 
            this.textBoxUsartActiveOutputInterval.Location = new System.Drawing.Point(261, 67);
            this.textBoxUsartActiveOutputInterval.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxUsartActiveOutputInterval.Name = "textBoxUsartActiveOutputInterval";
            this.textBoxUsartActiveOutputInterval.Size = new System.Drawing.Size(60, 21);
            this.textBoxUsartActiveOutputInterval.TabIndex = 41;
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
            this.buttonRefreshAllParams.Location = new System.Drawing.Point(743, 49);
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
            this.groupBox3.Controls.Add(this.label15);
            this.groupBox3.Controls.Add(this.textBoxMSVTemp);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Location = new System.Drawing.Point(22, 246);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(194, 59);
            this.groupBox3.TabIndex = 150;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "实时数据";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(144, 22);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(29, 12);
            this.label15.TabIndex = 157;
            this.label15.Text = "ppm";
            // 
            // textBoxMSVTemp
            // 
            this.textBoxMSVTemp.Location = new System.Drawing.Point(70, 19);
            this.textBoxMSVTemp.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxMSVTemp.Name = "textBoxMSVTemp";
            this.textBoxMSVTemp.Size = new System.Drawing.Size(72, 21);
            this.textBoxMSVTemp.TabIndex = 151;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(16, 22);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 12);
            this.label9.TabIndex = 154;
            this.label9.Text = "二氧化碳";
            // 
            // groupBoxFactoryConfig
            // 
            this.groupBoxFactoryConfig.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.groupBoxFactoryConfig.Controls.Add(this.label17);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetAQParamType);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetAQParamType);
            this.groupBoxFactoryConfig.Controls.Add(this.label58);
            this.groupBoxFactoryConfig.Controls.Add(this.label59);
            this.groupBoxFactoryConfig.Controls.Add(this.comboBoxAQParam1);
            this.groupBoxFactoryConfig.Controls.Add(this.comboBoxAQParam0);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonDacModeNormal);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetAll1);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonDacModeMin);
            this.groupBoxFactoryConfig.Controls.Add(this.comboBoxMSUpperRange);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonDacModeMax);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxFactoryRawAD);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetMSUpperRange);
            this.groupBoxFactoryConfig.Controls.Add(this.label21);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetMSUpperRange);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonUnlock);
            this.groupBoxFactoryConfig.Controls.Add(this.label20);
            this.groupBoxFactoryConfig.Controls.Add(this.comboBoxOutputType);
            this.groupBoxFactoryConfig.Controls.Add(this.label22);
            this.groupBoxFactoryConfig.Controls.Add(this.label19);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetOutputType);
            this.groupBoxFactoryConfig.Controls.Add(this.label18);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetOutputType);
            this.groupBoxFactoryConfig.Controls.Add(this.comboBoxSensorType);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetSensorType);
            this.groupBoxFactoryConfig.Controls.Add(this.label16);
            this.groupBoxFactoryConfig.Controls.Add(this.nudIHI);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetSensorType);
            this.groupBoxFactoryConfig.Controls.Add(this.nudILO);
            this.groupBoxFactoryConfig.Controls.Add(this.nudVHI);
            this.groupBoxFactoryConfig.Controls.Add(this.button1);
            this.groupBoxFactoryConfig.Controls.Add(this.nudVLO);
            this.groupBoxFactoryConfig.Location = new System.Drawing.Point(308, 328);
            this.groupBoxFactoryConfig.Name = "groupBoxFactoryConfig";
            this.groupBoxFactoryConfig.Size = new System.Drawing.Size(499, 338);
            this.groupBoxFactoryConfig.TabIndex = 159;
            this.groupBoxFactoryConfig.TabStop = false;
            this.groupBoxFactoryConfig.Text = "工厂设置";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label17.Location = new System.Drawing.Point(315, 192);
            this.label17.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(76, 16);
            this.label17.TabIndex = 238;
            this.label17.Text = "电流校准";
            // 
            // buttonSetAQParamType
            // 
            this.buttonSetAQParamType.Location = new System.Drawing.Point(412, 296);
            this.buttonSetAQParamType.Margin = new System.Windows.Forms.Padding(2);
            this.buttonSetAQParamType.Name = "buttonSetAQParamType";
            this.buttonSetAQParamType.Size = new System.Drawing.Size(58, 21);
            this.buttonSetAQParamType.TabIndex = 237;
            this.buttonSetAQParamType.Text = "设置";
            this.buttonSetAQParamType.UseVisualStyleBackColor = true;
            this.buttonSetAQParamType.Click += new System.EventHandler(this.buttonSetAQParamType_Click);
            // 
            // buttonGetAQParamType
            // 
            this.buttonGetAQParamType.Location = new System.Drawing.Point(21, 296);
            this.buttonGetAQParamType.Margin = new System.Windows.Forms.Padding(2);
            this.buttonGetAQParamType.Name = "buttonGetAQParamType";
            this.buttonGetAQParamType.Size = new System.Drawing.Size(74, 21);
            this.buttonGetAQParamType.TabIndex = 236;
            this.buttonGetAQParamType.Text = "O1,O2配置";
            this.buttonGetAQParamType.UseVisualStyleBackColor = true;
            this.buttonGetAQParamType.Click += new System.EventHandler(this.buttonGetAQParamType_Click);
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Location = new System.Drawing.Point(104, 300);
            this.label58.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(43, 12);
            this.label58.TabIndex = 235;
            this.label58.Text = "O1棕色";
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.Location = new System.Drawing.Point(253, 300);
            this.label59.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(43, 12);
            this.label59.TabIndex = 232;
            this.label59.Text = "O2兰色";
            // 
            // comboBoxAQParam1
            // 
            this.comboBoxAQParam1.FormattingEnabled = true;
            this.comboBoxAQParam1.Location = new System.Drawing.Point(300, 296);
            this.comboBoxAQParam1.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxAQParam1.Name = "comboBoxAQParam1";
            this.comboBoxAQParam1.Size = new System.Drawing.Size(98, 20);
            this.comboBoxAQParam1.TabIndex = 234;
            // 
            // comboBoxAQParam0
            // 
            this.comboBoxAQParam0.FormattingEnabled = true;
            this.comboBoxAQParam0.Location = new System.Drawing.Point(148, 297);
            this.comboBoxAQParam0.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxAQParam0.Name = "comboBoxAQParam0";
            this.comboBoxAQParam0.Size = new System.Drawing.Size(98, 20);
            this.comboBoxAQParam0.TabIndex = 233;
            // 
            // buttonDacModeNormal
            // 
            this.buttonDacModeNormal.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonDacModeNormal.Location = new System.Drawing.Point(386, 145);
            this.buttonDacModeNormal.Margin = new System.Windows.Forms.Padding(2);
            this.buttonDacModeNormal.Name = "buttonDacModeNormal";
            this.buttonDacModeNormal.Size = new System.Drawing.Size(82, 28);
            this.buttonDacModeNormal.TabIndex = 196;
            this.buttonDacModeNormal.Text = "正常[F7]";
            this.buttonDacModeNormal.UseVisualStyleBackColor = true;
            this.buttonDacModeNormal.Click += new System.EventHandler(this.buttonDacModeNormal_Click);
            // 
            // buttonSetAll1
            // 
            this.buttonSetAll1.Location = new System.Drawing.Point(230, 19);
            this.buttonSetAll1.Margin = new System.Windows.Forms.Padding(2);
            this.buttonSetAll1.Name = "buttonSetAll1";
            this.buttonSetAll1.Size = new System.Drawing.Size(207, 21);
            this.buttonSetAll1.TabIndex = 175;
            this.buttonSetAll1.Text = "选好以下三个，点此可全设";
            this.buttonSetAll1.UseVisualStyleBackColor = true;
            this.buttonSetAll1.Click += new System.EventHandler(this.buttonSetAll1_Click);
            // 
            // buttonDacModeMin
            // 
            this.buttonDacModeMin.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonDacModeMin.Location = new System.Drawing.Point(289, 145);
            this.buttonDacModeMin.Margin = new System.Windows.Forms.Padding(2);
            this.buttonDacModeMin.Name = "buttonDacModeMin";
            this.buttonDacModeMin.Size = new System.Drawing.Size(93, 28);
            this.buttonDacModeMin.TabIndex = 195;
            this.buttonDacModeMin.Text = "最小[F6]";
            this.buttonDacModeMin.UseVisualStyleBackColor = true;
            this.buttonDacModeMin.Click += new System.EventHandler(this.buttonDacModeMin_Click);
            // 
            // comboBoxMSUpperRange
            // 
            this.comboBoxMSUpperRange.FormattingEnabled = true;
            this.comboBoxMSUpperRange.Location = new System.Drawing.Point(308, 100);
            this.comboBoxMSUpperRange.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxMSUpperRange.Name = "comboBoxMSUpperRange";
            this.comboBoxMSUpperRange.Size = new System.Drawing.Size(98, 20);
            this.comboBoxMSUpperRange.TabIndex = 172;
            // 
            // buttonDacModeMax
            // 
            this.buttonDacModeMax.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonDacModeMax.Location = new System.Drawing.Point(191, 145);
            this.buttonDacModeMax.Margin = new System.Windows.Forms.Padding(2);
            this.buttonDacModeMax.Name = "buttonDacModeMax";
            this.buttonDacModeMax.Size = new System.Drawing.Size(92, 28);
            this.buttonDacModeMax.TabIndex = 194;
            this.buttonDacModeMax.Text = "最大[F5]";
            this.buttonDacModeMax.UseVisualStyleBackColor = true;
            this.buttonDacModeMax.Click += new System.EventHandler(this.buttonDacModeMax_Click);
            // 
            // textBoxFactoryRawAD
            // 
            this.textBoxFactoryRawAD.Location = new System.Drawing.Point(88, 53);
            this.textBoxFactoryRawAD.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxFactoryRawAD.Name = "textBoxFactoryRawAD";
            this.textBoxFactoryRawAD.Size = new System.Drawing.Size(72, 21);
            this.textBoxFactoryRawAD.TabIndex = 151;
            // 
            // buttonSetMSUpperRange
            // 
            this.buttonSetMSUpperRange.Location = new System.Drawing.Point(412, 99);
            this.buttonSetMSUpperRange.Margin = new System.Windows.Forms.Padding(2);
            this.buttonSetMSUpperRange.Name = "buttonSetMSUpperRange";
            this.buttonSetMSUpperRange.Size = new System.Drawing.Size(58, 21);
            this.buttonSetMSUpperRange.TabIndex = 174;
            this.buttonSetMSUpperRange.Text = "设置";
            this.buttonSetMSUpperRange.UseVisualStyleBackColor = true;
            this.buttonSetMSUpperRange.Click += new System.EventHandler(this.buttonSetMSUpperRange_Click);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(16, 56);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(68, 12);
            this.label21.TabIndex = 154;
            this.label21.Text = "工厂原始AD";
            // 
            // buttonGetMSUpperRange
            // 
            this.buttonGetMSUpperRange.Location = new System.Drawing.Point(230, 99);
            this.buttonGetMSUpperRange.Margin = new System.Windows.Forms.Padding(2);
            this.buttonGetMSUpperRange.Name = "buttonGetMSUpperRange";
            this.buttonGetMSUpperRange.Size = new System.Drawing.Size(74, 21);
            this.buttonGetMSUpperRange.TabIndex = 173;
            this.buttonGetMSUpperRange.Text = "最大量程";
            this.buttonGetMSUpperRange.UseVisualStyleBackColor = true;
            this.buttonGetMSUpperRange.Click += new System.EventHandler(this.buttonGetMSUpperRange_Click);
            // 
            // buttonUnlock
            // 
            this.buttonUnlock.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonUnlock.Location = new System.Drawing.Point(18, 19);
            this.buttonUnlock.Margin = new System.Windows.Forms.Padding(2);
            this.buttonUnlock.Name = "buttonUnlock";
            this.buttonUnlock.Size = new System.Drawing.Size(142, 26);
            this.buttonUnlock.TabIndex = 165;
            this.buttonUnlock.Text = "解锁";
            this.buttonUnlock.UseVisualStyleBackColor = true;
            this.buttonUnlock.Click += new System.EventHandler(this.buttonUnlock_Click);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(274, 245);
            this.label20.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(67, 12);
            this.label20.TabIndex = 189;
            this.label20.Text = "电流满度O2";
            // 
            // comboBoxOutputType
            // 
            this.comboBoxOutputType.FormattingEnabled = true;
            this.comboBoxOutputType.Location = new System.Drawing.Point(308, 75);
            this.comboBoxOutputType.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxOutputType.Name = "comboBoxOutputType";
            this.comboBoxOutputType.Size = new System.Drawing.Size(98, 20);
            this.comboBoxOutputType.TabIndex = 169;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(273, 218);
            this.label22.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(67, 12);
            this.label22.TabIndex = 188;
            this.label22.Text = "电流零点O2";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(52, 245);
            this.label19.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(67, 12);
            this.label19.TabIndex = 187;
            this.label19.Text = "电压满度O1";
            // 
            // buttonSetOutputType
            // 
            this.buttonSetOutputType.Location = new System.Drawing.Point(412, 74);
            this.buttonSetOutputType.Margin = new System.Windows.Forms.Padding(2);
            this.buttonSetOutputType.Name = "buttonSetOutputType";
            this.buttonSetOutputType.Size = new System.Drawing.Size(58, 21);
            this.buttonSetOutputType.TabIndex = 171;
            this.buttonSetOutputType.Text = "设置";
            this.buttonSetOutputType.UseVisualStyleBackColor = true;
            this.buttonSetOutputType.Click += new System.EventHandler(this.buttonSetOutputType_Click);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(52, 218);
            this.label18.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(67, 12);
            this.label18.TabIndex = 186;
            this.label18.Text = "电压零点O1";
            // 
            // buttonGetOutputType
            // 
            this.buttonGetOutputType.Location = new System.Drawing.Point(230, 74);
            this.buttonGetOutputType.Margin = new System.Windows.Forms.Padding(2);
            this.buttonGetOutputType.Name = "buttonGetOutputType";
            this.buttonGetOutputType.Size = new System.Drawing.Size(74, 21);
            this.buttonGetOutputType.TabIndex = 170;
            this.buttonGetOutputType.Text = "输出类型";
            this.buttonGetOutputType.UseVisualStyleBackColor = true;
            this.buttonGetOutputType.Click += new System.EventHandler(this.buttonGetOutputType_Click);
            // 
            // comboBoxSensorType
            // 
            this.comboBoxSensorType.FormattingEnabled = true;
            this.comboBoxSensorType.Location = new System.Drawing.Point(308, 50);
            this.comboBoxSensorType.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxSensorType.Name = "comboBoxSensorType";
            this.comboBoxSensorType.Size = new System.Drawing.Size(98, 20);
            this.comboBoxSensorType.TabIndex = 44;
            // 
            // buttonSetSensorType
            // 
            this.buttonSetSensorType.Location = new System.Drawing.Point(412, 49);
            this.buttonSetSensorType.Margin = new System.Windows.Forms.Padding(2);
            this.buttonSetSensorType.Name = "buttonSetSensorType";
            this.buttonSetSensorType.Size = new System.Drawing.Size(58, 21);
            this.buttonSetSensorType.TabIndex = 168;
            this.buttonSetSensorType.Text = "设置";
            this.buttonSetSensorType.UseVisualStyleBackColor = true;
            this.buttonSetSensorType.Click += new System.EventHandler(this.buttonSetSensorType_Click);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label16.Location = new System.Drawing.Point(102, 192);
            this.label16.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(76, 16);
            this.label16.TabIndex = 44;
            this.label16.Text = "电压校准";
            // 
            // nudIHI
            // 
            this.nudIHI.Location = new System.Drawing.Point(345, 240);
            this.nudIHI.Maximum = new decimal(new int[] {
            1023,
            0,
            0,
            0});
            this.nudIHI.Name = "nudIHI";
            this.nudIHI.Size = new System.Drawing.Size(72, 21);
            this.nudIHI.TabIndex = 180;
            this.nudIHI.ValueChanged += new System.EventHandler(this.nudVHIM_ValueChanged);
            // 
            // buttonGetSensorType
            // 
            this.buttonGetSensorType.Location = new System.Drawing.Point(230, 49);
            this.buttonGetSensorType.Margin = new System.Windows.Forms.Padding(2);
            this.buttonGetSensorType.Name = "buttonGetSensorType";
            this.buttonGetSensorType.Size = new System.Drawing.Size(74, 21);
            this.buttonGetSensorType.TabIndex = 166;
            this.buttonGetSensorType.Text = "传感器类型";
            this.buttonGetSensorType.UseVisualStyleBackColor = true;
            this.buttonGetSensorType.Click += new System.EventHandler(this.buttonGetSensorType_Click);
            // 
            // nudILO
            // 
            this.nudILO.Location = new System.Drawing.Point(344, 213);
            this.nudILO.Maximum = new decimal(new int[] {
            1023,
            0,
            0,
            0});
            this.nudILO.Name = "nudILO";
            this.nudILO.Size = new System.Drawing.Size(72, 21);
            this.nudILO.TabIndex = 179;
            this.nudILO.ValueChanged += new System.EventHandler(this.nudVLOM_ValueChanged);
            // 
            // nudVHI
            // 
            this.nudVHI.Location = new System.Drawing.Point(124, 240);
            this.nudVHI.Maximum = new decimal(new int[] {
            1023,
            0,
            0,
            0});
            this.nudVHI.Name = "nudVHI";
            this.nudVHI.Size = new System.Drawing.Size(72, 21);
            this.nudVHI.TabIndex = 178;
            this.nudVHI.ValueChanged += new System.EventHandler(this.nudVHIT_ValueChanged);
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button1.Location = new System.Drawing.Point(21, 145);
            this.button1.Margin = new System.Windows.Forms.Padding(2);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(166, 28);
            this.button1.TabIndex = 176;
            this.button1.Text = "读取输出校准数据";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.buttonGetDacCalib);
            // 
            // nudVLO
            // 
            this.nudVLO.Location = new System.Drawing.Point(124, 213);
            this.nudVLO.Maximum = new decimal(new int[] {
            1023,
            0,
            0,
            0});
            this.nudVLO.Name = "nudVLO";
            this.nudVLO.Size = new System.Drawing.Size(72, 21);
            this.nudVLO.TabIndex = 177;
            this.nudVLO.ValueChanged += new System.EventHandler(this.nudVLOT_ValueChanged);
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label57.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.label57.Location = new System.Drawing.Point(18, 12);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(224, 21);
            this.label57.TabIndex = 161;
            this.label57.Text = "二氧化碳传感器 CD10";
            // 
            // UCCD10
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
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
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "UCCD10";
            this.Size = new System.Drawing.Size(1154, 796);
            this.Load += new System.EventHandler(this.UCCD10_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBoxFactoryConfig.ResumeLayout(false);
            this.groupBoxFactoryConfig.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudIHI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudILO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVHI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVLO)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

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
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.GroupBox groupBoxFactoryConfig;
        private System.Windows.Forms.TextBox textBoxFactoryRawAD;
        private System.Windows.Forms.Label label21;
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
        private System.Windows.Forms.NumericUpDown nudVLO;
        private System.Windows.Forms.NumericUpDown nudVHI;
        private System.Windows.Forms.NumericUpDown nudILO;
        private System.Windows.Forms.NumericUpDown nudIHI;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Button buttonDacModeMax;
        private System.Windows.Forms.Button buttonDacModeMin;
        private System.Windows.Forms.Button buttonDacModeNormal;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.Button buttonSetAQParamType;
        private System.Windows.Forms.Button buttonGetAQParamType;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.ComboBox comboBoxAQParam1;
        private System.Windows.Forms.ComboBox comboBoxAQParam0;
        private System.Windows.Forms.Label label17;
    }
}
