/*
 * Keeps track of a figure the user picked in a VectorDraw drawing, either a 3D line or a single
 * point, and measures a cursor position against it. A picked line is copied into a polyline on its
 * own layer. When an offset is set, a shifted polyline is drawn as well, and once present it
 * replaces the original for every measurement. A picked point is marked by spheres, one of them
 * raised by the vertical offset. Callers build an instance through the static Create methods, then
 * ask for height difference, plan distance or signed distance, and redraw a rubberband line whose
 * handle they hold and pass back by ref; ClearSelectedFigure removes what the selection drew.
 */
using System.Drawing;

using VectorDraw.Geometry;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;

using VectorDraw.Render;

using aldenor;
using aldenor.VDRAW;
using aldenor.GEO;
using aldenor.DGM;
using VDRAW = aldenor.VDRAW;

namespace talreLia
{
    /// <summary>
    /// Display settings used when a selected line is copied into the drawing: target layer, colour
    /// index, pen width, line style, line scale and whether the copy is highlighted automatically.
    /// </summary>
    public class CL_SelectedFigureParameter
    {
        public string   m_csLayer;
        public int      m_nColorIndex;
        public double   m_dPenWidth;
        public string   m_csLineStyle;
        public double   m_dLineScale;
        public bool     m_bAutoHighlight;

        /// <summary>
        /// Defaults put the copy on the shared selection layer of CL_SelectedFigure, with colour
        /// index 4, pen width 0, solid style and scale 1, and without auto-highlight.
        /// </summary>
        public CL_SelectedFigureParameter()
        {
            m_csLayer = CL_SelectedFigure.LayerOfSelectedFigure;
            m_nColorIndex = 4;
            m_dPenWidth = 0;
            m_csLineStyle = "SOLID";    // "DOT", "DASHED", "DASHDOT", "DASHDOTDOT", "LONGDASH", "LONGDASHDASH", "CENTER", "BORDER"
            m_dLineScale = 1.0;         // "1" ist einfarbig, "0.1" wird doppelt so dick
            m_bAutoHighlight = false;
        }
        /// <summary>
        /// Builds a fresh instance and overwrites all six defaults with this instance's values; the
        /// fields are strings, numbers and a bool, so the clone and the source share nothing that
        /// can change.
        /// </summary>
        public CL_SelectedFigureParameter Clone()
        {
            CL_SelectedFigureParameter clNew = new CL_SelectedFigureParameter();
            clNew.m_csLayer = m_csLayer;
            clNew.m_nColorIndex = m_nColorIndex;
            clNew.m_dPenWidth = m_dPenWidth;
            clNew.m_csLineStyle = m_csLineStyle;
            clNew.m_dLineScale = m_dLineScale;
            clNew.m_bAutoHighlight = m_bAutoHighlight;
            return clNew;
        }
        /// <summary>
        /// Overwrites every setting of the given target with this instance's values, so the target
        /// must not be null.
        /// </summary>
        public void CopyTo(CL_SelectedFigureParameter clTargetItem)
        {
            clTargetItem.m_csLayer = m_csLayer;
            clTargetItem.m_nColorIndex = m_nColorIndex;
            clTargetItem.m_dPenWidth = m_dPenWidth;
            clTargetItem.m_csLineStyle = m_csLineStyle;
            clTargetItem.m_dLineScale = m_dLineScale;
            clTargetItem.m_bAutoHighlight = m_bAutoHighlight;
        }
    } // class CL_SelectedFigureParameter


    /// <summary>
    /// Base for a selected line or point. It holds the drawing, the handles of the entities drawn
    /// for the selection and its offset, and the offset settings, and it declares the measuring and
    /// rubberband operations each kind implements.
    /// </summary>
    abstract class CL_SelectedFigure
    {
        /// <summary>
        /// Layer names shared by all selections: the selection layer is also the default of
        /// CL_SelectedFigureParameter, raised point spheres go to the offset layer, and rubberband
        /// lines are created on the rubberband layer.
        /// </summary>
        internal static string LayerOfSelectedFigure = "GalvoNix_4";
        internal static string LayerOfSelectedFigureWithOffset = "GalvoNix_4Offset";
        internal static string LayerOfRubberband = "GalvoNix_RubberBand";
        internal static string LayerOfOrientationLine_LW = "GalvoNix_OrientationLine_LW";
        internal static string LayerOfOrientationLine_CW = "GalvoNix_OrientationLine_CW";

        /// <summary>
        /// Kind of selection; it stays Unknown until a derived constructor sets Line or Point.
        /// </summary>
        internal eSelectedFigure m_eType;


