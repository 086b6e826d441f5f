using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using MathNet.Numerics;
using MathNet.Numerics.LinearAlgebra;

namespace ObviZa.Methods
	{
	/// <summary>
	/// Swing-boom calibration arithmetic. Each measurement puts the bucket tip on the reference point;
	/// the deviation is the horizontal angle at the swing-boom pivot from the computed bucket point to
	/// the reference point (counter-clockwise positive, seen from above), in degrees. Per swing
	/// direction a polynomial over the scaled swing-boom angle is fitted; their mean is the correction
	/// the pilot adds to the scaled angle (Util.CorrectionPolynom reads the saved file).
	/// </summary>
	public static class Kalibrierung
		{
		public const string FileName = "polyCoefficients.txt";
		public const int MinPoints = 3;
		public const int MaxOrder = 3;

		public static double Deviation(sData d, Vector<double> refPoint)
			{
			double bx = d.bucketRef[0] - d.swivelBoom[0], by = d.bucketRef[1] - d.swivelBoom[1];
			double rx = refPoint[0] - d.swivelBoom[0], ry = refPoint[1] - d.swivelBoom[1];
			return Math.Atan2(bx * ry - by * rx, bx * rx + by * ry) * 180.0 / Math.PI;
			}

		/// <summary>Least-squares polynomial (coefficients c0 first) of the used points; null with fewer than MinPoints.</summary>
		public static double[] Fit(IEnumerable<sData> points, Vector<double> refPoint)
			{
			List<sData> used = points.Where(p => p.use).ToList();
			if (used.Count < MinPoints) return null;
			return MathNet.Numerics.Fit.Polynomial(used.Select(p => p.angleScaled).ToArray(),
				used.Select(p => Deviation(p, refPoint)).ToArray(), Math.Min(MaxOrder, used.Count - 1));
			}

		public static double Evaluate(double[] coefficients, double x)
			{
			return Polynomial.Evaluate(x, coefficients);
			}

		/// <summary>
		/// Mean polynomial of both directions; delta is the RMS of the remaining deviation of all used
		/// points. Null while a direction has fewer than MinPoints used points.
		/// </summary>
		public static sDataForNavi? Compute(IList<sData> leftRight, IList<sData> rightLeft, Vector<double> refPoint)
			{
			double[] c1 = Fit(leftRight, refPoint), c2 = Fit(rightLeft, refPoint);
			if (c1 == null || c2 == null) return null;
			double[] c = new double[Math.Max(c1.Length, c2.Length)];
			for (int i = 0; i < c.Length; i++)
				c[i] = ((i < c1.Length ? c1[i] : 0) + (i < c2.Length ? c2[i] : 0)) / 2;
			double[] res = leftRight.Concat(rightLeft).Where(p => p.use).Select(p => Evaluate(c, p.angleScaled) - Deviation(p, refPoint)).ToArray();
			return new sDataForNavi { coefficients = c, delta = Math.Sqrt(res.Sum(r => r * r) / res.Length) };
			}

		/// <summary>Writes one coefficient a line, c0 first, invariant culture.</summary>
		public static void Save(string file, sDataForNavi result)
			{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
			File.WriteAllLines(file, result.coefficients.Select(c => c.ToString("R", CultureInfo.InvariantCulture)));
			}
		}
	}
