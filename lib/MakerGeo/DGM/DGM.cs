using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using aldenor.GEO;

namespace aldenor.DGM
{
    /// <summary>Settings shared by the terrain models of an application.</summary>
    public class CL_aldenorDGM_App
    {
        /// <summary>Snap radius: a new point closer than this (plan) to an existing one is that point.</summary>
        public double m_dPktFangRadius = 0.001;
        public byte m_sDgmAlphaBlending = 255;
        public bool UseEnviroment { get; set; } = true;
        public string DefaultPath { get; private set; } = "";
        public void SetDefaultPath(string csPath) { DefaultPath = csPath ?? ""; }
    }

    public class CL_aldenorDGM_Punkt
    {
        public string PunktNr;
        public Point3D Koordinaten;
    }

    /// <summary>Points of a terrain model.</summary>
    public class CL_aldenorDGM_Punkte
    {
        public List<CL_aldenorDGM_Punkt> m_alPunkte = new List<CL_aldenorDGM_Punkt>();
        public double m_dZ_min = double.MaxValue, m_dZ_max = double.MinValue;
        internal double m_dFang = 0.001;
        public int Count => m_alPunkte.Count;
        public CL_aldenorDGM_Punkt this[int i] => m_alPunkte[i];

        /// <summary>Adds a point (number csNr, or the next free number when null). False when it snaps onto an existing point; nIndex is then that point.</summary>
        public bool AddNewPunkt(Point3D p, string csNr, out int nIndex)
        {
            for (nIndex = 0; nIndex < m_alPunkte.Count; nIndex++)
                if (m_alPunkte[nIndex].Koordinaten.Distance2D(p) < m_dFang) return false;
            m_alPunkte.Add(new CL_aldenorDGM_Punkt { PunktNr = csNr ?? (m_alPunkte.Count + 1).ToString(CultureInfo.InvariantCulture), Koordinaten = new Point3D(p.X, p.Y, p.Z) });
            m_dZ_min = Math.Min(m_dZ_min, p.Z); m_dZ_max = Math.Max(m_dZ_max, p.Z);
            return true;
        }
        internal int IndexOf(string nr) => m_alPunkte.FindIndex(p => p.PunktNr == nr);
        internal void UpdateExtrema() { m_dZ_min = double.MaxValue; m_dZ_max = double.MinValue; foreach (var p in m_alPunkte) { m_dZ_min = Math.Min(m_dZ_min, p.Koordinaten.Z); m_dZ_max = Math.Max(m_dZ_max, p.Koordinaten.Z); } }
    }

    /// <summary>Triangle of a terrain model (indices into the points).</summary>
    public class CL_aldenorDGM_Dreieck
    {
        public int P1, P2, P3;
        public CL_aldenorDGM_Dreieck(int a, int b, int c) { P1 = a; P2 = b; P3 = c; }
    }

    /// <summary>Grid for volume computation and raster drawing (corners bottom-left / top-right, steps in X and Y).</summary>
    public class aldenorGridNet
    {
        public Point3D Point_BottomLeft { get; set; } = new Point3D();
        public Point3D Point_TopRight { get; set; } = new Point3D();
        public double Step_RX { get; set; } = 1;
        public double Step_HY { get; set; } = 1;
        public int Anzahl_RX { get; private set; }
        public int Anzahl_HY { get; private set; }
        public void Set_PointUL(double x, double y, double z) { Point_BottomLeft = new Point3D(x, y, z); }
        public void Set_PointOR(double x, double y, double z) { Point_TopRight = new Point3D(x, y, z); }
        /// <summary>Number of grid cells in X and Y.</summary>
        public void ElementeErmitteln()
        {
            Anzahl_RX = Step_RX > 0 ? (int)Math.Ceiling((Point_TopRight.X - Point_BottomLeft.X) / Step_RX) : 0;
            Anzahl_HY = Step_HY > 0 ? (int)Math.Ceiling((Point_TopRight.Y - Point_BottomLeft.Y) / Step_HY) : 0;
        }
    }

    public class CL_aldenorDGM_Parameter_Massen
    {
        public bool m_bCreateDG3, m_bCreateREB22, m_bDrawAufAbtrag, m_bDrawRaster, m_bMitRaster;
        public double m_dTextHoehe = 1;
        public aldenorGridNet m_clGridNet = new aldenorGridNet();
        /// <summary>Grid over the extent of the model with the given steps.</summary>
        public void DefineDefaultGrid(CL_aldenorDGM clDgm, double dStepX, double dStepY)
        {
            m_clGridNet.Set_PointUL(clDgm.R_min, clDgm.H_min, clDgm.Z_min);
            m_clGridNet.Set_PointOR(clDgm.R_max, clDgm.H_max, clDgm.Z_min);
            m_clGridNet.Step_RX = dStepX; m_clGridNet.Step_HY = dStepY;
            m_clGridNet.ElementeErmitteln();
        }
    }

    /// <summary>Slope parameters: angle of the slope, side of the polygon, direction (down/up), step along the polygon, drawing settings.</summary>
    public class CL_aldenorDGM_BoeschParameter
    {
        public bool m_bAbwaerts, m_bDoLinksVomPolygon, m_bPlotHilfslinien, m_bPlotPolygon;
        public string m_csLayer = "0";
        public double m_dStep = 1;
        public int m_nFarbe = 7;
        /// <summary>Slope angle against the horizontal in gon.</summary>
        public double WinkelGon { get; set; } = 50;
    }

