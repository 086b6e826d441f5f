/*
 * Builds two points and one line in memory, turns them into a MigraDoc document with
 * ExportPlan.SurveySheet, reads back cells of its tables and saves it as PDF. The first table
 * lists points and the second lines; data rows are read from index 1, row 0 being taken as header.
 */
using System.IO;
using System.Linq;
using aldenor.GEO;
using MigraDocCore.DocumentObjectModel.Tables;
using NaviUtils;
using obmeno.PaL;
using Xunit;

namespace PilotNavi.Tests
{
    /// <summary>FRM_Navi.UndoRedoAndExport AufmassBlatt → CreatePDF_Aufmassblatt: the survey sheet of the recorded points and lines.</summary>
    public class SurveySheetTests
    {
        [Fact]
        public void SurveySheetListsRecordedPointsAndLinesAsPdf()
        {
            var pal = new CL_obmenoPointsAndLines();
            var manager = new CL_obmenoPointManager();
            var p = manager.GetNew_obmenoPoint(new Point3D(100.0, 200.0, 50.5), null, "0.02", "Bagger", new WGS84Point(), eOBMENO_XDataID.PointMeasurement);
            p.Attributes.Code = "Schacht";
            pal.Add(p);
            pal.Add(manager.GetNew_obmenoPoint(new Point3D(101.0, 200.0, 50.5), null, "0.02", "Bagger", new WGS84Point(), eOBMENO_XDataID.PointMeasurement));
            var l = new CL_obmenoLine();
            l.Attributes.Code = "Kante";
            l.Polyline.Add(new Point3D(0, 0, 0)); l.Polyline.Add(new Point3D(3, 4, 0)); l.Polyline.Add(new Point3D(3, 4, 12));
            pal.Lines.Add(l);

            var doc = ExportPlan.SurveySheet("Aufmaß", "Site / Trade", pal);
            var tables = doc.Sections[0].Elements.OfType<Table>().ToArray();
            // Row 1, cell 1 of the points table holds the code given to the first point.
            Assert.Equal("Schacht", ((MigraDocCore.DocumentObjectModel.Paragraph)tables[0].Rows[1].Cells[1].Elements[0]).Elements.OfType<MigraDocCore.DocumentObjectModel.Text>().Single().Content);
            // Column 0 numbers the points from 1 in the order they were added.
            Assert.Equal(new[] { "1", "2" }, new[] { 1, 2 }.Select(r => ((MigraDocCore.DocumentObjectModel.Paragraph)tables[0].Rows[r].Cells[0].Elements[0]).Elements.OfType<MigraDocCore.DocumentObjectModel.Text>().Single().Content));
            // The line runs 5 from (0,0,0) to (3,4,0) and 12 up to (3,4,12), so its length cell
            // reads 5 + 12 = 17, written with three decimals.
            Assert.Equal("17.000", ((MigraDocCore.DocumentObjectModel.Paragraph)tables[1].Rows[1].Cells[2].Elements[0]).Elements.OfType<MigraDocCore.DocumentObjectModel.Text>().Single().Content);

            string file = Path.Combine(Path.GetTempPath(), "navi_survey_sheet.pdf");
            ExportPlan.SavePdf(doc, file);
            // Every PDF file starts with the bytes "%PDF", so the first four bytes show one was
            // written.
            Assert.Equal("%PDF", new string(File.ReadAllBytes(file).Take(4).Select(b => (char)b).ToArray()));
        }
    }
}
