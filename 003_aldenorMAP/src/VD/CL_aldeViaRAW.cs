using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.IO;
using System.Resources;
using System.Globalization;
using VectorDraw.Render;
using VectorDraw.Geometry;
using VectorDraw.Actions;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using aldenor.VDRAW;
using aldenor.GEO;
using aldenor.MAP.VD;

namespace aldenor.MAP.VD
{
    /// <summary>
    /// Frame command kernel that adds the dialog flow, picking of the map section, frame drawing
    /// and XML persistence on top of CL_aldenorMAP.
    /// </summary>
    public class CL_aldeViaRAW : CL_aldenorMAP
    {
        public const string m_csVersion     = "17.03.02";
        public const string m_csMAPDate     = "26.05.2009";
        public const string csALDENOR_Lizenz_Praefix = "aldenorMAP";

        // Lokale Attribute
        //********************************************************************
        // Dialog Enviroment
        System.Windows.Forms.DialogResult 
            m_FRM_aldenorMAP_Define_Result = System.Windows.Forms.DialogResult.Cancel;
        /// <summary>
        /// Non-null only while the definition form is open. CreateRahmen polls it, and the Closed
        /// handler resets it to null.
        /// </summary>
        FRM_aldenorMAP_Define m_FRM_aldenorMAP_Define = null;

        // Konstruktoren
        //*******************************************************************
        public CL_aldeViaRAW()
        {
        }

        /// <summary>
        /// Line types and character styles are loaded here, so only instances built with a document
        /// have them. The parameterless constructor exists for XmlSerializer.
        /// </summary>
        public CL_aldeViaRAW(VectorDraw.Professional.vdObjects.vdDocument clVdDocument)
            : base(clVdDocument)
        {
            // Laden der intern benötigten Linientypen.
            LoadLineTypes();

            // Laden der intern benötigden Zeichensätze.
            LoadCharStyles();
        }

        // Befehlsfunktionen öffentlich VectorDraw
        // ******************************************************************
        public void CMD_aldenorMAP_Enviroment()
        {
            // The dialog is modal, so this call returns only after the user closes it.
            FRM_aldenorMAP_Enviroment clDlg = new FRM_aldenorMAP_Enviroment(this);
            clDlg.ShowDialog();
        }

        // Interne Work functions

        /// <summary>
        /// Es wird der Soll-Stand der Transformation der DWG-Koordinaten in 
        /// die WCS-Koordinaten des PVIEW auf gleichheit mit dem Ist-Stand verglichen.
        /// <para></para>
        /// <para>aldenorMAP setzt voraus, dass IStd == IPfStd</para>
        /// </summary>
        internal void CheckKoordinatenSystem()
        {
            // Überprüfen, ob das aktuelle Koordinatsesystem im Document 
            // das WCS ist.
            m_WcsToUcsMat    = m_vdDocument.World2UserMatrix;
            // The first check is overwritten a few lines below. Only the view-to-world test of the
            // active layout decides m_bDwgImWks.
            m_UcsToWcsMat    = m_vdDocument.User2WorldMatrix;
            m_bDwgImWks         = 
                m_UcsToWcsMat.IsUnitMatrix();

            // Überprüfen ob das DWG-Model im Koordinatensystem des PView dargstellt
            // wird.
            m_UcsToWcsMat       = m_vdDocument.ActiveLayOut.View2WorldMatrix;
            m_bDwgImWks         = 
                m_UcsToWcsMat.IsUnitMatrix();
        }