    public static class CL_aldenorDGM_Boeschung
    {
        /// <summary>
        /// Runs a slope from the polygon (at steps of m_dStep along it, sweeping round corners that open to the slope side) out to the chosen side, rising (or falling with m_bAbwaerts)
        /// at WinkelGon, until it meets the terrain model; the meeting points form clBoeschKopf. False when no slope line met the model.
        /// </summary>
        public static bool Create_BoeschungFromPoly(CL_aldenorDGM clDgm, PolyLine3D clPoly, CL_aldenorDGM_BoeschParameter p, ref PolyLine3D clBoeschKopf)
        {
            if (clBoeschKopf == null) clBoeschKopf = new PolyLine3D();
            clBoeschKopf.Clear();
            if (clDgm == null || clPoly == null || clPoly.Count < 2) return false;
            double dTan = Math.Tan(aldenorGeo.Gon2Rad(p.WinkelGon)) * (p.m_bAbwaerts ? -1 : 1);
            double dMax = Math.Max(clDgm.R_max - clDgm.R_min, clDgm.H_max - clDgm.H_min) + 1, dStep = Math.Max(p.m_dStep, 1e-3);
            int n = clPoly.Closed ? clPoly.Count : clPoly.Count - 1;
            var nrm = new double[n][];
            for (int i = 0; i < n; i++)
            {
                Point3D a = clPoly[i], b = clPoly[(i + 1) % clPoly.Count];
                double len = a.Distance2D(b), f = p.m_bDoLinksVomPolygon ? 1 : -1;   // left normal, or right for the other side
                nrm[i] = len == 0 ? null : new[] { -(b.Y - a.Y) / len * f, (b.X - a.X) / len * f };
            }
            double dLast = 1;
            for (int i = 0; i < n; i++)
            {
                if (nrm[i] == null) continue;
                Point3D a = clPoly[i], b = clPoly[(i + 1) % clPoly.Count];
                int nSteps = Math.Max(1, (int)Math.Ceiling(a.Distance2D(b) / dStep));
                for (int k = 0; k <= nSteps; k++)
                {
                    if (k == nSteps && (i < n - 1 || clPoly.Closed)) break;   // the next segment starts here
                    double t = (double)k / nSteps;
                    var s = new Point3D(a.X + t * (b.X - a.X), a.Y + t * (b.Y - a.Y), a.Z + t * (b.Z - a.Z));
                    Point3D hit = clDgm.SlopeHit(s, nrm[i][0], nrm[i][1], dTan, dMax);
                    if (hit != null) { clBoeschKopf.Add(hit); dLast = hit.Distance2D(s); }
                }
                // at a corner that opens to the slope side the slope sweeps round the corner (cone) in steps of about m_dStep
                int j = i + 1 < n ? i + 1 : clPoly.Closed ? 0 : -1;
                if (j < 0 || nrm[j] == null) continue;
                double th = Math.Atan2(nrm[i][0] * nrm[j][1] - nrm[i][1] * nrm[j][0], nrm[i][0] * nrm[j][0] + nrm[i][1] * nrm[j][1]);
                if (p.m_bDoLinksVomPolygon ? th >= 0 : th <= 0) continue;
                int m = Math.Max(1, (int)Math.Ceiling(Math.Abs(th) * Math.Max(dLast, dStep) / dStep));
                for (int k = 1; k < m; k++)
                {
                    double w = th * k / m, c = Math.Cos(w), sn = Math.Sin(w);
                    Point3D hit = clDgm.SlopeHit(b, nrm[i][0] * c - nrm[i][1] * sn, nrm[i][0] * sn + nrm[i][1] * c, dTan, dMax);
                    if (hit != null) clBoeschKopf.Add(hit);
                }
            }
            clBoeschKopf.Closed = clPoly.Closed;
            return clBoeschKopf.Count > 0;
        }
    }

    /// <summary>Triangulated terrain model (DGM): points, triangles (Delaunay, break lines and boundary polygons made edges), boundary polygons and break lines; heights by interpolation in the triangle under a point.</summary>
    public partial class CL_aldenorDGM
    {
        protected CL_aldenorDGM_App m_clApp;
        public CL_aldenorDGM_Punkte Punkte { get; protected set; } = new CL_aldenorDGM_Punkte();
        public List<CL_aldenorDGM_Dreieck> Dreiecke { get; protected set; } = new List<CL_aldenorDGM_Dreieck>();
        public List<List<string>> Bruchkanten { get; protected set; } = new List<List<string>>();
        public List<List<string>> RandPolygone { get; protected set; } = new List<List<string>>();
        public bool MitBruchkanten { get; set; }
        public string FileName_Pkt { get; set; } = "";
        public string FileName_REB22 { get; protected set; } = "";
        public string FileName_REB22_Lst { get; protected set; } = "";
        public string FileName_REB22_ResultPDF { get; protected set; } = "";
        public string BaseName => Path.GetFileNameWithoutExtension(FileName_Pkt ?? "");
        public CL_aldenorDGM_App Application => m_clApp;

