/*
 * Holds a simulated excavator state (GPS position, heading and sensor angles in gon) and lets the
 * form's buttons step it. An outside caller pushes live values in through UpdateData and reads the
 * stepped values back through GetManualData, while SimulationOn exposes the on/off toggle. The
 * radio buttons and checkbox choose what the arrow buttons move: the machine or the bucket, and
 * one of the two booms or the stick. Each angle step is delegated to SimulationStepAngle on the
 * matching calibration object of the excavator passed to the constructor.
 */
using System;
using System.Windows.Forms;

using talreLia;
using aldenor.GEO;

namespace garviLor
{
  public partial class FRM_BaggerControl : Form
  {

    /// <summary>
    /// Supplies the bucket dimensions and the calibration objects that perform every angle step; a
    /// null here makes the constructor throw when it reads the bucket dimensions.
    /// </summary>
    talreLia.Cl_Excavator m_clBagger = null;

    // Schalter
    bool m_bSimulationOn = false;
    /// <summary>
    /// These flags mirror the Checked state of the radio buttons and checkbox; the CheckedChanged
    /// handlers rewrite them on every change.
    /// </summary>
    bool m_bBagger = false;
    bool m_bLoeffel = false;
    bool m_bSchwenkloeffel = false;

    bool m_bAusleger1 = false;
    bool m_bAusleger2 = false;
    bool m_bStiel = false;

    bool m_bStep1_WklAuslegersensor = false;
    bool m_bStep2_WklAuslegersensor2 = false;
    bool m_bStep3_WklStielsensor = false;
    bool m_bStep4_WklLoeffelsensor = false;
    bool m_bStep5_WklSchwenkloeffelsensor = false;
    bool m_bStep6_WklOberwagenLgsensor = false;
    bool m_bStep7_WklOberwagenQuersensor = false;
    bool m_bStep8_Rotation = false;

    // schritwerte
    internal aldenor.GEO.Point3D m_clGpsPoint = new aldenor.GEO.Point3D();
    /// <summary>
    /// Heading in gon; the left and right handlers wrap it by one turn after each step.
    /// </summary>
    internal double m_dRotation = 0d;
    double m_dWklAuslegersensor = 0d;
    double m_dWklVerstellauslegersensor = 0d;
    double m_dWklStielsensor = 0d;
    double m_dWklStiel2sensor = 0d;
    double m_dWklLoeffelsensor = 0d;
    double m_dWklSchwenkloeffelsensor = 0d;
    double m_dWklRotatorsensor = 0d;
    double m_dWklOberwagenLgsensor = 0d;
    double m_dWklOberwagenQuersensor = 0d;
    double m_dWklSchwenkausleger = 0d;

    /// <summary>
    /// Setting Checked on the controls below raises their CheckedChanged handlers, which read the
    /// controls back into the flags, so flags and controls agree once the constructor ends.
    /// </summary>
    public FRM_BaggerControl(talreLia.Cl_Excavator clBagger)
    {
      InitializeComponent();
      m_clBagger = clBagger;

      m_bBagger = true;

      m_bSchwenkloeffel = m_clBagger.Loeffel.Dimensions.IsTilting;

      m_bAusleger1 = true;

      // Bagger and Ausleger 1 start selected, and the bucket option starts off.
      RB_Bagger.Checked = m_bBagger;
      RB_Loeffel.Checked = m_bLoeffel;

      // The swivel-bucket checkbox is shown only when the bucket's dimensions report tilting, and
      // in that case it also starts checked.
      ChkB_Schwenkloeffel.Visible = m_clBagger.Loeffel.Dimensions.IsTilting;
      ChkB_Schwenkloeffel.Checked = m_bSchwenkloeffel;

      RB_Ausleger1.Checked = m_bAusleger1;
      RB_Ausleger2.Checked = m_bAusleger2;
      RB_Stiel.Checked = m_bStiel;
    }

    #region Properties

    internal bool SimulationOn
    {
      get { return m_bSimulationOn; }
    }

