/*
 * Shows the calibration points of an angle/height container for the boom sensor, lets the user
 * edit them, and draws them for a visual check. The constructor stores the container and the boom
 * length and builds the list columns. Load takes the drawing document from the VectorDraw control
 * and fills the list. The editing handlers (add, modify, delete, clear, offsets, check toggles,
 * length double-click, file load) change the container or the boom length and then call
 * Fill_LV_Data. Fill_LV_Data recalculates with the current boom length and rebuilds the rows and
 * result labels. Ok and Cancel only set DialogResult and close.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using talreLia;
using aldenor.Achse;


namespace garviLor
{
    /// <summary>
    /// Formular zum konfigurieren der Baggerdaten
    /// </summary>
    public partial class FRM_Bagger_Calibration : System.Windows.Forms.Form
    {
        /// <summary>
        /// Internal so the caller can read the result after the dialog closes. The load handler
        /// assigns a newly deserialized container here, so after a load this field no longer refers
        /// to the object passed to the constructor.
        /// </summary>
        internal Cl_AngleCalibrationContainer m_clCalibrationContainer;

        /// <summary>
        /// Unit used for the first list column, for the angle input NUD_NeigungX and for the offset
        /// value. The probe, the normalized angles and the arcsine columns always work in grad,
        /// whatever this field holds.
        /// </summary>
        aldenor.GEO.eAldenorUnitAngle m_eUnitAngles = aldenor.GEO.eAldenorUnitAngle.grad;

        /// <summary>
        /// True while Fill_LV_Data rebuilds the rows. Setting listItem.Checked raises ItemChecked,
        /// and without this guard that handler would call Set and Fill_LV_Data again in the middle
        /// of the rebuild.
        /// </summary>
        private bool m_bNoEvent = false;

        /// <summary>
        /// Null until the Load event runs, so BUT_Draw_Click depends on the form having been shown
        /// first.
        /// </summary>
        internal VectorDraw.Professional.vdObjects.vdDocument m_vdDocument1 = null;

        /// <summary>
        /// Divisor in the arcsine column: Height / m_dBoomLength must lie within −1..1, or
        /// Math.Asin returns NaN. A length of 0 gives an infinite ratio and also ends in NaN.
        /// </summary>
        private double m_dBoomLength;

        /// <summary>
        /// Konstructor mit dem Kalibrierungsdatencontainer (Winkel, Höhe)
        /// </summary>
        /// <param name="clCalibrationContainer"></param>
        public FRM_Bagger_Calibration(Cl_AngleCalibrationContainer clCalibrationContainer, double dBoomLength)
        {
            // Must run first, because LV_Data and the other controls are created there.
            InitializeComponent();

            m_clCalibrationContainer = clCalibrationContainer;
            m_dBoomLength = dBoomLength;

            // Columns in der Listview initialisieren
            LV_Data.Columns.Add("Winkel", -2, HorizontalAlignment.Right);
            // A width of −2 sizes the column to its header text. The order of these columns must
            // match the order of the SubItems.Add calls in Fill_LV_Data.
            LV_Data.Columns.Add("Höhe", -2, HorizontalAlignment.Right);
            LV_Data.Columns.Add("eingedreht", -2, HorizontalAlignment.Right);
            LV_Data.Columns.Add("vertikal", -2, HorizontalAlignment.Right);
            LV_Data.Columns.Add("ArcSin()", -2, HorizontalAlignment.Right);
            LV_Data.Columns.Add("Wkl - ArcSin()", -2, HorizontalAlignment.Right);
            LV_Data.Columns.Add("Wkl+ArcSin()-180", -2, HorizontalAlignment.Right);
            LV_Data.Columns.Add("Diff.-Winkel", -2, HorizontalAlignment.Right);
            LV_Data.Columns.Add("Probe Wkl", -2, HorizontalAlignment.Right);
            LV_Data.Columns.Add("Probe Höhe", -2, HorizontalAlignment.Right);
            LV_Data.Columns.Add("Probe Diff.", -2, HorizontalAlignment.Right);
            LV_Data.Columns.Add("Sin()", -2, HorizontalAlignment.Right);
            LV_Data.Columns.Add("Cos()", -2, HorizontalAlignment.Right);
        }

        /// <summary>
        /// Eventhandler für Laden
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FRM_Bagger_Calibration_Load(object sender, EventArgs e)
        {
            // The background is set to white so that the black text and red lines drawn by
            // BUT_Draw_Click can be seen.
            m_vdDocument1 = vdBaseControl1.ActiveDocument;
            m_vdDocument1.Palette.Background = Color.White;

            Fill_LV_Data();
        }

        /// <summary>
        /// ListView aktuellisieren
        /// </summary>
        private void Fill_LV_Data()
        {
            m_bNoEvent = true;

            // ListView leeren
            LV_Data.Items.Clear();

            // Setting ChkB_IsTiltBucketSensor.Checked raises its CheckedChanged handler, which
            // writes the same value back into the container.
            ChkB_CW.Checked = m_clCalibrationContainer.Clockwise;
            ChkB_IsTiltBucketSensor.Checked = m_clCalibrationContainer.IsTiltBucketSensor;

            // With no items, the list stays empty and Calculate is skipped. The length box and the
            // result labels keep whatever they showed before.
            if (m_clCalibrationContainer.Items.Count == 0) return;

            // Kalibrieren
            m_clCalibrationContainer.Calculate(m_dBoomLength);

            ListViewItem listItem = null;
            double winkel = 0.0;
            double winkelArcSin = 0.0;
            double differenz = 0;
            double winkelCos = 0.0;
            double use = 0;

            // Itemliste einfügen
            for (int i = 0; i < m_clCalibrationContainer.Items.Count; i++)
            {
                winkel = m_clCalibrationContainer.Items[i].Angle(m_eUnitAngles);
                // Angle in grad whose sine is the ratio of height to boom length. Example: height
                // 2.5 and boom 5 give Asin(0.5) = 30.
                winkelArcSin = aldenor.GEO.aldenorGeo.Rad2Angle(Math.Asin(m_clCalibrationContainer.Items[i].Height / m_dBoomLength), aldenor.GEO.eAldenorUnitAngle.grad);
                
                // Example with angle 100 and arcsine 30: differenz = 70 and winkelCos = 100 + 30 −
                // 180 = −50.
                differenz = winkel - winkelArcSin;
                // The following if picks differenz when the angle is at or below the item's
                // VerticalWinkel, and winkelCos otherwise. With VerticalWinkel 90, the angle 100
                // above shows −50 in the Diff.-Winkel column.
                winkelCos = winkel + winkelArcSin - 180;

                // Differenzen heraus finden, der Winkel kann wie bei 1 und 3 links oder sich rechts bewegen
                if (winkel <= m_clCalibrationContainer.Items[i].VerticalWinkel)
                    use = differenz;
                else
                    use = winkelCos;

                // For a tilt-bucket sensor, only this angle column is filled.
                listItem = new ListViewItem(winkel.ToString("F3"));
                if (!m_clCalibrationContainer.IsTiltBucketSensor)
                {
                    listItem.SubItems.Add(m_clCalibrationContainer.Items[i].Height.ToString("F3"));
                    listItem.SubItems.Add((m_clCalibrationContainer.Items[i].TurnedIn) ? "X" : " ");
                    listItem.SubItems.Add(m_clCalibrationContainer.Items[i].VerticalWinkel.ToString("F3"));
                    listItem.SubItems.Add(winkelArcSin.ToString("F3"));
                    listItem.SubItems.Add(differenz.ToString("F3"));
                    listItem.SubItems.Add(winkelCos.ToString("F3"));
                    // Unused items stop after the Wkl+ArcSin()-180 column. Only used items get the
                    // difference, the normalized angle, the calibrated height, the delta and the
                    // sine/cosine columns.
                    if (m_clCalibrationContainer.Items[i].Use)
                    {
                        // The angle is normalized in grad and then converted to radians for the
                        // Sin() and Cos() columns.
                        double normiert = m_clCalibrationContainer.NormalizedAngle(m_clCalibrationContainer.Items[i].Angle(aldenor.GEO.eAldenorUnitAngle.grad), aldenor.GEO.eAldenorUnitAngle.grad);
                        double radiant = aldenor.GEO.aldenorGeo.Angle2Rad(normiert, aldenor.GEO.eAldenorUnitAngle.grad);
                        listItem.SubItems.Add(use.ToString("F3"));
                        listItem.SubItems.Add(normiert.ToString("F3"));
                        listItem.SubItems.Add(m_clCalibrationContainer.Items[i].HoeheKalibriert.ToString("F3"));
                        listItem.SubItems.Add(m_clCalibrationContainer.Items[i].DeltaHeight.ToString("F3"));
                        listItem.SubItems.Add(Math.Sin(radiant).ToString("F3"));
                        listItem.SubItems.Add(Math.Cos(radiant).ToString("F3"));
                    }
                }


                // This raises ItemChecked; m_bNoEvent keeps that handler from acting on it.
                listItem.Checked = m_clCalibrationContainer.Items[i].Use;
                // The Tag holds the item's position in the container at the time of the rebuild.
                // The delete, modify and check handlers use it to map a row to an item, so the
                // list must be rebuilt after every change to the container.
                listItem.Tag = i;
                LV_Data.Items.Add(listItem);
            }

            // Columns in der Listview justieren
            for (int i = 0; i < LV_Data.Columns.Count; i++)
                LV_Data.Columns[i].Width = -2;

            // NumericUpDown throws when the value lies outside its Minimum/Maximum, which is ±400
            // for this box.
            NUD_Length.Value = (decimal)m_dBoomLength;
            // Shows the vertical and horizontal calibration angles in grad, followed by the
            // average height deviation.
            LBL_Kalibrierung_Val.Text = String.Format("V:{0:F3} H:{1:F3} / {2:F3}", m_clCalibrationContainer.VerticalCalibrationAngle(aldenor.GEO.eAldenorUnitAngle.grad),
                m_clCalibrationContainer.HorizontalCalibrationAngle(aldenor.GEO.eAldenorUnitAngle.grad),
                m_clCalibrationContainer.AvrgAbweichungHoehe);
            LBL_StandardAbw.Text = String.Format("{0:F3} / {1:F3}", m_clCalibrationContainer.StandardDeviationHeightVertical,
                m_clCalibrationContainer.StandardDeviationHeight);

            m_bNoEvent = false;
        }

        /// <summary>
        /// Hinzufügen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BUT_Kalibrierung_Add_Click(object sender, EventArgs e)
        {
            // NUD_DeltaH only allows −10 to 20, so heights outside that range cannot be entered.
            double deltaH = (double)NUD_DeltaH.Value;
            double angleX = (double)NUD_NeigungX.Value;
            bool eingedreht = ChkB_Eingedreht.Checked;

            // The angle is passed in m_eUnitAngles together with the unit, so the new item gets
            // the value as typed.
            m_clCalibrationContainer.Add(new Cl_AngleCalibration(angleX, deltaH, eingedreht, m_eUnitAngles));

            Fill_LV_Data();
        }

        /// <summary>
        /// Modifizieren
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BUT_Kalibrierung_Modi_Click(object sender, EventArgs e)
        {
            double deltaH = (double)NUD_DeltaH.Value;
            double angleX = (double)NUD_NeigungX.Value;
            bool eingedreht = ChkB_Eingedreht.Checked;

            // The inputs are read even when nothing is selected. Only the first selected row is
            // changed.
            if (LV_Data.SelectedItems.Count == 0) return;
            int index = (int)LV_Data.SelectedItems[0].Tag;

            // Werte übernehmen
            m_clCalibrationContainer.Items[index].AngleRadian = aldenor.GEO.aldenorGeo.Angle2Rad(angleX, m_eUnitAngles);
            // The angle was converted to radians in the line before, with the same unit as the
            // input box.
            m_clCalibrationContainer.Items[index].Height = deltaH;
            m_clCalibrationContainer.Items[index].TurnedIn = eingedreht;
            // The order is restored after the angle changes, so the row positions can move. The
            // rebuild that follows assigns new Tags.
            m_clCalibrationContainer.SortAngle();

            Fill_LV_Data();

        }

        /// <summary>
        /// Löschen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BUT_Kalibrierung_Del_Click(object sender, EventArgs e)
        {
            // Only the first selected row is deleted.
            if (LV_Data.SelectedItems.Count == 0) return;
            int index = (int)LV_Data.SelectedItems[0].Tag;

            // Löschen
            m_clCalibrationContainer.RemoveAt(index);

            Fill_LV_Data();

        }

        /// <summary>
        /// Kalibrieren
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BUT_Kalibrieren_Click(object sender, EventArgs e)
        {
            // Fill_LV_Data calls Calculate anyway, so this button marks the container as modified
            // and refreshes the results.
            m_clCalibrationContainer.Modified = true;
            Fill_LV_Data();

        }

        /// <summary>
        /// Alle löschen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BUT_Kalibrierung_Clear_Click(object sender, EventArgs e)
        {
            // After clearing, Fill_LV_Data takes its empty-container path.
            m_clCalibrationContainer.Clear();
            Fill_LV_Data();
        }

        /// <summary>
        /// Item wurde unbenuzt markiert
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LV_Data_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // Skips the check events caused by the rebuild itself.
            if (m_bNoEvent) return;
            if (e.Item == null) return;

            int index = (int)e.Item.Tag;
            // Passes the row's new check state to the item with the Tag's index. The rebuild that
            // follows shows or hides the result columns for that row.
            m_clCalibrationContainer.Set(index, e.Item.Checked);
            Fill_LV_Data();
        }

        /// <summary>
        /// Itemwechsel - kopieren bzw. anzeigen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LV_Data_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Copies the selected item's values into the input boxes. This way Modi changes a
            // point instead of the user typing it again.
            if (LV_Data.SelectedItems.Count != 1) return;

            // SelectedIndices is used instead of the Tag. This matches only because rows are added
            // in container order and the list is not sorted. A value outside ±400 throws.
            NUD_NeigungX.Value = (decimal)m_clCalibrationContainer.Items[LV_Data.SelectedIndices[0]].AngleDegree;
            NUD_DeltaH.Value = (decimal)m_clCalibrationContainer.Items[LV_Data.SelectedIndices[0]].Height;
            ChkB_Eingedreht.Checked = m_clCalibrationContainer.Items[LV_Data.SelectedIndices[0]].TurnedIn;
        }

        /// <summary>
        /// NumericNud wurde doppelt gecklickt damit boomLength aktulisieren
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NUD_Length_DoubleClick(object sender, EventArgs e)
        {
            // Only a double-click applies a typed length; changing the value alone has no effect.
            m_dBoomLength = (double)NUD_Length.Value;

            Fill_LV_Data();

        }

        /// <summary>
        /// Offset addieren
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BUT_Add_Offset_Click(object sender, EventArgs e)
        {
            // Example with offset 10 in grad: every item's angle grows by 10 grad, converted to
            // radians before the addition.
            double offset = (double)NUD_Offset.Value;

            for (int i = 0; i < m_clCalibrationContainer.Items.Count; i++)
                m_clCalibrationContainer.Items[i].AngleRadian += aldenor.GEO.aldenorGeo.Angle2Rad(offset, m_eUnitAngles);

            // The items are not re-sorted here. A shift of every item by the same amount keeps
            // their relative order except where the container wraps angles.
            m_clCalibrationContainer.Modified = true;
            Fill_LV_Data();
        }

        /// <summary>
        /// Offset subtrahieren
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BUT_Sub_Offset_Click(object sender, EventArgs e)
        {
            // Mirror of BUT_Add_Offset_Click: the same amount is subtracted from every item.
            double offset = (double)NUD_Offset.Value;

            for (int i = 0; i < m_clCalibrationContainer.Items.Count; i++)
                m_clCalibrationContainer.Items[i].AngleRadian -= aldenor.GEO.aldenorGeo.Angle2Rad(offset, m_eUnitAngles);

            m_clCalibrationContainer.Modified = true;
            Fill_LV_Data();
        }

        /// <summary>
        /// XML-Datei speichern
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BUT_Save_Click(object sender, EventArgs e)
        {
            // If the user cancels the dialog, nothing is written.
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Title = "Save Kalibrierungseinstellung";
            saveFileDialog1.Filter = "XML Files (*.xml)|*.xml";
            saveFileDialog1.InitialDirectory = Application.StartupPath;
            saveFileDialog1.OverwritePrompt = true;
            if (saveFileDialog1.ShowDialog() != DialogResult.OK)
                return;

            m_clCalibrationContainer.SerializeXML(saveFileDialog1.FileName);
        }

        /// <summary>
        /// XML-Datei laden
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BUT_Load_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Title = "Load Kalibrierungseinstellung";
            openFileDialog1.Filter = "XML Files (*.xml)|*.xml";
            openFileDialog1.InitialDirectory = Application.StartupPath;

            if (openFileDialog1.ShowDialog() != DialogResult.OK)
                return;

            // The boom length is taken from the loaded file, so the following Calculate uses the
            // length stored with the points.
            m_clCalibrationContainer = Cl_AngleCalibrationContainer.DeserializeXML(openFileDialog1.FileName);
            m_dBoomLength = m_clCalibrationContainer.Length;
            Fill_LV_Data();
        }

        /// <summary>
        /// Eventhandler für das Ändern der Sensorart 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChkB_IsTiltBucketSensor_CheckedChanged(object sender, EventArgs e)
        {
            // Only the container flag changes here. The list keeps its columns until the next
            // Fill_LV_Data.
            m_clCalibrationContainer.IsTiltBucketSensor = ChkB_IsTiltBucketSensor.Checked;
        }

        /// <summary>
        /// Eventhandler bei Änderung der Physikalischen Lage der Laserachse zur X-Achse in Richtung ccw
        /// oder im Uhrzeigersinn
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChkB_CW_CheckedChanged(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Ausrechnen der Probe aus Winkel und Boomlänge
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NUD_ProbeWkl_ValueChanged(object sender, EventArgs e)
        {
            // Angaben in Grad
            double wkl = (double)NUD_ProbeWkl.Value;
            // The probe is in grad and is normalized the same way as the used items. The group's
            // own label calls the result counter-clockwise with 0 along +X.
            double norm = m_clCalibrationContainer.NormalizedAngle(wkl, aldenor.GEO.eAldenorUnitAngle.grad);
            double wklRad = aldenor.GEO.aldenorGeo.Angle2Rad(norm, aldenor.GEO.eAldenorUnitAngle.grad);

            // Example: a normalized angle of 30 with boom 5 gives X = 4.330 and Z = 2.500.
            double x = Math.Cos(wklRad) * m_dBoomLength;
            double z = Math.Sin(wklRad) * m_dBoomLength;

            LBL_ProbeWklNorm.Text = norm.ToString("F3");
            LBL_ProbeX.Text = x.ToString("F3");
            LBL_ProbeZ.Text = z.ToString("F3");
        }

        private void BUT_Ok_Click(object sender, EventArgs e)
        {
            // The calling code reads this value to decide whether to keep the edited container.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void BUT_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Eventhandler für Zeichnen -nur zur Kontrolle der Daten
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BUT_Draw_Click(object sender, EventArgs e)
        {
            double winkel = 0.0;
            double wkl = 0.0;
            double wklRad = 0.0;

            // Unlike the list, the drawing uses the container's Length and not m_dBoomLength.
            double boomLaenge = m_clCalibrationContainer.Length;
            aldenor.GEO.Point3D p1 = new aldenor.GEO.Point3D();
            aldenor.GEO.Point3D p2 = new aldenor.GEO.Point3D();

            // Text written next to each line's end point.
            string text = string.Empty;

            // Vorhandene Teile löschen
            aldenor.VDRAW.CL_aldenorVDRAW.DeleteAllEntitiesOfLayer("0", m_vdDocument1);

            // Achsen vorbereiten
            aldenorDiagramm m_clDiagramm = new aldenorDiagramm(aldenor.Achse.eAchsTyp.linear, aldenor.Achse.eAchsTyp.linear);

            // Both axes span ±1.5 times the boom length; with a boom of 5 that is −7.5 to 7.5. The
            // base points put each axis at the lower or left end of that range.
            m_clDiagramm.AxisXR.MinValue = -boomLaenge*1.5;
            m_clDiagramm.AxisXR.MaxValue = boomLaenge*1.5;
            m_clDiagramm.AxisYH.MinValue = -boomLaenge*1.5;
            m_clDiagramm.AxisYH.MaxValue = boomLaenge*1.5;
            m_clDiagramm.AxisXR.BasePoint.Set(-boomLaenge * 1.5, 0.0, 0.0);
            m_clDiagramm.AxisYH.BasePoint.Set(0.0, -boomLaenge * 1.5, 0.0);

            m_clDiagramm.AxisXR.Legende = "X";
            m_clDiagramm.AxisYH.Legende = "Y";
            m_clDiagramm.AxisXR.TextHeight = 0.2;
            m_clDiagramm.AxisYH.TextHeight = 0.2;
            m_clDiagramm.AxisXR.StepTextValue = 1;
            m_clDiagramm.AxisXR.StepTicksValue = 1;
            m_clDiagramm.AxisYH.StepTextValue = 1;
            m_clDiagramm.AxisYH.StepTicksValue = 1;

            // Layer "0" is the layer that the next drawing pass empties again before drawing.
            m_clDiagramm.SetLayer("0");
            m_clDiagramm.SetFarbe(0);
            m_clDiagramm.Draw(m_vdDocument1);

            for (int i = 0; i < m_clCalibrationContainer.Items.Count; i++)
            {
                // Angle in the display unit, used only in the label text.
                winkel = m_clCalibrationContainer.Items[i].Angle(m_eUnitAngles);
                if (m_clCalibrationContainer.Items[i].Use)
                {
                    // Boomlänge in Grad einrechnen
                    wkl = m_clCalibrationContainer.NormalizedAngle(m_clCalibrationContainer.Items[i].Angle(aldenor.GEO.eAldenorUnitAngle.grad), aldenor.GEO.eAldenorUnitAngle.grad);
                    wklRad = aldenor.GEO.aldenorGeo.Angle2Rad(wkl, aldenor.GEO.eAldenorUnitAngle.grad);
                    // p1 is never changed in this method, so every used item is drawn as a ray
                    // from the same start point to its normalized angle at boom length.
                    p2.X = boomLaenge * Math.Cos(wklRad);
                    p2.Y = boomLaenge * Math.Sin(wklRad);

                    aldenor.VDRAW.CL_aldenorVDRAW.CreateLine(m_vdDocument1, p1, p2, "0", Color.Red, null);

                    // Label format: displayed angle / normalized angle / (X; Y), each with two
                    // decimals.
                    text = String.Format("{0:F2} / {1:F2} / ({2:F2}; {3:F2})", winkel, wkl, p2.X, p2.Y);
                    aldenor.VDRAW.CL_aldenorVDRAW.CreateText(m_vdDocument1, p2, text, VectorDraw.Professional.Constants.VdConstVerJust.VdTextVerTop,
                        VectorDraw.Professional.Constants.VdConstHorJust.VdTextHorLeft, 0.2, 0.0, "0", Color.Black, null);
               }
            }

            // The view is zoomed to all drawn entities, then set to the top view.
            m_vdDocument1.ActiveLayOut.ZoomExtents();
            m_vdDocument1.CommandAction.View3D("TOP");

 
        }


    }
}