        public CL_aldenorDGM(CL_aldenorDGM_App clApp) { m_clApp = clApp ?? new CL_aldenorDGM_App(); Punkte.m_dFang = m_clApp.m_dPktFangRadius; }

        double Ext(Func<Point3D, double> f, bool max) => Punkte.Count == 0 ? 0 : max ? Punkte.m_alPunkte.Max(p => f(p.Koordinaten)) : Punkte.m_alPunkte.Min(p => f(p.Koordinaten));
        public double R_min => Ext(p => p.X, false);
        public double R_max => Ext(p => p.X, true);
        public double H_min => Ext(p => p.Y, false);
        public double H_max => Ext(p => p.Y, true);
        public double Z_min => Ext(p => p.Z, false);
        public double Z_max => Ext(p => p.Z, true);

        public virtual void Clear() { m_idx = null; Punkte = new CL_aldenorDGM_Punkte { m_dFang = m_clApp.m_dPktFangRadius }; Dreiecke.Clear(); Bruchkanten.Clear(); RandPolygone.Clear(); }

        Point3D P(int i) => Punkte.m_alPunkte[i].Koordinaten;

        /// <summary>Delaunay triangulation of the points (Bowyer-Watson); with MitBruchkanten the break lines become triangle edges; with bMitRand the model is clipped by the boundary polygons.</summary>
        public bool DoTriangulation(bool bMitRand)
        {
            Punkte.m_dFang = m_clApp.m_dPktFangRadius;
            Dreiecke.Clear(); m_idx = null;
            int n = Punkte.Count;
            if (n < 3) return false;
            double x0 = R_min, y0 = H_min, d = Math.Max(R_max - x0, H_max - y0) + 1, cx = x0 + d / 2, cy = y0 + d / 2;
            // local coordinates (precision) and a far super triangle (so the hull edges survive)
            var pts = Punkte.m_alPunkte.Select(p => new Point3D((p.Koordinaten.X - cx) / d, (p.Koordinaten.Y - cy) / d)).ToList();
            pts.Add(new Point3D(-1e4, -1e4)); pts.Add(new Point3D(1e4, -1e4)); pts.Add(new Point3D(0, 1e4));
            var tris = new List<int[]> { new[] { n, n + 1, n + 2 } };
            var circ = new List<double[]> { Circum(pts, tris[0]) };
            for (int i = 0; i < n; i++)
            {
                Point3D p = pts[i];
                var cav = new List<int>();
                for (int t = 0; t < tris.Count; t++)
                {
                    double[] c = circ[t];
                    double dx = p.X - c[0], dy = p.Y - c[1];
                    if (dx * dx + dy * dy <= c[2]) cav.Add(t);
                }
                // the cavity must be star-shaped from p (cocircular points, rounding): a triangle with an outer edge that p does not see stays
                Dictionary<long, int[]> edges;
                while (true)
                {
                    edges = new Dictionary<long, int[]>();
                    foreach (int t in cav)
                        for (int e = 0; e < 3; e++)
                        {
                            int a = tris[t][e], b = tris[t][(e + 1) % 3];
                            long key = (long)Math.Min(a, b) * 1000003L + Math.Max(a, b);
                            if (!edges.Remove(key)) edges[key] = new[] { a, b, t };
                        }
                    int[] bad = edges.Values.FirstOrDefault(e => Cross(pts[e[0]], pts[e[1]], p) <= 0);
                    if (bad == null) break;
                    cav.Remove(bad[2]);
                }
                for (int k = cav.Count - 1; k >= 0; k--) { tris.RemoveAt(cav[k]); circ.RemoveAt(cav[k]); }
                foreach (int[] e in edges.Values)
                {
                    int[] tr = { e[0], e[1], i };
                    tris.Add(tr); circ.Add(Circum(pts, tr));
                }
            }
            foreach (int[] tr in tris)
                if (tr[0] < n && tr[1] < n && tr[2] < n && Math.Abs(Cross(pts[tr[0]], pts[tr[1]], pts[tr[2]])) > 1e-12)
                    Dreiecke.Add(new CL_aldenorDGM_Dreieck(tr[0], tr[1], tr[2]));
            if (MitBruchkanten)
                foreach (List<string> b in Bruchkanten) { PolyLine3D pl = ToPoly(b); pl.Closed = false; InsertLine(pl, true); }
            if (bMitRand)
                foreach (List<string> r in RandPolygone) DelTriangsOutOfPolygon(ToPoly(r));
            Punkte.UpdateExtrema();
            return Dreiecke.Count > 0;
        }

        static double Cross(Point3D a, Point3D b, Point3D c) => (b.X - a.X) * (c.Y - a.Y) - (b.Y - a.Y) * (c.X - a.X);
        static double[] Circum(List<Point3D> p, int[] t)
        {
            Point3D a = p[t[0]], b = p[t[1]], c = p[t[2]];
            double d = 2 * (a.X * (b.Y - c.Y) + b.X * (c.Y - a.Y) + c.X * (a.Y - b.Y));
            if (d == 0) return new[] { 0.0, 0.0, double.MaxValue };
            double a2 = a.X * a.X + a.Y * a.Y, b2 = b.X * b.X + b.Y * b.Y, c2 = c.X * c.X + c.Y * c.Y;
            double ux = (a2 * (b.Y - c.Y) + b2 * (c.Y - a.Y) + c2 * (a.Y - b.Y)) / d, uy = (a2 * (c.X - b.X) + b2 * (a.X - c.X) + c2 * (b.X - a.X)) / d;
            return new[] { ux, uy, (a.X - ux) * (a.X - ux) + (a.Y - uy) * (a.Y - uy) };
        }

