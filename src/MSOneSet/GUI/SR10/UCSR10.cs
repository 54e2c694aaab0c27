/*
 * Builds a panel that talks to one SR10 sensor over a serial link, and lets a user read its
 * measured value and read or write its settings and calibration registers. Starting communication
 * creates a CommSrviceSR10 and runs its DoWork on a separate thread. Each button or spinner then
 * builds a CommRequest, which holds a command code and optional 16-bit data items, and queues it
 * on that service. Replies come back through the MessageSend event on the worker thread and are
 * marshalled to the UI thread. Message then switches on the command to fill controls, colour the
 * status box and often queue a follow-up read. The shared state is commService (null means
 * stopped), deviceCommParams and IsSpinProcessed, and every request path needs a started service
 * before it runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;
using Com.DrasaRen.MSOneSet.Common;

using Constant = Com.DrasaRen.MSOneSet.Common.Constant;

namespace Com.DrasaRen.MSOneSet.GUI.SR10
{
    /// <summary>
    /// A user control that is also an ICommController, so a host can start and stop a session and
    /// query it through the public Stop, IsRunning and DeviceCommParams members. It can also supply
    /// the serial settings ahead of time instead of waiting for the dialog that
    /// buttonStartComm_Click opens.
    /// </summary>
    public class UCSR10 : UserControl, ICommController
    {
        /// <summary>
        /// Has the same shape as HandleMessage, so Control.Invoke can call HandleMessage on the UI
        /// thread with the single MessageEventArgs packed into an object array.
        /// </summary>
        public delegate void MessageHandler(MessageEventArgs e);
        /// <summary>
        /// Container for designer components; Dispose releases it together with the control.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose, not from a finalizer.
            // The base call runs in both cases, so the child controls are always torn down.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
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
            this.label25 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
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
            this.comboBoxOutputType = new System.Windows.Forms.ComboBox();
            this.buttonGetCalibAir = new System.Windows.Forms.Button();
            this.label19 = new System.Windows.Forms.Label();
            this.buttonSetOutputType = new System.Windows.Forms.Button();
            this.label18 = new System.Windows.Forms.Label();
            this.textBoxCalibAir = new System.Windows.Forms.TextBox();
            this.buttonGetOutputType = new System.Windows.Forms.Button();
            this.buttonSetCalibAir = new System.Windows.Forms.Button();
            this.nudIHIT = new System.Windows.Forms.NumericUpDown();
            this.comboBoxSensorType = new System.Windows.Forms.ComboBox();
            this.nudILOT = new System.Windows.Forms.NumericUpDown();
            this.buttonGetCalibWater = new System.Windows.Forms.Button();
            this.label17 = new System.Windows.Forms.Label();
            this.buttonSetSensorType = new System.Windows.Forms.Button();
            this.label16 = new System.Windows.Forms.Label();
            this.textBoxCalibWater = new System.Windows.Forms.TextBox();
            this.buttonGetSensorType = new System.Windows.Forms.Button();
            this.buttonSetCalibWater = new System.Windows.Forms.Button();
            this.nudVHIT = new System.Windows.Forms.NumericUpDown();
            this.button1 = new System.Windows.Forms.Button();
            this.nudVLOT = new System.Windows.Forms.NumericUpDown();
            this.label57 = new System.Windows.Forms.Label();
            this.buttonSetAdcSRLow = new System.Windows.Forms.Button();
            this.buttonSetAdcSRHigh = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBoxFactoryConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudIHIT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudILOT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVHIT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVLOT)).BeginInit();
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
            this.label8.Size = new System.Drawing.Size(77, 12);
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
            this.groupBox3.Size = new System.Drawing.Size(198, 50);
            this.groupBox3.TabIndex = 150;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "实时数据";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(143, 22);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(29, 12);
            this.label15.TabIndex = 157;
            this.label15.Text = "W/m2";
            // 
            // textBoxMSVTemp
            // 
            this.textBoxMSVTemp.Location = new System.Drawing.Point(66, 19);
            this.textBoxMSVTemp.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxMSVTemp.Name = "textBoxMSVTemp";
            this.textBoxMSVTemp.Size = new System.Drawing.Size(72, 21);
            this.textBoxMSVTemp.TabIndex = 151;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(16, 23);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(41, 12);
            this.label9.TabIndex = 154;
            this.label9.Text = "总辐射";
            // 
            // groupBoxFactoryConfig
            // 
            this.groupBoxFactoryConfig.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetAdcSRLow);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetAdcSRHigh);
            this.groupBoxFactoryConfig.Controls.Add(this.label25);
            this.groupBoxFactoryConfig.Controls.Add(this.label26);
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
            this.groupBoxFactoryConfig.Controls.Add(this.comboBoxOutputType);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetCalibAir);
            this.groupBoxFactoryConfig.Controls.Add(this.label19);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetOutputType);
            this.groupBoxFactoryConfig.Controls.Add(this.label18);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxCalibAir);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetOutputType);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetCalibAir);
            this.groupBoxFactoryConfig.Controls.Add(this.nudIHIT);
            this.groupBoxFactoryConfig.Controls.Add(this.comboBoxSensorType);
            this.groupBoxFactoryConfig.Controls.Add(this.nudILOT);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetCalibWater);
            this.groupBoxFactoryConfig.Controls.Add(this.label17);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetSensorType);
            this.groupBoxFactoryConfig.Controls.Add(this.label16);
            this.groupBoxFactoryConfig.Controls.Add(this.textBoxCalibWater);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetSensorType);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetCalibWater);
            this.groupBoxFactoryConfig.Controls.Add(this.nudVHIT);
            this.groupBoxFactoryConfig.Controls.Add(this.button1);
            this.groupBoxFactoryConfig.Controls.Add(this.nudVLOT);
            this.groupBoxFactoryConfig.Location = new System.Drawing.Point(243, 255);
            this.groupBoxFactoryConfig.Name = "groupBoxFactoryConfig";
            this.groupBoxFactoryConfig.Size = new System.Drawing.Size(564, 306);
            this.groupBoxFactoryConfig.TabIndex = 159;
            this.groupBoxFactoryConfig.TabStop = false;
            this.groupBoxFactoryConfig.Text = "工厂设置";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(163, 264);
            this.label25.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(41, 12);
            this.label25.TabIndex = 198;
            this.label25.Text = "满度O1";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(163, 237);
            this.label26.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(41, 12);
            this.label26.TabIndex = 197;
            this.label26.Text = "零点O1";
            // 
            // buttonDacModeNormal
            // 
            this.buttonDacModeNormal.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonDacModeNormal.Location = new System.Drawing.Point(383, 172);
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
            this.buttonSetAll1.Enabled = false;
            this.buttonSetAll1.Location = new System.Drawing.Point(280, 37);
            this.buttonSetAll1.Margin = new System.Windows.Forms.Padding(2);
            this.buttonSetAll1.Name = "buttonSetAll1";
            this.buttonSetAll1.Size = new System.Drawing.Size(240, 21);
            this.buttonSetAll1.TabIndex = 175;
            this.buttonSetAll1.Text = "选好以下三个，点此可全设";
            this.buttonSetAll1.UseVisualStyleBackColor = true;
            this.buttonSetAll1.Click += new System.EventHandler(this.buttonSetAll1_Click);
            // 
            // buttonDacModeMin
            // 
            this.buttonDacModeMin.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonDacModeMin.Location = new System.Drawing.Point(286, 172);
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
            this.comboBoxMSUpperRange.Location = new System.Drawing.Point(358, 118);
            this.comboBoxMSUpperRange.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxMSUpperRange.Name = "comboBoxMSUpperRange";
            this.comboBoxMSUpperRange.Size = new System.Drawing.Size(98, 20);
            this.comboBoxMSUpperRange.TabIndex = 172;
            // 
            // buttonDacModeMax
            // 
            this.buttonDacModeMax.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonDacModeMax.Location = new System.Drawing.Point(188, 172);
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
            this.textBoxFactoryRawAD.Location = new System.Drawing.Point(106, 53);
            this.textBoxFactoryRawAD.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxFactoryRawAD.Name = "textBoxFactoryRawAD";
            this.textBoxFactoryRawAD.Size = new System.Drawing.Size(54, 21);
            this.textBoxFactoryRawAD.TabIndex = 151;
            // 
            // buttonSetMSUpperRange
            // 
            this.buttonSetMSUpperRange.Location = new System.Drawing.Point(462, 117);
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
            this.label21.Size = new System.Drawing.Size(65, 12);
            this.label21.TabIndex = 154;
            this.label21.Text = "工厂原始AD";
            // 
            // buttonGetMSUpperRange
            // 
            this.buttonGetMSUpperRange.Location = new System.Drawing.Point(280, 117);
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
            this.buttonUnlock.Size = new System.Drawing.Size(204, 26);
            this.buttonUnlock.TabIndex = 165;
            this.buttonUnlock.Text = "解锁";
            this.buttonUnlock.UseVisualStyleBackColor = true;
            this.buttonUnlock.Click += new System.EventHandler(this.buttonUnlock_Click);
            // 
            // comboBoxOutputType
            // 
            this.comboBoxOutputType.FormattingEnabled = true;
            this.comboBoxOutputType.Location = new System.Drawing.Point(358, 93);
            this.comboBoxOutputType.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxOutputType.Name = "comboBoxOutputType";
            this.comboBoxOutputType.Size = new System.Drawing.Size(98, 20);
            this.comboBoxOutputType.TabIndex = 169;
            // 
            // buttonGetCalibAir
            // 
            this.buttonGetCalibAir.Location = new System.Drawing.Point(10, 89);
            this.buttonGetCalibAir.Margin = new System.Windows.Forms.Padding(2);
            this.buttonGetCalibAir.Name = "buttonGetCalibAir";
            this.buttonGetCalibAir.Size = new System.Drawing.Size(92, 21);
            this.buttonGetCalibAir.TabIndex = 24;
            this.buttonGetCalibAir.Text = "0W/m2校准";
            this.buttonGetCalibAir.UseVisualStyleBackColor = true;
            this.buttonGetCalibAir.Click += new System.EventHandler(this.buttonGetCalibAir_Click);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(17, 264);
            this.label19.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(41, 12);
            this.label19.TabIndex = 187;
            this.label19.Text = "满度O1";
            // 
            // buttonSetOutputType
            // 
            this.buttonSetOutputType.Location = new System.Drawing.Point(462, 92);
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
            this.label18.Location = new System.Drawing.Point(16, 237);
            this.label18.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(41, 12);
            this.label18.TabIndex = 186;
            this.label18.Text = "零点O1";
            // 
            // textBoxCalibAir
            // 
            this.textBoxCalibAir.Location = new System.Drawing.Point(106, 89);
            this.textBoxCalibAir.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxCalibAir.Name = "textBoxCalibAir";
            this.textBoxCalibAir.Size = new System.Drawing.Size(54, 21);
            this.textBoxCalibAir.TabIndex = 157;
            // 
            // buttonGetOutputType
            // 
            this.buttonGetOutputType.Location = new System.Drawing.Point(280, 92);
            this.buttonGetOutputType.Margin = new System.Windows.Forms.Padding(2);
            this.buttonGetOutputType.Name = "buttonGetOutputType";
            this.buttonGetOutputType.Size = new System.Drawing.Size(74, 21);
            this.buttonGetOutputType.TabIndex = 170;
            this.buttonGetOutputType.Text = "输出类型";
            this.buttonGetOutputType.UseVisualStyleBackColor = true;
            this.buttonGetOutputType.Click += new System.EventHandler(this.buttonGetOutputType_Click);
            // 
            // buttonSetCalibAir
            // 
            this.buttonSetCalibAir.Location = new System.Drawing.Point(164, 88);
            this.buttonSetCalibAir.Margin = new System.Windows.Forms.Padding(2);
            this.buttonSetCalibAir.Name = "buttonSetCalibAir";
            this.buttonSetCalibAir.Size = new System.Drawing.Size(37, 21);
            this.buttonSetCalibAir.TabIndex = 161;
            this.buttonSetCalibAir.Text = "标定";
            this.buttonSetCalibAir.UseVisualStyleBackColor = true;
            this.buttonSetCalibAir.Click += new System.EventHandler(this.buttonSetCalibAir_Click);
            // 
            // nudIHIT
            // 
            this.nudIHIT.Enabled = false;
            this.nudIHIT.Location = new System.Drawing.Point(212, 259);
            this.nudIHIT.Maximum = new decimal(new int[] {
            1023,
            0,
            0,
            0});
            this.nudIHIT.Name = "nudIHIT";
            this.nudIHIT.Size = new System.Drawing.Size(77, 21);
            this.nudIHIT.TabIndex = 183;
            this.nudIHIT.ValueChanged += new System.EventHandler(this.nudIHIT_ValueChanged);
            // 
            // comboBoxSensorType
            // 
            this.comboBoxSensorType.FormattingEnabled = true;
            this.comboBoxSensorType.Location = new System.Drawing.Point(358, 68);
            this.comboBoxSensorType.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxSensorType.Name = "comboBoxSensorType";
            this.comboBoxSensorType.Size = new System.Drawing.Size(98, 20);
            this.comboBoxSensorType.TabIndex = 44;
            // 
            // nudILOT
            // 
            this.nudILOT.Enabled = false;
            this.nudILOT.Location = new System.Drawing.Point(212, 232);
            this.nudILOT.Maximum = new decimal(new int[] {
            1023,
            0,
            0,
            0});
            this.nudILOT.Name = "nudILOT";
            this.nudILOT.Size = new System.Drawing.Size(77, 21);
            this.nudILOT.TabIndex = 182;
            this.nudILOT.ValueChanged += new System.EventHandler(this.nudILOT_ValueChanged);
            // 
            // buttonGetCalibWater
            // 
            this.buttonGetCalibWater.Location = new System.Drawing.Point(10, 119);
            this.buttonGetCalibWater.Margin = new System.Windows.Forms.Padding(2);
            this.buttonGetCalibWater.Name = "buttonGetCalibWater";
            this.buttonGetCalibWater.Size = new System.Drawing.Size(92, 21);
            this.buttonGetCalibWater.TabIndex = 162;
            this.buttonGetCalibWater.Text = "1500W/m2校准";
            this.buttonGetCalibWater.UseVisualStyleBackColor = true;
            this.buttonGetCalibWater.Click += new System.EventHandler(this.buttonGetCalibWater_Click);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label17.Location = new System.Drawing.Point(185, 211);
            this.label17.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(76, 16);
            this.label17.TabIndex = 181;
            this.label17.Text = "电流校准";
            // 
            // buttonSetSensorType
            // 
            this.buttonSetSensorType.Location = new System.Drawing.Point(462, 67);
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
            this.label16.Location = new System.Drawing.Point(43, 211);
            this.label16.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(76, 16);
            this.label16.TabIndex = 44;
            this.label16.Text = "电压校准";
            // 
            // textBoxCalibWater
            // 
            this.textBoxCalibWater.Location = new System.Drawing.Point(106, 119);
            this.textBoxCalibWater.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxCalibWater.Name = "textBoxCalibWater";
            this.textBoxCalibWater.Size = new System.Drawing.Size(54, 21);
            this.textBoxCalibWater.TabIndex = 163;
            // 
            // buttonGetSensorType
            // 
            this.buttonGetSensorType.Location = new System.Drawing.Point(280, 67);
            this.buttonGetSensorType.Margin = new System.Windows.Forms.Padding(2);
            this.buttonGetSensorType.Name = "buttonGetSensorType";
            this.buttonGetSensorType.Size = new System.Drawing.Size(74, 21);
            this.buttonGetSensorType.TabIndex = 166;
            this.buttonGetSensorType.Text = "传感器类型";
            this.buttonGetSensorType.UseVisualStyleBackColor = true;
            this.buttonGetSensorType.Click += new System.EventHandler(this.buttonGetSensorType_Click);
            // 
            // buttonSetCalibWater
            // 
            this.buttonSetCalibWater.Location = new System.Drawing.Point(164, 118);
            this.buttonSetCalibWater.Margin = new System.Windows.Forms.Padding(2);
            this.buttonSetCalibWater.Name = "buttonSetCalibWater";
            this.buttonSetCalibWater.Size = new System.Drawing.Size(37, 21);
            this.buttonSetCalibWater.TabIndex = 164;
            this.buttonSetCalibWater.Text = "标定";
            this.buttonSetCalibWater.UseVisualStyleBackColor = true;
            this.buttonSetCalibWater.Click += new System.EventHandler(this.buttonSetCalibWater_Click);
            // 
            // nudVHIT
            // 
            this.nudVHIT.Enabled = false;
            this.nudVHIT.Location = new System.Drawing.Point(66, 259);
            this.nudVHIT.Maximum = new decimal(new int[] {
            1023,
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
            this.button1.Location = new System.Drawing.Point(18, 172);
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
            this.nudVLOT.Enabled = false;
            this.nudVLOT.Location = new System.Drawing.Point(65, 232);
            this.nudVLOT.Maximum = new decimal(new int[] {
            1023,
            0,
            0,
            0});
            this.nudVLOT.Name = "nudVLOT";
            this.nudVLOT.Size = new System.Drawing.Size(72, 21);
            this.nudVLOT.TabIndex = 177;
            this.nudVLOT.ValueChanged += new System.EventHandler(this.nudVLOT_ValueChanged);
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
            this.label57.Text = "太阳辐射传感器 SR10";
            // 
            // buttonSetAdcSRLow
            // 
            this.buttonSetAdcSRLow.Location = new System.Drawing.Point(205, 88);
            this.buttonSetAdcSRLow.Margin = new System.Windows.Forms.Padding(2);
            this.buttonSetAdcSRLow.Name = "buttonSetAdcSRLow";
            this.buttonSetAdcSRLow.Size = new System.Drawing.Size(37, 21);
            this.buttonSetAdcSRLow.TabIndex = 199;
            this.buttonSetAdcSRLow.Text = "设置";
            this.buttonSetAdcSRLow.UseVisualStyleBackColor = true;
            this.buttonSetAdcSRLow.Click += new System.EventHandler(this.buttonSetAdcSRLow_Click);
            // 
            // buttonSetAdcSRHigh
            // 
            this.buttonSetAdcSRHigh.Location = new System.Drawing.Point(205, 118);
            this.buttonSetAdcSRHigh.Margin = new System.Windows.Forms.Padding(2);
            this.buttonSetAdcSRHigh.Name = "buttonSetAdcSRHigh";
            this.buttonSetAdcSRHigh.Size = new System.Drawing.Size(37, 21);
            this.buttonSetAdcSRHigh.TabIndex = 200;
            this.buttonSetAdcSRHigh.Text = "设置";
            this.buttonSetAdcSRHigh.UseVisualStyleBackColor = true;
            this.buttonSetAdcSRHigh.Click += new System.EventHandler(this.buttonSetAdcSRHigh_Click);
            // 
            // UCSR10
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
            this.Name = "UCSR10";
            this.Size = new System.Drawing.Size(1008, 608);
            this.Load += new System.EventHandler(this.UCSR10_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UCSR10_KeyDown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBoxFactoryConfig.ResumeLayout(false);
            this.groupBoxFactoryConfig.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudIHIT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudILOT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVHIT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVLOT)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Serial and address settings for the current session. The field is public and is also
        /// assigned directly by buttonStartComm_Click and Stop, and those direct writes skip the
        /// property setter and its summary refresh.
        /// </summary>
        public DeviceCommParams deviceCommParams;
        /// <summary>
        /// 设备通信参数,包括通信串口,通信协议
        /// </summary>
        public DeviceCommParams DeviceCommParams
        {
            get { return deviceCommParams; }
            // Assigning through the property rebuilds the read-only summary in textBoxCommParams
            // at once. The value must not be null here, because setCommParams reads its members.
            set { deviceCommParams = value; setCommParams(); }
        }

        private Button buttonStartComm;
        private Button buttonStopComm;
        private TextBox textBoxCommParams;
        private TextBox textBoxCurrentStatus;
        private Label label1;

        /// <summary>
        /// The running session, or null when stopped. IsRunning tests only this field, and most
        /// request builders call it without a null check, so those builders rely on the guard in
        /// their callers.
        /// </summary>
        private CommSrviceSR10 commService = null;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private Button buttonGetDeviceInfo;
        private Button buttonGetModInfo;
        private TextBox textBoxDeviceInfo;
        private Button buttonSetModInfo;
        private Button buttonFillModInfo;
        private TextBox textBoxDeviceManuDate;
        private TextBox textBoxDeviceManuTime;
        private TextBox textBoxDeviceSerNo;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label10;
        private TextBox textBoxUsartAddress;
        private ComboBox comboBoxUsartProtocol;
        private ComboBox comboBoxUsartBaudrate;
        private ComboBox comboBoxUsartDataBits;
        private ComboBox comboBoxUsartStopBits;
        private ComboBox comboBoxUsartParity;
        private TextBox textBoxUsartResponseDelay;
        private TextBox textBoxUsartActiveOutputInterval;
        private Button buttonSetUsart;
        private Button buttonGetUsart;
        private Label label14;
        private ProgressBar progressBar;
        private Button buttonRefreshAllParams;
        private GroupBox groupBox3;
        private TextBox textBoxMSVTemp;
        private Label label9;
        private Label label15;
        private GroupBox groupBoxFactoryConfig;
        private TextBox textBoxFactoryRawAD;
        private Label label21;
        private Button buttonGetCalibAir;
        private TextBox textBoxCalibAir;
        private Button buttonSetCalibAir;
        private Button buttonSetCalibWater;
        private TextBox textBoxCalibWater;
        private Button buttonGetCalibWater;
        private Button buttonUnlock;
        private Button buttonSetSensorType;
        private Button buttonGetSensorType;
        private ComboBox comboBoxSensorType;
        private ComboBox comboBoxOutputType;
        private Button buttonSetOutputType;
        private Button buttonGetOutputType;
        private ComboBox comboBoxMSUpperRange;
        private Button buttonSetMSUpperRange;
        private Button buttonGetMSUpperRange;
        private Button buttonSetAll1;
        private Button button1;
        private NumericUpDown nudVLOT;
        private NumericUpDown nudVHIT;
        private Label label16;
        private Label label17;
        private NumericUpDown nudIHIT;
        private NumericUpDown nudILOT;
        private Label label18;
        private Label label19;
        private Button buttonDacModeMax;
        private Button buttonDacModeMin;
        private Button buttonDacModeNormal;
        private Label label25;
        private Label label26;
        private Label label57;
        private Button buttonSetAdcSRLow;
        private Button buttonSetAdcSRHigh;
        /// <summary>
        /// Holds the four calibration spinners in the order VLOT, VHIT, ILOT, IHIT. GET_DACCALIB
        /// fills them by walking this array, so its order must match the order of the registers the
        /// device returns.
        /// </summary>
        private NumericUpDown[] arrayNudDacCalib;

        // 单步调整，以消去在进行批量设置时一个操作会同时引发多个操作? 确实如此,有必要加此机制
        private bool IsSpinProcessed = true;
        /// <summary>
        /// Only lays out the controls. Data sources, initial enable states and the spinner array
        /// are set up later, in UCSR10_Load.
        /// </summary>
        public UCSR10()
        {
            InitializeComponent();
        }

        private void buttonStartComm_Click(object sender, EventArgs e)
        {
            // With no settings yet, for example on first use or after Stop cleared them, the user
            // picks them in a modal dialog. Cancelling returns before any service or thread is
            // created.
            if (deviceCommParams == null)
            {
                FormDeviceCommParams form = new FormDeviceCommParams();
                if (DialogResult.OK == form.ShowDialog())
                {
                    // The field is written directly, so setCommParams is called by hand to refresh
                    // the summary box.
                    this.deviceCommParams = form.deviceCommParams;
                    setCommParams();
                }
                else
                {
                    return;
                }
            }

            // A fresh service is built on every start, and its MessageSend event is wired to
            // _subthread_MessageSend before the thread begins. Replies to the requests queued just
            // below therefore have a subscriber.
            commService = new CommSrviceSR10(deviceCommParams);
            commService.MessageSend += new CommSrviceSR10.MessageEventHandler(_subthread_MessageSend);
            Thread commServiceThread = new Thread(new ThreadStart(commService.DoWork));
            commServiceThread.Name = "CommServiceSR10";
            commServiceThread.Start();
            // Busy-waits until the new thread reports it has started, before the initial reads are
            // queued on the service.
            do { } while (!commServiceThread.IsAlive);

            // Queues the standard set of reads at once, so the panel fills in as the replies
            // arrive.
            RefreshDeviceParams();

            buttonStartComm.Enabled = false;
            buttonStopComm.Enabled = true;
            progressBar.Style = ProgressBarStyle.Marquee;
        }

        // 当正常起始时的刷新
        private void RefreshDeviceParams()
        {            
            // Queues four reads: module info, device name/version, serial settings and the
            // measured value. The order here is only the order they are queued; each reply is
            // handled on its own in Message. No IsRunning check is made, so callers must already
            // have a service: start, the refresh buttons and the unlock reply all do.
            GetModInfo();   //读设备信息
            GetDeviceInfo();
            GetUsart();

            // 读测量值
            GetMSV();
        }

        /// <summary>
        /// Delegates to the public Stop so a host and the button share the same shutdown path.
        /// </summary>
        private void buttonStopComm_Click(object sender, EventArgs e)
        {
            Stop();
        }

        /// <summary>
        /// Binds every combo box to its list in SR10DataModel, showing Name and storing Value.
        /// Because SelectedValue is later set from register values cast to int, each Value in those
        /// lists has to be an int.
        /// </summary>
        private void UCSR10_Load(object sender, EventArgs e)
        {
            this.comboBoxUsartProtocol.DataSource = SR10DataModel.commProtocol;
            this.comboBoxUsartProtocol.DisplayMember = "Name";
            this.comboBoxUsartProtocol.ValueMember = "Value";

            this.comboBoxUsartBaudrate.DataSource = SR10DataModel.commBaudrate;
            this.comboBoxUsartBaudrate.DisplayMember = "Name";
            this.comboBoxUsartBaudrate.ValueMember = "Value";

            this.comboBoxUsartDataBits.DataSource = SR10DataModel.commDatabits;
            this.comboBoxUsartDataBits.DisplayMember = "Name";
            this.comboBoxUsartDataBits.ValueMember = "Value";
            // Clearing the selection leaves the box blank until a GET_USART reply fills it.
            // Protocol and baud rate are not cleared, so they show the first list item until then.
            this.comboBoxUsartDataBits.SelectedIndex = -1;

            this.comboBoxUsartParity.DataSource = SR10DataModel.commParity;
            this.comboBoxUsartParity.DisplayMember = "Name";
            this.comboBoxUsartParity.ValueMember = "Value";
            this.comboBoxUsartParity.SelectedIndex = -1;

            this.comboBoxUsartStopBits.DataSource = SR10DataModel.commStopbits;
            this.comboBoxUsartStopBits.DisplayMember = "Name";
            this.comboBoxUsartStopBits.ValueMember = "Value";
            this.comboBoxUsartStopBits.SelectedIndex = -1;

            this.comboBoxSensorType.DataSource = SR10DataModel.sensorType;
            this.comboBoxSensorType.DisplayMember = "Name";
            this.comboBoxSensorType.ValueMember = "Value";
            this.comboBoxSensorType.SelectedIndex = -1;

            this.comboBoxOutputType.DataSource = SR10DataModel.outputType;
            this.comboBoxOutputType.DisplayMember = "Name";
            this.comboBoxOutputType.ValueMember = "Value";
            this.comboBoxOutputType.SelectedIndex = -1;

            this.comboBoxMSUpperRange.DataSource = SR10DataModel.msUpperRange;
            this.comboBoxMSUpperRange.DisplayMember = "Name";
            this.comboBoxMSUpperRange.ValueMember = "Value";
            this.comboBoxMSUpperRange.SelectedIndex = -1;

            // Starts in the stopped state: only Start is enabled and the progress bar is static
            // instead of a marquee.
            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            progressBar.Style = ProgressBarStyle.Blocks;

            // The factory calibration group starts hidden.
            groupBoxFactoryConfig.Visible = false;

            // Manufacture date, time and serial are read-only at first, and the fill and write
            // buttons are hidden. The panel can show module info but, in this state, cannot edit
            // it.
            this.textBoxDeviceManuDate.Enabled = false;
            this.textBoxDeviceManuTime.Enabled = false;
            this.textBoxDeviceSerNo.Enabled = false;
            this.buttonFillModInfo.Visible = false;
            this.buttonSetModInfo.Visible = false;

            // The spinners start disabled, and only a GET_OUTPUTTYPE reply enables the voltage
            // pair or the current pair.
            this.arrayNudDacCalib = new NumericUpDown[]{this.nudVLOT,this.nudVHIT,this.nudILOT,this.nudIHIT};
            for(int i=0;i<this.arrayNudDacCalib.Length;i++)
            {
                this.arrayNudDacCalib[i].Enabled=false;
            }
        }

        /// <summary>
        /// Runs on the communication thread, so the response is marshalled to the UI thread with
        /// Invoke before any control is touched; an error while handling the response is shown in
        /// the status box, while a failed Invoke is swallowed, so a response that arrives while or
        /// after the control is torn down is silently lost.
        /// </summary>
        private void _subthread_MessageSend(object sender, MessageEventArgs e)
        {
            try
            {
                MessageHandler method = new MessageHandler(HandleMessage);
                this.Invoke(method, new object[] { e });
            }
            catch (Exception) { /* 目前发现,可能引起本异常的原因是在完成Invoke执行之前整个控件就退出了 */ }
        }

        /// <summary>
        /// Runs on the UI thread through Invoke. Any exception in Message, such as a reply with
        /// more data items than a target array holds, turns into a red status line instead of
        /// escaping into Invoke.
        /// </summary>
        private void HandleMessage(MessageEventArgs e)
        {
            try
            {
                Message(e);
            }
            catch (Exception ex)
            {
                textBoxCurrentStatus.BackColor = Color.Red;
                SetCurrentStatus("处理响应失败" + "\t" + ex.Message);
            }
        }

        // 在线程内通过invoke的方式进行功能调用
        private void SetCurrentStatus(String message)
        {
            // Each status line is prefixed with the local time, so repeated identical results can
            // still be told apart.
            textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
        }

        /// <summary>
        /// Central reply dispatcher, always running on the UI thread. Most read replies only update
        /// controls. Most write replies show a message box and status, and then queue the matching
        /// read, so the screen shows what the device really holds instead of what was typed.
        /// </summary>
        public void Message(MessageEventArgs e)
        {
            CommResponse commResponse = e.commRespose;
            // The command byte from the reply is cast back to the SR10 command enum. A code with
            // no case below falls into default and changes only the status colour.
            ENUM_COMMAND_SR10 @enum = (ENUM_COMMAND_SR10)commResponse.command;

            // The status box colour is set before the switch, so even a command that reaches
            // default shows green for errorCode 0 and red for anything else.
            if (commResponse.errorCode == 0)
            {
                textBoxCurrentStatus.BackColor = Color.LightGreen;
            }
            else
            {
                textBoxCurrentStatus.BackColor = Color.Red;
            }

            switch (@enum)
            {
                case ENUM_COMMAND_SR10.GET_MEASVALUE:
                    {
                        #region
                        // On failure the early return leaves the old measured value on screen,
                        // with only the status line and red colour showing the error.
                        if (commResponse.errorCode != 0)
                        {
                            SetCurrentStatus("读取测量值失败" + "\t" + commResponse.errorText);
                            return;
                        }
                        else
                        {
                            // The first data item is read as a signed 16-bit value, so a register
                            // holding 65535 is displayed as -1.
                            short sv = commResponse.data[0].SHORT16_0;
                            textBoxMSVTemp.Text = sv.ToString();                            
                            SetCurrentStatus("读取测量值成功" + "\t" + commResponse.errorText);
                        }
                        #endregion
                        break;
                    }
                case ENUM_COMMAND_SR10.SET_DEBUGENABLE_PASSWORD:
                    {
                        #region
                        if (commResponse.errorCode != 0)
                        {
                            string message = "设置解锁失败" + "\t" + commResponse.errorText;
                            SetCurrentStatus(message);
                        }
                        else
                        {
                            string message = "设置解锁成功" + "\t" + commResponse.errorText;
                            SetCurrentStatus(message);
                        }

                        // The unlock result is only reported. The full refresh runs whether
                        // unlocking succeeded or failed, so reads that depend on the unlocked
                        // state are retried either way.
                        RefreshDeviceParams();
                        #endregion
                        break;
                    }
                case ENUM_COMMAND_SR10.GET_SENSORTYPE:
                    {
                        #region
                        if (commResponse.errorCode != 0)
                        {
                            SetCurrentStatus("读取传感器类型失败" + "\t" + commResponse.errorText);
                            return;
                        }
                        else
                        {
                            SetCurrentStatus("读取传感器类型成功" + "\t" + commResponse.errorText);
                            ushort usv = commResponse.data[0].USHORT16_0;
                            // The register value is cast to int so that it can match the int Value
                            // members bound in UCSR10_Load.
                            this.comboBoxSensorType.SelectedValue = (int)usv;
                        }
                        #endregion
                        break;
                    }
                case ENUM_COMMAND_SR10.SET_SENSORTYPE:
                    {
                        #region
                        if (commResponse.errorCode != 0)
                        {
                            string message = "设置传感器类型失败" + "\t" + commResponse.errorText;
                            MessageBox.Show(message);
                            SetCurrentStatus(message);
                        }
                        else
                        {
                            string message = "设置传感器类型成功" + "\t" + commResponse.errorText;
                            MessageBox.Show(message);
                            SetCurrentStatus(message);
                        }

                        // Re-reads the sensor type after every write attempt, whether or not it
                        // succeeded, so the combo box shows the device's actual value.
                        GetSensorType();
                        #endregion
                        break;
                    }
                case ENUM_COMMAND_SR10.GET_OUTPUTTYPE:
                    {
                        #region
                        if (commResponse.errorCode != 0)
                        {
                            SetCurrentStatus("读取输出类型失败" + "\t" + commResponse.errorText);
                            return;
                        }
                        else
                        {
                            SetCurrentStatus("读取输出类型成功" + "\t" + commResponse.errorText);
                            int usv = commResponse.data[0].USHORT16_0;
                            // Shows the output type, then enables only the calibration spinners
                            // for that kind of output.
                            comboBoxOutputType.SelectedValue = usv;
                            // A voltage output type, alone or together with RS485, enables the two
                            // voltage spinners and disables the two current ones.
                            if (usv == SR10DataModel.CONST_OUTPUTTYPE_U || usv == SR10DataModel.CONST_OUTPUTTYPE_U_RS485)
                            {
                                this.nudVLOT.Enabled = true;
                                this.nudVHIT.Enabled = true;
                                this.nudILOT.Enabled = false;
                                this.nudIHIT.Enabled = false;
                            }
                            // A current output type, alone or together with RS485, enables the
                            // current pair and disables the voltage pair.
                            if (usv == SR10DataModel.CONST_OUTPUTTYPE_I || usv == SR10DataModel.CONST_OUTPUTTYPE_I_RS485)
                            {
                                this.nudVLOT.Enabled = false;
                                this.nudVHIT.Enabled = false;
                                this.nudILOT.Enabled = true;
                                this.nudIHIT.Enabled = true;
                            }
                            // A pure RS485 type has no analog output, so all four spinners are
                            // disabled. A value that matches none of the three checks leaves the
                            // enable states as they were.
                            if (usv == SR10DataModel.CONST_OUTPUTTYPE_RS485)
                            {
                                this.nudVLOT.Enabled = false;
                                this.nudVHIT.Enabled = false;
                                this.nudILOT.Enabled = false;
                                this.nudIHIT.Enabled = false;
                            }
                        }
                        #endregion
                        break;
                    }
                case ENUM_COMMAND_SR10.SET_OUTPUTTYPE:
                    {
                        #region
                        if (commResponse.errorCode != 0)
                        {
                            string message = "设置输出类型失败" + "\t" + commResponse.errorText;
                            MessageBox.Show(message);
                            SetCurrentStatus(message);
                        }
                        else
                        {
                            string message = "设置输出类型成功" + "\t" + commResponse.errorText;
                            MessageBox.Show(message);
                            SetCurrentStatus(message);
                        }

                        // As with the other writes, the value is read back after the attempt so
                        // the combo box shows the device state.
                        this.GetOutputType();
                        #endregion
                        break;
                    }
                case ENUM_COMMAND_SR10.GET_MSUPPERRANGE:
                    {
                        #region
                        if (commResponse.errorCode != 0)
                        {
                            SetCurrentStatus("读取最大含水量失败" + "\t" + commResponse.errorText);
                            return;
                        }
                        else
                        {
                            SetCurrentStatus("读取最大含水量成功" + "\t" + commResponse.errorText);
                            ushort usv = commResponse.data[0].USHORT16_0;
                            // The range code is cast to int so it can match the combo box's int
                            // Value members.
                            this.comboBoxMSUpperRange.SelectedValue = (int)usv;
                        }
                        #endregion
                        break;
                    }
                case ENUM_COMMAND_SR10.SET_MSUPPERRANGE:
                    {
                        #region
                        if (commResponse.errorCode != 0)
                        {
                            string message = "设置最大含水量失败" + "\t" + commResponse.errorText;
                            MessageBox.Show(message);
                            SetCurrentStatus(message);
                        }
                        else
                        {
                            string message = "设置最大含水量成功" + "\t" + commResponse.errorText;
                            MessageBox.Show(message);
                            SetCurrentStatus(message);
                        }

                        // Re-reads the upper range after both success and failure of the write.
                        this.GetMSUpperRange();
                        #endregion
                        break;
                    }
                case ENUM_COMMAND_SR10.GET_FACTORYRAWAD:
                    {
                        #region
                        if (commResponse.errorCode != 0)
                        {
                            SetCurrentStatus("读取工厂原始AD失败" + "\t" + commResponse.errorText);
                            return;
                        }
                        else
                        {
                            SetCurrentStatus("读取工厂原始AD成功" + "\t" + commResponse.errorText);
                            ushort usv = commResponse.data[0].USHORT16_0;
                            // The raw reading is unsigned, so values from 32768 to 65535 display
                            // as positive.
                            this.textBoxFactoryRawAD.Text = usv.ToString();
                        }
                        #endregion
                        break;
                    }
                case (ENUM_COMMAND_SR10.GET_ENGCALIBAIR):
                    {
                        #region
                        if (commResponse.errorCode != 0)
                        {
                            SetCurrentStatus("读取空气标定失败" + "\t" + commResponse.errorText);
                            return;
                        }
                        else
                        {
                            ushort usv = commResponse.data[0].USHORT16_0;
                            this.textBoxCalibAir.Text = usv.ToString();

                            // A value outside the closed range FACTORY_AD_AIR_LOW to
                            // FACTORY_AD_AIR_HIGH turns the box yellow; the limits themselves
                            // count as in range. The status line still reports success, so yellow
                            // only flags the value for the user.
                            if (usv > SR10DataModel.FACTORY_AD_AIR_HIGH || usv < SR10DataModel.FACTORY_AD_AIR_LOW)
                            {
                                this.textBoxCalibAir.BackColor = Color.Yellow;
                            }
                            else
                            {
                                this.textBoxCalibAir.BackColor = Color.White;
                            }

                            SetCurrentStatus("读取空气标定成功" + "\t" + commResponse.errorText);
                        }
                        #endregion
                        break;
                    }
                case ENUM_COMMAND_SR10.SET_ENGCALIBAIR:
                    {
                        #region
                        if (commResponse.errorCode != 0)
                        {
                            string message = "设置空气标定失败" + "\t" + commResponse.errorText;
                            MessageBox.Show(message);
                            SetCurrentStatus(message);
                        }
                        else
                        {
                            string message = "设置空气标定成功" + "\t" + commResponse.errorText;
                            MessageBox.Show(message);
                            SetCurrentStatus(message);
                        }

                        // Reads the value back after the write, so the box and its range colour
                        // are re-evaluated.
                        this.GetCalibAir();
                        #endregion
                        break;
                    }
                case (ENUM_COMMAND_SR10.GET_ENGCALIBWATER):
                    {
                        #region
                        if (commResponse.errorCode != 0)
                        {
                            SetCurrentStatus("读取纯水标定失败" + "\t" + commResponse.errorText);
                            return;
                        }
                        else
                        {
                            ushort usv = commResponse.data[0].USHORT16_0;
                            this.textBoxCalibWater.Text = usv.ToString();

                            // Applies the same closed-range test as the air case, using the water
                            // limits: below the low limit or above the high limit turns the box
                            // yellow.
                            if (usv > SR10DataModel.FACTORY_AD_WATER_HIGH || usv < SR10DataModel.FACTORY_AD_WATER_LOW)
                            {
                                this.textBoxCalibWater.BackColor = Color.Yellow;
                            }
                            else
                            {
                                this.textBoxCalibWater.BackColor = Color.White;
                            }

                            SetCurrentStatus("读取纯水标定成功" + "\t" + commResponse.errorText);
                        }
                        #endregion
                        break;
                    }
                case ENUM_COMMAND_SR10.SET_ENGCALIBWATER:
                    {
                        #region
                        if (commResponse.errorCode != 0)
                        {
                            string message = "设置纯水标定失败" + "\t" + commResponse.errorText;
                            MessageBox.Show(message);
                            SetCurrentStatus(message);
                        }
                        else
                        {
                            string message = "设置纯水标定成功" + "\t" + commResponse.errorText;
                            MessageBox.Show(message);
                            SetCurrentStatus(message);
                        }

                        // Refreshes the water value and its colour after any write attempt.
                        this.GetCalibWater();
                        #endregion
                        break;
                    }

                case ENUM_COMMAND_SR10.GET_DEVICE_NAMEVERSION:
                    {
                        #region
                        if (commResponse.errorCode != 0)
                        {
                            SetCurrentStatus("读取硬件版本信息失败" + "\t" + commResponse.errorText);
                            return;
                        }
                        else
                        {
                            SetCurrentStatus("读取硬件版本信息成功");
                            // The array has one slot per register in the name/version block.
                            // Indexes 0 to 3 are read below, so at least four items must come
                            // back. A reply with more items than slots throws, and HandleMessage
                            // reports that.
                            short[] sdevice = new short[SR10DataModel.MBR_DEVICE_NAMEVERSION_NUM];
                            IList<DataUnion> dataList = commResponse.data;
                            int index = 0;
                            foreach (DataUnion data in dataList)
                            {
                                sdevice[index++] = data.SHORT16_0;
                            }

                            short PRODUCTSERIES = sdevice[0];
                            short PRODUCTTYPE = sdevice[1];
                            short SOFTVERSION = sdevice[2];
                            short HARDVERSION = sdevice[3];
                            string text = "";
                            // The device is named only when both the series matches
                            // MODULEINFO_PRODUCT_SERIES and the type read as unsigned equals 10.
                            // Otherwise the text starts with the unrecognised-device wording, but
                            // the versions are still appended.
                            if (PRODUCTSERIES == SR10DataModel.MODULEINFO_PRODUCT_SERIES)
                            {
                                if ((ushort)PRODUCTTYPE == 10)
                                {
                                    text = Constant.CONST_DEVICE_SR10;
                                }
                                else
                                {
                                    text = "不可识别的设备";
                                }
                            }
                            else
                            {
                                text = "不可识别的设备";
                            }
                            text += " ";
                            text += "Ver";
                            // The high byte is the major number and the low byte the minor. For
                            // example, 258 gives 258/256 = 1 and 258%256 = 2, so "Ver1.2". The
                            // hardware version is appended the same way after a space.
                            String ver = string.Format("{0}.{1}", (sdevice[2] / 256), (sdevice[2] % 256));
                            text += ver;
                            text += " ";
                            ver = string.Format("{0}.{1}", (sdevice[3] / 256), (sdevice[3] % 256));
                            text += ver;

                            // After any successful identification reply, all four spinners are
                            // widened from the designer maximum of 1023 to 4095 and step by 4 per
                            // click. This happens whether or not the device was recognised.
                            for(int i=0;i<this.arrayNudDacCalib.Length;i++)
                            {
                                NumericUpDown nud = this.arrayNudDacCalib[i];
                                nud.Maximum = 4095;
                                nud.Increment = 4;
                            }
                            this.textBoxDeviceInfo.Text = text;
                        }


                        #endregion
                        break;
                    }
                case ENUM_COMMAND_SR10.GET_MODINFO:
                    {
                        #region
                        if (commResponse.errorCode != 0)
                        {
                            SetCurrentStatus("读取系统信息失败" + "\t" + commResponse.errorText);
                            return;
                        }
                        else
                        {
                            SetCurrentStatus("读取系统信息成功");
                            // One spare slot is added beyond the module-info register count.
                            // Indexes 0 to 3 are read, so the reply must hold at least four items.
                            short[] sdevice = new short[SR10DataModel.MBR_D_MODINFO_NUM + 1];
                            IList<DataUnion> dataList = commResponse.data;
                            int index = 0;
                            foreach (DataUnion data in dataList)
                            {
                                sdevice[index++] = data.SHORT16_0;
                            }

                            // Register 0 is the year, and register 1 packs the month in its high
                            // byte and the day in its low byte. For example, 2008 and 1291 give
                            // 1291/256 = 5 and 1291%256 = 11, so "2008-5-11". SetModInfo packs
                            // them back the same way.
                            string text = string.Format("{0}-{1}-{2}", sdevice[0], (sdevice[1] / 256), (sdevice[1] % 256));
                            this.textBoxDeviceManuDate.Text = text;
                            // Hour and minute are packed like month and day, so 2334 shows as
                            // "9:30".
                            text = string.Format("{0}:{1}", (sdevice[2] / 256), (sdevice[2] % 256));
                            this.textBoxDeviceManuTime.Text = text;
                            // Recast to unsigned so serials of 32768 and above do not show as
                            // negative numbers.
                            ushort serino = (ushort)sdevice[3];
                            this.textBoxDeviceSerNo.Text = serino.ToString();
                        }
                        #endregion
                        break;
                    }
                case ENUM_COMMAND_SR10.SET_MODINFO:
                    {

                        #region
                        if (commResponse.errorCode != 0)
                        {
                            string message = "设置系统信息失败" + "\t" + commResponse.errorText;
                            MessageBox.Show(message);
                            SetCurrentStatus(message);
                        }
                        else
                        {
                            string message = "设置系统信息成功" + "\t" + commResponse.errorText;
                            MessageBox.Show(message);
                            SetCurrentStatus(message);
                        }

                        GetModInfo(); // 设置成功后重新读取刷新界面
                        #endregion
                        break;
                    }
                case ENUM_COMMAND_SR10.GET_USART:
                    {

                        #region
                        if (commResponse.errorCode != 0)
                        {
                            SetCurrentStatus("读取通信配置失败" + "\t" + commResponse.errorText);
                            return;
                        }
                        else
                        {
                            SetCurrentStatus("读取通信配置成功");

                            // Sized one beyond the serial register count. Eight items are read, in
                            // this order: address, baud rate, protocol, parity, data bits, stop
                            // bits, response delay and active-output interval.
                            // buttonSetUsart_Click writes them back in that same order.
                            short[] susart = new short[SR10DataModel.MBR_USART_NUM + 1];
                            IList<DataUnion> dataList = commResponse.data;
                            int index = 0;
                            foreach (DataUnion data in dataList)
                            {
                                susart[index++] = data.SHORT16_0;
                            }

                            this.textBoxUsartAddress.Text = susart[0].ToString();
                            // Each code is cast to int so it can match the int Value members of
                            // the bound lists. A code with no matching entry does not select the
                            // intended item.
                            this.comboBoxUsartBaudrate.SelectedValue = (int)susart[1];
                            this.comboBoxUsartProtocol.SelectedValue = (int)susart[2];
                            this.comboBoxUsartParity.SelectedValue = (int)susart[3];
                            this.comboBoxUsartDataBits.SelectedValue = (int)susart[4];
                            this.comboBoxUsartStopBits.SelectedValue = (int)susart[5];
                            this.textBoxUsartResponseDelay.Text = susart[6].ToString();
                            this.textBoxUsartActiveOutputInterval.Text = susart[7].ToString();
                        }
                        #endregion
                        break;
                    }
                case ENUM_COMMAND_SR10.SET_USART:
                    {
                        #region
                        if (commResponse.errorCode != 0)
                        {
                            string message = "设置串口通信参数失败" + "\t" + commResponse.errorText;
                            MessageBox.Show(message);
                            SetCurrentStatus(message);
                        }
                        else
                        {
                            string message = "设置串口通信参数成功" + "\t" + commResponse.errorText;
                            MessageBox.Show(message);
                            SetCurrentStatus(message);
                        }

                        // Reads the settings back after every write attempt. If the device is now
                        // using a new address or baud rate but this session still uses the old
                        // one, this read can fail.
                        this.GetUsart(); // 设置成功后重新读取刷新界面
                        #endregion
                        break;
                    }

                #region
                case ENUM_COMMAND_SR10.GET_DACCALIB:
                    {
                        #region
                        if (commResponse.errorCode != 0)
                        {
                            SetCurrentStatus("读取输出校准数据失败" + "\t" + commResponse.errorText);
                            return;
                        }
                        else
                        {
                            SetCurrentStatus("读取输出校准数据成功" + "\t" + commResponse.errorText);
                            int tnum = SR10DataModel.MBR_DACCALIBIDX_NUM;
                            IList<DataUnion> dataList = commResponse.data;
                            int index = 0;
                            // Clearing the flag before the loop makes the four ValueChanged
                            // handlers ignore the Value assignments below. Without it, each
                            // assignment would send the value it just read back to the device.
                            this.IsSpinProcessed = false;
                            foreach (DataUnion data in dataList)
                            {
                                // The index walks arrayNudDacCalib, which holds four controls, so
                                // a response with more than four items throws. Setting Value here
                                // raises ValueChanged; with IsSpinProcessed cleared above, the
                                // handlers skip those events instead of writing each value back
                                // to the device.
                                this.arrayNudDacCalib[index++].Value = (decimal)data.USHORT16_0;
                            }
                            // Spinner writes are allowed again only after a successful read. If
                            // the read fails, the early return leaves the flag as it was.
                            this.IsSpinProcessed = true;
                        }
                        #endregion
                        break;
                    }
                case ENUM_COMMAND_SR10.SET_DACCALIB:
                    {
                        #region
                        if (commResponse.errorCode != 0)
                        {
                            string message = "设置输出校准数据失败" + "\t" + commResponse.errorText;
                            MessageBox.Show(message);
                            SetCurrentStatus(message);
                        }
                        else
                        {
                            string message = "设置输出校准数据成功" + "\t" + commResponse.errorText;
                            SetCurrentStatus(message);
                            // A confirmed write is what re-arms the spinners after a ValueChanged
                            // handler has cleared the flag. A failed write leaves the flag cleared
                            // until the GET_DACCALIB queued below succeeds.
                            this.IsSpinProcessed = true;
                        }

                        // Reads all four calibration values back, which also snaps the spinners to
                        // the values the device actually holds.
                        this.GetDacCalib();
                        #endregion
                        break;
                    }
                case ENUM_COMMAND_SR10.GET_DACMODE:
                    {
                        #region
                        if (commResponse.errorCode != 0)
                        {
                            SetCurrentStatus("读取DAC输出模式失败" + "\t" + commResponse.errorText);
                            return;
                        }
                        else
                        {
                            SetCurrentStatus("读取DAC输出模式成功" + "\t" + commResponse.errorText);
                            IList<DataUnion> dataList = commResponse.data;
                            ushort m = dataList[0].USHORT16_0;

                            // Only the active mode's button is green and the other two are grey.
                            // Any value other than MAX or MIN is shown as normal.
                            if(m==SR10DataModel.CONST_DACMODE_MAX)
                            {
                                this.buttonDacModeMax.BackColor = Color.Green;
                                this.buttonDacModeMin.BackColor = Color.Gray;
                                this.buttonDacModeNormal.BackColor = Color.Gray;
                            }
                            else if(m==SR10DataModel.CONST_DACMODE_MIN)
                            {
                                this.buttonDacModeMax.BackColor = Color.Gray;
                                this.buttonDacModeMin.BackColor = Color.Green;
                                this.buttonDacModeNormal.BackColor = Color.Gray;
                            }
                            else
                            {
                                this.buttonDacModeMax.BackColor = Color.Gray;
                                this.buttonDacModeMin.BackColor = Color.Gray;
                                this.buttonDacModeNormal.BackColor = Color.Green;
                            }
                        }
                        #endregion
                        break;
                    }
                case ENUM_COMMAND_SR10.SET_DACMODE:
                    {
                        #region
                        if (commResponse.errorCode != 0)
                        {
                            string message = "设置DAC输出模式失败" + "\t" + commResponse.errorText;
                            MessageBox.Show(message);
                            SetCurrentStatus(message);
                        }
                        else
                        {
                            string message = "设置DAC输出模式成功" + "\t" + commResponse.errorText;
                            // Unlike most writes, a successful mode change shows no message box,
                            // so several mode switches in a row need no clicks to dismiss.
                            SetCurrentStatus(message);
                        }

                        this.GetDacMode();
                        #endregion
                        break;
                    }
                    #endregion

                default:
                    break;
            }
        }

        /// <summary>
        /// Turns the numeric settings into their display names by a linear search of each Constant
        /// list, then writes a one-line summary. When no item's value matches, the loop ends on the
        /// last item examined, and that item's name is shown.
        /// </summary>
        private void setCommParams()
        {
            // The Modbus address is narrowed to a byte for display, so only its low 8 bits appear.
            byte deviceAddr = (byte)deviceCommParams.modbusAddress;
            String commPort = deviceCommParams.commPort;

            DataItem baudrateItem = null;
            for (int i = 0; i < Constant.commBaudrate.Count; i++)
            {
                baudrateItem = (DataItem)Constant.commBaudrate[i];
                if (baudrateItem.value == deviceCommParams.commBaudrate)
                {
                    break;
                }
            }
            string commBaudrate = baudrateItem.name;

            DataItem protocolItem = null;
            for (int i = 0; i < Constant.commProtocol.Count; i++)
            {
                protocolItem = (DataItem)Constant.commProtocol[i];
                if (protocolItem.value == deviceCommParams.commProtocol)
                {
                    break;
                }
            }
            string comProtocol = protocolItem.name;

            DataItem databitsItem = null;
            for (int i = 0; i < Constant.commDatabits.Count; i++)
            {
                databitsItem = (DataItem)Constant.commDatabits[i];
                if (databitsItem.value == deviceCommParams.commDatabits)
                {
                    break;
                }
            }
            string commDatabits = databitsItem.name;

            DataItem parityItem = null;
            for (int i = 0; i < Constant.commParity.Count; i++)
            {
                parityItem = (DataItem)Constant.commParity[i];
                // Parity and stop bits are enum-typed in DeviceCommParams, so they are cast to int
                // to compare with the list values.
                if (parityItem.value == (int)deviceCommParams.commParity)
                {
                    break;
                }
            }
            string commParity = parityItem.name;

            DataItem stopbitsItem = null;
            for (int i = 0; i < Constant.commStopbits.Count; i++)
            {
                stopbitsItem = (DataItem)Constant.commStopbits[i];
                if (stopbitsItem.value == (int)deviceCommParams.commStopbits)
                {
                    break;
                }
            }
            string commStopbits = stopbitsItem.name;

            // Produces address, protocol, port, baud rate, data bits, parity and stop bits, in
            // that order, in a single line.
            string commParam = string.Format("设备地址:{0} 协议:{1} {2},{3},{4}数据位,{5},{6}停止位",
                deviceAddr, comProtocol, commPort, commBaudrate, commDatabits, commParity, commStopbits);
            this.textBoxCommParams.Text = commParam;
        }

        private void buttonGetDeviceInfo_Click(object sender, EventArgs e)
        {
            // The click handlers check IsRunning before calling helpers such as GetDeviceInfo,
            // because those helpers use commService without a null check.
            if (!(IsRunning()))
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            GetDeviceInfo();
        }

        /// <summary>
        /// Queues a name/version read with no data items. The reply is handled by the
        /// GET_DEVICE_NAMEVERSION case in Message.
        /// </summary>
        private void GetDeviceInfo()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_SR10.GET_DEVICE_NAMEVERSION;
            commService.AddUserRequest(commRequest);
        }

        private void buttonGetModInfo_Click(object sender, EventArgs e)
        {
            if (!(IsRunning()))
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            GetModInfo();
        }

        /// <summary>
        /// Queues a module-info read. Its reply fills the manufacture date, time and serial boxes.
        /// </summary>
        private void GetModInfo()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_SR10.GET_MODINFO;
            commService.AddUserRequest(commRequest);
        }

        private void buttonGetUsart_Click(object sender, EventArgs e)
        {
            if (!(IsRunning()))
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            GetUsart();
        }



        /// <summary>
        /// Queues a serial-settings read. It is used by the refresh and after every SET_USART
        /// reply.
        /// </summary>
        private void GetUsart()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_SR10.GET_USART;
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetUsart_Click(object sender, EventArgs e)
        {
            if (!(IsRunning()))
            {
                MessageBox.Show("尚未启动通信"); return;
            }

            // Registers are added in the order the device expects, the same order GET_USART reads.
            // A bad number in any text box, or a combo box with no selection, returns before
            // anything is sent.
            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_SR10.SET_USART;

            // Items are appended straight into the request's own data list, so the order of the
            // Add calls is the register order sent.
            IList<DataUnion> dataList = commRequest.data;
            ushort usv = 0;

            try
            {
                usv = ushort.Parse(this.textBoxUsartAddress.Text.Trim());
            }
            catch(Exception)
            {
                MessageBox.Show("输入错误!");return;
            }
            DataUnion de = new DataUnion();
            de.USHORT16_0 = usv;
            dataList.Add(de);

            // This check runs after the address item has been added, but returning here drops the
            // whole request, so nothing partial is ever queued.
            if (this.comboBoxUsartBaudrate.SelectedValue == null || this.comboBoxUsartProtocol.SelectedValue == null
                || this.comboBoxUsartParity.SelectedValue == null || this.comboBoxUsartDataBits.SelectedValue == null
                || this.comboBoxUsartStopBits.SelectedValue == null)
            {
                MessageBox.Show("输入错误!"); return;
            }

            // SelectedValue holds a boxed int, so it is unboxed as int first and then narrowed to
            // ushort.
            usv = (ushort)(int)this.comboBoxUsartBaudrate.SelectedValue;
            de = new DataUnion();
            de.USHORT16_0 = usv;
            dataList.Add(de);

            usv = (ushort)(int)this.comboBoxUsartProtocol.SelectedValue;
            de = new DataUnion();
            de.USHORT16_0 = usv;
            dataList.Add(de);

            usv = (ushort)(int)this.comboBoxUsartParity.SelectedValue;
            de = new DataUnion();
            de.USHORT16_0 = usv;
            dataList.Add(de);

            usv = (ushort)(int)this.comboBoxUsartDataBits.SelectedValue;
            de = new DataUnion();
            de.USHORT16_0 = usv;
            dataList.Add(de);

            usv = (ushort)(int)this.comboBoxUsartStopBits.SelectedValue;
            de = new DataUnion();
            de.USHORT16_0 = usv;
            dataList.Add(de);

            try
            {
                // ushort.Parse limits the delay and interval to 0 to 65535. Any other text, or an
                // empty box, stops the request with the input-error box.
                usv = ushort.Parse(this.textBoxUsartResponseDelay.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("输入错误!"); return;
            }

            de = new DataUnion();
            de.USHORT16_0 = usv;
            dataList.Add(de);

            try
            {
                usv = ushort.Parse(this.textBoxUsartActiveOutputInterval.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("输入错误!"); return;
            }

            de = new DataUnion();
            de.USHORT16_0 = usv;
            dataList.Add(de);
 
            commService.AddUserRequest(commRequest);
        }

        private void buttonFillModInfo_Click(object sender, EventArgs e)
        {
            FillModInfo();
        }

        /// <summary>
        /// Prepares module info for writing: the current date and time, and the serial number plus
        /// one.
        /// </summary>
        private void FillModInfo()
        {
            DateTime dt = DateTime.Now;
            this.textBoxDeviceManuDate.Text = string.Format("{0}-{1}-{2}", dt.Year, dt.Month, dt.Day);
            this.textBoxDeviceManuTime.Text = string.Format("{0}:{1}",dt.Hour,dt.Minute);
            string sserno = this.textBoxDeviceSerNo.Text.Trim();
            // An empty serial box is seeded with "1068", and the parse below then turns it into
            // 1069.
            if (sserno.Equals(""))
            {
                sserno = this.textBoxDeviceSerNo.Text = "1068";
            }
            int serno;
            try
            {
                // The value is parsed as ushort but kept in an int, so "65535" becomes 65536 on
                // screen. The next fill cannot parse that, so the catch puts "1068" back.
                serno = ushort.Parse(sserno);
                ++serno;
                this.textBoxDeviceSerNo.Text = serno.ToString();
            }
            catch(Exception)
            {
                // 当设备号溢出时重新设置
                sserno = this.textBoxDeviceSerNo.Text = "1068";
            }

        }
        private void buttonSetModInfo_Click(object sender, EventArgs e)
        {
            SetModInfo();
        }

        /// <summary>
        /// Expects the date as three dash-separated numbers and the time as hour:minute, the shapes
        /// FillModInfo writes. It then sends four items: year, packed month/day, packed hour/minute
        /// and serial.
        /// </summary>
        private void SetModInfo()
        {
            if (!(IsRunning()))
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_SR10.SET_MODINFO;

            IList<DataUnion> dataList = commRequest.data;
            // 如输入"2008-05-11",生产日期
            ushort year, month, day, hour, minute, serno;

            String s = this.textBoxDeviceManuDate.Text.Trim();
            String[] ss = s.Split(new char[] { '-' });
            year = ushort.Parse(ss[0]);
            month = ushort.Parse(ss[1]);
            day = ushort.Parse(ss[2]);

            // 如输入"09:30",生产时间
            String st = this.textBoxDeviceManuTime.Text.Trim();
            ss = st.Split(new char[] { ':' });
            hour = ushort.Parse(ss[0]);
            minute = ushort.Parse(ss[1]);

            // 设备编号
            serno = ushort.Parse(this.textBoxDeviceSerNo.Text.Trim());

            // 第1个数据项生产年
            DataUnion de = new DataUnion();
            de.USHORT16_0 = year; dataList.Add(de);

            // 第2个数据项生产月日
            de = new DataUnion();
            // Month goes in the high byte and day in the low byte. For example, May 11 gives
            // 5*256+11 = 1291, which the GET_MODINFO case decodes back to 5 and 11.
            de.USHORT16_0 = (ushort)(month * 256 + day); dataList.Add(de);

            // 第3个数据项生产时分
            de = new DataUnion();
            // Packed the same way as the date. For example, 09:30 gives 9*256+30 = 2334.
            de.USHORT16_0 = (ushort)(hour * 256 + minute); dataList.Add(de);

            // 第4个数据项设备编号
            de = new DataUnion();
            de.USHORT16_0 = serno; dataList.Add(de);

            commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Runs the same full refresh as the refresh-all button, after the same check that
        /// communication has started.
        /// </summary>
        private void buttonGetChnlParams_Click(object sender, EventArgs e)
        {
            if (!(IsRunning()))
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            RefreshDeviceParams();
        }
        /// <summary>
        /// Asks the service to stop, waits a fixed half second and then resets the panel to its
        /// stopped state. Because the settings are cleared, the next start opens the settings
        /// dialog again unless a host sets DeviceCommParams first.
        /// </summary>
        public void Stop()
        {
            if (commService != null)
            {
                commService.RequestStop();
            }
            Thread.Sleep(500);
            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            this.deviceCommParams = null;
            progressBar.Style = ProgressBarStyle.Blocks;
            // Dropping the service reference is what makes IsRunning return false. After this,
            // every guarded action shows the not-started message.
            this.commService = null;
        }

        /// <summary>
        /// Reports only whether a service object exists, not whether its thread is still alive or
        /// the port is open.
        /// </summary>
        public bool IsRunning()
        {
            if (commService != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Win32 GetFocus returns the handle of the focused window on the calling thread's message
        /// queue, or zero when there is none.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern IntPtr GetFocus();
        //返回值为当前具有输入焦点的控件
        private Control GetFocusedControl()
        {
            Control focusedControl = null;
            // 为了获取当前具有输入焦点的控件 
            IntPtr focusedHandle = GetFocus();
            // Control.FromHandle returns null for a handle that does not belong to a WinForms
            // control, so the result can be null even when some window has focus.
            if (focusedHandle != IntPtr.Zero)
            {
                // 如果当前具有输入焦点的控件为内部管理的。
                focusedControl = Control.FromHandle(focusedHandle);
            }
            return focusedControl;
        }

        private void buttonGetMSV_Click(object sender, EventArgs e)
        {
            if (!(IsRunning()))
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            GetMSV();
        }
        /// <summary>
        /// The measured value and the raw AD value are queued with AddCommonRequest. Every other
        /// request in this panel uses AddUserRequest.
        /// </summary>
        private void GetMSV()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_SR10.GET_MEASVALUE;
            commService.AddCommonRequest(commRequest);
        }

        private void GetFactoryRawAD()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_SR10.GET_FACTORYRAWAD;
            commService.AddCommonRequest(commRequest);
        }

        /// <summary>
        /// Queues the same four reads as a fresh start, but does not read the factory group or the
        /// calibration values.
        /// </summary>
        private void buttonRefreshAllParams_Click(object sender, EventArgs e)
        {
            if (!(IsRunning()))
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            RefreshDeviceParams();
        }

        private void buttonUnlock_Click(object sender, EventArgs e)
        {
            if (!(IsRunning()))
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            this.SetDebugEnablePassword();
        }

        /// <summary>
        /// 参数未解锁时访问某些参数将无效
        /// </summary>
        private void SetDebugEnablePassword()
        {
            // Sends the two constants DEBUGENABLE_PASSWORD1 and DEBUGENABLE_PASSWORD2 as two data
            // items, in that order. The reply then triggers a full refresh.
            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_SR10.SET_DEBUGENABLE_PASSWORD;

            IList<DataUnion> dataList = commRequest.data;

            DataUnion de = new DataUnion();
            de.USHORT16_0 = SR10DataModel.DEBUGENABLE_PASSWORD1;
            dataList.Add(de);

            de = new DataUnion();
            de.USHORT16_0 = SR10DataModel.DEBUGENABLE_PASSWORD2;
            dataList.Add(de);

            commService.AddUserRequest(commRequest);
        }


        private void buttonGetCalibAir_Click(object sender, EventArgs e)
        {
            if (!(IsRunning()))
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            this.GetCalibAir();
        }
        /// <summary>
        /// Queues a read of the air calibration value. The reply fills textBoxCalibAir and colours
        /// it against the air limits.
        /// </summary>
        private void GetCalibAir()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_SR10.GET_ENGCALIBAIR;
            commService.AddUserRequest(commRequest);            
        }

        private void buttonSetCalibAir_Click(object sender, EventArgs e)
        {
            this.SetCalibAir();
        }
        /// <summary>
        /// Sends the fixed value 65535 as the single data item. buttonSetAdcSRLow_Click sends the
        /// same command carrying the number typed in textBoxCalibAir.
        /// </summary>
        private void SetCalibAir()
        {
            if (!(IsRunning()))
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_SR10.SET_ENGCALIBAIR;

            IList<DataUnion> dataList = commRequest.data;
            DataUnion de = new DataUnion();
            de.USHORT16_0 = 65535;
            dataList.Add(de);

            commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Writes the value typed in textBoxCalibAir with the same command the 标定 button uses. Text
        /// that is not a number from 0 to 65535 is rejected before anything is queued.
        /// </summary>
        private void buttonSetAdcSRLow_Click(object sender, EventArgs e)
        {
            if (!(IsRunning()))
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            ushort sv = 0;
            try
            {
                sv = ushort.Parse(this.textBoxCalibAir.Text.Trim());
            }
            catch(Exception)
            {
                MessageBox.Show("输入错误!");return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_SR10.SET_ENGCALIBAIR;

            IList<DataUnion> dataList = commRequest.data;
            DataUnion de = new DataUnion();
            de.USHORT16_0 = sv;
            dataList.Add(de);

            commService.AddUserRequest(commRequest);                    
        }

        private void buttonGetCalibWater_Click(object sender, EventArgs e)
        {
            if (!(IsRunning()))
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            this.GetCalibWater();
        }
        /// <summary>
        /// Queues a read of the water calibration value. The reply fills textBoxCalibWater and
        /// colours it against the water limits.
        /// </summary>
        private void GetCalibWater()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_SR10.GET_ENGCALIBWATER;

            commService.AddUserRequest(commRequest);
        }

        private void buttonSetCalibWater_Click(object sender, EventArgs e)
        {
            this.SetCalibWater();
        }
        /// <summary>
        /// The water counterpart of SetCalibAir: it sends the fixed 65535 as its only item, and the
        /// reply triggers a read-back.
        /// </summary>
        private void SetCalibWater()
        {
            if (!(IsRunning()))
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_SR10.SET_ENGCALIBWATER;

            IList<DataUnion> dataList = commRequest.data;
            DataUnion de = new DataUnion();
            de.USHORT16_0 = 65535;
            dataList.Add(de);

            commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Writes the number typed in textBoxCalibWater with the water calibration command. The
        /// reply re-reads the value, which overwrites the box with what the device stored.
        /// </summary>
        private void buttonSetAdcSRHigh_Click(object sender, EventArgs e)
        {
            if (!(IsRunning()))
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            ushort sv = 0;
            try
            {
                sv = ushort.Parse(this.textBoxCalibWater.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("输入错误!"); return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_SR10.SET_ENGCALIBWATER;

            IList<DataUnion> dataList = commRequest.data;
            DataUnion de = new DataUnion();
            de.USHORT16_0 = sv;
            dataList.Add(de);
            commService.AddUserRequest(commRequest);
        }

        private void buttonGetSensorType_Click(object sender, EventArgs e)
        {
            if (!(IsRunning()))
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            this.GetSensorType();
        }
        private void GetSensorType()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_SR10.GET_SENSORTYPE;
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetSensorType_Click(object sender, EventArgs e)
        {
            this.SetSensorType();
        }
        /// <summary>
        /// The running check comes first, then the selection check, so the not-started message wins
        /// when both apply. The selected int is narrowed to ushort as the single item.
        /// </summary>
        private void SetSensorType()
        {
            if (!(IsRunning()))
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_SR10.SET_SENSORTYPE;

            IList<DataUnion> dataList = commRequest.data;
            DataUnion de = new DataUnion();
            if (this.comboBoxSensorType.SelectedValue == null)
            {
                MessageBox.Show("输入错误!"); return;
            }
            de.USHORT16_0 = (ushort)(int)(this.comboBoxSensorType.SelectedValue);
            dataList.Add(de);
            commService.AddUserRequest(commRequest);
        }

        private void buttonGetOutputType_Click(object sender, EventArgs e)
        {
            if (!(IsRunning()))
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            this.GetOutputType();
        }
        private void GetOutputType()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_SR10.GET_OUTPUTTYPE;
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetOutputType_Click(object sender, EventArgs e)
        {
            this.SetOutputType();
        }
        /// <summary>
        /// Same pattern as SetSensorType. The reply re-reads the type, which also updates which
        /// calibration spinners are enabled.
        /// </summary>
        private void SetOutputType()
        {
            if (!(IsRunning()))
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_SR10.SET_OUTPUTTYPE;

            IList<DataUnion> dataList = commRequest.data;
            DataUnion de = new DataUnion();
            if (this.comboBoxOutputType.SelectedValue == null)
            {
                MessageBox.Show("输入错误!"); return;
            }
            de.USHORT16_0 = (ushort)(int)(this.comboBoxOutputType.SelectedValue);
            dataList.Add(de);
            commService.AddUserRequest(commRequest);
        }

        private void buttonGetMSUpperRange_Click(object sender, EventArgs e)
        {
            if (!(IsRunning()))
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            this.GetMSUpperRange();
        }
        private void GetMSUpperRange()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_SR10.GET_MSUPPERRANGE;
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetMSUpperRange_Click(object sender, EventArgs e)
        {
            this.SetMSUpperRange();
        }
        /// <summary>
        /// Same pattern for the upper-range code taken from comboBoxMSUpperRange.
        /// </summary>
        private void SetMSUpperRange()
        {
            if (!(IsRunning()))
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_SR10.SET_MSUPPERRANGE;

            IList<DataUnion> dataList = commRequest.data;
            DataUnion de = new DataUnion();
            if (this.comboBoxMSUpperRange.SelectedValue == null)
            {
                MessageBox.Show("输入错误!"); return;
            }
            de.USHORT16_0 = (ushort)(int)(this.comboBoxMSUpperRange.SelectedValue);
            dataList.Add(de);
            commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Queues three independent writes in turn. Each one validates its own selection, so a
        /// blank box skips only that write. Each reply shows its own message box and queues its own
        /// read-back. The button starts disabled in the designer.
        /// </summary>
        private void buttonSetAll1_Click(object sender, EventArgs e)
        {
            this.SetSensorType();
            this.SetOutputType();
            this.SetMSUpperRange();
        }

        private void UCSR10_KeyDown(object sender, KeyEventArgs e)
        {
        }






        /// <summary>
        /// Sends the new value only while IsSpinProcessed is true, then clears the flag. Further
        /// spins are ignored until a SET_DACCALIB success or a GET_DACCALIB success sets it again,
        /// so one click sends one write. When the session is not running, SetDacCalib returns
        /// early, but the flag is still cleared.
        /// </summary>
        private void nudVLOT_ValueChanged(object sender, EventArgs e)
        {
            if (this.IsSpinProcessed)
            {
                ushort usv = (ushort)this.nudVLOT.Value;
                this.SetDacCalib(SR10DataModel.MBR_DACCALIBIDX_VLOT, usv);
                this.IsSpinProcessed = false;
            }
        }

        /// <summary>
        /// Same gate as the other spinners, for the VHIT register.
        /// </summary>
        private void nudVHIT_ValueChanged(object sender, EventArgs e)
        {
            if (this.IsSpinProcessed)
            {
                ushort usv = (ushort)this.nudVHIT.Value;
                this.SetDacCalib(SR10DataModel.MBR_DACCALIBIDX_VHIT, usv);
                this.IsSpinProcessed = false;
            }
        }

        /// <summary>
        /// Same gate, for the ILOT register.
        /// </summary>
        private void nudILOT_ValueChanged(object sender, EventArgs e)
        {
            if (this.IsSpinProcessed)
            {
                ushort usv = (ushort)this.nudILOT.Value;
                this.SetDacCalib(SR10DataModel.MBR_DACCALIBIDX_ILOT, usv);
                this.IsSpinProcessed = false;
            }
        }

        /// <summary>
        /// Same gate, for the IHIT register.
        /// </summary>
        private void nudIHIT_ValueChanged(object sender, EventArgs e)
        {
            if (this.IsSpinProcessed)
            {
                ushort usv = (ushort)this.nudIHIT.Value;
                this.SetDacCalib(SR10DataModel.MBR_DACCALIBIDX_IHIT, usv);
                this.IsSpinProcessed = false;
            }
        }

        /// <summary>
        /// Writes one calibration register. The register index goes in startReference and the value
        /// is the only data item. The reply re-reads all four spinners.
        /// </summary>
        private void SetDacCalib(ushort dacCalibRegister, ushort value)
        {
            if (!(IsRunning()))
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_SR10.SET_DACCALIB;
            commRequest.startReference = dacCalibRegister;
            IList<DataUnion> dataList = commRequest.data;
            DataUnion de = new DataUnion();
            de.USHORT16_0 = value;
            dataList.Add(de);
            commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Wired to the read-calibration button. The reply fills all four spinners without
        /// triggering any writes.
        /// </summary>
        private void buttonGetDacCalib(object sender, EventArgs e)
        {
            if (!(IsRunning()))
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            this.GetDacCalib();
        }

        /// <summary>
        /// Queues a read of all calibration values. It is also queued after every SET_DACCALIB
        /// reply.
        /// </summary>
        private void GetDacCalib()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_SR10.GET_DACCALIB;
            commService.AddUserRequest(commRequest);
        }


        /// <summary>
        /// Selects the maximum output mode. The three mode buttons differ only in the constant they
        /// pass to SetDacMode.
        /// </summary>
        private void buttonDacModeMax_Click(object sender, EventArgs e)
        {
            this.SetDacMode(SR10DataModel.CONST_DACMODE_MAX);

        }

        private void buttonDacModeMin_Click(object sender, EventArgs e)
        {
            this.SetDacMode(SR10DataModel.CONST_DACMODE_MIN);
        }

        private void buttonDacModeNormal_Click(object sender, EventArgs e)
        {
            this.SetDacMode(SR10DataModel.CONST_DACMODE_NORMAL);
        }

        /// <summary>
        /// Writes the single mode value. The reply queues GET_DACMODE, which recolours the three
        /// mode buttons to show the active one.
        /// </summary>
        private void SetDacMode(ushort dacMode)
        {
            if (!(IsRunning()))
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_SR10.SET_DACMODE;
            IList<DataUnion> dataList = commRequest.data;
            DataUnion de = new DataUnion();
            de.USHORT16_0 = dacMode;
            dataList.Add(de);
            commService.AddUserRequest(commRequest);

        }


        /// <summary>
        /// Queues a mode read. In this panel it is queued only after a SET_DACMODE reply, not
        /// during the start-up refresh.
        /// </summary>
        private void GetDacMode()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_SR10.GET_DACMODE;
            commService.AddUserRequest(commRequest);
        }
    }
}
