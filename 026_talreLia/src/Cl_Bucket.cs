/*
 * Computes the 3D pose of a bucket from measured arm, bucket and tilt angles and redraws it as
 * VectorDraw block inserts. SetPosition stores the angles in radians and degrees and, by
 * Dimensions.m_nVersion, runs SetPosition_V1 or SetPosition_V2. Those place m_clPosition1 to
 * m_clPosition4 relative to the Cl_Boom's m_clPosition2 and rotate the two tip points by tilt,
 * tilt rotation and bucket angle. Update deletes the previous drawing through Delete_Me and
 * inserts new blocks with Insert_V1 or Insert_V2, which read those points, so positions should be
 * set before Update. Fallback fields keep the last usable tilt and rotation values when a
 * computation throws or yields NaN.
 */
using System;
using System.Drawing;


using VectorDraw.Geometry;
using VectorDraw.Professional.ActionUtilities;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Render;

using aldenor.VDRAW;
using aldenor.GEO;

namespace talreLia
{
  public class Cl_Bucket : Cl_EquipmentBase_QuickHitch_TiltRotator
  {
    /// <summary>
    /// Measured X angle of clStiel, kept in degrees and radians; SetPosition fills both, and the
    /// kinematic case of SetPosition_V1 reads the degree value.
    /// </summary>
    internal double m_dStielMeasured_X_Degree; internal double m_dStielMeasured_X_Rad;
    /// <summary>
    /// Geometry and option flags (version, tilting, tiltrotator, quick hitch) read by every
    /// position, insert and delete step; the constructor creates one, and the Dimensions setter can
    /// replace it.
    /// </summary>
    internal Cl_BucketDimensions m_clDimensions = null;
    /// <summary>
    /// m_csBlockLoeffel is the default bucket block, m_csBlockLoeffelRect replaces it in a
    /// lengthwise single view and is added as a second copy in multi-view, and
    /// m_csBlockLoeffelWechsler is used for the tilt item and the quick hitch.
    /// </summary>
    internal string m_csBlockLoeffel = string.Empty;
    internal string m_csBlockLoeffelWechsler = string.Empty;
    internal string m_csBlockLoeffelRect = string.Empty;

    /// <summary>
    /// The bucket block goes on the first layer, the tilt item on the second, and the extra
    /// lengthwise copy on the third.
    /// </summary>
    internal string m_csLayerBucket = "GalvoNix_2";
    internal string m_csLayerBucket2 = "GalvoNix_2A";
    internal string m_csLayerBucket3 = "GalvoNix_2B";

    /// <summary>
    /// Last alpha from the kinematic case of SetPosition_V1, reused when that computation throws.
    /// </summary>
    double m_dBetaVertLast = 0;
    /// <summary>
    /// Last non-NaN normalized tilt, restored when the asin normalization returns NaN.
    /// </summary>
    internal double m_dNeigung_Y_NormNull_RadLast = 0;

    /// <summary>
    /// Only the equipment type and dimensions are set here; color, transparency and view state used
    /// by the insert methods come from Update.
    /// </summary>
    public Cl_Bucket()
    {
      m_eEquipmentType = eEquipmentType.Bucket;
      m_dStielMeasured_X_Degree = 0; m_dStielMeasured_X_Rad = 0;
      m_clDimensions = new Cl_BucketDimensions();
    }

    // property
    public Cl_BucketDimensions Dimensions
    {
      get { return m_clDimensions; }
      set { m_clDimensions = value; }
    }
    // property
    public override bool IsTilting { get { return Dimensions.IsTilting; } }
    public override bool WithQuickHitch { get { return Dimensions.WithQuickHitch; } }
    public override bool WithTiltrotator { get { return Dimensions.WithTiltrotator; } }
    /// <summary>
    /// XmlIgnore keeps these computed values out of XML serialization; LoeffelSpitzeRechts and
    /// LoeffelSpitzeLinks expose m_clPosition3 and m_clPosition4, the tip points offset to -Y and
    /// +Y by half the bucket width.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public Point3D LoeffelSpitzeRechts
    {
      get { return m_clPosition3; }
      set { m_clPosition3 = value; }
    }
    [System.Xml.Serialization.XmlIgnore]
    public Point3D LoeffelSpitzeLinks
    {
      get { return m_clPosition4; }
      set { m_clPosition4 = value; }
    }

    [System.Xml.Serialization.XmlIgnore]
    public double LoeffelMeasuredAngleRad { get { return m_dEquipmentMeasured_X_Rad; } }
    [System.Xml.Serialization.XmlIgnore]
    public double TiltRotationRad { get { return m_dTiltRotation_Rad; } }
    // property

