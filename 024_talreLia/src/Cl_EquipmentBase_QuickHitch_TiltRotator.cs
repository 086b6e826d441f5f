/*
 * Models excavator attachments and a few helper types. A base class holds a quick hitch, a tilt
 * rotator, a tilt calibration, the raw equipment readings and the normalized angles. The free
 * equipment builds a chain of points from the stick's pin G through the hitch and, if present, the
 * rotator. It then turns that chain and draws one block per configured part. SetPosition should
 * run before Update, because Update inserts the equipment block at the pin-relative point that
 * SetPosition last set. The file also holds a pontoon that tracks position and heading unless
 * anchored, boom lengths, a trace wrapper, a plane-to-angles transformation and a viewport item.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Serialization;
using aldenor.GEO;
using aldenor.VDRAW;
using VectorDraw.Professional.vdFigures;

// GalroRio (007) fills the transform points and boom lengths of talreLia's classes
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("GalroRio")]

namespace talreLia
{
    /// <summary>
    /// Equipment on the stick that may sit on a quick hitch and a tilt rotator: holds both, the
    /// raw equipment readings and the normalized rotation/tilt that drawing and positions use.
    /// </summary>
    public class Cl_EquipmentBase_QuickHitch_TiltRotator : Cl_EquipmentBase
    {
        /// <summary>
        /// The hitch and rotator objects are created even when the dimensions say the part is
        /// absent. Delete_Me calls both without a null check, so the setters must not be given
        /// null.
        /// </summary>
        internal Cl_QuickHitch m_clQuickHitch = new Cl_QuickHitch();
        internal Cl_TiltRotator m_clTiltRotator = new Cl_TiltRotator();
        /// <summary>
        /// Calibration that turns the raw Y reading into the tilt used for the corner points;
        /// SetPosition applies it only with a tilt rotator or tilting equipment.
        /// </summary>
        internal Cl_AngleCalibrationContainer m_clTiltCalibration = new Cl_AngleCalibrationContainer();
        internal bool m_bTiltNormalizeNull = true;

        /// <summary>
        /// Raw readings of the last SetPosition in both units; the degree value is always derived
        /// from the radian value by ×180/π, so the two agree.
        /// </summary>
        internal double m_dEquipmentMeasured_X_Degree, m_dEquipmentMeasured_X_Rad;
        internal double m_dEquipmentMeasured_Y_Degree, m_dEquipmentMeasured_Y_Rad;
        internal double m_dTiltRotation_Degree, m_dTiltRotation_Rad;
        /// <summary>
        /// Swing of the whole chain about pin G, taken from the stick's calibration, in both units.
        /// </summary>
        internal double m_dNormalizedRotationPos1_Rad, m_dNormalizedRotationPos1_Degree;
        internal double m_dNormalizedRotationPos1_RadLast, m_dNormalizedRotationPos1_DegreeLast;
        /// <summary>
        /// Calibrated Y tilt; SetPosition refreshes it only for a tilt rotator or tilting
        /// equipment, otherwise it keeps the value from an earlier call.
        /// </summary>
        internal double m_dNeigung_Y_NormNull_Rad, m_dNeigung_Y_NormNull_Degree;
        internal double m_dRotationNeigungLast_Degree;

        internal Color m_clEquipmentCurrentColor = Color.Black;
        internal int m_nTransparency = 0;
        internal eView m_eAktView = eView.Start_3D;
        /// <summary>
        /// May stay null; Cl_FreeEquipment.Update checks it before reading MultiViewIsOn.
        /// </summary>
        internal CL_ViewStatus m_clViewStatus = null;
        internal string m_csBlockTiltRotator1 = string.Empty;
        internal string m_csBlockTiltRotator2 = string.Empty;
        internal string m_csLayerExcavator = "GalvoNix_1";

        public Cl_QuickHitch QuickHitch { get { return m_clQuickHitch; } set { m_clQuickHitch = value; } }
        public Cl_TiltRotator TiltRotator { get { return m_clTiltRotator; } set { m_clTiltRotator = value; } }
        public Cl_AngleCalibrationContainer TiltCalibration { get { return m_clTiltCalibration; } set { m_clTiltCalibration = value; } }
        public bool TiltNormalizeNull { get { return m_bTiltNormalizeNull; } set { m_bTiltNormalizeNull = value; } }

        /// <summary>
        /// The base version only stores the drawing parameters. Overrides call it first so that the
        /// blocks they insert use the new colour, transparency and view.
        /// </summary>
        internal virtual void Update(Color clCurrentColor, int nTransparency, eView eAktView, CL_ViewStatus clViewStatus)
        {
            m_clEquipmentCurrentColor = clCurrentColor;
            m_nTransparency = nTransparency;
            m_eAktView = eAktView;
            m_clViewStatus = clViewStatus;
        }
        /// <summary>
        /// Erases and empties both entity collections, skipping any not yet created, and drops the
        /// first equipment handle. The collection objects are kept, so later inserts can reuse
        /// them.
        /// </summary>
        internal virtual void Delete_DrawingItems()
        {
            foreach (var clEnts in new[] { m_vdEnts_Equipment0, m_vdEnts_Equipment1 })
                if (clEnts != null) { clEnts.EraseAll(); clEnts.RemoveAll(); }
            m_vdHDL_Equipment0 = null;
        }
        /// <summary>
        /// Clears the drawings of the hitch, the rotator and this equipment, whether or not the
        /// parts are configured.
        /// </summary>
        internal virtual void Delete_Me()
        {
            m_clQuickHitch.Delete_DrawingItems();
            m_clTiltRotator.Delete_DrawingItems();
            Delete_DrawingItems();
        }
    }

    /// <summary>
    /// Free equipment (cube, cylinder, ...) on quick hitch (and tilt rotator): hangs at the end of
    /// the quick-hitch/tilt-rotator chain, swung by its own X sensor like a bucket of version 2.
    /// </summary>
    public class Cl_FreeEquipment : Cl_EquipmentBase_QuickHitch_TiltRotator
    {
        /// <summary>
        /// Decides which parts exist and gives the width and Length_GJ used for the corner points
        /// and the block scale.
        /// </summary>
        internal Cl_BucketDimensions m_clDimensions = new Cl_BucketDimensions();
        /// <summary>
        /// Rect block is drawn in a lengthwise single view, the other block otherwise; the hitch
        /// draws with the Wechsler block.
        /// </summary>
        internal string m_csBlockEquipment = string.Empty, m_csBlockEquipmentWechsler = string.Empty, m_csBlockEquipmentRect = string.Empty;
        internal string m_csLayerEquipment = "GalvoNix_2", m_csLayerEquipment2 = "GalvoNix_2A", m_csLayerEquipment3 = "GalvoNix_2B";

        public Cl_FreeEquipment() { m_eEquipmentType = eEquipmentType.Cube; }
        public Cl_BucketDimensions Dimensions { get { return m_clDimensions; } set { m_clDimensions = value; } }
        /// <summary>
        /// All three flags read the current dimensions, so replacing Dimensions changes them at
        /// once.
        /// </summary>
        public override bool IsTilting { get { return m_clDimensions.IsTilting; } }
        public override bool WithQuickHitch { get { return m_clDimensions.WithQuickHitch; } }
        public override bool WithTiltrotator { get { return m_clDimensions.WithTiltrotator; } }

        /// <summary>
        /// Builds the chain unturned from the stick end and the fixed part offsets. It puts the
        /// four positions at the chain end and optionally turns the corners about Z and X at
        /// position 2. It then swings every world point about pin G. The _0 copies keep the same
        /// chain relative to a pin at the origin and are never turned.
        /// </summary>
        internal void SetPosition(Cl_Boom clStiel, double dStielNeigungX, double dOberwagenNeigung_Y, double dNeigungX, double dNeigungY, double dRotation, eAldenorUnitAngle eUnit)
        {
            // Example: dNeigungX 90 with eUnit Degree gives π/2 rad, and the degree field becomes
            // 90 again.
            m_dEquipmentMeasured_X_Rad = aldenorGeo.Angle2Rad(dNeigungX, eUnit);
            m_dEquipmentMeasured_Y_Rad = aldenorGeo.Angle2Rad(dNeigungY, eUnit);
            m_dTiltRotation_Rad = aldenorGeo.Angle2Rad(dRotation, eUnit);
            m_dEquipmentMeasured_X_Degree = m_dEquipmentMeasured_X_Rad * 180 / Math.PI;
            m_dEquipmentMeasured_Y_Degree = m_dEquipmentMeasured_Y_Rad * 180 / Math.PI;
            m_dTiltRotation_Degree = m_dTiltRotation_Rad * 180 / Math.PI;

            // swing of the chain about pin G: the equipment sensor reads the angle against the horizon
            double dSwingRad = -clStiel.WinkelCalibration2.NormalizedAngleRad(dNeigungX, eUnit);
            m_dNormalizedRotationPos1_Rad = dSwingRad;
            m_dNormalizedRotationPos1_Degree = dSwingRad * 180 / Math.PI;

            // G is the stick end and GS is G plus the hitch offset. Example: G (10,0,5) and offset
            // (0,0,−0.4) give GS (10,0,4.6).
            m_clQuickHitch.m_clPoint_G.Set(clStiel.m_clPosition2);
            m_clQuickHitch.m_clPoint_GS.Set(clStiel.m_clPosition2);
            m_clQuickHitch.m_clPoint_GS.Add(m_clQuickHitch.m_clDimensions.m_clOffset_G_GS);
            // Origin-based copies: the same offsets with G at (0,0,0), used later as the insert
            // point of the equipment block.
            m_clQuickHitch.m_clPoint_G_0.Set(0, 0, 0);
            m_clQuickHitch.m_clPoint_GS_0.Set(m_clQuickHitch.m_clDimensions.m_clOffset_G_GS);
            // The rotator's GS takes over the hitch's GS, both world and origin-based, so the
            // rotator starts where the hitch ends.
            foreach (Point3D[] clPair in new[] { new[] { m_clTiltRotator.m_clPoint_GS, m_clQuickHitch.m_clPoint_GS }, new[] { m_clTiltRotator.m_clPoint_GS_0, m_clQuickHitch.m_clPoint_GS_0 } })
                clPair[0].Set(clPair[1]);
            // GRP and GTR are GS plus the rotator's fixed offsets; they are computed even when no
            // rotator is configured.
            m_clTiltRotator.m_clPoint_GRP.Set(m_clTiltRotator.m_clPoint_GS); m_clTiltRotator.m_clPoint_GRP.Add(m_clTiltRotator.m_clDimensions.m_clOffset_GS_GRP);
            m_clTiltRotator.m_clPoint_GTR.Set(m_clTiltRotator.m_clPoint_GS); m_clTiltRotator.m_clPoint_GTR.Add(m_clTiltRotator.m_clDimensions.m_clOffset_GS_GTR);
            m_clTiltRotator.m_clPoint_GRP_0.Set(m_clTiltRotator.m_clPoint_GS_0); m_clTiltRotator.m_clPoint_GRP_0.Add(m_clTiltRotator.m_clDimensions.m_clOffset_GS_GRP);
            m_clTiltRotator.m_clPoint_GTR_0.Set(m_clTiltRotator.m_clPoint_GS_0); m_clTiltRotator.m_clPoint_GTR_0.Add(m_clTiltRotator.m_clDimensions.m_clOffset_GS_GTR);

            // Chain end: GTR with a tilt rotator, the hitch's GS without one. Positions 1 and 2
            // both sit there.
            Point3D clEnd = m_clDimensions.m_bWithTiltrotator ? m_clTiltRotator.m_clPoint_GTR : m_clQuickHitch.m_clPoint_GS;
            m_clPosition1.Set(clEnd);
            m_clPosition2.Set(clEnd);
            m_clPosition1_0.Set(m_clDimensions.m_bWithTiltrotator ? m_clTiltRotator.m_clPoint_GTR_0 : m_clQuickHitch.m_clPoint_GS_0);
            m_clPosition2_0.Set(m_clPosition1_0);
            // Corners hang Length_GJ below the end, half the width to either side. Example: end
            // (10,0,4), width 1.2 and GJ 0.8 give (10,−0.6,3.2) and (10,0.6,3.2).
            m_clPosition3.Set(clEnd.X, clEnd.Y - m_clDimensions.m_dBreite * 0.5, clEnd.Z - m_clDimensions.Length_GJ);
            m_clPosition4.Set(clEnd.X, clEnd.Y + m_clDimensions.m_dBreite * 0.5, clEnd.Z - m_clDimensions.Length_GJ);
            // Without rotator or tilting, the corners stay straight below the chain end before the
            // swing.
            if (m_clDimensions.m_bWithTiltrotator || m_clDimensions.m_bIsTilting)
            {
                m_dNeigung_Y_NormNull_Rad = m_clTiltCalibration.NormalizedAngleRad(m_dEquipmentMeasured_Y_Rad, eAldenorUnitAngle.Rad);
                m_dNeigung_Y_NormNull_Degree = m_dNeigung_Y_NormNull_Rad * 180 / Math.PI;
                // Rotation about Z is skipped only when it is exactly zero. It comes before the X
                // tilt, and swapping the two would move the corners differently.
                if (m_dTiltRotation_Rad != 0)
                    foreach (Point3D clP in new[] { m_clPosition3, m_clPosition4 }) clP.Rotation_Z_Axis(m_clPosition2, m_dTiltRotation_Rad);
                foreach (Point3D clP in new[] { m_clPosition3, m_clPosition4 }) clP.Rotation_X_Axis(m_clPosition2, m_dNeigung_Y_NormNull_Rad);
            }
            // Last step: every world point of the chain and all four positions swing about G. G is
            // the centre and stays put, and the _0 points stay unturned.
            foreach (Point3D clP in new[] { m_clQuickHitch.m_clPoint_GS, m_clTiltRotator.m_clPoint_GS, m_clTiltRotator.m_clPoint_GRP, m_clTiltRotator.m_clPoint_GTR, m_clPosition1, m_clPosition2, m_clPosition3, m_clPosition4 })
                clP.Rotation_Y_Axis(m_clQuickHitch.m_clPoint_G, dSwingRad);
        }

        /// <summary>
        /// Stores the parameters and erases all earlier drawings. Without a document it stops
        /// there. Otherwise it inserts the hitch and rotator blocks if configured, then the
        /// equipment block scaled Length_GJ × width × Length_GJ.
        /// </summary>
        internal override void Update(Color clCurrentColor, int nTransparency, eView eAktView, CL_ViewStatus clViewStatus)
        {
            base.Update(clCurrentColor, nTransparency, eAktView, clViewStatus);
            Delete_Me();
            if (m_vdDocument == null) return;
            if (m_clDimensions.m_bWithQuickHitch)
                m_clQuickHitch.Insert(m_vdDocument, m_clQuickHitch.m_clDimensions, m_csBlockEquipmentWechsler, m_csLayerEquipment, m_nTransparency);
            if (m_clDimensions.m_bWithTiltrotator)
                m_clTiltRotator.Insert(m_vdDocument, m_clTiltRotator.m_clDimensions, m_csBlockTiltRotator1, m_csBlockTiltRotator2, m_csLayerEquipment, m_nTransparency);
            // The Rect block is used only in a lengthwise view with a known status and multi-view
            // off; every other case, a null status included, uses the normal block.
            string csBlock = m_eAktView == eView.Lengthwise && m_clViewStatus != null && !m_clViewStatus.MultiViewIsOn ? m_csBlockEquipmentRect : m_csBlockEquipment;
            var hdl = CL_aldenorVDRAW.BlockInsert_HDL(m_vdDocument, csBlock, m_clPosition1_0, m_clDimensions.Length_GJ, m_clDimensions.m_dBreite, m_clDimensions.Length_GJ, 0, m_csLayerEquipment, null);
            // If the handle does not resolve to an insert, nothing is coloured or recorded for
            // later erasing.
            var ins = (vdInsert)m_vdDocument.FindFromHandle(hdl, typeof(vdInsert));
            if (ins == null) return;
            ins.PenColor.FromSystemColor(m_clEquipmentCurrentColor);
            ins.Update();
            // Created on first use; recording the insert here is what lets the next
            // Delete_DrawingItems erase it.
            if (m_vdEnts_Equipment1 == null) m_vdEnts_Equipment1 = new VectorDraw.Professional.vdCollections.vdEntities();
            m_vdEnts_Equipment1.AddItem(ins);
        }
    }

    /// <summary>
    /// A pontoon the excavator stands on: follows the slewing-ring point and heading; Status tells
    /// whether it is anchored or moving.
    /// </summary>
    public class Cl_Pram
    {
        public ePramStatus Status { get; set; } = ePramStatus.Undefinied;
        public Point3D Position { get; set; } = new Point3D();
        public double Richtung { get; set; }
        [XmlIgnore] public eView AktView { get; private set; }

        /// <summary>
        /// While anchored, updates are ignored, so position and heading stay at their last values.
        /// Position.Set writes into the existing point object.
        /// </summary>
        public void DataChanged(Point3D clPoint, double dRichtung)
        {
            if (Status == ePramStatus.Anchored) return;
            Position.Set(clPoint);
            Richtung = dRichtung;
        }
        /// <summary>
        /// Only records the view; nothing is drawn here.
        /// </summary>
        public void Draw(eView eAktView) { AktView = eAktView; }
        /// <summary>
        /// Resets Status to Undefinied, which also lets DataChanged move the pontoon again;
        /// position and heading are kept.
        /// </summary>
        public void Delete_Pram() { Status = ePramStatus.Undefinied; }
        /// <summary>
        /// Copies status, heading and a new position point, so moving the clone leaves the original
        /// alone; AktView keeps its default.
        /// </summary>
        public Cl_Pram Clone() { return new Cl_Pram { Status = Status, Position = new Point3D(Position), Richtung = Richtung }; }
    }

    /// <summary>Lengths of one boom or stick (pin D to F/G and the bucket link points).</summary>
    public class Cl_BoomDimensions
    {
        internal double m_dLength, m_dLength_DF, m_dLength_DG, m_dLength_FH;
        internal double m_dWinkel_BGD_Beta3_Degree;
        public double Length { get { return m_dLength; } set { m_dLength = value; } }
        public double Length_DF { get { return m_dLength_DF; } set { m_dLength_DF = value; } }
        public double Length_DG { get { return m_dLength_DG; } set { m_dLength_DG = value; } }
        public double Length_FH { get { return m_dLength_FH; } set { m_dLength_FH = value; } }
        /// <summary>
        /// Read-only and not serialized; CopyTo does not carry it, while Clone does.
        /// </summary>
        [XmlIgnore] public double Winkel_BGD_Beta3_Degree { get { return m_dWinkel_BGD_Beta3_Degree; } }
        public Cl_BoomDimensions Clone() { return (Cl_BoomDimensions)MemberwiseClone(); }
        /// <summary>
        /// Copies the four lengths only, not the angle.
        /// </summary>
        public void CopyTo(Cl_BoomDimensions clTo) { clTo.m_dLength = m_dLength; clTo.m_dLength_DF = m_dLength_DF; clTo.m_dLength_DG = m_dLength_DG; clTo.m_dLength_FH = m_dLength_FH; }
    }

    /// <summary>Trace output of the library, written to the maker's log file.</summary>
    public static class Cl_Trace
    {
        /// <summary>
        /// Passes the text unchanged to the logger.
        /// </summary>
        public static void Trace(string csText) { obmeno.Util.Logger.writeToLogFile(csText); }
    }

    /// <summary>
    /// 3D transformation of the upper carriage: point pairs and, from the tilted plane (origin,
    /// axes U/V, normal), the rotation angles about X and Y in degrees (0..360) that turn it back.
    /// </summary>
    public class aldenorTransformation
    {
        /// <summary>
        /// Set_3D neither fills nor reads this list.
        /// </summary>
        public List<aldenorPointTransform> m_liPoints = new List<aldenorPointTransform>();
        public double m_dRotationsWinkel_X, m_dRotationsWinkel_Y, m_dMassstab = 1.0;
        public Point3D m_clTranslation = new Point3D();

        /// <summary>
        /// Returns ERR_NoTransData and changes nothing if the origin, U or V is null. The X angle
        /// comes from V's Z/Y slope (negated) and the Y angle from U's Z/X slope. Example: V (0,
        /// 0.995, 0.0998) gives −5.73°, wrapped to 354.27°.
        /// </summary>
        public aldenorTransResult Set_3D(Point3D clR0, double dMassstab, Point3D clU, Point3D clV, Point3D clNormal)
        {
            if (clR0 == null || clU == null || clV == null) return aldenorTransResult.ERR_NoTransData;
            m_clTranslation.Set(clR0);
            m_dMassstab = dMassstab;
            m_dRotationsWinkel_X = Wrap(-Math.Atan2(clV.Z, clV.Y) * 180 / Math.PI);
            m_dRotationsWinkel_Y = Wrap(Math.Atan2(clU.Z, clU.X) * 180 / Math.PI);
            return aldenorTransResult.OK;
        }
        /// <summary>
        /// C# % keeps the sign of the dividend, hence the +360. Examples: −30 becomes 330, 370
        /// becomes 10.
        /// </summary>
        static double Wrap(double d) { d %= 360; return d < 0 ? d + 360 : d; }
    }

    /// <summary>Which view a viewport of the split layout shows.</summary>
    public class CL_ViewStatusItem
    {
        /// <summary>
        /// Identifier of the viewport this item belongs to.
        /// </summary>
        public int m_nViewPortID;
        public eView m_eAktView = eView.Start_3D;
        public CL_ViewStatusItem(int nViewPortID) { m_nViewPortID = nViewPortID; }
    }
}
