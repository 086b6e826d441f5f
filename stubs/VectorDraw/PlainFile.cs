// Stand-in for the outside CAD component VectorDraw (not the real component): the stand-in's own plain text drawing file.
// .vdml/.vdcl/.dxf/.vdf names are all read and written in this one form; other formats (e.g. .pdf) are refused.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.Constants;

namespace VectorDraw.Professional.vdObjects
{
    static class vdPlainFile
    {
        const string Head = "VDSTANDIN 1";
        static readonly CultureInfo IC = CultureInfo.InvariantCulture;
        static string E(string s) => Uri.EscapeDataString(s ?? "");
        static string U(string s) => Uri.UnescapeDataString(s);
        static string D(double d) => d.ToString("R", IC);
        static double P(string s) => double.Parse(s, IC);
        static string Pts(IEnumerable<gPoint> p) => string.Join(";", p.Select(x => x.ToString()));
        static gPoints Pts(string s) => new gPoints(s.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(gPoint.Parse));
        static string M(Matrix m) => string.Join(";", new[] { m.A00, m.A01, m.A02, m.A03, m.A10, m.A11, m.A12, m.A13, m.A20, m.A21, m.A22, m.A23, m.A30, m.A31, m.A32, m.A33 }.Select(D));
        static Matrix M(string s)
        {
            var a = s.Split(';').Select(P).ToArray(); var m = new Matrix();
            m.A00 = a[0]; m.A01 = a[1]; m.A02 = a[2]; m.A03 = a[3]; m.A10 = a[4]; m.A11 = a[5]; m.A12 = a[6]; m.A13 = a[7];
            m.A20 = a[8]; m.A21 = a[9]; m.A22 = a[10]; m.A23 = a[11]; m.A30 = a[12]; m.A31 = a[13]; m.A32 = a[14]; m.A33 = a[15]; return m;
        }
        static string C(vdColor c) => c == null ? "L" : c.ByLayer ? "L" : c.ByBlock ? "B" : c.SystemColor.ToArgb().ToString(IC);
        static vdColor C(string s) => s == "L" ? new vdColor { ByLayer = true } : s == "B" ? new vdColor { ByBlock = true } : new vdColor(System.Drawing.Color.FromArgb(int.Parse(s, IC)));

        public static void Write(vdDocument doc, string file)
        {
            var w = new List<string> { Head };
            foreach (var l in doc.Layers) w.Add(string.Join("|", "LAYER", l.Handle.Value, E(l.Name), l.Frozen, l._LayerOn, l.Lock, C(l.PenColor)));
            foreach (var b in doc.Blocks) w.Add(string.Join("|", "BLOCK", b.Handle.Value, E(b.Name), b.Origin));
            foreach (var l in doc.LayOuts) w.Add(string.Join("|", "LAYOUT", l.Handle.Value, E(l.Name), l is vdLayoutSplit sp ? sp.SplitStyle.ToString() : ""));
            foreach (var b in doc.Blocks) foreach (var f in b.Entities) w.Add(Fig("B:" + b.Name, f));
            foreach (var f in doc.Model.Entities) w.Add(Fig("M", f));
            foreach (var l in doc.LayOuts) foreach (var f in l.Entities) w.Add(Fig("L:" + l.Name, f));
            w.Add(string.Join("|", "VIEW", doc.Model.ViewCenter, D(doc.Model.ViewSize), M(doc.Model.World2ViewMatrix), E(doc.ActiveLayer?.Name)));
            File.WriteAllLines(file, w.Where(x => x != null));
        }

        static string Fig(string owner, vdFigure f)
        {
            string p;
            if (f.Deleted) return null;
            switch (f)
            {
                case vdLine l: p = Pts(new[] { l.StartPoint, l.EndPoint }); break;
                case vdPolyline l: p = (int)l.Flag + "|" + Pts(l.VertexList); break;
                case vdCircle c: p = c.Center + "|" + D(c.Radius); break;
                case vdText t: p = string.Join("|", t.InsertionPoint, D(t.Height), D(t.Rotation), (int)t.HorJustify, (int)t.VerJustify, E(t.TextString)); break;
                case vdInsert i: p = string.Join("|", E(i.Block?.Name), i.InsertionPoint, D(i.Xscale), D(i.Yscale), D(i.Zscale), D(i.Rotation), M(i.EcsMatrix)); break;
                case vdPolyface pf: p = Pts(pf.VertexList) + "|" + string.Join(";", pf.FaceList); break;
                case vdInfinityLine il: p = il.BasePoint + "|" + new gPoint(il.Direction.x, il.Direction.y, il.Direction.z); break;
                case vdRect r: p = string.Join("|", r.InsertionPoint, D(r.Width), D(r.Height), D(r.Rotation)); break;
                case vdViewport v: p = string.Join("|", v.Center, D(v.Width), D(v.Height), v.ViewCenter, D(v.ViewSize)); break;
                case vdDimension dm: p = string.Join("|", dm.DefPoint1, dm.DefPoint2, dm.LinePosition); break;
                default: return null;
            }
            return string.Join("|", "E", E(owner), f.GetType().Name, f.Handle.Value, E(f.Layer?.Name), C(f.PenColor), (int)f.visibility, E(f.Label), p);
        }

