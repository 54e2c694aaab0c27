using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSet.Common;

namespace Com.DrasaRen.SensorOneSet.GUI.DigiGasVOC
{
    public partial class UCDigiGasVOC : UserControl, ICommController
    {
        /// <summary>
        /// Win32 GetFocus returns the handle of the window that has keyboard focus and is attached
        /// to the calling thread's message queue, or zero when no such window has focus;
        /// GetFocusedControl maps that handle back to a WinForms control.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetFocus", CharSet = CharSet.Auto)]
        internal static extern IntPtr GetFocus();

        /// <summary>
        /// Wraps the public deviceCommParams field. Only assignment through this setter refreshes
        /// textBoxCommParams; buttonStartComm_Click and Stop write the field directly and leave the
        /// text box as it was.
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
                // Needs a non-null value, because setCommParams reads members of deviceCommParams
                // to build the display text.
                setCommParams();
            }
        }

        /// <summary>
        /// Writes the same status line as SetCurrentStatus and then shows it in a modal box, so the
        /// UI thread waits here until the user closes it; write replies use this so the user must
        /// acknowledge the result.
        /// </summary>
        private void SetCurrentStatusAndShowMessage(string message)
        {
            // DateTime.Now is concatenated with the current culture's default format, so the look
            // of the time stamp follows the regional settings.
            this.textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
            MessageBox.Show(textBoxCurrentStatus.Text);
        }

        /// <summary>
        /// Overwrites the one-line status box with a time-stamped message; earlier messages are not
        /// kept anywhere.
        /// </summary>
        private void SetCurrentStatus(string message)
        {
            this.textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
        }

        /// <summary>
        /// 用于动态绑定，由SUBTHREAD调用SerialProal的回调方法
        /// </summary>
        /// <param name="e"></param>
        public void Message(MessageEventArgs e)
        {
            // Runs on the UI thread, because _subthread_MessageSend calls it through
            // Control.Invoke, so the controls can be written directly here.
            CommResponse commResponse = e.commRespose;
            // The raw command number is read as this device's enum; a value that has no case below
            // only gets the colour change.
            ENUM_COMMAND_DigiGasVOC command = (ENUM_COMMAND_DigiGasVOC)commResponse.command;
            // The status colour is set for every reply before dispatch: red for any non-zero
            // errorCode, light green otherwise.
            if (commResponse.errorCode != 0)
            {
                this.textBoxCurrentStatus.BackColor = System.Drawing.Color.Red;
            }
            else
            {
                this.textBoxCurrentStatus.BackColor = System.Drawing.Color.LightGreen;
            }

            switch (command)
            {
                // Reply layout read below: registers 0 to 3 hold the VOC index, NOx index, VOC raw
                // and NOx raw values, and registers 4 to 6 hold temperature, humidity and dew
                // point in hundredths.
                case ENUM_COMMAND_DigiGasVOC.GET_MSV:
                    if (commResponse.errorCode != 0)
                    {
                        string info = Properties.Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_FAIL");
                        this.SetCurrentStatus(info + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        short value = commResponse.data[0].SHORT16_0;
                        // short.MinValue in register 0 is the error marker for all four gas fields
                        // at once, so registers 1 to 3 are not looked at in that case.
                        if (value == short.MinValue)
                        {
                            textBoxMSVVocIdx.Text = Properties.ResourcesDigiGasVOC.ResourceManager.GetString("MSG_SENSOR_ERROR");
                            textBoxMSVNoxIdx.Text = Properties.ResourcesDigiGasVOC.ResourceManager.GetString("MSG_SENSOR_ERROR");
                            textBoxMSVVocSraw.Text = Properties.ResourcesDigiGasVOC.ResourceManager.GetString("MSG_SENSOR_ERROR");
                            textBoxMSVNoxSraw.Text = Properties.ResourcesDigiGasVOC.ResourceManager.GetString("MSG_SENSOR_ERROR");
                        }
                        else
                        {
                            value = commResponse.data[0].SHORT16_0;
                            // The cast to UInt16 reinterprets the same 16 bits, so these four
                            // readings show as 0 to 65535; a register that holds -1 as a short
                            // prints as 65535.
                            textBoxMSVVocIdx.Text = ((UInt16)(value)).ToString();
                            value = commResponse.data[1].SHORT16_0;
                            textBoxMSVNoxIdx.Text = ((UInt16)(value)).ToString();
                            value = commResponse.data[2].SHORT16_0;
                            textBoxMSVVocSraw.Text = ((UInt16)(value)).ToString();
                            value = commResponse.data[3].SHORT16_0;
                            textBoxMSVNoxSraw.Text = ((UInt16)(value)).ToString();
                        }

                        // Temperature, humidity and dew point each carry their own short.MinValue
                        // error marker, checked apart from the gas registers.
                        value = commResponse.data[4].SHORT16_0;
                        if (value == short.MinValue)
                        {
                            textBoxMSVTemp.Text = Properties.ResourcesDigiGasVOC.ResourceManager.GetString("MSG_SENSOR_ERROR");
                        }
                        else
                        {
                            // Signed hundredths: a register of 2534 prints as 25.34 and -150
                            // prints as -1.5. The unit beside it comes from labelTempUnit, which
                            // the GET_SENSORUSERCONFIG reply sets.
                            textBoxMSVTemp.Text = ((float)(value) / 100.0).ToString();
                        }

                        value = commResponse.data[5].SHORT16_0;
                        if (value == short.MinValue)
                        {
                            textBoxMSVHumi.Text = Properties.ResourcesDigiGasVOC.ResourceManager.GetString("MSG_SENSOR_ERROR");
                        }
                        else
                        {
                            textBoxMSVHumi.Text = ((float)(value) / 100.0).ToString();
                        }

                        value = commResponse.data[6].SHORT16_0;
                        if (value == short.MinValue)
                        {
                            textBoxMSVDew.Text = Properties.ResourcesDigiGasVOC.ResourceManager.GetString("MSG_SENSOR_ERROR");
                        }
                        else
                        {
                            textBoxMSVDew.Text = ((float)(value) / 100.0).ToString();
                        }

                        // Reached only when errorCode is zero; errorText is appended exactly as it
                        // came in the response.
                        this.SetCurrentStatus(Properties.Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_OK") + "\t" + commResponse.errorText);
                    }
                    break;

                // Same register layout and error markers as GET_MSV, written to the Calibed text
                // boxes instead. When the layout changes, both cases must be changed together.
                case ENUM_COMMAND_DigiGasVOC.GET_MSV_CALIBED:
                    if (commResponse.errorCode != 0)
                    {
                        string info = Properties.Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_FAIL");
                        this.SetCurrentStatus(info + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        short value = commResponse.data[0].SHORT16_0;
                        if (value == short.MinValue)
                        {
                            textBoxMSVVocIdxCalibed.Text = Properties.ResourcesDigiGasVOC.ResourceManager.GetString("MSG_SENSOR_ERROR");
                            textBoxMSVNoxIdxCalibed.Text = Properties.ResourcesDigiGasVOC.ResourceManager.GetString("MSG_SENSOR_ERROR");
                            textBoxMSVVocSrawCalibed.Text = Properties.ResourcesDigiGasVOC.ResourceManager.GetString("MSG_SENSOR_ERROR");
                            textBoxMSVNoxSrawCalibed.Text = Properties.ResourcesDigiGasVOC.ResourceManager.GetString("MSG_SENSOR_ERROR");
                        }
                        else
                        {
                            value = commResponse.data[0].SHORT16_0;
                            textBoxMSVVocIdxCalibed.Text = ((UInt16)(value)).ToString();
                            value = commResponse.data[1].SHORT16_0;
                            textBoxMSVNoxIdxCalibed.Text = ((UInt16)(value)).ToString();
                            value = commResponse.data[2].SHORT16_0;
                            textBoxMSVVocSrawCalibed.Text = ((UInt16)(value)).ToString();
                            value = commResponse.data[3].SHORT16_0;
                            textBoxMSVNoxSrawCalibed.Text = ((UInt16)(value)).ToString();
                        }

                        value = commResponse.data[4].SHORT16_0;
                        if (value == short.MinValue)
                        {
                            textBoxMSVTempCalibed.Text = Properties.ResourcesDigiGasVOC.ResourceManager.GetString("MSG_SENSOR_ERROR");
                        }
                        else
                        {
                            textBoxMSVTempCalibed.Text = ((float)(value) / 100.0).ToString();
                        }

                        value = commResponse.data[5].SHORT16_0;
                        if (value == short.MinValue)
                        {
                            textBoxMSVHumiCalibed.Text = Properties.ResourcesDigiGasVOC.ResourceManager.GetString("MSG_SENSOR_ERROR");
                        }
                        else
                        {
                            textBoxMSVHumiCalibed.Text = ((float)(value) / 100.0).ToString();
                        }

                        value = commResponse.data[6].SHORT16_0;
                        if (value == short.MinValue)
                        {
                            textBoxMSVDewCalibed.Text = Properties.ResourcesDigiGasVOC.ResourceManager.GetString("MSG_SENSOR_ERROR");
                        }
                        else
                        {
                            textBoxMSVDewCalibed.Text = ((float)(value) / 100.0).ToString();
                        }

                        this.SetCurrentStatus(Properties.Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_OK") + "\t" + commResponse.errorText);
                    }
                    break;

                // Register order is temperature unit, temperature offset, humidity offset, operate
                // mode and float byte order, the same order SetSensorUserConfig writes them in.
                case ENUM_COMMAND_DigiGasVOC.GET_SENSORUSERCONFIG:
                    if (commResponse.errorCode != 0)
                    {
                        string cmdName = Properties.ResourcesDigiGasVOC.ResourceManager.GetString("GET_SENSORUSERCONFIG_FAIL");
                        string info = cmdName + "\t" + commResponse.errorText;
                        this.SetCurrentStatus(info);
                    }
                    else
                    {
                        // Registers arrive unsigned and are cast to short so negative offsets come
                        // back negative: 65386 becomes -150.
                        short value = (short)commResponse.data[0].USHORT16_0;
                        // Boxed as int to match the int Value members the combo boxes are bound
                        // to, as the set handlers show by unboxing SelectedValue as int. Any unit
                        // value other than CONST_TEMPUNIT_C is labelled Fahrenheit below.
                        this.comboBoxTempUnit.SelectedValue = (int)value;
                        if (value == DigiGasVOCDataModel.CONST_TEMPUNIT_C)
                        {
                            labelDewUnit.Text = "℃";
                            labelTempUnit.Text = "℃";
                        }
                        else
                        {
                            labelDewUnit.Text = "℉";
                            labelTempUnit.Text = "℉";
                        }

                        value = (short)commResponse.data[1].USHORT16_0;
                        // Offsets are signed hundredths, so -150 shows as -1.5; this reverses the
                        // scaling by 100 in SetSensorUserConfig.
                        this.textBoxTempOffset.Text = ((float)value / 100.0).ToString();
                        value = (short)commResponse.data[2].USHORT16_0;
                        this.textBoxHumiOffset.Text = ((float)value / 100.0).ToString();
                        value = (short)commResponse.data[3].USHORT16_0;
                        this.comboBoxOperateMode.SelectedValue = (int)value;
                        value = (short)commResponse.data[4].USHORT16_0;
                        this.comboBoxFloatByteOrder.SelectedValue = (int)value;

                        string cmdName = Properties.ResourcesDigiGasVOC.ResourceManager.GetString("GET_SENSORUSERCONFIG_OK");
                        string info = cmdName + "\t" + commResponse.errorText;
                        this.SetCurrentStatus(info);

                    }
                    break;

                // Every write result, good or bad, is shown in a modal box and followed by a new
                // GET_SENSORUSERCONFIG, so the fields show what the device actually holds rather
                // than what was typed.
                case ENUM_COMMAND_DigiGasVOC.SET_SENSORUSERCONFIG:
                    if (commResponse.errorCode != 0)
                    {
                        string cmdName = Properties.ResourcesDigiGasVOC.ResourceManager.GetString("SET_SENSORUSERCONFIG_FAIL");
                        string info = cmdName + "\t" + commResponse.errorText;
                        MessageBox.Show(info);
                        this.SetCurrentStatus(info);
                    }
                    else
                    {
                        string cmdName = Properties.ResourcesDigiGasVOC.ResourceManager.GetString("SET_SENSORUSERCONFIG_OK");
                        string info = cmdName + "\t" + commResponse.errorText;
                        MessageBox.Show(info);
                        this.SetCurrentStatus(info);
                    }
                    // Runs only after the message box is closed, because MessageBox.Show blocks
                    // until then.
                    this.GetSensorUserConfig();
                    break;

                // Only register 0 is read, as the sensor type for comboBoxSensorType. This case
                // and the next one use fixed Chinese status strings instead of resource lookups.
                case ENUM_COMMAND_DigiGasVOC.GET_SENSORFACTORYCONFIG:
                    if (commResponse.errorCode != 0)
                    {
                        this.SetCurrentStatus("读取传感器设置失败\t" + commResponse.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatus("读取传感器设置成功\t" + commResponse.errorText);
                        UInt16 ivalue = commResponse.data[0].USHORT16_0;
                        this.comboBoxSensorType.SelectedValue = (int)ivalue;
                    }
                    break;

                // Works like SET_SENSORUSERCONFIG: the result goes to a modal box, then the
                // factory config is read back to refresh the combo box.
                case ENUM_COMMAND_DigiGasVOC.SET_SENSORFACTORYCONFIG:
                    if (commResponse.errorCode != 0)
                    {
                        string info = "设置传感器设置失败\t" + commResponse.errorText;
                        MessageBox.Show(info);
                        this.SetCurrentStatus(info);
                    }
                    else
                    {
                        string info = "设置传感器设置成功\t" + commResponse.errorText;
                        MessageBox.Show(info);
                        this.SetCurrentStatus(info);
                    }
                    this.GetSensorFactoryConfig();
                    break;

                // Register 0 is shown in hexadecimal. X2 sets a minimum of two digits, so 5 shows
                // as 0x05 and 419 shows as 0x1A3.
                case ENUM_COMMAND_DigiGasVOC.GET_DEVICESTATUS:
                    if (commResponse.errorCode != 0)
                    {
                        string cmdName = Properties.ResourcesDigiGasVOC.ResourceManager.GetString("INFO_GET_DEVICESTATUS_FAIL");
                        string info = cmdName + "\t" + commResponse.errorText;
                        this.SetCurrentStatus(info);
                    }
                    else
                    {
                        string cmdName = Properties.ResourcesDigiGasVOC.ResourceManager.GetString("INFO_GET_DEVICESTATUS_OK");
                        string info = cmdName + "\t" + commResponse.errorText;
                        this.SetCurrentStatus(info);
                        UInt16 ivalue = commResponse.data[0].USHORT16_0;
                        this.textBoxDeviceStatus.Text = "0x" + ivalue.ToString("X2");
                    }
                    break;

                // Registers 0 and 1 identify the product. Registers 2 and 3 are two version words,
                // each split into a high byte and a low byte.
                case ENUM_COMMAND_DigiGasVOC.GET_DEVICE_NAMEVERSION:
                    if (commResponse.errorCode != 0)
                    {
                        this.SetCurrentStatus(Properties.Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_FAIL") + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatus(Properties.Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_OK") + "\t" + commResponse.errorText);
                        Int16[] value = new short[DigiGasVOCDataModel.MBR_DEVICE_NAMEVERSION_NUM];
                        int j = 0;
                        IList<DataUnion> udvalue = commResponse.data;
                        foreach (DataUnion ud in udvalue)
                        {
                            // Copies each returned register into value in order; the array has
                            // MBR_DEVICE_NAMEVERSION_NUM slots.
                            value[j] = ud.SHORT16_0; j++;
                        }
                        short productSeries = value[0];
                        short productNumber = value[1];

                        string result;
                        // Only a matching series and number give the device name. Any other pair
                        // shows the resource text for an unknown device, and the version text is
                        // still added after it.
                        if (productSeries == DigiGasVOCDataModel.MODULEINFO_PRODUCT_SERIES)
                        {
                            // The cast to UInt16 lets the switch compare against the unsigned
                            // product number constant in the model.
                            switch ((UInt16)(productNumber))
                            {
                                case DigiGasVOCDataModel.MODULEINFO_PRODUCT_NUMBER:
                                    result = Constant.CONST_DEVICE_DIGIGASVOC;
                                    break;
                                default:
                                    result = Properties.Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
                                    break;
                            }

                        }
                        else
                        {
                            result = Properties.Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
                        }

                        result += " ";
                        result += "Ver";

                        // Each version word is read as high byte dot low byte: 259/256 = 1 and
                        // 259%256 = 3 give 1.3, so words 259 and 512 produce a result ending in
                        // Ver1.3 2.0.
                        String strTemp = string.Format("{0}.{1}", value[2] / 256, value[2] % 256);
                        result += strTemp;

                        result += " ";
                        strTemp = string.Format("{0}.{1}", value[3] / 256, value[3] % 256);
                        result += strTemp;
                        this.textBoxDeviceInfo.Text = result;
                    }
                    break;

                // Register 0 is the year, register 1 packs month and day, register 2 packs hour
                // and minute, each with the first part in the high byte, and register 3 is the
                // serial number. SetModInfo writes the same layout.
                case ENUM_COMMAND_DigiGasVOC.GET_MODINFO:
                    if (commResponse.errorCode != 0)
                    {
                        this.SetCurrentStatus(Properties.Resources.ResourceManager.GetString("INFO_GET_MODINFO_FAIL") + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatus(Properties.Resources.ResourceManager.GetString("INFO_GET_MODINFO_OK") + "\t" + commResponse.errorText);
                        Int16[] value = new short[DigiGasVOCDataModel.MBR_D_MODINFO_NUM + 1];
                        int j = 0;
                        IList<DataUnion> udvalue = commResponse.data;
                        foreach (DataUnion ud in udvalue)
                        {
                            value[j] = ud.SHORT16_0; j++;
                        }

                        string strTemp;

                        strTemp = string.Format("{0}-{1}-{2}", value[0], value[1] / 256, value[1] % 256);
                        this.textBoxDeviceManuDate.Text = strTemp;

                        // A packed time of 3614 gives 3614/256 = 14 and 3614%256 = 30, shown as
                        // 14:30; the minute is not zero-padded, so 14:05 shows as 14:5.
                        strTemp = string.Format("{0}:{1}", value[2] / 256, value[2] % 256);
                        this.textBoxDeviceManuTime.Text = strTemp;

                        // Cast back to ushort so serial numbers above 32767 do not print as
                        // negative.
                        ushort ivalue = (ushort)value[3];
                        this.textBoxDeviceSerNo.Text = ivalue.ToString();
                    }
                    break;

                // After the result box closes, GetModInfo reads the stored values back into the
                // text boxes.
                case ENUM_COMMAND_DigiGasVOC.SET_MODINFO:
                    if (commResponse.errorCode != 0)
                    {
                        this.SetCurrentStatusAndShowMessage(Properties.Resources.ResourceManager.GetString("INFO_SET_MODINFO_FAIL") + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatusAndShowMessage(Properties.Resources.ResourceManager.GetString("INFO_SET_MODINFO_OK") + "\t" + commResponse.errorText);
                    }
                    this.GetModInfo();//刷新
                    break;

                // Register order is address, baud rate, protocol, parity, data bits, stop bits,
                // response delay and active output interval; buttonSetUsart_Click sends them in
                // the same order.
                case ENUM_COMMAND_DigiGasVOC.GET_USART:
                    if (commResponse.errorCode != 0)
                    {
                        this.SetCurrentStatus(Properties.Resources.ResourceManager.GetString("INFO_GET_USART_FAIL") + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatus(Properties.Resources.ResourceManager.GetString("INFO_GET_USART_OK") + "\t" + commResponse.errorText);
                        Int16[] value = new short[DigiGasVOCDataModel.MBR_USART_NUM + 1];
                        int j = 0;
                        IList<DataUnion> udvalue = commResponse.data;
                        foreach (DataUnion ud in udvalue)
                        {
                            value[j] = ud.SHORT16_0; j++;
                        }

                        this.textBoxUsartAddress.Text = value[0].ToString();
                        // Each combo value is the raw register number, so a register selects the
                        // item whose Value equals it.
                        this.comboBoxUsartBaudrate.SelectedValue = (int)value[1];
                        this.comboBoxUsartProtocol.SelectedValue = (int)value[2];
                        this.comboBoxUsartParity.SelectedValue = (int)value[3];
                        this.comboBoxUsartDataBits.SelectedValue = (int)value[4];
                        this.comboBoxUsartStopBits.SelectedValue = (int)value[5];
                        this.textBoxUsartResponseDelay.Text = value[6].ToString();
                        this.textBoxUsartActiveOutputInterval.Text = value[7].ToString();

                    }
                    break;

                // The result goes to a modal box, then GetUsart reads the USART settings back into
                // the fields.
                case ENUM_COMMAND_DigiGasVOC.SET_USART:
                    if (commResponse.errorCode != 0)
                    {
                        this.SetCurrentStatusAndShowMessage(Properties.Resources.ResourceManager.GetString("INFO_SET_USART_FAIL") + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatusAndShowMessage(Properties.Resources.ResourceManager.GetString("INFO_SET_USART_OK") + "\t" + commResponse.errorText);
                    }
                    this.GetUsart();
                    break;

                // The user tag is four registers holding eight characters, two per register, with
                // the first character of each pair in the high byte.
                case ENUM_COMMAND_DigiGasVOC.GET_USERTAG:
                    if (commResponse.errorCode != 0)
                    {
                        this.SetCurrentStatus(Properties.Resources.ResourceManager.GetString("INFO_GET_USERTAG_FAIL") + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatus(Properties.Resources.ResourceManager.GetString("INFO_GET_USERTAG_OK") + "\t" + commResponse.errorText);
                        UInt16[] value = new ushort[DigiGasVOCDataModel.MBR_USERTAG_NUM + 1];
                        int j = 0;
                        IList<DataUnion> udvalue = commResponse.data;
                        foreach (DataUnion ud in udvalue)
                        {
                            value[j] = (UInt16)ud.SHORT16_0; j++;
                        }
                        // Each byte becomes one character: a register of 16706 splits into 65 and
                        // 66, giving AB. A zero byte stays in the string as a NUL character and
                        // does not end it.
                        char[] chs = { (char)(value[0] / 256), (char)(value[0] % 256), (char)(value[1] / 256), (char)(value[1] % 256), (char)(value[2] / 256), (char)(value[2] % 256), (char)(value[3] / 256), (char)(value[3] % 256) };
                        StringBuilder sb = new StringBuilder();
                        sb.Append(chs);
                        string str = sb.ToString();
                        this.textBoxSN.Text = str;
                    }
                    break;

                case ENUM_COMMAND_DigiGasVOC.SET_USERTAG:
                    if (commResponse.errorCode != 0)
                    {
                        this.SetCurrentStatusAndShowMessage(Properties.Resources.ResourceManager.GetString("INFO_SET_USERTAG_FAIL") + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatusAndShowMessage(Properties.Resources.ResourceManager.GetString("INFO_SET_USERTAG_OK") + "\t" + commResponse.errorText);
                    }
                    // The tag is read again after every write, so textBoxSN shows the stored value
                    // and not the typed one.
                    this.GetSN();
                    break;
                // After the unlock attempt, whether it worked or not, every readable parameter is
                // queued again through RefreshDeviceParams.
                case ENUM_COMMAND_DigiGasVOC.SET_DEBUGENABLE_PASSWORD:
                    if (commResponse.errorCode != 0)
                    {
                        string info = "设置解锁失败\t" + commResponse.errorText;
                        this.SetCurrentStatus(info);
                    }
                    else
                    {
                        string info = "设置解锁成功\t" + commResponse.errorText;
                        this.SetCurrentStatus(info);
                    }
                    this.RefreshDeviceParams();//刷新
                    break;
            }
        }

        /// <summary>
        /// UI显示配置
        /// </summary>
        private void setCommParams()
        {
            // The cast to byte keeps only the low 8 bits of the address.
            byte modbusAddress = (byte)(deviceCommParams.modbusAddress);
            string commPort = deviceCommParams.commPort;
            int commBaudrate = deviceCommParams.commBaudrate;
            int commProtocol = deviceCommParams.commProtocol;
            int commDatabits = deviceCommParams.commDatabits;
            int commParity = (int)deviceCommParams.commParity;
            int commStopbits = (int)deviceCommParams.commStopbits;

            DataItem dataItem = null;

            // Each of the five loops turns a numeric setting into its display name by scanning a
            // Constant list and stopping at the first entry whose value matches. dataItem is
            // reused, so each name must be read right after its own loop.
            for (int i = 0; i < Constant.commBaudrate.Count; i++)
            {
                dataItem = (DataItem)Constant.commBaudrate[i];
                if (dataItem.value == commBaudrate)
                {
                    break;
                }
            }

            string strCommBaudrate = dataItem.name;

            //commProtocol
            for (int i = 0; i < Constant.commProtocol.Count; i++)
            {
                dataItem = (DataItem)Constant.commProtocol[i];
                if (dataItem.value == commProtocol)
                {
                    break;
                }
            }

            string strCommProtocol = dataItem.name;

            //commDatabits
            for (int i = 0; i < Constant.commDatabits.Count; i++)
            {
                dataItem = (DataItem)Constant.commDatabits[i];
                if (dataItem.value == commDatabits)
                {
                    break;
                }
            }

            string strCommDatabits = dataItem.name;

            //commParity
            for (int i = 0; i < Constant.commParity.Count; i++)
            {
                dataItem = (DataItem)Constant.commParity[i];
                if (dataItem.value == commParity)
                {
                    break;
                }
            }

            string strCommParity = dataItem.name;

            //commStopbits
            for (int i = 0; i < Constant.commStopbits.Count; i++)
            {
                dataItem = (DataItem)Constant.commStopbits[i];
                if (dataItem.value == commStopbits)
                {
                    break;
                }
            }

            string strCommStopbits = dataItem.name;

            // The resource text is used as a format pattern with seven arguments in this order:
            // address, protocol, port, baud rate, data bits, parity, stop bits.
            String message = string.Format(Properties.Resources.ResourceManager.GetString("INFO_DEVICE_COMM_INFO"),
                             new Object[] { modbusAddress, strCommProtocol, commPort, strCommBaudrate, strCommDatabits, strCommParity, strCommStopbits });
            this.textBoxCommParams.Text = message;
        }

        public UCDigiGasVOC()
        {
            // InitializeComponent creates every control before this instance is handed to the
            // manager on the next line.
            InitializeComponent();
            // Hands this control, an ICommController with Stop and IsRunning, to the shared
            // CommPortManager through AddCloseableWindow.
            CommPortManager.GetInstance().AddCloseableWindow(this);
        }

        /// <summary>
        /// Public, and also wrapped by the DeviceCommParams property; Stop sets it back to null.
        /// </summary>
        public DeviceCommParams deviceCommParams = null;
        /// <summary>
        /// Non-null only between a start and Stop. IsRunning tests only this field, and each
        /// request helper dereferences it.
        /// </summary>
        private CommSrviceDigiGasVOC commService = null;

        private void buttonStartComm_Click(object sender, EventArgs e)
        {
            // Called before anything else, so controllers already registered with CommPortManager
            // are asked to stop before this control creates a new service.
            CommPortManager.GetInstance().StopAllCommController();
            // GlobalData.SelectedDeviceCommParams is taken once and then cleared, so the next
            // start shows the dialog unless other code sets it again.
            deviceCommParams = GlobalData.SelectedDeviceCommParams;
            GlobalData.SelectedDeviceCommParams = null;
            if (deviceCommParams == null)
            {
                // With no preselected parameters, the user picks them in FormDeviceCommParams;
                // cancelling returns before any service is created.
                FormDeviceCommParams form = new FormDeviceCommParams();
                if (System.Windows.Forms.DialogResult.OK == form.ShowDialog())
                {
                    deviceCommParams = form.deviceCommParams;
                    setCommParams();
                }
                else
                {
                    return;
                }
            }
            // Each start builds a new service from the chosen deviceCommParams.
            commService = new CommSrviceDigiGasVOC(deviceCommParams);

            // The handler is attached before the thread starts, so a reply raised early in DoWork
            // still reaches this control.
            commService.MessageSend += new CommSrviceDigiGasVOC.MessageEventHandler(_subthread_MessageSend);
            Thread bThread = new Thread(new ThreadStart(commService.DoWork));

            // 选择子线程语言
            int language = Properties.Settings.Default.LANGUAGE_IDX;
            // LANGUAGE_IDX 0 sets the worker thread's UI culture to zh-CN and any other index sets
            // en-US; this affects resource lookups made on that thread.
            if (language == 0)
            {
                bThread.CurrentUICulture = new System.Globalization.CultureInfo("zh-CN");
            }
            else
            {
                bThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
            }

            bThread.Name = "CommServiceDigiGasVOC";
            // IsBackground is not set, so DoWork runs on a foreground thread.
            bThread.Start();

            while (!bThread.IsAlive) ;

            //获取参数
            this.RefreshDeviceParams();

            // Start stays disabled until Stop enables it again, so this control cannot start a
            // second service while one is running.
            this.buttonStartComm.Enabled = false;
            this.buttonStopComm.Enabled = true;
            // Marquee style animates continuously while communication runs; Load and Stop set it
            // back to Blocks.
            progressBar.Style = ProgressBarStyle.Marquee;
        }

        /// <summary>
        /// Queues eight reads in a row and returns at once; each reply later fills its own controls
        /// through Message. Needs commService to be non-null.
        /// </summary>
        private void RefreshDeviceParams()
        {
            this.GetModInfo();
            this.GetDeviceInfo();
            this.GetSN();
            this.GetUsart();
            // Measured values, and later the device status, go through AddCommonRequest; the
            // configuration reads go through AddUserRequest.
            this.GetMSV();
            this.GetMSVCalibed();
            this.GetSensorUserConfig();
            this.GetDeviceStatus();
        }

        private void buttonStopComm_Click(object sender, EventArgs e)
        {
            // Delegates to Stop, the same method the ICommController interface exposes to other
            // code.
            this.Stop();
        }

        /// <summary>
        /// Binds each combo box to its list in DigiGasVOCDataModel by Name and Value, then clears
        /// the selection with SelectedIndex -1. Nothing shows until a GET reply sets SelectedValue,
        /// and the set handlers refuse a null SelectedValue, so a value that was never read or
        /// picked cannot be written.
        /// </summary>
        private void UCDigiGasVOC_Load(object sender, EventArgs e)
        {
            // 初始化ComboBox

            // comboBoxUsartProtocol
            this.comboBoxUsartProtocol.DataSource = DigiGasVOCDataModel.commProtocol;
            this.comboBoxUsartProtocol.DisplayMember = "Name";
            this.comboBoxUsartProtocol.ValueMember = "Value";
            this.comboBoxUsartProtocol.SelectedIndex = -1;

            // comboBoxUsartBaudrate
            this.comboBoxUsartBaudrate.DataSource = DigiGasVOCDataModel.commBaudrate;
            this.comboBoxUsartBaudrate.DisplayMember = "Name";
            this.comboBoxUsartBaudrate.ValueMember = "Value";
            this.comboBoxUsartBaudrate.SelectedIndex = -1;

            // comboBoxUsartDataBits
            this.comboBoxUsartDataBits.DataSource = DigiGasVOCDataModel.commDatabits;
            this.comboBoxUsartDataBits.DisplayMember = "Name";
            this.comboBoxUsartDataBits.ValueMember = "Value";
            this.comboBoxUsartDataBits.SelectedIndex = -1;

            // comboBoxUsartParity
            this.comboBoxUsartParity.DataSource = DigiGasVOCDataModel.commParity;
            this.comboBoxUsartParity.DisplayMember = "Name";
            this.comboBoxUsartParity.ValueMember = "Value";
            this.comboBoxUsartParity.SelectedIndex = -1;

            // comboBoxUsartStopBits
            this.comboBoxUsartStopBits.DataSource = DigiGasVOCDataModel.commStopbits;
            this.comboBoxUsartStopBits.DisplayMember = "Name";
            this.comboBoxUsartStopBits.ValueMember = "Value";
            this.comboBoxUsartStopBits.SelectedIndex = -1;

            // comboBoxSensorType
            this.comboBoxSensorType.DataSource = DigiGasVOCDataModel.factoryConfigSensorType;
            this.comboBoxSensorType.DisplayMember = "Name";
            this.comboBoxSensorType.ValueMember = "Value";
            this.comboBoxSensorType.SelectedIndex = -1;

            // comboBoxTempUnit
            this.comboBoxTempUnit.DataSource = DigiGasVOCDataModel.userConfigTempUnit;
            this.comboBoxTempUnit.DisplayMember = "Name";
            this.comboBoxTempUnit.ValueMember = "Value";
            this.comboBoxTempUnit.SelectedIndex = -1;

            // comboBoxOperateMode
            this.comboBoxOperateMode.DataSource = DigiGasVOCDataModel.userConfigOperateMode;
            this.comboBoxOperateMode.DisplayMember = "Name";
            this.comboBoxOperateMode.ValueMember = "Value";
            this.comboBoxOperateMode.SelectedIndex = -1;

            // comboBoxFloatByteOrder
            this.comboBoxFloatByteOrder.DataSource = DigiGasVOCDataModel.userConfigFloatByteOrder;
            this.comboBoxFloatByteOrder.DisplayMember = "Name";
            this.comboBoxFloatByteOrder.ValueMember = "Value";
            this.comboBoxFloatByteOrder.SelectedIndex = -1;

            // The starting button and progress bar state matches the stopped state that Stop also
            // restores.
            this.buttonStartComm.Enabled = true;
            this.buttonStopComm.Enabled = false;
            progressBar.Style = ProgressBarStyle.Blocks;

            // Hands the factory configuration group and this control to ControlMoveResize.
            ControlMoveResize ao = new ControlMoveResize(this.groupBoxFactoryConfig, this);
            this.groupBoxFactoryConfig.Visible = true;
            // The factory configuration group ends up hidden after being shown once.
            this.groupBoxFactoryConfig.Visible = false;
            // Manufacture date, time and serial are disabled and the fill and write buttons are
            // hidden, so module info can only be read from this screen.
            this.textBoxDeviceManuDate.Enabled = false;
            this.textBoxDeviceManuTime.Enabled = false;
            this.textBoxDeviceSerNo.Enabled = false;
            this.buttonFillModInfo.Visible = false;
            this.buttonSetModInfo.Visible = false;
        }

        /// <summary>
        /// Raised on the service's worker thread. Invoke runs Message on the UI thread and waits
        /// for it, so the worker stays blocked while a message box opened by Message is on screen.
        /// </summary>
        private void _subthread_MessageSend(object sender, MessageEventArgs e)
        {
            try
            {
                MessageHandler method = new MessageHandler(Message);
                // Any exception from Invoke is swallowed, whether Message threw it or it came from
                // this control's handle no longer existing, so the worker thread keeps running.
                Invoke(method, new Object[] { e });
            }
            catch (Exception)
            {
                //ignore...
            }
        }

        /// <summary>
        /// Has the same signature as Message and wraps it for Control.Invoke.
        /// </summary>
        public delegate void MessageHandler(MessageEventArgs e);

        /// <summary>
        /// Queues a read of the device name and version; the GET_DEVICE_NAMEVERSION case of Message
        /// handles the reply.
        /// </summary>
        private void GetDeviceInfo()
        {
            CommRequest request = new CommRequest();
            request.command = (byte)ENUM_COMMAND_DigiGasVOC.GET_DEVICE_NAMEVERSION;
            commService.AddUserRequest(request);
        }

        private void buttonGetDeviceInfo_Click(object sender, EventArgs e)
        {
            // Each button handler checks IsRunning first, because the request helpers dereference
            // commService.
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            this.GetDeviceInfo();
        }

        /// <summary>
        /// The GET_MODINFO case handles the reply, filling date, time and serial.
        /// </summary>
        private void GetModInfo()
        {
            CommRequest request = new CommRequest();
            request.command = (byte)ENUM_COMMAND_DigiGasVOC.GET_MODINFO;
            commService.AddUserRequest(request);
        }

        private void buttonGetModInfo_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            this.GetModInfo();
        }

        /// <summary>
        /// The GET_USART case handles the reply and fills the eight USART fields.
        /// </summary>
        private void GetUsart()
        {
            CommRequest request = new CommRequest();
            request.command = (byte)ENUM_COMMAND_DigiGasVOC.GET_USART;
            commService.AddUserRequest(request);
        }

        private void buttonGetUsart_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            this.GetUsart();
        }

        /// <summary>
        /// Builds a SET_USART request with eight registers in the order GET_USART reads them. Any
        /// invalid field shows a message and returns before the request is queued.
        /// </summary>
        private void buttonSetUsart_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest request = new CommRequest();
            request.command = (byte)ENUM_COMMAND_DigiGasVOC.SET_USART;
            IList<DataUnion> values = request.data;
            UInt16 usartValue = 0;
            DataUnion dataUnion;


            try
            {
                // UInt16.Parse rejects empty text, non-digits, negatives and values above 65535;
                // each of these is caught here as an input error.
                usartValue = UInt16.Parse(this.textBoxUsartAddress.Text.Trim());
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show("输入错误!");
                return;
            }

            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = usartValue;
            values.Add(dataUnion);

            // A null SelectedValue means the combo box has nothing selected, as after Load and
            // before the first GET_USART reply.
            if (this.comboBoxUsartBaudrate.SelectedValue == null || this.comboBoxUsartProtocol.SelectedValue == null || this.comboBoxUsartParity.SelectedValue == null || this.comboBoxUsartDataBits.SelectedValue == null || this.comboBoxUsartStopBits.SelectedValue == null)
            {
                System.Windows.Forms.MessageBox.Show("输入错误!");
                return;
            }
            // SelectedValue is unboxed as int and then narrowed to 16 bits.
            usartValue = (UInt16)(int)this.comboBoxUsartBaudrate.SelectedValue;

            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = usartValue;
            values.Add(dataUnion);

            usartValue = (UInt16)(int)this.comboBoxUsartProtocol.SelectedValue;

            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = usartValue;
            values.Add(dataUnion);

            usartValue = (UInt16)(int)this.comboBoxUsartParity.SelectedValue;

            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = usartValue;
            values.Add(dataUnion);

            usartValue = (UInt16)(int)this.comboBoxUsartDataBits.SelectedValue;

            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = usartValue;
            values.Add(dataUnion);

            usartValue = (UInt16)(int)this.comboBoxUsartStopBits.SelectedValue;

            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = usartValue;
            values.Add(dataUnion);

            try
            {
                usartValue = UInt16.Parse(this.textBoxUsartResponseDelay.Text.Trim());
                // Response delay and active output interval are both limited to 0 through 250; 251
                // is refused with its own resource message.
                if (usartValue > 250)
                {
                    System.Windows.Forms.MessageBox.Show(Properties.Resources.ResourceManager.GetString("VALIDATE_RESPONSEDELAY"));
                    return;
                }
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }

            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = usartValue;
            values.Add(dataUnion);


            try
            {
                usartValue = UInt16.Parse(this.textBoxUsartActiveOutputInterval.Text.Trim());
                if (usartValue > 250)
                {
                    System.Windows.Forms.MessageBox.Show(Properties.Resources.ResourceManager.GetString("VALIDATE_ACTIVEOUTPUTINTERVAL"));
                    return;
                }
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }

            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = usartValue;
            values.Add(dataUnion);

            // Queued only after all eight values have passed, so the device never gets a partly
            // built request.
            commService.AddUserRequest(request);
        }

        private void buttonFillModInfo_Click(object sender, EventArgs e)
        {
            this.FillModInfo();
        }

        /// <summary>
        /// Fills the date and time from the local clock and advances the serial. An empty box
        /// starts from the literal 1068 and becomes 1069, a valid number n becomes n+1, and text
        /// that does not parse is reset to 1068 without the increment.
        /// </summary>
        private void FillModInfo()
        {
            DateTime now = DateTime.Now;
            // Parts are not zero-padded and are joined with '-' and ':', the separators SetModInfo
            // splits on.
            this.textBoxDeviceManuDate.Text = string.Format("{0}-{1}-{2}", now.Year, now.Month, now.Day);
            this.textBoxDeviceManuTime.Text = string.Format("{0}:{1}", now.Hour, now.Minute);
            string s = this.textBoxDeviceSerNo.Text.Trim();
            if (s.Equals(""))
            {
                this.textBoxDeviceSerNo.Text = "1068";
                s = "1068";
            }
            try
            {
                int serNo = UInt16.Parse(s);
                serNo += 1;
                this.textBoxDeviceSerNo.Text = "" + serNo;
            }
            catch (Exception)
            {
                this.textBoxDeviceSerNo.Text = "1068";
                return;
            }
        }

        private void buttonSetModInfo_Click(object sender, EventArgs e)
        {
            this.SetModInfo();
        }

        /// <summary>
        /// Expects the date as year-month-day and the time as hour:minute, the shapes FillModInfo
        /// writes, and packs them into four registers.
        /// </summary>
        private void SetModInfo()
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest request = new CommRequest();
            request.command = (byte)ENUM_COMMAND_DigiGasVOC.SET_MODINFO;
            IList<DataUnion> values = request.data;
            UInt16 year = 0, mon = 0, day = 0;
            UInt16 hour = 0, min = 0, serNo = 0;

            string strDate = this.textBoxDeviceManuDate.Text.Trim();
            string[] strArray = strDate.Split('-');
            year = UInt16.Parse(strArray[0]);
            mon = UInt16.Parse(strArray[1]);
            day = UInt16.Parse(strArray[2]);

            string strTime = this.textBoxDeviceManuTime.Text.Trim();
            strArray = strTime.Split(':');
            hour = UInt16.Parse(strArray[0]);
            min = UInt16.Parse(strArray[1]);

            serNo = UInt16.Parse(this.textBoxDeviceSerNo.Text.Trim());

            DataUnion dataUnion;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = year;
            values.Add(dataUnion);

            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (UInt16)(mon * 256 + day);
            values.Add(dataUnion);

            dataUnion = new DataUnion();
            // Two values are packed per register, first one in the high byte: hour 14 and minute
            // 30 give 14*256+30 = 3614, which GET_MODINFO splits again with /256 and %256.
            dataUnion.USHORT16_0 = (UInt16)(hour * 256 + min);
            values.Add(dataUnion);

            dataUnion = new DataUnion();
            // Register order is year, month-day, hour-minute, serial, matching the GET_MODINFO
            // layout.
            dataUnion.USHORT16_0 = serNo;
            values.Add(dataUnion);
            commService.AddUserRequest(request);
        }

        /// <summary>
        /// Does the same as the refresh-all button: checks IsRunning, then queues every read.
        /// </summary>
        private void buttonGetChnlParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.RefreshDeviceParams();
        }


        /// <summary>
        /// Asks the service to stop, puts the buttons back in the stopped state and drops both the
        /// parameters and the service, so IsRunning is false afterwards. Also works when nothing is
        /// running, since commService is checked for null first.
        /// </summary>
        public void Stop()
        {
            if (commService != null)
            {
                commService.RequestStop();
            }
            this.buttonStartComm.Enabled = true;
            this.buttonStopComm.Enabled = false;
            // Written to the field rather than the property, so textBoxCommParams still shows the
            // last parameters.
            deviceCommParams = null;
            progressBar.Style = ProgressBarStyle.Blocks;
            commService = null;
        }

        /// <summary>
        /// True only between a start and Stop; it does not check whether the worker thread is still
        /// alive.
        /// </summary>
        public bool IsRunning()
        {
            if (this.commService != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns null when no window on this thread has focus, or when the focused handle does
        /// not belong to a WinForms control.
        /// </summary>
        private Control GetFocusedControl()
        {
            Control focusedControl = null;
            IntPtr focusedHandle = GetFocus();
            if (focusedHandle != IntPtr.Zero)
                focusedControl = Control.FromHandle(focusedHandle);
            return focusedControl;
        }

        /// <summary>
        /// Queues both the raw and the calibrated measurement reads.
        /// </summary>
        private void buttonGetMSV_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.GetMSV();
            this.GetMSVCalibed();
        }

        /// <summary>
        /// Sent through AddCommonRequest, as are GetMSVCalibed and GetDeviceStatus, unlike the
        /// configuration requests.
        /// </summary>
        private void GetMSV()
        {
            CommRequest request = new CommRequest();
            request.command = (byte)ENUM_COMMAND_DigiGasVOC.GET_MSV;
            commService.AddCommonRequest(request);
        }

        private void GetMSVCalibed()
        {
            CommRequest request = new CommRequest();
            request.command = (byte)ENUM_COMMAND_DigiGasVOC.GET_MSV_CALIBED;
            commService.AddCommonRequest(request);
        }

        private void buttonRefreshAllParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.RefreshDeviceParams();
        }

        private void buttonUnlock_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.SetDebugEnablePassword();
        }

        /// <summary>
        /// Sends DEBUGENABLE_PASSWORD1 and then DEBUGENABLE_PASSWORD2 as two registers. Its reply
        /// triggers a full RefreshDeviceParams whatever the result.
        /// </summary>
        private void SetDebugEnablePassword()
        {
            CommRequest request = new CommRequest();
            request.command = (byte)ENUM_COMMAND_DigiGasVOC.SET_DEBUGENABLE_PASSWORD;
            IList<DataUnion> values = request.data;
            DataUnion dataUnion;

            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = DigiGasVOCDataModel.DEBUGENABLE_PASSWORD1;
            values.Add(dataUnion);

            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = DigiGasVOCDataModel.DEBUGENABLE_PASSWORD2;
            values.Add(dataUnion);

            commService.AddUserRequest(request);
        }

        private void buttonGetSensorFactoryConfig_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.GetSensorFactoryConfig();
        }

        /// <summary>
        /// The GET_SENSORFACTORYCONFIG case handles the reply and selects the sensor type.
        /// </summary>
        private void GetSensorFactoryConfig()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_DigiGasVOC.GET_SENSORFACTORYCONFIG;
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetSensorFactoryConfig_Click(object sender, EventArgs e)
        {
            this.SetSensorFactoryConfig();
        }

        /// <summary>
        /// Sends only the selected sensor type, as one register; nothing is sent when communication
        /// is stopped or no type is selected.
        /// </summary>
        private void SetSensorFactoryConfig()
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            if (this.comboBoxSensorType.SelectedValue == null)
            {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (byte)ENUM_COMMAND_DigiGasVOC.SET_SENSORFACTORYCONFIG;
            IList<DataUnion> values = request.data;
            DataUnion dataUnion;
            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (UInt16)(int)this.comboBoxSensorType.SelectedValue;
            values.Add(dataUnion);
            commService.AddUserRequest(request);
        }

        private void buttonSetSensorUserConfig_Click(object sender, EventArgs e)
        {
            this.SetSensorUserConfig();
        }

        /// <summary>
        /// Checks both offsets against the model's limits, scales them to hundredths and sends five
        /// registers in the order GET_SENSORUSERCONFIG reads them.
        /// </summary>
        private void SetSensorUserConfig()
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            float tempOffset, humiOffset;

            // textBoxTempOffset
            try
            {
                // float.Parse uses the current culture's decimal separator; text it cannot read
                // falls into the catch and shows the format error message.
                tempOffset = float.Parse(this.textBoxTempOffset.Text.Trim());
                // The model stores the limits in hundredths, so they are divided by 100 to compare
                // with the typed value; both ends of the range are allowed.
                if ((tempOffset < (float)(DigiGasVOCDataModel.CONST_TEMPOFFSET_MIN / 100.0)) || (tempOffset > (float)(DigiGasVOCDataModel.CONST_TEMPOFFSET_MAX / 100.0)))
                {
                    System.Windows.Forms.MessageBox.Show(Properties.ResourcesDigiGasVOC.ResourceManager.GetString("VALIDATE_TEMPOFFSET_RANGE"));
                    return;
                }

                // Scaled to hundredths, so 1.25 becomes 125.
                tempOffset = (float)(tempOffset * 100.0);
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show(Properties.ResourcesDigiGasVOC.ResourceManager.GetString("VALIDATE_TEMPOFFSET_ERROR"));
                return;
            }

            // textBoxHumiOffset
            try
            {
                humiOffset = float.Parse(this.textBoxHumiOffset.Text.Trim());

                if ((humiOffset < (float)(DigiGasVOCDataModel.CONST_HUMIOFFSET_MIN / 100.0)) || (humiOffset > (float)(DigiGasVOCDataModel.CONST_HUMIOFFSET_MAX / 100.0)))
                {
                    System.Windows.Forms.MessageBox.Show(Properties.ResourcesDigiGasVOC.ResourceManager.GetString("VALIDATE_HUMIOFFSET_RANGE"));
                    return;
                }
                humiOffset = (float)(humiOffset * 100.0);
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show(Properties.ResourcesDigiGasVOC.ResourceManager.GetString("VALIDATE_HUMIOFFSET_ERROR"));
                return;
            }

            // Checked after the offsets, so an offset error is reported before a missing combo
            // selection.
            if (this.comboBoxTempUnit.SelectedValue == null || this.comboBoxOperateMode.SelectedValue == null || this.comboBoxFloatByteOrder.SelectedValue == null)
            {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"));
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (byte)ENUM_COMMAND_DigiGasVOC.SET_SENSORUSERCONFIG;

            IList<DataUnion> values = request.data;
            DataUnion dataUnion;

            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (UInt16)(int)this.comboBoxTempUnit.SelectedValue;
            values.Add(dataUnion);

            dataUnion = new DataUnion();
            // Math.Round, then short, then UInt16 keeps the two's-complement bits: -1.5 becomes
            // -150 and is sent as 65386, which the GET_SENSORUSERCONFIG reply casts back to -150.
            dataUnion.USHORT16_0 = (UInt16)(short)Math.Round(tempOffset);
            values.Add(dataUnion);

            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (UInt16)(short)Math.Round(humiOffset);
            values.Add(dataUnion);

            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (UInt16)(int)this.comboBoxOperateMode.SelectedValue;
            values.Add(dataUnion);

            dataUnion = new DataUnion();
            dataUnion.USHORT16_0 = (UInt16)(int)this.comboBoxFloatByteOrder.SelectedValue;
            values.Add(dataUnion);

            commService.AddUserRequest(request);
        }

        private void ButtonGetSN_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.GetSN();
        }

        /// <summary>
        /// Reads the user tag shown in the SN box; the GET_USERTAG case decodes the reply.
        /// </summary>
        private void GetSN()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_DigiGasVOC.GET_USERTAG;
            commService.AddUserRequest(request);
        }

        private void ButtonSetSN_Click(object sender, EventArgs e)
        {
            this.SetSN();
        }

        /// <summary>
        /// Needs exactly eight characters. Each pair becomes one register with the first character
        /// in the high byte, the reverse of GET_USERTAG.
        /// </summary>
        private void SetSN()
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            short[] vals = new short[4];
            string snStr = this.textBoxSN.Text;

            // 4 UINT16 == 8 char
            if (snStr.Length != 8)
            {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.ResourceManager.GetString("VALIDATE_USERTAG_FAIL"));
                return;
            }

            char[] snArray = snStr.ToCharArray();
            // (byte) keeps only the low 8 bits of each char, so characters above 255 lose their
            // high bits; AB gives 65*256+66 = 16706.
            vals[0] = (short)((byte)(snArray[0]) * 256 + (byte)(snArray[1]));
            vals[1] = (short)((byte)(snArray[2]) * 256 + (byte)(snArray[3]));
            vals[2] = (short)((byte)(snArray[4]) * 256 + (byte)(snArray[5]));
            vals[3] = (short)((byte)(snArray[6]) * 256 + (byte)(snArray[7]));

            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_DigiGasVOC.SET_USERTAG;

            IList<DataUnion> values = request.data;
            DataUnion dataUnion;
            for (int i = 0; i < 4; i++)
            {
                dataUnion = new DataUnion();
                // The short is reinterpreted as UInt16. A pair whose first byte is 128 or more is
                // negative as a short, and this cast gives back the same 16 bits.
                dataUnion.USHORT16_0 = (UInt16)(vals[i]);
                values.Add(dataUnion);
            }

            commService.AddUserRequest(request);

            return;
        }

        private void buttonGetSensorUserConfig_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.GetSensorUserConfig();
        }

        /// <summary>
        /// Also called from the SET_SENSORUSERCONFIG reply to refresh the fields after a write.
        /// </summary>
        private void GetSensorUserConfig()
        {
            CommRequest request = new CommRequest();
            request.command = (byte)ENUM_COMMAND_DigiGasVOC.GET_SENSORUSERCONFIG;
            this.commService.AddUserRequest(request);
        }

        private void ButtonGetDeviceStatus_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.GetDeviceStatus();
        }

        /// <summary>
        /// Status is polled through AddCommonRequest, like the measurements; the reply fills
        /// textBoxDeviceStatus in hexadecimal.
        /// </summary>
        private void GetDeviceStatus()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_DigiGasVOC.GET_DEVICESTATUS;
            commService.AddCommonRequest(request);
        }
    }
}
