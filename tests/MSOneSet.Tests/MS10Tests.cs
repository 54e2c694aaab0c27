using System.Windows.Forms;
using Com.DrasaRen.MSOneSet.GUI.MS10;
using SensorOneSet.Tests;
using Xunit;

namespace MSOneSet.Tests
{
    /// <summary>
    /// The MS10 panel in a shown form against a stand-in MS10 (address 1): identity, RS-485
    /// settings (1, 9600bps, RTU, no parity, 8 data bits, 1 stop bit, delay 10), module info,
    /// soil type clay, and the measured values VWC 25.3 %, 21.5 °C, epsilon 12.34, raw AD 2000.
    /// </summary>
    public class MS10Tests
    {
        static StandIn NewStandIn()
        {
            // Input registers from 0 give 253 as VWC 25.3, 215 as 21.5 °C, 1234 as epsilon 12.34
            // and 2000 as raw AD. The words 0x0615 and 0x0A1E show as 2023-6-21 and 10:30, high
            // byte then low byte.
            return new StandIn(1, "--hr", "0x0210=0x0300,10,0x0302,0x0105", "--hr", "0x0200=1,3,0,0,1,0,10,0",
                "--hr", "0xF000=2023,0x0615,0x0A1E,12345", "--hr", "0x0020=2", "--ir", "0=253,215,1234,0,2000,0");
        }

        static void WithPanel(System.Action<UCMS10, StandIn> body)
        {
            using (StandIn standIn = NewStandIn())
            {
                Ui.Run(() =>
                {
                    UCMS10 panel = new UCMS10();
                    Form form = Ui.Show(panel);
                    try
                    {
                        Ui.Start(panel, standIn);
                        body(panel, standIn);
                    }
                    finally
                    {
                        // Close stops polling only if it is running and answers any box a late
                        // reply opens, then disposes the form.
                        Ui.Close(form, panel);
                    }
                });
            }
        }

        static string Text(UCMS10 panel, string name)
        {
            return Ui.Field<Control>(panel, name).Text;
        }

        [Fact]
        public void StartPollsAndShowsMeasuredValuesAndStopEnds()
        {
            WithPanel((panel, standIn) =>
            {
                // Raw AD is the value waited on. Temperature and VWC are read right after it
                // without pumping.
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxMSVRawAD") == "2000"));
                Assert.Equal("21.5", Text(panel, "textBoxMSVTemp"));
                Assert.Equal("25.3", Text(panel, "textBoxMSVSM"));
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
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxDeviceInfo") == "MS10 Ver3.2 1.5"));
                // Cleared first so that only a fresh module-info read can satisfy the wait.
                Ui.Field<TextBox>(panel, "textBoxDeviceManuDate").Text = "";
                Ui.Click(panel, "buttonGetModInfo_Click");
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxDeviceManuDate") == "2023-6-21"));
                Assert.Equal("10:30", Text(panel, "textBoxDeviceManuTime"));
                Assert.Equal("12345", Text(panel, "textBoxDeviceSerNo"));
            });
        }

        [Fact]
        public void Rs485SettingsAreReadAndWritten()
        {
            WithPanel((panel, standIn) =>
            {
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxUsartAddress") == "1"));
                Assert.Equal("9600bps", Text(panel, "comboBoxUsartBaudrate"));
                Ui.Field<TextBox>(panel, "textBoxUsartAddress").Text = "7";
                Ui.Field<TextBox>(panel, "textBoxUsartResponseDelay").Text = "20";
                // 4 is the register code itself. The seeded 3 displays as 9600bps.
                Ui.Field<ComboBox>(panel, "comboBoxUsartBaudrate").SelectedValue = 4;
                using (Ui.Dialogs dialogs = new Ui.Dialogs())
                {
                    Ui.Click(panel, "buttonSetUsart_Click");
                    Assert.True(Ui.PumpUntil(() => dialogs.Last != null));
                    Assert.Contains("设置串口通信参数成功", dialogs.Last);
                }
                Assert.Equal(7, standIn.Holding()[0x0200]);
                Assert.Equal(4, standIn.Holding()[0x0201]);
                Assert.Equal(20, standIn.Holding()[0x0206]);
            });
        }

