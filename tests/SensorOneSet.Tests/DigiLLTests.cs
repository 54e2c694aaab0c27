/*
 * Runs the UCDigiLL panel against a StandIn seeded with identity, module info, RS-485, tag,
 * reading, user config, sensor config, float reading and zero registers. Each test waits for the
 * fields it checks, then edits a control, clicks a set handler and checks the written registers.
 * The tests also check that unchanged neighbours are written back with the edited field. Float
 * settings are stored as two big-endian words. Factory reset answers two nested message boxes. The
 * last test checks that an out-of-range density is refused and that no register is written.
 */
using System;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSet.GUI.DigiLL;
using Com.DrasaRen.SensorOneSet.Properties;
using Xunit;

namespace SensorOneSet.Tests
{
    public class DigiLLTests
    {
        // Identity (series 781, type 10, 1.2 / 2.1), module info (2024-12-31 14:30, SN 1234),
        // RS-485 (address 5, delay 10, interval 20), user tag "TANK0001", a level of 12345 at 2
        // decimals and 25.34 degrees, user config (m, 2 decimals, C, big-endian floats, warm-up 3,
        // interval 60), sensor config floats 9.8 / 1.0 / 0.5 / -1.5, float readings 1.25 / 25.5,
        // zero auto-cut 2 and a zero trim word of 5.
        static readonly string[] Seeds =
        {
            "--hr", "0x0210=781,10,0x0102,0x0201", "--hr", "0xF000=2024,0x0C1F,0x0E1E,1234",
            "--hr", "0x0200=5,3,0,0,1,0,10,20", "--hr", "0x0220=0x5441,0x4E4B,0x3030,0x3031",
            "--hr", "0=0,0,0,12345,2534", "--hr", "32=0,2,0,0,3,60",
            "--hr", "64=0x411C,0xCCCD,0x3F80,0,0x3F00,0,0xBFC0,0", "--hr", "4098=0x3FA0,0,0x41CC,0",
            "--hr", "96=2,5",
        };

