using System;
using System.Collections.Generic;
using System.Drawing;
using aldenor.GEO.aldenorTools;

namespace aldenor.GEO
{
    /// <summary>3D polyline: a list of points, open or closed.</summary>
    [Serializable]
    public class PolyLine3D : List<Point3D>
    {
        public bool Closed { get; set; }

        public PolyLine3D() { }
        /// <summary>Deep copy of the points (and the Closed flag of a PolyLine3D).</summary>
        public PolyLine3D(IEnumerable<Point3D> src)
        {
            if (src == null) return;
            foreach (Point3D p in src) Add(new Point3D(p));
            if (src is PolyLine3D pl) Closed = pl.Closed;
        }

        /// <summary>Signed plan area (shoelace); negative when the points run clockwise.</summary>
        public double Area
        {
            get
            {
                double a = 0;
                for (int i = 0; i < Count; i++) { Point3D p = this[i], q = this[(i + 1) % Count]; a += p.X * q.Y - q.X * p.Y; }
                return a / 2;
            }
        }

        /// <summary>
        /// Vertex whose "dead angle" holds p: p lies beyond the end of the segment before and before the start of the segment after,
        /// so no perpendicular reaches a segment there. Returns the nearest such vertex (plan), or null.
        /// </summary>
        public Point3D PunktImTotenWinkel(Point3D p)
        {
            Point3D best = null; double dMin = double.MaxValue;
            for (int i = 0; i < Count; i++)
            {
                int iPrev = i - 1, iNext = i + 1;
                if (Closed) { iPrev = (i + Count - 1) % Count; iNext = (i + 1) % Count; }
                if (iPrev < 0 || iNext >= Count || Count < 3 && Closed) continue;
                Point3D v = this[i], a = this[iPrev], b = this[iNext];
                double t1 = (p.X - v.X) * (v.X - a.X) + (p.Y - v.Y) * (v.Y - a.Y);   // >=0: beyond the end of a->v
                double t2 = (p.X - v.X) * (b.X - v.X) + (p.Y - v.Y) * (b.Y - v.Y);   // <=0: before the start of v->b
                if (t1 >= 0 && t2 <= 0 && v.Distance2D(p) < dMin) { dMin = v.Distance2D(p); best = new Point3D(v); }
            }
            return best;
        }

        /// <summary>Thins the line out: drops points so that no neighbours stay closer than dTol in plan (first and last point stay).</summary>
        public void PunkteAusduennen_2D(double dTol)
        {
            for (int i = Count - 2, k = Count - 1; i > 0; i--)
                if (this[i].Distance2D(this[k]) < dTol) { RemoveAt(i); k--; } else k = i;
            if (Count > 2 && this[0].Distance2D(this[1]) < dTol) RemoveAt(1);
        }
    }

    /// <summary>Polyline with drawing attributes.</summary>
    [Serializable]
    public class PolyLine3D_X
    {
        public PolyLine3D Polyline3D { get; set; } = new PolyLine3D();
        public string Layer { get; set; } = "0";
        public int Farbe { get; set; } = 7;
        public double Width { get; set; }
        public CL_aldenorColor aldenorColor { get; set; } = new CL_aldenorColor(Color.White);

        public PolyLine3D_X() { }
        public PolyLine3D_X(PolyLine3D pl) { Polyline3D = new PolyLine3D(pl); }
    }

    /// <summary>Point of a profile (cut track) with its height interpolated from a terrain model.</summary>
    public class CL_aldenorProfilePoint
    {
        public double X, Y;
        /// <summary>true: a vertex of the track; false: a point added where the track crosses a triangle edge.</summary>
        public bool m_bOrgPkt;
        public double m_dZinterpoliert;
        public Point3D m_clPoint => new Point3D(X, Y, m_dZinterpoliert);
    }

    /// <summary>Profile along a polyline: its vertices plus the points added by a terrain model (SchnittspurErweitern).</summary>
    public class CL_aldenorProfilePoly : List<CL_aldenorProfilePoint>
    {
        public CL_aldenorProfilePoly(PolyLine3D pl)
        {
            foreach (Point3D p in pl) Add(new CL_aldenorProfilePoint { X = p.X, Y = p.Y, m_dZinterpoliert = p.Z, m_bOrgPkt = true });
        }

        /// <summary>Lowest and highest interpolated height, ignoring dZ_Default; both dZ_Default when there is none.</summary>
        public void Extrema(out double dZ_min, out double dZ_max, double dZ_Default)
        {
            dZ_min = double.MaxValue; dZ_max = double.MinValue;
            foreach (CL_aldenorProfilePoint p in this)
                if (p.m_dZinterpoliert != dZ_Default) { dZ_min = Math.Min(dZ_min, p.m_dZinterpoliert); dZ_max = Math.Max(dZ_max, p.m_dZinterpoliert); }
            if (dZ_min > dZ_max) dZ_min = dZ_max = dZ_Default;
        }
    }
}

namespace aldenor.GEO.aldenorTools
{
    /// <summary>Colour wrapper (system colour).</summary>
    [Serializable]
    public class CL_aldenorColor
    {
        public CL_aldenorColor() { }
        public CL_aldenorColor(Color c) { SysColor = c; }
        [System.Xml.Serialization.XmlIgnore] public Color SysColor { get; set; }
        /// <summary>ARGB value for serialization.</summary>
        public int Argb { get => SysColor.ToArgb(); set => SysColor = Color.FromArgb(value); }
    }
}
