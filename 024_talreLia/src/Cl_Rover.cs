/*
 * Treats a rover pole as the machine. DataChanged stores the antenna position and derives the pole
 * foot by subtracting the pole height. Every reference-point query, the height to the terrain
 * model and the distance to the selected figure then use that foot. Initialize_VD supplies the
 * document and block name. Without a document, positions still update, but nothing is drawn.
 */
using System.Drawing;
using aldenor.DGM_VD;
using aldenor.GEO;
using aldenor.VDRAW;
using VectorDraw.Professional.vdObjects;

namespace talreLia
{
    /// <summary>
    /// GNSS rover pole used as the "machine": the measured antenna position minus the pole
    /// height (BasePntHoehe) is the reference point for guidance and digitising.
    /// </summary>
    public class Cl_Rover : CL_BaseMachine
    {
        /// <summary>
        /// The reference-point members return copies of the foot point, while AktGPS_Position,
        /// AktBasePosition and AktBasisPkt return the live objects.
        /// </summary>
        internal Point3D m_clAktGPS = new Point3D(), m_clAktBase = new Point3D();
        internal string m_csBlockRover = string.Empty;
        internal vdHandle m_vdHDL_Rover = null;

        public double BasePntHoehe { get; set; }
        public double Diameter { get; set; } = 0.5;
        public double ClipDistanceBack { get; set; } = 3;
        public double ClipDistanceFront { get; set; } = 3;
        public Point3D AktGPS_Position { get { return m_clAktGPS; } }
        public Point3D AktBasePosition { get { return m_clAktBase; } }
        public override Point3D AktBasisPkt { get { return m_clAktBase; } }
        public override bool ActualEquipmentReferencePointDefinied { get { return true; } }
        public override Point3D ActualEquipmentReferencePoint { get { return new Point3D(m_clAktBase); } }
        public override Point3D EquipmentReferencePoint(eEquipmentReference eReference) { return new Point3D(m_clAktBase); }

        /// <summary>
        /// Also hands the document to the selected-figure list so its distance queries work.
        /// </summary>
        public void Initialize_VD(vdDocument vdDoc, string csBlockRover)
        {
            m_vdDocument = vdDoc;
            m_liSelectedFigures.m_vdDocument = vdDoc;
            m_csBlockRover = csBlockRover;
        }

        public void DataChanged(Point3D clNewPosition)
        {
            // While m_DoNotChangePoint is set, new positions are dropped.
            if (m_DoNotChangePoint) return;
            m_clAktGPS.Set(clNewPosition);
            // Example: antenna Z 102.0 with BasePntHoehe 2.0 puts the foot at Z 100.0.
            m_clAktBase.Set(clNewPosition.X, clNewPosition.Y, clNewPosition.Z - BasePntHoehe);
            if (m_vdDocument != null) DrawRubberband(m_clAktBase);
        }

        /// <summary>Height of the pole foot above the terrain model (+ offset); NaN off the model.</summary>
        public double DeltaHeight(CL_aldenorDGM_VDRAW clDgm, double dVerticalOffset)
        {
            return EquipmentDeltaHeightToDgm(clDgm, dVerticalOffset);
        }

        public double DistanceToSelectedFigure(ref Point3D clLotPunkt)
        {
            // The foot of the perpendicular on the figure comes back through clLotPunkt.
            return m_liSelectedFigures.DistanceToSelectedFigure(m_clAktBase, ref clLotPunkt);
        }

        public override void Draw(bool bRegenView, eView eAktView, double dRichtung, bool _bDrawSchnitt)
        {
            if (m_vdDocument == null) return;
            m_eAktView = eAktView;
            // Replaces the previous insert. The block is scaled Diameter × Diameter × pole height
            // at the foot point.
            if (m_vdHDL_Rover != null) CL_aldenorVDRAW.DeleteEntity(m_vdDocument, m_vdHDL_Rover);
            m_vdHDL_Rover = CL_aldenorVDRAW.BlockInsert_HDL(m_vdDocument, m_csBlockRover, m_clAktBase, Diameter, Diameter, BasePntHoehe, 0, "GalvoNix_1", null);
        }
    }
}
