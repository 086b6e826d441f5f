// Stand-in for the outside CAD component VectorDraw (not the real component): collections, layouts, document.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.Constants;
using VectorDraw.Render;
using VectorDraw.Actions;

namespace VectorDraw.Professional.vdCollections
{
    public class vdCollection<T> : IEnumerable<T> where T : class
    {
        internal readonly List<T> items = new List<T>();
        public vdDocument Owner { get; set; }
        public int Count => items.Count;
        public T this[int i] => items[i];
        public virtual bool AddItem(T o)
        {
            if (o == null || items.Contains(o)) return false;
            if (o is vdBaseObject b) Owner?.Register(b); items.Add(o); return true;
        }
        public void Add(T o) => AddItem(o);
        public bool RemoveItem(T o) => items.Remove(o);
        public void RemoveAt(int i) => items.RemoveAt(i);
        public void RemoveAll() => items.Clear();
        public void Clear() => items.Clear();
        public bool Contains(T o) => items.Contains(o);
        public int IndexOf(T o) => items.IndexOf(o);
        public T Last() => items.Count == 0 ? null : items[items.Count - 1];
        public T FindFromHandle(vdHandle h) => items.FirstOrDefault(x => (x as vdBaseObject)?.Handle == h);
        public IEnumerator<T> GetEnumerator() => items.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class vdEntities : vdCollection<vdFigure>
    {
        public void EraseAll() { foreach (var f in items) f.Deleted = true; }
        public void Update(bool all = true) { foreach (var f in items) f.Update(); }
        public void UpdateBounds() { }
        public Box GetBoundingBox(bool a = true, bool b = true) { var r = new Box(); foreach (var f in items) if (f.IsVisible()) r.AddBox(f.BoundingBox); return r; }
    }

    public class vdNamedCollection<T> : vdCollection<T> where T : vdPrimary
    {
        internal Func<T, string> name;
        public T FindName(string n) => items.FirstOrDefault(x => string.Equals(name(x), n, StringComparison.OrdinalIgnoreCase));
        public T this[string n] => FindName(n);
        public int Index(string n) => items.FindIndex(x => string.Equals(name(x), n, StringComparison.OrdinalIgnoreCase));
    }

    public class vdLayers : vdNamedCollection<vdLayer>
    {
        public vdLayers() { name = l => l.Name; }
        public vdLayer Add(string n) { var l = FindName(n); if (l == null) { l = new vdLayer { Name = n }; l.SetUnRegisterDocument(Owner); l.setDocumentDefaults(); AddItem(l); } return l; }
    }
    public class vdBlocks : vdNamedCollection<vdBlock>
    {
        public vdBlocks() { name = l => l.Name; }
        public vdBlock Add(string n) { var l = FindName(n); if (l == null) { l = new vdBlock { Name = n }; l.SetUnRegisterDocument(Owner); AddItem(l); } return l; }
    }
    public class vdLineTypes : vdNamedCollection<vdLineType>
    {
        public vdLineTypes() { name = l => l.Name; }
        public vdLineType DPIDash => FindName("DPIDash") ?? Make("DPIDash");
        public vdLineType Solid => FindName("Solid") ?? Make("Solid");
        public vdLineType ByLayer => FindName("ByLayer") ?? Make("ByLayer");
        vdLineType Make(string n) { var l = new vdLineType { Name = n }; AddItem(l); return l; }
    }
    public class vdTextstyles : vdNamedCollection<vdTextstyle>
    {
        public vdTextstyles() { name = l => l.Name; }
        public vdTextstyle Standard => FindName("Standard") ?? Add("Standard");
        public vdTextstyle Add(string n) { var l = FindName(n); if (l == null) { l = new vdTextstyle { Name = n }; AddItem(l); } return l; }
    }
    public class vdViews : vdNamedCollection<vdView> { public vdViews() { name = v => v.Name; } }
    public class vdLayouts : vdNamedCollection<vdLayout>
    {
        public vdLayouts() { name = l => l.Name; }
    }

