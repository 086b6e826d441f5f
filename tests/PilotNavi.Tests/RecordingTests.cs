/*
 * Checks the point and line store against a real file in the temp folder. Each test deletes its
 * file first, writes through one CL_obmenoPointsAndLines and reads back through a fresh instance
 * on the same path, so the assertions see what was saved rather than what is held in memory. The
 * point test also checks the figures drawn into a vdDocument. The line test builds its line
 * through a line manager before handing it to the store. The last test sets a dialog's text field
 * by reflection.
 */
using System.IO;
using System.Linq;
using aldenor.GEO;
using obmeno.PaL;
using VectorDraw.Professional.vdObjects;
using Xunit;

namespace PilotNavi.Tests
{
    /// <summary>
    /// Recording on the guidance screen as FRM_Navi.InitializeAndHelpers/.Messung/.UndoRedoAndExport do it: a point is drawn, added and saved
    /// (InsertPoint), undo takes it out of drawing and file (DeletePoint); a line is built point by point
    /// and kept when ended (AddPointToLine, LineEnd).
    /// </summary>
    public class RecordingTests
    {
        [Fact]
        public void RecordedPointIsSavedAndUndoRemovesIt()
        {
            string file = Path.Combine(Path.GetTempPath(), "navi_pal_points.xml");
            // Deleting first keeps entries from an earlier run out of the counts; File.Delete does
            // not throw when the file is absent.
            File.Delete(file);
            var doc = new vdDocument();
            var pal = new CL_obmenoPointsAndLines(file);
            var point = new CL_obmenoPointManager().GetNew_obmenoPoint(new Point3D(1, 2, 3), null, "0.02", "Bagger", new WGS84Point(), eOBMENO_XDataID.PointMeasurement);
            pal.DrawAddAndSave(point, doc, null, "OBMENO-Navi", "PointsAndLines");
            Assert.Single(new CL_obmenoPointsAndLines(file).Points.PointEntries);
            Assert.Contains(doc.Model.Entities.Cast<VectorDraw.Professional.vdPrimaries.vdFigure>(), f => !f.Deleted);

            // Remove changes memory and drawing only; SerializeXML writes the emptied list so the
            // fresh reader finds no entries.
            pal.Points.Remove(point, doc);
            pal.SerializeXML();
            Assert.Empty(new CL_obmenoPointsAndLines(file).Points.PointEntries);
            Assert.True(doc.Model.Entities.Cast<VectorDraw.Professional.vdPrimaries.vdFigure>().All(f => f.Deleted));
        }

        [Fact]
        public void EndedLineIsKeptWithItsPoints()
        {
            string file = Path.Combine(Path.GetTempPath(), "navi_pal_lines.xml");
            File.Delete(file);
            var doc = new vdDocument();
            var pal = new CL_obmenoPointsAndLines(file);
            var lines = new CL_obmenoLineManager(new CL_obmenoPointManager());
            lines.StartLine(doc, null);
            lines.AddPointToLine(new Point3D(0, 0, 0), true, null, "", "", "OBMENO-Navi", "PointsAndLines");
            lines.AddPointToLine(new Point3D(5, 0, 0), true, null, "", "", "OBMENO-Navi", "PointsAndLines");
            CL_obmenoLine line = lines.CurrentLine;
            // The line is taken from CurrentLine before CancelLine ends it, and the store then is
            // expected to save both of its points.
            lines.CancelLine();
            pal.UpdateAndSave(line, doc, null, "OBMENO-Navi", "PointsAndLines");

            var read = new CL_obmenoPointsAndLines(file);
            Assert.Equal(2, read.Lines.LineEntries.Values.Single().Polyline.Count);
        }

        [Fact]
        public void HeightTypedWithDecimalCommaIsTakenAsThatHeight()
        {
            using (var dlg = new garviLor.HoehenAbnahme(412.75))
            {
                // the keypad types the decimal separator of a German system
                var box = (System.Windows.Forms.TextBox)typeof(garviLor.HoehenAbnahme).GetField("textBox1", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(dlg);
                box.Text = "412,5";
                // A comma must count as decimal separator here: "412,5" is expected as 412.5
                // whatever the test machine's culture.
                Assert.Equal(412.5, dlg.HoehenReferenz);
            }
        }
    }
}
