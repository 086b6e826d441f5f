using System;
using aldenor.GEO;

namespace aldenor.VDRAW
{
    /// <summary>Parameters of a parallel (offset) line: horizontal and vertical distance, side, drawing settings, and the source polyline.</summary>
    public class CL_aldenorPolyOffsetParameter
    {
        public enum eAusduennen { eAusduennen_Keine, dusl_Korrigieren, MIN_DIST_NAHE_ECKEN }

        public PolyLine3D m_clPoly;
        public double m_dHorizDist, m_dVertDist, m_dPenWidth, m_dLineScale = 1;
        public bool m_bDoLinksVomPolygon = true, m_bAutoHighlight = true, m_bGeneralisieren = true;
        public string m_csLayer = "0", m_csLineStyle = "SOLID";
        public int m_nColorIndex = 7;
        public eAusduennen m_eAusduennen = eAusduennen.eAusduennen_Keine;

        public CL_aldenorPolyOffsetParameter Clone() { var c = CloneWithoutPolyline(); c.m_clPoly = m_clPoly == null ? null : new PolyLine3D(m_clPoly); return c; }
        public CL_aldenorPolyOffsetParameter CloneWithoutPolyline() { var c = (CL_aldenorPolyOffsetParameter)MemberwiseClone(); c.m_clPoly = null; return c; }
        public void CopyTo_ExecptPolyline(CL_aldenorPolyOffsetParameter t)
        {
            t.m_dHorizDist = m_dHorizDist; t.m_dVertDist = m_dVertDist; t.m_dPenWidth = m_dPenWidth; t.m_dLineScale = m_dLineScale;
            t.m_bDoLinksVomPolygon = m_bDoLinksVomPolygon; t.m_bAutoHighlight = m_bAutoHighlight; t.m_bGeneralisieren = m_bGeneralisieren;
            t.m_csLayer = m_csLayer; t.m_csLineStyle = m_csLineStyle; t.m_nColorIndex = m_nColorIndex; t.m_eAusduennen = m_eAusduennen;
        }

        /// <summary>
        /// The offset line of m_clPoly: each vertex moves by m_dHorizDist to the chosen side (mitred at corners) and by m_dVertDist in height.
        /// With dusl_Korrigieren or MIN_DIST_NAHE_ECKEN points that come closer than the offset distance to the source line (inner-corner loops) are dropped.
        /// </summary>
        public PolyLine3D OffsetPolyline()
        {
            var r = new PolyLine3D();
            PolyLine3D pl = m_clPoly;
            if (pl == null || pl.Count < 2) return r;
            r.Closed = pl.Closed;
            int n = pl.Count;
            double d = m_bDoLinksVomPolygon ? m_dHorizDist : -m_dHorizDist;
            for (int i = 0; i < n; i++)
            {
                double[] n1 = Normal(pl, i - 1), n2 = Normal(pl, i);
                if (n1 == null) n1 = n2; if (n2 == null) n2 = n1;
                if (n1 == null) { r.Add(new Point3D(pl[i].X, pl[i].Y, pl[i].Z + m_dVertDist)); continue; }
                double f = 1 + n1[0] * n2[0] + n1[1] * n2[1];
                f = f < 1e-6 ? 0 : d / f;
                r.Add(new Point3D(pl[i].X + (n1[0] + n2[0]) * f, pl[i].Y + (n1[1] + n2[1]) * f, pl[i].Z + m_dVertDist));
            }
            if (m_eAusduennen != eAusduennen.eAusduennen_Keine && d != 0)
                r.RemoveAll(p => Dist(pl, p) < Math.Abs(d) * 0.999);
            return r;
        }

        /// <summary>Left unit normal of segment i (wrapping for a closed line; null when there is none).</summary>
        static double[] Normal(PolyLine3D pl, int i)
        {
            int n = pl.Count;
            if (pl.Closed) i = (i + n) % n; else if (i < 0 || i >= n - 1) return null;
            Point3D a = pl[i], b = pl[(i + 1) % n];
            double l = a.Distance2D(b);
            return l == 0 ? null : new[] { -(b.Y - a.Y) / l, (b.X - a.X) / l };
        }

        static double Dist(PolyLine3D pl, Point3D p)
        {
            double m = double.MaxValue;
            int k = pl.Closed ? pl.Count : pl.Count - 1;
            for (int i = 0; i < k; i++)
            {
                Point3D f = aldenorGeo.LotPntLine2D(p, pl[i], pl[(i + 1) % pl.Count], true);
                m = Math.Min(m, f != null ? f.Distance2D(p) : Math.Min(pl[i].Distance2D(p), pl[(i + 1) % pl.Count].Distance2D(p)));
            }
            return m;
        }
    }
}
