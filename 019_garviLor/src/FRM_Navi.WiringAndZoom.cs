/*
 * Refreshes the navigation form's readouts from the latest GNSS fix and rover position, links
 * button-handling controls into a chain, names and stores drawing views, zooms and pans the
 * drawing, toggles logging or an orbit view, and tears down open dialogs on cancel. UpdateValues
 * is guarded by the shared flag m_bUpdating. Zoom and the orbit toggle also set that flag, so a
 * redraw triggered while the view is being changed returns early. In the control chain, Wire_Next
 * makes the next control point back to this one. PerformOk forwards along the chain, and
 * PerformCancel unlinks from the previous control. View names built from an eView and a viewport
 * ID are the keys under which layouts are stored in the shared workspace.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Concurrent;




using talreLia;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Geometry;
using VectorDraw.Professional.ActionUtilities;
using VectorDraw.Professional.Constants;
using obmeno.Util;
using garviLor;
using aldenor.Tools;
using aldenor.GEO;
using GalvoNix;
using System.Security.Cryptography;



using aldenor.VDRAW;
using OBMENOMessageBoxen;
using zendeNia.Global;
using Global = zendeNia.Global;
using log4net;
using garviLor.Sources;
using garviLor.Sources.Assistenten;
using jaltaVan;
using zendeNia;
using zendeNia.GNSS;
using System.Windows;









namespace garviLor
{
    public partial class FRM_Navi : TFRM_BandeU, IHandles_Buttons
    {
        /// <summary>
        /// Builds every numeric readout for one position update. The rover is fed the new GPS point
        /// and drawn first. Then the cut/fill distance to the active terrain model is derived,
        /// followed by the offsets to any picked figure and the current heights. Finally the base
        /// position is pushed to the WPF core and the reference-Z delegate.
        /// </summary>
        void UpdateValues(Cl_Rover clRover, eView eAktView, bool bDrawPrimaryDocument)
        {

            // Re-entrancy guard: a nested call, or a call while Zoom or the orbit view holds the
            // flag, does nothing. The flag is cleared only at the end of this method.
            if (m_bUpdating) { return; }
            m_bUpdating = true;

            // Horizontal accuracy is the root of the summed squares of the latitude and longitude
            // standard deviations. For example, 0.03 and 0.04 give "H: 0.050". If any of the three
            // deviations is NaN, both values show as undefined.
            if (!(double.IsNaN(Cl_GNSS_Com.LastGST().sdev_longitude) || double.IsNaN(Cl_GNSS_Com.LastGST().sdev_latitude) || double.IsNaN(Cl_GNSS_Com.LastGST().sdev_altitude)))
            {
                m_csPunktGenauigkeit = string.Format(cultInfo.NumberFormat, "H: {0:F3} V: {1:F3}", Math.Sqrt(Math.Pow(Cl_GNSS_Com.LastGST().sdev_latitude, 2) + Math.Pow(Cl_GNSS_Com.LastGST().sdev_longitude, 2)), Cl_GNSS_Com.LastGST().sdev_altitude);
            }
            else
            {
                m_csPunktGenauigkeit = "H: n.def. V: n.def.";
            }

            if (bDrawPrimaryDocument)
                nCoutUpdateZeichnung++;

            if (Cl_Global.LoggingEnabled)
            {
                obmeno.Util.Logger.writeToLogFile("WGS84" + "\nLat: " + m_clGGAdata.Latitude.ToString() + "\nLon: " + m_clGGAdata.Longitude.ToString() + "\nAlt: " + m_clGGAdata.Altitude.ToString() + "\nLocal X: " + m_clGpsPoint.X.ToString() + "\nlocal Y: " + m_clGpsPoint.Y.ToString() + "\nLocal Z: " + m_clGpsPoint.Z.ToString());
            }


            // The new point must reach the rover before Draw and before AktBasePosition and
            // DeltaHeight are read further down.
            clRover.DataChanged(m_clGpsPoint);
            clRover.Draw(false, eAktView, m_dRotation, bDrawPrimaryDocument);
            if (bDrawPrimaryDocument)
            {
                // On every 100th primary-document draw, m_nCountClearDocItems is incremented and
                // the panel colour is set red and then restored within the same call. At 1000 the
                // counter wraps to 0, so the cycle restarts: counts 100 through 900 trigger it,
                // and 1000 resets the count.
                m_nCountGC++;
                if (m_nCountGC % 100 == 0)
                {
                    PNL_VertDistance.BackColor = Color.Red;
                    if (m_nCountGC % 1000 == 0)
                        m_nCountGC = 0;
                    PNL_VertDistance.BackColor = Color.FromKnownColor(KnownColor.Window);


                    m_nCountClearDocItems++;
                }
            }
            double aktDist = 0.0;

            double aktHeight;
            if (bDrawPrimaryDocument)
            {
                double distCorr = 0.0;
                // Both DGM states use the negated vertical offset. Without offset parameters the
                // correction stays 0.
                if (m_clOffsetParameter != null )
                {
                    if(m_dgmState[m_activeDgm] == eDgmStatus.Active)
                    {
                        distCorr = -m_clOffsetParameter.m_dVertDist;
                    }
                    else
                    {
                        distCorr = -m_clOffsetParameter.m_dVertDist;
                    }
                }

                // A NaN distance skips the light bar, but still reaches the labels below. Because
                // NaN >= 0 is false, NaN is labelled as fill.
                aktDist = clRover.DeltaHeight(m_clAldenorDGM_VD_Akt, distCorr);
                if (!double.IsNaN(aktDist))
                    LichtbalkenUpdateVert(aktDist);

                // The sign only selects cut (zero or above) or fill (below). The label shows the
                // magnitude, so -0.237 appears as "Auftrag (m)" with "0.24".
                if (aktDist >= 0)
                {
                    this.label4.Text = Cl_Global.m_clResources.Translate("FRM_Navi_LBL_Cut", "Abtrag (m)");

                }
                else
                    this.label4.Text = Cl_Global.m_clResources.Translate("FRM_Navi_LBL_Fill", "Auftrag (m)");

                lblSetColor(LBL_Abstand, aktDist);

                LBL_Abstand.Text = string.Format(cultInfo.NumberFormat, "{0:F2}", Math.Abs(aktDist));

            }

            // While a line is being digitised, the rubber band follows the rover's base position
            // on every update.
            if (m_bDigiLine)
                DrawRubberband(m_clRover.AktBasePosition.X, m_clRover.AktBasePosition.Y, m_clRover.AktBasePosition.Z);


            if (m_vdHndlPickedFigure != null)
            {
                double deltaX, deltaY;
                Point3D punkt = null;


                // For a picked point, each delta is measured from the rover base to the point. The
                // sign picks the compass direction and the magnitude is shown. For example, deltaY
                // -1.5 shows "Nach Süden (m)" and 1.50.
                if (m_bIsPoint)
                {
                    label3.Visible = true;
                    deltaX = m_clPoint.X - m_clRover.AktBasePosition.X;
                    deltaY = m_clPoint.Y - m_clRover.AktBasePosition.Y;
                    punkt = m_clPoint;
                    aktHeight = m_clGpsPoint.Z - m_clRover.BasePntHoehe;

                    if (!double.IsNaN(deltaY))
                    {
                        if (deltaY < 0)
                            label1.Text = Cl_Global.m_clResources.Translate("FRM_Navi_LBL_Southwards", "Nach Süden (m)");
                        else
                            label1.Text = Cl_Global.m_clResources.Translate("FRM_Navi_LBL_Northwards", "Nach Norden (m)");
                        LBL_VertDistanceLeft.Text = string.Format(cultInfo.NumberFormat, "{0:F2}", Math.Abs(deltaY));
                    }
                    else
                    {
                        label1.Text = string.Empty;
                    }
                    if (!double.IsNaN(deltaX))
                    {
                        if (deltaX < 0)
                            label3.Text = Cl_Global.m_clResources.Translate("FRM_Navi_LBL_Westwards", "Nach Westen (m)");
                        else
                            label3.Text = Cl_Global.m_clResources.Translate("FRM_Navi_LBL_Eastwards", "Nach Osten (m)");
                        LBL_VertDistanceRight.Text = string.Format(cultInfo.NumberFormat, "{0:F2}", Math.Abs(deltaX));
                    }
                    else
                    {
                        label3.Text = string.Empty;
                    }
                }
                else
                {
                    label3.Visible = false;
                    // For other figures, DistanceToSelectedFigure replaces punkt through ref with
                    // the nearest point and returns the horizontal distance. A null result yields
                    // NaN deltas and "n.def.".
                    punkt = new Point3D();
                    double dHorizDistance = m_clRover.DistanceToSelectedFigure(ref punkt);

                    if (punkt != null)
                    {
                        deltaX = punkt.X - m_clRover.AktBasePosition.X;
                        deltaY = punkt.Y - m_clRover.AktBasePosition.Y;
                        label1.Text = Cl_Global.m_clResources.Translate("FRM_Navi_LBL_Distance", "Abstand (m)");
                        LBL_VertDistanceLeft.Text = string.Format(cultInfo.NumberFormat, "{0:F2}", dHorizDistance);

                        // With no assistant open and the excavation-pit ray and plunge mode active
                        // before the end state, the nearest point is added to the pit form on each
                        // update.
                        if (assistantActive == eAssistantActive.none)
                        {
                            if (baugrube.BaugrubeRaySelected && baugrube.BaugrubeEinstichActive && baugrube.StateExcavatorPit != eStateExcavatorPit.end)
                            {
                                baugrube.FormBaugrube.PunktHinzufuegen(punkt, false);
                            }
                        }

                    }
                    else
                    {
                        deltaX = double.NaN;
                        deltaY = double.NaN;
                        LBL_VertDistanceLeft.Text = Cl_Global.m_clResources.Translate("FRM_Navi_LBL_NotDefinied", "n.def.");
                    }

                    aktHeight = m_clGpsPoint.Z - m_clRover.BasePntHoehe;
                }

                LBL_VertDistanceLeft.BringToFront();
                LBL_VertDistanceRight.BringToFront();
                // Without an active terrain model, R and H show the target's X and Y. Z adds the
                // vertical offset back. Z and H are rewritten only when logging is off or the unit
                // is a rover; otherwise they keep their previous text.
                if (m_dgmState[m_activeDgm] != eDgmStatus.Active)
                {
                    if (punkt == null || double.IsNaN(punkt.X))
                    {
                        LBL_H_Pkt.Text = "H";
                        LBL_R_Pkt.Text = "R ";
                        LBL_Z_Pkt.Text = "Z ";
                    }
                    else
                    {
                        LBL_R_Pkt.Text = string.Format(cultInfo.NumberFormat, "R {0:F2}", punkt.X);
                        if (!Cl_Global.LoggingEnabled || IstRover)
                        {
                            LBL_Z_Pkt.Text = string.Format(cultInfo.NumberFormat, "Z {0:F2}", punkt.Z + m_clOffsetParameter.m_dVertDist);
                            LBL_H_Pkt.Text = string.Format(cultInfo.NumberFormat, "H {0:F2}", punkt.Y);
                        }
                    }

                }
                else
                {
                    // With an active terrain model, Z is the rover height minus the cut/fill
                    // distance. For example, 102.40 - 0.15 gives "Z 102.25". aktDist stays 0 when
                    // the primary document was not drawn.
                    if (punkt != null)
                    {
                        LBL_R_Pkt.Text = string.Format(cultInfo.NumberFormat, "R {0:F2}", punkt.X);
                        LBL_H_Pkt.Text = string.Format(cultInfo.NumberFormat, "H {0:F2}", punkt.Y);
                    }
                    else
                    {
                        LBL_R_Pkt.Text = string.Format(cultInfo.NumberFormat, "R n.def.");
                        LBL_H_Pkt.Text = string.Format(cultInfo.NumberFormat, "H n.def.");

                    }

                    LBL_Z_Pkt.Text = string.Format(cultInfo.NumberFormat, "Z {0:F2}", aktHeight - aktDist);
                }

            }
            else
            {
                // With nothing picked, the offset labels are blanked, but Z is still derived as in
                // the active-model branch. The plain "Z " set just before it is overwritten at
                // once.
                aktHeight = m_clGpsPoint.Z - m_clRover.BasePntHoehe;

                LBL_VertDistanceLeft.Text = "  ";
                LBL_VertDistanceRight.Text = "  ";

                LBL_VertDistanceLeft.BringToFront();
                LBL_VertDistanceRight.BringToFront();

                LBL_H_Pkt.Text = "H ";
                LBL_R_Pkt.Text = "R ";
                LBL_Z_Pkt.Text = "Z ";
                LBL_Z_Pkt.Text = string.Format(cultInfo.NumberFormat, "Z {0:F2}", aktHeight - aktDist);
            }

            // When the selection belongs to an excavation pit, the pit's height offset is added to
            // the shown height, and the caption turns dark red to mark the adjusted value.
            double heightOffset = 0.0;
            label6.ForeColor = Color.Black;
            if (m_selectedObjectIsBaugrubeComponent)
            {
                heightOffset = m_bgHeightOffset;
                label6.ForeColor = Color.DarkRed;
            }

            LBL_Höhe.Text = string.Format(cultInfo.NumberFormat, "{0:F2}", aktHeight + heightOffset);

            LBL_H_AktPkt.Text = string.Format(cultInfo.NumberFormat, "H {0:F2}", m_clRover.AktBasePosition.Y);
            LBL_R_AktPkt.Text = string.Format(cultInfo.NumberFormat, "R {0:F2}", m_clRover.AktBasePosition.X);
            LBL_Z_AktPkt.Text = string.Format(cultInfo.NumberFormat, "Z {0:F2}", m_clRover.AktBasePosition.Z);

            if (coreWpf != null)
            {
                // Both lists are ordered X, Y, Z. The first holds the rover base position and the
                // second holds the raw GPS point.
                coreWpf.RoverPointFromNavi(new List<double>()
                    { m_clRover.AktBasePosition.X, m_clRover.AktBasePosition.Y, m_clRover.AktBasePosition.Z },
                    new List<double>()
                    { m_clGpsPoint.X, m_clGpsPoint.Y,  m_clGpsPoint.Z });
            }
            if (this.m_SetActualRefZ_delegate != null)
            {
                m_SetActualRefZ_delegate(m_clRover.AktBasePosition.Z);
            }

            m_bUpdating = false;
        }

        /// <summary>
        /// Stores the predecessor in the chain; PerformOk and PerformCancel later call Unwire on
        /// it.
        /// </summary>
        public virtual void Wire(IHandles_Buttons prev)
        {
            m_IPrevControl = prev;
        }

        /// <summary>
        /// The next control is told its predecessor before it is stored, so both directions of the
        /// link exist once this returns.
        /// </summary>
        public virtual void Wire_Next(IHandles_Buttons next)
        {
            next.Wire(this);
            m_INextControl = next;
           
        }

        /// <summary>
        /// Only the forward link is dropped; the link to the predecessor is kept.
        /// </summary>
        public virtual void Unwire()
        {
            m_INextControl = null;
            
        }
        /// <summary>
        /// Forwards OK down the chain. The last control removes the predecessor's forward link and
        /// then closes, so the predecessor no longer forwards to a closed form.
        /// </summary>
        public virtual void PerformOk()
        {
            if (m_INextControl != null)
            {
                this.m_INextControl.PerformOk();
            }
            else
            {
                if (m_IPrevControl != null)
                    m_IPrevControl.Unwire();
                this.Close();
            }
        }
        /// <summary>
        /// Always unlinks from the predecessor. If a cancel delegate is set, it runs instead of
        /// closing the form. BUT_Cancel_Click closes the form before calling this method.
        /// </summary>
        public virtual void PerformCancel()
        {

            if (m_IPrevControl != null)
                m_IPrevControl.Unwire();
            if (m_PerformNextDelegateCancel != null)
            {
                m_PerformNextDelegateCancel();

            }
            else
                Close();
        }

        public DelegatePerformNext PerformNextDelegate
        {
            get { return m_PerformNextDelegate; }
            set { m_PerformNextDelegate = value; }
        }

        public DelegatePerformNext PerformNextDelegateCancel
        {
            get { return m_PerformNextDelegateCancel; }
            set { m_PerformNextDelegateCancel = value; }
        }

        /// <summary>
        /// The viewport suffix is added only when the active layout is split. For example,
        /// "View_TOP" with 2 becomes "View_TOP_VID_2". An empty or null name is returned unchanged.
        /// </summary>
        string CreateViewName(string csViewName, int nCurrentViewID)
        {
            string csVDrViewName = csViewName;

            if (!string.IsNullOrEmpty(csViewName))
            {
                if (m_vdDocument1.ActiveLayOut is vdLayoutSplit)
                    csVDrViewName = string.Format("{0}_VID_{1}", csViewName, nCurrentViewID);
            }

            return csVDrViewName;
        }
        string CreateViewName(string csViewName)
        {
            return CreateViewName(csViewName, m_clBaseUnit.ViewStatus.ActiveViewportID);
        }
        /// <summary>
        /// Maps the view to a fixed name and adds the suffix whenever the ID is 0 or more,
        /// regardless of layout. An ID of -1 gives the plain name, and an unmapped view gives an
        /// empty string.
        /// </summary>
        string CreateViewName(eView eCurrentView, int nCurrentViewID)
        {
            string csVDrViewName = string.Empty;

            switch (eCurrentView)
            {
                case eView.Top:
                    csVDrViewName = "View_TOP"; break;
                case eView.Top_Forward:
                    csVDrViewName = "View_TOPFORWARD"; break;
                case eView.Crosswise:
                    csVDrViewName = "View_CROSSWISE"; break;
                case eView.Lengthwise:
                    csVDrViewName = "View_LENGTHWISE"; break;
                case eView.Start_3D:
                    csVDrViewName = "View_3D"; break;

            }
            if (!string.IsNullOrEmpty(csVDrViewName))
            {
                if (nCurrentViewID >= 0)
                    csVDrViewName = string.Format("{0}_VID_{1}", csVDrViewName, nCurrentViewID);
            }
            return csVDrViewName;
        }
        /// <summary>
        /// The workspace entry is found by name, so it matches a stored view only if the same
        /// suffix was used when that view was saved.
        /// </summary>
        void RemoveView(eView eCurrentView, int nCurrentViewID)
        {
            string csVDrViewName = CreateViewName(eCurrentView, nCurrentViewID);
            Global.Cl_Global.Workspace.ClearView(csVDrViewName);
        }
        /// <summary>
        /// An existing stored view is refreshed in place from the current layout. Otherwise a new
        /// view is captured under this name and added to the workspace's user views.
        /// </summary>
        void SaveAktView(string csViewName)
        {
            CL_VdView pclVdView = null;

            if (Global.Cl_Global.Workspace.ExistVdView(csViewName))
            {
                pclVdView = Global.Cl_Global.Workspace.GetVdView(csViewName);
                pclVdView.GetActiveLayOut(m_vdDocument1);
            }
            else
            {
                pclVdView = new CL_VdView();
                pclVdView.GetActiveLayOut(m_vdDocument1, csViewName);
                Global.Cl_Global.Workspace.UserViews.Add(pclVdView);
            }
        }
        /// <summary>
        /// Besides choosing the name, each case whitens the button tied to that view. The Crosswise
        /// case whitens BUT_ViewLaengs and the Lengthwise case whitens BUT_ViewQuer. An unmapped
        /// view saves nothing.
        /// </summary>
        void SaveAktView(eView eCurrentView, bool bConsiderSplittedViewID = true)
        {
            string csVDrViewName = string.Empty;

            switch (eCurrentView)
            {
                case eView.Top:
                    csVDrViewName = "View_TOP";
                    BUT_ViewTop.BackColor = System.Drawing.Color.White;
                    break;

                case eView.Top_Forward:
                    csVDrViewName = "View_TOPFORWARD";
                    BUT_ViewTopForward.BackColor = Color.White;
                    break;

                case eView.Crosswise:
                    csVDrViewName = "View_CROSSWISE";
                    BUT_ViewLaengs.BackColor = Color.White;
                    break;

                case eView.Lengthwise:
                    csVDrViewName = "View_LENGTHWISE";
                    BUT_ViewQuer.BackColor = Color.White;
                    break;

                case eView.Start_3D:
                    csVDrViewName = "View_3D";
                    BUT_View3D.BackColor = Color.White;
                    break;
            }

            if (!string.IsNullOrEmpty(csVDrViewName))
            {
                // The non-short-circuit & evaluates both operands. The suffix is applied only for
                // a split layout when the caller asks for it.
                if (m_vdDocument1.ActiveLayOut is vdLayoutSplit & bConsiderSplittedViewID)
                    csVDrViewName = CreateViewName(csVDrViewName);

                SaveAktView(csVDrViewName);
            }
        }
        void SaveAktView()
        {
            SaveAktView(m_eAktView, true);
        }


        /// <summary>
        /// Zoom in scales the view by 1.25 and zoom out by 0.75. Any other value returns at once,
        /// without zooming or re-applying the view.
        /// </summary>
        private void Zoom(Global.eZoom how)
        {
            switch (how)
            {
                case Global.eZoom.ZoomIn:
                    m_vdDocument1.CommandAction.Zoom("S", 1.25, 0);
                    break;

                case Global.eZoom.ZoomOut:
                    m_vdDocument1.CommandAction.Zoom("S", 0.75, 0);
                    break;

                default:
                    //Fit
                    return;
            }
            // For a machine in forward top view, the rotation view is re-applied after zooming.
            // The update flag is held around SetView so UpdateValues skips any redraw it triggers,
            // and the flag is cleared afterwards even if it was set before.
            if (m_eAktView == eView.Top_Forward && IstRover == false)
            {
                m_bUpdating = true;
                m_clBaseMaschine.SetView(m_dRotation, m_eAktView);
                m_bUpdating = false;
            }

        }

        private void BUT_ZoomIn_Click(object sender, EventArgs e)
        {
            Zoom(Global.eZoom.ZoomIn);
        }

        private void BUT_ZoomOut_Click(object sender, EventArgs e)
        {
            Zoom(Global.eZoom.ZoomOut);
        }

        /// <summary>
        /// The first click stops auto-centering and starts an interactive pan. The second click
        /// ends it by refocusing the drawing, cancelling the command and sending ESC.
        /// </summary>
        private void BUT_Pan_Click(object sender, EventArgs e)
        {
            if (m_PanActive == false)
            {
                if (IstRover)
                    m_clRover.AutoZoomToCenter = false;
                else
                    m_clBaseMaschine.AutoZoomToCenter = false;
                BUT_Pan.BackColor = System.Drawing.Color.FromArgb(0xff, 0xcc, 0x00);
                BUT_Center.BackColor = Color.White;
                m_PanActive = true;
                m_vdDocument1.ActionUtility.getUserPan();
            }
            else
            {
                PNL_Drawing.Focus();
                vdBaseControl1.Focus();
                // After panning, auto-centering is restored only for the top views. The rover's
                // own auto-centering stays off either way.
                if (m_eAktView == eView.Top || m_eAktView == eView.Top_Forward)
                {
                    m_clBaseUnit.AutoZoomToCenter = true;
                    m_bUpdating = false;
                }
                else
                {
                    m_clBaseUnit.AutoZoomToCenter = false;
                }

                if (IstRover) m_clRover.AutoZoomToCenter = false;

                m_vdDocument1.CommandAction.Cancel1();
                System.Windows.Forms.SendKeys.Send("{ESC}");
                BUT_Pan.BackColor = Color.White;
                m_PanActive = false;
            }

        }

        /// <summary>
        /// Each click swaps the image between 0 and 1 and inverts the stop flag, so both always
        /// change together.
        /// </summary>
        private void BUT_Simulation_Rotate_Start_Stop_Click(object sender, EventArgs e)
        {
            if (BUT_Simulation_Rotate_Start_Stop.ImageIndex == 1)
            {
                BUT_Simulation_Rotate_Start_Stop.ImageIndex = 0;
            }
            else
            {
                BUT_Simulation_Rotate_Start_Stop.ImageIndex = 1;
            }
            m_SimulationRotationStop = !m_SimulationRotationStop;
        }

        private void BUT_Logging_Click(object sender, EventArgs e)
        {
            // Image index 5 turns this button into an orbit-view toggle, with its Gold or White
            // background recording the state. While orbiting, the update flag stays set so
            // position updates do not redraw the view.
            if (BUT_Logging.ImageIndex == 5)
            {
                if (BUT_Logging.BackColor == Color.White)
                {
                    m_orbitViewOn = true;
                    BUT_Logging.BackColor = System.Drawing.Color.Gold;
                    m_bUpdating = true;
                    m_vdDocument1.CommandAction.View3D("VROT");
                    m_vdDocument1.CommandAction.View3D("Hide");
                }
                else
                {
                    m_orbitViewOn = false;
                    BUT_Logging.BackColor = Color.White;
                    m_vdDocument1.CommandAction.Cancel();
                    m_bUpdating = false;
                }
            }
            else
            {
                // Otherwise, image 0 starts detailed logging and writes a column header matching
                // the machine type. Any other index stops logging and returns the button to image
                // 0.
                if (BUT_Logging.ImageIndex == 0)
                {

                    Cl_Global.LoggingEnabled = true;
                    obmeno.Util.Logger.detailLoggingStart();


                    //write header to LogFile
                    switch (m_machineType)
                    {
                        case eMachineType.Excavator:
                            if (Cl_Global.logWhat == Global.eLogWhat.excaAngle)
                            {
                                // The header uses semicolon-separated fixed-width columns, so the
                                // measurement rows written later line up beneath it.
                                obmeno.Util.Logger.writeMeasurementToLogFile(String.Format("{0,10};{1,10};{2,10};{3,10};{4,10};{5,10};{6,10};{7,10};{8,10};{9,10};{10,14};{11,14};{12,14};{13,10};{14,14};{15,14};{16,14};{17,14};{18,14};{19,14};{20,14};{21,14};{22,14};{23,14};{24,14};{25,14}",
                                    "OwLängs", "OwQuer", "Ausleger", "VstAusl", "StVerl", "Stiel", "Löffel", "SchwLffl", "SchwAusl", "Rotator", "PosX", "PosY", "PosZ", "Heading", "LspLi.X", "LspLi.Y", "LspLi.Z", "LspMi.X", "LspMi.Y", "LspMi.Z", "LspRe.X", "LspRe.Y", "LspRe.Z", "AlB.X", "AlB.Y", "AlB.Z"));
                            }
                            else if (Cl_Global.logWhat == Global.eLogWhat.silent)
                            {
                                obmeno.Util.Logger.writeMeasurementToLogFile(String.Format("{0,10};{1,10};{2,10};{3,11};{4,14};{5,14};{6,14}; {7,14};{8,14};{9,14};{10,14};{11,14}",
                                    "SwalRaw", "SwalSca", "Heading", "LöfRef X", "Y", "Z", "LöfMid X", "Y", "Z", "SwAlb X", "Y", "Z"));
                            }

                            break;
                        case eMachineType.Caterpillar:
                            obmeno.Util.Logger.writeMeasurementToLogFile(String.Format("{0,10:F2};{1,10:F2};{2,14:F3};{3,14:F3};{4,14:F3};{5,10:F2}",
                                    "Mast", "Schild", "PosX", "PosY", "PosZ", "Heading"));
                            break;
                    }

                    BUT_Logging.ImageIndex = 1;
                }
                else
                {
                    Cl_Global.LoggingEnabled = false;
                    obmeno.Util.Logger.detailLoggingStop();

                    BUT_Logging.ImageIndex = 0;
                }
            }
        }


        private void BUT_Cancel_Click(object sender, EventArgs e)
        {
            // The closing flag is set even when an unfinished line blocks the exit below.
            formClosing = true;
            if (m_MeasurementMode == measurementMode.Line)
            {
                string csMsg = CL_aldenorString.DefLinesCrLf(Global.Cl_Global.m_clResources.Translate("MSG_PleaseEndLineMsmt", "Bitte erst Linie beenden|bzw Linien-Messmodus verlassen"));
                using (ObmenoMessageBox screen = new ObmenoMessageBox(MsgTitle.Information, ButLayout.OK, csMsg,
                    new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560), Cl_Global.LanguageObmeno))
                {
                    if (screen.ShowDialog() == DialogResult.OK)
                        screen.Dispose();
                }
            }
            else
            {
                if (this.baugrube != null)
                {
                    baugrube.Close();
                    baugrube = null;
                }

                if (this.homogenbereich != null)
                {
                    // The event handlers are detached before the area form is closed, so it no
                    // longer calls back into this form.
                    homogenbereich.DisableMeasurementButton -= new DisableMeasurementButtonDelegate(DisableMeasurementButton);
                    homogenbereich.EnableMeasurementButton -= new EnableMeasurementButtonDelegate(EnableMeasurementButton);
                    homogenbereich.MenuButtonsMenuRight -= new MenuButtonsMenuRightDelegate(Hoba_ButtonsMenuRight);
                    homogenbereich.CloseHomogenbereich -= new CloseHomogenbereichDelegate(CloseHomogenbereich);
                    homogenbereich.Close();
                    homogenbereich = null;
                }

                if (this.volumen != null)
                {
                    this.volumen.Close();
                    this.volumen = null;
                }

                if (this.schuettlage != null)
                {
                    this.schuettlage.Close();
                    schuettlage = null;
                }

                if (checkPointDialog != null)
                {
                    checkPointDialog.Close();
                    checkPointDialog = null;
                }

                String inputEventToLog = "null";
                if (m_INextControl != null)
                    inputEventToLog = m_INextControl.ToString();
                // Returns early when the click controller reports the click as already handled.
                // This happens after the sub-dialogs were already closed, so a repeated click only
                // skips the shutdown steps that follow.
                if (Util.MyClickController.alreadyClicked(sender, e, this.Name, inputEventToLog, this.ActiveControl.Name, m_BUT_Cancel.ImageIndex))
                    return;
                // Shutdown order: sockets are closed, pending work is cancelled and the distance
                // beep is stopped before the form closes and the cancel is passed to the
                // predecessor.
                zendeNia.Sources.Json_Server.CloseAllSockets();
                if (CancelTokenSource != null)
                    CancelTokenSource.Cancel();
                PlayerBeep?.Stop();
                DistanceBeepLoop = false;
                DistanceBeepActivated = false;
                this.Close();
                PerformCancel();
            }
        }
        /// <summary>
        /// Discards the line being measured and restores line-mode controls. Measured points are
        /// dropped and then drawn again, partial geometry is deleted, and all point and line
        /// undo/redo history is cleared.
        /// </summary>
        void Line_Abort()
        {
            ClearRubberBand();
            m_tempLineState = eTempLineState.off;
            // The distance button turns red when either the horizontal or the vertical offset is
            // non-zero, so a defined offset stays visible.
            if (m_clOffsetParameter.m_dHorizDist != 0 || m_clOffsetParameter.m_dVertDist != 0)
                BUT_DistanceDefine.BackColor = Color.FromArgb(0xe2, 0x00, 0x1a);
            m_MeasurementMode = measurementMode.Line;
            m_bDigiLine = false;
            m_obmenoLineManager.CancelLine();
            m_allPointsAndLines.Lines.DropAllMeasuredPoints(m_vdDocument1);
            m_allPointsAndLines.Lines.DrawAllMeasuredPoints(m_vdDocument1, GalvoNix.CL_GalvoNix_Global.m_csApplicationName, "PointsAndLines");
            m_curNrOfPointsInLine = 0;
            if (linePartial != null)
            {
                linePartial.Delete();
                linePartial = null;
            }
            pointUndoStack.Clear();
            pointRedoStack.Clear();
            pointsOfLineUndoStack.Clear();
            pointsOfLineRedoStack.Clear();
            MakeDisappearCustomButtons(new HashSet<String> { BUT_Dgm1.Name, BUT_PointMeasure.Name, BUT_PointOrLineSelect.Name, BUT_2D_3D.Name});
            showLineSetButtons(false);
        }



    }
}
