using System;
using System.Collections.Generic;

namespace aldenor.GEO
{
    /// <summary>3D point (X east, Y north, Z height) with the maker's in-place operations.</summary>
    [Serializable]
    public class Point3D
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public Point3D() { }
        public Point3D(double x, double y) { X = x; Y = y; }
        public Point3D(double x, double y, double z) { X = x; Y = y; Z = z; }
        public Point3D(Point3D p) { Set(p); }

        public void Set(Point3D p) { X = p.X; Y = p.Y; Z = p.Z; }
        public void Set(double x, double y, double z) { X = x; Y = y; Z = z; }
        public void Add(Point3D p) { X += p.X; Y += p.Y; Z += p.Z; }
        public void Multiply(double f) { X *= f; Y *= f; Z *= f; }

        public bool IsNull => X == 0 && Y == 0 && Z == 0;
        /// <summary>Same plan position within dTol.</summary>
        public bool IDENT_2D(Point3D p, double dTol = 1e-6) => Math.Abs(X - p.X) <= dTol && Math.Abs(Y - p.Y) <= dTol;
        public double Distance2D(Point3D p) => Math.Sqrt((X - p.X) * (X - p.X) + (Y - p.Y) * (Y - p.Y));
        public double Distance3D(Point3D p) => Math.Sqrt((X - p.X) * (X - p.X) + (Y - p.Y) * (Y - p.Y) + (Z - p.Z) * (Z - p.Z));
        public Point3D MidPoint(Point3D p) => new Point3D((X + p.X) / 2, (Y + p.Y) / 2, (Z + p.Z) / 2);

        /// <summary>Moves the point by dist in plan along a mathematical angle (rad, counter-clockwise from +X).</summary>
        public void AddOffset2D(double dAngleRad, double dDist) { X += dDist * Math.Cos(dAngleRad); Y += dDist * Math.Sin(dAngleRad); }
        /// <summary>Moves the point along a direction angle in gon (clockwise from +Y).</summary>
        public void AddOffset2D_RiWklGon(double dRiWkl, double dDist) => AddOffset2D(aldenorGeo.RichtWklGon2MathCCRad(dRiWkl), dDist);
        /// <summary>Moves the point along a direction angle in degrees (clockwise from +Y).</summary>
        public void AddOffset2D_RiWklGrad(double dRiWkl, double dDist) => AddOffset2D_RiWklGon(dRiWkl / 0.9, dDist);

        // Rotations (rad, right-handed) about an axis parallel to X/Y/Z through clCenter.
        public void Rotation_X_Axis(Point3D c, double a) { double y = Y - c.Y, z = Z - c.Z, s = Math.Sin(a), k = Math.Cos(a); Y = c.Y + y * k - z * s; Z = c.Z + y * s + z * k; }
        public void Rotation_Y_Axis(Point3D c, double a) { double x = X - c.X, z = Z - c.Z, s = Math.Sin(a), k = Math.Cos(a); X = c.X + x * k + z * s; Z = c.Z - x * s + z * k; }
        public void Rotation_Z_Axis(Point3D c, double a) { double x = X - c.X, y = Y - c.Y, s = Math.Sin(a), k = Math.Cos(a); X = c.X + x * k - y * s; Y = c.Y + x * s + y * k; }

