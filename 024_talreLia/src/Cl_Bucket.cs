/*
 * Places an excavator bucket at the end of a boom from sensor angles and draws it as VectorDraw
 * block inserts. SetPosition stores the measured angles in degrees and radians. It then calls
 * SetPosition_V1 when m_clDimensions.m_nVersion is 1 and SetPosition_V2 for any other value; both
 * fill m_clPosition1 to m_clPosition4 through offsets and a fixed sequence of axis rotations.
 * Update stores colour, transparency and view, erases the earlier drawing through Delete_Me, then
 * inserts again with Insert_V1 or Insert_V2; Update and Delete_DrawingItems act only on versions 1
 * and 2. The fields ending in Last carry the last usable angles from one call to the next, so a
 * failed or NaN result falls back to the previous frame's values.
 */
using System;
using System.Drawing;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Geometry;
using aldenor.VDRAW;
using aldenor.GEO;
using System.Xml.Serialization;

namespace talreLia
{
    /// <summary>
    /// Bucket equipment: keeps its dimensions, block and layer names and the last usable angles,
    /// and writes the positions, normalized rotation and tilt angle that it inherits along with its
    /// quick hitch and tilt rotator members.
    /// </summary>
    public class Cl_Bucket : Cl_EquipmentBase_QuickHitch_TiltRotator
    {
        /// <summary>
        /// Boom reading stored by SetPosition, always in degrees; SetPosition_V1 passes it to the
        /// boom's WinkelCalibration.
        /// </summary>
        internal double m_dStielMeasured_X_Degree = 0.0;
        internal double m_dStielMeasured_X_Rad = 0.0;

        /// <summary>
        /// Supplies m_nVersion, which picks the V1 or V2 path, and the tilt, quick hitch and tilt
        /// rotator flags. The properties below read it without a null check.
        /// </summary>
        internal Cl_BucketDimensions m_clDimensions = null;

        /// <summary>
        /// Block names start empty; m_csBlockLoeffelRect is drawn instead of m_csBlockLoeffel in a
        /// single Lengthwise view, and it is also drawn as a second copy on m_csLayerBucket3.
        /// </summary>
        internal string m_csBlockLoeffel = string.Empty;
        internal string m_csBlockLoeffelWechsler = string.Empty;
        internal string m_csBlockLoeffelRect = string.Empty;

        /// <summary>
        /// m_csLayerBucket holds the bucket and, in Insert_V2, the quick hitch and tilt rotator;
        /// m_csLayerBucket2 holds the tilt helper item; m_csLayerBucket3 holds the rectangle copy.
        /// </summary>
        internal string m_csLayerBucket = "GalvoNix_2";
        internal string m_csLayerBucket2 = "GalvoNix_2A";
        internal string m_csLayerBucket3 = "GalvoNix_2B";
        
        /// <summary>
        /// Last dBetaVert from the normally measured branch of SetPosition_V1; it is reused when
        /// that calculation throws, and it is 0 before the first success.
        /// </summary>
        private double m_dBetaVertLast = 0;
        /// <summary>
        /// Last non-NaN normalized tilt in radians; it replaces a NaN result in both SetPosition
        /// variants.
        /// </summary>
        internal double m_dNeigung_Y_NormNull_RadLast = 0;
        public Cl_Bucket()
        {
            m_eEquipmentType = talreLia.eEquipmentType.Bucket;
            m_dStielMeasured_X_Degree = 0.0;
            m_dStielMeasured_X_Rad = 0.0;
          
            m_clDimensions = new Cl_BucketDimensions();
        }
        /// <summary>
        /// Assigning a new dimensions object changes the version and flags used by the next
        /// SetPosition and Update calls.
        /// </summary>
        public Cl_BucketDimensions Dimensions { get { return m_clDimensions; } set { m_clDimensions = value; } }
        public override bool IsTilting { get { return Dimensions.IsTilting; } }
        public override bool WithQuickHitch { get { return Dimensions.WithQuickHitch; } }
        public override bool WithTiltrotator { get { return Dimensions.WithTiltrotator; } }
        /// <summary>
        /// Both edge corners are aliases of m_clPosition3 and m_clPosition4. They sit half of
        /// m_dBreite on either side in Y before the rotations, and they are kept out of XML
        /// serialization because every SetPosition call recomputes them.
        /// </summary>
        [XmlIgnore]
        public Point3D LoeffelSpitzeRechts { get { return m_clPosition3; } set { m_clPosition3 = value; } }
        [XmlIgnore]
        public Point3D LoeffelSpitzeLinks { get { return m_clPosition4; } set { m_clPosition4 = value; } }

        /// <summary>
        /// Radian value stored by the last SetPosition call.
        /// </summary>
        [XmlIgnore]
        public double LoeffelMeasuredAngleRad { get { return m_dEquipmentMeasured_X_Rad; } }

        [XmlIgnore]
        public double TiltRotationRad { get { return m_dTiltRotation_Rad; } }

