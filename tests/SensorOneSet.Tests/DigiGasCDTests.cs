/*
 * Checks the DigiGas CD panel against a StandIn seeded with identity, RS-485, user tag, user
 * configuration and reading registers. WithPanel creates the StandIn, passes it with the panel to
 * Ui.Start, runs one body and closes the form in a finally block. Tests wait for a seeded value,
 * edit boxes, press a set handler and check the registers written. Signed values travel as 16-bit
 * two's complement, so -20 is written as 0x10000 - 20. Refused input is checked by the returned
 * message text and an empty Holding().
 */
using System;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSet.GUI.DigiGasCD;
using Com.DrasaRen.SensorOneSet.Properties;
using Xunit;

namespace SensorOneSet.Tests
{
    public class DigiGasCDTests
    {
        // Identity (series 0x0308, type 10, hw 1.2, sw 2.1), module info (2024-12-31 14:30, SN 1234),
        // RS-485 (address 5, 9600, RTU, no parity, 8 bits, 1 stop bit, delay 10, interval 20),
        // user tag "ABCDEFGH", user configuration (°C, CO2 offset -10 ppm, temperature offset
        // -0.50, humidity offset 1.00, byte order 0), and readings: uncalibrated 450 ppm,
        // 23.45 °C, 56.78 %RH, dew point 12.34 °C; calibrated 460 ppm, 23.55 °C.
        static readonly string[] Seeds =
        {
            "--hr", "0x0210=0x0308,10,0x0102,0x0201", "--hr", "0xF000=2024,0x0C1F,0x0E1E,1234",
            "--hr", "0x0200=5,3,0,0,1,0,10,20", "--hr", "0x0220=0x4142,0x4344,0x4546,0x4748",
            "--hr", "0x0020=0,0xFFF6,0xFFCE,100,0", "--hr", "0x0010=450,2345,5678,1234",
            "--hr", "0x0000=460,2355,5688,1244",
        };

