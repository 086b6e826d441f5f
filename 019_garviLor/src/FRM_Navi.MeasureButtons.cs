/*
 * Handles clicks on the measurement, DGM and layer buttons of the navigation form: it switches
 * between point, line and no measurement, chooses which of two DGMs is active, and opens the layer
 * dialog. The handlers share m_MeasurementMode, the DGM state dictionaries and several button
 * states. Entering a measurement mode turns BUT_Dgm1 and BUT_Dgm2 into undo and redo buttons and
 * hides the distance, export and assistant buttons; leaving the mode restores them. The current
 * mode and the button captions decide which branch a click takes, so a caption must equal its
 * translated text for that mode to start. DGM clicks update the base unit or the rover, then
 * refresh layer visibility and redraw the drawing document.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using aldenor;
using aldenor.Tools;
using aldenor.DGM_VD;
using OBMENO;
using OBMENOMessageBoxen;
using obmeno.PaL;
using GalvoNix;
using aldenor.VDRAW;
using aldenor.GEO.aldenorTools;
using aldenor.GEO;
using garviLor.Misc;
using zendeNia;
using zendeNia.Global;
using jaltaVan;
using talreLia;
using VectorDraw.Professional;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Geometry;
using VectorDraw.Render;
using Navi40CoreInterfaces;
using OBMENO_VD_UserInterface;

namespace garviLor
{
    public partial class FRM_Navi : TFRM_BandeU, IHandles_Buttons
    {
        /// <summary>
        /// Works as a three-way toggle chosen by the current mode: in a line mode with the caption
        /// Abbruch it aborts the line and starts a new one, in point mode it leaves point
        /// measurement, and in any other mode it prepares point measurement.
        /// </summary>
        private void BUT_PointMeasure_Click(object sender, EventArgs e)
        {
            // Reset on every click, whichever branch follows, so the point count restarts at zero.
            m_curNrOfPointsDuringPointMeasurement = 0;
            if ((m_MeasurementMode == measurementMode.Line || m_MeasurementMode == measurementMode.LineStay) && this.BUT_PointMeasure.Text == "Abbruch")
            {
                Line_Abort();

                // jetzt eine neue linie starten
                StartLine();
            }
            else if (m_MeasurementMode == measurementMode.Point)
            {
                // Gives BUT_Dgm1 and BUT_Dgm2 back their DGM role, undoing the undo/redo role they
                // got when point mode was entered.
                UnchangeButton(BUT_Dgm1);
                UnchangeButton(BUT_Dgm2);
                PointsLineViewNeutral();

                MakeAppearCustomButtons(new HashSet<string>() { BUT_DistanceDefine.Name, BUT_ExportPlan.Name, BUT_Assistenten.Name });
                EnableCustomButton(BUT_DistanceDefine, buttonChange.Weak);
                // The distance button gets the same highlight colour as an active DGM button
                // whenever either offset is non-zero; for example, a horizontal distance of 0.5
                // with a vertical distance of 0.0 still highlights it.
                if (m_clOffsetParameter.m_dHorizDist != 0.0 || m_clOffsetParameter.m_dVertDist != 0.0)
                    this.BUT_DistanceDefine.BackColor = Color.FromArgb(226, 0, 26);

                m_MeasurementMode = measurementMode.None;
                // Point undo and redo history lasts only for one point-mode session and is dropped
                // here.
                pointUndoStack.Clear();
                pointRedoStack.Clear();

                // Buttons reappear only for DGMs marked present, so a missing Dgm2 keeps its
                // button hidden after leaving the mode.
                this.BUT_Dgm1.Visible = m_dgmPresent[(eDgm)eDgm.Dgm1];
                this.BUT_Dgm2.Visible = m_dgmPresent[(eDgm)eDgm.Dgm2];
            }
            else
            {
                // These run before the caption check, so the DGM buttons become undo/redo and are
                // hidden even when point mode does not start.
                ChangeButton(BUT_Dgm1, eButDescr.undo);
                ChangeButton(BUT_Dgm2, eButDescr.redo);
                MakeDisappearCustomButtons(new HashSet<string>() { BUT_Dgm1.Name, BUT_Dgm2.Name });

                // Point mode starts only when the caption equals the translated Punkt|aufnehmen
                // text after DefLinesCrLf; with any other caption m_MeasurementMode stays as it
                // was.
                if (this.BUT_PointMeasure.Text == CL_aldenorString.DefLinesCrLf(Cl_Global.m_clResources.Translate("FRM_Navi_BUT_PointMeasure_1", "Punkt|aufnehmen")))
                {
                    PerformNextDelegateCancel += PointsLineViewNeutral;
                    m_MeasurementMode = measurementMode.Point;
                    ButtonsMessenAdjust(measurementMode.Point, false);
                    // This colour marks the button of the running measurement mode;
                    // BUT_LineMeasure gets the same value when line mode starts.
                    this.BUT_PointMeasure.BackColor = Color.FromArgb(255, 204, 0);
                    showPointSetButtons();
                    // Point/line selection is blocked while points are being measured.
                    this.BUT_PointOrLineSelect.Enabled = false;
                    this.BUT_Messung.Visible = true;
                    this.BUT_Messung.Enabled = true;
                    BUT_Messung.BringToFront();

                    MakeDisappearCustomButtons(new HashSet<string>() { BUT_DistanceDefine.Name, BUT_ExportPlan.Name, BUT_Assistenten.Name });
                }
            }
        }

        /// <summary>
        /// Toggles DGM 1. A click on the active DGM switches it off; otherwise DGM 1 becomes the
        /// only active entry in m_dgmState and is made current for the rover or the base unit. Both
        /// branches then run the same layer refresh and redraw.
        /// </summary>
        private void BUT_Dgm1_Click(object sender, EventArgs e)
        {
            if (m_dgmState[eDgm.Dgm1] == eDgmStatus.Active)
            {
                m_dgmState[eDgm.Dgm1] = eDgmStatus.Inactive;
                m_clAldenorDGM_VD_Akt = null;
                m_activeDgm = eDgm.None;
                this.BUT_Dgm1.BackColor = Color.White;

                // On a bagger with a Prahm, DGMon stays true even when DGM 1 is switched off, so
                // the refresh below still treats its layers as on.
                if (!IstBaggerWithPrahm)
                    m_clBaseUnit.DGMon = false;
            }
            else
            {
                // Activation is exclusive: Dgm2, OwnDgm, Plane and Schuettlage are all set
                // inactive, so only one entry is Active.
                m_dgmState[eDgm.Dgm1] = eDgmStatus.Active;
                m_dgmState[eDgm.Dgm2] = eDgmStatus.Inactive;
                m_dgmState[eDgm.OwnDgm] = eDgmStatus.Inactive;
                m_dgmState[eDgm.Plane] = eDgmStatus.Inactive;
                m_dgmState[eDgm.Schuettlage] = eDgmStatus.Inactive;

                m_activeDgm = eDgm.Dgm1;
                // Measurement buttons are reset to no mode unless point/line selection is active,
                // which keeps that selection's button state.
                if (!PointLineSelectActive)
                    ButtonsMessenAdjust(measurementMode.None, false);
                // The current DGM reference points at the Ist model; the Dgm2 handler points it at
                // Soll instead.
                m_clAldenorDGM_VD_Akt = m_clAldenorDGM_VD_Ist;
                m_clBaseUnit.DGMon = true;

                if (IstBaggerWithPrahm)
                    m_clBaseUnit.DGM2on = true;

                // A rover only tracks the current DGM. The base unit also keeps the other model in
                // DGM_2 and redraws its cut with the interpolated track.
                if (IstRover)
                    m_clRover.AktuellesDGM = m_clAldenorDGM_VD_Ist;
                else
                {
                    m_clBaseUnit.DGM_2 = m_clAldenorDGM_VD_Soll;
                    m_clBaseUnit.AktuellesDGM = m_clAldenorDGM_VD_Ist;
                    m_clBaseMaschine.SetFlag_DrawSpurInterpoliert(true);
                    m_clBaseMaschine.ReDrawSchnitt(m_bDGM_On);
                }

                this.BUT_Dgm1.BackColor = Color.FromArgb(226, 0, 26);
                this.BUT_Dgm2.BackColor = Color.White;
                this.BUT_Ebene.BackColor = Color.White;
                this.BUT_Ebene.Text = CL_aldenorString.DefLinesCrLf(Cl_Global.m_clResources.Translate("Glossar_DgmEbene", "Eigene DGM|Ebene"));
                m_clBaseUnit.ColorSpurInterpoliert = defaultSpurLinienFarbe1;
                m_clBaseUnit.ColorSpurInterpoliert_DGM2 = defaultSpurLinienFarbe2;

                // Only the 634_ESD_Prototyp machine type passes the change on, sending m_csDGM_Ist
                // through the pipe proxy.
                if (m_BaggerConfig.Attributes.Typ == MaschinenTyp._634_ESD_Prototyp)
                    TelvaLix.Control.brokerCallBack.pipeProxy.ChangeDgm(this.m_csDGM_Ist);
            }

            // The OwnDgm layer is frozen in all views after either branch, whether DGM 1 was
            // switched on or off.
            m_clBaseUnit.ViewStatus.FreezeLayerInAllViews(m_vdDocument1, eDgm.OwnDgm, true);
            m_clBaseUnit.ViewStatus.UpdateLayerStatusOfAllViews(m_vdDocument1, m_eAktView);

            // Cut track visibility is recomputed for both the lengthwise and the crosswise view
            // after DGMon has taken its new value.
            m_clBaseUnit.SetVisibilityOfDgmCutSpur(eView.Lengthwise);
            m_clBaseUnit.SetVisibilityOfDgmCutSpur(eView.Crosswise);

            // Layer visibility follows DGMon and so reflects the branch above; the second update
            // and the redraw make the views show it.
            m_clBaseUnit.ViewStatus.SetVisibilityOfDgmLayersInAllViews(m_vdDocument1, eDgm.Dgm1, m_clBaseUnit.DGMon);
            m_clBaseUnit.ViewStatus.UpdateLayerStatusOfAllViews(m_vdDocument1, m_eAktView);
            m_vdDocument1.Redraw(true);

        }

        /// <summary>
        /// Mirrors BUT_Dgm1_Click for DGM 2 with the model roles swapped: the Soll model becomes
        /// current and the Ist model goes into DGM_2.
        /// </summary>
        private void BUT_Dgm2_Click(object sender, EventArgs e)
        {
            if (m_dgmState[eDgm.Dgm2] == eDgmStatus.Active)
            {
                m_dgmState[eDgm.Dgm2] = eDgmStatus.Inactive;
                m_clAldenorDGM_VD_Akt = null;
                m_activeDgm = eDgm.None;
                this.BUT_Dgm2.BackColor = Color.White;

                // As for DGM 1, a Prahm configuration keeps DGMon true when this DGM is switched
                // off.
                if (!IstBaggerWithPrahm)
                    m_clBaseUnit.DGMon = false;
            }
            else
            {
                m_dgmState[eDgm.Dgm2] = eDgmStatus.Active;
                m_dgmState[eDgm.Dgm1] = eDgmStatus.Inactive;
                m_dgmState[eDgm.OwnDgm] = eDgmStatus.Inactive;
                m_dgmState[eDgm.Plane] = eDgmStatus.Inactive;
                m_dgmState[eDgm.Schuettlage] = eDgmStatus.Inactive;

                m_activeDgm = eDgm.Dgm2;
                if (!PointLineSelectActive)
                    ButtonsMessenAdjust(measurementMode.None, false);
                m_clAldenorDGM_VD_Akt = m_clAldenorDGM_VD_Soll;
                m_clBaseUnit.DGMon = true;

                if (IstRover)
                    m_clRover.AktuellesDGM = m_clAldenorDGM_VD_Soll;
                else
                {
                    m_clBaseUnit.AktuellesDGM = m_clAldenorDGM_VD_Soll;
                    m_clBaseUnit.DGM_2 = m_clAldenorDGM_VD_Ist;
                    m_clBaseMaschine.SetFlag_DrawSpurInterpoliert(true);
                    m_clBaseMaschine.ReDrawSchnitt(m_bDGM_On);
                }

                this.BUT_Ebene.BackColor = Color.White;
                this.BUT_Ebene.Text = CL_aldenorString.DefLinesCrLf(Cl_Global.m_clResources.Translate("Glossar_DgmEbene", "Eigene DGM|Ebene"));
                this.BUT_Dgm1.BackColor = Color.White;
                this.BUT_Dgm2.BackColor = Color.FromArgb(226, 0, 26);
            }

            m_clBaseUnit.ViewStatus.FreezeLayerInAllViews(m_vdDocument1, eDgm.OwnDgm, true);
            m_clBaseUnit.ViewStatus.UpdateLayerStatusOfAllViews(m_vdDocument1, m_eAktView);

            m_clBaseUnit.SetVisibilityOfDgmCutSpur(eView.Lengthwise);
            m_clBaseUnit.SetVisibilityOfDgmCutSpur(eView.Crosswise);

            // Visibility is set for the Dgm2 layers from the DGMon value decided above.
            m_clBaseUnit.ViewStatus.SetVisibilityOfDgmLayersInAllViews(m_vdDocument1, eDgm.Dgm2, m_clBaseUnit.DGMon);
            m_clBaseUnit.ViewStatus.UpdateLayerStatusOfAllViews(m_vdDocument1, m_eAktView);
            m_vdDocument1.Redraw(true);
        }

        /// <summary>
        /// Drives line measurement from one button. LineStay drops back to Line. Line mode either
        /// warns about an unfinished line or leaves line mode. Any other mode runs the last branch,
        /// where the caption and m_bDigiLine choose between entering line mode, finishing a
        /// digitized line and starting one.
        /// </summary>
        private void BUT_LineMeasure_Click(object sender, EventArgs e)
        {
            if (m_MeasurementMode == measurementMode.LineStay)
            {
                // Leaving LineStay only falls back to Line mode and removes the temporary line;
                // line mode itself stays on.
                m_MeasurementMode = measurementMode.Line;
                TemplineDeactivate();
            }
            else if (m_MeasurementMode == measurementMode.Line)
            {
                string MsgText = CL_aldenorString.DefLinesCrLf(Cl_Global.m_clResources.Translate("MSG_PleaseEndLineMsmt", "Bitte erst Linie beenden|bzw Linien-Messmodus verlassen"));

                // A line that already has points must be ended first, so the click only shows a
                // modal OK message and changes no state.
                if (m_curNrOfPointsInLine > 0)
                {
                    using (ObmenoMessageBox msgObmeno = new ObmenoMessageBox(MsgTitle.Achtung, ButLayout.OK, MsgText, new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
                    {
                        if (msgObmeno.ShowDialog() == DialogResult.OK)
                        {
                            msgObmeno.Dispose();
                        }
                    }
                }
                else
                {
                    // With no points in the line, line mode is left and the buttons are restored
                    // the same way as when leaving point mode.
                    UnchangeButton(BUT_Dgm1);
                    UnchangeButton(BUT_Dgm2);

                    MakeAppearCustomButtons(new HashSet<string>() { BUT_DistanceDefine.Name, BUT_ExportPlan.Name, BUT_Assistenten.Name });
                    // The select button keeps its golden colour while point/line selection is
                    // still active; otherwise it gets the normal colour.
                    this.BUT_PointOrLineSelect.BackColor = PointLineSelectActive ? m_StateDepColor[buttonModeColors.GoldenEnabled] : m_StateDepColor[buttonModeColors.NormalEnabled];
                    this.BUT_PointOrLineSelect.Text = CL_aldenorString.DefLinesCrLf( Cl_Global.m_clResources.Translate("FRM_Navi_BUT_LinePointSelect", "Punkt/Linie|auswählen"));
                    PointsLineViewNeutral();
                    ChangeLayerButton(eLayerButtonMode.layer);

                    EnableCustomButton(BUT_DistanceDefine, buttonChange.Weak);
                    if (m_clOffsetParameter.m_dHorizDist != 0.0 || m_clOffsetParameter.m_dVertDist != 0.0)
                        this.BUT_DistanceDefine.BackColor = Color.FromArgb(226, 0, 26);

                    m_MeasurementMode = measurementMode.None;
                    // Line undo and redo history is dropped when the mode is left.
                    pointsOfLineRedoStack.Clear();
                    pointsOfLineUndoStack.Clear();

                    this.BUT_Dgm1.Visible = m_dgmPresent[(eDgm)eDgm.Dgm1];
                    this.BUT_Dgm2.Visible = m_dgmPresent[(eDgm)eDgm.Dgm2];

                    // Clears the digitizing flag so that a later entry starts a line rather than
                    // finishing one.
                    m_bDigiLine = false;
                }
            }
            else
            {
                // As in point mode, the DGM buttons become undo and redo before the caption is
                // checked.
                ChangeButton(BUT_Dgm1, eButDescr.undo);
                ChangeButton(BUT_Dgm2, eButDescr.redo);
                MakeDisappearCustomButtons(new HashSet<string>() { BUT_Dgm1.Name, BUT_Dgm2.Name, });

                // Im Linien-Modus wird der Distanzknopf inaktiv
                this.BUT_DistanceDefine.Enabled = false;
                this.BUT_DistanceDefine.BackColor = Color.LightGray;
                this.BUT_DistanceDefine.ForeColor = Color.White;


                ButtonsMessenAdjust(measurementMode.Line, false);
                MakeDisappearCustomButtons(new HashSet<string>() { BUT_DistanceDefine.Name, BUT_ExportPlan.Name, BUT_Assistenten.Name });

                // Line mode starts only when the caption equals the translated Linie messen text;
                // other captions go on to finish or start a digitized line, depending on
                // m_bDigiLine.
                if (this.BUT_LineMeasure.Text == CL_aldenorString.DefLinesCrLf(Cl_Global.m_clResources.Translate("FRM_Navi_BUT_LineMeasure_1", "Linie\nmessen")))
                {
                    PerformNextDelegateCancel += PointsLineViewNeutral;
                    m_MeasurementMode = measurementMode.Line;
                    // The side change, object info and layer buttons are strongly disabled for as
                    // long as line mode runs.
                    DisableCustomButtons(
                            new HashSet<string>() { BUT_ChangeSide.Name, BUT_ObjectInfo.Name, BUT_Ebene.Name }, buttonChange.Strong);
                    this.BUT_LineMeasure.BackColor = Color.FromArgb(255, 204, 0);
                    this.BUT_PointOrLineSelect.BackColor = m_StateDepColor[buttonModeColors.NormalEnabled];

                    showLineSetButtons(true);
                }
                else if (m_bDigiLine)
                {
                    // Finishing a digitized line adds the current point to the line and to
                    // linePartial before LineEnd closes it.
                    this.AddPointToLine();

                    this.linePartial.AddPoint();

                    this.BUT_PointMeasure.Text = CL_aldenorString.DefLinesCrLf(Cl_Global.m_clResources.Translate("FRM_Navi_BUT_PointMeasure_1", "Punkt|aufnehmen"));
                    m_bDigiLine = false;
                    // If LineEnd throws, the handler returns at once: m_bDigiLine is already
                    // false, but the select and distance buttons keep their digitizing state.
                    try
                    {
                        this.LineEnd(false);
                    }
                    catch (Exception)
                    {
                        return;
                    }

                    this.BUT_PointOrLineSelect.Enabled = true;

                    // Im Linien-Modus wird der Distanzknopf inaktiv
                    this.BUT_DistanceDefine.Enabled = false;
                    this.BUT_DistanceDefine.BackColor = Color.LightGray;
                    this.BUT_DistanceDefine.ForeColor = Color.White;


                    this.BUT_PointOrLineSelect.BackColor = System.Drawing.Color.White;
                    this.BUT_PointOrLineSelect.ForeColor = System.Drawing.Color.Black;
                    // Beeps to confirm that the line was ended.
                    Util.MyBeeper.MessageBeep(Util.MyBeeper.MessageBeepType.Information);
                }
                else
                {
                    // Starts digitizing: the caption changes to Linie|... and m_bDigiLine is set,
                    // so the next click reaching this branch takes the finishing path above.
                    this.BUT_LineMeasure.Text = CL_aldenorString.DefLinesCrLf(Cl_Global.m_clResources.Translate("FRM_Navi_BUT_LineContinue", "Linie|..."));
                    m_bDigiLine = true;
                    this.BUT_PointOrLineSelect.Enabled = true;
                    this.BUT_PointOrLineSelect.BackColor = System.Drawing.Color.LightGray;
                    this.BUT_PointOrLineSelect.ForeColor = System.Drawing.Color.White;

                    this.BUT_DistanceDefine.Enabled = false;
                    this.BUT_DistanceDefine.BackColor = Color.LightGray;
                    this.BUT_DistanceDefine.ForeColor = Color.White;
                    this.BUT_Messung.Visible = true;
                    // BUT_Loeffel and BUT_Gewerk are disabled while a line is being digitized.
                    this.BUT_Loeffel.Enabled = false;
                    this.BUT_Gewerk.Enabled = false;
                    this.BUT_Messung.ImageIndex = 0;
                    BUT_Messung.BringToFront();
                    // A new line is started in the line manager with the selected symbol, and the
                    // point counter restarts at zero.
                    CL_obmenoLine oLine = m_obmenoLineManager.StartLine(m_vdDocument1, m_clSelectedLineSymbol);
                    m_curNrOfPointsInLine = 0;
                }
            }
        }

        /// <summary>
        /// Opens the layer dialog modally with the cycle timer paused. On OK it saves, applies and
        /// writes out the layer states for the current view.
        /// </summary>
        private void BUT_Layer_Click(object sender, EventArgs e)
        {
            this.ButtonsMessenAdjust(measurementMode.None, false);
            // Simulation and hybrid modes run on timer1 and all other modes on TMR_Zyklus; the
            // same test below picks the same timer to restart.
            if (m_workingMode == eWorkingMode.simulation || m_workingMode == eWorkingMode.hybrid)
            {
                // A WinForms timer keeps ticking during a modal dialog, so it is stopped to keep
                // its tick handler from running while layers are edited.
                this.timer1.Stop();
            }
            else
            {
                this.TMR_Zyklus.Stop();
            }

            Layer Layer = new Layer(m_vdDocument1, true);
            Layer.OBMENOLayer = false;
            Layer.ButtonSchraffurAnzeigen = false;
            DialogResult DialogResult1 = Layer.ShowDialog();
            if (DialogResult1 == DialogResult.OK)
            {
                // The state is saved for m_eAktView, applied to that view and then written to the
                // layer file of the user's Gewerk configuration; Cancel leaves all three
                // untouched.
                m_clBaseUnit.ViewStatus.SaveLayerState(m_vdDocument1, m_eAktView);
                m_clBaseUnit.ViewStatus.ChangeLayerStatusToView(m_vdDocument1, m_eAktView);
                m_clBaseUnit.ViewStatus.SerializeLayerStates(GalvoNix.CL_GalvoNix_Global.m_clUserConfig.Gewerk.Layer_FilePath);
            }

            if (m_workingMode == eWorkingMode.simulation || m_workingMode == eWorkingMode.hybrid)
            {
                this.timer1.Start();
                // When m_SimulationUpDownStop is set, the document is redrawn once after the
                // dialog closes.
                if (m_SimulationUpDownStop)
                    m_vdDocument1.Redraw(true);
            }
            else
            {
                this.TMR_Zyklus.Start();
            }
        }

    }
}