    /// <summary>
    /// Copies the simulated state out to the caller; only the position, heading and listed angles
    /// are written, and the remaining ref arguments keep the values the caller passed in.
    /// </summary>
    internal void GetManualData(aldenor.GEO.Point3D clNewPosition, ref double dNewRichtung, 
      ref double dNewNeigung_X, ref double dNewNeigung_Y, 
      ref double dNewRotationSchwenkausleger,
      ref double dNewNeigungAusleger1, ref double dNewNeigungAusleger2, ref double dNewNeigungAusleger3, 
      ref double dNewNeigungStiel,
      ref double dNewNeigungXLoeffel, ref double dNewNeigungYLoeffel,
      ref double dNewRotationLoeffel)
    {
      clNewPosition.Set( m_clGpsPoint);
      dNewRichtung = m_dRotation;
      dNewRotationSchwenkausleger = m_dWklSchwenkausleger;
      dNewNeigungAusleger1 = m_dWklAuslegersensor;
      dNewNeigungAusleger2 = m_dWklVerstellauslegersensor ;
      dNewNeigungStiel = m_dWklStielsensor;
      dNewNeigungXLoeffel = m_dWklLoeffelsensor;
      dNewNeigungYLoeffel = m_dWklSchwenkloeffelsensor ;
      dNewRotationLoeffel = m_dWklRotatorsensor;

    }

    /// <summary>
    /// Overwrites the simulated state with the given values; Neigung X and Y go to the
    /// upper-carriage fields, and dNewNeigungAusleger3 is not stored.
    /// </summary>
    internal void UpdateData(aldenor.GEO.Point3D clNewPosition, double dNewRichtung,
      double dNewNeigung_X, double dNewNeigung_Y, 
      double dNewRotationSchwenkausleger,
      double dNewNeigungAusleger1, double dNewNeigungAusleger2, double dNewNeigungAusleger3, 
      double dNewNeigungStiel,
      double dNewNeigungXLoeffel, double dNewNeigungYLoeffel,
      double dNewRotationLoeffel)
    {
      m_clGpsPoint.Set( clNewPosition);
      m_dRotation = dNewRichtung;
      m_dWklOberwagenLgsensor = dNewNeigung_X;
      m_dWklOberwagenQuersensor = dNewNeigung_Y ;
      m_dWklSchwenkausleger = dNewRotationSchwenkausleger;
      m_dWklAuslegersensor = dNewNeigungAusleger1;
      m_dWklVerstellauslegersensor = dNewNeigungAusleger2 ;
      m_dWklStielsensor = dNewNeigungStiel;
      m_dWklLoeffelsensor= dNewNeigungXLoeffel ;
      m_dWklSchwenkloeffelsensor = dNewNeigungYLoeffel;
      m_dWklRotatorsensor = dNewRotationLoeffel;
    }

    #endregion

    #region Controls

    /// <summary>
    /// Flips the simulation flag; image 1 is shown while it is on and image 0 while it is off.
    /// </summary>
    private void BUT_Simulation_On_Click(object sender, EventArgs e)
    {
      m_bSimulationOn =! m_bSimulationOn;
       BUT_Simulation_On.ImageIndex = (m_bSimulationOn)?1:0;
    }

    /// <summary>
    /// Both radio buttons share this handler, so it re-reads both controls instead of looking at
    /// sender.
    /// </summary>
    private void RB_BaggerLoeffel_CheckedChanged(object sender, EventArgs e)
    {
      m_bBagger = RB_Bagger.Checked;
      m_bLoeffel = RB_Loeffel.Checked;
    }
   
    private void ChkB_Schwenkloeffel_CheckedChanged(object sender, EventArgs e)
    {
      m_bSchwenkloeffel = ChkB_Schwenkloeffel.Checked;
    }
    
    /// <summary>
    /// The three boom radio buttons share panel1, so only one is checked at a time and the up and
    /// down buttons move a single part.
    /// </summary>
    private void RB_Cl_Booms_CheckedChanged(object sender, EventArgs e)
    {
      m_bAusleger1 = RB_Ausleger1.Checked;
      m_bAusleger2 = RB_Ausleger2.Checked;
      m_bStiel = RB_Stiel.Checked;
    }

    // Ganz schön frickelig, da die Steps auch annehmen müssen, dass die Neigung die Nulllage nicht passieren
    // darf (plus minus). 1 oder -1 muss daher auch manchmal angepasst werden kann aber nicht bei jedem Schritt.

    private void BUT_Up_Click(object sender, EventArgs e)
    {
      // d is passed by ref and reused for each selected part, so any change one
      // SimulationStepAngle call makes to it carries into the next call.
      double d = 1.0d;
      if ( m_bAusleger1)
        m_dWklAuslegersensor = (double)m_clBagger.Ausleger1.WinkelCalibration.SimulationStepAngle(eAldenorUnitAngle.gon, m_dWklAuslegersensor, 0.0, 75.0, ref d);
      if (m_bAusleger2)
        m_dWklVerstellauslegersensor = (double)m_clBagger.Ausleger2.WinkelCalibration.SimulationStepAngle(eAldenorUnitAngle.gon, m_dWklVerstellauslegersensor, 0.0, 40.0, ref d);
      if (m_bStiel)
        m_dWklStielsensor = (double)m_clBagger.Stiel.WinkelCalibration.SimulationStepAngle(eAldenorUnitAngle.gon, m_dWklStielsensor, 230.0, 80.0, ref d );
    }

