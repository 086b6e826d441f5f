using System.Collections.Generic;
using System.Globalization;
using System.IO;
using aldenor.DGM;
using aldenor.GEO;
using Xunit;

namespace Assist.Tests
{
    /// <summary>Terrain models loaded from a design file as the pilot loads them (LoadKomplett triangulates).</summary>
    public class DgmTests
    {
        private static CL_aldenorDGM Laden(List<string> zeilen)
        {
            string datei = Path.Combine(Ui.Ordner(), "entwurf.dg1");
            File.WriteAllLines(datei, zeilen);
            CL_aldenorDGM dgm = new CL_aldenorDGM(new CL_aldenorDGM_App());
            Assert.True(dgm.LoadKomplett(datei));
            return dgm;
        }

        private static double Hoehe(CL_aldenorDGM dgm, double x, double y)
        {
            Point3D p = new Point3D(x, y);
            int i = -1;
            return dgm.InterpolPktHoehe(p, ref i) ? p.Z : double.NaN;
        }

        /// <summary>Grid of terrain points 0..a in steps of s, heights z(x, y).</summary>
        private static List<string> Raster(double a, double s, System.Func<double, double, double> z)
        {
            List<string> l = new List<string>();
            for (double x = 0; x <= a; x += s)
                for (double y = 0; y <= a; y += s) l.Add(string.Format(CultureInfo.InvariantCulture, "P {0} {1} {2} {3}", l.Count + 1, x, y, z(x, y)));
            return l;
        }

        [Fact]
        public void Boundary_ClipsWithoutChangingTheHeightsInside()
        {
            System.Func<double, double, double> z = (x, y) => 50 + 0.05 * ((x - 10) * (x - 10) + (y - 10) * (y - 10));
            List<string> ohneRand = Raster(20, 2, z);
            ohneRand.AddRange(new[] { "P 201 1 3 56.5", "P 202 17 1 56.5", "P 203 19 17 56.5", "P 204 3 19 56.5" });   // corners on the terrain
            CL_aldenorDGM ohne = Laden(ohneRand);
            CL_aldenorDGM mit = Laden(new List<string>(ohneRand) { "R 201 202 203 204 201" });

            int n = 0;
            for (double x = 0.25; x < 20; x += 0.5)
                for (double y = 0.25; y < 20; y += 0.5)
                    if (!double.IsNaN(Hoehe(mit, x, y))) { Assert.Equal(Hoehe(ohne, x, y), Hoehe(mit, x, y), 6); n++; }
            Assert.InRange(n, 1000, 1200);   // 260 m² inside the boundary
        }

        [Fact]
        public void BreakLineVertexOnATerrainPoint_StaysInTheLine()
        {
            // flat terrain at 50 with a measured point at 52 on the ridge; the ridge line's middle vertex is that point
            List<string> l = Raster(16, 4, (x, y) => x == 8 && y == 8 ? 52 : 50);
            l.AddRange(new[] { "P 101 1 3 52", "P 102 8 8 52", "P 103 15 3 52", "B 101 102 103" });
            CL_aldenorDGM dgm = Laden(l);

            Assert.Equal(52, Hoehe(dgm, 4.5, 5.5), 6);    // halfway along the ridge from 101 to 102
            Assert.Equal(52, Hoehe(dgm, 11.5, 5.5), 6);
        }
    }
}