    public class vdSelection : vdEntities
    {
        public string Name { get; set; } = "";
        public vdSelection() { }
        public vdSelection(string name) { Name = name; }
        public void SetUnRegisterDocument(vdDocument doc) { Owner = null; Doc = doc; }
        internal vdDocument Doc;
        public override bool AddItem(vdFigure o) { if (o == null || items.Contains(o)) return false; items.Add(o); return true; }
        /// <summary>
        /// checkExist and check are ignored in this stub, so duplicates are always refused and
        /// RemoveInVisibleEntities removes nothing, whereas VectorDraw applies the chosen check.
        /// </summary>
        public bool AddItem(vdFigure o, bool checkExist, AddItemCheck check) => AddItem(o);
        public enum AddItemCheck { Nochecking, RemoveInVisibleEntities, None }
        /// <summary>
        /// This stub takes a figure only when its bounding box lies wholly inside the box spanned
        /// by the first and last point. It takes every visible figure for All, vdAll or fewer than
        /// two points, and does not tell the other modes apart. VectorDraw also supports crossing
        /// selection, where a figure only has to touch the window.
        /// </summary>
        public void Select(RenderSelect.SelectingMode mode, gPoints pts)
        {
            var doc = Doc; if (doc == null) return;
            var b = pts == null || pts.Count < 2 ? null : new Box(pts[0], pts[pts.Count - 1]);
            // "LastObject": the figure added last
            if (Name == "LastObject") { var l = doc.ActiveLayOut.Entities.LastOrDefault(f => f.IsVisible()); if (l != null) AddItem(l); return; }
            foreach (var f in doc.ActiveLayOut.Entities)
                if (f.IsVisible() && (b == null || mode == RenderSelect.SelectingMode.All || mode == RenderSelect.SelectingMode.vdAll || f.BoundingBox.Points().All(b.PointInBox))) AddItem(f);
        }
        public void ApplyFilter(vdFilterObject filter, RenderSelect.SelectingMode mode)
        {
            if (Doc == null) return;
            foreach (var f in Doc.ActiveLayOut.Entities) if (filter == null || filter.Match(f)) AddItem(f);
        }
        public void ApplyFilter(vdFilterObject filter) => ApplyFilter(filter, RenderSelect.SelectingMode.All);
        public void FilterSelect(vdFilterObject filter) => ApplyFilter(filter, RenderSelect.SelectingMode.All);
    }

    public class vdStringList : List<string> { public void AddItem(string s) => Add(s); public void RemoveAll() => Clear(); }
    public class vdFilterObject
    {
        public vdStringList Types { get; } = new vdStringList();
        public vdStringList Layers { get; } = new vdStringList();
        internal bool Match(vdFigure f) => (Types.Count == 0 || Types.Contains(f.GetType().Name, StringComparer.OrdinalIgnoreCase)) && (Layers.Count == 0 || (f.Layer != null && Layers.Contains(f.Layer.Name)));
    }

    public class vdSelections : vdCollection<vdSelection>
    {
        public vdSelection FindName(string n) => items.FirstOrDefault(x => x.Name == n);
        public vdSelection Add(string n) { var s = FindName(n); if (s == null) { s = new vdSelection(n); s.Doc = Owner; items.Add(s); } return s; }
        public override bool AddItem(vdSelection o) { if (o == null || items.Contains(o)) return false; o.Doc = o.Doc ?? Owner; items.Add(o); return true; }
    }
}

static class BoxExt
{
    internal static IEnumerable<gPoint> Points(this Box b) { if (!b.IsEmpty) { yield return b.Min; yield return b.Max; } }
}

namespace VectorDraw.Professional.vdPrimaries
{
    public class vdLayout : vdPrimary
    {
        public string Name { get; set; } = "Model";
        public vdEntities Entities { get; set; } = new vdEntities();
        public gPoint ViewCenter { get => Render.ViewCenter; set => Render.ViewCenter = value; }
        public double ViewSize { get => Render.ViewSize; set => Render.ViewSize = value; }
        public int DisplayWidth => Render.Width;
        public int DisplayHeight => Render.Height;
        public vdRender Render { get; } = new vdRender();
        public vdPrint Printer { get; } = new vdPrint();
        public VdConstSpaceMode SpaceMode { get; set; }
        Matrix ucs = new Matrix();
        public void UCS(string name) { if (string.Equals(name, "WORLD", StringComparison.OrdinalIgnoreCase)) ucs = new Matrix(); }
        public vdSectionClips Sections { get; } = new vdSectionClips();
        vdViewport activeVp;
        public vdViewport ActiveViewPort { get => activeVp ?? Entities.OfType<vdViewport>().FirstOrDefault(v => !v.Deleted); set => activeVp = value; }
        // rotation part of the view; ViewCenter is given in view coordinates
        public Matrix World2ViewMatrix { get; set; } = new Matrix();
        public Matrix View2WorldMatrix => World2ViewMatrix.GetInvertion();
        public Matrix World2UserMatrix => ucs.GetInvertion();
        public Matrix User2WorldMatrix => ucs.Clone();
        public Matrix Pixel2ViewMatrix
        {
            get
            {
                double s = ViewSize / Math.Max(1, DisplayHeight);
                var m = new Matrix(); m.TranslateMatrix(-DisplayWidth / 2.0, -DisplayHeight / 2.0, 0); m.ScaleMatrix(s, -s, 1); m.TranslateMatrix(ViewCenter.x, ViewCenter.y, 0); return m;
            }
        }
        public bool ShowUCSAxis { get; set; } = true;
        public void SetFromView(vdView v) { World2ViewMatrix = v.World2ViewMatrix.Clone(); ViewCenter = World2ViewMatrix.Transform(v.ViewCenter); ViewSize = v.ViewSize; }
        public void ZoomExtents()
        {
            var b = new Box(); foreach (var f in Entities) if (f.IsVisible()) foreach (var p in f.BoundingBox.Points()) b.AddPoint(World2ViewMatrix.Transform(p));
            if (b.IsEmpty) return;
            ViewCenter = b.MidPoint; ViewSize = Math.Max(b.Height, b.Width * DisplayHeight / Math.Max(1.0, DisplayWidth)) * 1.05;
        }
        public void ZoomWindow(gPoint a, gPoint b) { a = World2ViewMatrix.Transform(a); b = World2ViewMatrix.Transform(b); ViewCenter = gPoint.MidPoint(a, b); ViewSize = Math.Max(Math.Abs(b.y - a.y), Math.Abs(b.x - a.x) * DisplayHeight / Math.Max(1.0, DisplayWidth)); }
        public void ZoomScale(double f) { ViewSize /= f; }
        /// <summary>
        /// Empty in this stub, so nothing is drawn onto the Graphics, whereas VectorDraw renders
        /// the layout into it.
        /// </summary>
        public void RenderToGraphics(System.Drawing.Graphics g, Box b, int w, int h) { }
        public override void SetUnRegisterDocument(vdDocument doc) { base.SetUnRegisterDocument(doc); Entities.Owner = doc; }
        public override string ToString() => Name;
    }

