using System;
using aldenor.GEO;
using aldenor.VDRAW;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;

namespace obmeno.PaL.VDTools
{
    /// <summary>Drawing helpers for picked lines: copies, offset (parallel) lines and the crossing with a probe line.</summary>
    public static class CL_obmenoVDRAW
    {
        /// <summary>Draws a copy of the polyline on the layer with pen width, line type and colour index.</summary>
        public static vdHandle CopyPoly3D(vdDocument doc, PolyLine3D poly, string layer, double penWidth, string lineStyle, double lineScale, int colorIndex)
        {
            if (doc == null || poly == null || poly.Count < 2) return null;
            vdHandle h = CL_aldenorVDRAW.CreatePolyline3D(doc, poly, penWidth, layer, colorIndex, null);
            vdFigure f = doc.FindFromHandle(h, typeof(vdFigure)) as vdFigure;
            if (f != null && !string.IsNullOrEmpty(lineStyle))
            {
                vdLineType lt = doc.LineTypes.FindName(lineStyle);
                if (lt != null) f.LineType = lt;
                f.LineTypeScale = lineScale;
            }
            return h;
        }

        /// <summary>World (plan) point under the mouse position (pixels) in the active layout.</summary>
        public static gPoint MouseToPlan(int x, int y, vdDocument doc)
        {
            gPoint view = doc.ActiveLayOut.Pixel2ViewMatrix.Transform(x, y, 0);
            return doc.ActiveLayOut.View2WorldMatrix.Transform(view);
        }

        /// <summary>Shows or hides all hatches of the model.</summary>
        public static void SetVisibilityOfAllHatches(vdDocument doc, bool visible)
        {
            foreach (vdFigure f in doc.Model.Entities)
                if (f is vdPolyhatch)
                    f.visibility = visible ? vdFigure.VisibilityEnum.Visible : vdFigure.VisibilityEnum.Invisible;
        }

        /// <summary>Builds the offset line of the parameters' polyline (side, horizontal and vertical distance) and draws it.</summary>
        public static vdHandle CreatePoly3DOffset(vdDocument doc, CL_aldenorPolyOffsetParameter p, out PolyLine3D offset)
        {
            offset = null;
            if (p == null || p.m_clPoly == null || p.m_clPoly.Count < 2) return null;
            offset = p.OffsetPolyline();
            return CopyPoly3D(doc, offset, p.m_csLayer, p.m_dPenWidth, p.m_csLineStyle, p.m_dLineScale, p.m_nColorIndex);
        }

        /// <summary>Same as CreatePoly3DOffset; the caller has already switched m_bDoLinksVomPolygon.</summary>
        public static vdHandle ChangeSidePoly3DOffset(vdDocument doc, CL_aldenorPolyOffsetParameter p, out PolyLine3D offset)
        {
            return CreatePoly3DOffset(doc, p, out offset);
        }

        /// <summary>
        /// Crossing of the probe segment start–end with the polyline (plan); of several crossings the one
        /// nearest the reference point. Its height is interpolated on the polyline segment. False when none.
        /// </summary>
        public static bool Schnittpunkt(Point3D start, Point3D end, Point3D reference, PolyLine3D poly, ref Point3D result)
        {
            if (poly == null || poly.Count < 2) return false;
            double best = double.MaxValue;
            bool found = false;
            int k = poly.Closed ? poly.Count : poly.Count - 1;
            for (int i = 0; i < k; i++)
            {
                Point3D a = poly[i], b = poly[(i + 1) % poly.Count];
                double rx = end.X - start.X, ry = end.Y - start.Y, sx = b.X - a.X, sy = b.Y - a.Y;
                double den = rx * sy - ry * sx;
                if (Math.Abs(den) < 1e-12) continue;
                double t = ((a.X - start.X) * sy - (a.Y - start.Y) * sx) / den;
                double u = ((a.X - start.X) * ry - (a.Y - start.Y) * rx) / den;
                if (t < 0 || t > 1 || u < 0 || u > 1) continue;
                Point3D s = new Point3D(a.X + u * sx, a.Y + u * sy, a.Z + u * (b.Z - a.Z));
                double d = s.Distance2D(reference);
                if (d < best) { best = d; result = s; found = true; }
            }
            return found;
        }
    }
}
