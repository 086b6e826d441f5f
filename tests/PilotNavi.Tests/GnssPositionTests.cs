using System.IO;
using aldenor.GEO;
using garviLor;
using NaviUtils;
using OBMENO_Transformation;
using Xunit;

namespace PilotNavi.Tests
{
    /// <summary>
    /// Guidance cycle (FRM_Navi.StartUpCaterpillar/.StartUpRoverAndLoader/.CycleTimer → GpsPointSet): the antenna position goes into site coordinates through the
    /// site's localisation, as the NoLoc measurement (.HeightMeasurementAndWarnings) writes it and the screen loads it at start (.Constructor).
    /// </summary>
    public class GnssPositionTests
    {
        [Fact]
        public void GgaAndGmpPositionsComeOutInSiteCoordinates()
        {
            string site = Path.Combine(Path.GetTempPath(), "navi_loc_site");
            new Transformation().Initialize(eLocType.koord_utm, 32, 47.5, 0.01, new sWGS84 { Latitude = 48.1173, Longitude = 11.5167, Altitude = 560.0 }, ref site, eAngleFormat.eWindRose);
            var loc = new Transformation();
            loc.Initialize(site);

            // GGA 4807.038 N / 01131.000 E, ellipsoidal height 560.0; UTM 32 by hand (Snyder): E 687299.58, N 5332401.25
            Point3D gga = GnssPosition.ToLocal(loc, loc.GetLocType(), eWorkingMode.all, 4807.038, 1131.000, 560.0);
            Assert.Equal(687299.58, gga.X, 0.01);
            Assert.Equal(5332401.25, gga.Y, 0.01);
            Assert.Equal(512.5, gga.Z, 0.001);

            // GMP record: Hochwert, Rechtswert, height
            Point3D gmp = GnssPosition.ToLocal(loc, eLocType.GMP, eWorkingMode.all, 5332401.25, 687299.58, 512.5);
            Assert.Equal(new[] { 687299.58, 5332401.25, 512.5 }, new[] { gmp.X, gmp.Y, gmp.Z });
        }

        [Fact]
        public void JoystickClickIsKeptInSiteCoordinates()
        {
            // FRM_Navi.MouseAndLightbar: in joystick mode the point clicked in the drawing goes through GpsPointSet
            Point3D p = GnssPosition.ToLocal(new Transformation(), eLocType.None, eWorkingMode.joystick, 601234.5, 5303000.25, 0);
            Assert.Equal(new[] { 601234.5, 5303000.25, 0 }, new[] { p.X, p.Y, p.Z });
        }
    }
}
