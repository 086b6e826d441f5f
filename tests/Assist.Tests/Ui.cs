using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using aldenor.DGM;
using aldenor.DGM_VD;
using aldenor.GEO;
using VectorDraw.Professional.vdObjects;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Assist.Tests
{
    /// <summary>Drives the forms as a user would: controls by name, modal dialogs answered from a queue.</summary>
    internal static class Ui
    {
        private static readonly List<KeyValuePair<string, Action<Form>>> antworten = new List<KeyValuePair<string, Action<Form>>>();
        public static readonly List<string> Dialoge = new List<string>();
        private static Timer timer;

        /// <summary>Queues what to do with the next modal dialog of that type (e.g. press a named button); others are cancelled.</summary>
        public static void Antwort(string typ, Action<Form> a) { antworten.Add(new KeyValuePair<string, Action<Form>>(typ, a)); Start(); }

        /// <summary>Fresh start of a test: no queued answers, no forms left open by an earlier test.</summary>
        public static void Neu()
        {
            antworten.Clear();
            Dialoge.Clear();
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
            Start();
        }

        public static Action<Form> Knopf(string name) { return f => Klick(f, name); }

        public static Action<Form> Ergebnis(DialogResult r) { return f => f.DialogResult = r; }

        private static void Start()
        {
            if (timer != null) return;
            timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!f.Visible || !f.Modal || f.Tag as string == "beantwortet") continue;
                    f.Tag = "beantwortet";
                    Dialoge.Add(f.GetType().Name + ":" + f.Text);
                    int i = antworten.FindIndex(a => a.Key == f.GetType().Name);
                    if (i < 0) { f.DialogResult = DialogResult.Cancel; continue; }
                    Action<Form> a = antworten[i].Value;
                    antworten.RemoveAt(i);
                    a(f);
                }
            };
            timer.Start();
        }

        public static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).First();
        }

        public static void Klick(Control root, string name)
        {
            Control c = root.Controls.Find(name, true).First();
            MethodInfo m = c.GetType().GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic);
            m.Invoke(c, new object[] { EventArgs.Empty });
        }

        public static void Text(Control root, string name, string text)
        {
            TextBox t = Find<TextBox>(root, name);
            t.Focus();
            t.Text = text;
            MethodInfo m = typeof(Control).GetMethod("OnLeave", BindingFlags.Instance | BindingFlags.NonPublic);
            m.Invoke(t, new object[] { EventArgs.Empty });
        }

        public static void Pump(int ms = 100)
        {
            DateTime ende = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < ende) { Application.DoEvents(); System.Threading.Thread.Sleep(5); }
        }

        /// <summary>A fresh empty working folder (the programs' fixed C:\ paths become relative names there).</summary>
        public static string Ordner()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "assist_" + Path.GetRandomFileName())).FullName;
            Directory.SetCurrentDirectory(dir);
            return dir;
        }

        /// <summary>A terrain model from points (triangulated), saved as name.dg1 in folder when given.</summary>
        public static CL_aldenorDGM_VDRAW Dgm(vdDocument doc, string name, string folder, params Point3D[] pts)
        {
            CL_aldenorDGM_VDRAW dgm = new CL_aldenorDGM_VDRAW(new CL_aldenorDGM_App(), doc);
            int idx;
            foreach (Point3D p in pts) dgm.Punkte.AddNewPunkt(p, null, out idx);
            Assert.True(dgm.DoTriangulation(false));
            dgm.FileName_Pkt = Path.Combine(folder ?? ".", name + ".dg1");
            if (folder != null) Assert.True(dgm.SaveDgmToFile());
            return dgm;
        }

        /// <summary>Square model of edge a at height z (corners and centre).</summary>
        public static Point3D[] Quadrat(double x0, double y0, double a, double z)
        {
            return new[] { new Point3D(x0, y0, z), new Point3D(x0 + a, y0, z), new Point3D(x0 + a, y0 + a, z), new Point3D(x0, y0 + a, z), new Point3D(x0 + a / 2, y0 + a / 2, z) };
        }
    }
}
