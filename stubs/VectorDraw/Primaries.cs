// Stand-in for the outside CAD component VectorDraw (not the real component): base objects, primaries, figures.
using System;
using System.Collections.Generic;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.Constants;
using VectorDraw.Render;

namespace VectorDraw.Professional.vdObjects
{
    public class vdHandle
    {
        public ulong Value;
        public vdHandle() { }
        public vdHandle(ulong v) { Value = v; }
        public override bool Equals(object o) => o is vdHandle h && h.Value == Value;
        public override int GetHashCode() => Value.GetHashCode();
        public static bool operator ==(vdHandle a, vdHandle b) => ReferenceEquals(a, b) || (!(a is null) && !(b is null) && a.Value == b.Value);
        public static bool operator !=(vdHandle a, vdHandle b) => !(a == b);
        public override string ToString() => Value.ToString("X");
    }

    public class vdColor
    {
        public System.Drawing.Color SystemColor = System.Drawing.Color.White;
        public bool ByLayer, ByBlock;
        public int ColorIndex = -1;
        public vdPalette Palette { get; set; }
        public byte Red => SystemColor.R;
        public byte Green => SystemColor.G;
        public byte Blue => SystemColor.B;
        public byte AlphaBlending { get => SystemColor.A; set => SystemColor = System.Drawing.Color.FromArgb(value, SystemColor); }
        public vdColor() { }
        public vdColor(System.Drawing.Color c) { SystemColor = c; }
        public void FromSystemColor(System.Drawing.Color c) { SystemColor = c; ByLayer = ByBlock = false; ColorIndex = -1; }
        public void SetColorIndex(short i) { ColorIndex = i; }
        public void CopyFrom(vdColor c) { SystemColor = c.SystemColor; ByLayer = c.ByLayer; ByBlock = c.ByBlock; ColorIndex = c.ColorIndex; }
        public override string ToString() => ByLayer ? "ByLayer" : ByBlock ? "ByBlock" : SystemColor.ToArgb().ToString();
    }

    public abstract class vdBaseObject
    {
        public vdHandle Handle { get; set; } = new vdHandle();
        public vdDocument Document { get; set; }
        public bool Deleted { get; set; }
        public string Label { get; set; }
        public string ToolTip { get; set; }
        public object Tag { get; set; }
        public virtual void SetUnRegisterDocument(vdDocument doc) { Document = doc; }
        public virtual void setDocumentDefaults() { }
        public virtual void Update() { }
        public virtual void Invalidate() { }
    }

    public abstract class vdPrimary : vdBaseObject
    {
        public string _TypeName => GetType().Name;
    }
}

namespace VectorDraw.Professional.vdPrimaries
{
    using VectorDraw.Professional.vdObjects;
    public abstract class vdFigure : vdPrimary
    {
        public enum VisibilityEnum { Visible = 0, Invisible = 1 }
        public enum TransparencyMethodEnum { TransparencyMethodWrite = 0, acTransparencyByEntity = 0, Alpha = 1, AlphaBlend = 1, SortByAlpha = 2, TransparencyByColor = 3, PenEntColorTransparency = 4, vdFigureTransparencyMethodGlass = 5 }
        public TransparencyMethodEnum TransparencyMethod { get; set; }
        public double PenWidth { get; set; }
        public vdLayer Layer { get; set; }
        public vdColor PenColor { get; set; } = new vdColor { ByLayer = true };
        public vdLineType LineType { get; set; }
        public override void setDocumentDefaults() { if (Document != null) LineType = Document.ActiveLineType; }
        public double LineTypeScale { get; set; } = 1;
        public VdConstLineWeight LineWeight { get; set; } = VdConstLineWeight.LW_BYLAYER;
        public VisibilityEnum visibility { get; set; }
        public double Thickness { get; set; }
        public Vector ExtrusionVector { get; set; } = new Vector(0, 0, 1);
        public bool HighLight { get; set; }
        public bool IsVisible() => !Deleted && visibility == VisibilityEnum.Visible && (Layer == null || (!Layer.Frozen && Layer._LayerOn));
        /// <summary>
        /// Transformby has an empty body in this stub, so a figure is left unchanged by any matrix;
        /// in VectorDraw, transforming a figure moves its geometry.
        /// </summary>
        public virtual void Transformby(Matrix m) { }
        public virtual Box BoundingBox { get { var b = new Box(); foreach (var p in Points()) b.AddPoint(p); return b; } }
        public virtual gPoints GetSamplePoints(int n, int m) => new gPoints(Points());
        internal virtual IEnumerable<gPoint> Points() { yield break; }
        public virtual void Draw(vdRender r) { }
        public vdFigure Clone(vdDocument doc)
        {
            var f = (vdFigure)MemberwiseClone(); f.Handle = new vdHandle(); f.Document = doc; f.CopyDeep(); return f;
        }
        internal virtual void CopyDeep() { var c = new vdColor(); if (PenColor != null) c.CopyFrom(PenColor); PenColor = c; }
        public vdFigure Clone() => Clone(Document);
    }

    public class vdLayer : vdPrimary
    {
        public string Name { get; set; } = "";
        public bool Frozen { get; set; }
        public bool _LayerOn { get; set; } = true;
        public bool Lock { get; set; }
        public vdColor PenColor { get; set; } = new vdColor();
        public vdLineType LineType { get; set; }
        public VdConstLineWeight LineWeight { get; set; } = VdConstLineWeight.LW_25;
        public override string ToString() => Name;
    }

    public class vdLineType : vdPrimary { public string Name { get; set; } = ""; public string Description { get; set; } = ""; }
    public class vdTextstyle : vdPrimary
    {
        public string Name { get; set; } = ""; public string FontFile { get; set; } = "Arial"; public double Height { get; set; }
        public double WidthFactor { get; set; } = 1;
    }

    public class vdBlock : vdPrimary
    {
        public string Name { get; set; } = "";
        public gPoint Origin { get; set; } = new gPoint();
        public vdEntities Entities { get; set; } = new vdEntities();
        public override void SetUnRegisterDocument(vdDocument doc) { base.SetUnRegisterDocument(doc); Entities.Owner = doc; }
        public override string ToString() => Name;
    }
}
