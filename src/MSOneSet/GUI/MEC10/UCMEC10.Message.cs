/*
 * Turns each finished device exchange into updates on this panel: errorCode colours the status
 * box, then the command ID picks which controls take the reply's registers. Reads scale raw
 * registers for display, and the measurement read uses the current ecUnit, saltUnit and tdsUnit
 * fields to choose units. Most write replies show a modal message box and then call the matching
 * Get method, whose reply comes back through this same method. The version reply sets the step of
 * the DAC calibration spinners that a DAC calibration reply fills. checkBoxKeepCoffs and
 * IsSpinProcessed link these cases to the rest of the panel.
 */
using Com.DrasaRen.MSOneSet.Common;
using Modbus.Device;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;

namespace Com.DrasaRen.MSOneSet.GUI.MEC10
{
    public partial class UCMEC10 : UserControl, ICommController
    {
        // CommController 类中，传感器响应远行所带来的事件响应
        public void Message(MessageEventArgs evt)
        {
            // Message is the single handler for every sensor reply: it colours the status box,
            // then dispatches on the command ID. Each case reads only its own reply's data, and
            // each SET case re-issues the matching GET so the panel shows what the device actually
            // holds rather than what was typed.
            CommResponse comResp = evt.commRespose;

            // command ID
            ENUM_COMMAND_MEC10 cmdID = (ENUM_COMMAND_MEC10)comResp.command;
            // The status colour is set before the switch, so it follows errorCode even for command
            // IDs that fall through to the default case and write no status text.
            if (comResp.errorCode != 0)
            {
                // Any nonzero code counts as a failure. The code's value is not shown; failure
                // messages append errorText instead.
                textBoxCurrentStatus.BackColor = Color.Red;
            }
            else
            {
                // Zero is the success code, so a good reply turns the box green even when the case
                // below does nothing with its data.
                textBoxCurrentStatus.BackColor = Color.LightGreen;
            }
            // 按命令分别处理
            switch (cmdID)
            {
                // The measurement reply is indexed by register, not by display order: 0 is VWC, 1
                // temperature, 2 EC, 3 salt, 4 TDS, 5 epsilon and 7 raw ADC.
                case ENUM_COMMAND_MEC10.GET_MEASVALUE:
                    if (comResp.errorCode != 0)
                    {
                        // On a failed read only the status line changes. Every measurement box
                        // keeps the value from the last good reply.
                        SetCurrentStatus("读取测量值失败\t" + comResp.errorText);
                    }
                    else
                    {
                        // Temperature, VWC and epsilon are signed 16-bit registers scaled by 100;
                        // for example, a raw value of 2345 is displayed as 23.45 and -512 as
                        // -5.12.
                        Int16 val;
                        // fval holds EC, salt and TDS in turn as a float, and it is reloaded from
                        // val before each quantity is scaled.
                        float fval;
                        // val1: temperature
                        val = comResp.data[1].SHORT16_0;
                        // Dividing by 100.0 gives a double whose default text drops trailing
                        // zeros. A raw 2300 shows "23" rather than "23.00", using the current
                        // culture's decimal separator.
                        textBoxMSVTemp.Text = (val / 100.0).ToString();
                        // val2: volumetric water content (VWC)
                        val = comResp.data[0].SHORT16_0;
                        // VWC uses the same signed divide-by-100 display as temperature, so a raw
                        // 3150 shows "31.5".
                        textBoxVWC.Text = (val / 100.0).ToString();
                        // val3: EC
                        val = comResp.data[2].SHORT16_0;
                        // EC is kept as a raw count before unit scaling. A raw 1500 reads "1500"
                        // in uS/cm and "1.500" in dS/m or mS/cm. The EC label only changes when
                        // ecUnit matches one of the three constants; any other value leaves the
                        // previous label and text in place.
                        fval = val;

                        // The three unit checks are independent ifs rather than else-ifs, so at
                        // most one of them applies only as long as the unit constants stay
                        // distinct.
                        if (ecUnit == MEC10DataModel.ECUNIT_US_CM)
                        {
                            // The "0" format rounds to a whole number. fval holds an integer here,
                            // so the raw count prints unchanged.
                            textBoxECTempCalibed.Text = fval.ToString("0");
                            labelECUnit.Text = "uS/cm";
                        }
                        if (ecUnit == MEC10DataModel.ECUNIT_DS_M)
                        {
                            // Dividing by 1000 and formatting with three decimals turns a raw 1234
                            // into "1.234". Because EC is read signed, a raw −200 becomes
                            // "-0.200".
                            fval = fval / 1000f;
                            textBoxECTempCalibed.Text = fval.ToString("0.000");
                            labelECUnit.Text = "dS/m";
                        }
                        if (ecUnit == MEC10DataModel.ECUNIT_MS_CM)
                        {
                            // This branch scales exactly as the dS/m one does, since 1 dS/m equals
                            // 1 mS/cm; only the unit label differs.
                            fval = fval / 1000f;
                            textBoxECTempCalibed.Text = fval.ToString("0.000");
                            labelECUnit.Text = "mS/cm";
                        }


                        // val4: Salt 
                        val = comResp.data[3].SHORT16_0;
                        // Salt in mg/L and ppm is shown unscaled, with ppm only gaining three
                        // decimals. Only ppt divides by 1000, so a raw 2500 shows "2500",
                        // "2500.000" or "2.500".
                        fval = val;

                        if (saltUnit == MEC10DataModel.SALTUNIT_MG_L)
                        {
                            // mg/L shows the raw count as a whole number.
                            textBoxSalt.Text = fval.ToString("0");
                            labelSaltUnit.Text = "mg/L";
                        }
                        if (saltUnit == MEC10DataModel.SALTUNIT_PPM)
                        {
                            textBoxSalt.Text = fval.ToString("0.000");
                            labelSaltUnit.Text = "ppm";
                        }
                        if (saltUnit == MEC10DataModel.SALTUNIT_PPT)
                        {
                            // Like the EC label, labelSaltUnit is only rewritten by a matching
                            // branch. A saltUnit value that matches none of the three leaves the
                            // previous salt text and label showing.
                            fval = fval / 1000f;
                            textBoxSalt.Text = fval.ToString("0.000");
                            labelSaltUnit.Text = "ppt";
                        }


                        // val5: TDS
                        val = comResp.data[4].SHORT16_0;
                        // This plain integer text is overwritten by whichever branch below matches
                        // tdsUnit, and it stays as-is if none does. TDS units are compared against
                        // the salt unit constants, so tdsUnit must use the same code set as
                        // saltUnit.
                        textBoxTDS.Text = val.ToString();
                        // fval is reloaded from the TDS register, so none of the salt scaling
                        // carries over.
                        fval = val;
                        if (tdsUnit == MEC10DataModel.SALTUNIT_MG_L)
                        {
                            textBoxTDS.Text = fval.ToString("0");
                            labelTDSUnit.Text = "mg/L";
                        }
                        if (tdsUnit == MEC10DataModel.SALTUNIT_PPM)
                        {
                            textBoxTDS.Text = fval.ToString("0.000");
                            labelTDSUnit.Text = "ppm";
                        }
                        if (tdsUnit == MEC10DataModel.SALTUNIT_PPT)
                        {
                            fval = fval / 1000f;
                            textBoxTDS.Text = fval.ToString("0.000");
                            labelTDSUnit.Text = "ppt";
                        }


                        // val6: Epsilon
                        val = comResp.data[5].SHORT16_0;
                        // Index 6 of the measurement reply is skipped; raw ADC comes from index 7,
                        // so the reply must carry at least eight registers.
                        textBoxEpsilon.Text = (val / 100.0).ToString();
                        // val7: raw ADC
                        val = comResp.data[7].SHORT16_0;
                        // Raw ADC is shown as the plain register number, with no scaling.
                        textBoxRawADC.Text = val.ToString();

                        SetCurrentStatus("读取测量值成功\t" + comResp.errorText);
                    }
                    break;
                // The soil-type reply is read as six unsigned registers: 0 soil type, 1
                // temperature unit, 2 EC temperature coefficient, 3 salt coefficient, 4 TDS
                // coefficient and 5 EC measurement method.
                case ENUM_COMMAND_MEC10.GET_SOILTYPE:
                    if (comResp.errorCode != 0)
                    {
                        SetCurrentStatus("读取土壤类型失败\t" + comResp.errorText);
                    }
                    else
                    {
                        // The soil-type reply bundles several settings. Combo boxes take the raw
                        // register as SelectedValue, so their bound value lists must contain these
                        // codes, or the selection does not match.
                        UInt16 val;
                        val = comResp.data[0].USHORT16_0;
                        // The cast boxes the code as Int32, and a boxed Int32 never equals a boxed
                        // UInt16. The combo box's bound values must therefore be Int32 for the
                        // selection to match.
                        comboBoxSoilType.SelectedValue = (int)val;

                        val = comResp.data[1].USHORT16_0;
                        comboBoxTempUnit.SelectedValue = (int)val;


                        // The EC temperature coefficient is scaled by 10, but the salt and TDS
                        // coefficients are scaled by 100. A raw 20 shows "2" for EC, while a raw
                        // 55 shows "0.55" for salt.
                        val = comResp.data[2].USHORT16_0;
                        // val is unsigned, so no coefficient here can show a negative value. A raw
                        // 25 shows "2.5".
                        textBoxECTempCoff.Text = (val / 10.0).ToString();
                        val = comResp.data[3].USHORT16_0;
                        textBoxSaltCoff.Text = (val / 100.0).ToString();
                        val = comResp.data[4].USHORT16_0;
                        textBoxTdsCoff.Text = (val / 100.0).ToString();

                        val = comResp.data[5].USHORT16_0;
                        comboBoxECMeasMethod.SelectedValue = (int)val;
                        SetCurrentStatus("读取土壤类型成功\t" + comResp.errorText);
                    }
                    break;
                case ENUM_COMMAND_MEC10.SET_SOILTYPE:
                    if (comResp.errorCode != 0)
                    {
                        string str;
                        str = "设置土壤类型失败\t" + comResp.errorText;
                        // MessageBox.Show blocks until the user closes it, so the status update
                        // and the re-read below run only after the box is dismissed.
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    else
                    {
                        string str;
                        str = "设置土壤类型成功\t" + comResp.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    // The re-read runs whether the write succeeded or failed, so the form always
                    // returns to the device's real state.
                    GetSoilType();
                    break;

                // The output-configuration reply carries two codes: register 0 for
                // comboBoxAQParam0 and register 1 for comboBoxAQParam1.
                case ENUM_COMMAND_MEC10.GET_AQPARAMTYPE:
                    if (comResp.errorCode != 0)
                    {
                        SetCurrentStatus("读取输出配置失败\t" + comResp.errorText);
                    }
                    else
                    {
                        UInt16 val;
                        val = comResp.data[0].USHORT16_0;
                        comboBoxAQParam0.SelectedValue = (int)val;

                        val = comResp.data[1].USHORT16_0;
                        comboBoxAQParam1.SelectedValue = (int)val;

                        SetCurrentStatus("读取输出配置成功\t" + comResp.errorText);
                    }
                    break;
                case ENUM_COMMAND_MEC10.SET_AQPARAMTYPE:
                    if (comResp.errorCode != 0)
                    {
                        string str;
                        str = "设置输出配置失败\t" + comResp.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    else
                    {
                        string str;
                        str = "设置输出配置成功\t" + comResp.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    // The re-read is only queued here. The combo boxes change later, when the GET
                    // reply arrives as a separate call of this method.
                    GetAQParamType();
                    break;

                // The air calibration reply is a single unsigned register, shown as a raw count.
                case ENUM_COMMAND_MEC10.GET_ENGCALIBAIR:
                    if (comResp.errorCode != 0)
                    {
                        SetCurrentStatus("读取空气标定失败\t" + comResp.errorText);
                    }
                    else
                    {
                        UInt16 val;
                        val = comResp.data[0].USHORT16_0;
                        textBoxCalibAir.Text = val.ToString();
                        // Air calibration outside the factory low/high window is flagged in
                        // yellow, not rejected. An in-range value resets the box to white so an
                        // earlier warning does not persist.
                        if ((val > MEC10DataModel.FACTORY_AD_AIR_HIGH) || (val < MEC10DataModel.FACTORY_AD_AIR_LOW))
                        {
                            // The limits are compared strictly, so a reading exactly equal to
                            // FACTORY_AD_AIR_HIGH or FACTORY_AD_AIR_LOW still counts as in range
                            // and turns white.
                            textBoxCalibAir.BackColor = Color.Yellow;
                        }
                        else
                        {
                            textBoxCalibAir.BackColor = Color.White;
                        }
                        SetCurrentStatus("读取空气标定成功\t" + comResp.errorText);
                    }
                    break;
                case ENUM_COMMAND_MEC10.SET_ENGCALIBAIR:
                    if (comResp.errorCode != 0)
                    {
                        string str;
                        str = "设置空气标定失败\t" + comResp.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    else
                    {
                        string str;
                        str = "设置空气标定成功\t" + comResp.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    GetCalibAir();
                    break;
                case ENUM_COMMAND_MEC10.GET_ENGCALIBWATER:
                    if (comResp.errorCode != 0)
                    {
                        // A failed read leaves both the last water value and its warning colour in
                        // place.
                        SetCurrentStatus("读取纯水标定失败\t" + comResp.errorText);
                    }
                    else
                    {
                        UInt16 val;
                        val = comResp.data[0].USHORT16_0;
                        textBoxCalibWater.Text = val.ToString();
                        // Same window check as the air calibration, using the water limits.
                        if ((val > MEC10DataModel.FACTORY_AD_WATER_HIGH) || (val < MEC10DataModel.FACTORY_AD_WATER_LOW))
                        {
                            textBoxCalibWater.BackColor = Color.Yellow;
                        }
                        else
                        {
                            textBoxCalibWater.BackColor = Color.White;
                        }
                        SetCurrentStatus("读取纯水标定成功\t" + comResp.errorText);
                    }
                    break;
                case ENUM_COMMAND_MEC10.SET_ENGCALIBWATER:
                    if (comResp.errorCode != 0)
                    {
                        string str;
                        str = "设置纯水标定失败\t" + comResp.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    else
                    {
                        string str;
                        str = "设置纯水标定成功\t" + comResp.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    GetCalibWater();
                    break;

                case ENUM_COMMAND_MEC10.GET_SENSORTYPE:
                    if (comResp.errorCode != 0)
                    {
                        SetCurrentStatus("读取传感器类型失败\t" + comResp.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取传感器类型成功\t" + comResp.errorText);
                        UInt16 val;
                        val = comResp.data[0].USHORT16_0;
                        comboBoxSensorType.SelectedValue = (int)val;
                    }
                    break;
                case ENUM_COMMAND_MEC10.SET_SENSORTYPE:
                    if (comResp.errorCode != 0)
                    {
                        string str;
                        str = "设置传感器类型失败\t" + comResp.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    else
                    {
                        string str;
                        str = "设置传感器类型成功\t" + comResp.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    GetSensorType();
                    break;

                // The output type selects the combo entry and also decides, below, which current
                // and voltage spinners can be edited. val is an int here, so it compares directly
                // with the output-type constants.
                case ENUM_COMMAND_MEC10.GET_OUTPUTTYPE:
                    if (comResp.errorCode != 0)
                    {
                        SetCurrentStatus("读取输出类型失败\t" + comResp.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取输出类型成功\t" + comResp.errorText);

                        int val;
                        val = comResp.data[0].USHORT16_0;
                        comboBoxOutputType.SelectedValue = (int)val;
                        // Output type decides which analog spinners are editable: voltage types
                        // enable only the V* spinners, current types enable only the I* spinners,
                        // and pure RS485 disables all eight. An output type that matches none of
                        // these constants leaves the enable states unchanged.
                        if (val == MEC10DataModel.CONST_OUTPUTTYPE_U
                            || val == MEC10DataModel.CONST_OUTPUTTYPE_U_RS485
                            )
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
                        if (val == MEC10DataModel.CONST_OUTPUTTYPE_I
                            || val == MEC10DataModel.CONST_OUTPUTTYPE_I_RS485
                            )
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
                        // Pure RS485 is tested as its own value, separate from the U_RS485 and
                        // I_RS485 combinations handled above.
                        if (val == MEC10DataModel.CONST_OUTPUTTYPE_RS485)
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
                    }
                    break;
                case ENUM_COMMAND_MEC10.SET_OUTPUTTYPE:
                    if (comResp.errorCode != 0)
                    {
                        string str;
                        str = "设置输出类型失败\t" + comResp.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    else
                    {
                        string str;
                        str = "设置输出类型成功\t" + comResp.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    GetOutputType();
                    break;

                // The maximum water content is applied as a raw code to comboBoxMSUpperRange, not
                // as a scaled number.
                case ENUM_COMMAND_MEC10.GET_MSUPPERRANGE:
                    if (comResp.errorCode != 0)
                    {
                        SetCurrentStatus("读取最大含水量失败\t" + comResp.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取最大含水量成功\t" + comResp.errorText);
                        UInt16 val;
                        val = comResp.data[0].USHORT16_0;
                        comboBoxMSUpperRange.SelectedValue = (int)val;
                    }
                    break;
                // Unlike the other SET replies, this one does not re-read the value afterwards.
                case ENUM_COMMAND_MEC10.SET_MSUPPERRANGE:
                    if (comResp.errorCode != 0)
                    {
                        string str;
                        str = "设置最大含水量失败\t" + comResp.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    else
                    {
                        string str;
                        str = "设置最大含水量成功\t" + comResp.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    break;

                // Two unsigned registers come back: register 0 goes to textBoxFactoryRawAD and
                // register 1 to textBoxECFactoryRawAD, both as plain decimal counts.
                case ENUM_COMMAND_MEC10.GET_FACTORYRAWAD:
                    if (comResp.errorCode != 0)
                    {
                        SetCurrentStatus("读取工厂原始AD失败\t" + comResp.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取工厂原始AD成功\t" + comResp.errorText);
                        UInt16 val;
                        val = comResp.data[0].USHORT16_0;
                        textBoxFactoryRawAD.Text = val.ToString();
                        val = comResp.data[1].USHORT16_0;
                        textBoxECFactoryRawAD.Text = val.ToString();
                    }
                    break;

                // The version reply holds four signed registers, in order: product series, product
                // number, software version and hardware version.
                case ENUM_COMMAND_MEC10.GET_DEVICE_NAMEVERSION:
                    if (comResp.errorCode != 0)
                    {
                        SetCurrentStatus("读取硬件版本信息失败\t" + comResp.errorText);
                    }
                    else
                    {
                        // Unlike most read cases, this success text does not append errorText.
                        SetCurrentStatus("读取硬件版本信息成功");
                        // 程序版本信息
                        Int16[] vars = new Int16[MEC10DataModel.MBR_DEVICE_NAMEVERSION_NUM];
                        // vars has MBR_DEVICE_NAMEVERSION_NUM slots, so the reply may not carry
                        // more registers than that. A shorter reply leaves the remaining slots at
                        // 0, which either fails the series check or gives a "0.0" version.
                        int i;
                        for (i = 0; i < comResp.data.Count; i++)
                        {
                            DataUnion du;
                            du = comResp.data[i];
                            vars[i] = du.SHORT16_0;
                        }
                        // 拔配
                        Int16 productSeries = vars[0];
                        Int16 productNumber = vars[1];
                        Int16 SWVer = vars[2];
                        Int16 HWVer = vars[3];

                        string sdevInfo;
                        // 设备型号识别
                        if (productSeries == MEC10DataModel.MODULEINFO_PRODUCT_SERIES)  // Soil Tester
                        {
                            // Within the matching series, only product number 10 is recognised.
                            // Any other number, or any other series, gives the unrecognised-device
                            // text.
                            switch (productNumber)
                            {
                                case 10:
                                    sdevInfo = Constant.CONST_DEVICE_MEC10;
                                    break;
                                default:
                                    sdevInfo = "不可识别的设备";
                                    break;
                            }

                        }
                        else
                        {
                            sdevInfo = "不可识别的设备";
                        }
                        // For a recognised device with SWVer 0x0203 and HWVer 0x0101, the text
                        // becomes the CONST_DEVICE_MEC10 name followed by " Ver2.3 1.1". Only the
                        // software part gets the "Ver" prefix.
                        sdevInfo += " ";
                        // 固件版本
                        sdevInfo += "Ver";
                        // Versions pack major in the high byte and minor in the low byte; for
                        // example, 0x0203 (515) formats as "2.3". SWVer is signed, so a value with
                        // the top bit set would give negative parts.
                        string sa = string.Format("{0}.{1}", SWVer / 256, SWVer % 256);
                        sdevInfo += sa;
                        sdevInfo += " ";
                        sa = string.Format("{0}.{1}", HWVer / 256, HWVer % 256);
                        sdevInfo += sa;

                        // 新发的AD值与以前的AD值的量纲不一样。
                        if (SWVer / 256 < 3)
                        {
                            // Firmware whose major version is below 3 steps the DAC calibration
                            // spinners by 1; from major 3 upward the step is 4. For example, SWVer
                            // 0x0301 (769, major 3) uses a step of 4. Maximum is 4095 in both
                            // branches, so only Increment differs.
                            foreach (NumericUpDown item in arrayNudDacCalib)
                            {
                                item.Maximum = 4095;
                                item.Increment = 1;
                            }
                        }
                        else
                        {
                            foreach (NumericUpDown item in arrayNudDacCalib)
                            {
                                item.Maximum = 4095;
                                item.Increment = 4;
                            }

                        }
                        textBoxDeviceInfo.Text = sdevInfo;
                    }
                    break;

                // The module-info reply packs two values into some registers. Register 1 splits
                // into the second and third date fields and register 2 into hour and minute, high
                // byte first; register 3 is the serial number.
                case ENUM_COMMAND_MEC10.GET_MODINFO:
                    if (comResp.errorCode != 0)
                    {
                        SetCurrentStatus("读取系统信息失败\t" + comResp.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取系统信息成功");
                        // This buffer has one slot more than MBR_D_MODINFO_NUM; the loop still
                        // trusts data.Count to fit.
                        Int16[] vars = new Int16[MEC10DataModel.MBR_D_MODINFO_NUM + 1];
                        int i;
                        for (i = 0; i < comResp.data.Count; i++)
                        {
                            DataUnion du;
                            du = comResp.data[i];
                            vars[i] = du.SHORT16_0;
                        }
                        // 拔配
                        // 系统时间
                        string sa = string.Format("{0}-{1}-{2}", vars[0], vars[1] / 256, vars[1] % 256);
                        textBoxDeviceManuDate.Text = sa;
                        sa = string.Format("{0}:{1}", vars[2] / 256, vars[2] % 256);
                        textBoxDeviceManuTime.Text = sa;
                        // The serial is reinterpreted as unsigned, so a register read as −1 shows
                        // as 65535.
                        UInt16 serialNo = (UInt16)vars[3];
                        textBoxDeviceSerNo.Text = serialNo.ToString();
                    }
                    break;
                case ENUM_COMMAND_MEC10.SET_MODINFO:
                    if (comResp.errorCode != 0)
                    {
                        string str;
                        str = "设置系统信息失败\t" + comResp.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    else
                    {
                        string str;
                        str = "设置系统信息成功\t" + comResp.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    GetModInfo();
                    break;

                // The serial-port reply holds eight signed registers, in order: address, baud rate
                // code, protocol, parity, data bits, stop bits, response delay and active output
                // interval.
                case ENUM_COMMAND_MEC10.GET_USART:
                    if (comResp.errorCode != 0)
                    {
                        SetCurrentStatus("读取通信配置失败\t" + comResp.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取通信配置成功");
                        //读取通信配置
                        Int16[] vars = new Int16[MEC10DataModel.MBR_USART_NUM + 1];
                        // As in the version case, data.Count must fit in vars, and any register
                        // the reply lacks stays 0.
                        int i;
                        for (i = 0; i < comResp.data.Count; i++)
                        {
                            DataUnion du;
                            du = comResp.data[i];
                            vars[i] = du.SHORT16_0;
                        }
                        // 拔配
                        textBoxUsartAddress.Text = vars[0].ToString();
                        // The five line-setting codes are applied as Int32 SelectedValue, so each
                        // combo box's bound values must use the same codes as the device.
                        comboBoxUsartBaudrate.SelectedValue = (int)vars[1];
                        comboBoxUsartProtocol.SelectedValue = (int)vars[2];
                        comboBoxUsartParity.SelectedValue = (int)vars[3];
                        comboBoxUsartDataBits.SelectedValue = (int)vars[4];
                        comboBoxUsartStopBits.SelectedValue = (int)vars[5];
                        // The delay and the interval are shown as raw register numbers, with no
                        // unit scaling.
                        textBoxUsartResponseDelay.Text = vars[6].ToString();
                        textBoxUsartActiveOutputInterval.Text = vars[7].ToString();
                    }
                    break;

                case ENUM_COMMAND_MEC10.SET_USART:
                    if (comResp.errorCode != 0)
                    {
                        string str;
                        str = "设置串口通信参数失败\t" + comResp.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    else
                    {
                        string str;
                        str = "设置串口通信参数成功\t" + comResp.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    GetUsart();
                    break;
                // Unlike the other write replies, the unlock reply shows no message box; only the
                // status line reports it.
                case ENUM_COMMAND_MEC10.SET_DEBUGENABLE_PASSWORD:
                    if (comResp.errorCode != 0)
                    {
                        string str;
                        str = "设置解锁失败\t" + comResp.errorText;
                        SetCurrentStatus(str);
                    }
                    else
                    {
                        string str;
                        str = "设置解锁成功\t" + comResp.errorText;
                        SetCurrentStatus(str);

                    }
                    // A successful or failed unlock both trigger a full parameter refresh, because
                    // unlocking can change which values the device returns.
                    RefreshDeviceParams();
                    break;

                case ENUM_COMMAND_MEC10.SET_ECCALIB:
                    if (comResp.errorCode != 0)
                    {
                        string str;
                        str = "设置EC标定失败\t" + comResp.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    else
                    {
                        string str;
                        str = "设置EC标定成功\t" + comResp.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    GetECCalib();
                    break;
                // The EC calibration reply gives two signed, unscaled values: register 0 for
                // textBoxECCalib0 and register 1 for textBoxECCalib3.
                case ENUM_COMMAND_MEC10.GET_ECCALIB:
                    if (comResp.errorCode != 0)
                    {
                        SetCurrentStatus("读取EC校准值失败\t" + comResp.errorText);

                    }
                    else
                    {
                        Int16 val;
                        val = comResp.data[0].SHORT16_0;
                        textBoxECCalib0.Text = val.ToString();
                        val = comResp.data[1].SHORT16_0;
                        textBoxECCalib3.Text = val.ToString();
                        // The success text here reads the same as the measurement read, not the EC
                        // calibration read.
                        SetCurrentStatus("读取测量值成功\t" + comResp.errorText);
                    }
                    break;

                case ENUM_COMMAND_MEC10.GET_TEMPCALIB:
                    if (comResp.errorCode != 0)
                    {
                        SetCurrentStatus("读取温度校准失败\t" + comResp.errorText);
                    }
                    else
                    {
                        Int16 val;
                        float fval;
                        val = comResp.data[0].SHORT16_0;
                        // Temperature calibration is a signed offset scaled by 100; for example,
                        // -150 is shown as "-1.50".
                        fval = (float)((float)val / 100.0);
                        // The "0.00" format always keeps two decimals. A raw 200 shows "2.00",
                        // where the measurement boxes would show "2".
                        textBoxTempCalib.Text = fval.ToString("0.00");
                        SetCurrentStatus("读取温度校准成功\t" + comResp.errorText);
                    }
                    break;
                case ENUM_COMMAND_MEC10.SET_TEMPCALIB:
                    if (comResp.errorCode != 0)
                    {
                        string str;
                        str = "设置温度校准失败\t" + comResp.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    else
                    {
                        string str;
                        str = "设置温度校准成功\t" + comResp.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    GetTempCalib();
                    break;
                case ENUM_COMMAND_MEC10.GET_EPCALIBSEG:
                    if (comResp.errorCode != 0)
                    {
                        SetCurrentStatus("读取自定义标定分段点失败\t" + comResp.errorText);
                    }
                    else
                    {
                        // The success status is written even when the keep box stops the table
                        // from updating.
                        SetCurrentStatus("读取自定义标定分段点成功\t" + comResp.errorText);
                        // When the keep checkbox is ticked, device values are dropped so that
                        // table edits not yet written survive a read.
                        if (checkBoxKeepCoffs.Checked == false)
                        {
                            // Each segment point is unsigned and scaled by 100, so a raw 3500
                            // becomes "35". Entries map one-to-one onto arrayEpCalibSeg, which
                            // must be at least data.Count long.
                            for (int i = 0; i < comResp.data.Count; i++)
                            {
                                UInt16 val;
                                float fval;
                                val = comResp.data[i].USHORT16_0;
                                fval = (float)((float)val / 100.0);
                                // Default float text drops trailing zeros, so a raw 3550 shows
                                // "35.5".
                                arrayEpCalibSeg[i].Text = fval.ToString();
                            }
                        }
                        else
                        {
                            MessageBox.Show("已选中【不更新表格中的数据】， 所以从传感器读取的自定义标定分段点不更新在表格中");
                        }
                    }
                    break;
                // Only a successful segment write opens a message box; a failure just updates the
                // status line.
                case ENUM_COMMAND_MEC10.SET_EPCALIBSEG:
                    if (comResp.errorCode != 0)
                    {
                        SetCurrentStatus("设置自定义标定分段点失败\t" + comResp.errorText);
                    }
                    else
                    {
                        // The message box omits errorText, which still goes to the status line.
                        MessageBox.Show("设置自定义标定分段点成功\t");
                        SetCurrentStatus("设置自定义标定分段点成功\t" + comResp.errorText);
                    }
                    // After a segment write, both the points and the coefficients are re-read,
                    // because the table is shown as one set.
                    GetEpsilonCalibSeg();
                    // Both Get calls are only queued. Their replies come back separately through
                    // this method, and each fills its own part of the table unless the keep box is
                    // ticked.
                    GetEpsilonCalibSegCoff();
                    break;
                case ENUM_COMMAND_MEC10.GET_EPCALIBSEGCOFF:
                    if (comResp.errorCode != 0)
                    {
                        SetCurrentStatus("读取自定义标定分段系数失败\t" + comResp.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取自定义标定分系数成功\t" + comResp.errorText);
                        if (checkBoxKeepCoffs.Checked == false)
                        {
                            // Each coefficient is a 32-bit float split across two registers, with
                            // the low word first. Every register contributes its own two bytes in
                            // order, and this byte order must match the device.
                            for (int i = 0; i < comResp.data.Count; i += 2)
                            {

                                // A fresh DataUnion is built for every coefficient, so no bytes
                                // carry over from the previous register pair.
                                DataUnion val = new DataUnion();
                                val.UBYTE8_0 = comResp.data[i + 0].UBYTE8_0;
                                val.UBYTE8_1 = comResp.data[i + 0].UBYTE8_1;
                                val.UBYTE8_2 = comResp.data[i + 1].UBYTE8_0;
                                val.UBYTE8_3 = comResp.data[i + 1].UBYTE8_1;
                                // There are four floats per table row (eight registers). For
                                // example, register index i=10 is row 1, column 1, so the reply
                                // length must be even and fit the jagged array.
                                TextBox tb = arrayEpCalibSegCoff[i / 8][(i % 8) / 2];
                                tb.Text = val.Float0.ToString();
                            }
                        }
                        else
                        {
                            MessageBox.Show("已选中【不更新表格中的数据】， 所以从传感器读取的自定义标定分系数不更新在表格中");
                        }
                    }
                    break;
                // Unlike SET_EPCALIBSEG, this write shows a message box on failure as well as on
                // success, in both cases without errorText.
                case ENUM_COMMAND_MEC10.SET_EPCALIBSEGCOFF:
                    if (comResp.errorCode != 0)
                    {
                        MessageBox.Show("设置自定义标定分系数失败\t");
                        SetCurrentStatus("设置自定义标定分系数失败\t" + comResp.errorText);
                    }
                    else
                    {
                        MessageBox.Show("设置自定义标定分系数成功\t");
                        SetCurrentStatus("设置自定义标定分系数成功\t" + comResp.errorText);
                    }
                    GetEpsilonCalibSeg();
                    GetEpsilonCalibSegCoff();
                    break;


                case ENUM_COMMAND_MEC10.GET_ECUPPERRANGE:
                    if (comResp.errorCode != 0)
                    {
                        // As with the other single-code reads, a failure leaves the previous
                        // selection unchanged.
                        SetCurrentStatus("读取最大电导率失败\t" + comResp.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取最大电导率成功\t" + comResp.errorText);
                        UInt16 val;
                        val = comResp.data[0].USHORT16_0;
                        comboBoxECUpperRange.SelectedValue = (int)val;
                    }
                    break;
                case ENUM_COMMAND_MEC10.SET_ECUPPERRANGE:
                    if (comResp.errorCode != 0)
                    {
                        string str;
                        str = "设置最大电导率失败\t" + comResp.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    else
                    {
                        string str;
                        str = "设置最大电导率成功\t" + comResp.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    GetECUpperRange();
                    break;
                case ENUM_COMMAND_MEC10.GET_VWCECCOMPENSATE:
                    if (comResp.errorCode != 0)
                    {
                        SetCurrentStatus("读取水分电导率补偿失败\t" + comResp.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取水分电导率补偿成功\t" + comResp.errorText);
                        UInt16 val;
                        val = comResp.data[0].USHORT16_0;
                        comboBoxVwcEcCompensate.SelectedValue = (int)val;
                    }
                    break;
                case ENUM_COMMAND_MEC10.SET_VWCECCOMPENSATE:
                    if (comResp.errorCode != 0)
                    {
                        string str;
                        str = "设置水分电导率补偿失败\t" + comResp.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    else
                    {
                        string str;
                        str = "设置水分电导率补偿成功\t" + comResp.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    GetVwcEcCompensate();
                    break;

                case ENUM_COMMAND_MEC10.GET_TEMPSENSORSEL:
                    if (comResp.errorCode != 0)
                    {
                        SetCurrentStatus("读取温度传感器选择失败\t" + comResp.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取温度传感器选择成功\t" + comResp.errorText);
                        UInt16 val;
                        val = comResp.data[0].USHORT16_0;
                        comboBoxTempSensorSel.SelectedValue = (int)val;
                    }
                    break;
                case ENUM_COMMAND_MEC10.SET_TEMPSENSORSEL:
                    if (comResp.errorCode != 0)
                    {
                        string str;
                        str = "设置温度传感器选择失败\t" + comResp.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    else
                    {
                        string str;
                        str = "设置温度传感器选择成功\t" + comResp.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    GetTempSensorSel();
                    break;
                // Register i goes to spinner i, so arrayNudDacCalib must hold at least data.Count
                // spinners.
                case ENUM_COMMAND_MEC10.GET_DACCALIB:
                    if (comResp.errorCode != 0)
                    {
                        SetCurrentStatus("读取输出校准数据失败\t" + comResp.errorText);

                    }
                    else
                    {
                        SetCurrentStatus("读取输出校准数据成功\t" + comResp.errorText);
                        // n is not used; the loop count comes from the reply length instead.
                        int n = MEC10DataModel.MBR_DACCALIBIDX_NUM;
                        for (int i = 0; i < comResp.data.Count; i++)
                        {
                            // Assigning a value outside a spinner's Minimum/Maximum throws, so the
                            // Maximum set from the firmware version must already cover the
                            // device's values. IsSpinProcessed is set only after all spinners are
                            // loaded.
                            arrayNudDacCalib[i].Value = comResp.data[i].USHORT16_0;
                        }
                        IsSpinProcessed = true;
                    }
                    break;
                // A failure shows a modal box as well as the status text, but success only updates
                // the status line, with no box to dismiss.
                case ENUM_COMMAND_MEC10.SET_DACCALIB:
                    if (comResp.errorCode != 0)
                    {
                        string str;
                        str = "设置输出校准数据失败\t" + comResp.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);

                    }
                    else
                    {
                        string str;
                        str = "设置输出校准数据成功\t" + comResp.errorText;
                        SetCurrentStatus(str);
                        // The spin flag is only re-armed on success; on failure it waits for the
                        // following GET to set it.
                        IsSpinProcessed = true;
                    }
                    // The re-read runs after either outcome, and its successful reply sets
                    // IsSpinProcessed again.
                    GetDacCalib();
                    break;
                case ENUM_COMMAND_MEC10.GET_DACMODE:
                    if (comResp.errorCode != 0)
                    {
                        SetCurrentStatus("读取DAC输出模式失败\t" + comResp.errorText);

                    }
                    else
                    {
                        SetCurrentStatus("读取DAC输出模式成功\t" + comResp.errorText);
                        IList<DataUnion> dataArray;
                        dataArray = comResp.data;
                        // Only register 0 is read; any further registers in the reply are ignored.
                        UInt16 val0 = dataArray[0].USHORT16_0;
                        // Exactly one mode button is shown green. Any code other than MAX or MIN
                        // is treated as normal output.
                        if (val0 == MEC10DataModel.CONST_DACMODE_MAX)
                        {
                            buttonDacModeMax.BackColor = Color.Green;
                            buttonDacModeMin.BackColor = Color.Gray;
                            buttonDacModeNormal.BackColor = Color.Gray;
                        }
                        else if (val0 == MEC10DataModel.CONST_DACMODE_MIN)
                        {
                            buttonDacModeMax.BackColor = Color.Gray;
                            buttonDacModeMin.BackColor = Color.Green;
                            buttonDacModeNormal.BackColor = Color.Gray;
                        }
                        else
                        {
                            buttonDacModeMax.BackColor = Color.Gray;
                            buttonDacModeMin.BackColor = Color.Gray;
                            buttonDacModeNormal.BackColor = Color.Green;
                        }

                    }
                    break;
                // As with SET_DACCALIB, only a failure opens a message box before the mode is read
                // back.
                case ENUM_COMMAND_MEC10.SET_DACMODE:
                    if (comResp.errorCode != 0)
                    {
                        string str;
                        str = "设置DAC输出模式失败\t" + comResp.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);

                    }
                    else
                    {
                        string str;
                        str = "设置DAC输出模式成功\t" + comResp.errorText;
                        SetCurrentStatus(str);
                    }
                    GetDacMode();
                    break;
                default:
                    break;
            }

        }
    }
}