        /// <summary>
        /// Falls die Rahmen-Erstellung von aldenorMAP mehrfach nacheinander genutzt wird, 
        /// erzeugt VectorDraw bei der Linien-Darstellung Fehler. 
        /// aldenorMAP löscht aus diesem Grund den Layer, auf den es schreiben will.
        /// 
        /// aldenorMAP fragt vorher nach, ob der Layer gelöscht werden darf.
        /// </summary>
        /// <param name="csLayer">Der Layername, der zu prüfen ist</param>
        internal void CheckDelLayer(string csLayer)
        {
            // A layer that does not exist yet needs no confirmation.
            if(aldenor.VDRAW.CL_aldenorVDRAW.LayerExist(csLayer, m_vdDocument) == false)
            {
                return;
            }
            string csMsg = String.Format(aldenor.MAP.Properties.Resources.IDS_MAP_20021, csLayer);
            csMsg = csMsg + "\n" + aldenor.MAP.Properties.Resources.IDS_MAP_20022;
            csMsg = csMsg + "\n" + aldenor.MAP.Properties.Resources.IDS_MAP_20023;
            System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show(csMsg,
                        aldenor.MAP.Properties.Resources.Title_aldenorMAP_DelLayer,
                        System.Windows.Forms.MessageBoxButtons.YesNo,
                        System.Windows.Forms.MessageBoxIcon.Question);
            if (result == System.Windows.Forms.DialogResult.Yes)
            {
                // Only the layer's entities are deleted, and only after the user answers Yes. With
                // No, the new frame is drawn alongside the old entities.
                aldenor.VDRAW.CL_aldenorVDRAW.DeleteAllEntitiesOfLayer(csLayer, m_vdDocument);
            }
        }

