/*
 * Checks the DAISY10 panel against a StandIn seeded with identity, RS-485, radio, parameter-type
 * and reading registers. WithPanel creates the StandIn, passes it with the panel to Ui.Start and
 * runs one body, closing the form in a finally block. Readings and parameter types land in one
 * DataGridView, read through Cell, while the other settings land in named text and combo boxes
 * read through Text or Ui.Field. Each test waits for a seeded value to appear before editing, then
 * presses a handler and checks the registers written, or for refused input the message text and an
 * empty Holding().
 */
using System;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSet.GUI.DAISY10;
using Com.DrasaRen.SensorOneSet.Properties;
using Xunit;

namespace SensorOneSet.Tests
{
    public class DAISY10Tests
    {
        // Identity (series 0x0609, type 10, hw 1.2, sw 2.1), module info (2024-12-31 14:30, SN 1234),
        // RS-485 (address 5, 9600, RTU, no parity, 8 bits, 1 stop bit, delay 10, interval 20),
        // radio (sync 0x12, address 5, channel 100, power 18, SF 9, BW 8, CR 2, preamble 8),
        // last packet RSSI -70 dBm and SNR 9 dB, parameter types 0..16 in register order, and
        // readings 23.45 °C, 67.89 %, -1.25 °C (0xFF83), 1013.2 mbar.
        static readonly string[] Seeds =
        {
            "--hr", "0x0210=0x0609,10,0x0102,0x0201", "--hr", "0xF000=2024,0x0C1F,0x0E1E,1234",
            "--hr", "0x0200=5,3,0,0,1,0,10,20", "--hr", "0x0300=0x12,5,100,18,9,8,2,8",
            "--hr", "0x0220=0xFFBA,9", "--hr", "0x0100=0,1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16",
            "--hr", "0x0000=2345,6789,0xFF83,10132",
        };

