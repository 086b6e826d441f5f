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
}