        /// <summary>
        /// Es werden die rechte untere Ecke des Ausschnitts 
        /// bzw die linke obere Ecke des Ausschnitts 
        /// mit der Maus dargestellt.
        /// </summary>
        /// <returns>Das Ergebnis des Dialogs.</returns>
        internal System.Windows.Forms.DialogResult DialogPositionRahmen()
        {
            System.Windows.Forms.DialogResult csDialogResult  = System.Windows.Forms.DialogResult.Cancel;
            System.Windows.Forms.DialogResult csDialogResultOk= System.Windows.Forms.DialogResult.Cancel;
            StatusCode csGetPointResult;
            string csMsg = "";
            gPoint vdPkt = new gPoint();

            // Bestimmen, ob es einen alten Rahmeninhalt zur Darstellung gibt
            bool bOldPbRahmenDefined = m_bPunktGepicked;
            // A previously picked point from the deserialized settings is offered as the default
            // position.
            bool bOldPbRahmen = m_bPunktGepicked;

            // Setzen der Mausposition, falls es alten Rahmeninhalt gibt.
            do
            {
                if (m_bPunktGepicked == true)
                {
                    csMsg = String.Format(System.Globalization.CultureInfo.InvariantCulture,
                                          aldenor.MAP.Properties.Resources.IDS_MAP_20014,
                                          m_PickedPktUlDWG.X, m_PickedPktUlDWG.Y);
                    vdPkt       = new gPoint(m_PickedPktUlDWG.X, m_PickedPktUlDWG.Y, 0.0);
                    csGetPointResult = aldenor.VDRAW.CL_aldenorVDRAW.GetPoint(m_vdDocument,
                                                    vdPkt, 
                                                    ref vdPkt,
                                                    csMsg);
                }
                else
                {
                    // Stelle den erweiterten Rect im DWG entsprechend der gewünschten Ausdehnung dar.
                    csMsg = aldenor.MAP.Properties.Resources.IDS_MAP_20013;
                    csGetPointResult = aldenor.VDRAW.CL_aldenorVDRAW.GetPoint(m_vdDocument, 
                                                    ref vdPkt,
                                                    csMsg);
                }
                if (csGetPointResult == VectorDraw.Actions.StatusCode.Success)
                {
                    m_PickedPktUlDWG.Set(vdPkt.x, vdPkt.y, 0.0);
                }
            }
            // The loop asks again after a failed pick and ends on Success or Cancel; Cancel aborts below.
            while (csGetPointResult != VectorDraw.Actions.StatusCode.Success &&
                    csGetPointResult != VectorDraw.Actions.StatusCode.Cancel);
            if (csGetPointResult == VectorDraw.Actions.StatusCode.Cancel)
            {
                return csDialogResult;
            }

            // Für den PView die untere rechte Ecke bestimmen.
            m_PickedPktOrDWG.Set(m_PickedPktUlDWG.X + m_dPfmtBreiteWK,
                                 m_PickedPktUlDWG.Y + m_dPfmtHoeheWK,
                                 0.0);

            // Darstellen des gewünschten Ausschnitts als ein Rechteck.
            // 1. Bestimmung der 4 Rechteckkoordinaten.
            aldenor.GEO.Point3D[] clPolyline2DPktList = new aldenor.GEO.Point3D[4];
            // The rectangle corners are always built in drawing coordinates. When the view is not
            // identity, they are first mapped through View2WorldMatrix so the preview matches the
            // rotated view.
            if (m_bDwgImWks == false)
            {
                // Im WCS-System stellt man ein Recheck dar, als würde man das BKS-System
                // des PView umsetzen.
                clPolyline2DPktList[0] = new aldenor.GEO.Point3D(m_PickedPktUlDWG.X, m_PickedPktUlDWG.Y, 0.0);
                clPolyline2DPktList[1] = new aldenor.GEO.Point3D(m_PickedPktUlDWG.X, m_PickedPktOrDWG.Y, 0.0);
                clPolyline2DPktList[2] = new aldenor.GEO.Point3D(m_PickedPktOrDWG.X, m_PickedPktOrDWG.Y, 0.0);
                clPolyline2DPktList[3] = new aldenor.GEO.Point3D(m_PickedPktOrDWG.X, m_PickedPktUlDWG.Y, 0.0);

                // Die DWG-Zeichnung wird nicht im WCS-Koordinatensystem
                // des PView dargestellt. Daraus ergeben sich
                // aus besonderheiten, die nicht vom aldenor-Kernel unterstützt werden.
                // Wegen des nicht rechteckigen Rahmens durch Koordinatendrehung wird 
                // ein BKS-System aktiviert, welches das WCS-Koordinatensystem des PView beinhaltet.
                m_UcsToWcsMat = m_vdDocument.ActiveLayOut.View2WorldMatrix;
                for (int i = 0; i < 4; i++)
                {
                    gPoint clVdPkt = new gPoint(
                        (double)(clPolyline2DPktList[i].X), 
                        (double)(clPolyline2DPktList[i].Y), 
                        (double)(clPolyline2DPktList[i].Z));
                    m_UcsToWcsMat.TransformPt(clVdPkt, clVdPkt);
                    clPolyline2DPktList[i].Set((double)clVdPkt.x, 
                                            (double)clVdPkt.y,
                                            (double)clVdPkt.z);
                }
            }
            else
            {
                // Im WCS-Sytem stellt man ein rechteckiges Rechteck dar.
                clPolyline2DPktList[0] = new aldenor.GEO.Point3D(m_PickedPktUlDWG.X, m_PickedPktUlDWG.Y, 0.0);
                clPolyline2DPktList[1] = new aldenor.GEO.Point3D(m_PickedPktUlDWG.X, m_PickedPktOrDWG.Y, 0.0);
                clPolyline2DPktList[2] = new aldenor.GEO.Point3D(m_PickedPktOrDWG.X, m_PickedPktOrDWG.Y, 0.0);
                clPolyline2DPktList[3] = new aldenor.GEO.Point3D(m_PickedPktOrDWG.X, m_PickedPktUlDWG.Y, 0.0);
            }

            vdHandle hRechteck = CL_aldenorVDRAW.CreatePolyline2D(m_vdDocument, 
                                    clPolyline2DPktList[0],
                                    clPolyline2DPktList[1],
                                    clPolyline2DPktList[2],
                                    clPolyline2DPktList[3],
                                    0.0, 4, true, 0, m_csFullLayer, 
                                    (short)EColors.ecByBlock, null);

            // Verschiebe den Rechteck-Polyline aus den 4 Polyline-Eckpunkten
            gPoint clPkt = new gPoint(clPolyline2DPktList[0].X, 
                                        clPolyline2DPktList[0].Y,
                                        clPolyline2DPktList[0].Z);
            // The "LastObject" selection holds only the polyline just created, so the move, the
            // read-back of vertices 0 and 2 and the erase below touch no other entity.
            vdSelection clSelection = m_vdDocument.Selections.Add("LastObject");
            clSelection.AddItem((vdFigure)m_vdDocument.FindFromHandle(hRechteck, typeof(vdPolyline)), false, vdSelection.AddItemCheck.Nochecking);

            m_vdDocument.Prompt("Ausschnitt durch Schieben festlegen: ");
            bool bRes = m_vdDocument.CommandAction.CmdMove(clSelection, clPkt, "USER");
            m_vdDocument.Prompt(null);

            if (bRes)
            {
                // Änderung der rechten unteren und/oder linken oberen Ecke, 
                // entsprechend der Verschiebung.
                vdPolyline clChgPolyline = (VectorDraw.Professional.vdFigures.vdPolyline)clSelection[0];
                // Vertices 0 and 2 are opposite corners of the moved rectangle, so they give both
                // corners after the move.
                gPoint vdChgPt1 = new gPoint(clChgPolyline.VertexList[0].VertexPoint);
                gPoint vdChgPt2 = new gPoint(clChgPolyline.VertexList[2].VertexPoint);

                // 2. Setzen im BKS und im WKS vom PView-DWG-Rect der geänderten PLine.
                m_PickedPktUlDWG.X  = vdChgPt1.x;
                m_PickedPktUlDWG.Y  = vdChgPt1.y;
                m_PickedPktOrDWG.X  = vdChgPt2.x;
                m_PickedPktOrDWG.Y  = vdChgPt2.y;
                csDialogResultOk    = System.Windows.Forms.DialogResult.OK;
                csDialogResult      = System.Windows.Forms.DialogResult.OK;
            }
            else
            {
                csDialogResultOk    = System.Windows.Forms.DialogResult.Cancel;
                csDialogResult      = System.Windows.Forms.DialogResult.Cancel;
            }

            // Löschen der Polyline
            m_vdDocument.CommandAction.CmdErase(clSelection);
            m_vdDocument.Selections.RemoveItem(clSelection); 
            m_vdDocument.Redraw(true);
            return csDialogResultOk;
        }  

