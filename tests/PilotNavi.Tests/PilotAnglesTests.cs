using aldenor.GEO;
using NaviUtils;
using talreLia;
using Xunit;

namespace PilotNavi.Tests
{
    /// <summary>
    /// Excavator and loader as FRM_Navi.Initialize Initialize sets them up (model initialised, set to the pilot's unit, antenna
    /// from the base point), fed by UpdateValues (FRM_Navi.UpdateValues) with m_dRotation at true heading 0 (360 − HDT) and the sensor degrees.
    /// </summary>
    public class PilotAnglesTests
    {
        static void Near(double dE, double dN, double dZ, Point3D p, Point3D gps)
        {
            Assert.Equal(dE, p.X - gps.X, 4); Assert.Equal(dN, p.Y - gps.Y, 4); Assert.Equal(dZ, p.Z - gps.Z, 4);
        }

        [Fact]
        public void ExcavatorAndLoaderTakeThePilotsDegrees()
        {
            Point3D gps = new Point3D(601234.5, 5303000.25, 550.0);

            Cl_Excavator ex = new Cl_Excavator();
            ex.Initialize(1);
            PilotAngles.SetUnit(ex);
            ex.DistBasePnt2GPS.Set(-1.0, 0.8, 3.0);
            ex.Ausleger1.Dimensions.Length = 5.0;
            ex.Stiel.Dimensions.Length = 2.5;
            ex.Stiel.BucketCalibration(ex.Loeffel);
            ex.DataChanged(gps, 360 - 0, 0, 0, 0, 30, 0, 0, -60, 20, 0, 0);
            // boom 5 cos 30 + stick 2.5 cos 60 ahead of the pin, the antenna 1.0 behind and 0.8 left of it, 3.0 up
            Near(6.5801, -0.8, -2.6651, ex.Stiel.Position2, gps);
            Near(5.8035, -0.8, -2.0351, ex.EquipmentReferencePoint(eEquipmentReference.Middle), gps);

            Cl_Loader ld = new Cl_Loader();
            ld.Initialize();
            PilotAngles.SetUnit(ld);
            ld.DistBasePnt2GPS.Set(-1.0, 0.8, 3.0);
            ld.Ausleger1.Dimensions.Length = 5.0;
            ld.DataChanged(gps, 360 - 0, 0, 0, 30, 20);
            Near(5.3301, -0.8, -0.5, ld.Ausleger1.Position2, gps);
        }
    }
}
