/*
 * Drives a configuration panel for a temperature-measuring device. Button handlers read and check
 * the form fields, pack them as 16-bit words into CommRequest objects and queue them on a
 * CommSrviceDigiTEMP, whose DoWork loop runs on its own thread. Replies come back through the
 * service's MessageSend event. _subthread_MessageSend moves them onto the UI thread, and Message
 * decodes them into the controls. After each write command, Message queues the matching read so
 * the form shows what the device stored. The commService field is the only running flag: the Start
 * handler creates it, Stop clears it, and helpers such as GetUsart rely on their callers'
 * IsRunning guard.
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
using Com.DrasaRen.SensorOneSet.GUI;
using System.IO.Ports;
using Modbus.Device;
using Modbus.Utility;

namespace Com.DrasaRen.SensorOneSet.GUI.DigiTEMP {
    public partial class UCDigiTEMP : UserControl, ICommController {
        /// <summary>
        /// Has the same signature as Message, so _subthread_MessageSend can wrap Message in it and
        /// pass it to Control.Invoke.
        /// </summary>
        public delegate void MessageHandler(MessageEventArgs e);

        /// <summary>
        /// Win32 GetFocus returns the handle of the window that has keyboard focus on the calling
        /// thread, or a zero handle if there is none.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        internal static extern IntPtr GetFocus();

        /// <summary>
        /// Assigning through this property also rebuilds the read-only connection summary in
        /// textBoxCommParams through setCommParams. Assigning the public field directly does not.
        /// </summary>
        public DeviceCommParams DeviceCommParams {
            get {
                return this.deviceCommParams;
            }
            set {
                this.deviceCommParams = value;
                this.setCommParams();
            }
        }

        /// <summary>
        /// Holds the connection settings of the current session. The Start handler fills it and
        /// Stop resets it to null, so each new start picks its settings again.
        /// </summary>
        public DeviceCommParams deviceCommParams = null;
        /// <summary>
        /// Non-null exactly while a session is running. IsRunning reads only this field, and every
        /// request helper dereferences it.
        /// </summary>
        private CommSrviceDigiTEMP commService = null;

        public UCDigiTEMP() {
            InitializeComponent();
            // Registers the control with the shared port manager. The port manager is how
            // StopAllCommController can later reach this instance's Stop.
            CommPortManager.GetInstance().AddCloseableWindow(this);
        }

        /// <summary>
        /// Starts a session. It first stops every other registered controller so only one session
        /// talks to the port. Then it takes settings from GlobalData or from a dialog, starts the
        /// worker thread and queues the initial reads.
        /// </summary>
        private void buttonStartComm_Click(object sender, EventArgs e) {
            CommPortManager.GetInstance().StopAllCommController();
            // The globally selected settings are consumed once. Clearing the global means a later
            // start without a new selection falls back to the dialog.
            deviceCommParams = GlobalData.SelectedDeviceCommParams;
            GlobalData.SelectedDeviceCommParams = null;
            if (deviceCommParams == null) {
                FormDeviceCommParams fdcp = new FormDeviceCommParams();
                // If the user cancels the dialog, the method returns before any service or thread
                // is created, so IsRunning stays false.
                if (DialogResult.OK == fdcp.ShowDialog()) {
                    deviceCommParams = fdcp.deviceCommParams;
                    setCommParams();
                } else {
                    return;
                }
            }

            // The service is created and subscribed before its thread starts, so no reply raised
            // by DoWork can be missed.
            commService = new CommSrviceDigiTEMP(deviceCommParams);
            commService.MessageSend += new CommSrviceDigiTEMP.MessageEventHandler(_subthread_MessageSend);
            Thread workerThread = new Thread(new ThreadStart(commService.DoWork));

            //Get current UI Culture Info since that its different from the thread culture.
            int pref = Properties.Settings.Default.LANGUAGE_IDX;
            // Preference index 0 gives the worker the zh-CN UI culture. Any other index gives it
            // en-US.
            if (pref == 0) {
                workerThread.CurrentUICulture = new CultureInfo("zh-CN");
            } else {
                workerThread.CurrentUICulture = new CultureInfo("en-US");
            }

            workerThread.Name = "CommServiceDigiTEMP";
            // The empty loop below blocks until the thread reports alive. After that,
            // RefreshDeviceParams queues requests on a service whose loop is already running.
            workerThread.Start();
            while (!workerThread.IsAlive);

            // commService is already set at this point, so the helpers called here can queue
            // without their own guard.
            RefreshDeviceParams();
            buttonStartComm.Enabled = false;
            buttonStopComm.Enabled = true;
            progressBar.Style = ProgressBarStyle.Marquee;
        }

        /// <summary>
        /// Queues six reads in this order: module info, name and version, serial settings, measured
        /// value, user configuration and user tag. Each answer arrives separately in Message.
        /// Sensor type, temperature sensor and factory raw values are not part of this refresh.
        /// </summary>
        private void RefreshDeviceParams() {
            GetModInfo();
            GetDeviceInfo();
            GetUsart();
            GetMSV();
            GetUserConfig();
            GetSN();
        }

        private void buttonStopComm_Click(object sender, EventArgs e) {
            Stop();
        }

        /// <summary>
        /// Binds every combo box to its DigiTEMPDataModel list, using Name as the shown text and
        /// Value as SelectedValue. Message later selects entries by the integer the device returns.
        /// </summary>
        private void UCDigiTEMP_Load(object sender, EventArgs e) {
            comboBoxUsartProtocol.DataSource = DigiTEMPDataModel.commProtocol;
            comboBoxUsartProtocol.DisplayMember = "Name";
            comboBoxUsartProtocol.ValueMember = "Value";
            comboBoxUsartBaudrate.DataSource = DigiTEMPDataModel.commBaudrate;
            comboBoxUsartBaudrate.DisplayMember = "Name";
            comboBoxUsartBaudrate.ValueMember = "Value";
            comboBoxUsartDataBits.DataSource = DigiTEMPDataModel.commDatabits;
            comboBoxUsartDataBits.DisplayMember = "Name";
            comboBoxUsartDataBits.ValueMember = "Value";
            // SelectedIndex -1 leaves the box blank until the device reports a value. Without it
            // the first list entry would look like a value read from the device. Protocol and baud
            // rate are not reset this way.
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
            // The initial state is idle: only Start is enabled and the progress bar is static. The
            // Start handler switches the bar to Marquee.
            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            progressBar.Style = ProgressBarStyle.Blocks;
            // The factory section and the manufacturing fields start hidden or disabled, and
            // nothing in this class shows or enables them again.
            groupBoxFactoryConfig.Visible = false;
            textBoxDeviceManuDate.Enabled = false;
            textBoxDeviceManuTime.Enabled = false;
            textBoxDeviceSerNo.Enabled = false;
            buttonFillModInfo.Visible = false;
            buttonSetModInfo.Visible = false;
        }

        /// <summary>
        /// Runs on the worker thread. Invoke blocks it until Message has finished on the UI thread.
        /// Any exception thrown during the Invoke, including one raised inside Message, is
        /// discarded, so a failed update only leaves the form unchanged.
        /// </summary>
        private void _subthread_MessageSend(object sender, MessageEventArgs e) {
            try {
                MessageHandler method = new MessageHandler(this.Message);
                this.Invoke(method, new object[] { e });
            } catch (Exception) {
                // Do nothing
            }
        }

        /// <summary>
        /// Used for write results. The timestamped status line is both stored in the status box and
        /// shown in a modal box.
        /// </summary>
        private void SetCurrentStatusAndShowMessage(string message) {
            textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
            MessageBox.Show(textBoxCurrentStatus.Text);
        }

        private void SetCurrentStatus(string message) {
            textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
        }

        // 非空间方法，通常通过invoke调用
        public void Message(MessageEventArgs e) {
            CommResponse r = e.commRespose;

            // The service reports the command as a plain number. Casting it back selects the case
            // below. A number with no case only changes the status colour.
            ENUM_COMMAND_DigiTEMP cmd = (ENUM_COMMAND_DigiTEMP)r.command;
            // The colour is set before any case runs, so it reflects the error code of the most
            // recent response of any kind.
            if (r.errorCode != 0) {
                this.textBoxCurrentStatus.BackColor = Color.Red;
            } else {
                this.textBoxCurrentStatus.BackColor = Color.LightGreen;
            }
            switch (cmd) {
                case ENUM_COMMAND_DigiTEMP.GET_MEASVALUE:
                    if (r.errorCode != 0) {
                        string str_read_measvalue_fail = Properties.Resources.INFO_GET_MEASVALUE_FAIL;
                        SetCurrentStatus(str_read_measvalue_fail + "\t" + r.errorText);
                        return;
                    } else {
                        
                        // The device sends the temperature in hundredths as a signed word. For
                        // example, 2345 is shown as 23.45 and -150 as -1.5.
                        short s = r.data[0].SHORT16_0;
                        this.textBoxMSVTemp.Text = ((float)s/100d).ToString();

                        SetCurrentStatus(Properties.Resources.INFO_GET_MEASVALUE_OK + "\t" + r.errorText);
                        return;
                    }
                case ENUM_COMMAND_DigiTEMP.GET_USERCONFIG_TEMPUNIT:
                    if (r.errorCode != 0) {
                        string str_get_userconfig_fail = Properties.ResourcesDigiTEMP.INFO_GET_USERCONFIG_FAIL;
                        SetCurrentStatus(str_get_userconfig_fail + "\t" + r.errorText);
                        return;
                    } else {
                        // The first word is the unit code and selects the combo entry with that
                        // Value. Any code other than the Celsius and Fahrenheit constants shows K.
                        UInt16 tempUnit=r.data[0].USHORT16_0;
                        comboBoxTempUnit.SelectedValue = (int)tempUnit;
                        if(tempUnit == DigiTEMPDataModel.CONST_TEMPUNIT_C) {
                            labelTempUnit.Text = "℃";
                        } else if(tempUnit == DigiTEMPDataModel.CONST_TEMPUNIT_F) {
                            labelTempUnit.Text = "℉";
                        } else {
                            labelTempUnit.Text = "K";
                        }

                        // The calibration offset arrives as an unsigned word and is reinterpreted
                        // as signed hundredths. For example, 65286 becomes -250, which is shown as
                        // -2.5. This is the reverse of the packing in SetUserConfig.
                        Int16 s = (Int16)r.data[1].USHORT16_0;
                        this.textBoxTempUserCalib.Text = ((float)s/100d).ToString();

                        SetCurrentStatus(Properties.ResourcesDigiTEMP.INFO_GET_USERCONFIG_OK + "\t" + r.errorText);
                        return;
                    }
                // Shows the result either way, then queues a fresh read. The combo box and offset
                // field then show the stored values rather than what was typed.
                case ENUM_COMMAND_DigiTEMP.SET_USERCONFIG_TEMPUNIT:
                    if (r.errorCode != 0) {
                        string str_set_userconfig_fail = Properties.ResourcesDigiTEMP.INFO_SET_USERCONFIG_FAIL + "\t" + r.errorText;
                        MessageBox.Show(str_set_userconfig_fail);
                        SetCurrentStatus(str_set_userconfig_fail);
                    } else {
                        string str_set_userconfig_ok = Properties.ResourcesDigiTEMP.INFO_SET_USERCONFIG_OK + "\t" + r.errorText;
                        MessageBox.Show(str_set_userconfig_ok);
                        SetCurrentStatus(str_set_userconfig_ok);
                    }
                    GetUserConfig();
                    return;
                case ENUM_COMMAND_DigiTEMP.GET_SENSORTYPE:
                    if (r.errorCode != 0) {
                        string str_get_sensortype_fail = "读取传感器类型失败\t"+r.errorText;
                        SetCurrentStatus(str_get_sensortype_fail);
                        return;
                    } else {
                        SetCurrentStatus("读取传感器类型成功\t" + r.errorText);
                        UInt16 sensorType = r.data[0].USHORT16_0;
                        comboBoxSensorType.SelectedValue = (int)sensorType;
                        return;
                    }

                // As with the other write cases, success and failure both end in a read-back.
                // GetSensorType replaces the combo selection with the device's value.
                case ENUM_COMMAND_DigiTEMP.SET_SENSORTYPE:
                    if (r.errorCode != 0) {
                        string str_set_sensortype_fail = "设置传感器类型失败\t" + r.errorText;
                        MessageBox.Show(str_set_sensortype_fail);
                        SetCurrentStatus(str_set_sensortype_fail);
                    } else {
                        string str_set_sensortype_ok = "设置传感器类型成功\t" + r.errorText;
                        MessageBox.Show(str_set_sensortype_ok);
                        SetCurrentStatus(str_set_sensortype_ok);
                    }
                    GetSensorType();
                    return;
                case ENUM_COMMAND_DigiTEMP.GET_TEMPSENSOR:
                    if (r.errorCode != 0) {
                        string str_get_tempsensor_fail = "读取温度传感器失败\t" + r.errorText;
                        SetCurrentStatus(str_get_tempsensor_fail);
                        return;
                    } else {
                        SetCurrentStatus("读取温度传感器成功\t" + r.errorText);
                        UInt16 sensorType = r.data[0].USHORT16_0;
                        comboBoxTempSensor.SelectedValue = (int)sensorType;
                        return;
                    }

                case ENUM_COMMAND_DigiTEMP.SET_TEMPSENSOR:
                    if (r.errorCode != 0) {
                        string str_set_tempsensor_fail = "设置温度传感器失败\t" + r.errorText;
                        MessageBox.Show(str_set_tempsensor_fail);
                        SetCurrentStatus(str_set_tempsensor_fail);
                    } else {
                        string str_set_tempsensor_ok = "设置温度传感器成功\t" + r.errorText;
                        MessageBox.Show(str_set_tempsensor_ok);
                        SetCurrentStatus(str_set_tempsensor_ok);
                    }
                    GetTempSensor();
                    return;

                // Three words come back. The first two are signed hundredths, shown as degrees,
                // and the third is shown as the raw integer.
                case ENUM_COMMAND_DigiTEMP.GET_FACTORYRAWAD:
                    if (r.errorCode != 0) {
                        string str_get_tempsensor_fail = "读取工厂原始AD失败\t" + r.errorText;
                        SetCurrentStatus(str_get_tempsensor_fail);
                        return;
                    } else {
                        SetCurrentStatus("读取工厂原始AD成功\t" + r.errorText);
                        Int16 s = r.data[0].SHORT16_0;
                        this.textBoxTempSHT40.Text = ((float)s/ 100d).ToString();
                        s = r.data[1].SHORT16_0;
                        this.textBoxTempNTC.Text = ((float)s / 100d).ToString();
                        s = r.data[2].SHORT16_0;
                        this.textBoxTempNTCRawAD.Text = s.ToString();
                        return;
                    }

                case ENUM_COMMAND_DigiTEMP.GET_DEVICE_NAMEVERSION:
                    if (r.errorCode != 0) {
                        string str_get_device_nameversion_fail = Properties.Resources.INFO_GET_DEVICE_NAMEVERSION_FAIL;
                        SetCurrentStatus(str_get_device_nameversion_fail + "\t" + r.errorText);
                        return;
                    } else {
                        string str_get_device_nameversion_ok = Properties.Resources.INFO_GET_DEVICE_NAMEVERSION_OK;
                        SetCurrentStatus(str_get_device_nameversion_ok + "\t" + r.errorText);

                        // The response words are copied in order into a signed buffer. Index 0 is
                        // the product series, 1 is the sub-product, 2 is the software version and
                        // 3 is the hardware version.
                        short[] buf = new short[DigiTEMPDataModel.MBR_DEVICE_NAMEVERSION_NUM];
                        IList<DataUnion> rData = r.data;
                        for(int i = 0; i < rData.Count; i++) {
                            DataUnion data = rData[i];
                            buf[i] = data.SHORT16_0;
                        }
                        short MainProd = buf[0];
                        ushort SubProd = (ushort)buf[1];
                        short SWVer = buf[2];
                        short HWVer = buf[3];

                        string s;
                        // Only the known series combined with the known sub-product gives the
                        // device name. Every other pair is reported as unknown, but the versions
                        // are still appended.
                        if(MainProd == DigiTEMPDataModel.MODULEINFO_PRODUCT_SERIES) {
                            switch(SubProd) {
                                case DigiTEMPDataModel.MODULEINFO_PRODUCT:
                                    s = Constant.CONST_DEVICE_DIGITEMP;
                                    break;
                                default:
                                    s = Properties.Resources.INFO_UNKNOWN_DEVICE;
                                    break;
                            }
                        } else {
                            s = Properties.Resources.INFO_UNKNOWN_DEVICE;
                        }
                        s += " ";
                        s += "Ver";
                        // Each version word holds the major number in the high byte and the minor
                        // number in the low byte. For example, 258 gives 258/256 = 1 and 258%256 =
                        // 2, shown as "1.2".
                        string temp = String.Format("{0}.{1}", buf[2] / 256, buf[2] % 256);
                        s += temp;
                        s += " ";
                        temp = String.Format("{0}.{1}", buf[3] / 256, buf[3] % 256);
                        s += temp;
                        this.textBoxDeviceInfo.Text = s;

                        return;
                    }
                case ENUM_COMMAND_DigiTEMP.GET_MODINFO:
                    if (r.errorCode != 0) {
                        string str_read_modinfo_fail = Properties.Resources.INFO_GET_MODINFO_FAIL;
                        SetCurrentStatus(str_read_modinfo_fail + "\t" + r.errorText);
                        return;
                    } else {
                        string str_read_modinfo_ok = Properties.Resources.INFO_GET_MODINFO_OK;
                        SetCurrentStatus(str_read_modinfo_ok + "\t" + r.errorText);
                        // The words hold the year, then month*256 + day, then hour*256 + minute,
                        // then the serial number. For example, 777 splits into 3 and 9. SetModInfo
                        // packs the same layout.
                        short[] buf = new short[DigiTEMPDataModel.MBR_D_MODINFO_NUM + 1];
                        IList<DataUnion> rData = r.data;
                        for(int i = 0; i < rData.Count; i++) {
                            DataUnion data = rData[i];
                            buf[i] = data.SHORT16_0;
                        }
                        string s = String.Format("{0}-{1}-{2}", buf[0], buf[1] / 256, buf[1] % 256);
                        textBoxDeviceManuDate.Text = s;
                        s = String.Format("{0}:{1}", buf[2] / 256, buf[2] % 256);
                        textBoxDeviceManuTime.Text = s;
                        Int16 ss = buf[3];
                        // The serial number word is shown as a signed value, so words above 32767
                        // appear negative.
                        textBoxDeviceSerNo.Text = ss.ToString();
                        return;
                    }
                case ENUM_COMMAND_DigiTEMP.SET_MODINFO:
                    if (r.errorCode != 0) {
                        string str_set_modinfo_fail = Properties.Resources.INFO_SET_MODINFO_FAIL;
                        this.SetCurrentStatusAndShowMessage(str_set_modinfo_fail + "\t" + r.errorText);
                    } else {
                        string str_set_modinfo_ok = Properties.Resources.INFO_SET_MODINFO_OK;
                        this.SetCurrentStatusAndShowMessage(str_set_modinfo_ok + "\t" + r.errorText);
                    }
                    GetModInfo();
                    return;

                case ENUM_COMMAND_DigiTEMP.GET_USART:
                    if (r.errorCode != 0) {
                        string str_get_usart_fail = Properties.Resources.INFO_GET_USART_FAIL;
                        SetCurrentStatus(str_get_usart_fail + "\t" + r.errorText);
                        return;
                    } else {
                        string str_get_usart_ok = Properties.Resources.INFO_GET_USART_OK;
                        SetCurrentStatus(str_get_usart_ok + "\t" + r.errorText);

                        // The word order is address, baud rate, protocol, parity, data bits, stop
                        // bits, response delay and active output interval. buttonSetUsart_Click
                        // must add its words in exactly this order.
                        short[] buf = new short[DigiTEMPDataModel.MBR_USART_NUM + 1];
                        IList<DataUnion> rData = r.data;
                        for(int i = 0; i < rData.Count; i++) {
                            DataUnion data = rData[i];
                            buf[i] = data.SHORT16_0;
                        }
                        this.textBoxUsartAddress.Text = buf[0].ToString();
                        // The codes select combo entries by Value. A code with no matching entry
                        // leaves that combo box unchanged.
                        this.comboBoxUsartBaudrate.SelectedValue = (int)buf[1];
                        this.comboBoxUsartProtocol.SelectedValue = (int)buf[2];
                        this.comboBoxUsartParity.SelectedValue = (int)buf[3];
                        this.comboBoxUsartDataBits.SelectedValue = (int)buf[4];
                        this.comboBoxUsartStopBits.SelectedValue = (int)buf[5];
                        this.textBoxUsartResponseDelay.Text = buf[6].ToString();
                        this.textBoxUsartActiveOutputInterval.Text = buf[7].ToString();

                        return;
                    }
                case ENUM_COMMAND_DigiTEMP.SET_USART:
                    if (r.errorCode != 0) {
                        string str_set_usart_fail = Properties.Resources.INFO_SET_USART_FAIL;
                        this.SetCurrentStatusAndShowMessage(str_set_usart_fail + "\t" + r.errorText);
                    } else {
                        string str_set_usart_ok = Properties.Resources.INFO_SET_USART_OK;
                        this.SetCurrentStatusAndShowMessage(str_set_usart_ok + "\t" + r.errorText);
                    }
                    GetUsart();
                    return;

                case ENUM_COMMAND_DigiTEMP.GET_USERTAG:
                    if (r.errorCode != 0) {
                        string str_read_usertag_fail = Properties.Resources.INFO_GET_USERTAG_FAIL;
                        SetCurrentStatus(str_read_usertag_fail + "\t" + r.errorText);
                        return;
                    } else {
                        string str_read_usertag_ok = Properties.Resources.INFO_GET_USERTAG_OK;
                        SetCurrentStatus(str_read_usertag_ok + "\t" + r.errorText);
                        // The tag is four words, each carrying two characters, high byte first.
                        // For example, 16706 = 0x4142 gives "AB". This reverses the packing in
                        // SetSN.
                        ushort[] buf = new ushort[DigiTEMPDataModel.MBR_USERTAG_NUM+1];
                        IList<DataUnion> rData = r.data;
                        for (int i = 0; i < rData.Count; i++) {
                            DataUnion data = rData[i];
                            buf[i] =(ushort) data.SHORT16_0;
                        }
                        char[] charValue = new char[8] { (char)(buf[0] >> 8), (char)(buf[0] & 255),
                            (char)(buf[1] >> 8), (char)(buf[1] & 255),
                            (char)(buf[2] >> 8), (char)(buf[2] & 255),
                            (char)(buf[3] >> 8), (char)(buf[3] & 255),};
                        StringBuilder builder = new StringBuilder();
                        builder.Append(charValue);
                        string cardNo = builder.ToString();
                        this.textBoxSN.Text = cardNo;
                        return;
                    }

                case ENUM_COMMAND_DigiTEMP.SET_USERTAG:
                    if (r.errorCode != 0) {
                        string str_set_usertag_fail = Properties.Resources.INFO_SET_USERTAG_FAIL;
                        SetCurrentStatusAndShowMessage(str_set_usertag_fail + "\t" + r.errorText);
                    } else {
                        string str_set_usertag_ok = Properties.Resources.INFO_SET_USERTAG_OK;
                        SetCurrentStatusAndShowMessage(str_set_usertag_ok + "\t" + r.errorText);

                    }
                    GetSN();
                    return;

                case ENUM_COMMAND_DigiTEMP.SET_DEBUGENABLE_PASSWORD:
                    if (r.errorCode != 0) {
                        string str_set_debugenable_password_fail = "设置解锁失败\t" + r.errorText;
                        SetCurrentStatus(str_set_debugenable_password_fail);
                    } else {
                        string str_set_debugenable_password_ok = "设置解锁成功\t" + r.errorText;
                        SetCurrentStatus(str_set_debugenable_password_ok);
                    }
                    // After an unlock attempt, whether it succeeded or not, all standard
                    // parameters are read again.
                    this.RefreshDeviceParams();
                    return;
            }
        }

        /// <summary>
        /// Builds the one-line connection summary. For each setting, it scans the matching Constant
        /// list for an entry whose value equals the stored setting and uses that entry's name.
        /// </summary>
        private void setCommParams() {
            byte mbAddress = (byte)deviceCommParams.modbusAddress;
            string port = deviceCommParams.commPort;
            DataItem item = null;
            // If no entry matches, the loop ends with item set to the list's last entry, so that
            // entry's name is shown.
            for(int i = 0; i < Constant.commBaudrate.Count; i++) {
                item = (DataItem)Constant.commBaudrate[i];
                if(item.value == deviceCommParams.commBaudrate) {
                    break;
                }
            }
            string baudrateStr = item.name;

            for(int i = 0; i < Constant.commProtocol.Count; i++) {
                item = (DataItem)Constant.commProtocol[i];
                if(item.value == deviceCommParams.commProtocol) {
                    break;
                }
            }
            string protocolStr = item.name;

            for(int i = 0; i < Constant.commDatabits.Count; i++) {
                item = (DataItem)Constant.commDatabits[i];
                if(item.value == deviceCommParams.commDatabits) {
                    break;
                }
            }
            string databitsStr = item.name;

            for(int i = 0; i < Constant.commParity.Count; i++) {
                item = (DataItem)Constant.commParity[i];
                // Parity and stop bits are stored as enums and are cast to int to compare with the
                // list values.
                if(item.value == (int)deviceCommParams.commParity) {
                    break;
                }
            }
            string parityStr = item.name;

            for(int i = 0; i < Constant.commStopbits.Count; i++) {
                item = (DataItem)Constant.commStopbits[i];
                if(item.value == (int)deviceCommParams.commStopbits) {
                    break;
                }
            }
            string stopbitsStr = item.name;
            // The resource format string receives the address, protocol, port, baud rate, data
            // bits, parity and stop bits in that order.
            string display = String.Format(Properties.Resources.INFO_DEVICE_COMM_INFO, mbAddress, protocolStr, port, baudrateStr, databitsStr, parityStr, stopbitsStr);
            this.textBoxCommParams.Text = display;
        }

        private void buttonGetDeviceInfo_Click(object sender, EventArgs e) {
            if(!IsRunning()) {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            GetDeviceInfo();
        }

        /// <summary>
        /// Like the other read helpers, this queues a request with no data words. The decoded
        /// answer reaches Message later, on the UI thread.
        /// </summary>
        private void GetDeviceInfo() {
            CommRequest r = new CommRequest();
            r.command = (byte)ENUM_COMMAND_DigiTEMP.GET_DEVICE_NAMEVERSION;

            commService.AddUserRequest(r);
        }

        private void buttonGetModInfo_Click(object sender, EventArgs e) {
            if(!IsRunning()) {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            GetModInfo();
        }

        private void GetModInfo() {
            CommRequest r = new CommRequest();
            r.command = (byte)ENUM_COMMAND_DigiTEMP.GET_MODINFO;

            commService.AddUserRequest(r);
        }
        private void buttonGetUsart_Click(object sender, EventArgs e) {
            if(!IsRunning()) {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            GetUsart();
        }

        private void GetUsart() {
            CommRequest r = new CommRequest();
            r.command = (byte)ENUM_COMMAND_DigiTEMP.GET_USART;

            commService.AddUserRequest(r);
        }

        /// <summary>
        /// Collects the eight serial settings in the register order that GET_USART decodes. It
        /// returns without queueing anything on the first bad field, so the device never receives a
        /// partial set.
        /// </summary>
        private void buttonSetUsart_Click(object sender, EventArgs e) {
            if(!IsRunning()) {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            CommRequest r = new CommRequest();
            r.command = (byte)ENUM_COMMAND_DigiTEMP.SET_USART;
            IList<DataUnion> data = r.data;

            UInt16 mbAdd;
            DataUnion dataUnion;
            try {
                // The address must parse as an unsigned 16-bit number. Text such as "-1" or
                // "70000" shows the input error.
                mbAdd = UInt16.Parse(textBoxUsartAddress.Text.Trim());
            } catch (Exception) {
                MessageBox.Show(Properties.Resources.INFO_INPUT_ERROR);
                return;
            }
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = mbAdd;
            data.Add(dataUnion);

            // The combo values are boxed ints, so they are unboxed as int before narrowing to
            // UInt16.
            mbAdd = (UInt16)(int)comboBoxUsartBaudrate.SelectedValue;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = mbAdd;
            data.Add(dataUnion);
            mbAdd = (UInt16)(int)comboBoxUsartProtocol.SelectedValue;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = mbAdd;
            data.Add(dataUnion);
            mbAdd = (UInt16)(int)comboBoxUsartParity.SelectedValue;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = mbAdd;
            data.Add(dataUnion);
            mbAdd = (UInt16)(int)comboBoxUsartDataBits.SelectedValue;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = mbAdd;
            data.Add(dataUnion);
            mbAdd = (UInt16)(int)comboBoxUsartStopBits.SelectedValue;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = mbAdd;
            data.Add(dataUnion);
            
            try { 
                mbAdd= UInt16.Parse(textBoxUsartResponseDelay.Text.Trim());
                // Values from 0 to 250 are accepted. 251 and above get the range message, while
                // non-numeric text gets the general input message.
                if (mbAdd> 250) {
                    MessageBox.Show(Properties.Resources.VALIDATE_RESPONSEDELAY);
                    return;
                }
                   
            } catch (Exception) {
                MessageBox.Show(Properties.Resources.INFO_INPUT_ERROR);
                return;
            }
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = mbAdd;
            data.Add(dataUnion);

            try {
                mbAdd = UInt16.Parse(textBoxUsartActiveOutputInterval.Text.Trim());
                if (mbAdd > 250) {
                    MessageBox.Show(Properties.Resources.VALIDATE_ACTIVEOUTPUTINTERVAL);
                    return;
                }
            } catch (Exception) {
                MessageBox.Show(Properties.Resources.INFO_INPUT_ERROR);
                return;
            }
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = mbAdd;
            data.Add(dataUnion);

            commService.AddUserRequest(r);
        }

        private void buttonFillModInfo_Click(object sender, EventArgs e) {
            FillModInfo();
        }

        /// <summary>
        /// Prefills the manufacturing fields with the current local date and time, without zero
        /// padding, and advances the serial number by one.
        /// </summary>
        private void FillModInfo() {
            DateTime currDate = DateTime.Now;
            textBoxDeviceManuDate.Text = String.Format("{0}-{1}-{2}", currDate.Year,currDate.Month, currDate.Day);
            textBoxDeviceManuTime.Text = String.Format("{0}:{1}", currDate.Hour, currDate.Minute);
            
            string sSerNo = textBoxDeviceSerNo.Text.Trim();
            // An empty serial number field is seeded with "1068", which the increment below turns
            // into "1069".
            if (sSerNo.Equals("")) {
                sSerNo = "1068";
                textBoxDeviceSerNo.Text = sSerNo;
            }
            try {
                int serNo = UInt16.Parse(sSerNo);
                serNo++;
                textBoxDeviceSerNo.Text = serNo.ToString();
            }catch(Exception) {
                sSerNo = "1068";
                textBoxDeviceSerNo.Text = sSerNo;
            }
        }
        private void buttonSetModInfo_Click(object sender, EventArgs e) {
            SetModInfo();
        }

        /// <summary>
        /// Expects the date as "year-month-day" and the time as "hour:minute", the shapes
        /// FillModInfo writes. Each part must parse as an unsigned 16-bit number.
        /// </summary>
        private void SetModInfo() {
            if(!IsRunning()) {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            CommRequest r = new CommRequest();
            r.command = (byte)ENUM_COMMAND_DigiTEMP.SET_MODINFO;
            IList<DataUnion> data = r.data;
            UInt16 temp, temp1, temp2, temp3, temp4,temp5;
            string sDate = textBoxDeviceManuDate.Text.Trim();
            string[] v = sDate.Split(new Char[] { '-' });
            temp = UInt16.Parse(v[0]);
            temp1 = UInt16.Parse(v[1]);
            temp2 = UInt16.Parse(v[2]);

            string sTime = textBoxDeviceManuTime.Text.Trim();
            v = sTime.Split(new Char[] { ':' });
            temp3 = UInt16.Parse(v[0]);
            temp4 = UInt16.Parse(v[1]);
            temp5 = UInt16.Parse(textBoxDeviceSerNo.Text.Trim());


            DataUnion dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = temp;
            data.Add(dataUnion);
            dataUnion = new DataUnion();
            // Month and day share one word, high byte and low byte. For example, month 3 and day 9
            // give 3*256 + 9 = 777, and GET_MODINFO splits it back into 3 and 9.
            dataUnion.USHORT16_0 = (UInt16)(temp1 * 256 + temp2);
            data.Add(dataUnion);
            dataUnion = new DataUnion();
            // Hour and minute are packed the same way. For example, 14 and 30 give 14*256 + 30 =
            // 3614.
            dataUnion.USHORT16_0 = (UInt16)(temp3 * 256 + temp4);
            data.Add(dataUnion);
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = temp5;
            data.Add(dataUnion);
            
            commService.AddUserRequest(r);
        }

        private void buttonGetChnlParams_Click(object sender, EventArgs e) {
            if(!IsRunning()) {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            RefreshDeviceParams();
        }

        /// <summary>
        /// Asks the worker to stop, if a service exists, and returns the form to idle. This method
        /// is public because the port manager calls it when another panel starts a session.
        /// </summary>
        public void Stop() {
            if(commService != null) {
                commService.RequestStop();
            }
            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            deviceCommParams = null;
            progressBar.Style = ProgressBarStyle.Blocks;
            // Clearing the service last makes IsRunning return false, so every guarded button
            // refuses to queue until the next start.
            commService = null;
        }

        /// <summary>
        /// The only test of the running state is whether a service object exists. The worker
        /// thread's state is not checked.
        /// </summary>
        public bool IsRunning() {
            if (commService != null) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Maps the focused native handle back to the WinForms control that owns it. A zero handle
        /// or a foreign window gives null.
        /// </summary>
        private Control GetFocusedControl() {
            Control control = null;
            IntPtr focusedHandle = GetFocus();
            if(focusedHandle != IntPtr.Zero)
                // Returns null if not found
                control = Control.FromHandle(focusedHandle);
            return control;
        }

        private void buttonGetMSV_Click(object sender, EventArgs e) {
            if(!IsRunning()) {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            GetMSV();
        }

        /// <summary>
        /// The measured value and factory raw readings are queued with AddCommonRequest, while
        /// every other request in this class uses AddUserRequest.
        /// </summary>
        private void GetMSV() {
            CommRequest r = new CommRequest();
            r.command = (byte)ENUM_COMMAND_DigiTEMP.GET_MEASVALUE;

            commService.AddCommonRequest(r);
        }

        private void GetFactoryRawAD() {
            CommRequest r = new CommRequest();
            r.command = (byte)ENUM_COMMAND_DigiTEMP.GET_FACTORYRAWAD;

            commService.AddCommonRequest(r);
        }


        private void buttonRefreshAllParams_Click(object sender, EventArgs e) {
            if(!IsRunning()) {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            RefreshDeviceParams();
        }

        private void buttonUnlock_Click(object sender, EventArgs e) {
            if(!IsRunning()) {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            SetDebugEnablePassword();
        }

        /// <summary>
        /// Sends two fixed words from DigiTEMPDataModel in a fixed order. The reply case then
        /// refreshes all parameters.
        /// </summary>
        private void SetDebugEnablePassword() {
            CommRequest r = new CommRequest();
            r.command = (byte)ENUM_COMMAND_DigiTEMP.SET_DEBUGENABLE_PASSWORD;
            IList<DataUnion> data = r.data;
            DataUnion dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = DigiTEMPDataModel.DEBUGENABLE_PASSWORD1;
            data.Add(dataUnion);
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = DigiTEMPDataModel.DEBUGENABLE_PASSWORD2;
            data.Add(dataUnion);

            commService.AddUserRequest(r);
        }

        /// <summary>
        /// Queues the sensor type write and then the temperature sensor write. Each has its own
        /// running check, so when idle the not-started message appears twice.
        /// </summary>
        private void buttonSetAll1_Click(object sender, EventArgs e) {

            SetSensorType();
            SetTempSensor();
        }

        

        private void buttonGetUserConfig_Click(object sender, EventArgs e) {
            if(!IsRunning()) {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            GetUserConfig();
        }

        private void GetUserConfig() {
            CommRequest r = new CommRequest();
            r.command = (byte)ENUM_COMMAND_DigiTEMP.GET_USERCONFIG_TEMPUNIT;

            commService.AddUserRequest(r);
        }

        private void buttonSetUserConfig_Click(object sender, EventArgs e) {
            SetUserConfig();
        }

        /// <summary>
        /// The offset must parse as a float between -10 and 10 inclusive. It is then scaled to
        /// hundredths: "1.5" becomes 150 and "-2.5" becomes -250.
        /// </summary>
        private void SetUserConfig() {
            if(!IsRunning()) {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            float temp;
            try {
                temp = Single.Parse(textBoxTempUserCalib.Text.Trim());
                if (temp < -10 || temp > 10) {
                    MessageBox.Show(Properties.ResourcesDigiTEMP.VALIDATE_TEMPCORRECTION_RANGE);
                    return;
                }
                temp = temp * 100;
            } catch (Exception) {
                MessageBox.Show(Properties.ResourcesDigiTEMP.VALIDATE_TEMPCORRECTION_INPUT);
                return;
            }
            CommRequest r = new CommRequest();
            r.command = (byte)ENUM_COMMAND_DigiTEMP.SET_USERCONFIG_TEMPUNIT;
            IList<DataUnion> data = r.data;
            DataUnion dataUnion = new DataUnion();
            // The first word is the selected unit code and the second is the offset, matching the
            // order that the GET_USERCONFIG_TEMPUNIT case reads back.
            dataUnion.USHORT16_0 = (UInt16)(int)comboBoxTempUnit.SelectedValue;
            data.Add(dataUnion);
            dataUnion = new DataUnion();
            // The offset is rounded to the nearest whole hundredth, then stored as a signed word
            // reinterpreted as unsigned. For example, -250 becomes 65286.
            dataUnion.USHORT16_0 = (UInt16)(Int16)Math.Round(temp);
            data.Add(dataUnion);
            
            commService.AddUserRequest(r);
        }

        private void buttonGetSensorType_Click(object sender, EventArgs e) {
            if(!IsRunning()) {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            GetSensorType();
        }

        private void GetSensorType() {
            CommRequest r = new CommRequest();
            r.command = (byte)ENUM_COMMAND_DigiTEMP.GET_SENSORTYPE;

            commService.AddUserRequest(r);
        }

        private void buttonSetSensorType_Click(object sender, EventArgs e) {
            SetSensorType();
        }

        /// <summary>
        /// Guards itself because buttonSetAll1_Click calls it directly, bypassing any handler
        /// check. It sends the selected sensor type code as one word.
        /// </summary>
        private void SetSensorType() {
            if(!IsRunning()) {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            CommRequest r = new CommRequest();
            r.command = (byte)ENUM_COMMAND_DigiTEMP.SET_SENSORTYPE;
            IList<DataUnion> data = r.data;
            DataUnion dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (UInt16)(int)comboBoxSensorType.SelectedValue;
            data.Add(dataUnion);

           
            commService.AddUserRequest(r);
        }

        private void ButtonGetTempSensor_Click(object sender, EventArgs e) {
            if(!IsRunning()) {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            GetTempSensor();
        }

        private void GetTempSensor() {
            CommRequest r = new CommRequest();
            r.command = (byte)ENUM_COMMAND_DigiTEMP.GET_TEMPSENSOR;

            commService.AddUserRequest(r);
        }

        private void ButtonSetTempSensor_Click(object sender, EventArgs e) {
            SetTempSensor();
        }

        /// <summary>
        /// Same pattern as SetSensorType, for the temperature sensor combo box. The reply case
        /// reads the setting back.
        /// </summary>
        private void SetTempSensor() {
            if(!IsRunning()) {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            CommRequest r = new CommRequest();
            r.command = (byte)ENUM_COMMAND_DigiTEMP.SET_TEMPSENSOR;
            IList<DataUnion> data = r.data;
            DataUnion dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (UInt16)(int)comboBoxTempSensor.SelectedValue;
            data.Add(dataUnion);


            commService.AddUserRequest(r);
        }

        private void ButtonGetSN_Click(object sender, EventArgs e) {
            if(!IsRunning()) {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            GetSN();
        }

        private void GetSN() {
            CommRequest r = new CommRequest();
            r.command = (byte)ENUM_COMMAND_DigiTEMP.GET_USERTAG;

            commService.AddUserRequest(r);
        }

        private void ButtonSetSN_Click(object sender, EventArgs e) {
            SetSN();
        }

        /// <summary>
        /// The tag must be exactly 8 characters and is packed two per word, high byte first. For
        /// example, "AB" gives 0x41 &lt;&lt; 8 + 0x42 = 16706.
        /// </summary>
        private void SetSN() {
            if(!IsRunning()) {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            char[] cValue;
            short[] values = new short[4];
            string cardNo = textBoxSN.Text;
            if(cardNo.Length != 8) {
                MessageBox.Show(Properties.Resources.VALIDATE_USERTAG_FAIL);
                return;
            }
            cValue = cardNo.ToCharArray();
            // The byte casts keep only the low 8 bits of each character, so characters above 255
            // are truncated.
            values[0] = (short)(((byte)cValue[0] << 8) + (byte)cValue[1]);
            values[1] = (short)(((byte)cValue[2] << 8) + (byte)cValue[3]);
            values[2] = (short)(((byte)cValue[4] << 8) + (byte)cValue[5]);
            values[3] = (short)(((byte)cValue[6] << 8) + (byte)cValue[7]);


            CommRequest r = new CommRequest();
            r.command = (byte)ENUM_COMMAND_DigiTEMP.SET_USERTAG;
            IList<DataUnion> data = r.data;

            for (int i = 0; i < 4; i++) {
                DataUnion dataUnion = new DataUnion();
                dataUnion.USHORT16_0 = (UInt16)values[i];
                data.Add(dataUnion);
            }

            commService.AddUserRequest(r);
        }
    }
}
