/*
 * Lets the user read and write the sensor's settings by turning button clicks into numbered
 * CommRequest objects and queuing them with commService.AddUserRequest. Read actions queue a
 * request that carries only a command number. Write actions first call IsRunning, then check and
 * scale the typed values and pack each one into a DataUnion word in a fixed order. A value that
 * fails parsing or a range check stops that write with a message box, and nothing is queued for
 * it. Several buttons queue two requests back to back, and the unit labels cycle the shared fields
 * ecUnit, saltUnit and tdsUnit.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSet.Common;

namespace Com.DrasaRen.SensorOneSet.GUI.MEC20
{
    partial class UCMEC20
    {
        //user-defined cmd
        private void GetAQParamType(){
            // Read requests carry no data words and skip the IsRunning check that the write paths
            // make.
            CommRequest cmd = new CommRequest();
            cmd.command = (int)ENUM_COMMAND_MEC20.GET_AQPARAMTYPE;
            commService.AddUserRequest(cmd);
        }

        private void buttonGetSoilType_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetSoilType();
        }

        private void GetSoilType()
        {
            CommRequest cmd = new CommRequest();
            cmd.command = (int)ENUM_COMMAND_MEC20.GET_SOILTYPE;
            commService.AddUserRequest(cmd);
        }

        private void buttonSetAQParamType_Click(object sender, EventArgs e)
        {
            SetAQParamType();
        }

        /// <summary>
        /// Sends two words, from comboBoxAQParam0 and then comboBoxAQParam1; each SelectedValue
        /// must hold a boxed int, or the unboxing cast throws.
        /// </summary>
        private void SetAQParamType()
        {
            // Every write path starts with this check, so nothing is packed or queued while
            // communication is stopped.
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            CommRequest cmd = new CommRequest();
            cmd.command = (int)ENUM_COMMAND_MEC20.SET_AQPARAMTYPE;
            // The order of the Add calls sets each word's position in the request's data list.
            IList<DataUnion> dataBytes = cmd.data;
            DataUnion du;

            if (comboBoxAQParam0.SelectedValue == null || comboBoxAQParam1.SelectedValue == null)
            {
                MessageBox.Show(Properties.Resources.INFO_INPUT_ERROR);
                return;
            }
            du = new DataUnion();
            du.USHORT16_0 = ((UInt16)(int)comboBoxAQParam0.SelectedValue);
            dataBytes.Add(du);

            du = new DataUnion();
            du.USHORT16_0 = ((UInt16)(int)comboBoxAQParam1.SelectedValue);
            dataBytes.Add(du);

            commService.AddUserRequest(cmd);
        }

        private void buttonSetSoilType_Click(object sender, EventArgs e)
        {
            SetSoilType();
        }

        /// <summary>
        /// Validates three coefficients and scales each to an integer, then sends six words in this
        /// order: soil type, temperature unit, EC temperature coefficient, salinity coefficient,
        /// TDS coefficient and EC measurement method.
        /// </summary>
        private void SetSoilType()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            float fValue;
            float fSaltValue;
            float fTdsValue;
            try
            {
                // float.Parse throws on empty or non-numeric text, and the catch turns that into
                // the format message; a number outside 0..10 gets the range message instead.
                fValue = float.Parse(textBoxECTempCoff.Text.Trim());
                if ((fValue < 0) || (fValue > 10))
                {
                    MessageBox.Show(Properties.ResourcesMEC20.VALIDATE_ECTCOMP_COFF_RANGE);
                    return;
                }
                // Scaling by 10 lets one decimal survive in the integer word: 2.5 becomes 25,
                // while 2.57 becomes 25.7 and then 26, rounded before the packing cast.
                fValue *= 10;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.ResourcesMEC20.VALIDATE_ECTCOMP_COFF);
                return;
            }

            try
            {
                fSaltValue = float.Parse(textBoxSaltCoff.Text.Trim());
                if ((fSaltValue < 0) || (fSaltValue > 1))
                {
                    MessageBox.Show(Properties.ResourcesMEC20.VALIDATE_SALINITY_COFF_RANGE);
                    return;
                }
                // The 0..1 range scaled by 100 keeps two decimals: 0.45 becomes 45, and the
                // largest allowed value, 1, becomes 100.
                fSaltValue *= 100;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.ResourcesMEC20.VALIDATE_SALINITY_COFF);
                return;
            }

            try
            {
                fTdsValue = float.Parse(textBoxTdsCoff.Text.Trim());
                if ((fTdsValue < 0) || (fTdsValue > 1))
                {
                    MessageBox.Show(Properties.ResourcesMEC20.VALIDATE_TDS_COFF_RANGE);
                    return;
                }
                // Uses the same 0..1 range and ×100 scaling as salinity, so 0.3 is sent as 30.
                fTdsValue *= 100;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.ResourcesMEC20.VALIDATE_TDS_COFF);
                return;
            }

            // The request is built only after all three checks pass, so rejected input never
            // leaves a partial request in the queue.
            CommRequest cmd = new CommRequest();
            cmd.command = (int)ENUM_COMMAND_MEC20.SET_SOILTYPE;
            IList<DataUnion> dataBytes = cmd.data;
            DataUnion du;

            if (comboBoxSoilType.SelectedValue == null || comboBoxTempUnit.SelectedValue == null || comboBoxECMeasMethod.SelectedValue == null)
            {
                MessageBox.Show(Properties.Resources.INFO_INPUT_ERROR);
                return;
            }
            du = new DataUnion();
            du.USHORT16_0 = ((UInt16)(int)comboBoxSoilType.SelectedValue);
            dataBytes.Add(du);

            du = new DataUnion();
            du.USHORT16_0 = ((UInt16)(int)comboBoxTempUnit.SelectedValue);
            dataBytes.Add(du);

            du = new DataUnion();
            du.USHORT16_0 = ((UInt16)Math.Round(fValue));
            dataBytes.Add(du);

            du = new DataUnion();
            du.USHORT16_0 = ((UInt16)Math.Round(fSaltValue));
            dataBytes.Add(du);

            du = new DataUnion();
            du.USHORT16_0 = ((UInt16)Math.Round(fTdsValue));
            dataBytes.Add(du);

            du = new DataUnion();
            du.USHORT16_0 = ((UInt16)(int)comboBoxECMeasMethod.SelectedValue);
            dataBytes.Add(du);

            commService.AddUserRequest(cmd);
        }

        private void buttonGetTempCalib_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetTempCalib();
        }

        private void GetTempCalib()
        {
            CommRequest cmd = new CommRequest();
            cmd.command = (int)ENUM_COMMAND_MEC20.GET_TEMPCALIB;
            commService.AddUserRequest(cmd);
        }

        private void buttonSetTempCalib_Click(object sender, EventArgs e)
        {
            SetTempCalib();
        }

        /// <summary>
        /// Takes the temperature offset with no range check and sends it ×100 as one word, so 1.25
        /// becomes 125 and digits past the second decimal are rounded.
        /// </summary>
        private void SetTempCalib()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            float fValue;
            try
            {
                fValue = float.Parse(textBoxTempCalib.Text.Trim());
                fValue *= 100;
            }
            catch (Exception ex)
            {
                // Any parse failure, including empty text, lands here and stops the write before a
                // request is built.
                MessageBox.Show("温度校准输入错误");
                return;
            }

            CommRequest cmd = new CommRequest();
            cmd.command = (int)ENUM_COMMAND_MEC20.SET_TEMPCALIB;
            IList<DataUnion> dataBytes = cmd.data;
            DataUnion du;

            du = new DataUnion();
            du.USHORT16_0 = ((UInt16)(short)Math.Round(fValue));
            dataBytes.Add(du);

            commService.AddUserRequest(cmd);
        }

        /// <summary>
        /// Each click moves ecUnit one step around the cycle ECUNIT_US_CM, ECUNIT_DS_M,
        /// ECUNIT_MS_CM; any value outside these three resets to ECUNIT_US_CM.
        /// </summary>
        private void labelECUnit_Click(object sender, EventArgs e)
        {
            if (ecUnit == MEC20DataModel.ECUNIT_US_CM)
                ecUnit = MEC20DataModel.ECUNIT_DS_M;
            else if (ecUnit == MEC20DataModel.ECUNIT_DS_M)
                ecUnit = MEC20DataModel.ECUNIT_MS_CM;
            else
                ecUnit = MEC20DataModel.ECUNIT_US_CM;
        }

        /// <summary>
        /// saltUnit follows the same three-step cycle, SALTUNIT_MG_L, SALTUNIT_PPM, SALTUNIT_PPT,
        /// and any other value falls back to SALTUNIT_MG_L.
        /// </summary>
        private void labelSaltUnit_Click(object sender, EventArgs e)
        {
            if (saltUnit == MEC20DataModel.SALTUNIT_MG_L)
                saltUnit = MEC20DataModel.SALTUNIT_PPM;
            else if (saltUnit == MEC20DataModel.SALTUNIT_PPM)
                saltUnit = MEC20DataModel.SALTUNIT_PPT;
            else
                saltUnit = MEC20DataModel.SALTUNIT_MG_L;
        }

        /// <summary>
        /// tdsUnit cycles the same way through the three TDSUNIT constants and falls back to
        /// TDSUNIT_MG_L.
        /// </summary>
        private void labelTDSUnit_Click(object sender, EventArgs e)
        {
            if (tdsUnit == MEC20DataModel.TDSUNIT_MG_L)
                tdsUnit = MEC20DataModel.TDSUNIT_PPM;
            else if (tdsUnit == MEC20DataModel.TDSUNIT_PPM)
                tdsUnit = MEC20DataModel.TDSUNIT_PPT;
            else
                tdsUnit = MEC20DataModel.TDSUNIT_MG_L;
        }

        /// <summary>
        /// Queues two reads in order: the segment boundaries first, then the coefficient table.
        /// </summary>
        private void buttonGetVWCUDF_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetEpsilonCalibSeg();
            GetEpsilonCalibSegCoff();
        }

        private void GetEpsilonCalibSeg()
        {
            CommRequest cmd = new CommRequest();
            cmd.command = (int)ENUM_COMMAND_MEC20.GET_EPCALIBSEG;
            commService.AddUserRequest(cmd);
        }

        private void GetEpsilonCalibSegCoff()
        {
            CommRequest cmd = new CommRequest();
            cmd.command = (int)ENUM_COMMAND_MEC20.GET_EPCALIBSEGCOFF;
            commService.AddUserRequest(cmd);
        }

        /// <summary>
        /// The boundaries are written first; a rejected boundary list shows its message and the
        /// coefficient write is not attempted.
        /// </summary>
        private void buttonSetVWCUDF_Click(object sender, EventArgs e)
        {
            if (!SetEpsilonCalibSeg()) return;
            SetEpsilonCalibSegCoff();
        }

        /// <summary>
        /// Each boundary box must hold a value in 0..81.88 that is strictly above the one before
        /// it. Values are sent ×100 as one word each, so 1.5 becomes 150 and 81.88 becomes 8188,
        /// which fits a 16-bit word.
        /// </summary>
        private bool SetEpsilonCalibSeg()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return false;
            }
            try
            {
                CommRequest cmd = new CommRequest();
                cmd.command = (int)ENUM_COMMAND_MEC20.SET_EPCALIBSEG;
                IList<DataUnion> dataBytes = cmd.data;

                // Starting at -1 lets the first boundary pass the order check with any value from
                // 0 upward, including 0 itself.
                float fPrevValue = -1;
                for (int i = 0; i < arrayEpCalibSeg.Length; i++)
                {
                    float fValue = float.Parse(arrayEpCalibSeg[i].Text.Trim());
                    if (fValue < 0)
                        throw new Exception(Properties.ResourcesMEC20.VALIDATE_SEGMENT_GT_0Pt88);
                    if (fValue > 81.88)
                        throw new Exception(Properties.ResourcesMEC20.VALIDATE_SEGMENT_LT_81Pt88);
                    // Equal neighbours fail as well: the list 1, 5, 5 is rejected at the third
                    // box.
                    if (fValue > fPrevValue)
                        fPrevValue = fValue;
                    else
                        throw new Exception(Properties.ResourcesMEC20.VALIDATE_SEGMENT_DISORDER);

                    UInt16 usValue = (UInt16)Math.Round(fValue * 100.0);
                    DataUnion du = new DataUnion();
                    du.USHORT16_0 = usValue;
                    dataBytes.Add(du);
                }

                // Reached only if every box passed, because any throw in the loop jumps to the
                // catch and skips the queue step.
                commService.AddUserRequest(cmd);
                return true;
            }
            catch (Exception ex)
            {
                // Shows either the validation text thrown in the loop or the parse exception's own
                // message.
                MessageBox.Show(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Sends a 4 by 4 grid of floats in row order, [0][0] through [3][3], as 32 words with two
        /// words per float.
        /// </summary>
        private void SetEpsilonCalibSegCoff()
        {
            try
            {
                CommRequest cmd = new CommRequest();
                cmd.command = (int)ENUM_COMMAND_MEC20.SET_EPCALIBSEGCOFF;
                IList<DataUnion> dataBytes = cmd.data;
                DataUnion du;

                for (int i = 0; i < 4; i++)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        float fValue = float.Parse(arrayEpCalibSegCoff[i][j].Text.Trim());
                        DataUnion duFloat = new DataUnion();
                        // Writing Float0 and then reading UBYTE8_0..3 takes the float's four raw
                        // bytes out through the DataUnion.
                        duFloat.Float0 = fValue;
                        byte lowByteLow = duFloat.UBYTE8_0;
                        byte lowByteHigh = duFloat.UBYTE8_1;
                        byte highByteLow = duFloat.UBYTE8_2;
                        byte highByteHigh = duFloat.UBYTE8_3;

                        // Bytes 0 and 1 go into the first word and bytes 2 and 3 into the second,
                        // so each float's low half comes before its high half.
                        du = new DataUnion();
                        du.UBYTE8_0 = lowByteLow;
                        du.UBYTE8_1 = lowByteHigh;
                        dataBytes.Add(du);
                        du = new DataUnion();
                        du.UBYTE8_0 = highByteLow;
                        du.UBYTE8_1 = highByteHigh;
                        dataBytes.Add(du);
                    }
                }
                // One bad cell anywhere in the grid makes float.Parse throw, so no part of the
                // table is queued.
                commService.AddUserRequest(cmd);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void comboBoxSoilType_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void buttonGetVWCCalib_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetCalibAir();
            GetCalibWater();
        }

        private void buttonGetVwcEcCompensate_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetVwcEcCompensate();
        }

        private void buttonSetVwcEcCompensate_Click(object sender, EventArgs e)
        {
            SetVwcEcCompensate();
        }

        /// <summary>
        /// Sends the selected compensation mode as a single word, and SelectedValue must hold a
        /// boxed int.
        /// </summary>
        private void SetVwcEcCompensate()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            CommRequest cmd = new CommRequest();
            cmd.command = (int)ENUM_COMMAND_MEC20.SET_VWCECCOMPENSATE;
            IList<DataUnion> dataBytes = cmd.data;
            DataUnion du;

            if (comboBoxVwcEcCompensate.SelectedValue == null)
            {
                MessageBox.Show(Properties.Resources.INFO_INPUT_ERROR);
                return;
            }
            du = new DataUnion();
            du.USHORT16_0 = ((UInt16)(int)comboBoxVwcEcCompensate.SelectedValue);
            dataBytes.Add(du);

            commService.AddUserRequest(cmd);
        }

        private void GetVwcEcCompensate()
        {
            CommRequest cmd = new CommRequest();
            cmd.command = (int)ENUM_COMMAND_MEC20.GET_VWCECCOMPENSATE;
            commService.AddUserRequest(cmd);
        }


        private void buttonGetTempSensorSel_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetTempSensorSel();
        }

        private void GetTempSensorSel()
        {
            CommRequest cmd = new CommRequest();
            cmd.command = (int)ENUM_COMMAND_MEC20.GET_TEMPSENSORSEL;
            commService.AddUserRequest(cmd);
        }

        /// <summary>
        /// Follows the same single-word pattern as the compensation write, using
        /// comboBoxTempSensorSel.
        /// </summary>
        private void SetTempSensorSel()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            CommRequest cmd = new CommRequest();
            cmd.command = (int)ENUM_COMMAND_MEC20.SET_TEMPSENSORSEL;
            IList<DataUnion> dataBytes = cmd.data;
            DataUnion du;

            if (comboBoxTempSensorSel.SelectedValue == null)
            {
                MessageBox.Show(Properties.Resources.INFO_INPUT_ERROR);
                return;
            }
            du = new DataUnion();
            du.USHORT16_0 = ((UInt16)(int)comboBoxTempSensorSel.SelectedValue);
            dataBytes.Add(du);

            commService.AddUserRequest(cmd);
        }


        private void buttonSetTempSensorSel_Click(object sender, EventArgs e)
        {
            SetTempSensorSel();
        }

        /// <summary>
        /// Queues the EC division points first and the coefficient table second.
        /// </summary>
        private void ButtonGetEcVwcComp_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetEcVwcCompDivEC();
            GetEcVwcCompCoff();
        }


        private void GetEcVwcCompDivEC()
        {
            CommRequest cmd = new CommRequest();
            cmd.command = (int)ENUM_COMMAND_MEC20.GET_ECVWCCOMPDIVEC;
            commService.AddUserRequest(cmd);
        }


        private void GetEcVwcCompCoff()
        {
            CommRequest cmd = new CommRequest();
            cmd.command = (int)ENUM_COMMAND_MEC20.GET_ECVWCCOMPCOFF;
            commService.AddUserRequest(cmd);
        }


        private void ButtonSetEcVwcComp_Click(object sender, EventArgs e)
        {
            SetEcVwcCompDivEC();
            if (!IsRunning()) return;
            SetEcVwcCompCoff();
        }


        /// <summary>
        /// Each EC division point must be within 0..20000 and strictly above the previous one;
        /// values are sent as whole numbers, so 150.7 goes out as 150.
        /// </summary>
        private void SetEcVwcCompDivEC()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            try
            {
                CommRequest cmd = new CommRequest();
                cmd.command = (int)ENUM_COMMAND_MEC20.SET_ECVWCCOMPDIVEC;
                IList<DataUnion> dataBytes = cmd.data;

                float fPrevValue = -1;
                for (int i = 0; i < arrayEcVwcCompDivEC.Length; i++)
                {
                    float fValue = float.Parse(arrayEcVwcCompDivEC[i].Text.Trim());
                    if (fValue < 0)
                        throw new Exception("EC数值应大于0");
                    if (fValue > 20000)
                        throw new Exception("EC数值应小于20");
                    if (fValue > fPrevValue)
                        fPrevValue = fValue;
                    else
                        throw new Exception("EC顺序不正确");

                    // Unlike the epsilon boundaries, there is no scaling here, and the largest
                    // allowed value, 20000, still fits an unsigned 16-bit word.
                    UInt16 usValue = (UInt16)fValue;
                    DataUnion du = new DataUnion();
                    du.USHORT16_0 = usValue;
                    dataBytes.Add(du);
                }

                commService.AddUserRequest(cmd);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }


        /// <summary>
        /// Uses the same float-splitting layout as the epsilon coefficient write, but over a 2 by 4
        /// grid, so 8 floats become 16 words in row order.
        /// </summary>
        private void SetEcVwcCompCoff()
        {
            try
            {
                CommRequest cmd = new CommRequest();
                cmd.command = (int)ENUM_COMMAND_MEC20.SET_ECVWCCOMPCOFF;
                IList<DataUnion> dataBytes = cmd.data;
                DataUnion du;

                for (int i = 0; i < 2; i++)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        float fValue = float.Parse(arrayEcVwcCompCoff[i][j].Text.Trim());
                        DataUnion duFloat = new DataUnion();
                        duFloat.Float0 = fValue;
                        byte lowByteLow = duFloat.UBYTE8_0;
                        byte lowByteHigh = duFloat.UBYTE8_1;
                        byte highByteLow = duFloat.UBYTE8_2;
                        byte highByteHigh = duFloat.UBYTE8_3;

                        du = new DataUnion();
                        du.UBYTE8_0 = lowByteLow;
                        du.UBYTE8_1 = lowByteHigh;
                        dataBytes.Add(du);
                        du = new DataUnion();
                        du.UBYTE8_0 = highByteLow;
                        du.UBYTE8_1 = highByteHigh;
                        dataBytes.Add(du);
                    }
                }
                commService.AddUserRequest(cmd);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void ButtonGetSensorName_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetSensorName();
        }

        private void GetSensorName()
        {
            CommRequest cmd = new CommRequest();
            cmd.command = (int)ENUM_COMMAND_MEC20.GET_SENSORNAME;
            commService.AddUserRequest(cmd);
        }

        private void ButtonSetSensorName_Click(object sender, EventArgs e)
        {

            // The communication check sits in this handler, so SetSensorName itself queues without
            // checking and any other caller must check first.
            if (!IsRunning())
            {
                MessageBox.Show(Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            this.SetSensorName();
        }

        /// <summary>
        /// Sends the selected entry of comboBoxSensorName as one word, and SelectedValue must hold
        /// a boxed int.
        /// </summary>
        private void SetSensorName()
        {
            CommRequest cmd = new CommRequest();
            cmd.command = (int)ENUM_COMMAND_MEC20.SET_SENSORNAME;
            IList<DataUnion> dataBytes = cmd.data;
            DataUnion du;

            if (comboBoxSensorName.SelectedValue == null)
            {
                MessageBox.Show(Properties.Resources.INFO_INPUT_ERROR);
                return;
            }
            du = new DataUnion();
            du.USHORT16_0 = ((UInt16)(int)comboBoxSensorName.SelectedValue);
            dataBytes.Add(du);

            commService.AddUserRequest(cmd);
        }


        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container only on an explicit dispose, then lets the
            // base control release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
