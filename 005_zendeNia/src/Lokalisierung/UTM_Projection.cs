/*
 * Projects geographic longitude and latitude onto a transverse Mercator grid in UTM style and
 * returns easting and northing, along with the point scale and the meridian convergence.
 * InitProjection must run first. It caches the ellipsoid, the central meridian and the scale m0 in
 * static fields and precomputes the meridian arc coefficients that every later call shares.
 * lbh2utm2 converts its degree input to radians, lets KonformeKoordinaten evaluate the series in
 * the longitude difference, and then applies the false offsets.
 */
using System;

namespace zendeNia.Lokalisierung
{

    /// <summary>
    /// UTM-Projektion
    /// </summary>
    static class UTM_Projection
    {

        /// <summary>
        /// cL0 is compared with longitudes already converted to radians, so InitProjection must
        /// receive it in radians.
        /// </summary>
        private static double cL0;
        private static double ce2;
        private static double cA;
        private static double cm0;
        private static double cc;
        private static double cE0;
        private static double cE2;
        private static double cE4;
        private static double cE6;
        private static readonly double RHO = 180 / System.Math.PI;

        /// <summary>
        /// initialisiert die Projektion
        /// </summary>
        public static void InitProjection(double L0, double e2, double A, double m0)
        {
            cL0 = L0;
            ce2 = e2;
            cA = A;
            cm0 = m0;
            // cc is the polar radius of curvature a / sqrt(1 - e2); ve is the second eccentricity
            // squared.
            cc = A / System.Math.Sqrt(1 - e2);

            double ve = e2 / (1 - e2);
            double v = System.Math.Sqrt(ve);
            double v2 = System.Math.Pow(ve, 2);
            double v3 = System.Math.Pow(ve, 3);
            double v4 = System.Math.Pow(ve, 4);
            // These are the coefficients of the meridian arc length as a series in ve up to fourth
            // order: arc(B) = cE0*B + cE2*sin 2B + cE4*sin 4B + cE6*sin 6B.
            cE0 = cc * (1 - (3.0 / 4.0) * ve + (45.0 / 64.0) * v2 - (175.0 / 256.0) * v3 + (11025 / 16384.0) * v4);
            cE2 = cc * (-3.0 / 8.0 * System.Math.Pow(v, 2) + (15.0 / 32.0) * v2 - (525.0 / 1024.0) * v3 + (2205 / 4096.0) * v4);
            cE4 = cc * ((15.0 / 256.0) * v2 - (105.0 / 1024.0) * v3 + (2205 / 16384.0) * v4);
            cE6 = cc * (-35.0 / 3072.0 * v3 + (105.0 / 4096.0) * v4);
        }

