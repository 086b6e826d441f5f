/*
 * Builds a landscape PDF measurement report for an excavation pit with MigraDocCore and
 * PdfSharpCore, shows it in a preview dialog, and can rebuild it with signer names. It also
 * defines a numeric text box that filters key input, and the application entry point that logs
 * unhandled exceptions. Aufbauen drives the report: CreateDocument replaces the static document,
 * then calls DefineStyles and CreatePage in that order, renders and saves the PDF. Aufraeumen then
 * deletes the temporary images and the DDL file. The static fields shared by these methods carry
 * the company data, the signer names and the logo flag from one step to the next.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.IO;

using OBMENOTastatur;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.ActionUtilities;
using aldenor.VDRAW;
using aldenor.DGM;
using OBMENOMessageBoxen;

using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.IO;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.MigraDoc.DocumentObjectModel.Shapes;
using MigraDocCore.Rendering;
using PdfSharpCore;
using PdfSharpCore.Pdf;
using PdfSharpCore.Drawing;
using System.Threading;


namespace ValraTec
{
    /// <summary>
    /// All state here is static, so one report is built at a time and values such as the signer
    /// names carry over between calls.
    /// </summary>
    class Messprotokoll
    {
        /// <summary>
        /// Replaced by each CreateDocument call; DefineStyles and CreatePage write into whatever
        /// instance this holds, so they must run after the new Document is assigned.
        /// </summary>
        private static MigraDocCore.DocumentObjectModel.Document document = new MigraDocCore.DocumentObjectModel.Document();
        /// <summary>
        /// Supplies the logo path and footer address for CreatePage; Aufbauen reloads it for the
        /// current Baustelle when the user asks for signatures.
        /// </summary>
        static OBMENO_Firmendaten.Firmendaten Firmendaten = new OBMENO_Firmendaten.Firmendaten();//1.1.1.10
        /// <summary>
        /// Printed under the right signature line in CreatePage; stays empty until the client
        /// signature dialog sets it, and keeps its value for later runs.
        /// </summary>
        private static string MitarbeiterAuftraggeber = string.Empty;
        /// <summary>
        /// Printed under the left signature line; set from the own-company signature dialog in
        /// Aufbauen.
        /// </summary>
        private static string MitarbeiterEigener = string.Empty;
        static bool Unterschrift = true;
        /// <summary>
        /// Set in CreatePage when the logo file exists; it shifts the signature images down by
        /// BildHoehe so they clear the header logo.
        /// </summary>
        static bool LogoVorhanden = false;

        /// <summary>
        /// Matches the 2.5 cm logo height set in CreatePage, and is used only as the extra vertical
        /// offset for the signature images.
        /// </summary>
        static double BildHoehe = 2.5;//cm
        /// <summary>
        /// Distance of the signature images from the top of the page. Without a logo the Top string
        /// is "16.0cm"; with a logo it is 16 + 1 * 2.5, giving "18.5cm".
        /// </summary>
        static double HoeheUnterschrift = 16;//cm
        //----------------------------------------------------------------------------------------
        public static bool Aufbauen(bool _ShowDocument)
        {
            // Becomes false only when the preview dialog is cancelled; callers use this to tell
            // whether a PDF was kept.
            bool Back = true;
            Aufmass.AlleLinien();

            // The flag is inverted. When the PDF is shown it gets the user-facing name, and when
            // it is not shown it is saved under the AutoSave name.
            CreateDocument(!_ShowDocument);

            // Display PDF file.
            if (_ShowDocument)
            {
                // The dialog opens the file whose path CreateDocument has just stored in PDFDatei.
                FRM_PDF FRM = new FRM_PDF(Maincontroller.Daten.PDFDatei);
                DialogResult Result = FRM.ShowDialog();
                FRM.Dispose();

                // The dimension layer is frozen again after the preview; Aufraeumen repeats this
                // on every path.
                aldenor.VDRAW.CL_aldenorVDRAW.LayerFreeze(Maincontroller.Daten.BemassungName, true, Maincontroller.Daten.Plan);

                // Cancel discards the PDF; a failed delete is ignored so that cleanup and the
                // false result still happen.
                if (Result == DialogResult.Cancel)
                {
                    try
                    {
                        File.Delete(Maincontroller.Daten.PDFDatei);
                    }
                    catch 
                    { 
                    }
                    Back = false;
                }
                else//-------------------------------------------------
                {
                    // The signature round is skipped when the data comes from CAD; in that case
                    // the PDF from the first render is kept.
                    if (!Maincontroller.Daten.AusCAD)
                    {
                        // Yes asks for a signed version. Any other non-cancel result keeps the
                        // unsigned PDF and goes straight to the info box.
                        if (Result == DialogResult.Yes)
                        {
                            // Company data is loaded per building site. If no own company name is
                            // stored, the configuration dialog opens and the data is read again,
                            // so the footer and logo reflect what was entered.
                            Firmendaten = new OBMENO_Firmendaten.Firmendaten(Maincontroller.Daten.Baustelle);//1.1.1.17
                            
                            if (string.IsNullOrEmpty(Firmendaten.EigeneFirma.Name))//1.1.1.17
                            {
                                OBMENO_Firmendaten.Firmendaten FRMFirmenEintrag = new OBMENO_Firmendaten.Firmendaten(Maincontroller.Daten.Baustelle, Maincontroller.Daten.Uebersetzung.Code, OBMENO_Firmendaten.Anzeige.Konfigurieren, false);//1.1.1.17
                                FRMFirmenEintrag.ShowDialog();
                                Firmendaten = new OBMENO_Firmendaten.Firmendaten(Maincontroller.Daten.Baustelle);
                            }

                            // Two dialogs in a row: first the own company, with eigeneFirma true,
                            // then the client. Each selection is read before its dialog is
                            // disposed.
                            FRM_Unterschrift FRMunterschrift = new FRM_Unterschrift(Firmendaten);

                            FRMunterschrift.eigeneFirma = true;
                            FRMunterschrift.ShowDialog();
                            MitarbeiterEigener = FRMunterschrift.MitarbeiterAuswahl;
                            FRMunterschrift.Dispose();
                            
                            FRMunterschrift = new FRM_Unterschrift(Firmendaten);
                            FRMunterschrift.eigeneFirma = false;
                            FRMunterschrift.ShowDialog();
                            MitarbeiterAuftraggeber = FRMunterschrift.MitarbeiterAuswahl;
                            FRMunterschrift.Dispose();

                            // Removes the unsigned PDF before rebuilding; the second render
                            // computes the same path as long as Zaehler and the date have not
                            // changed.
                            if (File.Exists(Maincontroller.Daten.PDFDatei))//1.0.3.12
                            {
                                File.Delete(Maincontroller.Daten.PDFDatei);
                            }

                            // The rebuild now includes both signer names, because CreatePage reads
                            // the static fields just set.
                            CreateDocument(false);
                        }
                    }

                    // Confirms the saved file name to the user for every non-cancel result,
                    // including the CAD case.
                    OBMENOMessageBoxen.ObmenoMessageBox frmInfo = new OBMENOMessageBoxen.ObmenoMessageBox(MsgTitle.Info, ButLayout.OK,
                        Maincontroller.Daten.Uebersetzung.UebersetzeText("PDF_", "TXT_AenderungSpeichern", "", "", "Datei" + "\r\n"
                        + "{0}" + "\r\n"
                        + "in Gewerk gespeichert",
                        new string[] { Path.GetFileName(Maincontroller.Daten.PDFDatei) }), new Point(0, 0), new Size(0, 0), Maincontroller.Daten.Uebersetzung.aktuellesLand.Code);
                    frmInfo.ShowDialog();

                }
            }
            // Cleanup runs on every path, including cancel and the case where no preview is shown,
            // so the temporary images never outlive one report.
            Aufraeumen();
            return Back;
        }

        /// <summary>
        /// Builds a fresh document, renders it, and saves it under a name that depends on SaveAuto.
        /// The PDFDatei it stores is the path read afterwards by Aufbauen.
        /// </summary>
        public static void CreateDocument(bool SaveAuto)//1.0.3.12
        {
            document = new Document();
            // The image source is set only once per process; it must exist before the
            // ImageSource.FromFile calls in CreatePage.
            if (ImageSource.ImageSourceImpl == null) ImageSource.ImageSourceImpl = new PdfSharpCore.Utils.ImageSharpImageSource<SixLabors.ImageSharp.PixelFormats.Rgba32>();
            document.DefaultPageSetup.Orientation = MigraDocCore.DocumentObjectModel.Orientation.Landscape;
            // Title and subject are translated texts stored as PDF metadata; the subject combines
            // the building site and the trade.
            document.Info.Title = Maincontroller.Daten.Uebersetzung.UebersetzeText("PDF_Titel","Messdaten Protokoll");//1.0.4.06
            document.Info.Subject = Maincontroller.Daten.Uebersetzung.UebersetzeText("PDF_Baustelle", "Baustelle") + "/" +
                                    Maincontroller.Daten.Uebersetzung.UebersetzeText("PDF_Gewerk", "Gewerk") + " : " +
                                    Maincontroller.Daten.Baustelle + " / " + Maincontroller.Daten.Gewerk;

            DefineStyles();
            CreatePage();

            // A DDL copy of the document is written next to the PDF; Aufraeumen deletes it
            // afterwards.
            DdlWriter.WriteToFile(document, Path.Combine(Maincontroller.Daten.SpeichernVerzeichniss, "Messprotokoll.mdddl"));

            // The true argument selects Unicode text encoding in the rendered PDF.
            PdfDocumentRenderer renderer = new PdfDocumentRenderer(true);
            renderer.Document = document;
            renderer.RenderDocument();

            // Example with Zaehler 3 on the current date: the auto-save name ends in "_03.pdf",
            // while the shown, non-auto name uses Zaehler - 1 and ends in "_02.pdf".
            if (SaveAuto)//1.0.3.12
                Maincontroller.Daten.PDFDatei = Path.Combine(Maincontroller.Daten.SpeichernVerzeichniss, "AutoSave_OBMENO-Baugrube" + "_" + Maincontroller.Daten.Baustelle + string.Format("_{0:yyyy_MM_dd}", DateTime.Now) + string.Format("_{0:00}",Maincontroller.Daten.gespeicherteBaugrube.Zaehler) + ".pdf");
            else
                Maincontroller.Daten.PDFDatei = Path.Combine(Maincontroller.Daten.SpeichernVerzeichniss, Maincontroller.Daten.Uebersetzung.UebersetzeText("PDF_Dateiname", "Messprotokoll") + "_" + Maincontroller.Daten.Baustelle + string.Format("_{0:yyyy_MM_dd}", DateTime.Now) + string.Format("_{0:00}", (Maincontroller.Daten.gespeicherteBaugrube.Zaehler - 1)) + ".pdf");
            // An existing file with the same name is removed before saving; this throws if the
            // file is still open elsewhere.
            File.Delete(Maincontroller.Daten.PDFDatei);
            renderer.PdfDocument.Save(Maincontroller.Daten.PDFDatei);
        }

        /// <summary>
        /// Sets the fonts for the Normal, heading, header and footer styles. Every paragraph
        /// without its own format inherits Normal, at 8 pt Times New Roman.
        /// </summary>
        public static void DefineStyles()
        {
            MigraDocCore.DocumentObjectModel.Style style = document.Styles["Normal"];
            style.Font.Name = "Times New Roman";
            style.Font.Size = 8;

            style = document.Styles["Heading1"];
            style.Font.Name = "Tahoma";
            style.Font.Size = 14;
            style.Font.Bold = true;
            style.Font.Color = MigraDocCore.DocumentObjectModel.Colors.DarkBlue;
            // Each Heading1 paragraph starts a new page.
            style.ParagraphFormat.PageBreakBefore = true;
            style.ParagraphFormat.SpaceAfter = 4;

            style = document.Styles["Heading2"];
            style.Font.Size = 12;
            style.Font.Bold = true;
            style.ParagraphFormat.PageBreakBefore = false;
            style.ParagraphFormat.SpaceBefore = 4;
            style.ParagraphFormat.SpaceAfter = 4;

            style = document.Styles["Heading3"];
            style.Font.Size = 9;
            style.Font.Bold = true;
            style.Font.Italic = true;
            style.ParagraphFormat.SpaceBefore = 4;
            style.ParagraphFormat.SpaceAfter = 1;

            style = document.Styles["Header"];
            style.ParagraphFormat.AddTabStop("1cm", MigraDocCore.DocumentObjectModel.TabAlignment.Right);

            style = document.Styles["Footer"];
            style.ParagraphFormat.AddTabStop("1cm", MigraDocCore.DocumentObjectModel.TabAlignment.Center);
        }

        /// <summary>
        /// Lays out the single report page. It adds a header logo, a footer address, and a
        /// seven-column table with the CAD picture on the left and the data block on the right,
        /// then places the signature images as page-relative frames.
        /// </summary>
        public static void CreatePage()
        {
            Section section = document.AddSection();
                        
            //Header
            //image
            if (File.Exists(Firmendaten.EigeneFirma.LogoName))//1.1.1.10
            {
                LogoVorhanden = true;
                // Placed at the right edge of the margin area; with Through wrapping, the text
                // does not flow around it.
                MigraDocCore.DocumentObjectModel.Shapes.Image image = section.Headers.Primary.AddImage(ImageSource.FromFile(Firmendaten.EigeneFirma.LogoName));
                image.Height = "2.5cm";
                image.LockAspectRatio = true;
                image.RelativeVertical = RelativeVertical.Line;
                image.RelativeHorizontal = RelativeHorizontal.Margin;
                image.Top = ShapePosition.Top;
                image.Left = ShapePosition.Right;
                image.WrapFormat.Style = WrapStyle.Through;
            }

            //Footer
            Paragraph paragraph = section.Footers.Primary.AddParagraph();
            // The footer paragraph is always added, but it only gets text when a company name
            // exists.
            if (!string.IsNullOrEmpty(Firmendaten.EigeneFirma.Name))//1.1.1.17
            {
                paragraph.AddText(Firmendaten.EigeneFirma.Name + ", " + Firmendaten.EigeneFirma.Strasse + ", " + Firmendaten.EigeneFirma.PLZ_Ort + ", " + Firmendaten.EigeneFirma.Telefon);
            }
            paragraph.Format.Font.Size = 9;
            paragraph.Format.Alignment = ParagraphAlignment.Center;

            Table table = new Table();

            // The columns total 27 cm. Columns 0 to 3 hold titles and the merged CAD picture,
            // columns 4 and 5 hold labels and values, and column 6 is a narrow spacer.
            Column column = table.AddColumn(Unit.FromCentimeter(3));
            column.Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn(Unit.FromCentimeter(6));
            table.AddColumn(Unit.FromCentimeter(2));
            table.AddColumn(Unit.FromCentimeter(7));
            table.AddColumn(Unit.FromCentimeter(4));
            table.AddColumn(Unit.FromCentimeter(4));
            table.AddColumn(Unit.FromCentimeter(1));

            Row row = table.AddRow();
            Cell cell = row.Cells[0];
            cell.Format.Font.Bold = true;
            cell.Format.Font.Size = 12;
            cell.AddParagraph(Maincontroller.Daten.Uebersetzung.UebersetzeText("PDF_Messurkunde", "Messurkunde"));
                       
            cell = row.Cells[2];
            cell.Format.Font.Bold = true;
            cell.Format.Font.Size = 12;
            cell.AddParagraph(Maincontroller.Daten.Uebersetzung.UebersetzeText("PDF_Baustelle", "Baustelle"));
            
            cell = row.Cells[3];
            cell.Format.Font.Bold = true;
            cell.Format.Font.Size = 12;
            cell.AddParagraph(Maincontroller.Daten.Baustelle);

            row = table.AddRow();
            cell = row.Cells[2];
            cell.Format.Font.Bold = true;
            cell.Format.Font.Size = 12;
            cell.AddParagraph(Maincontroller.Daten.Uebersetzung.UebersetzeText("PDF_Gewerk", "Gewerk"));
            
            cell = row.Cells[3];
            cell.Format.Font.Bold = true;
            cell.Format.Font.Size = 12;
            cell.AddParagraph(Maincontroller.Daten.Gewerk);

            //gewählter Punkt -----
            row = table.AddRow();
            cell = row.Cells[0];
            cell.AddParagraph(Maincontroller.Daten.Uebersetzung.UebersetzeText("PDF_gewaehltesElement", "gewähltes Element"));

            row = table.AddRow();
            cell = row.Cells[0];
            // MergeRight = 1 spans columns 0 and 1; MergeRight = 3 spans columns 0 to 3.
            cell.MergeRight = 1;
            cell.AddParagraph(Maincontroller.Daten.LayerName);

            row = table.AddRow();
            cell = row.Cells[0];
            cell.MergeRight = 3;
            cell.AddParagraph("");

            //CAD Picture ---
            row = table.AddRow();
            
            // This is table row 5. MergeDown = 22 spans rows 5 to 27, exactly the 23 rows of the
            // data block to its right. Adding or removing a data row requires changing this value
            // and the SetEdge call below.
            cell = row.Cells[0];
            // The picture is read from a temporary JPG named after BemassungName, which Aufraeumen
            // deletes later.
            cell.AddImage(ImageSource.FromFile(Path.Combine(Maincontroller.Daten.SpeichernVerzeichniss, "tempKarte" + Maincontroller.Daten.BemassungName + ".jpg")));
            cell.MergeDown = 22;
            cell.MergeRight = 3;

            cell = row.Cells[4];
            cell.Format.Font.Bold = true;
            cell.AddParagraph(Maincontroller.Daten.Uebersetzung.UebersetzeText("PDF_gespeicherteDaten", "gespeicherte Daten:"));
            cell.MergeRight = 1;
            row = table.AddRow();
            cell = row.Cells[4];
            cell.MergeRight = 1;
            cell.AddParagraph(Maincontroller.Daten.DGMObenName+".dg1");
            row = table.AddRow();
            cell = row.Cells[4];
            cell.MergeRight = 1;
            cell.AddParagraph(Maincontroller.Daten.DGMHumusName + ".dg1");
            row = table.AddRow();
            cell = row.Cells[4];
            cell.MergeRight = 1;
            cell.AddParagraph(Maincontroller.Daten.DGMUntenName + ".dg1");
            row = table.AddRow();
            cell = row.Cells[4];
            cell.MergeRight = 1;
            cell.AddParagraph(Maincontroller.Daten.Plan.FileName);
            row = table.AddRow();
            cell = row.Cells[4];
            cell.MergeRight = 1;
            cell.AddParagraph("PointsAndLines.xml");
            row = table.AddRow();
            cell = row.Cells[0];
            cell.MergeRight = 3;
            cell.AddParagraph("");
            row = table.AddRow();
            cell = row.Cells[0];
            cell.MergeRight = 1;
            cell.AddParagraph("");

            row = table.AddRow();
            cell = row.Cells[4];
            cell.Format.Font.Bold = true;
            cell.AddParagraph(Maincontroller.Daten.Uebersetzung.UebersetzeText("PDF_DefinitionBaugrube", "Definition Baugrube:"));
            cell.MergeRight = 1;
            row = table.AddRow();
            cell = row.Cells[4];
            cell.AddParagraph(Maincontroller.Daten.Uebersetzung.UebersetzeText("FRM_Baugrube_LBL_Sohlhoehe", "Sohlhöhe:"));
            cell = row.Cells[5];
            // Values are formatted with the invariant culture, so the decimal mark is always a
            // point; for example, 123.456 prints as "123.46 m".
            cell.AddParagraph(String.Format(CultureInfo.InvariantCulture.NumberFormat, "{0:F2}", Maincontroller.Daten.Sohlenhoehe) + " m");
            row = table.AddRow();
            cell = row.Cells[4];
            cell.AddParagraph(Maincontroller.Daten.Uebersetzung.UebersetzeText("FRM_Baugrube_LBL_Arbeitsraum", "Arbeitsraum:"));
            cell = row.Cells[5];
            // Unlike the neighbouring values, this one uses plain ToString, which follows the
            // current culture and has no fixed number of decimals.
            cell.AddParagraph(Maincontroller.Daten.alleArbeitsraeume.ToString() + " m");
            row = table.AddRow();
            cell = row.Cells[4];
            cell.AddParagraph(Maincontroller.Daten.Uebersetzung.UebersetzeText("FRM_Baugrube_LBL_Boeschungswinkel", "Böschungswinkel:"));
            cell = row.Cells[5];
            // Converts the slope angle from radians to degrees; π/4 prints as 45. The output is
            // not rounded.
            cell.AddParagraph(Maincontroller.Daten.alleWinkelRad * 180.0 / Math.PI + "  °");
            row = table.AddRow();
            cell = row.Cells[4];
            cell.AddParagraph(Maincontroller.Daten.Uebersetzung.UebersetzeText("FRM_Baugrube_LBL_Humusstaerke", "Humusstärke:"));
            cell = row.Cells[5];
            cell.AddParagraph((Maincontroller.Daten.Humusstaerke).ToString() + "  m");
            row = table.AddRow();
            cell = row.Cells[4];
            cell.AddParagraph();
            row = table.AddRow();
            cell = row.Cells[0];
            cell.MergeRight = 3;
            cell.AddParagraph("");
            row = table.AddRow();
            cell = row.Cells[0];
            cell.MergeRight = 3;
            cell.AddParagraph("");

            row = table.AddRow();
            cell = row.Cells[4];
            cell.Format.Font.Bold = true;
            cell.AddParagraph(Maincontroller.Daten.Uebersetzung.UebersetzeText("PDF_ErgebnisseBaugrube", "Ergebnisse Baugrube:"));
            cell.MergeRight = 1;
            row = table.AddRow();
            cell = row.Cells[4];
            cell.AddParagraph(Maincontroller.Daten.Uebersetzung.UebersetzeText("PDF_mittlereHoehe", "mittlere Höhe:"));
            cell = row.Cells[5];
            // Prints half the absolute value of Z_min + Z_max. For example, Z_min 100.2 and Z_max
            // 104.6 give "102.40  m".
            cell.AddParagraph(String.Format(CultureInfo.InvariantCulture.NumberFormat, "{0:F2}", (Math.Abs(Maincontroller.Daten.OberesDGM.Z_min + Maincontroller.Daten.OberesDGM.Z_max) / 2.0)) + "  m");

            row = table.AddRow();
            cell = row.Cells[4];
            cell.AddParagraph(Maincontroller.Daten.Uebersetzung.UebersetzeText("PDF_Gesamtflaeche", "Gesamtfläche:"));
            cell = row.Cells[5];
            double X = 0;
            double Y = 0;
            vdFigure VDF;
            // Grubenart 0 takes the circular pit figures; any other value takes the slope-head and
            // working-space line figures. The same choice is made again for the floor area.
            if (Maincontroller.Daten.Grubenart == 0)
            {
                VDF = Maincontroller.Daten.BoeschungKreis_VD;
            }
            else 
            {
                VDF = Maincontroller.Daten.BoeschungKopf_VD;
            }
            // The X output of CmdArea is printed as its absolute value with two decimals.
            Maincontroller.Daten.Plan.CommandAction.CmdArea("E", VDF, out X, out Y);
            cell.AddParagraph(String.Format(CultureInfo.InvariantCulture.NumberFormat, "{0:F2}", Math.Abs(X)) + "  m²");
            row = table.AddRow();
            cell = row.Cells[4];
            cell.AddParagraph(Maincontroller.Daten.Uebersetzung.UebersetzeText("PDF_Sohlflaeche", "Sohlfläche:"));
            cell = row.Cells[5];
            if (Maincontroller.Daten.Grubenart == 0)
            {
                VDF = Maincontroller.Daten.GrubeKreisArbeitsraum;
            }
            else
            {
                VDF = Maincontroller.Daten.ArbeitsraumLinie_VD;
            }
            Maincontroller.Daten.Plan.CommandAction.CmdArea("E", VDF, out X, out Y);
            cell.AddParagraph(String.Format(CultureInfo.InvariantCulture.NumberFormat, "{0:F2}", Math.Abs(X)) + "  m²");
            row = table.AddRow();
            cell = row.Cells[4];
            cell.AddParagraph(Maincontroller.Daten.Uebersetzung.UebersetzeText("PDF_Gesamtvolumen", "Gesamtvolumen:"));
            cell = row.Cells[5];
            cell.AddParagraph(String.Format(CultureInfo.InvariantCulture.NumberFormat, "{0:F3}", Maincontroller.Daten.VolumenGesamt) + "  m³");
            row = table.AddRow();
            cell = row.Cells[4];
            cell.AddParagraph(Maincontroller.Daten.Uebersetzung.UebersetzeText("FRM_Baugrube_LBL_BerechnungAushub", "Aushub:"));
            cell = row.Cells[5];
            // Excavation is the total volume minus the topsoil volume; for example, 250.000 −
            // 30.500 gives "219.500  m³".
            cell.AddParagraph(String.Format(CultureInfo.InvariantCulture.NumberFormat, "{0:F3}", Maincontroller.Daten.VolumenGesamt - Maincontroller.Daten.VolumenHumus) + "  m³");
            row = table.AddRow();
            cell = row.Cells[4];
            cell.AddParagraph(Maincontroller.Daten.Uebersetzung.UebersetzeText("FRM_Baugrube_LBL_BerechnungHumus", "Humusabtrag:"));
            cell = row.Cells[5];
            cell.AddParagraph(String.Format(CultureInfo.InvariantCulture.NumberFormat, "{0:F3}", Maincontroller.Daten.VolumenHumus) + "  m³");

            // These five empty rows, 28 to 32, push the signature lines down below the data block.
            row = table.AddRow();
            cell = row.Cells[0];
            cell.MergeRight = 1;
            cell.AddParagraph("");
            row = table.AddRow();
            cell = row.Cells[0];
            cell.MergeRight = 1;
            cell.AddParagraph("");
            row = table.AddRow();
            cell = row.Cells[0];
            cell.MergeRight = 1;
            cell.AddParagraph("");
            row = table.AddRow();
            cell = row.Cells[0];
            cell.MergeRight = 1;
            cell.AddParagraph("");
            row = table.AddRow();
            cell = row.Cells[0];
            cell.MergeRight = 1;
            cell.AddParagraph("");
            row = table.AddRow();
            cell = row.Cells[0];
            // Row 33 holds the date, in yyyy-MM-dd format, and the two signature lines. Row 34
            // below it holds the names chosen in Aufbauen, or empty text.
            cell.AddParagraph(String.Format("{0:yyyy-MM-dd}", DateTime.Now) + "    " + Maincontroller.Daten.Uebersetzung.UebersetzeText("PDF_aufgestellt", "aufgestellt"));
            cell = row.Cells[1];
            cell.AddParagraph("__________________________________");

            cell = row.Cells[2];
            cell.AddParagraph(Maincontroller.Daten.Uebersetzung.UebersetzeText("PDF_anerkannt", "anerkannt"));
            cell = row.Cells[3];
            cell.AddParagraph("__________________________________");

            row = table.AddRow();
            cell = row.Cells[1];
            cell.AddParagraph(MitarbeiterEigener);
            cell = row.Cells[3];
            cell.AddParagraph(MitarbeiterAuftraggeber);

            // Draws a 1.5 pt box around columns 4 and 5, rows 5 to 27: SetEdge takes the start
            // column, start row, column count and row count. The box frames the data block beside
            // the picture.
            table.SetEdge(4, 5, 2, 23, Edge.Box, MigraDocCore.DocumentObjectModel.BorderStyle.Single, Unit.FromPoint(1.5), Colors.Black);
            // LastSection is the section created at the start of this method, because
            // CreateDocument starts from an empty document.
            document.LastSection.Add(table);

            // Signature images are placed only if their temporary PNG exists. temp1 goes 3.0 cm
            // and temp0 goes 10.5 cm from the margin, both at the Top computed from
            // HoeheUnterschrift.
            if (File.Exists(Path.Combine(Maincontroller.Daten.SpeichernVerzeichniss, "temp1.png")))
            {
                TextFrame textFrame1 = section.AddTextFrame();
                textFrame1.Height = ".5cm";
                textFrame1.Width = "1.0cm";
                textFrame1.Left = ShapePosition.Left;
                textFrame1.RelativeHorizontal = RelativeHorizontal.Margin;
                // Left is assigned twice; the later "3.0cm" string is the value in effect. Top is
                // measured from the page edge, because RelativeVertical is set to Page.
                textFrame1.Top = string.Format(CultureInfo.InvariantCulture.NumberFormat, "{0:00.0cm}",HoeheUnterschrift + Convert.ToInt32(LogoVorhanden) * BildHoehe); ;
                textFrame1.Left = "3.0cm";
                textFrame1.RelativeVertical = RelativeVertical.Page;
                MigraDocCore.DocumentObjectModel.Shapes.Image image1 = textFrame1.AddImage(ImageSource.FromFile(Path.Combine(Maincontroller.Daten.SpeichernVerzeichniss, "temp1.png")));
            }
            if (File.Exists(Path.Combine(Maincontroller.Daten.SpeichernVerzeichniss, "temp0.png")))
            {
                TextFrame textFrame = section.AddTextFrame();
                textFrame.Height = ".5cm";
                textFrame.Width = "1.0cm";
                textFrame.Left = ShapePosition.Left;
                textFrame.RelativeHorizontal = RelativeHorizontal.Margin;
                textFrame.Top = string.Format(CultureInfo.InvariantCulture.NumberFormat, "{0:00.0cm}", HoeheUnterschrift + Convert.ToInt32(LogoVorhanden) * BildHoehe); ;
                textFrame.Left = "10.5cm";
                textFrame.RelativeVertical = RelativeVertical.Page;
                MigraDocCore.DocumentObjectModel.Shapes.Image image = textFrame.AddImage(ImageSource.FromFile(Path.Combine(Maincontroller.Daten.SpeichernVerzeichniss, "temp0.png")));
            }
        }

        /// <summary>
        /// Deletes the temporary files used by CreatePage and CreateDocument. Missing files are
        /// skipped through the Exists checks. It then freezes the dimension layer again.
        /// </summary>
        private static void Aufraeumen()
        {
            if (File.Exists(Path.Combine(Maincontroller.Daten.SpeichernVerzeichniss, "temp1.png")))
            {
                File.Delete(Path.Combine(Maincontroller.Daten.SpeichernVerzeichniss, "temp1.png"));
            }
            if (File.Exists(Path.Combine(Maincontroller.Daten.SpeichernVerzeichniss, "temp0.png")))
            {
                File.Delete(Path.Combine(Maincontroller.Daten.SpeichernVerzeichniss, "temp0.png"));
            }
            if (File.Exists(Path.Combine(Maincontroller.Daten.SpeichernVerzeichniss, "tempKarte" + Maincontroller.Daten.BemassungName + ".jpg")))
            {
                File.Delete(Path.Combine(Maincontroller.Daten.SpeichernVerzeichniss, "tempKarte" + Maincontroller.Daten.BemassungName + ".jpg"));
            }
            if (File.Exists(Path.Combine(Maincontroller.Daten.SpeichernVerzeichniss, "Messprotokoll.mdddl")))
            {
                File.Delete(Path.Combine(Maincontroller.Daten.SpeichernVerzeichniss, "Messprotokoll.mdddl"));
            }
            aldenor.VDRAW.CL_aldenorVDRAW.LayerFreeze(Maincontroller.Daten.BemassungName, true, Maincontroller.Daten.Plan);
        }

    }

    /// <summary>
    /// A text box that accepts digits, one decimal mark, a sign toggle and backspace, and marks
    /// every other typed character as handled so that it is not inserted.
    /// </summary>
    public class NumericTextBox : TextBox
    {
        private bool allowSpace = false;
        private bool positiveValue = false;

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Let the standard control handle the keypress first
            base.OnKeyPress(e);

            // Get the system number decimal seperator
            NumberFormatInfo fi = CultureInfo.CurrentCulture.NumberFormat;
            // The current culture's decimal mark, group separator and negative sign are compared
            // with the key as it was typed, before the comma is mapped to a point.
            string decimalSeperator = fi.NumberDecimalSeparator;

            // Get the system number group seperator
            string groupSeperator = fi.NumberGroupSeparator;

            // Get the negative sign
            string negativeSign = fi.NegativeSign;

            // Fix for a known issue where a numbergroup is \xa0 (&nbsp)(ascii-160) but can't be entered (ascii-32)
            if (groupSeperator == ('\u00A0').ToString())
                groupSeperator = (' ').ToString();

            // keyInput keeps the original character; a German comma still matches decimalSeperator
            // below even after KeyChar becomes '.'.
            string keyInput = e.KeyChar.ToString();

            // The text always stores '.' as the decimal mark, which DecimalValue relies on; typing
            // "3,5" yields "3.5".
            if (e.KeyChar == ',')
                e.KeyChar = '.';

            // A leading decimal mark becomes "0.": the text is set to "0" with the caret after it,
            // and the unhandled '.' is then inserted by the base control.
            if (e.KeyChar == '.' && this.TextLength == 0)
            {
                this.Text = "0";
                this.SelectionStart = 1;
            }

            // In positive-only mode both sign keys are swallowed, so the value can never get a
            // minus.
            if (positiveValue &&
               (e.KeyChar == '+' || e.KeyChar == '-'))
            {
                e.Handled = true;
                return;
            }
            // '+'/'-' is used to toggle a negative value
            else if (e.KeyChar == '-' || e.KeyChar == '+')
            {
                // Toggle: any '-' in the text removes the first character, which assumes the sign
                // sits at index 0. Otherwise '-' prepends a sign and '+' changes nothing. For
                // example, "12" becomes "-12" and then "12" again. The caret moves to the end.
                if (this.Text.Contains('-'))
                    this.Text = this.Text.Substring(1, this.TextLength - 1);
                else if (e.KeyChar == '-')
                    this.Text = "-" + this.Text.Substring(0, this.TextLength);
                this.SelectionStart = this.TextLength;
                e.Handled = true;

            }
            else if (e.KeyChar == '.' && this.Text.Contains('.'))    // Only one decimal seperator is allowed
            {
                // A second decimal mark is rejected once the text already contains '.'.
                e.Handled = true;
                return;
            }
            else
            {
                // If it is a number go on
                if (Char.IsDigit(e.KeyChar))
                    return;
                // or decimal or group seperator or negative sign continue
                else if (keyInput.Equals(decimalSeperator) || keyInput.Equals(groupSeperator) || keyInput.Equals(negativeSign))
                    return;
                else if (e.KeyChar == 8 /*backspace*/)
                    return;
                else if (allowSpace && e.KeyChar == 32 /*space*/)
                    return;

                // Any other key should be marked as handled
                else
                    e.Handled = true;
            }
        }

        /// <summary>
        /// On devices where IstPC is false, a click opens the on-screen numeric keyboard for this
        /// box.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (!Maincontroller.Daten.IstPC)
            {
                TastaturNum.Eingabe(this);
            }
        }

        public int IntValue
        {
            get
            {
                // Parses with the current culture; it throws on empty text or on a value such as
                // "1.5".
                return int.Parse(Text);
            }
        }

        public decimal DecimalValue
        {
            get
            {
                // Parses with '.' as the decimal mark, as stored by OnKeyPress; empty text throws a FormatException.
                return decimal.Parse(Text.Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// When true, the space key passes the filter in OnKeyPress.
        /// </summary>
        public bool AllowSpace
        {
            get
            {
                return allowSpace;
            }

            set
            {
                allowSpace = value;
            }
        }

        /// <summary>
        /// When true, OnKeyPress swallows both sign keys.
        /// </summary>
        public bool PositiveValue
        {
            get
            {
                return positiveValue;
            }

            set
            {
                positiveValue = value;
            }
        }
    }

    /// <summary>
    /// Starts the main pit form and routes unhandled exceptions to the logger.
    /// </summary>
    static class Program
    {

        /// <summary>
        /// Hauptanwendungspunkt.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Exceptions thrown on the UI thread are passed to this handler and logged.
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);

            // Catches exceptions from other threads; after this event the runtime still ends the
            // process.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

            // Both calls must come before the first window is created;
            // SetCompatibleTextRenderingDefault throws otherwise.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Application.Run(new FRM_Baugrube());
        }

        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            LogExceptionDetails(e.Exception);
        }

        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {

            LogExceptionDetails(e.ExceptionObject as Exception);
        }

        static void LogExceptionDetails(Exception ex)
        {
            // The inner exception's message is added only when there is one with non-empty text;
            // otherwise an empty line is written.
            string fehler = (ex.InnerException != null && !string.IsNullOrEmpty(ex.InnerException.Message)) ? ex.InnerException.Message : "";
            // Writes the message, the inner message and the method that threw, each on its own
            // line.
            Util.Logger("Exception caught: " + ex.Message + "\n" + fehler + "\n" + ex.TargetSite.ToString());
        }
    }

}
