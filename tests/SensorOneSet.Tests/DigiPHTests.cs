/*
 * Drives the UCDigiPH panel against a StandIn built from Seeds. In Seeds, each "--hr" or "--ir"
 * flag is followed by a start address and a comma list of words for consecutive registers. Every
 * test goes through WithPanel, waits with Ui.PumpUntil until a seeded value shows in a named
 * control, and then checks the rest. Write tests change a control, click a handler by name inside
 * Ui.AnswerDialog, and wait there with WaitHolding for one expected word at one register.
 */
using System;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSet.GUI.DigiPH;
using Com.DrasaRen.SensorOneSet.Properties;
using Xunit;

namespace SensorOneSet.Tests
{
    /// <summary>
    /// The panel is expected to show the seeds this way: 0x0102 becomes 1.2 by high and low byte,
    /// 0x0C1F and 0x0E1E become 12-31 and 14:30, and 150 at register 33 becomes 1.5.
    /// </summary>
    public class DigiPHTests
    {
        // Identity (series 783, type 10, 1.2 / 2.1), module info (2024-12-31 14:30, SN 1234),
        // RS-485 (address 5, delay 10, interval 20), a reading (25.34 degrees, pH 7.12 at 25,
        // -123.4 mV at 25, pH 6.98, -125.0 mV, 25.30 degrees raw), user config (C, offset 1.50,
        // compensation on, byte order 3, interval 60), pH calibration words 401 / 700 / 1001 in
        // buffer group 0, and ORP calibration (coefficient 0.35, 220 mV standard, 215 mV measured).
        static readonly string[] Seeds =
        {
            "--hr", "0x0210=783,10,0x0102,0x0201", "--hr", "0xF000=2024,0x0C1F,0x0E1E,1234",
            "--hr", "0x0200=5,3,0,0,1,0,10,20", "--ir", "0=2534,712,0xFB2E,698,0xFB1E,2530",
            "--hr", "32=0,150,1,3,60", "--hr", "48=401,700,1001,0", "--hr", "64=35,220,215",
        };
        /// <summary>
        /// The using block disposes the StandIn only after Ui.Run returns, so it outlives the
        /// panel. Ui.Start is called before body, and the finally closes the form even when an
        /// assertion in body throws.
        /// </summary>
        static void WithPanel(Action<UCDigiPH, StandIn> body)
        {
            using (StandIn standIn = new StandIn(1, Seeds))
            {
                Ui.Run(() =>
                {
                    UCDigiPH panel = new UCDigiPH();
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

        /// <summary>
        /// The control is typed only as Control, so the helper reads text boxes and button captions
        /// alike.
        /// </summary>
        static string Text(UCDigiPH panel, string name)
        {
            return Ui.Field<Control>(panel, name).Text;
        }

        [Fact]
        public void StartPollsTheMeasuredValues()
        {
            WithPanel((panel, standIn) =>
            {
                // Input registers 0 to 5 hold 2534, 712, 0xFB2E, 698, 0xFB1E and 2530. The wait is
                // on register 5's 25.30. 0xFB2E is 64302, which is -1234 as a signed word and is
                // shown as -123.4. Likewise 0xFB1E is -1250, shown as -125.0.
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxMSVTempOrig") == "25.30"));
                Assert.Equal("25.34", Text(panel, "textBoxMSVTemp"));
                Assert.Equal("7.12", Text(panel, "textBoxMSVPHT25"));
                Assert.Equal("-123.4", Text(panel, "textBoxMSVMVT25"));
                Assert.Equal("6.98", Text(panel, "textBoxMSVPHTx"));
                Assert.Equal("-125.0", Text(panel, "textBoxMSVMVTx"));
            });
        }

        [Fact]
        public void Rs485SettingsAreReadAndWritten()
        {
            WithPanel((panel, standIn) =>
            {
                // The 0x0200 block gives address 5 at 0x0200, baud code 3 at 0x0201, delay 10 at
                // 0x0206 and interval 20 at 0x0207.
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxUsartAddress") == "5"));
                Assert.Equal(3, Ui.Field<ComboBox>(panel, "comboBoxUsartBaudrate").SelectedValue);
                Assert.Equal("10", Text(panel, "textBoxUsartResponseDelay"));
                Assert.Equal("20", Text(panel, "textBoxUsartActiveOutputInterval"));

                Ui.Field<TextBox>(panel, "textBoxUsartResponseDelay").Text = "30";
                Ui.Field<ComboBox>(panel, "comboBoxUsartBaudrate").SelectedValue = 4;
                // Delay 30 is awaited at 0x0206 inside the same AnswerDialog call as the click.
                // After that, baud code 4 is expected at 0x0201.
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
                // Series 783 and type 10 don't appear in the text; only the two version words do.
                Assert.Equal("DigiPH Ver1.2 2.1", Text(panel, "textBoxDeviceInfo"));
                Assert.Equal("2024-12-31", Text(panel, "textBoxDeviceManuDate"));
                Assert.Equal("14:30", Text(panel, "textBoxDeviceManuTime"));
                Assert.Equal("1234", Text(panel, "textBoxDeviceSerNo"));
            });
        }

        [Fact]
        public void UserConfigurationIsReadAndWritten()
        {
            WithPanel((panel, standIn) =>
            {
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxAAI") == "60"));
                Assert.Equal("1.5", Text(panel, "textBoxTOffset"));
                Assert.Equal(1, Ui.Field<ComboBox>(panel, "comboBoxTempCompensateEn").SelectedValue);

                // -2.35 is stored in hundredths as -235, which is 65536 - 235 = 0xFF15 as an
                // unsigned word.
                Ui.Field<TextBox>(panel, "textBoxTOffset").Text = "-2.35";
                Ui.AnswerDialog(() =>
                {
                    Ui.Click(panel, "buttonSetUserConfig_Click");
                    Assert.True(standIn.WaitHolding(33, 0xFF15));
                });
                // The seeded interval 60 must be at register 36 after the save, although only the
                // offset was edited.
                Assert.Equal(60, standIn.Holding()[36]);
            });
        }

        [Fact]
        public void PhCalibrationPointsAreReadAndWritten()
        {
            WithPanel((panel, standIn) =>
            {
                // Registers 48 to 50 are shown as raw numbers.
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxCalibPH10") == "1001"));
                Assert.Equal("401", Text(panel, "textBoxCalibPH4"));
                Assert.Equal("700", Text(panel, "textBoxCalibPH7"));

                Ui.Field<TextBox>(panel, "textBoxCalibPH7").Text = "702";
                Ui.AnswerDialog(() =>
                {
                    Ui.Click(panel, "buttonSetPH7_Click");
                    Assert.True(standIn.WaitHolding(49, 702));
                });
                Ui.AnswerDialog(() =>
                {
                    // The pH 4 button is expected to write 32767 to register 48, a value that was
                    // never typed.
                    Ui.Click(panel, "buttonSetCalibPH4_Click");
                    Assert.True(standIn.WaitHolding(48, 32767));
                });
            });
        }

        [Fact]
        public void PhBufferGroupIsReadAndWritten()
        {
            WithPanel((panel, standIn) =>
            {
                ComboBox group = Ui.Field<ComboBox>(panel, "comboBoxPHCalibGroup");
                // Register 51 holds 0, so group 0 is selected and the pH 7 caption reads PH =
                // 7.00. After 1 is written to 51, that caption must become PH = 6.86.
                Assert.True(Ui.PumpUntil(() => Equals(group.SelectedValue, 0) && Text(panel, "buttonGetCalibPH7") == "PH = 7.00"));
                group.SelectedValue = 1;
                Ui.AnswerDialog(() =>
                {
                    Ui.Click(panel, "ButtonSetPHCalibGroup_Click");
                    Assert.True(standIn.WaitHolding(51, 1));
                });
                Assert.True(Ui.PumpUntil(() => Text(panel, "buttonGetCalibPH7") == "PH = 6.86"));
            });
        }

        [Fact]
        public void OrpCalibrationIsReadAndWritten()
        {
            WithPanel((panel, standIn) =>
            {
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxOrpMeasuredMv") == "215"));
                Assert.Equal("0.35", Text(panel, "textBoxOrpTCompCoef"));
                Assert.Equal("220", Text(panel, "textBoxOrpStandardMv"));

                // -150 is expected at register 65 as 0xFF6A, which is 65536 - 150. Coefficient
                // 0.59 then goes to register 64 as 59, the same hundredths scale as the seeded 35
                // shown as 0.35.
                Ui.Field<TextBox>(panel, "textBoxOrpStandardMv").Text = "-150";
                Ui.AnswerDialog(() =>
                {
                    Ui.Click(panel, "ButtonSetORPCalib_Click");
                    Assert.True(standIn.WaitHolding(65, 0xFF6A));
                });
                Ui.Field<TextBox>(panel, "textBoxOrpTCompCoef").Text = "0.59";
                Ui.AnswerDialog(() =>
                {
                    Ui.Click(panel, "ButtonSetORPTCompCoef_Click");
                    Assert.True(standIn.WaitHolding(64, 59));
                });
            });
        }

        [Fact]
        public void FactoryAndSystemResetAreWritten()
        {
            WithPanel((panel, standIn) =>
            {
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxAAI") == "60"));
                Ui.AnswerDialog(() =>
                {
                    Ui.Click(panel, "ButtonResetFactory_Click");
                    Assert.True(standIn.WaitHolding(80, 0xFFFF));
                });
                Ui.AnswerDialog(() =>
                {
                    Ui.Click(panel, "ButtonResetSystem_Click");
                    Assert.True(standIn.WaitHolding(81, 0xFFFF));
                });
            });
        }

        [Fact]
        public void TemperatureOffsetOutOfRangeIsRefusedAndNotWritten()
        {
            WithPanel((panel, standIn) =>
            {
                // An offset of 20 must bring up INFO_INPUT_VALUE_ERROR. Ui.Pump(500) runs before
                // the check so that a pending write could land, and register 33 must still read
                // 150.
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxTOffset") == "1.5"));
                Ui.Field<TextBox>(panel, "textBoxTOffset").Text = "20";
                string dialog = Ui.AnswerDialog(() => Ui.Click(panel, "buttonSetUserConfig_Click"));
                Assert.Contains(ResourcesDigiPH.INFO_INPUT_VALUE_ERROR, dialog);
                Ui.Pump(500);
                Assert.Equal(150, standIn.Holding()[33]);
            });
        }
    }
}
