using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using MathNet.Numerics.LinearAlgebra;
using ObviZa;
using ObviZa.Methods;
using Xunit;

public class KalibassiTests
{
  static readonly Vector<double> Ref = Vector<double>.Build.DenseOfArray(new[] { 100.0, 200.0, 50.0 });

  // The bucket tip is on the reference point; the pilot computed it with a swing-boom angle that
  // is off by err degrees, seen from a pivot that stands elsewhere for each point.
  internal static sData Sample(string id, double angle, double err)
  {
    double dir = 0.7 * angle * Math.PI / 180, r = 6 + angle / 20;
    var pivot = Vector<double>.Build.DenseOfArray(new[] { Ref[0] - r * Math.Cos(dir), Ref[1] - r * Math.Sin(dir), 51 });
    double b = dir - err * Math.PI / 180;
    var bucket = Vector<double>.Build.DenseOfArray(new[] { pivot[0] + r * Math.Cos(b), pivot[1] + r * Math.Sin(b), Ref[2] });
    return new sData { id = id, use = true, angleScaled = angle, angleRaw = angle * 10, swivelBoom = pivot, bucketRef = bucket, bucketMid = bucket };
  }

  internal static double Err(double a) { return 0.5 + 0.01 * a - 0.0002 * a * a; }

  [Fact]
  public void Calibration_needs_three_used_points_in_each_direction()
  {
    var lr = new[] { -30.0, 0, 30 }.Select((a, i) => Sample("L" + i, a, Err(a))).ToList();
    var rl = new[] { 30.0, 0, -30 }.Select((a, i) => Sample("R" + i, a, Err(a))).ToList();
    Assert.NotNull(Kalibrierung.Compute(lr, rl, Ref));

    sData off = rl[1]; off.use = false; rl[1] = off;   // operator takes a point out of the fit
    Assert.Null(Kalibrierung.Compute(lr, rl, Ref));
  }
}
