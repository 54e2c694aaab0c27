/*
 * Checks the DigiGas CDF panel against a StandIn seeded by decimal register addresses, covering
 * readings, user configuration, calibration, RS-485, user tag and module information. WithPanel
 * waits, before any body runs, until the user tag and the CO2 reading are shown, so every test
 * starts after the initial reads. The Text, Set and SelectedValue helpers take any Control and
 * reach named fields. Write wraps one press of a set handler together with the wait for its
 * register.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.GUI.DigiGasCDF;
using Xunit;

namespace SensorOneSet.Tests
{
    public class DigiGasCDFTests
    {
        // Header 778/10, v1.2 / v2.3; calibrated block 0.., uncalibrated 16..; user config 32..;
        // calibration 48..51; async results 64..67; RS-485 512..; user tag 544..; module info 61440..
        static readonly string[] Seeds =
        {
            "--hr", "0x0210=778,10,0x0102,0x0203",
            "--hr", "0=412,2150,4500,1020",
            "--hr", "16=400,2100,4400,1000",
            "--hr", "32=0,50,0xFFEC,100,1",
            "--hr", "48=0,5000,3,2",
            "--hr", "64=0,1,0,0",
            "--hr", "512=1,3,0,0,1,0,10,5",
            "--hr", "544=0x4142,0x4344,0x4546,0x4748",
            "--hr", "61440=2024,0x0C1F,0x0E05,1234",
        };

        static void WithPanel(Action<UCDigiGasCDF, StandIn> body)
        {
            using (StandIn standIn = new StandIn(1, Seeds))
            {
                Ui.Run(() =>
                {
                    UCDigiGasCDF panel = new UCDigiGasCDF();
                    Form form = Ui.Show(panel);
                    try
                    {
                        Ui.Start(panel, standIn);
                        // The tag seed holds two ASCII characters per register, 0x4142 giving
                        // "AB", so "ABCDEFGH" means all four tag registers from 544 were read.
                        Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxSN") == "ABCDEFGH" && Text(panel, "textBoxMSVCO2") != ""));
                        body(panel, standIn);
                    }
                    finally
                    {
                        Ui.Close(form);
                    }
                });
            }
        }

        static string Text(Control panel, string name)
        {
            return Ui.Field<Control>(panel, name).Text;
        }

        static void Set(Control panel, string name, string text)
        {
            Ui.Field<Control>(panel, name).Text = text;
        }

        static object SelectedValue(Control panel, string name)
        {
            return Ui.Field<ComboBox>(panel, name).SelectedValue;
        }

        /// <summary>Presses handler, answers the message box of the reply, waits for the write.</summary>
        static void Write(Control panel, string handler, StandIn standIn, int address, int value)
        {
            Ui.AnswerDialog(() =>
            {
                Ui.Click(panel, handler);
                Assert.True(standIn.WaitHolding(address, value));
                // The pause after the wait keeps the press inside AnswerDialog while the message
                // box that follows the write appears.
                Ui.Pump(300);
            });
        }

        [Fact]
        public void StartShowsPolledMeasuredValues()
        {
            WithPanel((panel, standIn) =>
            {
                // Both blocks are scaled by 100 with trailing zeros dropped: calibrated 412, 2150,
                // 4500 and 1020 show as 4.12, 21.5, 45 and 10.2, and uncalibrated 400 and 2100 as
                // 4 and 21.
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxMSVCO2Calibed") == "4.12"));
                Assert.Equal("4", Text(panel, "textBoxMSVCO2"));
                Assert.Equal("21", Text(panel, "textBoxMSVTemp"));
                Assert.Equal("44", Text(panel, "textBoxMSVHumi"));
                Assert.Equal("10", Text(panel, "textBoxMSVDew"));
                Assert.Equal("21.5", Text(panel, "textBoxMSVTempCalibed"));
                Assert.Equal("45", Text(panel, "textBoxMSVHumiCalibed"));
                Assert.Equal("10.2", Text(panel, "textBoxMSVDewCalibed"));
            });
        }

        [Fact]
        public void DeviceAndModuleInfoAreRead()
        {
            WithPanel((panel, standIn) =>
            {
                Ui.Click(panel, "buttonGetDeviceInfo_Click");
                Ui.Click(panel, "buttonGetModInfo_Click");
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxDeviceSerNo") == "1234"));
                Assert.Equal(Constant.CONST_DEVICE_DIGIGASCDF + " Ver1.2 2.3", Text(panel, "textBoxDeviceInfo"));
                Assert.Equal("2024-12-31", Text(panel, "textBoxDeviceManuDate"));
                // 0x0C1F splits into month 12 and day 31, and 0x0E05 into hour 14 and minute 5;
                // the minute has no leading zero, giving "14:5".
                Assert.Equal("14:5", Text(panel, "textBoxDeviceManuTime"));
            });
        }

        [Fact]
        public void Rs485SettingsAreReadAndWritten()
        {
            WithPanel((panel, standIn) =>
            {
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxUsartResponseDelay") == "10"));
                Assert.Equal("1", Text(panel, "textBoxUsartAddress"));
                Assert.Equal(3, SelectedValue(panel, "comboBoxUsartBaudrate"));
                Assert.Equal("5", Text(panel, "textBoxUsartActiveOutputInterval"));

                Set(panel, "textBoxUsartResponseDelay", "20");
                Write(panel, "buttonSetUsart_Click", standIn, 518, 20);
                // Register 513 still holding 3 shows the unchanged baud index is written in the
                // same block as the delay at 518.
                Assert.Equal(3, standIn.Holding()[513]);
            });
        }

        [Fact]
        public void UserTagIsReadAndWritten()
        {
            WithPanel((panel, standIn) =>
            {
                Set(panel, "textBoxSN", "12345678");
                // "12345678" is packed two ASCII characters per register, first in the high byte:
                // "12" becomes 0x3132 at 544 and "78" 0x3738 at 547.
                Write(panel, "ButtonSetSN_Click", standIn, 544, 0x3132);
                Assert.Equal(0x3738, standIn.Holding()[547]);
            });
        }

        [Fact]
        public void SensorSettingsAreReadAndWritten()
        {
            WithPanel((panel, standIn) =>
            {
                // Offsets are scaled by 100 and signed: 0xFFEC is -20, shown as -0.2, 50 as 0.5
                // and 100 as 1; the byte order combo takes 1 from register 36.
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxTempOffset") == "-0.2"));
                Assert.Equal("0.5", Text(panel, "textBoxCO2Offset"));
                Assert.Equal("1", Text(panel, "textBoxHumiOffset"));
                Assert.Equal(1, SelectedValue(panel, "comboBoxFloatByteOrder"));

                Set(panel, "textBoxCO2Offset", "2.35");
                Set(panel, "textBoxTempOffset", "-2.35");
                Set(panel, "textBoxHumiOffset", "0.59");
                // -2.35 becomes -235, stored as 0x10000 - 235 = 0xFF15 in register 34; once it
                // arrives, 33 and 35 must hold 235 and 59 from the same write.
                Write(panel, "buttonSetSensorUserConfig_Click", standIn, 34, 0xFF15);
                Assert.Equal(235, standIn.Holding()[33]);
                Assert.Equal(59, standIn.Holding()[35]);
            });
        }

        [Fact]
        public void Co2CalibrationSettingsAreReadAndWritten()
        {
            WithPanel((panel, standIn) =>
            {
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxForceCalib") == "50"));
                Assert.Equal(0, SelectedValue(panel, "comboBoxAutoCalib"));
                Assert.Equal(3, SelectedValue(panel, "comboBoxGasType"));
                Assert.Equal(2, SelectedValue(panel, "comboBoxFilterType"));
                // The two async result registers are seeded 0 and 1, so the forced and automatic
                // calibration labels can only differ if each shows its own result.
                Assert.True(Ui.PumpUntil(() => Text(panel, "labelAsyncOpResultForceCalib") != Text(panel, "labelAsyncOpResultAutoCalib")));

                // A blank box (as Enter in it leaves it under Mono) is refused.
                foreach (string box in new[] { "AutoCalib", "GasType", "FilterType" })
                {
                    // Each box is cleared in turn and its set handler pressed, and the returned
                    // text must hold INFO_INPUT_ERROR; the boxes get values again below before
                    // their writes.
                    Ui.ClearSelection(panel, "comboBox" + box);
                    Assert.Contains(Com.DrasaRen.SensorOneSet.Properties.Resources.ResourceManager.GetString("INFO_INPUT_ERROR"),
                        Ui.AnswerDialog(() => Ui.Click(panel, "ButtonSet" + box + "_Click")));
                }

                // The button comes back on the UI thread.
                Button setAutoCalib = Ui.Field<Button>(panel, "buttonSetAutoCalib");
                int uiThread = Thread.CurrentThread.ManagedThreadId, enabledOn = 0;
                // The handler records the thread only when the button turns enabled again, so the
                // id seen comes from the point where a write finishes.
                setAutoCalib.EnabledChanged += (s, e) => { if (setAutoCalib.Enabled) enabledOn = Thread.CurrentThread.ManagedThreadId; };
                Ui.Field<ComboBox>(panel, "comboBoxAutoCalib").SelectedValue = 1;
                // Auto calibration 1 goes to 48, the forced value 2.35 as 235 to 49, gas type to
                // 50 and filter type to 51.
                Write(panel, "ButtonSetAutoCalib_Click", standIn, 48, 1);
                Set(panel, "textBoxForceCalib", "2.35");
                Write(panel, "ButtonSetForceCalib_Click", standIn, 49, 235);
                Ui.Field<ComboBox>(panel, "comboBoxGasType").SelectedValue = 1;
                Write(panel, "ButtonSetGasType_Click", standIn, 50, 1);
                Ui.Field<ComboBox>(panel, "comboBoxFilterType").SelectedValue = 1;
                Write(panel, "ButtonSetFilterType_Click", standIn, 51, 1);
                Assert.True(Ui.PumpUntil(() => enabledOn != 0));
                Assert.Equal(uiThread, enabledOn);
            });
        }

        [Fact]
        public void ForcedCalibrationOutOfRangeIsRefused()
        {
            WithPanel((panel, standIn) =>
            {
                Set(panel, "textBoxForceCalib", "150");
                // 150 is refused with a message containing "out of range", and 300 ms later
                // Holding() must still be empty.
                string shown = Ui.AnswerDialog(() => Ui.Click(panel, "ButtonSetForceCalib_Click"));
                Assert.Contains("out of range", shown);
                Ui.Pump(300);
                Assert.Empty(standIn.Holding());
            });
        }
    }
}
