namespace Com.DrasaRen.SensorOneSet.GUI.DigiTHPGen2
{
    partial class UCDigiTHPGen2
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCDigiTHPGen2));
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.textBoxAltitude = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.labelTempUnitFrost = new System.Windows.Forms.Label();
            this.textBoxCloudBase = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.textBoxMSVVapourConcentration = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.textBoxMSVVapourPressure = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.textBoxMSVFrost = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.labelTempUnitDew = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.labelTempUnitTemp = new System.Windows.Forms.Label();
            this.textBoxMSVBaro = new System.Windows.Forms.TextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.textBoxMSVDew = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.textBoxMSVHumi = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.textBoxMSVTemp = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.groupBoxFactoryConfig = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.comboBoxTempSensor = new System.Windows.Forms.ComboBox();
            this.buttonSetTempSensor = new System.Windows.Forms.Button();
            this.buttonGetTempSensor = new System.Windows.Forms.Button();
            this.buttonSetAll1 = new System.Windows.Forms.Button();
            this.comboBoxSensorType = new System.Windows.Forms.ComboBox();
            this.buttonSetSensorType = new System.Windows.Forms.Button();
            this.buttonGetSensorType = new System.Windows.Forms.Button();
            this.buttonUnlock = new System.Windows.Forms.Button();
            this.label24 = new System.Windows.Forms.Label();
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
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxCurrentStatus = new System.Windows.Forms.TextBox();
            this.textBoxCommParams = new System.Windows.Forms.TextBox();
            this.buttonStopComm = new System.Windows.Forms.Button();
            this.buttonStartComm = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label42 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.textBoxTempUserCalib = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.comboBoxTempUnit = new System.Windows.Forms.ComboBox();
            this.buttonSetUserConfig = new System.Windows.Forms.Button();
            this.buttonGetUserConfig = new System.Windows.Forms.Button();
            this.groupBox3.SuspendLayout();
            this.groupBoxFactoryConfig.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.label23);
            this.groupBox3.Controls.Add(this.label25);
            this.groupBox3.Controls.Add(this.label21);
            this.groupBox3.Controls.Add(this.textBoxAltitude);
            this.groupBox3.Controls.Add(this.label22);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.label13);
            this.groupBox3.Controls.Add(this.label15);
            this.groupBox3.Controls.Add(this.labelTempUnitFrost);
            this.groupBox3.Controls.Add(this.textBoxCloudBase);
            this.groupBox3.Controls.Add(this.label17);
            this.groupBox3.Controls.Add(this.textBoxMSVVapourConcentration);
            this.groupBox3.Controls.Add(this.label18);
            this.groupBox3.Controls.Add(this.textBoxMSVVapourPressure);
            this.groupBox3.Controls.Add(this.label19);
            this.groupBox3.Controls.Add(this.textBoxMSVFrost);
            this.groupBox3.Controls.Add(this.label20);
            this.groupBox3.Controls.Add(this.label39);
            this.groupBox3.Controls.Add(this.labelTempUnitDew);
            this.groupBox3.Controls.Add(this.label41);
            this.groupBox3.Controls.Add(this.labelTempUnitTemp);
            this.groupBox3.Controls.Add(this.textBoxMSVBaro);
            this.groupBox3.Controls.Add(this.label35);
            this.groupBox3.Controls.Add(this.textBoxMSVDew);
            this.groupBox3.Controls.Add(this.label29);
            this.groupBox3.Controls.Add(this.textBoxMSVHumi);
            this.groupBox3.Controls.Add(this.label27);
            this.groupBox3.Controls.Add(this.textBoxMSVTemp);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // textBoxAltitude
            // 
            resources.ApplyResources(this.textBoxAltitude, "textBoxAltitude");
            this.textBoxAltitude.Name = "textBoxAltitude";
            this.textBoxAltitude.ReadOnly = true;
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // labelTempUnitFrost
            // 
            resources.ApplyResources(this.labelTempUnitFrost, "labelTempUnitFrost");
            this.labelTempUnitFrost.BackColor = System.Drawing.SystemColors.ControlDark;
            this.labelTempUnitFrost.Name = "labelTempUnitFrost";
            // 
            // textBoxCloudBase
            // 
            resources.ApplyResources(this.textBoxCloudBase, "textBoxCloudBase");
            this.textBoxCloudBase.Name = "textBoxCloudBase";
            this.textBoxCloudBase.ReadOnly = true;
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // textBoxMSVVapourConcentration
            // 
            resources.ApplyResources(this.textBoxMSVVapourConcentration, "textBoxMSVVapourConcentration");
            this.textBoxMSVVapourConcentration.Name = "textBoxMSVVapourConcentration";
            this.textBoxMSVVapourConcentration.ReadOnly = true;
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // textBoxMSVVapourPressure
            // 
            resources.ApplyResources(this.textBoxMSVVapourPressure, "textBoxMSVVapourPressure");
            this.textBoxMSVVapourPressure.Name = "textBoxMSVVapourPressure";
            this.textBoxMSVVapourPressure.ReadOnly = true;
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // textBoxMSVFrost
            // 
            resources.ApplyResources(this.textBoxMSVFrost, "textBoxMSVFrost");
            this.textBoxMSVFrost.Name = "textBoxMSVFrost";
            this.textBoxMSVFrost.ReadOnly = true;
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // label39
            // 
            resources.ApplyResources(this.label39, "label39");
            this.label39.Name = "label39";
            // 
            // labelTempUnitDew
            // 
            resources.ApplyResources(this.labelTempUnitDew, "labelTempUnitDew");
            this.labelTempUnitDew.BackColor = System.Drawing.SystemColors.ControlDark;
            this.labelTempUnitDew.Name = "labelTempUnitDew";
            // 
            // label41
            // 
            resources.ApplyResources(this.label41, "label41");
            this.label41.Name = "label41";
            // 
            // labelTempUnitTemp
            // 
            resources.ApplyResources(this.labelTempUnitTemp, "labelTempUnitTemp");
            this.labelTempUnitTemp.BackColor = System.Drawing.SystemColors.ControlDark;
            this.labelTempUnitTemp.Name = "labelTempUnitTemp";
            // 
            // textBoxMSVBaro
            // 
            resources.ApplyResources(this.textBoxMSVBaro, "textBoxMSVBaro");
            this.textBoxMSVBaro.Name = "textBoxMSVBaro";
            this.textBoxMSVBaro.ReadOnly = true;
            // 
            // label35
            // 
            resources.ApplyResources(this.label35, "label35");
            this.label35.Name = "label35";
            // 
            // textBoxMSVDew
            // 
            resources.ApplyResources(this.textBoxMSVDew, "textBoxMSVDew");
            this.textBoxMSVDew.Name = "textBoxMSVDew";
            this.textBoxMSVDew.ReadOnly = true;
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            // 
            // textBoxMSVHumi
            // 
            resources.ApplyResources(this.textBoxMSVHumi, "textBoxMSVHumi");
            this.textBoxMSVHumi.Name = "textBoxMSVHumi";
            this.textBoxMSVHumi.ReadOnly = true;
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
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
            // groupBoxFactoryConfig
            // 
            resources.ApplyResources(this.groupBoxFactoryConfig, "groupBoxFactoryConfig");
            this.groupBoxFactoryConfig.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.groupBoxFactoryConfig.Controls.Add(this.groupBox5);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonUnlock);
            this.groupBoxFactoryConfig.Name = "groupBoxFactoryConfig";
            this.groupBoxFactoryConfig.TabStop = false;
            // 
            // groupBox5
            // 
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Controls.Add(this.comboBoxTempSensor);
            this.groupBox5.Controls.Add(this.buttonSetTempSensor);
            this.groupBox5.Controls.Add(this.buttonGetTempSensor);
            this.groupBox5.Controls.Add(this.buttonSetAll1);
            this.groupBox5.Controls.Add(this.comboBoxSensorType);
            this.groupBox5.Controls.Add(this.buttonSetSensorType);
            this.groupBox5.Controls.Add(this.buttonGetSensorType);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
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
            this.buttonSetTempSensor.Click += new System.EventHandler(this.ButtonSetTempSensor_Click);
            // 
            // buttonGetTempSensor
            // 
            resources.ApplyResources(this.buttonGetTempSensor, "buttonGetTempSensor");
            this.buttonGetTempSensor.Name = "buttonGetTempSensor";
            this.buttonGetTempSensor.UseVisualStyleBackColor = true;
            this.buttonGetTempSensor.Click += new System.EventHandler(this.ButtonGetTempSensor_Click);
            // 
            // buttonSetAll1
            // 
            resources.ApplyResources(this.buttonSetAll1, "buttonSetAll1");
            this.buttonSetAll1.Name = "buttonSetAll1";
            this.buttonSetAll1.UseVisualStyleBackColor = true;
            this.buttonSetAll1.Click += new System.EventHandler(this.ButtonSetAll1_Click);
            // 
            // comboBoxSensorType
            // 
            resources.ApplyResources(this.comboBoxSensorType, "comboBoxSensorType");
            this.comboBoxSensorType.FormattingEnabled = true;
            this.comboBoxSensorType.Name = "comboBoxSensorType";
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
            // buttonUnlock
            // 
            resources.ApplyResources(this.buttonUnlock, "buttonUnlock");
            this.buttonUnlock.Name = "buttonUnlock";
            this.buttonUnlock.UseVisualStyleBackColor = true;
            this.buttonUnlock.Click += new System.EventHandler(this.buttonUnlock_Click);
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.label24.Name = "label24";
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
            // groupBox4
            // 
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Controls.Add(this.label42);
            this.groupBox4.Controls.Add(this.label11);
            this.groupBox4.Controls.Add(this.textBoxTempUserCalib);
            this.groupBox4.Controls.Add(this.label37);
            this.groupBox4.Controls.Add(this.comboBoxTempUnit);
            this.groupBox4.Controls.Add(this.buttonSetUserConfig);
            this.groupBox4.Controls.Add(this.buttonGetUserConfig);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // label42
            // 
            resources.ApplyResources(this.label42, "label42");
            this.label42.Name = "label42";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // textBoxTempUserCalib
            // 
            resources.ApplyResources(this.textBoxTempUserCalib, "textBoxTempUserCalib");
            this.textBoxTempUserCalib.Name = "textBoxTempUserCalib";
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
            // buttonSetUserConfig
            // 
            resources.ApplyResources(this.buttonSetUserConfig, "buttonSetUserConfig");
            this.buttonSetUserConfig.Name = "buttonSetUserConfig";
            this.buttonSetUserConfig.UseVisualStyleBackColor = true;
            this.buttonSetUserConfig.Click += new System.EventHandler(this.ButtonSetUserConfig_Click);
            // 
            // buttonGetUserConfig
            // 
            resources.ApplyResources(this.buttonGetUserConfig, "buttonGetUserConfig");
            this.buttonGetUserConfig.Name = "buttonGetUserConfig";
            this.buttonGetUserConfig.UseVisualStyleBackColor = true;
            this.buttonGetUserConfig.Click += new System.EventHandler(this.ButtonGetUserConfig_Click);
            // 
            // UCDigiTHPGen2
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox4);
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
            this.Controls.Add(this.label24);
            this.Controls.Add(this.groupBoxFactoryConfig);
            this.Controls.Add(this.groupBox3);
            this.Name = "UCDigiTHPGen2";
            this.Load += new System.EventHandler(this.UCDigiTHPGen2_Load);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBoxFactoryConfig.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox textBoxMSVTemp;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.GroupBox groupBoxFactoryConfig;
        private System.Windows.Forms.Button buttonUnlock;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox textBoxMSVBaro;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.TextBox textBoxMSVDew;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox textBoxMSVHumi;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label labelTempUnitDew;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label labelTempUnitTemp;
        private System.Windows.Forms.GroupBox groupBox5;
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
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox textBoxTempUserCalib;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.ComboBox comboBoxTempUnit;
        private System.Windows.Forms.Button buttonSetUserConfig;
        private System.Windows.Forms.Button buttonGetUserConfig;
        private System.Windows.Forms.Button buttonGetSN;
        private System.Windows.Forms.Button buttonSetSN;
        private System.Windows.Forms.TextBox textBoxSN;
        private System.Windows.Forms.ComboBox comboBoxTempSensor;
        private System.Windows.Forms.Button buttonSetTempSensor;
        private System.Windows.Forms.Button buttonGetTempSensor;
        private System.Windows.Forms.Button buttonSetAll1;
        private System.Windows.Forms.ComboBox comboBoxSensorType;
        private System.Windows.Forms.Button buttonSetSensorType;
        private System.Windows.Forms.Button buttonGetSensorType;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox textBoxAltitude;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label labelTempUnitFrost;
        private System.Windows.Forms.TextBox textBoxCloudBase;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox textBoxMSVVapourConcentration;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox textBoxMSVVapourPressure;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox textBoxMSVFrost;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label25;
    }
}
