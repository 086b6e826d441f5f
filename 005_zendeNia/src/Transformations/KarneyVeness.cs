/*
 * Converts between UTM grid coordinates and geographic latitude and longitude on the WGS84
 * ellipsoid, using transverse Mercator series of sixth order in the third flattening n. The
 * ellipsoid axes, scale factor k0, false offsets, the radius A and the coefficient arrays α and β
 * are static and computed once, when the class is first used. LatLon.ToUtm picks the zone,
 * including the Norway and Svalbard exceptions, maps the point with the α series, and returns a
 * Utm with grid convergence and point scale. Utm.ToLatLon inverts this with the β series and a
 * Newton iteration for latitude. GetZoneKV repeats the zone choice without converting.
 */
using System;

namespace Transformations
{
    public class KarneyVeness
    {
        public Utm UTM
        {
            get;
            set;
        }

        internal LatLon LATLON
        {
            get;
            set;
        }

        public KarneyVeness()
        {

        }

        private static Double ConvertToRadians(Double angle)
        {
            return (Math.PI / 180.0) * angle;
        }

        private static Double ConvertToDegrees(Double angle)
        {
            return (180.0 / Math.PI) * angle;
        }

        // We don't have Math::atanh and Math::asinh in .Net. Hence we define our own here.
        private static Double ATanh(Double x)
        {
            // Defined only for -1 < x < 1; callers pass e times a sine, which stays below e < 1,
            // so the logarithms stay finite.
            return (Math.Log(1 + x) - Math.Log(1 - x)) / 2;
        }

        private static Double ASinh(Double x)
        {
            // The sqrt(x² + 1) form gives asinh for any real x; ToUtm uses it for etaPrime.
            return Math.Log(x + (Math.Sqrt(((x * x) + 1))));
        }


        /// <summary>
        /// The base zone is floor((lon + 180) / 6) + 1, so lon 13.4 gives floor(193.4 / 6) + 1 =
        /// 33. The band letter is letters[floor(lat / 8 + 10)]. Latitudes below -80, or from 88 up,
        /// index outside the string and throw IndexOutOfRangeException.
        /// </summary>
        public static int GetZoneKV(double latitude, double longitude)
        {
            int zoneNumber = (int)Math.Floor((longitude + 180) / 6) + 1;

            double longTemp = ConvertToRadians(((zoneNumber - 1) * 6) - 180 + 3);

            // X appears twice, so latitudes from 72 up to below 88 (indexes 19 and 20) all fall in
            // band X.
            string letters = "CDEFGHJKLMNPQRSTUVWXX";
            char letter = letters[(int)Math.Floor(latitude / 8 + 10)];   //START BEI INDEX 0!!

            // Band V, index 17, covers latitudes 56 to below 64; there, points at 3° east or more
            // move from zone 31 to 32.
            if (zoneNumber == 31 && letter == 'V' && longitude >= 3)
            {
                zoneNumber++;
                longTemp += ConvertToRadians(6);
            }

            // In band X, zones 32, 34 and 36 are never returned; points move to the neighbour zone
            // on their side of 9°, 21° or 33°, so lon 10 goes from 32 to 33.
            if (zoneNumber == 32 && letter == 'X' && longitude < 9)
            {
                zoneNumber -= 1;
                longTemp -= ConvertToRadians(6);
            }

            if (zoneNumber == 32 && letter == 'X' && longitude >= 9)
            {
                zoneNumber++;
                longTemp += ConvertToRadians(6);
            }

            if (zoneNumber == 34 && letter == 'X' && longitude < 21)
            {
                zoneNumber -= 1;
                longTemp -= ConvertToRadians(6);
            }

            if (zoneNumber == 34 && letter == 'X' && longitude >= 21)
            {
                zoneNumber++;
                longTemp += ConvertToRadians(6);
            }

            if (zoneNumber == 36 && letter == 'X' && longitude < 33)
            {
                zoneNumber -= 1;
                longTemp -= ConvertToRadians(6);
            }

            if (zoneNumber == 36 && letter == 'X' && longitude >= 33)
            {
                zoneNumber++;
                longTemp += ConvertToRadians(6);
            }
            return zoneNumber;
        }


        #region Coefficients -> static

