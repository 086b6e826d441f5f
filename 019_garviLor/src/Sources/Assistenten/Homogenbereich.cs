/*
 * Records points on layers of a VectorDraw document and keeps three host panels and the drawing in
 * step with the static Maincontroller. The constructor resets Maincontroller and subscribes to its
 * events. AddSidebar must follow: it initialises the assistant with the user configuration's
 * Baustelle name and redraws every stored point. From then on, Maincontroller events drive the
 * class. Layer changes freeze and hide every layer but the active one. The Punktaufnahme start and
 * end events toggle the host's measurement button. Minimise, maximise and selection-image events
 * move the single content control between the panels. Close removes the control layers from the
 * drawing and detaches every handler.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;

using obmeno.PaL;
using aldenor.VDRAW;

using aldenor.GEO;



using EvviVel;

using VectorDraw.Actions;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.Constants;

using log4net;

using GalvoNix;
using System.Windows.Threading;

using OBMENO_HobA_Assistent;
using OBMENO_HobA_Assistent.Xml.ControlLayers;
using OBMENO_HobA_Assistent.Xml.Xml_Layer;
using OBMENO_HobA_Assistent.Konstrukte.Punktaufnahme;
       

namespace garviLor.Sources.Assistenten
{
    public class Homogenbereich
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(Homogenbereich));

        /// <summary>
        /// These are callbacks into the host form. Each is invoked with ?., so one left unset is
        /// skipped.
        /// </summary>
        public DisableMeasurementButtonDelegate         DisableMeasurementButton { get; set; }
        public EnableMeasurementButtonDelegate          EnableMeasurementButton { get; set; }
        public DisableButtonsMenuRightDelegate          DisableButtonsMenuRight { get; set; }
        public EnableButtonsMenuRightDelegate           EnableButtonsMenuRight { get; set; }
        public CloseHomogenbereichDelegate              CloseHomogenbereich { get; set; }
        public MenuButtonsMenuRightDelegate             MenuButtonsMenuRight { get; set; }
        public ClickHomogenbereichSelectionImagesDelegate ClickHomogenbereichSelectionImages { get; set; }
        public OpenSelectionImagesDelegate              OpenSelectionImages { get; set; }
        public CloseSelectionImagesDelegate             CloseSelectionImages { get; set; }
        public ToggleShowAllLayersDelegate              ToggleShowAllLayers { get; set; }

        /// <summary>
        /// The document and panels come from the constructor and are shared by all handlers; the
        /// three panels take turns holding the one content control.
        /// </summary>
        private VectorDraw.Professional.vdObjects.vdDocument m_vdDocument = null;
        private System.Windows.Forms.Panel m_Panel_Min = null;
        private System.Windows.Forms.Panel m_Panel_Max_Normal = null;
        private System.Windows.Forms.Panel m_Panel_Max_Auswahl = null; 

        /// <summary>
        /// The value is not cached; each read returns Maincontroller's current flag.
        /// </summary>
        public bool Punktaufnahme { get { return Maincontroller.punktaufnahme; } }
        
        public XML_Layer_HobA CurrentLayer { get; set; }

        public Homogenbereich(string Laendercode, VectorDraw.Professional.vdObjects.vdDocument doc, System.Windows.Forms.Panel _PanelMin, System.Windows.Forms.Panel _Panel_Max_Normal, System.Windows.Forms.Panel _Panel_Max_Auswahl)
        {
            m_vdDocument = doc;
            m_Panel_Min = _PanelMin;
            m_Panel_Max_Normal = _Panel_Max_Normal;
            m_Panel_Max_Auswahl = _Panel_Max_Auswahl;

            log.Debug("Start");
            
            // Maincontroller is static and shared, so it is reset first. The handlers attached
            // below must be removed again in Close, or they keep this instance reachable and keep
            // reacting to later events.
            Maincontroller.Reset();

            log.Debug("Set Event Handlers");

            Maincontroller.PunktaufnahmeStartEvent +=                       PunktaufnahmeStart;
            Maincontroller.PunktaufnahmeEndEvent +=                         PunktaufnahmeEnde;
            Maincontroller.PunktaufnahmeDeleteLastPointEvent +=             PunktaufnahmeDeleteLastPoint;
            Maincontroller.LayerChangedEvent +=                             OnLayerChanged;

            Maincontroller.HomogenbereichsassistentEndEvent +=              OnHomogenbereichClosed;
            Maincontroller.HomogenbereichsassistentMinimizeEvent +=         OnHomogenbereichMinimized;
            Maincontroller.HomogenbereichsassistentMaximizeEvent +=         OnHomogenbereichMaximized;

            Maincontroller.HbaSelectionImagesOpenedEvent +=                 OnSelectionImagesOpened;
            Maincontroller.HbaSelectionImagesClosedEvent +=                 OnSelectionImagesClosed;

            Maincontroller.ShowAllLayersToggledEvent +=                     OnShowAllLayersToggled;

            log.Debug("End");

            MenuButtonsMenuRight?.Invoke(true);
        }

        public void AddSidebar()
        {
            log.Debug("Start");

            log.Debug(GalvoNix.CL_GalvoNix_Global.m_clUserConfig.Baustelle.Name);

            // Init runs first, and HomogenbereichInitializeLayers then redraws from
            // Maincontroller.controlLayers and currentLayer as they stand after it.
            Maincontroller.InitHomogenbereichsassistent(GalvoNix.CL_GalvoNix_Global.m_clUserConfig.Baustelle.Name);
            HomogenbereichInitializeLayers();
           
            log.Debug("End");
            

        }

        private void PunktaufnahmeStart(object sender, EventArgs e)
        {
            EnableMeasurementButton?.Invoke(FRM_Navi.eAssistantActive.homogenbereich);
        }

        private void PunktaufnahmeEnde(object sender, EventArgs e)
        {
            DisableMeasurementButton?.Invoke(true);
        }

        private void PunktaufnahmeDeleteLastPoint(object sender, EventArgs e)
        {
            // The sender is matched by its exact runtime type name, so a subclass of
            // XML_Layer_HobA is ignored, and any other sender does nothing.
            if (sender != null && sender.GetType().Name == "XML_Layer_HobA")
            {
                XML_Layer_HobA layer = (XML_Layer_HobA)sender;
                // The layer's last point group must hold at least one point, since Count - 1 is
                // used as the index. Only the drawn figure is removed below; the point list is not
                // changed here.
                CL_obmenoPoint lastPoint = layer.GetLastPunktgruppe().Punktliste[layer.GetLastPunktgruppe().Punktliste.Count - 1];
                
                if (lastPoint.Attributes.VdrawHandle != null)
                {
                    // A point without a VectorDraw handle was never drawn and is skipped. A handle
                    // that no longer resolves gives null, and nothing is deleted.
                    var fig = (VectorDraw.Professional.vdPrimaries.vdFigure)m_vdDocument.FindFromHandle(lastPoint.Attributes.VdrawHandle, typeof(VectorDraw.Professional.vdPrimaries.vdFigure));

                    if (fig != null)
                    {
                        fig.Deleted = true;
                        fig.Invalidate();
                        fig.Update();

                        m_vdDocument.Redraw(true);
                    }
                }
            }
        }

        private void OnLayerChanged(object sender, EventArgs e)
        {
            // Layers are matched by Bezeichnung. Example: with layers A, B and C and B current, A
            // and C are frozen and switched off while B is thawed and switched on. With no current
            // layer, visibility is left as it was.
            if (Maincontroller.currentLayer != null)
            {
                for (int i = 0; i < Maincontroller.controlLayers.Layers.Count; ++i)
                {
                    if (Maincontroller.controlLayers.Layers[i].Bezeichnung == Maincontroller.currentLayer.Bezeichnung)
                    {
                        aldenor.VDRAW.CL_aldenorVDRAW.LayerFreeze(Maincontroller.controlLayers.Layers[i].Bezeichnung, false, m_vdDocument);
                        aldenor.VDRAW.CL_aldenorVDRAW.LayerOnOff(Maincontroller.controlLayers.Layers[i].Bezeichnung, true, m_vdDocument);
                    }
                    else
                    {
                        aldenor.VDRAW.CL_aldenorVDRAW.LayerFreeze(Maincontroller.controlLayers.Layers[i].Bezeichnung, true, m_vdDocument);
                        aldenor.VDRAW.CL_aldenorVDRAW.LayerOnOff(Maincontroller.controlLayers.Layers[i].Bezeichnung, false, m_vdDocument);
                    }
                }
            }

            // The sender must be an XML_Layer_HobA; any other sender, or none, leaves CurrentLayer
            // null, and DoPunktaufnahme then fails on CurrentLayer.Bezeichnung.
            XML_Layer_HobA newCurrentLayer = null;

            if (sender != null && sender.GetType().Name == "XML_Layer_HobA")
            {
                newCurrentLayer = (XML_Layer_HobA)sender;
            }

            CurrentLayer = newCurrentLayer;
            m_vdDocument.Redraw(true);
        }

        private void FormClosed(object sender, EventArgs e)
        {
            this.Close();
        }

        public void Close()
        {
            // Each control layer's entities are deleted before the layer itself, so the drawing
            // loses every entity on those layers.
            for (int i = 0; i < Maincontroller.controlLayers.Layers.Count; ++i)
            {
                aldenor.VDRAW.CL_aldenorVDRAW.DeleteAllEntitiesOfLayer(Maincontroller.controlLayers.Layers[i].Bezeichnung, m_vdDocument);
                aldenor.VDRAW.CL_aldenorVDRAW.DeleteLayer(Maincontroller.controlLayers.Layers[i].Bezeichnung, m_vdDocument);
            }

            m_vdDocument.Redraw(true);

            if (Maincontroller.mainWindow != null)
            {
                Maincontroller.mainWindow.Close();
            }

            Maincontroller.currentLayer = null;

            // Each handler attached in the constructor is removed here; the two lists must stay in
            // step.
            Maincontroller.PunktaufnahmeStartEvent -=                       PunktaufnahmeStart;
            Maincontroller.PunktaufnahmeEndEvent -=                         PunktaufnahmeEnde;
            Maincontroller.PunktaufnahmeDeleteLastPointEvent -=             PunktaufnahmeDeleteLastPoint;
            Maincontroller.LayerChangedEvent -=                             OnLayerChanged;

            Maincontroller.HomogenbereichsassistentEndEvent -=              OnHomogenbereichClosed;
            Maincontroller.HomogenbereichsassistentMinimizeEvent -=         OnHomogenbereichMinimized;
            Maincontroller.HomogenbereichsassistentMaximizeEvent -=         OnHomogenbereichMaximized;

            Maincontroller.HbaSelectionImagesOpenedEvent -=                 OnSelectionImagesOpened;
            Maincontroller.HbaSelectionImagesClosedEvent -=                 OnSelectionImagesClosed;

            Maincontroller.ShowAllLayersToggledEvent -=                     OnShowAllLayersToggled;

            MenuButtonsMenuRight?.Invoke(true);
            // CloseHomogenbereich is called last, after the drawing and Maincontroller have been
            // cleaned up.
            CloseHomogenbereich?.Invoke();
        }

        private void OnHomogenbereichClosed(object sender, EventArgs e)
        {
            Close();
        }

        private void OnHomogenbereichMinimized(object sender, EventArgs e)
        {
            // Only the first child moves. Adding it to m_Panel_Min takes it out of
            // m_Panel_Max_Normal, since a WinForms control has one parent, and Clear then drops
            // any remaining children. The source panel must hold at least one control, or
            // Controls[0] throws.
            m_Panel_Min.Controls.Add(m_Panel_Max_Normal.Controls[0]);
            m_Panel_Max_Normal.Controls.Clear();
            m_Panel_Max_Normal.Visible = false;
            m_Panel_Min.Visible = true;
            m_Panel_Min.BringToFront();
            MenuButtonsMenuRight?.Invoke(true);

        }

        private void OnHomogenbereichMaximized(object sender, EventArgs e)
        {
            // This mirrors minimising; the menu buttons get false here and true on minimise.
            m_Panel_Max_Normal.Controls.Add(m_Panel_Min.Controls[0]);
            m_Panel_Min.Controls.Clear();
            m_Panel_Min.Visible = false;
            m_Panel_Max_Normal.Visible = true;
            MenuButtonsMenuRight?.Invoke(false);
        }

        private void OnSelectionImagesOpened(object sender, EventArgs e)
        {
            // The same move pattern runs between the normal and selection panels, and
            // OnSelectionImagesClosed moves the control back.
            m_Panel_Max_Auswahl.Controls.Add(m_Panel_Max_Normal.Controls[0]);
            m_Panel_Max_Normal.Controls.Clear();
            m_Panel_Max_Normal.Visible = false;
            m_Panel_Max_Auswahl.Visible = true;
        }

        private void OnSelectionImagesClosed(object sender, EventArgs e)
        {
            m_Panel_Max_Normal.Controls.Add(m_Panel_Max_Auswahl.Controls[0]);
            m_Panel_Max_Auswahl.Controls.Clear();
            m_Panel_Max_Auswahl.Visible = false;
            m_Panel_Max_Normal.Visible = true;
        }

        public void DoPunktaufnahme(aldenor.GEO.Point3D _Point3D, VectorDraw.Professional.vdObjects.vdDocument _vdDocument, string _csGenauigkeit, string _csDeviceInfo, obmeno.PaL.WGS84Point _WGS84Point)
        {
            // CurrentLayer must be set. The point is drawn in the passed document rather than
            // m_vdDocument, with an opaque colour built from the layer colour's R, G and B.
            CL_obmenoPointSymbol pointSymbol =                                 HomogenbereichGetPointSymbolByLayer(CurrentLayer.Bezeichnung);
                                                                            
            CL_obmenoPoint_Hoba obmenoPoint =                                     CL_obmenoPointManager_Hoba.GetNew_Point(_Point3D, pointSymbol, _csGenauigkeit, _csDeviceInfo, _WGS84Point, CurrentLayer.Bezeichnung);
            obmenoPoint.Draw_HobA(_vdDocument, pointSymbol.FullFilename, GalvoNix.CL_GalvoNix_Global.m_csApplicationName, "Homogenbereichsassistent", System.Drawing.Color.FromArgb(CurrentLayer.Farbe.R, CurrentLayer.Farbe.G, CurrentLayer.Farbe.B));

            // The point is drawn before it is handed to Maincontroller.
            Maincontroller.DoPunktaufnahme(obmenoPoint);
        }

        private CL_obmenoPointSymbol HomogenbereichGetPointSymbolByLayer(string Layer)
        {
            // The shared template symbol is cloned, so setting Code and Layername to the layer
            // name changes only the copy. Every layer gets the same square symbol file.
            CL_obmenoPointSymbol pointSymbol = CL_GalvoNix_Global.m_clPointSymbols.Items["button_pkt_Square01"].Clone();
            pointSymbol.Code = Layer;
            pointSymbol.Layername = Layer;
            return pointSymbol;
        }

        
        /// <summary>
        /// The sender carries the toggle state as a bool. True freezes and hides every layer, false
        /// thaws and shows them all. The current layer, if any, is then forced visible, so "hide all"
        /// still leaves the active layer on screen.
        /// </summary>
        private void OnShowAllLayersToggled(object sender, EventArgs e)
        {
            for (int i = 0; i < Maincontroller.controlLayers.Layers.Count; ++i)
            {
                // The unboxing cast requires a bool sender. Freeze and on/off are always set
                // opposite to each other.
                aldenor.VDRAW.CL_aldenorVDRAW.LayerFreeze(Maincontroller.controlLayers.Layers[i].Bezeichnung, (bool)sender, m_vdDocument);
                aldenor.VDRAW.CL_aldenorVDRAW.LayerOnOff(Maincontroller.controlLayers.Layers[i].Bezeichnung, !(bool)sender, m_vdDocument);
            }

            m_vdDocument.Redraw(true);

            if (CurrentLayer != null)
            {
                aldenor.VDRAW.CL_aldenorVDRAW.LayerFreeze(CurrentLayer.Bezeichnung, false, m_vdDocument);
                aldenor.VDRAW.CL_aldenorVDRAW.LayerOnOff(CurrentLayer.Bezeichnung, true, m_vdDocument);
            }
            m_vdDocument.Redraw(true);
        }

        private void HomogenbereichInitializeLayers()
        {
            // The first pass marks every already drawn point figure deleted, so the second pass
            // does not leave an old figure under each redrawn point.
            for (int i = 0; i < Maincontroller.controlLayers.Layers.Count; ++i)
            {
                for (int i2 = 0; i2 < Maincontroller.controlLayers.Layers[i].Punktgruppenliste.Count; ++i2)
                {
                    for (int i3 = 0; i3 < Maincontroller.controlLayers.Layers[i].Punktgruppenliste[i2].Punktliste.Count; ++i3)
                    {
                        if (Maincontroller.controlLayers.Layers[i].Punktgruppenliste[i2].Punktliste[i3].Attributes.VdrawHandle != null)
                        {
                            var fig = (VectorDraw.Professional.vdPrimaries.vdFigure)m_vdDocument.FindFromHandle(Maincontroller.controlLayers.Layers[i].Punktgruppenliste[i2].Punktliste[i3].Attributes.VdrawHandle, typeof(VectorDraw.Professional.vdPrimaries.vdFigure));

                            if (fig != null)
                            {
                                fig.Deleted = true;
                                fig.Invalidate();
                                fig.Update();
                            }
                        }
                    }
                }
            }

            // The second pass redraws every point of every layer with that layer's cloned symbol
            // and colour, and the document is redrawn once per layer.
            for (int i = 0; i < Maincontroller.controlLayers.Layers.Count; ++i)
            {
                for (int i2 = 0; i2 < Maincontroller.controlLayers.Layers[i].Punktgruppenliste.Count; ++i2)
                {
                    for (int i3 = 0; i3 < Maincontroller.controlLayers.Layers[i].Punktgruppenliste[i2].Punktliste.Count; ++i3)
                    {
                        CL_obmenoPointSymbol pointSymbol = HomogenbereichGetPointSymbolByLayer(Maincontroller.controlLayers.Layers[i].Bezeichnung);
                        Maincontroller.controlLayers.Layers[i].Punktgruppenliste[i2].Punktliste[i3].Draw_HobA(m_vdDocument, pointSymbol.FullFilename, GalvoNix.CL_GalvoNix_Global.m_csApplicationName, "Homogenbereichsassistent", System.Drawing.Color.FromArgb(Maincontroller.controlLayers.Layers[i].Farbe.R, Maincontroller.controlLayers.Layers[i].Farbe.G, Maincontroller.controlLayers.Layers[i].Farbe.B));
                    }
                }

                m_vdDocument.Redraw(true);
            }

            // CurrentLayer mirrors Maincontroller.currentLayer until the next LayerChanged event
            // replaces it.
            CurrentLayer = Maincontroller.currentLayer;
            m_vdDocument.Redraw(true);
        }

        /// <summary>
        /// This property is write-only; the value is forwarded to Maincontroller and nothing is
        /// stored here.
        /// </summary>
        public bool DisableMessungen { set { Maincontroller.Sidebar_DisablePunktaufnahme(value); } }
    }
}
