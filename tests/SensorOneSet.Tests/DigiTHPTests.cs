/*
 * Drives the UCDigiTHP panel against a StandIn seeded from Seeds plus any extra seeds a test
 * passes. Measured values are single input words scaled by 100 or 10. Settings are holding words
 * that are read into controls and written back through the set handlers. Each test waits until a
 * seeded value shows, then checks it, writes one setting, or confirms that refused input leaves
 * Holding() empty.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSet.GUI.DigiTHP;
using Com.DrasaRen.SensorOneSet.Properties;
using Xunit;

namespace SensorOneSet.Tests
{
    /// <summary>
    /// Input register 0 holds 65011, which is -525 as a signed word and is shown as -5.25. 10132 is
    /// shown as 1013.2, in tenths.
    /// </summary>
    public class DigiTHPTests
    {
        // Identity (series 0x0302, type 10, sw 1.2, hw 2.1), module info (2024-12-31 14:30, SN 1234),
        // RS-485 (address 5, 9600, RTU, no parity, 8 bits, 1 stop bit, delay 10, interval 20) and a
        // reading of -5.25 C, 45.67 %RH, dew point 12.34 C, 1013.2 mbar.
        static readonly string[] Seeds =
        {
            "--hr", "0x0210=0x0302,10,0x0102,0x0201", "--hr", "0xF000=2024,0x0C1F,0x0E1E,1234",
            "--hr", "0x0200=5,3,0,0,1,0,10,20", "--ir", "0=65011,4567,1234,10132",
        };

        /// <summary>
        /// moreSeeds are appended after Seeds. A test can therefore seed an address that Seeds
        /// already covers, as the serial test does for 0xF003.
        /// </summary>
        static void WithPanel(Action<UCDigiTHP, StandIn> body, params string[] moreSeeds)
        {
            using (StandIn standIn = new StandIn(1, Seeds.Concat(moreSeeds).ToArray()))
            {
                Ui.Run(() =>
                {
                    UCDigiTHP panel = new UCDigiTHP();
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

        static string Text(UCDigiTHP panel, string name)
        {
            return Ui.Field<Control>(panel, name).Text;
        }

        [Fact]
        public void StartPollsTheMeasuredValues()
        {
            WithPanel((panel, standIn) =>
            {
                // Barometric pressure is the last of the four input registers and is the only
                // value shown with one decimal.
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxMSVBaro") == "1013.2"));
                Assert.Equal("-5.25", Text(panel, "textBoxMSVTemp"));
                Assert.Equal("45.67", Text(panel, "textBoxMSVHumi"));
                Assert.Equal("12.34", Text(panel, "textBoxMSVDew"));
            });
        }

        [Fact]
        public void Rs485SettingsAreReadAndWritten()
        {
            WithPanel((panel, standIn) =>
            {
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxUsartAddress") == "5"));
                Assert.Equal(3, Ui.Field<ComboBox>(panel, "comboBoxUsartBaudrate").SelectedValue);
                Assert.Equal(1, Ui.Field<ComboBox>(panel, "comboBoxUsartDataBits").SelectedValue);
                Assert.Equal("10", Text(panel, "textBoxUsartResponseDelay"));
                Assert.Equal("20", Text(panel, "textBoxUsartActiveOutputInterval"));

                Ui.Field<TextBox>(panel, "textBoxUsartActiveOutputInterval").Text = "60";
                Ui.Field<ComboBox>(panel, "comboBoxUsartParity").SelectedValue = 1;
                // Interval 60 is awaited at 0x0207 within the AnswerDialog call. Parity 1 is then
                // expected at 0x0203.
                Ui.AnswerDialog(() =>
                {
                    Ui.Click(panel, "buttonSetUsart_Click");
                    Assert.True(standIn.WaitHolding(0x0207, 60));
                });
                Assert.Equal(1, standIn.Holding()[0x0203]);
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
                // Both fields are cleared and then filled one button at a time. Each button must
                // fill only its own block, so the other field stays empty.
                Ui.Field<TextBox>(panel, "textBoxDeviceInfo").Text = "";
                Ui.Field<TextBox>(panel, "textBoxDeviceSerNo").Text = "";
                Ui.Field<Button>(panel, "buttonGetDeviceInfo").PerformClick();
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxDeviceInfo") != ""));
                Assert.Equal("", Text(panel, "textBoxDeviceSerNo"));
                Assert.Equal("DigiTHP Ver1.2 2.1", Text(panel, "textBoxDeviceInfo"));
                Ui.Field<TextBox>(panel, "textBoxDeviceInfo").Text = "";
                Ui.Field<Button>(panel, "buttonGetModInfo").PerformClick();
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxDeviceSerNo") != ""));
                Assert.Equal("", Text(panel, "textBoxDeviceInfo"));
                Assert.Equal("2024-12-31", Text(panel, "textBoxDeviceManuDate"));
                Assert.Equal("14:30", Text(panel, "textBoxDeviceManuTime"));
                Assert.Equal("1234", Text(panel, "textBoxDeviceSerNo"));
            });
        }

        [Fact]
        public void SerialAbove32767IsShownUnsigned()
        {
            WithPanel((panel, standIn) =>
            {
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxDeviceSerNo") != ""));
                // 40000 read as a signed word would be 40000 - 65536 = -25536. The test expects it
                // shown as 40000, in place of the 1234 seeded earlier.
                Assert.Equal("40000", Text(panel, "textBoxDeviceSerNo"));
            }, "--hr", "0xF003=40000");
        }

        [Fact]
        public void AddressThatIsNoNumberIsRefusedAndNotWritten()
        {
            WithPanel((panel, standIn) =>
            {
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxUsartAddress") == "5"));
                // A non-numeric address must raise INFO_INPUT_ERROR. After Ui.Pump(500), Holding()
                // must be empty.
                Ui.Field<TextBox>(panel, "textBoxUsartAddress").Text = "five";
                string dialog = Ui.AnswerDialog(() => Ui.Click(panel, "buttonSetUsart_Click"));
                Assert.Contains(Resources.INFO_INPUT_ERROR, dialog);
                Ui.Pump(500);
                Assert.Empty(standIn.Holding());
            });
        }
    }
}