        PolyLine3D ToPoly(List<string> nrs)
        {
            var pl = new PolyLine3D { Closed = true };
            foreach (string nr in nrs) { int i = Punkte.IndexOf(nr); if (i >= 0) pl.Add(P(i)); }
            return pl;
        }

        internal static bool InPolygon(PolyLine3D pl, double x, double y)
        {
            bool inside = false;
            for (int i = 0, j = pl.Count - 1; i < pl.Count; j = i++)
                if ((pl[i].Y > y) != (pl[j].Y > y) && x < (pl[j].X - pl[i].X) * (y - pl[i].Y) / (pl[j].Y - pl[i].Y) + pl[i].X) inside = !inside;
            return inside;
        }

        /// <summary>Clips the model by the polygon: its sides become triangle edges (new points take the model's height), then the triangles whose centre lies outside are dropped.</summary>
        public void DelTriangsOutOfPolygon(PolyLine3D clPoly)
        {
            if (clPoly == null || clPoly.Count < 3) return;
            m_idx = null;
            InsertLine(new PolyLine3D(clPoly) { Closed = true }, false);
            Dreiecke.RemoveAll(t => !InPolygon(clPoly, (P(t.P1).X + P(t.P2).X + P(t.P3).X) / 3, (P(t.P1).Y + P(t.P2).Y + P(t.P3).Y) / 3));
            Punkte.UpdateExtrema();
        }

        /// <summary>Makes the polyline a chain of triangle edges: its vertices and the points where it crosses edges are inserted (height along the line with bZLinie, else from the model).</summary>
        void InsertLine(PolyLine3D pl, bool bZLinie)
        {
            double f = Math.Max(m_clApp.m_dPktFangRadius, 1e-9);
            foreach (Point3D p in pl) InsertPoint(p, f);
            for (int i = 0; i < (pl.Closed ? pl.Count : pl.Count - 1); i++)
            {
                Point3D a = pl[i], b = pl[(i + 1) % pl.Count];
                double rx = b.X - a.X, ry = b.Y - a.Y, len = Math.Sqrt(rx * rx + ry * ry);
                for (int t = 0; t < Dreiecke.Count; t++)
                    for (int e = 0; e < 3; e++)
                    {
                        int[] v = { Dreiecke[t].P1, Dreiecke[t].P2, Dreiecke[t].P3 };
                        Point3D c = P(v[e]), d = P(v[(e + 1) % 3]);
                        double sx = d.X - c.X, sy = d.Y - c.Y, den = rx * sy - ry * sx;
                        if (den == 0 || Math.Abs((c.X - a.X) * ry - (c.Y - a.Y) * rx) < f * len && Math.Abs((d.X - a.X) * ry - (d.Y - a.Y) * rx) < f * len) continue;   // parallel, or the edge lies on the line
                        double s = ((c.X - a.X) * sy - (c.Y - a.Y) * sx) / den, u = ((c.X - a.X) * ry - (c.Y - a.Y) * rx) / den;
                        var x = new Point3D(a.X + s * rx, a.Y + s * ry, bZLinie ? a.Z + s * (b.Z - a.Z) : c.Z + u * (d.Z - c.Z));
                        if (s < 0 || s > 1 || u < 0 || u > 1 || x.Distance2D(a) < f || x.Distance2D(b) < f || x.Distance2D(c) < f || x.Distance2D(d) < f) continue;
                        SplitEdge(v[e], v[(e + 1) % 3], x);
                        t--; break;   // the split triangle is looked at again; the new edges end on the line
                    }
            }
        }

        /// <summary>Inserts a point of the model's height into the triangle under it (onto the edge when within f of it); nothing when a corner is within f or outside the model.</summary>
        void InsertPoint(Point3D p, double f)
        {
            var q = new Point3D(p.X, p.Y);
            int t = -1;
            if (!InterpolPktHoehe(q, ref t)) return;
            int[] v = { Dreiecke[t].P1, Dreiecke[t].P2, Dreiecke[t].P3 };
            if (v.Any(i => P(i).Distance2D(q) < f)) return;
            for (int e = 0; e < 3; e++)
                if (Math.Abs(Cross(P(v[e]), P(v[(e + 1) % 3]), q)) < f * P(v[e]).Distance2D(P(v[(e + 1) % 3]))) { SplitEdge(v[e], v[(e + 1) % 3], q); return; }
            int n = NewPunkt(q);
            Dreiecke[t] = new CL_aldenorDGM_Dreieck(v[0], v[1], n); Dreiecke.Add(new CL_aldenorDGM_Dreieck(v[1], v[2], n)); Dreiecke.Add(new CL_aldenorDGM_Dreieck(v[2], v[0], n));
        }