    public class vdLayoutSplit : vdLayout
    {
        public enum SplitStyleEnum { SingleView, Horizontal, Vertical, TwoVertViewports, TwoVertical, TwoHorizontal, ThreeRight, ThreeLeftId1, ThreeLeftId2, ThreeLeftId3, ThreeLeftId4, Four, Four_None, Eight, Eight_None }
        public SplitStyleEnum SplitStyle { get; set; }
        int vpId;
        public int ActiveViewPortId { get => vpId; set { vpId = value; if (value >= 0 && value < Entities.Count) ActiveViewPort = Entities[value] as vdViewport; } }
        public vdLayoutSplit() { }
        public vdLayoutSplit(vdDocument doc, string name, SplitStyleEnum style)
        {
            Name = name; SplitStyle = style; SetUnRegisterDocument(doc);
            var s = style.ToString(); int n = s.StartsWith("Eight") ? 8 : s.StartsWith("Four") ? 4 : s.StartsWith("Three") ? 3 : style == SplitStyleEnum.SingleView ? 1 : 2;
            int cols = n == 4 ? 2 : n == 8 ? 4 : s.Contains("Horizontal") ? 1 : n, rows = n / cols;
            for (int i = 0; i < n; i++) Entities.AddItem(new vdViewport { Width = Render.Width / cols, Height = Render.Height / rows, Center = new gPoint((i % cols + 0.5) * Render.Width / cols, (i / cols + 0.5) * Render.Height / rows) });
            ActiveViewPortId = 0;
        }
    }

    public class vdPrint
    {
        public bool LandScape { get; set; }
        public PrinterScale PrintScale { get; set; } = new PrinterScale(1, 1);
        public MARGINS margins { get; set; } = new MARGINS(0, 0, 0, 0);
        public void InitializePreviewFormProperties(bool a, bool b, bool c, bool d) { }
        public void PrintExtents() { }
        public void PrintScaleToFit() { }
    }
}

namespace VectorDraw.Professional.vdObjects
{
    public class vdView : vdPrimary
    {
        public string Name { get; set; } = "";
        public gPoint ViewCenter { get; set; } = new gPoint();
        public double ViewSize { get; set; } = 100;
        public Matrix World2ViewMatrix { get; set; } = new Matrix();
        public vdView() { }
        public vdView(vdDocument doc, string name) { SetUnRegisterDocument(doc); Name = name; }
        // ViewCenter kept in world coordinates
        public void SetFromLayout(vdLayout l) { World2ViewMatrix = l.World2ViewMatrix.Clone(); ViewCenter = l.View2WorldMatrix.Transform(l.ViewCenter); ViewSize = l.ViewSize; }
    }
    public class vdLight { public enum LightIntensity { Default, Low, Medium, High } public LightIntensity Intensity { get; set; } public Vector Direction { get; set; } = new Vector(0, 0, -1); }
    public class vdLights { public vdLight Default { get; } = new vdLight(); }
    public class vdUndoHistory { public bool Enabled { get; private set; } = true; public void PushEnable(bool b) { Enabled = b; } }
    public class vdFileProperties
    {
        [Flags] public enum PDFExportPropertiesFlags { None = 0, Center = 1 }
        public PDFExportPropertiesFlags PDFExportProperties { get; set; }
    }

