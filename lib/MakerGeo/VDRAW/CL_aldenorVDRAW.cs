/*
 * Lets callers draw lines, polylines, circles, texts, block inserts and viewports in a VectorDraw
 * document from Point3D data, and manages layers, layouts, saved views and point input. Every
 * drawing method builds a figure and hands it to the private Add. Add attaches the figure to the
 * document and picks its layer, created on demand and "0" when none is named. It applies an
 * explicit colour or else a colour index, writes the XData as tooltip when given, appends the
 * figure to the active layout and returns its handle. Lookup, deletion, highlighting and extents
 * go back through Find with that handle; Add returns null for a null document.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using aldenor.GEO;
using aldenor.Tools;
using VectorDraw.Actions;
using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

namespace aldenor.VDRAW
{
    /// <summary>
    /// Members form rows of three, top to bottom and each row left to right. CreateMText reads
    /// index / 3 as the vertical and index % 3 as the horizontal justification, so reordering them
    /// changes text placement.
    /// </summary>
    public enum aldenorVDraw_MTEXT_POS { TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight }

    /// <summary>Extra data of an entity (theme/key list); kept as an empty list when nothing is set.</summary>
    public class CL_aldenorXData
    {
        public List<KeyValuePair<string, string>> m_liThemeKey = new List<KeyValuePair<string, string>>();
        /// <summary>Adds the list (or the default theme and key) to the entity's extra data.</summary>
        public void AppendList_Or_DefaultsThemeAndKey(vdFigure fig)
        {
            if (fig == null) return;
            // The default pair is stored in the list itself, so once one figure has set it, later
            // calls on the same instance keep that entry instead of taking the new figure's type
            // name.
            if (m_liThemeKey.Count == 0) m_liThemeKey.Add(new KeyValuePair<string, string>("aldenor", fig.GetType().Name));
            // Pairs are joined as Key=Value with ';' between them: [("Road","A1"),("Id","7")]
            // gives "Road=A1;Id=7". The tooltip is replaced, not extended.
            fig.ToolTip = string.Join(";", m_liThemeKey.ConvertAll(k => k.Key + "=" + k.Value));
        }
    }

    /// <summary>Saved view of a layout (name, centre, size, render mode, offset).</summary>
    public class CL_VdView
    {
        public string ViewName { get; set; } = "";
        /// <summary>
        /// The X, Y and Z shift is added to the stored centre by SetActiveLayOut only;
        /// GetActiveLayOut leaves it as it is.
        /// </summary>
        public double[] Offset { get; set; } = new double[3];
        public int ViewRenderMode { get; set; }
        public double ViewCenterX { get; set; }
        public double ViewCenterY { get; set; }
        public double ViewCenterZ { get; set; }
        public double ViewSize { get; set; }

        /// <summary>Takes the view of the active layout.</summary>
        public void GetActiveLayOut(vdDocument doc, string csName = null)
        {
            // A null name keeps the current ViewName.
            if (csName != null) ViewName = csName;
            var lay = doc.ActiveLayOut;
            ViewCenterX = lay.ViewCenter.x; ViewCenterY = lay.ViewCenter.y; ViewCenterZ = lay.ViewCenter.z;
            ViewSize = lay.ViewSize;
            // Kept as an int; SetActiveLayOut casts it back to the render mode.
            ViewRenderMode = (int)doc.RenderMode;
        }
        /// <summary>Sets the active layout to this view (shifted by Offset).</summary>
        public void SetActiveLayOut(vdDocument doc)
        {
            var lay = doc.ActiveLayOut;
            lay.ViewCenter = new gPoint(ViewCenterX + Offset[0], ViewCenterY + Offset[1], ViewCenterZ + Offset[2]);
            // A size of zero or less, as in a new instance, moves only the centre and keeps the
            // layout's current size.
            if (ViewSize > 0) lay.ViewSize = ViewSize;
            doc.RenderMode = (VectorDraw.Render.vdRender.Mode)ViewRenderMode;
        }
    }

    /// <summary>Helpers that put entities into a VectorDraw document and read them back. Created entities go to the active layout; results are handles.</summary>
    public static class CL_aldenorVDRAW
    {
        // ---- points ----
        public static gPoint New_gPoint() => new gPoint();
        public static gPoint New_gPoint(Point3D p) => new gPoint(p.X, p.Y, p.Z);
        public static Point3D New_Point3D() => new Point3D();
        public static Point3D New_Point3D(gPoint p) => new Point3D(p.x, p.y, p.z);

        // ---- colours (AutoCAD colour index 1..9; others grey) ----
        static readonly Color[] s_aci = { Color.Black, Color.Red, Color.Yellow, Color.Lime, Color.Cyan, Color.Blue, Color.Magenta, Color.White, Color.FromArgb(128, 128, 128), Color.FromArgb(192, 192, 192) };
        /// <summary>
        /// Indices 0 to 9 read the table above; any other index, negative included, gives
        /// Color.Gray.
        /// </summary>
        public static Color ColorIndexToSysColor(vdDocument doc, int n) => n >= 0 && n < s_aci.Length ? s_aci[n] : Color.Gray;
        public static int SysColorToColorIndex(vdDocument doc, Color c)
        {
            // Picks the nearest table colour by squared RGB distance, scanning from index 1, so
            // black (0) is never returned; ties keep the lower index. Example: pure black is 49152
            // from grey (8) and 65025 from red, so it maps to 8; (200,30,30) maps to red (1).
            int best = 7; double dMin = double.MaxValue;
            for (int i = 1; i < s_aci.Length; i++)
            {
                double d = Math.Pow(c.R - s_aci[i].R, 2) + Math.Pow(c.G - s_aci[i].G, 2) + Math.Pow(c.B - s_aci[i].B, 2);
                if (d < dMin) { dMin = d; best = i; }
            }
            return best;
        }

        // ---- layers ----
        public static vdLayer GetLayer(vdDocument doc, string csName) => doc.Layers.FindName(csName);
        /// <summary>
        /// Gives false for a null document. The other helpers using doc?. do nothing, or return
        /// false, when the document or the layer is missing.
        /// </summary>
        public static bool LayerExist(string csName, vdDocument doc) => doc != null && doc.Layers.FindName(csName) != null;
        /// <summary>
        /// Returns the existing layer of that name or adds one, so repeated calls reuse the first
        /// layer.
        /// </summary>
        public static vdLayer GetOrCreateLayer(vdDocument doc, string csName) => doc.Layers.FindName(csName) ?? doc.Layers.Add(csName);
        public static vdLayer AddNewLayer(string csName, vdDocument doc) => GetOrCreateLayer(doc, csName);
        /// <summary>
        /// Example: ("Road", "Axis") gives "Road_Axis"; a null or empty name gives just the prefix.
        /// </summary>
        public static string CreateLayerName(string csPrefix, string csName) => string.IsNullOrEmpty(csName) ? csPrefix : csPrefix + "_" + csName;
        public static void LayerFreeze(string csName, bool bFreeze, vdDocument doc) { var l = doc?.Layers.FindName(csName); if (l != null) l.Frozen = bFreeze; }
        public static bool LayerFrozen(string csName, vdDocument doc) => doc?.Layers.FindName(csName)?.Frozen ?? false;
        public static void LayerOnOff(string csName, bool bOn, vdDocument doc) { var l = doc?.Layers.FindName(csName); if (l != null) l._LayerOn = bOn; }

        /// <summary>Removes every entity on the layer from the layouts' entities.</summary>
        public static void DeleteAllEntitiesOfLayer(string csName, vdDocument doc)
        {
            if (doc == null) return;
            // Visits the model and the active layout; when the model is the active layout, the
            // second pass finds nothing left. Entities in other layouts or inside blocks stay.
            // Walking backwards keeps the indices of unvisited items valid while removing.
            foreach (vdEntities ents in new[] { doc.Model.Entities, doc.ActiveLayOut.Entities })
                for (int i = ents.Count - 1; i >= 0; i--)
                    if (ents[i].Layer != null && ents[i].Layer.Name == csName) { ents[i].Deleted = true; ents.RemoveItem(ents[i]); }
        }
        /// <summary>Removes the layer with all its entities.</summary>
        public static void DeleteLayer(string csName, vdDocument doc)
        {
            if (doc == null) return;
            DeleteAllEntitiesOfLayer(csName, doc);
            var l = doc.Layers.FindName(csName);
            // Layer "0" itself is never removed, though its entities were just deleted.
            if (l != null && csName != "0") doc.Layers.RemoveItem(l);
        }

        // ---- entities ----
        public static void AddToActiveLayoutEntities(vdDocument doc, vdFigure fig) { doc.ActiveLayOut.Entities.AddItem(fig); }
        /// <summary>Keeps the last entity of the active layout on top (bToBack false) or moves it to the back of the draw order.</summary>
        public static void ChangeDrawOrderOfLastEntity(vdDocument doc, bool bToBack)
        {
            var ents = doc.ActiveLayOut.Entities;
            // Does nothing unless moving to the back with at least two entities. Otherwise it
            // rebuilds the collection with the last entity first and the rest in their old order,
            // e.g. [A, B, C] becomes [C, A, B].
            if (!bToBack || ents.Count < 2) return;
            var all = new List<vdFigure>(ents);
            ents.RemoveAll();
            ents.AddItem(all[all.Count - 1]);
            for (int i = 0; i < all.Count - 1; i++) ents.AddItem(all[i]);
        }

        /// <summary>
        /// setDocumentDefaults runs before the layer and colour are set, so those assignments
        /// override the defaults. An explicit Color wins over an index, and with neither the
        /// defaults stay. A null or empty layer name means "0".
        /// </summary>
        static vdHandle Add(vdDocument doc, vdFigure f, string csLayer, Color? c, int? nIdx, double dWidth, CL_aldenorXData x)
        {
            if (doc == null) return null;
            f.SetUnRegisterDocument(doc);
            f.setDocumentDefaults();
            f.Layer = GetOrCreateLayer(doc, string.IsNullOrEmpty(csLayer) ? "0" : csLayer);
            if (c != null) f.PenColor = new vdColor(c.Value);
            else if (nIdx != null) f.PenColor = new vdColor(ColorIndexToSysColor(doc, nIdx.Value));
            // A null x leaves the tooltip unset.
            x?.AppendList_Or_DefaultsThemeAndKey(f);
            doc.ActiveLayOut.Entities.AddItem(f);
            return f.Handle;
        }

        /// <summary>
        /// Gives null for a null document or handle, and for a handle that resolves to something
        /// other than a figure.
        /// </summary>
        static vdFigure Find(vdDocument doc, vdHandle h) => doc == null || h == null ? null : doc.FindFromHandle(h, typeof(vdFigure)) as vdFigure;
        public static void DeleteEntitiy(vdDocument doc, vdHandle h) => DeleteEntity(doc, h);
        public static void DeleteEntity(vdDocument doc, vdHandle h)
        {
            // Unknown handles are ignored. A found figure is marked deleted and removed from both
            // the active layout and the model collections.
            var f = Find(doc, h);
            if (f == null) return;
            f.Deleted = true;
            doc.ActiveLayOut.Entities.RemoveItem(f);
            doc.Model.Entities.RemoveItem(f);
        }
        /// <summary>
        /// A null list throws; each handle is handled on its own, so unknown ones are skipped.
        /// </summary>
        public static void DeleteEntities(vdDocument doc, List<vdHandle> liHandles) { foreach (var h in liHandles) DeleteEntity(doc, h); }
        public static void HighLightEntity(vdDocument doc, vdHandle h, bool bOn) { var f = Find(doc, h); if (f != null) f.HighLight = bOn; }
        /// <summary>
        /// True for lines and polylines, including their subclasses: the types GetPolyVekFromEntity
        /// can read.
        /// </summary>
        public static bool Is3DLineObject(vdFigure f) => f is vdLine || f is vdPolyline;

        /// <summary>Bounding box of the entity.</summary>
        public static bool GeometricExtents(vdDocument doc, vdHandle h, ref Point3D clMin, ref Point3D clMax)
        {
            var f = Find(doc, h);
            // On false the ref points keep their previous values.
            if (f == null) return false;
            Box b = f.BoundingBox;
            clMin = New_Point3D(b.Min); clMax = New_Point3D(b.Max);
            return true;
        }

        /// <summary>Vertices of a line or polyline entity (Z kept with bMitHoehe, else 0).</summary>
        public static PolyLine3D GetPolyVekFromEntity(vdFigure f, bool bMitHoehe)
        {
            var pl = new PolyLine3D();
            // A polyline counts as closed only when its Flag equals PlFlagCLOSE. A line gives its
            // two end points, open; any other figure, or null, gives an empty polyline.
            if (f is vdPolyline p) { foreach (gPoint g in p.VertexList) pl.Add(new Point3D(g.x, g.y, bMitHoehe ? g.z : 0)); pl.Closed = p.Flag == VdConstPlineFlag.PlFlagCLOSE; }
            else if (f is vdLine l) { pl.Add(new Point3D(l.StartPoint.x, l.StartPoint.y, bMitHoehe ? l.StartPoint.z : 0)); pl.Add(new Point3D(l.EndPoint.x, l.EndPoint.y, bMitHoehe ? l.EndPoint.z : 0)); }
            return pl;
        }
        public static PolyLine3D GetPolyVekFromEntity(vdDocument doc, vdHandle h, bool bMitHoehe) => GetPolyVekFromEntity(Find(doc, h), bMitHoehe);

        // ---- lines and polylines ----
        static vdHandle Line(vdDocument doc, Point3D a, Point3D b, string csLayer, Color? c, int? n, double w, CL_aldenorXData x)
        {
            var f = new vdLine();
            f.StartPoint = New_gPoint(a); f.EndPoint = New_gPoint(b);
            return Add(doc, f, csLayer, c, n, w, x);
        }
        /// <summary>
        /// The overloads differ only in passing a colour index or a Color; Add prefers the Color
        /// when both paths are possible.
        /// </summary>
        public static vdHandle CreateLine(vdDocument doc, Point3D a, Point3D b, double dWidth, string csLayer, int nColor, CL_aldenorXData x) => Line(doc, a, b, csLayer, null, nColor, dWidth, x);
        public static vdHandle CreateLine(vdDocument doc, Point3D a, Point3D b, double dWidth, string csLayer, Color c, CL_aldenorXData x) => Line(doc, a, b, csLayer, c, null, dWidth, x);
        public static vdHandle CreateLine(vdDocument doc, Point3D a, Point3D b, string csLayer, Color c, CL_aldenorXData x) => Line(doc, a, b, csLayer, c, null, 0, x);
        public static vdHandle CreateLine(vdDocument doc, Point3D a, Point3D b, string csLayer, int nColor, double dWidth, CL_aldenorXData x) => Line(doc, a, b, csLayer, null, nColor, dWidth, x);

        static vdHandle Poly(vdDocument doc, IEnumerable<Point3D> pts, bool bClosed, string csLayer, Color? c, int? n, double w, CL_aldenorXData x)
        {
            var f = new vdPolyline();
            f.SetUnRegisterDocument(doc);
            foreach (Point3D p in pts) f.VertexList.Add(New_gPoint(p));
            // Open unless bClosed; this flag is what GetPolyVekFromEntity reads back as Closed.
            if (bClosed) f.Flag = VdConstPlineFlag.PlFlagCLOSE;
            return Add(doc, f, csLayer, c, n, w, x);
        }
        /// <summary>
        /// Open or closed follows pl.Closed in every overload.
        /// </summary>
        public static vdHandle CreatePolyline3D(vdDocument doc, PolyLine3D pl, double dWidth, string csLayer, Color c, CL_aldenorXData x) => Poly(doc, pl, pl.Closed, csLayer, c, null, dWidth, x);
        public static vdHandle CreatePolyline3D(vdDocument doc, PolyLine3D pl, double dWidth, string csLayer, int nColor, CL_aldenorXData x) => Poly(doc, pl, pl.Closed, csLayer, null, nColor, dWidth, x);
        public static vdHandle CreatePolyline3D(vdDocument doc, PolyLine3D pl, string csLayer, Color c, CL_aldenorXData x) => Poly(doc, pl, pl.Closed, csLayer, c, null, 0, x);
        public static vdHandle CreatePolyline3D(vdDocument doc, PolyLine3D pl, string csLayer, int nColor, CL_aldenorXData x) => Poly(doc, pl, pl.Closed, csLayer, null, nColor, 0, x);
        public static vdHandle CreatePolyline3D(vdDocument doc, PolyLine3D pl, VdConstFill eFill, double dWidth, string csLayer, int nColor, CL_aldenorXData x) => Poly(doc, pl, pl.Closed, csLayer, null, nColor, dWidth, x);
        /// <summary>Profile as polyline at its interpolated heights; points without height (dZ_Default) are left out.</summary>
        public static vdHandle CreatePolyline3D(vdDocument doc, CL_aldenorProfilePoly pr, bool bClosed, double dZ_Default, double dWidth, string csLayer, Color c, CL_aldenorXData x)
        {
            var pts = new List<Point3D>();
            // Points whose height equals dZ_Default exactly are dropped; e.g. heights 12.0, -999,
            // 13.5 with dZ_Default -999 leave two points. Fewer than two survivors give null and
            // draw nothing.
            foreach (var p in pr) if (p.m_dZinterpoliert != dZ_Default) pts.Add(p.m_clPoint);
            return pts.Count < 2 ? null : Poly(doc, pts, bClosed, csLayer, c, null, dWidth, x);
        }
        /// <summary>
        /// Both points are placed at height dElev, ignoring their own Z, as an open two-point
        /// polyline.
        /// </summary>
        public static vdHandle CreatePolyline2D(vdDocument doc, Point3D a, Point3D b, double dWidth, double dElev, string csLayer, int nColor, CL_aldenorXData x)
            => Poly(doc, new[] { new Point3D(a.X, a.Y, dElev), new Point3D(b.X, b.Y, dElev) }, false, csLayer, null, nColor, dWidth, x);
        public static vdHandle CreatePolyline2D(vdDocument doc, Point3D a, Point3D b, Point3D c, Point3D d, double dWidth, int nPkte, bool bClosed, double dElev, string csLayer, int nColor, CL_aldenorXData x)
        {
            var pts = new List<Point3D>();
            // Takes the first nPkte of a, b, c, d in that order, so 3 gives a, b, c. A value of 0
            // or less gives no vertices, and more than 4 gives all four.
            foreach (Point3D p in new[] { a, b, c, d }) if (pts.Count < nPkte) pts.Add(new Point3D(p.X, p.Y, dElev));
            return Poly(doc, pts, bClosed, csLayer, null, nColor, dWidth, x);
        }
        /// <summary>
        /// Every point is copied at height dElev; the caller's list is left unchanged.
        /// </summary>
        public static vdHandle CreatePolyline2D(vdDocument doc, List<Point3D> pts, double dWidth, VdConstSplineFlag eSpline, bool bClosed, VdConstFill eFill, double dElev, string csLayer, int nColor, CL_aldenorXData x)
            => Poly(doc, pts.ConvertAll(p => new Point3D(p.X, p.Y, dElev)), bClosed, csLayer, null, nColor, dWidth, x);

        /// <summary>Offset line of the parameter's polyline (see CL_aldenorPolyOffsetParameter.OffsetPolyline), drawn with its layer, colour and line type.</summary>
        public static vdHandle CreatePoly3DOffset(vdDocument doc, CL_aldenorPolyOffsetParameter p, out PolyLine3D clResult)
        {
            // The offset is computed and handed back through clResult even when nothing gets
            // drawn; fewer than two points give null and no entity.
            clResult = p.OffsetPolyline();
            if (clResult.Count < 2) return null;
            vdHandle h = Poly(doc, clResult, clResult.Closed, p.m_csLayer, null, p.m_nColorIndex, p.m_dPenWidth, null);
            var f = Find(doc, h);
            // The line type is applied only when one of that name exists; otherwise the default
            // from Add stays.
            var lt = doc?.LineTypes.FindName(p.m_csLineStyle);
            if (f != null && lt != null) { f.LineType = lt; f.LineTypeScale = p.m_dLineScale; }
            if (f != null && p.m_bAutoHighlight) f.HighLight = true;
            return h;
        }

        // ---- circles, spheres, texts ----
        public static vdHandle CreateCircle(vdDocument doc, Point3D c, double r, string csLayer, Color col, CL_aldenorXData x)
        {
            var f = new vdCircle(); f.Center = New_gPoint(c); f.Radius = r;
            return Add(doc, f, csLayer, col, null, 0, x);
        }
        /// <summary>Sphere marker (a circle facing the view diagonal, as the callers' own markers).</summary>
        static vdHandle Sphere(vdDocument doc, Point3D c, double r, string csLayer, Color? col, int? n, CL_aldenorXData x)
        {
            // The fixed extrusion vector sets the circle's plane, so every marker lies in the same
            // tilted plane.
            var f = new vdCircle(); f.Center = New_gPoint(c); f.Radius = r; f.ExtrusionVector = new Vector(0.4826, 0.4735, 0.7368);
            return Add(doc, f, csLayer, col, n, 0, x);
        }
        /// <summary>
        /// x defaults to null here, so the tooltip stays unset unless given.
        /// </summary>
        public static vdHandle CreateSphere(vdDocument doc, Point3D c, double r, string csLayer, Color col, CL_aldenorXData x = null) => Sphere(doc, c, r, csLayer, col, null, x);
        public static vdHandle CreateSphere(vdDocument doc, Point3D c, double r, string csLayer, int nColor, CL_aldenorXData x) => Sphere(doc, c, r, csLayer, null, nColor, x);

        static vdHandle Text(vdDocument doc, Point3D p, string s, VdConstVerJust v, VdConstHorJust h, double dHeight, double dRot, string csStyleOrLayer, Color? c, int? n, CL_aldenorXData x)
        {
            var f = new vdText(); f.InsertionPoint = New_gPoint(p); f.TextString = s; f.VerJustify = v; f.HorJustify = h; f.Height = dHeight; f.Rotation = dRot;
            // Added with no layer name, so the text first sits on "0". If csStyleOrLayer names a
            // text style, it becomes the style and the layer stays "0"; otherwise a non-empty name
            // becomes the layer. Example: an existing style "Standard" sets the style; "Labels"
            // with no such style puts the text on layer Labels.
            vdHandle hd = Add(doc, f, null, c, n, 0, x);
            var st = doc?.TextStyles.FindName(csStyleOrLayer);
            if (st != null) f.Style = st; else if (doc != null && !string.IsNullOrEmpty(csStyleOrLayer)) f.Layer = GetOrCreateLayer(doc, csStyleOrLayer);
            return hd;
        }
        public static vdHandle CreateText(vdDocument doc, Point3D p, string s, VdConstVerJust v, VdConstHorJust h, double dHeight, double dRot, string csStyle, int nColor, CL_aldenorXData x) => Text(doc, p, s, v, h, dHeight, dRot, csStyle, null, nColor, x);
        public static vdHandle CreateText(vdDocument doc, Point3D p, string s, VdConstVerJust v, VdConstHorJust h, double dHeight, double dRot, string csStyle, Color c, CL_aldenorXData x) => Text(doc, p, s, v, h, dHeight, dRot, csStyle, c, null, x);
        public static vdHandle CreateMText(vdDocument doc, Point3D p, string s, aldenorVDraw_MTEXT_POS ePos, double dHeight, double dRot, string csStyle, string csLayer, int nColor, CL_aldenorXData x)
        {
            // Example: MiddleRight is 5; 5 < 6 gives vertical centre, and 5 % 3 = 2 gives right.
            int i = (int)ePos;
            var v = i < 3 ? VdConstVerJust.VdTextVerTop : i < 6 ? VdConstVerJust.VdTextVerCen : VdConstVerJust.VdTextVerBottom;
            var h = i % 3 == 0 ? VdConstHorJust.VdTextHorLeft : i % 3 == 1 ? VdConstHorJust.VdTextHorCenter : VdConstHorJust.VdTextHorRight;
            vdHandle hd = Text(doc, p, s, v, h, dHeight, dRot, csStyle, null, nColor, x);
            // csLayer then replaces whatever layer Text chose, so csStyle ends up only as a text
            // style, though a layer of that name may have been created.
            var f = Find(doc, hd); if (f != null) f.Layer = GetOrCreateLayer(doc, csLayer);
            return hd;
        }

        // ---- blocks ----
        static vdBlock Block(vdDocument doc, string csFile)
        {
            // the stand-in cannot read drawing files: the block is the named block of the document (made once per file name)
            string name = Path.GetFileNameWithoutExtension(csFile ?? "");
            // Looked up by the file name without folder or extension and added under that name
            // when absent, so repeated inserts of one file share one block. A null or empty file
            // name gives null.
            return name == "" ? null : doc.Blocks.FindName(name) ?? doc.Blocks.Add(name);
        }
        /// <summary>Inserts the block of the drawing file (loaded once) at the point, scaled and rotated (rad) on the layer; null without block.</summary>
        public static vdHandle BlockInsert_HDL(vdDocument doc, string csFile, Point3D p, double sx, double sy, double sz, double dRot, string csLayer, CL_aldenorXData x = null)
        {
            if (doc == null) return null;
            vdBlock b = Block(doc, csFile);
            if (b == null) return null;
            // Per-axis scales and the rotation in radians go straight to the insert; no colour is
            // passed, so the document defaults stay.
            var f = new vdInsert(); f.Block = b; f.InsertionPoint = New_gPoint(p); f.Xscale = sx; f.Yscale = sy; f.Zscale = sz; f.Rotation = dRot;
            return Add(doc, f, csLayer, null, null, 0, x);
        }
        public static vdHandle BlockInsert_HDL(vdDocument doc, string csFile, Point3D p, double dScale, double dRot, string csLayer, CL_aldenorXData x = null) => BlockInsert_HDL(doc, csFile, p, dScale, dScale, dScale, dRot, csLayer, x);
        /// <summary>
        /// True when a handle came back, i.e. the document and a block name were present.
        /// </summary>
        public static bool BlockInsert(vdDocument doc, string csFile, Point3D p, double dScale, double dRot, string csLayer, CL_aldenorXData x) => BlockInsert_HDL(doc, csFile, p, dScale, dRot, csLayer, x) != null;


        // ---- user input and layouts (CAD commands) ----
        /// <summary>Asks the user for a point (prompt in the command line).</summary>
        public static StatusCode GetPoint(vdDocument doc, out gPoint pt, string csPrompt, int nReserved)
        {
            // The prompt is cleared after input whatever the status, a cancel included.
            doc.Prompt(csPrompt);
            StatusCode sc = doc.ActionUtility.getUserPoint(out pt);
            doc.Prompt(null);
            return sc;
        }
        /// <summary>
        /// pt is overwritten only on Success, so the caller's value survives a cancel or error.
        /// </summary>
        public static StatusCode GetPoint(vdDocument doc, ref gPoint pt, string csPrompt) { StatusCode sc = GetPoint(doc, out gPoint p, csPrompt, -1); if (sc == StatusCode.Success) pt = p; return sc; }
        public static StatusCode GetPoint(vdDocument doc, gPoint ptBase, ref gPoint pt, string csPrompt) => GetPoint(doc, ref pt, csPrompt);

        public static vdLayout CreateLayout(vdDocument doc, string csName)
        {
            // An existing layout of that name is reused; a new one is registered with the document
            // before being added. Either way it becomes active, so later drawing calls go into it.
            var l = doc.LayOuts.FindName(csName);
            if (l == null) { l = new vdLayout { Name = csName }; l.SetUnRegisterDocument(doc); doc.LayOuts.AddItem(l); }
            doc.ActiveLayOut = l;
            return l;
        }
        /// <summary>
        /// An unknown name activates the model instead.
        /// </summary>
        public static void SetCurrentLayout(vdDocument doc, string csName) { var l = doc.LayOuts.FindName(csName); doc.ActiveLayOut = l ?? doc.Model; }
        /// <summary>Viewport over the bounding rectangle of the corner points, in the active layout.</summary>
        public static vdHandle CreateViewport(vdDocument doc, string csLayer, List<Point3D> liCorners)
        {
            // Only X and Y count: the viewport is centred at Z 0 over the rectangle spanning all
            // corners. Example: corners (0,0) and (10,4) give centre (5,2), width 10 and height 4.
            // The list needs at least one corner, or the start values stay.
            double x0 = double.MaxValue, y0 = double.MaxValue, x1 = double.MinValue, y1 = double.MinValue;
            foreach (Point3D p in liCorners) { x0 = Math.Min(x0, p.X); y0 = Math.Min(y0, p.Y); x1 = Math.Max(x1, p.X); y1 = Math.Max(y1, p.Y); }
            var f = new vdViewport(); f.Center = new gPoint((x0 + x1) / 2, (y0 + y1) / 2, 0); f.Width = x1 - x0; f.Height = y1 - y0;
            // No colour and no XData are passed, so the viewport keeps the document defaults and
            // gets no tooltip.
            return Add(doc, f, csLayer, null, null, 0, null);
        }

        // ---- document settings ----
        public static void LinetypeSet(vdDocument doc, string csName) { var lt = doc.LineTypes.FindName(csName); if (lt != null) doc.ActiveLineType = lt; }
        /// <summary>
        /// An unknown name leaves the active style unchanged, as LinetypeSet does for line types.
        /// </summary>
        public static void TextStyleSet(vdDocument doc, string csName) { var st = doc.TextStyles.FindName(csName); if (st != null) doc.ActiveTextStyle = st; }
        /// <summary>
        /// Entries are numbered from 0 in the collection's order; a null document gives an empty
        /// table.
        /// </summary>
        public static CL_aldenorTypeTable GetLineTypeTable(vdDocument doc) { var t = new CL_aldenorTypeTable(); int i = 0; if (doc != null) foreach (vdLineType l in doc.LineTypes) t.AddToList(i++, -1, l.Name, l); return t; }
        public static CL_aldenorTypeTable GetTextStyleTable(vdDocument doc) { var t = new CL_aldenorTypeTable(); int i = 0; if (doc != null) foreach (vdTextstyle s in doc.TextStyles) t.AddToList(i++, -1, s.Name, s); return t; }

        /// <summary>Full path of a file given plainly, relative to the working folder or to the program folder.</summary>
        public static bool FileExist(string csFile, ref string csFull)
        {
            // Tries the name as given (relative to the working folder, or absolute), then under
            // the program folder; the first existing file sets csFull to its full path. A null or
            // empty name gives false, and csFull is untouched whenever false is returned.
            foreach (string f in new[] { csFile, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, csFile ?? "") })
                if (!string.IsNullOrEmpty(csFile) && File.Exists(f)) { csFull = Path.GetFullPath(f); return true; }
            return false;
        }
    }
}
