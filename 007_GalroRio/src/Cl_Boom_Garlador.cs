/*
 * Models one boom segment whose dimensions and angle-calibration tables decide where the segment's
 * end point lies relative to a start point. SetPosition takes a start point and two tilt readings,
 * runs them through WinkelCalibration, and leaves the start in Position1 and the computed end in
 * Position2. It also stores the measured and normalized angles that the angle getters report.
 * Public read/write properties are what XmlSerializer writes, with the live positions and measured
 * angle excluded. The static helpers solve triangle sides and angles by the laws of cosines and
 * sines.
 */
using System;
using System.Xml.Serialization;
using aldenor.GEO;
using talreLia;

namespace GalroRio
{
    public class Cl_Boom_Hls
    {
        internal bool m_bIsStick;
        internal bool m_bBucketSensorRight;

        internal Cl_BoomDimensions m_clDimensions;

        internal double m_dMeasuredAngleRad;    //	Gemessener Winkel
        internal double m_dNormalizedAngleRad;  // Normalisierter Winkel nach Sensor-Kalibrierung

        internal double m_dNeigungLastRad;      //Neigung in Auslegerlänge
        internal double m_dRotationLast;

        // Aktuelle Positionen auf FPA- oder Auslegerendpunkte
        internal Point3D m_clPosition1;     // Startposition
        internal Point3D m_clPosition2;     // Endposition
        internal Cl_AngleCalibrationContainer m_clWklCalibration = new Cl_AngleCalibrationContainer();
        internal Cl_AngleCalibrationContainer m_clWklCalibration2 = new Cl_AngleCalibrationContainer();

        internal Point3D m_clLastPointPosition1 = null;     // Startposition
        internal Point3D m_clLastPointPosition2 = null;     // Endposition

        public Cl_Boom_Hls()
        {
            m_bIsStick = false;
            m_bBucketSensorRight = true;
            m_clDimensions = new Cl_BoomDimensions();

            m_dMeasuredAngleRad = 0.0;
            m_dNormalizedAngleRad = 0.0;
            m_dNeigungLastRad = 0.0;
            m_dRotationLast = 0.0;

            m_clPosition1 = new Point3D();
            m_clPosition2 = new Point3D();
        }

        public bool IsStick
        {
            get { return m_bIsStick; }
            set { m_bIsStick = value; }
        }
        public bool BucketSensorRight
        {
            get { return m_bBucketSensorRight; }
            set { m_bBucketSensorRight = value; }
        }

        public Cl_BoomDimensions Dimensions
        {
            get { return m_clDimensions; }
            set { m_clDimensions = value; }
        }

        public Cl_AngleCalibrationContainer WinkelCalibration
        {
            get { return m_clWklCalibration; }
            set { m_clWklCalibration = value; }
        }

        public Cl_AngleCalibrationContainer WinkelCalibration2
        {
            get { return m_clWklCalibration2; }
            set { m_clWklCalibration2 = value; }
        }

        /// <summary>
        /// XmlSerializer skips these runtime values, so only the flags, dimensions and calibration
        /// tables are persisted.
        /// </summary>
        [XmlIgnore]
        public Point3D Position1
        {
            get { return m_clPosition1; }
            set { m_clPosition1 = value; }
        }

        [XmlIgnore]
        public Point3D Position2
        {
            get { return m_clPosition2; }
            set { m_clPosition2 = value; }
        }

        [XmlIgnore]
        public double MeasuredAngleRad
        {
            get { return m_dMeasuredAngleRad; }
            set { m_dMeasuredAngleRad = value; }
        }

        /// <summary>
        /// Returns the angle stored by the last SetPosition call, whereas the two overloads below
        /// compute from a given reading through WinkelCalibration without changing any state.
        /// </summary>
        public double NormalizedAngle(eAldenorUnitAngle eUnitAngle)
        {
            return aldenorGeo.Rad2Angle(m_dNormalizedAngleRad, eUnitAngle);
        }
        public double NormalizedAngle(double dMeasuredAngle, eAldenorUnitAngle eUnitAngle)
        {
            return this.m_clWklCalibration.NormalizedAngle(dMeasuredAngle, eUnitAngle);
        }
        public double NormalizedAngleRad(double dMeasuredAngle, eAldenorUnitAngle eUnitAngle)
        {
            return this.m_clWklCalibration.NormalizedAngleRad(dMeasuredAngle, eUnitAngle);
        }
        public double MeasuredAngle(eAldenorUnitAngle eUnitAngle)
        {
            return aldenorGeo.Rad2Angle(m_dMeasuredAngleRad, eUnitAngle);
        }
        public double NeigungLast(eAldenorUnitAngle eUnitAngle)
        {
            return aldenorGeo.Rad2Angle(m_dNeigungLastRad, eUnitAngle); ;
        }