        /// <summary>
        /// Erzeugt im Layout ein PFView des Ausschnitts <Rahmen/>.
        /// Hierbei handelt es sich um den Bereich des Rahmeninhalts, der tatsächlich zum Plotten
        /// kommt.
        /// </summary>
        internal override void CreatePsView()
        {
            string csFormat;
            // This is the viewport scale for paper space. At 1:500 it gives 2, written as "2XP".
            double dFaktor = 1000.0 / m_dMasstab;

            List<aldenor.GEO.Point3D>    clInnenEcken = new List<aldenor.GEO.Point3D>();
            aldenor.GEO.Point3D          clPkt1 = new aldenor.GEO.Point3D();
            aldenor.GEO.Point3D          clPkt2 = new aldenor.GEO.Point3D();
            aldenor.GEO.Point3D          clPkt3 = new aldenor.GEO.Point3D();

            vdLayout clVdLayout = m_vdDocument.ActiveLayOut;
            csFormat = String.Format(CultureInfo.InvariantCulture, "{0}",
                                    dFaktor) + "XP";

            // Erzeuge PView
            clVdLayout.SpaceMode = VdConstSpaceMode.vdPaperSpace; ;
            // A title inside the frame cuts a notch out of one lower corner of the viewport. The
            // polygon then has six corners instead of four.
            if ((m_nTtlPosMask & (int)egtcMAP_POS_TITEL_MASK.INNEN) == (int)egtcMAP_POS_TITEL_MASK.INNEN)
            {
                // Berücksichtigung Titelausschnitt
                if ((m_nTtlPosMask & (int)egtcMAP_POS_TITEL_MASK.LINKS) == (int)egtcMAP_POS_TITEL_MASK.LINKS)
                {
                    // im Rest links unten den Titelausschnitt berücksichtigen
                    clPkt1.Set(m_RectKlInnenMM.m_clLines[0].m_PktInnen);
                    clPkt2.Set(m_RectKlInnenMM.m_clLines[0].m_PktInnen);
                    clPkt3.Set(m_RectKlInnenMM.m_clLines[0].m_PktInnen);
                    clPkt1.Y += m_dTtlHoeheMM - m_dKlStrichstaerkeMM;
                    clPkt2.X += m_dTtlBreiteMM - m_dKlStrichstaerkeMM;
                    clPkt3.Y += m_dTtlHoeheMM - m_dKlStrichstaerkeMM;
                        clPkt3.X += m_dTtlBreiteMM - m_dKlStrichstaerkeMM;

                    // Zusammenfassen der Innenecken
                    clInnenEcken.Add(clPkt1);
                    // Corners are added in ring order with the notch points inserted where corner
                    // 0 would be. Changing the order would produce a self-intersecting viewport
                    // outline.
                    clInnenEcken.Add(m_RectKlInnenMM.m_clLines[1].m_PktInnen);
                    clInnenEcken.Add(m_RectKlInnenMM.m_clLines[2].m_PktInnen);
                    clInnenEcken.Add(m_RectKlInnenMM.m_clLines[3].m_PktInnen);

                    clInnenEcken.Add(clPkt2);
                    clInnenEcken.Add(clPkt3);
                }
                else
                {
                    // im Rest rechts unten den Titelausschnitt berücksichtigen
                    clPkt1.Set(m_RectKlInnenMM.m_clLines[3].m_PktInnen);
                    clPkt2.Set(m_RectKlInnenMM.m_clLines[3].m_PktInnen);
                    clPkt3.Set(m_RectKlInnenMM.m_clLines[3].m_PktInnen);
                    clPkt1.Y += m_dTtlHoeheMM - m_dKlStrichstaerkeMM;

                    clPkt2.Y += m_dTtlHoeheMM - m_dKlStrichstaerkeMM;
                    clPkt2.X -= m_dTtlBreiteMM - m_dKlStrichstaerkeMM;

                    clPkt3.X -= m_dTtlBreiteMM - m_dKlStrichstaerkeMM;

                    // Zusammenfassen der Innenecken
                    clInnenEcken.Add(m_RectKlInnenMM.m_clLines[0].m_PktInnen);
                    clInnenEcken.Add(m_RectKlInnenMM.m_clLines[1].m_PktInnen);
                    clInnenEcken.Add(m_RectKlInnenMM.m_clLines[2].m_PktInnen);

                    clInnenEcken.Add(clPkt1);
                    clInnenEcken.Add(clPkt2);
                    clInnenEcken.Add(clPkt3);
                }
            }
            else
            {
                // keine Berücksichtigung Titelausschnitt
                // Zusammenfassen der Innenecken
                clInnenEcken.Add(m_RectKlInnenMM.m_clLines[0].m_PktInnen);
                clInnenEcken.Add(m_RectKlInnenMM.m_clLines[1].m_PktInnen);
                clInnenEcken.Add(m_RectKlInnenMM.m_clLines[2].m_PktInnen);
                clInnenEcken.Add(m_RectKlInnenMM.m_clLines[3].m_PktInnen);
            }

            CL_aldenorVDRAW.CreateViewport(m_vdDocument, 
                                        m_csFullLayer,
                                        clInnenEcken);

            clVdLayout.SpaceMode = VdConstSpaceMode.vdPaperSpace;
            // ZoomExtents first, then ZoomWindow on the picked corners, fits the viewport exactly
            // to the chosen map section.
            clVdLayout.ActiveViewPort.ZoomExtents();

            gPoint clPt1 = new gPoint(m_PickedPktUlDWG.X, m_PickedPktUlDWG.Y, 0.0);
            gPoint clPt2 = new gPoint(m_PickedPktOrDWG.X, m_PickedPktOrDWG.Y, 0.0);
            clVdLayout.ActiveViewPort.ZoomWindow(clPt1, clPt2);
        }

