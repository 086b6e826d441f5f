/*
 * Holds one point pair for a transformation: source and target point numbers and coordinates,
 * per-axis weights, a result point, a correction vector, a use flag and two drawing-circle
 * handles. The constructor gives every point a fresh instance, with weights of 1 on each axis, and
 * sets both point numbers to empty strings. The point properties are read-only but return the
 * stored instances, so callers change coordinates in place.
 */
using System;
using aldenor.GEO;

namespace talreLia
{
    public class aldenorPointTransform
    {
        internal String m_csPntNoUrsprung;
        internal String m_csPntNoZiel;
        internal Point3D m_clPntUrsprung = null;
        /// <summary>
        /// Weights start at 1.0 on every axis for both source and target.
        /// </summary>
        internal Point3D m_clWeightUrsprung = null;
        internal Point3D m_clWeightZiel = null;
        internal Point3D m_clPntZiel = null;
        internal Point3D m_clPntNeu = null;
        internal Point3D m_clVerbesserung = null;
        /// <summary>
        /// Defaults to true; only stored and exposed here through UsePnt.
        /// </summary>
        internal bool m_bUsePnt = true;

        /// <summary>
        /// Both circle handles start null and are set only through the public properties.
        /// </summary>
        internal VectorDraw.Professional.vdObjects.vdHandle m_VdCircleHndlUr = null;
        internal VectorDraw.Professional.vdObjects.vdHandle m_VdCircleHndlZiel = null;

        public aldenorPointTransform()
        {
            m_csPntNoUrsprung = string.Empty;
            m_csPntNoZiel = string.Empty;
            m_clPntUrsprung = new Point3D();
            m_clWeightUrsprung = new Point3D(1.0, 1.0, 1.0);
            m_clWeightZiel = new Point3D(1.0, 1.0, 1.0);
            m_clPntZiel = new Point3D();
            m_clPntNeu = new Point3D();
            m_clVerbesserung = new Point3D();
        }

        public Boolean UsePnt
        {
             get { return m_bUsePnt; }
             set { m_bUsePnt = value; }
        }

        public String PntNoUrsprung
        {
            get { return m_csPntNoUrsprung; }
            set { m_csPntNoUrsprung = value; }
        }

        public String PntNoZiel
        {
          get { return m_csPntNoZiel; }
          set { m_csPntNoZiel = value; }
        }

        /// <summary>
        /// Returns the stored object itself, so changes made through it affect this pair.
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

        public VectorDraw.Professional.vdObjects.vdHandle VdCircleHndlUr
        {
            get { return m_VdCircleHndlUr; }
            set { m_VdCircleHndlUr = value; }
        }

        public VectorDraw.Professional.vdObjects.vdHandle VdCircleHndlZiel
        {
            get { return m_VdCircleHndlZiel; }
            set { m_VdCircleHndlZiel = value; }
        }


    }
    
}
