namespace Com.DrasaRen.SensorOneSet.GUI.ALS10
{
    partial class UCALS10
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCALS10));
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.labelOverRange = new System.Windows.Forms.Label();
            this.buttonSetLuxAmp = new System.Windows.Forms.Button();
            this.labelSensorError = new System.Windows.Forms.Label();
            this.labelLuxAmp = new System.Windows.Forms.Label();
            this.buttonGetLuxAmp = new System.Windows.Forms.Button();
            this.textBoxMSVLux = new System.Windows.Forms.TextBox();
            this.comboBoxLuxAmp = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.groupBoxFactoryConfig = new System.Windows.Forms.GroupBox();
            this.buttonGetActualHi = new System.Windows.Forms.Button();
            this.textBoxActualHi = new System.Windows.Forms.TextBox();
            this.buttonSetActualHi = new System.Windows.Forms.Button();
            this.buttonGetExpectedHi = new System.Windows.Forms.Button();
            this.textBoxExpectedHi = new System.Windows.Forms.TextBox();
            this.buttonSetExpectedHi = new System.Windows.Forms.Button();
            this.label23 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.buttonDacModeNormal = new System.Windows.Forms.Button();
            this.label34 = new System.Windows.Forms.Label();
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
            this.buttonGetActualLo = new System.Windows.Forms.Button();
            this.label19 = new System.Windows.Forms.Label();
            this.buttonSetOutputType = new System.Windows.Forms.Button();
            this.label18 = new System.Windows.Forms.Label();
            this.textBoxActualLo = new System.Windows.Forms.TextBox();
            this.nudIHIM = new System.Windows.Forms.NumericUpDown();
            this.buttonGetOutputType = new System.Windows.Forms.Button();
            this.nudILOM = new System.Windows.Forms.NumericUpDown();
            this.buttonSetActualLo = new System.Windows.Forms.Button();
            this.nudIHIT = new System.Windows.Forms.NumericUpDown();
            this.comboBoxSensorType = new System.Windows.Forms.ComboBox();
            this.nudILOT = new System.Windows.Forms.NumericUpDown();
            this.buttonGetExpectedLo = new System.Windows.Forms.Button();
            this.label17 = new System.Windows.Forms.Label();
            this.buttonSetSensorType = new System.Windows.Forms.Button();
            this.label16 = new System.Windows.Forms.Label();
            this.textBoxExpectedLo = new System.Windows.Forms.TextBox();
            this.nudVHIM = new System.Windows.Forms.NumericUpDown();
            this.buttonGetSensorType = new System.Windows.Forms.Button();
            this.nudVLOM = new System.Windows.Forms.NumericUpDown();
            this.buttonSetExpectedLo = new System.Windows.Forms.Button();
            this.nudVHIT = new System.Windows.Forms.NumericUpDown();
            this.button1 = new System.Windows.Forms.Button();
            this.nudVLOT = new System.Windows.Forms.NumericUpDown();
            this.label24 = new System.Windows.Forms.Label();
            this.buttonRefreshAllParams = new System.Windows.Forms.Button();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.label14 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.textBoxUsartAddressSwitch = new System.Windows.Forms.TextBox();
            this.label71 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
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
            ((System.ComponentModel.ISupportInitialize)(this.nudIHIM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudILOM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudIHIT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudILOT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVHIM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVLOM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVHIT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVLOT)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.labelOverRange);
            this.groupBox3.Controls.Add(this.buttonSetLuxAmp);
            this.groupBox3.Controls.Add(this.labelSensorError);
            this.groupBox3.Controls.Add(this.labelLuxAmp);
            this.groupBox3.Controls.Add(this.buttonGetLuxAmp);
            this.groupBox3.Controls.Add(this.textBoxMSVLux);
            this.groupBox3.Controls.Add(this.comboBoxLuxAmp);
            this.groupBox3.Controls.Add(this.label9);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // labelOverRange
            // 
            resources.ApplyResources(this.labelOverRange, "labelOverRange");
            this.labelOverRange.Name = "labelOverRange";
            // 
            // buttonSetLuxAmp
            // 
            resources.ApplyResources(this.buttonSetLuxAmp, "buttonSetLuxAmp");
            this.buttonSetLuxAmp.Name = "buttonSetLuxAmp";
            this.buttonSetLuxAmp.UseVisualStyleBackColor = true;
            this.buttonSetLuxAmp.Click += new System.EventHandler(this.buttonSetLuxAmp_Click);
            // 
            // labelSensorError
            // 
            resources.ApplyResources(this.labelSensorError, "labelSensorError");
            this.labelSensorError.Name = "labelSensorError";
            // 
            // labelLuxAmp
            // 
            resources.ApplyResources(this.labelLuxAmp, "labelLuxAmp");
            this.labelLuxAmp.Name = "labelLuxAmp";
            // 
            // buttonGetLuxAmp
            // 
            resources.ApplyResources(this.buttonGetLuxAmp, "buttonGetLuxAmp");
            this.buttonGetLuxAmp.Name = "buttonGetLuxAmp";
            this.buttonGetLuxAmp.UseVisualStyleBackColor = true;
            this.buttonGetLuxAmp.Click += new System.EventHandler(this.buttonGetLuxAmp_Click);
            // 
            // textBoxMSVLux
            // 
            resources.ApplyResources(this.textBoxMSVLux, "textBoxMSVLux");
            this.textBoxMSVLux.Name = "textBoxMSVLux";
            // 
            // comboBoxLuxAmp
            // 
            this.comboBoxLuxAmp.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxLuxAmp, "comboBoxLuxAmp");
            this.comboBoxLuxAmp.Name = "comboBoxLuxAmp";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // groupBoxFactoryConfig
            // 
            this.groupBoxFactoryConfig.BackColor = System.Drawing.Color.FromArgb(255, 224, 192);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetActualHi);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxActualHi);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetActualHi);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetExpectedHi);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxExpectedHi);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetExpectedHi);
            this.groupBoxFactoryConfig.Controls.Add(this.label23);
            this.groupBoxFactoryConfig.Controls.Add(this.label11);
            this.groupBoxFactoryConfig.Controls.Add(this.label12);
            this.groupBoxFactoryConfig.Controls.Add(this.label13);
            this.groupBoxFactoryConfig.Controls.Add(this.label15);
            this.groupBoxFactoryConfig.Controls.Add(this.label31);
            this.groupBoxFactoryConfig.Controls.Add(this.label32);
            this.groupBoxFactoryConfig.Controls.Add(this.label33);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonDacModeNormal);
            this.groupBoxFactoryConfig.Controls.Add(this.label34);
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
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetActualLo);
            this.groupBoxFactoryConfig.Controls.Add(this.label19);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetOutputType);
            this.groupBoxFactoryConfig.Controls.Add(this.label18);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxActualLo);
            this.groupBoxFactoryConfig.Controls.Add(this.nudIHIM);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetOutputType);
            this.groupBoxFactoryConfig.Controls.Add(this.nudILOM);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetActualLo);
            this.groupBoxFactoryConfig.Controls.Add(this.nudIHIT);
            this.groupBoxFactoryConfig.Controls.Add(this.comboBoxSensorType);
            this.groupBoxFactoryConfig.Controls.Add(this.nudILOT);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetExpectedLo);
            this.groupBoxFactoryConfig.Controls.Add(this.label17);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetSensorType);
            this.groupBoxFactoryConfig.Controls.Add(this.label16);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxExpectedLo);
            this.groupBoxFactoryConfig.Controls.Add(this.nudVHIM);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetSensorType);
            this.groupBoxFactoryConfig.Controls.Add(this.nudVLOM);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetExpectedLo);
            this.groupBoxFactoryConfig.Controls.Add(this.nudVHIT);
            this.groupBoxFactoryConfig.Controls.Add(this.button1);
            this.groupBoxFactoryConfig.Controls.Add(this.nudVLOT);
            resources.ApplyResources(this.groupBoxFactoryConfig, "groupBoxFactoryConfig");
            this.groupBoxFactoryConfig.Name = "groupBoxFactoryConfig";
            this.groupBoxFactoryConfig.TabStop = false;
            // 
            // buttonGetActualHi
            // 
            resources.ApplyResources(this.buttonGetActualHi, "buttonGetActualHi");
            this.buttonGetActualHi.Name = "buttonGetActualHi";
            this.buttonGetActualHi.UseVisualStyleBackColor = true;
            this.buttonGetActualHi.Click += new System.EventHandler(this.buttonGetActualHi_Click);
            // 
            // textBoxActualHi
            // 
            resources.ApplyResources(this.textBoxActualHi, "textBoxActualHi");
            this.textBoxActualHi.Name = "textBoxActualHi";
            // 
            // buttonSetActualHi
            // 
            resources.ApplyResources(this.buttonSetActualHi, "buttonSetActualHi");
            this.buttonSetActualHi.Name = "buttonSetActualHi";
            this.buttonSetActualHi.UseVisualStyleBackColor = true;
            this.buttonSetActualHi.Click += new System.EventHandler(this.buttonSetActualHi_Click);
            // 
            // buttonGetExpectedHi
            // 
            resources.ApplyResources(this.buttonGetExpectedHi, "buttonGetExpectedHi");
            this.buttonGetExpectedHi.Name = "buttonGetExpectedHi";
            this.buttonGetExpectedHi.UseVisualStyleBackColor = true;
            this.buttonGetExpectedHi.Click += new System.EventHandler(this.buttonGetExpectedHi_Click);
            // 
            // textBoxExpectedHi
            // 
            resources.ApplyResources(this.textBoxExpectedHi, "textBoxExpectedHi");
            this.textBoxExpectedHi.Name = "textBoxExpectedHi";
            // 
            // buttonSetExpectedHi
            // 
            resources.ApplyResources(this.buttonSetExpectedHi, "buttonSetExpectedHi");
            this.buttonSetExpectedHi.Name = "buttonSetExpectedHi";
            this.buttonSetExpectedHi.UseVisualStyleBackColor = true;
            this.buttonSetExpectedHi.Click += new System.EventHandler(this.buttonSetExpectedHi_Click);
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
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
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, "label33");
            this.label33.Name = "label33";
            // 
            // buttonDacModeNormal
            // 
            resources.ApplyResources(this.buttonDacModeNormal, "buttonDacModeNormal");
            this.buttonDacModeNormal.Name = "buttonDacModeNormal";
            this.buttonDacModeNormal.UseVisualStyleBackColor = true;
            this.buttonDacModeNormal.Click += new System.EventHandler(this.buttonDacModeNormal_Click);
            // 
            // label34
            // 
            resources.ApplyResources(this.label34, "label34");
            this.label34.Name = "label34";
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
            // textBoxFactoryRawAD
            // 
            resources.ApplyResources(this.textBoxFactoryRawAD, "textBoxFactoryRawAD");
            this.textBoxFactoryRawAD.Name = "textBoxFactoryRawAD";
            // 
            // buttonSetMSUpperRange
            // 
            resources.ApplyResources(this.buttonSetMSUpperRange, "buttonSetMSUpperRange");
            this.buttonSetMSUpperRange.Name = "buttonSetMSUpperRange";
            this.buttonSetMSUpperRange.UseVisualStyleBackColor = true;
            this.buttonSetMSUpperRange.Click += new System.EventHandler(this.buttonSetMSUpperRange_Click);
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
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
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // comboBoxOutputType
            // 
            this.comboBoxOutputType.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxOutputType, "comboBoxOutputType");
            this.comboBoxOutputType.Name = "comboBoxOutputType";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // buttonGetActualLo
            // 
            resources.ApplyResources(this.buttonGetActualLo, "buttonGetActualLo");
            this.buttonGetActualLo.Name = "buttonGetActualLo";
            this.buttonGetActualLo.UseVisualStyleBackColor = true;
            this.buttonGetActualLo.Click += new System.EventHandler(this.buttonGetActualLo_Click);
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
            // textBoxActualLo
            // 
            resources.ApplyResources(this.textBoxActualLo, "textBoxActualLo");
            this.textBoxActualLo.Name = "textBoxActualLo";
            // 
            // nudIHIM
            // 
            resources.ApplyResources(this.nudIHIM, "nudIHIM");
            this.nudIHIM.Maximum = new decimal(new int[] { 4095, 0, 0, 0 });
            this.nudIHIM.Name = "nudIHIM";
            this.nudIHIM.ValueChanged += new System.EventHandler(this.nudIHIM_ValueChanged);
            // 
            // buttonGetOutputType
            // 
            resources.ApplyResources(this.buttonGetOutputType, "buttonGetOutputType");
            this.buttonGetOutputType.Name = "buttonGetOutputType";
            this.buttonGetOutputType.UseVisualStyleBackColor = true;
            this.buttonGetOutputType.Click += new System.EventHandler(this.buttonGetOutputType_Click);
            // 
            // nudILOM
            // 
            resources.ApplyResources(this.nudILOM, "nudILOM");
            this.nudILOM.Maximum = new decimal(new int[] { 4095, 0, 0, 0 });
            this.nudILOM.Name = "nudILOM";
            this.nudILOM.ValueChanged += new System.EventHandler(this.nudILOM_ValueChanged);
            // 
            // buttonSetActualLo
            // 
            resources.ApplyResources(this.buttonSetActualLo, "buttonSetActualLo");
            this.buttonSetActualLo.Name = "buttonSetActualLo";
            this.buttonSetActualLo.UseVisualStyleBackColor = true;
            this.buttonSetActualLo.Click += new System.EventHandler(this.buttonSetActualLo_Click);
            // 
            // nudIHIT
            // 
            resources.ApplyResources(this.nudIHIT, "nudIHIT");
            this.nudIHIT.Maximum = new decimal(new int[] { 4095, 0, 0, 0 });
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
            this.nudILOT.Maximum = new decimal(new int[] { 4095, 0, 0, 0 });
            this.nudILOT.Name = "nudILOT";
            this.nudILOT.ValueChanged += new System.EventHandler(this.nudILOT_ValueChanged);
            // 
            // buttonGetExpectedLo
            // 
            resources.ApplyResources(this.buttonGetExpectedLo, "buttonGetExpectedLo");
            this.buttonGetExpectedLo.Name = "buttonGetExpectedLo";
            this.buttonGetExpectedLo.UseVisualStyleBackColor = true;
            this.buttonGetExpectedLo.Click += new System.EventHandler(this.buttonGetExpectedLo_Click);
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
            // textBoxExpectedLo
            // 
            resources.ApplyResources(this.textBoxExpectedLo, "textBoxExpectedLo");
            this.textBoxExpectedLo.Name = "textBoxExpectedLo";
            // 
            // nudVHIM
            // 
            resources.ApplyResources(this.nudVHIM, "nudVHIM");
            this.nudVHIM.Maximum = new decimal(new int[] { 4095, 0, 0, 0 });
            this.nudVHIM.Name = "nudVHIM";
            this.nudVHIM.ValueChanged += new System.EventHandler(this.nudVHIM_ValueChanged);
            // 
            // buttonGetSensorType
            // 
            resources.ApplyResources(this.buttonGetSensorType, "buttonGetSensorType");
            this.buttonGetSensorType.Name = "buttonGetSensorType";
            this.buttonGetSensorType.UseVisualStyleBackColor = true;
            this.buttonGetSensorType.Click += new System.EventHandler(this.buttonGetSensorType_Click);
            // 
            // nudVLOM
            // 
            resources.ApplyResources(this.nudVLOM, "nudVLOM");
            this.nudVLOM.Maximum = new decimal(new int[] { 4095, 0, 0, 0 });
            this.nudVLOM.Name = "nudVLOM";
            this.nudVLOM.ValueChanged += new System.EventHandler(this.nudVLOM_ValueChanged);
            // 
            // buttonSetExpectedLo
            // 
            resources.ApplyResources(this.buttonSetExpectedLo, "buttonSetExpectedLo");
            this.buttonSetExpectedLo.Name = "buttonSetExpectedLo";
            this.buttonSetExpectedLo.UseVisualStyleBackColor = true;
            this.buttonSetExpectedLo.Click += new System.EventHandler(this.buttonSetExpectedLo_Click);
            // 
            // nudVHIT
            // 
            resources.ApplyResources(this.nudVHIT, "nudVHIT");
            this.nudVHIT.Maximum = new decimal(new int[] { 4095, 0, 0, 0 });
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
            this.nudVLOT.Maximum = new decimal(new int[] { 4095, 0, 0, 0 });
            this.nudVLOT.Name = "nudVLOT";
            this.nudVLOT.ValueChanged += new System.EventHandler(this.nudVLOT_ValueChanged);
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.ForeColor = System.Drawing.Color.FromArgb(0, 192, 0);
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
            this.groupBox2.Controls.Add(this.textBoxUsartAddressSwitch);
            this.groupBox2.Controls.Add(this.label71);
            this.groupBox2.Controls.Add(this.label25);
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
            // textBoxUsartAddressSwitch
            // 
            resources.ApplyResources(this.textBoxUsartAddressSwitch, "textBoxUsartAddressSwitch");
            this.textBoxUsartAddressSwitch.Name = "textBoxUsartAddressSwitch";
            // 
            // label71
            // 
            resources.ApplyResources(this.label71, "label71");
            this.label71.Name = "label71";
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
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
            // UCALS10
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
            this.Controls.Add(this.label24);
            this.Controls.Add(this.groupBoxFactoryConfig);
            this.Controls.Add(this.groupBox3);
            this.Name = "UCALS10";
            this.Load += new System.EventHandler(this.UCALS10_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UCALS10_KeyDown);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBoxFactoryConfig.ResumeLayout(false);
            this.groupBoxFactoryConfig.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudIHIM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudILOM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudIHIT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudILOT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVHIM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVLOM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVHIT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVLOT)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox textBoxMSVLux;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.GroupBox groupBoxFactoryConfig;
        private System.Windows.Forms.TextBox textBoxFactoryRawAD;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Button buttonGetActualLo;
        private System.Windows.Forms.TextBox textBoxActualLo;
        private System.Windows.Forms.Button buttonSetActualLo;
        private System.Windows.Forms.Button buttonSetExpectedLo;
        private System.Windows.Forms.TextBox textBoxExpectedLo;
        private System.Windows.Forms.Button buttonGetExpectedLo;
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
        private System.Windows.Forms.Label labelLuxAmp;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.ComboBox comboBoxLuxAmp;
        private System.Windows.Forms.Button buttonGetLuxAmp;
        private System.Windows.Forms.Button buttonSetLuxAmp;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Button buttonGetActualHi;
        private System.Windows.Forms.TextBox textBoxActualHi;
        private System.Windows.Forms.Button buttonSetActualHi;
        private System.Windows.Forms.Button buttonGetExpectedHi;
        private System.Windows.Forms.TextBox textBoxExpectedHi;
        private System.Windows.Forms.Button buttonSetExpectedHi;
        private System.Windows.Forms.Label labelSensorError;
        private System.Windows.Forms.Label labelOverRange;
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
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox textBoxUsartAddressSwitch;
    }
}
