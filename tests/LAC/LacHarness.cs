using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tests.LAC
{
    /// <summary>One thread with a message loop for every window of the LAC tests (Mono's X11 driver keeps to one).</summary>
    static class Ui
    {
        static readonly Control Marshal;

        static Ui()
        {
            var ready = new ManualResetEventSlim();
            Control c = null;
            var t = new Thread(() => { c = new Control(); c.CreateControl(); ready.Set(); Application.Run(); }) { IsBackground = true };
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            ready.Wait();
            Marshal = c;
        }

        public static void Run(Action a)
        {
            Exception ex = null;
            Marshal.Invoke((Action)(() => { try { a(); } catch (Exception e) { ex = e; } }));
            if (ex != null) ExceptionDispatchInfo.Capture(ex is TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex).Throw();
        }
    }

    /// <summary>
    /// Opens LAC as its Main does (LACinit, then the window) and reaches its controls and fields
    /// by name. Modal windows the program opens are recorded and closed by a timer; a test can
    /// hand the next one an action to run first.
    /// </summary>
    public class LacHarness : IDisposable
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        protected BRATEMEX.LAC Lac;
        protected readonly List<string> Modals = new List<string>();
        protected Action<Form> OnNextModal;
        System.Windows.Forms.Timer _watch;

        public LacHarness() : this("LAC") { }

        protected LacHarness(string opensBy) => Ui.Run(() =>
        {
            _watch = new System.Windows.Forms.Timer { Interval = 200 };
            _watch.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != Lac && f.Modal).ToList())
                {
                    Modals.Add(f.GetType().Name + ": " + string.Join(" ", Fields<string>(f)));
                    Action<Form> act = OnNextModal;
                    OnNextModal = null;
                    if (act == null) f.Close();
                    else f.BeginInvoke((Action)(() => { act(f); f.Close(); }));
                }
            };
            _watch.Start();
            Lac = new BRATEMEX.LAC(opensBy);
            Assert.True(Lac.LACinit());
            Lac.Show();
            Application.DoEvents();
            // LAC opens the file named first on its command line; under the test host that is the
            // host's own argument, which LAC reports as not found.
            Modals.RemoveAll(m => m.Contains("Could not find file") && m.Contains(Environment.GetCommandLineArgs().ElementAtOrDefault(1) ?? "\0"));
        });

        public void Dispose() => Ui.Run(() =>
        {
            Set("bFileChange", false);      // no save prompt
            _watch.Dispose();
            Lac.Dispose();
        });

        static IEnumerable<T> Fields<T>(object o) =>
            o.GetType().GetFields(All).Where(f => f.FieldType == typeof(T)).Select(f => (T)f.GetValue(o)).Where(v => v != null);

        protected static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, All).GetValue(o);
        protected T Get<T>(string name) => (T)typeof(BRATEMEX.LAC).GetField(name, All).GetValue(Lac);
        protected void Set(string name, object value) => typeof(BRATEMEX.LAC).GetField(name, All).SetValue(Lac, value);
        protected object Call(string name, params object[] args) =>
            typeof(BRATEMEX.LAC).GetMethods(All).First(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(Lac, args);
        protected void Click(string menuHandler) => Call(menuHandler, null, EventArgs.Empty);

        /// <summary>Cluster type by its combo entry, box count and one box type for every box.</summary>
        protected void Array(int clusterIndex, int boxes, string boxType)
        {
            Get<ComboBox>("cbClusterType").SelectedIndex = clusterIndex;
            Lac.NumberOfBoxes = boxes;
            ComboBox[] cb = Get<ComboBox[]>("cbBoxArr");
            for (int i = 0; i < boxes; i++) cb[i].SelectedItem = boxType;
            Application.DoEvents();
        }

        /// <summary>
        /// Recalculate, which the program skips while PM_IMPORT_HACK keeps the acoustic engine
        /// (LACprima) unloaded; the flag is lifted for the call only.
        /// </summary>
        protected void Recalculate()
        {
            Set("PM_IMPORT_HACK", false);
            try { Call("Recalculate"); }
            finally { Set("PM_IMPORT_HACK", true); }
        }
    }
}
