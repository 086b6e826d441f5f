/*
 * Holds a bucket's geometry: entered lengths between lettered joint points, a width, and flags for
 * tilting, quick hitch, tiltrotator and a separate X sensor. Cl_Boom's BucketCalibration reads GI,
 * GJ and KJ from it and writes back the derived lengths IJ, G2J and GG2, the angles and the
 * version. If DistinctSensorX is false, it also reads GH, GF and BJ. Clone and CopyTo duplicate
 * every field, so a copy keeps both the entered and the derived values.
 */
using aldenor.GEO;
using aldenor.DGM;

namespace talreLia
{
    public class Cl_BucketDimensions
    {
        internal bool m_bIsTilting;
        /// <summary>
        /// When false, the boom's version-1 calibration runs its extra cosine-rule chain through
        /// GF, GH and BJ; when true, that chain is skipped.
        /// </summary>
        internal bool m_bDistinctSensorX;
        internal bool m_bWithQuickHitch;
        internal bool m_bWithTiltrotator;

        /// <summary>
        /// Width defaults to 1.0, while every length starts at 0, so a fresh instance cannot be
        /// calibrated until the lengths are set.
        /// </summary>
        internal double m_dBreite;
        internal double m_dLength_GH;             // Gelenk Schaufeln und Zaehne
        /// <summary>
        /// Calibration takes Acos(GI / GJ) and Sqrt(GJ² − GI²), so GI must not exceed GJ and GJ
        /// must be nonzero, or the results become NaN.
        /// </summary>
        internal double m_dLength_GI;             // Gelenk Schaufeln, Schnittkante Schaufelunterseite und Erweiterung um Schäkel unten
        internal double m_dLength_GJ;             // Gelenk Schaufeln, und Gelenkpunkt Stick zu Schaufel unten
        internal double m_dLength_GF;             // Gelenk Schaufeln und hinterem Schäkel an der Schaufeloberseite
        internal double m_dLength_BJ;             // Gelenkt Stick und Bodenlinie Schaufel ohne Delta und der Erweiterung unten. Der Demo-Bucket hat kein Delta
        internal double m_dLength_G2J;            // Gelenkt Stick und der Erweiterung unten. G2 ist koinzident mit I und Morphologisch genauso gut wie I
        internal double m_dLength_KJ;             // Abstand der Messschaeckel unten. Gelenkt Stick und K gehen durch denselben (zweiten) Schäkel am Stick
        /// <summary>
        /// Derived as Sqrt(GJ² − GI²); for example GJ = 5 and GI = 3 give IJ = 4, and with KJ = 1
        /// the calibration sets GG2 = 4 − 1 = 3 and G2J = Sqrt(1² + 3²) ≈ 3.16.
        /// </summary>
        internal double m_dLength_IJ;             // Gelenk Stick zur Erweiterung Schaufelunten (ohne Schaeckel und Schnittkante)
        internal double m_dDist_GG2;              // Der Abstand zwischen den Drehgelenken der Messschäkel
        /// <summary>
        /// Set to 180° minus beta, where beta = Acos(GI/GJ) in degrees; for example GI = 3 and GJ =
        /// 6 give beta = 60°, so this is 120° and GvertJ is 90° − 60° = 30°.
        /// </summary>
        internal double m_dWinkel_HGJ_Delta_Degree;     // Bet3-Dreieckswinkel
        internal double m_dWinkel_GvertJ_Degree;        // Neigung gegen Vertikal
        internal double m_dWinkel_GvertJ_Rad;

        /// <summary>
        /// Stays 0 until calibration, which sets 1 for a plain bucket and 2 once quick-hitch
        /// dimensions are given.
        /// </summary>
        internal int m_nVersion = 0;

        //  Konstruktor
        //==============
        public Cl_BucketDimensions()
        {
            m_bIsTilting = false;
            m_bWithQuickHitch = false;
            m_bWithTiltrotator = false;
            m_bDistinctSensorX = false;
            m_dBreite = 1.0;
            m_dLength_GH = 0.0;
            m_dLength_GI = 0.0;
            m_dLength_GJ = 0.0;
            m_dLength_GF = 0.0;
            m_dLength_BJ = 0.0;
            m_dLength_KJ = 0.0;
            m_dLength_IJ = 0.0;
            m_dLength_G2J = 0.0;
            m_dDist_GG2 = 0.0;
            m_dWinkel_HGJ_Delta_Degree = 0.0;
            m_dWinkel_GvertJ_Degree = 0.0;
            m_dWinkel_GvertJ_Rad = 0.0;
        }

