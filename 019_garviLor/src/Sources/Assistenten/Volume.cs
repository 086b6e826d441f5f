/*
 * Runs a volume assistant form beside a VectorDraw drawing and lets the user click a boundary
 * polyline into the drawing. The constructor shows the form at the right edge of the primary
 * screen, listing the files of the configured DGM folder. The form's start, stop and delete events
 * then switch mouse handlers on the drawing control on and off. While capture is on, each left
 * click adds a point, redraws the line on the layer Temp_Umring and reports to the host delegates,
 * and mouse moves ask the host for a rubber band. Stop hands the finished line to the form, and
 * closing the form removes the layer and all subscriptions.
 */
namespace garviLor.Sources.Assistenten
{
    using aldenor.GEO;
    using aldenor.VDRAW;

    using zendeNia.Global;

    using obmeno.PaL.VDTools;

    using CalteLix;

    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows;
    using System.Windows.Forms;

    using VectorDraw.Geometry;
    using VectorDraw.Professional.Control;
    using VectorDraw.Professional.vdFigures;
    using VectorDraw.Professional.vdObjects;

    public class Volume
    {
        #region Delegates

        /// <summary>
        /// Host drawing callbacks; each use is null-checked, so any of them may be left unset.
        /// </summary>
        public ClearRubberbandDelegate ClearRubberband { get; set; }
        public DrawRubberbandDelegate DrawRubberband { get; set; }
        public SetLastPointOfLineDelegate SetLastPointOfLine { get; set; }
        public SetCurNrOfPointsInLineDelegate SetCurNrOfPointsInLine { get; set; }
        #endregion

        #region Private variables
        private FRM_Volumen frmVolumen = null;
        private vdDocument m_vdDoc;
        private PolyLine3D m_UmringLine = null;
        private vdHandle m_UmringHandle;
        /// <summary>
        /// All boundary entities go on this layer, which start, delete and close all clear by name.
        /// </summary>
        private String m_csLayerUmring = "Temp_Umring";
        private VectorDraw.Professional.Control.VectorDrawBaseControl baseControl;
        #endregion

        /// <summary>
        /// Is VolumenUmring only while boundary capture runs; the mouse handlers themselves do not
        /// check it.
        /// </summary>
        measurementMode m_MeasurementMode = measurementMode.None;

        #region Constructor Area
        /// <summary>
        /// Volumenassistent
        /// </summary>
        /// <param name="Laendercode"></param>
        /// <param name="doc"></param>
        /// <param name="vdBaseControl"></param>
        public Volume(string Laendercode, vdDocument doc, VectorDrawBaseControl vdBaseControl)
        {
            frmVolumen = new FRM_Volumen(Laendercode);
            frmVolumen.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            // Places the form flush with the right edge of the primary screen, 100 pixels from the
            // top.
            frmVolumen.Left = (int)SystemParameters.PrimaryScreenWidth - frmVolumen.Width;
            frmVolumen.Top = 100;
            frmVolumen.UmringLoeschen = false;
            frmVolumen.DGMausPlanLaden = false;

            frmVolumen.FormClosed += new FormClosedEventHandler(Volumen_FormClose);
            frmVolumen.Umring_Start_Click += new EventHandler(Volumen_Umring_Start);
            frmVolumen.Umring_Stop_Click += new EventHandler(Volumen_Umring_Stop);
            frmVolumen.Umring_Loeschen_Click += new EventHandler(Volumen_Umring_Löschen);

            m_vdDoc = doc;
            baseControl = vdBaseControl;

            List<string> lsDGMDateiliste = new List<string>();
            string csDGMPfad = GalvoNix.CL_GalvoNix_Global.m_clUserConfig.Gewerk.DGM_Path;
            // Directory.GetFiles throws if the configured DGM folder does not exist, so
            // construction fails before the form is shown. The form receives the full path of
            // every file directly in that folder.
            String[] csDGMDateien = System.IO.Directory.GetFiles(GalvoNix.CL_GalvoNix_Global.m_clUserConfig.Gewerk.DGM_Path);
            
            foreach (string csFile in csDGMDateien)
            {
                lsDGMDateiliste.Add(csFile);
            }
            frmVolumen.Plan = doc;
            frmVolumen.DGMDateiListe = lsDGMDateiliste;
            
            frmVolumen.TopMost = true;
            frmVolumen.Show();
        }
        #endregion

        #region Private functions

        private void Volumen_Umring_Start(object sender, EventArgs e)
        {
            // A new start discards any earlier boundary and its layer, so each capture begins from
            // an empty line.
            m_UmringLine = null;
            CL_aldenorVDRAW.DeleteLayer(m_csLayerUmring, m_vdDoc);
            m_vdDoc.Redraw(true);

            m_MeasurementMode = measurementMode.VolumenUmring;
            // Handlers are added on every start but removed only once per stop or close, so
            // repeated starts without a stop stack duplicate click handlers.
            Volumen_MouseAdd();
        }