        [Fact]
        public void Rs485AddressThatIsNoNumberIsRefused()
        {
            WithPanel((panel, standIn) =>
            {
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxUsartAddress") == "1"));
                Ui.Field<TextBox>(panel, "textBoxUsartAddress").Text = "x";
                using (Ui.Dialogs dialogs = new Ui.Dialogs())
                {
                    // The input-error box opens and is answered while the click is still running,
                    // so Last is checked at once without pumping.
                    Ui.Click(panel, "buttonSetUsart_Click");
                    Assert.Contains("输入错误!", dialogs.Last);
                }
                Ui.Pump(300);
                Assert.Empty(standIn.Holding());
            });
        }

        [Fact]
        public void Rs485SettingsWithABlankDataBitsListAreRefused()
        {
            WithPanel((panel, standIn) =>
            {
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxUsartAddress") == "1"));
                // SelectedIndex -1 leaves the data-bits list with no item, which the set handler
                // must refuse as bad input.
                Ui.Field<ComboBox>(panel, "comboBoxUsartDataBits").SelectedIndex = -1;
                using (Ui.Dialogs dialogs = new Ui.Dialogs())
                {
                    Ui.Click(panel, "buttonSetUsart_Click");
                    Assert.Contains("输入错误!", dialogs.Last);
                }
                Ui.Pump(300);
                Assert.Empty(standIn.Holding());
            });
        }

        [Fact]
        public void SoilTypeIsReadAndWritten()
        {
            WithPanel((panel, standIn) =>
            {
                ComboBox soilType = Ui.Field<ComboBox>(panel, "comboBoxSoilType");
                // SelectedValue is boxed and may not be an int until the read arrives, so it is
                // type-checked before the cast.
                Assert.True(Ui.PumpUntil(() => soilType.SelectedValue is int && (int)soilType.SelectedValue == 2));
                Ui.ClearSelection(panel, "comboBoxSoilType");
                // With no selection the set is refused. A valid value, 1, is then chosen and must
                // reach register 0x0020.
                Assert.Contains("输入错误!", Ui.AnswerDialog(() => Ui.Click(panel, "buttonSetSoilType_Click")));
                soilType.SelectedValue = 1;
                using (Ui.Dialogs dialogs = new Ui.Dialogs())
                {
                    Ui.Click(panel, "buttonSetSoilType_Click");
                    Assert.True(Ui.PumpUntil(() => dialogs.Last != null));
                    Assert.Contains("设置土壤类型成功", dialogs.Last);
                }
                Assert.Equal(1, standIn.Holding()[0x0020]);
                // The same holds for the sensor type.
                Ui.ClearSelection(panel, "comboBoxSensorType");
                Assert.Contains("输入错误!", Ui.AnswerDialog(() => Ui.Click(panel, "buttonSetSensorType_Click")));
            });
        }

        [Fact]
        public void TemperatureCalibrationIsWrittenInHundredths()
        {
            WithPanel((panel, standIn) =>
            {
                Ui.Field<TextBox>(panel, "textBoxTempCalib").Text = "-2.35";
                using (Ui.Dialogs dialogs = new Ui.Dialogs())
                {
                    Ui.Click(panel, "buttonSetTempCalib_Click");
                    Assert.True(Ui.PumpUntil(() => dialogs.Last != null));
                    Assert.Contains("设置温度校准成功", dialogs.Last);
                }
                // -2.35 becomes -235 hundredths, stored as the unsigned 16-bit word 0x10000 - 235
                // = 65301.
                Assert.Equal(0x10000 - 235, standIn.Holding()[0xF120]);
            });
        }
    }
}
