/*
 * Turns clicks on the device panel into requests queued on commService, while the replies are
 * handled by Message. Most setters first check IsRunning, then parse and range-check text boxes,
 * pack the values into 16-bit DataUnion registers and queue one CommRequest. Getters queue a
 * command with no data, and Message later writes the returned registers back into the same
 * controls. For every setter here, Message answers the set reply by queuing the matching get, so
 * the screen ends up showing what the device stored. The unit label handlers only change the
 * ecUnit, saltUnit and tdsUnit fields.
 */
using System;
using System.Windows.Forms;
using Com.DrasaRen.MSOneSet.Common;

namespace Com.DrasaRen.MSOneSet.GUI.MT10NOEC 
{
    public partial class UCMT10NOEC : UserControl, ICommController
    {
        private void SetTempCalib()
        {
            // The check comes before parsing, so with communication stopped the input is not
            // validated at all.
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            float calib;
            try
            {
                // An empty or non-numeric box makes float.Parse throw, which the catch turns into
                // the input error box with nothing queued.
                calib = float.Parse(textBoxTempCalib.Text.Trim());

                // The device takes the calibration in hundredths, so an entry of 1.5 is sent as
                // 150.
                calib *= 100;
            }
            catch (Exception)
            {
                MessageBox.Show("温度校准输入错误");
                return;
            }

            CommRequest cmdSetCalib = new CommRequest();
            cmdSetCalib.command = (int)ENUM_COMMAND_MT10NOEC.SET_TEMPCALIB;
            // The offset travels as a signed word: -0.5 becomes -50 and is stored as 65486.
            cmdSetCalib.data.Add(new DataUnion() { USHORT16_0 = (ushort)(short)Math.Round(calib) });
            // The SET_TEMPCALIB reply triggers GetTempCalib, which redisplays the stored value
            // with two decimals, e.g. 123 as "1.23".
            commService.AddUserRequest(cmdSetCalib);
        }

        /// <summary>
        /// Each click advances to the next unit, and any value outside the known cycle falls back
        /// to the first unit.
        /// </summary>
        private void labelECUnit_Click(object sender, EventArgs e)
        {
            if (ecUnit == MT10NOECDataModel.ECUNIT_US_CM)
            {
                ecUnit = MT10NOECDataModel.ECUNIT_DS_M;
            }
            else if (ecUnit == MT10NOECDataModel.ECUNIT_DS_M)
            {
                ecUnit = MT10NOECDataModel.ECUNIT_MS_CM;
            }
            else
            {
                ecUnit = MT10NOECDataModel.ECUNIT_US_CM;
            }
        }

        /// <summary>
        /// This cycles MG_L to PPM to PPT and back to MG_L, and any other value restarts at MG_L.
        /// </summary>
        private void labelSaltUnit_Click(object sender, EventArgs e)
        {
            if (saltUnit == MT10NOECDataModel.SALTUNIT_MG_L)
            {
                saltUnit = MT10NOECDataModel.SALTUNIT_PPM;
            }
            else if (saltUnit == MT10NOECDataModel.SALTUNIT_PPM)
            {
                saltUnit = MT10NOECDataModel.SALTUNIT_PPT;
            }
            else
            {
                saltUnit = MT10NOECDataModel.SALTUNIT_MG_L;
            }
        }

        /// <summary>
        /// The cycle and fallback match the salt unit: MG_L, PPM, PPT, then MG_L again.
        /// </summary>
        private void labelTDSUnit_Click(object sender, EventArgs e)
        {
            if (tdsUnit == MT10NOECDataModel.TDSUNIT_MG_L)
            {
                tdsUnit = MT10NOECDataModel.TDSUNIT_PPM;
            }
            else if (tdsUnit == MT10NOECDataModel.TDSUNIT_PPM)
            {
                tdsUnit = MT10NOECDataModel.TDSUNIT_PPT;
            }
            else
            {
                tdsUnit = MT10NOECDataModel.TDSUNIT_MG_L;

            }
        }

