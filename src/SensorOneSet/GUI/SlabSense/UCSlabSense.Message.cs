/*
 * Turns each reply from the sensor link into screen updates for this settings control. Message
 * first colours the status box by the reply's error code and then switches on the command. Read
 * replies decode register values into text boxes, combo boxes and table cells using fixed scale
 * factors. Write replies report the outcome and then call the Get method for the same setting, so
 * the fields can be reloaded from the device. Fields set elsewhere on the control steer how
 * replies are shown: the two EC unit selections and the three table lock check boxes. Nothing is
 * carried from one reply to the next except the contents of the controls.
 */
namespace Com.DrasaRen.SensorOneSet.GUI.SlabSense
{
    using Com.DrasaRen.SensorOneSet.Common;
    using Com.DrasaRen.SensorOneSet.GUI;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;

    public partial class UCSlabSense : UserControl, ICommController
    {
        /// <summary>
        /// Entry point for every reply passed to this control through ICommController. It writes
        /// Windows Forms controls directly, so it must run on the thread that created them. A
        /// command with no case below still gets the red or green status colour and nothing else.
        /// Each case indexes commResponse.data directly. A reply holding fewer registers than a
        /// case reads throws instead of being partly shown.
        /// </summary>
        public void Message(MessageEventArgs e)
        {
            CommResponse commResponse = e.commRespose;
            // The generic command code in the reply is reinterpreted as this sensor's command set.
            // A code that matches no case falls through the switch with only the colour change
            // applied.
            ENUM_COMMAND_SlabSense command = (ENUM_COMMAND_SlabSense) commResponse.command;
            // The colour is set before any case runs, so it follows the raw error code even where
            // a case shows its own text. Zero is success; any other value, positive or negative,
            // is failure.
            if (commResponse.errorCode != 0)
            {
                this.textBoxCurrentStatus.BackColor = Color.Red;
            }
            else
            {
                this.textBoxCurrentStatus.BackColor = Color.LightGreen;
            }
            // Write cases share one pattern: build the success or failure text, show it, and then
            // call the matching Get method. That call sits outside the if/else, so it happens even
            // when the write failed, and the fields are reloaded rather than left holding the
            // user's edits. For tables, the division points are requested before the coefficients.
            switch (command)
            {
                case ENUM_COMMAND_SlabSense.GET_MEASVALUE:
                    if (commResponse.errorCode != 0)
                    {
                        string text = global::Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_FAIL");
                        this.SetCurrentStatus(text + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        // Live readings arrive as at least twelve signed 16-bit registers in a
                        // fixed order, each scaled by division. Temperature and water content are
                        // in hundredths: a raw 2534 shows as 25.34 and a raw -150 shows as -1.5.
                        // ToString without a format drops trailing zeros.
                        short rawValue = commResponse.data[0].SHORT16_0;
                        this.textBoxMSVTemp.Text = (((float) rawValue) / 100d).ToString();
                        rawValue = commResponse.data[1].SHORT16_0;
                        this.textBoxVWC.Text = (((float) rawValue) / 100d).ToString();
                        rawValue = commResponse.data[2].SHORT16_0;
                        // Conductivity arrives in whole uS/cm. The three unit checks below are
                        // separate ifs on the ecUnit field. If ecUnit matches none of the three
                        // constants, both the text box and the unit label keep whatever the
                        // previous reading left in them.
                        float ec = rawValue;
                        if (this.ecUnit == SlabSenseDataModel.ECUNIT_US_CM)
                        {
                            this.textBoxECTempCalibed.Text = ec.ToString("0");
                            this.labelECUnit.Text = "uS/cm";
                        }
                        if (this.ecUnit == SlabSenseDataModel.ECUNIT_DS_M)
                        {
                            // Dividing by 1000 turns uS/cm into dS/m, which is numerically the
                            // same as mS/cm. The dS/m and mS/cm branches therefore differ only in
                            // their label: a raw 1500 shows "1.500" in either one.
                            ec /= 1000f;
                            this.textBoxECTempCalibed.Text = ec.ToString("0.000");
                            this.labelECUnit.Text = "dS/m";
                        }
                        if (this.ecUnit == SlabSenseDataModel.ECUNIT_MS_CM)
                        {
                            ec /= 1000f;
                            this.textBoxECTempCalibed.Text = ec.ToString("0.000");
                            this.labelECUnit.Text = "mS/cm";
                        }
                        rawValue = commResponse.data[3].SHORT16_0;
                        // The raw ADC register is reread as unsigned before it is scaled by
                        // tenths, so readings above 32767 don't show as negative. A register
                        // holding 0xFFFF reads as -1 signed, is cast to 65535, and shows as
                        // 6553.5.
                        this.textBoxRawADC.Text = (((float) ((ushort) rawValue)) / 10d).ToString();
                        rawValue = commResponse.data[4].SHORT16_0;
                        // Epsilon uses hundredths like temperature. A raw 8050 shows as 80.5.
                        this.textBoxEpsilon.Text = (((float) rawValue) / 100d).ToString();
                        rawValue = commResponse.data[5].SHORT16_0;
                        // Pore-water conductivity follows the same unit rules as bulk conductivity
                        // but is keyed on the separate ecpUnit field. The two readings can
                        // therefore appear in different units at the same time, each with its own
                        // label.
                        float ecPore = rawValue;
                        if (this.ecpUnit == SlabSenseDataModel.ECUNIT_US_CM)
                        {
                            this.textBoxECPoreTempCalibed.Text = ecPore.ToString("0");
                            this.labelECpUnit.Text = "uS/cm";
                        }
                        if (this.ecpUnit == SlabSenseDataModel.ECUNIT_DS_M)
                        {
                            ecPore /= 1000f;
                            this.textBoxECPoreTempCalibed.Text = ecPore.ToString("0.000");
                            this.labelECpUnit.Text = "dS/m";
                        }
                        if (this.ecpUnit == SlabSenseDataModel.ECUNIT_MS_CM)
                        {
                            ecPore /= 1000f;
                            this.textBoxECPoreTempCalibed.Text = ecPore.ToString("0.000");
                            this.labelECpUnit.Text = "mS/cm";
                        }
                        rawValue = commResponse.data[6].SHORT16_0;
                        // Each of the six air readings first checks two reserved raw values and
                        // scales only when neither matches. A raw -32765 shows "N/A". A raw -32768
                        // shows the air-sensor error text from the sensor's own resource set.
                        if (rawValue == -32765)
                        {
                            this.textBoxMSVTempAir.Text = "N/A";
                        }
                        else if (rawValue == -32768)
                        {
                            this.textBoxMSVTempAir.Text = global::Com.DrasaRen.SensorOneSet.Properties.ResourcesSlabSense.ResourceManager.GetString("MSG_AIRSENSOR_ERROR");
                        }
                        else
                        {
                            // Air temperature, humidity and dew point are in hundredths, the same
                            // as soil temperature: a raw 2210 shows as 22.1. Their unit labels are
                            // set separately, by the soil-type reply.
                            this.textBoxMSVTempAir.Text = (((float) rawValue) / 100d).ToString();
                        }
                        rawValue = commResponse.data[7].SHORT16_0;
                        if (rawValue == -32765)
                        {
                            this.textBoxMSVHumiAir.Text = "N/A";
                        }
                        else if (rawValue == -32768)
                        {
                            this.textBoxMSVHumiAir.Text = global::Com.DrasaRen.SensorOneSet.Properties.ResourcesSlabSense.ResourceManager.GetString("MSG_AIRSENSOR_ERROR");
                        }
                        else
                        {
                            this.textBoxMSVHumiAir.Text = (((float) rawValue) / 100d).ToString();
                        }
                        rawValue = commResponse.data[8].SHORT16_0;
                        if (rawValue == -32765)
                        {
                            this.textBoxMSVDewAir.Text = "N/A";
                        }
                        else if (rawValue == -32768)
                        {
                            this.textBoxMSVDewAir.Text = global::Com.DrasaRen.SensorOneSet.Properties.ResourcesSlabSense.ResourceManager.GetString("MSG_AIRSENSOR_ERROR");
                        }
                        else
                        {
                            this.textBoxMSVDewAir.Text = (((float) rawValue) / 100d).ToString();
                        }
                        rawValue = commResponse.data[9].SHORT16_0;
                        if (rawValue == -32765)
                        {
                            this.textBoxAirVaporPressure.Text = "N/A";
                        }
                        else if (rawValue == -32768)
                        {
                            this.textBoxAirVaporPressure.Text = global::Com.DrasaRen.SensorOneSet.Properties.ResourcesSlabSense.ResourceManager.GetString("MSG_AIRSENSOR_ERROR");
                        }
                        else
                        {
                            // The three vapour-pressure readings use tenths rather than
                            // hundredths: a raw 1234 shows as 123.4. The reserved -32765 and
                            // -32768 checks still come before the scaling.
                            this.textBoxAirVaporPressure.Text = (((float) rawValue) / 10d).ToString();
                        }
                        rawValue = commResponse.data[10].SHORT16_0;
                        if (rawValue == -32765)
                        {
                            this.textBoxAirVaporPressureSaturated.Text = "N/A";
                        }
                        else if (rawValue == -32768)
                        {
                            this.textBoxAirVaporPressureSaturated.Text = global::Com.DrasaRen.SensorOneSet.Properties.ResourcesSlabSense.ResourceManager.GetString("MSG_AIRSENSOR_ERROR");
                        }
                        else
                        {
                            this.textBoxAirVaporPressureSaturated.Text = (((float) rawValue) / 10d).ToString();
                        }
                        rawValue = commResponse.data[11].SHORT16_0;
                        if (rawValue == -32765)
                        {
                            this.textBoxAirVaporPressureDeficit.Text = "N/A";
                        }
                        else if (rawValue == -32768)
                        {
                            this.textBoxAirVaporPressureDeficit.Text = global::Com.DrasaRen.SensorOneSet.Properties.ResourcesSlabSense.ResourceManager.GetString("MSG_AIRSENSOR_ERROR");
                        }
                        else
                        {
                            this.textBoxAirVaporPressureDeficit.Text = (((float) rawValue) / 10d).ToString();
                        }
                        // The success text is written only after every field has been filled in. A
                        // reply that throws partway through leaves the status line showing its
                        // earlier text.
                        this.SetCurrentStatus(global::Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_OK") + "\t" + commResponse.errorText);
                    }
                    break;

                case ENUM_COMMAND_SlabSense.SET_SOILTYPE:
                    if (commResponse.errorCode != 0)
                    {
                        string text = global::Com.DrasaRen.SensorOneSet.Properties.ResourcesSlabSense.ResourceManager.GetString("SET_SOILTYPE_FAIL");
                        string message = text + "\t" + commResponse.errorText;
                        // MessageBox.Show is modal. The status line is updated and the refresh
                        // below is called only after the user closes the dialog. The same holds
                        // for every write case that shows a box.
                        MessageBox.Show(message);
                        this.SetCurrentStatus(message);
                    }
                    else
                    {
                        string text = global::Com.DrasaRen.SensorOneSet.Properties.ResourcesSlabSense.ResourceManager.GetString("SET_SOILTYPE_OK");
                        string message = text + "\t" + commResponse.errorText;
                        MessageBox.Show(message);
                        this.SetCurrentStatus(message);
                    }
                    this.GetSoilType();
                    break;

                case ENUM_COMMAND_SlabSense.GET_SOILTYPE:
                    if (commResponse.errorCode != 0)
                    {
                        string text = global::Com.DrasaRen.SensorOneSet.Properties.ResourcesSlabSense.ResourceManager.GetString("GET_SOILTYPE_FAIL");
                        string message = text + "\t" + commResponse.errorText;
                        this.SetCurrentStatus(message);
                    }
                    else
                    {
                        // The soil-type reply carries six unsigned registers in a fixed order.
                        // Combo boxes are selected by value. The cast to int makes the boxed value
                        // an Int32, so it can equal Int32 item values; a boxed UInt16 never equals
                        // a boxed Int32.
                        ushort value = commResponse.data[0].USHORT16_0;
                        this.comboBoxSoilType.SelectedValue = (int) value;
                        value = commResponse.data[1].USHORT16_0;
                        this.comboBoxTempUnit.SelectedValue = (int) value;
                        // Only the exact Celsius constant produces ℃ labels. Every other unit
                        // code, including one the combo box doesn't list, sets all three
                        // temperature labels to ℉.
                        if (value == SlabSenseDataModel.CONST_TEMPUNIT_C)
                        {
                            this.labelTempUnit.Text = "℃";
                            this.labelTempUnitAir.Text = "℃";
                            this.labelTempUnitDew.Text = "℃";
                        }
                        else
                        {
                            this.labelTempUnit.Text = "℉";
                            this.labelTempUnitAir.Text = "℉";
                            this.labelTempUnitDew.Text = "℉";
                        }
                        value = commResponse.data[2].USHORT16_0;
                        // The EC temperature coefficient is in tenths, and the salt and TDS
                        // coefficients are in hundredths. A raw 20 shows a temperature coefficient
                        // of 2, and a raw 55 shows a salt coefficient of 0.55.
                        this.textBoxECTempCoff.Text = (((float) value) / 10d).ToString();
                        value = commResponse.data[3].USHORT16_0;
                        this.textBoxSaltCoff.Text = (((float) value) / 100d).ToString();
                        value = commResponse.data[4].USHORT16_0;
                        this.textBoxTdsCoff.Text = (((float) value) / 100d).ToString();
                        value = commResponse.data[5].USHORT16_0;
                        this.comboBoxECMeasMethod.SelectedValue = (int) value;
                        string text = global::Com.DrasaRen.SensorOneSet.Properties.ResourcesSlabSense.ResourceManager.GetString("GET_SOILTYPE_OK");
                        string message = text + "\t" + commResponse.errorText;
                        this.SetCurrentStatus(message);
                    }
                    break;

                case ENUM_COMMAND_SlabSense.SET_EPSILONOFFSET:
                    if (commResponse.errorCode != 0)
                    {
                        string text = global::Com.DrasaRen.SensorOneSet.Properties.ResourcesSlabSense.ResourceManager.GetString("SET_SOILTYPE_FAIL");
                        string message = text + "\t" + commResponse.errorText;
                        MessageBox.Show(message);
                        this.SetCurrentStatus(message);
                    }
                    else
                    {
                        string text = global::Com.DrasaRen.SensorOneSet.Properties.ResourcesSlabSense.ResourceManager.GetString("SET_SOILTYPE_OK");
                        string message = text + "\t" + commResponse.errorText;
                        MessageBox.Show(message);
                        this.SetCurrentStatus(message);
                    }
                    this.GetEpsilonOffset();
                    break;

                case ENUM_COMMAND_SlabSense.GET_EPSILONOFFSET:
                    if (commResponse.errorCode != 0)
                    {
                        string text = global::Com.DrasaRen.SensorOneSet.Properties.ResourcesSlabSense.ResourceManager.GetString("GET_SOILTYPE_FAIL");
                        string message = text + "\t" + commResponse.errorText;
                        this.SetCurrentStatus(message);
                    }
                    else
                    {
                        // The offset register is read unsigned and scaled by tenths: a raw 15
                        // shows as 1.5.
                        ushort offset = commResponse.data[0].USHORT16_0;
                        this.textBoxEpsilonOffset.Text = (((float) offset) / 10d).ToString();
                        string text = global::Com.DrasaRen.SensorOneSet.Properties.ResourcesSlabSense.ResourceManager.GetString("GET_SOILTYPE_OK");
                        string message = text + "\t" + commResponse.errorText;
                        this.SetCurrentStatus(message);
                    }
                    break;

                case ENUM_COMMAND_SlabSense.SET_TEMPCALIB:
                    if (commResponse.errorCode != 0)
                    {
                        // The temperature calibration texts are fixed strings here, not resource
                        // lookups. They therefore appear the same whatever the resource culture
                        // is.
                        string message = "设置温度校准失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(message);
                        this.SetCurrentStatus(message);
                    }
                    else
                    {
                        string message = "设置温度校准成功" + "\t" + commResponse.errorText;
                        MessageBox.Show(message);
                        this.SetCurrentStatus(message);
                    }
                    this.GetTempCalib();
                    break;

                case ENUM_COMMAND_SlabSense.GET_TEMPCALIB:
                    if (commResponse.errorCode != 0)
                    {
                        this.SetCurrentStatus("读取温度校准失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        // The calibration value is signed, so negative corrections keep their
                        // sign. It is scaled by hundredths and always shown with two decimals: a
                        // raw -125 shows "-1.25" and a raw 50 shows "0.50".
                        short rawTempCalib = commResponse.data[0].SHORT16_0;
                        float tempCalib = (float) (((float) rawTempCalib) / 100d);
                        this.textBoxTempCalib.Text = tempCalib.ToString("0.00");
                        this.SetCurrentStatus("读取温度校准成功" + "\t" + commResponse.errorText);
                    }
                    break;

                case ENUM_COMMAND_SlabSense.SET_VWCUDFCALIBCOFF:
                    if (commResponse.errorCode != 0)
                    {
                        string text = global::Com.DrasaRen.SensorOneSet.Properties.ResourcesSlabSense.ResourceManager.GetString("SET_VWCUDFCALIBCOFF_FAIL");
                        string message = text + "\t" + commResponse.errorText;
                        MessageBox.Show(message);
                        this.SetCurrentStatus(message);
                    }
                    else
                    {
                        string text = global::Com.DrasaRen.SensorOneSet.Properties.ResourcesSlabSense.ResourceManager.GetString("SET_VWCUDFCALIBCOFF_OK");
                        string message = text + "\t" + commResponse.errorText;
                        MessageBox.Show(message);
                        this.SetCurrentStatus(message);
                    }
                    // After either half of the user-defined water-content table is written, both
                    // halves are requested again, divisions first. The division points and the
                    // coefficients are shown side by side, so a change to one half must not leave
                    // the other half stale.
                    this.GetVwcUdfCalibDivEpsilon();
                    this.GetVwcUdfCalibCoff();
                    break;

                case ENUM_COMMAND_SlabSense.SET_VWCUDFCALIBDIVEPSILON:
                    if (commResponse.errorCode != 0)
                    {
                        string text = global::Com.DrasaRen.SensorOneSet.Properties.ResourcesSlabSense.ResourceManager.GetString("SET_VWCUDFCALIBDIVEPSILON_FAIL");
                        string message = text + "\t" + commResponse.errorText;
                        MessageBox.Show(message);
                        this.SetCurrentStatus(message);
                    }
                    else
                    {
                        string text = global::Com.DrasaRen.SensorOneSet.Properties.ResourcesSlabSense.ResourceManager.GetString("SET_VWCUDFCALIBDIVEPSILON_OK");
                        string message = text + "\t" + commResponse.errorText;
                        MessageBox.Show(message);
                        this.SetCurrentStatus(message);
                    }
                    this.GetVwcUdfCalibDivEpsilon();
                    this.GetVwcUdfCalibCoff();
                    break;

                case ENUM_COMMAND_SlabSense.GET_VWCUDFCALIBDIVEPSILON:
                    if (commResponse.errorCode != 0)
                    {
                        string text = global::Com.DrasaRen.SensorOneSet.Properties.ResourcesSlabSense.ResourceManager.GetString("GET_VWCUDFCALIBDIVEPSILON_FAIL");
                        string message = text + "\t" + commResponse.errorText;
                        this.SetCurrentStatus(message);
                    }
                    else
                    {
                        string text = global::Com.DrasaRen.SensorOneSet.Properties.ResourcesSlabSense.ResourceManager.GetString("GET_VWCUDFCALIBDIVEPSILON_OK");
                        string message = text + "\t" + commResponse.errorText;
                        this.SetCurrentStatus(message);
                        // When the lock box is checked, the status line still reports success, but
                        // the cells keep what the user typed and a dialog says the table was not
                        // updated. Edits in progress therefore survive the reloads that follow
                        // each write.
                        if (!this.checkBoxLockVwcUdfCalibTable.Checked)
                        {
                            // One division point per register, filled into the cell array in
                            // order. The reply must not carry more registers than
                            // arrayVwcUdfCalibDivEpsilon has cells. Values are unsigned
                            // hundredths: a raw 3250 shows as 32.5.
                            for (int i = 0; i < commResponse.data.Count; i++)
                            {
                                ushort rawEpsilon = commResponse.data[i].USHORT16_0;
                                float epsilon = (float) (((float) rawEpsilon) / 100d);
                                this.arrayVwcUdfCalibDivEpsilon[i].Text = epsilon.ToString();
                            }
                        }
                        else
                        {
                            MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.ResourcesSlabSense.ResourceManager.GetString("VWCUDFCALIB_TABLE_LOCKED"));
                        }
                    }
                    break;

                case ENUM_COMMAND_SlabSense.GET_VWCUDFCALIBCOFF:
                    if (commResponse.errorCode != 0)
                    {
                        string text = global::Com.DrasaRen.SensorOneSet.Properties.ResourcesSlabSense.ResourceManager.GetString("GET_VWCUDFCALIBCOFF_FAIL");
                        string message = text + "\t" + commResponse.errorText;
                        this.SetCurrentStatus(message);
                    }
                    else
                    {
                        string text = global::Com.DrasaRen.SensorOneSet.Properties.ResourcesSlabSense.ResourceManager.GetString("GET_VWCUDFCALIBCOFF_OK");
                        string message = text + "\t" + commResponse.errorText;
                        this.SetCurrentStatus(message);
                        if (!this.checkBoxLockVwcUdfCalibTable.Checked)
                        {
                            // Each coefficient is a 32-bit float spread over two registers, so the
                            // loop steps by two. The lower-indexed register supplies bytes 0 and
                            // 1, and the next register supplies bytes 2 and 3. Float0 then reads
                            // those four bytes as one float. The reply must hold an even number of
                            // registers, or the last pair reads past the end.
                            for (int j = 0; j < commResponse.data.Count; j += 2)
                            {
                                DataUnion union = new DataUnion {
                                    UBYTE8_0 = commResponse.data[j].UBYTE8_0,
                                    UBYTE8_1 = commResponse.data[j].UBYTE8_1,
                                    UBYTE8_2 = commResponse.data[j + 1].UBYTE8_0,
                                    UBYTE8_3 = commResponse.data[j + 1].UBYTE8_1
                                };
                                // Each table row holds four coefficients, which is eight
                                // registers. Register index j picks row j / 8 and column (j % 8) /
                                // 2. For j = 10 that is row 1, column 1; for j = 6 it is row 0,
                                // column 3.
                                TextBox box = this.arrayVwcUdfCalibCoff[j / 8][(j % 8) / 2];
                                box.Text = union.Float0.ToString();
                            }
                        }
                        else
                        {
                            MessageBox.Show(global::Com.DrasaRen.SensorOneSet.Properties.ResourcesSlabSense.ResourceManager.GetString("VWCUDFCALIB_TABLE_LOCKED"));
                        }
                    }
                    break;

                case ENUM_COMMAND_SlabSense.SET_EPUDFCALIBDIVRAWAD:
                    if (commResponse.errorCode != 0)
                    {
                        string text = "设置Ep标定RawAD失败";
                        string message = text + "\t" + commResponse.errorText;
                        MessageBox.Show(message);
                        this.SetCurrentStatus(message);
                    }
                    else
                    {
                        string text = "设置Ep标定RawAD成功";
                        string message = text + "\t" + commResponse.errorText;
                        MessageBox.Show(message);
                        this.SetCurrentStatus(message);
                    }
                    // Same refresh as the water-content table: GetEpUdfCalibDivRawAD is called
                    // first, then GetEpUdfCalibCoff, whether or not the write succeeded.
                    this.GetEpUdfCalibDivRawAD();
                    this.GetEpUdfCalibCoff();
                    break;

                case ENUM_COMMAND_SlabSense.GET_EPUDFCALIBDIVRAWAD:
                    if (commResponse.errorCode != 0)
                    {
                        string text = "读取Ep标定RawAD失败";
                        string message = text + "\t" + commResponse.errorText;
                        this.SetCurrentStatus(message);
                    }
                    else
                    {
                        string text = "读取Ep标定RawAD成功";
                        string message = text + "\t" + commResponse.errorText;
                        this.SetCurrentStatus(message);
                        if (!this.checkBoxLockEpUdfCalibTable.Checked)
                        {
                            // The Ep division points are raw AD counts, shown as plain unsigned
                            // integers without scaling.
                            for (int k = 0; k < commResponse.data.Count; k++)
                            {
                                ushort rawAD = commResponse.data[k].USHORT16_0;
                                this.arrayEpUdfCalibDivRawAD[k].Text = rawAD.ToString();
                            }
                        }
                        else
                        {
                            // The lock dialog here uses fixed text rather than the resource text
                            // used for the water-content table, but the rule is the same: cells
                            // are left as the user typed them.
                            MessageBox.Show("\"保持表格数据\"已选中， 从传感器读取的数据不更新在表格中");
                        }
                    }
                    break;

                case ENUM_COMMAND_SlabSense.SET_EPUDFCALIBCOFF:
                    if (commResponse.errorCode != 0)
                    {
                        string text = "设置Ep标定Coff失败";
                        string message = text + "\t" + commResponse.errorText;
                        MessageBox.Show(message);
                        this.SetCurrentStatus(message);
                    }
                    else
                    {
                        string text = "设置Ep标定Coff成功";
                        string message = text + "\t" + commResponse.errorText;
                        MessageBox.Show(message);
                        this.SetCurrentStatus(message);
                    }
                    this.GetEpUdfCalibDivRawAD();
                    this.GetEpUdfCalibCoff();
                    break;

                case ENUM_COMMAND_SlabSense.GET_EPUDFCALIBCOFF:
                    if (commResponse.errorCode != 0)
                    {
                        string text = "读取Ep标定Coff失败";
                        string message = text + "\t" + commResponse.errorText;
                        this.SetCurrentStatus(message);
                    }
                    else
                    {
                        string text = "读取Ep标定Coff成功";
                        string message = text + "\t" + commResponse.errorText;
                        this.SetCurrentStatus(message);
                        if (!this.checkBoxLockEpUdfCalibTable.Checked)
                        {
                            // Same layout as the water-content coefficients: two registers per
                            // float, four floats per row, so register m lands in row m / 8 and
                            // column (m % 8) / 2.
                            for (int m = 0; m < commResponse.data.Count; m += 2)
                            {
                                DataUnion union = new DataUnion {
                                    UBYTE8_0 = commResponse.data[m].UBYTE8_0,
                                    UBYTE8_1 = commResponse.data[m].UBYTE8_1,
                                    UBYTE8_2 = commResponse.data[m + 1].UBYTE8_0,
                                    UBYTE8_3 = commResponse.data[m + 1].UBYTE8_1
                                };
                                TextBox box = this.arrayEpUdfCalibCoff[m / 8][(m % 8) / 2];
                                box.Text = union.Float0.ToString();
                            }
                        }
                        else
                        {
                            MessageBox.Show("\"保持表格数据\"已选中， 从传感器读取的数据不更新在表格中");
                        }
                    }
                    break;

                case ENUM_COMMAND_SlabSense.SET_ECVWCCOMPDIVEC:
                    if (commResponse.errorCode != 0)
                    {
                        string text = "设置EcVwc补偿EC失败";
                        string message = text + "\t" + commResponse.errorText;
                        MessageBox.Show(message);
                        this.SetCurrentStatus(message);
                    }
                    else
                    {
                        string text = "设置EcVwc补偿EC成功";
                        string message = text + "\t" + commResponse.errorText;
                        MessageBox.Show(message);
                        this.SetCurrentStatus(message);
                    }
                    // Both halves of the EC/VWC compensation table are requested again in the same
                    // order, divisions first, whichever half was written.
                    this.GetEcVwcCompDivEC();
                    this.GetEcVwcCompCoff();
                    break;

                case ENUM_COMMAND_SlabSense.GET_ECVWCCOMPDIVEC:
                    if (commResponse.errorCode != 0)
                    {
                        string text = "读取EcVwc补偿EC失败";
                        string message = text + "\t" + commResponse.errorText;
                        this.SetCurrentStatus(message);
                    }
                    else
                    {
                        string text = "读取EcVwc补偿EC成功";
                        string message = text + "\t" + commResponse.errorText;
                        this.SetCurrentStatus(message);
                        if (!this.checkBoxLockEcVwcCompTable.Checked)
                        {
                            for (int n = 0; n < commResponse.data.Count; n++)
                            {
                                // Compensation division points are unsigned EC values, shown
                                // unscaled and filled into arrayEcVwcCompDivEC in register order.
                                ushort divEC = commResponse.data[n].USHORT16_0;
                                this.arrayEcVwcCompDivEC[n].Text = divEC.ToString();
                            }
                        }
                        else
                        {
                            MessageBox.Show("\"保持表格数据\"已选中， 从传感器读取的数据不更新在表格中");
                        }
                    }
                    break;

                case ENUM_COMMAND_SlabSense.SET_ECVWCCOMPCOFF:
                    if (commResponse.errorCode != 0)
                    {
                        string text = "设置EcVwc补偿Coff失败";
                        string message = text + "\t" + commResponse.errorText;
                        MessageBox.Show(message);
                        this.SetCurrentStatus(message);
                    }
                    else
                    {
                        string text = "设置EcVwc补偿Coff成功";
                        string message = text + "\t" + commResponse.errorText;
                        MessageBox.Show(message);
                        this.SetCurrentStatus(message);
                    }
                    this.GetEcVwcCompDivEC();
                    this.GetEcVwcCompCoff();
                    break;

                case ENUM_COMMAND_SlabSense.GET_ECVWCCOMPCOFF:
                    if (commResponse.errorCode != 0)
                    {
                        string text = "读取EcVwc补偿Coff失败";
                        string message = text + "\t" + commResponse.errorText;
                        this.SetCurrentStatus(message);
                    }
                    else
                    {
                        string text = "读取EcVwc补偿Coff成功";
                        string message = text + "\t" + commResponse.errorText;
                        this.SetCurrentStatus(message);
                        if (!this.checkBoxLockEcVwcCompTable.Checked)
                        {
                            // Same float pairing and row/column layout as the other two
                            // coefficient tables. The reply length must be even and must fit the
                            // rows of arrayEcVwcCompCoff.
                            for (int index = 0; index < commResponse.data.Count; index += 2)
                            {
                                DataUnion union = new DataUnion {
                                    UBYTE8_0 = commResponse.data[index].UBYTE8_0,
                                    UBYTE8_1 = commResponse.data[index].UBYTE8_1,
                                    UBYTE8_2 = commResponse.data[index + 1].UBYTE8_0,
                                    UBYTE8_3 = commResponse.data[index + 1].UBYTE8_1
                                };
                                TextBox box = this.arrayEcVwcCompCoff[index / 8][(index % 8) / 2];
                                box.Text = union.Float0.ToString();
                            }
                        }
                        else
                        {
                            MessageBox.Show("\"保持表格数据\"已选中， 从传感器读取的数据不更新在表格中");
                        }
                    }
                    break;

                case ENUM_COMMAND_SlabSense.GET_ENGCALIBAIR:
                    if (commResponse.errorCode != 0)
                    {
                        this.SetCurrentStatus("读取空气标定失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        // The air calibration AD is shown unscaled. The box turns yellow when the
                        // value falls outside the factory window set by FACTORY_AD_AIR_LOW and
                        // FACTORY_AD_AIR_HIGH. The bounds are inclusive, so a value equal to
                        // either limit stays white.
                        ushort calibAir = commResponse.data[0].USHORT16_0;
                        this.textBoxCalibAir.Text = calibAir.ToString();
                        if ((calibAir > SlabSenseDataModel.FACTORY_AD_AIR_HIGH) || (calibAir < SlabSenseDataModel.FACTORY_AD_AIR_LOW))
                        {
                            this.textBoxCalibAir.BackColor = System.Drawing.Color.Yellow;
                        }
                        else
                        {
                            // White is set explicitly so that a later in-range reading clears an
                            // earlier yellow highlight. Without it, the box would stay yellow
                            // after one bad read.
                            this.textBoxCalibAir.BackColor = System.Drawing.Color.White;
                        }
                        this.SetCurrentStatus("读取空气标定成功" + "\t" + commResponse.errorText);
                    }
                    break;

                case ENUM_COMMAND_SlabSense.SET_ENGCALIBAIR:
                    if (commResponse.errorCode != 0)
                    {
                        string message = "设置空气标定失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(message);
                        this.SetCurrentStatus(message);
                    }
                    else
                    {
                        string message = "设置空气标定成功" + "\t" + commResponse.errorText;
                        MessageBox.Show(message);
                        this.SetCurrentStatus(message);
                    }
                    this.GetCalibAir();
                    break;

                case ENUM_COMMAND_SlabSense.GET_ENGCALIBWATER:
                    if (commResponse.errorCode != 0)
                    {
                        this.SetCurrentStatus("读取纯水标定失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        // The pure-water calibration uses its own inclusive window,
                        // FACTORY_AD_WATER_LOW to FACTORY_AD_WATER_HIGH, with the same
                        // yellow-or-white highlighting.
                        ushort calibWater = commResponse.data[0].USHORT16_0;
                        this.textBoxCalibWater.Text = calibWater.ToString();
                        if ((calibWater > SlabSenseDataModel.FACTORY_AD_WATER_HIGH) || (calibWater < SlabSenseDataModel.FACTORY_AD_WATER_LOW))
                        {
                            this.textBoxCalibWater.BackColor = System.Drawing.Color.Yellow;
                        }
                        else
                        {
                            this.textBoxCalibWater.BackColor = System.Drawing.Color.White;
                        }
                        this.SetCurrentStatus("读取纯水标定成功" + "\t" + commResponse.errorText);
                    }
                    break;

                case ENUM_COMMAND_SlabSense.SET_ENGCALIBWATER:
                    if (commResponse.errorCode != 0)
                    {
                        string message = "设置纯水标定失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(message);
                        this.SetCurrentStatus(message);
                    }
                    else
                    {
                        string message = "设置纯水标定成功" + "\t" + commResponse.errorText;
                        MessageBox.Show(message);
                        this.SetCurrentStatus(message);
                    }
                    this.GetCalibWater();
                    break;

                case ENUM_COMMAND_SlabSense.GET_SENSORTYPE:
                    if (commResponse.errorCode != 0)
                    {
                        this.SetCurrentStatus("读取传感器类型失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatus("读取传感器类型成功" + "\t" + commResponse.errorText);
                        // This reply and the range and option replies below each carry one
                        // unsigned register. Each value is selected in its combo box by value
                        // after widening to int.
                        ushort sensorType = commResponse.data[0].USHORT16_0;
                        this.comboBoxSensorType.SelectedValue = (int) sensorType;
                    }
                    break;

                case ENUM_COMMAND_SlabSense.SET_SENSORTYPE:
                    if (commResponse.errorCode != 0)
                    {
                        string message = "设置传感器类型失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(message);
                        this.SetCurrentStatus(message);
                    }
                    else
                    {
                        string message = "设置传感器类型成功" + "\t" + commResponse.errorText;
                        MessageBox.Show(message);
                        this.SetCurrentStatus(message);
                    }
                    this.GetSensorType();
                    break;

                case ENUM_COMMAND_SlabSense.GET_OUTPUTTYPE:
                    if (commResponse.errorCode != 0)
                    {
                        this.SetCurrentStatus("读取输出类型失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatus("读取输出类型成功" + "\t" + commResponse.errorText);
                        // Assigning the ushort to an int local widens it, which gives the same
                        // Int32 boxing as the explicit casts in the neighbouring cases.
                        int outputType = commResponse.data[0].USHORT16_0;
                        this.comboBoxOutputType.SelectedValue = outputType;
                    }
                    break;

                case ENUM_COMMAND_SlabSense.SET_OUTPUTTYPE:
                    if (commResponse.errorCode != 0)
                    {
                        string message = "设置输出类型失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(message);
                        this.SetCurrentStatus(message);
                    }
                    else
                    {
                        string message = "设置输出类型成功" + "\t" + commResponse.errorText;
                        MessageBox.Show(message);
                        this.SetCurrentStatus(message);
                    }
                    this.GetOutputType();
                    break;

                case ENUM_COMMAND_SlabSense.GET_MSUPPERRANGE:
                    if (commResponse.errorCode != 0)
                    {
                        this.SetCurrentStatus("读取最大含水量失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatus("读取最大含水量成功" + "\t" + commResponse.errorText);
                        ushort msUpperRange = commResponse.data[0].USHORT16_0;
                        this.comboBoxMSUpperRange.SelectedValue = (int) msUpperRange;
                    }
                    break;

                case ENUM_COMMAND_SlabSense.SET_MSUPPERRANGE:
                    if (commResponse.errorCode != 0)
                    {
                        string message = "设置最大含水量失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(message);
                        this.SetCurrentStatus(message);
                    }
                    else
                    {
                        string message = "设置最大含水量成功" + "\t" + commResponse.errorText;
                        MessageBox.Show(message);
                        this.SetCurrentStatus(message);
                    }
                    break;

                case ENUM_COMMAND_SlabSense.GET_ECUPPERRANGE:
                    if (commResponse.errorCode != 0)
                    {
                        this.SetCurrentStatus("读取最大电导率失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatus("读取最大电导率成功" + "\t" + commResponse.errorText);
                        ushort ecUpperRange = commResponse.data[0].USHORT16_0;
                        this.comboBoxECUpperRange.SelectedValue = (int) ecUpperRange;
                    }
                    break;

                case ENUM_COMMAND_SlabSense.SET_ECUPPERRANGE:
                    if (commResponse.errorCode != 0)
                    {
                        string message = "设置最大电导率失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(message);
                        this.SetCurrentStatus(message);
                    }
                    else
                    {
                        string message = "设置最大电导率成功" + "\t" + commResponse.errorText;
                        MessageBox.Show(message);
                        this.SetCurrentStatus(message);
                    }
                    this.GetECUpperRange();
                    break;

                case ENUM_COMMAND_SlabSense.GET_VWCECCOMPENSATE:
                    if (commResponse.errorCode != 0)
                    {
                        this.SetCurrentStatus("读取水分电导率补偿失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatus("读取水分电导率补偿成功" + "\t" + commResponse.errorText);
                        ushort vwcEcCompensate = commResponse.data[0].USHORT16_0;
                        this.comboBoxVwcEcCompensate.SelectedValue = (int) vwcEcCompensate;
                    }
                    break;

                case ENUM_COMMAND_SlabSense.SET_VWCECCOMPENSATE:
                    if (commResponse.errorCode != 0)
                    {
                        string message = "设置水分电导率补偿失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(message);
                        this.SetCurrentStatus(message);
                    }
                    else
                    {
                        string message = "设置水分电导率补偿成功" + "\t" + commResponse.errorText;
                        MessageBox.Show(message);
                        this.SetCurrentStatus(message);
                    }
                    this.GetVwcEcCompensate();
                    break;

                case ENUM_COMMAND_SlabSense.GET_TEMPSENSORSEL:
                    if (commResponse.errorCode != 0)
                    {
                        this.SetCurrentStatus("读取温度传感器选择失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatus("读取温度传感器选择成功" + "\t" + commResponse.errorText);
                        ushort tempSensorSel = commResponse.data[0].USHORT16_0;
                        this.comboBoxTempSensorSel.SelectedValue = (int) tempSensorSel;
                    }
                    break;

                case ENUM_COMMAND_SlabSense.SET_TEMPSENSORSEL:
                    if (commResponse.errorCode != 0)
                    {
                        string message = "设置温度传感器选择失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(message);
                        this.SetCurrentStatus(message);
                    }
                    else
                    {
                        string message = "设置温度传感器选择成功" + "\t" + commResponse.errorText;
                        MessageBox.Show(message);
                        this.SetCurrentStatus(message);
                    }
                    this.GetTempSensorSel();
                    break;

                case ENUM_COMMAND_SlabSense.GET_EPUDFCALIBMETHOD:
                    if (commResponse.errorCode != 0)
                    {
                        this.SetCurrentStatus("读取介电常数标定方法失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatus("读取介电常数标定方法成功" + "\t" + commResponse.errorText);
                        ushort calibMethod = commResponse.data[0].USHORT16_0;
                        this.comboBoxEpsilonCalibMethod.SelectedValue = (int) calibMethod;
                    }
                    break;

                case ENUM_COMMAND_SlabSense.SET_EPUDFCALIBMETHOD:
                    if (commResponse.errorCode != 0)
                    {
                        string message = "设置介电常数标定方法失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(message);
                        this.SetCurrentStatus(message);
                    }
                    else
                    {
                        string message = "设置介电常数标定方法成功" + "\t" + commResponse.errorText;
                        MessageBox.Show(message);
                        this.SetCurrentStatus(message);
                    }
                    this.GetEpUdfCalibMethod();
                    break;

                case ENUM_COMMAND_SlabSense.GET_FACTORYRAWAD:
                    if (commResponse.errorCode != 0)
                    {
                        this.SetCurrentStatus("读取工厂原始AD失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatus("读取工厂原始AD成功" + "\t" + commResponse.errorText);
                        // Three unsigned registers go into three text boxes in reply order, all
                        // shown as unscaled counts.
                        ushort factoryAD = commResponse.data[0].USHORT16_0;
                        this.textBoxFactoryRawAD.Text = factoryAD.ToString();
                        factoryAD = commResponse.data[1].USHORT16_0;
                        this.textBoxECFactoryRawAD.Text = factoryAD.ToString();
                        factoryAD = commResponse.data[2].USHORT16_0;
                        this.textBoxFactoryCalibedAD.Text = factoryAD.ToString();
                    }
                    break;

                case ENUM_COMMAND_SlabSense.SET_ECCALIB:
                    if (commResponse.errorCode != 0)
                    {
                        string message = "设置EC标定失败" + "\t" + commResponse.errorText;
                        MessageBox.Show(message);
                        this.SetCurrentStatus(message);
                    }
                    else
                    {
                        string message = "设置EC标定成功" + "\t" + commResponse.errorText;
                        MessageBox.Show(message);
                        this.SetCurrentStatus(message);
                    }
                    this.GetECCalib();
                    break;

                case ENUM_COMMAND_SlabSense.GET_ECCALIB:
                    if (commResponse.errorCode != 0)
                    {
                        this.SetCurrentStatus("读取EC校准值失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        // The EC calibration values are signed and shown unscaled. Register 0 goes
                        // to textBoxECCalib0 and register 1 goes to textBoxECCalib3.
                        short ecCalib = commResponse.data[0].SHORT16_0;
                        this.textBoxECCalib0.Text = ecCalib.ToString();
                        ecCalib = commResponse.data[1].SHORT16_0;
                        this.textBoxECCalib3.Text = ecCalib.ToString();
                        this.SetCurrentStatus("读取测量值成功" + "\t" + commResponse.errorText);
                    }
                    break;

                case ENUM_COMMAND_SlabSense.GET_DEVICE_NAMEVERSION:
                    if (commResponse.errorCode != 0)
                    {
                        this.SetCurrentStatus(global::Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_FAIL") + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatus(global::Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_OK") + "\t" + commResponse.errorText);
                        // The registers are copied into a signed array first. The reply must carry
                        // at least four registers for the lines below and no more than
                        // MBR_DEVICE_NAMEVERSION_NUM.
                        short[] values = new short[SlabSenseDataModel.MBR_DEVICE_NAMEVERSION_NUM];
                        IList<DataUnion> data = commResponse.data;
                        for (int index = 0; index < data.Count; index++)
                        {
                            DataUnion unit = data[index];
                            values[index] = unit.SHORT16_0;
                        }
                        short series = values[0];
                        short model = values[1];
                        // The device name is shown only when the series register equals
                        // MODULEINFO_PRODUCT_SERIES and the model register, read unsigned, equals
                        // 30. Any other pair shows the unknown-device text, but the two version
                        // numbers are still appended.
                        string deviceInfo = (series != SlabSenseDataModel.MODULEINFO_PRODUCT_SERIES) ? global::Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE") : (!(((ushort) model) == 30) ? global::Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE") : Constant.CONST_DEVICE_SlabSense);
                        deviceInfo = deviceInfo + " ";
                        deviceInfo = deviceInfo + "Ver";
                        // Each version register is split into its high byte, placed before the
                        // dot, and its low byte, placed after it. A register of 0x0203 (515) gives
                        // "2.3", so the box reads "<name> Ver2.3 <second version>".
                        deviceInfo = deviceInfo + string.Format("{0}.{1}", values[2] / 0x100, values[2] % 0x100);
                        deviceInfo = deviceInfo + " ";
                        deviceInfo = deviceInfo + string.Format("{0}.{1}", values[3] / 0x100, values[3] % 0x100);
                        this.textBoxDeviceInfo.Text = deviceInfo;
                    }
                    break;

                case ENUM_COMMAND_SlabSense.GET_MODINFO:
                    if (commResponse.errorCode != 0)
                    {
                        this.SetCurrentStatus(global::Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_GET_MODINFO_FAIL") + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatus(global::Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_GET_MODINFO_OK") + "\t" + commResponse.errorText);
                        // Module info is copied into a signed array one element larger than
                        // MBR_D_MODINFO_NUM. The lines below read the first four entries.
                        short[] values = new short[SlabSenseDataModel.MBR_D_MODINFO_NUM + 1];
                        IList<DataUnion> data = commResponse.data;
                        for (int index = 0; index < data.Count; index++)
                        {
                            DataUnion unit = data[index];
                            values[index] = unit.SHORT16_0;
                        }
                        // The first register is printed whole, and the second is split into its
                        // high and low bytes, all joined with dashes. No part is zero-padded.
                        this.textBoxDeviceManuDate.Text = string.Format("{0}-{1}-{2}", (int) values[0], values[1] / 0x100, values[1] % 0x100);
                        // The time register is split the same way, high byte before the colon and
                        // low byte after it. A register of 0x0905 shows "9:5", with no padding.
                        this.textBoxDeviceManuTime.Text = string.Format("{0}:{1}", values[2] / 0x100, values[2] % 0x100);
                        this.textBoxDeviceSerNo.Text = values[3].ToString();
                    }
                    break;

                case ENUM_COMMAND_SlabSense.SET_MODINFO:
                    if (commResponse.errorCode != 0)
                    {
                        this.SetCurrentStatusAndShowMessage(global::Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_SET_MODINFO_FAIL") + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatusAndShowMessage(global::Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_SET_MODINFO_OK") + "\t" + commResponse.errorText);
                    }
                    // GetModInfo is called after the write whether it succeeded or not, so the
                    // date, time and serial boxes are reloaded.
                    this.GetModInfo();
                    break;

                case ENUM_COMMAND_SlabSense.GET_USART:
                    if (commResponse.errorCode != 0)
                    {
                        this.SetCurrentStatus(global::Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_GET_USART_FAIL") + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatus(global::Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_GET_USART_OK") + "\t" + commResponse.errorText);
                        // Serial settings arrive as eight signed registers in a fixed order. The
                        // five combo boxes are selected by value after widening to int. Address,
                        // response delay and output interval are shown as plain numbers.
                        short[] values = new short[SlabSenseDataModel.MBR_USART_NUM + 1];
                        IList<DataUnion> data = commResponse.data;
                        for (int index = 0; index < data.Count; index++)
                        {
                            DataUnion unit = data[index];
                            values[index] = unit.SHORT16_0;
                        }
                        this.textBoxUsartAddress.Text = values[0].ToString();
                        this.comboBoxUsartBaudrate.SelectedValue = (int) values[1];
                        this.comboBoxUsartProtocol.SelectedValue = (int) values[2];
                        this.comboBoxUsartParity.SelectedValue = (int) values[3];
                        this.comboBoxUsartDataBits.SelectedValue = (int) values[4];
                        this.comboBoxUsartStopBits.SelectedValue = (int) values[5];
                        this.textBoxUsartResponseDelay.Text = values[6].ToString();
                        this.textBoxUsartActiveOutputInterval.Text = values[7].ToString();
                    }
                    break;

                case ENUM_COMMAND_SlabSense.SET_USART:
                    if (commResponse.errorCode != 0)
                    {
                        this.SetCurrentStatusAndShowMessage(global::Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_SET_USART_FAIL") + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatusAndShowMessage(global::Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_SET_USART_OK") + "\t" + commResponse.errorText);
                    }
                    // GetUsart is called after every write attempt, so the serial fields are
                    // reloaded even when the device rejected the change.
                    this.GetUsart();
                    break;

                case ENUM_COMMAND_SlabSense.GET_USERTAG:
                    if (commResponse.errorCode != 0)
                    {
                        this.SetCurrentStatus(global::Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_GET_USERTAG_FAIL") + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatus(global::Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_GET_USERTAG_OK") + "\t" + commResponse.errorText);
                        // The user tag is four registers with two characters each. Casting
                        // SHORT16_0 to ushort keeps the bit pattern, so the / 0x100 and % 0x100
                        // split gives the true high and low bytes even when the top bit is set.
                        ushort[] values = new ushort[SlabSenseDataModel.MBR_USERTAG_NUM + 1];
                        IList<DataUnion> data = commResponse.data;
                        for (int index = 0; index < data.Count; index++)
                        {
                            DataUnion unit = data[index];
                            values[index] = (ushort) unit.SHORT16_0;
                        }
                        // High byte first, then low byte, register by register. A register of
                        // 0x4142 yields char 0x41 followed by char 0x42. Exactly eight chars are
                        // always built. A zero byte stays in the string as a NUL character rather
                        // than ending it.
                        char[] chars = new char[] { (char) (values[0] / 0x100), (char) (values[0] % 0x100), (char) (values[1] / 0x100), (char) (values[1] % 0x100), (char) (values[2] / 0x100), (char) (values[2] % 0x100), (char) (values[3] / 0x100), (char) (values[3] % 0x100) };
                        StringBuilder builder = new StringBuilder();
                        builder.Append(chars);
                        string tag = builder.ToString();
                        this.textBoxSN.Text = tag;
                    }
                    break;

                case ENUM_COMMAND_SlabSense.SET_USERTAG:
                    if (commResponse.errorCode != 0)
                    {
                        this.SetCurrentStatusAndShowMessage(global::Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_SET_USERTAG_FAIL") + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatusAndShowMessage(global::Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_SET_USERTAG_OK") + "\t" + commResponse.errorText);
                    }
                    // GetSN is called after the write, pass or fail, so textBoxSN is reloaded.
                    this.GetSN();
                    break;

                case ENUM_COMMAND_SlabSense.SET_DEBUGENABLE_PASSWORD:
                    if (commResponse.errorCode != 0)
                    {
                        // The unlock result goes only to the status line. Unlike the other writes,
                        // no dialog is shown.
                        string message = "设置解锁失败" + "\t" + commResponse.errorText;
                        this.SetCurrentStatus(message);
                    }
                    else
                    {
                        string message = "设置解锁成功" + "\t" + commResponse.errorText;
                        this.SetCurrentStatus(message);
                    }
                    // RefreshDeviceParams is called whether or not the unlock succeeded.
                    this.RefreshDeviceParams();
                    break;
            }
        }
    }
}
