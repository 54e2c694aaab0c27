namespace Com.DrasaRen.SensorOneSet.GUI.ORP10
{
    partial class UCORP10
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCORP10));
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.textBoxMSVTemp = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.textBoxMSVSM = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.groupBoxFactoryConfig = new System.Windows.Forms.GroupBox();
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
            this.textBoxPHRawAD = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.buttonGetCalibPH4 = new System.Windows.Forms.Button();
            this.textBoxCalibPH4 = new System.Windows.Forms.TextBox();
            this.buttonSetCalibPH4 = new System.Windows.Forms.Button();
            this.buttonGetCalibPH7 = new System.Windows.Forms.Button();
            this.textBoxCalibPH7 = new System.Windows.Forms.TextBox();
            this.buttonSetCalibPH7 = new System.Windows.Forms.Button();
            this.label57 = new System.Windows.Forms.Label();
            this.buttonSetCalibPH10 = new System.Windows.Forms.Button();
            this.textBoxCalibPH10 = new System.Windows.Forms.TextBox();
            this.buttonGetCalibPH10 = new System.Windows.Forms.Button();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.buttonSetPH10 = new System.Windows.Forms.Button();
            this.buttonSetPH4 = new System.Windows.Forms.Button();
            this.buttonSetPH7 = new System.Windows.Forms.Button();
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
            this.groupBox3.SuspendLayout();
            this.groupBoxFactoryConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudIHIT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudILOT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVHIT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVLOT)).BeginInit();
            this.groupBox5.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.label15);
            this.groupBox3.Controls.Add(this.textBoxMSVTemp);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.textBoxMSVSM);
            this.groupBox3.Controls.Add(this.label9);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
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
            // textBoxMSVSM
            // 
            resources.ApplyResources(this.textBoxMSVSM, "textBoxMSVSM");
            this.textBoxMSVSM.Name = "textBoxMSVSM";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // groupBoxFactoryConfig
            // 
            this.groupBoxFactoryConfig.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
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
            this.comboBoxMSUpperRange.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxMSUpperRange, "comboBoxMSUpperRange");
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
            this.comboBoxSensorType.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxSensorType, "comboBoxSensorType");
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
            // textBoxPHRawAD
            // 
            resources.ApplyResources(this.textBoxPHRawAD, "textBoxPHRawAD");
            this.textBoxPHRawAD.Name = "textBoxPHRawAD";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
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
            // buttonGetCalibPH10
            // 
            resources.ApplyResources(this.buttonGetCalibPH10, "buttonGetCalibPH10");
            this.buttonGetCalibPH10.Name = "buttonGetCalibPH10";
            this.buttonGetCalibPH10.UseVisualStyleBackColor = true;
            this.buttonGetCalibPH10.Click += new System.EventHandler(this.buttonGetCalibPH10_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.buttonSetPH10);
            this.groupBox5.Controls.Add(this.buttonSetPH4);
            this.groupBox5.Controls.Add(this.buttonSetPH7);
            this.groupBox5.Controls.Add(this.textBoxPHRawAD);
            this.groupBox5.Controls.Add(this.buttonSetCalibPH10);
            this.groupBox5.Controls.Add(this.buttonGetCalibPH4);
            this.groupBox5.Controls.Add(this.textBoxCalibPH10);
            this.groupBox5.Controls.Add(this.textBoxCalibPH4);
            this.groupBox5.Controls.Add(this.buttonGetCalibPH10);
            this.groupBox5.Controls.Add(this.buttonSetCalibPH4);
            this.groupBox5.Controls.Add(this.buttonGetCalibPH7);
            this.groupBox5.Controls.Add(this.label21);
            this.groupBox5.Controls.Add(this.textBoxCalibPH7);
            this.groupBox5.Controls.Add(this.buttonSetCalibPH7);
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // buttonSetPH10
            // 
            resources.ApplyResources(this.buttonSetPH10, "buttonSetPH10");
            this.buttonSetPH10.Name = "buttonSetPH10";
            this.buttonSetPH10.UseVisualStyleBackColor = true;
            this.buttonSetPH10.Click += new System.EventHandler(this.buttonSetPH10_Click);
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
            // UCORP10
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
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.label57);
            this.Controls.Add(this.groupBoxFactoryConfig);
            this.Controls.Add(this.groupBox3);
            this.Name = "UCORP10";
            this.Load += new System.EventHandler(this.UCORP10_Load);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBoxFactoryConfig.ResumeLayout(false);
            this.groupBoxFactoryConfig.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudIHIT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudILOT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVHIT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVLOT)).EndInit();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox textBoxMSVTemp;
        private System.Windows.Forms.TextBox textBoxMSVSM;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.GroupBox groupBoxFactoryConfig;
        private System.Windows.Forms.TextBox textBoxPHRawAD;
        private System.Windows.Forms.Label label21;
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
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.NumericUpDown nudIHIT;
        private System.Windows.Forms.NumericUpDown nudILOT;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Button buttonDacModeMax;
        private System.Windows.Forms.Button buttonDacModeMin;
        private System.Windows.Forms.Button buttonDacModeNormal;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.Button buttonSetCalibPH10;
        private System.Windows.Forms.TextBox textBoxCalibPH10;
        private System.Windows.Forms.Button buttonGetCalibPH10;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Button buttonSetPH10;
        private System.Windows.Forms.Button buttonSetPH4;
        private System.Windows.Forms.Button buttonSetPH7;
        private System.Windows.Forms.Label label12;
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
