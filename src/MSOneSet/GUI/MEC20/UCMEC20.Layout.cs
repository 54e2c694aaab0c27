/*
 * Builds the device control's screen by creating grouped buttons, text boxes, combo boxes and
 * spinners, then wiring clicks to handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using System.Media;
using Com.DrasaRen.MSOneSet.GUI.MEC20;

namespace Com.DrasaRen.MSOneSet.GUI.MEC20
{
    public partial class UCMEC20 : UserControl,ICommController
    {

        /// <summary>
        /// Layout is suspended and the eight spinners, each capped at 1023, are held in BeginInit
        /// until all properties are set.
        /// </summary>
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
            this.label72 = new System.Windows.Forms.Label();
            this.textBoxRawADC = new System.Windows.Forms.TextBox();
            this.labelECUnit = new System.Windows.Forms.Label();
            this.labelTDSUnit = new System.Windows.Forms.Label();
            this.labelSaltUnit = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.textBoxTDS = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.textBoxSalt = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.textBoxVWC = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.textBoxECTempCalibed = new System.Windows.Forms.TextBox();
            this.textBoxEpsilon = new System.Windows.Forms.TextBox();
            this.textBoxMSVTemp = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label46 = new System.Windows.Forms.Label();
            this.comboBoxECMeasMethod = new System.Windows.Forms.ComboBox();
            this.label43 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.textBoxTdsCoff = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.textBoxSaltCoff = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.textBoxECTempCoff = new System.Windows.Forms.TextBox();
            this.comboBoxTempUnit = new System.Windows.Forms.ComboBox();
            this.buttonSetSoilType = new System.Windows.Forms.Button();
            this.comboBoxSoilType = new System.Windows.Forms.ComboBox();
            this.buttonGetSoilType = new System.Windows.Forms.Button();
            this.groupBoxFactoryConfig = new System.Windows.Forms.GroupBox();
            this.buttonSetEC3 = new System.Windows.Forms.Button();
            this.buttonSetEC0 = new System.Windows.Forms.Button();
            this.buttonSetWater = new System.Windows.Forms.Button();
            this.buttonSetAir = new System.Windows.Forms.Button();
            this.label69 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.buttonGetTempCalib = new System.Windows.Forms.Button();
            this.textBoxTempCalib = new System.Windows.Forms.TextBox();
            this.buttonSetTempCalib = new System.Windows.Forms.Button();
            this.label35 = new System.Windows.Forms.Label();
            this.buttonSetECCalib3 = new System.Windows.Forms.Button();
            this.buttonGetECCalib = new System.Windows.Forms.Button();
            this.textBoxECCalib3 = new System.Windows.Forms.TextBox();
            this.buttonSetECCalib0 = new System.Windows.Forms.Button();
            this.label64 = new System.Windows.Forms.Label();
            this.textBoxECFactoryRawAD = new System.Windows.Forms.TextBox();
            this.label62 = new System.Windows.Forms.Label();
            this.textBoxECCalib0 = new System.Windows.Forms.TextBox();
            this.label59 = new System.Windows.Forms.Label();
            this.label66 = new System.Windows.Forms.Label();
            this.buttonGetVWCCalib = new System.Windows.Forms.Button();
            this.label67 = new System.Windows.Forms.Label();
            this.label65 = new System.Windows.Forms.Label();
            this.buttonSetCalibWater = new System.Windows.Forms.Button();
            this.textBoxCalibWater = new System.Windows.Forms.TextBox();
            this.buttonSetCalibAir = new System.Windows.Forms.Button();
            this.textBoxCalibAir = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.textBoxFactoryRawAD = new System.Windows.Forms.TextBox();
            this.comboBoxTempSensorSel = new System.Windows.Forms.ComboBox();
            this.buttonSetTempSensorSel = new System.Windows.Forms.Button();
            this.buttonGetTempSensorSel = new System.Windows.Forms.Button();
            this.comboBoxVwcEcCompensate = new System.Windows.Forms.ComboBox();
            this.buttonSetVwcEcCompensate = new System.Windows.Forms.Button();
            this.buttonGetVwcEcCompensate = new System.Windows.Forms.Button();
            this.label68 = new System.Windows.Forms.Label();
            this.buttonSetAQParamType = new System.Windows.Forms.Button();
            this.buttonGetAQParamType = new System.Windows.Forms.Button();
            this.label27 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.comboBoxAQParam1 = new System.Windows.Forms.ComboBox();
            this.comboBoxAQParam0 = new System.Windows.Forms.ComboBox();
            this.comboBoxMSUpperRange = new System.Windows.Forms.ComboBox();
            this.buttonSetMSUpperRange = new System.Windows.Forms.Button();
            this.buttonGetMSUpperRange = new System.Windows.Forms.Button();
            this.label31 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.buttonDacModeNormal = new System.Windows.Forms.Button();
            this.label34 = new System.Windows.Forms.Label();
            this.buttonSetAll1 = new System.Windows.Forms.Button();
            this.buttonDacModeMin = new System.Windows.Forms.Button();
            this.comboBoxECUpperRange = new System.Windows.Forms.ComboBox();
            this.buttonDacModeMax = new System.Windows.Forms.Button();
            this.buttonSetECUpperRange = new System.Windows.Forms.Button();
            this.buttonGetECUpperRange = new System.Windows.Forms.Button();
            this.buttonUnlock = new System.Windows.Forms.Button();
            this.label20 = new System.Windows.Forms.Label();
            this.comboBoxOutputType = new System.Windows.Forms.ComboBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.buttonSetOutputType = new System.Windows.Forms.Button();
            this.label18 = new System.Windows.Forms.Label();
            this.nudIHIM = new System.Windows.Forms.NumericUpDown();
            this.buttonGetOutputType = new System.Windows.Forms.Button();
            this.nudILOM = new System.Windows.Forms.NumericUpDown();
            this.nudIHIT = new System.Windows.Forms.NumericUpDown();
            this.comboBoxSensorType = new System.Windows.Forms.ComboBox();
            this.nudILOT = new System.Windows.Forms.NumericUpDown();
            this.label17 = new System.Windows.Forms.Label();
            this.buttonSetSensorType = new System.Windows.Forms.Button();
            this.label16 = new System.Windows.Forms.Label();
            this.nudVHIM = new System.Windows.Forms.NumericUpDown();
            this.buttonGetSensorType = new System.Windows.Forms.Button();
            this.nudVLOM = new System.Windows.Forms.NumericUpDown();
            this.nudVHIT = new System.Windows.Forms.NumericUpDown();
            this.button1 = new System.Windows.Forms.Button();
            this.nudVLOT = new System.Windows.Forms.NumericUpDown();
            this.label57 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.groupBoxVWCUDF = new System.Windows.Forms.GroupBox();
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
            this.textBoxEpCalibSeg34Coff3 = new System.Windows.Forms.TextBox();
            this.textBoxEpCalibSeg34Coff2 = new System.Windows.Forms.TextBox();
            this.textBoxEpCalibSeg34Coff1 = new System.Windows.Forms.TextBox();
            this.textBoxEpCalibSeg34Coff0 = new System.Windows.Forms.TextBox();
            this.textBoxEpCalibSeg23Coff3 = new System.Windows.Forms.TextBox();
            this.textBoxEpCalibSeg23Coff2 = new System.Windows.Forms.TextBox();
            this.textBoxEpCalibSeg23Coff1 = new System.Windows.Forms.TextBox();
            this.textBoxEpCalibSeg23Coff0 = new System.Windows.Forms.TextBox();
            this.textBoxEpCalibSeg12Coff3 = new System.Windows.Forms.TextBox();
            this.textBoxEpCalibSeg12Coff2 = new System.Windows.Forms.TextBox();
            this.textBoxEpCalibSeg12Coff1 = new System.Windows.Forms.TextBox();
            this.textBoxEpCalibSeg12Coff0 = new System.Windows.Forms.TextBox();
            this.textBoxEpCalibSeg01Coff3 = new System.Windows.Forms.TextBox();
            this.textBoxEpCalibSeg01Coff2 = new System.Windows.Forms.TextBox();
            this.textBoxEpCalibSeg01Coff1 = new System.Windows.Forms.TextBox();
            this.textBoxEpCalibSeg01Coff0 = new System.Windows.Forms.TextBox();
            this.textBoxEpsilonCalibSeg4 = new System.Windows.Forms.TextBox();
            this.textBoxEpsilonCalibSeg3 = new System.Windows.Forms.TextBox();
            this.textBoxEpsilonCalibSeg2 = new System.Windows.Forms.TextBox();
            this.textBoxEpsilonCalibSeg1 = new System.Windows.Forms.TextBox();
            this.textBoxEpsilonCalibSeg0 = new System.Windows.Forms.TextBox();
            this.buttonSetVWCUDF = new System.Windows.Forms.Button();
            this.buttonGetVWCUDF = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBoxFactoryConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudIHIM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudILOM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudIHIT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudILOT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVHIM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVLOM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVHIT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVLOT)).BeginInit();
            this.groupBoxVWCUDF.SuspendLayout();
            this.SuspendLayout();
            // buttonStartComm
            this.buttonStartComm.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonStartComm.Location = new System.Drawing.Point(669, 49);
            this.buttonStartComm.Margin = new System.Windows.Forms.Padding(2);
            this.buttonStartComm.Name = "buttonStartComm";
            this.buttonStartComm.Size = new System.Drawing.Size(43, 48);
            this.buttonStartComm.TabIndex = 0;
            this.buttonStartComm.Text = "开始通信";
            this.buttonStartComm.UseVisualStyleBackColor = true;
            this.buttonStartComm.Click += new System.EventHandler(this.buttonStartComm_Click);
            // buttonStopComm
            this.buttonStopComm.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonStopComm.Location = new System.Drawing.Point(718, 49);
            this.buttonStopComm.Margin = new System.Windows.Forms.Padding(2);
            this.buttonStopComm.Name = "buttonStopComm";
            this.buttonStopComm.Size = new System.Drawing.Size(43, 48);
            this.buttonStopComm.TabIndex = 1;
            this.buttonStopComm.Text = "停止通信";
            this.buttonStopComm.UseVisualStyleBackColor = true;
            this.buttonStopComm.Click += new System.EventHandler(this.buttonStopComm_Click);
            // textBoxCommParams
            this.textBoxCommParams.Location = new System.Drawing.Point(108, 49);
            this.textBoxCommParams.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxCommParams.Name = "textBoxCommParams";
            this.textBoxCommParams.ReadOnly = true;
            this.textBoxCommParams.Size = new System.Drawing.Size(535, 21);
            this.textBoxCommParams.TabIndex = 4;
            // textBoxCurrentStatus
            this.textBoxCurrentStatus.Location = new System.Drawing.Point(108, 76);
            this.textBoxCurrentStatus.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxCurrentStatus.Name = "textBoxCurrentStatus";
            this.textBoxCurrentStatus.ReadOnly = true;
            this.textBoxCurrentStatus.Size = new System.Drawing.Size(470, 21);
            this.textBoxCurrentStatus.TabIndex = 5;
            // label1
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(26, 81);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 13;
            this.label1.Text = "当前状态";
            // groupBox1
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
            // buttonGetDeviceInfo
            this.buttonGetDeviceInfo.Location = new System.Drawing.Point(10, 19);
            this.buttonGetDeviceInfo.Margin = new System.Windows.Forms.Padding(2);
            this.buttonGetDeviceInfo.Name = "buttonGetDeviceInfo";
            this.buttonGetDeviceInfo.Size = new System.Drawing.Size(74, 21);
            this.buttonGetDeviceInfo.TabIndex = 16;
            this.buttonGetDeviceInfo.Text = "设备标识";
            this.buttonGetDeviceInfo.UseVisualStyleBackColor = true;
            this.buttonGetDeviceInfo.Click += new System.EventHandler(this.buttonGetDeviceInfo_Click);
            // textBoxDeviceInfo
            this.textBoxDeviceInfo.Location = new System.Drawing.Point(88, 18);
            this.textBoxDeviceInfo.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxDeviceInfo.Name = "textBoxDeviceInfo";
            this.textBoxDeviceInfo.ReadOnly = true;
            this.textBoxDeviceInfo.Size = new System.Drawing.Size(215, 21);
            this.textBoxDeviceInfo.TabIndex = 20;
            // buttonGetModInfo
            this.buttonGetModInfo.Location = new System.Drawing.Point(10, 43);
            this.buttonGetModInfo.Margin = new System.Windows.Forms.Padding(2);
            this.buttonGetModInfo.Name = "buttonGetModInfo";
            this.buttonGetModInfo.Size = new System.Drawing.Size(74, 21);
            this.buttonGetModInfo.TabIndex = 17;
            this.buttonGetModInfo.Text = "设备信息";
            this.buttonGetModInfo.UseVisualStyleBackColor = true;
            this.buttonGetModInfo.Click += new System.EventHandler(this.buttonGetModInfo_Click);
            // textBoxDeviceManuDate
            this.textBoxDeviceManuDate.Location = new System.Drawing.Point(88, 43);
            this.textBoxDeviceManuDate.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxDeviceManuDate.Name = "textBoxDeviceManuDate";
            this.textBoxDeviceManuDate.Size = new System.Drawing.Size(129, 21);
            this.textBoxDeviceManuDate.TabIndex = 21;
            // textBoxDeviceManuTime
            this.textBoxDeviceManuTime.Location = new System.Drawing.Point(221, 43);
            this.textBoxDeviceManuTime.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxDeviceManuTime.Name = "textBoxDeviceManuTime";
            this.textBoxDeviceManuTime.Size = new System.Drawing.Size(82, 21);
            this.textBoxDeviceManuTime.TabIndex = 22;
            // textBoxDeviceSerNo
            this.textBoxDeviceSerNo.Location = new System.Drawing.Point(88, 68);
            this.textBoxDeviceSerNo.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxDeviceSerNo.Name = "textBoxDeviceSerNo";
            this.textBoxDeviceSerNo.Size = new System.Drawing.Size(215, 21);
            this.textBoxDeviceSerNo.TabIndex = 23;
            // buttonSetModInfo
            this.buttonSetModInfo.Location = new System.Drawing.Point(259, 92);
            this.buttonSetModInfo.Margin = new System.Windows.Forms.Padding(2);
            this.buttonSetModInfo.Name = "buttonSetModInfo";
            this.buttonSetModInfo.Size = new System.Drawing.Size(44, 23);
            this.buttonSetModInfo.TabIndex = 18;
            this.buttonSetModInfo.Text = "设置";
            this.buttonSetModInfo.UseVisualStyleBackColor = true;
            this.buttonSetModInfo.Click += new System.EventHandler(this.buttonSetModInfo_Click);
            // buttonFillModInfo
            this.buttonFillModInfo.Location = new System.Drawing.Point(211, 93);
            this.buttonFillModInfo.Margin = new System.Windows.Forms.Padding(2);
            this.buttonFillModInfo.Name = "buttonFillModInfo";
            this.buttonFillModInfo.Size = new System.Drawing.Size(44, 21);
            this.buttonFillModInfo.TabIndex = 19;
            this.buttonFillModInfo.Text = "填充";
            this.buttonFillModInfo.UseVisualStyleBackColor = true;
            this.buttonFillModInfo.Click += new System.EventHandler(this.buttonFillModInfo_Click);
            // groupBox2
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
            // label71
            this.label71.AutoSize = true;
            this.label71.Location = new System.Drawing.Point(304, 71);
            this.label71.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(28, 12);
            this.label71.TabIndex = 45;
            this.label71.Text = "x1秒";
            // label70
            this.label70.AutoSize = true;
            this.label70.Location = new System.Drawing.Point(99, 71);
            this.label70.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(46, 12);
            this.label70.TabIndex = 44;
            this.label70.Text = "x10毫秒";
            // label2
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(13, 23);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 24;
            this.label2.Text = "设备地址";
            // textBoxUsartAddress
            this.textBoxUsartAddress.Location = new System.Drawing.Point(65, 18);
            this.textBoxUsartAddress.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxUsartAddress.Name = "textBoxUsartAddress";
            this.textBoxUsartAddress.Size = new System.Drawing.Size(75, 21);
            this.textBoxUsartAddress.TabIndex = 33;
            // label3
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(149, 23);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 25;
            this.label3.Text = "通信协议";
            // comboBoxUsartProtocol
            this.comboBoxUsartProtocol.FormattingEnabled = true;
            this.comboBoxUsartProtocol.Location = new System.Drawing.Point(206, 18);
            this.comboBoxUsartProtocol.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxUsartProtocol.Name = "comboBoxUsartProtocol";
            this.comboBoxUsartProtocol.Size = new System.Drawing.Size(81, 20);
            this.comboBoxUsartProtocol.TabIndex = 34;
            // label4
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(302, 23);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 26;
            this.label4.Text = "波特率";
            // comboBoxUsartBaudrate
            this.comboBoxUsartBaudrate.FormattingEnabled = true;
            this.comboBoxUsartBaudrate.Location = new System.Drawing.Point(347, 18);
            this.comboBoxUsartBaudrate.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxUsartBaudrate.Name = "comboBoxUsartBaudrate";
            this.comboBoxUsartBaudrate.Size = new System.Drawing.Size(81, 20);
            this.comboBoxUsartBaudrate.TabIndex = 35;
            // label5
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(13, 47);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 27;
            this.label5.Text = "数据位";
            // comboBoxUsartDataBits
            this.comboBoxUsartDataBits.FormattingEnabled = true;
            this.comboBoxUsartDataBits.Location = new System.Drawing.Point(65, 43);
            this.comboBoxUsartDataBits.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxUsartDataBits.Name = "comboBoxUsartDataBits";
            this.comboBoxUsartDataBits.Size = new System.Drawing.Size(75, 20);
            this.comboBoxUsartDataBits.TabIndex = 36;
            // label6
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(156, 47);
            this.label6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 12);
            this.label6.TabIndex = 28;
            this.label6.Text = "校验位";
            // comboBoxUsartParity
            this.comboBoxUsartParity.FormattingEnabled = true;
            this.comboBoxUsartParity.Location = new System.Drawing.Point(206, 42);
            this.comboBoxUsartParity.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxUsartParity.Name = "comboBoxUsartParity";
            this.comboBoxUsartParity.Size = new System.Drawing.Size(81, 20);
            this.comboBoxUsartParity.TabIndex = 38;
            // label7
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(302, 47);
            this.label7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(41, 12);
            this.label7.TabIndex = 29;
            this.label7.Text = "停止位";
            // comboBoxUsartStopBits
            this.comboBoxUsartStopBits.FormattingEnabled = true;
            this.comboBoxUsartStopBits.Location = new System.Drawing.Point(347, 43);
            this.comboBoxUsartStopBits.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxUsartStopBits.Name = "comboBoxUsartStopBits";
            this.comboBoxUsartStopBits.Size = new System.Drawing.Size(81, 20);
            this.comboBoxUsartStopBits.TabIndex = 37;
            // label8
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 71);
            this.label8.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 12);
            this.label8.TabIndex = 30;
            this.label8.Text = "延时响应";
            // textBoxUsartResponseDelay
            this.textBoxUsartResponseDelay.Location = new System.Drawing.Point(65, 67);
            this.textBoxUsartResponseDelay.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxUsartResponseDelay.Name = "textBoxUsartResponseDelay";
            this.textBoxUsartResponseDelay.Size = new System.Drawing.Size(30, 21);
            this.textBoxUsartResponseDelay.TabIndex = 39;
            // label10
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(156, 71);
            this.label10.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(101, 12);
            this.label10.TabIndex = 32;
            this.label10.Text = "主动输出时间间隔";
            // textBoxUsartActiveOutputInterval
            this.textBoxUsartActiveOutputInterval.Location = new System.Drawing.Point(261, 67);
            this.textBoxUsartActiveOutputInterval.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxUsartActiveOutputInterval.Name = "textBoxUsartActiveOutputInterval";
            this.textBoxUsartActiveOutputInterval.Size = new System.Drawing.Size(39, 21);
            this.textBoxUsartActiveOutputInterval.TabIndex = 41;
            // buttonSetUsart
            this.buttonSetUsart.Location = new System.Drawing.Point(382, 94);
            this.buttonSetUsart.Margin = new System.Windows.Forms.Padding(2);
            this.buttonSetUsart.Name = "buttonSetUsart";
            this.buttonSetUsart.Size = new System.Drawing.Size(44, 23);
            this.buttonSetUsart.TabIndex = 42;
            this.buttonSetUsart.Text = "设置";
            this.buttonSetUsart.UseVisualStyleBackColor = true;
            this.buttonSetUsart.Click += new System.EventHandler(this.buttonSetUsart_Click);
            // buttonGetUsart
            this.buttonGetUsart.Location = new System.Drawing.Point(334, 94);
            this.buttonGetUsart.Margin = new System.Windows.Forms.Padding(2);
            this.buttonGetUsart.Name = "buttonGetUsart";
            this.buttonGetUsart.Size = new System.Drawing.Size(44, 23);
            this.buttonGetUsart.TabIndex = 43;
            this.buttonGetUsart.Text = "读取";
            this.buttonGetUsart.UseVisualStyleBackColor = true;
            this.buttonGetUsart.Click += new System.EventHandler(this.buttonGetUsart_Click);
            // label14
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(26, 53);
            this.label14.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(53, 12);
            this.label14.TabIndex = 117;
            this.label14.Text = "通信参数";
            // progressBar
            this.progressBar.Location = new System.Drawing.Point(583, 75);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(60, 22);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar.TabIndex = 118;
            // buttonRefreshAllParams
            this.buttonRefreshAllParams.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonRefreshAllParams.Location = new System.Drawing.Point(765, 49);
            this.buttonRefreshAllParams.Margin = new System.Windows.Forms.Padding(2);
            this.buttonRefreshAllParams.Name = "buttonRefreshAllParams";
            this.buttonRefreshAllParams.Size = new System.Drawing.Size(44, 48);
            this.buttonRefreshAllParams.TabIndex = 149;
            this.buttonRefreshAllParams.Text = "刷新所有";
            this.buttonRefreshAllParams.UseVisualStyleBackColor = true;
            this.buttonRefreshAllParams.Click += new System.EventHandler(this.buttonRefreshAllParams_Click);
            // groupBox3
            this.groupBox3.Controls.Add(this.label72);
            this.groupBox3.Controls.Add(this.textBoxRawADC);
            this.groupBox3.Controls.Add(this.labelECUnit);
            this.groupBox3.Controls.Add(this.labelTDSUnit);
            this.groupBox3.Controls.Add(this.labelSaltUnit);
            this.groupBox3.Controls.Add(this.label44);
            this.groupBox3.Controls.Add(this.label29);
            this.groupBox3.Controls.Add(this.textBoxTDS);
            this.groupBox3.Controls.Add(this.label15);
            this.groupBox3.Controls.Add(this.textBoxSalt);
            this.groupBox3.Controls.Add(this.label28);
            this.groupBox3.Controls.Add(this.textBoxVWC);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.textBoxECTempCalibed);
            this.groupBox3.Controls.Add(this.textBoxEpsilon);
            this.groupBox3.Controls.Add(this.textBoxMSVTemp);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Location = new System.Drawing.Point(22, 246);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(215, 222);
            this.groupBox3.TabIndex = 150;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "实时数据";
            // label72
            this.label72.AutoSize = true;
            this.label72.Location = new System.Drawing.Point(9, 191);
            this.label72.Name = "label72";
            this.label72.Size = new System.Drawing.Size(50, 12);
            this.label72.TabIndex = 194;
            this.label72.Text = "RAWADC";
            // textBoxRawADC
            this.textBoxRawADC.Location = new System.Drawing.Point(102, 187);
            this.textBoxRawADC.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxRawADC.Name = "textBoxRawADC";
            this.textBoxRawADC.ReadOnly = true;
            this.textBoxRawADC.Size = new System.Drawing.Size(73, 21);
            this.textBoxRawADC.TabIndex = 193;
            // labelECUnit
            this.labelECUnit.AutoSize = true;
            this.labelECUnit.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.labelECUnit.Location = new System.Drawing.Point(175, 109);
            this.labelECUnit.Name = "labelECUnit";
            this.labelECUnit.Size = new System.Drawing.Size(36, 12);
            this.labelECUnit.TabIndex = 192;
            this.labelECUnit.Text = "uS/cm";
            this.labelECUnit.Click += new System.EventHandler(this.labelECUnit_Click);
            // labelTDSUnit
            this.labelTDSUnit.AutoSize = true;
            this.labelTDSUnit.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.labelTDSUnit.Location = new System.Drawing.Point(177, 161);
            this.labelTDSUnit.Name = "labelTDSUnit";
            this.labelTDSUnit.Size = new System.Drawing.Size(32, 12);
            this.labelTDSUnit.TabIndex = 191;
            this.labelTDSUnit.Text = "mg/L";
            this.labelTDSUnit.Click += new System.EventHandler(this.labelTDSUnit_Click);
            // labelSaltUnit
            this.labelSaltUnit.AutoSize = true;
            this.labelSaltUnit.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.labelSaltUnit.Location = new System.Drawing.Point(177, 137);
            this.labelSaltUnit.Name = "labelSaltUnit";
            this.labelSaltUnit.Size = new System.Drawing.Size(32, 12);
            this.labelSaltUnit.TabIndex = 190;
            this.labelSaltUnit.Text = "mg/L";
            this.labelSaltUnit.Click += new System.EventHandler(this.labelSaltUnit_Click);
            // label44
            this.label44.AutoSize = true;
            this.label44.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.label44.Location = new System.Drawing.Point(182, 22);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(17, 12);
            this.label44.TabIndex = 189;
            this.label44.Text = "℃";
            // label29
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(7, 161);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(25, 12);
            this.label29.TabIndex = 186;
            this.label29.Text = "TDS";
            // textBoxTDS
            this.textBoxTDS.Location = new System.Drawing.Point(102, 158);
            this.textBoxTDS.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxTDS.Name = "textBoxTDS";
            this.textBoxTDS.ReadOnly = true;
            this.textBoxTDS.Size = new System.Drawing.Size(73, 21);
            this.textBoxTDS.TabIndex = 185;
            // label15
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(7, 136);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(29, 12);
            this.label15.TabIndex = 184;
            this.label15.Text = "盐度";
            // textBoxSalt
            this.textBoxSalt.Location = new System.Drawing.Point(102, 133);
            this.textBoxSalt.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxSalt.Name = "textBoxSalt";
            this.textBoxSalt.ReadOnly = true;
            this.textBoxSalt.Size = new System.Drawing.Size(73, 21);
            this.textBoxSalt.TabIndex = 183;
            // label28
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(9, 51);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(29, 12);
            this.label28.TabIndex = 182;
            this.label28.Text = "水分";
            // textBoxVWC
            this.textBoxVWC.Location = new System.Drawing.Point(102, 47);
            this.textBoxVWC.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxVWC.Name = "textBoxVWC";
            this.textBoxVWC.ReadOnly = true;
            this.textBoxVWC.Size = new System.Drawing.Size(73, 21);
            this.textBoxVWC.TabIndex = 181;
            // label12
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(8, 78);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(53, 12);
            this.label12.TabIndex = 180;
            this.label12.Text = "介电常数";
            // label11
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(7, 107);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(81, 12);
            this.label11.TabIndex = 179;
            this.label11.Text = "电导率-带温补";
            // textBoxECTempCalibed
            this.textBoxECTempCalibed.Location = new System.Drawing.Point(102, 103);
            this.textBoxECTempCalibed.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxECTempCalibed.Name = "textBoxECTempCalibed";
            this.textBoxECTempCalibed.ReadOnly = true;
            this.textBoxECTempCalibed.Size = new System.Drawing.Size(72, 21);
            this.textBoxECTempCalibed.TabIndex = 178;
            // textBoxEpsilon
            this.textBoxEpsilon.Location = new System.Drawing.Point(101, 73);
            this.textBoxEpsilon.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxEpsilon.Name = "textBoxEpsilon";
            this.textBoxEpsilon.ReadOnly = true;
            this.textBoxEpsilon.Size = new System.Drawing.Size(73, 21);
            this.textBoxEpsilon.TabIndex = 162;
            // textBoxMSVTemp
            this.textBoxMSVTemp.Location = new System.Drawing.Point(102, 19);
            this.textBoxMSVTemp.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxMSVTemp.Name = "textBoxMSVTemp";
            this.textBoxMSVTemp.ReadOnly = true;
            this.textBoxMSVTemp.Size = new System.Drawing.Size(72, 21);
            this.textBoxMSVTemp.TabIndex = 151;
            // label9
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(8, 22);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(29, 12);
            this.label9.TabIndex = 154;
            this.label9.Text = "温度";
            // groupBox4
            this.groupBox4.Controls.Add(this.label46);
            this.groupBox4.Controls.Add(this.comboBoxECMeasMethod);
            this.groupBox4.Controls.Add(this.label43);
            this.groupBox4.Controls.Add(this.label42);
            this.groupBox4.Controls.Add(this.label41);
            this.groupBox4.Controls.Add(this.label40);
            this.groupBox4.Controls.Add(this.textBoxTdsCoff);
            this.groupBox4.Controls.Add(this.label39);
            this.groupBox4.Controls.Add(this.textBoxSaltCoff);
            this.groupBox4.Controls.Add(this.label38);
            this.groupBox4.Controls.Add(this.label37);
            this.groupBox4.Controls.Add(this.label30);
            this.groupBox4.Controls.Add(this.textBoxECTempCoff);
            this.groupBox4.Controls.Add(this.comboBoxTempUnit);
            this.groupBox4.Controls.Add(this.buttonSetSoilType);
            this.groupBox4.Controls.Add(this.comboBoxSoilType);
            this.groupBox4.Controls.Add(this.buttonGetSoilType);
            this.groupBox4.Location = new System.Drawing.Point(243, 246);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(335, 221);
            this.groupBox4.TabIndex = 157;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "相关参数";
            // label46
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(14, 107);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(53, 12);
            this.label46.TabIndex = 198;
            this.label46.Text = "测量方式";
            // comboBoxECMeasMethod
            this.comboBoxECMeasMethod.FormattingEnabled = true;
            this.comboBoxECMeasMethod.Location = new System.Drawing.Point(106, 105);
            this.comboBoxECMeasMethod.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxECMeasMethod.Name = "comboBoxECMeasMethod";
            this.comboBoxECMeasMethod.Size = new System.Drawing.Size(126, 20);
            this.comboBoxECMeasMethod.TabIndex = 197;
            // label43
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(251, 196);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(59, 12);
            this.label43.TabIndex = 196;
            this.label43.Text = "( 0.0 - 1.0 )";
            // label42
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(250, 167);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(59, 12);
            this.label42.TabIndex = 195;
            this.label42.Text = "( 0.0 - 1.0 )";
            // label41
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(232, 139);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(92, 12);
            this.label41.TabIndex = 194;
            this.label41.Text = "%  ( 0% - 10.0% )";
            // label40
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(14, 197);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(49, 12);
            this.label40.TabIndex = 193;
            this.label40.Text = "TDS系数";
            // textBoxTdsCoff
            this.textBoxTdsCoff.Location = new System.Drawing.Point(106, 191);
            this.textBoxTdsCoff.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxTdsCoff.Name = "textBoxTdsCoff";
            this.textBoxTdsCoff.Size = new System.Drawing.Size(126, 21);
            this.textBoxTdsCoff.TabIndex = 192;
            // label39
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(14, 168);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(53, 12);
            this.label39.TabIndex = 191;
            this.label39.Text = "盐度系数";
            // textBoxSaltCoff
            this.textBoxSaltCoff.Location = new System.Drawing.Point(106, 162);
            this.textBoxSaltCoff.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxSaltCoff.Name = "textBoxSaltCoff";
            this.textBoxSaltCoff.Size = new System.Drawing.Size(126, 21);
            this.textBoxSaltCoff.TabIndex = 190;
            // label38
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(14, 138);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(89, 12);
            this.label38.TabIndex = 189;
            this.label38.Text = "电导率温度系数";
            // label37
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(14, 82);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(53, 12);
            this.label37.TabIndex = 188;
            this.label37.Text = "温度单位";
            // label30
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(14, 53);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(53, 12);
            this.label30.TabIndex = 180;
            this.label30.Text = "土壤类型";
            // textBoxECTempCoff
            this.textBoxECTempCoff.Location = new System.Drawing.Point(106, 134);
            this.textBoxECTempCoff.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxECTempCoff.Name = "textBoxECTempCoff";
            this.textBoxECTempCoff.Size = new System.Drawing.Size(126, 21);
            this.textBoxECTempCoff.TabIndex = 45;
            // comboBoxTempUnit
            this.comboBoxTempUnit.FormattingEnabled = true;
            this.comboBoxTempUnit.Location = new System.Drawing.Point(106, 79);
            this.comboBoxTempUnit.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxTempUnit.Name = "comboBoxTempUnit";
            this.comboBoxTempUnit.Size = new System.Drawing.Size(126, 20);
            this.comboBoxTempUnit.TabIndex = 183;
            // buttonSetSoilType
            this.buttonSetSoilType.Location = new System.Drawing.Point(155, 18);
            this.buttonSetSoilType.Margin = new System.Windows.Forms.Padding(2);
            this.buttonSetSoilType.Name = "buttonSetSoilType";
            this.buttonSetSoilType.Size = new System.Drawing.Size(107, 21);
            this.buttonSetSoilType.TabIndex = 181;
            this.buttonSetSoilType.Text = "设置所有";
            this.buttonSetSoilType.UseVisualStyleBackColor = true;
            this.buttonSetSoilType.Click += new System.EventHandler(this.buttonSetSoilType_Click);
            // comboBoxSoilType
            this.comboBoxSoilType.FormattingEnabled = true;
            this.comboBoxSoilType.Location = new System.Drawing.Point(106, 50);
            this.comboBoxSoilType.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxSoilType.Name = "comboBoxSoilType";
            this.comboBoxSoilType.Size = new System.Drawing.Size(126, 20);
            this.comboBoxSoilType.TabIndex = 180;
            this.comboBoxSoilType.SelectedIndexChanged += new System.EventHandler(this.comboBoxSoilType_SelectedIndexChanged);
            // buttonGetSoilType
            this.buttonGetSoilType.Location = new System.Drawing.Point(16, 18);
            this.buttonGetSoilType.Margin = new System.Windows.Forms.Padding(2);
            this.buttonGetSoilType.Name = "buttonGetSoilType";
            this.buttonGetSoilType.Size = new System.Drawing.Size(118, 21);
            this.buttonGetSoilType.TabIndex = 182;
            this.buttonGetSoilType.Text = "读取所有";
            this.buttonGetSoilType.UseVisualStyleBackColor = true;
            this.buttonGetSoilType.Click += new System.EventHandler(this.buttonGetSoilType_Click);
            // groupBoxFactoryConfig
            this.groupBoxFactoryConfig.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetEC3);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetEC0);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetWater);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetAir);
            this.groupBoxFactoryConfig.Controls.Add(this.label69);
            this.groupBoxFactoryConfig.Controls.Add(this.label36);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetTempCalib);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxTempCalib);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetTempCalib);
            this.groupBoxFactoryConfig.Controls.Add(this.label35);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetECCalib3);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetECCalib);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxECCalib3);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetECCalib0);
            this.groupBoxFactoryConfig.Controls.Add(this.label64);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxECFactoryRawAD);
            this.groupBoxFactoryConfig.Controls.Add(this.label62);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxECCalib0);
            this.groupBoxFactoryConfig.Controls.Add(this.label59);
            this.groupBoxFactoryConfig.Controls.Add(this.label66);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetVWCCalib);
            this.groupBoxFactoryConfig.Controls.Add(this.label67);
            this.groupBoxFactoryConfig.Controls.Add(this.label65);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetCalibWater);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxCalibWater);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetCalibAir);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxCalibAir);
            this.groupBoxFactoryConfig.Controls.Add(this.label21);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxFactoryRawAD);
            this.groupBoxFactoryConfig.Controls.Add(this.comboBoxTempSensorSel);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetTempSensorSel);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetTempSensorSel);
            this.groupBoxFactoryConfig.Controls.Add(this.comboBoxVwcEcCompensate);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetVwcEcCompensate);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetVwcEcCompensate);
            this.groupBoxFactoryConfig.Controls.Add(this.label68);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetAQParamType);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetAQParamType);
            this.groupBoxFactoryConfig.Controls.Add(this.label27);
            this.groupBoxFactoryConfig.Controls.Add(this.label13);
            this.groupBoxFactoryConfig.Controls.Add(this.comboBoxAQParam1);
            this.groupBoxFactoryConfig.Controls.Add(this.comboBoxAQParam0);
            this.groupBoxFactoryConfig.Controls.Add(this.comboBoxMSUpperRange);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetMSUpperRange);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetMSUpperRange);
            this.groupBoxFactoryConfig.Controls.Add(this.label31);
            this.groupBoxFactoryConfig.Controls.Add(this.label23);
            this.groupBoxFactoryConfig.Controls.Add(this.label24);
            this.groupBoxFactoryConfig.Controls.Add(this.label32);
            this.groupBoxFactoryConfig.Controls.Add(this.label25);
            this.groupBoxFactoryConfig.Controls.Add(this.label33);
            this.groupBoxFactoryConfig.Controls.Add(this.label26);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonDacModeNormal);
            this.groupBoxFactoryConfig.Controls.Add(this.label34);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetAll1);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonDacModeMin);
            this.groupBoxFactoryConfig.Controls.Add(this.comboBoxECUpperRange);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonDacModeMax);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetECUpperRange);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetECUpperRange);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonUnlock);
            this.groupBoxFactoryConfig.Controls.Add(this.label20);
            this.groupBoxFactoryConfig.Controls.Add(this.comboBoxOutputType);
            this.groupBoxFactoryConfig.Controls.Add(this.label22);
            this.groupBoxFactoryConfig.Controls.Add(this.label19);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetOutputType);
            this.groupBoxFactoryConfig.Controls.Add(this.label18);
            this.groupBoxFactoryConfig.Controls.Add(this.nudIHIM);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetOutputType);
            this.groupBoxFactoryConfig.Controls.Add(this.nudILOM);
            this.groupBoxFactoryConfig.Controls.Add(this.nudIHIT);
            this.groupBoxFactoryConfig.Controls.Add(this.comboBoxSensorType);
            this.groupBoxFactoryConfig.Controls.Add(this.nudILOT);
            this.groupBoxFactoryConfig.Controls.Add(this.label17);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetSensorType);
            this.groupBoxFactoryConfig.Controls.Add(this.label16);
            this.groupBoxFactoryConfig.Controls.Add(this.nudVHIM);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetSensorType);
            this.groupBoxFactoryConfig.Controls.Add(this.nudVLOM);
            this.groupBoxFactoryConfig.Controls.Add(this.nudVHIT);
            this.groupBoxFactoryConfig.Controls.Add(this.button1);
            this.groupBoxFactoryConfig.Controls.Add(this.nudVLOT);
            this.groupBoxFactoryConfig.Location = new System.Drawing.Point(603, 246);
            this.groupBoxFactoryConfig.Name = "groupBoxFactoryConfig";
            this.groupBoxFactoryConfig.Size = new System.Drawing.Size(558, 615);
            this.groupBoxFactoryConfig.TabIndex = 159;
            this.groupBoxFactoryConfig.TabStop = false;
            this.groupBoxFactoryConfig.Text = "工厂设置";
            // buttonSetEC3
            this.buttonSetEC3.Location = new System.Drawing.Point(242, 240);
            this.buttonSetEC3.Margin = new System.Windows.Forms.Padding(2);
            this.buttonSetEC3.Name = "buttonSetEC3";
            this.buttonSetEC3.Size = new System.Drawing.Size(27, 21);
            this.buttonSetEC3.TabIndex = 321;
            this.buttonSetEC3.Text = "设置";
            this.buttonSetEC3.UseVisualStyleBackColor = true;
            this.buttonSetEC3.Click += new System.EventHandler(this.buttonSetEC3_Click);
            // buttonSetEC0
            this.buttonSetEC0.Location = new System.Drawing.Point(242, 214);
            this.buttonSetEC0.Margin = new System.Windows.Forms.Padding(2);
            this.buttonSetEC0.Name = "buttonSetEC0";
            this.buttonSetEC0.Size = new System.Drawing.Size(27, 21);
            this.buttonSetEC0.TabIndex = 320;
            this.buttonSetEC0.Text = "设置";
            this.buttonSetEC0.UseVisualStyleBackColor = true;
            this.buttonSetEC0.Click += new System.EventHandler(this.buttonSetEC0_Click);
            // buttonSetWater
            this.buttonSetWater.Location = new System.Drawing.Point(242, 144);
            this.buttonSetWater.Margin = new System.Windows.Forms.Padding(2);
            this.buttonSetWater.Name = "buttonSetWater";
            this.buttonSetWater.Size = new System.Drawing.Size(27, 21);
            this.buttonSetWater.TabIndex = 319;
            this.buttonSetWater.Text = "设置";
            this.buttonSetWater.UseVisualStyleBackColor = true;
            this.buttonSetWater.Click += new System.EventHandler(this.buttonSetWater_Click);
            // buttonSetAir
            this.buttonSetAir.Location = new System.Drawing.Point(242, 118);
            this.buttonSetAir.Margin = new System.Windows.Forms.Padding(2);
            this.buttonSetAir.Name = "buttonSetAir";
            this.buttonSetAir.Size = new System.Drawing.Size(27, 21);
            this.buttonSetAir.TabIndex = 318;
            this.buttonSetAir.Text = "设置";
            this.buttonSetAir.UseVisualStyleBackColor = true;
            this.buttonSetAir.Click += new System.EventHandler(this.buttonSetAir_Click);
            // label69
            this.label69.AutoSize = true;
            this.label69.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.label69.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label69.Location = new System.Drawing.Point(3, 341);
            this.label69.Name = "label69";
            this.label69.Size = new System.Drawing.Size(545, 12);
            this.label69.TabIndex = 317;
            this.label69.Text = "---------------------------------------------------------------------------------------------------------------------------------------";
            // label36
            this.label36.AutoSize = true;
            this.label36.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label36.ForeColor = System.Drawing.Color.Blue;
            this.label36.Location = new System.Drawing.Point(21, 278);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(110, 16);
            this.label36.TabIndex = 316;
            this.label36.Text = "土壤温度标定";
            // buttonGetTempCalib
            this.buttonGetTempCalib.Location = new System.Drawing.Point(5, 306);
            this.buttonGetTempCalib.Margin = new System.Windows.Forms.Padding(2);
            this.buttonGetTempCalib.Name = "buttonGetTempCalib";
            this.buttonGetTempCalib.Size = new System.Drawing.Size(65, 21);
            this.buttonGetTempCalib.TabIndex = 313;
            this.buttonGetTempCalib.Text = "温度校准";
            this.buttonGetTempCalib.UseVisualStyleBackColor = true;
            this.buttonGetTempCalib.Click += new System.EventHandler(this.buttonGetTempCalib_Click);
            // textBoxTempCalib
            this.textBoxTempCalib.Location = new System.Drawing.Point(74, 307);
            this.textBoxTempCalib.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxTempCalib.Name = "textBoxTempCalib";
            this.textBoxTempCalib.Size = new System.Drawing.Size(72, 21);
            this.textBoxTempCalib.TabIndex = 314;
            // buttonSetTempCalib
            this.buttonSetTempCalib.Location = new System.Drawing.Point(151, 306);
            this.buttonSetTempCalib.Margin = new System.Windows.Forms.Padding(2);
            this.buttonSetTempCalib.Name = "buttonSetTempCalib";
            this.buttonSetTempCalib.Size = new System.Drawing.Size(110, 21);
            this.buttonSetTempCalib.TabIndex = 315;
            this.buttonSetTempCalib.Text = "设置";
            this.buttonSetTempCalib.UseVisualStyleBackColor = true;
            this.buttonSetTempCalib.Click += new System.EventHandler(this.buttonSetTempCalib_Click);
            // label35
            this.label35.AutoSize = true;
            this.label35.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label35.ForeColor = System.Drawing.Color.Blue;
            this.label35.Location = new System.Drawing.Point(20, 174);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(127, 16);
            this.label35.TabIndex = 312;
            this.label35.Text = "土壤电导率标定";
            // buttonSetECCalib3
            this.buttonSetECCalib3.Location = new System.Drawing.Point(151, 240);
            this.buttonSetECCalib3.Margin = new System.Windows.Forms.Padding(2);
            this.buttonSetECCalib3.Name = "buttonSetECCalib3";
            this.buttonSetECCalib3.Size = new System.Drawing.Size(86, 21);
            this.buttonSetECCalib3.TabIndex = 308;
            this.buttonSetECCalib3.Text = "设置";
            this.buttonSetECCalib3.UseVisualStyleBackColor = true;
            this.buttonSetECCalib3.Click += new System.EventHandler(this.buttonSetECCalib3_Click);
            // buttonGetECCalib
            this.buttonGetECCalib.Location = new System.Drawing.Point(152, 189);
            this.buttonGetECCalib.Margin = new System.Windows.Forms.Padding(2);
            this.buttonGetECCalib.Name = "buttonGetECCalib";
            this.buttonGetECCalib.Size = new System.Drawing.Size(115, 21);
            this.buttonGetECCalib.TabIndex = 309;
            this.buttonGetECCalib.Text = "读取所有校准值";
            this.buttonGetECCalib.UseVisualStyleBackColor = true;
            this.buttonGetECCalib.Click += new System.EventHandler(this.buttonGetECCalib_Click);
            // textBoxECCalib3
            this.textBoxECCalib3.Location = new System.Drawing.Point(75, 242);
            this.textBoxECCalib3.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxECCalib3.Name = "textBoxECCalib3";
            this.textBoxECCalib3.Size = new System.Drawing.Size(72, 21);
            this.textBoxECCalib3.TabIndex = 307;
            // buttonSetECCalib0
            this.buttonSetECCalib0.Location = new System.Drawing.Point(152, 215);
            this.buttonSetECCalib0.Margin = new System.Windows.Forms.Padding(2);
            this.buttonSetECCalib0.Name = "buttonSetECCalib0";
            this.buttonSetECCalib0.Size = new System.Drawing.Size(86, 21);
            this.buttonSetECCalib0.TabIndex = 304;
            this.buttonSetECCalib0.Text = "设置";
            this.buttonSetECCalib0.UseVisualStyleBackColor = true;
            this.buttonSetECCalib0.Click += new System.EventHandler(this.buttonSetECCalib0_Click);
            // label64
            this.label64.AutoSize = true;
            this.label64.Location = new System.Drawing.Point(7, 246);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(67, 12);
            this.label64.TabIndex = 305;
            this.label64.Text = "12ds/m校准";
            // textBoxECFactoryRawAD
            this.textBoxECFactoryRawAD.Location = new System.Drawing.Point(75, 193);
            this.textBoxECFactoryRawAD.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxECFactoryRawAD.Name = "textBoxECFactoryRawAD";
            this.textBoxECFactoryRawAD.Size = new System.Drawing.Size(72, 21);
            this.textBoxECFactoryRawAD.TabIndex = 311;
            // label62
            this.label62.AutoSize = true;
            this.label62.Location = new System.Drawing.Point(6, 202);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(68, 12);
            this.label62.TabIndex = 310;
            this.label62.Text = "电导原始AD";
            // textBoxECCalib0
            this.textBoxECCalib0.Location = new System.Drawing.Point(75, 217);
            this.textBoxECCalib0.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxECCalib0.Name = "textBoxECCalib0";
            this.textBoxECCalib0.Size = new System.Drawing.Size(72, 21);
            this.textBoxECCalib0.TabIndex = 306;
            // label59
            this.label59.AutoSize = true;
            this.label59.Location = new System.Drawing.Point(6, 223);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(69, 12);
            this.label59.TabIndex = 303;
            this.label59.Text = "0.3ds/m校准";
            // label66
            this.label66.AutoSize = true;
            this.label66.Location = new System.Drawing.Point(19, 146);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(53, 12);
            this.label66.TabIndex = 302;
            this.label66.Text = "纯水校准";
            // buttonGetVWCCalib
            this.buttonGetVWCCalib.Location = new System.Drawing.Point(151, 93);
            this.buttonGetVWCCalib.Margin = new System.Windows.Forms.Padding(2);
            this.buttonGetVWCCalib.Name = "buttonGetVWCCalib";
            this.buttonGetVWCCalib.Size = new System.Drawing.Size(115, 21);
            this.buttonGetVWCCalib.TabIndex = 300;
            this.buttonGetVWCCalib.Text = "读取所有校准值";
            this.buttonGetVWCCalib.UseVisualStyleBackColor = true;
            this.buttonGetVWCCalib.Click += new System.EventHandler(this.buttonGetVWCCalib_Click);
            // label67
            this.label67.AutoSize = true;
            this.label67.Location = new System.Drawing.Point(17, 124);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(53, 12);
            this.label67.TabIndex = 301;
            this.label67.Text = "空气校准";
            // label65
            this.label65.AutoSize = true;
            this.label65.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label65.ForeColor = System.Drawing.Color.Blue;
            this.label65.Location = new System.Drawing.Point(18, 61);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(110, 16);
            this.label65.TabIndex = 299;
            this.label65.Text = "土壤水分标定";
            // buttonSetCalibWater
            this.buttonSetCalibWater.Location = new System.Drawing.Point(151, 144);
            this.buttonSetCalibWater.Margin = new System.Windows.Forms.Padding(2);
            this.buttonSetCalibWater.Name = "buttonSetCalibWater";
            this.buttonSetCalibWater.Size = new System.Drawing.Size(87, 21);
            this.buttonSetCalibWater.TabIndex = 298;
            this.buttonSetCalibWater.Text = "标定";
            this.buttonSetCalibWater.UseVisualStyleBackColor = true;
            this.buttonSetCalibWater.Click += new System.EventHandler(this.buttonSetCalibWater_Click);
            // textBoxCalibWater
            this.textBoxCalibWater.Location = new System.Drawing.Point(75, 144);
            this.textBoxCalibWater.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxCalibWater.Name = "textBoxCalibWater";
            this.textBoxCalibWater.Size = new System.Drawing.Size(72, 21);
            this.textBoxCalibWater.TabIndex = 297;
            // buttonSetCalibAir
            this.buttonSetCalibAir.Location = new System.Drawing.Point(151, 118);
            this.buttonSetCalibAir.Margin = new System.Windows.Forms.Padding(2);
            this.buttonSetCalibAir.Name = "buttonSetCalibAir";
            this.buttonSetCalibAir.Size = new System.Drawing.Size(87, 21);
            this.buttonSetCalibAir.TabIndex = 296;
            this.buttonSetCalibAir.Text = "标定";
            this.buttonSetCalibAir.UseVisualStyleBackColor = true;
            this.buttonSetCalibAir.Click += new System.EventHandler(this.buttonSetCalibAir_Click);
            // textBoxCalibAir
            this.textBoxCalibAir.Location = new System.Drawing.Point(75, 119);
            this.textBoxCalibAir.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxCalibAir.Name = "textBoxCalibAir";
            this.textBoxCalibAir.Size = new System.Drawing.Size(72, 21);
            this.textBoxCalibAir.TabIndex = 295;
            // label21
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(3, 97);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(68, 12);
            this.label21.TabIndex = 294;
            this.label21.Text = "水分原始AD";
            // textBoxFactoryRawAD
            this.textBoxFactoryRawAD.Location = new System.Drawing.Point(75, 94);
            this.textBoxFactoryRawAD.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxFactoryRawAD.Name = "textBoxFactoryRawAD";
            this.textBoxFactoryRawAD.Size = new System.Drawing.Size(72, 21);
            this.textBoxFactoryRawAD.TabIndex = 293;
            // comboBoxTempSensorSel
            this.comboBoxTempSensorSel.FormattingEnabled = true;
            this.comboBoxTempSensorSel.Location = new System.Drawing.Point(362, 215);
            this.comboBoxTempSensorSel.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxTempSensorSel.Name = "comboBoxTempSensorSel";
            this.comboBoxTempSensorSel.Size = new System.Drawing.Size(116, 20);
            this.comboBoxTempSensorSel.TabIndex = 290;
            // buttonSetTempSensorSel
            this.buttonSetTempSensorSel.Location = new System.Drawing.Point(482, 213);
            this.buttonSetTempSensorSel.Margin = new System.Windows.Forms.Padding(2);
            this.buttonSetTempSensorSel.Name = "buttonSetTempSensorSel";
            this.buttonSetTempSensorSel.Size = new System.Drawing.Size(58, 21);
            this.buttonSetTempSensorSel.TabIndex = 292;
            this.buttonSetTempSensorSel.Text = "设置";
            this.buttonSetTempSensorSel.UseVisualStyleBackColor = true;
            this.buttonSetTempSensorSel.Click += new System.EventHandler(this.buttonSetTempSensorSel_Click);
            // buttonGetTempSensorSel
            this.buttonGetTempSensorSel.Location = new System.Drawing.Point(281, 214);
            this.buttonGetTempSensorSel.Margin = new System.Windows.Forms.Padding(2);
            this.buttonGetTempSensorSel.Name = "buttonGetTempSensorSel";
            this.buttonGetTempSensorSel.Size = new System.Drawing.Size(74, 21);
            this.buttonGetTempSensorSel.TabIndex = 291;
            this.buttonGetTempSensorSel.Text = "温度选择";
            this.buttonGetTempSensorSel.UseVisualStyleBackColor = true;
            this.buttonGetTempSensorSel.Click += new System.EventHandler(this.buttonGetTempSensorSel_Click);
            // comboBoxVwcEcCompensate
            this.comboBoxVwcEcCompensate.FormattingEnabled = true;
            this.comboBoxVwcEcCompensate.Location = new System.Drawing.Point(362, 191);
            this.comboBoxVwcEcCompensate.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxVwcEcCompensate.Name = "comboBoxVwcEcCompensate";
            this.comboBoxVwcEcCompensate.Size = new System.Drawing.Size(116, 20);
            this.comboBoxVwcEcCompensate.TabIndex = 287;
            // buttonSetVwcEcCompensate
            this.buttonSetVwcEcCompensate.Location = new System.Drawing.Point(482, 189);
            this.buttonSetVwcEcCompensate.Margin = new System.Windows.Forms.Padding(2);
            this.buttonSetVwcEcCompensate.Name = "buttonSetVwcEcCompensate";
            this.buttonSetVwcEcCompensate.Size = new System.Drawing.Size(58, 21);
            this.buttonSetVwcEcCompensate.TabIndex = 289;
            this.buttonSetVwcEcCompensate.Text = "设置";
            this.buttonSetVwcEcCompensate.UseVisualStyleBackColor = true;
            this.buttonSetVwcEcCompensate.Click += new System.EventHandler(this.buttonSetVwcEcCompensate_Click);
            // buttonGetVwcEcCompensate
            this.buttonGetVwcEcCompensate.Location = new System.Drawing.Point(281, 190);
            this.buttonGetVwcEcCompensate.Margin = new System.Windows.Forms.Padding(2);
            this.buttonGetVwcEcCompensate.Name = "buttonGetVwcEcCompensate";
            this.buttonGetVwcEcCompensate.Size = new System.Drawing.Size(74, 21);
            this.buttonGetVwcEcCompensate.TabIndex = 288;
            this.buttonGetVwcEcCompensate.Text = "水分补偿";
            this.buttonGetVwcEcCompensate.UseVisualStyleBackColor = true;
            this.buttonGetVwcEcCompensate.Click += new System.EventHandler(this.buttonGetVwcEcCompensate_Click);
            // label68
            this.label68.AutoSize = true;
            this.label68.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label68.ForeColor = System.Drawing.Color.Blue;
            this.label68.Location = new System.Drawing.Point(21, 363);
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(127, 16);
            this.label68.TabIndex = 285;
            this.label68.Text = "模拟量输出设置";
            // buttonSetAQParamType
            this.buttonSetAQParamType.Location = new System.Drawing.Point(412, 435);
            this.buttonSetAQParamType.Margin = new System.Windows.Forms.Padding(2);
            this.buttonSetAQParamType.Name = "buttonSetAQParamType";
            this.buttonSetAQParamType.Size = new System.Drawing.Size(58, 21);
            this.buttonSetAQParamType.TabIndex = 225;
            this.buttonSetAQParamType.Text = "设置";
            this.buttonSetAQParamType.UseVisualStyleBackColor = true;
            this.buttonSetAQParamType.Click += new System.EventHandler(this.buttonSetAQParamType_Click);
            // buttonGetAQParamType
            this.buttonGetAQParamType.Location = new System.Drawing.Point(21, 435);
            this.buttonGetAQParamType.Margin = new System.Windows.Forms.Padding(2);
            this.buttonGetAQParamType.Name = "buttonGetAQParamType";
            this.buttonGetAQParamType.Size = new System.Drawing.Size(74, 21);
            this.buttonGetAQParamType.TabIndex = 224;
            this.buttonGetAQParamType.Text = "O1,O2配置";
            this.buttonGetAQParamType.UseVisualStyleBackColor = true;
            this.buttonGetAQParamType.Click += new System.EventHandler(this.buttonGetAQParamType_Click);
            // label27
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(104, 439);
            this.label27.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(43, 12);
            this.label27.TabIndex = 223;
            this.label27.Text = "O1棕色";
            // label13
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(253, 439);
            this.label13.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(43, 12);
            this.label13.TabIndex = 187;
            this.label13.Text = "O2蓝色";
            // comboBoxAQParam1
            this.comboBoxAQParam1.FormattingEnabled = true;
            this.comboBoxAQParam1.Location = new System.Drawing.Point(300, 435);
            this.comboBoxAQParam1.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxAQParam1.Name = "comboBoxAQParam1";
            this.comboBoxAQParam1.Size = new System.Drawing.Size(98, 20);
            this.comboBoxAQParam1.TabIndex = 222;
            // comboBoxAQParam0
            this.comboBoxAQParam0.FormattingEnabled = true;
            this.comboBoxAQParam0.Location = new System.Drawing.Point(148, 436);
            this.comboBoxAQParam0.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxAQParam0.Name = "comboBoxAQParam0";
            this.comboBoxAQParam0.Size = new System.Drawing.Size(98, 20);
            this.comboBoxAQParam0.TabIndex = 221;
            // comboBoxMSUpperRange
            this.comboBoxMSUpperRange.FormattingEnabled = true;
            this.comboBoxMSUpperRange.Location = new System.Drawing.Point(362, 167);
            this.comboBoxMSUpperRange.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxMSUpperRange.Name = "comboBoxMSUpperRange";
            this.comboBoxMSUpperRange.Size = new System.Drawing.Size(116, 20);
            this.comboBoxMSUpperRange.TabIndex = 180;
            // buttonSetMSUpperRange
            this.buttonSetMSUpperRange.Location = new System.Drawing.Point(482, 165);
            this.buttonSetMSUpperRange.Margin = new System.Windows.Forms.Padding(2);
            this.buttonSetMSUpperRange.Name = "buttonSetMSUpperRange";
            this.buttonSetMSUpperRange.Size = new System.Drawing.Size(58, 21);
            this.buttonSetMSUpperRange.TabIndex = 182;
            this.buttonSetMSUpperRange.Text = "设置";
            this.buttonSetMSUpperRange.UseVisualStyleBackColor = true;
            this.buttonSetMSUpperRange.Click += new System.EventHandler(this.buttonSetMSUpperRange_Click);
            // buttonGetMSUpperRange
            this.buttonGetMSUpperRange.Location = new System.Drawing.Point(281, 166);
            this.buttonGetMSUpperRange.Margin = new System.Windows.Forms.Padding(2);
            this.buttonGetMSUpperRange.Name = "buttonGetMSUpperRange";
            this.buttonGetMSUpperRange.Size = new System.Drawing.Size(74, 21);
            this.buttonGetMSUpperRange.TabIndex = 181;
            this.buttonGetMSUpperRange.Text = "最大含水率";
            this.buttonGetMSUpperRange.UseVisualStyleBackColor = true;
            this.buttonGetMSUpperRange.Click += new System.EventHandler(this.buttonGetMSUpperRange_Click);
            // label31
            this.label31.AutoSize = true;
            this.label31.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label31.Location = new System.Drawing.Point(206, 576);
            this.label31.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(112, 16);
            this.label31.TabIndex = 208;
            this.label31.Text = "棕色[F8 选中]";
            // label23
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(318, 580);
            this.label23.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(43, 12);
            this.label23.TabIndex = 200;
            this.label23.Text = "满度O2";
            // label24
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(318, 526);
            this.label24.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(43, 12);
            this.label24.TabIndex = 199;
            this.label24.Text = "零点O2";
            // label32
            this.label32.AutoSize = true;
            this.label32.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label32.Location = new System.Drawing.Point(206, 522);
            this.label32.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(112, 16);
            this.label32.TabIndex = 207;
            this.label32.Text = "棕色[F6 选中]";
            // label25
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(317, 553);
            this.label25.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(43, 12);
            this.label25.TabIndex = 198;
            this.label25.Text = "满度O1";
            // label33
            this.label33.AutoSize = true;
            this.label33.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label33.Location = new System.Drawing.Point(206, 549);
            this.label33.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(112, 16);
            this.label33.TabIndex = 206;
            this.label33.Text = "蓝色[F7 选中]";
            // label26
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(317, 499);
            this.label26.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(43, 12);
            this.label26.TabIndex = 197;
            this.label26.Text = "零点O1";
            // buttonDacModeNormal
            this.buttonDacModeNormal.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonDacModeNormal.Location = new System.Drawing.Point(386, 392);
            this.buttonDacModeNormal.Margin = new System.Windows.Forms.Padding(2);
            this.buttonDacModeNormal.Name = "buttonDacModeNormal";
            this.buttonDacModeNormal.Size = new System.Drawing.Size(82, 28);
            this.buttonDacModeNormal.TabIndex = 196;
            this.buttonDacModeNormal.Text = "正常[F7]";
            this.buttonDacModeNormal.UseVisualStyleBackColor = true;
            this.buttonDacModeNormal.Click += new System.EventHandler(this.buttonDacModeNormal_Click);
            // label34
            this.label34.AutoSize = true;
            this.label34.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label34.Location = new System.Drawing.Point(206, 495);
            this.label34.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(112, 16);
            this.label34.TabIndex = 205;
            this.label34.Text = "蓝色[F5 选中]";
            // buttonSetAll1
            this.buttonSetAll1.Location = new System.Drawing.Point(282, 61);
            this.buttonSetAll1.Margin = new System.Windows.Forms.Padding(2);
            this.buttonSetAll1.Name = "buttonSetAll1";
            this.buttonSetAll1.Size = new System.Drawing.Size(258, 21);
            this.buttonSetAll1.TabIndex = 175;
            this.buttonSetAll1.Text = "选好以下六个，点此可全设";
            this.buttonSetAll1.UseVisualStyleBackColor = true;
            this.buttonSetAll1.Click += new System.EventHandler(this.buttonSetAll1_Click);
            // buttonDacModeMin
            this.buttonDacModeMin.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonDacModeMin.Location = new System.Drawing.Point(289, 392);
            this.buttonDacModeMin.Margin = new System.Windows.Forms.Padding(2);
            this.buttonDacModeMin.Name = "buttonDacModeMin";
            this.buttonDacModeMin.Size = new System.Drawing.Size(93, 28);
            this.buttonDacModeMin.TabIndex = 195;
            this.buttonDacModeMin.Text = "最小[F6]";
            this.buttonDacModeMin.UseVisualStyleBackColor = true;
            this.buttonDacModeMin.Click += new System.EventHandler(this.buttonDacModeMin_Click);
            // comboBoxECUpperRange
            this.comboBoxECUpperRange.FormattingEnabled = true;
            this.comboBoxECUpperRange.Location = new System.Drawing.Point(362, 143);
            this.comboBoxECUpperRange.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxECUpperRange.Name = "comboBoxECUpperRange";
            this.comboBoxECUpperRange.Size = new System.Drawing.Size(116, 20);
            this.comboBoxECUpperRange.TabIndex = 172;
            // buttonDacModeMax
            this.buttonDacModeMax.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonDacModeMax.Location = new System.Drawing.Point(191, 392);
            this.buttonDacModeMax.Margin = new System.Windows.Forms.Padding(2);
            this.buttonDacModeMax.Name = "buttonDacModeMax";
            this.buttonDacModeMax.Size = new System.Drawing.Size(92, 28);
            this.buttonDacModeMax.TabIndex = 194;
            this.buttonDacModeMax.Text = "最大[F5]";
            this.buttonDacModeMax.UseVisualStyleBackColor = true;
            this.buttonDacModeMax.Click += new System.EventHandler(this.buttonDacModeMax_Click);
            // buttonSetECUpperRange
            this.buttonSetECUpperRange.Location = new System.Drawing.Point(482, 141);
            this.buttonSetECUpperRange.Margin = new System.Windows.Forms.Padding(2);
            this.buttonSetECUpperRange.Name = "buttonSetECUpperRange";
            this.buttonSetECUpperRange.Size = new System.Drawing.Size(58, 21);
            this.buttonSetECUpperRange.TabIndex = 174;
            this.buttonSetECUpperRange.Text = "设置";
            this.buttonSetECUpperRange.UseVisualStyleBackColor = true;
            this.buttonSetECUpperRange.Click += new System.EventHandler(this.buttonSetECUpperRange_Click);
            // buttonGetECUpperRange
            this.buttonGetECUpperRange.Location = new System.Drawing.Point(281, 142);
            this.buttonGetECUpperRange.Margin = new System.Windows.Forms.Padding(2);
            this.buttonGetECUpperRange.Name = "buttonGetECUpperRange";
            this.buttonGetECUpperRange.Size = new System.Drawing.Size(74, 21);
            this.buttonGetECUpperRange.TabIndex = 173;
            this.buttonGetECUpperRange.Text = "电导率量程";
            this.buttonGetECUpperRange.UseVisualStyleBackColor = true;
            this.buttonGetECUpperRange.Click += new System.EventHandler(this.buttonGetECUpperRange_Click);
            // buttonUnlock
            this.buttonUnlock.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonUnlock.Location = new System.Drawing.Point(18, 19);
            this.buttonUnlock.Margin = new System.Windows.Forms.Padding(2);
            this.buttonUnlock.Name = "buttonUnlock";
            this.buttonUnlock.Size = new System.Drawing.Size(522, 26);
            this.buttonUnlock.TabIndex = 165;
            this.buttonUnlock.Text = "解锁";
            this.buttonUnlock.UseVisualStyleBackColor = true;
            this.buttonUnlock.Click += new System.EventHandler(this.buttonUnlock_Click);
            // label20
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(21, 580);
            this.label20.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(43, 12);
            this.label20.TabIndex = 189;
            this.label20.Text = "满度O2";
            // comboBoxOutputType
            this.comboBoxOutputType.FormattingEnabled = true;
            this.comboBoxOutputType.Location = new System.Drawing.Point(362, 118);
            this.comboBoxOutputType.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxOutputType.Name = "comboBoxOutputType";
            this.comboBoxOutputType.Size = new System.Drawing.Size(116, 20);
            this.comboBoxOutputType.TabIndex = 169;
            // label22
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(21, 526);
            this.label22.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(43, 12);
            this.label22.TabIndex = 188;
            this.label22.Text = "零点O2";
            // label19
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(20, 553);
            this.label19.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(43, 12);
            this.label19.TabIndex = 187;
            this.label19.Text = "满度O1";
            // buttonSetOutputType
            this.buttonSetOutputType.Location = new System.Drawing.Point(482, 116);
            this.buttonSetOutputType.Margin = new System.Windows.Forms.Padding(2);
            this.buttonSetOutputType.Name = "buttonSetOutputType";
            this.buttonSetOutputType.Size = new System.Drawing.Size(58, 21);
            this.buttonSetOutputType.TabIndex = 171;
            this.buttonSetOutputType.Text = "设置";
            this.buttonSetOutputType.UseVisualStyleBackColor = true;
            this.buttonSetOutputType.Click += new System.EventHandler(this.buttonSetOutputType_Click);
            // label18
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(20, 499);
            this.label18.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(43, 12);
            this.label18.TabIndex = 186;
            this.label18.Text = "零点O1";
            // nudIHIM
            this.nudIHIM.Location = new System.Drawing.Point(390, 575);
            this.nudIHIM.Maximum = new decimal(new int[] {
            1023,
            0,
            0,
            0});
            this.nudIHIM.Name = "nudIHIM";
            this.nudIHIM.Size = new System.Drawing.Size(77, 21);
            this.nudIHIM.TabIndex = 185;
            this.nudIHIM.ValueChanged += new System.EventHandler(this.nudIHIM_ValueChanged);
            // buttonGetOutputType
            this.buttonGetOutputType.Location = new System.Drawing.Point(281, 117);
            this.buttonGetOutputType.Margin = new System.Windows.Forms.Padding(2);
            this.buttonGetOutputType.Name = "buttonGetOutputType";
            this.buttonGetOutputType.Size = new System.Drawing.Size(74, 21);
            this.buttonGetOutputType.TabIndex = 170;
            this.buttonGetOutputType.Text = "输出类型";
            this.buttonGetOutputType.UseVisualStyleBackColor = true;
            this.buttonGetOutputType.Click += new System.EventHandler(this.buttonGetOutputType_Click);
            // nudILOM
            this.nudILOM.Location = new System.Drawing.Point(390, 521);
            this.nudILOM.Maximum = new decimal(new int[] {
            1023,
            0,
            0,
            0});
            this.nudILOM.Name = "nudILOM";
            this.nudILOM.Size = new System.Drawing.Size(77, 21);
            this.nudILOM.TabIndex = 184;
            this.nudILOM.ValueChanged += new System.EventHandler(this.nudILOM_ValueChanged);
            // nudIHIT
            this.nudIHIT.Location = new System.Drawing.Point(390, 548);
            this.nudIHIT.Maximum = new decimal(new int[] {
            1023,
            0,
            0,
            0});
            this.nudIHIT.Name = "nudIHIT";
            this.nudIHIT.Size = new System.Drawing.Size(77, 21);
            this.nudIHIT.TabIndex = 183;
            this.nudIHIT.ValueChanged += new System.EventHandler(this.nudIHIT_ValueChanged);
            // comboBoxSensorType
            this.comboBoxSensorType.FormattingEnabled = true;
            this.comboBoxSensorType.Location = new System.Drawing.Point(362, 93);
            this.comboBoxSensorType.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxSensorType.Name = "comboBoxSensorType";
            this.comboBoxSensorType.Size = new System.Drawing.Size(116, 20);
            this.comboBoxSensorType.TabIndex = 44;
            // nudILOT
            this.nudILOT.Location = new System.Drawing.Point(390, 494);
            this.nudILOT.Maximum = new decimal(new int[] {
            1023,
            0,
            0,
            0});
            this.nudILOT.Name = "nudILOT";
            this.nudILOT.Size = new System.Drawing.Size(77, 21);
            this.nudILOT.TabIndex = 182;
            this.nudILOT.ValueChanged += new System.EventHandler(this.nudILOT_ValueChanged);
            // label17
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label17.Location = new System.Drawing.Point(363, 473);
            this.label17.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(76, 16);
            this.label17.TabIndex = 181;
            this.label17.Text = "电流校准";
            // buttonSetSensorType
            this.buttonSetSensorType.Location = new System.Drawing.Point(482, 91);
            this.buttonSetSensorType.Margin = new System.Windows.Forms.Padding(2);
            this.buttonSetSensorType.Name = "buttonSetSensorType";
            this.buttonSetSensorType.Size = new System.Drawing.Size(58, 21);
            this.buttonSetSensorType.TabIndex = 168;
            this.buttonSetSensorType.Text = "设置";
            this.buttonSetSensorType.UseVisualStyleBackColor = true;
            this.buttonSetSensorType.Click += new System.EventHandler(this.buttonSetSensorType_Click);
            // label16
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label16.Location = new System.Drawing.Point(70, 473);
            this.label16.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(76, 16);
            this.label16.TabIndex = 44;
            this.label16.Text = "电压校准";
            // nudVHIM
            this.nudVHIM.Location = new System.Drawing.Point(92, 575);
            this.nudVHIM.Maximum = new decimal(new int[] {
            1023,
            0,
            0,
            0});
            this.nudVHIM.Name = "nudVHIM";
            this.nudVHIM.Size = new System.Drawing.Size(72, 21);
            this.nudVHIM.TabIndex = 180;
            this.nudVHIM.ValueChanged += new System.EventHandler(this.nudVHIM_ValueChanged);
            // buttonGetSensorType
            this.buttonGetSensorType.Location = new System.Drawing.Point(281, 92);
            this.buttonGetSensorType.Margin = new System.Windows.Forms.Padding(2);
            this.buttonGetSensorType.Name = "buttonGetSensorType";
            this.buttonGetSensorType.Size = new System.Drawing.Size(74, 21);
            this.buttonGetSensorType.TabIndex = 166;
            this.buttonGetSensorType.Text = "传感器类型";
            this.buttonGetSensorType.UseVisualStyleBackColor = true;
            this.buttonGetSensorType.Click += new System.EventHandler(this.buttonGetSensorType_Click);
            // nudVLOM
            this.nudVLOM.Location = new System.Drawing.Point(92, 521);
            this.nudVLOM.Maximum = new decimal(new int[] {
            1023,
            0,
            0,
            0});
            this.nudVLOM.Name = "nudVLOM";
            this.nudVLOM.Size = new System.Drawing.Size(72, 21);
            this.nudVLOM.TabIndex = 179;
            this.nudVLOM.ValueChanged += new System.EventHandler(this.nudVLOM_ValueChanged);
            // nudVHIT
            this.nudVHIT.Location = new System.Drawing.Point(92, 548);
            this.nudVHIT.Maximum = new decimal(new int[] {
            1023,
            0,
            0,
            0});
            this.nudVHIT.Name = "nudVHIT";
            this.nudVHIT.Size = new System.Drawing.Size(72, 21);
            this.nudVHIT.TabIndex = 178;
            this.nudVHIT.ValueChanged += new System.EventHandler(this.nudVHIT_ValueChanged);
            // button1
            this.button1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button1.Location = new System.Drawing.Point(21, 392);
            this.button1.Margin = new System.Windows.Forms.Padding(2);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(166, 28);
            this.button1.TabIndex = 176;
            this.button1.Text = "读取输出校准数据";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.buttonGetDacCalib);
            // nudVLOT
            this.nudVLOT.Location = new System.Drawing.Point(92, 494);
            this.nudVLOT.Maximum = new decimal(new int[] {
            1023,
            0,
            0,
            0});
            this.nudVLOT.Name = "nudVLOT";
            this.nudVLOT.Size = new System.Drawing.Size(72, 21);
            this.nudVLOT.TabIndex = 177;
            this.nudVLOT.ValueChanged += new System.EventHandler(this.nudVLOT_ValueChanged);
            // label57
            this.label57.AutoSize = true;
            this.label57.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label57.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.label57.Location = new System.Drawing.Point(18, 12);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(384, 21);
            this.label57.TabIndex = 161;
            this.label57.Text = "土壤水分、电导率、温度传感器MEC20";
            // label45
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(204, 299);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(14, 12);
            this.label45.TabIndex = 197;
            this.label45.Text = "%";
            // groupBoxVWCUDF
            this.groupBoxVWCUDF.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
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
            this.groupBoxVWCUDF.Controls.Add(this.textBoxEpCalibSeg34Coff3);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxEpCalibSeg34Coff2);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxEpCalibSeg34Coff1);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxEpCalibSeg34Coff0);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxEpCalibSeg23Coff3);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxEpCalibSeg23Coff2);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxEpCalibSeg23Coff1);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxEpCalibSeg23Coff0);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxEpCalibSeg12Coff3);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxEpCalibSeg12Coff2);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxEpCalibSeg12Coff1);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxEpCalibSeg12Coff0);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxEpCalibSeg01Coff3);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxEpCalibSeg01Coff2);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxEpCalibSeg01Coff1);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxEpCalibSeg01Coff0);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxEpsilonCalibSeg4);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxEpsilonCalibSeg3);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxEpsilonCalibSeg2);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxEpsilonCalibSeg1);
            this.groupBoxVWCUDF.Controls.Add(this.textBoxEpsilonCalibSeg0);
            this.groupBoxVWCUDF.Controls.Add(this.buttonSetVWCUDF);
            this.groupBoxVWCUDF.Controls.Add(this.buttonGetVWCUDF);
            this.groupBoxVWCUDF.Location = new System.Drawing.Point(22, 487);
            this.groupBoxVWCUDF.Name = "groupBoxVWCUDF";
            this.groupBoxVWCUDF.Size = new System.Drawing.Size(556, 210);
            this.groupBoxVWCUDF.TabIndex = 198;
            this.groupBoxVWCUDF.TabStop = false;
            this.groupBoxVWCUDF.Text = "自定义土壤类型标定";
            // label94
            this.label94.AutoSize = true;
            this.label94.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label94.ForeColor = System.Drawing.Color.Blue;
            this.label94.Location = new System.Drawing.Point(130, 42);
            this.label94.Name = "label94";
            this.label94.Size = new System.Drawing.Size(360, 14);
            this.label94.TabIndex = 265;
            this.label94.Text = "其中，VWC为含水率（0-100%）, 介电常数范围 0.88-81.88";
            // label93
            this.label93.AutoSize = true;
            this.label93.ForeColor = System.Drawing.Color.Blue;
            this.label93.Location = new System.Drawing.Point(510, 17);
            this.label93.Name = "label93";
            this.label93.Size = new System.Drawing.Size(11, 12);
            this.label93.TabIndex = 264;
            this.label93.Text = "3";
            // label92
            this.label92.AutoSize = true;
            this.label92.ForeColor = System.Drawing.Color.Blue;
            this.label92.Location = new System.Drawing.Point(415, 17);
            this.label92.Name = "label92";
            this.label92.Size = new System.Drawing.Size(11, 12);
            this.label92.TabIndex = 263;
            this.label92.Text = "2";
            // label91
            this.label91.AutoSize = true;
            this.label91.ForeColor = System.Drawing.Color.Blue;
            this.label91.Location = new System.Drawing.Point(319, 17);
            this.label91.Name = "label91";
            this.label91.Size = new System.Drawing.Size(11, 12);
            this.label91.TabIndex = 262;
            this.label91.Text = "1";
            // label90
            this.label90.AutoSize = true;
            this.label90.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label90.ForeColor = System.Drawing.Color.Blue;
            this.label90.Location = new System.Drawing.Point(130, 24);
            this.label90.Name = "label90";
            this.label90.Size = new System.Drawing.Size(385, 14);
            this.label90.TabIndex = 261;
            this.label90.Text = "公式：VWC=A0 + A1*介电常数 + A2*介电常数 + A3*介电常数";
            // label89
            this.label89.AutoSize = true;
            this.label89.Location = new System.Drawing.Point(463, 82);
            this.label89.Name = "label89";
            this.label89.Size = new System.Drawing.Size(66, 12);
            this.label89.TabIndex = 260;
            this.label89.Text = "拟合系数A3";
            // label63
            this.label63.AutoSize = true;
            this.label63.Location = new System.Drawing.Point(356, 82);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(66, 12);
            this.label63.TabIndex = 259;
            this.label63.Text = "拟合系数A2";
            // label61
            this.label61.AutoSize = true;
            this.label61.Location = new System.Drawing.Point(253, 82);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(66, 12);
            this.label61.TabIndex = 258;
            this.label61.Text = "拟合系数A1";
            // label60
            this.label60.AutoSize = true;
            this.label60.Location = new System.Drawing.Point(149, 82);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(66, 12);
            this.label60.TabIndex = 257;
            this.label60.Text = "拟合系数A0";
            // label58
            this.label58.AutoSize = true;
            this.label58.Location = new System.Drawing.Point(267, 63);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(113, 12);
            this.label58.TabIndex = 256;
            this.label58.Text = "分段点内的拟合系数";
            // label56
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(4, 180);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(47, 12);
            this.label56.TabIndex = 255;
            this.label56.Text = "分段点4";
            // label55
            this.label55.AutoSize = true;
            this.label55.Location = new System.Drawing.Point(4, 157);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(47, 12);
            this.label55.TabIndex = 254;
            this.label55.Text = "分段点3";
            // label54
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(4, 134);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(47, 12);
            this.label54.TabIndex = 253;
            this.label54.Text = "分段点2";
            // label53
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(4, 111);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(47, 12);
            this.label53.TabIndex = 252;
            this.label53.Text = "分段点1";
            // label52
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(4, 88);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(47, 12);
            this.label52.TabIndex = 251;
            this.label52.Text = "分段点0";
            // label51
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(4, 63);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(95, 12);
            this.label51.TabIndex = 193;
            this.label51.Text = "分段点(介电常数)";
            // label47
            this.label47.AutoSize = true;
            this.label47.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label47.Location = new System.Drawing.Point(115, 170);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(12, 12);
            this.label47.TabIndex = 250;
            this.label47.Text = ">";
            // label48
            this.label48.AutoSize = true;
            this.label48.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label48.Location = new System.Drawing.Point(115, 146);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(12, 12);
            this.label48.TabIndex = 249;
            this.label48.Text = ">";
            // label49
            this.label49.AutoSize = true;
            this.label49.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label49.Location = new System.Drawing.Point(115, 122);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(12, 12);
            this.label49.TabIndex = 248;
            this.label49.Text = ">";
            // label50
            this.label50.AutoSize = true;
            this.label50.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label50.Location = new System.Drawing.Point(115, 99);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(12, 12);
            this.label50.TabIndex = 247;
            this.label50.Text = ">";
            // textBoxEpCalibSeg34Coff3
            this.textBoxEpCalibSeg34Coff3.Location = new System.Drawing.Point(450, 168);
            this.textBoxEpCalibSeg34Coff3.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxEpCalibSeg34Coff3.Name = "textBoxEpCalibSeg34Coff3";
            this.textBoxEpCalibSeg34Coff3.Size = new System.Drawing.Size(92, 21);
            this.textBoxEpCalibSeg34Coff3.TabIndex = 246;
            // textBoxEpCalibSeg34Coff2
            this.textBoxEpCalibSeg34Coff2.Location = new System.Drawing.Point(346, 168);
            this.textBoxEpCalibSeg34Coff2.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxEpCalibSeg34Coff2.Name = "textBoxEpCalibSeg34Coff2";
            this.textBoxEpCalibSeg34Coff2.Size = new System.Drawing.Size(92, 21);
            this.textBoxEpCalibSeg34Coff2.TabIndex = 245;
            // textBoxEpCalibSeg34Coff1
            this.textBoxEpCalibSeg34Coff1.Location = new System.Drawing.Point(239, 168);
            this.textBoxEpCalibSeg34Coff1.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxEpCalibSeg34Coff1.Name = "textBoxEpCalibSeg34Coff1";
            this.textBoxEpCalibSeg34Coff1.Size = new System.Drawing.Size(92, 21);
            this.textBoxEpCalibSeg34Coff1.TabIndex = 244;
            // textBoxEpCalibSeg34Coff0
            this.textBoxEpCalibSeg34Coff0.Location = new System.Drawing.Point(133, 168);
            this.textBoxEpCalibSeg34Coff0.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxEpCalibSeg34Coff0.Name = "textBoxEpCalibSeg34Coff0";
            this.textBoxEpCalibSeg34Coff0.Size = new System.Drawing.Size(92, 21);
            this.textBoxEpCalibSeg34Coff0.TabIndex = 243;
            // textBoxEpCalibSeg23Coff3
            this.textBoxEpCalibSeg23Coff3.Location = new System.Drawing.Point(450, 145);
            this.textBoxEpCalibSeg23Coff3.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxEpCalibSeg23Coff3.Name = "textBoxEpCalibSeg23Coff3";
            this.textBoxEpCalibSeg23Coff3.Size = new System.Drawing.Size(92, 21);
            this.textBoxEpCalibSeg23Coff3.TabIndex = 242;
            // textBoxEpCalibSeg23Coff2
            this.textBoxEpCalibSeg23Coff2.Location = new System.Drawing.Point(346, 145);
            this.textBoxEpCalibSeg23Coff2.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxEpCalibSeg23Coff2.Name = "textBoxEpCalibSeg23Coff2";
            this.textBoxEpCalibSeg23Coff2.Size = new System.Drawing.Size(92, 21);
            this.textBoxEpCalibSeg23Coff2.TabIndex = 241;
            // textBoxEpCalibSeg23Coff1
            this.textBoxEpCalibSeg23Coff1.Location = new System.Drawing.Point(239, 145);
            this.textBoxEpCalibSeg23Coff1.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxEpCalibSeg23Coff1.Name = "textBoxEpCalibSeg23Coff1";
            this.textBoxEpCalibSeg23Coff1.Size = new System.Drawing.Size(92, 21);
            this.textBoxEpCalibSeg23Coff1.TabIndex = 240;
            // textBoxEpCalibSeg23Coff0
            this.textBoxEpCalibSeg23Coff0.Location = new System.Drawing.Point(133, 145);
            this.textBoxEpCalibSeg23Coff0.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxEpCalibSeg23Coff0.Name = "textBoxEpCalibSeg23Coff0";
            this.textBoxEpCalibSeg23Coff0.Size = new System.Drawing.Size(92, 21);
            this.textBoxEpCalibSeg23Coff0.TabIndex = 239;
            // textBoxEpCalibSeg12Coff3
            this.textBoxEpCalibSeg12Coff3.Location = new System.Drawing.Point(450, 122);
            this.textBoxEpCalibSeg12Coff3.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxEpCalibSeg12Coff3.Name = "textBoxEpCalibSeg12Coff3";
            this.textBoxEpCalibSeg12Coff3.Size = new System.Drawing.Size(92, 21);
            this.textBoxEpCalibSeg12Coff3.TabIndex = 238;
            // textBoxEpCalibSeg12Coff2
            this.textBoxEpCalibSeg12Coff2.Location = new System.Drawing.Point(346, 122);
            this.textBoxEpCalibSeg12Coff2.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxEpCalibSeg12Coff2.Name = "textBoxEpCalibSeg12Coff2";
            this.textBoxEpCalibSeg12Coff2.Size = new System.Drawing.Size(92, 21);
            this.textBoxEpCalibSeg12Coff2.TabIndex = 237;
            // textBoxEpCalibSeg12Coff1
            this.textBoxEpCalibSeg12Coff1.Location = new System.Drawing.Point(239, 122);
            this.textBoxEpCalibSeg12Coff1.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxEpCalibSeg12Coff1.Name = "textBoxEpCalibSeg12Coff1";
            this.textBoxEpCalibSeg12Coff1.Size = new System.Drawing.Size(92, 21);
            this.textBoxEpCalibSeg12Coff1.TabIndex = 236;
            // textBoxEpCalibSeg12Coff0
            this.textBoxEpCalibSeg12Coff0.Location = new System.Drawing.Point(133, 122);
            this.textBoxEpCalibSeg12Coff0.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxEpCalibSeg12Coff0.Name = "textBoxEpCalibSeg12Coff0";
            this.textBoxEpCalibSeg12Coff0.Size = new System.Drawing.Size(92, 21);
            this.textBoxEpCalibSeg12Coff0.TabIndex = 235;
            // textBoxEpCalibSeg01Coff3
            this.textBoxEpCalibSeg01Coff3.Location = new System.Drawing.Point(450, 96);
            this.textBoxEpCalibSeg01Coff3.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxEpCalibSeg01Coff3.Name = "textBoxEpCalibSeg01Coff3";
            this.textBoxEpCalibSeg01Coff3.Size = new System.Drawing.Size(92, 21);
            this.textBoxEpCalibSeg01Coff3.TabIndex = 234;
            // textBoxEpCalibSeg01Coff2
            this.textBoxEpCalibSeg01Coff2.Location = new System.Drawing.Point(346, 96);
            this.textBoxEpCalibSeg01Coff2.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxEpCalibSeg01Coff2.Name = "textBoxEpCalibSeg01Coff2";
            this.textBoxEpCalibSeg01Coff2.Size = new System.Drawing.Size(92, 21);
            this.textBoxEpCalibSeg01Coff2.TabIndex = 233;
            // textBoxEpCalibSeg01Coff1
            this.textBoxEpCalibSeg01Coff1.Location = new System.Drawing.Point(239, 96);
            this.textBoxEpCalibSeg01Coff1.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxEpCalibSeg01Coff1.Name = "textBoxEpCalibSeg01Coff1";
            this.textBoxEpCalibSeg01Coff1.Size = new System.Drawing.Size(92, 21);
            this.textBoxEpCalibSeg01Coff1.TabIndex = 232;
            // textBoxEpCalibSeg01Coff0
            this.textBoxEpCalibSeg01Coff0.Location = new System.Drawing.Point(133, 96);
            this.textBoxEpCalibSeg01Coff0.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxEpCalibSeg01Coff0.Name = "textBoxEpCalibSeg01Coff0";
            this.textBoxEpCalibSeg01Coff0.Size = new System.Drawing.Size(92, 21);
            this.textBoxEpCalibSeg01Coff0.TabIndex = 231;
            // textBoxEpsilonCalibSeg4
            this.textBoxEpsilonCalibSeg4.Location = new System.Drawing.Point(56, 178);
            this.textBoxEpsilonCalibSeg4.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxEpsilonCalibSeg4.Name = "textBoxEpsilonCalibSeg4";
            this.textBoxEpsilonCalibSeg4.Size = new System.Drawing.Size(53, 21);
            this.textBoxEpsilonCalibSeg4.TabIndex = 230;
            // textBoxEpsilonCalibSeg3
            this.textBoxEpsilonCalibSeg3.Location = new System.Drawing.Point(56, 154);
            this.textBoxEpsilonCalibSeg3.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxEpsilonCalibSeg3.Name = "textBoxEpsilonCalibSeg3";
            this.textBoxEpsilonCalibSeg3.Size = new System.Drawing.Size(53, 21);
            this.textBoxEpsilonCalibSeg3.TabIndex = 229;
            // textBoxEpsilonCalibSeg2
            this.textBoxEpsilonCalibSeg2.Location = new System.Drawing.Point(56, 131);
            this.textBoxEpsilonCalibSeg2.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxEpsilonCalibSeg2.Name = "textBoxEpsilonCalibSeg2";
            this.textBoxEpsilonCalibSeg2.Size = new System.Drawing.Size(53, 21);
            this.textBoxEpsilonCalibSeg2.TabIndex = 228;
            // textBoxEpsilonCalibSeg1
            this.textBoxEpsilonCalibSeg1.Location = new System.Drawing.Point(56, 108);
            this.textBoxEpsilonCalibSeg1.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxEpsilonCalibSeg1.Name = "textBoxEpsilonCalibSeg1";
            this.textBoxEpsilonCalibSeg1.Size = new System.Drawing.Size(53, 21);
            this.textBoxEpsilonCalibSeg1.TabIndex = 227;
            // textBoxEpsilonCalibSeg0
            this.textBoxEpsilonCalibSeg0.Location = new System.Drawing.Point(56, 85);
            this.textBoxEpsilonCalibSeg0.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxEpsilonCalibSeg0.Name = "textBoxEpsilonCalibSeg0";
            this.textBoxEpsilonCalibSeg0.Size = new System.Drawing.Size(53, 21);
            this.textBoxEpsilonCalibSeg0.TabIndex = 226;
            // buttonSetVWCUDF
            this.buttonSetVWCUDF.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonSetVWCUDF.Location = new System.Drawing.Point(61, 19);
            this.buttonSetVWCUDF.Margin = new System.Windows.Forms.Padding(2);
            this.buttonSetVWCUDF.Name = "buttonSetVWCUDF";
            this.buttonSetVWCUDF.Size = new System.Drawing.Size(48, 21);
            this.buttonSetVWCUDF.TabIndex = 225;
            this.buttonSetVWCUDF.Text = "设置";
            this.buttonSetVWCUDF.UseVisualStyleBackColor = true;
            this.buttonSetVWCUDF.Click += new System.EventHandler(this.buttonSetVWCUDF_Click);
            // buttonGetVWCUDF
            this.buttonGetVWCUDF.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonGetVWCUDF.Location = new System.Drawing.Point(10, 19);
            this.buttonGetVWCUDF.Margin = new System.Windows.Forms.Padding(2);
            this.buttonGetVWCUDF.Name = "buttonGetVWCUDF";
            this.buttonGetVWCUDF.Size = new System.Drawing.Size(47, 21);
            this.buttonGetVWCUDF.TabIndex = 224;
            this.buttonGetVWCUDF.Text = "读取";
            this.buttonGetVWCUDF.UseVisualStyleBackColor = true;
            this.buttonGetVWCUDF.Click += new System.EventHandler(this.buttonGetVWCUDF_Click);
            // UCMEC20
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.groupBoxVWCUDF);
            this.Controls.Add(this.label45);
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
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "UCMEC20";
            this.Size = new System.Drawing.Size(1245, 1235);
            this.Load += new System.EventHandler(this.UCMEC20_Load);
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
            ((System.ComponentModel.ISupportInitialize)(this.nudIHIM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudILOM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudIHIT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudILOT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVHIM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVLOM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVHIT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVLOT)).EndInit();
            this.groupBoxVWCUDF.ResumeLayout(false);
            this.groupBoxVWCUDF.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
