/*
 * Checks the ALS20 panel against a StandIn seeded with fixed holding and input registers: what the
 * panel shows once it runs, and which registers it writes back. WithPanel creates the StandIn and
 * passes it with the panel to Ui.Start. It runs one test body and closes the form in a finally
 * block before the StandIn is disposed. Each test first waits for a polled field to reach its
 * seeded value, then edits, presses a handler and inspects the written registers. Refusal tests
 * check the message text and that Holding() stays empty.
 */
using System;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSet.GUI.ALS20;
using Com.DrasaRen.SensorOneSet.Properties;
using Xunit;

namespace SensorOneSet.Tests
{
    public class ALS20Tests
    {
        // Identity (series 0x0301, type 20, hw 1.2, sw 2.1), module info (2024-12-31 14:30, SN 1234),
        // RS-485 (address 5, 9600, RTU, no parity, 8 bits, 1 stop bit, delay 10, interval 20),
        // and a reading of (1 << 16) + 34464 = 100000 lux, over range, sensor OK.
        static readonly string[] Seeds =
        {
            "--hr", "0x0210=0x0301,20,0x0102,0x0201", "--hr", "0xF000=2024,0x0C1F,0x0E1E,1234",
            "--hr", "0x0200=5,3,0,0,1,0,10,20", "--ir", "0=1,34464,1,0",
        };

        static void WithPanel(Action<UCALS20, StandIn> body)
        {
            using (StandIn standIn = new StandIn(1, Seeds))
            {
                Ui.Run(() =>
                {
                    UCALS20 panel = new UCALS20();
                    Form form = Ui.Show(panel);
                    try
                    {
                        Ui.Start(panel, standIn);
                        body(panel, standIn);
                    }
                    finally
                    {
                        // The form closes even when an assertion throws, and it closes inside
                        // Ui.Run, before the using block disposes standIn.
                        Ui.Close(form);
                    }
                });
            }
        }

        static string Text(UCALS20 panel, string name)
        {
            return Ui.Field<Control>(panel, name).Text;
        }

        [Fact]
        public void StartPollsTheMeasuredLux()
        {
            WithPanel((panel, standIn) =>
            {
                // Only the lux box is awaited; the over-range and sensor labels are checked at
                // once, relying on the same poll of input registers 0 to 3 to have filled them.
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxMSVLux") == "100000"));
                Assert.Equal(ResourcesALS20.ResourceManager.GetString("VALIDATE_OVERRANGE_YES"), Text(panel, "labelOverRange"));
                Assert.Equal(ResourcesALS20.ResourceManager.GetString("VALIDATE_SENSOR_OK"), Text(panel, "labelSensorError"));
            });
        }

        [Fact]
        public void Rs485SettingsAreReadAndWritten()
        {
            WithPanel((panel, standIn) =>
            {
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxUsartAddress") == "5"));
                // 3 is the baud index seeded in register 0x0201, which the seed comment reads as
                // 9600.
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
                // After the delay 30 reaches 0x0206, 0x0201 must hold 4: the baud index changed in
                // the combo box is sent in the same write as the delay.
                Assert.Equal(4, standIn.Holding()[0x0201]);
            });
        }

        [Fact]
        public void DeviceAndModuleInformationButtonsReadTheirOwnRegisters()
        {
            WithPanel((panel, standIn) =>
            {
                // Both boxes must first be filled by the initial reads; each box is then cleared
                // so that only the read started by its own button can fill it again.
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxDeviceInfo") != "" && Text(panel, "textBoxDeviceSerNo") != ""));
                Ui.Field<TextBox>(panel, "textBoxDeviceInfo").Text = "";
                Ui.Field<Button>(panel, "buttonGetDeviceInfo").PerformClick();
                // Ver1.2 and 2.1 come from hw 0x0102 and sw 0x0201, each shown as high byte dot
                // low byte.
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxDeviceInfo") == "ALS20 Ver1.2 2.1"));

                Ui.Field<TextBox>(panel, "textBoxDeviceSerNo").Text = "";
                Ui.Field<Button>(panel, "buttonGetModInfo").PerformClick();
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxDeviceSerNo") == "1234"));
                Assert.Equal("2024-12-31", Text(panel, "textBoxDeviceManuDate"));
                Assert.Equal("14:30", Text(panel, "textBoxDeviceManuTime"));
            });
        }

        [Fact]
        public void TooLongOutputIntervalIsRefusedAndNotWritten()
        {
            WithPanel((panel, standIn) =>
            {
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxUsartActiveOutputInterval") == "20"));
                // 251 is refused: the text returned by AnswerDialog must hold
                // VALIDATE_ACTIVEOUTPUTINTERVAL, and 500 ms later Holding() must still be empty.
                Ui.Field<TextBox>(panel, "textBoxUsartActiveOutputInterval").Text = "251";
                string dialog = Ui.AnswerDialog(() => Ui.Click(panel, "buttonSetUsart_Click"));
                Assert.Contains(Resources.VALIDATE_ACTIVEOUTPUTINTERVAL, dialog);
                Ui.Pump(500);
                Assert.Empty(standIn.Holding());
            });
        }
    }
}
