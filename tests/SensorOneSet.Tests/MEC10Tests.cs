/*
 * Tests the MEC10 panel against a StandIn seeded with its identity, measured values, RS-485, soil
 * and EC settings, user VWC curve and module registers. WithPanel requires five fields from these
 * groups to be filled before the body runs. Get tests blank the fields they check, click a Get
 * handler and compare the re-read text. Set tests type values, click a Set handler and compare the
 * words in Holding(), which stays empty after refusals.
 */
using System;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSet.GUI.MEC10;
using Com.DrasaRen.SensorOneSet.Properties;
using Xunit;

namespace SensorOneSet.Tests
{
    /// <summary>
    /// Measured values here are holding words 0 to 7, not input words as on LWS10: temperature,
    /// VWC, EC, salinity, TDS, permittivity, a zero word, then raw ADC. Settings start at 32: soil
    /// type, unit, EC coefficient scaled by 10, salinity and TDS coefficients scaled by 100, then
    /// mode. The RS-485 layout at 512 matches LWS10.
    /// </summary>
    public class MEC10Tests
    {
        // Header MEC10 hardware 1.2 software 3.4; measured temperature 25.34, VWC 34.56, EC 1200,
        // salinity 600, TDS 700, permittivity 15.50, raw ADC 2345; RS-485 address 1, 9600, RTU, no
        // parity, 8 data bits, 1 stop bit, delay 10, interval 5; sand, C, EC coefficient 2.0, salinity
        // 0.55, TDS 0.70, continuous; curve breakpoints 5..40 and first coefficient 1.5 (float, low
        // word first); made 2026-12-18 11:34, serial 1068.
        static readonly string[] Seeds =
        {
            "--hr", "0x0210=0x0320,10,0x0102,0x0304", "--hr", "0=2534,3456,1200,600,700,1550,0,2345",
            "--hr", "512=1,3,0,0,1,0,10,5", "--hr", "32=1,0,20,55,70,0", "--hr", "0x60=500,1000,2000,3000,4000",
            "--hr", "0x70=0,0x3FC0", "--hr", "0xF000=2026,0x0C12,0x0B22,1068",
        };

