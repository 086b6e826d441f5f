/*
 * Runs the height measurement on a fixed point and the warning panel of the navigation form.
 * DetermineHeightOfFixpoint opens or reuses a measuring dialog and shows an instruction. The
 * dialog holds GetNewValue as a callback that appends the current tip height. DialogFinished then
 * passes the mean and spread to the excavation-pit assistant, the calibration assistant or the
 * localisation transformation, and removes the dialog. NaviWarning holds the warnings;
 * ShowBigMessage, HideBigMessage and CheckAllWarnings keep m_actWarning and the collapsible lower
 * splitter panel in step with it. Other helpers project a point onto a line, centre the view,
 * release a terrain model, compute a drive offset and a slope, read a stored height reference and
 * start digitising a line.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using jaltaVan;
using zendeNia.Global;
using zendeNia.Warnings;
using talreLia;
using MathNet.Numerics.LinearAlgebra;
using ObviZa;
using Util;

namespace garviLor
{
    public partial class FRM_Navi
    {
        #region Functions Measurement extern (GGA,Auto's)
        /// <summary>
        /// Switches the bucket through its button handler, then rewrites the label of the measuring
        /// panel with the bucket name.
        /// </summary>
        private void Hoehenabnahme_ChangeBucket()
        {
            // The handler runs first, so the label text reads m_LöffelConfig as the handler has
            // left it.
            BUT_Loeffel_Click(null, EventArgs.Empty);
            dialogPanelLocTabuMeasurement.Set_Text_Loeffelname = aldenor.Tools.CL_aldenorString.DefLinesCrLf(
                string.Format(cultInfo.NumberFormat, Cl_Global.m_clResources.Translate("FRM_Navi_BUT_Bucket", "Löffel|{0}"), m_LöffelConfig.Name));
        }
        /// <summary>
        /// Same pattern as for the bucket: the tip handler runs, then the label shows the tip text
        /// of the equipment reference point.
        /// </summary>
        private void Hoehenabnahme_ChangeBucketSide()
        {
            BUT_LoeffelSpitze_Click(null, EventArgs.Empty);
            dialogPanelLocTabuMeasurement.Set_Text_Loeffelspitze = aldenor.Tools.CL_aldenorString.DefLinesCrLf(
                string.Format(cultInfo.NumberFormat, Cl_Global.m_clResources.Translate("FRM_Navi_BUT_BucketRefPoint", "Löffelspitze|{0}"),
                GetLöffelspitzenText(m_clBaseMaschine.EquipmentReferencePointPosition, 'l')));
        }

        #endregion

        #region Functions measurement local

        /// <summary>
        /// Starts a point measurement with dialogCtrl. When heightPredefined is false, height is
        /// ignored and the dialog is built without a target height.
        /// </summary>
        private void DetermineHeightOfFixpoint(OBMENO_Transformation.eLocType locMode, string textForBox1, bool heightPredefined, double height, string ptId = null)
        {
            // The dialog is built and wired only once. Later calls reuse it, and a ptId given then
            // is not applied.
            if (dialogCtrl == null)
            {
                if (heightPredefined) dialogCtrl = new DialogPanelLocTabu(textForBox1, true, height);
                else dialogCtrl = new DialogPanelLocTabu(textForBox1);
                Controls.Add(dialogCtrl);
                // An empty or null ptId leaves the dialog's own PointId untouched.
                if (!string.IsNullOrEmpty(ptId)) dialogCtrl.PointId = ptId;
                // Docks the dialog to the right edge of panel5, top-aligned with it.
                dialogCtrl.Location = new Point(panel5.Location.X + panel5.Size.Width, panel5.Location.Y);
                dialogCtrl.GetNewValue = new GetNewValue_delegate(GetNewValue);
                dialogCtrl.DialogFinished = new DialogFinished_delegate(DialogFinished);
            }
            // Height reaches down to the bucket-tip button, less a 10 pixel gap, so both stay
            // visible.
            dialogCtrl.HeightOfSize = BUT_LoeffelSpitze.Location.Y - panel5.Location.Y - 10;
            dialogCtrl.Show();
            dialogCtrl.BringToFront();
            dialogCtrlActive = true;
            MakeAppearCustomButton(BUT_Messung);
            EnableCustomButton(BUT_Messung, buttonChange.Strong);
            // Marks a point measurement as running; the panel branch of DialogFinished resets this
            // to None.
            m_MeasurementMode = measurementMode.Point;
            // Assistant and export buttons are hidden while measuring; DialogFinished shows them
            // again.
            MakeDisappearCustomButtons(new HashSet<string> { BUT_Assistenten.Name, BUT_ExportPlan.Name });
            // Abfrage auf Genauigkeit
            if (NaviWarning.IsActive(eReasonForWarning.LocTabuWarning))
            {
                // An accuracy warning gives way to the instruction, which is added as LocTabuInfo
                // below.
                HideBigMessage(eReasonForWarning.LocTabuWarning);
            }
            // Only excavator, rover and caterpillar get an instruction; other machine types get
            // none.
            if (m_machineType == eMachineType.Excavator) ShowBigMessage(aldenor.Tools.CL_aldenorString.DefLinesCrLf(Cl_Global.m_clResources.Translate("REQ_FestpunktMessen", "Stellen Sie den Baggerlöffel mit der ausgewählten|Löffelspitze auf den Höhenfestpunkt\r\nund lösen Sie die Messung mit dem|Messbutton (oben rechts) aus.")), eReasonForWarning.LocTabuInfo);
            else if (m_machineType == eMachineType.Rover) ShowBigMessage("Stellen Sie die Roverspitze auf den Höhenfestpunkt\r\nund lösen Sie die Messung mit dem\r\nMessbutton (oben rechts) aus.", eReasonForWarning.LocTabuInfo);
            else if (m_machineType == eMachineType.Caterpillar) ShowBigMessage("Stellen Sie den Schild mit der ausgewählten|Schildspitze auf den Höhenfestpunkt\r\nund lösen Sie die Messung mit dem|Messbutton (oben rechts) aus.", eReasonForWarning.LocTabuInfo);
            EnableCustomButton(BUT_Messung, buttonChange.Strong);
            BUT_Messung.BringToFront();
        }

        /// <summary>
        /// Ends a measurement from either dialog. okay is false on cancel. When both dialogs exist,
        /// the point dialog is handled first; its paths that do not return fall through to the
        /// panel branch below.
        /// </summary>
        private void DialogFinished(bool okay)
        {
            if (dialogCtrl != null)
            {
                dialogCtrl.Hide();
                MakeAppearCustomButtons(new HashSet<string> { BUT_Assistenten.Name, BUT_ExportPlan.Name });
                MakeDisappearCustomButton(BUT_Messung);
                // Spread as text with three decimals, using the form's number format, e.g. 0.0123
                // gives "0.012".
                string strDev = string.Format(cultInfo.NumberFormat, "{0:F3}", dialogCtrl.StdDev);
                // Excavation-pit assistant waiting for its height reference: the result becomes
                // its Hoehenbezug.
                if (assistantActive == eAssistantActive.baugrube && baugrube.StateExcavatorPit == Sources.Assistenten.eStateExcavatorPit.heightReferenceStart)
                {
                    // Cancel aborts the height reference, closes the assistant and resets the
                    // dialog for reuse without disposing it.
                    if (!okay)
                    {
                        baugrube.FormBaugrube.HoehenbezugAbbruch();
                        frmBaugrube_FormClosed(new object(), new FormClosedEventArgs(CloseReason.None));
                        dialogCtrl.Clear();
                        dialogCtrl.Location = new Point(panel5.Location.X + panel5.Size.Width, panel5.Location.Y);
                        HideBigMessage(eReasonForWarning.Info);
                        HideBigMessage(eReasonForWarning.LocTabuWarning);
                        dialogCtrlActive = false;
                        return;
                    }
                    else
                    {
                        // Shows the offset and the spread and lets the user choose whether the
                        // offset is applied.
                        using (var FormInfo = new SimpleValues(dialogCtrl.HeightPredefined,
                                                               Cl_Global.m_clResources.Translate("Navi_AbweichungBerücksichtigen", "Abweichung berücksichtigen")))
                        {
                            double val1 = 0;
                            bool makeInvisible = false;
                            FormInfo.Value2 = dialogCtrl.StdDev;
                            // With a predefined height the offset is the target minus the measured
                            // mean, e.g. 100.000 - 99.950 = 0.050.
                            if (dialogCtrl.HeightPredefined)
                            {
                                val1 = dialogCtrl.PredefinedHeight - dialogCtrl.Mean;
                                FormInfo.Value1 = val1;
                                makeInvisible = true;
                                FormInfo.Text1 = Cl_Global.m_clResources.Translate("Navi_AbweichungZumHöhenpunkt", "Abweichung zum Höhenpunkt") + ": ";
                            }
                            else
                            {
                                // Without a predefined height the typed desired height is the
                                // target.
                                val1 = dialogCtrl.HeightDesired - dialogCtrl.Mean;
                                FormInfo.Value1 = val1;
                                FormInfo.Text1 = Cl_Global.m_clResources.Translate("Navi_AbweichungZumLokalenHöhenpunkt", "Abweichung zum lokalen Höhenpunkt") + ": ";
                            }
                            FormInfo.Text2 = Cl_Global.m_clResources.Translate("Glossar_Messgenauigkeit", "Messgenauigkeit") + ": ";
                            // Only OK disposes the dialog. Any other result clears it and keeps it
                            // open for a new measurement.
                            if (FormInfo.ShowDialog() == DialogResult.OK)
                            {
                                HideBigMessage(eReasonForWarning.Info);
                                HideBigMessage(eReasonForWarning.LocTabuWarning);
                                dialogCtrlActive = false;
                                dialogCtrl.Dispose();
                                dialogCtrl = null;
                                // An unchecked box stores zero, so the measurement ends without
                                // shifting the reference.
                                if (!FormInfo.ChBoxChecked) baugrube.FormBaugrube.Hoehenbezug = 0;
                                else baugrube.FormBaugrube.Hoehenbezug = val1;
                                // A predefined height triggers the point/line selection handler
                                // again.
                                if (makeInvisible) BUT_PointOrLineSelect_Click(new object(), new EventArgs());
                                return;
                            }
                            else
                            {
                                dialogCtrl.Clear();
                                dialogCtrl.Location = new Point(panel5.Location.X + panel5.Size.Width, panel5.Location.Y);
                            }
                        }
                    }
                }
                else
                {
                    // Calibration assistant: the current bucket and swivel-pin geometry goes to
                    // the assistant as one sample, which is then brought back to the front.
                    if (assistantActive == eAssistantActive.kalibassi)
                    {
                        // Positions are copied into MathNet vectors with the order X, Y, Z at
                        // indexes 0, 1, 2.
                        var bucketRef = Vector<double>.Build.Dense(3);
                        bucketRef[0] = m_clBagger.Loeffel.ActualReferencePoint.X;
                        bucketRef[1] = m_clBagger.Loeffel.ActualReferencePoint.Y;
                        bucketRef[2] = m_clBagger.Loeffel.ActualReferencePoint.Z;
                        var bucketMid = Vector<double>.Build.Dense(3);
                        bucketMid[0] = m_clBagger.Loeffel.ActualMidPoint.X;
                        bucketMid[1] = m_clBagger.Loeffel.ActualMidPoint.Y;
                        bucketMid[2] = m_clBagger.Loeffel.ActualMidPoint.Z;
                        var swivelBoom = Vector<double>.Build.Dense(3);
                        swivelBoom[0] = m_clBagger.SchwenkauslegerDrehbolzen_Position.X;
                        swivelBoom[1] = m_clBagger.SchwenkauslegerDrehbolzen_Position.Y;
                        swivelBoom[2] = m_clBagger.SchwenkauslegerDrehbolzen_Position.Z;

                        // use is true and id comes from the dialog's point id. The raw and scaled
                        // swivel-boom angles go with the positions.
                        sData mData = new sData { angleRaw = schwenkauslegerValRaw, angleScaled = schwenkauslegerValScaled, bucketRef = bucketRef, bucketMid = bucketMid, swivelBoom = swivelBoom, use = true, id = dialogCtrl.PointId };
                        kalibassi.FormKalibassi.MeasurementFinished(mData, dialogCtrl.StdDev);
                        kalibassi.FormKalibassi.Visible = true;
                        kalibassi.FormKalibassi.BringToFront();
                        kalibassi.FormKalibassi.TopMost = true;
                        HideBigMessage(eReasonForWarning.Info);
                        HideBigMessage(eReasonForWarning.LocTabuWarning);
                        dialogCtrlActive = false;
                        dialogCtrl.Dispose();
                        dialogCtrl = null;
                        return;
                    }

                    // Any other case is localisation on a height fixed point. The message shows
                    // success and accuracy and offers OK, Retry or cancel.
                    string hmiText = aldenor.Tools.CL_aldenorString.DefLinesCrLf(
                            string.Format(cultInfo.NumberFormat, Cl_Global.m_clResources.Translate("INFO_ActionErfolgreichAbgeschlossen", "{0} erfolggreich abgeschlossen."), "Messung"));
                    hmiText += "\r\n" + aldenor.Tools.CL_aldenorString.DefLinesCrLf(Cl_Global.m_clResources.Translate("INFO_gewünschteBezugshöhe", "Sie arbeiten jetzt mit der |gewünschten Bezugshöhe."));
                    hmiText += "\r\n" + Cl_Global.m_clResources.Translate("Glossar_Genauigkeit", "Genauigkeit") + ": " + strDev + " m";
                    using (var report = new SimpleMessage(hmiText, 3, Cl_Global.m_clResources.Translate("Glossar_Wiederholen", "Wiederholen")))
                    {
                        DialogResult result = report.ShowDialog();
                        // OK: the current GNSS position and the measured height offset start the
                        // local transformation.
                        if (result == DialogResult.OK)
                        {
                            // GGA latitude and longitude come as degrees and minutes packed into
                            // one number (ddmm.mmmm).
                            double leftwam = m_clGGAdata.Latitude;
                            double rightwam = m_clGGAdata.Longitude;
                            // Whole degrees are the part above the hundreds, e.g. 4807.038 / 100
                            // gives 48.
                            double latGrad = Math.Floor(leftwam / 100.0);
                            double longGrad = Math.Floor(rightwam / 100.0);
                            // The fraction holds minutes / 100. Multiplying by 100/60 (= 5/3)
                            // gives decimal degrees, e.g. 0.07038 * 5/3 = 0.1173, so 48.1173.
                            double latMin = (leftwam / 100.0 - latGrad) * 5.0 / 3.0;
                            double longMin = (rightwam / 100.0 - longGrad) * 5.0 / 3.0;
                            double latitude = latGrad + latMin;
                            double longitude = longGrad + longMin;

                            // Full path of the current construction site, passed by ref to
                            // Initialize.
                            string baustelle = Path.Combine(GalvoNix.CL_GalvoNix_Global.m_clUserConfig.Baustelle.Path, GalvoNix.CL_GalvoNix_Global.m_clUserConfig.Baustelle.Name);
                            // The vertical shift here is mean minus desired height; the pit branch
                            // above uses the opposite sign. Altitude adds the geoidal separation
                            // to the GGA altitude.
                            m_clTranformation.Initialize(
                                    ConverteLocType(m_clFrame_NoLoc.LocMode, m_clFrame_NoLoc.ShowZone),
                                    m_clFrame_NoLoc.Zone,
                                    dialogCtrl.Mean - dialogCtrl.HeightDesired,
                                    dialogCtrl.StdDev,
                                    new OBMENO_Transformation.sWGS84
                                    {
                                        Latitude = latitude,
                                        Longitude = longitude,
                                        Altitude = m_clGGAdata.Altitude + m_clGGAdata.GeoidalSeparation
                                    },
                                    ref baustelle, OBMENO_Transformation.eAngleFormat.eWindRose);
                            m_locType = m_clTranformation.GetLocType();
                            // Discarding the frame ends the pending localisation, together with
                            // LocInProzess.
                            m_clFrame_NoLoc = null;
                            LocInProzess = false;
                            dialogCtrlActive = false;
                            dialogCtrl.Dispose();
                            dialogCtrl = null;
                            HideBigMessage(eReasonForWarning.LocTabuWarning);
                            return;
                        }
                        else if (result == DialogResult.Retry)
                        {
                            // Retry keeps the same dialog, clears its samples and shows it again.
                            // There is no return, so control goes on to the panel check.
                            dialogCtrl.Clear();
                            dialogCtrl.Location = new Point(panel5.Location.X + panel5.Size.Width, panel5.Location.Y);
                            dialogCtrl.HeightOfSize = BUT_LoeffelSpitze.Location.Y - panel5.Location.Y - 10;
                            MakeDisappearCustomButtons(new HashSet<string> { BUT_Assistenten.Name, BUT_ExportPlan.Name });
                            dialogCtrl.Show();
                            MakeAppearCustomButton(BUT_Messung);
                            EnableCustomButton(BUT_Messung, buttonChange.Strong);
                        }
                        else
                        {
                            // Cancel drops the dialog without starting a transformation.
                            dialogCtrl.Clear();
                            dialogCtrlActive = false;
                            dialogCtrl.Dispose();
                            dialogCtrl = null;
                            HideBigMessage(eReasonForWarning.LocTabuWarning);
                            return;
                        }
                    }
                }
            }

            // Second measuring dialog, which has its own Host control. Each path disposes the host
            // and clears the panel.
            if (dialogPanelLocTabuMeasurement != null)
            {
                MakeDisappearCustomButton(BUT_Messung);
                string strDev = string.Format(cultInfo.NumberFormat, "{0:F3}", dialogPanelLocTabuMeasurement.StdDev);
                // For the pit assistant the panel's result goes directly to Hoehenbezug, without
                // the confirmation form.
                if (assistantActive == eAssistantActive.baugrube && baugrube.StateExcavatorPit == Sources.Assistenten.eStateExcavatorPit.heightReferenceStart)
                {
                    if (!okay)
                    {
                        baugrube.FormBaugrube.HoehenbezugAbbruch();
                        frmBaugrube_FormClosed(new object(), new FormClosedEventArgs(CloseReason.None));
                        // A height set from outside leads to the point/line selection handler
                        // being run again.
                        if (dialogPanelLocTabuMeasurement.HeihtSetFromExtern) BUT_PointOrLineSelect_Click(null, EventArgs.Empty);
                        Host_dialogPanelLocTabuMeasurement.Dispose(); Host_dialogPanelLocTabuMeasurement = null;
                        dialogPanelLocTabuMeasurement.Clear(); dialogPanelLocTabuMeasurement = null;
                        HideBigMessage(eReasonForWarning.LocTabuInfo);
                        HideBigMessage(eReasonForWarning.LocTabuWarning);
                        dialogPanelLocTabuMeasurementAktiv = false;
                    }
                    else
                    {
                        HideBigMessage(eReasonForWarning.Info);
                        HideBigMessage(eReasonForWarning.LocTabuWarning);
                        // Offset is desired height minus mean, e.g. 10.00 - 9.97 = 0.03.
                        baugrube.FormBaugrube.Hoehenbezug = dialogPanelLocTabuMeasurement.HeightDesired - dialogPanelLocTabuMeasurement.Mean;
                        if (dialogPanelLocTabuMeasurement.HeihtSetFromExtern) BUT_PointOrLineSelect_Click(null, EventArgs.Empty);
                        dialogPanelLocTabuMeasurementAktiv = false;
                        Host_dialogPanelLocTabuMeasurement.Dispose();
                        Host_dialogPanelLocTabuMeasurement = null;
                        dialogPanelLocTabuMeasurement.Clear();
                        dialogPanelLocTabuMeasurement = null;
                        m_MeasurementMode = measurementMode.None;
                    }
                }
                else
                {
                    // Cancel in the localisation case closes the whole form after tidying up.
                    if (!okay)
                    {
                        dialogPanelLocTabuMeasurementAktiv = false;
                        Host_dialogPanelLocTabuMeasurement.Dispose();
                        Host_dialogPanelLocTabuMeasurement = null;
                        dialogPanelLocTabuMeasurement.Clear(); dialogPanelLocTabuMeasurement = null;
                        HideBigMessage(eReasonForWarning.LocTabuWarning);
                        // Close() is called after the panel has been cleared and the warning
                        // removed.
                        Close();
                    }
                    else
                    {
                        // ConvertToDegrees replaces the inline ddmm conversion of the point-dialog
                        // branch.
                        aldenor.GEO.Point3D pt = ConvertToDegrees(m_clGGAdata.Latitude, m_clGGAdata.Longitude, m_clGGAdata.Altitude);
                        string baustelle = Path.Combine(GalvoNix.CL_GalvoNix_Global.m_clUserConfig.Baustelle.Path, GalvoNix.CL_GalvoNix_Global.m_clUserConfig.Baustelle.Name);
                        // Unlike the point branch, the panel supplies the vertical shift directly
                        // (VTranslation) and a height mode is passed.
                        m_clTranformation.Initialize(
                                ConverteLocType(m_clFrame_NoLoc.LocMode, m_clFrame_NoLoc.ShowZone),
                                m_clFrame_NoLoc.Zone,
                                dialogPanelLocTabuMeasurement.VTranslation,
                                dialogPanelLocTabuMeasurement.StdDev,
                                new OBMENO_Transformation.sWGS84
                                {
                                    Latitude = pt.X,
                                    Longitude = pt.Y,
                                    Altitude = m_clGGAdata.Altitude + m_clGGAdata.GeoidalSeparation
                                },
                                ref baustelle, OBMENO_Transformation.eAngleFormat.eWindRose, ConverteHeightMode(m_clFrame_NoLoc.HeightMode));
                        m_locType = m_clTranformation.GetLocType();
                        m_clFrame_NoLoc = null;
                        LocInProzess = false;
                        // baustelle holds whatever Initialize left in it through ref, and that
                        // value becomes the site's localisation.
                        GalvoNix.CL_GalvoNix_Global.m_clUserConfig.Baustelle.Lokalisierung = baustelle;
                        dialogPanelLocTabuMeasurementAktiv = false;
                        Host_dialogPanelLocTabuMeasurement.Dispose();
                        Host_dialogPanelLocTabuMeasurement = null;
                        dialogPanelLocTabuMeasurement.Clear(); dialogPanelLocTabuMeasurement = null;
                        HideBigMessage(eReasonForWarning.LocTabuWarning);
                    }
                }
            }
        }

        /// <summary>
        /// Adds one height sample, the Z of the current reference point, to every open measuring
        /// dialog.
        /// </summary>
        private void GetNewValue()
        {
            // Type checks run in order rover, caterpillar, excavator, loader; the first match
            // gives the sample. The nested else-if chain belongs to the inner if.
            if (dialogCtrl != null)
                if (IstRover) dialogCtrl.MeasurementAdd(m_clRover.AktBasePosition.Z);
                else if (IstRaupe) dialogCtrl.MeasurementAdd(m_clRaupe.ActualEquipmentReferencePoint.Z);
                else if (IstBagger) dialogCtrl.MeasurementAdd(m_clBagger.Loeffel.ActualReferencePoint.Z);
                else if (IstLader) dialogCtrl.MeasurementAdd(m_clLader.ActualEquipmentReferencePoint.Z);
            // Checked separately, so a sample reaches both dialogs when both are open.
            if (dialogPanelLocTabuMeasurement != null)
                if (IstRover) dialogPanelLocTabuMeasurement.MeasurementAdd(m_clRover.AktBasePosition.Z);
                else if (IstRaupe) dialogPanelLocTabuMeasurement.MeasurementAdd(m_clRaupe.ActualEquipmentReferencePoint.Z);
                else if (IstBagger) dialogPanelLocTabuMeasurement.MeasurementAdd(m_clBagger.Loeffel.ActualReferencePoint.Z);
                else if (IstLader) dialogPanelLocTabuMeasurement.MeasurementAdd(m_clLader.ActualEquipmentReferencePoint.Z);
        }
        #endregion

        #region Functions Warnings
        /// <summary>
        /// Adds a warning and opens the lower panel with whichever warning NaviWarning returns as
        /// current.
        /// </summary>
        private void ShowBigMessage(string msg, eReasonForWarning rfw)
        {
            // The returned warning may not be the one just added; the panel always shows the
            // returned one.
            m_actWarning = NaviWarning.Add(rfw, msg);
            SetSplitcontainerDetails();
            splitContainer1.Panel2Collapsed = false;
        }

        /// <summary>
        /// Removes one warning reason. The panel collapses when none are left, or else shows the
        /// warning returned as the new current one.
        /// </summary>
        private void HideBigMessage(eReasonForWarning rfw)
        {
            m_actWarning = NaviWarning.Remove(rfw);
            if (NaviWarning.IsEmpty())
            {
                splitContainer1.Panel2Collapsed = true;
            }
            else
            {
                SetSplitcontainerDetails();
                splitContainer1.Panel2Collapsed = false;
            }
        }

        /// <summary>
        /// Copies text, colour, font and splitter position of m_actWarning into the panel. This
        /// needs a current warning; callers reach it only when the list is not empty.
        /// </summary>
        private void SetSplitcontainerDetails()
        {
            // Messagebox setzen
            TxtBox_Genauigkeit.Text = NaviWarning.RfwText[m_actWarning.reason];
            // Colour and font come from the warning entry, so each reason keeps its own look.
            TxtBox_Genauigkeit.BackColor = m_actWarning.color;
            TxtBox_Genauigkeit.Font = m_actWarning.font;
            splitContainer1.SplitterDistance = m_actWarning.splitterDistance;
        }

        /// <summary>
        /// die im slpitcontainer enthaltene Messagebox bekommt 
        /// je nach fehlender oder unzureichender Genauigkeit einen
        /// entsprechenden Hinweis angezeigt.
        /// </summary>
        private void CheckAllWarnings()
        {
            // The internal hold entry alone is dropped first, so the empty case below shows it
            // again only while the measurement is still delayed, and otherwise collapses the panel.
            if (NaviWarning.IsOnlyInternal())
            {
                // The returned current warning is kept for the display steps below.
                m_actWarning = NaviWarning.Remove(eReasonForWarning.SignifikanteMessabweichung);
            }

            // The internal hold is added back with empty text only while the point dialog reports
            // DelayedInternal.
            if (NaviWarning.IsEmpty())
            {
                // dialogCtrl may be null when no point measurement is open; the panel then
                // collapses.
                if (dialogCtrl != null && dialogCtrl.DelayedInternal)
                {
                    m_actWarning = NaviWarning.Add(eReasonForWarning.SignifikanteMessabweichung, string.Empty);
                    SetSplitcontainerDetails();
                    splitContainer1.Panel2Collapsed = false;
                }
                else splitContainer1.Panel2Collapsed = true;
            }
            else
            {
                SetSplitcontainerDetails();
                splitContainer1.Panel2Collapsed = false;
                // While the instruction is active, the measure button works only if the
                // instruction is the current warning.
                if (NaviWarning.IsActive(eReasonForWarning.LocTabuInfo))
                {
                    // Another warning in front, such as an accuracy one, disables measuring until
                    // it clears.
                    if (m_actWarning.reason != eReasonForWarning.LocTabuInfo) DisableCustomButton(BUT_Messung, buttonChange.Strong);
                    else EnableCustomButton(BUT_Messung, buttonChange.Strong);
                }
                else if (NaviWarning.IsActive(eReasonForWarning.LocTabuWarning))
                {
                    // For an accuracy warning that is not current, measuring is disabled and a
                    // running point measurement is paused. When it is current, a paused
                    // measurement resumes and the button is enabled again.
                    if (m_actWarning.reason != eReasonForWarning.LocTabuWarning)
                    {
                        DisableCustomButton(BUT_Messung, buttonChange.Strong);
                        // MeasurementDelay is called only when the dialog is not already delayed,
                        // so it is not paused twice.
                        if (dialogCtrl != null && !dialogCtrl.Delayed)
                        {
                            dialogCtrl.MeasurementDelay(false);
                        }
                    }
                    else
                    {
                        // MeasurementResume is called only on a delayed dialog.
                        if (dialogCtrl != null && dialogCtrl.Delayed)
                        {
                            dialogCtrl.MeasurementResume();
                        }
                        EnableCustomButton(BUT_Messung, buttonChange.Strong);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Point on the given line at the current tip height. The rover uses its base position
        /// height; other machines use the equipment reference point.
        /// </summary>
        private aldenor.GEO.Point3D GetProjectedPointSameHeight(obmeno.PaL.CL_obmenoLine line)
        {
            // No line gives the origin (0, 0, 0).
            if (line == null) return new aldenor.GEO.Point3D(0, 0, 0);

            // Reads indexes 0 and 1 of the polyline, so the line needs at least two points.
            double height = IstRover ? m_clRover.AktBasePosition.Z : m_clBaseMaschine.ActualEquipmentReferencePoint.Z;
            List<aldenor.GEO.Point3D> polyline = line.Polyline;
            // Linear interpolation on the first segment only, to the current tip height. Example:
            // Z from 10 to 12 with height 11 gives factor 0.5, the midpoint. Equal end heights
            // (a flat line) give no height to go by, so the first point is taken; the factor may
            // fall outside 0..1.
            double factor = polyline[1].Z == polyline[0].Z ? 0 : (height - polyline[0].Z) / (polyline[1].Z - polyline[0].Z);
            // The result takes X and Y from the interpolation and Z as the tip height itself.
            return new aldenor.GEO.Point3D(polyline[0].X + factor * (polyline[1].X - polyline[0].X),
                                       polyline[0].Y + factor * (polyline[1].Y - polyline[0].Y),
                                       height);
        }

        /// <summary>
        /// Centres the view on the machine. The rover only sets its auto-zoom flag; other machines
        /// zoom in 3D or set auto-zoom after clearing m_bUpdating.
        /// </summary>
        private void MachineToCenter()
        {
            // The rover ignores the current view type.
            if (IstRover) m_clRover.AutoZoomToCenter = true;
            else
            {
                if (m_eAktView == eView.Start_3D) m_clBaseMaschine.ZoomCenter3D(m_eAktView);
                else if (m_eAktView == eView.Lengthwise) { m_bUpdating = false; m_clBaseMaschine.AutoZoomToCenter = true; }
                else { m_bUpdating = false; m_clBaseMaschine.AutoZoomToCenter = true; }
            }
        }

        /// <summary>
        /// Switches off terrain model dgmWhich. It deletes the fill-layer drawing, clears the
        /// active model and restores the default track colours.
        /// </summary>
        private void ReleaseDgm(eDgm dgmWhich)
        {
            // The status table marks only dgmWhich as inactive; m_activeDgm becomes None whichever
            // model was released.
            m_dgmState[dgmWhich] = eDgmStatus.Inactive;
            // The Lanrero layer is frozen whatever dgmWhich is; BauPlan2 and 3 are frozen after
            // the layer states are stored.
            m_clBaseUnit.ViewStatus.FreezeLayerInAllViews(m_vdDocument1, eDgm.Schuettlage, true);
            // The layer named in m_csLayerSchuettlage is deleted from the drawing, not only
            // frozen.
            aldenor.VDRAW.CL_aldenorVDRAW.DeleteLayer(m_csLayerSchuettlage, m_vdDocument1);
            m_clAldenorDGM_VD_Akt = null;
            m_activeDgm = eDgm.None;
            m_clBaseUnit.DGMon = false;
            //memorise visibility settings of DGMs
            List<eView> views = new List<eView> { eView.Top, eView.Top_Forward, eView.Start_3D, eView.Crosswise, eView.Lengthwise };
            // Stores "visible" for dgmWhich in every view listed, so turning it on again shows it
            // everywhere.
            foreach (eView viewType in views)
            {
                dLayerStates[new Tuple<eDgm, eView>(dgmWhich, viewType)] = true;
            }
            m_clBaseUnit.ViewStatus.FreezeLayerInAllViews(m_vdDocument1, eDgm.Dgm2, true);
            m_clBaseUnit.ViewStatus.FreezeLayerInAllViews(m_vdDocument1, eDgm.OwnDgm, true);
            // Redraw after all layer changes, so the freezes and the deletion show at once.
            m_vdDocument1.Redraw(true);
            // Passes the now null model on, so the rover or the machine no longer reads heights
            // from it.
            if (IstRover) m_clRover.AktuellesDGM = m_clAldenorDGM_VD_Akt;
            else
            {
                m_clBaseUnit.AktuellesDGM = m_clAldenorDGM_VD_Akt;
                m_clBaseMaschine.ReDrawSchnitt(m_bDGM_On);
            }
            // Track colours return to their defaults, as no model colours them now.
            m_clBaseUnit.ColorSpurInterpoliert = defaultSpurLinienFarbe1;
            m_clBaseUnit.ColorSpurInterpoliert_DGM2 = defaultSpurLinienFarbe2;
        }

        /// <summary>
        /// Horizontal offset along the heading m_dRotation (degrees). Length is scale times
        /// m_dStepGps, and it points backwards when driving in reverse.
        /// </summary>
        private aldenor.GEO.Point3D Vdirection(double scale)
        {
            aldenor.GEO.Point3D withdrawDistance = new aldenor.GEO.Point3D(0, 0, 0);
            double dist = 1.0;

            // Unit vector of the heading, e.g. 0° gives (1, 0, 0) and 90° gives (0, 1, 0).
            withdrawDistance = new aldenor.GEO.Point3D(System.Math.Cos(m_dRotation * Math.PI / 180), System.Math.Sin(m_dRotation * Math.PI / 180), 0);
            dist = m_dStepGps;

            // Also sets the field directionSign as a side effect. Example: 90°, step 0.5, scale 2,
            // reverse gives (0, -1, 0), up to rounding.
            directionSign = m_DriveDirection == e_DriveDirection.forward ? 1 : -1;
            withdrawDistance.X = directionSign * scale * dist * withdrawDistance.X;
            withdrawDistance.Y = directionSign * scale * dist * withdrawDistance.Y;

            return withdrawDistance;
        }

        /// <summary>
        /// Slope in degrees from pt2 up to pt1, positive when pt1 is higher. It returns -1 when a
        /// loaded terrain model cannot interpolate either point.
        /// </summary>
        private double GetInclinationExcavatorOnDgm(aldenor.GEO.Point3D pt1, aldenor.GEO.Point3D pt2)
        {
            if (m_clAldenorDGM_VD_Akt != null)
            {
                int altindex = -1;
                // Only the index result is used; the interpolated height is discarded and the
                // points' own Z counts.
                m_clAldenorDGM_VD_Akt.InterpolPktHoehe(pt1, ref altindex);
                if (altindex == -1) return -1;
                altindex = -1;
                m_clAldenorDGM_VD_Akt.InterpolPktHoehe(pt2, ref altindex);
                if (altindex == -1) return -1;
            }
            // Atan2 of height difference over horizontal distance, e.g. rise 1 over 1 gives 45°.
            // With no terrain model the slope is computed without the check.
            return System.Math.Atan2((pt1.Z - pt2.Z), zendeNia.Joystick.JS_Util.dist2d(pt1, pt2)) * 180 / System.Math.PI;
        }

        /// <summary>
        /// Reads the height reference stored by the excavation-pit assistant for the pit named in a
        /// layer name. It returns 0 when there is no name, no file or an error.
        /// </summary>
        private double GetBgHeightOffset(string layername)
        {
            // Pattern "ValraTec_" followed by digits-digits-digits_digits, each digit group
            // possibly empty, e.g. "Plan ValraTec_12-3-4_5" yields "ValraTec_12-3-4_5".
            Regex regex = new Regex(@"(?<x>ValraTec_[0-9]*-[0-9]*-[0-9]*_[0-9]*)", RegexOptions.None);
            Match match;
            match = regex.Match(layername);
            if (!match.Success) return 0;

            // The file sits in the current trade folder as name plus "_Speichern.xml", e.g.
            // "ValraTec_12-3-4_5_Speichern.xml".
            var filepath = Path.Combine(GalvoNix.CL_GalvoNix_Global.m_clUserConfig.Gewerk.Path, match.Result("${x}") + "_Speichern.xml");
            try
            {
                // A missing file counts as no offset. Any failure to read or convert also gives 0
                // through the catch.
                if (!System.IO.File.Exists(filepath)) return 0;
                var bg = obmeno.Util.Cl_XmlSerDeser<ValraTec.Baugrube>.DeserializeXMLFile(filepath,
                         ref Cl_Global.m_doNotSaveXmls);
                // The cast to double throws on a null value, and that too lands in the catch as 0.
                return (double)bg.Hoehenbezug;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Enters line-digitising mode. The measure button turns into the point-capture button,
        /// bucket and trade changes are blocked, and a new line is started.
        /// </summary>
        private void StartLine()
        {
            m_bDigiLine = true;
            BUT_PointOrLineSelect.Enabled = true;
            BUT_Messung.Visible = true;
            BUT_Loeffel.Enabled = false;
            BUT_Gewerk.Enabled = false;
            EnableCustomButton(BUT_Messung, buttonChange.Strong);
            BUT_Messung.ImageIndex = 0;
            BUT_Messung.BringToFront();

            // create new line
            m_obmenoLineManager.DescriptionText = "aus_OBMENO-Navi-aufgenommen";
            // The line is created in the drawing with the selected symbol; its description comes
            // from the manager text set above.
            obmeno.PaL.CL_obmenoLine farLine = m_obmenoLineManager.StartLine(m_vdDocument1, m_clSelectedLineSymbol);

            //Create new Incompleteline
            linePartial = new zendeNia.IncompleteLine(Path.Combine(m_currGewerk.Path, "IncompleteLine.xml"), farLine);
            m_curNrOfPointsInLine = 0;

            m_selectedObjectIsBaugrubeComponent = false;

        }
    }
}
