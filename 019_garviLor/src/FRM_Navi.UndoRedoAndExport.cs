/*
 * Handles several jobs for the navigation form: undo and redo of measured points and line
 * vertices, switching shared buttons between their normal handlers and undo/redo or temporary-line
 * handlers, text for inclination and bucket reference points, DXF export, the measurement-sheet
 * PDF, loading extra surface models, restoring a line left unfinished by the previous session, and
 * opening the height-measurement side panel. Undo and redo use paired stacks. Undo pops a point or
 * vertex from the undo stack and pushes it onto the redo stack, and redo does the reverse. The
 * visibility of BUT_Dgm1 and BUT_Dgm2 follows whether each stack still holds entries. ChangeButton
 * has to rewire the click events before UndoClicked or RedoClicked can run, and UnchangeButton
 * restores the original handlers. Export and sheet generation remove the base vectors and set
 * m_bUpdating while they change the document, then redraw.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Drawing;

using System.Windows.Controls;

using VectorDraw.Geometry;
using VectorDraw.Actions;

using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Render;

using talreLia;

using VectorDraw.Professional.ActionUtilities;

using VectorDraw.Professional.Constants;


using GalvoNix;

using zendeNia;
using Global = zendeNia.Global;

using Tools = aldenor.Tools;

namespace garviLor
{
    public partial class FRM_Navi : garviLor.TFRM_BandeU, jaltaVan.IHandles_Buttons
    {
        #region OBMENO-M
        #region Undo / Redo / Change / UnchangeButton
        /// <summary>
        /// Undoes the most recent step for the current measurement mode. Stack.Pop throws on an
        /// empty stack, so this handler relies on BUT_Dgm1 being hidden once the undo stack for the
        /// active mode is empty, which the checks below keep in place. In modes other than Point,
        /// Line and LineStay, only the button visibility changes.
        /// </summary>
        private void UndoClicked(Object sender, EventArgs e)
        {
            // Shown first and hidden again further down if the undo stack has emptied, so the
            // final state depends only on the stack count.
            BUT_Dgm1.Visible = true;
            if (m_MeasurementMode == measurementMode.Point)
            {
                // The popped point goes onto the redo stack before it is deleted, so RedoClicked
                // can redraw it later from the same PointInfo, including its symbol path.
                PointInfo pointToCancel = pointUndoStack.Pop();
                pointRedoStack.Push(pointToCancel);

                BUT_Dgm2.Visible = true;

                DeletePoint(pointToCancel);

                // After the last point has been undone nothing is left to undo, so the undo button
                // is hidden while redo stays available.
                if (pointUndoStack.Count == 0)
                {
                    BUT_Dgm1.Visible = false;
                }
                if (pointRedoStack.Count > 0)
                {
                    BUT_Dgm2.Visible = true;
                }
            }
            else if (m_MeasurementMode == measurementMode.Line || m_MeasurementMode == measurementMode.LineStay)
            {
                // Line modes undo one vertex at a time. The vertex comes off the local undo stack
                // and is also removed from the line manager, so the two stay the same length.
                aldenor.GEO.Point3D pointOfLineToCancel = pointsOfLineUndoStack.Pop();
                pointsOfLineRedoStack.Push(pointOfLineToCancel);
                m_obmenoLineManager.RemoveLastPointOfLine();

                BUT_Dgm2.Visible = true;

                // If vertices remain, the new top of the stack becomes the line's last point and
                // the counter drops by one. Example: going from 3 vertices to 2 keeps the end-line
                // button, because 2 is not below 2, but hides the close button, because 2 is below
                // 3.
                if (pointsOfLineUndoStack.Count > 0)
                {
                     m_clLastPointOfLine = pointsOfLineUndoStack.Peek();

                    m_curNrOfPointsInLine--;
                    if (m_curNrOfPointsInLine < 2)
                    {
                        // Linie kann nicht beendet werden
                        BUT_PointOrLineSelect.Visible = false;
                    }
                    if (m_curNrOfPointsInLine < 3)
                    {
                        // Linie kann nicht ge-closed werden
                        BUT_2D_3D.Visible = false;
                    }
                }
                else
                {
                    //Linie wird abgebrochen
                    // Rubberbands zurücksetzen
                    ClearRubberBand();

                    BUT_2D_3D.Text = Global.Cl_Global.m_clResources.Translate("FRM_Navi_BUT_2D3D", "2D/3D");

                    DisableCustomButton(BUT_2D_3D, buttonChange.Weak);

                    BUT_2D_3D.Visible = false;

                    m_bDigiLine = false;

                    m_obmenoLineManager.CancelLine();

                    // draw new
                    m_vdDocument1.Redraw(true);
                    // The measured points are dropped and drawn again so the display no longer
                    // shows the cancelled line, using the same application name and layer
                    // arguments as RedoClicked.
                    m_allPointsAndLines.Lines.DropAllMeasuredPoints(m_vdDocument1);
                    m_allPointsAndLines.Lines.DrawAllMeasuredPoints(m_vdDocument1, GalvoNix.CL_GalvoNix_Global.m_csApplicationName, "PointsAndLines");

                    // The counter and both vertex stacks are reset, so a new line starts from zero
                    // with no stale redo entries.
                    m_curNrOfPointsInLine = 0;

                    pointsOfLineRedoStack.Clear();
                    pointsOfLineUndoStack.Clear();

                    DisableCustomButton(BUT_Messung, buttonChange.Weak);

                    // Only Dgm1 and Dgm2 are hidden here. BUT_Messung has been made weakly
                    // disabled but stays on screen.
                    MakeDisappearCustomButtons(new HashSet<string>() { // `BUT_Messung` shouldn't change
                        BUT_Dgm1.Name, BUT_Dgm2.Name // disappear
                    });
                    // The early return skips the visibility checks below, because both undo/redo
                    // buttons have already been hidden for the cancelled line.
                    return;
                }

                if (pointsOfLineUndoStack.Count == 0)
                {
                    BUT_Dgm1.Visible = false;
                }
                if (pointsOfLineRedoStack.Count > 0)
                {
                    BUT_Dgm2.Visible = true;
                }
            }

        }

        /// <summary>
        /// Reverses UndoClicked. It pops from the redo stack of the active mode and pushes the
        /// entry back onto the matching undo stack. It relies on BUT_Dgm2 being hidden once that
        /// redo stack is empty, since Pop on an empty stack throws.
        /// </summary>
        private void RedoClicked(Object sender, EventArgs e)
        {
            BUT_Dgm2.Visible = true;
            if (m_MeasurementMode == measurementMode.Point)
            {
                PointInfo pointToRepeat = pointRedoStack.Pop();
                // The point is drawn, added and saved again with its stored symbol path, so a
                // redone point looks the same as it did before the undo.
                m_allPointsAndLines.DrawAddAndSave(pointToRepeat.point, m_vdDocument1, pointToRepeat.symbolPath, GalvoNix.CL_GalvoNix_Global.m_csApplicationName, "PointsAndLines");
                pointUndoStack.Push(pointToRepeat);
                BUT_Dgm1.Visible = true;
                if (pointRedoStack.Count == 0)
                {
                    BUT_Dgm2.Visible = false;
                }
                if (pointUndoStack.Count > 0)
                {
                    BUT_Dgm1.Visible = true;
                }
            }
            else if (m_MeasurementMode == measurementMode.Line || m_MeasurementMode == measurementMode.LineStay)
            {
                // The vertex is re-added through the line manager, whose return value becomes the
                // new last point. linePartial.AddPoint keeps the partial-line record in step with
                // the vertices on screen.
                aldenor.GEO.Point3D pointOfLineToRepeat = pointsOfLineRedoStack.Pop();
                m_clLastPointOfLine = m_obmenoLineManager.AddPointToLine(pointOfLineToRepeat, true, GalvoNix.CL_GalvoNix_Global.m_clPointSymbols.DefaultSymbol, m_csPunktGenauigkeit, m_csDeviceInfo, GalvoNix.CL_GalvoNix_Global.m_csApplicationName, "PointsAndLines");

                linePartial.AddPoint();
                pointsOfLineUndoStack.Push(pointOfLineToRepeat);
                // The counter goes up by one and sets the same limits UndoClicked uses. Example:
                // going from 2 to 3 vertices shows the close button, and from 1 to 2 shows the
                // end-line button.
                m_curNrOfPointsInLine++;

                if (m_curNrOfPointsInLine > 1)
                {   // Linie kann beendet werden
                    BUT_PointOrLineSelect.Visible = true;
                }
                if (m_curNrOfPointsInLine > 2)
                {   // Linie kann geschlossen werden
                    BUT_2D_3D.Visible = true;
                }
                if (pointsOfLineRedoStack.Count == 0)
                {
                    BUT_Dgm2.Visible = false;
                }
                if (pointsOfLineUndoStack.Count > 0)
                {
                    BUT_Dgm1.Visible = true;
                }
            }

        }

        /// <summary>
        /// Switches a Dgm button from its model handler to undo or redo. The old handler is removed
        /// before the new one is added, and the mode dictionary is updated. A second call while the
        /// button is already in undo or redo mode does nothing, so UndoClicked or RedoClicked is
        /// never subscribed twice.
        /// </summary>
        private void ChangeButton(Util.CustomButton but, Misc.eButDescr what)
        {
            if (but.Name == "BUT_Dgm1" && m_dgmButtonMode[eDgm.Dgm1] == dgmButtonMode.dgm)
            {   // N.B. But 1 ist immer pos!!!
                Misc.ButUndoRedo.ChangeCustomButton(but, Misc.eButDescr.undo, imageList9);
                // Removing with a newly created EventHandler still works because delegates compare
                // equal when their target and method match.
                BUT_Dgm1.Click -= new EventHandler(this.BUT_Dgm1_Click);
                BUT_Dgm1.Click += new EventHandler(this.UndoClicked);
                m_dgmButtonMode[eDgm.Dgm1] = dgmButtonMode.undo;
            }
            else if (m_dgmButtonMode[eDgm.Dgm2] == dgmButtonMode.dgm)
            {   // N.B. But 2 ist immer pos!!!
                Misc.ButUndoRedo.ChangeCustomButton(but, Misc.eButDescr.redo, imageList9);
                BUT_Dgm2.Click -= new EventHandler(this.BUT_Dgm2_Click);
                BUT_Dgm2.Click += new EventHandler(this.RedoClicked);
                m_dgmButtonMode[eDgm.Dgm2] = dgmButtonMode.redo;
            }
        }
        /// <summary>
        /// Restores a Dgm button to its model handler and sets its mode back to dgm. The visual
        /// reset runs on every call, but the events are only rewired when the stored mode shows the
        /// button was switched.
        /// </summary>
        private void UnchangeButton(Util.CustomButton but)
        {
            Misc.ButUndoRedo.UnchangeCustomButton(but);
            if (but.Name == "BUT_Dgm1" && m_dgmButtonMode[eDgm.Dgm1] == dgmButtonMode.undo)
            {   // N.B. But 1 ist immer pos!!!
                BUT_Dgm1.Click += new EventHandler(this.BUT_Dgm1_Click);
                BUT_Dgm1.Click -= new EventHandler(this.UndoClicked);
                m_dgmButtonMode[eDgm.Dgm1] = dgmButtonMode.dgm;
            }
            else if (m_dgmButtonMode[eDgm.Dgm2] == dgmButtonMode.redo)
            {   // N.B. But 2 ist immer pos!!!
                BUT_Dgm2.Click += new EventHandler(this.BUT_Dgm2_Click);
                BUT_Dgm2.Click -= new EventHandler(this.RedoClicked);
                m_dgmButtonMode[eDgm.Dgm2] = dgmButtonMode.dgm;
            }
        }

        /// <summary>
        /// Switches BUT_Layer between the layer dialog and recording a temporary line. The early
        /// return when the mode is unchanged keeps each handler subscribed at most once.
        /// </summary>
        private void ChangeLayerButton(eLayerButtonMode mode)
        {
            if (mode == m_layerButtonMode) return;

            if (mode == eLayerButtonMode.layer)
            {
                BUT_Layer.Click -= new EventHandler(this.TempLine_Click);
                BUT_Layer.Click += new EventHandler(this.BUT_Layer_Click);

                m_layerButtonMode = eLayerButtonMode.layer;

                BUT_Layer.Text = "Layer";
                BUT_Layer.Font = new Font("Microsoft Sans Serif", 14.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));

                // In layer mode the button is usable only for the Expert role. Every other role
                // sees it strongly disabled.
                if (Global.Cl_Global.User.UserRole != zendeNia.eUserRole.Expert) DisableCustomButton(BUT_Layer, FRM_Navi.buttonChange.Strong);
                else EnableCustomButton(BUT_Layer, FRM_Navi.buttonChange.Strong);
            }
            else
            {
                BUT_Layer.Click -= new EventHandler(this.BUT_Layer_Click);
                BUT_Layer.Click += new EventHandler(this.TempLine_Click);

                m_layerButtonMode = eLayerButtonMode.tempLine;

                // The label and font size depend on whether a temporary line already exists. The
                // longer two-line label uses a smaller font, and temp-line mode is always enabled.
                if (tempLinePresent)
                {
                    BUT_Layer.Text = "Neue Hilfslinie\naufnehmen";
                    BUT_Layer.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                }
                else
                {
                    BUT_Layer.Text = "Hilfslinie\naufnehmen";
                    BUT_Layer.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                }

                EnableCustomButton(BUT_Layer, FRM_Navi.buttonChange.Strong);
            }


        }

        #endregion Undo / Redo / Change / UnchangeButton

        #region Nonsense


        //Funktionen zur anzeigen der Baggerinformationen
        private string GetNeigungText( double value, unit_inclination inclinationUnit, eLöffelMerkmal attr )
        {
            // A NaN sensor value produces a fixed placeholder text instead of a number.
            if (double.IsNaN(value)) return "n.def.";

            // Only the swing attribute is shifted by schwenkZeroAngleOffset. Every other attribute
            // uses the raw value.
            double angle = ( attr == eLöffelMerkmal.schwenken ? value - schwenkZeroAngleOffset : value );

			// Folds the angle toward the range -90 to 90. Examples: 120 becomes -60, -150 becomes
			// 30, and 300 becomes -60 through the 270 check. Exactly 90 or 270 is not folded.
			if (angle > 90 && angle < 270)
                angle -= 180;

            if (angle > -270 && angle < -90)
                angle += 180;

			if (angle>270)
				angle -= 360;
			if (angle<-270)
				angle += 360;
            
            // When a swing sensor is configured with clockwise orientation, the sign is flipped
            // for every attribute, not only for swing.
            if (m_LöffelConfig != null && m_LöffelConfig.Sensors.SchwenkSensor != null)
                angle = m_LöffelConfig.Sensors.SchwenkSensor.OrientationClockwise ? angle * (-1) : angle;


            switch (inclinationUnit)
            {
                case unit_inclination.degree:
                    return string.Format(cultInfo.NumberFormat, " {0:F1} °", angle);
                case unit_inclination.percent:
                    // Percent is |100·tan(angle)|. Example: 30° gives 57.7 %, and 45° gives 100.0
                    // %.
                    return string.Format(cultInfo.NumberFormat, " {0:F1} %", Math.Abs(100 * Math.Tan(Math.PI * angle / 180f)));
                case unit_inclination.unitFraction:
                    // A ratio of 1 : |1/tan(angle)|, for example 45° gives 1 : 1.0. At zero the
                    // tangent is 0 and the reciprocal would be infinite, so a fixed ratio text is
                    // returned instead.
                    if (angle == 0)
                        return " 1:1000";
                    else
                        return string.Format(cultInfo.NumberFormat, " 1 : {0:F1}", Math.Abs(1 / (Math.Tan(Math.PI * angle / 180f))));
            }

            // Reached only for a unit value that none of the cases handle.
            return string.Empty;
        }

        //Funktionen zur anzeigen der Baggerinformationen
        private string GetLöffelspitzenText(eEquipmentReference refPointPosition, char shortOrLong)
        {
            // 'l' gives the full translated side name for the measurement table. Any other
            // character gives the two-letter short code. Unknown positions fall back to Right in
            // both forms.
            string rv = string.Empty;

            // Erzeugung eines langen Textes für die Messdaten-Tabelle mit voller Übersetzung
            if (shortOrLong == 'l')
            {
                switch (refPointPosition)
                {
                    case eEquipmentReference.Right:
                        rv = Global.Cl_Global.m_clResources.Translate("FRM_Navi_TXT_Right", "Rechts");
                        break;
                    case eEquipmentReference.Left:
                        rv = Global.Cl_Global.m_clResources.Translate("FRM_Navi_TXT_Left", "Links");
                        break;
                    case eEquipmentReference.Middle:
                        rv = Global.Cl_Global.m_clResources.Translate("FRM_Navi_TXT_Center", "Mitte");
                        break;
                    case eEquipmentReference.Auto:
                        rv = Global.Cl_Global.m_clResources.Translate("FRM_Navi_TXT_Auto", "Auto");
                        break;
                    default:
                        rv = Global.Cl_Global.m_clResources.Translate("FRM_Navi_TXT_Right", "Rechts");
                        break;

                }
            }
            else
            { // Erzeugung eines kurzen Textes für das In-App Menü Mit abgekürztem Kennwort 
                switch (refPointPosition)
                {
                    case eEquipmentReference.Right:
                        rv = "LR";
                        break;
                    case eEquipmentReference.Left:
                        rv = "LL";
                        break;
                    case eEquipmentReference.Middle:
                        rv = "LM";
                        break;
                    case eEquipmentReference.Auto:
                        rv = "LA";
                        break;
                    default:
                        rv = "LR";
                        break;
                }
            }
            return rv;
        }

        private void DxfExport()
        {
            // The default file name is the drawing's base name, an underscore, the local time in
            // yyyyMMdd_HHmmss form, and the drawing's original extension.
            string dateiName = string.Format(cultInfo.NumberFormat, "{0}_{1}{2}", Path.GetFileNameWithoutExtension(m_csDrawing), string.Format(cultInfo.NumberFormat, "{0:yyyyMMdd_HHmmss}", DateTime.Now), Path.GetExtension(m_csDrawing));
            string defaultPath = Path.Combine( Global.Cl_Global.UserConfig.Gewerk.Path, "Dxf");

            // The Dxf folder under the trade path is created if needed, so the transfer dialog
            // always opens on an existing directory.
            if (!Directory.Exists(defaultPath))
            {
                Directory.CreateDirectory(defaultPath);
            }

            string filePath = Path.Combine(defaultPath, dateiName);
            string saveAs = string.Empty;
            string path = null;

            // m_bUpdating stays set for the whole export. It is cleared on all three exit paths:
            // cancel, missing folder and normal completion.
            m_bUpdating = true;
            // The base vectors and the measured points are taken out of the document before saving
            // so they are not written to the file. Every exit path draws them back.
            m_clBaseUnit.DeleteMe();       // Basisvektoren nicht exportieren

            m_allPointsAndLines.Lines.DropAllMeasuredPoints(m_vdDocument1);

            using (DalteDex.Transfer frmLocal = new DalteDex.Transfer("Export", DalteDex.DriveType.normal, dateiName, defaultPath))
            {
                // When the dialog is cancelled, the removed items are restored and the method
                // returns without writing anything.
                if (frmLocal.ShowDialog() != DialogResult.OK)
                {
                    frmLocal.Dispose();
                    m_clBaseUnit.Draw(false, m_eAktView, m_dRotation, true);
                    m_allPointsAndLines.Lines.DrawAllMeasuredPoints(m_vdDocument1, "OBMENO-Navi", "Control Points");
                    m_vdDocument1.Redraw(true);
                    m_bUpdating = false;
                    return;
                }
                path = frmLocal.FilePath;
                saveAs = frmLocal.SaveAs;
                frmLocal.Dispose();
            }

            // The chosen path must be an existing directory. An empty save name falls back to the
            // generated name with the drawing's extension. A typed name gets .dxf appended unless
            // it already ends that way.
            if (Directory.Exists(path))
            {
                if (saveAs.Equals(string.Empty))
                {
                    saveAs = dateiName;
                }
                else
                {
                    if(!saveAs.EndsWith(".dxf")) saveAs += ".dxf";
                }

                filePath = Path.Combine(path, saveAs);
            }
            else
            {
                // If the target folder does not exist, a message shows the path, the view is
                // restored and the export stops.
                using (OBMENOMessageBoxen.ObmenoMessageBox frmLocal = new OBMENOMessageBoxen.ObmenoMessageBox(OBMENOMessageBoxen.MsgTitle.Information, OBMENOMessageBoxen.ButLayout.OK, "\r\n\r\nKatalog " + path + " existiert nicht!\r\nExport fehlgeschlagen!", new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560), Global.Cl_Global.LanguageObmeno))
                {
                    frmLocal.ShowDialog();
                    frmLocal.Dispose();
                }
                m_clBaseUnit.Draw(false, m_eAktView, m_dRotation, true);
                m_allPointsAndLines.Lines.DrawAllMeasuredPoints(m_vdDocument1, "OBMENO-Navi", "Control Points");
                m_vdDocument1.Redraw(true);
                m_bUpdating = false;
                return;
            }

            // The success text, including the storage path, is built before saving. A false return
            // or an exception then replaces it with a failure text.
            string Aktion = Tools.CL_aldenorString.DefLinesCrLf(
                string.Format(cultInfo.NumberFormat,Global.Cl_Global.m_clResources.Translate("INFO_ActionErfolgreichAbgeschlossen", "{0} erfolgreich abgeschlossen."), "Export")) + Environment.NewLine +
     Global.Cl_Global.m_clResources.Translate("Glossar_Ablagepfad", "Ablagepfad") + ": " + filePath;

            try
            {
                // SaveAs returning false gives a failure text without a system message. An
                // exception adds the exception's message to the text.
                if (!m_vdDocument1.SaveAs(filePath))
                {
                    Aktion = Tools.CL_aldenorString.DefLinesCrLf(string.Format(cultInfo.NumberFormat, Global.Cl_Global.m_clResources.Translate("ERR_AktionFehlgeschlagen", "{0} fehlgeschlagen"), "Export"));
                }
            }

            catch (Exception ex)
            {
                Aktion = Tools.CL_aldenorString.DefLinesCrLf(
                    string.Format(cultInfo.NumberFormat,Global.Cl_Global.m_clResources.Translate("ERR_AktionFehlgeschlagen", "{0} fehlgeschlagen"), "Export")) + Environment.NewLine +
     Global.Cl_Global.m_clResources.Translate("Glossar_Systemmeldung", "Systemmeldung") + ": " + ex.Message;
            }

            using (OBMENOMessageBoxen.ObmenoMessageBox frmLocal = new OBMENOMessageBoxen.ObmenoMessageBox(OBMENOMessageBoxen.MsgTitle.Information, OBMENOMessageBoxen.ButLayout.OK, Aktion, new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560), Global.Cl_Global.LanguageObmeno))
            {
                frmLocal.ShowDialog();
                frmLocal.Dispose();
            }

            // Here the measured points are redrawn with "OBMENO-Navi"/"Control Points" rather
            // than the application name and "PointsAndLines" used elsewhere.
            m_clBaseUnit.Draw(false, m_eAktView, m_dRotation, true);
            m_allPointsAndLines.Lines.DrawAllMeasuredPoints(m_vdDocument1, "OBMENO-Navi", "Control Points");
            m_vdDocument1.Redraw(true);

            m_bUpdating = false;
            

            

        }

        /// <summary>
        /// Produces the measurement sheet while a splash screen is shown. If the splash service
        /// cannot start or stop, this is only logged and the PDF is still created.
        /// </summary>
        private void AufmassBlatt()
        {
            m_bUpdating = true;

            //Festlegen der Splashscreen - Startposition   Location.X + Size.Width / 2, Location.Y + Size.Height / 2
            Point position = new Point(Location.X + Size.Width / 2, Location.Y + Size.Height / 2);

            if (!SplashScreenClientLib.SplashScreenClient.Start(position))
                obmeno.Util.Logger.writeToLogFile("*** SplashScreenService not available! ***");

            // Only the base vectors are removed for the sheet. Unlike DxfExport, the measured
            // points stay in the document.
            m_clBaseUnit.DeleteMe();       // Basisvektoren nicht exportieren

            CreatePDF_Aufmassblatt(true);

            // The base vectors are redrawn with the current view and rotation before the splash
            // screen is stopped.
            m_clBaseUnit.Draw(false, m_eAktView, m_dRotation, true);
            m_vdDocument1.Redraw(true);
            m_bUpdating = false;

            if (!SplashScreenClientLib.SplashScreenClient.Stop())
                obmeno.Util.Logger.writeToLogFile("*** SplashScreenService not available! ***");

            


        }

        /// <summary>
        /// Loads every file in the own-models folder whose name contains "Baugrube". The match is
        /// case-sensitive. Each match becomes its own model, drawn in the OwnDgm colour and named
        /// after the file without its extension.
        /// </summary>
        private void CheckAndLoadBaugrubenDgms(aldenor.DGM.CL_aldenorDGM_App m_clDgmApp, vdDocument vdDoc)
        {
            string eigeneDgmDir = Path.Combine(Global.Cl_Global.UserConfig.Gewerk.Path, "EigeneDGM");

            if (Directory.Exists(eigeneDgmDir))
            {
                string dgmName = string.Empty;

                foreach (String datei in Directory.GetFiles(eigeneDgmDir))
                {
                    if (Path.GetFileName(datei).Contains("Baugrube"))
                    {
                        dgmName = Path.GetFileNameWithoutExtension(datei);

                        aldenor.DGM_VD.CL_aldenorDGM_VDRAW dgm = new aldenor.DGM_VD.CL_aldenorDGM_VDRAW(m_clDgmApp, vdDoc);

                        ((aldenor.DGM.CL_aldenorDGM)dgm).LoadKomplett(datei, false);
                        dgm.DrawAsPNetz(colorDgm[eDgm.OwnDgm], 120, dgmName);

                        // The flag is set when at least one matching file is loaded. If the folder
                        // is missing or has no match, the flag is left as it was.
                        m_dgmPresent[eDgm.Baugrube] = true;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds a line left unfinished in the previous session from IncompleteLine.xml in the
        /// current trade folder, then puts the form into line-measurement mode. If the file does
        /// not exist, nothing changes.
        /// </summary>
        void CheckIncompleteLineFromLastSession()
        {
            if (zendeNia.IncompleteLine.Exists(Path.Combine(m_currGewerk.Path, "IncompleteLine.xml")))
            {
                zendeNia.IncompleteLine incompleteLine = new zendeNia.IncompleteLine(Path.Combine(m_currGewerk.Path, "IncompleteLine.xml"));

                obmeno.PaL.CL_obmenoLine incLine = incompleteLine.Line;

                // The line restarts with the symbol found by the saved line's attribute code, so
                // the restored vertices keep their original line style.
                m_obmenoLineManager.StartLine(m_vdDocument1, GalvoNix.CL_GalvoNix_Global.m_clLineSymbols.GetItem(incLine.Attributes.Code));

                // The redo stack is cleared and the counter reset before the stored vertices are
                // replayed, so the count ends equal to the number of saved vertices.
                pointsOfLineRedoStack.Clear();
                m_curNrOfPointsInLine = 0;

                // Each saved vertex is added again in stored order. The rubber band is drawn once,
                // after the first vertex, starting from the rover position or from the machine's
                // equipment reference point.
                foreach (aldenor.GEO.Point3D pOfLine in incLine.Polyline)
                {
                    AddPointToLine(pOfLine);
                    m_curNrOfPointsInLine++;

                    // Rubberband werden erzeugt
                    aldenor.GEO.Point3D ActRubberStart = IstRover ? m_clRover.AktBasePosition : m_clBaseMaschine.ActualEquipmentReferencePoint;
                    if (m_curNrOfPointsInLine == 1)
                        DrawRubberband(ActRubberStart.X, ActRubberStart.Y, ActRubberStart.Z);
                }

                // The file is deleted after it has been read, so the same line is not offered
                // again at the next start.
                incompleteLine.Delete();

                // The Dgm buttons are switched to undo/redo and then hidden. Undo becomes visible
                // again further down.
                ChangeButton(BUT_Dgm1, Misc.eButDescr.undo);
                ChangeButton(BUT_Dgm2, Misc.eButDescr.redo);

                MakeDisappearCustomButtons(new HashSet<string>
            {
                BUT_Dgm1.Name, BUT_Dgm2.Name
            });

                BUT_DistanceDefine.Enabled = false;
                BUT_DistanceDefine.BackColor = Color.LightGray;
                BUT_DistanceDefine.ForeColor = Color.White;



                ButtonsMessenAdjust(measurementMode.Line, false);

                MakeDisappearCustomButtons(new HashSet<string>
            {
                BUT_DistanceDefine.Name, BUT_ExportPlan.Name, BUT_Assistenten.Name
            });
                // Cancelling through the next-step mechanism calls PointsLineViewNeutral to leave
                // the restored line mode.
                PerformNextDelegateCancel += new jaltaVan.DelegatePerformNext(this.PointsLineViewNeutral);

                m_MeasurementMode = measurementMode.Line;

                // Just because of safety, we prevent motion during blade measurements
                DisableCustomButtons(new HashSet<string>() {
                    BUT_ChangeSide.Name, BUT_ObjectInfo.Name, BUT_Ebene.Name
                }, buttonChange.Strong);

                BUT_LineMeasure.BackColor = System.Drawing.Color.FromArgb(255, 204, 0);
                m_bDigiLine = true;

                BUT_PointOrLineSelect.Enabled = true;

                BUT_Messung.Visible = true;

                // here we disable Materialien and Loeffel buttons becuase it's better not to spoil measurement consistency when
                // we save new Materialien and/or Loeffel during measurement!!!
                BUT_Loeffel.Enabled = false;
                BUT_Gewerk.Enabled = false;

                EnableCustomButton(BUT_Messung, buttonChange.Strong);
                BUT_Messung.ImageIndex = 0;
                BUT_Messung.BringToFront();
                // linePartial now holds the loaded IncompleteLine, so later redo steps add to the
                // same partial record.
                linePartial = incompleteLine;

                BUT_Dgm1.Visible = true;

                // The same limits as undo and redo apply: at least 2 vertices to end the line and
                // at least 3 to close it. Example: a restored line with 2 vertices gets the end
                // label but the close button stays hidden.
                if (!(m_curNrOfPointsInLine < 2))
                {   // Linie kann beendet werden
                    BUT_PointOrLineSelect.Text = Tools.CL_aldenorString.DefLinesCrLf(Global.Cl_Global.m_clResources.Translate("FRM_Navi_BUT_LineEnd", "Linie|enden"));
                    BUT_2D_3D.Text = Tools.CL_aldenorString.DefLinesCrLf(Global.Cl_Global.m_clResources.Translate("FRM_Navi_BUT_LineClose", "Linienzug|schließen"));
                }
                if (!(m_curNrOfPointsInLine < 3))
                {   // Linie kann geschlossen werden
                    EnableCustomButton(BUT_2D_3D, FRM_Navi.buttonChange.Weak);
                    BUT_2D_3D.Visible = true;
                }

                // Switches to top view before telling the user the line must be continued or
                // ended.
                ChangeToView(eView.Top, 0, false);

                using (OBMENOMessageBoxen.ObmenoMessageBox frmLocal = new OBMENOMessageBoxen.ObmenoMessageBox(OBMENOMessageBoxen.MsgTitle.Information, OBMENOMessageBoxen.ButLayout.OK,
                  Tools.CL_aldenorString.DefLinesCrLf(Global.Cl_Global.m_clResources.Translate("FRM_Navi_LineDefLastSession", "Linienaufnahme aus letzter Session|wurde nicht ordnungsgemäß beendet!|Bitte fortführen oder beenden.")), new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560), Global.Cl_Global.LanguageObmeno))
                {
                    if (frmLocal.ShowDialog() == DialogResult.OK)
                    {
                        frmLocal.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Opens the height-measurement side panel only when none exists, so repeated calls while
        /// it is open do nothing. A NaN height or an empty text leaves the panel's defaults in
        /// place.
        /// </summary>
        private void Sidebar_Hoehenabnahme(string textForBox1, bool heightPredefined, double height)
        {
            #region DialogPanelLocTabuMeasurement
            if (dialogPanelLocTabuMeasurement == null)
            {
                // here localization tabu dialog panel is instaniated and opened

                dialogPanelLocTabuMeasurement = new OBMENO_LocTabu.DialogPanelLocTabuMeasurement(Global.Cl_Global.m_clResources.AktLanguage, m_machineType != eMachineType.Rover);

                if (!double.IsNaN(height)) dialogPanelLocTabuMeasurement.SetHeight(height);
                if (!string.IsNullOrEmpty(textForBox1)) dialogPanelLocTabuMeasurement.Set_Info_Text(textForBox1);

                // The panel is hosted in an ElementHost as large as panel6 and placed directly to
                // the right of panel5.
                Host_dialogPanelLocTabuMeasurement = new System.Windows.Forms.Integration.ElementHost();

                Host_dialogPanelLocTabuMeasurement.Height = panel6.Height;
                Host_dialogPanelLocTabuMeasurement.Width = panel6.Width;

                Host_dialogPanelLocTabuMeasurement.Child = dialogPanelLocTabuMeasurement;
                Host_dialogPanelLocTabuMeasurement.Name = "dialogPanelLocTabuMeasurement";

                this.Controls.Add(Host_dialogPanelLocTabuMeasurement);

                Host_dialogPanelLocTabuMeasurement.Location = new Point(panel5.Location.X + panel5.Size.Width, panel5.Location.Y);

                // Excavator and Loader show the bucket name and its reference side. Caterpillar
                // shows the blade configuration under the same resource keys. Rover sets no name
                // text.
                switch (m_machineType)
                {
                    case eMachineType.Excavator:
                    case eMachineType.Loader:
                        dialogPanelLocTabuMeasurement.Set_Text_Loeffelname = Tools.CL_aldenorString.DefLinesCrLf(string.Format(cultInfo.NumberFormat, Global.Cl_Global.m_clResources.Translate("FRM_Navi_BUT_Bucket", "Löffel|{0}"), m_LöffelConfig.Name));
                        dialogPanelLocTabuMeasurement.Set_Text_Loeffelspitze = Tools.CL_aldenorString.DefLinesCrLf(string.Format(cultInfo.NumberFormat, Global.Cl_Global.m_clResources.Translate("FRM_Navi_BUT_BucketRefPoint", "Löffelspitze|{0}"), GetLöffelspitzenText(m_clBaseMaschine.EquipmentReferencePointPosition, 'l')));
                        break;
                    case eMachineType.Caterpillar:
                        dialogPanelLocTabuMeasurement.Set_Text_Loeffelname = Tools.CL_aldenorString.DefLinesCrLf(string.Format(cultInfo.NumberFormat, Global.Cl_Global.m_clResources.Translate("FRM_Navi_BUT_Bucket", "Schild|{0}"), m_SchildConfig.Name));
                        dialogPanelLocTabuMeasurement.Set_Text_Loeffelspitze = Tools.CL_aldenorString.DefLinesCrLf(string.Format(cultInfo.NumberFormat, Global.Cl_Global.m_clResources.Translate("FRM_Navi_BUT_BucketRefPoint", "Schildspitze|{0}"), GetLöffelspitzenText(m_clBaseMaschine.EquipmentReferencePointPosition, 'l')));
                        break;
                    case eMachineType.Rover:
                        break;
                    default:
                        break;
                }

                // These callbacks let the panel change the bucket or its side, request a new value
                // and report when it is finished.
                dialogPanelLocTabuMeasurement.ChangeBucket = Hoehenabnahme_ChangeBucket;

                dialogPanelLocTabuMeasurement.ChangeBucketSide = Hoehenabnahme_ChangeBucketSide;
                dialogPanelLocTabuMeasurement.GetNewValue = GetNewValue;
                dialogPanelLocTabuMeasurement.DialogFinished = DialogFinished;

                Host_dialogPanelLocTabuMeasurement.Show();
                Host_dialogPanelLocTabuMeasurement.BringToFront();

                dialogPanelLocTabuMeasurementAktiv = true;

                MakeAppearCustomButton(BUT_Messung);
                EnableCustomButton(BUT_Messung, FRM_Navi.buttonChange.Strong);
                // Point mode makes undo and redo work on point stacks while the panel is open.
                m_MeasurementMode = measurementMode.Point;

                // An active Info message is hidden before the LocTabuInfo instruction is shown, so
                // only one message is visible. Loader has no instruction case.
                if (zendeNia.Warnings.NaviWarning.IsActive(zendeNia.Warnings.eReasonForWarning.Info))
                {
                    HideBigMessage(zendeNia.Warnings.eReasonForWarning.Info);
                }
                switch (m_machineType)
                {
                    case eMachineType.Excavator:
                        ShowBigMessage(Tools.CL_aldenorString.DefLinesCrLf(Global.Cl_Global.m_clResources.Translate("REQ_FestpunktMessen", "Stellen Sie den Baggerlöffel mit der ausgewählten|Löffelspitze auf den Höhenfestpunkt\r\nund lösen Sie die Messung mit dem|Messbutton (oben rechts) aus.")), zendeNia.Warnings.eReasonForWarning.LocTabuInfo);

                        break;
                    case eMachineType.Rover:
                        ShowBigMessage("Stellen Sie die Roverspitze auf den Höhenfestpunkt\r\nund lösen Sie die Messung mit dem\r\nMessbutton (oben rechts) aus.", zendeNia.Warnings.eReasonForWarning.LocTabuInfo);

                        break;
                    case eMachineType.Caterpillar:

                        ShowBigMessage("Stellen Sie den Schild mit der ausgewählten|Schildspitze auf den Höhenfestpunkt\r\nund lösen Sie die Messung mit dem|Messbutton (oben rechts) aus.", zendeNia.Warnings.eReasonForWarning.LocTabuInfo);

                        break;
                }

                // BUT_Messung is brought to the front again so the newly added host control does
                // not cover it.
                BUT_Messung.BringToFront();
            }
            #endregion
        }

#endregion Nonsense

#endregion OBMENO-M
    }
}
