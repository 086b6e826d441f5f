/*
 * Binds the terrain model to a VectorDraw document. The triangles are drawn as one polyface on a
 * layer derived from the model's name, and the model is registered per document, so
 * GetDgmsOfDrawing and Load_TotalgtcDgmByNameFromDrawing can find it later by that name. The
 * entity handles it keeps let each new drawing delete the previous one first. The volume and slope
 * actions run the base computation and then draw its results.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using aldenor.DGM;
using aldenor.GEO;
using aldenor.VDRAW;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

namespace aldenor.DGM_VD
{
    /// <summary>Terrain model bound to a VectorDraw document: drawn as a triangle mesh (polyface) on layer "ALDENOR_DGM_&lt;name&gt;" (or the layer given).</summary>
    public class CL_aldenorDGM_VDRAW : CL_aldenorDGM
    {
        public const string LayerPrefix = "ALDENOR_DGM_";
        /// <summary>
        /// Keyed weakly by document, so the registry does not keep a closed document alive. Within
        /// a document a model is stored under Name, and drawing another model with the same name
        /// replaces the entry.
        /// </summary>
        static readonly ConditionalWeakTable<vdDocument, Dictionary<string, CL_aldenorDGM_VDRAW>> s_drawn = new ConditionalWeakTable<vdDocument, Dictionary<string, CL_aldenorDGM_VDRAW>>();

        protected vdDocument m_vdDocument;
        string m_csLayer;
        /// <summary>
        /// Handles of the current mesh and raster drawings; each is deleted before it is redrawn,
        /// so repeated drawing never stacks copies.
        /// </summary>
        vdHandle m_hMesh, m_hDyn;

        public CL_aldenorDGM_VDRAW(CL_aldenorDGM_App clApp, vdDocument doc) : base(clApp) { m_vdDocument = doc; }

        public int CurrentColorIndex { get; set; } = 7;
        /// <summary>
        /// Falls back to the layer name when there is no file name, else "". Example: FileName_Pkt
        /// "gelaende.dg1" and no layer set gives LayerDgm "ALDENOR_DGM_gelaende".
        /// </summary>
        string Name => BaseName != "" ? BaseName : m_csLayer ?? "";
        public string LayerDgm => m_csLayer ?? LayerPrefix + Name;
        public string LayerBrk => LayerDgm + "_BRK";
        public string LayerRnd => LayerDgm + "_RND";
        public string LayerPkt => LayerDgm + "_PKT";

        /// <summary>Names of the terrain models drawn into the document.</summary>
        public static List<string> GetDgmsOfDrawing(vdDocument doc)
        {
            var l = new List<string>();
            if (doc != null && s_drawn.TryGetValue(doc, out var d)) l.AddRange(d.Keys);
            return l;
        }

        /// <summary>Takes over points, triangles, boundaries and break lines of the model of that name drawn in the document.</summary>
        public bool Load_TotalgtcDgmByNameFromDrawing(string csName)
        {
            // Only models already drawn into this same document can be found.
            if (m_vdDocument == null || !s_drawn.TryGetValue(m_vdDocument, out var d) || !d.TryGetValue(csName, out var src)) return false;
            CopyFrom(src);
            return true;
        }

        void CopyFrom(CL_aldenorDGM_VDRAW src)
        {
            Clear();
            foreach (var p in src.Punkte.m_alPunkte) Punkte.m_alPunkte.Add(new CL_aldenorDGM_Punkt { PunktNr = p.PunktNr, Koordinaten = new Point3D(p.Koordinaten) });
            // The points were added directly rather than through AddNewPunkt, so the height
            // extrema must be recomputed. The triangle indices stay valid because the points keep
            // their order.
            Punkte.UpdateExtrema();
            foreach (var t in src.Dreiecke) Dreiecke.Add(new CL_aldenorDGM_Dreieck(t.P1, t.P2, t.P3));
            foreach (var r in src.RandPolygone) RandPolygone.Add(new List<string>(r));
            foreach (var b in src.Bruchkanten) Bruchkanten.Add(new List<string>(b));
            // The drawing handles are not copied, so a copy has no drawing of its own until it is
            // drawn.
            MitBruchkanten = src.MitBruchkanten; FileName_Pkt = src.FileName_Pkt; m_csLayer = src.m_csLayer; CurrentColorIndex = src.CurrentColorIndex;
        }

        public CL_aldenorDGM_VDRAW Clone() { var c = new CL_aldenorDGM_VDRAW(m_clApp, m_vdDocument); c.CopyFrom(this); return c; }

        /// <summary>Part of the model whose triangles touch the rectangle (lower left / upper right).</summary>
        public CL_aldenorDGM_VDRAW CreateSubNet(Point3D clUL, Point3D clOR)
        {
            var c = new CL_aldenorDGM_VDRAW(m_clApp, m_vdDocument) { FileName_Pkt = FileName_Pkt };
            var map = new Dictionary<int, int>();
            // Renumbers points on first use, so the part holds only the points its triangles
            // reference; triangle (5,9,2) becomes (0,1,2).
            int Map(int i) { if (!map.TryGetValue(i, out int j)) { j = c.Punkte.Count; map[i] = j; var p = Punkte[i]; c.Punkte.m_alPunkte.Add(new CL_aldenorDGM_Punkt { PunktNr = p.PunktNr, Koordinaten = new Point3D(p.Koordinaten) }); } return j; }
            foreach (var t in Dreiecke)
            {
                Point3D a = Punkte[t.P1].Koordinaten, b = Punkte[t.P2].Koordinaten, d = Punkte[t.P3].Koordinaten;
                // A triangle is kept unless its bounding box lies wholly outside the rectangle, so
                // one that only comes near a corner can be kept too. Boundaries and break lines
                // are not carried over.
                if (Math.Max(a.X, Math.Max(b.X, d.X)) < clUL.X || Math.Min(a.X, Math.Min(b.X, d.X)) > clOR.X || Math.Max(a.Y, Math.Max(b.Y, d.Y)) < clUL.Y || Math.Min(a.Y, Math.Min(b.Y, d.Y)) > clOR.Y) continue;
                c.Dreiecke.Add(new CL_aldenorDGM_Dreieck(Map(t.P1), Map(t.P2), Map(t.P3)));
            }
            c.Punkte.UpdateExtrema();
            return c;
        }

        // ---- drawing ----
        public void DrawAsPNetz() => DrawAsPNetz(CL_aldenorVDRAW.ColorIndexToSysColor(m_vdDocument, CurrentColorIndex), m_clApp.m_sDgmAlphaBlending, null);
        public void DrawAsPNetz(int nColorIndex, string csLayer) { CurrentColorIndex = nColorIndex; DrawAsPNetz(CL_aldenorVDRAW.ColorIndexToSysColor(m_vdDocument, nColorIndex), m_clApp.m_sDgmAlphaBlending, csLayer); }
        /// <summary>Draws the triangles as one polyface (colour with alpha) on the layer (null: LayerDgm), replacing an earlier drawing, and registers the model with the document.</summary>
        public void DrawAsPNetz(Color c, int nAlpha, string csLayer)
        {
            // The layer is stored even without a document, which changes LayerDgm and Name for
            // later calls.
            if (csLayer != null) m_csLayer = csLayer;
            if (m_vdDocument == null) return;
            CL_aldenorVDRAW.DeleteEntity(m_vdDocument, m_hMesh);
            // The alpha is clamped to 0..255 before it joins the colour.
            m_hMesh = Mesh(LayerDgm, Color.FromArgb(Math.Max(0, Math.Min(255, nAlpha)), c), Punkte.m_alPunkte.ConvertAll(p => p.Koordinaten), Dreiecke.ConvertAll(t => new[] { t.P1, t.P2, t.P3 }));
            var d = s_drawn.GetOrCreateValue(m_vdDocument);
            // Registers the model even when there are no triangles and therefore no mesh.
            d[Name] = this;
        }

        vdHandle Mesh(string csLayer, Color c, List<Point3D> pts, List<int[]> faces)
        {
            // Without faces nothing is added and the handle is null.
            if (faces.Count == 0) return null;
            var f = new vdPolyface();
            f.SetUnRegisterDocument(m_vdDocument);
            f.setDocumentDefaults();
            foreach (Point3D p in pts) f.VertexList.Add(CL_aldenorVDRAW.New_gPoint(p));
            // Polyface vertex numbers are 1-based, hence +1. The fourth corner repeats the third,
            // making a triangular face.
            foreach (int[] t in faces) f.AddFace(t[0] + 1, t[1] + 1, t[2] + 1, t[2] + 1, -1);
            f.Layer = CL_aldenorVDRAW.GetOrCreateLayer(m_vdDocument, csLayer);
            f.PenColor = new vdColor(c);
            m_vdDocument.ActiveLayOut.Entities.AddItem(f);
            return f.Handle;
        }

        /// <summary>Draws the written cells of the dynamic raster (bDraw false: removes the drawing) with DynDGM_CurrentAlphaBlending.</summary>
        public void DynDGM_Draw(bool bDraw)
        {
            if (m_vdDocument == null) return;
            // The old raster is always removed first, so DynDGM_Draw(false) just clears it.
            CL_aldenorVDRAW.DeleteEntity(m_vdDocument, m_hDyn); m_hDyn = null;
            if (!bDraw || m_dicDyn == null) return;
            var pts = new List<Point3D>(); var faces = new List<int[]>();
            foreach (var kv in m_dicDyn)
            {
                // The key packs column and row: with m_nDynCells 100, key 205 is column 2, row 5,
                // so x = origin X + 2 cells. Each cell becomes a flat square at its stored height,
                // made of two triangles.
                double x = m_clDynOrigin.X + (kv.Key / m_nDynCells) * m_dDynCell, y = m_clDynOrigin.Y + (kv.Key % m_nDynCells) * m_dDynCell;
                int n = pts.Count;
                pts.Add(new Point3D(x, y, kv.Value)); pts.Add(new Point3D(x + m_dDynCell, y, kv.Value)); pts.Add(new Point3D(x + m_dDynCell, y + m_dDynCell, kv.Value)); pts.Add(new Point3D(x, y + m_dDynCell, kv.Value));
                faces.Add(new[] { n, n + 1, n + 2 }); faces.Add(new[] { n, n + 2, n + 3 });
            }
            m_hDyn = Mesh(LayerDgm + "_DYN", Color.FromArgb(Math.Max(0, Math.Min(255, DynDGM_CurrentAlphaBlending)), CL_aldenorVDRAW.ColorIndexToSysColor(m_vdDocument, CurrentColorIndex)), pts, faces);
        }

        // ---- volumes and slopes with drawing ----
        public void CreateLayerNamen_Massenberechnung(CL_aldenorDGM_VDRAW clOther, out string csLayerAuftrag, out string csLayerAbtrag)
        {
            // A null clOther leaves its part empty, so the layers end in "__AUFTRAG" and
            // "__ABTRAG".
            string b = "ALDENOR_MASSEN_" + Name + "_" + (clOther?.Name ?? "");
            csLayerAuftrag = b + "_AUFTRAG"; csLayerAbtrag = b + "_ABTRAG";
        }

        /// <summary>Volume against clOther (see CL_aldenorDGM); with m_bDrawAufAbtrag the grid cells are drawn, fill green and cut red, on the layers of CreateLayerNamen_Massenberechnung.</summary>
        public bool Action_MassenberechnungEX(CL_aldenorDGM_VDRAW clOther, CL_aldenorDGM_Parameter_Massen p, out double dAuftrag, out double dAbtrag, out double dFlaecheAuftrag, out double dFlaecheAbtrag)
        {
            // This overload is chosen only when clOther is statically a CL_aldenorDGM_VDRAW;
            // otherwise the base method runs without drawing.
            bool ok = base.Action_MassenberechnungEX(clOther, p, out dAuftrag, out dAbtrag, out dFlaecheAuftrag, out dFlaecheAbtrag);
            if (!ok || m_vdDocument == null || p == null || !p.m_bDrawAufAbtrag) return ok;
            CreateLayerNamen_Massenberechnung(clOther, out string l1, out string l2);
            // Clearing both layers first removes the cells of an earlier run.
            CL_aldenorVDRAW.DeleteLayer(l1, m_vdDocument); CL_aldenorVDRAW.DeleteLayer(l2, m_vdDocument);
            foreach (var kv in m_dicMassenZellen)
            {
                // Decodes the base key floor(dx/gx)·1000000 + floor(dy/gy): key 3000002 is column
                // 3, row 2. Every cell is drawn at this model's highest point.
                double x = m_clMassenOrigin.X + (kv.Key / 1000000L) * m_dMassenGX, y = m_clMassenOrigin.Y + (kv.Key % 1000000L) * m_dMassenGY, z = Z_max;
                // A cell counts as fill when its fill is at least its cut, so a cell with both
                // zero is drawn green.
                bool bAuf = kv.Value[0] >= kv.Value[1];
                var pl = new PolyLine3D { new Point3D(x, y, z), new Point3D(x + m_dMassenGX, y, z), new Point3D(x + m_dMassenGX, y + m_dMassenGY, z), new Point3D(x, y + m_dMassenGY, z) };
                pl.Closed = true;
                CL_aldenorVDRAW.CreatePolyline3D(m_vdDocument, pl, bAuf ? l1 : l2, bAuf ? Color.Green : Color.Red, null);
            }
            return ok;
        }

        /// <summary>Slope from the polygon to this model (see CL_aldenorDGM_Boeschung); draws the slope lines and/or the slope head on the parameter layer.</summary>
        public bool Create_BoeschungFromPoly(PolyLine3D clPoly, CL_aldenorDGM_BoeschParameter p)
        {
            PolyLine3D head = new PolyLine3D();
            // The slope head is drawn only when at least one slope line met the model and a
            // document exists.
            bool ok = CL_aldenorDGM_Boeschung.Create_BoeschungFromPoly(this, clPoly, p, ref head);
            if (ok && m_vdDocument != null)
            {
                if (p.m_bPlotPolygon) CL_aldenorVDRAW.CreatePolyline3D(m_vdDocument, head, p.m_csLayer, p.m_nFarbe, null);
                if (p.m_bPlotHilfslinien)
                    foreach (Point3D h in head)
                    {
                        Point3D f = null; double dMin = double.MaxValue;
                        // Each auxiliary line joins a head point to the nearest polygon vertex in
                        // plan, not to the start point of its slope line.
                        foreach (Point3D q in clPoly) if (q.Distance2D(h) < dMin) { dMin = q.Distance2D(h); f = q; }
                        if (f != null) CL_aldenorVDRAW.CreateLine(m_vdDocument, f, h, p.m_csLayer, p.m_nFarbe, 0, null);
                    }
            }
            return ok;
        }
    }
}