        /// <summary>Splits the edge c-d at x in the triangles on both sides (their orientation kept).</summary>
        void SplitEdge(int c, int d, Point3D x)
        {
            int n = NewPunkt(x);
            for (int t = Dreiecke.Count - 1; t >= 0; t--)
            {
                int[] v = { Dreiecke[t].P1, Dreiecke[t].P2, Dreiecke[t].P3 };
                int k = Array.IndexOf(v, c), m = Array.IndexOf(v, d);
                if (k < 0 || m < 0) continue;
                int e = (k + 1) % 3 == m ? k : m;
                Dreiecke[t] = new CL_aldenorDGM_Dreieck(v[e], n, v[(e + 2) % 3]); Dreiecke.Add(new CL_aldenorDGM_Dreieck(n, v[(e + 1) % 3], v[(e + 2) % 3]));
            }
        }

        int NewPunkt(Point3D p)
        {
            m_idx = null;
            Punkte.m_alPunkte.Add(new CL_aldenorDGM_Punkt { PunktNr = (Punkte.Count + 1).ToString(CultureInfo.InvariantCulture), Koordinaten = new Point3D(p.X, p.Y, p.Z) });
            return Punkte.Count - 1;
        }

        /// <summary>Removes points lying on another point (snap radius) and drops the triangulation; returns the number removed.</summary>
        public int DelDoppeltePunkte()
        {
            var keep = new CL_aldenorDGM_Punkte { m_dFang = Math.Max(m_clApp.m_dPktFangRadius, 1e-9) };
            foreach (var p in Punkte.m_alPunkte) keep.AddNewPunkt(p.Koordinaten, p.PunktNr, out _);
            int n = Punkte.Count - keep.Count;
            if (n > 0) { Punkte = keep; Dreiecke.Clear(); }
            return n;
        }

        /// <summary>Boundary polygon given by point numbers (triangles outside it are dropped on triangulation).</summary>
        public void LadeRandPolygoneVektor(List<string> liPktNr, bool bErsetzen) { if (bErsetzen) RandPolygone.Clear(); RandPolygone.Add(new List<string>(liPktNr)); }
        /// <summary>Break line given by point numbers (made triangle edges on triangulation with MitBruchkanten).</summary>
        public void LadeBruchkantenVektor(List<string> liPktNr, bool bErsetzen) { if (bErsetzen) Bruchkanten.Clear(); Bruchkanten.Add(new List<string>(liPktNr)); }

        public void Translation_Z(double dZ) { foreach (var p in Punkte.m_alPunkte) p.Koordinaten.Z += dZ; Punkte.UpdateExtrema(); }

        /// <summary>Recomputes the cached extrema after points were changed.</summary>
        public void EbenenParameterBerechnen() => Punkte.UpdateExtrema();

        /// <summary>Height of the terrain under the point: sets clPkt.Z from the triangle under it (nIndTriang: hint in, triangle index out). False outside the model.</summary>
        public virtual bool InterpolPktHoehe(Point3D clPkt, ref int nIndTriang)
        {
            if (nIndTriang >= 0 && nIndTriang < Dreiecke.Count && HeightIn(Dreiecke[nIndTriang], clPkt)) return true;
            List<int> cand = Bucket(clPkt.X, clPkt.Y);
            if (cand != null)
                foreach (int i in cand)
                    if (HeightIn(Dreiecke[i], clPkt)) { nIndTriang = i; return true; }
            nIndTriang = -1;
            return false;
        }

        // bucket grid over the triangles (rebuilt when the triangle list or point list changed)
        List<int>[] m_idx; int m_idxCount = -1, m_idxN; double m_idxX0, m_idxY0, m_idxCell; CL_aldenorDGM_Punkte m_idxPunkte;
        List<int> Bucket(double x, double y)
        {
            if (m_idx == null || m_idxCount != Dreiecke.Count || m_idxPunkte != Punkte) BuildIndex();
            if (Dreiecke.Count == 0) return null;
            int i = (int)Math.Floor((x - m_idxX0) / m_idxCell), j = (int)Math.Floor((y - m_idxY0) / m_idxCell);
            return i < 0 || j < 0 || i >= m_idxN || j >= m_idxN ? null : m_idx[i * m_idxN + j];
        }
        void BuildIndex()
        {
            m_idxCount = Dreiecke.Count; m_idxPunkte = Punkte;
            m_idxN = Math.Max(1, Math.Min(512, (int)Math.Sqrt(Dreiecke.Count)));
            m_idxX0 = R_min; m_idxY0 = H_min;
            m_idxCell = Math.Max(Math.Max(R_max - m_idxX0, H_max - m_idxY0) / m_idxN, 1e-9) * 1.000001;
            m_idx = new List<int>[m_idxN * m_idxN];
            for (int t = 0; t < Dreiecke.Count; t++)
            {
                Point3D a = P(Dreiecke[t].P1), b = P(Dreiecke[t].P2), c = P(Dreiecke[t].P3);
                int i0 = Cl(Math.Min(a.X, Math.Min(b.X, c.X)), m_idxX0), i1 = Cl(Math.Max(a.X, Math.Max(b.X, c.X)), m_idxX0);
                int j0 = Cl(Math.Min(a.Y, Math.Min(b.Y, c.Y)), m_idxY0), j1 = Cl(Math.Max(a.Y, Math.Max(b.Y, c.Y)), m_idxY0);
                for (int i = i0; i <= i1; i++)
                    for (int j = j0; j <= j1; j++) (m_idx[i * m_idxN + j] ?? (m_idx[i * m_idxN + j] = new List<int>())).Add(t);
            }
        }
        int Cl(double v, double v0) => Math.Max(0, Math.Min(m_idxN - 1, (int)Math.Floor((v - v0) / m_idxCell)));

