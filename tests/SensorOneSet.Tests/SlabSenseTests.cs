using System;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSet.GUI.SlabSense;
using Com.DrasaRen.SensorOneSet.Properties;
using Xunit;

namespace SensorOneSet.Tests
{
    public class SlabSenseTests
    {
        // Identity (series 800, type 30, hw 1.2, sw 2.1), module info (2024-12-31 14:30, SN 1234),
        // user tag "SLAB0001", RS-485 (address 5, 9600, RTU, no parity, 8 bits, 1 stop bit,
        // delay 10, interval 20), readings (23.45 ℃, VWC 45.5 %, EC 1500, raw AD 1234.5, permittivity
        // 30.5, pore EC 2500, air 22.1 ℃ 65.5 %RH, dew point 15.2, vapour pressures 18, 26.5, 8.5),
        // soil settings (soilless, ℃, EC temperature coefficient 2.5, salinity 0.5, TDS 0.4, EC measured
        // on request), permittivity offset 1.5, VWC curve breakpoints 5, 10, 20, 30, 40 and its first
        // coefficient 1.5 (float 0x3FC00000, low word first).
        static readonly string[] Seeds =
        {
            "--hr", "0x0210=800,30,0x0102,0x0201", "--hr", "0xF000=2024,0x0C1F,0x0E1E,1234",
            "--hr", "0x0220=0x534C,0x4142,0x3030,0x3031", "--hr", "0x0200=5,3,0,0,1,0,10,20",
            "--hr", "0=2345,4550,1500,12345,3050,2500,2210,6550,1520,180,265,85",
            "--hr", "0x20=1,0,25,50,40,1,15", "--hr", "0x60=500,1000,2000,3000,4000", "--hr", "0x70=0,0x3FC0",
        };

        static void WithPanel(Action<UCSlabSense, StandIn> body)
        {
            using (StandIn standIn = new StandIn(1, Seeds))
            {
                Ui.Run(() =>
                {
                    UCSlabSense panel = new UCSlabSense();
                    Form form = Ui.Show(panel);
                    try
                    {
                        Ui.Start(panel, standIn);
                        body(panel, standIn);
                    }
                    finally
                    {
                        // Closing in finally keeps a failed test from leaving its form open on the
                        // UI thread that the next test uses.
                        Ui.Close(form);
                    }
                });
            }
        }

        /// <summary>
        /// Reads the Text of a private designer control by its field name through Ui.Field.
        /// </summary>
        static string Text(UCSlabSense panel, string name)
        {
            return Ui.Field<Control>(panel, name).Text;
        }

        static string[] Texts(UCSlabSense panel, params string[] names)
        {
            return Array.ConvertAll(names, n => Text(panel, n));
        }

        [Fact]
        public void StartPollsTheMeasuredValues()
        {
            WithPanel((panel, standIn) =>
            {
                // PumpUntil waits for the first poll to arrive. Register values are shown divided
                // by 100 (2345 as 23.45, 4550 as 45.5), divided by 10 (12345 as 1234.5, 265 as
                // 26.5) or unscaled (1500), without trailing zeros: 180 shows as 18.
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxMSVTemp") == "23.45"));
                Assert.Equal(new[] { "45.5", "1500", "1234.5", "30.5", "2500" },
                    Texts(panel, "textBoxVWC", "textBoxECTempCalibed", "textBoxRawADC", "textBoxEpsilon", "textBoxECPoreTempCalibed"));
                Assert.Equal(new[] { "22.1", "65.5", "15.2", "18", "26.5", "8.5" },
                    Texts(panel, "textBoxMSVTempAir", "textBoxMSVHumiAir", "textBoxMSVDewAir",
                        "textBoxAirVaporPressure", "textBoxAirVaporPressureSaturated", "textBoxAirVaporPressureDeficit"));
            });
        }