        internal vdDocument m_vdDocument = null;                        // Zeichnung
        internal vdHandle   m_vdHndlSelectedFigure = null;               // vdFigure der ausgewählten Zeichnungsfigur => RefPunkte sind immer das selektierte Obj.
        internal vdHandle   m_vdHndlOffsetFigure = null;                 // vdFigure mit Offsetvektor von der ausgewählten Zeichnungsfigur
        /// <summary>
        /// Offset settings of this selection, kept apart from the caller's object so that the side
        /// flip and the temporary zeroing of the vertical distance below act on this object only.
        /// </summary>
        internal CL_aldenorPolyOffsetParameter  m_clOffsetParameter = null;


        /// <summary>
        /// In both derived kinds the measuring methods return double.NaN when no figure is held.
        /// </summary>
        abstract internal double DeltaHeightToSelectedFigure(aldenor.GEO.Point3D clAktPoint, double dVerticalOffset);
        abstract internal double DistanceToSelectedFigure(aldenor.GEO.Point3D clRefPunkt, ref aldenor.GEO.Point3D clLotPunkt);
        abstract internal double DistanceToSelectedFigure(double dRotation, aldenor.GEO.Point3D clRefPunkt, ref aldenor.GEO.Point3D clLotPunkt);
        abstract internal void DrawRubberband(aldenor.GEO.Point3D clRefPoint, ref vdHandle vdHndlRubberband, bool bDGMon);

        internal CL_SelectedFigure()
        {
            m_eType = eSelectedFigure.Unknown;
        }
        /// <summary>
        /// Deletes the drawn copy and the offset figure and nulls both handles, so a second call
        /// does nothing. The point kind overrides this because its selected handle is the user's
        /// own entity.
        /// </summary>
        internal virtual void ClearSelectedFigure()
        {
            if (m_vdHndlSelectedFigure != null)
            {
                aldenor.VDRAW.CL_aldenorVDRAW.DeleteEntitiy(m_vdDocument, m_vdHndlSelectedFigure);
                m_vdHndlSelectedFigure = null;
            }
            if (m_vdHndlOffsetFigure != null)
            {
                aldenor.VDRAW.CL_aldenorVDRAW.DeleteEntitiy(m_vdDocument, m_vdHndlOffsetFigure);
                m_vdHndlOffsetFigure = null;
            }
        } // ClearSelectedFigure();

        /// <summary>
        /// The base does nothing; only the line kind flips the offset side.
        /// </summary>
        internal virtual void ChangeSideOfSelectedFigure(CL_aldenorPolyOffsetParameter clOffsetParameter, bool bDGM_On)
        { }
        /// <summary>
        /// The base only takes the new offset values into the held settings through
        /// CopyTo_ExecptPolyline; derived kinds also rebuild their drawn offset.
        /// </summary>
        internal virtual void ChangeOffsetOfSelectedFigure(CL_aldenorPolyOffsetParameter clOffsetParameter, bool bDGM_On, eView eAktView)
        {
            clOffsetParameter.CopyTo_ExecptPolyline(m_clOffsetParameter);
        }

        /// <summary>
        /// Removes the rubberband line the caller holds, sets the caller's handle to null and
        /// redraws. A null handle does nothing, not even a redraw.
        /// </summary>
        public void DeleteRubberband(ref vdHandle vdHndlRubberband)
        {
            if (vdHndlRubberband != null)
            {
                aldenor.VDRAW.CL_aldenorVDRAW.DeleteEntitiy(m_vdDocument, vdHndlRubberband);
                vdHndlRubberband = null;
                m_vdDocument.Redraw(true);
            }
        } // DeleteRubberband();

    } // class CL_SelectedFigure


    /// <summary>
    /// Selection of a 3D line object, kept as the polyline read from the picked entity. When an
    /// offset is set there is also a shifted polyline, which then replaces the original for all
    /// measuring and for the rubberband.
    /// </summary>
    class CL_SelectedLine : CL_SelectedFigure
    {
        internal PolyLine3D m_clSelectedPolyLine = null;
        /// <summary>
        /// Filled through the out argument of the offset creation calls; when it is non-null, every
        /// measurement uses it instead of the selected polyline.
        /// </summary>
        internal PolyLine3D m_clSelectedPolyLineWithOffset = null;


