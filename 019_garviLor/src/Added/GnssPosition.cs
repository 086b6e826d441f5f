using System;
using aldenor.GEO;
using OBMENO_Transformation;

namespace NaviUtils
{
    /// <summary>
    /// GNSS antenna position of the guidance cycle (FRM_Navi GpsPointSet) in site coordinates, X = Rechtswert (east),
    /// Y = Hochwert (north), as the terrain models (R → X, H → Y) and the drawing take them.
    /// </summary>
    public static class GnssPosition
    {
        /// <summary>
        /// With the GMP localisations (GMP, gpppm, GLONASS with correction) the callers hand the receiver's GMP record
        /// (Hochwert, Rechtswert, height); otherwise the GGA latitude/longitude as sent ((d)ddmm.mmmm) and the
        /// ellipsoidal height, which go through the site's transformation (as 010 Navi GpsPointSet does). In joystick mode
        /// the point clicked in the drawing (FRM_Navi.MouseAndLightbar) comes in site coordinates and is kept as given.
        /// </summary>
        public static Point3D ToLocal(Transformation transformation, eLocType locType, garviLor.eWorkingMode workingMode, double x, double y, double z)
        {
            if (workingMode == garviLor.eWorkingMode.joystick)
                return new Point3D(x, y, z);
            if (locType == eLocType.GMP || locType == eLocType.gpppm || locType == eLocType.GLONASS_with_Korrvers)
                return new Point3D(y, x, z);
            sLocal local = transformation.WGS84ToLocal(new sWGS84 { Latitude = Math.Truncate(x / 100) + (x % 100) / 60, Longitude = Math.Truncate(y / 100) + (y % 100) / 60, Altitude = z }, eAngleFormat.Degree);
            return new Point3D(local.X, local.Y, local.Z);
        }
    }
}