        /// <summary>
        /// Erzeugt die Koordinatenleisten sowie Gitterkreuze bzw Gitterlinien, wenn gewünscht und möglich, anhand der 
        /// als Attribut bereits abgefragte Abstände in X- und Y-Richtung.
        /// Anhand der abgefragten Koordinaten werden die entsprechenden anzahl von Gitterkreuzen
        /// bzw die Anzahl von Gitterlinien erzeugt.
        /// 
        /// Gitter: Es wird ein durchgehendes Gitter, nur für den von aldenorMAP gewünschten Ausschnitt erzeugt.
        /// </summary>
        internal void CreateRahmenKernel()
        {
            // Aktuelles Layout setzen.
            aldenor.VDRAW.CL_aldenorVDRAW.SetCurrentLayout(m_vdDocument, m_csLayout);

            // Bars and grid are drawn in model space. Only CreatePsView switches to paper space.
            m_vdDocument.ActiveLayOut.SpaceMode = VdConstSpaceMode.vdModel;

            // Erzeugen des Gitters.
            DrawKoordinatenLeiste();
            // The BKS variants are used only when the drawing is rotated against the view and the
            // frame is requested in world coordinates.
            if ((m_bDwgImWks == false) && (m_bImWks == true))
            {
                DrawGridBks();                                  // Gitter zeichnen.
                DrawKoordleisteTextBks();                                 // Koordinatenleisten-Texte
            }
            else
            {
                DrawGridWks();                                  // Gitter zeichnen.
                DrawKoordleisteTextWks();                       // Koordinatenleisten-Texte
            }

            // Erzeugen des Ausschnitts für den Rahmeninhalt.
            CreatePsView();

            m_vdDocument.Redraw(true);


            // Switching back to model space after the viewport is built leaves the user in the
            // model view.
            m_vdDocument.ActiveLayOut.SpaceMode = VdConstSpaceMode.vdModel;

            // Redraw des Layout.
            m_vdDocument.Redraw(true);
        }
        // Kernel der Befehlsfunktionen
        //*********************************************************************
        internal void FRM_aldenorMAP_Define_Closed(object sender, EventArgs e)
        {
            if (m_FRM_aldenorMAP_Define != null)
            {
                // The result is captured here because the form is modeless. CreateRahmen can read
                // it only after this handler runs.
                m_FRM_aldenorMAP_Define_Result = m_FRM_aldenorMAP_Define.DialogResult;
                m_FRM_aldenorMAP_Define = null;
            }
        }           

