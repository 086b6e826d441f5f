using System;
using System.Collections.Generic;
using System.Linq;
using aldenor.GEO;
using VectorDraw.Geometry;

namespace AdjustedPlane
{
    /// <summary>How Get4 widens the points' extent: ByXY adds the length in X and Y on every side.</summary>
    public enum eAdditionMode { ByXY }

    /// <summary>Plane z = a·x + b·y + c fitted to points by least squares (terrain estimated from picked points).</summary>
    public class PlaneAdjusted
    {
        private readonly Point3D[] punkte;
        private readonly double a, b, c;

        /// <summary>maxNeigungGrad: steepest slope (degrees) accepted for the fitted plane; a steeper fit is flattened to it.</summary>
        public PlaneAdjusted(double maxNeigungGrad, Point3D[] pts)
        {
            punkte = pts;
            int n = pts.Length;
            double mx = pts.Average(p => p.X), my = pts.Average(p => p.Y), mz = pts.Average(p => p.Z);
            double sxx = 0, syy = 0, sxy = 0, sxz = 0, syz = 0;
            foreach (Point3D p in pts)
            {
                double dx = p.X - mx, dy = p.Y - my, dz = p.Z - mz;
                sxx += dx * dx; syy += dy * dy; sxy += dx * dy; sxz += dx * dz; syz += dy * dz;
            }
            double det = sxx * syy - sxy * sxy;
            if (n >= 3 && Math.Abs(det) > 1e-9)
            {
                a = (sxz * syy - syz * sxy) / det;
                b = (syz * sxx - sxz * sxy) / det;
                double grad = Math.Sqrt(a * a + b * b), max = Math.Tan(maxNeigungGrad * Math.PI / 180.0);
                if (grad > max) { a *= max / grad; b *= max / grad; }
            }
            c = mz - a * mx - b * my;
        }

        public double Hoehe(double x, double y) { return a * x + b * y + c; }

        /// <summary>Four corners (counter-clockwise) of the points' extent widened by laenge, with heights on the plane.</summary>
        public Point3D[] Get4(eAdditionMode mode, double laenge)
        {
            double x0 = punkte.Min(p => p.X) - laenge, x1 = punkte.Max(p => p.X) + laenge;
            double y0 = punkte.Min(p => p.Y) - laenge, y1 = punkte.Max(p => p.Y) + laenge;
            return new[] { new Point3D(x0, y0, Hoehe(x0, y0)), new Point3D(x1, y0, Hoehe(x1, y0)), new Point3D(x1, y1, Hoehe(x1, y1)), new Point3D(x0, y1, Hoehe(x0, y1)) };
        }
    }

    /// <summary>2D construction helpers for the pit outline.</summary>
    public static class Formulas
    {
        /// <summary>Foot of the perpendicular from p onto the line a-b (z of p).</summary>
        public static gPoint FusspunktErmitteln(gPoint a, gPoint b, gPoint p)
        {
            double dx = b.x - a.x, dy = b.y - a.y, l2 = dx * dx + dy * dy;
            double t = l2 == 0 ? 0 : ((p.x - a.x) * dx + (p.y - a.y) * dy) / l2;
            return new gPoint(a.x + t * dx, a.y + t * dy, p.z);
        }

        /// <summary>The point on the perpendicular to a-b through b nearest to the mouse; false if a and b coincide.</summary>
        public static bool RechtwinkligZurMaus2D(gPoint a, gPoint b, gPoint maus, out gPoint ergebnis)
        {
            ergebnis = new gPoint(b);
            if (a.Distance2D(b) == 0 || maus == null) return false;
            gPoint normal = new gPoint(b.x - (b.y - a.y), b.y + (b.x - a.x), b.z);
            gPoint f = FusspunktErmitteln(b, normal, maus);
            ergebnis = new gPoint(f.x, f.y, b.z);
            return true;
        }

        /// <summary>The point at distance laenge from a in the direction of b; false if a and b coincide.</summary>
        public static bool Verlaengern2D(gPoint a, gPoint b, double laenge, out gPoint ergebnis)
        {
            double l = a.Distance2D(b);
            ergebnis = new gPoint(b);
            if (l == 0) return false;
            ergebnis = new gPoint(a.x + (b.x - a.x) / l * laenge, a.y + (b.y - a.y) / l * laenge, b.z);
            return true;
        }

        /// <summary>
        /// Rectangle from the edge p0-p1 and a point p2 on the side of the pit: the two other corners lie at distance breite
        /// beside p1 (punktBeiP1) and p0 (punktBeiP0), their heights taken from the plane through p0, p1, p2. False if the points are in line.
        /// </summary>
        public static bool BaugrubenHoehenextrapoliertePunkte(gPoint p0, gPoint p1, gPoint p2, double breite, out gPoint punktBeiP1, out gPoint punktBeiP0)
        {
            punktBeiP1 = new gPoint(); punktBeiP0 = new gPoint();
            double l = p0.Distance2D(p1);
            if (l == 0) return false;
            double nx = -(p1.y - p0.y) / l, ny = (p1.x - p0.x) / l;
            double seite = (p2.x - p0.x) * nx + (p2.y - p0.y) * ny;
            if (Math.Abs(seite) < 1e-9) return false;
            if (seite < 0) { nx = -nx; ny = -ny; }
            PlaneAdjusted ebene = new PlaneAdjusted(90, new[] { new Point3D(p0.x, p0.y, p0.z), new Point3D(p1.x, p1.y, p1.z), new Point3D(p2.x, p2.y, p2.z) });
            punktBeiP1 = new gPoint(p1.x + nx * breite, p1.y + ny * breite);
            punktBeiP1.z = ebene.Hoehe(punktBeiP1.x, punktBeiP1.y);
            punktBeiP0 = new gPoint(p0.x + nx * breite, p0.y + ny * breite);
            punktBeiP0.z = ebene.Hoehe(punktBeiP0.x, punktBeiP0.y);
            return true;
        }

        /// <summary>Slope angle (rad) from the outline (its height at the nearest point) up to p over the 2D distance; false without a distance.</summary>
        public static bool WinkelPunktLinie(PolyLine3D linie, gPoint p, out double winkel)
        {
            winkel = 0;
            if (linie == null || linie.Count < 2) return false;
            double best = double.MaxValue, z = 0;
            for (int i = 0; i < linie.Count; i++)
            {
                Point3D s = linie[i], e = linie[(i + 1) % linie.Count];
                double dx = e.X - s.X, dy = e.Y - s.Y, l2 = dx * dx + dy * dy;
                double t = l2 == 0 ? 0 : Math.Max(0, Math.Min(1, ((p.x - s.X) * dx + (p.y - s.Y) * dy) / l2));
                double fx = s.X + t * dx, fy = s.Y + t * dy, d = Math.Sqrt((p.x - fx) * (p.x - fx) + (p.y - fy) * (p.y - fy));
                if (d < best) { best = d; z = s.Z + t * (e.Z - s.Z); }
            }
            if (best == 0) return false;
            winkel = Math.Atan(Math.Abs(p.z - z) / best);
            return true;
        }
    }
}
