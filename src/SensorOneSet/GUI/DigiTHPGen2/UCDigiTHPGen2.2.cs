/*
 * Hosts the settings page for one DigiTHPGen2 device. Button handlers build CommRequest objects
 * and queue them on a CommSrviceDigiTHPGen2 that runs on its own worker thread, and replies come
 * back through its MessageSend event. _subthread_MessageSend moves each reply onto the UI thread.
 * There Message dispatches on the command code, decodes the DataUnion payload into text boxes and
 * combo boxes, and after each SET reply queues the matching GET or a full refresh, so the page
 * shows what the device now holds. commService is the shared state: the start button creates it,
 * Stop clears it, and IsRunning reports whether it is non-null.
 */
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Com.DrasaRen.SensorOneSet.GUI.DigiTHPGen2
{
    public partial class UCDigiTHPGen2 : UserControl, ICommController
    {
        #region "WinAPI"

        /// <summary>
        /// Win32 GetFocus returns the handle of the window that has keyboard focus in the calling
        /// thread's message queue, or zero when there is none.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr GetFocus();

        #endregion "WinAPI"

        /// <summary>
        /// Signature used with Control.Invoke so that Message runs on the UI thread with the
        /// reply's arguments.
        /// </summary>
        public delegate void MessageHandler(MessageEventArgs e);

        /// <summary>
        /// Setting this property stores the parameters and also redraws the summary in
        /// textBoxCommParams; writing the public field directly skips that redraw.
        /// </summary>
        public DeviceCommParams DeviceCommParams
        {
            get { return deviceCommParams; }
            set { deviceCommParams = value; setCommParams(); }
        }

        /// <summary>
        /// Parameters of the current connection; Stop resets it to null, and the start button fills
        /// it again from GlobalData or from the dialog.
        /// </summary>
        public DeviceCommParams deviceCommParams = null;

        /// <summary>
        /// Worker-side service for the open connection; null whenever communication is stopped,
        /// which is exactly what IsRunning tests.
        /// </summary>
        private CommSrviceDigiTHPGen2 commService = null;

        public UCDigiTHPGen2()
        {
            InitializeComponent();
            // Registers this control with the process-wide CommPortManager singleton as a
            // closeable window.
            CommPortManager.GetInstance().AddCloseableWindow(this);
        }

        private void buttonStartComm_Click(object sender, EventArgs e)
        {
            // Other registered controllers are asked to stop before this page opens its own
            // connection.
            CommPortManager.GetInstance().StopAllCommController();
            // A selection handed over through GlobalData is taken once and cleared, so the next
            // start opens the parameter dialog unless a new selection has been made in the
            // meantime.
            deviceCommParams = GlobalData.SelectedDeviceCommParams;
            GlobalData.SelectedDeviceCommParams = null;
            // With no handed-over parameters the user picks them in a dialog; cancelling returns
            // before any service or thread exists, leaving the buttons as they were. Parameters
            // taken from GlobalData skip setCommParams here, so only the dialog path refreshes the
            // summary box.
            if (deviceCommParams == null)
            {
                FormDeviceCommParams commParamsForm = new FormDeviceCommParams();
                if (DialogResult.OK == commParamsForm.ShowDialog())
                {
                    deviceCommParams = commParamsForm.deviceCommParams;
                    setCommParams();
                }
                else
                {
                    return;
                }
            }
            // A new service is created on every start. Its reply handler is attached before the
            // thread starts, so replies raised from the first moment of DoWork reach the page.
            commService
                = new CommSrviceDigiTHPGen2(deviceCommParams);
            commService.MessageSend += new CommSrviceDigiTHPGen2.MessageEventHandler(_subthread_MessageSend);
            Thread t = new Thread(new ThreadStart(commService.DoWork));
            // LANGUAGE_IDX 0 gives the worker thread zh-CN and any other value gives en-US, so
            // resource lookups made on that thread without an explicit culture follow the
            // program's language setting.
            int idx = Properties.Settings.Default.LANGUAGE_IDX;
            if (idx == 0)
                t.CurrentUICulture = new CultureInfo("zh-CN");
            else
                t.CurrentUICulture = new CultureInfo("en-US");
            t.Name = "CommServiceDigiTHPGen2";
            // The empty loop spins until the thread reports itself alive, and only then are the
            // initial requests queued.
            t.Start();
            while (!t.IsAlive) ;

            // Queues the initial reads right away; their replies fill the page one by one as they
            // arrive through Message.
            RefreshDeviceParams();

            buttonStartComm.Enabled = false;
            buttonStopComm.Enabled = true;
            progressBar.Style = ProgressBarStyle.Marquee;
        }

        /// <summary>
        /// Queues six reads in this order: module info, name and version, user tag, user config,
        /// serial settings and float measurements. The first five go through AddUserRequest and the
        /// measurement goes through AddCommonRequest; Message decodes each reply separately.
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
        /// Binds each combo box to its DigiTHPGen2DataModel list, showing Name and selecting by
        /// Value. Message selects entries by assigning the raw register value to SelectedValue, and
        /// the Set handlers send SelectedValue back, so each entry's Value is the code on the wire.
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
            // SelectedIndex -1 leaves the box empty until a GET reply selects an entry; protocol
            // and baud rate are not cleared and keep the binding's initial selection.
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


            // Starts in the stopped state: only Start is enabled and the progress bar is static
            // instead of a marquee.
            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            progressBar.Style = ProgressBarStyle.Blocks;

            // The factory section and the module-info editing controls start hidden or disabled,
            // so only the read buttons and the read-only views are usable at first.
            groupBoxFactoryConfig.Visible = false;
            textBoxDeviceManuDate.Enabled = false;
            textBoxDeviceManuTime.Enabled = false;
            textBoxDeviceSerNo.Enabled = false;

            buttonFillModInfo.Visible = false;
            buttonSetModInfo.Visible = false;
        }

        /// <summary>
        /// Raised on the worker thread. Invoke runs Message synchronously on the UI thread, so the
        /// worker waits until the reply has been shown, including any MessageBox it opens.
        /// Exceptions are discarded, for example when the control's handle no longer exists after
        /// closing.
        /// </summary>
        private void _subthread_MessageSend(object sender, MessageEventArgs e)
        {
            try
            {
                MessageHandler mh = new MessageHandler(this.Message);
                this.Invoke(mh, new object[] { e });
            }
            catch (Exception e1) { }
        }

        #region "Status"

        /// <summary>
        /// Stamps the message with the local time and also shows it in a modal box; used for the
        /// module-info, serial-settings and user-tag SET replies.
        /// </summary>
        private void SetCurrentStatusAndShowMessage(string message)
        {
            textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
            MessageBox.Show(textBoxCurrentStatus.Text);
        }

        /// <summary>
        /// Same timestamped text without a dialog; the box keeps only the latest status.
        /// </summary>
        private void SetCurrentStatus(string message)
        {
            textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
        }

        #endregion "Status"

        /// <summary>
        /// Runs on the UI thread for every reply. The status box colour is set first from errorCode
        /// alone: red for any non-zero code, light green for zero. Then the branch for the command
        /// decodes r.data; a command with no branch only changes the colour.
        /// </summary>
        public void Message(MessageEventArgs e)
        {
            CommResponse r = e.commRespose;
            ENUM_COMMAND_DigiTHPGen2 comm = (ENUM_COMMAND_DigiTHPGen2)r.command;
            if (r.errorCode != 0)
                textBoxCurrentStatus.BackColor = Color.Red;
            else
                textBoxCurrentStatus.BackColor = Color.LightGreen;

            // Older integer reply: nine signed 16-bit registers in a fixed order, each scaled by a
            // fixed divisor, so r.data must hold at least nine entries.
            if (comm == ENUM_COMMAND_DigiTHPGen2.GET_MEASVALUE)
            {
                if (r.errorCode != 0)
                {//错误了
                    String message = Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_FAIL");
                    SetCurrentStatus(message + "\t" + r.errorText);
                }
                else
                {//成功了
                    // Temperature, humidity and dew point are in hundredths, so 2345 gives
                    // "23.45". Pressure, vapour pressure and vapour concentration are in tenths,
                    // so 10132 gives "1013.2". Frost is in hundredths but shown with one decimal,
                    // so 1234 gives "12.3". Cloud base and altitude are whole units shown with
                    // ".0".
                    short temperature = r.data[0].SHORT16_0;
                    short humidity = r.data[1].SHORT16_0;
                    short dewpoint = r.data[2].SHORT16_0;
                    short pressure = r.data[3].SHORT16_0;
                    short frost = r.data[4].SHORT16_0;
                    short vapourPressure = r.data[5].SHORT16_0;
                    short vapourConcentration = r.data[6].SHORT16_0;
                    short cloudBase = r.data[7].SHORT16_0;
                    short altitude = r.data[8].SHORT16_0;

                    /* SHORT 型 - 为兼容老版本*/
                    textBoxMSVTemp.Text
                        = (temperature / 100.0).ToString("0.00");
                    textBoxMSVHumi.Text
                        = (humidity / 100.0).ToString("0.00");
                    textBoxMSVDew.Text
                        = (dewpoint / 100.0).ToString("0.00");
                    textBoxMSVBaro.Text
                        = (pressure / 10.0).ToString("0.0");
                    textBoxMSVFrost.Text
                        = (frost / 100.0).ToString("0.0");
                    textBoxMSVVapourPressure.Text
                        = (vapourPressure / 10.0).ToString("0.0");
                    textBoxMSVVapourConcentration.Text
                        = (vapourConcentration / 10.0).ToString("0.0");
                    textBoxCloudBase.Text
                        = (cloudBase / 1.0).ToString("0.0");
                    textBoxAltitude.Text
                        = (altitude / 1.0).ToString("0.0");

                    SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_OK") + "\t" + r.errorText);
                }
            }
            else if (comm == ENUM_COMMAND_DigiTHPGen2.GET_MEASVALUE_FLOAT)
            {
                // Newer reply with the same nine quantities as floats in the same order, already
                // in display units, all shown with two decimals.
                if (r.errorCode != 0)
                {//错误了
                    String message = Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_FAIL");
                    SetCurrentStatus(message + "\t" + r.errorText);
                }
                else
                {//成功了
                    /* float 型 - 新版本 */
                    this.textBoxMSVTemp.Text = r.data[0].Float0.ToString("0.00");
                    this.textBoxMSVHumi.Text = r.data[1].Float0.ToString("0.00");
                    this.textBoxMSVDew.Text = r.data[2].Float0.ToString("0.00");
                    this.textBoxMSVBaro.Text = r.data[3].Float0.ToString("0.00");
                    this.textBoxMSVFrost.Text = r.data[4].Float0.ToString("0.00");
                    this.textBoxMSVVapourPressure.Text = r.data[5].Float0.ToString("0.00");
                    this.textBoxMSVVapourConcentration.Text = r.data[6].Float0.ToString("0.00");
                    this.textBoxCloudBase.Text = r.data[7].Float0.ToString("0.00");
                    this.textBoxAltitude.Text = r.data[8].Float0.ToString("0.00");

                    SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_OK") + "\t" + r.errorText);
                }   // if (r.errorCode != 0)
            }
            else if (comm == ENUM_COMMAND_DigiTHPGen2.GET_USERCONFIG_TEMPUNIT)
            {
                // The reply holds two registers: the temperature unit code and the user
                // temperature offset.
                if (r.errorCode != 0)
                {//错误了
                    String message = ResourcesDigiTHPGen2.ResourceManager.GetString("INFO_GET_USERCONFIG_FAIL");
                    SetCurrentStatus(message + "\t" + r.errorText);
                }
                else
                {//成功了
                    ushort tempUnit = r.data[0].USHORT16_0;
                    // The unit code selects the combo entry by value and also sets the symbol
                    // beside the temperature, dew and frost readings: the C code gives ℃, the F
                    // code gives ℉, and any other code gives K.
                    comboBoxTempUnit.SelectedValue = (int)tempUnit;
                    if (tempUnit == DigiTHPGen2DataModel.CONST_TEMPUNIT_C)
                    {
                        labelTempUnitTemp.Text = "℃";
                        labelTempUnitDew.Text = "℃";
                        labelTempUnitFrost.Text = "℃";
                    }
                    else if (tempUnit == DigiTHPGen2DataModel.CONST_TEMPUNIT_F)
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

                    // The offset register is read back as signed hundredths, so 65411 becomes -125
                    // and is shown as -1.25, the reverse of the packing in SetUserConfig.
                    short userTempCali = (short)r.data[1].USHORT16_0;
                    textBoxTempUserCalib.Text = (userTempCali / 100.0).ToString();

                    SetCurrentStatus(ResourcesDigiTHPGen2.ResourceManager.GetString("INFO_GET_USERCONFIG_OK") + "\t" + r.errorText);
                }
            }
            else if (comm == ENUM_COMMAND_DigiTHPGen2.SET_USERCONFIG_TEMPUNIT)
            {
                // The user-config write result is shown in a dialog and in the status box, using
                // the DigiTHPGen2 resource set, and the config is then read back whatever the
                // outcome.
                if (r.errorCode != 0)
                {//错误了
                    String message = ResourcesDigiTHPGen2.ResourceManager.GetString("INFO_SET_USERCONFIG_FAIL")
                        + "\t" + r.errorText;
                    MessageBox.Show(message);
                    SetCurrentStatus(message);
                }
                else
                {//成功了
                    String message = ResourcesDigiTHPGen2.ResourceManager.GetString("INFO_SET_USERCONFIG_OK")
                                + "\t" + r.errorText;
                    MessageBox.Show(message);
                    SetCurrentStatus(message);
                }

                GetUserConfig();
            }
            else if (comm == ENUM_COMMAND_DigiTHPGen2.GET_SENSORTYPE)
            {
                // Sensor type and temperature sensor replies each carry one register that selects
                // the combo entry by value; their status texts are fixed strings, not resource
                // lookups.
                if (r.errorCode != 0)
                {//错误了
                    SetCurrentStatus("读取传感器类型失败" + "\t" + r.errorText);
                }
                else
                {//成功了
                    SetCurrentStatus("读取传感器类型成功" + "\t" + r.errorText);
                    ushort st = r.data[0].USHORT16_0;
                    comboBoxSensorType.SelectedValue = (int)st;
                }
            }
            else if (comm == ENUM_COMMAND_DigiTHPGen2.SET_SENSORTYPE)
            {
                if (r.errorCode != 0)
                {//错误了
                    String message = "设置传感器类型失败" + "\t" + r.errorText;
                    MessageBox.Show(message);
                    SetCurrentStatus(message);
                }
                else
                {//成功了
                    String message = "设置传感器类型成功" + "\t" + r.errorText;
                    MessageBox.Show(message);
                    SetCurrentStatus(message);
                }

                // The sensor type is read back after success or failure, so the combo box ends up
                // showing the device's value.
                GetSensorType();
            }
            else if (comm == ENUM_COMMAND_DigiTHPGen2.GET_TEMPSENSOR)
            {
                if (r.errorCode != 0)
                {//错误了
                    SetCurrentStatus("读取温度传感器失败" + "\t" + r.errorText);
                }
                else
                {//成功了
                    SetCurrentStatus("读取温度传感器成功" + "\t" + r.errorText);
                    ushort st = r.data[0].USHORT16_0;
                    comboBoxTempSensor.SelectedValue = (int)st;
                }
            }
            else if (comm == ENUM_COMMAND_DigiTHPGen2.SET_TEMPSENSOR)
            {
                if (r.errorCode != 0)
                {//错误了
                    String message = "设置温度传感器失败" + "\t" + r.errorText;
                    MessageBox.Show(message);
                    SetCurrentStatus(message);
                }
                else
                {//成功了
                    String message = "设置温度传感器成功" + "\t" + r.errorText;
                    MessageBox.Show(message);
                    SetCurrentStatus(message);
                }

                // The temperature sensor selection is read back after success or failure.
                GetTempSensor();
            }
            else if (comm == ENUM_COMMAND_DigiTHPGen2.GET_DEVICE_NAMEVERSION)
            {
                if (r.errorCode != 0)
                {//错误了
                    SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_FAIL") + "\t" + r.errorText);
                }
                else
                {//成功了
                    SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_OK") + "\t" + r.errorText);
                    // The reply is copied into a buffer of MBR_DEVICE_NAMEVERSION_NUM shorts, so
                    // it must not carry more entries than that; the first four are model, fix,
                    // hardware version and software version.
                    short[] da = new short[DigiTHPGen2DataModel.MBR_DEVICE_NAMEVERSION_NUM];
                    int index = 0;
                    foreach (DataUnion du in r.data)
                    {
                        da[index++] = du.SHORT16_0;
                    }

                    short model = da[0];
                    short fix = da[1];
                    short hVer = da[2];
                    short sVer = da[3];

                    String sModel;
                    // Only the expected series with fix 10 is named as this device; any other
                    // combination shows the unknown-device text, but the versions are still
                    // appended.
                    if (model == DigiTHPGen2DataModel.MODULEINFO_PRODUCT_SERIES)
                    {
                        switch ((ushort)fix)
                        {
                            case 10:
                                sModel = Constant.CONST_DEVICE_DIGITHPGen2;
                                break;

                            default:
                                sModel = Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
                                break;
                        }
                    }
                    else
                    {
                        sModel = Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
                    }

                    sModel += " ";

                    sModel += "Ver";
                    // Each version holds the major number in the high byte and the minor in the
                    // low byte: 258 (0x0102) gives "1.2", so the full text reads like "<name>
                    // Ver1.2 2.5".
                    String sTemp = String.Format("{0}.{1}", hVer / 256, hVer % 256);
                    sModel += sTemp;
                    sModel += " ";
                    sTemp = String.Format("{0}.{1}", sVer / 256, sVer % 256);
                    sModel += sTemp;

                    textBoxDeviceInfo.Text = sModel;
                }
            }
            else if (comm == ENUM_COMMAND_DigiTHPGen2.GET_MODINFO)
            {
                if (r.errorCode != 0)
                {//错误了
                    SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MODINFO_FAIL") + "\t" + r.errorText);
                }
                else
                {//成功了
                    SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MODINFO_OK") + "\t" + r.errorText);
                    // The buffer has one slot more than MBR_D_MODINFO_NUM. Register 0 is the year
                    // as is, register 1 packs month in the high byte and day in the low byte,
                    // register 2 packs hour and minute, and register 3 is the serial number. For
                    // example 783 (0x030F) gives month 3, day 15, and 3614 (0x0E1E) gives "14:30".
                    short[] da = new short[DigiTHPGen2DataModel.MBR_D_MODINFO_NUM + 1];
                    int index = 0;
                    foreach (DataUnion du in r.data)
                    {
                        da[index++] = du.SHORT16_0;
                    }

                    String sDate = String.Format("{0}-{1}-{2}", da[0], da[1] / 256, da[1] % 256);
                    textBoxDeviceManuDate.Text = sDate;

                    String sTime = String.Format("{0}:{1}", da[2] / 256, da[2] % 256);
                    textBoxDeviceManuTime.Text = sTime;

                    short serNo = da[3];
                    textBoxDeviceSerNo.Text = serNo.ToString();
                }
            }
            else if (comm == ENUM_COMMAND_DigiTHPGen2.SET_MODINFO)
            {
                // Module-info, serial-settings and user-tag SET replies are shown both in a dialog
                // and in the status box, and the matching GET is then queued so the page reflects
                // the device.
                if (r.errorCode != 0)
                {//错误了
                    SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_MODINFO_FAIL") + "\t" + r.errorText);
                }
                else
                {//成功了
                    SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_MODINFO_OK") + "\t" + r.errorText);
                }

                GetModInfo();
            }
            else if (comm == ENUM_COMMAND_DigiTHPGen2.GET_USART)
            {
                if (r.errorCode != 0)
                {//错误了
                    SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_USART_FAIL") + "\t" + r.errorText);
                }
                else
                {//成功了
                    SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_USART_OK") + "\t" + r.errorText);
                    // Eight registers in this order: address, baud rate code, protocol, parity,
                    // data bits, stop bits, response delay and active output interval.
                    // buttonSetUsart_Click writes them in the same order, so the two must change
                    // together.
                    short[] da = new short[DigiTHPGen2DataModel.MBR_USART_NUM + 1];
                    int index = 0;
                    foreach (DataUnion du in r.data)
                    {
                        da[index++] = du.SHORT16_0;
                    }

                    textBoxUsartAddress.Text = da[0].ToString();
                    // Coded settings are selected in their combo boxes by value; the address and
                    // the two timings are shown as plain numbers.
                    comboBoxUsartBaudrate.SelectedValue = (int)da[1];
                    comboBoxUsartProtocol.SelectedValue = (int)da[2];
                    comboBoxUsartParity.SelectedValue = (int)da[3];
                    comboBoxUsartDataBits.SelectedValue = (int)da[4];
                    comboBoxUsartStopBits.SelectedValue = (int)da[5];
                    textBoxUsartResponseDelay.Text = da[6].ToString();
                    textBoxUsartActiveOutputInterval.Text = da[7].ToString();
                }
            }
            else if (comm == ENUM_COMMAND_DigiTHPGen2.SET_USART)
            {
                if (r.errorCode != 0)
                {
                    SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_USART_FAIL") + "\t" + r.errorText);
                }
                else
                {//成功了
                    SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_USART_OK") + "\t" + r.errorText);
                }

                GetUsart();
            }
            else if (comm == ENUM_COMMAND_DigiTHPGen2.GET_USERTAG)
            {
                if (r.errorCode != 0)
                {//错误了
                    SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_USERTAG_FAIL") + "\t" + r.errorText);
                }
                else
                {//成功了
                    SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_USERTAG_OK") + "\t" + r.errorText);
                    // The user tag is eight characters packed two per register, the first in the
                    // high byte, so 0x4142 gives 'A' then 'B'.
                    ushort[] da = new ushort[DigiTHPGen2DataModel.MBR_USERTAG_NUM + 1];
                    int index = 0;
                    foreach (DataUnion du in r.data)
                    {
                        da[index++] = (ushort)du.SHORT16_0;
                    }
                    char[] ca = { (char)(da[0] / 256), (char)(da[0] % 256),
                    (char)(da[1] / 256), (char)(da[1] % 256),
                    (char)(da[2] / 256), (char)(da[2] % 256),
                    (char)(da[3] / 256), (char)(da[3] % 256)
                    };
                    StringBuilder sb = new StringBuilder();
                    sb.Append(ca);
                    String s = sb.ToString();
                    textBoxSN.Text = s;
                }
            }
            else if (comm == ENUM_COMMAND_DigiTHPGen2.SET_USERTAG)
            {
                if (r.errorCode != 0)
                {
                    SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_USERTAG_FAIL") + "\t" + r.errorText);
                }
                else
                {//成功了
                    SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_USERTAG_OK") + "\t" + r.errorText);
                }

                GetSN();
            }
            else if (comm == ENUM_COMMAND_DigiTHPGen2.SET_DEBUGENABLE_PASSWORD)
            {
                // Whatever the unlock result, every parameter is read again through
                // RefreshDeviceParams.
                if (r.errorCode != 0)
                {
                    String message = "设置解锁失败" + "\t" + r.errorText;
                    SetCurrentStatus(message);
                }
                else
                {//成功了
                    String message = "设置解锁成功" + "\t" + r.errorText;
                    SetCurrentStatus(message);
                }

                RefreshDeviceParams();
            }   // if (comm == ENUM_COMMAND_DigiTHPGen2.GET_MEASVALUE)
        }

        /// <summary>
        /// Builds the one-line connection summary. Each lookup scans a Constant list for the entry
        /// whose value matches the stored setting and keeps that entry's display name. When nothing
        /// matches, the loop ends on the last entry and that entry's name is shown. Parity and stop
        /// bits are compared through an int cast.
        /// </summary>
        private void setCommParams()
        {
            byte modbusAddress = (byte)this.deviceCommParams.modbusAddress;
            String portName = this.deviceCommParams.commPort;

            DataItem item = null;
            for (int i = 0; i < Constant.commBaudrate.Count; i++)
            {
                item = (DataItem)Constant.commBaudrate[i];
                if (item.value == deviceCommParams.commBaudrate)
                    break;
            }
            String baudrate = item.name;

            for (int i = 0; i < Constant.commProtocol.Count; i++)
            {
                item = (DataItem)Constant.commProtocol[i];
                if (item.value == deviceCommParams.commProtocol)
                    break;
            }
            String protocol = item.name;

            for (int i = 0; i < Constant.commDatabits.Count; i++)
            {
                item = (DataItem)Constant.commDatabits[i];
                if (item.value == deviceCommParams.commDatabits)
                    break;
            }
            String databits = item.name;

            for (int i = 0; i < Constant.commParity.Count; i++)
            {
                item = (DataItem)Constant.commParity[i];
                if (item.value == (int)deviceCommParams.commParity)
                    break;
            }
            String parity = item.name;

            for (int i = 0; i < Constant.commStopbits.Count; i++)
            {
                item = (DataItem)Constant.commStopbits[i];
                if (item.value == (int)deviceCommParams.commStopbits)
                    break;
            }
            String stopbits = item.name;

            // Arguments go in this order: address, protocol, port, baud, data bits, parity, stop
            // bits; the resource format string decides how they appear.
            String s = String.Format(Resources.ResourceManager.GetString("INFO_DEVICE_COMM_INFO"),
                modbusAddress, protocol, portName, baudrate, databits, parity, stopbits);

            textBoxCommParams.Text = s;
        }

        #region "Device Info"

        private void buttonGetDeviceInfo_Click(object sender, EventArgs e)
        {
            // Each button-driven read or write checks IsRunning first, because the private helpers
            // dereference commService, which is null while communication is stopped.
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetDeviceInfo();
        }

        /// <summary>
        /// Queues a name and version read; Message decodes the reply into textBoxDeviceInfo.
        /// </summary>
        private void GetDeviceInfo()
        {
            CommRequest req = new CommRequest();
            req.command = (int)ENUM_COMMAND_DigiTHPGen2.GET_DEVICE_NAMEVERSION;
            this.commService.AddUserRequest(req);
        }

        #endregion "Device Info"

        #region "Module Info"

        private void buttonGetModInfo_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetModInfo();
        }

        /// <summary>
        /// Queues a module-info read of manufacture date, time and serial number.
        /// </summary>
        private void GetModInfo()
        {
            CommRequest req = new CommRequest();
            req.command = (int)ENUM_COMMAND_DigiTHPGen2.GET_MODINFO;
            this.commService.AddUserRequest(req);
        }

        #endregion "Module Info"

        #region "USART"

        private void buttonGetUsart_Click(object sender, EventArgs e)
        {//GET
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetUsart();
        }

        private void GetUsart()
        {//GET
            CommRequest req = new CommRequest();
            req.command = (int)ENUM_COMMAND_DigiTHPGen2.GET_USART;
            this.commService.AddUserRequest(req);
        }

        /// <summary>
        /// Builds eight registers in the order GET_USART returns them. Address, response delay and
        /// active output interval must parse as ushort; the last two are capped at 250, so 0 to 250
        /// is accepted and 251 is refused. Each rejection shows a message and returns before the
        /// request is queued.
        /// </summary>
        private void buttonSetUsart_Click(object sender, EventArgs e)
        {//SET
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest req = new CommRequest();
            req.command = (int)ENUM_COMMAND_DigiTHPGen2.SET_USART;
            // req.data is filled in place, and the request is queued only at the end, so an early
            // return sends nothing.
            IList<DataUnion> data = req.data;

            ushort t1 = 0;
            DataUnion du;

            String sUsartAddress = textBoxUsartAddress.Text.Trim();
            try
            {
                t1 = ushort.Parse(sUsartAddress);
            }
            catch (Exception e1)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }

            du = new DataUnion();
            du.USHORT16_0 = t1;
            data.Add(du);//设备地址

            // Coded settings are sent as the Value of the selected combo entry, narrowed to 16
            // bits.
            t1 = (ushort)(int)comboBoxUsartBaudrate.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = t1;
            data.Add(du);//设备波特率

            t1 = (ushort)(int)comboBoxUsartProtocol.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = t1;
            data.Add(du);//设备通信协议

            t1 = (ushort)(int)comboBoxUsartParity.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = t1;
            data.Add(du);//设备校验

            t1 = (ushort)(int)comboBoxUsartDataBits.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = t1;
            data.Add(du);//设备数据位

            t1 = (ushort)(int)comboBoxUsartStopBits.SelectedValue;
            du = new DataUnion();
            du.USHORT16_0 = t1;
            data.Add(du);//设备停止位

            String sRespDelay = textBoxUsartResponseDelay.Text.Trim();
            try
            {
                t1 = ushort.Parse(sRespDelay);
                if (t1 > 250)
                {
                    MessageBox.Show(Resources.ResourceManager.GetString("VALIDATE_RESPONSEDELAY"));
                    return;
                }
            }
            catch (Exception e1)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            du = new DataUnion();
            du.USHORT16_0 = t1;
            data.Add(du);//串口应答延时

            String sActOutputInterval = textBoxUsartActiveOutputInterval.Text.Trim();
            try
            {
                t1 = ushort.Parse(sActOutputInterval);
                if (t1 > 250)
                {
                    MessageBox.Show(Resources.ResourceManager.GetString("VALIDATE_ACTIVEOUTPUTINTERVAL"));
                    return;
                }
            }
            catch (Exception e1)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            du = new DataUnion();
            du.USHORT16_0 = t1;
            data.Add(du);//主动输出周期

            this.commService.AddUserRequest(req);
        }

        #endregion "USART"

        #region "ModInfo"

        private void buttonFillModInfo_Click(object sender, EventArgs e)
        {
            FillModInfo();
        }

        /// <summary>
        /// Stamps the module-info boxes with the current local date and time and advances the
        /// serial number. An empty box starts from 1068 and becomes 1069, a number n becomes n+1,
        /// and text that does not parse as ushort is reset to 1068 without incrementing.
        /// </summary>
        private void FillModInfo()
        {
            DateTime t = DateTime.Now;
            textBoxDeviceManuDate.Text = String.Format("{0}-{1}-{2}", t.Year, t.Month, t.Day);
            textBoxDeviceManuTime.Text = String.Format("{0}:{1}", t.Hour, t.Minute);

            String s = textBoxDeviceSerNo.Text.Trim();
            if (s.Equals(""))
            {
                textBoxDeviceSerNo.Text = s = "1068";
            }
            try
            {
                int i = ushort.Parse(s);
                i++;
                textBoxDeviceSerNo.Text = i.ToString();
            }
            catch (Exception ex)
            {
                textBoxDeviceSerNo.Text = s = "1068";
            }
        }

        private void buttonSetModInfo_Click(object sender, EventArgs e)
        {
            SetModInfo();
        }

        /// <summary>
        /// Parses the date as year-month-day and the time as hour:minute, the forms FillModInfo
        /// writes and the GET_MODINFO branch displays. They are packed the way that branch unpacks
        /// them, so month 3 and day 15 become 3*256+15 = 783. The four registers are year,
        /// month/day, hour/minute and serial number.
        /// </summary>
        private void SetModInfo()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest req = new CommRequest();
            req.command = (int)ENUM_COMMAND_DigiTHPGen2.SET_MODINFO;
            IList<DataUnion> data = req.data;

            ushort year, month, day, hour, minute, serNo;
            String s = textBoxDeviceManuDate.Text.Trim();
            String[] splits = s.Split('-');
            year = ushort.Parse(splits[0]);
            month = ushort.Parse(splits[1]);
            day = ushort.Parse(splits[2]);
            s = textBoxDeviceManuTime.Text.Trim();
            splits = s.Split(':');
            hour = ushort.Parse(splits[0]);
            minute = ushort.Parse(splits[1]);
            serNo = ushort.Parse(textBoxDeviceSerNo.Text.Trim());

            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = year;
            data.Add(du);//year

            du = new DataUnion();
            du.USHORT16_0 = (ushort)(month * 256 + day);
            data.Add(du);//month day

            du = new DataUnion();
            du.USHORT16_0 = (ushort)(hour * 256 + minute);
            data.Add(du);//hour minute

            du = new DataUnion();
            du.USHORT16_0 = serNo;
            data.Add(du);//serial number

            this.commService.AddUserRequest(req);
        }

        #endregion "ModInfo"

        /// <summary>
        /// Queues the same full refresh as the refresh-all button.
        /// </summary>
        private void buttonGetChnlParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            RefreshDeviceParams();
        }

        /// <summary>
        /// Asks the service to stop, then drops the reference so IsRunning turns false at once; the
        /// worker thread is not waited for. When already stopped, only the buttons, parameters and
        /// progress bar are reset.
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
        /// Running means a service object exists, not that the device has answered.
        /// </summary>
        public bool IsRunning()
        {
            if (commService != null)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Maps the focused Win32 handle back to its control, or returns null when no window of
        /// this thread has focus.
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
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetMSV();
        }

        /// <summary>
        /// Integer measurement read, queued through AddCommonRequest like the float read, unlike
        /// the configuration requests.
        /// </summary>
        private void GetMSV()
        {
            CommRequest req = new CommRequest();
            req.command = (int)ENUM_COMMAND_DigiTHPGen2.GET_MEASVALUE;
            this.commService.AddCommonRequest(req);
        }

        /// <summary>
        /// Float measurement read, the one RefreshDeviceParams uses.
        /// </summary>
        private void GetMSVFloat()
        {
            CommRequest req = new CommRequest();
            req.command = (int)ENUM_COMMAND_DigiTHPGen2.GET_MEASVALUE_FLOAT;
            this.commService.AddCommonRequest(req);
        }

        private void buttonRefreshAllParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            RefreshDeviceParams();
        }

        private void buttonUnlock_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            SetDebugEnablePassword();
        }

        /// <summary>
        /// Sends the two unlock words from DigiTHPGen2DataModel as two registers; the reply
        /// triggers a full refresh.
        /// </summary>
        private void SetDebugEnablePassword()
        {
            CommRequest req = new CommRequest();
            req.command = (int)ENUM_COMMAND_DigiTHPGen2.SET_DEBUGENABLE_PASSWORD;
            IList<DataUnion> data = req.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = DigiTHPGen2DataModel.DEBUGENABLE_PASSWORD1;
            data.Add(du);//Password1
            du = new DataUnion();
            du.USHORT16_0 = DigiTHPGen2DataModel.DEBUGENABLE_PASSWORD2;
            data.Add(du);//Password2
            this.commService.AddUserRequest(req);
        }

        private void ButtonGetUserConfig_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetUserConfig();
        }

        /// <summary>
        /// Queues a read of the temperature unit and user offset.
        /// </summary>
        private void GetUserConfig()
        {
            CommRequest req = new CommRequest();
            req.command = (int)ENUM_COMMAND_DigiTHPGen2.GET_USERCONFIG_TEMPUNIT;
            this.commService.AddUserRequest(req);
        }

        private void ButtonSetUserConfig_Click(object sender, EventArgs e)
        {
            SetUserConfig();
        }

        /// <summary>
        /// The offset must parse as a float from -10 to 10 inclusive. It is sent in rounded
        /// hundredths as a signed value in a 16-bit register, so -1.25 becomes -125 and is stored
        /// as 65411. The unit register goes first, matching the order in which the GET reply is
        /// read.
        /// </summary>
        private void SetUserConfig()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            float t1;
            try
            {
                t1 = float.Parse(textBoxTempUserCalib.Text.Trim());
                if (t1 < -10
                    || t1 > 10)
                {
                    MessageBox.Show(ResourcesDigiTHPGen2.ResourceManager.GetString("VALIDATE_TEMPCORRECTION_RANGE"));
                    return;
                }
                t1 = t1 * 100;
            }
            catch (Exception e1)
            {
                MessageBox.Show(ResourcesDigiTHPGen2.ResourceManager.GetString("VALIDATE_TEMPCORRECTION_INPUT"));
                return;
            }

            CommRequest req = new CommRequest();
            req.command = (int)ENUM_COMMAND_DigiTHPGen2.SET_USERCONFIG_TEMPUNIT;
            IList<DataUnion> data = req.data;
            DataUnion du;

            du = new DataUnion();
            du.USHORT16_0 = (ushort)(int)comboBoxTempUnit.SelectedValue;
            data.Add(du);     //温度单位

            du = new DataUnion();
            du.USHORT16_0 = (ushort)(short)Math.Round(t1);
            data.Add(du);     //温度校准

            this.commService.AddUserRequest(req);
        }

        private void ButtonGetSN_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetSN();
        }

        /// <summary>
        /// Queues a read of the eight-character user tag shown in textBoxSN.
        /// </summary>
        private void GetSN()
        {
            CommRequest req = new CommRequest();
            req.command = (int)ENUM_COMMAND_DigiTHPGen2.GET_USERTAG;
            this.commService.AddUserRequest(req);
        }

        private void ButtonSetSN_Click(object sender, EventArgs e)
        {
            SetSN();
        }

        /// <summary>
        /// The tag must be exactly eight characters; each pair is packed high byte then low byte
        /// into one of four registers, so 'A','B' gives 0x4142. The byte cast keeps only the low 8
        /// bits of each char, so only single-byte characters come back unchanged through
        /// GET_USERTAG.
        /// </summary>
        private void SetSN()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            String s = textBoxSN.Text;
            if (s.Length != 8)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("VALIDATE_USERTAG_FAIL"));
                return;
            }
            char[] ca = s.ToCharArray();
            short[] da = new short[4];
            da[0] = (short)((byte)ca[0] * 256 + (byte)ca[1]);
            da[1] = (short)((byte)ca[2] * 256 + (byte)ca[3]);
            da[2] = (short)((byte)ca[4] * 256 + (byte)ca[5]);
            da[3] = (short)((byte)ca[6] * 256 + (byte)ca[7]);
            CommRequest req = new CommRequest();
            req.command = (int)ENUM_COMMAND_DigiTHPGen2.SET_USERTAG;
            IList<DataUnion> data = req.data;
            DataUnion du;
            for (int i = 0; i < 4; i++)
            {
                du = new DataUnion();
                du.USHORT16_0 = (ushort)da[i];
                data.Add(du);
            }

            this.commService.AddUserRequest(req);
        }

        /// <summary>
        /// With communication stopped commService is null, so only a notice is shown.
        /// </summary>
        private void ButtonGetSensorType_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetSensorType();
        }

        private void GetSensorType()
        {
            CommRequest req = new CommRequest();
            req.command = (int)ENUM_COMMAND_DigiTHPGen2.GET_SENSORTYPE;
            this.commService.AddUserRequest(req);
        }

        private void ButtonSetSensorType_Click(object sender, EventArgs e)
        {
            SetSensorType();
        }

        /// <summary>
        /// Sends the selected sensor type code as one register; the reply handler reads it back.
        /// </summary>
        private void SetSensorType()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest req = new CommRequest();
            req.command = (int)ENUM_COMMAND_DigiTHPGen2.SET_SENSORTYPE;
            IList<DataUnion> data = req.data;
            DataUnion du;

            du = new DataUnion();
            du.USHORT16_0 = (ushort)(int)comboBoxSensorType.SelectedValue;
            data.Add(du);

            this.commService.AddUserRequest(req);
        }

        private void ButtonGetTempSensor_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetTempSensor();
        }

        private void GetTempSensor()
        {
            CommRequest req = new CommRequest();
            req.command = (int)ENUM_COMMAND_DigiTHPGen2.GET_TEMPSENSOR;
            this.commService.AddUserRequest(req);
        }

        private void ButtonSetTempSensor_Click(object sender, EventArgs e)
        {
            SetTempSensor();
        }

        /// <summary>
        /// Sends the selected temperature sensor code as one register; the reply handler reads it
        /// back.
        /// </summary>
        private void SetTempSensor()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest req = new CommRequest();
            req.command = (int)ENUM_COMMAND_DigiTHPGen2.SET_TEMPSENSOR;
            IList<DataUnion> data = req.data;
            DataUnion du;

            du = new DataUnion();
            du.USHORT16_0 = (ushort)(int)comboBoxTempSensor.SelectedValue;
            data.Add(du);

            this.commService.AddUserRequest(req);
        }

        /// <summary>
        /// Queues the sensor type write and then the temperature sensor write. Each helper checks
        /// IsRunning on its own, so while stopped the notice appears twice.
        /// </summary>
        private void ButtonSetAll1_Click(object sender, EventArgs e)
        {
            SetSensorType();
            SetTempSensor();

        }
    }
}
