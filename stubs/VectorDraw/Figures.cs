// Stand-in for the outside CAD component VectorDraw (not the real component): drawing figures.
using System;
using System.Collections.Generic;
using System.Linq;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.Constants;

namespace VectorDraw.Professional.vdFigures
{
    public class vdLine : vdCurve
    {
        public gPoint StartPoint { get; set; } = new gPoint();
        public gPoint EndPoint { get; set; } = new gPoint();
        public vdLine() { }
        public vdLine(gPoint s, gPoint e) { StartPoint = s; EndPoint = e; }
        public vdLine(vdDocument doc, gPoint s, gPoint e) : this(s, e) { SetUnRegisterDocument(doc); }
        public vdLine(vdDocument doc) { SetUnRegisterDocument(doc); }
        public double Length() => StartPoint.Distance3D(EndPoint);
        // 2D intersections with another figure; VdIntExtendThis treats this line as infinite.
        public bool IntersectWith(vdFigure other, VdConstInters mode, gPoints result)
        {
            bool extThis = mode == VdConstInters.VdIntExtendThis || mode == VdConstInters.VdIntExtendBoth, extArg = mode == VdConstInters.VdIntExtendArg || mode == VdConstInters.VdIntExtendBoth;
            gPoint a = StartPoint, b = EndPoint; double dx = b.x - a.x, dy = b.y - a.y; int n0 = result.Count;
            Action<gPoint> add = p => { if (!result.Skip(n0).Any(q => q.AreEqual(p, 1e-9))) result.Add(p); };
            if (other is vdCircle c)
            {
                double fx = a.x - c.Center.x, fy = a.y - c.Center.y, A = dx * dx + dy * dy, B = 2 * (fx * dx + fy * dy), C = fx * fx + fy * fy - c.Radius * c.Radius, D = B * B - 4 * A * C;
                if (A > 0 && D >= 0) foreach (var t in new[] { (-B - Math.Sqrt(D)) / (2 * A), (-B + Math.Sqrt(D)) / (2 * A) }) if (extThis || (t >= -1e-12 && t <= 1 + 1e-12)) add(new gPoint(a.x + t * dx, a.y + t * dy, a.z + t * (b.z - a.z)));
                return result.Count > n0;
            }
            gPoints pts; bool closed = false;
            switch (other)
            {
                case vdLine l: pts = new gPoints { l.StartPoint, l.EndPoint }; break;
                case vdRect r: pts = r.Corners(); break;
                case vdPolyline pl: pts = new gPoints(pl.VertexList); closed = pl.IsClosed(); break;
                case vdInfinityLine il: pts = new gPoints { il.BasePoint, il.BasePoint + il.Direction }; extArg = true; break;
                default: return false;
            }
            if (closed && pts.Count > 1) pts.Add(pts[0]);
            for (int i = 1; i < pts.Count; i++)
            {
                gPoint p = pts[i - 1], q = pts[i]; double ex = q.x - p.x, ey = q.y - p.y, den = dx * ey - dy * ex;
                if (Math.Abs(den) < 1e-15) continue;
                double t = ((p.x - a.x) * ey - (p.y - a.y) * ex) / den, u = ((p.x - a.x) * dy - (p.y - a.y) * dx) / den;
                if ((extThis || (t >= -1e-12 && t <= 1 + 1e-12)) && (extArg || (u >= -1e-12 && u <= 1 + 1e-12))) add(new gPoint(a.x + t * dx, a.y + t * dy, a.z + t * (b.z - a.z)));
            }
            return result.Count > n0;
        }
        public gPoint MidPoint => gPoint.MidPoint(StartPoint, EndPoint);
        public override void Transformby(Matrix m) { StartPoint = m.Transform(StartPoint); EndPoint = m.Transform(EndPoint); }
        internal override IEnumerable<gPoint> Points() { yield return StartPoint; yield return EndPoint; }
        internal override void CopyDeep() { base.CopyDeep(); StartPoint = StartPoint.Clone(); EndPoint = EndPoint.Clone(); }
    }

    public class vdInfinityLine : vdFigure
    {
        public gPoint BasePoint { get; set; } = new gPoint();
        public Vector Direction { get; set; } = new Vector(1, 0, 0);
        public VdConstInfinityLineType InfinityType { get; set; }
        public vdInfinityLine() { }
        public vdInfinityLine(gPoint bp, Vector dir) { BasePoint = bp; Direction = dir; }
        public override void Transformby(Matrix m) { var p2 = m.Transform(BasePoint + Direction); BasePoint = m.Transform(BasePoint); Direction = new Vector(BasePoint, p2); }
        internal override IEnumerable<gPoint> Points() { yield return BasePoint; }
        internal override void CopyDeep() { base.CopyDeep(); BasePoint = BasePoint.Clone(); Direction = new Vector(Direction.x, Direction.y, Direction.z); }
    }

