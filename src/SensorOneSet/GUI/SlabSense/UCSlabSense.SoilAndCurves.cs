/*
 * Queues read and write commands for the sensor's calibration tables, settings and serial number
 * from this control's buttons. Each Get method builds a Common.CommRequest that carries only a
 * command code and passes it to commService.AddUserRequest. Each Set method parses and checks text
 * box or combo box input, scales or packs it into Common.DataUnion entries, and queues one write
 * request. Table writes come in pairs, the breakpoint list and then the coefficient matrix, both
 * started by one button. When input is rejected, a message box is shown and that request is not
 * queued.
 */
using Com.DrasaRen.SensorOneSet.Properties;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;

namespace Com.DrasaRen.SensorOneSet.GUI.SlabSense
{
    public partial class UCSlabSense : UserControl, Common.ICommController
    {
        /// <summary>
        /// Sends the permittivity offset as a whole number in tenths. The input must lie between 1
        /// and 20 inclusive, so the value sent ranges from 10 to 200.
        /// </summary>
        private void SetEpsilonOffset()
        {
            // A write is only queued while communication is running. Otherwise the user is told
            // and nothing is sent.
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }


            float epOffset;
            try
            {
                // float.Parse uses the current culture, so the decimal separator the user must
                // type depends on the system locale. Text that is empty or cannot be parsed throws
                // an exception, which the catch below turns into the error message.
                epOffset = float.Parse(textBoxEpsilonOffset.Text.Trim());
                // The range is checked before scaling. The returns here skip the catch, so an
                // out-of-range value shows only the range message.
                if (epOffset < 1 || epOffset > 20)
                {
                    MessageBox.Show(ResourcesSlabSense.VALIDATE_EPSILONOFFSET_RANGE);
                    return;
                }

                // Worked example: an input of 2.5 becomes 25, and 12.5 becomes 125. Any fraction
                // left after scaling is rounded before the ushort cast below.
                epOffset = epOffset * 10;
            }
            catch (Exception)
            {
                MessageBox.Show(ResourcesSlabSense.VALIDATE_EPSILONOFFSET_ERROR);
                return;
            }

            Common.CommRequest req = new Common.CommRequest();
            req.command = (int)ENUM_COMMAND_SlabSense.SET_EPSILONOFFSET;
            req.data.Add(new Common.DataUnion { USHORT16_0 = (ushort)Math.Round(epOffset) });

            commService.AddUserRequest(req);
        }