        /// <summary>
        /// Erstellen des Rahmens als VD-Variante.
        /// </summary>
        public void CreateRahmen()
        {
            // The command always starts in the model layout, so the coordinate check and the pick
            // work on model coordinates.
            m_vdDocument.ActiveLayOut = (VectorDraw.Professional.vdPrimaries.vdLayout)m_vdDocument.Model;

            // Überprüfen, ob das DWG-Model im WCS-Koordinatensystem dargeestellt wird.
            CheckKoordinatenSystem();

            System.Windows.Forms.DialogResult csResult = System.Windows.Forms.DialogResult.Retry;
            do
            {
                m_FRM_aldenorMAP_Define = new FRM_aldenorMAP_Define(this);
                m_FRM_aldenorMAP_Define.Closed += new System.EventHandler(FRM_aldenorMAP_Define_Closed);
                m_FRM_aldenorMAP_Define.Show();
                // This busy loop pumps messages until the modeless form closes. The Closed handler
                // must null the field or the loop never ends.
                while (null != m_FRM_aldenorMAP_Define)
                {
                    System.Windows.Forms.Application.DoEvents();
                }
                // Closing the definition dialog with anything other than OK ends the command
                // without drawing.
                if (m_FRM_aldenorMAP_Define_Result != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }
                // Erzeugen der Rahmen-Layer - Name
                m_csFullLayer = CL_aldenorVDRAW.CreateLayerName(
                    aldenor.MAP.Properties.Resources.Layer_GTCMAP,
                    m_csLayer);
                // Überprüfen ob, der Layer des Rahmen schon existiert
                CheckDelLayer(m_csFullLayer);
                // Erzeugen des Layers.
                aldenor.VDRAW.CL_aldenorVDRAW.AddNewLayer(m_csFullLayer, m_vdDocument);
                
                // Bestimmung der linken oberen und rechten unteren Ecke im DWG-Koordinatensystem
                csResult = DialogPositionRahmen();
                // Sätze für den Rahmeninhalt der Zeichnung gemäß den übergebenen Aufrufparametern.
                if (csResult == System.Windows.Forms.DialogResult.OK)
                {
                    // The layout is created only after a successful pick, so a cancelled pick
                    // leaves no empty layout.
                    aldenor.VDRAW.CL_aldenorVDRAW.CreateLayout(m_vdDocument, m_csLayout);
                    vdLayout clVdLayout = m_vdDocument.ActiveLayOut;
                    clVdLayout.SpaceMode = VdConstSpaceMode.vdModel;
                    string csMsg;
                    csMsg = String.Format(System.Globalization.CultureInfo.InvariantCulture,
                        aldenor.MAP.Properties.Resources.IDS_MAP_20015, m_PbBasePoint.X, m_PbBasePoint.Y);
                    gPoint clPt = new gPoint(m_PbBasePoint.X, m_PbBasePoint.Y, 0.0);
                    StatusCode nGetPointResult = aldenor.VDRAW.CL_aldenorVDRAW.GetPoint(m_vdDocument, clPt, ref clPt, csMsg);
                    if (nGetPointResult == VectorDraw.Actions.StatusCode.Success)
                        m_PbBasePoint.Set(clPt.x, clPt.y, 0.0);
                    else
                        csResult = System.Windows.Forms.DialogResult.Cancel;
                }
                // Any result other than Cancel is forced to OK to leave the loop. A cancelled pick
                // or base point reopens the definition dialog.
                if (csResult != System.Windows.Forms.DialogResult.Cancel)
                    csResult = System.Windows.Forms.DialogResult.OK;
            }
            while (csResult != System.Windows.Forms.DialogResult.OK);
            CreateRahmenKernel();

            string csFilenameEnv = Application.FileNameAtUserIniPath(
                        aldenor.MAP.Properties.Resources.File_aldenorMAP_XMPF);
            // Settings are saved only after a completed frame, so cancelled runs keep the previous
            // file.
            Serialize(csFilenameEnv);
        }