    // function
    public double SimulationTiltAngle(double dOberwagenNeigung_Y, double _dLoeffelNeigungX, double _dLoeffelNeigungY, double _dRotation, eAldenorUnitAngle _eUnitAngle)
    {
      // Returns asin(sin(Y) * cos(X)) in the given unit, or 0 without tilting or tiltrotator.
      // Example in degrees: X 60 and Y 30 give asin(0.5 * 0.5) = asin(0.25), about 14.48.
      double dNeigung_Y_NormNull = 0;
      if (!Dimensions.IsTilting && !Dimensions.WithTiltrotator) return dNeigung_Y_NormNull;

      // An X value of exactly 90 is replaced by 89.9, so cos(X) stays nonzero and the result does
      // not shrink to about 0 for every Y.
      double alpha = aldenorGeo.Angle2Rad(_dLoeffelNeigungX == 90 ? 89.9 : _dLoeffelNeigungX, _eUnitAngle);
      double beta = aldenorGeo.Angle2Rad(_dLoeffelNeigungY, _eUnitAngle);

      double cosAlpha = System.Math.Cos(alpha);
      double sinBeta = System.Math.Sin(beta);

      dNeigung_Y_NormNull = sinBeta * cosAlpha;
      dNeigung_Y_NormNull = System.Math.Asin(dNeigung_Y_NormNull);
      dNeigung_Y_NormNull = aldenorGeo.Rad2Angle(dNeigung_Y_NormNull, _eUnitAngle);
      return dNeigung_Y_NormNull;
    } // SimulationTiltAngle