        /// <summary>
        /// One running check covers both reads, and the two replies fill arrayEpCalibSeg and the
        /// 4x4 coefficient grid independently.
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

        /// <summary>
        /// This has no running check of its own, because Message also calls it after each segment
        /// or coefficient write reply.
        /// </summary>
        private void GetEpsilonCalibSeg()
        {
            CommRequest cmdGetEpCalibSeg = new CommRequest();
            cmdGetEpCalibSeg.command = (int)ENUM_COMMAND_MT10NOEC.GET_EPCALIBSEG;
            commService.AddUserRequest(cmdGetEpCalibSeg);
        }

        private void GetEpsilonCalibSegCoff()
        {
            CommRequest cmdGetEpCalibSegCoff = new CommRequest();
            cmdGetEpCalibSegCoff.command = (int)ENUM_COMMAND_MT10NOEC.GET_EPCALIBSEGCOFF;
            commService.AddUserRequest(cmdGetEpCalibSegCoff);
        }

        private void buttonSetVWCUDF_Click(object sender, EventArgs e)
        {
            // The two requests are queued independently, so a rejected breakpoint list does not
            // stop the coefficient request from being queued.
            SetEpsilonCalibSeg();

            SetEpsilonCalibSegCoff();
        }

        /// <summary>
        /// The running check sits here rather than in the click handler, so when stopped the
        /// coefficient request is still built and queued.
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
                CommRequest cmdSetEpCalibSeg = new CommRequest();
                cmdSetEpCalibSeg.command = (int)ENUM_COMMAND_MT10NOEC.SET_EPCALIBSEG;

                // Starting at -1 lets a first breakpoint of 0 pass the strictly-increasing check;
                // equal neighbours are rejected.
                float valueLast = -1;

                // Any parse failure or range error aborts before the request is queued, so the
                // device never receives a partial breakpoint list.
                for (int i = 0; i < arrayEpCalibSeg.Length; i++ )
                {
                    // A parse failure throws FormatException, and its message is what the catch
                    // below displays.
                    float calibSeg = float.Parse(arrayEpCalibSeg[i].Text.Trim());

                    // Accepted values run from 0 to 81.88 inclusive, and both bounds fit the
                    // ushort after scaling by 100.
                    if (calibSeg < 0)
                    {
                        throw new Exception("分段点数据应大于0.88");
                    }
                    else if (calibSeg > 81.88)
                    {
                        throw new Exception("分段点数据应小于81.88");
                    }
                    else if (calibSeg > valueLast)
                    {
                        // For example, the entries 0, 10, 10 fail on the third box because 10 is
                        // not greater than 10.
                        valueLast = calibSeg;
                    }
                    else
                    {
                        throw new Exception("分段点数据应按照从小到大顺序排列");
                    }

                    // Breakpoints go out as hundredths in a ushort, so 12.34 is sent as 1234 and
                    // 81.88 as 8188; the value is rounded to the nearest hundredth.
                    ushort calibSegUShort = (ushort)Math.Round(calibSeg * 100d);
                    cmdSetEpCalibSeg.data.Add(new DataUnion() { USHORT16_0 = calibSegUShort });
                }

