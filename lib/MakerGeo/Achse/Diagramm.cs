/*
 * Draws a two-axis diagram as plain lines and texts into a VectorDraw document. Draw passes each
 * axis to DrawAxis with a unit direction: (1,0) for the first axis and (0,1) for the second. One
 * value unit becomes one drawing unit, measured from BasePoint, which stands for MinValue.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using aldenor.GEO;
using aldenor.VDRAW;
using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

namespace aldenor.Achse
{
    public enum eAchsTyp { linear }

    /// <summary>Axis of a diagram: range, start point (the axis runs along X for the first, along Y for the second axis), ticks and labels.</summary>
    public class aldenorAchse
    {
        public double MinValue, MaxValue, TextHeight = 1, StepTextValue = 1, StepTicksValue = 1;
        public Point3D BasePoint = new Point3D();
        public string Legende = "";
        public eAchsTyp Typ;
    }

    /// <summary>Two-axis diagram drawn as lines and texts into a document.</summary>
    public class aldenorDiagramm
    {
        public aldenorAchse AxisXR = new aldenorAchse(), AxisYH = new aldenorAchse();
        string m_csLayer = "0"; int m_nFarbe = 7;
        public aldenorDiagramm(eAchsTyp eX, eAchsTyp eY) { AxisXR.Typ = eX; AxisYH.Typ = eY; }
        public void SetLayer(string csLayer) { m_csLayer = csLayer; }
        public void SetFarbe(int nFarbe) { m_nFarbe = nFarbe; }

        public void Draw(vdDocument doc)
        {
            DrawAxis(doc, AxisXR, 1, 0);
            DrawAxis(doc, AxisYH, 0, 1);
        }

        void DrawAxis(vdDocument doc, aldenorAchse a, double ux, double uy)
        {
            // Maps value v and a sideways offset to a drawing point. A positive offset goes up
            // from the first axis and to the left of the second, so labels at offset -t sit below
            // the X axis and to the right of the Y axis.
            Point3D P(double v, double off) => new Point3D(a.BasePoint.X + ux * (v - a.MinValue) - uy * off, a.BasePoint.Y + uy * (v - a.MinValue) + ux * off, a.BasePoint.Z);
            CL_aldenorVDRAW.CreateLine(doc, P(a.MinValue, 0), P(a.MaxValue, 0), m_csLayer, m_nFarbe, 0, null);
            double t = a.TextHeight;
            // Ticks start at the first multiple of the step at or above MinValue (MinValue 0.5,
            // step 1 gives 1, 2, ...). The 1e-9 keeps MaxValue itself despite rounding. A step of
            // zero or less skips the loop, which could otherwise never end.
            if (a.StepTicksValue > 0)
                for (double v = Math.Ceiling(a.MinValue / a.StepTicksValue) * a.StepTicksValue; v <= a.MaxValue + 1e-9; v += a.StepTicksValue)
                    CL_aldenorVDRAW.CreateLine(doc, P(v, -t / 2), P(v, t / 2), m_csLayer, m_nFarbe, 0, null);
            if (a.StepTextValue > 0)
                for (double v = Math.Ceiling(a.MinValue / a.StepTextValue) * a.StepTextValue; v <= a.MaxValue + 1e-9; v += a.StepTextValue)
                    CL_aldenorVDRAW.CreateText(doc, P(v, -t), v.ToString("0.##", CultureInfo.InvariantCulture), VdConstVerJust.VdTextVerTop, VdConstHorJust.VdTextHorCenter, t, 0, m_csLayer, m_nFarbe, null);
            CL_aldenorVDRAW.CreateText(doc, P(a.MaxValue, t), a.Legende, VdConstVerJust.VdTextVerBottom, VdConstHorJust.VdTextHorRight, t, 0, m_csLayer, m_nFarbe, null);
        }
    }
}