    /// <summary>
    /// Finds the bucket angle alpha2, sets m_clPosition1 and m_clPosition2 at the arm end, offsets
    /// the two tips, then tilts and rotates them about m_clPosition2 and turns them by gamma2 about
    /// m_clPosition1. An exception ends the method and leaves the points as far as they were
    /// updated.
    /// </summary>
    internal void SetPosition_V1(Cl_Boom clStiel, double dOberwagenNeigung_Y, eAldenorUnitAngle _eUnitAngle)
    {
      double alphaNull_Degree = 0, alphaNull_Rad = 0;
      double dwb2 = 0;
      double alpha2 = 0, alpha3 = 0, alphaDegree = 0;
      eAldenorUnitAngle eUnit = eAldenorUnitAngle.Deg;
      double L1 = 0, L2 = 0, L3 = 0, L4 = 0, L5 = 0;
      double gamma1;
      double gamma2;
      double alphaComplete;

      try
      {
        // With a separate X sensor the bucket angle comes straight from WinkelCalibration2;
        // otherwise it is derived from both the arm and bucket readings through the linkage
        // triangles.
        if (m_clDimensions.m_bDistinctSensorX)
        {
          // Fall 1 : x1 wird getrennt von x2 gemessen
          alphaNull_Degree = 90 - clStiel.WinkelCalibration2.NormalizedAngleDegree(m_dEquipmentMeasured_X_Degree, dOberwagenNeigung_Y, eUnit);
          // Example: a normalized reading of 30 gives alphaNull_Degree 60; with an HGJ delta of 5,
          // alpha2 is 65 and the rotation position is 180 - 65 = 115 degrees.
          alpha2 =  alphaNull_Degree + m_clDimensions.m_dWinkel_HGJ_Delta_Degree;
          alphaNull_Rad = aldenorGeo.Angle2Rad(alpha2,eUnit);
          m_dNormalizedRotationPos1_Rad =  System.Math.PI - alphaNull_Rad;
          m_dNormalizedRotationPos1_Degree = aldenorGeo.Rad2Angle(m_dNormalizedRotationPos1_Rad, eUnit);
        }
        else
        {
          // Fall 2 : x2 wird über den kinematischen Zusammenhang von x1 und x2 berechnet
          try
          {
            // Winkel beta2 für die Kinematikgleichungen:
            dwb2 = clStiel.WinkelCalibration2.NormalizedAngle( m_dEquipmentMeasured_X_Degree, dOberwagenNeigung_Y, eUnit ) - clStiel.WinkelCalibration.NormalizedAngle(m_dStielMeasured_X_Degree, dOberwagenNeigung_Y, eUnit)
                + clStiel.m_clDimensions.m_dWinkel_BGD_Beta3_Degree;
            // After CheckAngleDegree the clamp keeps dwb2 in [0, 180], so 200 becomes 180 and -10
            // becomes 0 before it feeds the triangle calculations.
            dwb2 = CheckAngleDegree(dwb2);
            if (dwb2 > 180) dwb2 = 180; if (dwb2 < 0) dwb2 = 0;    // !!! Sicherheitsmaßnahme
            // alphaNull_Degree here holds the radian value of dwb2, and that is what CosinusSatz2
            // receives.
            alphaNull_Degree = aldenorGeo.Angle2Rad(dwb2, eUnit);
            L1 = Cl_Boom.CosinusSatz2(clStiel.m_clDimensions.m_dLength_DF, clStiel.m_clDimensions.m_dLength_DG, alphaNull_Degree);

            // L1 feeds all three following calls, so it must be computed first.
            L2 = Cl_Boom.CosinusSatz1(clStiel.m_clDimensions.m_dLength_FH, m_clDimensions.m_dLength_GH, L1);
            L3 = Cl_Boom.CosinusSatz1(clStiel.m_clDimensions.Length_DG, L1, clStiel.m_clDimensions.Length_DF);
            L4 = Cl_Boom.CosinusSatz1(m_clDimensions.m_dLength_GH, L1, clStiel.m_clDimensions.Length_FH);

            // L5 sums L3 and L4 after treating both as radians and converting them to degrees.
            L5 = aldenorGeo.Rad2Angle(L3, eUnit) + aldenorGeo.Rad2Angle(L4, eUnit);

            // Winkel gamma (Winkel zwischen Stiel und Löffel) auf alpha addieren
            alphaComplete = 270 - clStiel.WinkelCalibration.NormalizedAngleDegree( m_dStielMeasured_X_Degree, dOberwagenNeigung_Y, eUnit ) + clStiel.m_clDimensions.m_dWinkel_BGD_Beta3_Degree + L5; 
            alphaDegree = alphaComplete;
          }
          catch 
          {
            // If any step above throws, the alpha from the previous call is reused; whichever
            // value is used is then stored as the next fallback.
            alphaDegree = m_dBetaVertLast;
          }
          m_dBetaVertLast = alphaDegree;   

          // The HGJ delta is added when the sensor is on the right and subtracted otherwise, e.g.
          // alpha 200 and delta 5 give 205 or 195.
          alpha2 = clStiel.BucketSensorRight ? alphaDegree + m_clDimensions.m_dWinkel_HGJ_Delta_Degree : alphaDegree - m_clDimensions.m_dWinkel_HGJ_Delta_Degree;
          alpha3 = aldenorGeo.Angle2Rad(alpha2, eUnit);

          m_dNormalizedRotationPos1_Rad = System.Math.PI - alpha3;

          m_dNormalizedRotationPos1_Degree = aldenorGeo.Rad2Angle(m_dNormalizedRotationPos1_Rad, eUnit);

        }
        // m_clPosition1 is the pin at the arm end; m_clPosition2 lies Distance_GG2 below it and is
        // the pivot for tilt and tilt rotation.
        m_clPosition1.Set(clStiel.m_clPosition2);
        m_clPosition2.Set(clStiel.m_clPosition2);
        m_clPosition2.Z -= Dimensions.Distance_GG2;

        // Both tips start at the pin, shift back by Length_GI and down by Length_IJ, and go half
        // the width to either side; a width of 1.2 puts them at Y -0.6 and +0.6 from the pin.
        m_clPosition3.Set(m_clPosition1);
        m_clPosition4.Set(m_clPosition1);
        m_clPosition3.X -= m_clDimensions.Length_GI;
        m_clPosition3.Y -= m_clDimensions.m_dBreite * 0.5;
        m_clPosition3.Z -= m_clDimensions.Length_IJ;
        m_clPosition4.X -= m_clDimensions.Length_GI;
        m_clPosition4.Y += m_clDimensions.m_dBreite * 0.5;
        m_clPosition4.Z -= m_clDimensions.Length_IJ;
        alphaComplete = alpha2;
        // Example: alpha2 200 and a GvertJ angle of 10 give gamma1 10, so gamma2 is -10 degrees,
        // about -0.1745 rad.
        gamma1 = alphaComplete - 180 - m_clDimensions.m_dWinkel_GvertJ_Degree;

        // 20-05-02: inverse Funktionen von aldenorVDRAW verwenden, da alpha als Winkel re Horizonatalachse interpretiert werden muss - aldenor-Lib: Winkel gegen Uhrzeigersinn postiv
        gamma2 = aldenorGeo.Angle2Rad(-gamma1, eAldenorUnitAngle.Deg);
        if (Dimensions.IsTilting)
        {
          try
          {
            // Winkel umrechnen -> Funktionen von aldenorVDRAW arbeiten mit Winkel in Rad
            double angleRad = m_clTiltCalibration.NormalizedAngleRad(m_dEquipmentMeasured_Y_Rad, eAldenorUnitAngle.Rad);

            // sin(pi/2 - gamma2) equals cos(gamma2). Example: angle 30 degrees and gamma2 60
            // degrees give 0.5 / 0.5 = 1, so 90 degrees; at gamma2 70 degrees the ratio is about
            // 1.46 and asin returns NaN.
            if (m_bTiltNormalizeNull)
              m_dNeigung_Y_NormNull_Rad = System.Math.Asin(System.Math.Sin(angleRad) / System.Math.Sin(Math.PI * 0.5 - gamma2));
            else
              m_dNeigung_Y_NormNull_Rad = angleRad;
            // On NaN the tilt and the rotation position both fall back to the last good pair;
            // otherwise the new pair becomes the fallback, so the two always come from the same
            // call.
            if (double.IsNaN(m_dNeigung_Y_NormNull_Rad))
            {
              m_dNeigung_Y_NormNull_Rad = m_dNeigung_Y_NormNull_RadLast;
              m_dNormalizedRotationPos1_Rad = m_dNormalizedRotationPos1_RadLast;
              m_dNormalizedRotationPos1_Degree = m_dNormalizedRotationPos1_DegreeLast;
            }
            else
            {
              m_dNeigung_Y_NormNull_RadLast = m_dNeigung_Y_NormNull_Rad;
              m_dNormalizedRotationPos1_RadLast = m_dNormalizedRotationPos1_Rad;
              m_dNormalizedRotationPos1_DegreeLast = m_dNormalizedRotationPos1_Degree;
            }
            // Umrechnung mit aldenorGeo
            m_dNeigung_Y_NormNull_Degree = aldenorGeo.Rad2Angle(m_dNeigung_Y_NormNull_Rad, eUnit);

            m_clPosition3.Rotation_X_Axis(m_clPosition2, m_dNeigung_Y_NormNull_Rad);   // Fentlinie muss auch in 3D ins Bild gedreht werden, funktioniert nur wenn angleRad in Rad angegeben wird
            m_clPosition4.Rotation_X_Axis(m_clPosition2, m_dNeigung_Y_NormNull_Rad);

            // Tilt about X runs before tilt rotation about Z, both around m_clPosition2, and the
            // gamma2 turn about m_clPosition1 comes last; rotations do not commute, so reordering
            // moves the tips.
            if (m_dTiltRotation_Rad != 0)
            {
              m_clPosition3.Rotation_Z_Axis(m_clPosition2, m_dTiltRotation_Rad);
              m_clPosition4.Rotation_Z_Axis(m_clPosition2, m_dTiltRotation_Rad);
            }
          }
          catch { }
          
        }
        m_clPosition3.Rotation_Y_Axis(m_clPosition1, gamma2);
        m_clPosition4.Rotation_Y_Axis(m_clPosition1, gamma2);
        // Without tilting, the upper carriage Y inclination is applied about X instead, converted
        // with the caller's unit; a zero value skips both rotations.
        if (!Dimensions.IsTilting && dOberwagenNeigung_Y != 0)
        {
          double dOberwagenNeigung_Y_Rad = aldenorGeo.Angle2Rad(dOberwagenNeigung_Y, _eUnitAngle);
          m_clPosition3.Rotation_X_Axis(m_clPosition1, dOberwagenNeigung_Y_Rad);
          m_clPosition4.Rotation_X_Axis(m_clPosition1, dOberwagenNeigung_Y_Rad);
        }
      } // try
      catch { }

    } // SetPosition_V1

