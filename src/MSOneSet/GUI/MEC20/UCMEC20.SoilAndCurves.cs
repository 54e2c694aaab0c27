/*
 * Turns the soil, temperature and calibration inputs of this control into device commands. Each
 * setter first checks IsRunning, then parses, range-checks and scales its text or combo-box
 * values. It packs them as 16-bit words into a CommRequest and queues it with
 * commService.AddUserRequest. Getters queue a bare command. Some buttons queue two requests, in a
 * fixed order. The unit labels step the shared ecUnit, saltUnit and tdsUnit fields through three
 * values each.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Com.DrasaRen.MSOneSet.Common;

namespace Com.DrasaRen.MSOneSet.GUI.MEC20
{
    public partial class UCMEC20 : UserControl, ICommController
    {
        /// <summary>
        /// Checks run in order (running, EC temperature coefficient, salinity, TDS, then the three
        /// combo boxes), and the first failure shows a message and returns, so nothing is queued
        /// unless every field passes.
        /// </summary>
        private void SetSoilType()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            float ecTempCoff;
            try
            {
                // The input is a percentage from 0 to 10 and is sent in tenths: for example, 2.5
                // becomes 25, and the ushort cast further down drops any smaller fraction. A parse
                // failure lands in the catch below.
                ecTempCoff = float.Parse(textBoxECTempCoff.Text.Trim());
                if ((ecTempCoff < 0) || (ecTempCoff > 10))
                {
                    MessageBox.Show("电导温度系数需在0.0%-10.0%之间");
                    return;
                }
                ecTempCoff = ecTempCoff * 10;
            }
            catch (Exception ex)
            {
                MessageBox.Show("电导温度系数输入错误");
                return;
            }

            float saltCoff;
            try
            {
                // Salinity is a factor from 0 to 1 sent in hundredths, so 0.5 becomes 50.
                saltCoff = float.Parse(textBoxSaltCoff.Text.Trim());
                if ((saltCoff < 0) || (saltCoff > 1))
                {
                    MessageBox.Show("盐度系数需在0.0-1.00之间");
                    return;
                }
                saltCoff = saltCoff * 100;
            }
            catch (Exception ex)
            {
                MessageBox.Show("盐度系数输入错误");
                return;
            }

            float tdsCoff;
            try
            {
                // The TDS factor uses the same 0 to 1 range and hundredths scaling as salinity.
                tdsCoff = float.Parse(textBoxTdsCoff.Text.Trim());
                if ((tdsCoff < 0) || (tdsCoff > 1))
                {
                    MessageBox.Show("TDS系数需在0.0-1.00之间");
                    return;
                }
                tdsCoff = tdsCoff * 100;
            }
            catch (Exception ex)
            {
                MessageBox.Show("TDS系数输入错误");
                return;
            }

            // A null SelectedValue means no item is chosen. Each value is later unboxed as int
            // before narrowing to ushort, so these combo boxes must be bound to int values.
            if (comboBoxSoilType.SelectedValue == null || comboBoxTempUnit.SelectedValue == null
                || comboBoxECMeasMethod.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            // The device reads the six words by position: soil type, temperature unit, EC
            // temperature coefficient, salinity, TDS, then EC measurement method.
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.SET_SOILTYPE;
            IList<DataUnion> data = request.data;
            data.Add(new DataUnion() { USHORT16_0 = (ushort)(int)comboBoxSoilType.SelectedValue });//土壤类型
            data.Add(new DataUnion() { USHORT16_0 = (ushort)(int)comboBoxTempUnit.SelectedValue });//温度单位
            data.Add(new DataUnion() { USHORT16_0 = (ushort)ecTempCoff });//电导温度系数
            data.Add(new DataUnion() { USHORT16_0 = (ushort)saltCoff });//盐度系数
            data.Add(new DataUnion() { USHORT16_0 = (ushort)tdsCoff });//TDS系数
            data.Add(new DataUnion() { USHORT16_0 = (ushort)(int)comboBoxECMeasMethod.SelectedValue });//EC测量方式
            commService.AddUserRequest(request);
        }

        /// <summary>
        /// The running check sits in the click handler, so GetTempCalib itself queues without
        /// checking.
        /// </summary>
        private void buttonGetTempCalib_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetTempCalib();
        }
        /// <summary>
        /// A read request carries only the command code and leaves data empty.
        /// </summary>
        private void GetTempCalib()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.GET_TEMPCALIB;
            commService.AddUserRequest(request);
        }

        private void buttonSetTempCalib_Click(object sender, EventArgs e)
        {
            SetTempCalib();
        }

        /// <summary>
        /// The running check comes before parsing, so when communication is stopped the input is
        /// never validated.
        /// </summary>
        private void SetTempCalib()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            float tempCalib;
            try
            {
                tempCalib = float.Parse(textBoxTempCalib.Text.Trim());
                // The value is sent in hundredths as a signed word, so for example -0.5 becomes
                // -50; one that does not fit (beyond ±327.67) is refused as an input error.
                tempCalib = checked((short)Math.Round(tempCalib * 100));
            }
            catch (Exception ex)
            {
                MessageBox.Show("温度校准输入错误");
                return;
            }

            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.SET_TEMPCALIB;
            IList<DataUnion> data = request.data;
            // Already rounded to whole hundredths above; for example, 1.239 is sent as 124.
            data.Add(new DataUnion() { USHORT16_0 = (ushort)(short)tempCalib });
            commService.AddUserRequest(request);
        }

        /// <summary>
        /// Each click advances the unit µS/cm → dS/m → mS/cm → µS/cm. Any other current value
        /// resets to µS/cm.
        /// </summary>
        private void labelECUnit_Click(object sender, EventArgs e)
        {
            if(ecUnit == MEC20DataModel.ECUNIT_US_CM)
            {
                ecUnit = MEC20DataModel.ECUNIT_DS_M;
            }
            else if (ecUnit == MEC20DataModel.ECUNIT_DS_M)
            {
                ecUnit = MEC20DataModel.ECUNIT_MS_CM;
            }
            else 
            {
                ecUnit = MEC20DataModel.ECUNIT_US_CM;
            }
        }

        /// <summary>
        /// Each click cycles mg/L → ppm → ppt → mg/L. An unrecognised value resets to mg/L.
        /// </summary>
        private void labelSaltUnit_Click(object sender, EventArgs e)
        {
            if (saltUnit == MEC20DataModel.SALTUNIT_MG_L)
            {
                saltUnit = MEC20DataModel.SALTUNIT_PPM;
            }
            else if (saltUnit == MEC20DataModel.SALTUNIT_PPM)
            {
                saltUnit = MEC20DataModel.SALTUNIT_PPT;
            }
            else
            {
                saltUnit = MEC20DataModel.SALTUNIT_MG_L;
            }
        }

        /// <summary>
        /// Uses the same three-step cycle as the salinity unit, but on tdsUnit.
        /// </summary>
        private void labelTDSUnit_Click(object sender, EventArgs e)
        {
            if (tdsUnit == MEC20DataModel.TDSUNIT_MG_L)
            {
                tdsUnit = MEC20DataModel.TDSUNIT_PPM;
            }
            else if (tdsUnit == MEC20DataModel.TDSUNIT_PPM)
            {
                tdsUnit = MEC20DataModel.TDSUNIT_PPT;
            }
            else 
            {
                tdsUnit = MEC20DataModel.TDSUNIT_MG_L;
            }
        }

        /// <summary>
        /// Queues two reads in order: the segment points first, then their coefficients.
        /// </summary>
        private void buttonGetVWCUDF_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetEpsilonCalibSeg();
            GetEpsilonCalibSegCoff();
        }

        private void GetEpsilonCalibSeg()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.GET_EPCALIBSEG;
            commService.AddUserRequest(request);
        }


        private void GetEpsilonCalibSegCoff()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.GET_EPCALIBSEGCOFF;
            commService.AddUserRequest(request);
        }

        /// <summary>
        /// This handler has no running check of its own, because each setter makes the check
        /// itself.
        /// </summary>
        private void buttonSetVWCUDF_Click(object sender, EventArgs e)
        {
            SetEpsilonCalibSeg();
            SetEpsilonCalibSegCoff();
        }

        /// <summary>
        /// Sends one word per text box in arrayEpCalibSeg. Any error is thrown and then caught at
        /// the bottom, where its message is shown.
        /// </summary>
        private void SetEpsilonCalibSeg()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            try
            {
                CommRequest request = new CommRequest();
                request.command = (int)ENUM_COMMAND_MEC20.SET_EPCALIBSEG;
                IList<DataUnion> data = request.data;
                // Starting at -1 lets the first point be 0. Every later point must be strictly
                // greater than the one before, so equal neighbours are refused.
                float iLastSeg = -1;
                for (int i = 0; i < this.arrayEpCalibSeg.Length; i++)
                {
                    float seg = float.Parse(this.arrayEpCalibSeg[i].Text.Trim());

                    if (seg < 0)
                    {
                        throw new Exception("分段点数据应大于0.88");
                    }
                    else if (seg > 81.88)
                    {
                        throw new Exception("分段点数据应小于81.88");
                    }
                    else if (seg > iLastSeg)
                    {
                        iLastSeg = seg;
                    }
                    else
                    {
                        throw new Exception("分段点数据应按照从小到大顺序排列");
                    }

                    // Points go out in hundredths: 12.5 becomes 1250, and the maximum 81.88
                    // becomes about 8188.
                    UInt16 sendData = (UInt16)(seg * 100.0);
                    data.Add(new DataUnion() { USHORT16_0 = sendData });
                }
                // The request is only queued after the loop finishes, so a single bad point sends
                // nothing.
                commService.AddUserRequest(request);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void SetEpsilonCalibSegCoff()
        {
            // It is called right after SetEpsilonCalibSeg, so the coefficients are still queued
            // even when that call returned early on bad input. The not-started message is left
            // to the segment setter.
            if (!IsRunning())
                return;
            try
            {
                CommRequest request = new CommRequest();
                request.command = (int)ENUM_COMMAND_MEC20.SET_EPCALIBSEGCOFF;
                IList<DataUnion> data = request.data;
                // Reads a 4×4 grid of coefficients row by row, giving 16 floats.
                for (int i = 0; i < 4; i++)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        float seg = float.Parse(this.arrayEpCalibSegCoff[i][j].Text.Trim());
                        // Each float is written through the union and read back as four bytes.
                        // Bytes 0 and 1 go into the first word and bytes 2 and 3 into the second,
                        // so 16 coefficients fill 32 words.
                        DataUnion tmpValue = new DataUnion() { Float0 = seg };
                        byte b0 = tmpValue.UBYTE8_0;
                        byte b1 = tmpValue.UBYTE8_1;
                        byte b2 = tmpValue.UBYTE8_2;
                        byte b3 = tmpValue.UBYTE8_3;
                        data.Add(new DataUnion() { UBYTE8_0 = b0, UBYTE8_1 = b1 });
                        data.Add(new DataUnion() { UBYTE8_0 = b2, UBYTE8_1 = b3 });
                    }
                }
                // A parse failure in any cell skips this line, so the grid is sent whole or not at
                // all.
                commService.AddUserRequest(request);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void comboBoxSoilType_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Queues GetCalibAir and then GetCalibWater after a single running check.
        /// </summary>
        private void buttonGetVWCCalib_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetCalibAir();
            GetCalibWater();
        }

        private void buttonGetVwcEcCompensate_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            // Like the other getters, GetVwcEcCompensate relies on its caller for the running
            // check.
            GetVwcEcCompensate();
        }

        private void buttonSetVwcEcCompensate_Click(object sender, EventArgs e)
        {
            SetVwcEcCompensate();
        }

        private void SetVwcEcCompensate()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            // The request is built before the combo box is checked, and if nothing is selected it
            // is dropped unqueued.
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.SET_VWCECCOMPENSATE;
            IList<DataUnion> data = request.data;
            if (comboBoxVwcEcCompensate.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            // Sends the chosen compensation switch as a single word, unboxed as int from the combo
            // box.
            data.Add(new DataUnion() { USHORT16_0 = (ushort)(int)comboBoxVwcEcCompensate.SelectedValue});//补偿开关
            commService.AddUserRequest(request);
        }

        private void GetVwcEcCompensate()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.GET_VWCECCOMPENSATE;
            commService.AddUserRequest(request);
        }

        private void buttonGetTempSensorSel_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            GetTempSensorSel();
        }

        /// <summary>
        /// Queues a bare read of the temperature sensor selection.
        /// </summary>
        private void GetTempSensorSel()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.GET_TEMPSENSORSEL;
            commService.AddUserRequest(request);
        }

        private void SetTempSensorSel()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC20.SET_TEMPSENSORSEL;
            IList<DataUnion> data = request.data;
            // With no sensor chosen, the half-built request is discarded after the message.
            if (comboBoxTempSensorSel.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            data.Add(new DataUnion() { USHORT16_0 = (ushort)(int)comboBoxTempSensorSel.SelectedValue });
            commService.AddUserRequest(request);
        }

        private void buttonSetTempSensorSel_Click(object sender, EventArgs e)
        {
            SetTempSensorSel();
        }

        /// <summary>
        /// Disposes the designer components container only on an explicit dispose, then always lets
        /// the base control release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
