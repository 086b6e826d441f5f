using System;
using System.Collections.Generic;
using aldenor.GEO;
using aldenor.DGM_VD;

namespace aldenor.DGM_VD
{
    public enum eDynDGM_Algorithmus { Overlay, Liniendreieck, icp }
}

namespace aldenor.DGM
{
    /// <summary>
    /// Dynamic terrain model: a square raster (cell size, extent around a centre) over the model that the tool edge
    /// (left tip, middle, right tip) writes its heights into while it works; heights come from the raster where it was written, else from the model.
    /// </summary>
    public partial class CL_aldenorDGM
    {
        protected Dictionary<long, double> m_dicDyn;
        protected double m_dDynCell = 0.25;
        protected Point3D m_clDynOrigin;
        protected int m_nDynCells;
        public bool IsDynDGM => m_dicDyn != null;
        public eDynDGM_Algorithmus DynDGM_Algorithmus { get; set; } = eDynDGM_Algorithmus.Overlay;
        public int DynDGM_DefaultAlphaBlending { get; set; } = 255;
        public int DynDGM_ReducedAlphaBlending { get; set; } = 128;
        public int DynDGM_CurrentAlphaBlending { get; set; } = 255;

        /// <summary>Starts the dynamic model: raster of dCellSize over dSize (m) centred on clCenter.</summary>
        public void DynDGM_Init(bool bMitModell, bool bZeichnen, bool bReset, eDynDGM_Algorithmus eAlgo, double dCellSize, Point3D clCenter, double dSize)
        {
            DynDGM_Algorithmus = eAlgo;
            m_dDynCell = dCellSize > 0 ? dCellSize : 0.25;
            m_nDynCells = Math.Max(1, (int)Math.Ceiling(dSize / m_dDynCell));
            m_clDynOrigin = new Point3D(clCenter.X - m_nDynCells * m_dDynCell / 2, clCenter.Y - m_nDynCells * m_dDynCell / 2);
            if (bReset || m_dicDyn == null) m_dicDyn = new Dictionary<long, double>();
        }

        bool DynCell(double x, double y, out long key)
        {
            key = 0;
            if (m_dicDyn == null) return false;
            int i = (int)Math.Floor((x - m_clDynOrigin.X) / m_dDynCell), j = (int)Math.Floor((y - m_clDynOrigin.Y) / m_dDynCell);
            if (i < 0 || j < 0 || i >= m_nDynCells || j >= m_nDynCells) return false;
            key = (long)i * m_nDynCells + j;
            return true;
        }

        /// <summary>Writes the heights of the tool edge (polyline through the points) into the raster cells it passes.</summary>
        public void DynDGM_Add_Points(params Point3D[] pts)
        {
            if (m_dicDyn == null) return;
            for (int k = 0; k + 1 < pts.Length; k++)
            {
                Point3D a = pts[k], b = pts[k + 1];
                int n = Math.Max(1, (int)Math.Ceiling(a.Distance2D(b) / (m_dDynCell / 2)));
                for (int s = 0; s <= n; s++)
                {
                    double t = (double)s / n;
                    if (DynCell(a.X + t * (b.X - a.X), a.Y + t * (b.Y - a.Y), out long key)) m_dicDyn[key] = a.Z + t * (b.Z - a.Z);
                }
            }
        }

        /// <summary>Height from the dynamic raster where written, else from the model; sets clPkt.Z.</summary>
        public bool DynDGM_InterpolPktHoehe(Point3D clPkt)
        {
            if (DynCell(clPkt.X, clPkt.Y, out long key) && m_dicDyn.TryGetValue(key, out double z)) { clPkt.Z = z; return true; }
            int n = -1;
            return InterpolPktHoehe(clPkt, ref n);
        }

        /// <summary>Adds profile points at raster spacing along each segment.</summary>
        public void DynDGM_SchnittspurErweitern(CL_aldenorProfilePoly clProfile, double dZ_Default)
        {
            for (int i = clProfile.Count - 2; i >= 0; i--)
            {
                CL_aldenorProfilePoint a = clProfile[i], b = clProfile[i + 1];
                int n = (int)Math.Floor(Math.Sqrt((b.X - a.X) * (b.X - a.X) + (b.Y - a.Y) * (b.Y - a.Y)) / m_dDynCell);
                for (int s = n - 1; s >= 1; s--)
                {
                    double t = (double)s / n;
                    clProfile.Insert(i + 1, new CL_aldenorProfilePoint { X = a.X + t * (b.X - a.X), Y = a.Y + t * (b.Y - a.Y), m_dZinterpoliert = dZ_Default });
                }
            }
        }

        public void DynDGM_SchnittspurInterpolieren(CL_aldenorProfilePoly clProfile, double dZ_Default)
        {
            foreach (var p in clProfile) { var q = new Point3D(p.X, p.Y); p.m_dZinterpoliert = DynDGM_InterpolPktHoehe(q) ? q.Z : dZ_Default; }
        }
    }
}
