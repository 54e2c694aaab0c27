/*
 * Checks the DAISY20 panel against a StandIn seeded with identity, RS-485, CO2 module,
 * parameter-type and reading registers. WithPanel creates the StandIn, passes it with the panel to
 * Ui.Start and runs one body, closing the form in a finally block. Readings and parameter types
 * are read from the DataGridView through Cell, other settings from named boxes through Text or
 * Ui.Field. Most tests wait for a seeded value before editing and then check the registers
 * written. The last test runs without any StandIn or Ui.Start and expects the panel to refuse a
 * read.
 */
using System;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSet.GUI.DAISY20;
using Com.DrasaRen.SensorOneSet.Properties;
using Xunit;

namespace SensorOneSet.Tests
{
    public class DAISY20Tests
    {
        // Identity (series 0x0609, type 20, hw 1.2, sw 2.1), module info (2024-12-31 14:30, SN 1234),
        // RS-485 (address 5, 9600, RTU, no parity, 8 bits, 1 stop bit, delay 10, interval 20),
        // CO2 module (periodic, 600 s, warm-up 60 s), parameter types 0..6 in register order, and
        // readings 23.45 °C, 67.89 %, -1.25 °C (0xFF83), 1013.2 mbar.
        static readonly string[] Seeds =
        {
            "--hr", "0x0210=0x0609,20,0x0102,0x0201", "--hr", "0xF000=2024,0x0C1F,0x0E1E,1234",
            "--hr", "0x0200=5,3,0,0,1,0,10,20", "--hr", "0x0400=1,600,60",
            "--hr", "0x0100=0,1,2,3,4,5,6", "--hr", "0x0000=2345,6789,0xFF83,10132",
        };