        /// <summary>Starts the panel against the seeded stand-in, waits for the first values, runs body.</summary>
        static void WithPanel(Action<UCMEC10, StandIn> body)
        {
            // The StandIn is disposed only after Ui.Run returns, so it outlasts the panel and its
            // form.
            using (StandIn standIn = new StandIn(1, Seeds))
            {
                Ui.Run(() =>
                {
                    UCMEC10 panel = new UCMEC10();
                    Form form = Ui.Show(panel);
                    try
                    {
                        Ui.Start(panel, standIn);
                        // textBoxTdsCoff and textBoxEpsilonCalibSeg4 come from the settings and
                        // curve groups, so the body starts after those reads as well as the
                        // measured, module and RS-485 ones.
                        Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxMSVTemp") != "" && Text(panel, "textBoxDeviceSerNo") != ""
                            && Text(panel, "textBoxUsartAddress") != "" && Text(panel, "textBoxTdsCoff") != "" && Text(panel, "textBoxEpsilonCalibSeg4") != ""));
                        body(panel, standIn);
                    }
                    finally
                    {
                        // The finally below runs Ui.Close(form) even when an assertion throws.
                        Ui.Close(form);
                    }
                });
            }
        }

        static string Text(Control panel, string name)
        {
            return Ui.Field<Control>(panel, name).Text;
        }

        static void Clear(Control panel, params string[] names)
        {
            // Blanking fields before a Get click means any text found afterwards comes from that
            // click, not from start-up.
            foreach (string name in names) Ui.Field<Control>(panel, name).Text = "";
        }

        [Fact]
        public void StartShowsPolledMeasuredValuesAndStopEnds()
        {
            WithPanel((panel, standIn) =>
            {
                Assert.Equal("25.34", Text(panel, "textBoxMSVTemp"));
                // 2534 and 3456 are scaled by 100 to 25.34 and 34.56.
                Assert.Equal("34.56", Text(panel, "textBoxVWC"));
                Assert.Equal("1200", Text(panel, "textBoxECTempCalibed"));
                Assert.Equal("600", Text(panel, "textBoxSalt"));
                Assert.Equal("700", Text(panel, "textBoxTDS"));
                // 1550 gives 15.5, shown without a trailing zero, while the EC, salinity, TDS and
                // ADC words are shown as they are.
                Assert.Equal("15.5", Text(panel, "textBoxEpsilon"));
                Assert.Equal("2345", Text(panel, "textBoxRawADC"));

                Ui.Click(panel, "buttonStopComm_Click");
                // After the stop click, IsRunning() must be false and the start button enabled
                // again, both at once.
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
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxUsartActiveOutputInterval") == "5"));
                Assert.Equal("1", Text(panel, "textBoxUsartAddress"));
                Assert.Equal("10", Text(panel, "textBoxUsartResponseDelay"));
                Assert.Equal(3, Ui.Field<ComboBox>(panel, "comboBoxUsartBaudrate").SelectedValue);

                Ui.Field<TextBox>(panel, "textBoxUsartResponseDelay").Text = "20";
                Ui.Field<TextBox>(panel, "textBoxUsartActiveOutputInterval").Text = "7";
                Ui.AnswerDialog(() => { Ui.Click(panel, "buttonSetUsart_Click"); standIn.WaitHolding(519, 7); });
                // Delay 20 goes to 518 and interval 7 to 519, and baud code 3 is rewritten
                // unchanged at 513.
                Assert.Equal(20, standIn.Holding()[518]);
                Assert.Equal(3, standIn.Holding()[513]);
                // A blank baud rate (as a code the list lacks, 57600 bps, leaves it) is refused.
                Ui.ClearSelection(panel, "comboBoxUsartBaudrate");
                Assert.Contains(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"),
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
                // The device-info click alone fills the identity text: 0x0102 and 0x0304 split
                // into bytes give Ver1.2 3.4.
                Assert.Equal("MEC10 Ver1.2 3.4", Text(panel, "textBoxDeviceInfo"));

                Ui.Click(panel, "buttonGetModInfo_Click");
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxDeviceSerNo") != ""));
                Assert.Equal("1068", Text(panel, "textBoxDeviceSerNo"));
                // 0x0C12 and 0x0B22 split into bytes give 12-18 and 11:34, and serial 1068 is
                // shown as it is.
                Assert.Equal("2026-12-18", Text(panel, "textBoxDeviceManuDate"));
                Assert.Equal("11:34", Text(panel, "textBoxDeviceManuTime"));
            });
        }

        [Fact]
        public void SoilAndEcSettingsAreReadAndWritten()
        {
            WithPanel((panel, standIn) =>
            {
                Clear(panel, "textBoxECTempCoff", "textBoxSaltCoff", "textBoxTdsCoff");
                Ui.Click(panel, "buttonGetSoilType_Click");
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxTdsCoff") == "0.7"));
                // EC coefficient 20 is scaled by 10 and shows as 2. Salinity 55 and TDS 70 are
                // scaled by 100 and show as 0.55 and 0.7.
                Assert.Equal("2", Text(panel, "textBoxECTempCoff"));
                Assert.Equal("0.55", Text(panel, "textBoxSaltCoff"));
                // Soil type word 1 at 32 appears as SelectedValue 1.
                Assert.Equal(1, Ui.Field<ComboBox>(panel, "comboBoxSoilType").SelectedValue);

                Ui.Field<ComboBox>(panel, "comboBoxSoilType").SelectedIndex = 2;
                Ui.Field<TextBox>(panel, "textBoxECTempCoff").Text = "2.37";
                Ui.Field<TextBox>(panel, "textBoxSaltCoff").Text = "0.59";
                Ui.Field<TextBox>(panel, "textBoxTdsCoff").Text = "0.53";
                Ui.AnswerDialog(() => { Ui.Click(panel, "buttonSetSoilType_Click"); standIn.WaitHolding(34, 24); });
                Assert.Equal(2, standIn.Holding()[32]);
                // 2.37 × 10 = 23.7 must arrive as 24 at word 34, so the EC coefficient is rounded,
                // not cut to 23. Index 2 gives soil type 2 at word 32.
                Assert.Equal(24, standIn.Holding()[34]);
                // 0.59 × 100 and 0.53 × 100 arrive as 59 and 53 at words 35 and 36.
                Assert.Equal(59, standIn.Holding()[35]);
                Assert.Equal(53, standIn.Holding()[36]);
                // A blank box (as Enter in it leaves it under Mono) is refused.
                Ui.ClearSelection(panel, "comboBoxSoilType");
                Assert.Contains(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"), Ui.AnswerDialog(() => Ui.Click(panel, "buttonSetSoilType_Click")));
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
                // Breakpoints 500 to 4000 at 0x60 to 0x64 read as 5 to 40, scaled by 100.
                Assert.Equal("5", Text(panel, "textBoxEpsilonCalibSeg0"));
                Assert.Equal("40", Text(panel, "textBoxEpsilonCalibSeg4"));
                // The coefficient at 0x70 and 0x71 is an IEEE 754 single stored low word first: 0
                // then 0x3FC0 form 0x3FC00000, which is 1.5.
                Assert.Equal("1.5", Text(panel, "textBoxEpCalibSeg01Coff0"));

                Ui.Field<TextBox>(panel, "textBoxEpsilonCalibSeg0").Text = "2.35";
                Ui.Field<TextBox>(panel, "textBoxEpCalibSeg01Coff1").Text = "2";
                Ui.AnswerDialog(() => Ui.AnswerDialog(() => { Ui.Click(panel, "buttonSetVWCUDF_Click"); standIn.WaitHolding(0x73, 0x4000); }));
                // 2.35 becomes 235 at 0x60. Coefficient 2 is the single 0x40000000, so its high
                // word 0x4000 lands at 0x73 after low word 0 at 0x72.
                Assert.Equal(235, standIn.Holding()[0x60]);
                // 0x71 still holds 0x3FC0, so the untouched first coefficient 1.5 is written again
                // with the edited one.
                Assert.Equal(0x3FC0, standIn.Holding()[0x71]);
            });
        }

        [Fact]
        public void SalinityCoefficientOutOfRangeIsRefused()
        {
            WithPanel((panel, standIn) =>
            {
                Ui.Field<TextBox>(panel, "textBoxSaltCoff").Text = "1.5";
                string message = Ui.AnswerDialog(() => Ui.Click(panel, "buttonSetSoilType_Click"));
                // A salinity coefficient of 1.5 draws VALIDATE_SALINITY_COFF_RANGE, which comes
                // from ResourcesMEC10 rather than the shared Resources.
                Assert.Contains(ResourcesMEC10.ResourceManager.GetString("VALIDATE_SALINITY_COFF_RANGE"), message);
                Ui.Pump(300);
                // Holding() stays empty, so none of the soil or EC words are sent, not even the
                // unchanged ones.
                Assert.Empty(standIn.Holding());
            });
        }
    }
}
