/*
 * Exercises the linearity correction window, opened from the calibration window's btnLinear0, on a
 * simulated transducer. Tables reach the grid by pasting tab-separated text from the clipboard.
 * Single cells are filled by setting a value and raising the grid's end-edit handler. Clicks are
 * made by raising the grid's mouse handlers at a cell's centre. The tests send points to the
 * transducer and read back a coefficient, inspect the graph window, follow live readings as the
 * simulated pressure changes, check German number formatting, and check the message boxes for bad
 * input and a silent device.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;

namespace Xducer_Cal_Sled.Tests
{
    // The linearity correction window, opened with its button in the calibration window
    public class LinearityWindowTests
    {
        private static Form Lin()
        {
            return Ui.Find("FormLinearize");
        }

        /// <summary>
        /// A step that presses a button field of the linearity window, posted like every button
        /// press.
        /// </summary>
        private static Func<bool> Press(string field)
        {
            return () => { Ui.Press(Ui.Get<Button>(Lin(), field)); return true; };
        }

        private static DataGridView Grid()
        {
            return Ui.Get<DataGridView>(Lin(), "dgvGrid");
        }

        // Types a value into a grid cell as the user ends an edit; posted, as it may open a message box
        private static void TypeCell(int row, int column, string value)
        {
            DataGridView grid = Grid();
            // Posted because the end-edit handler may open a message box, whose modal loop must
            // not block the timer tick.
            grid.BeginInvoke((Action)(() =>
            {
                grid.Rows[row].Cells[column].Value = value;
                typeof(DataGridView).GetMethod("OnCellEndEdit", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(grid, new object[] { new DataGridViewCellEventArgs(column, row) });
            }));
        }

        // Clicks a grid cell with the mouse
        private static void ClickCell(int row, int column)
        {
            // The click lands at the centre of the cell as displayed, so the cell must be on
            // screen; OnMouseDown then OnMouseUp make one press and release.
            System.Drawing.Rectangle cell = Grid().GetCellDisplayRectangle(column, row, false);
            MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
            foreach (string name in new[] { "OnMouseDown", "OnMouseUp" })
                typeof(DataGridView).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Grid(), new object[] { click });
        }

        // A table as this desktop's clipboard carries it, with LF line ends
        private static string Lines(Func<int, string> line, int count)
        {
            // Rows are numbered from 0 and joined without a trailing line end; Lines(i => i + "\t"
            // + i, 3) gives "0\t0\n1\t1\n2\t2".
            return string.Join("\n", Enumerable.Range(0, count).Select(line));
        }

        private static Func<bool> Open()
        {
            return Ui.Do(() => Ui.Press(Ui.Get<Button>(Ui.Cal(), "btnLinear0")));
        }

        [Fact]
        public void PastedAsFoundValuesAreGraphedAndLoadedIntoTheTransducer()
        {
            using (Device device = new Device("old"))
            {
                string coefficient = null;
                int[] graph = null;
                double readingError = 0;
                bool logBack = false;
                // Eleven rows go to the clipboard, references 0 to 100 in steps of 10, each with
                // two readings 0.005 and 0.015 above it. Row 10's fifth column of 100.01 matches
                // the mean of 100.005 and 100.015. The coefficient kept is element 21 of the
                // comma-split LCC? reply.
                Ui.RunCal(device,
                    Open(),
                    Ui.Until(() => Lin() != null),
                    Ui.Do(() => Clipboard.SetText(Lines(i => (i * 10) + "\t" + (i * 10 + 0.005) + "\t" + (i * 10 + 0.015), 11))),
                    Press("btnPaste"),
                    Ui.Until(() => Grid().ColumnCount == 5 && (Grid().Rows[10].Cells[4].Value ?? "").ToString() == "100.01"),
                    Press("btnSendData"),
                    Ui.Answer("OK", "Completed loading linearity correction"),
                    Ui.Do(() => coefficient = Ui.Get<cTransducer>(Ui.Cal(), "dut").Talk("#*LCC?").Split(',')[21].Trim()),
                    Press("btnGraph"),
                    Ui.Until(() => Ui.Find("FormGraph") != null),
                    Ui.Do(() =>
                    {
                        Chart chart = ((FormGraph)Ui.Find("FormGraph")).chart;
                        // Captures the series count, the points in series 2 (one per pasted row),
                        // and the X axis maximum, which is the top reference of 100.
                        graph = new[] { chart.Series.Count, chart.Series[2].Points.Count, (int)chart.ChartAreas[0].AxisX.Maximum };
                        Ui.Find("FormGraph").Close();
                    }),
                    // an accuracy of the reading: the error in the pressure unit, as its band
                    Ui.Do(() => Ui.Get<cTransducer>(Ui.Cal(), "dut").sAccuracy = "0.05%RDG"),
                    Press("btnGraph"),
                    Ui.Until(() => Ui.Find("FormGraph") != null),
                    Ui.Do(() =>
                    {
                        // Point 5 is the row at 50, whose readings average 50.01, so an error of
                        // 0.01 in the pressure unit is expected there.
                        readingError = ((FormGraph)Ui.Find("FormGraph")).chart.Series[2].Points[5].Y;
                        Ui.Find("FormGraph").Close();
                    }),
                    Press("btnExit"),
                    Ui.Until(() => Lin() == null),
                    Ui.Do(() => logBack = Ui.Get<cLog>(Ui.Cal(), "log").txtBox == Ui.Get<TextBox>(Ui.Cal(), "txtLog")));
                Assert.Equal("LCC 21 -0.01", coefficient);
                Assert.Equal(new[] { 3, 11, 100 }, graph);
                Assert.Equal(0.01, readingError, 5);
                Assert.True(logBack);
            }
        }

        [Fact]
        public void LiveCalibrationTakesReadingsIntoTheGrid()
        {
            using (Device device = new Device("new"))
            {
                string[] cells = null;
                string coefficient = null;
                // With three points, column 2 of rows 0 and 2 is typed, and row 1 is taken live
                // once the reading shows the simulator's 50.01. After loading, the device is
                // disposed mid-run, and the using block's second Dispose is harmless.
                Ui.RunCal(device,
                    Open(),
                    Ui.Until(() => Lin() != null),
                    Ui.Do(() => Ui.Get<ComboBox>(Lin(), "comboBoxPts").Text = "3"),
                    Press("btnUpdateGrid"),
                    Ui.Answer("Yes", "All entered data will be lost"),
                    Ui.Until(() => Grid().Rows.Count == 3),
                    Ui.Do(() => { TypeCell(0, 2, "0.01"); TypeCell(2, 2, "100.01"); }),
                    // the newer set's reading has no address character: its minus sign stays
                    Ui.Do(() => { device.Apply(-0.02); Ui.Get<RadioButton>(Lin(), "rbLiveCal").Checked = true; }),
                    Ui.Until(() => Ui.Get<TextBox>(Lin(), "txtReading").Text != ""),
                    Ui.Do(() => Assert.Equal("-0.02000", Ui.Get<TextBox>(Lin(), "txtReading").Text)),
                    Ui.Do(() => device.Apply(50.01)),
                    Ui.Until(() => Ui.Get<TextBox>(Lin(), "txtReading").Text == "50.01000"),
                    // the target is clicked coming from the cell below it
                    Ui.Do(() => Grid().CurrentCell = Grid().Rows[2].Cells[2]),
                    Ui.Do(() => ClickCell(1, 2)),
                    Ui.Until(() => Ui.Get<Button>(Lin(), "btnTakeRdg").Enabled),
                    Press("btnTakeRdg"),
                    Ui.Until(() => (Grid().Rows[1].Cells[2].Value ?? "").ToString() != ""),
                    Ui.Do(() => cells = Enumerable.Range(0, 3).Select(i => Grid().Rows[i].Cells[2].Value.ToString()).ToArray()),
                    Press("btnSendData"),
                    Ui.Answer("OK", "Completed loading linearity correction"),
                    Ui.Do(() => coefficient = CalibrationTests.Ask("LIN_COEFF? 21")),
                    // no answer clears the reading, and the live reading goes on
                    Ui.Do(() => device.Dispose()),
                    Ui.Until(() => Ui.Get<TextBox>(Lin(), "txtReading").Text == ""),
                    Ui.Do(() => Assert.Null(Ui.Find("MessageBoxForm"))),
                    Ui.Do(() => Ui.Get<RadioButton>(Lin(), "rbAsFound").Checked = true),
                    Ui.Until(() => Ui.Get<TextBox>(Lin(), "txtReading").Text == ""),
                    Ui.Do(() => Ui.Get<ToolStripMenuItem>(Lin(), "backToolStripMenuItem").PerformClick()),
                    Ui.Until(() => Lin() == null));
                // Readings are compared as numbers parsed with invariant culture, not as the
                // grid's text.
                Assert.Equal(new[] { 0.01, 50.01, 100.01 }, cells.Select(c => double.Parse(c, System.Globalization.CultureInfo.InvariantCulture)));
                Assert.Equal(-0.01, double.Parse(coefficient, System.Globalization.CultureInfo.InvariantCulture), 9);
            }
        }

        [Fact]
        public void NewerSetInGermanShowsTheRangeAndReadingWithTheDecimalComma()
        {
            using (Device device = new Device("new"))
            {
                // The pressure is set before the run, so the first live reading shows it.
                device.Apply(25.02);
                string[] shown = null;
                // The setup callback selects the second language entry on the main window before
                // Calibrate is pressed.
                Ui.RunCal(device,
                    main => Ui.Get<ComboBox>(main, "comboLanguage").SelectedIndex = 1,
                    Open(),
                    Ui.Until(() => Lin() != null),
                    Ui.Do(() => Ui.Get<RadioButton>(Lin(), "rbLiveCal").Checked = true),
                    Ui.Until(() => Ui.Get<TextBox>(Lin(), "txtReading").Text != ""),
                    Ui.Do(() => shown = new[] { Ui.Get<TextBox>(Lin(), "txtMax").Text, Ui.Get<TextBox>(Lin(), "txtReading").Text }),
                    Press("btnExit"));
                // The range maximum of 100 and the 25.02 reading both show five decimals with a
                // comma.
                Assert.Equal(new[] { "100,00000", "25,02000" }, shown);
            }
        }

        [Fact]
        public void RefusesInvalidDataAndMissingPoints()
        {
            using (Device device = new Device("old"))
            {
                // Checked in turn: an empty clipboard, rows that are not numbers, a table whose
                // lowest reference is 10, a send with no points set, two middle-row values typed
                // into columns 1 and 2, and a send to a device disposed after a good paste.
                Ui.RunCal(device,
                    Open(),
                    Ui.Until(() => Lin() != null),
                    Ui.Do(() => Clipboard.Clear()),
                    Press("btnPaste"),
                    Ui.Answer("OK", "Could not retrieve data off the clipboard"),
                    Ui.Do(() => Clipboard.SetText(Lines(i => "a\tb", 3))),
                    Press("btnPaste"),
                    Ui.Answer("OK", "Invalid data on the clipboard."),
                    // a refused paste leaves none of the points pasted before
                    Ui.Do(() => Clipboard.SetText(Lines(i => (i * 50) + "\t" + (i * 50 + 0.01), 3))),
                    Press("btnPaste"),
                    Ui.Until(() => (Grid().Rows[2].Cells[2].Value ?? "").ToString() == "100.01"),
                    Ui.Do(() => Clipboard.SetText(Lines(i => (10 + i * 45) + "\t" + (10 + i * 45), 3))),
                    Press("btnPaste"),
                    Ui.Answer("OK", "Minimum pressure must be <= 5"),
                    Press("btnSendData"),
                    Ui.Answer("OK", "Please set all reference and actual pressures"),
                    Ui.Do(() => { TypeCell(1, 1, "50"); TypeCell(1, 2, "51"); }),
                    Ui.Answer("OK", "not differ"),
                    // a transducer that no longer answers is not reported as loaded
                    Ui.Do(() => Clipboard.SetText(Lines(i => (i * 50) + "\t" + (i * 50 + 0.01), 3))),
                    Press("btnPaste"),
                    Ui.Until(() => (Grid().Rows[2].Cells[2].Value ?? "").ToString() == "100.01"),
                    Ui.Do(() => device.Dispose()),
                    Press("btnSendData"),
                    Ui.Answer("OK", "Error loading linearity correction"),
                    Press("btnExit"));
            }
        }
    }
}