        internal CL_SelectedLine()
        {
            m_eType = eSelectedFigure.Line;
        }
        /// <summary>
        /// After the base has deleted the drawn copies, this drops both polylines and the polyline
        /// held in the offset settings; it relies on m_clOffsetParameter, which Create always sets.
        /// </summary>
        internal override void ClearSelectedFigure()
        {
            base.ClearSelectedFigure();
            m_clSelectedPolyLine = null;
            m_clOffsetParameter.m_clPoly = null;
            m_clSelectedPolyLineWithOffset = null;
        } // ClearSelectedFigure();

        /// <summary>
        /// Returns null when Is3DLineObject rejects the found figure. Otherwise it reads the
        /// figure's vertices and draws a copy with the layer and pen of clSelFigParameter. The copy
        /// is highlighted only when m_bAutoHighlight is set, and the offset polyline is drawn only
        /// if either distance is non-zero: horizontal 0.5 with vertical 0 gives one, 0 and 0 give
        /// none.
        /// </summary>
        internal static CL_SelectedLine Create(vdDocument clVdDocument, vdHandle vdHndlSelectedFigure, CL_SelectedFigureParameter clSelFigParameter, CL_aldenorPolyOffsetParameter clOffsetParameter)
        {
            vdFigure clvdFigure = (vdFigure)clVdDocument.FindFromHandle(vdHndlSelectedFigure, typeof(vdFigure));
            if (clvdFigure != null)
            {
                // Highlighting is switched off before the type check, so even a figure rejected
                // below ends up unhighlighted.
                clvdFigure.HighLight = false;
            }

            if (VDRAW.CL_aldenorVDRAW.Is3DLineObject(clvdFigure) == false)
            {
                return null;
            }

            CL_SelectedLine clNew = new CL_SelectedLine();
            clNew.m_vdDocument = clVdDocument;
            // The settings are cloned so that later side flips and offset changes act on this
            // selection's own copy.
            clNew.m_clOffsetParameter = clOffsetParameter.Clone();

            clNew.m_clSelectedPolyLine = null;
            clNew.m_clSelectedPolyLine = VDRAW.CL_aldenorVDRAW.GetPolyVekFromEntity(clvdFigure, true);

            clNew.m_vdHndlSelectedFigure = obmeno.PaL.VDTools.CL_obmenoVDRAW.CopyPoly3D(clNew.m_vdDocument, clNew.m_clSelectedPolyLine, clSelFigParameter.m_csLayer, clSelFigParameter.m_dPenWidth, clSelFigParameter.m_csLineStyle, clSelFigParameter.m_dLineScale, clSelFigParameter.m_nColorIndex);
            if (clNew.m_vdHndlSelectedFigure != null)
            {
                aldenor.VDRAW.CL_aldenorVDRAW.HighLightEntity(clVdDocument, clNew.m_vdHndlSelectedFigure, clSelFigParameter.m_bAutoHighlight);
            }

            if (clNew.m_clOffsetParameter.m_dHorizDist != 0.0 || clNew.m_clOffsetParameter.m_dVertDist != 0.0)
            {
                clNew.m_vdHndlOffsetFigure = obmeno.PaL.VDTools.CL_obmenoVDRAW.CreatePoly3DOffset(clNew.m_vdDocument, clNew.m_clOffsetParameter, out clNew.m_clSelectedPolyLineWithOffset);
            }

            return clNew;
        } // StaticCreate();

        /// <summary>
        /// Takes over the caller's values, then flips the left-of-polygon flag, which decides on
        /// which side the offset lies. The offset polyline is rebuilt only when one existed before
        /// and the passed settings carry a polyline. Otherwise the flag is still flipped for later
        /// calls, but nothing is drawn.
        /// </summary>
        internal override void ChangeSideOfSelectedFigure(CL_aldenorPolyOffsetParameter clOffsetParameter, bool bDGM_On)
        {
            clOffsetParameter.CopyTo_ExecptPolyline(m_clOffsetParameter);

            // Auswahlreihenfolge Pfeil/Punkte bestimmt den Stationierungssinn und damit die Seiten bei Offset
            m_clOffsetParameter.m_bDoLinksVomPolygon = !m_clOffsetParameter.m_bDoLinksVomPolygon;

            if (m_vdHndlOffsetFigure != null)
            {
                VDRAW.CL_aldenorVDRAW.DeleteEntitiy(m_vdDocument, m_vdHndlOffsetFigure);
                m_vdHndlOffsetFigure = null;

                if (clOffsetParameter != null && clOffsetParameter.m_clPoly != null)
                {
                    // With DGM on only the horizontal shift is drawn. The vertical distance is
                    // zeroed for the call and restored right after, so the held settings keep it;
                    // with a horizontal distance of 0 no offset figure is created at all.
                    if (bDGM_On == true)
                    {
                        if (m_clOffsetParameter.m_dHorizDist != 0)
                        {
                            double dSave = m_clOffsetParameter.m_dVertDist;
                            m_clOffsetParameter.m_dVertDist = 0;
                            m_vdHndlOffsetFigure = obmeno.PaL.VDTools.CL_obmenoVDRAW.ChangeSidePoly3DOffset(m_vdDocument, m_clOffsetParameter, out m_clSelectedPolyLineWithOffset);
                            m_clOffsetParameter.m_dVertDist = dSave;
                        }
                    }
                    else
                    {
                        // Without DGM either distance alone is enough; for example, horizontal 0
                        // with vertical 1.2 still gives an offset figure.
                        if (m_clOffsetParameter.m_dHorizDist != 0 || m_clOffsetParameter.m_dVertDist != 0)
                        {
                            m_vdHndlOffsetFigure = obmeno.PaL.VDTools.CL_obmenoVDRAW.ChangeSidePoly3DOffset(m_vdDocument, m_clOffsetParameter, out m_clSelectedPolyLineWithOffset);
                        }
                    }
                }
            }
        } // ChangeSideOfSelectedFigure();

