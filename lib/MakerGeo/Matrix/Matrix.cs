/*
 * Stores a dense grid of doubles and applies 3x3 or 4x4 instances to points. RotationLine_3D
 * builds a homogeneous 4x4 rotation about an arbitrary axis, with the translation in the fourth
 * column. Multiply maps a point through such a matrix as (X, Y, Z, 1). Only the first three rows
 * are read, so the bottom row never affects a point.
 */
using System;
using aldenor.GEO;

namespace aldenor.Matrix
{
    /// <summary>Dense matrix; 3x3 matrices act on points as linear maps, 4x4 ones as homogeneous transforms.</summary>
    public class CL_aldenorMatrix
    {
        readonly double[,] m;
        public CL_aldenorMatrix(int nRows, int nCols) { m = new double[nRows, nCols]; }
        public int Rows => m.GetLength(0);
        public int Cols => m.GetLength(1);
        public double this[int i, int j] { get => m[i, j]; set => m[i, j] = value; }
        public void Clear() => Array.Clear(m, 0, m.Length);

        /// <summary>Matrix times point (a new point; the argument stays unchanged).</summary>
        public Point3D Multiply(Point3D p)
        {
            // The trailing 1 lets column 3 act as translation. Rows must be at least 3, or the
            // index throws.
            double[] v = { p.X, p.Y, p.Z, 1 }, r = new double[3];
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < Math.Min(Cols, 4); j++) r[i] += m[i, j] * v[j];
            return new Point3D(r[0], r[1], r[2]);
        }

        /// <summary>Homogeneous 4x4 rotation by dRad (right-handed) about the line from clStart to clEnd.</summary>
        public static CL_aldenorMatrix RotationLine_3D(Point3D clStart, Point3D clEnd, double dRad)
        {
            double ux = clEnd.X - clStart.X, uy = clEnd.Y - clStart.Y, uz = clEnd.Z - clStart.Z, l = Math.Sqrt(ux * ux + uy * uy + uz * uz);
            if (l > 0) { ux /= l; uy /= l; uz /= l; }
            double c = Math.Cos(dRad), s = Math.Sin(dRad), t = 1 - c;
            var r = new CL_aldenorMatrix(4, 4);
            double[,] R = {
                { t * ux * ux + c, t * ux * uy - s * uz, t * ux * uz + s * uy },
                { t * ux * uy + s * uz, t * uy * uy + c, t * uy * uz - s * ux },
                { t * ux * uz - s * uy, t * uy * uz + s * ux, t * uz * uz + c } };
            double[] p = { clStart.X, clStart.Y, clStart.Z };
            // Column 3 becomes p − R·p, so points on the axis stay put: a 90° turn about Z through
            // (1,0,0) sends (2,0,0) to (1,1,0).
            for (int i = 0; i < 3; i++)
            {
                double d = p[i];
                for (int j = 0; j < 3; j++) { r[i, j] = R[i, j]; d -= R[i, j] * p[j]; }
                r[i, 3] = d;
            }
            r[3, 3] = 1;
            return r;
        }
    }
}
