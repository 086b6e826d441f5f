// Stand-in for the outside CAD component VectorDraw (not the real component): constants, render state, commands.
using System;
using System.Linq;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

namespace VectorDraw.Professional.Constants
{
    public enum VdConstLineWeight { LW_BYLAYER = -1, LW_BYBLOCK = -2, LW_0 = 0, LineWeight000 = 0, LW_5 = 5, LW_9 = 9, LW_13 = 13, LW_15 = 15, LW_18 = 18, LW_20 = 20, LW_25 = 25, LW_30 = 30, LW_35 = 35, LW_40 = 40, LW_50 = 50, LW_53 = 53, LW_60 = 60, LW_70 = 70, LW_80 = 80, LW_90 = 90, LW_100 = 100 }
    public enum VdConstSpaceMode { vdModel = 0, vdPaperSpace = 1 }
    public enum VdConstHorJust { VdTextHorLeft = 0, VdTextHorCenter = 1, VdTextHorRight = 2, VdTextHorAligned = 3, VdTextHorMiddle = 4, VdTextHorFit = 5 }
    public enum VdConstVerJust { VdTextVerBaseLine = 0, VdTextVerBottom = 1, VdTextVerCen = 2, VdTextVerTop = 3 }
    public enum VdConstFill { VdFillModeNone = 0, VdFillModeSolid = 1, VdFillModeHatch = 2 }
    public enum VdConstSplineFlag { SFlagSTANDARD = 0, SFlagFITTING = 1, SFlagCONTROLPOINTS = 2 }
    public enum VdConstPlineFlag { PlFlagOPEN = 0, PlFlagCLOSE = 1, PlineClose = 1, Closed = 1 }
    public enum VdConstAngDir { CounterClockWise = 0, ClockWise = 1, Clockwise = 1 }
    public enum VdConstInters { VdIntOnBothOperands = 0, VdIntExtendThis = 1, VdIntExtendArg = 2, VdIntExtendBoth = 3 }
    public enum VdConstInfinityLineType { XLine = 0, Ray = 1 }
    public enum EColors { ecByLayer = 256, ecByBlock = 0 }
}

namespace VectorDraw.Actions
{
    public enum StatusCode { Success = 0, Cancel = 1, Error = 2 }
    // user actions: none run in the stand-in, since nothing is drawn to pick on
    public class BaseAction
    {
        public gPoint OrthoPoint { get; set; }
        public VectorDraw.Render.vdRender Render { get; set; }
        public static OsnapPoints.OsnapCrossPointsAddenum OsnapCrossPointsAddvalue { get; set; }
    }
    public class ActionGetPoint : BaseAction { }
    public class OsnapPoints { public enum OsnapCrossPointsAddenum { None, All } }
}

namespace VectorDraw.Render
{
    public class vdRender
    {
        public enum Mode { Wire2d, Wire3d, Hide, ShadeOn, Shade, ShadeFaces, ShadeFaces_WithEdges, Render, HIDDENLINERASTER }
        public enum RenderingQualityMode { Low, Medium, HighQuality }
        /// <summary>
        /// Fixed at 800 by 600 in this stub, whereas VectorDraw takes the size from the control it
        /// draws into.
        /// </summary>
        public int Width { get; set; } = 800;
        public int Height { get; set; } = 600;
        public gPoint ViewCenter { get; set; } = new gPoint();
        public double ViewSize { get; set; } = 100;
        public double PixelSize => ViewSize / Math.Max(1, Height);
        public Mode RenderMode { get; set; }
        public RenderingQualityMode RenderingQuality { get; set; } = RenderingQualityMode.Medium;
    }
    public class RenderSelect
    {
        public enum SelectingMode { WpWindow, Window, CrossingWindow, Fence, All, vdAll }
    }
}

