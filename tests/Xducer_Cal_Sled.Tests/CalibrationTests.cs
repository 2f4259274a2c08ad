/*
 * Runs the calibration window against a Device in the older or the newer command dialect, and
 * checks both what the window shows and what the transducer then holds. Each test passes a Device
 * and a list of steps to Ui.RunCal. Each test asserts only after RunCal returns, on values the
 * steps copied into locals. Those locals mostly start at values that would fail if the step never
 * ran. Ask and AskNumber query through the window's own dut, and expected values are written in
 * each dialect's reply format.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Xducer_Cal_Sled.Tests
{
    // The calibration window, one test for each of its tasks, through the program as Program starts it
    public class CalibrationTests
    {
        // Asks the transducer with the program's own dut.Talk; the older set's reply is its last token
        public static string Ask(string command)
        {
            cTransducer dut = Ui.Get<cTransducer>(Ui.Cal(), "dut");
            // The newer set gets the transducer's own CmdHeader. The older set is addressed as '#'
            // plus its current address, so once a test changes the address to 5 its queries go out
            // as '#5...'.
            string header = dut.NewXdu ? dut.CmdHeader : "#" + dut.GetAddress();
            string reply = dut.Talk(header + command).Trim();
            // For example, an older reply '5 DKD CERT 42' would come back as just '42'.
            return dut.NewXdu ? reply : reply.Split(' ').Last();
        }

        public static double AskNumber(string command)
        {
            // Parsed invariantly so that a test which switches the thread culture to one with a
            // decimal comma still reads the transducer's '.' replies, e.g. '1.01' as 1.01.
            return double.Parse(Ask(command), CultureInfo.InvariantCulture);
        }

        public static string Text(string field)
        {
            return Ui.Get<Control>(Ui.Cal(), field).Text;
        }

        [Theory]
        [InlineData("old", "dual", "Channel A", "261201")]
        [InlineData("new", "tds", "Turndown 1", "26,12,01")]
        public void ShowsTheTransducerOnEachTab(string dialect, string type, string firstTab, string calDate)
        {
            using (Device device = new Device(dialect, type))
            {
                string[] first = null, second = null;
                string mask = null, commandSet = null, address = null;
                Ui.RunCal(device,
                    Ui.Do(() =>
                    {
                        first = new[] { Text("ChannelA"), Text("txtSN0"), Text("txtMD0"), Text("txtVer0"), Text("txtAdd0"), Text("txtDOC0"),
                            Text("txtType0"), Text("comboUnits0"), Text("txtMax0"), Text("txtCS0"), Text("txtFL0"), Text("txtAccStr0"),
                            Ui.Get<Button>(Ui.Cal(), "btnLinear0").Enabled.ToString() };
                        if (dialect == "new")
                        {
                            // Output mask and command set are asked only of the newer set. Both
                            // must read 0 while the window is open, against 3 and 1 once it has
                            // closed in the last test.
                            mask = Ask("OUTPUT_MASK?");
                            commandSet = Ask("cmd_set?");
                        }
                        // Moves the first channel from address '*', as first shown, to 5. The
                        // later read of txtAdd0 after returning to tab 0 expects the 5 the
                        // transducer now holds.
                        Ui.Enter(Ui.Get<TextBox>(Ui.Cal(), "txtAdd0"), "5");
                    }),
                    Ui.Until(() => Ui.Get<cTransducer>(Ui.Cal(), "dut").GetAddress() == "5"),
                    Ui.Do(() => Ui.Get<TabControl>(Ui.Cal(), "tabControl1").SelectedIndex = 1),
                    Ui.Until(() => Text("txtSN1") != ""),
                    Ui.Do(() => second = new[] { Text("txtSN1"), Text("txtMax1") }),
                    // the first tab is read again from the transducer, at the address it now has
                    Ui.Do(() => Ui.Get<TabControl>(Ui.Cal(), "tabControl1").SelectedIndex = 0),
                    Ui.Do(() => address = Text("txtAdd0")));

                // The newer set shows range and span with five decimals and writes the date as
                // comma-separated pairs. The first tab is named after the type: 'Channel A' for a
                // dual, 'Turndown 1' for a tds.
                Assert.Equal(new[] { firstTab, "1234567", "CPT6180", "1.16", "*", calDate, "G", "1: PSI",
                    dialect == "new" ? "100.00000" : "100", dialect == "new" ? "1.00000" : "1", "90", "0.01%FS", "True" }, first);
                // The second channel has its own serial number and a range of 10, against the
                // first channel's 100.
                Assert.Equal("1234568", second[0]);
                Assert.Equal(10, double.Parse(second[1], CultureInfo.InvariantCulture));
                Assert.Equal("5", address);
                if (dialect == "new")
                {
                    Assert.Equal("0", mask);
                    Assert.Equal("0", commandSet);
                }
            }
        }

        [Theory]
        [InlineData("old")]
        [InlineData("new")]
        public void ShowsTheLiveReading(string dialect)
        {
            using (Device device = new Device(dialect))
            {
                device.Apply(50);
                string reading = null;
                Ui.RunCal(device,
                    Ui.Until(() => (reading = Text("txtReading")) != "0.00000" && reading != ""));
                Assert.Equal("50.00000", reading);
            }
        }

        [Theory]
        [InlineData("old", "ZC?")]
        [InlineData("new", "ZERO?")]
        public void ZeroCalibrationStoresTheOffset(string dialect, string zeroQuery)
        {
            using (Device device = new Device(dialect))
            {
                device.Apply(0.5);
                // A reading of 0.5 declared as a true 0 gives a zero offset of −0.5. The local
                // starts at 1 so that a query which never ran fails the assert.
                double zero = 1;
                Ui.RunCal(device,
                    Ui.Press("btnZero0"),
                    Ui.Numeric("0"),
                    Ui.Until(() => Text("txtCZ0") != "0" && Text("txtCZ0") != "0.00000"),
                    Ui.Do(() => zero = AskNumber(zeroQuery)));
                Assert.Equal(-0.5, zero, 6);
            }
        }

        [Theory]
        [InlineData("old", "SC?")]
        [InlineData("new", "SPAN?")]
        public void SpanCalibrationStoresTheSpan(string dialect, string spanQuery)
        {
            using (Device device = new Device(dialect))
            {
                device.Apply(50);
                // A reading of 50 declared as a true 50.5 gives a span of 50.5 / 50 = 1.01, whose
                // leading digits the condition on txtCS0 looks for.
                double span = 0;
                Ui.RunCal(device,
                    Ui.Press("btnSpan0"),
                    Ui.Numeric("50.5"),
                    Ui.Until(() => Text("txtCS0").StartsWith("1.01")),
                    Ui.Do(() => span = AskNumber(spanQuery)));
                Assert.Equal(1.01, span, 6);
            }
        }

        [Theory]
        [InlineData("old", "ZC?", "SC?")]
        [InlineData("new", "ZERO?", "SPAN?")]
        public void TwoPointCalibrationStoresZeroAndSpan(string dialect, string zeroQuery, string spanQuery)
        {
            using (Device device = new Device(dialect))
            {
                device.Apply(1);
                double zero = 0, span = 0;
                Ui.RunCal(device,
                    Ui.Press("btn2pt0"),
                    Ui.Numeric("0"),
                    Ui.Numeric("100", () => device.Apply(99)),
                    Ui.Until(() => Text("txtCS0").StartsWith("1.02")),
                    Ui.Do(() => { zero = AskNumber(zeroQuery); span = AskNumber(spanQuery); }));
                // Readings of 1 at a true 0 and 99 at a true 100 give span 100 / (99 − 1) = 100/98
                // ≈ 1.0204 and zero −1 × 100/98. Then span × reading + zero maps 1 to 0 and 99 to
                // 100. The 99 comes from the lambda given with the 100.
                Assert.Equal(100.0 / 98.0, span, 6);
                Assert.Equal(-100.0 / 98.0, zero, 6);
            }
        }

        // Readings within range but unsteady get the question on their deviation before anything is written
        [Fact]
        public void TwoPointCalibrationAsksAboutUnsteadyReadings()
        {
            using (Device device = new Device("new"))
            {
                int flip = 0;
                double zero = 1;
                // The Timer constructor that takes only a callback leaves the timer stopped until
                // Change(0, 30) starts it. Each tick then flips the applied value: flip 1 gives
                // 0.2, flip 2 gives 0, and so on.
                using (System.Threading.Timer noise = new System.Threading.Timer(s => device.Apply(++flip % 2 * 0.2)))
                {
                    Ui.RunCal(device,
                        Ui.Press("btn2pt0"),
                        Ui.Numeric("0", () => noise.Change(0, 30)),
                        Ui.Answer("No", "The standard deviation of the transducer readings is larger than 0.01%"),
                        Ui.Do(() => zero = AskNumber("ZERO?")));
                }
                // Answering No to the deviation question must leave the stored zero at 0. The
                // local starts at 1 so that a skipped query fails.
                Assert.Equal(0, zero);
            }
        }

        [Theory]
        [InlineData("old", "ZC 0.3", "SC 1.2", "LCC 3 35", "LCC?", "")]
        [InlineData("new", "CAL_ZERO 0.3", "CAL_SPAN 1.2", "CAL_LIN_COEFF 3,35", "LIN_COEFF? 3", "")]
        [InlineData("new", "CAL_ZERO 0.3", "CAL_SPAN 1.2", "CAL_LIN_COEFF 3,35", "LIN_COEFF? 3", "de-DE")]
        public void RestoresTheFactoryCalibration(string dialect, string zero, string span, string coefficient, string coefficientQuery, string culture)
        {
            // the PC's culture, which may write a decimal comma
            CultureInfo.DefaultThreadCurrentCulture = culture == "" ? null : new CultureInfo(culture);
            using (Device device = new Device(dialect))
            {
                string[] stored = null;
                string max = null;
                // The zero, span and third linear coefficient are first moved off their factory
                // values, to 0.3, 1.2 and 35, so the restore has something to undo.
                Ui.RunCal(device,
                    Ui.Do(() => { max = Text("txtMax0"); Ask(zero); Ask(span); Ask(coefficient); }),
                    Ui.Press("btnRestore0"),
                    Ui.Answer("OK", "Restored Factory Cal successfully"),
                    Ui.Do(() => stored = new[] { Ask(dialect == "new" ? "ZERO?" : "ZC?"), Ask(dialect == "new" ? "SPAN?" : "SC?"),
                        dialect == "new" ? Ask(coefficientQuery) : Ui.Get<cTransducer>(Ui.Cal(), "dut").Talk("#*LCC?").Split(',')[3].Trim() }));
                // After the restore the newer set answers in exponential format, with zero 0, span
                // 1 and coefficient 3 back at 30. The older set answers plainly, and its
                // coefficient check is the fourth comma-separated field of the raw LCC? reply.
                if (dialect == "new")
                    Assert.Equal(new[] { "+0.0000000E+00", "+1.0000000E+00", "+3.0000000E+01" }, stored);
                else
                    Assert.Equal(new[] { "0", "1", "LCC 3 30" }, stored);
                // txtMax0 was read before the restore. Parsing it invariantly needs a '.' even
                // under de-DE, since '100,00000' would read as 10000000 and fail.
                Assert.Equal(100, double.Parse(max, CultureInfo.InvariantCulture));
            }
        }

        [Theory]
        [InlineData("old", "#*SAVE")]
        [InlineData("new", "#*SAVE")]
        public void SavesIntoTheTransducer(string dialect, string command)
        {
            using (Device device = new Device(dialect))
            {
                // Both dialects must log the same '#*SAVE' command, and the condition also needs
                // the button's text back at 'Save'.
                Ui.RunCal(device,
                    Ui.Press("btnSave"),
                    Ui.Until(() => Text("txtLog").Contains(command) && Text("btnSave") == "Save"));
            }
        }

        [Theory]
        [InlineData("old")]
        [InlineData("new")]
        public void TypedEntriesAreWrittenToTheTransducer(string dialect)
        {
            bool bNew = dialect == "new";
            using (Device device = new Device(dialect))
            {
                string[] stored = null, shown = null;
                // The address is changed last, which is why the raw older DKD query below is sent
                // to '#5'.
                Ui.RunCal(device,
                    Ui.Do(() => Ui.Enter(Ui.Cal().Controls.Find("txtCS0", true)[0], "1.05")),
                    Ui.Until(() => Text("txtCS0").StartsWith("1.05") && Ui.Get<TextBox>(Ui.Cal(), "txtCS0").BackColor == System.Drawing.Color.White),
                    Ui.Do(() => Ui.Enter(Ui.Get<TextBox>(Ui.Cal(), "txtCZ0"), "0.2")),
                    Ui.Until(() => Text("txtCZ0").StartsWith("0.2")),
                    Ui.Do(() => Ui.Enter(Ui.Get<TextBox>(Ui.Cal(), "txtFL0"), "50")),
                    Ui.Until(() => Text("txtFL0") == "50" && Ui.Get<TextBox>(Ui.Cal(), "txtFL0").BackColor == System.Drawing.Color.White),
                    Ui.Do(() => Ui.Enter(Ui.Get<TextBox>(Ui.Cal(), "txtDOC0"), bNew ? "25,11,30" : "251130")),
                    Ui.Until(() => Ui.Get<cTransducer>(Ui.Cal(), "dut").GetDOC().Contains("25")),
                    Ui.Do(() => Ui.Enter(Ui.Get<TextBox>(Ui.Cal(), "txtDKD0"), "CERT 42")),
                    Ui.Until(() => Ui.Get<cTransducer>(Ui.Cal(), "dut").GetDKD() == "CERT 42"),
                    Ui.Do(() => Ui.Enter(Ui.Get<TextBox>(Ui.Cal(), "txtAdd0"), "5")),
                    Ui.Until(() => Ui.Get<cTransducer>(Ui.Cal(), "dut").GetAddress() == "5"),
                    Ui.Do(() =>
                    {
                        stored = new[] { Ask(bNew ? "SPAN?" : "SC?"), Ask(bNew ? "ZERO?" : "ZC?"), Ask(bNew ? "FILTER?" : "FL?"),
                            Ask(bNew ? "CAL_DATE?" : "DC?"), bNew ? Ask("STRING2?") : Ui.Get<cTransducer>(Ui.Cal(), "dut").Talk("#5DKD?"),
                            bNew ? Ask("ADDRESS?") : Ask("ID?") };
                        shown = new[] { Text("txtDOC0"), Text("txtDKD0"), Text("txtAdd0") };
                    }));
                Assert.Equal(1.05, double.Parse(stored[0], CultureInfo.InvariantCulture), 9);
                Assert.Equal(0.2, double.Parse(stored[1], CultureInfo.InvariantCulture), 9);
                Assert.Equal("50", stored[2]);
                // The date is typed in each dialect's own form, six digits for the older set and
                // comma-separated pairs for the newer, and must come back unchanged.
                Assert.Equal(bNew ? "25,11,30" : "251130", stored[3]);
                Assert.Equal(bNew ? "CERT 42" : "5 DKD CERT 42", stored[4]);
                // The older set's ID? reply ends in 'V1.16' rather than the address, so there the
                // new address is checked only on screen and through the '#5' query.
                Assert.Equal(bNew ? "5" : "V1.16", stored[5]);
                Assert.Equal(new[] { bNew ? "25,11,30" : "251130", "CERT 42", "5" }, shown);
            }
        }

        [Fact]
        public void InvalidTypedEntriesAreRefusedAndHugeChangesCanBeDeclined()
        {
            using (Device device = new Device("old"))
            {
                string[] stored = null;
                // Each invalid value breaks one rule. 150 is above the 0..99 filter range, 'ab' is
                // two characters, '%' is neither letter nor digit, '12345' has five digits and the
                // certificate ID has 17 characters. Zero 30 and span 1.5 are accepted input but
                // declined with No.
                Ui.RunCal(device,
                    Ui.Do(() => Ui.Enter(Ui.Get<TextBox>(Ui.Cal(), "txtFL0"), "150")),
                    Ui.Answer("OK", "Filter must be between 0 and 99"),
                    Ui.Do(() => Ui.Enter(Ui.Get<TextBox>(Ui.Cal(), "txtAdd0"), "ab")),
                    Ui.Answer("OK", "Address must be 1 character"),
                    Ui.Do(() => Ui.Enter(Ui.Get<TextBox>(Ui.Cal(), "txtAdd0"), "%")),
                    Ui.Answer("OK", "Address must be alphanumberic"),
                    Ui.Do(() => Ui.Enter(Ui.Get<TextBox>(Ui.Cal(), "txtDOC0"), "12345")),
                    Ui.Answer("OK", "Date of calibration must be 6 digits"),
                    Ui.Do(() => Ui.Enter(Ui.Get<TextBox>(Ui.Cal(), "txtDKD0"), "12345678901234567")),
                    Ui.Answer("OK", "Cal Cert ID can only be a maximum of 16 characters"),
                    Ui.Do(() => Ui.Enter(Ui.Get<TextBox>(Ui.Cal(), "txtCZ0"), "30")),
                    Ui.Answer("No", "That is a huge change in zero"),
                    Ui.Do(() => Ui.Enter(Ui.Get<TextBox>(Ui.Cal(), "txtCS0"), "1.5")),
                    Ui.Answer("No", "That is a huge change in span"),
                    Ui.Do(() => stored = new[] { Ask("FL?"), Ask("DC?"), Ask("DKD?"), Ask("ZC?"), Ask("SC?"), Ui.Get<cTransducer>(Ui.Cal(), "dut").GetAddress() }));
                // Every refused or declined entry must leave the first values in place: filter 90,
                // date 261201, zero 0, span 1 and address '*'. The last token of the DKD reply is
                // 'DKD' here.
                Assert.Equal(new[] { "90", "261201", "DKD", "0", "1", "*" }, stored);
            }
        }

        [Fact]
        public void NumericEntryCancelledOrEmptyChangesNothing()
        {
            using (Device device = new Device("old"))
            {
                device.Apply(0.5);
                string zero = null;
                // The null entry is followed by no message, unlike the empty zero entry, which
                // gets 'Invalid true pressure', and 'abc' for the span, which gets 'Invalid
                // input'. None of the three may change zero or span from '0 1'.
                Ui.RunCal(device,
                    Ui.Press("btnZero0"),
                    Ui.Numeric(null),
                    Ui.Press("btnZero0"),
                    Ui.Numeric(""),
                    Ui.Answer("OK", "Invalid true pressure"),
                    Ui.Press("btnSpan0"),
                    Ui.Numeric("abc"),
                    Ui.Answer("OK", "Invalid input"),
                    Ui.Do(() => zero = Ask("ZC?") + " " + Ask("SC?")));
                Assert.Equal("0 1", zero);
            }
        }

        [Theory]
        [InlineData("old", "689.4757")]
        [InlineData("new", "689.4757")]
        public void UnitSelectionShowsTheRangeInThatUnit(string dialect, string shownMax)
        {
            using (Device device = new Device(dialect))
            {
                device.Apply(10);
                string max = null, unit = null;
                Ui.RunCal(device,
                    Ui.Do(() => Ui.Get<ComboBox>(Ui.Cal(), "comboUnits0").Text = "22: kPa"),
                    Ui.Until(() => Text("txtReading").StartsWith("68.9")),
                    Ui.Do(() => { max = Text("txtMax0"); unit = dialect == "new" ? Ask("UNIT_INDEX?") : Ui.Get<cTransducer>(Ui.Cal(), "dut").GetActiveUnitCode().ToString(); }));
                // 1 PSI is 6.894757 kPa, so the applied 10 shows as 68.94757 and the range of 100
                // as 689.4757, the same text in both dialects. The unit code stored is the 22 of
                // the combo's '22: kPa'.
                Assert.Equal(shownMax, max);
                Assert.Equal("22", unit);
            }
        }

        // The older set keeps the zero box in the transducer's unit: a 2-pt Cal in another unit writes the right zero
        [Fact]
        public void OlderSetTwoPointCalibrationAfterAUnitChange()
        {
            using (Device device = new Device("old"))
            {
                string[] zeros = new string[3];
                Ui.RunCal(device,
                    Ui.Do(() => Ui.Enter(Ui.Get<TextBox>(Ui.Cal(), "txtCZ0"), "1")),
                    Ui.Until(() => Ask("ZC?") == "1"),
                    Ui.Do(() => Ui.Get<ComboBox>(Ui.Cal(), "comboUnits0").Text = "22: kPa"),
                    Ui.Until(() => Text("txtReading").StartsWith("6.89")),
                    Ui.Do(() => zeros[0] = Text("txtCZ0")),
                    Ui.Press("btn2pt0"),
                    Ui.Numeric("0"),
                    Ui.Numeric("689.4757", () => device.Apply(100)),
                    Ui.Answer("Yes", "90"),
                    Ui.Until(() => Text("txtCZ0") != "1"),
                    Ui.Do(() => { device.Apply(0); zeros[1] = Ask("ZC?"); }),
                    Ui.Until(() => Text("txtReading").StartsWith("0.0")),
                    Ui.Do(() => Ui.Enter(Ui.Get<TextBox>(Ui.Cal(), "txtCZ0"), "0.5")),
                    Ui.Until(() => (zeros[2] = Ask("ZC?")) != zeros[1]));
                Assert.Equal("1", zeros[0]);
                Assert.Equal(0, double.Parse(zeros[1], CultureInfo.InvariantCulture), 5);
                Assert.Equal("0.5", zeros[2]);
            }
        }

        // The older set: the program keeps the tare
        [Fact]
        public void TareZeroesTheReadingAndResets()
        {
            using (Device device = new Device("old"))
            {
                device.Apply(10);
                string[] seen = new string[3];
                Ui.RunCal(device,
                    Ui.Until(() => Text("txtReading").StartsWith("10")),
                    Ui.Press("btnTare"),
                    Ui.Until(() => Text("btnTare") == "Reset Tare" && double.Parse(Text("txtReading"), CultureInfo.InvariantCulture) == 0),
                    Ui.Do(() => { seen[0] = Text("btnTare"); seen[1] = Ui.Get<Button>(Ui.Cal(), "btnTare").BackColor.Name; }),
                    Ui.Press("btnTare"),
                    Ui.Until(() => Text("txtReading").StartsWith("10")),
                    Ui.Do(() => seen[2] = Text("btnTare")));
                // Tare turns the reading of 10 into 0 and the button into a LimeGreen 'Reset
                // Tare'. A second press brings back 10 and 'Tare'.
                Assert.Equal(new[] { "Reset Tare", "LimeGreen", "Tare" }, seen);
            }
        }

        // The newer set: the transducer holds the tare of each channel, shown in exponential format too
        [Fact]
        public void TheNewerTransducerHoldsTheTare()
        {
            using (Device device = new Device("new", "dual"))
            {
                device.Apply(10);
                // NumberStyles.Float accepts the sign and exponent of the scientific format, so
                // '+1.0000000E+01' reads as 10. TryParse turns a blank or partly written box into
                // false instead of an exception.
                Func<double, bool> reads = value =>
                {
                    double reading;
                    return double.TryParse(Text("txtReading"), NumberStyles.Float, CultureInfo.InvariantCulture, out reading) && reading == value;
                };
                Func<int, Func<bool>> tab = index => Ui.Do(() => Ui.Get<TabControl>(Ui.Cal(), "tabControl1").SelectedIndex = index);
                string[] tares = new string[2];
                Ui.RunCal(device,
                    Ui.Do(() => Ui.Get<ToolStripMenuItem>(Ui.Cal(), "scientificToolStripMenuItem").PerformClick()),
                    Ui.Until(() => Text("txtReading").Contains("E") && reads(10)),
                    Ui.Press("btnTare"),
                    Ui.Until(() => Text("btnTare") == "Reset Tare" && reads(0)),
                    Ui.Do(() => tares[0] = Ask("TARE?")),
                    tab(1),
                    Ui.Until(() => Text("btnTare") == "Tare" && reads(10)),
                    tab(0),
                    Ui.Until(() => Text("btnTare") == "Reset Tare" && reads(0)),
                    Ui.Press("btnTare"),
                    Ui.Until(() => Text("btnTare") == "Tare" && reads(10)),
                    Ui.Do(() => tares[1] = Ask("TARE?")));
                // Channel 0's tare of 10 is held by the transducer. Channel 1 on the second tab
                // shows the untared 10 with 'Tare'. Back on tab 0 the tare is still in force until
                // the button resets it, after which TARE? reads 0.
                Assert.Equal(new[] { "10", "0" }, tares);
            }
        }

        [Theory]
        [InlineData("old", "0.0000\t50.00000")]
        [InlineData("new", "Seconds\tPressure in PSI")]
        public void CollectsDataIntoAFile(string dialect, string firstLine)
        {
            // A fresh Guid in the name keeps a run from finding an older file that already has
            // enough lines.
            string file = Path.Combine(Path.GetTempPath(), "xdu-collect-" + Guid.NewGuid().ToString("N") + ".txt");
            using (Device device = new Device(dialect))
            {
                device.Apply(50);
                string button = null;
                Ui.RunCal(device,
                    Ui.Press("btnCollect"),
                    Ui.Until(() =>
                    {
                        Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Text == "Save as..." && f.Visible);
                        if (dialog == null)
                            return false;
                        // The file name goes into the save dialog's editable box. The check on the
                        // exact ComboBox type with DropDown style skips derived combo types and
                        // drop-down lists.
                        Ui.All(dialog).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                        Ui.Click(dialog, "Save");
                        return true;
                    }),
                    Ui.Until(() => Text("btnCollect") == "Stop Collect" && File.Exists(file) && File.ReadAllLines(file).Length >= 4),
                    Ui.Press("btnCollect"),
                    Ui.Until(() => (button = Text("btnCollect")) == "Collect data"));
                string[] lines = File.ReadAllLines(file);
                // The file is deleted before the asserts, so a failing assert does not leave it
                // behind.
                File.Delete(file);
                // The older set's file starts with a data line, time 0.0000 and reading 50.00000.
                // The newer set's file starts with a header naming the unit. Either way, the third
                // line's second column is the reading.
                Assert.Equal(firstLine, lines[0]);
                Assert.Equal("50.00000", lines[2].Split('\t')[1]);
            }
        }

        [Fact]
        public void NumberFormatIsShownAndKept()
        {
            // NumFormat is saved as false first, so only the click on scientific can make the
            // reloaded value true. Reload reads the stored setting, so this shows the choice was
            // saved at once.
            Properties.Settings.Default.NumFormat = false;
            Properties.Settings.Default.Save();
            using (Device device = new Device("new"))
            {
                string[] shown = new string[2];
                bool kept = false;
                Ui.RunCal(device,
                    Ui.Do(() => Ui.Get<ToolStripMenuItem>(Ui.Cal(), "scientificToolStripMenuItem").PerformClick()),
                    Ui.Do(() =>
                    {
                        shown[0] = Text("txtMax0");
                        Properties.Settings.Default.Reload();
                        kept = Properties.Settings.Default.NumFormat;
                    }),
                    Ui.Do(() => Ui.Get<ToolStripMenuItem>(Ui.Cal(), "decimalToolStripMenuItem").PerformClick()),
                    Ui.Do(() => shown[1] = Text("txtMax0")));
                // The range of 100 shows as '+1.0000000E+02' in scientific and '100.00000' in
                // decimal. The final Reload shows that the decimal click saved false again.
                Assert.Equal(new[] { "+1.0000000E+02", "100.00000" }, shown);
                Assert.True(kept);
                Properties.Settings.Default.Reload();
                Assert.False(Properties.Settings.Default.NumFormat);
            }
        }

        [Theory]
        [InlineData("new", "CPT6030", 0)]
        [InlineData("old", "CPT6180", 1)]
        public void CalibratesTheAnalogOutput(string dialect, string model, int oc)
        {
            bool bNew = dialect == "new";
            using (Device device = new Device(dialect, "single", model, oc))
            {
                double zero = 0, span = 0, typedZero = 0, typedSpan = 0;
                Ui.RunCal(device,
                    Ui.Until(() => Ui.Get<GroupBox>(Ui.Cal(), "groupBox1").Visible),
                    Ui.Do(() =>
                    {
                        TextBox r = Ui.Get<TextBox>(Ui.Cal(), "txtRValue");
                        // The resistor box txtRValue must appear only for the newer set. Once 250
                        // is typed there, bAZ must be enabled and the RValue setting must hold
                        // '250'.
                        Assert.Equal(bNew, r.Visible);
                        if (bNew)
                        {
                            Ui.Type(r, "250");
                            Assert.True(Ui.Get<Button>(Ui.Cal(), "bAZ").Enabled);
                        }
                    }),
                    Ui.Do(() => Ui.Enter(Ui.Get<TextBox>(Ui.Cal(), "txtAS"), "1.02")),
                    Ui.Until(() => Text("txtAS").StartsWith("1.02")),
                    Ui.Do(() => Ui.Enter(Ui.Get<TextBox>(Ui.Cal(), "txtAZ"), "0.05")),
                    Ui.Until(() => Text("txtAZ").StartsWith("0.05")),
                    Ui.Do(() => { typedZero = AskNumber(bNew ? "ANA_ZERO?" : "VZC?"); typedSpan = AskNumber(bNew ? "ANA_SPAN?" : "VSC?"); }),
                    Ui.Do(() => device.Apply(10)),
                    Ui.Press("bAZ"),
                    Ui.Numeric("1"),
                    Ui.Until(() => !Text("txtAZ").StartsWith("0.05")),
                    Ui.Do(() => zero = AskNumber(bNew ? "ANA_ZERO?" : "VZC?")));
                Assert.Equal(0.05, typedZero, 9);
                Assert.Equal(1.02, typedSpan, 9);
                // With the 0.16 mA per unit of a range of 100, reading 10 stands for 0.16 × 10 + 4
                // = 5.6 mA. The entered 1 is the 4 mA end, so the new zero is the difference 1.6
                // added to the typed 0.05, giving 1.65. The older set expects −1.
                Assert.Equal(bNew ? 0.16 * 10 + 4 - 4 + 0.05 : -1, zero, 6);
                if (bNew)
                {
                    Assert.Equal("250", Properties.Settings.Default.RValue);
                    Ui.RunCal(device,
                        Ui.Do(() => device.Apply(1)),
                        Ui.Until(() => Text("txtReading").StartsWith("1.0")),
                        Ui.Press("bATwoPoint"),
                        Ui.Numeric("1"),
                        Ui.Numeric("5", () => device.Apply(99)),
                        Ui.Until(() => !Text("txtAS").StartsWith("1.02")),
                        Ui.Do(() => span = AskNumber("ANA_SPAN?")));
                    // Readings 1 and 99 stand for 4.16 and 19.84 mA. The entries 1 and 5 across
                    // the 250 resistor are 4 and 20 mA, so the span is (19.84 − 4.16) / 16 = 0.98.
                    Assert.Equal((19.84 - 4.16) / (20 - 4), span, 6);
                }
            }
        }

        // The second channel's range maps the readings onto 4..20 mA
        [Fact]
        public void CalibratesTheAnalogOutputOfTheSecondChannel()
        {
            using (Device device = new Device("new", "dual", "CPT6030"))
            {
                double span = 0;
                Ui.RunCal(device,
                    Ui.Do(() => { Ui.Type(Ui.Get<TextBox>(Ui.Cal(), "txtRValue"), "250.0"); device.Apply(1); }),
                    Ui.Do(() => Ui.Get<TabControl>(Ui.Cal(), "tabControl1").SelectedIndex = 1),
                    Ui.Until(() => Text("txtSN1") != "" && Text("txtReading").StartsWith("1.0")),
                    Ui.Press("bATwoPoint"),
                    Ui.Numeric("1"),
                    Ui.Numeric("5", () => device.Apply(9.9)),
                    Ui.Until(() => Text("txtAS").StartsWith("0.8")),
                    Ui.Do(() => span = AskNumber("ANA_SPAN?")));
                // The second channel's range of 10 gives 16 / 10 = 1.6 mA per unit. Readings 1 and
                // 9.9 span 8.9 × 1.6 = 14.24 mA over the ideal 16, a span of 0.89.
                Assert.Equal((9.9 - 1) * 1.6 / (20 - 4), span, 6);
            }
        }

        [Fact]
        public void GermanUserInterface()
        {
            using (Device device = new Device("old"))
            {
                device.Apply(50);
                string[] shown = null;
                Ui.RunCal(device,
                    main => Ui.Get<ComboBox>(main, "comboLanguage").SelectedIndex = 1,
                    Ui.Until(() => Text("txtReading").StartsWith("50")),
                    Ui.Do(() => shown = new[] { Text("lblSN0"), Text("txtReading"), Text("btnSave") }));
                // With language index 1 the serial-number label is German and the reading of 50
                // shows a decimal comma. Only the first two values are compared.
                Assert.Equal(new[] { "Seriennummer:", "50,00000" }, shown.Take(2));
            }
        }

        [Fact]
        public void ClosingRestoresTheTransducerAndReturnsToTheMainWindow()
        {
            using (Device device = new Device("new"))
            {
                cTransducer dut = null;
                cLog log = null;
                string[] after = null;
                Ui.RunCal(device,
                    Ui.Do(() => { dut = Ui.Get<cTransducer>(Ui.Cal(), "dut"); log = Ui.Get<cLog>(Ui.Cal(), "log"); }),
                    Ui.Press("btnExit"),
                    Ui.Until(() => Ui.Cal() == null && log.ActiveForm == eActiveForm.AF_MAIN && log.txtBox.Visible),
                    Ui.Do(() =>
                    {
                        after = new[] { dut.Talk("OUTPUT_MASK?"), dut.Talk("cmd_set?"),
                            (log.txtBox == Ui.Get<TextBox>(Ui.Find("FormMain"), "txtLog")).ToString(), log.ActiveForm.ToString() };
                        dut.EndTalk();
                    }));
                // Once the window has closed, the mask and command set are back at 3 and 1, the
                // log writes to FormMain's txtLog again, and the active form is the main one.
                Assert.Equal(new[] { "3", "1", "True", "AF_MAIN" }, after);
            }
        }
    }
}