        static void WithPanel(Action<UCDigiGasCD, StandIn> body)
        {
            using (StandIn standIn = new StandIn(1, Seeds))
            {
                Ui.Run(() =>
                {
                    UCDigiGasCD panel = new UCDigiGasCD();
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

        static string Text(UCDigiGasCD panel, string name)
        {
            return Ui.Field<Control>(panel, name).Text;
        }

        [Fact]
        public void StartPollsTheMeasuredValues()
        {
            WithPanel((panel, standIn) =>
            {
                // Both readings are awaited because they come from two blocks, 0x0010 uncalibrated
                // and 0x0000 calibrated; temperature, humidity and dew point show as value / 100,
                // so 2345 is 23.45.
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxMSVCO2") == "450" && Text(panel, "textBoxMSVCO2Calibed") == "460"));
                Assert.Equal("23.45", Text(panel, "textBoxMSVTemp"));
                Assert.Equal("56.78", Text(panel, "textBoxMSVHumi"));
                Assert.Equal("12.34", Text(panel, "textBoxMSVDew"));
                Assert.Equal("23.55", Text(panel, "textBoxMSVTempCalibed"));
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
                    Assert.True(standIn.WaitHolding(0x0206, 30));
                });
                Assert.Equal(4, standIn.Holding()[0x0201]);
            });
        }

        [Fact]
        public void DeviceAndModuleInformationAreShown()
        {
            WithPanel((panel, standIn) =>
            {
                // No button is pressed: the initial reads alone fill device and module
                // information.
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxDeviceInfo") != "" && Text(panel, "textBoxDeviceSerNo") != ""));
                // The version part comes from hw 0x0102 and sw 0x0201, each shown as high byte dot
                // low byte.
                Assert.Equal("DigiGas-CD(CO2) Ver1.2 2.1", Text(panel, "textBoxDeviceInfo"));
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
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxSN") == "ABCDEFGH"));
                Ui.Field<TextBox>(panel, "textBoxSN").Text = "12345678";
                Ui.AnswerDialog(() =>
                {
                    Ui.Click(panel, "ButtonSetSN_Click");
                    // Each register takes two ASCII characters, first in the high byte: "78" ends
                    // at 0x0223 as 0x3738, and "12" at 0x0220 as 0x3132.
                    Assert.True(standIn.WaitHolding(0x0223, 0x3738));
                });
                Assert.Equal(0x3132, standIn.Holding()[0x0220]);
            });
        }

        [Fact]
        public void UserConfigurationIsReadAndWrittenWithNegativeOffsets()
        {
            WithPanel((panel, standIn) =>
            {
                // 0xFFF6 is signed -10 and shown as it is, while the temperature offset 0xFFCE
                // (-50) is divided by 100 to -0.5 and the humidity offset 100 to 1.
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxCO2Offset") == "-10"));
                Assert.Equal("-0.5", Text(panel, "textBoxTempOffset"));
                Assert.Equal("1", Text(panel, "textBoxHumiOffset"));

                Ui.Field<TextBox>(panel, "textBoxCO2Offset").Text = "-20";
                Ui.Field<TextBox>(panel, "textBoxTempOffset").Text = "2.35";
                Ui.Field<TextBox>(panel, "textBoxHumiOffset").Text = "-2.35";
                Ui.AnswerDialog(() =>
                {
                    Ui.Click(panel, "buttonSetSensorUserConfig_Click");
                    // -20 is written unscaled as 0x10000 - 20; 2.35 and -2.35 are scaled by 100
                    // into 235 and 0x10000 - 235 at 0x0022 and 0x0023.
                    Assert.True(standIn.WaitHolding(0x0021, 0x10000 - 20));
                });
                Assert.Equal(235, standIn.Holding()[0x0022]);
                Assert.Equal(0x10000 - 235, standIn.Holding()[0x0023]);
            });
        }

        [Fact]
        public void CalibrationCommandsReachTheSensor()
        {
            WithPanel((panel, standIn) =>
            {
                Ui.Field<ComboBox>(panel, "comboBoxAutoCalib").SelectedValue = 1;
                // The write is answered with a message, and so is the read that follows it.
                Ui.AnswerDialog(() => Ui.AnswerDialog(() =>
                {
                    Ui.Click(panel, "ButtonSetAutoCalib_Click");
                    Assert.True(standIn.WaitHolding(0x0030, 1));
                    // The long pause keeps both nested answers open until the read-back message
                    // after the write has appeared.
                    Ui.Pump(1000);
                }));
                // The combo box still showing 1 after the read-back shows the written value came
                // back from the register.
                Assert.Equal(1, Ui.Field<ComboBox>(panel, "comboBoxAutoCalib").SelectedValue);

                Ui.Field<TextBox>(panel, "textBoxForceCalib").Text = "415";
                Ui.AnswerDialog(() =>
                {
                    Ui.Click(panel, "ButtonSetForceCalib_Click");
                    // Unlike the temperature offsets, the forced calibration value 415 is written
                    // unscaled to 0x0031.
                    Assert.True(standIn.WaitHolding(0x0031, 415));
                });
                Ui.AnswerDialog(() =>
                {
                    Ui.Click(panel, "ButtonSetResetCalib_Click");
                    // The reset handler takes no input and writes 0xFFFF to 0x0032.
                    Assert.True(standIn.WaitHolding(0x0032, 0xFFFF));
                });
                // A blank box (as Enter in it leaves it under Mono) is refused.
                Ui.ClearSelection(panel, "comboBoxAutoCalib");
                // The cleared combo box must make the handler return the INFO_INPUT_ERROR text
                // rather than write.
                Assert.Contains(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"), Ui.AnswerDialog(() => Ui.Click(panel, "ButtonSetAutoCalib_Click")));
            });
        }

        [Fact]
        public void CO2OffsetOutOfRangeIsRefusedAndNotWritten()
        {
            WithPanel((panel, standIn) =>
            {
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxCO2Offset") == "-10"));
                // 1500 is refused with VALIDATE_CO2OFFSET_RANGE, and 500 ms later Holding() must
                // still be empty.
                Ui.Field<TextBox>(panel, "textBoxCO2Offset").Text = "1500";
                string dialog = Ui.AnswerDialog(() => Ui.Click(panel, "buttonSetSensorUserConfig_Click"));
                Assert.Contains(ResourcesDigiGasCD.ResourceManager.GetString("VALIDATE_CO2OFFSET_RANGE"), dialog);
                Ui.Pump(500);
                Assert.Empty(standIn.Holding());
            });
        }
    }
}
