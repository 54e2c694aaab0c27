/*
 * Builds and queues device requests for the MS10 control's calibration settings: a water
 * calibration value, epsilon calibration segment points and their coefficients. Each method fills
 * a CommRequest with a command code and DataUnion entries, then passes it to
 * commService.AddUserRequest; no replies are handled here. When input text fails to parse or
 * breaks a range rule, a message box is shown and nothing is queued for that request. The VWC UDF
 * buttons issue the segment request first and the coefficient request second.
 */
#region Usings

using System;
using System.Windows.Forms;
using Com.DrasaRen.MSOneSet.Common;

#endregion

namespace Com.DrasaRen.MSOneSet.GUI.MS10
{
    public partial class UCMS10 : UserControl, ICommController
    {
        private void SetWater()
        {
            if (!IsRunning())
            {
                MessageBox.Show("尚未启动通信");
                return;
            }

            UInt16 waterV;
            try
            {
                // UInt16.Parse rejects negatives, non-digit text and values above 65535; each of
                // these lands in the catch below.
                waterV = UInt16.Parse(textBoxCalibWater.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("标定值输入错误");
                return;
            }

            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MS10.SET_ENGCALIBWATER;
            // The whole payload is this one 16-bit value.
            request.data.Add(new DataUnion() { USHORT16_0 = waterV });
            commService.AddUserRequest(request);
        }

        private void buttonGetVWCUDF_Click(object sender, EventArgs e)
        {
            if (commService == null)
            {
                MessageBox.Show("尚未启动通信");
                return;
            }
            // Two separate requests are queued, segment points before coefficients.
            GetEpsilonCalibSeg();
            GetEpsilonCalibSegCoff();
        }

        private void GetEpsilonCalibSeg()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MS10.GET_EPCALIBSEG;
            commService.AddUserRequest(request);
        }

        private void GetEpsilonCalibSegCoff()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_MS10.GET_EPCALIBSEGCOFF;
            commService.AddUserRequest(request);
        }

        private void buttonSetVWCUDF_Click(object sender, EventArgs e)
        {
            // Each setter validates and reports on its own, so a rejected segment list does not
            // stop the coefficient request from being queued.
            SetEpsilonCalibSeg();
            SetEpsilonCalibSegCoff();
        }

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
                request.command = (int)ENUM_COMMAND_MS10.SET_EPCALIBSEG;
                float upValue = -1;
                // One 16-bit entry is added per segment text box, in array order.
                for (int i = 0; i < this.arrayEpCalibSeg.Length; i++)
                {
                    float floatValue = float.Parse(this.arrayEpCalibSeg[i].Text.Trim());
                    if (floatValue < 0)
                    {
                        throw new Exception("分段点数据应大于0.88");
                    }
                    else if (floatValue > 81.88)
                    {
                        throw new Exception("分段点数据应小于81.88");
                    }
                    else
                    {
                        // Points must rise strictly: upValue starts at -1, so the first point only
                        // needs to pass the range checks, while 10 followed by 10 throws on the
                        // second value. Any throw skips AddUserRequest, so a partly built request
                        // is never sent.
                        if (floatValue > upValue)
                            upValue = floatValue;
                        else
                            throw new Exception("分段点数据应按照从小到大顺序排列");
                    }
                    // Sent as hundredths, rounded before the cast: 10.2 becomes 1020. The 81.88
                    // ceiling gives at most 8188, which fits a UInt16.
                    UInt16 uint16 = (UInt16)Math.Round(floatValue * 100d);
                    request.data.Add(new DataUnion() { USHORT16_0 = uint16 });
                }
                commService.AddUserRequest(request);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }

        private void SetEpsilonCalibSegCoff()
        {
            try
            {
                CommRequest request = new CommRequest();
                request.command = (int)ENUM_COMMAND_MS10.SET_EPCALIBSEGCOFF;

                // Reads a 4 by 4 grid of coefficient boxes, range by range, giving 16 floats and
                // 32 data entries.
                for (int range = 0; range < 4; range++)
                {
                    for (int seg = 0; seg < 4; seg++)
                    {
                        float floatValue = float.Parse(this.arrayEpCalibSegCoff[range][seg].Text.Trim());
                        DataUnion dataUnion = new DataUnion() { Float0 = floatValue };
                        // The float's four bytes are read back from the same DataUnion after
                        // Float0 is set, then sent as two 16-bit entries, bytes 0 and 1 first,
                        // then bytes 2 and 3.
                        byte b0 = dataUnion.UBYTE8_0;
                        byte b1 = dataUnion.UBYTE8_1;
                        byte b2 = dataUnion.UBYTE8_2;
                        byte b3 = dataUnion.UBYTE8_3;
                        request.data.Add(new DataUnion() { UBYTE8_0 = b0, UBYTE8_1 = b1 });
                        request.data.Add(new DataUnion() { UBYTE8_0 = b2, UBYTE8_1 = b3 });
                    }
                }

                commService.AddUserRequest(request);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }

        #region 窗口关闭

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