        /// <summary>
        /// VD-Command zum Aufruf des Rahmen-Kernels. Serialisierten Report, wenn vorhanden, von
        /// der Datei deserialisieren, ansonsten Vorgaben zuweisen.
        /// Dann den Aufruf des Rahmen-Kernels auslösen.
        /// </summary>
        public static void CMD_aldenorMAP_Rahmen(VectorDraw.Professional.vdObjects.vdDocument clVdDocument)
        {
            // A temporary instance exists only to reach Application for the path. It is replaced
            // by the deserialized or the newly built one.
            CL_aldeViaRAW clRahmen = new CL_aldeViaRAW();
            string csFilenameEnv = clRahmen.Application.FileNameAtUserIniPath(
                                aldenor.MAP.Properties.Resources.File_aldenorMAP_XMPF);
            clRahmen = Deserialize(csFilenameEnv, clVdDocument);
            // A missing or unreadable settings file falls back to defaults built with the
            // document.
            if (clRahmen == null)
            {
                clRahmen = new CL_aldeViaRAW(clVdDocument);
            }
            
            clRahmen.CreateRahmen();
        }

        /// <summary>
        /// Die gesamte Objekthierarchie von Rahmen wird in die angegebene Datei serialisiert.
        /// </summary>
        /// <param name="csFileName">der Dateiname der Datei, in die der Rahmen geschrieben wird.</param>
        public override void Serialize(string csFileName)
        {
            if (System.String.IsNullOrEmpty(csFileName))
            {
                return;
            }
            System.IO.TextWriter txtWriter = null;
            try
            {
                // Create a TextWriter to write the serialized data to.
                txtWriter = new System.IO.StreamWriter(csFileName);
                // The runtime type is used, so a derived instance serializes with its own members.
                XmlSerializer serr = new XmlSerializer(this.GetType());
                // Serialize the object to the stream.
                serr.Serialize(txtWriter, this);
            }
            catch (Exception e)
            {
                string msg = e.Message;
                if (e.InnerException != null)
                {
                    msg = e.InnerException.Message;
                }
            }
            finally
            {
                if (txtWriter != null)
                    txtWriter.Close();
            }
        }

