using aldenor.GEO;
using GalroRio;
using talreLia;
using Xunit;

namespace Machine.Tests
{
    public class GalroRioTests
    {
        // the host's order: FRM_Navi.Constructor (MachineNamePath), .Initialize (MitSchwenkauslegerDreh, calibrations, oneTimeInit), .UpdateValues (DataFromNaviChanged)
        static IFLSdata Start(string name, bool swingBoom, bool sensors = true)
        {
            IFLSdata fls = new HlsMain();
            fls.MachineNamePath(name, "machines/" + name);
            fls.MitSchwenkauslegerDreh(swingBoom);
            if (sensors) // the pilot sets these only for sensors it has
            {
                fls.SensorCalibrationOberwagenNeigung_X = new Cl_AngleCalibrationUpperCarriage();
                fls.SensorCalibrationOberwagenNeigung_Y = new Cl_AngleCalibrationUpperCarriage();
                fls.SensorCalibrationSchwenkausleger = new Cl_AngleCalibration_Schwenkausleger();
            }
            if (fls.listCabinPoints.Count != 0) fls.oneTimeInit(); // the pilot's guard (FRM_Navi.Initialize.cs:602)
            return fls;
        }

        // FRM_Navi.UpdateValues.cs:325 feeds data only under the same guard
        static void Feed(IFLSdata fls, Point3D gps, double heading, double tiltX, double tiltY, double swing, double boom)
        {
            if (fls.listCabinPoints.Count != 0) fls.DataFromNaviChanged(gps, heading, tiltX, tiltY, swing, boom);
        }

        static void Near(double x, double y, double z, Point3D p)
        {
            Assert.Equal(x, p.X, 3); Assert.Equal(y, p.Y, 3); Assert.Equal(z, p.Z, 3);
        }

        [Fact]
        public void BobcatCabinAndBoomPointsFollowGnssAndHeading()
        {
            IFLSdata fls = Start("Bobcat_E26", false);
            Feed(fls, new Point3D(1000, 2000, 300), 90, 0, 0, 0, 30);

            // boom pin (0.955,-0.127,0.598) and antenna (-0.703,1.073,2.193) turned by 90 degrees
            Near(1001.2, 2001.658, 298.405, fls.OutAusleger.Position1);
            Assert.Equal(10, fls.listCabinPoints.Count);
            // cabin point 5 (0.404,0.779,1.786); Bobcat has six cabin points, the rest are padding
            Near(1000.294, 2001.107, 299.593, fls.listCabinPoints[0].Position1);
            Near(0, 0, 0, fls.listCabinPoints[6].Position1);
            Assert.Contains("Test-Cabin-r-6", fls.ResultPoints);
        }

        [Fact]
        public void BoomEndPointIsTurnedAndShiftedLikeItsStart()
        {
            IFLSdata fls = Start("liebherr_a918", false);
            Feed(fls, new Point3D(500, 600, 70), 90, 0, 0, 0, 30);
            fls.OutAusleger.Dimensions.Length = 2.0;
            Feed(fls, new Point3D(500, 600, 70), 90, 0, 0, 0, 30);

            Point3D p1 = fls.OutAusleger.Position1, p2 = fls.OutAusleger.Position2;
            // 2 m at 30 degrees up, heading 90 turns the boom's X onto world Y
            Near(p1.X, p1.Y + 1.732, p1.Z + 1.0, p2);
        }

        [Fact]
        public void UnknownMachineGivesOnlyStatusPoints()
        {
            IFLSdata fls = Start("Komatsu_PC210", false);
            Feed(fls, new Point3D(1, 2, 3), 0, 0, 0, 0, 0);
            Assert.Equal(10, fls.listCabinPoints.Count);
            Assert.All(fls.listCabinPoints, b => Assert.True(b.Position1.IsNull));
            Assert.Null(fls.OutAusleger);
        }

        [Fact]
        public void SwingBoomTurnsTheBoomPinAboutTheSwingPivot()
        {
            IFLSdata fls = Start("bobcat_e26", true);
            Feed(fls, new Point3D(100, 200, 10), 0, 0, 0, 90, 0);
            // pin 0.11 m ahead of the pivot (0.845,-0.127,0.598), swung a quarter turn; antenna (-0.703,1.073,2.193)
            Near(101.548, 198.910, 8.405, fls.OutAusleger.Position1);
        }

        [Fact]
        public void LiebherrWithSwingBoomKeepsItsBoomPin()
        {
            // no swing pivot is known for the Liebherr A918: the boom stays at its pin
            IFLSdata fls = Start("Liebherr_A918_site3", true, false);
            Feed(fls, new Point3D(100, 200, 10), 0, 0, 0, 30, 0);
            Near(102.317, 199.031, 8.825, fls.OutAusleger.Position1);
        }
    }
}
