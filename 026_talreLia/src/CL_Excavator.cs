/*
 * Holds the geometry of a machine with up to three boom segments, a stick and one attached tool,
 * turns each set of sensor readings into world positions for every joint, and draws the result
 * with VectorDraw. DataChanged passes the carriage tilts through Calculate_OberwagenEbene to build
 * a tilted plane. It then chains the segments, the stick and the active tool through their
 * SetPosition calls, turns everything about the swing axis and by the heading, and shifts it so
 * the computed GPS point lands on the measured one. Draw reads those stored positions and angles,
 * reinserts the blocks and rotates them into place, then refreshes markers, section lines and the
 * camera through SetView. Initialize_VD must run before any drawing call, and DataChanged before
 * Draw, because drawing only reads what DataChanged left in the shared fields; SerializeXML and
 * DeserializeXML store the configuration and recompute calibrations on load.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using obmeno;
using aldenor.GEO;
using aldenor.VDRAW;
using aldenor.Matrix;
using aldenor.aldenorDGM_VD;
using VectorDraw.Geometry;
using VectorDraw.Professional.Command;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdCollections;

namespace talreLia
{
    /// <summary>
    /// Holds both configuration (offsets, segment dimensions, calibrations, block files) and
    /// per-update results (world points, angles, VectorDraw handles). The results are only
    /// meaningful after DataChanged has run, and the handles only after a Draw. Members from
    /// CL_BaseMachine such as m_vdDocument, m_eUnitAngles, m_clGPS_Position and the view and
    /// section settings are used throughout.
    /// </summary>
    public class Cl_Excavator : CL_BaseMachine
    {
        #region internal variables
        internal aldenor.GEO.Point3D m_clBasePnt_Drehkreuz;
        /// <summary>
        /// Offset from the base point to the GPS point in the frame of the tilted plane.
        /// DataChanged and GpsPosition_Simulation map it through m_clOberwagenEbene.GetPoint, so it
        /// is given in the machine frame before heading rotation and tilt.
        /// </summary>
        internal aldenor.GEO.Point3D m_clDistBasePnt2GPS;

        /// <summary>
        /// Default 2.5 from Initialize; passed to BlockInsert_HDL whenever the carriage blocks are
        /// inserted.
        /// </summary>
        internal double m_dWidth;
        /// <summary>
        /// Subtracted from the pivot height before the point is handed to m_clPram in DataChanged;
        /// Insert_Oberwagen also passes it to BlockInsert_HDL for the Raupe block.
        /// </summary>
        internal double m_dBasePntHoehe;

        /// <summary>
        /// Computed GPS point. Near the end of DataChanged it is shifted by the difference to the
        /// measured m_clGPS_Position, so after a successful update it equals the measured point;
        /// before that step it holds the plane-frame result.
        /// </summary>
        internal aldenor.GEO.Point3D m_clAktGPS_Position;
        /// <summary>
        /// World position of the pivot. DataChanged assigns new objects to this field, so a
        /// reference taken earlier through the getter does not follow later updates, while the
        /// setters copy into the current object.
        /// </summary>
        internal aldenor.GEO.Point3D m_clAktBasePnt_Drehkreuz;
        /// <summary>
        /// Root of the boom on the swing axis, in the tilted plane frame before heading rotation
        /// and the final shift. It is the center of the swing rotation in DataChanged and is
        /// replaced by a new object on each update.
        /// </summary>
        internal aldenor.GEO.Point3D m_clAktBasePnt_Ausleger0;
        /// <summary>
        /// Starts each update as a copy of m_clAktBasePnt_Ausleger0 and then receives the same
        /// heading rotation and shift as the joints, so it ends in world coordinates. The side
        /// views use it as camera origin when m_bMitSchwenkausleger is set.
        /// </summary>
        internal aldenor.GEO.Point3D m_clSchwenkauslegerAchspunkt;

        /// <summary>
        /// Heading exactly as received by DataChanged, in m_eUnitAngles units; it drives the Z
        /// rotation of every computed point and every drawn part.
        /// </summary>
        internal double m_dOberwagenRichtung;
        /// <summary>
        /// Tilt values after the X and Y calibrations, written by Calculate_OberwagenEbene.
        /// GpsPosition_Simulation calls that method too, so a simulation overwrites them with
        /// simulated values.
        /// </summary>
        internal double m_dOberwagenNeigung_X;
        internal double m_dOberwagenNeigung_Y;
        /// <summary>
        /// Swing angle after m_clCalibrationSchwenkausleger.NormalizedAngle. A value of exactly 0.0
        /// skips the swing rotation both in DataChanged and in the draw methods.
        /// </summary>
        internal double m_dRotationSchwenkausleger;

        /// <summary>
        /// Plane-frame offset from the base point to the swing axis. m_clDistOffset2Ausleger is
        /// added on top only when m_bMitSchwenkausleger is set, and the sum in
        /// m_clDistBasePnt2AuslegerAndOffset is rebuilt on every update to give the root of the
        /// first segment.
        /// </summary>
        internal aldenor.GEO.Point3D m_clDistBasePnt2Ausleger;
        internal aldenor.GEO.Point3D m_clDistOffset2Ausleger;
        internal aldenor.GEO.Point3D m_clDistBasePnt2AuslegerAndOffset;

        /// <summary>
        /// Chooses which tool object m_clEquipment aliases: Bucket means m_clLoeffel, Cube and
        /// Cylinder mean m_clFreeEquipment.
        /// </summary>
        internal eEquipmentType m_eEquipmentType = eEquipmentType.Bucket;

        /// <summary>
        /// Calibrations that turn raw tilt readings into the values stored in m_dOberwagenNeigung_X
        /// and m_dOberwagenNeigung_Y.
        /// </summary>
        internal Cl_AngleCalibrationUpperCarriage m_clCalibrationOberwagenNeigung_X = new Cl_AngleCalibrationUpperCarriage();
        internal Cl_AngleCalibrationUpperCarriage m_clCalibrationOberwagenNeigung_Y = new Cl_AngleCalibrationUpperCarriage();

        /// <summary>
        /// Turns the raw swing reading into m_dRotationSchwenkausleger.
        /// </summary>
        internal Cl_AngleCalibration_Schwenkausleger m_clCalibrationSchwenkausleger = new Cl_AngleCalibration_Schwenkausleger();

        /* Gibt es einen Schwenkausleger? */
        internal bool m_bMitSchwenkausleger = false;

        /* Anzahl Ausleger */
        internal int m_nCountAusleger = 1;
        /// <summary>
        /// Segments of the chain. Only the first m_nCountAusleger of them are positioned, drawn and
        /// calibrated. m_clStiel is always handled and starts at the end of the last active
        /// segment.
        /// </summary>
        internal Cl_Boom m_clAusleger1 = new Cl_Boom();
        internal Cl_Boom m_clAusleger2 = new Cl_Boom();
        internal Cl_Boom m_clAusleger3 = new Cl_Boom();
        internal Cl_Boom m_clStiel = new Cl_Boom();

        /// <summary>
        /// The two tool objects. Only the one named by m_eEquipmentType is positioned and drawn;
        /// the other keeps its previous state.
        /// </summary>
        internal Cl_Bucket m_clLoeffel = new Cl_Bucket();

        internal Cl_FreeEquipment m_clFreeEquipment = new Cl_FreeEquipment();
        /// <summary>
        /// Alias of m_clLoeffel or m_clFreeEquipment. The constructor, Initialize(int,
        /// eEquipmentType) and the Loeffel and FreeEquipment setters keep it matching
        /// m_eEquipmentType, and every shared code path reaches the tool through it.
        /// </summary>
        internal Cl_EquipmentBase_QuickHitch_TiltRotator m_clEquipment = new Cl_EquipmentBase_QuickHitch_TiltRotator();

        /// <summary>
        /// Optional companion object. When set, DataChanged passes it the pivot at ground height,
        /// and Draw_V1 and Draw_V2 draw it first.
        /// </summary>
        internal Cl_Pram m_clPram = null;

        /// <summary>
        /// Plane fitted through the three tilted points. Its GetPoint maps plane-frame offsets such
        /// as m_clDistBasePnt2GPS into the tilted frame, which is not yet turned by the heading.
        /// </summary>
        internal Ebene m_clOberwagenEbene = new Ebene();
        /// <summary>
        /// Three target points copied from m_clOberwagenTrans for Ebene.Calculate_3Points.
        /// Initialize appends three entries per call; only indices 0 to 2 are ever read.
        /// </summary>
        internal List<Point3D> m_liZielPkt = new List<Point3D>();
        /// <summary>
        /// Holds the three point pairs created in Initialize plus the 3D transformation set from
        /// the plane. Draw reads its m_dRotationsWinkel_X and m_dRotationsWinkel_Y to tilt the
        /// drawn carriage.
        /// </summary>
        internal aldenorTransformation m_clOberwagenTrans = new aldenorTransformation();
        /// <summary>
        /// Last point pair created by Initialize; the list inside m_clOberwagenTrans holds all of
        /// them.
        /// </summary>
        internal aldenorPointTransform m_clTransPoint = null;

        internal bool m_bShowTransData = true;		// Transformationsdaten (Oberwagenneigungswerte) im Zeichenfenster anzeigen?

        /// <summary>
        /// Scratch 3x3 matrix reused by DataChanged, first for the swing rotation and then for the
        /// heading, so its contents only mean something inside that method.
        /// </summary>
        internal aldenor.Matrix.CL_aldenorMatrix m_clZRotationMatrix = new aldenor.Matrix.CL_aldenorMatrix(3, 3);

        /// <summary>
        /// Handles and entity groups of the inserted blocks. Each Update_ method erases its group
        /// and reinserts the block, so a handle always refers to the latest insert.
        /// </summary>
        internal vdHandle m_vdHDL_Oberwagen1 = null;
        internal vdHandle m_vdHDL_RaupeSolo1 = null;
        internal vdHandle m_vdHDL_KabineSolo1 = null;
        internal vdHandle m_vdHDL_OberwagenSolo1 = null;
        internal vdHandle m_vdHDL_Ausleger1 = null;
        internal VectorDraw.Geometry.Matrix m_vdMat_Ausleger1 = null;
        internal vdInsert m_vdInsert_Ausleger1 = null;
        internal vdHandle m_vdHDL_Ausleger2 = null;
        internal vdHandle m_vdHDL_Ausleger3 = null;
        internal vdHandle m_vdHDL_Stiel = null;
        internal vdEntities m_vdEnts_Oberwagen1 = null;
        internal vdEntities m_vdEnts_Ausleger1 = null;
        internal vdEntities m_vdEnts_Ausleger2 = null;
        internal vdEntities m_vdEnts_Ausleger3 = null;
        internal vdEntities m_vdEnts_Stiel = null;

        /// <summary>
        /// Last positions at which the marker spheres were placed; the next draw moves each sphere
        /// by the difference instead of creating it again.
        /// </summary>
        internal Point3D m_clLastBucketRefPoint = null;
        internal Point3D m_clLastBasePointPosition = null;
        internal Point3D m_clLastGpsPointPosition = null;

        /// <summary>
        /// Extra clip distance behind and in front of the tool in the Lengthwise side view, used by
        /// SetView_SingleView and SetView_MultiView.
        /// </summary>
        internal double m_dClipDistBucketBack = 1.0;
        internal double m_dClipDistBucketFront = 1.0;

        /// <summary>
        /// Block file paths stored by Initialize_VD. The Wechsler, Rect and tilt-rotator paths are
        /// derived from m_csBlockLoeffel there, and DeleteMe removes the block definitions by these
        /// names.
        /// </summary>
        internal string m_csBlockOberwagen = string.Empty;
        internal string m_csBlockRaupeSolo = string.Empty;
        internal string m_csBlockKabineSolo = string.Empty;
        internal string m_csBlockOberwagenSolo = string.Empty;
        internal string m_csBlockAusleger1 = string.Empty;
        internal string m_csBlockAusleger2 = string.Empty;
        internal string m_csBlockAusleger3 = string.Empty;
        internal string m_csBlockStiel = string.Empty;
        internal string m_csBlockLoeffel = string.Empty;
        internal string m_csBlockLoeffelWechsler = string.Empty;
        internal string m_csBlockLoeffelRect = string.Empty;
        internal string m_csBlockTiltRotator1 = string.Empty;
        internal string m_csBlockTiltRotator2 = string.Empty;

        /// <summary>
        /// Layer names for the machine, for the tool layers handed to the tool object in
        /// Initialize_VD, and for the reference-point sphere.
        /// </summary>
        internal string m_csLayerExcavator = "GalvoNix_1";
        internal string m_csLayerBucket = "GalvoNix_2";
        internal string m_csLayerBucket2 = "GalvoNix_2A";
        internal string m_csLayerBucket3 = "GalvoNix_2B";
        internal string m_csLayerBucketRefPoint = "GalvoNix_2refPnt";

        /// <summary>
        /// Default and current tool color. Setting BucketCurrentColor to Color.Empty falls back to
        /// the default, and Update_Equipment and Draw_V1 pass the current one to the tool's Update.
        /// </summary>
        internal Color m_clBucketDefaultColor = System.Drawing.Color.FromArgb(91, 91, 91);
        internal Color m_clBucketCurrentColor = System.Drawing.Color.FromArgb(91, 91, 91);

        /// <summary>
        /// When set, DataChanged writes height differences between GPS point, pivot and first
        /// segment root to the log file on each update.
        /// </summary>
        internal bool m_bTraceOn = false;		// Logging Drehkreuzposition mit Ausleger-Position1?

        internal bool m_bOberwagenneigungenNull = false;
        #endregion

        /// <summary>
        /// Aliases the bucket first, then runs Initialize(1, Bucket), which sets the same alias
        /// again and loads the one-segment defaults. XmlSerializer also runs this constructor
        /// before it applies stored values.
        /// </summary>
        public Cl_Excavator()
            : base()
        {
            m_clEquipment = m_clLoeffel;
            Initialize(1, eEquipmentType.Bucket);
        }

        #region public attributes
        /// <summary>
        /// Reports the flag of whichever tool is active; an equipment type outside the three
        /// handled ones gives false. WithTiltrotator below uses the same dispatch.
        /// </summary>
        public override bool WithQuickHitch
        {
            get
            {
                switch (this.m_eEquipmentType)
                {
                    case eEquipmentType.Bucket:
                        return m_clLoeffel.Dimensions.WithQuickHitch;
                    case eEquipmentType.Cube:
                    case eEquipmentType.Cylinder:
                        return this.m_clFreeEquipment.Dimensions.WithQuickHitch;
                    default:
                        return false;
                }
            }
        }

        public override bool WithTiltrotator
        {
            get
            {
                switch (this.m_eEquipmentType)
                {
                    case eEquipmentType.Bucket:
                        return m_clLoeffel.Dimensions.WithTiltrotator;
                    case eEquipmentType.Cube:
                    case eEquipmentType.Cylinder:
                        return this.m_clFreeEquipment.Dimensions.WithTiltrotator;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Assigning null first calls Delete_Pram on an existing instance so its drawing is
        /// removed. Assigning a non-null value only swaps the reference.
        /// </summary>
        public Cl_Pram Pram
        {
            get
            {
                return m_clPram;
            }
            set
            {
                if (value == null)
                {
                    if (m_clPram != null)
                    {
                        m_clPram.Delete_Pram();
                        m_clPram = null;
                    }
                }
                m_clPram = value;
            }
        }

        /// <summary>
        /// Reads and writes the pick size of m_vdDocument, so it needs Initialize_VD to have set
        /// the document.
        /// </summary>
        public int PickSize
        {
            get
            {
                return this.m_vdDocument.GlobalRenderProperties.PickSize;
            }
            set
            {
                this.m_vdDocument.GlobalRenderProperties.PickSize = value;
            }
        }

        public bool MitSchwenkausleger
        {
            get
            {
                return m_bMitSchwenkausleger;
            }
            set
            {
                m_bMitSchwenkausleger = value;
            }
        }

        /// <summary>
        /// Changing the count here does not reload segment dimensions; Initialize(int) does that
        /// for a given count.
        /// </summary>
        public int AnzahlAusleger
        {
            get
            {
                return m_nCountAusleger;
            }
            set
            {
                m_nCountAusleger = value;
            }
        }

        /// <summary>
        /// True for counts above 1; MitAusleger3 below is true for counts above 2.
        /// </summary>
        public bool MitAusleger2
        {
            get
            {
                return m_nCountAusleger > 1 ? true : false;
            }
        }

        public bool MitAusleger3
        {
            get
            {
                return m_nCountAusleger > 2 ? true : false;
            }
        }

        /// <summary>
        /// Same field as AktBasisPkt_Drehkreuz. The setter copies coordinates into the existing
        /// object, while DataChanged replaces the object. Marked XmlIgnore because it is recomputed
        /// on every update.
        /// </summary>
        [XmlIgnoreAttribute]
        public override aldenor.GEO.Point3D AktBasisPkt
        {
            get
            {
                return this.m_clAktBasePnt_Drehkreuz;
            }
            set
            {
                this.m_clAktBasePnt_Drehkreuz.Set(value);
            }
        }

        [XmlIgnoreAttribute]
        public aldenor.GEO.Point3D AktBasisPkt_Drehkreuz
        {
            get
            {
                return this.m_clAktBasePnt_Drehkreuz;
            }
            set
            {
                this.m_clAktBasePnt_Drehkreuz.Set(value);
            }
        }

        [XmlIgnoreAttribute]
        public aldenor.GEO.Point3D AktGPS_Position
        {
            get
            {
                return this.m_clAktGPS_Position;
            }
            set
            {
                this.m_clAktGPS_Position.Set(value);
            }
        }

        /// <summary>
        /// Configuration offsets without XmlIgnore, so they are written to the XML file; the
        /// setters copy into the objects created by Initialize.
        /// </summary>
        public aldenor.GEO.Point3D DistBasePnt2GPS
        {
            get
            {
                return this.m_clDistBasePnt2GPS;
            }
            set
            {
                this.m_clDistBasePnt2GPS.Set(value);
            }
        }

        public aldenor.GEO.Point3D DistBasePnt2Ausleger
        {
            get
            {
                return this.m_clDistBasePnt2Ausleger;
            }
            set
            {
                this.m_clDistBasePnt2Ausleger.Set(value);
            }
        }

        public aldenor.GEO.Point3D DistOffset2Ausleger
        {
            get
            {
                return this.m_clDistOffset2Ausleger;
            }
            set
            {
                this.m_clDistOffset2Ausleger.Set(value);
            }
        }

        public double BasePntHoehe
        {
            get
            {
                return this.m_dBasePntHoehe;
            }
            set
            {
                m_dBasePntHoehe = value;
            }
        }

        public double Width
        {
            get
            {
                return this.m_dWidth;
            }
            set
            {
                this.m_dWidth = value;
            }
        }

        /// <summary>
        /// The segment objects can be replaced wholesale through these setters, which is how
        /// XmlSerializer restores them when loading.
        /// </summary>
        public Cl_Boom Ausleger1
        {
            get
            {
                return m_clAusleger1;
            }
            set { m_clAusleger1 = value; }
        }

        public Cl_Boom Ausleger2
        {
            get
            {
                return m_clAusleger2;
            }
            set { m_clAusleger2 = value; }
        }

        public Cl_Boom Ausleger3
        {
            get
            {
                return m_clAusleger3;
            }
            set { m_clAusleger3 = value; }
        }

        public Cl_Boom Stiel
        {
            get
            {
                return m_clStiel;
            }
            set { m_clStiel = value; }
        }

        /// <summary>
        /// Get-only, so XmlSerializer does not write it. The type is restored through whichever of
        /// Loeffel and FreeEquipment is set during loading.
        /// </summary>
        public eEquipmentType EquipmentType
        {
            get { return m_eEquipmentType; }
        }

        public Cl_EquipmentBase_QuickHitch_TiltRotator EquipmentBase
        {
            get { return m_clEquipment; }
        }

        /// <summary>
        /// Returns null unless a Cube or Cylinder is active, so only the active tool yields a
        /// value. The setter makes the assigned object the active tool and copies its
        /// m_eEquipmentType; assigning null throws a NullReferenceException when that field is
        /// read.
        /// </summary>
        public Cl_FreeEquipment FreeEquipment
        {
            get { return (m_eEquipmentType == eEquipmentType.Cube || m_eEquipmentType == eEquipmentType.Cylinder) ? m_clFreeEquipment : null; }
            set
            {
                this.m_clFreeEquipment = value;
                m_clEquipment = m_clFreeEquipment;
                this.m_eEquipmentType = this.m_clFreeEquipment.m_eEquipmentType;
            }
        }

        /// <summary>
        /// Returns null unless the bucket is active. The setter always switches the type to Bucket,
        /// so whichever of Loeffel and FreeEquipment is assigned last decides the active tool.
        /// </summary>
        public Cl_Bucket Loeffel
        {
            get { return (m_eEquipmentType == eEquipmentType.Bucket) ? m_clLoeffel : null; }
            set
            {
                this.m_clLoeffel = value;
                m_clEquipment = m_clLoeffel;
                this.m_eEquipmentType = eEquipmentType.Bucket;
            }
        }

        [XmlIgnoreAttribute]
        public Color BucketDefaultColor
        {
            get { return m_clBucketDefaultColor; }
            set { m_clBucketDefaultColor = value; }
        }

        /// <summary>
        /// Color.Empty resets the current color to BucketDefaultColor; any other value is stored as
        /// given.
        /// </summary>
        [XmlIgnoreAttribute]
        public Color BucketCurrentColor
        {
            get { return m_clBucketCurrentColor; }
            set
            {
                if (value.Equals(Color.Empty))
                    m_clBucketCurrentColor = m_clBucketDefaultColor;
                else
                    m_clBucketCurrentColor = value;
            }
        }

        /// <summary>
        /// Copy of the swing axis point in the tilted plane frame, before heading rotation and
        /// shift. Without a swing boom a new default-constructed point is returned. For the world
        /// position use SchwenkauslegerDrehbolzen_Position.
        /// </summary>
        public aldenor.GEO.Point3D SchwenkauslegerAchspunkt
        {
            get
            {
                if (m_bMitSchwenkausleger) return new aldenor.GEO.Point3D(m_clAktBasePnt_Ausleger0);
                else return new aldenor.GEO.Point3D();
            }
        }

        /// <summary>
        /// Copy of the swing axis point after heading rotation and shift, so in world coordinates.
        /// Without a swing boom a new default-constructed point is returned.
        /// </summary>
        public aldenor.GEO.Point3D SchwenkauslegerDrehbolzen_Position
        {
            get
            {
                if (m_bMitSchwenkausleger) return new aldenor.GEO.Point3D(m_clSchwenkauslegerAchspunkt);
                else return new aldenor.GEO.Point3D();
            }
        }

        /// <summary>
        /// Calibrations are public read/write, so they are written to the XML file. DeserializeXML
        /// recomputes the segment and stick calibrations but does not touch these.
        /// </summary>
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

        public Cl_AngleCalibration_Schwenkausleger CalibrationSchwenkausleger
        {
            get { return m_clCalibrationSchwenkausleger; }
            set { m_clCalibrationSchwenkausleger = value; }
        }

        [XmlIgnoreAttribute]
        public bool ShowTransData
        {
            get
            {
                return m_bShowTransData;
            }
            set
            {
                m_bShowTransData = value;
            }
        }

        /// <summary>
        /// Calculate_OberwagenEbene writes into these objects on every update and indexes
        /// m_clOberwagenTrans.m_liPoints at 0, 1 and 2, so a replacement transformation needs at
        /// least three point pairs.
        /// </summary>
        [XmlIgnoreAttribute]
        public aldenorTransformation OberwagenTrans
        {
            get { return m_clOberwagenTrans; }
            set { m_clOberwagenTrans = value; }
        }

        [XmlIgnoreAttribute]
        public Ebene OberwagenEbene
        {
            get { return m_clOberwagenEbene; }
            set { m_clOberwagenEbene = value; }
        }

        /// <summary>
        /// Live angle written by DataChanged. The draw methods read these stored angles, so a value
        /// set here affects the next Draw until the next DataChanged overwrites it.
        /// </summary>
        [XmlIgnoreAttribute]
        public double OberwagenRichtung
        {
            get
            {
                return m_dOberwagenRichtung;
            }
            set
            {
                m_dOberwagenRichtung = value;
            }
        }

        [XmlIgnoreAttribute]
        public double OberwagenNeigung_X
        {
            get { return m_dOberwagenNeigung_X; }
            set { m_dOberwagenNeigung_X = value; }
        }

        [XmlIgnoreAttribute]
        public double OberwagenNeigung_Y
        {
            get { return m_dOberwagenNeigung_Y; }
            set { m_dOberwagenNeigung_Y = value; }
        }

        [XmlIgnoreAttribute]
        public double RotationSchwenkausleger
        {
            get { return m_dRotationSchwenkausleger; }
            set { m_dRotationSchwenkausleger = value; }
        }

        /// <summary>
        /// Stores the chosen reference in the base field. In this setter only the bucket receives
        /// it, and only when the bucket is active, because Loeffel returns null otherwise.
        /// </summary>
        [XmlIgnoreAttribute]
        public eEquipmentReference BucketReferencePointPosition
        {
            get
            {
                return this.m_eEquipmentReference;
            }
            set
            {
                this.m_eEquipmentReference = value;
                if (this.Loeffel != null) this.Loeffel.ReferencePointPosition = value;
            }
        }

        /// <summary>
        /// A NaN X coordinate marks a tool reference point that has not been computed yet. Without
        /// a tool object the answer is false.
        /// </summary>
        public override bool ActualEquipmentReferencePointDefinied
        {
            get
            {
                if (m_clEquipment != null)
                    return !Double.IsNaN(m_clEquipment.ActualReferencePoint.X);
                else
                    return false;
            }
        }

        /// <summary>
        /// Returns a copy so callers cannot move the tool's own point. Without a tool object a new
        /// default-constructed point is returned.
        /// </summary>
        public override aldenor.GEO.Point3D ActualEquipmentReferencePoint
        {
            get
            {
                if (m_clEquipment != null)
                    return new aldenor.GEO.Point3D(m_clEquipment.ActualReferencePoint);
                else
                    return new aldenor.GEO.Point3D();
            }
        }

        public double ClipDistanceBucketBack
        {
            get { return m_dClipDistBucketBack; }
            set { m_dClipDistBucketBack = value; }
        }

        public double ClipDistanceBucketFront
        {
            get { return m_dClipDistBucketFront; }
            set { m_dClipDistBucketFront = value; }
        }

        [XmlIgnoreAttribute]
        public bool TraceOn
        {
            get { return m_bTraceOn; }
            set { m_bTraceOn = value; }
        }

        [XmlIgnoreAttribute]
        public bool OberwagenneigungenNull
        {
            get { return m_bOberwagenneigungenNull; }
            set { m_bOberwagenneigungenNull = value; }
        }
        #endregion

        #region public functions
        /// <summary>
        /// Auto is first resolved to m_eEquipmentAutoReference, which DataChanged updates through
        /// DrawRubberband. Left takes m_clPosition4, Right takes m_clPosition3 and Middle takes
        /// ActualMidPoint. Any other value leaves the new default point unchanged.
        /// </summary>
        public override aldenor.GEO.Point3D EquipmentReferencePoint(eEquipmentReference _eReference)
        {
            aldenor.GEO.Point3D punkt = new aldenor.GEO.Point3D();
            eEquipmentReference reference = _eReference;
            if (reference == eEquipmentReference.Auto) reference = m_eEquipmentAutoReference;

            switch (reference)
            {
                case eEquipmentReference.Left:
                    punkt.Set(m_clEquipment.m_clPosition4);
                    break;
                case eEquipmentReference.Middle:
                    punkt.Set(m_clEquipment.ActualMidPoint);
                    break;
                case eEquipmentReference.Right:
                    punkt.Set(m_clEquipment.m_clPosition3);
                    break;
            }

            return punkt;
        }

        /// <summary>
        /// Resets live points and angles and loads default dimensions for the requested segment
        /// count. Each call appends three more point pairs to m_clOberwagenTrans and three more
        /// target points to m_liZielPkt.
        /// </summary>
        public void Initialize(int nCountAusleger)
        {
            m_nCountAusleger = nCountAusleger;

            // m_clGPS_Position comes from CL_BaseMachine. New objects here mean references that
            // callers held to the old points stop being updated.
            m_clGPS_Position = new aldenor.GEO.Point3D();
            m_clBasePnt_Drehkreuz = new aldenor.GEO.Point3D();
            m_clAktGPS_Position = new aldenor.GEO.Point3D();
            m_clAktBasePnt_Drehkreuz = new aldenor.GEO.Point3D();
            m_clAktBasePnt_Ausleger0 = new aldenor.GEO.Point3D();
            m_clSchwenkauslegerAchspunkt = new aldenor.GEO.Point3D();
            m_dBasePntHoehe = 0.0;
            m_dWidth = 2.5;
            m_dOberwagenRichtung = 0.0;
            m_dOberwagenNeigung_X = 0.0;
            m_dOberwagenNeigung_Y = 0.0;
            m_dRotationSchwenkausleger = 0.0;
            m_clDistBasePnt2GPS = new aldenor.GEO.Point3D();
            m_clDistBasePnt2Ausleger = new aldenor.GEO.Point3D();
            m_clDistOffset2Ausleger = new aldenor.GEO.Point3D();
            m_clDistBasePnt2AuslegerAndOffset = new aldenor.GEO.Point3D();

            // One segment: length 4.62, zero angles and fresh end points. Its calibration is not
            // cleared in this branch.
            if (m_nCountAusleger == 1)
            {
                m_clAusleger1.m_clDimensions.m_dLength = 4.62;
                m_clAusleger1.m_dMeasuredAngleRad = aldenorGeo.Grad2Rad(0.0);
                m_clAusleger1.m_dNormalizedAngleRad = aldenorGeo.Grad2Rad(0.0);
                m_clAusleger1.m_dNeigungLastRad = m_clAusleger1.m_dMeasuredAngleRad;
                m_clAusleger1.m_dRotationLast = 0;
                m_clAusleger1.m_clPosition1 = new aldenor.GEO.Point3D();
                m_clAusleger1.m_clPosition2 = new aldenor.GEO.Point3D();
            }
            else if (m_nCountAusleger == 2)
            {
                // Two segments: lengths 3.05 and 2.19, and both calibrations are cleared.
                m_clAusleger1.m_clDimensions.m_dLength = 3.05;
                m_clAusleger1.m_dMeasuredAngleRad = aldenorGeo.Grad2Rad(0.0);
                m_clAusleger1.m_dNeigungLastRad = m_clAusleger1.m_dMeasuredAngleRad;
                m_clAusleger1.m_dNormalizedAngleRad = aldenorGeo.Grad2Rad(0.0);
                m_clAusleger1.m_dRotationLast = 0;
                m_clAusleger1.m_clPosition1 = new aldenor.GEO.Point3D();
                m_clAusleger1.m_clPosition2 = new aldenor.GEO.Point3D();
                m_clAusleger1.Clear_AngleCalibration(); // die Neigungseichwerte werden für die Ausleger/Stiel Kombination vom Stiel aktualisiert

                m_clAusleger2.m_clDimensions.m_dLength = 2.19;
                m_clAusleger2.m_dMeasuredAngleRad = aldenorGeo.Grad2Rad(0.0);
                m_clAusleger2.m_dNormalizedAngleRad = aldenorGeo.Grad2Rad(0.0);
                m_clAusleger2.m_dNeigungLastRad = m_clAusleger2.m_dMeasuredAngleRad;
                m_clAusleger2.m_dRotationLast = 0;
                m_clAusleger2.m_clPosition1 = new aldenor.GEO.Point3D();
                m_clAusleger2.m_clPosition2 = new aldenor.GEO.Point3D();
                m_clAusleger2.Clear_AngleCalibration(); // die Neigungseichwerte werden für die Ausleger/Stiel Kombination vom Stiel aktualisiert
            }

            // A separate if rather than part of the chain above. For a count of 3 only
            // m_clAusleger3 is reset here, and m_clAusleger1 and m_clAusleger2 keep their current
            // values and calibrations. A count of 0 resets no segment.
            if (m_nCountAusleger == 3)
            {
                m_clAusleger3.m_clDimensions.m_dLength = 2.19;
                m_clAusleger3.m_dMeasuredAngleRad = aldenorGeo.Grad2Rad(0.0);
                m_clAusleger3.m_dNormalizedAngleRad = aldenorGeo.Grad2Rad(0.0);
                m_clAusleger3.m_dNeigungLastRad = m_clAusleger3.m_dMeasuredAngleRad;
                m_clAusleger3.m_dRotationLast = 0;
                m_clAusleger3.m_clPosition1 = new aldenor.GEO.Point3D();
                m_clAusleger3.m_clPosition2 = new aldenor.GEO.Point3D();
                m_clAusleger3.Clear_AngleCalibration(); // die Neigungseichwerte werden für die Ausleger/Stiel Kombination vom Stiel aktualisiert
            }

            // Stick and bucket defaults are loaded for every count and every equipment type. The
            // bucket values are written even when a free tool is active.
            m_clStiel.m_clDimensions.m_dLength = 2.19;
            m_clStiel.m_clDimensions.m_dLength_DF = 0.51;
            m_clStiel.m_clDimensions.m_dLength_DG = 0.39;
            m_clStiel.m_clDimensions.m_dLength_FH = 0.51;
            m_clStiel.m_dMeasuredAngleRad = 0.0;
            m_clStiel.m_dNormalizedAngleRad = aldenorGeo.Grad2Rad(0.0);
            m_clStiel.m_dNeigungLastRad = 0.0;
            m_clStiel.m_dRotationLast = 0;
            m_clStiel.m_clPosition1 = new aldenor.GEO.Point3D();
            m_clStiel.m_clPosition2 = new aldenor.GEO.Point3D();

            m_clLoeffel.m_clDimensions.m_dBreite = 0.63;
            m_clLoeffel.m_clDimensions.m_dLength_BJ = 1.49;
            m_clLoeffel.m_clDimensions.m_dLength_GF = 0.63;
            m_clLoeffel.m_clDimensions.m_dLength_GH = 0.26;
            m_clLoeffel.m_clDimensions.m_dLength_GI = 0.63;
            m_clLoeffel.m_clDimensions.m_dLength_GJ = 1.00;

            // Three point pairs named 1 to 3, matching the three plane points set in
            // Calculate_OberwagenEbene.
            for (int i = 0; i < 3; i++)
            {
                m_clTransPoint = new aldenorPointTransform();
                m_clTransPoint.m_csPntNoUrsprung = (i + 1).ToString();
                m_clTransPoint.m_csPntNoZiel = (i + 1).ToString();
                m_clOberwagenTrans.m_liPoints.Add(m_clTransPoint);
                m_liZielPkt.Add(new aldenor.GEO.Point3D());
            }
        }

        /// <summary>
        /// Sets the active tool before the shared defaults are loaded, so m_clEquipment already
        /// points to the right object. Initialize(int) itself never changes the alias.
        /// </summary>
        public void Initialize(int nCountAusleger, eEquipmentType _eEquipmentType)
        {
            m_eEquipmentType = _eEquipmentType;
            if (_eEquipmentType == eEquipmentType.Bucket)
                m_clEquipment = m_clLoeffel;
            else
                m_clEquipment = m_clFreeEquipment;

            Initialize(nCountAusleger);
        }

        /// <summary>
        /// Resets to one segment and the bucket.
        /// </summary>
        public override void Initialize()
        {
            Initialize(1, eEquipmentType.Bucket);
        }

        /// <summary>
        /// Returns the slope angle from clFromPoint to clToPoint against the X or the Y axis, in
        /// m_eUnitAngles units. Example with bDoX true: from (0,0,0) to (2,0,2) gives Atan2(2,2) =
        /// π/4, which is 45 when the unit is degrees. With bDoX false the Y difference is 0, giving
        /// Atan2(2,0) = π/2. Coincident points give Atan2(0,0) = 0.
        /// </summary>
        public double Neigungswinkel(aldenor.GEO.Point3D clFromPoint, aldenor.GEO.Point3D clToPoint, bool bDoX)
        {
            double dDeltaZ = clToPoint.Z - clFromPoint.Z;
            double dDeltaXY = bDoX ? clToPoint.X - clFromPoint.X : clToPoint.Y - clFromPoint.Y;
            double dWinkelRad = Math.Atan2(dDeltaZ, dDeltaXY);
            double dWinkel = aldenor.GEO.aldenorGeo.Rad2Angle(dWinkelRad, m_eUnitAngles);

            return dWinkel;
        }

        /// <summary>
        /// Builds the tilted carriage plane. Three untilted points (the origin, 10 on X, 10 on Y)
        /// are tilted separately: the X point by the calibrated X tilt and the Y point by the
        /// calibrated Y tilt. A plane is then fitted through the results. The heading is not part
        /// of this plane; DataChanged applies it later as a Z rotation.
        /// </summary>
        internal void Calculate_OberwagenEbene(double dNewNeigung_X, double dNewNeigung_Y)
        {
            // Raw readings go through the calibrations first. The stored values are what the rest
            // of the class and the draw methods use.
            m_dOberwagenNeigung_X = m_clCalibrationOberwagenNeigung_X.NormalizedAngle(dNewNeigung_X, m_eUnitAngles);
            m_dOberwagenNeigung_Y = m_clCalibrationOberwagenNeigung_Y.NormalizedAngle(dNewNeigung_Y, m_eUnitAngles);

            m_clOberwagenTrans.m_liPoints[0].m_clPntUrsprung.Set(0, 0, 0);
            m_clOberwagenTrans.m_liPoints[1].m_clPntUrsprung.Set(10, 0, 0);
            m_clOberwagenTrans.m_liPoints[2].m_clPntUrsprung.Set(0, 10, 0);

            double dRichtungRad = aldenorGeo.Angle2Rad(m_dOberwagenRichtung, m_eUnitAngles);
            double sinZ = Math.Sin(dRichtungRad);
            double cosZ = Math.Cos(dRichtungRad);

            // The X tilt is a turn about the Y axis, which is why the X-tilt angle feeds sinY and
            // cosY, and the Y tilt feeds sinX and cosX.
            double sinY = Math.Sin(aldenorGeo.Angle2Rad(m_dOberwagenNeigung_X, m_eUnitAngles));
            double sinX = Math.Sin(aldenorGeo.Angle2Rad(m_dOberwagenNeigung_Y, m_eUnitAngles));
            double cosY = Math.Cos(aldenorGeo.Angle2Rad(m_dOberwagenNeigung_X, m_eUnitAngles));
            double cosX = Math.Cos(aldenorGeo.Angle2Rad(m_dOberwagenNeigung_Y, m_eUnitAngles));

            m_clOberwagenTrans.m_liPoints[0].m_clPntZiel.Set(m_clOberwagenTrans.m_liPoints[0].m_clPntUrsprung);
            // The X point keeps its Y coordinate and moves on a circle of radius 10 in the XZ
            // plane. Example: an X tilt of 30 degrees gives the target (10·cos30, 0, 10·sin30) =
            // (8.660, 0, 5.000). The Y point is handled the same way with the Y tilt.
            m_clOberwagenTrans.m_liPoints[1].m_clPntZiel.Set(m_clOberwagenTrans.m_liPoints[1].m_clPntUrsprung.X * cosY, m_clOberwagenTrans.m_liPoints[1].m_clPntUrsprung.Y, m_clOberwagenTrans.m_liPoints[1].m_clPntUrsprung.Z + 10.0 * sinY);
            m_clOberwagenTrans.m_liPoints[2].m_clPntZiel.Set(m_clOberwagenTrans.m_liPoints[2].m_clPntUrsprung.X, m_clOberwagenTrans.m_liPoints[2].m_clPntUrsprung.Y * cosX, m_clOberwagenTrans.m_liPoints[2].m_clPntUrsprung.Z + 10.0 * sinX);

            // Copied into m_liZielPkt because Calculate_3Points takes a list of points.
            m_liZielPkt[0].Set(m_clOberwagenTrans.m_liPoints[0].m_clPntZiel);
            m_liZielPkt[1].Set(m_clOberwagenTrans.m_liPoints[1].m_clPntZiel);
            m_liZielPkt[2].Set(m_clOberwagenTrans.m_liPoints[2].m_clPntZiel);

            m_clOberwagenEbene.Calculate_3Points(m_liZielPkt);

            // Sets the transformation from the plane origin, scale 1.0, the two in-plane axes and
            // the normal. Draw later reads m_dRotationsWinkel_X and m_dRotationsWinkel_Y from this
            // object.
            m_clOberwagenTrans.Set_3D
            (
                m_clOberwagenEbene.m_clR0, 1.0,
                m_clOberwagenEbene.m_clU,
                m_clOberwagenEbene.m_clV,
                m_clOberwagenEbene.m_clKrProd
            );
        }

        /// <summary>
        /// Turns one set of readings into world positions for every joint. The chain is first built
        /// in the tilted plane frame with the pivot at the origin. It is then turned about the
        /// swing axis, then about the pivot by the heading, and finally shifted so the computed GPS
        /// point equals the measured one. An exception inside the main block is discarded and
        /// leaves the points partly updated. The rubberband is redrawn afterwards in every case
        /// except the early return.
        /// </summary>
        public void DataChanged(aldenor.GEO.Point3D clNewPosition, double dNewRichtung,
            double dNewNeigung_X, double dNewNeigung_Y, double dNewRotationSchwenkausleger,
            double dNewNeigungAusleger1, double dNewNeigungAusleger2, double dNewNeigungAusleger3,
            double dNewNeigungStiel, double dNewNeigungXLoeffel, double dNewNeigungYLoeffel, double dNewRotationLoeffel)
        {
            // While the base class flag m_DoNotChangePoint is set, updates are ignored completely,
            // including the rubberband.
            if (m_DoNotChangePoint) return;

            try
            {
                // The measured position is kept for the final shift; everything up to that shift
                // is computed around the origin.
                m_clGPS_Position.Set(clNewPosition);
                m_dOberwagenRichtung = dNewRichtung;
                m_dRotationSchwenkausleger = m_clCalibrationSchwenkausleger.NormalizedAngle(dNewRotationSchwenkausleger, m_eUnitAngles);

                Calculate_OberwagenEbene(dNewNeigung_X, dNewNeigung_Y);
                // GPS point in the tilted plane frame. It is compared against the measured point
                // at the end to find the shift.
                m_clAktGPS_Position.Set(m_clOberwagenEbene.GetPoint(m_clDistBasePnt2GPS));

                double sinD = Math.Sin(aldenorGeo.Angle2Rad(m_dRotationSchwenkausleger, m_eUnitAngles));
                double cosD = Math.Cos(aldenorGeo.Angle2Rad(m_dRotationSchwenkausleger, m_eUnitAngles));
                // Roll of a segment about its own length, taken from the two tilts as seen along
                // the swung direction. Example: X tilt 2 and Y tilt 3 give a twist of 3 with swing
                // 0, and -2 with swing 90 degrees. Draw_V1 and Draw_V2 recompute it the same way
                // from the stored fields.
                double TwistAngle = -m_dOberwagenNeigung_X * sinD + m_dOberwagenNeigung_Y * cosD;

                m_clDistBasePnt2AuslegerAndOffset.Set(m_clDistBasePnt2Ausleger);
                if (m_bMitSchwenkausleger)
                    m_clDistBasePnt2AuslegerAndOffset.Add(m_clDistOffset2Ausleger);

                // The swing axis point uses the offset without m_clDistOffset2Ausleger, while the
                // first segment root below includes it. With a swing boom the segments therefore
                // start off the axis and are later turned about it.
                m_clAktBasePnt_Ausleger0 = m_clOberwagenEbene.GetPoint(m_clDistBasePnt2Ausleger);
                m_clSchwenkauslegerAchspunkt.Set(m_clAktBasePnt_Ausleger0);

                // Each part starts where the one before ends: segment 1 at the root, then segments
                // 2 and 3, then the stick at the last active segment. With a count of 0 the stick
                // starts directly at the root.
                if (m_nCountAusleger > 0)
                {
                    m_clAusleger1.SetPosition(m_clOberwagenEbene.GetPoint(m_clDistBasePnt2AuslegerAndOffset), dNewNeigungAusleger1, TwistAngle, m_eUnitAngles);

                    if (m_nCountAusleger >= 2)
                    {
                        m_clAusleger2.SetPosition(m_clAusleger1.m_clPosition2, dNewNeigungAusleger2, TwistAngle, m_eUnitAngles);

                        if (m_nCountAusleger >= 3)
                        {
                            m_clAusleger3.SetPosition(m_clAusleger2.m_clPosition2, dNewNeigungAusleger3, TwistAngle, m_eUnitAngles);
                            m_clStiel.SetPosition(m_clAusleger3.m_clPosition2, dNewNeigungStiel, TwistAngle, m_eUnitAngles);
                        }
                        else
                        {
                            m_clStiel.SetPosition(m_clAusleger2.m_clPosition2, dNewNeigungStiel, TwistAngle, m_eUnitAngles);
                        }
                    }
                    else
                    {
                        m_clStiel.SetPosition(m_clAusleger1.m_clPosition2, dNewNeigungStiel, TwistAngle, m_eUnitAngles);
                    }
                }
                else
                {
                    m_clStiel.SetPosition(m_clOberwagenEbene.GetPoint(m_clDistBasePnt2AuslegerAndOffset), dNewNeigungStiel, TwistAngle, m_eUnitAngles);
                }

                // The tool hangs from the stick and receives the stick inclination, the twist, and
                // its own two tilts and rotation. A free tool takes the same arguments.
                if (m_eEquipmentType == eEquipmentType.Bucket)
                    m_clLoeffel.SetPosition(m_clStiel, dNewNeigungStiel, TwistAngle, dNewNeigungXLoeffel, dNewNeigungYLoeffel, dNewRotationLoeffel, m_eUnitAngles);
                else
                    m_clFreeEquipment.SetPosition(m_clStiel, dNewNeigungStiel, TwistAngle, dNewNeigungXLoeffel, dNewNeigungYLoeffel, dNewRotationLoeffel, m_eUnitAngles);

                #region not with schwenkausleger
                double dRad = 0.0;
                double dsin = 0.0, dcos = 0.0;
                // The swing rotation runs only with a swing boom and a nonzero angle. It moves
                // every computed point so m_clAktBasePnt_Ausleger0 sits at the origin, turns them
                // about Z, and moves them back. The GPS point, the swing axis point and the _0
                // points are not part of this step.
                if (m_bMitSchwenkausleger && (m_dRotationSchwenkausleger != 0.0))
                {
                    dRad = aldenorGeo.Angle2Rad(m_dRotationSchwenkausleger, m_eUnitAngles);
                    dsin = Math.Sin(dRad);
                    dcos = Math.Cos(dRad);

                    m_clZRotationMatrix.Clear();
                    // Standard counter-clockwise rotation about Z: for 90 degrees, (1,0,0) becomes
                    // (0,1,0). Z is left unchanged.
                    m_clZRotationMatrix[0, 0] = dcos;
                    m_clZRotationMatrix[0, 1] = -dsin;
                    m_clZRotationMatrix[1, 0] = dsin;
                    m_clZRotationMatrix[1, 1] = dcos;
                    m_clZRotationMatrix[2, 2] = 1.0;

                    // Negated root point. Adding it moves the rotation center to the origin, so
                    // the matrix turns the points about the swing axis instead of about the pivot.
                    Point3D clDeltaPoint = new aldenor.GEO.Point3D(-m_clAktBasePnt_Ausleger0.X, -m_clAktBasePnt_Ausleger0.Y, -m_clAktBasePnt_Ausleger0.Z);

                    if (m_nCountAusleger > 0)
                    {
                        m_clAusleger1.m_clPosition1.Add(clDeltaPoint);
                        m_clAusleger1.m_clPosition2.Add(clDeltaPoint);

                        if (m_nCountAusleger >= 2)
                        {
                            m_clAusleger2.m_clPosition1.Add(clDeltaPoint);
                            m_clAusleger2.m_clPosition2.Add(clDeltaPoint);

                            if (m_nCountAusleger >= 3)
                            {
                                m_clAusleger3.m_clPosition1.Add(clDeltaPoint);
                                m_clAusleger3.m_clPosition2.Add(clDeltaPoint);
                            }
                        }
                    }

                    m_clStiel.m_clPosition1.Add(clDeltaPoint);
                    m_clStiel.m_clPosition2.Add(clDeltaPoint);

                    // Hitch and tilt-rotator points and the four tool points go through the same
                    // three steps as the joints, so the whole chain turns as one body.
                    m_clEquipment.m_clQuickHitch.m_clPoint_G.Add(clDeltaPoint);
                    m_clEquipment.m_clQuickHitch.m_clPoint_GS.Add(clDeltaPoint);

                    m_clEquipment.m_clTiltRotator.m_clPoint_GS.Add(clDeltaPoint);
                    m_clEquipment.m_clTiltRotator.m_clPoint_GRP.Add(clDeltaPoint);
                    m_clEquipment.m_clTiltRotator.m_clPoint_GTR.Add(clDeltaPoint);

                    m_clEquipment.m_clPosition1.Add(clDeltaPoint);
                    m_clEquipment.m_clPosition2.Add(clDeltaPoint);
                    m_clEquipment.m_clPosition3.Add(clDeltaPoint);
                    m_clEquipment.m_clPosition4.Add(clDeltaPoint);


                    if (m_nCountAusleger > 0)
                    {
                        m_clAusleger1.m_clPosition1 = m_clZRotationMatrix.Multiply(m_clAusleger1.m_clPosition1);
                        m_clAusleger1.m_clPosition2 = m_clZRotationMatrix.Multiply(m_clAusleger1.m_clPosition2);

                        if (m_nCountAusleger >= 2)
                        {
                            m_clAusleger2.m_clPosition1 = m_clZRotationMatrix.Multiply(m_clAusleger2.m_clPosition1);
                            m_clAusleger2.m_clPosition2 = m_clZRotationMatrix.Multiply(m_clAusleger2.m_clPosition2);

                            if (m_nCountAusleger >= 3)
                            {
                                m_clAusleger3.m_clPosition1 = m_clZRotationMatrix.Multiply(m_clAusleger3.m_clPosition1);
                                m_clAusleger3.m_clPosition2 = m_clZRotationMatrix.Multiply(m_clAusleger3.m_clPosition2);
                            }
                        }
                    }

                    m_clStiel.m_clPosition1 = m_clZRotationMatrix.Multiply(m_clStiel.m_clPosition1);
                    m_clStiel.m_clPosition2 = m_clZRotationMatrix.Multiply(m_clStiel.m_clPosition2);

                    m_clEquipment.m_clQuickHitch.m_clPoint_G = m_clZRotationMatrix.Multiply(m_clEquipment.m_clQuickHitch.m_clPoint_G);
                    m_clEquipment.m_clQuickHitch.m_clPoint_GS = m_clZRotationMatrix.Multiply(m_clEquipment.m_clQuickHitch.m_clPoint_GS);

                    m_clEquipment.m_clTiltRotator.m_clPoint_GS = m_clZRotationMatrix.Multiply(m_clEquipment.m_clTiltRotator.m_clPoint_GS);
                    m_clEquipment.m_clTiltRotator.m_clPoint_GRP = m_clZRotationMatrix.Multiply(m_clEquipment.m_clTiltRotator.m_clPoint_GRP);
                    m_clEquipment.m_clTiltRotator.m_clPoint_GTR = m_clZRotationMatrix.Multiply(m_clEquipment.m_clTiltRotator.m_clPoint_GTR);

                    m_clEquipment.m_clPosition1 = m_clZRotationMatrix.Multiply(m_clEquipment.m_clPosition1);
                    m_clEquipment.m_clPosition2 = m_clZRotationMatrix.Multiply(m_clEquipment.m_clPosition2);
                    m_clEquipment.m_clPosition3 = m_clZRotationMatrix.Multiply(m_clEquipment.m_clPosition3);
                    m_clEquipment.m_clPosition4 = m_clZRotationMatrix.Multiply(m_clEquipment.m_clPosition4);


                    // Moving back by m_clAktBasePnt_Ausleger0 completes the turn about the swing
                    // axis.
                    if (m_nCountAusleger > 0)
                    {
                        m_clAusleger1.m_clPosition1.Add(m_clAktBasePnt_Ausleger0);
                        m_clAusleger1.m_clPosition2.Add(m_clAktBasePnt_Ausleger0);

                        if (m_nCountAusleger >= 2)
                        {
                            m_clAusleger2.m_clPosition1.Add(m_clAktBasePnt_Ausleger0);
                            m_clAusleger2.m_clPosition2.Add(m_clAktBasePnt_Ausleger0);

                            if (m_nCountAusleger >= 3)
                            {
                                m_clAusleger3.m_clPosition1.Add(m_clAktBasePnt_Ausleger0);
                                m_clAusleger3.m_clPosition2.Add(m_clAktBasePnt_Ausleger0);
                            }
                        }
                    }

                    m_clStiel.m_clPosition1.Add(m_clAktBasePnt_Ausleger0);
                    m_clStiel.m_clPosition2.Add(m_clAktBasePnt_Ausleger0);

                    m_clEquipment.m_clQuickHitch.m_clPoint_G.Add(m_clAktBasePnt_Ausleger0);
                    m_clEquipment.m_clQuickHitch.m_clPoint_GS.Add(m_clAktBasePnt_Ausleger0);

                    m_clEquipment.m_clTiltRotator.m_clPoint_GS.Add(m_clAktBasePnt_Ausleger0);
                    m_clEquipment.m_clTiltRotator.m_clPoint_GRP.Add(m_clAktBasePnt_Ausleger0);
                    m_clEquipment.m_clTiltRotator.m_clPoint_GTR.Add(m_clAktBasePnt_Ausleger0);

                    m_clEquipment.m_clPosition1.Add(m_clAktBasePnt_Ausleger0);
                    m_clEquipment.m_clPosition2.Add(m_clAktBasePnt_Ausleger0);
                    m_clEquipment.m_clPosition3.Add(m_clAktBasePnt_Ausleger0);
                    m_clEquipment.m_clPosition4.Add(m_clAktBasePnt_Ausleger0);
                }
                #endregion

                // Heading rotation about the origin, which is the pivot in the plane frame. It is
                // applied to every computed point, including the GPS point and the swing axis
                // point, but not to the _0 points.
                dRad = aldenorGeo.Angle2Rad(m_dOberwagenRichtung, m_eUnitAngles);
                dsin = Math.Sin(dRad);
                dcos = Math.Cos(dRad);

                m_clZRotationMatrix.Clear();
                m_clZRotationMatrix[0, 0] = dcos;
                m_clZRotationMatrix[0, 1] = -dsin;
                m_clZRotationMatrix[1, 0] = dsin;
                m_clZRotationMatrix[1, 1] = dcos;
                m_clZRotationMatrix[2, 2] = 1.0;

                // The pivot is the plane's point for offset (0,0,0), turned by the heading like
                // every other point.
                m_clAktBasePnt_Drehkreuz = m_clOberwagenEbene.GetPoint(new aldenor.GEO.Point3D());
                m_clAktBasePnt_Drehkreuz = m_clZRotationMatrix.Multiply(m_clAktBasePnt_Drehkreuz);
                m_clAktGPS_Position = m_clZRotationMatrix.Multiply(m_clAktGPS_Position);
                m_clSchwenkauslegerAchspunkt = m_clZRotationMatrix.Multiply(m_clSchwenkauslegerAchspunkt);

                if (m_nCountAusleger > 0)
                {
                    m_clAusleger1.m_clPosition1 = m_clZRotationMatrix.Multiply(m_clAusleger1.m_clPosition1);
                    m_clAusleger1.m_clPosition2 = m_clZRotationMatrix.Multiply(m_clAusleger1.m_clPosition2);

                    if (m_nCountAusleger >= 2)
                    {
                        m_clAusleger2.m_clPosition1 = m_clZRotationMatrix.Multiply(m_clAusleger2.m_clPosition1);
                        m_clAusleger2.m_clPosition2 = m_clZRotationMatrix.Multiply(m_clAusleger2.m_clPosition2);

                        if (m_nCountAusleger >= 3)
                        {
                            m_clAusleger3.m_clPosition1 = m_clZRotationMatrix.Multiply(m_clAusleger3.m_clPosition1);
                            m_clAusleger3.m_clPosition2 = m_clZRotationMatrix.Multiply(m_clAusleger3.m_clPosition2);
                        }
                    }
                }

                m_clStiel.m_clPosition1 = m_clZRotationMatrix.Multiply(m_clStiel.m_clPosition1);
                m_clStiel.m_clPosition2 = m_clZRotationMatrix.Multiply(m_clStiel.m_clPosition2);

                m_clEquipment.m_clQuickHitch.m_clPoint_G = m_clZRotationMatrix.Multiply(m_clEquipment.m_clQuickHitch.m_clPoint_G);
                m_clEquipment.m_clQuickHitch.m_clPoint_GS = m_clZRotationMatrix.Multiply(m_clEquipment.m_clQuickHitch.m_clPoint_GS);

                m_clEquipment.m_clTiltRotator.m_clPoint_GS = m_clZRotationMatrix.Multiply(m_clEquipment.m_clTiltRotator.m_clPoint_GS);
                m_clEquipment.m_clTiltRotator.m_clPoint_GRP = m_clZRotationMatrix.Multiply(m_clEquipment.m_clTiltRotator.m_clPoint_GRP);
                m_clEquipment.m_clTiltRotator.m_clPoint_GTR = m_clZRotationMatrix.Multiply(m_clEquipment.m_clTiltRotator.m_clPoint_GTR);

                m_clEquipment.m_clPosition1 = m_clZRotationMatrix.Multiply(m_clEquipment.m_clPosition1);
                m_clEquipment.m_clPosition2 = m_clZRotationMatrix.Multiply(m_clEquipment.m_clPosition2);
                m_clEquipment.m_clPosition3 = m_clZRotationMatrix.Multiply(m_clEquipment.m_clPosition3);
                m_clEquipment.m_clPosition4 = m_clZRotationMatrix.Multiply(m_clEquipment.m_clPosition4);



                // Shift = measured GPS point minus computed GPS point. Example: computed (1, 2, 3)
                // and measured (101, 202, 53) give (100, 200, 50). This is added to the pivot, the
                // GPS point, the swing axis point and all joints, so the computed GPS point lands
                // on the measurement.
                aldenor.GEO.Point3D clPntDelta = new aldenor.GEO.Point3D(m_clAktGPS_Position);
                clPntDelta.Multiply(-1.0);
                clPntDelta.Add(m_clGPS_Position);

                // From here on every point except the _0 points is in world coordinates.
                m_clAktBasePnt_Drehkreuz.Add(clPntDelta);
                m_clAktGPS_Position.Add(clPntDelta);
                m_clSchwenkauslegerAchspunkt.Add(clPntDelta);

                if (m_nCountAusleger > 0)
                {
                    m_clAusleger1.m_clPosition1.Add(clPntDelta);
                    m_clAusleger1.m_clPosition2.Add(clPntDelta);

                    if (m_nCountAusleger >= 2)
                    {
                        m_clAusleger2.m_clPosition1.Add(clPntDelta);
                        m_clAusleger2.m_clPosition2.Add(clPntDelta);

                        if (m_nCountAusleger >= 3)
                        {
                            m_clAusleger3.m_clPosition1.Add(clPntDelta);
                            m_clAusleger3.m_clPosition2.Add(clPntDelta);
                        }
                    }
                }

                m_clStiel.m_clPosition1.Add(clPntDelta);
                m_clStiel.m_clPosition2.Add(clPntDelta);

                m_clEquipment.m_clQuickHitch.m_clPoint_G.Add(clPntDelta);
                m_clEquipment.m_clQuickHitch.m_clPoint_GS.Add(clPntDelta);

                m_clEquipment.m_clTiltRotator.m_clPoint_GS.Add(clPntDelta);
                m_clEquipment.m_clTiltRotator.m_clPoint_GRP.Add(clPntDelta);
                m_clEquipment.m_clTiltRotator.m_clPoint_GTR.Add(clPntDelta);

                m_clEquipment.m_clPosition1.Add(clPntDelta);
                m_clEquipment.m_clPosition2.Add(clPntDelta);
                m_clEquipment.m_clPosition3.Add(clPntDelta);
                m_clEquipment.m_clPosition4.Add(clPntDelta);

                // Vector along the stick in world coordinates, turned back by heading plus swing
                // and then anchored at the stick start. The resulting point is added to the tool's
                // _0 points, which Draw_V2 uses as rotation centers before its final Z turns.
                double dx = m_clStiel.m_clPosition2.X - m_clStiel.m_clPosition1.X;
                double dy = m_clStiel.m_clPosition2.Y - m_clStiel.m_clPosition1.Y;
                double dz = m_clStiel.m_clPosition2.Z - m_clStiel.m_clPosition1.Z;

                aldenor.GEO.Point3D clPntExcavatorAxis = new aldenor.GEO.Point3D(dx, dy, dz);
                clPntExcavatorAxis.Rotation_Z_Axis(new aldenor.GEO.Point3D(), aldenor.GEO.aldenorGeo.Angle2Rad(-(m_dOberwagenRichtung + m_dRotationSchwenkausleger), m_eUnitAngles));
                clPntExcavatorAxis.Add(m_clStiel.m_clPosition1);

                m_clEquipment.m_clQuickHitch.m_clPoint_G_0.Add(clPntExcavatorAxis);
                m_clEquipment.m_clQuickHitch.m_clPoint_GS_0.Add(clPntExcavatorAxis);

                m_clEquipment.m_clTiltRotator.m_clPoint_GS_0.Add(clPntExcavatorAxis);
                m_clEquipment.m_clTiltRotator.m_clPoint_GRP_0.Add(clPntExcavatorAxis);
                m_clEquipment.m_clTiltRotator.m_clPoint_GTR_0.Add(clPntExcavatorAxis);
                m_clEquipment.m_clTiltRotator.m_clPoint_GTR2_0.Add(clPntExcavatorAxis);

                m_clEquipment.m_clPosition1_0.Add(clPntExcavatorAxis);
                m_clEquipment.m_clPosition2_0.Add(clPntExcavatorAxis);

                // The companion object gets the pivot lowered by m_dBasePntHoehe and the raw
                // heading.
                if (m_clPram != null)
                {
                    Point3D clRefPunkt = new aldenor.GEO.Point3D(m_clAktBasePnt_Drehkreuz);
                    clRefPunkt.Z -= m_dBasePntHoehe;
                    m_clPram.DataChanged(clRefPunkt, dNewRichtung);
                }

                // Logs three height differences with four decimals: GPS minus pivot, first segment
                // root minus pivot, and GPS minus first segment root.
                if (m_bTraceOn)
                {
                    double d1 = m_clAktGPS_Position.Z - m_clAktBasePnt_Drehkreuz.Z;
                    double d2 = m_clAusleger1.m_clPosition1.Z - m_clAktBasePnt_Drehkreuz.Z;
                    double d3 = m_clAktGPS_Position.Z - m_clAusleger1.m_clPosition1.Z;
                    string strTrace = string.Format("**** Delta: GPS-Base = {0:F4}, Ausleger Pos1-Base = {1:F4}, GPS-Ausleger Pos1 = {2:F4}", d1, d2, d3);
                    obmeno.Util.Logger.writeToLogFile(strTrace);
                }
            }
            catch
            {
            }

            // Outside the try block, so it also runs after a discarded exception. In Auto mode
            // DrawRubberband chooses between the left and right reference points and writes the
            // choice into m_eEquipmentAutoReference, which is then pushed to the tool. Otherwise
            // the rubberband is drawn to the tool's current reference point.
            if (m_eEquipmentReference == eEquipmentReference.Auto)
            {
                DrawRubberband(m_clEquipment.ReferencepointLeft, m_clEquipment.ReferencepointRight, ref m_eEquipmentAutoReference);
                m_clEquipment.AutoReferencePointPosition = m_eEquipmentAutoReference;
            }
            else
                DrawRubberband(m_clEquipment.ActualReferencePoint);
        }

        /// <summary>
        /// Predicts the GPS point for a given rotation and two raw tilts, around the pivot from the
        /// last DataChanged. It reuses Calculate_OberwagenEbene, so the stored tilts, the plane and
        /// the transformation are overwritten with the simulated values. The rotation here uses its
        /// own local matrix, so m_clZRotationMatrix is untouched.
        /// </summary>
        public aldenor.GEO.Point3D GpsPosition_Simulation(double dRotation, double dWklOberwagenLgsensor, double dWklOberwagenQuersensor)
        {
            Point3D clPntGpsGeometrisch = new aldenor.GEO.Point3D(m_clDistBasePnt2GPS);
            double dRad = aldenorGeo.Angle2Rad(dRotation, m_eUnitAngles);
            double dsin = Math.Sin(dRad);
            double dcos = Math.Cos(dRad);

            aldenor.Matrix.CL_aldenorMatrix clZRotationMatrix = new aldenor.Matrix.CL_aldenorMatrix(3, 3);
            clZRotationMatrix.Clear();
            clZRotationMatrix[0, 0] = dcos;
            clZRotationMatrix[0, 1] = -dsin;
            clZRotationMatrix[1, 0] = dsin;
            clZRotationMatrix[1, 1] = dcos;
            clZRotationMatrix[2, 2] = 1.0;

            Calculate_OberwagenEbene(dWklOberwagenLgsensor, dWklOberwagenQuersensor);
            clPntGpsGeometrisch.Set(m_clOberwagenEbene.GetPoint(clPntGpsGeometrisch));
            clPntGpsGeometrisch = clZRotationMatrix.Multiply(clPntGpsGeometrisch);

            clPntGpsGeometrisch.Add(m_clAktBasePnt_Drehkreuz);

            return clPntGpsGeometrisch;
        }

        /// <summary>
        /// The base class advances m_eEquipmentReference; the new value is copied to the active
        /// tool so its reference point follows.
        /// </summary>
        public override eEquipmentReference IncrementEquipmentReferencePoint()
        {
            base.IncrementEquipmentReferencePoint();

            if (m_clEquipment != null)
                m_clEquipment.ReferencePointPosition = m_eEquipmentReference;

            return m_eEquipmentReference;
        }

        /// <summary>
        /// Must run before any drawing. It sets the VectorDraw document here and in
        /// m_liSelectedFigures, stores the block files, derives the bucket variant files and hands
        /// everything to the active tool.
        /// </summary>
        public void Initialize_VD
        (
            vdDocument vdDoc, string csBlockOberwagen,
            string csBlockOberwagenSolo, string csBlockRaupe, string csBlockKabine, string csBlockAusleger1,
            string csBlockAusleger2, string csBlockAusleger3, string csBlockStiel, string csBlockLoeffel,
            int nPickSize
        )
        {
            m_vdDocument = vdDoc;
            m_liSelectedFigures.m_vdDocument = vdDoc;
            m_csBlockOberwagen = csBlockOberwagen;
            m_csBlockOberwagenSolo = csBlockOberwagenSolo;
            m_csBlockRaupeSolo = csBlockRaupe;
            m_csBlockKabineSolo = csBlockKabine;
            m_csBlockAusleger1 = csBlockAusleger1;
            m_csBlockAusleger2 = csBlockAusleger2;
            m_csBlockAusleger3 = csBlockAusleger3;
            m_csBlockStiel = csBlockStiel;
            m_csBlockLoeffel = csBlockLoeffel;

            // Derived names add a suffix before the extension in the same folder; for example
            // B.vdf gives B_Wechsler.vdf and B_Rect.vdf.
            m_csBlockLoeffelWechsler = Path.Combine(Path.GetDirectoryName(m_csBlockLoeffel), Path.GetFileNameWithoutExtension(m_csBlockLoeffel) + "_Wechsler" + Path.GetExtension(m_csBlockLoeffel));
            m_csBlockLoeffelRect = Path.Combine(Path.GetDirectoryName(m_csBlockLoeffel), Path.GetFileNameWithoutExtension(m_csBlockLoeffel) + "_Rect" + Path.GetExtension(m_csBlockLoeffel));
            // Both tilt-rotator blocks use the Wechsler file name. Each derived path falls back to
            // the plain bucket file when its own file does not exist, so a missing variant draws
            // the bucket block instead.
            m_csBlockTiltRotator1 = m_csBlockLoeffelWechsler;
            m_csBlockTiltRotator2 = m_csBlockLoeffelWechsler;

            if (!File.Exists(m_csBlockLoeffelRect)) m_csBlockLoeffelRect = m_csBlockLoeffel;
            if (!File.Exists(m_csBlockLoeffelWechsler)) m_csBlockLoeffelWechsler = m_csBlockLoeffel;
            if (!File.Exists(m_csBlockTiltRotator1)) m_csBlockTiltRotator1 = m_csBlockLoeffel;
            if (!File.Exists(m_csBlockTiltRotator2)) m_csBlockTiltRotator2 = m_csBlockLoeffel;

            // Only the tool active at this moment receives the document, files and layers. The
            // free tool takes the bucket file names under its own field names.
            switch (m_eEquipmentType)
            {
                case eEquipmentType.Bucket:
                    this.m_clLoeffel.m_vdDocument = m_vdDocument;
                    this.m_clLoeffel.m_csBlockLoeffel = m_csBlockLoeffel;
                    this.m_clLoeffel.m_csBlockLoeffelWechsler = m_csBlockLoeffelWechsler;
                    this.m_clLoeffel.m_csBlockLoeffelRect = m_csBlockLoeffelRect;
                    this.m_clLoeffel.m_csBlockTiltRotator1 = m_csBlockTiltRotator1;
                    this.m_clLoeffel.m_csBlockTiltRotator2 = m_csBlockTiltRotator2;
                    this.m_clLoeffel.m_csLayerExcavator = m_csLayerExcavator;
                    this.m_clLoeffel.m_csLayerBucket = m_csLayerBucket;
                    this.m_clLoeffel.m_csLayerBucket2 = m_csLayerBucket2;
                    this.m_clLoeffel.m_csLayerBucket3 = m_csLayerBucket3;
                    break;
                case eEquipmentType.Cube:
                case eEquipmentType.Cylinder:
                    this.m_clFreeEquipment.m_vdDocument = m_vdDocument;
                    this.m_clFreeEquipment.m_csBlockEquipment = m_csBlockLoeffel;
                    this.m_clFreeEquipment.m_csBlockEquipmentWechsler = m_csBlockLoeffelWechsler;
                    this.m_clFreeEquipment.m_csBlockEquipmentRect = m_csBlockLoeffelRect;
                    this.m_clFreeEquipment.m_csBlockTiltRotator1 = m_csBlockTiltRotator1;
                    this.m_clFreeEquipment.m_csBlockTiltRotator2 = m_csBlockTiltRotator2;
                    this.m_clFreeEquipment.m_csLayerExcavator = m_csLayerExcavator;
                    this.m_clFreeEquipment.m_csLayerEquipment = m_csLayerBucket;
                    this.m_clFreeEquipment.m_csLayerEquipment2 = m_csLayerBucket2;
                    this.m_clFreeEquipment.m_csLayerEquipment3 = m_csLayerBucket3;
                    break;
            }

            // Same pick size that the PickSize property sets.
            this.m_vdDocument.GlobalRenderProperties.PickSize = nPickSize;
        }
        #endregion

        #region internal functions
        /// <summary>
        /// Inserts the Raupe and OberwagenSolo blocks at the pivot, untilted and unrotated, with
        /// black pen, the class transparency and glass transparency mode. Both are collected in
        /// m_vdEnts_Oberwagen1 so later rotations and erasing act on them together. Each block has
        /// its own try, so a failing block is logged and the other is still inserted.
        /// </summary>
        private void Insert_Oberwagen()
        {
            if (null == m_vdEnts_Oberwagen1)
                m_vdEnts_Oberwagen1 = new vdEntities();

            try
            {
                // Raupe
                m_vdHDL_RaupeSolo1 = aldenor.VDRAW.CL_aldenorVDRAW.BlockInsert_HDL
                (
                    m_vdDocument, m_csBlockRaupeSolo, m_clAktBasePnt_Drehkreuz,
                    1.0, Width, m_dBasePntHoehe, 0,
                    m_csLayerExcavator, null
                );

                // BlockInsert_HDL returns a handle; the figure is looked up again by it to set pen
                // and transparency.
                vdInsert vdInsert = (vdInsert)m_vdDocument.FindFromHandle(m_vdHDL_RaupeSolo1, typeof(VectorDraw.Professional.vdFigures.vdInsert));
                vdInsert.PenColor.FromSystemColor(Color.Black);
                vdInsert.PenColor.AlphaBlending = (Byte)m_nTransparency;
                vdInsert.TransparencyMethod = vdFigure.TransparencyMethodEnum.vdFigureTransparencyMethodGlass;
                m_vdEnts_Oberwagen1.AddItem(vdInsert);
            }
            catch
            {
                obmeno.Util.Logger.writeToLogFile("Exception caught: Insert_Oberwagen Raupe");
            }

            try
            {
                // Oberwagen
                m_vdHDL_OberwagenSolo1 = aldenor.VDRAW.CL_aldenorVDRAW.BlockInsert_HDL
                (
                    m_vdDocument, m_csBlockOberwagenSolo, m_clAktBasePnt_Drehkreuz,
                    1.0, Width, 1.0, 0,
                    m_csLayerExcavator, null
                );

                vdInsert vdInsert2 = (vdInsert)m_vdDocument.FindFromHandle(m_vdHDL_OberwagenSolo1, typeof(VectorDraw.Professional.vdFigures.vdInsert));
                vdInsert2.PenColor.FromSystemColor(Color.Black);
                vdInsert2.PenColor.AlphaBlending = (Byte)m_nTransparency;
                vdInsert2.TransparencyMethod = vdFigure.TransparencyMethodEnum.vdFigureTransparencyMethodGlass;
                m_vdEnts_Oberwagen1.AddItem(vdInsert2);
            }
            catch
            {
                obmeno.Util.Logger.writeToLogFile("Exception caught: Insert_Oberwagen Oberwagen");
            }
        }

        /// <summary>
        /// Three-block form (Raupe, Kabine, OberwagenSolo) using the shorter BlockInsert_HDL
        /// overload. It also calls Update and Invalidate on each insert before adding it to the
        /// group.
        /// </summary>
        private void Insert_Oberwagen_2()
        {
            if (null == m_vdEnts_Oberwagen1)
                m_vdEnts_Oberwagen1 = new vdEntities();

            try
            {
                // Raupe
                m_vdHDL_RaupeSolo1 = aldenor.VDRAW.CL_aldenorVDRAW.BlockInsert_HDL
                (
                    m_vdDocument, m_csBlockRaupeSolo, m_clAktBasePnt_Drehkreuz, Width,
                    0, m_csLayerExcavator, null
                );

                vdInsert vdInsert = (vdInsert)m_vdDocument.FindFromHandle(m_vdHDL_RaupeSolo1, typeof(vdInsert));
                vdInsert.PenColor.FromSystemColor(Color.Black);
                vdInsert.PenColor.AlphaBlending = (Byte)m_nTransparency;
                vdInsert.TransparencyMethod = vdFigure.TransparencyMethodEnum.vdFigureTransparencyMethodGlass;
                vdInsert.Update();
                vdInsert.Invalidate();
                m_vdEnts_Oberwagen1.AddItem(vdInsert);
            }
            catch
            {
                obmeno.Util.Logger.writeToLogFile("Exception caught: Insert_Oberwagen Raupe");
            }

            try
            {
                // Kabine
                m_vdHDL_KabineSolo1 = aldenor.VDRAW.CL_aldenorVDRAW.BlockInsert_HDL
                (
                    m_vdDocument, m_csBlockKabineSolo, m_clAktBasePnt_Drehkreuz, Width,
                    0, m_csLayerExcavator, null
                );

                vdInsert vdInsert2 = (vdInsert)m_vdDocument.FindFromHandle(m_vdHDL_KabineSolo1, typeof(vdInsert));
                vdInsert2.PenColor.FromSystemColor(Color.Black);
                vdInsert2.PenColor.AlphaBlending = (Byte)m_nTransparency;
                vdInsert2.TransparencyMethod = vdFigure.TransparencyMethodEnum.vdFigureTransparencyMethodGlass;
                vdInsert2.Update();
                vdInsert2.Invalidate();
                m_vdEnts_Oberwagen1.AddItem(vdInsert2);
            }
            catch
            {
                obmeno.Util.Logger.writeToLogFile("Exception caught: Insert_Oberwagen Kabine");
            }

            try
            {
                // Oberwagen
                m_vdHDL_OberwagenSolo1 = aldenor.VDRAW.CL_aldenorVDRAW.BlockInsert_HDL
                (
                    m_vdDocument, m_csBlockOberwagenSolo, m_clAktBasePnt_Drehkreuz, Width,
                    0, m_csLayerExcavator, null
                );

                vdInsert vdInsert3 = (vdInsert)m_vdDocument.FindFromHandle(m_vdHDL_OberwagenSolo1, typeof(vdInsert));
                vdInsert3.PenColor.FromSystemColor(Color.Black);
                vdInsert3.PenColor.AlphaBlending = (Byte)m_nTransparency;
                vdInsert3.TransparencyMethod = vdFigure.TransparencyMethodEnum.vdFigureTransparencyMethodGlass;
                vdInsert3.Update();
                vdInsert3.Invalidate();
                m_vdEnts_Oberwagen1.AddItem(vdInsert3);
            }
            catch
            {
                obmeno.Util.Logger.writeToLogFile("Exception caught: Insert_Oberwagen Oberwagen");
            }
        }

        /// <summary>
        /// Removes the previous carriage inserts and their handles, then inserts fresh ones.
        /// Starting from fresh inserts on every draw keeps the rotations in Draw_V1 and Draw_V2
        /// from piling up. In the Lengthwise view nothing is reinserted unless several views are
        /// shown, and DrawOberwagen from the base class can switch the carriage off.
        /// </summary>
        private void Update_Oberwagen()
        {
            if (null != m_vdEnts_Oberwagen1)
            {
                m_vdEnts_Oberwagen1.EraseAll();
                m_vdEnts_Oberwagen1.RemoveAll();
                m_vdHDL_RaupeSolo1 = null;
                m_vdHDL_KabineSolo1 = null;
                m_vdHDL_OberwagenSolo1 = null;
            }

            if (DrawOberwagen && (m_eAktView != eView.Lengthwise || (m_eAktView == eView.Lengthwise && true == m_clViewStatus.MultiViewIsOn)))
                Insert_Oberwagen();
        }

        /// <summary>
        /// Inserts the first segment at its start point, passing its length and 0.4 to
        /// BlockInsert_HDL. The entity group is created on first use.
        /// </summary>
        private void Insert_Ausleger()
        {
            try
            {
                m_vdHDL_Ausleger1 = aldenor.VDRAW.CL_aldenorVDRAW.BlockInsert_HDL
                (
                    m_vdDocument, m_csBlockAusleger1, m_clAusleger1.m_clPosition1,
                    m_clAusleger1.m_clDimensions.m_dLength, 0.4, m_clAusleger1.m_clDimensions.m_dLength,
                    0, m_csLayerExcavator, null
                );

                vdInsert vdInsert = (vdInsert)m_vdDocument.FindFromHandle(m_vdHDL_Ausleger1, typeof(VectorDraw.Professional.vdFigures.vdInsert));
                vdInsert.PenColor.FromSystemColor(Color.Black);
                vdInsert.PenColor.AlphaBlending = (Byte)m_nTransparency;
                vdInsert.TransparencyMethod = vdFigure.TransparencyMethodEnum.vdFigureTransparencyMethodGlass;
                vdInsert.Update();
                vdInsert.Invalidate();

                if (null == m_vdEnts_Ausleger1)
                    m_vdEnts_Ausleger1 = new vdEntities();
                m_vdEnts_Ausleger1.AddItem(vdInsert);
            }
            catch
            {
                obmeno.Util.Logger.writeToLogFile("Exception caught: Insert_Oberwagen Ausleger 1");
            }
        }

        /// <summary>
        /// Same as Insert_Ausleger for the second segment, using the shorter overload;
        /// Insert_Ausleger3 follows the same pattern.
        /// </summary>
        private void Insert_Ausleger2()
        {
            try
            {
                m_vdHDL_Ausleger2 = aldenor.VDRAW.CL_aldenorVDRAW.BlockInsert_HDL
                (
                    m_vdDocument, m_csBlockAusleger2, m_clAusleger2.m_clPosition1,
                    m_clAusleger2.m_clDimensions.m_dLength, 0, m_csLayerExcavator, null
                );

                vdInsert vdInsert = (vdInsert)m_vdDocument.FindFromHandle(m_vdHDL_Ausleger2, typeof(VectorDraw.Professional.vdFigures.vdInsert));
                vdInsert.PenColor.FromSystemColor(Color.Black);
                vdInsert.PenColor.AlphaBlending = (Byte)m_nTransparency;
                vdInsert.TransparencyMethod = vdFigure.TransparencyMethodEnum.vdFigureTransparencyMethodGlass;
                vdInsert.Update();
                vdInsert.Invalidate();

                if (null == m_vdEnts_Ausleger2)
                    m_vdEnts_Ausleger2 = new vdEntities();
                m_vdEnts_Ausleger2.AddItem(vdInsert);
            }
            catch
            {
                obmeno.Util.Logger.writeToLogFile("Exception caught: Insert_Oberwagen Ausleger 2");
            }
        }

        private void Insert_Ausleger3()
        {
            try
            {
                m_vdHDL_Ausleger3 = aldenor.VDRAW.CL_aldenorVDRAW.BlockInsert_HDL
                (
                    m_vdDocument, m_csBlockAusleger3, m_clAusleger3.m_clPosition1,
                    m_clAusleger3.m_clDimensions.m_dLength, 0, m_csLayerExcavator, null
                );

                vdInsert vdInsert = (vdInsert)m_vdDocument.FindFromHandle(m_vdHDL_Ausleger3, typeof(VectorDraw.Professional.vdFigures.vdInsert));
                vdInsert.PenColor.FromSystemColor(Color.Black);
                vdInsert.PenColor.AlphaBlending = (Byte)m_nTransparency;
                vdInsert.TransparencyMethod = vdFigure.TransparencyMethodEnum.vdFigureTransparencyMethodGlass;
                vdInsert.Update();
                vdInsert.Invalidate();

                if (null == m_vdEnts_Ausleger3)
                    m_vdEnts_Ausleger3 = new vdEntities();
                m_vdEnts_Ausleger3.AddItem(vdInsert);
            }
            catch
            {
                obmeno.Util.Logger.writeToLogFile("Exception caught: Insert_Oberwagen Ausleger 3");
            }
        }

        /// <summary>
        /// Same erase-and-reinsert pattern as Update_Oberwagen with the same Lengthwise rule.
        /// Update_Ausleger2, Update_Ausleger3 and Update_Stiel follow it too.
        /// </summary>
        private void Update_Ausleger()
        {
            if (null != m_vdEnts_Ausleger1)
            {
                m_vdEnts_Ausleger1.EraseAll();
                m_vdEnts_Ausleger1.RemoveAll();
                m_vdHDL_Ausleger1 = null;
            }

            if (m_eAktView != eView.Lengthwise || (m_eAktView == eView.Lengthwise && true == m_clViewStatus.MultiViewIsOn))
                Insert_Ausleger();
        }

        private void Update_Ausleger2()
        {
            if (null != m_vdEnts_Ausleger2)
            {
                m_vdEnts_Ausleger2.EraseAll();
                m_vdEnts_Ausleger2.RemoveAll();
                m_vdHDL_Ausleger2 = null;
            }

            if (m_eAktView != eView.Lengthwise || (m_eAktView == eView.Lengthwise && true == m_clViewStatus.MultiViewIsOn))
                Insert_Ausleger2();
        }

        private void Update_Ausleger3()
        {
            if (null != m_vdEnts_Ausleger3)
            {
                m_vdEnts_Ausleger3.EraseAll();
                m_vdEnts_Ausleger3.RemoveAll();
                m_vdHDL_Ausleger3 = null;
            }

            if (m_eAktView != eView.Lengthwise || (m_eAktView == eView.Lengthwise && true == m_clViewStatus.MultiViewIsOn))
                Insert_Ausleger3();
        }

        /// <summary>
        /// The stick block is inserted at the end point of the last active segment, or at the
        /// stick's own start when there is no segment.
        /// </summary>
        private void Insert_Stiel()
        {
            aldenor.GEO.Point3D clStiel1 = Stiel.Position1;

            if (m_nCountAusleger > 0)
            {
                clStiel1 = m_clAusleger1.m_clPosition2;

                if (m_nCountAusleger >= 2)
                {
                    if (m_nCountAusleger >= 3)
                        clStiel1 = m_clAusleger3.m_clPosition2;
                    else
                        clStiel1 = m_clAusleger2.m_clPosition2;
                }
            }

            try
            {
                m_vdHDL_Stiel = aldenor.VDRAW.CL_aldenorVDRAW.BlockInsert_HDL
                (
                    m_vdDocument, m_csBlockStiel, clStiel1, m_clStiel.m_clDimensions.m_dLength,
                    0, m_csLayerExcavator, null
                );

                vdInsert vdInsert = (vdInsert)m_vdDocument.FindFromHandle(m_vdHDL_Stiel, typeof(VectorDraw.Professional.vdFigures.vdInsert));
                vdInsert.PenColor.FromSystemColor(Color.Black);
                vdInsert.PenColor.AlphaBlending = (Byte)m_nTransparency;
                vdInsert.TransparencyMethod = vdFigure.TransparencyMethodEnum.vdFigureTransparencyMethodGlass;
                vdInsert.Update();
                vdInsert.Invalidate();

                if (null == m_vdEnts_Stiel)
                    m_vdEnts_Stiel = new vdEntities();
                m_vdEnts_Stiel.AddItem(vdInsert);
            }
            catch
            {
                obmeno.Util.Logger.writeToLogFile("Exception caught: Insert_Oberwagen Stiel");
            }
        }

        private void Update_Stiel()
        {
            if (null != m_vdEnts_Stiel)
            {
                m_vdEnts_Stiel.EraseAll();
                m_vdEnts_Stiel.RemoveAll();
                m_vdHDL_Stiel = null;
            }

            if (m_eAktView != eView.Lengthwise || (m_eAktView == eView.Lengthwise && true == m_clViewStatus.MultiViewIsOn))
                Insert_Stiel();
        }

        /// <summary>
        /// Lets the active tool reinsert its own blocks with the current color, transparency and
        /// view settings.
        /// </summary>
        private void Update_Equipment()
        {
            switch (m_eEquipmentType)
            {
                case eEquipmentType.Bucket:
                    m_clLoeffel.Update(m_clBucketCurrentColor, m_nTransparency, m_eAktView, m_clViewStatus);
                    break;
                case eEquipmentType.Cube:
                case eEquipmentType.Cylinder:
                    m_clFreeEquipment.Update(m_clBucketCurrentColor, m_nTransparency, m_eAktView, m_clViewStatus);
                    break;
            }
        }

        /// <summary>
        /// Removes the free tool's drawing.
        /// </summary>
        public void DeleteFreeEquipmentInDrawing()
        {
            m_clFreeEquipment.Delete_Me();
        }

        public void DeleteBucketInDrawing()
        {
            m_clLoeffel.Delete_Me();
        }

        /// <summary>
        /// This parameterless form removes only the free tool's drawing, like
        /// DeleteFreeEquipmentInDrawing.
        /// </summary>
        public void DeleteEquipmentInDrawing()
        {
            m_clFreeEquipment.Delete_Me();
        }

        /// <summary>
        /// Cube and Cylinder remove the free tool drawing; Bucket and any other type remove the
        /// bucket drawing.
        /// </summary>
        public void DeleteEquipmentInDrawing(eEquipmentType _eEquipmentType)
        {
            switch (_eEquipmentType)
            {
                case eEquipmentType.Bucket:
                    DeleteBucketInDrawing();
                    break;
                case eEquipmentType.Cube:
                case eEquipmentType.Cylinder:
                    DeleteEquipmentInDrawing();
                    break;
                default:              // eEquipmentType.LoadingShovel
                    DeleteBucketInDrawing();
                    break;
            }
        }

        /// <summary>
        /// Draws the tool reference point as a sphere. The first call creates it and remembers its
        /// position; later calls move it by the difference to the last position with a translation
        /// matrix. Example: last (10, 5, 2) and now (11, 5, 1.5) give an offset of (1, 0, -0.5). A
        /// NaN coordinate skips the update, and any exception is discarded.
        /// </summary>
        public override void DrawEquipmentReferencePoint()
        {
            if (false == m_bShowEquipmentReferencePoint)
                return;

            try
            {
                aldenor.GEO.Point3D clRefPoint = m_clEquipment.ActualReferencePoint;

                if (true == Double.IsNaN(clRefPoint.X) || true == Double.IsNaN(clRefPoint.Y) || true == Double.IsNaN(clRefPoint.Z))
                    return;

                // The handle field is shared with DrawBucketReferencePoint_Circle, which looks the
                // same handle up as a vdCircle rather than a vdPolyface.
                if (null == m_vdHDL_EquipmentRefPoint)
                {
                    // VDRAW-Referenzpunkt einmalig definieren

                    m_clLastBucketRefPoint = new Point3D(m_clEquipment.ActualReferencePoint);
                    m_vdHDL_EquipmentRefPoint = aldenor.VDRAW.CL_aldenorVDRAW.CreateSphere
                        (m_vdDocument, clRefPoint, m_dRadiusEquipmentRefPoint, m_csLayerBucketRefPoint, System.Drawing.Color.Red, null);
                }
                else
                {
                    // der Referenzpunkt wird durch neuen Punkt mit Hilfe einer Transformationsmatrix verschoben

                    gPoint clDelta = new gPoint(clRefPoint.X - m_clLastBucketRefPoint.X, clRefPoint.Y - m_clLastBucketRefPoint.Y, clRefPoint.Z - m_clLastBucketRefPoint.Z);
                    // Storing the new position before the move keeps the next delta relative to
                    // where the sphere now is.
                    m_clLastBucketRefPoint.Set(m_clEquipment.ActualReferencePoint);
                    Matrix clTrans = new Matrix();
                    clTrans.IdentityMatrix();
                    clTrans.Offset = clDelta;

                    vdPolyface vdBoomPoint = (vdPolyface)m_vdDocument.FindFromHandle(m_vdHDL_EquipmentRefPoint, typeof(VectorDraw.Professional.vdFigures.vdPolyface));
                    vdBoomPoint.Transformby(clTrans);
                    vdBoomPoint.Update();
                    vdBoomPoint.Invalidate();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Circle form of the reference marker on the machine layer. It is created once with radius
        /// 0.5 and a fixed extrusion vector that sets the plane it lies in; later only its center
        /// is moved. Unlike the sphere version it has no try block and reads the bucket directly.
        /// </summary>
        public void DrawBucketReferencePoint_Circle()
        {
            aldenor.GEO.Point3D clBucketRefPoint = m_clLoeffel.ActualReferencePoint;
            gPoint vdPos = new gPoint(clBucketRefPoint.X, clBucketRefPoint.Y, clBucketRefPoint.Z);

            vdLayer layer = aldenor.VDRAW.CL_aldenorVDRAW.GetOrCreateLayer(m_vdDocument, m_csLayerExcavator);

            if (null == m_vdHDL_EquipmentRefPoint)
            {
                VectorDraw.Professional.vdFigures.vdCircle curveO = new VectorDraw.Professional.vdFigures.vdCircle();
                curveO.SetUnRegisterDocument(m_vdDocument);
                curveO.setDocumentDefaults();
                curveO.Layer = layer;
                curveO.Center = new gPoint(vdPos);
                curveO.Radius = 0.5;
                curveO.ExtrusionVector = new VectorDraw.Geometry.Vector(0.4826, 0.4735, 0.7368);
                curveO.PenColor.FromSystemColor(Color.Red);
                aldenor.VDRAW.CL_aldenorVDRAW.AddToActiveLayoutEntities(m_vdDocument, curveO);
                m_vdHDL_EquipmentRefPoint = curveO.Handle;
            }
            else
            {
                VectorDraw.Professional.vdFigures.vdCircle curveO = (VectorDraw.Professional.vdFigures.vdCircle)m_vdDocument.FindFromHandle(m_vdHDL_EquipmentRefPoint, typeof(VectorDraw.Professional.vdFigures.vdCircle));
                curveO.Center.SetValue(vdPos.x, vdPos.y, vdPos.z);
                curveO.Update();
                curveO.Invalidate();
            }
        }

        /// <summary>
        /// Places a sphere 5 units above the pivot, created once and then moved by deltas like the
        /// reference sphere. With m_bDrawGpsPointPosition set it also draws the GPS marker and the
        /// joint, quick-hitch and tilt-rotator markers.
        /// </summary>
        public void DrawBasePointPosition()
        {
            aldenor.GEO.Point3D clBasePointPosition = new aldenor.GEO.Point3D(AktBasisPkt_Drehkreuz.X, AktBasisPkt_Drehkreuz.Y, AktBasisPkt_Drehkreuz.Z + 5.0);

            if (null == m_vdHDL_BasePointPosition)
            {
                // VDRAW-Referenzpunkt einmalig definieren

                m_clLastBasePointPosition = new aldenor.GEO.Point3D(clBasePointPosition);
                m_vdHDL_BasePointPosition = aldenor.VDRAW.CL_aldenorVDRAW.CreateSphere
                    (m_vdDocument, m_clLastBasePointPosition, m_dRadiusEquipmentRefPoint, m_csLayerExcavator, System.Drawing.Color.Red, null);
            }
            else
            {
                // der Drehpunkt wird durch neuen Punkt mit Hilfe einer Transformationsmatrix verschoben

                gPoint clDelta = new gPoint(clBasePointPosition.X - m_clLastBasePointPosition.X, clBasePointPosition.Y - m_clLastBasePointPosition.Y, clBasePointPosition.Z - m_clLastBasePointPosition.Z);
                m_clLastBasePointPosition.Set(clBasePointPosition);
                Matrix clTrans = new Matrix();
                clTrans.IdentityMatrix();
                clTrans.Offset = clDelta;

                vdPolyface vdBasePointPosition = (vdPolyface)m_vdDocument.FindFromHandle(m_vdHDL_BasePointPosition, typeof(VectorDraw.Professional.vdFigures.vdPolyface));
                vdBasePointPosition.Transformby(clTrans);
                vdBasePointPosition.Update();
                vdBasePointPosition.Invalidate();
            }

            if (m_bDrawGpsPointPosition)
            {
                DrawGpsPointPosition();
                DrawBoomPointsPosition();
                DrawQuickHitchPointsPosition();
                DrawTiltrotatorPointsPosition();
            }
        }

        /// <summary>
        /// Also removes the joint markers that DrawBasePointPosition adds.
        /// </summary>
        public override void DeleteBasePointPosition()
        {
            base.DeleteBasePointPosition();
            DeleteBoomPointsPosition();
        }

        /// <summary>
        /// Colors tell the joints apart: first segment start blue and end orange, second segment
        /// end magenta, third segment end lime, stick end red.
        /// </summary>
        private void DrawBoomPointsPosition()
        {
            if (m_nCountAusleger > 0)
            {
                Ausleger1.DrawPoint2Position(m_vdDocument, m_dRadiusEquipmentRefPoint, System.Drawing.Color.Orange);
                Ausleger1.DrawPoint1Position(m_vdDocument, m_dRadiusEquipmentRefPoint, System.Drawing.Color.Blue);

                if (m_nCountAusleger >= 2)
                {
                    Ausleger2.DrawPoint2Position(m_vdDocument, m_dRadiusEquipmentRefPoint, System.Drawing.Color.Magenta);

                    if (m_nCountAusleger >= 3)
                        Ausleger3.DrawPoint2Position(m_vdDocument, m_dRadiusEquipmentRefPoint, System.Drawing.Color.Lime);
                }
            }

            Stiel.DrawPoint2Position(m_vdDocument, m_dRadiusEquipmentRefPoint, System.Drawing.Color.Red);
        }

        /// <summary>
        /// Quick-hitch markers G and GS are drawn only when the tool has a quick hitch; the
        /// tilt-rotator markers below only with a tilt rotator.
        /// </summary>
        private void DrawQuickHitchPointsPosition()
        {
            if (m_clEquipment.WithQuickHitch)
            {
                m_clEquipment.m_clQuickHitch.DrawPoint_G_Position(m_vdDocument, m_dRadiusEquipmentRefPoint, System.Drawing.Color.Magenta);
                m_clEquipment.m_clQuickHitch.DrawPoint_GS_Position(m_vdDocument, m_dRadiusEquipmentRefPoint, System.Drawing.Color.Magenta);
            }
        }

        private void DrawTiltrotatorPointsPosition()
        {
            if (m_clEquipment.WithTiltrotator)
            {
                m_clEquipment.m_clTiltRotator.DrawPoint_GS_Position(m_vdDocument, m_dRadiusEquipmentRefPoint, System.Drawing.Color.YellowGreen);
                m_clEquipment.m_clTiltRotator.DrawPoint_GRP_Position(m_vdDocument, m_dRadiusEquipmentRefPoint, System.Drawing.Color.LightGreen);
                m_clEquipment.m_clTiltRotator.DrawPoint_GTR_Position(m_vdDocument, m_dRadiusEquipmentRefPoint, System.Drawing.Color.Cyan);
            }
        }

        /// <summary>
        /// Mirrors DrawBoomPointsPosition for the current segment count.
        /// </summary>
        internal void DeleteBoomPointsPosition()
        {
            if (m_nCountAusleger > 0)
            {
                Ausleger1.DeletePoint1Position(m_vdDocument);
                Ausleger1.DeletePoint2Position(m_vdDocument);

                if (m_nCountAusleger >= 2)
                {
                    Ausleger2.DeletePoint2Position(m_vdDocument);
                    if (m_nCountAusleger >= 3)
                        Ausleger3.DeletePoint2Position(m_vdDocument);
                }
            }

            Stiel.DeletePoint2Position(m_vdDocument);
        }

        /// <summary>
        /// GPS marker 5 units above the computed GPS point, in blue, moved by deltas after the
        /// first call.
        /// </summary>
        private void DrawGpsPointPosition()
        {
            aldenor.GEO.Point3D clGpsPointPosition = new aldenor.GEO.Point3D(m_clAktGPS_Position.X, m_clAktGPS_Position.Y, m_clAktGPS_Position.Z + 5.0);

            if (null == m_vdHDL_GpsPointPosition)
            {
                // VDRAW-Referenzpunkt einmalig definieren

                m_clLastGpsPointPosition = new aldenor.GEO.Point3D(clGpsPointPosition);
                m_vdHDL_GpsPointPosition = aldenor.VDRAW.CL_aldenorVDRAW.CreateSphere
                    (m_vdDocument, m_clLastGpsPointPosition, m_dRadiusEquipmentRefPoint, m_csLayerExcavator, System.Drawing.Color.Blue, null);
            }
            else
            {
                // der Drehpunkt wird durch neuen Punkt mit Hilfe einer Transformationsmatrix verschoben

                gPoint clDelta = new gPoint(clGpsPointPosition.X - m_clLastGpsPointPosition.X, clGpsPointPosition.Y - m_clLastGpsPointPosition.Y, clGpsPointPosition.Z - m_clLastGpsPointPosition.Z);
                m_clLastGpsPointPosition.Set(clGpsPointPosition);
                Matrix clTrans = new Matrix();
                clTrans.IdentityMatrix();
                clTrans.Offset = clDelta;

                vdPolyface vdGpsPointPosition = (vdPolyface)m_vdDocument.FindFromHandle(m_vdHDL_GpsPointPosition, typeof(VectorDraw.Professional.vdFigures.vdPolyface));
                vdGpsPointPosition.Transformby(clTrans);
                vdGpsPointPosition.Update();
                vdGpsPointPosition.Invalidate();
            }
        }

        /// <summary>
        /// Marks the sphere deleted and clears the handle, so the next DrawGpsPointPosition creates
        /// a new one.
        /// </summary>
        internal override void DeleteGpsPointPosition()
        {
            if (null != m_vdHDL_GpsPointPosition)
            {
                vdPolyface vdGpsPointPosition = (vdPolyface)m_vdDocument.FindFromHandle(m_vdHDL_GpsPointPosition, typeof(vdPolyface));
                vdGpsPointPosition.Deleted = true;
                vdGpsPointPosition.Update();
                vdGpsPointPosition.Invalidate();
                m_vdHDL_GpsPointPosition = null;
            }
        }

        /// <summary>
        /// Uses the active tool's current and right reference points for the section.
        /// </summary>
        public override void DrawSchnitt(double _dRotation, eView eAktView)
        {
            DrawSchnitt(_dRotation, eAktView, this.m_clEquipment.ActualReferencePoint, this.m_clEquipment.ReferencepointRight);
        }

        /// <summary>
        /// Drawing path for a version 1 bucket. The parts are reinserted at their final world
        /// anchors and then turned about those anchors in a fixed order: tilts and inclinations
        /// first, then the swing angle, then the heading. Turning about the anchor keeps each
        /// part's start in place while orienting it. The tool handling here always uses
        /// m_clLoeffel.
        /// </summary>
        internal void Draw_V1(bool bRegenView, eView eAktView, double dRichtung, bool _bDrawSchnitt)
        {
            double a = 0;
            m_eAktView = eAktView;
            bool bDrawSchnitt = _bDrawSchnitt && m_bDGM_On;

            if (null != m_clPram)
                m_clPram.Draw(eAktView);

            Update_Oberwagen();
            // The transformation angle is folded: values between 90 and 270 lose 180, and the
            // result is negated. Example: 185 becomes 5 and then -5; 30 becomes -30. The Y angle
            // below is treated the same way.
            a = m_clOberwagenTrans.m_dRotationsWinkel_X;
            if ((a > 90.0) && (a < 270.0))
                a -= 180.0;
            a = -a;
            RotateElements_X(a, m_clAktBasePnt_Drehkreuz, m_vdEnts_Oberwagen1);
            a = m_clOberwagenTrans.m_dRotationsWinkel_Y;
            if ((a > 90.0) && (a < 270.0))
                a -= 180.0;
            a = -a;
            RotateElements_Y(a, m_clAktBasePnt_Drehkreuz, m_vdEnts_Oberwagen1);

            double sinD = Math.Sin(aldenorGeo.Angle2Rad(m_dRotationSchwenkausleger, m_eUnitAngles));
            double cosD = Math.Cos(aldenorGeo.Angle2Rad(m_dRotationSchwenkausleger, m_eUnitAngles));

            // Same twist formula as DataChanged, recomputed from the stored angles.
            double TwistAngle = -m_dOberwagenNeigung_X * sinD + m_dOberwagenNeigung_Y * cosD;

            // Center for the stick's inclination: the end of the last active segment, or the stick
            // start when there are no segments.
            Point3D clT5Pos = m_clStiel.Position1;

            if (m_nCountAusleger > 0)
            {
                Update_Ausleger();
                // The normalized inclination is stored as m_dRotationLast and used as the Y
                // rotation. The twist is applied as a negative X turn about the same start point.
                m_clAusleger1.m_dRotationLast = m_clAusleger1.NormalizedAngle(m_eUnitAngles);
                RotateElements_Y(m_clAusleger1.m_dRotationLast, m_clAusleger1.m_clPosition1, m_vdEnts_Ausleger1);
                RotateElements_X(-TwistAngle, m_clAusleger1.m_clPosition1, m_vdEnts_Ausleger1);
                clT5Pos = m_clAusleger1.m_clPosition2;

                if (m_nCountAusleger >= 2)
                {
                    Update_Ausleger2();
                    m_clAusleger2.m_dRotationLast = m_clAusleger2.NormalizedAngle(m_eUnitAngles);
                    RotateElements_Y(m_clAusleger2.m_dRotationLast, m_clAusleger2.m_clPosition1, m_vdEnts_Ausleger2);
                    RotateElements_X(-TwistAngle, m_clAusleger2.m_clPosition1, m_vdEnts_Ausleger2);
                    clT5Pos = m_clAusleger2.m_clPosition2;

                    if (m_nCountAusleger >= 3)
                    {
                        Update_Ausleger3();
                        m_clAusleger3.m_dRotationLast = m_clAusleger3.NormalizedAngle(m_eUnitAngles);
                        RotateElements_Y(m_clAusleger3.m_dRotationLast, m_clAusleger3.m_clPosition1, m_vdEnts_Ausleger3);
                        RotateElements_X(-TwistAngle, m_clAusleger3.m_clPosition1, m_vdEnts_Ausleger3);
                        clT5Pos = m_clAusleger3.m_clPosition2;
                    }
                }
            }

            Update_Stiel();
            m_clStiel.m_dRotationLast = m_clStiel.NormalizedAngle(m_eUnitAngles);
            RotateElements_Y(m_clStiel.m_dRotationLast, clT5Pos, m_vdEnts_Stiel);
            RotateElements_X(-TwistAngle, m_clStiel.m_clPosition1, m_vdEnts_Stiel);

            m_clLoeffel.Update(m_clBucketCurrentColor, m_nTransparency, m_eAktView, this.m_clViewStatus);

            // A tilting bucket is first turned back by its GvertJ angle about Position1, tilted
            // about X and turned about Z at Position2. Both entity groups then get the inclination
            // plus GvertJ about Position1. A non-tilting bucket gets only the inclination.
            if (m_clLoeffel.Dimensions.IsTilting)
            {
                RotateElements_Y(-m_clLoeffel.Dimensions.m_dWinkel_GvertJ_Degree, m_clLoeffel.m_clPosition1, m_clLoeffel.m_vdEnts_Equipment1);
                RotateElements_X(-m_clLoeffel.m_dNeigung_Y_NormNull_Degree, m_clLoeffel.m_clPosition2, m_clLoeffel.m_vdEnts_Equipment1);
                RotateElements_Z(m_clLoeffel.m_dTiltRotation_Degree, m_clLoeffel.m_clPosition2, m_clLoeffel.m_vdEnts_Equipment1);
                m_clLoeffel.m_dRotationNeigungLast_Degree = m_clLoeffel.m_dNormalizedRotationPos1_Degree + m_clLoeffel.Dimensions.m_dWinkel_GvertJ_Degree;
                RotateElements_Y(m_clLoeffel.m_dRotationNeigungLast_Degree, m_clLoeffel.m_clPosition1, m_clLoeffel.m_vdEnts_Equipment0);
                RotateElements_Y(m_clLoeffel.m_dRotationNeigungLast_Degree, m_clLoeffel.m_clPosition1, m_clLoeffel.m_vdEnts_Equipment1);
            }
            else
            {
                m_clLoeffel.m_dRotationNeigungLast_Degree = m_clLoeffel.m_dNormalizedRotationPos1_Degree;
                RotateElements_Y(m_clLoeffel.m_dRotationNeigungLast_Degree, m_clLoeffel.m_clPosition1, m_clLoeffel.m_vdEnts_Equipment1);
            }

            // The twist is applied to the bucket only when it does not tilt.
            if (!m_clLoeffel.Dimensions.IsTilting)
            {
                RotateElements_X(-TwistAngle, m_clLoeffel.m_clPosition1, m_clLoeffel.m_vdEnts_Equipment1);
            }

            #region not with schwenkausleger
            // Swing angle about each part's own start; a tilting bucket also turns its extra group
            // when that group exists.
            if (m_dRotationSchwenkausleger != 0.0)
            {
                if (m_nCountAusleger > 0)
                {
                    RotateElements_Z(m_dRotationSchwenkausleger, m_clAusleger1.m_clPosition1, m_vdEnts_Ausleger1);

                    if (m_nCountAusleger >= 2)
                    {
                        RotateElements_Z(m_dRotationSchwenkausleger, m_clAusleger2.m_clPosition1, m_vdEnts_Ausleger2);

                        if (m_nCountAusleger >= 3)
                        {
                            RotateElements_Z(m_dRotationSchwenkausleger, m_clAusleger3.m_clPosition1, m_vdEnts_Ausleger3);
                        }
                    }
                }

                RotateElements_Z(m_dRotationSchwenkausleger, m_clStiel.m_clPosition1, m_vdEnts_Stiel);

                if (m_clLoeffel.Dimensions.IsTilting && null != m_clLoeffel.m_vdEnts_Equipment0)
                    RotateElements_Z(m_dRotationSchwenkausleger, m_clLoeffel.m_clPosition2, m_clLoeffel.m_vdEnts_Equipment0);

                RotateElements_Z(m_dRotationSchwenkausleger, m_clLoeffel.m_clPosition2, m_clLoeffel.m_vdEnts_Equipment1);
            }
            #endregion

            // Heading last, so it turns the already tilted and swung parts about their anchors;
            // the carriage turns about the pivot.
            RotateElements_Z(m_dOberwagenRichtung, m_clAktBasePnt_Drehkreuz, m_vdEnts_Oberwagen1);

            if (m_nCountAusleger > 0)
            {
                RotateElements_Z(m_dOberwagenRichtung, m_clAusleger1.m_clPosition1, m_vdEnts_Ausleger1);
                if (m_nCountAusleger >= 2)
                {
                    RotateElements_Z(m_dOberwagenRichtung, m_clAusleger2.m_clPosition1, m_vdEnts_Ausleger2);

                    if (m_nCountAusleger >= 3)
                    {
                        RotateElements_Z(m_dOberwagenRichtung, m_clAusleger3.m_clPosition1, m_vdEnts_Ausleger3);
                    }
                }
            }

            RotateElements_Z(m_dOberwagenRichtung, m_clStiel.m_clPosition1, m_vdEnts_Stiel);

            if (m_clLoeffel.Dimensions.IsTilting && null != m_clLoeffel.m_vdEnts_Equipment0)
                RotateElements_Z(m_dOberwagenRichtung, m_clLoeffel.m_clPosition2, m_clLoeffel.m_vdEnts_Equipment0);

            RotateElements_Z(m_dOberwagenRichtung, m_clLoeffel.m_clPosition2, m_clLoeffel.m_vdEnts_Equipment1);

            // Markers are refreshed after the parts, using the positions from DataChanged.
            DrawEquipmentReferencePoint();
            if (m_bShowBasePointPosition)
                DrawBasePointPosition();

            // The orientation line is drawn only in the two side views; SetView removes it in the
            // others.
            if (
                eAktView == eView.Lengthwise || eAktView == eView.Crosswise
            )
            {
                m_liSelectedFigures.DrawOrientationLine(m_clLoeffel.ActualReferencePoint, dRichtung, m_eUnitAngles, m_eAktView, m_csLayerExcavator);
            }

            // The section is redrawn only when DGM display is on, a terrain model is loaded, and
            // the direction differs from the last one drawn; m_dMemLastRichtung remembers that
            // direction.
            if (bDrawSchnitt && m_dMemLastRichtung != dRichtung && m_clAldenorDGM_VD_Akt != null)
            {
                m_dMemLastRichtung = dRichtung;
                DrawSchnitt(dRichtung, eAktView);
            }

            SetView(dRichtung, eAktView);

            // Erased items are cleared on every draw. Every m_nLimit_ClearDocument × 10 draws, the
            // document's garbage collector runs twice and the counter restarts, for example every
            // 50th draw with a limit of 5. The limit must be nonzero, or the modulo throws
            // DivideByZeroException.
            m_nCount_ClearDocument++;
            m_vdDocument.ClearEraseItems();

            if ((m_nCount_ClearDocument % (m_nLimit_ClearDocument * 10)) == 0)
            {
                m_vdDocument.GarbageCollector();
                m_vdDocument.GarbageCollector();
                m_nCount_ClearDocument = 0;
            }
        }

        /// <summary>
        /// Drawing path for every tool other than a version 1 bucket, including quick hitch and
        /// tilt rotator. Carriage, segments and stick are handled as in Draw_V1. The tool groups
        /// are turned about the _0 points from DataChanged for their tilts and inclination, and
        /// afterwards about the stick start for swing and heading. m_clEquipment stands for
        /// whichever tool is active, with GvertJ corrections applied only to the bucket.
        /// </summary>
        internal void Draw_V2(bool bRegenView, eView eAktView, double dRichtung, bool _bDrawSchnitt)
        {
            double a = 0;
            m_eAktView = eAktView;
            bool bDrawSchnitt = _bDrawSchnitt && m_bDGM_On;

            if (null != m_clPram)
                m_clPram.Draw(eAktView);

            Update_Oberwagen();
            a = m_clOberwagenTrans.m_dRotationsWinkel_X;
            if ((a > 90.0) && (a < 270.0))
                a -= 180.0;
            a = -a;
            RotateElements_X(a, m_clAktBasePnt_Drehkreuz, m_vdEnts_Oberwagen1);
            a = m_clOberwagenTrans.m_dRotationsWinkel_Y;
            if ((a > 90.0) && (a < 270.0))
                a -= 180.0;
            a = -a;
            RotateElements_Y(a, m_clAktBasePnt_Drehkreuz, m_vdEnts_Oberwagen1);

            double sinD = Math.Sin(aldenorGeo.Angle2Rad(m_dRotationSchwenkausleger, m_eUnitAngles));
            double cosD = Math.Cos(aldenorGeo.Angle2Rad(m_dRotationSchwenkausleger, m_eUnitAngles));

            double TwistAngle = -m_dOberwagenNeigung_X * sinD + m_dOberwagenNeigung_Y * cosD;

            Point3D clT5Pos = m_clStiel.Position1;

            if (m_nCountAusleger > 0)
            {
                Update_Ausleger();
                m_clAusleger1.m_dRotationLast = m_clAusleger1.NormalizedAngle(m_eUnitAngles);
                RotateElements_Y(m_clAusleger1.m_dRotationLast, m_clAusleger1.m_clPosition1, m_vdEnts_Ausleger1);
                RotateElements_X(-TwistAngle, m_clAusleger1.m_clPosition1, m_vdEnts_Ausleger1);
                clT5Pos = m_clAusleger1.m_clPosition2;

                if (m_nCountAusleger >= 2)
                {
                    Update_Ausleger2();
                    m_clAusleger2.m_dRotationLast = m_clAusleger2.NormalizedAngle(m_eUnitAngles);
                    RotateElements_Y(m_clAusleger2.m_dRotationLast, m_clAusleger2.m_clPosition1, m_vdEnts_Ausleger2);
                    RotateElements_X(-TwistAngle, m_clAusleger2.m_clPosition1, m_vdEnts_Ausleger2);
                    clT5Pos = m_clAusleger2.m_clPosition2;

                    if (m_nCountAusleger >= 3)
                    {
                        Update_Ausleger3();
                        m_clAusleger3.m_dRotationLast = m_clAusleger3.NormalizedAngle(m_eUnitAngles);
                        RotateElements_Y(m_clAusleger3.m_dRotationLast, m_clAusleger3.m_clPosition1, m_vdEnts_Ausleger3);
                        RotateElements_X(-TwistAngle, m_clAusleger3.m_clPosition1, m_vdEnts_Ausleger3);
                        clT5Pos = m_clAusleger3.m_clPosition2;
                    }
                }
            }

            Update_Stiel();
            m_clStiel.m_dRotationLast = m_clStiel.NormalizedAngle(m_eUnitAngles);
            RotateElements_Y(m_clStiel.m_dRotationLast, clT5Pos, m_vdEnts_Stiel);
            RotateElements_X(-TwistAngle, m_clStiel.m_clPosition1, m_vdEnts_Stiel);

            Update_Equipment();

            // With a tilt rotator, the bucket is first turned back by GvertJ. When nonzero, the
            // tilt-rotator rotation about Z at GRP_0 is applied to the second rotator part and the
            // tool. Then the X tilt about GRP_0 goes to both rotator parts and the tool.
            if (m_clEquipment.WithTiltrotator)
            {
                if (m_eEquipmentType == eEquipmentType.Bucket) // Fahrtrichtung schwenkt mit Korrektur(!)
                    RotateElements_Y(-m_clLoeffel.Dimensions.m_dWinkel_GvertJ_Degree, m_clLoeffel.m_clPosition1_0, m_clLoeffel.m_vdEnts_Equipment1);
                if (m_clEquipment.m_dTiltRotation_Degree != 0)
                {
                    RotateElements_Z(m_clEquipment.m_dTiltRotation_Degree, m_clEquipment.m_clTiltRotator.m_clPoint_GRP_0, m_clEquipment.m_clTiltRotator.m_vdEnts_TiltRotator2);
                    RotateElements_Z(m_clEquipment.m_dTiltRotation_Degree, m_clEquipment.m_clTiltRotator.m_clPoint_GRP_0, m_clEquipment.m_vdEnts_Equipment1);
                }

                RotateElements_X(-m_clEquipment.m_dNeigung_Y_NormNull_Degree, m_clEquipment.m_clTiltRotator.m_clPoint_GRP_0, m_clEquipment.m_clTiltRotator.m_vdEnts_TiltRotator1);
                RotateElements_X(-m_clEquipment.m_dNeigung_Y_NormNull_Degree, m_clEquipment.m_clTiltRotator.m_clPoint_GRP_0, m_clEquipment.m_clTiltRotator.m_vdEnts_TiltRotator2);
                RotateElements_X(-m_clEquipment.m_dNeigung_Y_NormNull_Degree, m_clEquipment.m_clTiltRotator.m_clPoint_GRP_0, m_clEquipment.m_vdEnts_Equipment1);

                // Inclination for the whole hitch assembly: the normalized angle, plus GvertJ for
                // a bucket to undo the earlier back-turn.
                if (m_eEquipmentType == eEquipmentType.Bucket) // Fahrtrichtung schwenkt mit Korrektur(!)
                    m_clEquipment.m_dRotationNeigungLast_Degree = m_clEquipment.m_dNormalizedRotationPos1_Degree + m_clLoeffel.Dimensions.m_dWinkel_GvertJ_Degree;
                else
                    m_clEquipment.m_dRotationNeigungLast_Degree = m_clEquipment.m_dNormalizedRotationPos1_Degree;

                // Inclination and twist are applied about the quick-hitch point G_0 to the hitch,
                // both rotator parts and the tool, so the assembly turns as one body.
                RotateElements_Y(m_clEquipment.m_dRotationNeigungLast_Degree, m_clEquipment.m_clQuickHitch.m_clPoint_G_0, m_clEquipment.m_clQuickHitch.m_vdEnts_QuickHitch);
                RotateElements_Y(m_clEquipment.m_dRotationNeigungLast_Degree, m_clEquipment.m_clQuickHitch.m_clPoint_G_0, m_clEquipment.m_clTiltRotator.m_vdEnts_TiltRotator1);
                RotateElements_Y(m_clEquipment.m_dRotationNeigungLast_Degree, m_clEquipment.m_clQuickHitch.m_clPoint_G_0, m_clEquipment.m_clTiltRotator.m_vdEnts_TiltRotator2);
                RotateElements_Y(m_clEquipment.m_dRotationNeigungLast_Degree, m_clEquipment.m_clQuickHitch.m_clPoint_G_0, m_clEquipment.m_vdEnts_Equipment1);

                RotateElements_X(-TwistAngle, m_clEquipment.m_clQuickHitch.m_clPoint_G_0, m_clEquipment.m_clQuickHitch.m_vdEnts_QuickHitch);
                RotateElements_X(-TwistAngle, m_clEquipment.m_clQuickHitch.m_clPoint_G_0, m_clEquipment.m_clTiltRotator.m_vdEnts_TiltRotator1);
                RotateElements_X(-TwistAngle, m_clEquipment.m_clQuickHitch.m_clPoint_G_0, m_clEquipment.m_clTiltRotator.m_vdEnts_TiltRotator2);

                RotateElements_X(-TwistAngle, m_clEquipment.m_clQuickHitch.m_clPoint_G_0, m_clEquipment.m_vdEnts_Equipment1);
            }
            else
            {
                // Without a tilt rotator, a tilting tool gets its X tilt about Position2_0. It
                // then gets inclination and twist about G_0, applied to the hitch when present, to
                // the extra Equipment0 group and to the main group.
                if (m_clEquipment.IsTilting)
                {
                    if (m_eEquipmentType == eEquipmentType.Bucket) // Fahrtrichtung schwenkt mit Korrektur(!)
                        RotateElements_Y(-m_clLoeffel.Dimensions.m_dWinkel_GvertJ_Degree, m_clLoeffel.m_clPosition1_0, m_clLoeffel.m_vdEnts_Equipment1);

                    RotateElements_X(-m_clEquipment.m_dNeigung_Y_NormNull_Degree, m_clEquipment.m_clPosition2_0, m_clEquipment.m_vdEnts_Equipment1);

                    if (m_eEquipmentType == eEquipmentType.Bucket) // Fahrtrichtung schwenkt mit Korrektur(!)
                        m_clEquipment.m_dRotationNeigungLast_Degree = m_clEquipment.m_dNormalizedRotationPos1_Degree + m_clLoeffel.Dimensions.m_dWinkel_GvertJ_Degree;
                    else
                        m_clEquipment.m_dRotationNeigungLast_Degree = m_clEquipment.m_dNormalizedRotationPos1_Degree;
                    if (m_clEquipment.WithQuickHitch)
                        RotateElements_Y(m_clEquipment.m_dRotationNeigungLast_Degree, m_clEquipment.m_clQuickHitch.m_clPoint_G_0, m_clEquipment.m_clQuickHitch.m_vdEnts_QuickHitch);
                    RotateElements_Y(m_clEquipment.m_dRotationNeigungLast_Degree, m_clEquipment.m_clQuickHitch.m_clPoint_G_0, m_clEquipment.m_vdEnts_Equipment0);
                    RotateElements_Y(m_clEquipment.m_dRotationNeigungLast_Degree, m_clEquipment.m_clQuickHitch.m_clPoint_G_0, m_clEquipment.m_vdEnts_Equipment1);

                    if (m_clEquipment.WithQuickHitch)
                        RotateElements_X(-TwistAngle, m_clEquipment.m_clQuickHitch.m_clPoint_G_0, m_clEquipment.m_clQuickHitch.m_vdEnts_QuickHitch);
                    RotateElements_X(-TwistAngle, m_clEquipment.m_clQuickHitch.m_clPoint_G_0, m_clEquipment.m_vdEnts_Equipment0);
                    RotateElements_X(-TwistAngle, m_clEquipment.m_clQuickHitch.m_clPoint_G_0, m_clEquipment.m_vdEnts_Equipment1);
                }
                else
                {
                    // A tool that neither tilts nor has a rotator gets only inclination and twist
                    // about G_0, applied to the hitch when present and to the tool.
                    if (m_eEquipmentType == eEquipmentType.Bucket) // Fahrtrichtung schwenkt mit Korrektur(!)
                        RotateElements_Y(-m_clLoeffel.Dimensions.m_dWinkel_GvertJ_Degree, m_clLoeffel.m_clPosition1_0, m_clLoeffel.m_vdEnts_Equipment1);
                    m_clEquipment.m_dRotationNeigungLast_Degree = aldenorGeo.Rad2Angle(m_clEquipment.m_dNormalizedRotationPos1_Rad, m_eUnitAngles);
                    if (m_eEquipmentType == eEquipmentType.Bucket) // Fahrtrichtung schwenkt mit Korrektur(!)
                        m_clEquipment.m_dRotationNeigungLast_Degree = m_clEquipment.m_dNormalizedRotationPos1_Degree + m_clLoeffel.Dimensions.m_dWinkel_GvertJ_Degree;
                    else
                        m_clEquipment.m_dRotationNeigungLast_Degree = m_clEquipment.m_dNormalizedRotationPos1_Degree;
                    if (m_clEquipment.WithQuickHitch)
                        RotateElements_Y(m_clEquipment.m_dRotationNeigungLast_Degree, m_clEquipment.m_clQuickHitch.m_clPoint_G_0, m_clEquipment.m_clQuickHitch.m_vdEnts_QuickHitch);
                    RotateElements_Y(m_clEquipment.m_dRotationNeigungLast_Degree, m_clEquipment.m_clQuickHitch.m_clPoint_G_0, m_clEquipment.m_vdEnts_Equipment1);

                    if (m_clEquipment.WithQuickHitch)
                        RotateElements_X(-TwistAngle, m_clEquipment.m_clQuickHitch.m_clPoint_G_0, m_clEquipment.m_clQuickHitch.m_vdEnts_QuickHitch);
                    RotateElements_X(-TwistAngle, m_clEquipment.m_clQuickHitch.m_clPoint_G_0, m_clEquipment.m_vdEnts_Equipment1);
                }
            }

            #region not with schwenkausleger
            // Swing is applied about the stick start to every tool group the current tool has:
            // hitch, rotator parts, extra group and main group.
            if (m_dRotationSchwenkausleger != 0.0)
            {
                if (m_nCountAusleger > 0)
                {
                    RotateElements_Z(m_dRotationSchwenkausleger, m_clAusleger1.m_clPosition1, m_vdEnts_Ausleger1);

                    if (m_nCountAusleger >= 2)
                    {
                        RotateElements_Z(m_dRotationSchwenkausleger, m_clAusleger2.m_clPosition1, m_vdEnts_Ausleger2);

                        if (m_nCountAusleger >= 3)
                        {
                            RotateElements_Z(m_dRotationSchwenkausleger, m_clAusleger3.m_clPosition1, m_vdEnts_Ausleger3);
                        }
                    }
                }

                RotateElements_Z(m_dRotationSchwenkausleger, m_clStiel.m_clPosition1, m_vdEnts_Stiel);
                if (m_clEquipment.WithQuickHitch)
                    RotateElements_Z(m_dRotationSchwenkausleger, m_clStiel.m_clPosition1, m_clEquipment.m_clQuickHitch.m_vdEnts_QuickHitch);

                if (m_clEquipment.WithTiltrotator)
                {
                    RotateElements_Z(m_dRotationSchwenkausleger, m_clStiel.m_clPosition1, m_clEquipment.m_clTiltRotator.m_vdEnts_TiltRotator1);
                    RotateElements_Z(m_dRotationSchwenkausleger, m_clStiel.m_clPosition1, m_clEquipment.m_clTiltRotator.m_vdEnts_TiltRotator2);
                }

                if (m_clEquipment.IsTilting && null != m_clEquipment.m_vdEnts_Equipment0)
                    RotateElements_Z(m_dRotationSchwenkausleger, m_clStiel.m_clPosition1, m_clEquipment.m_vdEnts_Equipment0);

                RotateElements_Z(m_dRotationSchwenkausleger, m_clStiel.m_clPosition1, m_clEquipment.m_vdEnts_Equipment1);
            }
            #endregion

            // Heading last, about each part's anchor; all tool groups turn about the stick start.
            RotateElements_Z(m_dOberwagenRichtung, m_clAktBasePnt_Drehkreuz, m_vdEnts_Oberwagen1);

            if (m_nCountAusleger > 0)
            {
                RotateElements_Z(m_dOberwagenRichtung, m_clAusleger1.m_clPosition1, m_vdEnts_Ausleger1);
                if (m_nCountAusleger >= 2)
                {
                    RotateElements_Z(m_dOberwagenRichtung, m_clAusleger2.m_clPosition1, m_vdEnts_Ausleger2);

                    if (m_nCountAusleger >= 3)
                    {
                        RotateElements_Z(m_dOberwagenRichtung, m_clAusleger3.m_clPosition1, m_vdEnts_Ausleger3);
                    }
                }
            }

            RotateElements_Z(m_dOberwagenRichtung, m_clStiel.m_clPosition1, m_vdEnts_Stiel);
            if (m_clEquipment.WithQuickHitch)
                RotateElements_Z(m_dOberwagenRichtung, m_clStiel.m_clPosition1, m_clEquipment.m_clQuickHitch.m_vdEnts_QuickHitch);

            if (m_clEquipment.WithTiltrotator)
            {
                RotateElements_Z(m_dOberwagenRichtung, m_clStiel.m_clPosition1, m_clEquipment.m_clTiltRotator.m_vdEnts_TiltRotator1);
                RotateElements_Z(m_dOberwagenRichtung, m_clStiel.m_clPosition1, m_clEquipment.m_clTiltRotator.m_vdEnts_TiltRotator2);
            }

            if (m_clEquipment.IsTilting && null != m_clEquipment.m_vdEnts_Equipment0)
                RotateElements_Z(m_dOberwagenRichtung, m_clStiel.m_clPosition1, m_clEquipment.m_vdEnts_Equipment0);

            RotateElements_Z(m_dOberwagenRichtung, m_clStiel.m_clPosition1, m_clEquipment.m_vdEnts_Equipment1);

            DrawEquipmentReferencePoint();
            if (m_bShowBasePointPosition) DrawBasePointPosition();

            if (
                eAktView == eView.Lengthwise || eAktView == eView.Crosswise
            )
            {
                m_liSelectedFigures.DrawOrientationLine(m_clEquipment.ActualReferencePoint, dRichtung, m_eUnitAngles, m_eAktView, m_csLayerExcavator);
            }

            if (bDrawSchnitt && m_dMemLastRichtung != dRichtung && m_clAldenorDGM_VD_Akt != null)
            {
                m_dMemLastRichtung = dRichtung;
                DrawSchnitt(dRichtung, eAktView);
            }

            SetView(dRichtung, eAktView);

            m_nCount_ClearDocument++;
            m_vdDocument.ClearEraseItems();
            m_vdDocument.ClearEraseItems();

            if ((m_nCount_ClearDocument % (m_nLimit_ClearDocument * 10)) == 0)
            {
                m_vdDocument.GarbageCollector();
                m_vdDocument.GarbageCollector();
                m_nCount_ClearDocument = 0;
            }
        }

        /// <summary>
        /// Only a bucket with Dimensions.m_nVersion 1 takes the older path; every other bucket
        /// version and both free tool shapes use Draw_V2.
        /// </summary>
        public override void Draw(bool bRegenView, eView eAktView, double dRichtung, bool _bDrawSchnitt)
        {
            if (m_eEquipmentType == eEquipmentType.Bucket && m_clLoeffel.Dimensions.m_nVersion == 1)
                Draw_V1(bRegenView, eAktView, dRichtung, _bDrawSchnitt);
            else
                Draw_V2(bRegenView, eAktView, dRichtung, _bDrawSchnitt);
        }

        /// <summary>
        /// Erases all carriage, segment and stick inserts, the active tool's drawing, the block
        /// definitions by file name, and the reference and base markers, then clears erased items.
        /// The inactive tool's drawing is not removed here.
        /// </summary>
        public override void DeleteMe()
        {
            if (null != m_vdEnts_Oberwagen1)
            {
                m_vdEnts_Oberwagen1.EraseAll();
                m_vdEnts_Oberwagen1.RemoveAll();
            }

            if (null != m_vdEnts_Ausleger1)
            {
                m_vdEnts_Ausleger1.EraseAll();
                m_vdEnts_Ausleger1.RemoveAll();
            }

            if (null != m_vdEnts_Ausleger2)
            {
                m_vdEnts_Ausleger2.EraseAll();
                m_vdEnts_Ausleger2.RemoveAll();
            }

            if (null != m_vdEnts_Ausleger3)
            {
                m_vdEnts_Ausleger3.EraseAll();
                m_vdEnts_Ausleger3.RemoveAll();
            }

            if (null != m_vdEnts_Stiel)
            {
                m_vdEnts_Stiel.EraseAll();
                m_vdEnts_Stiel.RemoveAll();
            }

            m_clEquipment.Delete_Me();

            // Block definitions are removed by the file paths they were inserted from, including
            // the derived Wechsler and Rect paths.
            Delete_BlockEntity(m_csBlockOberwagen);
            Delete_BlockEntity(m_csBlockRaupeSolo);
            Delete_BlockEntity(m_csBlockKabineSolo);
            Delete_BlockEntity(m_csBlockOberwagenSolo);
            Delete_BlockEntity(m_csBlockAusleger1);
            Delete_BlockEntity(m_csBlockAusleger2);
            Delete_BlockEntity(m_csBlockAusleger3);
            Delete_BlockEntity(m_csBlockStiel);
            Delete_BlockEntity(m_csBlockLoeffel);
            Delete_BlockEntity(m_csBlockLoeffelWechsler);
            Delete_BlockEntity(m_csBlockLoeffelRect);

            DeleteEquipmentReferencePoint();
            DeleteBasePointPosition();

            if (null != m_vdDocument)
                m_vdDocument.ClearEraseItems();
        }

        /// <summary>
        /// Decides which section lines show, in one viewport or in the single view. A cut shows in
        /// a side view (Crosswise, Lengthwise, Start_3D) when its terrain model is on; its offset
        /// line shows only when the vertical offset distance is also nonzero. Example: Lengthwise,
        /// first model on, offset 0.5, second model off gives the first cut and its offset line in
        /// the lengthwise set, with everything else hidden.
        /// </summary>
        public override void SetVisibilityOfDgmCutSpur(eView eNewView, VectorDraw.Professional.vdFigures.vdViewport clViewPort)
        {
            bool bIsSideView = eNewView == eView.Crosswise || eNewView == eView.Lengthwise || eNewView == eView.Start_3D ? true : false;

            bool bCutOn = m_bDGM_On && bIsSideView;
            bool bCutHasVertOffset = bCutOn && m_clOffsetParameter.m_dVertDist != 0.0 ? true : false;
            bool bCutOn2 = m_bDGM2_On && bIsSideView;
            bool bCut2HasVertOffset = bCutOn2 && m_clOffsetParameter.m_dVertDist != 0.0 ? true : false;

            // With several views each viewport keeps its own frozen-layer list; a missing viewport
            // means nothing is changed.
            if (true == m_clViewStatus.MultiViewIsOn)
            {
                if (null == clViewPort) return;

                // The layers for the matching direction follow the flags, and the other
                // direction's layers are always hidden. Start_3D and the top views hide both
                // directions in the viewport.
                if (eNewView == eView.Crosswise || eNewView == eView.Lengthwise)
                {
                    string csLayer_SOLL = eNewView == eView.Lengthwise ? m_csLayerOfCut_LW_DGM1 : m_csLayerOfCut_CW_DGM1;
                    string csLayer_SOLL_Offset = eNewView == eView.Lengthwise ? m_csLayerOfCutOffset_LW_DGM1 : m_csLayerOfCutOffset_CW_DGM1;
                    string csLayer_SOLL_DGM2 = eNewView == eView.Lengthwise ? m_csLayerOfCut_LW_DGM2 : m_csLayerOfCut_CW_DGM2;
                    string csLayer_SOLL_DGM2_Offset = eNewView == eView.Lengthwise ? m_csLayerOfCutOffset_LW_DGM2 : m_csLayerOfCutOffset_CW_DGM2;

                    m_clViewStatus.UpdateFrozenLayerList(clViewPort, csLayer_SOLL, bCutOn);
                    m_clViewStatus.UpdateFrozenLayerList(clViewPort, csLayer_SOLL_Offset, bCutHasVertOffset);

                    m_clViewStatus.UpdateFrozenLayerList(clViewPort, csLayer_SOLL_DGM2, bCutOn2);
                    m_clViewStatus.UpdateFrozenLayerList(clViewPort, csLayer_SOLL_DGM2_Offset, bCut2HasVertOffset);

                    csLayer_SOLL = eNewView == eView.Lengthwise ? m_csLayerOfCut_CW_DGM1 : m_csLayerOfCut_LW_DGM1;
                    csLayer_SOLL_Offset = eNewView == eView.Lengthwise ? m_csLayerOfCutOffset_CW_DGM1 : m_csLayerOfCutOffset_LW_DGM1;
                    csLayer_SOLL_DGM2 = eNewView == eView.Lengthwise ? m_csLayerOfCut_CW_DGM2 : m_csLayerOfCut_LW_DGM2;
                    csLayer_SOLL_DGM2_Offset = eNewView == eView.Lengthwise ? m_csLayerOfCutOffset_CW_DGM2 : m_csLayerOfCutOffset_LW_DGM2;
                    m_clViewStatus.UpdateFrozenLayerList(clViewPort, csLayer_SOLL, false);
                    m_clViewStatus.UpdateFrozenLayerList(clViewPort, csLayer_SOLL_Offset, false);
                    m_clViewStatus.UpdateFrozenLayerList(clViewPort, csLayer_SOLL_DGM2, false);
                    m_clViewStatus.UpdateFrozenLayerList(clViewPort, csLayer_SOLL_DGM2_Offset, false);
                }
                else
                {
                    m_clViewStatus.UpdateFrozenLayerList(clViewPort, m_csLayerOfCut_LW_DGM1, false);
                    m_clViewStatus.UpdateFrozenLayerList(clViewPort, m_csLayerOfCutOffset_LW_DGM1, false);
                    m_clViewStatus.UpdateFrozenLayerList(clViewPort, m_csLayerOfCut_LW_DGM2, false);
                    m_clViewStatus.UpdateFrozenLayerList(clViewPort, m_csLayerOfCutOffset_LW_DGM2, false);
                    m_clViewStatus.UpdateFrozenLayerList(clViewPort, m_csLayerOfCut_CW_DGM1, false);
                    m_clViewStatus.UpdateFrozenLayerList(clViewPort, m_csLayerOfCutOffset_CW_DGM1, false);
                    m_clViewStatus.UpdateFrozenLayerList(clViewPort, m_csLayerOfCut_CW_DGM2, false);
                    m_clViewStatus.UpdateFrozenLayerList(clViewPort, m_csLayerOfCutOffset_CW_DGM2, false);
                }
            }
            else
            {
                // The single view works on the figure handles instead of layers. Every view other
                // than Lengthwise, Top included, takes the crosswise set, and for a view that is
                // not a side view the flags there are false.
                if (eNewView == eView.Lengthwise)
                {
                    // bei Längs schauen auf Längsschnitt.
                    CL_SelectedFigure.SetVisibilityOfFigure(m_vdDocument, m_vdHDL_PolyCutDgm1_LW, bCutOn);
                    CL_SelectedFigure.SetVisibilityOfFigure(m_vdDocument, m_vdHDL_PolyCutDgm1WithOffset_LW, bCutHasVertOffset);
                    CL_SelectedFigure.SetVisibilityOfFigure(m_vdDocument, m_vdHDL_PolyCutDgm2_LW, bCutOn2);
                    CL_SelectedFigure.SetVisibilityOfFigure(m_vdDocument, m_vdHDL_PolyCutDgm2WithOffset_LW, bCut2HasVertOffset);

                    CL_SelectedFigure.SetVisibilityOfFigure(m_vdDocument, m_vdHDL_PolyCutDgm1_CW, false);
                    CL_SelectedFigure.SetVisibilityOfFigure(m_vdDocument, m_vdHDL_PolyCutDgm1WithOffset_CW, false);
                    CL_SelectedFigure.SetVisibilityOfFigure(m_vdDocument, m_vdHDL_PolyCutDgm2_CW, false);
                    CL_SelectedFigure.SetVisibilityOfFigure(m_vdDocument, m_vdHDL_PolyCutDgm2WithOffset_CW, false);
                }
                else
                {
                    // bei Quer schauen auf Querschnitt(!).
                    CL_SelectedFigure.SetVisibilityOfFigure(m_vdDocument, m_vdHDL_PolyCutDgm1_CW, bCutOn);
                    CL_SelectedFigure.SetVisibilityOfFigure(m_vdDocument, m_vdHDL_PolyCutDgm1WithOffset_CW, bCutHasVertOffset);
                    CL_SelectedFigure.SetVisibilityOfFigure(m_vdDocument, m_vdHDL_PolyCutDgm2_CW, bCutOn2);
                    CL_SelectedFigure.SetVisibilityOfFigure(m_vdDocument, m_vdHDL_PolyCutDgm2WithOffset_CW, bCut2HasVertOffset);

                    CL_SelectedFigure.SetVisibilityOfFigure(m_vdDocument, m_vdHDL_PolyCutDgm1_LW, false);
                    CL_SelectedFigure.SetVisibilityOfFigure(m_vdDocument, m_vdHDL_PolyCutDgm1WithOffset_LW, false);
                    CL_SelectedFigure.SetVisibilityOfFigure(m_vdDocument, m_vdHDL_PolyCutDgm2_LW, false);
                    CL_SelectedFigure.SetVisibilityOfFigure(m_vdDocument, m_vdHDL_PolyCutDgm2WithOffset_LW, false);
                }
            }
        }

        /// <summary>
        /// With several views the cut display is first switched on, then each viewport is set
        /// according to its own view through the overload above. The single view repeats the flag
        /// logic directly on the figure handles.
        /// </summary>
        public override void SetVisibilityOfDgmCutSpur(eView eNewView)
        {
            if (true == m_clViewStatus.MultiViewIsOn)
            {
                this.SetVisibilityOfDgmCutSpurOn();

                VectorDraw.Professional.vdPrimaries.vdLayoutSplit clLayout = m_clViewStatus.GetMultiViewLayout(m_vdDocument);
                for (int nI = 0; nI < m_clViewStatus.CountViews; nI++)
                {
                    CL_ViewStatusItem clViewItem = m_clViewStatus.m_liViewStatus[nI];
                    VectorDraw.Professional.vdFigures.vdViewport clViewPort = (VectorDraw.Professional.vdFigures.vdViewport)clLayout.Entities[clViewItem.m_nViewPortID];
                    SetVisibilityOfDgmCutSpur(clViewItem.m_eAktView, clViewPort);
                }
            }
            else
            {
                bool bIsSideView = eNewView == eView.Crosswise || eNewView == eView.Lengthwise || eNewView == eView.Start_3D ? true : false;
                bool bCutOn = m_bDGM_On && bIsSideView;
                bool bCutHasVertOffset = bCutOn && m_clOffsetParameter.m_dVertDist != 0.0 ? true : false;
                bool bCutOn2 = m_bDGM2_On && bIsSideView;
                bool bCut2HasVertOffset = bCutOn2 && m_clOffsetParameter.m_dVertDist != 0.0 ? true : false;

                if (eNewView == eView.Lengthwise)
                {
                    // bei Längs schauen auf Längsschnitt.
                    CL_SelectedFigure.SetVisibilityOfFigure(m_vdDocument, m_vdHDL_PolyCutDgm1_LW, bCutOn);
                    CL_SelectedFigure.SetVisibilityOfFigure(m_vdDocument, m_vdHDL_PolyCutDgm1WithOffset_LW, bCutHasVertOffset);
                    CL_SelectedFigure.SetVisibilityOfFigure(m_vdDocument, m_vdHDL_PolyCutDgm2_LW, bCutOn2);
                    CL_SelectedFigure.SetVisibilityOfFigure(m_vdDocument, m_vdHDL_PolyCutDgm2WithOffset_LW, bCut2HasVertOffset);

                    CL_SelectedFigure.SetVisibilityOfFigure(m_vdDocument, m_vdHDL_PolyCutDgm1_CW, false);
                    CL_SelectedFigure.SetVisibilityOfFigure(m_vdDocument, m_vdHDL_PolyCutDgm1WithOffset_CW, false);
                    CL_SelectedFigure.SetVisibilityOfFigure(m_vdDocument, m_vdHDL_PolyCutDgm2_CW, false);
                    CL_SelectedFigure.SetVisibilityOfFigure(m_vdDocument, m_vdHDL_PolyCutDgm2WithOffset_CW, false);
                }
                else
                {
                    // bei Quer schauen auf Querschnitt(!).
                    CL_SelectedFigure.SetVisibilityOfFigure(m_vdDocument, m_vdHDL_PolyCutDgm1_CW, bCutOn);
                    CL_SelectedFigure.SetVisibilityOfFigure(m_vdDocument, m_vdHDL_PolyCutDgm1WithOffset_CW, bCutHasVertOffset);
                    CL_SelectedFigure.SetVisibilityOfFigure(m_vdDocument, m_vdHDL_PolyCutDgm2_CW, bCutOn2);
                    CL_SelectedFigure.SetVisibilityOfFigure(m_vdDocument, m_vdHDL_PolyCutDgm2WithOffset_CW, bCut2HasVertOffset);

                    CL_SelectedFigure.SetVisibilityOfFigure(m_vdDocument, m_vdHDL_PolyCutDgm1_LW, false);
                    CL_SelectedFigure.SetVisibilityOfFigure(m_vdDocument, m_vdHDL_PolyCutDgm1WithOffset_LW, false);
                    CL_SelectedFigure.SetVisibilityOfFigure(m_vdDocument, m_vdHDL_PolyCutDgm2_LW, false);
                    CL_SelectedFigure.SetVisibilityOfFigure(m_vdDocument, m_vdHDL_PolyCutDgm2WithOffset_LW, false);
                }
            }
        }

        /// <summary>
        /// Order: base figures, then section lines, then both dynamic terrain models.
        /// </summary>
        public override void SetVisibilityOfSelectedFigure(eView eNewView)
        {
            base.SetVisibilityOfSelectedFigure(eNewView);

            SetVisibilityOfDgmCutSpur(eNewView);

            SetVisibilityOfDynamicDGM(eNewView, m_clAldenorDGM_VD_Akt);
            SetVisibilityOfDynamicDGM(eNewView, m_clAldenorDGM_VD_2);
        }

        /// <summary>
        /// Positions the single-view camera. Start_3D leaves the view alone. Top recenters on the
        /// tool when it leaves a margin. Top_Forward aligns the view with the rotation and places
        /// the pivot ahead of center. The side views build a vertical plane through the pivot or
        /// swing axis and clip around it.
        /// </summary>
        public void SetView_SingleView(double dParRotation, eView eAktView)
        {
            VectorDraw.Geometry.gPoint clGP0 = new VectorDraw.Geometry.gPoint();
            VectorDraw.Geometry.gPoint clGP1 = new VectorDraw.Geometry.gPoint();
            VectorDraw.Geometry.gPoint clGP2 = new VectorDraw.Geometry.gPoint();

            // The orientation line belongs to the side views only and is removed in all others.
            if (eAktView != eView.Crosswise && eAktView != eView.Lengthwise)
                m_liSelectedFigures.DeleteOrientationLine();

            if (m_vdDocument.RenderMode != this.m_eRenderMode)
                m_vdDocument.RenderMode = this.m_eRenderMode;

            // Perspektive
            // ***********
            if (eAktView == eView.Start_3D)
            {
            }
            // Ansicht von oben
            // **************
            else if (eAktView == eView.Top)
            {
                ClipViewOff(-1);

                // Recenters on the tool reference point when it leaves a box around the view
                // center. Landscape example: ViewSize 20, display 800×400 and m_dRangeAutoZoom 0.8
                // give dRangeY = 10·0.8 = 8 and dRangeX = 10·2 − (10 − 8) = 18.
                if (m_bAutoZoomCenter)
                {
                    double deltaX = Math.Abs(m_vdDocument.ActiveLayOut.ViewCenter.x - m_clEquipment.ActualReferencePoint.X);
                    double deltaY = Math.Abs(m_vdDocument.ActiveLayOut.ViewCenter.y - m_clEquipment.ActualReferencePoint.Y);

                    double dHalfViewSize = m_vdDocument.ActiveLayOut.ViewSize * 0.5;
                    double dRangeY = dHalfViewSize;
                    double dRangeX = dHalfViewSize;

                    if (m_vdDocument.ActiveLayOut.DisplayWidth > m_vdDocument.ActiveLayOut.DisplayHeight)
                    {
                        dRangeY *= m_dRangeAutoZoom;
                        dRangeX *= ((double)m_vdDocument.ActiveLayOut.DisplayWidth / (double)m_vdDocument.ActiveLayOut.DisplayHeight);
                        dRangeX -= (dHalfViewSize - dRangeY);
                    }
                    else
                    {
                        // Portrait example: ViewSize 20, display 400×800 and factor 0.8 give
                        // dRangeX = 10·0.8 = 8 and dRangeY = 10·2 − (20 − 8) = 8.
                        dRangeX *= m_dRangeAutoZoom;
                        dRangeY *= ((double)m_vdDocument.ActiveLayOut.DisplayHeight / (double)m_vdDocument.ActiveLayOut.DisplayWidth);
                        dRangeY -= (m_vdDocument.ActiveLayOut.ViewSize - dRangeX);
                    }

                    if (deltaX > dRangeX || deltaY > dRangeY)
                    {
                        VectorDraw.Geometry.gPoint clCenter = new VectorDraw.Geometry.gPoint(m_clEquipment.ActualReferencePoint.X, m_clEquipment.ActualReferencePoint.Y, m_vdDocument.ActiveLayOut.ViewCenter.z);
                        m_vdDocument.ActiveLayOut.ViewCenter = clCenter;
                    }
                }
                // Clears the matrix offset so the top view is not shifted.
                m_vdDocument.ActiveLayOut.World2ViewMatrix.Offset.SetValue(0, 0, 0);
            }
            // oben mit Blick nach vorne
            // *************************
            else if (eAktView == eView.Top_Forward)
            {
                ClipViewOff(-1);
                aldenor.GEO.Point3D clDrehkreuzPosition = new aldenor.GEO.Point3D(AktBasisPkt_Drehkreuz);
                // The view axes follow the rotation: X is built from the angle 90 − dParRotation
                // degrees and Y from 180 − dParRotation degrees.
                VectorDraw.Geometry.Vector Xdir = new VectorDraw.Geometry.Vector(aldenorGeo.Grad2Rad(90.0 - dParRotation));
                VectorDraw.Geometry.Vector Ydir = new VectorDraw.Geometry.Vector(aldenorGeo.Grad2Rad(180.0 - dParRotation));
                m_vdDocument.ActiveLayOut.World2ViewMatrix.Xdir = Xdir;
                m_vdDocument.ActiveLayOut.World2ViewMatrix.Ydir = Ydir;

                gPoint clViewCenterAlt = m_vdDocument.ViewCenter;

                double dViewSize = m_vdDocument.ViewSize;
                // Moves the center point ahead of the pivot by half the view size plus the
                // internal offset minus the user offset. The direction is converted from degrees
                // to gon as (90 − rot)/180 × 200, so a rotation of 30 gives 66.667 gon.
                clDrehkreuzPosition.AddOffset2D_RiWklGon(((90.0 - dParRotation) / 180.0) * 200.0, (dViewSize * 0.5) + m_dInternalTopForwardOffsetY - m_dTopForwardOffsetY);
                gPoint clDrehkPos = new gPoint(clDrehkreuzPosition.X, clDrehkreuzPosition.Y, clDrehkreuzPosition.Z);
                gPoint clViewCenter = m_vdDocument.ActiveLayOut.World2ViewMatrix.Transform(clDrehkPos);

                // Auto-zoom compares the view-space Y distance between center and tool with the
                // allowed range. When that range is exceeded, the internal offset moves by 2
                // against the sign of the distance and the center is recomputed once, so the view
                // follows in steps of 2 over several draws.
                if (m_bAutoZoomCenter)
                {
                    gPoint clBagger = new gPoint(m_clEquipment.ActualReferencePoint.X, m_clEquipment.ActualReferencePoint.Y, m_clLoeffel.ActualReferencePoint.Z);
                    gPoint clTest = m_vdDocument.ActiveLayOut.World2ViewMatrix.Transform(clBagger);

                    dViewSize = clViewCenter.y - clTest.y;

                    double dHalfViewSize = m_vdDocument.ActiveLayOut.ViewSize * 0.5;
                    double dRangeY = dHalfViewSize;
                    double dRangeX = dHalfViewSize;

                    if (m_vdDocument.ActiveLayOut.DisplayWidth > m_vdDocument.ActiveLayOut.DisplayHeight)
                    {
                        dRangeY *= m_dRangeAutoZoom;
                        dRangeX *= ((double)m_vdDocument.ActiveLayOut.DisplayWidth / (double)m_vdDocument.ActiveLayOut.DisplayHeight);
                        dRangeX -= (dHalfViewSize - dRangeY);
                    }
                    else
                    {
                        dRangeX *= m_dRangeAutoZoom;
                        dRangeY *= ((double)m_vdDocument.ActiveLayOut.DisplayHeight / (double)m_vdDocument.ActiveLayOut.DisplayWidth);
                        dRangeY -= (m_vdDocument.ActiveLayOut.ViewSize - dRangeX);
                    }

                    if (Math.Abs(dViewSize) > dRangeY)
                    {
                        m_dInternalTopForwardOffsetY -= (2.0 * Math.Sign(dViewSize));
                        clDrehkreuzPosition.Set(AktBasisPkt_Drehkreuz);
                        dViewSize = m_vdDocument.ViewSize;
                        clDrehkreuzPosition.AddOffset2D_RiWklGon(((90.0 - dParRotation) / 180.0) * 200.0, (dViewSize * 0.5) + m_dInternalTopForwardOffsetY - m_dTopForwardOffsetY);
                        clDrehkPos = new gPoint(clDrehkreuzPosition.X, clDrehkreuzPosition.Y, clDrehkreuzPosition.Z);
                        clViewCenter = m_vdDocument.ActiveLayOut.World2ViewMatrix.Transform(clDrehkPos);
                    }
                }

                // The view center is taken from the transformed point, so it is in view
                // coordinates.
                m_vdDocument.ViewCenter = clViewCenter;
            }
            // Seitenansicht
            // *************
            else
            {
                // Side view: the view plane runs along the rotation for Crosswise and 90 degrees
                // less for Lengthwise. With a swing boom the plane is anchored at the swing axis
                // and turned further by the swing angle.
                double dRad = aldenorGeo.Angle2Rad(dParRotation, UnitAngles);
                if (eAktView == eView.Lengthwise)
                    dRad -= (Math.PI / 2.0);

                aldenor.GEO.Point3D clDrehPosition = new aldenor.GEO.Point3D(AktBasisPkt_Drehkreuz);

                if (m_bMitSchwenkausleger)
                {
                    // The world position of the swing pivot is used as the view origin.
                    clDrehPosition.Set(m_clSchwenkauslegerAchspunkt);
                    dRad += aldenorGeo.Angle2Rad(m_dRotationSchwenkausleger, UnitAngles);
                }

                // The origin, a point 10 units along the plane direction and a point 10 units
                // above define the view matrix, so vertical stays vertical on screen.
                clGP0.SetValue(clDrehPosition.X, clDrehPosition.Y, clDrehPosition.Z);
                clGP1.SetValue(clDrehPosition.X + 10.0 * Math.Cos(dRad), clDrehPosition.Y + 10.0 * Math.Sin(dRad), clDrehPosition.Z);
                clGP2.SetValue(clDrehPosition.X, clDrehPosition.Y, clDrehPosition.Z + 10.0);

                m_vdDocument.World2ViewMatrix.SetFrom
                (
                    clGP0,
                    new VectorDraw.Geometry.Vector(clGP0, clGP1),
                    new VectorDraw.Geometry.Vector(clGP0, clGP2)
                );

                // The clip direction is recomputed from the rotation without the swing angle;
                // Crosswise adds 90 degrees and wraps above 2π.
                dRad = aldenorGeo.Angle2Rad(dParRotation, UnitAngles);

                if (eAktView == eView.Crosswise)
                {
                    // Auf Querschnitt (Anzeige des Oberwagenquerschnitts)
                    // muß im Drehsinn um 90 Grad weitergedreht werden.
                    dRad += (Math.PI / 2.0);
                    if (dRad > (2.0 * Math.PI))
                        dRad -= (2.0 * Math.PI);
                }

                // Lengthwise clipping is sized to reach the tool. The tool midpoint is turned into
                // the view direction, and its distance dx along it is extended by the front and
                // back margins. Example: dx 6, front 1 and back 1 give limits 7 and −5 around the
                // axis point. Crosswise uses the base class distances around the pivot.
                if (eAktView == eView.Lengthwise)
                {
                    Point3D clBucketPnt = new Point3D(m_clEquipment.ActualMidPoint);
                    aldenorGeo.Rotate(clBucketPnt, clDrehPosition, -dRad);
                    double dx = clBucketPnt.X - clDrehPosition.X;

                    ClipView(clDrehPosition, dRad, dx + m_dClipDistBucketFront, -(dx - m_dClipDistBucketBack), -1);
                }
                else ClipView(AktBasisPkt_Drehkreuz, dRad, m_dClipDistLeft, m_dClipDistRight, -1);
            }
        }

        /// <summary>
        /// Multi-view counterpart of SetView_SingleView for one viewport, whose view type comes
        /// from the view status list. The top view also resets the viewport matrix to identity.
        /// </summary>
        public void SetView_MultiView(double dParRotation, int nViewPortID)
        {
            VectorDraw.Geometry.gPoint clGP0 = new VectorDraw.Geometry.gPoint();
            VectorDraw.Geometry.gPoint clGP1 = new VectorDraw.Geometry.gPoint();
            VectorDraw.Geometry.gPoint clGP2 = new VectorDraw.Geometry.gPoint();

            eView eNewView = m_clViewStatus.ViewStatusItem(nViewPortID).m_eAktView;

            if (eNewView != eView.Crosswise && eNewView != eView.Lengthwise)
                m_liSelectedFigures.DeleteOrientationLine();

            if (m_vdDocument.RenderMode != this.m_eRenderMode)
                m_vdDocument.RenderMode = this.m_eRenderMode;

            // Perspektive
            // ***********
            if (eNewView == eView.Start_3D)
            {
            }
            // Ansicht von oben
            // **************
            else if (eNewView == eView.Top)
            {
                VectorDraw.Professional.vdPrimaries.vdLayoutSplit clLayout = m_clViewStatus.GetMultiViewLayout(m_vdDocument);
                VectorDraw.Professional.vdFigures.vdViewport clViewPort = (VectorDraw.Professional.vdFigures.vdViewport)clLayout.Entities[nViewPortID];

                ClipViewOff(nViewPortID);

                if (m_bAutoZoomCenter)
                {
                    double deltaX = Math.Abs(clViewPort.ViewCenter.x - m_clEquipment.ActualReferencePoint.X);
                    double deltaY = Math.Abs(clViewPort.ViewCenter.y - m_clEquipment.ActualReferencePoint.Y);

                    double dHalfViewSize = clViewPort.ViewSize * 0.5;
                    double dRangeY = dHalfViewSize;
                    double dRangeX = dHalfViewSize;

                    if (clViewPort.DisplayWidth > clViewPort.DisplayHeight)
                    {
                        dRangeY *= m_dRangeAutoZoom;
                        dRangeX *= ((double)clViewPort.DisplayWidth / (double)clViewPort.DisplayHeight);
                        dRangeX -= (dHalfViewSize - dRangeY);
                    }
                    else
                    {
                        // Portrait range here: ViewSize 20, display 400×800 and factor 0.8 give
                        // dRangeX = 10·0.5·0.8 = 4 and dRangeY = 10·0.8 = 8.
                        dRangeX *= ((double)clViewPort.DisplayWidth / (double)clViewPort.DisplayHeight) * m_dRangeAutoZoom;
                        dRangeY *= m_dRangeAutoZoom;
                    }

                    if (deltaX > dRangeX || deltaY > dRangeY)
                    {
                        VectorDraw.Geometry.gPoint clCenter = new VectorDraw.Geometry.gPoint(m_clEquipment.ActualReferencePoint.X, m_clEquipment.ActualReferencePoint.Y, clLayout.ActiveViewPort.ViewCenter.z);
                        clViewPort.ViewCenter = clCenter;
                    }
                }
                clViewPort.World2ViewMatrix.Offset.SetValue(0, 0, 0);
                clViewPort.World2ViewMatrix.IdentityMatrix();
            }
            // oben mit Blick nach vorne
            // *************************
            else if (eNewView == eView.Top_Forward)
            {
                VectorDraw.Professional.vdPrimaries.vdLayoutSplit clLayout = m_clViewStatus.GetMultiViewLayout(m_vdDocument);
                VectorDraw.Professional.vdFigures.vdViewport clViewPort = (VectorDraw.Professional.vdFigures.vdViewport)clLayout.Entities[nViewPortID];

                ClipViewOff(nViewPortID);

                aldenor.GEO.Point3D clGeometrischerDrehPunkt = new aldenor.GEO.Point3D(AktBasisPkt_Drehkreuz);
                VectorDraw.Geometry.Vector Xdir = new VectorDraw.Geometry.Vector(aldenorGeo.Grad2Rad(90.0 - dParRotation));
                VectorDraw.Geometry.Vector Ydir = new VectorDraw.Geometry.Vector(aldenorGeo.Grad2Rad(180.0 - dParRotation));
                clViewPort.World2ViewMatrix.Xdir = Xdir;
                clViewPort.World2ViewMatrix.Ydir = Ydir;

                gPoint clViewCenterAlt = clViewPort.ViewCenter;

                double dViewSize = clViewPort.ViewSize;
                // Same ahead-of-pivot placement and gon conversion as the single view, measured
                // against this viewport.
                clGeometrischerDrehPunkt.AddOffset2D_RiWklGon(((90.0 - dParRotation) / 180.0) * 200.0, (dViewSize * 0.5) + m_dInternalTopForwardOffsetY - m_dTopForwardOffsetY);
                gPoint clDrehkPos = new gPoint(clGeometrischerDrehPunkt.X, clGeometrischerDrehPunkt.Y, clGeometrischerDrehPunkt.Z);
                gPoint clViewCenter = clViewPort.World2ViewMatrix.Transform(clDrehkPos);

                if (m_bAutoZoomCenter)
                {
                    gPoint clBagger = new gPoint(m_clEquipment.ActualReferencePoint.X, m_clEquipment.ActualReferencePoint.Y, m_clEquipment.ActualReferencePoint.Z);
                    gPoint clTest = clViewPort.World2ViewMatrix.Transform(clBagger);

                    dViewSize = clViewCenter.y - clTest.y;

                    double dHalfViewSize = clViewPort.ViewSize * 0.5;
                    double dRangeY = dHalfViewSize;
                    double dRangeX = dHalfViewSize;

                    if (clViewPort.DisplayWidth > clViewPort.DisplayHeight)
                    {
                        dRangeY *= m_dRangeAutoZoom;
                        dRangeX *= ((double)clViewPort.DisplayWidth / (double)clViewPort.DisplayHeight);
                        dRangeX -= (dHalfViewSize - dRangeY);
                    }
                    else
                    {
                        dRangeX *= ((double)clViewPort.DisplayWidth / (double)clViewPort.DisplayHeight) * m_dRangeAutoZoom;
                        dRangeY *= m_dRangeAutoZoom;
                    }

                    if (Math.Abs(dViewSize) > dRangeY)
                    {
                        m_dInternalTopForwardOffsetY -= (2.0 * Math.Sign(dViewSize));
                        clGeometrischerDrehPunkt.Set(AktBasisPkt_Drehkreuz);
                        dViewSize = clViewPort.ViewSize;
                        clGeometrischerDrehPunkt.AddOffset2D_RiWklGon(((90.0 - dParRotation) / 180.0) * 200.0, (dViewSize * 0.5) + m_dInternalTopForwardOffsetY - m_dTopForwardOffsetY);
                        clDrehkPos = new gPoint(clGeometrischerDrehPunkt.X, clGeometrischerDrehPunkt.Y, clGeometrischerDrehPunkt.Z);
                        clViewCenter = clViewPort.World2ViewMatrix.Transform(clDrehkPos);
                    }
                }

                clViewPort.ViewCenter = clViewCenter;
            }
            // Seitenansicht
            // *************
            else
            {
                VectorDraw.Professional.vdPrimaries.vdLayoutSplit clLayout = m_clViewStatus.GetMultiViewLayout(m_vdDocument);
                VectorDraw.Professional.vdFigures.vdViewport clViewPort = (VectorDraw.Professional.vdFigures.vdViewport)clLayout.Entities[nViewPortID];

                double dRad = aldenorGeo.Angle2Rad(dParRotation, UnitAngles);
                if (eNewView == eView.Lengthwise)
                    dRad -= (Math.PI / 2.0);

                aldenor.GEO.Point3D clDrehPosition = new aldenor.GEO.Point3D(AktBasisPkt_Drehkreuz);

                // With a swing boom the plane is anchored at the swing axis and turned by the
                // swing angle, as in the single view.
                if (m_bMitSchwenkausleger)
                {
                    clDrehPosition.Set(m_clSchwenkauslegerAchspunkt);
                    dRad += aldenorGeo.Angle2Rad(m_dRotationSchwenkausleger, UnitAngles);
                }

                clGP0.SetValue(clDrehPosition.X, clDrehPosition.Y, clDrehPosition.Z);
                clGP1.SetValue(clDrehPosition.X + 10.0 * Math.Cos(dRad), clDrehPosition.Y + 10.0 * Math.Sin(dRad), clDrehPosition.Z);
                clGP2.SetValue(clDrehPosition.X, clDrehPosition.Y, clDrehPosition.Z + 10.0);

                clViewPort.World2ViewMatrix.SetFrom
                (
                    clGP0,
                    new VectorDraw.Geometry.Vector(clGP0, clGP1),
                    new VectorDraw.Geometry.Vector(clGP0, clGP2)
                );

                dRad = aldenorGeo.Angle2Rad(dParRotation, UnitAngles);

                if (eNewView == eView.Crosswise)
                {
                    // Auf Querschnitt (Anzeige des Oberwagenquerschnitts)
                    // muß im Drehsinn um 90 Grad weitergedreht werden.
                    dRad += (Math.PI / 2.0);
                    if (dRad > (2.0 * Math.PI))
                        dRad -= (2.0 * Math.PI);
                }

                if (eNewView == eView.Lengthwise)
                {
                    Point3D clBucketPnt = new Point3D(m_clEquipment.ActualMidPoint);
                    aldenorGeo.Rotate(clBucketPnt, clDrehPosition, -dRad);
                    double dx = clBucketPnt.X - clDrehPosition.X;

                    ClipView(clDrehPosition, dRad, dx + m_dClipDistBucketFront, -(dx - m_dClipDistBucketBack), nViewPortID);
                }
                else ClipView(AktBasisPkt_Drehkreuz, dRad, m_dClipDistLeft, m_dClipDistRight, nViewPortID);
            }
        }

        /// <summary>
        /// A split layout is set up viewport by viewport for m_nCountViews entries; otherwise the
        /// single view is set for the given view. The document is redrawn in both cases.
        /// </summary>
        public override void SetView(double dParRotation, eView eAktView)
        {
            if (m_vdDocument.ActiveLayOut is VectorDraw.Professional.vdPrimaries.vdLayoutSplit)
            {
                for (int nI = 0; nI < m_clViewStatus.m_nCountViews; nI++)
                    SetView_MultiView(dParRotation, nI);
            }
            else
            {
                SetView_SingleView(dParRotation, eAktView);
            }

            m_vdDocument.Redraw(true);
        }

        /// <summary>
        /// Switches view through the base overload around the pivot and redraws the section.
        /// Entering Top_Forward resets the auto-zoom offset so following starts over. Any exception
        /// is discarded and the requested view is returned.
        /// </summary>
        public override eView ChangeToView(eView _eNewView, int nCurrentViewPortID, double dRotation, aldenor.VDRAW.CL_VdView clOldView, bool bDGM_On)
        {
            eView eAktView = _eNewView;

            try
            {
                eAktView = ChangeToView(_eNewView, nCurrentViewPortID, AktBasisPkt_Drehkreuz, dRotation, clOldView, bDGM_On);
                if (_eNewView == eView.Top_Forward)
                    m_dInternalTopForwardOffsetY = 0.0;
                DrawSchnitt(dRotation, _eNewView);
            }
            catch
            {
            }

            return eAktView;
        }

        /// <summary>
        /// Only the 3D view is zoomed, centered on the pivot.
        /// </summary>
        public override void ZoomCenter3D(eView eNewView)
        {
            if (eNewView != eView.Start_3D)
                return;

            ZoomCenter3D(eNewView, AktBasisPkt_Drehkreuz);
        }

        /// <summary>
        /// Inserts at the active tool's current reference point.
        /// </summary>
        public aldenor.GEO.Point3D InsertPoint(string csFilename, double dScale, string csLayer)
        {
            return InsertPoint(csFilename, m_clEquipment.ActualReferencePoint, dScale, csLayer);
        }

        /// <summary>
        /// Adds the active tool's current reference point to the line.
        /// </summary>
        public override aldenor.GEO.Point3D AddPointToLine()
        {
            return AddPointToLine(m_clEquipment.ActualReferencePoint);
        }

        #region Serialisieren
        /// <summary>
        /// Writes the whole object as XML to strFileName. XmlSerializer takes public read/write
        /// properties only, so internal fields, get-only properties and XmlIgnore members are left
        /// out; segments, stick and the active tool are written as nested objects. Returns false
        /// for an empty name or any failure, logging the message and the first inner message. The
        /// writer is closed in every case.
        /// </summary>
        public bool SerializeXML(string strFileName)
        {
            bool xmlSerialize = false;

            if (string.IsNullOrEmpty(strFileName))
                return xmlSerialize;

            // Ausleger1, Ausleger2, Ausleger3, Stiel, Loeffel sind Komponenten der ('Bagger'-)Klasse Cl_Excavator.
            // Sie werden somit automatisch serialisiert
            TextWriter myWriter = null;
            try
            {
                myWriter = new StreamWriter(strFileName);
                System.Xml.Serialization.XmlSerializer myXmlSer = new System.Xml.Serialization.XmlSerializer(typeof(Cl_Excavator));
                myXmlSer.Serialize(myWriter, this);
                xmlSerialize = true;
            }
            catch (Exception ex)
            {
                string strMessage = ex.Message;
                if (ex.InnerException != null)
                {
                    strMessage = strMessage + "\n" + ex.InnerException.Message;
                }
                obmeno.Util.Logger.writeToLogFile("Exception in Cl_Bagger.SerializeXML : " + strMessage);
            }
            finally
            {
                if (myWriter != null)
                    myWriter.Close();
            }

            return xmlSerialize;
        }

        /// <summary>
        /// Reads an object from strFileName. XmlSerializer runs the constructor first, so anything
        /// not set from the file keeps the one-segment bucket defaults. Returns null for an empty
        /// name, a file that cannot be opened, or a read error; both failure paths log the messages
        /// of the inner exception chain.
        /// </summary>
        public static Cl_Excavator DeserializeXML(string strFileName)
        {
            Cl_Excavator myExcavator = null;
            FileStream myFileStream = null;
            System.Xml.Serialization.XmlSerializer mySerializer = null;

            if (string.IsNullOrEmpty(strFileName))
            {
                myExcavator = null;
                return myExcavator;
            }

            System.Type type = typeof(Cl_Excavator);

            try
            {
                mySerializer = new System.Xml.Serialization.XmlSerializer(type);
                myFileStream = new System.IO.FileStream(strFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);

                try
                {
                    myExcavator = (Cl_Excavator)mySerializer.Deserialize(myFileStream);
                    myFileStream.Close();

                    // The segment calibrations are recomputed only for the active segments, then
                    // both stick calibrations, before the stick calibrates the bucket when the
                    // bucket is active.
                    if (myExcavator.m_nCountAusleger > 0)
                    {
                        // Nulleneiche muss erst kalkuliert werden da diese bis zum Speichern im Baggerbock nicht zur Verfügung steht
                        myExcavator.Ausleger1.m_clWklCalibration.Calculate();

                        if (myExcavator.m_nCountAusleger >= 2)
                        {
                            myExcavator.Ausleger2.m_clWklCalibration.Calculate();
                            if (myExcavator.m_nCountAusleger >= 3)
                                myExcavator.Ausleger3.m_clWklCalibration.Calculate();
                        }
                    }

                    myExcavator.m_clStiel.m_clWklCalibration.Calculate();
                    myExcavator.m_clStiel.m_clWklCalibration2.Calculate();

                    if (myExcavator.m_eEquipmentType == eEquipmentType.Bucket)
                        myExcavator.m_clStiel.BucketCalibration(myExcavator.m_clLoeffel, null, null);
                    return myExcavator;
                }
                catch (Exception ex)
                {
                    // Reading failed after the file was opened: the stream is closed here and null
                    // is returned, with the inner exception chain written to the log file.
                    Cl_Trace.Trace("Inner Exception in Cl_Bagger-Deserialisierung \r\n" + ex.Message);
                    for (Exception innerEx = ex.InnerException; innerEx != null; innerEx = innerEx.InnerException)
                    {
                        obmeno.Util.Logger.writeToLogFile(innerEx.Message);
                    }
                    if (myFileStream != null)
                        myFileStream.Close();
                    myExcavator = null;
                    return myExcavator;
                }
            }
            catch (Exception ex)
            {
                // Creating the serializer or opening the file failed, for example because the file
                // is missing; only the messages are logged and null is returned.
                obmeno.Util.Logger.writeToLogFile("Outer Exception in Cl_Bagger-Deserialisierung \r\n" + ex.Message);
                for (Exception innerEx = ex.InnerException; innerEx != null; innerEx = innerEx.InnerException)
                {
                    obmeno.Util.Logger.writeToLogFile(innerEx.Message);
                }
                myExcavator = null;
                return myExcavator;
            }
        }
        #endregion
        #endregion
    }
}
