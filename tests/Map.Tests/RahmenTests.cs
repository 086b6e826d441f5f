using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using aldenor.MAP;
using aldenor.MAP.VD;
using Microsoft.Win32;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using Xunit;

public class RahmenTests
{
    [Fact]
    public void Rahmen_DrawsFrameIntoDocument()
    {
        string dir = Path.Combine(Path.GetTempPath(), "MapTests_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        // the settings folder (registry UserPath) points at the test's own folder
        var app = new CL_aldeViaRAW().Application;
        app.UserIniPath = dir;
        app.SetRegistry_IniPath();
        try
        {
            var doc = new vdDocument();
            // the user's picks: lower-left corner of the section, drag target (kept), base point
            doc.ActionUtility.UserPoints.Enqueue(new gPoint(3500000, 5400000, 0));
            doc.ActionUtility.UserPoints.Enqueue(new gPoint(3500000, 5400000, 0));
            doc.ActionUtility.UserPoints.Enqueue(new gPoint(0, 0, 0));
            // the user accepts the definition dialog as shown (1:5000, 163 x 248 mm map field)
            var t = new Timer { Interval = 50 };
            t.Tick += (s, e) =>
            {
                var f = Application.OpenForms.OfType<FRM_aldenorMAP_Define>().FirstOrDefault();
                if (f == null) return;
                t.Stop();
                ((Button)f.Controls.Find("BUT_Ok", true)[0]).PerformClick();
            };
            t.Start();

            CL_aldeViaRAW.CMD_aldenorMAP_Rahmen(doc);

            var layout = doc.LayOuts.FindName("Layout1");
            Assert.All(layout.Entities, e => Assert.Equal("GTCMAP_aldenorMAP", e.Layer.Name));
            Assert.True(layout.Entities.OfType<vdLine>().Any());
            // the viewport shows the picked section: 163 x 248 mm at 1:5000 = 815 x 1240 m
            var vp = layout.Entities.OfType<vdViewport>().Single();
            Assert.Equal(3500407.5, vp.ViewCenter.x, 3);
            Assert.Equal(5400620.0, vp.ViewCenter.y, 3);
            Assert.Equal(1240.0, vp.ViewSize, 3);
            var texts = layout.Entities.OfType<vdText>().Select(x => x.TextString).ToList();
            Assert.Contains("M 1:5000", texts);
            Assert.Contains(".25", texts);   // grid labels every 250 m: 5400250 is written "54" "00" ".25"
            Assert.True(File.Exists(Path.Combine(dir, "aldenorMAP.XMPF")));
        }
        finally
        {
            Registry.CurrentUser.OpenSubKey(@"Software\CyneTo\aldenorMAP.net", true)?.DeleteValue("UserPath", false);
            Directory.Delete(dir, true);
        }
    }

    [Fact]
    public void Blattschnitt_FileWithShortLine_LoadsEveryFullEntry()
    {
        // a sheet-cut file as the user picks it in the dialog: two full entries around a short line
        string file = Path.Combine(Path.GetTempPath(), "MapTests_" + Guid.NewGuid().ToString("N") + ".map");
        File.WriteAllText(file, ";Name UL_X UL_Y OR_X OR_Y Masstab KoordLeiste KoordLeisteFormat GridStil GridStep\r\n"
            + "A0_1 -25000 -24000 25000 -20000 1000 2 0 0 50\r\n"
            + "A0_2 25000\r\n"
            + "A1_1 -25000 -20000 25000 -15000 1000 2 1 0 50\r\n");
        try
        {
            var table = new aldenor.Tools.CL_aldenorTypeTable();
            typeof(CL_aldeViaRAW).Assembly.GetType("aldenor.MAP.CL_aldenorMAP_Blattschnitt")
                .GetMethod("LoadTypeTable").Invoke(null, new object[] { table, file });
            Assert.Equal(new[] { "A0_1", "A1_1" }, Enumerable.Range(0, table.Count).Select(i => table[i].m_csBezeichnung));
        }
        finally
        {
            File.Delete(file);
        }
    }
}