        /// <summary>
        /// Returns asin(sin(Y)·cos(X)) in _eUnitAngle units, or 0 when the bucket neither tilts nor
        /// has a tilt rotator. For example, X=60° and Y=30° give 0.5·0.5=0.25, and asin gives about
        /// 14.48°. Because the product stays within [-1,1], Asin cannot return NaN here.
        /// </summary>
        public double SimulationTiltAngle(double dOberwagenNeigung_Y, double _dLoeffelNeigungX, double _dLoeffelNeigungY, double _dRotation, eAldenorUnitAngle _eUnitAngle)
        {
            double dBetaVert = 0.0;

            if (!Dimensions.IsTilting && !Dimensions.WithTiltrotator)
                return dBetaVert;

            // An input of exactly 90 becomes 89.9, so the cosine stays about 0.001745 instead of 0
            // and Y still affects the result. The check compares the raw number, so with a radian
            // unit it only catches an input of 90.
            double dMeasLoeffel_X_Rad = aldenorGeo.Angle2Rad(_dLoeffelNeigungX == 90 ? 89.9 : _dLoeffelNeigungX, _eUnitAngle);
            double dMeasLoeffel_Y_Rad = aldenorGeo.Angle2Rad(_dLoeffelNeigungY, _eUnitAngle);
            
            

            double socos = Math.Cos(dMeasLoeffel_X_Rad);
            double soin = Math.Sin(dMeasLoeffel_Y_Rad);
            dBetaVert = soin * socos;
            dBetaVert = Math.Asin(dBetaVert);
            dBetaVert = aldenorGeo.Rad2Angle(dBetaVert, _eUnitAngle);
            return dBetaVert;
        }
        /// <summary>
        /// Older geometry. It derives the bucket angle dBeta_0, sets the normalized rotation to π
        /// minus it, then builds the two edge corners from the boom tip and rotates them into
        /// place. It works in degrees regardless of _eUnitAngle, except for the upper carriage
        /// angle.
        /// </summary>
        internal void SetPosition_V1(Cl_Boom clStiel, double dOberwagenNeigung_Y, eAldenorUnitAngle _eUnitAngle)
        {
	        double dBetaVert = 0;
	        double dBeta = 0;
	        double dBetaRad = 0;
	        double dCos_betarad = 0;
	        double dMeasLoeffel_X_Rad = 0;
	        double dBetaAlpha = 0;
	        double dAlpha = 0;
	        double dbeta = 0;
	        double dDegree = 0;
	        double dBeta_0 = 0;
	        double dBetaRad_0 = 0;

	        eAldenorUnitAngle eAngleUnit = eAldenorUnitAngle.Degree;
	        try
	        {
		        // Separate bucket sensor: only WinkelCalibration2 is used. For example, a
		        // normalized 30° gives dBetaVert 60; with an HGJ delta of 5 this makes dBeta_0
		        // 65°, so the rotation is 180−65 = 115°.
		        if (m_clDimensions.m_bDistinctSensorX)
		        {
			        dBetaVert = 90-clStiel.WinkelCalibration2.NormalizedAngleDegree(m_dEquipmentMeasured_X_Degree,dOberwagenNeigung_Y,eAngleUnit);
			        dBeta_0 = dBetaVert + m_clDimensions.m_dWinkel_HGJ_Delta_Degree;
			        dBetaRad_0 = aldenorGeo.Angle2Rad(dBeta_0,eAngleUnit);
			        m_dNormalizedRotationPos1_Rad = Math.PI - dBetaRad_0;
			        m_dNormalizedRotationPos1_Degree = aldenorGeo.Rad2Angle(m_dNormalizedRotationPos1_Rad,eAngleUnit);
		        }
		        else // Normal gemessen            
		        {
                        // Shared sensor: the bucket reading is taken relative to the boom reading
                        // plus the boom's BGD_Beta3 offset, then passed through the boom's
                        // CosinusSatz helpers using lengths DF, DG, FH and the bucket's GH.
                        try
                        {
                            dBeta = clStiel.WinkelCalibration2.NormalizedAngle(m_dEquipmentMeasured_X_Degree, dOberwagenNeigung_Y, eAngleUnit) -
                                    clStiel.WinkelCalibration.NormalizedAngle(m_dStielMeasured_X_Degree, dOberwagenNeigung_Y, eAngleUnit) +
                                    clStiel.m_clDimensions.m_dWinkel_BGD_Beta3_Degree;

                            // After CheckAngleDegree, the value is clamped to [0,180], so 200
                            // becomes 180 and −5 becomes 0, before it goes into the cosine
                            // helpers.
                            dBeta = CheckAngleDegree(dBeta);
                            if (dBeta > 180)
                                dBeta = 180;
                            if (dBeta < 0)
                                dBeta = 0;

                            dBetaRad = aldenorGeo.Angle2Rad(dBeta, eAngleUnit);
                            dCos_betarad = Cl_Boom.CosinusSatz2(clStiel.m_clDimensions.m_dLength_DF, clStiel.m_clDimensions.m_dLength_DG, dBetaRad);
                            dBetaAlpha = Cl_Boom.CosinusSatz1(clStiel.m_clDimensions.m_dLength_FH, m_clDimensions.m_dLength_GH, dCos_betarad);
                            dAlpha = Cl_Boom.CosinusSatz1(clStiel.m_clDimensions.Length_DG, dCos_betarad, clStiel.m_clDimensions.Length_DF);
                            dbeta = Cl_Boom.CosinusSatz1(m_clDimensions.m_dLength_GH, dCos_betarad, clStiel.m_clDimensions.Length_FH);
                            dDegree = aldenorGeo.Rad2Angle(dAlpha, eAngleUnit) + aldenorGeo.Rad2Angle(dbeta, eAngleUnit);

                            // dDegree is the sum of the two helper angles in degrees. It is added
                            // to 270 minus the boom's normalized angle plus the Beta3 offset.
                            dBetaVert = 270-clStiel.WinkelCalibration.NormalizedAngleDegree(m_dStielMeasured_X_Degree, dOberwagenNeigung_Y,eAngleUnit) +
                                clStiel.m_clDimensions.m_dWinkel_BGD_Beta3_Degree +
                                        dDegree;

                        }
                        catch(Exception)
                        {
                            // Any exception in the helper chain keeps the previous frame's angle,
                            // so the bucket holds still instead of jumping.
                            dBetaVert = m_dBetaVertLast;
                        }
                        m_dBetaVertLast = dBetaVert;

                        // The HGJ delta is added when BucketSensorRight is true and subtracted
                        // otherwise, so the mounting side changes the sign of the correction.
                        dBeta_0 = clStiel.BucketSensorRight ?
                            dBetaVert + m_clDimensions.m_dWinkel_HGJ_Delta_Degree : // Sensor ist rechts angebaut
                            dBetaVert - m_clDimensions.m_dWinkel_HGJ_Delta_Degree;	// Sensor ist links angebaut
				
                        dBetaRad_0 = aldenorGeo.Angle2Rad(dBeta_0,eAngleUnit);

                        m_dNormalizedRotationPos1_Rad = Math.PI-dBetaRad_0;
                        m_dNormalizedRotationPos1_Degree = aldenorGeo.Rad2Angle(m_dNormalizedRotationPos1_Rad,eAngleUnit);

                    }

		        // Both pivots start at the boom's m_clPosition2; m_clPosition2 is then moved to
		        // the lower joint.
		        m_clPosition1.Set(clStiel.m_clPosition2);
		
		        m_clPosition2.Set(clStiel.m_clPosition2);
            
		        // In spite of its name, this is dOberwagenNeigung_Y converted with the caller's
		        // unit, not a bucket reading.
		        dMeasLoeffel_X_Rad = aldenorGeo.Angle2Rad(dOberwagenNeigung_Y,_eUnitAngle);
            
		        // the tilt-rotator angle offset turns the edge once it is built below (as in V2)
		        double dOffsetRad = aldenorGeo.Angle2Rad(-m_clTiltRotator.m_clDimensions.AngelOffset_GTR,eAldenorUnitAngle.Degree);
            
		        double dBetaRad180 = 0.0;
		        double dBetaRad180_neu = 0.0;
		        // dBetaRad180 is still in degrees; it is negated before conversion. For example,
		        // dBeta_0 65 and GvertJ 10 give −125, which becomes +125° ≈ 2.18 rad.
		        dBetaRad180 = dBeta_0 -180- Dimensions.m_dWinkel_GvertJ_Degree;
            
		        dBetaRad180_neu = aldenorGeo.Angle2Rad(-dBetaRad180,eAldenorUnitAngle.Degree);
		        // Tilting bucket: the lower joint hangs Distance_GG2 below the pivot, leaned
		        // sideways in the Y–Z plane by the carriage angle. At 0 it lies straight down; at
		        // 90° it lies fully in +Y.
		        if(Dimensions.IsTilting)
		        {
			        try
			        {
				        m_clPosition2.Y += Dimensions.Distance_GG2*Math.Sin(dMeasLoeffel_X_Rad);
				        m_clPosition2.Z -= Dimensions.Distance_GG2*Math.Cos(dMeasLoeffel_X_Rad);

				        // The corners start at the lower joint, move back by GI, sideways by half
				        // the width and down by KJ. The non-tilting branch uses IJ instead.
				        m_clPosition3.Set(m_clPosition2);
				        m_clPosition4.Set(m_clPosition2);

				        m_clPosition3.X -= m_clDimensions.Length_GI;
				        m_clPosition3.Y -= m_clDimensions.m_dBreite*0.5;
				        m_clPosition3.Z -= m_clDimensions.Length_KJ;

				        m_clPosition4.X -= m_clDimensions.Length_GI;
				        m_clPosition4.Y += m_clDimensions.m_dBreite*0.5;
				        m_clPosition4.Z -= m_clDimensions.Length_KJ;
				        // Rotation order: offset about Position1 in Y, tilt about Position2 in X,
				        // tilt rotation about Position2 in Z, then bucket angle about Position1 in
				        // Y. Reordering these changes the corners, because rotations do not
				        // commute.
				        m_clPosition3.Rotation_Y_Axis(m_clPosition1,dOffsetRad);
				        m_clPosition4.Rotation_Y_Axis(m_clPosition1,dOffsetRad);

				        double dTilt_Y_Rad = m_clTiltCalibration.NormalizedAngleRad(m_dEquipmentMeasured_Y_Rad,
					        eAldenorUnitAngle.Rad);

				        // Normalizing divides sin(tilt) by cos of the bucket angle. A ratio above
				        // 1 makes Asin return NaN: tilt 30° with a bucket angle of 60° gives
				        // exactly 1 (90°), but with 70° it gives 0.5/0.342 > 1.
				        if(m_bTiltNormalizeNull)
					        m_dNeigung_Y_NormNull_Rad = Math.Asin(Math.Sin(dTilt_Y_Rad)/Math.Sin(Math.PI*0.5-dBetaRad180_neu));
				        else 
					        m_dNeigung_Y_NormNull_Rad = dTilt_Y_Rad;

				        // On NaN, the last tilt and also the last normalized rotation are
				        // restored, overwriting the rotation computed earlier in this call.
				        // Otherwise the new values become the fallback.
				        if(double.IsNaN(m_dNeigung_Y_NormNull_Rad))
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


				        m_dNeigung_Y_NormNull_Degree = aldenorGeo.Rad2Angle(m_dNeigung_Y_NormNull_Rad,eAldenorUnitAngle.Degree);

				        m_clPosition3.Rotation_X_Axis(m_clPosition2,m_dNeigung_Y_NormNull_Rad);
				        m_clPosition4.Rotation_X_Axis(m_clPosition2,m_dNeigung_Y_NormNull_Rad);

				        // A zero tilt rotation is skipped entirely, not applied as an identity.
				        if(m_dTiltRotation_Rad !=0.0)
				        {
					        m_clPosition3.Rotation_Z_Axis(m_clPosition2,m_dTiltRotation_Rad);
					        m_clPosition4.Rotation_Z_Axis(m_clPosition2,m_dTiltRotation_Rad);
				        }

				        m_clPosition3.Rotation_Y_Axis(m_clPosition1,dBetaRad180_neu);
				        m_clPosition4.Rotation_Y_Axis(m_clPosition1,dBetaRad180_neu);
			        }
			        catch
			        {
			        }
		        }
            
		        // Non-tilting bucket: the joint moves straight down, the corners are built from
		        // Position1 with IJ, and the carriage angle is applied last as an X rotation about
		        // Position1.
		        if(!Dimensions.IsTilting)
		        {
			        m_clPosition2.Z -= Dimensions.Distance_GG2;

			        m_clPosition3.Set(m_clPosition1);
			        m_clPosition4.Set(m_clPosition1);

			        m_clPosition3.X -= m_clDimensions.Length_GI;
			        m_clPosition3.Y -= m_clDimensions.m_dBreite*0.5;
			        m_clPosition3.Z -= m_clDimensions.Length_IJ;

			        m_clPosition4.X -= m_clDimensions.Length_GI;
			        m_clPosition4.Y += m_clDimensions.m_dBreite*0.5;
			        m_clPosition4.Z -= m_clDimensions.Length_IJ;
			        m_clPosition3.Rotation_Y_Axis(m_clPosition1,dOffsetRad);
			        m_clPosition4.Rotation_Y_Axis(m_clPosition1,dOffsetRad);



			        m_clPosition3.Rotation_Y_Axis(m_clPosition1,dBetaRad180_neu);
			        m_clPosition4.Rotation_Y_Axis(m_clPosition1,dBetaRad180_neu);

			        m_clPosition3.Rotation_X_Axis(m_clPosition1,dMeasLoeffel_X_Rad);
			        m_clPosition4.Rotation_X_Axis(m_clPosition1,dMeasLoeffel_X_Rad);
		        }

	        }

	        catch
	        {
	        }
        }
        /// <summary>
        /// Newer geometry. It always uses the separate-sensor angle formula and builds the chain G
        /// → GS → GRP and GTR for the quick hitch and tilt rotator twice: in world space from the
        /// boom tip, and in a local frame (the _0 points) rooted at the origin, which Insert_V2
        /// uses for drawing.
        /// </summary>
        internal void SetPosition_V2(Cl_Boom clStiel, double dOberwagenNeigung_Y, eAldenorUnitAngle _eUnitAngle)
        {
	        double dBetaVert = 0;
	        double dBeta_0 = 0;
	        double dBetaRad_0 = 0;

	        eAldenorUnitAngle eAngleUnit = eAldenorUnitAngle.Degree;
	        try
	        {
		        dBetaVert = 90-clStiel.WinkelCalibration2.NormalizedAngleDegree(m_dEquipmentMeasured_X_Degree,dOberwagenNeigung_Y,eAngleUnit);
		        dBeta_0 = dBetaVert + m_clDimensions.m_dWinkel_HGJ_Delta_Degree;
		        dBetaRad_0 = aldenorGeo.Angle2Rad(dBeta_0,eAngleUnit);
		        m_dNormalizedRotationPos1_Rad = Math.PI - dBetaRad_0;
		        m_dNormalizedRotationPos1_Degree = aldenorGeo.Rad2Angle(m_dNormalizedRotationPos1_Rad,eAngleUnit);

		        // World chain: G is the boom tip, GS adds the quick hitch offset, and GRP and GTR
		        // each add their tilt rotator offset to GS.
		        m_clQuickHitch.m_clPoint_G.Set(clStiel.m_clPosition2);
		        m_clQuickHitch.m_clPoint_GS.Set(clStiel.m_clPosition2);
		        m_clQuickHitch.m_clPoint_GS.Add(m_clQuickHitch.m_clDimensions.m_clOffset_G_GS);

		        m_clTiltRotator.m_clPoint_GS.Set(m_clQuickHitch.m_clPoint_GS);
		        m_clTiltRotator.m_clPoint_GRP.Set(m_clQuickHitch.m_clPoint_GS);
		        m_clTiltRotator.m_clPoint_GTR.Set(m_clQuickHitch.m_clPoint_GS);

		        m_clTiltRotator.m_clPoint_GRP.Add(m_clTiltRotator.m_clDimensions.m_clOffset_GS_GRP);
		        m_clTiltRotator.m_clPoint_GTR.Add(m_clTiltRotator.m_clDimensions.m_clOffset_GS_GTR);

		        // Local chain with the same offsets but starting at 0,0,0; it gets no rotations
		        // later in this method.
		        m_clQuickHitch.m_clPoint_G_0.Set(0,0,0);
		        m_clQuickHitch.m_clPoint_GS_0.Set(m_clQuickHitch.m_clDimensions.m_clOffset_G_GS);

		        m_clTiltRotator.m_clPoint_GS_0.Set(m_clQuickHitch.m_clPoint_GS_0);
		        m_clTiltRotator.m_clPoint_GRP_0.Set(m_clQuickHitch.m_clPoint_GS_0);
		        m_clTiltRotator.m_clPoint_GTR_0.Set(m_clQuickHitch.m_clPoint_GS_0);

		        m_clTiltRotator.m_clPoint_GRP_0.Add(m_clTiltRotator.m_clDimensions.m_clOffset_GS_GRP);
		        m_clTiltRotator.m_clPoint_GTR_0.Add(m_clTiltRotator.m_clDimensions.m_clOffset_GS_GTR);

		        // Position1 is always the tilt rotator point GTR.
		        m_clPosition1.Set(m_clTiltRotator.m_clPoint_GTR);
		        m_clPosition1_0.Set(m_clTiltRotator.m_clPoint_GTR_0);

		        // Position2 is GRP with a tilt rotator, Distance_GG2 below Position1 for a tilting
		        // bucket, and otherwise equal to Position1. In that last case m_clPosition2_0
		        // keeps whatever value it had before.
		        if(m_clDimensions.m_bWithTiltrotator)
		        {
			        m_clPosition2.Set(m_clTiltRotator.m_clPoint_GRP);
			        m_clPosition2_0.Set(m_clTiltRotator.m_clPoint_GRP_0);
		        }
		        else if(m_clDimensions.m_bIsTilting)
		        {
			        m_clPosition2.Set(m_clPosition1);
			        m_clPosition2.Z-=Dimensions.Distance_GG2;
			        m_clPosition2_0.Set(m_clPosition1_0);
			        m_clPosition2_0.Z-=Dimensions.Distance_GG2;
		        }
		        else
			        m_clPosition2.Set(m_clPosition1);

		        // Unlike the tilting branch of SetPosition_V1, the corners here always use IJ and
		        // are built from Position1.
		        m_clPosition3.Set(m_clPosition1);
		        m_clPosition4.Set(m_clPosition1);

		        m_clPosition3.X -= m_clDimensions.Length_GI;
		        m_clPosition3.Y -= m_clDimensions.m_dBreite * 0.5;
		        m_clPosition3.Z -= m_clDimensions.Length_IJ;

		        m_clPosition4.X -= m_clDimensions.Length_GI;
		        m_clPosition4.Y += m_clDimensions.m_dBreite * 0.5;
		        m_clPosition4.Z -= m_clDimensions.Length_IJ;


                // The tilt rotator's angle offset, negated, turns both corners about Position1
                // before any tilt is applied.
                double dAngelOffsetVert_Deg = m_clTiltRotator.Dimensions.AngelOffset_GTR;
		        double dAngelOffsetVert_Rad = aldenorGeo.Angle2Rad(-dAngelOffsetVert_Deg,eAldenorUnitAngle.Degree);

		        m_clPosition3.Rotation_Y_Axis(m_clPosition1,dAngelOffsetVert_Rad);
		        m_clPosition4.Rotation_Y_Axis(m_clPosition1,dAngelOffsetVert_Rad);

		        double dBetaRad180 = 0;
		        double dBetaRad180_neu = 0;
		        dBetaRad180 = dBeta_0-180-Dimensions.m_dWinkel_GvertJ_Degree;

		       
		        dBetaRad180_neu = aldenorGeo.Angle2Rad(-dBetaRad180,eAldenorUnitAngle.Degree);
		        // Same tilt normalization and NaN fallback as SetPosition_V1, but here the Z tilt
		        // rotation comes before the X tilt.
		        if(m_clDimensions.m_bWithTiltrotator || m_clDimensions.m_bIsTilting)
		        {
			        try
			        {
				        if(m_dTiltRotation_Rad !=0.0)
				        {
					        try
					        {
						        m_clPosition3.Rotation_Z_Axis(m_clPosition2,m_dTiltRotation_Rad);
						        m_clPosition4.Rotation_Z_Axis(m_clPosition2,m_dTiltRotation_Rad);
					        }
					        catch
					        {
					        }
				        }

				        double dTilt_Y_Rad = m_clTiltCalibration.NormalizedAngleRad(m_dEquipmentMeasured_Y_Rad,eAldenorUnitAngle.Rad);

				        if(m_bTiltNormalizeNull)
					        m_dNeigung_Y_NormNull_Rad = Math.Asin(Math.Sin(dTilt_Y_Rad)/Math.Sin(Math.PI*0.5-dBetaRad180_neu));
				        else 
					        m_dNeigung_Y_NormNull_Rad = dTilt_Y_Rad;

				        if(double.IsNaN(m_dNeigung_Y_NormNull_Rad))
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
				        m_dNeigung_Y_NormNull_Degree = aldenorGeo.Rad2Angle(m_dNeigung_Y_NormNull_Rad,eAldenorUnitAngle.Degree);

				        m_clPosition3.Rotation_X_Axis(m_clPosition2,m_dNeigung_Y_NormNull_Rad);
				        m_clPosition4.Rotation_X_Axis(m_clPosition2,m_dNeigung_Y_NormNull_Rad);
			        }
			        catch
			        {
			        }
		        }

		        // The bucket angle is applied last, about G, to the whole world chain and both
		        // corners, so they swing together around the boom attachment.
		        m_clQuickHitch.m_clPoint_GS.Rotation_Y_Axis(m_clQuickHitch.m_clPoint_G,dBetaRad180_neu);
		        m_clTiltRotator.m_clPoint_GS.Rotation_Y_Axis(m_clQuickHitch.m_clPoint_G,dBetaRad180_neu);
		        m_clTiltRotator.m_clPoint_GRP.Rotation_Y_Axis(m_clQuickHitch.m_clPoint_G,dBetaRad180_neu);
		        m_clTiltRotator.m_clPoint_GTR.Rotation_Y_Axis(m_clQuickHitch.m_clPoint_G,dBetaRad180_neu);
		        m_clPosition3.Rotation_Y_Axis(m_clQuickHitch.m_clPoint_G,dBetaRad180_neu);
		        m_clPosition4.Rotation_Y_Axis(m_clQuickHitch.m_clPoint_G,dBetaRad180_neu);

		        // A non-tilting bucket follows the upper carriage angle; the rotation about G is
		        // skipped when that angle is exactly zero.
		        if(!Dimensions.IsTilting)
		        {
			        if(dOberwagenNeigung_Y !=0)
			        {
				        double dMeasLoeffel_X_Rad = aldenorGeo.Angle2Rad(dOberwagenNeigung_Y,_eUnitAngle);

				        m_clQuickHitch.m_clPoint_GS.Rotation_X_Axis(m_clQuickHitch.m_clPoint_G,dMeasLoeffel_X_Rad);
				        m_clTiltRotator.m_clPoint_GS.Rotation_X_Axis(m_clQuickHitch.m_clPoint_G,dMeasLoeffel_X_Rad);
				        m_clTiltRotator.m_clPoint_GRP.Rotation_X_Axis(m_clQuickHitch.m_clPoint_G,dMeasLoeffel_X_Rad);
				        m_clTiltRotator.m_clPoint_GTR.Rotation_X_Axis(m_clQuickHitch.m_clPoint_G,dMeasLoeffel_X_Rad);
				        m_clPosition3.Rotation_X_Axis(m_clQuickHitch.m_clPoint_G,dMeasLoeffel_X_Rad);
				        m_clPosition4.Rotation_X_Axis(m_clQuickHitch.m_clPoint_G,dMeasLoeffel_X_Rad);
			        }			
		        }
	        }
	        catch
	        {
	        }
        }
        /// <summary>
        /// Entry point for a new frame. It stores each raw input, converts it to radians, and when
        /// the unit is not degrees rebuilds the degree fields from the radians, so the degree
        /// fields always hold degrees. Version 1 goes to SetPosition_V1; every other version goes
        /// to SetPosition_V2.
        /// </summary>
        internal void SetPosition(Cl_Boom clStiel, double _dStielNeigungX, double dOberwagenNeigung_Y, double _dLoeffelNeigungX, double _dLoeffelNeigungY, double _dTiltRotation, eAldenorUnitAngle _eUnitAngle)
        {
	        try 
	        {
		        m_dStielMeasured_X_Degree = _dStielNeigungX;
		        m_dEquipmentMeasured_X_Degree = _dLoeffelNeigungX;
		        m_dEquipmentMeasured_Y_Degree = _dLoeffelNeigungY;
		        m_dTiltRotation_Degree = _dTiltRotation;

		        m_dStielMeasured_X_Rad = aldenorGeo.Angle2Rad(_dStielNeigungX,_eUnitAngle);
		        m_dEquipmentMeasured_X_Rad = aldenorGeo.Angle2Rad(_dLoeffelNeigungX,_eUnitAngle);
		        m_dEquipmentMeasured_Y_Rad = aldenorGeo.Angle2Rad(_dLoeffelNeigungY,_eUnitAngle);
		        m_dTiltRotation_Rad = aldenorGeo.Angle2Rad(_dTiltRotation,_eUnitAngle);
		        if(eAldenorUnitAngle.Degree!=_eUnitAngle)
		        {
			        m_dStielMeasured_X_Degree = aldenorGeo.Rad2Angle(m_dStielMeasured_X_Rad,eAldenorUnitAngle.Degree);
			        m_dEquipmentMeasured_X_Degree = aldenorGeo.Rad2Angle(m_dEquipmentMeasured_X_Rad,eAldenorUnitAngle.Degree);
			        m_dEquipmentMeasured_Y_Degree = aldenorGeo.Rad2Angle(m_dEquipmentMeasured_Y_Rad,eAldenorUnitAngle.Degree);
			        m_dTiltRotation_Degree = aldenorGeo.Rad2Angle(m_dTiltRotation_Rad,eAldenorUnitAngle.Degree);
		        }

		        if(m_clDimensions.m_nVersion==1)
			        SetPosition_V1(clStiel, dOberwagenNeigung_Y,_eUnitAngle); // alte Version
		        else
			        SetPosition_V2(clStiel, dOberwagenNeigung_Y,_eUnitAngle); // neue Version
            }
	        catch
	        {
	        }
        }
        /// <summary>
        /// Inserts a block scaled by dScaleXZ in X and Z and by the bucket width in Y, looks it up
        /// by handle, applies the current colour and alpha, and adds it to m_vdEnts_Equipment1,
        /// which is created on first use. It has no try/catch, so failures reach the caller's
        /// handler.
        /// </summary>
        private void iInsert(string csBlockLoeffel, string csLayerBucket, Point3D clInsertPoint, double dScaleXZ)
        {
	        vdHandle figHDL = CL_aldenorVDRAW.BlockInsert_HDL(m_vdDocument,csBlockLoeffel,clInsertPoint,dScaleXZ,m_clDimensions.m_dBreite,dScaleXZ,0,csLayerBucket,null);
	        vdInsert figIns = (vdInsert)m_vdDocument.FindFromHandle(figHDL,typeof(vdInsert));

	        figIns.PenColor.FromSystemColor(m_clEquipmentCurrentColor);
	        figIns.PenColor.AlphaBlending =(byte) m_nTransparency;
	        figIns.TransparencyMethod = vdFigure.TransparencyMethodEnum.SortByAlpha;
	        figIns.Update();
	        figIns.Invalidate();

	        if(m_vdEnts_Equipment1==null)
		        m_vdEnts_Equipment1 = new vdEntities();
	        m_vdEnts_Equipment1.AddItem(figIns);
        }
        /// <summary>
        /// Draws the tilt helper block at the joint in black on m_csLayerBucket2. Its Z scale is
        /// the negated GG2 distance. The handle is stored in m_vdHDL_Equipment0 and the entity in
        /// m_vdEnts_Equipment0, so the delete methods can remove it.
        /// </summary>
        internal void iInsert_TiltItem(Point3D clInsertPoint)
        {
	        double dScale = 0.3;
	        try 
	        {
		        // Hilfsitem im Winkelgelenk
		        m_vdHDL_Equipment0 = CL_aldenorVDRAW.BlockInsert_HDL(m_vdDocument,m_csBlockLoeffelWechsler,clInsertPoint,dScale,dScale,-m_clDimensions.m_dDist_GG2,0,m_csLayerBucket2,null);
		        vdInsert figIns_Wechsler = (vdInsert)m_vdDocument.FindFromHandle(m_vdHDL_Equipment0,typeof(vdInsert));

		        figIns_Wechsler.PenColor.FromSystemColor(Color.Black);
		        figIns_Wechsler.PenColor.AlphaBlending =(byte) m_nTransparency;
		        figIns_Wechsler.TransparencyMethod = vdFigure.TransparencyMethodEnum.SortByAlpha;
		        figIns_Wechsler.Update();
		        figIns_Wechsler.Invalidate();

		        if(m_vdEnts_Equipment0==null)
			        m_vdEnts_Equipment0 = new vdEntities();
		        m_vdEnts_Equipment0.AddItem(figIns_Wechsler);
	        }
	        catch
	        {
                obmeno.Util.Logger.writeToLogFile("ExcavatorLib: Exception caught: Insert_Oberwagen Tilt-Item 1");
	        }
        }
        /// <summary>
        /// Tilting buckets get the helper at Position1 and the bucket at Position2 with length G2J;
        /// other buckets use Position1 and GJ. The rectangle copy on m_csLayerBucket3 is always
        /// added here.
        /// </summary>
        internal void Insert_V1()
        {
	        string csLoeffel = m_csBlockLoeffel;
	        if(m_eAktView == eView.Lengthwise && !m_clViewStatus.MultiViewIsOn)
		        csLoeffel = m_csBlockLoeffelRect;

	        double dlength = m_clDimensions.Length_GJ;
	        if(Dimensions.IsTilting)
	        {
		        iInsert_TiltItem(m_clPosition1);
		        dlength=m_clDimensions.m_dLength_G2J;
	        }

	        try 
	        {
		        iInsert(csLoeffel,m_csLayerBucket,Dimensions.IsTilting?m_clPosition2:m_clPosition1,dlength);
                 iInsert(m_csBlockLoeffelRect, m_csLayerBucket3, Dimensions.IsTilting ? m_clPosition2 : m_clPosition1, dlength);
	        }
	        catch
	        {
                obmeno.Util.Logger.writeToLogFile("ExcavatorLib: Exception caught: Insert_Oberwagen Löffel 1");
	        }
        }
        /// <summary>
        /// Draws the quick hitch and tilt rotator through their own Insert methods, then draws the
        /// bucket at the local-frame positions. The tilt rotator call is outside any try, so its
        /// exceptions reach Update.
        /// </summary>
        internal void Insert_V2()
        {
            string h = m_csBlockLoeffel;
	        if(m_eAktView==eView.Lengthwise && !m_clViewStatus.MultiViewIsOn)
		        h = m_csBlockLoeffelRect;

	        double dlength = m_clDimensions.Length_GJ;

            if (Dimensions.m_bWithQuickHitch)
	        {
		        try 
		        {
			        m_clQuickHitch.Insert(m_vdDocument,m_clQuickHitch.m_clDimensions, 
                        m_csBlockLoeffelWechsler,m_csLayerBucket,m_nTransparency);
		        }
		        catch
		        {
                    obmeno.Util.Logger.writeToLogFile("ExcavatorLib: Exception caught: Insert_Oberwagen Schnellwechsler");
		        }
	        }

	        if(Dimensions.m_bWithTiltrotator)
	        {
		        m_clTiltRotator.Insert(m_vdDocument,m_clTiltRotator.m_clDimensions,
			        m_csBlockTiltRotator1,m_csBlockTiltRotator2,m_csLayerBucket,m_nTransparency);

		        try 
		        {
			        if(Dimensions.IsTilting)
			        {
				        iInsert_TiltItem(m_clPosition1_0);
				        dlength=m_clDimensions.m_dLength_G2J;
			        }
		        }
		        catch
		        {
                    obmeno.Util.Logger.writeToLogFile("ExcavatorLib: Exception caught: Insert_Oberwagen Tiltrotator 2");
		        }
	        }
	        else if(Dimensions.IsTilting)
	        {
		        iInsert_TiltItem(m_clPosition1_0);
		        dlength=m_clDimensions.m_dLength_G2J;
	        }

	        try 
	        {
		        // A new Point3D is used so that the later Set and Z edits do not move
		        // m_clPosition1_0 or m_clPosition2_0. The quick hitch receives the same insert
		        // point.
		        Point3D clInsert=new Point3D(Dimensions.IsTilting?m_clPosition2_0:m_clPosition1_0);

		        m_clQuickHitch.m_clInsertPoint.Set(clInsert);
		        // With both a tilt rotator and tilting, the insert point switches to the world
		        // Position1 lowered by Distance_GG2.
		        if(m_clDimensions.m_bWithTiltrotator && m_clDimensions.IsTilting)
		        {
			        clInsert.Set(m_clPosition1);
			        clInsert.Z -= m_clDimensions.Distance_GG2;
                    
			        m_clQuickHitch.m_clInsertPoint.Set(m_clPosition1);
			        m_clQuickHitch.m_clInsertPoint.Z -= m_clDimensions.Distance_GG2;
		        }

                  iInsert(h, m_csLayerBucket, clInsert, dlength);
                // The rectangle copy is added only when multiview is on and the lengthwise view is
                // shown.
                if (m_clViewStatus.MultiViewIsOn && m_clViewStatus.LengthwiseViewIsOn)
			             iInsert(m_csBlockLoeffelRect, m_csLayerBucket3, clInsert, dlength);
	        }
	        catch
	        {
                obmeno.Util.Logger.writeToLogFile("ExcavatorLib: Exception caught: Insert_Oberwagen Löffel 2");
	        }
        }
        /// <summary>
        /// Erases and empties the bucket entities. The helper list is cleared when the bucket tilts
        /// or the list still holds items, and only when the bucket list exists.
        /// </summary>
        internal void Delete_DrawingItems_V1()
        {
	        if(m_vdEnts_Equipment1 != null)
	        {
		        m_vdEnts_Equipment1.Update(true);
		        m_vdEnts_Equipment1.EraseAll();
		        m_vdEnts_Equipment1.RemoveAll();

		        if(m_vdEnts_Equipment0 != null && (m_clDimensions.IsTilting || m_vdEnts_Equipment0.Count>0))
		        {
			        m_vdEnts_Equipment0.Update(true);
			        m_vdEnts_Equipment0.EraseAll();
			        m_vdEnts_Equipment0.RemoveAll();
			        m_vdHDL_Equipment0 = null;
		        }
	        }
        }
        /// <summary>
        /// Same as the V1 clean-up, except that tilting alone clears the helper list only when
        /// there is no tilt rotator.
        /// </summary>
        internal void Delete_DrawingItems_V2()
        {
	        if(m_vdEnts_Equipment1 != null)
	        {
		        m_vdEnts_Equipment1.Update(true);
		        m_vdEnts_Equipment1.EraseAll();
		        m_vdEnts_Equipment1.RemoveAll();

		        if(m_vdEnts_Equipment0 != null && ((!m_clDimensions.m_bWithTiltrotator && m_clDimensions.IsTilting) || m_vdEnts_Equipment0.Count>0))
		        {
			        m_vdEnts_Equipment0.Update(true);
			        m_vdEnts_Equipment0.EraseAll();
			        m_vdEnts_Equipment0.RemoveAll();
			        m_vdHDL_Equipment0 = null;
		        }
	        }
        }

