using System.Windows.Forms;
using Com.DrasaRen.MSOneSet.GUI.MEC10;
using SensorOneSet.Tests;
using Xunit;

namespace MSOneSet.Tests
{
    /// <summary>
    /// The MEC10 panel in a shown form against a stand-in MEC10 (address 1): identity, RS-485
    /// settings (1, 9600bps, RTU, no parity, 8 data bits, 1 stop bit, delay 10), module info,
    /// user settings (sand, °C, EC temperature coefficient 2.0 %, salt 0.55, TDS 0.64, continuous)
    /// and the measured values VWC 31.5 %, 22.1 °C, EC 1500 uS/cm, salt 800, TDS 960, epsilon
    /// 25, raw ADC 1800.
    /// </summary>
    public class MEC10Tests
    {
        static StandIn NewStandIn()
        {
            // Measured values sit in holding registers from 0 here, unlike MS10. They are scaled
            // integers: 3150 shows as 31.5, 2210 as 22.1 and 2500 as epsilon 25, and 20 at 0x0022
            // shows as an EC coefficient of 2. The module-info words 0x0101 and 0x0800 show as
            // 2024-1-1 and 8:0, high byte then low byte.
            return new StandIn(1, "--hr", "0x0210=800,10,0x0302,0x0105", "--hr", "0x0200=1,3,0,0,1,0,10,0",
                "--hr", "0xF000=2024,0x0101,0x0800,777", "--hr", "0x0020=1,0,20,55,64,0",
                "--hr", "0=3150,2210,1500,800,960,2500,0,1800,0");
        }

        static void WithPanel(System.Action<UCMEC10, StandIn> body)
        {
            using (StandIn standIn = NewStandIn())
            {
                Ui.Run(() =>
                {
                    UCMEC10 panel = new UCMEC10();
                    Form form = Ui.Show(panel);
                    try
                    {
                        Ui.Start(panel, standIn);
                        body(panel, standIn);
                    }
                    finally
                    {
                        Ui.Close(form, panel);
                    }
                });
            }
        }

        static string Text(UCMEC10 panel, string name)
        {
            return Ui.Field<Control>(panel, name).Text;
        }

        [Fact]
        public void StartPollsAndShowsMeasuredValuesAndStopEnds()
        {
            WithPanel((panel, standIn) =>
            {
                // Raw ADC is the only value waited on. The other boxes are read at once, so they
                // must be filled no later than it.
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxRawADC") == "1800"));
                Assert.Equal("22.1", Text(panel, "textBoxMSVTemp"));
                Assert.Equal("31.5", Text(panel, "textBoxVWC"));
                Assert.Equal("1500", Text(panel, "textBoxECTempCalibed"));
                Assert.Equal("800", Text(panel, "textBoxSalt"));
                Assert.Equal("960", Text(panel, "textBoxTDS"));
                Assert.Equal("25", Text(panel, "textBoxEpsilon"));
                Ui.Click(panel, "buttonStopComm_Click");
                Assert.False(panel.IsRunning());
                Assert.True(Ui.Field<Button>(panel, "buttonStartComm").Enabled);
            });
        }

        [Fact]
        public void DeviceIdentityAndModuleInfoAreShown()
        {
            WithPanel((panel, standIn) =>
            {
                Ui.Click(panel, "buttonGetDeviceInfo_Click");
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxDeviceInfo") == "MEC10 Ver3.2 1.5"));
                // Cleared first so that the wait below can only succeed on a fresh module-info
                // read, not on a value left by an earlier read.
                Ui.Field<TextBox>(panel, "textBoxDeviceManuDate").Text = "";
                Ui.Click(panel, "buttonGetModInfo_Click");
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxDeviceManuDate") == "2024-1-1"));
                Assert.Equal("8:0", Text(panel, "textBoxDeviceManuTime"));
                Assert.Equal("777", Text(panel, "textBoxDeviceSerNo"));
            });
        }

        [Fact]
        public void Rs485SettingsAreReadAndWritten()
        {
            WithPanel((panel, standIn) =>
            {
                // Waits for the read triggered by Start to fill the RS-485 boxes, so the edits
                // below are made on loaded values.
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxUsartAddress") == "1"));
                Assert.Equal("9600bps", Text(panel, "comboBoxUsartBaudrate"));
                Ui.Field<TextBox>(panel, "textBoxUsartAddress").Text = "7";
                Ui.Field<TextBox>(panel, "textBoxUsartResponseDelay").Text = "20";
                // The list's value goes straight into register 0x0201: 4 is written as 4, and the
                // seeded 3 shows as 9600bps.
                Ui.Field<ComboBox>(panel, "comboBoxUsartBaudrate").SelectedValue = 4;
                using (Ui.Dialogs dialogs = new Ui.Dialogs())
                {
                    // The dialog timer sets Last once the success box opens, so the wait is on
                    // that box rather than on the registers.
                    Ui.Click(panel, "buttonSetUsart_Click");
                    Assert.True(Ui.PumpUntil(() => dialogs.Last != null));
                    Assert.Contains("设置串口通信参数成功", dialogs.Last);
                }
                // Address, baud code and response delay land at offsets 0, 1 and 6 of the block
                // seeded at 0x0200.
                Assert.Equal(7, standIn.Holding()[0x0200]);
                Assert.Equal(4, standIn.Holding()[0x0201]);
                Assert.Equal(20, standIn.Holding()[0x0206]);
            });
        }

        [Fact]
        public void UserSettingsAreReadAndWritten()
        {
            WithPanel((panel, standIn) =>
            {
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxTdsCoff") == "0.64"));
                Assert.Equal("2", Text(panel, "textBoxECTempCoff"));
                Assert.Equal("0.55", Text(panel, "textBoxSaltCoff"));
                Assert.Equal(1, Ui.Field<ComboBox>(panel, "comboBoxSoilType").SelectedValue);
                Ui.Field<ComboBox>(panel, "comboBoxSoilType").SelectedValue = 2;
                // Values are written scaled: 2.37 becomes 23.7 tenths, rounded to 24, while 0.59
                // and 0.53 become 59 and 53 hundredths.
                Ui.Field<TextBox>(panel, "textBoxECTempCoff").Text = "2.37";
                Ui.Field<TextBox>(panel, "textBoxSaltCoff").Text = "0.59";
                Ui.Field<TextBox>(panel, "textBoxTdsCoff").Text = "0.53";
                using (Ui.Dialogs dialogs = new Ui.Dialogs())
                {
                    Ui.Click(panel, "buttonSetSoilType_Click");
                    Assert.True(Ui.PumpUntil(() => dialogs.Last != null));
                    Assert.Contains("设置土壤类型成功", dialogs.Last);
                }
                Assert.Equal(2, standIn.Holding()[0x0020]);
                Assert.Equal(24, standIn.Holding()[0x0022]);
                Assert.Equal(59, standIn.Holding()[0x0023]);
                Assert.Equal(53, standIn.Holding()[0x0024]);
                // A blank box (as Enter in it leaves it under Mono) is refused.
                Ui.ClearSelection(panel, "comboBoxSoilType");
                // AnswerDialog returns the text of the box the click raises. With no soil type
                // selected, that box is the input-error one.
                Assert.Contains("输入错误!", Ui.AnswerDialog(() => Ui.Click(panel, "buttonSetSoilType_Click")));
                Ui.ClearSelection(panel, "comboBoxSensorType");
                Assert.Contains("输入错误!", Ui.AnswerDialog(() => Ui.Click(panel, "buttonSetSensorType_Click")));
            });
        }
    }
}
