/*
 * Builds a printable survey record for an excavation pit and saves it as a PDF. It first finds the
 * bounding box of the work-space and slope-top points, zooms the model to that box and hides two
 * layers. It then builds a landscape layout with a viewport on the model, a frame, and a text
 * table listing input files, pit parameters and results. Areas are measured live with CmdArea, and
 * volumes are read from Maincontroller.Daten. All input and output goes through the shared
 * Maincontroller.Daten and its Plan document. The model view is captured first and restored last,
 * and the layout must be active before the printer settings are applied through
 * Document.ActiveLayOut.
 */
using System;
using System.Linq;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Geometry;
using aldenor.GEO;
using VectorDraw.Professional.Constants;
using System.Globalization;

namespace ValraTec
{
    /// <summary>
    /// Holds no fields of its own; its only method reads from and mutates the shared
    /// Maincontroller.Daten state.
    /// </summary>
    class ProtokollVDRAW
    {
        /// <summary>
        /// Expects Daten to be filled already: point lists, pit figures, names, angle, thicknesses
        /// and volumes. Each call adds another layer, layout and views with the same names to the
        /// Plan document.
        /// </summary>
        public static void Aufbauen()
        {
            // The min/max sentinels start at ±999999999 so the first point always replaces them.
            // If both point lists are empty, the sentinels stay, and the zoom window below spans
            // that huge range.
            double minX = 999999999;          
            double minY = 999999999;
            double maxX = -999999999;
            double maxY = -999999999;
            double maxZ = -999999999;
            double minZ = 999999999;
            foreach (Point3D punkt in Maincontroller.Daten.ArbeitsraumLinie)
            {
                minX = Math.Min(minX, punkt.X);
                maxX = Math.Max(maxX, punkt.X);
                minY = Math.Min(minY, punkt.Y);
                maxY = Math.Max(maxY, punkt.Y);
                maxZ = Math.Max(maxZ, punkt.Z);
                minZ = Math.Min(minZ, punkt.Z);
            }
            // The slope-top points widen the same box, so the result is the extent of both lists
            // together.
            foreach (Point3D punkt in Maincontroller.Daten.BoeschungsKopf)
            {
                minX = Math.Min(minX, punkt.X);
                maxX = Math.Max(maxX, punkt.X);
                minY = Math.Min(minY, punkt.Y);
                maxY = Math.Max(maxY, punkt.Y);
                maxZ = Math.Max(maxZ, punkt.Z);
                minZ = Math.Min(minZ, punkt.Z);
            }
            // Captures the current model view before the zoom changes it; the last line restores
            // it after the PDF is saved.
            vdView vwMyView = new vdView(Maincontroller.Daten.Plan, "MyView");
            Maincontroller.Daten.Plan.Views.AddItem(vwMyView);
            vwMyView.SetFromLayout(Maincontroller.Daten.Plan.Model);
            // Switches the model to the 3D view preset named by this code before zooming, so the
            // window applies in that view.
            Maincontroller.Daten.Plan.CommandAction.View3D("VISW");
            // Pads the box by 5 units on each side in X and Y. For example, minX 100 and maxX 150
            // give a window from 95 to 155.
            Maincontroller.Daten.Plan.CommandAction.Zoom("W", new gPoint(minX - 5, minY - 5, maxZ - 5), new gPoint(maxX + 5, maxY + 5, minZ + 5));
            // Freezes these two layers by name so their content is hidden in the viewport and the
            // exported PDF.
            aldenor.VDRAW.CL_aldenorVDRAW.LayerFreeze("GalvoNix_4", true, Maincontroller.Daten.Plan);
            aldenor.VDRAW.CL_aldenorVDRAW.LayerFreeze("HDPunktLayer", true, Maincontroller.Daten.Plan);
            // Saves the active layer so that adding the dimension layer leaves the document's
            // active layer as it was.
            vdLayer lay_old = Maincontroller.Daten.Plan.ActiveLayer;
            vdLayer lay1 = new vdLayer();
            // Like every object created below, the layer is tied to Plan and given the document
            // defaults before its own properties are set. This lets the later assignments override
            // those defaults.
            lay1.SetUnRegisterDocument(Maincontroller.Daten.Plan);
            lay1.setDocumentDefaults();
            // The new layer takes its name from Daten.BemassungName.
            lay1.Name = Maincontroller.Daten.BemassungName;
            Maincontroller.Daten.Plan.Layers.AddItem(lay1);
            Maincontroller.Daten.Plan.ActiveLayer = lay_old;
            Maincontroller.Daten.Plan.ActiveLayer = lay_old;

            // This layout object is activated directly before printing.
            vdLayout layout_book = new vdLayout();
            // The layout is registered with Plan before its properties are set, then added to the
            // LayOuts collection.
            layout_book.SetUnRegisterDocument(Maincontroller.Daten.Plan);
            layout_book.setDocumentDefaults();
            layout_book.Name = "LayoutBemassung";
            layout_book.ShowUCSAxis = false;
            // Landscape is set here on the layout's printer and again after activation, just
            // before the PDF is saved.
            layout_book.Printer.LandScape = true;
            Maincontroller.Daten.Plan.LayOuts.AddItem(layout_book);
            // The viewport is 250 × 180 paper units, centred at (30, 120). It shows the model
            // through a view copied from the model layout, which already carries the zoom from
            // above.
            vdViewport port = new vdViewport();
            port.SetUnRegisterDocument(Maincontroller.Daten.Plan);
            port.setDocumentDefaults();
            port.ShowUCSAxis = false;
            port.Height = 180;
            port.Width = 250;
            port.Center = new gPoint(30, 120);
            port.LineWeight = VdConstLineWeight.LineWeight000;
            vdView vwBemassung = new vdView(Maincontroller.Daten.Plan, "ViewBemassung");
            vwBemassung.SetFromLayout(Maincontroller.Daten.Plan.Model);
            port.SetFromView(vwBemassung);
            layout_book.Entities.AddItem(port);

            // A closed rectangle from x 160–260 and y 30–210 frames the text table. The table's
            // headings start at x 165, labels at x 175 and values at x 220.
            vdPolyline pline = new vdPolyline();
            pline.SetUnRegisterDocument(Maincontroller.Daten.Plan);
            pline.setDocumentDefaults();
            pline.LineWeight = VdConstLineWeight.LineWeight000;
            pline.VertexList.Add(new gPoint(160, 30));
            pline.VertexList.Add(new gPoint(260, 30));
            pline.VertexList.Add(new gPoint(260, 210));
            pline.VertexList.Add(new gPoint(160, 210));
            pline.Flag = VdConstPlineFlag.Closed;
            layout_book.Entities.AddItem(pline);

            vdText text = new vdText();
            text = new vdText();
            text.SetUnRegisterDocument(Maincontroller.Daten.Plan);
            text.setDocumentDefaults();
            // The title sits at the top left, at height 5 in bold. Section headings use height 4
            // in bold, and table rows use height 1.8.
            text.InsertionPoint = new gPoint(10, 240);
            text.TextString = "Messurkunde";
            text.Height = 5;
            text.Bold = true;
            layout_book.Entities.AddItem(text);
            text = new vdText();
            text.SetUnRegisterDocument(Maincontroller.Daten.Plan);
            text.setDocumentDefaults();
            // Headings and rows step down the page, with rows 2.5 units apart.
            text.InsertionPoint = new gPoint(165, 205);
            text.TextString = "gespeicherte Daten:";
            text.Height = 4;
            text.Bold = true;
            layout_book.Entities.AddItem(text);

            text = new vdText();
            text.SetUnRegisterDocument(Maincontroller.Daten.Plan);
            text.setDocumentDefaults();
            text.InsertionPoint = new gPoint(175, 200);
            // The three terrain model names get the ".dg1" extension added; the plan's own file
            // name is listed as it is.
            text.TextString = Maincontroller.Daten.DGMObenName+".dg1";
            text.Height = 1.8;
            layout_book.Entities.AddItem(text);
            text = new vdText();
            text.SetUnRegisterDocument(Maincontroller.Daten.Plan);
            text.setDocumentDefaults();
            text.InsertionPoint = new gPoint(175, 197.5);
            text.TextString = Maincontroller.Daten.DGMHumusName + ".dg1";
            text.Height = 1.8;
            layout_book.Entities.AddItem(text);
            text = new vdText();
            text.SetUnRegisterDocument(Maincontroller.Daten.Plan);
            text.setDocumentDefaults();
            text.InsertionPoint = new gPoint(175, 195);
            text.TextString = Maincontroller.Daten.DGMUntenName + ".dg1";
            text.Height = 1.8;
            layout_book.Entities.AddItem(text);
            text = new vdText();
            text.SetUnRegisterDocument(Maincontroller.Daten.Plan);
            text.setDocumentDefaults();
            text.InsertionPoint = new gPoint(175, 192.5);
            text.TextString = Maincontroller.Daten.Plan.FileName;
            text.Height = 1.8;
            layout_book.Entities.AddItem(text);
            text = new vdText();
            text.SetUnRegisterDocument(Maincontroller.Daten.Plan);
            text.setDocumentDefaults();
            text.InsertionPoint = new gPoint(175, 190);
            // This row is a fixed literal, not a value from Daten.
            text.TextString = "PointsAndLines.xml";
            text.Height = 1.8;
            layout_book.Entities.AddItem(text);
            text = new vdText();
            text.SetUnRegisterDocument(Maincontroller.Daten.Plan);
            text.setDocumentDefaults();
            text.InsertionPoint = new gPoint(165, 180);
            text.TextString = "Definition Baugrube:";
            text.Height = 4;
            text.Bold = true;
            layout_book.Entities.AddItem(text);
            text = new vdText();
            text.SetUnRegisterDocument(Maincontroller.Daten.Plan);
            text.setDocumentDefaults();
            text.InsertionPoint = new gPoint(175, 175);
            text.TextString = "Sohlhöhe:";
            text.Height = 1.8;
            layout_book.Entities.AddItem(text);
            text = new vdText();
            text.SetUnRegisterDocument(Maincontroller.Daten.Plan);
            text.setDocumentDefaults();
            text.InsertionPoint = new gPoint(220, 175);
            // F2 with the invariant format always prints a dot decimal and two places. For
            // example, 123.4 becomes "123.40 m".
            text.TextString = Maincontroller.Daten.Sohlenhoehe.ToString("F2", CultureInfo.InvariantCulture.NumberFormat) + " m";
            text.Height = 1.8;
            layout_book.Entities.AddItem(text);
            text = new vdText();
            text.SetUnRegisterDocument(Maincontroller.Daten.Plan);
            text.setDocumentDefaults();
            text.InsertionPoint = new gPoint(175, 172.5);
            text.TextString = "Arbeitsraum:";
            text.Height = 1.8;
            layout_book.Entities.AddItem(text);
            text = new vdText();
            text.SetUnRegisterDocument(Maincontroller.Daten.Plan);
            text.setDocumentDefaults();
            text.InsertionPoint = new gPoint(220, 172.5);
            // Plain ToString() has no format string, so this value uses the current culture and
            // default precision rather than the invariant F2 of other rows.
            text.TextString = Maincontroller.Daten.alleArbeitsraeume.ToString() + " m";
            text.Height = 1.8;
            layout_book.Entities.AddItem(text);
            text = new vdText();
            text.SetUnRegisterDocument(Maincontroller.Daten.Plan);
            text.setDocumentDefaults();
            text.InsertionPoint = new gPoint(175, 170);
            text.TextString = "Böschungswinkel:";
            text.Height = 1.8;
            layout_book.Entities.AddItem(text);
            text = new vdText();
            text.SetUnRegisterDocument(Maincontroller.Daten.Plan);
            text.setDocumentDefaults();
            text.InsertionPoint = new gPoint(220, 170);
            // Converts radians to degrees. For example, π/4 gives 45. The double is joined to the
            // string without a format, so it prints at full default precision in the current
            // culture.
            text.TextString = Maincontroller.Daten.alleWinkelRad * 180 / Math.PI + "  °";
            text.Height = 1.8;
            layout_book.Entities.AddItem(text);
            text = new vdText();
            text.SetUnRegisterDocument(Maincontroller.Daten.Plan);
            text.setDocumentDefaults();
            text.InsertionPoint = new gPoint(175, 167.5);
            text.TextString = "Humusstärke:";
            text.Height = 1.8;
            layout_book.Entities.AddItem(text);
            text = new vdText();
            text.SetUnRegisterDocument(Maincontroller.Daten.Plan);
            text.setDocumentDefaults();
            text.InsertionPoint = new gPoint(220, 167.5);
            text.TextString = Maincontroller.Daten.Humusstaerke.ToString() + "  m";
            text.Height = 1.8;
            layout_book.Entities.AddItem(text);
            text = new vdText();
            text.SetUnRegisterDocument(Maincontroller.Daten.Plan);
            text.setDocumentDefaults();
            text.InsertionPoint = new gPoint(165, 160);
            text.TextString = "Ergebnisse Baugrube:";
            text.Height = 4;
            text.Bold = true;
            layout_book.Entities.AddItem(text);
            text = new vdText();
            text.SetUnRegisterDocument(Maincontroller.Daten.Plan);
            text.setDocumentDefaults();
            text.InsertionPoint = new gPoint(175, 155);
            text.TextString = "mittlere Höhe:";
            text.Height = 1.8;
            layout_book.Entities.AddItem(text);
            text = new vdText();
            text.SetUnRegisterDocument(Maincontroller.Daten.Plan);
            text.setDocumentDefaults();
            text.InsertionPoint = new gPoint(220, 155);
            // The mean height is half the sum of the upper terrain model's Z_min and Z_max, taken
            // as an absolute value. For example, Z_min 100 and Z_max 110 give "105.00 m".
            text.TextString = (Math.Abs(Maincontroller.Daten.OberesDGM.Z_min + Maincontroller.Daten.OberesDGM.Z_max)/2).ToString("F2", CultureInfo.InvariantCulture.NumberFormat) + "  m";
            text.Height = 1.8;
            layout_book.Entities.AddItem(text);
            text = new vdText();
            text.SetUnRegisterDocument(Maincontroller.Daten.Plan);
            text.setDocumentDefaults();
            text.InsertionPoint = new gPoint(175, 152.2);
            text.TextString = "Gesamfläche:";
            text.Height = 1.8;
            layout_book.Entities.AddItem(text);
            text = new vdText();
            text.SetUnRegisterDocument(Maincontroller.Daten.Plan);
            text.setDocumentDefaults();
            text.InsertionPoint = new gPoint(220, 152.2);
            double ausgabe=0, ausgabe2=0;
            vdFigure hFigure;
            // Grubenart 0 measures the circular slope outline; any other value measures the
            // slope-top polyline.
            if (Maincontroller.Daten.Grubenart == 0)
                hFigure = Maincontroller.Daten.BoeschungKreis_VD;
            else
                hFigure = Maincontroller.Daten.BoeschungKopf_VD;
            // CmdArea returns the area in ausgabe. Math.Abs keeps the printed area positive
            // whatever sign comes back, formatted to two places in m².
            Maincontroller.Daten.Plan.CommandAction.CmdArea("E", hFigure, out ausgabe, out ausgabe2);
            text.TextString = Math.Abs(ausgabe).ToString("F2", CultureInfo.InvariantCulture.NumberFormat) + "  m²";
            text.Height = 1.8;
            layout_book.Entities.AddItem(text);
            text = new vdText();
            text.SetUnRegisterDocument(Maincontroller.Daten.Plan);
            text.setDocumentDefaults();
            text.InsertionPoint = new gPoint(175, 150);
            text.TextString = "Sohlfläche:";
            text.Height = 1.8;
            layout_book.Entities.AddItem(text);
            text = new vdText();
            text.SetUnRegisterDocument(Maincontroller.Daten.Plan);
            text.setDocumentDefaults();
            text.InsertionPoint = new gPoint(220, 150);
            // The floor area uses the same switch. Grubenart 0 picks the circular work-space
            // figure and any other value picks the pit polyline; ausgabe is then overwritten with
            // the new area.
            if (Maincontroller.Daten.Grubenart == 0)
                hFigure = Maincontroller.Daten.GrubeKreisArbeitsraum;
            else
                hFigure = Maincontroller.Daten.GrubePolyLinie_VD;
            Maincontroller.Daten.Plan.CommandAction.CmdArea("E", hFigure, out ausgabe, out ausgabe2);
            text.TextString = Math.Abs(ausgabe).ToString("F2", CultureInfo.InvariantCulture.NumberFormat) + "  m²";
            text.Height = 1.8;
            layout_book.Entities.AddItem(text);
            text = new vdText();
            text.SetUnRegisterDocument(Maincontroller.Daten.Plan);
            text.setDocumentDefaults();
            text.InsertionPoint = new gPoint(175, 147.5);
            text.TextString = "Gesamtvolumen:";
            text.Height = 1.8;
            layout_book.Entities.AddItem(text);
            text = new vdText();
            text.SetUnRegisterDocument(Maincontroller.Daten.Plan);
            text.setDocumentDefaults();
            text.InsertionPoint = new gPoint(220, 147.5);
            // Volumes print with F3 invariant, so there are three decimals and a dot separator.
            text.TextString = Maincontroller.Daten.VolumenGesamt.ToString("F3", CultureInfo.InvariantCulture.NumberFormat) + "  m³";
            text.Height = 1.8;
            layout_book.Entities.AddItem(text);
            text = new vdText();
            text.SetUnRegisterDocument(Maincontroller.Daten.Plan);
            text.setDocumentDefaults();
            text.InsertionPoint = new gPoint(175, 145);
            text.TextString = "Aushub:";
            text.Height = 1.8;
            layout_book.Entities.AddItem(text);
            text = new vdText();
            text.SetUnRegisterDocument(Maincontroller.Daten.Plan);
            text.setDocumentDefaults();
            text.InsertionPoint = new gPoint(220, 145);
            // Excavation is the total minus the topsoil volume. For example, 500.000 − 40.000
            // gives "460.000 m³".
            text.TextString = (Maincontroller.Daten.VolumenGesamt - Maincontroller.Daten.VolumenHumus).ToString("F3",CultureInfo.InvariantCulture.NumberFormat)+ "  m³";
            text.Height = 1.8;
            layout_book.Entities.AddItem(text);
            text = new vdText();
            text.SetUnRegisterDocument(Maincontroller.Daten.Plan);
            text.setDocumentDefaults();
            text.InsertionPoint = new gPoint(175, 142.5);
            text.TextString = "Humusabtrag:";
            text.Height = 1.8;
            layout_book.Entities.AddItem(text);
            text = new vdText();
            text.SetUnRegisterDocument(Maincontroller.Daten.Plan);
            text.setDocumentDefaults();
            text.InsertionPoint = new gPoint(220, 142.5);
            text.TextString = Maincontroller.Daten.VolumenHumus.ToString("F3", CultureInfo.InvariantCulture.NumberFormat) + "  m³";
            text.Height = 1.8;
            layout_book.Entities.AddItem(text);

            // From here on, Document.ActiveLayOut refers to layout_book, so the printer settings
            // below apply to this layout and not to the model.
            Maincontroller.Daten.Plan.ActiveLayOut = layout_book;

            // Redraws the document with the new layout active before the printer is configured.
            Maincontroller.Daten.Plan.Redraw(true);
            // The scale is 1:1 and the margins are 10, 15, 10, 10. After that, the printer is set
            // to the drawing's extents and to scale-to-fit.
            vdObjects.PrinterScale scale = new vdObjects.PrinterScale(1,1 );
            vdObjects.MARGINS margins = new vdObjects.MARGINS(10, 15, 10, 10);
            Maincontroller.Daten.Plan.Document.ActiveLayOut.Printer.PrintScale = scale;
            Maincontroller.Daten.Plan.Document.ActiveLayOut.Printer.LandScape = true;
            Maincontroller.Daten.Plan.Document.ActiveLayOut.Printer.margins = margins;
            Maincontroller.Daten.Plan.Document.ActiveLayOut.Printer.InitializePreviewFormProperties(true, true, false, false);
            Maincontroller.Daten.Plan.Document.ActiveLayOut.Printer.PrintExtents();
            Maincontroller.Daten.Plan.Document.ActiveLayOut.Printer.PrintScaleToFit();
            // The PDF export is set to centre the page content.
            Maincontroller.Daten.Plan.Document.FileProperties.PDFExportProperties = vdFileProperties.PDFExportPropertiesFlags.Center;
            // A save that fails or throws is shown to the user, and the view restore below still
            // runs when the PDF cannot be written.
            bool gespeichert = true;
            try
            {
                // The save runs only if the fixed path passes the format check. If the check
                // returns false, nothing is written, gespeichert stays true and no message
                // appears.
                if (Maincontroller.Daten.Plan.Document.IsvalidSaveFormat("C:\\obmeno-pilot-data\\test.pdf"))
                {
                    // SaveAs returns whether the write succeeded; a thrown exception is caught
                    // below and also counts as not saved.
                    gespeichert = Maincontroller.Daten.Plan.Document.SaveAs("C:\\obmeno-pilot-data\\test.pdf");
                }
            }
            catch { gespeichert = false; };
            if (!gespeichert)
                Util.MeldungAnzeigen(Maincontroller.Daten.Uebersetzung.UebersetzeText("MLD_PDFNichtGespeichert", "PDF konnte nicht gespeichert werden!"), false);
            // Puts the model back to the view captured at the start. This undoes the zoom on
            // screen, while the new layout and layer stay in the document.
            Maincontroller.Daten.Plan.Model.SetFromView(vwMyView);
        }
    }
}
