/*
 * Turns each reply from the MEC20 device into updates of this control's text boxes, combo boxes,
 * spin boxes and button colours, all through the single ICommController Message member. The
 * command code in the reply picks a case. Read cases unpack 16-bit registers from the reply's data
 * list and scale fixed-point values for display. Write cases report the outcome and then mostly
 * send the matching read request, so the form is refilled from the device. Some displays depend on
 * state kept elsewhere in the control: the EC, salinity and TDS unit fields, the arrays of
 * calibration controls, and the IsSpinProcessed flag. A modal dialog in a write case holds back
 * that case's later steps until the user closes it.
 */
using Com.DrasaRen.MSOneSet.Common;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Com.DrasaRen.MSOneSet.GUI.MEC20
{
    public partial class UCMEC20 : UserControl, ICommController
    {
        #region ICommController 成员

        /// <summary>
        /// Handles one device reply, choosing what to do by its command code. The status field
        /// colour is set first for every reply, including ones that fall to default. A failed read
        /// returns early and leaves the fields holding their previous values. A write reply reports
        /// its result and then usually reads the value back.
        /// </summary>
        public void Message(MessageEventArgs e)
        {
            // 根据收到的数据包类型（命令代码）分别处理
            CommResponse r = e.commRespose;
            // The cast does not check the code. A value with no matching case still passes through
            // the colour step below and then reaches default.
            ENUM_COMMAND_MEC20 cmdType = (ENUM_COMMAND_MEC20)(r.command);
            // An error code of zero is the only success value here and in every case below. Any
            // other value, positive or negative, counts as failure.
            if (r.errorCode == 0)
            {
                textBoxCurrentStatus.BackColor = Color.LightGreen;
            }
            else
            {
                // Red is used for any nonzero code, including replies whose command has no case of
                // its own.
                textBoxCurrentStatus.BackColor = Color.Red;
            }
            // Cases read registers from r.data by fixed index, so a reply must carry at least as
            // many entries as the highest index its case reads. The loop-based cases instead fill
            // only as many targets as entries arrived.
            switch (cmdType)
            {
                // The measurement reply is decoded from data indices 0 to 5 and 7. Index 6 is not
                // read, and the reply needs at least eight entries. Temperature, water content and
                // dielectric constant are scaled by fixed factors. EC, salinity and TDS are
                // formatted by unit fields held in the control, not by anything in the reply.
                case ENUM_COMMAND_MEC20.GET_MEASVALUE:
                    if (r.errorCode != 0)
                    {
                        SetCurrentStatus("读取测量值失败\t" + r.errorText);
                        // Return and break end the method the same way here, because no code
                        // follows the switch.
                        return;
                    }

                    // These locals, and fTemp below, are declared inside the first case. In C# the
                    // whole switch block is one scope, so later cases such as the soil type and
                    // temperature calibration reads reuse them, assigning them before use.
                    short v16;
                    ushort u16;
                    // 土壤温度
                    v16 = r.data[0].SHORT16_0;
                    // Signed value in hundredths of a degree, so -125 shows as -1.25.
                    textBoxMSVTemp.Text = ((float)(v16) / 100).ToString();
                    // 体积含水率
                    v16 = r.data[1].SHORT16_0;
                    // Volumetric water content in hundredths, so 3550 shows as 35.5.
                    textBoxVWC.Text = ((float)(v16) / 100).ToString();
                    // EC 温度校准
                    v16 = r.data[2].SHORT16_0;
                    // If the EC unit matches none of the three known units, the text and its unit
                    // label are left unchanged.
                    float fTemp = v16;
                    // ecUnit is not changed by this reply. A unit change made elsewhere in the
                    // control only shows on the next measurement. Under this unit a raw 1500 shows
                    // as "1500" with the label uS/cm.
                    if (ecUnit == MEC20DataModel.ECUNIT_US_CM)
                    {
                        // The "0" format rounds to a whole number. fTemp came from a short and
                        // already is one, so the text is the raw value in the range -32768 to
                        // 32767.
                        textBoxECTempCalibed.Text = fTemp.ToString("0");
                        labelECUnit.Text = "uS/cm";
                    }
                    if (ecUnit == MEC20DataModel.ECUNIT_DS_M)
                    {
                        // EC arrives in uS/cm. dS/m and mS/cm are both the raw value divided by
                        // 1000, so 1500 shows as 1.500 in either unit.
                        fTemp = fTemp / 1000;
                        // The "0.000" format pads to three decimals, so a raw 25 becomes "0.025"
                        // after the division.
                        textBoxECTempCalibed.Text = fTemp.ToString("0.000");
                        labelECUnit.Text = "dS/m";
                    }
                    if (ecUnit == MEC20DataModel.ECUNIT_MS_CM)
                    {
                        // The same division as dS/m; only the label text differs, so switching
                        // between these two units never changes the number shown.
                        fTemp = fTemp / 1000;
                        textBoxECTempCalibed.Text = fTemp.ToString("0.000");
                        labelECUnit.Text = "mS/cm";
                    }

                    // 盐度
                    v16 = r.data[3].SHORT16_0;
                    // fTemp is reassigned from the new raw word, so the EC division above does not
                    // carry over into salinity.
                    fTemp = v16;
                    if (saltUnit == MEC20DataModel.SALTUNIT_MG_L)
                    {
                        // Under mg/L the raw value is shown as a whole number, so 2500 shows as
                        // "2500".
                        textBoxSalt.Text = fTemp.ToString("0");
                        labelSaltUnit.Text = "mg/L";
                    }
                    if (saltUnit == MEC20DataModel.SALTUNIT_PPM)
                    {
                        // Under ppm the raw value is not divided but is still given three
                        // decimals, so 2500 shows as "2500.000".
                        textBoxSalt.Text = fTemp.ToString("0.000");
                        labelSaltUnit.Text = "ppm";
                    }
                    if (saltUnit == MEC20DataModel.SALTUNIT_PPT)
                    {
                        // ppt is the raw value divided by 1000, so 2500 shows as 2.500.
                        fTemp = fTemp / 1000;
                        textBoxSalt.Text = fTemp.ToString("0.000");
                        labelSaltUnit.Text = "ppt";
                    }
                    // TDS
                    v16 = r.data[4].SHORT16_0;
                    // The raw value is written first as a fallback. It stays in place only when
                    // the TDS unit matches none of the known units.
                    textBoxTDS.Text = ((float)(v16)).ToString();
                    // fTemp is reset from the raw TDS word before the unit checks, replacing the
                    // salinity value left in it.
                    fTemp = v16;
                    // TDS is compared against the three salinity unit constants, but through its
                    // own tdsUnit field, so salinity and TDS can show in different units. Under
                    // ppm a raw 800 shows as "800.000"; under ppt it shows as "0.800".
                    if (tdsUnit == MEC20DataModel.SALTUNIT_MG_L)
                    {
                        textBoxTDS.Text = fTemp.ToString("0");
                        labelTDSUnit.Text = "mg/L";
                    }
                    if (tdsUnit == MEC20DataModel.SALTUNIT_PPM)
                    {
                        textBoxTDS.Text = fTemp.ToString("0.000");
                        labelTDSUnit.Text = "ppm";
                    }
                    if (tdsUnit == MEC20DataModel.SALTUNIT_PPT)
                    {
                        fTemp = fTemp / 1000;
                        textBoxTDS.Text = fTemp.ToString("0.000");
                        labelTDSUnit.Text = "ppt";
                    }
                    // 模拟介电常数
                    v16 = r.data[5].SHORT16_0;
                    // The dielectric constant is also in hundredths, so 8000 shows as 80.
                    textBoxEpsilon.Text = ((float)(v16) / 100).ToString();
                    // ADC原始值
                    v16 = r.data[7].SHORT16_0;
                    // The raw ADC word is read as signed and shown without scaling. 1234 shows as
                    // "1234", and a register of 0xFFFF shows as "-1".
                    textBoxRawADC.Text = ((float)(v16)).ToString();
                    // The success status is written last, after all measurement fields have been
                    // set.
                    SetCurrentStatus("读取测量值成功\t" + r.errorText);
                    break;
                // The soil type reply carries six unsigned words at indices 0 to 5. Four are combo
                // box codes and three are scaled coefficients: index 2 for EC, 3 for salinity, 4
                // for TDS.
                case ENUM_COMMAND_MEC20.GET_SOILTYPE:
                    if (r.errorCode != 0)
                    {
                        SetCurrentStatus("读取土壤类型失败\t" + r.errorText);
                        return;
                    }

                    // The combo boxes are bound by SelectedValue, so the device codes must match
                    // the int values in their data sources.
                    u16 = r.data[0].USHORT16_0;
                    // The cast to int gives the selected value the same type as the int values in
                    // the data source it is matched against.
                    comboBoxSoilType.SelectedValue = (int)u16;
                    u16 = r.data[1].USHORT16_0;
                    comboBoxTempUnit.SelectedValue = (int)u16;
                    u16 = r.data[2].USHORT16_0;
                    // The EC temperature coefficient is in tenths, so 20 shows as 2. The salinity
                    // and TDS coefficients below are in hundredths.
                    textBoxECTempCoff.Text = ((float)(u16) / 10).ToString();
                    u16 = r.data[3].USHORT16_0;
                    // The salinity coefficient is in hundredths, so 150 shows as 1.5.
                    textBoxSaltCoff.Text = ((float)(u16) / 100).ToString();
                    u16 = r.data[4].USHORT16_0;
                    // The TDS coefficient is also in hundredths, so 55 shows as 0.55.
                    textBoxTdsCoff.Text = ((float)(u16) / 100).ToString();
                    u16 = r.data[5].USHORT16_0;
                    // Index 5 is the EC measurement method code, matched against the combo box's
                    // int values like the others.
                    comboBoxECMeasMethod.SelectedValue = (int)u16;
                    SetCurrentStatus("读取土壤类型成功\t" + r.errorText);
                    break;
                // Most write replies follow this order: build the message once, show it in a modal
                // dialog, copy it into the status field, then request a fresh read.
                case ENUM_COMMAND_MEC20.SET_SOILTYPE:
                    if (r.errorCode != 0)
                    {
                        string s1 = "设置土壤类型失败\t" + r.errorText;
                        // MessageBox.Show blocks until the user closes the dialog. The status text
                        // and the GetSoilType request after it wait until then.
                        MessageBox.Show(s1);
                        SetCurrentStatus(s1);
                    }
                    else
                    {
                        string s1 = "设置土壤类型成功\t" + r.errorText;
                        MessageBox.Show(s1);
                        SetCurrentStatus(s1);
                    }
                    // The soil type is read back whether the write succeeded or failed, so the
                    // form shows what the device actually holds.
                    GetSoilType();
                    break;
                // Two output parameter codes arrive at indices 0 and 1, one per combo box.
                case ENUM_COMMAND_MEC20.GET_AQPARAMTYPE:
                    if (r.errorCode != 0)
                    {
                        SetCurrentStatus("读取输出配置失败\t" + r.errorText);
                        return;
                    }

                    u16 = r.data[0].USHORT16_0;
                    comboBoxAQParam0.SelectedValue = (int)u16;
                    u16 = r.data[1].USHORT16_0;
                    comboBoxAQParam1.SelectedValue = (int)u16;
                    SetCurrentStatus("读取输出配置成功\t" + r.errorText);
                    break;
                // Same dialog-then-read-back pattern; GetAQParamType is called on both outcomes.
                case ENUM_COMMAND_MEC20.SET_AQPARAMTYPE:
                    if (r.errorCode != 0)
                    {
                        string s1 = "设置输出配置失败\t" + r.errorText;
                        MessageBox.Show(s1);
                        SetCurrentStatus(s1);
                    }
                    else
                    {
                        string s1 = "设置输出配置成功\t" + r.errorText;
                        MessageBox.Show(s1);
                        SetCurrentStatus(s1);
                    }
                    GetAQParamType();
                    break;
                // The air calibration value is a single unsigned ADC count, shown without scaling.
                case ENUM_COMMAND_MEC20.GET_ENGCALIBAIR:
                    if (r.errorCode != 0)
                    {
                        SetCurrentStatus("读取空气标定失败\t" + r.errorText);
                        return;
                    }
                    u16 = r.data[0].USHORT16_0;
                    // The text is set before the range check. An out-of-range value is still
                    // displayed, only with a yellow background.
                    textBoxCalibAir.Text = u16.ToString();
                    // The value is highlighted when it falls outside the factory air range. Values
                    // equal to either bound count as normal.
                    if (u16 > MEC20DataModel.FACTORY_AD_AIR_HIGH
                        || u16 < MEC20DataModel.FACTORY_AD_AIR_LOW)
                        textBoxCalibAir.BackColor = Color.Yellow;
                    else
                        textBoxCalibAir.BackColor = Color.White;
                    SetCurrentStatus("读取空气标定成功\t" + r.errorText);
                    break;
                case ENUM_COMMAND_MEC20.SET_ENGCALIBAIR:
                    if (r.errorCode != 0)
                    {
                        string s1 = "设置空气标定失败\t" + r.errorText;
                        MessageBox.Show(s1);
                        SetCurrentStatus(s1);
                    }
                    else
                    {
                        string s1 = "设置空气标定成功\t" + r.errorText;
                        MessageBox.Show(s1);
                        SetCurrentStatus(s1);
                    }
                    // Requesting the value again lets the air range highlight follow what the
                    // device stored, not what was typed.
                    GetCalibAir();
                    break;
                case ENUM_COMMAND_MEC20.GET_ENGCALIBWATER:
                    if (r.errorCode != 0)
                    {
                        SetCurrentStatus("读取纯水标定失败\t" + r.errorText);
                        return;
                    }
                    // The water calibration count is shown unscaled, the same way as the air
                    // count.
                    u16 = r.data[0].USHORT16_0;
                    textBoxCalibWater.Text = u16.ToString();
                    // Same rule as for air, using the factory water range.
                    if (u16 > MEC20DataModel.FACTORY_AD_WATER_HIGH
                        || u16 < MEC20DataModel.FACTORY_AD_WATER_LOW)
                        textBoxCalibWater.BackColor = Color.Yellow;
                    else
                        textBoxCalibWater.BackColor = Color.White;
                    SetCurrentStatus("读取纯水标定成功\t" + r.errorText);
                    break;
                case ENUM_COMMAND_MEC20.SET_ENGCALIBWATER:
                    if (r.errorCode != 0)
                    {
                        string s1 = "设置纯水标定失败\t" + r.errorText;
                        MessageBox.Show(s1);
                        SetCurrentStatus(s1);
                    }
                    else
                    {
                        string s1 = "设置纯水标定成功\t" + r.errorText;
                        MessageBox.Show(s1);
                        SetCurrentStatus(s1);
                    }
                    // The read-back lets the water range highlight follow the stored value.
                    GetCalibWater();
                    break;
                case ENUM_COMMAND_MEC20.GET_SENSORTYPE:
                    if (r.errorCode != 0)
                    {
                        SetCurrentStatus("读取传感器类型失败\t" + r.errorText);
                        return;
                    }

                    // Here the status is written before the combo box is updated, unlike the
                    // measurement read.
                    SetCurrentStatus("读取传感器类型成功\t" + r.errorText);
                    u16 = r.data[0].USHORT16_0;
                    // The sensor type is a single code at index 0.
                    comboBoxSensorType.SelectedValue = (int)u16;
                    break;
                case ENUM_COMMAND_MEC20.SET_SENSORTYPE:
                    if (r.errorCode != 0)
                    {
                        string s1 = "设置传感器类型失败\t" + r.errorText;
                        MessageBox.Show(s1);
                        SetCurrentStatus(s1);
                    }
                    else
                    {
                        string s1 = "设置传感器类型成功\t" + r.errorText;
                        MessageBox.Show(s1);
                        SetCurrentStatus(s1);
                    }
                    // The sensor type combo box is refilled from the device after either outcome.
                    GetSensorType();
                    break;
                case ENUM_COMMAND_MEC20.GET_OUTPUTTYPE:
                    if (r.errorCode != 0)
                    {
                        SetCurrentStatus("读取输出类型失败\t" + r.errorText);
                        return;
                    }

                    SetCurrentStatus("读取输出类型成功\t" + r.errorText);

                    u16 = r.data[0].USHORT16_0;
                    // The combo box is set before the enable rules. Those rules test the same raw
                    // code, so they apply even if the code has no matching entry in the combo box
                    // list.
                    comboBoxOutputType.SelectedValue = (int)u16;
                    // Voltage output types enable only the voltage spin boxes, and current types
                    // enable only the current ones. RS485 alone disables both sets. Any other code
                    // leaves the enabled states as they were.
                    if (u16 == MEC20DataModel.CONST_OUTPUTTYPE_U || u16 == MEC20DataModel.CONST_OUTPUTTYPE_U_RS485)
                    {
                        // nudVLOT, nudVHIT, nudVLOM and nudVHIM are always switched together, as
                        // are nudILOT, nudIHIT, nudILOM and nudIHIM.
                        nudVLOT.Enabled = true;
                        nudVHIT.Enabled = true;
                        nudVLOM.Enabled = true;
                        nudVHIM.Enabled = true;
                        nudILOT.Enabled = false;
                        nudIHIT.Enabled = false;
                        nudILOM.Enabled = false;
                        nudIHIM.Enabled = false;
                    }
                    if (u16 == MEC20DataModel.CONST_OUTPUTTYPE_I || u16 == MEC20DataModel.CONST_OUTPUTTYPE_I_RS485)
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
                    if (u16 == MEC20DataModel.CONST_OUTPUTTYPE_RS485)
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
                case ENUM_COMMAND_MEC20.SET_OUTPUTTYPE:
                    if (r.errorCode != 0)
                    {
                        string s1 = "设置输出类型失败\t" + r.errorText;
                        MessageBox.Show(s1);
                        SetCurrentStatus(s1);
                    }
                    else
                    {
                        string s1 = "设置输出类型成功\t" + r.errorText;
                        MessageBox.Show(s1);
                        SetCurrentStatus(s1);
                    }
                    // The read-back reruns the output type case, so the spin box enable states
                    // follow the type the device holds.
                    GetOutputType();
                    break;
                // The water content upper range is a single combo box code at index 0.
                case ENUM_COMMAND_MEC20.GET_MSUPPERRANGE:
                    if (r.errorCode != 0)
                    {
                        SetCurrentStatus("读取最大含水量失败\t" + r.errorText);
                        return;
                    }
                    SetCurrentStatus("读取最大含水量成功\t" + r.errorText);

                    u16 = r.data[0].USHORT16_0;
                    comboBoxMSUpperRange.SelectedValue = (int)u16;
                    break;
                // This write differs from the others: both branches return, so no read-back is
                // requested. The combo box keeps the user's choice until the next explicit read.
                // Returning also meets C#'s rule that a switch section may not fall through, so no
                // break is needed.
                case ENUM_COMMAND_MEC20.SET_MSUPPERRANGE:
                    if (r.errorCode != 0)
                    {
                        string s1 = "设置最大含水量失败\t" + r.errorText;
                        MessageBox.Show(s1);
                        SetCurrentStatus(s1);
                        return;
                    }
                    {
                        string s1 = "设置最大含水量成功\t" + r.errorText;
                        MessageBox.Show(s1);
                        SetCurrentStatus(s1);
                        return;
                    }
                // Two unsigned words: index 0 goes to textBoxFactoryRawAD and index 1 to
                // textBoxECFactoryRawAD, both shown without scaling.
                case ENUM_COMMAND_MEC20.GET_FACTORYRAWAD:
                    if (r.errorCode != 0)
                    {
                        SetCurrentStatus("读取工厂原始AD失败\t" + r.errorText);
                        return;
                    }
                    SetCurrentStatus("读取工厂原始AD成功\t" + r.errorText);

                    u16 = r.data[0].USHORT16_0;
                    textBoxFactoryRawAD.Text = u16.ToString();
                    u16 = r.data[1].USHORT16_0;
                    textBoxECFactoryRawAD.Text = u16.ToString();
                    break;
                case ENUM_COMMAND_MEC20.GET_DEVICE_NAMEVERSION:
                    if (r.errorCode != 0)
                    {
                        SetCurrentStatus("读取硬件版本信息失败\t" + r.errorText);
                        return;
                    }
                    // The device error text is not appended on success here.
                    SetCurrentStatus("读取硬件版本信息成功");
                    {
                        // The reply is copied into a fixed array sized by the model constant. The
                        // number of registers in the reply sets how many entries are filled.
                        short[] v16s = new short[MEC20DataModel.MBR_DEVICE_NAMEVERSION_NUM];
                        // 提取数据包里面保存的实际数据
                        IList<DataUnion> v16U = r.data;
                        // A reply longer than v16s throws IndexOutOfRangeException at the array
                        // write. A shorter one leaves the unfilled slots at zero, so missing
                        // version words print as "0.0".
                        for (int i = 0; i < v16U.Count; i++)
                        {
                            DataUnion v16U_1 = v16U[i];
                            v16s[i] = v16U_1.SHORT16_0;
                        }
                        string toShow;
                        // Indices 0 and 1 identify the product, and indices 2 and 3 hold two
                        // version words.
                        short productSeries = v16s[0];
                        short productNumber = v16s[1];
                        // Casting to ushort compares the series word over the full 0 to 65535
                        // range, so a word above 32767 is not treated as negative.
                        switch ((ushort)productSeries)
                        {
                            case MEC20DataModel.MODULEINFO_PRODUCT_SERIES:
                                // The product number is compared as unsigned. Only number 20 under the
                                // product series is recognised; everything else is labelled
                                // unrecognised.
                                switch ((ushort)productNumber)
                                {
                                    case MEC20DataModel.MODULEINFO_PRODUCT_NUMBER:
                                        toShow = Constant.CONST_DEVICE_MEC20;
                                        break;
                                    default:
                                        toShow = "不可识别的设备";
                                        break;
                                }
                                break;
                            default:
                                toShow = "不可识别的设备";
                                break;
                        }
                        // The version text is appended whichever name was chosen, so an
                        // unrecognised device still shows its version words.
                        toShow += " ";
                        toShow += "Ver";
                        // The high byte is the major number and the low byte the minor. For
                        // example, 770 (0x0302) is shown as "3.2".
                        string toAppend = string.Format("{0}.{1}", v16s[2] / 256, v16s[2] % 256);
                        toShow += toAppend;
                        toShow += " ";
                        // The second version word is split the same way and appended after a
                        // space. With words 770 and 261 (0x0105) the box reads the device name
                        // followed by "Ver3.2 1.5".
                        toAppend = string.Format("{0}.{1}", v16s[3] / 256, v16s[3] % 256);
                        toShow += toAppend;
                        // Firmware with a major version of 3 or more steps the DAC calibration
                        // spin boxes by 4. Older firmware steps them by 1. The maximum is 4095 in
                        // both cases.
                        if ((v16s[2] / 256) >= 3)
                        {
                            for (int i = 0; i < arrayNudDacCalib.Length; i++)
                            {
                                NumericUpDown nud = arrayNudDacCalib[i];
                                // Both branches set the same Maximum, so only Increment depends on
                                // the version. arrayNudDacCalib is the same array the DAC
                                // calibration read fills further down.
                                nud.Maximum = 4095;
                                nud.Increment = 4;
                            }
                        }
                        else
                        {
                            for (int i = 0; i < arrayNudDacCalib.Length; i++)
                            {
                                NumericUpDown nud = arrayNudDacCalib[i];
                                nud.Maximum = 4095;
                                nud.Increment = 1;
                            }
                        }
                        // The assembled name and version string replaces the device info text in
                        // one assignment, after the spin boxes are configured.
                        this.textBoxDeviceInfo.Text = toShow;
                    }
                    break;
                // The module info reply uses four words: year, month and day, time, and serial
                // number.
                case ENUM_COMMAND_MEC20.GET_MODINFO:
                    if (r.errorCode != 0)
                    {
                        SetCurrentStatus("读取系统信息失败\t" + r.errorText);
                        return;
                    }
                    SetCurrentStatus("读取系统信息成功");
                    {
                        // The array is one slot larger than the model count. Only indices 0 to 3
                        // are read below, and a reply longer than the array still throws at the
                        // write.
                        short[] v16s = new short[MEC20DataModel.MBR_D_MODINFO_NUM + 1];
                        // 提取数据包里面保存的实际数据
                        IList<DataUnion> v16U = r.data;
                        for (int i = 0; i < v16U.Count; i++)
                        {
                            DataUnion v16U_1 = v16U[i];
                            v16s[i] = v16U_1.SHORT16_0;
                        }
                        string toShow;
                        // The first word is the year. In the second word the high byte is the
                        // month and the low byte the day, so 3103 (0x0C1F) gives month 12 and day
                        // 31. The time word is split the same way into hours and minutes.
                        toShow = string.Format("{0}-{1}-{2}", v16s[0], v16s[1] / 256, v16s[1] % 256);
                        this.textBoxDeviceManuDate.Text = toShow;
                        // The time word uses the same byte split, so 2309 (0x0905) shows as "9:5".
                        toShow = string.Format("{0}:{1}", v16s[2] / 256, v16s[2] % 256);
                        this.textBoxDeviceManuTime.Text = toShow;
                        // The serial is cast to ushort so the full 16-bit range shows as positive;
                        // a raw -1 shows as 65535.
                        this.textBoxDeviceSerNo.Text = ((ushort)v16s[3]).ToString();
                    }
                    break;
                case ENUM_COMMAND_MEC20.SET_MODINFO:
                    if (r.errorCode != 0)
                    {
                        string s1 = "设置系统信息失败\t" + r.errorText;
                        MessageBox.Show(s1);
                        SetCurrentStatus(s1);
                    }
                    else
                    {
                        string s1 = "设置系统信息成功\t" + r.errorText;
                        MessageBox.Show(s1);
                        SetCurrentStatus(s1);
                    }
                    // The read-back refreshes the date, time and serial fields from the device
                    // after either outcome.
                    GetModInfo();
                    break;
                // The serial settings reply fills eight fields from indices 0 to 7.
                case ENUM_COMMAND_MEC20.GET_USART:
                    if (r.errorCode != 0)
                    {
                        SetCurrentStatus("读取通信配置失败\t" + r.errorText);
                        return;
                    }
                    SetCurrentStatus("读取通信配置成功");
                    {
                        short[] v16s = new short[MEC20DataModel.MBR_USART_NUM + 1];
                        // 提取数据包里面保存的实际数据
                        IList<DataUnion> v16U = r.data;
                        for (int i = 0; i < v16U.Count; i++)
                        {
                            DataUnion v16U_1 = v16U[i];
                            v16s[i] = v16U_1.SHORT16_0;
                        }

                        // The address is shown as a signed short, without a cast to ushort.
                        this.textBoxUsartAddress.Text = v16s[0].ToString();
                        // Baud rate, protocol, parity, data bits and stop bits are codes matched
                        // against each combo box's int values.
                        this.comboBoxUsartBaudrate.SelectedValue = (int)v16s[1];
                        // The (int) casts widen the signed shorts, so a negative word would look
                        // up a negative value in the combo box data source.
                        this.comboBoxUsartProtocol.SelectedValue = (int)v16s[2];
                        this.comboBoxUsartParity.SelectedValue = (int)v16s[3];
                        this.comboBoxUsartDataBits.SelectedValue = (int)v16s[4];
                        this.comboBoxUsartStopBits.SelectedValue = (int)v16s[5];
                        // The response delay and active output interval are shown as raw register
                        // values, without scaling.
                        this.textBoxUsartResponseDelay.Text = v16s[6].ToString();
                        this.textBoxUsartActiveOutputInterval.Text = v16s[7].ToString();
                    }
                    break;
                case ENUM_COMMAND_MEC20.SET_USART:
                    if (r.errorCode != 0)
                    {
                        string s1 = "设置串口通信参数失败\t" + r.errorText;
                        MessageBox.Show(s1);
                        SetCurrentStatus(s1);
                    }
                    else
                    {
                        string s1 = "设置串口通信参数成功\t" + r.errorText;
                        MessageBox.Show(s1);
                        SetCurrentStatus(s1);
                    }
                    // The serial settings are re-read after either outcome, refilling all eight
                    // fields.
                    GetUsart();
                    break;
                // Unlock reports only to the status field, without a dialog. All device parameters
                // are refreshed on both success and failure.
                case ENUM_COMMAND_MEC20.SET_DEBUGENABLE_PASSWORD:
                    if (r.errorCode != 0)
                    {
                        string s1 = "设置解锁失败\t" + r.errorText;
                        SetCurrentStatus(s1);
                    }
                    else
                    {
                        string s1 = "设置解锁成功\t" + r.errorText;
                        SetCurrentStatus(s1);
                    }
                    // A full refresh follows even a failed unlock, so the whole form is re-read
                    // from the device.
                    RefreshDeviceParams();
                    break;
                case ENUM_COMMAND_MEC20.GET_DACCALIB:
                    if (r.errorCode != 0)
                    {
                        SetCurrentStatus("读取输出校准数据失败\t" + r.errorText);
                        return;
                    }
                    SetCurrentStatus("读取输出校准数据成功\t" + r.errorText);
                    {
                        int childNum = MEC20DataModel.MBR_DACCALIBIDX_NUM;
                        // Reply entries map onto arrayNudDacCalib by position, so the reply must
                        // not be longer than the array.
                        IList<DataUnion> v16U1 = r.data;
                        for (int i = 0; i < v16U1.Count; i++)
                        {
                            DataUnion v16U2 = v16U1[i];
                            // The reply count sets how many spin boxes are filled.
                            // NumericUpDown.Value throws ArgumentOutOfRangeException for a value
                            // outside Minimum..Maximum.
                            this.arrayNudDacCalib[i].Value = v16U2.USHORT16_0;
                        }
                        // This flag is set only after every spin box holds the value read from the
                        // device.
                        IsSpinProcessed = true;
                    }
                    break;
                // On failure the IsSpinProcessed flag is not set here. The GET_DACCALIB case above
                // sets it once a successful read arrives after GetDacCalib.
                case ENUM_COMMAND_MEC20.SET_DACCALIB:
                    if (r.errorCode != 0)
                    {
                        string s1 = "设置输出校准数据失败\t" + r.errorText;
                        MessageBox.Show(s1);
                        SetCurrentStatus(s1);
                    }
                    else
                    {
                        // A successful DAC calibration write shows no dialog, so repeated spin-box
                        // edits do not interrupt the user.
                        string s1 = "设置输出校准数据成功\t" + r.errorText;
                        SetCurrentStatus(s1);
                        // The flag is set on a successful write as well as on a successful read.
                        IsSpinProcessed = true;
                    }
                    GetDacCalib();
                    break;
                // Only the first word of the DAC mode reply is used.
                case ENUM_COMMAND_MEC20.GET_DACMODE:
                    if (r.errorCode != 0)
                    {
                        SetCurrentStatus("读取DAC输出模式失败\t" + r.errorText);
                        return;
                    }
                    SetCurrentStatus("读取DAC输出模式成功\t" + r.errorText);
                    {
                        IList<DataUnion> v16Us = r.data;
                        u16 = v16Us[0].USHORT16_0;
                        // Any code other than MAX or MIN is shown as Normal mode.
                        if (u16 == MEC20DataModel.CONST_DACMODE_MAX)
                        {
                            // After any successful read exactly one of the three buttons is green
                            // and the other two are gray.
                            this.buttonDacModeMax.BackColor = Color.Green;
                            this.buttonDacModeMin.BackColor = Color.Gray;
                            this.buttonDacModeNormal.BackColor = Color.Gray;
                        }
                        else if(u16 == MEC20DataModel.CONST_DACMODE_MIN)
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
                case ENUM_COMMAND_MEC20.SET_DACMODE:
                    if (r.errorCode != 0)
                    {
                        string s1 = "设置DAC输出模式失败\t" + r.errorText;
                        MessageBox.Show(s1);
                        SetCurrentStatus(s1);
                    }
                    else
                    {
                        // No dialog is shown on a successful DAC mode write.
                        string s1 = "设置DAC输出模式成功\t" + r.errorText;
                        SetCurrentStatus(s1);
                    }
                    // The mode is read back so the button colours follow the device.
                    GetDacMode();
                    // The button colours change only in the read case, never directly from the
                    // write reply.
                    break;
                // The temperature calibration is a single signed word at index 0.
                case ENUM_COMMAND_MEC20.GET_TEMPCALIB:
                    if (r.errorCode != 0)
                    {
                        SetCurrentStatus("读取温度校准失败\t" + r.errorText);
                        return;
                    }
                    v16 = r.data[0].SHORT16_0;
                    // Signed value in hundredths, shown with two decimals, so -50 shows as -0.50.
                    fTemp = (float)(v16 / 100d);
                    // The "0.00" format pads to two decimals, so 250 shows as "2.50".
                    textBoxTempCalib.Text = fTemp.ToString("0.00");
                    SetCurrentStatus("读取温度校准成功\t" + r.errorText);
                    break;
                case ENUM_COMMAND_MEC20.SET_TEMPCALIB:
                    if (r.errorCode != 0)
                    {
                        string s1 = "设置温度校准失败\t" + r.errorText;
                        MessageBox.Show(s1);
                        SetCurrentStatus(s1);
                    }
                    else
                    {
                        string s1 = "设置温度校准成功\t" + r.errorText;
                        MessageBox.Show(s1);
                        SetCurrentStatus(s1);
                    }
                    // The offset is re-read after either outcome, so the text box shows the stored
                    // value.
                    GetTempCalib();
                    break;
                case ENUM_COMMAND_MEC20.GET_EPCALIBSEG:
                    if (r.errorCode != 0)
                    {
                        SetCurrentStatus("读取自定义标定分段点失败\t" + r.errorText);
                        return;
                    }
                    SetCurrentStatus("读取自定义标定分段点成功\t" + r.errorText);
                    // Each segment point is unsigned and in hundredths, so 1250 shows as 12.5. The
                    // reply length sets how many boxes are filled.
                    for (int i = 0; i < r.data.Count; i++)
                    {
                        u16 = r.data[i].USHORT16_0;
                        // Unlike the temperature calibration, no format string is given, so
                        // trailing zeros are dropped: 1200 shows as "12".
                        fTemp = (float)(u16 / 100d);
                        // Entries map onto arrayEpCalibSeg by position, so the reply must not be
                        // longer than that array.
                        arrayEpCalibSeg[i].Text = fTemp.ToString();
                    }
                    break;
                // A failed segment write shows no dialog, only the status text. The success dialog
                // shows fixed text without the device's error text.
                case ENUM_COMMAND_MEC20.SET_EPCALIBSEG:
                    if (r.errorCode != 0)
                    {
                        SetCurrentStatus("设置自定义标定分段点失败\t" + r.errorText);
                    }
                    else
                    {
                        MessageBox.Show("设置自定义标定分段点成功\t");
                        SetCurrentStatus("设置自定义标定分段点成功\t" + r.errorText);
                    }
                    // Segment points and coefficients are both re-read after either write, so the
                    // two tables shown always come from the device together.
                    GetEpsilonCalibSeg();
                    GetEpsilonCalibSegCoff();
                    break;
                case ENUM_COMMAND_MEC20.GET_EPCALIBSEGCOFF:
                    if (r.errorCode != 0)
                    {
                        SetCurrentStatus("读取自定义标定分段系数失败\t" + r.errorText);
                        return;
                    }
                    SetCurrentStatus("读取自定义标定分系数成功\t" + r.errorText);
                    // Each coefficient is a float built from two consecutive 16-bit registers, so
                    // the loop steps by 2. Bytes 0 and 1 come from the first register and bytes 2
                    // and 3 from the second. Each row of text boxes holds four floats, which is
                    // eight registers. For example, i = 10 maps to row 10/8 = 1 and column 10%8/2
                    // = 1.
                    for (int i = 0; i < r.data.Count; i += 2)
                    {
                        // 两个寄存器拼成一个浮点数
                        DataUnion coff = new DataUnion();
                        // The lower-index register supplies bytes 0 and 1, so swapping the two
                        // registers would produce a different float.
                        coff.UBYTE8_0 = r.data[i].UBYTE8_0;
                        coff.UBYTE8_1 = r.data[i].UBYTE8_1;
                        // Reading index i + 1 needs an even entry count. With an odd count the
                        // last pair has no second register.
                        coff.UBYTE8_2 = r.data[i + 1].UBYTE8_0;
                        coff.UBYTE8_3 = r.data[i + 1].UBYTE8_1;
                        // arrayEpCalibSegCoff is indexed by row, then by column. A reply of 32
                        // registers fills rows 0 to 3, four boxes each.
                        TextBox tb = arrayEpCalibSegCoff[i / 8][i % 8 / 2];
                        tb.Text = coff.Float0.ToString();
                    }
                    break;
                // Unlike the segment point write, this one shows a dialog on failure too. Both
                // dialogs leave out the device error text, which goes only to the status field.
                case ENUM_COMMAND_MEC20.SET_EPCALIBSEGCOFF:
                    if (r.errorCode != 0)
                    {
                        MessageBox.Show("设置自定义标定分系数失败\t");
                        SetCurrentStatus("设置自定义标定分系数失败\t" + r.errorText);
                    }
                    else
                    {
                        MessageBox.Show("设置自定义标定分系数成功\t");
                        SetCurrentStatus("设置自定义标定分系数成功\t" + r.errorText);
                    }
                    GetEpsilonCalibSeg();
                    GetEpsilonCalibSegCoff();
                    break;
                // The EC upper range is a single combo box code at index 0.
                case ENUM_COMMAND_MEC20.GET_ECUPPERRANGE:
                    if (r.errorCode != 0)
                    {
                        SetCurrentStatus("读取最大电导率失败\t" + r.errorText);
                        return;
                    }
                    SetCurrentStatus("读取最大电导率成功\t" + r.errorText);
                    u16 = r.data[0].USHORT16_0;
                    comboBoxECUpperRange.SelectedValue = (int)u16;
                    break;
                // Unlike the water content upper range write, this one requests a read-back after
                // the dialog.
                case ENUM_COMMAND_MEC20.SET_ECUPPERRANGE:
                    if (r.errorCode != 0)
                    {
                        string s1 = "设置最大电导率失败\t" + r.errorText;
                        MessageBox.Show(s1);
                        SetCurrentStatus(s1);
                    }
                    else
                    {
                        string s1 = "设置最大电导率成功\t" + r.errorText;
                        MessageBox.Show(s1);
                        SetCurrentStatus(s1);
                    }
                    GetECUpperRange();
                    break;
                // The compensation setting is a single combo box code at index 0.
                case ENUM_COMMAND_MEC20.GET_VWCECCOMPENSATE:
                    if (r.errorCode != 0)
                    {
                        SetCurrentStatus("读取水分电导率补偿失败\t" + r.errorText);
                        return;
                    }
                    SetCurrentStatus("读取水分电导率补偿成功\t" + r.errorText);
                    u16 = r.data[0].USHORT16_0;
                    comboBoxVwcEcCompensate.SelectedValue = (int)u16;
                    break;
                case ENUM_COMMAND_MEC20.SET_VWCECCOMPENSATE:
                    if (r.errorCode != 0)
                    {
                        string s1 = "设置水分电导率补偿失败\t" + r.errorText;
                        MessageBox.Show(s1);
                        SetCurrentStatus(s1);
                    }
                    else
                    {
                        string s1 = "设置水分电导率补偿成功\t" + r.errorText;
                        MessageBox.Show(s1);
                        SetCurrentStatus(s1);
                    }
                    // The compensation combo box is refilled from the device after either outcome.
                    GetVwcEcCompensate();
                    break;
                // The temperature sensor selection is a single combo box code at index 0.
                case ENUM_COMMAND_MEC20.GET_TEMPSENSORSEL:
                    if (r.errorCode != 0)
                    {
                        SetCurrentStatus("读取温度传感器选择失败\t" + r.errorText);
                        return;
                    }
                    SetCurrentStatus("读取温度传感器选择成功\t" + r.errorText);
                    u16 = r.data[0].USHORT16_0;
                    comboBoxTempSensorSel.SelectedValue = (int)u16;
                    break;
                case ENUM_COMMAND_MEC20.SET_TEMPSENSORSEL:
                    if (r.errorCode != 0)
                    {
                        string s1 = "设置温度传感器选择失败\t" + r.errorText;
                        MessageBox.Show(s1);
                        SetCurrentStatus(s1);
                    }
                    else
                    {
                        string s1 = "设置温度传感器选择成功\t" + r.errorText;
                        MessageBox.Show(s1);
                        SetCurrentStatus(s1);
                    }
                    // The sensor selection is re-read after either outcome.
                    GetTempSensorSel();
                    break;
                // The order of switch cases does not matter in C#, so this write case preceding
                // its read case has no effect on which one runs.
                case ENUM_COMMAND_MEC20.SET_ECCALIB:
                    if (r.errorCode != 0)
                    {
                        string s1 = "设置EC标定失败\t" + r.errorText;
                        MessageBox.Show(s1);
                        SetCurrentStatus(s1);
                    }
                    else
                    {
                        string s1 = "设置EC标定成功\t" + r.errorText;
                        MessageBox.Show(s1);
                        SetCurrentStatus(s1);
                    }
                    // The two calibration boxes are refilled from the device after either outcome.
                    GetECCalib();
                    break;
                case ENUM_COMMAND_MEC20.GET_ECCALIB:
                    if (r.errorCode != 0)
                    {
                        SetCurrentStatus("读取EC校准值失败\t" + r.errorText);
                        return;
                    }
                    v16 = r.data[0].SHORT16_0;
                    // The EC calibration values are signed and shown unscaled.
                    textBoxECCalib0.Text = v16.ToString();
                    // The second word goes to textBoxECCalib3, so the reply needs at least two
                    // entries.
                    v16 = r.data[1].SHORT16_0;
                    textBoxECCalib3.Text = v16.ToString();
                    SetCurrentStatus("读取EC校准值成功\t" + r.errorText);
                    break;

                // For an unhandled code only the status colour changed above. The status text and
                // all fields keep their old contents.
                default:
                    break;
            }
        }

        #endregion
    }
}
