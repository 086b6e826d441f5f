/*
 * Converts WGS84 coordinates to a local site system and back, using parameters kept in an XML
 * localisation file. WGS84ToLocal optionally shifts the datum with a 7-parameter Helmert, projects
 * with Transverse Mercator, applies a 2D Helmert and subtracts the height plane. LocalToWGS84 runs
 * the same steps in reverse. Every step reads the shared Parameter object. It starts with defaults
 * (UTM zone 32, identity 2D Helmert) until an Initialize overload or the setter replaces it.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace OBMENO_Transformation
{
    public enum eLocType
    {
        NONE, None, Lokal, GNSS, Automatisch, GlobaleMessung, GMP, gpppm, DSK2, GLONASS_with_Korrvers,
        koord_utm, koord_gk_Zone, koord_gk_WithoutZone, koord_lambert, koord_undefinded,
        heightMunichOrtho, heightMunichOneStep, loc_componentLifting
    }

    /// <summary>Latitude/longitude are decimal degrees in both formats; eWindRose counts rotations clockwise from north.</summary>
    public enum eAngleFormat { Degree, eWindRose }

    public enum eHeightMode { heightUndefinded, heightGPS, heightDgm }

    public struct sWGS84 { public double Latitude; public double Longitude; public double Altitude; }

    public struct sLocal { public double X; public double Y; public double Z; }

    /// <summary>Content of a localisation file (XML): projection, optional 7-parameter Helmert, 2D Helmert and height plane.</summary>
    public class LocParameter
    {
        public eLocType LocType = eLocType.koord_utm;
        public int Zone = 32;
        public eHeightMode HeightMode = eHeightMode.heightGPS;
        /// <summary>Ellipsoid of the projection (GRS80/WGS84 by default; Bessel for Gauss-Krüger after a datum shift).</summary>
        public double SemiMajorAxis = 6378137.0;
        public double SquFirstNumericExcentrity = 0.00669438002290;
        /// <summary>7-parameter Helmert from WGS84 to the projection's datum: metres, arc seconds, ppm (position vector convention).</summary>
        public bool UseHelmert7;
        public double Helmert_dX, Helmert_dY, Helmert_dZ, Helmert_RotX, Helmert_RotY, Helmert_RotZ, Helmert_ScalePpm;
        /// <summary>2D Helmert from projected to local: x = X0 + A·E − O·N, y = Y0 + O·E + A·N.</summary>
        public double Helmert_X0, Helmert_Y0, Helmert_A = 1.0, Helmert_O;
        /// <summary>Local height = ellipsoidal height − (Vtranslation + E1·(x−COG_X) + E2·(y−COG_Y)).</summary>
        public double Vtranslation, E1, E2, COG_X, COG_Y, StdAbweichung;
        /// <summary>
        /// Set in degrees by the one-point Initialize and returned by GetMeridianConvergence.
        /// </summary>
        public double MeridianKonvergenz;
    }

    public class Transformation
    {
        const double RHO = 180.0 / Math.PI;
        public LocParameter Parameter { get; set; } = new LocParameter();

        /// <summary>Reads a localisation file written by Initialize/Save.</summary>
        public void Initialize(string path)
        {
            using (FileStream fs = File.OpenRead(path))
                Parameter = (LocParameter)new XmlSerializer(typeof(LocParameter)).Deserialize(fs);
        }

        /// <summary>Localises on one measured point: projection of the zone, vertical shift; saves it beside the site as "&lt;site&gt;.utm" and returns that path in baustelle.</summary>
        public void Initialize(eLocType locType, int zone, double vTranslation, double stdDev, sWGS84 refPoint, ref string baustelle, eAngleFormat angleFormat, eHeightMode heightMode = eHeightMode.heightGPS)
        {
            LocParameter p = new LocParameter { LocType = locType, Zone = zone, Vtranslation = vTranslation, StdAbweichung = stdDev, HeightMode = heightMode };
            // Parameter is replaced before Convergence runs because Setup reads the new zone and
            // projection type from it.
            Parameter = p;
            // For zone 32 (central meridian 9°) and a point at 48° N, 10° E: atan(tan 1° · sin
            // 48°) ≈ 0.743°.
            p.MeridianKonvergenz = Convergence(refPoint.Latitude, refPoint.Longitude);
            // The suffix is appended to the caller's string, so after the call baustelle holds the
            // path that was written.
            baustelle += ".utm";
            Save(baustelle);
        }

        public void Save(string path)
        {
            // File.Create overwrites an existing file and does not create a missing folder.
            using (FileStream fs = File.Create(path))
                new XmlSerializer(typeof(LocParameter)).Serialize(fs, Parameter);
        }

        public eLocType GetLocType() { return Parameter.LocType; }

        /// <summary>Rotation of the 2D Helmert in degrees.</summary>
        public double GetRotation() { return Math.Atan2(Parameter.Helmert_O, Parameter.Helmert_A) * RHO; }

        public double GetMeridianConvergence() { return Parameter.MeridianKonvergenz; }

        public double GetVtranslation(double x, double y)
        {
            LocParameter p = Parameter;
            // A tilted plane through the centre of gravity; with E1 = E2 = 0 it is the constant
            // Vtranslation everywhere.
            return p.Vtranslation + p.E1 * (x - p.COG_X) + p.E2 * (y - p.COG_Y);
        }

        public sLocal WGS84ToLocal(sWGS84 wgs, eAngleFormat angleFormat)
        {
            // Degrees become radians here, because the datum and projection steps work in radians.
            double lat = wgs.Latitude / RHO, lon = wgs.Longitude / RHO, h = wgs.Altitude;
            LocParameter p = Parameter;
            // The datum shift runs on geodetic coordinates before projecting, since the projection
            // uses the target ellipsoid.
            if (p.UseHelmert7) Datum(ref lat, ref lon, ref h, false);
            double e, n;
            Forward(lat, lon, out e, out n);
            sLocal l = new sLocal { X = p.Helmert_X0 + p.Helmert_A * e - p.Helmert_O * n, Y = p.Helmert_Y0 + p.Helmert_O * e + p.Helmert_A * n };
            // The height plane is evaluated at the local X and Y just computed, matching
            // LocalToWGS84, which evaluates it at the given local point.
            l.Z = h - GetVtranslation(l.X, l.Y);
            return l;
        }

        public sWGS84 LocalToWGS84(sLocal local)
        {
            LocParameter p = Parameter;
            // Inverts the 2D Helmert by solving its 2×2 system, where q = A² + O² is the squared
            // scale; with A = 1 and O = 0 this gives e = dx and n = dy.
            double dx = local.X - p.Helmert_X0, dy = local.Y - p.Helmert_Y0, q = p.Helmert_A * p.Helmert_A + p.Helmert_O * p.Helmert_O;
            double e = (p.Helmert_A * dx + p.Helmert_O * dy) / q, n = (p.Helmert_A * dy - p.Helmert_O * dx) / q;
            double lat, lon, h = local.Z + GetVtranslation(local.X, local.Y);
            Inverse(e, n, out lat, out lon);
            // Reverse order of WGS84ToLocal: unproject on the target ellipsoid first, then shift
            // back to WGS84.
            if (p.UseHelmert7) Datum(ref lat, ref lon, ref h, true);
            return new sWGS84 { Latitude = lat * RHO, Longitude = lon * RHO, Altitude = h };
        }

        #region projection
        // Transverse Mercator by Krüger's series to n³ (mm accuracy inside a zone).
        void Setup(out double lon0, out double k0, out double e0, out double a, out double f)
        {
            LocParameter p = Parameter;
            a = p.SemiMajorAxis;
            // The flattening follows from e² = 2f − f²; for example, e² = 0.00669438 gives f ≈
            // 0.0033528.
            f = 1 - Math.Sqrt(1 - p.SquFirstNumericExcentrity);
            switch (p.LocType)
            {
                // Gauss-Krüger: the zone number times 3° is the central meridian, and the zone
                // number in millions leads the false easting; zone 4 gives 12° and 4 500 000 m.
                case eLocType.koord_gk_Zone: lon0 = p.Zone * 3 / RHO; k0 = 1.0; e0 = p.Zone * 1e6 + 500000; break;
                case eLocType.koord_gk_WithoutZone: lon0 = p.Zone * 3 / RHO; k0 = 1.0; e0 = 500000; break;
                // Lambert is not handled, so any projection with this type throws.
                case eLocType.koord_lambert: throw new NotSupportedException("Lambert projection");
                // UTM and every other type: zone 32 gives (32·6 − 183)° = 9°, with scale 0.9996.
                default: lon0 = (p.Zone * 6 - 183) / RHO; k0 = 0.9996; e0 = 500000; break;
            }
        }

        void Forward(double lat, double lon, out double east, out double north)
        {
            double lon0, k0, e0, a, f; Setup(out lon0, out k0, out e0, out a, out f);
            // n is the third flattening, and A is the rectifying radius that scales the series to
            // metres.
            double n = f / (2 - f), A = a / (1 + n) * (1 + n * n / 4 + n * n * n * n / 64);
            double[] al = { n / 2 - 2 * n * n / 3 + 5 * n * n * n / 16, 13 * n * n / 48 - 3 * n * n * n / 5, 61 * n * n * n / 240 };
            // c is the first eccentricity written in terms of n; t is the tangent of the conformal
            // latitude.
            double c = 2 * Math.Sqrt(n) / (1 + n), s = Math.Sin(lat);
            double t = Math.Sinh(Atanh(s) - c * Atanh(c * s)), dl = lon - lon0;
            // xi and eta are the spherical Transverse Mercator coordinates, which the three series
            // terms below refine.
            double xi = Math.Atan2(t, Math.Cos(dl)), eta = Atanh(Math.Sin(dl) / Math.Sqrt(1 + t * t));
            double x = xi, y = eta;
            for (int j = 1; j <= 3; j++) { x += al[j - 1] * Math.Sin(2 * j * xi) * Math.Cosh(2 * j * eta); y += al[j - 1] * Math.Cos(2 * j * xi) * Math.Sinh(2 * j * eta); }
            east = e0 + k0 * A * y;
            // The 10 000 000 m false northing is added only south of the equator and only when the
            // scale is not 1, which means UTM and not Gauss-Krüger.
            north = k0 * A * x + (lat < 0 && k0 != 1.0 ? 10000000 : 0);
        }

        void Inverse(double east, double north, out double lat, out double lon)
        {
            double lon0, k0, e0, a, f; Setup(out lon0, out k0, out e0, out a, out f);
            double n = f / (2 - f), A = a / (1 + n) * (1 + n * n / 4 + n * n * n * n / 64);
            double[] be = { n / 2 - 2 * n * n / 3 + 37 * n * n * n / 96, n * n / 48 + n * n * n / 15, 17 * n * n * n / 480 };
            double[] de = { 2 * n - 2 * n * n / 3 - 2 * n * n * n, 7 * n * n / 3 - 8 * n * n * n / 5, 56 * n * n * n / 15 };
            // Reverses Forward: it removes the scale and false easting, strips the series terms,
            // then recovers the latitude from the conformal latitude chi.
            double xi = north / (k0 * A), eta = (east - e0) / (k0 * A), x = xi, y = eta;
            for (int j = 1; j <= 3; j++) { x -= be[j - 1] * Math.Sin(2 * j * xi) * Math.Cosh(2 * j * eta); y -= be[j - 1] * Math.Cos(2 * j * xi) * Math.Sinh(2 * j * eta); }
            double chi = Math.Asin(Math.Sin(x) / Math.Cosh(y));
            lat = chi;
            for (int j = 1; j <= 3; j++) lat += de[j - 1] * Math.Sin(2 * j * chi);
            // The longitude comes from the spherical coordinates, relative to the zone's central
            // meridian.
            lon = lon0 + Math.Atan2(Math.Sinh(y), Math.Cos(x));
        }

        double Convergence(double latDeg, double lonDeg)
        {
            double lon0, k0, e0, a, f; Setup(out lon0, out k0, out e0, out a, out f);
            // Grid convergence in degrees; it is positive east of the central meridian in the
            // northern hemisphere.
            return Math.Atan(Math.Tan(lonDeg / RHO - lon0) * Math.Sin(latDeg / RHO)) * RHO;
        }

        /// <summary>
        /// At x = ±1 the log argument becomes infinite or zero, so the result diverges, as it does
        /// at the poles.
        /// </summary>
        static double Atanh(double x) { return 0.5 * Math.Log((1 + x) / (1 - x)); }
        #endregion

        #region 7-parameter Helmert
        /// <summary>WGS84 geodetic → target datum geodetic (or back when inverse), through ECEF.</summary>
        void Datum(ref double lat, ref double lon, ref double h, bool inverse)
        {
            LocParameter p = Parameter;
            // Source ellipsoid constants, with the target taken from Parameter; the inverse swaps
            // them so the conversion starts on the target datum.
            double aS = 6378137.0, e2S = 0.00669437999014, aT = p.SemiMajorAxis, e2T = p.SquFirstNumericExcentrity;
            if (inverse) { double t = aS; aS = aT; aT = t; t = e2S; e2S = e2T; e2T = t; }
            double N = aS / Math.Sqrt(1 - e2S * Math.Sin(lat) * Math.Sin(lat));
            double X = (N + h) * Math.Cos(lat) * Math.Cos(lon), Y = (N + h) * Math.Cos(lat) * Math.Sin(lon), Z = (N * (1 - e2S) + h) * Math.Sin(lat);
            // forward: X2 = T + (1+s)·R·X; inverse: X = R^T·(X2 − T)/(1+s), R^T being R with negated small angles
            double sg = inverse ? -1 : 1, sc = inverse ? 1 / (1 + p.Helmert_ScalePpm * 1e-6) : 1 + p.Helmert_ScalePpm * 1e-6;
            // Arc seconds become radians: 1 arc second gives about 4.85e-6.
            double rx = sg * p.Helmert_RotX / 3600 / RHO, ry = sg * p.Helmert_RotY / 3600 / RHO, rz = sg * p.Helmert_RotZ / 3600 / RHO;
            // In the inverse the translation is removed before rotation and scale, and the
            // translation added below is zero.
            if (inverse) { X -= p.Helmert_dX; Y -= p.Helmert_dY; Z -= p.Helmert_dZ; }
            double tx = inverse ? 0 : p.Helmert_dX, ty = inverse ? 0 : p.Helmert_dY, tz = inverse ? 0 : p.Helmert_dZ;
            // Small-angle rotation applied to the ECEF vector; in the inverse, the negated angles
            // make it the transpose.
            double X2 = tx + sc * (X - rz * Y + ry * Z);
            double Y2 = ty + sc * (rz * X + Y - rx * Z);
            double Z2 = tz + sc * (-ry * X + rx * Y + Z);
            double pr = Math.Sqrt(X2 * X2 + Y2 * Y2);
            lon = Math.Atan2(Y2, X2);
            // The starting latitude ignores the height; the loop below refines latitude and height
            // together.
            lat = Math.Atan2(Z2, pr * (1 - e2T));
            // Runs a fixed six passes with no convergence test.
            for (int i = 0; i < 6; i++)
            {
                N = aT / Math.Sqrt(1 - e2T * Math.Sin(lat) * Math.Sin(lat));
                h = pr / Math.Cos(lat) - N;
                lat = Math.Atan2(Z2, pr * (1 - e2T * N / (N + h)));
            }
        }
        #endregion
    }
}
