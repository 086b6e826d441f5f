/*
 * Covers dozer blade geometry and the wheel-loader shovel. The blade dimensions are measured in
 * the blade frame, and Calibration turns them into offsets from the left antenna. SetPosition
 * calibrates pitch and roll, turns each offset by tilt and heading, and adds the antenna position.
 * Calibration must run first, or all offsets are zero and every point lands on the antenna. The
 * shovel places its cutting-edge corners from the lift-arm end and turns them by its calibrated
 * angle and the raw roll.
 */
using System;
using System.Xml.Serialization;
using aldenor.GEO;

namespace talreLia
{
    /// <summary>
    /// Dozer blade geometry, all points in the blade frame relative to the left GPS antenna
    /// (X forward, Y left, Z up). Calibration derives the offsets from the left antenna.
    /// </summary>
    public class Cl_ShieldDimensions
    {
        internal Point3D m_cl_GPS_AntennaLeft = new Point3D(), m_cl_GPS_AntennaRight = new Point3D();
        internal Point3D m_cl_Shield_BottomLeft = new Point3D(), m_cl_Shield_BottomRight = new Point3D();
        internal Point3D m_cl_BasePoint_Caterpillar = new Point3D(), m_cl_BasePoint_CaterpillarTrack = new Point3D();
        /// <summary>
        /// Not used in the offset or position calculations here.
        /// </summary>
        internal double m_dHight, m_dWidth;
        internal Point3D m_clOffset_BottomLeft = new Point3D(), m_clOffset_BottomRight = new Point3D();
        /// <summary>
        /// Written only by Calibration, as new objects each time.
        /// </summary>
        internal Point3D m_clOffset_Caterpillar = new Point3D(), m_clOffset_CaterpillarTrack = new Point3D(), m_clOffset_AntennaBottom = new Point3D();

        /// <summary>
        /// The setters copy the given point, so later changes to the caller's object do not reach
        /// the dimensions.
        /// </summary>
        public Point3D GPS_AntennaLeft { get { return m_cl_GPS_AntennaLeft; } set { m_cl_GPS_AntennaLeft = new Point3D(value); } }
        public Point3D GPS_AntennaRight { get { return m_cl_GPS_AntennaRight; } set { m_cl_GPS_AntennaRight = new Point3D(value); } }
        public Point3D Shield_BottomLeft { get { return m_cl_Shield_BottomLeft; } set { m_cl_Shield_BottomLeft = new Point3D(value); } }
        public Point3D Shield_BottomRight { get { return m_cl_Shield_BottomRight; } set { m_cl_Shield_BottomRight = new Point3D(value); } }
        public Point3D BasePoint_Caterpillar { get { return m_cl_BasePoint_Caterpillar; } set { m_cl_BasePoint_Caterpillar = new Point3D(value); } }
        public Point3D BasePoint_CaterpillarTrack { get { return m_cl_BasePoint_CaterpillarTrack; } set { m_cl_BasePoint_CaterpillarTrack = new Point3D(value); } }
        public double Hight { get { return m_dHight; } set { m_dHight = value; } }
        public double Width { get { return m_dWidth; } set { m_dWidth = value; } }

        /// <summary>
        /// Vector from clFrom to clTo. Example: to (1,2,0) from (0,1,2) gives (1,1,−2).
        /// </summary>
        static Point3D Diff(Point3D clTo, Point3D clFrom) { return new Point3D(clTo.X - clFrom.X, clTo.Y - clFrom.Y, clTo.Z - clFrom.Z); }
        public void Calibration()
        {
            m_clOffset_BottomLeft = Diff(m_cl_Shield_BottomLeft, m_cl_GPS_AntennaLeft);
            m_clOffset_BottomRight = Diff(m_cl_Shield_BottomRight, m_cl_GPS_AntennaLeft);
            m_clOffset_Caterpillar = Diff(m_cl_BasePoint_Caterpillar, m_cl_GPS_AntennaLeft);
            m_clOffset_CaterpillarTrack = Diff(m_cl_BasePoint_CaterpillarTrack, m_cl_GPS_AntennaLeft);
            // Keeps only the height difference: a point straight below the antenna at the blade's
            // bottom height. Example: antenna Z 3.0 and bottom Z 0.5 give (0,0,−2.5).
            m_clOffset_AntennaBottom = new Point3D(0, 0, m_cl_Shield_BottomLeft.Z - m_cl_GPS_AntennaLeft.Z);
        }
    }