    private void BUT_Down_Click(object sender, EventArgs e)
    {
      double d = -1.0d;
      if (m_bAusleger1)
        m_dWklAuslegersensor = (double)m_clBagger.Ausleger1.WinkelCalibration.SimulationStepAngle(eAldenorUnitAngle.gon, m_dWklAuslegersensor, 0.0, 75.0, ref d);
      if (m_bAusleger2)
        m_dWklVerstellauslegersensor = (double)m_clBagger.Ausleger2.WinkelCalibration.SimulationStepAngle(eAldenorUnitAngle.gon, m_dWklVerstellauslegersensor, 0.0, 40.0, ref d);
      if (m_bStiel)
        m_dWklStielsensor = (double)m_clBagger.Stiel.WinkelCalibration.SimulationStepAngle(eAldenorUnitAngle.gon, m_dWklStielsensor, 230.0, 80.0, ref d);
    }
    
    private void BUT_Forward_Click(object sender, EventArgs e)
    {
      double d = 1.0d;
      // Moves the position one unit along the heading after converting the heading from gon to
      // radians; the backward handler passes -1 for the opposite direction.
      if (m_bBagger)
        m_clGpsPoint.AddOffset2D( aldenorGeo.Angle2Rad(m_dRotation,eAldenorUnitAngle.gon), d);
      // The bucket angle steps through the stick's second calibration object, not through a
      // calibration of its own.
      if (m_bLoeffel)
        m_dWklLoeffelsensor = (double)m_clBagger.Stiel.WinkelCalibration2.SimulationStepAngle(eAldenorUnitAngle.gon, m_dWklLoeffelsensor, 230.0, 80.0, ref d);
    }

    private void BUT_Backward_Click(object sender, EventArgs e)
    {
      double d = -1.0d;
      if (m_bBagger)
        m_clGpsPoint.AddOffset2D(aldenorGeo.Angle2Rad(m_dRotation, eAldenorUnitAngle.gon), d);
      if (m_bLoeffel)
        m_dWklLoeffelsensor = (double)m_clBagger.Stiel.WinkelCalibration2.SimulationStepAngle(eAldenorUnitAngle.gon, m_dWklLoeffelsensor, 230.0, 80.0, ref d);
    }

    private void BUT_Left_Click(object sender, EventArgs e)
    {
      double d = 1.0d;
      if (m_bBagger)
      {
        m_dRotation += d;
        // Wraps by one turn, so 400 + 1 = 401 becomes 1; the heading stays at or below 400.
        if( m_dRotation > 400.0d)
          m_dRotation -= 400d;
      }
      // The swivel bucket turns only when the bucket is selected and the swivel option is checked.
      if (m_bLoeffel && m_bSchwenkloeffel)
      {
        // Caps the swivel angle on the left: at 30.5 d becomes 0 and a zero step is passed, while
        // at exactly 30 one more step of 1 is still allowed.
        d = m_dWklSchwenkloeffelsensor > 30.0d? 0.0d: 1.0d;
        m_dWklSchwenkloeffelsensor = (double)m_clBagger.Stiel.WinkelCalibration2.SimulationStepAngle(eAldenorUnitAngle.gon, m_dWklSchwenkloeffelsensor, 230.0, 80.0, ref d);
      }
    }

    private void BUT_Right_Click(object sender, EventArgs e)
    {
      double d = -1.0d;
      if (m_bBagger)
      {
        m_dRotation += d;
        // Wraps by one turn, so 0 - 1 = -1 becomes 399; the heading stays at or above 0.
        if (m_dRotation < 0.0d)
          m_dRotation += 400d;
      }
      if (m_bLoeffel && m_bSchwenkloeffel)
      {
        // Mirror cap on the right: at -30 or below d becomes 0, while at -29.5 a step of -1 is
        // still passed.
        d = m_dWklSchwenkloeffelsensor <= -30.0d ? 0.0d : -1.0d;
        m_dWklSchwenkloeffelsensor = (double)m_clBagger.Stiel.WinkelCalibration2.SimulationStepAngle(eAldenorUnitAngle.gon, m_dWklSchwenkloeffelsensor, 230.0, 80.0, ref d);
      }
    }
    #endregion
    
  }
}