        private void Volumen_Umring_Stop(object sender, EventArgs e)
        {
            m_MeasurementMode = measurementMode.None;
            Volumen_MouseSub();

            if (ClearRubberband != null) ClearRubberband();

            // The form receives a line only if at least one point was clicked.
            if(m_UmringLine != null) frmVolumen.UmringPolyLinie3D = m_UmringLine;

        }

        private void Volumen_Umring_Löschen(object sender, EventArgs e)
        {
            // Removes the drawn entities but keeps m_UmringLine, so a following click continues
            // the old point list.
            CL_aldenorVDRAW.DeleteAllEntitiesOfLayer(m_csLayerUmring, m_vdDoc);
        }

        private void Volumen_FormClose(object sender, EventArgs e)
        {
            // Capture is stopped and the layer removed before the form's events are detached.
            m_MeasurementMode = measurementMode.None;
            Volumen_MouseSub();
            if (ClearRubberband != null) ClearRubberband();
            m_UmringLine = null;
            CL_aldenorVDRAW.DeleteAllEntitiesOfLayer(m_csLayerUmring, m_vdDoc);
            CL_aldenorVDRAW.DeleteLayer(m_csLayerUmring, m_vdDoc);

            frmVolumen.FormClosed -= new FormClosedEventHandler(Volumen_FormClose);
            frmVolumen.Umring_Start_Click -= new EventHandler(Volumen_Umring_Start);
            frmVolumen.Umring_Stop_Click -= new EventHandler(Volumen_Umring_Stop);
            frmVolumen.Umring_Loeschen_Click -= new EventHandler(Volumen_Umring_Löschen);
            frmVolumen.Close();
            // Nulling the form makes the public Close a no-op after the first close.
            frmVolumen = null;
        }

        private void Volumen_MouseAdd()
        {
            this.baseControl.vdMouseMove += new VectorDraw.Professional.Control.MouseMoveEventHandler(vdMouse_Move);
            this.baseControl.vdMouseClick += new VectorDraw.Professional.Control.MouseClickEventHandler(vdMouse_Click);
        }

        private void Volumen_MouseSub()
        {
            this.baseControl.vdMouseMove -= new VectorDraw.Professional.Control.MouseMoveEventHandler(vdMouse_Move);
            this.baseControl.vdMouseClick -= new VectorDraw.Professional.Control.MouseClickEventHandler(vdMouse_Click);
        }

        private void vdMouse_Click(System.Windows.Forms.MouseEventArgs e, ref bool cancel)
        {
            // Only left clicks add points.
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                gPoint mousePointWorld = CL_obmenoVDRAW.MouseToPlan(e.X, e.Y, m_vdDoc);
                // Every boundary point gets the fixed height 5000, whatever z MouseToPlan
                // returned.
                mousePointWorld.z = 5000;
                Point3D ptOp = new Point3D(mousePointWorld.x, mousePointWorld.y, mousePointWorld.z);
                gPoint insPt = new gPoint(mousePointWorld.x, mousePointWorld.y, mousePointWorld.z);

                if (SetLastPointOfLine != null) SetLastPointOfLine(ptOp);

                bool bAddToStart = false;

                // The first click creates the line and inserts at index 0, and every later click
                // appends. So clicks A, B, C give the order A, B, C and report Count 3.
                if (m_UmringLine == null)
                    m_UmringLine = new PolyLine3D();
                else
                    bAddToStart = true;

                if (bAddToStart)
                    m_UmringLine.Add(ptOp);
                else
                    m_UmringLine.Insert(0, ptOp);

                // The whole line is passed to CreatePolyline3D again on each click. The returned
                // handle is looked up to reach the vdPolyline entity, whose vertex list also
                // receives the new point at the matching end.
                m_UmringHandle = CL_aldenorVDRAW.CreatePolyline3D(m_vdDoc, m_UmringLine, m_csLayerUmring, System.Drawing.Color.Black, null);

                vdPolyline pline = (vdPolyline)m_vdDoc.FindFromHandle(m_UmringHandle, typeof(vdPolyline));
                if (pline != null)
                {
                    if (bAddToStart)
                        pline.VertexList.Add(insPt);
                    else
                        pline.VertexList.InsertAt(0, new Vertex(insPt));
                }
                if (SetCurNrOfPointsInLine != null) SetCurNrOfPointsInLine(m_UmringLine.Count);              
            }
        }

        private void vdMouse_Move(System.Windows.Forms.MouseEventArgs e, ref bool cancel)
        {
            // The rubber band uses the z from MouseToPlan, not 5000, and is drawn only once the
            // line holds at least one point.
            gPoint mousePointWorld = CL_obmenoVDRAW.MouseToPlan(e.X, e.Y, m_vdDoc);
            if (m_UmringLine != null && m_UmringLine.Count > 0)
                if (DrawRubberband != null) DrawRubberband(mousePointWorld.x, mousePointWorld.y, mousePointWorld.z);
        }
        #endregion

        #region Public functions
        /// <summary>
        /// Closing a shown form raises FormClosed, which runs the cleanup in Volumen_FormClose.
        /// </summary>
        public void Close()
        {
            if (frmVolumen != null) frmVolumen.Close();
        }
        #endregion
    }
}