        static void WithPanel(Action<UCDAISY20, StandIn> body)
        {
            using (StandIn standIn = new StandIn(1, Seeds))
            {
                Ui.Run(() =>
                {
                    UCDAISY20 panel = new UCDAISY20();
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

        static string Text(UCDAISY20 panel, string name)
        {
            return Ui.Field<Control>(panel, name).Text;
        }

        /// <summary>
        /// Gives the raw cell Value; here column 1 is the parameter type, column 2 the reading text
        /// and column 3 the unit, one row per parameter register from 0x0100.
        /// </summary>
        static object Cell(UCDAISY20 panel, int row, int column)
        {
            return Ui.Field<DataGridView>(panel, "dataGridView").Rows[row].Cells[column].Value;
        }

        [Fact]
        public void StartPollsTheMeasuredValues()
        {
            WithPanel((panel, standIn) =>
            {
                // Row 3 is the last reading, so it is awaited; 10132 shows as 1013.2, while 2345
                // shows as 23.45 and the signed 0xFF83 (-125) as -1.25.
                Assert.True(Ui.PumpUntil(() => "1013.2".Equals(Cell(panel, 3, 2))));
                Assert.Equal("23.45", Cell(panel, 0, 2));
                Assert.Equal("67.89", Cell(panel, 1, 2));
                Assert.Equal("-1.25", Cell(panel, 2, 2));
                Assert.Equal("mbar", Cell(panel, 3, 3));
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
                // The new baud index 4 at 0x0201 shows the combo box goes out in the same write as
                // the delay awaited at 0x0206.
                Assert.Equal(4, standIn.Holding()[0x0201]);
            });
        }

        [Fact]
        public void DeviceAndModuleInformationButtonsReadTheirOwnRegisters()
        {
            WithPanel((panel, standIn) =>
            {
                // Both boxes are filled by the initial reads first; each is then cleared so only
                // its own button's read can refill it.
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxDeviceInfo") != "" && Text(panel, "textBoxDeviceSerNo") != ""));
                Ui.Field<TextBox>(panel, "textBoxDeviceInfo").Text = "";
                Ui.Field<Button>(panel, "buttonGetDeviceInfo").PerformClick();
                // The version comes from hw 0x0102 and sw 0x0201, each shown as high byte dot low
                // byte.
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxDeviceInfo") == "DAISY20 Ver1.2 2.1"));

                Ui.Field<TextBox>(panel, "textBoxDeviceSerNo").Text = "";
                Ui.Field<Button>(panel, "buttonGetModInfo").PerformClick();
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxDeviceSerNo") == "1234"));
                Assert.Equal("2024-12-31", Text(panel, "textBoxDeviceManuDate"));
                Assert.Equal("14:30", Text(panel, "textBoxDeviceManuTime"));
            });
        }

        [Fact]
        public void Co2ModuleSettingsAreReadAndWritten()
        {
            WithPanel((panel, standIn) =>
            {
                // Period 600 and warm-up 60 come from 0x0401 and 0x0402; mode 1 from 0x0400 picks
                // the combo item whose value is 1.
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxCO2ConfigWorkPeriod") == "600"));
                Assert.Equal("60", Text(panel, "textBoxCO2ConfigWorkPrepare"));
                Assert.Equal(1, Ui.Field<ComboBox>(panel, "comboBoxCO2ConfigWorkMode").SelectedValue);

                Ui.Field<TextBox>(panel, "textBoxCO2ConfigWorkPeriod").Text = "3600";
                Ui.Field<TextBox>(panel, "textBoxCO2ConfigWorkPrepare").Text = "20";
                Ui.AnswerDialog(() =>
                {
                    Ui.Click(panel, "buttonSetCO2Config_Click");
                    Assert.True(standIn.WaitHolding(0x0401, 3600));
                });
                // Once the period 3600 reaches 0x0401, 0x0402 must hold 20, so both boxes go out
                // in one write.
                Assert.Equal(20, standIn.Holding()[0x0402]);
            });
        }

        [Fact]
        public void ParameterTypesAreReadAndWritten()
        {
            WithPanel((panel, standIn) =>
            {
                // Row 6 holds type 6 only once the last type register, 0x0106, has reached the
                // grid.
                Assert.True(Ui.PumpUntil(() => Equals(Cell(panel, 6, 1), 6)));
                // As a user does: the type cell is entered, left as it is or changed, and still being
                // edited when Write is pressed.
                DataGridView grid = Ui.Field<DataGridView>(panel, "dataGridView");
                grid.CurrentCell = grid.Rows[6].Cells[1];
                grid.BeginEdit(true);
                Ui.AnswerDialog(() =>
                {
                    Ui.Field<Button>(panel, "buttonSetParamTypes").PerformClick();
                    // The first press writes the unchanged 6 from the cell still in edit mode.
                    Assert.True(standIn.WaitHolding(0x0106, 6));
                });
                ((ComboBox)grid.EditingControl).SelectedValue = 3;
                Ui.AnswerDialog(() =>
                {
                    Ui.Field<Button>(panel, "buttonSetParamTypes").PerformClick();
                    // The second press must write the 3 set in the editing combo box, so a pending
                    // edit is taken before sending.
                    Assert.True(standIn.WaitHolding(0x0106, 3));
                });
                // 0x0105 holding 5 shows the unedited row goes out in the same write.
                Assert.Equal(5, standIn.Holding()[0x0105]);
            });
        }

        [Fact]
        public void TooShortCo2PeriodIsRefusedAndNotWritten()
        {
            WithPanel((panel, standIn) =>
            {
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxCO2ConfigWorkPeriod") == "600"));
                // 119 is refused with VALIDATE_CO2_WORKING_INTERVAL, and 500 ms later Holding()
                // must still be empty.
                Ui.Field<TextBox>(panel, "textBoxCO2ConfigWorkPeriod").Text = "119";
                string dialog = Ui.AnswerDialog(() => Ui.Click(panel, "buttonSetCO2Config_Click"));
                Assert.Contains(Resources.ResourceManager.GetString("VALIDATE_CO2_WORKING_INTERVAL"), dialog);
                Ui.Pump(500);
                Assert.Empty(standIn.Holding());
            });
        }

        [Fact]
        public void Co2ConfigReadBeforeStartSaysCommunicationIsNotStarted()
        {
            Ui.Run(() =>
            {
                // The panel is shown but never passed to Ui.Start, so pressing the read handler
                // must produce the INFO_COMM_NOT_STARTED text instead of any read.
                UCDAISY20 panel = new UCDAISY20();
                Form form = Ui.Show(panel);
                try
                {
                    string dialog = Ui.AnswerDialog(() => Ui.Click(panel, "buttonGetCO2Config_Click"));
                    Assert.Contains(Resources.INFO_COMM_NOT_STARTED, dialog);
                }
                finally
                {
                    Ui.Close(form);
                }
            });
        }
    }
}
