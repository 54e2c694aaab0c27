/*
 * Tests the LWS10 panel against a StandIn seeded with its identity, RS-485, temperature setting,
 * module and measured registers. WithPanel starts the panel and requires one field from each read
 * group to be filled before the body runs. Get tests blank their fields and click a Get handler.
 * Set tests type values, click a Set handler and compare the words in Holding(), which holds the
 * panel's writes and stays empty after refusals.
 */
using System;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSet.GUI.LWS10;
using Com.DrasaRen.SensorOneSet.Properties;
using Xunit;

namespace SensorOneSet.Tests
{
    /// <summary>
    /// RS-485 words start at 512 (0x0200): address at 512, baud code at 513, response delay at 518
    /// and output interval at 519. The temperature unit is at 32, and the correction, scaled by
    /// 100, is at 33, so 150 reads as 1.5.
    /// </summary>
    public class LWS10Tests
    {
        // Header LWS10 hardware 1.2 software 3.4; RS-485 address 1, 9600, RTU, no parity, 8 data bits,
        // 1 stop bit, delay 10, interval 5; unit C and correction 1.50; made 2026-12-18 11:34, serial
        // 1068; temperature 25.34, leaf wetness 45.67, raw AD 1234.
        static readonly string[] Seeds =
        {
            "--hr", "0x0210=0x0330,10,0x0102,0x0304", "--hr", "512=1,3,0,0,1,0,10,5", "--hr", "32=0,150",
            "--hr", "0xF000=2026,0x0C12,0x0B22,1068", "--ir", "0=2534,4567,1234",
        };

