namespace Com.DrasaRen.SensorOneSet.GUI.Flex1000THP
{
    partial class UCFlex1000THP
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCFlex1000THP));
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.textBoxMSVBP2P = new System.Windows.Forms.TextBox();
            this.textBoxMSVBP1P = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.textBoxMSVBP = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.textBoxMSVDew2P = new System.Windows.Forms.TextBox();
            this.textBoxMSVHumi2P = new System.Windows.Forms.TextBox();
            this.textBoxMSVTemp2P = new System.Windows.Forms.TextBox();
            this.textBoxMSVDew1P = new System.Windows.Forms.TextBox();
            this.textBoxMSVHumi1P = new System.Windows.Forms.TextBox();
            this.textBoxMSVTemp1P = new System.Windows.Forms.TextBox();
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
            this.label24 = new System.Windows.Forms.Label();
            this.buttonGetCalib1P = new System.Windows.Forms.Button();
            this.textBoxCalibTemp1P = new System.Windows.Forms.TextBox();
            this.buttonSetCalib1P = new System.Windows.Forms.Button();
            this.textBoxCalibHumi1P = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label36 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.buttonSetCalib2PTemp0 = new System.Windows.Forms.Button();
            this.textBoxCalib2PTempActual0 = new System.Windows.Forms.TextBox();
            this.buttonGetCalib2PTemp0 = new System.Windows.Forms.Button();
            this.textBoxCalib2PTempIdeal0 = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.textBoxCalib2PTempActual1 = new System.Windows.Forms.TextBox();
            this.textBoxCalib2PTempIdeal1 = new System.Windows.Forms.TextBox();
            this.textBoxCalib2PHumiActual1 = new System.Windows.Forms.TextBox();
            this.textBoxCalib2PHumiIdeal1 = new System.Windows.Forms.TextBox();
            this.label48 = new System.Windows.Forms.Label();
            this.buttonSetCalib2PHumi0 = new System.Windows.Forms.Button();
            this.textBoxCalib2PHumiActual0 = new System.Windows.Forms.TextBox();
            this.buttonGetCalib2PHumi0 = new System.Windows.Forms.Button();
            this.textBoxCalib2PHumiIdeal0 = new System.Windows.Forms.TextBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label58 = new System.Windows.Forms.Label();
            this.label57 = new System.Windows.Forms.Label();
            this.label56 = new System.Windows.Forms.Label();
            this.label55 = new System.Windows.Forms.Label();
            this.label54 = new System.Windows.Forms.Label();
            this.label53 = new System.Windows.Forms.Label();
            this.label52 = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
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
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxUsartResponseDelay = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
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
            this.label15 = new System.Windows.Forms.Label();
            this.textBoxCurrentStatus = new System.Windows.Forms.TextBox();
            this.textBoxCommParams = new System.Windows.Forms.TextBox();
            this.buttonStopComm = new System.Windows.Forms.Button();
            this.buttonStartComm = new System.Windows.Forms.Button();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.textBoxMSVBP2P);
            this.groupBox3.Controls.Add(this.textBoxMSVBP1P);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.textBoxMSVBP);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.textBoxMSVDew2P);
            this.groupBox3.Controls.Add(this.textBoxMSVHumi2P);
            this.groupBox3.Controls.Add(this.textBoxMSVTemp2P);
            this.groupBox3.Controls.Add(this.textBoxMSVDew1P);
            this.groupBox3.Controls.Add(this.textBoxMSVHumi1P);
            this.groupBox3.Controls.Add(this.textBoxMSVTemp1P);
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
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // textBoxMSVBP2P
            // 
            resources.ApplyResources(this.textBoxMSVBP2P, "textBoxMSVBP2P");
            this.textBoxMSVBP2P.Name = "textBoxMSVBP2P";
            this.textBoxMSVBP2P.ReadOnly = true;
            // 
            // textBoxMSVBP1P
            // 
            resources.ApplyResources(this.textBoxMSVBP1P, "textBoxMSVBP1P");
            this.textBoxMSVBP1P.Name = "textBoxMSVBP1P";
            this.textBoxMSVBP1P.ReadOnly = true;
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // textBoxMSVBP
            // 
            resources.ApplyResources(this.textBoxMSVBP, "textBoxMSVBP");
            this.textBoxMSVBP.Name = "textBoxMSVBP";
            this.textBoxMSVBP.ReadOnly = true;
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // textBoxMSVDew2P
            // 
            resources.ApplyResources(this.textBoxMSVDew2P, "textBoxMSVDew2P");
            this.textBoxMSVDew2P.Name = "textBoxMSVDew2P";
            this.textBoxMSVDew2P.ReadOnly = true;
            // 
            // textBoxMSVHumi2P
            // 
            resources.ApplyResources(this.textBoxMSVHumi2P, "textBoxMSVHumi2P");
            this.textBoxMSVHumi2P.Name = "textBoxMSVHumi2P";
            this.textBoxMSVHumi2P.ReadOnly = true;
            // 
            // textBoxMSVTemp2P
            // 
            resources.ApplyResources(this.textBoxMSVTemp2P, "textBoxMSVTemp2P");
            this.textBoxMSVTemp2P.Name = "textBoxMSVTemp2P";
            this.textBoxMSVTemp2P.ReadOnly = true;
            // 
            // textBoxMSVDew1P
            // 
            resources.ApplyResources(this.textBoxMSVDew1P, "textBoxMSVDew1P");
            this.textBoxMSVDew1P.Name = "textBoxMSVDew1P";
            this.textBoxMSVDew1P.ReadOnly = true;
            // 
            // textBoxMSVHumi1P
            // 
            resources.ApplyResources(this.textBoxMSVHumi1P, "textBoxMSVHumi1P");
            this.textBoxMSVHumi1P.Name = "textBoxMSVHumi1P";
            this.textBoxMSVHumi1P.ReadOnly = true;
            // 
            // textBoxMSVTemp1P
            // 
            resources.ApplyResources(this.textBoxMSVTemp1P, "textBoxMSVTemp1P");
            this.textBoxMSVTemp1P.Name = "textBoxMSVTemp1P";
            this.textBoxMSVTemp1P.ReadOnly = true;
            // 
            // labelTempUnitDew
            // 
            resources.ApplyResources(this.labelTempUnitDew, "labelTempUnitDew");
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
            this.labelTempUnitTemp.Name = "labelTempUnitTemp";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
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
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.label24.Name = "label24";
            // 
            // buttonGetCalib1P
            // 
            resources.ApplyResources(this.buttonGetCalib1P, "buttonGetCalib1P");
            this.buttonGetCalib1P.Name = "buttonGetCalib1P";
            this.buttonGetCalib1P.UseVisualStyleBackColor = true;
            this.buttonGetCalib1P.Click += new System.EventHandler(this.buttonGetCalib1P_Click);
            // 
            // textBoxCalibTemp1P
            // 
            resources.ApplyResources(this.textBoxCalibTemp1P, "textBoxCalibTemp1P");
            this.textBoxCalibTemp1P.Name = "textBoxCalibTemp1P";
            // 
            // buttonSetCalib1P
            // 
            resources.ApplyResources(this.buttonSetCalib1P, "buttonSetCalib1P");
            this.buttonSetCalib1P.Name = "buttonSetCalib1P";
            this.buttonSetCalib1P.UseVisualStyleBackColor = true;
            this.buttonSetCalib1P.Click += new System.EventHandler(this.buttonSetCalib1P_Click);
            // 
            // textBoxCalibHumi1P
            // 
            resources.ApplyResources(this.textBoxCalibHumi1P, "textBoxCalibHumi1P");
            this.textBoxCalibHumi1P.Name = "textBoxCalibHumi1P";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label36);
            this.groupBox4.Controls.Add(this.label28);
            this.groupBox4.Controls.Add(this.label37);
            this.groupBox4.Controls.Add(this.label25);
            this.groupBox4.Controls.Add(this.buttonSetCalib1P);
            this.groupBox4.Controls.Add(this.textBoxCalibHumi1P);
            this.groupBox4.Controls.Add(this.buttonGetCalib1P);
            this.groupBox4.Controls.Add(this.textBoxCalibTemp1P);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // label36
            // 
            resources.ApplyResources(this.label36, "label36");
            this.label36.Name = "label36";
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // label37
            // 
            resources.ApplyResources(this.label37, "label37");
            this.label37.Name = "label37";
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            // 
            // label35
            // 
            resources.ApplyResources(this.label35, "label35");
            this.label35.Name = "label35";
            // 
            // buttonSetCalib2PTemp0
            // 
            resources.ApplyResources(this.buttonSetCalib2PTemp0, "buttonSetCalib2PTemp0");
            this.buttonSetCalib2PTemp0.Name = "buttonSetCalib2PTemp0";
            this.buttonSetCalib2PTemp0.UseVisualStyleBackColor = true;
            this.buttonSetCalib2PTemp0.Click += new System.EventHandler(this.buttonSetCalib2PTemp0_Click);
            // 
            // textBoxCalib2PTempActual0
            // 
            resources.ApplyResources(this.textBoxCalib2PTempActual0, "textBoxCalib2PTempActual0");
            this.textBoxCalib2PTempActual0.Name = "textBoxCalib2PTempActual0";
            // 
            // buttonGetCalib2PTemp0
            // 
            resources.ApplyResources(this.buttonGetCalib2PTemp0, "buttonGetCalib2PTemp0");
            this.buttonGetCalib2PTemp0.Name = "buttonGetCalib2PTemp0";
            this.buttonGetCalib2PTemp0.UseVisualStyleBackColor = true;
            this.buttonGetCalib2PTemp0.Click += new System.EventHandler(this.buttonGetCalib2PTemp0_Click);
            // 
            // textBoxCalib2PTempIdeal0
            // 
            resources.ApplyResources(this.textBoxCalib2PTempIdeal0, "textBoxCalib2PTempIdeal0");
            this.textBoxCalib2PTempIdeal0.Name = "textBoxCalib2PTempIdeal0";
            // 
            // label38
            // 
            resources.ApplyResources(this.label38, "label38");
            this.label38.Name = "label38";
            // 
            // label39
            // 
            resources.ApplyResources(this.label39, "label39");
            this.label39.Name = "label39";
            // 
            // label40
            // 
            resources.ApplyResources(this.label40, "label40");
            this.label40.Name = "label40";
            // 
            // label42
            // 
            resources.ApplyResources(this.label42, "label42");
            this.label42.Name = "label42";
            // 
            // label43
            // 
            resources.ApplyResources(this.label43, "label43");
            this.label43.Name = "label43";
            // 
            // textBoxCalib2PTempActual1
            // 
            resources.ApplyResources(this.textBoxCalib2PTempActual1, "textBoxCalib2PTempActual1");
            this.textBoxCalib2PTempActual1.Name = "textBoxCalib2PTempActual1";
            // 
            // textBoxCalib2PTempIdeal1
            // 
            resources.ApplyResources(this.textBoxCalib2PTempIdeal1, "textBoxCalib2PTempIdeal1");
            this.textBoxCalib2PTempIdeal1.Name = "textBoxCalib2PTempIdeal1";
            // 
            // textBoxCalib2PHumiActual1
            // 
            resources.ApplyResources(this.textBoxCalib2PHumiActual1, "textBoxCalib2PHumiActual1");
            this.textBoxCalib2PHumiActual1.Name = "textBoxCalib2PHumiActual1";
            // 
            // textBoxCalib2PHumiIdeal1
            // 
            resources.ApplyResources(this.textBoxCalib2PHumiIdeal1, "textBoxCalib2PHumiIdeal1");
            this.textBoxCalib2PHumiIdeal1.Name = "textBoxCalib2PHumiIdeal1";
            // 
            // label48
            // 
            resources.ApplyResources(this.label48, "label48");
            this.label48.Name = "label48";
            // 
            // buttonSetCalib2PHumi0
            // 
            resources.ApplyResources(this.buttonSetCalib2PHumi0, "buttonSetCalib2PHumi0");
            this.buttonSetCalib2PHumi0.Name = "buttonSetCalib2PHumi0";
            this.buttonSetCalib2PHumi0.UseVisualStyleBackColor = true;
            this.buttonSetCalib2PHumi0.Click += new System.EventHandler(this.buttonSetCalib2PHumi0_Click);
            // 
            // textBoxCalib2PHumiActual0
            // 
            resources.ApplyResources(this.textBoxCalib2PHumiActual0, "textBoxCalib2PHumiActual0");
            this.textBoxCalib2PHumiActual0.Name = "textBoxCalib2PHumiActual0";
            // 
            // buttonGetCalib2PHumi0
            // 
            resources.ApplyResources(this.buttonGetCalib2PHumi0, "buttonGetCalib2PHumi0");
            this.buttonGetCalib2PHumi0.Name = "buttonGetCalib2PHumi0";
            this.buttonGetCalib2PHumi0.UseVisualStyleBackColor = true;
            this.buttonGetCalib2PHumi0.Click += new System.EventHandler(this.buttonGetCalib2PHumi0_Click);
            // 
            // textBoxCalib2PHumiIdeal0
            // 
            resources.ApplyResources(this.textBoxCalib2PHumiIdeal0, "textBoxCalib2PHumiIdeal0");
            this.textBoxCalib2PHumiIdeal0.Name = "textBoxCalib2PHumiIdeal0";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.label16);
            this.groupBox7.Controls.Add(this.label17);
            this.groupBox7.Controls.Add(this.label18);
            this.groupBox7.Controls.Add(this.label19);
            this.groupBox7.Controls.Add(this.label20);
            this.groupBox7.Controls.Add(this.label22);
            this.groupBox7.Controls.Add(this.label58);
            this.groupBox7.Controls.Add(this.label57);
            this.groupBox7.Controls.Add(this.label56);
            this.groupBox7.Controls.Add(this.label55);
            this.groupBox7.Controls.Add(this.label54);
            this.groupBox7.Controls.Add(this.label53);
            this.groupBox7.Controls.Add(this.label52);
            this.groupBox7.Controls.Add(this.label51);
            this.groupBox7.Controls.Add(this.textBoxCalib2PTempActual0);
            this.groupBox7.Controls.Add(this.textBoxCalib2PTempIdeal0);
            this.groupBox7.Controls.Add(this.buttonGetCalib2PTemp0);
            this.groupBox7.Controls.Add(this.buttonSetCalib2PTemp0);
            this.groupBox7.Controls.Add(this.label35);
            this.groupBox7.Controls.Add(this.textBoxCalib2PHumiActual1);
            this.groupBox7.Controls.Add(this.label30);
            this.groupBox7.Controls.Add(this.label38);
            this.groupBox7.Controls.Add(this.textBoxCalib2PHumiIdeal1);
            this.groupBox7.Controls.Add(this.label39);
            this.groupBox7.Controls.Add(this.textBoxCalib2PTempIdeal1);
            this.groupBox7.Controls.Add(this.label48);
            this.groupBox7.Controls.Add(this.textBoxCalib2PTempActual1);
            this.groupBox7.Controls.Add(this.buttonSetCalib2PHumi0);
            this.groupBox7.Controls.Add(this.label43);
            this.groupBox7.Controls.Add(this.textBoxCalib2PHumiActual0);
            this.groupBox7.Controls.Add(this.label42);
            this.groupBox7.Controls.Add(this.buttonGetCalib2PHumi0);
            this.groupBox7.Controls.Add(this.label40);
            this.groupBox7.Controls.Add(this.textBoxCalib2PHumiIdeal0);
            resources.ApplyResources(this.groupBox7, "groupBox7");
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.TabStop = false;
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
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // label58
            // 
            resources.ApplyResources(this.label58, "label58");
            this.label58.Name = "label58";
            // 
            // label57
            // 
            resources.ApplyResources(this.label57, "label57");
            this.label57.Name = "label57";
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
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.textBoxUsartResponseDelay);
            this.groupBox2.Controls.Add(this.label13);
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
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // textBoxUsartResponseDelay
            // 
            resources.ApplyResources(this.textBoxUsartResponseDelay, "textBoxUsartResponseDelay");
            this.textBoxUsartResponseDelay.Name = "textBoxUsartResponseDelay";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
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
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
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
            // UCFlex1000THP
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonRefreshAllParams);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.textBoxCurrentStatus);
            this.Controls.Add(this.textBoxCommParams);
            this.Controls.Add(this.buttonStopComm);
            this.Controls.Add(this.buttonStartComm);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.label24);
            this.Controls.Add(this.groupBox3);
            this.Name = "UCFlex1000THP";
            this.Load += new System.EventHandler(this.UCFlex1000THP_Load);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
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
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox textBoxMSVDew;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox textBoxMSVHumi;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label labelTempUnitDew;
        private System.Windows.Forms.Label label41;                     //实测参数
        private System.Windows.Forms.Label labelTempUnitTemp;
        private System.Windows.Forms.Label label10;                     //设定点1基点
        private System.Windows.Forms.Label label8;                      //设定点2浓点
        private System.Windows.Forms.TextBox textBoxMSVDew2P;           //设定点2浓点-露点
        private System.Windows.Forms.TextBox textBoxMSVHumi2P;          //设定点2浓点-相对湿度
        private System.Windows.Forms.TextBox textBoxMSVTemp2P;          //设定点2浓点-温度
        private System.Windows.Forms.TextBox textBoxMSVDew1P;           //设定点1基点-露点
        private System.Windows.Forms.TextBox textBoxMSVHumi1P;          //设定点1基点-相对湿度
        private System.Windows.Forms.TextBox textBoxMSVTemp1P;          //设定点1基点-温度
        private System.Windows.Forms.Button buttonGetCalib1P;           //查询偏移量
        private System.Windows.Forms.TextBox textBoxCalibTemp1P;        //1PT校准 - 温度
        private System.Windows.Forms.Button buttonSetCalib1P;           //应用偏移量
        private System.Windows.Forms.TextBox textBoxCalibHumi1P;        //1PT校准 - 湿度
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label28;                     //1点校准
        private System.Windows.Forms.Label label25;                     //1点校准
        private System.Windows.Forms.Label label30;                     //2点校准
        private System.Windows.Forms.Label label35;                     //2点校准
        private System.Windows.Forms.Button buttonSetCalib2PTemp0;      //2点校准
        private System.Windows.Forms.TextBox textBoxCalib2PTempActual0; //2点校准
        private System.Windows.Forms.Button buttonGetCalib2PTemp0;      //2点校准
        private System.Windows.Forms.TextBox textBoxCalib2PTempIdeal0;  //2点校准
        private System.Windows.Forms.Label label36;                     //1点校准
        private System.Windows.Forms.Label label37;                     //1点校准
        private System.Windows.Forms.Label label38;                     //2点校准
        private System.Windows.Forms.Label label39;                     //2点校准
        private System.Windows.Forms.Label label40;                     //2点校准
        private System.Windows.Forms.Label label42;                     //2点校准
        private System.Windows.Forms.Label label43;                     //2点校准
        private System.Windows.Forms.TextBox textBoxCalib2PTempActual1; //2点校准
        private System.Windows.Forms.TextBox textBoxCalib2PTempIdeal1;  //2点校准
        private System.Windows.Forms.TextBox textBoxCalib2PHumiActual1; //2点校准
        private System.Windows.Forms.TextBox textBoxCalib2PHumiIdeal1;  //2点校准
        private System.Windows.Forms.Label label48;                     //2点校准
        private System.Windows.Forms.Button buttonSetCalib2PHumi0;      //2点校准
        private System.Windows.Forms.TextBox textBoxCalib2PHumiActual0; //2点校准
        private System.Windows.Forms.Button buttonGetCalib2PHumi0;      //2点校准
        private System.Windows.Forms.TextBox textBoxCalib2PHumiIdeal0;  //2点校准
        private System.Windows.Forms.GroupBox groupBox7;                //2点校准
        private System.Windows.Forms.Label label58;                     //2点校准
        private System.Windows.Forms.Label label57;                     //2点校准
        private System.Windows.Forms.Label label56;                     //2点校准
        private System.Windows.Forms.Label label55;                     //2点校准
        private System.Windows.Forms.Label label54;                     //2点校准
        private System.Windows.Forms.Label label53;                     //2点校准
        private System.Windows.Forms.Label label52;                     //2点校准
        private System.Windows.Forms.Label label51;                     //2点校准
        private System.Windows.Forms.TextBox textBoxMSVBP2P;            //设定点2浓点-气压
        private System.Windows.Forms.TextBox textBoxMSVBP1P;            //设定点1基点-气压
        private System.Windows.Forms.Label label11;                     //设定点1基点
        private System.Windows.Forms.TextBox textBoxMSVBP;              //测量气压
        private System.Windows.Forms.Label label12;                     //测量气压
        private System.Windows.Forms.Button buttonRefreshAllParams;     //刷新参数
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label71;                     //串口接口参数
        private System.Windows.Forms.Label label70;                     //串口参数
        private System.Windows.Forms.Label label2;                      //通讯地址
        private System.Windows.Forms.TextBox textBoxUsartAddress;       //通讯地址
        private System.Windows.Forms.Label label3;                      //通讯协议
        private System.Windows.Forms.ComboBox comboBoxUsartProtocol;    //通讯协议
        private System.Windows.Forms.Label label4;                      //数据速率
        private System.Windows.Forms.ComboBox comboBoxUsartBaudrate;    //数据速率
        private System.Windows.Forms.Label label5;                      //数据位
        private System.Windows.Forms.ComboBox comboBoxUsartDataBits;    //数据位
        private System.Windows.Forms.Label label6;                      //校验位
        private System.Windows.Forms.ComboBox comboBoxUsartParity;      //校验位
        private System.Windows.Forms.Label label7;                      //停止位
        private System.Windows.Forms.ComboBox comboBoxUsartStopBits;    //停止位
        private System.Windows.Forms.Label label1;                      //响应延迟
        private System.Windows.Forms.TextBox textBoxUsartResponseDelay; //响应延迟
        private System.Windows.Forms.Label label13;                     //输出周期
        private System.Windows.Forms.TextBox textBoxUsartActiveOutputInterval;  //输出周期
        private System.Windows.Forms.Button buttonSetUsart;             //写入串口
        private System.Windows.Forms.Button buttonGetUsart;             //查询串口
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button buttonGetDeviceInfo;
        private System.Windows.Forms.TextBox textBoxDeviceInfo;
        private System.Windows.Forms.Button buttonGetModInfo;
        private System.Windows.Forms.TextBox textBoxDeviceManuDate;
        private System.Windows.Forms.TextBox textBoxDeviceManuTime;
        private System.Windows.Forms.TextBox textBoxDeviceSerNo;
        private System.Windows.Forms.Button buttonSetModInfo;
        private System.Windows.Forms.Button buttonFillModInfo;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox textBoxCurrentStatus;
        private System.Windows.Forms.TextBox textBoxCommParams;
        private System.Windows.Forms.Button buttonStopComm;
        private System.Windows.Forms.Button buttonStartComm;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label22;
    }
}
