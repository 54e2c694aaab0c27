/*
 * Message turns each device response into screen updates, choosing the action from the response's
 * command code. Every response first colours the status box red or green by its error code. A read
 * command then decodes its registers into text boxes, combo boxes or spin boxes. A write command
 * shows the outcome and sends the matching read, so the screen shows what the device now holds.
 * The coefficient keep-box, the DAC spin-box array and the IsSpinProcessed flag are shared with
 * the rest of the class. setCommParams builds a one-line summary of the serial settings, and the
 * button handler requests device info only while communication runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Com.DrasaRen.MSOneSet.Common;

namespace Com.DrasaRen.MSOneSet.GUI.MS10
{
    //从ICommController派生
    public partial class UCMS10 : UserControl, ICommController
    {
        //类成员函数Message
        public void Message(MessageEventArgs e)
        {
            // The command number is cast to the MS10 enum without a range check. A number that
            // matches no case passes through the switch with only the status colour changed.
            CommResponse resp = e.commRespose;
            ENUM_COMMAND_MS10 command = (ENUM_COMMAND_MS10)resp.command;

            // The colour is set before dispatch and for every command, including those that no
            // case handles. A failed response leaves the box red even where its case writes
            // nothing else.
            if (resp.errorCode != 0)
                textBoxCurrentStatus.BackColor = System.Drawing.Color.Red;
            else
                textBoxCurrentStatus.BackColor = System.Drawing.Color.LightGreen;

            // Read cases share one pattern: on a nonzero error code they set a failure status and
            // break early, so the controls keep their earlier values. Write cases report the
            // outcome and then always re-read, on failure as well as on success.
            switch (command)
            {
                //测量值
                case ENUM_COMMAND_MS10.GET_MEASVALUE:
                    {
                        // On failure the earlier temperature, water, epsilon and AD values stay on
                        // screen, and only the status text and red colour show the error.
                        if (resp.errorCode != 0)
                        {
                            SetCurrentStatus("读取测量值失败" + "\t" + resp.errorText);
                            break;
                        }

                        //TEMP
                        Int16 T = resp.data[1].SHORT16_0;

                        //WC
                        Int16 SWC = resp.data[0].SHORT16_0;

                        // The registers are read by position: 0 is water content, 1 temperature, 2
                        // epsilon and 4 raw AD. All are read as signed, so a temperature below
                        // zero keeps its sign.
                        Int16 EPS = resp.data[2].SHORT16_0;

                        // Temperature and water are sent in tenths and epsilon in hundredths. For
                        // example, T = -55 shows -5.5, SWC = 312 shows 31.2 and EPS = 812 shows
                        // 8.12. The division is done in double, and ToString uses the current
                        // culture's decimal separator.
                        textBoxMSVTemp.Text = ((float)T / 10.0).ToString();
                        textBoxMSVSM.Text = ((float)SWC / 10.0).ToString();
                        textBoxEpsilon.Text = ((float)EPS / 100.0).ToString();

                        // The raw AD word is shown unscaled and signed, so a register of 0x8000 or
                        // more shows as a negative number.
                        Int16 ad = resp.data[4].SHORT16_0;
                        textBoxMSVRawAD.Text = ad.ToString();

                        // The success status is written only after every field is filled, so the
                        // status does not run ahead of the displayed values.
                        SetCurrentStatus("读取测量值成功" + "\t" + resp.errorText);
                    }
                    break;

                //土壤类型
                case ENUM_COMMAND_MS10.GET_SOILTYPE:
                    {
                        if (resp.errorCode != 0)
                        {
                            SetCurrentStatus("读取土壤类型失败" + "\t" + resp.errorText);
                            break;
                        }
                        // The register is read unsigned and widened to int so that it compares
                        // equal to the int values bound in the combo box. A boxed UInt16 would not
                        // equal a boxed int.
                        UInt16 t = resp.data[0].USHORT16_0;
                        comboBoxSoilType.SelectedValue = (int)t;
                        SetCurrentStatus("读取土壤类型成功" + "\t" + resp.errorText);

                    }
                    break;
                // In write cases, MessageBox.Show is modal. The status update and the follow-up
                // read run only after the user closes the dialog.
                case ENUM_COMMAND_MS10.SET_SOILTYPE:
                    {
                        if (resp.errorCode != 0)
                        {
                            string strText = "设置土壤类型失败" + "\t" + resp.errorText;

                            MessageBox.Show(strText);
                            SetCurrentStatus(strText);
                        }
                        else
                        {
                            string strText = "设置土壤类型成功" + "\t" + resp.errorText;

                            MessageBox.Show(strText);
                            SetCurrentStatus(strText);
                        }
                        // The soil type is re-read in both branches, so the combo box ends up
                        // showing the device's value and not the one the user tried to write.
                        GetSoilType();
                    }
                    break;

                //环境参数配置
                case ENUM_COMMAND_MS10.GET_AQPARAMTYPE:
                    {
                        if (resp.errorCode != 0)
                        {
                            SetCurrentStatus("读取输出配置失败" + "\t" + resp.errorText);
                            break;
                        }
                        // There are two output configuration words, one per combo box: register 0
                        // goes to the first box and register 1 to the second.
                        UInt16 t0 = resp.data[0].USHORT16_0;
                        UInt16 t1 = resp.data[1].USHORT16_0;

                        comboBoxAQParam0.SelectedValue = (int)t0;
                        comboBoxAQParam1.SelectedValue = (int)t1;

                        SetCurrentStatus("读取输出配置成功" + "\t" + resp.errorText);

                    }
                    break;
                case ENUM_COMMAND_MS10.SET_AQPARAMTYPE:
                    {
                        if (resp.errorCode != 0)
                        {
                            string strText = "设置输出配置失败" + "\t" + resp.errorText;

                            MessageBox.Show(strText);
                            SetCurrentStatus(strText);
                        }
                        else
                        {
                            string strText = "设置输出配置成功" + "\t" + resp.errorText;

                            MessageBox.Show(strText);
                            SetCurrentStatus(strText);
                        }
                        // The output configuration is read back on success and on failure, which
                        // overwrites any unsent edits in the two combo boxes.
                        GetAQParamType();
                    }
                    break;

                //硬件版本信息
                case ENUM_COMMAND_MS10.GET_DEVICE_NAMEVERSION:
                    {
                        if (resp.errorCode != 0)
                        {
                            SetCurrentStatus("读取硬件版本信息失败" + "\t" + resp.errorText);
                            break;
                        }
                        SetCurrentStatus("读取硬件版本信息成功");

                        // The buffer holds exactly the register count of this block. A response
                        // with more registers makes the copy throw IndexOutOfRangeException, and a
                        // shorter one leaves the trailing words at zero.
                        Int16[] arrData = new Int16[(int)MS10DataModel.MBR_DEVICE_NAMEVERSION_NUM];

                        {
                            IList<DataUnion> li = resp.data;
                            int u;
                            // The copy keeps each register's signed 16-bit view. Later code reads
                            // the words by fixed position.
                            for (u = 0; u < li.Count; u++)
                            {
                                DataUnion d = li[u];
                                arrData[u] = d.SHORT16_0;
                            }
                        }

                        // Words 0 and 1 identify the device. Words 2 and 3 each pack a version as
                        // high byte and low byte.
                        Int16 productSeries = arrData[0];
                        Int16 productNumber = arrData[1];

                        string strText;
                        // A device name is shown only when the product series matches and the
                        // product number is 10. Any other combination is labelled as unrecognised,
                        // but its version is still appended.
                        if (productSeries == MS10DataModel.MODULEINFO_PRODUCT_SERIES)
                        {
                            // The product number is compared as unsigned so that register values
                            // above 32767 do not turn negative before the case test.
                            switch ((UInt16)productNumber)
                            {
                                case MS10DataModel.MODULEINFO_PRODUCT_NUMBER:
                                    strText = Constant.CONST_DEVICE_MS10;
                                    break;
                                default:
                                    strText = "不可识别的设备";
                                    break;
                            }
                        }
                        else
                            strText = "不可识别的设备";
                        // The text is built as name, space, "Ver", first version, space, second
                        // version. For example, 770 and 261 give "<name> Ver3.2 1.5".
                        strText += " ";

                        strText += "Ver";
                        // The high byte is division by 256 and the low byte is the remainder. For
                        // example, 0x0302 = 770 gives "3.2". Because the word is signed, a value
                        // of 0x8000 or more gives negative parts; -1 gives "0.-1".
                        string strVersion = String.Format("{0}.{1}", arrData[2] / 256, arrData[2] % 256);
                        strText += strVersion;
                        strText += " ";

                        // The second version word is decoded the same way but gets no "Ver"
                        // prefix.
                        strVersion = String.Format("{0}.{1}", arrData[3] / 256, arrData[3] % 256);
                        strText += strVersion;

                        //设置DAC校准数据分辨率
                        if(arrData[2]/256>=3)
                        {
                            //最大4095 4/DAC
                            foreach(NumericUpDown nud in arrayNudDacCalib)
                            {
                                // The range is chosen by the major part of the first version word.
                                // For example, 0x0302 has major 3, giving maximum 4095 and step 4,
                                // while 0x0205 has major 2, giving 1023 and step 1. This must
                                // happen before DAC calibration values are loaded, because
                                // assigning a NumericUpDown Value above Maximum throws.
                                nud.Maximum = 4095;
                                nud.Increment = 4;
                            }
                        }else{
                            //最大1023 1/DAC
                            foreach (NumericUpDown nud in arrayNudDacCalib)
                            {
                                nud.Maximum = 1023;
                                nud.Increment = 1;
                            }
                        }

                        // The device text box is written only when the read succeeded. A failed
                        // read leaves the previous identity and version on screen.
                        textBoxDeviceInfo.Text = strText;

                        break;
                    }

                //硬件系统信息
                case ENUM_COMMAND_MS10.GET_MODINFO:
                    {
                        if (resp.errorCode != 0)
                        {
                            SetCurrentStatus("读取系统信息失败" + "\t" + resp.errorText);
                            break;
                        }
                        SetCurrentStatus("读取系统信息成功");

                        // This buffer has one slot more than the block's register count, so a
                        // response one register longer than that count still fits.
                        Int16[] arrData = new Int16[MS10DataModel.MBR_D_MODINFO_NUM + 1];

                        {
                            IList<DataUnion> li = resp.data;
                            int u;
                            for (u = 0; u < li.Count; u++)
                            {
                                DataUnion d = li[u];
                                arrData[u] = d.SHORT16_0;
                            }
                        }

                        // Word 0 is printed whole. Word 1 splits into high byte and low byte:
                        // 0x0C1F = 3103 gives "...-12-31". No zero padding is applied, so 0x0105
                        // gives "...-1-5".
                        string strDate = String.Format("{0}-{1}-{2}", arrData[0], arrData[1] / 256, arrData[1] % 256);
                        textBoxDeviceManuDate.Text = strDate;

                        // The hour is the high byte and the minute the low byte: 0x0E2D = 3629
                        // gives "14:45". A minute of 5 shows as "14:5".
                        strDate = String.Format("{0}:{1}", arrData[2] / 256, arrData[2] % 256);
                        textBoxDeviceManuTime.Text = strDate;

                        // The serial word is reinterpreted as unsigned, so 0xFFFF shows as 65535
                        // instead of -1.
                        UInt16 dv = (UInt16)arrData[3];
                        textBoxDeviceSerNo.Text = dv.ToString();
                        break;
                    }
                case ENUM_COMMAND_MS10.SET_MODINFO:
                    {
                        if (resp.errorCode != 0)
                        {
                            string strText = "设置系统信息失败" + "\t" + resp.errorText;

                            MessageBox.Show(strText);
                            SetCurrentStatus(strText);
                        }
                        else
                        {
                            string strText = "设置系统信息成功" + "\t" + resp.errorText;

                            MessageBox.Show(strText);
                            SetCurrentStatus(strText);
                        }
                        // The module information is re-read whatever the outcome, so the date,
                        // time and serial boxes show the device's stored values.
                        GetModInfo();
                    }
                    break;

                //密码
                case ENUM_COMMAND_MS10.SET_DEBUGENABLE_PASSWORD:
                    {
                        if (resp.errorCode != 0)
                        {
                            string strText = "设置解锁失败" + "\t" + resp.errorText;

                            SetCurrentStatus(strText);
                        }
                        else
                        {
                            string strText = "设置解锁成功" + "\t" + resp.errorText;

                            SetCurrentStatus(strText);
                        }
                        // Both outcomes trigger RefreshDeviceParams, so the whole parameter view
                        // is reloaded after an unlock attempt, whether it worked or not.
                        RefreshDeviceParams();
                    }
                    break;

                //偏移系数
                case ENUM_COMMAND_MS10.GET_EPCALIBSEG:
                    {
                        if (resp.errorCode != 0)
                        {
                            SetCurrentStatus("读取自定义标定分段点失败" + "\t" + resp.errorText);
                            break;
                        }
                        SetCurrentStatus("读取自定义标定分段点成功" + "\t" + resp.errorText);

                        // When the keep box is checked, the device values are discarded and the
                        // user's table edits survive. The read still counts as successful in the
                        // status line.
                        if (!checkBoxKeepCoffs.Checked)
                        {
                            for (int x = 0; x < resp.data.Count; x ++ )
                            {
                                // Each register is an unsigned value in hundredths: 1250 shows
                                // 12.5. Register x goes to box x, so a response longer than
                                // arrayEpCalibSeg throws.
                                UInt16 t = resp.data[x].USHORT16_0;
                                float f = (float)((float)t / 100.0);
                                arrayEpCalibSeg[x].Text = f.ToString();
                            }
                        }else{
                            // This notice appears on every segment read while the box is checked,
                            // including the automatic re-read after a write.
                            MessageBox.Show("已选中【不更新表格中的数据】， 所以从传感器读取的自定义标定分段点不更新在表格中");
                        }
                    }
                    break;
                case ENUM_COMMAND_MS10.SET_EPCALIBSEG:
                    {
                        if (resp.errorCode != 0)
                        {
                            SetCurrentStatus("设置自定义标定分段点失败" + "\t" + resp.errorText);
                        }
                        else
                        {
                            MessageBox.Show("设置自定义标定分段点成功" + "\t");
                            SetCurrentStatus("设置自定义标定分段点成功" + "\t" + resp.errorText);

                        }
                        // Both tables are re-read because segment points and coefficients are
                        // shown together. After a write, either one may no longer match the other.
                        GetEpsilonCalibSeg();
                        GetEpsilonCalibSegCoff();
                    }
                    break;
                case ENUM_COMMAND_MS10.GET_EPCALIBSEGCOFF:
                    {
                        if (resp.errorCode != 0)
                        {
                            SetCurrentStatus("读取自定义标定分段系数失败" + "\t" + resp.errorText);
                            break;
                        }
                        SetCurrentStatus("读取自定义标定分系数成功" + "\t" + resp.errorText);

                        if (!checkBoxKeepCoffs.Checked)
                        {
                            // Each coefficient is a 32-bit float spread over two registers, so the
                            // loop steps by two. An odd register count would make the x+1 access
                            // throw.
                            for (int x = 0; x < resp.data.Count; x += 2)
                            {
                                DataUnion c = new DataUnion();
                                c.UBYTE8_0 = resp.data[x].UBYTE8_0;
                                c.UBYTE8_1 = resp.data[x].UBYTE8_1;
                                c.UBYTE8_2 = resp.data[x+1].UBYTE8_0;
                                // Bytes 0 and 1 come from the first register and bytes 2 and 3
                                // from the second. Float0 then reads the four bytes in DataUnion's
                                // own layout.
                                c.UBYTE8_3 = resp.data[x+1].UBYTE8_1;

                                // Eight registers, or four floats, fill one row. x / 8 picks the
                                // row and (x % 8) / 2 picks the column. For example, x = 10 goes
                                // to row 1, column 1.
                                TextBox tb = arrayEpCalibSegCoff[x / 8][x % 8/2];
                                tb.Text = c.Float0.ToString();
                            }
                        }else{
                            MessageBox.Show("已选中【不更新表格中的数据】， 所以从传感器读取的自定义标定分系数不更新在表格中");
                        }
                    }
                    break;
                case ENUM_COMMAND_MS10.SET_EPCALIBSEGCOFF:
                    {
                        if (resp.errorCode != 0)
                        {
                            // Unlike most write failures, this dialog omits the device's error
                            // text. Only the status line carries it.
                            MessageBox.Show("设置自定义标定分系数失败" + "\t");
                            SetCurrentStatus("设置自定义标定分系数失败" + "\t" + resp.errorText);
                        }
                        else
                        {
                            MessageBox.Show("设置自定义标定分系数成功" + "\t");
                            SetCurrentStatus("设置自定义标定分系数成功" + "\t" + resp.errorText);

                        }
                        // This re-reads the same pair as the segment write, so the segment and
                        // coefficient tables are reloaded together.
                        GetEpsilonCalibSeg();
                        GetEpsilonCalibSegCoff();
                    }
                    break;

                //温度校准
                case ENUM_COMMAND_MS10.GET_TEMPCALIB:
                    {
                        if (resp.errorCode != 0)
                        {
                            SetCurrentStatus("读取温度校准失败" + "\t" + resp.errorText);
                            break;
                        }
                        // The calibration value is a signed number in hundredths with two fixed
                        // decimals: -125 shows "-1.25" and 300 shows "3.00".
                        Int16 t = resp.data[0].SHORT16_0;

                        float f = (float)((float)t / 100.0);
                        textBoxTempCalib.Text = f.ToString("0.00");

                        SetCurrentStatus("读取温度校准成功" + "\t" + resp.errorText);
                    }
                    break;
                case ENUM_COMMAND_MS10.SET_TEMPCALIB:
                    {
                        if (resp.errorCode != 0)
                        {
                            string strText = "设置温度校准失败" + "\t" + resp.errorText;

                            MessageBox.Show(strText);
                            SetCurrentStatus(strText);
                        }
                        else
                        {
                            string strText = "设置温度校准成功" + "\t" + resp.errorText;
                            MessageBox.Show(strText);
                            SetCurrentStatus(strText);
                        }
                        // The temperature calibration is re-read on both outcomes, so the box
                        // drops unsent edits and shows the stored value.
                        GetTempCalib();
                    }
                    break;


                //传感器类型
                case ENUM_COMMAND_MS10.GET_SENSORTYPE:
                    {
                        if (resp.errorCode != 0)
                        {
                            SetCurrentStatus("读取传感器类型失败" + "\t" + resp.errorText);
                            break;
                        }
                        SetCurrentStatus("读取传感器类型成功" + "\t" + resp.errorText);

                        UInt16 t = resp.data[0].USHORT16_0;
                        // As in the other combo cases, the unsigned register is widened to int so
                        // that it matches the bound int values.
                        comboBoxSensorType.SelectedValue = (int)t;


                    }
                    break;
                case ENUM_COMMAND_MS10.SET_SENSORTYPE:
                    {
                        if (resp.errorCode != 0)
                        {
                            string strText = "设置传感器类型失败" + "\t" + resp.errorText;

                            MessageBox.Show(strText);
                            SetCurrentStatus(strText);
                        }
                        else
                        {
                            string strText = "设置传感器类型成功" + "\t" + resp.errorText;

                            MessageBox.Show(strText);
                            SetCurrentStatus(strText);
                        }
                        GetSensorType();
                    }
                    break;


                //输出类型
                case ENUM_COMMAND_MS10.GET_OUTPUTTYPE:
                    {
                        if (resp.errorCode != 0)
                        {
                            SetCurrentStatus("读取输出类型失败" + "\t" + resp.errorText);
                            break;
                        }
                        SetCurrentStatus("读取输出类型成功" + "\t" + resp.errorText);

                        // The output type both selects the combo entry and decides which group of
                        // range spin boxes the user may edit.
                        UInt16 t = resp.data[0].USHORT16_0;
                        comboBoxOutputType.SelectedValue = (int)t;
                        
                        //动态刷新
                        if ( t == MS10DataModel.CONST_OUTPUTTYPE_U || t == MS10DataModel.CONST_OUTPUTTYPE_U_RS485)
                        {
                            // Voltage outputs, alone or with RS485, enable the four voltage spin
                            // boxes and disable the current ones.
                            nudVLOT.Enabled = true;
                            nudVHIT.Enabled = true;
                            nudVLOM.Enabled = true;
                            nudVHIM.Enabled = true;

                            nudILOT.Enabled = false;
                            nudIHIT.Enabled = false;
                            nudILOM.Enabled = false;
                            nudIHIM.Enabled = false;
                        }
                        // Current outputs enable the four current spin boxes and disable the
                        // voltage ones.
                        if (t == MS10DataModel.CONST_OUTPUTTYPE_I || t == MS10DataModel.CONST_OUTPUTTYPE_I_RS485)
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
                        // Pure RS485 has no analog range, so all eight boxes are disabled. A code
                        // outside these five leaves the enabled states as they were.
                        if (t == MS10DataModel.CONST_OUTPUTTYPE_RS485)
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
                case ENUM_COMMAND_MS10.SET_OUTPUTTYPE:
                    {
                        if (resp.errorCode != 0)
                        {
                            string strText = "设置输出类型失败" + "\t" + resp.errorText;

                            MessageBox.Show(strText);
                            SetCurrentStatus(strText);
                        }
                        else
                        {
                            string strText = "设置输出类型成功" + "\t" + resp.errorText;

                            MessageBox.Show(strText);
                            SetCurrentStatus(strText);
                        }
                        // The follow-up read also re-runs the enable logic above, so the spin
                        // boxes match the type the device accepted.
                        GetOutputType();
                    }
                    break;


                //最大含水量
                case ENUM_COMMAND_MS10.GET_MSUPPERRANGE:
                    {
                        if (resp.errorCode != 0)
                        {
                            SetCurrentStatus("读取最大含水量失败" + "\t" + resp.errorText);
                            break;
                        }
                        SetCurrentStatus("读取最大含水量成功" + "\t" + resp.errorText);

                        UInt16 t = resp.data[0].USHORT16_0;
                        // The range code is written to the combo box as an int so that it matches
                        // the bound values.
                        comboBoxMSUpperRange.SelectedValue = (int)t;


                    }
                    break;
                case ENUM_COMMAND_MS10.SET_MSUPPERRANGE:
                    {
                        if (resp.errorCode != 0)
                        {
                            string strText = "设置最大含水量失败" + "\t" + resp.errorText;

                            MessageBox.Show(strText);
                            SetCurrentStatus(strText);
                        }
                        else
                        {
                            string strText = "设置最大含水量成功" + "\t" + resp.errorText;

                            MessageBox.Show(strText);
                            SetCurrentStatus(strText);
                        }
                        // The upper range is re-read on both outcomes, so the combo box shows the
                        // device's current value.
                        GetMSUpperRange();
                    }
                    break;

                //最大电导率
                case ENUM_COMMAND_MS10.GET_ECUPPERRANGE:
                    {
                        if (resp.errorCode != 0)
                        {
                            SetCurrentStatus("读取最大电导率失败" + "\t" + resp.errorText);
                            break;
                        }
                        SetCurrentStatus("读取最大电导率成功" + "\t" + resp.errorText);

                        UInt16 t = resp.data[0].USHORT16_0;
                        comboBoxECUpperRange.SelectedValue = (int)t;


                    }
                    break;
                case ENUM_COMMAND_MS10.SET_ECUPPERRANGE:
                    {
                        if (resp.errorCode != 0)
                        {
                            string strText = "设置最大电导率失败" + "\t" + resp.errorText;

                            MessageBox.Show(strText);
                            SetCurrentStatus(strText);
                        }
                        else
                        {
                            string strText = "设置最大电导率成功" + "\t" + resp.errorText;

                            MessageBox.Show(strText);
                            SetCurrentStatus(strText);
                        }
                        // The electrical conductivity range is re-read after the write, whatever
                        // the result.
                        GetECUpperRange();
                    }
                    break;


                //水分电导率补偿
                case ENUM_COMMAND_MS10.GET_VWCECCOMPENSATE:
                    {
                        if (resp.errorCode != 0)
                        {
                            SetCurrentStatus("读取水分电导率补偿失败" + "\t" + resp.errorText);
                            break;
                        }
                        SetCurrentStatus("读取水分电导率补偿成功" + "\t" + resp.errorText);

                        UInt16 t = resp.data[0].USHORT16_0;
                        // The compensation register is widened to int to match the combo box's
                        // bound values.
                        comboBoxVwcEcCompensate.SelectedValue = (int)t;
                    }
                    break;
                case ENUM_COMMAND_MS10.SET_VWCECCOMPENSATE:
                    {
                        if (resp.errorCode != 0)
                        {
                            string strText = "设置水分电导率补偿失败" + "\t" + resp.errorText;

                            MessageBox.Show(strText);
                            SetCurrentStatus(strText);
                        }
                        else
                        {
                            string strText = "设置水分电导率补偿成功" + "\t" + resp.errorText;

                            MessageBox.Show(strText);
                            SetCurrentStatus(strText);
                        }
                        GetVwcEcCompensate();
                    }
                    break;

                //温度传感器选择
                case ENUM_COMMAND_MS10.GET_TEMPSENSORSEL:
                    {
                        if (resp.errorCode != 0)
                        {
                            SetCurrentStatus("读取温度传感器选择失败" + "\t" + resp.errorText);
                            break;
                        }
                        SetCurrentStatus("读取温度传感器选择成功" + "\t" + resp.errorText);

                        UInt16 t = resp.data[0].USHORT16_0;
                        // The sensor selection is shown through its combo box's int values.
                        comboBoxTempSensorSel.SelectedValue = (int)t;
                    }
                    break;
                case ENUM_COMMAND_MS10.SET_TEMPSENSORSEL:
                    {
                        if (resp.errorCode != 0)
                        {
                            string strText = "设置温度传感器选择失败" + "\t" + resp.errorText;

                            MessageBox.Show(strText);
                            SetCurrentStatus(strText);
                        }
                        else
                        {
                            string strText = "设置温度传感器选择成功" + "\t" + resp.errorText;

                            MessageBox.Show(strText);
                            SetCurrentStatus(strText);
                        }
                        GetTempSensorSel();
                    }
                    break;


                //工厂原始AD
                case ENUM_COMMAND_MS10.GET_FACTORYRAWAD:
                    {
                        if (resp.errorCode != 0)
                        {
                            SetCurrentStatus("读取工厂原始AD失败" + "\t" + resp.errorText);
                            break;
                        }
                        SetCurrentStatus("读取工厂原始AD成功" + "\t" + resp.errorText);
                        // Both raw factory AD values are unsigned and shown unscaled. Register 0
                        // is for water and register 1 for electrical conductivity.
                        UInt16 t = resp.data[0].USHORT16_0;
                        textBoxFactoryRawAD.Text= t.ToString();
                        t = resp.data[1].USHORT16_0;
                        textBoxECFactoryRawAD.Text = t.ToString();
                    }
                    break;

                //空气标定
                case ENUM_COMMAND_MS10.GET_ENGCALIBAIR:
                    {
                        if (resp.errorCode != 0)
                        {
                            SetCurrentStatus("读取空气标定失败" + "\t" + resp.errorText);
                            break;
                        }
                        UInt16 t = resp.data[0].USHORT16_0;
                        textBoxCalibAir.Text = t.ToString();

                        // Both bounds are inclusive. A value at FACTORY_AD_AIR_LOW or
                        // FACTORY_AD_AIR_HIGH counts as normal. Yellow marks a value outside that
                        // window, and white clears a mark left by an earlier read.
                        if (t > MS10DataModel.FACTORY_AD_AIR_HIGH || t < MS10DataModel.FACTORY_AD_AIR_LOW)
                            textBoxCalibAir.BackColor = System.Drawing.Color.Yellow;
                        else
                            textBoxCalibAir.BackColor = System.Drawing.Color.White;

                        SetCurrentStatus("读取空气标定成功" + "\t" + resp.errorText);
                    }
                    break;
                case ENUM_COMMAND_MS10.SET_ENGCALIBAIR:
                    {
                        if (resp.errorCode != 0)
                        {
                            string strText = "设置空气标定失败" + "\t" + resp.errorText;

                            MessageBox.Show(strText);
                            SetCurrentStatus(strText);
                        }
                        else
                        {
                            string strText = "设置空气标定成功" + "\t" + resp.errorText;

                            MessageBox.Show(strText);
                            SetCurrentStatus(strText);
                        }
                        // The air calibration is re-read after the write, which also re-runs the
                        // window check and its colour.
                        GetCalibAir();
                    }
                    break;

                //水标定
                case ENUM_COMMAND_MS10.GET_ENGCALIBWATER:
                    {
                        if (resp.errorCode != 0)
                        {
                            SetCurrentStatus("读取纯水标定失败" + "\t" + resp.errorText);
                            break;
                        }
                        UInt16 t = resp.data[0].USHORT16_0;
                        textBoxCalibWater.Text = t.ToString();

                        // The same inclusive window check as for air, using the water bounds.
                        if (t > MS10DataModel.FACTORY_AD_WATER_HIGH || t < MS10DataModel.FACTORY_AD_WATER_LOW)
                            textBoxCalibWater.BackColor = System.Drawing.Color.Yellow;
                        else
                            textBoxCalibWater.BackColor = System.Drawing.Color.White;

                        SetCurrentStatus("读取纯水标定成功" + "\t" + resp.errorText);
                    }
                    break;
                case ENUM_COMMAND_MS10.SET_ENGCALIBWATER:
                    {
                        if (resp.errorCode != 0)
                        {
                            string strText = "设置纯水标定失败" + "\t" + resp.errorText;

                            MessageBox.Show(strText);
                            SetCurrentStatus(strText);
                        }
                        else
                        {
                            string strText = "设置纯水标定成功" + "\t" + resp.errorText;

                            MessageBox.Show(strText);
                            SetCurrentStatus(strText);
                        }
                        // The water calibration is re-read after the write, refreshing both the
                        // value and its colour.
                        GetCalibWater();
                    }
                    break;


                //EC标定
                case ENUM_COMMAND_MS10.SET_ECCALIB:
                    {
                        if (resp.errorCode != 0)
                        {
                            string strText = "设置EC标定失败" + "\t" + resp.errorText;

                            MessageBox.Show(strText);
                            SetCurrentStatus(strText);
                        }
                        else
                        {
                            string strText = "设置EC标定成功" + "\t" + resp.errorText;

                            MessageBox.Show(strText);
                            SetCurrentStatus(strText);
                        }
                        // A successful or failed EC calibration is followed by a read that
                        // refreshes both calibration boxes.
                        GetECCalib();
                    }
                    break;

                //EC校准值
                case ENUM_COMMAND_MS10.GET_ECCALIB:
                    {
                        if (resp.errorCode != 0)
                        {
                            SetCurrentStatus("读取EC校准值失败" + "\t" + resp.errorText);
                            break;
                        }
                        // Two signed words are read: register 0 fills the first box and register 1
                        // the second. A negative value keeps its sign.
                        Int16 a = resp.data[0].SHORT16_0;
                        textBoxECCalib0.Text = a.ToString();

                        Int16 b = resp.data[1].SHORT16_0;
                        textBoxECCalib3.Text = b.ToString();

                        SetCurrentStatus("读取EC校准值成功" + "\t" + resp.errorText);

                    }
                    break;

                //通信配置
                case ENUM_COMMAND_MS10.GET_USART:
                    {
                        if (resp.errorCode != 0)
                        {
                            SetCurrentStatus("读取通信配置失败" + "\t" + resp.errorText);
                            break;
                        }
                        SetCurrentStatus("读取通信配置成功");

                        // The buffer has one spare slot beyond the serial block's register count.
                        // Any words the response does not carry stay zero.
                        Int16[] arrData = new Int16[MS10DataModel.MBR_USART_NUM + 1];

                        {
                            IList<DataUnion> li = resp.data;
                            int u;
                            for (u = 0; u < li.Count; u++)
                            {
                                DataUnion d = li[u];
                                arrData[u] = d.SHORT16_0;
                            }
                        }

                        // The words are used in a fixed order: address, baud rate, protocol,
                        // parity, data bits, stop bits, response delay and active output interval.
                        // The address, delay and interval go to text boxes, and the rest select
                        // combo entries by int value.
                        textBoxUsartAddress.Text = arrData[0].ToString();
                        comboBoxUsartBaudrate.SelectedValue = (int)arrData[1];
                        comboBoxUsartProtocol.SelectedValue = (int)arrData[2];
                        comboBoxUsartParity.SelectedValue = (int)arrData[3];
                        comboBoxUsartDataBits.SelectedValue = (int)arrData[4];
                        comboBoxUsartStopBits.SelectedValue = (int)arrData[5];
                        textBoxUsartResponseDelay.Text = arrData[6].ToString();
                        textBoxUsartActiveOutputInterval.Text = arrData[7].ToString();

                        break;
                    }
                case ENUM_COMMAND_MS10.SET_USART:
                    {
                        if (resp.errorCode != 0)
                        {
                            string strText = "设置串口通信参数失败" + "\t" + resp.errorText;

                            MessageBox.Show(strText);
                            SetCurrentStatus(strText);
                        }
                        else
                        {
                            string strText = "设置串口通信参数成功" + "\t" + resp.errorText;

                            MessageBox.Show(strText);
                            SetCurrentStatus(strText);
                        }
                        // The serial settings are re-read after the write. The summary built by
                        // setCommParams comes from deviceCommParams, so this read does not update
                        // it.
                        GetUsart();
                    }
                    break;

                //校准数据
                case ENUM_COMMAND_MS10.GET_DACCALIB:
                    {
                        if (resp.errorCode != 0)
                        {
                            SetCurrentStatus("读取输出校准数据失败" + "\t" + resp.errorText);
                            break;
                        }
                        SetCurrentStatus("读取输出校准数据成功" + "\t" + resp.errorText);

                        {
                            // Register u fills spin box u, so the response must not be longer than
                            // arrayNudDacCalib. Setting NumericUpDown.Value outside Minimum to
                            // Maximum throws ArgumentOutOfRangeException, so the range set when
                            // the version is read bounds what is accepted here.
                            IList<DataUnion> li = resp.data;
                            int u;
                            for (u = 0; u < li.Count; u++)
                            {
                                DataUnion d = li[u];
                                UInt16 t = d.USHORT16_0;

                                arrayNudDacCalib[u].Value = t;
                            }
                        }
                        // The flag is raised only after every spin box holds a device value.
                        IsSpinProcessed = true;
                        break;
                    }
                case ENUM_COMMAND_MS10.SET_DACCALIB:
                    {
                        if (resp.errorCode != 0)
                        {
                            string strText = "设置输出校准数据失败" + "\t" + resp.errorText;

                            MessageBox.Show(strText);
                            SetCurrentStatus(strText);
                        }
                        else
                        {
                            string strText = "设置输出校准数据成功" + "\t" + resp.errorText;
                            SetCurrentStatus(strText);
                            // A successful write shows no dialog, only status, and raises the
                            // flag. A failure shows a dialog and leaves the flag alone.
                            IsSpinProcessed = true;
                        }
                        // The calibration is re-read in both cases, so the spin boxes show the
                        // stored values, which also sets the flag again on a successful read.
                        GetDacCalib();
                    }
                    break;
                case ENUM_COMMAND_MS10.GET_DACMODE:
                    {
                        if (resp.errorCode != 0)
                        {
                            SetCurrentStatus("读取DAC输出模式失败" + "\t" + resp.errorText);
                            break;
                        }
                        SetCurrentStatus("读取DAC输出模式成功" + "\t" + resp.errorText);

                        IList<DataUnion> rd = resp.data;
                        UInt16 t = rd[0].USHORT16_0;
                        // Exactly one of the three buttons turns green. Any code other than MAX or
                        // MIN is shown as normal mode.
                        if (t == MS10DataModel.CONST_DACMODE_MAX)
                        {
                            buttonDacModeMax.BackColor = System.Drawing.Color.Green;
                            buttonDacModeMin.BackColor = System.Drawing.Color.Gray;
                            buttonDacModeNormal.BackColor = System.Drawing.Color.Gray;
                        }
                        else if (t == MS10DataModel.CONST_DACMODE_MIN)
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
                case ENUM_COMMAND_MS10.SET_DACMODE:
                    {
                        if (resp.errorCode != 0)
                        {
                            string strText = "设置DAC输出模式失败" + "\t" + resp.errorText;

                            MessageBox.Show(strText);
                            SetCurrentStatus(strText);
                        }
                        else
                        {
                            // A successful mode change is reported only in the status line,
                            // without a dialog.
                            string strText = "设置DAC输出模式成功" + "\t" + resp.errorText;

                            SetCurrentStatus(strText);
                        }
                        // The mode is re-read on both outcomes, so the button colours follow the
                        // device's real mode.
                        GetDacMode();
                    }
                    break;

                //工厂原始AD
                case ENUM_COMMAND_MS10.SET_FACTORYRAWAD:
                    // This command has no screen effect beyond the status colour set before the
                    // switch.
                    break;
            }
        }

        /// <summary>
        /// setCommParams builds the connection summary from deviceCommParams. Each numeric setting
        /// is turned into its display name by a search of the matching Constant table.
        /// </summary>
        private void setCommParams()
        {
            // A cast to byte keeps only the low eight bits of an integer address in an unchecked
            // context, so 300 would show as 44.
            byte bAddress = (byte)deviceCommParams.modbusAddress;
            string strComm = deviceCommParams.commPort;

            // di starts null. If the baud rate table is empty, reading di.name after its loop
            // throws NullReferenceException.
            DataItem di=null;
            int i;

            // Each search is linear and breaks on the first entry whose value equals the setting.
            // If nothing matches, di is left on the last entry examined, and that entry's name is
            // used.
            for (i = 0; i < Constant.commBaudrate.Count; i++)
            {
                di = (DataItem)Constant.commBaudrate[i];
                if (di.value == deviceCommParams.commBaudrate)
                    break;
            }
            string strBaud = di.name;

            for (i = 0; i < Constant.commProtocol.Count; i++)
            {
                di = (DataItem)Constant.commProtocol[i];
                if (di.value == deviceCommParams.commProtocol)
                    break;
            }
            string strProtocol = di.name;

            for (i = 0; i < Constant.commDatabits.Count; i++)
            {
                di = (DataItem)Constant.commDatabits[i];
                if (di.value == deviceCommParams.commDatabits)
                    break;
            }
            string strDatabits = di.name;

            for (i = 0; i < Constant.commParity.Count; i++)
            {
                di = (DataItem)Constant.commParity[i];
                // Parity and stop bits are cast to int before comparison, so their stored values
                // are compared by number against the table values.
                if (di.value == (int)deviceCommParams.commParity)
                    break;
            }
            string strParity = di.name;

            for (i = 0; i < Constant.commStopbits.Count; i++)
            {
                di = (DataItem)Constant.commStopbits[i];
                if (di.value == (int)deviceCommParams.commStopbits)
                    break;
            }
            string strStopbits = di.name;

            // The summary order is address, protocol, port, baud rate, data bits, parity and stop
            // bits. The data-bit and stop-bit fields are followed by fixed labels in the format
            // string.
            String strText = String.Format("设备地址:{0} 协议:{1} {2},{3},{4}数据位,{5},{6}停止位", bAddress, strProtocol, strComm, strBaud, strDatabits, strParity, strStopbits);
            textBoxCommParams.Text = strText;

        }

        private void buttonGetDeviceInfo_Click(object sender, EventArgs e)
        {
            // Without running communication, the user gets a notice and no request is sent.
            if (!IsRunning())
            {
                System.Windows.Forms.MessageBox.Show("尚未启动通信");
                return;
            }
            // The reply to this request comes back later through Message, which fills in the
            // device fields.
            GetDeviceInfo();
        }
    }
}