        /// <summary>
        /// Added to every easting, but to northings only south of the equator, which keeps grid
        /// values positive.
        /// </summary>
        private static Double falseEasting = 500000.0;
        private static Double falseNorthing = 10000000.0;

        /// <summary>
        /// These WGS84 values feed e, n and A below.
        /// </summary>
        private static Double a = 6378137.0;                            //Major axis 
        private static Double b = 6356752.314245;                       //Minor axis
        private static Double f = 0.0033528106647474805;                //"Flattening: f == (a-b)/a
        private static Double k0 = 0.9996;                              //Scale along long0
        /// <summary>
        /// With this f, e is about 0.0818192 and n about 0.00167922.
        /// </summary>
        private static Double e = Math.Sqrt(f * (2 - f));               //Eccentricity
        private static Double n = f / (2 - f);                          //Third Flattening

        /// <summary>
        /// Static fields initialise in textual order, so n2 to n6, β, α and A must stay below e and
        /// n; placed above them they would read n as 0.
        /// </summary>
        private static Double n2 = n * n, n3 = n * n2, n4 = n * n3, n5 = n * n4, n6 = n * n5;

        /// <summary>
        /// β holds the coefficients for Utm.ToLatLon and α those for LatLon.ToUtm. Index 0 is a
        /// placeholder, so entry i pairs with the angle multiple 2·i in the loops that run i = 1 to
        /// 6.
        /// </summary>
        private static Double[] β = { 0,
                                             0.5 * n - 2 / 3.0 * n2 + 37 / 96.0 * n3 - 1 / 360.0 * n4 - 81 / 512.0 * n5 + 96199 / 604800.0 * n6,
                                             1 / 48.0 * n2 + 1 / 15.0 * n3 - 437 / 1440.0 * n4 + 46 / 105.0 * n5 - 1118711 / 3870720.0 * n6,
                                             17 / 480.0 * n3 - 37 / 840.0 * n4 - 209 / 4480.0 * n5 + 5569 / 90720.0 * n6,
                                             4397 / 161280.0 * n4 - 11 / 504.0 * n5 - 830251 / 7257600.0 * n6,
                                             4583 / 161280.0 * n5 - 108847 / 3991680.0 * n6,
                                             20648693 / 638668800.0 * n6 };
        private static Double[] α = { 0,
                                             0.5 * n - 2 / 3.0 * n2 + 5 / 16.0 * n3 + 41 / 180.0 * n4 - 127 / 288.0 * n5 + 7891 / 37800.0 * n6,
                                             13 / 48.0 * n2 - 3 / 5.0 * n3 + 557 / 1440.0 * n4 + 281 / 630.0 * n5 - 1983433 / 1935360.0 * n6,
                                             61 / 240.0 * n3 - 103 / 140.0 * n4 + 15061 / 26880.0 * n5 + 167603 / 181440.0 * n6,
                                             49561 / 161280.0 * n4 - 179 / 168.0 * n5 + 6601661 / 7257600.0 * n6,
                                             34729 / 80640.0 * n5 - 3418889 / 1995840.0 * n6,
                                             212378941 / 319334400.0 * n6 };
        /// <summary>
        /// A is the rectifying radius; for these values it is about 6367449.15 m.
        /// </summary>
        private static Double A = (a / (1 + n)) * (1 + (1.0 / 4) * n2 + (1.0 / 64) * n4 + (1.0 / 256) * n6);

        #endregion

        /// <summary>
        /// Description of a UTM coordinate
        /// </summary>
        public class Utm
        {
            public int Zone
            {
                get;
                set;
            }

            public eHemisphere Hemisphere
            {
                get;
                set;
            }

            public double Easting
            {
                get;
                set;
            }

            public double Northing
            {
                get;
                set;
            }

            public eDatum Datum
            {
                get;
                set;
            }

            public double Scale
            {
                get;
                set;
            }

            public double Convergence
            {
                get;
                set;
            }

            /// <summary>
            /// Convergence comes before scale here, the reverse of the property order.
            /// </summary>
            public Utm(int zone, eHemisphere hemisphere, double easting, double northing, eDatum datum, double convergence, double scale)
            {
                this.Zone = zone;
                this.Hemisphere = hemisphere;
                this.Easting = easting;
                this.Northing = northing;
                this.Datum = datum;
                this.Scale = scale;
                this.Convergence = convergence;
            }



