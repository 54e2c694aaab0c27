using System;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSet.GUI.PYR20;
using Com.DrasaRen.SensorOneSet.Properties;
using Xunit;

namespace SensorOneSet.Tests
{
    public class PYR20Tests
    {
        // Identity (series 0x0304, type 20, hw 1.2, sw 2.1), module info (2024-12-31 14:30, SN 1234),
        // RS-485 (address 5, 9600, RTU, no parity, 8 bits, 1 stop bit, delay 10, interval 20),
        // and a total radiation of 850 W/m2.
        static readonly string[] Seeds =
        {
            "--hr", "0x0210=0x0304,20,0x0102,0x0201", "--hr", "0xF000=2024,0x0C1F,0x0E1E,1234",
            "--hr", "0x0200=5,3,0,0,1,0,10,20", "--ir", "0=850",
        };

        static void WithPanel(Action<UCSR10, StandIn> body)
        {
            using (StandIn standIn = new StandIn(1, Seeds))
            {
                Ui.Run(() =>
                {
                    UCSR10 panel = new UCSR10();
                    Form form = Ui.Show(panel);
                    try
                    {
                        // Communication is started here, so every test body already sees polling
                        // in progress.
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

        static string Text(UCSR10 panel, string name)
        {
            return Ui.Field<Control>(panel, name).Text;
        }

        [Fact]
        public void StartPollsTheTotalRadiation()
        {
            WithPanel((panel, standIn) =>
            {
                // This panel shows the radiation in the box named textBoxMSVTemp; the raw input
                // value 850 is shown unscaled.
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxMSVTemp") == "850"));
                // While communication runs, the start button stays disabled; stopping it must
                // enable the button again at once, with no pumping needed.
                Assert.False(Ui.Field<Button>(panel, "buttonStartComm").Enabled);
                Ui.Click(panel, "buttonStopComm_Click");
                Assert.True(Ui.Field<Button>(panel, "buttonStartComm").Enabled);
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
                    // Waiting on the delay register at 0x0206 inside the answered action ensures
                    // the write has finished before the baud register is checked.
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
                Ui.Field<TextBox>(panel, "textBoxDeviceInfo").Text = "";
                Ui.Field<TextBox>(panel, "textBoxDeviceSerNo").Text = "";
                // The handler is invoked directly; with both boxes cleared it must refill only the
                // device info, which shows the series name and the two versions.
                Ui.Click(panel, "buttonGetDeviceInfo_Click");
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxDeviceInfo") == "PYR20 Ver1.2 2.1"));
                Assert.Equal("", Text(panel, "textBoxDeviceSerNo"));
                Ui.Click(panel, "buttonGetModInfo_Click");
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxDeviceSerNo") == "1234"));
                // The module read also fills the date and time boxes, so those boxes are checked
                // once the serial number has arrived.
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
                Ui.Field<TextBox>(panel, "textBoxUsartResponseDelay").Text = "300";
                string dialog = Ui.AnswerDialog(() => Ui.Click(panel, "buttonSetUsart_Click"));
                // A delay of 300 is refused with the VALIDATE_RESPONSEDELAY text, so the whole
                // RS-485 set is rejected before any register is sent.
                Assert.Contains(Resources.VALIDATE_RESPONSEDELAY, dialog);
                Ui.Pump(500);
                // An empty Holding() map after the pump shows that neither the address nor the
                // baud rate was written.
                Assert.Empty(standIn.Holding());
            });
        }
    }
}
