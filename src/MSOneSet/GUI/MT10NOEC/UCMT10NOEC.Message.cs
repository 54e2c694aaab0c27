/*
 * Turns one device response into UI updates. Message reads the CommResponse carried by the event,
 * colours the status box by its error code, then branches on the command being answered. Read
 * branches decode the response's list of 16-bit registers into text boxes, combo boxes and spin
 * boxes: some values are scaled by 100, some words are split into high and low bytes, and some
 * register pairs are joined into floats. Write branches report the outcome in the status line,
 * most also in a message box, and most then start the matching read so the controls show what the
 * device now holds. Because it sets control properties directly, it must run on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Com.DrasaRen.MSOneSet.Common;

namespace Com.DrasaRen.MSOneSet.GUI.MT10NOEC
{
    public partial class UCMT10NOEC : UserControl, ICommController
    {
        /// <summary>
        /// 处理从通信线程发来的信号,进行UI更新
        /// </summary>
        /// <param name="e"></param>
        public void Message(MessageEventArgs e)
        {
            //接收当前执行结果的回报
            CommResponse commResponse = e.commRespose;
            // The raw command code is cast without a range check. A code with no matching case
            // below only gets the status colour, because the switch has no default branch.
            ENUM_COMMAND_MT10NOEC enumCmd = (ENUM_COMMAND_MT10NOEC)commResponse.command;
            // The colour is set for every response before the switch. Branches that return early
            // on error still leave the box red, and a zero error code always leaves it light
            // green.
            if (commResponse.errorCode != 0)
            {
                textBoxCurrentStatus.BackColor = Color.Red;
            }
            else
            {
                textBoxCurrentStatus.BackColor = Color.LightGreen;
            }

            switch (enumCmd)
            {
                #region GET_MEASVALUE
                case ENUM_COMMAND_MT10NOEC.GET_MEASVALUE:
                    // Each read branch checks the error code before touching data. A failed read
                    // returns at once, so the controls keep their previous values.
                    if (commResponse.errorCode != 0)
                    {
                        // Status messages join a fixed prefix and the device's error text with a
                        // tab. On success, the text after the tab is whatever errorText holds for
                        // a zero error code.
                        SetCurrentStatus("读取测量值失败\t" + commResponse.errorText);
                        return;
                    }
                    // Registers 0, 1 and 2 are signed values in hundredths. For example, a
                    // SHORT16_0 of 2345 shows as 23.45 and -50 shows as -0.5. Register 3 is not
                    // read here, and register 4 is shown unscaled.
                    short shortValue;
                    shortValue = commResponse.data[0].SHORT16_0;
                    // Dividing by the double 100d makes the result a double. Its text therefore
                    // follows double formatting in the current culture, including the decimal
                    // separator.
                    textBoxMSVTemp.Text = ((float)shortValue / 100d).ToString();

                    shortValue = commResponse.data[1].SHORT16_0;
                    textBoxVWC.Text = ((float)shortValue / 100d).ToString();

                    shortValue = commResponse.data[2].SHORT16_0;
                    textBoxEpsilon.Text = ((float)shortValue / 100d).ToString();

                    shortValue = commResponse.data[4].SHORT16_0;
                    // The raw reading is shown as a whole count. The float cast does not change
                    // its text, so 1234 still shows as 1234.
                    textBoxRawADC.Text = ((float)shortValue).ToString();
                    SetCurrentStatus("读取测量值成功\t" + commResponse.errorText);
                    return;
                #endregion
                #region GET_SOILTYPE
                case ENUM_COMMAND_MT10NOEC.GET_SOILTYPE:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取土壤类型失败\t" + commResponse.errorText);
                        return;
                    }
                    ushort soilType;
                    soilType = commResponse.data[0].USHORT16_0;
                    // The register is cast to int before it is assigned to SelectedValue. The
                    // combo box matches values by comparing boxed objects, and a boxed ushort does
                    // not equal a boxed int holding the same number.
                    comboBoxSoilType.SelectedValue = (int)soilType;
                    SetCurrentStatus("读取土壤类型成功\t" + commResponse.errorText);
                    return;
                #endregion
                #region SET_SOILTYPE
                case ENUM_COMMAND_MT10NOEC.SET_SOILTYPE:
                    if (commResponse.errorCode != 0)
                    {
                        string errorText = "设置土壤类型失败\t" + commResponse.errorText;
                        // MessageBox.Show is modal, so this call blocks until the user closes the
                        // box. The status line and the read-back that follow run only after that.
                        MessageBox.Show(errorText);
                        SetCurrentStatus(errorText);
                    }
                    else
                    {
                        string str = "设置土壤类型成功\t" + commResponse.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    // The soil type is read back after both success and failure. This way the
                    // combo box is brought back in line with the device even when the write was
                    // rejected.
                    GetSoilType();
                    return;
                #endregion
                #region GET_AQPARAMTYPE
                case ENUM_COMMAND_MT10NOEC.GET_AQPARAMTYPE:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取土壤类型失败\t" + commResponse.errorText);
                        return;
                    }
                    ushort aQParam;
                    aQParam = commResponse.data[0].USHORT16_0;
                    // Two registers fill two combo boxes: register 0 drives comboBoxAQParam0 and
                    // register 1 drives comboBoxAQParam1. Both use the same int cast as the other
                    // combo boxes.
                    comboBoxAQParam0.SelectedValue = (int)aQParam;
                    aQParam = commResponse.data[1].USHORT16_0;
                    comboBoxAQParam1.SelectedValue = (int)aQParam;
                    SetCurrentStatus("读取输出配置成功\t" + commResponse.errorText);
                    return;
                #endregion
                #region SET_AQPARAMTYPE
                case ENUM_COMMAND_MT10NOEC.SET_AQPARAMTYPE:
                    if (commResponse.errorCode != 0)
                    {
                        string errorText = "设置输出配置失败\t" + commResponse.errorText;
                        MessageBox.Show(errorText);
                        SetCurrentStatus(errorText);
                    }
                    else
                    {
                        string str = "设置输出配置成功\t" + commResponse.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    // As with the soil type, the output configuration is re-read whatever the
                    // write's outcome.
                    GetAQParamType();
                    return;
                #endregion
                #region GET_ENGCALIBAIR
                case ENUM_COMMAND_MT10NOEC.GET_ENGCALIBAIR:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取空气标定失败\t" + commResponse.errorText);
                        return;
                    }
                    ushort shortCalAir;
                    shortCalAir = commResponse.data[0].USHORT16_0;
                    textBoxCalibAir.Text = shortCalAir.ToString();
                    // The check uses strict comparisons, so a value equal to either factory bound
                    // counts as in range and gets a white background. Only values outside the
                    // bounds are flagged yellow. The number itself is shown in every case.
                    if (shortCalAir > MT10NOECDataModel.FACTORY_AD_AIR_HIGH ||
                        shortCalAir < MT10NOECDataModel.FACTORY_AD_AIR_LOW)
                    {
                        textBoxCalibAir.BackColor = Color.Yellow;
                    }
                    else
                    {
                        textBoxCalibAir.BackColor = Color.White;
                    }
                    SetCurrentStatus("读取空气标定成功\t" + commResponse.errorText);
                    return;
                #endregion
                #region SET_ENGCALIBAIR
                case ENUM_COMMAND_MT10NOEC.SET_ENGCALIBAIR:
                    if (commResponse.errorCode != 0)
                    {
                        string errorText = "设置空气标定失败\t" + commResponse.errorText;
                        MessageBox.Show(errorText);
                        SetCurrentStatus(errorText);
                    }
                    else
                    {
                        string str = "设置空气标定成功\t" + commResponse.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    GetCalibAir();
                    return;
                #endregion
                #region GET_ENGCALIBWATER
                case ENUM_COMMAND_MT10NOEC.GET_ENGCALIBWATER:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取纯水标定失败\t" + commResponse.errorText);
                        return;
                    }
                    ushort shortCalWater;
                    shortCalWater = commResponse.data[0].USHORT16_0;
                    textBoxCalibWater.Text = shortCalWater.ToString();
                    // Same rule as the air value, using the water bounds. A value exactly at
                    // FACTORY_AD_WATER_LOW or FACTORY_AD_WATER_HIGH stays white.
                    if (shortCalWater > MT10NOECDataModel.FACTORY_AD_WATER_HIGH ||
                        shortCalWater < MT10NOECDataModel.FACTORY_AD_WATER_LOW)
                    {
                        textBoxCalibWater.BackColor = Color.Yellow;
                    }
                    else
                    {
                        textBoxCalibWater.BackColor = Color.White;
                    }
                    SetCurrentStatus("读取纯水标定成功\t" + commResponse.errorText);
                    return;
                #endregion
                #region SET_ENGCALIBWATER
                case ENUM_COMMAND_MT10NOEC.SET_ENGCALIBWATER:
                    if (commResponse.errorCode != 0)
                    {
                        string errorText = "设置纯水标定失败\t" + commResponse.errorText;
                        MessageBox.Show(errorText);
                        SetCurrentStatus(errorText);
                    }
                    else
                    {
                        string str = "设置纯水标定成功\t" + commResponse.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    GetCalibWater();
                    return;
                #endregion
                #region GET_SENSORTYPE
                case ENUM_COMMAND_MT10NOEC.GET_SENSORTYPE:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取传感器类型失败\t" + commResponse.errorText);
                        return;
                    }
                    else
                    {
                        // Here the success status is written before the register is read and the
                        // combo box updated. The measurement branch, by contrast, writes its
                        // success status after filling the controls.
                        SetCurrentStatus("读取传感器类型成功\t" + commResponse.errorText);
                    }
                    ushort sensorType;
                    sensorType = commResponse.data[0].USHORT16_0;
                    comboBoxSensorType.SelectedValue = (int)sensorType;
                    return;
                #endregion
                #region SET_SENSORTYPE
                case ENUM_COMMAND_MT10NOEC.SET_SENSORTYPE:
                    if (commResponse.errorCode != 0)
                    {
                        string errorText = "设置传感器类型失败\t" + commResponse.errorText;
                        MessageBox.Show(errorText);
                        SetCurrentStatus(errorText);
                    }
                    else
                    {
                        string str = "设置传感器类型成功\t" + commResponse.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    GetSensorType();
                    return;
                #endregion
                #region GET_OUTPUTTYPE
                case ENUM_COMMAND_MT10NOEC.GET_OUTPUTTYPE:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取输出类型失败\t" + commResponse.errorText);
                        return;
                    }
                    else
                    {
                        SetCurrentStatus("读取输出类型成功\t" + commResponse.errorText);
                    }
                    int outputType;
                    // The type is kept as an int so it can be compared directly with the
                    // output-type constants and assigned to SelectedValue without a cast.
                    outputType = commResponse.data[0].USHORT16_0;
                    comboBoxOutputType.SelectedValue = outputType;
                    // The three checks below are separate ifs, not else-ifs, and each one sets all
                    // eight spin boxes. A value that matches none of the constants leaves every
                    // spin box's Enabled state as it was before this response.
                    if (outputType == MT10NOECDataModel.CONST_OUTPUTTYPE_U ||
                        outputType == MT10NOECDataModel.CONST_OUTPUTTYPE_U_RS485)
                    {
                        // For the U and U_RS485 output types, the four nudV* boxes are enabled and
                        // the four nudI* boxes are disabled.
                        nudVLOT.Enabled = true;
                        nudVHIT.Enabled = true;
                        nudVLOM.Enabled = true;
                        nudVHIM.Enabled = true;
                        
                        nudILOT.Enabled = false ;
                        nudIHIT.Enabled = false ;
                        nudILOM.Enabled = false ;
                        nudIHIM.Enabled = false ;
                    }
                    if (outputType == MT10NOECDataModel.CONST_OUTPUTTYPE_I ||
                        outputType == MT10NOECDataModel.CONST_OUTPUTTYPE_I_RS485)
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
                    // The plain RS485 type disables all eight boxes.
                    if (outputType == MT10NOECDataModel.CONST_OUTPUTTYPE_RS485)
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
                    return;
                #endregion
                #region SET_OUTPUTTYPE
                case ENUM_COMMAND_MT10NOEC.SET_OUTPUTTYPE:
                    if (commResponse.errorCode != 0)
                    {
                        string errorText = "设置输出类型失败\t" + commResponse.errorText;
                        MessageBox.Show(errorText);
                        SetCurrentStatus(errorText);
                    }
                    else
                    {
                        string str = "设置输出类型成功\t" + commResponse.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    GetOutputType();
                    return;
                #endregion
                #region GET_MSUPPERRANGE
                case ENUM_COMMAND_MT10NOEC.GET_MSUPPERRANGE:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取最大含水量失败\t" + commResponse.errorText);
                        return;
                    }
                    SetCurrentStatus("读取最大含水量成功\t" + commResponse.errorText);
                    ushort msUpperRange;
                    msUpperRange = commResponse.data[0].USHORT16_0;
                    comboBoxMSUpperRange.SelectedValue = (int)msUpperRange;
                    return;
                #endregion
                #region SET_MSUPPERRANGE
                case ENUM_COMMAND_MT10NOEC.SET_MSUPPERRANGE:
                    if (commResponse.errorCode != 0)
                    {
                        string errorText = "设置最大含水量失败\t" + commResponse.errorText;
                        MessageBox.Show(errorText);
                        SetCurrentStatus(errorText);
                    }
                    else
                    {
                        string str = "设置最大含水量成功\t" + commResponse.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    return;
                #endregion
                #region GET_FACTORYRAWAD
                case ENUM_COMMAND_MT10NOEC.GET_FACTORYRAWAD:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取工厂原始AD失败\t" + commResponse.errorText);
                        return;
                    }
                    SetCurrentStatus("读取工厂原始AD成功\t" + commResponse.errorText);
                    ushort factoryRawADWater;
                    // Two unsigned registers go to two text boxes: register 0 to
                    // textBoxFactoryRawAD and register 1 to textBoxECFactoryRawAD. The same local
                    // variable is reused for both.
                    factoryRawADWater = commResponse.data[0].USHORT16_0;
                    textBoxFactoryRawAD.Text = factoryRawADWater.ToString();
                    factoryRawADWater = commResponse.data[1].USHORT16_0;
                    textBoxECFactoryRawAD.Text = factoryRawADWater.ToString();
                    return;
                #endregion
                #region GET_DEVICE_NAMEVERSION
                case ENUM_COMMAND_MT10NOEC.GET_DEVICE_NAMEVERSION:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取硬件版本信息失败\t" + commResponse.errorText);
                        return;
                    }
                    SetCurrentStatus("读取硬件版本信息成功");
                    // Each returned register is copied into values by position. The response must
                    // therefore hold no more entries than MBR_DEVICE_NAMEVERSION_NUM. Fewer
                    // entries leave the remaining slots at zero, and slots 0 to 3 are then read as
                    // series, number, hardware version and software version.
                    short[] values = new short[MT10NOECDataModel.MBR_DEVICE_NAMEVERSION_NUM];
                    IList<DataUnion> lst = commResponse.data;
                    for (int i = 0; i < lst.Count; i++)
                    {
                        DataUnion dataUnion = lst[i];
                        // SHORT16_0 is read as a signed value, so each word keeps its sign when
                        // copied.
                        values[i] = dataUnion.SHORT16_0;
                    }
                    short productSeries;
                    short productNumber;
                    short hardwareVer;
                    short softwareVer;
                    productSeries = values[0];
                    productNumber = values[1];
                    hardwareVer = values[2];
                    softwareVer = values[3];
                    string textDevice;
                    // The device gets a name only when both the series and the number match the
                    // model constants. Any other pair gives the fallback text, and the versions
                    // are appended either way. The number is switched on as a ushort, so a
                    // negative short compares as its two's-complement value; for example, -1
                    // compares as 65535.
                    if (productSeries == MT10NOECDataModel.MODULEINFO_PRODUCT_SERIES)
                    {
                        switch ((ushort)productNumber)
                        {
                            case MT10NOECDataModel.MODULEINFO_PRODUCT_NUMBER:
                                textDevice = Constant.CONST_DEVICE_MT10NOEC;
                                break;
                            default:
                                textDevice = "不可识别的设备";
                                break;
                        }
                    }
                    else
                    {
                        textDevice = "不可识别的设备";
                    }
                    textDevice += " ";
                    textDevice += "Ver";
                    string strTmp;
                    // Each version word holds the major part in its high byte and the minor part
                    // in its low byte. For example, hardwareVer 770 (0x0302) gives 770 / 256 = 3
                    // and 770 % 256 = 2. The text then becomes the name, then " Ver3.2 ", then the
                    // software version in the same form.
                    strTmp = String.Format("{0}.{1}",
                        (int)(hardwareVer / 256),
                        (int)(hardwareVer % 256));
                    textDevice += strTmp;
                    textDevice += " ";
                    strTmp = String.Format("{0}.{1}",
                        (int)(softwareVer / 256),
                        (int)(softwareVer % 256));
                    textDevice += strTmp;

                    // Only the spin-box step depends on the hardware major version: from major
                    // version 3 upward the calibration boxes step by 4, and below that by 1. Both
                    // branches set the same maximum of 4095. That maximum bounds any value later
                    // assigned to these boxes, including values from GET_DACCALIB.
                    if (hardwareVer / 256  >=  3 )
                    {
                        for (int i = 0; i < arrayNudDacCalib.Length; i++)
                        {
                            NumericUpDown nud;
                            nud = arrayNudDacCalib[i];
                            nud.Maximum = 4095;
                            nud.Increment = 4;
                        }
                    }
                    else
                    {
                        for (int i = 0; i < arrayNudDacCalib.Length; i++)
                        {
                            NumericUpDown nud;
                            nud = arrayNudDacCalib[i];
                            nud.Maximum = 4095;
                            nud.Increment = 1;
                        }
                    }
                    // The device text is written last, after the spin boxes have been adjusted.
                    textBoxDeviceInfo.Text = textDevice;
                    return;
                #endregion
                #region GET_MODINFO
                case ENUM_COMMAND_MT10NOEC.GET_MODINFO:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取系统信息失败\t" + commResponse.errorText);
                        return;
                    }
                    SetCurrentStatus("读取系统信息成功");
                    // The buffer has one slot more than MBR_D_MODINFO_NUM and is filled by
                    // position from the response. Only slots 0 to 3 are read below.
                    short[] valuesModinfo = new short[MT10NOECDataModel.MBR_D_MODINFO_NUM + 1];
                    IList<DataUnion> lstModinfo = commResponse.data;                    
                    for (int i = 0; i < lstModinfo.Count; i++)
                    {
                        DataUnion dataUnion = lstModinfo[i];
                        valuesModinfo[i] = dataUnion.SHORT16_0;
                    }
                    String strDate;
                    // Slot 0 is printed as it is, and slot 1 is split into high and low bytes. A
                    // slot 1 of 261 (0x0105) gives 1 and 5 as the second and third fields. Slot 2
                    // is split the same way for the time, so 2590 (0x0A1E) gives 10:30. No field
                    // is zero-padded.
                    strDate = String.Format("{0}-{1}-{2}",
                        valuesModinfo[0], (int)(valuesModinfo[1] / 256), valuesModinfo[1] % 256);
                    textBoxDeviceManuDate.Text = strDate;
                    strDate = String.Format("{0}:{1}",
                         (int)(valuesModinfo[2] / 256), valuesModinfo[2] % 256);
                    textBoxDeviceManuTime.Text = strDate;
                    short deviceSerNo;
                    // Slot 3 is shown in decimal as the serial number.
                    deviceSerNo = valuesModinfo[3];
                    textBoxDeviceSerNo.Text = deviceSerNo.ToString();
                    return;
                #endregion
                #region SET_MODINFO
                case ENUM_COMMAND_MT10NOEC.SET_MODINFO:
                    if (commResponse.errorCode != 0)
                    {
                        string errorText = "设置系统信息失败\t" + commResponse.errorText;
                        MessageBox.Show(errorText);
                        SetCurrentStatus(errorText);
                    }
                    else
                    {
                        string str = "设置系统信息成功\t" + commResponse.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    GetModInfo();
                    return;
                #endregion
                #region GET_USART
                case ENUM_COMMAND_MT10NOEC.GET_USART:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取通信配置失败\t" + commResponse.errorText);
                        return;
                    }
                    SetCurrentStatus("读取通信配置成功" );
                    // The buffer is one larger than MBR_USART_NUM and is filled by position from
                    // the response. The response length must not exceed that size, and slots 0 to
                    // 7 are read below.
                    short[] valuesUsart = new short[MT10NOECDataModel.MBR_USART_NUM + 1];
                    IList<DataUnion> lstUsart = commResponse.data;
                    for (int i = 0; i < lstUsart.Count; i++)
                    {
                        DataUnion dataUnion = lstUsart[i];
                        valuesUsart[i] = dataUnion.SHORT16_0;
                    }
                    textBoxUsartAddress.Text = valuesUsart[0].ToString();
                    // Slots 1 to 5 are codes matched against the combo boxes' values after an int
                    // cast. Slots 0, 6 and 7 are shown as plain numbers.
                    comboBoxUsartBaudrate.SelectedValue =(int)valuesUsart[1];
                    comboBoxUsartProtocol.SelectedValue = (int)valuesUsart[2];
                    comboBoxUsartParity.SelectedValue = (int)valuesUsart[3];
                    comboBoxUsartDataBits.SelectedValue = (int)valuesUsart[4];
                    comboBoxUsartStopBits.SelectedValue =(int)valuesUsart[5];
                    textBoxUsartResponseDelay.Text = valuesUsart[6].ToString();
                    textBoxUsartActiveOutputInterval.Text = valuesUsart[7].ToString();
                    return;
                #endregion
                #region SET_USART
                case ENUM_COMMAND_MT10NOEC.SET_USART:
                    if (commResponse.errorCode != 0)
                    {
                        string errorText = "设置串口通信参数失败\t" + commResponse.errorText;
                        MessageBox.Show(errorText);
                        SetCurrentStatus(errorText);
                    }
                    else
                    {
                        string str = "设置串口通信参数成功\t" + commResponse.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    GetUsart();
                    return;
                #endregion
                #region SET_DEBUGENABLE_PASSWORD
                case ENUM_COMMAND_MT10NOEC.SET_DEBUGENABLE_PASSWORD:
                    if (commResponse.errorCode != 0)
                    {
                        string errorText = "设置解锁失败\t" + commResponse.errorText;
                        SetCurrentStatus(errorText);
                    }
                    else
                    {
                        string str = "设置解锁成功\t" + commResponse.errorText;
                        SetCurrentStatus(str);
                    }
                    // The unlock result goes only to the status line, with no message box. The
                    // device parameters are refreshed whether or not the unlock succeeded.
                    RefreshDeviceParams();
                    return;
                #endregion
                #region  GET_DACCALIB
                case ENUM_COMMAND_MT10NOEC.GET_DACCALIB:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取输出校准数据失败\t" + commResponse.errorText);
                        return;
                    }
                    SetCurrentStatus("读取输出校准数据成功\t" + commResponse.errorText);
                    IList<DataUnion> lstDacCalib = commResponse.data;
                    // IsSpinProcessed is false while the loop writes the spin boxes and becomes
                    // true again once all are written. Register i goes to arrayNudDacCalib[i], so
                    // the response must not be longer than that array. Each value must also lie
                    // within the box's Minimum and Maximum, because NumericUpDown.Value throws
                    // ArgumentOutOfRangeException otherwise.
                    IsSpinProcessed = false;
                    for (int i = 0; i < lstDacCalib.Count; i++)
                    {
                        DataUnion dataUnion = lstDacCalib[i];
                        arrayNudDacCalib[i].Value =(Int32)dataUnion.USHORT16_0;
                    }
                    IsSpinProcessed = true;
                    return;
                #endregion
                #region SET_DACCALIB
                case ENUM_COMMAND_MT10NOEC.SET_DACCALIB:
                    if (commResponse.errorCode != 0)
                    {
                        string errorText = "设置输出校准数据失败\t" + commResponse.errorText;
                        MessageBox.Show(errorText);
                        SetCurrentStatus(errorText);
                    }
                    else
                    {
                        string str = "设置输出校准数据成功\t" + commResponse.errorText;
                        SetCurrentStatus(str);
                        // Only a successful write sets IsSpinProcessed to true here; on failure
                        // the flag keeps its current value. A success updates only the status
                        // line. Both paths read the calibration back.
                        IsSpinProcessed = true;
                    }
                    GetDacCalib();
                    return;
                #endregion
                #region GET_DACMODE
                case ENUM_COMMAND_MT10NOEC.GET_DACMODE:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取DAC输出模式失败\t" + commResponse.errorText);
                        return;
                    }
                    SetCurrentStatus("读取DAC输出模式成功\t" + commResponse.errorText);
                    IList<DataUnion> lstDacmode = commResponse.data;
                    ushort dacmode = lstDacmode[0].USHORT16_0;
                    // Any mode other than the MAX and MIN constants is shown as normal, so an
                    // unexpected value highlights the normal button. After each of the three
                    // branches, exactly one button is green.
                    if (dacmode == MT10NOECDataModel.CONST_DACMODE_MAX)
                    {
                        buttonDacModeMax.BackColor = Color.Green;
                        buttonDacModeMin.BackColor = Color.Gray;
                        buttonDacModeNormal.BackColor = Color.Gray;

                    }
                    else if (dacmode == MT10NOECDataModel.CONST_DACMODE_MIN)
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
                    return;
                #endregion
                #region SET_DACMODE
                // A successful mode change updates only the status line; a failure also opens a
                // message box. The mode is re-read in both cases so the buttons show the device's
                // state.
                case ENUM_COMMAND_MT10NOEC.SET_DACMODE:
                    if (commResponse.errorCode != 0)
                    {
                        string errorText = "设置DAC输出模式失败\t" + commResponse.errorText;
                        MessageBox.Show(errorText);
                        SetCurrentStatus(errorText);
                    }
                    else
                    {
                        string str = "设置DAC输出模式成功\t" + commResponse.errorText;
                        SetCurrentStatus(str);
                    }
                    GetDacMode();
                    return;
                #endregion
                #region GET_TEMPCALIB
                case ENUM_COMMAND_MT10NOEC.GET_TEMPCALIB:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取温度校准失败\t" + commResponse.errorText);
                        return;
                    }
                    short temp;
                    temp = commResponse.data[0].SHORT16_0;
                    float f;
                    // The signed register is in hundredths and is always formatted with two
                    // decimals. For example, 2534 shows as 25.34 and -5 shows as -0.05.
                    f = (float)(temp / 100.0);
                    textBoxTempCalib.Text = f.ToString("0.00");
                    SetCurrentStatus("读取温度校准成功\t" + commResponse.errorText);
                    return;
                #endregion
                #region  SET_TEMPCALIB
                case ENUM_COMMAND_MT10NOEC.SET_TEMPCALIB:
                    if (commResponse.errorCode != 0)
                    {
                        string errorText = "设置温度校准失败\t" + commResponse.errorText;
                        MessageBox.Show(errorText);
                        SetCurrentStatus(errorText);
                    }
                    else
                    {
                        string str = "设置温度校准成功\t" + commResponse.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    GetTempCalib();
                    return;
                #endregion
                #region GET_EPCALIBSEG
                case ENUM_COMMAND_MT10NOEC.GET_EPCALIBSEG:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取自定义标定分段点失败\t"+ commResponse.errorText);
                        return;
                    }
                    SetCurrentStatus("读取自定义标定分段点成功\t" + commResponse.errorText);
                    ushort EpCalibSeg;
                    // Each register i is an unsigned value in hundredths written to
                    // arrayEpCalibSeg[i]. For example, 1250 shows as 12.5, because no fixed format
                    // is applied. The response must not be longer than the array.
                    for (int i = 0; i < commResponse.data.Count; i++)
		            {
                        EpCalibSeg = commResponse.data[i].USHORT16_0;
                        float fEpCalibSeg;
                        fEpCalibSeg = (float)(EpCalibSeg / 100.0);
                        arrayEpCalibSeg[i].Text= fEpCalibSeg.ToString();
		            }
                    return;
                #endregion
                #region SET_EPCALIBSEG
                case ENUM_COMMAND_MT10NOEC.SET_EPCALIBSEG:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("设置自定义标定分段点失败\t" + commResponse.errorText);
                    }
                    else
                    {
                        MessageBox.Show("设置自定义标定分段点成功\t" );
                        SetCurrentStatus("设置自定义标定分段点成功\t" + commResponse.errorText);
                    }
                    // Setting the segment points reloads both the points and the coefficients. On
                    // failure no message box appears; only the status line reports it.
                    GetEpsilonCalibSeg();
                    GetEpsilonCalibSegCoff();
                    return;
                #endregion
                #region GET_EPCALIBSEGCOFF
                case ENUM_COMMAND_MT10NOEC.GET_EPCALIBSEGCOFF:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取自定义标定分段系数失败\t" + commResponse.errorText);
                        return;
                    }
                    SetCurrentStatus("读取自定义标定分系数成功\t" + commResponse.errorText);
                    // Each coefficient is a 32-bit float spread over two registers. Register i
                    // supplies bytes 0 and 1 and register i+1 supplies bytes 2 and 3 of a new
                    // DataUnion, whose Float0 is then shown. Because i+1 is read, the register
                    // count must be even.
                    for (int i = 0; i < commResponse.data.Count; i+=2 )
		            {
                        DataUnion dataUnion = new DataUnion();
                        dataUnion.UBYTE8_0 = commResponse.data[i].UBYTE8_0;
                        dataUnion.UBYTE8_1 = commResponse.data[i].UBYTE8_1;
                        dataUnion.UBYTE8_2 = commResponse.data[i + 1].UBYTE8_0;
                        dataUnion.UBYTE8_3 = commResponse.data[i + 1].UBYTE8_1;
                        // Eight registers make one row of four coefficients. Values i = 0, 2, 4
                        // and 6 fill arrayEpCalibSegCoff[0][0] to [0][3]. Then i = 8 starts row 1
                        // at [1][0], and i = 10 gives [1][1].
                        arrayEpCalibSegCoff[i/8][(i%8)/2].Text=dataUnion.Float0.ToString();
		            }
                    return;
                #endregion
                #region SET_EPCALIBSEGCOFF
                case ENUM_COMMAND_MT10NOEC.SET_EPCALIBSEGCOFF:
                    if (commResponse.errorCode != 0)
                    {
                        MessageBox.Show("设置自定义标定分系数失败\t");
                        SetCurrentStatus("设置自定义标定分系数失败\t" + commResponse.errorText);
                    }
                    else
                    {
                        MessageBox.Show("设置自定义标定分系数成功\t");
                        SetCurrentStatus("设置自定义标定分系数成功\t" + commResponse.errorText);
                    }
                    // Setting the coefficients reloads both points and coefficients, just as
                    // setting the points does. The message boxes here carry no error text; it goes
                    // only to the status line.
                    GetEpsilonCalibSeg();
                    GetEpsilonCalibSegCoff();
                    return;
                #endregion
                #region GET_ECUPPERRANGE
                case ENUM_COMMAND_MT10NOEC.GET_ECUPPERRANGE:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取最大电导率失败\t" + commResponse.errorText);
                        return;
                    }
                    SetCurrentStatus("读取最大电导率成功\t" +commResponse.errorText);
                    ushort  ECUpperRange;
                    ECUpperRange = commResponse.data[0].USHORT16_0;
                    // The upper range register selects its entry through the same int cast used
                    // for the other combo boxes.
                    comboBoxECUpperRange.SelectedValue = (int)ECUpperRange;
                    return;
                #endregion
                #region SET_ECUPPERRANGE
                case ENUM_COMMAND_MT10NOEC.SET_ECUPPERRANGE:
                    if (commResponse.errorCode != 0)
                    {
                        string errorText = "设置最大电导率失败\t" + commResponse.errorText;
                        MessageBox.Show(errorText);
                        SetCurrentStatus(errorText);
                    }
                    else
                    {
                        string str = "设置最大电导率成功\t" + commResponse.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    GetECUpperRange();
                    return;
                #endregion
                #region GET_VWCECCOMPENSATE
                case ENUM_COMMAND_MT10NOEC.GET_VWCECCOMPENSATE:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取水分电导率补偿失败\t" + commResponse.errorText);
                        return;
                    }
                    SetCurrentStatus("读取水分电导率补偿成功\t" + commResponse.errorText);
                    ushort VWCECCompensate;
                    VWCECCompensate = commResponse.data[0].USHORT16_0;
                    comboBoxVwcEcCompensate.SelectedValue = (int)VWCECCompensate;
                    return;
                #endregion
                #region SET_VWCECCOMPENSATE
                case ENUM_COMMAND_MT10NOEC.SET_VWCECCOMPENSATE:
                    if (commResponse.errorCode != 0)
                    {
                        string errorText = "设置水分电导率补偿失败\t" + commResponse.errorText;
                        MessageBox.Show(errorText);
                        SetCurrentStatus(errorText);
                    }
                    else
                    {
                        string str = "设置水分电导率补偿成功\t" + commResponse.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    GetVwcEcCompensate();
                    return;
                #endregion
                #region GET_TEMPSENSORSEL
                case ENUM_COMMAND_MT10NOEC.GET_TEMPSENSORSEL:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取温度传感器选择失败\t" + commResponse.errorText);
                        return;
                    }
                    SetCurrentStatus("读取温度传感器选择成功\t" + commResponse.errorText);
                    ushort TempSensorSel;
                    TempSensorSel = commResponse.data[0].USHORT16_0;
                    comboBoxTempSensorSel.SelectedValue = (int)TempSensorSel;
                    return;
                #endregion
                #region SET_TEMPSENSORSEL
                case ENUM_COMMAND_MT10NOEC.SET_TEMPSENSORSEL:
                    if (commResponse.errorCode != 0)
                    {
                        string errorText = "设置温度传感器选择失败\t" + commResponse.errorText;
                        MessageBox.Show(errorText);
                        SetCurrentStatus(errorText);
                    }
                    else
                    {
                        string str = "设置温度传感器选择成功\t" + commResponse.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    GetTempSensorSel();
                    return;
                #endregion
                #region SET_ECCALIB
                case ENUM_COMMAND_MT10NOEC.SET_ECCALIB:
                    if (commResponse.errorCode != 0)
                    {
                        string errorText = "设置EC标定失败\t" + commResponse.errorText;
                        MessageBox.Show(errorText);
                        SetCurrentStatus(errorText);
                    }
                    else
                    {
                        string str = "设置EC标定成功\t" + commResponse.errorText;
                        MessageBox.Show(str);
                        SetCurrentStatus(str);
                    }
                    // After an EC calibration write, whether it succeeded or failed, the two EC
                    // calibration values are read back.
                    GetECCalib();
                    return;
                #endregion
                #region GET_ECCALIB
                case ENUM_COMMAND_MT10NOEC.GET_ECCALIB:
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取EC校准值失败\t" + commResponse.errorText);
                        return;
                    }
                    short shortEcValue;
                    shortEcValue = commResponse.data[0].SHORT16_0;
                    // Registers 0 and 1 are signed values shown unscaled, in textBoxECCalib0 and
                    // textBoxECCalib3 respectively.
                    textBoxECCalib0.Text = shortEcValue.ToString();

                    shortEcValue = commResponse.data[1].SHORT16_0;
                    textBoxECCalib3.Text = shortEcValue.ToString();
                    SetCurrentStatus("读取测量值成功\t" + commResponse.errorText);
                    return;
                #endregion
            }
        }
    }
}