        [Fact]
        public void Rs485SettingsAreReadAndWritten()
        {
            WithPanel((panel, standIn) =>
            {
                // Registers from 0x0200 hold address 5 and baud code 3, then delay 10 at 0x0206
                // and interval 20 at 0x0207. The baud box's SelectedValue is that code itself.
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxUsartAddress") == "5"));
                Assert.Equal(3, Ui.Field<ComboBox>(panel, "comboBoxUsartBaudrate").SelectedValue);
                Assert.Equal("10", Text(panel, "textBoxUsartResponseDelay"));
                Assert.Equal("20", Text(panel, "textBoxUsartActiveOutputInterval"));

                Ui.Field<TextBox>(panel, "textBoxUsartResponseDelay").Text = "30";
                Ui.Field<ComboBox>(panel, "comboBoxUsartBaudrate").SelectedValue = 4;
                // AnswerDialog's watcher stays active while the wait runs, so a dialog that
                // appears after the write finishes is still answered.
                Ui.AnswerDialog(() =>
                {
                    Ui.Click(panel, "buttonSetUsart_Click");
                    Assert.True(standIn.WaitHolding(0x0206, 30));
                });
                Assert.Equal(4, standIn.Holding()[0x0201]);
                // A blank baud rate (as a code the list lacks, 57600 bps, leaves it) is refused.
                Ui.ClearSelection(panel, "comboBoxUsartBaudrate");
                // The refusal is detected in the text AnswerDialog returns, which is built from
                // the dialog's title, string fields and label texts.
                Assert.Contains(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"),
                    Ui.AnswerDialog(() => Ui.Click(panel, "buttonSetUsart_Click")));
            });
        }

        [Fact]
        public void DeviceAndModuleInformationAreShown()
        {
            WithPanel((panel, standIn) =>
            {
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxDeviceInfo") != "" && Text(panel, "textBoxDeviceSerNo") != ""));
                // The version words 0x0102 and 0x0201 are shown as high byte, dot, low byte,
                // giving 1.2 and 2.1. The module words 0x0C1F and 0x0E1E likewise give 12-31 and
                // 14:30, placed after year 2024. The serial number 1234 is shown as is.
                Assert.Equal("SlabSense Ver1.2 2.1", Text(panel, "textBoxDeviceInfo"));
                Assert.Equal(new[] { "2024-12-31", "14:30", "1234" },
                    Texts(panel, "textBoxDeviceManuDate", "textBoxDeviceManuTime", "textBoxDeviceSerNo"));
            });
        }

        [Fact]
        public void UserTagIsReadAndWritten()
        {
            WithPanel((panel, standIn) =>
            {
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxSN") == "SLAB0001"));
                Ui.Field<TextBox>(panel, "textBoxSN").Text = "ROW-0042";
                // The tag is stored two ASCII characters per register, high byte first, from
                // 0x0220 to 0x0223. "ROW-0042" gives 0x524F ('R','O'), 0x572D, 0x3030 and 0x3432,
                // so the wait on 0x0223 waits for the last word.
                Ui.AnswerDialog(() =>
                {
                    Ui.Click(panel, "ButtonSetSN_Click");
                    Assert.True(standIn.WaitHolding(0x0223, 0x3432));
                });
                Assert.Equal(new[] { 0x524F, 0x572D, 0x3030 },
                    new[] { standIn.Holding()[0x0220], standIn.Holding()[0x0221], standIn.Holding()[0x0222] });
            });
        }