        static void WithPanel(Action<UCDAISY10, StandIn> body)
        {
            using (StandIn standIn = new StandIn(1, Seeds))
            {
                Ui.Run(() =>
                {
                    UCDAISY10 panel = new UCDAISY10();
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

        static string Text(UCDAISY10 panel, string name)
        {
            return Ui.Field<Control>(panel, name).Text;
        }

        /// <summary>
        /// Returns the cell's Value object, so comparisons use Equals or a string; as used here,
        /// column 1 holds the parameter type, column 2 the reading text and column 3 the unit, one
        /// row per parameter.
        /// </summary>
        static object Cell(UCDAISY10 panel, int row, int column)
        {
            return Ui.Field<DataGridView>(panel, "dataGridView").Rows[row].Cells[column].Value;
        }

        [Fact]
        public void StartPollsTheMeasuredValuesAndRadioStatus()
        {
            WithPanel((panel, standIn) =>
            {
                // Row 3 holds the last of the four readings, so it is awaited first; its 10132
                // shows as 1013.2 while row 0's 2345 shows as 23.45, and row 2's 0xFF83 is taken
                // as signed -125, giving -1.25.
                Assert.True(Ui.PumpUntil(() => "1013.2".Equals(Cell(panel, 3, 2))));
                Assert.Equal("23.45", Cell(panel, 0, 2));
                Assert.Equal("67.89", Cell(panel, 1, 2));
                Assert.Equal("-1.25", Cell(panel, 2, 2));
                Assert.Equal("mbar", Cell(panel, 3, 3));
                // RSSI and SNR are awaited on their own as they come from registers 0x0220 and
                // 0x0221; 0xFFBA read as signed is -70.
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxRSSIPkt") == "-70"));
                Assert.Equal("9", Text(panel, "textBoxSNRPkt"));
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
                // 0x0201 holding the new baud index 4 shows it goes out in the same write as the
                // delay awaited at 0x0206.
                Assert.Equal(4, standIn.Holding()[0x0201]);
            });
        }

        [Fact]
        public void DeviceAndModuleInformationButtonsReadTheirOwnRegisters()
        {
            WithPanel((panel, standIn) =>
            {
                // Both boxes are filled by the initial reads first, so clearing one and pressing
                // its button shows that button reads again.
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxDeviceInfo") != "" && Text(panel, "textBoxDeviceSerNo") != ""));
                Ui.Field<TextBox>(panel, "textBoxDeviceInfo").Text = "";
                Ui.Field<Button>(panel, "buttonGetDeviceInfo").PerformClick();
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxDeviceInfo") == "DAISY10 Ver1.2 2.1"));

                Ui.Field<TextBox>(panel, "textBoxDeviceSerNo").Text = "";
                Ui.Field<Button>(panel, "buttonGetModInfo").PerformClick();
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxDeviceSerNo") == "1234"));
                Assert.Equal("2024-12-31", Text(panel, "textBoxDeviceManuDate"));
                Assert.Equal("14:30", Text(panel, "textBoxDeviceManuTime"));
            });
        }

        [Fact]
        public void RadioSettingsAreReadAndWritten()
        {
            WithPanel((panel, standIn) =>
            {
                ComboBox address = Ui.Field<ComboBox>(panel, "comboBoxRadioAddress");
                // SelectedValue is a boxed object, so Equals compares it with 5; address,
                // frequency and preamble come from 0x0301, 0x0302 and 0x0307 of the radio seed.
                Assert.True(Ui.PumpUntil(() => Equals(address.SelectedValue, 5)));
                Assert.Equal(100, Ui.Field<ComboBox>(panel, "comboBoxRadioRfFreq").SelectedValue);
                Assert.Equal(8, Ui.Field<ComboBox>(panel, "comboBoxRadioPktPreambleLen").SelectedValue);

                address.SelectedValue = 7;
                Ui.AnswerDialog(() =>
                {
                    Ui.Click(panel, "buttonSetRadioCfg_Click");
                    Assert.True(standIn.WaitHolding(0x0301, 7));
                });
                // 0x0300 still receiving 0x12 shows the unchanged sync word is written together
                // with the new address.
                Assert.Equal(0x12, standIn.Holding()[0x0300]);
            });
        }

        [Fact]
        public void ParameterTypesAreReadAndWritten()
        {
            WithPanel((panel, standIn) =>
            {
                // Row 16 holds type 16 only once the last type register, 0x0110, has reached the
                // grid.
                Assert.True(Ui.PumpUntil(() => Equals(Cell(panel, 16, 1), 16)));
                // As a user does: the type cell is entered, left as it is or changed, and still being
                // edited when Write is pressed.
                DataGridView grid = Ui.Field<DataGridView>(panel, "dataGridView");
                grid.CurrentCell = grid.Rows[16].Cells[1];
                grid.BeginEdit(true);
                Ui.AnswerDialog(() =>
                {
                    Ui.Field<Button>(panel, "buttonSetParamTypes").PerformClick();
                    // The first press must write the cell's unchanged 16 even though the cell is
                    // still in edit mode.
                    Assert.True(standIn.WaitHolding(0x0110, 16));
                });
                ((ComboBox)grid.EditingControl).SelectedValue = 9;
                Ui.AnswerDialog(() =>
                {
                    Ui.Field<Button>(panel, "buttonSetParamTypes").PerformClick();
                    // After the editing combo box is set to 9 without leaving the cell, the press
                    // must write 9, so the pending edit is taken before the values are sent.
                    Assert.True(standIn.WaitHolding(0x0110, 9));
                });
                // 0x010F holding 15 shows row 15 is written in the same block as row 16.
                Assert.Equal(15, standIn.Holding()[0x010F]);
            });
        }

        [Fact]
        public void TooLongResponseDelayIsRefusedAndNotWritten()
        {
            WithPanel((panel, standIn) =>
            {
                Assert.True(Ui.PumpUntil(() => Text(panel, "textBoxUsartResponseDelay") == "10"));
                // 300 is refused with VALIDATE_RESPONSEDELAY, and 500 ms later Holding() must
                // still be empty.
                Ui.Field<TextBox>(panel, "textBoxUsartResponseDelay").Text = "300";
                string dialog = Ui.AnswerDialog(() => Ui.Click(panel, "buttonSetUsart_Click"));
                Assert.Contains(Resources.VALIDATE_RESPONSEDELAY, dialog);
                Ui.Pump(500);
                Assert.Empty(standIn.Holding());
            });
        }
    }
}
