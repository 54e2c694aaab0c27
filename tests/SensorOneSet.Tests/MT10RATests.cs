using System;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSet.GUI.MT10RA;
using Com.DrasaRen.SensorOneSet.Properties;
using Xunit;

namespace SensorOneSet.Tests
{
    public class MT10RATests
    {
        // Identity (series 0x0331, type 10, sw 1.2, hw 2.1), module info (2026-12-18 10:30, SN 1234),
        // RS-485 (address 1, 9600, RTU, no parity, 8 bits, 1 stop bit, delay 10, interval 5),
        // readings (25.34 C, VWC 31.5 %, EC 1200 uS/cm, salinity 850, TDS 600, permittivity 21.5,
        // raw ADC 1234), soil settings (type 1, Celsius, EC coefficient 2.0, salinity 0.55, TDS 0.60,
        // method 0), VWC segment points 5, 10, 20, 40, 80 and coefficient A0 of the first segment 1.5.
        static readonly string[] Seeds =
        {
            "--hr", "0x0210=0x0331,10,0x0102,0x0201", "--hr", "0xF000=2026,0x0C12,0x0A1E,1234",
            "--hr", "0x0200=1,3,0,0,1,0,10,5", "--hr", "0x0000=2534,3150,1200,850,600,2150,0,1234",
            "--hr", "0x0020=1,0,20,55,60,0", "--hr", "0x0060=500,1000,2000,4000,8000", "--hr", "0x0070=0,0x3FC0",
        };

        static void WithPanel(Action<UCMT10RA, StandIn> body)
        {
            using (StandIn standIn = new StandIn(1, Seeds))
            {
                Ui.Run(() =>
                {
                    UCMT10RA panel = new UCMT10RA();
                    Form form = Ui.Show(panel);
                    try
                    {
                        Ui.Start(panel, standIn);
                        body(panel, standIn);
                    }
                    finally
                    {
                        Ui.Close(form);
                    }
                });
            }
        }

        static string Text(UCMT10RA panel, string name)
        {
            // Looks up a private control by field name and returns its Text.
            return Ui.Field<Control>(panel, name).Text;
        }

        [Fact]
        public void StartPollsTheMeasuredValues()
        {
            WithPanel((panel, standIn) =>
            {
                // Raw ADC is the last reading in the block at 0, so the other readings are checked
                // once it shows 1234. 2534 shows as "25.34" and 3150 as "31.5".
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxRawADC") == "1234"));
                Assert.Equal("25.34", Text(panel, "textBoxMSVTemp"));
                Assert.Equal("31.5", Text(panel, "textBoxVWC"));
                // EC, salinity and TDS are shown unscaled, while permittivity 2150 is divided by
                // 100.
                Assert.Equal("1200", Text(panel, "textBoxECTempCalibed"));
                Assert.Equal("850", Text(panel, "textBoxSalt"));
                Assert.Equal("600", Text(panel, "textBoxTDS"));
                Assert.Equal("21.5", Text(panel, "textBoxEpsilon"));
            });
        }

        [Fact]
        public void Rs485SettingsAreReadAndWritten()
        {
            WithPanel((panel, standIn) =>
            {
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxUsartAddress") == "1"));
                // SelectedValue is the baud code from 0x0201, here 3.
                Assert.Equal(3, Ui.Field<ComboBox>(panel, "comboBoxUsartBaudrate").SelectedValue);
                Assert.Equal("10", Text(panel, "textBoxUsartResponseDelay"));
                Assert.Equal("5", Text(panel, "textBoxUsartActiveOutputInterval"));

                Ui.Field<TextBox>(panel, "textBoxUsartResponseDelay").Text = "30";
                // Setting SelectedValue picks the item with code 4, which is written to 0x0201.
                Ui.Field<ComboBox>(panel, "comboBoxUsartBaudrate").SelectedValue = 4;
                Ui.AnswerDialog(() =>
                {
                    Ui.Click(panel, "buttonSetUsart_Click");
                    // WaitHolding returns whether 0x0206 reached 30. The response delay is the
                    // seventh register of the block at 0x0200.
                    Assert.True(standIn.WaitHolding(0x0206, 30));
                });
                Assert.Equal(4, standIn.Holding()[0x0201]);
                // A blank baud rate (as a code the list lacks, 57600 bps, leaves it) is refused.
                Ui.ClearSelection(panel, "comboBoxUsartBaudrate");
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
                Assert.Equal("MT10RA Ver1.2 2.1", Text(panel, "textBoxDeviceInfo"));
                Assert.Equal("2026-12-18", Text(panel, "textBoxDeviceManuDate"));
                Assert.Equal("10:30", Text(panel, "textBoxDeviceManuTime"));
                Assert.Equal("1234", Text(panel, "textBoxDeviceSerNo"));
            });
        }