    /// <summary>
    /// Builds the live quick hitch and tiltrotator points from the arm end and their _0 reference
    /// points from the origin with the same offsets, picks m_clPosition1 and m_clPosition2 from
    /// them, and offsets the tips. It then applies tilt rotation and tilt, and turns the hitch,
    /// tiltrotator and tip points together about point G by gamma2.
    /// </summary>
    internal void SetPosition_V2(Cl_Boom clStiel, double dOberwagenNeigung_Y, eAldenorUnitAngle _eUnitAngle)
    {
      double alphaNull_Degree = 0, alphaNull_Rad = 0;
      double alphaDegree = 0;
      eAldenorUnitAngle eUnit = eAldenorUnitAngle.Deg;
      double gamma1;
      double gamma2;
      double alphaComplete;

      try
      {
        // The bucket angle always comes from WinkelCalibration2 here; as in V1, reading 30 and
        // delta 5 give 65 and a rotation position of 115 degrees.
        alphaNull_Degree = 90 - clStiel.WinkelCalibration2.NormalizedAngleDegree(m_dEquipmentMeasured_X_Degree, dOberwagenNeigung_Y, eUnit);
        alphaDegree = alphaNull_Degree + m_clDimensions.m_dWinkel_HGJ_Delta_Degree;
        alphaNull_Rad = aldenorGeo.Angle2Rad(alphaDegree, eUnit);
        m_dNormalizedRotationPos1_Rad = System.Math.PI - alphaNull_Rad;
        m_dNormalizedRotationPos1_Degree = aldenorGeo.Rad2Angle(m_dNormalizedRotationPos1_Rad, eUnit);

        // calculate m_clPoint_GS - vom Anbaubolzen zur Mitte (am Anhängepunkt) des Schnellwechslers - zur rotierenden Position, wenn Tiltrotator (grün eingefärbt) gezeichnet wird
        m_clQuickHitch.m_clPoint_G.Set(clStiel.m_clPosition2);
        m_clQuickHitch.m_clPoint_GS.Set(clStiel.m_clPosition2);
        m_clQuickHitch.m_clPoint_GS.Add(m_clQuickHitch.m_clDimensions.m_clOffset_G_GS);
        m_clTiltRotator.m_clPoint_GS.Set(m_clQuickHitch.m_clPoint_GS);
        m_clTiltRotator.m_clPoint_GRP.Set(m_clQuickHitch.m_clPoint_GS);
        m_clTiltRotator.m_clPoint_GTR.Set(m_clQuickHitch.m_clPoint_GS);
        m_clTiltRotator.m_clPoint_GRP.Add(m_clTiltRotator.m_clDimensions.m_clOffset_GS_GRP);
        m_clTiltRotator.m_clPoint_GTR.Add(m_clTiltRotator.m_clDimensions.m_clOffset_GS_GTR);
        // ---- for initial drawing (reference point) --------
        m_clQuickHitch.m_clPoint_G_0.Set(0, 0, 0);
        m_clQuickHitch.m_clPoint_GS_0.Set(m_clQuickHitch.m_clDimensions.m_clOffset_G_GS);
        m_clTiltRotator.m_clPoint_GS_0.Set(m_clQuickHitch.m_clPoint_GS_0);
        m_clTiltRotator.m_clPoint_GRP_0.Set(m_clQuickHitch.m_clPoint_GS_0);
        m_clTiltRotator.m_clPoint_GTR_0.Set(m_clQuickHitch.m_clPoint_GS_0);
        m_clTiltRotator.m_clPoint_GRP_0.Add(m_clTiltRotator.m_clDimensions.m_clOffset_GS_GRP);
        m_clTiltRotator.m_clPoint_GTR_0.Add(m_clTiltRotator.m_clDimensions.m_clOffset_GS_GTR);

        // m_clPosition1 is the GTR point; m_clPosition2 is the GRP point with a tiltrotator,
        // Distance_GG2 below m_clPosition1 for a tilting bucket, and m_clPosition1 itself
        // otherwise.
        m_clPosition1.Set(m_clTiltRotator.m_clPoint_GTR);
        m_clPosition1_0.Set(m_clTiltRotator.m_clPoint_GTR_0);
        if (m_clDimensions.m_bWithTiltrotator)
        {
          m_clPosition2.Set(m_clTiltRotator.m_clPoint_GRP);
          m_clPosition2_0.Set(m_clTiltRotator.m_clPoint_GRP_0);
        }
        else if (m_clDimensions.m_bIsTilting)
        {
          m_clPosition2.Set(m_clPosition1);
          m_clPosition2.Z -= Dimensions.Distance_GG2;
          m_clPosition2_0.Set(m_clPosition1_0);
          m_clPosition2_0.Z -= Dimensions.Distance_GG2;
        }
        else
          m_clPosition2.Set(m_clPosition1);




        // Tip offsets match V1 but start from the GTR point.
        m_clPosition3.Set(m_clPosition1);
        m_clPosition4.Set(m_clPosition1);
        m_clPosition3.X -= m_clDimensions.Length_GI;
        m_clPosition3.Y -= m_clDimensions.m_dBreite * 0.5;
        m_clPosition3.Z -= m_clDimensions.Length_IJ;
        m_clPosition4.X -= m_clDimensions.Length_GI;
        m_clPosition4.Y += m_clDimensions.m_dBreite * 0.5;
        m_clPosition4.Z -= m_clDimensions.Length_IJ;

        alphaComplete = alphaDegree;
        gamma1 = alphaComplete - 180 - m_clDimensions.m_dWinkel_GvertJ_Degree;

        //20-05-02: inverse Funktionen von aldenorVDRAW verwenden, da alpha als Winkel re Horizonatalachse interpretiert werden muss - aldenor-Lib: Winkel gegen Uhrzeigersinn postiv
        gamma2 = aldenorGeo.Angle2Rad(-gamma1, eAldenorUnitAngle.Deg);

        // Unlike V1, rotation about Z comes before tilt about X, and both run for a tiltrotator as
        // well as for a tilting bucket.
        if ((m_clDimensions.m_bWithTiltrotator || m_clDimensions.m_bIsTilting))
        {
          try
          {
            if (m_dTiltRotation_Rad != 0)
            {
              try
              {
                m_clPosition3.Rotation_Z_Axis(m_clPosition2, m_dTiltRotation_Rad);
                m_clPosition4.Rotation_Z_Axis(m_clPosition2, m_dTiltRotation_Rad);
              }
              catch { }
            }

            double angleY_Rad = m_clTiltCalibration.NormalizedAngleRad(m_dEquipmentMeasured_Y_Rad, eAldenorUnitAngle.Rad);

            // Same normalization and NaN fallback as V1: asin(sin(angle) / cos(gamma2)).
            if (m_bTiltNormalizeNull)
              m_dNeigung_Y_NormNull_Rad = System.Math.Asin(System.Math.Sin(angleY_Rad) / System.Math.Sin(System.Math.PI * 0.5 - gamma2));
            else
              m_dNeigung_Y_NormNull_Rad = angleY_Rad;
            if (Double.IsNaN(m_dNeigung_Y_NormNull_Rad))
            {
              m_dNeigung_Y_NormNull_Rad = m_dNeigung_Y_NormNull_RadLast;
              m_dNormalizedRotationPos1_Rad = m_dNormalizedRotationPos1_RadLast;
              m_dNormalizedRotationPos1_Degree = m_dNormalizedRotationPos1_DegreeLast;
            }
            else
            {
              m_dNeigung_Y_NormNull_RadLast = m_dNeigung_Y_NormNull_Rad;
              m_dNormalizedRotationPos1_RadLast = m_dNormalizedRotationPos1_Rad;
              m_dNormalizedRotationPos1_DegreeLast = m_dNormalizedRotationPos1_Degree;
            }
            // Umrechnung mit aldenorGeo
            m_dNeigung_Y_NormNull_Degree = aldenorGeo.Rad2Angle(m_dNeigung_Y_NormNull_Rad, eUnit);


            m_clPosition3.Rotation_X_Axis(m_clPosition2, m_dNeigung_Y_NormNull_Rad);
            m_clPosition4.Rotation_X_Axis(m_clPosition2, m_dNeigung_Y_NormNull_Rad);
          }
          catch { }
        }

        // rotate quick hitch
        m_clQuickHitch.m_clPoint_GS.Rotation_Y_Axis(m_clQuickHitch.m_clPoint_G, gamma2);
        m_clTiltRotator.m_clPoint_GS.Rotation_Y_Axis(m_clQuickHitch.m_clPoint_G, gamma2);
        m_clTiltRotator.m_clPoint_GRP.Rotation_Y_Axis(m_clQuickHitch.m_clPoint_G, gamma2);
        m_clTiltRotator.m_clPoint_GTR.Rotation_Y_Axis(m_clQuickHitch.m_clPoint_G, gamma2);
        // The tips turn about the same point G as the hitch and tiltrotator points, so they keep
        // their places relative to them.
        m_clPosition3.Rotation_Y_Axis(m_clQuickHitch.m_clPoint_G, gamma2);
        m_clPosition4.Rotation_Y_Axis(m_clQuickHitch.m_clPoint_G, gamma2);

        // As in V1, the inclination applies only without tilting, here to every hitch and
        // tiltrotator point as well as the tips.
        if (!Dimensions.IsTilting && dOberwagenNeigung_Y != 0)
        {
          double dOberwagenNeigung_Y_Rad = aldenorGeo.Angle2Rad(dOberwagenNeigung_Y, _eUnitAngle);
          m_clQuickHitch.m_clPoint_GS.Rotation_X_Axis(m_clQuickHitch.m_clPoint_G, dOberwagenNeigung_Y_Rad);
          m_clTiltRotator.m_clPoint_GS.Rotation_X_Axis(m_clQuickHitch.m_clPoint_G, dOberwagenNeigung_Y_Rad);
          m_clTiltRotator.m_clPoint_GRP.Rotation_X_Axis(m_clQuickHitch.m_clPoint_G, dOberwagenNeigung_Y_Rad);
          m_clTiltRotator.m_clPoint_GTR.Rotation_X_Axis(m_clQuickHitch.m_clPoint_G, dOberwagenNeigung_Y_Rad);
          m_clPosition3.Rotation_X_Axis(m_clQuickHitch.m_clPoint_G, dOberwagenNeigung_Y_Rad);
          m_clPosition4.Rotation_X_Axis(m_clQuickHitch.m_clPoint_G, dOberwagenNeigung_Y_Rad);
        }
      } // try
      catch { }

    } // SetPosition_V2