        /// <summary>
        /// Copies the new values, deletes any existing offset figure together with its polyline,
        /// and draws it again. The held settings are checked for a missing polyline only when an
        /// old figure was deleted, and such a call ends with no offset figure. A selection that had
        /// no offset figure goes straight to creating one.
        /// </summary>
        internal override void ChangeOffsetOfSelectedFigure(CL_aldenorPolyOffsetParameter clOffsetParameter, bool bOnlyHorizontalDisplacement, eView eAktView)
        {
            clOffsetParameter.CopyTo_ExecptPolyline(m_clOffsetParameter);

            if (m_vdHndlOffsetFigure != null)
            {
                VDRAW.CL_aldenorVDRAW.DeleteEntitiy(m_vdDocument, m_vdHndlOffsetFigure);
                m_vdHndlOffsetFigure = null;
                m_clSelectedPolyLineWithOffset = null;

                if (m_clOffsetParameter == null || m_clOffsetParameter.m_clPoly == null)
                {
                    return;
                }
            }

            // Horizontal-only mode works like the DGM branch of ChangeSideOfSelectedFigure: the
            // vertical distance is zeroed only for the call, and nothing is drawn when the
            // horizontal distance is 0.
            if (bOnlyHorizontalDisplacement == true)
            {
                if (m_clOffsetParameter.m_dHorizDist != 0)
                {
                    double dSave = m_clOffsetParameter.m_dVertDist;
                    m_clOffsetParameter.m_dVertDist = 0;
                    m_vdHndlOffsetFigure = obmeno.PaL.VDTools.CL_obmenoVDRAW.CreatePoly3DOffset(m_vdDocument, m_clOffsetParameter, out m_clSelectedPolyLineWithOffset);
                    m_clOffsetParameter.m_dVertDist = dSave;
                }
            }
            else
            {
                if (m_clOffsetParameter.m_dHorizDist != 0 || m_clOffsetParameter.m_dVertDist != 0)
                {
                   m_vdHndlOffsetFigure = obmeno.PaL.VDTools.CL_obmenoVDRAW.CreatePoly3DOffset(m_vdDocument, m_clOffsetParameter, out m_clSelectedPolyLineWithOffset);
                }
            }
        } // ChangeOffsetOfSelectedFigure();

        /// <summary>
        /// Drops a perpendicular in plan from the point onto the offset polyline if there is one,
        /// else onto the selected polyline. It returns the point's Z minus the foot's Z: a cursor
        /// at Z 12.5 over a foot at Z 10.0 gives 2.5. The result is NaN when nothing is selected or
        /// LotPunkt2D_EX finds no foot.
        /// </summary>
        internal override double DeltaHeightToSelectedFigure(aldenor.GEO.Point3D clAktPoint, double dVerticalOffset)
        {
            if (m_clSelectedPolyLine == null)
                return double.NaN;

            // PolyLine: bevorzugt die Offset-Linie, sonst die selektierte
            PolyLine3D clPoly = m_clSelectedPolyLine;
            if (m_clSelectedPolyLineWithOffset != null)
                clPoly = m_clSelectedPolyLineWithOffset;

            // ObjSnap zur Linie
            aldenor.GEO.Point3D clRefPnt = new Point3D(clAktPoint); // 2022-01-22, VDRAW transformiert 2D in UCS
            aldenor.GEO.Point3D clLotPunkt = CL_BaseUnit.LotPunkt2D_EX(clRefPnt, clPoly);
            if (clLotPunkt == null)
                return double.NaN;

            // Differenz aus ObjSnap-Lot zum Rollcursor
            double dDifference = clAktPoint.Z - clLotPunkt.Z;

            return dDifference;
        } // DeltaHeightToSelectedFigure();



