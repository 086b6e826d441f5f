using System.Globalization;
using System.IO;
using System.Linq;
using zendeNia;
using zendeNia.FileFormatConversions;
using Xunit;

namespace Core.Tests
{
    public class CsvTests
    {
        [Fact]
        public void CsvPoints_BecomeFixPointsXml()
        {
            // Each test gets a fresh scratch folder, and the result is read from Festpunkte.xml in
            // it.
            string dir = Ui.Scratch();
            Pilot.Start();
            string csv = Path.Combine(dir, "punkte.csv");
            // The format is name;x;y;z with decimal points, read with InvariantCulture.
            File.WriteAllText(csv, "P1;100.5;200.25;300.0\r\nP2;101.5;201.25;301.0\r\n");
            Assert.True(CsvToPointsAndLinesXml.ReadCsv(csv, false, separator.Semikolon, CultureInfo.InvariantCulture,
                dateMode.today, pointDescr.koo_short, punktTyp.Festpunkt, string.Empty));

            var pal = obmeno.Util.Cl_XmlSerDeser<Cl_All_PointsPolyLinesOld>.DeserializeXMLFile(Path.Combine(dir, "Festpunkte.xml"));
            PointSymbolInfoOld p1 = pal.Points.PointEntries.Values.Single(p => p.code == "P1");
            Assert.Equal(100.5, p1.punkt.X);
            Assert.Equal(300.0, p1.punkt.Z);
            // Each CSV line becomes exactly one point entry.
            Assert.Equal(2, pal.Points.PointEntries.Count);
        }

        [Fact]
        public void SemicolonCsvWithDecimalCommas_IsReadWithTheChosenSeparator()
        {
            string dir = Ui.Scratch();
            Pilot.Start();
            string csv = Path.Combine(dir, "punkte.csv");
            // Decimal commas only work with a separator other than comma. de-DE reads "100,5" as
            // 100.5.
            File.WriteAllText(csv, "P1;100,5;200,25;300,0\r\n");
            Assert.True(CsvToPointsAndLinesXml.ReadCsv(csv, false, separator.Semikolon, new CultureInfo("de-DE"),
                dateMode.today, pointDescr.koo_short, punktTyp.Festpunkt, string.Empty), string.Join("\n", Ui.Dialoge));

            var pal = obmeno.Util.Cl_XmlSerDeser<Cl_All_PointsPolyLinesOld>.DeserializeXMLFile(Path.Combine(dir, "Festpunkte.xml"));
            PointSymbolInfoOld p1 = pal.Points.PointEntries.Values.Single(p => p.code == "P1");
            Assert.Equal(100.5, p1.punkt.X);
            Assert.Equal(200.25, p1.punkt.Y);
        }

        [Fact]
        public void CsvWithTooFewColumns_IsRefusedWithAMessage()
        {
            string dir = Ui.Scratch();
            Pilot.Start();
            string csv = Path.Combine(dir, "kaputt.csv");
            // This line has only a name and one coordinate.
            File.WriteAllText(csv, "P1;100.5\r\n");
            Assert.False(CsvToPointsAndLinesXml.ReadCsv(csv, false, separator.Semikolon, CultureInfo.InvariantCulture,
                dateMode.today, pointDescr.koo_short, punktTyp.Festpunkt, string.Empty));
            Assert.Contains(Ui.Dialoge, d => d.Contains("falsches Format"));
            // A refused file produces no output file.
            Assert.False(File.Exists(Path.Combine(dir, "Festpunkte.xml")));
        }
    }
}