    /// <summary>
    /// Stores each input angle in radians and degrees, then dispatches on Dimensions.m_nVersion: 1
    /// selects V1 and any other value V2. Exceptions are caught and ignored here.
    /// </summary>
    internal void SetPosition(Cl_Boom clStiel, double _dStielNeigungX, double dOberwagenNeigung_Y, double _dLoeffelNeigungX, double _dLoeffelNeigungY, double _dTiltRotation, eAldenorUnitAngle _eUnitAngle)
    {
      try
      {
        m_dStielMeasured_X_Degree = _dStielNeigungX;
        m_dEquipmentMeasured_X_Degree = _dLoeffelNeigungX;
        m_dEquipmentMeasured_Y_Degree = _dLoeffelNeigungY;
        m_dTiltRotation_Degree = _dTiltRotation;

        m_dStielMeasured_X_Rad = aldenorGeo.Angle2Rad(_dStielNeigungX, _eUnitAngle);
        m_dEquipmentMeasured_X_Rad = aldenorGeo.Angle2Rad(_dLoeffelNeigungX, _eUnitAngle);
        m_dEquipmentMeasured_Y_Rad = aldenorGeo.Angle2Rad(_dLoeffelNeigungY, _eUnitAngle);
        m_dTiltRotation_Rad = aldenorGeo.Angle2Rad(_dTiltRotation, _eUnitAngle);

        // The degree fields first copy the raw inputs; for another unit they are recomputed from
        // the radian values, e.g. 0.5236 rad becomes about 30.
        if (_eUnitAngle != eAldenorUnitAngle.Deg)
        {
          m_dStielMeasured_X_Degree = aldenorGeo.Rad2Angle(m_dStielMeasured_X_Rad, eAldenorUnitAngle.Deg);
          m_dEquipmentMeasured_X_Degree = aldenorGeo.Rad2Angle(m_dEquipmentMeasured_X_Rad, eAldenorUnitAngle.Deg);
          m_dEquipmentMeasured_Y_Degree = aldenorGeo.Rad2Angle(m_dEquipmentMeasured_Y_Rad, eAldenorUnitAngle.Deg);
          m_dTiltRotation_Degree = aldenorGeo.Rad2Angle(m_dTiltRotation_Rad, eAldenorUnitAngle.Deg);
        }

        if (m_clDimensions.m_nVersion == 1)
          SetPosition_V1(clStiel, dOberwagenNeigung_Y, _eUnitAngle);
        else
          SetPosition_V2(clStiel, dOberwagenNeigung_Y, _eUnitAngle);
      }
      catch { }
    } // SetPosition

