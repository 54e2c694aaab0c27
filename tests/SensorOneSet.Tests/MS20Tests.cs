using System;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSet.GUI.MS20;
using Xunit;

namespace SensorOneSet.Tests
{
    public class MS20Tests
    {
        // Header MS20 hardware 1.2 software 3.4; measured temperature 25.34, moisture 34.56,
        // permittivity 15.50, raw AD 2345; RS-485 address 1, 9600, RTU, no parity, 8 data bits, 1 stop
        // bit, delay 10, interval 5; soil type sand; curve breakpoints 5..40 and first coefficient 1.5
        // (float, low word first); made 2026-12-18 11:34, serial 1068.
        static readonly string[] Seeds =
        {
            "--hr", "0x0210=0x0300,20,0x0102,0x0304", "--ir", "0=2534,3456,1550,0,2345",
            "--hr", "512=1,3,0,0,1,0,10,5", "--hr", "32=1", "--hr", "0x60=500,1000,2000,3000,4000",
            "--hr", "0x70=0,0x3FC0", "--hr", "0xF000=2026,0x0C12,0x0B22,1068",
        };

        /// <summary>Starts the panel against the seeded stand-in, waits for the first values, runs body.</summary>
        static void WithPanel(Action<UCMS20, StandIn> body)
        {
            using (StandIn standIn = new StandIn(1, Seeds))
            {
                Ui.Run(() =>
                {
                    UCMS20 panel = new UCMS20();
                    Form form = Ui.Show(panel);
                    try
                    {
                        Ui.Start(panel, standIn);
                        // The soil group has no text box, so its arrival shows as the combo box
                        // getting a selection (index 0 or above).
                        Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxMSVTemp") != "" && Text(panel, "textBoxDeviceSerNo") != ""
                            && Text(panel, "textBoxUsartAddress") != "" && Ui.Field<ComboBox>(panel, "comboBoxSoilType").SelectedIndex >= 0 && Text(panel, "textBoxEpsilonCalibSeg4") != ""));
                        body(panel, standIn);
                    }
                    finally
                    {
                        // Closing the form in finally keeps a failing body from leaving it open.
                        Ui.Close(form);
                    }
                });
            }
        }

        static string Text(Control panel, string name)
        {
            return Ui.Field<Control>(panel, name).Text;
        }

        /// <summary>
        /// Blanks controls so that a later wait can only be met by a fresh read.
        /// </summary>
        static void Clear(Control panel, params string[] names)
        {
            foreach (string name in names) Ui.Field<Control>(panel, name).Text = "";
        }

        [Fact]
        public void StartShowsPolledMeasuredValuesAndStopEnds()
        {
            WithPanel((panel, standIn) =>
            {
                // Input registers 0 and 1 hold 2534 and 3456, shown divided by 100.
                Assert.Equal("25.34", Text(panel, "textBoxMSVTemp"));
                Assert.Equal("34.56", Text(panel, "textBoxMSVSM"));
                // Permittivity 1550 in input register 2 gives "15.5". Raw AD 2345 in input
                // register 4 is shown unscaled.
                Assert.Equal("15.5", Text(panel, "textBoxEpsilon"));
                Assert.Equal("2345", Text(panel, "textBoxMSVRawAD"));

                Ui.Click(panel, "buttonStopComm_Click");
                // Stop counts as done only once IsRunning is false and the Start button is enabled
                // again.
                Assert.True(Ui.PumpUntil(() => !panel.IsRunning() && Ui.Field<Button>(panel, "buttonStartComm").Enabled));
            });
        }

        [Fact]
        public void Rs485SettingsAreReadAndWritten()
        {
            WithPanel((panel, standIn) =>
            {
                Clear(panel, "textBoxUsartAddress", "textBoxUsartResponseDelay", "textBoxUsartActiveOutputInterval");
                Ui.Click(panel, "buttonGetUsart_Click");
                // The interval, register 519, is last in the block at 512, so the other boxes are
                // checked after it.
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxUsartActiveOutputInterval") == "5"));
                Assert.Equal("1", Text(panel, "textBoxUsartAddress"));
                Assert.Equal("10", Text(panel, "textBoxUsartResponseDelay"));
                Assert.Equal(3, Ui.Field<ComboBox>(panel, "comboBoxUsartBaudrate").SelectedValue);

                Ui.Field<TextBox>(panel, "textBoxUsartResponseDelay").Text = "20";
                Ui.Field<TextBox>(panel, "textBoxUsartActiveOutputInterval").Text = "7";
                // AnswerDialog closes the dialog the write raises. The wait for 7 in register 519
                // keeps the test here until the block has been written.
                Ui.AnswerDialog(() => { Ui.Click(panel, "buttonSetUsart_Click"); standIn.WaitHolding(519, 7); });
                Assert.Equal(20, standIn.Holding()[518]);
                // The baud code 3, left unchanged, is written back to register 513.
                Assert.Equal(3, standIn.Holding()[513]);
                // A blank baud rate (as a code the list lacks, 57600 bps, leaves it) is refused.
                Ui.ClearSelection(panel, "comboBoxUsartBaudrate");
                // The message is matched as a literal, so this check depends on that exact
                // wording.
                Assert.Contains("输入错误!",
                    Ui.AnswerDialog(() => Ui.Click(panel, "buttonSetUsart_Click")));
            });
        }

        [Fact]
        public void DeviceAndModuleInfoAreRead()
        {
            WithPanel((panel, standIn) =>
            {
                Clear(panel, "textBoxDeviceInfo", "textBoxDeviceManuDate", "textBoxDeviceManuTime", "textBoxDeviceSerNo");
                Ui.Click(panel, "buttonGetDeviceInfo_Click");
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxDeviceInfo") != ""));
                // The version bytes of 0x0102 and 0x0304 show as "1.2" and "3.4".
                Assert.Equal("MS20 Ver1.2 3.4", Text(panel, "textBoxDeviceInfo"));

                Ui.Click(panel, "buttonGetModInfo_Click");
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxDeviceSerNo") != ""));
                // The serial number and the date and time all come from the block at 0xF000.
                Assert.Equal("1068", Text(panel, "textBoxDeviceSerNo"));
                Assert.Equal("2026-12-18", Text(panel, "textBoxDeviceManuDate"));
                Assert.Equal("11:34", Text(panel, "textBoxDeviceManuTime"));
            });
        }

        [Fact]
        public void SoilTypeIsReadAndWritten()
        {
            WithPanel((panel, standIn) =>
            {
                ComboBox soil = Ui.Field<ComboBox>(panel, "comboBoxSoilType");
                // Moving the selection first gives the read something to change before the wait
                // for SelectedValue 1.
                soil.SelectedIndex = 0;
                Ui.Click(panel, "buttonGetSoilType_Click");
                // The cast expects SelectedValue to be a boxed int.
                Assert.True(Ui.PumpUntil(() => (int)soil.SelectedValue == 1));

                soil.SelectedIndex = 2;
                Ui.AnswerDialog(() => { Ui.Click(panel, "buttonSetSoilType_Click"); standIn.WaitHolding(32, 2); });
                // Index 2 is written as 2 to register 32.
                Assert.Equal(2, standIn.Holding()[32]);
            });
        }

        [Fact]
        public void UserVwcCurveIsReadAndWritten()
        {
            WithPanel((panel, standIn) =>
            {
                Clear(panel, "textBoxEpsilonCalibSeg0", "textBoxEpCalibSeg01Coff0");
                Ui.Click(panel, "buttonGetVWCUDF_Click");
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxEpCalibSeg01Coff0") != ""));
                Assert.Equal("5", Text(panel, "textBoxEpsilonCalibSeg0"));
                Assert.Equal("40", Text(panel, "textBoxEpsilonCalibSeg4"));
                Assert.Equal("1.5", Text(panel, "textBoxEpCalibSeg01Coff0"));

                Ui.Field<TextBox>(panel, "textBoxEpsilonCalibSeg0").Text = "2.35";
                Ui.Field<TextBox>(panel, "textBoxEpCalibSeg01Coff1").Text = "2";
                // Nested answers allow a second dialog. The 2 at coefficient 1 is 2.0f,
                // 0x40000000, whose high word 0x4000 goes to 0x73.
                Ui.AnswerDialog(() => Ui.AnswerDialog(() => { Ui.Click(panel, "buttonSetVWCUDF_Click"); standIn.WaitHolding(0x73, 0x4000); }));
                // 2.35 is scaled by 100 to 235 in 0x60. Coefficient 0 is written back with 0x3FC0,
                // the high word of 1.5f.
                Assert.Equal(235, standIn.Holding()[0x60]);
                Assert.Equal(0x3FC0, standIn.Holding()[0x71]);
            });
        }

        [Fact]
        public void AddressThatIsNoNumberIsRefused()
        {
            WithPanel((panel, standIn) =>
            {
                // "1a" is not a number, so the write is refused before any register is sent.
                Ui.Field<TextBox>(panel, "textBoxUsartAddress").Text = "1a";
                string message = Ui.AnswerDialog(() => Ui.Click(panel, "buttonSetUsart_Click"));
                Assert.Contains("输入错误", message);
                Ui.Pump(300);
                Assert.Empty(standIn.Holding());
            });
        }
    }
}
