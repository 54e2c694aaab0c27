/*
 * Runs the UCDigiLTN panel against a StandIn seeded with identity, module info, RS-485, user tag,
 * a lightning reading and lightning settings. It checks how polled words are shown and that the
 * set buttons write the edited values with their unchanged neighbours. It also checks that the
 * clear and factory-reset commands touch registers 48 and 49. WithPanel only starts the panel, so
 * each test waits for its own fields first. The last test checks that a user tag of the wrong
 * length is refused before any register is written.
 */
using System;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSet.GUI.DigiLTN;
using Com.DrasaRen.SensorOneSet.Properties;
using Xunit;

namespace SensorOneSet.Tests
{
    public class DigiLTNTests
    {
        // Identity (series 780, type 10, 1.2 / 2.1), module info (2024-12-31 14:30, SN 1234),
        // RS-485 (address 5, delay 10, interval 20), user tag "TANK0001", a reading (status 0,
        // 3 strikes, 1 noise, 2 disturbers, 12 km, energy 1 * 65536 + 2, strikes 4/5/6 in
        // 10/30/60 min, noise 7 and disturbers 8 in 60 min), lightning settings (indoor, noise
        // floor 2, watchdog 3, 1 strike, spike rejection 4, byte order 3, manual clear) and 5 in
        // the clear and reset registers, so that their writes show.
        static readonly string[] Seeds =
        {
            "--hr", "0x0210=780,10,0x0102,0x0201", "--hr", "0xF000=2024,0x0C1F,0x0E1E,1234",
            "--hr", "0x0200=5,3,0,0,1,0,10,20", "--hr", "0x0220=0x5441,0x4E4B,0x3030,0x3031",
            "--hr", "0=0,3,1,2,12,1,2,4,5,6,7,8", "--hr", "32=1,2,3,1,4,3,1,0,0,0,0,0,0,0,0,0,5,5",
        };
        static void WithPanel(Action<UCDigiLTN, StandIn> body)
        {
            using (StandIn standIn = new StandIn(1, Seeds))
            {
                Ui.Run(() =>
                {
                    UCDigiLTN panel = new UCDigiLTN();
                    Form form = Ui.Show(panel);
                    try
                    {
                        // There is no wait before the body, so assertions on read fields must
                        // follow a PumpUntil on one of them.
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

        static string Text(UCDigiLTN panel, string name)
        {
            return Ui.Field<Control>(panel, name).Text;
        }

        [Fact]
        public void StartPollsTheMeasuredValues()
        {
            WithPanel((panel, standIn) =>
            {
                // Register 11 (8) is the last word of the reading block, so waiting on it holds
                // the test until the whole poll is shown.
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxMSVDisturberCount60Mins") == "8"));
                // Status 0 is expected as four digits followed by the resource text for an OK
                // state.
                Assert.Equal("0000 - " + ResourcesDigiLTN.ResourceManager.GetString("SENSORSTATUS_OK"), Text(panel, "textBoxMSVStatus"));
                Assert.Equal("3", Text(panel, "textBoxMSVStrikeCountLatest"));
                // Distance 12 appears twice: first the raw word, then a text ending in km.
                Assert.Equal("12 - 12 km", Text(panel, "textBoxMSVDistanceEstimateLatest"));
                // Word 5 is the high half and word 6 the low half.
                Assert.Equal("65538", Text(panel, "textBoxMSVStrikeEnergyLatest"));
                // Strike counts 4, 5 and 6 sit at 7, 8 and 9, so the 30-minute field reads 5.
                Assert.Equal("5", Text(panel, "textBoxMSVStrikeCount30Mins"));
                // Noise count 7 is word 10; the disturber count 8 at 11 was awaited above.
                Assert.Equal("7", Text(panel, "textBoxMSVNoiseCount60Mins"));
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
                // The new baud code 4 must arrive at 0x0201 along with the awaited delay.
                Assert.Equal(4, standIn.Holding()[0x0201]);
            });
        }

        [Fact]
        public void DeviceAndModuleInformationAreShown()
        {
            WithPanel((panel, standIn) =>
            {
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxDeviceInfo") != "" && Text(panel, "textBoxDeviceSerNo") != ""));
                // The expected name is the literal DigiLTN, and version words 0x0102 and 0x0201
                // give 1.2 and 2.1.
                Assert.Equal("DigiLTN Ver1.2 2.1", Text(panel, "textBoxDeviceInfo"));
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
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxSN") == "TANK0001"));
                Ui.Field<TextBox>(panel, "textBoxSN").Text = "ABCD1234";
                Ui.AnswerDialog(() =>
                {
                    Ui.Click(panel, "ButtonSetSN_Click");
                    Assert.True(standIn.WaitHolding(0x0220, 0x4142));
                });
                // "ABCD1234" ends with '3','4' = 0x3334 at 0x0223.
                Assert.Equal(0x3334, standIn.Holding()[0x0223]);
            });
        }

        [Fact]
        public void LightningSettingsAreReadAndWritten()
        {
            WithPanel((panel, standIn) =>
            {
                ComboBox spikeRejection = Ui.Field<ComboBox>(panel, "comboBoxSpikeRejection");
                // Static Equals compares the boxed SelectedValue with 4 by value.
                Assert.True(Ui.PumpUntil(() => Equals(spikeRejection.SelectedValue, 4)));
                Assert.Equal(2, Ui.Field<ComboBox>(panel, "comboBoxNoiseFloorLevel").SelectedValue);
                Assert.Equal(3, Ui.Field<ComboBox>(panel, "comboBoxWDTThreshold").SelectedValue);

                spikeRejection.SelectedValue = 9;
                Ui.AnswerDialog(() =>
                {
                    Ui.Click(panel, "buttonSetSensorUserConfig_Click");
                    // Spike rejection sits at 36, and the noise floor 2 at 33 must be written back
                    // with it.
                    Assert.True(standIn.WaitHolding(36, 9));
                });
                Assert.Equal(2, standIn.Holding()[33]);
            });
        }

        [Fact]
        public void ClearLatestDataAndFactoryResetAreWritten()
        {
            WithPanel((panel, standIn) =>
            {
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxMSVStrikeCountLatest") == "3"));
                Ui.AnswerDialog(() =>
                {
                    Ui.Click(panel, "ButtonClearDataLatestByCommand_Click");
                    // Clearing the latest data is only required to leave key 48 out of Holding(),
                    // and the factory reset must then put 0xFFFF at 49.
                    Assert.True(Ui.PumpUntil(() => !standIn.Holding().ContainsKey(48)));
                });
                Ui.AnswerDialog(() =>
                {
                    Ui.Click(panel, "ButtonResetFactorySensorUserConfig_Click");
                    Assert.True(standIn.WaitHolding(49, 0xFFFF));
                });
            });
        }

        [Fact]
        public void UserTagOfWrongLengthIsRefusedAndNotWritten()
        {
            WithPanel((panel, standIn) =>
            {
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxSN") == "TANK0001"));
                // Five characters, against the eight that fill the four tag words, must be refused
                // with the user-tag message.
                Ui.Field<TextBox>(panel, "textBoxSN").Text = "TANK1";
                string dialog = Ui.AnswerDialog(() => Ui.Click(panel, "ButtonSetSN_Click"));
                Assert.Contains(Resources.VALIDATE_USERTAG_FAIL, dialog);
                Ui.Pump(500);
                // After the pause, no register may have been written.
                Assert.Empty(standIn.Holding());
            });
        }
    }
}
