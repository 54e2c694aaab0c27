using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The panels share process-wide state and one UI thread.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SensorOneSet.Tests
{
    /// <summary>
    /// A sensor on /dev/ttyUSB&lt;n&gt;: stubs/link.sh brings up the pseudo-terminal pair and the
    /// stand-in Modbus slave seeded with the given arguments; Dispose brings it down. The test
    /// host must run with MONO_CONFIG from `stubs/link.sh config` (see README).
    /// </summary>
    public sealed partial class StandIn : IDisposable
    {
        static readonly string Root = FindRoot();
        static readonly string RunDir = Path.Combine(Environment.GetEnvironmentVariable("TMPDIR") ?? "/tmp", "sensoroneset-link");
        readonly int linkNumber;
        readonly string lockFile;
        readonly string dumpFile;
        public readonly string Port;
        public readonly int Address;

        /// <param name="address">the slave address</param>
        /// <param name="seeds">"--hr", "0x0210=0x0301,2100,1,0", "--ir", "0=1,2", ...</param>
        public StandIn(int address, params string[] seeds)
        {
            Directory.CreateDirectory(RunDir);
            for (linkNumber = 100; ; linkNumber++)
            {
                lockFile = Path.Combine(RunDir, "test" + linkNumber + ".lock");
                // A link left up by another run keeps its number.
                if (File.Exists(Path.Combine(RunDir, "pids" + linkNumber)) || File.Exists("/dev/ttyUSB" + linkNumber)) continue;
                try { File.Open(lockFile, FileMode.CreateNew).Dispose(); break; }
                catch (IOException) { }
            }
            Port = "/dev/ttyUSB" + linkNumber;
            Address = address;
            dumpFile = Path.Combine(RunDir, "test" + linkNumber + ".dump");
            File.Delete(dumpFile);
            var args = new List<string> { "up", linkNumber.ToString(), "--address", address.ToString(), "--dump", dumpFile };
            args.AddRange(seeds);
            Link(args.ToArray());
        }

        static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "SensorOneSet.sln")))
            {
                dir = Path.GetDirectoryName(dir);
            }
            return dir;
        }

        static void Link(string[] args)
        {
            var psi = new ProcessStartInfo("bash", "\"" + Path.Combine(Root, "stubs", "link.sh") + "\" " + string.Join(" ", args));
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            using (Process p = Process.Start(psi))
            {
                p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0)
                {
                    throw new InvalidOperationException("stubs/link.sh " + string.Join(" ", args) + " failed");
                }
            }
        }

        /// <summary>The holding registers the stand-in holds after the last write (nonzero ones).</summary>
        public Dictionary<int, int> Holding()
        {
            var regs = new Dictionary<int, int>();
            if (File.Exists(dumpFile))
            {
                foreach (string line in File.ReadAllLines(dumpFile))
                {
                    string[] kv = line.Split('=');
                    if (kv.Length == 2) regs[int.Parse(kv[0])] = int.Parse(kv[1]);
                }
            }
            return regs;
        }

        /// <summary>Waits until the stand-in holds value at register address.</summary>
        public bool WaitHolding(int address, int value, int timeoutMs = 5000)
        {
            return Ui.PumpUntil(() => { int v; return Holding().TryGetValue(address, out v) && v == value; }, timeoutMs);
        }

        public void Dispose()
        {
            Link(new[] { "down", linkNumber.ToString() });
            File.Delete(dumpFile);
            File.Delete(lockFile);
        }
    }

    /// <summary>
    /// Runs all WinForms work of the tests on one thread, and helps to drive panels: show them in
    /// a form, call their handlers, pump messages until a reply shows, and answer modal dialogs.
    /// </summary>
    public static partial class Ui
    {
        static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();

        static Ui()
        {
            Thread thread = new Thread(() => { foreach (Action a in queue.GetConsumingEnumerable()) a(); });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>Runs body on the UI thread and rethrows what it throws.</summary>
        public static void Run(Action body)
        {
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                queue.Add(() =>
                {
                    try { body(); }
                    catch (Exception e) { error = e; }
                    finally { done.Set(); }
                });
                done.Wait();
            }
            if (error != null)
            {
                throw new Exception(error.Message, error);
            }
        }

        /// <summary>Shows control in a form of its own size; dispose the form to close it.</summary>
        public static Form Show(Control control)
        {
            Form form = new Form();
            form.ClientSize = control.Size;
            form.Controls.Add(control);
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static bool PumpUntil(Func<bool> condition, int timeoutMs = 5000)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!condition())
            {
                if (sw.ElapsedMilliseconds > timeoutMs) return false;
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        public static void Pump(int ms)
        {
            PumpUntil(() => false, ms);
        }

        /// <summary>The named field of o (e.g. a designer control).</summary>
        public static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        /// <summary>
        /// Leaves the named combo box of o with no entry selected, as Enter in an editable box does
        /// under Mono; on a bound box the first -1 only moves to the first entry.
        /// </summary>
        public static void ClearSelection(object o, string name)
        {
            ComboBox box = Field<ComboBox>(o, name);
            box.SelectedIndex = -1;
            box.SelectedIndex = -1;
        }

        /// <summary>Calls the named event handler of o, as a click would.</summary>
        public static void Click(object o, string handler)
        {
            MethodInfo m = o.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            try
            {
                object args = m.GetParameters()[1].ParameterType == typeof(EventArgs) ? EventArgs.Empty : null;
                m.Invoke(o, new object[] { o, args });
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        /// <summary>
        /// Runs act; the first modal dialog (a message box or a form) that opens meanwhile is
        /// closed with answer. Returns the texts of its labels (the message), or null when none
        /// opened.
        /// </summary>
        public static string AnswerDialog(Action act, DialogResult answer = DialogResult.OK)
        {
            string text = null;
            var before = new HashSet<Form>();
            foreach (Form f in Application.OpenForms) before.Add(f);
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (!before.Contains(f) && f.Visible)
                    {
                        timer.Stop();
                        text = f.Text + "|" + Texts(f);
                        f.DialogResult = answer;
                        f.Close();
                        return;
                    }
                }
            };
            timer.Start();
            try
            {
                act();
                Pump(200);
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return text;
        }

        static string Texts(Control c)
        {
            string s = "";
            // A message box draws its text itself and keeps it in a field.
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
            {
                if (f.FieldType == typeof(string)) s += f.GetValue(c) + "|";
            }
            foreach (Control child in c.Controls)
            {
                s += (child is Label ? child.Text + "|" : "") + Texts(child);
            }
            return s;
        }
    }
}