            /// <summary>
            /// Convert this UTM coordinate into Lat/Lon
            /// </summary>
            /// <returns>
            /// The Lat/Lon equivalent of this UTM coordinate.
            /// </returns>
            internal LatLon ToLatLon()
            {
                int zoneNumber = this.Zone;
                eHemisphere hemi = this.Hemisphere;
                double easting = this.Easting;
                double northing = this.Northing;

                // NaN inputs throw before any arithmetic; zone and hemisphere are used as given
                // and are not checked.
                if (Double.IsNaN(easting)) throw new System.Exception("Easting is not a number!");
                if (Double.IsNaN(northing)) throw new System.Exception("Northing is not a number!");

                // Removes the false offsets: easting 500000 becomes 0, on the central meridian,
                // and a southern northing of 7000000 becomes -3000000.
                easting -= falseEasting;
                northing = (hemi == eHemisphere.south) ? northing - falseNorthing : northing;

                // Here xi comes from easting and eta from northing, both scaled by k0·A; ToUtm
                // names them the other way round, with xi tied to northing.
                double xi = easting / (k0 * A);
                double eta = northing / (k0 * A);
                double etaPrime = eta;

                // Both loops read only the unmodified eta and xi, so their order does not matter.
                for (int i = 1; i <= 6; i++)
                    etaPrime -= β[i] * Math.Sin(2 * i * eta) * Math.Cosh(2 * i * xi);

                double xiPrime = xi;
                for (int i = 1; i <= 6; i++)
                    xiPrime -= β[i] * Math.Cos(2 * i * eta) * Math.Sinh(2 * i * xi);

                double sinhxiPrime = Math.Sinh(xiPrime);
                double sinetaPrime = Math.Sin(etaPrime);
                double cosetaPrime = Math.Cos(etaPrime);

                // tauPrime is the tangent of the conformal latitude; inside the loop, sigmaPrime
                // and taupPrime recompute it from the current estimate of tan(latitude).
                double tauPrime = sinetaPrime / Math.Sqrt(sinhxiPrime * sinhxiPrime + cosetaPrime * cosetaPrime);
                double tauPrimetemp = tauPrime;

                double tol = 1.0e-12;
                double dTau = 0.0;
                // Newton iteration for tau = tan(latitude): each pass adds dTau and stops once
                // |dTau| is 1e-12 or less. It starts from tauPrime, which differs from tau only
                // through the small eccentricity.
                do
                {
                    double sigmaPrime = Math.Sinh(e * ATanh(e * tauPrimetemp / Math.Sqrt(1 + tauPrimetemp * tauPrimetemp)));
                    double taupPrime = tauPrimetemp * Math.Sqrt(1 + sigmaPrime * sigmaPrime) - sigmaPrime * Math.Sqrt(1 + tauPrimetemp * tauPrimetemp);
                    dTau = (tauPrime - taupPrime) / Math.Sqrt(1 + taupPrime * taupPrime) * (1 + ((1 - e * e) * tauPrimetemp * tauPrimetemp)) / ((1 - e * e) * Math.Sqrt(1 + tauPrimetemp * tauPrimetemp));
                    tauPrimetemp += dTau;
                } while (Math.Abs(dTau) > tol);

                double tau = tauPrimetemp;
                double latRad = Math.Atan(tau);
                // Longitude relative to the central meridian, in radians.
                double longRad = Math.Atan2(sinhxiPrime, cosetaPrime);

                // gamma and gammaPrime give the direction and size of the series distortion. Their
                // angle is added to zeta to form the grid convergence, and their length enters the
                // scale through s.
                double gamma = 1.0;
                for (int i = 1; i <= 6; i++)
                    gamma -= 2 * i * β[i] * Math.Cos(2 * i * eta) * Math.Cosh(2 * i * xi);


                double gammaPrime = 0.0;
                for (int i = 1; i <= 6; i++)
                    gammaPrime += 2 * i * β[i] * Math.Sin(2 * i * eta) * Math.Sinh(2 * i * xi);

                double zeta = Math.Atan(Math.Tan(etaPrime) * Math.Tanh(xiPrime));
                double zetaPrime = Math.Atan2(gammaPrime, gamma);
                double convergence = zeta + zetaPrime;

                double sinLatRad = Math.Sin(latRad);
                // k is the ellipsoid-to-sphere scale factor and s the series factor; with k0 they
                // form the point scale.
                double k = Math.Sqrt(1 - e * e * sinLatRad * sinLatRad) * Math.Sqrt(1 + tau * tau) * Math.Sqrt(sinhxiPrime * sinhxiPrime + cosetaPrime * cosetaPrime);
                double s = A / a / Math.Sqrt(gamma * gamma + gammaPrime * gammaPrime);

                double scale = k0 * k * s;

                // Adds the zone's central meridian, (zone - 1)·6 - 180 + 3 degrees, so zone 32
                // gives 9°.
                double longTemp = ConvertToRadians(((zoneNumber - 1) * 6) - 180 + 3);
                longRad += longTemp;

                // Latitude and longitude are rounded to 11 decimals, convergence to 9 and scale to
                // 12.
                double latDeg = Math.Round(ConvertToDegrees(latRad), 11);
                double lonDeg = Math.Round(ConvertToDegrees(longRad), 11);
                double convergenceDeg = Math.Round(ConvertToDegrees(convergence), 9);
                double kDeg = Math.Round(scale, 12);

                // The LatLon constructor throws for latitudes outside -80 to 84, so grid points
                // beyond that range throw here.
                LatLon latLon = new LatLon(latDeg, lonDeg, this.Datum);
                latLon.Convergence = convergenceDeg;
                latLon.Scale = kDeg;

                return latLon;
            }
        }

