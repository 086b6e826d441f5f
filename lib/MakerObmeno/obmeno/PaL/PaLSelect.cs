/*
 * Turns one click in the drawing into a picked point or line. PaLPick reads the click, finds the
 * nearest point within the 0.5 m pick radius, and measures the plan distance from a click to a
 * polyline. Select_PointOrLine tries PaL points first, then fixed and stake-out points, and lines
 * only last, so a point near a line wins over the line. The Hoba types add a point drawn in a
 * given colour and a factory that fills in a new point's measurement attributes.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using aldenor.GEO;
using aldenor.VDRAW;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

namespace obmeno.PaL
{
    internal static class PaLPick
    {
        /// <summary>Pick radius in drawing units (m).</summary>
        internal const double Radius = 0.5;

        /// <summary>
        /// Returns false when the click is cancelled or no point comes back, and p is then null;
        /// otherwise the gPoint's coordinates go into a new Point3D.
        /// </summary>
        internal static bool UserPoint(vdDocument doc, string prompt, out Point3D p)
        {
            gPoint g;
            p = null;
            if (CL_aldenorVDRAW.GetPoint(doc, out g, prompt, -1) != VectorDraw.Actions.StatusCode.Success || g == null) return false;
            p = new Point3D(g.x, g.y, g.z);
            return true;
        }

        /// <summary>
        /// Sorts the points by plan distance to the click and keeps the closest only if it lies
        /// within Radius; an empty sequence, or a closest point beyond 0.5 m, gives null.
        /// </summary>
        internal static CL_obmenoPoint Nearest(IEnumerable<CL_obmenoPoint> pts, Point3D at)
        {
            CL_obmenoPoint best = pts.OrderBy(q => q.obmenoPoint.Distance2D(at)).FirstOrDefault();
            return best != null && best.obmenoPoint.Distance2D(at) <= Radius ? best : null;
        }

        /// <summary>
        /// Gives the smallest plan distance to any segment, using the foot point from
        /// aldenorGeo.LotPntLine2D when it returns one and otherwise the nearer segment end. A
        /// polyline with fewer than two vertices gives double.MaxValue, so it can never be picked.
        /// </summary>
        internal static double Distance(PolyLine3D pl, Point3D at)
        {
            double m = double.MaxValue;
            for (int i = 0; i + 1 < pl.Count; i++)
            {
                Point3D f = aldenorGeo.LotPntLine2D(at, pl[i], pl[i + 1], true);
                m = System.Math.Min(m, f != null ? f.Distance2D(at) : System.Math.Min(pl[i].Distance2D(at), pl[i + 1].Distance2D(at)));
            }
            return m;
        }
    }

    public partial class CL_obmenoPointsAndLines
    {
        /// <summary>
        /// Lets the user pick a point or line: the nearest PaL point (or fixed/stake-out point) within the pick radius,
        /// else the nearest PaL line. Returns its figure handle, or null when nothing is there.
        /// </summary>
        public vdHandle Select_PointOrLine(vdDocument doc, string prompt, CL_obmenoFixAndStakeOutPoints fixAndStakeOut,
            out CL_obmenoPoint point, out CL_obmenoLine line, out bool isPalObject, out bool isPoint, out Point3D point3D, out PolyLine3D polyline3D, out bool isCheckPoint)
        {
            point = null; line = null; isPalObject = false; isPoint = false; point3D = null; polyline3D = null; isCheckPoint = false;
            Point3D at;
            if (!PaLPick.UserPoint(doc, prompt, out at)) return null;

            // PaL points come first; fixed and stake-out points are searched only when no PaL
            // point is in range, and only that case sets isCheckPoint.
            point = PaLPick.Nearest(Points.PointEntries.Values, at);
            if (point == null && fixAndStakeOut != null)
            {
                point = PaLPick.Nearest(fixAndStakeOut.FixPoints.PointEntries.Values.Concat(fixAndStakeOut.StakeOutPoints.PointEntries.Values), at);
                isCheckPoint = point != null;
            }
            if (point != null)
            {
                // isPalObject is set for check points as well, so only isCheckPoint tells them
                // apart.
                isPalObject = isPoint = true;
                point3D = point.obmenoPoint;
                return point.Attributes.VdrawHandle;
            }
            // Only lines within the pick radius count and the nearest of them wins; a click that
            // finds neither a point nor a line returns null with every out value left at its
            // default.
            line = Lines.LineEntries.Values.Where(l => PaLPick.Distance(l.Polyline, at) <= PaLPick.Radius)
                                           .OrderBy(l => PaLPick.Distance(l.Polyline, at)).FirstOrDefault();
            if (line == null) return null;
            isPalObject = true;
            polyline3D = line.Polyline;
            return line.Attributes.VdrawHandle;
        }
    }

    public partial class CL_obmenoFixAndStakeOutPoints
    {
        /// <summary>Lets the user pick a fixed or stake-out point; null when none lies within the pick radius.</summary>
        public vdHandle Select_Point(vdDocument doc, string prompt, out CL_obmenoPoint point)
        {
            point = null;
            Point3D at;
            if (!PaLPick.UserPoint(doc, prompt, out at)) return null;
            // Fixed and stake-out points compete as one set; a cancelled click or nothing within
            // 0.5 m gives null, with point null.
            point = PaLPick.Nearest(FixPoints.PointEntries.Values.Concat(StakeOutPoints.PointEntries.Values), at);
            return point == null ? null : point.Attributes.VdrawHandle;
        }
    }

    /// <summary>A point measured by the soil-zone (HobA) assistant, drawn in its zone's colour.</summary>
    public class CL_obmenoPoint_Hoba : CL_obmenoPoint
    {
        public CL_obmenoPoint_Hoba() { }
        public CL_obmenoPoint_Hoba(Point3D p) : base(p) { }

        public vdHandle Draw_HobA(vdDocument doc, string symbolFile, string application, string group, Color color)
        {
            // The figure is looked up by the handle PaLDraw.Point returns, and its pen colour is
            // set to the zone colour only when that lookup yields a vdFigure; the handle is
            // returned either way.
            vdHandle h = PaLDraw.Point(doc, this, symbolFile, Attributes.Scale);
            vdFigure f = doc.FindFromHandle(h, typeof(vdFigure)) as vdFigure;
            if (f != null) f.PenColor = new vdColor(color);
            return h;
        }
    }

    public static class CL_obmenoPointManager_Hoba
    {
        public static CL_obmenoPoint_Hoba GetNew_Point(Point3D pnt, CL_obmenoPointSymbol symbol, string precision, string deviceInfo, WGS84Point wgs84, string layer)
        {
            // A null wgs84 becomes a new WGS84Point, so Wgs84 is not null on the new point.
            CL_obmenoPoint_Hoba p = new CL_obmenoPoint_Hoba(pnt);
            p.Attributes.Precision = precision;
            p.Attributes.DeviceInfo = deviceInfo;
            p.Attributes.obmenoXDataID = eOBMENO_XDataID.PointMeasurement;
            p.Wgs84 = wgs84 ?? new WGS84Point();
            p.Attributes.Layername = layer;
            // Without a symbol, Code and Symbol keep their empty defaults; with one, Code falls
            // back to the symbol's name when the symbol has no code.
            if (symbol != null) { p.Attributes.Code = symbol.Code ?? symbol.Name; p.Attributes.Symbol = symbol.Name; }
            return p;
        }
    }
}
