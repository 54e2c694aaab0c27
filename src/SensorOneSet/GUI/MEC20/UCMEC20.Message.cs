/*
 * Turns each reply from the sensor's command channel into screen updates for one user control.
 * Message gets a response holding a command code, an error code, an error text and a list of
 * register values. It colours the status box and then branches on the command. Read replies decode
 * registers into text boxes, combo boxes and tables, scaled and formatted by the control's unit
 * fields. Write replies report the outcome and then send the matching read, so the screen shows
 * what the device now holds. Two lock check boxes decide whether table reads are applied, and the
 * DAC spinners share the IsSpinProcessed flag with the rest of the partial class.
 */
using Com.DrasaRen.SensorOneSet.Common;

using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace Com.DrasaRen.SensorOneSet.GUI.MEC20
{
    public partial class UCMEC20 : UserControl, ICommController
    {
        /// <summary>
        /// Handles exactly one response per call. Every case either fills controls from cr.data or
        /// reports an outcome and asks for a re-read. Registers are read by fixed index, so each
        /// case assumes the device returned at least as many registers as it reads; a shorter list
        /// throws on the first missing index.
        /// </summary>
        public void Message(MessageEventArgs e)
        {
            CommResponse cr = e.commRespose;
            // The raw command number is cast without a range check, so a value with no matching
            // case still gets the status colour below and then passes through the switch
            // untouched.
            ENUM_COMMAND_MEC20 cmd = (ENUM_COMMAND_MEC20)cr.command;
            // The colour is set before the switch so that every reply, even one no case handles,
            // shows red for any non-zero error code and light green for zero.
            if (cr.errorCode != 0)
            {
                textBoxCurrentStatus.BackColor = System.Drawing.Color.Red;
            }
            else
            {
                textBoxCurrentStatus.BackColor = System.Drawing.Color.LightGreen;
            }

            switch (cmd)
            {
                // Measurement reply, read in this register order: temperature, VWC, EC, salinity,
                // TDS and epsilon at indexes 0 to 5, then the raw ADC value at index 7; index 6 is
                // never read here.
                case ENUM_COMMAND_MEC20.GET_MEASVALUE:
                    if (cr.errorCode != 0)
                    {
                        String strFail = Properties.Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_FAIL");
                        SetCurrentStatus(strFail + "\t" + cr.errorText);
                    }
                    else
                    {
                        // Signed 16-bit reads, so readings below zero come through as negative
                        // numbers instead of wrapping to large positive ones.
                        short sValue;
                        sValue = cr.data[0].SHORT16_0;
                        // Temperature arrives in hundredths: a register of -512 becomes -5.12, and
                        // 2534 becomes 25.34. ToString without a format uses the current culture's
                        // decimal separator.
                        textBoxMSVTemp.Text = ((float)sValue / 100).ToString();
                        sValue = cr.data[1].SHORT16_0;
                        // VWC uses the same hundredths scale as temperature, so 3150 is shown as
                        // 31.5.
                        textBoxVWC.Text = ((float)sValue / 100).ToString();
                        sValue = cr.data[2].SHORT16_0;
                        // EC arrives as a whole number and is only rescaled inside the unit
                        // branches below.
                        float ec = (float)sValue;

                        // The three unit checks are independent ifs, not an else chain. If ecUnit
                        // matches none of the constants, both the text box and the unit label keep
                        // whatever the previous reply left there.
                        if (ecUnit == MEC20DataModel.ECUNIT_US_CM)
                        {
                            // Shown unscaled with no decimals: a register of 1234 displays as
                            // "1234".
                            textBoxECTempCalibed.Text = ec.ToString("0");
                            labelECUnit.Text = "uS/cm";
                        }
                        if (ecUnit == MEC20DataModel.ECUNIT_DS_M)
                        {
                            // Divided by 1000 and shown with three decimals: 1234 becomes "1.234".
                            ec = ec / 1000;
                            textBoxECTempCalibed.Text = ec.ToString("0.000");
                            labelECUnit.Text = "dS/m";
                        }
                        if (ecUnit == MEC20DataModel.ECUNIT_MS_CM)
                        {
                            // Same division and format as the dS/m branch, so 1234 again shows as
                            // "1.234" and only the label differs.
                            ec = ec / 1000;
                            textBoxECTempCalibed.Text = ec.ToString("0.000");
                            labelECUnit.Text = "mS/cm";
                        }


                        sValue = cr.data[3].SHORT16_0;
                        // Salinity arrives as a whole number; only the ppt branch below rescales
                        // it.
                        float salt = (float)sValue;
                        if (saltUnit == MEC20DataModel.SALTUNIT_MG_L)
                        {
                            // Whole-number display: 2500 shows as "2500".
                            textBoxSalt.Text = salt.ToString("0");
                            labelSaltUnit.Text = "mg/L";
                        }
                        if (saltUnit == MEC20DataModel.SALTUNIT_PPM)
                        {
                            // The value is not divided in this branch; the format only adds three
                            // decimals, so 2500 shows as "2500.000".
                            textBoxSalt.Text = salt.ToString("0.000");
                            labelSaltUnit.Text = "ppm";
                        }
                        if (saltUnit == MEC20DataModel.SALTUNIT_PPT)
                        {
                            // Divided by 1000: 2500 becomes "2.500".
                            salt = salt / 1000;
                            textBoxSalt.Text = salt.ToString("0.000");
                            labelSaltUnit.Text = "ppt";
                        }


                        sValue = cr.data[4].SHORT16_0;
                        // This sets an unformatted default before the unit checks, so the TDS box
                        // is refreshed even when tdsUnit matches none of the three constants. The
                        // branches below overwrite it when one does match.
                        textBoxTDS.Text = ((float)sValue).ToString();
                        float tds = (float)sValue;
                        // tdsUnit is compared with the salinity unit constants, so TDS uses the
                        // same three display scales as salinity.
                        if (tdsUnit == MEC20DataModel.SALTUNIT_MG_L)
                        {
                            textBoxTDS.Text = tds.ToString("0");
                            labelTDSUnit.Text = "mg/L";
                        }
                        if (tdsUnit == MEC20DataModel.SALTUNIT_PPM)
                        {
                            // As with salinity in ppm, the raw value is kept and only given three
                            // decimals.
                            textBoxTDS.Text = tds.ToString("0.000");
                            labelTDSUnit.Text = "ppm";
                        }
                        if (tdsUnit == MEC20DataModel.SALTUNIT_PPT)
                        {
                            // Divided by 1000: 1800 shows as "1.800".
                            tds = tds / 1000;
                            textBoxTDS.Text = tds.ToString("0.000");
                            labelTDSUnit.Text = "ppt";
                        }

                        sValue = cr.data[5].SHORT16_0;
                        // Epsilon is in hundredths: 8012 shows as 80.12.
                        textBoxEpsilon.Text = ((float)sValue / 100).ToString();


                        sValue = cr.data[7].SHORT16_0;
                        // The raw ADC register is shown as received, with no scaling.
                        textBoxRawADC.Text = ((float)sValue).ToString();

                        // The success text comes from Properties.Resources, while most other cases
                        // use ResourcesMEC20 or a fixed string. In every case the device's error
                        // text is appended after a tab.
                        SetCurrentStatus(Properties.Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_OK") + "\t" + cr.errorText);
                    }
                    break;
                // Soil-type reply with six unsigned registers in order: soil type, temperature
                // unit, EC temperature coefficient, salinity coefficient, TDS coefficient and EC
                // measurement method.
                case ENUM_COMMAND_MEC20.GET_SOILTYPE:
                    if (cr.errorCode != 0)
                    {
                        String strFail = Properties.ResourcesMEC20.ResourceManager.GetString("GET_SOILTYPE_FAIL");
                        String strShow = strFail + "\t" + cr.errorText;
                        SetCurrentStatus(strShow);
                    }
                    else
                    {
                        UInt16 value;
                        value = cr.data[0].USHORT16_0;
                        // SelectedValue is given an int, so the combo box's item values must be
                        // ints for the device code to select an item.
                        comboBoxSoilType.SelectedValue = (int)value;

                        value = cr.data[1].USHORT16_0;
                        comboBoxTempUnit.SelectedValue = (int)value;

                        // Only the exact Celsius constant gives the ℃ label; any other unit code,
                        // including unexpected ones, falls to ℉.
                        if (value == MEC20DataModel.CONST_TEMPUNIT_C)
                        {
                            labelTempUnit.Text = "℃";
                        }
                        else
                        {
                            labelTempUnit.Text = "℉";
                        }


                        value = cr.data[2].USHORT16_0;
                        // This coefficient uses tenths: a register of 20 shows as 2.
                        textBoxECTempCoff.Text = ((float)value / 10).ToString();

                        value = cr.data[3].USHORT16_0;
                        // The salinity coefficient uses hundredths: 55 shows as 0.55.
                        textBoxSaltCoff.Text = ((float)value / 100).ToString();

                        value = cr.data[4].USHORT16_0;
                        // The TDS coefficient uses the same hundredths scale as the salinity
                        // coefficient.
                        textBoxTdsCoff.Text = ((float)value / 100).ToString();

                        value = cr.data[5].USHORT16_0;
                        comboBoxECMeasMethod.SelectedValue = (int)value;

                        String strOk = Properties.ResourcesMEC20.ResourceManager.GetString("GET_SOILTYPE_OK");
                        String strShow = strOk + "\t" + cr.errorText;
                        SetCurrentStatus(strShow);
                    }
                    break;
                // Write reply. MessageBox.Show is modal, so the re-read below is sent only after
                // the user closes the dialog. The re-read is sent whether the write succeeded or
                // failed.
                case ENUM_COMMAND_MEC20.SET_SOILTYPE:
                    if (cr.errorCode != 0)
                    {
                        String strFail = Properties.ResourcesMEC20.ResourceManager.GetString("SET_SOILTYPE_FAIL");
                        String strShow = strFail + "\t" + cr.errorText;
                        MessageBox.Show(strShow);
                        SetCurrentStatus(strShow);
                    }
                    else
                    {
                        String strOk = Properties.ResourcesMEC20.ResourceManager.GetString("SET_SOILTYPE_OK");
                        String strShow = strOk + "\t" + cr.errorText;
                        MessageBox.Show(strShow);
                        SetCurrentStatus(strShow);
                    }

                    // Re-reading after any write outcome replaces the user's combo and text
                    // entries with the values the device actually holds.
                    GetSoilType();
                    break;
                // Temperature calibration reply with one signed register in hundredths.
                case ENUM_COMMAND_MEC20.GET_TEMPCALIB:
                    if (cr.errorCode != 0)
                    {
                        SetCurrentStatus("读取温度校准失败" + "\t" + cr.errorText);
                    }
                    else
                    {
                        short temp;

                        temp = cr.data[0].SHORT16_0;
                        // Dividing by 100f keeps the fraction: -150 becomes -1.5 and is shown as
                        // "-1.50".
                        float tempcalib = (float)(temp / 100f);
                        textBoxTempCalib.Text = tempcalib.ToString("0.00");

                        SetCurrentStatus("读取温度校准成功" + "\t" + cr.errorText);
                    }
                    break;
                // Same pattern as the other writes: dialog, then status, then a fresh read of the
                // calibration value.
                case ENUM_COMMAND_MEC20.SET_TEMPCALIB:
                    if (cr.errorCode != 0)
                    {
                        String strShow = "设置温度校准失败" + "\t" + cr.errorText;
                        MessageBox.Show(strShow);
                        SetCurrentStatus(strShow);
                    }
                    else
                    {
                        String strShow = "设置温度校准成功" + "\t" + cr.errorText;
                        MessageBox.Show(strShow);
                        SetCurrentStatus(strShow);
                    }

                    GetTempCalib();
                    break;
                // Output configuration reply: two registers, each selecting the parameter for one
                // of the two output combo boxes.
                case ENUM_COMMAND_MEC20.GET_AQPARAMTYPE:
                    if (cr.errorCode != 0)
                    {
                        SetCurrentStatus("读取输出配置失败" + "\t" + cr.errorText);
                    }
                    else
                    {
                        UInt16 value;
                        value = cr.data[0].USHORT16_0;
                        comboBoxAQParam0.SelectedValue = (int)value;
                        value = cr.data[1].USHORT16_0;
                        comboBoxAQParam1.SelectedValue = (int)value;
                        SetCurrentStatus("读取输出配置成功" + "\t" + cr.errorText);
                    }
                    break;
                // The re-read below runs after the dialog closes and refills both output combo
                // boxes from the device.
                case ENUM_COMMAND_MEC20.SET_AQPARAMTYPE:
                    if (cr.errorCode != 0)
                    {
                        String strShow = "设置输出配置失败" + "\t" + cr.errorText;
                        MessageBox.Show(strShow);
                        SetCurrentStatus(strShow);
                    }
                    else
                    {
                        String strShow = "设置输出配置成功" + "\t" + cr.errorText;
                        MessageBox.Show(strShow);
                        SetCurrentStatus(strShow);
                    }

                    GetAQParamType();
                    break;
                // Calibration segment reply: every register is one table value in hundredths. The
                // status line reports success even when the lock box stops the table from being
                // filled.
                case ENUM_COMMAND_MEC20.GET_EPCALIBSEG:
                    if (cr.errorCode != 0)
                    {
                        String strFail = Properties.ResourcesMEC20.ResourceManager.GetString("GET_EPCALIBSEG_FAIL");
                        String strShow = strFail + "\t" + cr.errorText;
                        SetCurrentStatus(strShow);
                    }
                    else
                    {
                        String strOk = Properties.ResourcesMEC20.ResourceManager.GetString("GET_EPCALIBSEG_OK");
                        String strShow = strOk + "\t" + cr.errorText;
                        SetCurrentStatus(strShow);

                        // When the lock box is checked, the values the user typed stay in place
                        // and the device data is thrown away after a notice.
                        if (checkBoxKeepCoffs.Checked == false)
                        {
                            // The loop runs over however many registers came back, so
                            // arrayEpCalibSeg must hold at least that many text boxes.
                            for (int i = 0; i < cr.data.Count; i++)
                            {
                                UInt16 value;
                                value = cr.data[i].USHORT16_0;

                                float fValue;
                                // 12345 becomes 123.45. The cast applies to the result of dividing
                                // by 100f, so nothing is truncated.
                                fValue = (float)(value / 100f);
                                arrayEpCalibSeg[i].Text = fValue.ToString();
                            }
                        }
                        else
                        {
                            MessageBox.Show(Properties.ResourcesMEC20.ResourceManager.GetString("UDF_TABLEDATA_LOCKED"));
                        }
                    }
                    break;
                // On success or failure, both the segment points and the coefficient table are
                // read again, so a write to one refreshes the other too.
                case ENUM_COMMAND_MEC20.SET_EPCALIBSEG:
                    if (cr.errorCode != 0)
                    {
                        String strFail = Properties.ResourcesMEC20.ResourceManager.GetString("SET_EPCALIBSEG_FAIL");
                        String strShow = strFail + "\t" + cr.errorText;
                        MessageBox.Show(strShow);
                        SetCurrentStatus(strShow);
                    }
                    else
                    {
                        String strOk = Properties.ResourcesMEC20.ResourceManager.GetString("SET_EPCALIBSEG_OK");
                        String strShow = strOk + "\t" + cr.errorText;
                        MessageBox.Show(strShow);
                        SetCurrentStatus(strShow);
                    }
                    GetEpsilonCalibSeg();
                    GetEpsilonCalibSegCoff();
                    break;
                // Coefficient reply: every two registers hold one 32-bit float. The table is
                // filled only when the same lock box used for the segment table is clear.
                case ENUM_COMMAND_MEC20.GET_EPCALIBSEGCOFF:
                    if (cr.errorCode != 0)
                    {
                        String strFail = Properties.ResourcesMEC20.ResourceManager.GetString("GET_EPCALIBSEGCOFF_FAIL");
                        String strShow = strFail + "\t" + cr.errorText;
                        SetCurrentStatus(strShow);
                    }
                    else
                    {
                        String strOk = Properties.ResourcesMEC20.ResourceManager.GetString("GET_EPCALIBSEGCOFF_OK");
                        String strShow = strOk + "\t" + cr.errorText;
                        SetCurrentStatus(strShow);

                        if (checkBoxKeepCoffs.Checked == false)
                        {
                            // The loop steps two registers at a time and reads index i + 1, so it
                            // needs an even register count.
                            for (int i = 0; i < cr.data.Count; i += 2)
                            {
                                DataUnion du;
                                du = new DataUnion();

                                // Register i supplies bytes 0 and 1 of the union and register i +
                                // 1 supplies bytes 2 and 3. Float0 then reads those four bytes
                                // back as one float.
                                du.UBYTE8_0 = cr.data[i].UBYTE8_0;
                                du.UBYTE8_1 = cr.data[i].UBYTE8_1;
                                du.UBYTE8_2 = cr.data[i + 1].UBYTE8_0;
                                du.UBYTE8_3 = cr.data[i + 1].UBYTE8_1;

                                // Eight registers, which is four floats, make one table row. i / 8
                                // picks the row and (i % 8) / 2 picks the column: i = 10 goes to
                                // row 1, column 1, and i = 6 to row 0, column 3.
                                TextBox textBox = arrayEpCalibSegCoff[i / 8][(i % 8) / 2];
                                textBox.Text = du.Float0.ToString();
                            }
                        }
                        else
                        {
                            MessageBox.Show(Properties.ResourcesMEC20.ResourceManager.GetString("UDF_TABLEDATA_LOCKED"));
                        }
                    }
                    break;
                case ENUM_COMMAND_MEC20.SET_EPCALIBSEGCOFF:
                    if (cr.errorCode != 0)
                    {
                        String strFail = Properties.ResourcesMEC20.ResourceManager.GetString("SET_EPCALIBSEGCOFF_FAIL");
                        String strShow = strFail + "\t" + cr.errorText;
                        MessageBox.Show(strShow);
                        SetCurrentStatus(strShow);
                    }
                    else
                    {
                        String strOk = Properties.ResourcesMEC20.ResourceManager.GetString("SET_EPCALIBSEGCOFF_OK");
                        String strShow = strOk + "\t" + cr.errorText;
                        MessageBox.Show(strShow);
                        SetCurrentStatus(strShow);
                    }
                    GetEpsilonCalibSeg();
                    GetEpsilonCalibSegCoff();
                    break;
                // EC-VWC compensation EC table: each unsigned register is shown as a whole number
                // with no scaling. A separate lock box, checkBoxLockEcVwcCompTable, governs this
                // table and its coefficient table.
                case ENUM_COMMAND_MEC20.GET_ECVWCCOMPDIVEC:
                    if (cr.errorCode != 0)
                    {
                        String strFail = "读取EcVwc补偿EC失败";
                        String strShow = strFail + "\t" + cr.errorText;
                        SetCurrentStatus(strShow);
                    }
                    else
                    {
                        String strOk = "读取EcVwc补偿EC成功";
                        String strShow = strOk + "\t" + cr.errorText;
                        SetCurrentStatus(strShow);

                        // If this lock box is checked, the read is reported as a success but the
                        // table keeps what the user typed, and a fixed notice is shown instead.
                        if (checkBoxLockEcVwcCompTable.Checked == false)
                        {
                            for (int i = 0; i < cr.data.Count; i++)
                            {
                                UInt16 value;
                                value = cr.data[i].USHORT16_0;
                                arrayEcVwcCompDivEC[i].Text = value.ToString();
                            }
                        }
                        else
                        {
                            MessageBox.Show("\"保持表格数据\"已选中， 从传感器读取的数据不更新在表格中");
                        }
                    }
                    break;
                // Any write to either compensation table re-reads both of them, in the same order
                // as after a coefficient-table write.
                case ENUM_COMMAND_MEC20.SET_ECVWCCOMPDIVEC:
                    if (cr.errorCode != 0)
                    {
                        String strFail = "设置EcVwc补偿EC失败";
                        String strShow = strFail + "\t" + cr.errorText;
                        MessageBox.Show(strShow);
                        SetCurrentStatus(strShow);
                    }
                    else
                    {
                        String strOk = "设置EcVwc补偿EC成功";
                        String strShow = strOk + "\t" + cr.errorText;
                        MessageBox.Show(strShow);
                        SetCurrentStatus(strShow);
                    }
                    GetEcVwcCompDivEC();
                    GetEcVwcCompCoff();
                    break;
                // Decoded the same way as the epsilon coefficient table: two registers form one
                // float, and eight registers form one row of four.
                case ENUM_COMMAND_MEC20.GET_ECVWCCOMPCOFF:
                    if (cr.errorCode != 0)
                    {
                        String strFail = "读取EcVwc补偿Coff失败";
                        String strShow = strFail + "\t" + cr.errorText;
                        SetCurrentStatus(strShow);
                    }
                    else
                    {
                        String strOk = "读取EcVwc补偿Coff成功";
                        String strShow = strOk + "\t" + cr.errorText;
                        SetCurrentStatus(strShow);

                        if (checkBoxLockEcVwcCompTable.Checked == false)
                        {
                            // Also needs an even register count, since index i + 1 is read on
                            // every pass.
                            for (int i = 0; i < cr.data.Count; i += 2)
                            {
                                DataUnion du;
                                du = new DataUnion();

                                du.UBYTE8_0 = cr.data[i].UBYTE8_0;
                                du.UBYTE8_1 = cr.data[i].UBYTE8_1;
                                du.UBYTE8_2 = cr.data[i + 1].UBYTE8_0;
                                du.UBYTE8_3 = cr.data[i + 1].UBYTE8_1;

                                // The same row and column arithmetic as the epsilon coefficients:
                                // i = 16 lands in row 2, column 0.
                                TextBox textBox = arrayEcVwcCompCoff[i / 8][(i % 8) / 2];
                                textBox.Text = du.Float0.ToString();
                            }
                        }
                        else
                        {
                            MessageBox.Show("\"保持表格数据\"已选中， 从传感器读取的数据不更新在表格中");
                        }
                    }
                    break;
                case ENUM_COMMAND_MEC20.SET_ECVWCCOMPCOFF:
                    if (cr.errorCode != 0)
                    {
                        String strFail = "设置EcVwc补偿Coff失败";
                        String strShow = strFail + "\t" + cr.errorText;
                        MessageBox.Show(strShow);
                        SetCurrentStatus(strShow);
                    }
                    else
                    {
                        String strOk = "设置EcVwc补偿Coff成功";
                        String strShow = strOk + "\t" + cr.errorText;
                        MessageBox.Show(strShow);
                        SetCurrentStatus(strShow);
                    }
                    GetEcVwcCompDivEC();
                    GetEcVwcCompCoff();
                    break;
                // Air calibration reply: one unsigned ADC register, shown raw.
                case ENUM_COMMAND_MEC20.GET_ENGCALIBAIR:
                    if (cr.errorCode != 0)
                    {
                        SetCurrentStatus("读取空气标定失败" + "\t" + cr.errorText);
                    }
                    else
                    {
                        UInt16 uValue;

                        uValue = cr.data[0].USHORT16_0;
                        textBoxCalibAir.Text = uValue.ToString();
                        // A value outside the factory window turns the box yellow. Values equal to
                        // FACTORY_AD_AIR_LOW or FACTORY_AD_AIR_HIGH count as inside.
                        if ( uValue > MEC20DataModel.FACTORY_AD_AIR_HIGH || uValue < MEC20DataModel.FACTORY_AD_AIR_LOW)
                        {
                            textBoxCalibAir.BackColor = System.Drawing.Color.Yellow;
                        }
                        else
                        {
                            // Resetting to white clears a yellow mark left by an earlier
                            // out-of-window read.
                            textBoxCalibAir.BackColor = System.Drawing.Color.White;
                        }
                        SetCurrentStatus("读取空气标定成功" + "\t" + cr.errorText);
                    }
                    break;
                // The write is followed by a read of the air value, which also reapplies the
                // window colouring.
                case ENUM_COMMAND_MEC20.SET_ENGCALIBAIR:
                    if (cr.errorCode != 0)
                    {
                        String strShow = "设置空气标定失败" + "\t" + cr.errorText;
                        MessageBox.Show(strShow);
                        SetCurrentStatus(strShow);
                    }
                    else
                    {
                        String strShow = "设置空气标定成功" + "\t" + cr.errorText;
                        MessageBox.Show(strShow);
                        SetCurrentStatus(strShow);
                    }

                    GetCalibAir();
                    break;
                // Water calibration reply, handled like the air value but checked against the
                // water window constants.
                case ENUM_COMMAND_MEC20.GET_ENGCALIBWATER:
                    if (cr.errorCode != 0)
                    {
                        SetCurrentStatus("读取纯水标定失败" + "\t" + cr.errorText);
                    }
                    else
                    {
                        UInt16 uValue;

                        uValue = cr.data[0].USHORT16_0;
                        textBoxCalibWater.Text = uValue.ToString();
                        // Both bounds are inclusive, as for air: only values strictly below LOW or
                        // strictly above HIGH are marked yellow.
                        if (uValue > MEC20DataModel.FACTORY_AD_WATER_HIGH || uValue < MEC20DataModel.FACTORY_AD_WATER_LOW)
                        {
                            textBoxCalibWater.BackColor = System.Drawing.Color.Yellow;
                        }
                        else
                        {
                            textBoxCalibWater.BackColor = System.Drawing.Color.White;
                        }
                        SetCurrentStatus("读取纯水标定成功" + "\t" + cr.errorText);
                    }
                    break;
                case ENUM_COMMAND_MEC20.SET_ENGCALIBWATER:
                    if (cr.errorCode != 0)
                    {
                        String strShow = "设置纯水标定失败" + "\t" + cr.errorText;
                        MessageBox.Show(strShow);
                        SetCurrentStatus(strShow);
                    }
                    else
                    {
                        String strShow = "设置纯水标定成功" + "\t" + cr.errorText;
                        MessageBox.Show(strShow);
                        SetCurrentStatus(strShow);
                    }

                    GetCalibWater();
                    break;
                // Sensor type reply: one unsigned register selects the combo item. Here the status
                // line is written before the control is updated.
                case ENUM_COMMAND_MEC20.GET_SENSORTYPE:
                    if (cr.errorCode != 0)
                    {
                        SetCurrentStatus("读取传感器类型失败" + "\t" + cr.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取传感器类型成功" + "\t" + cr.errorText);
                        UInt16 uValue;

                        uValue = cr.data[0].USHORT16_0;
                        comboBoxSensorType.SelectedValue = (int)uValue;

                    }
                    break;
                // The write is followed by a read of the sensor type, so the combo box shows the
                // device's stored value.
                case ENUM_COMMAND_MEC20.SET_SENSORTYPE:
                    if (cr.errorCode != 0)
                    {
                        String strShow = "设置传感器类型失败" + "\t" + cr.errorText;
                        MessageBox.Show(strShow);
                        SetCurrentStatus(strShow);
                    }
                    else
                    {
                        String strShow = "设置传感器类型成功" + "\t" + cr.errorText;
                        MessageBox.Show(strShow);
                        SetCurrentStatus(strShow);
                    }
                    GetSensorType();
                    break;
                // Output type reply. The value also decides which of the eight output-range
                // spinners can be edited.
                case ENUM_COMMAND_MEC20.GET_OUTPUTTYPE:
                    if (cr.errorCode != 0)
                    {
                        SetCurrentStatus("读取输出类型失败" + "\t" + cr.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取输出类型成功" + "\t" + cr.errorText);
                        int iValue;

                        iValue = cr.data[0].USHORT16_0;
                        comboBoxOutputType.SelectedValue = iValue;

                        // 电压
                        if (iValue == MEC20DataModel.CONST_OUTPUTTYPE_U || iValue == MEC20DataModel.CONST_OUTPUTTYPE_U_RS485)
                        {
                            this.nudVLOT.Enabled = true;
                            this.nudVHIT.Enabled = true;
                            this.nudVLOM.Enabled = true;
                            this.nudVHIM.Enabled = true;
                            this.nudILOT.Enabled = false;
                            this.nudIHIT.Enabled = false;
                            this.nudILOM.Enabled = false;
                            this.nudIHIM.Enabled = false;
                        }

                        // 电流
                        if (iValue == MEC20DataModel.CONST_OUTPUTTYPE_I || iValue == MEC20DataModel.CONST_OUTPUTTYPE_I_RS485)
                        {
                            this.nudVLOT.Enabled = false;
                            this.nudVHIT.Enabled = false;
                            this.nudVLOM.Enabled = false;
                            this.nudVHIM.Enabled = false;
                            this.nudILOT.Enabled = true;
                            this.nudIHIT.Enabled = true;
                            this.nudILOM.Enabled = true;
                            this.nudIHIM.Enabled = true;
                        }

                        // RS485
                        if (iValue == MEC20DataModel.CONST_OUTPUTTYPE_RS485)
                        {
                            this.nudVLOT.Enabled = false;
                            this.nudVHIT.Enabled = false;
                            this.nudVLOM.Enabled = false;
                            this.nudVHIM.Enabled = false;
                            this.nudILOT.Enabled = false;
                            this.nudIHIT.Enabled = false;
                            this.nudILOM.Enabled = false;
                            this.nudIHIM.Enabled = false;
                        }
                    }
                    break;
                // The re-read that follows also reapplies the spinner Enabled states through the
                // GET_OUTPUTTYPE case.
                case ENUM_COMMAND_MEC20.SET_OUTPUTTYPE:
                    if (cr.errorCode != 0)
                    {
                        String strShow = "设置输出类型失败" + "\t" + cr.errorText;
                        MessageBox.Show(strShow);
                        SetCurrentStatus(strShow);
                    }
                    else
                    {
                        String strShow = "设置输出类型成功" + "\t" + cr.errorText;
                        MessageBox.Show(strShow);
                        SetCurrentStatus(strShow);
                    }
                    GetOutputType();
                    break;
                // Moisture upper range reply: one unsigned register selects the combo item.
                case ENUM_COMMAND_MEC20.GET_MSUPPERRANGE:
                    if (cr.errorCode != 0)
                    {
                        SetCurrentStatus("读取最大含水量失败" + "\t" + cr.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取最大含水量成功" + "\t" + cr.errorText);
                        UInt16 Value;

                        Value = cr.data[0].USHORT16_0;
                        comboBoxMSUpperRange.SelectedValue = (int)Value;

                    }
                    break;
                // Only the outcome is reported here. No read follows, so the combo box keeps the
                // user's choice until the value is next read.
                case ENUM_COMMAND_MEC20.SET_MSUPPERRANGE:
                    if (cr.errorCode != 0)
                    {
                        String strShow = "设置最大含水量失败" + "\t" + cr.errorText;
                        MessageBox.Show(strShow);
                        SetCurrentStatus(strShow);
                    }
                    else
                    {
                        String strShow = "设置最大含水量成功" + "\t" + cr.errorText;
                        MessageBox.Show(strShow);
                        SetCurrentStatus(strShow);
                    }

                    break;
                // EC upper range reply: one unsigned register selects the combo item.
                case ENUM_COMMAND_MEC20.GET_ECUPPERRANGE:
                    if (cr.errorCode != 0)
                    {
                        SetCurrentStatus("读取最大电导率失败" + "\t" + cr.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取最大电导率成功" + "\t" + cr.errorText);
                        UInt16 Value;

                        Value = cr.data[0].USHORT16_0;
                        comboBoxECUpperRange.SelectedValue = (int)Value;

                    }
                    break;
                // The write is followed by a read of the EC upper range.
                case ENUM_COMMAND_MEC20.SET_ECUPPERRANGE:
                    if (cr.errorCode != 0)
                    {
                        String strShow = "设置最大电导率失败" + "\t" + cr.errorText;
                        MessageBox.Show(strShow);
                        SetCurrentStatus(strShow);
                    }
                    else
                    {
                        String strShow = "设置最大电导率成功" + "\t" + cr.errorText;
                        MessageBox.Show(strShow);
                        SetCurrentStatus(strShow);
                    }
                    GetECUpperRange();
                    break;
                // VWC-EC compensation reply: one register selects the combo item.
                case ENUM_COMMAND_MEC20.GET_VWCECCOMPENSATE:
                    if (cr.errorCode != 0)
                    {
                        SetCurrentStatus("读取水分电导率补偿失败" + "\t" + cr.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取水分电导率补偿成功" + "\t" + cr.errorText);
                        UInt16 Value;

                        Value = cr.data[0].USHORT16_0;
                        comboBoxVwcEcCompensate.SelectedValue = (int)Value;

                    }
                    break;
                // Reports the write, then reads the compensation setting back.
                case ENUM_COMMAND_MEC20.SET_VWCECCOMPENSATE:
                    if (cr.errorCode != 0)
                    {
                        String strShow = "设置水分电导率补偿失败" + "\t" + cr.errorText;
                        MessageBox.Show(strShow);
                        SetCurrentStatus(strShow);
                    }
                    else
                    {
                        String strShow = "设置水分电导率补偿成功" + "\t" + cr.errorText;
                        MessageBox.Show(strShow);
                        SetCurrentStatus(strShow);
                    }

                    GetVwcEcCompensate();
                    break;
                // Temperature sensor selection reply: one register selects the combo item.
                case ENUM_COMMAND_MEC20.GET_TEMPSENSORSEL:
                    if (cr.errorCode != 0)
                    {
                        SetCurrentStatus("读取温度传感器选择失败" + "\t" + cr.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取温度传感器选择成功" + "\t" + cr.errorText);
                        UInt16 Value;

                        Value = cr.data[0].USHORT16_0;
                        comboBoxTempSensorSel.SelectedValue = (int)Value;

                    }
                    break;
                // Reports the write, then reads the selection back.
                case ENUM_COMMAND_MEC20.SET_TEMPSENSORSEL:
                    if (cr.errorCode != 0)
                    {
                        String strShow = "设置温度传感器选择失败" + "\t" + cr.errorText;
                        MessageBox.Show(strShow);
                        SetCurrentStatus(strShow);
                    }
                    else
                    {
                        String strShow = "设置温度传感器选择成功" + "\t" + cr.errorText;
                        MessageBox.Show(strShow);
                        SetCurrentStatus(strShow);
                    }
                    GetTempSensorSel();
                    break;
                // 读取工厂原始值 GET_FACTORYRAWAD
                case ENUM_COMMAND_MEC20.GET_FACTORYRAWAD:
                    // Factory raw AD reply: two unsigned registers, each shown unscaled in its own
                    // text box.
                    if (cr.errorCode != 0)
                    {
                        SetCurrentStatus("读取工厂原始AD失败" + "\t" + cr.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取工厂原始AD成功" + "\t" + cr.errorText);
                        UInt16 value;

                        value = cr.data[0].USHORT16_0;
                        textBoxFactoryRawAD.Text = value.ToString();

                        value = cr.data[1].USHORT16_0;
                        textBoxECFactoryRawAD.Text = value.ToString();
                    }
                    break;
                // 设置EC标定 SET_ECCALIB
                case ENUM_COMMAND_MEC20.SET_ECCALIB:
                    if (cr.errorCode != 0)
                    {
                        String strShow = "设置EC标定失败" + "\t" + cr.errorText;
                        MessageBox.Show(strShow);
                        SetCurrentStatus(strShow);
                    }
                    else
                    {
                        String strShow = "设置EC标定成功" + "\t" + cr.errorText;
                        MessageBox.Show(strShow);
                        SetCurrentStatus(strShow);
                    }
                    GetECCalib();
                    break;
                // 读取EC校准值 GET_ECCALIB
                case ENUM_COMMAND_MEC20.GET_ECCALIB:
                    if (cr.errorCode != 0)
                    {
                        SetCurrentStatus("读取EC校准值失败" + "\t" + cr.errorText);
                    }
                    else
                    {
                        short sValue;

                        sValue = cr.data[0].SHORT16_0;
                        textBoxECCalib0.Text = sValue.ToString();

                        sValue = cr.data[1].SHORT16_0;
                        textBoxECCalib3.Text = sValue.ToString();

                        SetCurrentStatus("读取EC校准值成功" + "\t" + cr.errorText);
                    }
                    break;
                // Name and version reply. The first two registers identify the device, and the
                // next two carry the hardware and software versions as high-byte and low-byte
                // pairs.
                case ENUM_COMMAND_MEC20.GET_DEVICE_NAMEVERSION:
                    if (cr.errorCode != 0)
                    {
                        SetCurrentStatus(Properties.Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_FAIL") + "\t" + cr.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Properties.Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_OK") + "\t" + cr.errorText);
                        // Sized by MBR_DEVICE_NAMEVERSION_NUM. The loop copies every returned
                        // register, so a reply longer than that count throws.
                        short[] values = new short[MEC20DataModel.MBR_DEVICE_NAMEVERSION_NUM];
                        int i;

                        IList<DataUnion> data = cr.data;
                        for (i = 0; i < data.Count; i++)
                        {
                            DataUnion mb = data[i];
                            values[i] = mb.SHORT16_0;
                        }
                        short productSeries = values[0];
                        short productNumber = values[1];
                        short hw = values[2];
                        short sw = values[3];


                        String strInfo;
                        // The device constant is chosen only when the first register equals
                        // MODULEINFO_PRODUCT_SERIES and the second equals 20. Every other
                        // combination shows the unknown-device text.
                        if (productSeries == MEC20DataModel.MODULEINFO_PRODUCT_SERIES)
                        {
                            switch (productNumber)
                            {
                                case 20:
                                    strInfo = Common.Constant.CONST_DEVICE_MEC20;
                                    break;
                                default:
                                    strInfo = Properties.Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
                                    break;
                            }
                        }
                        else
                        {
                            strInfo = Properties.Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
                        }


                        // The text is built as the name, a space, "Ver", the hardware version, a
                        // space and then the software version.
                        strInfo += " ";

                        strInfo += "Ver";
                        // The high byte becomes the major part and the low byte the minor part: a
                        // register of 770 (0x0302) prints as "3.2".
                        String strH = string.Format("{0}.{1}", values[2] / 256, values[2] % 256);
                        strInfo += strH;
                        strInfo += " ";

                        // The software version is split the same way: 258 prints as "1.2".
                        strH = string.Format("{0}.{1}", values[3] / 256, values[3] % 256);
                        strInfo += strH;

                        // A hardware major version of 3 or more sets the DAC calibration spinners
                        // to step by 4. Lower versions step by 1. Both cases cap the spinners at
                        // 4095.
                        if (values[2] / 256 >= 3)
                        {
                            for (i = 0; i < arrayNudDacCalib.Length; i++)
                            {
                                NumericUpDown nud = arrayNudDacCalib[i];
                                nud.Maximum = 4095;
                                nud.Increment = 4;
                            }
                        }
                        else
                        {
                            for (i = 0; i < arrayNudDacCalib.Length; i++)
                            {
                                NumericUpDown nud = arrayNudDacCalib[i];
                                nud.Maximum = 4095;
                                nud.Increment = 1;
                            }
                        }

                        textBoxDeviceInfo.Text = strInfo;
                    }
                    break;
                // Module info reply: a date from two registers, a time from one register, then the
                // serial number.
                case ENUM_COMMAND_MEC20.GET_MODINFO:
                    if (cr.errorCode != 0)
                    {
                        SetCurrentStatus(Properties.Resources.ResourceManager.GetString("INFO_GET_MODINFO_FAIL") + "\t" + cr.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Properties.Resources.ResourceManager.GetString("INFO_GET_MODINFO_OK") + "\t" + cr.errorText);
                        // One slot larger than MBR_D_MODINFO_NUM, so a reply of exactly that count
                        // plus one still fits.
                        short[] values = new short[MEC20DataModel.MBR_D_MODINFO_NUM + 1];
                        int i;
                        DataUnion mb;

                        IList<DataUnion> data = cr.data;
                        for (i = 0; i < data.Count; i++)
                        {
                            mb = data[i];
                            values[i] = mb.SHORT16_0;
                        }

                        // The first register is printed whole and the second is split into high
                        // and low bytes. Registers N and 3103 give "N-12-31".
                        string strInfo = string.Format("{0}-{1}-{2}", values[0], values[1] / 256, values[1] % 256);
                        textBoxDeviceManuDate.Text = strInfo;
                        // Split into high and low bytes around a colon: 2590 gives "10:30".
                        strInfo = string.Format("{0}:{1}", values[2] / 256, values[2] % 256);
                        textBoxDeviceManuTime.Text = strInfo;
                        short sValue;
                        sValue = (short)values[3];
                        textBoxDeviceSerNo.Text = sValue.ToString();
                    }
                    break;
                // Writes use SetCurrentStatusAndShowMessage instead of separate status and dialog
                // calls, and then the module info is read back on either outcome.
                case ENUM_COMMAND_MEC20.SET_MODINFO:
                    if (cr.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(Properties.Resources.ResourceManager.GetString("INFO_SET_MODINFO_FAIL") + "\t" + cr.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(Properties.Resources.ResourceManager.GetString("INFO_SET_MODINFO_OK") + "\t" + cr.errorText);
                    }
                    GetModInfo();
                    break;
                // Serial settings reply. Eight registers in order: address, baud rate, protocol,
                // parity, data bits, stop bits, response delay and active output interval.
                case ENUM_COMMAND_MEC20.GET_USART:
                    if (cr.errorCode != 0)
                    {
                        SetCurrentStatus(Properties.Resources.ResourceManager.GetString("INFO_GET_USART_FAIL") + "\t" + cr.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Properties.Resources.ResourceManager.GetString("INFO_GET_USART_OK") + "\t" + cr.errorText);
                        // One slot larger than MBR_USART_NUM; the loop copies every register that
                        // came back.
                        short[] values = new short[MEC20DataModel.MBR_USART_NUM + 1];
                        int i;
                        DataUnion mb;

                        IList<DataUnion> data = cr.data;
                        for (i = 0; i < data.Count; i++)
                        {
                            mb = data[i];
                            values[i] = mb.SHORT16_0;
                        }
                        textBoxUsartAddress.Text = values[0].ToString();
                        // The four serial-format combo boxes are selected by value, so their items
                        // must use the device codes as ints.
                        comboBoxUsartBaudrate.SelectedValue = (int)values[1];
                        comboBoxUsartProtocol.SelectedValue = (int)values[2];
                        comboBoxUsartParity.SelectedValue = (int)values[3];
                        comboBoxUsartDataBits.SelectedValue = (int)values[4];
                        comboBoxUsartStopBits.SelectedValue = (int)values[5];
                        textBoxUsartResponseDelay.Text = values[6].ToString();
                        textBoxUsartActiveOutputInterval.Text = values[7].ToString();
                    }
                    break;
                // Reports the write and reads the serial settings back regardless of the outcome.
                case ENUM_COMMAND_MEC20.SET_USART:
                    if (cr.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(Properties.Resources.ResourceManager.GetString("INFO_SET_USART_FAIL") + "\t" + cr.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(Properties.Resources.ResourceManager.GetString("INFO_SET_USART_OK") + "\t" + cr.errorText);
                    }
                    GetUsart();
                    break;
                // 设置调试解锁 SET_DEBUGENABLE_PASSWORD
                case ENUM_COMMAND_MEC20.SET_DEBUGENABLE_PASSWORD:
                    if (cr.errorCode != 0)
                    {
                        String strShow = "设置解锁失败" + "\t" + cr.errorText;
                        SetCurrentStatus(strShow);
                    }
                    else
                    {
                        String strShow = "设置解锁成功" + "\t" + cr.errorText;
                        SetCurrentStatus(strShow);
                    }
                    RefreshDeviceParams();
                    break;
                // 读取DAC校准数据 GET_DACCALIB
                case ENUM_COMMAND_MEC20.GET_DACCALIB:
                    if (cr.errorCode != 0)
                    {
                        SetCurrentStatus("读取输出校准数据失败" + "\t" + cr.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取输出校准数据成功" + "\t" + cr.errorText);
                        ushort[] values = new ushort[MEC20DataModel.MBR_DACCALIBIDX_NUM];
                        int i;

                        IList<DataUnion> data = cr.data;
                        IsSpinProcessed = false;
                        try
                        {
                            for (i = 0; i < data.Count; i++)
                            {
                                DataUnion mb = data[i];
                                // NumericUpDown.Value throws ArgumentOutOfRangeException for a
                                // value outside Minimum to Maximum, and each assignment raises
                                // ValueChanged, which sends nothing while the flag is cleared.
                                arrayNudDacCalib[i].Value = mb.USHORT16_0;
                            }
                        }
                        finally
                        {
                            // The flag is set again after the spinners are loaded, also when a
                            // value is out of range, and only on a successful read.
                            IsSpinProcessed = true;
                        }
                    }
                    break;
                // 设置DAC校准数据 SET_DACCALIB
                case ENUM_COMMAND_MEC20.SET_DACCALIB:
                    if (cr.errorCode != 0)
                    {
                        String strShow = "设置输出校准数据失败" + "\t" + cr.errorText;
                        MessageBox.Show(strShow);
                        SetCurrentStatus(strShow);
                    }
                    else
                    {
                        String strShow = "设置输出校准数据成功" + "\t" + cr.errorText;
                        SetCurrentStatus(strShow);

                        IsSpinProcessed = true;
                    }
                    GetDacCalib();
                    break;
                // DAC mode reply: the button for the current mode turns green and the other two
                // turn gray.
                case ENUM_COMMAND_MEC20.GET_DACMODE:
                    if (cr.errorCode != 0)
                    {
                        SetCurrentStatus("读取DAC输出模式失败" + "\t" + cr.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取DAC输出模式成功" + "\t" + cr.errorText);
                        IList<DataUnion> data = cr.data;
                        ushort mode = data[0].USHORT16_0;
                        // Only the exact MAX and MIN constants are matched. Every other mode code,
                        // including unexpected ones, highlights the normal button.
                        if (mode == MEC20DataModel.CONST_DACMODE_MAX)
                        {
                            buttonDacModeMax.BackColor = System.Drawing.Color.Green;
                            buttonDacModeMin.BackColor = System.Drawing.Color.Gray;
                            buttonDacModeNormal.BackColor = System.Drawing.Color.Gray;
                        }
                        else if (mode == MEC20DataModel.CONST_DACMODE_MIN)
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
                // A failed write shows a dialog and a successful one only updates the status line.
                // The mode is read back either way so the button colours follow the device.
                case ENUM_COMMAND_MEC20.SET_DACMODE:
                    if (cr.errorCode != 0)
                    {
                        String strShow = "设置DAC输出模式失败" + "\t" + cr.errorText;
                        MessageBox.Show(strShow);
                        SetCurrentStatus(strShow);
                    }
                    else
                    {
                        String strShow = "设置DAC输出模式成功" + "\t" + cr.errorText;
                        SetCurrentStatus(strShow);
                    }
                    GetDacMode();
                    break;
                // Sensor name reply: one unsigned register selects the combo item.
                case ENUM_COMMAND_MEC20.GET_SENSORNAME:
                    if (cr.errorCode != 0)
                    {
                        SetCurrentStatus("读取传感器名称失败" + "\t" + cr.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取传感器名称成功" + "\t" + cr.errorText);
                        UInt16 uValue;

                        uValue = cr.data[0].USHORT16_0;
                        comboBoxSensorName.SelectedValue = (int)uValue;

                    }

                    break;
                // After the dialog, the name is read back and then RefreshDeviceParams runs.
                case ENUM_COMMAND_MEC20.SET_SENSORNAME:
                    if (cr.errorCode != 0)
                    {
                        String strShow = "设置传感器名称失败" + "\t" + cr.errorText;
                        MessageBox.Show(strShow);
                        SetCurrentStatus(strShow);
                    }
                    else
                    {
                        String strShow = "设置传感器名称成功" + "\t" + cr.errorText;
                        MessageBox.Show(strShow);
                        SetCurrentStatus(strShow);
                    }
                    GetSensorName();
                    RefreshDeviceParams();
                    break;
            }

        }
    }
}