        [Fact]
        public void SoilSettingsAreReadAndWritten()
        {
            WithPanel((panel, standIn) =>
            {
                // Salinity 55 at 0x0023 shows as "0.55" once the soil group has been read.
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxSaltCoff") == "0.55"));
                // Blanking the TDS box lets the next wait detect the fresh read triggered by Get.
                Ui.Field<TextBox>(panel, "textBoxTdsCoff").Text = "";
                Ui.Click(panel, "buttonGetSoilType_Click");
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxTdsCoff") == "0.6"));
                // EC coefficient 20 at 0x0022 is divided by 10 to give "2". TDS 60 is divided by
                // 100 and its trailing zero is dropped.
                Assert.Equal("2", Text(panel, "textBoxECTempCoff"));
                Assert.Equal(1, Ui.Field<ComboBox>(panel, "comboBoxSoilType").SelectedValue);

                Ui.Field<TextBox>(panel, "textBoxECTempCoff").Text = "2.37";
                Ui.Field<TextBox>(panel, "textBoxSaltCoff").Text = "0.53";
                Ui.Field<TextBox>(panel, "textBoxTdsCoff").Text = "0.59";
                Ui.AnswerDialog(() =>
                {
                    Ui.Click(panel, "buttonSetSoilType_Click");
                    // The write is awaited on 0x0024, where a TDS coefficient of 0.59 becomes 59.
                    Assert.True(standIn.WaitHolding(0x0024, 59));
                });
                // 2.37 times 10 rounds to 24, and 0.53 times 100 is 53.
                Assert.Equal(24, standIn.Holding()[0x0022]);
                Assert.Equal(53, standIn.Holding()[0x0023]);
                // A blank box (as Enter in it leaves it under Mono) is refused.
                Ui.ClearSelection(panel, "comboBoxSoilType");
                Assert.Contains(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"), Ui.AnswerDialog(() => Ui.Click(panel, "buttonSetSoilType_Click")));
            });
        }

        [Fact]
        public void UserDefinedVwcTableIsReadAndWritten()
        {
            WithPanel((panel, standIn) =>
            {
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxEpCalibSeg01Coff0") == "1.5"));
                Ui.Field<TextBox>(panel, "textBoxEpsilonCalibSeg4").Text = "";
                // The last breakpoint was blanked, so the wait for "80" proves a fresh read: 8000
                // at 0x0064 divided by 100 is 80.
                Ui.Click(panel, "buttonGetVWCUDF_Click");
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxEpsilonCalibSeg4") == "80"));
                Assert.Equal("5", Text(panel, "textBoxEpsilonCalibSeg0"));

                // 2.5f is 0x40200000: low word first.
                Ui.Field<TextBox>(panel, "textBoxEpsilonCalibSeg4").Text = "80.2";
                Ui.Field<TextBox>(panel, "textBoxEpCalibSeg01Coff0").Text = "2.5";
                // Nested answers let the write raise a second dialog without hanging the test.
                Ui.AnswerDialog(() => Ui.AnswerDialog(() =>
                {
                    Ui.Click(panel, "buttonSetVWCUDF_Click");
                    // Coefficient A0 goes out as a low word at 0x0070 and a high word at 0x0071,
                    // and 0x4020 in the latter marks the write as done.
                    Assert.True(standIn.WaitHolding(0x0071, 0x4020));
                }));
                // 80.2 times 100 is 8020 at 0x0064, the fifth breakpoint.
                Assert.Equal(8020, standIn.Holding()[0x0064]);
            });
        }

        [Fact]
        public void OutOfRangeTdsCoefficientIsRefusedAndNotWritten()
        {
            WithPanel((panel, standIn) =>
            {
                // Waits for the initial read so the panel holds seeded values before one of them
                // is changed.
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxTdsCoff") == "0.6"));
                // 1.5 lies outside the TDS coefficient range the panel checks.
                Ui.Field<TextBox>(panel, "textBoxTdsCoff").Text = "1.5";
                string dialog = Ui.AnswerDialog(() => Ui.Click(panel, "buttonSetSoilType_Click"));
                Assert.Contains(ResourcesMT10RA.ResourceManager.GetString("VALIDATE_TDS_COFF_RANGE"), dialog);
                Ui.Pump(500);
                Assert.Empty(standIn.Holding());
            });
        }
    }
}