    public class vdPolyline : vdCurve
    {
        public Vertexes VertexList { get; set; } = new Vertexes();
        public VdConstPlineFlag Flag { get; set; }
        public VdConstSplineFlag SPlineFlag { get; set; }
        public vdPolyline() { }
        public vdPolyline(vdDocument doc) { SetUnRegisterDocument(doc); }
        public vdPolyline(vdDocument doc, gPoints pts) : this(doc) { VertexList = new Vertexes(pts); }
        public void AppendVertex(Vertex v) => VertexList.Add(v);
        public bool IsClosed() => Flag == VdConstPlineFlag.PlFlagCLOSE;
        /// <summary>
        /// Bulge is ignored here and all segments count as straight, whereas VectorDraw measures a
        /// bulged segment as an arc; Area below does the same.
        /// </summary>
        public double Length() { var p = new gPoints(VertexList); if (IsClosed()) p.makeClosed(); return p.Length(); }
        public double Area()
        {
            double a = 0; int n = VertexList.Count;
            for (int i = 0; i < n; i++) { var p = VertexList[i]; var q = VertexList[(i + 1) % n]; a += p.x * q.y - q.x * p.y; }
            return Math.Abs(a) / 2;
        }
        public override void Transformby(Matrix m) { for (int i = 0; i < VertexList.Count; i++) VertexList[i] = new Vertex(m.Transform(VertexList[i])) { Bulge = VertexList[i].Bulge }; }
        internal override IEnumerable<gPoint> Points() => VertexList;
        internal override void CopyDeep() { base.CopyDeep(); VertexList = new Vertexes(VertexList.Select(p => new Vertex(p) { Bulge = ((Vertex)p).Bulge })); }
    }

    public class vdPolyhatch : vdFigure { }
    public abstract class vdCurve : vdFigure
    {
        // n equal parts: n points on a closed curve, n + 1 on an open one
        public virtual gPoints Divide(int n)
        {
            var r = new gPoints(); if (n < 1) return r;
            var pts = new gPoints(Points()); if (this is vdPolyline pl && pl.IsClosed()) pts.makeClosed();
            double len = pts.Length(), step = len / n; bool closed = pts.Count > 1 && pts[0].AreEqual(pts[pts.Count - 1]);
            for (int k = 0; k < (closed ? n : n + 1); k++) r.Add(At(pts, k * step));
            return r;
        }
        static gPoint At(gPoints p, double d)
        {
            for (int i = 1; i < p.Count; i++) { double l = p[i - 1].Distance3D(p[i]); if (d <= l || i == p.Count - 1) { double t = l == 0 ? 0 : Math.Min(1, d / l); return p[i - 1] + (p[i] - p[i - 1]) * t; } d -= l; }
            return p.Count > 0 ? p[0].Clone() : new gPoint();
        }
    }

    // items are always Vertex objects
    public class Vertexes : gPoints
    {
        public Vertexes() { }
        public Vertexes(IEnumerable<gPoint> p) { AddRange(p); }
        public new void Add(gPoint p) => base.Add(p as Vertex ?? new Vertex(p));
        public void Add(double x, double y, double z, double bulge) => base.Add(new Vertex(x, y, z, bulge));
        public new void AddRange(IEnumerable<gPoint> p) { foreach (var q in p) Add(q); }
        public new void Insert(int i, gPoint p) => base.Insert(i, p as Vertex ?? new Vertex(p));
        public new void InsertAt(int i, gPoint p) => Insert(i, p);
        public new void AddItem(gPoint p) => Add(p);
        public new void makeClosed() { if (Count > 1 && !this[0].AreEqual(this[Count - 1])) Add(new Vertex(this[0])); }
        public new Vertex this[int i] { get => (Vertex)base[i]; set => base[i] = value; }
    }

    public class vdCircle : vdCurve
    {
        public gPoint Center { get; set; } = new gPoint();
        public double Radius { get; set; }
        public vdCircle() { }
        public vdCircle(vdDocument doc) { SetUnRegisterDocument(doc); }
        public vdCircle(vdDocument doc, gPoint c, double r) : this(doc) { Center = c; Radius = r; }
        public double Area() => Math.PI * Radius * Radius;
        public override gPoints Divide(int n) { var r = new gPoints(); for (int k = 0; k < n; k++) r.Add(Center.Polar(2 * Math.PI * k / n, Radius)); return r; }
        public double Length() => 2 * Math.PI * Radius;
        public override void Transformby(Matrix m) { var e = m.Transform(Center.Polar(0, Radius)); Center = m.Transform(Center); Radius = Center.Distance3D(e); }
        internal override IEnumerable<gPoint> Points() { yield return new gPoint(Center.x - Radius, Center.y - Radius, Center.z); yield return new gPoint(Center.x + Radius, Center.y + Radius, Center.z); }
        internal override void CopyDeep() { base.CopyDeep(); Center = Center.Clone(); }
    }

