/*
 * Handles the measurement button of the navigation form by choosing one action from the current
 * assistant, location type and dialog state, and handles a second button that switches the
 * multi-view layout. The measurement handler tests its branches in a fixed order, and the first
 * one that matches is the only one that runs. The position comes from the rover base position when
 * IstRover is set; otherwise it comes from a reference point on the machine's equipment. Several
 * branches share state with the rest of the partial class through counters, undo and redo stacks,
 * m_csDeviceInfo and the button image index.
 */
using obmeno.PaL;
using obmeno.PaLSelection;
using VectorDraw.Actions;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Render;
using Util;
using System;
using System.Data;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using GEO = aldenor.GEO;
using Tools = aldenor.Tools;
using Global = zendeNia.Global.Cl_Global;
using GNSS = zendeNia.GNSS.Cl_GNSS_Com;
using GalvoNix;
using Pilot_All_Objekte = GalvoNix.CL_GalvoNix_Global;
using garviLor.Sources.Assistenten;

namespace garviLor
{
    public partial class FRM_Navi : TFRM_BandeU,jaltaVan.IHandles_Buttons

    {
        #region button events

        /// <summary>
        /// Branch order matters: Homogenbereich capture, then the pit corner points, entry point,
        /// height takeover and checkpoint come before the else-branch, which holds line digitising,
        /// the guidance line, Schuettlage, the two localisation dialogs and the single-point
        /// fallback.
        /// </summary>
        private void BUT_Messung_Click(object sender, EventArgs e)
        {
            // While a localisation measurement runs, the busy image set further down blocks any
            // further press.
            if (BUT_Messung.ImageIndex == (int)OBMENO_Util.cFahrerausbildung.eButtonImageIndex.busy) return;
            if (assistantActive == eAssistantActive.homogenbereich && homogenbereich.Punktaufnahme)
            {
                try
                {
                    GEO.Point3D pnt;
                    // The equipment reference point is chosen by machine type: the shield for
                    // Raupe, the bucket for Lader, and otherwise the Bagger bucket.
                    if (IstRover)
                        pnt = m_clRover.AktBasePosition;
                    else if (IstRaupe)
                        pnt = m_clRaupe.Shield.ActualReferencePoint;
                    else if (IstLader)
                        pnt = m_clLader.LadeLoeffel.ActualReferencePoint;
                    else
                        pnt = m_clBagger.Loeffel.ActualReferencePoint;
                    // Device info is rebuilt only for machines, so a rover keeps whatever
                    // m_csDeviceInfo already held. The Raupe text leaves out the bucket
                    // configuration name.
                    if (!IstRover)
                    {
                        if (IstRaupe)
                            m_csDeviceInfo = Global.MachineUserConfig.Machine.Name + ":" + GetLöffelspitzenText(m_clBaseMaschine.EquipmentReferencePointPosition, 's');
                        else
                            m_csDeviceInfo = Global.MachineUserConfig.Machine.Name + ":" + m_LöffelConfig.Name + ":" + GetLöffelspitzenText(m_clBaseMaschine.EquipmentReferencePointPosition, 's');
                    }
                    // A WGS84 conversion of the same point goes along with it, so that both
                    // coordinate forms are stored together.
                    homogenbereich.DoPunktaufnahme(pnt, m_vdDocument1, m_csPunktGenauigkeit, m_csDeviceInfo,AddWgs84(pnt));

                }
                catch (Exception)
                {
                }
            }
            else if (assistantActive == eAssistantActive.baugrube &&
                     baugrube.StateExcavatorPit == eStateExcavatorPit.pointsStart)
            {
                // Each press in state pointsStart adds one more pit corner, and the state does not
                // change here.
                try
                {
// ReSharper disable once RedundantAssignment
                    GEO.Point3D pnt = IstRover ? m_clRover.AktBasePosition : m_clBagger.Loeffel.ActualReferencePoint;
                    // The point goes to the pit form first, and a drawn point symbol is then
                    // created for the same position.
                    baugrube.FormBaugrube.PunktHinzufuegen(pnt, true);
                    // The symbol is looked up by its key. Its file path is used both for drawing
                    // and for the undo record.
                    CL_obmenoPointSymbol symbol = Pilot_All_Objekte.m_clPointSymbols.Items["BUT_KreuzBlauInnen"];
                    string path = symbol.FullFilename;
                    m_obmenoPointManager.DescriptionText = "Baugruben Eckpunkt";
                    // The symbol's layer is unfrozen in all views so that the new corner is
                    // visible at once.
                    m_clBaseUnit.ViewStatus.FreezeLayerInAllViews(m_vdDocument1, symbol.Layername, false);
                    if (!IstRover)
                    {
                        m_csDeviceInfo = Global.MachineUserConfig.Machine.Name + ":" + m_LöffelConfig.Name + ":" +
                                         GetLöffelspitzenText(m_clBaseMaschine.EquipmentReferencePointPosition, 's');
                    }
// ReSharper disable once RedundantAssignment
                    CL_obmenoPoint tgtPoint = m_obmenoPointManager.GetNew_obmenoPoint(pnt, symbol, m_csPunktGenauigkeit, m_csDeviceInfo,new WGS84Point(), eOBMENO_XDataID.BaseSectionAndSurfacePoint);
                    // Draws the point, adds it to the shared point-and-line collection and saves
                    // it under the application name and the "PointsAndLines" group.
                    m_allPointsAndLines.DrawAddAndSave(tgtPoint, m_vdDocument1, path, Pilot_All_Objekte.m_csApplicationName, "PointsAndLines");
                    // Pushing the point together with its symbol path lets a later undo remove
                    // exactly this corner.
                    pointUndoStack.Push(new PointInfo(){point = tgtPoint,symbolPath = symbol.FullFilename});

                    MyBeeper.MessageBeep(MyBeeper.MessageBeepType.Error);
                    LBL_Symbol_auswählen.Text = "Bitte nächsten Punkt messen";

                }
                catch (Exception)
                {
                }
            }
            else if (assistantActive == eAssistantActive.baugrube &&
                     baugrube.StateExcavatorPit == eStateExcavatorPit.entryPointStart)
            {
                // This branch handles the pit entry point. Unlike the corner points, the entry
                // point ends the point-selection mode before it is added.
                try
                {
                    GEO.Point3D pnt = IstRover ? m_clRover.AktBasePosition : m_clBagger.Loeffel.ActualReferencePoint;
                        //Referenzpunkt stoert bei Ausgraben-Boeschungsmessungen nicht.
                    BUT_PointOrLineSelect_Click(sender, e); //Schaltet alle Punktauswahl-Buttons aus
                    baugrube.StateExcavatorPit = eStateExcavatorPit.entryPointEnd;
                        //muss vor HinzufuegenPunkt stehen wegen Abruf im UpdateLabel()                    
                    baugrube.FormBaugrube.PunktHinzufuegen(pnt, true);
                }
                catch
                {
                }
            }

            else if (m_clTranformation.GetLocType() == OBMENO_Transformation.eLocType.loc_componentLifting &&
                     m_HoeheAbnehmenInProgress)
            {
                // The machine height is the rover's Z value or the equipment height above sea
                // level at the reference point. The dialog starts with this value.
                double HoeheMaschine = IstRover ? m_clRover.AktBasePosition.Z : m_clBaseMaschine.EquipmentHeightNN(m_clBaseMaschine.EquipmentReferencePointPosition);
                // The dialog is disposed when the block ends, whatever the result.
                using (HoehenAbnahme DlgHeight = new HoehenAbnahme(HoeheMaschine))
                {
                    if (DlgHeight.ShowDialog() == DialogResult.OK)
                    {
                        double hoehennormal = DlgHeight.HoehenReferenz;
                        double tHoehe = DlgHeight.Zutm;
                        // The difference between the entered value and the reference height is the
                        // translation shown in the message; for example, 102.35 minus 100.00 gives
                        // 2.35.
                        double HoeheDiff = tHoehe - hoehennormal;
                        TxtBox_Genauigkeit.Text = Tools.CL_aldenorString.DefLinesCrLf(
                            string.Format(cultInfo.NumberFormat,
                                Global.m_clResources.Translate("MSG_HoehenabnahmeErfolgreich",
                                    "Höhenabnahme erfolgreich.|Translation um {0} aktiviert und gesichert"), HoeheDiff.ToString()));
                        // Clearing the flag makes later presses fall through to the other
                        // branches, and the button is disabled and hidden.
                        m_HoeheAbnehmenInProgress = false;
                        DisableCustomButton(BUT_Messung, buttonChange.Strong);
                        MakeDisappearCustomButton(BUT_Messung);
                    }
                }
            }
            else if (stateCheckpoint == eStateCheckPoint.none || stateCheckpoint == eStateCheckPoint.selectionFromMapFinished)
            {
                // For a checkpoint the measured position is wrapped in a point that carries the
                // current device info and precision strings.
                GEO.Point3D absPos = IstRover ? m_clRover.AktBasePosition : m_clBaseMaschine.ActualEquipmentReferencePoint;
                CL_obmenoPoint obmenoPointMeasurement = new CL_obmenoPoint(absPos);
                obmenoPointMeasurement.Attributes.DeviceInfo = m_csDeviceInfo;
                obmenoPointMeasurement.Attributes.Precision = m_csPunktGenauigkeit;
                // Both the local time and the time of the last GGA message are passed, so the
                // checkpoint records system time and GNSS time.
                checkPointDialog.SetMeassureData(obmenoPointMeasurement, System.DateTime.Now, GNSS.LastGGA().Dt);
                // Closing continues only if the user did not cancel the checkpoint dialog.
                if (!checkPointDialog.m_bCancel)
                    Check_CheckPointClosing(sender, e);
            }
            else
            {
                // Line digitising: each press adds one vertex, and the vertex count decides which
                // follow-up buttons appear.
                if (this.m_bDigiLine)
                {
                    // A new vertex clears the redo stack, so vertices undone earlier can no longer
                    // be restored.
                    pointsOfLineRedoStack.Clear();
                    AddPointToLine();
                    linePartial.AddPoint();
                    m_curNrOfPointsInLine++;
                    // From the second vertex on, Dgm1 is shown. Dgm2 is shown only while the redo
                    // stack still holds entries.
                    if (m_curNrOfPointsInLine > 1)
                        BUT_Dgm1.Visible = true;
                    if (m_curNrOfPointsInLine > 1 && pointsOfLineRedoStack.Count > 0)
                        BUT_Dgm2.Visible = true;
                    else
                        BUT_Dgm2.Visible = false;
                    // A line needs at least two vertices before it can be ended, so the select
                    // button stays hidden after the first one.
                    if (m_curNrOfPointsInLine < 2)
                        BUT_PointOrLineSelect.Visible = false;
                    else
                        BUT_PointOrLineSelect.Visible = true;
                    //Start Linienprotokoll
                    if (m_curNrOfPointsInLine == 1)
                    {
                        // On the first vertex, the point-measure button turns into a cancel button
                        // and the line protocol starts.
                        BUT_PointMeasure.Text = "Abbruch";
                        BUT_PointMeasure.Enabled = true;
                        BUT_PointMeasure.Visible = true;
                        lineSelection.Messung(true);
                    }
                    if (m_curNrOfPointsInLine == 2)
                    {
                        // After the second vertex, the select button reads "Linie enden" and the
                        // 2D/3D button gets the "Linienzug schließen" text.
                        BUT_PointOrLineSelect.Text = Tools.CL_aldenorString.DefLinesCrLf(Global.m_clResources.Translate("FRM_Navi_BUT_LineEnd", "Linie|enden"));
                        BUT_PointOrLineSelect.Visible = true;
                        BUT_2D_3D.Text = Tools.CL_aldenorString.DefLinesCrLf(Global.m_clResources.Translate("FRM_Navi_BUT_LineClose", "Linienzug|schließen"));
                    }
                    // Only from the third vertex on can the polyline be closed, so the 2D/3D
                    // button is enabled here.
                    if (m_curNrOfPointsInLine == 3)
                    {
                        EnableCustomButton(BUT_2D_3D, buttonChange.Weak);
                        BUT_2D_3D.Visible = true;
                    }
                    //Ende Linienprotokoll
                }
                else
                {
                    if (assistantActive == eAssistantActive.baugrube &&
                        baugrube.StateExcavatorPit == eStateExcavatorPit.guidanceLineStart)
                    {
                        // The guidance-line point is projected onto the selected line at the same
                        // height, then point selection is switched off.
                        var pnt = GetProjectedPointSameHeight(SelectedLine); //Line Z not projected on screen
                        baugrube.FormBaugrube.PunktHinzufuegen(pnt, true);
                        BUT_PointOrLineSelect_Click(sender, e); //Schaltet alle Punktauswahl-Buttons aus
                    }
                    else if (assistantActive == eAssistantActive.schuettlage &&
                             schuettlage.StateSchuettlage == eStateSchuettlage.measurementActive)
                    {
                        // SetPoint returns a surface model or null; on null, the handler only
                        // beeps and returns.
                        m_clgtcDGM_Schuettlage = schuettlage.SetPoint(IstRover?m_clRover.AktBasePosition: m_clBaseMaschine.ActualEquipmentReferencePoint); 
                        if (m_clgtcDGM_Schuettlage != null)
                        {
                            int dummy = -1;
                            // The Schuettlage layer is unfrozen in all views before the surface is
                            // drawn on it.
                            m_clBaseUnit.ViewStatus.FreezeLayerInAllViews(m_vdDocument1, talreLia.eDgm.Schuettlage, false);
                            m_clgtcDGM_Schuettlage.DrawAsPNetz(colorDgm[talreLia.eDgm.Schuettlage], 220, m_csLayerSchuettlage); //Resets! the DrawState of the dgm baugrube
                            DisableDgmButtons();
                            
                            // The new surface becomes the current model for the rover or the
                            // machine. For a machine, the section view is redrawn as well.
                            m_clAldenorDGM_VD_Akt = m_clgtcDGM_Schuettlage;
                            m_clBaseUnit.DGMon = true;
                            m_vdDocument1.Redraw(true);
                            m_clBaseUnit.ColorSpurInterpoliert =
                                new aldenor.GEO.aldenorTools.CL_aldenorColor(Color.FromArgb(0, 255, 0x4F));
                            if (IstRover)
                                m_clRover.AktuellesDGM = m_clAldenorDGM_VD_Akt;
                            else
                            {
                                m_clBaseUnit.AktuellesDGM = (m_clAldenorDGM_VD_Akt);
                                m_clBaseMaschine.ReDrawSchnitt(m_bDGM_On);
                            }
                            // Height interpolation at the GNSS point runs only when the working
                            // mode is neither noGnss nor hybrid. The index passed by reference
                            // starts at -1.
                            if (m_workingMode != eWorkingMode.noGnss && m_workingMode!= eWorkingMode.hybrid)
                                ((aldenor.DGM.CL_aldenorDGM)m_clgtcDGM_Schuettlage).InterpolPktHoehe(m_clGpsPoint, ref dummy);
                        }
                        MyBeeper.MessageBeep(MyBeeper.MessageBeepType.Error);
                        // The early return avoids a second beep from the shared beep at the end of
                        // the else-branch.
                        return;
                    }
                    else if (dialogCtrlActive)
                    {
                        // The measurement count comes from the dialog's period and the progress
                        // counter restarts at 0. Both counters are read elsewhere in the form
                        // while the measurement runs.
                        nrOfMeasurementsLocTabu = dialogCtrl.MeasurementPeriod;
                        actMeasurementLocTabu = 0;
                        // Only when the dialog accepts the start do the warning about not moving
                        // the bucket and the busy image appear.
                        if (dialogCtrl.MeasurementStart(panel5.Size.Height))
                        {
                            HideBigMessage(zendeNia.Warnings.eReasonForWarning.Info);
                            ShowBigMessage(
                                Tools.CL_aldenorString.DefLinesCrLf(Global.m_clResources.Translate("NaviInfo_LöffelNichtBewegen",
                                    "|Während der Messung den Löffel nicht bewegen!|")),
                                zendeNia.Warnings.eReasonForWarning.Info);
                            BUT_Messung.ImageIndex = (int)OBMENO_Util.cFahrerausbildung.eButtonImageIndex.busy;
                        }
                        // The handler returns whether or not the start succeeded, so no point is
                        // inserted.
                        return;
                    }
                    else if (dialogPanelLocTabuMeasurementAktiv)
                    {
                        // This does the same as the dialog branch above, but for the panel
                        // variant, which passes its current height as the start argument.
                        nrOfMeasurementsLocTabu = dialogPanelLocTabuMeasurement.MeasurementPeriod;
                        actMeasurementLocTabu = 0;
                        if (dialogPanelLocTabuMeasurement.MeasurementStart((int)dialogPanelLocTabuMeasurement.ActualHeight))
                        {
                            HideBigMessage(zendeNia.Warnings.eReasonForWarning.Info);
                            ShowBigMessage(
                                Tools.CL_aldenorString.DefLinesCrLf(Global.m_clResources.Translate("NaviInfo_LöffelNichtBewegen",
                                    "|Während der Messung den Löffel nicht bewegen!|")),
                                zendeNia.Warnings.eReasonForWarning.Info);
                            BUT_Messung.ImageIndex = (int)OBMENO_Util.cFahrerausbildung.eButtonImageIndex.busy;
                        }
                        return;
                    }
                    else
                    {
                        // Single-point measurement is the fallback. Each press counts one more
                        // point and shows Dgm1.
                        m_curNrOfPointsDuringPointMeasurement++;
                        BUT_Dgm1.Visible = true;
                        if (m_curNrOfPointsDuringPointMeasurement > 1)
                        {
                            // Dgm2 visibility changes only from the second point on, and it
                            // follows whether redo entries exist.
                            if (pointRedoStack.Count > 0)
                                BUT_Dgm2.Visible = true;
                            else
                                BUT_Dgm2.Visible = false;
                        }
                        // The point is inserted with the point-measurement data ID.
                        InsertPoint(IstRover ? m_clRover.AktBasePosition : m_clBaseMaschine.ActualEquipmentReferencePoint,eOBMENO_XDataID.PointMeasurement);
                    }
                }
                // This beep marks a completed line vertex or single point.
                MyBeeper.MessageBeep(MyBeeper.MessageBeepType.Error);
            }
            
        }

        /// <summary>
        /// Toggles the multi-view layout with a vertical split. When the HW_Bandit entry reads
        /// "off" or "false", it returns without changing anything.
        /// </summary>
        private void BUT_ProvokeCrash_Click(object sender, EventArgs e)
        {
            if (Global.All_Objekte_UserConfig.MiscEntries.GetValue(zendeNia.eMisc.HW_Bandit) == "off" || Global.All_Objekte_UserConfig.MiscEntries.GetValue(zendeNia.eMisc.HW_Bandit) == "false") //outdated
                return;
            SetMultiView(!m_clBaseUnit.ViewStatus.MultiViewIsOn, VectorDraw.Professional.vdPrimaries.vdLayoutSplit.SplitStyleEnum.Vertical);
        }
        #endregion
    }
}