        [Fact]
        public void SoilSettingsAndPermittivityOffsetAreReadAndWritten()
        {
            WithPanel((panel, standIn) =>
            {
                // Soil registers from 0x20 hold type 1, unit 0, coefficients 25, 50 and 40 (shown
                // as 2.5, 0.5 and 0.4) and EC method 1. The permittivity offset 15, shown as 1.5,
                // follows at 0x26.
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxEpsilonOffset") == "1.5" && Text(panel, "textBoxTdsCoff") == "0.4"));
                Assert.Equal(1, Ui.Field<ComboBox>(panel, "comboBoxSoilType").SelectedValue);
                Assert.Equal(1, Ui.Field<ComboBox>(panel, "comboBoxECMeasMethod").SelectedValue);
                Assert.Equal(new[] { "2.5", "0.5" }, Texts(panel, "textBoxECTempCoff", "textBoxSaltCoff"));

                // A refused temperature coefficient writes neither the soil settings nor the offset.
                Ui.Field<TextBox>(panel, "textBoxECTempCoff").Text = "12";
                Dialogs.AnswerAll(() => Ui.Click(panel, "buttonSetSoilType_Click"));
                Ui.Pump(500);
                // Holding is empty because no write ever created the dump; the 500 ms pump first
                // gives any stray write time to arrive.
                Assert.Empty(standIn.Holding());

                Ui.Field<ComboBox>(panel, "comboBoxSoilType").SelectedValue = 2;
                Ui.Field<TextBox>(panel, "textBoxECTempCoff").Text = "2.37";
                Ui.Field<TextBox>(panel, "textBoxSaltCoff").Text = "0.59";
                Ui.Field<TextBox>(panel, "textBoxTdsCoff").Text = "0.53";
                Ui.Field<TextBox>(panel, "textBoxEpsilonOffset").Text = "2.57";
                // Worked: type 2 goes to 0x20, and 2.37 is written as 24 (times 10, rounded). 0.59
                // and 0.53 become 59 and 53 (times 100), and the offset 2.57 becomes 26 at 0x26.
                Dialogs.AnswerAll(() =>
                {
                    Ui.Click(panel, "buttonSetSoilType_Click");
                    Assert.True(standIn.WaitHolding(0x20, 2));
                    Assert.True(standIn.WaitHolding(0x26, 26));
                });
                // The dump keeps only nonzero registers, so zero-valued ones such as the unit at
                // 0x21 are not read back.
                Assert.Equal(new[] { 24, 59, 53 }, new[] { standIn.Holding()[0x22], standIn.Holding()[0x23], standIn.Holding()[0x24] });
                // A blank box (as Enter in it leaves it under Mono) is refused.
                Ui.ClearSelection(panel, "comboBoxSoilType");
                Assert.Contains(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"), Ui.AnswerDialog(() => Ui.Click(panel, "buttonSetSoilType_Click")));
            });
        }

        [Fact]
        public void VwcCurveIsReadAndWritten()
        {
            WithPanel((panel, standIn) =>
            {
                // The curve breakpoints at 0x60 to 0x64 are stored times 100, so 500 shows as 5.
                // Coefficient 00 is a float spread over 0x70 and 0x71, low word first.
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxVwcUdfCalibDivEpsilon4") == "40" && Text(panel, "textBoxVwcUdfCalibCoff00") == "1.5"));
                Assert.Equal("5", Text(panel, "textBoxVwcUdfCalibDivEpsilon0"));

                Ui.Field<TextBox>(panel, "textBoxVwcUdfCalibDivEpsilon4").Text = "50.3";
                Ui.Field<TextBox>(panel, "textBoxVwcUdfCalibCoff00").Text = "2.5";
                // Worked: 50.3 becomes 5030 at 0x64. 2.5 is the float 0x40200000, so its high word
                // 0x4020 goes to 0x71 and its zero low word to 0x70.
                Dialogs.AnswerAll(() =>
                {
                    Ui.Click(panel, "buttonSetVwcUdfCalib_Click");
                    Assert.True(standIn.WaitHolding(0x64, 5030));
                    Assert.True(standIn.WaitHolding(0x71, 0x4020));
                });
            });
        }

        [Fact]
        public void UserTagOfWrongLengthIsRefusedAndNotWritten()
        {
            WithPanel((panel, standIn) =>
            {
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxSN") == "SLAB0001"));
                // Five characters do not fill the tag's four two-character registers, so the
                // handler is expected to refuse them with VALIDATE_USERTAG_FAIL.
                Ui.Field<TextBox>(panel, "textBoxSN").Text = "ROW42";
                string dialog = Ui.AnswerDialog(() => Ui.Click(panel, "ButtonSetSN_Click"));
                Assert.Contains(Resources.ResourceManager.GetString("VALIDATE_USERTAG_FAIL"), dialog);
                Ui.Pump(500);
                Assert.Empty(standIn.Holding());
            });
        }
    }
}