    public class PrinterScale { public double Paper, Drawing; public PrinterScale(double paper, double drawing) { Paper = paper; Drawing = drawing; } }
    public struct MARGINS { public int Left, Top, Right, Bottom; public MARGINS(int l, int t, int r, int b) { Left = l; Top = t; Right = r; Bottom = b; } }
    public class vdRenderProperties
    {
        public int PickSize { get; set; } = 5;
        public string CustomRenderTypeName { get; set; } = "";
        public vdRender.RenderingQualityMode LineDrawQualityMode { get; set; } = vdRender.RenderingQualityMode.HighQuality;
    }
    public class vdPalette { public System.Drawing.Color Background { get; set; } = System.Drawing.Color.Black; public System.Drawing.Color Forground { get; set; } = System.Drawing.Color.White; }

    public class vdDocument : vdBaseObject
    {
        ulong nextHandle = 1;
        readonly Dictionary<ulong, vdBaseObject> byHandle = new Dictionary<ulong, vdBaseObject>();
        public vdLayers Layers { get; } = new vdLayers();
        public vdBlocks Blocks { get; } = new vdBlocks();
        public vdLineTypes LineTypes { get; } = new vdLineTypes();
        public vdTextstyles TextStyles { get; } = new vdTextstyles();
        public vdLayouts LayOuts { get; } = new vdLayouts();
        public vdSelections Selections { get; } = new vdSelections();
        public vdLayout Model { get; }
        public vdPalette Palette { get; } = new vdPalette();
        public vdCommandAction CommandAction { get; }
        public vdLayer ActiveLayer { get; set; }
        public vdTextstyle ActiveTextStyle { get; set; }
        public vdLineType ActiveLineType { get; set; }
        public vdColor ActivePenColor { get; set; } = new vdColor { ByLayer = true };
        public VdConstLineWeight ActiveLineWeight { get; set; } = VdConstLineWeight.LW_BYLAYER;
        public string FileName { get; set; } = "";
        public bool IsModified { get; set; }
        public vdDocument Document => this;
        vdLayout active;
        public vdLayout ActiveLayOut { get => active ?? Model; set => active = value; }
        public vdViewport ActiveViewPort => ActiveLayOut.ActiveViewPort;
        public Matrix World2UserMatrix => ActiveLayOut.World2UserMatrix;
        public Matrix User2WorldMatrix => ActiveLayOut.User2WorldMatrix;
        public int RedrawCount { get; private set; }
        public enum InsUnitsEnum { Undefined = 0, Inches = 1, Feet = 2, Millimeters = 4, Centimeters = 5, Meters = 6, meter = 6 }
        public enum MouseLogicEnum { Default, Precision1 }
        public delegate void GripSelectionModifiedEventHandler(object sender, vdLayout layout, vdSelection gripSelection);
        public delegate void ActionDrawEventHandler(object sender, object action, bool isHideMode, ref bool cancel);
        public event GripSelectionModifiedEventHandler GripSelectionModified;
        public event ActionDrawEventHandler OnActionDraw;
        public InsUnitsEnum InsUnits { get; set; }
        public MouseLogicEnum MouseLogic { get; set; }
        public bool EnableAutoFocus { get; set; }
        public bool EnableAutoGripOn { get; set; } = true;
        public bool ShowUCSAxis { get; set; } = true;
        public bool LineWeightDisplay { get; set; }
        public double MouseWheelZoomScale { get; set; } = 0.8;
        public VdConstAngDir Angdir { get; set; }
        public AUnits aunits { get; set; } = new AUnits();
        public vdLights Lights { get; } = new vdLights();
        public vdUndoHistory UndoHistory { get; } = new vdUndoHistory();
        public vdFileProperties FileProperties { get; } = new vdFileProperties();
        public vdViews Views { get; } = new vdViews();
        public vdLayout ActionLayout => ActiveLayOut;
        public Matrix Pixel2ViewMatrix => ActiveLayOut.Pixel2ViewMatrix;
        public gPoint ViewCenter { get => ActiveLayOut.ViewCenter; set => ActiveLayOut.ViewCenter = value; }
        public double ViewSize { get => ActiveLayOut.ViewSize; set => ActiveLayOut.ViewSize = value; }
        public Matrix World2ViewMatrix => ActiveLayOut.World2ViewMatrix;
        public Matrix View2WorldMatrix => ActiveLayOut.View2WorldMatrix;
        public vdRenderProperties GlobalRenderProperties { get; } = new vdRenderProperties();
        // erased figures leave the drawing for good
        public void ClearEraseItems()
        {
            foreach (var e in new[] { Model.Entities }.Concat(LayOuts.Select(l => l.Entities)).Concat(Blocks.Select(b => b.Entities)))
                foreach (var f in e) if (f.Deleted) e.RemoveItem(f);
            foreach (var k in byHandle.Where(kv => kv.Value.Deleted).Select(kv => kv.Key).ToList()) byHandle.Remove(k);
        }
        public void GarbageCollector() => ClearEraseItems();
        public vdRender.Mode RenderMode { get; set; }
        public VectorDraw.Professional.ActionUtilities.vdActionUtility ActionUtility { get; } = new VectorDraw.Professional.ActionUtilities.vdActionUtility();