        //  Properties
        //==============
        public bool IsTilting
        {
            get { return m_bIsTilting; }
            set { m_bIsTilting = value; }
        }
        public bool WithQuickHitch
        {
            get { return m_bWithQuickHitch; }
            set
            {
                m_bWithQuickHitch = value;
                // Only switches DistinctSensorX on; setting this to false leaves DistinctSensorX
                // unchanged.
                if (m_bWithQuickHitch) DistinctSensorX = true;
            }
        }
        public bool WithTiltrotator
        {
            get { return m_bWithTiltrotator; }
            set
            {
                m_bWithTiltrotator = value;
                if (m_bWithTiltrotator)
                {
                    DistinctSensorX = true;
                    // Writes the field directly rather than through WithQuickHitch, so the
                    // coupling comes from the line above; a tiltrotator always implies a quick
                    // hitch and a distinct X sensor.
                    m_bWithQuickHitch = true;
                }
            }
        }

        /// <summary>
        /// A plain setter declared after the coupled flags, so a later assignment of false clears
        /// the sensor flag again, even after WithQuickHitch or WithTiltrotator set it.
        /// </summary>
        public bool DistinctSensorX
        {
            get { return m_bDistinctSensorX; }
            set { m_bDistinctSensorX = value; }
        }
        public double Width
        {
            get { return m_dBreite; }
            set { m_dBreite = value; }
        }
        public double Length_GH
        {
            get { return m_dLength_GH; }
            set { m_dLength_GH = value; }
        }
        public double Length_GI
        {
            get { return m_dLength_GI; }
            set { m_dLength_GI = value; }
        }
        public double Length_GJ
        {
            get { return m_dLength_GJ; }
            set { m_dLength_GJ = value; }
        }
        public double Length_GF
        {
            get { return m_dLength_GF; }
            set { m_dLength_GF = value; }
        }
        public double Length_BJ
        {
            get { return m_dLength_BJ; }
            set { m_dLength_BJ = value; }
        }
        public double Length_KJ
        {
            get { return m_dLength_KJ; }
            set { m_dLength_KJ = value; }
        }
        /// <summary>
        /// The derived values are excluded from XML, so they are rebuilt by calibration rather than
        /// loaded.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public double Length_IJ
        {
            get { return m_dLength_IJ; }
            set { m_dLength_IJ = value; }
        }
        [System.Xml.Serialization.XmlIgnore]
        public double Length_G2J
        {
            get { return m_dLength_G2J; }
            set { m_dLength_G2J = value; }
        }
        [System.Xml.Serialization.XmlIgnore]
        public double Distance_GG2
        {
            get { return m_dDist_GG2; }
            set { m_dDist_GG2 = value; }
        }
        [System.Xml.Serialization.XmlIgnore]
        public double Angle_HGJ_Delta
        {
            get { return m_dWinkel_HGJ_Delta_Degree; }
            set { m_dWinkel_HGJ_Delta_Degree = value; }
        }
        // Klonen der Bucket-Dimensions
        //=====================
        public Cl_BucketDimensions Clone()
        {
            Cl_BucketDimensions clNewBd = new Cl_BucketDimensions();
            CopyTo(clNewBd);
            return clNewBd;
        }
        /// <summary>
        /// Copies the fields directly, bypassing the setters, so flag combinations are copied as
        /// they are and are not re-coupled; the version and GvertJ angles, which have no public
        /// property, are copied too.
        /// </summary>
        public void CopyTo(Cl_BucketDimensions clTargetDim)
        {
            clTargetDim.m_nVersion = m_nVersion;
            clTargetDim.m_bIsTilting = m_bIsTilting;
            clTargetDim.m_bWithQuickHitch = m_bWithQuickHitch;
            clTargetDim.m_bWithTiltrotator = m_bWithTiltrotator;
            clTargetDim.m_bDistinctSensorX = m_bDistinctSensorX;
            clTargetDim.m_dBreite = m_dBreite;
            clTargetDim.m_dLength_GH = m_dLength_GH;
            clTargetDim.m_dLength_GI = m_dLength_GI;
            clTargetDim.m_dLength_GJ = m_dLength_GJ;
            clTargetDim.m_dLength_GF = m_dLength_GF;
            clTargetDim.m_dLength_BJ = m_dLength_BJ;
            clTargetDim.m_dLength_KJ = m_dLength_KJ;
            clTargetDim.m_dLength_IJ = m_dLength_IJ;
            clTargetDim.m_dLength_G2J = m_dLength_G2J;
            clTargetDim.m_dDist_GG2 = m_dDist_GG2;
            clTargetDim.m_dWinkel_HGJ_Delta_Degree = m_dWinkel_HGJ_Delta_Degree;
            clTargetDim.m_dWinkel_GvertJ_Degree = m_dWinkel_GvertJ_Degree;
            clTargetDim.m_dWinkel_GvertJ_Rad = m_dWinkel_GvertJ_Rad;
        }
    }
}