        public static void Read(vdDocument doc, string file)
        {
            var lines = File.ReadAllLines(file);
            if (lines.Length == 0 || lines[0] != Head) throw new InvalidDataException("not a drawing of this stand-in");
            foreach (var line in lines.Skip(1))
            {
                var a = line.Split('|');
                switch (a[0])
                {
                    case "LAYER":
                        var ly = doc.Layers.FindName(U(a[2]));
                        if (ly == null) { ly = new vdLayer { Name = U(a[2]), Handle = new vdHandle(ulong.Parse(a[1])) }; doc.Layers.AddItem(ly); }
                        ly.Frozen = bool.Parse(a[3]); ly._LayerOn = bool.Parse(a[4]); ly.Lock = bool.Parse(a[5]); ly.PenColor = C(a[6]); break;
                    case "BLOCK": doc.Blocks.AddItem(new vdBlock { Name = U(a[2]), Handle = new vdHandle(ulong.Parse(a[1])), Origin = gPoint.Parse(a[3]) }); break;
                    case "LAYOUT": var lo = a[3] == "" ? new vdLayout() : new vdLayoutSplit { SplitStyle = (vdLayoutSplit.SplitStyleEnum)Enum.Parse(typeof(vdLayoutSplit.SplitStyleEnum), a[3]) }; lo.Name = U(a[2]); lo.Handle = new vdHandle(ulong.Parse(a[1])); doc.LayOuts.AddItem(lo); break;
                    case "VIEW":
                        doc.Model.ViewCenter = gPoint.Parse(a[1]); doc.Model.ViewSize = P(a[2]); doc.Model.World2ViewMatrix = M(a[3]);
                        doc.ActiveLayer = doc.Layers.FindName(U(a[4])) ?? doc.ActiveLayer; break;
                    case "E": ReadFig(doc, a); break;
                }
            }
        }

        static void ReadFig(vdDocument doc, string[] a)
        {
            vdFigure f;
            switch (a[2])
            {
                case nameof(vdLine): var pl = Pts(a[8]); f = new vdLine(pl[0], pl[1]); break;
                case nameof(vdPolyline): f = new vdPolyline { Flag = (VdConstPlineFlag)int.Parse(a[8]), VertexList = new Vertexes(Pts(a[9])) }; break;
                case nameof(vdCircle): f = new vdCircle { Center = gPoint.Parse(a[8]), Radius = P(a[9]) }; break;
                case nameof(vdText):
                    f = new vdText { InsertionPoint = gPoint.Parse(a[8]), Height = P(a[9]), Rotation = P(a[10]), HorJustify = (VdConstHorJust)int.Parse(a[11]), VerJustify = (VdConstVerJust)int.Parse(a[12]), TextString = U(a[13]) }; break;
                case nameof(vdInsert):
                    f = new vdInsert { Block = doc.Blocks.FindName(U(a[8])), InsertionPoint = gPoint.Parse(a[9]), Xscale = P(a[10]), Yscale = P(a[11]), Zscale = P(a[12]), Rotation = P(a[13]), EcsMatrix = M(a[14]) }; break;
                case nameof(vdPolyface): f = new vdPolyface { VertexList = Pts(a[8]), FaceList = a[9].Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList() }; break;
                case nameof(vdInfinityLine): var d = gPoint.Parse(a[9]); f = new vdInfinityLine { BasePoint = gPoint.Parse(a[8]), Direction = new Vector(d.x, d.y, d.z) }; break;
                case nameof(vdRect): f = new vdRect { InsertionPoint = gPoint.Parse(a[8]), Width = P(a[9]), Height = P(a[10]), Rotation = P(a[11]) }; break;
                case nameof(vdViewport): f = new vdViewport { Center = gPoint.Parse(a[8]), Width = P(a[9]), Height = P(a[10]), ViewCenter = gPoint.Parse(a[11]), ViewSize = P(a[12]) }; break;
                case nameof(vdDimension): f = new vdDimension { DefPoint1 = gPoint.Parse(a[8]), DefPoint2 = gPoint.Parse(a[9]), LinePosition = gPoint.Parse(a[10]) }; break;
                default: return;
            }
            f.Handle = new vdHandle(ulong.Parse(a[3])); f.Layer = doc.Layers.FindName(U(a[4])); f.PenColor = C(a[5]);
            f.visibility = (vdFigure.VisibilityEnum)int.Parse(a[6]); f.Label = U(a[7]) == "" ? null : U(a[7]);
            var owner = U(a[1]);
            var ents = owner == "M" ? doc.Model.Entities : owner.StartsWith("B:") ? doc.Blocks.FindName(owner.Substring(2))?.Entities : doc.LayOuts.FindName(owner.Substring(2))?.Entities;
            ents?.AddItem(f);
        }
    }
}
