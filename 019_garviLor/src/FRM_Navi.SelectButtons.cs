/*
 * Handles three buttons of the navigation form. The point/line button works as a state machine
 * that reads its own caption and shared fields. In line measurement it starts or ends digitizing a
 * line. With an active selection it clears it. In checkpoint mode it picks a point for the
 * checkpoint dialog. Otherwise it runs a blocking pick loop on the drawing and routes the result
 * to the machine or rover, the labels, the DGM state and the active assistant, sometimes by
 * calling itself again. The bucket-tip button saves a timestamped copy of the drawing on a rover,
 * or cycles the machine's equipment reference point. The trade button shows a list and writes the
 * chosen name into its caption.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using aldenor.GEO;
using aldenor.Tools;
using jaltaVan;
using zendeNia;
using zendeNia.Global;
using zendeNia.Warnings;
using talreLia;
using obmeno.PaL;
using Util;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;

namespace garviLor
{
    public partial class FRM_Navi :  TFRM_BandeU, IHandles_Buttons
    {

        #region BUT_PointOrLineSelect_Click

        /// <summary>
        /// button for selecting a point or line from the map.
        /// </summary>

        private void BUT_PointOrLineSelect_Click(object sender, EventArgs e)
        {
            // While object info is active the click is ignored completely, so even the height
            // offset reset below is skipped.
            if (m_objectInfoActive)
                return;
            // The pit height offset is reset on every click. It only becomes non-zero again when
            // the newly picked line lies on a "ValraTec" layer, so a stale offset never
            // carries over to the next selection.
            m_bgHeightOffset = 0;

            // Stays false unless the pick call further down overwrites it through its out
            // parameter. It decides between the point path and the line path after picking.
            bool bIsPoint = false;

            Point3D VDrawPoint = null;
            PolyLine3D VDrawLine = null;
            CL_obmenoPoint OBMENOPoint;
            CL_obmenoLine OBMENOLine;
            bool isAnimation;
            bool isPalObject, bIsCheckPoint;

            // In line modes the button caption acts as the state: it is compared with the
            // translated end and start captions. A caption matching neither falls through to the
            // selection logic below.
            if (m_MeasurementMode == measurementMode.Line || m_MeasurementMode == measurementMode.LineStay)
            {
                if (BUT_PointOrLineSelect.Text == CL_aldenorString.DefLinesCrLf(Cl_Global.m_clResources.Translate("FRM_Navi_BUT_LineEnd", "Linie|enden")))
                {

                    m_bDigiLine = true; // Digitalisierung gestartet

                    try
                    {
                        // If ending the line throws, the handler returns at once. Buttons, undo
                        // stacks and the point counter keep their previous state.
                        LineEnd(false);
                    }
                    catch (Exception)
                    {
                        return;
                    }

                    //2D 3D wieder ausblenden
                    BUT_2D_3D.Visible = false;

                    //DGM Buttons ausblenden
                    BUT_Dgm1.Visible = false;
                    BUT_Dgm2.Visible = false;

                    //nach der Punkigen Digitalisierung die Undo-Liste löschen
                    pointsOfLineRedoStack.Clear();
                    pointsOfLineUndoStack.Clear();

                    // Resetting the counter lets the next line start counting its points from
                    // zero.
                    m_curNrOfPointsInLine = 0;
                    m_selectedObjectIsBaugrubeComponent = false;

                    // Buttons ausblenden
                    showLineSetButtons(false);
                    return;
                }
                if (BUT_PointOrLineSelect.Text == CL_aldenorString.DefLinesCrLf(Cl_Global.m_clResources.Translate("FRM_Navi_BUT_LineStart", "Linie|starten")))
                {
                    m_bDigiLine = true; // Digitalisierung gestartet

                    BUT_PointOrLineSelect.Enabled = true;
                    BUT_Messung.Visible = true;
                    BUT_Loeffel.Enabled = false;
                    BUT_Gewerk.Enabled = false;
                    EnableCustomButton(BUT_Messung, buttonChange.Strong);
                    BUT_Messung.ImageIndex = 0;
                    BUT_Messung.BringToFront();
                    // The new line is created in the drawing with the currently selected line
                    // symbol. It is then paired with a file path inside the current trade's folder
                    // and held in linePartial.
                    OBMENOLine = m_obmenoLineManager.StartLine(m_vdDocument1, m_clSelectedLineSymbol);
                    linePartial = new IncompleteLine(Path.Combine(m_currGewerk.Path, "IncompleteLine.xml"),OBMENOLine);
                    m_curNrOfPointsInLine = 0;
                    m_selectedObjectIsBaugrubeComponent = false;
                    return;
                }

            }

            #region deselect
            // Runs before every other branch below. While a selection is active, any click, in any
            // mode, deselects first. The machine and rover variants differ only in that the
            // machine one also recomputes the vertical distance labels.
            if (PointLineSelectActive) // Einzelpunkt abwählen
            {
                if (!IstRover)
                {
                    m_clBaseMaschine.ClearSelectedFigure();
                    m_vdDocument1.CommandAction.Cancel1();
                    m_vdHndlPickedFigure = null;
                    m_vdDocument1.Redraw(true);
                    EnableCustomButton(BUT_LineMeasure, buttonChange.Weak);

                    if (m_clOffsetParameter != null)
                    {
                        // Left and right height differences are taken against the current DGM,
                        // using the offset parameter's vertical distance. They are computed only
                        // when an offset parameter exists.
                        double vertDistLeft = m_clBaseMaschine.EquipmentDeltaHeight(m_clAldenorDGM_VD_Akt, eEquipmentReference.Left, m_clOffsetParameter.m_dVertDist);
                        double vertDistRight = m_clBaseMaschine.EquipmentDeltaHeight(m_clAldenorDGM_VD_Akt, eEquipmentReference.Right, m_clOffsetParameter.m_dVertDist);
                        editDistLabel(label1, LBL_VertDistanceLeft, vertDistLeft, eEquipmentReference.Left);
                        editDistLabel(label3, LBL_VertDistanceRight, vertDistRight, eEquipmentReference.Right);
                    }
                    m_selectedObjectIsBaugrubeComponent = false;
                }
                else
                {
                    m_clRover.ClearSelectedFigure();
                    m_vdDocument1.CommandAction.Cancel1();
                    m_vdHndlPickedFigure = null;
                    m_vdDocument1.Redraw(true);
                    EnableCustomButton(BUT_LineMeasure, buttonChange.Weak);

                    m_selectedObjectIsBaugrubeComponent = false;
                }

                SelectedLine = null;
                SelectedPoint = null;

                LBL_H_Pkt.Text = "";
                LBL_R_Pkt.Text = "";
                LBL_Z_Pkt.Text = "";
                LBL_Abstand.Text = "n.def.";
                m_vdHndlPickedFigure = null;
                // With the type back at None and the active flag cleared below, the next click
                // outside checkpoint mode takes the pick branch again.
                m_selectedObjsType = measurementMode.None;
               
                LichtbalkenHideHoriz();

                PointLineSelectActive = false;

                // The kalibassi assistant keeps its own copy of the active flag, so every change
                // to PointLineSelectActive is mirrored to it when that assistant is active.
                if (this.assistantActive == eAssistantActive.kalibassi)
                    kalibassi.PointOrLineSelectActive = PointLineSelectActive;
   
                BUT_PointOrLineSelect.Text = CL_aldenorString.DefLinesCrLf(Cl_Global.m_clResources.Translate("FRM_Navi_BUT_LinePointSelect", "Punkt/Linie\nauswählen"));

                BUT_PointOrLineSelect.BackColor = Color.White;

                ButtonsMessenAdjust(measurementMode.None, false);

                PointsLineViewNeutral();

                // While the pit assistant waits for a height reference, deselecting immediately
                // calls this handler again. The active flag is now false and the type is None, so
                // outside checkpoint mode the recursive call goes straight into a new pick.
                if (this.assistantActive == eAssistantActive.baugrube && this.baugrube.StateExcavatorPit == Sources.Assistenten.eStateExcavatorPit.heightReferenceStart)
                {
                    BUT_PointOrLineSelect_Click(sender, e);
                }

                         
            }
#endregion Deselect
            else if (m_MeasurementMode == measurementMode.CheckPoint)
            {
                // im Checkpoint Dialog kann zusätzlich ein Punkt gewählt werden
                ButtonsMessenAdjust(measurementMode.None, false);

                // Messen Schaltfächen ausschalten
                DisableCustomButtons(
                    new HashSet<string>
                    {
                        BUT_LineMeasure.Name,
                        BUT_PointMeasure.Name
                    },
                    buttonChange.Weak
                );

                // The golden state colour marks the button as active for the checkpoint pick.
                BUT_PointOrLineSelect.BackColor = m_StateDepColor[buttonModeColors.GoldenEnabled];

                PointLineSelectActive = true;

                if (this.assistantActive == eAssistantActive.kalibassi)
                    kalibassi.PointOrLineSelectActive = PointLineSelectActive;   

                // Punkt oder Linie wählen
                CL_obmenoPoint pnt = new CL_obmenoPoint();

                // The loop repeats until a figure handle is picked or the form begins closing. Any
                // exception from the pick ends the whole handler through the catch below.
                while (!formClosing & m_vdHndlPickedFigure == null)
                {
                    try
                    {
                        m_vdHndlPickedFigure = m_allFixAndStakeOutPoints.Select_Point(m_vdDocument1, "Punkt wählen", out pnt);
                        // Picks on the layers "GalvoNix_1" and "OBMENO-Maschine" are discarded and
                        // the pick repeats.
                        var pnLayer = ((vdFigure)m_vdDocument1.FindFromHandle(m_vdHndlPickedFigure, typeof(vdFigure))).Layer.Name;
                        if (pnLayer.Equals("GalvoNix_1") ||pnLayer.Equals("OBMENO-Maschine"))
                        {
                            m_vdHndlPickedFigure = null;
                            continue;
                        }
                    }
                    catch (Exception)
                    {
                        // The active flag set above stays true after this return, so the next
                        // click takes the deselect branch.
                        m_vdHndlPickedFigure = null;
                        m_vdDocument1.Redraw(true);

                        EnableCustomButton(BUT_LineMeasure, buttonChange.Weak);
                        if (m_clOffsetParameter != null)
                        {
                            double vertDistLeft = m_clBaseMaschine.EquipmentDeltaHeight(m_clAldenorDGM_VD_Akt, eEquipmentReference.Left, m_clOffsetParameter.m_dVertDist);
                            double vertDistRight = m_clBaseMaschine.EquipmentDeltaHeight(m_clAldenorDGM_VD_Akt, eEquipmentReference.Right, m_clOffsetParameter.m_dVertDist);
                            editDistLabel(label1, LBL_VertDistanceLeft, vertDistLeft, eEquipmentReference.Left);
                            editDistLabel(label3, LBL_VertDistanceRight, vertDistRight, eEquipmentReference.Right);
                        }

                        return;
                    }
                }

                // The dialog receives the point from the pick's out parameter. The checkpoint
                // state then records that the map selection has finished.
                checkPointDialog.SetPoint(pnt);
                stateCheckpoint = eStateCheckPoint.selectionFromMapFinished;
            }
            else if (m_selectedObjsType == measurementMode.None)
            {
                // Messen Schaltfächen ausschalten
                if (!(this.assistantActive == eAssistantActive.baugrube
                      && this.baugrube.StateExcavatorPit ==
                      Sources.Assistenten.eStateExcavatorPit.heightReferenceStart))
                    ButtonsMessenAdjust(measurementMode.None, false);

                // Mouse events stay suppressed during picking. They are released on the exception
                // path or after the DGM handling below.
                m_bMouseEventOff = true;

                PointLineSelectActive = true;

                if (this.assistantActive == eAssistantActive.kalibassi)
                    kalibassi.PointOrLineSelectActive = PointLineSelectActive;  
                // This amber colour marks the button as active during a normal pick.
                BUT_PointOrLineSelect.BackColor = Color.FromArgb(255, 204, 0);
                vdBaseControl1.Focus();

                // Punkt od Linie wählen
                VDrawPoint = null;
                VDrawLine = null;
                OBMENOPoint = new CL_obmenoPoint();
                OBMENOLine = new CL_obmenoLine();
                SelectedPoint = null;
                SelectedLine = null;
                isAnimation = false;
                isPalObject = false;
                bIsCheckPoint = false;

                pickLoopFinished = false;
                m_vdHndlPickedFigure = null;
                m_selectedObjectIsBaugrubeComponent = false;

                // The DGM layer states are captured before freezing, so LayersDgmDefreeze can
                // restore exactly what was visible. A missing layer or missing layer state counts
                // as frozen, and so stays frozen afterwards.
                var layerState = m_clBaseUnit.ViewStatus.CurrentLayerStates(m_eAktView);

                bool isLayerDGM1_Frozen = true;
                bool isLayerDGM2_Frozen = true;

                if (layerState != null)
                {
                    isLayerDGM1_Frozen = layerState.GetLayerOrNull("GalvoNix_DGM1") == null
                                         || layerState.GetLayerOrNull("GalvoNix_DGM1").Frozen;

                    isLayerDGM2_Frozen = layerState.GetLayerOrNull("GalvoNix_DGM2") == null
                                         || layerState.GetLayerOrNull("GalvoNix_DGM2").Frozen;
                }

                //DGM ausblenden, damit es bei der Auswahl nicht stört
                LayersDgmFreeze();

                // A null handle and picks on the three excluded layers repeat the pick. An
                // exception aborts the selection and undoes the layer freeze, the mouse flag and
                // the active flag before returning.
                while (!formClosing && m_vdHndlPickedFigure == null)
                {
                    try
                    {
                        // One call yields either a point or a line. isPalObject tells whether the
                        // OBMENO out objects describe the pick or only the plain drawing figures
                        // do, and bIsPoint tells which kind was picked.
                        m_vdHndlPickedFigure = m_allPointsAndLines.Select_PointOrLine(m_vdDocument1, "Punkt oder Linie wählen", m_allFixAndStakeOutPoints, out OBMENOPoint, out OBMENOLine, out isPalObject, out bIsPoint, out VDrawPoint, out VDrawLine, out bIsCheckPoint);
                        if (m_vdHndlPickedFigure == null)
                            continue;

                        var pickedLayer = ((vdFigure)m_vdDocument1.FindFromHandle(m_vdHndlPickedFigure, typeof(vdFigure))).Layer.Name;
                        if (pickedLayer.Equals("GalvoNix_1") || pickedLayer.Equals("GalvoNix_2") || pickedLayer.Equals("OBMENO-Maschine"))
                        {
                            m_vdHndlPickedFigure = null;
                            continue;
                        }
                    }
                    catch (Exception)
                    {
                        m_vdHndlPickedFigure = null;
                        m_vdDocument1.Redraw(true);

                        EnableCustomButton(BUT_LineMeasure, buttonChange.Weak);
                        if (m_clOffsetParameter != null)
                        {
                            double vertDistLeft = m_clBaseMaschine.EquipmentDeltaHeight(m_clAldenorDGM_VD_Akt, eEquipmentReference.Left, m_clOffsetParameter.m_dVertDist);
                            double vertDistRight = m_clBaseMaschine.EquipmentDeltaHeight(m_clAldenorDGM_VD_Akt, eEquipmentReference.Right, m_clOffsetParameter.m_dVertDist);
                            editDistLabel(label1, LBL_VertDistanceLeft, vertDistLeft, eEquipmentReference.Left);
                            editDistLabel(label3, LBL_VertDistanceRight, vertDistRight, eEquipmentReference.Right);
                        }

                        LayersDgmDefreeze(isLayerDGM1_Frozen, isLayerDGM2_Frozen);
                        m_bMouseEventOff = false;
                        PointLineSelectActive = false;
                        if (this.assistantActive == eAssistantActive.kalibassi)
                            kalibassi.PointOrLineSelectActive = PointLineSelectActive;
                        return;
                    }
                }

                // Set only when the loop ends without an exception, so it marks a pick that
                // completed or a form that is closing.
                pickLoopFinished = true;

                //DGM wieder einblenden
                LayersDgmDefreeze(isLayerDGM1_Frozen, isLayerDGM2_Frozen);

                // When closing, the handler leaves after restoring the layers, without touching
                // labels, DGM state or assistants.
                if (formClosing)
                    return;

                // A figure that is not a PaL object gets wrapped below in OBMENO objects with
                // placeholder attributes, so later code can always use SelectedPoint and
                // SelectedLine.
                isAnimation = !isPalObject;

                BUT_PointOrLineSelect.Text = CL_aldenorString.DefLinesCrLf(Cl_Global.m_clResources.Translate("FRM_Navi_BUT_LinePointSelect", "Punkt/Linie\nabwählen"));

                if (bIsPoint)
                {
                    if (isAnimation)
                    {
                        // For a plain drawing point a new wrapper is built around it. For a PaL
                        // point the drawing point is taken from the OBMENO point, so both
                        // variables hold the same geometry either way.
                        OBMENOPoint = new CL_obmenoPoint();
                        OBMENOPoint.obmenoPoint = VDrawPoint;
                        OBMENOPoint.Attributes.Attachment = String.Empty;
                        OBMENOPoint.Attributes.Code = String.Empty;
                        OBMENOPoint.Attributes.Description = "Keine Attribute verfügbar"; //! VD Point in PaL-Attribute umwandeln
                        OBMENOPoint.Attributes.Layername = String.Empty;
                        OBMENOPoint.Attributes.PointNo = String.Empty;
                    }
                    else
                        VDrawPoint = OBMENOPoint.obmenoPoint;

                    m_selectedObjsType = measurementMode.Point;
                    if (!IstRover)
                    {
                        // The figure is first registered with the offset parameter and then has
                        // that offset applied, on whichever of machine or rover is in use.
                        m_clBaseMaschine.SetSelectedFigure(m_vdHndlPickedFigure, VDrawPoint, 0.1, m_clOffsetParameter);
                        m_clBaseMaschine.ChangeOffsetOfSelectedFigure(m_clOffsetParameter); // Firt for the machine

                    }
                    else
                    {
                        m_clRover.SetSelectedFigure(m_vdHndlPickedFigure, VDrawPoint, 0.1, m_clOffsetParameter);
                        m_clRover.ChangeOffsetOfSelectedFigure(m_clOffsetParameter); // Firt for the machine
                    }

                    // m_clPoint is reused later as the source of the Z value handed to the pit
                    // assistant's height reference.
                    m_clPoint = VDrawPoint; // This one need for the viewport and setting offset

                    // Printed with two decimals in the form's culture. An X of 1234.567 becomes "R
                    // 1234.57", and Y and Z below are printed the same way as H and Z.
                    LBL_R_Pkt.Text = String.Format(cultInfo.NumberFormat, "R {0:F2}", m_clPoint.X);

                    // && binds tighter than ||, so Z and H are written unless logging is on for a
                    // machine. They are still written for an excavator whose bucket feature is not
                    // LiDAR. Example: logging on, machine, excavator with a LiDAR bucket gives
                    // false, and both labels keep their previous text.
                    if (!(Cl_Global.LoggingEnabled && !IstRover) || IstBagger && m_LöffelConfig.Attributes.Merkmal != GalvoNix.eLöffelMerkmal.LiDAR)
                    {
                        LBL_Z_Pkt.Text = String.Format(cultInfo.NumberFormat, "Z {0:F2}", m_clPoint.Z);
                        LBL_H_Pkt.Text=String.Format(cultInfo.NumberFormat, "H {0:F2}", m_clPoint.Y);
                    
                    }
                    double additionalZ=0;
                    label6.ForeColor=Color.Black;
                    if (m_selectedObjectIsBaugrubeComponent)
                    {
                        additionalZ = m_bgHeightOffset;
                        label6.ForeColor = Color.DarkRed;
                    }
                    // The rover shows its GPS height minus its base point height. With Z 105.40
                    // and base 103.20 this gives "2.20". The machine shows the absolute height of
                    // its current equipment reference point.
                    if (IstRover)
                        //Anzeige ist hier in der Soll-Höhe angezeigt. Beim Bagger Ist-Höhe
                        LBL_Höhe.Text = string.Format(cultInfo.NumberFormat, "{0:F2}",
                            (m_clGpsPoint.Z - m_clRover.BasePntHoehe) + additionalZ);
                    else
                        LBL_Höhe.Text = string.Format(cultInfo.NumberFormat, "{0:F2}",
                            m_clBaseMaschine.EquipmentHeightNN(m_clBaseMaschine.EquipmentReferencePointPosition) + additionalZ);

                    SelectedPoint = OBMENOPoint;
                }
                else
                {
                    m_selectedObjsType = measurementMode.Line;

                    if (isAnimation)
                    {
                        // The lookup may give null. The layer name below then falls back to an
                        // empty string.
                        vdFigure tmpFigure = (vdFigure)m_vdDocument1.FindFromHandle(m_vdHndlPickedFigure, typeof(vdFigure));

                        // While the pit assistant waits for its guidance line, the picked figure
                        // is passed as a vdLine, which is null for other figure types. Exceptions
                        // are ignored, and the ray is flagged as selected either way.
                        if (baugrube != null && baugrube.BaugrubeDefinition &&
                            baugrube.StateExcavatorPit == Sources.Assistenten.eStateExcavatorPit.guidanceLineStart)
                        {
                            try
                            {
                                baugrube.AuswahlStrahl(tmpFigure as vdLine);
                            }
                            catch (Exception)
                            {
                                //nothing to do
                            }
                            baugrube.BaugrubeRaySelected = true;
                        }

                        var layerName = tmpFigure != null ? tmpFigure.Layer.Name : string.Empty;

                        OBMENOLine = new CL_obmenoLine();
                        // The wrapper gets its own copy of the polyline and keeps the figure's
                        // layer name, so the layer prefix check below also works for plain
                        // figures.
                        OBMENOLine.Polyline = PolyLineClone(VDrawLine);
                        OBMENOLine.Attributes.Attachment = String.Empty;
                        OBMENOLine.Attributes.Code = String.Empty;
                        OBMENOLine.Attributes.Description = ""; //! VD Point in PaL-Attribute umwandeln
                        OBMENOLine.Attributes.Layername = layerName;
                    }

                    // The offset parameter gets a separate clone of the line's polyline, kept
                    // apart from the copy stored in the line object.
                    m_clOffsetParameter.m_clPoly = PolyLineClone(OBMENOLine.Polyline); //Imaginary Polylinie synchronisieren

                    // Only lines on layers whose names start with "ValraTec" are marked as pit
                    // components and get a height offset. Every other line keeps the zero set at
                    // the top of the handler.
                    if (OBMENOLine.Attributes.Layername.StartsWith("ValraTec"))
                    {
                        m_selectedObjectIsBaugrubeComponent = true;
                        m_bgHeightOffset = GetBgHeightOffset(OBMENOLine.Attributes.Layername);
                    }


                    // Falls ein DGM im Planmodus ist: On, sonst: Off
                    if (   m_dgmState[eDgm.Dgm1] == eDgmStatus.Active
                        || m_dgmState[eDgm.Dgm2] == eDgmStatus.Active
                        || m_dgmState[eDgm.OwnDgm] == eDgmStatus.Active
                        || m_dgmState[eDgm.Plane] == eDgmStatus.Active
                    )
                    {
                        // DGMon is true when any of Dgm1, Dgm2, OwnDgm or Plane is active, and
                        // Schuettlage is left out of this test. The value is in force during the
                        // SetSelectedFigure call below. The block after the branch then turns
                        // every active DGM off and sets DGMon to false again.
                        m_clBaseUnit.DGMon = true;
                    }
                    else
                    {
                        m_clBaseUnit.DGMon = false;
                    }

                    if (!IstRover)
                    {
                        // Only the machine gets the horizontal light bar. The rover registers the
                        // figure with the same arguments but shows no bar.
                        m_clBaseMaschine.SetSelectedFigure(m_vdHndlPickedFigure, 0.5, 0, m_clOffsetParameter);
                        LichtbalkenShowHoriz();
                    }
                    else
                    {
                        m_clRover.SetSelectedFigure(m_vdHndlPickedFigure, 0.5, 0, m_clOffsetParameter);
                    }

                    SelectedLine = OBMENOLine;
                }

                // DGM inaktiv
                if (m_dgmState[eDgm.Dgm1] == eDgmStatus.Active)
                {
                    // After every completed pick, each active DGM is switched off, the current DGM
                    // is cleared and its button is whitened. OwnDgm, Plane and Schuettlage all
                    // share BUT_Ebene.
                    m_dgmState[eDgm.Dgm1] = eDgmStatus.Inactive;
                    m_clAldenorDGM_VD_Akt = null;
                    m_activeDgm = eDgm.None;
                    BUT_Dgm1.BackColor = Color.White;
                    m_clBaseUnit.DGMon = false;
                }
                if (m_dgmState[eDgm.Dgm2] == eDgmStatus.Active)
                {
                    m_dgmState[eDgm.Dgm2] = eDgmStatus.Inactive;
                    m_clAldenorDGM_VD_Akt = null;
                    m_activeDgm = eDgm.None;
                    BUT_Dgm2.BackColor = Color.White;
                    m_clBaseUnit.DGMon = false;
                }
                if (m_dgmState[eDgm.OwnDgm] == eDgmStatus.Active)
                {
                    m_dgmState[eDgm.OwnDgm] = eDgmStatus.Inactive;
                    m_clAldenorDGM_VD_Akt = null;
                    m_activeDgm = eDgm.None;
                    BUT_Ebene.BackColor = Color.White;
                    m_clBaseUnit.DGMon = false;
                }
                if (m_dgmState[eDgm.Plane] == eDgmStatus.Active)
                {
                    m_dgmState[eDgm.Plane] = eDgmStatus.Inactive;
                    m_clAldenorDGM_VD_Akt = null;
                    m_activeDgm = eDgm.None;
                    BUT_Ebene.BackColor = Color.White;
                    m_clBaseUnit.DGMon = false;
                }
                if (m_dgmState[eDgm.Schuettlage] == eDgmStatus.Active)
                {
                    m_dgmState[eDgm.Schuettlage] = eDgmStatus.Inactive;
                    m_clAldenorDGM_VD_Akt = null;
                    m_activeDgm = eDgm.None;
                    BUT_Ebene.BackColor = Color.White;
                    m_clBaseUnit.DGMon = false;
                }

                // The point/line result is kept in a field for other handlers of the form, and
                // mouse events are released now that picking is over.
                m_bIsPoint = bIsPoint;
                m_bMouseEventOff = false;

                if (bIsPoint)
                {
                    // If the user does not confirm, the recursive call first deselects. Because
                    // the pit state is still heightReferenceStart, that call then starts a fresh
                    // pick, and this run stops. On confirmation the sidebar is given the picked
                    // point's Z.
                    if (this.assistantActive == eAssistantActive.baugrube && this.baugrube.StateExcavatorPit == Sources.Assistenten.eStateExcavatorPit.heightReferenceStart)
                    {
                        using (SimpleMessage frm = new SimpleMessage("ausgewählter Punkt ok?", 2, "Cancel"))

                            if (frm.ShowDialog() != DialogResult.OK)
                            {
                                this.BUT_PointOrLineSelect_Click(sender, e);
                                return;
                            }

                        HideBigMessage(eReasonForWarning.Info);
                        Sidebar_Hoehenabnahme(CL_aldenorString.DefLinesCrLf(Cl_Global.m_clResources.Translate("Navi_HoeheDesHoehenFestpunktes", "Höhe des Höhenfest-|  punktes:")), true, m_clPoint.Z); 
                    }

                    // The same confirm-or-repick pattern applies to the kalibassi reference point.
                    // Moving the state to referencePointEnd keeps this block from running on later
                    // picks.
                    if (assistantActive==eAssistantActive.kalibassi && stateKalibassi==eStateKalibassi.referencePointStart)
                    {
                        using (SimpleMessage frm
                            = new SimpleMessage("ausgewählter Punkt ok?", 2, "Cancel"))
                            if (frm.ShowDialog() != DialogResult.OK)
                            {
                                this.BUT_PointOrLineSelect_Click(sender, e);
                                return;
                            }

                        HideBigMessage(eReasonForWarning.Info);

                        kalibassi.FormKalibassi.SetReferencePoint(VDrawPoint.X,VDrawPoint.Y,VDrawPoint.Z);
                        kalibassi.FormKalibassi.Show();
                        kalibassi.FormKalibassi.BringToFront();
                        kalibassi.FormKalibassi.TopMost=true;

                        stateKalibassi = eStateKalibassi.referencePointEnd;

                    }

                }
                else if (assistantActive == eAssistantActive.copilot && copilot.StateCopilot == Sources.Assistenten.eStateCopilot.LineStarted)
                {
                    // For the copilot, a freshly picked line is rated on three measures. These are
                    // the lot distance and the angle of its first segment, taken in vertex order 1
                    // then 0 relative to the excavator's base midpoint and boom position, and the
                    // height difference at the middle reference.
                    this.copilot.SetLine(SelectedLine);

                    bool isValiddLÖt = false;
                    bool isValid_Alpha = false;
                    bool isValid_DeltaH = false;

                    // Counts how many of the three measures pass their limits. The count picks the
                    // colour of the allow button.
                    int nrTruths = 0;

                    // Lot
                    var dLot = Math.Abs(copilot.dLot(SelectedLine.Polyline[1], SelectedLine.Polyline[0],
                        m_clBagger.EquipmentBase.ActualMidPoint, m_clBagger.Ausleger1.Position1));

                    var Alpha = Math.Abs(copilot.Alpha(SelectedLine.Polyline[1], SelectedLine.Polyline[0],
                        m_clBagger.EquipmentBase.ActualMidPoint, m_clBagger.Ausleger1.Position1));

                    var deltaH = Math.Abs(m_clBagger.EquipmentDeltaHeight(m_clAldenorDGM_VD_Akt, eEquipmentReference.Middle, 0));

                    // The limits themselves live in the copilot. This call only sets the three
                    // validity flags through ref.
                    copilot.CheckAgainstLimits(dLot, ref isValiddLÖt, Alpha, ref isValid_Alpha, deltaH, ref isValid_DeltaH);

                    LBL_dLotValue.Text = string.Format(cultInfo.NumberFormat, "{0:F2} m", dLot);
                    if (isValiddLÖt)
                    {
                        // The value label turns green when within limits and red otherwise. The
                        // angle and height labels below follow the same pattern.
                        LBL_dLotValue.BackColor = Color.FromArgb(202, 244, 168);
                        nrTruths++;
                    }
                    else
                        LBL_dLotValue.BackColor = Color.FromArgb(242, 205, 209);

                    LBL_AlphaValue.Text = string.Format(cultInfo.NumberFormat, "{0:F2}°", Alpha);
                    if (isValid_Alpha)
                    {
                        LBL_AlphaValue.BackColor = Color.FromArgb(202, 244, 168);
                        nrTruths++;
                    }
                    else
                        LBL_AlphaValue.BackColor = Color.FromArgb(242, 205, 209);

                    LBL_dHvalue.Text = string.Format(cultInfo.NumberFormat, "{0:F2} m", deltaH);
                    if (isValid_DeltaH)
                    {
                        LBL_dHvalue.BackColor = Color.FromArgb(202, 244, 168);
                        nrTruths++;
                    }
                    else
                        LBL_dHvalue.BackColor = Color.FromArgb(242, 205, 209);

                    // 0 passing gives red, 1 gives orange, 2 gives yellow, and only 3 gives light
                    // green with "Ok". Example: lot and angle valid but height invalid gives 2 and
                    // a yellow button without text.
                    switch (nrTruths)
                    {
                        case 1:
                            BUT_Copilot_Allow.BackColor = Color.Orange;
                            BUT_Copilot_Allow.Text = string.Empty;
                            break;
                        case 2:
                            BUT_Copilot_Allow.BackColor = Color.Yellow;
                            BUT_Copilot_Allow.Text = string.Empty;
                            break;
                        case 3:
                            BUT_Copilot_Allow.BackColor = Color.LightGreen;
                            BUT_Copilot_Allow.Text = "Ok";
                            break;
                        default:
                            BUT_Copilot_Allow.BackColor = Color.Red;
                            BUT_Copilot_Allow.Text = string.Empty;
                            break;
                    }

                    PNL_Copilot_ValueCheck.Visible = true;
                    PNL_Copilot_ValueCheck.BringToFront();
                }

                // Reached only after a completed pick. Closing and rejected confirmations return
                // earlier, and so do the checkpoint and deselect branches.
                m_clBaseUnit.ViewStatus.UpdateLayerStatusOfAllViews(m_vdDocument1, m_eAktView);
            }
        }
        #endregion BUT_PointOrLineSelect_Click

        #region BUT_LoeffelSpitze_Click
        
        /// <summary>
        /// This button changes the reference point of the machine
        /// </summary>

        private void BUT_LoeffelSpitze_Click(object sender, EventArgs e)
        {
            // On a rover this button does not change a reference point. It saves a copy of the
            // current drawing instead.
            if (IstRover)
            {
                // The copy's name is the drawing's base name, then "_new" and the current time in
                // the pattern shown, then the original extension, so repeated saves do not
                // overwrite each other.
                String tempCs = String.Format("{0}{1}{2}",
                    Path.GetFileNameWithoutExtension(
                        m_csDrawing), string.Format(cultInfo.NumberFormat, "_new{0:yyyyMM  dd_HHmmss}",
                        DateTime.Now), Path.GetExtension(m_csDrawing));

                // The folder comes from the "dgmDir" app setting. If that key is missing, ToString
                // is called on null and throws.
                String tempCsPath = Path.Combine(
                    System.Configuration.ConfigurationManager.AppSettings["dgmDir"].ToString(),
                    tempCs);

                m_vdDocument1.SaveAs(tempCsPath);

            }
            else
            {
                // If stepping lands on Auto while nothing is picked, it steps once more, so Auto
                // is only offered with a selected figure.
                if (m_clBaseMaschine.IncrementEquipmentReferencePoint() == eEquipmentReference.Auto)
                    if (m_vdHndlPickedFigure == null)
                        m_clBaseMaschine.IncrementEquipmentReferencePoint();

                // This check runs after the Auto skip, so on grass a step that lands on Middle is
                // stepped once more. The result of that extra step is not tested again.
                if (dgmCrossMedium ==
                    eDgmCrossMedium.grass
                    && m_clBaseMaschine.EquipmentReferencePointPosition == eEquipmentReference.Middle)
                    m_clBaseMaschine.IncrementEquipmentReferencePoint();

                // The old marker is redrawn before the caption update, and the new reference point
                // is drawn at the end.
                m_clBaseMaschine.ReDrawEquipmentReferencePoint();

                BUT_LoeffelSpitze.Text =
                    CL_aldenorString.DefLinesCrLf(String.Format(cultInfo.NumberFormat,
                        Cl_Global.m_clResources.Translate("FRM_Navi_BUT_BucketRefPoint", "Löffelspitze|{0}"),
                        GetLöffelspitzenText(
                            m_clBaseMaschine.EquipmentReferencePointPosition, 'l')));

                m_clBaseMaschine.DrawEquipmentReferencePoint();
            }

           
        }
        #endregion BUT_LoeffelSpitze_Click

        #region But_Gewerk_Click
        /// <summary>
        /// Gewerksliste beim Klicken im FRM_Navi anzeigen lassen
        /// </summary>
        private void But_Gewerk_Click(object sender, System.EventArgs e)
        {
            // The measurement buttons are reset before the list opens, whichever way the dialog
            // ends.
            ButtonsMessenAdjust(measurementMode.None, false);

            // Only trades with the current status on the current construction site are listed.
            List<string> namesOfEntities = GalvoNix.GalvoNix_Data_Navi.GetNamesOfEntityObjects(GalvoNix.GalvoNix_Data_Navi.eEntity.Gewerk, GalvoNix.GalvoNix_Data_Navi.eStatus.Current, m_currBaustelle.Name, string.Empty, string.Empty);

            using (FRM_SimpleList frm = new FRM_SimpleList(Cl_Global.m_clResources.Translate("BUT_Gewerk", "Gewerk"), namesOfEntities, m_currGewerk.Name, false))
            {
                if (frm.ShowDialog() != DialogResult.OK)
                {
                    // Cancelling leaves the caption and the current trade unchanged.
                    frm.Dispose();
                    return;
                }

                string selected = frm.Selected;
                frm.Dispose();
                // Only the button caption takes the chosen name. m_currGewerk is not changed in
                // this handler.
                BUT_Gewerk.Text = CL_aldenorString.DefLinesCrLf(String.Format(cultInfo.NumberFormat,
                    Cl_Global.m_clResources
                        .Translate("FRM_Navi_BUT_Craft", "Gewerk|{0}"),
                    selected));
            }
        }
#endregion But_Gewerk_Click
        }
}