        public void SetPosition(Point3D clStartPosition, double dNeigungX, double dNeigungY, eAldenorUnitAngle eUnitAngle)
        {
            m_clPosition1.Set(clStartPosition);
            m_clPosition2.Set(m_clPosition1);         // Ende ist erstmal Anfang 

            // Only the X tilt is kept as the measured angle; the Y tilt in a is used solely to
            // roll the vertical offset further down.
            m_dMeasuredAngleRad = aldenorGeo.Angle2Rad(dNeigungX, eUnitAngle);
            double a = aldenorGeo.Angle2Rad(dNeigungY, eUnitAngle);
            // The calibration receives both tilts, and its result is read as being in eUnitAngle
            // before it is converted to radians.
            m_dNormalizedAngleRad = aldenorGeo.Angle2Rad(WinkelCalibration.NormalizedAngle(dNeigungX, dNeigungY, eUnitAngle), eUnitAngle);

            // With length 5 and a normalized angle of 30°, X grows by 4.33 and Z by 2.5 before the
            // roll correction.
            m_clPosition2.X += (m_clDimensions.m_dLength * Math.Cos(m_dNormalizedAngleRad));
            double r = m_clDimensions.m_dLength * Math.Sin(m_dNormalizedAngleRad);
            m_clPosition2.Z += r;

            // rb equals r·sin(a) and ry equals r·(1−cos a), so subtracting them turns the vertical
            // offset r about the X axis by a: for a = 90° and r = 2.5, Y drops by 2.5 and Z
            // returns to the start height.
            double rb = r * 2 * Math.Cos(a * 0.5) * Math.Sin(a * 0.5);
            double ry = r * 2 * Math.Sin(a * 0.5) * Math.Sin(a * 0.5);

            m_clPosition2.Y -= rb;
            m_clPosition2.Z -= ry;
        }

        /// <summary>
        /// Only this first table feeds SetPosition; the second table is filled and cleared in this
        /// class but not read by it.
        /// </summary>
        public void AddItem_AngleCalibration(double dWinkel, double dHoehe, eAldenorUnitAngle eUnitAngle)
        {
            this.m_clWklCalibration.Add(new Cl_AngleCalibration(dWinkel, dHoehe, eUnitAngle));
        }

        internal void AddItem_AngleCalibration2(double dWinkel, double dHoehe, eAldenorUnitAngle eUnitAngle)
        {
            this.m_clWklCalibration2.Add(new Cl_AngleCalibration(dWinkel, dHoehe, eUnitAngle));
        }
	
	public void Clear_AngleCalibration()
	{
		this.m_clWklCalibration.Clear();
	}
        public void Clear_AngleCalibration2()
        {
            this.m_clWklCalibration2.Clear();
        }
        /// <summary>
        /// Returns in radians the angle opposite C; for 3, 4, 5 the cosine is 0 and the result is
        /// π/2. Rounding overshoot up to 1.01 is clamped to 1, giving angle 0, and anything larger
        /// throws.
        /// </summary>
        public static double CosinusSatz1(double dA, double dB, double dC) // A-B gegenüberliegend C
        {
            double cosGamma = ((dA * dA + dB * dB - dC * dC) / (2 * dA * dB));

            if (cosGamma > 1.0)
            {
                if (cosGamma < 1.01)
                    cosGamma = 1.0;
                else
                    throw new Exception("Undefinied CosinusSatz");
            }

            double gamma = Math.Acos(cosGamma);
            return gamma;
        }

        /// <summary>
        /// Returns the side opposite the given angle; for sides 3 and 4 with a right angle between
        /// them the result is 5.
        /// </summary>
        public static double CosinusSatz2(double dA, double dB, double dAlphaRad) // A und B nebeneinander; Alpha zwischen A-B; damit ist auch Gamma bekannt; Gesucht C
        {
            double dC = Math.Sqrt((dA * dA) + (dB * dB) - 2 * dA * dB * Math.Cos(dAlphaRad));

            return dC;
        }

        /// <summary>
        /// Asin only yields angles up to π/2, so the result is checked against the law of sines for
        /// side B: if B/sin β differs from C/sin γ by more than a tolerance, the obtuse solution π
        /// − α is returned instead.
        /// </summary>
        public static double SinusSatz(double dGammaRad, double dA, double dC, double dB) //Gamma zwischen A-C, A gegenüber, c gegenüber; aus dieser Formel bekommst du den gegenüberliegenden Winkel aus c
        {
            //	sinAlpha/dA=sinGamma/dC
            double dSinGamma = Math.Sin(dGammaRad);
            double dSinAlpha = dSinGamma * dA / dC;
            double dAlpha = Math.Asin(dSinAlpha);

            double dBeta = Math.PI - dGammaRad - dAlpha;
            double dSinBeta = Math.Sin(dBeta);
            double dBB = dB / dSinBeta;

            double dCC = dC / dSinGamma;

            double diff = Math.Abs(dBB - dCC);
            // The tolerance scales with the size of C/sin γ: 12.3 gives a log of 1.09, truncated
            // to 1, so the tolerance is 1e-4; values below 1 truncate toward zero and use 1e-5.
            double dm = Math.Log10(dCC);
            int im = (int)dm;
            double dMin = Math.Pow(10.0, (im - 5));
            if (diff > dMin)
                dAlpha = Math.PI - dAlpha;

            return dAlpha;
        }
    }

}
