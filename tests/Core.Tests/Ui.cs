using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Core.Tests
{
    /// <summary>Answers modal dialogs (OK unless told otherwise) and records their texts; gives each test a scratch working folder.</summary>
    internal static class Ui
    {
        public static readonly List<string> Dialoge = new List<string>();
        public static DialogResult Antwort = DialogResult.OK;
        /// <summary>What to do with the next dialogs, in turn (e.g. fill a file dialog); the others get Antwort.</summary>
        public static readonly Queue<Action<Form>> Schritte = new Queue<Action<Form>>();
        private static Timer timer;
        private static string last;

        public static void Start()
        {
            Application.DoEvents(); // takes up the quit message an Application.Exit of the code under test (licence check) left
            // DoEvents does not always take it under Mono: a throwaway modal loop ends on it (or closes itself) so the test's first dialog is not ended by it
            using (Form f = new Form { ShowInTaskbar = false, Opacity = 0, Tag = "beantwortet" })
            using (Timer t = new Timer { Interval = 100 })
            {
                t.Tick += delegate { t.Stop(); f.Close(); };
                t.Start();
                f.ShowDialog();
            }
            Dialoge.Clear();
            Schritte.Clear();
            Antwort = DialogResult.OK;
            if (timer != null) return;
            timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!f.Visible || !f.Modal || f.Tag as string == "beantwortet") continue;
                    f.Tag = "beantwortet";
                    Dialoge.Add(f.Text + ":" + string.Join("|", f.Controls.Cast<Control>().Select(c => c.Text)));
                    if (Schritte.Count > 0) Schritte.Dequeue()(f); else f.DialogResult = Antwort;
                }
            };
            timer.Start();
        }

        public static T Find<T>(Control root, string name) where T : Control { return (T)root.Controls.Find(name, true).First(); }

        /// <summary>Clicks a button of a form as the user does.</summary>
        public static void Click(Form f, string name) { Find<Button>(f, name).PerformClick(); }

        /// <summary>New empty folder as working directory: the code's C:\obmeno-pilot-data names become relative ones in it.</summary>
        public static string Scratch()
        {
            string d = Path.Combine(Path.GetTempPath(), "core-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(d);
            Directory.SetCurrentDirectory(d);
            try { if (last != null) Directory.Delete(last, true); } catch (IOException) { }
            last = d;
            Start();
            return d;
        }

        /// <summary>Runs the WinForms loop until cond holds or the time is up.</summary>
        public static bool Wait(Func<bool> cond, int ms = 5000)
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            while (!cond() && DateTime.Now < end) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
            return cond();
        }
    }
}