        private void buttonGetTempCalib_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetTempCalib();
        }

        /// <summary>
        /// Queues a read of the temperature calibration. Nothing here reads the reply.
        /// </summary>
        private void GetTempCalib()
        {
            Common.CommRequest req = new Common.CommRequest();
            req.command = (int)ENUM_COMMAND_SlabSense.GET_TEMPCALIB;
            commService.AddUserRequest(req);
        }

        private void buttonSetTempCalib_Click(object sender, EventArgs e)
        {
            SetTempCalib();
        }

        /// <summary>
        /// Writes the temperature calibration as hundredths. No range check is made here, only a
        /// parse check.
        /// </summary>
        private void SetTempCalib()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            float temp;
            try
            {
                temp = float.Parse(textBoxTempCalib.Text.Trim());
                // Worked example: 12.5 becomes 1250; the payload cast goes through short, so a
                // negative offset such as -1.5 is sent as -150 in two's complement.
                temp = temp * 100;
            }
            catch (Exception)
            {
                // The message is shown for any exception raised while parsing or scaling.
                MessageBox.Show("温度校准输入错误");
                return;
            }

            Common.CommRequest req = new Common.CommRequest();
            req.command = (int)ENUM_COMMAND_SlabSense.SET_TEMPCALIB;
            req.data.Add(new Common.DataUnion { USHORT16_0 = (ushort)(short)Math.Round(temp) });
            commService.AddUserRequest(req);
        }

        /// <summary>
        /// Each click rotates the conductivity unit through US_CM, then DS_M, then MS_CM, and back
        /// to US_CM. Any value outside those three resets the unit to US_CM.
        /// </summary>
        private void labelECUnit_Click(object sender, EventArgs e)
        {
            if (ecUnit == SlabSenseDataModel.ECUNIT_US_CM)
            {
                ecUnit = SlabSenseDataModel.ECUNIT_DS_M;
            }
            else if (ecUnit == SlabSenseDataModel.ECUNIT_DS_M)
            {
                ecUnit = SlabSenseDataModel.ECUNIT_MS_CM;
            }
            else 
            {
                ecUnit = SlabSenseDataModel.ECUNIT_US_CM;
            }
        }

        /// <summary>
        /// Uses the same three-step rotation as labelECUnit_Click, applied to ecpUnit instead of
        /// ecUnit.
        /// </summary>
        private void labelECpUnit_Click(object sender, EventArgs e)
        {
            if (ecpUnit == SlabSenseDataModel.ECUNIT_US_CM)
            {
                ecpUnit = SlabSenseDataModel.ECUNIT_DS_M;
            }
            else if (ecpUnit == SlabSenseDataModel.ECUNIT_DS_M)
            {
                ecpUnit = SlabSenseDataModel.ECUNIT_MS_CM;
            }
            else 
            {
                ecpUnit = SlabSenseDataModel.ECUNIT_US_CM;
            }
        }

        /// <summary>
        /// Rotates tdsUnit through MG_L, then PPM, then PPT, and back to MG_L. An unrecognised
        /// value falls back to MG_L.
        /// </summary>
        private void labelTDSUnit_Click(object sender, EventArgs e)
        {
            if (tdsUnit == SlabSenseDataModel.TDSUNIT_MG_L)
            {
                tdsUnit = SlabSenseDataModel.TDSUNIT_PPM;
            }
            else if (tdsUnit == SlabSenseDataModel.TDSUNIT_PPM)
            {
                tdsUnit = SlabSenseDataModel.TDSUNIT_PPT;
            }
            else
            {
                tdsUnit = SlabSenseDataModel.TDSUNIT_MG_L;
            }
        }


        /// <summary>
        /// Queues two reads in order: the permittivity breakpoints first, then the coefficient
        /// matrix.
        /// </summary>
        private void buttonGetVwcUdfCalib_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetVwcUdfCalibDivEpsilon();
            GetVwcUdfCalibCoff();
        }

        private void GetVwcUdfCalibDivEpsilon()
        {
            Common.CommRequest req = new Common.CommRequest();
            req.command = (int)ENUM_COMMAND_SlabSense.GET_VWCUDFCALIBDIVEPSILON;
            commService.AddUserRequest(req);
        }

        private void GetVwcUdfCalibCoff()
        {
            Common.CommRequest req = new Common.CommRequest();
            req.command = (int)ENUM_COMMAND_SlabSense.GET_VWCUDFCALIBCOFF;
            commService.AddUserRequest(req);
        }

        /// <summary>
        /// A rejected breakpoint list shows its message, and the coefficient write is not
        /// attempted.
        /// </summary>
        private void buttonSetVwcUdfCalib_Click(object sender, EventArgs e)
        {
            if (!SetVwcUdfCalibDivEpsilon()) return;
            SetVwcUdfCalibCoff();
        }

        /// <summary>
        /// Validates every breakpoint box before anything is queued. Each value must lie between 0
        /// and 300, and the list must be strictly increasing. Each value is sent as hundredths.
        /// </summary>
        private bool SetVwcUdfCalibDivEpsilon()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return false;
            }

            try
            {
                Common.CommRequest req = new Common.CommRequest();
                req.command = (int)ENUM_COMMAND_SlabSense.SET_VWCUDFCALIBDIVEPSILON;
                IList<Common.DataUnion> data = req.data;
                float val;
                // The starting value of -1 lets a first entry of 0 pass the ordering check.
                float LastValidateVal = -1.0f;
                for (int i = 0; i < arrayVwcUdfCalibDivEpsilon.Length; i++)
                {
                    // Any parse failure or rule violation throws, and the catch shows ex.Message.
                    // Because AddUserRequest is only reached after the loop ends, a single bad box
                    // means nothing is queued.
                    val = float.Parse(arrayVwcUdfCalibDivEpsilon[i].Text.Trim());
                    if (val < 0)
                    {
                        throw new Exception(ResourcesSlabSense.ResourceManager.GetString("VALIDATE_VWCUDFCALIBDIVEPSILON_GT_0Pt88"));
                    }

                    if (val > 300)
                    {
                        throw new Exception(ResourcesSlabSense.ResourceManager.GetString("VALIDATE_VWCUDFCALIBDIVEPSILON_LT_81Pt88"));
                    }

                    // This enforces strictly increasing order, so equal neighbours are rejected.
                    // For example, the sequence 1, 5, 5 fails on the third entry.
                    if (val > LastValidateVal)
                    {
                        LastValidateVal = val;
                    }
                    else
                    {
                        throw new Exception(ResourcesSlabSense.ResourceManager.GetString("VALIDATE_VWCUDFCALIBDIVEPSILON_DISORDER"));
                    }

                    // Worked example: 25.37 becomes 2537. The largest allowed value, 300, becomes
                    // 30000, which fits in a ushort.
                    ushort valInt = (ushort)Math.Round(val * 100.0);
                    data.Add(new Common.DataUnion { USHORT16_0 = valInt });
                }

                commService.AddUserRequest(req);
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Sends a 4x4 matrix of floats in row-major order. Each float is written as Float0 and
        /// read back through four byte fields. The bytes are packed two per DataUnion entry, first
        /// bytes 0 and 1, then bytes 2 and 3. That gives 16 floats and 32 entries.
        /// </summary>
        private void SetVwcUdfCalibCoff()
        {
            try
            {
                Common.CommRequest req = new Common.CommRequest();
                req.command = (int)ENUM_COMMAND_SlabSense.SET_VWCUDFCALIBCOFF;
                IList<Common.DataUnion> data = req.data;
                float val;
                Common.DataUnion valUnion;
                for (int i = 0; i < 4; i++)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        // Only parsing is checked here. A failed parse aborts the whole matrix,
                        // and the catch shows the parse error message.
                        val = float.Parse(arrayVwcUdfCalibCoff[i][j].Text.Trim());
                        valUnion = new Common.DataUnion { Float0 = val };
                        data.Add(new Common.DataUnion { UBYTE8_0 = valUnion.UBYTE8_0, UBYTE8_1 = valUnion.UBYTE8_1 });
                        data.Add(new Common.DataUnion { UBYTE8_0 = valUnion.UBYTE8_2, UBYTE8_1 = valUnion.UBYTE8_3 });
                    }
                }
                commService.AddUserRequest(req);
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
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetCalibAir();
            GetCalibWater();
        }
        private void buttonGetVwcEcCompensate_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetVwcEcCompensate();
        }

        private void buttonSetVwcEcCompensate_Click(object sender, EventArgs e)
        {
            SetVwcEcCompensate();
        }

        /// <summary>
        /// Writes the conductivity compensation state chosen in the combo box. The cast assumes
        /// SelectedValue holds a boxed int.
        /// </summary>
        private void SetVwcEcCompensate()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            Common.CommRequest req = new Common.CommRequest();
            req.command = (int)ENUM_COMMAND_SlabSense.SET_VWCECCOMPENSATE;
            IList<Common.DataUnion> data = req.data;
            if (comboBoxVwcEcCompensate.SelectedValue == null)
            {
                MessageBox.Show(Resources.INFO_INPUT_ERROR);
                return;
            }
            data.Add(new Common.DataUnion { USHORT16_0 = (ushort)(int)comboBoxVwcEcCompensate.SelectedValue });
            commService.AddUserRequest(req);
        }
        private void GetVwcEcCompensate()
        {
            Common.CommRequest req = new Common.CommRequest();
            req.command = (int)ENUM_COMMAND_SlabSense.GET_VWCECCOMPENSATE;
            commService.AddUserRequest(req);
        }

        private void buttonGetTempSensorSel_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetTempSensorSel();
        }

        /// <summary>
        /// Queues a read of the temperature probe selection.
        /// </summary>
        private void GetTempSensorSel()
        {
            Common.CommRequest req = new Common.CommRequest();
            req.command = (int)ENUM_COMMAND_SlabSense.GET_TEMPSENSORSEL;
            commService.AddUserRequest(req);
        }

        /// <summary>
        /// Writes the selected temperature probe. Like the compensation state, it relies on
        /// SelectedValue being a boxed int.
        /// </summary>
        private void SetTempSensorSel()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            Common.CommRequest req = new Common.CommRequest();
            req.command = (int)ENUM_COMMAND_SlabSense.SET_TEMPSENSORSEL;
            IList<Common.DataUnion> data = req.data;
            if (comboBoxTempSensorSel.SelectedValue == null)
            {
                MessageBox.Show(Resources.INFO_INPUT_ERROR);
                return;
            }
            data.Add(new Common.DataUnion { USHORT16_0 = (ushort)(int)comboBoxTempSensorSel.SelectedValue });
            commService.AddUserRequest(req);
        }

        private void buttonSetTempSensorSel_Click(object sender, EventArgs e)
        {
            SetTempSensorSel();
        }

        private void CheckBoxLockEpUdfCalibTable_CheckedChanged(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// Queues two reads in order: the raw AD breakpoints first, then the permittivity
        /// coefficient matrix.
        /// </summary>
        private void ButtonGetEpUdfCalib_Click(object sender, System.EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetEpUdfCalibDivRawAD();
            GetEpUdfCalibCoff();
        }

        private void GetEpUdfCalibDivRawAD()
        {
            Common.CommRequest req = new Common.CommRequest();
            req.command = (int)ENUM_COMMAND_SlabSense.GET_EPUDFCALIBDIVRAWAD;
            commService.AddUserRequest(req);
        }

        private void GetEpUdfCalibCoff()
        {
            Common.CommRequest req = new Common.CommRequest();
            req.command = (int)ENUM_COMMAND_SlabSense.GET_EPUDFCALIBCOFF;
            commService.AddUserRequest(req);
        }
        /// <summary>
        /// The coefficient write is still attempted after a rejected breakpoint list.
        /// </summary>
        private void ButtonSetEpUdfCalib_Click(object sender, System.EventArgs e)
        {
            SetEpUdfCalibDivRawAD();
            if (!IsRunning()) return;
            SetEpUdfCalibCoff();
        }

        /// <summary>
        /// Breakpoints are raw AD counts in the range 0 to 4095, strictly increasing, and sent
        /// unscaled. The error texts are fixed strings, not resource lookups.
        /// </summary>
        private void SetEpUdfCalibDivRawAD()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            try
            {
                Common.CommRequest req = new Common.CommRequest();
                req.command = (int)ENUM_COMMAND_SlabSense.SET_EPUDFCALIBDIVRAWAD;
                IList<Common.DataUnion> data = req.data;
                float val;
                float LastValidateVal = -1.0f;
                for (int i = 0; i < arrayEpUdfCalibDivRawAD.Length; i++)
                {
                    val = float.Parse(arrayEpUdfCalibDivRawAD[i].Text.Trim());
                    if (val < 0)
                    {
                        throw new Exception("RawAD数值应大于0");
                    }
                    
                    if (val > 4095)
                    {
                        throw new Exception("RawAD数值应小于4096");
                    }

                    if (val > LastValidateVal)
                    {
                        LastValidateVal = val;
                    }
                    else
                    {
                        throw new Exception("RawAD顺序不正确");
                    }

                    // The cast truncates any fraction, so 100.7 is sent as 100. The ordering check
                    // above compared the unrounded float values.
                    ushort valInt = (ushort)(val);
                    data.Add(new Common.DataUnion { USHORT16_0 = valInt });
                }

                commService.AddUserRequest(req);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        
        /// <summary>
        /// Same 4x4 float-to-byte-pair packing as SetVwcUdfCalibCoff, giving 32 entries, but with
        /// the permittivity command and text boxes.
        /// </summary>
        private void SetEpUdfCalibCoff()
        {
            try
            {
                Common.CommRequest req = new Common.CommRequest();
                req.command = (int)ENUM_COMMAND_SlabSense.SET_EPUDFCALIBCOFF;
                IList<Common.DataUnion> data = req.data;
                float val;
                Common.DataUnion valUnion;
                for (int i = 0; i < 4; i++)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        val = float.Parse(arrayEpUdfCalibCoff[i][j].Text.Trim());
                        valUnion = new Common.DataUnion { Float0 = val };
                        data.Add(new Common.DataUnion { UBYTE8_0 = valUnion.UBYTE8_0, UBYTE8_1 = valUnion.UBYTE8_1 });
                        data.Add(new Common.DataUnion { UBYTE8_0 = valUnion.UBYTE8_2, UBYTE8_1 = valUnion.UBYTE8_3 });
                    }
                }
                commService.AddUserRequest(req);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        private void CheckBoxLockEcVwcCompTable_CheckedChanged(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// Queues two reads in order: the conductivity breakpoints first, then the compensation
        /// coefficients.
        /// </summary>
        private void ButtonGetEcVwcComp_Click(object sender, System.EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetEcVwcCompDivEC();
            GetEcVwcCompCoff();
        }

        private void GetEcVwcCompDivEC()
        {
            Common.CommRequest req = new Common.CommRequest();
            req.command = (int)ENUM_COMMAND_SlabSense.GET_ECVWCCOMPDIVEC;
            commService.AddUserRequest(req);
        }

        private void GetEcVwcCompCoff()
        {
            Common.CommRequest req = new Common.CommRequest();
            req.command = (int)ENUM_COMMAND_SlabSense.GET_ECVWCCOMPCOFF;
            commService.AddUserRequest(req);
        }
        private void ButtonSetEcVwcComp_Click(object sender, System.EventArgs e)
        {
            SetEcVwcCompDivEC();
            if (!IsRunning()) return;
            SetEcVwcCompCoff();
        }

        /// <summary>
        /// Conductivity breakpoints must lie between 0 and 20000, be strictly increasing, and are
        /// sent as integers without scaling. Nothing is queued unless every box passes.
        /// </summary>
        private void SetEcVwcCompDivEC()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            try
            {
                Common.CommRequest req = new Common.CommRequest();
                req.command = (int)ENUM_COMMAND_SlabSense.SET_ECVWCCOMPDIVEC;
                IList<Common.DataUnion> data = req.data;
                float val;
                float LastValidateVal = -1.0f;
                for (int i = 0; i < arrayEcVwcCompDivEC.Length; i++)
                {
                    val = float.Parse(arrayEcVwcCompDivEC[i].Text.Trim());
                    if (val < 0)
                    {
                        throw new Exception("EC数值应大于0");
                    }
                    
                    if (val > 20000)
                    {
                        throw new Exception("EC数值应小于20");
                    }

                    if (val > LastValidateVal)
                    {
                        LastValidateVal = val;
                    }
                    else
                    {
                        throw new Exception("EC顺序不正确");
                    }

                    ushort valInt = (ushort)(val);
                    data.Add(new Common.DataUnion { USHORT16_0 = valInt });
                }

                commService.AddUserRequest(req);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        
        /// <summary>
        /// Packs a 2x4 matrix of floats the same way as the other coefficient writers: 8 floats
        /// become 16 DataUnion entries, each holding two bytes.
        /// </summary>
        private void SetEcVwcCompCoff()
        {
            try
            {
                Common.CommRequest req = new Common.CommRequest();
                req.command = (int)ENUM_COMMAND_SlabSense.SET_ECVWCCOMPCOFF;
                IList<Common.DataUnion> data = req.data;
                float val;
                Common.DataUnion valUnion;
                for (int i = 0; i < 2; i++)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        val = float.Parse(arrayEcVwcCompCoff[i][j].Text.Trim());
                        valUnion = new Common.DataUnion { Float0 = val };
                        data.Add(new Common.DataUnion { UBYTE8_0 = valUnion.UBYTE8_0, UBYTE8_1 = valUnion.UBYTE8_1 });
                        data.Add(new Common.DataUnion { UBYTE8_0 = valUnion.UBYTE8_2, UBYTE8_1 = valUnion.UBYTE8_3 });
                    }
                }
                commService.AddUserRequest(req);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        private void ButtonGetSN_Click(object sender, System.EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetSN();
        }

        /// <summary>
        /// Queues a read of the serial number.
        /// </summary>
        private void GetSN()
        {
            Common.CommRequest req = new Common.CommRequest();
            req.command = (int)ENUM_COMMAND_SlabSense.GET_USERTAG;
            commService.AddUserRequest(req);
        }
        private void ButtonSetSN_Click(object sender, System.EventArgs e)
        {
            SetSN();
        }

        /// <summary>
        /// The serial number must be exactly 8 characters. It is packed into 4 words, two
        /// characters per word, with the first character of each pair in the high byte.
        /// </summary>
        private void SetSN()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            string val = textBoxSN.Text;
            // The length counts characters, not bytes. Any other length, including an empty box,
            // is rejected before anything is built.
            if (val.Length != 8)
            {
                MessageBox.Show(Resources.ResourceManager.GetString("VALIDATE_USERTAG_FAIL"));
                return;
            }

            char[] valBytes = val.ToCharArray();
            short[] words = new short[4];
            // The (byte) cast keeps only the low 8 bits of each char. Worked example: "AB" gives
            // 65*256 + 66 = 16706. Pairs above 32767 wrap negative as a short, and the later cast
            // to ushort restores the same 16 bits.
            words[0] = (short)((byte)valBytes[0] * 256 + (byte)valBytes[1]);
            words[1] = (short)((byte)valBytes[2] * 256 + (byte)valBytes[3]);
            words[2] = (short)((byte)valBytes[4] * 256 + (byte)valBytes[5]);
            words[3] = (short)((byte)valBytes[6] * 256 + (byte)valBytes[7]);
            Common.CommRequest req = new Common.CommRequest();
            req.command = (int)ENUM_COMMAND_SlabSense.SET_USERTAG;
            IList<Common.DataUnion> data = req.data;
            // The words are queued in text order, so the first two characters go in the first
            // entry.
            for (int i = 0; i < 4; i++)
            {
                data.Add(new Common.DataUnion { USHORT16_0 = (ushort)words[i] });
            }
            commService.AddUserRequest(req);
        }
        private void ButtonGetEpUdfCalibMethod_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetEpUdfCalibMethod();
        }

        /// <summary>
        /// Queues a read of the permittivity calibration method.
        /// </summary>
        private void GetEpUdfCalibMethod()
        {
            Common.CommRequest req = new Common.CommRequest();
            req.command = (int)ENUM_COMMAND_SlabSense.GET_EPUDFCALIBMETHOD;
            commService.AddUserRequest(req);
        }
        private void ButtonSetEpUdfCalibMethod_Click(object sender, EventArgs e)
        {
            SetEpUdfCalibMethod();
        }

        /// <summary>
        /// Writes the calibration method chosen in comboBoxEpsilonCalibMethod. The value is unboxed
        /// as an int and narrowed to ushort.
        /// </summary>
        private void SetEpUdfCalibMethod()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            Common.CommRequest req = new Common.CommRequest();
            req.command = (int)ENUM_COMMAND_SlabSense.SET_EPUDFCALIBMETHOD;
            IList<Common.DataUnion> data = req.data;
            if (comboBoxEpsilonCalibMethod.SelectedValue == null)
            {
                MessageBox.Show(Resources.INFO_INPUT_ERROR);
                return;
            }
            data.Add(new Common.DataUnion { USHORT16_0 = (ushort)(int)comboBoxEpsilonCalibMethod.SelectedValue });
            commService.AddUserRequest(req);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose call. During
            // finalization, managed objects are left alone.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call runs on both paths so the UserControl releases its own resources.
            base.Dispose(disposing);
        }
    }
}
