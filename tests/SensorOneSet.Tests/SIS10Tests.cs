using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSet.GUI.SIS10;
using Com.DrasaRen.SensorOneSet.Properties;
using Xunit;

namespace SensorOneSet.Tests
{
    public class SIS10Tests
    {
        // Identity (series 801, type 10, hw 1.2, sw 2.1), module info (2024-12-31 14:30, SN 1234),
        // RS-485 (address 5, 9600, RTU, no parity, 8 bits, 1 stop bit, delay 10, interval 20),
        // readings (23.45 ℃, VWC 30.5 %, EC 1200 uS/cm, salinity 800 mg/L, N 40, P 25, K 60,
        // permittivity 23.5), soil type clay in ℉, the VWC curve breakpoints 5, 10, 20, 30, 40 and
        // its first coefficient 1.5 (float 0x3FC00000, low word first).
        static readonly string[] Seeds =
        {
            "--hr", "0x0210=801,10,0x0102,0x0201", "--hr", "0xF000=2024,0x0C1F,0x0E1E,1234",
            "--hr", "0x0200=5,3,0,0,1,0,10,20", "--hr", "0=2345,3050,1200,800,40,25,60,2350",
            "--hr", "0x20=2,1", "--hr", "0x60=500,1000,2000,3000,4000", "--hr", "0x70=0,0x3FC0",
        };

