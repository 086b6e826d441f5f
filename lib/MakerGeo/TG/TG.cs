using aldenor.GEO;

namespace aldenor.TG
{
    /// <summary>2D-Geometrie (Schnittpunkte).</summary>
    public static class CLgtcTG
    {
        /// <summary>Schnittpunkt der Geraden a1-a2 und b1-b2 in XY nach res (Z 0); bStrecke: nur innerhalb beider Strecken.</summary>
        public static bool Intersect2D(Point3D a1, Point3D a2, Point3D b1, Point3D b2, bool bStrecke, Point3D res)
        {
            double dax = a2.X - a1.X, day = a2.Y - a1.Y, dbx = b2.X - b1.X, dby = b2.Y - b1.Y;
            double d = dax * dby - day * dbx;
            if (System.Math.Abs(d) < 1e-12) return false;
            double t = ((b1.X - a1.X) * dby - (b1.Y - a1.Y) * dbx) / d;
            double u = ((b1.X - a1.X) * day - (b1.Y - a1.Y) * dax) / d;
            const double eps = 1e-9;
            if (bStrecke && (t < -eps || t > 1 + eps || u < -eps || u > 1 + eps)) return false;
            res.Set(a1.X + t * dax, a1.Y + t * day, 0.0);
            return true;
        }
    }
}