        /// <summary>
        /// Description of a global reference location in Lat/Lon coordinates.
        /// </summary>
        internal class LatLon
        {
            public double Latitude
            {
                get;
                set;
            }

            public double Longitude
            {
                get;
                set;
            }

            public eDatum Datum
            {
                get;
                set;
            }

            public double Convergence
            {
                get;
                set;
            }

            public double Scale
            {
                get;
                set;
            }

            /// <summary>
            /// Create a new reference to a global location
            /// </summary>
            /// <param name="lat">Latitude in degrees</param>
            /// <param name="lon">Longitude in degrees</param>
            public LatLon(double lat, double lon, eDatum datum)
            {
                if (Double.IsNaN(lat)) throw new System.Exception("Latitude is not a number!");
                if (Double.IsNaN(lon)) throw new System.Exception("Longitude is not a number!");
                // Longitude is not range-checked.
                if (lat < -80 || lat > 84) throw new System.Exception("Latitude out of range!");

                this.Latitude = lat;
                this.Longitude = lon;
                // Datum is set to WGS84 whatever is passed in datum.
                this.Datum = eDatum.WGS84;
            }



            /// <summary>
            /// Besides returning the Utm, this overwrites this instance's Convergence and Scale
            /// with the result's values.
            /// </summary>
            public Utm ToUtm()
            {
                // Same zone choice as GetZoneKV, but here longTemp, the central meridian in
                // radians, follows each zone change and is used below. For lat 60, lon 5 the base
                // zone is 31 and the letter index floor(7.5 + 10) = 17 gives V. The zone therefore
                // becomes 32, with central meridian 9°.
                int zoneNumber = (int)Math.Floor((this.Longitude + 180) / 6) + 1;

                double longTemp = ConvertToRadians(((zoneNumber - 1) * 6) - 180 + 3);

                string letters = "CDEFGHJKLMNPQRSTUVWXX";
                char letter = letters[(int)Math.Floor(this.Latitude / 8 + 10)];   //START BEI 0!!

                if (zoneNumber == 31 && letter == 'V' && this.Longitude >= 3)
                {
                    zoneNumber++;
                    longTemp += ConvertToRadians(6);
                }

                if (zoneNumber == 32 && letter == 'X' && this.Longitude < 9)
                {
                    zoneNumber -= 1;
                    longTemp -= ConvertToRadians(6);
                }

                if (zoneNumber == 32 && letter == 'X' && this.Longitude >= 9)
                {
                    zoneNumber++;
                    longTemp += ConvertToRadians(6);
                }

                if (zoneNumber == 34 && letter == 'X' && this.Longitude < 21)
                {
                    zoneNumber -= 1;
                    longTemp -= ConvertToRadians(6);
                }

                if (zoneNumber == 34 && letter == 'X' && this.Longitude >= 21)
                {
                    zoneNumber++;
                    longTemp += ConvertToRadians(6);
                }

                if (zoneNumber == 36 && letter == 'X' && this.Longitude < 33)
                {
                    zoneNumber -= 1;
                    longTemp -= ConvertToRadians(6);
                }

                if (zoneNumber == 36 && letter == 'X' && this.Longitude >= 33)
                {
                    zoneNumber++;
                    longTemp += ConvertToRadians(6);
                }

                double latRad = ConvertToRadians(this.Latitude);
                // Longitude difference from the central meridian; lon 5 in zone 32 gives -4°.
                double longRad = ConvertToRadians(this.Longitude) - longTemp;

                double cosLongRad = Math.Cos(longRad);
                double sinLongRad = Math.Sin(longRad);
                double tanLongRad = Math.Tan(longRad);

                double tanLat = Math.Tan(latRad);
                // sigma and tau turn tanLat into the tangent of the conformal latitude; e·sin(lat)
                // stays below 1, so ATanh is finite.
                double sigma = Math.Sinh(e * ATanh(e * tanLat / Math.Sqrt(1 + tanLat * tanLat)));
                double tau = tanLat * Math.Sqrt(1 + sigma * sigma) - sigma * Math.Sqrt(1 + tanLat * tanLat);

                // xiPrime runs along the meridian and etaPrime across it, as spherical transverse
                // Mercator coordinates.
                double xiPrime = Math.Atan2(tau, cosLongRad);
                double etaPrime = ASinh(sinLongRad / Math.Sqrt(tau * tau + cosLongRad * cosLongRad));

                double xi = xiPrime;
                // The α terms map the spherical coordinates to the ellipsoid; both loops read only
                // the primed values.
                for (int i = 1; i <= 6; i++)
                    xi += α[i] * Math.Sin(2 * i * xiPrime) * Math.Cosh(2 * i * etaPrime);

                double eta = etaPrime;
                for (int i = 1; i <= 6; i++)
                    eta += α[i] * Math.Cos(2 * i * xiPrime) * Math.Sinh(2 * i * etaPrime);

                // Scaling by k0·A gives metres: eta becomes the easting and xi the northing,
                // measured from the central meridian and the equator.
                double easting = k0 * A * eta;
                double northing = k0 * A * xi;

                double gamma_ = 1.0;
                for (int i = 1; i <= 6; i++)
                    gamma_ += 2 * i * α[i] * Math.Cos(2 * i * xiPrime) * Math.Cosh(2 * i * etaPrime);

                double gammaPrime_ = 0.0;
                for (int i = 1; i <= 6; i++)
                    gammaPrime_ += 2 * i * α[i] * Math.Sin(2 * i * xiPrime) * Math.Sinh(2 * i * etaPrime);

                // Convergence in radians is the spherical part from tau and the tangent of the
                // longitude difference, plus the angle of (gamma_, gammaPrime_).
                double convergence_ = Math.Atan(tau / Math.Sqrt(1 + tau * tau) * tanLongRad) + Math.Atan2(gammaPrime_, gamma_);

                double sinLatRad = Math.Sin(latRad);
                double k_ = Math.Sqrt(1 - e * e * sinLatRad * sinLatRad) * Math.Sqrt(1 + tanLat * tanLat) / Math.Sqrt(tau * tau + cosLongRad * cosLongRad);
                double s_ = (A / a) * Math.Sqrt(gamma_ * gamma_ + gammaPrime_ * gammaPrime_);

                double scale = k0 * k_ * s_;

                easting += falseEasting;
                // Only negative northings, from southern points, get the false northing; this
                // matches the hemisphere chosen below, where latitude 0 counts as north.
                if (northing < 0)
                    northing += falseNorthing;

                // Grid values are rounded to 6 decimals, which is micrometres.
                easting = Math.Round(easting, 6);
                northing = Math.Round(northing, 6);
                double convergence = Math.Round(ConvertToDegrees(convergence_), 9);
                double kn = Math.Round(scale, 12);

                eHemisphere hemi = (eHemisphere)((this.Latitude >= 0.0) ? eHemisphere.north : eHemisphere.south);

                Scale = kn;
                Convergence = convergence;

                // Passes convergence before scale, as the Utm constructor expects.
                return new Utm(zoneNumber, hemi, easting, northing, this.Datum, convergence, kn);
            }
        }
    }
}
