/*
 * Turns entries in this control's text boxes and combo boxes into sensor calibration and
 * configuration requests, and queues each one on commService through AddUserRequest. Get handlers
 * queue a bare command number with no payload and no IsRunning check. Most setters first check
 * IsRunning and stop with a message if communication has not started. They then parse and validate
 * the input and pack it into 16-bit DataUnion words in req.data. Breakpoint tables must be in
 * range and strictly increasing, and each coefficient table entry is sent as a 32-bit float split
 * over two words. Each Set command number is one higher than its matching Get.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties;


namespace Com.DrasaRen.SensorOneSet.GUI.SlabSense
{
    public partial class UCSlabSense : UserControl, ICommController
    {
        /// <summary>
        /// Sends one temperature calibration word with command 256; a parse failure shows a message
        /// and queues nothing.
        /// </summary>
        private void SetTempCalib()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            float t = 0;
            try
            {
                // float.Parse uses the current culture, so the decimal separator follows the
                // system settings; empty text throws and lands in the catch.
                t = float.Parse(textBoxTempCalib.Text.Trim());
                // The value is scaled to hundredths and the ushort cast drops any fraction, so
                // 21.25 is sent as 2125.
                t = t * 100;
            }
            catch (Exception)
            {
                MessageBox.Show("温度校准输入错误");
                return;
            }

            CommRequest req = new CommRequest();
            req.command = 256;
            req.data.Add(new DataUnion() { USHORT16_0 = (ushort)t });
            commService.AddUserRequest(req);
        }

        #region 变量和状态

        /// <summary>
        /// ecUnit,ecpUnit,tdsUnit点击修改单位
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void labelECUnit_Click(object sender, EventArgs e)
        {
            // Clicking cycles ecUnit through US_CM, DS_M and MS_CM and back to US_CM; any other
            // current value restarts the cycle at US_CM.
            if (ecUnit == SlabSenseDataModel.ECUNIT_US_CM)
            {
                ecUnit = SlabSenseDataModel.ECUNIT_DS_M; //西门子/米
            }
            else if (ecUnit == SlabSenseDataModel.ECUNIT_DS_M)
            {
                ecUnit = SlabSenseDataModel.ECUNIT_MS_CM; //毫西门子/厘米
            }
            else
            {
                ecUnit = SlabSenseDataModel.ECUNIT_US_CM;//微西门子/厘米
            }
        }

        /// <summary>
        /// Keeps the same three-step cycle as labelECUnit_Click but on the separate ecpUnit field,
        /// so the two units change independently.
        /// </summary>
        private void labelECpUnit_Click(object sender, EventArgs e)
        {
            if (ecpUnit == SlabSenseDataModel.ECUNIT_US_CM)
            {
                ecpUnit = SlabSenseDataModel.ECUNIT_DS_M;//西门子/米
            }
            else if (ecpUnit == SlabSenseDataModel.ECUNIT_DS_M)
            {
                ecpUnit = SlabSenseDataModel.ECUNIT_MS_CM;//毫西门子/厘米
            }
            else
            {
                ecpUnit = SlabSenseDataModel.ECUNIT_US_CM;//微西门子/厘米
            }
        }

        /// <summary>
        /// Cycles tdsUnit through MG_L, PPM and PPT and back to MG_L; any unrecognised value resets
        /// it to MG_L.
        /// </summary>
        private void labelTDSUnit_Click(object sender, EventArgs e)
        {
            if (tdsUnit == SlabSenseDataModel.TDSUNIT_MG_L)
            {
                tdsUnit = SlabSenseDataModel.TDSUNIT_PPM;//ppm
            }
            else if (tdsUnit == SlabSenseDataModel.TDSUNIT_PPM)
            {
                tdsUnit = SlabSenseDataModel.TDSUNIT_PPT;//ppt
            }
            else
            {
                tdsUnit = SlabSenseDataModel.TDSUNIT_MG_L;//mg/l
            }
        }
        #endregion
        #region 介质介电常数协议接口
        /// <summary>
        /// Queues the breakpoint read (269) before the coefficient read (271), so the two requests
        /// reach the queue in that order.
        /// </summary>
        private void buttonGetVwcUdfCalib_Click(object sender, EventArgs e)
        {
            GetVwcUdfCalibDivEpsilon();
            GetVwcUdfCalibCoff();
        }

        private void GetVwcUdfCalibDivEpsilon()
        {
            CommRequest req = new CommRequest();
            req.command = 269;
            commService.AddUserRequest(req);
        }

        private void GetVwcUdfCalibCoff()
        {
            CommRequest req = new CommRequest();
            req.command = 271;
            commService.AddUserRequest(req);
        }

        private void buttonSetVwcUdfCalib_Click(object sender, EventArgs e)
        {
            // The breakpoints are queued before the coefficients. If the breakpoint validation
            // fails, it only shows a message, and the coefficient request is not attempted.
            if (SetVwcUdfCalibDivEpsilon())
                SetVwcUdfCalibCoff();
        }

        /// <summary>
        /// Validates every breakpoint box and sends them as command 270. It returns true only when
        /// the request was queued, which lets the Set click skip the coefficient write on failure.
        /// </summary>
        private bool SetVwcUdfCalibDivEpsilon()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return false;
            }

                 try
                {
                    CommRequest req = new CommRequest();
                    req.command = 270;

                    IList<DataUnion> data = req.data;

                    // Starting below zero lets a first value of 0 pass, while every later value
                    // must be strictly greater than the one before it. For example, 0, 5, 5 fails
                    // on the third entry.
                    float lastCheckValue = -1;
                    for (int i = 0; i < this.arrayVwcUdfCalibDivEpsilon.Length; i++ )
                    {
                        // A box that does not parse throws, and the catch below shows that
                        // exception's message and returns false, so no partial request is queued.
                        float valueTemp = float.Parse(arrayVwcUdfCalibDivEpsilon[i].Text.Trim());

                        if (valueTemp < 0)
                            throw  new Exception(ResourcesSlabSense.ResourceManager.GetString("VALIDATE_VWCUDFCALIBDIVEPSILON_GT_0Pt88"));

                        if (valueTemp > 81.88)
                            throw new Exception(ResourcesSlabSense.ResourceManager.GetString("VALIDATE_VWCUDFCALIBDIVEPSILON_LT_81Pt88"));

                        // Equal neighbours count as out of order, because only a strictly larger
                        // value updates lastCheckValue.
                        if (valueTemp > lastCheckValue)
                        {
                            lastCheckValue = valueTemp;
                        }
                        else
                        {
                            throw new Exception(ResourcesSlabSense.ResourceManager.GetString("VALIDATE_VWCUDFCALIBDIVEPSILON_DISORDER"));
                        }

                        // Each breakpoint is sent in hundredths and truncated, so 1.5 becomes 150
                        // and 12.25 becomes 1225.
                        ushort valueToWrite = (ushort)(valueTemp * 100.0);
                        data.Add(new DataUnion() { USHORT16_0 = valueToWrite });

                    }

                    // The request is queued only after every box has passed, and the first failing
                    // entry aborts the whole table.
                    commService.AddUserRequest(req);
                    return true;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    return false;
                }

        }

        private void SetVwcUdfCalibCoff()
        {

            // Unlike the breakpoint setter, this method does not check IsRunning. The Set click
            // calls it only after the breakpoints have been queued.
            try
            {
                CommRequest req = new CommRequest();
                req.command = 272;

                IList<DataUnion> data = req.data;

                // Reads the 4×4 coefficient grid row by row, giving 16 floats and 32 data words.
                for (int valueIndex = 0; valueIndex < 4; valueIndex++)
                {
                    for (int correctIndex = 0; correctIndex < 4; correctIndex++)
                    {
                        float valueTemp = float.Parse(arrayVwcUdfCalibCoff[valueIndex][correctIndex].Text.Trim());

                        // Copies the float into a DataUnion so that its four bytes can be read
                        // back individually.
                        byte b0, b1, b2, b3;
                        DataUnion v2b = new DataUnion();
                        v2b.Float0 = valueTemp;
                        b0 = v2b.UBYTE8_0;
                        b1 = v2b.UBYTE8_1;
                        b2 = v2b.UBYTE8_2;
                        b3 = v2b.UBYTE8_3;

                        // The first word carries bytes 0 and 1 of the float and the second word
                        // carries bytes 2 and 3, so the order of the two Add calls fixes the
                        // layout the device receives.
                        DataUnion valueToWrite = new DataUnion();
                        valueToWrite.UBYTE8_0 = b0;
                        valueToWrite.UBYTE8_1 = b1;
                        data.Add(valueToWrite);

                        valueToWrite = new DataUnion();
                        valueToWrite.UBYTE8_0 = b2;
                        valueToWrite.UBYTE8_1 = b3;
                        data.Add(valueToWrite);
                    }
                }

                commService.AddUserRequest(req);
            }
            catch (Exception ex)
            {
                // A parse error in any cell shows its message and drops the whole coefficient
                // request, even though the breakpoints have already been queued.
                MessageBox.Show(ex.Message);
            }
        }

        private void comboBoxSoilType_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Queues GetCalibAir and then GetCalibWater, in that order.
        /// </summary>
        private void buttonGetVWCCalib_Click(object sender, EventArgs e)
        {
            GetCalibAir();
            GetCalibWater();
        }
        #endregion
        #region 溶液中介电常数补偿接口
        private void buttonGetVwcEcCompensate_Click(object sender, EventArgs e)
        {
            GetVwcEcCompensate();
        }

        private void buttonSetVwcEcCompensate_Click(object sender, EventArgs e)
        {
            SetVwcEcCompensate();
        }

        /// <summary>
        /// Sends the selected compensation option as command 274 in one word.
        /// </summary>
        private void SetVwcEcCompensate()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest req = new CommRequest();
            req.command = 274;
            // SelectedValue must hold a boxed int for the unboxing cast; it is then narrowed to 16
            // bits.
            req.data.Add(new DataUnion() { USHORT16_0 = (ushort)((int)comboBoxVwcEcCompensate.SelectedValue) });
            commService.AddUserRequest(req);
        }

        /// <summary>
        /// Read counterpart of SetVwcEcCompensate; it is queued whether or not communication is
        /// running.
        /// </summary>
        private void GetVwcEcCompensate()
        {
            CommRequest req = new CommRequest();
            req.command = 273;
            commService.AddUserRequest(req);
        }
        #endregion 
        #region 温度修正设置接口
        private void buttonGetTempSensorSel_Click(object sender, EventArgs e)
        {
            GetTempSensorSel();
        }

        private void GetTempSensorSel()
        {
            CommRequest req = new CommRequest();
            req.command = 275;
            commService.AddUserRequest(req);
        }

        /// <summary>
        /// Sends the selected temperature sensor option as command 276, with the same int-to-ushort
        /// path as the compensation setter.
        /// </summary>
        private void SetTempSensorSel()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest req = new CommRequest();
            req.command = 276;
            req.data.Add(new DataUnion() { USHORT16_0 = (ushort)((int)comboBoxTempSensorSel.SelectedValue) });
            commService.AddUserRequest(req);
        }

        private void buttonSetTempSensorSel_Click(object sender, EventArgs e)
        {
            SetTempSensorSel();
        }
        #endregion 
        #region 介电常数系统标零校准接口
        private void CheckBoxLockEpUdfCalibTable_CheckedChanged(object sender, EventArgs e)
        {

        }

        #region 获取数据
        /// <summary>
        /// Queues the raw-AD breakpoint read (277) and then the coefficient read (279).
        /// </summary>
        private void ButtonGetEpUdfCalib_Click(object sender, EventArgs e)
        {
            GetEpUdfCalibDivRawAD();
            GetEpUdfCalibCoff();
        }

        private void GetEpUdfCalibDivRawAD()
        {
            CommRequest req = new CommRequest();
            req.command = 277;
            commService.AddUserRequest(req);
        }

        private void GetEpUdfCalibCoff()
        {
            CommRequest req = new CommRequest();
            req.command = 279;
            commService.AddUserRequest(req);
        }

        #endregion

        #region 设置数据
        /// <summary>
        /// SetEpUdfCalibDivRawAD returns nothing, so SetEpUdfCalibCoff runs whatever the breakpoint
        /// outcome, and each method shows its own message. The VWC Set click, by contrast, stops
        /// after a failed breakpoint step.
        /// </summary>
        private void ButtonSetEpUdfCalib_Click(object sender, EventArgs e)
        {
            SetEpUdfCalibDivRawAD();
            SetEpUdfCalibCoff();
        }

        /// <summary>
        /// Breakpoints here are raw AD counts from 0 to 4095 and are sent unscaled as command 278.
        /// They follow the same strictly increasing rule as the VWC breakpoints.
        /// </summary>
        private void SetEpUdfCalibDivRawAD()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

                 try
                {
                    CommRequest req = new CommRequest();
                    req.command = 278;

                    IList<DataUnion> data = req.data;

                    float lastCheckValue = -1;
                    for (int i = 0; i < this.arrayEpUdfCalibDivRawAD.Length; i++)
                    {
                        float valueTemp = float.Parse(arrayEpUdfCalibDivRawAD[i].Text.Trim());

                        if (valueTemp < 0)
                            throw new Exception("RawAD数值应大于0");

                        if (valueTemp > 4095)
                            throw new Exception("RawAD数值应小于4096");

                        if (valueTemp > lastCheckValue)
                        {
                            lastCheckValue = valueTemp;
                        }
                        else
                        {
                            throw new Exception("RawAD顺序不正确");
                        }

                        // The cast truncates, so 100.7 is sent as 100. The ordering check runs on
                        // the parsed float before that truncation.
                        ushort valueToWrite = (ushort)(valueTemp);
                        data.Add(new DataUnion() { USHORT16_0 = valueToWrite });

                    }

                    commService.AddUserRequest(req);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }

        }

        /// <summary>
        /// Sends the 4×4 epsilon coefficient grid as command 280, with the same two-words-per-float
        /// packing as the VWC coefficients. There is no IsRunning check here.
        /// </summary>
        private void SetEpUdfCalibCoff()
        {

            try
            {
                CommRequest req = new CommRequest();
                req.command = 280;

                IList<DataUnion> data = req.data;

                for (int valueIndex = 0; valueIndex < 4; valueIndex++)
                {
                    for (int correctIndex = 0; correctIndex < 4; correctIndex++)
                    {
                        float valueTemp = float.Parse(arrayEpUdfCalibCoff[valueIndex][correctIndex].Text.Trim());

                        byte b0, b1, b2, b3;
                        DataUnion v2b = new DataUnion();
                        v2b.Float0 = valueTemp;
                        b0 = v2b.UBYTE8_0;
                        b1 = v2b.UBYTE8_1;
                        b2 = v2b.UBYTE8_2;
                        b3 = v2b.UBYTE8_3;

                        DataUnion valueToWrite = new DataUnion();
                        valueToWrite.UBYTE8_0 = b0;
                        valueToWrite.UBYTE8_1 = b1;
                        data.Add(valueToWrite);

                        valueToWrite = new DataUnion();
                        valueToWrite.UBYTE8_0 = b2;
                        valueToWrite.UBYTE8_1 = b3;
                        data.Add(valueToWrite);
                    }
                }

                commService.AddUserRequest(req);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        #endregion
        #region 溶液中电导率补偿接口
        private void CheckBoxLockEcVwcCompTable_CheckedChanged(object sender, EventArgs e)
        {

        }

        #region 获取数据
        /// <summary>
        /// Queues the EC breakpoint read (281) and then the coefficient read (283).
        /// </summary>
        private void ButtonGetEcVwcComp_Click(object sender, EventArgs e)
        {
            GetEcVwcCompDivEC();
            GetEcVwcCompCoff();
        }

        private void GetEcVwcCompDivEC()
        {
            CommRequest req = new CommRequest();
            req.command = 281;
            commService.AddUserRequest(req);
        }

        private void GetEcVwcCompCoff()
        {
            CommRequest req = new CommRequest();
            req.command = 283;
            commService.AddUserRequest(req);
        }

        #endregion

        #region 设置数据
        /// <summary>
        /// As with the epsilon table, the coefficient setter runs even if the EC breakpoint setter
        /// stopped early.
        /// </summary>
        private void ButtonSetEcVwcComp_Click(object sender, EventArgs e)
        {
            SetEcVwcCompDivEC();
            SetEcVwcCompCoff();
        }

        /// <summary>
        /// EC breakpoints must lie between 0 and 20000 and be strictly increasing. They are
        /// truncated to whole ushort values without scaling and sent as command 282.
        /// </summary>
        private void SetEcVwcCompDivEC()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

                try
                {
                    CommRequest req = new CommRequest();
                    req.command = 282;

                    IList<DataUnion> data = req.data;

                    float lastCheckValue = -1;
                    for (int i = 0; i < this.arrayEcVwcCompDivEC.Length; i++)
                    {
                        float valueTemp = float.Parse(arrayEcVwcCompDivEC[i].Text.Trim());

                        if (valueTemp < 0)
                            throw new Exception("EC数值应大于0");

                        if (valueTemp > 20000)
                            throw new Exception("EC数值应小于20");

                        if (valueTemp > lastCheckValue)
                        {
                            lastCheckValue = valueTemp;
                        }
                        else
                        {
                            throw new Exception("EC顺序不正确");
                        }

                        ushort valueToWrite = (ushort)(valueTemp);
                        data.Add(new DataUnion() { USHORT16_0 = valueToWrite });

                    }

                    commService.AddUserRequest(req);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }

        }

        /// <summary>
        /// This grid has only 2 rows of 4, so it yields 8 floats and 16 words under command 284.
        /// </summary>
        private void SetEcVwcCompCoff()
        {

            try
            {
                CommRequest req = new CommRequest();
                req.command = 284;

                IList<DataUnion> data = req.data;

                // The row count of 2 here must match the shape of arrayEcVwcCompCoff, unlike the
                // 4-row loops of the other coefficient tables.
                for (int valueIndex = 0; valueIndex < 2; valueIndex++)
                {
                    for (int correctIndex = 0; correctIndex < 4; correctIndex++)
                    {
                        float valueTemp = float.Parse(arrayEcVwcCompCoff[valueIndex][correctIndex].Text.Trim());

                        byte b0, b1, b2, b3;
                        DataUnion v2b = new DataUnion();
                        v2b.Float0 = valueTemp;
                        b0 = v2b.UBYTE8_0;
                        b1 = v2b.UBYTE8_1;
                        b2 = v2b.UBYTE8_2;
                        b3 = v2b.UBYTE8_3;

                        DataUnion valueToWrite = new DataUnion();
                        valueToWrite.UBYTE8_0 = b0;
                        valueToWrite.UBYTE8_1 = b1;
                        data.Add(valueToWrite);

                        valueToWrite = new DataUnion();
                        valueToWrite.UBYTE8_0 = b2;
                        valueToWrite.UBYTE8_1 = b3;
                        data.Add(valueToWrite);
                    }
                }

                commService.AddUserRequest(req);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        #endregion
        #region 土壤电导率序列号接口

        private void ButtonGetSN_Click(object sender, EventArgs e)
        {
            GetSN();
        }

        /// <summary>
        /// Queues the serial-number read, command 285.
        /// </summary>
        private void GetSN()
        {
            CommRequest req = new CommRequest();
            req.command = 285;
            commService.AddUserRequest(req);
        }

        private void ButtonSetSN_Click(object sender, EventArgs e)
        {
            SetSN();
        }

        /// <summary>
        /// Packs an 8-character serial into four 16-bit words and sends them as command 286.
        /// </summary>
        private void SetSN()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            string sn = textBoxSN.Text;
            // The length check counts UTF-16 characters, so exactly eight are required. Any other
            // length shows a message and sends nothing.
            if (sn.Length != 8)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("VALIDATE_USERTAG_FAIL"));
                return;
            }

            char[] snChar = sn.ToCharArray();
            short[] snShot = new short[4];

            // Each pair of characters forms one word, with the first character as the high byte.
            // The (byte) cast keeps only the low 8 bits of each character code, so "AB" gives 0x41
            // * 256 + 0x42 = 16706.
            snShot[0] = (short)((byte)snChar[0] * 256 + (byte)snChar[1]);
            snShot[1] = (short)((byte)snChar[2] * 256 + (byte)snChar[3]);
            snShot[2] = (short)((byte)snChar[4] * 256 + (byte)snChar[5]);
            snShot[3] = (short)((byte)snChar[6] * 256 + (byte)snChar[7]);

            CommRequest req = new CommRequest();
            req.command = 286;
            IList<DataUnion> data = req.data;
            // The four words are added in string order, first pair first.
            for (int i = 0; i < 4; i++)
            {
                DataUnion vtemp = new DataUnion();
                vtemp.USHORT16_0 = (ushort)snShot[i];
                data.Add(vtemp);
            }


            commService.AddUserRequest(req);
        }
        #endregion
        #region 介电常数系统标零校准方法接口

        private void ButtonGetEpUdfCalibMethod_Click(object sender, EventArgs e)
        {
            GetEpUdfCalibMethod();
        }

        /// <summary>
        /// Queues the calibration-method read, command 287.
        /// </summary>
        private void GetEpUdfCalibMethod()
        {
            CommRequest req = new CommRequest();
            req.command = 287;
            commService.AddUserRequest(req);
        }

        private void ButtonSetEpUdfCalibMethod_Click(object sender, EventArgs e)
        {
             SetEpUdfCalibMethod();
                 
        }

        /// <summary>
        /// Sends the selected calibration method as command 288; SelectedValue must be a boxed int.
        /// </summary>
        private void SetEpUdfCalibMethod()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest req = new CommRequest();
            req.command = 288;
            req.data.Add(new DataUnion() { USHORT16_0 = (ushort)((int)(comboBoxEpsilonCalibMethod.SelectedValue)) });
            commService.AddUserRequest(req);
        }
        #endregion

        /// <summary>
        /// Disposes the components container only on an explicit dispose, and always hands off to
        /// UserControl.Dispose afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
    
}