        /// <summary>
        /// Only versions 1 and 2 remove anything; other versions leave the drawing as it is.
        /// </summary>
        internal override void Delete_DrawingItems()
        {
	        switch(m_clDimensions.m_nVersion)
	        {
	        case 1: // Löffel alt
		        Delete_DrawingItems_V1();
		        break;
	        case 2: // Löffel neu
		        Delete_DrawingItems_V2();
		        break;
	        }
        }
        /// <summary>
        /// Clears the quick hitch and tilt rotator drawings first, then the bucket's own drawing.
        /// </summary>
        internal override void Delete_Me()
        {
	        m_clQuickHitch.Delete_DrawingItems();
	        m_clTiltRotator.Delete_DrawingItems();
	        Delete_DrawingItems();
        }

        /// <summary>
        /// The render settings are stored before deletion so the following Insert uses them.
        /// Deleting before inserting keeps repeated updates from piling up copies of the blocks.
        /// </summary>
        internal override void Update(Color clBucketCurrentColor, int nTransparency, eView eAktView, CL_ViewStatus clViewStatus)
        {
	        m_clEquipmentCurrentColor = clBucketCurrentColor;
	        m_nTransparency = nTransparency;
	        m_eAktView = eAktView;
	        m_clViewStatus = clViewStatus;

	        Delete_Me();

	        switch(m_clDimensions.m_nVersion)
	        {
	        case 1: // Löffel alt
		        Insert_V1();
		        break;
	        case 2: // Löffel neu
		        Insert_V2();
		        break;
	        }
            
        }

	}

}