                // The request holds one register per box, in box order, so its length equals
                // arrayEpCalibSeg.Length.
                commService.AddUserRequest(cmdSetEpCalibSeg);
            }
            catch (Exception ex)
            {
                // This shows either the Chinese range or ordering text thrown above or the
                // framework's parse error text.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Unlike the other setters, this one queues a request without checking IsRunning first.
        /// </summary>
        private void SetEpsilonCalibSegCoff()
        {
            try
            {
                CommRequest cmdSetEpCalibSegCoff = new CommRequest();
                cmdSetEpCalibSegCoff.command = (int)ENUM_COMMAND_MT10NOEC.SET_EPCALIBSEGCOFF;

                // This assumes arrayEpCalibSegCoff has at least four rows of four boxes, and one
                // bad cell aborts the whole request.
                for (int i = 0; i < 4; i++)
                {
                    for (int j = 0; j < 4; j++ )
                    {
                        float data = float.Parse(arrayEpCalibSegCoff[i][j].Text.Trim());

                        DataUnion du = new DataUnion() { Float0 = data };

                        // The float is sent as two 16-bit registers, each carrying two of its four
                        // bytes in the DataUnion byte order; 16 coefficients therefore produce 32
                        // registers in row-major order.
                        byte byte0 = du.UBYTE8_0;
                        byte byte1 = du.UBYTE8_1;
                        byte byte2 = du.UBYTE8_2;
                        byte byte3 = du.UBYTE8_3;

                        // The GET_EPCALIBSEGCOFF branch in Message rebuilds the float from these
                        // two registers in the same byte order, so the send and receive layouts
                        // must change together.
                        cmdSetEpCalibSegCoff.data.Add(new DataUnion() { UBYTE8_0 = byte0, UBYTE8_1 = byte1 });
                        cmdSetEpCalibSegCoff.data.Add(new DataUnion() { UBYTE8_0 = byte2, UBYTE8_1 = byte3 });
                    }
                }

                commService.AddUserRequest(cmdSetEpCalibSegCoff);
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
        /// Air is queued before water, and each reply colours its own box yellow when the value
        /// falls outside the factory window.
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
            GetVwcEcCompensate();
        }

        /// <summary>
        /// The running check is done inside SetVwcEcCompensate, not here.
        /// </summary>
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
            // A null SelectedValue means no item is selected, and the request is refused before
            // anything is queued.
            if (comboBoxVwcEcCompensate.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }

            CommRequest cmdSetVwcEcCompensateSel = new CommRequest();
            cmdSetVwcEcCompensateSel.command = (int)ENUM_COMMAND_MT10NOEC.SET_VWCECCOMPENSATE;
            // SelectedValue must be a boxed int; a blank combo is refused above.
            cmdSetVwcEcCompensateSel.data.Add(new DataUnion() {USHORT16_0 = (ushort)(int)comboBoxVwcEcCompensate.SelectedValue });
            // The reply makes Message queue GetVwcEcCompensate, which reselects the combo entry
            // from the stored code.
            commService.AddUserRequest(cmdSetVwcEcCompensateSel);
        }

        private void GetVwcEcCompensate()
        {
            CommRequest cmdReadCompensate = new CommRequest();
            cmdReadCompensate.command = (int)ENUM_COMMAND_MT10NOEC.GET_VWCECCOMPENSATE;
            commService.AddUserRequest(cmdReadCompensate);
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
        /// The reply sets comboBoxTempSensorSel.SelectedValue to the returned code cast to int.
        /// </summary>
        private void GetTempSensorSel()
        {
            CommRequest cmdReadCompensate = new CommRequest();
            cmdReadCompensate.command = (int)ENUM_COMMAND_MT10NOEC.GET_TEMPSENSORSEL;
            commService.AddUserRequest(cmdReadCompensate);
        }

        private void SetTempSensorSel()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            if (comboBoxTempSensorSel.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }

            CommRequest cmdSetVwcEcCompensateSel = new CommRequest();
            cmdSetVwcEcCompensateSel.command = (int)ENUM_COMMAND_MT10NOEC.SET_TEMPSENSORSEL;
            // As for the compensation combo, SelectedValue must unbox as int, or the cast throws.
            cmdSetVwcEcCompensateSel.data.Add(new DataUnion() { USHORT16_0 = (ushort)(int)comboBoxTempSensorSel.SelectedValue });
            commService.AddUserRequest(cmdSetVwcEcCompensateSel);
        }

        private void buttonSetTempSensorSel_Click(object sender, EventArgs e)
        {
            // The SET_TEMPSENSORSEL reply shows a message box and then re-reads the selection.
            SetTempSensorSel();
        }
    }
}