        /// <summary>
        /// Returns the plan distance from clRefPunkt to the polyline and hands the foot back
        /// through clLotPunkt. When LotPunkt2D_EX yields no foot, the nearer end vertex is used
        /// instead, with a tie going to the first vertex, so the result is NaN only when nothing is
        /// selected.
        /// </summary>
        internal override double DistanceToSelectedFigure(aldenor.GEO.Point3D clRefPunkt, ref aldenor.GEO.Point3D clLotPunkt)
        {
            if (m_clSelectedPolyLine == null)
                return double.NaN;

            // PolyLine: bevorzugt die Offset-Linie, sonst die selektierte
            PolyLine3D clPoly = m_clSelectedPolyLine;
            if (m_clSelectedPolyLineWithOffset != null)
                clPoly = m_clSelectedPolyLineWithOffset;

            clLotPunkt = CL_BaseUnit.LotPunkt2D_EX(clRefPunkt, clPoly);
            if (clLotPunkt == null)
            {
                double dAbstandZuAnfang = clRefPunkt.Distance2D(clPoly[0]);
                double dAbstandZuEnde = clRefPunkt.Distance2D(clPoly[clPoly.Count - 1]);
                if (dAbstandZuAnfang <= dAbstandZuEnde)
                    clLotPunkt = clPoly[0];
                else
                    clLotPunkt = clPoly[clPoly.Count - 1];
            }

            double dStrecke = clRefPunkt.Distance2D(clLotPunkt);
            return dStrecke;
        } // DistanceToSelectedFigure();

        /// <summary>
        /// Unlike the unsigned overload there is no end-vertex fallback, so without a foot the
        /// result is NaN. The plan distance then takes the sign of the bearing difference between
        /// the converted rotation and the direction from the reference point to the foot.
        /// </summary>
        internal override double DistanceToSelectedFigure(double dRotation, aldenor.GEO.Point3D clRefPunkt, ref aldenor.GEO.Point3D clLotPunkt)
        {
            if (m_clSelectedPolyLine == null)
                return double.NaN;

            // PolyLine: bevorzugt die Offset-Linie, sonst die selektierte
            PolyLine3D clPoly = m_clSelectedPolyLine;
            if (m_clSelectedPolyLineWithOffset != null)
                clPoly = m_clSelectedPolyLineWithOffset;

            // ObjSnap zur Linie
            clLotPunkt = CL_BaseUnit.LotPunkt2D_EX(clRefPunkt, clPoly);
            if (clLotPunkt == null)
                return double.NaN;

            // Rolllinien-Strecke zum Linien-ObjSnap
            double dStrecke = clRefPunkt.Distance2D(clLotPunkt);

            // Differenz Lotstrecke und Rotationswinkel bestimmen
            double dRelRot = dRotation / 360 * 400;
            // dRotation in degrees becomes gon (400 per circle), is turned into 500 minus that
            // value, and is wrapped into 0 up to below 400. So 0° gives 0, then 500, then 100; 90°
            // gives 100, then 400, then 0; 180° gives 200, then 300.
            dRelRot = 400.0 - (dRelRot - 100);
            while (dRelRot >= 400)
                dRelRot -= 400;
            while (dRelRot < 0)
                dRelRot += 400;
            double dWinkel1 = aldenorGeo.Richtungswinkel(clRefPunkt, clLotPunkt);
            // Only DiffRichtungswinkel decides the sign: a negative difference makes the distance
            // negative, while zero or a positive difference leaves it positive.
            double dDiffRiwi = aldenorGeo.DiffRichtungswinkel(dRelRot, dWinkel1);
            if (dDiffRiwi < 0)
                dStrecke = -dStrecke;

            return dStrecke;
        } // DistanceToSelectedFigure();