namespace VectorDraw.Professional.vdObjects
{
    // Commands run on the document's own objects; view commands change view state only.
    public class vdCommandAction
    {
        readonly vdDocument doc;
        internal vdCommandAction(vdDocument d) { doc = d; }
        public string LastView { get; private set; } = "TOP";
        public void View3D(string view)
        {
            var l = doc.ActiveLayOut; var m = new Matrix(); LastView = view.ToUpperInvariant();
            switch (LastView)
            {
                case "VFRONT": m.RotateXMatrix(-Math.PI / 2); break;
                case "VBACK": m.RotateZMatrix(Math.PI); m.RotateXMatrix(-Math.PI / 2); break;
                case "VLEFT": m.RotateZMatrix(Math.PI / 2); m.RotateXMatrix(-Math.PI / 2); break;
                case "VRIGHT": m.RotateZMatrix(-Math.PI / 2); m.RotateXMatrix(-Math.PI / 2); break;
                case "VISW": m.RotateZMatrix(Math.PI / 4); m.RotateXMatrix(-Math.PI / 3); break;
                // These change nothing here; in VectorDraw VROT starts an interactive rotation and
                // HIDE and SHADE switch the render mode.
                case "VROT": case "HIDE": case "SHADE": return;
            }
            l.World2ViewMatrix = m;
        }
        public void Zoom(string mode, object a, object b)
        {
            var l = doc.ActiveLayOut;
            switch (mode.ToUpperInvariant())
            {
                case "E": l.ZoomExtents(); break;
                case "S": l.ZoomScale(Convert.ToDouble(a)); break;
                case "W": if (a is gPoint p1 && b is gPoint p2) l.ZoomWindow(p1, p2); break;
            }
        }
        /// <summary>
        /// Both only return true here, whereas VectorDraw's Cancel ends the command that is
        /// running.
        /// </summary>
        public bool Cancel() => true;
        public bool Cancel1() => true;
        public bool CmdErase(object sel)
        {
            foreach (var f in Figures(sel)) { f.Deleted = true; doc.ActiveLayOut.Entities.RemoveItem(f); doc.Model.Entities.RemoveItem(f); }
            return true;
        }
        // "USER" (no point given): the user picks the target point
        public bool CmdMove(object sel, object from, object to)
        {
            if (!(to is gPoint p2) && doc.ActionUtility.getUserPoint(out p2) != VectorDraw.Actions.StatusCode.Success) return false;
            if (!(from is gPoint p1)) return false;
            var m = new Matrix(); m.TranslateMatrix(p2.x - p1.x, p2.y - p1.y, p2.z - p1.z);
            foreach (var f in Figures(sel)) f.Transformby(m);
            return true;
        }
        // "2P": the axis is given by two points in user coordinates; the angle is in degrees.
        public bool CmdRotate3d(string how, object sel, object axis, object angle)
        {
            if (!(axis is gPoints pts) || pts.Count < 2) return false;
            var u2w = doc.ActiveLayOut.User2WorldMatrix;
            var m = new Matrix(); m.RotateAxisMatrix(u2w.Transform(pts[0]), u2w.Transform(pts[1]), Globals.DegreesToRadians(Convert.ToDouble(angle)));
            foreach (var f in Figures(sel)) f.Transformby(m);
            return true;
        }
        // "E": area and perimeter of an existing figure.
        public bool CmdArea(string how, object fig, out double area, out double perimeter)
        {
            area = perimeter = 0;
            switch (fig)
            {
                case vdPolyline p: area = p.Area(); perimeter = p.Length(); return true;
                case vdCircle c: area = c.Area(); perimeter = c.Length(); return true;
            }
            return false;
        }
        System.Collections.Generic.IEnumerable<vdFigure> Figures(object sel) =>
            sel is vdFigure f ? new[] { f } : sel is System.Collections.Generic.IEnumerable<vdFigure> e ? e.ToList() : Enumerable.Empty<vdFigure>();
    }
}

namespace VectorDraw.Professional.ActionUtilities
{
    // The control renders nothing to click on: the user's picks are the points put into UserPoints
    // (by a host or a test); with none there a request ends as cancelled.
    public class vdActionUtility
    {
        public System.Collections.Generic.Queue<gPoint> UserPoints { get; } = new System.Collections.Generic.Queue<gPoint>();
        public VectorDraw.Actions.StatusCode getUserPoint(out gPoint p)
        {
            p = UserPoints.Count > 0 ? UserPoints.Dequeue() : null;
            return p != null ? VectorDraw.Actions.StatusCode.Success : VectorDraw.Actions.StatusCode.Cancel;
        }
        /// <summary>
        /// Always Cancel here; in VectorDraw the user pans the view with the mouse.
        /// </summary>
        public VectorDraw.Actions.StatusCode getUserPan() => VectorDraw.Actions.StatusCode.Cancel;
    }
}
