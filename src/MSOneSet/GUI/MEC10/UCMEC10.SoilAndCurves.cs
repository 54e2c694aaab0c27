/*
 * Turns user input on the MEC10 control into CommRequest objects and queues them on commService.
 * The requests cover soil type, temperature calibration, temperature sensor choice, VWC/EC
 * compensation and the user-defined permittivity curve, and some of them also read these settings
 * back. Each setter checks IsRunning and validates text boxes or combo boxes first. It shows a
 * MessageBox and returns before anything is queued if a check fails. Values are scaled to integers
 * and packed one per DataUnion word in a fixed order. Get buttons queue payload-less requests, and
 * some queue two in a row.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Microsoft.Win32;

using Com.DrasaRen.MSOneSet.Common;


namespace Com.DrasaRen.MSOneSet.GUI.MEC10
{
    public partial class UCMEC10 : UserControl,ICommController
    {
        /// <summary>
        /// Handler shape for passing a MessageEventArgs to a subscriber.
        /// </summary>
        public delegate void MessageHandler(MessageEventArgs e);

        #region Private
        /// <summary>
        /// Builds one SET_SOILTYPE request with six 16-bit words, in this order: soil type,
        /// temperature unit, EC temperature coefficient, salt coefficient, TDS coefficient and EC
        /// measurement method. Each coefficient is parsed and range-checked before any combo box is
        /// looked at. A parse failure or an out-of-range value stops the method with its own
        /// message.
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
                ecTempCoff = float.Parse(textBoxECTempCoff.Text.Trim());
                if (ecTempCoff < 0 || ecTempCoff > 10)
                {
                    MessageBox.Show("电导温度系数需在0.0%-10.0%之间");
                    return;
                }
                else
                {
                    // The percent goes to tenths, so 2.5 (%) becomes 25 and the upper limit 10
                    // becomes 100.
                    ecTempCoff *= 10;
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("电导温度系数输入错误");
                return;
            }

            float saltCoff;
            try
            {
                saltCoff = float.Parse(textBoxSaltCoff.Text.Trim());
                if (saltCoff < 0 || saltCoff > 1)
                {
                    MessageBox.Show("盐度系数需在0.0-1.00之间");
                    return;
                }
                else
                {
                    // Coefficient to hundredths. For example, 0.55 becomes 55. It is rounded
                    // before the later ushort cast, so 0.59 is sent as 59.
                    saltCoff *= 100;
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("盐度系数输入错误");
                return;
            }

            float tDSCoff;
            try
            {
                tDSCoff = float.Parse(textBoxTdsCoff.Text.Trim());
                if (tDSCoff < 0 || tDSCoff > 1)
                {
                    MessageBox.Show("TDS系数需在0.0-1.00之间");
                    return;
                }
                else
                {
                    // Same scaling as the salt coefficient: 0.80 becomes 80.
                    tDSCoff *= 100;
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("TDS系数输入错误");
                return;
            }

            // SelectedValue is unboxed as int further down, so each combo box must be bound to int
            // values. Null here means no selection, and it is rejected before a request is built.
            if (comboBoxSoilType.SelectedValue == null || comboBoxTempUnit.SelectedValue == null || comboBoxECMeasMethod.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC10.SET_SOILTYPE;
            IList<DataUnion> temp = request.data;
            DataUnion du;
            du = new DataUnion();
            // The device reads these words by position, so the order of the Add calls is part of
            // the protocol.
            du.USHORT16_0 = (ushort)((int)comboBoxSoilType.SelectedValue);
            temp.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = (ushort)((int)comboBoxTempUnit.SelectedValue);
            temp.Add(du);
            du = new DataUnion();
            // Math.Round uses round-half-to-even by default before the narrowing cast.
            du.USHORT16_0 = (ushort)Math.Round(ecTempCoff);
            temp.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = (ushort)Math.Round(saltCoff);
            temp.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = (ushort)Math.Round(tDSCoff);
            temp.Add(du);
            du = new DataUnion();
            du.USHORT16_0 = (ushort)((int)comboBoxECMeasMethod.SelectedValue);
            temp.Add(du);

            commService.AddUserRequest(request);
        }

        /// <summary>
        /// Only this Get handler checks IsRunning, because GetTempCalib itself does not.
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

        private void GetTempCalib()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC10.GET_TEMPCALIB;
            commService.AddUserRequest(request);
        }

        private void buttonSetTempCalib_Click(object sender, EventArgs e)
        {
            SetTempCalib();
        }

        /// <summary>
        /// Sends the temperature calibration offset as a single word in hundredths. No range check
        /// is made.
        /// </summary>
        private void SetTempCalib()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            float ecGain;
            try
            {
                ecGain = float.Parse(textBoxTempCalib.Text.Trim());
                // For example, 1.25 becomes 125.
                ecGain *= 100;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("温度校准输入错误");
                return;
            }

            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC10.SET_TEMPCALIB;
            IList<DataUnion> temp = request.data;
            DataUnion du;
            du = new DataUnion();
            // Going through short lets negative offsets travel as two's-complement words: -1.50
            // becomes -150, which is sent as 65386.
            du.USHORT16_0 = (ushort)(short)Math.Round(ecGain);
            temp.Add(du);

            commService.AddUserRequest(request);
        }

        #region Unit
        /// <summary>
        /// Each click moves ecUnit one step through the cycle uS/cm, dS/m, mS/cm and back to uS/cm.
        /// Any unexpected value resets it to uS/cm.
        /// </summary>
        private void labelECUnit_Click(object sender, EventArgs e)
        {
            if (ecUnit == MEC10DataModel.ECUNIT_US_CM) ecUnit = MEC10DataModel.ECUNIT_DS_M;
            else if (ecUnit == MEC10DataModel.ECUNIT_DS_M) ecUnit = MEC10DataModel.ECUNIT_MS_CM;
            else ecUnit = MEC10DataModel.ECUNIT_US_CM;
        }

        /// <summary>
        /// Cycles saltUnit through mg/L, ppm, ppt in the same way, falling back to mg/L.
        /// </summary>
        private void labelSaltUnit_Click(object sender, EventArgs e)
        {
            if (saltUnit == MEC10DataModel.SALTUNIT_MG_L) saltUnit = MEC10DataModel.SALTUNIT_PPM;
            else if (saltUnit == MEC10DataModel.SALTUNIT_PPM) saltUnit = MEC10DataModel.SALTUNIT_PPT;
            else saltUnit = MEC10DataModel.SALTUNIT_MG_L;
        }

        /// <summary>
        /// Cycles tdsUnit through mg/L, ppm, ppt, falling back to mg/L.
        /// </summary>
        private void labelTDSUnit_Click(object sender, EventArgs e)
        {
            if (tdsUnit == MEC10DataModel.TDSUNIT_MG_L) tdsUnit = MEC10DataModel.TDSUNIT_PPM;
            else if (tdsUnit == MEC10DataModel.TDSUNIT_PPM) tdsUnit = MEC10DataModel.TDSUNIT_PPT;
            else tdsUnit = MEC10DataModel.TDSUNIT_MG_L;
        }
        #endregion

        #region VWC UDF
        private void buttonGetVWCUDF_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            // Queues two reads, the segment points first and then their coefficients.
            GetEpsilonCalibSeg();
            GetEpsilonCalibSegCoff();
        }

        private void GetEpsilonCalibSeg()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC10.GET_EPCALIBSEG;
            commService.AddUserRequest(request);
        }

        private void GetEpsilonCalibSegCoff()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC10.GET_EPCALIBSEGCOFF;
            commService.AddUserRequest(request);
        }

        /// <summary>
        /// The two setters run on their own, so the coefficient request is still attempted when the
        /// segment request was rejected.
        /// </summary>
        private void buttonSetVWCUDF_Click(object sender, EventArgs e)
        {
            SetEpsilonCalibSeg();
            SetEpsilonCalibSegCoff();
        }

        /// <summary>
        /// Sends every breakpoint in arrayEpCalibSeg as one word in hundredths. The whole request
        /// is built before it is queued, so one bad entry stops all of it from being sent.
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
                request.command = (int)ENUM_COMMAND_MEC10.SET_EPCALIBSEG;
                IList<DataUnion> temp = request.data;

                // Starting at -1 lets any non-negative first point pass the ordering check.
                float maxSoFar = -1;
                for (int i = 0; i < arrayEpCalibSeg.Length; i++)
                {
                    float epI = float.Parse(arrayEpCalibSeg[i].Text.Trim());

                    if (epI < 0) throw new Exception("分段点数据应大于0.88");
                    if (epI > 81.88) throw new Exception("分段点数据应小于81.88");
                    // Points must rise strictly. A point equal to the one before it is rejected as
                    // out of order.
                    if (epI > maxSoFar) maxSoFar = epI;
                    else throw new Exception("分段点数据应按照从小到大顺序排列");

                    DataUnion du = new DataUnion();
                    // For example, 12.34 becomes 1234, and the maximum 81.88 becomes 8188, which
                    // fits in a ushort.
                    du.USHORT16_0 = (ushort)Math.Round(epI * 100d);
                    temp.Add(du);
                }

                commService.AddUserRequest(request);

            }
            catch (Exception ex)
            {
                // Shows either the range or order message thrown above or the parse error from
                // float.Parse.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Sends the 4x4 grid of curve coefficients as raw 32-bit floats, each split across two
        /// 16-bit words, giving 32 words in row-major order.
        /// </summary>
        private void SetEpsilonCalibSegCoff()
        {
            try
            {
                CommRequest request = new CommRequest();
                request.command = (int)ENUM_COMMAND_MEC10.SET_EPCALIBSEGCOFF;
                IList<DataUnion> temp = request.data;

                for (int i = 0; i < 4; i++)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        float douValue = float.Parse(arrayEpCalibSegCoff[i][j].Text.Trim());
                        DataUnion du = new DataUnion();
                        du.Float0 = douValue;
                        // The float's four bytes are read back through the byte fields of the same
                        // DataUnion.
                        byte u1 = du.UBYTE8_0;
                        byte u2 = du.UBYTE8_1;
                        byte u3 = du.UBYTE8_2;
                        byte u4 = du.UBYTE8_3;
                        // Bytes 0 and 1 go in the first word and bytes 2 and 3 in the second.
                        // Fresh unions keep the unused bytes zero.
                        du = new DataUnion();
                        du.UBYTE8_0 = u1;
                        du.UBYTE8_1 = u2;
                        temp.Add(du);
                        du = new DataUnion();
                        du.UBYTE8_0 = u3;
                        du.UBYTE8_1 = u4;
                        temp.Add(du);
                    }
                }

                // Nothing is queued if any cell fails to parse, since an exception skips this
                // call.
                commService.AddUserRequest(request);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        private void comboBoxSoilType_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void buttonGetVWCCalib_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            // Queues the air calibration read before the water calibration read.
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

        private void buttonSetVwcEcCompensate_Click(object sender, EventArgs e)
        {
            SetVwcEcCompensate();
        }

        /// <summary>
        /// Sends the chosen compensation mode as one word taken from the combo box's int value.
        /// </summary>
        private void SetVwcEcCompensate()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            if (comboBoxVwcEcCompensate.SelectedValue == null)
            {
                MessageBox.Show("输入错误!");
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC10.SET_VWCECCOMPENSATE;
            IList<DataUnion> temp = request.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = (ushort)((int)comboBoxVwcEcCompensate.SelectedValue);
            temp.Add(du);

            commService.AddUserRequest(request);
        }

        private void GetVwcEcCompensate()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC10.GET_VWCECCOMPENSATE;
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

        private void GetTempSensorSel()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC10.GET_TEMPSENSORSEL;
            commService.AddUserRequest(request);
        }

        /// <summary>
        /// Sends the selected temperature sensor as one word. Like the other setters, it rejects
        /// the input when nothing is selected.
        /// </summary>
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
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MEC10.SET_TEMPSENSORSEL;
            IList<DataUnion> temp = request.data;
            DataUnion du;
            du = new DataUnion();
            du.USHORT16_0 = (ushort)((int)comboBoxTempSensorSel.SelectedValue);
            temp.Add(du);

            commService.AddUserRequest(request);
        }

        private void buttonSetTempSensorSel_Click(object sender, EventArgs e)
        {
            SetTempSensorSel();
        }
        #endregion
    }
}
