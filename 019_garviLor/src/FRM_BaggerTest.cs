/*
 * Shows the live state of one machine, either a Cl_Excavator or a Cl_Caterpillar, and can feed
 * hand-entered sensor values back to its caller. The constructor picks the machine kind by its
 * runtime type, then fills the input spinners and coordinate labels from it, hiding the groups
 * that kind lacks. The Start button toggles m_bAcceptData, and every UpdateData path returns at
 * once while it is off. When it is on, incoming values go into the spinners unless manual mode is
 * on; in manual mode GetManualData reads the spinners back out instead. In the sensor calibration
 * group, a radio button picks one calibration container, which the list view shows and which can
 * be cleared or edited through FRM_Bagger_Calibration.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using aldenor.GEO;

using talreLia;

namespace garviLor
{
    public partial class FRM_BaggerTest : Form
    {
        /// <summary>
        /// Set only when the machine's exact runtime type is Cl_Excavator; otherwise it stays null
        /// and m_clRaupe is set. Most handlers test this field to tell which kind of machine the
        /// form shows.
        /// </summary>
        private Cl_Excavator m_clBagger = null;
        private Cl_Caterpillar m_clRaupe = null;
        /// <summary>
        /// The machine as passed in; the shown code reads only its GPS position from it, in the
        /// constructor.
        /// </summary>
        private CL_BaseMachine m_clMaschine = null;

        /// <summary>
        /// True until the excavator branch of the constructor finishes, so NUD_ValueChanged ignores
        /// the spinner values set during setup. The caterpillar branch never clears it.
        /// </summary>
        private bool m_bDialogStarts = true;
        /// <summary>
        /// Flipped by the Start button. While false, both UpdateData overloads and both refresh
        /// methods return without touching the form.
        /// </summary>
        private bool m_bAcceptData = false;
        /// <summary>
        /// Flipped by the manual data button. While true, the full UpdateData overload leaves the
        /// spinners alone, so values typed by hand stay put for GetManualData to read.
        /// </summary>
        private bool m_bManualTestOn = false;
        /// <summary>
        /// Set for the length of a label refresh, so a nested call to either refresh method returns
        /// without work. It is cleared again after the try/catch.
        /// </summary>
        private Boolean m_bCalculating = false;

        private Point3D m_clGpsPoint = new Point3D();

        bool m_bUpdtDeltaH_1 = true;
        bool m_bUpdtDeltaH_2 = true;
        bool m_bUpdtDeltaH_3 = true;

        /// <summary>
        /// Holds the calibration dialog only while it is open. It is set back to null whether the
        /// user confirms or cancels.
        /// </summary>
        FRM_Bagger_Calibration m_dlgCalibration = null;

        #region Dialog

        /// <summary>
        /// The machine passed in must be a Cl_Excavator or a Cl_Caterpillar; any other type fails
        /// the cast in the else branch.
        /// </summary>
        public FRM_BaggerTest(CL_BaseMachine clMaschine)
        {
            // Must come first, because the controls used below are created here. Their
            // ValueChanged handlers are already wired at this point, which is why m_bDialogStarts
            // starts true.
            InitializeComponent();

            m_clMaschine = clMaschine;
            // This is an exact type comparison, so a class derived from Cl_Excavator would take
            // the else branch and be cast to Cl_Caterpillar.
            if (clMaschine.GetType()==typeof(Cl_Excavator))
                m_clBagger = (Cl_Excavator)clMaschine;
            else
                m_clRaupe = (Cl_Caterpillar)clMaschine;

            // A width of -2 asks WinForms to size each column to fit its header text.
            LV_Calibration.Columns.Add("Winkel", -2, HorizontalAlignment.Right);
            LV_Calibration.Columns.Add("Höhe", -2, HorizontalAlignment.Right);

            // NumericUpDown throws ArgumentOutOfRangeException for a value outside the
            // Minimum/Maximum set in the designer, so a GPS position out of that range stops the
            // constructor.
            NUD_PosX.Value = (decimal)m_clMaschine.GPS_Position.X;
            NUD_PosY.Value = (decimal)m_clMaschine.GPS_Position.Y;
            NUD_PosZ.Value = (decimal)m_clMaschine.GPS_Position.Z;

            // Manual data entry is only offered once Start has switched data acceptance on.
            BUT_ManualData.Enabled = false;
            if (m_clBagger != null)
            {
                NUD_Richtung.Value = (decimal)m_clBagger.OberwagenRichtung;
                NUD_NeigungX.Value = (decimal)m_clBagger.OberwagenNeigung_X;
                NUD_NeigungY.Value = (decimal)m_clBagger.OberwagenNeigung_Y;
                if (m_clBagger.MitSchwenkausleger)
                {
                    // Needs at least three measured angles. Entries 0 and 1 bound the spinner in
                    // either order, and entry 2 is the current value. For example, 30 and -10 give
                    // a range of -10..30, and entry 2 is then copied into the machine as well.
                    if (m_clBagger.CalibrationSchwenkausleger.MeasuredAngles.Count >= 3)
                    {
                        NUD_RotationSchwenkausleger.Minimum =(decimal)Math.Min(m_clBagger.CalibrationSchwenkausleger.MeasuredAngles[0].AngleDegree, m_clBagger.CalibrationSchwenkausleger.MeasuredAngles[1].AngleDegree);
                        NUD_RotationSchwenkausleger.Maximum =(decimal)Math.Max(m_clBagger.CalibrationSchwenkausleger.MeasuredAngles[0].AngleDegree, m_clBagger.CalibrationSchwenkausleger.MeasuredAngles[1].AngleDegree);
                        NUD_RotationSchwenkausleger.Value = (decimal)m_clBagger.CalibrationSchwenkausleger.MeasuredAngles[2].AngleDegree;

                        m_clBagger.RotationSchwenkausleger = m_clBagger.CalibrationSchwenkausleger.MeasuredAngles[2].AngleDegree;
                    }
                }
                // Runs whether or not the swing-boom branch above ran. After that branch it writes
                // the value that was just set.
                NUD_RotationSchwenkausleger.Value = (decimal)m_clBagger.RotationSchwenkausleger;
                NUD_Ausleger1Laenge.Value = (decimal)m_clBagger.Ausleger1.Dimensions.Length;
                // Angles are stored in radians and shown in the machine's angle unit;
                // aldenorGeo.Rad2Angle does the conversion for every angle spinner below.
                NUD_Ausleger1NeigungX.Value = (decimal)aldenorGeo.Rad2Angle(m_clBagger.Ausleger1.MeasuredAngleRad, m_clBagger.UnitAngles);
                NUD_StielLaenge.Value = (decimal)m_clBagger.Stiel.Dimensions.Length;
                NUD_StielLaengeGD.Value = (decimal)m_clBagger.Stiel.Dimensions.Length_DG;
                NUD_StielLaengeDF.Value = (decimal)m_clBagger.Stiel.Dimensions.Length_DF;
                NUD_StielLaengeFH.Value = (decimal)m_clBagger.Stiel.Dimensions.Length_FH;
                NUD_StielNeigungX.Value = (decimal)aldenorGeo.Rad2Angle(m_clBagger.Stiel.MeasuredAngleRad, m_clBagger.UnitAngles);
                NUD_LoeffelLaengeGH.Value = (decimal)m_clBagger.Loeffel.Dimensions.Length_GH;
                NUD_LoeffelLaengeGI.Value = (decimal)m_clBagger.Loeffel.Dimensions.Length_GI;
                NUD_LoeffelLaengeGJ.Value = (decimal)m_clBagger.Loeffel.Dimensions.Length_GJ;
                NUD_LoeffelLaengeBJ.Value = (decimal)m_clBagger.Loeffel.Dimensions.Length_BJ;
                NUD_LoeffelLaengeGF.Value = (decimal)m_clBagger.Loeffel.Dimensions.Length_GF;
                // The checkbox only mirrors DistinctSensorX. Below, the same flag decides whether
                // the bucket X tilt spinner can be edited.
                ChkB_Schnellwechsler.Checked = m_clBagger.Loeffel.Dimensions.DistinctSensorX;

                // The stick and bucket dimensions are display only. Of the lengths, only the boom
                // lengths can be changed, by double-clicking their spinners.
                NUD_StielLaenge.Enabled = false;
                NUD_StielLaengeGD.Enabled = false;
                NUD_StielLaengeDF.Enabled = false;
                NUD_StielLaengeFH.Enabled = false;

                NUD_LoeffelLaengeGH.Enabled = false;
                NUD_LoeffelLaengeGI.Enabled = false;
                NUD_LoeffelLaengeGJ.Enabled = false;
                NUD_LoeffelLaengeBJ.Enabled = false;
                NUD_LoeffelLaengeGF.Enabled = false;
                ChkB_Schnellwechsler.Enabled = false;

                NUD_LoeffelNeigungX.Enabled = m_clBagger.Loeffel.Dimensions.DistinctSensorX;
                NUD_LoeffelNeigungX.Value = (decimal)aldenorGeo.Rad2Angle(m_clBagger.Loeffel.LoeffelMeasuredAngleRad, m_clBagger.UnitAngles);
                NUD_LoeffelNeigungY.Value = (decimal)aldenorGeo.Rad2Angle(m_clBagger.Loeffel.LoeffelMeasuredAngleRad, m_clBagger.UnitAngles);
                NUD_LoeffelDrehung.Value = (decimal)aldenorGeo.Rad2Angle(m_clBagger.Loeffel.TiltRotationRad, m_clBagger.UnitAngles);
                // The Y tilt input is enabled only for a bucket whose dimensions mark it as
                // tilting.
                ChkB_LoeffelNeigungY.Checked = m_clBagger.Loeffel.Dimensions.IsTilting;
                NUD_LoeffelNeigungY.Enabled = m_clBagger.Loeffel.Dimensions.IsTilting;

                // Delta H is end Z minus start Z. For example, a Position2.Z of 3.250 and a
                // Position1.Z of 1.100 show "Delta H: 2.150".
                LBL_Ausleger1_DeltaH.Text = String.Format("Delta H: {0:F3}", m_clBagger.Ausleger1.Position2.Z - m_clBagger.Ausleger1.Position1.Z);
                LBL_Ausleger1Pos1_X.Text = String.Format("X: {0:F3}", m_clBagger.Ausleger1.Position1.X);
                LBL_Ausleger1Pos1_Y.Text = String.Format("Y: {0:F3}", m_clBagger.Ausleger1.Position1.Y);
                LBL_Ausleger1Pos1_Z.Text = String.Format("Z: {0:F3}", m_clBagger.Ausleger1.Position1.Z);
                LBL_Ausleger1Pos2_X.Text = String.Format("X: {0:F3}", m_clBagger.Ausleger1.Position2.X);
                LBL_Ausleger1Pos2_Y.Text = String.Format("Y: {0:F3}", m_clBagger.Ausleger1.Position2.Y);
                LBL_Ausleger1Pos2_Z.Text = String.Format("Z: {0:F3}", m_clBagger.Ausleger1.Position2.Z);

                // With no second boom, its group and its radio button are hidden and its spinners
                // keep their designer values.
                GrpB_Ausleger2.Visible = m_clBagger.MitAusleger2;
                if (m_clBagger.MitAusleger2)
                {
                    NUD_Ausleger2Laenge.Value = (decimal)m_clBagger.Ausleger2.Dimensions.Length;
                    NUD_Ausleger2NeigungX.Value = (decimal)aldenorGeo.Rad2Angle(m_clBagger.Ausleger2.MeasuredAngleRad, m_clBagger.UnitAngles);

                    LBL_Ausleger2_DeltaH.Text = String.Format("Delta H: {0:F3}", m_clBagger.Ausleger2.Position2.Z - m_clBagger.Ausleger2.Position1.Z);
                    LBL_Ausleger2Pos1_X.Text = String.Format("X: {0:F3}", m_clBagger.Ausleger2.Position1.X);
                    LBL_Ausleger2Pos1_Y.Text = String.Format("Y: {0:F3}", m_clBagger.Ausleger2.Position1.Y);
                    LBL_Ausleger2Pos1_Z.Text = String.Format("Z: {0:F3}", m_clBagger.Ausleger2.Position1.Z);
                    LBL_Ausleger2Pos2_X.Text = String.Format("X: {0:F3}", m_clBagger.Ausleger2.Position2.X);
                    LBL_Ausleger2Pos2_Y.Text = String.Format("Y: {0:F3}", m_clBagger.Ausleger2.Position2.Y);
                    LBL_Ausleger2Pos2_Z.Text = String.Format("Z: {0:F3}", m_clBagger.Ausleger2.Position2.Z);
                }

                // The stick's Delta H is taken against the first boom's start point, not the
                // stick's own Position1. The same formula is used again in UpdateData_Bagger.
                LBL_Stiel_DeltaH.Text = String.Format("Delta H: {0:F3}", m_clBagger.Stiel.Position2.Z - m_clBagger.Ausleger1.Position1.Z);
                LBL_StielPos1_X.Text = String.Format("X: {0:F3}", m_clBagger.Stiel.Position1.X);
                LBL_StielPos1_Y.Text = String.Format("Y: {0:F3}", m_clBagger.Stiel.Position1.Y);
                LBL_StielPos1_Z.Text = String.Format("Z: {0:F3}", m_clBagger.Stiel.Position1.Z);
                LBL_StielPos2_X.Text = String.Format("X: {0:F3}", m_clBagger.Stiel.Position2.X);
                LBL_StielPos2_Y.Text = String.Format("Y: {0:F3}", m_clBagger.Stiel.Position2.Y);
                LBL_StielPos2_Z.Text = String.Format("Z: {0:F3}", m_clBagger.Stiel.Position2.Z);

                LBL_LoeffelLinks_X.Text = String.Format("X: {0:F3}", m_clBagger.Loeffel.LoeffelSpitzeLinks.X);
                LBL_LoeffelLinks_Y.Text = String.Format("Y: {0:F3}", m_clBagger.Loeffel.LoeffelSpitzeLinks.Y);
                LBL_LoeffelLinks_Z.Text = String.Format("Z: {0:F3}", m_clBagger.Loeffel.LoeffelSpitzeLinks.Z);
                LBL_LoeffelMitte_X.Text = String.Format("X: {0:F3}", m_clBagger.Loeffel.Position2.X);
                LBL_LoeffelMitte_Y.Text = String.Format("Y: {0:F3}", m_clBagger.Loeffel.Position2.Y);
                LBL_LoeffelMitte_Z.Text = String.Format("Z: {0:F3}", m_clBagger.Loeffel.Position2.Z);
                LBL_LoeffelRechts_X.Text = String.Format("X: {0:F3}", m_clBagger.Loeffel.LoeffelSpitzeRechts.X);
                LBL_LoeffelRechts_Y.Text = String.Format("Y: {0:F3}", m_clBagger.Loeffel.LoeffelSpitzeRechts.Y);
                LBL_LoeffelRechts_Z.Text = String.Format("Z: {0:F3}", m_clBagger.Loeffel.LoeffelSpitzeRechts.Z);

                // From here on NUD_ValueChanged no longer returns early. This happens only on the
                // excavator path.
                m_bDialogStarts = false;

                // Red marks the form as not accepting data; BUT_Start1_Click switches the colour
                // to green and back.
                BUT_Start1.BackColor = Color.Red;

                // Shows the first boom's calibration first. Checking RB_Ausleger1 then raises
                // RB_CheckedChanged, which fills the list again from the same container.
                Fill_LV_Calibration(LV_Calibration, m_clBagger.Ausleger1.WinkelCalibration, LBL_Sensor_Kalibrierung_Val);
                RB_Ausleger1.Checked = true;

                RB_Ausleger2.Visible = m_clBagger.MitAusleger2;
            }
            else
            {   // Isch ne Raupe :-)
                // The caterpillar path reuses the bucket group for the shield. It hides the boom
                // and stick groups and disables the inputs that have no shield counterpart.
                groupBox1.Text = "Schild (GPS)";
                groupBox4.Text = "Basispunkt Schild";
                NUD_Richtung.Value = (decimal)m_clRaupe.Shield.Richtung;
                NUD_NeigungX.Enabled = false;
                NUD_NeigungY.Enabled = false;
                NUD_RotationSchwenkausleger.Enabled = false;

                GrpB_Ausleger1.Visible = false;
                GrpB_Ausleger2.Visible = false;
                GrpB_Stiel.Visible = false;
                GrpB_Loeffel.Visible = true;
                GrpB_Loeffel.Text = "Schild";

                // The shield takes tilt in both axes, so both tilt spinners are enabled and
                // rotation is disabled.
                ChkB_LoeffelNeigungY.Checked = true;
                NUD_LoeffelNeigungX.Enabled = true;
                NUD_LoeffelNeigungY.Enabled = true;
                NUD_LoeffelDrehung.Enabled = false;
                NUD_LoeffelNeigungX.Value = (decimal)m_clRaupe.Shield.Neigung_X;
                NUD_LoeffelNeigungY.Value = (decimal)m_clRaupe.Shield.Neigung_Y;

                LBL_LoeffelLinks_X.Text = String.Format("X: {0:F3}", m_clRaupe.Shield.ShieldPosition_WorldBottomLeft.X);
                LBL_LoeffelLinks_Y.Text = String.Format("Y: {0:F3}", m_clRaupe.Shield.ShieldPosition_WorldBottomLeft.Y);
                LBL_LoeffelLinks_Z.Text = String.Format("Z: {0:F3}", m_clRaupe.Shield.ShieldPosition_WorldBottomLeft.Z);
                LBL_LoeffelMitte_X.Text = String.Format("X: {0:F3}", m_clRaupe.Shield.ActualMidPoint.X);
                LBL_LoeffelMitte_Y.Text = String.Format("Y: {0:F3}", m_clRaupe.Shield.ActualMidPoint.Y);
                LBL_LoeffelMitte_Z.Text = String.Format("Z: {0:F3}", m_clRaupe.Shield.ActualMidPoint.Z);
                LBL_LoeffelRechts_X.Text = String.Format("X: {0:F3}", m_clRaupe.Shield.ShieldPosition_WorldBottomRight.X);
                LBL_LoeffelRechts_Y.Text = String.Format("Y: {0:F3}", m_clRaupe.Shield.ShieldPosition_WorldBottomRight.Y);
                LBL_LoeffelRechts_Z.Text = String.Format("Z: {0:F3}", m_clRaupe.Shield.ShieldPosition_WorldBottomRight.Z);
            }
        }

        /// <summary>
        /// Places the form at the top right of the primary monitor. For example, a screen width of
        /// 1920 and a form width of 980 give Left = 940.
        /// </summary>
        private void FRM_BaggerTest_Load(object sender, EventArgs e)
        {
            Top = 0;
            Left = SystemInformation.PrimaryMonitorSize.Width - Width;
        }

        private void FRM_BaggerTest_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Rebuilds the list from one calibration container. Each row holds the angle in the
        /// machine's unit, the height, a checkbox taken from Use, and its index in Items as the
        /// Tag. The label then shows the vertical and horizontal calibration angles and the turning
        /// direction.
        /// </summary>
        void Fill_LV_Calibration(ListView clAktListView
                               , Cl_AngleCalibrationContainer clWklCalibration
                               , Label clAktLblValue)
        {
            clAktListView.Items.Clear();
            // The list is cleared even for a caterpillar, so it stays empty there.
            if (m_clBagger == null)
                return;
            ListViewItem LVItem = null;
            for (int i = 0; i < clWklCalibration.Items.Count; i++)
            {
                LVItem = new ListViewItem(clWklCalibration.Items[i].Angle(m_clBagger.UnitAngles).ToString("F3"));
                LVItem.SubItems.Add(clWklCalibration.Items[i].Height.ToString("F3"));
                LVItem.Checked = clWklCalibration.Items[i].Use;
                LVItem.Tag = i;
                clAktListView.Items.Add(LVItem);
            }
            // Resizes every column to its header again after the rows are added.
            for (int i = 0; i < clAktListView.Columns.Count; i++)
                clAktListView.Columns[i].Width = -2;

            clAktLblValue.Text = String.Format("v:{0:F3} h:{1:F3} {2}"
                                   , clWklCalibration.VerticalCalibrationAngle(m_clBagger.UnitAngles)
                                   , clWklCalibration.HorizontalCalibrationAngle(m_clBagger.UnitAngles)
                                   , clWklCalibration.Clockwise ? "cw" : "ccw");
        }

        #endregion

        #region Data Handling

        /// <summary>
        /// Read by callers to decide whether to take values from GetManualData rather than from
        /// their sensors.
        /// </summary>
        internal bool ManualTestOn
        {
            get
            {
                return m_bManualTestOn;
            }
        }

        /// <summary>
        /// Copies the current spinner values into the caller's point and ref variables, converting
        /// decimal to double. The point is changed in place, so the caller must pass an existing
        /// instance.
        /// </summary>
        internal void GetManualData(Point3D clNewPosition
                                  , ref double dNewRichtung
                                  , ref double dNewNeigung_X
                                  , ref double dNewNeigung_Y
                                  , ref double dNewRotationAusleger
                                  , ref double dNewNeigungAusleger1
                                  , ref double dNewNeigungAusleger2
                                  , ref double dNewNeigungAusleger3
                                  , ref double dNewNeigungStiel
                                  , ref double dNewNeigungXLoeffel
                                  , ref double dNewNeigungYLoeffel
                                  , ref double dNewRotationLoeffel)
        {
            clNewPosition.X = (double)NUD_PosX.Value;
            clNewPosition.Y = (double)NUD_PosY.Value;
            clNewPosition.Z = (double)NUD_PosZ.Value;

            dNewRichtung = (double)NUD_Richtung.Value;
            dNewNeigung_X = (double)NUD_NeigungX.Value;
            dNewNeigung_Y = (double)NUD_NeigungY.Value;

            dNewRotationAusleger = (double)NUD_RotationSchwenkausleger.Value;

            dNewNeigungAusleger1 = (double)NUD_Ausleger1NeigungX.Value;
            dNewNeigungAusleger2 = (double)NUD_Ausleger2NeigungX.Value;
            dNewNeigungStiel = (double)NUD_StielNeigungX.Value;

            dNewNeigungXLoeffel =(double) NUD_LoeffelNeigungX.Value;
            dNewNeigungYLoeffel =(double) NUD_LoeffelNeigungY.Value;
            dNewRotationLoeffel =(double) NUD_LoeffelDrehung.Value;
        }

        /// <summary>
        /// Callers push a full set of readings here. Nothing happens until Start is on. Outside
        /// manual mode each value is written into its spinner, and each must lie within that
        /// spinner's range or the assignment throws. The labels are then refreshed from the machine
        /// object, not from these arguments.
        /// </summary>
        internal void UpdateData(Point3D clNewPosition
                               , double dNewRichtung
                               , double dNewNeigung_X
                               , double dNewNeigung_Y
                               , double dNewRotationAusleger
                               , double dNewNeigungAusleger1
                               , double dNewNeigungAusleger2
                               , double dNewNeigungAusleger3
                               , double dNewNeigungStiel
                               , double dNewNeigungXLoeffel
                               , double dNewNeigungYLoeffel
                               , double dNewRotationLoeffel)
        {
            if (!m_bAcceptData)
                return;

            if (!ManualTestOn)
            {
                NUD_PosX.Value = (decimal)clNewPosition.X;
                NUD_PosY.Value = (decimal)clNewPosition.Y;
                NUD_PosZ.Value = (decimal)clNewPosition.Z;

                NUD_Richtung.Value = (decimal)dNewRichtung;
                NUD_NeigungX.Value = (decimal)dNewNeigung_X;
                NUD_NeigungY.Value = (decimal)dNewNeigung_Y;

                NUD_RotationSchwenkausleger.Value = (decimal)dNewRotationAusleger;

                NUD_Ausleger1NeigungX.Value = (decimal)dNewNeigungAusleger1;
                NUD_Ausleger2NeigungX.Value = (decimal)dNewNeigungAusleger2;
                NUD_StielNeigungX.Value = (decimal)dNewNeigungStiel;

                NUD_LoeffelNeigungX.Value =(decimal) dNewNeigungXLoeffel;
                NUD_LoeffelNeigungY.Value =(decimal) dNewNeigungYLoeffel;
                NUD_LoeffelDrehung.Value =(decimal) dNewRotationLoeffel;
            }
            // The refresh is chosen by machine kind, matching the branch the constructor took.
            if (m_clBagger != null)
                UpdateData_Bagger();
            else
                UpdateData_Caterpillar();
        }

        /// <summary>
        /// Updates only the three position spinners. Unlike the full overload, it ignores manual
        /// mode and does not refresh any labels.
        /// </summary>
        internal void UpdateData(Point3D clNewPosition
                               )
        {
            if (!m_bAcceptData)
                return;

            NUD_PosX.Value = (decimal)clNewPosition.X;
            NUD_PosY.Value = (decimal)clNewPosition.Y;
            NUD_PosZ.Value = (decimal)clNewPosition.Z;

        }
        ///
        /// UpdateData_Bagger: 
        /// 
        /// Gibt die aktuellen Werte im Fenster des Testbaggers aus.  
        ///  
        internal void UpdateData_Bagger()
        {
            // Both guards must pass: data acceptance must be on, and no refresh may already be
            // running.
            if (!m_bAcceptData)
                return;

            if (m_bCalculating)
                return;

            m_bCalculating = true;

            // Each calibrated angle label passes the body tilt in Y as the second argument to
            // NormalizedAngle. The bucket label uses the stick's second calibration container, not
            // a bucket container.
            try
            {
            // Fenster Stiel und Löffel .

                LBL_Ausleger1NeigungX.Text = m_clBagger.Ausleger1.WinkelCalibration.NormalizedAngle((double)NUD_Ausleger1NeigungX.Value, (double)NUD_NeigungY.Value, m_clBagger.UnitAngles).ToString("F3");

                // The second boom is read only when the machine has one, matching the hidden
                // group.
                if (m_clBagger.MitAusleger2)
                    LBL_Ausleger2NeigungX.Text = m_clBagger.Ausleger2.WinkelCalibration.NormalizedAngle((double)NUD_Ausleger2NeigungX.Value, (double)NUD_NeigungY.Value, m_clBagger.UnitAngles).ToString("F3");

                LBL_StielNeigungX.Text = m_clBagger.Stiel.WinkelCalibration.NormalizedAngle((double)NUD_StielNeigungX.Value, (double)NUD_NeigungY.Value, m_clBagger.UnitAngles).ToString("F3");

                LBL_LoeffelNeigungX.Text = m_clBagger.Stiel.WinkelCalibration2.NormalizedAngle((double)NUD_LoeffelNeigungX.Value, (double)NUD_NeigungY.Value, m_clBagger.UnitAngles).ToString("F3");

                
            // Hier: Basispunkt (Drehkreuz, KS-Ursprung), Länge Drehkreuz  - GPS-Koordinaten.

                LBL_BasePnt_X.Text = String.Format("X: {0:F3}", this.m_clBagger.AktBasisPkt_Drehkreuz.X);
                LBL_BasePnt_Y.Text = String.Format("Y: {0:F3}", this.m_clBagger.AktBasisPkt_Drehkreuz.Y);
                LBL_BasePnt_Z.Text = String.Format("Z: {0:F3}", this.m_clBagger.AktBasisPkt_Drehkreuz.Z);
                LBL_Dist_GPS.Text = String.Format("Dist.: {0:F3}",
                                                  m_clBagger.AktBasisPkt_Drehkreuz.Distance3D(m_clBagger.AktGPS_Position)
                                                 );

                // Shows the stored offsets from the base point to the GPS antenna and to the first
                // boom, as given by the machine object.
                LBL_BasePntGPS_X.Text = String.Format("X: {0:F3}", this.m_clBagger.DistBasePnt2GPS.X);
                LBL_BasePntGPS_Y.Text = String.Format("Y: {0:F3}", this.m_clBagger.DistBasePnt2GPS.Y);
                LBL_BasePntGPS_Z.Text = String.Format("Z: {0:F3}", this.m_clBagger.DistBasePnt2GPS.Z);
                
                LBL_BasePntAusleger1_X.Text = String.Format("X: {0:F3}", this.m_clBagger.DistBasePnt2Ausleger.X);
                LBL_BasePntAusleger1_Y.Text = String.Format("Y: {0:F3}", this.m_clBagger.DistBasePnt2Ausleger.Y);
                LBL_BasePntAusleger1_Z.Text = String.Format("Z: {0:F3}", this.m_clBagger.DistBasePnt2Ausleger.Z);



            // Hier: Komponenten des Baggers: Ausleger, Stiel, Löffel mit allen Positionen - KS-Koordinaten .   

                LBL_Ausleger1_DeltaH.Text = String.Format("Delta H: {0:F3}", m_clBagger.Ausleger1.Position2.Z - m_clBagger.Ausleger1.Position1.Z);
                // The same component labels the constructor fills, refreshed from the machine's
                // current positions.
                LBL_Ausleger1Pos1_X.Text = String.Format("X: {0:F3}", m_clBagger.Ausleger1.Position1.X);
                LBL_Ausleger1Pos1_Y.Text = String.Format("Y: {0:F3}", m_clBagger.Ausleger1.Position1.Y);
                LBL_Ausleger1Pos1_Z.Text = String.Format("Z: {0:F3}", m_clBagger.Ausleger1.Position1.Z);
                LBL_Ausleger1Pos2_X.Text = String.Format("X: {0:F3}", m_clBagger.Ausleger1.Position2.X);
                LBL_Ausleger1Pos2_Y.Text = String.Format("Y: {0:F3}", m_clBagger.Ausleger1.Position2.Y);
                LBL_Ausleger1Pos2_Z.Text = String.Format("Z: {0:F3}", m_clBagger.Ausleger1.Position2.Z);

                if (m_clBagger.MitAusleger2)
                {
                    LBL_Ausleger2_DeltaH.Text = String.Format("Delta H: {0:F3}", m_clBagger.Ausleger2.Position2.Z - m_clBagger.Ausleger2.Position1.Z);
                    LBL_Ausleger2Pos1_X.Text = String.Format("X: {0:F3}", m_clBagger.Ausleger2.Position1.X);
                    LBL_Ausleger2Pos1_Y.Text = String.Format("Y: {0:F3}", m_clBagger.Ausleger2.Position1.Y);
                    LBL_Ausleger2Pos1_Z.Text = String.Format("Z: {0:F3}", m_clBagger.Ausleger2.Position1.Z);
                    LBL_Ausleger2Pos2_X.Text = String.Format("X: {0:F3}", m_clBagger.Ausleger2.Position2.X);
                    LBL_Ausleger2Pos2_Y.Text = String.Format("Y: {0:F3}", m_clBagger.Ausleger2.Position2.Y);
                    LBL_Ausleger2Pos2_Z.Text = String.Format("Z: {0:F3}", m_clBagger.Ausleger2.Position2.Z);
                }

                LBL_Stiel_DeltaH.Text = String.Format("Delta H: {0:F3}", m_clBagger.Stiel.Position2.Z - m_clBagger.Ausleger1.Position1.Z);
                LBL_StielPos1_X.Text = String.Format("X: {0:F3}", m_clBagger.Stiel.Position1.X);
                LBL_StielPos1_Y.Text = String.Format("Y: {0:F3}", m_clBagger.Stiel.Position1.Y);
                LBL_StielPos1_Z.Text = String.Format("Z: {0:F3}", m_clBagger.Stiel.Position1.Z);
                LBL_StielPos2_X.Text = String.Format("X: {0:F3}", m_clBagger.Stiel.Position2.X);
                LBL_StielPos2_Y.Text = String.Format("Y: {0:F3}", m_clBagger.Stiel.Position2.Y);
                LBL_StielPos2_Z.Text = String.Format("Z: {0:F3}", m_clBagger.Stiel.Position2.Z);

                LBL_LoeffelLinks_X.Text = String.Format("X: {0:F3}", m_clBagger.Loeffel.LoeffelSpitzeLinks.X);
                LBL_LoeffelLinks_Y.Text = String.Format("Y: {0:F3}", m_clBagger.Loeffel.LoeffelSpitzeLinks.Y);
                LBL_LoeffelLinks_Z.Text = String.Format("Z: {0:F3}", m_clBagger.Loeffel.LoeffelSpitzeLinks.Z);
                LBL_LoeffelMitte_X.Text = String.Format("X: {0:F3}", m_clBagger.Loeffel.Position2.X);
                LBL_LoeffelMitte_Y.Text = String.Format("Y: {0:F3}", m_clBagger.Loeffel.Position2.Y);
                LBL_LoeffelMitte_Z.Text = String.Format("Z: {0:F3}", m_clBagger.Loeffel.Position2.Z);
                LBL_LoeffelRechts_X.Text = String.Format("X: {0:F3}", m_clBagger.Loeffel.LoeffelSpitzeRechts.X);
                LBL_LoeffelRechts_Y.Text = String.Format("Y: {0:F3}", m_clBagger.Loeffel.LoeffelSpitzeRechts.Y);
                LBL_LoeffelRechts_Z.Text = String.Format("Z: {0:F3}", m_clBagger.Loeffel.LoeffelSpitzeRechts.Z);
            }
            catch (Exception)
            {
                // An exception anywhere above leaves the remaining labels with their old text. The
                // flag is cleared so the next refresh can still run.
                m_bCalculating = false;
            }

            m_bCalculating = false;
        }

        /// <summary>
        /// Same gating and re-entry pattern as UpdateData_Bagger, applied to the shield and the
        /// caterpillar's base point.
        /// </summary>
        internal void UpdateData_Caterpillar()
        {
            if (!m_bAcceptData)
                return;

            if (m_bCalculating)
                return;

            m_bCalculating = true;
            try
            {
                // The shield tilt is shown as stored, without passing through any calibration
                // container.
                LBL_LoeffelNeigungX.Text = m_clRaupe.Shield.Neigung_X.ToString("F3");

                LBL_BasePnt_X.Text = String.Format("X: {0:F3}", m_clRaupe.AktBasisPkt.X);
                LBL_BasePnt_Y.Text = String.Format("Y: {0:F3}", m_clRaupe.AktBasisPkt.Y);
                LBL_BasePnt_Z.Text = String.Format("Z: {0:F3}", m_clRaupe.AktBasisPkt.Z);
                LBL_Dist_GPS.Text = String.Format("Dist.: {0:F3}", m_clRaupe.AktBasisPkt.Distance3D(m_clRaupe.GPS_Position));

                LBL_LoeffelLinks_X.Text = String.Format("X: {0:F3}", m_clRaupe.Shield.ShieldPosition_WorldBottomLeft.X);
                LBL_LoeffelLinks_Y.Text = String.Format("Y: {0:F3}", m_clRaupe.Shield.ShieldPosition_WorldBottomLeft.Y);
                LBL_LoeffelLinks_Z.Text = String.Format("Z: {0:F3}", m_clRaupe.Shield.ShieldPosition_WorldBottomLeft.Z);
                LBL_LoeffelMitte_X.Text = String.Format("X: {0:F3}", m_clRaupe.Shield.ActualMidPoint.X);
                LBL_LoeffelMitte_Y.Text = String.Format("Y: {0:F3}", m_clRaupe.Shield.ActualMidPoint.Y);
                LBL_LoeffelMitte_Z.Text = String.Format("Z: {0:F3}", m_clRaupe.Shield.ActualMidPoint.Z);
                LBL_LoeffelRechts_X.Text = String.Format("X: {0:F3}", m_clRaupe.Shield.ShieldPosition_WorldBottomRight.X);
                LBL_LoeffelRechts_Y.Text = String.Format("Y: {0:F3}", m_clRaupe.Shield.ShieldPosition_WorldBottomRight.Y);
                LBL_LoeffelRechts_Z.Text = String.Format("Z: {0:F3}", m_clRaupe.Shield.ShieldPosition_WorldBottomRight.Z);
            }
            catch (Exception)
            {
                m_bCalculating = false;
            }

            m_bCalculating = false;
        }
        #endregion

        #region GUI Events

        /// <summary>
        /// Refreshes the excavator labels on demand, subject to the same acceptance and re-entry
        /// guards.
        /// </summary>
        private void BUT_Calculate_Click(object sender, EventArgs e)
        {
            UpdateData_Bagger();
        }
        private void BUT_Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Only an excavator can be saved. Cancelling the dialog returns without writing; otherwise
        /// the machine writes itself as XML to the chosen file.
        /// </summary>
        private void BUT_Save_Click(object sender, EventArgs e)
        {
            if (m_clBagger == null)
                return;

            SaveFileDialog clDlg = new SaveFileDialog();

            clDlg.Title = "Save Bagger-Einstellung";
            clDlg.Filter = "XML Files (*.xml)|*.xml";
            clDlg.InitialDirectory = Application.StartupPath;
            clDlg.OverwritePrompt = true;

            if (clDlg.ShowDialog() != DialogResult.OK)
                return;

            m_clBagger.SerializeXML(clDlg.FileName);
        }

        /// <summary>
        /// When Start is switched off while manual mode is on, the manual button is clicked first
        /// so its flag and colour go back to off. For example, with accept and manual both true:
        /// the click turns manual off and red, accept turns false, Start turns red, and the manual
        /// button is disabled.
        /// </summary>
        private void BUT_Start1_Click(object sender, EventArgs e)
        {
            if (m_bAcceptData && m_bManualTestOn)
                BUT_ManualData.PerformClick();

            m_bAcceptData = !m_bAcceptData;
            if (!m_bAcceptData)
                m_bManualTestOn = false;
            BUT_Start1.BackColor = m_bAcceptData ? Color.Green : Color.Red;
            BUT_ManualData.Enabled = m_bAcceptData;
        }


        /// <summary>
        /// Only reachable while data acceptance is on, because BUT_Start1_Click enables this button
        /// only then.
        /// </summary>
        private void BUT_ManualData_Click(object sender, EventArgs e)
        {
            m_bManualTestOn = !m_bManualTestOn;

            BUT_ManualData.BackColor = m_bManualTestOn ? Color.Green : Color.Red;
        }

        private void BUT_Transformation_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Shared by most spinners. It returns during construction and otherwise does no work at
        /// present.
        /// </summary>
        private void NUD_ValueChanged(object sender, EventArgs e)
        {
            if (m_bDialogStarts)
                return;
            
            if (m_bAcceptData)
            {
            }
        }

        #endregion

        /// <summary>
        /// Switching between radio buttons raises this handler for both the unchecked and the
        /// checked one. Each call fills the list from whichever button is checked at that moment.
        /// </summary>
        private void RB_CheckedChanged(object sender, EventArgs e)
        {
            if (m_clBagger == null)
                return;
            if (RB_Ausleger1.Checked)
                Fill_LV_Calibration(LV_Calibration, m_clBagger.Ausleger1.WinkelCalibration, LBL_Sensor_Kalibrierung_Val);
            else if (RB_Ausleger2.Checked)
                Fill_LV_Calibration(LV_Calibration, m_clBagger.Ausleger2.WinkelCalibration, LBL_Sensor_Kalibrierung_Val);
            else if (RB_Stiel.Checked)
                Fill_LV_Calibration(LV_Calibration, m_clBagger.Stiel.WinkelCalibration, LBL_Sensor_Kalibrierung_Val);
            else if (RB_Stiel_Löffel.Checked)
                Fill_LV_Calibration(LV_Calibration, m_clBagger.Stiel.WinkelCalibration2, LBL_Sensor_Kalibrierung_Val);
            else if (RB_Schwenklöffel.Checked)
                Fill_LV_Calibration(LV_Calibration, m_clBagger.Loeffel.TiltCalibration, LBL_Sensor_Kalibrierung_Val);
        }

        /// <summary>
        /// Clears the selected component's calibration in the machine, then shows the now-empty
        /// container. The stick/bucket-linkage choice clears the stick's second container.
        /// </summary>
        private void BUT_Sensor_Kalibrierung_Clear_Click(object sender, EventArgs e)
        {
            if (m_clBagger == null)
                return;

            Cl_AngleCalibrationContainer calWklKalibration = null;
            if (RB_Ausleger1.Checked)
            {
                m_clBagger.Ausleger1.Clear_AngleCalibration();
                calWklKalibration = m_clBagger.Ausleger1.WinkelCalibration;
            }
            else if (RB_Ausleger2.Checked)
            {
                m_clBagger.Ausleger2.Clear_AngleCalibration();
                calWklKalibration = m_clBagger.Ausleger2.WinkelCalibration;
            }
            else if (RB_Stiel.Checked)
            {
                m_clBagger.Stiel.Clear_AngleCalibration();
                calWklKalibration = m_clBagger.Stiel.WinkelCalibration;
            }
            else if (RB_Stiel_Löffel.Checked)
            {
                m_clBagger.Stiel.Clear_AngleCalibration2();
                calWklKalibration = m_clBagger.Stiel.WinkelCalibration2;
            }
            else if (RB_Schwenklöffel.Checked)
            {
                m_clBagger.Loeffel.TiltCalibration.Clear();
                calWklKalibration = m_clBagger.Loeffel.TiltCalibration;
            }
            Fill_LV_Calibration(LV_Calibration, calWklKalibration, LBL_Sensor_Kalibrierung_Val);
        }

        /// <summary>
        /// Edits a clone, so cancelling the dialog leaves the machine's calibration as it was. The
        /// length passed to the dialog is the component length, the stick's DF length for the
        /// bucket linkage, or 0 for the tilt bucket.
        /// </summary>
        private void BUT_Sensor_Kalibrieren_Click(object sender, EventArgs e)
        {
            if (m_clBagger == null)
                return;

            Cl_AngleCalibrationContainer calWklKalibration = null;
            double dWklLength = 0;
            if (RB_Ausleger1.Checked)
            {
                calWklKalibration = m_clBagger.Ausleger1.WinkelCalibration.Clone();
                dWklLength = m_clBagger.Ausleger1.Dimensions.Length;
            }
            else if (RB_Ausleger2.Checked)
            {
                calWklKalibration = m_clBagger.Ausleger2.WinkelCalibration.Clone();
                dWklLength = m_clBagger.Ausleger2.Dimensions.Length;
            }
            else if (RB_Stiel.Checked)
            {
                calWklKalibration = m_clBagger.Stiel.WinkelCalibration.Clone();
                dWklLength = m_clBagger.Stiel.Dimensions.Length;
            }
            else if (RB_Stiel_Löffel.Checked)
            {
                calWklKalibration = m_clBagger.Stiel.WinkelCalibration2.Clone();
                dWklLength = m_clBagger.Stiel.Dimensions.Length_DF;
            }
            else if (RB_Schwenklöffel.Checked)
            {
                calWklKalibration = m_clBagger.Loeffel.TiltCalibration.Clone();
                dWklLength = 0;
            }
            m_dlgCalibration = new FRM_Bagger_Calibration(calWklKalibration, dWklLength);
            // The dialog is modal, so the radio selection cannot change before the result is
            // written back below.
            DialogResult eRet = m_dlgCalibration.ShowDialog();
            if (eRet != DialogResult.OK)
            {
                m_dlgCalibration = null;
                return;
            }
            // On OK, the dialog's container replaces the machine's container for the same
            // component that was chosen before the dialog opened.
            calWklKalibration = m_dlgCalibration.m_clCalibrationContainer;
            m_dlgCalibration = null;

            if (RB_Ausleger1.Checked)
            {
                m_clBagger.Ausleger1.WinkelCalibration = calWklKalibration;
            }
            else if (RB_Ausleger2.Checked)
            {
                m_clBagger.Ausleger2.WinkelCalibration = calWklKalibration;
            }
            else if (RB_Stiel.Checked)
            {
                m_clBagger.Stiel.WinkelCalibration = calWklKalibration;
            }
            else if (RB_Stiel_Löffel.Checked)
            {
                m_clBagger.Stiel.WinkelCalibration2 = calWklKalibration;
            }
            else if (RB_Schwenklöffel.Checked)
            {
                m_clBagger.Loeffel.TiltCalibration = calWklKalibration;
            }
            Fill_LV_Calibration(LV_Calibration, calWklKalibration, LBL_Sensor_Kalibrierung_Val);
        }

        /// <summary>
        /// Double-clicking writes the spinner's length into the machine and empties that boom's
        /// calibration, dropping entries measured with the old length. Its group is hidden on the
        /// caterpillar path, so this is only reached with an excavator.
        /// </summary>
        private void NUD_Ausleger1Laenge_DoubleClick(object sender, EventArgs e)
        {
            m_clBagger.Ausleger1.Dimensions.Length = (double)NUD_Ausleger1Laenge.Value;
            m_clBagger.Ausleger1.WinkelCalibration.Clear();
        }

        /// <summary>
        /// Same as for the first boom. This group is visible only when the excavator has a second
        /// boom.
        /// </summary>
        private void NUD_Ausleger2Laenge_DoubleClick(object sender, EventArgs e)
        {
            m_clBagger.Ausleger2.Dimensions.Length = (double)NUD_Ausleger2Laenge.Value;
            m_clBagger.Ausleger2.WinkelCalibration.Clear();
        }

        private void ChkB_Schnellwechsler_CheckedChanged(object sender, EventArgs e)
        {

        }

    }
}
