using System;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSet.GUI.WPS21;
using Com.DrasaRen.SensorOneSet.Properties;
using Xunit;

namespace SensorOneSet.Tests
{
    public class WPS21Tests
    {
        // Identity (series 0x380, type 21, hw 1.2, sw 2.1), module info (2024-12-31 14:30, SN 1234),
        // user tag "WPS00007", RS-485 (address 5, 9600, RTU, no parity, 8 bits, 1 stop bit, delay 10,
        // interval 20), readings (23.45 ℃, water potential -1500.0 as the 32-bit -15000, raw AD 100000
        // whose low word 0x86A0 has its top bit set), user settings (℃, temperature offset 1.5,
        // water-potential offset -25.0, measured on request).
        static readonly string[] Seeds =
        {
            "--hr", "0x0210=0x380,21,0x0102,0x0201", "--hr", "0xF000=2024,0x0C1F,0x0E1E,1234",
            "--hr", "0x0220=0x5750,0x5330,0x3030,0x3037", "--hr", "0x0200=5,3,0,0,1,0,10,20",
            "--hr", "0=2345,0xFFFF,0xC568,1,0x86A0", "--hr", "0x20=0,150,0xFF06,1",
        };

        static void WithPanel(Action<UCWPS21, StandIn> body)
        {
            using (StandIn standIn = new StandIn(1, Seeds))
            {
                Ui.Run(() =>
                {
                    UCWPS21 panel = new UCWPS21();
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

        static string Text(UCWPS21 panel, string name)
        {
            // Looks the control up by its field name, so a renamed designer field breaks the test
            // here.
            return Ui.Field<Control>(panel, name).Text;
        }

        [Fact]
        public void StartPollsTheMeasuredValues()
        {
            WithPanel((panel, standIn) =>
            {
                // The test waits only for the temperature field; the other two are assumed to have
                // been filled by the same poll.
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxMsvTemp") == "23.45"));
                // 0xFFFF,0xC568 joins high word first to -15000; divided by ten it shows as -1500.
                Assert.Equal("-1500", Text(panel, "textBoxMsvWp"));
                // 1,0x86A0 joins to 65536 + 34464 = 100000; a signed low word would give a smaller
                // number.
                Assert.Equal("100000", Text(panel, "textBoxMsvWpRawAd"));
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
                Ui.AnswerDialog(() =>
                {
                    Ui.Click(panel, "buttonSetUsart_Click");
                    // 0x0206 holds the response delay (seeded 10), so waiting for 30 confirms the
                    // write arrived before the baud code is checked.
                    Assert.True(standIn.WaitHolding(0x0206, 30));
                });
                Assert.Equal(4, standIn.Holding()[0x0201]);
                // A blank baud rate (as a code the list lacks, 57600 bps, leaves it) is refused.
                Ui.ClearSelection(panel, "comboBoxUsartBaudrate");
                // AnswerDialog returns the dialog text, and the test expects it to contain the
                // input-error message.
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
                // Type 21 and words 0x0102 and 0x0201 show as hardware 1.2 and software 2.1.
                Assert.Equal("WPS21 Ver1.2 2.1", Text(panel, "textBoxDeviceInfo"));
                // In 0x0C1F and 0x0E1E the high byte is the month or hour (12, 14) and the low
                // byte is the day or minute (31, 30).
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
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxSN") == "WPS00007"));
                Ui.Field<TextBox>(panel, "textBoxSN").Text = "ROW-0042";
                Ui.AnswerDialog(() =>
                {
                    Ui.Click(panel, "ButtonSetSN_Click");
                    // "42" packs as 0x3432 into the fourth tag word. The test waits for that word,
                    // then checks the first three.
                    Assert.True(standIn.WaitHolding(0x0223, 0x3432));
                });
                // Each word holds two ASCII characters, with the first in the high byte: "RO",
                // "W-", "00".
                Assert.Equal(new[] { 0x524F, 0x572D, 0x3030 },
                    new[] { standIn.Holding()[0x0220], standIn.Holding()[0x0221], standIn.Holding()[0x0222] });
            });
        }

        [Fact]
        public void UserSettingsAreReadAndWritten()
        {
            WithPanel((panel, standIn) =>
            {
                // The seeded 0xFF06 is -250, which shows as -25 because the water-potential offset
                // is stored in tenths.
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxWpOffset") == "-25"));
                Assert.Equal("1.5", Text(panel, "textBoxTOffset"));
                Assert.Equal(0, Ui.Field<ComboBox>(panel, "comboBoxTempUnit").SelectedValue);
                Assert.Equal(1, Ui.Field<ComboBox>(panel, "comboBoxMeasMethod").SelectedValue);

                Ui.Field<TextBox>(panel, "textBoxTOffset").Text = "-2.35";
                Ui.Field<TextBox>(panel, "textBoxWpOffset").Text = "30.27";
                Ui.AnswerDialog(() =>
                {
                    Ui.Click(panel, "buttonSetUserConfig_Click");
                    // 30.27 in tenths is 302.7, and the test expects it stored as 303.
                    Assert.True(standIn.WaitHolding(0x22, 303));
                });
                // The temperature offset is kept in hundredths: -2.35 becomes -235, stored as the
                // 16-bit two's complement 0x10000 - 235.
                Assert.Equal(0x10000 - 235, standIn.Holding()[0x21]);
                // The measuring method is expected to stay at its seeded value 1.
                Assert.Equal(1, standIn.Holding()[0x23]);
            });
        }

        [Fact]
        public void TemperatureOffsetOutOfRangeIsRefusedAndNotWritten()
        {
            WithPanel((panel, standIn) =>
            {
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxTOffset") == "1.5"));
                Ui.Field<TextBox>(panel, "textBoxTOffset").Text = "20";
                string dialog = Ui.AnswerDialog(() => Ui.Click(panel, "buttonSetUserConfig_Click"));
                // An offset of 20 should raise the range message from the WPS21 resources rather
                // than the general input error.
                Assert.Contains(ResourcesWPS21.ResourceManager.GetString("VALIDATE_ECTCOMP_RANGE"), dialog);
                Ui.Pump(500);
                Assert.Empty(standIn.Holding());
            });
        }
    }
}
