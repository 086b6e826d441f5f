/*
 * Handles the navigation form's temporary-line and split-view buttons, mouse input from the
 * drawing control, the two distance light bars, the distance labels, view switching and the
 * redrawing of the offset polyline. On mouse down in the top view, the pixel position is mapped
 * through the document's pixel-to-view and view-to-world matrices. The resulting world point then
 * moves either the rover/GPS point or the machine point, and the shown values are refreshed; in
 * other cases the position is kept as a pan start. m_bVdMouseDown is set on mouse down and cleared
 * on mouse up, so a repeated down event in between is ignored. ChangeToView sets clip distances
 * and light direction, loads a saved workspace view by name and passes it to the rover or base
 * machine, whose returned view becomes m_eAktView.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Windows.Media;

using Keys = System.Windows.Forms.Keys;
using Timer = System.Windows.Forms.Timer;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;
using Color = System.Drawing.Color;

using VectorDraw.Geometry;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

using VectorDraw.Professional.Constants;
using VectorDraw.Professional.Dialogs;

using aldenor.Tools;


using zendeNia;
using zendeNia.Global;


using obmeno.PaL.VDTools;
using talreLia;
using MathNet.Numerics.LinearAlgebra.Factorization;

using Logger = obmeno.Util.Logger;

namespace garviLor
{
	/// <summary>
	/// Das Hauptausgabefenster von OBMENO-Pilot
	/// </summary>
	public partial class FRM_Navi : TFRM_BandeU, jaltaVan.IHandles_Buttons
	{
		/// <summary>
		/// Toggles temporary-line mode. Switching on marks BUT_Layer golden, selects LineStay
		/// measurement with m_bDigiLine set, removes any kept temp line and hides the line-measure
		/// button. Switching off is refused with a message box while a line still has points;
		/// otherwise it restores Line mode and then runs BUT_LineMeasure_Click with the same
		/// arguments.
		/// </summary>
		private void TempLine_Click(object sender, EventArgs e)
		{
			if(m_tempLineState == eTempLineState.off)
			{
				BUT_Layer.BackColor = m_StateDepColor[buttonModeColors.GoldenEnabled];//BUTTONS_TABU
				BUT_LineMeasure.BackColor = m_StateDepColor[buttonModeColors.NormalEnabled];//BUTTONS_TABU
				m_tempLineState = eTempLineState.on;
				m_MeasurementMode = measurementMode.LineStay;
				m_bDigiLine = true;
				// The kept temp line is taken out of both the point/line collection and the
				// document before a new one is drawn; clearing the flag stops a second removal on
				// the next switch-on.
				if(tempLinePresent)
				{
					m_allPointsAndLines.Lines.Remove(tempLine, m_vdDocument1);
					tempLinePresent = false;
				}
				BUT_LineMeasure.Visible = false;
			}
			else //m_tempLineState == eTempLineState.on
			{
				// m_curNrOfPointsInLine above zero means a line is still being digitised, so the
				// mode stays on and the state is left untouched.
				if (m_curNrOfPointsInLine > 0)
				{
					string strTmp = CL_aldenorString.DefLinesCrLf(Cl_Global.m_clResources.Translate("MSG_PleaseEndLineMsmt","Bitte erst Linie beenden|bzw Linien-Messmodus verlassen"));

					using (OBMENOMessageBoxen.ObmenoMessageBox obmenoMsgBox = new OBMENOMessageBoxen.ObmenoMessageBox(OBMENOMessageBoxen.MsgTitle.MessageBoxTypeRedExclamationMark, OBMENOMessageBoxen.ButLayout.Ok, strTmp, new Point(0,0), new Size(720, 560), Cl_Global.LanguageObmeno))
					{
						if (obmenoMsgBox.ShowDialog() == DialogResult.OK)
						{
							obmenoMsgBox.Dispose();
						}
					}
				}
				else
				{
					BUT_Layer.BackColor = m_StateDepColor[buttonModeColors.NormalEnabled];//BUTTONS_TABU
					BUT_LineMeasure.BackColor = m_StateDepColor[buttonModeColors.GoldenEnabled];//BUTTONS_TABU
					m_tempLineState = eTempLineState.off;
					m_MeasurementMode = measurementMode.Line;
					// The flag is set before BUT_LineMeasure_Click runs, so the next switch-on
					// knows a temp line exists and removes it.
					tempLinePresent = true;
					BUT_LineMeasure_Click(sender, e);
					BUT_LineMeasure.Visible = true;
				}
			}
		}

    // 2-TOUCH-FREE' SCREEN EVENTS
    /// <summary>
    /// SPLITFENSTER
    /// </summary>
    private void BUT_Split_Click(object sender, EventArgs e)
    {
      updateFirstCall = false;

      // ImageIndex doubles as the state: 2 means single view, so a click splits into two vertical
      // viewports, shows LBL_BarRight and switches to image 0; any other index returns to single
      // view. The baugrube assistant is only told about the split when it is the active assistant.
      if (this.BUT_Split.ImageIndex == 2)
      {
				this.LBL_BarRight.Visible = true;
				this.BUT_Split.ImageIndex = 0;// ATTENTION: index of image in ImageList components is 0
				SetMultiView(true, vdLayoutSplit.SplitStyleEnum.TwoVertViewports);
        if (assistantActive == eAssistantActive.baugrube) baugrube.BaugrubeSplit = true;
      }
      else
			{
				this.LBL_BarRight.Visible = false;
				this.BUT_Split.ImageIndex = 2;// ATTENTION: index of image in ImageList components is 0
				SetMultiView(false, vdLayoutSplit.SplitStyleEnum.TwoVertViewports);
        if (assistantActive == eAssistantActive.baugrube) baugrube.BaugrubeSplit = false;
			}
    }

    // 2-TOUCH-FREE' SCREEN EVENTS
		/// <summary>
		/// DGM_Box-CheckedChanged
		/// </summary>
		private void ChkB_DGMbox_CheckedChanged(Object sender, EventArgs e)
		{
			// The subset flag follows ChkBox_Tracing's Checked state, and the range is set back to
			// 30 m on every change.
			m_clBaseUnit.UseDGMsubset = ChkBox_Tracing.Checked;
			m_clBaseUnit.RangeOfDGMsubset = 30; // m
		}

    #region on VD-Control Events
    /// <summary>
    /// Chooses one of three actions from the rover flag, the current view, the working mode and
    /// m_PanActive: place the GPS point, place the machine point, or start a pan.
    /// </summary>
    private void On_VdDoc_vdMouseDown(MouseEventArgs e, ref bool cancel)
    {
      // A down event that arrives before the matching up event, or while mouse events are switched
      // off, is dropped without any change.
      if ((m_bVdMouseDown) || (m_bMouseEventOff))
      {
        // protect from simultaneiously getting two vdMouseDown events (or more) (was VdControl bug until release 2.60 but release 2.40 works ok)
        return;
      }

      // Set before branching so that re-entrant down events are ignored; only On_VdDoc_vdMouseUp
      // clears it.
      m_bVdMouseDown = true;

      // 0 GPS
      if ((IstRover) && (m_eAktView == eView.Top) &&
          ((m_workingMode == eWorkingMode.all) || (m_workingMode == eWorkingMode.joystick) ||
           ((IstRover == false) && (m_workingMode == eWorkingMode.hybrid))) && (!m_PanActive))
      {
        // Clicks outside the active viewport are ignored.
        if (m_clBaseUnit.ViewStatus.PositionInActiveViewport(m_vdDocument1, vdBaseControl1, e.X, e.Y, false) == false)
        {
          return;
        }

        // Two-step mapping: screen pixel to view coordinates, then view to world coordinates,
        // which gives the world point under the cursor in unitPt.
        gPoint pixelPoint = new gPoint(e.X, e.Y);
        gPoint point0 = new gPoint();
        m_vdDocument1.Pixel2ViewMatrix.TransformPt(pixelPoint, point0);
        gPoint unitPoint = new gPoint();
        gPoint unitPt = new gPoint();
        m_vdDocument1.View2WorldMatrix.TransformPt(point0, unitPt);

				// The test is true for noGnss, all, nothing or hybrid; then the GPS point is set
				// directly, and any other mode goes through GpsPointSet.
				if (!(m_workingMode != eWorkingMode.noGnss && m_workingMode != eWorkingMode.all && m_workingMode != eWorkingMode.nothing) || m_workingMode == eWorkingMode.hybrid)
					m_clGpsPoint.Set(unitPt.x, unitPt.y, unitPt.z);
				else
					GpsPointSet(unitPt.x, unitPt.y, unitPt.z);

				// With a terrain model loaded, InterpolPktHoehe is called on the GPS point with an
				// offset of -1 passed by reference.
				if (m_clAldenorDGM_VD_Akt != null)
        {
          int anOffset = -1;
          m_clAldenorDGM_VD_Akt.InterpolPktHoehe(m_clGpsPoint, ref anOffset);
        }
        // The rover's base point height is added on top of Z before the point becomes the rover
        // position.
        m_clGpsPoint.Z += m_clRover.BasePntHoehe;

        // The rover position is updated and the displayed values are redrawn with it.
        m_clRover.AktGPS_Position.Set(m_clGpsPoint);
        UpdateValues(m_clRover, m_eAktView, true);
      }

      // 0i SEMI_OBMENO_CONTROL
      else if ((m_eAktView == eView.Top) &&
               ((m_workingMode == eWorkingMode.all) || (m_workingMode == eWorkingMode.hybrid) || (m_workingMode == eWorkingMode.joystick)) && (!m_PanActive))
      {
        // Same viewport check as the GPS branch: clicks outside the active viewport do nothing.
        if (!m_clBaseUnit.ViewStatus.PositionInActiveViewport(m_vdDocument1, vdBaseControl1, e.X, e.Y, false)) return;

        m_bVdMouseDown = true;

        gPoint pixelPoint = new gPoint(e.X, e.Y);
        gPoint point0 = new gPoint();
        m_vdDocument1.Pixel2ViewMatrix.TransformPt(pixelPoint, point0);
        gPoint unitPoint = new gPoint();
        gPoint unitPt = new gPoint();
        m_vdDocument1.View2WorldMatrix.TransformPt(point0, unitPt);

        // Only x and y come from the click; Z keeps the GPS point's previous height.
        m_clGpsPoint.Set(unitPt.x, unitPt.y, m_clGpsPoint.Z);

        // Values are refreshed for the base machine, not the rover.
        UpdateValues(m_clBaseMaschine, m_eAktView, true);

        if ((m_workingMode == eWorkingMode.hybrid) || ((m_workingMode == eWorkingMode.simulation))) // provide crash event (for testing and demoing crash, only)
        {
          BUT_ProvokeCrash.Visible = true;
          BUT_ProvokeCrash.Enabled = true;
        }
      }

      // 1 PAN by mouse
      else
      {
        // Start and last pixel both begin at the click position, so a pan starts with zero
        // movement.
        m_clVdPntStart.X = e.X;
        m_clVdPntStart.Y = e.Y;
        m_clVdPntLast.X = e.X;
        m_clVdPntLast.Y = e.Y;
      }
    }


    /// <summary>
    /// vdDocument-Event vdMouseUp
    /// </summary>
    private void On_VdDoc_vdMouseUp(MouseEventArgs e, ref bool cancel)
    {
      // Re-arms mouse-down handling for the next press.
      m_bVdMouseDown = false;
    }

    /// <summary>
    /// vdDocument-Event vdMouseWheel
    /// </summary>
    private void On_VdDoc_vdMouseWheel(MouseEventArgs e, ref bool cancel)
    {
      // ZOOM
      if (e.Delta > 0)
      {
        // A positive wheel delta zooms with factor 1.25; a zero or negative delta zooms with 0.75.
        m_vdDocument1.CommandAction.Zoom("S", 1.25, 0);
      }
      else
      {
        m_vdDocument1.CommandAction.Zoom("S", 0.75, 0);
      }
    }

    private void On_VdDoc_vdMouseMove(MouseEventArgs e, ref bool cancel)
    {
    }


    /// <summary>
    /// Doppelklick in den vdControl-Bereich wird nicht benutzt 
    /// </summary>
    /// <param name="e"></param>
    /// <param name="cancel"></param>
    private void OnVdDoc_VdMouseDoubleClick(MouseEventArgs e, ref bool cancel)
    {
      // Setting cancel tells the control to skip its own double-click handling.
      cancel = true;
    }


    #endregion

    /// <summary>
    /// Lichtbalken in der Lichtschranke x = Abstand (-: links, +: rechts)
    /// </summary>
    /// <param name="dDistance">Abstand vom Sollwert; neg: Abtrag, pos: Auftrag</param>
    private void LichtbalkenUpdateVert(double dDistance)
    {
        // warning bell in case of (dDisatance <= 0)
        DistanceBeepHeight = Math.Abs(dDistance);
      

    	// The upper bar (flowLayoutPanel1) takes its top position and height from
    	// m_LichtbalkenHoch. flowLayoutPanel2 starts g(x) pixels below it, so that gap is where
    	// the level marker sits.
    	double x = (double)dDistance;
			flowLayoutPanel1.Location = new Point(pictureBox2.Location.X, (int)m_LichtbalkenHoch.getTopRightLocation());
			flowLayoutPanel1.Height = (int)m_LichtbalkenHoch.getTopRightHeight(x);

			// The green band covers the middle fifth of pictureBox2, from 40 % to 60 % of its
			// height; for a height of 500 it starts 200 px down and is 100 px tall.
			PNL_V_Green.Location = new Point(pictureBox2.Location.X,pictureBox2.Location.Y + (int)(pictureBox2.Size.Height * 0.4));
			PNL_V_Green.Size = new Size(pictureBox2.Size.Width, (int)(pictureBox2.Size.Height * 0.2));

			flowLayoutPanel2.Location = new Point(flowLayoutPanel2.Location.X, flowLayoutPanel1.Location.Y + flowLayoutPanel1.Height + (int)m_LichtbalkenHoch.g(x));

			// Within ±0.5 the marker sits in the middle of the gap; with g(x)=40 it is 20 px below
			// the upper bar.
			if(Math.Abs(dDistance)<=0.5)
				LBL_Pegel.Location =  new Point(pictureBox2.Location.X, flowLayoutPanel1.Location.Y + flowLayoutPanel1.Height + (int)(m_LichtbalkenHoch.g(x) / 2));
			else
			{
				// Beyond ±0.5 the offset scales with 0.5/x. For x=1 and g(0.5)=40, the marker sits
				// 10 px below the upper bar. For x=-1 the term is -10, giving 40-10=30 px, and
				// Math.Min keeps it no lower than panel1's top.
				if(dDistance > 0)
					LBL_Pegel.Location =  new Point(pictureBox2.Location.X, flowLayoutPanel1.Location.Y + (flowLayoutPanel1.Height + (int)(m_LichtbalkenHoch.g(0.5) * 0.5 * (0.5/x))));
				else
					LBL_Pegel.Location =  new Point(pictureBox2.Location.X, Math.Min(flowLayoutPanel1.Location.Y + flowLayoutPanel1.Height + (int)m_LichtbalkenHoch.g(0.5) + (int)(m_LichtbalkenHoch.g(0.5) * 0.5 * (0.5/x)), panel1.Location.Y));
			}
			LBL_Pegel.Invalidate();

			// The lower bar fills the rest of pictureBox2's height, measured from the top of the
			// upper bar.
			flowLayoutPanel2.Height = pictureBox2.Size.Height - (flowLayoutPanel2.Location.Y - flowLayoutPanel1.Location.Y);
			// panel2 is brought forward first and panel1 last, so the upper bar ends up on top
			// where the two overlap.
			flowLayoutPanel2.BringToFront();
			flowLayoutPanel1.BringToFront();

			// The green band and middle label show only within ±0.02, the same band that
			// lblSetColor paints green.
			if(Math.Abs(x) <= 0.02)
			{
				PNL_V_Green.Visible = true;
				LBL_V_Mid.Visible = true;
				PNL_V_Green.BringToFront();
				LBL_V_Mid.BringToFront();
			}
			else
			{
				PNL_V_Green.Visible = false;
				LBL_V_Mid.Visible = false;
			}
			// The level label is raised last so that it stays above both bars and the green band.
			LBL_Pegel.Visible = true;
			LBL_Pegel.BringToFront();

			flowLayoutPanel1.Invalidate();
			flowLayoutPanel2.Invalidate();
		}

    /// <summary>
    /// Lichtbalken in der Lichtschranke x = Abstand (-: links, +: rechts)
    /// </summary>
    /// <param name="dDistance">Abstand vom Sollwert; neg: Auftrag, pos: Abtrag</param>
		private void LichtbalkenUpdateHoriz(double dDistance)
		{
			// The distance is negated, so this bar's sign runs opposite to the vertical one.
			// Panels 3 and 4 are laid out along X from m_LichtbalkenQuer, in the same way as
			// panels 1 and 2.
			double x = -dDistance;
			flowLayoutPanel3.Location = new Point((int)m_LichtbalkenQuer.getTopRightLocation(), pictureBox3.Location.Y);
			flowLayoutPanel3.Width = (int)m_LichtbalkenQuer.getTopRightHeight(x);

			// The green band covers the middle fifth of pictureBox3's width, from 40 % to 60 %.
			PNL_H_Green.Location = new Point(pictureBox3.Location.X + (int)(pictureBox3.Size.Width * 0.4), pictureBox3.Location.Y);
			PNL_H_Green.Size = new Size((int)(pictureBox3.Size.Width * 0.2), pictureBox3.Size.Height);
			flowLayoutPanel4.Location = new Point(flowLayoutPanel3.Location.X + flowLayoutPanel3.Width + (int)m_LichtbalkenQuer.g(x),flowLayoutPanel4.Location.Y);
			// Within ±0.5 the marker is centred in the gap between panels 3 and 4.
			if(Math.Abs(dDistance)<=0.5)
				PNL_Pegel.Location = new Point(flowLayoutPanel3.Location.X + flowLayoutPanel3.Width + (int)(m_LichtbalkenQuer.g(x) / 2),pictureBox3.Location.Y);
			else
			{
				// For d>0, x is negative, so the 0.5/x term pulls the marker back from the far
				// edge of the gap: for d=1 and g(0.5)=40 the offset is 40-10=30 px. For d=-1 the
				// term is +10 px from the left bar's end.
				if(dDistance > 0)
					PNL_Pegel.Location =  new Point(flowLayoutPanel3.Location.X + flowLayoutPanel3.Width + (int)m_LichtbalkenQuer.g(0.5) + (int)(m_LichtbalkenQuer.g(0.5) * 0.5 * (0.5/x)),pictureBox3.Location.Y);
				else
					PNL_Pegel.Location =  new Point(flowLayoutPanel3.Location.X + flowLayoutPanel3.Width + (int)(m_LichtbalkenQuer.g(0.5) * 0.5 * (0.5/x)), pictureBox3.Location.Y);
			}
			PNL_Pegel.Invalidate();
			// Panel 4 fills the rest of pictureBox3's width, measured from panel 3's left edge.
			flowLayoutPanel4.Width = pictureBox3.Size.Width - (flowLayoutPanel4.Location.X - flowLayoutPanel3.Location.X);

			// The green band and mid marker show only within ±0.02 of the target.
			if(Math.Abs(x) <= 0.02)
			{
				PNL_H_Green.Visible = true;
				PNL_H_Mid.Visible = true;
				PNL_H_Green.BringToFront();
				PNL_H_Mid.BringToFront();
			}
			else
			{
				PNL_H_Green.Visible = false;
				PNL_H_Mid.Visible = false;
			}
			PNL_Pegel.BringToFront();
			flowLayoutPanel3.Invalidate();
			flowLayoutPanel4.Invalidate();
		}
		
		/// <summary>
		/// Hides every part of the horizontal bar, including the green band and mid marker.
		/// </summary>
		private void LichtbalkenHideHoriz()
		{
			flowLayoutPanel3.Visible = false;
			flowLayoutPanel4.Visible = false;
			pictureBox3.Visible = false;
			PNL_H_Green.Visible = false;
			PNL_H_Mid.Visible = false;
			PNL_Pegel.Visible = false;
		}

		/// <summary>
		/// Brings back the bars, background and marker only; the green band and mid marker are left
		/// to the ±0.02 check in LichtbalkenUpdateHoriz.
		/// </summary>
		private void LichtbalkenShowHoriz()
		{
			flowLayoutPanel3.Visible = true;
			flowLayoutPanel4.Visible = true;
			pictureBox3.Visible = true;
			PNL_Pegel.Visible = true;
		}

		/// <summary>
		/// Hides every part of the vertical bar, including the green band and middle label.
		/// </summary>
		private void LichtbalkenHideVert()
		{
			flowLayoutPanel1.Visible = false;
			flowLayoutPanel2.Visible = false;
			pictureBox2.Visible = false;
			PNL_V_Green.Visible = false;
			LBL_V_Mid.Visible = false;
			LBL_Pegel.Visible = false;
		}

		/// <summary>
		/// As with the horizontal bar, the green band and middle label stay hidden until
		/// LichtbalkenUpdateVert finds the distance within ±0.02.
		/// </summary>
		private void LichtbalkenShowVert()
		{
			flowLayoutPanel1.Visible = true;
			flowLayoutPanel2.Visible = true;
			pictureBox2.Visible = true;
			LBL_Pegel.Visible = true;
		}

    /// <summary>
    /// beendet den BusyIcon
    /// </summary>
    public  void CloseBusyIcon()
    {
      // kill busy icon:
      if (!SplashScreenClientLib.SplashScreenClient.Stop())
        Logger.writeToLogFile("*** SplashScreenService not available! ***");
    }

		/// <summary>
		/// For a rover with a picked point figure, shows the north/south and east/west distances
		/// from the machine's equipment reference point to m_clPoint and ignores the passed labels
		/// and distance. In all other cases it labels lbl_text as cut (distance ≥ 0) or fill for
		/// the left or right side, colours the value and writes |distance| with two decimals.
		/// </summary>
		private void editDistLabel(Label lbl_text, Label lbl_numval, double distance, eEquipmentReference direction)
  	{
			if ((IstRover) && (m_vdHndlPickedFigure != null) && (m_bIsPoint))
  		{
  			double x = m_clPoint.X - m_clBaseMaschine.ActualEquipmentReferencePoint.X;
  			double y = m_clPoint.Y - m_clBaseMaschine.ActualEquipmentReferencePoint.Y;
  			// The sign picks the direction word and the label shows the magnitude: with the
  			// reference at (100,200) and the point at (103,195), y=-5 gives south 5.00 and x=3
  			// gives east 3.00.
  			if (y < 0)
  				label1.Text = Cl_Global.m_clResources.Translate("FRM_Navi_LBL_Southwards", "Nach Süden (m)");
  			else
  				label1.Text = Cl_Global.m_clResources.Translate("FRM_Navi_LBL_Northwards", "Nach Norden (m)");
  			if (x < 0)
  				label3.Text = Cl_Global.m_clResources.Translate("FRM_Navi_LBL_Westwards", "Nach Westen (m)");
  			else
  				label3.Text = Cl_Global.m_clResources.Translate("FRM_Navi_LBL_Eastwards", "Nach Osten (m)");

  			LBL_VertDistanceLeft.Text = String.Format(cultInfo.NumberFormat, "{0:F2}",Math.Abs(y));
  			LBL_VertDistanceRight.Text = String.Format(cultInfo.NumberFormat, "{0:F2}",Math.Abs(x));
  			LBL_VertDistanceLeft.BringToFront();
  			LBL_VertDistanceRight.BringToFront();
  		}
			else
  		{
				// Directions other than Left and Right leave lbl_text and its colour unchanged,
				// but the value below is still written.
				switch(direction)
	  		{
	  			case(eEquipmentReference.Left):
	  				if(distance >= 0)
	  					lbl_text.Text = Cl_Global.m_clResources.Translate("FRM_Navi_LBL_CutLeft", "Abtrag Li (m)");
	  				else
	  					lbl_text.Text = Cl_Global.m_clResources.Translate("FRM_Navi_LBL_FillLeft", "Auftrag Li (m)");

	  				lblSetColor(lbl_numval, distance);
	  				break;
	  			case(eEquipmentReference.Right):
	  				if(distance >= 0)
	  					lbl_text.Text = Cl_Global.m_clResources.Translate("FRM_Navi_LBL_CutRight", "Abtrag Re (m)");
	  				else
	  					lbl_text.Text = Cl_Global.m_clResources.Translate("FRM_Navi_LBL_FillRight", "Auftrag Re (m)");

	  				lblSetColor(lbl_numval, distance);
	  				break;
	  		}
	  		lbl_numval.Text = String.Format(cultInfo.NumberFormat, "{0:F2}",Math.Abs(distance));
  		}
  	}
		/// <summary>
		/// zeigt Auftrag, Abtrag im Pilot Label mit Farben blue(<2cm), green, red (<2cm = sollwert) an
		/// </summary>
		/// <param name="lbl">Pilot Label</param>
		/// <param name="distance">entfernung in m gerundet auf 2 Nkst.</param>
		/// 
  		private void lblSetColor(Label lbl, double distance)
		{
			// |d| < 0.02 gives green, d ≥ 0.02 gives red, and everything else (d ≤ -0.02) gives
			// blue; 0.015 is green, 0.02 is red and -0.02 is blue.
			if (Math.Abs(distance) < 0.02)
			{
				lbl.ForeColor = Color.Green;
			}
			else if (distance >= 0.02)
			{
				lbl.ForeColor = Color.Red;
			}
			else
			{
				lbl.ForeColor = Color.Blue;
			}
		}

		/// <summary>
		/// triggers buttonenable after userrole has been changed
		/// </summary>
		/// <param name="role"></param>
		private void UserRoleChanged(eUserRole role)
		{
			// The layer button is strongly enabled for administrators and, for any role, on TSM
			// machines; in every other case it is disabled.
			if (role == eUserRole.Administrator || 
					Cl_Global.MachineUserConfig.Machine.Attributes.Typ == GalvoNix.MaschinenTyp.TSM)
			{
				EnableCustomButton(BUT_Layer, buttonChange.Strong);
			}
			else
			{
				DisableCustomButton(BUT_Layer, buttonChange.Strong);
			}
		}

		private void ChangeToView(eView eNewView, int nActiveViewID, bool bSaveAktView)
		{
			aldenor.VDRAW.CL_VdView clAktGetView = null;
			bool bIn3d = false;

			// The current view is saved before clip distances and the view change touch it.
			if (bSaveAktView)
				SaveAktView();

			// Clip distances go back to per-machine defaults before the view-specific overrides
			// below. For m_clRaupe, entering LengthwiseBack deletes the base unit drawing, and
			// leaving LengthwiseBack redraws it.
			switch(m_machineType)
			{
				case eMachineType.Caterpillar:
					m_clRaupe.ClipDistanceShieldBack = 1;
					m_clRaupe.ClipDistanceShieldFront = 1;
					if(eNewView == eView.LengthwiseBack)
					{
						m_clBaseUnit.DeleteMe();
					}
					if (m_eAktView == eView.LengthwiseBack)
						m_clBaseUnit.Draw(false, m_eAktView, m_dRotation, true);
					break;
        case eMachineType.Excavator:
          m_clBagger.ClipDistanceBucketBack = 16;
          m_clBagger.ClipDistanceBucketFront = 16;
          break;
        case eMachineType.Loader:
          m_clLader.ClipDistanceLoadingShovelBack = 16;
          m_clLader.ClipDistanceLoadingShovelFront = 16;
          break;
			}

			if (!IstRover)
			{
				m_clBaseMaschine.ClipDistanceLeft = 16;
				m_clBaseMaschine.ClipDistanceRight = 16;
			}

			// Non-administrators lose the layer button unless a line is being digitised; the
			// Start_3D case may enable it again.
			if(Cl_Global.User.UserRole != eUserRole.Administrator)
			{
				if (!m_bDigiLine)
					DisableCustomButton(BUT_Layer, buttonChange.Strong);
			}
			string strViewName = string.Empty;
      // Hidden here and shown again only by the Top_Forward case.
      this.BUT_ProvokeCrash2.Visible = false;

			// Each case builds the view name with the view id and loads the saved workspace view
			// if one exists, otherwise clAktGetView stays null. It then highlights its paired view
			// button in amber (255,204,0).
			switch(eNewView)
			{
				case eView.Top:
					strViewName = CreateViewName("View_TOP", nActiveViewID);
					if(Cl_Global.Workspace.ExistVdView(strViewName))
						clAktGetView = Cl_Global.Workspace.GetVdView(strViewName);
					this.BUT_ViewTop.BackColor = System.Drawing.Color.FromArgb(255, 204, 0);

				  EnableCustomButtons(new HashSet<string> { this.BUT_PointOrLineSelect.Name }, buttonChange.Weak);

          if (!IstRover)
            m_clBaseMaschine.ShowRubberband = true;

					bIn3d = false;

					break;

				case eView.Top_Forward:
					strViewName = CreateViewName("View_TOPFORWARD", nActiveViewID);
					if(Cl_Global.Workspace.ExistVdView(strViewName))
						clAktGetView = Cl_Global.Workspace.GetVdView(strViewName);
					this.BUT_ViewTopForward.BackColor = System.Drawing.Color.FromArgb(255, 204, 0);
          EnableCustomButtons(new HashSet<string> { this.BUT_PointOrLineSelect.Name }, buttonChange.Weak);
          
          if (!IstRover)
						m_clBaseMaschine.ShowRubberband = true;
					
          BUT_ProvokeCrash2.Visible = true;
          break;

				case eView.CrosswiseRight:
					strViewName = CreateViewName("View_CROSSWISE", nActiveViewID);
					if(Cl_Global.Workspace.ExistVdView(strViewName))
						clAktGetView = Cl_Global.Workspace.GetVdView(strViewName);
					this.BUT_ViewLaengs.BackColor = System.Drawing.Color.FromArgb(255, 204, 0);
					
          EnableCustomButtons(new HashSet<string> { this.BUT_PointOrLineSelect.Name }, buttonChange.Weak);
          
          if (!IstRover)
            m_clBaseMaschine.ShowRubberband = true;
					break;

				case eView.LengthwiseBack:
					strViewName = CreateViewName("View_LENGTHWISE", nActiveViewID);
					if(Cl_Global.Workspace.ExistVdView(strViewName))
						clAktGetView = Cl_Global.Workspace.GetVdView(strViewName);
					this.BUT_ViewQuer.BackColor = System.Drawing.Color.FromArgb(255, 204, 0);

          // With m_bShowRaupe set, this view uses a clip distance of 4 instead of the default 1.
          if (m_bShowRaupe)
          {
            m_clRaupe.ClipDistanceShieldBack = 4;
            m_clRaupe.ClipDistanceShieldFront = 4;
          }
					
          if (!IstRover)
            m_clBaseMaschine.ShowRubberband = true;
					break;

				case eView.Start_3D:
					strViewName = CreateViewName("View_3D", nActiveViewID);
					if(Cl_Global.Workspace.ExistVdView(strViewName))
						clAktGetView = Cl_Global.Workspace.GetVdView(strViewName);
					this.BUT_View3D.BackColor = System.Drawing.Color.FromArgb(255, 204, 0);
					EnableCustomButtons(new HashSet<string> { this.BUT_PointOrLineSelect.Name }, buttonChange.Weak);
          // In 3D the layer button is enabled only when multi-view is off and the button is in
          // layer mode.
          if (!m_clBaseUnit.ViewStatus.MultiViewIsOn)
					{
						if (m_layerButtonMode == eLayerButtonMode.layer)
							EnableCustomButton(BUT_Layer, buttonChange.Strong);
					}
					bIn3d = false;
					
					// 3D overrides the machine clip distances: 8 for m_clRaupe and 16 for the
					// others.
					switch(m_machineType)
					{
						case eMachineType.Caterpillar:
							m_clRaupe.ClipDistanceShieldBack = 8;
							m_clRaupe.ClipDistanceShieldFront = 8;
							break;
						case eMachineType.Excavator:
							m_clBagger.ClipDistanceBucketBack = 16;
							m_clBagger.ClipDistanceBucketFront = 16;
							break;
            case eMachineType.Loader:
              m_clLader.ClipDistanceLoadingShovelBack = 16;
              m_clLader.ClipDistanceLoadingShovelFront = 16;
              break;
					}

					if (!IstRover)
					{
						m_clBaseMaschine.ClipDistanceLeft = 16;
						m_clBaseMaschine.ClipDistanceRight = 16;
            m_clBaseMaschine.ShowRubberband = true;
					}
					break;
			}

			if(!IstRover)
			{
				m_vdDocument1.Lights.Default.Intensity = vdLight.LightIntensity.Default;
			}

			// CrosswiseRight always gets a light direction of y 0.5, z -0.5; every other view gets
			// y 0.5, z -1, but only for a non-rover.
			if (eNewView == eView.CrosswiseRight)
			{
				m_vdDocument1.Lights.Default.Direction.y = 0.5;
				m_vdDocument1.Lights.Default.Direction.z = -0.5;
			}
			else if(!IstRover)
			{
				m_vdDocument1.Lights.Default.Direction.z = -1;
				m_vdDocument1.Lights.Default.Direction.y = 0.5;
			}

			// For a rover, a fresh view with render mode replaces any loaded workspace view before
			// it is handed to m_clRover.
			if(IstRover)
			{
				m_clRover.ShowRubberband = true;
				clAktGetView = new aldenor.VDRAW.CL_VdView();
				clAktGetView.ViewRenderMode = Convert.ToInt32(VectorDraw.Render.vdRender.Mode.Render);
				m_eAktView = m_clRover.ChangeToView(eNewView, nActiveViewID, m_dRotation, clAktGetView, m_bDGM_On);
			}
			else
			{
				//for adaption of offset to new view
				if (eNewView == eView.Top && clAktGetView != null)
				{
					// Entering the top view resets the loaded view's offset to zero on all three
					// axes.
					clAktGetView.Offset[0] = 0;
					clAktGetView.Offset[1] = 0;
					clAktGetView.Offset[2] = 0;
				}

				if(m_workingMode == eWorkingMode.joystick)
					Cl_Global.JoystickView = eNewView;

				// The two terrain layers are frozen with inversion for CrosswiseRight and
				// LengthwiseBack, and without it for the other views.
				if(IstBaggerWithPrahm)
				{
					bool bInvert = eNewView == eView.CrosswiseRight || eNewView == eView.LengthwiseBack;
					m_clBagger.FreezeLayerInAllViews(m_vdDocument1, eDgm.Dgm2, bInvert);
					m_clBagger.FreezeLayerInAllViews(m_vdDocument1, eDgm.Dgm1 , bInvert);
				}

				// The machine's ChangeToView returns the view that becomes current.
				m_eAktView = m_clBaseMaschine.ChangeToView(eNewView, nActiveViewID, m_dRotation, clAktGetView, m_bDGM_On);
			}

			// Button states are refreshed after m_eAktView has been updated.
			UpdateViewButtons();
		}

		/// <summary>
		/// Does nothing when no offset figure is drawn. Otherwise the figure is deleted and its
		/// handle cleared first, so missing parameters leave it removed. The redraw writes the new
		/// polyline back into m_clOffsetParameter.m_clPoly.
		/// </summary>
		private void ChangeSide_Poly3DOffset()
		{
			if (m_vdHndlOffsetFigure == null)
				return;
			else
			aldenor.VDRAW.CL_aldenorVDRAW.DeleteEntitiy(m_vdDocument1, m_vdHndlOffsetFigure);

			m_vdHndlOffsetFigure = null;

			if (m_clOffsetParameter == null || m_clOffsetParameter.m_clPoly == null)
				return;

			m_vdHndlOffsetFigure = CL_obmenoVDRAW.ChangeSidePoly3DOffset(m_vdDocument1, m_clOffsetParameter, out m_clOffsetParameter.m_clPoly);


		}

		/// <summary>
		/// Same sequence as ChangeSide_Poly3DOffset, except that the offset figure is rebuilt with
		/// CreatePoly3DOffset.
		/// </summary>
		private void Change_Poly3DOffset()
		{
			if (m_vdHndlOffsetFigure == null)
				return;
			else
			aldenor.VDRAW.CL_aldenorVDRAW.DeleteEntitiy(m_vdDocument1, m_vdHndlOffsetFigure);

			m_vdHndlOffsetFigure = null;

			if (m_clOffsetParameter == null || m_clOffsetParameter.m_clPoly == null)
				return;

			m_vdHndlOffsetFigure = CL_obmenoVDRAW.CreatePoly3DOffset(m_vdDocument1, m_clOffsetParameter, out m_clOffsetParameter.m_clPoly);


		}

		/// <summary>
		/// Shows the line-symbol panel and hides the point/line and 2D/3D buttons. Without LoadNew
		/// it reuses the current lineSelection, calls Messung(false) and swaps point selection for
		/// line selection. With LoadNew it rebuilds the control.
		/// </summary>
		private void showLineSetButtons(bool LoadNew)
		{
			panel5.Visible = true;
			panel5.BringToFront();
			this.BUT_PointOrLineSelect.Visible = false;
			BUT_2D_3D.Visible = false;

			if (!LoadNew)
			{
				lineSelection.Messung(false);
				lineSelection.Visibility = Visibility.Visible;
				pointSelection.Visibility = Visibility.Hidden;
			}
			else
			{
				// The old host is removed from panel5, and the handler is detached from the old
				// instance before it is replaced, so no event reaches the discarded control.
				panel5.Controls.Clear();

              // delete delegated function holding reference to prev instance
			  lineSelection.LineSymbolAuswahl -= LineSymbolSelection;

				lineSelection = null;

				lineSelection = new obmeno.PaLSelection.LineSelection(GalvoNix.CL_GalvoNix_Global.m_clLineSymbols, obmeno.PaLSelection.eProgramm.obmenoNavi);
				lineSelection.LineSymbolAuswahl += LineSymbolSelection;

				// The WPF line selection is placed inside a fill-docked ElementHost so it can live
				// in the WinForms panel.
				ElementHost host = new ElementHost();
				host.Dock = DockStyle.Fill;
				host.Child = lineSelection;
				host.Name = "LineSelection";
				panel5.Controls.Add(host);
				LBL_Symbol_auswählen.Text = Cl_Global.m_clResources.Translate("FRM_Navi_LBL_SelectLineSymbol", "Bitte Liniensymbol auswählen");
				LBL_Symbol_auswählen.Visible = true;
			}

			// The panel is raised again after any rebuild so that it sits above the other
			// controls.
			panel5.BringToFront();
			panel5.Visible = true;
		}
	}
}
