using System;
using System.Globalization;
using System.IO;
using System.Linq;
using aldenor.GEO;
using obmeno.Util;

namespace obmeno.PaL
{
    /// <summary>The site's fixed points and the trade's stake-out points, read from KOO/CSV files ("PointNo X Y Z [Code [Description]]").</summary>
    public partial class CL_obmenoFixAndStakeOutPoints
    {
        public CL_obmenoPointContainer FixPoints = new CL_obmenoPointContainer();
        public CL_obmenoPointContainer StakeOutPoints = new CL_obmenoPointContainer();
        /// <summary>Program folder (point symbol blocks in SystemDrawings).</summary>
        public string StartupPath { get; private set; }

        public CL_obmenoFixAndStakeOutPoints(string startupPath) { StartupPath = startupPath; }

        public CL_obmenoPointContainer Container(eOBMENO_XDataID what)
        {
            return what == eOBMENO_XDataID.OBMENO_xrecStakeoutPointsFile ? StakeOutPoints : FixPoints;
        }

        /// <summary>
        /// Replaces the fixed or stake-out points by those of the file. The separator is the first of ',', ' ', ';', tab
        /// that splits a line into four or more fields; lines whose X/Y/Z are not numbers (a header) are skipped.
        /// </summary>
        public bool ReadCsv(string file, eDateMode dateMode, eOBMENO_XDataID what)
        {
            CL_obmenoPointContainer c = Container(what);
            c.PointEntries.Clear();
            c.MaxKey = 0;
            try
            {
                foreach (string line in File.ReadAllLines(file))
                {
                    char sep = new[] { ',', ' ', ';', '\t' }.FirstOrDefault(s => line.Split(new[] { s }, StringSplitOptions.RemoveEmptyEntries).Length >= 4);
                    if (sep == '\0') continue;
                    string[] f = line.Split(new[] { sep }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).ToArray();
                    double x, y, z;
                    if (!double.TryParse(f[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x) ||
                        !double.TryParse(f[2], NumberStyles.Float, CultureInfo.InvariantCulture, out y) ||
                        !double.TryParse(f[3], NumberStyles.Float, CultureInfo.InvariantCulture, out z)) continue;
                    CL_obmenoPoint p = new CL_obmenoPoint(new Point3D(x, y, z));
                    p.Attributes.PointNo = f[0];
                    p.Attributes.Code = f.Length > 4 ? f[4] : string.Empty;
                    p.Attributes.Description = f.Length > 5 ? f[5] : string.Empty;
                    p.Attributes.obmenoXDataID = what;
                    p.Attributes.Date = dateMode == eDateMode.FileDate ? File.GetLastWriteTime(file) : DateTime.Now;
                    c.Add(p);
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.writeToLogFile("CL_obmenoFixAndStakeOutPoints.ReadCsv " + file + ": " + ex.Message);
                return false;
            }
        }
    }
}

namespace obmeno.PaL
{
    public partial class CL_obmenoFixAndStakeOutPoints
    {
        /// <summary>Draws the fixed or stake-out points (a small circle each, on their own layer).</summary>
        public void Draw(VectorDraw.Professional.vdObjects.vdDocument doc, eOBMENO_XDataID what, string application)
        {
            foreach (CL_obmenoPoint p in Container(what).PointEntries.Values)
            {
                if (string.IsNullOrEmpty(p.Attributes.Layername))
                    p.Attributes.Layername = what == eOBMENO_XDataID.OBMENO_xrecStakeoutPointsFile ? "OBMENO_Absteckpunkte" : "OBMENO_Festpunkte";
                PaLDraw.Point(doc, p, null, 1.0);
            }
        }
    }
}