    // function
    private void iInsert(string csBlockLoeffel, string csLayerBucket, Point3D clInsertPoint, double dScaleXZ)
    {
      // Inserts the block at clInsertPoint, passing dScaleXZ on either side of the bucket width,
      // then finds the insert by handle to set pen color and alpha blending from Update's values.
      // The insert goes into m_vdEnts_Equipment1, created on first use, which Delete_DrawingItems
      // erases.
      vdHandle vdhLoeffel = CL_aldenorVDRAW.BlockInsert_HDL(m_vdDocument, csBlockLoeffel, clInsertPoint, dScaleXZ, m_clDimensions.m_dBreite, dScaleXZ, 0, csLayerBucket);
      vdInsert vdiLoeffel = (vdInsert)m_vdDocument.FindFromHandle(vdhLoeffel, typeof(vdInsert));

      vdiLoeffel.PenColor.FromSystemColor(m_clEquipmentCurrentColor);
      vdiLoeffel.PenColor.AlphaBlending = (byte)m_nTransparency;
      vdiLoeffel.TransparencyMethod = vdFigure.TransparencyMethodEnum.AlphaBlend;

      vdiLoeffel.Update();
      vdiLoeffel.Invalidate();
      if (m_vdEnts_Equipment1 == null) m_vdEnts_Equipment1 = new vdEntities();
      m_vdEnts_Equipment1.AddItem(vdiLoeffel);
    } // iInsert