        public vdDocument()
        {
            base.Document = this;
            Views.Owner = Layers.Owner = Blocks.Owner = LineTypes.Owner = TextStyles.Owner = LayOuts.Owner = Selections.Owner = this;
            Model = new vdLayout { Name = "Model" }; Register(Model); Model.SetUnRegisterDocument(this);
            CommandAction = new vdCommandAction(this);
            New();
        }

        internal void Register(vdBaseObject o)
        {
            if (o.Handle == null || o.Handle.Value == 0) o.Handle = new vdHandle(nextHandle++);
            else if (o.Handle.Value >= nextHandle) nextHandle = o.Handle.Value + 1;
            o.Document = this; byHandle[o.Handle.Value] = o;
            if (o is vdFigure f && f.Layer == null) f.Layer = ActiveLayer;
            if (o is vdFigure g && g.LineType == null) g.LineType = ActiveLineType;
            if (o is vdBlock b) b.Entities.Owner = this;
            if (o is vdLayout l) l.Entities.Owner = this;
            IsModified = true;
        }

        public vdBaseObject FindFromHandle(vdHandle h, Type t)
        {
            if (h == null || !byHandle.TryGetValue(h.Value, out var o)) return null;
            return t == null || t.IsInstanceOfType(o) ? o : null;
        }
        public vdBaseObject FindFromHandle(vdHandle h) => FindFromHandle(h, null);
        public vdBaseObject FindFromId(ulong id) => FindFromHandle(new vdHandle(id), null);

        public void New()
        {
            byHandle.Clear(); nextHandle = 1; Register(Model);
            Views.Clear(); Layers.Clear(); Blocks.Clear(); LineTypes.Clear(); TextStyles.Clear(); LayOuts.Clear(); Selections.Clear(); Model.Entities.Clear();
            ActiveLayer = Layers.Add("0"); ActiveTextStyle = TextStyles.Standard; ActiveLineType = LineTypes.ByLayer; ActiveLayOut = null; FileName = ""; IsModified = false;
        }

        /// <summary>
        /// This stub only counts calls in RedrawCount and repaints nothing, whereas VectorDraw
        /// redraws the drawing on its control.
        /// </summary>
        public void Redraw(bool b) { RedrawCount++; }
        public void Redraw() => Redraw(true);
        /// <summary>
        /// The text is dropped in this stub, whereas VectorDraw shows it on its command prompt.
        /// </summary>
        public void Prompt(string s) { }
        public void ZoomExtents() => ActiveLayOut.ZoomExtents();

        public bool SaveAs(string file) => SaveAs(file, null, null);
        public bool IsvalidSaveFormat(string file) => new[] { ".vdml", ".vdcl", ".dxf", ".vdf" }.Contains(Path.GetExtension(file ?? "").ToLowerInvariant());
        public bool SaveAs(string file, object options, string version)
        {
            if (!IsvalidSaveFormat(file)) return false;
            try { vdPlainFile.Write(this, file); FileName = file; IsModified = false; return true; }
            catch (Exception) { return false; }
        }
        public bool Open(string file)
        {
            if (!File.Exists(file)) return false;
            try { New(); vdPlainFile.Read(this, file); FileName = file; IsModified = false; return true; }
            catch (Exception) { New(); return false; }
        }
        public bool Save() => SaveAs(FileName);
    }
}
