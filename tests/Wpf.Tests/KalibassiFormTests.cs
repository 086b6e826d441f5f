/*
 * Drives FRM_Kalibassi as the pilot would. It measures three points left-to-right and three
 * right-to-left, each with angle error Err(a) offset by 0.1 degrees, then saves and checks the
 * stored polynomial coefficients and hysteresis. Finally it takes the restart path offered when a
 * stored calibration exists.
 */
using System;
using System.IO;
using System.Linq;
using MathNet.Numerics.LinearAlgebra;
using ObviZa;
using Xunit;

public class KalibassiFormTests
{
  [Fact]
  public void Form_runs_the_calibration_the_pilot_drives_and_saves_the_coefficients()
  {
    string machine = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
    using (var frm = new FRM_Kalibassi(machine, "de-DE"))
    {
      string asked = null; int saved = 0;
      frm.PointDefineStart += id => asked = id;
      frm.PolyCoefficientsSaved += () => saved++;
      frm.CheckPreviousCalibration();                       // no file yet: nothing asked
      Assert.False(frm.MeasurementFinished(KalibassiTests.Sample("X", 0, 0), 0.01));  // no point asked for

      frm.SetReferencePoint(100, 200, 50);
      foreach (bool rightLeft in new[] { false, true })
        foreach (double a in rightLeft ? new[] { 30.0, 0, -30 } : new[] { -30.0, 0, 30 })
        {
          frm.OnPointDefineStart("P");
          // The point id is the asked id plus the angle, such as P-30. The offset is +0.1 going
          // one way and -0.1 going back, so the mean is Err(a) and the half-gap gives delta 0.1.
          Assert.True(frm.MeasurementFinished(KalibassiTests.Sample(asked + a, a, KalibassiTests.Err(a) + (rightLeft ? -0.1 : 0.1)), 0.01));
          frm.MoreOrStop(a == 30 && !rightLeft || a == -30 && rightLeft);   // end stop reached at the last point
        }
      frm.Save();

      Assert.Equal(1, saved);
      // Coefficients are read back one per line, constant term first, matching Err's 0.5 and 0.01.
      double[] c = File.ReadAllLines(Path.Combine(machine, "SchwenkauslegerKalibrierung", "polyCoefficients.txt")).Select(double.Parse).ToArray();
      Assert.Equal(0.5, c[0], 6);
      Assert.Equal(0.01, c[1], 6);
      Assert.Equal(0.1, frm.Result.Value.delta, 6);   // hysteresis left either side of the mean

      bool reset = false;
      frm.ResetAndStartNew += () => reset = true;
      // Answering yes makes CheckPreviousCalibration raise ResetAndStartNew and clear Result.
      frm.Ask = q => true;
      frm.CheckPreviousCalibration();                       // a stored calibration: operator starts anew
      Assert.True(reset);
      Assert.Null(frm.Result);
    }
  }
}