        /// <summary>Starts the panel against the seeded stand-in, waits for the first values, runs body.</summary>
        static void WithPanel(Action<UCLWS10, StandIn> body)
        {
            // The StandIn is disposed only after Ui.Run returns, so it outlasts the panel and its
            // form.
            using (StandIn standIn = new StandIn(1, Seeds))
            {
                Ui.Run(() =>
                {
                    UCLWS10 panel = new UCLWS10();
                    Form form = Ui.Show(panel);
                    try
                    {
                        Ui.Start(panel, standIn);
                        // The four fields come from the measured, module, RS-485 and temperature
                        // groups, so the body starts from a panel whose start-up read covered all
                        // of them.
                        Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxMSVTemp") != "" && Text(panel, "textBoxDeviceSerNo") != ""
                            && Text(panel, "textBoxUsartAddress") != "" && Text(panel, "textBoxTempUserCalib") != ""));
                        body(panel, standIn);
                    }
                    finally
                    {
                        // The finally below runs Ui.Close(form) even when the assertion above or
                        // one in body throws.
                        Ui.Close(form);
                    }
                });
            }
        }

        static string Text(Control panel, string name)
        {
            return Ui.Field<Control>(panel, name).Text;
        }

        /// <summary>
        /// Blanking fields before a Get click means any text found afterwards can only come from
        /// that click's read, not from start-up.
        /// </summary>
        static void Clear(Control panel, params string[] names)
        {
            foreach (string name in names) Ui.Field<Control>(panel, name).Text = "";
        }

        [Fact]
        public void StartShowsPolledMeasuredValuesAndStopEnds()
        {
            WithPanel((panel, standIn) =>
            {
                // 2534 and 4567 are scaled by 100 to 25.34 and 45.67, while the raw AD word 1234
                // is shown unscaled.
                Assert.Equal("25.34", Text(panel, "textBoxMSVTemp"));
                Assert.Equal("45.67", Text(panel, "textBoxMSVSM"));
                Assert.Equal("1234", Text(panel, "textBoxMSVRawAD"));

                Ui.Click(panel, "buttonStopComm_Click");
                // After the stop click, IsRunning() must be false and the start button enabled
                // again, both at once.
                Assert.True(Ui.PumpUntil(() => !panel.IsRunning() && Ui.Field<Button>(panel, "buttonStartComm").Enabled));
            });
        }

        [Fact]
        public void Rs485SettingsAreReadAndWritten()
        {
            WithPanel((panel, standIn) =>
            {
                Clear(panel, "textBoxUsartAddress", "textBoxUsartResponseDelay", "textBoxUsartActiveOutputInterval");
                Ui.Click(panel, "buttonGetUsart_Click");
                // The interval from word 519 is checked first. Address, delay and baud code are
                // asserted once it reads 5.
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxUsartActiveOutputInterval") == "5"));
                Assert.Equal("1", Text(panel, "textBoxUsartAddress"));
                Assert.Equal("10", Text(panel, "textBoxUsartResponseDelay"));
                Assert.Equal(3, Ui.Field<ComboBox>(panel, "comboBoxUsartBaudrate").SelectedValue);

                Ui.Field<TextBox>(panel, "textBoxUsartResponseDelay").Text = "20";
                Ui.Field<TextBox>(panel, "textBoxUsartActiveOutputInterval").Text = "7";
                Ui.AnswerDialog(() => { Ui.Click(panel, "buttonSetUsart_Click"); standIn.WaitHolding(519, 7); });
                // Delay 20 goes to 518 and interval 7 to 519. Baud code 3 at 513 is written back
                // unchanged with them.
                Assert.Equal(20, standIn.Holding()[518]);
                Assert.Equal(3, standIn.Holding()[513]);
                // A blank baud rate (as a code the list lacks, 57600 bps, leaves it) is refused.
                Ui.ClearSelection(panel, "comboBoxUsartBaudrate");
                Assert.Contains(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"),
                    Ui.AnswerDialog(() => Ui.Click(panel, "buttonSetUsart_Click")));
            });
        }

        [Fact]
        public void DeviceAndModuleInfoAreRead()
        {
            WithPanel((panel, standIn) =>
            {
                Clear(panel, "textBoxDeviceInfo", "textBoxDeviceManuDate", "textBoxDeviceManuTime", "textBoxDeviceSerNo");
                Ui.Click(panel, "buttonGetDeviceInfo_Click");
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxDeviceInfo") != ""));
                // After the device-info click the serial number is still blank, so module info
                // needs its own click.
                Assert.Equal("", Text(panel, "textBoxDeviceSerNo"));
                // 0x0102 and 0x0304 split into high and low bytes give 1.2 and 3.4.
                Assert.Equal("LWS10 Ver1.2 3.4", Text(panel, "textBoxDeviceInfo"));

                Ui.Click(panel, "buttonGetModInfo_Click");
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxDeviceSerNo") != ""));
                Assert.Equal("1068", Text(panel, "textBoxDeviceSerNo"));
                // 0x0C12 gives month 12 and day 0x12 = 18, and 0x0B22 gives hour 11 and minute
                // 0x22 = 34.
                Assert.Equal("2026-12-18", Text(panel, "textBoxDeviceManuDate"));
                Assert.Equal("11:34", Text(panel, "textBoxDeviceManuTime"));
            });
        }

        [Fact]
        public void TemperatureUnitAndCorrectionAreReadAndWritten()
        {
            WithPanel((panel, standIn) =>
            {
                Clear(panel, "textBoxTempUserCalib");
                Ui.Click(panel, "buttonGetSoilType_Click");
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxTempUserCalib") == "1.5"));
                // Correction word 150 reads back as 1.5, and unit word 0 as SelectedValue 0.
                Assert.Equal(0, Ui.Field<ComboBox>(panel, "comboBoxTempUnit").SelectedValue);

                Ui.Field<ComboBox>(panel, "comboBoxTempUnit").SelectedIndex = 1;
                Ui.Field<TextBox>(panel, "textBoxTempUserCalib").Text = "-2.35";
                Ui.AnswerDialog(() => { Ui.Click(panel, "buttonSetSoilType_Click"); standIn.WaitHolding(33, 0xFF15); });
                // Index 1 is expected to send unit 1 to word 32. -2.35 × 100 = -235 becomes 65536
                // - 235 = 65301 = 0xFF15 at word 33.
                Assert.Equal(1, standIn.Holding()[32]);
                Assert.Equal(0xFF15, standIn.Holding()[33]);
                // Once unit 1 is written, labelTempUnit is expected to show ℉.
                Assert.True(Ui.PumpUntil(() => Text(panel, "labelTempUnit") == "℉"));
            });
        }

        [Fact]
        public void CorrectionOrCalibrationThatIsNoNumberIsRefused()
        {
            WithPanel((panel, standIn) =>
            {
                Ui.Field<TextBox>(panel, "textBoxTempUserCalib").Text = "1.5-2.5";
                string message = Ui.AnswerDialog(() => Ui.Click(panel, "buttonSetSoilType_Click"));
                // "1.5-2.5" is not one number, and the message for it comes from ResourcesLWS10
                // rather than the shared Resources.
                Assert.Contains(ResourcesLWS10.VALIDATE_TEMPCORRECTION_INPUT, message);
                // The direct air and water calibration writes send the typed number.
                Ui.Field<TextBox>(panel, "textBoxCalibAir").Text = "abc";
                Ui.Field<TextBox>(panel, "textBoxCalibWater").Text = "70000";
                // "abc" is not a number, and 70000 is above 65535, the largest unsigned 16-bit
                // word. Both clicks draw INFO_INPUT_ERROR.
                Assert.Contains(Resources.INFO_INPUT_ERROR, Ui.AnswerDialog(() => Ui.Click(panel, "ButtonSetCalibDirectAir_Click")));
                Assert.Contains(Resources.INFO_INPUT_ERROR, Ui.AnswerDialog(() => Ui.Click(panel, "ButtonSetCalibDirectWater_Click")));
                Ui.Pump(300);
                // Holding() is empty after all three refusals, so none of them sent a word.
                Assert.Empty(standIn.Holding());
            });
        }
    }
}
