using System;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSet.GUI.ALS10;
using Com.DrasaRen.SensorOneSet.Properties;
using Xunit;

namespace SensorOneSet.Tests
{
    public class ALS10Tests
    {
        // Identity (series 0x0301, type 2100, hw 1.2, sw 2.1), module info (2024-12-31 14:30, SN 1234),
        // RS-485 (address 5, 9600, RTU, no parity, 8 bits, 1 stop bit, delay 10, interval 20),
        // resolution 10 Lux, and a reading of (1 << 16) + 5 lux, over range, at X0.1.
        static readonly string[] Seeds =
        {
            "--hr", "0x0210=0x0301,2100,0x0102,0x0201", "--hr", "0xF000=2024,0x0C1F,0x0E1E,1234",
            "--hr", "0x0200=5,3,0,0,1,0,10,20", "--hr", "0x0003=2", "--ir", "0=1,5,1,0",
        };

        static void WithPanel(Action<UCALS10, StandIn> body)
        {
            using (StandIn standIn = new StandIn(1, Seeds))
            {
                Ui.Run(() =>
                {
                    UCALS10 panel = new UCALS10();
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

        static string Text(UCALS10 panel, string name)
        {
            return Ui.Field<Control>(panel, name).Text;
        }

        [Fact]
        public void StartPollsTheMeasuredLux()
        {
            WithPanel((panel, standIn) =>
            {
                // The first two input registers, 1 and 5, are joined high word first to give
                // 65541.
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxMSVLux") == "65541"));
                Assert.Equal("X0.1 Lux", Text(panel, "labelLuxAmp"));
                // The labels are compared with resource strings, not literal text.
                Assert.Equal(ResourcesALS10.ResourceManager.GetString("VALIDATE_OVERRANGE_YES"), Text(panel, "labelOverRange"));
                Assert.Equal(ResourcesALS10.ResourceManager.GetString("VALIDATE_SENSOR_OK"), Text(panel, "labelSensorError"));
            });
        }

        [Fact]
        public void ResolutionIsReadAndWritten()
        {
            WithPanel((panel, standIn) =>
            {
                ComboBox comboBoxLuxAmp = Ui.Field<ComboBox>(panel, "comboBoxLuxAmp");
                // Equals is used because SelectedValue is boxed and may still be null before the
                // read arrives. The seeded 0x0003 = 2 must select value 2.
                Assert.True(Ui.PumpUntil(() => Equals(comboBoxLuxAmp.SelectedValue, 2)));
                comboBoxLuxAmp.SelectedValue = 1;
                Ui.AnswerDialog(() =>
                {
                    Ui.Click(panel, "buttonSetLuxAmp_Click");
                    // Runs inside AnswerDialog, so the success box the write raises is answered
                    // while WaitHolding waits for 0x0003 to hold 1.
                    Assert.True(standIn.WaitHolding(0x0003, 1));
                });
            });
        }

        [Fact]
        public void Rs485SettingsAreReadAndWritten()
        {
            WithPanel((panel, standIn) =>
            {
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxUsartAddress") == "5"));
                // Baud code 3, as seeded, selects item value 3. Delay 10 and interval 20 come from
                // offsets 6 and 7 of the 0x0200 block.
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
                // Checked right after the wait on 0x0206, so the baud code must be written no
                // later than the delay.
                Assert.Equal(4, standIn.Holding()[0x0201]);
                // A blank box (as Enter in it leaves it under Mono) is refused.
                Ui.ClearSelection(panel, "comboBoxUsartBaudrate");
                Assert.Contains(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"), Ui.AnswerDialog(() => Ui.Click(panel, "buttonSetUsart_Click")));
            });
        }

        [Fact]
        public void DeviceAndModuleInformationButtonsReadTheirOwnValues()
        {
            WithPanel((panel, standIn) =>
            {
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxDeviceInfo") != "" && Text(panel, "textBoxDeviceSerNo") != ""));
                Ui.Field<TextBox>(panel, "textBoxDeviceInfo").Text = "";
                // PerformClick goes through the button's own event wiring instead of calling a
                // handler by name, so each button is shown to refill its own box.
                Ui.Field<Button>(panel, "buttonGetDeviceInfo").PerformClick();
                // The words 0x0102 and 0x0201 show as Ver1.2 and 2.1. The module words 0x0C1F and
                // 0x0E1E show as 2024-12-31 and 14:30, high byte then low byte.
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxDeviceInfo") == "ALS10 Ver1.2 2.1"));
                Ui.Field<TextBox>(panel, "textBoxDeviceSerNo").Text = "";
                Ui.Field<Button>(panel, "buttonGetModInfo").PerformClick();
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxDeviceSerNo") == "1234"));
                Assert.Equal("2024-12-31", Text(panel, "textBoxDeviceManuDate"));
                Assert.Equal("14:30", Text(panel, "textBoxDeviceManuTime"));
            });
        }

        [Fact]
        public void TooLongResponseDelayIsRefusedAndNotWritten()
        {
            WithPanel((panel, standIn) =>
            {
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxUsartResponseDelay") == "10"));
                // 300 exceeds the limit the panel enforces for the response delay, while 10 and 30
                // are accepted in the other tests.
                Ui.Field<TextBox>(panel, "textBoxUsartResponseDelay").Text = "300";
                string dialog = Ui.AnswerDialog(() => Ui.Click(panel, "buttonSetUsart_Click"));
                Assert.Contains(Resources.VALIDATE_RESPONSEDELAY, dialog);
                Ui.Pump(500);
                Assert.Empty(standIn.Holding());
            });
        }

        [Fact]
        public void BlankStopBitsAreRefusedAndNotWritten()
        {
            WithPanel((panel, standIn) =>
            {
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxUsartAddress") == "5"));
                // SelectedIndex -1 leaves no stop-bits choice, which must be refused as an input
                // error.
                Ui.Field<ComboBox>(panel, "comboBoxUsartStopBits").SelectedIndex = -1;
                string dialog = Ui.AnswerDialog(() => Ui.Click(panel, "buttonSetUsart_Click"));
                Assert.Contains(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"), dialog);
                Ui.Pump(500);
                Assert.Empty(standIn.Holding());
            });
        }
    }
}