        /// <summary>
        /// Draws or moves a line from the cursor to the foot on the polyline, using the same
        /// end-vertex fallback as the unsigned distance. The colour is red, or the offset colour
        /// when an offset polyline exists, and green whenever DGM is on, which overrides both. A
        /// held rubberband is moved and recoloured in place; otherwise a new line is created on the
        /// rubberband layer and its handle returned through the ref. Without a selected polyline
        /// the call changes nothing.
        /// </summary>
        internal override void DrawRubberband(aldenor.GEO.Point3D clRefPoint, ref vdHandle vdHndlRubberband, bool bDGMon)
        {
            // rote Gummbandfarbe
            System.Drawing.Color sysGummibandColor = System.Drawing.Color.Red;
            if (m_clSelectedPolyLine != null)
            {
                PolyLine3D clPoly = m_clSelectedPolyLine;
                if (m_clSelectedPolyLineWithOffset != null)
                {
                    clPoly = m_clSelectedPolyLineWithOffset;
                    sysGummibandColor = VDRAW.CL_aldenorVDRAW.ColorIndexToSysColor(m_vdDocument, m_clOffsetParameter.m_nColorIndex);
                }
                if (bDGMon == true)
                    sysGummibandColor = System.Drawing.Color.Green;

                // ObjSnap zur Linie
                aldenor.GEO.Point3D clRefPnt = new Point3D(clRefPoint); // 2022-01-22, VDRAW transformiert 2D in UCS
                aldenor.GEO.Point3D clLotPunkt = CL_BaseUnit.LotPunkt2D_EX(clRefPnt, clPoly);
                if (clLotPunkt == null)
                {
                    double dAbstandZuAnfang = clRefPoint.Distance2D(clPoly[0]);
                    double dAbstandZuEnde = clRefPoint.Distance2D(clPoly[clPoly.Count - 1]);
                    if (dAbstandZuAnfang <= dAbstandZuEnde)
                        clLotPunkt = clPoly[0];
                    else
                        clLotPunkt = clPoly[clPoly.Count - 1];
                }

                if (clLotPunkt != null)
                {
                    if (vdHndlRubberband != null)
                    {
                        // If the held handle no longer resolves to a vdLine, nothing is drawn and
                        // the handle is kept, but the drawing is still redrawn.
                        vdLine clUnsichtbarLine = (vdLine)(m_vdDocument).FindFromHandle(vdHndlRubberband, typeof(vdLine));
                        if (clUnsichtbarLine != null)
                        {
                            clUnsichtbarLine.StartPoint.SetValue(clRefPoint.X, clRefPoint.Y, clRefPoint.Z);
                            clUnsichtbarLine.EndPoint.SetValue(clLotPunkt.X, clLotPunkt.Y, clLotPunkt.Z);
                            clUnsichtbarLine.PenColor.SystemColor = sysGummibandColor;
                            clUnsichtbarLine.Update();
                            clUnsichtbarLine.Invalidate();
                        }
                    }
                    else
                    {
                        vdHndlRubberband = (VDRAW.CL_aldenorVDRAW.CreateLine(m_vdDocument, clRefPnt, clLotPunkt, LayerOfRubberband, sysGummibandColor, null));
                    }
                    m_vdDocument.Redraw(false);
                }
                else
                {
                    DeleteRubberband(ref vdHndlRubberband);
                }
            }
        } // DrawRubberband();

    } // class CL_SelectedLine


    /// <summary>
    /// Selection of a single point, marked by a red sphere and, when a vertical offset is set, by a
    /// second sphere raised by that offset; heights and distances are measured against the stored
    /// point.
    /// </summary>
    class CL_SelectedPoint : CL_SelectedFigure
    {
        /// <summary>
        /// Separate Point3D built from the caller's point in Create, so changes to the caller's
        /// object do not move the selection.
        /// </summary>
        internal Point3D        m_clSelectedPoint = null;
        internal vdHandle       m_vdHndlSelectedPointSphere = null;
        internal vdHandle       m_vdHndlSelectedPointWithOffset = null;
        /// <summary>
        /// Sphere radius, 0.1 unless the second Create overload sets it;
        /// ChangeOffsetOfSelectedFigure reuses it for the raised sphere.
        /// </summary>
        internal double         m_dRadiusOfPointWithOffset = 0.1;



