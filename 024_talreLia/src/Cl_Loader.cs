/*
 * Models a machine with a tilted body, a Cl_Boom and a CL_LoadingShovel, and draws it into a
 * VectorDraw document. DataChanged takes new sensor values. It builds a tilted plane through
 * Calculate_OberwagenEbene, places boom and bucket on that plane, rotates every point by the
 * heading, then shifts all points so the computed GPS point lands on the measured position. Draw
 * re-inserts the block drawings each time, turns them by the same angles, and ends in SetView,
 * which sets view direction, clipping and auto zoom. Initialize must fill the three transformation
 * point pairs and Initialize_VD must assign the document before drawing; SerializeXML and
 * DeserializeXML persist the settings.
 */
using System;
using System.Collections.Generic;
using aldenor.GEO;
using aldenor.Matrix;
using aldenor.VDRAW;

using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Geometry;
using System.IO;
using System.Drawing;

namespace talreLia
{
    /// <summary>
    /// Fields named m_clDist... hold fixed offsets in the body plane's local frame, which are
    /// mapped through m_clOberwagenEbene.GetPoint. Fields named m_clAkt... hold world coordinates
    /// that DataChanged recomputes on every call.
    /// </summary>
    public class Cl_Loader : CL_BaseMachine 
    {
        internal Point3D m_clBasePnt_Drehkreuz;
        /// <summary>
        /// Local offset from the base point to the GPS point. DataChanged maps it onto the tilted
        /// plane, and GpsPosition_Simulation starts from it.
        /// </summary>
        internal Point3D m_clDistBasePnt2GPS;
        /// <summary>
        /// Passed to BlockInsert_HDL as a scale argument for every body block; Initialize sets it
        /// to 2.50.
        /// </summary>
        internal double m_dWidth;
        /// <summary>
        /// Passed as a scale argument only when Insert_Oberwagen inserts the track block.
        /// </summary>
        internal double m_dBasePntHoehe;

        /// <summary>
        /// After DataChanged this equals m_clGPS_Position, because the shift clDiff is the
        /// difference between the two.
        /// </summary>
        internal Point3D m_clAktGPS_Position;
        /// <summary>
        /// World position of the point that Draw uses as the pivot for body rotations, and that
        /// SetView uses as view centre and clip origin.
        /// </summary>
        internal Point3D m_clAktBasePnt_Drehkreuz;
        /// <summary>
        /// Set by DataChanged from the plane mapping of m_clDistBasePnt2Ausleger, before the
        /// heading rotation and the shift are applied.
        /// </summary>
        internal Point3D m_clAktBasePnt_Ausleger0;

        /// <summary>
        /// Heading in the unit given by m_eUnitAngles. It feeds the Z rotation matrix in
        /// DataChanged and the Z rotations in Draw.
        /// </summary>
        internal double m_dOberwagenRichtung;
        /// <summary>
        /// Tilt values after calibration. Calculate_OberwagenEbene overwrites them from the raw
        /// readings on every call.
        /// </summary>
        internal double m_dOberwagenNeigung_X;
        internal double m_dOberwagenNeigung_Y;

        /// <summary>
        /// These two objects turn raw X and Y tilt readings into the angles stored above. They are
        /// public properties, so XmlSerializer writes them.
        /// </summary>
        internal Cl_AngleCalibrationUpperCarriage m_clCalibrationOberwagenNeigung_X = new Cl_AngleCalibrationUpperCarriage();
        internal Cl_AngleCalibrationUpperCarriage m_clCalibrationOberwagenNeigung_Y = new Cl_AngleCalibrationUpperCarriage();

        internal Point3D m_clDistBasePnt2Ausleger;
        internal Point3D m_clDistOffset2Ausleger;
        /// <summary>
        /// Working copy that DataChanged fills from m_clDistBasePnt2Ausleger before mapping it onto
        /// the plane to get the boom's start point.
        /// </summary>
        internal Point3D m_clDistBasePnt2AuslegerAndOffset;

        internal Cl_Boom m_clAusleger1 = new Cl_Boom();
        internal CL_LoadingShovel m_clLadeLoeffel = new CL_LoadingShovel();
        internal Ebene m_clOberwagenEbene = new Ebene();

        /// <summary>
        /// Three target points handed to Ebene.Calculate_3Points. Initialize creates exactly three,
        /// and Calculate_OberwagenEbene overwrites them by index.
        /// </summary>
        internal List<Point3D> m_liZielPkt = new List<Point3D>();
        /// <summary>
        /// Holds source/target point pairs. Initialize adds three, and Calculate_OberwagenEbene
        /// reads indices 0 to 2, so Initialize must run first.
        /// </summary>
        internal aldenorTransformation m_clOberwagenTrans = new aldenorTransformation();
        internal aldenorPointTransform m_clTransPoint = null;
        internal bool m_bShowTransData = true;

        /// <summary>
        /// 3×3 rotation about the Z axis, cleared and refilled by each DataChanged call from the
        /// current heading.
        /// </summary>
        internal aldenor.Matrix.CL_aldenorMatrix m_clZRotationMatrix = new aldenor.Matrix.CL_aldenorMatrix(3, 3);

        /// <summary>
        /// Handles of the inserted blocks. Each Update_* method sets them to null before inserting
        /// again, so a handle is valid only until the next Draw.
        /// </summary>
        internal vdHandle m_vdHDL_Oberwagen1 = null;
        internal vdHandle m_vdHDL_RaupeSolo1 = null;
        internal vdHandle m_vdHDL_KabineSolo1 = null;
        internal vdHandle m_vdHDL_OberwagenSolo1 = null;
        internal vdHandle m_vdHDL_Ausleger1 = null;
        internal vdInsert m_vdInsert_Ausleger1 = null;
        internal vdHandle m_vdHDL_LadeLoeffel = null;

        /// <summary>
        /// Each collection groups the inserts of one part, so Draw can rotate them together and
        /// Update_* and DeleteMe can erase them.
        /// </summary>
        internal vdEntities m_vdEnts_Oberwagen1 = null;
        internal vdEntities m_vdEnts_Ausleger1 = null;
        internal vdEntities m_vdEnts_LadeLoeffel = null;

        internal Matrix m_vdMat_Ausleger1 = null;

        /// <summary>
        /// Last positions of the marker spheres. A marker is moved by the delta from these values
        /// instead of being created again.
        /// </summary>
        internal Point3D m_clLastBucketRefPoint = null;
        internal Point3D m_clLastBasePointPosition = null;
        internal Point3D m_clLastGpsPointPosition = null;

        /// <summary>
        /// Extra clip depth in front of and behind the bucket in the Lengthwise view; the default
        /// is 1.
        /// </summary>
        internal double m_dClipDistLoadingShovelBack = 1;
        internal double m_dClipDistLoadingShovelFront = 1;

        /// <summary>
        /// Block file names set by Initialize_VD. DeleteMe removes each of these block definitions
        /// from the document.
        /// </summary>
        internal string m_csBlockOberwagen = string.Empty;
        internal string m_csBlockRaupeSolo = string.Empty;
        internal string m_csBlockKabineSolo = string.Empty;
        internal string m_csBlockOberwagenSolo = string.Empty;
        internal string m_csBlockAusleger1 = string.Empty;
        internal string m_csBlockLadeLoeffel = string.Empty;
        /// <summary>
        /// Variant of the bucket block used in the Lengthwise view. Initialize_VD falls back to the
        /// normal bucket block when the variant file does not exist.
        /// </summary>
        internal string m_csBlockLadeLoeffelRect = string.Empty;

        internal string m_csLayerLoader = "GalvoNix_1";
        internal string m_csLayerLoadingShovel = "GalvoNix_2";
        internal string m_csLayerLoaderDGM = "GalvoNix_3";

        /// <summary>
        /// When true, DataChanged writes the height differences between GPS point, base point and
        /// boom start to the log.
        /// </summary>
        internal bool m_bTraceOn = false;
        internal bool m_bOberwagenneigungenNull = false;

