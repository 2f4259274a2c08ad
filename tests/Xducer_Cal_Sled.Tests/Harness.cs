/*
 * Supplies what every UI test needs: a simulated transducer and a way to drive the program's
 * windows. Device starts the simulator as a python3 process on a fresh /tmp link path and gives it
 * a pressure through a file that Apply rewrites; Dispose stops it and removes both paths. Ui turns
 * user actions into steps, each a Func<bool> that returns false until it can act. Run hosts the
 * program's own Main on an STA thread, where a 100 ms WinForms timer tries the current step each
 * tick, then closes the remaining windows and hands the first failure to the calling thread. The
 * assembly attribute stops xUnit from running tests at once, since they share
 * Application.OpenForms, the clipboard and Settings.Default.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Xducer_Cal_Sled.Tests
{
    // The simulated transducer of stubs/, started for one test.
    public sealed class Device : IDisposable
    {
        private readonly Process process;
        /// <summary>
        /// The path the simulator is told to create; it is typed into the main window as the port
        /// name, and the constructor waits for it to appear.
        /// </summary>
        public readonly string Link;
        /// <summary>
        /// Passed to the simulator as its pressure file; Apply writes the pressure there.
        /// </summary>
        public readonly string PressureFile;

        public Device(string dialect = "old", string type = "single", string model = "CPT6180", int oc = 0)
        {
            // Walks up from the test binary folder until one holds stubs/transducer.py; trimming
            // the slash makes GetDirectoryName drop a whole folder rather than only the trailing
            // separator.
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "stubs", "transducer.py")))
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            // Eight hex digits of a new GUID keep each device's link and pressure file apart from
            // any other's.
            string name = "/tmp/xdu-test-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Link = name;
            PressureFile = name + ".psi";
            // The pressure file already exists, holding 0, by the time the simulator is started
            // with its name.
            Apply(0);
            process = Process.Start(new ProcessStartInfo("python3",
                string.Format("{0}/stubs/transducer.py --link {1} --dialect {2} --type {3} --model {4} --oc {5} --pressure-file {6}",
                    root, Link, dialect, type, model, oc, PressureFile)) { UseShellExecute = false });
            // Polls every 50 ms for at most 100 tries, about 5 s; if the link never appears the
            // constructor still returns and the test fails later instead.
            for (int i = 0; i < 100 && !File.Exists(Link); i++)
                Thread.Sleep(50);
        }

        public void Apply(double psi)
        {
            // Invariant culture writes 25.02 as "25.02" whatever culture the calling thread has,
            // including one with a decimal comma.
            File.WriteAllText(PressureFile, psi.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Tests may dispose a device during a run and again at the end of their using block; the
        /// second call finds the process exited, and File.Delete does not throw for a path already
        /// gone.
        /// </summary>
        public void Dispose()
        {
            // Kill would throw on a process that has already exited; WaitForExit makes sure it is
            // gone before its files are deleted.
            if (!process.HasExited)
                process.Kill();
            process.WaitForExit();
            File.Delete(PressureFile);
            File.Delete(Link);
        }
    }

    // Drives the program's windows as a user does: one step a tick of a WinForms timer, each step
    // done when it returns true; modal windows are found in Application.OpenForms.
    public static class Ui
    {
        public static T Get<T>(object owner, string name)
        {
            // Finds an instance field, public or not, by its exact name; with a wrong name
            // GetField returns null and the call throws.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        public static void Key(Control control, char key)
        {
            // Raises the control's KeyPress handlers as a keystroke would, without changing its
            // Text.
            typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(control, new object[] { new KeyPressEventArgs(key) });
        }

        // Types a value into a text box key by key
        public static void Type(Control control, string text)
        {
            control.Text = "";
            foreach (char c in text)
            {
                // Each key's handlers run before its character is appended, so they see the text
                // as it stood before that key, as with real typing.
                Key(control, c);
                control.Text += c;
            }
        }

        // Types a value into a text box and confirms it with Enter; posted, as it may open a modal window
        public static void Enter(Control control, string text)
        {
            control.BeginInvoke((Action)(() =>
            {
                // The last character is sent as a key (a backspace for empty text), then the whole
                // text is set, then Enter as a carriage return.
                Key(control, text.Length > 0 ? text[text.Length - 1] : '\b');
                control.Text = text;
                Key(control, '\r');
            }));
        }

        // Presses a button; posted, as it may open a modal window
        public static void Press(Button button)
        {
            button.BeginInvoke((Action)button.PerformClick);
        }

        public static Func<bool> Press(string field)
        {
            return () => { Press(Get<Button>(Cal(), field)); return true; };
        }

        public static Form Find(string typeName)
        {
            // Picks the latest opened visible form whose short type name matches; forms tagged
            // "answered" are skipped, so a box already clicked but not yet closed is not answered
            // twice.
            return Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().Name == typeName && f.Visible && f.Tag as string != "answered");
        }

        public static string MessageText(Form messageBox)
        {
            // Message boxes are the program's own MessageBoxForm, and their text is read from its
            // private msgbox_text field.
            return (string)messageBox.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(messageBox);
        }

        /// <summary>
        /// Yields every descendant depth first, each control before its children.
        /// </summary>
        public static IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in All(c))
                    yield return d;
            }
        }

        public static void Click(Control parent, string buttonText)
        {
            // Ampersands are removed so a button captioned "&Yes" matches "Yes"; First throws if
            // no button has that text.
            All(parent).OfType<Button>().First(b => b.Text.Replace("&", "") == buttonText).PerformClick();
        }

        // A step: answers the next message box with the button named, after checking its text
        public static Func<bool> Answer(string button, string containing = "", List<string> seen = null)
        {
            // Returns false while no box is shown, so the run waits on this step; a failed Assert
            // is caught by Run as the run's failure, and the default containing of "" matches any
            // text.
            return () =>
            {
                Form box = Find("MessageBoxForm");
                if (box == null)
                    return false;
                string text = MessageText(box);
                Assert.True(text.Contains(containing), "message box: " + text);
                if (seen != null)
                    seen.Add(text);
                box.Tag = "answered";
                Click(box, button);
                return true;
            };
        }

        // A step: enters a value into the numeric dialog (null cancels it)
        public static Func<bool> Numeric(string value, Action before = null)
        {
            return () =>
            {
                Form dialog = Find("dia_EnterNumericValue");
                if (dialog == null)
                    return false;
                if (before != null)
                    before();
                dialog.Tag = "answered";
                if (value == null)
                {
                    Click(dialog, "Cancel");
                }
                else
                {
                    // The value is set directly, without key presses, before OK is clicked.
                    Get<TextBox>(dialog, "txtValue").Text = value;
                    Click(dialog, "OK");
                }
                return true;
            };
        }

        // A step: waits for a condition
        public static Func<bool> Until(Func<bool> condition)
        {
            return condition;
        }

        // A step that is done at once
        public static Func<bool> Do(Action action)
        {
            return () => { action(); return true; };
        }

        // Runs the program as Program.Main starts it, and the steps on its windows
        public static void RunProgram(params Func<bool>[] steps)
        {
            // Main is not public, so it is found by reflection in the program's assembly.
            MethodInfo main = typeof(FormMain).Assembly.GetType("Xducer_Cal_Sled.Program")
                .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            Run(() => main.Invoke(null, null), steps);
        }

        // Opens the calibration window on a device from the main window (port typed, Calibrate)
        public static void RunCal(Device device, params Func<bool>[] steps)
        {
            RunCal(device, null, steps);
        }

        /// <summary>
        /// Puts two steps before the caller's. The first waits for FormMain, runs setup on it,
        /// types the device's link as the port and presses Calibrate. The second waits until
        /// FormCal is open and its txtReading is not empty.
        /// </summary>
        public static void RunCal(Device device, Action<FormMain> setup, params Func<bool>[] steps)
        {
            Properties.Settings.Default.NumFormat = false;
            List<Func<bool>> all = new List<Func<bool>>();
            all.Add(() =>
            {
                Form main = Find("FormMain");
                if (main == null)
                    return false;
                if (setup != null)
                    setup((FormMain)main);
                Get<ComboBox>(main, "comboPort").Text = device.Link;
                Press(Get<Button>(main, "btnCalibrate"));
                return true;
            });
            all.Add(() => Cal() != null && Get<TextBox>(Cal(), "txtReading").Text != "");
            all.AddRange(steps);
            RunProgram(all.ToArray());
        }

        public static FormCal Cal()
        {
            return (FormCal)Find("FormCal");
        }

        public static void Run(Action start, params Func<bool>[] steps)
        {
            Exception failure = null;
            // The program runs on a thread of its own, so the test thread can Join it; failure is
            // written by that thread and read here only after Join.
            Thread ui = new Thread(() =>
            {
                int step = 0;
                Stopwatch watch = Stopwatch.StartNew();
                // A WinForms timer ticks on the UI thread through whichever message loop is
                // pumping, including a modal dialog's, so steps go on while ShowDialog blocks.
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                timer.Interval = 100;
                bool busy = false;
                Form lastTop = null;
                int pause = 0;
                int settled = 0;
                timer.Tick += (s, e) =>
                {
                    // A step whose action pumps messages can let the timer tick again inside it;
                    // busy makes such a tick return at once.
                    if (busy)
                        return;
                    busy = true;
                    try
                    {
                        // 120 s without a step completing ends the run with a TimeoutException
                        // naming the step and any open message box's text; it is caught below as
                        // the failure.
                        if (failure == null && step < steps.Length && watch.Elapsed.TotalSeconds > 120)
                        {
                            Form box = Find("MessageBoxForm");
                            throw new TimeoutException("stuck at step " + step + (box != null ? ", message box: " + MessageText(box) : ""));
                        }
                        // one step a tick, and two ticks between steps, so that a closed window's loop can end first
                        if (pause > 0)
                        {
                            pause--;
                        }
                        else if (failure == null && step < steps.Length && steps[step]())
                        {
                            step++;
                            pause = 2;
                            watch.Restart();
                        }
                    }
                    catch (Exception ex)
                    {
                        // Only the first failure is kept.
                        failure = failure ?? ex;
                    }
                    if (failure != null || step >= steps.Length)
                    {
                        // close the topmost window once it has stood for a few ticks, until none is left
                        Form top = Application.OpenForms.Cast<Form>().LastOrDefault();
                        // settled counts ticks on which the same form stayed on top; a form that
                        // has just become top reads 0 and is closed three ticks later, about 300
                        // ms, then the next form starts its own count.
                        settled = top == lastTop ? settled + 1 : 0;
                        lastTop = top;
                        if (top == null)
                            timer.Stop();
                        else if (settled == 3)
                            top.Close();
                    }
                    busy = false;
                };
                timer.Start();
                try
                {
                    // Blocks in the program's message loop; every step and the clean-up run from
                    // timer ticks inside it.
                    start();
                }
                catch (Exception ex)
                {
                    failure = failure ?? ex;
                }
                timer.Dispose();
                // A program that ends with steps left and nothing failed still fails the run,
                // naming the step reached.
                if (failure == null && step < steps.Length)
                    failure = new Exception("the run ended at step " + step + " of " + steps.Length);
            });
            // WinForms windows and the clipboard need a single-threaded apartment.
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            ui.Join();
            // Rethrown on the test thread, with the UI thread's exception kept as the inner
            // exception.
            if (failure != null)
                throw new Exception("UI run failed: " + failure.Message, failure);
        }
    }
}