    /// <summary>
    /// Draws the tilt item with a fixed 0.3 scale, a negative Dist_GG2 argument and a black pen on
    /// the second layer, keeping its handle and entity collection for deletion. Failures are logged
    /// and the caller goes on to insert the bucket.
    /// </summary>
    internal void iInsert_TiltItem(Point3D clInsertPoint)
    {
      double dScaleXZ = 0.3;
      try
      {
        m_vdHDL_Equipment0 = CL_aldenorVDRAW.BlockInsert_HDL(m_vdDocument, m_csBlockLoeffelWechsler, clInsertPoint, dScaleXZ, dScaleXZ,
                                                     -m_clDimensions.m_dDist_GG2, 0, m_csLayerBucket2);
        vdInsert vdiOberwagen0 = (vdInsert)m_vdDocument.FindFromHandle(m_vdHDL_Equipment0, typeof(vdInsert));

        vdiOberwagen0.PenColor.FromSystemColor(Color.Black);
        vdiOberwagen0.PenColor.AlphaBlending = (byte)m_nTransparency;
        vdiOberwagen0.TransparencyMethod = vdFigure.TransparencyMethodEnum.AlphaBlend;

        vdiOberwagen0.Update();
        vdiOberwagen0.Invalidate();
        if (m_vdEnts_Equipment0 == null) m_vdEnts_Equipment0 = new vdEntities();
        m_vdEnts_Equipment0.AddItem(vdiOberwagen0);
      }
      catch
      {
        obmeno.Util.Logger.writeToLogFile("Exception caught: Insert_Oberwagen Tilt-Item");
      }
    } // iInsert_TiltItem

    /// <summary>
    /// Draws from the live points: with tilting, the tilt item goes at m_clPosition1 and the
    /// bucket, scaled by Length_G2J, at m_clPosition2; otherwise the bucket goes at m_clPosition1
    /// with Length_GJ.
    /// </summary>
    internal void Insert_V1()
    {
      string csBlockLoeffel = m_csBlockLoeffel;
      // A lengthwise view without multi-view uses the rect block in place of the default one.
      if ((m_eAktView == eView.Lengthwise) && !(m_clViewStatus.MultiViewIsOn))
        csBlockLoeffel = m_csBlockLoeffelRect;

      double dScaleXZ = m_clDimensions.Length_GJ;

      if (Dimensions.IsTilting)
      {
        iInsert_TiltItem(m_clPosition1);
        dScaleXZ = m_clDimensions.m_dLength_G2J;
      }

      try
      {

        iInsert(csBlockLoeffel, m_csLayerBucket, Dimensions.IsTilting ? m_clPosition2 : m_clPosition1, dScaleXZ);

        // In multi-view with the lengthwise view on, a second rect copy is added on the third
        // layer.
        if ((m_clViewStatus.MultiViewIsOn && m_clViewStatus.LengthwiseViewIsOn))
          iInsert(m_csBlockLoeffelRect, m_csLayerBucket3, Dimensions.IsTilting ? m_clPosition2 : m_clPosition1, dScaleXZ);
      }
      catch
      {
        obmeno.Util.Logger.writeToLogFile("Exception caught: Insert_Oberwagen Löffel");
      }

    } // Insert_V1

