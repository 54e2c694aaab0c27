/*
 * Turns each device response into updates on the sensor settings panel. The response comes out of
 * the event args, and the status box is colored red or green from its error code. The command
 * number then picks a case that scales the 16-bit registers of a read into text boxes, combo boxes
 * or calibration tables. A write is reported in the status line and usually a modal box, and is
 * then followed by the matching read, so the panel shows what the device actually holds. The
 * fields ecUnit and ecpUnit set how conductivity is shown, and the lock check boxes decide whether
 * table reads may overwrite the tables.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Host;
using Com.DrasaRen.SensorOneSet.Properties;

namespace Com.DrasaRen.SensorOneSet.GUI.SlabSense
{
  public partial class UCSlabSense : UserControl, ICommController
  {
    /// <summary>
    /// Runs once per device response. The command number alone picks the case, and each case
    /// decides from errorCode whether to decode data or just report errorText.
    /// </summary>
    public void Message(MessageEventArgs e)
    {
      CommResponse commResponse = e.commRespose;
      // The raw command number is cast to the panel's command enum. A number that matches no case
      // below only gets the status color change.
      ENUM_COMMAND_SlabSense eCOMMAND = (ENUM_COMMAND_SlabSense)commResponse.command;
      //实现 MeasValue 更新
      if (commResponse.errorCode != 0)
      {
        // This coloring runs before the switch, so every response recolors the status box,
        // including commands with no case of their own.
        textBoxCurrentStatus.BackColor = Color.Red;
      }
      else
      {
        textBoxCurrentStatus.BackColor = Color.LightGreen;
      }
      switch (eCOMMAND)
      {
        case ENUM_COMMAND_SlabSense.GET_MEASVALUE:
          // On failure no measurement box is touched, so the panel keeps the last good values next
          // to a red status.
          if (commResponse.errorCode != 0)
          {
            string str1 = Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_FAIL");
            SetCurrentStatus(str1 + "\t" + commResponse.errorText);
          }
          else
          {
            // The register is signed hundredths: 2345 shows as 23.45 and -150 as -1.5. Dividing by
            // 100.0 makes the result double, so no integer truncation occurs.
            Int16 tmp16 = commResponse.data[0].SHORT16_0;
            textBoxMSVTemp.Text = (tmp16 / 100.0).ToString();

            tmp16 = commResponse.data[1].SHORT16_0;
            textBoxVWC.Text = (tmp16 / 100.0).ToString();

            tmp16 = commResponse.data[2].SHORT16_0;
            // The conductivity register is copied into a float so the same variable can be scaled
            // per unit below.
            float ftemp = tmp16;
            // The three ifs are independent, not else-if. If ecUnit matches none of the constants,
            // both the text box and the unit label keep their previous text.
            if (ecUnit == SlabSenseDataModel.ECUNIT_US_CM)
            {
              textBoxECTempCalibed.Text = ftemp.ToString("0");
              labelECUnit.Text = "uS/cm";
            }
            if (ecUnit == SlabSenseDataModel.ECUNIT_DS_M)
            {
              // The register counts in uS/cm, so dividing by 1000 gives dS/m. For example, 1500
              // becomes 1.500. The mS/cm branch does the same division, so both units show
              // identical numbers.
              ftemp = ftemp / 1000;
              textBoxECTempCalibed.Text = ftemp.ToString("0.000");
              labelECUnit.Text = "dS/m";
            }
            if (ecUnit == SlabSenseDataModel.ECUNIT_MS_CM)
            {
              ftemp = ftemp / 1000;
              textBoxECTempCalibed.Text = ftemp.ToString("0.000");
              labelECUnit.Text = "mS/cm";
            }

            tmp16 = commResponse.data[3].SHORT16_0;
            // The cast to UInt16 reinterprets the bits so readings above 32767 stay positive. A
            // register of -15536 becomes 50000 and shows as 5000.
            textBoxRawADC.Text = (((UInt16)tmp16) / 10.0).ToString();

            tmp16 = commResponse.data[4].SHORT16_0;
            // This value is also signed hundredths, so a register of 8012 shows as 80.12.
            textBoxEpsilon.Text = (tmp16 / 100.0).ToString();

            tmp16 = commResponse.data[5].SHORT16_0;
            ftemp = tmp16;
            // Pore conductivity follows the same three-unit rules, chosen by ecpUnit instead of
            // ecUnit.
            if (ecpUnit == SlabSenseDataModel.ECUNIT_US_CM)
            {
              textBoxECPoreTempCalibed.Text = ftemp.ToString("0");
              labelECpUnit.Text = "uS/cm";
            }
            if (ecpUnit == SlabSenseDataModel.ECUNIT_DS_M)
            {
              ftemp = ftemp / 1000;
              textBoxECPoreTempCalibed.Text = ftemp.ToString("0.000");
              labelECpUnit.Text = "dS/m";
            }
            if (ecpUnit == SlabSenseDataModel.ECUNIT_MS_CM)
            {
              ftemp = ftemp / 1000;
              textBoxECPoreTempCalibed.Text = ftemp.ToString("0.000");
              labelECpUnit.Text = "mS/cm";
            }

            // Registers 6 to 11 share a pattern: -32765 shows "N/A", -32768 shows the air-sensor
            // error text, and any other value is scaled.
            tmp16 = commResponse.data[6].SHORT16_0;
            if (tmp16 == -32765)
            {
              textBoxMSVTempAir.Text = "N/A";
            }
            else if(tmp16 == -32768)
            {
              textBoxMSVTempAir.Text = ResourcesSlabSense.ResourceManager.GetString("MSG_AIRSENSOR_ERROR");
            }
            else
            {
              textBoxMSVTempAir.Text = (tmp16 / 100.0).ToString();
            }
            
            // Same sentinel handling as register 6, with hundredths scaling.
            tmp16 = commResponse.data[7].SHORT16_0;
            if (tmp16 == -32765)
            {
              textBoxMSVHumiAir.Text = "N/A";
            }
            else if (tmp16 == -32768)
            {
              textBoxMSVHumiAir.Text = ResourcesSlabSense.ResourceManager.GetString("MSG_AIRSENSOR_ERROR");
            }
            else
            {
              textBoxMSVHumiAir.Text = (tmp16 / 100.0).ToString();
            }


            tmp16 = commResponse.data[8].SHORT16_0;
            if (tmp16 == -32765)
            {
              textBoxMSVDewAir.Text = "N/A";
            }
            else if (tmp16 == -32768)
            {
              textBoxMSVDewAir.Text = ResourcesSlabSense.ResourceManager.GetString("MSG_AIRSENSOR_ERROR");
            }
            else
            {
              textBoxMSVDewAir.Text = (tmp16 / 100.0).ToString();
            }

            // The vapor pressure registers are tenths, not hundredths, so 125 shows as 12.5.
            tmp16 = commResponse.data[9].SHORT16_0;
            if (tmp16 == -32765)
            {
              textBoxAirVaporPressure.Text = "N/A";
            }
            else if (tmp16 == -32768)
            {
              textBoxAirVaporPressure.Text = ResourcesSlabSense.ResourceManager.GetString("MSG_AIRSENSOR_ERROR");
            }
            else
            {
              textBoxAirVaporPressure.Text = (tmp16 / 10.0).ToString();
            }

            tmp16 = commResponse.data[10].SHORT16_0;
            if (tmp16 == -32765)
            {
              textBoxAirVaporPressureSaturated.Text = "N/A";
            }
            else if (tmp16 == -32768)
            {
              textBoxAirVaporPressureSaturated.Text = ResourcesSlabSense.ResourceManager.GetString("MSG_AIRSENSOR_ERROR");
            }
            else
            {
              textBoxAirVaporPressureSaturated.Text = (tmp16 / 10.0).ToString();
            }

            tmp16 = commResponse.data[11].SHORT16_0;
            if (tmp16 == -32765)
            {
              textBoxAirVaporPressureDeficit.Text = "N/A";
            }
            else if (tmp16 == -32768)
            {
              textBoxAirVaporPressureDeficit.Text = ResourcesSlabSense.ResourceManager.GetString("MSG_AIRSENSOR_ERROR");
            }
            else
            {
              textBoxAirVaporPressureDeficit.Text = (tmp16 / 10.0).ToString();
            }

            // The success status is written only after every field has been filled, so it stays
            // red-free only when the whole block decoded.
            SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_OK") + "\t" + commResponse.errorText);
          }
          break;

        case ENUM_COMMAND_SlabSense.GET_SOILTYPE:
          if (commResponse.errorCode != 0)
          {
            string str1 = ResourcesSlabSense.ResourceManager.GetString("GET_SOILTYPE_FAIL");
            string str2 = str1 + "\t" + commResponse.errorText;
            SetCurrentStatus(str2);
          }
          else
          {
            // Configuration registers are unsigned. Each combo box takes the register value cast
            // to int as its SelectedValue, so the combo's bound values must be ints to match.
            UInt16 tmp16 = commResponse.data[0].USHORT16_0;
            comboBoxSoilType.SelectedValue = (int)tmp16;

            tmp16 = commResponse.data[1].USHORT16_0;
            comboBoxTempUnit.SelectedValue = (int)tmp16;
            // Only the exact Celsius constant shows ℃. Every other register value, not just a
            // Fahrenheit code, shows ℉ on all three temperature labels.
            if (tmp16 == SlabSenseDataModel.CONST_TEMPUNIT_C)
            {
              labelTempUnit.Text = "℃";
              labelTempUnitAir.Text = "℃";
              labelTempUnitDew.Text = "℃";
            }
            else
            {
              labelTempUnit.Text = "℉";
              labelTempUnitAir.Text = "℉";
              labelTempUnitDew.Text = "℉";
            }

            tmp16 = commResponse.data[2].USHORT16_0;
            // The register is unsigned tenths, so 20 shows as 2.
            textBoxECTempCoff.Text = (tmp16 / 10.0).ToString();

            tmp16 = commResponse.data[3].USHORT16_0;
            // Unsigned hundredths: 55 shows as 0.55.
            textBoxSaltCoff.Text = (tmp16 / 100.0).ToString();

            tmp16 = commResponse.data[4].USHORT16_0;
            textBoxTdsCoff.Text = (tmp16 / 100.0).ToString();

            tmp16 = commResponse.data[5].USHORT16_0;
            // The conductivity measuring method goes straight into its combo box as an int
            // SelectedValue.
            comboBoxECMeasMethod.SelectedValue = (int)tmp16;

            string str1 = ResourcesSlabSense.ResourceManager.GetString("GET_SOILTYPE_OK");
            string str2 = str1 + "\t" + commResponse.errorText;
            SetCurrentStatus(str2);
          }
          break;

        case ENUM_COMMAND_SlabSense.SET_SOILTYPE:
          if(commResponse.errorCode !=0)
          {
            string str1 = ResourcesSlabSense.ResourceManager.GetString("SET_SOILTYPE_FAIL");
            string str2 = str1 + "\t" + commResponse.errorText;
            // MessageBox.Show is modal. The status update and the follow-up read wait until the
            // user closes the box.
            MessageBox.Show(str2);
            SetCurrentStatus(str2);
          }
          else
          {
            string str1 = ResourcesSlabSense.ResourceManager.GetString("SET_SOILTYPE_OK");
            string str2 = str1 + "\t" + commResponse.errorText;
            MessageBox.Show(str2);
            SetCurrentStatus(str2);
          }
          // The read runs whether the write succeeded or failed, so the panel always ends up
          // showing what the device holds.
          GetSoilType();
          break;

        //GET_TEMPCALIB
        case ENUM_COMMAND_SlabSense.GET_TEMPCALIB:
          if (commResponse.errorCode != 0)
          {
              // A failed read leaves the old calibration text in place.
              SetCurrentStatus("读取温度校准失败" + "\t" + commResponse.errorText);

          }
          else
          {
              Int16 mtemp= commResponse.data[0].SHORT16_0;
              // A signed hundredth is narrowed to float and shown with two decimals. A register of
              // -150 shows "-1.50".
              float ftemp = (float)(mtemp / 100.0);
              textBoxTempCalib.Text = ftemp.ToString("0.00");
              SetCurrentStatus("读取温度校准成功" + "\t" + commResponse.errorText);
          }
          break;
        //SET_TEMPCALIB
        case ENUM_COMMAND_SlabSense.SET_TEMPCALIB:
          if (commResponse.errorCode != 0)
          {
            string str1 = "设置温度校准失败" + "\t" + commResponse.errorText;
            // Write results are shown both in a modal box and in the status line.
            MessageBox.Show(str1);
            SetCurrentStatus(str1);
          }
          else
          {
            string str1 = "设置温度校准成功" + "\t" + commResponse.errorText;
            MessageBox.Show(str1);
            SetCurrentStatus(str1);
          }
          // Reloads the temperature calibration after any write attempt.
          GetTempCalib();
         break;
        //GET_VWCUDFCALIBDIVEPSILON
        case ENUM_COMMAND_SlabSense.GET_VWCUDFCALIBDIVEPSILON:
          if (commResponse.errorCode != 0)
          {
            string str1 = ResourcesSlabSense.ResourceManager.GetString("GET_VWCUDFCALIBDIVEPSILON_FAIL");
            string str2 = str1 + "\t" + commResponse.errorText;
            SetCurrentStatus(str2);
          }
          else
          {
            string str1 = ResourcesSlabSense.ResourceManager.GetString("GET_VWCUDFCALIBDIVEPSILON_OK");
            string str2 = str1 + "\t" + commResponse.errorText;
            SetCurrentStatus(str2);
            //"保持表格数据"已选中时， 从传感器读取的数据不更新在表格中
            if (!checkBoxLockVwcUdfCalibTable.Checked)
            {
              // Register i goes to table cell i, so the response must not hold more registers than
              // arrayVwcUdfCalibDivEpsilon has boxes.
              for (var i=0; i<commResponse.data.Count; i++)
              {
                var tmp16 = commResponse.data[i].USHORT16_0;
                // Unsigned hundredths, so 2510 shows as 25.1.
                var ftmp = (float)(tmp16 / 100.0);
                arrayVwcUdfCalibDivEpsilon[i].Text = ftmp.ToString();
              }
            }
            else
            {
              // With the table locked, the success status has already been set but no cell
              // changes.
              MessageBox.Show(ResourcesSlabSense.ResourceManager.GetString("VWCUDFCALIB_TABLE_LOCKED"));
            }
          }
          break;

        case ENUM_COMMAND_SlabSense.SET_VWCUDFCALIBDIVEPSILON:
          if (commResponse.errorCode != 0)
          {
            string str1 = ResourcesSlabSense.ResourceManager.GetString("SET_VWCUDFCALIBDIVEPSILON_FAIL");
            string str2 = str1 + "\t" + commResponse.errorText;
            MessageBox.Show(str2);
            SetCurrentStatus(str2);
          }
          else
          {
            string str1 = ResourcesSlabSense.ResourceManager.GetString("SET_VWCUDFCALIBDIVEPSILON_OK");
            string str2 = str1 + "\t" + commResponse.errorText;
            MessageBox.Show(str2);
            SetCurrentStatus(str2);
          }
          // Both halves of the table are reloaded after a write to either half, so breakpoints and
          // coefficients stay in step on screen.
          GetVwcUdfCalibDivEpsilon();
          GetVwcUdfCalibCoff();
          break;

        //GET_VWCUDFCALIBCOFF
        case ENUM_COMMAND_SlabSense.GET_VWCUDFCALIBCOFF:
          if (commResponse.errorCode != 0)
          {
            string str1 = ResourcesSlabSense.ResourceManager.GetString("GET_VWCUDFCALIBCOFF_FAIL");
            string str2 = str1 + "\t" + commResponse.errorText;
            SetCurrentStatus(str2);
          }
          else
          {
            string str1 = ResourcesSlabSense.ResourceManager.GetString("GET_VWCUDFCALIBCOFF_OK");
            string str2 = str1 + "\t" + commResponse.errorText;
            SetCurrentStatus(str2);
            //"保持表格数据"已选中时， 从传感器读取的数据不更新在表格中
            if (!checkBoxLockVwcUdfCalibTable.Checked)
            {
              // Each float spans two 16-bit registers, so the loop steps by two and needs an even
              // register count.
              for (int i=0; i<commResponse.data.Count; i+=2)
              {
                // DataUnion is a byte overlay. Starting from default zeroes any bytes not written
                // below.
                DataUnion tmp = default(DataUnion);
                // The first register supplies the two low bytes and the next register the two high
                // bytes. Float0 then reads the four bytes as one float.
                tmp.UBYTE8_0 = commResponse.data[i].UBYTE8_0;
                tmp.UBYTE8_1 = commResponse.data[i].UBYTE8_1;
                tmp.UBYTE8_2 = commResponse.data[i+1].UBYTE8_0;
                tmp.UBYTE8_3 = commResponse.data[i+1].UBYTE8_1;

                // Eight registers make one row of four floats. Register i lands in row i/8, column
                // (i%8)/2, so i=10 goes to row 1, column 1.
                TextBox tb = arrayVwcUdfCalibCoff[i/8][ (i%8)/2];
                // The float is shown with default formatting, with no fixed decimal places.
                tb.Text = tmp.Float0.ToString();
              }
            }
            else
            {
              // A locked table ignores the read. Because a write triggers two reads, this message
              // can appear twice in a row.
              MessageBox.Show(ResourcesSlabSense.ResourceManager.GetString("VWCUDFCALIB_TABLE_LOCKED"));
            }
          }
          break;

        case ENUM_COMMAND_SlabSense.SET_VWCUDFCALIBCOFF:
          if (commResponse.errorCode != 0)
          {
            string str1 = ResourcesSlabSense.ResourceManager.GetString("SET_VWCUDFCALIBCOFF_FAIL");
            string str2 = str1 + "\t" + commResponse.errorText;
            MessageBox.Show(str2);
            SetCurrentStatus(str2);
          }
          else
          {
            string str1 = ResourcesSlabSense.ResourceManager.GetString("SET_VWCUDFCALIBCOFF_OK");
            string str2 = str1 + "\t" + commResponse.errorText;
            MessageBox.Show(str2);
            SetCurrentStatus(str2);

          }
          // As with the breakpoint write, both parts of the table are read back.
          GetVwcUdfCalibDivEpsilon();
          GetVwcUdfCalibCoff();
          break; 


        //GET_EPUDFCALIBDIVRAWAD
        case ENUM_COMMAND_SlabSense.GET_EPUDFCALIBDIVRAWAD:
          if (commResponse.errorCode != 0)
          {
            string str1 = "读取Ep标定RawAD失败";
            string str2 = str1 + "\t" + commResponse.errorText;
            SetCurrentStatus(str2);
          }
          else
          {
            string str1 = "读取Ep标定RawAD成功";
            string str2 = str1 + "\t" + commResponse.errorText;
            SetCurrentStatus(str2);
            //"保持表格数据"已选中时， 从传感器读取的数据不更新在表格中
            if (!checkBoxLockEpUdfCalibTable.Checked)
            {
              // These breakpoints are plain unsigned integers with no scaling.
              for (int i=0; i<commResponse.data.Count; i++)
              {
                var tmp16 = commResponse.data[i].USHORT16_0;
                // Cell i takes register i. The response length must fit arrayEpUdfCalibDivRawAD.
                arrayEpUdfCalibDivRawAD[i].Text = tmp16.ToString();
              }
            }
            else
            {
              // Locked table: only this notice is shown, and no cell changes.
              MessageBox.Show("\"保持表格数据\"已选中， 从传感器读取的数据不更新在表格中");
            }
          }
          break;

        case ENUM_COMMAND_SlabSense.SET_EPUDFCALIBDIVRAWAD:
          if (commResponse.errorCode != 0)
          {
            string str1 = "设置Ep标定RawAD失败";
            string str2 = str1 + "\t" + commResponse.errorText;
            MessageBox.Show(str2);
            SetCurrentStatus(str2);
          }
          else
          {
            string str1 = "设置Ep标定RawAD成功";
            string str2 = str1 + "\t" + commResponse.errorText;
            MessageBox.Show(str2);
            SetCurrentStatus(str2);
          }
          // Both parts of the dielectric calibration table are reloaded, which may show the lock
          // notice twice.
          GetEpUdfCalibDivRawAD();
          GetEpUdfCalibCoff();
          break;

        //GET_EPUDFCALIBCOFF
        case ENUM_COMMAND_SlabSense.GET_EPUDFCALIBCOFF:
          if (commResponse.errorCode != 0)
          {
            string str1 = "读取Ep标定Coff失败";
            string str2 = str1 + "\t" + commResponse.errorText;
            SetCurrentStatus(str2);
          }
          else
          {
            string str1 = "读取Ep标定Coff成功";
            string str2 = str1 + "\t" + commResponse.errorText;
            SetCurrentStatus(str2);
            //"保持表格数据"已选中时， 从传感器读取的数据不更新在表格中
            if (!checkBoxLockEpUdfCalibTable.Checked)
            {
              // Same two-registers-per-float layout as the moisture coefficients.
              for (int i=0; i<commResponse.data.Count; i+=2)
              {
                DataUnion tmp = default(DataUnion);
                tmp.UBYTE8_0 = commResponse.data[i].UBYTE8_0;
                tmp.UBYTE8_1 = commResponse.data[i].UBYTE8_1;
                tmp.UBYTE8_2 = commResponse.data[i+1].UBYTE8_0;
                tmp.UBYTE8_3 = commResponse.data[i+1].UBYTE8_1;

                // Row i/8, column (i%8)/2 of arrayEpUdfCalibCoff, with four floats per row.
                TextBox tb = arrayEpUdfCalibCoff[i/8][(i%8)/2];
                tb.Text = tmp.Float0.ToString();
              }
            }
            else
            {
              MessageBox.Show("\"保持表格数据\"已选中， 从传感器读取的数据不更新在表格中");
            }
          }
          break;

        case ENUM_COMMAND_SlabSense.SET_EPUDFCALIBCOFF:
          if (commResponse.errorCode != 0)
          {
            string str1 = "设置Ep标定Coff失败";
            string str2 = str1 + "\t" + commResponse.errorText;
            MessageBox.Show(str2);
            SetCurrentStatus(str2);
          }
          else
          {
            string str1 = "设置Ep标定Coff成功";
            string str2 = str1 + "\t" + commResponse.errorText;
            MessageBox.Show(str2);
            SetCurrentStatus(str2);
          }
          // Reloads breakpoints and coefficients, mirroring the breakpoint write case.
          GetEpUdfCalibDivRawAD();
          GetEpUdfCalibCoff();
          break;

        //GET_ECVWCCOMPDIVEC
        case ENUM_COMMAND_SlabSense.GET_ECVWCCOMPDIVEC:
          if (commResponse.errorCode != 0)
          {
            string str1 = "读取EcVwc补偿EC失败";
            string str2 = str1 + "\t" + commResponse.errorText;
            SetCurrentStatus(str2);
          }
          else
          {
            string str1 = "读取EcVwc补偿EC成功";
            string str2 = str1 + "\t" + commResponse.errorText;
            SetCurrentStatus(str2);
            //"保持表格数据"已选中时， 从传感器读取的数据不更新在表格中
            if (!checkBoxLockEcVwcCompTable.Checked)
            {
              // Conductivity breakpoints are unsigned integers shown without scaling.
              for (int i=0; i<commResponse.data.Count; i++)
              {
                var tmp16 = commResponse.data[i].USHORT16_0;
                // Index i must stay within arrayEcVwcCompDivEC.
                arrayEcVwcCompDivEC[i].Text = tmp16.ToString();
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
            string str1 = "设置EcVwc补偿EC失败";
            string str2 = str1 + "\t" + commResponse.errorText;
            MessageBox.Show(str2);
            SetCurrentStatus(str2);
          }
          else
          {
            string str1 = "设置EcVwc补偿EC成功";
            string str2 = str1 + "\t" + commResponse.errorText;
            MessageBox.Show(str2);
            SetCurrentStatus(str2);
          }
          // Both compensation tables are read back after the write.
          GetEcVwcCompDivEC();
          GetEcVwcCompCoff();
          break;

        //GET_ECVWCCOMPCOFF
        case ENUM_COMMAND_SlabSense.GET_ECVWCCOMPCOFF:
          if (commResponse.errorCode != 0)
          {
            string str1 = "读取EcVwc补偿Coff失败";
            string str2 = str1 + "\t" + commResponse.errorText;
            SetCurrentStatus(str2);
          }
          else
          {
            string str1 = "读取EcVwc补偿Coff成功";
            string str2 = str1 + "\t" + commResponse.errorText;
            SetCurrentStatus(str2);
            //"保持表格数据"已选中时， 从传感器读取的数据不更新在表格中
            if (!checkBoxLockEcVwcCompTable.Checked)
            {
              // Coefficients are again floats spread over register pairs, so the count must be
              // even.
              for (int i=0; i<commResponse.data.Count; i+=2)
              {
                DataUnion tmp = default(DataUnion);
                tmp.UBYTE8_0 = commResponse.data[i].UBYTE8_0;
                tmp.UBYTE8_1 = commResponse.data[i].UBYTE8_1;
                tmp.UBYTE8_2 = commResponse.data[i+1].UBYTE8_0;
                tmp.UBYTE8_3 = commResponse.data[i+1].UBYTE8_1;

                // Row and column come from the register index as in the other coefficient tables.
                TextBox tb = arrayEcVwcCompCoff[i/8][(i%8)/2];
                tb.Text = tmp.Float0.ToString();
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
            string str1 = "设置EcVwc补偿Coff失败";
            string str2 = str1 + "\t" + commResponse.errorText;
            MessageBox.Show(str2);
            SetCurrentStatus(str2);
          }
          else
          {
            string str1 = "设置EcVwc补偿Coff成功";
            string str2 = str1 + "\t" + commResponse.errorText;
            MessageBox.Show(str2);
            SetCurrentStatus(str2);
          }
          // The same two reads follow a coefficient write as follow a breakpoint write.
          GetEcVwcCompDivEC();
          GetEcVwcCompCoff();
          break;



        //GET_ENGCALIBAIR
        case ENUM_COMMAND_SlabSense.GET_ENGCALIBAIR:
          if (commResponse.errorCode != 0)
          {
            SetCurrentStatus("读取空气标定失败" + "\t" + commResponse.errorText);
          }
          else
          {
            UInt16 tmp16 = commResponse.data[0].USHORT16_0;
            textBoxCalibAir.Text = tmp16.ToString();
            // Both bounds are exclusive tests, so a value exactly equal to LOW or HIGH counts as
            // in range and stays white.
            if (tmp16 > SlabSenseDataModel.FACTORY_AD_AIR_HIGH || tmp16 < SlabSenseDataModel.FACTORY_AD_AIR_LOW)
            {
              // Yellow marks an air reading outside the factory range, but the value is still
              // shown.
              textBoxCalibAir.BackColor = Color.Yellow;
            }
            else
            {
              textBoxCalibAir.BackColor = Color.White;
            }
            SetCurrentStatus("读取空气标定成功" + "\t" + commResponse.errorText);
          }
          break;

        //SET_ENGCALIBAIR
        case ENUM_COMMAND_SlabSense.SET_ENGCALIBAIR:
          if (commResponse.errorCode != 0)
          {
            string str1 = "设置空气标定失败" + "\t" + commResponse.errorText;
            MessageBox.Show(str1);
            SetCurrentStatus(str1);
          }
          else
          {
            string str1 = "设置空气标定成功" + "\t" + commResponse.errorText;
            MessageBox.Show(str1);
            SetCurrentStatus(str1);
          }
          // Reloads the air reading so the highlight is re-evaluated against the stored value.
          GetCalibAir();
          break;

        //GET_ENGCALIBWATER
        case ENUM_COMMAND_SlabSense.GET_ENGCALIBWATER:
          if (commResponse.errorCode != 0)
          {
            SetCurrentStatus("读取纯水标定失败" + "\t" + commResponse.errorText);
          }
          else
          {
            UInt16 tmp16 = commResponse.data[0].USHORT16_0;
            textBoxCalibWater.Text = tmp16.ToString();
            // Same inclusive factory-range test as the air reading, with the water limits.
            if (tmp16 > SlabSenseDataModel.FACTORY_AD_WATER_HIGH || tmp16 < SlabSenseDataModel.FACTORY_AD_WATER_LOW)
            {
              textBoxCalibWater.BackColor = Color.Yellow;
            }
            else
            {
              textBoxCalibWater.BackColor = Color.White;
            }
            SetCurrentStatus("读取纯水标定成功" + "\t" + commResponse.errorText);
          }
          break;

        //SET_ENGCALIBWATER
        case ENUM_COMMAND_SlabSense.SET_ENGCALIBWATER:
          if (commResponse.errorCode != 0)
          {
            string str1 = "设置纯水标定失败" + "\t" + commResponse.errorText;
            MessageBox.Show(str1);
            SetCurrentStatus(str1);
          }
          else
          {
            string str1 = "设置纯水标定成功" + "\t" + commResponse.errorText;
            MessageBox.Show(str1);
            SetCurrentStatus(str1);
          }
          // The follow-up read refreshes both the water value and its highlight.
          GetCalibWater();
          break;

        //GET_SENSORTYPE
        case ENUM_COMMAND_SlabSense.GET_SENSORTYPE:
          if (commResponse.errorCode != 0)
          {
            SetCurrentStatus("读取传感器类型失败" + "\t" + commResponse.errorText);
          }
          else
          {
            SetCurrentStatus("读取传感器类型成功" + "\t" + commResponse.errorText);
            UInt16 tmp16 = commResponse.data[0].USHORT16_0;
            // The unsigned register is cast to int to match the combo box's bound values.
            comboBoxSensorType.SelectedValue = (int)(tmp16);
          }
          break;
        //SET_SENSORTYPE
        case ENUM_COMMAND_SlabSense.SET_SENSORTYPE:
          if (commResponse.errorCode != 0)
          {
            string str1 = "设置传感器类型失败" + "\t" + commResponse.errorText;
            MessageBox.Show(str1);
            SetCurrentStatus(str1);
          }
          else
          {
            string str1 = "设置传感器类型成功" + "\t" + commResponse.errorText;
            MessageBox.Show(str1);
            SetCurrentStatus(str1);
          }
          // Reloads the sensor type so the combo shows the value the device kept.
          GetSensorType();
          break;

        //GET_OUTPUTTYPE
        case ENUM_COMMAND_SlabSense.GET_OUTPUTTYPE:
          if (commResponse.errorCode != 0)
          {
            SetCurrentStatus("读取输出类型失败" + "\t" + commResponse.errorText);
          }
          else
          {
            SetCurrentStatus("读取输出类型成功" + "\t" + commResponse.errorText);
            // An Int32 holds the unsigned register without loss before it is used as
            // SelectedValue.
            Int32 tmp16 = commResponse.data[0].USHORT16_0;
            comboBoxOutputType.SelectedValue = (int)(tmp16);
          }
          break;

        //SET_OUTPUTTYPE
        case ENUM_COMMAND_SlabSense.SET_OUTPUTTYPE:
          if (commResponse.errorCode != 0)
          {
            string str1 = "设置输出类型失败" + "\t" + commResponse.errorText;
            MessageBox.Show(str1);
            SetCurrentStatus(str1);
          }
          else
          {
            string str1 = "设置输出类型成功" + "\t" + commResponse.errorText;
            MessageBox.Show(str1);
            SetCurrentStatus(str1);
          }
          // The output type is read back after every write attempt.
          GetOutputType();
          break;

        //GET_MSUPPERRANGE 水分传感器最大支持范围
        case ENUM_COMMAND_SlabSense.GET_MSUPPERRANGE:
          if (commResponse.errorCode != 0)
          {
            SetCurrentStatus("读取最大含水量失败" + "\t" + commResponse.errorText);
          }
          else
          {
            SetCurrentStatus("读取最大含水量成功" + "\t" + commResponse.errorText);
            UInt16 tmp16 = commResponse.data[0].USHORT16_0;
            // The moisture upper range arrives as an unsigned code and is selected in its combo
            // box.
            comboBoxMSUpperRange.SelectedValue = (int)(tmp16);
          }
          break;
        //SET_MSUPPERRANGE
        case ENUM_COMMAND_SlabSense.SET_MSUPPERRANGE:
          if (commResponse.errorCode != 0)
          {
            string str1 = "设置最大含水量失败" + "\t" + commResponse.errorText;
            MessageBox.Show(str1);
            SetCurrentStatus(str1);
          }
          else
          {
            string str1 = "设置最大含水量成功" + "\t" + commResponse.errorText;
            MessageBox.Show(str1);
            SetCurrentStatus(str1);
          }
          break;

        //GET_ECUPPERRANGE 电导率最大支持范围
        case ENUM_COMMAND_SlabSense.GET_ECUPPERRANGE:
          if (commResponse.errorCode != 0)
          {
            SetCurrentStatus("读取最大电导率失败" + "\t" + commResponse.errorText);
          }
          else
          {
            SetCurrentStatus("读取最大电导率成功" + "\t" + commResponse.errorText);
            UInt16 tmp16 = commResponse.data[0].USHORT16_0;
            // The conductivity upper range is likewise an unsigned code used as a combo value.
            comboBoxECUpperRange.SelectedValue = (int)(tmp16);
          }
          break;
        //SET_ECUPPERRANGE
        case ENUM_COMMAND_SlabSense.SET_ECUPPERRANGE:
          if (commResponse.errorCode != 0)
          {
            string str1 = "设置最大电导率失败" + "\t" + commResponse.errorText;
            MessageBox.Show(str1);
            SetCurrentStatus(str1);
          }
          else
          {
            string str1 = "设置最大电导率成功" + "\t" + commResponse.errorText;
            MessageBox.Show(str1);
            SetCurrentStatus(str1);
          }
          // Reloads the conductivity range after the write.
          GetECUpperRange();
          break;

        //GET_VWCECCOMPENSATE 电导率含水量补偿
        case ENUM_COMMAND_SlabSense.GET_VWCECCOMPENSATE:
          if (commResponse.errorCode != 0)
          {
            SetCurrentStatus("读取水分电导率补偿失败" + "\t" + commResponse.errorText);
          }
          else
          {
            SetCurrentStatus("读取水分电导率补偿成功" + "\t" + commResponse.errorText);
            UInt16 tmp16 = commResponse.data[0].USHORT16_0;
            // The compensation option is one unsigned code, selected directly in the combo.
            comboBoxVwcEcCompensate.SelectedValue = (int)(tmp16);
          }
          break;
        //SET_VWCECCOMPENSATE
        case ENUM_COMMAND_SlabSense.SET_VWCECCOMPENSATE:
          if (commResponse.errorCode != 0)
          {
            string str1 = "设置水分电导率补偿失败" + "\t" + commResponse.errorText;
            MessageBox.Show(str1);
            SetCurrentStatus(str1);
          }
          else
          {
            string str1 = "设置水分电导率补偿成功" + "\t" + commResponse.errorText;
            MessageBox.Show(str1);
            SetCurrentStatus(str1);
          }
          GetVwcEcCompensate();
          break;
          
        //GET_TEMPSENSORSEL 温度传感器选择
        case ENUM_COMMAND_SlabSense.GET_TEMPSENSORSEL:
          if (commResponse.errorCode != 0)
          {
            SetCurrentStatus("读取温度传感器选择失败" + "\t" + commResponse.errorText);
          }
          else
          {
            SetCurrentStatus("读取温度传感器选择成功" + "\t" + commResponse.errorText);
            UInt16 tmp16 = commResponse.data[0].USHORT16_0;
            // The temperature sensor choice is an unsigned code passed to the combo as an int.
            comboBoxTempSensorSel.SelectedValue = (int)(tmp16);
          }
          break;
        //SET_TEMPSENSORSEL
        case ENUM_COMMAND_SlabSense.SET_TEMPSENSORSEL:
          if (commResponse.errorCode != 0)
          {
            string str1 = "设置温度传感器选择失败" + "\t" + commResponse.errorText;
            MessageBox.Show(str1);
            SetCurrentStatus(str1);
          }
          else
          {
            string str1 = "设置温度传感器选择成功" + "\t" + commResponse.errorText;
            MessageBox.Show(str1);
            SetCurrentStatus(str1);
          }
          GetTempSensorSel();
          break;
          

        //GET_EPUDFCALIBMETHOD 介电常数标定方法
        case ENUM_COMMAND_SlabSense.GET_EPUDFCALIBMETHOD:
          if (commResponse.errorCode != 0)
          {
            SetCurrentStatus("读取介电常数标定方法失败" + "\t" + commResponse.errorText);
          }
          else
          {
            SetCurrentStatus("读取介电常数标定方法成功" + "\t" + commResponse.errorText);
            UInt16 tmp16 = commResponse.data[0].USHORT16_0;
            // The calibration method code selects the matching combo entry.
            comboBoxEpsilonCalibMethod.SelectedValue = (int)(tmp16);
          }
          break;
        //SET_EPUDFCALIBMETHOD
        case ENUM_COMMAND_SlabSense.SET_EPUDFCALIBMETHOD:
          if (commResponse.errorCode != 0)
          {
            string str1 = "设置介电常数标定方法失败" + "\t" + commResponse.errorText;
            MessageBox.Show(str1);
            SetCurrentStatus(str1);
          }
          else
          {
            string str1 = "设置介电常数标定方法成功" + "\t" + commResponse.errorText;
            MessageBox.Show(str1);
            SetCurrentStatus(str1);
          }
          // The method is read back after each write attempt.
          GetEpUdfCalibMethod();
          break;

        //GET_FACTORYRAWAD 工厂原始AD
        case ENUM_COMMAND_SlabSense.GET_FACTORYRAWAD:
          if (commResponse.errorCode != 0)
          {
            SetCurrentStatus("读取工厂原始AD失败" + "\t" + commResponse.errorText);
          }
          else
          {
            SetCurrentStatus("读取工厂原始AD成功" + "\t" + commResponse.errorText);
            // Three unsigned raw readings are held in a uint and shown as plain integers, without
            // scaling.
            uint tmp= commResponse.data[0].USHORT16_0;
            textBoxFactoryRawAD.Text = tmp.ToString();
            tmp = commResponse.data[1].USHORT16_0;
            textBoxECFactoryRawAD.Text = tmp.ToString();
            tmp = commResponse.data[2].USHORT16_0;
            textBoxFactoryCalibedAD.Text = tmp.ToString();
          }
          break;


        //SET_ECCALIB
        case ENUM_COMMAND_SlabSense.SET_ECCALIB:
          if (commResponse.errorCode != 0)
          {
            string str1 = "设置EC标定失败" + "\t" + commResponse.errorText;
            MessageBox.Show(str1);
            SetCurrentStatus(str1);
          }
          else
          {
            string str1 = "设置EC标定成功" + "\t" + commResponse.errorText;
            MessageBox.Show(str1);
            SetCurrentStatus(str1);
          }
          // Reloads both conductivity calibration values after the write.
          GetECCalib();
          break;

        //GET_ECCALIB
        case ENUM_COMMAND_SlabSense.GET_ECCALIB:
          if (commResponse.errorCode != 0)
          {
            SetCurrentStatus("读取EC校准值失败" + "\t" + commResponse.errorText);
          }
          else
          {
            // These values are signed and shown unscaled, so negative offsets display with a minus
            // sign.
            Int16 tmp16 = commResponse.data[0].SHORT16_0;
            textBoxECCalib0.Text = tmp16.ToString();
            tmp16 = commResponse.data[1].SHORT16_0;
            textBoxECCalib3.Text = tmp16.ToString();
            SetCurrentStatus("读取EC校准值成功" + "\t" + commResponse.errorText);
          }
          break;


        case ENUM_COMMAND_SlabSense.GET_DEVICE_NAMEVERSION:
          if (commResponse.errorCode != 0)
          {
            SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_FAIL") + "\t" + commResponse.errorText);
          }
          else
          {
            SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_DEVICE_NAMEVERSION_OK") + "\t" + commResponse.errorText);
            
            // The array has the fixed register count of this block, and registers are copied in
            // response order.
            Int16[] ivalue = new Int16[SlabSenseDataModel.MBR_DEVICE_NAMEVERSION_NUM];
            int iii = 0;
            // Each register is copied as signed, so index k holds register k.
            foreach (DataUnion dataUnion in commResponse.data)
            {
              ivalue[iii++] = dataUnion.SHORT16_0;
            }

            Int16 DN = ivalue[0];
            Int16 PTN1 = ivalue[1];
            Int16 SV = ivalue[2];
            Int16 FV = ivalue[3];
            string strName;
            // Only a matching series code goes on to the product check. Anything else is labeled
            // an unknown device.
            if (DN== SlabSenseDataModel.MODULEINFO_PRODUCT_SERIES)
            {
              UInt16 PTN = (UInt16)PTN1;
              // The signed register is reinterpreted as unsigned before the product number is
              // compared.
              switch (PTN)
              {
                // Product number 30 is the only value mapped to the named device. Every other
                // number gets the unknown text.
                case 30:
                  strName = Common.Constant.CONST_DEVICE_SlabSense;
                  break;
                default:
                  strName = Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
                  break;
              }
            }
            else
            {
              strName = Resources.ResourceManager.GetString("INFO_UNKNOWN_DEVICE");
            }
            // The label is built as name, space, "Ver", then the two version registers separated
            // by a space.
            strName += " ";
            strName += "Ver";
            string strV;
            // Each version register packs major and minor into its high and low bytes. For
            // example, 258 gives 258/256 = 1 and 258%256 = 2, which is "1.2".
            strV = string.Format("{0}.{1}", ivalue[2] / 256, ivalue[2] % 256);
            strName += strV;
            strName += " ";
            strV = string.Format("{0}.{1}", ivalue[3] / 256, ivalue[3] % 256);
            strName += strV;

            textBoxDeviceInfo.Text = strName;
          }

          break;

        case ENUM_COMMAND_SlabSense.GET_MODINFO:
          if (commResponse.errorCode != 0)
          {
            SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MODINFO_FAIL") + "\t" + commResponse.errorText);
          }
          else
          {
            SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MODINFO_OK") + "\t" + commResponse.errorText);

            // The array has one slot more than the register count. It is filled in response order.
            short[] values = new short[SlabSenseDataModel.MBR_D_MODINFO_NUM + 1];
            int iii = 0;
            foreach (DataUnion dataUnion in commResponse.data)
            {
              values[iii++] = dataUnion.SHORT16_0;
            }

            string strV;
            // values[0] is printed whole, and values[1] is split into high and low bytes. For
            // example, 1290 gives 5 and 10, so the text ends "-5-10".
            strV = string.Format("{0}-{1}-{2}", values[0], values[1] / 256, values[1] % 256);
            textBoxDeviceManuDate.Text = strV;

            // The time register is split the same way, with a colon: 2310 gives 9 and 6, shown
            // "9:6" without zero padding.
            strV = string.Format("{0}:{1}", values[2] / 256, values[2] % 256);
            textBoxDeviceManuTime.Text = strV;

            short tmp;
            tmp = values[3];
            // The serial number is the fourth register, shown as a signed integer.
            textBoxDeviceSerNo.Text = tmp.ToString();
          }

          break;

        case ENUM_COMMAND_SlabSense.SET_MODINFO:
          if (commResponse.errorCode != 0)
          {
            SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_MODINFO_FAIL") + "\t" + commResponse.errorText);
          }
          else
          {
            SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_MODINFO_OK") + "\t" + commResponse.errorText);
          }
          // Module info is read back after the write, whether it succeeded or not.
          GetModInfo();
          break;

        case ENUM_COMMAND_SlabSense.GET_USART:
          if (commResponse.errorCode != 0)
          {
            SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_USART_FAIL") + "\t" + commResponse.errorText);
          }
          else
          {
            SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_USART_OK") + "\t" + commResponse.errorText);

            // Registers are copied in order into an array one larger than the serial block's
            // register count.
            Int16[] values = new Int16[SlabSenseDataModel.MBR_USART_NUM + 1];
            int iii = 0;
            foreach (DataUnion dataUnion in commResponse.data)
            {
              values[iii++] = dataUnion.SHORT16_0;
            }

            // Address, response delay and output interval go to text boxes. The other registers
            // are codes selected in combo boxes.
            textBoxUsartAddress.Text = values[0].ToString();
            // Baud rate, protocol, parity, data bits and stop bits are each set as int
            // SelectedValues, so the combos must be bound to matching ints.
            comboBoxUsartBaudrate.SelectedValue = (int)(values[1]);
            comboBoxUsartProtocol.SelectedValue = (int)(values[2]);
            comboBoxUsartParity.SelectedValue = (int)values[3];
            comboBoxUsartDataBits.SelectedValue = (int)values[4];
            comboBoxUsartStopBits.SelectedValue = (int)values[5];

            textBoxUsartResponseDelay.Text = values[6].ToString();
            textBoxUsartActiveOutputInterval.Text = values[7].ToString();
          }
          break;

        case ENUM_COMMAND_SlabSense.SET_USART:
          if (commResponse.errorCode != 0)
          {
            SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_USART_FAIL") + "\t" + commResponse.errorText);
          }
          else
          {
            SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_USART_OK") + "\t" + commResponse.errorText);
          }
          // The serial settings are reloaded after the write so the panel reflects the device.
          GetUsart();
          break;

        //USERTAG
        case ENUM_COMMAND_SlabSense.GET_USERTAG:
          if (commResponse.errorCode != 0)
          {
            SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_USERTAG_FAIL") + "\t" + commResponse.errorText);
          }
          else
          {
            SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_USERTAG_OK") + "\t" + commResponse.errorText);

            // The array is unsigned so the byte split below never sees negative values.
            UInt16[] values = new UInt16[SlabSenseDataModel.MBR_USERTAG_NUM + 1];
            int iii = 0;
            foreach (DataUnion dataUnion in commResponse.data)
            {
              // Casting the signed register to UInt16 keeps its bit pattern in the default
              // unchecked context, so -1 becomes 65535.
              values[iii++] = (UInt16)dataUnion.SHORT16_0;
            }
            // Each register yields two characters, high byte first. For example, 16706 splits into
            // 65 and 66, which is "AB". Four registers give eight characters, and zero bytes stay
            // in as '\0' characters.
            char[] chars = new char[]{(char)(values[0]/256),
                                (char)(values[0] % 256),
                                (char)(values[1] / 256),
                                (char)(values[1] % 256),
                                (char)(values[2] / 256),
                                (char)(values[2] % 256),
                                (char)(values[3] / 256),
                                (char)(values[3] % 256)};
            StringBuilder sb = new System.Text.StringBuilder();
            // Appending the whole char array produces the tag text in register order.
            sb.Append(chars);
            string s = sb.ToString();
            textBoxSN.Text = s;
          }

          break;

        case ENUM_COMMAND_SlabSense.SET_USERTAG:
          if (commResponse.errorCode != 0)
          {
            SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_USERTAG_FAIL") + "\t" + commResponse.errorText);
          }
          else
          {
            SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_USERTAG_OK") + "\t" + commResponse.errorText);
          }
          // The tag is read back after the write, whether it succeeded or failed.
          GetSN();
          break;

        case ENUM_COMMAND_SlabSense.SET_DEBUGENABLE_PASSWORD:
          // The unlock result goes only to the status line, with no modal box.
          if (commResponse.errorCode != 0)
          {
            string str1 = "设置解锁失败" + "\t" + commResponse.errorText;
            SetCurrentStatus(str1);
          }
          else
          {
            string str1 = "设置解锁成功" + "\t" + commResponse.errorText;
            SetCurrentStatus(str1);
         }
          // Device parameters are refreshed after both success and failure of the unlock.
          RefreshDeviceParams();
          break;
      } //end switch

    } //end Message
  }
}
