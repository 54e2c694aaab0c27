/*
 * Runs a Windows Forms panel that talks to one temperature sensor through a background
 * communication service. Start chooses the connection parameters, builds a CommSrviceDigiTEMP,
 * runs its DoWork on a named thread and queues a first batch of reads. Each button builds a
 * CommRequest from a numeric command code plus 16-bit DataUnion words and hands it to that
 * service. Replies arrive on the worker thread through MessageSend, are marshalled to the UI
 * thread, and Message dispatches them by command into the controls. Most write replies queue the
 * matching read, and the commService field doubles as the running flag, so every request path
 * needs Start to have run first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties;

namespace Com.DrasaRen.SensorOneSet.GUI.DigiTEMP
{
    public partial class UCDigiTEMP : UserControl, ICommController
    {
        /// <summary>
        /// GetFocus returns the handle of the window with keyboard focus in the calling thread's
        /// message queue, or zero when there is none, so it is only meaningful when called on the
        /// UI thread.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32")]
        internal static extern IntPtr GetFocus();
        /// <summary>
        /// Setting the property also rewrites the connection summary through setCommParams, which
        /// reads every member of the value, so it must not be null.
        /// </summary>
        public DeviceCommParams DeviceCommParams
        {
            get { return deviceCommParams; }
            set
            {
                deviceCommParams = value;
                setCommParams();
            }
        }

        /// <summary>
        /// The panel registers with the shared port manager in the constructor, so each instance is
        /// known to the manager before its Load handler binds the combo boxes.
        /// </summary>
        public UCDigiTEMP()
        {
            InitializeComponent();
            // 使得通讯端口管理器能够关闭该窗口
            CommPortManager.GetInstance().AddCloseableWindow(this);
        }

        /// <summary>
        /// Parameters left in GlobalData are taken once and then cleared, so a later Start with no
        /// fresh selection falls back to the dialog. Cancelling the dialog returns before any
        /// service or thread exists, so the buttons and progress bar stay as they were.
        /// </summary>
        private void buttonStartComm_Click(object sender, EventArgs e)
        {
            // 关闭所有通讯端口
            CommPortManager.GetInstance().StopAllCommController();
            // 获取公共的设备通讯参数
            deviceCommParams = GlobalData.SelectedDeviceCommParams;
            // 清除公共通讯参数
            GlobalData.SelectedDeviceCommParams = null;
            //
            if (deviceCommParams == null)
            {// 公共的设备通讯参数为空
                FormDeviceCommParams frm = new FormDeviceCommParams();
                if (DialogResult.OK == frm.ShowDialog())
                {
                    deviceCommParams = frm.deviceCommParams;
                    setCommParams();
                }
                else
                {
                    return;
                }
            }

            // 初始化通讯线程
            commService = new CommSrviceDigiTEMP(deviceCommParams);
            // 添加消息回调处理句柄
            commService.MessageSend += new CommSrviceDigiTEMP.MessageEventHandler(_subthread_MessageSend);
            //
            Thread t = new Thread(commService.DoWork);
            // 获取当前程序语言
            int language_idx = global::Com.DrasaRen.SensorOneSet.Properties.Settings.Default.LANGUAGE_IDX;
            // 设定线程的语言环境
            if (language_idx == 0)
            {
                // The saved language index picks the worker thread's UI culture: 0 gives Chinese
                // and any other value gives English. Resource lookups made on that thread then use
                // the same language as the panel.
                t.CurrentUICulture = new System.Globalization.CultureInfo("zh-CN");
            }
            else
            {
                t.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
            }
            // 设定线程名
            t.Name = "CommServiceDigiTEMP";
            // 启动通讯线程
            t.Start();
            while (!t.IsAlive) ;
            // 刷新屏幕参数
            RefreshDeviceParams();
            // 修改测量启动和停止按钮的启用状态
            buttonStartComm.Enabled = false;
            // The buttons are swapped only after the thread has started and the first reads are
            // queued, so an early return above leaves Start enabled.
            buttonStopComm.Enabled = true;
            // 显示正在进行状态
            progressBar.Style = ProgressBarStyle.Marquee;
        }

        /// <summary>
        /// Only queues requests and returns at once, and each reply later fills its own controls
        /// through Message. The call order here fixes only the order in which requests reach the
        /// service, not the order in which the screen is filled. GetMSV goes through
        /// AddCommonRequest while the others use AddUserRequest, and all of them dereference
        /// commService, so it must be non-null.
        /// </summary>
        private void RefreshDeviceParams()
        {
            // 读取模块信息
            GetModInfo();
            // 读取设备信息
            GetDeviceInfo();
            // 读取通讯参数
            GetUsart();
            // 读取MSV测量值
            GetMSV();
            // 读取用户配置参数
            GetUserConfig();
            GetSN();
        }

        private void buttonStopComm_Click(object sender, EventArgs e)
        {
            this.Stop();
        }

        /// <summary>
        /// Binds each combo box to a list of Name/Value items, so SelectedValue carries the raw
        /// device value that Message assigns and the Set methods read back. SelectedIndex -1 clears
        /// the automatic first selection, so those boxes stay blank until a read or a user pick
        /// fills them, and a value must be present before the matching Set call. Baud rate and
        /// protocol keep their first item.
        /// </summary>
        private void UCDigiTEMP_Load(object sender, EventArgs e)
        {
            // 将数据模型与主接口窗口绑定
            comboBoxUsartProtocol.DataSource = DigiTEMPDataModel.commProtocol;
            comboBoxUsartProtocol.DisplayMember = "Name";
            comboBoxUsartProtocol.ValueMember = "Value";

            comboBoxUsartBaudrate.DataSource = DigiTEMPDataModel.commBaudrate;
            comboBoxUsartBaudrate.DisplayMember = "Name";
            comboBoxUsartBaudrate.ValueMember = "Value";

            comboBoxUsartDataBits.DataSource = DigiTEMPDataModel.commDatabits;
            comboBoxUsartDataBits.DisplayMember = "Name";
            comboBoxUsartDataBits.ValueMember = "Value";
            comboBoxUsartDataBits.SelectedIndex = -1;

            comboBoxUsartParity.DataSource = DigiTEMPDataModel.commParity;
            comboBoxUsartParity.DisplayMember = "Name";
            comboBoxUsartParity.ValueMember = "Value";
            comboBoxUsartParity.SelectedIndex = -1;

            comboBoxUsartStopBits.DataSource = DigiTEMPDataModel.commStopbits;
            comboBoxUsartStopBits.DisplayMember = "Name";
            comboBoxUsartStopBits.ValueMember = "Value";
            comboBoxUsartStopBits.SelectedIndex = -1;

            comboBoxSensorType.DataSource = DigiTEMPDataModel.sensorType;
            comboBoxSensorType.DisplayMember = "Name";
            comboBoxSensorType.ValueMember = "Value";
            comboBoxSensorType.SelectedIndex = -1;

            comboBoxTempSensor.DataSource = DigiTEMPDataModel.tempSensor;
            comboBoxTempSensor.DisplayMember = "Name";
            comboBoxTempSensor.ValueMember = "Value";
            comboBoxTempSensor.SelectedIndex = -1;

            comboBoxTempUnit.DataSource = DigiTEMPDataModel.tempUnit;
            comboBoxTempUnit.DisplayMember = "Name";
            comboBoxTempUnit.ValueMember = "Value";
            comboBoxTempUnit.SelectedIndex = -1;

            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            progressBar.Style = ProgressBarStyle.Blocks;

            // The factory group, the manufacture fields and the buttons that fill and write module
            // info start hidden or disabled, and nothing in this class turns them back on.
            groupBoxFactoryConfig.Visible = false;
            textBoxDeviceManuDate.Enabled = false;
            textBoxDeviceManuTime.Enabled = false;
            textBoxDeviceSerNo.Enabled = false;
            buttonFillModInfo.Visible = false;
            buttonSetModInfo.Visible = false;
        }

        /// <summary>
        /// Raised on the worker thread. Invoke runs Message on the UI thread and blocks the worker
        /// until it returns. Any exception thrown inside Message comes back through Invoke and is
        /// discarded here, as is the exception Invoke throws once the control's handle is gone.
        /// </summary>
        void _subthread_MessageSend(object sender, MessageEventArgs e)
        {
            try
            {
                this.Invoke(new MessageHandler(Message), e);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Matches the signature of Message so that Invoke can call it with the event arguments.
        /// </summary>
        public delegate void MessageHandler(MessageEventArgs e);
        /// <summary>
        /// The status is stamped with the local time and the same stamped text is shown modally.
        /// Until the user closes the box, the UI thread is held, and through Invoke so is the
        /// worker that raised the reply.
        /// </summary>
        private void SetCurrentStatusAndShowMessage(string message)
        {
            textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
            MessageBox.Show(textBoxCurrentStatus.Text);
        }

        private void SetCurrentStatus(string message)
        {
            textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
        }

        /// <summary>
        /// Runs on the UI thread for every reply. The status box turns red for any nonzero
        /// errorCode and light green otherwise, and this happens before the switch, so command
        /// codes with no case still recolour it. Read cases leave their fields untouched on
        /// failure, keeping the previous values on screen. Write cases report either outcome and
        /// then queue the matching read.
        /// </summary>
        public void Message(MessageEventArgs e)
        {
            CommResponse response = e.commRespose;
            ENUM_COMMAND_DigiTEMP command = (ENUM_COMMAND_DigiTEMP)(response.command);

            // 依据通讯返回的错误码，修改运行状态的显示颜色
            if (response.errorCode != 0)
            {
                textBoxCurrentStatus.BackColor = System.Drawing.Color.Red;
            }
            else
            {
                textBoxCurrentStatus.BackColor = System.Drawing.Color.LightGreen;
            }
            // 选择功能码
            switch (command)
            {
                #region 2.2 公共数模板定制命令
                case ENUM_COMMAND_DigiTEMP.GET_MEASVALUE:
                    if (response.errorCode != 0)
                    {
                        String message = Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_FAIL");
                        SetCurrentStatus(message + "\t" + response.errorText);
                        break;
                    }

                    // The temperature arrives as a signed count of hundredths: a raw -1234 shows
                    // as -12.34 and 2500 shows as 25. Formatting uses the current culture.
                    Int16 valueTemp = response.data[0].SHORT16_0;
                    textBoxMSVTemp.Text = ((float)valueTemp / 100).ToString();

                    SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_OK") + "\t" + response.errorText);
                    break;

                case ENUM_COMMAND_DigiTEMP.GET_USERCONFIG_TEMPUNIT:
                    if (response.errorCode != 0)
                    {
                        String message = ResourcesDigiTEMP.ResourceManager.GetString("INFO_GET_USERCONFIG_FAIL");
                        SetCurrentStatus(message + "\t" + response.errorText);
                        break;
                    }

                    {
                        UInt16 wsTempUnit = response.data[0].USHORT16_0;
                        comboBoxTempUnit.SelectedValue = (int)wsTempUnit;
                        // The label follows the unit code, and any value other than the Celsius
                        // and Fahrenheit constants is shown as K.
                        if (wsTempUnit == DigiTEMPDataModel.CONST_TEMPUNIT_C)
                        {
                            labelTempUnit.Text = "℃";
                        }
                        else if (wsTempUnit == DigiTEMPDataModel.CONST_TEMPUNIT_F)
                        {
                            labelTempUnit.Text = "℉";
                        }
                        else
                        {
                            labelTempUnit.Text = "K";
                        }
                        // The second word is reinterpreted as signed so the calibration can be
                        // negative: raw 65436 becomes -100 and shows as -1.
                        Int16 wsTempCalib = (Int16)response.data[1].USHORT16_0;
                        textBoxTempUserCalib.Text = ((float)wsTempCalib / 100).ToString();
                    }
                    SetCurrentStatus(ResourcesDigiTEMP.ResourceManager.GetString("INFO_GET_USERCONFIG_OK") + "\t" + response.errorText);
                    break;

                case ENUM_COMMAND_DigiTEMP.SET_USERCONFIG_TEMPUNIT:
                    if (response.errorCode != 0)
                    {
                        String message = ResourcesDigiTEMP.ResourceManager.GetString("INFO_SET_USERCONFIG_FAIL") + "\t" + response.errorText;
                        MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }
                    else
                    {
                        string messageOK0 = ResourcesDigiTEMP.ResourceManager.GetString("INFO_SET_USERCONFIG_OK") + "\t" + response.errorText;
                        MessageBox.Show(messageOK0);
                        SetCurrentStatus(messageOK0);
                    }
                    // Unit and calibration are read again whether the write succeeded or not, so
                    // the boxes show what the device kept rather than what was typed.
                    GetUserConfig();
                    break;

                case ENUM_COMMAND_DigiTEMP.GET_SENSORTYPE:
                    if (response.errorCode != 0)
                    {
                        // The sensor-type, temperature-sensor and factory cases use fixed Chinese
                        // text rather than resource strings, so their status does not follow the
                        // language setting.
                        String message = "读取传感器类型失败";
                        SetCurrentStatus(message + "\t" + response.errorText);
                        break;
                    }

                    SetCurrentStatus("读取传感器类型成功" + "\t" + response.errorText);
                    {
                        UInt16 wsTempRef = response.data[0].USHORT16_0;
                        comboBoxSensorType.SelectedValue = (int)wsTempRef;
                    }
                    break;
                case ENUM_COMMAND_DigiTEMP.SET_SENSORTYPE:
                    if (response.errorCode != 0)
                    {
                        String message = "设置传感器类型失败" + "\t" + response.errorText;
                        MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }
                    else
                    {
                        string messageOK1 = "设置传感器类型成功" + "\t" + response.errorText;
                        MessageBox.Show(messageOK1);
                        SetCurrentStatus(messageOK1);
                    }
                    // As with the user config write, the combo box is refreshed from the device
                    // after either outcome.
                    this.GetSensorType();
                    break;
                case ENUM_COMMAND_DigiTEMP.GET_TEMPSENSOR:
                    if (response.errorCode != 0)
                    {
                        String message = "读取温度传感器失败";
                        SetCurrentStatus(message + "\t" + response.errorText);
                        break;
                    }

                    SetCurrentStatus("读取温度传感器成功" + "\t" + response.errorText);
                    {
                        UInt16 wsTempRef = response.data[0].USHORT16_0;
                        comboBoxTempSensor.SelectedValue = (int)wsTempRef;
                    }
                    break;
                case ENUM_COMMAND_DigiTEMP.SET_TEMPSENSOR:
                    if (response.errorCode != 0)
                    {
                        String message = "设置温度传感器失败" + "\t" + response.errorText;
                        MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }
                    else
                    {
                        string messageOK2 = "设置温度传感器成功" + "\t" + response.errorText;
                        MessageBox.Show(messageOK2);
                        SetCurrentStatus(messageOK2);
                    }
                    this.GetTempSensor();
                    break;

                case ENUM_COMMAND_DigiTEMP.GET_FACTORYRAWAD:
                    if (response.errorCode != 0)
                    {
                        String message = "读取工厂原始AD失败";
                        SetCurrentStatus(message + "\t" + response.errorText);
                        break;
                    }

                    SetCurrentStatus("读取工厂原始AD成功" + "\t" + response.errorText);
                    {
                        // Three words: two signed hundredths values for the SHT40 and NTC boxes,
                        // then a raw count shown without scaling.
                        Int16 value = response.data[0].SHORT16_0;
                        textBoxTempSHT40.Text = ((float)value / 100).ToString();

                        value = response.data[1].SHORT16_0;
                        textBoxTempNTC.Text = ((float)value / 100).ToString();

                        value = response.data[2].SHORT16_0;
                        textBoxTempNTCRawAD.Text = value.ToString();
                    }
                    break;
                #endregion

                #region 2.2 公共模块信息
                case ENUM_COMMAND_DigiTEMP.GET_DEVICE_NAMEVERSION:
                    if (response.errorCode != 0)
                    {
                        String message = Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_FAIL");
                        SetCurrentStatus(message + "\t" + response.errorText);
                        break;
                    }
                    string messageOK3 = Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_OK") + "\t" + response.errorText;
                    SetCurrentStatus(messageOK3);

                    {
                        // The reply must carry at most MBR_DEVICE_NAMEVERSION_NUM words. A longer
                        // one throws IndexOutOfRangeException, which the catch in
                        // _subthread_MessageSend discards, leaving the old text in place. Missing
                        // words stay zero.
                        Int16[] values = new Int16[DigiTEMPDataModel.MBR_DEVICE_NAMEVERSION_NUM];
                        int index = 0;
                        foreach (DataUnion tempdataunion in response.data)
                        {
                            values[index++] = tempdataunion.SHORT16_0;
                        }

                        Int16 module_type = values[0];
                        Int16 model = values[1];
                        Int16 hardware_version = values[2];
                        Int16 firmware_version = values[3];

                        // 显示设备名称及版本
                        String displayString = "";
                        // A model name is given only inside the expected product series; outside
                        // it, or for an unlisted model, the unknown-device string is used.
                        if (module_type != DigiTEMPDataModel.MODULEINFO_PRODUCT_SERIES)
                        {// 非PLL产品系列
                            displayString += Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
                        }
                        else
                        {// PLL产品系列
                            switch ((UInt16)model)
                            {
                                case DigiTEMPDataModel.MODULEINFO_PRODUCT_NUMBER:
                                    displayString += Constant.CONST_DEVICE_DIGITEMP;
                                    break;
                                default:
                                    displayString += Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
                                    break;
                            }
                        }
                        displayString += " ";
                        displayString += "Ver";
                        // Each version packs major in the high byte and minor in the low byte.
                        // With hardware 258 and firmware 772 the text reads "<name> Ver1.2 3.4",
                        // hardware first.
                        var versionOfHardware = String.Format("{0}.{1}", values[2] / 256, values[2] % 256);
                        displayString += versionOfHardware;
                        displayString += " ";
                        versionOfHardware = String.Format("{0}.{1}", values[3] / 256, values[3] % 256);
                        displayString += versionOfHardware;
                        textBoxDeviceInfo.Text = displayString;
                    }
                    break;

                case ENUM_COMMAND_DigiTEMP.GET_MODINFO:
                    if (response.errorCode != 0)
                    {
                        String message = Resources.ResourceManager.GetString("INFO_GET_MODINFO_FAIL");
                        SetCurrentStatus(message + "\t" + response.errorText);
                        break;
                    }
                    string messageOK4 = Resources.ResourceManager.GetString("INFO_GET_MODINFO_OK") + "\t" + response.errorText;
                    SetCurrentStatus(messageOK4);
                    {
                        // The words are year; month·256+day; hour·256+minute; serial number. The
                        // array has one spare slot, so a reply one word longer than
                        // MBR_D_MODINFO_NUM still fits. A time word of 3614 splits into 14 and 30
                        // and shows as "14:30". SetModInfo packs the same layout, so the two must
                        // change together.
                        Int16[] values = new Int16[DigiTEMPDataModel.MBR_D_MODINFO_NUM+1];
                        int index = 0;
                        foreach (DataUnion tempdataunion in response.data)
                        {
                            values[index++] = tempdataunion.SHORT16_0;
                        }
                        String displayString = "";
                        displayString = String.Format("{0}-{1}-{2}", values[0], values[1] / 256, values[1] % 256);
                        textBoxDeviceManuDate.Text = displayString;
                        displayString = String.Format("{0}:{1}", values[2] / 256, values[2] % 256);
                        textBoxDeviceManuTime.Text = displayString;
                        ushort serNo = (ushort)values[3];
                        textBoxDeviceSerNo.Text = serNo.ToString();
                    }
                    break;
                case ENUM_COMMAND_DigiTEMP.SET_MODINFO:
                    if (response.errorCode != 0)
                    {
                        String messageShow = Resources.ResourceManager.GetString("INFO_SET_MODINFO_FAIL") + "\t" + response.errorText;
                        SetCurrentStatusAndShowMessage(messageShow);
                    }
                    else
                    {
                        String messageShowOK = Resources.ResourceManager.GetString("INFO_SET_MODINFO_OK") + "\t" + response.errorText;
                        SetCurrentStatusAndShowMessage(messageShowOK);
                    }
                    GetModInfo();
                    break;
                #endregion

                #region 2.3 公共传输命令
                case ENUM_COMMAND_DigiTEMP.GET_USART:
                    if (response.errorCode != 0)
                    {
                        String message = Resources.ResourceManager.GetString("INFO_GET_USART_FAIL");
                        SetCurrentStatus(message + "\t" + response.errorText);
                        break;
                    }

                    string messageUsartOK = Resources.ResourceManager.GetString("INFO_GET_USART_OK") + "\t" + response.errorText;
                    SetCurrentStatus(messageUsartOK);

                    {
                        // There are eight words in a fixed order: address, baud rate, protocol,
                        // parity, data bits, stop bits, response delay and active output interval.
                        // buttonSetUsart_Click sends them in the same order, so the two must
                        // change together. Combo values are matched against the bound Value
                        // column.
                        Int16[] values = new Int16[DigiTEMPDataModel.MBR_USART_NUM+1];
                        int index = 0;
                        foreach (DataUnion tempdataunion in response.data)
                        {
                            values[index++] = tempdataunion.SHORT16_0;
                        }

                        textBoxUsartAddress.Text = values[0].ToString();
                        comboBoxUsartBaudrate.SelectedValue = (int)values[1];
                        comboBoxUsartProtocol.SelectedValue = (int)values[2];
                        comboBoxUsartParity.SelectedValue = (int)values[3];
                        comboBoxUsartDataBits.SelectedValue = (int)values[4];
                        comboBoxUsartStopBits.SelectedValue = (int)values[5];
                        textBoxUsartResponseDelay.Text = values[6].ToString();
                        textBoxUsartActiveOutputInterval.Text = values[7].ToString();
                    }
                    break;

                case ENUM_COMMAND_DigiTEMP.SET_USART:
                    if (response.errorCode != 0)
                    {
                        String message = Resources.ResourceManager.GetString("INFO_SET_USART_FAIL") + "\t" + response.errorText;
                        SetCurrentStatusAndShowMessage(message);
                    }
                    else
                    {
                        String messageShowOK3 = Resources.ResourceManager.GetString("INFO_SET_USART_OK") + "\t" + response.errorText;
                        SetCurrentStatusAndShowMessage(messageShowOK3);
                    }
                    GetUsart();
                    break;

                case ENUM_COMMAND_DigiTEMP.GET_USERTAG:
                    if (response.errorCode != 0)
                    {
                        String message = Resources.ResourceManager.GetString("INFO_GET_USERTAG_FAIL");
                        SetCurrentStatus(message + "\t" + response.errorText);
                        break;
                    }

                    string messageUsertagOK = Resources.ResourceManager.GetString("INFO_GET_USERTAG_OK") + "\t" + response.errorText;
                    SetCurrentStatus(messageUsertagOK);

                    {
                        // Each word holds two characters, high byte first, so 16706 gives "AB".
                        // Eight bytes always give an eight-character string, and zero bytes stay
                        // in it as '\0' characters. SetSN packs tags the same way.
                        UInt16[] values = new UInt16[DigiTEMPDataModel.MBR_USERTAG_NUM + 1];
                        int index = 0;
                        foreach (DataUnion tempdataunion in response.data)
                        {
                            values[index++] = (UInt16)tempdataunion.SHORT16_0;
                        }
                        char[] characters=new char[8]{(char)(values[0]/256),(char)(values[0]%256),
                                                        (char)(values[1]/256),(char)(values[1]%256),
                                                        (char)(values[2]/256),(char)(values[2]%256),
                                                        (char)(values[3]/256),(char)(values[3]%256),};
                        StringBuilder sb = new StringBuilder();
                        sb.Append(characters);
                        string s = sb.ToString();
                        textBoxSN.Text = s;
                    }
                    break;

                case ENUM_COMMAND_DigiTEMP.SET_USERTAG:
                    if (response.errorCode != 0)
                    {
                        String message = Resources.ResourceManager.GetString("INFO_SET_USERTAG_FAIL") + "\t" + response.errorText;
                        SetCurrentStatusAndShowMessage(message);
                    }
                    else
                    {
                        String messageShowTagOK = Resources.ResourceManager.GetString("INFO_SET_USERTAG_OK") + "\t" + response.errorText;
                        SetCurrentStatusAndShowMessage(messageShowTagOK);
                    }
                    this.GetSN();
                    break;
                #endregion
                #region 2.4 模组公共命令
                case ENUM_COMMAND_DigiTEMP.SET_DEBUGENABLE_PASSWORD:
                    if (response.errorCode != 0)
                    {
                        String messageOKText = "设置解锁失败" + "\t" + response.errorText;
                        SetCurrentStatus(messageOKText);
                    }
                    else
                    {
                        String messageOKText = "设置解锁成功" + "\t" + response.errorText;
                        SetCurrentStatus(messageOKText);
                    }
                    // All parameters are read again after the unlock reply, whether it succeeded
                    // or not.
                    this.RefreshDeviceParams();
                    break;
                #endregion

                default:
                    break;
            }
        }

        // 刷新COMM的连接参数
        private void setCommParams()
        {
            // The address is narrowed to a byte, so a value above 255 contributes only its low
            // eight bits to the summary.
            byte wsSlaveAddress = (byte)deviceCommParams.modbusAddress;
            string commPort = deviceCommParams.commPort;
            DataItem dataItem = null;
            // Each loop leaves dataItem on the matching entry, or on the table's last entry when
            // nothing matches, so an unknown value shows that last name instead of failing. The
            // names come from Constant's tables, not from the DigiTEMPDataModel lists bound to the
            // combo boxes.
            for (int i = 0; i < Constant.commBaudrate.Count; i++)
            {
                dataItem = (DataItem)Constant.commBaudrate[i];
                if (dataItem.value == deviceCommParams.commBaudrate)
                {
                    break;
                }
            }
            String baudRate = dataItem.name;
            for (int i = 0; i < Constant.commProtocol.Count; i++)
            {
                dataItem = (DataItem)Constant.commProtocol[i];
                if (dataItem.value == deviceCommParams.commProtocol)
                {
                    break;
                }
            }
            String protocol = dataItem.name;
            for (int i = 0; i < Constant.commDatabits.Count; i++)
            {
                dataItem = (DataItem)Constant.commDatabits[i];
                if (dataItem.value == deviceCommParams.commDatabits)
                {
                    break;
                }
            }
            String dataBits = dataItem.name;
            for (int i = 0; i < Constant.commParity.Count; i++)
            {
                dataItem = (DataItem)Constant.commParity[i];
                if (dataItem.value == (int)deviceCommParams.commParity)
                {
                    break;
                }
            }
            String parity = dataItem.name;
            for (int i = 0; i < Constant.commStopbits.Count; i++)
            {
                dataItem = (DataItem)Constant.commStopbits[i];
                if (dataItem.value == (int)deviceCommParams.commStopbits)
                {
                    break;
                }
            }
            String stopBits = dataItem.name;
            // The resource format takes seven arguments in this order: address, protocol, port,
            // baud rate, data bits, parity, stop bits.
            String displayStr = String.Format(Resources.ResourceManager.GetString("INFO_DEVICE_COMM_INFO"), wsSlaveAddress,protocol,commPort,baudRate,dataBits,parity,stopBits) ;
            textBoxCommParams.Text = displayStr;
        }

        private void buttonGetDeviceInfo_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.GetDeviceInfo();
        }

        /// <summary>
        /// Has no running check of its own. Every caller is either guarded by IsRunning or reached
        /// while the service exists. The request carries a command code and no data words.
        /// </summary>
        private void GetDeviceInfo()
        {
            var commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiTEMP.GET_DEVICE_NAMEVERSION;
            commService.AddUserRequest(commRequest);
        }

        private void buttonGetModInfo_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.GetModInfo();
        }

        private void GetModInfo()
        {
            var commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiTEMP.GET_MODINFO;
            commService.AddUserRequest(commRequest);
        }

        private void buttonGetUsart_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.GetUsart();
        }

        private void GetUsart()
        {
            var commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiTEMP.GET_USART;
            commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Builds eight words in the order that the GET_USART case reads them. Every check that
        /// fails shows a message and returns before AddUserRequest, so a partly built request is
        /// never sent.
        /// </summary>
        private void buttonSetUsart_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            var commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiTEMP.SET_USART;
            IList<DataUnion> wsTCPData = commRequest.data;
            UInt16 usTemp;

            // textBoxUsartAddress的输入校验
            try
            {
                // Parse fails on empty text, letters, negative numbers and values over 65535, and
                // all of these are caught as input errors.
                usTemp = UInt16.Parse(textBoxUsartAddress.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            DataUnion tempdataunion = new DataUnion();
            tempdataunion.USHORT16_0 = usTemp;
            wsTCPData.Add(tempdataunion);

            if (comboBoxUsartBaudrate.SelectedValue == null || comboBoxUsartProtocol.SelectedValue == null || comboBoxUsartParity.SelectedValue == null || comboBoxUsartDataBits.SelectedValue == null || comboBoxUsartStopBits.SelectedValue == null)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            // comboBoxUsartBaudrate的输入校验
            usTemp = (UInt16)(int)comboBoxUsartBaudrate.SelectedValue;
            tempdataunion = new DataUnion();
            tempdataunion.USHORT16_0 = usTemp;
            wsTCPData.Add(tempdataunion);

            // comboBoxUsartProtocol的输入校验
            usTemp = (UInt16)(int)comboBoxUsartProtocol.SelectedValue;
            tempdataunion = new DataUnion();
            tempdataunion.USHORT16_0 = usTemp;
            wsTCPData.Add(tempdataunion);


            // comboBoxUsartParity的输入校验
            usTemp = (UInt16)(int)comboBoxUsartParity.SelectedValue;
            tempdataunion = new DataUnion();
            tempdataunion.USHORT16_0 = usTemp;
            wsTCPData.Add(tempdataunion);

            // comboBoxUsartDataBits的输入校验
            usTemp = (UInt16)(int)comboBoxUsartDataBits.SelectedValue;
            tempdataunion = new DataUnion();
            tempdataunion.USHORT16_0 = usTemp;
            wsTCPData.Add(tempdataunion);

            // comboBoxUsartStopBits的输入校验
            usTemp = (UInt16)(int)comboBoxUsartStopBits.SelectedValue;
            tempdataunion = new DataUnion();
            tempdataunion.USHORT16_0 = usTemp;
            wsTCPData.Add(tempdataunion);


            // textBoxUsartResponseDelay的输入校验
            try
            {
                usTemp = UInt16.Parse(textBoxUsartResponseDelay.Text.Trim());
                // The range test sits inside the try, so its message shows and returns on its own.
                // For example, 300 parses but is refused, while 250 is sent.
                if (usTemp > 250 )
                {
                    MessageBox.Show(Resources.ResourceManager.GetString("VALIDATE_RESPONSEDELAY"));
                    return;
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            tempdataunion = new DataUnion();
            tempdataunion.USHORT16_0 = usTemp;
            wsTCPData.Add(tempdataunion);

            // textBoxUsartActiveOutputInterval的输入校验
            try
            {
                usTemp = UInt16.Parse(textBoxUsartActiveOutputInterval.Text.Trim());
                if (usTemp > 250)
                {
                    MessageBox.Show(Resources.ResourceManager.GetString("VALIDATE_ACTIVEOUTPUTINTERVAL"));
                    return;
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            tempdataunion = new DataUnion();
            tempdataunion.USHORT16_0 = usTemp;
            wsTCPData.Add(tempdataunion);

            commService.AddUserRequest(commRequest);
        }

        private void buttonFillModInfo_Click(object sender, EventArgs e)
        {
            FillModInfo();
        }

        /// <summary>
        /// Stamps the boxes with the local time in the "y-m-d" and "h:m" forms that SetModInfo
        /// splits, then bumps the serial. Empty text becomes 1068 and is incremented to 1069, and
        /// 1200 becomes 1201. Text that fails to parse is reset to 1068 without incrementing.
        /// </summary>
        private void FillModInfo()
        {
            DateTime dt = DateTime.Now;
            textBoxDeviceManuDate.Text = String.Format("{0}-{1}-{2}", dt.Year, dt.Month, dt.Day);
            textBoxDeviceManuTime.Text = String.Format("{0}:{1}", dt.Hour, dt.Minute);
            String serNo=textBoxDeviceSerNo.Text.Trim();
            if (serNo.Equals("")) { textBoxDeviceSerNo.Text = serNo = "1068"; }
            try
            {
                int numSerNo = (int)UInt16.Parse(serNo);
                numSerNo++;
                textBoxDeviceSerNo.Text = numSerNo.ToString();
            }
            catch (Exception)
            {
                textBoxDeviceSerNo.Text = serNo = "1068";
            }
        }

        private void buttonSetModInfo_Click(object sender, EventArgs e)
        {
            SetModInfo();
        }
        /// <summary>
        /// Expects the date box as three '-'-separated numbers and the time box as two
        /// ':'-separated numbers, which FillModInfo produces. Fewer parts or non-numeric text
        /// throws from the array index or from Parse before any request is built.
        /// </summary>
        private void SetModInfo()
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            var commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiTEMP.SET_MODINFO;
            IList<DataUnion> wsTCPData = commRequest.data;

            //textBoxDeviceManuDate的输入校验
            String appManuDateStr = textBoxDeviceManuDate.Text.Trim();
            String[] words = appManuDateStr.Split(new Char[] { '-' });
            UInt16 appManuDateYear = UInt16.Parse(words[0]);
            UInt16 appManuDateMonth = UInt16.Parse(words[1]);
            UInt16 appManuDateDay=UInt16.Parse(words[2]);
            //textBoxDeviceManuTime的输入校验
            String appManuTimeStr = textBoxDeviceManuTime.Text.Trim();
            words = appManuTimeStr.Split(new Char[] { ':' });
            UInt16 appManuTimeHour = UInt16.Parse(words[0]);
            UInt16 appManuTimeMinute = UInt16.Parse(words[1]);
            //textBoxDeviceSerNo.Text的输入校验
            UInt16 appManuSerial = UInt16.Parse(textBoxDeviceSerNo.Text.Trim());



            DataUnion tempdataunion;

            tempdataunion = new DataUnion();
            tempdataunion.USHORT16_0 = appManuDateYear;
            wsTCPData.Add(tempdataunion);

            tempdataunion = new DataUnion();
            // Month goes in the high byte and day in the low byte, the split that the GET_MODINFO
            // case undoes with /256 and %256.
            tempdataunion.USHORT16_0 = (UInt16)(appManuDateMonth * 256 + appManuDateDay);
            wsTCPData.Add(tempdataunion);

            tempdataunion = new DataUnion();
            // Hour 14 and minute 30 pack as 14·256+30 = 3614.
            tempdataunion.USHORT16_0 = (UInt16)(appManuTimeHour * 256 + appManuTimeMinute);
            wsTCPData.Add(tempdataunion);

            tempdataunion = new DataUnion();
            tempdataunion.USHORT16_0 = appManuSerial;
            wsTCPData.Add(tempdataunion);

            commService.AddUserRequest(commRequest);
        }

        private void buttonGetChnlParams_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            RefreshDeviceParams();
        }

        /// <summary>
        /// Asks the service to stop and drops the reference, so IsRunning turns false at once.
        /// Clearing deviceCommParams makes the next Start take its parameters from GlobalData or
        /// the dialog again. The summary box keeps its old text.
        /// </summary>
        public void Stop()
        {
            if (commService != null)
            {
                commService.RequestStop();
            }
            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            // 恢复测量的启动按钮
            deviceCommParams = null;
            // 恢复进度条显示
            progressBar.Style = ProgressBarStyle.Blocks;
            commService = null;
        }


        /// <summary>
        /// Reports only whether a service object is held, not whether its thread is alive.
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
        /// Maps the native focus handle back to a managed control. The result is null when nothing
        /// on this thread has focus or when the handle belongs to no managed control.
        /// </summary>
        private Control GetFocusedControl()
        {
            Control focusedControl = null;
            IntPtr focusedHandle = UCDigiTEMP.GetFocus();
            if (focusedHandle != IntPtr.Zero)
                focusedControl = Control.FromHandle(focusedHandle);
            return focusedControl;
        }

        private void buttonGetMSV_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.GetMSV();
        }

        
        /// <summary>
        /// Shared with the DeviceCommParams property. Start overwrites it and Stop sets it back to
        /// null.
        /// </summary>
        public DeviceCommParams deviceCommParams=null;
        /// <summary>
        /// Set by Start and cleared by Stop. Every request method dereferences it, and IsRunning
        /// tests it.
        /// </summary>
        private CommSrviceDigiTEMP commService = null;

        /// <summary>
        /// The measurement request goes through AddCommonRequest, while configuration commands use
        /// AddUserRequest.
        /// </summary>
        private void GetMSV()
        {
            var commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiTEMP.GET_MEASVALUE;
            commService.AddCommonRequest(commRequest);
        }


        /// <summary>
        /// Takes the same AddCommonRequest route as GetMSV.
        /// </summary>
        private void GetFactoryRawAD()
        {
            var commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiTEMP.GET_FACTORYRAWAD;
            commService.AddCommonRequest(commRequest);
        }


        private void buttonRefreshAllParams_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            RefreshDeviceParams();
        }

        private void buttonUnlock_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            SetDebugEnablePassword();
            return;
        }

        /// <summary>
        /// Sends two words, DEBUGENABLE_PASSWORD1 then DEBUGENABLE_PASSWORD2, and no other data.
        /// </summary>
        private void SetDebugEnablePassword()
        {
            var commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiTEMP.SET_DEBUGENABLE_PASSWORD;
            IList<DataUnion> wsTCPData = commRequest.data;
            DataUnion tempdataunion;

            tempdataunion = new DataUnion();
            tempdataunion.USHORT16_0 = DigiTEMPDataModel.DEBUGENABLE_PASSWORD1;
            wsTCPData.Add(tempdataunion);
            tempdataunion = new DataUnion();
            tempdataunion.USHORT16_0 = DigiTEMPDataModel.DEBUGENABLE_PASSWORD2;
            wsTCPData.Add(tempdataunion);

            commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Queues the sensor type, then the temperature sensor. Each Set checks IsRunning itself,
        /// so when stopped the not-started message appears twice.
        /// </summary>
        private void buttonSetAll1_Click(object sender, EventArgs e)
        {
            this.SetSensorType();
            this.SetTempSensor();
        }

        private void buttonGetUserConfig_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.GetUserConfig();
        }

        private void GetUserConfig()
        {
            var commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiTEMP.GET_USERCONFIG_TEMPUNIT;
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetUserConfig_Click(object sender, EventArgs e)
        {
            this.SetUserConfig();
        }

        /// <summary>
        /// The calibration is typed in degrees, limited to -10..10 and sent as a signed hundredths
        /// count reinterpreted as UInt16. For example, -1.5 becomes -150, goes out as 65386, and
        /// the GET_USERCONFIG case casts it back to -150 and shows -1.5. The float parse follows
        /// the current culture.
        /// </summary>
        private void SetUserConfig()
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            float udTemp;
            try
            {
                udTemp = float.Parse(textBoxTempUserCalib.Text.Trim());
                // The range test runs before scaling, so 10 is accepted and becomes 1000, while
                // 10.01 is refused.
                if (udTemp < -10 || udTemp > 10)
                {
                    MessageBox.Show(ResourcesDigiTEMP.ResourceManager.GetString("VALIDATE_TEMPCORRECTION_RANGE"));
                    return;
                }
                udTemp *= 100;
            }
            catch (Exception)
            {
                MessageBox.Show(ResourcesDigiTEMP.ResourceManager.GetString("VALIDATE_TEMPCORRECTION_INPUT"));
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiTEMP.SET_USERCONFIG_TEMPUNIT;
            IList<DataUnion> wsTCPData = commRequest.data;

            DataUnion tempDataunion;
            if (comboBoxTempUnit.SelectedValue == null)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            tempDataunion = new DataUnion();
            // The unit is sent first and the calibration second, the order in which the
            // GET_USERCONFIG_TEMPUNIT case reads them.
            tempDataunion.USHORT16_0 = (UInt16)(int)comboBoxTempUnit.SelectedValue;
            wsTCPData.Add(tempDataunion);

            tempDataunion = new DataUnion();
            // The scaled value is rounded before the cast, so -2.35 becomes -235, not -234.
            tempDataunion.USHORT16_0 = (UInt16)(Int16)Math.Round(udTemp);
            wsTCPData.Add(tempDataunion);

            commService.AddUserRequest(commRequest);
        }

        private void buttonGetSensorType_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.GetSensorType();
        }

        private void GetSensorType()
        {
            var commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiTEMP.GET_SENSORTYPE;
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetSensorType_Click(object sender, EventArgs e)
        {
            this.SetSensorType();
        }


        /// <summary>
        /// Sends the selected sensor-type Value as a single word.
        /// </summary>
        private void SetSensorType()
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiTEMP.SET_SENSORTYPE;
            IList<DataUnion> wsTCPData = commRequest.data;

            DataUnion tempDataunion;
            if (comboBoxSensorType.SelectedValue == null)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            tempDataunion = new DataUnion();
            tempDataunion.USHORT16_0 = (UInt16)(int)comboBoxSensorType.SelectedValue;
            wsTCPData.Add(tempDataunion);

            commService.AddUserRequest(commRequest);
        }

        private void ButtonGetTempSensor_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.GetTempSensor();
        }

        private void GetTempSensor()
        {
            var commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiTEMP.GET_TEMPSENSOR;
            commService.AddUserRequest(commRequest);
        }

        private void ButtonSetTempSensor_Click(object sender, EventArgs e)
        {
            this.SetTempSensor();
        }

        /// <summary>
        /// Sends the selected temperature-sensor Value as a single word.
        /// </summary>
        private void SetTempSensor()
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiTEMP.SET_TEMPSENSOR;
            IList<DataUnion> wsTCPData = commRequest.data;

            DataUnion tempDataunion;
            if (comboBoxTempSensor.SelectedValue == null)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            tempDataunion = new DataUnion();
            tempDataunion.USHORT16_0 = (UInt16)(int)comboBoxTempSensor.SelectedValue;
            wsTCPData.Add(tempDataunion);

            commService.AddUserRequest(commRequest);
        }

        private void ButtonGetSN_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.GetSN();
        }

        private void GetSN()
        {
            var commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiTEMP.GET_USERTAG;
            commService.AddUserRequest(commRequest);
        }

        private void ButtonSetSN_Click(object sender, EventArgs e)
        {
            SetSN();
        }

        /// <summary>
        /// Requires exactly eight UTF-16 characters and packs them two per word, high byte first,
        /// mirroring the GET_USERTAG decoding, so "AB" gives 65·256+66 = 16706. Each character is
        /// cast to byte, so only its low eight bits are kept.
        /// </summary>
        private void SetSN()
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            char[] characters;
            Int16[] int16u = new Int16[4];
            string s = textBoxSN.Text;
            if (s.Length != 8)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("VALIDATE_USERTAG_FAIL"));
                return;
            }
            characters = s.ToCharArray();
            int16u[0]=(Int16)((byte)characters[0] * 256 + (byte)characters[1]);
            int16u[1]=(Int16)((byte)characters[2] * 256 + (byte)characters[3]);
            int16u[2]=(Int16)((byte)characters[4] * 256 + (byte)characters[5]);
            int16u[3]=(Int16)((byte)characters[6] * 256 + (byte)characters[7]);

            CommRequest commRequest = new CommRequest();
            commRequest.command = (int)ENUM_COMMAND_DigiTEMP.SET_USERTAG;
            IList<DataUnion> wsTCPData = commRequest.data;

            DataUnion tempDataunion;
            // Four words in tag order; the loop bound matches the eight-character length checked
            // above.
            for (int i = 0; i < 4; i++)
            {
                tempDataunion = new DataUnion();
                tempDataunion.USHORT16_0 = (UInt16)int16u[i];
                wsTCPData.Add(tempDataunion);
            }

            commService.AddUserRequest(commRequest);
        }


    }
}