        public override string ToString() => string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:F3} {1:F3} {2:F3}", X, Y, Z);

        internal static Point3D Sub(Point3D a, Point3D b) => new Point3D(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        internal static Point3D Cross(Point3D a, Point3D b) => new Point3D(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
        internal static double Dot(Point3D a, Point3D b) => a.X * b.X + a.Y * b.Y + a.Z * b.Z;
        internal Point3D Unit() { double l = Math.Sqrt(Dot(this, this)); return l == 0 ? new Point3D() : new Point3D(X / l, Y / l, Z / l); }
    }

    /// <summary>Grid point of a geoid undulation table (x, y, undulation u).</summary>
    public class Point3DUndul
    {
        public double x { get; set; }
        public double y { get; set; }
        public double u { get; set; }
    }

    public enum eAldenorUnitAngle
    {
        Degree = 0, Deg = Degree, DEG = Degree, DecDeg = Degree, grad = Degree, e_aldenorUnitDeg = Degree,
        gon = 1,
        Rad = 2, Radian = Rad, Radiant = Rad
    }

    /// <summary>Angle and direction helpers. Direction angles (Richtungswinkel) are in gon, clockwise from +Y (north).</summary>
    public static class aldenorGeo
    {
        public static double Grad2Rad(double d) => d * Math.PI / 180.0;
        public static double Gon2Rad(double g) => g * Math.PI / 200.0;
        public static double Angle2Rad(double a, eAldenorUnitAngle u) => u == eAldenorUnitAngle.gon ? Gon2Rad(a) : u == eAldenorUnitAngle.Rad ? a : Grad2Rad(a);
        public static double Rad2Angle(double r, eAldenorUnitAngle u) => u == eAldenorUnitAngle.gon ? r * 200.0 / Math.PI : u == eAldenorUnitAngle.Rad ? r : r * 180.0 / Math.PI;
        public static double ConvertAngle(eAldenorUnitAngle from, double a, eAldenorUnitAngle to) => Rad2Angle(Angle2Rad(a, from), to);

        /// <summary>Direction angle in gon [0,400) from dx/dy.</summary>
        public static double Richtungswinkel(double dx, double dy)
        {
            if (dx == 0 && dy == 0) return 0;
            double g = Math.Atan2(dx, dy) * 200.0 / Math.PI;
            return g < 0 ? g + 400.0 : g;
        }
        public static double Richtungswinkel(Point3D p1, Point3D p2) => Richtungswinkel(p2.X - p1.X, p2.Y - p1.Y);
        /// <summary>Difference r2 - r1 of two direction angles in gon, wrapped to (-200,200].</summary>
        public static double DiffRichtungswinkel(double r1, double r2)
        {
            double d = (r2 - r1) % 400.0;
            if (d > 200) d -= 400; else if (d <= -200) d += 400;
            return d;
        }
        /// <summary>Direction angle (gon, clockwise from +Y) to mathematical angle (rad, counter-clockwise from +X).</summary>
        public static double RichtWklGon2MathCCRad(double g) => Gon2Rad(100.0 - g);

        /// <summary>Rotates clPoint in place about clCenter in plan by dRad (counter-clockwise).</summary>
        public static void Rotate(Point3D clPoint, Point3D clCenter, double dRad) => clPoint.Rotation_Z_Axis(clCenter, dRad);

        /// <summary>Foot of the perpendicular from p onto line p1-p2 (3D; Z follows the line). bOnlyInside: null when the foot lies outside the segment.</summary>
        public static Point3D LotPntLine(Point3D p, Point3D p1, Point3D p2, bool bOnlyInside)
        {
            Point3D d = Point3D.Sub(p2, p1);
            double l = Point3D.Dot(d, d);
            if (l == 0) return new Point3D(p1);
            double t = Point3D.Dot(Point3D.Sub(p, p1), d) / l;
            if (bOnlyInside && (t < 0 || t > 1)) return null;
            return new Point3D(p1.X + t * d.X, p1.Y + t * d.Y, p1.Z + t * d.Z);
        }
        /// <summary>As LotPntLine, but measured in plan; Z is interpolated along the line.</summary>
        public static Point3D LotPntLine2D(Point3D p, Point3D p1, Point3D p2, bool bOnlyInside)
        {
            double dx = p2.X - p1.X, dy = p2.Y - p1.Y, l = dx * dx + dy * dy;
            if (l == 0) return new Point3D(p1);
            double t = ((p.X - p1.X) * dx + (p.Y - p1.Y) * dy) / l;
            if (bOnlyInside && (t < 0 || t > 1)) return null;
            return new Point3D(p1.X + t * dx, p1.Y + t * dy, p1.Z + t * (p2.Z - p1.Z));
        }
    }

    /// <summary>Plane through three points with an orthonormal frame (origin m_clR0, axes m_clU, m_clV, normal m_clKrProd).</summary>
    public class Ebene
    {
        public Point3D m_clR0 = new Point3D(), m_clU = new Point3D(1, 0, 0), m_clV = new Point3D(0, 1, 0), m_clKrProd = new Point3D(0, 0, 1);

        public Ebene() { }
        public Ebene(IList<Point3D> liPkte) { Calculate_3Points(liPkte); }

        public bool Calculate_3Points(IList<Point3D> p)
        {
            if (p == null || p.Count < 3) return false;
            Point3D u = Point3D.Sub(p[1], p[0]).Unit(), w = Point3D.Sub(p[2], p[0]);
            Point3D n = Point3D.Cross(u, w).Unit();
            if (n.IsNull) return false;
            m_clR0 = new Point3D(p[0]); m_clU = u; m_clKrProd = n; m_clV = Point3D.Cross(n, u);
            return true;
        }

        /// <summary>World point of plane-local coordinates (x along U, y along V, z along the normal).</summary>
        public Point3D GetPoint(Point3D l) => new Point3D(
            m_clR0.X + l.X * m_clU.X + l.Y * m_clV.X + l.Z * m_clKrProd.X,
            m_clR0.Y + l.X * m_clU.Y + l.Y * m_clV.Y + l.Z * m_clKrProd.Y,
            m_clR0.Z + l.X * m_clU.Z + l.Y * m_clV.Z + l.Z * m_clKrProd.Z);

        /// <summary>Height of the plane above the plan position of p (NaN for a vertical plane).</summary>
        public double Height(Point3D p) => m_clKrProd.Z == 0 ? double.NaN
            : m_clR0.Z - (m_clKrProd.X * (p.X - m_clR0.X) + m_clKrProd.Y * (p.Y - m_clR0.Y)) / m_clKrProd.Z;
    }
}