        /// <summary>
        /// Returns the conformal coordinates before the false offsets. X runs along the central
        /// meridian from the equator and Y runs away from that meridian; both are scaled by m0 and
        /// come from series in DeltaL up to the sixth and fifth power. L, B and L0 are in radians,
        /// and m and merconv are outputs.
        /// </summary>
        private static PointDouble KonformeKoordinaten(double L, double B, double L0, double E_2, double a, double m0, ref double m, Boolean recalculateMassstab, ref double merconv)
        {
            double cosB = System.Math.Cos(B);
            double sinB = System.Math.Sin(B);
            double tanB = System.Math.Tan(B);
            double W = a / System.Math.Sqrt(1.0 - E_2);
            double eta_c_square = E_2 / (1.0 - E_2) * System.Math.Pow(cosB, 2);
            double N = W / Math.Sqrt(1.0 + eta_c_square);
            double cy = m0 * N * cosB;                                                  //Gln. (3-8)
            double dy = (m0 / 6) * N * System.Math.Pow(cosB, 3) * (1 - System.Math.Pow(tanB, 2) + eta_c_square);       //Gln. (3-8)
            double ey = (m0 / 120) * N * System.Math.Pow(cosB, 5) * (5 - 18 * System.Math.Pow(tanB, 2) + System.Math.Pow(tanB, 4) + eta_c_square * (14 - 58 * System.Math.Pow(tanB, 2)));  //Gln. (3-8)
            double cx = (m0 / 2) * N * System.Math.Pow(cosB, 2) * tanB;                                             //Gln. (3-9)
            double dx = (m0 / 24) * N * System.Math.Pow(cosB, 4) * tanB * (5 - System.Math.Pow(tanB, 2) + 9 * eta_c_square);   //Gln. (3-9)
            double ex = (m0 / 720) * N * System.Math.Pow(cosB, 6) * tanB * (61 - 58 * System.Math.Pow(tanB, 2) + System.Math.Pow(tanB, 4)); //Gln. (3-9)
            double Lk = Meridianbogenlaenge2(B, System.Math.Sqrt(E_2), a);

            double DeltaL = L - L0;
            //Formeln (3-7) und (3-8)
            PointDouble kPoint = new PointDouble
            {
                X = (m0 * Lk + cx * System.Math.Pow(DeltaL, 2) + dx *
                        System.Math.Pow(DeltaL, 4) + ex * System.Math.Pow(DeltaL, 6)),
                Y = (cy * DeltaL + dy * System.Math.Pow(DeltaL, 3) + ey *
                        System.Math.Pow(DeltaL, 5))
            };
          
            // When recalculateMassstab is false, m keeps the caller's value, which lbh2utm2 then
            // uses as the divisor.
            if (recalculateMassstab)
            {
                // neuen Wert für m Formel (3-8)
                double ba = (m0 / 2) * System.Math.Pow(cosB, 2) * (1 + eta_c_square);
                double bb = (m0 / 24) * System.Math.Pow(cosB, 4) * (5 - 4 * System.Math.Pow(tanB, 2) + eta_c_square * (14 - 28 * System.Math.Pow(tanB, 2)));
                    
                m = m0 + ba * System.Math.Pow(DeltaL, 2) + bb * System.Math.Pow(DeltaL, 4);
            }
            
            //Berechnung der Meridiankonvergenz
            double cc = System.Math.Cos(B) * System.Math.Tan(B);
            // The local cc hides the static field of that name. cos B * tan B equals sin B, so
            // merconv is sin B * DeltaL converted to degrees, which is zero on the central
            // meridian and at the equator.
            merconv = cc * (L - L0) * RHO;
            
            return kPoint;
        }

        /// <summary>
        /// Uses only B and the cE coefficients cached by InitProjection; the e and a arguments do
        /// not enter the result.
        /// </summary>
        private static double Meridianbogenlaenge2(double B, double e, double a) 
        {
            double conf = (cE0 * B + cE2 * System.Math.Sin(2.0 * B) + cE4 * System.Math.Sin(4.0 * B) + cE6 * System.Math.Sin(6.0 * B));
            return conf;    
        }

        public static PointDouble lbh2utm2(double Zone, double Lin, double Bin, ref double MP, Boolean recalcMP, ref double merconv)
        {
            double L = Lin / RHO;
            double B = Bin / RHO;

            PointDouble result = KonformeKoordinaten(L, B, cL0, ce2, cA, cm0, ref MP, recalcMP, ref merconv);

            // Adds a false easting of 500000 and, for negative X, a false northing of 10000000,
            // then divides both by MP. A zero MP with recalcMP false gives non-finite coordinates.
            double resy = (double)(result.Y + 500000) / MP;
            double resx = 0.0;
            if (result.X < 0)
            {
                resx = (double)(result.X + 10000000) / MP;
            }
            else
            {
                resx = (double)(result.X) / MP;
            }
            // The output swaps the axes: X carries the easting and Y the northing. Example: with
            // recalcMP true at B = 0 and L = L0, both series give 0 and MP becomes m0, so for m0 =
            // 0.9996 the result is X = 500000 / 0.9996 ≈ 500200.08 and Y = 0.
            PointDouble tmp = new PointDouble
            {
                X = resy,
                Y = resx
            };
            return tmp;
        }
    }
}
