/*
 * Handles two toolbar buttons of the navigation form: one toggles a reference surface, either a
 * flat plane or an own DGM, and the other toggles an object-info mode for picking points and
 * lines. The plane button deactivates whichever of the two surfaces is active. Otherwise it lets
 * the user pick a stored .dg1 file or enter a height for a new plane, then draws it, marks it
 * Active in m_dgmState and hands it to the rover or base unit. The info button alternates between
 * starting a pick loop and ending it, sharing m_objectInfoActive, m_bMouseEventOff and
 * m_vdHndlPickedFigure with the rest of the form. Button text and color show the state of each
 * toggle.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Windows.Threading;
using aldenor.DGM;
using aldenor.DGM_VD;
using aldenor.GEO;
using aldenor.Tools;
using zendeNia.Global;
using talreLia;
using EvviVel;
using obmeno.PaL;
using obmeno.Plan;
using obmeno.Util;
using GalvoNix;
using OBMENO_Transformation;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdCollections;
using CustomUtil = obmeno.Util;
#endregion

namespace garviLor
{
    /// <summary>
    /// Beschreibung für FRM_Navi.
    /// </summary>
    public partial class FRM_Navi : TFRM_BandeU, jaltaVan.IHandles_Buttons
    {
        #region Methods
        /// <summary>
        /// Öffnet die Datei zum dem DGM
        /// </summary>
        private void BUT_PlaneDefine_Click(object sender, EventArgs e)
        {
            // Defaults hold when a branch does not reach them: height 0 is only replaced by the
            // height dialog, and dgmDisplay stays null unless a surface is loaded or created,
            // which skips the drawing block below.
            double height = 0;
            string filePath = string.Empty;
            CL_aldenorDGM_VDRAW dgmDisplay = null;
            CL_aldenorDGM_VDRAW planeDisplay = null;
            CL_aldenorDGM_VDRAW ownDisplay = null;
            string fileNameWOExtension = string.Empty;
            // none means no category was chosen; a picked entry whose category matches neither
            // translated label keeps none and is then loaded like an own DGM, from the EigeneDGM
            // folder.
            eSpecialDgm newDgmType = eSpecialDgm.none;
            bool newSelected = false;

            #region Findet erstmalig gesetzte Ebene oder aktive Ebene und deaktiviert
            {
                // wenn die Ebene schon aktiv ist, wird sie deaktiviert
                if (m_dgmState[eDgm.Plane] == eDgmStatus.Active)
                {
                    // nur deaktivieren, nicht aber löschen
                    m_dgmState[eDgm.Plane] = eDgmStatus.Inactive;
                    // Clearing the current surface together with DGMon switches surface processing
                    // off; the button returns to white with its generic text, so the next click
                    // runs the selection path again.
                    m_clAldenorDGM_VD_Akt = null;
                    m_activeDgm = eDgm.None;
                    BUT_Ebene.BackColor = Color.White;
                    m_clBaseUnit.DGMon = false;

                    // store previous selection for icon
                    selectedSpecialDgm[eSpecialDgm.plane] = BUT_Ebene.Text;
                    // The previous text, the name of the loaded plane, was stored just above so
                    // the file picker can preselect it on a later click.
                    BUT_Ebene.Text = Cl_Global.m_clResources.Translate("Glossar_DgmEbene", "Eigene DGM|Ebene").DefLinesCrLf();
                    // Called for both views so each follows the now cleared DGMon state.
                    m_clBaseUnit.SetVisibilityOfDgmCutSpur(eView.Lengthwise);
                    m_clBaseUnit.SetVisibilityOfDgmCutSpur(eView.Crosswise);

                    // DGM Layer auch disablen
                    m_clBaseUnit.ViewStatus.FreezeLayerInAllViews(m_vdDocument1, eDgm.OwnDgm, true);
                    // Both surface layers are frozen regardless of which one was active, so
                    // neither stays visible.
                    m_clBaseUnit.ViewStatus.FreezeLayerInAllViews(m_vdDocument1, eDgm.Plane, true);
                }
                else
                {
                    // wenn die eigene dgm schon aktiv ist, wird sie deaktiviert
                    if (m_dgmState[eDgm.OwnDgm] == eDgmStatus.Active)
                    {
                        // nur deaktivieren, nicht aber löschen
                        m_dgmState[eDgm.OwnDgm] = eDgmStatus.Inactive;
                        m_clAldenorDGM_VD_Akt = null;
                        m_activeDgm = eDgm.None;
                        BUT_Ebene.BackColor = Color.White;
                        m_clBaseUnit.DGMon = false;

                        // Stored under the own-DGM key; the picker below preselects only from the
                        // plane key.
                        selectedSpecialDgm[eSpecialDgm.ownDgm] = BUT_Ebene.Text;
                        BUT_Ebene.Text = Cl_Global.m_clResources.Translate("Glossar_DgmEbene", "Eigene DGM|Ebene").DefLinesCrLf();
                        m_clBaseUnit.SetVisibilityOfDgmCutSpur(eView.Lengthwise);
                        m_clBaseUnit.SetVisibilityOfDgmCutSpur(eView.Crosswise);

                        // DGM Layer auch disablen
                        m_clBaseUnit.ViewStatus.FreezeLayerInAllViews(m_vdDocument1, eDgm.OwnDgm, true);
                        m_clBaseUnit.ViewStatus.FreezeLayerInAllViews(m_vdDocument1, eDgm.Plane, true);
                    }
                    else
                    {
                        // Reached only when neither plane nor own DGM is active; the main DGMs are
                        // switched off before a surface is chosen.
                        DeactivateMainDgms();

                        bool dgmPreviouslySelected;

                        #region Select from existing

                        {
                            var uConfig = Cl_Global.UserConfig;
                            // Looks up current plane entities for the configured site and trade; a
                            // null or empty result skips the picker and goes straight to entering
                            // a height.
                            var existingPlanes = GalvoNix.GalvoNix_Data_Navi.GetNamesOfEntityObjects(GalvoNix.GalvoNix_Data_Navi.eEntity.Ebene,
                                                    GalvoNix.GalvoNix_Data_Navi.eStatus.Current,
                                                    uConfig.Baustelle.Name,
                                                    string.Empty,
                                                    uConfig.Gewerk.Name);

                            if (existingPlanes != null && existingPlanes.Count > 0)
                            {
                                var userConfig = Cl_Global.UserConfig;
                                bool isRover = !IstRover;
                                string planePath = Path.Combine(userConfig.Gewerk.Path, "Ebene");
                                string ownDGMPath = Path.Combine(userConfig.Gewerk.Path, "EigeneDGM");

                                // The picker lists the trade's Ebene and EigeneDGM folders under
                                // two translated categories and preselects the last stored plane
                                // name.
                                FilePickerFromEntryListboxWPF dlg = new FilePickerFromEntryListboxWPF(Cl_Global.m_clResources.Translate("Glossar_Dateiauswahl", "Dateiauswahl"),
                                                                                                      Cl_Global.m_clResources.Translate("Glossar_Ebene", "Ebene"),
                                                                                                      Cl_Global.m_clResources.Translate("SimpleLabelling_EigeneDGM", "Eigene DGM"),
                                                                                                      planePath, ownDGMPath,
                                                                                                      true, selectedSpecialDgm[eSpecialDgm.plane],
                                                                                                      string.Empty, false);

                                // Cancelling the picker ends the click, leaving the main DGMs
                                // deactivated and no surface active.
                                if (dlg.ShowDialog() == true)
                                {
                                    filePath = dlg.SelectedFile;

                                    // The category comes back as the translated label, so it is
                                    // compared against the same translations used to build the
                                    // dialog.
                                    if (dlg.SelectedCategory.Equals(Cl_Global.m_clResources.Translate("Glossar_Ebene", "Ebene")))
                                        newDgmType = eSpecialDgm.plane;
                                    else if (dlg.SelectedCategory.Equals(Cl_Global.m_clResources.Translate("SimpleLabelling_EigeneDGM", "Eigene DGM")))
                                        newDgmType = eSpecialDgm.ownDgm;

                                    BUT_Ebene.Text = filePath;

                                    dgmPreviouslySelected = true;
                                    newSelected = dlg.NewSelected;
                                }
                                else
                                    return;
                            }
                        }
                        #endregion Select from existing

                        // Empty when no plane entities exist or the picker returned no file; then
                        // a new plane is defined from a height.
                        if (filePath == string.Empty)
                        {
                            #region Enter Height

                            {
                                // The label shown in the height dialog depends on rover mode
                                // versus machine mode.
                                string whichStickOrBladeString = IstRover ? Cl_Global.m_clResources.Translate("Glossar_Stab", "Stab") : Cl_Global.m_clResources.Translate("Glossar_Stab", "Löffel");

                                using (FRM_HeightDefine dlg = new FRM_HeightDefine(whichStickOrBladeString))
                                {
                                    // While the dialog is open, the form's reference height
                                    // updates are forwarded to it through this delegate; the
                                    // handler is removed on both exits so the closed dialog stays
                                    // unsubscribed.
                                    SetActualRefZDelegate += dlg.SetActualHeight;

                                    dlg.DesktopLocation = new Point(800, 800);

                                    // Any result other than OK aborts: the button text is reset
                                    // and nothing is created.
                                    if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                                    {
                                        SetActualRefZDelegate -= dlg.SetActualHeight;
                                        dlg.Dispose();
                                        BUT_Ebene.Text = Cl_Global.m_clResources.Translate("Glossar_DgmEbene", "Eigene DGM|Ebene").DefLinesCrLf();
                                        return;
                                    }

                                    height = dlg.Height;
                                    SetActualRefZDelegate -= dlg.SetActualHeight;
                                }

                                dgmPreviouslySelected = false;
                                // The plane is built at the current GPS point with the fixed
                                // argument 1000 and the entered height.
                                planeDisplay = m_clBaseUnit.CreatePlane(m_clGpsPoint, 1000, height, m_clDgmApp);

                                // Default name example: height 12.5 formats as E_12.500_ followed
                                // by today's date as yyyy-MM-dd; cultInfo decides the decimal
                                // separator.
                                fileNameWOExtension = string.Format(cultInfo.NumberFormat, "E_{0:F3}_{1}", height, DateTime.Now.ToString("yyyy-MM-dd"));
                             
                              // The edited name is taken whatever the dialog returns.
                              using (FRM_TextDefine dlg = new FRM_TextDefine(fileNameWOExtension))
                                {
                                    dlg.ShowDialog();
                                    fileNameWOExtension = dlg.Selected;
                                }

                                // Saved as .dg1 under the trade's Ebene folder, the folder the
                                // picker lists for planes, so it can be picked on later clicks.
                                planeDisplay.FileName_Pkt = Path.Combine(Cl_Global.UserConfig.Gewerk.Path, "Ebene", fileNameWOExtension + ".dg1");
                                planeDisplay.SaveDgmToFile();

                                BUT_Ebene.Text = fileNameWOExtension;
                                newDgmType = eSpecialDgm.plane;
                                dgmDisplay = planeDisplay;
                                // m_activeDgm selects which m_dgmState entry is set to Active
                                // below.
                                m_activeDgm = eDgm.Plane;
                            }
                            #endregion Enter Height
                        }
                        else // filepath != string.Empty
                        {
                            if (filePath == string.Empty)
                            {
                                using (OBMENOMessageBoxen.ObmenoMessageBox msg = new OBMENOMessageBoxen.ObmenoMessageBox(OBMENOMessageBoxen.MsgTitle.Warning, OBMENOMessageBoxen.ButLayout.YesNo,
                                                                        Cl_Global.m_clResources.Translate("SimpleLabelling_nichtsAusgewählt", "Nichts ausgewählt!"),
                                                                        new Point(0, 0), new Size(720, 560), zendeNia.Global.Cl_Global.LanguageObmeno))
                                {
                                    msg.ShowDialog();
                                    msg.Dispose();
                                }

                                return;
                            }

                            // The picker's name is used without an extension, so .dg1 is appended;
                            // the folder follows the chosen category.
                            if (newDgmType == eSpecialDgm.plane)
                            {
                                planeDisplay = new CL_aldenorDGM_VDRAW(m_clDgmApp, m_vdDocument1);
                                planeDisplay.LoadKomplett(Path.Combine(Cl_Global.UserConfig.Gewerk.Path, "Ebene", filePath + ".dg1"), false);
                                dgmDisplay = planeDisplay;
                                m_activeDgm = eDgm.Plane;
                                m_dgmPresent[eDgm.Plane] = true;
                            }
                            else
                            {
                                ownDisplay = new CL_aldenorDGM_VDRAW(m_clDgmApp, m_vdDocument1);
                                ownDisplay.LoadKomplett(Path.Combine(Cl_Global.UserConfig.Gewerk.Path, "EigeneDGM", filePath + ".dg1"), false);
                                dgmDisplay = ownDisplay;
                                m_activeDgm = eDgm.OwnDgm;
                                m_dgmPresent[eDgm.OwnDgm] = true;
                            }
                        }

                        // dgm zeichnen, wenn es vorgewählt wurde oder falls es neu aus der DG1 File geladen wird.
                        if (dgmDisplay != null)
                        {
                            #region Calc heights

                            // Passed by reference to InterpolPktHoehe; its value is not read again
                            // afterwards.
                            int lnIndR = -1;

                            // Both kinds are drawn in the plane color with 120 as the second
                            // argument; only the target layer differs.
                            if (newDgmType == eSpecialDgm.plane)
                                dgmDisplay.DrawAsPNetz(colorDgm[eDgm.Plane], 120, m_csLayerPlane);
                            else
                                dgmDisplay.DrawAsPNetz(colorDgm[eDgm.Plane], 120, m_csLayerOwnDGM);

                            // alle sonst aktiven dgm's werden deaktiviert
                            DisableDgmButtons();
                            // Measurement buttons are reset only when point/line selection is not
                            // running, so a running selection keeps its mode.
                            if (!PointLineSelectActive) ButtonsMessenAdjust(measurementMode.None, false);

                            // das ausgewählte Dgm wird eingefärbt
                            BUT_Ebene.BackColor = Color.FromArgb(0xE2, 0x00, 0x1A);

                            // der Status der Dgms wird upgedated
                            m_dgmState[m_activeDgm] = eDgmStatus.Active;

                            // die Surfaceverarbeitung bekommt das Dgm
                            m_clAldenorDGM_VD_Akt = dgmDisplay;
                            m_clBaseUnit.DGMon = true;

                            // Clipping: Layers für DGMCutCircle erst für Main dann für SEC ändern, falls umgeschaltet neu ändern
                            m_clBaseUnit.SetVisibilityOfDgmCutSpur(eView.Lengthwise);
                            m_clBaseUnit.SetVisibilityOfDgmCutSpur(eView.Crosswise);

                            // dann an/aus
                            eDgm dgm = newDgmType == eSpecialDgm.ownDgm ? eDgm.OwnDgm : eDgm.Plane;
                            // Only the layers of the chosen surface kind are switched, using
                            // DGMon, which is true at this point.
                            m_clBaseUnit.ViewStatus.SetVisibilityOfDgmLayersInAllViews(m_vdDocument1, dgm, m_clBaseUnit.DGMon);


                            // Redraws after the layer changes so the new surface appears.
                            m_vdDocument1.Redraw(true);

                            // In rover mode the surface goes to the rover; otherwise it goes to
                            // the base unit, and the machine's section is redrawn with m_bDGM_On.
                            if (IstRover)
                            {
                                m_clRover.AktuellesDGM = m_clAldenorDGM_VD_Akt;
                            }
                            else
                            {
                                m_clBaseUnit.AktuellesDGM = m_clAldenorDGM_VD_Akt;
                                m_clBaseMaschine.ReDrawSchnitt(m_bDGM_On);
                            }
                            // +++++++++++++++ HoeheEbene aktualisieren ++++++++++++++++++++
                            if (m_workingMode != eWorkingMode.simulation && m_workingMode != eWorkingMode.hybrid && m_workingMode != eWorkingMode.joystick)
                                dgmDisplay.InterpolPktHoehe(m_clGpsPoint, ref lnIndR);


                            #endregion Calc heights
                        }
                    }
                }
            }

            #endregion Findet erstmalig gesetzte Ebene oder aktive Ebene und deaktiviert
        }

        /// <summary>
        ///  BUT_ObjectInfo_Click
        /// </summary>
        private void BUT_ObjectInfo_Click(object sender, EventArgs e)
        {
            // nur im Punkt-oder-Linie-Selectmodus erlauben
            if (PointLineSelectActive && !m_objectInfoActive)
            {
                // First state: with point/line selection running and info mode off, the already
                // picked point or line is shown through SetItem with the stored handle, without
                // entering the pick loop.
                if (m_selectedObjsType == measurementMode.Point && SelectedPoint != null)
                    SetItem(ref SelectedPoint, m_vdHndlPickedFigure);

                if (m_selectedObjsType == measurementMode.Line && SelectedLine != null)
                    SetItem(ref SelectedLine, m_vdHndlPickedFigure);
            }
            else if (m_objectInfoActive)
            {
                // deactivate
                m_clBaseUnit.ClearSelectedFigure();

                // Cancels the pending drawing command so a waiting pick ends.
                m_vdDocument1.CommandAction.Cancel1();

                m_vdHndlPickedFigure = null;
                m_vdDocument1.Redraw(true);

                // Restores the controls hidden on activation.
                LBL_Symbol_auswählen.Visible = false;
                BUT_PointOrLineSelect.Visible = true;
                BUT_2D_3D.Visible = true;

                BUT_ObjectInfo.BackColor = Color.White;

                // ACHTUNG: Punkot/Linie-Select kann nur im Standard Modus (1D oder 2D/3D?) verwendet werden, nicht aber im DGM Modus !
                EnableCustomButtons(new HashSet<string>() { BUT_LineMeasure.Name, BUT_PointMeasure.Name,
                    BUT_Ebene.Name, BUT_Assistenten.Name, BUT_Dgm1.Name, BUT_Dgm2.Name }, buttonChange.Weak);

                // Clearing this flag ends the while loop of the activating call after its current
                // pick.
                m_objectInfoActive = false;
                m_bMouseEventOff = false;
            }
            // activate
            else
            {
                // Set first because it is the loop condition below; a later click sees it and
                // takes the deactivate branch.
                m_objectInfoActive = true;

                BUT_PointOrLineSelect.Visible = false;
                BUT_2D_3D.Visible = false;

                LBL_Symbol_auswählen.Text = "Bitte Punkt/Linie auswählen";
                LBL_Symbol_auswählen.Visible = true;
                BUT_ObjectInfo.BackColor = Color.FromArgb(0xff, 0xcc, 0x00);

                // Out values of each pick; isObmenoPoint also tells, for a line, whether it is an
                // OBMENO object.
                bool isPoint = false;
                bool isObmenoPoint = false;

                // ACHTUNG: Punkot/Linie-Select kann nur im Standard Modus (1D oder 2D/3D?) verwendet werden, nicht aber im DGM Modus !
                DisableCustomButtons(new HashSet<string>() { BUT_LineMeasure.Name, BUT_PointMeasure.Name,
                    BUT_Ebene.Name, BUT_Assistenten.Name, BUT_Dgm1.Name, BUT_Dgm2.Name }, buttonChange.Weak);
                CL_obmenoPoint point = new CL_obmenoPoint();
                CL_obmenoLine line = new CL_obmenoLine();
                VectorDraw.Professional.vdObjects.vdHandle vdHndlPickedFigure = null;
                Point3D point3D = null;
                PolyLine3D polyline3D = null;
                bool tooManyPointsSelected = false;
                var plan = m_clBaseUnit.ViewStatus.CurrentLayerStates(m_eAktView);
                bool dgm1wasVisible = true;
                bool dgm2wasVisible = true;
                if (plan != null)
                {
                    // Each flag is true when the layer is missing or frozen, and both stay true
                    // when the current view has no layer states; they are handed to
                    // LayersDgmDefreeze after a pick.
                    dgm1wasVisible = plan.GetLayerOrNull("GalvoNix_DGM1") == null || plan.GetLayerOrNull("GalvoNix_DGM1").Frozen;
                    dgm2wasVisible = plan.GetLayerOrNull("GalvoNix_DGM2") == null || plan.GetLayerOrNull("GalvoNix_DGM2").Frozen;
                }
                // switch off dgm displaying for this window
                LayersDgmFreeze();
                // Repeats picks until info mode is switched off or a pick throws; each accepted
                // figure is shown with SetItem, then the next pick starts.
                while (m_objectInfoActive)
                {
                    // MauseEvents nicht auswerten
                    m_bMouseEventOff = true;

                    try
                    {
                        vdHndlPickedFigure = m_allPointsAndLines.Select_PointOrLine(m_vdDocument1, "Punkt oder Linie wählen", m_allFixAndStakeOutPoints, out point, out line, out isObmenoPoint, out isPoint, out point3D, out polyline3D, out tooManyPointsSelected);

                        // A null handle starts another pick; m_bMouseEventOff stays true and
                        // LayersDgmDefreeze is not called in between.
                        if (vdHndlPickedFigure == null)
                        {
                            continue;
                        }
                        else
                        {
                            // Do not allow to select the pilot or machine layer
                            string layeName = ((vdFigure)m_vdDocument1.FindFromHandle(vdHndlPickedFigure, typeof(vdFigure))).Layer.Name;

                            // Figures on the pilot and machine layers are rejected and a new pick
                            // starts.
                            if (layeName.Equals("GalvoNix_1") || layeName.Equals("OBMENO-Maschine"))
                            {
                                vdHndlPickedFigure = null;
                                continue;
                            }
                        }
                    }
                    catch
                    {
                        //Abbruch von Zeigerfunktion
                        m_vdHndlPickedFigure = null;

                        // A pick that throws is treated as cancellation: UI, flags and DGM layers
                        // are restored as in the deactivate branch, and the method returns.
                        m_vdDocument1.Redraw(true);

                        LBL_Symbol_auswählen.Visible = false;
                        BUT_PointOrLineSelect.Visible = true;
                        BUT_2D_3D.Visible = true;

                        BUT_ObjectInfo.BackColor = Color.White;
                        // Punkot/Linie-Select kann nur im Standard Modus (1D oder 2D/3D?) verwendet werden, nicht aber im DGM Modus !
                        EnableCustomButtons(new HashSet<string>() { BUT_LineMeasure.Name, BUT_PointMeasure.Name,
                            BUT_Ebene.Name, BUT_Assistenten.Name, BUT_Dgm1.Name, BUT_Dgm2.Name }, buttonChange.Weak);

                        m_objectInfoActive = false;
                        m_bMouseEventOff = false;
                        LayersDgmDefreeze(dgm1wasVisible, dgm2wasVisible);
                        return;
                    }

                    // MauseEvents wieder auswerten
                    m_bMouseEventOff = false;
                    // LayersDgmDefreeze runs after every accepted pick, with the flags recorded
                    // before the loop.
                    LayersDgmDefreeze(dgm1wasVisible, dgm2wasVisible);

                    if (vdHndlPickedFigure != null)
                    {
                        if (isPoint)
                        {
                            // OBMENO points carry their own data and go to SetItem as they are.
                            if (isObmenoPoint)
                                SetItem(ref point, vdHndlPickedFigure);
                            else
                            {
                                // A point that is not a OBMENO point is wrapped in a new point
                                // object carrying the picked coordinates and a marker description.
                                point = new CL_obmenoPoint();
                                point.obmenoPoint = point3D;

                                vdFigure vdPickedFigure = (vdFigure)m_vdDocument1.FindFromHandle(vdHndlPickedFigure, typeof(vdFigure));

                                point.Attributes.Description = "no OBMENO PaL";

                                SetItem(ref point, vdHndlPickedFigure);
                            }
                        }
                        else
                        {
                            // Non-OBMENO lines get a new wrapper holding the picked polyline, the
                            // figure's layer name (empty if the handle resolves to no figure) and
                            // the marker description; OBMENO lines are passed on unchanged.
                            if (!isObmenoPoint)
                            {
                                line = new CL_obmenoLine();
                                line.Polyline = polyline3D;

                                vdFigure vdPickedFigure = (vdFigure)m_vdDocument1.FindFromHandle(vdHndlPickedFigure, typeof(vdFigure));
                                String layerName = vdPickedFigure != null ? vdPickedFigure.Layer.Name : string.Empty;
                                line.Attributes.Layername = layerName;
                                line.Attributes.Description = "no OBMENO PaL";
                            }

                            SetItem(ref line, vdHndlPickedFigure);
                        }
                    }
                }
            }
        }

        #endregion Methods
    }
}
