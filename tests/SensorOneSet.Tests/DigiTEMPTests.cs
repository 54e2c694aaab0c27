/*
 * Drives the UCDigiTEMP panel against a StandIn seeded from Seeds, using the same WithPanel
 * pattern as the other panel tests. Each test waits until a seeded value is shown, then either
 * checks it or edits a control and clicks a set handler. A write is confirmed by waiting for one
 * word at one holding register. Refused input is confirmed by the dialog text and by Holding()
 * staying empty.
 */
using System;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSet.GUI.DigiTEMP;
using Com.DrasaRen.SensorOneSet.Properties;
using Xunit;

namespace SensorOneSet.Tests
{
    /// <summary>
    /// The tag words are read as two characters each, first character in the high byte: 0x5441
    /// gives TA, 0x4E4B gives NK, and 0x3030 and 0x3031 give 00 and 01. 0xFB2E at input register 0
    /// is -1234, which is shown as -12.34.
    /// </summary>
    public class DigiTEMPTests
    {
        // Identity (series 0x0305, type 10, 1.2 / 2.1), module info (2024-12-31 14:30, SN 1234),
        // RS-485 (address 5, delay 10, interval 20), user tag "TANK0001", a reading of -12.34
        // degrees and user config (C, correction 1.50).
        static readonly string[] Seeds =
        {
            "--hr", "0x0210=0x0305,10,0x0102,0x0201", "--hr", "0xF000=2024,0x0C1F,0x0E1E,1234",
            "--hr", "0x0200=5,3,0,0,1,0,10,20", "--hr", "0x0220=0x5441,0x4E4B,0x3030,0x3031",
            "--ir", "0=0xFB2E", "--hr", "32=0,150",
        };
        /// <summary>
        /// The StandIn lives until Ui.Run returns, and the finally closes the form even when body
        /// throws.
        /// </summary>
        static void WithPanel(Action<UCDigiTEMP, StandIn> body)
        {
            using (StandIn standIn = new StandIn(1, Seeds))
            {
                Ui.Run(() =>
                {
                    UCDigiTEMP panel = new UCDigiTEMP();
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
        /// The helper reads Text through Control, so labels such as labelTempUnit work too.
        /// </summary>
        static string Text(UCDigiTEMP panel, string name)
        {
            return Ui.Field<Control>(panel, name).Text;
        }

        [Fact]
        public void StartPollsTheMeasuredTemperature()
        {
            WithPanel((panel, standIn) =>
            {
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxMSVTemp") == "-12.34"));
                // Register 32 holds 0, and that unit is expected to show the Celsius sign.
                Assert.Equal("℃", Text(panel, "labelTempUnit"));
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
                // The delay word 30 at 0x0206 is awaited within the AnswerDialog call. Baud code 4
                // at 0x0201 is checked after it returns.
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
        public void DeviceAndModuleInformationAreShownByTheirButtons()
        {
            WithPanel((panel, standIn) =>
            {
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxDeviceInfo") != "" && Text(panel, "textBoxDeviceSerNo") != ""));
                // Each field is cleared before its button is pressed, so a filled value must come
                // from that click and not from the start-up read.
                Ui.Field<TextBox>(panel, "textBoxDeviceSerNo").Text = "";
                Ui.Field<Button>(panel, "buttonGetModInfo").PerformClick();
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxDeviceSerNo") == "1234"));
                Assert.Equal("2024-12-31", Text(panel, "textBoxDeviceManuDate"));
                Assert.Equal("14:30", Text(panel, "textBoxDeviceManuTime"));

                Ui.Field<TextBox>(panel, "textBoxDeviceInfo").Text = "";
                Ui.Field<Button>(panel, "buttonGetDeviceInfo").PerformClick();
                // 0x0102 and 0x0201 become 1.2 and 2.1, split by high and low byte.
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxDeviceInfo") == "DigiTEMP Ver1.2 2.1"));
            });
        }

        [Fact]
        public void UserTagIsReadAndWritten()
        {
            WithPanel((panel, standIn) =>
            {
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxSN") == "TANK0001"));
                // ABCD1234 packs as 0x4142, 0x4344, 0x3132, 0x3334. The test waits on the first
                // word at 0x0220, then expects the last word at 0x0223.
                Ui.Field<TextBox>(panel, "textBoxSN").Text = "ABCD1234";
                Ui.AnswerDialog(() =>
                {
                    Ui.Click(panel, "ButtonSetSN_Click");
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
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxTempUserCalib") == "1.5"));
                Assert.Equal(0, Ui.Field<ComboBox>(panel, "comboBoxTempUnit").SelectedValue);

                // -2.35 goes to register 33 as -235 in hundredths, which is 0xFF15.
                Ui.Field<TextBox>(panel, "textBoxTempUserCalib").Text = "-2.35";
                Ui.AnswerDialog(() =>
                {
                    Ui.Click(panel, "buttonSetUserConfig_Click");
                    Assert.True(standIn.WaitHolding(33, 0xFF15));
                });
            });
        }

        [Fact]
        public void TemperatureCorrectionOutOfRangeIsRefusedAndNotWritten()
        {
            WithPanel((panel, standIn) =>
            {
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxTempUserCalib") == "1.5"));
                // A correction of 12 must raise the VALIDATE_TEMPCORRECTION_RANGE text. After
                // Ui.Pump(500), Holding() must be empty.
                Ui.Field<TextBox>(panel, "textBoxTempUserCalib").Text = "12";
                string dialog = Ui.AnswerDialog(() => Ui.Click(panel, "buttonSetUserConfig_Click"));
                Assert.Contains(ResourcesDigiTEMP.ResourceManager.GetString("VALIDATE_TEMPCORRECTION_RANGE"), dialog);
                Ui.Pump(500);
                Assert.Empty(standIn.Holding());
            });
        }
    }
}