        internal CL_SelectedPoint()
        {
            m_eType = eSelectedFigure.Point;
        }
        /// <summary>
        /// Unlike the base, the selected handle is only un-highlighted and forgotten, not deleted,
        /// because Create stores the caller's handle rather than a drawn copy. Only the marker
        /// spheres are deleted, and the base is not called.
        /// </summary>
        internal override void ClearSelectedFigure()
        {
            if (m_vdHndlSelectedFigure != null)
            {
                aldenor.VDRAW.CL_aldenorVDRAW.HighLightEntity(m_vdDocument, m_vdHndlSelectedFigure, false);
                m_vdHndlSelectedFigure = null;
                m_clSelectedPoint = null;
            }
            if (m_vdHndlSelectedPointSphere != null)
            {
                VDRAW.CL_aldenorVDRAW.DeleteEntitiy(m_vdDocument, m_vdHndlSelectedPointSphere);
                m_vdHndlSelectedPointSphere = null;
            }
            if (m_vdHndlSelectedPointWithOffset != null)
            {
                VDRAW.CL_aldenorVDRAW.DeleteEntitiy(m_vdDocument, m_vdHndlSelectedPointWithOffset);
                m_vdHndlSelectedPointWithOffset = null;
            }
            if (m_clSelectedPoint != null)
                m_clSelectedPoint = null;
        } // ClearSelectedFigure();


        /// <summary>
        /// Stores the drawing, a copy of the point and the handle, but draws nothing and leaves the
        /// offset settings null, so the offset branches in DrawRubberband are skipped.
        /// </summary>
        internal static CL_SelectedPoint Create(vdDocument clVdDocument, vdHandle vdHndlSelectedFigure, Point3D clPoint)
        {
            CL_SelectedPoint clNew = new CL_SelectedPoint();
            clNew.m_vdDocument = clVdDocument;
            clNew.m_clSelectedPoint = new Point3D(clPoint);
            clNew.m_vdHndlSelectedFigure = vdHndlSelectedFigure;

            return clNew;
        } // StaticCreate();

        /// <summary>
        /// Draws a red sphere of the given radius on the selection layer. Only if the vertical
        /// distance is non-zero does it add a second sphere on the offset layer in the offset
        /// colour: a point at Z 100 with vertical distance -0.3 gets that sphere at Z 99.7.
        /// </summary>
        internal static CL_SelectedPoint Create(vdDocument clVdDocument, vdHandle vdHndlSelectedFigure, Point3D clPoint, double dRadius, CL_aldenorPolyOffsetParameter clOffsetParameter)
        {
            CL_SelectedPoint clNew = new CL_SelectedPoint();
            clNew.m_vdDocument = clVdDocument;
            clNew.m_clOffsetParameter = clOffsetParameter.CloneWithoutPolyline();
            clNew.m_clSelectedPoint = new Point3D(clPoint);
            clNew.m_vdHndlSelectedFigure = vdHndlSelectedFigure;
            clNew.m_dRadiusOfPointWithOffset = dRadius;

            clNew.m_vdHndlSelectedPointSphere = VDRAW.CL_aldenorVDRAW.CreateSphere(clNew.m_vdDocument, clNew.m_clSelectedPoint, dRadius, LayerOfSelectedFigure, System.Drawing.Color.Red, null);
            if (clNew.m_clOffsetParameter.m_dVertDist != 0)
            {
                Point3D clPointWithOffset = new Point3D(clNew.m_clSelectedPoint);
                clPointWithOffset.Z = clPointWithOffset.Z + clNew.m_clOffsetParameter.m_dVertDist;
                clNew.m_vdHndlSelectedPointWithOffset = VDRAW.CL_aldenorVDRAW.CreateSphere(clNew.m_vdDocument, clPointWithOffset, dRadius, LayerOfSelectedFigureWithOffset, clNew.m_clOffsetParameter.m_nColorIndex, null);
            }

            return clNew;
        } // StaticCreate();

        /// <summary>
        /// Replaces the held settings. Only while a selected handle is set does it delete the
        /// raised sphere and draw a new one at the new vertical distance, storing its handle in
        /// both offset handles. A distance of 0 leaves no raised sphere, and without a selected
        /// handle the settings change but nothing is redrawn.
        /// </summary>
        internal override void ChangeOffsetOfSelectedFigure(CL_aldenorPolyOffsetParameter clOffsetParameter, bool bDGM_On, eView eAktView)
        {
            m_clOffsetParameter = clOffsetParameter.CloneWithoutPolyline();

            if (m_vdHndlSelectedFigure != null)
            {
                if (m_vdHndlSelectedPointWithOffset != null)
                {
                    VDRAW.CL_aldenorVDRAW.DeleteEntitiy(m_vdDocument, m_vdHndlSelectedPointWithOffset);
                    m_vdHndlSelectedPointWithOffset = null;
                    m_vdHndlOffsetFigure = null;
                }
                if (clOffsetParameter.m_dVertDist != 0)
                {
                    Point3D clPointWithOffset = new Point3D(m_clSelectedPoint.X, m_clSelectedPoint.Y, m_clSelectedPoint.Z + m_clOffsetParameter.m_dVertDist);
                    m_vdHndlSelectedPointWithOffset = VDRAW.CL_aldenorVDRAW.CreateSphere(m_vdDocument, clPointWithOffset, m_dRadiusOfPointWithOffset, LayerOfSelectedFigureWithOffset, m_clOffsetParameter.m_nColorIndex, null);
                    m_vdHndlOffsetFigure = m_vdHndlSelectedPointWithOffset;
                }
            }
        } // ChangeOffsetOfSelectedFigure();

