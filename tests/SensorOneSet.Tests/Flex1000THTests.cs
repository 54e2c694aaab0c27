/*
 * Checks the Flex1000TH panel the same way as the THP tests. Each test gets one StandIn seeded
 * with register words and a panel started before its body. Reads are compared as control text and
 * writes as words in Holding(). This panel has no pressure, and it reads all nine measured values
 * from one input block at 0: raw at words 0 to 2, 1-point at 3 to 5 and 2-point at 6 to 8.
 */
using System;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSet.GUI.Flex1000TH;
using Com.DrasaRen.SensorOneSet.Properties;
using Xunit;

namespace SensorOneSet.Tests
{
    /// <summary>
    /// The seeds match the THP ones except for the input block. Negative values are two's
    /// complement scaled by 100, so 64536 at 0x0110 is 65536 - 1000, shown as -10.
    /// </summary>
    public class Flex1000THTests
    {
        // Identity (series 1, type 1000, sw 1.2, hw 2.1), module info (2024-12-31 14:30, SN 1234),
        // RS-485 (address 5, 9600, RTU, no parity), 1-point offsets 1.5 / -0.5, 2-point temperature
        // -10 / -10.5 / 80 / 80.5, 2-point humidity 10 / 11 / 90 / 89, and readings raw -5.25 / 45.67 /
        // 12.34, 1-point 25.44 / 45.77 / 12.44, 2-point 25.54 / 45.87 / 12.54.
        static readonly string[] Seeds =
        {
            "--hr", "0x0210=1,1000,0x0102,0x0201", "--hr", "0xF000=2024,0x0C1F,0x0E1E,1234", "--hr", "0x0200=5,3,0,0",
            "--hr", "0x0100=150,65486", "--hr", "0x0110=64536,64486,8000,8050", "--hr", "0x0120=1000,1100,9000,8900",
            "--ir", "0=65011,4567,1234,2544,4577,1244,2554,4587,1254",
        };

