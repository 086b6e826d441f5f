/*
 * Produces a dimensioned snapshot of the excavation outline. AlleLinien fits the view to the
 * working-space line and the slope-top line, adds a temporary layer of dimensions, freezes
 * unrelated layers and renders the view to an image file, then restores the layers, the active
 * layer and the view. Round pits get one dimension per circle from BemassungRund. Angular pits get
 * one dimension per polygon edge from BemassungEckig or BemassungEckigPolyLinie, and both place
 * each label with PositionText. LayerAusEinblenden must run with false before the render and with
 * true afterwards, because the true call replays the freeze states that the false call recorded in
 * Maincontroller.Daten.ausgeblendeteLayer. All state is read from and written to the shared
 * Maincontroller.Daten object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using aldenor.DGM;
using aldenor.VDRAW;
using aldenor.GEO;
using obmeno;
using obmeno.PaL;
using aldenor.VDRAW;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using obmeno.Util;
using System.Drawing;

namespace ValraTec
{
    class Aufmass
    {
        /// <summary>
        /// The steps run in a fixed order: fit the view and save it, create the dimension layer,
        /// freeze the other layers, add dimensions and export. Then unfreeze, restore the active
        /// layer, delete the dimension layer and return to the saved view. Exporting earlier would
        /// capture the drawing without dimensions or with every layer visible.
        /// </summary>
        public static void AlleLinien()
        {
            // Bounds start at ±999999999 so the first point replaces each of them; if both point
            // lists are empty, these values reach the Zoom call unchanged.
            double MinX = 999999999, MinY = 999999999, MaxX = -999999999, MaxY = -999999999, MinZ = 999999999, MaxZ = -999999999;
            vdLayer layer, newLayer;

            foreach (Point3D p in Maincontroller.Daten.ArbeitsraumLinie)
            {
                MinX = Math.Min(MinX, p.X);
                MaxX = Math.Max(MaxX, p.X);
                MinY = Math.Min(MinY, p.Y);
                MaxY = Math.Max(MaxY, p.Y);
                MaxZ = Math.Max(MaxZ, p.Z);
                MinZ = Math.Min(MinZ, p.Z);
            }

            // The slope-top points widen the same bounds, so the zoom window covers both outlines.
            foreach (Point3D p in Maincontroller.Daten.BoeschungsKopf)
            {
                MinX = Math.Min(MinX, p.X);
                MaxX = Math.Max(MaxX, p.X);
                MinY = Math.Min(MinY, p.Y);
                MaxY = Math.Max(MaxY, p.Y);
                MaxZ = Math.Max(MaxZ, p.Z);
                MinZ = Math.Min(MinZ, p.Z);
            }

            // The view is captured from the model before the view direction and zoom change, and
            // SetFromView at the end returns the model to it.
            vdView myview = new vdView(Maincontroller.Daten.Plan, "MyView");
            Maincontroller.Daten.Plan.Views.AddItem(myview);
            myview.SetFromLayout(Maincontroller.Daten.Plan.Model);
            Maincontroller.Daten.Plan.CommandAction.View3D("VISW");
            // The window gets a margin of 5 drawing units on each side in X and Y; for points with
            // X from 10 to 30 it runs from 5 to 35.
            Maincontroller.Daten.Plan.CommandAction.Zoom("W", new gPoint(MinX - 5, MinY - 5, MaxZ - 5), new gPoint(MaxX + 5, MaxY + 5, MinZ + 5));
            // Kept so the active layer can be set back after the export.
            layer = Maincontroller.Daten.Plan.ActiveLayer;
            //Mach neuen Layer für Massen
            newLayer = new vdLayer();
            newLayer.SetUnRegisterDocument(Maincontroller.Daten.Plan);
            newLayer.setDocumentDefaults();
            newLayer.Name = Maincontroller.Daten.BemassungName;
            // The layer is added before LayerAusEinblenden runs, so it passes through the same
            // name filter as every other layer.
            Maincontroller.Daten.Plan.Layers.AddItem(newLayer);
            LayerAusEinblenden(false); // alle sichtbaren Layer ausblenden
            // Linie rund
            if (Maincontroller.Daten.Grubenart == 0)
            {
                // Any Grubenart other than 0 takes the angular branch below instead.
                BemassungRund(Maincontroller.Daten.GrubeKreisArbeitsraum, newLayer);
                BemassungRund(Maincontroller.Daten.BoeschungKreis_VD, newLayer);
            }
            else
            {
                // Linie eckig
                if (Maincontroller.Daten.ArbeitsraumLinie_VD != null)
                {
                    BemassungEckig(Maincontroller.Daten.ArbeitsraumLinie_VD, newLayer);
                }
                if (Maincontroller.Daten.BoeschungKopf_VD != null)
                {
                    BemassungEckigPolyLinie(Maincontroller.Daten.BoeschungsKopf, newLayer);
                }
            }
            // The snapshot is taken while the other layers are frozen and the dimensions are
            // present.
            GrafikExport();
            LayerAusEinblenden(true);
            Maincontroller.Daten.Plan.ActiveLayer = layer;
            // Deletion is by name, so it depends on BemassungName still being the name given to
            // the layer when it was created.
            CL_aldenorVDRAW.DeleteLayer(Maincontroller.Daten.BemassungName, Maincontroller.Daten.Plan);
            Maincontroller.Daten.Plan.Model.SetFromView(myview);
        }
        /// <summary>
        /// With false, it records each affected layer's name and current frozen flag in a fresh
        /// list and then freezes that layer; with true, it replays the recorded flags. A layer is
        /// affected unless it is the active layer or its name contains LayerName (case-sensitive
        /// ordinal match). Example: a layer already frozen before the false call is recorded as
        /// frozen and stays frozen after the true call.
        /// </summary>
        private static void LayerAusEinblenden(bool ein)
        {
            if (ein)
            {
                //Wieder einschalten
                foreach (vdLayer l in Maincontroller.Daten.ausgeblendeteLayer)
                {
                    CL_aldenorVDRAW.LayerFreeze(l.Name, l.Frozen, Maincontroller.Daten.Plan);
                }
            }
            else
            {
                //Layer auf Off setzen
                Maincontroller.Daten.ausgeblendeteLayer = new List<vdLayer>();
                foreach (vdLayer l in Maincontroller.Daten.Plan.Layers)
                {
                    if (!l.Name.Equals(Maincontroller.Daten.Plan.ActiveLayer.Name))
                    {
                        if (!l.Name.Contains(Maincontroller.Daten.LayerName))
                        {
                            // A detached vdLayer serves only as a record of name and frozen state,
                            // taken before the freeze below overwrites the flag.
                            vdLayer x = new vdLayer();
                            x.Name = l.Name;
                            x.Frozen = l.Frozen;
                            Maincontroller.Daten.ausgeblendeteLayer.Add(x);
                            CL_aldenorVDRAW.LayerFreeze(l.Name, true, Maincontroller.Daten.Plan);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Grafik von Plan exportieren
        /// </summary>
        public static void GrafikExport()
        {
            System.Int32 x_pix, y_pix;
            // Convert.ToInt32 of the negated IstPC is 0 on a PC and 1 otherwise, so the image is
            // 600×400 pixels on a PC and 750×500 elsewhere.
            x_pix = Convert.ToInt32(600 * (1 + (Convert.ToInt32(!(Maincontroller.Daten.IstPC))) * 0.25));
            y_pix = Convert.ToInt32(400 * (1 + (Convert.ToInt32(!(Maincontroller.Daten.IstPC))) * 0.25));
            Image img = null;
            string bildname = "";
            Maincontroller.Daten.Plan.Redraw(true);
            Maincontroller.Daten.Plan.Document.ActiveLayOut.Render.Width = x_pix;
            Maincontroller.Daten.Plan.Document.ActiveLayOut.Render.Height = y_pix;
            Box b = new Box();
            // The capture box is centered on the view center; its width is pixel size times pixel
            // width and its height is the view size, matching the area the render shows.
            double x_dist = Maincontroller.Daten.Plan.Document.ActiveLayOut.Render.PixelSize * Maincontroller.Daten.Plan.Document.ActiveLayOut.Render.Width;
            double y_dist = Maincontroller.Daten.Plan.Document.ActiveLayOut.Render.ViewSize;
            b.AddPoint(Maincontroller.Daten.Plan.Document.ActiveLayOut.Render.ViewCenter - new gPoint((x_dist / 2), (y_dist / 2)));
            b.AddPoint(Maincontroller.Daten.Plan.Document.ActiveLayOut.Render.ViewCenter + new gPoint((x_dist / 2), (y_dist / 2)));
            // img is always null here, so every call creates a new bitmap of the chosen pixel
            // size.
            if (img == null)
            {
                img = new System.Drawing.Bitmap(x_pix, y_pix);
            }
            Graphics g_img = Graphics.FromImage(img);
            // Draws the layout, clipped to the box, into the bitmap at the render's pixel size.
            Maincontroller.Daten.Plan.Document.ActiveLayOut.RenderToGraphics(g_img, b, Maincontroller.Daten.Plan.Document.ActiveLayOut.Render.Width, Maincontroller.Daten.Plan.Document.ActiveLayOut.Render.Height);
            g_img.Dispose();
            // The file name includes BemassungName, so each dimension layer name maps to its own
            // file in SpeichernVerzeichniss.
            bildname = Path.Combine(Maincontroller.Daten.SpeichernVerzeichniss, "tempKarte" + Maincontroller.Daten.BemassungName + ".jpg");
            // Any existing file of the same name is removed first; File.Delete does not throw when
            // the file is absent, but it does when the directory is missing.
            System.IO.File.Delete(bildname);
            img.Save(bildname);
        }

        /// <summary>
        /// Bemassung rund
        /// </summary>
        private static void BemassungRund(vdCircle WelcherKreis, vdLayer LayerMass)
        {
            gPoints Punkte;
            vdDimension NeueBamssung;

            // Divide(2) splits the circle into two equal arcs; the first two returned points
            // become the ends of the dimension, and the dimension line is placed through the
            // circle center.
            Punkte = ((vdCurve)WelcherKreis).Divide(2);

            NeueBamssung = new vdDimension(Maincontroller.Daten.Plan);
            NeueBamssung.ReferenceObj = WelcherKreis;
            NeueBamssung.DefPoint1 = Punkte[0];
            NeueBamssung.DefPoint2 = Punkte[1];
            NeueBamssung.LinePosition = WelcherKreis.Center;
            // The styling is the same as in both polygon variants: two decimals, line weight LW_0,
            // text height 0.7 and arrow size 1.
            NeueBamssung.DecimalPrecision = 2;
            NeueBamssung.LineWeight = VectorDraw.Professional.Constants.VdConstLineWeight.LW_0;
            NeueBamssung.TextHeight = 0.7;
            NeueBamssung.ArrowSize = 1;
            NeueBamssung.Layer = LayerMass;
            Maincontroller.Daten.Plan.ActiveLayOut.Entities.AddItem(NeueBamssung);
        }

        /// <summary>
        /// Bemassung eckig VDRAW
        /// </summary>
        private static void BemassungEckig(vdPolyline WelcheLinie, vdLayer LayerMass)
        {
            vdDimension NeueBamssung = new vdDimension(Maincontroller.Daten.Plan); ;

            // One dimension per vertex: vertex i to i+1, and the last vertex back to vertex 0,
            // which closes the outline. The third point for PositionText is the vertex after the
            // segment, wrapping around. With 4 vertices: i=0 uses 0-1 and 2, i=1 uses 1-2 and 3,
            // i=2 uses 2-3 and 0, and i=3 uses 3-0 and 1. An empty vertex list adds nothing.
            for (int i = 0; i < WelcheLinie.VertexList.Count ; i++)
            {
                NeueBamssung = new vdDimension(Maincontroller.Daten.Plan);
                NeueBamssung.ReferenceObj = WelcheLinie;
                if (i + 2 < WelcheLinie.VertexList.Count)
                {
                    // Wenn i noch nicht der letzte Punkt ist und es danach 3 Punkte gibt
                    NeueBamssung.DefPoint1 = (gPoint)WelcheLinie.VertexList[i];
                    NeueBamssung.DefPoint2 = (gPoint)WelcheLinie.VertexList[i+1];
                    NeueBamssung.LinePosition = PositionText((gPoint)WelcheLinie.VertexList[i], (gPoint)WelcheLinie.VertexList[i + 1], (gPoint)WelcheLinie.VertexList[i + 2], 1);
                }
                else if (i == WelcheLinie.VertexList.Count - 2)
                {
                    // zweitletzter Punkt
                    NeueBamssung.DefPoint1 = (gPoint)WelcheLinie.VertexList[i];
                    NeueBamssung.DefPoint2 = (gPoint)WelcheLinie.VertexList[i + 1];
                    NeueBamssung.LinePosition = PositionText((gPoint)WelcheLinie.VertexList[i], (gPoint)WelcheLinie.VertexList[i + 1], (gPoint)WelcheLinie.VertexList[0], 1);
                }
                else
                {
                    // With two or more vertices, this branch is reached only for the last vertex,
                    // i = Count-1.
                    NeueBamssung.DefPoint1 = (gPoint)WelcheLinie.VertexList[i];
                    NeueBamssung.DefPoint2 = (gPoint)WelcheLinie.VertexList[0];
                    NeueBamssung.LinePosition = PositionText((gPoint)WelcheLinie.VertexList[i], (gPoint)WelcheLinie.VertexList[0], (gPoint)WelcheLinie.VertexList[1], 1);
                }
                NeueBamssung.DecimalPrecision = 2;
                NeueBamssung.LineWeight = VectorDraw.Professional.Constants.VdConstLineWeight.LW_0;
                NeueBamssung.TextHeight = 0.7;
                NeueBamssung.ArrowSize = 1;
                NeueBamssung.Layer = LayerMass;
                Maincontroller.Daten.Plan.ActiveLayOut.Entities.AddItem(NeueBamssung);
            }
        }

        /// <summary>
        /// Bemassung eckig VDRAW
        /// </summary>
        private static void BemassungEckigPolyLinie(PolyLine3D WelcheLinie, vdLayer LayerMass)
        {
            vdDimension NeueBamssung = new vdDimension(Maincontroller.Daten.Plan); ;

            // Same edge order and wrap-around as BemassungEckig, but the PolyLine3D points are
            // converted to gPoint with New_gPoint, and ReferenceObj is not set.
            for (int i = 0; i < WelcheLinie.Count; i++)
            {
                NeueBamssung = new vdDimension(Maincontroller.Daten.Plan);
                if (i + 2 < WelcheLinie.Count)
                {
                    // Wenn i noch nicht der letzte Punkt ist und es danach 3 Punkte gibt
                    NeueBamssung.DefPoint1 = CL_aldenorVDRAW.New_gPoint(WelcheLinie[i]);
                    NeueBamssung.DefPoint2 = CL_aldenorVDRAW.New_gPoint(WelcheLinie[i + 1]);
                    NeueBamssung.LinePosition = PositionText(CL_aldenorVDRAW.New_gPoint(WelcheLinie[i]), CL_aldenorVDRAW.New_gPoint(WelcheLinie[i + 1]), CL_aldenorVDRAW.New_gPoint(WelcheLinie[i + 2]), 1);
                }
                else if (i == WelcheLinie.Count - 2)
                {
                    // zweitletzter Punkt
                    NeueBamssung.DefPoint1 = CL_aldenorVDRAW.New_gPoint(WelcheLinie[i]);
                    NeueBamssung.DefPoint2 = CL_aldenorVDRAW.New_gPoint(WelcheLinie[i + 1]);
                    NeueBamssung.LinePosition = PositionText(CL_aldenorVDRAW.New_gPoint(WelcheLinie[i]), CL_aldenorVDRAW.New_gPoint(WelcheLinie[i + 1]), CL_aldenorVDRAW.New_gPoint(WelcheLinie[0]), 1);
                }
                else
                {
                    NeueBamssung.DefPoint1 = CL_aldenorVDRAW.New_gPoint(WelcheLinie[i]);
                    NeueBamssung.DefPoint2 = CL_aldenorVDRAW.New_gPoint(WelcheLinie[0]);
                    NeueBamssung.LinePosition = PositionText(CL_aldenorVDRAW.New_gPoint(WelcheLinie[i]), CL_aldenorVDRAW.New_gPoint(WelcheLinie[0]), CL_aldenorVDRAW.New_gPoint(WelcheLinie[1]), 1);
                }
                NeueBamssung.DecimalPrecision = 2;
                NeueBamssung.LineWeight = VectorDraw.Professional.Constants.VdConstLineWeight.LW_0;
                NeueBamssung.TextHeight = 0.7;
                NeueBamssung.ArrowSize = 1;
                NeueBamssung.Layer = LayerMass;
                Maincontroller.Daten.Plan.ActiveLayOut.Entities.AddItem(NeueBamssung);
            }
        }

        /// <summary>
        /// Returns a label position next to the segment Punkt1-Punkt2, offset away from Punkt3; the
        /// callers pass the following vertex as Punkt3.
        /// </summary>
        private static gPoint PositionText(gPoint Punkt1, gPoint Punkt2, gPoint Punkt3, double Entfernung)
        {
            gPoint Lot = new gPoint();
            // skalar is the projection parameter of Punkt3 on the line Punkt1→Punkt2: the dot
            // product of (Punkt3−Punkt1) and (Punkt2−Punkt1), divided by the squared segment
            // length.
            double skalar = ((Punkt3.x - Punkt1.x) * (Punkt2.x - Punkt1.x) + (Punkt3.y - Punkt1.y) * (Punkt2.y - Punkt1.y) + (Punkt3.z - Punkt1.z) * (Punkt2.z - Punkt1.z)) / Math.Pow(Punkt1.Distance3D(Punkt2), 2);
            gPoint PunktAufGerade = new gPoint();
            PunktAufGerade.x = Punkt1.x + skalar * (Punkt2.x - Punkt1.x);
            PunktAufGerade.y = Punkt1.y + skalar * (Punkt2.y - Punkt1.y);
            PunktAufGerade.z = Punkt1.z + skalar * (Punkt2.z - Punkt1.z);
            // The result is the segment midpoint moved Entfernung units along the unit vector from
            // Punkt3 to its foot point, which is perpendicular to the segment on the side away
            // from Punkt3. Example: (0,0,0), (4,0,0) and (4,3,0) give skalar 1, foot (4,0,0),
            // direction (0,−1,0) and result (2,−1,0). If Punkt3 lies on the line, that length is
            // zero and the coordinates are not finite.
            Lot.x = (0.5 * (Punkt1.x + Punkt2.x)) + ((PunktAufGerade.x - Punkt3.x)) / (Math.Abs(PunktAufGerade.Distance3D(Punkt3))) * Entfernung;
            Lot.y = (0.5 * (Punkt1.y + Punkt2.y)) + ((PunktAufGerade.y - Punkt3.y)) / (Math.Abs(PunktAufGerade.Distance3D(Punkt3))) * Entfernung;
            Lot.z = (0.5 * (Punkt1.z + Punkt2.z)) + ((PunktAufGerade.z - Punkt3.z)) / (Math.Abs(PunktAufGerade.Distance3D(Punkt3))) * Entfernung;
            return Lot;
        }
    }
}
