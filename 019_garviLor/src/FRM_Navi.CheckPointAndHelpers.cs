/*
 * Adds checkpoint, helper and assistant glue to the navigation form. Handlers for the checkpoint
 * dialog switch the measure button, the highlight of the picked map symbol, the rubberband and the
 * stateCheckpoint/m_MeasurementMode pair in step. Low-level helpers toggle buttons, DGM layers,
 * the excavator drawing and the split view, and the assistants (excavator pit, homogeneous area,
 * calibration, copilot) reach the form through these callbacks. A background task plays a distance
 * beep whose repeat rate rises as DistanceBeepHeight falls, and DistanceMaker can move that height
 * up and down for testing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Media;
using System.Threading;
using System.Threading.Tasks;
using log4net;
using aldenor.GEO;
using aldenor.DGM_VD;
using garviLor.Sources.Assistenten;
using talreLia;
using jaltaVan;
using zendeNia.GNSS;
using zendeNia.Global;
using aldenor.DGM;
using aldenor.VDRAW;
using obmeno.PaL;
using zendeNia;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using GalvoNix;
using System.IO;
using Point2D = Util.Point2D;
using CorrectionPolynom = Util.CorrectionPolynom;

namespace garviLor
{
    public partial class FRM_Navi : TFRM_BandeU, IHandles_Buttons
    {
        #region CheckPoint

        /// <summary>
        /// Converts a local point to WGS84 only for the DSK2 and Lokal location types. The height
        /// is the local Z plus the vertical translation looked up at the same X/Y. For any other
        /// location type it returns a point with all three values zero.
        /// </summary>
        private WGS84Point AddWgs84(Point3D pt)
        {
            WGS84Point clWGS84;
            if (m_locType == OBMENO_Transformation.eLocType.DSK2 || m_locType == OBMENO_Transformation.eLocType.Lokal)
            {
                OBMENO_Transformation.sWGS84 sWGS84 = m_clTranformation.LocalToWGS84(new OBMENO_Transformation.sLocal() { X = pt.X, Y = pt.Y });
                clWGS84 = new WGS84Point(sWGS84.Longitude, sWGS84.Latitude, pt.Z + m_clTranformation.GetVtranslation(pt.X, pt.Y));
            }
            else
            {
                clWGS84 = new WGS84Point(0, 0, 0);
            }
            return clWGS84;
        }
        /// <summary>
        /// Runs when the checkpoint dialog reports a chosen fixpoint: shows and enables the measure
        /// button, highlights the point's drawing entity and makes it the machine's selected figure
        /// with the rubberband on.
        /// </summary>
        private void CheckPointSelected(object sender, EventArgs e)
        {
            MakeAppearCustomButton(BUT_Messung);
            EnableCustomButton(BUT_Messung, buttonChange.Strong);
            BUT_Messung.BringToFront();

            // The mode is switched to CheckPoint before the state moves to fixpointSelected, so
            // both describe the same selection.
            m_MeasurementMode = measurementMode.CheckPoint;
            CL_obmenoPoint clObmenoPoint = checkPointDialog.GetPoint;
            
            CL_aldenorVDRAW.HighLightEntity(m_vdDoc, clObmenoPoint.Attributes.VdrawHandle, true);

            m_clBaseMaschine.SetSelectedFigure(clObmenoPoint.Attributes.VdrawHandle, clObmenoPoint.obmenoPoint, 0.1, m_clOffsetParameter);
            m_clBaseMaschine.ShowRubberband = true;           
            stateCheckpoint = eStateCheckPoint.fixpointSelected;
            m_vdHndlPickedFigure = clObmenoPoint.Attributes.VdrawHandle;
        }
        /// <summary>
        /// Undoes everything CheckPointSelected set up when the checkpoint dialog closes, and
        /// leaves both mode and checkpoint state at their idle values.
        /// </summary>
        private void Check_CheckPointClosing(object sender, EventArgs e)
        {
            DisableCustomButton(BUT_Messung, buttonChange.Strong);
            // While a map selection is finished, the point/line select click handler is invoked
            // once more before the button is hidden.
            if (stateCheckpoint == eStateCheckPoint.selectionFromMapFinished)
                BUT_PointOrLineSelect_Click(sender, e);
            MakeDisappearCustomButton(BUT_Messung);
            m_clBaseUnit.ClearSelectedFigure();
            CL_obmenoPoint clObmenoPoint = checkPointDialog.GetPoint;
            // The dialog may hold no point yet, so the highlight is only removed when one exists.
            if (clObmenoPoint != null)
                CL_aldenorVDRAW.HighLightEntity(m_vdDoc, clObmenoPoint.Attributes.VdrawHandle, false);
            m_MeasurementMode = measurementMode.None;
            m_clBaseMaschine.ShowRubberband = false;
            m_vdDoc.Redraw(true);
            stateCheckpoint = eStateCheckPoint.none;
        }
        /// <summary>
        /// Starts a fresh map selection for another checkpoint: clears the current highlight and
        /// selected figure, then sets the state to selectionFromMapActive.
        /// </summary>
        private void Check_CheckPointNewPoint(object sender, EventArgs e)
        {
            DisableCustomButton(BUT_Messung, buttonChange.Strong);
            MakeDisappearCustomButton(BUT_Messung);
            if (stateCheckpoint == eStateCheckPoint.selectionFromMapFinished)
            {
                // The mode is None for the first handler call and CheckPoint for the last one, so
                // each call of the select handler sees a different mode.
                m_MeasurementMode = measurementMode.None;
                BUT_PointOrLineSelect_Click(sender, e);
            }
            CL_obmenoPoint clObmenoPoint = checkPointDialog.GetPoint;
            if (clObmenoPoint != null)
                CL_aldenorVDRAW.HighLightEntity(m_vdDoc, clObmenoPoint.Attributes.VdrawHandle, false);
            m_clBaseUnit.ClearSelectedFigure();
            m_clBaseMaschine.ShowRubberband = false;
            m_vdDoc.Redraw(true);
            stateCheckpoint = eStateCheckPoint.selectionFromMapActive;
            m_MeasurementMode = measurementMode.CheckPoint;
            BUT_PointOrLineSelect_Click(sender, e);
        }
        #endregion CheckPoint
        #region LowLevelMethods

        /// <summary>
        /// m_bUpdating simply takes the value of the argument; ExcavatorHide sets it to true and
        /// ExcavatorShow to false, so true goes with a stopped or hidden display.
        /// </summary>
        private void UpdateValuesStartOrStop(bool stop)
        {
            if (stop)
                m_bUpdating = true;
            else
                m_bUpdating = false;
        }
        private void WindowMinimize()
        {
            Owner.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Enables or disables the bucket button with the strong button style.
        /// </summary>
        private void LoeffelChangeAllow(bool allow)
        {
            if (allow)
                EnableCustomButton(BUT_Loeffel, buttonChange.Strong);
            else
                DisableCustomButton(BUT_Loeffel, buttonChange.Strong);            
        }
        /// <summary>
        /// Only when the actual-state terrain model exists is the dynamic DGM started;
        /// dynDgmInitialized stays unchanged otherwise.
        /// </summary>
        private void InitDynDgm()
        {
            if (m_clAldenorDGM_VD_Ist != null)
            {
                // Alpha values use the 0 to 255 range, where 0 is fully transparent and 255 fully
                // opaque.
                m_clAldenorDGM_VD_Ist.DynDGM_ReducedAlphaBlending = 0;
                m_clAldenorDGM_VD_Ist.DynDGM_DefaultAlphaBlending = 255;
                // The dynamic DGM is initialised with the ICP algorithm and the current GPS point
                // as input.
                m_clAldenorDGM_VD_Ist.DynDGM_Init(true, true, true, eDynDGM_Algorithmus.icp, 0.25, m_clGpsPoint, 30);
                dynDgmInitialized = true;
            }
        }

        /// <summary>
        /// Restores the layer and line-measure button colours and marks the temporary line as off.
        /// </summary>
        private void TemplineDeactivate()
        {
            BUT_Layer.BackColor = m_StateDepColor[buttonModeColors.NormalEnabled];
            BUT_LineMeasure.BackColor = m_StateDepColor[buttonModeColors.GoldenEnabled];
            m_tempLineState = eTempLineState.off;
        }

        /// <summary>
        /// Freezes each of the two DGM layers in all views, but only the layers that are present.
        /// </summary>
        private void LayersDgmFreeze()
        { //Ist und Akt einfrieren
            if (m_dgmPresent[eDgm.Dgm2])
            {
                m_clBaseUnit.FreezeLayerInAllViews(m_vdDocument1, eDgm.Dgm2, true);
            }
            if (m_dgmPresent[eDgm.Dgm1])
            {
                m_clBaseUnit.FreezeLayerInAllViews(m_vdDocument1, eDgm.Dgm1, true);
            }
        }
        /// <summary>
        /// Sets each present DGM layer back to the frozen flag given by the caller, so the caller
        /// must note the earlier states before calling LayersDgmFreeze.
        /// </summary>
        private void LayersDgmDefreeze(bool dgm1Frozen, bool dgm2Frozen)
        {
            if (m_dgmPresent[eDgm.Dgm2])
            {
                m_clBaseUnit.FreezeLayerInAllViews(m_vdDocument1, eDgm.Dgm2, dgm2Frozen);
            }
            if (m_dgmPresent[eDgm.Dgm1])
            {
                m_clBaseUnit.FreezeLayerInAllViews(m_vdDocument1, eDgm.Dgm1, dgm1Frozen);
            }
        }

        /// <summary>
        /// The layer button is usable only for novice users or for the base machine type; every
        /// other case shows it grey and disabled.
        /// </summary>
        private void LayerButtonAttributesSet()
        {
            if (Cl_Global.User.UserRole == eUserRole.Novice || Cl_Global.MachineUserConfig.Machine.Attributes.Typ ==(MaschinenTyp.Grundgeraet))
            {
                BUT_Layer.BackColor = Color.White;
                BUT_Layer.ForeColor = Color.Black;
                BUT_Layer.Enabled = true;
            }
            else
            {
                BUT_Layer.BackColor = Color.LightGray;
                BUT_Layer.ForeColor = Color.Black;
                BUT_Layer.Enabled = false;
            }
        }

        //BUT_Messung
        private void DisableMeasurementButton(bool disappear)
        {
            // Disabling the measure button re-enables point measure, line measure and the
            // assistants button, and lifts the measurement block on both assistants that exist.
            DisableCustomButton(BUT_Messung, buttonChange.Strong);
            EnableCustomButtons(new HashSet<string>() { BUT_PointMeasure.Name, BUT_LineMeasure.Name, BUT_Assistenten.Name}, buttonChange.Strong);
            if (disappear)
                MakeDisappearCustomButton(BUT_Messung);
            if (homogenbereich != null)
                homogenbereich.DisableMessungen = false;
            if (schuettlage != null)
                schuettlage.DisableMessungen = false;
        }
        /// <summary>
        /// Counterpart of DisableMeasurementButton, called by an assistant that wants to measure.
        /// Nothing happens while another measurement mode is running.
        /// </summary>
        private void EnableMeasurementButton(eAssistantActive Assistent)
        {
            if (m_MeasurementMode != measurementMode.None)
                return;
            EnableCustomButton(BUT_Messung, buttonChange.Strong);
            DisableCustomButtons(new HashSet<string>() { BUT_PointMeasure.Name, BUT_LineMeasure.Name, BUT_Assistenten.Name}, buttonChange.Strong);
            MakeAppearCustomButton(BUT_Messung);
            BUT_Messung.BringToFront();
            
            
            // The active assistant blocks measurements in the other one: schuettlage blocks
            // homogenbereich and homogenbereich blocks schuettlage. Any other assistant value
            // changes neither.
            switch (Assistent)
            {
                case eAssistantActive.schuettlage:
                    if (homogenbereich != null)
                        homogenbereich.DisableMessungen = true;
                    break;
                case eAssistantActive.homogenbereich:
                    if (schuettlage != null)
                        schuettlage.DisableMessungen = true;
                    break;
            }
        }

        /// <summary>
        /// Undoes the last measured point in last-in, first-out order. It returns false and deletes
        /// nothing when the stack is null or empty.
        /// </summary>
        private bool DeletePointFromStack()
        {
            if (pointUndoStack != null && pointUndoStack.Count > 0)
            {
                PointInfo toDelete = pointUndoStack.Pop();
                DeletePoint(toDelete);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Draws the excavator in the current view and rotation, then resumes updating.
        /// </summary>
        private void ExcavatorShow()
        {
            m_clBaseUnit.Draw(false, m_eAktView, m_dRotation, true);
            m_bUpdating = false;
        }
        /// <summary>
        /// Stops updating before the excavator is removed from the drawing.
        /// </summary>
        private void ExcavatorHide()
        {
            m_bUpdating = true;
            m_clBaseUnit.DeleteMe();
        }
        /// <summary>
        /// Both split helpers use the horizontal split style; only the on/off flag differs.
        /// </summary>
        private void SplitOn()
        {
            SetMultiView(true, vdLayoutSplit.SplitStyleEnum.Horizontal);
        }
        private void SplitOff()
        {
            SetMultiView(false, vdLayoutSplit.SplitStyleEnum.Horizontal);
        }

        #endregion
        #region AssistentSchuettlage

        #endregion
        #region AssistentExcavatorPit

        /// <summary>
        /// When the excavator pit form closes, the pit state is set to end, no assistant is active
        /// any more, and the menu buttons and both assistants' measurements are enabled again.
        /// </summary>
        private void frmBaugrube_FormClosed(object sender, FormClosedEventArgs e)
        {
            baugrube.StateExcavatorPit = eStateExcavatorPit.end;
            assistantActive = eAssistantActive.none;
            EnableCustomButtons(new HashSet<string>() { BUT_Assistenten.Name,BUT_LineMeasure.Name, BUT_PointMeasure.Name, BUT_Ebene.Name, BUT_Assistenten.Name}, buttonChange.Strong);
            if (schuettlage != null)
                schuettlage.DisableMessungen = false;
            if (homogenbereich != null)
                homogenbereich.DisableMessungen = false;
        }
        #endregion

        #region AssistentKalibassi

        /// <summary>
        /// When shown, the hint label replaces the point/line select and 2D/3D buttons; when
        /// hidden, those buttons return. The fallback text differs between the excavator pit
        /// assistant and the others.
        /// </summary>
        private void InfoChooseNextPoint(bool show)
        {
            if (show)
            {
                if (assistantActive == eAssistantActive.baugrube)
                    LBL_Symbol_auswählen.Text = Cl_Global.m_clResources.Translate("FRM_Navi_LBL_FisrtPoint", "Bitte 1. Punkt messen");
                else
                    LBL_Symbol_auswählen.Text = Cl_Global.m_clResources.Translate("FRM_Navi_LBL_FisrtPoint", "Bitte Referenzpunkt messen");
                LBL_Symbol_auswählen.Visible = true;
                BUT_PointOrLineSelect.Visible = false;
                BUT_2D_3D.Visible = false;
            }
            else
            {
                // The label text is reset to the symbol-selection prompt even though the label is
                // hidden here, so it is ready for its next use.
                LBL_Symbol_auswählen.Text = Cl_Global.m_clResources.Translate("FRM_Navi_LBL_SelectPointSymbol", "Bitte Punktsymbol auswählen");
                LBL_Symbol_auswählen.Visible = false;
                BUT_PointOrLineSelect.Visible = true;
                BUT_2D_3D.Visible = true;
            }
        }
        private void SlaMaximizeButton(bool show)
        {
            if (show)
                BUT_Prahm.Show();
            else
                BUT_Prahm.Hide();
        }
        /// <summary>
        /// Builds a position record for the SLA interface. The time comes from the last GGA
        /// sentence converted to UTC, and position and direction come from the ava fields.
        /// </summary>
        private SELNOZO.sPosInfo SlaPosition()
        {
            Cl_GNSS_Com.LastGGA();
            SELNOZO.sPosInfo result = new SELNOZO.sPosInfo();
            GPGGA_Data sGGA = Cl_GNSS_Com.LastGGA();
            result.dt = sGGA.Dt.ToUniversalTime();
            // Latitude is taken from avaGlobalPt.X and longitude from avaGlobalPt.Y, so those
            // fields must hold values in that order.
            result.wgs84 = new SELNOZO.sWGS84() { Latitude = avaGlobalPt.X, Longitude = avaGlobalPt.Y, Altitude = avaGlobalPt.Z };
            result.local = new SELNOZO.sLocal() { X = avaLocalPt.X, Y = avaLocalPt.Y, Z = avaLocalPt.Z };
            result.direction = avaRotation;
            return result;
        }

        private void SetLastPointOfLine(Point3D pt)
        {
            m_clLastPointOfLine = pt;
        }
        private void SetCurNrOfPointsInLine(Int32 n)
        {
            m_curNrOfPointsInLine = n;
        }
        /// <summary>
        /// Maps the wanted bucket tip location to a reference position (unten to Middle, poo to
        /// Left, roo to Right) and clicks the bucket tip button until the machine reports that
        /// position. Other location values change nothing.
        /// </summary>
        private void ChangeBucketTipLocation(ObviZa.eBucketTipLocation btl)
        {
            if (btl == ObviZa.eBucketTipLocation.unten)
            {
                if (m_clBaseMaschine.EquipmentReferencePointPosition != eEquipmentReference.Middle)
                {
                    // The loop ends only once the click handler has moved the reference point to
                    // the target, so each click must advance the machine's position.
                    while (m_clBaseMaschine.EquipmentReferencePointPosition != eEquipmentReference.Middle)
                        BUT_LoeffelSpitze_Click(new object(), new EventArgs());
                }
            }
            if (btl == ObviZa.eBucketTipLocation.poo)
            {
                if (m_clBaseMaschine.EquipmentReferencePointPosition != eEquipmentReference.Left)
                {
                    while (m_clBaseMaschine.EquipmentReferencePointPosition != eEquipmentReference.Left)
                        BUT_LoeffelSpitze_Click(new object(), new EventArgs());
                }
            }
            if (btl == ObviZa.eBucketTipLocation.roo)
            {
                if (m_clBaseMaschine.EquipmentReferencePointPosition != eEquipmentReference.Right)
                {
                    while (m_clBaseMaschine.EquipmentReferencePointPosition != eEquipmentReference.Right)
                        BUT_LoeffelSpitze_Click(new object(), new EventArgs());
                }
            }
        }

        #endregion AssistentKalibassi

        #region Schwenkausleger

        /// <summary>
        /// Loads the swing boom correction polynomial from polyCoefficients.txt in the
        /// SchwenkauslegerKalibrierung folder under the excavator's configuration path. The flag
        /// keeps the result of Init.
        /// </summary>
        private void PolyCoefficientsSaved()
        {
            corrPolynom = new CorrectionPolynom();
            corrPolynomForSchwenkauslegerOk = corrPolynom.Init(Path.Combine(m_BaggerConfig.Path, "SchwenkauslegerKalibrierung", "polyCoefficients.txt"));
        }
        /// <summary>
        /// Clears both the flag and the polynomial object, so later code sees no correction.
        /// </summary>
        private void PolyCoefficientsReset()
        {
            corrPolynomForSchwenkauslegerOk = false;
            corrPolynom = null;
        }

        #endregion Schwenkausleger
        #region PointLineSelection

        /// <summary>
        /// Turns on point/line selection in point mode and highlights the button. The calibration
        /// assistant is only told about it while it is the active assistant.
        /// </summary>
        private void ActivateBUT_PointOrLineSelect()
        {
            PointLineSelectActive = true;
            if (assistantActive == eAssistantActive.kalibassi)
                kalibassi.PointOrLineSelectActive = PointLineSelectActive;
            m_bIsPoint = true;
            BUT_PointOrLineSelect.BackColor = Color.FromArgb(255, 204, 0);
        }

        #endregion PointLineSelection
        #region Punktselektion

        /// <summary>
        /// Sends the calibration's fixpoint request with the current location type, the bucket's
        /// actual reference height and the given id.
        /// </summary>
        private void KBPointDefine(string id)
        {
            DetermineHeightOfFixpoint(m_clTranformation.GetLocType(), "Schwenkausleger-\r\nKalibrierung", true, m_clBagger.Loeffel.ActualReferencePoint.Z, id);
        }
        /// <summary>
        /// Selects the picked map point on the rover when the device is a rover, otherwise on the
        /// machine. Both paths apply the current offset parameter and then highlight the entity.
        /// </summary>
        private void SetPoint(CL_obmenoPoint clObmenoPoint, bool IsOBMENO)
        {
            m_vdHndlPickedFigure = clObmenoPoint.Attributes.VdrawHandle;
            if (!IstRover)
            {
                m_clBaseMaschine.SetSelectedFigure(m_vdHndlPickedFigure, clObmenoPoint.obmenoPoint, 0.1, m_clOffsetParameter);
                m_clBaseMaschine.ChangeOffsetOfSelectedFigure(m_clOffsetParameter);
            }
            else
            {
                m_clRover.SetSelectedFigure(m_vdHndlPickedFigure, clObmenoPoint.obmenoPoint, 0.1, m_clOffsetParameter);
                m_clRover.ChangeOffsetOfSelectedFigure(m_clOffsetParameter);
            }
            CL_aldenorVDRAW.HighLightEntity(m_vdDoc, clObmenoPoint.Attributes.VdrawHandle, true);
        }
        /// <summary>
        /// Keeps the chosen point symbol, marks the point-measure button gold and brings the
        /// measure button with image 0 to the front.
        /// </summary>
        private void PointSymbolSelection(CL_obmenoPointSymbol obmenoPointSymbol)
        {
            m_clSelectedPointSymbol = obmenoPointSymbol;
            GoldenCustomButton(BUT_PointMeasure);
            LBL_Symbol_auswählen.Visible = false;
            BUT_Messung.ImageIndex = 0;
            BUT_Messung.BringToFront();
        }
        /// <summary>
        /// Same as PointSymbolSelection for line symbols, but also adjusts the measurement buttons
        /// for the current mode.
        /// </summary>
        private void LineSymbolSelection(CL_obmenoLineSymbol obmenoLineSymbol)
        {
            m_clSelectedLineSymbol = obmenoLineSymbol;
            GoldenCustomButton(BUT_PointMeasure);
            ButtonsMessenAdjust(m_MeasurementMode, true);
            LBL_Symbol_auswählen.Visible = false;
            BUT_Messung.ImageIndex = 0;
            BUT_Messung.BringToFront();
        }

        #endregion Punktselektion
        #region Copilot

        /// <summary>
        /// Returns the horizontal vector from boom 1's Position1 to the equipment base midpoint.
        /// For example, midpoint (10, 5) and boom point (8, 2) give (2, 3). Without an excavator
        /// object the result is (0, 0).
        /// </summary>
        private Point2D CopilotStartPoint()
        {
            if (m_clBagger != null)
            {
                Point3D pt = m_clBagger.Ausleger1.Position1;
                return new Point2D() { x = (m_clBagger.EquipmentBase.ActualMidPoint.X - pt.X), y = (m_clBagger.EquipmentBase.ActualMidPoint.Y - pt.Y) };
            }
            return new Point2D() { x = 0, y = 0 };
        }
        private Point3D CopilotAlb()
        {
            return m_clBagger.Ausleger1.Position1;
        }

        /// <summary>
        /// The light green back colour marks the confirm button as active; in any other colour the
        /// click is ignored.
        /// </summary>
        private void BUT_Copilot_Allow_Click(object sender, EventArgs e)
        {
            if (BUT_Copilot_Allow.BackColor != Color.LightGreen)
                return;
            copilot.CheckOk();
            PNL_Copilot_ValueCheck.Visible = false;
        }

        #endregion
        #region MainDgmLoading

        /// <summary>
        /// Marks both main DGMs inactive, leaves no active DGM and resets both DGM buttons to
        /// white.
        /// </summary>
        private void DeactivateMainDgms()
        {
            //DGM`s als inaktiv markieren
            m_dgmState[eDgm.Dgm1] = eDgmStatus.Inactive;
            m_dgmState[eDgm.Dgm2] = eDgmStatus.Inactive;
            m_clAldenorDGM_VD_Akt = null;
            m_activeDgm = eDgm.None;
            m_clAldenorDGM_VD_Akt = null;
            m_activeDgm = eDgm.None;
            BUT_Dgm1.BackColor = Color.White;
            BUT_Dgm2.BackColor = Color.White;
        }

        #endregion
        #region xmlGWL

        /// <summary>
        /// Builds a one-character-wide XOR parity over all characters of the message and returns it
        /// as lowercase hex without padding. For example, "AB" gives 0x41 ^ 0x42 = 0x03, so "3"; an
        /// empty message gives "0".
        /// </summary>
        private String Checksum_Sodex(String Message)
        {//https://de.wikipedia.org/wiki/Vertikale_Redundanzpr%C3%BCfung
            Int32 result = 0x00;
            for (int i = 0; i < Message.Length; i++)
            {
                result = result ^ Message[i];
            }
            return String.Format("{0:x}", result);
        }
        #endregion
        #region Hoba-Close
        /// <summary>
        /// Shows or hides the whole right-hand button menu at once, so the homogeneous area
        /// assistant can take over the screen.
        /// </summary>
        private void Hoba_ButtonsMenuRight(Boolean _State)
        {
            BUT_Gewerk.Visible = _State;
            BUT_Layer.Visible = _State;
            BUT_Dgm1.Visible = _State;
            BUT_Dgm2.Visible = _State;
            BUT_PointMeasure.Visible = _State;
            BUT_LineMeasure.Visible = _State;
            BUT_PointOrLineSelect.Visible = _State;
            BUT_2D_3D.Visible = _State;
            BUT_ObjectInfo.Visible = _State;
            BUT_Ebene.Visible = _State;
            BUT_DistanceDefine.Visible = _State;
            BUT_ChangeSide.Visible = _State;
            BUT_LoeffelSpitze.Visible = _State;
            BUT_Loeffel.Visible = _State;
            BUT_Assistenten.Visible = _State;
            BUT_ExportPlan.Visible = _State;
        }
        /// <summary>
        /// Removes the assistant icon if a search of panel1 and its children finds it, hides the
        /// assistant panel and detaches all four handlers, this one included. homogenbereich must
        /// still be set when this runs.
        /// </summary>
        private void CloseHomogenbereich()
        {
            //schließt, wenn benutzt der HomogenbereichAssistent
            Control[] TargetControl = panel1.Controls.Find("IconHomogenbereich", true);
            if (TargetControl.Length != 0)
            {
                panel1.Controls.Remove(TargetControl[0]);
            }
            panel_HobA_Max_Normal.Visible = false;
            homogenbereich.DisableMeasurementButton -= DisableMeasurementButton;
            homogenbereich.EnableMeasurementButton -= EnableMeasurementButton;
            homogenbereich.MenuButtonsMenuRight -= Hoba_ButtonsMenuRight;
            homogenbereich.CloseHomogenbereich -= CloseHomogenbereich;            
        }        
        /// <summary>
        /// Widens the panel to homogenbereich_MaxSite and moves it left by half that width, so it
        /// grows to the left. With MaxSite 400 and X 1000, the panel ends at X 800 with width 400.
        /// </summary>
        private void OpenSelectionImages()
        {
            panel_HobA_Max_Normal.Location = new Point(panel_HobA_Max_Normal.Location.X - homogenbereich_MaxSite / 2, panel_HobA_Max_Normal.Location.Y);
            panel_HobA_Max_Normal.Size = new Size(homogenbereich_MaxSite, panel_HobA_Max_Normal.Size.Height);
        }
        /// <summary>
        /// Reverses OpenSelectionImages by moving the panel back right and halving the width. The
        /// calls must alternate, or the panel drifts sideways by half of MaxSite each time.
        /// </summary>
        private void CloseSelectionImages()
        {
            panel_HobA_Max_Normal.Location = new Point(panel_HobA_Max_Normal.Location.X + homogenbereich_MaxSite / 2, panel_HobA_Max_Normal.Location.Y);
            panel_HobA_Max_Normal.Size = new Size(homogenbereich_MaxSite / 2, panel_HobA_Max_Normal.Size.Height);
        }

        #endregion

        #region DistanceBeepHeightandMaker

        /// <summary>
        /// Toggles the distance beeper; image index 1 shows it off and image index 0 shows it on.
        /// </summary>
        private void BUT_DistanceBeepHeight_Click(object sender, EventArgs e)
        {
            if (DistanceBeepActivated)
            {
                DistanceBeepActivated = false;
                BUT_DistanceBeepHeight.ImageIndex = 1;
                // Cancels the running beeper loop and stops a sound already started by PlayLooping,
                // so the next start may loop again.
                CancelTokenSource.Cancel();
                PlayerBeep.Stop();
                DistanceBeepLoop = false;
            }
            else
            {
                DistanceBeepActivated = true;
                BUT_DistanceBeepHeight.ImageIndex = 0;
                DistanceBeep();
            }
        }

        /// <summary>
        /// Starts a background loop with no pause between passes. It picks a repeat factor from the
        /// current DistanceBeepHeight and uses a counter to space out synchronous beeps.
        /// </summary>
        private void DistanceBeep()
        {
            // A new token source is created on every start. The loop keeps its own token, so a
            // cancel of its source still ends it after the field holds a newer one.
            CancelTokenSource = new CancellationTokenSource();
            var cancelToken = CancelTokenSource.Token;
            var beep = Properties.Resources.ObmenoDistanceBeep;
            PlayerBeep = new SoundPlayer(beep);
            var distanceFactor = 1.0;
            var bigNumber = 100000000.0;
            // The counter starts at bigNumber, so the first pass outside the looping range beeps
            // at once.
            var numberCounter = bigNumber;

            var beepTask = Task.Factory.StartNew(() =>
            {
                while (true)
                {
                    if(cancelToken.IsCancellationRequested)
                    {
                        return;
                    }
                    
                    var frequency = DistanceBeepFrequencyCalculator(DistanceBeepHeight);
                    
                    // At 0.03 or below the sound plays continuously. PlayLooping starts only when
                    // DistanceBeepLoop is false, and the flag then blocks the single beeps further
                    // down.
                    if (DistanceBeepHeight <= 0.03)
                    {
                        if (!DistanceBeepLoop)
                        {
                            DistanceBeepLoop = true;
                            PlayerBeep.PlayLooping();
                        }
                    }
                    else if (DistanceBeepHeight <= 0.05)
                    {
                        DistanceBeepLoop = false;
                        // Between the thresholds, each band sets how fast the counter climbs.
                        // Below it, one beep sounds whenever the counter has reached bigNumber.
                        distanceFactor = 100000000.0;
                    }
                    else if (DistanceBeepHeight <= 0.075)
                    {
                        DistanceBeepLoop = false;
                        distanceFactor = 100000.0;
                    }
                    else if (DistanceBeepHeight <= 0.1)
                    {
                        DistanceBeepLoop = false;
                        distanceFactor = 1000.0;
                    }
                    else if (DistanceBeepHeight <= 0.2)
                    {
                        DistanceBeepLoop = false;
                        distanceFactor = 100.0;
                    }
                    else if (DistanceBeepHeight <= 0.3)
                    {
                        DistanceBeepLoop = false;
                        distanceFactor = 50.0;
                    }
                    else if (DistanceBeepHeight <= 0.4)
                    {
                        DistanceBeepLoop = false;
                        distanceFactor = 35.0;
                    }
                    else if (DistanceBeepHeight <= 0.5)
                    {
                        DistanceBeepLoop = false;
                        distanceFactor = 25.0;
                    }
                    else if (DistanceBeepHeight <= 0.6)
                    {
                        DistanceBeepLoop = false;
                        distanceFactor = 18.0;
                    }
                    else if (DistanceBeepHeight <= 0.7)
                    {
                        DistanceBeepLoop = false;
                        distanceFactor = 12.0;
                    }
                    else if (DistanceBeepHeight <= 0.8)
                    {
                        DistanceBeepLoop = false;
                        distanceFactor = 10.0;
                    }
                    else if (DistanceBeepHeight <= 0.9)
                    {
                        DistanceBeepLoop = false;
                        distanceFactor = 8.0;
                    }
                    else if (DistanceBeepHeight <= 1.0)
                    {
                        DistanceBeepLoop = false;
                        distanceFactor = 6.0;
                    }
                    else
                    {
                        PlayerBeep.Stop();
                        DistanceBeepLoop = true;
                        distanceFactor = 1.0;
                    }
                    
                    // With factor f, a beep follows bigNumber / f passes after the last one. For
                    // example, 0.04 gives f = 100000000, a beep on every pass, and 0.5 gives f =
                    // 25, a beep every 4000000 passes. PlaySync blocks the loop while the sound
                    // plays.
                    if(!DistanceBeepLoop && numberCounter >= bigNumber)
                    {
                        PlayerBeep.PlaySync();
                        numberCounter = 0;
                    }
                    numberCounter += distanceFactor;
                    
                }
            }, CancelTokenSource.Token);

        }
        /// <summary>
        /// Returns 0 at 0.03 or below, a quadratic in the distance for values up to 1, and -1 above
        /// 1.
        /// </summary>
        private double DistanceBeepFrequencyCalculator(double distance)
        {
            if (distance <= 0.03)
            {
                return 0.0;
            } else if (distance > 0.03 && distance <= 1)
            {
                return 141703314752509.0 * distance * distance - 4242856929154 * distance + 147275402;
            } else {
                return - 1;
            }
        }

        #region Die gruselige Vektorgrafik

        /// <summary>
        /// Test driver that moves DistanceBeepHeight from 1 down in steps of 0.01 every 500 ms,
        /// then back up once it reaches or passes 0. One sweep from 1 to 0 takes about 100 steps,
        /// roughly 50 seconds.
        /// </summary>
        private void DistanceMaker()
        {
            CancelTokenSource = new CancellationTokenSource();
            var distanceMakerTask = Task.Factory.StartNew(() =>
            {
                var stepSize = -0.01;
                DistanceBeepHeight = 1;
                while (true)
                {
                    // The token is read from the field on every pass, so this loop watches
                    // whichever source the field holds at that moment.
                    if (CancelTokenSource.Token.IsCancellationRequested)
                    {
                        return;
                    }

                    DistanceBeepHeight += stepSize;
                    if (DistanceBeepHeight <= 0)
                        stepSize = 0.01;
                    if (DistanceBeepHeight >= 1)
                        stepSize = -0.01;
                    Thread.Sleep(500);

                }
            }, CancelTokenSource.Token);
        }
        #endregion Vektorgrafik

        #endregion DistanceBeepHeightandMaker
        }
}