        static void WithPanel(Action<UCSIS10, StandIn> body)
        {
            using (StandIn standIn = new StandIn(1, Seeds))
            {
                Ui.Run(() =>
                {
                    UCSIS10 panel = new UCSIS10();
                    Form form = Ui.Show(panel);
                    try
                    {
                        // Starting communication here means the first read of every group is
                        // already under way when the test body begins.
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

        static string Text(UCSIS10 panel, string name)
        {
            return Ui.Field<Control>(panel, name).Text;
        }

        [Fact]
        public void StartPollsTheMeasuredValues()
        {
            WithPanel((panel, standIn) =>
            {
                // 2345 / 100 gives "23.45"; 3050 and 2350 also become "30.5" and "23.5" with the
                // trailing zero dropped.
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxMSVTemp") == "23.45"));
                Assert.Equal("30.5", Text(panel, "textBoxVWC"));
                Assert.Equal("1200", Text(panel, "textBoxECTempCalibed"));
                // The EC unit label is checked too, because the panel sets it alongside the value.
                Assert.Equal("uS/cm", Text(panel, "labelECUnit"));
                Assert.Equal("800", Text(panel, "textBoxSalt"));
                Assert.Equal(new[] { "40", "25", "60" }, new[] { Text(panel, "textBoxN"), Text(panel, "textBoxP"), Text(panel, "textBoxK") });
                Assert.Equal("23.5", Text(panel, "textBoxEpsilon"));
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
        public void DeviceAndModuleInformationAreShown()
        {
            WithPanel((panel, standIn) =>
            {
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxDeviceInfo") != "" && Text(panel, "textBoxDeviceSerNo") != ""));
                Assert.Equal("SIS10 Ver1.2 2.1", Text(panel, "textBoxDeviceInfo"));
                Assert.Equal("2024-12-31", Text(panel, "textBoxDeviceManuDate"));
                Assert.Equal("14:30", Text(panel, "textBoxDeviceManuTime"));
                Assert.Equal("1234", Text(panel, "textBoxDeviceSerNo"));
            });
        }

        [Fact]
        public void SoilTypeAndTemperatureUnitAreReadAndWritten()
        {
            WithPanel((panel, standIn) =>
            {
                ComboBox soilType = Ui.Field<ComboBox>(panel, "comboBoxSoilType");
                Assert.True(Ui.PumpUntil(() => Equals(soilType.SelectedValue, 2)));
                // The temperature unit shows 1 from 0x21, read in the same pass as the soil type.
                Assert.Equal(1, Ui.Field<ComboBox>(panel, "comboBoxTempUnit").SelectedValue);

                soilType.SelectedValue = 3;
                Ui.AnswerDialog(() =>
                {
                    Ui.Click(panel, "buttonSetSoilType_Click");
                    Assert.True(standIn.WaitHolding(0x20, 3));
                });
                // The soil type set writes 0x20 and 0x21 together; the unit must stay 1, and 0x22
                // must remain untouched.
                Assert.Equal(1, standIn.Holding()[0x21]);
                Assert.False(standIn.Holding().ContainsKey(0x22));
                // A blank box (as Enter in it leaves it under Mono) is refused.
                Ui.ClearSelection(panel, "comboBoxSoilType");
                Assert.Contains(Resources.ResourceManager.GetString("INFO_INPUT_ERROR"), Ui.AnswerDialog(() => Ui.Click(panel, "buttonSetSoilType_Click")));
            });
        }

        [Fact]
        public void VwcCurveIsReadAndWritten()
        {
            WithPanel((panel, standIn) =>
            {
                // Both the last breakpoint and the first coefficient are awaited, because they
                // come from different register blocks.
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxEpsilonCalibSeg4") == "40" && Text(panel, "textBoxEpCalibSeg01Coff0") == "1.5"));
                Assert.Equal("5", Text(panel, "textBoxEpsilonCalibSeg0"));
                // Coefficients with no seeded registers read as 0 and show "0".
                Assert.Equal("0", Text(panel, "textBoxEpCalibSeg34Coff3"));

                Ui.Field<TextBox>(panel, "textBoxEpsilonCalibSeg4").Text = "50.3";
                Ui.Field<TextBox>(panel, "textBoxEpCalibSeg01Coff0").Text = "2.5";
                Dialogs.AnswerAll(() =>
                {
                    Ui.Click(panel, "buttonSetVWCUDF_Click");
                    // 50.3 × 100 = 5030 lands in 0x64, the fifth breakpoint register.
                    Assert.True(standIn.WaitHolding(0x64, 5030));
                    // 2.5 is float 0x40200000, so its high word 0x4020 goes to 0x71 with the low
                    // word first at 0x70.
                    Assert.True(standIn.WaitHolding(0x71, 0x4020));
                });
                // The untouched first breakpoint is written back unchanged, as 500.
                Assert.Equal(500, standIn.Holding()[0x60]);
            });
        }

        [Fact]
        public void BreakpointsOutOfOrderAreRefusedAndNotWritten()
        {
            WithPanel((panel, standIn) =>
            {
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxEpsilonCalibSeg1") == "10"));
                Ui.Field<TextBox>(panel, "textBoxEpsilonCalibSeg0").Text = "15";
                // Setting the first breakpoint to 15 puts it above the second (10). The extra 1.5
                // s pump lets any write that slipped through arrive before the check.
                string shown = Dialogs.AnswerAll(() => { Ui.Click(panel, "buttonSetVWCUDF_Click"); Ui.Pump(1500); });
                Assert.Contains(ResourcesSIS10.ResourceManager.GetString("VALIDATE_SEGMENT_DISORDER"), shown);
                // Neither the refused boundaries nor the coefficients of that table are written.
                Assert.Empty(standIn.Holding());
            });
        }
    }

    /// <summary>For jobs whose one click answers with more than one message box.</summary>
    internal static class Dialogs
    {
        /// <summary>Runs act and answers every dialog that opens meanwhile; returns their texts.</summary>
        public static string AnswerAll(Action act)
        {
            // Forms already open are recorded first so that only boxes raised during act are
            // answered.
            var seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            string texts = "";
            // A Windows Forms timer ticks on the UI thread, and it also ticks while a modal box
            // runs its own message loop; this is what lets it close boxes that would otherwise
            // block act.
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!seen.Contains(f) && f.Visible)
                    {
                        seen.Add(f);
                        // The box's text is read from its non-public string fields and joined with
                        // "|", so callers can match resource texts with Contains.
                        foreach (var field in f.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic))
                        {
                            if (field.FieldType == typeof(string)) texts += field.GetValue(f) + "|";
                        }
                        // Setting OK before closing gives the dialog a result, so the panel
                        // continues as if the user had confirmed.
                        f.DialogResult = DialogResult.OK;
                        f.Close();
                    }
                }
            };
            timer.Start();
            try
            {
                act();
                // The half-second pump after act catches boxes that open only once a late reply
                // arrives.
                Ui.Pump(500);
            }
            finally
            {
                // The timer is stopped and disposed even if act throws, so it cannot close forms
                // in later tests.
                timer.Stop();
                timer.Dispose();
            }
            return texts;
        }
    }
}