        /// <summary>
        /// Returns the cursor's height above the stored point plus dVerticalOffset: a cursor at Z
        /// 5.0, a point at Z 3.0 and an offset of 0.5 give 2.5. The result is NaN when no point is
        /// stored.
        /// </summary>
        internal override double DeltaHeightToSelectedFigure(aldenor.GEO.Point3D clAktPoint, double dVerticalOffset)
        {
            if (m_clSelectedPoint != null)
            {
                    return (clAktPoint.Z - m_clSelectedPoint.Z) + dVerticalOffset;
            }
            return double.NaN;
        } // DeltaHeightToSelectedFigure();

        /// <summary>
        /// Plan distance to the stored point; clLotPunkt is left as the caller passed it.
        /// </summary>
        internal override double DistanceToSelectedFigure(aldenor.GEO.Point3D clRefPunkt, ref aldenor.GEO.Point3D clLotPunkt)
        {
            if (m_clSelectedPoint != null)
            {
                return clRefPunkt.Distance2D(m_clSelectedPoint);
            }
            return double.NaN;
        } // DistanceToSelectedFigure();

        /// <summary>
        /// The rotation is ignored here, so no sign is applied, unlike the line's signed overload.
        /// </summary>
        internal override double DistanceToSelectedFigure(double dRotation, aldenor.GEO.Point3D clRefPunkt, ref aldenor.GEO.Point3D clLotPunkt)
        {
            if (m_clSelectedPoint != null)
            {
                return clRefPunkt.Distance2D(m_clSelectedPoint);
            }
            return double.NaN;
        } // DistanceToSelectedFigure();

        /// <summary>
        /// The line runs from the cursor to the stored point, raised by the vertical distance only
        /// when the raised sphere exists and DGM is off. The colour is red, or the offset colour
        /// when the vertical distance is non-zero and DGM is off, and green with DGM on. A held
        /// line is moved and recoloured, otherwise a new one is created; with no stored point
        /// nothing happens.
        /// </summary>
        internal override void DrawRubberband(aldenor.GEO.Point3D clRefPoint, ref vdHandle vdHndlRubberband, bool bDGMon)
        {
            // rote Gummbandfarbe
            System.Drawing.Color sysGummibandColor = System.Drawing.Color.Red;
            if (m_clSelectedPoint != null)
            {
                aldenor.GEO.Point3D clGummibandPoint = new Point3D(m_clSelectedPoint);
                if (m_vdHndlSelectedPointWithOffset != null && bDGMon == false)
                    clGummibandPoint.Z = clGummibandPoint.Z + m_clOffsetParameter.m_dVertDist;
                if (m_clOffsetParameter != null && m_clOffsetParameter.m_dVertDist != 0 && bDGMon == false)
                    sysGummibandColor = VDRAW.CL_aldenorVDRAW.ColorIndexToSysColor(m_vdDocument, m_clOffsetParameter.m_nColorIndex);
                    
                if (bDGMon == true)
                    sysGummibandColor = System.Drawing.Color.Green;

                if (vdHndlRubberband != null)
                {
                    vdLine clUnsichtbarLine = (vdLine)(m_vdDocument).FindFromHandle(vdHndlRubberband, typeof(vdLine));
                    if (clUnsichtbarLine != null)
                    {
                        clUnsichtbarLine.StartPoint.SetValue(clRefPoint.X, clRefPoint.Y, clRefPoint.Z);
                        clUnsichtbarLine.EndPoint.SetValue(clGummibandPoint.X, clGummibandPoint.Y, clGummibandPoint.Z);
                        clUnsichtbarLine.PenColor.SystemColor = sysGummibandColor;
                        clUnsichtbarLine.Update();
                        clUnsichtbarLine.Invalidate();
                    }
                }
                else
                {
                    vdHndlRubberband = (VDRAW.CL_aldenorVDRAW.CreateLine(m_vdDocument, clRefPoint, clGummibandPoint, LayerOfRubberband, sysGummibandColor, null));
                }
                m_vdDocument.Redraw(false);
            }
        } // DrawRubberband();
    } // class CL_SelectedPoint
} // namespace
