/*
 * Runs the UCDigiGasVNI panel against a StandIn seeded with fixed register blocks. It checks
 * polled VOC and NOx indices, temperature, humidity and dew point, and the device and module info.
 * It also checks the RS-485, user tag and sensor offset writes, and a refused out-of-range offset.
 * It uses the same helper set as the DigiGasOX tests: WithPanel waits for the tag and a first
 * reading before the body, and Write clicks and checks one register. One test also tracks on which
 * thread the self-test button is re-enabled after communication stops.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.GUI.DigiGasVNI;
using Xunit;

namespace SensorOneSet.Tests
{
    public class DigiGasVNITests
    {
        // Header 777/10, v1.2 / v2.3; calibrated block 0.., uncalibrated 16..; user config 32..;
        // RS-485 512..; user tag 544..; module info 61440..
        static readonly string[] Seeds =
        {
            "--hr", "0x0210=777,10,0x0102,0x0203",
            "--hr", "0=120,35,30000,20000,2150,4500,1020",
            "--hr", "16=110,30,29000,19000,2100,4400,1000",
            "--hr", "32=0,50,0xFFEC,1",
            "--hr", "512=1,3,0,0,1,0,10,5",
            "--hr", "544=0x4142,0x4344,0x4546,0x4748",
            "--hr", "61440=2024,0x0C1F,0x0E05,40000",
        };

        static void WithPanel(Action<UCDigiGasVNI, StandIn> body)
        {
            using (StandIn standIn = new StandIn(1, Seeds))
            {
                Ui.Run(() =>
                {
                    UCDigiGasVNI panel = new UCDigiGasVNI();
                    Form form = Ui.Show(panel);
                    try
                    {
                        Ui.Start(panel, standIn);
                        // textBoxMSVVocIdx is filled from block 16, so waiting on it together with
                        // the decoded tag makes each body start after the first poll.
                        Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxSN") == "ABCDEFGH" && Text(panel, "textBoxMSVVocIdx") != ""));
                        body(panel, standIn);
                    }
                    finally
                    {
                        Ui.Close(form);
                    }
                });
            }
        }

        static string Text(Control panel, string name)
        {
            return Ui.Field<Control>(panel, name).Text;
        }

        static void Set(Control panel, string name, string text)
        {
            Ui.Field<Control>(panel, name).Text = text;
        }

        /// <summary>Presses handler, answers the message box of the reply, waits for the write.</summary>
        static void Write(Control panel, string handler, StandIn standIn, int address, int value)
        {
            Ui.AnswerDialog(() =>
            {
                Ui.Click(panel, handler);
                Assert.True(standIn.WaitHolding(address, value));
                Ui.Pump(300);
            });
        }

        [Fact]
        public void StartShowsPolledMeasuredValues()
        {
            WithPanel((panel, standIn) =>
            {
                // Calibrated temperature 2150 and humidity 4500 divided by 100 give 21.5 and 45,
                // dew point 1020 gives 10.2, and the indices 120 and 35 show unscaled.
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxMSVVocIdxCalibed") == "120"));
                Assert.Equal("110", Text(panel, "textBoxMSVVocIdx"));
                Assert.Equal("30", Text(panel, "textBoxMSVNoxIdx"));
                // Uncalibrated 2100, 4400 and 1000 give 21, 44 and 10, with trailing zeros
                // dropped.
                Assert.Equal("21", Text(panel, "textBoxMSVTemp"));
                Assert.Equal("44", Text(panel, "textBoxMSVHumi"));
                Assert.Equal("10", Text(panel, "textBoxMSVDew"));
                Assert.Equal("35", Text(panel, "textBoxMSVNoxIdxCalibed"));
                Assert.Equal("21.5", Text(panel, "textBoxMSVTempCalibed"));
                Assert.Equal("45", Text(panel, "textBoxMSVHumiCalibed"));
                Assert.Equal("10.2", Text(panel, "textBoxMSVDewCalibed"));
            });
        }

        [Fact]
        public void DeviceAndModuleInfoAreRead()
        {
            WithPanel((panel, standIn) =>
            {
                Ui.Click(panel, "buttonGetDeviceInfo_Click");
                Ui.Click(panel, "buttonGetModInfo_Click");
                // 40000 is expected as is, so the serial word is shown unsigned rather than as
                // -25536.
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxDeviceSerNo") == "40000"));
                // Version words 0x0102 and 0x0203 give Ver1.2 2.3 after the device name constant.
                Assert.Equal(Constant.CONST_DEVICE_DIGIGASVNI + " Ver1.2 2.3", Text(panel, "textBoxDeviceInfo"));
                Assert.Equal("2024-12-31", Text(panel, "textBoxDeviceManuDate"));
                // 0x0E05 gives 14 and 5, and the time is expected without zero padding.
                Assert.Equal("14:5", Text(panel, "textBoxDeviceManuTime"));
            });
        }

        [Fact]
        public void SelfTestPollingGivesTheButtonBackOnTheUiThreadAfterStop()
        {
            WithPanel((panel, standIn) =>
            {
                Button start = Ui.Field<Button>(panel, "buttonSetAsyncOpSelfTest");
                // enabledOn stays 0 until the button turns enabled again; managed thread ids are
                // positive, so 0 cannot be mistaken for a real thread.
                int uiThread = Thread.CurrentThread.ManagedThreadId, enabledOn = 0;
                // This handler records a thread id only when Enabled becomes true, so the disable
                // caused by the click is ignored.
                start.EnabledChanged += (s, e) => { if (start.Enabled) enabledOn = Thread.CurrentThread.ManagedThreadId; };
                Dialogs.AnswerAll(() => Ui.Click(panel, "ButtonSetAsyncOpSelfTest_Click"));
                // The handler must already have disabled the button by the time the click returns.
                Assert.False(start.Enabled);
                Ui.Click(panel, "buttonStopComm_Click");
                // The test expects that stopping communication re-enables the button within the
                // longer 15000 wait.
                Assert.True(Ui.PumpUntil(() => enabledOn != 0, 15000));
                // Equal ids show that the Enabled change ran on the thread that runs the test
                // body.
                Assert.Equal(uiThread, enabledOn);
            });
        }

        [Fact]
        public void Rs485SettingsAreReadAndWritten()
        {
            WithPanel((panel, standIn) =>
            {
                // Block 512 puts address 1 at 512, baud code 3 at 513, delay 10 at 518 and
                // interval 5 at 519.
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxUsartResponseDelay") == "10"));
                Assert.Equal("1", Text(panel, "textBoxUsartAddress"));
                Assert.Equal(3, Ui.Field<ComboBox>(panel, "comboBoxUsartBaudrate").SelectedValue);
                Assert.Equal("5", Text(panel, "textBoxUsartActiveOutputInterval"));

                Set(panel, "textBoxUsartResponseDelay", "20");
                Write(panel, "buttonSetUsart_Click", standIn, 518, 20);
                // The unchanged baud code at 513 must be written along with the new delay at 518.
                Assert.Equal(3, standIn.Holding()[513]);
            });
        }

        [Fact]
        public void UserTagIsReadAndWritten()
        {
            WithPanel((panel, standIn) =>
            {
                Set(panel, "textBoxSN", "12345678");
                // "12345678" fills 544..547 two characters per word: 0x3132 at 544 and 0x3738 at
                // 547.
                Write(panel, "ButtonSetSN_Click", standIn, 544, 0x3132);
                Assert.Equal(0x3738, standIn.Holding()[547]);
            });
        }

        [Fact]
        public void SensorSettingsAreReadAndWritten()
        {
            WithPanel((panel, standIn) =>
            {
                // Here block 32 puts the temperature offset 0.5 (50) at 33, the humidity offset
                // -0.2 (0xFFEC) at 34 and the float byte order 1 at 35.
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxHumiOffset") == "-0.2"));
                Assert.Equal("0.5", Text(panel, "textBoxTempOffset"));
                Assert.Equal(1, Ui.Field<ComboBox>(panel, "comboBoxFloatByteOrder").SelectedValue);

                Set(panel, "textBoxTempOffset", "-2.35");
                Set(panel, "textBoxHumiOffset", "0.59");
                // Both offsets are scaled by 100: -2.35 goes to 33 as 0xFF15 (65536 - 235), and
                // 0.59 goes to 34 as 59.
                Write(panel, "buttonSetSensorUserConfig_Click", standIn, 33, 0xFF15);
                Assert.Equal(59, standIn.Holding()[34]);
            });
        }

        [Fact]
        public void OffsetOutOfRangeIsRefused()
        {
            WithPanel((panel, standIn) =>
            {
                // A humidity offset of 20 is refused, while 0.59 is accepted in the test above.
                Set(panel, "textBoxHumiOffset", "20");
                string shown = Ui.AnswerDialog(() => Ui.Click(panel, "buttonSetSensorUserConfig_Click"));
                Assert.Contains("out of range", shown);
                Ui.Pump(300);
                // No register may be written, not even the temperature offset, which is left
                // valid.
                Assert.Empty(standIn.Holding());
            });
        }
    }
}