        /// <summary>
        /// Aus der übergebene Datei wird der Rahmen rekonstruiert.
        /// </summary>
        /// <param name="csFilename">Datei in der der Rahmen Definition abgelegt wurde.</param>
        public static CL_aldeViaRAW Deserialize(string csFilename, VectorDraw.Professional.vdObjects.vdDocument clVdDocument)
        {
            if (String.IsNullOrEmpty(csFilename))
            {
                return null;
            }

            CL_aldeViaRAW clRahmen;
            try
            {

                XmlSerializer serr = new XmlSerializer(typeof(CL_aldeViaRAW));
                // To read the file, create a FileStream. 
                System.IO.FileStream fsIn = new System.IO.FileStream(csFilename, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                try
                {
                    // Call the Deserialize method and cast to the object type.
                    clRahmen = (CL_aldeViaRAW)serr.Deserialize(fsIn);
                    fsIn.Close();

                    // Dokument, Stiltabellen und Papierformate werden nicht serialisiert
                    // und müssen hier neu gesetzt werden.
                    clRahmen.m_vdDocument = clVdDocument;
                    clRahmen.DefStilTables();
                    clRahmen.LoadPapierFmt();

                    // Rahmen zurückgeben.
                    return clRahmen;
                }
                catch (Exception e)
                {
                    string msg = e.Message;
                    if (e.InnerException != null)
                    {
                        msg = e.InnerException.Message;
                    }
                    // Close the file.
                    if (null != fsIn)
                        fsIn.Close();
                    // Any read or format error yields null, and the caller then uses defaults.
                    return null;
                }
            }
            catch (Exception e)
            {
                string msg = e.Message;
                if (e.InnerException != null)
                {
                    msg = e.InnerException.Message;
                }

                return null;
            }
        }

        /// <summary>
        /// Der Rahmen wird aus der XML-Datei deserialisiert. Ist diese noch nicht vorhanden,
        /// wird der Rahmen aus der angegebenen MPF-Datei geladen.
        /// </summary>
        /// <param name="csFilename">der Dateiname der Rahmen-Datei.</param>
        /// <returns>der geladene Rahmen oder null</returns>
        public static CL_aldeViaRAW GetFromFile(string csFilename, VectorDraw.Professional.vdObjects.vdDocument clVdDocument)
        {
            if (String.IsNullOrEmpty(csFilename))
            {
                return null;
            }

            // The XML file shares the base name of the given file and gets the XMPF extension.
            string csFilenameXml = Path.ChangeExtension(csFilename,
                        aldenor.MAP.Properties.Resources.FileExtension_XMPF);

            // Ist nur die MPF-Datei vorhanden, wird diese geladen.
            if (csFilename.EndsWith(aldenor.MAP.Properties.Resources.FileExtension_MPF) &&
                !File.Exists(csFilenameXml))
            {
                CL_aldeViaRAW clRahmen = new CL_aldeViaRAW(clVdDocument);
                if (clRahmen.Load(csFilename) == true)
                {
                    return clRahmen;
                }
                return null;
            }

            // XML-Datei deserialisieren.
            return Deserialize(csFilenameXml, clVdDocument);
        }
    }
}
