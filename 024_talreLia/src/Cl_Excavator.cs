/*
 * Models an excavator as a chain of rigid parts and draws it in a VectorDraw document. Sensor
 * angles and a measured GPS position go in; world positions of the upper carriage (Oberwagen), up
 * to three booms, the Stiel and the attached bucket or free equipment come out. DataChanged
 * computes the chain in a tilted machine frame, applies the optional Schwenkausleger rotation
 * about its pivot, then the heading rotation, and finally shifts every point so the computed
 * antenna lands on the measured GPS position. Draw rebuilds the block inserts at those positions
 * and orients them by rotations in a fixed order, and SetView aims the single or split-layout
 * views at the machine. Initialize_VD must supply the document before any drawing, view or
 * PickSize call, and the configuration round-trips through XmlSerializer with calibrations
 * recomputed after loading.
 */
using System;
using System.Drawing;		   // for Color
using System.Windows.Forms;    // for MessageBox 
using aldenor.GEO;
using aldenor.Matrix;
using aldenor.VDRAW;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;
using VectorDraw.Actions;

namespace talreLia
{
    /// <summary>
    /// Klasse für Bagger-Objekte
    /// </summary>

    public class Cl_Excavator: CL_BaseMachine
    {
        /// <summary>
        /// Initialize creates this point fresh, but DataChanged never writes it; the current base
        /// position lives in m_clAktBasePnt_Drehkreuz instead.
        /// </summary>
        internal Point3D m_clBasePnt_Drehkreuz;
        /// <summary>
        /// Machine-frame offset from the base point to the GPS antenna. DataChanged maps it through
        /// the tilted upper-carriage plane to get the computed antenna position, and that position
        /// is then matched to the measured GPS point to place the whole machine.
        /// GpsPosition_Simulation uses the same offset to predict a GPS reading.
        /// </summary>
        internal Point3D m_clDistBasePnt2GPS;
        /// <summary>
        /// Initialize sets this to 2.5, and every upper-carriage block insert passes it to the
        /// insert helper.
        /// </summary>
        internal double m_dWidth;
        /// <summary>
        /// Before the base position is handed to the Pram, this height is subtracted from its Z.
        /// Insert_Oberwagen also passes it to the helper for the Raupe insert, and Initialize
        /// resets it to 0.
        /// </summary>
        internal double m_dBasePntHoehe;
        /// <summary>
        /// The antenna point as computed from the machine geometry. After the final translation in
        /// DataChanged it coincides with m_clGPS_Position, because that translation is the
        /// difference between the measured and this computed point.
        /// </summary>
        internal Point3D m_clAktGPS_Position;
        /// <summary>
        /// Current base point in world coordinates: the machine-frame origin taken through the
        /// tilted plane, rotated by the heading and shifted by the GPS translation. Views, the
        /// upper-carriage inserts and the base-point marker use it as their anchor.
        /// </summary>
        internal Point3D m_clAktBasePnt_Drehkreuz;
        /// <summary>
        /// Machine-frame position of the first boom joint without the Schwenkausleger offset. It is
        /// the pivot of the Schwenkausleger rotation and is not moved by the heading rotation or
        /// the GPS translation, so it stays in machine coordinates after DataChanged.
        /// </summary>
        internal Point3D m_clAktBasePnt_Ausleger0;
        /// <summary>
        /// World-frame copy of the Schwenkausleger pivot. DataChanged starts it equal to
        /// m_clAktBasePnt_Ausleger0 and then carries it through the heading rotation and GPS
        /// translation. The lengthwise and crosswise views use it as their origin when a
        /// Schwenkausleger is present.
        /// </summary>
        internal Point3D m_clSchwenkauslegerAchspunkt;
        /// <summary>
        /// Heading as passed to DataChanged, in m_eUnitAngles units. The two tilts below hold
        /// calibrated values from NormalizedAngle, not raw sensor readings.
        /// </summary>
        internal double m_dOberwagenRichtung;
        internal double m_dOberwagenNeigung_X;
        internal double m_dOberwagenNeigung_Y;
        /// <summary>
        /// Calibrated Schwenkausleger angle. A value of exactly 0 skips the whole Schwenkausleger
        /// rotation in DataChanged and in both Draw variants.
        /// </summary>
        internal double m_dRotationSchwenkausleger;
        /// <summary>
        /// Machine-frame offset from the base point to the first boom joint. With a
        /// Schwenkausleger, m_clDistOffset2Ausleger is added to it, and the sum is kept in
        /// m_clDistBasePnt2AuslegerAndOffset. DataChanged rebuilds that sum from scratch on every
        /// update, so it never accumulates.
        /// </summary>
        internal Point3D m_clDistBasePnt2Ausleger;
        internal Point3D m_clDistOffset2Ausleger;
        internal Point3D m_clDistBasePnt2AuslegerAndOffset;

        /// <summary>
        /// Selects which equipment object is positioned and drawn. It changes only through
        /// Initialize and the Loeffel and FreeEquipment setters, which also repoint m_clEquipment.
        /// </summary>
        internal eEquipmentType m_eEquipmentType = eEquipmentType.Bucket;

        /// <summary>
        /// Each calibration object turns a raw sensor angle into the value the geometry works with.
        /// Calculate_OberwagenEbene and DataChanged pass every incoming tilt and the
        /// Schwenkausleger rotation through these before storing them.
        /// </summary>
        internal Cl_AngleCalibrationUpperCarriage m_clCalibrationOberwagenNeigung_X = new Cl_AngleCalibrationUpperCarriage();
        internal Cl_AngleCalibrationUpperCarriage m_clCalibrationOberwagenNeigung_Y = new Cl_AngleCalibrationUpperCarriage();
        internal Cl_AngleCalibration_Schwenkausleger m_clCalibrationSchwenkausleger = new Cl_AngleCalibration_Schwenkausleger();

        /// <summary>
        /// When false, the Schwenkausleger offset is not added to the boom base, the
        /// Schwenkausleger rotation is skipped, and the views pivot on the base point instead of
        /// the Schwenkausleger pivot.
        /// </summary>
        internal bool m_bMitSchwenkausleger = false;
        /// <summary>
        /// Number of boom segments before the Stiel. The chain code tests &gt; 0, &gt;= 2 and &gt;=
        /// 3, so counts above 3 behave like 3, and 0 hangs the Stiel directly on the boom-base
        /// offset.
        /// </summary>
        internal int m_nCountAusleger = 1;

        /// <summary>
        /// All three boom objects exist even when unused; only m_nCountAusleger decides which of
        /// them take part in positioning, drawing and calibration.
        /// </summary>
        internal Cl_Boom m_clAusleger1 = new Cl_Boom();
        internal Cl_Boom m_clAusleger2 = new Cl_Boom();
        internal Cl_Boom m_clAusleger3 = new Cl_Boom();
        internal Cl_Boom m_clStiel = new Cl_Boom();
        internal Cl_Bucket m_clLoeffel = new Cl_Bucket();
        internal Cl_FreeEquipment m_clFreeEquipment = new Cl_FreeEquipment();
        /// <summary>
        /// Refers to the same object as m_clLoeffel or m_clFreeEquipment, not to a copy. Positions
        /// written through SetPosition on the concrete object are read back through this reference
        /// by the rotation, drawing and reference-point code.
        /// </summary>
        internal Cl_EquipmentBase_QuickHitch_TiltRotator m_clEquipment = new Cl_EquipmentBase_QuickHitch_TiltRotator();
        /// <summary>
        /// Optional. When set, DataChanged feeds it the base position and Draw draws it first.
        /// </summary>
        internal Cl_Pram m_clPram = null;
        /// <summary>
        /// Plane of the tilted upper carriage, rebuilt from three points on every
        /// Calculate_OberwagenEbene call. Its GetPoint maps machine-frame offsets into the tilted
        /// frame.
        /// </summary>
        internal Ebene m_clOberwagenEbene = new Ebene();
        /// <summary>
        /// Three target points passed to Ebene.Calculate_3Points. Initialize appends three entries
        /// and Calculate_OberwagenEbene writes indices 0 to 2, so Initialize must have run before
        /// any update.
        /// </summary>
        internal System.Collections.Generic.List<Point3D> m_liZielPkt = new System.Collections.Generic.List<Point3D>();
        /// <summary>
        /// Holds three source/target point pairs describing the tilt. It is set from the plane, and
        /// Draw reads its X and Y rotation angles to tilt the upper-carriage blocks.
        /// </summary>
        internal aldenorTransformation m_clOberwagenTrans = new aldenorTransformation();
        /// <summary>
        /// Only a loop variable of Initialize; afterwards it refers to the last of the three
        /// transform points that were added.
        /// </summary>
        internal aldenorPointTransform m_clTransPoint = null;
        internal bool m_bShowTransData = true;
        /// <summary>
        /// Reused scratch 3x3 matrix. It is filled as [[cos,-sin,0],[sin,cos,0],[0,0,1]], a
        /// counter-clockwise rotation about Z, so (1,0,0) rotated by 90 degrees becomes (0,1,0).
        /// </summary>
        internal CL_aldenorMatrix m_clZRotationMatrix = new CL_aldenorMatrix(3, 3);


        /// <summary>
        /// Handles locate the inserted figures through FindFromHandle. The vdEntities collections
        /// group the inserts of each part, so the Update_* methods and DeleteMe can erase a whole
        /// part with one call.
        /// </summary>
        internal vdHandle m_vdHDL_Oberwagen1 = null;
        internal vdHandle m_vdHDL_RaupeSolo1 = null;
        internal vdHandle m_vdHDL_KabineSolo1 = null;
        internal vdHandle m_vdHDL_OberwagenSolo1 = null;
        internal vdHandle m_vdHDL_Ausleger1 = null;
        internal Matrix m_vdMat_Ausleger1 = null;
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
        /// Last positions of the marker spheres. The spheres are moved by the difference to the new
        /// position instead of being recreated, so each stored point must match where its sphere
        /// currently is.
        /// </summary>
        internal Point3D m_clLastBucketRefPoint = null;
        internal Point3D m_clLastBasePointPosition = null;
        internal Point3D m_clLastGpsPointPosition = null;

        /// <summary>
        /// Extra distances added in front of and behind the equipment midpoint when the lengthwise
        /// view is clipped; see SetView_SingleView for a worked example.
        /// </summary>
        internal double m_dClipDistBucketBack = 1;
        internal double m_dClipDistBucketFront = 1;

        /// <summary>
        /// File names of the blocks to insert. They stay empty until Initialize_VD, and DeleteMe
        /// removes the block definitions by these names.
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
        /// Layer names handed to the bucket or free equipment in Initialize_VD. The reference-point
        /// sphere is drawn on m_csLayerBucketRefPoint.
        /// </summary>
        internal string m_csLayerExcavator = "GalvoNix_1";
        internal string m_csLayerBucket = "GalvoNix_2";
        internal string m_csLayerBucket2 = "GalvoNix_2A";
        internal string m_csLayerBucket3 = "GalvoNix_2B";
        internal string m_csLayerBucketRefPoint = "GalvoNix_2refPnt";

        /// <summary>
        /// Both colors start at the same gray; BucketCurrentColor falls back to the default when it
        /// is set to Color.Empty.
        /// </summary>
        internal Color m_clBucketDefaultColor = Color.FromArgb(91, 91, 91);
        internal Color m_clBucketCurrentColor = Color.FromArgb(91, 91, 91);

        /// <summary>
        /// When on, DataChanged logs the Z differences between the GPS point, the base point and
        /// the first boom start.
        /// </summary>
        internal bool m_bTraceOn = false;
        internal bool m_bOberwagenneigungenNull = false;

        /// <summary>
        /// 
        /// </summary>
        public Cl_Excavator():
            base()
        {
            // The bucket is the default equipment. Initialize repeats this choice and then sets
            // the one-boom default geometry and the three plane transform points that
            // Calculate_OberwagenEbene depends on.
            this.m_clEquipment = this.m_clLoeffel;
            Initialize(1, eEquipmentType.Bucket);
        }
        
