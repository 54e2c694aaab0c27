/*
 * Message takes one device response and shows it on the form. It first turns the box's background
 * red or light green from the error code, then switches on the command. Read (GET_) cases decode
 * the response's 16-bit data words into text boxes, combo boxes and spinners, scaling fixed-point
 * values and picking display units from the ecUnit, saltUnit and tdsUnit fields. Write (SET_)
 * cases report the outcome through SetCurrentStatus, and usually also in a message box. Every
 * write except SET_MSUPPERRANGE then calls a Get method or RefreshDeviceParams, so a read-back is
 * requested whether the write succeeded or failed. IsSpinProcessed is the only shared flag changed
 * here, around the DAC calibration spinners.
 */
using System;
using System.Collections.Generic;

namespace Com.DrasaRen.MSOneSet.GUI.MT10
{
    public partial class UCMT10
    {
        /// <summary>
        /// Each successful case indexes commResponse.data directly with no length check. The
        /// response must therefore carry at least the words that case reads, or the indexing throws
        /// before any status text is set.
        /// </summary>
        public void Message(MessageEventArgs e)
        {
            Common.CommResponse commResponse = e.commRespose;
            // The raw command code is cast straight to the enum, so a code with no matching case
            // is not rejected. It falls to the default section.
            ENUM_COMMAND_MT10 enum_command = (ENUM_COMMAND_MT10)commResponse.command;
            // The colour is set before the switch, so it tracks the error code for every command,
            // including ones the switch ignores.
            if (commResponse.errorCode != Common.Constant.ERR_CODE_SUCCESS)
            {
                textBoxCurrentStatus.BackColor = System.Drawing.Color.Red;
            }
            else
            {
                textBoxCurrentStatus.BackColor = System.Drawing.Color.LightGreen;
            }
            switch (enum_command)
            {
                // The words are read by position. Word 0 is temperature ×100, word 1 is VWC ×100,
                // words 2 to 4 are EC, salt and TDS, word 5 is epsilon ×100 and word 7 is the raw
                // ADC. A response needs at least eight words.
                case ENUM_COMMAND_MT10.GET_MEASVALUE:
                    {
                        if (commResponse.errorCode != Common.Constant.ERR_CODE_SUCCESS)
                        {
                            SetCurrentStatus("读取测量值失败\t" + commResponse.errorText);
                            // This break is inside the case's brace block but still leaves the
                            // whole switch, so a failed read changes no measurement box.
                            break;
                        }
                        // SHORT16_0 is signed, so negative readings survive the division. For
                        // example, 2345 shows as "23.45" and -523 as "-5.23".
                        Int16 iValue = commResponse.data[0].SHORT16_0;
                        textBoxMSVTemp.Text = ((float)iValue / 100).ToString();
                        iValue = commResponse.data[1].SHORT16_0;
                        textBoxVWC.Text = ((float)iValue / 100).ToString();
                        iValue = commResponse.data[2].SHORT16_0;
                        // The three unit checks are separate ifs, not else-if. If ecUnit equals
                        // none of the constants, the EC box and its unit label keep their previous
                        // text.
                        float fValue = iValue;
                        if (ecUnit == MT10DataModel.ECUNIT_US_CM)
                        {
                            textBoxECTempCalibed.Text = fValue.ToString("0");
                            labelECUnit.Text = "uS/cm";
                        }
                        if (ecUnit == MT10DataModel.ECUNIT_DS_M)
                        {
                            // For dS/m and mS/cm the word is divided by 1000 and shown with three
                            // decimals. For example, 1520 becomes "1.520", while in uS/cm the same
                            // word shows as "1520".
                            fValue /= 1000;
                            textBoxECTempCalibed.Text = fValue.ToString("0.000");
                            labelECUnit.Text = "dS/m";
                        }
                        if (ecUnit == MT10DataModel.ECUNIT_MS_CM)
                        {
                            fValue /= 1000;
                            textBoxECTempCalibed.Text = fValue.ToString("0.000");
                            labelECUnit.Text = "mS/cm";
                        }

                        iValue = commResponse.data[3].SHORT16_0;
                        fValue = iValue;
                        // Of the three salt units, only ppt divides by 1000. For a word of 850,
                        // mg/L shows "850", ppm shows "850.000" and ppt shows "0.850".
                        if (saltUnit == MT10DataModel.SALTUNIT_MG_L)
                        {
                            textBoxSalt.Text = fValue.ToString("0");
                            labelSaltUnit.Text = "mg/L";
                        }
                        if (saltUnit == MT10DataModel.SALTUNIT_PPM)
                        {
                            textBoxSalt.Text = fValue.ToString("0.000");
                            labelSaltUnit.Text = "ppm";
                        }
                        if (saltUnit == MT10DataModel.SALTUNIT_PPT)
                        {
                            fValue /= 1000;
                            textBoxSalt.Text = fValue.ToString("0.000");
                            labelSaltUnit.Text = "ppt";
                        }

                        iValue = commResponse.data[4].SHORT16_0;
                        // The TDS box first gets the plain number. A matching unit branch below
                        // then overwrites it, so if tdsUnit matches none of the SALTUNIT_
                        // constants, this plain text and the old label remain.
                        textBoxTDS.Text = ((float)iValue).ToString();
                        fValue = iValue;
                        if (tdsUnit == MT10DataModel.SALTUNIT_MG_L)
                        {
                            textBoxTDS.Text = fValue.ToString("0");
                            labelTDSUnit.Text = "mg/L";
                        }
                        if (tdsUnit == MT10DataModel.SALTUNIT_PPM)
                        {
                            textBoxTDS.Text = fValue.ToString("0.000");
                            labelTDSUnit.Text = "ppm";
                        }
                        if (tdsUnit == MT10DataModel.SALTUNIT_PPT)
                        {
                            fValue /= 1000;
                            textBoxTDS.Text = fValue.ToString("0.000");
                            labelTDSUnit.Text = "ppt";
                        }

                        // Epsilon uses the same ×100 scaling as temperature and VWC, so 812 shows
                        // as "8.12".
                        iValue = commResponse.data[5].SHORT16_0;
                        textBoxEpsilon.Text = ((float)iValue / 100).ToString();

                        // The raw ADC word is shown unscaled and signed, so a value above 32767 on
                        // the wire would appear negative.
                        iValue = commResponse.data[7].SHORT16_0;
                        textBoxRawADC.Text = ((float)iValue).ToString();
                        SetCurrentStatus("读取测量值成功\t" + commResponse.errorText);
                    }
                    break;

                // The braces around this case give it its own scope. Without them, its locals
                // would share the switch's single declaration space with every other case.
                case ENUM_COMMAND_MT10.GET_SOILTYPE:
                    {
                        if (commResponse.errorCode != Common.Constant.ERR_CODE_SUCCESS)
                        {
                            SetCurrentStatus("读取土壤类型失败\t" + commResponse.errorText);
                            break;
                        }
                        ushort soilType = commResponse.data[0].USHORT16_0;
                        // SelectedValue takes an object, so the ushort is cast to int before
                        // boxing. A boxed ushort would not compare equal to a boxed int list
                        // value.
                        comboBoxSoilType.SelectedValue = (int)soilType;

                        ushort tempUnit = commResponse.data[1].USHORT16_0;
                        comboBoxTempUnit.SelectedValue = (int)tempUnit;

                        ushort eccoff = commResponse.data[2].USHORT16_0;
                        // The EC temperature coefficient is scaled by 10, but the salt and TDS
                        // coefficients below are scaled by 100. For example, 20 shows as "2" here,
                        // while 55 shows as "0.55" for salt.
                        textBoxECTempCoff.Text = ((float)eccoff / 10).ToString();

                        ushort saltcoff = commResponse.data[3].USHORT16_0;
                        textBoxSaltCoff.Text = ((float)saltcoff / 100).ToString();

                        ushort tdscoff = commResponse.data[4].USHORT16_0;
                        textBoxTdsCoff.Text = ((float)tdscoff / 100).ToString();

                        ushort ecMeasMethod = commResponse.data[5].USHORT16_0;
                        comboBoxECMeasMethod.SelectedValue = (int)ecMeasMethod;

                        SetCurrentStatus("读取土壤类型成功\t" + commResponse.errorText);
                    }
                    break;

                // This pattern repeats for most writes. The same message goes to a message box and
                // to the status box, then the matching Get method runs after either outcome, so
                // the form re-reads the device's values.
                case ENUM_COMMAND_MT10.SET_SOILTYPE:
                    if (commResponse.errorCode != Common.Constant.ERR_CODE_SUCCESS)
                    {
                        string message = "设置土壤类型失败\t" + commResponse.errorText;
                        System.Windows.Forms.MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }
                    else
                    {
                        string message = "设置土壤类型成功\t" + commResponse.errorText;
                        System.Windows.Forms.MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }
                    GetSoilType();
                    break;

                case ENUM_COMMAND_MT10.GET_AQPARAMTYPE:
                    {
                        if (commResponse.errorCode != Common.Constant.ERR_CODE_SUCCESS)
                        {
                            SetCurrentStatus("读取输出配置失败\t" + commResponse.errorText);
                            break;
                        }
                        // soilType and tempUnit are reused only as names here; they hold words 0
                        // and 1, the selections for the two output-parameter combos. The braces
                        // let these names be declared again.
                        ushort soilType = commResponse.data[0].USHORT16_0;
                        comboBoxAQParam0.SelectedValue = (int)soilType;
                        ushort tempUnit = commResponse.data[1].USHORT16_0;
                        comboBoxAQParam1.SelectedValue = (int)tempUnit;
                        SetCurrentStatus("读取输出配置成功\t" + commResponse.errorText);
                    }
                    break;

                case ENUM_COMMAND_MT10.SET_AQPARAMTYPE:
                    if (commResponse.errorCode != Common.Constant.ERR_CODE_SUCCESS)
                    {
                        string message = "设置输出配置失败\t" + commResponse.errorText;
                        System.Windows.Forms.MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }
                    else
                    {
                        string message = "设置输出配置成功\t" + commResponse.errorText;
                        System.Windows.Forms.MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }
                    GetAQParamType();
                    break;

                case ENUM_COMMAND_MT10.GET_ENGCALIBAIR:
                    {
                        if (commResponse.errorCode != Common.Constant.ERR_CODE_SUCCESS)
                        {
                            SetCurrentStatus("读取空气标定失败\t" + commResponse.errorText);
                            break;
                        }
                        // The air calibration word is shown as an unsigned integer.
                        ushort iValue = commResponse.data[0].USHORT16_0;
                        textBoxCalibAir.Text = ((int)iValue).ToString();

                        // Both comparisons are strict, so a value equal to FACTORY_AD_AIR_LOW or
                        // FACTORY_AD_AIR_HIGH counts as in range and gets a white background. Only
                        // values outside the range turn yellow.
                        if ((iValue > MT10DataModel.FACTORY_AD_AIR_HIGH) ||
                                (iValue < MT10DataModel.FACTORY_AD_AIR_LOW))
                        {
                            textBoxCalibAir.BackColor = System.Drawing.Color.Yellow;
                        }
                        else
                        {
                            textBoxCalibAir.BackColor = System.Drawing.Color.White;
                        }
                        SetCurrentStatus("读取空气标定成功\t" + commResponse.errorText);
                    }
                    break;

                case ENUM_COMMAND_MT10.SET_ENGCALIBAIR:
                    if (commResponse.errorCode != Common.Constant.ERR_CODE_SUCCESS)
                    {
                        string message = "设置空气标定失败\t" + commResponse.errorText;
                        System.Windows.Forms.MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }
                    else
                    {
                        string message = "设置空气标定成功\t" + commResponse.errorText;
                        System.Windows.Forms.MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }
                    GetCalibAir();
                    break;

                case ENUM_COMMAND_MT10.GET_ENGCALIBWATER:
                    {
                        if (commResponse.errorCode != Common.Constant.ERR_CODE_SUCCESS)
                        {
                            SetCurrentStatus("读取纯水标定失败\t" + commResponse.errorText);
                            break;
                        }
                        // The water calibration uses the same inclusive-range rule as the air
                        // case, with the FACTORY_AD_WATER_ bounds.
                        ushort iValue = commResponse.data[0].USHORT16_0;
                        textBoxCalibWater.Text = ((int)iValue).ToString();

                        if ((iValue > MT10DataModel.FACTORY_AD_WATER_HIGH) ||
                            (iValue < MT10DataModel.FACTORY_AD_WATER_LOW))
                        {
                            textBoxCalibWater.BackColor = System.Drawing.Color.Yellow;
                        }
                        else
                        {
                            textBoxCalibWater.BackColor = System.Drawing.Color.White;
                        }
                        SetCurrentStatus("读取纯水标定成功\t" + commResponse.errorText);
                    }
                    break;

                case ENUM_COMMAND_MT10.SET_ENGCALIBWATER:
                    if (commResponse.errorCode != Common.Constant.ERR_CODE_SUCCESS)
                    {
                        string message = "设置纯水标定失败\t" + commResponse.errorText;
                        System.Windows.Forms.MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }
                    else
                    {
                        string message = "设置纯水标定成功\t" + commResponse.errorText;
                        System.Windows.Forms.MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }
                    GetCalibWater();
                    break;

                // From here on, several cases have no braces. Their locals (sensorType, iRet,
                // data_16 and others) share one declaration space, so each name must be unique
                // across those cases. In this case the success status is set before the word is
                // decoded.
                case ENUM_COMMAND_MT10.GET_SENSORTYPE:
                    if (commResponse.errorCode != Common.Constant.ERR_CODE_SUCCESS)
                    {
                        SetCurrentStatus("读取传感器类型失败\t" + commResponse.errorText);
                        break;
                    }
                    SetCurrentStatus("读取传感器类型成功\t" + commResponse.errorText);
                    ushort sensorType = commResponse.data[0].USHORT16_0;
                    comboBoxSensorType.SelectedValue = (int)sensorType;
                    break;

                case ENUM_COMMAND_MT10.SET_SENSORTYPE:
                    if (commResponse.errorCode != Common.Constant.ERR_CODE_SUCCESS)
                    {
                        string message = "设置传感器类型失败\t" + commResponse.errorText;
                        System.Windows.Forms.MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }
                    else
                    {
                        string message = "设置传感器类型成功\t" + commResponse.errorText;
                        System.Windows.Forms.MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }
                    GetSensorType();
                    break;

                case ENUM_COMMAND_MT10.GET_OUTPUTTYPE:
                    if (commResponse.errorCode != Common.Constant.ERR_CODE_SUCCESS)
                    {
                        SetCurrentStatus("读取输出类型失败\t" + commResponse.errorText);
                        break;
                    }
                    SetCurrentStatus("读取输出类型成功\t" + commResponse.errorText);

                    // The output type is kept as an int both for the combo and for the comparisons
                    // below.
                    int iRet = commResponse.data[0].USHORT16_0;
                    comboBoxOutputType.SelectedValue = iRet;
                    // Voltage types enable only the four voltage spinners and current types enable
                    // only the four current spinners. Plain RS485 disables all eight. Any other
                    // value leaves every spinner's Enabled state as it was, since the three checks
                    // are independent ifs.
                    if (iRet == MT10DataModel.CONST_OUTPUTTYPE_U ||
                        iRet == MT10DataModel.CONST_OUTPUTTYPE_U_RS485)
                    {
                        nudVLOT.Enabled = true;
                        nudVHIT.Enabled = true;
                        nudVLOM.Enabled = true;
                        nudVHIM.Enabled = true;
                        nudILOT.Enabled = false;
                        nudIHIT.Enabled = false;
                        nudILOM.Enabled = false;
                        nudIHIM.Enabled = false;
                    }
                    if (iRet == MT10DataModel.CONST_OUTPUTTYPE_I ||
                        iRet == MT10DataModel.CONST_OUTPUTTYPE_I_RS485)
                    {
                        nudVLOT.Enabled = false;
                        nudVHIT.Enabled = false;
                        nudVLOM.Enabled = false;
                        nudVHIM.Enabled = false;
                        nudILOT.Enabled = true;
                        nudIHIT.Enabled = true;
                        nudILOM.Enabled = true;
                        nudIHIM.Enabled = true;
                    }
                    if (iRet == MT10DataModel.CONST_OUTPUTTYPE_RS485)
                    {
                        nudVLOT.Enabled = false;
                        nudVHIT.Enabled = false;
                        nudVLOM.Enabled = false;
                        nudVHIM.Enabled = false;
                        nudILOT.Enabled = false;
                        nudIHIT.Enabled = false;
                        nudILOM.Enabled = false;
                        nudIHIM.Enabled = false;
                    }
                    break;

                case ENUM_COMMAND_MT10.SET_OUTPUTTYPE:
                    if (commResponse.errorCode != Common.Constant.ERR_CODE_SUCCESS)
                    {
                        string message = "设置输出类型失败\t" + commResponse.errorText;
                        System.Windows.Forms.MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }
                    else
                    {
                        string message = "设置输出类型成功\t" + commResponse.errorText;
                        System.Windows.Forms.MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }
                    GetOutputType();
                    break;

                case ENUM_COMMAND_MT10.GET_MSUPPERRANGE:
                    if (commResponse.errorCode != Common.Constant.ERR_CODE_SUCCESS)
                    {
                        SetCurrentStatus("读取最大含水量失败\t" + commResponse.errorText);
                        break;
                    }
                    SetCurrentStatus("读取最大含水量成功\t" + commResponse.errorText);

                    int iMSUpperRange = commResponse.data[0].USHORT16_0;
                    comboBoxMSUpperRange.SelectedValue = (int)iMSUpperRange;
                    break;

                // No read-back follows this write, so the upper-range combo keeps whatever is
                // currently selected, whether the write succeeded or failed.
                case ENUM_COMMAND_MT10.SET_MSUPPERRANGE:
                    if (commResponse.errorCode != Common.Constant.ERR_CODE_SUCCESS)
                    {
                        string message = "设置最大含水量失败\t" + commResponse.errorText;
                        System.Windows.Forms.MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }
                    else
                    {
                        string message = "设置最大含水量成功\t" + commResponse.errorText;
                        System.Windows.Forms.MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }
                    break;
                                   
                case ENUM_COMMAND_MT10.GET_FACTORYRAWAD:
                    if (commResponse.errorCode != Common.Constant.ERR_CODE_SUCCESS)
                    {
                        SetCurrentStatus("读取工厂原始AD失败\t" + commResponse.errorText);
                        break;
                    }
                    SetCurrentStatus("读取工厂原始AD成功\t" + commResponse.errorText);
                    // The factory raw AD words are shown unsigned and unscaled: word 0 for the
                    // moisture channel box, word 1 for the EC one.
                    ushort iVolRaw = commResponse.data[0].USHORT16_0;
                    textBoxFactoryRawAD.Text = iVolRaw.ToString();
                    ushort ECRaw = commResponse.data[1].USHORT16_0;
                    textBoxECFactoryRawAD.Text = ECRaw.ToString();
                    break;

                case ENUM_COMMAND_MT10.GET_DEVICE_NAMEVERSION:
                    if (commResponse.errorCode != Common.Constant.ERR_CODE_SUCCESS)
                    {
                        SetCurrentStatus("读取硬件版本信息失败\t" + commResponse.errorText);
                        break;
                    }
                    // Unlike most cases, this success status omits errorText.
                    SetCurrentStatus("读取硬件版本信息成功");
                    // The copy buffer is sized by MBR_DEVICE_NAMEVERSION_NUM. A response with more
                    // words than that throws in the loop, and one with fewer than four leaves the
                    // missing entries at zero.
                    Int16[] data_16 = new Int16[MT10DataModel.MBR_DEVICE_NAMEVERSION_NUM];
                    for (int i = 0; i < commResponse.data.Count; i++)
                    {
                        Common.DataUnion du = commResponse.data[i];
                        data_16[i] = du.SHORT16_0;
                    }
                    {
                        Int16 dxio_type = data_16[0];
                        Int16 dxio_idd = data_16[1];
                        Int16 dxio_hwVer = data_16[2];
                        Int16 dxio_swVer = data_16[3];

                        string str = null;
                        // A device is named only when word 0 equals MODULEINFO_PRODUCT_SERIES and
                        // word 1, read as unsigned, is 10. Every other combination gets the same
                        // unrecognised-device text.
                        if (dxio_type == MT10DataModel.MODULEINFO_PRODUCT_SERIES)
                        {
                            if ((UInt16)dxio_idd == 10)
                            {
                                str = Common.Constant.CONST_DEVICE_MT10;
                            }
                            else
                            {
                                str = "不可识别的设备";
                            }
                        }
                        else
                        {
                            str = "不可识别的设备";
                        }
                        str += " ";
                        str += "Ver";
                        // A version word packs major in the high byte and minor in the low byte.
                        // For example, 770 (0x0302) gives 770/256 = 3 and 770%256 = 2, shown as
                        // "3.2".
                        string strVer = string.Format("{0}.{1}", (dxio_hwVer / 256), (dxio_hwVer % 256));
                        str += strVer;
                        str += " ";
                        strVer = string.Format("{0}.{1}", (dxio_swVer / 256), (dxio_swVer % 256));
                        str += strVer;
                        // The hardware major version decides the DAC calibration spinner step: 4
                        // when it is 3 or more, otherwise 1. Both branches set the same Maximum of
                        // 4095.
                        if ((dxio_hwVer / 256) >= 3)
                        {
                            for (int i = 0; i < arrayNudDacCalib.Length; i++)
                            {
                                arrayNudDacCalib[i].Maximum = 4095;
                                arrayNudDacCalib[i].Increment = 4;
                            }
                        }
                        else
                        {
                            for (int i = 0; i < arrayNudDacCalib.Length; i++)
                            {
                                arrayNudDacCalib[i].Maximum = 4095;
                                arrayNudDacCalib[i].Increment = 1;
                            }
                        }
                        textBoxDeviceInfo.Text = str;
                    }
                    break;

                case ENUM_COMMAND_MT10.GET_MODINFO:
                    if (commResponse.errorCode != Common.Constant.ERR_CODE_SUCCESS)
                    {
                        SetCurrentStatus("读取系统信息失败\t" + commResponse.errorText);
                        break;
                    }
                    SetCurrentStatus("读取系统信息成功");
                    // The buffer holds MBR_D_MODINFO_NUM + 1 entries, so the response may carry
                    // one word more than that constant without overflowing the copy.
                    Int16[] data_16_DevInfo = new Int16[MT10DataModel.MBR_D_MODINFO_NUM + 1];
                    for (int i = 0; i < commResponse.data.Count; i++)
                    {
                        Common.DataUnion du = commResponse.data[i];
                        data_16_DevInfo[i] = du.SHORT16_0;
                    }
                    {
                        // Word 0 is printed whole. Word 1 is split into its high and low bytes
                        // with no zero padding, so a word 1 of 261 gives the parts "1" and "5".
                        string date = string.Format("{0}-{1}-{2}", data_16_DevInfo[0], 
                            (data_16_DevInfo[1] / 256), (data_16_DevInfo[1] % 256));
                        textBoxDeviceManuDate.Text = date;
                        // The time word is split the same way. For example, 2565 (0x0A05) shows as
                        // "10:5", with no padding on the minutes.
                        string currentTime = string.Format("{0}:{1}", (data_16_DevInfo[2] / 256),
                                (data_16_DevInfo[2] % 256));
                        textBoxDeviceManuTime.Text = currentTime;
                        // The serial number is reinterpreted as unsigned, so a word read as -1
                        // shows as 65535 rather than a negative number.
                        ushort val = (ushort)data_16_DevInfo[3];
                        textBoxDeviceSerNo.Text = val.ToString();
                    }
                    
                    break;

                case ENUM_COMMAND_MT10.SET_MODINFO:
                    if (commResponse.errorCode != Common.Constant.ERR_CODE_SUCCESS)
                    {
                        string message = "设置系统信息失败\t" + commResponse.errorText;
                        System.Windows.Forms.MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }
                    else
                    {
                        string message = "设置系统信息成功\t" + commResponse.errorText;
                        System.Windows.Forms.MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }
                    GetModInfo();
                    break;

                case ENUM_COMMAND_MT10.GET_USART:
                    if (commResponse.errorCode != Common.Constant.ERR_CODE_SUCCESS)
                    {
                        SetCurrentStatus("读取通信配置失败\t" + commResponse.errorText);
                        break;
                    }
                    SetCurrentStatus("读取通信配置成功");
                    // The buffer is one entry larger than MBR_USART_NUM. Words 0 to 7 are address,
                    // baud rate, protocol, parity, data bits, stop bits, response delay and active
                    // output interval.
                    Int16[] data_16_Usart = new Int16[MT10DataModel.MBR_USART_NUM + 1];
                    for (int i = 0; i < commResponse.data.Count; i++)
                    {
                        Common.DataUnion du = commResponse.data[i];
                        data_16_Usart[i] = du.SHORT16_0;
                    }
                    {
                        textBoxUsartAddress.Text = data_16_Usart[0].ToString();
                        // The baud rate, protocol, parity, data bits and stop bits words are codes
                        // matched against the combo values, not literal settings. They are cast to
                        // int for the same boxing-equality reason as the other combos.
                        comboBoxUsartBaudrate.SelectedValue = (int)data_16_Usart[1];
                        comboBoxUsartProtocol.SelectedValue = (int)data_16_Usart[2];
                        comboBoxUsartParity.SelectedValue = (int)data_16_Usart[3];
                        comboBoxUsartDataBits.SelectedValue = (int)data_16_Usart[4];
                        comboBoxUsartStopBits.SelectedValue = (int)data_16_Usart[5];
                        // The response delay and output interval are shown as signed integers
                        // without scaling.
                        textBoxUsartResponseDelay.Text = data_16_Usart[6].ToString();
                        textBoxUsartActiveOutputInterval.Text = data_16_Usart[7].ToString();
                    }
                    
                    break;

                case ENUM_COMMAND_MT10.SET_USART:
                    if (commResponse.errorCode != Common.Constant.ERR_CODE_SUCCESS)
                    {
                        string message = "设置串口通信参数失败\t" + commResponse.errorText;
                        System.Windows.Forms.MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }
                    else
                    {
                        string message = "设置串口通信参数成功\t" + commResponse.errorText;
                        System.Windows.Forms.MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }
                    GetUsart();
                    break;

                // This write shows no message box, only a status line. Either outcome then calls
                // RefreshDeviceParams instead of a single Get method.
                case ENUM_COMMAND_MT10.SET_DEBUGENABLE_PASSWORD:
                    if (commResponse.errorCode != Common.Constant.ERR_CODE_SUCCESS)
                    {
                        string message = "设置解锁失败\t" + commResponse.errorText;
                        SetCurrentStatus(message);
                    }
                    else
                    {
                        string message = "设置解锁成功\t" + commResponse.errorText;
                        SetCurrentStatus(message);
                    }
                    RefreshDeviceParams();
                    break;

                case ENUM_COMMAND_MT10.GET_DACCALIB:
                    {
                        if (commResponse.errorCode != Common.Constant.ERR_CODE_SUCCESS)
                        {
                            SetCurrentStatus("读取输出校准数据失败\t" + commResponse.errorText);
                            break;
                        }
                        SetCurrentStatus("读取输出校准数据成功\t" + commResponse.errorText);
                        // IsSpinProcessed is false for the whole fill loop and set to true only
                        // after every spinner has its value. A failed read leaves it unchanged.
                        IsSpinProcessed = false;
                        for (int i = 0; i < commResponse.data.Count; i++)
                        {
                            Common.DataUnion du = commResponse.data[i];
                            // Each word must lie within that spinner's Minimum and Maximum,
                            // because NumericUpDown.Value throws outside that range. The response
                            // must also have no more words than arrayNudDacCalib has spinners.
                            arrayNudDacCalib[i].Value = du.USHORT16_0;
                        }
                        IsSpinProcessed = true;
                    }
                    break;

                // Only a failure shows a message box. Success sets IsSpinProcessed to true and
                // just updates the status. GetDacCalib runs in both cases.
                case ENUM_COMMAND_MT10.SET_DACCALIB:
                    if (commResponse.errorCode != Common.Constant.ERR_CODE_SUCCESS)
                    {
                        string message = "设置输出校准数据失败\t" + commResponse.errorText;
                        System.Windows.Forms.MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }
                    else
                    {
                        string message = "设置输出校准数据成功\t" + commResponse.errorText;
                        SetCurrentStatus(message);
                        IsSpinProcessed = true;
                    }
                    GetDacCalib();
                    break;

                case ENUM_COMMAND_MT10.GET_DACMODE:
                    {
                        if (commResponse.errorCode != Common.Constant.ERR_CODE_SUCCESS)
                        {
                            SetCurrentStatus("读取DAC输出模式失败\t" + commResponse.errorText);
                            break;
                        }
                        SetCurrentStatus("读取DAC输出模式成功\t" + commResponse.errorText);
                        IList<Common.DataUnion> data = commResponse.data;
                        UInt16 mode = data[0].USHORT16_0;
                        // Only the two named mode constants are recognised. Every other value,
                        // including unexpected ones, highlights the Normal button.
                        if (mode == MT10DataModel.CONST_DACMODE_MAX)
                        {
                            buttonDacModeMax.BackColor = System.Drawing.Color.Green;
                            buttonDacModeMin.BackColor = System.Drawing.Color.Gray;
                            buttonDacModeNormal.BackColor = System.Drawing.Color.Gray;
                        }
                        else if (mode == MT10DataModel.CONST_DACMODE_MIN)
                        {
                            buttonDacModeMax.BackColor = System.Drawing.Color.Gray;
                            buttonDacModeMin.BackColor = System.Drawing.Color.Green;
                            buttonDacModeNormal.BackColor = System.Drawing.Color.Gray;
                        }
                        else
                        {
                            buttonDacModeMax.BackColor = System.Drawing.Color.Gray;
                            buttonDacModeMin.BackColor = System.Drawing.Color.Gray;
                            buttonDacModeNormal.BackColor = System.Drawing.Color.Green;
                        }
                    }
                    break;

                // As with the DAC calibration write, only a failure opens a message box.
                // GetDacMode then re-reads the mode, which recolours the three buttons.
                case ENUM_COMMAND_MT10.SET_DACMODE:
                    if (commResponse.errorCode != Common.Constant.ERR_CODE_SUCCESS)
                    {
                        string message = "设置DAC输出模式失败\t" + commResponse.errorText;
                        System.Windows.Forms.MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }
                    else
                    {
                        string message = "设置DAC输出模式成功\t" + commResponse.errorText;
                        SetCurrentStatus(message);
                    }
                    GetDacMode();
                    break;

                case ENUM_COMMAND_MT10.GET_TEMPCALIB:
                    if (commResponse.errorCode != Common.Constant.ERR_CODE_SUCCESS)
                    {
                        SetCurrentStatus("读取温度校准失败\t" + commResponse.errorText);
                        break;
                    }
                    // The temperature calibration is a signed value ×100 shown with two decimals.
                    // For example, -150 becomes "-1.50".
                    Int16 temp = commResponse.data[0].SHORT16_0;
                    float fTemp = (float)temp / 100;
                    textBoxTempCalib.Text = fTemp.ToString("0.00");
                    SetCurrentStatus("读取温度校准成功\t" + commResponse.errorText);
                    break;

                case ENUM_COMMAND_MT10.SET_TEMPCALIB:
                    if (commResponse.errorCode != Common.Constant.ERR_CODE_SUCCESS)
                    {
                        string message = "设置温度校准失败\t" + commResponse.errorText;
                        System.Windows.Forms.MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }
                    else
                    {
                        string message = "设置温度校准成功\t" + commResponse.errorText;
                        System.Windows.Forms.MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }
                    GetTempCalib();
                    break;

                case ENUM_COMMAND_MT10.GET_EPCALIBSEG:
                    if (commResponse.errorCode != Common.Constant.ERR_CODE_SUCCESS)
                    {
                        SetCurrentStatus("读取自定义标定分段点失败\t" + commResponse.errorText);
                        break;
                    }
                    SetCurrentStatus("读取自定义标定分段点成功\t" + commResponse.errorText);
                    // Each word is a segment point ×100, so 1250 shows as "12.5". The response
                    // must have no more words than arrayEpCalibSeg has boxes.
                    for (int i = 0; i < commResponse.data.Count; i++)
                    {
                        UInt16 ecEpsilon = commResponse.data[i].USHORT16_0;
                        float seg = (float)ecEpsilon / 100;
                        arrayEpCalibSeg[i].Text = seg.ToString();
                    }
                    break;

                // A failed segment write only sets the status; a successful one also opens a box.
                // Both outcomes re-read the segment points and their coefficients.
                case ENUM_COMMAND_MT10.SET_EPCALIBSEG:
                    if (commResponse.errorCode != Common.Constant.ERR_CODE_SUCCESS)
                    {
                        SetCurrentStatus("设置自定义标定分段点失败\t" + commResponse.errorText);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("设置自定义标定分段点成功\t");
                        SetCurrentStatus("设置自定义标定分段点成功\t" + commResponse.errorText);
                    }
                    GetEpsilonCalibSeg();
                    GetEpsilonCalibSegCoff();
                    break;

                case ENUM_COMMAND_MT10.GET_EPCALIBSEGCOFF:
                    if (commResponse.errorCode != Common.Constant.ERR_CODE_SUCCESS)
                    {
                        SetCurrentStatus("读取自定义标定分段系数失败\t" + commResponse.errorText);
                        break;
                    }
                    SetCurrentStatus("读取自定义标定分系数成功\t" + commResponse.errorText);
                    // Each coefficient is a 4-byte float spread over two words. Word i supplies
                    // bytes 0 and 1, and word i+1 supplies bytes 2 and 3. DataUnion then reads the
                    // four bytes as Float0. The word count must be even, or data[i + 1] runs past
                    // the end.
                    for (int i = 0; i < commResponse.data.Count; i += 2)
                    {
                        Common.DataUnion data = new Common.DataUnion();
                        data.UBYTE8_0 = commResponse.data[i].UBYTE8_0;
                        data.UBYTE8_1 = commResponse.data[i].UBYTE8_1;
                        data.UBYTE8_2 = commResponse.data[i + 1].UBYTE8_0;
                        data.UBYTE8_3 = commResponse.data[i + 1].UBYTE8_1;
                        // Eight words make four floats per row, so i/8 picks the row and (i%8)/2
                        // the column. For example, i = 10 lands in row 1, column 1, and i = 6 in
                        // row 0, column 3.
                        System.Windows.Forms.TextBox tbx = arrayEpCalibSegCoff[i / 8][(i % 8) / 2];
                        tbx.Text = data.Float0.ToString();
                    }
                    break;

                // Here the message boxes show only the fixed texts, while errorText goes only to
                // the status line. Both outcomes refresh the segment points and coefficients
                // together.
                case ENUM_COMMAND_MT10.SET_EPCALIBSEGCOFF:
                    if (commResponse.errorCode != Common.Constant.ERR_CODE_SUCCESS)
                    {
                        System.Windows.Forms.MessageBox.Show("设置自定义标定分系数失败\t");
                        SetCurrentStatus("设置自定义标定分系数失败\t" + commResponse.errorText);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("设置自定义标定分系数成功\t");
                        SetCurrentStatus("设置自定义标定分系数成功\t" + commResponse.errorText);
                    }
                    GetEpsilonCalibSeg();
                    GetEpsilonCalibSegCoff();
                    break;

                case ENUM_COMMAND_MT10.GET_ECUPPERRANGE:
                    if (commResponse.errorCode != Common.Constant.ERR_CODE_SUCCESS)
                    {
                        SetCurrentStatus("读取最大电导率失败\t" + commResponse.errorText);
                        break;
                    }
                    SetCurrentStatus("读取最大电导率成功\t" + commResponse.errorText);
                    // The EC upper range comes back as a code, which is matched against the
                    // combo's int values rather than shown as a number.
                    UInt16 ecUpperRange = commResponse.data[0].USHORT16_0;
                    comboBoxECUpperRange.SelectedValue = (int)ecUpperRange;
                    break;

                case ENUM_COMMAND_MT10.SET_ECUPPERRANGE:
                    if (commResponse.errorCode != Common.Constant.ERR_CODE_SUCCESS)
                    {
                        string message = "设置最大电导率失败\t" + commResponse.errorText;
                        System.Windows.Forms.MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }
                    else
                    {
                        string message = "设置最大电导率成功\t" + commResponse.errorText;
                        System.Windows.Forms.MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }
                    GetECUpperRange();
                    break;

                case ENUM_COMMAND_MT10.GET_VWCECCOMPENSATE:
                    if (commResponse.errorCode != Common.Constant.ERR_CODE_SUCCESS)
                    {
                        SetCurrentStatus("读取水分电导率补偿失败\t" + commResponse.errorText);
                        break;
                    }
                    SetCurrentStatus("读取水分电导率补偿成功\t" + commResponse.errorText);
                    // The compensation setting is one word, selected in its combo like the other
                    // coded settings.
                    ushort iCompensate = commResponse.data[0].USHORT16_0;
                    comboBoxVwcEcCompensate.SelectedValue = (int)iCompensate;
                    break;

                case ENUM_COMMAND_MT10.SET_VWCECCOMPENSATE:
                    if (commResponse.errorCode != Common.Constant.ERR_CODE_SUCCESS)
                    {
                        string message = "设置水分电导率补偿失败\t" + commResponse.errorText;
                        System.Windows.Forms.MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }
                    else
                    {
                        string message = "设置水分电导率补偿成功\t" + commResponse.errorText;
                        System.Windows.Forms.MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }
                    GetVwcEcCompensate();
                    break;

                case ENUM_COMMAND_MT10.GET_TEMPSENSORSEL:
                    if (commResponse.errorCode != Common.Constant.ERR_CODE_SUCCESS)
                    {
                        SetCurrentStatus("读取温度传感器选择失败\t" + commResponse.errorText);
                        break;
                    }
                    SetCurrentStatus("读取温度传感器选择成功\t" + commResponse.errorText);
                    // The temperature sensor choice is one word, matched against the combo's int
                    // values.
                    UInt16 tempSensorSel = commResponse.data[0].USHORT16_0;
                    comboBoxTempSensorSel.SelectedValue = (int)tempSensorSel;
                    break;

                case ENUM_COMMAND_MT10.SET_TEMPSENSORSEL:
                    if (commResponse.errorCode != Common.Constant.ERR_CODE_SUCCESS)
                    {
                        string message = "设置温度传感器选择失败\t" + commResponse.errorText;
                        System.Windows.Forms.MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }
                    else
                    {
                        string message = "设置温度传感器选择成功\t" + commResponse.errorText;
                        System.Windows.Forms.MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }
                    GetTempSensorSel();
                    break;

                // After either outcome of the EC calibration write, GetECCalib re-reads both
                // calibration values.
                case ENUM_COMMAND_MT10.SET_ECCALIB:
                    if (commResponse.errorCode != Common.Constant.ERR_CODE_SUCCESS)
                    {
                        string message = "设置EC标定失败\t" + commResponse.errorText;
                        System.Windows.Forms.MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }
                    else
                    {
                        string message = "设置EC标定成功\t" + commResponse.errorText;
                        System.Windows.Forms.MessageBox.Show(message);
                        SetCurrentStatus(message);
                    }
                    GetECCalib();
                    break;

                case ENUM_COMMAND_MT10.GET_ECCALIB:
                    if (commResponse.errorCode != Common.Constant.ERR_CODE_SUCCESS)
                    {
                        SetCurrentStatus("读取EC校准值失败\t" + commResponse.errorText);
                        break;
                    }
                    // The two EC calibration words are signed and shown unscaled. Word 0 goes to
                    // textBoxECCalib0 and word 1 to textBoxECCalib3.
                    short ecCalibLow = commResponse.data[0].SHORT16_0;
                    textBoxECCalib0.Text = ecCalibLow.ToString();
                    short ecCalibHigh = commResponse.data[1].SHORT16_0;
                    textBoxECCalib3.Text = ecCalibHigh.ToString();

                    SetCurrentStatus("读取EC校准值成功\t" + commResponse.errorText);
                    break;

                // An unhandled command changes nothing here beyond the status-box colour set
                // before the switch.
                default:
                    {
                    }break;
            }
        }
    }
}