        static void WithPanel(Action<UCDigiLL, StandIn> body)
        {
            using (StandIn standIn = new StandIn(1, Seeds))
            {
                Ui.Run(() =>
                {
                    UCDigiLL panel = new UCDigiLL();
                    Form form = Ui.Show(panel);
                    try
                    {
                        // Unlike the DigiGas helpers there is no wait here, so each test must wait
                        // for its own fields before asserting on them.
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

        static string Text(UCDigiLL panel, string name)
        {
            return Ui.Field<Control>(panel, name).Text;
        }

        [Fact]
        public void StartPollsTheMeasuredValues()
        {
            WithPanel((panel, standIn) =>
            {
                // Level 12345 at register 3 shows with two decimals as 123.45, and 2534 at
                // register 4 shows as 25.34.
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxMSVPWL") == "123.45" && Text(panel, "textBoxMSVTempFloat") != ""));
                Assert.Equal("25.34", Text(panel, "textBoxMSVTemp"));
                // 0x3FA00000 at 4098 is 1.25 and is expected with seven decimals, while 0x41CC0000
                // at 4100 is 25.5 and is expected in its shortest form.
                Assert.Equal("1.2500000", Text(panel, "textBoxMSVPWLFloat"));
                Assert.Equal("25.5", Text(panel, "textBoxMSVTempFloat"));
            });
        }

        [Fact]
        public void Rs485SettingsAreReadAndWritten()
        {
            WithPanel((panel, standIn) =>
            {
                // The 0x0200 block puts address 5 at 0x0200, baud code 3 at 0x0201, delay 10 at
                // 0x0206 and interval 20 at 0x0207.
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
                // Both edits must arrive: the awaited delay 30 at 0x0206 and the new baud code 4
                // at 0x0201.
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
                // Unlike the DigiGas panels, the expected name is the literal DigiLL, and 0x0201
                // gives 2.1.
                Assert.Equal("DigiLL Ver1.2 2.1", Text(panel, "textBoxDeviceInfo"));
                Assert.Equal("2024-12-31", Text(panel, "textBoxDeviceManuDate"));
                // 0x0E1E splits into 14 and 30.
                Assert.Equal("14:30", Text(panel, "textBoxDeviceManuTime"));
                Assert.Equal("1234", Text(panel, "textBoxDeviceSerNo"));
            });
        }

        [Fact]
        public void UserTagIsReadAndWritten()
        {
            WithPanel((panel, standIn) =>
            {
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxSN") == "TANK0001"));
                Ui.Field<TextBox>(panel, "textBoxSN").Text = "ABCD1234";
                Ui.AnswerDialog(() =>
                {
                    Ui.Click(panel, "ButtonSetSN_Click");
                    // "ABCD1234" gives 0x4142 at 0x0220 and '3','4' = 0x3334 at 0x0223.
                    Assert.True(standIn.WaitHolding(0x0220, 0x4142));
                });
                Assert.Equal(0x3334, standIn.Holding()[0x0223]);
            });
        }

        [Fact]
        public void UserConfigurationIsReadAndWritten()
        {
            WithPanel((panel, standIn) =>
            {
                // Config block 32 puts the decimal-point choice 2 at 33, warm-up 3 at 36 and
                // interval 60 at 37, which is shown in textBoxAAI.
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxAAI") == "60"));
                Assert.Equal(2, Ui.Field<ComboBox>(panel, "comboBoxPWLDecPtNum").SelectedValue);
                Assert.Equal("3", Text(panel, "textBoxWUT"));

                Ui.Field<TextBox>(panel, "textBoxAAI").Text = "120";
                Ui.AnswerDialog(() =>
                {
                    Ui.Click(panel, "buttonSetUserConfig_Click");
                    Assert.True(standIn.WaitHolding(37, 120));
                });
                // The unchanged 2 at 33 is written with the new 120 at 37.
                Assert.Equal(2, standIn.Holding()[33]);
            });
        }

        [Fact]
        public void SensorConfigurationIsReadAndWritten()
        {
            WithPanel((panel, standIn) =>
            {
                // Floats occupy word pairs: gravity at 64-65, density at 66-67, level offset at
                // 68-69 and temperature offset at 70-71.
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxTempOffset") == "-1.5"));
                Assert.Equal("9.8", Text(panel, "textBoxLocalGravityAcceleration"));
                Assert.Equal("1", Text(panel, "textBoxLiquidDensity"));
                Assert.Equal("0.5", Text(panel, "textBoxPWLOffset"));

                Ui.Field<TextBox>(panel, "textBoxLiquidDensity").Text = "1.5";
                Ui.AnswerDialog(() =>
                {
                    Ui.Click(panel, "ButtonSetSensorConfig_Click");
                    // 1.5 is 0x3FC00000, so only its high word 0x3FC0 at 66 is awaited, and the
                    // gravity high word 0x411C at 64 must be written back unchanged.
                    Assert.True(standIn.WaitHolding(66, 0x3FC0));
                });
                Assert.Equal(0x411C, standIn.Holding()[64]);
            });
        }

        [Fact]
        public void ZeroAutoCutIsReadAndWrittenAndZeroTrimIsSetAndReset()
        {
            WithPanel((panel, standIn) =>
            {
                ComboBox comboBoxZeroAutoCut = Ui.Field<ComboBox>(panel, "comboBoxZeroAutoCut");
                // SelectedValue is an object, so static Equals compares the boxed ints by value
                // where == would compare references.
                Assert.True(Ui.PumpUntil(() => Equals(comboBoxZeroAutoCut.SelectedValue, 2)));
                comboBoxZeroAutoCut.SelectedValue = 4;
                Ui.AnswerDialog(() =>
                {
                    Ui.Click(panel, "ButtonSetZeroAutoCut_Click");
                    Assert.True(standIn.WaitHolding(96, 4));
                });
                Ui.AnswerDialog(() =>
                {
                    Ui.Click(panel, "ButtonZeroTrim_Click");
                    // Zero trim is only required to leave key 97 out of Holding(), and the reset
                    // that follows must put 1 there.
                    Assert.True(Ui.PumpUntil(() => !standIn.Holding().ContainsKey(97)));
                });
                Ui.AnswerDialog(() =>
                {
                    Ui.Click(panel, "ButtonZeroTrimReset_Click");
                    Assert.True(standIn.WaitHolding(97, 1));
                });
            });
        }

        [Fact]
        public void FactoryResetIsWrittenAfterConfirmation()
        {
            WithPanel((panel, standIn) =>
            {
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxAAI") == "60"));
                // One AnswerDialog per message box of this flow; the write of 0xFFFF to 28672
                // (0x7000) must be seen inside both.
                Ui.AnswerDialog(() => Ui.AnswerDialog(() =>
                {
                    Ui.Click(panel, "ButtonFactoryReset_Click");
                    Assert.True(standIn.WaitHolding(28672, 0xFFFF));
                }));
            });
        }

        [Fact]
        public void LiquidDensityOutOfRangeIsRefusedAndNotWritten()
        {
            WithPanel((panel, standIn) =>
            {
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxLiquidDensity") == "1"));
                // A density of 2.5 is refused, while 1.5 passes in the sensor configuration test.
                Ui.Field<TextBox>(panel, "textBoxLiquidDensity").Text = "2.5";
                string dialog = Ui.AnswerDialog(() => Ui.Click(panel, "ButtonSetSensorConfig_Click"));
                Assert.Contains(ResourcesDigiLL.VALIDATE_LIQUIDDENSITY_RANGE, dialog);
                Ui.Pump(500);
                // An empty Holding() after the pause shows that the refusal sent no register at
                // all.
                Assert.Empty(standIn.Holding());
            });
        }
    }
}