        /// <summary>
        /// Unlike the THP helper, it takes no extra seeds, so every test starts from the same
        /// register contents.
        /// </summary>
        static void WithPanel(Action<UCFlex1000TH, StandIn> body)
        {
            // The StandIn is disposed only after Ui.Run returns, so it outlasts the panel.
            using (StandIn standIn = new StandIn(1, Seeds))
            {
                Ui.Run(() =>
                {
                    UCFlex1000TH panel = new UCFlex1000TH();
                    Form form = Ui.Show(panel);
                    // The finally below runs Ui.Close(form) even when an assertion inside body
                    // throws.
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

        static string Text(UCFlex1000TH panel, string name)
        {
            return Ui.Field<Control>(panel, name).Text;
        }

        static void Set(UCFlex1000TH panel, string name, string text)
        {
            Ui.Field<TextBox>(panel, name).Text = text;
        }

        [Fact]
        public void StartPollsTheMeasuredValues()
        {
            WithPanel((panel, standIn) =>
            {
                // textBoxMSVDew2P shows input word 8 (1254), the last of the nine. The other
                // fields are asserted once it reads 12.54.
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxMSVDew2P") == "12.54"));
                Assert.Equal("-5.25", Text(panel, "textBoxMSVTemp"));
                Assert.Equal("45.67", Text(panel, "textBoxMSVHumi"));
                Assert.Equal("12.34", Text(panel, "textBoxMSVDew"));
                // 25.44 is word 3 and 45.87 is word 7 of the single block, so the 1-point and
                // 2-point columns follow the raw ones.
                Assert.Equal("25.44", Text(panel, "textBoxMSVTemp1P"));
                Assert.Equal("45.87", Text(panel, "textBoxMSVHumi2P"));
            });
        }

        [Fact]
        public void Rs485SettingsAreReadAndWritten()
        {
            WithPanel((panel, standIn) =>
            {
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxUsartAddress") == "5"));
                // Address 5 comes from 0x0200 and baud code 3 from 0x0201. SelectedValue is the
                // register code.
                Assert.Equal(3, Ui.Field<ComboBox>(panel, "comboBoxUsartBaudrate").SelectedValue);

                Set(panel, "textBoxUsartAddress", "7");
                Ui.Field<ComboBox>(panel, "comboBoxUsartBaudrate").SelectedValue = 4;
                Ui.AnswerDialog(() =>
                {
                    Ui.Click(panel, "buttonSetUsart_Click");
                    Assert.True(standIn.WaitHolding(0x0200, 7));
                });
                // Address 7 at 0x0200 and code 4 at 0x0201 are both expected from the one click.
                Assert.Equal(4, standIn.Holding()[0x0201]);
                // A blank box (as Enter in it leaves it under Mono) is refused.
                Ui.ClearSelection(panel, "comboBoxUsartBaudrate");
                // This refusal reuses INFO_INPUT_ERROR, the same message the THP panel gives for
                // an unknown baud code.
                Assert.Contains(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"), Ui.AnswerDialog(() => Ui.Click(panel, "buttonSetUsart_Click")));
            });
        }

        [Fact]
        public void DeviceAndModuleInformationAreShown()
        {
            WithPanel((panel, standIn) =>
            {
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxDeviceInfo") != "" && Text(panel, "textBoxDeviceSerNo") != ""));
                // Identity words 0x0102 and 0x0201 split into bytes give 1.2 and 2.1. Only the
                // model text differs from THP.
                Assert.Equal("FLEX1000TH Ver1.2 2.1", Text(panel, "textBoxDeviceInfo"));
                // 0x0C1F gives month 12 and day 31, and 0x0E1E gives 14:30.
                Assert.Equal("2024-12-31", Text(panel, "textBoxDeviceManuDate"));
                Assert.Equal("14:30", Text(panel, "textBoxDeviceManuTime"));
                Assert.Equal("1234", Text(panel, "textBoxDeviceSerNo"));
            });
        }

        [Fact]
        public void OnePointOffsetsAreReadAndWritten()
        {
            WithPanel((panel, standIn) =>
            {
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxCalibHumi1P") == "-0.5"));
                Assert.Equal("1.5", Text(panel, "textBoxCalibTemp1P"));
                // -2.35 x 100 is just above -235 in float: it must be sent as -235, not cut to -234.
                Set(panel, "textBoxCalibTemp1P", "-2.35");
                Ui.AnswerDialog(() =>
                {
                    Ui.Click(panel, "buttonSetCalib1P_Click");
                    // The wait checks that -2.35 reached 0x0100 as -235, which is 65536 - 235 =
                    // 65301.
                    Assert.True(standIn.WaitHolding(0x0100, 65536 - 235));
                });
                // Only the temperature box changed, yet 0x0101 must hold 65536 - 50, the unchanged
                // -0.5 humidity offset, so the click writes both offsets.
                Assert.Equal(65536 - 50, standIn.Holding()[0x0101]);
            });
        }

        [Fact]
        public void TwoPointTemperatureIsReadAndWritten()
        {
            WithPanel((panel, standIn) =>
            {
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxCalib2PTempActual1") == "80.5"));
                Assert.Equal("-10", Text(panel, "textBoxCalib2PTempIdeal0"));
                Assert.Equal("-10.5", Text(panel, "textBoxCalib2PTempActual0"));
                Set(panel, "textBoxCalib2PTempIdeal0", "-20");
                Ui.AnswerDialog(() =>
                {
                    Ui.Click(panel, "buttonSetCalib2PTemp0_Click");
                    // -20 × 100 = -2000 is stored as 65536 - 2000 = 63536. 0x0113 then shows that
                    // the untouched Actual1 (8050) was written too.
                    Assert.True(standIn.WaitHolding(0x0110, 65536 - 2000));
                });
                Assert.Equal(8050, standIn.Holding()[0x0113]);
            });
        }

        [Fact]
        public void TwoPointHumidityIsReadAndWritten()
        {
            WithPanel((panel, standIn) =>
            {
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxCalib2PHumiActual1") == "89"));
                Assert.Equal("11", Text(panel, "textBoxCalib2PHumiActual0"));
                Set(panel, "textBoxCalib2PHumiIdeal1", "95");
                Ui.AnswerDialog(() =>
                {
                    Ui.Click(panel, "buttonSetCalib2PHumi0_Click");
                    // Editing Ideal1 and clicking the Humi0 handler puts 9500 at 0x0122, and the
                    // unchanged first ideal point 10 arrives as 1000 at 0x0120.
                    Assert.True(standIn.WaitHolding(0x0122, 9500));
                });
                Assert.Equal(1000, standIn.Holding()[0x0120]);
            });
        }

        [Fact]
        public void OffsetOutOfRangeIsRefusedAndNotWritten()
        {
            WithPanel((panel, standIn) =>
            {
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxCalibTemp1P") == "1.5"));
                Set(panel, "textBoxCalibTemp1P", "25");
                string dialog = Ui.AnswerDialog(() => Ui.Click(panel, "buttonSetCalib1P_Click"));
                // An offset of 25 must draw VALIDATE_1PT_CALIB_OFFSET_T in the dialog text.
                Assert.Contains(Resources.ResourceManager.GetString("VALIDATE_1PT_CALIB_OFFSET_T"), dialog);
                Ui.Pump(500);
                // Holding() is empty, so neither offset word was sent, not even the valid humidity
                // one.
                Assert.Empty(standIn.Holding());
            });
        }
    }
}
