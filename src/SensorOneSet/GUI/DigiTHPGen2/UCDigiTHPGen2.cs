/*
 * Windows Forms user control that drives a sensor through a background communication service.
 * Start picks the connection parameters, either from a global preselection or from a dialog,
 * creates the service, subscribes to its MessageSend event and runs its DoWork on a new thread.
 * Every read or write is a CommRequest holding a command code and a list of 16-bit DataUnion
 * registers, queued on the service; no call returns a result directly. Responses come back on the
 * worker thread, are marshalled to the UI thread by _subthread_MessageSend and dispatched by
 * command in Message, which decodes the registers into the controls and, after each write, queues
 * the matching read. The commService field is the shared running flag: it is non-null from start
 * until Stop, and the register layouts built by the writes must match the ones decoded in Message.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSet.Common;

namespace Com.DrasaRen.SensorOneSet.GUI.DigiTHPGen2
{
    public partial class UCDigiTHPGen2 : UserControl, ICommController
    {
        /// <summary>
        /// Win32 GetFocus returns the handle of the window that has keyboard focus on the calling
        /// thread's message queue, or zero when no window of this thread has focus.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern IntPtr GetFocus();

        /// <summary>
        /// Setting this property also refreshes the connection summary text, so the summary always
        /// shows the assigned parameters. Writes that go straight to the public field below skip
        /// that refresh.
        /// </summary>
        public DeviceCommParams DeviceCommParams
        {
            get
            {
                return deviceCommParams;
            }
            set
            {
                deviceCommParams = value;
                setCommParams();
            }
        }
        /// <summary>
        /// Connection parameters of the current session. Stop sets it back to null, so each start
        /// has to obtain parameters again.
        /// </summary>
        public DeviceCommParams deviceCommParams = null;
        /// <summary>
        /// Worker that owns the serial exchange. Its being non-null is the only thing IsRunning
        /// checks, so it marks whether communication is started.
        /// </summary>
        private CommSrviceDigiTHPGen2 commService = null;

        /// <summary>
        /// Signature used to invoke Message on the UI thread with a single response argument.
        /// </summary>
        public delegate void MessageHandler(MessageEventArgs e);

        public UCDigiTHPGen2()
        {
            InitializeComponent();

            // Registers this control with the CommPortManager singleton as a closeable window. The
            // start handler relies on the same manager to stop every controller.
            CommPortManager.GetInstance().AddCloseableWindow(this);
        }
        private void buttonStartComm_Click(object sender, EventArgs e)
        {
            // Asks the manager to stop all comm controllers before this control builds its own
            // service, so only one session at a time is meant to drive the port.
            CommPortManager.GetInstance().StopAllCommController();
            // A preselection in GlobalData is taken once and then cleared, so a later start falls
            // through to the dialog unless something sets the global again.
            deviceCommParams = GlobalData.SelectedDeviceCommParams;
            GlobalData.SelectedDeviceCommParams = null;
            if (deviceCommParams == null)
            {
                // When no preselection exists, the user chooses parameters in a dialog. Only this
                // path refreshes the summary text through setCommParams.
                FormDeviceCommParams formDeviceCommParams = new FormDeviceCommParams();
                if (DialogResult.OK == formDeviceCommParams.ShowDialog())
                {
                    deviceCommParams = formDeviceCommParams.deviceCommParams;
                    setCommParams();
                }
                else
                {
                    // Cancelling the dialog leaves the control stopped: no service is created and
                    // the buttons keep their state.
                    return;
                }
            }

            commService = new CommSrviceDigiTHPGen2(deviceCommParams);
            // The handler is attached before the thread starts, so no response raised by DoWork
            // can be missed.
            commService.MessageSend += new CommSrviceDigiTHPGen2.MessageEventHandler(_subthread_MessageSend);
            Thread CommServiceDigiTHPGen2Thread = new Thread(commService.DoWork);
            // Language index 0 selects Chinese and any other value selects English for the worker
            // thread's UI culture. ResourceManager lookups made on that thread use this culture.
            int iLanguageIndex = Properties.Settings.Default.LANGUAGE_IDX;
            if (iLanguageIndex == 0)
            {
                CommServiceDigiTHPGen2Thread.CurrentUICulture = new CultureInfo("zh-CN");
            }
            else
            {
                CommServiceDigiTHPGen2Thread.CurrentUICulture = new CultureInfo("en-US");
            }

            CommServiceDigiTHPGen2Thread.Name = "CommServiceDigiTHPGen2";
            // Waits in a spin loop until the new thread reports it is alive, and only then queues
            // requests on the service.
            CommServiceDigiTHPGen2Thread.Start();
            while (!CommServiceDigiTHPGen2Thread.IsAlive) ;

            // Queues the initial set of reads, so the panel fills itself in as the responses
            // arrive.
            RefreshDeviceParams();

            buttonStartComm.Enabled = false;
            buttonStopComm.Enabled = true;
            progressBar.Style = ProgressBarStyle.Marquee;
        }

        /// <summary>
        /// Queues six requests in a fixed order: production data, name and version, user tag, user
        /// configuration, serial settings, then float measurements. Each result is handled later in
        /// Message under its command. The measurement request goes through AddCommonRequest, while
        /// the others use AddUserRequest.
        /// </summary>
        private void RefreshDeviceParams()
        {
            GetModInfo();
            GetDeviceInfo();
            GetSN();
            GetUserConfig();
            GetUsart();
            GetMSVFloat();
        }

        private void buttonStopComm_Click(object sender, EventArgs e)
        {
            Stop();
        }


        /// <summary>
        /// Binds every combo box to its table in DigiTHPGen2DataModel, with Name shown and Value
        /// stored, so SelectedValue reads and writes the raw register codes. Most boxes are cleared
        /// with SelectedIndex -1 and stay blank until a device read sets them. Protocol and baud
        /// rate keep the first table entry.
        /// </summary>
        private void UCDigiTHPGen2_Load(object sender, EventArgs e)
        {
            comboBoxUsartProtocol.DataSource = DigiTHPGen2DataModel.commProtocol;
            comboBoxUsartProtocol.DisplayMember = "Name";
            comboBoxUsartProtocol.ValueMember = "Value";

            comboBoxUsartBaudrate.DataSource = DigiTHPGen2DataModel.commBaudrate;
            comboBoxUsartBaudrate.DisplayMember = "Name";
            comboBoxUsartBaudrate.ValueMember = "Value";

            comboBoxUsartDataBits.DataSource = DigiTHPGen2DataModel.commDatabits;
            comboBoxUsartDataBits.DisplayMember = "Name";
            comboBoxUsartDataBits.ValueMember = "Value";
            comboBoxUsartDataBits.SelectedIndex = -1;

            comboBoxUsartParity.DataSource = DigiTHPGen2DataModel.commParity;
            comboBoxUsartParity.DisplayMember = "Name";
            comboBoxUsartParity.ValueMember = "Value";
            comboBoxUsartParity.SelectedIndex = -1;

            comboBoxUsartStopBits.DataSource = DigiTHPGen2DataModel.commStopbits;
            comboBoxUsartStopBits.DisplayMember = "Name";
            comboBoxUsartStopBits.ValueMember = "Value";
            comboBoxUsartStopBits.SelectedIndex = -1;

            comboBoxTempUnit.DataSource = DigiTHPGen2DataModel.tempUnit;
            comboBoxTempUnit.DisplayMember = "Name";
            comboBoxTempUnit.ValueMember = "Value";
            comboBoxTempUnit.SelectedIndex = -1;

            comboBoxSensorType.DataSource = DigiTHPGen2DataModel.sensorType;
            comboBoxSensorType.DisplayMember = "Name";
            comboBoxSensorType.ValueMember = "Value";
            comboBoxSensorType.SelectedIndex = -1;

            comboBoxTempSensor.DataSource = DigiTHPGen2DataModel.tempSensor;
            comboBoxTempSensor.DisplayMember = "Name";
            comboBoxTempSensor.ValueMember = "Value";
            comboBoxTempSensor.SelectedIndex = -1;

            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;

            progressBar.Style = ProgressBarStyle.Blocks;

            // The factory configuration group, the production date, time and serial fields, and
            // the fill and write buttons for production data start hidden or disabled. Nothing in
            // this file enables or shows them again.
            groupBoxFactoryConfig.Visible = false;
            textBoxDeviceManuDate.Enabled = false;
            textBoxDeviceManuTime.Enabled = false;
            textBoxDeviceSerNo.Enabled = false;
            buttonFillModInfo.Visible = false;
            buttonSetModInfo.Visible = false;
        }
        /// <summary>
        /// Raised on the worker thread. Control.Invoke runs Message synchronously on the UI thread,
        /// so the worker waits until the UI has handled the response. An exception thrown by Invoke
        /// or by Message, for example once the control has been disposed, is caught and discarded.
        /// </summary>
        void _subthread_MessageSend(object sender, MessageEventArgs e)
        {
            try
            {
                MessageHandler backInfoView = Message;
                this.Invoke(backInfoView, e);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Stamps the message with the local time in the status box, then shows the same stamped
        /// text in a modal message box. The modal box blocks the UI thread, and through Invoke the
        /// waiting worker too, until it is closed.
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
        /// Runs on the UI thread for every response. First the status box turns red for a non-zero
        /// error code and light green for zero, then the command selects how the data registers are
        /// decoded. A command without a case only changes that colour.
        /// </summary>
        public void Message(MessageEventArgs e)
        {
            CommResponse response = e.commRespose;
            ENUM_COMMAND_DigiTHPGen2 commd = (ENUM_COMMAND_DigiTHPGen2)response.command;
            if (response.errorCode != 0)
            {
                textBoxCurrentStatus.BackColor = Color.Red;
            }
            else
            {
                textBoxCurrentStatus.BackColor = Color.LightGreen;
            }

            switch (commd)
            {
                case ENUM_COMMAND_DigiTHPGen2.GET_MEASVALUE:
                    #region 获取测量值
                    if (response.errorCode != 0)
                    {
                        string message = Properties.Resources.INFO_GET_MEASVALUE_FAIL;
                        SetCurrentStatus(message + "\t" + response.errorText);
                    }
                    else
                    {
                        // Nine signed 16-bit registers in a fixed order: temperature, humidity,
                        // dew point, pressure, frost point, vapour pressure, vapour concentration,
                        // cloud base and altitude.
                        short MBR_D_TEMP1000 = response.data[0].SHORT16_0;
                        short MBR_D_RH100 = response.data[1].SHORT16_0;
                        short MBR_D_TDEW100 = response.data[2].SHORT16_0;
                        short MBR_D_BAROPRESS10 = response.data[3].SHORT16_0;
                        short MBR_D_TFROST100 = response.data[4].SHORT16_0;
                        short MBR_D_VPRESS10 = response.data[5].SHORT16_0;
                        short MBR_D_VCONC10 = response.data[6].SHORT16_0;
                        short MBR_D_CLOUDBASEALT = response.data[7].SHORT16_0;
                        short MBR_D_ALTITUDE = response.data[8].SHORT16_0;

                        // Fixed-point decode: temperature, humidity, dew and frost are divided by
                        // 100, the pressure values by 10, and cloud base and altitude by 1. For
                        // example, temperature 2345 shows as 23.45 and pressure 10132 as 1013.2. A
                        // signed register limits temperature to -327.68 to 327.67.
                        textBoxMSVTemp.Text = ((float)MBR_D_TEMP1000 / 100.0).ToString("0.00");
                        textBoxMSVHumi.Text = ((float)MBR_D_RH100 / 100.0).ToString("0.00");
                        textBoxMSVDew.Text = ((float)MBR_D_TDEW100 / 100.0).ToString("0.00");
                        textBoxMSVBaro.Text = ((float)MBR_D_BAROPRESS10 / 10.0).ToString("0.0");
                        textBoxMSVFrost.Text = ((float)MBR_D_TFROST100 / 100.0).ToString("0.0");
                        textBoxMSVVapourPressure.Text = ((float)MBR_D_VPRESS10 / 10.0).ToString("0.0");
                        textBoxMSVVapourConcentration.Text = ((float)MBR_D_VCONC10 / 10.0).ToString("0.0");
                        textBoxCloudBase.Text = ((float)MBR_D_CLOUDBASEALT / 1.0).ToString("0.0");
                        textBoxAltitude.Text = ((float)MBR_D_ALTITUDE / 1.0).ToString("0.0");

                        SetCurrentStatus(Properties.Resources.INFO_GET_MEASVALUE_OK + "\t" + response.errorText);
                    }
                    #endregion
                    break;
                case ENUM_COMMAND_DigiTHPGen2.GET_MEASVALUE_FLOAT:
                    #region 获取测量值
                    if (response.errorCode != 0)
                    {
                        string message = Properties.Resources.INFO_GET_MEASVALUE_FAIL;
                        SetCurrentStatus(message + "\t" + response.errorText);
                    }
                    else
                    {
                        // The float variant carries the same nine quantities in the same order,
                        // already scaled, and every value is shown with two decimals.
                        textBoxMSVTemp.Text = response.data[0].Float0.ToString("0.00");
                        textBoxMSVHumi.Text = response.data[1].Float0.ToString("0.00");
                        textBoxMSVDew.Text = response.data[2].Float0.ToString("0.00");
                        textBoxMSVBaro.Text = response.data[3].Float0.ToString("0.00");
                        textBoxMSVFrost.Text = response.data[4].Float0.ToString("0.00");
                        textBoxMSVVapourPressure.Text = response.data[5].Float0.ToString("0.00");
                        textBoxMSVVapourConcentration.Text = response.data[6].Float0.ToString("0.00");
                        textBoxCloudBase.Text = response.data[7].Float0.ToString("0.00");
                        textBoxAltitude.Text = response.data[8].Float0.ToString("0.00");

                        SetCurrentStatus(Properties.Resources.INFO_GET_MEASVALUE_OK + "\t" + response.errorText);
                    }
                    #endregion
                    break;
                case ENUM_COMMAND_DigiTHPGen2.GET_USERCONFIG_TEMPUNIT:
                    #region 获取用户配置
                    if (response.errorCode != 0)
                    {
                        string message = Properties.ResourcesDigiTHPGen2.INFO_GET_USERCONFIG_FAIL;
                        SetCurrentStatus(message + "\t" + response.errorText);
                    }
                    else
                    {
                        // Register 0 holds the temperature unit code and becomes the combo box's
                        // SelectedValue. The code is also compared with the Celsius and Fahrenheit
                        // constants to label the three temperature readings, and any other value
                        // is shown as K.
                        ushort MBR_USERCFG_TEMPUNIT = response.data[0].USHORT16_0;
                        comboBoxTempUnit.SelectedValue = (int)MBR_USERCFG_TEMPUNIT;
                        if (MBR_USERCFG_TEMPUNIT == DigiTHPGen2DataModel.CONST_TEMPUNIT_C)
                        {
                            labelTempUnitTemp.Text = "℃";
                            labelTempUnitDew.Text = "℃";
                            labelTempUnitFrost.Text = "℃";
                        }
                        else if (MBR_USERCFG_TEMPUNIT == DigiTHPGen2DataModel.CONST_TEMPUNIT_F)
                        {
                            labelTempUnitTemp.Text = "℉";
                            labelTempUnitDew.Text = "℉";
                            labelTempUnitFrost.Text = "℉";
                        }
                        else
                        {
                            labelTempUnitTemp.Text = "K";
                            labelTempUnitDew.Text = "K";
                            labelTempUnitFrost.Text = "K";

                        }
                        // The correction offset is read as unsigned and cast to short to restore
                        // its sign, then divided by 100. For example, 65486 becomes -50 and then
                        // -0.5, and 125 shows as 1.25.
                        short MBR_USERCFG_TEMPCORRECTION = (short)response.data[1].USHORT16_0;
                        textBoxTempUserCalib.Text = ((float)MBR_USERCFG_TEMPCORRECTION / 100.0).ToString();
                        SetCurrentStatus(Com.DrasaRen.SensorOneSet.Properties.ResourcesDigiTHPGen2.INFO_GET_USERCONFIG_OK + "\t" + response.errorText);
                    }
                    #endregion
                    break;
                case ENUM_COMMAND_DigiTHPGen2.SET_USERCONFIG_TEMPUNIT:
                    #region 设置用户配置
                    if (response.errorCode != 0)
                    {
                        string message = Properties.ResourcesDigiTHPGen2.INFO_SET_USERCONFIG_FAIL + "\t" + response.errorText;
                        MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }
                    else
                    {
                        string message = Properties.ResourcesDigiTHPGen2.INFO_SET_USERCONFIG_OK + "\t" + response.errorText;
                        MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }
                    // Whatever the write result, the configuration is read back so the controls
                    // show what the device actually holds. The same read-after-write pattern
                    // follows every set command below.
                    GetUserConfig();
                    #endregion
                    break;
                case ENUM_COMMAND_DigiTHPGen2.GET_SENSORTYPE:
                    #region 获取传感器类型
                    if (response.errorCode != 0)
                    {
                        SetCurrentStatus("读取传感器类型失败" + "\t" + response.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取传感器类型成功" + "\t" + response.errorText);
                        // The sensor type code is applied as the combo box value. A code that
                        // matches no entry in the bound table leaves the selection to the
                        // ComboBox.
                        ushort MBR_D_SENSORTYPE = response.data[0].USHORT16_0;
                        comboBoxSensorType.SelectedValue = (int)MBR_D_SENSORTYPE;
                    }
                    #endregion
                    break;
                case ENUM_COMMAND_DigiTHPGen2.SET_SENSORTYPE:
                    #region 设置传感器类型
                    if (response.errorCode != 0)
                    {
                        string message = "设置传感器类型失败" + "\t" + response.errorText;
                        MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }
                    else
                    {
                        string message = "设置传感器类型成功" + "\t" + response.errorText;
                        MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }
                    GetSensorType();
                    #endregion
                    break;
                case ENUM_COMMAND_DigiTHPGen2.GET_TEMPSENSOR:
                    #region 获取温度传感器
                    if (response.errorCode != 0)
                    {
                        SetCurrentStatus("读取温度传感器失败" + "\t" + response.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取温度传感器成功" + "\t" + response.errorText);
                        // The temperature sensor code is selected in its combo box the same way as
                        // the sensor type.
                        ushort MBR_D_TEMPSENSOR = response.data[0].USHORT16_0;
                        comboBoxTempSensor.SelectedValue = (int)MBR_D_TEMPSENSOR;
                    }
                    #endregion
                    break;
                case ENUM_COMMAND_DigiTHPGen2.SET_TEMPSENSOR:
                    #region 设置温度传感器
                    if (response.errorCode != 0)
                    {
                        string message = "设置温度传感器失败" + "\t" + response.errorText;
                        MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }
                    else
                    {
                        string message = "设置温度传感器成功" + "\t" + response.errorText;
                        MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }
                    GetTempSensor();
                    #endregion
                    break;
                case ENUM_COMMAND_DigiTHPGen2.GET_DEVICE_NAMEVERSION:
                    #region 读设备信息
                    if (response.errorCode != 0)
                    {
                        SetCurrentStatus(Properties.Resources.INFO_GET_DEVICE_NAMEVERSION_FAIL + "\t" + response.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Properties.Resources.INFO_GET_DEVICE_NAMEVERSION_OK + "\t" + response.errorText);
                        // Copies the registers in response order into a buffer of
                        // MBR_DEVICE_NAMEVERSION_NUM entries. Index 0 is compared with the model
                        // constant, 1 is the product series, and 2 and 3 hold the hardware and
                        // software versions.
                        short[] MBR_INFO_NAMEVERSION = new short[DigiTHPGen2DataModel.MBR_DEVICE_NAMEVERSION_NUM];
                        int index = 0;
                        foreach (DataUnion d in response.data)
                        {
                            MBR_INFO_NAMEVERSION[index] = d.SHORT16_0;
                            index++;
                        }
                        short productSeries = MBR_INFO_NAMEVERSION[0];
                        short productNumber = MBR_INFO_NAMEVERSION[1];
                        short MBR_VER_HW = MBR_INFO_NAMEVERSION[2];
                        short MBR_VER_SW = MBR_INFO_NAMEVERSION[3];
                        string info;
                        // Only a matching series with product number 10 is named as this device;
                        // every other combination is reported as an unknown device.
                        if (productSeries == DigiTHPGen2DataModel.MODULEINFO_PRODUCT_SERIES)
                        {
                            switch ((ushort)productNumber)
                            {
                                case DigiTHPGen2DataModel.MODULEINFO_PRODUCT_NUMBER:
                                    info = Constant.CONST_DEVICE_DIGITHPGen2;
                                    break;
                                default:
                                    info = Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_UNKNOWN_DEVICE;
                                    break;

                            }
                        }
                        else
                        {
                            info = Com.DrasaRen.SensorOneSet.Properties.Resources.INFO_UNKNOWN_DEVICE;
                        }
                        info = info + " ";
                        info = info + "Ver";
                        string sTempStr;
                        // Each version register packs major in the high byte and minor in the low
                        // byte. For example, 258 (0x0102) gives "1.2", so the text reads like
                        // "name Ver1.2 1.3" with hardware first. Because the buffer is signed, a
                        // register of 0x8000 or more yields negative parts.
                        sTempStr = string.Format("{0}.{1}", MBR_INFO_NAMEVERSION[2] / 256, MBR_INFO_NAMEVERSION[2] % 256);
                        info = info + sTempStr;
                        info = info + " ";
                        sTempStr = string.Format("{0}.{1}", MBR_INFO_NAMEVERSION[3] / 256, MBR_INFO_NAMEVERSION[3] % 256);
                        info = info + sTempStr;
                        textBoxDeviceInfo.Text = info;
                    }
                    #endregion
                    break;
                case ENUM_COMMAND_DigiTHPGen2.GET_MODINFO:
                    #region 读生产信息
                    if (response.errorCode != 0)
                    {
                        SetCurrentStatus(Properties.Resources.INFO_GET_MODINFO_FAIL + "\t" + response.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Properties.Resources.INFO_GET_MODINFO_OK + "\t" + response.errorText);
                        // Production data: register 0 is the year, register 1 packs month and day,
                        // register 2 packs hour and minute, and register 3 is the serial number.
                        // This is the same layout SetModInfo writes.
                        short[] MBR_INFO_MFGTIME = new short[DigiTHPGen2DataModel.MBR_D_MODINFO_NUM + 1];
                        int index = 0;
                        foreach (DataUnion d in response.data)
                        {
                            MBR_INFO_MFGTIME[index] = d.SHORT16_0;
                            index++;
                        }
                        string sTempStr;
                        // Unpacks with /256 and %256. For example, 3103 (0x0C1F) becomes month 12
                        // and day 31, and 3614 becomes 14:30. The parts are not zero-padded, which
                        // matches the '-' and ':' split in SetModInfo.
                        sTempStr = string.Format("{0}-{1}-{2}", MBR_INFO_MFGTIME[0], MBR_INFO_MFGTIME[1] / 256, MBR_INFO_MFGTIME[1] % 256);
                        textBoxDeviceManuDate.Text = sTempStr;
                        sTempStr = string.Format("{0}:{1}", MBR_INFO_MFGTIME[2] / 256, MBR_INFO_MFGTIME[2] % 256);
                        textBoxDeviceManuTime.Text = sTempStr;
                        ushort MBR_SERIALNUMBER = (ushort)MBR_INFO_MFGTIME[3];
                        textBoxDeviceSerNo.Text = MBR_SERIALNUMBER.ToString();
                    }
                    #endregion
                    break;
                case ENUM_COMMAND_DigiTHPGen2.SET_MODINFO:
                    #region 写生产信息
                    if (response.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(Properties.Resources.INFO_SET_MODINFO_FAIL + "\t" + response.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(Properties.Resources.INFO_SET_MODINFO_OK + "\t" + response.errorText);
                    }
                    GetModInfo();
                    #endregion
                    break;
                case ENUM_COMMAND_DigiTHPGen2.GET_USART:
                    #region 读通讯参数
                    if (response.errorCode != 0)
                    {
                        SetCurrentStatus(Properties.Resources.INFO_GET_USART_FAIL + "\t" + response.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Properties.Resources.INFO_GET_USART_OK + "\t" + response.errorText);
                        // The eight serial registers come in the order address, baud rate,
                        // protocol, parity, data bits, stop bits, response delay and active output
                        // interval. buttonSetUsart_Click writes them in this order, except that
                        // the combo values are register codes taken from the data model tables.
                        short[] MBR_USART_PARAM = new short[DigiTHPGen2DataModel.MBR_USART_NUM + 1];
                        int index = 0;
                        foreach (DataUnion d in response.data)
                        {
                            MBR_USART_PARAM[index] = d.SHORT16_0;
                            index++;
                        }
                        textBoxUsartAddress.Text = MBR_USART_PARAM[0].ToString();
                        comboBoxUsartBaudrate.SelectedValue = (int)MBR_USART_PARAM[1];
                        comboBoxUsartProtocol.SelectedValue = (int)MBR_USART_PARAM[2];
                        comboBoxUsartParity.SelectedValue = (int)MBR_USART_PARAM[3];
                        comboBoxUsartDataBits.SelectedValue = (int)MBR_USART_PARAM[4];
                        comboBoxUsartStopBits.SelectedValue = (int)MBR_USART_PARAM[5];
                        textBoxUsartResponseDelay.Text = MBR_USART_PARAM[6].ToString();
                        textBoxUsartActiveOutputInterval.Text = MBR_USART_PARAM[7].ToString();

                    }
                    #endregion
                    break;
                case ENUM_COMMAND_DigiTHPGen2.SET_USART:
                    #region 写通讯参数
                    if (response.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(Properties.Resources.INFO_SET_USART_FAIL + "\t" + response.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(Properties.Resources.INFO_SET_USART_OK + "\t" + response.errorText);
                    }
                    GetUsart();
                    #endregion
                    break;

                case ENUM_COMMAND_DigiTHPGen2.GET_USERTAG:
                    #region 读用户标签
                    if (response.errorCode != 0)
                    {
                        SetCurrentStatus(Properties.Resources.INFO_GET_USERTAG_FAIL + "\t" + response.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Properties.Resources.INFO_GET_USERTAG_OK + "\t" + response.errorText);
                        // The user tag is four registers, each holding two characters with the
                        // high byte first. The signed value is cast to ushort so that /256 and
                        // %256 always give bytes from 0 to 255; without the cast, negative
                        // registers would give negative character codes.
                        ushort[] MBR_USERTAG = new ushort[DigiTHPGen2DataModel.MBR_USERTAG_NUM + 1];
                        int index = 0;
                        foreach (DataUnion d in response.data)
                        {
                            MBR_USERTAG[index] = (ushort)d.SHORT16_0;
                            index++;
                        }
                        char[] sn = new char[8];
                        // Example: register 0x4142 (16706) gives 'A' then 'B'. Bytes are mapped
                        // straight to chars, so only single-byte character codes come back
                        // unchanged.
                        sn[0] = (char)(MBR_USERTAG[0] / 256);
                        sn[1] = (char)(MBR_USERTAG[0] % 256);
                        sn[2] = (char)(MBR_USERTAG[1] / 256);
                        sn[3] = (char)(MBR_USERTAG[1] % 256);
                        sn[4] = (char)(MBR_USERTAG[2] / 256);
                        sn[5] = (char)(MBR_USERTAG[2] % 256);
                        sn[6] = (char)(MBR_USERTAG[3] / 256);
                        sn[7] = (char)(MBR_USERTAG[3] % 256);

                        StringBuilder sb = new StringBuilder();
                        sb.Append(sn);
                        string strSn = sb.ToString();

                        textBoxSN.Text = strSn;
                    }
                    #endregion
                    break;
                case ENUM_COMMAND_DigiTHPGen2.SET_USERTAG:
                    #region 写用户标签
                    if (response.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(Properties.Resources.INFO_SET_USERTAG_FAIL + "\t" + response.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(Properties.Resources.INFO_SET_USERTAG_OK + "\t" + response.errorText);
                    }
                    GetSN();
                    #endregion
                    break;
                case ENUM_COMMAND_DigiTHPGen2.SET_DEBUGENABLE_PASSWORD:
                    #region
                    if (response.errorCode != 0)
                    {
                        string statusMsg = "设置解锁失败" + "\t" + response.errorText;
                        SetCurrentStatus(statusMsg);
                    }
                    else
                    {
                        string statusMsg = "设置解锁成功" + "\t" + response.errorText;
                        SetCurrentStatus(statusMsg);
                    }
                    // After the unlock attempt, whatever its result, every device parameter is
                    // requested again, so data that depends on the unlock is read fresh.
                    RefreshDeviceParams();
                    #endregion
                    break;
            }
        }

        /// <summary>
        /// Builds the read-only connection summary by looking up the display name of each parameter
        /// value in the Constant tables. It does not touch the device.
        /// </summary>
        private void setCommParams()
        {
            byte addr = (byte)deviceCommParams.modbusAddress;
            string port = deviceCommParams.commPort;
            DataItem record = null;
            // Linear search that stops at the first entry with a matching value. If none matches,
            // record keeps the last entry of the table, and that name is shown.
            for (int i = 0; i < Constant.commBaudrate.Count; i++)
            {
                record = (DataItem)Constant.commBaudrate[i];
                if (record.value == deviceCommParams.commBaudrate)
                {
                    break;
                }
            }
            string baudrate = record.name;
            for (int i = 0; i < Constant.commProtocol.Count; i++)
            {
                record = (DataItem)Constant.commProtocol[i];
                if (record.value == deviceCommParams.commProtocol)
                {
                    break;
                }
            }
            string protocol = record.name;
            for (int i = 0; i < Constant.commDatabits.Count; i++)
            {
                record = (DataItem)Constant.commDatabits[i];
                if (record.value == deviceCommParams.commDatabits)
                {
                    break;
                }
            }
            string databits = record.name;
            for (int i = 0; i < Constant.commParity.Count; i++)
            {
                record = (DataItem)Constant.commParity[i];
                // Parity and stop bits are cast to int before comparing, because the table values
                // are ints.
                if (record.value == (int)deviceCommParams.commParity)
                {
                    break;
                }
            }
            string parity = record.name;
            for (int i = 0; i < Constant.commStopbits.Count; i++)
            {
                record = (DataItem)Constant.commStopbits[i];
                if (record.value == (int)deviceCommParams.commStopbits)
                {
                    break;
                }
            }
            string stopbits = record.name;
            // Arguments are passed in the order address, protocol, port, baud rate, data bits,
            // parity, stop bits, which the resource format string's placeholders {0} to {6}
            // follow.
            string strCommParams = String.Format(Properties.Resources.INFO_DEVICE_COMM_INFO, addr, protocol, port, baudrate, databits, parity, stopbits);
            textBoxCommParams.Text = strCommParams;

        }

        private void buttonGetDeviceInfo_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
            }
            else
            {
                GetDeviceInfo();
            }
            
        }
        /// <summary>
        /// Queues a bare request holding only the command code. The answer arrives later through
        /// Message in the GET_DEVICE_NAMEVERSION case. The other Get helpers below follow the same
        /// pattern for their own commands.
        /// </summary>
        private void GetDeviceInfo()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_DigiTHPGen2.GET_DEVICE_NAMEVERSION;
            commService.AddUserRequest(request);
        }

        private void buttonGetModInfo_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
            }
            else
            {
                GetModInfo();
            }
        }
        private void GetModInfo()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_DigiTHPGen2.GET_MODINFO;
            commService.AddUserRequest(request);
        }

        private void buttonGetUsart_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
            }
            else
            {
                GetUsart();
            }
        }

        private void GetUsart()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_DigiTHPGen2.GET_USART;
            commService.AddUserRequest(request);
        }

        private void buttonSetUsart_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
            }
            else
            {
                // Builds the eight registers in the order the GET_USART case decodes them. Every
                // check returns before AddUserRequest, so a rejected input never sends a partial
                // request.
                CommRequest request = new CommRequest();
                request.command = (int)ENUM_COMMAND_DigiTHPGen2.SET_USART;
                IList<DataUnion> param = request.data;
                ushort value;
                DataUnion d;
                try
                {
                    // The address must parse as an unsigned 16-bit number. Empty text, non-numeric
                    // text, negative values and values over 65535 all show the input error and
                    // abort.
                    value = ushort.Parse(textBoxUsartAddress.Text.Trim());
                }
                catch (Exception ex)
                {
                    MessageBox.Show(Properties.Resources.INFO_INPUT_ERROR);
                    return;
                }
                d = new DataUnion();
                d.USHORT16_0 = value;
                param.Add(d);
                if (comboBoxUsartBaudrate.SelectedValue == null || comboBoxUsartProtocol.SelectedValue == null || comboBoxUsartParity.SelectedValue == null || comboBoxUsartDataBits.SelectedValue == null || comboBoxUsartStopBits.SelectedValue == null)
                {
                    MessageBox.Show(Properties.Resources.INFO_INPUT_ERROR);
                    return;
                }
                // The combo box stores int codes from the data model, so SelectedValue is unboxed
                // as int and then narrowed to a register.
                value = (ushort)(int)comboBoxUsartBaudrate.SelectedValue;
                d = new DataUnion();
                d.USHORT16_0 = value;
                param.Add(d);
                value = (ushort)(int)comboBoxUsartProtocol.SelectedValue;
                d = new DataUnion();
                d.USHORT16_0 = value;
                param.Add(d);
                value = (ushort)(int)comboBoxUsartParity.SelectedValue;
                d = new DataUnion();
                d.USHORT16_0 = value;
                param.Add(d);
                value = (ushort)(int)comboBoxUsartDataBits.SelectedValue;
                d = new DataUnion();
                d.USHORT16_0 = value;
                param.Add(d);
                value = (ushort)(int)comboBoxUsartStopBits.SelectedValue;
                d = new DataUnion();
                d.USHORT16_0 = value;
                param.Add(d);
                try
                {
                    value = ushort.Parse(textBoxUsartResponseDelay.Text.Trim());
                    // Response delay is accepted from 0 to 250. A larger number gets its own
                    // validation message instead of the generic input error.
                    if (value > 250)
                    {
                        MessageBox.Show(Properties.Resources.VALIDATE_RESPONSEDELAY);
                        return;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(Properties.Resources.INFO_INPUT_ERROR);
                    return;
                }
                d = new DataUnion();
                d.USHORT16_0 = value;
                param.Add(d);
                try
                {
                    value = ushort.Parse(textBoxUsartActiveOutputInterval.Text.Trim());
                    // The active output interval has the same 0 to 250 limit and its own message.
                    if (value > 250)
                    {
                        MessageBox.Show(Properties.Resources.VALIDATE_ACTIVEOUTPUTINTERVAL);
                        return;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(Properties.Resources.INFO_INPUT_ERROR);
                    return;
                }
                d = new DataUnion();
                d.USHORT16_0 = value;
                param.Add(d);
                commService.AddUserRequest(request);
            }
        }

        private void buttonFillModInfo_Click(object sender, EventArgs e)
        {
            FillModInfo();
        }

        /// <summary>
        /// Puts the current local date and time into the production fields in the unpadded "Y-M-D"
        /// and "H:M" forms that SetModInfo splits. It also advances the serial number by one.
        /// </summary>
        private void FillModInfo()
        {
            DateTime nowTime = DateTime.Now;
            textBoxDeviceManuDate.Text = string.Format("{0}-{1}-{2}", nowTime.Year, nowTime.Month, nowTime.Day);
            textBoxDeviceManuTime.Text = string.Format("{0}:{1}", nowTime.Hour, nowTime.Minute);
            string sn;
            sn = textBoxDeviceSerNo.Text.Trim();
            // An empty serial field is seeded with 1068 and then incremented by the block below,
            // so the first fill gives 1069.
            if (sn.Equals(""))
            {
                sn = "1068";
                textBoxDeviceSerNo.Text = sn;
            }
            try
            {
                // Parsing as ushort rejects negative and non-numeric text. Such text resets the
                // field to 1068 without incrementing.
                int sn2 = ushort.Parse(sn);
                sn2++;
                textBoxDeviceSerNo.Text = sn2.ToString();
            }
            catch (Exception ex)
            {
                sn = "1068";
                textBoxDeviceSerNo.Text = sn;
            }
        }

        private void buttonSetModInfo_Click(object sender, EventArgs e)
        {
            SetModInfo();
        }
        /// <summary>
        /// Packs production data into four registers, the inverse of the GET_MODINFO decode: year,
        /// month*256+day, hour*256+minute, serial. For example, month 3 and day 7 give 775, and
        /// 14:30 gives 3614.
        /// </summary>
        private void SetModInfo()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
            }
            else
            {
                CommRequest request = new CommRequest();
                request.command = (int)ENUM_COMMAND_DigiTHPGen2.SET_MODINFO;
                IList<DataUnion> param = request.data;
                ushort year, month, day, hour, minute, sn;
                string date = textBoxDeviceManuDate.Text.Trim();
                // The date must have three '-' separated numeric parts and the time two ':'
                // separated parts.
                string[] strs = date.Split('-');
                year = ushort.Parse(strs[0]);
                month = ushort.Parse(strs[1]);
                day = ushort.Parse(strs[2]);
                string time = textBoxDeviceManuTime.Text.Trim();
                strs = time.Split(':');
                hour = ushort.Parse(strs[0]);
                minute = ushort.Parse(strs[1]);
                sn = ushort.Parse(textBoxDeviceSerNo.Text.Trim());
                DataUnion d;
                d = new DataUnion();
                d.USHORT16_0 = year;
                param.Add(d);
                d = new DataUnion();
                d.USHORT16_0 = (ushort)(month * 256 + day);
                param.Add(d);
                d = new DataUnion();
                d.USHORT16_0 = (ushort)(hour * 256 + minute);
                param.Add(d);
                d = new DataUnion();
                d.USHORT16_0 = sn;
                param.Add(d);
                commService.AddUserRequest(request);
            }
        }

        private void buttonGetChnlParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
            }
            else
            {
                RefreshDeviceParams();
            }
        }

        /// <summary>
        /// Asks the running service to stop, then resets the buttons and progress bar and drops
        /// both the service and the parameters. After this, IsRunning returns false, and a new
        /// start has to obtain parameters again.
        /// </summary>
        public void Stop()
        {
            if (commService != null)
            {
                commService.RequestStop();
            }
            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            deviceCommParams = null;
            progressBar.Style = ProgressBarStyle.Blocks;
            commService = null;
        }

        /// <summary>
        /// True only while a service object is held, meaning between a successful start and Stop.
        /// </summary>
        public bool IsRunning()
        {
            if (commService != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Maps the Win32 focus handle back to a WinForms control. It returns null when no window
        /// of this thread has focus.
        /// </summary>
        private Control GetFocusedControl()
        {
            Control focusedControl = null;
            // To get hold of the focused control:
            IntPtr focusedHandle = GetFocus();
            if (focusedHandle != IntPtr.Zero)
                // Note that if the focused Handle is not a .Net control, then this will return null.
                focusedControl = Control.FromHandle(focusedHandle);
            return focusedControl;
        }

        private void buttonGetMSV_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
            }
            else
            {
                GetMSV();
            }
              

            
            
        }
        /// <summary>
        /// Requests the integer measurement set, which Message decodes with the fixed-point scales.
        /// It uses AddCommonRequest, the method the float variant below also uses.
        /// </summary>
        private void GetMSV()
        {

            CommRequest request = new CommRequest();

            request.command = (int)ENUM_COMMAND_DigiTHPGen2.GET_MEASVALUE;
            commService.AddCommonRequest(request);
        }

        private void GetMSVFloat()
        {

            CommRequest request = new CommRequest();

            request.command = (int)ENUM_COMMAND_DigiTHPGen2.GET_MEASVALUE_FLOAT;
            commService.AddCommonRequest(request);
        }

        private void buttonRefreshAllParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
            }
            else
            {
                RefreshDeviceParams();
            }
        }

        private void buttonUnlock_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
            }
            else
            {
                SetDebugEnablePassword();
            }
        }

        /// <summary>
        /// Sends the two unlock register values defined in DigiTHPGen2DataModel. The response case
        /// then refreshes all parameters.
        /// </summary>
        private void SetDebugEnablePassword()
        {
            CommRequest request = new CommRequest();

            request.command = (int)ENUM_COMMAND_DigiTHPGen2.SET_DEBUGENABLE_PASSWORD;
            IList<DataUnion> param = request.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = DigiTHPGen2DataModel.DEBUGENABLE_PASSWORD1;
            param.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = DigiTHPGen2DataModel.DEBUGENABLE_PASSWORD2;
            param.Add(du);
            commService.AddUserRequest(request);
        }

        private void ButtonGetUserConfig_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetUserConfig();
        }

        private void GetUserConfig()
        {

            CommRequest request = new CommRequest();

            request.command = (int)ENUM_COMMAND_DigiTHPGen2.GET_USERCONFIG_TEMPUNIT;
            commService.AddUserRequest(request);
        }

        private void ButtonSetUserConfig_Click(object sender, EventArgs e)
        {
            SetUserConfig();
        }

        /// <summary>
        /// The calibration offset must parse as a float in the current culture and lie from -10 to
        /// 10. It is then scaled by 100, the inverse of the /100 in the GET_USERCONFIG_TEMPUNIT
        /// decode.
        /// </summary>
        private void SetUserConfig()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
            }
            else
            {
                float tempcorrection;
                try
                {
                    tempcorrection = float.Parse(textBoxTempUserCalib.Text.Trim());
                    if (tempcorrection < -10 || tempcorrection > 10)
                    {
                        MessageBox.Show(Properties.ResourcesDigiTHPGen2.VALIDATE_TEMPCORRECTION_RANGE);
                        return;
                    }
                    // Scaling example: 1.25 becomes 125. The later integer cast rounds any
                    // remaining fraction, so 1.257 becomes 125.7 and then 126.
                    tempcorrection = tempcorrection * 100;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(Properties.ResourcesDigiTHPGen2.VALIDATE_TEMPCORRECTION_INPUT);
                    return;
                }
                CommRequest request = new CommRequest();

                request.command = (int)ENUM_COMMAND_DigiTHPGen2.SET_USERCONFIG_TEMPUNIT;
                IList<DataUnion> param = request.data;
                DataUnion d;
                if (comboBoxTempUnit.SelectedValue == null)
                {
                    MessageBox.Show(Properties.Resources.INFO_INPUT_ERROR);
                    return;
                }
                d = new DataUnion();
                // Register 0 is the unit code chosen in the combo box, and register 1 is the
                // scaled offset. This is the same order the read case decodes.
                d.USHORT16_0 = (ushort)(int)comboBoxTempUnit.SelectedValue;
                param.Add(d);
                d = new DataUnion();
                d.USHORT16_0 = (ushort)(short)Math.Round(tempcorrection);
                param.Add(d);
                commService.AddUserRequest(request);
            }
        }

        private void ButtonGetSN_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetSN();
        }

        private void GetSN()
        {
            CommRequest request = new CommRequest();

            request.command = (int)ENUM_COMMAND_DigiTHPGen2.GET_USERTAG;
            commService.AddUserRequest(request);
        }

        private void ButtonSetSN_Click(object sender, EventArgs e)
        {
            SetSN();
        }

        /// <summary>
        /// Encodes the user tag as four registers of two characters each, with the high byte first,
        /// the inverse of the GET_USERTAG decode.
        /// </summary>
        private void SetSN()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
            }
            else
            {
                char[] chars;
                short[] shorts = new short[4];
                string sTempStr = textBoxSN.Text;
                // Exactly eight characters are required, one per register byte; any other length,
                // including empty, is rejected before anything is queued.
                if (sTempStr.Length != 8)
                {
                    MessageBox.Show(Properties.Resources.VALIDATE_USERTAG_FAIL);
                    return;
                }
                chars = sTempStr.ToCharArray();
                // Casting each char to byte keeps only its low 8 bits. For example, "AB" gives
                // 65*256+66 = 16706. Sums of 32768 or more wrap when cast to short, and the later
                // ushort cast restores the same bit pattern.
                shorts[0] = (short)((byte)chars[0] * 256 + (byte)chars[1]);
                shorts[1] = (short)((byte)chars[2] * 256 + (byte)chars[3]);
                shorts[2] = (short)((byte)chars[4] * 256 + (byte)chars[5]);
                shorts[3] = (short)((byte)chars[6] * 256 + (byte)chars[7]);

                CommRequest request = new CommRequest();

                request.command = (int)ENUM_COMMAND_DigiTHPGen2.SET_USERTAG;
                IList<DataUnion> param = request.data;
                DataUnion du;
                for (int i = 0; i < 4; i++)
                {
                    du = new DataUnion();
                    du.USHORT16_0 = (ushort)shorts[i];
                    param.Add(du);
                }
                commService.AddUserRequest(request);
            }
        }

        private void ButtonGetSensorType_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetSensorType();
        }
        private void GetSensorType()
        {

            CommRequest request = new CommRequest();

            request.command = (int)ENUM_COMMAND_DigiTHPGen2.GET_SENSORTYPE;
            commService.AddUserRequest(request);
        }

        private void ButtonSetSensorType_Click(object sender, EventArgs e)
        {
            SetSensorType();
        }
        /// <summary>
        /// Writes the sensor type code selected in the combo box as a single register. The response
        /// case reads the type back afterwards.
        /// </summary>
        private void SetSensorType()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
            }
            else
            {
                CommRequest request = new CommRequest();

                request.command = (int)ENUM_COMMAND_DigiTHPGen2.SET_SENSORTYPE;
                IList<DataUnion> param = request.data;
                DataUnion du;
                if (comboBoxSensorType.SelectedValue == null)
                {
                    MessageBox.Show(Properties.Resources.INFO_INPUT_ERROR);
                    return;
                }
                du = new DataUnion();
                du.USHORT16_0 = (ushort)(int)comboBoxSensorType.SelectedValue;
                param.Add(du);
                commService.AddUserRequest(request);
            }
        }

        private void ButtonGetTempSensor_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetTempSensor();
        }
        private void GetTempSensor()
        {

            CommRequest request = new CommRequest();

            request.command = (int)ENUM_COMMAND_DigiTHPGen2.GET_TEMPSENSOR;
            commService.AddUserRequest(request);
        }

        private void ButtonSetTempSensor_Click(object sender, EventArgs e)
        {
            SetTempSensor();
        }
        /// <summary>
        /// Writes the selected temperature sensor code as a single register. Its response also
        /// triggers a read-back.
        /// </summary>
        private void SetTempSensor()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
            }
            else
            {
                CommRequest request = new CommRequest();

                request.command = (int)ENUM_COMMAND_DigiTHPGen2.SET_TEMPSENSOR;
                IList<DataUnion> param = request.data;
                DataUnion du;
                if (comboBoxTempSensor.SelectedValue == null)
                {
                    MessageBox.Show(Properties.Resources.INFO_INPUT_ERROR);
                    return;
                }
                du = new DataUnion();
                du.USHORT16_0 = (ushort)(int)comboBoxTempSensor.SelectedValue;
                param.Add(du);
                commService.AddUserRequest(request);
            }
        }

        /// <summary>
        /// Queues both factory writes, sensor type first and then temperature sensor. Each produces
        /// its own response, message box and read-back.
        /// </summary>
        private void ButtonSetAll1_Click(object sender, EventArgs e)
        {
            SetSensorType();
            SetTempSensor();
        }
    }
}
