/*
 * Provides a WinForms control for setting up one sensor device over a serial link, with a
 * background communication service doing the I/O. Starting a session takes the comm parameters
 * from the global selection or from a dialog, builds a CommSrviceSR10, runs its DoWork on a named
 * thread, and queues the first reads. Each action checks IsRunning, builds a CommRequest from a
 * command code and a list of 16-bit DataUnion words, and queues it. Replies come back on the
 * worker thread through MessageSend and are marshalled to the UI thread by Invoke. Message then
 * switches on the command to fill the controls, and most set replies trigger the matching get. The
 * shared state is commService (null means stopped), deviceCommParams, and the IsSpinProcessed flag
 * that gates DAC calibration writes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;

using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet;
using Com.DrasaRen.SensorOneSet.GUI.PYR20;
using Com.DrasaRen.SensorOneSet.GUI.SR10;

namespace Com.DrasaRen.SensorOneSet.GUI.PYR20
{
    public partial class UCSR10 : UserControl, Com.DrasaRen.SensorOneSet.Common.ICommController
    {
        #region === 类属性 ===
        /// <summary>
        /// Assigning this property stores the value and rebuilds the read-only summary text through
        /// setCommParams. setCommParams reads fields of the new value, so the value must be
        /// non-null.
        /// </summary>
        public DeviceCommParams DeviceCommParams
        {
            get { return this.deviceCommParams; }
            set
            {
                this.deviceCommParams = value;
                this.setCommParams();
            }
        }

        /// <summary>
        /// The backing field is public and is assigned directly by buttonStartComm_Click and Stop.
        /// Those writes bypass setCommParams, so the summary text is not refreshed by them.
        /// </summary>
        public Com.DrasaRen.SensorOneSet.Common.DeviceCommParams deviceCommParams = null;
        /// <summary>
        /// Non-null from a successful start until Stop. IsRunning tests only this field, and every
        /// Get/Set helper dereferences it, so callers must check IsRunning first.
        /// </summary>
        private CommSrviceSR10 commService = null;

        /// <summary>
        /// Filled in Load in the order VLOT, VHIT, ILOT, IHIT. The GET_DACCALIB reply writes reply
        /// word i into element i, so this order must match the order in which the device returns
        /// its calibration registers.
        /// </summary>
        private NumericUpDown[] arrayNudDacCalib;

        #endregion

        #region === Win32 API ===
        /// <summary>
        /// Retrieves the window handle to the active window attached to the calling thread's message queue.
        /// </summary>
        /// <returns>
        /// The return value is the handle to the active window attached to the calling thread's message queue. Otherwise, the return value is NULL.
        /// </returns>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr GetFocus();
        #endregion

        #region === 构造 ===
        /// <summary>
        /// Registers this control with the shared CommPortManager singleton. buttonStartComm_Click
        /// later asks the same manager to stop all registered controllers, which includes this one.
        /// </summary>
        public UCSR10()
        {
            InitializeComponent();
            CommPortManager.GetInstance().AddCloseableWindow(this);
        }
        #endregion

        #region === Event handler ===
        private void buttonStartComm_Click(object sender, EventArgs e)
        {
            // Any session already running in a registered controller, this one included, is asked
            // to stop before a new service is created.
            CommPortManager.GetInstance().StopAllCommController();
            //没有加入当前采集器的串口参数，使用用户选择配置采集器界面，用户选择保存到本地的参数
            deviceCommParams = GlobalData.SelectedDeviceCommParams;
            // The global selection is used only once. A later start with no new selection falls
            // through to the dialog below.
            GlobalData.SelectedDeviceCommParams = null;
            // With no parameters available, the user must choose them in a dialog. Cancelling
            // returns before any service is created, so the buttons and the progress bar stay as
            // they were.
            if (deviceCommParams == null)
            {
                //如果没有全局的串口配置变量，那么弹出一个对话框让用户选择要查询串口
                FormDeviceCommParams fr = new FormDeviceCommParams();

                if (DialogResult.OK == fr.ShowDialog())
                {
                    deviceCommParams = fr.deviceCommParams;
                    setCommParams();
                }
                else
                    return;
            }

            // A fresh service is built for every start from the chosen parameters. Stop drops the
            // reference, so a service is never reused.
            commService = new CommSrviceSR10(deviceCommParams);//以串口号为参数，启动CommService
            // The service raises MessageSend on its own thread. _subthread_MessageSend marshals
            // each reply to the UI thread before any control is touched.
            commService.MessageSend += new CommSrviceSR10.MessageEventHandler(_subthread_MessageSend);//查询模块中子线程的事件转发给主线程
            Thread t = new Thread(new ThreadStart(commService.DoWork));//一个新的线程来执行CommService中的DoWork过程
            // Language index 0 selects the zh-CN UI culture for the worker thread; every other
            // index selects en-US. This keeps resource lookups on that thread in the same language
            // as the settings.
            int langIdx = Com.DrasaRen.SensorOneSet.Properties.Settings.Default.LANGUAGE_IDX;
            if (langIdx == 0)
                t.CurrentUICulture = new System.Globalization.CultureInfo("zh-CN");
            else
                t.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
            t.Name = "CommServiceSR10";
            // The thread name only labels the worker. The thread runs commService.DoWork until the
            // service is asked to stop.
            t.Start();

            while (!t.IsAlive) ; //等待线程启动，感觉好原始

            // The initial reads are queued only after the worker is alive, so their replies flow
            // back through Message like any user request.
            RefreshDeviceParams();

            buttonStartComm.Enabled = false;
            buttonStopComm.Enabled = true;
            this.progressBar.Style = ProgressBarStyle.Marquee;
            // The DAC spinner gate is armed, so the first user change to a calibration spinner
            // sends a write.
            this.IsSpinProcessed = true;
        }

        /// <summary>
        /// Queues four reads in this order: module info, name/version, serial settings, measured
        /// value. The results arrive later and one by one through Message, so this method returns
        /// before any control is updated. It needs a non-null commService, and every caller either
        /// has just created one or has checked IsRunning.
        /// </summary>
        private void RefreshDeviceParams()
        {
            GetModInfo();
            GetDeviceInfo();
            GetUsart();
            GetMSV();
        }

        /// <summary>
        /// Delegates to Stop, which is also public so that other code can end the session.
        /// </summary>
        private void buttonStopComm_Click(object sender, EventArgs e)
        {
            this.Stop();
        }

        /// <summary>
        /// Binds each combo box to a list of items whose Name is shown and whose Value is an int.
        /// Most combos are then cleared to SelectedIndex -1, so the set handlers refuse to send
        /// until a device reply or a user choice fills them. The protocol and baud rate combos are
        /// not cleared and keep their first bound item. The factory group, the manufacture fields
        /// and the fill/set buttons start hidden or disabled.
        /// </summary>
        private void UCSR10_Load(object sender, EventArgs e)
        {
            comboBoxUsartProtocol.DataSource = PYR20DataModel.commProtocol;
            comboBoxUsartProtocol.DisplayMember = "Name";
            comboBoxUsartProtocol.ValueMember = "Value";

            comboBoxUsartBaudrate.DataSource = PYR20DataModel.commBaudrate;
            comboBoxUsartBaudrate.DisplayMember = "Name";
            comboBoxUsartBaudrate.ValueMember = "Value";

            comboBoxUsartDataBits.DataSource = PYR20DataModel.commDatabits;
            comboBoxUsartDataBits.DisplayMember = "Name";
            comboBoxUsartDataBits.ValueMember = "Value";
            // Clearing after binding matters: binding a DataSource selects the first item, which
            // would otherwise look like a value read from the device.
            comboBoxUsartDataBits.SelectedIndex = -1;

            comboBoxUsartParity.DataSource = PYR20DataModel.commParity;
            comboBoxUsartParity.DisplayMember = "Name";
            comboBoxUsartParity.ValueMember = "Value";
            comboBoxUsartParity.SelectedIndex = -1;

            comboBoxUsartStopBits.DataSource = PYR20DataModel.commStopbits;
            comboBoxUsartStopBits.DisplayMember = "Name";
            comboBoxUsartStopBits.ValueMember = "Value";
            comboBoxUsartStopBits.SelectedIndex = -1;

            comboBoxSensorType.DataSource = PYR20DataModel.sensorType;
            comboBoxSensorType.DisplayMember = "Name";
            comboBoxSensorType.ValueMember = "Value";
            comboBoxSensorType.SelectedIndex = -1;

            comboBoxOutputType.DataSource = PYR20DataModel.outputType;
            comboBoxOutputType.DisplayMember = "Name";
            comboBoxOutputType.ValueMember = "Value";
            comboBoxOutputType.SelectedIndex = -1;

            comboBoxMSUpperRange.DataSource = PYR20DataModel.msUpperRange;
            comboBoxMSUpperRange.DisplayMember = "Name";
            comboBoxMSUpperRange.ValueMember = "Value";
            comboBoxMSUpperRange.SelectedIndex = -1;

            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            // Blocks style shows a static bar while idle; buttonStartComm_Click switches it to
            // Marquee while a session runs.
            this.progressBar.Style = ProgressBarStyle.Blocks;

            groupBoxFactoryConfig.Visible = false;
            textBoxDeviceManuDate.Enabled = false;
            textBoxDeviceManuTime.Enabled = false;
            textBoxDeviceSerNo.Enabled = false;
            
            buttonFillModInfo.Visible = false;
            buttonSetModInfo.Visible = false;

            // This order is the contract with the GET_DACCALIB reply, which is indexed the same
            // way.
            arrayNudDacCalib = new NumericUpDown[4]{
                nudVLOT,nudVHIT,nudILOT,nudIHIT
            };
            // All four spinners start disabled. A GET_OUTPUTTYPE reply enables the voltage pair or
            // the current pair, depending on the reported output type.
            for (int i = 0; i < arrayNudDacCalib.Length;i++)
            {
                arrayNudDacCalib[i].Enabled = false;
            }

        }
        #endregion

        #region === 接收下级子线程的消息 ===
        /// <summary>
        /// Runs on the worker thread. Invoke blocks the worker until Message has finished on the UI
        /// thread, so replies are handled one at a time and in order. Any exception from Invoke is
        /// swallowed, and this includes exceptions thrown inside Message itself, because Invoke
        /// passes them back to the caller.
        /// </summary>
        private void _subthread_MessageSend(object sender, MessageEventArgs e)
        {
            try
            {
                MessageHandler LIc = new MessageHandler(Message);
                this.Invoke(LIc, new object[] { e });
            }
            catch (Exception)
            {
            }
        }
        #endregion

        /// <summary>
        /// The signature used to marshal a reply to Message through Control.Invoke.
        /// </summary>
        public delegate void MessageHandler(MessageEventArgs e);
        /// <summary>
        /// Puts a timestamp before the text, writes it to the status box, and then shows the same
        /// text in a modal message box. The UI thread is blocked until the user dismisses it.
        /// </summary>
        private void SetCurrentStatusAndShowMessage(string message)
        {
            this.textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
            MessageBox.Show(this.textBoxCurrentStatus.Text);
        }

        /// <summary>
        /// Same timestamped status line, with no dialog.
        /// </summary>
        private void SetCurrentStatus(string message)
        {
            this.textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
        }

        #region === 接收上级线程来的消息 ===
        /// <summary>
        /// Called on the UI thread for each reply. The status box colour shows only the error code
        /// of the latest reply, including replies to commands that no case handles. Every case
        /// reads resp.data only when errorCode is zero. Most set cases queue the matching get
        /// whether or not they succeeded, so the controls show what the device holds rather than
        /// what was typed.
        /// </summary>
        public void Message(MessageEventArgs e)
        {
            CommResponse resp = e.commRespose;
            // The numeric command in the reply is read as the PYR20 command enum. Codes with no
            // matching case reach the default case and only change the colour.
            ENUM_COMMAND_PYR20 command = (ENUM_COMMAND_PYR20)resp.command;

            if (resp.errorCode != 0)
                this.textBoxCurrentStatus.BackColor = Color.Red;
            else
                this.textBoxCurrentStatus.BackColor = Color.LightGreen;

            switch (command)
            {
                case ENUM_COMMAND_PYR20.GET_MEASVALUE:
                    if (resp.errorCode != 0)
                    {
                        String message =  Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_FAIL");
                        this.SetCurrentStatus(message + "\t" + resp.errorText);
                    }
                    else
                    {
                        // The measured value is read as a signed 16-bit word, so a raw 0xFFF6
                        // shows as -10.
                        Int16 msv = resp.data[0].SHORT16_0;
                        this.textBoxMSVTemp.Text = msv.ToString();
                        this.SetCurrentStatus( Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_OK")+ "\t" + resp.errorText);
                    }
                    break;
                case ENUM_COMMAND_PYR20.GET_SENSORTYPE:
                    if (resp.errorCode != 0)
                    {
                        this.SetCurrentStatus("读取传感器类型失败\t" + resp.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatus("读取传感器类型成功\t" + resp.errorText);
                        UInt16 uiSensorType = resp.data[0].USHORT16_0;
                        // The cast to int is needed because the combo items carry int values and
                        // SelectedValue matches them with Equals. A boxed UInt16 would never equal
                        // a boxed int.
                        this.comboBoxSensorType.SelectedValue = (int)uiSensorType;                        
                    }
                    break;
                case ENUM_COMMAND_PYR20.SET_SENSORTYPE:
                    if (resp.errorCode != 0)
                    {
                        string message ="设置传感器类型失败\t" + resp.errorText;
                        MessageBox.Show(message);
                        this.SetCurrentStatus( message);
                    }
                    else
                    {
                        string message ="设置传感器类型成功\t" + resp.errorText;
                        MessageBox.Show(message);
                        this.SetCurrentStatus(message);                        
                    }
                    // The sensor type is re-read after both success and failure, so the combo
                    // shows the device's real setting.
                    GetSensorType();
                    break;
                case ENUM_COMMAND_PYR20.GET_OUTPUTTYPE:
                    if (resp.errorCode != 0)
                    {
                        this.SetCurrentStatus("读取输出类型失败\t" + resp.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatus("读取输出类型成功\t" + resp.errorText);
                        // Besides selecting the combo item, the output type decides which DAC
                        // calibration spinners can be edited. Voltage types (with or without
                        // RS485) enable VLOT/VHIT, current types enable ILOT/IHIT, and pure RS485
                        // disables all four. A value that matches none of these constants leaves
                        // the previous enabled states unchanged.
                        int uiOutputType = (int)(resp.data[0].USHORT16_0);
                        this.comboBoxOutputType.SelectedValue = uiOutputType;
                        if (
                            uiOutputType == PYR20DataModel.CONST_OUTPUTTYPE_U ||
                            uiOutputType == PYR20DataModel.CONST_OUTPUTTYPE_U_RS485
                            )
                        {
                            nudVLOT.Enabled = true;
                            nudVHIT.Enabled = true;
                            nudILOT.Enabled = false;
                            nudIHIT.Enabled = false;
                        }
                        if (
                            uiOutputType == PYR20DataModel.CONST_OUTPUTTYPE_I ||
                            uiOutputType == PYR20DataModel.CONST_OUTPUTTYPE_I_RS485
                            )
                        {
                            nudVLOT.Enabled = false;
                            nudVHIT.Enabled = false;
                            nudILOT.Enabled = true;
                            nudIHIT.Enabled = true;
                        }
                        if (
                            uiOutputType == PYR20DataModel.CONST_OUTPUTTYPE_RS485
                            )
                        {
                            nudVLOT.Enabled = false;
                            nudVHIT.Enabled = false;
                            nudILOT.Enabled = false;
                            nudIHIT.Enabled = false;
                        }

                    }
                    break;
                case ENUM_COMMAND_PYR20.SET_OUTPUTTYPE:
                    if (resp.errorCode != 0)
                    {
                        string message ="设置输出类型失败\t" + resp.errorText;
                        MessageBox.Show(message);
                        this.SetCurrentStatus(message);
                    }
                    else
                    {
                        string message ="设置输出类型成功\t" + resp.errorText;
                        MessageBox.Show(message);
                        this.SetCurrentStatus(message);
                    }
                    // The output type is read back after a set, and that reply also updates which
                    // spinners are enabled.
                    GetOutputType();
                    break;
                case ENUM_COMMAND_PYR20.GET_MSUPPERRANGE:
                    if (resp.errorCode != 0)
                    {
                        this.SetCurrentStatus("读取最大含水量失败\t" + resp.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatus("读取最大含水量成功\t" + resp.errorText);
                        UInt16 uiMSUpperRange = resp.data[0].USHORT16_0;
                        // The same int cast as for the sensor type, so the bound item can be
                        // matched.
                        this.comboBoxMSUpperRange.SelectedValue = (int)uiMSUpperRange;
                    }
                    break;
                case ENUM_COMMAND_PYR20.SET_MSUPPERRANGE:
                    if (resp.errorCode != 0)
                    {
                        string message ="设置最大含水量失败\t" + resp.errorText;
                        MessageBox.Show(message);
                        this.SetCurrentStatus(message);
                    }
                    else
                    {
                        string message ="设置最大含水量成功\t" + resp.errorText;
                        MessageBox.Show(message);
                        this.SetCurrentStatus(message);
                    }
                    // The upper range is re-read after both success and failure.
                    GetMSUpperRange();
                    break;
                case ENUM_COMMAND_PYR20.GET_FACTORYRAWAD:
                    if (resp.errorCode != 0)
                    {
                        this.SetCurrentStatus("读取工厂原始AD失败\t" + resp.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatus("读取工厂原始AD成功\t" + resp.errorText);
                        // The raw AD count is read unsigned and shown as a plain decimal number.
                        UInt16 uiFactoryRawAD = resp.data[0].USHORT16_0;
                        this.textBoxFactoryRawAD.Text = uiFactoryRawAD.ToString();
                    }
                    break;
                case ENUM_COMMAND_PYR20.GET_ENGCALIB:
                    if (resp.errorCode != 0)
                    {
                        this.SetCurrentStatus("读取标定失败\t" + resp.errorText);
                    }
                    else
                    {
                        // The four calibration words arrive in this order: original low, original
                        // high, low, high. SetEngCalib sends them back in the same order.
                        UInt16 temp = resp.data[0].USHORT16_0;
                        this.textBoxCalibOrigLo.Text = temp.ToString();
                        temp = resp.data[1].USHORT16_0;
                        this.textBoxCalibOrigHi.Text = temp.ToString();
                        temp = resp.data[2].USHORT16_0;
                        this.textBoxCalibLo.Text = temp.ToString();
                        temp = resp.data[3].USHORT16_0;
                        this.textBoxCalibHi.Text = temp.ToString();
                        this.SetCurrentStatus("读取标定成功\t" + resp.errorText);
                    }
                    break;
                case ENUM_COMMAND_PYR20.SET_ENGCALIB:
                    if (resp.errorCode != 0)
                    {
                        string message = "设置标定失败\t" + resp.errorText;
                        MessageBox.Show(message);
                        this.SetCurrentStatus(message);
                    }
                    else
                    {
                        string message = "设置标定成功\t" + resp.errorText;
                        MessageBox.Show(message);
                        this.SetCurrentStatus(message);
                    }
                    // Re-reading after a set puts the device's stored values back into the four
                    // text boxes.
                    GetEngCalib();
                    break;
                case ENUM_COMMAND_PYR20.GET_DEVICE_NAMEVERSION:
                    if (resp.errorCode != 0)
                    {
                        this.SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_FAIL") + "\t" + resp.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_OK") + "\t" + resp.errorText);
                        // Word 0 is the product series, word 1 the device type, words 2 and 3 the
                        // software and hardware versions. The words are copied in reply order, and
                        // the reply sets how many are copied.
                        Int16[] halfWord = new Int16[PYR20DataModel.MBR_DEVICE_NAMEVERSION_NUM];
                        IList<DataUnion> all = resp.data;
                        for (int i = 0; i < all.Count; i++)
                        {
                            DataUnion dataUnion = all[i];
                            halfWord[i] = dataUnion.SHORT16_0;
                        }
                        Int16 productseries = halfWord[0];
                        Int16 deviceType = halfWord[1];
                        Int16 softwareVersion = halfWord[2];
                        Int16 hardwareVersion = halfWord[3];
                        String textInfo;
                        // A device is named only when the series matches the model constant and
                        // the device type is 20. Any other combination gets the localized
                        // unknown-device text, and the versions are still appended.
                        if(productseries == PYR20DataModel.MODULEINFO_PRODUCT_SERIES )
                        {
                            switch(deviceType)
                            {
                                case 20:
                                    textInfo = Com.DrasaRen.SensorOneSet.Common.Constant.CONST_DEVICE_SR10;
                                    break;
                                default:
                                    textInfo = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
                                    break;
                            }
                        }
                        else
                            textInfo = Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
                        
                        textInfo += " ";
                        textInfo += "Ver";                        
                        String tempStr;
                        // Each version word holds the major number in its high byte and the minor
                        // number in its low byte. For example, 259 (0x0103) shows as "1.3". The
                        // word is signed, so values from 0x8000 upward give negative parts.
                        tempStr = String.Format("{0}.{1}",halfWord[2]/256 , halfWord[2]%256);
                        textInfo += tempStr;
                        textInfo += " ";
                        tempStr = String.Format("{0}.{1}", halfWord[3] / 256, halfWord[3] % 256);
                        textInfo += tempStr;

                        // Every successful name/version reply raises the limit of all four DAC
                        // spinners from the design-time 1023 to 4095, with a step of 4. This
                        // happens whatever device type was reported.
                        foreach(NumericUpDown nud in this.arrayNudDacCalib)
                        {
                            nud.Maximum = 4095;
                            nud.Increment = 4;
                        }

                        // The result reads like "<device> Ver1.3 2.0", software version first and
                        // then hardware version.
                        this.textBoxDeviceInfo.Text = textInfo;
                    }
                    break;
                case ENUM_COMMAND_PYR20.GET_MODINFO:
                    if (resp.errorCode != 0)
                    {
                        this.SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_GET_MODINFO_FAIL") + "\t" + resp.errorText);                        
                    }
                    else
                    {
                        this.SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_GET_MODINFO_OK") + "\t" + resp.errorText);
                        // The array has one slot more than the register count, and reply words are
                        // copied into it in order.
                        Int16[] halfWord = new Int16[PYR20DataModel.MBR_D_MODINFO_NUM + 1];
                        IList<DataUnion> all = resp.data;
                        for (int i = 0; i < all.Count; i++)
                        {
                            DataUnion dataUnion = all[i];
                            halfWord[i] = dataUnion.SHORT16_0;
                        }
                        System.String tempStr;
                        // Word 0 is the year. Word 1 packs the month in the high byte and the day
                        // in the low byte, so 1807 (0x070F) gives month 7 and day 15. Nothing is
                        // zero-padded, which matches the "-" split that SetModInfo parses.
                        tempStr = String.Format("{0}-{1}-{2}", halfWord[0], halfWord[1] / 256, halfWord[1] % 256);//年月日
                        this.textBoxDeviceManuDate.Text = tempStr;
                        // The time uses the same packing, hour high and minute low: 2334 (0x091E)
                        // shows as "9:30".
                        tempStr = String.Format("{0}:{1}", halfWord[2] / 256, halfWord[2] % 256);//小时分钟
                        this.textBoxDeviceManuTime.Text = tempStr;
                        // The serial number is read as a signed word, so values above 32767 show
                        // as negative.
                        Int16 SerNo = halfWord[3];
                        this.textBoxDeviceSerNo.Text = SerNo.ToString();
                    }
                    break;
                case ENUM_COMMAND_PYR20.SET_MODINFO:
                    if (resp.errorCode != 0)
                    {
                        // Module info replies use the dialog variant, so the user must acknowledge
                        // both success and failure. The info is re-read afterwards either way.
                        this.SetCurrentStatusAndShowMessage(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_SET_MODINFO_FAIL") + "\t" + resp.errorText);                        
                    }
                    else
                    {
                        this.SetCurrentStatusAndShowMessage(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_SET_MODINFO_OK") + "\t" + resp.errorText);                        
                    }
                    this.GetModInfo();
                    break;
                case ENUM_COMMAND_PYR20.GET_USART:
                    if (resp.errorCode != 0)
                    {
                        this.SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_GET_USART_FAIL") + "\t" + resp.errorText);                        
                    }
                    else
                    {
                        this.SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_GET_USART_OK") + "\t" + resp.errorText);
                        // The word order is address, baud rate, protocol, parity, data bits, stop
                        // bits, response delay, active output interval. buttonSetUsart_Click sends
                        // them in the same order.
                        Int16[] halfWord = new Int16[PYR20DataModel.MBR_USART_NUM + 1];
                        IList<DataUnion> all = resp.data;
                        for (int i = 0; i < all.Count; i++)
                        {
                            DataUnion dataUnion = all[i];
                            halfWord[i] = dataUnion.SHORT16_0;
                        }
                        this.textBoxUsartAddress.Text = halfWord[0].ToString();
                        // Each code is widened to int so that it matches the int Value of the
                        // bound combo items.
                        this.comboBoxUsartBaudrate.SelectedValue = (int)halfWord[1];
                        this.comboBoxUsartProtocol.SelectedValue = (int)halfWord[2];
                        this.comboBoxUsartParity.SelectedValue = (int)halfWord[3];
                        this.comboBoxUsartDataBits.SelectedValue = (int)halfWord[4];
                        this.comboBoxUsartStopBits.SelectedValue = (int)halfWord[5];
                        this.textBoxUsartResponseDelay.Text = halfWord[6].ToString();
                        this.textBoxUsartActiveOutputInterval.Text = halfWord[7].ToString();
                    }
                    break;
                case ENUM_COMMAND_PYR20.SET_USART:
                    if (resp.errorCode != 0)
                    {
                        // Serial settings replies also show a dialog, and the settings are re-read
                        // afterwards either way.
                        this.SetCurrentStatusAndShowMessage(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_SET_USART_FAIL") + "\t" + resp.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatusAndShowMessage(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_SET_USART_OK") + "\t" + resp.errorText);                        
                    }
                    this.GetUsart();
                    break;
                case ENUM_COMMAND_PYR20.SET_DEBUGENABLE_PASSWORD:
                    if (resp.errorCode != 0)
                    {
                        string message ="设置解锁失败\t" + resp.errorText;
                        this.SetCurrentStatus(message);
                    }
                    else
                    {
                        string message ="设置解锁成功\t" + resp.errorText;
                        this.SetCurrentStatus(message);
                    }
                    // All basic parameters are refreshed after an unlock reply, whether it
                    // succeeded or failed.
                    this.RefreshDeviceParams();
                    break;
                case ENUM_COMMAND_PYR20.GET_DACCALIB:
                        if (resp.errorCode != 0)
                    {
                        this.SetCurrentStatus("读取输出校准数据失败\t" + resp.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatus("读取输出校准数据成功\t" + resp.errorText);
                        UInt16[] dataTemp = new UInt16[PYR20DataModel.MBR_DACCALIBIDX_NUM];
                        IList<DataUnion> all = resp.data;
                        // The gate is closed while the spinner values are written from the reply,
                        // so the ValueChanged handlers do not send each value back as a new write.
                        // It is reopened afterwards. Each value must lie within the spinner's
                        // Minimum and Maximum (1023 at design time, 4095 after a name/version
                        // reply), or the Value setter throws.
                        this.IsSpinProcessed = false;
                        for (int i = 0; i < all.Count; i++)
                        {
                            DataUnion dataUnion = all[i];
                            // Reply word i goes into spinner i, in the order VLOT, VHIT, ILOT,
                            // IHIT set up in Load.
                            this.arrayNudDacCalib[i].Value = dataUnion.USHORT16_0;
                        }
                        this.IsSpinProcessed = true;
                    }                
                    break;
                case ENUM_COMMAND_PYR20.SET_DACCALIB:
                    if (resp.errorCode != 0)
                    {
                        string message ="设置输出校准数据失败\t" + resp.errorText;
                        MessageBox.Show(message);
                        this.SetCurrentStatus( message);
                    }
                    else
                    {
                        string message ="设置输出校准数据成功\t" + resp.errorText;
                        this.SetCurrentStatus(message);
                        // Only a successful write reopens the spinner gate here. After both
                        // outcomes GetDacCalib is queued, and its reply reopens the gate once it
                        // has reloaded the values.
                        this.IsSpinProcessed = true;
                    }
                    GetDacCalib();
                    break;
                case ENUM_COMMAND_PYR20.GET_DACMODE:
                    if (resp.errorCode != 0)
                    {
                        this.SetCurrentStatus("读取DAC输出模式失败\t" + resp.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatus("读取DAC输出模式成功\t" + resp.errorText);
                        IList<DataUnion> all = resp.data;
                        // The button for the active DAC mode turns green and the other two grey.
                        // Any value other than the max and min constants is shown as normal mode.
                        UInt16 dacMode = all[0].USHORT16_0;
                        if (dacMode == PYR20DataModel.CONST_DACMODE_MAX)
                        {
                            this.buttonDacModeMax.BackColor = Color.Green;
                            this.buttonDacModeMin.BackColor = Color.Gray;
                            this.buttonDacModeNormal.BackColor = Color.Gray;
                        }
                        else if (dacMode == PYR20DataModel.CONST_DACMODE_MIN)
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
                    break;
                case ENUM_COMMAND_PYR20.SET_DACMODE:
                    if (resp.errorCode != 0)
                    {
                        string message = "设置DAC输出模式失败\t" + resp.errorText;
                        MessageBox.Show(message);
                        this.SetCurrentStatus(message);
                    }
                    else
                    {
                        string message = "设置DAC输出模式成功\t" + resp.errorText;
                        this.SetCurrentStatus(message);
                    }
                    // The mode is re-read after a set, so the button colours follow the device.
                    GetDacMode();
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region === 功能实现 ===

        /// <summary>
        /// Builds the read-only summary line. Each of the five lookups walks a list of items until
        /// one has a value equal to the stored setting. If none matches, the loop ends on the last
        /// item, and that item's name is shown. The localized format string receives, in order:
        /// address, protocol name, port, baud rate, data bits, parity and stop bits.
        /// </summary>
        private void setCommParams()
        {
            // The cast to byte keeps only the low 8 bits, so an address of 300 would appear as 44.
            byte deviceAddress = (byte)deviceCommParams.modbusAddress;
            string serialPortNo = deviceCommParams.commPort;
            DataItem commdateItem = null;
            for (int i = 0; i < Constant.commBaudrate.Count; i++)
            {
                commdateItem = (DataItem)Constant.commBaudrate[i];
                if (commdateItem.value == deviceCommParams.commBaudrate)
                    break;
            }
            string commBaudrate = commdateItem.name;
            for (int i = 0; i < Constant.commProtocol.Count; i++)
            {
                commdateItem = (DataItem)Constant.commProtocol[i];
                if (commdateItem.value == deviceCommParams.commProtocol)
                    break;
            }
            string commMode = commdateItem.name;
            for (int i = 0; i < Constant.commDatabits.Count; i++)
            {
                commdateItem = (DataItem)Constant.commDatabits[i];
                if (commdateItem.value == deviceCommParams.commDatabits)
                    break;
            }
            string commDataBits = commdateItem.name;
            for (int i = 0; i < Constant.commParity.Count; i++)
            {
                commdateItem = (DataItem)Constant.commParity[i];
                // Parity and stop bits are stored as non-int values and are cast to int before
                // they are compared with the item values.
                if (commdateItem.value == (int)deviceCommParams.commParity)
                    break;
            }
            string commParity = commdateItem.name;
            for (int i = 0; i < Constant.commStopbits.Count; i++)
            {
                commdateItem = (DataItem)Constant.commStopbits[i];
                if (commdateItem.value == (int)deviceCommParams.commStopbits)
                    break;
            }
            string commStopBits = commdateItem.name;
            string commParams = String.Format(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_DEVICE_COMM_INFO"),deviceAddress,commMode,serialPortNo,commBaudrate,commDataBits,commParity,commStopBits);
            this.textBoxCommParams.Text = commParams;
        }

        /// <summary>
        /// Get/Set button handlers share one guard: with no running service they show the localized
        /// "not started" text and queue nothing. This prevents a null dereference of commService in
        /// the helper.
        /// </summary>
        private void buttonGetDeviceInfo_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.GetDeviceInfo();
        }

        /// <summary>
        /// Sends no payload. The reply is decoded in the GET_DEVICE_NAMEVERSION case. This helper
        /// has no guard of its own, so callers must ensure that IsRunning is true.
        /// </summary>
        private void GetDeviceInfo()
        {
            CommRequest req = new CommRequest();
            req.command = (ushort)ENUM_COMMAND_PYR20.GET_DEVICE_NAMEVERSION;
            commService.AddUserRequest(req);
        }

        private void buttonGetModInfo_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.GetModInfo();
        }

        /// <summary>
        /// Payload-free read whose reply fills the manufacture date, time and serial fields.
        /// </summary>
        private void GetModInfo()
        {
            CommRequest req = new CommRequest();
            req.command = (ushort)ENUM_COMMAND_PYR20.GET_MODINFO;
            commService.AddUserRequest(req);
        }

        private void buttonGetUsart_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.GetUsart();
        }

        /// <summary>
        /// Payload-free read whose reply fills the whole serial settings group.
        /// </summary>
        private void GetUsart()
        {
            CommRequest req = new CommRequest();
            req.command = (ushort)ENUM_COMMAND_PYR20.GET_USART;
            commService.AddUserRequest(req);
        }

        /// <summary>
        /// Builds an eight-word SET_USART payload in the order the GET_USART reply uses. Each field
        /// is checked in turn, and the method returns without queuing at the first bad one. Only
        /// after all eight words are added is the request queued.
        /// </summary>
        private void buttonSetUsart_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest req = new CommRequest();
            req.command = (ushort)ENUM_COMMAND_PYR20.SET_USART;
            // Words are appended straight into the request's own data list, so their order is the
            // order on the wire.
            IList<DataUnion> data = req.data;
            UInt16 temp;
            DataUnion dataUnion;
            try
            {
                // The address must parse as an unsigned 16-bit number. Empty, negative or
                // non-numeric text, or values above 65535, show the input-error text.
                temp = UInt16.Parse(this.textBoxUsartAddress.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = temp;
            data.Add(dataUnion);

            // All five combos need a selection. After Load, three of them are cleared, so a
            // GET_USART reply or a user choice must come first.
            if (this.comboBoxUsartBaudrate.SelectedValue == null || this.comboBoxUsartProtocol.SelectedValue == null || this.comboBoxUsartParity.SelectedValue == null || this.comboBoxUsartDataBits.SelectedValue == null || this.comboBoxUsartStopBits.SelectedValue == null)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            // SelectedValue is unboxed as int and then narrowed to UInt16. This works because the
            // bound items carry int values.
            temp = (UInt16)(int)this.comboBoxUsartBaudrate.SelectedValue;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = temp;
            data.Add(dataUnion);

            temp = (UInt16)(int)this.comboBoxUsartProtocol.SelectedValue;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = temp;
            data.Add(dataUnion);

            temp = (UInt16)(int)this.comboBoxUsartParity.SelectedValue;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = temp;
            data.Add(dataUnion);

            temp = (UInt16)(int)this.comboBoxUsartDataBits.SelectedValue;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = temp;
            data.Add(dataUnion);

            temp = (UInt16)(int)this.comboBoxUsartStopBits.SelectedValue;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = temp;
            data.Add(dataUnion);

            try
            {
                temp = UInt16.Parse(this.textBoxUsartResponseDelay.Text.Trim());
                // The delay must be at most 250. For example, "300" parses fine but is rejected
                // with its own validation message.
                if (temp > 250)
                {
                    MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("VALIDATE_RESPONSEDELAY"));
                    return;
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = temp;
            data.Add(dataUnion);

            try
            {
                temp = UInt16.Parse(this.textBoxUsartActiveOutputInterval.Text.Trim());
                // The active output interval has the same upper limit of 250.
                if (temp > 250)
                {
                    MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("VALIDATE_ACTIVEOUTPUTINTERVAL"));
                    return;
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = temp;
            data.Add(dataUnion);
            commService.AddUserRequest(req);
        }

        private void buttonFillModInfo_Click(object sender, EventArgs e)
        {
            FillModInfo();
        }

        /// <summary>
        /// Fills the manufacture fields from the local clock, with no zero padding, in the formats
        /// SetModInfo splits on. It then advances the serial number by one. An empty serial is
        /// seeded with "1068" and becomes 1069. Text that does not parse as UInt16 resets the field
        /// to "1068" without incrementing it.
        /// </summary>
        private void FillModInfo()
        {
            System.DateTime now = System.DateTime.Now;
            this.textBoxDeviceManuDate.Text = String.Format("{0}-{1}-{2}",now.Year,now.Month,now.Day);
            this.textBoxDeviceManuTime.Text = String.Format("{0}:{1}",now.Hour,now.Minute);
            String deviceSerNo = this.textBoxDeviceSerNo.Text.Trim();
            if(deviceSerNo.Equals(""))
            {
                this.textBoxDeviceSerNo.Text = deviceSerNo = "1068";
            }

            try
            {
                // The parsed value is held as int, so incrementing 65535 gives 65536 without
                // wrapping.
                int devSerNo  = UInt16.Parse(deviceSerNo);
                devSerNo++;
                this.textBoxDeviceSerNo.Text = devSerNo.ToString();
            }
            catch(Exception)
            {
                this.textBoxDeviceSerNo.Text = deviceSerNo = "1068";
            }
        }

        private void buttonSetModInfo_Click(object sender, EventArgs e)
        {
            SetModInfo();
        }

        /// <summary>
        /// Parses the date as year-month-day and the time as hour:minute. The variable names do not
        /// match their contents: the code's own comments show date_yearmonth holding the year,
        /// date_daytemp the month and time the day. The payload is four words: year, month*256+day,
        /// hour*256+minute, serial. This is the inverse of the GET_MODINFO decoding.
        /// </summary>
        private void SetModInfo()
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest req = new CommRequest();
            req.command = (ushort)ENUM_COMMAND_PYR20.SET_MODINFO;
            IList<DataUnion> data = req.data;
            UInt16 date_yearmonth,date_daytemp, time, SerNo;
            string tempStr = this.textBoxDeviceManuDate.Text.Trim();
            string[] tempAry = tempStr.Split('-');

            date_yearmonth = UInt16.Parse(tempAry[0]);//年
            date_daytemp = UInt16.Parse(tempAry[1]);//月
            time = UInt16.Parse(tempAry[2]);//日
            tempStr = this.textBoxDeviceManuTime.Text.Trim();
            tempAry = tempStr.Split(':');
            UInt16 hour, minute;
            hour = UInt16.Parse(tempAry[0]);//小时
            minute = UInt16.Parse(tempAry[1]);//分钟
            SerNo = UInt16.Parse(this.textBoxDeviceSerNo.Text.Trim());



            DataUnion dataUnion;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = date_yearmonth;
            data.Add(dataUnion);

            dataUnion = new DataUnion();
            // Month 7 and day 15 pack to 7*256+15 = 1807.
            dataUnion.USHORT16_0 = (UInt16)(date_daytemp * 256 + time);
            data.Add(dataUnion);

            dataUnion = new DataUnion();
            // Hour 9 and minute 30 pack to 9*256+30 = 2334.
            dataUnion.USHORT16_0 = (UInt16)(hour * 256 + minute);
            data.Add(dataUnion);

            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (UInt16)SerNo;
            data.Add(dataUnion);

            commService.AddUserRequest(req);
        }

        /// <summary>
        /// Refreshes the same four reads as the refresh-all button, behind the running guard.
        /// </summary>
        private void buttonGetChnlParams_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.RefreshDeviceParams();
        }

        /// <summary>
        /// Asks the worker to stop and returns at once; the thread is not joined here. Clearing
        /// deviceCommParams makes the next start consult the global selection or the dialog again.
        /// Setting commService to null makes IsRunning false, which also turns every later button
        /// into the "not started" message.
        /// </summary>
        public void Stop()
        {
            if (commService != null)
            {
                //子程序先暂停等待结束
                commService.RequestStop();
            }
            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            deviceCommParams = null;
            this.progressBar.Style = ProgressBarStyle.Blocks;

            commService = null;
        }

        /// <summary>
        /// Reports only whether a service object is held. It does not check whether the worker
        /// thread is still alive.
        /// </summary>
        public bool IsRunning()
        {
            if (commService != null)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Win32 GetFocus returns the focused window of the calling thread, or zero.
        /// Control.FromHandle maps a non-zero handle to its managed control.
        /// </summary>
        private Control GetFocusedControl()
        {
            Control focusedControl = null;
            // To get hold of the focused control:
            IntPtr focusedHandle = GetFocus();
            if (focusedHandle != IntPtr.Zero)
                // Note that if the focused Control is not a .Net control, then this will return null.
                focusedControl = Control.FromHandle(focusedHandle);
            return focusedControl;
        }

        private void buttonGetMSV_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.GetMSV();
        }

        /// <summary>
        /// The measured-value read goes through AddCommonRequest instead of AddUserRequest. Its
        /// reply is handled in the GET_MEASVALUE case.
        /// </summary>
        private void GetMSV()
        {
            CommRequest req = new CommRequest();
            req.command = (int)ENUM_COMMAND_PYR20.GET_MEASVALUE;
            commService.AddCommonRequest(req);
        }

        /// <summary>
        /// The raw AD read uses the same common request path as the measured-value read.
        /// </summary>
        private void GetFactoryRawAD()
        {
            CommRequest req = new CommRequest();
            req.command = (int)ENUM_COMMAND_PYR20.GET_FACTORYRAWAD;
            commService.AddCommonRequest(req);
        }

        private void buttonRefreshAllParams_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            this.RefreshDeviceParams();
        }

        private void buttonUnlock_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            this.SetDebugEnablePassword();
        }

        /// <summary>
        /// Sends two constant words from the data model as the unlock payload. The reply,
        /// successful or not, triggers a full parameter refresh.
        /// </summary>
        private void SetDebugEnablePassword()
        {
            CommRequest req = new CommRequest();
            req.command = (int)ENUM_COMMAND_PYR20.SET_DEBUGENABLE_PASSWORD;
            IList<DataUnion> data = req.data;
            DataUnion dataUnion;

            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = PYR20DataModel.DEBUGENABLE_PASSWORD1;
            data.Add(dataUnion);

            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = PYR20DataModel.DEBUGENABLE_PASSWORD2;
            data.Add(dataUnion);
            commService.AddUserRequest(req);
        }

        private void buttonGetSensorType_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetSensorType();
        }

        private void GetSensorType()
        {
            CommRequest req = new CommRequest();
            req.command = (int)ENUM_COMMAND_PYR20.GET_SENSORTYPE;
            commService.AddUserRequest(req);
        }

        private void buttonSetSensorType_Click(object sender, EventArgs e)
        {
            SetSensorType();
        }

        /// <summary>
        /// Needs a running service and a selected sensor type. The selected int value is narrowed
        /// to one 16-bit word.
        /// </summary>
        private void SetSensorType()
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest req = new CommRequest();
            req.command = (int)ENUM_COMMAND_PYR20.SET_SENSORTYPE;
            IList<DataUnion> data = req.data;
            DataUnion dataUnion;

            if (this.comboBoxSensorType.SelectedValue == null)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (UInt16)((int)this.comboBoxSensorType.SelectedValue);
            data.Add(dataUnion);

            commService.AddUserRequest(req);
        }

        private void buttonGetOutputType_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.GetOutputType();
        }

        private void GetOutputType()
        {
            CommRequest req = new CommRequest();
            req.command = (int)ENUM_COMMAND_PYR20.GET_OUTPUTTYPE;
            commService.AddUserRequest(req);
        }

        private void buttonSetOutputType_Click(object sender, EventArgs e)
        {
            this.SetOutputType();
        }

        /// <summary>
        /// Same pattern for the output type. Its reply is followed by a read-back that also updates
        /// which spinners are enabled.
        /// </summary>
        private void SetOutputType()
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest req = new CommRequest();
            req.command = (int)ENUM_COMMAND_PYR20.SET_OUTPUTTYPE;
            IList<DataUnion> data = req.data;
            DataUnion dataUnion;

            if (this.comboBoxOutputType.SelectedValue == null)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (UInt16)((int)this.comboBoxOutputType.SelectedValue);
            data.Add(dataUnion);

            commService.AddUserRequest(req);
        }

        private void buttonGetMSUpperRange_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetMSUpperRange();
        }

        private void GetMSUpperRange()
        {
            CommRequest req = new CommRequest();
            req.command = (int)ENUM_COMMAND_PYR20.GET_MSUPPERRANGE;
            commService.AddUserRequest(req);
        }

        private void buttonSetMSUpperRange_Click(object sender, EventArgs e)
        {
            SetMSUpperRange();
        }

        /// <summary>
        /// Same pattern for the moisture upper range, with a single word taken from the combo's int
        /// value.
        /// </summary>
        private void SetMSUpperRange()
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest req = new CommRequest();
            req.command = (int)ENUM_COMMAND_PYR20.SET_MSUPPERRANGE;
            IList<DataUnion> data = req.data;
            DataUnion dataUnion;

            if (this.comboBoxMSUpperRange.SelectedValue == null)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (UInt16)((int)this.comboBoxMSUpperRange.SelectedValue);
            data.Add(dataUnion);

            commService.AddUserRequest(req);
        }

        /// <summary>
        /// Queues up to three set requests in this order. Each checks its own selection, so a
        /// missing one skips only that request. Every reply shows a message box and queues a
        /// read-back, so up to three dialogs can appear.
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
        /// When true, the next user change to any DAC spinner sends one SET_DACCALIB, and the
        /// handler then closes the gate at once. Further changes, such as holding an arrow, send
        /// nothing until a successful SET_DACCALIB reply or a GET_DACCALIB reply reopens it. The
        /// gate is also closed while reply values are written into the spinners.
        /// </summary>
        private bool IsSpinProcessed = true;

        /// <summary>
        /// All four spinner handlers follow this pattern. Each uses its own register index and
        /// converts the decimal value to UInt16. The maximum of 4095 fits that type.
        /// </summary>
        private void nudVLOT_ValueChanged(object sender, EventArgs e)
        {
            if (this.IsSpinProcessed)
            {
                UInt16 value = (UInt16)this.nudVLOT.Value;
                SetDacCalib(PYR20DataModel.MBR_DACCALIBIDX_VLOT,value);
                IsSpinProcessed = false;
            }
        }

        private void nudVHIT_ValueChanged(object sender, EventArgs e)
        {
            if (this.IsSpinProcessed)
            {
                UInt16 value = (UInt16)this.nudVHIT.Value;
                SetDacCalib(PYR20DataModel.MBR_DACCALIBIDX_VHIT, value);
                IsSpinProcessed = false;
            }
        }

        private void nudILOT_ValueChanged(object sender, EventArgs e)
        {
            if (this.IsSpinProcessed)
            {
                UInt16 value = (UInt16)this.nudILOT.Value;
                SetDacCalib(PYR20DataModel.MBR_DACCALIBIDX_ILOT, value);
                IsSpinProcessed = false;
            }
        }

        private void nudIHIT_ValueChanged(object sender, EventArgs e)
        {
            if (this.IsSpinProcessed)
            {
                UInt16 value = (UInt16)this.nudIHIT.Value;
                SetDacCalib(PYR20DataModel.MBR_DACCALIBIDX_IHIT, value);
                IsSpinProcessed = false;
            }

        }

        /// <summary>
        /// Writes one calibration word. startReference selects the register by the index passed in,
        /// so only that spinner's value is sent.
        /// </summary>
        private void SetDacCalib(UInt16 dacCalibRegister,UInt16 value)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest req = new CommRequest();
            req.command = (int)ENUM_COMMAND_PYR20.SET_DACCALIB;
            req.startReference = dacCalibRegister;
            IList<DataUnion> data = req.data;
            DataUnion dataUnion;

            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = value;
            data.Add(dataUnion);

            commService.AddUserRequest(req);
        }

        private void buttonGetDacCalib(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetDacCalib();
        }

        /// <summary>
        /// Sets no start register, and its reply fills all four spinners in array order.
        /// </summary>
        private void GetDacCalib()
        {
            CommRequest req = new CommRequest();
            req.command = (int)ENUM_COMMAND_PYR20.GET_DACCALIB;
            commService.AddUserRequest(req);
        }

        private void buttonDacModeMax_Click(object sender, EventArgs e)
        {
            SetDacMode(PYR20DataModel.CONST_DACMODE_MAX);
        }

        private void buttonDacModeMin_Click(object sender, EventArgs e)
        {
            SetDacMode(PYR20DataModel.CONST_DACMODE_MIN);
        }

        private void buttonDacModeNormal_Click(object sender, EventArgs e)
        {
            SetDacMode(PYR20DataModel.CONST_DACMODE_NORMAL);
        }

        /// <summary>
        /// Sends the chosen mode as one word. The reply queues GetDacMode, which recolours the
        /// three mode buttons.
        /// </summary>
        private void SetDacMode(UInt16 dacMode)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest req = new CommRequest();
            req.command = (int)ENUM_COMMAND_PYR20.SET_DACMODE;
            IList<DataUnion> data = req.data;
            DataUnion dataUnion;

            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = dacMode;
            data.Add(dataUnion);

            commService.AddUserRequest(req);
        }

        private void GetDacMode()
        {
            CommRequest req = new CommRequest();
            req.command = (int)ENUM_COMMAND_PYR20.GET_DACMODE;
            commService.AddUserRequest(req);
        }

        private void buttonGetCalib_Click(object sender, EventArgs e)
        {
            this.GetEngCalib();
        }

        /// <summary>
        /// Unlike the other get helpers this one has its own guard, because the button calls it
        /// directly as well as the SET_ENGCALIB reply.
        /// </summary>
        private void GetEngCalib()
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest req = new CommRequest();
            req.command = (int)ENUM_COMMAND_PYR20.GET_ENGCALIB;
            IList<DataUnion> data = req.data;
            commService.AddUserRequest(req);
        }

        private void buttonSetCalib_Click(object sender, EventArgs e)
        {
            SetEngCalib();
        }

        /// <summary>
        /// Parses four calibration values in the order the GET_ENGCALIB reply uses: original low,
        /// original high, low, high. If any value fails to parse as UInt16 (empty, negative,
        /// non-numeric or above 65535), a message is shown and nothing is queued, even though
        /// earlier words may already be in the list.
        /// </summary>
        private void SetEngCalib()
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest req = new CommRequest();
            req.command = (int)ENUM_COMMAND_PYR20.SET_ENGCALIB;
            IList<DataUnion> data = req.data;
            try
            {
                DataUnion calib;
                calib = new DataUnion();
                calib.USHORT16_0 = UInt16.Parse(this.textBoxCalibOrigLo.Text);
                data.Add(calib);

                calib = new DataUnion();
                calib.USHORT16_0 = UInt16.Parse(this.textBoxCalibOrigHi.Text);
                data.Add(calib);

                calib = new DataUnion();
                calib.USHORT16_0 = UInt16.Parse(this.textBoxCalibLo.Text);
                data.Add(calib);

                calib = new DataUnion();
                calib.USHORT16_0 = UInt16.Parse(this.textBoxCalibHi.Text);
                data.Add(calib);
            }
            catch (Exception)
            {
                MessageBox.Show("校准值输入错误");
                return;
            }
            commService.AddUserRequest(req);
        }
        #endregion
    }
}