        internal double Height(double x, double y) { var p = new Point3D(x, y); int i = -1; return InterpolPktHoehe(p, ref i) ? p.Z : double.NaN; }

        bool HeightIn(CL_aldenorDGM_Dreieck t, Point3D q)
        {
            Point3D a = P(t.P1), b = P(t.P2), c = P(t.P3);
            double d = Cross(a, b, c);
            if (d == 0) return false;
            double l1 = Cross(q, b, c) / d, l2 = Cross(a, q, c) / d, l3 = 1 - l1 - l2;
            const double e = -1e-9;
            if (l1 < e || l2 < e || l3 < e) return false;
            q.Z = l1 * a.Z + l2 * b.Z + l3 * c.Z;
            return true;
        }

        /// <summary>Adds to the profile the points where its segments cross triangle edges (m_bOrgPkt false).</summary>
        public void SchnittspurErweitern(CL_aldenorProfilePoly clProfile, bool bNurInnerhalb)
        {
            var edges = new HashSet<long>();
            var list = new List<int[]>();
            foreach (var t in Dreiecke)
                foreach (var e in new[] { new[] { t.P1, t.P2 }, new[] { t.P2, t.P3 }, new[] { t.P3, t.P1 } })
                    if (edges.Add((long)Math.Min(e[0], e[1]) * 1000003L + Math.Max(e[0], e[1]))) list.Add(e);
            for (int i = clProfile.Count - 2; i >= 0; i--)
            {
                CL_aldenorProfilePoint a = clProfile[i], b = clProfile[i + 1];
                var ts = new List<double>();
                foreach (int[] e in list)
                {
                    Point3D c = P(e[0]), d = P(e[1]);
                    double rx = b.X - a.X, ry = b.Y - a.Y, sx = d.X - c.X, sy = d.Y - c.Y, den = rx * sy - ry * sx;
                    if (den == 0) continue;
                    double t = ((c.X - a.X) * sy - (c.Y - a.Y) * sx) / den, u = ((c.X - a.X) * ry - (c.Y - a.Y) * rx) / den;
                    if (t > 1e-9 && t < 1 - 1e-9 && u >= 0 && u <= 1) ts.Add(t);
                }
                ts.Sort();
                for (int k = ts.Count - 1; k >= 0; k--)
                    clProfile.Insert(i + 1, new CL_aldenorProfilePoint { X = a.X + ts[k] * (b.X - a.X), Y = a.Y + ts[k] * (b.Y - a.Y), m_bOrgPkt = false });
            }
        }

        /// <summary>Sets m_dZinterpoliert of each profile point from the model; dZ_Default where there is no terrain.</summary>
        public void SchnittspurInterpolieren(CL_aldenorProfilePoly clProfile, double dZ_Default)
        {
            int n = -1;
            foreach (var p in clProfile)
            {
                var q = new Point3D(p.X, p.Y);
                p.m_dZinterpoliert = InterpolPktHoehe(q, ref n) ? q.Z : dZ_Default;
            }
        }

        /// <summary>Walks from s along (nx,ny) with slope dTan until the line meets the terrain; null when it does not within dMax.</summary>
        internal Point3D SlopeHit(Point3D s, double nx, double ny, double dTan, double dMax)
        {
            double step = 0.1, prev = double.NaN, prevD = 0;
            for (double d = 0; d <= dMax; d += step)
            {
                double h = Height(s.X + d * nx, s.Y + d * ny);
                if (double.IsNaN(h)) { if (d > 0 && !double.IsNaN(prev)) return null; prev = double.NaN; continue; }
                double f = s.Z + d * dTan - h;
                if (f == 0 || (!double.IsNaN(prev) && Math.Sign(f) != Math.Sign(prev)))
                {
                    double dd = f == 0 ? d : prevD + step * prev / (prev - f);
                    return new Point3D(s.X + dd * nx, s.Y + dd * ny, s.Z + dd * dTan);
                }
                prev = f; prevD = d;
            }
            return null;
        }

        // ---- files (.dg1: "P nr x y z", "D i j k", "R nr ...", "B nr ..."; plain "x y z"/"nr x y z" lines are read as points) ----

