using System.IO;
using ObviZa;
using ObviZa.Methods;
using Util;
using Xunit;

namespace PilotNavi.Tests
{
    /// <summary>
    /// Calibration assistant (015, started from FRM_Navi.Assistants) saves the swing-boom polynomial; the guidance
    /// cycle (FRM_Navi.CheckPointAndHelpers PolyCoefficientsRead, .CycleTimer) reads it from the machine folder and corrects the angle.
    /// </summary>
    public class SwingBoomCorrectionTests
    {
        private static string MachineFile(string name) =>
            Path.Combine(Path.GetTempPath(), name, "SchwenkauslegerKalibrierung", Kalibrierung.FileName);

        [Fact]
        public void SavedCalibrationCorrectsTheSwingBoomAngle()
        {
            string file = MachineFile("navi_machine_cal");
            Kalibrierung.Save(file, new sDataForNavi { coefficients = new[] { 0.5, 0.01 } });
            var poly = new CorrectionPolynom();
            Assert.True(poly.Init(file));
            Assert.Equal(10.6, poly.Calculate(10.0), 9);
        }

        [Fact]
        public void WithoutCalibrationFileNoCorrectionIsUsed()
        {
            Assert.False(new CorrectionPolynom().Init(MachineFile("navi_machine_uncalibrated")));
        }
    }
}
