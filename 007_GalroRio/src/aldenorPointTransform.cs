/*
 * Holds one point pair for a point transformation: an origin and a target point with their point
 * numbers and weights, a new point, a Verbesserung and a UsePnt flag.
 */
using aldenor.GEO;

namespace GalroRio
{
    public class aldenorPointTransform
    {
        #region member
        internal string m_csPntNoUrsprung;
        internal string m_csPntNoZiel;
        internal Point3D m_clPntUrsprung = null;
        internal Point3D m_clWeightUrsprung = null;
        internal Point3D m_clWeightZiel = null;
        internal Point3D m_clPntZiel = null;
        internal Point3D m_clPntNeu = null;
        internal Point3D m_clVerbesserung = null;
        /// <summary>
        /// Pairs start out enabled.
        /// </summary>
        internal bool m_bUsePnt = true;
#endregion
        public aldenorPointTransform()
        {
            m_csPntNoUrsprung = string.Empty;
            m_csPntNoZiel = string.Empty;
            m_clPntUrsprung = new Point3D();
            // Weights default to 1 on every axis and have no public property, so only code in the
            // same assembly can change them.
            m_clWeightUrsprung = new Point3D(1, 1, 1);
            m_clWeightZiel = new Point3D(1, 1, 1);
            m_clPntZiel = new Point3D();
            m_clPntNeu = new Point3D();
            m_clVerbesserung = new Point3D();
        } //end function
        #region Properties
        public bool UsePnt
        {
            get { return m_bUsePnt; }
            set { m_bUsePnt = value; }
        }
        public string PntNoUrsprung
        {
            get { return m_csPntNoUrsprung; }
            set { m_csPntNoUrsprung = value; }
        }
        public string PntNoZiel
        {
            get { return m_csPntNoZiel; }
            set { m_csPntNoZiel = value; }
        }
        /// <summary>
        /// The point properties have no setter but return the stored object itself, so callers
        /// change values through it; only same-assembly code can replace the object through the
        /// internal fields.
        /// </summary>
        public Point3D PntUrsprung
        {
            get { return m_clPntUrsprung; }
        }
        public Point3D PntZiel
        {
            get { return m_clPntZiel; }
        }
        public Point3D PntNeu
        {
            get { return m_clPntNeu; }
        }
        public Point3D Verbesserung
        {
            get { return m_clVerbesserung; }
        }
        #endregion
    } //end class
} //end ns