        /// <summary>
        /// Calls Initialize, so the three transformation pairs exist before the first DataChanged.
        /// XmlSerializer also calls this parameterless constructor, so a deserialized object starts
        /// from these defaults before stored values are applied.
        /// </summary>
        public Cl_Loader()
        {
            Initialize();
        }
        [System.Xml.Serialization.XmlIgnore] // a setting of the document, not of the machine
        public int PickSize
        {
            // Reads and writes the document's render properties, so it has meaning only after
            // Initialize_VD has assigned m_vdDocument.
            get { return m_vdDocument.GlobalRenderProperties.PickSize;  }
            set { m_vdDocument.GlobalRenderProperties.PickSize = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public override Point3D AktBasisPkt  
        {
            // Shares its field with AktBasisPkt_Drehkreuz. DataChanged reassigns that field from
            // GetPoint and Multiply results rather than calling Set, so keep no long-lived
            // reference from this getter.
            get { return m_clAktBasePnt_Drehkreuz; }
            // Passes the value to Set on the existing object rather than replacing the field.
            set { m_clAktBasePnt_Drehkreuz.Set(value);  }
        }
        [System.Xml.Serialization.XmlIgnore]
        public Point3D AktBasisPkt_Drehkreuz
        {
            get { return m_clAktBasePnt_Drehkreuz; }
            set { m_clAktBasePnt_Drehkreuz.Set(value); }
        }
        [System.Xml.Serialization.XmlIgnore]
        public Point3D AktGPS_Position
        {
            get
            {   return m_clAktGPS_Position; }
            set
            {  m_clAktGPS_Position.Set(value);  }
        }
 
  
        /// <summary>
        /// Not marked XmlIgnore, so XmlSerializer writes and reads it. The setter hands the value
        /// to Set on the instance created in Initialize.
        /// </summary>
        public Point3D DistBasePnt2GPS
        {
            get
            {   return m_clDistBasePnt2GPS; }
            set
            { m_clDistBasePnt2GPS.Set(value); }
        }
        public Point3D DistBasePnt2Ausleger
        {
            get
            { return m_clDistBasePnt2Ausleger; }
            set
            { m_clDistBasePnt2Ausleger.Set(value); }
        }
        public Point3D DistOffset2Ausleger
        {
            get
            { return m_clDistOffset2Ausleger; }
            set
            { m_clDistOffset2Ausleger.Set(value); }
        }
        /// <summary>
        /// Used only as a scale argument when the track block is inserted in Insert_Oberwagen.
        /// </summary>
        public double BasePntHoehe
        {
            get { return m_dBasePntHoehe; }
            set { m_dBasePntHoehe = value; }
        }
        public double Width
        {
            get { return m_dWidth; }
            set { m_dWidth = value; }
        }
        /// <summary>
        /// The setter replaces the whole instance. DataChanged, Draw and the marker methods read
        /// the field directly, so they pick up the new object.
        /// </summary>
        public Cl_Boom Ausleger1
        {
            get { return m_clAusleger1; }
            set { m_clAusleger1 = value; }
        }
        public CL_LoadingShovel LadeLoeffel
        {
            get { return m_clLadeLoeffel; }
            set { m_clLadeLoeffel = value; }
        }

        public Cl_AngleCalibrationUpperCarriage CalibrationOberwagenNeigung_X
        {
            get { return m_clCalibrationOberwagenNeigung_X; }
            set { m_clCalibrationOberwagenNeigung_X = value; }
        }
        public Cl_AngleCalibrationUpperCarriage CalibrationOberwagenNeigung_Y
        {
            get { return m_clCalibrationOberwagenNeigung_Y; }
            set { m_clCalibrationOberwagenNeigung_Y = value; }
        }
        /// <summary>
        /// The properties marked XmlIgnore from here on hold runtime state, so DeserializeXML
        /// leaves them at the values Initialize gave them.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool ShowTransData
        {
            get { return m_bShowTransData; }
            set { m_bShowTransData = value; }
        }
        [System.Xml.Serialization.XmlIgnore]
        public aldenorTransformation OberwagenTrans
        {
            get { return m_clOberwagenTrans; }
            set { m_clOberwagenTrans = value; }
        }        
        [System.Xml.Serialization.XmlIgnore]
        public Ebene OberwagenEbene
        {
            get { return m_clOberwagenEbene; }
            set { m_clOberwagenEbene = value; }
        }
        [System.Xml.Serialization.XmlIgnore]
        public double OberwagenRichtung
        {
            get { return m_dOberwagenRichtung; }
            set { m_dOberwagenRichtung = value; }
        }
        [System.Xml.Serialization.XmlIgnore]
        public double OberwagenNeigung_X
        {
            get { return m_dOberwagenNeigung_X; }
            set { m_dOberwagenNeigung_X = value; }
        }
        [System.Xml.Serialization.XmlIgnore]
        public double OberwagenNeigung_Y
        {
            get { return m_dOberwagenNeigung_Y; }
            set { m_dOberwagenNeigung_Y = value; }
        }
        [System.Xml.Serialization.XmlIgnore]
        public eEquipmentReference BucketReferencePointPosition
        {
            // Keeps the bucket's own reference setting in step with this one;
            // IncrementEquipmentReferencePoint does the same after the base class advances the
            // value.
            get { return m_eEquipmentReference; }
            set
            {
                m_eEquipmentReference = value;
                if(LadeLoeffel!= null)  LadeLoeffel.ReferencePointPosition = value;
            }
        }

        /// <summary>
        /// returns whether the reference point of the bucket is defined
        /// </summary>
        public override bool ActualEquipmentReferencePointDefinied
        {
            get
            {
                // A NaN X coordinate is how the bucket marks its reference point as not yet
                // computed. Without a bucket the answer is false.
                if (m_clLadeLoeffel != null) return !double.IsNaN(m_clLadeLoeffel.ActualReferencePoint.X); else return false;
            }
         }
        /// <summary>
        /// returns the reference point of the bucket
        /// </summary>
        public override Point3D ActualEquipmentReferencePoint
        {
            // Returns a new Point3D built from the bucket's point, so the caller gets a separate
            // instance. Without a bucket it returns a default-constructed Point3D.
            get { if (m_clLadeLoeffel != null)  return new Point3D(m_clLadeLoeffel.ActualReferencePoint); else return new Point3D();  }       
        }

        public double ClipDistanceLoadingShovelBack
        {
            get { return m_dClipDistLoadingShovelBack; }
            set { m_dClipDistLoadingShovelBack = value; }
        }
        public double ClipDistanceLoadingShovelFront
        {
            get { return m_dClipDistLoadingShovelFront; }
            set { m_dClipDistLoadingShovelFront = value; }
        }
        [System.Xml.Serialization.XmlIgnore]
        public bool TraceOn
        {
            get { return m_bTraceOn;  }
            set { m_bTraceOn = value; }
        }
        [System.Xml.Serialization.XmlIgnore]
        public bool OberwagenneigungenNull
        {
            get { return m_bOberwagenneigungenNull; }
            set { m_bOberwagenneigungenNull = value; }
        }

        /// <summary>
        /// gets the point of the loading shovel according to the enumeration
        /// </summary>
        /// <param name="_eReference">reference position</param>
        /// <returns>the point of the loading shovel</returns>
        public override Point3D EquipmentReferencePoint(eEquipmentReference _eReference)
        {
            // Auto is first resolved to m_eEquipmentAutoReference, which DataChanged updates
            // through DrawRubberband. Left maps to m_clPosition4 and Right maps to m_clPosition3.
            // Any value not handled by the switch returns the default-constructed point unchanged.
            Point3D clPoint = new Point3D();
            eEquipmentReference eReference = _eReference;
            if (eReference == eEquipmentReference.Auto)
                eReference = m_eEquipmentAutoReference;
            switch (eReference)
            {
                case eEquipmentReference.Left:
                    clPoint.Set(m_clLadeLoeffel.m_clPosition4);
                    break;
                case eEquipmentReference.Middle:
                    clPoint.Set(m_clLadeLoeffel.ActualMidPoint);
                    break; ;
                case eEquipmentReference.Right:
                    clPoint.Set(m_clLadeLoeffel.m_clPosition3);
                    break;                
            }
            return clPoint;
        }
 
        public override void Initialize()
        {
            // m_clGPS_Position is declared in the base class. DataChanged copies the measured
            // position into it, and the shift clDiff is computed from it.
            m_clGPS_Position = new Point3D();

            m_clBasePnt_Drehkreuz = new Point3D();

            m_clAktGPS_Position = new Point3D();
            m_clAktBasePnt_Drehkreuz = new Point3D();
            m_clAktBasePnt_Ausleger0 = new Point3D();

            m_dBasePntHoehe = 0;
            // Default body width, used as a block scale until a deserialized value replaces it.
            m_dWidth = 2.50;

            //Position der Achsen
            m_dOberwagenRichtung = 0.0;
            m_dOberwagenNeigung_X = 0;
            m_dOberwagenNeigung_Y = 0;

            m_clDistBasePnt2GPS = new Point3D();
            m_clDistBasePnt2Ausleger = new Point3D();
            m_clDistOffset2Ausleger = new Point3D();
            m_clDistBasePnt2AuslegerAndOffset = new Point3D();

            //-- Dimensions of boom
            m_clAusleger1.m_clDimensions.m_dLength = 4.620;
 
            //-- angles of boom 
            m_clAusleger1.m_dMeasuredAngleRad = aldenorGeo.Grad2Rad(0);
            // Starting with the last angle equal to the measured angle means the boom's first
            // update begins without a difference from a previous value.
            m_clAusleger1.m_dNormalizedAngleRad = aldenorGeo.Grad2Rad(0);
            m_clAusleger1.m_dNeigungLastRad = m_clAusleger1.m_dMeasuredAngleRad;
            m_clAusleger1.m_dRotationLast = 0;
            m_clAusleger1.m_clPosition1 = new Point3D();
            m_clAusleger1.m_clPosition2 = new Point3D();

            //-- Dimensions of Loeffel 
            m_clLadeLoeffel.m_clDimensions.m_dBreite = 2.2;
            // Default bucket dimensions. Length_IJ and the width are later used as scale arguments
            // in Insert_Ladeloeffel.
            m_clLadeLoeffel.m_clDimensions.m_dLength_GI= 0.30;
            m_clLadeLoeffel.m_clDimensions.m_dLength_IJ = 1.2;

            // Creates three pairs named "1", "2" and "3", plus three target points. Calling
            // Initialize again appends three more pairs, while Calculate_OberwagenEbene only reads
            // the first three.
            for (int cnt = 0; cnt < 3; cnt++)
            {
                m_clTransPoint = new aldenorPointTransform();
                m_clTransPoint.m_csPntNoUrsprung = (cnt + 1).ToString();
                m_clTransPoint.m_csPntNoZiel = (cnt + 1).ToString();
                m_clOberwagenTrans.m_liPoints.Add(m_clTransPoint);
                m_liZielPkt.Add(new Point3D());
            }
        }
 
        /// <summary>
        /// Slope angle between two points, using either X or Y as the horizontal run. Example: from
        /// (0,0,0) to (10,0,10) with bDoX true gives Atan2(10,10) = 0.785 rad, which Rad2Angle
        /// returns as 45 when m_eUnitAngles is degrees.
        /// </summary>
        public double Neigungswinkel(Point3D clFromPoint, Point3D clToPoint, bool bDoX)
        {
            double dDeltaZ = clToPoint.Z - clFromPoint.Z;
            double dDeltaH = (bDoX) ? clToPoint.X - clFromPoint.X : clToPoint.Y - clFromPoint.Y;
            double dNeigungswinkel_Soll_rad = Math.Atan2(dDeltaZ, dDeltaH);
            dNeigungswinkel_Soll_rad = aldenorGeo.Rad2Angle(dNeigungswinkel_Soll_rad, m_eUnitAngles);
            return dNeigungswinkel_Soll_rad;
        }
        /// <summary>
        /// Builds the tilted body plane at the origin without heading or position; DataChanged adds
        /// those afterwards. The calibrated tilts are stored in the fields first, because every
        /// later step reads them from there.
        /// </summary>
        internal void Calculate_OberwagenEbene( double dNewNeigung_X, double dNewNeigung_Y)
        {
            m_dOberwagenNeigung_X = m_clCalibrationOberwagenNeigung_X.NormalizedAngle(dNewNeigung_X, m_eUnitAngles);
            m_dOberwagenNeigung_Y = m_clCalibrationOberwagenNeigung_Y.NormalizedAngle(dNewNeigung_Y, m_eUnitAngles);

            // Source points are the origin and points 10 units along the local X and Y axes. Their
            // images under the tilt define the plane.
            m_clOberwagenTrans.m_liPoints[0].m_clPntUrsprung.Set(0, 0, 0);
            m_clOberwagenTrans.m_liPoints[1].m_clPntUrsprung.Set(10, 0, 0);   //dx
            m_clOberwagenTrans.m_liPoints[2].m_clPntUrsprung.Set(0, 10, 0);   //dy

            double dRichtungRad = aldenorGeo.Angle2Rad(m_dOberwagenRichtung, m_eUnitAngles);
            double dRichtungSin = Math.Sin(dRichtungRad);
            double dRichtungCos = Math.Cos(dRichtungRad);

            double dNeigungSin_X = Math.Sin(aldenorGeo.Angle2Rad(m_dOberwagenNeigung_X, m_eUnitAngles));
            double dNeigungSin_Y = Math.Sin(aldenorGeo.Angle2Rad(m_dOberwagenNeigung_Y, m_eUnitAngles));
            double dNeigungCos_X = Math.Cos(aldenorGeo.Angle2Rad(m_dOberwagenNeigung_X, m_eUnitAngles));
            double dNeigungCos_Y = Math.Cos(aldenorGeo.Angle2Rad(m_dOberwagenNeigung_Y, m_eUnitAngles));


            // The X point is tipped in the XZ plane and the Y point in the YZ plane. Example: an X
            // tilt of 30° and a Y tilt of 0 give targets (0,0,0), (8.660,0,5) and (0,10,0).
            m_clOberwagenTrans.m_liPoints[0].m_clPntZiel.Set(m_clOberwagenTrans.m_liPoints[0].m_clPntUrsprung);
            m_clOberwagenTrans.m_liPoints[1].m_clPntZiel.Set(m_clOberwagenTrans.m_liPoints[1].m_clPntUrsprung.X * dNeigungCos_X, m_clOberwagenTrans.m_liPoints[1].m_clPntUrsprung.Y, m_clOberwagenTrans.m_liPoints[1].m_clPntUrsprung.Z + 10 * dNeigungSin_X);
            m_clOberwagenTrans.m_liPoints[2].m_clPntZiel.Set(m_clOberwagenTrans.m_liPoints[2].m_clPntUrsprung.X, m_clOberwagenTrans.m_liPoints[2].m_clPntUrsprung.Y * dNeigungCos_Y, m_clOberwagenTrans.m_liPoints[2].m_clPntUrsprung.Z + 10 * dNeigungSin_Y);

            m_liZielPkt[0].Set(m_clOberwagenTrans.m_liPoints[0].m_clPntZiel);
            m_liZielPkt[1].Set(m_clOberwagenTrans.m_liPoints[1].m_clPntZiel);
            m_liZielPkt[2].Set(m_clOberwagenTrans.m_liPoints[2].m_clPntZiel);

            // The plane is fitted through the three targets. Set_3D then takes the plane origin, a
            // scale of 1, the axes U and V and their cross product, so the transformation has the
            // same axes as the plane.
            m_clOberwagenEbene.Calculate_3Points(m_liZielPkt);
            m_clOberwagenTrans.Set_3D(m_clOberwagenEbene.m_clR0, 1.0, m_clOberwagenEbene.m_clU, m_clOberwagenEbene.m_clV, m_clOberwagenEbene.m_clKrProd);
        }

        /// <summary>
        /// Recomputes all world positions from one set of sensor values: GPS position, heading, two
        /// raw body tilts, boom angle and bucket angle. It then updates the rubberband from the
        /// bucket tips.
        /// </summary>
        public void DataChanged(Point3D clNewPosition, double dNewRichtung, double dNewNeigung_X, double dNewNeigung_Y, double dNewNeigungAusleger1, double dNewNeigungXLoeffel)
        {
            // With m_DoNotChangePoint set, positions stay frozen and the rubberband is not redrawn
            // either.
            if (m_DoNotChangePoint)return;

            // Any exception ends the remaining position steps without a message. The rubberband
            // below is still drawn, from whatever positions were reached.
            try
            {
                //-- set new  GPS position of cabin  
                m_clGPS_Position.Set(clNewPosition);
                m_dOberwagenRichtung = dNewRichtung;

                // Must run before the GetPoint calls below, because they map through the plane
                // this call rebuilds.
                Calculate_OberwagenEbene(dNewNeigung_X, dNewNeigung_Y);

                //-- Calculate the GPS point position (e.g. point c) to the base point (point d): 
                m_clAktGPS_Position.Set(m_clOberwagenEbene.GetPoint(m_clDistBasePnt2GPS));
                // Only the calibrated Y tilt is passed to boom and bucket. Draw likewise rotates
                // them about X by the negative Y tilt.
                double dNeigungY = m_dOberwagenNeigung_Y;

                m_clDistBasePnt2AuslegerAndOffset.Set(m_clDistBasePnt2Ausleger);

                m_clAktBasePnt_Ausleger0 = m_clOberwagenEbene.GetPoint(m_clDistBasePnt2Ausleger);

                // The boom is placed first because the bucket's SetPosition takes the boom object
                // and derives its points from it.
                m_clAusleger1.SetPosition(m_clOberwagenEbene.GetPoint(m_clDistBasePnt2AuslegerAndOffset), dNewNeigungAusleger1, dNeigungY, m_eUnitAngles);
                
                m_clLadeLoeffel.SetPosition(m_clAusleger1, dNeigungY, dNewNeigungXLoeffel, m_eUnitAngles);
                
                //-- The matrix to turn the machine in the right direction 
                double dRichtung = aldenorGeo.Angle2Rad(m_dOberwagenRichtung, m_eUnitAngles);
                double dRichtungSin = Math.Sin(dRichtung);
                double dRichtungCos = Math.Cos(dRichtung);

                // Standard Z rotation. Example: a heading of 90° gives cos 0 and sin 1, so a point
                // (x, y, z) becomes (-y, x, z).
                m_clZRotationMatrix.Clear();
                m_clZRotationMatrix[0, 0] = dRichtungCos;
                m_clZRotationMatrix[0, 1] = -dRichtungSin;
                m_clZRotationMatrix[1, 0] = dRichtungSin;
                m_clZRotationMatrix[1, 1] = dRichtungCos;
                m_clZRotationMatrix[2, 2] = 1;

                // The base point is the plane's image of the local origin.
                m_clAktBasePnt_Drehkreuz = m_clOberwagenEbene.GetPoint(new Point3D());

                // The multiplication turns each point about the world origin without translation,
                // so all points are shifted afterwards to their real location.
                m_clAktBasePnt_Drehkreuz = m_clZRotationMatrix.Multiply(m_clAktBasePnt_Drehkreuz);
                m_clAktGPS_Position = m_clZRotationMatrix.Multiply(m_clAktGPS_Position);
                m_clAusleger1.m_clPosition1 = m_clZRotationMatrix.Multiply(m_clAusleger1.m_clPosition1);
                m_clAusleger1.m_clPosition2 = m_clZRotationMatrix.Multiply(m_clAusleger1.m_clPosition2);
                m_clLadeLoeffel.m_clPosition1 = m_clZRotationMatrix.Multiply(m_clLadeLoeffel.m_clPosition1);
                m_clLadeLoeffel.m_clPosition2 = m_clZRotationMatrix.Multiply(m_clLadeLoeffel.m_clPosition2);
                m_clLadeLoeffel.m_clPosition3 = m_clZRotationMatrix.Multiply(m_clLadeLoeffel.m_clPosition3);
                m_clLadeLoeffel.m_clPosition4 = m_clZRotationMatrix.Multiply(m_clLadeLoeffel.m_clPosition4);

                //-- The machine will moved in the right direction: Calculate the offset and add it:
                Point3D clDiff = new Point3D(m_clAktGPS_Position);
                // clDiff = measured GPS − rotated GPS point. Example: rotated GPS point (2,1,0)
                // and measured (100,50,3) give (98,49,3); adding it to every point moves the GPS
                // point exactly onto the measurement.
                clDiff.Multiply(-1);
                clDiff.Add(m_clGPS_Position);

                m_clAktBasePnt_Drehkreuz.Add(clDiff);
                m_clAktGPS_Position.Add(clDiff);
                m_clAusleger1.m_clPosition1.Add(clDiff);
                m_clAusleger1.m_clPosition2.Add(clDiff);

                m_clLadeLoeffel.m_clPosition1.Add(clDiff);
                m_clLadeLoeffel.m_clPosition2.Add(clDiff);
                m_clLadeLoeffel.m_clPosition3.Add(clDiff);
                m_clLadeLoeffel.m_clPosition4.Add(clDiff);
                
                // modify the the position of 1st point of  boom
                double dX = m_clAusleger1.m_clPosition2.X - m_clAusleger1.m_clPosition1.X;
                double dY = m_clAusleger1.m_clPosition2.Y - m_clAusleger1.m_clPosition1.Y;
                double dZ = m_clAusleger1.m_clPosition2.Z - m_clAusleger1.m_clPosition1.Z;
                Point3D clDiff2 = new Point3D(dX, dY, dZ);

                // The heading rotation is undone on the vector; its sum with the boom start is
                // then added to the bucket's m_clPosition1_0 and m_clPosition2_0.
                // Insert_Ladeloeffel and Draw use those positions, and Draw applies the heading to
                // the drawn bucket by its own Z rotation.
                clDiff2.Rotation_Z_Axis(new Point3D(), aldenorGeo.Angle2Rad(-m_dOberwagenRichtung, m_eUnitAngles));
                clDiff2.Add(m_clAusleger1.m_clPosition1);
                m_clLadeLoeffel.m_clPosition1_0.Add(clDiff2);
                m_clLadeLoeffel.m_clPosition2_0.Add(clDiff2);

                // With tracing on, the log shows the Z differences GPS−base, boom start−base and
                // GPS−boom start with four decimals.
                if (m_bTraceOn)
                {
                    double dDelta1 = m_clAktGPS_Position.Z - m_clAktBasePnt_Drehkreuz.Z;
                    double dDelta2 = m_clAusleger1.m_clPosition1.Z - m_clAktBasePnt_Drehkreuz.Z;
                    double dDelta3 = m_clAktGPS_Position.Z - m_clAusleger1.m_clPosition1.Z;

                    string csMessage = string.Format( "**** Delta: GPS-Base = {0:F4}, Ausleger Pos1-Base = {1:F4}, GPS-Ausleger Pos1 = {2:F4}", dDelta1, dDelta2, dDelta3);
                    obmeno.Util.Logger.writeToLogFile("ExcavatorLib: " + csMessage);

                }
            }
            catch { }
            
            // In Auto mode the rubberband is drawn from both bucket tips, and DrawRubberband
            // returns through ref which tip it chose; that choice is then passed to the bucket.
            if (m_eEquipmentReference == eEquipmentReference.Auto)
            {
 
                //--- Change Rubberband 
                DrawRubberband(m_clLadeLoeffel.LoeffelSpitzeLinks, m_clLadeLoeffel.LoeffelSpitzeRechts, ref m_eEquipmentAutoReference);
                m_clLadeLoeffel.AutoReferencePointPosition = m_eEquipmentAutoReference;
            }
            else
                DrawRubberband(m_clLadeLoeffel.ActualReferencePoint);
 
        }
        /// <summary>
        /// returns the position of the GPS_antenna like offset from rotation point
        /// </summary>
        /// <param name="dRotation"></param>
        /// <param name="dWklOberwagenLgsensor"></param>
        /// <param name="dWklOberwagenQuersensor"></param>
        /// <returns></returns>
        public aldenor.GEO.Point3D GpsPosition_Simulation(double dRotation, double dWklOberwagenLgsensor, double dWklOberwagenQuersensor)
        {
            // Predicts the GPS point for a given heading and tilts. It calls
            // Calculate_OberwagenEbene, which overwrites the stored tilts, the plane and the
            // transformation as a side effect.
            aldenor.GEO.Point3D clGpsPosition = new aldenor.GEO.Point3D(m_clDistBasePnt2GPS);
            double dRichtung = aldenor.GEO.aldenorGeo.Angle2Rad(dRotation, m_eUnitAngles);
            double dRichtungSin = Math.Sin(dRichtung);
            double dRichtungCos = Math.Cos(dRichtung);

            aldenor.Matrix.CL_aldenorMatrix clMatrix = new aldenor.Matrix.CL_aldenorMatrix(3, 3);
            clMatrix.Clear();
            clMatrix[0, 0] = dRichtungCos;
            clMatrix[0, 1] = -dRichtungSin;
            clMatrix[1, 0] = dRichtungSin;
            clMatrix[1, 1] = dRichtungCos;
            clMatrix[2, 2] = 1;
            // The plane is rebuilt from the simulated tilts before the offset is mapped onto it.
            Calculate_OberwagenEbene(dWklOberwagenLgsensor, dWklOberwagenQuersensor);
            clGpsPosition.Set(m_clOberwagenEbene.GetPoint(clGpsPosition));
            clGpsPosition = clMatrix.Multiply(clGpsPosition);
            // The result is relative to the base point left by the last DataChanged, so it changes
            // when the machine moves.
            clGpsPosition.Add(m_clAktBasePnt_Drehkreuz);
            return clGpsPosition;
        }
        public override eEquipmentReference IncrementEquipmentReferencePoint()
        {
            // The base class advances m_eEquipmentReference, and the new value is passed on to the
            // bucket so both agree.
            base.IncrementEquipmentReferencePoint();

            if (m_clLadeLoeffel != null) m_clLadeLoeffel.ReferencePointPosition = m_eEquipmentReference;
            return m_eEquipmentReference;
        }
        #region vdraw handling

        /// <summary>
        /// Binds the machine to a document and block files. It must be called before any Draw,
        /// Insert or SetView method, because all of them use m_vdDocument.
        /// </summary>
        public void Initialize_VD(vdDocument vdDoc,
            string csBlockOberwagen, string csBlockOberwagenSolo, string csBlockRaupe, string csBlockKabine, string csBlockAusleger1, string csBlockLadeLoeffel, int nPickSize)
        {
            m_vdDocument = vdDoc;
            m_liSelectedFigures.m_vdDocument = vdDoc;
            m_csBlockOberwagen = csBlockOberwagen;
            m_csBlockOberwagenSolo = csBlockOberwagenSolo;
            m_csBlockRaupeSolo = csBlockRaupe;
            m_csBlockKabineSolo = csBlockKabine;
            m_csBlockAusleger1 = csBlockAusleger1;
            m_csBlockLadeLoeffel = csBlockLadeLoeffel;

            // Builds the name of the "_Rect" variant next to the bucket block. Example:
            // "bucket.vdml" becomes "bucket_Rect.vdml" in the same folder.
            m_csBlockLadeLoeffelRect = Path.Combine(Path.GetDirectoryName(m_csBlockLadeLoeffel), Path.GetFileNameWithoutExtension(m_csBlockLadeLoeffel) + "_Rect" + Path.GetExtension(m_csBlockLadeLoeffel));
            if (!File.Exists(m_csBlockLadeLoeffelRect))
                m_csBlockLadeLoeffelRect = m_csBlockLadeLoeffel;
            
            // The pick size passed in is stored on the document; the PickSize property reads the
            // same value.
            m_vdDocument.GlobalRenderProperties.PickSize = nPickSize;
        }
  
        /// <summary>
        /// Inserts the track block and the body block at the base point into the body group. Each
        /// insert has its own try, so a failure in one is logged and the other is still tried.
        /// </summary>
        private void Insert_Oberwagen()
        {
            if (m_vdEnts_Oberwagen1 == null) m_vdEnts_Oberwagen1 = new vdEntities();

            try
            {
                // Scale arguments here are 1, Width and the base point height. The body block
                // below uses 1, Width and 1.
                m_vdHDL_RaupeSolo1 = CL_aldenorVDRAW.BlockInsert_HDL(m_vdDocument, m_csBlockRaupeSolo, m_clAktBasePnt_Drehkreuz, 1, Width, m_dBasePntHoehe, 0, m_csLayerLoader, null);
                vdInsert ins = (vdInsert)m_vdDocument.FindFromHandle(m_vdHDL_RaupeSolo1, typeof(vdInsert));
                // Each insert gets a black pen whose alpha channel comes from m_nTransparency,
                // with write-mode transparency.
                ins.PenColor.FromSystemColor(Color.Black);
                ins.PenColor.AlphaBlending =(byte) m_nTransparency;
                ins.TransparencyMethod = vdFigure.TransparencyMethodEnum.TransparencyMethodWrite;
                m_vdEnts_Oberwagen1.AddItem(ins);
            }
            catch { obmeno.Util.Logger.writeToLogFile("ExcavatorLib: Exception caught: Insert_Oberwagen Raupe"); }


            try
            {
                m_vdHDL_OberwagenSolo1 = CL_aldenorVDRAW.BlockInsert_HDL(m_vdDocument, m_csBlockOberwagenSolo, m_clAktBasePnt_Drehkreuz, 1, Width, 1, 0, m_csLayerLoader, null);
                vdInsert ins = (vdInsert)m_vdDocument.FindFromHandle(m_vdHDL_OberwagenSolo1, typeof(vdInsert));
                ins.PenColor.FromSystemColor(Color.Black);
                ins.PenColor.AlphaBlending = (byte)m_nTransparency;
                ins.TransparencyMethod = vdFigure.TransparencyMethodEnum.TransparencyMethodWrite;

                m_vdEnts_Oberwagen1.AddItem(ins);

            }
            catch { obmeno.Util.Logger.writeToLogFile("ExcavatorLib: Exception caught: Insert_Oberwagen Loader Oberwagen"); }
        }
        /// <summary>
        /// Used for 2 view ports for the work of an excavator
        /// </summary>
        private void Insert_Oberwagen_2()
        {
            // Three-block variant that inserts track, cabin and body separately using the shorter
            // BlockInsert_HDL overload. It also calls Update and Invalidate on each insert.
            if (m_vdEnts_Oberwagen1 == null) m_vdEnts_Oberwagen1 = new vdEntities();

            try
            {
                m_vdHDL_RaupeSolo1 = CL_aldenorVDRAW.BlockInsert_HDL(m_vdDocument, m_csBlockRaupeSolo, m_clAktBasePnt_Drehkreuz, Width, 0.0, m_csLayerLoader, null);
                vdInsert ins = (vdInsert)m_vdDocument.FindFromHandle(m_vdHDL_RaupeSolo1, typeof(vdInsert));
                ins.PenColor.FromSystemColor(Color.Black);
                ins.PenColor.AlphaBlending = (byte)m_nTransparency;
                ins.TransparencyMethod = vdFigure.TransparencyMethodEnum.TransparencyMethodWrite;
                ins.Update();
                ins.Invalidate();
                m_vdEnts_Oberwagen1.AddItem(ins);
            }
            catch { obmeno.Util.Logger.writeToLogFile("ExcavatorLib: Exception caught: Insert_Oberwagen Raupe"); }


            try
            {
                m_vdHDL_KabineSolo1 = CL_aldenorVDRAW.BlockInsert_HDL(m_vdDocument, m_csBlockKabineSolo, m_clAktBasePnt_Drehkreuz, Width, 0.0, m_csLayerLoader, null);
                vdInsert ins = (vdInsert)m_vdDocument.FindFromHandle(m_vdHDL_KabineSolo1, typeof(vdInsert));
                ins.PenColor.FromSystemColor(Color.Black);
                ins.PenColor.AlphaBlending = (byte)m_nTransparency;
                ins.TransparencyMethod = vdFigure.TransparencyMethodEnum.TransparencyMethodWrite;
                ins.Update();
                ins.Invalidate();
                m_vdEnts_Oberwagen1.AddItem(ins);
            }
            catch { obmeno.Util.Logger.writeToLogFile("ExcavatorLib: Exception caught: Insert_Oberwagen Kabine"); }

            try
            {
                m_vdHDL_OberwagenSolo1 = CL_aldenorVDRAW.BlockInsert_HDL(m_vdDocument, m_csBlockOberwagenSolo, m_clAktBasePnt_Drehkreuz, Width, 0.0, m_csLayerLoader, null);
                vdInsert ins = (vdInsert)m_vdDocument.FindFromHandle(m_vdHDL_OberwagenSolo1, typeof(vdInsert));
                ins.PenColor.FromSystemColor(Color.Black);
                ins.PenColor.AlphaBlending = (byte)m_nTransparency;
                ins.TransparencyMethod = vdFigure.TransparencyMethodEnum.TransparencyMethodWrite;
                ins.Update();
                ins.Invalidate();

                m_vdEnts_Oberwagen1.AddItem(ins);

            }
            catch { obmeno.Util.Logger.writeToLogFile("ExcavatorLib: Exception caught: Insert_Oberwagen Loader Oberwagen 2"); }
        }

        /// <summary>
        /// Clears the body group and its handles, then inserts again only when DrawOberwagen is
        /// set. With it off, the body disappears but the group stays empty and can still be
        /// rotated.
        /// </summary>
        private void Update_Oberwagen()
        {
            if (m_vdEnts_Oberwagen1 != null)
            {
                // EraseAll removes the figures from the drawing before RemoveAll empties the
                // collection, so nothing stays visible without being tracked.
                m_vdEnts_Oberwagen1.EraseAll();
                m_vdEnts_Oberwagen1.RemoveAll();
                m_vdHDL_RaupeSolo1 = null;
                m_vdHDL_KabineSolo1 = null;
                m_vdHDL_OberwagenSolo1 = null;
            }
            if (DrawOberwagen)
                Insert_Oberwagen();
        }

        /// <summary>
        /// Inserts the boom block at the boom's start point. The boom length is used as both X and
        /// Z scale, with 0.4 as Y scale.
        /// </summary>
        private void Insert_Ausleger()
        {
            try 
            {
                m_vdHDL_Ausleger1 = CL_aldenorVDRAW.BlockInsert_HDL(m_vdDocument,
                    m_csBlockAusleger1, m_clAusleger1.m_clPosition1,
                    m_clAusleger1.m_clDimensions.m_dLength, 0.4, m_clAusleger1.m_clDimensions.m_dLength,
                    0, m_csLayerLoader, null);

                vdInsert ins = (vdInsert)m_vdDocument.FindFromHandle(m_vdHDL_Ausleger1, typeof(vdInsert));
                ins.PenColor.FromSystemColor(Color.Black);
                ins.PenColor.AlphaBlending = (byte)m_nTransparency;
                ins.TransparencyMethod = vdFigure.TransparencyMethodEnum.TransparencyMethodWrite;
                ins.Update();
                ins.Invalidate();
                //-- addd this insert to the boom
                if (m_vdEnts_Ausleger1 == null) m_vdEnts_Ausleger1 = new vdEntities();
                m_vdEnts_Ausleger1.AddItem(ins);
            }
            catch { obmeno.Util.Logger.writeToLogFile("ExcavatorLib: Exception caught: Insert_Oberwagen Ausleger 1"); }
        }

        /// <summary>
        /// Unlike Update_Oberwagen, this always re-inserts the boom.
        /// </summary>
        private void Update_Ausleger()
        {
            if (m_vdEnts_Ausleger1 != null)
            {
                 m_vdEnts_Ausleger1.EraseAll();
                 m_vdEnts_Ausleger1.RemoveAll();
                m_vdHDL_Ausleger1 = null;
            }
            Insert_Ausleger();
        }

        /// <summary>
        /// The Lengthwise view uses the _Rect block; all other views use the normal bucket block.
        /// </summary>
        private void Insert_Ladeloeffel()
        {
            string csLoeffelBlock = m_csBlockLadeLoeffel;
            if (m_eAktView == eView.Lengthwise)
                csLoeffelBlock = m_csBlockLadeLoeffelRect;

            try
            {
                // The bucket is inserted at m_clPosition2_0, which DataChanged shifts by the boom
                // vector, on its own layer so it can be frozen separately.
                m_vdHDL_LadeLoeffel = CL_aldenorVDRAW.BlockInsert_HDL(m_vdDocument, csLoeffelBlock,
                    m_clLadeLoeffel.m_clPosition2_0, m_clLadeLoeffel.m_clDimensions.Length_IJ, m_clLadeLoeffel.m_clDimensions.m_dBreite, m_clLadeLoeffel.m_clDimensions.m_dHöhe, 
                    0, m_csLayerLoadingShovel, null);

                vdInsert ins = (vdInsert)m_vdDocument.FindFromHandle(m_vdHDL_LadeLoeffel, typeof(vdInsert));
                ins.PenColor.FromSystemColor(Color.Black);
                ins.PenColor.AlphaBlending = (byte)m_nTransparency;
                ins.TransparencyMethod = vdFigure.TransparencyMethodEnum.TransparencyMethodWrite;
                ins.Update();
                ins.Invalidate();

                if (m_vdEnts_LadeLoeffel == null) m_vdEnts_LadeLoeffel = new vdEntities();
                m_vdEnts_LadeLoeffel.AddItem(ins);
            }
            catch { obmeno.Util.Logger.writeToLogFile("ExcavatorLib: Exception caught: Insert_Oberwagen Löffel 3"); }

        }

        private void Update_Ladeloeffel()
        {
            if (m_vdEnts_LadeLoeffel != null)
            {
                m_vdEnts_LadeLoeffel.EraseAll();
                m_vdEnts_LadeLoeffel.RemoveAll();
                m_vdHDL_LadeLoeffel = null;
            }
            Insert_Ladeloeffel(); 
        }

        /// <summary>
        /// Draws a red sphere at the bucket reference point. The sphere is created once and then
        /// moved, never recreated.
        /// </summary>
        public override void DrawEquipmentReferencePoint()
        {
            // draw equipment reference point
            if (!m_bShowEquipmentReferencePoint) return;

            try
            {
                Point3D clPt = m_clLadeLoeffel.ActualReferencePoint;

                // A coordinate of NaN means the point is not yet computed, so nothing is drawn or
                // moved.
                if (double.IsNaN(clPt.X) || double.IsNaN(clPt.Y) || double.IsNaN(clPt.Z)) return;

                // create new sphere
                if (m_vdHDL_EquipmentRefPoint == null)
                {
                    // The creation position is remembered, so later calls can compute how far the
                    // sphere must move.
                    m_clLastBucketRefPoint = new Point3D(m_clLadeLoeffel.ActualReferencePoint);
                    m_vdHDL_EquipmentRefPoint = CL_aldenorVDRAW.CreateSphere(m_vdDocument, clPt, m_dRadiusEquipmentRefPoint, m_csLayerLoadingShovel, System.Drawing.Color.Red, null);
                }
                else
                {
                    // Example: last point (1,2,3) and new point (1.5,2,2) give a translation of
                    // (0.5,0,−1), which is applied to the existing polyface.
                    VectorDraw.Geometry.gPoint clTranslate = new VectorDraw.Geometry.gPoint(
                        clPt.X - m_clLastBucketRefPoint.X,
                        clPt.Y - m_clLastBucketRefPoint.Y,
                        clPt.Z - m_clLastBucketRefPoint.Z);
                    m_clLastBucketRefPoint.Set(m_clLadeLoeffel.ActualReferencePoint);

                    VectorDraw.Geometry.Matrix clMatrix = new VectorDraw.Geometry.Matrix();
                    clMatrix.IdentityMatrix();
                    clMatrix.Offset = clTranslate;

                    vdPolyface poly = (vdPolyface)m_vdDocument.FindFromHandle(m_vdHDL_EquipmentRefPoint, typeof(vdPolyface));
                    poly.Transformby(clMatrix);
                    poly.Update();
                    poly.Invalidate();
                }
            }
            catch (Exception)
            {}

        }
        /// <summary>
        /// Circle marker of radius 0.5 at the bucket reference point. It shares the handle field
        /// m_vdHDL_EquipmentRefPoint with the sphere from DrawEquipmentReferencePoint.
        /// </summary>
        public void DrawBucketReferencePoint_Circle()
        {
            vdCircle circle;
            Point3D modBounds = m_clLadeLoeffel.ActualReferencePoint;
            gPoint pt = new gPoint(modBounds.X, modBounds.Y, modBounds.Z);
            vdLayer lay = CL_aldenorVDRAW.GetOrCreateLayer(m_vdDocument, m_csLayerLoader);
            if (m_vdHDL_EquipmentRefPoint == null)
            {
                circle = new vdCircle();//create a new vdCircle object
                // The circle is detached from the document database and set to document defaults
                // before AddToActiveLayoutEntities adds it to the layout.
                circle.SetUnRegisterDocument(m_vdDocument); //Unregister the figure from the document's database
                circle.setDocumentDefaults(); //Set the default setting to figure
                circle.Layer = lay; //set the layer to the *vdCircle.
                circle.Center = new gPoint(pt); //set the center of the *vdCircle.
                circle.Radius = .5; //set the radius of the *vdCircle.
                circle.ExtrusionVector = new Vector(0.4826, 0.4735, 0.7368);
                circle.PenColor.FromSystemColor(System.Drawing.Color.Red);
                CL_aldenorVDRAW.AddToActiveLayoutEntities(m_vdDocument, circle);    //add the *vdCircle in the appropriate layout
                m_vdHDL_EquipmentRefPoint = circle.Handle;
            }
            else
            {
                circle = (vdCircle)m_vdDocument.FindFromHandle(m_vdHDL_EquipmentRefPoint, typeof(vdCircle));
                circle.Center.SetValue(pt.x, pt.y, pt.z); //set the center of the *vdCircle.
                circle.Update();
                circle.Invalidate();
            }
       }
        /// <summary>
        /// Red sphere above the base point. After creation, each call moves it by the difference
        /// between the new raised position and the last stored one.
        /// </summary>
        public void DrawBasePointPosition()
        {
            aldenor.GEO.Point3D clPtNew = new aldenor.GEO.Point3D(AktBasisPkt_Drehkreuz.X, AktBasisPkt_Drehkreuz.Y, AktBasisPkt_Drehkreuz.Z + 5);
            // create new sphere
            if (m_vdHDL_BasePointPosition == null)
            {
                m_clLastBasePointPosition = new Point3D(clPtNew.X, clPtNew.Y, clPtNew.Z + 5.0);
                m_vdHDL_BasePointPosition = CL_aldenorVDRAW.CreateSphere(m_vdDocument, m_clLastBasePointPosition, m_dRadiusEquipmentRefPoint, m_csLayerLoader, System.Drawing.Color.Red, null);
            }
            else
            {
                VectorDraw.Geometry.gPoint clTranslate = new VectorDraw.Geometry.gPoint(
                    clPtNew.X - m_clLastBasePointPosition.X,
                    clPtNew.Y - m_clLastBasePointPosition.Y,
                    clPtNew.Z - m_clLastBasePointPosition.Z);
                m_clLastBasePointPosition.Set(clPtNew);

                VectorDraw.Geometry.Matrix clMatrix = new VectorDraw.Geometry.Matrix();
                clMatrix.IdentityMatrix();
                clMatrix.Offset = clTranslate;

                vdPolyface poly = (vdPolyface)m_vdDocument.FindFromHandle(m_vdHDL_BasePointPosition, typeof(vdPolyface));
                poly.Transformby(clMatrix);
                poly.Update();
                poly.Invalidate();
            }

            // GPS and boom markers are drawn only when m_bDrawGpsPointPosition is set.
            if (m_bDrawGpsPointPosition)
            {
                DrawGpsPointPosition();
                DrawBoomPointsPosition();
            }
        }

        /// <summary>
        /// Removes the boom point markers in addition to whatever the base class deletes.
        /// </summary>
        public override void DeleteBasePointPosition()
        {
            base.DeleteBasePointPosition();
            DeleteBoomPointsPosition();
        }

        /// <summary>
        /// Boom end marker in orange, boom start marker in blue.
        /// </summary>
        private void DrawBoomPointsPosition()
        {
            Ausleger1.DrawPoint2Position(m_vdDocument, m_dRadiusEquipmentRefPoint, System.Drawing.Color.Orange);
            Ausleger1.DrawPoint1Position(m_vdDocument, m_dRadiusEquipmentRefPoint, System.Drawing.Color.Blue);
        }
        internal void DeleteBoomPointsPosition()
        {
            Ausleger1.DeletePoint1Position(m_vdDocument);
            Ausleger1.DeletePoint2Position(m_vdDocument);
        }

        /// <summary>
        /// Blue sphere 5 units above the current GPS point. It is moved by the delta from
        /// m_clLastGpsPointPosition in the same way as the other markers.
        /// </summary>
        private void DrawGpsPointPosition()
        {
            aldenor.GEO.Point3D clPtNew = new aldenor.GEO.Point3D(m_clAktGPS_Position.X, m_clAktGPS_Position.Y, m_clAktGPS_Position.Z + 5);
            // create new sphere
            if (m_vdHDL_GpsPointPosition == null)
            {
                m_clLastGpsPointPosition = new Point3D(clPtNew);
                m_vdHDL_GpsPointPosition = CL_aldenorVDRAW.CreateSphere(m_vdDocument, m_clLastGpsPointPosition, m_dRadiusEquipmentRefPoint, m_csLayerLoader, System.Drawing.Color.Blue, null);
            }
            else
            {
                VectorDraw.Geometry.gPoint clTranslate = new VectorDraw.Geometry.gPoint(
                    clPtNew.X - m_clLastGpsPointPosition.X,
                    clPtNew.Y - m_clLastGpsPointPosition.Y,
                    clPtNew.Z - m_clLastGpsPointPosition.Z);
                m_clLastGpsPointPosition.Set(clPtNew);

                VectorDraw.Geometry.Matrix clMatrix = new VectorDraw.Geometry.Matrix();
                clMatrix.IdentityMatrix();
                clMatrix.Offset = clTranslate;

                vdPolyface poly = (vdPolyface)m_vdDocument.FindFromHandle(m_vdHDL_GpsPointPosition, typeof(vdPolyface));
                poly.Transformby(clMatrix);
                poly.Update();
                poly.Invalidate();
            }
        }


        /// <summary>
        /// Marks the sphere as deleted and drops the handle, so the next DrawGpsPointPosition
        /// creates a new one.
        /// </summary>
        internal override void DeleteGpsPointPosition()
        {
            if (m_vdHDL_GpsPointPosition != null)
            {
                vdPolyface poly = (vdPolyface)m_vdDocument.FindFromHandle(m_vdHDL_GpsPointPosition, typeof(vdPolyface));
                poly.Deleted = true;
                poly.Update();
                poly.Invalidate();
                m_vdHDL_GpsPointPosition = null;
            }
        }

        /// <summary>
        /// Cuts the section at the bucket reference point, with the right bucket tip as the second
        /// point.
        /// </summary>
        public override void DrawSchnitt(double _dRotation, eView eAktView)
        {
            DrawSchnitt(_dRotation, eAktView, LadeLoeffel.ActualReferencePoint, LadeLoeffel.LoeffelSpitzeRechts);
        }

        /// <summary>
        /// Rebuilds the whole drawing from the positions DataChanged computed. Each part is
        /// re-inserted and turned: tilts first, then the heading about the Z axis. After that come
        /// markers, orientation lines, the section when needed, the view, and periodic document
        /// cleanup.
        /// </summary>
        public override void Draw(bool bRegenView, eView eAktView, double dRichtung, bool _bDrawSchnitt)
        {
            double dRotation = 0;
            m_eAktView = eAktView;

            // A section is cut only when requested and when the terrain model is switched on.
            bool bDrawSchnitt = (_bDrawSchnitt && m_bDGM_On);
            //-- Oberwagen zeichnen

            Update_Oberwagen();

            // The X angle is folded into −90…90 and negated. Example: 100 becomes −80 and is then
            // negated to 80.
            dRotation = m_clOberwagenTrans.m_dRotationsWinkel_X;
            if (dRotation > 90 && dRotation < 270) dRotation -= 180;
            dRotation = -dRotation;
            RotateElements_X(dRotation, m_clAktBasePnt_Drehkreuz, m_vdEnts_Oberwagen1);

            // The Y angle is negated before folding. Example: −100 becomes 100, then −80.
            dRotation = -m_clOberwagenTrans.m_dRotationsWinkel_Y;
            if (dRotation > 90 && dRotation < 270) dRotation -= 180;
            RotateElements_Y(dRotation, m_clAktBasePnt_Drehkreuz, m_vdEnts_Oberwagen1);

            //-- Ausleger zeichnen
            Update_Ausleger();

            // The boom is turned about its start point, first by its normalized angle about Y,
            // then by the negative Y tilt about X. The angle is stored in m_dRotationLast.
            m_clAusleger1.m_dRotationLast = m_clAusleger1.NormalizedAngle(m_eUnitAngles);
            RotateElements_Y(m_clAusleger1.m_dRotationLast, m_clAusleger1.m_clPosition1, m_vdEnts_Ausleger1);
            RotateElements_X(-m_dOberwagenNeigung_Y, m_clAusleger1.m_clPosition1, m_vdEnts_Ausleger1);
            Point3D clMitte = m_clAusleger1.m_clPosition2;
            //-- Löffel zeichnen
            Update_Ladeloeffel();
            // The bucket is turned about m_clPosition1_0 the same way, using its own normalized
            // rotation in degrees.
            RotateElements_Y(m_clLadeLoeffel.m_dRotation_NormNull_Degree, m_clLadeLoeffel.m_clPosition1_0, m_vdEnts_LadeLoeffel);
            RotateElements_X(-m_dOberwagenNeigung_Y, m_clLadeLoeffel.m_clPosition1_0, m_vdEnts_LadeLoeffel);

            // The heading is applied last. The body turns about the base point; boom and bucket
            // both turn about the boom start, so they stay joined.
            RotateElements_Z(m_dOberwagenRichtung, m_clAktBasePnt_Drehkreuz, m_vdEnts_Oberwagen1);
            RotateElements_Z(m_dOberwagenRichtung, m_clAusleger1.m_clPosition1, m_vdEnts_Ausleger1);
            RotateElements_Z(m_dOberwagenRichtung, m_clAusleger1.m_clPosition1, m_vdEnts_LadeLoeffel);
            //-- Reference_Point zeichnen (Sphäre)
            DrawEquipmentReferencePoint();

            if (m_bShowBasePointPosition)
            {
                DrawBasePointPosition();
            }

            // An orientation line is drawn through the bucket reference point for each side view
            // that is on.
            if (ViewStatus.ViewIsOn(eView.Lengthwise, eAktView))
                m_liSelectedFigures.DrawOrientationLine(m_clLadeLoeffel.ActualReferencePoint, dRichtung, m_eUnitAngles, eView.Lengthwise);

            if (ViewStatus.ViewIsOn(eView.Crosswise, eAktView))
                m_liSelectedFigures.DrawOrientationLine(m_clLadeLoeffel.ActualReferencePoint, dRichtung, m_eUnitAngles, eView.Crosswise);

            // The section is recut only when the direction differs from the last one cut, which
            // avoids recomputing it on every frame.
            if (bDrawSchnitt && m_dMemLastRichtung != dRichtung && m_clAldenorDGM_VD_Akt != null)
            {
                m_dMemLastRichtung = dRichtung;
                DrawSchnitt(dRichtung, eAktView);
            }

            SetView(dRichtung, eAktView);

            // ClearEraseItems runs on every Draw; GarbageCollector runs twice on every
            // (m_nLimit_ClearDocument × 10)-th call. Example: with a limit of 5 that is every 50th
            // Draw, after which the counter restarts.
            m_nCount_ClearDocument++;

            m_vdDocument.ClearEraseItems();
            if (m_nCount_ClearDocument % (m_nLimit_ClearDocument * 10) == 0)
            { 
                m_vdDocument.GarbageCollector();
                m_vdDocument.GarbageCollector();
                m_nCount_ClearDocument = 0;
            }
            m_vdDocument.Redraw(true);
        }

        /// <summary>
        /// Erases all three entity groups, removes every block definition including the _Rect
        /// variant, then deletes the reference point and base point markers.
        /// </summary>
        public override void DeleteMe()
        {
            if (m_vdEnts_Oberwagen1 != null)
            {
                m_vdEnts_Oberwagen1.EraseAll();
                m_vdEnts_Oberwagen1.RemoveAll();
            }

            if (m_vdEnts_Ausleger1 != null)
            {
                m_vdEnts_Ausleger1.EraseAll();
                m_vdEnts_Ausleger1.RemoveAll();
            }

            if (m_vdEnts_LadeLoeffel != null)
            {
                m_vdEnts_LadeLoeffel.EraseAll();
                m_vdEnts_LadeLoeffel.RemoveAll();
            }

            //-- Blöcke löschen ------
            Delete_BlockEntity(m_csBlockOberwagen);
            Delete_BlockEntity(m_csBlockRaupeSolo);
            Delete_BlockEntity(m_csBlockKabineSolo);
            Delete_BlockEntity(m_csBlockOberwagenSolo);
            Delete_BlockEntity(m_csBlockAusleger1);
            Delete_BlockEntity(m_csBlockLadeLoeffel);
            Delete_BlockEntity(m_csBlockLadeLoeffelRect);
            //-- BasePoint löschen
            DeleteEquipmentReferencePoint();
            DeleteBasePointPosition();

            if (m_vdDocument != null) m_vdDocument.ClearEraseItems();
        }
        /// <summary>
        /// Chooses which section layers are visible for a view. Only the layers of the active side
        /// view can be visible; all others are frozen.
        /// </summary>
        internal override void iSetVisibilityOfDgmCutSpur(eView eNewView)
        {
            bool bCutting = eNewView == eView.Crosswise || eNewView == eView.Lengthwise;
            bool bCut_On = m_bDGM_On && (bCutting);
            // The offset section is visible only when sections are on and the vertical offset is
            // not zero.
            bool bCutOff_On = (bCut_On && m_clOffsetParameter.m_dVertDist != 0);

            // first freeze or unfreeze layers for actual view
            if (eNewView == eView.Lengthwise)
            {
                // Example for Lengthwise with the terrain model on and an offset of 0: the
                // Lengthwise cut layer is thawed, its offset layer stays frozen, and both
                // Crosswise layers are frozen.
                m_clViewStatus.FreezeLayer(m_vdDocument, eNewView, m_csLayerOfCut_LW_DGM1, !bCut_On);
                m_clViewStatus.FreezeLayer(m_vdDocument, eNewView, m_csLayerOfCutOffset_LW_DGM1, !bCutOff_On);
                //-- Freeze all other layers not in the correct view
                m_clViewStatus.FreezeLayer(m_vdDocument, eNewView, m_csLayerOfCut_CW_DGM1, true);
                m_clViewStatus.FreezeLayer(m_vdDocument, eNewView, m_csLayerOfCutOffset_CW_DGM1, true);
            }
            else if (eNewView == eView.Crosswise)
            {
                m_clViewStatus.FreezeLayer(m_vdDocument, eNewView, m_csLayerOfCut_CW_DGM1, !bCut_On);
                m_clViewStatus.FreezeLayer(m_vdDocument, eNewView, m_csLayerOfCutOffset_CW_DGM1, !bCutOff_On);
                //-- Freeze all other layers not in the correct view
                m_clViewStatus.FreezeLayer(m_vdDocument, eNewView, m_csLayerOfCut_LW_DGM1, true);
                m_clViewStatus.FreezeLayer(m_vdDocument, eNewView, m_csLayerOfCutOffset_LW_DGM1, true);
            }
            else
            {
                //-- Freeze all other layers not in the correct view
                m_clViewStatus.FreezeLayer(m_vdDocument, eNewView, m_csLayerOfCut_CW_DGM1, true);
                m_clViewStatus.FreezeLayer(m_vdDocument, eNewView, m_csLayerOfCutOffset_CW_DGM1, true);
                m_clViewStatus.FreezeLayer(m_vdDocument, eNewView, m_csLayerOfCut_LW_DGM1, true);
                m_clViewStatus.FreezeLayer(m_vdDocument, eNewView, m_csLayerOfCutOffset_LW_DGM1, true);
            }
        }
       
        /// <summary>
        /// Runs the base class visibility update first, then applies the section layer rules for
        /// the new view.
        /// </summary>
        public override void SetVisibilityOfSelectedFigure(eView eNewView)
        {
            base.SetVisibilityOfSelectedFigure(eNewView);
            SetVisibilityOfDgmCutSpur(eNewView);
        }
        /// <summary>
        /// Sets the single layout's view for the given view type and rotation. Orientation lines of
        /// views that are not active are removed first.
        /// </summary>
        public void SetView_SingleView(double dParRotation, eView eAktView)
        {
            gPoint clCenter = new gPoint();
            gPoint clXDir = new gPoint();
            gPoint clYDir = new gPoint();

            double dRotation = 0;

            if(eAktView != eView.Crosswise) m_liSelectedFigures.DeleteOrientationLine(eView.Crosswise);
            if (eAktView != eView.Lengthwise) m_liSelectedFigures.DeleteOrientationLine(eView.Lengthwise);
            
            // The render mode is written only when it differs, which avoids a needless switch on
            // the document.
            if(m_vdDocument.RenderMode != m_eRenderMode) m_vdDocument.RenderMode = m_eRenderMode;

            if (eAktView == eView.Start_3D)
            {
            }
            else if (eAktView == eView.Top)
            {
                // Top view: clipping is switched off, and with auto zoom the view is recentred on
                // the bucket once it leaves an inner box.
                ClipViewOff(-1);
                
                //
                // -- first if there is a auto zoom center function, check this
                if (m_bAutoZoomCenter)
                {
                    // Example: ViewSize 20, display 800×600, range 0.8. Half size is 10, so the Y
                    // limit is 8. The X limit is 10×1.333−(10−8) = 11.33, and recentring happens
                    // when the bucket is more than 11.33 off in X or 8 off in Y.
                    double dDiffX = Math.Abs(m_vdDocument.ActiveLayOut.ViewCenter.x - m_clLadeLoeffel.ActualReferencePoint.X);
                    double dDiffY = Math.Abs(m_vdDocument.ActiveLayOut.ViewCenter.y - m_clLadeLoeffel.ActualReferencePoint.Y);

                    double dGrW = m_vdDocument.ActiveLayOut.ViewSize * 0.5;

                    double dLZoom_Y = dGrW;
                    double dLZoom_Faktor = dGrW;
                    if (m_vdDocument.ActiveLayOut.DisplayWidth > m_vdDocument.ActiveLayOut.DisplayHeight)
                    {
                        dLZoom_Y *= m_dRangeAutoZoom;
                        dLZoom_Faktor *= (double)m_vdDocument.ActiveLayOut.DisplayWidth / (double)m_vdDocument.ActiveLayOut.DisplayHeight;
                        dLZoom_Faktor -= (dGrW - dLZoom_Y);
                    }
                    else
                    {
                        dLZoom_Faktor *= m_dRangeAutoZoom;
                        dLZoom_Y *= (double)m_vdDocument.ActiveLayOut.DisplayHeight / (double)m_vdDocument.ActiveLayOut.DisplayWidth;
                        dLZoom_Y -= (m_vdDocument.ActiveLayOut.ViewSize - dLZoom_Faktor);
                    }

                    // Only X and Y move to the bucket; the view centre keeps its Z.
                    if (dDiffX > dLZoom_Faktor || dDiffY > dLZoom_Y)
                    {
                        gPoint p = new gPoint(m_clLadeLoeffel.ActualReferencePoint.X, m_clLadeLoeffel.ActualReferencePoint.Y, m_vdDocument.ActiveLayOut.ViewCenter.z);
                        m_vdDocument.ActiveLayOut.ViewCenter = p;
                    }
                }
                // Clearing the offset keeps the top view from carrying a translation left by
                // another view.
                m_vdDocument.ActiveLayOut.World2ViewMatrix.Offset.SetValue(0, 0, 0);
                m_vdDocument.Redraw(true);
            }
            else if (eAktView == eView.Top_Forward)
            {

                // Top_Forward: the view is rotated so the heading points up, and the centre is
                // placed ahead of the base point.
                ClipViewOff(-1);

                aldenor.GEO.Point3D clTemp = new aldenor.GEO.Point3D(AktBasisPkt_Drehkreuz);
                // The view axes follow the rotation: X points along 90°−rotation and Y along
                // 180°−rotation. Example: a rotation of 0 gives an X axis pointing along world Y.
                VectorDraw.Geometry.Vector xDir = new VectorDraw.Geometry.Vector(aldenor.GEO.aldenorGeo.Grad2Rad(90.0 - dParRotation));
                VectorDraw.Geometry.Vector yDir = new VectorDraw.Geometry.Vector(aldenor.GEO.aldenorGeo.Grad2Rad(180.0 - dParRotation));
           
                m_vdDocument.ActiveLayOut.World2ViewMatrix.Xdir = xDir;
                m_vdDocument.ActiveLayOut.World2ViewMatrix.Ydir = yDir;


                gPoint p = m_vdDocument.ViewCenter;
                double dGrW = m_vdDocument.ViewSize;

                // The centre lies half the view size ahead, plus the internally grown offset,
                // minus the user's m_dTopForwardOffsetY.
                clTemp.AddOffset2D_RiWklGrad(90.0 - dParRotation, (dGrW * 0.5) + m_dInternalTopForwardOffsetY - m_dTopForwardOffsetY);

                //-- Convert Point3d in Point3
                gPoint ctr = new gPoint(clTemp.X, clTemp.Y, clTemp.Z);
                gPoint pnt = m_vdDocument.ActiveLayOut.World2ViewMatrix.Transform(ctr);

                //-- set diverse view zoomings and offsets

                //
                // -- first if there is a auto zoom center function, check this
                if (m_bAutoZoomCenter)
                {
                    gPoint clCenter1 = new gPoint(m_clLadeLoeffel.ActualReferencePoint.X, m_clLadeLoeffel.ActualReferencePoint.Y, m_clLadeLoeffel.ActualReferencePoint.Z);
                    gPoint clCenter2 = m_vdDocument.ActiveLayOut.World2ViewMatrix.Transform(clCenter1);
                    
                    // dGrW is reused here as the view-space Y distance between that centre and the
                    // bucket.
                    dGrW = (pnt.y - clCenter2.y);

                    double dLZoom_X = m_vdDocument.ActiveLayOut.ViewSize * 0.5;
                    double dLZoom_Y = dLZoom_X;
                    double dLZoom_Faktor = dLZoom_X;

                    if (m_vdDocument.ActiveLayOut.DisplayWidth > m_vdDocument.ActiveLayOut.DisplayHeight)
                    {
                        dLZoom_X *= m_dRangeAutoZoom;
                        dLZoom_Faktor *= (double)m_vdDocument.ActiveLayOut.DisplayWidth / (double)m_vdDocument.ActiveLayOut.DisplayHeight;
                        dLZoom_Faktor -= (dLZoom_Y - dLZoom_X);
                    }
                    else
                    {
                        dLZoom_Faktor *= m_dRangeAutoZoom;
                        dLZoom_X *= (double)m_vdDocument.ActiveLayOut.DisplayHeight / (double)m_vdDocument.ActiveLayOut.DisplayWidth;
                        dLZoom_X -= (m_vdDocument.ActiveLayOut.ViewSize - dLZoom_Faktor);
                    }
                    

                    if (Math.Abs(dGrW) > dLZoom_X)
                    {
          
                        // When the bucket leaves the limit, the internal offset moves by 2 units
                        // per call against the sign of the distance, and the centre is recomputed.
                        // Large jumps therefore take several calls to catch up. ChangeToView
                        // resets the offset to 0.
                        m_dInternalTopForwardOffsetY -= (2*Math.Sign(dGrW));
                        clTemp.Set(AktBasisPkt_Drehkreuz);
 
                        dGrW = m_vdDocument.ViewSize;
                        clTemp.AddOffset2D_RiWklGrad(90.0 - dParRotation, (dGrW * 0.5) + m_dInternalTopForwardOffsetY - m_dTopForwardOffsetY);

                        //-- Convert new Point3d in Point3
                        ctr = new gPoint(clTemp.X, clTemp.Y, clTemp.Z);
                        pnt = m_vdDocument.ActiveLayOut.World2ViewMatrix.Transform(ctr);
                    }
                }

                // The view centre is set to the view-space point pnt, computed from the world
                // centre through World2ViewMatrix.
                m_vdDocument.ViewCenter = pnt;
                m_vdDocument.Redraw(true);
            }
            else 
            {
                // Side views: a view matrix is built at the base point whose X axis lies along the
                // rotation and whose Y axis is world Z. Lengthwise subtracts a quarter turn, so
                // its horizontal runs across the rotation direction.
                dRotation = aldenorGeo.Angle2Rad(dParRotation, UnitAngles);
                if (eAktView == eView.Lengthwise) dRotation -= Math.PI / 2.0;

                aldenor.GEO.Point3D clAkt_BasPnt_DK = new aldenor.GEO.Point3D(AktBasisPkt_Drehkreuz);

                clCenter.SetValue(clAkt_BasPnt_DK.X, clAkt_BasPnt_DK.Y, clAkt_BasPnt_DK.Z);
                clXDir.SetValue(clAkt_BasPnt_DK.X + 10 * Math.Cos(dRotation), clAkt_BasPnt_DK.Y + 10 * Math.Sin(dRotation), clAkt_BasPnt_DK.Z);
                clYDir.SetValue(clAkt_BasPnt_DK.X, clAkt_BasPnt_DK.Y, clAkt_BasPnt_DK.Z + 10);
                m_vdDocument.World2ViewMatrix.SetFrom(clCenter, new VectorDraw.Geometry.Vector(clCenter, clXDir), new VectorDraw.Geometry.Vector(clCenter, clYDir));

                // The rotation is recomputed from the original parameter, because the clip uses a
                // different angle than the matrix.
                dRotation = aldenorGeo.Angle2Rad(dParRotation, UnitAngles);
 
                // Crosswise adds a quarter turn and wraps past a full turn. Example: 300° is 5.236
                // rad, which becomes 6.807 and then 0.524.
                if (eAktView == eView.Crosswise)
                {
                    dRotation += (Math.PI / 2.0);
                    if (dRotation > (2.0 * Math.PI))
                        dRotation -= (2.0 * Math.PI);
                }
                //-- Wenn ich schneide zeige ich die Löffelspitze..
                if (eAktView == eView.Lengthwise)
                {
                    // set starting point in such a way that the bucket is in the middle
                    aldenor.GEO.Point3D clPos = new aldenor.GEO.Point3D(m_clLadeLoeffel.ActualMidPoint);
                    aldenorGeo.Rotate(clPos, clAkt_BasPnt_DK, -dRotation);
                    // The bucket centre is turned into the rotation frame, and dDelta is its
                    // distance from the base point. Example: dDelta 6 with front and back
                    // distances 1 clips from 7 to −5, so only a band around the bucket stays
                    // visible.
                    double dDelta = (clPos.X - clAkt_BasPnt_DK.X);

                    // set the clip depending on the bucketwidth
                    ClipView(clAkt_BasPnt_DK, dRotation, dDelta + m_dClipDistLoadingShovelFront, -(dDelta - m_dClipDistLoadingShovelBack), -1);
                }
                else
                {
                    // outherwise: Dont change the start of clipping 
                    ClipView(AktBasisPkt_Drehkreuz, dRotation, m_dClipDistLeft, m_dClipDistRight, -1);
                }

                // Other side views keep the general left and right clip distances around the base
                // point.
                m_vdDocument.Redraw(true);
            }
        }
 
        /// <summary>
        /// Same logic as the single view, but applied to one viewport of the split layout, chosen
        /// by nViewPortID. It does not redraw itself; SetView redraws once after all viewports.
        /// </summary>
        public void SetView_MultiView(double dParRotation, int nViewPortID)
        {
            gPoint clCenter = new gPoint();
            gPoint clXDir = new gPoint();
            gPoint clYDir = new gPoint();

            double dRotation = 0;

            // Each viewport has its own current view, taken from m_clViewStatus, rather than a
            // view passed in.
            eView eAktView_VP = m_clViewStatus.ViewStatusItem_CurrentView(nViewPortID);

            if (!m_clViewStatus.ViewIsOn(eView.Crosswise)) m_liSelectedFigures.DeleteOrientationLine(eView.Crosswise);
            if (!m_clViewStatus.ViewIsOn(eView.Lengthwise)) m_liSelectedFigures.DeleteOrientationLine(eView.Lengthwise);
            
            if (m_vdDocument.RenderMode != m_eRenderMode) m_vdDocument.RenderMode = m_eRenderMode;

            if (eAktView_VP == eView.Start_3D)
            {
            }
            else if (eAktView_VP == eView.Top)
            {
                ClipViewOff(nViewPortID);

                // The layout is cast to vdLayoutSplit, and the viewport is the entity at index
                // nViewPortID.
                vdLayoutSplit vdLay = (vdLayoutSplit)m_clViewStatus.GetMultiViewLayout(m_vdDocument);
                vdViewport vp = (vdViewport)vdLay.Entities[nViewPortID];
                //
                // -- first if there is a auto zoom center function, check this
                if (m_bAutoZoomCenter)
                {
                    double dDiffX = Math.Abs(vp.ViewCenter.x - m_clLadeLoeffel.ActualReferencePoint.X);
                    double dDiffY = Math.Abs(vp.ViewCenter.y - m_clLadeLoeffel.ActualReferencePoint.Y);

                    double dGrW = vp.ViewSize * 0.5;

                    double dLZoom_Y = dGrW;
                    double dLZoom_Faktor = dGrW;
                    // In the portrait branch the X limit is scaled by width/height times the
                    // range, and the Y limit only by the range.
                    if(vp.DisplayWidth > vp.DisplayHeight)
                    {
                        dLZoom_Y *= m_dRangeAutoZoom;
                        dLZoom_Faktor *= (double)vp.DisplayWidth / (double)vp.DisplayHeight;
                        dLZoom_Faktor -= (dGrW - dLZoom_Y);
                    }
                    else
                    {
                        dLZoom_Faktor *= ((double)vp.DisplayWidth / (double)vp.DisplayHeight) * m_dRangeAutoZoom;
                        dLZoom_Y *= m_dRangeAutoZoom;
                    }

                    if (dDiffX > dLZoom_Faktor || dDiffY > dLZoom_Y)
                    {
                        gPoint p = new gPoint(m_clLadeLoeffel.ActualReferencePoint.X, m_clLadeLoeffel.ActualReferencePoint.Y, vdLay.ActiveViewPort.ViewCenter.z);
                        vp.ViewCenter = p;
                    }
                }
                // After the offset is cleared, the viewport matrix is reset to identity, so the
                // viewport shows plain top view.
                vp.World2ViewMatrix.Offset.SetValue(0, 0, 0);
                vp.World2ViewMatrix.IdentityMatrix();
            }
            else if (eAktView_VP == eView.Top_Forward)
            {
                ClipViewOff(nViewPortID);

                aldenor.GEO.Point3D clTemp = new aldenor.GEO.Point3D(AktBasisPkt_Drehkreuz);
                VectorDraw.Geometry.Vector xDir = new VectorDraw.Geometry.Vector(aldenorGeo.Grad2Rad(90.0 - dParRotation));
                VectorDraw.Geometry.Vector yDir = new VectorDraw.Geometry.Vector(aldenorGeo.Grad2Rad(180.0 - dParRotation));

                // The same viewport lookup is used for the forward view; the rotated axes are
                // written to that viewport's matrix only.
                vdLayoutSplit vdLay = (vdLayoutSplit)m_clViewStatus.GetMultiViewLayout(m_vdDocument);
                vdViewport vp = (vdViewport)vdLay.Entities[nViewPortID];
                vp.World2ViewMatrix.Xdir = xDir;
                vp.World2ViewMatrix.Ydir = yDir;

                gPoint p = vp.ViewCenter;
                double dGrW = vp.ViewSize;

                clTemp.AddOffset2D_RiWklGrad(90.0 - dParRotation, (dGrW * 0.5) + m_dInternalTopForwardOffsetY - m_dTopForwardOffsetY);

                //-- Convert Point3d in Point3
                gPoint ctr = new gPoint(clTemp.X, clTemp.Y, clTemp.Z);
                gPoint pnt = vp.World2ViewMatrix.Transform(ctr);


                //-- set diverse view zoomings and offsets

                //
                // -- first if there is a auto zoom center function, check this
                if (m_bAutoZoomCenter)
                {
                    gPoint clCenter1 = new gPoint(m_clLadeLoeffel.ActualReferencePoint.X, m_clLadeLoeffel.ActualReferencePoint.Y, m_clLadeLoeffel.ActualReferencePoint.Z);
                    gPoint clCenter2 = vp.World2ViewMatrix.Transform(clCenter1);

                    dGrW = (pnt.y - clCenter2.y);
                    double dLZoom_X = vp.ViewSize * 0.5;
                    double dLZoom_Y = dLZoom_X;
                    double dLZoom_Faktor = dLZoom_X;

                    if (vp.DisplayWidth > vp.DisplayHeight)
                    {
                        dLZoom_X *= m_dRangeAutoZoom;
                        dLZoom_Faktor *= (double)vp.DisplayWidth / (double)vp.DisplayHeight;
                        dLZoom_Faktor -= (dLZoom_Y - dLZoom_X);
                    }
                    else
                    {
                        dLZoom_Faktor *= (double)vp.DisplayWidth / (double)vp.DisplayHeight * m_dRangeAutoZoom;
                        dLZoom_X *= m_dRangeAutoZoom;
                    }

                    if (Math.Abs(dGrW) > dLZoom_X)
                    {
                        m_dInternalTopForwardOffsetY -= (2 * Math.Sign(dGrW));
                        clTemp.Set(AktBasisPkt_Drehkreuz);

                        dGrW = vp.ViewSize;
                        clTemp.AddOffset2D_RiWklGrad(90.0 - dParRotation, (dGrW * 0.5) + m_dInternalTopForwardOffsetY - m_dTopForwardOffsetY);

                        //-- Convert new Point3d in Point3
                        ctr = new gPoint(clTemp.X, clTemp.Y, clTemp.Z);
                        pnt = vp.World2ViewMatrix.Transform(ctr);
                    }
                }
 
                // Only this viewport's centre moves; other viewports are not touched.
                vp.ViewCenter = pnt;
            }
            else
            {
                dRotation = aldenorGeo.Angle2Rad(dParRotation, UnitAngles);
                if (eAktView_VP == eView.Lengthwise) dRotation -= Math.PI / 2.0;

                aldenor.GEO.Point3D clAkt_BasPnt_DK = new aldenor.GEO.Point3D(AktBasisPkt_Drehkreuz);

                clCenter.SetValue(clAkt_BasPnt_DK.X, clAkt_BasPnt_DK.Y, clAkt_BasPnt_DK.Z);
                clXDir.SetValue(clAkt_BasPnt_DK.X + 10 * Math.Cos(dRotation), clAkt_BasPnt_DK.Y + 10 * Math.Sin(dRotation), clAkt_BasPnt_DK.Z);
                clYDir.SetValue(clAkt_BasPnt_DK.X, clAkt_BasPnt_DK.Y, clAkt_BasPnt_DK.Z + 10);

                // The side-view matrix built from the base point is written to this viewport
                // alone.
                vdLayoutSplit vdLay = (vdLayoutSplit)m_clViewStatus.GetMultiViewLayout(m_vdDocument);
                vdViewport vp = (vdViewport)vdLay.Entities[nViewPortID];

                vp.World2ViewMatrix.SetFrom(clCenter, new VectorDraw.Geometry.Vector(clCenter, clXDir), new VectorDraw.Geometry.Vector(clCenter, clYDir));

                dRotation = aldenorGeo.Angle2Rad(dParRotation, UnitAngles);

                if (eAktView_VP == eView.Crosswise)
                {
                    dRotation += (Math.PI / 2.0);
                    if (dRotation > (2.0 * Math.PI))
                        dRotation -= (2.0 * Math.PI);
                }
                //-- Wenn ich schneide zeige ich die Löffelspitze..
                if (eAktView_VP == eView.Lengthwise)
                {
                    // set starting point in such a way that the bucket is in the middle
                    aldenor.GEO.Point3D clPos = new aldenor.GEO.Point3D(m_clLadeLoeffel.ActualMidPoint);
                    aldenorGeo.Rotate(clPos, clAkt_BasPnt_DK, -dRotation);
                    // Same clip band as the single view, but applied to the given viewport.
                    double dDelta = (clPos.X - clAkt_BasPnt_DK.X);

                    // set the clip depending on the bucketwidth
                    ClipView(clAkt_BasPnt_DK, dRotation, dDelta + m_dClipDistLoadingShovelFront, -(dDelta - m_dClipDistLoadingShovelBack),nViewPortID);
                }
                else
                {
                    // outherwise: Dont change the start of clipping 
                    ClipView(AktBasisPkt_Drehkreuz, dRotation, m_dClipDistLeft, m_dClipDistRight, nViewPortID);
                }
            }
        }

        /// <summary>
        /// Set time variable objects to new rotation inclination and set views
        /// Handles single and double view ports
        /// </summary>
        /// <param name="dParRotation"></param>
        /// <param name="eAktView"></param>
        public override void SetView(double dParRotation, eView eAktView)
        {
            // A split layout updates each of the m_nCountViews viewports by index; otherwise only
            // the single view is set. Layer states for all views are refreshed afterwards.
            if ((m_vdDocument.ActiveLayOut is vdLayoutSplit))
            {
                for(int i = 0; i < m_clViewStatus.m_nCountViews; i++)
                    SetView_MultiView(dParRotation, i);
            }
            else
            {
                SetView_SingleView(dParRotation, eAktView);
            }

            // hide some layer
            m_clViewStatus.UpdateLayerStatusOfAllViews(m_vdDocument, eAktView);
            
            // One redraw covers all viewports updated above.
            m_vdDocument.Redraw(true);
        }
        /// <summary>
        /// Switches the view through the base class, using the base point as centre. Any exception
        /// is swallowed, and m_eAktView is then set to the requested view.
        /// </summary>
        public override eView ChangeToView(eView _eNewView, int nCurrentViewPortID, double dRotation, CL_VdView clOldView, bool bDGM_On)
        {
            eView eNewView = _eNewView;
            try
            {
                eNewView = ChangeToView(_eNewView, nCurrentViewPortID, AktBasisPkt_Drehkreuz, dRotation, clOldView, bDGM_On);

                // Entering Top_Forward restarts the internal forward offset that SetView grows
                // step by step.
                if (_eNewView == eView.Top_Forward) m_dInternalTopForwardOffsetY =0;
                
                DrawSchnitt(dRotation, _eNewView);
                //--- Refresh view
                m_vdDocument.Redraw(true);
            }
            catch { }

            m_eAktView = eNewView;
            return eNewView;
        }

        /// <summary>
        /// Sets per-view layer freezing on top of the base class defaults. The base unit layer is
        /// hidden only in Lengthwise, and the Bucket3 layer is shown only in Lengthwise.
        /// </summary>
        public override void InitializeInternalLayerStatusToViews()
        {
            base.InitializeInternalLayerStatusToViews();

            FreezeLayer(m_vdDocument, eView.Top, ePilotLayer.GalvoNix, false);
            FreezeLayer(m_vdDocument, eView.Start_3D, ePilotLayer.GalvoNix, false);
            FreezeLayer(m_vdDocument, eView.Top_Forward, ePilotLayer.GalvoNix, false);
            FreezeLayer(m_vdDocument, eView.Crosswise, ePilotLayer.GalvoNix, false);
            FreezeLayer(m_vdDocument, eView.Lengthwise, ePilotLayer.GalvoNix, false);

            FreezeLayer(m_vdDocument, eView.Top, ePilotLayer.GalvoNix_BaseUnit, false);
            FreezeLayer(m_vdDocument, eView.Start_3D, ePilotLayer.GalvoNix_BaseUnit, false);
            FreezeLayer(m_vdDocument, eView.Top_Forward, ePilotLayer.GalvoNix_BaseUnit, false);
            FreezeLayer(m_vdDocument, eView.Crosswise, ePilotLayer.GalvoNix_BaseUnit, false);
            // Freezing the base unit in the Lengthwise view leaves only the parts cut by the clip
            // band around the bucket visible.
            FreezeLayer(m_vdDocument, eView.Lengthwise, ePilotLayer.GalvoNix_BaseUnit, true);

            FreezeLayer(m_vdDocument, eView.Top, ePilotLayer.GalvoNix_Equipment, false);
            FreezeLayer(m_vdDocument, eView.Start_3D, ePilotLayer.GalvoNix_Equipment, false);
            FreezeLayer(m_vdDocument, eView.Top_Forward, ePilotLayer.GalvoNix_Equipment, false);
            FreezeLayer(m_vdDocument, eView.Crosswise, ePilotLayer.GalvoNix_Equipment, false);
            FreezeLayer(m_vdDocument, eView.Lengthwise, ePilotLayer.GalvoNix_Equipment, false);

            FreezeLayer(m_vdDocument, eView.Top, ePilotLayer.GalvoNix_Bucket2, false);
            FreezeLayer(m_vdDocument, eView.Start_3D, ePilotLayer.GalvoNix_Bucket2, false);
            FreezeLayer(m_vdDocument, eView.Top_Forward, ePilotLayer.GalvoNix_Bucket2, false);
            FreezeLayer(m_vdDocument, eView.Crosswise, ePilotLayer.GalvoNix_Bucket2, false);
            FreezeLayer(m_vdDocument, eView.Lengthwise, ePilotLayer.GalvoNix_Bucket2, false);

            // Bucket3 is frozen in every view except Lengthwise, the opposite pattern to the base
            // unit.
            FreezeLayer(m_vdDocument, eView.Top, ePilotLayer.GalvoNix_Bucket3, true);
            FreezeLayer(m_vdDocument, eView.Start_3D, ePilotLayer.GalvoNix_Bucket3, true);
            FreezeLayer(m_vdDocument, eView.Top_Forward, ePilotLayer.GalvoNix_Bucket3, true);
            FreezeLayer(m_vdDocument, eView.Crosswise, ePilotLayer.GalvoNix_Bucket3, true);
            FreezeLayer(m_vdDocument, eView.Lengthwise, ePilotLayer.GalvoNix_Bucket3, false);
        }

        /// <summary>
        /// Only the Start_3D view is zoomed; any other view returns without change. The zoom
        /// centres on the base point.
        /// </summary>
        public override void ZoomCenter3D(eView eNewView)
        {
            if (eNewView != eView.Start_3D)
                return;

            ZoomCenter3D(eNewView, AktBasisPkt_Drehkreuz);
        }

    	#endregion


        /// <summary>
        /// Inserts a point at the bucket's current reference point, using the given file, scale and
        /// layer.
        /// </summary>
        public aldenor.GEO.Point3D InsertPoint(string csFilename, double dScale, string csLayer)
        {
            return InsertPoint(csFilename, m_clLadeLoeffel.ActualReferencePoint, dScale, csLayer);
        }

        /// <summary>
        /// Adds the bucket's current reference point to the line.
        /// </summary>
        public override aldenor.GEO.Point3D AddPointToLine()
        {
            return AddPointToLine(m_clLadeLoeffel.ActualReferencePoint);
        }

        /// <summary>
        /// Writes every public read/write property not marked XmlIgnore as XML. Returns false on an
        /// empty name or on any exception, which is logged together with one inner message.
        /// </summary>
        public bool SerializeXML(string strFileName)
        {
            bool bOk = false;
            if (string.IsNullOrEmpty(strFileName))
                return bOk;

            System.IO.TextWriter objStreamWriter = null;
            try
            {
                // Originaldatei erzeugen
                objStreamWriter = new System.IO.StreamWriter(strFileName);

                // Objekt serialisieren und in Textdatei schreiben
                System.Xml.Serialization.XmlSerializer objXmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(Cl_Loader));
                // Serializing this instance records the current geometry settings, boom and bucket
                // objects and calibrations; runtime positions marked XmlIgnore are left out.
                objXmlSerializer.Serialize(objStreamWriter, this);
                

                bOk = true;
            }
            catch (System.Exception excErr)
            {
                string csEx = excErr.Message;
                if (excErr.InnerException != null)
                {
                    csEx += "\n" + excErr.InnerException.Message;
                }
                obmeno.Util.Logger.writeToLogFile("ExcavatorLib: " + "Exception in Cl_Bagger.SerializeXML : " + csEx);
            }
            finally
            {
                // The writer is closed in finally, so a failed serialization still releases the
                // file.
                if (objStreamWriter != null)
                    objStreamWriter.Close();
            }
            return bOk;
        }

        /// <summary>
        /// Reads a Cl_Loader from XML. Returns null for an empty name, a missing or unreadable
        /// file, or invalid content; each error and its whole inner-exception chain is logged.
        /// </summary>
        public static Cl_Loader DeserializeXML(string strFileName)
        {
            Cl_Loader clExcavator = null;

            if (string.IsNullOrEmpty(strFileName))
            {
                clExcavator = null;
                return clExcavator;
            }


            try
            {
                // Objekt aus Datei mit Werten füllen
                System.Xml.Serialization.XmlSerializer objXmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(Cl_Loader));
                // Opening the stream sits in the outer try, so a missing file ends in the outer
                // handler.
                System.IO.FileStream objFileStream = new System.IO.FileStream(strFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                try
                {
                    // Deserialisieren
                    clExcavator = (Cl_Loader)objXmlSerializer.Deserialize(objFileStream);
                    objFileStream.Close();
                    // The boom's angle calibration is recomputed after loading, because the
                    // serializer only restores its stored values.
                    clExcavator.Ausleger1.m_clWklCalibration.Calculate();
                    return clExcavator;
                }
                catch (System.Exception excErr)
                {
                    obmeno.Util.Logger.writeToLogFile("ExcavatorLib: " + "Inner Exception in Cl_Bagger-Deserialisierung \r\n" + excErr.Message);

                    // Inner messages are logged one per line until the chain ends.
                    System.Exception excInn = excErr.InnerException;
                    while (excInn != null)
                    {
                        obmeno.Util.Logger.writeToLogFile("ExcavatorLib: " + excInn.Message);
                        excInn = excInn.InnerException;
                    }

                    if (objFileStream != null)
                        objFileStream.Close();

                    clExcavator = null;
                    return clExcavator;
                }
            }
            catch (System.Exception excErr)
            {
                // The outer handler covers errors from creating the serializer or opening the
                // file; no stream needs closing there.
                obmeno.Util.Logger.writeToLogFile("ExcavatorLib: " + "Outer Exception in Cl_Bagger-Deserialisierung \r\n" + excErr.Message);

                System.Exception excInn = excErr.InnerException;
                while (excInn != null)
                {
                    obmeno.Util.Logger.writeToLogFile("ExcavatorLib: " + excInn.Message);
                    excInn = excInn.InnerException;
                }

                clExcavator = null;
                return clExcavator;
            }
        }


    }
}