    /// <summary>
    /// Dozer blade: from the left antenna position, heading and the two blade sensors (X = pitch
    /// about the cross axis, Y = roll about the long axis) it places the blade corners, the blade
    /// base point and the body base points in world coordinates. Right corner = Position3, left = Position4.
    /// The heading counts counter-clockwise from north (+Y), as the receiver's true heading comes
    /// as 360 − heading (021/005): heading 0 turns the blade frame's forward X to north.
    /// </summary>
    public class Cl_Shield : Cl_EquipmentBase
    {
        internal Cl_ShieldDimensions m_clDimensions = new Cl_ShieldDimensions();
        /// <summary>
        /// Both blade sensors are calibrated as tilt-bucket sensors.
        /// </summary>
        internal Cl_AngleCalibrationContainer m_clTiltCalibrationX = new Cl_AngleCalibrationContainer { IsTiltBucketSensor = true };
        internal Cl_AngleCalibrationContainer m_clTiltCalibrationY = new Cl_AngleCalibrationContainer { IsTiltBucketSensor = true };
        internal double m_dMeasured_X_Degree, m_dMeasured_Y_Degree, m_dMeasured_Rotation_Degree;
        internal Point3D m_cl_Shield_BasePoint = new Point3D(), m_cl_Caterpillar_WorldBasePoint = new Point3D();
        internal Point3D m_cl_CaterpillarTrack_WorldBasePoint = new Point3D(), m_cl_Shield_WorldAntennaLeftBottom = new Point3D();
        /// <summary>
        /// World corners alias positions 4 (left) and 3 (right) directly; the public
        /// ShieldPosition_* properties return copies.
        /// </summary>
        internal Point3D m_cl_Shield_WorldBottomLeft { get { return m_clPosition4; } }
        internal Point3D m_cl_Shield_WorldBottomRight { get { return m_clPosition3; } }

        public Cl_Shield() { m_eEquipmentType = eEquipmentType.Unkown; }
        public Cl_ShieldDimensions Dimensions { get { return m_clDimensions; } set { m_clDimensions = value; } }
        public Cl_AngleCalibrationContainer TiltCalibrationX { get { return m_clTiltCalibrationX; } set { m_clTiltCalibrationX = value; } }
        public Cl_AngleCalibrationContainer TiltCalibrationY { get { return m_clTiltCalibrationY; } set { m_clTiltCalibrationY = value; } }
        [XmlIgnore] public Point3D ShieldPosition_WorldBottomLeft { get { return new Point3D(m_clPosition4); } }
        [XmlIgnore] public Point3D ShieldPosition_WorldBottomRight { get { return new Point3D(m_clPosition3); } }
        /// <summary>Last heading and blade tilts as given to SetPosition (caller's unit).</summary>
        [XmlIgnore] public double Richtung { get; private set; }
        [XmlIgnore] public double Neigung_X { get; private set; }
        [XmlIgnore] public double Neigung_Y { get; private set; }
        /// <summary>Height of the left antenna above the blade's bottom edge.</summary>
        [XmlIgnore] public double GPS_Height { get { return m_clDimensions.m_cl_GPS_AntennaLeft.Z - m_clDimensions.m_cl_Shield_BottomLeft.Z; } }

        /// <summary>
        /// Stores the raw inputs, calibrates pitch and roll, converts the heading, then places each
        /// blade point through toWorld.
        /// </summary>
        public void SetPosition(Point3D clGps, double dNeigung_X, double dNeigung_Y, double dRichtung, eAldenorUnitAngle eUnit)
        {
            Richtung = dRichtung; Neigung_X = dNeigung_X; Neigung_Y = dNeigung_Y;
            double dPitch = m_clTiltCalibrationX.NormalizedAngleRad(dNeigung_X, eUnit);
            double dRoll = m_clTiltCalibrationY.NormalizedAngleRad(dNeigung_Y, eUnit);
            double dHeading = aldenorGeo.Angle2Rad(dRichtung, eUnit);
            // The measured degree values are the raw readings before calibration.
            m_dMeasured_X_Degree = aldenorGeo.Rad2Angle(aldenorGeo.Angle2Rad(dNeigung_X, eUnit), eAldenorUnitAngle.Degree);
            m_dMeasured_Y_Degree = aldenorGeo.Rad2Angle(aldenorGeo.Angle2Rad(dNeigung_Y, eUnit), eAldenorUnitAngle.Degree);
            m_dMeasured_Rotation_Degree = aldenorGeo.Rad2Angle(dHeading, eAldenorUnitAngle.Degree);

            Point3D clOrigin = new Point3D();
            // Copies the offset and, for blade points, turns it by the pitch about Y and then by
            // the negated roll about X. Then it turns by the heading plus a quarter turn about Z
            // and adds the antenna position. Reversing the tilt order would place tilted points
            // differently.
            Func<Point3D, bool, Point3D> toWorld = (clOffset, bTilt) =>
            {
                Point3D clP = new Point3D(clOffset);
                if (bTilt) { clP.Rotation_Y_Axis(clOrigin, dPitch); clP.Rotation_X_Axis(clOrigin, -dRoll); }
                clP.Rotation_Z_Axis(clOrigin, dHeading + Math.PI / 2);
                clP.Add(clGps);
                return clP;
            };
            m_clPosition4.Set(toWorld(m_clDimensions.m_clOffset_BottomLeft, true));
            m_clPosition3.Set(toWorld(m_clDimensions.m_clOffset_BottomRight, true));
            m_cl_Shield_WorldAntennaLeftBottom.Set(toWorld(m_clDimensions.m_clOffset_AntennaBottom, true));
            // The blade base point is the midpoint of the two corners, and positions 1 and 2 both
            // take it.
            m_cl_Shield_BasePoint.Set(m_clPosition3.MidPoint(m_clPosition4));
            m_clPosition1.Set(m_cl_Shield_BasePoint);
            m_clPosition2.Set(m_cl_Shield_BasePoint);
            // Body base points get the heading only; blade tilt does not move the tracks.
            m_cl_Caterpillar_WorldBasePoint.Set(toWorld(m_clDimensions.m_clOffset_Caterpillar, false));
            m_cl_CaterpillarTrack_WorldBasePoint.Set(toWorld(m_clDimensions.m_clOffset_CaterpillarTrack, false));
        }
    }