    /// <summary>
    /// Draws the hitch and tiltrotator through their own Insert methods, then the tilt item and
    /// bucket at the _0 reference points. With both tiltrotator and tilting, the bucket and the
    /// quick hitch insert point go Distance_GG2 below the live m_clPosition1 instead.
    /// </summary>
    internal void Insert_V2()
    {
      string csBlockLoeffel = m_csBlockLoeffel;
      if ((m_eAktView == eView.Lengthwise) && !(m_clViewStatus.MultiViewIsOn))
        csBlockLoeffel = m_csBlockLoeffelRect;

      double dScaleXZ = m_clDimensions.Length_GJ;

      if (Dimensions.m_bWithQuickHitch)
      {
        try
        {
          m_clQuickHitch.Insert(m_vdDocument, m_clQuickHitch.m_clDimensions, m_csBlockLoeffelWechsler, m_csLayerExcavator, m_nTransparency);
        }
        catch
        {
          obmeno.Util.Logger.writeToLogFile("Exception caught: Insert_Oberwagen Schnellwechsler");
        }
      }
      if (Dimensions.m_bWithTiltrotator)
      {
        // This call is outside the try block, so its exceptions reach the caller.
        m_clTiltRotator.Insert(m_vdDocument, m_clTiltRotator.m_clDimensions, m_csBlockTiltRotator1, m_csBlockTiltRotator2, m_csLayerExcavator, m_nTransparency);
        try
        {
          if (Dimensions.IsTilting)
          {
            iInsert_TiltItem(m_clPosition1_0);
            dScaleXZ = m_clDimensions.m_dLength_G2J;
          }
        }
        catch
        {
          obmeno.Util.Logger.writeToLogFile("Exception caught: Insert_Oberwagen Tiltrotator 2");
        }


      }
      else if (Dimensions.IsTilting)
      {
        iInsert_TiltItem(m_clPosition1_0);
        dScaleXZ = m_clDimensions.m_dLength_G2J;
      }

      try
      {
        Point3D pT = new Point3D(Dimensions.IsTilting ? m_clPosition2_0 : m_clPosition1_0);

        m_clQuickHitch.m_clInsertPoint.Set(pT);

        if (Dimensions.m_bWithTiltrotator && Dimensions.IsTilting)
        {
          pT.Set(m_clPosition1);
          pT.Z -= m_clDimensions.Distance_GG2;
          m_clQuickHitch.m_clInsertPoint.Set(m_clPosition1);
          m_clQuickHitch.m_clInsertPoint.Z -= m_clDimensions.Distance_GG2;
        }

        iInsert(csBlockLoeffel, m_csLayerBucket, pT, dScaleXZ);


        if ((m_clViewStatus.MultiViewIsOn && m_clViewStatus.LengthwiseViewIsOn))
          iInsert(m_csBlockLoeffelRect, m_csLayerBucket3, pT, dScaleXZ);
      }
      catch
      {
        obmeno.Util.Logger.writeToLogFile("Exception caught: Insert_Oberwagen Löffel");
      }
    } // Insert_V2

    /// <summary>
    /// Update(true), EraseAll and RemoveAll clear the bucket inserts; the tilt item collection is
    /// cleared when the bucket tilts or still holds entries, and its handle is reset. Nothing is
    /// cleared while m_vdEnts_Equipment1 is null.
    /// </summary>
    internal void Delete_DrawingItems_V1()
    {
      if (m_vdEnts_Equipment1 != null)
      {
        m_vdEnts_Equipment1.Update(true);
        m_vdEnts_Equipment1.EraseAll();
        m_vdEnts_Equipment1.RemoveAll();

        if ((m_vdEnts_Equipment0 != null) && (Dimensions.IsTilting || (m_vdEnts_Equipment0.Count > 0)))
        {
          m_vdEnts_Equipment0.Update(true);
          m_vdEnts_Equipment0.EraseAll();
          m_vdEnts_Equipment0.RemoveAll();
          m_vdHDL_Equipment0 = null;
        }
      }
    } // Delete_DrawingItems_V1

    internal void Delete_DrawingItems_V2()
    {
      if (m_vdEnts_Equipment1 != null)
      {
        m_vdEnts_Equipment1.Update(true);
        m_vdEnts_Equipment1.EraseAll();
        m_vdEnts_Equipment1.RemoveAll();

        // Here tilting forces the clear only without a tiltrotator; remaining entries are cleared
        // either way.
        if ((m_vdEnts_Equipment0 != null) && ((!Dimensions.m_bWithTiltrotator && Dimensions.IsTilting) || (m_vdEnts_Equipment0.Count > 0)))
        {
          m_vdEnts_Equipment0.Update(true);
          m_vdEnts_Equipment0.EraseAll();
          m_vdEnts_Equipment0.RemoveAll();
          m_vdHDL_Equipment0 = null;
        }
      }
    } // Delete_DrawingItems_V2

    internal override void Delete_DrawingItems()
    {
      // Versions other than 1 and 2 delete nothing here.
      switch (Dimensions.m_nVersion)
      {
        case 1:
          Delete_DrawingItems_V1();
          break;
        case 2:
          Delete_DrawingItems_V2();
          break;
      }
    } // Delete_DrawingItems

    /// <summary>
    /// Clears the hitch and tiltrotator drawings first, then the bucket's own.
    /// </summary>
    internal override void Delete_Me()
    {
      m_clQuickHitch.Delete_DrawingItems();
      m_clTiltRotator.Delete_DrawingItems();
      Delete_DrawingItems();
    }

    /// <summary>
    /// Stores color, transparency and view for the insert methods, removes the old drawing and
    /// redraws by version; versions other than 1 and 2 draw nothing here, though SetPosition sends
    /// them to V2.
    /// </summary>
    internal override void Update(Color clBucketCurrentColor, int nTransparency, eView eAktView, CL_ViewStatus clViewStatus)
    {
      m_clEquipmentCurrentColor = clBucketCurrentColor;
      m_nTransparency = nTransparency;
      m_eAktView = eAktView;
      m_clViewStatus = clViewStatus;
      Delete_Me();
      switch (Dimensions.m_nVersion)
      {
        case 1:
          Insert_V1();
          break;
        case 2:
          Insert_V2();
          break;
      }
    } // Update
    // function

  }
}