        /// <summary>
        /// 
        /// </summary>
        public override bool WithQuickHitch
        {
            get
            {
                // Cube and Cylinder read the free-equipment dimensions and Bucket reads the bucket
                // dimensions; any other type reports no quick hitch.
                switch (m_eEquipmentType)
                {
                    case eEquipmentType.Bucket:
                        return this.m_clLoeffel.Dimensions.WithQuickHitch;
                    case eEquipmentType.Cube:
                    case eEquipmentType.Cylinder:      
                        return this.m_clFreeEquipment.Dimensions.WithQuickHitch;
                    default:
                        break;
                }
                return false;
            }
        }
        /// <summary>
        /// 
        /// </summary>
        public override bool WithTiltrotator
        {
            get
            {
                // Mirrors WithQuickHitch: the answer comes from whichever equipment object matches
                // the current type, and other types report false.
                switch (m_eEquipmentType)
                {
                    case eEquipmentType.Bucket:
                        return this.m_clLoeffel.Dimensions.WithTiltrotator;
                    case eEquipmentType.Cube:
                    case eEquipmentType.Cylinder:      
                        return this.m_clFreeEquipment.Dimensions.WithTiltrotator;
                    default:
                        break;
                }
                return false;
            }
        }
        /// <summary>
        /// 
        /// </summary>
        public Cl_Pram Pram
        {
            get { return this.m_clPram; }
            // Only assigning null triggers Delete_Pram, which takes the old Pram out of the
            // drawing before the reference is dropped; a non-null value is stored directly.
            set
            {
                if (value == null && this.m_clPram != null)
                {
                    this.m_clPram.Delete_Pram();
                    this.m_clPram = null;
                }
                this.m_clPram = value;
            }
        }
        /// <summary>
        /// 
        /// </summary>
        [System.Xml.Serialization.XmlIgnore] // a setting of the document, not of the machine
        public int PickSize
        {
            // Reads and writes the document's render setting directly, so m_vdDocument must have
            // been set by Initialize_VD first.
            get { return this.m_vdDocument.GlobalRenderProperties.PickSize; }
            set { this.m_vdDocument.GlobalRenderProperties.PickSize = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        public bool MitSchwenkausleger
        {
            // Changing this takes effect on the next DataChanged, which decides per update whether
            // to add the offset and apply the Schwenkausleger rotation.
            get { return this.m_bMitSchwenkausleger; }
            set { this.m_bMitSchwenkausleger = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        public int AnzahlAusleger
        {
            // Setting the count does not reset boom geometry; Initialize(int) does that.
            get { return this.m_nCountAusleger; }
            set { this.m_nCountAusleger = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        public bool MitAusleger2
        {
            // Derived from the count, so a count of 3 also reports a second boom.
            get { return this.m_nCountAusleger > 1; }
        }
        /// <summary>
        /// 
        /// </summary>
        public bool MitAusleger3
        {
            get { return this.m_nCountAusleger > 2; }
        }
        /// <summary>
        /// 
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public override Point3D AktBasisPkt
        {
            get { return this.m_clAktBasePnt_Drehkreuz; }
            // Copies the coordinates into the existing point instead of replacing the reference;
            // holders of the point returned by the getter see the new values.
            set { this.m_clAktBasePnt_Drehkreuz.Set(value); }
        }
        /// <summary>
        /// 
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public Point3D AktBasisPkt_Drehkreuz
        {
            get { return this.m_clAktBasePnt_Drehkreuz; }
            set { this.m_clAktBasePnt_Drehkreuz.Set(value); }
        }
        /// <summary>
        /// 
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public Point3D AktGPS_Position
        {
            // Holds the computed antenna position, which the next DataChanged overwrites.
            get { return this.m_clAktGPS_Position; }
            set { this.m_clAktGPS_Position.Set(value); }
        }
        /// <summary>
        /// 
        /// </summary>
        public Point3D DistBasePnt2GPS
        {
            get { return this.m_clDistBasePnt2GPS; }
            // Copies into the point Initialize created. XmlSerializer builds the object through
            // the parameterless constructor, so this point exists when the setter runs during
            // loading.
            set { this.m_clDistBasePnt2GPS.Set(value); }
        }
        /// <summary>
        /// 
        /// </summary>
        public Point3D DistBasePnt2Ausleger
        {
            get { return this.m_clDistBasePnt2Ausleger; }
            set { this.m_clDistBasePnt2Ausleger.Set(value); }
        }
        /// <summary>
        /// 
        /// </summary>
        public Point3D DistOffset2Ausleger
        {
            get { return this.m_clDistOffset2Ausleger; }
            set { this.m_clDistOffset2Ausleger.Set(value); }
        }
        /// <summary>
        /// 
        /// </summary>
        public double BasePntHoehe
        {
            // Height below the base point at which the Pram position is taken.
            get { return this.m_dBasePntHoehe; }
            set { this.m_dBasePntHoehe = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        public double Width
        {
            get { return this.m_dWidth; }
            set { this.m_dWidth = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        public Cl_Boom Ausleger1
        {
            // The boom setters replace the whole object, including its calibration; DeserializeXML
            // recalculates calibrations after such replacements.
            get { return this.m_clAusleger1; }
            set { this.m_clAusleger1 = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        public Cl_Boom Ausleger2
        {
            get { return this.m_clAusleger2; }
            set { this.m_clAusleger2 = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        public Cl_Boom Ausleger3
        {
            get { return this.m_clAusleger3; }
            set { this.m_clAusleger3 = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        public Cl_Boom Stiel
        {
            get { return this.m_clStiel; }
            set { this.m_clStiel = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        public eEquipmentType EquipmentType
        {
            // Read-only, so XmlSerializer does not write it. Loading restores the type through the
            // Loeffel or FreeEquipment setter instead.
            get { return this.m_eEquipmentType; }
        }
        /// <summary>
        /// 
        /// </summary>
        public Cl_EquipmentBase_QuickHitch_TiltRotator EquipmentBase
        {
            get { return this.m_clEquipment; }
        }
        /// <summary>
        /// 
        /// </summary>
        public Cl_FreeEquipment FreeEquipment
        {
            get 
            {
                // Returns null unless the current type is Cube or Cylinder. XmlSerializer omits
                // null properties, so only the active equipment is saved.
                if (m_eEquipmentType == eEquipmentType.Cube || m_eEquipmentType == eEquipmentType.Cylinder)
                    return this.m_clFreeEquipment; 
                else return null;
            }
            set
            {
                // Adopts the type stored in the assigned object and repoints m_clEquipment,
                // keeping the equipment reference and the type in step.
                this.m_clFreeEquipment = value;
                this.m_clEquipment = this.m_clFreeEquipment;
                this.m_eEquipmentType = this.m_clFreeEquipment.m_eEquipmentType;
            }
        }
        /// <summary>
        /// 
        /// </summary>
        public Cl_Bucket Loeffel
        {
            get 
            {
                // Returns null unless the current type is Bucket, so callers must check for null
                // when other equipment is mounted.
                if (m_eEquipmentType == eEquipmentType.Bucket)
                    return this.m_clLoeffel; 
                else return null;
            }
            set
            {
                // Assigning a bucket always switches the type to Bucket and makes it the active
                // equipment.
                this.m_clLoeffel = value;
                this.m_clEquipment = this.m_clLoeffel;
                this.m_eEquipmentType = eEquipmentType.Bucket;
            }
        }
        /// <summary>
        /// 
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public Color BucketDefaultColor
        {
            get { return this.m_clBucketDefaultColor; }
            set { this.m_clBucketDefaultColor = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public Color BucketCurrentColor
        {
            get { return this.m_clBucketCurrentColor; }
            set
            {
                // Color.Empty means "use the default", so passing it restores the default color.
                if (value.Equals(Color.Empty))
                    this.m_clBucketCurrentColor = this.m_clBucketDefaultColor;
                else this.m_clBucketCurrentColor = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public Point3D SchwenkauslegerAchspunkt
        {
            get
            {
                // Returns a copy of the machine-frame pivot, m_clAktBasePnt_Ausleger0, or an
                // all-zero point without a Schwenkausleger. Copies keep callers from moving
                // internal state.
                if (this.m_bMitSchwenkausleger)
                    return new Point3D(this.m_clAktBasePnt_Ausleger0);
                else
                    return new Point3D();
            }
        }
        /// <summary>
        /// 
        /// </summary>
        public Point3D SchwenkauslegerDrehbolzen_Position
        {
            get
            {
                // Returns a copy of the world-frame pivot that DataChanged carried through the
                // heading rotation and GPS translation, or an all-zero point without a
                // Schwenkausleger.
                if (this.m_bMitSchwenkausleger)
                    return new Point3D(this.m_clSchwenkauslegerAchspunkt);
                else return new Point3D();
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public Cl_AngleCalibrationUpperCarriage CalibrationOberwagenNeigung_X
        {
            get { return this.m_clCalibrationOberwagenNeigung_X; }
            set { this.m_clCalibrationOberwagenNeigung_X = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        public Cl_AngleCalibrationUpperCarriage CalibrationOberwagenNeigung_Y
        {
            get { return this.m_clCalibrationOberwagenNeigung_Y; }
            set { this.m_clCalibrationOberwagenNeigung_Y = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        public Cl_AngleCalibration_Schwenkausleger CalibrationSchwenkausleger
        {
            get { return this.m_clCalibrationSchwenkausleger; }
            set { this.m_clCalibrationSchwenkausleger = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public bool ShowTransData
        {
            // Only stored and read through this property here.
            get { return this.m_bShowTransData; }
            set { this.m_bShowTransData = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public aldenorTransformation OberwagenTrans
        {
            get { return this.m_clOberwagenTrans; }
            set { this.m_clOberwagenTrans = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public Ebene OberwagenEbene
        {
            get { return this.m_clOberwagenEbene; }
            set { this.m_clOberwagenEbene = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public double OberwagenRichtung
        {
            get { return this.m_dOberwagenRichtung; }
            set { this.m_dOberwagenRichtung = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public double OberwagenNeigung_X
        {
            get { return this.m_dOberwagenNeigung_X; }
            set { this.m_dOberwagenNeigung_X = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public double OberwagenNeigung_Y
        {
            get { return this.m_dOberwagenNeigung_Y; }
            set { this.m_dOberwagenNeigung_Y = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public double RotationSchwenkausleger
        {
            get { return this.m_dRotationSchwenkausleger; }
            set { this.m_dRotationSchwenkausleger = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        public double BoomDirection
        {
            get
            {
                // NaN is only an initial value, since both branches assign a result. The direction
                // runs from the first boom's start to its end, or along the Stiel when there are
                // no booms.
                double dRetVal = double.NaN;
                if (this.AnzahlAusleger > 0)
                    dRetVal = aldenorGeo.Richtungswinkel(
                        this.Ausleger1.m_clPosition1,
                        this.Ausleger1.m_clPosition2);
                else
                    dRetVal = aldenorGeo.Richtungswinkel(
                        this.Stiel.m_clPosition1,
                        this.Stiel.m_clPosition2);

                // The direction comes out in decimal degrees and is converted only when the
                // configured unit differs, so callers get it in m_eUnitAngles units.
                if (this.m_eUnitAngles != eAldenorUnitAngle.DecDeg)
                    dRetVal = aldenorGeo.ConvertAngle(eAldenorUnitAngle.DecDeg, dRetVal, this.m_eUnitAngles);
                return dRetVal;
            }
        }
        /// <summary>
        /// 
        /// </summary>
        public double BoomDirection_OBMENO_2D
        {
            get
            {
                // Flattens both points to Z = 0 and measures from the first boom start to the
                // Stiel end, giving the overall horizontal reach direction instead of one
                // segment's direction.
                double dRetVal = double.NaN;
                Point3D clP0 = new Point3D() { X = Ausleger1.m_clPosition1.X, Y = Ausleger1.m_clPosition1.Y, Z = 0 };
                Point3D clP1 = new Point3D() { X = Stiel.m_clPosition2.X, Y = Stiel.m_clPosition2.Y, Z = 0 };
                dRetVal = aldenorGeo.Richtungswinkel(
                    clP0,
                    clP1);

                if (this.m_eUnitAngles != eAldenorUnitAngle.DecDeg)
                    dRetVal = aldenorGeo.ConvertAngle(eAldenorUnitAngle.DecDeg, dRetVal, this.m_eUnitAngles);
                return dRetVal;
            }
        }
        /// <summary>
        /// 
        /// </summary>
        public Point3D QuickHitchPositionGS
        {
            get
            {
                // Returns an all-zero point when the equipment has no quick hitch, otherwise a
                // copy of the hitch point.
                Point3D clRetVal = new Point3D();
                if (this.m_clEquipment.WithQuickHitch)
                    clRetVal.Set(this.m_clEquipment.m_clQuickHitch.m_clPoint_GS);

                return clRetVal;
            }
        }
        /// <summary>
        /// 
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public eEquipmentReference BucketReferencePointPosition
        {
            get { return this.m_eEquipmentReference; }
            set 
            { 
                // Stores the choice and forwards it to the bucket only when a bucket is active,
                // because Loeffel returns null for other types.
                this.m_eEquipmentReference = value; 
                if (this.Loeffel != null)
                    this.Loeffel.ReferencePointPosition = value; 
            }
        }
        /// <summary>
        /// 
        /// </summary>
        public override bool ActualEquipmentReferencePointDefinied
        {
            get 
            {
                // A NaN X coordinate marks an undefined reference point; the Y and Z coordinates
                // are not checked here.
                if (this.m_clEquipment != null)
                    return !double.IsNaN(this.m_clEquipment.ActualReferencePoint.X);
                return false;
            }
        }
        /// <summary>
        /// 
        /// </summary>
        public override Point3D ActualEquipmentReferencePoint
        {
            get
            {
                // Returns a copy, so the equipment's point cannot be changed through it.
                if (this.m_clEquipment != null)
                    return new Point3D(this.m_clEquipment.ActualReferencePoint);
                return new Point3D();
            }
        }
        /// <summary>
        /// 
        /// </summary>
        public double ClipDistanceBucketBack
        {
            get { return this.m_dClipDistBucketBack; }
            set { this.m_dClipDistBucketBack = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        public double ClipDistanceBucketFront
        {
            get { return this.m_dClipDistBucketFront; }
            set { this.m_dClipDistBucketFront = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public bool TraceOn
        {
            get { return this.m_bTraceOn; }
            set { this.m_bTraceOn = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public bool OberwagenneigungenNull
        {
            get { return this.m_bOberwagenneigungenNull; }
            set { this.m_bOberwagenneigungenNull = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="_eReference"></param>
        /// <returns></returns>
        public override Point3D EquipmentReferencePoint(eEquipmentReference _eReference)
        {
            // The Auto choice is resolved to the side last picked during DataChanged. Left reads
            // m_clPosition4, Right reads m_clPosition3, Middle reads the actual midpoint, and
            // anything else yields an all-zero point.
            Point3D clRetVal = new Point3D();
            eEquipmentReference eRef = _eReference;
            if (eRef == eEquipmentReference.Auto) eRef = this.m_eEquipmentAutoReference;
            switch (eRef)
            {
                case eEquipmentReference.Left:
                    clRetVal.Set(this.m_clEquipment.m_clPosition4);
                    break;
                case eEquipmentReference.Middle:
                    clRetVal.Set(this.m_clEquipment.ActualMidPoint);
                    break;
                case eEquipmentReference.Right:
                    clRetVal.Set(this.m_clEquipment.m_clPosition3);
                    break;
                default:
                    break;
            } 
            return clRetVal;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="nCountAusleger"></param>
        public void Initialize(int nCountAusleger)
        {
            // Resets every position and angle to zero and the width to 2.5. Points are replaced
            // with new instances, so references obtained earlier no longer track the machine.
            this.m_nCountAusleger = nCountAusleger;

            this.m_clGPS_Position = new Point3D();
            this.m_clBasePnt_Drehkreuz = new Point3D();
            this.m_clAktGPS_Position = new Point3D();
            this.m_clAktBasePnt_Drehkreuz = new Point3D();
            this.m_clAktBasePnt_Ausleger0 = new Point3D();
            this.m_clSchwenkauslegerAchspunkt = new Point3D();

            this.m_dBasePntHoehe = 0;
            this.m_dWidth = 2.5;
            this.m_dOberwagenRichtung = 0;
            this.m_dOberwagenNeigung_X = 0;
            this.m_dOberwagenNeigung_Y = 0;
            this.m_dRotationSchwenkausleger = 0;

            //Vorgabe-Werte auf 4.5m-Baustellenbagger
            this.m_clDistBasePnt2GPS = new Point3D();
            this.m_clDistBasePnt2Ausleger = new Point3D();
            this.m_clDistOffset2Ausleger = new Point3D();
            this.m_clDistBasePnt2AuslegerAndOffset = new Point3D();

            // Default boom lengths depend on the count: one boom of 4.62, or two booms of 3.05 and
            // 2.19. In each branch the last measured angle starts equal to the measured angle of 0
            // radians.
            if (this.m_nCountAusleger == 1)
            {
                this.m_clAusleger1.m_clDimensions.m_dLength = 4.62;
                this.m_clAusleger1.m_dMeasuredAngleRad = aldenorGeo.Grad2Rad(0);
                this.m_clAusleger1.m_dNormalizedAngleRad = aldenorGeo.Grad2Rad(0);
                this.m_clAusleger1.m_dNeigungLastRad = this.m_clAusleger1.m_dMeasuredAngleRad;
                this.m_clAusleger1.m_dRotationLast = 0;
                this.m_clAusleger1.m_clPosition1 = new Point3D();
                this.m_clAusleger1.m_clPosition2 = new Point3D();
            }
            else if (this.m_nCountAusleger == 2)
            {
                this.m_clAusleger1.m_clDimensions.m_dLength = 3.05;
                this.m_clAusleger1.m_dMeasuredAngleRad = aldenorGeo.Grad2Rad(0);
                this.m_clAusleger1.m_dNeigungLastRad = this.m_clAusleger1.m_dMeasuredAngleRad;
                this.m_clAusleger1.m_dNormalizedAngleRad = aldenorGeo.Grad2Rad(0);
                this.m_clAusleger1.m_dRotationLast = 0;
                this.m_clAusleger1.m_clPosition1 = new Point3D();
                this.m_clAusleger1.m_clPosition2 = new Point3D();
                this.m_clAusleger1.Clear_AngleCalibration();
                                
                this.m_clAusleger2.m_clDimensions.m_dLength = 2.19;
                this.m_clAusleger2.m_dMeasuredAngleRad = aldenorGeo.Grad2Rad(0);
                this.m_clAusleger2.m_dNormalizedAngleRad = aldenorGeo.Grad2Rad(0);
                this.m_clAusleger2.m_dNeigungLastRad = this.m_clAusleger2.m_dMeasuredAngleRad;
                this.m_clAusleger2.m_dRotationLast = 0;
                this.m_clAusleger2.m_clPosition1 = new Point3D();
                this.m_clAusleger2.m_clPosition2 = new Point3D();
                this.m_clAusleger2.Clear_AngleCalibration();
            }

            // A third boom gets the same default length as the second, 2.19, and its calibration
            // is cleared.
            if (this.m_nCountAusleger == 3)
            {
                this.m_clAusleger3.m_clDimensions.m_dLength = 2.19;
                this.m_clAusleger3.m_dMeasuredAngleRad = aldenorGeo.Grad2Rad(0);
                this.m_clAusleger3.m_dNormalizedAngleRad = aldenorGeo.Grad2Rad(0);
                this.m_clAusleger3.m_dNeigungLastRad = this.m_clAusleger3.m_dMeasuredAngleRad;
                this.m_clAusleger3.m_dRotationLast = 0;
                this.m_clAusleger3.m_clPosition1 = new Point3D();
                this.m_clAusleger3.m_clPosition2 = new Point3D();
                this.m_clAusleger3.Clear_AngleCalibration();
            }

            // Stiel default length and pin distances; a new Stiel lies flat at 0 radians with no
            // rotation.
            this.m_clStiel.m_clDimensions.m_dLength = 2.19;
            this.m_clStiel.m_clDimensions.m_dLength_DF = 0.51;
            this.m_clStiel.m_clDimensions.m_dLength_DG = 0.39;
            this.m_clStiel.m_clDimensions.m_dLength_FH = 0.51;
            this.m_clStiel.m_dMeasuredAngleRad = 0;
            this.m_clStiel.m_dNormalizedAngleRad = aldenorGeo.Grad2Rad(0);
            this.m_clStiel.m_dNeigungLastRad = 0;
            this.m_clStiel.m_dRotationLast = 0;
            this.m_clStiel.m_clPosition1 = new Point3D();
            this.m_clStiel.m_clPosition2 = new Point3D();

            // Default bucket width and pin distances; these feed the bucket's own position
            // calculation in SetPosition.
            this.m_clLoeffel.m_clDimensions.m_dBreite = 0.63;
            this.m_clLoeffel.m_clDimensions.m_dLength_BJ = 1.49;
            this.m_clLoeffel.m_clDimensions.m_dLength_GF = 0.63;
            this.m_clLoeffel.m_clDimensions.m_dLength_GH = 0.26;
            this.m_clLoeffel.m_clDimensions.m_dLength_GI = 0.63;
            this.m_clLoeffel.m_clDimensions.m_dLength_GJ = 1.0;

            // Adds three source/target pairs named "1" to "3" and three matching target points.
            // Calculate_OberwagenEbene addresses indices 0 to 2, so these entries must exist
            // before the first update.
            for (int i = 0; i < 3; i++)
            {
                this.m_clTransPoint = new aldenorPointTransform();
                this.m_clTransPoint.m_csPntNoUrsprung = (i + 1).ToString();
                this.m_clTransPoint.m_csPntNoZiel = (i + 1).ToString();

                this.m_clOberwagenTrans.m_liPoints.Add(this.m_clTransPoint);
                this.m_liZielPkt.Add(new Point3D());
            }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="nCountAusleger"></param>
        /// <param name="_eEquipmentType"></param>
        public void Initialize(int nCountAusleger, eEquipmentType _eEquipmentType)
        {
            // The active equipment is chosen before the geometry reset, so Initialize(int) resets
            // dimensions on the bucket object regardless of the type chosen.
            this.m_eEquipmentType = _eEquipmentType;
            if (_eEquipmentType == eEquipmentType.Bucket)
                this.m_clEquipment = this.m_clLoeffel;
            else
                this.m_clEquipment = this.m_clFreeEquipment;

            Initialize(nCountAusleger);
        }
        /// <summary>
        /// 
        /// </summary>
        public override void Initialize()
        {
            // Restores the constructor state: one boom and a bucket.
            Initialize(1, eEquipmentType.Bucket);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="clFromPoint"></param>
        /// <param name="clToPoint"></param>
        /// <param name="bDoX"></param>
        /// <returns></returns>
        public double Neigungswinkel(Point3D clFromPoint, Point3D clToPoint, bool bDoX)
        {
            // Slope angle of the line between two points, using the rise in Z against the run in
            // X, or in Y when bDoX is false. Example: from (0,0,0) to (3,0,3) with bDoX gives
            // atan2(3,3) = 45 degrees in DecDeg units, and identical points give atan2(0,0) = 0.
            double dDy = clToPoint.Z - clFromPoint.Z;
            double dDx = bDoX ? clToPoint.X - clFromPoint.X : clToPoint.Y - clFromPoint.Y;

            double dWinkelRad = Math.Atan2(dDy, dDx);

            double dWinkel = aldenorGeo.Rad2Angle(dWinkelRad, this.m_eUnitAngles);

            return dWinkel;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="dNewNeigung_X"></param>
        /// <param name="dNewNeigung_Y"></param>
        internal void Calculate_OberwagenEbene(double dNewNeigung_X, double dNewNeigung_Y)
        {
            // Stores the calibrated tilts; the raw sensor values are only inputs to the
            // calibration and are not kept.
            this.m_dOberwagenNeigung_X = this.m_clCalibrationOberwagenNeigung_X.NormalizedAngle(
                dNewNeigung_X, this.m_eUnitAngles);
            this.m_dOberwagenNeigung_Y = this.m_clCalibrationOberwagenNeigung_Y.NormalizedAngle(
                dNewNeigung_Y, this.m_eUnitAngles);

            // Three source points spanning the machine frame: the origin and 10 units along X and
            // along Y. A length of 10 keeps the plane well conditioned.
            this.m_clOberwagenTrans.m_liPoints[0].m_clPntUrsprung.Set(0, 0, 0);
            this.m_clOberwagenTrans.m_liPoints[1].m_clPntUrsprung.Set(10, 0, 0);
            this.m_clOberwagenTrans.m_liPoints[2].m_clPntUrsprung.Set(0, 10, 0);

            double dRichtung = aldenorGeo.Angle2Rad(this.m_dOberwagenRichtung, this.m_eUnitAngles);
            double dSinRichtung = Math.Sin(dRichtung);
            double dCosRichtung = Math.Cos(dRichtung);

            // Tilt X bends the X axis into Z and tilt Y bends the Y axis into Z; the heading is
            // applied later, in DataChanged.
            double dSin1 = Math.Sin(aldenorGeo.Angle2Rad(this.m_dOberwagenNeigung_X, this.m_eUnitAngles));
            double dSin2 = Math.Sin(aldenorGeo.Angle2Rad(this.m_dOberwagenNeigung_Y, this.m_eUnitAngles));
            double dCos1 = Math.Cos(aldenorGeo.Angle2Rad(this.m_dOberwagenNeigung_X, this.m_eUnitAngles));
            double dCos2 = Math.Cos(aldenorGeo.Angle2Rad(this.m_dOberwagenNeigung_Y, this.m_eUnitAngles));

            // The origin stays put, and the two axis points drop or rise by their tilt. Example:
            // tilt X = 5 degrees gives (10*0.9962, 0, 10*0.0872) = (9.962, 0, 0.872), while level
            // tilts leave the targets equal to the sources.
            this.m_clOberwagenTrans.m_liPoints[0].m_clPntZiel.Set(this.m_clOberwagenTrans.m_liPoints[0].m_clPntUrsprung);
            this.m_clOberwagenTrans.m_liPoints[1].m_clPntZiel.Set(
                this.m_clOberwagenTrans.m_liPoints[1].m_clPntUrsprung.X * dCos1,
                this.m_clOberwagenTrans.m_liPoints[1].m_clPntUrsprung.Y,
                this.m_clOberwagenTrans.m_liPoints[1].m_clPntUrsprung.Z + 10 * dSin1);
            this.m_clOberwagenTrans.m_liPoints[2].m_clPntZiel.Set(
                this.m_clOberwagenTrans.m_liPoints[2].m_clPntUrsprung.X,
                this.m_clOberwagenTrans.m_liPoints[2].m_clPntUrsprung.Y * dCos2,
                this.m_clOberwagenTrans.m_liPoints[2].m_clPntUrsprung.Z + 10 * dSin2);

            // The plane calculation takes a plain point list, so the targets are copied out of the
            // transformation pairs.
            this.m_liZielPkt[0].Set(this.m_clOberwagenTrans.m_liPoints[0].m_clPntZiel);
            this.m_liZielPkt[1].Set(this.m_clOberwagenTrans.m_liPoints[1].m_clPntZiel);
            this.m_liZielPkt[2].Set(this.m_clOberwagenTrans.m_liPoints[2].m_clPntZiel);

            this.m_clOberwagenEbene.Calculate_3Points(this.m_liZielPkt);

            // The transformation reads the plane's origin, its in-plane vectors U and V and their
            // cross product, with scale 1. Draw later reads its rotation angles to tilt the
            // upper-carriage blocks.
            this.m_clOberwagenTrans.Set_3D(this.m_clOberwagenEbene.m_clR0, 1, this.m_clOberwagenEbene.m_clU,
                this.m_clOberwagenEbene.m_clV, this.m_clOberwagenEbene.m_clKrProd);

            return;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="clNewPosition"></param>
        /// <param name="dNewRichtung"></param>
        /// <param name="dNewNeigung_X"></param>
        /// <param name="dNewNeigung_Y"></param>
        /// <param name="dNewRotationSchwenkausleger"></param>
        /// <param name="dNewNeigungAusleger1"></param>
        /// <param name="dNewNeigungAusleger2"></param>
        /// <param name="dNewNeigungAusleger3"></param>
        /// <param name="dNewNeigungStiel"></param>
        /// <param name="dNewNeigungXLoeffel"></param>
        /// <param name="dNewNeigungYLoeffel"></param>
        /// <param name="dNewRotationLoeffel"></param>
        public void DataChanged(Point3D clNewPosition
            , double dNewRichtung
            , double dNewNeigung_X
            , double dNewNeigung_Y
            , double dNewRotationSchwenkausleger
            , double dNewNeigungAusleger1
            , double dNewNeigungAusleger2
            , double dNewNeigungAusleger3
            , double dNewNeigungStiel
            , double dNewNeigungXLoeffel
            , double dNewNeigungYLoeffel
            , double dNewRotationLoeffel
            )
        {
            // While m_DoNotChangePoint is set, updates are ignored entirely: positions stay frozen
            // and nothing is redrawn.
            if (this.m_DoNotChangePoint)
                return;

            /* die Werten sind beim Kommumikationsteil bereits normalisiert worden,
            * Insbesonder die Rotation und die Nigung des Auslegers des Schwenkauslegers zum Oberwagen.
            * Wenn der Schwenkausleger ausgeschwenkt wird, (ausser null ist) , dann mussen danach 
            * bei jedem Datenupdate die Werten von der Rotation und der Neigung des Auslegers normalisiert werden
            */
            try
            {
                // Keeps the measured GPS point and the raw heading. The Schwenkausleger angle is
                // calibrated before use, while the heading is not.
                this.m_clGPS_Position.Set(clNewPosition);
                this.m_dOberwagenRichtung = dNewRichtung;
                this.m_dRotationSchwenkausleger =
                    this.m_clCalibrationSchwenkausleger.NormalizedAngle(dNewRotationSchwenkausleger, this.m_eUnitAngles);

                // The tilted plane must exist before any GetPoint call below, because every
                // machine-frame offset is mapped through it.
                Calculate_OberwagenEbene(dNewNeigung_X, dNewNeigung_Y);
                // Computed antenna position in the tilted frame, before heading rotation and
                // translation; it is matched to the measured point at the end.
                this.m_clAktGPS_Position.Set(m_clOberwagenEbene.GetPoint(this.m_clDistBasePnt2GPS));

                // Cross tilt as seen along the Schwenkausleger direction: -tiltX*sin(rot) +
                // tiltY*cos(rot). Example: tiltX = 2, tiltY = 3, rot = 30 degrees gives -2*0.5 +
                // 3*0.866 = 1.598, and rot = 0 gives tiltY unchanged. Every segment and the
                // equipment receive this value.
                double dSinRotation = Math.Sin(aldenorGeo.Angle2Rad(this.m_dRotationSchwenkausleger, m_eUnitAngles));
                double dCosRotation = Math.Cos(aldenorGeo.Angle2Rad(this.m_dRotationSchwenkausleger, m_eUnitAngles));
                double dAuslegerNeigung_X_Norm4CalculateNeigung =
                    -this.m_dOberwagenNeigung_X * dSinRotation +
                    this.m_dOberwagenNeigung_Y * dCosRotation;

                // Rebuilt from the base offset on every call, so the Schwenkausleger offset is
                // added once per update and never accumulates.
                this.m_clDistBasePnt2AuslegerAndOffset.Set(this.m_clDistBasePnt2Ausleger);
                if (this.m_bMitSchwenkausleger)
                    this.m_clDistBasePnt2AuslegerAndOffset.Add(this.m_clDistOffset2Ausleger);

                // The pivot uses the offset without the Schwenkausleger part. It is taken before
                // any rotation, so the Schwenkausleger rotation below turns the chain about this
                // machine-frame point.
                this.m_clAktBasePnt_Ausleger0 = this.m_clOberwagenEbene.GetPoint(this.m_clDistBasePnt2Ausleger);
                this.m_clSchwenkauslegerAchspunkt.Set(this.m_clAktBasePnt_Ausleger0); // vor der Rotation, noch nicht verschoben

                // Each segment starts where the previous one ends: boom 1 at the base offset, the
                // next boom at the previous m_clPosition2, and the Stiel after the last boom. With
                // no booms the Stiel starts at the base offset.
                if (this.m_nCountAusleger > 0)
                {
                    this.m_clAusleger1.SetPosition(
                        this.m_clOberwagenEbene.GetPoint(this.m_clDistBasePnt2AuslegerAndOffset),
                        dNewNeigungAusleger1,
                        dAuslegerNeigung_X_Norm4CalculateNeigung,
                        this.m_eUnitAngles);

                    if (this.m_nCountAusleger >= 2)
                    {
                        this.m_clAusleger2.SetPosition(
                            this.m_clAusleger1.m_clPosition2,
                            dNewNeigungAusleger2,
                            dAuslegerNeigung_X_Norm4CalculateNeigung,
                            this.m_eUnitAngles);

                        if (this.m_nCountAusleger >= 3)
                        {
                            this.m_clAusleger3.SetPosition(
                                this.m_clAusleger2.m_clPosition2,
                                dNewNeigungAusleger3,
                                dAuslegerNeigung_X_Norm4CalculateNeigung,
                                this.m_eUnitAngles);

                            this.m_clStiel.SetPosition(
                                this.m_clAusleger3.m_clPosition2,
                                dNewNeigungStiel,
                                dAuslegerNeigung_X_Norm4CalculateNeigung,
                                this.m_eUnitAngles);
                        }
                        else
                        {
                            this.m_clStiel.SetPosition(
                                this.m_clAusleger2.m_clPosition2,
                                dNewNeigungStiel,
                                dAuslegerNeigung_X_Norm4CalculateNeigung,
                                this.m_eUnitAngles);
                        }
                    }
                    else
                    {
                        this.m_clStiel.SetPosition(
                            this.m_clAusleger1.m_clPosition2,
                            dNewNeigungStiel,
                            dAuslegerNeigung_X_Norm4CalculateNeigung,
                            this.m_eUnitAngles);
                    }
                }
                else
                {
                    this.m_clStiel.SetPosition(
                        this.m_clOberwagenEbene.GetPoint(this.m_clDistBasePnt2AuslegerAndOffset),
                        dNewNeigungStiel,
                        dAuslegerNeigung_X_Norm4CalculateNeigung,
                        this.m_eUnitAngles);
                }

                // The equipment is placed from the Stiel's final end; the bucket and the free
                // equipment share the same argument list, including the cross tilt and the three
                // equipment angles.
                if (this.m_eEquipmentType == eEquipmentType.Bucket)
                    this.m_clLoeffel.SetPosition(
                        this.m_clStiel,
                        dNewNeigungStiel,
                        dAuslegerNeigung_X_Norm4CalculateNeigung,
                        dNewNeigungXLoeffel,
                        dNewNeigungYLoeffel,
                        dNewRotationLoeffel,
                        this.m_eUnitAngles);
                else
                    this.m_clFreeEquipment.SetPosition(
                        this.m_clStiel,
                        dNewNeigungStiel,
                        dAuslegerNeigung_X_Norm4CalculateNeigung,
                        dNewNeigungXLoeffel,
                        dNewNeigungYLoeffel,
                        dNewRotationLoeffel,
                        this.m_eUnitAngles);

                double dRotationInRad = 0;
                double dSin = 0;
                double dCos = 0;

                // Schwenkausleger
                if (this.m_bMitSchwenkausleger && this.m_dRotationSchwenkausleger != 0)
                {
                    // The Schwenkausleger rotation applies only with a Schwenkausleger and a
                    // nonzero calibrated angle; at 0 every point keeps its unrotated position.
                    dRotationInRad = aldenorGeo.Angle2Rad(this.m_dRotationSchwenkausleger, this.m_eUnitAngles);
                    dSin = Math.Sin(dRotationInRad);
                    dCos = Math.Cos(dRotationInRad);

                    this.m_clZRotationMatrix.Clear();
                    this.m_clZRotationMatrix[0, 0] = dCos;
                    this.m_clZRotationMatrix[0, 1] = -dSin;
                    this.m_clZRotationMatrix[1, 0] = dSin;
                    this.m_clZRotationMatrix[1, 1] = dCos;
                    this.m_clZRotationMatrix[2, 2] = 1;

                    // Rotation about a pivot other than the origin is done in three passes:
                    // translate by minus the pivot, rotate with the matrix, translate back. Every
                    // boom, Stiel and equipment point must go through all three passes, or the
                    // parts separate.
                    Point3D clMCSTranslationPt = new Point3D(
                        -this.m_clAktBasePnt_Ausleger0.X,
                        -this.m_clAktBasePnt_Ausleger0.Y,
                        -this.m_clAktBasePnt_Ausleger0.Z);

                    if (this.m_nCountAusleger > 0)
                    {
                        this.m_clAusleger1.m_clPosition1.Add(clMCSTranslationPt);
                        this.m_clAusleger1.m_clPosition2.Add(clMCSTranslationPt);
                        if (this.m_nCountAusleger >= 2)
                        {
                            this.m_clAusleger2.m_clPosition1.Add(clMCSTranslationPt);
                            this.m_clAusleger2.m_clPosition2.Add(clMCSTranslationPt);
                            if (this.m_nCountAusleger >= 3)
                            {
                                this.m_clAusleger3.m_clPosition1.Add(clMCSTranslationPt);
                                this.m_clAusleger3.m_clPosition2.Add(clMCSTranslationPt);
                            }
                        }
                    }
                    this.m_clStiel.m_clPosition1.Add(clMCSTranslationPt);
                    this.m_clStiel.m_clPosition2.Add(clMCSTranslationPt);

                    this.m_clEquipment.m_clQuickHitch.m_clPoint_G.Add(clMCSTranslationPt);
                    this.m_clEquipment.m_clQuickHitch.m_clPoint_GS.Add(clMCSTranslationPt);
                    this.m_clEquipment.m_clTiltRotator.m_clPoint_GS.Add(clMCSTranslationPt);
                    this.m_clEquipment.m_clTiltRotator.m_clPoint_GRP.Add(clMCSTranslationPt);
                    this.m_clEquipment.m_clTiltRotator.m_clPoint_GTR.Add(clMCSTranslationPt);

                    this.m_clEquipment.m_clPosition1.Add(clMCSTranslationPt);
                    this.m_clEquipment.m_clPosition2.Add(clMCSTranslationPt);
                    this.m_clEquipment.m_clPosition3.Add(clMCSTranslationPt);
                    this.m_clEquipment.m_clPosition4.Add(clMCSTranslationPt);

                    // Multiply yields the rotated point, which is assigned back, so the point
                    // fields can refer to new instances after this step.
                    if (this.m_nCountAusleger > 0)
                    {
                        this.m_clAusleger1.m_clPosition1 = this.m_clZRotationMatrix.Multiply(this.m_clAusleger1.m_clPosition1);
                        this.m_clAusleger1.m_clPosition2 = this.m_clZRotationMatrix.Multiply(this.m_clAusleger1.m_clPosition2);
                        if (this.m_nCountAusleger >= 2)
                        {
                            this.m_clAusleger2.m_clPosition1 = this.m_clZRotationMatrix.Multiply(this.m_clAusleger2.m_clPosition1);
                            this.m_clAusleger2.m_clPosition2 = this.m_clZRotationMatrix.Multiply(this.m_clAusleger2.m_clPosition2);
                            if (this.m_nCountAusleger >= 3)
                            {
                                this.m_clAusleger3.m_clPosition1 = this.m_clZRotationMatrix.Multiply(this.m_clAusleger3.m_clPosition1);
                                this.m_clAusleger3.m_clPosition2 = this.m_clZRotationMatrix.Multiply(this.m_clAusleger3.m_clPosition2);
                            }
                        }
                    }

                    this.m_clStiel.m_clPosition1 = this.m_clZRotationMatrix.Multiply(this.m_clStiel.m_clPosition1);
                    this.m_clStiel.m_clPosition2 = this.m_clZRotationMatrix.Multiply(this.m_clStiel.m_clPosition2);

                    this.m_clEquipment.m_clQuickHitch.m_clPoint_G = this.m_clZRotationMatrix.Multiply(this.m_clEquipment.m_clQuickHitch.m_clPoint_G);
                    this.m_clEquipment.m_clQuickHitch.m_clPoint_GS = this.m_clZRotationMatrix.Multiply(this.m_clEquipment.m_clQuickHitch.m_clPoint_GS);
                    this.m_clEquipment.m_clTiltRotator.m_clPoint_GS = this.m_clZRotationMatrix.Multiply(this.m_clEquipment.m_clTiltRotator.m_clPoint_GS);
                    this.m_clEquipment.m_clTiltRotator.m_clPoint_GRP = this.m_clZRotationMatrix.Multiply(this.m_clEquipment.m_clTiltRotator.m_clPoint_GRP);
                    this.m_clEquipment.m_clTiltRotator.m_clPoint_GTR = this.m_clZRotationMatrix.Multiply(this.m_clEquipment.m_clTiltRotator.m_clPoint_GTR);

                    this.m_clEquipment.m_clPosition1 = this.m_clZRotationMatrix.Multiply(this.m_clEquipment.m_clPosition1);
                    this.m_clEquipment.m_clPosition2 = this.m_clZRotationMatrix.Multiply(this.m_clEquipment.m_clPosition2);
                    this.m_clEquipment.m_clPosition3 = this.m_clZRotationMatrix.Multiply(this.m_clEquipment.m_clPosition3);
                    this.m_clEquipment.m_clPosition4 = this.m_clZRotationMatrix.Multiply(this.m_clEquipment.m_clPosition4);

                    // Adds the pivot back, completing the rotation about m_clAktBasePnt_Ausleger0.
                    // The pivot itself is never rotated.
                    if (this.m_nCountAusleger > 0)
                    {
                        this.m_clAusleger1.m_clPosition1.Add(this.m_clAktBasePnt_Ausleger0);
                        this.m_clAusleger1.m_clPosition2.Add(this.m_clAktBasePnt_Ausleger0);
                        if (this.m_nCountAusleger >= 2)
                        {
                            this.m_clAusleger2.m_clPosition1.Add(this.m_clAktBasePnt_Ausleger0);
                            this.m_clAusleger2.m_clPosition2.Add(this.m_clAktBasePnt_Ausleger0);
                            if (this.m_nCountAusleger >= 3)
                            {
                                this.m_clAusleger3.m_clPosition1.Add(this.m_clAktBasePnt_Ausleger0);
                                this.m_clAusleger3.m_clPosition2.Add(this.m_clAktBasePnt_Ausleger0);
                            }
                        }
                    }

                    this.m_clStiel.m_clPosition1.Add(this.m_clAktBasePnt_Ausleger0);
                    this.m_clStiel.m_clPosition2.Add(this.m_clAktBasePnt_Ausleger0);

                    this.m_clEquipment.m_clQuickHitch.m_clPoint_G.Add(this.m_clAktBasePnt_Ausleger0);
                    this.m_clEquipment.m_clQuickHitch.m_clPoint_GS.Add(this.m_clAktBasePnt_Ausleger0);
                    this.m_clEquipment.m_clTiltRotator.m_clPoint_GS.Add(this.m_clAktBasePnt_Ausleger0);
                    this.m_clEquipment.m_clTiltRotator.m_clPoint_GRP.Add(this.m_clAktBasePnt_Ausleger0);
                    this.m_clEquipment.m_clTiltRotator.m_clPoint_GTR.Add(this.m_clAktBasePnt_Ausleger0);

                    this.m_clEquipment.m_clPosition1.Add(this.m_clAktBasePnt_Ausleger0);
                    this.m_clEquipment.m_clPosition2.Add(this.m_clAktBasePnt_Ausleger0);
                    this.m_clEquipment.m_clPosition3.Add(this.m_clAktBasePnt_Ausleger0);
                    this.m_clEquipment.m_clPosition4.Add(this.m_clAktBasePnt_Ausleger0);
                }

                // Oberwagen rotation
                dRotationInRad = aldenorGeo.Angle2Rad(this.m_dOberwagenRichtung, this.m_eUnitAngles);
                dSin = Math.Sin(dRotationInRad);
                dCos = Math.Cos(dRotationInRad);

                // The heading rotation turns about the machine-frame origin. It runs after the
                // Schwenkausleger rotation so the Schwenkausleger angle stays relative to the
                // upper carriage.
                this.m_clZRotationMatrix.Clear();
                this.m_clZRotationMatrix[0, 0] = dCos;
                this.m_clZRotationMatrix[0, 1] = -dSin;
                this.m_clZRotationMatrix[1, 0] = dSin;
                this.m_clZRotationMatrix[1, 1] = dCos;
                this.m_clZRotationMatrix[2, 2] = 1;

                // The base point is the plane image of the machine-frame origin, and it rotates
                // with the heading like every other point.
                this.m_clAktBasePnt_Drehkreuz = this.m_clOberwagenEbene.GetPoint(new Point3D());
                this.m_clAktBasePnt_Drehkreuz = this.m_clZRotationMatrix.Multiply(this.m_clAktBasePnt_Drehkreuz);
                // The computed antenna and the Schwenkausleger pivot copy rotate too, so the
                // translation below can match the antenna and keep the pivot aligned with the
                // chain.
                this.m_clAktGPS_Position = this.m_clZRotationMatrix.Multiply(this.m_clAktGPS_Position);
                this.m_clSchwenkauslegerAchspunkt = this.m_clZRotationMatrix.Multiply(this.m_clSchwenkauslegerAchspunkt);

                if (this.m_nCountAusleger > 0)
                {                    
                    this.m_clAusleger1.m_clPosition1 = this.m_clZRotationMatrix.Multiply(this.m_clAusleger1.m_clPosition1);
                    this.m_clAusleger1.m_clPosition2 = this.m_clZRotationMatrix.Multiply(this.m_clAusleger1.m_clPosition2);
                    if (this.m_nCountAusleger >= 2)
                    {                        
                        this.m_clAusleger2.m_clPosition1 = this.m_clZRotationMatrix.Multiply(this.m_clAusleger2.m_clPosition1);
                        this.m_clAusleger2.m_clPosition2 = this.m_clZRotationMatrix.Multiply(this.m_clAusleger2.m_clPosition2);
                        if (this.m_nCountAusleger >= 3)
                        {                            
                            this.m_clAusleger3.m_clPosition1 = this.m_clZRotationMatrix.Multiply(this.m_clAusleger3.m_clPosition1);
                            this.m_clAusleger3.m_clPosition2 = this.m_clZRotationMatrix.Multiply(this.m_clAusleger3.m_clPosition2);
                        }
                    }
                }
                this.m_clStiel.m_clPosition1 = this.m_clZRotationMatrix.Multiply(this.m_clStiel.m_clPosition1);
                this.m_clStiel.m_clPosition2 = this.m_clZRotationMatrix.Multiply(this.m_clStiel.m_clPosition2);

                this.m_clEquipment.m_clQuickHitch.m_clPoint_G = this.m_clZRotationMatrix.Multiply(this.m_clEquipment.m_clQuickHitch.m_clPoint_G);
                this.m_clEquipment.m_clQuickHitch.m_clPoint_GS = this.m_clZRotationMatrix.Multiply(this.m_clEquipment.m_clQuickHitch.m_clPoint_GS);
                this.m_clEquipment.m_clTiltRotator.m_clPoint_GS = this.m_clZRotationMatrix.Multiply(this.m_clEquipment.m_clTiltRotator.m_clPoint_GS);
                this.m_clEquipment.m_clTiltRotator.m_clPoint_GRP = this.m_clZRotationMatrix.Multiply(this.m_clEquipment.m_clTiltRotator.m_clPoint_GRP);
                this.m_clEquipment.m_clTiltRotator.m_clPoint_GTR = this.m_clZRotationMatrix.Multiply(this.m_clEquipment.m_clTiltRotator.m_clPoint_GTR);

                this.m_clEquipment.m_clPosition1 = this.m_clZRotationMatrix.Multiply(this.m_clEquipment.m_clPosition1);
                this.m_clEquipment.m_clPosition2 = this.m_clZRotationMatrix.Multiply(this.m_clEquipment.m_clPosition2);
                this.m_clEquipment.m_clPosition3 = this.m_clZRotationMatrix.Multiply(this.m_clEquipment.m_clPosition3);
                this.m_clEquipment.m_clPosition4 = this.m_clZRotationMatrix.Multiply(this.m_clEquipment.m_clPosition4);

                // Translation = measured GPS minus computed antenna, added to every point.
                // Example: computed antenna (1, -0.5, 3) and measured (1000, 2000, 300) give (999,
                // 2000.5, 297), after which the computed antenna equals the measured point.
                Point3D clPointTranslation = new Point3D(this.m_clAktGPS_Position);
                clPointTranslation.Multiply(-1);
                clPointTranslation.Add(this.m_clGPS_Position);
                this.m_clAktBasePnt_Drehkreuz.Add(clPointTranslation);
                this.m_clAktGPS_Position.Add(clPointTranslation);
                this.m_clSchwenkauslegerAchspunkt.Add(clPointTranslation);

                if (this.m_nCountAusleger > 0)
                {
                    this.m_clAusleger1.m_clPosition1.Add(clPointTranslation);
                    this.m_clAusleger1.m_clPosition2.Add(clPointTranslation);
                    if (this.m_nCountAusleger >= 2)
                    {
                        this.m_clAusleger2.m_clPosition1.Add(clPointTranslation);
                        this.m_clAusleger2.m_clPosition2.Add(clPointTranslation);
                        if (this.m_nCountAusleger >= 3)
                        {
                            this.m_clAusleger3.m_clPosition1.Add(clPointTranslation);
                            this.m_clAusleger3.m_clPosition2.Add(clPointTranslation);
                        }
                    }
                }

                this.m_clStiel.m_clPosition1.Add(clPointTranslation);
                this.m_clStiel.m_clPosition2.Add(clPointTranslation);

                this.m_clEquipment.m_clQuickHitch.m_clPoint_G.Add(clPointTranslation);
                this.m_clEquipment.m_clQuickHitch.m_clPoint_GS.Add(clPointTranslation);
                this.m_clEquipment.m_clTiltRotator.m_clPoint_GS.Add(clPointTranslation);
                this.m_clEquipment.m_clTiltRotator.m_clPoint_GRP.Add(clPointTranslation);
                this.m_clEquipment.m_clTiltRotator.m_clPoint_GTR.Add(clPointTranslation);

                this.m_clEquipment.m_clPosition1.Add(clPointTranslation);
                this.m_clEquipment.m_clPosition2.Add(clPointTranslation);
                this.m_clEquipment.m_clPosition3.Add(clPointTranslation);
                this.m_clEquipment.m_clPosition4.Add(clPointTranslation);

                // The Stiel vector is turned back by -(heading + Schwenkausleger) about the
                // origin, which gives its direction in the unrotated frame. Adding the world start
                // point yields an offset that is then added to the equipment's _0 reference
                // points.
                double dDeltaX = this.m_clStiel.m_clPosition2.X - this.m_clStiel.m_clPosition1.X;
                double dDeltaY = this.m_clStiel.m_clPosition2.Y - this.m_clStiel.m_clPosition1.Y;
                double dDeltaZ = this.m_clStiel.m_clPosition2.Z - this.m_clStiel.m_clPosition1.Z;
                Point3D clPointTiltRotatorPosition = new Point3D(dDeltaX, dDeltaY, dDeltaZ);
                clPointTiltRotatorPosition.Rotation_Z_Axis(
                    new Point3D(), 
                    aldenorGeo.Angle2Rad(-(this.m_dOberwagenRichtung + this.m_dRotationSchwenkausleger), this.m_eUnitAngles));
                clPointTiltRotatorPosition.Add(this.m_clStiel.m_clPosition1);

                // The _0 points are the pivots Draw_V2 uses for the tilt-rotator, quick-hitch and
                // equipment rotations before the final Schwenkausleger and heading rotations.
                this.m_clEquipment.m_clQuickHitch.m_clPoint_G_0.Add(clPointTiltRotatorPosition);
                this.m_clEquipment.m_clQuickHitch.m_clPoint_GS_0.Add(clPointTiltRotatorPosition);
                this.m_clEquipment.m_clTiltRotator.m_clPoint_GS_0.Add(clPointTiltRotatorPosition);
                this.m_clEquipment.m_clTiltRotator.m_clPoint_GRP_0.Add(clPointTiltRotatorPosition);
                this.m_clEquipment.m_clTiltRotator.m_clPoint_GTR_0.Add(clPointTiltRotatorPosition);
                this.m_clEquipment.m_clTiltRotator.m_clPoint_GTR2_0.Add(clPointTiltRotatorPosition);
                this.m_clEquipment.m_clPosition1_0.Add(clPointTiltRotatorPosition);
                this.m_clEquipment.m_clPosition2_0.Add(clPointTiltRotatorPosition);

                // The Pram gets the base point lowered by m_dBasePntHoehe together with the raw
                // heading, not the calibrated one.
                if (this.m_clPram != null)
                {
                    Point3D clPoint = new Point3D(this.m_clAktBasePnt_Drehkreuz);
                    clPoint.Z = clPoint.Z - this.m_dBasePntHoehe;
                    this.m_clPram.DataChanged(clPoint, dNewRichtung);
                }

                // Logs three Z differences with four decimals; they show how far apart the
                // antenna, the base point and the first boom start lie vertically after the
                // update.
                if (this.m_bTraceOn)
                {
                    double dDeltaZ_GPS = this.m_clAktGPS_Position.Z - this.m_clAktBasePnt_Drehkreuz.Z;
                    double dDeltaZ_AuslgeegerPos1 = this.m_clAusleger1.m_clPosition1.Z - this.m_clAktBasePnt_Drehkreuz.Z;
                    double dDeltaZ_GPS_AusleggerPos1 = this.m_clAktGPS_Position.Z - this.m_clAusleger1.m_clPosition1.Z;
                    string strMeldung = string.Format(
                        "**** Delta: GPS-Base = {0:F4}, Ausleger Pos1-Base = {1:F4}, GPS-Ausleger Pos1 = {2:F4}",
                        dDeltaZ_GPS, dDeltaZ_AuslgeegerPos1, dDeltaZ_GPS_AusleggerPos1);
                    obmeno.Util.Logger.writeToLogFile("ExcavatorLib: " + strMeldung);
                }
            }
            catch
            {
            }
            // Runs even when the computation above failed, since the catch is empty. With Auto
            // reference and a document, DrawRubberband picks the left or right reference point and
            // the choice is passed on to the equipment; otherwise the line goes to the actual
            // reference point.
            if (m_eEquipmentReference == eEquipmentReference.Auto && this.m_vdDocument != null)
            {
                DrawRubberband(m_clEquipment.ReferencepointLeft, m_clEquipment.ReferencepointRight,
                    ref m_eEquipmentAutoReference);
                m_clEquipment.AutoReferencePointPosition = m_eEquipmentAutoReference;
            }
            else
                DrawRubberband(m_clEquipment.ActualReferencePoint);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="dRotation"></param>
        /// <param name="dWklOberwagenLgsensor"></param>
        /// <param name="dWklOberwagenQuersensor"></param>
        /// <returns></returns>
        public Point3D GpsPosition_Simulation(double dRotation, double dWklOberwagenLgsensor, double dWklOberwagenQuersensor)
        {
            // Predicts a GPS reading: the antenna offset is taken through the tilted plane,
            // rotated about Z by dRotation and added to the current world base point. Example of
            // the rotation alone: an offset (0,-1,z) rotated by 90 degrees becomes (1,0,z).
            Point3D clRetVal = new Point3D(this.m_clDistBasePnt2GPS);
            double dRotationInRad = aldenorGeo.Angle2Rad(dRotation, this.m_eUnitAngles);
            double dSin = Math.Sin(dRotationInRad);
            double dCos = Math.Cos(dRotationInRad);

            CL_aldenorMatrix clTempMatrix = new CL_aldenorMatrix(3, 3);
            clTempMatrix.Clear();
            clTempMatrix[0, 0] = dCos;
            clTempMatrix[0, 1] = -dSin;
            clTempMatrix[1, 0] = dSin;
            clTempMatrix[1, 1] = dCos;
            clTempMatrix[2, 2] = 1;

            // This call overwrites the stored tilts and the shared plane, so a simulation changes
            // the state that later draws and updates read.
            Calculate_OberwagenEbene(dWklOberwagenLgsensor, dWklOberwagenQuersensor);
            clRetVal.Set(m_clOberwagenEbene.GetPoint(clRetVal));

            clRetVal = clTempMatrix.Multiply(clRetVal);
            clRetVal.Add(this.m_clAktBasePnt_Drehkreuz);

            return clRetVal;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public override eEquipmentReference IncrementEquipmentReferencePoint()
        {
            // The base method advances the reference choice; the new value is then forwarded to
            // whichever equipment is active.
            base.IncrementEquipmentReferencePoint();
            if (this.m_clEquipment != null)
                this.m_clEquipment.ReferencePointPosition = this.m_eEquipmentReference;
            return m_eEquipmentReference;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="vdDoc"></param>
        /// <param name="csBlockOberwagen"></param>
        /// <param name="csBlockOberwagenSolo"></param>
        /// <param name="csBlockRaupe"></param>
        /// <param name="csBlockKabine"></param>
        /// <param name="csBlockAusleger1"></param>
        /// <param name="csBlockAusleger2"></param>
        /// <param name="csBlockAusleger3"></param>
        /// <param name="csBlockStiel"></param>
        /// <param name="csBlockLoeffel"></param>
        /// <param name="nPickSize"></param>
        public void Initialize_VD(vdDocument vdDoc
            , string csBlockOberwagen
            , string csBlockOberwagenSolo
            , string csBlockRaupe
            , string csBlockKabine
            , string csBlockAusleger1
            , string csBlockAusleger2
            , string csBlockAusleger3
            , string csBlockStiel
            , string csBlockLoeffel
            , int nPickSize
            )
        {
            // Must run before any drawing, view or PickSize call. The document is also handed to
            // the selected-figure list so orientation lines land in the same drawing.
            this.m_vdDocument = vdDoc;
            this.m_liSelectedFigures.m_vdDocument = vdDoc;
            this.m_csBlockOberwagen = csBlockOberwagen;
            this.m_csBlockOberwagenSolo = csBlockOberwagenSolo;
            this.m_csBlockRaupeSolo = csBlockRaupe;
            this.m_csBlockKabineSolo = csBlockKabine;
            this.m_csBlockAusleger1 = csBlockAusleger1;
            this.m_csBlockAusleger2 = csBlockAusleger2;
            this.m_csBlockAusleger3 = csBlockAusleger3;
            this.m_csBlockStiel = csBlockStiel;
            this.m_csBlockLoeffel = csBlockLoeffel;
            // Sibling block files are derived from the bucket file name. Example: Bucket.vdml
            // becomes Bucket_Wechsler.vdml and Bucket_Rect.vdml in the same folder.
            m_csBlockLoeffelWechsler =
                    System.IO.Path.Combine(System.IO.Path.GetDirectoryName(csBlockLoeffel),
                    System.IO.Path.GetFileNameWithoutExtension(m_csBlockLoeffel) + "_Wechsler" +
                    System.IO.Path.GetExtension(m_csBlockLoeffel));
            m_csBlockLoeffelRect = 
                System.IO.Path.Combine(System.IO.Path.GetDirectoryName(m_csBlockLoeffel),
                System.IO.Path.GetFileNameWithoutExtension(m_csBlockLoeffel) + "_Rect" +
                System.IO.Path.GetExtension(m_csBlockLoeffel));

            // Both tilt-rotator blocks use the Wechsler name as derived above, before any
            // fallback.
            this.m_csBlockTiltRotator1 = m_csBlockLoeffelWechsler;
            this.m_csBlockTiltRotator2 = m_csBlockLoeffelWechsler;

            //Insert-Blocks prüfen
            if (!System.IO.File.Exists(m_csBlockLoeffelRect))
            m_csBlockLoeffelRect = m_csBlockLoeffel;
        
            // Each derived block that is missing on disk falls back to the plain bucket file, so
            // the inserts below always get a file name to load even without the variant files.
            if (!System.IO.File.Exists(m_csBlockLoeffelWechsler))
                m_csBlockLoeffelWechsler = m_csBlockLoeffel;
            if (!System.IO.File.Exists(m_csBlockTiltRotator1))
                m_csBlockTiltRotator1 = m_csBlockLoeffel;
            if (!System.IO.File.Exists(m_csBlockTiltRotator2))
                m_csBlockTiltRotator2 = m_csBlockLoeffel;

            

            // Only the equipment matching the current type receives the document, block names and
            // layers. Switching the type afterwards leaves the new equipment without them until
            // Initialize_VD runs again.
            switch (m_eEquipmentType)
            {
                case eEquipmentType.Bucket:
                    m_clLoeffel.m_vdDocument = m_vdDocument;
                    m_clLoeffel.m_csBlockLoeffel = m_csBlockLoeffel;
                    m_clLoeffel.m_csBlockLoeffelWechsler = m_csBlockLoeffelWechsler;
                    m_clLoeffel.m_csBlockLoeffelRect = m_csBlockLoeffelRect;
                    m_clLoeffel.m_csBlockTiltRotator1 = m_csBlockTiltRotator1;
                    m_clLoeffel.m_csBlockTiltRotator2 = m_csBlockTiltRotator2;
                    m_clLoeffel.m_csLayerExcavator = m_csLayerExcavator;
                    m_clLoeffel.m_csLayerBucket = m_csLayerBucket;
                    m_clLoeffel.m_csLayerBucket2 = m_csLayerBucket2;
                    m_clLoeffel.m_csLayerBucket3 = m_csLayerBucket3;
                    break;
                case eEquipmentType.Cube:
                case eEquipmentType.Cylinder:
                    m_clFreeEquipment.m_vdDocument = m_vdDocument;
                    m_clFreeEquipment.m_csBlockEquipment = m_csBlockLoeffel;
                    m_clFreeEquipment.m_csBlockEquipmentWechsler = m_csBlockLoeffelWechsler;
                    m_clFreeEquipment.m_csBlockEquipmentRect = m_csBlockLoeffelRect;
                    m_clFreeEquipment.m_csBlockTiltRotator1 = m_csBlockTiltRotator1;
                    m_clFreeEquipment.m_csBlockTiltRotator2 = m_csBlockTiltRotator2;
                    m_clFreeEquipment.m_csLayerExcavator = m_csLayerExcavator;
                    m_clFreeEquipment.m_csLayerEquipment = m_csLayerBucket;
                    m_clFreeEquipment.m_csLayerEquipment2 = m_csLayerBucket2;
                    m_clFreeEquipment.m_csLayerEquipment3 = m_csLayerBucket3;
                    break;
                default:
                    break;
            }
            // PickSize is a document setting, so it is stored here and not serialized with the
            // machine.
            this.m_vdDocument.GlobalRenderProperties.PickSize = nPickSize;
        }
        /// <summary>
        /// 
        /// </summary>
        private void Insert_Oberwagen()
        {
            // The entity group is created on first use and afterwards reused; Update_Oberwagen
            // empties it before calling this.
            if (this.m_vdEnts_Oberwagen1 == null)
                this.m_vdEnts_Oberwagen1 = new vdEntities();

            vdInsert clInsert = null;
            // Each insert has its own try, so a missing Raupe block does not stop the
            // upper-carriage block from being drawn; failures are only logged.
            try
            {
                //Raupenfahrwerk
                this.m_vdHDL_RaupeSolo1 = CL_aldenorVDRAW.BlockInsert_HDL(
                    this.m_vdDocument,
                    this.m_csBlockRaupeSolo,
                    this.m_clAktBasePnt_Drehkreuz,
                    1,
                    this.Width,
                    this.m_dBasePntHoehe,
                    0,
                    this.m_csLayerExcavator);
                // The insert helper returns a handle, so the figure is looked up to set a black
                // pen, entity transparency from m_nTransparency, and to add it to the group.
                clInsert = (vdInsert)this.m_vdDocument.FindFromHandle(m_vdHDL_RaupeSolo1, typeof(vdInsert));
                clInsert.PenColor.FromSystemColor(Color.Black);
                clInsert.PenColor.AlphaBlending = (byte)this.m_nTransparency;
                clInsert.TransparencyMethod = vdFigure.TransparencyMethodEnum.acTransparencyByEntity;

                this.m_vdEnts_Oberwagen1.AddItem(clInsert);
            }
            catch
            {
                obmeno.Util.Logger.writeToLogFile("ExcavatorLib: Exception caught: Insert_Oberwagen Raupe");
            }

            try
            {
                // The upper-carriage block sits at the same base point as the Raupe; both are
                // tilted and rotated later as one group in Draw.
                m_vdHDL_OberwagenSolo1 = CL_aldenorVDRAW.BlockInsert_HDL(
                    this.m_vdDocument,
                    this.m_csBlockOberwagenSolo,
                    this.m_clAktBasePnt_Drehkreuz,
                    1,
                    this.Width,
                    1,
                    0,
                    this.m_csLayerExcavator);
                clInsert = (vdInsert)this.m_vdDocument.FindFromHandle(m_vdHDL_OberwagenSolo1, typeof(vdInsert));
                clInsert.PenColor.FromSystemColor(Color.Black);
                clInsert.PenColor.AlphaBlending = (byte)this.m_nTransparency;
                clInsert.TransparencyMethod = vdFigure.TransparencyMethodEnum.acTransparencyByEntity;

                this.m_vdEnts_Oberwagen1.AddItem(clInsert);
            }
            catch
            {
                obmeno.Util.Logger.writeToLogFile("ExcavatorLib: Exception caught: Insert_Oberwagen Excavator Oberwagen");
            }
        }
        /// <summary>
        /// 
        /// </summary>
        private void Insert_Oberwagen_2()
        {
            // Variant with three blocks, Raupe, Kabine and upper carriage, each refreshed with
            // Update and Invalidate after styling; all go into the same group as Insert_Oberwagen.
            if (this.m_vdEnts_Oberwagen1 == null)
                this.m_vdEnts_Oberwagen1 = new vdEntities();

            vdInsert clInsert = null;
            try
            {
                this.m_vdHDL_RaupeSolo1 = CL_aldenorVDRAW.BlockInsert_HDL(this.m_vdDocument,
                    this.m_csBlockRaupeSolo,
                    this.m_clAktBasePnt_Drehkreuz,
                    this.Width,
                    0,
                    this.m_csLayerExcavator);
                clInsert = (vdInsert)this.m_vdDocument.FindFromHandle(m_vdHDL_RaupeSolo1, typeof(vdInsert));
                clInsert.PenColor.FromSystemColor(Color.Black);
                clInsert.PenColor.AlphaBlending = (byte)this.m_nTransparency;
                clInsert.TransparencyMethod = vdFigure.TransparencyMethodEnum.acTransparencyByEntity;
                clInsert.Update();
                clInsert.Invalidate();
                this.m_vdEnts_Oberwagen1.AddItem(clInsert);
            }
            catch
            {
                obmeno.Util.Logger.writeToLogFile("ExcavatorLib: Exception caught: Insert_Oberwagen Raupe");
            }

            try
            {
                this.m_vdHDL_KabineSolo1 = CL_aldenorVDRAW.BlockInsert_HDL(this.m_vdDocument,
                    this.m_csBlockKabineSolo,
                    this.m_clAktBasePnt_Drehkreuz,
                    this.Width,
                    0,
                    this.m_csLayerExcavator);
                clInsert = (vdInsert)this.m_vdDocument.FindFromHandle(m_vdHDL_KabineSolo1, typeof(vdInsert));
                clInsert.PenColor.FromSystemColor(Color.Black);
                clInsert.PenColor.AlphaBlending = (byte)this.m_nTransparency;
                clInsert.TransparencyMethod = vdFigure.TransparencyMethodEnum.acTransparencyByEntity;
                clInsert.Update();
                clInsert.Invalidate();
                this.m_vdEnts_Oberwagen1.AddItem(clInsert);
            }
            catch
            {
                obmeno.Util.Logger.writeToLogFile("ExcavatorLib: Exception caught: Insert_Oberwagen Kabine");
            }

            try
            {
                m_vdHDL_OberwagenSolo1 = CL_aldenorVDRAW.BlockInsert_HDL(this.m_vdDocument,
                    this.m_csBlockOberwagenSolo,
                    this.m_clAktBasePnt_Drehkreuz,
                    this.Width,
                    0,
                    this.m_csLayerExcavator);
                clInsert = (vdInsert)this.m_vdDocument.FindFromHandle(m_vdHDL_OberwagenSolo1, typeof(vdInsert));
                clInsert.PenColor.FromSystemColor(Color.Black);
                clInsert.PenColor.AlphaBlending = (byte)this.m_nTransparency;
                clInsert.TransparencyMethod = vdFigure.TransparencyMethodEnum.acTransparencyByEntity;

                clInsert.Update();
                clInsert.Invalidate();
                this.m_vdEnts_Oberwagen1.AddItem(clInsert);
            }
            catch
            {
                obmeno.Util.Logger.writeToLogFile("ExcavatorLib: Exception caught: Insert_Oberwagen Excavator Oberwagen 2");
            }
        }
        /// <summary>
        /// 
        /// </summary>
        private void Update_Oberwagen()
        {
            // Inserts are recreated on every draw instead of moved: the old figures are erased and
            // removed, and their handles cleared. Draw can then apply its tilt and heading
            // rotations to an unrotated block without undoing last frame's rotations.
            if (this.m_vdEnts_Oberwagen1 != null)
            {
                this.m_vdEnts_Oberwagen1.EraseAll();
                this.m_vdEnts_Oberwagen1.RemoveAll();
                this.m_vdHDL_RaupeSolo1 = null;
                this.m_vdHDL_KabineSolo1 = null;
                this.m_vdHDL_OberwagenSolo1 = null;
            }

            // When DrawOberwagen is false the old figures are still erased, so the upper carriage
            // disappears from the drawing.
            if (this.DrawOberwagen)
                Insert_Oberwagen();
        }
        /// <summary>
        /// 
        /// </summary>
        private void Insert_Ausleger()
        {
            // Boom 1 is inserted at its world start point in unrotated orientation, and its length
            // is passed to the insert helper; Draw then rotates it about that start point.
            try
            {
                m_vdHDL_Ausleger1 = CL_aldenorVDRAW.BlockInsert_HDL(
                    this.m_vdDocument,
                    this.m_csBlockAusleger1,
                    this.m_clAusleger1.m_clPosition1,
                    this.m_clAusleger1.m_clDimensions.m_dLength,
                    0.4,
                    this.m_clAusleger1.m_clDimensions.m_dLength,
                    0,
                    this.m_csLayerExcavator);

                vdInsert clInsert = (vdInsert)this.m_vdDocument.FindFromHandle(m_vdHDL_Ausleger1, typeof(vdInsert));
                clInsert.PenColor.FromSystemColor(Color.Black);
                clInsert.PenColor.AlphaBlending = (byte)this.m_nTransparency;
                clInsert.TransparencyMethod = vdFigure.TransparencyMethodEnum.acTransparencyByEntity;
                clInsert.Update();
                clInsert.Invalidate();

                // The group is created lazily, so DeleteMe and Update_Ausleger must test it for
                // null.
                if (this.m_vdEnts_Ausleger1 == null)
                    this.m_vdEnts_Ausleger1 = new vdEntities();
                this.m_vdEnts_Ausleger1.AddItem(clInsert);
            }
            catch
            {
                obmeno.Util.Logger.writeToLogFile("ExcavatorLib: Exception caught: Insert_Oberwagen Ausleger 1");
            }

        }
        /// <summary>
        /// 
        /// </summary>
        private void Insert_Ausleger2()
        {
            try
            {
                // Boom 2 starts at its own m_clPosition1, which DataChanged set to boom 1's end,
                // so the drawn segments meet at the joint.
                m_vdHDL_Ausleger2 = CL_aldenorVDRAW.BlockInsert_HDL(
                    this.m_vdDocument,
                    this.m_csBlockAusleger2,
                    this.m_clAusleger2.m_clPosition1,
                    this.m_clAusleger2.m_clDimensions.m_dLength,
                    0,
                    this.m_csLayerExcavator);

                vdInsert clInsert = (vdInsert)this.m_vdDocument.FindFromHandle(m_vdHDL_Ausleger2, typeof(vdInsert));
                clInsert.PenColor.FromSystemColor(Color.Black);
                clInsert.PenColor.AlphaBlending = (byte)this.m_nTransparency;
                clInsert.TransparencyMethod = vdFigure.TransparencyMethodEnum.acTransparencyByEntity;
                clInsert.Update();
                clInsert.Invalidate();

                if (this.m_vdEnts_Ausleger2 == null)
                    this.m_vdEnts_Ausleger2 = new vdEntities();
                this.m_vdEnts_Ausleger2.AddItem(clInsert);
            }
            catch
            {
                obmeno.Util.Logger.writeToLogFile("ExcavatorLib: Exception caught: Insert_Oberwagen Ausleger 2");
            }
        }
        /// <summary>
        /// 
        /// </summary>
        private void Insert_Ausleger3()
        {
            try
            {
                // Same pattern as boom 2, anchored at boom 3's start, which is boom 2's end.
                this.m_vdHDL_Ausleger3 = CL_aldenorVDRAW.BlockInsert_HDL(this.m_vdDocument,
                    this.m_csBlockAusleger3,
                    this.m_clAusleger3.m_clPosition1,
                    this.m_clAusleger3.m_clDimensions.m_dLength,
                    0,
                    this.m_csLayerExcavator);
                vdInsert clInsert = (vdInsert)this.m_vdDocument.FindFromHandle(m_vdHDL_Ausleger3, typeof(vdInsert));
                clInsert.PenColor.FromSystemColor(Color.Black);
                clInsert.PenColor.AlphaBlending = (byte)this.m_nTransparency;
                clInsert.TransparencyMethod = vdFigure.TransparencyMethodEnum.acTransparencyByEntity;
                clInsert.Update();
                clInsert.Invalidate();

                if (this.m_vdEnts_Ausleger3 == null)
                    this.m_vdEnts_Ausleger3 = new vdEntities();
                this.m_vdEnts_Ausleger3.AddItem(clInsert);
            }
            catch
            {
                obmeno.Util.Logger.writeToLogFile("ExcavatorLib: Exception caught: Insert_Oberwagen Ausleger 3");
            }
        }
        /// <summary>
        /// 
        /// </summary>
        private void Update_Ausleger()
        {
            // Erase, remove and reinsert, so each draw begins from an unrotated block at the
            // current start point.
            if (m_vdEnts_Ausleger1 != null)
            {
                m_vdEnts_Ausleger1.EraseAll();
                m_vdEnts_Ausleger1.RemoveAll();
                m_vdHDL_Ausleger1 = null;
            }

            Insert_Ausleger();
        }
        /// <summary>
        /// 
        /// </summary>
        private void Update_Ausleger2()
        {
            if (this.m_vdEnts_Ausleger2 != null)
            {
                this.m_vdEnts_Ausleger2.EraseAll();
                this.m_vdEnts_Ausleger2.RemoveAll();
                this.m_vdHDL_Ausleger2 = null;
            }

            Insert_Ausleger2();
        }
        /// <summary>
        /// 
        /// </summary>
        private void Update_Ausleger3()
        {
            if (this.m_vdEnts_Ausleger3 != null)
            {
                this.m_vdEnts_Ausleger3.EraseAll();
                this.m_vdEnts_Ausleger3.RemoveAll();
                this.m_vdHDL_Ausleger3 = null;
            }

            Insert_Ausleger3();
        }
        /// <summary>
        /// 
        /// </summary>
        private void Insert_Stiel()
        {
            // The insert point is the end of the last boom in use; with no booms it is the Stiel's
            // own start position.
            Point3D clPoint = this.m_clStiel.Position1;
            if (this.m_nCountAusleger > 0)
            {
                clPoint = this.m_clAusleger1.m_clPosition2;
                if (this.m_nCountAusleger >= 2)
                {
                    if (this.m_nCountAusleger >= 3)
                        clPoint = this.m_clAusleger3.m_clPosition2;
                    else
                        clPoint = this.m_clAusleger2.m_clPosition2;
                }
            }

            try
            {
                m_vdHDL_Stiel = CL_aldenorVDRAW.BlockInsert_HDL(this.m_vdDocument,
                    this.m_csBlockStiel,
                    clPoint,
                    this.m_clStiel.m_clDimensions.m_dLength,
                    0,
                    this.m_csLayerExcavator);

                vdInsert clInsert = (vdInsert)this.m_vdDocument.FindFromHandle(m_vdHDL_Stiel, typeof(vdInsert));
                clInsert.PenColor.FromSystemColor(Color.Black);
                clInsert.PenColor.AlphaBlending = (byte)this.m_nTransparency;
                clInsert.TransparencyMethod = vdFigure.TransparencyMethodEnum.acTransparencyByEntity;
                clInsert.Update();
                clInsert.Invalidate();

                if (this.m_vdEnts_Stiel == null)
                    this.m_vdEnts_Stiel = new vdEntities();
                this.m_vdEnts_Stiel.AddItem(clInsert);
            }
            catch
            {
                obmeno.Util.Logger.writeToLogFile("ExcavatorLib: Exception caught: Insert_Oberwagen Stiel");
            }
        }
        /// <summary>
        /// 
        /// </summary>
        private void Update_Stiel()
        {
            if (this.m_vdEnts_Stiel != null)
            {
                this.m_vdEnts_Stiel.EraseAll();
                this.m_vdEnts_Stiel.RemoveAll();
                this.m_vdHDL_Stiel = null;
            }

            Insert_Stiel();
        }
        /// <summary>
        /// 
        /// </summary>
        private void Update_Equipment()
        {
            // Refreshes whichever equipment is active with the current color, transparency, view
            // and view status; other types are not drawn.
            switch (m_eEquipmentType)
            {
                case eEquipmentType.Bucket:
                    this.m_clLoeffel.Update(this.m_clBucketCurrentColor, this.m_nTransparency, m_eAktView, this.m_clViewStatus);
                    break;
                case eEquipmentType.Cube:
                case eEquipmentType.Cylinder:
                    this.m_clFreeEquipment.Update(this.m_clBucketCurrentColor, this.m_nTransparency, m_eAktView, this.m_clViewStatus);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 
        /// </summary>
        public void DeleteFreeEquipmentInDrawing()
        {
            // Removes only the free-equipment figures; the bucket is left in the drawing.
            this.m_clFreeEquipment.Delete_Me();

        }
        /// <summary>
        /// 
        /// </summary>
        public void DeleteBucketInDrawing()
        {
            this.m_clLoeffel.Delete_Me();
        }

        /// <summary>
        /// This overload removes the free equipment; use the typed overload to choose.
        /// </summary>
        public void DeleteEquipmentInDrawing()
        {
            this.m_clFreeEquipment.Delete_Me();
        }

        public void DeleteEquipmentInDrawing(eEquipmentType _eEquipmentType)
        {
            // Cube and Cylinder remove the free equipment, and Bucket or any other value removes
            // the bucket.
            switch (_eEquipmentType)
            {
                case eEquipmentType.Bucket:
                    DeleteBucketInDrawing();
                    break;
                case eEquipmentType.Cube:
                case eEquipmentType.Cylinder:
                    DeleteEquipmentInDrawing();
                    break;
                default:
                    DeleteBucketInDrawing();
                    break;
            }
        }
        /// <summary>
        /// 
        /// </summary>
        public override void DrawEquipmentReferencePoint()
        {
            // Does nothing unless reference-point display is on. A NaN in any coordinate skips the
            // draw, so an undefined reference point leaves the sphere where it was.
            if (!this.m_bShowEquipmentReferencePoint)
                return;
            try
            {
                Point3D clEquipmentReferencePoint = this.m_clEquipment.ActualReferencePoint;
                if ((!double.IsNaN(clEquipmentReferencePoint.X) &&
                    (!double.IsNaN(clEquipmentReferencePoint.Y) &&
                    !double.IsNaN(clEquipmentReferencePoint.Z))))
                {
                    /*Punkt am Stielkopf (selber Bolzen wie beim Löffel, aber als Inserblock wird es nicht dargestellt*/
                    if (this.m_vdHDL_EquipmentRefPoint == null)
                    {
                        // On first use a sphere is created and its position remembered, so later
                        // calls can move it by a difference.
                        this.m_clLastBucketRefPoint = new Point3D(this.m_clEquipment.ActualReferencePoint);
                        this.m_vdHDL_EquipmentRefPoint = CL_aldenorVDRAW.CreateSphere(
                            this.m_vdDocument,
                            clEquipmentReferencePoint,
                            this.m_dRadiusEquipmentRefPoint,
                            this.m_csLayerBucketRefPoint,
                            Color.Red);
                    }
                    else
                    {
                        // Moves the sphere by the change since the last draw. Example: last (10,
                        // 5, 2) and now (10.5, 5, 1.8) give an offset of (0.5, 0, -0.2) applied
                        // through a translation matrix.
                        gPoint clTranslationOffset = new gPoint(
                            (clEquipmentReferencePoint.X - m_clLastBucketRefPoint.X),
                            (clEquipmentReferencePoint.Y - m_clLastBucketRefPoint.Y),
                            (clEquipmentReferencePoint.Z - m_clLastBucketRefPoint.Z));

                        this.m_clLastBucketRefPoint.Set(this.m_clEquipment.ActualReferencePoint);

                        Matrix clTranslationMatrix = new Matrix();
                        clTranslationMatrix.IdentityMatrix();
                        clTranslationMatrix.Offset = clTranslationOffset;

                        vdPolyface clTheBallPoly = (vdPolyface)
                            this.m_vdDocument.FindFromHandle(m_vdHDL_EquipmentRefPoint, typeof(vdPolyface));

                        clTheBallPoly.Transformby(clTranslationMatrix);
                        clTheBallPoly.Update();
                        ((vdFigure)clTheBallPoly).Invalidate();
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 
        /// </summary>
        public void DrawBucketReferencePoint_Circle()
        {
            // Draws the bucket reference point as a red circle of radius 0.5 on the excavator
            // layer, created once and then recentred. It stores its handle in the same field the
            // sphere marker uses.
            vdCircle clT0;
            aldenor.GEO.Point3D clBucketReferencePoint = this.m_clLoeffel.ActualReferencePoint;
            gPoint clP0 = new gPoint(clBucketReferencePoint.X, clBucketReferencePoint.Y, clBucketReferencePoint.Z);
            vdLayer pLayer = CL_aldenorVDRAW.GetOrCreateLayer(this.m_vdDocument,this.m_csLayerExcavator);


            if (this.m_vdHDL_EquipmentRefPoint == null)
            {
                clT0 = new vdCircle();
                clT0.SetUnRegisterDocument(this.m_vdDocument);
                clT0.setDocumentDefaults();
                clT0.Layer = pLayer;
                clT0.Center = new gPoint(clP0);
                clT0.Radius = 0.5;
                clT0.ExtrusionVector = new Vector(0.4826, 0.4735, 0.7368);
                clT0.PenColor.FromSystemColor(Color.Red);

                CL_aldenorVDRAW.AddToActiveLayoutEntities(this.m_vdDocument, clT0);

                this.m_vdHDL_EquipmentRefPoint = clT0.Handle;
            }
            else
            {
                clT0 = (vdCircle)this.m_vdDocument.FindFromHandle(m_vdHDL_EquipmentRefPoint, typeof(vdCircle));
                clT0.Center.SetValue(clP0.x, clP0.y, clP0.z);

                clT0.Update();
                clT0.Invalidate();
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public void DrawBasePointPosition()
        {
            // The marker floats 5 units above the base point and follows it by translation, like
            // the reference-point sphere.
            Point3D clBasePoint = new Point3D(this.AktBasisPkt_Drehkreuz.X, 
                this.AktBasisPkt_Drehkreuz.Y, this.AktBasisPkt_Drehkreuz.Z + 5);
            if (this.m_vdHDL_BasePointPosition == null)
            {
                this.m_clLastBasePointPosition = new Point3D(clBasePoint.X, clBasePoint.Y, clBasePoint.Z + 5);
                this.m_vdHDL_BasePointPosition = CL_aldenorVDRAW.CreateSphere(
                    this.m_vdDocument,
                    m_clLastBasePointPosition,
                    this.m_dRadiusEquipmentRefPoint,
                    this.m_csLayerExcavator,
                    Color.Red);
            }
            else
            {
                gPoint clTranslationOffset = new gPoint(
                    (clBasePoint.X - m_clLastBasePointPosition.X),
                    (clBasePoint.Y - m_clLastBasePointPosition.Y),
                    (clBasePoint.Z - m_clLastBasePointPosition.Z));

                this.m_clLastBasePointPosition.Set(clBasePoint);

                Matrix clTranslationMatrix = new Matrix();
                clTranslationMatrix.IdentityMatrix();
                clTranslationMatrix.Offset = clTranslationOffset;

                vdPolyface clTheBallPoly = (vdPolyface)
                    this.m_vdDocument.FindFromHandle(m_vdHDL_BasePointPosition, typeof(vdPolyface));

                clTheBallPoly.Transformby(clTranslationMatrix);
                clTheBallPoly.Update();
                ((vdFigure)clTheBallPoly).Invalidate();

            }

            // With GPS display on, the antenna, boom joints, quick-hitch and tilt-rotator points
            // are drawn as well.
            if (this.m_bDrawGpsPointPosition)
            {
                DrawGpsPointPosition();
                DrawBoomPointsPosition();
                DrawQuickHitchPointsPosition();
                DrawTiltrotatorPointsPosition();
            }
        }
        public override void DeleteBasePointPosition()
        {
            // The base class removes its markers; the boom-joint markers, which this class adds,
            // are removed here.
            base.DeleteBasePointPosition();
            DeleteBoomPointsPosition();
        }

        /// <summary>
        /// 
        /// </summary>
        private void DrawBoomPointsPosition()
        {
            // Colors tell the joints apart: boom 1 end orange and start blue, boom 2 end magenta,
            // boom 3 end lime, Stiel end red.
            if (m_nCountAusleger > 0)
            {
                this.Ausleger1.DrawPoint2Position(
                this.m_vdDocument, m_dRadiusEquipmentRefPoint, Color.Orange);

                this.Ausleger1.DrawPoint1Position(
                this.m_vdDocument, m_dRadiusEquipmentRefPoint, Color.Blue);

                if (m_nCountAusleger >= 2)
                    this.Ausleger2.DrawPoint2Position(
                        this.m_vdDocument, m_dRadiusEquipmentRefPoint, Color.Magenta);

                if (m_nCountAusleger >= 3)
                    this.Ausleger3.DrawPoint2Position(
                        this.m_vdDocument, m_dRadiusEquipmentRefPoint, Color.Lime);
            }

            this.Stiel.DrawPoint2Position(
                this.m_vdDocument, m_dRadiusEquipmentRefPoint, Color.Red);
        }
        /// <summary>
        /// 
        /// </summary>
        private void DrawQuickHitchPointsPosition()
        {
            // Quick-hitch markers are drawn only when a quick hitch is fitted; both use magenta.
            if (this.m_clEquipment.WithQuickHitch)
            {
                this.m_clEquipment.m_clQuickHitch.DrawPoint_G_Position(
                    this.m_vdDocument, this.m_dRadiusEquipmentRefPoint, Color.Magenta);
                this.m_clEquipment.m_clQuickHitch.DrawPoint_GS_Position(
                    this.m_vdDocument, this.m_dRadiusEquipmentRefPoint, Color.Magenta);
            }
        }
        /// <summary>
        /// 
        /// </summary>
        private void DrawTiltrotatorPointsPosition()
        {
            // Tilt-rotator markers use three colors, one per point, and appear only when a tilt
            // rotator is fitted.
            if (this.m_clEquipment.WithTiltrotator)
            {
                this.m_clEquipment.m_clTiltRotator.DrawPoint_GS_Position(
                    this.m_vdDocument, this.m_dRadiusEquipmentRefPoint, Color.YellowGreen);
                this.m_clEquipment.m_clTiltRotator.DrawPoint_GRP_Position(
                    this.m_vdDocument, this.m_dRadiusEquipmentRefPoint, Color.LightGreen);
                this.m_clEquipment.m_clTiltRotator.DrawPoint_GTR_Position(
                    this.m_vdDocument, this.m_dRadiusEquipmentRefPoint, Color.Cyan);
            }
        }
        /// <summary>
        /// 
        /// </summary>
        internal void DeleteBoomPointsPosition()
        {
            // Mirrors DrawBoomPointsPosition, including which booms count, so every marker drawn
            // there is removed here.
            if (this.m_nCountAusleger > 0)
            {
                this.Ausleger1.DeletePoint1Position(
                    this.m_vdDocument);

                this.Ausleger1.DeletePoint2Position(
                    this.m_vdDocument);

                if (this.m_nCountAusleger >= 2)
                    this.Ausleger2.DeletePoint2Position(
                        this.m_vdDocument);

                if (this.m_nCountAusleger >= 3)
                    this.Ausleger3.DeletePoint2Position(
                        this.m_vdDocument);
            }

            this.Stiel.DeletePoint2Position(
                    this.m_vdDocument);
        }

        /// <summary>
        /// 
        /// </summary>
        private void DrawGpsPointPosition()
        {

            // The antenna marker sits 5 units above the computed antenna point and is moved by
            // translation after the first draw.
            Point3D clGpsPoint = new Point3D(this.m_clAktGPS_Position.X, this.m_clAktGPS_Position.Y, this.m_clAktGPS_Position.Z + 5);
            if (this.m_vdHDL_GpsPointPosition == null)            
            {
                this.m_clLastGpsPointPosition = new Point3D(clGpsPoint);
                this.m_vdHDL_GpsPointPosition = CL_aldenorVDRAW.CreateSphere(
                    this.m_vdDocument,
                    this.m_clLastGpsPointPosition,
                    this.m_dRadiusEquipmentRefPoint,
                    this.m_csLayerExcavator,
                    Color.Blue);
            }
            else
            {
                gPoint clTranslationOffset = new gPoint(
                    (clGpsPoint.X - this.m_clLastGpsPointPosition.X),
                    (clGpsPoint.Y - this.m_clLastGpsPointPosition.Y),
                    (clGpsPoint.Z - this.m_clLastGpsPointPosition.Z));

                this.m_clLastGpsPointPosition.Set(clGpsPoint);

                Matrix clTranslationMatrix = new Matrix();
                clTranslationMatrix.IdentityMatrix();
                clTranslationMatrix.Offset = clTranslationOffset;

                vdPolyface clTheBallPoly = (vdPolyface)
                    this.m_vdDocument.FindFromHandle(m_vdHDL_GpsPointPosition, typeof(vdPolyface));

                clTheBallPoly.Transformby(clTranslationMatrix);
                clTheBallPoly.Update();
                ((vdFigure)clTheBallPoly).Invalidate();
            }
        }

        internal override void DeleteGpsPointPosition()
        {
            // Marks the sphere deleted and clears the handle, so the next DrawGpsPointPosition
            // creates a new one.
            if (this.m_vdHDL_GpsPointPosition != null)
            {
                vdPolyface clTheBallPoly = (vdPolyface)
                    this.m_vdDocument.FindFromHandle(m_vdHDL_GpsPointPosition, typeof(vdPolyface));
                clTheBallPoly.Deleted = true;
                clTheBallPoly.Update();
                ((vdFigure)clTheBallPoly).Invalidate();

                this.m_vdHDL_GpsPointPosition = null;
            }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="_dRotation"></param>
        /// <param name="eAktView"></param>
        public override void DrawSchnitt(double _dRotation, eView eAktView)
        {
            // The lengthwise cut runs from the equipment midpoint to its right reference point.
            // Other views cut from the active reference point to the opposite edge: left when
            // Right is selected, otherwise right.
            if (eAktView == eView.Lengthwise)
                DrawSchnitt(_dRotation, eAktView,
                    this.m_clEquipment.ActualMidPoint,
                    this.m_clEquipment.ReferencepointRight);
            else
            {
                if (ActualEquipmentReferencePointPosition == eEquipmentReference.Right)
                    DrawSchnitt(_dRotation, eAktView,
                        this.m_clEquipment.ActualReferencePoint,
                        this.m_clEquipment.ReferencepointLeft);
                else
                    DrawSchnitt(_dRotation, eAktView,
                        this.m_clEquipment.ActualReferencePoint,
                        this.m_clEquipment.ReferencepointRight);
            }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="bRegenView"></param>
        /// <param name="eAktView"></param>
        /// <param name="dRichtung"></param>
        /// <param name="_bDrawSchnitt"></param>
        internal void Draw_V1(bool bRegenView, eView eAktView, double dRichtung, bool _bDrawSchnitt)
        {

            //Neigung des Oberwagen
            double dAngleToRotate = 0;
            // Drawing for version-1 buckets. Each part is reinserted unrotated at its world start
            // point and then turned about that start in a fixed order: pitch about Y, cross tilt
            // about X, Schwenkausleger about Z, heading about Z. The rotations do not commute, so
            // changing the order changes the drawn pose.
            this.m_eAktView = eAktView;
            bool bDrawSchnittLinie = _bDrawSchnitt && this.m_bDGM_On;

            // The Pram is drawn first, independently of the machine parts.
            if (this.m_clPram != null)
                this.m_clPram.Draw(eAktView);

            Update_Oberwagen();
            // The transformation angle is folded near 0: angles between 90 and 270 lose 180 and
            // the result is negated. Example: 178 becomes -2 and then 2, while 3 becomes -3. The
            // 90 and 270 bounds treat the angle as degrees.
            dAngleToRotate = m_clOberwagenTrans.m_dRotationsWinkel_X;
            if ((dAngleToRotate > 90) && (dAngleToRotate < 270))
                dAngleToRotate -= 180;
            dAngleToRotate *= -1;
            RotateElements_X(dAngleToRotate, m_clAktBasePnt_Drehkreuz, m_vdEnts_Oberwagen1);

            dAngleToRotate = m_clOberwagenTrans.m_dRotationsWinkel_Y;
            if ((dAngleToRotate > 90) && (dAngleToRotate < 270))
                dAngleToRotate -= 180;
            dAngleToRotate *= -1;
            RotateElements_Y(dAngleToRotate, m_clAktBasePnt_Drehkreuz, m_vdEnts_Oberwagen1);

            // Same cross-tilt formula as DataChanged, recomputed from the stored calibrated
            // values.
            double dSinRotation = Math.Sin(aldenorGeo.Angle2Rad(m_dRotationSchwenkausleger, this.m_eUnitAngles));
            double dCosRotation = Math.Cos(aldenorGeo.Angle2Rad(m_dRotationSchwenkausleger, this.m_eUnitAngles));
            double dAuslegerNeigung_X_Norm4CalculateNeigung =
                -m_dOberwagenNeigung_X * dSinRotation +
                m_dOberwagenNeigung_Y * dCosRotation;

            // clStielPos1 follows the chain so the Stiel's pitch rotation turns about the end of
            // the last boom actually drawn.
            Point3D clStielPos1 = this.m_clStiel.Position1;
            if (this.m_nCountAusleger > 0)
            {
                Update_Ausleger();
                // The normalized angle is stored as the last rotation before it is applied, so the
                // boom is rotated by exactly the value recorded.
                m_clAusleger1.m_dRotationLast = m_clAusleger1.NormalizedAngle(this.m_eUnitAngles);
                RotateElements_Y(m_clAusleger1.m_dRotationLast, m_clAusleger1.m_clPosition1, m_vdEnts_Ausleger1);
                RotateElements_X(-dAuslegerNeigung_X_Norm4CalculateNeigung, m_clAusleger1.m_clPosition1, m_vdEnts_Ausleger1);

                clStielPos1 = this.m_clAusleger1.m_clPosition2;
                if (this.m_nCountAusleger >= 2)
                {
                    Update_Ausleger2();
                    m_clAusleger2.m_dRotationLast = m_clAusleger2.NormalizedAngle(this.m_eUnitAngles);
                    RotateElements_Y(m_clAusleger2.m_dRotationLast, m_clAusleger2.m_clPosition1, m_vdEnts_Ausleger2);
                    RotateElements_X(-dAuslegerNeigung_X_Norm4CalculateNeigung, m_clAusleger2.m_clPosition1, m_vdEnts_Ausleger2);
                    clStielPos1 = this.m_clAusleger2.m_clPosition2;

                    if (this.m_nCountAusleger >= 3)
                    {
                        Update_Ausleger3();
                        this.m_clAusleger3.m_dRotationLast = this.m_clAusleger3.NormalizedAngle(this.m_eUnitAngles);
                        RotateElements_Y(m_clAusleger3.m_dRotationLast, m_clAusleger3.m_clPosition1, m_vdEnts_Ausleger3);
                        RotateElements_X(-dAuslegerNeigung_X_Norm4CalculateNeigung, m_clAusleger3.m_clPosition1, m_vdEnts_Ausleger3);
                        clStielPos1 = this.m_clAusleger3.m_clPosition2;
                    }

                }
            }

            // The Stiel is pitched about the last boom end but cross-tilted about its own start,
            // which DataChanged set to that same end point.
            Update_Stiel();
            m_clStiel.m_dRotationLast = m_clStiel.NormalizedAngle(this.m_eUnitAngles);

            RotateElements_Y(m_clStiel.m_dRotationLast, clStielPos1, m_vdEnts_Stiel);
            RotateElements_X(-dAuslegerNeigung_X_Norm4CalculateNeigung, m_clStiel.m_clPosition1, m_vdEnts_Stiel);

            // The bucket is reinserted here, so the rotations below again start from an unrotated
            // block.
            m_clLoeffel.Update(this.m_clBucketCurrentColor, m_nTransparency, m_eAktView, this.m_clViewStatus);

            //Tiltrotator
            if (this.m_clLoeffel.m_clTiltRotator.m_clDimensions.WithAngelOffset_GTR)
            {
                RotateElements_Y(-m_clLoeffel.m_clTiltRotator.m_clDimensions.AngelOffset_GTR,
                    this.m_clLoeffel.m_clPosition1, this.m_clLoeffel.m_vdEnts_Equipment1);
            }


            // A tilting bucket is first turned back by its own GvertJ angle and the tilt sensor
            // angle, rotated by the tilt rotation, and then pitched by the normalized angle plus
            // GvertJ. Equipment0 is pitched and cross-tilted separately from Equipment1.
            if (this.m_clLoeffel.Dimensions.IsTilting)
            {
                RotateElements_Y(-m_clLoeffel.Dimensions.m_dWinkel_GvertJ_Degree, m_clLoeffel.m_clPosition1, m_clLoeffel.m_vdEnts_Equipment1);
                RotateElements_X(-m_clLoeffel.m_dNeigung_Y_NormNull_Degree, m_clLoeffel.m_clPosition2, m_clLoeffel.m_vdEnts_Equipment1);
                RotateElements_Z(m_clLoeffel.m_dTiltRotation_Degree, m_clLoeffel.m_clPosition2, m_clLoeffel.m_vdEnts_Equipment1);
                this.m_clLoeffel.m_dRotationNeigungLast_Degree =
                    this.m_clLoeffel.m_dNormalizedRotationPos1_Degree + this.m_clLoeffel.Dimensions.m_dWinkel_GvertJ_Degree;
                RotateElements_Y(
                    this.m_clLoeffel.m_dRotationNeigungLast_Degree, 
                    m_clLoeffel.m_clPosition1, this.m_clLoeffel.m_vdEnts_Equipment0);
                RotateElements_Y(
                    this.m_clLoeffel.m_dRotationNeigungLast_Degree, 
                    m_clLoeffel.m_clPosition1, this.m_clLoeffel.m_vdEnts_Equipment1);
                RotateElements_X(
                    -dAuslegerNeigung_X_Norm4CalculateNeigung, 
                    m_clLoeffel.m_clPosition1, this.m_clLoeffel.m_vdEnts_Equipment0);
            }
            else
            {
                // A fixed bucket is pitched by its normalized angle only; its cross tilt follows
                // in the next block.
                this.m_clLoeffel.m_dRotationNeigungLast_Degree = m_clLoeffel.m_dNormalizedRotationPos1_Degree;
                RotateElements_Y(
                    this.m_clLoeffel.m_dRotationNeigungLast_Degree, 
                    m_clLoeffel.m_clPosition1, this.m_clLoeffel.m_vdEnts_Equipment1);
            }

            if (!this.m_clLoeffel.Dimensions.IsTilting)
            {
                RotateElements_X(-dAuslegerNeigung_X_Norm4CalculateNeigung,
                    m_clLoeffel.m_clPosition1, m_clLoeffel.m_vdEnts_Equipment1);
            }    

            //Schwenkausleger
            if (this.m_dRotationSchwenkausleger != 0)
            {
                // Runs only for a nonzero Schwenkausleger angle; each part turns about its own
                // start point because the inserts already sit at world positions.
                if (this.m_nCountAusleger > 0)
                {
                    RotateElements_Z(m_dRotationSchwenkausleger, m_clAusleger1.m_clPosition1, m_vdEnts_Ausleger1);
                    if (this.m_nCountAusleger >= 2)
                    {
                        RotateElements_Z(m_dRotationSchwenkausleger, m_clAusleger2.m_clPosition1, m_vdEnts_Ausleger2);
                        if (this.m_nCountAusleger >= 3)
                        {
                            RotateElements_Z(m_dRotationSchwenkausleger, m_clAusleger3.m_clPosition1, m_vdEnts_Ausleger3);
                        }
                    }
                }
                RotateElements_Z(m_dRotationSchwenkausleger, m_clStiel.m_clPosition1, m_vdEnts_Stiel);
                if (this.m_clLoeffel.Dimensions.IsTilting && this.m_clLoeffel.m_vdEnts_Equipment0 != null)
                    RotateElements_Z(m_dRotationSchwenkausleger, m_clLoeffel.m_clPosition1, this.m_clLoeffel.m_vdEnts_Equipment0);
                RotateElements_Z(m_dRotationSchwenkausleger, m_clLoeffel.m_clPosition2, this.m_clLoeffel.m_vdEnts_Equipment1);
            }

            // Heading is applied last, after tilt and Schwenkausleger, each part about its own
            // anchor.
            RotateElements_Z(m_dOberwagenRichtung, m_clAktBasePnt_Drehkreuz, m_vdEnts_Oberwagen1);

            if (this.m_nCountAusleger > 0)
            {
                RotateElements_Z(m_dOberwagenRichtung, m_clAusleger1.m_clPosition1, m_vdEnts_Ausleger1);
                if (this.m_nCountAusleger >= 2)
                {
                    RotateElements_Z(m_dOberwagenRichtung, m_clAusleger2.m_clPosition1, m_vdEnts_Ausleger2);
                    if (this.m_nCountAusleger >= 3)
                    {
                        RotateElements_Z(m_dOberwagenRichtung, m_clAusleger3.m_clPosition1, m_vdEnts_Ausleger3);
                    }
                }
            }
            RotateElements_Z(m_dOberwagenRichtung, m_clStiel.m_clPosition1, m_vdEnts_Stiel);

            if (this.m_clLoeffel.Dimensions.IsTilting && this.m_clLoeffel.m_vdEnts_Equipment0 != null)
                RotateElements_Z(m_dOberwagenRichtung, m_clLoeffel.m_clPosition1, this.m_clLoeffel.m_vdEnts_Equipment0);
            RotateElements_Z(m_dOberwagenRichtung, m_clLoeffel.m_clPosition2, this.m_clLoeffel.m_vdEnts_Equipment1);

            // Markers are updated after the blocks so they reflect the same DataChanged state.
            DrawEquipmentReferencePoint();
            if (m_bShowBasePointPosition)
                DrawBasePointPosition();
            
            //Neues Orientariugslinie
            if (ViewStatus.ViewIsOn(eView.Lengthwise, eAktView))
                m_liSelectedFigures.DrawOrientationLine(this.m_clLoeffel.ActualReferencePoint, dRichtung, this.m_eUnitAngles, eView.Lengthwise);
            if (ViewStatus.ViewIsOn(eView.Crosswise, eAktView))
                m_liSelectedFigures.DrawOrientationLine(this.m_clLoeffel.ActualReferencePoint, dRichtung, this.m_eUnitAngles, eView.Crosswise);

            // The cut is redrawn only when the direction changed since the last cut and a terrain
            // model is loaded; m_dMemLastRichtung remembers the direction last cut.
            if (bDrawSchnittLinie && m_dMemLastRichtung != dRichtung && this.m_clAldenorDGM_VD_Akt != null)
            {
                m_dMemLastRichtung = dRichtung;
                DrawSchnitt(dRichtung, eAktView);
            }
            SetView(dRichtung, eAktView);

            // Erased items are cleared on every second draw.
            this.m_nCount_ClearDocument++;
            try
            {
                //es muss bei den derzeitigen Version wenigstens alle 2 Draws ausgefürht werden
                if (this.m_nCount_ClearDocument % 2 == 0)
                    this.m_vdDocument.ClearEraseItems();
            }
            catch
            {
            }
            // The garbage collector runs twice every m_nLimit_ClearDocument * 10 draws, after
            // which the counter restarts; a limit of 5 gives every 50 draws. A limit of 0 makes
            // the modulo throw DivideByZeroException.
            if (this.m_nCount_ClearDocument % (this.m_nLimit_ClearDocument * 10) == 0)
            {
                this.m_vdDocument.GarbageCollector();
                this.m_vdDocument.GarbageCollector();
                this.m_nCount_ClearDocument = 0;
            }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="bRegenView"></param>
        /// <param name="eAktView"></param>
        /// <param name="dRichtung"></param>
        /// <param name="_bDrawSchnitt"></param>
        internal void Draw_V2(bool bRegenView, eView eAktView, double dRichtung, bool _bDrawSchnitt)
        {

            //Neigung des Oberwagen
            double dAngleToRotate = 0;
            // General drawing for all equipment types through m_clEquipment. The booms and Stiel
            // are handled as in Draw_V1; the equipment follows one of three branches: with tilt
            // rotator, tilting without tilt rotator, or fixed. The final Schwenkausleger and
            // heading rotations all turn about the Stiel start.
            this.m_eAktView = eAktView;
            bool bDrawSchnittLinie = _bDrawSchnitt && this.m_bDGM_On;

            if (this.m_clPram != null)
                this.m_clPram.Draw(eAktView);

            Update_Oberwagen();
            dAngleToRotate = m_clOberwagenTrans.m_dRotationsWinkel_X;
            if ((dAngleToRotate > 90) && (dAngleToRotate < 270))
                dAngleToRotate -= 180;
            dAngleToRotate *= -1;
            RotateElements_X(dAngleToRotate, m_clAktBasePnt_Drehkreuz, m_vdEnts_Oberwagen1);

            dAngleToRotate = m_clOberwagenTrans.m_dRotationsWinkel_Y;
            if ((dAngleToRotate > 90) && (dAngleToRotate < 270))
                dAngleToRotate -= 180;
            dAngleToRotate *= -1;
            RotateElements_Y(dAngleToRotate, m_clAktBasePnt_Drehkreuz, m_vdEnts_Oberwagen1);

            double dSinRotation = Math.Sin(aldenorGeo.Angle2Rad(m_dRotationSchwenkausleger, this.m_eUnitAngles));
            double dCosRotation = Math.Cos(aldenorGeo.Angle2Rad(m_dRotationSchwenkausleger, this.m_eUnitAngles));
            double dAuslegerNeigung_X_Norm4CalculateNeigung =
                -m_dOberwagenNeigung_X * dSinRotation +
                m_dOberwagenNeigung_Y * dCosRotation;

            Point3D clStielPos1 = this.m_clStiel.Position1;
            if (this.m_nCountAusleger > 0)
            {
                Update_Ausleger();
                m_clAusleger1.m_dRotationLast = m_clAusleger1.NormalizedAngle(this.m_eUnitAngles);
                RotateElements_Y(m_clAusleger1.m_dRotationLast, m_clAusleger1.m_clPosition1, m_vdEnts_Ausleger1);
                RotateElements_X(-dAuslegerNeigung_X_Norm4CalculateNeigung, m_clAusleger1.m_clPosition1, m_vdEnts_Ausleger1);

                clStielPos1 = this.m_clAusleger1.m_clPosition2;
                if (this.m_nCountAusleger >= 2)
                {
                    Update_Ausleger2();
                    m_clAusleger2.m_dRotationLast = m_clAusleger2.NormalizedAngle(this.m_eUnitAngles);
                    RotateElements_Y(m_clAusleger2.m_dRotationLast, m_clAusleger2.m_clPosition1, m_vdEnts_Ausleger2);
                    RotateElements_X(-dAuslegerNeigung_X_Norm4CalculateNeigung, m_clAusleger2.m_clPosition1, m_vdEnts_Ausleger2);
                    clStielPos1 = this.m_clAusleger2.m_clPosition2;

                    if (this.m_nCountAusleger >= 3)
                    {
                        Update_Ausleger3();
                        this.m_clAusleger3.m_dRotationLast = this.m_clAusleger3.NormalizedAngle(this.m_eUnitAngles);
                        RotateElements_Y(m_clAusleger3.m_dRotationLast, m_clAusleger3.m_clPosition1, m_vdEnts_Ausleger3);
                        RotateElements_X(-dAuslegerNeigung_X_Norm4CalculateNeigung, m_clAusleger3.m_clPosition1, m_vdEnts_Ausleger3);
                        clStielPos1 = this.m_clAusleger3.m_clPosition2;
                    }

                }
            }

            Update_Stiel();
            m_clStiel.m_dRotationLast = m_clStiel.NormalizedAngle(this.m_eUnitAngles);

            RotateElements_Y(m_clStiel.m_dRotationLast, clStielPos1, m_vdEnts_Stiel);
            RotateElements_X(-dAuslegerNeigung_X_Norm4CalculateNeigung, m_clStiel.m_clPosition1, m_vdEnts_Stiel);

            // Reinserts the active equipment's blocks, giving the rotations below an unrotated
            // starting pose.
            Update_Equipment();
            //Tiltrotator
            if (this.m_clEquipment.WithTiltrotator)
            {
                // Only a bucket carries the GTR offset and the GvertJ angle, so only a bucket is
                // first turned back by them about the _0 pivots.
                switch (m_eEquipmentType)
                {
                    case eEquipmentType.Bucket:
                        RotateElements_Y(-this.m_clEquipment.m_clTiltRotator.Dimensions.AngelOffset_GTR,
                            this.m_clEquipment.m_clTiltRotator.m_clPoint_GTR_0, this.m_clLoeffel.m_vdEnts_Equipment1);
                        RotateElements_Y(-this.m_clLoeffel.Dimensions.m_dWinkel_GvertJ_Degree,
                            this.m_clLoeffel.m_clPosition1_0, this.m_clLoeffel.m_vdEnts_Equipment1);
                        break;
                    default:
                        break;
                }
                // The tilt rotation turns only the lower tilt-rotator part and the equipment about
                // the GRP pivot, and is skipped at exactly 0.
                if (this.m_clEquipment.m_dTiltRotation_Degree != 0)
                {
                    RotateElements_Z(m_clEquipment.m_dTiltRotation_Degree,
                        this.m_clEquipment.m_clTiltRotator.m_clPoint_GRP_0,
                        this.m_clEquipment.m_clTiltRotator.m_vdEnts_TiltRotator2);
                    RotateElements_Z(m_clEquipment.m_dTiltRotation_Degree,
                        this.m_clEquipment.m_clTiltRotator.m_clPoint_GRP_0, this.m_clEquipment.m_vdEnts_Equipment1);
                }
                RotateElements_X(-this.m_clEquipment.m_dNeigung_Y_NormNull_Degree,
                    this.m_clEquipment.m_clTiltRotator.m_clPoint_GRP_0, this.m_clEquipment.m_clTiltRotator.m_vdEnts_TiltRotator2);
                RotateElements_X(-this.m_clEquipment.m_dNeigung_Y_NormNull_Degree,
                    this.m_clEquipment.m_clTiltRotator.m_clPoint_GRP_0, this.m_clEquipment.m_vdEnts_Equipment1);

                // A bucket's pitch adds its GvertJ angle to the normalized angle, matching the
                // turn-back above; other equipment uses the normalized angle alone.
                if (m_eEquipmentType == eEquipmentType.Bucket)
                    this.m_clEquipment.m_dRotationNeigungLast_Degree =
                        this.m_clEquipment.m_dNormalizedRotationPos1_Degree + this.m_clLoeffel.Dimensions.m_dWinkel_GvertJ_Degree;
                else
                    this.m_clEquipment.m_dRotationNeigungLast_Degree = this.m_clEquipment.m_dNormalizedRotationPos1_Degree;
                // Quick hitch, both tilt-rotator parts and the equipment pitch together about the
                // hitch pivot G_0, so they stay attached.
                RotateElements_Y(m_clEquipment.m_dRotationNeigungLast_Degree,
                    this.m_clEquipment.m_clQuickHitch.m_clPoint_G_0, this.m_clEquipment.m_clQuickHitch.m_vdEnts_QuickHitch);
                RotateElements_Y(m_clEquipment.m_dRotationNeigungLast_Degree,
                    this.m_clEquipment.m_clQuickHitch.m_clPoint_G_0, this.m_clEquipment.m_clTiltRotator.m_vdEnts_TiltRotator1);
                RotateElements_Y(m_clEquipment.m_dRotationNeigungLast_Degree,
                    this.m_clEquipment.m_clQuickHitch.m_clPoint_G_0, this.m_clEquipment.m_clTiltRotator.m_vdEnts_TiltRotator2);
                RotateElements_Y(m_clEquipment.m_dRotationNeigungLast_Degree,
                    this.m_clEquipment.m_clQuickHitch.m_clPoint_G_0, this.m_clEquipment.m_vdEnts_Equipment1);

                RotateElements_X(-dAuslegerNeigung_X_Norm4CalculateNeigung,
                    this.m_clEquipment.m_clQuickHitch.m_clPoint_G_0, this.m_clEquipment.m_clQuickHitch.m_vdEnts_QuickHitch);
                RotateElements_X(-dAuslegerNeigung_X_Norm4CalculateNeigung,
                    this.m_clEquipment.m_clQuickHitch.m_clPoint_G_0, this.m_clEquipment.m_clTiltRotator.m_vdEnts_TiltRotator1);
                RotateElements_X(-dAuslegerNeigung_X_Norm4CalculateNeigung,
                    this.m_clEquipment.m_clQuickHitch.m_clPoint_G_0, this.m_clEquipment.m_clTiltRotator.m_vdEnts_TiltRotator2);
                RotateElements_X(-dAuslegerNeigung_X_Norm4CalculateNeigung,
                    this.m_clEquipment.m_clQuickHitch.m_clPoint_G_0, this.m_clEquipment.m_vdEnts_Equipment1);
            }
            else
            {
                //Tiltrotator
                if (this.m_clEquipment.IsTilting)
                {
                    // Without a tilt rotator, a tilting bucket is turned back by GvertJ and the
                    // equipment by its tilt angle about Position2_0, and then pitched as above.
                    switch (m_eEquipmentType)
                    {
                        case eEquipmentType.Bucket:
                            RotateElements_Y(-this.m_clLoeffel.Dimensions.m_dWinkel_GvertJ_Degree, 
                                this.m_clLoeffel.m_clPosition1_0, this.m_clLoeffel.m_vdEnts_Equipment1);
                            break;
                        default:
                            break;
                    }
                    RotateElements_X(-m_clEquipment.m_dNeigung_Y_NormNull_Degree, 
                        this.m_clEquipment.m_clPosition2_0, this.m_clEquipment.m_vdEnts_Equipment1);
                    if (m_eEquipmentType == eEquipmentType.Bucket)
                        this.m_clEquipment.m_dRotationNeigungLast_Degree =
                            this.m_clEquipment.m_dNormalizedRotationPos1_Degree + this.m_clLoeffel.Dimensions.m_dWinkel_GvertJ_Degree;
                    else
                        this.m_clEquipment.m_dRotationNeigungLast_Degree = this.m_clEquipment.m_dNormalizedRotationPos1_Degree;
                    // The quick-hitch group exists only when a hitch is fitted, so its rotations
                    // are conditional while the equipment groups always turn.
                    if (this.m_clEquipment.WithQuickHitch)
                        RotateElements_Y(m_clEquipment.m_dRotationNeigungLast_Degree,
                            this.m_clEquipment.m_clQuickHitch.m_clPoint_G_0, this.m_clEquipment.m_clQuickHitch.m_vdEnts_QuickHitch);
                    RotateElements_Y(m_clEquipment.m_dRotationNeigungLast_Degree,
                        this.m_clEquipment.m_clQuickHitch.m_clPoint_G_0, this.m_clEquipment.m_vdEnts_Equipment0);
                    RotateElements_Y(m_clEquipment.m_dRotationNeigungLast_Degree,
                        this.m_clEquipment.m_clQuickHitch.m_clPoint_G_0, this.m_clEquipment.m_vdEnts_Equipment1);

                    if (this.m_clEquipment.WithQuickHitch)
                        RotateElements_X(-dAuslegerNeigung_X_Norm4CalculateNeigung,
                            this.m_clEquipment.m_clQuickHitch.m_clPoint_G_0, this.m_clEquipment.m_clQuickHitch.m_vdEnts_QuickHitch);
                    RotateElements_X(-dAuslegerNeigung_X_Norm4CalculateNeigung,
                        this.m_clEquipment.m_clQuickHitch.m_clPoint_G_0, this.m_clEquipment.m_vdEnts_Equipment0);
                    RotateElements_X(-dAuslegerNeigung_X_Norm4CalculateNeigung,
                        this.m_clEquipment.m_clQuickHitch.m_clPoint_G_0, this.m_clEquipment.m_vdEnts_Equipment1);
                }
                else
                {
                    // Fixed equipment: no tilt turn-back other than a bucket's GvertJ, then pitch
                    // and cross tilt about the hitch pivot.
                    switch (m_eEquipmentType)
                    {
                        case eEquipmentType.Bucket:
                            RotateElements_Y(-this.m_clLoeffel.Dimensions.m_dWinkel_GvertJ_Degree,
                                this.m_clLoeffel.m_clPosition1_0, this.m_clLoeffel.m_vdEnts_Equipment1);
                            break;
                        default:
                            break;
                    }
                    // This value is replaced in the next statement by the degree-based assignment.
                    this.m_clEquipment.m_dRotationNeigungLast_Degree =
                        aldenorGeo.Rad2Angle(this.m_clEquipment.m_dNormalizedRotationPos1_Rad, this.m_eUnitAngles);
                    if (m_eEquipmentType == eEquipmentType.Bucket)
                        this.m_clEquipment.m_dRotationNeigungLast_Degree =
                            this.m_clEquipment.m_dNormalizedRotationPos1_Degree + this.m_clLoeffel.Dimensions.m_dWinkel_GvertJ_Degree;
                    else
                        this.m_clEquipment.m_dRotationNeigungLast_Degree = this.m_clEquipment.m_dNormalizedRotationPos1_Degree;
                    if (this.m_clEquipment.WithQuickHitch)
                        RotateElements_Y(m_clEquipment.m_dRotationNeigungLast_Degree,
                            this.m_clEquipment.m_clQuickHitch.m_clPoint_G_0, this.m_clEquipment.m_clQuickHitch.m_vdEnts_QuickHitch);
                    RotateElements_Y(m_clEquipment.m_dRotationNeigungLast_Degree,
                        this.m_clEquipment.m_clQuickHitch.m_clPoint_G_0, this.m_clEquipment.m_vdEnts_Equipment1);
                    if (this.m_clEquipment.WithQuickHitch)
                        RotateElements_X(-dAuslegerNeigung_X_Norm4CalculateNeigung,
                            this.m_clEquipment.m_clQuickHitch.m_clPoint_G_0, this.m_clEquipment.m_clQuickHitch.m_vdEnts_QuickHitch);
                    RotateElements_X(-dAuslegerNeigung_X_Norm4CalculateNeigung,
                        this.m_clEquipment.m_clQuickHitch.m_clPoint_G_0, this.m_clEquipment.m_vdEnts_Equipment1);
                }
            }   

            //Schwenkausleger
            if (this.m_dRotationSchwenkausleger != 0)
            {
                // Every equipment group turns about the Stiel start, not about its own points as
                // in Draw_V1, so the equipment follows the Stiel around the Schwenkausleger axis.
                if (this.m_nCountAusleger > 0)
                {
                    RotateElements_Z(m_dRotationSchwenkausleger, m_clAusleger1.m_clPosition1, m_vdEnts_Ausleger1);
                    if (this.m_nCountAusleger >= 2)
                    {
                        RotateElements_Z(m_dRotationSchwenkausleger, m_clAusleger2.m_clPosition1, m_vdEnts_Ausleger2);
                        if (this.m_nCountAusleger >= 3)
                        {
                            RotateElements_Z(m_dRotationSchwenkausleger, m_clAusleger3.m_clPosition1, m_vdEnts_Ausleger3);
                        }
                    }
                }
                RotateElements_Z(m_dRotationSchwenkausleger, m_clStiel.m_clPosition1, m_vdEnts_Stiel);
                if (this.m_clEquipment.WithQuickHitch)
                    RotateElements_Z(m_dRotationSchwenkausleger, m_clStiel.m_clPosition1, this.m_clEquipment.m_clQuickHitch.m_vdEnts_QuickHitch);
                if (this.m_clEquipment.WithTiltrotator)
                {
                    RotateElements_Z(m_dRotationSchwenkausleger, m_clStiel.m_clPosition1, this.m_clEquipment.m_clTiltRotator.m_vdEnts_TiltRotator1);
                    RotateElements_Z(m_dRotationSchwenkausleger, m_clStiel.m_clPosition1, this.m_clEquipment.m_clTiltRotator.m_vdEnts_TiltRotator2);
                }
                if (this.m_clEquipment.IsTilting && this.m_clEquipment.m_vdEnts_Equipment0 != null)
                    RotateElements_Z(m_dRotationSchwenkausleger, m_clStiel.m_clPosition1, this.m_clEquipment.m_vdEnts_Equipment0);
                RotateElements_Z(m_dRotationSchwenkausleger, m_clStiel.m_clPosition1, this.m_clEquipment.m_vdEnts_Equipment1);
            }

            // The heading applies to every part, again about the Stiel start for all equipment
            // groups.
            RotateElements_Z(m_dOberwagenRichtung, m_clAktBasePnt_Drehkreuz, m_vdEnts_Oberwagen1);

            if (this.m_nCountAusleger > 0)
            {
                RotateElements_Z(m_dOberwagenRichtung, m_clAusleger1.m_clPosition1, m_vdEnts_Ausleger1);
                if (this.m_nCountAusleger >= 2)
                {
                    RotateElements_Z(m_dOberwagenRichtung, m_clAusleger2.m_clPosition1, m_vdEnts_Ausleger2);
                    if (this.m_nCountAusleger >= 3)
                    {
                        RotateElements_Z(m_dOberwagenRichtung, m_clAusleger3.m_clPosition1, m_vdEnts_Ausleger3);
                    }
                }
            }
            RotateElements_Z(m_dOberwagenRichtung, m_clStiel.m_clPosition1, m_vdEnts_Stiel);
            if (this.m_clEquipment.WithQuickHitch)
                RotateElements_Z(m_dOberwagenRichtung, m_clStiel.m_clPosition1, this.m_clEquipment.m_clQuickHitch.m_vdEnts_QuickHitch);
            if (this.m_clEquipment.WithTiltrotator)
            {
                RotateElements_Z(m_dOberwagenRichtung, m_clStiel.m_clPosition1, this.m_clEquipment.m_clTiltRotator.m_vdEnts_TiltRotator1);
                RotateElements_Z(m_dOberwagenRichtung, m_clStiel.m_clPosition1, this.m_clEquipment.m_clTiltRotator.m_vdEnts_TiltRotator2);
            }
            if (this.m_clEquipment.IsTilting && this.m_clEquipment.m_vdEnts_Equipment0 != null)
                RotateElements_Z(m_dOberwagenRichtung, m_clStiel.m_clPosition1, this.m_clEquipment.m_vdEnts_Equipment0);
            RotateElements_Z(m_dOberwagenRichtung, m_clStiel.m_clPosition1, this.m_clEquipment.m_vdEnts_Equipment1);

            // Markers, orientation lines, the cut and views follow the same order as in Draw_V1.
            DrawEquipmentReferencePoint();
            if (m_bShowBasePointPosition)
                DrawBasePointPosition();
            
            //Neues Orientariugslinie
            if (ViewStatus.ViewIsOn(eView.Lengthwise, eAktView))
                m_liSelectedFigures.DrawOrientationLine(this.m_clEquipment.ActualReferencePoint, dRichtung, this.m_eUnitAngles, eView.Lengthwise);
            if (ViewStatus.ViewIsOn(eView.Crosswise, eAktView))
                m_liSelectedFigures.DrawOrientationLine(this.m_clEquipment.ActualReferencePoint, dRichtung, this.m_eUnitAngles, eView.Crosswise);

            if (bDrawSchnittLinie && m_dMemLastRichtung != dRichtung && this.m_clAldenorDGM_VD_Akt != null)
            {
                m_dMemLastRichtung = dRichtung;
                DrawSchnitt(dRichtung, eAktView);
            }
            SetView(dRichtung, eAktView);

            this.m_nCount_ClearDocument++;
            try
            {
                //es muss bei den derzeitigen Version wenigstens alle 2 Draws ausgefürht werden
                if (this.m_nCount_ClearDocument % 2 == 0)
                    this.m_vdDocument.ClearEraseItems();
            }
            catch
            {
            }
            if (this.m_nCount_ClearDocument % (this.m_nLimit_ClearDocument * 10) == 0)
            {
                this.m_vdDocument.GarbageCollector();
                this.m_vdDocument.GarbageCollector();
                this.m_nCount_ClearDocument = 0;
            }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="bRegenView"></param>
        /// <param name="eAktView"></param>
        /// <param name="dRichtung"></param>
        /// <param name="_bDrawSchnitt"></param>
        public override void Draw(bool bRegenView, eView eAktView, double dRichtung, bool _bDrawSchnitt)
        {
            // Version-1 buckets use the older rotation scheme; every other bucket version and all
            // free equipment go through Draw_V2.
            if (m_eEquipmentType == eEquipmentType.Bucket && m_clLoeffel.Dimensions.m_nVersion == 1)
                Draw_V1(bRegenView, eAktView, dRichtung, _bDrawSchnitt);
            else
                Draw_V2(bRegenView, eAktView, dRichtung, _bDrawSchnitt);

        }
        /// <summary>
        /// 
        /// </summary>
        public override void DeleteMe()
        {
            // Erases every part group; the equipment removes its own figures.
            if (this.m_vdEnts_Oberwagen1 != null)
            {
                this.m_vdEnts_Oberwagen1.EraseAll();
                this.m_vdEnts_Oberwagen1.RemoveAll();
            }
            if (this.m_vdEnts_Ausleger1 != null)
            {
                this.m_vdEnts_Ausleger1.EraseAll();
                this.m_vdEnts_Ausleger1.RemoveAll();
            }
            if (this.m_vdEnts_Ausleger2 != null)
            {
                this.m_vdEnts_Ausleger2.EraseAll();
                this.m_vdEnts_Ausleger2.RemoveAll();
            }
            if (this.m_vdEnts_Ausleger3 != null)
            {
                this.m_vdEnts_Ausleger3.EraseAll();
                this.m_vdEnts_Ausleger3.RemoveAll();
            }
            if (this.m_vdEnts_Stiel != null)
            {
                this.m_vdEnts_Stiel.EraseAll();
                this.m_vdEnts_Stiel.RemoveAll();
            }
            m_clEquipment.Delete_Me();

            // Block definitions are removed by file name, so reinserting later reloads them from
            // disk.
            Delete_BlockEntity(this.m_csBlockOberwagen);
            Delete_BlockEntity(this.m_csBlockRaupeSolo);
            Delete_BlockEntity(this.m_csBlockKabineSolo);
            Delete_BlockEntity(this.m_csBlockOberwagenSolo);
            Delete_BlockEntity(this.m_csBlockAusleger1);
            Delete_BlockEntity(this.m_csBlockAusleger2);
            Delete_BlockEntity(this.m_csBlockAusleger3);
            Delete_BlockEntity(this.m_csBlockStiel);
            Delete_BlockEntity(this.m_csBlockLoeffel);
            Delete_BlockEntity(this.m_csBlockLoeffelWechsler);
            Delete_BlockEntity(this.m_csBlockLoeffelRect);

            // Markers are removed last, then erased items are cleared when a document is set.
            DeleteEquipmentReferencePoint();
            DeleteBasePointPosition();

            if (this.m_vdDocument != null)
                this.m_vdDocument.ClearEraseItems();
        }




        /// <summary>
        /// 
        /// </summary>
        /// <param name="eNewView"></param>
        internal override void iSetVisibilityOfDgmCutSpur(eView eNewView)
        {
            // Terrain-model 1 cut layers show only when model 1 is on, model 2 is off, and the
            // view is crosswise or lengthwise. Offset layers also need a nonzero vertical offset.
            // Example: crosswise with model 1 on, model 2 off and an offset of 0.3 shows both
            // crosswise model-1 layers and freezes the rest.
            bool bSelectedView = (eNewView == eView.Crosswise || eNewView == eView.Lengthwise);
            bool bDGM_Akt_On = (this.m_bDGM_On && !this.m_bDGM2_On) && bSelectedView;
            bool bDGM_Akt_OffsetOn = (bDGM_Akt_On && this.m_clOffsetParameter.m_dVertDist != 0);

            bool bDGM_2_On = (this.m_bDGM2_On && bSelectedView);
            bool bDGM_2_OffsetOn = (bDGM_2_On && this.m_clOffsetParameter.m_dVertDist != 0);

            // The other view's cut layers are always frozen, and views other than crosswise or
            // lengthwise freeze all eight.
            switch (eNewView)
            {
                case eView.Crosswise:
                    m_clViewStatus.FreezeLayer(m_vdDocument, eNewView, this.m_csLayerOfCut_CW_DGM1, !bDGM_Akt_On);                     
                    m_clViewStatus.FreezeLayer(m_vdDocument, eNewView, this.m_csLayerOfCutOffset_CW_DGM1, !bDGM_Akt_OffsetOn);
                    
                    m_clViewStatus.FreezeLayer(m_vdDocument, eNewView, this.m_csLayerOfCut_CW_DGM2, !bDGM_2_On);
                    m_clViewStatus.FreezeLayer(m_vdDocument, eNewView, this.m_csLayerOfCutOffset_CW_DGM2, !bDGM_2_OffsetOn);

                    m_clViewStatus.FreezeLayer(m_vdDocument, eNewView, this.m_csLayerOfCut_LW_DGM1, true);
                    m_clViewStatus.FreezeLayer(m_vdDocument, eNewView, this.m_csLayerOfCutOffset_LW_DGM1, true);
                    
                    m_clViewStatus.FreezeLayer(m_vdDocument, eNewView, this.m_csLayerOfCut_LW_DGM2, true);
                    m_clViewStatus.FreezeLayer(m_vdDocument, eNewView, this.m_csLayerOfCutOffset_LW_DGM2, true);
                    break;
                case eView.Lengthwise:
                    m_clViewStatus.FreezeLayer(m_vdDocument, eNewView, this.m_csLayerOfCut_LW_DGM1, !bDGM_Akt_On);
                    m_clViewStatus.FreezeLayer(m_vdDocument, eNewView, this.m_csLayerOfCutOffset_LW_DGM1, !bDGM_Akt_OffsetOn);

                    m_clViewStatus.FreezeLayer(m_vdDocument, eNewView, this.m_csLayerOfCut_LW_DGM2, !bDGM_2_On);
                    m_clViewStatus.FreezeLayer(m_vdDocument, eNewView, this.m_csLayerOfCutOffset_LW_DGM2, !bDGM_2_OffsetOn);

                    m_clViewStatus.FreezeLayer(m_vdDocument, eNewView, this.m_csLayerOfCut_CW_DGM1, true);
                    m_clViewStatus.FreezeLayer(m_vdDocument, eNewView, this.m_csLayerOfCutOffset_CW_DGM1, true);

                    m_clViewStatus.FreezeLayer(m_vdDocument, eNewView, this.m_csLayerOfCut_CW_DGM2, true);
                    m_clViewStatus.FreezeLayer(m_vdDocument, eNewView, this.m_csLayerOfCutOffset_CW_DGM2, true);
                    break;
                default:
                    m_clViewStatus.FreezeLayer(m_vdDocument, eNewView, this.m_csLayerOfCut_LW_DGM1, true);
                    m_clViewStatus.FreezeLayer(m_vdDocument, eNewView, this.m_csLayerOfCutOffset_LW_DGM1, true);

                    m_clViewStatus.FreezeLayer(m_vdDocument, eNewView, this.m_csLayerOfCut_LW_DGM2, true);
                    m_clViewStatus.FreezeLayer(m_vdDocument, eNewView, this.m_csLayerOfCutOffset_LW_DGM2, true);

                    m_clViewStatus.FreezeLayer(m_vdDocument, eNewView, this.m_csLayerOfCut_CW_DGM1, true);
                    m_clViewStatus.FreezeLayer(m_vdDocument, eNewView, this.m_csLayerOfCutOffset_CW_DGM1, true);

                    m_clViewStatus.FreezeLayer(m_vdDocument, eNewView, this.m_csLayerOfCut_CW_DGM2, true);
                    m_clViewStatus.FreezeLayer(m_vdDocument, eNewView, this.m_csLayerOfCutOffset_CW_DGM2, true);
                    break;
            }
        }

        public override void SetVisibilityOfSelectedFigure(eView eNewView)
        {
            // The base class sets the selected figures first; the cut layers and both dynamic
            // terrain models then follow the new view.
            base.SetVisibilityOfSelectedFigure(eNewView);
            SetVisibilityOfDgmCutSpur(eNewView);
            SetVisibilityOfDynamicDGM(eNewView, m_clAldenorDGM_VD_Akt);
            SetVisibilityOfDynamicDGM(eNewView, m_clAldenorDGM_VD_2);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="dParRotation"></param>
        /// <param name="eAktView"></param>
        public void SetView_SingleView(double dParRotation, eView eAktView)
        {
            // Aims the single-layout view. The top view keeps north up and recentres when the
            // equipment drifts out of sight. The forward top view turns with the machine and
            // slides ahead of the base point. Lengthwise and crosswise build a vertical view plane
            // through the base point and clip around it.
            gPoint clP0 = new gPoint();
            gPoint clP1 = new gPoint();
            gPoint clP2 = new gPoint();
            double dRiWkl = 0.0;

            // Orientation lines of views that are not active are removed.
            if (eAktView != eView.Crosswise)
                m_liSelectedFigures.DeleteOrientationLine(eView.Crosswise);
            if (eAktView != eView.Lengthwise)
                m_liSelectedFigures.DeleteOrientationLine(eView.Lengthwise);
            if (this.m_vdDocument.RenderMode != this.m_eRenderMode)
                this.m_vdDocument.RenderMode = this.m_eRenderMode;

            if (eAktView == eView.Start_3D)
            {
            }
            else
            {
                aldenor.GEO.Point3D clBasisPunkt;
                if (eAktView == eView.Top)
                {
                    // The top view shows everything, so clipping is switched off.
                    ClipViewOff(-1);
                    if (this.m_bAutoZoomCenter)
                    {
                        // Visible half-extents depend on view size and aspect. Example: ViewSize
                        // 40, range 0.8, display 1600x900 gives 20*0.8 = 16 and 20*1600/900 - (20
                        // - 16) = 31.56, so the view recentres when the X distance exceeds 31.56
                        // or the Y distance exceeds 16.
                        double dDeltaX = Math.Abs(this.m_vdDocument.ActiveLayOut.ViewCenter.x - m_clEquipment.ActualReferencePoint.X);
                        double dDeltaY = Math.Abs(this.m_vdDocument.ActiveLayOut.ViewCenter.y - m_clEquipment.ActualReferencePoint.Y);
                        double dViewRange = this.m_vdDocument.ActiveLayOut.ViewSize * 0.5;
                        double dVisibleX = dViewRange;
                        double dVisibleY = dViewRange;
                        if (this.m_vdDocument.ActiveLayOut.DisplayWidth > this.m_vdDocument.ActiveLayOut.DisplayHeight)
                        {
                            dVisibleX *= this.m_dRangeAutoZoom;
                            dVisibleY *= 
                                ((double)this.m_vdDocument.ActiveLayOut.DisplayWidth / 
                                (double)this.m_vdDocument.ActiveLayOut.DisplayHeight);
                            dVisibleY -= dViewRange - dVisibleX;
                        }
                        else
                        {
                            dVisibleY *= this.m_dRangeAutoZoom;
                            dVisibleX *= 
                                ((double)this.m_vdDocument.ActiveLayOut.DisplayHeight / 
                                (double)this.m_vdDocument.ActiveLayOut.DisplayWidth);
                            dVisibleX -= this.m_vdDocument.ActiveLayOut.ViewSize - dVisibleY;
                        }
                        
                        if ((dDeltaX > dVisibleY) || (dDeltaY > dVisibleX))
                        {
                            gPoint clP = new gPoint(
                                this.m_clEquipment.ActualReferencePoint.X,
                                this.m_clEquipment.ActualReferencePoint.Y,
                                this.m_vdDocument.ActiveLayOut.ViewCenter.z);
                            this.m_vdDocument.ActiveLayOut.ViewCenter = clP;
                        }
                    }

                    // The view offset is reset, so the top view sits at the origin of the view
                    // matrix.
                    this.m_vdDocument.ActiveLayOut.World2ViewMatrix.Offset.
                        SetValue(0, 0, 0);
                }
                else if (eAktView == eView.Top_Forward)
                {
                    // Without auto zoom the forward view is not updated at all.
                    if (!AutoZoomToCenter)return;
                    ClipViewOff(-1);
                    clBasisPunkt = new Point3D(AktBasisPkt_Drehkreuz);
                    // The view axes turn with the heading: X points at 90 - rotation and Y at 180
                    // - rotation, in degrees.
                    Vector clXDir = new Vector(aldenorGeo.Grad2Rad(90 - dParRotation));
                    Vector clYDir = new Vector(aldenorGeo.Grad2Rad(180 - dParRotation));

                    this.m_vdDocument.ActiveLayOut.World2ViewMatrix.Xdir = clXDir;
                    this.m_vdDocument.ActiveLayOut.World2ViewMatrix.Ydir = clYDir;

                    gPoint clP = this.m_vdDocument.ViewCenter;
                    double dViewSize = this.m_vdDocument.ViewSize;
                    // The view centre lies ahead of the base point by half the view size plus the
                    // internal correction minus the user offset.
                    clBasisPunkt.AddOffset2D_RiWklGrad(90 - dParRotation, dViewSize * 0.5 +
                        m_dInternalTopForwardOffsetY - m_dTopForwardOffsetY);
                    gPoint clT = new gPoint(clBasisPunkt.X, clBasisPunkt.Y, clBasisPunkt.Z);
                    gPoint clTranslation = this.m_vdDocument.ActiveLayOut.World2ViewMatrix.Transform(clT);

                    if (this.m_bAutoZoomCenter)
                    {
                        gPoint clI = new gPoint(m_clEquipment.ActualReferencePoint.X,
                        m_clEquipment.ActualReferencePoint.Y, m_clLoeffel.ActualReferencePoint.Z);
                        gPoint clTranslationI = this.m_vdDocument.ActiveLayOut.World2ViewMatrix.Transform(clI);
                        // The vertical screen distance between that centre and the equipment
                        // reference point decides whether the view must slide.
                        dViewSize = clTranslation.y - clTranslationI.y;
                        double dViewRange = this.m_vdDocument.ActiveLayOut.ViewSize * 0.5;
                        double dVisibleX = dViewRange;
                        double dVisibleY = dViewRange;
                        if (this.m_vdDocument.ActiveLayOut.DisplayWidth > this.m_vdDocument.ActiveLayOut.DisplayHeight)
                        {
                            dVisibleX *= this.m_dRangeAutoZoom;
                            dVisibleY *= 
                                ((double)this.m_vdDocument.ActiveLayOut.DisplayWidth / 
                                (double)this.m_vdDocument.ActiveLayOut.DisplayHeight);
                            dVisibleY -= dViewRange - dVisibleX;
                        }
                        else
                        {
                            dVisibleY *= this.m_dRangeAutoZoom;
                            dVisibleX *=
                                ((double)this.m_vdDocument.ActiveLayOut.DisplayHeight /
                                (double)this.m_vdDocument.ActiveLayOut.DisplayWidth);
                            dVisibleX -= this.m_vdDocument.ActiveLayOut.ViewSize - dVisibleY;
                        }

                        if (Math.Abs(dViewSize) > dVisibleX)
                        {
                            // When out of range, the internal offset moves 2 units toward the
                            // equipment and the centre is recomputed, so the view walks in steps
                            // of 2 per frame. ChangeToView resets it to 0 when this view is
                            // entered.
                            this.m_dInternalTopForwardOffsetY -= 2*Math.Sign(dViewSize);
                            clBasisPunkt.Set(AktBasisPkt_Drehkreuz);
                            dViewSize = this.m_vdDocument.ViewSize;
                            clBasisPunkt.AddOffset2D_RiWklGrad(90 - dParRotation, dViewSize * 0.5 +
                                m_dInternalTopForwardOffsetY - m_dTopForwardOffsetY);
                            clT = new gPoint(clBasisPunkt.X, clBasisPunkt.Y, clBasisPunkt.Z);
                            clTranslation = this.m_vdDocument.ActiveLayOut.World2ViewMatrix.Transform(clT);
                        }
                    }
                    this.m_vdDocument.ViewCenter = clTranslation;
                }

                else
                {
                    // Lengthwise turns the view axis by -90 degrees against crosswise; with a
                    // Schwenkausleger the world pivot and its angle are used instead.
                    dRiWkl = aldenorGeo.Angle2Rad(dParRotation, this.UnitAngles);
                    if (eAktView == eView.Lengthwise)
                        dRiWkl -= Math.PI * 0.5;

                    clBasisPunkt = new aldenor.GEO.Point3D(this.AktBasisPkt_Drehkreuz);
                    if (this.m_bMitSchwenkausleger)
                    {
                        clBasisPunkt.Set(m_clSchwenkauslegerAchspunkt);
                        dRiWkl += aldenorGeo.Angle2Rad(this.m_dRotationSchwenkausleger, this.UnitAngles);
                    }

                    clP0.SetValue(clBasisPunkt.X, clBasisPunkt.Y, clBasisPunkt.Z);
                    // P1 lies 10 units along the view direction and P2 10 units straight up, so
                    // the view plane is vertical through the base.
                    clP1.SetValue(
                        clBasisPunkt.X + 10 * Math.Cos(dRiWkl),
                        clBasisPunkt.Y + 10 * Math.Sin(dRiWkl),
                        clBasisPunkt.Z);
                    clP2.SetValue(clBasisPunkt.X, clBasisPunkt.Y, clBasisPunkt.Z + 10);
                    this.m_vdDocument.World2ViewMatrix.SetFrom(clP0, new Vector(clP0, clP1), new Vector(clP0, clP2));

                    // The clip angle is recomputed from the plain rotation: crosswise adds 90
                    // degrees and wraps values above 2π once.
                    dRiWkl = aldenorGeo.Angle2Rad(dParRotation, this.UnitAngles);
                    if (eAktView == eView.Crosswise)
                    {
                        dRiWkl += Math.PI * 0.5;
                        if (dRiWkl > 2 * Math.PI)
                            dRiWkl -= 2 * Math.PI;
                    }

                    if (eAktView == eView.Lengthwise)
                    {
                        // The equipment midpoint is turned into the view axis, so its X offset
                        // from the base is its distance along the view. Example: distance 6 with
                        // front and back clips of 1 gives clip values 7 and -5.
                        aldenor.GEO.Point3D clBucketMidPoint = new aldenor.GEO.Point3D(m_clEquipment.ActualMidPoint);
                        aldenorGeo.Rotate(clBucketMidPoint, clBasisPunkt, -dRiWkl);
                        double dDist = clBucketMidPoint.X - clBasisPunkt.X;
                        ClipView(clBasisPunkt, dRiWkl, dDist + m_dClipDistBucketFront, -(dDist - m_dClipDistBucketBack), -1);
                    }
                    else
                        ClipView(AktBasisPkt_Drehkreuz, dRiWkl, m_dClipDistLeft, m_dClipDistRight, -1);

                }
            }
        }

        public void SetView_MultiView(double dParRotation, int nViewPortID)
        {
            // Same logic as SetView_SingleView, applied to one viewport of the split layout chosen
            // by its ID; that viewport's current view decides the branch.
            gPoint clP0 = new gPoint();
            gPoint clP1 = new gPoint();
            gPoint clP2 = new gPoint();
            double dRiWkl = 0.0;

            eView eCurrentView = this.m_clViewStatus.ViewStatusItem_CurrentView(nViewPortID);

            if (!m_clViewStatus.ViewIsOn(eView.Crosswise))
                m_liSelectedFigures.DeleteOrientationLine(eView.Crosswise);
            if (!m_clViewStatus.ViewIsOn(eView.Lengthwise))
                m_liSelectedFigures.DeleteOrientationLine(eView.Lengthwise);

            if (this.m_vdDocument.RenderMode != this.m_eRenderMode)
                this.m_vdDocument.RenderMode = this.m_eRenderMode;

            if (eCurrentView == eView.Start_3D)
            {
            }
            else
            {
                // The viewport is taken from the split layout by index, so nViewPortID must be a
                // valid entity index there.
                vdLayoutSplit vdMultiView = this.m_clViewStatus.GetMultiViewLayout(this.m_vdDocument);
                vdViewport vdAktViewPort = (vdViewport)vdMultiView.Entities[nViewPortID];
                aldenor.GEO.Point3D clBasisPunkt;
                if (eCurrentView == eView.Top)
                {
                    ClipViewOff(nViewPortID);
                    
                    if (this.m_bAutoZoomCenter)                    
                    {
                        double dDeltaX = Math.Abs(vdAktViewPort.ViewCenter.x - m_clEquipment.ActualReferencePoint.X);
                        double dDeltaY = Math.Abs(vdAktViewPort.ViewCenter.y - m_clEquipment.ActualReferencePoint.Y);
                        double dViewRange = vdAktViewPort.ViewSize * 0.5;
                        double dVisibleX = dViewRange;
                        double dVisibleY = dViewRange;
                        if (vdAktViewPort.DisplayWidth > vdAktViewPort.DisplayHeight)
                        {
                            dVisibleX *= this.m_dRangeAutoZoom;
                            dVisibleY *=
                                (double)vdAktViewPort.DisplayWidth /
                                (double)vdAktViewPort.DisplayHeight;
                            dVisibleY -= dViewRange - dVisibleX;
                        }
                        else
                        {
                            // In a portrait viewport the visible half-extents are scaled by
                            // width/height times the range for Y, and by the range alone for X.
                            dVisibleY *= (double)vdAktViewPort.DisplayWidth / (double)vdAktViewPort.DisplayHeight * this.m_dRangeAutoZoom;
                            dVisibleX *= this.m_dRangeAutoZoom;
                        }
                        
                        if ((dDeltaX > dVisibleY) || (dDeltaY > dVisibleX))
                        {
                            gPoint clP = new gPoint(
                                this.m_clEquipment.ActualReferencePoint.X,
                                this.m_clEquipment.ActualReferencePoint.Y,
                                vdMultiView.ActiveViewPort.ViewCenter.z);
                            vdAktViewPort.ViewCenter = clP;
                        }
                    }
                    vdAktViewPort.World2ViewMatrix.Offset.
                        SetValue(0, 0, 0);
                    // The top viewport also resets its view matrix to identity, so a previous
                    // forward or side orientation is cleared.
                    vdAktViewPort.World2ViewMatrix.IdentityMatrix();
                }
                else if (eCurrentView == eView.Top_Forward)
                {
                    if (!AutoZoomToCenter)
                        return;
                    ClipViewOff(nViewPortID);
                    clBasisPunkt = new Point3D(AktBasisPkt_Drehkreuz);
                    Vector clXDir = new Vector(aldenorGeo.Grad2Rad(90 - dParRotation));
                    Vector clYDir = new Vector(aldenorGeo.Grad2Rad(180 - dParRotation));

                    vdAktViewPort.World2ViewMatrix.Xdir = clXDir;
                    vdAktViewPort.World2ViewMatrix.Ydir = clYDir;

                    gPoint clAktViewCenter = vdAktViewPort.ViewCenter;
                    double dActViewSize = vdAktViewPort.ViewSize;
                    clBasisPunkt.AddOffset2D_RiWklGrad(90 - dParRotation, dActViewSize * 0.5 + 
                        m_dInternalTopForwardOffsetY - m_dTopForwardOffsetY);
                    gPoint clT = new gPoint(clBasisPunkt.X, clBasisPunkt.Y, clBasisPunkt.Z);
                    gPoint clTranslation = vdAktViewPort.World2ViewMatrix.Transform(clT);

                    if (this.m_bAutoZoomCenter)
                    {
                        gPoint clI = new gPoint(m_clEquipment.ActualReferencePoint.X,
                        m_clEquipment.ActualReferencePoint.Y, 
                        m_clEquipment.ActualReferencePoint.Z);
                        gPoint clTranslationI = vdAktViewPort.World2ViewMatrix.Transform(clI);
                        dActViewSize = clTranslation.y - clTranslationI.y;
                        double dViewRange = vdAktViewPort.ViewSize * 0.5;
                        double dVisibleX = dViewRange;
                        double dVisibleY = dViewRange;
                        if (vdAktViewPort.DisplayWidth > vdAktViewPort.DisplayHeight)
                        {
                            dVisibleX *= this.m_dRangeAutoZoom;
                            dVisibleY *= 
                                ((double)vdAktViewPort.DisplayWidth / 
                                (double)vdAktViewPort.DisplayHeight);
                            dVisibleY -= dViewRange - dVisibleX;
                        }
                        else
                        {
                            dVisibleY *= 
                                ((double)vdAktViewPort.DisplayWidth / 
                                (double)vdAktViewPort.DisplayHeight * this.m_dRangeAutoZoom);
                            dVisibleX *= this.m_dRangeAutoZoom;
                        }

                        // The same 2-unit stepping as the single view, using this viewport's size.
                        if (Math.Abs(dActViewSize) > dVisibleX)
                        {
                            this.m_dInternalTopForwardOffsetY -= 2 * Math.Sign(dActViewSize);
                            clBasisPunkt.Set(AktBasisPkt_Drehkreuz);
                            dActViewSize = vdAktViewPort.ViewSize;
                            clBasisPunkt.AddOffset2D_RiWklGrad(90 - dParRotation, dActViewSize * 0.5 +
                                m_dInternalTopForwardOffsetY - m_dTopForwardOffsetY);
                            clT = new gPoint(clBasisPunkt.X, clBasisPunkt.Y, clBasisPunkt.Z);
                            clTranslation = vdAktViewPort.World2ViewMatrix.Transform(clT);
                        }
                    }
                    vdAktViewPort.ViewCenter = clTranslation;
                }

                else
                {
                    dRiWkl = aldenorGeo.Angle2Rad(dParRotation, this.UnitAngles);
                    if (eCurrentView == eView.Lengthwise)
                        dRiWkl -= Math.PI * 0.5;

                    clBasisPunkt = new aldenor.GEO.Point3D(this.AktBasisPkt_Drehkreuz);
                    if (this.m_bMitSchwenkausleger)
                    {
                        clBasisPunkt.Set(m_clSchwenkauslegerAchspunkt);
                        dRiWkl += aldenorGeo.Angle2Rad(this.m_dRotationSchwenkausleger, this.UnitAngles);
                    }

                    clP0.SetValue(clBasisPunkt.X, clBasisPunkt.Y, clBasisPunkt.Z);
                    clP1.SetValue(
                        clBasisPunkt.X + 10 * Math.Cos(dRiWkl),
                        clBasisPunkt.Y + 10 * Math.Sin(dRiWkl),
                        clBasisPunkt.Z);
                    clP2.SetValue(clBasisPunkt.X, clBasisPunkt.Y, clBasisPunkt.Z + 10);
                    vdAktViewPort.World2ViewMatrix.SetFrom(clP0, new Vector(clP0, clP1), new Vector(clP0, clP2));

                    dRiWkl = aldenorGeo.Angle2Rad(dParRotation, this.UnitAngles);
                    if (eCurrentView == eView.Crosswise)
                    {
                        dRiWkl += Math.PI * 0.5;
                        if (dRiWkl > 2 * Math.PI)
                            dRiWkl -= 2 * Math.PI;
                    }

                    if (eCurrentView == eView.Lengthwise)
                    {
                        aldenor.GEO.Point3D clBucketMidPoint = new aldenor.GEO.Point3D(m_clEquipment.ActualMidPoint);
                        aldenorGeo.Rotate(clBucketMidPoint, clBasisPunkt, -dRiWkl);
                        double dDist = clBucketMidPoint.X - clBasisPunkt.X;
                        ClipView(clBasisPunkt, dRiWkl, dDist + m_dClipDistBucketFront, -(dDist - m_dClipDistBucketBack), nViewPortID);
                    }
                    else
                        ClipView(AktBasisPkt_Drehkreuz, dRiWkl, m_dClipDistLeft, m_dClipDistRight, nViewPortID);
                }
            }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="dParRotation"></param>
        /// <param name="eAktView"></param>
        public override void SetView(double dParRotation, eView eAktView)
        {
            // A split layout updates every view index up to m_nCountViews; otherwise only the
            // single view is updated.
            if (this.m_vdDocument.ActiveLayOut is vdLayoutSplit)
            {
                for (int i = 0; i < m_clViewStatus.m_nCountViews; i++)
                    SetView_MultiView(dParRotation, i);
            }
            else
            {
                SetView_SingleView(dParRotation, eAktView);
            }


            // Layer visibility is refreshed for all views before the redraw.
            m_clViewStatus.UpdateLayerStatusOfAllViews(m_vdDocument, eAktView);

            m_vdDocument.Redraw(true);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="_eNewView"></param>
        /// <param name="nCurrentViewPortID"></param>
        /// <param name="dRotation"></param>
        /// <param name="clOldView"></param>
        /// <param name="bDGM_On"></param>
        /// <returns></returns>
        public override eView ChangeToView(eView _eNewView, int nCurrentViewPortID, double dRotation, CL_VdView clOldView, bool bDGM_On)
        {
            // The result starts as the requested view, so if the base call throws, the requested
            // view is still recorded as current.
            eView eNewView = _eNewView;
            try
            {
                eNewView = ChangeToView(_eNewView, nCurrentViewPortID, AktBasisPkt_Drehkreuz, dRotation, clOldView, bDGM_On);
                // Entering the forward top view restarts its stepping correction.
                if (_eNewView == eView.Top_Forward)
                    this.m_dInternalTopForwardOffsetY = 0;
                DrawSchnitt(dRotation, _eNewView);

                this.m_vdDocument.Redraw(true);
            }
            catch
            {
            }
            this.m_eAktView = eNewView;
            return eNewView;
        }

        public override void InitializeInternalLayerStatusToViews()
        {
            // On top of the base states: the GalvoNix, Equipment and Bucket2 layers show in all
            // five views, the BaseUnit layer is hidden only lengthwise, and the Bucket3 layer
            // shows only lengthwise.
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

            FreezeLayer(m_vdDocument, eView.Top, ePilotLayer.GalvoNix_Bucket3, true);
            FreezeLayer(m_vdDocument, eView.Start_3D, ePilotLayer.GalvoNix_Bucket3, true);
            FreezeLayer(m_vdDocument, eView.Top_Forward, ePilotLayer.GalvoNix_Bucket3, true);
            FreezeLayer(m_vdDocument, eView.Crosswise, ePilotLayer.GalvoNix_Bucket3, true);
            FreezeLayer(m_vdDocument, eView.Lengthwise, ePilotLayer.GalvoNix_Bucket3, false);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="eNewView"></param>
        public override void ZoomCenter3D(eView eNewView)
        {
            // Only the 3D start view is zoomed, centred on the base point.
            if (eNewView != eView.Start_3D)
                return;
            ZoomCenter3D(eNewView, this.AktBasisPkt_Drehkreuz);
        }
        /// <summary>
        /// Fügt einem Messpunkt Nr. usw. ein
        /// </summary>
        /// <param name="csFilename"></param>
        /// <param name="dScale"></param>
        /// <param name="csLayer"></param>
        /// <returns></returns>
        public aldenor.GEO.Point3D InsertPoint(string csFilename, double dScale, string csLayer)
        {
            // Measured points are taken at the active equipment's reference point.
            return InsertPoint(csFilename, this.m_clEquipment.ActualReferencePoint, dScale, csLayer);
        }
        /// <summary>
        /// Fügt einem Messpunkt Nr. usw. ein
        /// </summary>
        /// <returns></returns>
        public override Point3D AddPointToLine()
        {
            return AddPointToLine(this.m_clEquipment.ActualReferencePoint);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="strFileName"></param>
        /// <returns></returns>
        public bool SerializeXML(string strFileName)
        {
            // Returns false for a null or empty name and on any failure; exceptions are logged,
            // not thrown.
            bool bRetVal = false;

            if (string.IsNullOrEmpty(strFileName))
            {
                return bRetVal;
            }
            System.IO.TextWriter w = null;
            try
            {
                w = new System.IO.StreamWriter(strFileName);
                // Only public read-write properties without XmlIgnore are written; internal fields
                // and view state are not stored.
                System.Xml.Serialization.XmlSerializer s = new System.Xml.Serialization.XmlSerializer(typeof(Cl_Excavator));
                s.Serialize(w, this);
                bRetVal = true;

            }
            catch (Exception e)
            {
                string strMelung = e.Message;
                if (null != e.InnerException)
                {
                    strMelung = strMelung + "\n" + e.InnerException.Message;
                }
                obmeno.Util.Logger.writeToLogFile("ExcavatorLib: Exception in Cl_Bagger.SerializeXML : " + strMelung);
            }
            finally
            {
                // The writer is closed in every case, including after a failed serialization.
                if (w != null)
                    w.Close();
            }
            return bRetVal;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="strFileName"></param>
        /// <returns></returns>
        public static Cl_Excavator DeserializeXML(string strFileName)
        {
            // Returns null for a null or empty name and on any failure. XmlSerializer first runs
            // the parameterless constructor, so values missing from the file keep the Initialize
            // defaults.
            Cl_Excavator clRetVal = null;

            if (String.IsNullOrEmpty(strFileName))
            {
                clRetVal = null;
                return clRetVal;
            }

            try
            {
                System.Xml.Serialization.XmlSerializer s = new System.Xml.Serialization.XmlSerializer(typeof(Cl_Excavator));
                System.IO.FileStream f = new System.IO.FileStream(strFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);

                try
                {
                    clRetVal = (Cl_Excavator)s.Deserialize(f);
                    f.Close();
                    // Calibrations are not stored ready to use, so they are recalculated for each
                    // boom in use and for both Stiel calibrations.
                    if (clRetVal.m_nCountAusleger > 0)
                    {
                        clRetVal.Ausleger1.m_clWklCalibration.Calculate();
                        if (clRetVal.m_nCountAusleger >= 2)
                        {
                            clRetVal.Ausleger2.m_clWklCalibration.Calculate();
                            if (clRetVal.m_nCountAusleger >= 3)
                            {
                                clRetVal.Ausleger3.m_clWklCalibration.Calculate();
                            }
                        }
                    }
                    clRetVal.m_clStiel.m_clWklCalibration.Calculate();
                    clRetVal.m_clStiel.m_clWklCalibration2.Calculate();
                    // Bucket calibration is run only for a bucket, passing quick-hitch and
                    // tilt-rotator dimensions only when those are fitted.
                    if (clRetVal.m_eEquipmentType == eEquipmentType.Bucket)
                        clRetVal.m_clStiel.BucketCalibration(clRetVal.m_clLoeffel,
                            clRetVal.m_clLoeffel.WithQuickHitch ? clRetVal.m_clLoeffel.m_clQuickHitch.m_clDimensions : null,
                            clRetVal.m_clLoeffel.WithTiltrotator ? clRetVal.m_clLoeffel.m_clTiltRotator.m_clDimensions : null);

                    return clRetVal;
                }
                catch (Exception exSerializeError)
                {
                    // A deserialization error logs the whole inner-exception chain, closes the
                    // stream and returns null.
                    obmeno.Util.Logger.writeToLogFile("ExcavatorLib: Inner Exception in Cl_Bagger-Deserialisierung \r\n" + exSerializeError.Message);
                    for (Exception ex = exSerializeError.InnerException; ex != null; ex = ex.InnerException)
                    {
                        obmeno.Util.Logger.writeToLogFile("ExcavatorLib: " + ex.Message);
                    }
                    if (f != null)
                        f.Close();
                    clRetVal = null;
                    return clRetVal;
                }
            }
            catch (Exception exError)
            {
                // Failures opening the file land here and are logged the same way.
                obmeno.Util.Logger.writeToLogFile("ExcavatorLib: Outer Exception in Cl_Bagger-Deserialisierung \r\n" + exError.Message);
                for (Exception ex = exError.InnerException; ex != null; ex = ex.InnerException)
                {
                    obmeno.Util.Logger.writeToLogFile("ExcavatorLib: " + ex.Message);
                }
                clRetVal = null;
                return clRetVal;
            }
        }

    }
}