        /// <summary>Loads a model file; a file without triangles is triangulated.</summary>
        public bool LoadKomplett(string csFile, bool bMeldung = true)
        {
            if (string.IsNullOrEmpty(csFile) || !File.Exists(csFile)) return false;
            Clear();
            FileName_Pkt = csFile;
            var ci = CultureInfo.InvariantCulture;
            var alias = new Dictionary<string, string>();   // number of a point that snapped onto an existing one -> that point's number
            foreach (string raw in File.ReadAllLines(csFile))
            {
                string[] t = raw.Split(new[] { ' ', '\t', ';' }, StringSplitOptions.RemoveEmptyEntries);
                if (t.Length == 0 || t[0].StartsWith("#")) continue;
                switch (t[0])
                {
                    case "P": if (t.Length >= 5 && !Punkte.AddNewPunkt(new Point3D(double.Parse(t[2], ci), double.Parse(t[3], ci), double.Parse(t[4], ci)), t[1], out int k)) alias[t[1]] = Punkte[k].PunktNr; break;
                    case "D": if (t.Length >= 4) Dreiecke.Add(new CL_aldenorDGM_Dreieck(int.Parse(t[1]), int.Parse(t[2]), int.Parse(t[3]))); break;
                    case "R": RandPolygone.Add(t.Skip(1).ToList()); break;
                    case "B": Bruchkanten.Add(t.Skip(1).ToList()); break;
                    default:
                        var v = t.Select(s => double.TryParse(s, NumberStyles.Float, ci, out double x) ? x : double.NaN).ToArray();
                        if (v.Length >= 4 && !double.IsNaN(v[3])) { if (!Punkte.AddNewPunkt(new Point3D(v[1], v[2], v[3]), t[0], out int j)) alias[t[0]] = Punkte[j].PunktNr; }
                        else if (v.Length == 3 && !v.Any(double.IsNaN)) Punkte.AddNewPunkt(new Point3D(v[0], v[1], v[2]), null, out _);
                        break;
                }
            }
            foreach (List<string> l in Bruchkanten.Concat(RandPolygone))
                for (int i = 0; i < l.Count; i++) if (alias.TryGetValue(l[i], out string a)) l[i] = a;
            MitBruchkanten = Bruchkanten.Count > 0;
            if (Dreiecke.Count == 0) DoTriangulation(true);
            Punkte.UpdateExtrema();
            return Punkte.Count > 0;
        }

        /// <summary>Writes the model to FileName_Pkt.</summary>
        public bool SaveDgmToFile()
        {
            if (string.IsNullOrEmpty(FileName_Pkt)) return false;
            string dir = Path.GetDirectoryName(Path.GetFullPath(FileName_Pkt));
            Directory.CreateDirectory(dir);
            var ci = CultureInfo.InvariantCulture;
            using (var w = new StreamWriter(FileName_Pkt))
            {
                w.WriteLine("# DG1 " + BaseName);
                foreach (var p in Punkte.m_alPunkte) w.WriteLine(string.Format(ci, "P {0} {1:R} {2:R} {3:R}", p.PunktNr, p.Koordinaten.X, p.Koordinaten.Y, p.Koordinaten.Z));
                foreach (var d in Dreiecke) w.WriteLine("D {0} {1} {2}", d.P1, d.P2, d.P3);
                foreach (var r in RandPolygone) w.WriteLine("R " + string.Join(" ", r));
                foreach (var b in Bruchkanten) w.WriteLine("B " + string.Join(" ", b));
            }
            return true;
        }

        // ---- volume between two models ----
        protected PolyLine3D m_clMassenUmring;
        protected SortedDictionary<long, double[]> m_dicMassenZellen;
        protected Point3D m_clMassenOrigin;
        protected double m_dMassenGX, m_dMassenGY;

        /// <summary>Sets the boundary (null: the overlap of both models) and a default grid for the volume computation against clOther.</summary>
        public bool Prepare_Massenberechnung(CL_aldenorDGM clOther, PolyLine3D clUmring, CL_aldenorDGM_Parameter_Massen p, bool bMeldung = true)
        {
            if (clOther == null || p == null || Dreiecke.Count == 0 || clOther.Dreiecke.Count == 0) return false;
            m_clMassenUmring = clUmring != null && clUmring.Count > 2 ? new PolyLine3D(clUmring) : null;
            var g = p.m_clGridNet;
            if (g.Point_TopRight.X <= g.Point_BottomLeft.X || g.Point_TopRight.Y <= g.Point_BottomLeft.Y)
                p.DefineDefaultGrid(this, g.Step_RX > 0 ? g.Step_RX : 1, g.Step_HY > 0 ? g.Step_HY : 1);
            return true;
        }

