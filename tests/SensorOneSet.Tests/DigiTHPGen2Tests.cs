/*
 * Drives the UCDigiTHPGen2 panel against a StandIn seeded from Seeds, using the same WithPanel
 * pattern as the other panel tests. Measured values are 32-bit floats spread over pairs of input
 * registers from 0x1000. Settings are single holding words. Each test waits until a seeded value
 * shows, then checks the rest or writes one setting and waits for its word at a register.
 */
using System;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSet.GUI.DigiTHPGen2;
using Com.DrasaRen.SensorOneSet.Properties;
using Xunit;

namespace SensorOneSet.Tests
{
    /// <summary>
    /// In each float pair the first register is the low word. For -5.25, whose bits are 0xC0A80000,
    /// 0x1000 holds 0 and 0x1001 holds 49320 (0xC0A8). In the same way, 20480 and 17533 (0x5000 and
    /// 0x447D) give 1013.25. Register 0x21 holds 65486, which is -50 as a signed word and is shown
    /// as -0.5.
    /// </summary>
    public class DigiTHPGen2Tests
    {
        // Identity (series 0x0306, type 10, sw 1.2, hw 2.1), module info (2024-12-31 14:30, SN 1234),
        // RS-485 (address 5, 9600, RTU, no parity, 8 bits, 1 stop bit, delay 10, interval 20), user
        // tag "TAG-0001", Fahrenheit with a -0.5 correction, and float readings (low word first):
        // -5.25, 45.5, 12.25, 1013.25, -6.5, 8.75, 6.5, 1200, 350.
        static readonly string[] Seeds =
        {
            "--hr", "0x0210=0x0306,10,0x0102,0x0201", "--hr", "0xF000=2024,0x0C1F,0x0E1E,1234",
            "--hr", "0x0200=5,3,0,0,1,0,10,20", "--hr", "0x0220=0x5441,0x472D,0x3030,0x3031", "--hr", "0x20=1,65486",
            "--ir", "0x1000=0,49320,0,16950,0,16708,20480,17533,0,49360,0,16652,0,16592,0,17558,0,17327",
        };

        /// <summary>
        /// The using block keeps the StandIn alive until Ui.Run returns, and the finally closes the
        /// form even when body throws.
        /// </summary>
        static void WithPanel(Action<UCDigiTHPGen2, StandIn> body)
        {
            using (StandIn standIn = new StandIn(1, Seeds))
            {
                Ui.Run(() =>
                {
                    UCDigiTHPGen2 panel = new UCDigiTHPGen2();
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

        static string Text(UCDigiTHPGen2 panel, string name)
        {
            return Ui.Field<Control>(panel, name).Text;
        }

        [Fact]
        public void StartPollsTheMeasuredValues()
        {
            WithPanel((panel, standIn) =>
            {
                // The wait is on altitude, whose float sits in the last pair at 0x1010 and 0x1011.
                // All values are expected with two decimals, so 1200 shows as 1200.00.
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxAltitude") == "350.00"));
                Assert.Equal("-5.25", Text(panel, "textBoxMSVTemp"));
                Assert.Equal("45.50", Text(panel, "textBoxMSVHumi"));
                Assert.Equal("12.25", Text(panel, "textBoxMSVDew"));
                Assert.Equal("1013.25", Text(panel, "textBoxMSVBaro"));
                Assert.Equal("-6.50", Text(panel, "textBoxMSVFrost"));
                Assert.Equal("8.75", Text(panel, "textBoxMSVVapourPressure"));
                Assert.Equal("6.50", Text(panel, "textBoxMSVVapourConcentration"));
                Assert.Equal("1200.00", Text(panel, "textBoxCloudBase"));
            });
        }

        [Fact]
        public void Rs485SettingsAreReadAndWritten()
        {
            WithPanel((panel, standIn) =>
            {
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxUsartAddress") == "5"));
                Assert.Equal(3, Ui.Field<ComboBox>(panel, "comboBoxUsartBaudrate").SelectedValue);
                Assert.Equal("10", Text(panel, "textBoxUsartResponseDelay"));
                Assert.Equal("20", Text(panel, "textBoxUsartActiveOutputInterval"));

                Ui.Field<TextBox>(panel, "textBoxUsartResponseDelay").Text = "30";
                Ui.Field<ComboBox>(panel, "comboBoxUsartBaudrate").SelectedValue = 4;
                // The delay 30 at 0x0206 is awaited inside the AnswerDialog call. Baud code 4 at
                // 0x0201 is checked once it returns.
                Ui.AnswerDialog(() =>
                {
                    Ui.Click(panel, "buttonSetUsart_Click");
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
                // The two version words 0x0102 and 0x0201 appear as 1.2 and 2.1, split by high and
                // low byte.
                Assert.Equal("DigiTHP-Gen2 Ver1.2 2.1", Text(panel, "textBoxDeviceInfo"));
                Assert.Equal("2024-12-31", Text(panel, "textBoxDeviceManuDate"));
                Assert.Equal("14:30", Text(panel, "textBoxDeviceManuTime"));
                Assert.Equal("1234", Text(panel, "textBoxDeviceSerNo"));
            });
        }

        [Fact]
        public void UserTagIsReadAndWritten()
        {
            WithPanel((panel, standIn) =>
            {
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxSN") == "TAG-0001"));
                // Only the last two characters change, so the wait is on 0x0223 becoming 0x3032,
                // the characters "02".
                Ui.Field<TextBox>(panel, "textBoxSN").Text = "TAG-0002";
                Ui.AnswerDialog(() =>
                {
                    Ui.Click(panel, "ButtonSetSN_Click");
                    Assert.True(standIn.WaitHolding(0x0223, 0x3032));
                });
            });
        }

        [Fact]
        public void UserConfigurationIsReadAndWritten()
        {
            WithPanel((panel, standIn) =>
            {
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxTempUserCalib") == "-0.5"));
                // Register 0x20 holds 1, so unit 1 is selected and the label shows the Fahrenheit
                // sign.
                Assert.Equal(1, Ui.Field<ComboBox>(panel, "comboBoxTempUnit").SelectedValue);
                Assert.Equal("℉", Text(panel, "labelTempUnitTemp"));

                Ui.Field<ComboBox>(panel, "comboBoxTempUnit").SelectedValue = 0;
                // -2.35 is expected at 0x21 as -235 in hundredths, written as 65536 - 235.
                Ui.Field<TextBox>(panel, "textBoxTempUserCalib").Text = "-2.35";
                Ui.AnswerDialog(() =>
                {
                    Ui.Click(panel, "ButtonSetUserConfig_Click");
                    Assert.True(standIn.WaitHolding(0x21, 65536 - 235));
                });
                Assert.False(standIn.Holding().ContainsKey(0x20));
            });
        }

        [Fact]
        public void TemperatureCorrectionOutOfRangeIsRefusedAndNotWritten()
        {
            WithPanel((panel, standIn) =>
            {
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxTempUserCalib") == "-0.5"));
                // A correction of 12 must raise the VALIDATE_TEMPCORRECTION_RANGE text. After
                // Ui.Pump(500), Holding() must still be empty.
                Ui.Field<TextBox>(panel, "textBoxTempUserCalib").Text = "12";
                string dialog = Ui.AnswerDialog(() => Ui.Click(panel, "ButtonSetUserConfig_Click"));
                Assert.Contains(ResourcesDigiTHPGen2.VALIDATE_TEMPCORRECTION_RANGE, dialog);
                Ui.Pump(500);
                Assert.Empty(standIn.Holding());
            });
        }
    }
}