    public class vdText : vdFigure
    {
        public string TextString { get; set; } = "";
        public gPoint InsertionPoint { get; set; } = new gPoint();
        public double Height { get; set; } = 1;
        public double Rotation { get; set; }
        public double WidthFactor { get; set; } = 1;
        public VdConstHorJust HorJustify { get; set; }
        public VdConstVerJust VerJustify { get; set; }
        public vdTextstyle Style { get; set; }
        public bool Bold { get; set; }
        public vdText() { }
        public vdText(vdDocument doc) { SetUnRegisterDocument(doc); }
        /// <summary>
        /// Only the insertion point and the rotation follow the matrix here, so Height and
        /// WidthFactor stay the same under scaling, whereas VectorDraw scales the text as well.
        /// </summary>
        public override void Transformby(Matrix m) { var d = m.Transform(InsertionPoint.Polar(Rotation, 1)); InsertionPoint = m.Transform(InsertionPoint); Rotation = Globals.GetAngle(InsertionPoint, d); }
        internal override IEnumerable<gPoint> Points() { yield return InsertionPoint; yield return InsertionPoint.Polar(Rotation, Height * WidthFactor * TextString.Length) + new gPoint(0, Height); }
        internal override void CopyDeep() { base.CopyDeep(); InsertionPoint = InsertionPoint.Clone(); }
    }

    public class vdInsert : vdFigure
    {
        public vdBlock Block { get; set; }
        public gPoint InsertionPoint { get; set; } = new gPoint();
        public double Xscale { get; set; } = 1;
        public double Yscale { get; set; } = 1;
        public double Zscale { get; set; } = 1;
        public double Rotation { get; set; }
        public vdInsert() { }
        public vdInsert(vdDocument doc) { SetUnRegisterDocument(doc); }
        // ECS of the insert: block coordinates to world coordinates.
        public Matrix EcsMatrix = new Matrix();
        public Matrix BlockToWorld()
        {
            var m = new Matrix();
            if (Block != null) m.TranslateMatrix(-Block.Origin.x, -Block.Origin.y, -Block.Origin.z);
            m.ScaleMatrix(Xscale, Yscale, Zscale); m.RotateZMatrix(Rotation); m.Multiply(EcsMatrix);
            m.TranslateMatrix(InsertionPoint); return m;
        }
        public override void Transformby(Matrix m)
        {
            // keep the insertion point and the rotation in the figure; the rest of the transform stays in EcsMatrix
            var ip = InsertionPoint.Clone();
            var rest = new Matrix(); rest.RotateZMatrix(Rotation); rest.Multiply(EcsMatrix); rest.TranslateMatrix(ip); rest.Multiply(m);
            InsertionPoint = m.Transform(ip);
            rest.TranslateMatrix(-InsertionPoint.x, -InsertionPoint.y, -InsertionPoint.z);
            var ux = rest.Transform(new Vector(1, 0, 0));
            if (Math.Abs(ux.z) < 1e-12 && Math.Abs(rest.A22 - 1) < 1e-12) { Rotation = Math.Atan2(ux.y, ux.x); EcsMatrix = new Matrix(); }
            else { Rotation = 0; EcsMatrix = rest; }
        }
        public vdEntities Explode()
        {
            var r = new vdEntities(); if (Block == null) return r; var m = BlockToWorld();
            foreach (vdFigure f in Block.Entities) { var c = f.Clone(Document); c.Transformby(m); r.AddItem(c); }
            return r;
        }
        internal override IEnumerable<gPoint> Points() { var m = BlockToWorld(); return Block == null ? new[] { InsertionPoint } : Block.Entities.Cast<vdFigure>().SelectMany(f => f.Points()).Select(m.Transform).ToList(); }
        internal override void CopyDeep() { base.CopyDeep(); InsertionPoint = InsertionPoint.Clone(); EcsMatrix = EcsMatrix.Clone(); }
    }

    public class vdPolyface : vdFigure
    {
        public gPoints VertexList { get; set; } = new gPoints();
        public List<int> FaceList { get; set; } = new List<int>();
        public vdPolyface() { }
        public vdPolyface(vdDocument doc) { SetUnRegisterDocument(doc); }
        public void AddFace(int a, int b, int c, int d, int color) { FaceList.AddRange(new[] { a, b, c, d, color }); }
        public override void Transformby(Matrix m) { VertexList.Transformby(m); }
        internal override IEnumerable<gPoint> Points() => VertexList;
        internal override void CopyDeep() { base.CopyDeep(); VertexList = VertexList.Clone(); FaceList = new List<int>(FaceList); }
    }

