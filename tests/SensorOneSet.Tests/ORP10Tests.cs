using System;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSet.GUI.ORP10;
using Com.DrasaRen.SensorOneSet.Properties;
using Xunit;

namespace SensorOneSet.Tests
{
    public class ORP10Tests
    {
        // Identity (series 0x0360, type 10, hw 1.2, sw 2.1), module info (2026-12-18 10:30, SN 1234),
        // RS-485 (address 1, 9600, RTU, no parity, 8 bits, 1 stop bit, delay 10, interval 5),
        // readings (25.34 C, ORP -235 mV, raw AD 1234), calibration points -220, 0, 220.
        static readonly string[] Seeds =
        {
            "--hr", "0x0210=0x0360,10,0x0102,0x0201", "--hr", "0xF000=2026,0x0C12,0x0A1E,1234",
            "--hr", "0x0200=1,3,0,0,1,0,10,5", "--ir", "0=2534,65301,1234", "--hr", "0x0030=65316,0,220",
        };

        static void WithPanel(Action<UCORP10, StandIn> body)
        {
            using (StandIn standIn = new StandIn(1, Seeds))
            {
                Ui.Run(() =>
                {
                    UCORP10 panel = new UCORP10();
                    Form form = Ui.Show(panel);
                    try
                    {
                        Ui.Start(panel, standIn);
                        body(panel, standIn);
                    }
                    finally
                    {
                        // Closing in finally still stops the polling and frees the form when an
                        // assertion throws, so the next test starts clean.
                        Ui.Close(form);
                    }
                });
            }
        }

        static string Text(UCORP10 panel, string name)
        {
            // Finds the control by its field name and reads Text, which works for text boxes and
            // labels alike.
            return Ui.Field<Control>(panel, name).Text;
        }

        [Fact]
        public void StartPollsTheMeasuredValues()
        {
            WithPanel((panel, standIn) =>
            {
                // The text is "-235" only when input register 1 (65301) is read back as a signed
                // value.
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxMSVSM") == "-235"));
                Assert.Equal("25.34", Text(panel, "textBoxMSVTemp"));
                Assert.Equal("1234", Text(panel, "textBoxPHRawAD"));
            });
        }

        [Fact]
        public void Rs485SettingsAreReadAndWritten()
        {
            WithPanel((panel, standIn) =>
            {
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxUsartAddress") == "1"));
                Assert.Equal(3, Ui.Field<ComboBox>(panel, "comboBoxUsartBaudrate").SelectedValue);
                Assert.Equal("10", Text(panel, "textBoxUsartResponseDelay"));
                Assert.Equal("5", Text(panel, "textBoxUsartActiveOutputInterval"));

                Ui.Field<TextBox>(panel, "textBoxUsartResponseDelay").Text = "30";
                // The baud rate is given as a list code rather than a rate; the set must carry
                // code 4 into register 0x0201.
                Ui.Field<ComboBox>(panel, "comboBoxUsartBaudrate").SelectedValue = 4;
                Ui.AnswerDialog(() =>
                {
                    Ui.Click(panel, "buttonSetUsart_Click");
                    // Waiting for the delay register inside the answered action means the write
                    // has landed before the baud register is checked below.
                    Assert.True(standIn.WaitHolding(0x0206, 30));
                });
                Assert.Equal(4, standIn.Holding()[0x0201]);
                // A blank baud rate (as a code the list lacks, 57600 bps, leaves it) is refused.
                Ui.ClearSelection(panel, "comboBoxUsartBaudrate");
                // The refusal is recognised by the dialog containing the INFO_INPUT_ERROR text,
                // looked up in the same resources the panel uses.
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
                Assert.Equal("ORP10 Ver1.2 2.1", Text(panel, "textBoxDeviceInfo"));
                Assert.Equal("2026-12-18", Text(panel, "textBoxDeviceManuDate"));
                Assert.Equal("10:30", Text(panel, "textBoxDeviceManuTime"));
                Assert.Equal("1234", Text(panel, "textBoxDeviceSerNo"));
                Ui.Field<TextBox>(panel, "textBoxDeviceInfo").Text = "";
                Ui.Field<TextBox>(panel, "textBoxDeviceSerNo").Text = "";
                // Both boxes were cleared, so this button must refill the device info alone and
                // leave the serial number empty.
                Ui.Field<Button>(panel, "buttonGetDeviceInfo").PerformClick();
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxDeviceInfo") != ""));
                Assert.Equal("", Text(panel, "textBoxDeviceSerNo"));
                Ui.Field<TextBox>(panel, "textBoxDeviceInfo").Text = "";
                Ui.Field<Button>(panel, "buttonGetModInfo").PerformClick();
                // The module button is the reverse case: it brings back the serial number while
                // the device info stays blank.
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxDeviceSerNo") == "1234"));
                Assert.Equal("", Text(panel, "textBoxDeviceInfo"));
            });
        }

        [Fact]
        public void CalibrationPointsAreReadAndWritten()
        {
            WithPanel((panel, standIn) =>
            {
                // Waiting for the third point ensures the calibration read has arrived before the
                // first box is cleared and read again.
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxCalibPH10") == "220"));
                Ui.Field<TextBox>(panel, "textBoxCalibPH4").Text = "";
                Ui.Click(panel, "buttonGetCalibPH4_Click");
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxCalibPH4") == "-220"));

                Ui.Field<TextBox>(panel, "textBoxCalibPH4").Text = "-215";
                Ui.AnswerDialog(() =>
                {
                    Ui.Click(panel, "buttonSetPH4_Click");
                    // -215 is written as its 16-bit two's complement: 65536 - 215 = 65321.
                    Assert.True(standIn.WaitHolding(0x0030, 65536 - 215));
                });
                Ui.AnswerDialog(() =>
                {
                    Ui.Click(panel, "buttonSetCalibPH7_Click");
                    // The PH7 set writes the fixed value 0xFFFF to 0x0031, not the 0 that its box
                    // shows.
                    Assert.True(standIn.WaitHolding(0x0031, 0xFFFF));
                });
            });
        }

        [Fact]
        public void NonNumericCalibrationValueIsRefusedAndNotWritten()
        {
            WithPanel((panel, standIn) =>
            {
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxCalibPH10") == "220"));
                Ui.Field<TextBox>(panel, "textBoxCalibPH10").Text = "2x0";
                string dialog = Ui.AnswerDialog(() => Ui.Click(panel, "buttonSetPH10_Click"));
                Assert.Contains(Resources.INFO_INPUT_ERROR, dialog);
                // Pumping for half a second gives any stray write time to arrive before the check
                // that 0x0032 still holds the seeded 220.
                Ui.Pump(500);
                Assert.Equal(220, standIn.Holding()[0x0032]);
            });
        }
    }
}
