using System;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSet.GUI.PHORP10;
using Com.DrasaRen.SensorOneSet.Properties;
using Xunit;

namespace SensorOneSet.Tests
{
    public class PHORP10Tests
    {
        // Identity (series 0x0351, type 10, hw 1.2, sw 2.2: ORP calibration, byte order and resets
        // shown), module info (2026-12-18 10:30, SN 40000), RS-485 (address 1, 9600, RTU, no parity,
        // 8 bits, 1 stop bit, delay 10, interval 5), readings (25.34 C, pH 7.12, ORP -235.0 mV),
        // compensation 2, analog output 1 (ORP), byte order 3, pH points -220, 0, 220,
        // ORP temperature coefficient 0.50, standard 220 mV, measured 215 mV.
        static readonly string[] Seeds =
        {
            "--hr", "0x0210=0x0351,10,0x0102,0x0202", "--hr", "0xF000=2026,0x0C12,0x0A1E,40000",
            "--hr", "0x0200=1,3,0,0,1,0,10,5", "--ir", "0=2534,712,63186", "--hr", "0x0020=2,1,3",
            "--hr", "0x0030=65316,0,220", "--hr", "0x0040=50,220,215",
        };

        static void WithPanel(Action<UCPHORP10, StandIn> body)
        {
            using (StandIn standIn = new StandIn(1, Seeds))
            {
                Ui.Run(() =>
                {
                    UCPHORP10 panel = new UCPHORP10();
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

        static string Text(UCPHORP10 panel, string name)
        {
            return Ui.Field<Control>(panel, name).Text;
        }

        [Fact]
        public void StartPollsTheMeasuredValues()
        {
            WithPanel((panel, standIn) =>
            {
                // -2350 tenths is -235.0, which the box shows as "-235" without the trailing zero.
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxMSVORP") == "-235"));
                Assert.Equal("25.34", Text(panel, "textBoxMSVTemp"));
                Assert.Equal("7.12", Text(panel, "textBoxMSVPH"));
            });
        }

        [Fact]
        public void Rs485SettingsAreReadAndWritten()
        {
            WithPanel((panel, standIn) =>
            {
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxUsartAddress") == "1"));
                Assert.Equal(3, Ui.Field<ComboBox>(panel, "comboBoxUsartBaudrate").SelectedValue);
                Assert.Equal("10", Text(panel, "textBoxUsartResponseDelay"));
                Assert.Equal("5", Text(panel, "textBoxUsartActiveOutputInterval"));

                Ui.Field<TextBox>(panel, "textBoxUsartResponseDelay").Text = "30";
                Ui.Field<ComboBox>(panel, "comboBoxUsartBaudrate").SelectedValue = 4;
                Ui.AnswerDialog(() =>
                {
                    Ui.Click(panel, "buttonSetUsart_Click");
                    // A later register in the RS-485 block is awaited, and the baud register is
                    // then checked for code 4.
                    Assert.True(standIn.WaitHolding(0x0206, 30));
                });
                Assert.Equal(4, standIn.Holding()[0x0201]);
                // A blank baud rate (as a code the list lacks, 57600 bps, leaves it) is refused.
                Ui.ClearSelection(panel, "comboBoxUsartBaudrate");
                // A cleared baud selection leaves no code to send, so the set must answer with the
                // input error.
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
                Assert.Equal("PHORP10 Ver1.2 2.2", Text(panel, "textBoxDeviceInfo"));
                Assert.Equal("2026-12-18", Text(panel, "textBoxDeviceManuDate"));
                Assert.Equal("10:30", Text(panel, "textBoxDeviceManuTime"));
                // "40000" rather than a negative number proves the serial register is read
                // unsigned.
                Assert.Equal("40000", Text(panel, "textBoxDeviceSerNo"));
            });
        }

        [Fact]
        public void RelatedParametersAreReadAndWritten()
        {
            WithPanel((panel, standIn) =>
            {
                ComboBox temp = Ui.Field<ComboBox>(panel, "comboBoxTempCompensate");
                ComboBox analog = Ui.Field<ComboBox>(panel, "comboBoxAnalogOutputSel");
                ComboBox order = Ui.Field<ComboBox>(panel, "comboBoxFloatByteOrder");
                // All three combo boxes are filled from consecutive registers 0x0020 to 0x0022 (2,
                // 1, 3), and Equals is used because SelectedValue is boxed.
                Assert.True(Ui.PumpUntil(() => Equals(temp.SelectedValue, 2) && Equals(analog.SelectedValue, 1) && Equals(order.SelectedValue, 3)));
                order.SelectedValue = 0;
                // Byte order is first moved off 3 so the get has to restore it from 0x0022.
                Ui.Click(panel, "ButtonGetFloatByteOrder_Click");
                Assert.True(Ui.PumpUntil(() => Equals(order.SelectedValue, 3)));

                temp.SelectedValue = 1;
                // Compensation writes to 0x0020, byte order to 0x0022 and analog output to 0x0021;
                // each write is confirmed while its dialog is answered.
                Ui.AnswerDialog(() => { Ui.Click(panel, "buttonSetTempCompensateEnable_Click"); Assert.True(standIn.WaitHolding(0x0020, 1)); });
                order.SelectedValue = 2;
                Ui.AnswerDialog(() => { Ui.Click(panel, "ButtonSetFloatByteOrder_Click"); Assert.True(standIn.WaitHolding(0x0022, 2)); });
                analog.SelectedValue = 0;
                Ui.AnswerDialog(() => { Ui.Click(panel, "ButtonSetAnalogOutputSel_Click"); Assert.True(Ui.PumpUntil(() => !standIn.Holding().ContainsKey(0x0021))); });
            });
        }

        [Fact]
        public void PhCalibrationPointsAreReadAndWritten()
        {
            WithPanel((panel, standIn) =>
            {
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxCalibPHORP10") == "220"));
                Ui.Field<TextBox>(panel, "textBoxCalibPH4").Text = "";
                Ui.Click(panel, "buttonGetCalibPH4_Click");
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxCalibPH4") == "-220"));

                Ui.Field<TextBox>(panel, "textBoxCalibPHORP10").Text = "215";
                Ui.AnswerDialog(() =>
                {
                    Ui.Click(panel, "buttonSetPHORP10_Click");
                    // On this panel the third point's box is textBoxCalibPHORP10, and its set
                    // writes the entered 215 to 0x0032.
                    Assert.True(standIn.WaitHolding(0x0032, 215));
                });
                Ui.AnswerDialog(() =>
                {
                    Ui.Click(panel, "buttonSetCalibPH7_Click");
                    // Here the pH 7 set writes the fixed value 0x7FFF to 0x0031; the PH10 and
                    // ORP10 panels write 0xFFFF.
                    Assert.True(standIn.WaitHolding(0x0031, 0x7FFF));
                });
            });
        }

        [Fact]
        public void OrpCalibrationIsReadAndWritten()
        {
            WithPanel((panel, standIn) =>
            {
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxOrpMeasuredMv") == "215"));
                // The seeded 50 is shown as "0.5", so the coefficient is kept in hundredths.
                Assert.Equal("0.5", Text(panel, "textBoxOrpTCompCoef"));
                Assert.Equal("220", Text(panel, "textBoxOrpStandardMv"));

                Ui.Field<TextBox>(panel, "textBoxOrpTCompCoef").Text = "0.59";
                // 0.59 is multiplied by 100 to give 59 in 0x0040.
                Ui.AnswerDialog(() => { Ui.Click(panel, "ButtonSetORPTCompCoef_Click"); Assert.True(standIn.WaitHolding(0x0040, 59)); });
                // A negative standard goes out as its 16-bit two's complement.
                Ui.Field<TextBox>(panel, "textBoxOrpStandardMv").Text = "-150";
                Ui.AnswerDialog(() => { Ui.Click(panel, "ButtonSetORPCalib_Click"); Assert.True(standIn.WaitHolding(0x0041, 65536 - 150)); });
                // The panel reads the standard back after writing, and the box must show the
                // signed -150 again.
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxOrpStandardMv") == "-150"));
            });
        }

        [Fact]
        public void FactoryResetAndRestartAreSent()
        {
            WithPanel((panel, standIn) =>
            {
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxOrpMeasuredMv") == "215"));
                // Factory reset writes 0xFFFF to 0x0050 and system restart writes 0xFFFF to
                // 0x0051, each behind its own confirmation dialog.
                Ui.AnswerDialog(() => { Ui.Click(panel, "ButtonResetFactory_Click"); Assert.True(standIn.WaitHolding(0x0050, 0xFFFF)); });
                Ui.AnswerDialog(() => { Ui.Click(panel, "ButtonResetSystem_Click"); Assert.True(standIn.WaitHolding(0x0051, 0xFFFF)); });
            });
        }

        [Fact]
        public void OutOfRangeOrpStandardIsRefusedAndNotWritten()
        {
            WithPanel((panel, standIn) =>
            {
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxOrpStandardMv") == "220"));
                Ui.Field<TextBox>(panel, "textBoxOrpStandardMv").Text = "2500";
                string dialog = Ui.AnswerDialog(() => Ui.Click(panel, "ButtonSetORPCalib_Click"));
                // The range message comes from this panel's own ResourcesPHORP10 table, not the
                // shared Resources.
                Assert.Contains(ResourcesPHORP10.ResourceManager.GetString("INFO_INPUT_VALUE_ERROR"), dialog);
                Ui.Pump(500);
                // After a half-second pump, 0x0041 must still hold the seeded 220, showing the
                // 2500 was never sent.
                Assert.Equal(220, standIn.Holding()[0x0041]);
            });
        }
    }
}
