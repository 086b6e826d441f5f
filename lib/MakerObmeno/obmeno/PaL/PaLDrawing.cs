/*
 * Connects the point and line model to the VectorDraw document. PaLDraw turns a point into a
 * symbol block or a circle and a line into a 3D polyline. It stores the created handle in the
 * object's attributes so later calls can delete that figure. The container, collection and manager
 * classes build on this: they draw objects, redraw them by deleting the stored handle first,
 * remove objects together with their figures, and save with SerializeXML after a change.
 * CL_obmenoLineManager keeps one line under construction and redraws it after each added or
 * removed vertex.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using aldenor.GEO;
using aldenor.VDRAW;
using VectorDraw.Professional.vdObjects;

namespace obmeno.PaL
{
    /// <summary>WGS84 position of a measured point (degrees, ellipsoidal height).</summary>
    public class WGS84Point
    {
        public double Longitude, Latitude, Height;
        public WGS84Point() { }
        public WGS84Point(double longitude, double latitude, double height) { Longitude = longitude; Latitude = latitude; Height = height; }
    }

    public partial class CL_obmenoPoint
    {
        /// <summary>
        /// This starts as a zero position rather than null, and GetNew_obmenoPoint replaces it.
        /// </summary>
        public WGS84Point Wgs84 = new WGS84Point();
    }

    internal static class PaLDraw
    {
        /// <summary>Inserts the point's symbol block (or, without a block file, a small circle) on the point's layer.</summary>
        internal static vdHandle Point(vdDocument doc, CL_obmenoPoint p, string symbolFile, double scale)
        {
            // Points without a layer name go to OBMENO_Points. The point's own Layername is left
            // unchanged.
            string layer = string.IsNullOrEmpty(p.Attributes.Layername) ? "OBMENO_Points" : p.Attributes.Layername;
            // A block is inserted only when a symbol file path is given and exists on disk.
            // Otherwise the fallback circle has a radius of 0.1 times scale, so scale 2.5 gives
            // 0.25.
            vdHandle h = !string.IsNullOrEmpty(symbolFile) && File.Exists(symbolFile)
                ? CL_aldenorVDRAW.BlockInsert_HDL(doc, symbolFile, p.obmenoPoint, scale, 0, layer)
                : CL_aldenorVDRAW.CreateCircle(doc, p.obmenoPoint, 0.1 * scale, layer, System.Drawing.Color.Black, null);
            // The handle is kept so Delete, Remove and UpdateAndSave can erase this figure later.
            // Drawing again without deleting first overwrites the handle and leaves the old figure
            // in the drawing.
            p.Attributes.VdrawHandle = h;
            return h;
        }

        internal static vdHandle Line(vdDocument doc, CL_obmenoLine l)
        {
            // A polyline with fewer than two vertices is not drawn, returns null and leaves the
            // stored handle as it was.
            if (l.Polyline == null || l.Polyline.Count < 2) return null;
            // The attribute's closed flag is copied onto the polyline before drawing, so a closed
            // line gets its segment from the last vertex back to the first.
            l.Polyline.Closed = l.Attributes.Closed;
            string layer = string.IsNullOrEmpty(l.Attributes.Layername) ? "OBMENO_Lines" : l.Attributes.Layername;
            // Width, colour and layer come from the line's attributes, which StartLine or
            // UpdateAndSave can take from a line symbol.
            vdHandle h = CL_aldenorVDRAW.CreatePolyline3D(doc, l.Polyline, l.Attributes.Width, layer, l.Attributes.aldenorColor.SysColor, null);
            l.Attributes.VdrawHandle = h;
            return h;
        }

        /// <summary>
        /// A null handle, such as one from a line that was never drawn, is ignored.
        /// </summary>
        internal static void Delete(vdDocument doc, vdHandle h) { if (h != null) CL_aldenorVDRAW.DeleteEntity(doc, h); }
    }

    public partial class CL_obmenoPointContainer
    {
        /// <summary>Draws every point with the symbol of its code.</summary>
        public void Draw(vdDocument doc, CL_obmenoPointManager manager, CL_obmenoPointSymbolCollection symbols, string application, string group)
        {
            foreach (CL_obmenoPoint p in PointEntries.Values)
            {
                // Each point's Code selects its symbol. With no collection or no match, the point
                // becomes a circle at scale 1.0. With a symbol the two scales multiply, so symbol
                // scale 2 and point scale 0.5 give 1.0.
                CL_obmenoPointSymbol s = symbols == null ? null : symbols.GetItem(p.Attributes.Code);
                PaLDraw.Point(doc, p, s == null ? null : s.FullFilename, s == null ? 1.0 : s.Scale * p.Attributes.Scale);
            }
        }

        /// <summary>Removes the point from the container and its figure from the drawing.</summary>
        public bool Remove(CL_obmenoPoint point, vdDocument doc)
        {
            // The figure is deleted even when the point is not in this container, in which case
            // the method returns false.
            PaLDraw.Delete(doc, point.Attributes.VdrawHandle);
            // This is a search by reference. The loop returns right after the removal, so the
            // dictionary is never changed while it is still being enumerated.
            foreach (KeyValuePair<int, CL_obmenoPoint> kv in PointEntries)
                if (kv.Value == point) return PointEntries.Remove(kv.Key);
            return false;
        }
    }

    public partial class CL_obmenoLineContainer
    {
        /// <summary>
        /// Holds only the handles of vertex markers. XmlIgnore keeps them out of the serialized
        /// container.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore] private readonly List<vdHandle> measuredPoints = new List<vdHandle>();

        public void Draw(vdDocument doc, string application, string group)
        {
            // Lines with fewer than two vertices are skipped inside PaLDraw.Line.
            foreach (CL_obmenoLine l in LineEntries.Values) PaLDraw.Line(doc, l);
        }

        /// <summary>Marks the vertices of all lines with small circles (removed again by DropAllMeasuredPoints).</summary>
        public void DrawAllMeasuredPoints(vdDocument doc, string application, string group)
        {
            // Each vertex of each line gets a marker of radius 0.05 on OBMENO_LinePoints. Calling
            // this twice adds a second set, and DropAllMeasuredPoints then removes both sets.
            foreach (CL_obmenoLine l in LineEntries.Values)
                foreach (Point3D p in l.Polyline)
                    measuredPoints.Add(CL_aldenorVDRAW.CreateCircle(doc, p, 0.05, "OBMENO_LinePoints", System.Drawing.Color.Black, null));
        }

        public void DropAllMeasuredPoints(vdDocument doc)
        {
            foreach (vdHandle h in measuredPoints) PaLDraw.Delete(doc, h);
            // The list is cleared so a later drop does not delete the same handles again.
            measuredPoints.Clear();
        }

        /// <summary>Removes the line from the container and its figure from the drawing.</summary>
        public bool Remove(CL_obmenoLine line, vdDocument doc)
        {
            PaLDraw.Delete(doc, line.Attributes.VdrawHandle);
            foreach (KeyValuePair<int, CL_obmenoLine> kv in LineEntries)
                if (kv.Value == line) return LineEntries.Remove(kv.Key);
            return false;
        }
    }

    public partial class CL_obmenoPointsAndLines
    {
        /// <summary>Draws the point with its symbol block, adds it and saves the file.</summary>
        public bool DrawAddAndSave(CL_obmenoPoint point, vdDocument doc, string symbolFile, string application, string group)
        {
            // The point is drawn before it is added, so it enters the collection already carrying
            // its handle.
            PaLDraw.Point(doc, point, symbolFile, point.Attributes.Scale);
            Add(point);
            // The result comes from SerializeXML, so a failed save returns false even though the
            // point is drawn and added.
            return SerializeXML();
        }

        /// <summary>Redraws a changed point (new attributes/symbol) and saves the file.</summary>
        public bool UpdateAndSave(CL_obmenoPoint point, vdDocument doc, string symbolFile, string application, string group)
        {
            // The old figure is erased before the new one is drawn, so the point is not shown
            // twice.
            PaLDraw.Delete(doc, point.Attributes.VdrawHandle);
            PaLDraw.Point(doc, point, symbolFile, point.Attributes.Scale);
            // The point is added only if it is not already present by reference, so this method
            // also stores a point that was never added.
            if (!Points.PointEntries.ContainsValue(point)) Add(point);
            return SerializeXML();
        }

        /// <summary>Gives the line the symbol's width, colour and layer, redraws it and saves the file.</summary>
        public bool UpdateAndSave(CL_obmenoLine line, vdDocument doc, CL_obmenoLineSymbol symbol, string application, string group)
        {
            // Without a symbol, the line keeps its current width, colour and symbol. Its Layername
            // is not changed in either case.
            if (symbol != null)
            {
                line.Attributes.Width = symbol.Width;
                line.Attributes.aldenorColor = symbol.aldenorColor;
                line.Attributes.Symbol = symbol.Name;
            }
            PaLDraw.Delete(doc, line.Attributes.VdrawHandle);
            PaLDraw.Line(doc, line);
            if (!Lines.LineEntries.ContainsValue(line)) Add(line);
            return SerializeXML();
        }
    }

    /// <summary>Makes measured points with their attributes.</summary>
    public class CL_obmenoPointManager
    {
        /// <summary>
        /// This text is copied into each new point's Description when the point is made. Changing
        /// it later does not affect points already made.
        /// </summary>
        public string DescriptionText { get; set; } = string.Empty;

        public CL_obmenoPoint GetNew_obmenoPoint(Point3D pnt, CL_obmenoPointSymbol symbol, string precision, string deviceInfo, WGS84Point wgs84, eOBMENO_XDataID xdataId)
        {
            CL_obmenoPoint p = new CL_obmenoPoint(pnt);
            p.Attributes.Description = DescriptionText;
            p.Attributes.Precision = precision;
            p.Attributes.DeviceInfo = deviceInfo;
            p.Attributes.obmenoXDataID = xdataId;
            // A null WGS84 position becomes a zero one, so Wgs84 is never null on points made
            // here.
            p.Wgs84 = wgs84 ?? new WGS84Point();
            if (symbol != null)
            {
                // Code falls back to the symbol's name when the symbol has no code. For example,
                // Name "Tree" with Code null gives Code "Tree".
                p.Attributes.Code = symbol.Code ?? symbol.Name;
                p.Attributes.Symbol = symbol.Name;
                // The symbol's Layername decides the layer that PaLDraw.Point uses, and an empty
                // name means OBMENO_Points.
                p.Attributes.Layername = symbol.Layername;
            }
            return p;
        }
    }

    /// <summary>Builds a line point by point while it is measured, drawn as it grows.</summary>
    public class CL_obmenoLineManager
    {
        private readonly CL_obmenoPointManager pointManager;
        /// <summary>
        /// This is the document of the line in progress, set by StartLine. While it is null, Redraw
        /// and CancelLine leave the drawing untouched.
        /// </summary>
        private vdDocument doc;
        public string DescriptionText { get; set; } = string.Empty;
        /// <summary>
        /// CurrentLine is null before StartLine and after CancelLine, and AddPointToLine then
        /// ignores points and returns null.
        /// </summary>
        public CL_obmenoLine CurrentLine { get; private set; }

        public CL_obmenoLineManager(CL_obmenoPointManager pointManager) { this.pointManager = pointManager; }

        public CL_obmenoLine StartLine(vdDocument doc, CL_obmenoLineSymbol symbol)
        {
            // Any unfinished line loses its figure and is dropped, so only one line is under
            // construction at a time.
            CancelLine();
            this.doc = doc;
            // The new line starts empty and undrawn. A figure appears only once two vertices exist
            // and a redraw runs.
            CurrentLine = new CL_obmenoLine();
            CurrentLine.Attributes.Description = DescriptionText;
            if (symbol != null)
            {
                // The line's Code is set to the symbol's name.
                CurrentLine.Attributes.Code = symbol.Name;
                CurrentLine.Attributes.Symbol = symbol.Name;
                CurrentLine.Attributes.Layername = symbol.Layername;
                CurrentLine.Attributes.Width = symbol.Width;
                CurrentLine.Attributes.aldenorColor = symbol.aldenorColor;
            }
            return CurrentLine;
        }

        public Point3D AddPointToLine(Point3D pnt, bool draw, CL_obmenoPointSymbol symbol, string precision, string deviceInfo, string application, string group)
        {
            if (CurrentLine == null) return null;
            // A new Point3D built from pnt is stored as the vertex, while pnt itself is returned.
            CurrentLine.Polyline.Add(new Point3D(pnt));
            // With draw false the vertex is only stored. The figure catches up at the next Redraw,
            // for example from RemoveLastPointOfLine.
            if (draw) Redraw();
            return pnt;
        }

        public void RemoveLastPointOfLine()
        {
            // Nothing happens when there is no line or the line has no vertices.
            if (CurrentLine == null || CurrentLine.Polyline.Count == 0) return;
            CurrentLine.Polyline.RemoveAt(CurrentLine.Polyline.Count - 1);
            // When fewer than two vertices remain, no figure is left, because Line returns null
            // for such a line.
            Redraw();
        }

        public void CancelLine()
        {
            // Only the figure is erased. The line was never put in a container, so its vertices
            // are dropped with it.
            if (CurrentLine != null && doc != null) PaLDraw.Delete(doc, CurrentLine.Attributes.VdrawHandle);
            CurrentLine = null;
        }

        private void Redraw()
        {
            if (doc == null) return;
            // The handle is reset before drawing because Line stores no handle for fewer than two
            // vertices. Without the reset, the deleted figure's handle would linger and be deleted
            // again.
            PaLDraw.Delete(doc, CurrentLine.Attributes.VdrawHandle);
            CurrentLine.Attributes.VdrawHandle = null;
            PaLDraw.Line(doc, CurrentLine);
        }
    }
}