    public class vdRect : vdFigure
    {
        public gPoint InsertionPoint { get; set; } = new gPoint();
        public double Width { get; set; }
        public double Height { get; set; }
        public double Rotation { get; set; }
        public vdRect() { }
        public vdRect(vdDocument doc, gPoint ins, double w, double h, double rot) { SetUnRegisterDocument(doc); InsertionPoint = ins; Width = w; Height = h; Rotation = rot; }
        internal gPoints Corners() { var p = new gPoints { InsertionPoint, InsertionPoint.Polar(Rotation, Width) }; p.Add(p[1].Polar(Rotation + Math.PI / 2, Height)); p.Add(InsertionPoint.Polar(Rotation + Math.PI / 2, Height)); p.Add(InsertionPoint); return p; }
        /// <summary>
        /// Only the insertion point moves in this stub, so Width, Height and Rotation ignore any
        /// rotation or scaling in the matrix, whereas VectorDraw transforms the whole rectangle.
        /// </summary>
        public override void Transformby(Matrix m) { InsertionPoint = m.Transform(InsertionPoint); }
        internal override IEnumerable<gPoint> Points() { yield return InsertionPoint; yield return InsertionPoint + new gPoint(Width, Height); }
        internal override void CopyDeep() { base.CopyDeep(); InsertionPoint = InsertionPoint.Clone(); }
    }

    public class vdDimension : vdFigure
    {
        public gPoint DefPoint1 { get; set; } = new gPoint();
        public gPoint DefPoint2 { get; set; } = new gPoint();
        public gPoint LinePosition { get; set; } = new gPoint();
        public double Measurement => DefPoint1.Distance3D(DefPoint2);
        public vdFigure ReferenceObj { get; set; }
        public int DecimalPrecision { get; set; } = 2;
        public double TextHeight { get; set; } = 1;
        public double ArrowSize { get; set; } = 1;
        public vdDimension() { }
        public vdDimension(vdDocument doc) { SetUnRegisterDocument(doc); }
        public override void Transformby(Matrix m) { DefPoint1 = m.Transform(DefPoint1); DefPoint2 = m.Transform(DefPoint2); LinePosition = m.Transform(LinePosition); }
        internal override IEnumerable<gPoint> Points() { yield return DefPoint1; yield return DefPoint2; }
    }

    public class vdSectionClip : vdPrimary
    {
        public string Name { get; set; } = "";
        public gPoint OriginPoint { get; set; } = new gPoint();
        public Vector Direction { get; set; } = new Vector(0, 0, 1);
        public bool Enable { get; set; }
    }
    public class vdSectionClips : vdNamedCollection<vdSectionClip>
    {
        public vdSectionClips() { name = c => c.Name; }
        public vdSectionClip Add(string n) { var c = new vdSectionClip { Name = n }; AddItem(c); return c; }
    }

    public class vdViewport : vdFigure
    {
        public enum ViewportVisibilityLogicFlag { Always_Visible, Visible_By_Layer }
        public ViewportVisibilityLogicFlag ViewportVisibilityLogic { get; set; }
        public bool IgnoreFrozenLayers { get; set; }
        public vdStringList VisibleLayerList { get; set; } = new vdStringList();
        public vdSectionClips Sections { get; } = new vdSectionClips();
        public Matrix World2ViewMatrix { get; set; } = new Matrix();
        public Matrix View2WorldMatrix => World2ViewMatrix.GetInvertion();
        public int DisplayWidth => (int)Math.Round(Width);
        public int DisplayHeight => (int)Math.Round(Height);
        public gPoint Center { get; set; } = new gPoint();
        public double Width { get; set; } = 100;
        public double Height { get; set; } = 100;
        public gPoint ViewCenter { get; set; } = new gPoint();
        public double ViewSize { get; set; } = 100;
        public vdStringList FrozenLayerList { get; set; } = new vdStringList();
        public bool ShowUCSAxis { get; set; } = true;
        public void SetFromView(vdView v) { ViewCenter = World2ViewMatrix.Transform(v.ViewCenter); ViewSize = v.ViewSize; }
        /// <summary>
        /// Empty in this stub, so the view does not change, whereas VectorDraw zooms the viewport
        /// to the drawing extents.
        /// </summary>
        public void ZoomExtents() { }
        public void ZoomWindow(gPoint a, gPoint b) { a = World2ViewMatrix.Transform(a); b = World2ViewMatrix.Transform(b); ViewCenter = gPoint.MidPoint(a, b); ViewSize = Math.Max(Math.Abs(b.y - a.y), Math.Abs(b.x - a.x) * Height / Math.Max(1e-9, Width)); }
        internal override IEnumerable<gPoint> Points() { yield return new gPoint(Center.x - Width / 2, Center.y - Height / 2); yield return new gPoint(Center.x + Width / 2, Center.y + Height / 2); }
    }
}