    /// <summary>Wheel-loader shovel lengths: pin G to the cutting edge (GI along, IJ down), width and height.</summary>
    public class Cl_LoadingShovelDimensions
    {
        /// <summary>
        /// Width defaults to 2 and height to 1; the two lengths start at 0.
        /// </summary>
        internal double m_dBreite = 2.0, m_dHöhe = 1.0, m_dLength_GI, m_dLength_IJ;
        public double Width { get { return m_dBreite; } set { m_dBreite = value; } }
        public double Height { get { return m_dHöhe; } set { m_dHöhe = value; } }
        public double Length_GI { get { return m_dLength_GI; } set { m_dLength_GI = value; } }
        public double Length_IJ { get { return m_dLength_IJ; } set { m_dLength_IJ = value; } }
        public Cl_LoadingShovelDimensions Clone() { return (Cl_LoadingShovelDimensions)MemberwiseClone(); }
    }

    /// <summary>
    /// Wheel-loader shovel on the end of the lift arm: its sensor reads the shovel angle against
    /// the horizon; the cutting-edge corners are placed from the pin and turned by it.
    /// </summary>
    public class CL_LoadingShovel : Cl_EquipmentBase
    {
        internal Cl_LoadingShovelDimensions m_clDimensions = new Cl_LoadingShovelDimensions();
        internal Cl_AngleCalibrationContainer m_clCalibration = new Cl_AngleCalibrationContainer();
        internal double m_dRotation_NormNull_Degree;

        public CL_LoadingShovel() { m_eEquipmentType = eEquipmentType.LoadingShovel; }
        public Cl_LoadingShovelDimensions Dimensions { get { return m_clDimensions; } set { m_clDimensions = value; } }
        public Cl_AngleCalibrationContainer Calibration { get { return m_clCalibration; } set { m_clCalibration = value; } }
        /// <summary>
        /// The setters replace the position object itself instead of copying into it.
        /// </summary>
        [XmlIgnore] public Point3D LoeffelSpitzeRechts { get { return m_clPosition3; } set { m_clPosition3 = value; } }
        [XmlIgnore] public Point3D LoeffelSpitzeLinks { get { return m_clPosition4; } set { m_clPosition4 = value; } }

        /// <summary>
        /// Puts the pin at the lift-arm end, builds the two corners unturned, and turns them about
        /// the pin by the calibrated shovel angle and the raw roll.
        /// </summary>
        internal void SetPosition(Cl_Boom clAusleger, double dNeigungY, double dNeigungXLoeffel, eAldenorUnitAngle eUnit)
        {
            // Calibrated shovel angle; it is applied negated about Y below.
            double dRot = m_clCalibration.NormalizedAngleRad(dNeigungXLoeffel, eUnit);
            m_dRotation_NormNull_Degree = aldenorGeo.Rad2Angle(dRot, eAldenorUnitAngle.Degree);
            m_clPosition1.Set(clAusleger.m_clPosition2);
            m_clPosition2.Set(clAusleger.m_clPosition2);
            m_clPosition1_0.Set(0, 0, 0); // the loader adds the unturned boom end
            m_clPosition2_0.Set(0, 0, 0);
            double dHalf = m_clDimensions.m_dBreite * 0.5;
            // Example: arm end (5,0,2), GI 0.6, IJ 0.4 and width 2 give (5.6,−1,1.6) and
            // (5.6,1,1.6).
            m_clPosition3.Set(m_clPosition1.X + m_clDimensions.m_dLength_GI, m_clPosition1.Y - dHalf, m_clPosition1.Z - m_clDimensions.m_dLength_IJ);
            m_clPosition4.Set(m_clPosition1.X + m_clDimensions.m_dLength_GI, m_clPosition1.Y + dHalf, m_clPosition1.Z - m_clDimensions.m_dLength_IJ);
            // The roll is only converted to radians; no calibration applies to it.
            double dRoll = aldenorGeo.Angle2Rad(dNeigungY, eUnit);
            foreach (Point3D clP in new[] { m_clPosition3, m_clPosition4 })
            {
                // Pitch first, then roll, both about the pin; swapping the order would move tilted
                // corners differently.
                clP.Rotation_Y_Axis(m_clPosition1, -dRot);
                clP.Rotation_X_Axis(m_clPosition1, dRoll);
            }
        }
    }
}