        /// <summary>
        /// Volume between this model and clOther over the area where both have terrain (inside the boundary from Prepare_Massenberechnung):
        /// fill (Auftrag) where clOther lies above this model, cut (Abtrag) where it lies below; areas likewise. Sampled on a fine grid
        /// (at most 0.25 of the parameter grid step). With m_bCreateREB22 the cells of the parameter grid (.dat: centre, fill, cut), a listing (.lst) and the listing as PDF are written.
        /// </summary>
        public bool Action_MassenberechnungEX(CL_aldenorDGM clOther, CL_aldenorDGM_Parameter_Massen p, out double dAuftrag, out double dAbtrag, out double dFlaecheAuftrag, out double dFlaecheAbtrag)
        {
            dAuftrag = dAbtrag = dFlaecheAuftrag = dFlaecheAbtrag = 0;
            if (clOther == null || Dreiecke.Count == 0 || clOther.Dreiecke.Count == 0) return false;
            double x0 = Math.Max(R_min, clOther.R_min), x1 = Math.Min(R_max, clOther.R_max), y0 = Math.Max(H_min, clOther.H_min), y1 = Math.Min(H_max, clOther.H_max);
            if (x1 <= x0 || y1 <= y0) return false;
            double st = Math.Max(Math.Min(p?.m_clGridNet.Step_RX > 0 ? p.m_clGridNet.Step_RX / 4 : 0.25, Math.Max(x1 - x0, y1 - y0) / 200), Math.Sqrt((x1 - x0) * (y1 - y0) / 4e6));
            int nx = (int)Math.Ceiling((x1 - x0) / st), ny = (int)Math.Ceiling((y1 - y0) / st);
            double sx = (x1 - x0) / nx, sy = (y1 - y0) / ny, a = sx * sy;
            int i1 = -1, i2 = -1;
            bool bReb = p != null && p.m_bCreateREB22;
            double gx = p?.m_clGridNet.Step_RX > 0 ? p.m_clGridNet.Step_RX : 1, gy = p?.m_clGridNet.Step_HY > 0 ? p.m_clGridNet.Step_HY : 1;
            var cells = m_dicMassenZellen = new SortedDictionary<long, double[]>();   // per grid cell of the parameter: fill, cut
            m_clMassenOrigin = new Point3D(x0, y0); m_dMassenGX = gx; m_dMassenGY = gy;
            for (int i = 0; i < nx; i++)
                for (int j = 0; j < ny; j++)
                {
                    double x = x0 + (i + 0.5) * sx, y = y0 + (j + 0.5) * sy;
                    if (m_clMassenUmring != null && !InPolygon(m_clMassenUmring, x, y)) continue;
                    Point3D q1 = new Point3D(x, y), q2 = new Point3D(x, y);
                    if (!InterpolPktHoehe(q1, ref i1) || !clOther.InterpolPktHoehe(q2, ref i2)) continue;
                    double dz = q2.Z - q1.Z;
                    if (dz > 0) { dAuftrag += dz * a; dFlaecheAuftrag += a; } else if (dz < 0) { dAbtrag -= dz * a; dFlaecheAbtrag += a; }
                    long key = (long)Math.Floor((x - x0) / gx) * 1000000L + (long)Math.Floor((y - y0) / gy);
                    if (!cells.TryGetValue(key, out double[] c)) cells[key] = c = new double[2];
                    c[dz > 0 ? 0 : 1] += Math.Abs(dz) * a;
                }
            if (bReb)
            {
                var dat = new List<string>();
                foreach (var kv in cells)
                    dat.Add(string.Format(CultureInfo.InvariantCulture, "{0:F3} {1:F3} {2:F3} {3:F3}", x0 + (kv.Key / 1000000L + 0.5) * gx, y0 + (kv.Key % 1000000L + 0.5) * gy, kv.Value[0], kv.Value[1]));
                string dir = m_clApp.DefaultPath != "" ? m_clApp.DefaultPath : Path.GetDirectoryName(Path.GetFullPath(string.IsNullOrEmpty(FileName_Pkt) ? "x" : FileName_Pkt));
                string b = Path.Combine(dir, BaseName + "_" + clOther.BaseName);
                // both models carry the result files (callers read them from either)
                clOther.FileName_REB22 = FileName_REB22 = b + ".dat"; clOther.FileName_REB22_Lst = FileName_REB22_Lst = b + ".lst"; clOther.FileName_REB22_ResultPDF = FileName_REB22_ResultPDF = b + ".pdf";
                string[] lst = { "Massenberechnung " + BaseName + " / " + clOther.BaseName,
                    string.Format(CultureInfo.InvariantCulture, "Auftrag: {0:F3} m3 auf {1:F2} m2", dAuftrag, dFlaecheAuftrag),
                    string.Format(CultureInfo.InvariantCulture, "Abtrag: {0:F3} m3 auf {1:F2} m2", dAbtrag, dFlaecheAbtrag),
                    string.Format(CultureInfo.InvariantCulture, "Raster: {0:F3} m x {1:F3} m, {2} Zellen (X Y Auftrag Abtrag in {3})", gx, gy, dat.Count, Path.GetFileName(FileName_REB22)) };
                File.WriteAllLines(FileName_REB22, dat);
                File.WriteAllLines(FileName_REB22_Lst, lst);
                WritePdf(FileName_REB22_ResultPDF, lst);
            }
            return true;
        }

        /// <summary>One-page PDF listing the lines (Helvetica).</summary>
        static void WritePdf(string csFile, string[] lines)
        {
            var c = new System.Text.StringBuilder("BT /F1 11 Tf 50 800 Td 16 TL");
            foreach (string l in lines) c.Append(" (").Append(l.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")).Append(") Tj T*");
            c.Append(" ET");
            string[] obj = { "<< /Type /Catalog /Pages 2 0 R >>", "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Contents 4 0 R /Resources << /Font << /F1 5 0 R >> >> >>",
                "<< /Length " + c.Length + " >>\nstream\n" + c + "\nendstream", "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>" };
            var sb = new System.Text.StringBuilder("%PDF-1.4\n");
            var off = new List<int>();
            for (int i = 0; i < obj.Length; i++) { off.Add(sb.Length); sb.Append(i + 1).Append(" 0 obj\n").Append(obj[i]).Append("\nendobj\n"); }
            int x = sb.Length;
            sb.Append("xref\n0 ").Append(obj.Length + 1).Append("\n0000000000 65535 f \n");
            foreach (int o in off) sb.Append(o.ToString("D10")).Append(" 00000 n \n");
            sb.Append("trailer\n<< /Size ").Append(obj.Length + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(x).Append("\n%%EOF\n");
            File.WriteAllBytes(csFile, System.Text.Encoding.GetEncoding(1252).GetBytes(sb.ToString()));
        }
    }
}
