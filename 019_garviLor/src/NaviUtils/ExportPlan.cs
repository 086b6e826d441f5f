/*
 * Maps export kinds to display labels in the active language and back, the same way as the wizard
 * label table, and builds a survey sheet. SurveySheet turns a point-and-line collection into a
 * MigraDoc document with a points table and a lines table, using AddTable, AddRow and F for layout
 * and number text. SavePdf then renders such a document to a PDF file.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;
using obmeno.PaL;


namespace NaviUtils
{
   public static class ExportPlan
   {
      /// <summary>
      /// A value type, so Find returns an entry with null labels and a default kind when no row
      /// matches, and Contains compares entries field by field.
      /// </summary>
      private struct TranslationEntry
      {
         public  string       de;
         public  string       en;
         public  string       fr;
         public  eExportWhat  what;
      }

      /// <summary>
      /// Built once on first use of the class from the global resources; the DXF row puts a fixed
      /// DXF before the translated export word, so its label differs from the plain glossary entry.
      /// </summary>
      private static List<TranslationEntry> translationTable = new List<TranslationEntry>()
      {
         new TranslationEntry{what = eExportWhat.eAufmass, 
                   de = zendeNia.Global.Cl_Global.m_clResources.GetTranslation("Glossar_Aufmass", aldenor.Language.eAldenorLanguage.eAldenorLanguage_de_DE), 
                   en = zendeNia.Global.Cl_Global.m_clResources.GetTranslation("Glossar_Aufmass", aldenor.Language.eAldenorLanguage.eAldenorLanguage_en_GB), 
                   fr = zendeNia.Global.Cl_Global.m_clResources.GetTranslation("Glossar_Aufmass", aldenor.Language.eAldenorLanguage.eAldenorLanguage_fr_FR)},
         new TranslationEntry{what = eExportWhat.eDxf, 
                   de = "DXF " + zendeNia.Global.Cl_Global.m_clResources.GetTranslation("Glossar_Export", aldenor.Language.eAldenorLanguage.eAldenorLanguage_de_DE), 
                   en = "DXF " + zendeNia.Global.Cl_Global.m_clResources.GetTranslation("Glossar_Export", aldenor.Language.eAldenorLanguage.eAldenorLanguage_en_GB), 
                   fr = "DXF " + zendeNia.Global.Cl_Global.m_clResources.GetTranslation("Glossar_Export", aldenor.Language.eAldenorLanguage.eAldenorLanguage_fr_FR)},
      };

      /// <summary>
      /// Maps a label in the current language back to its export type. There is no caCA column, so
      /// that language falls to the English default, as GetSelectionStr builds it.
      /// </summary>
      public static eExportWhat GetSelectedType(string typestr)
      {
         // If no label matches, this stays the default struct and eNone is returned.
         TranslationEntry entry = new TranslationEntry();

         switch (zendeNia.Global.Cl_Global.Language)
         {
            case aldenor.Language.eAldenorLanguage.eAldenorLanguage_en_GB:
               try { entry = translationTable.Find(o => o.en.Equals(typestr)); }
               catch (Exception) { return eExportWhat.eNone; }
               break;
            case aldenor.Language.eAldenorLanguage.eAldenorLanguage_de_DE:
               try { entry = translationTable.Find(o => o.de.Equals(typestr)); }
               catch (Exception) { return eExportWhat.eNone; }
               break;
            case aldenor.Language.eAldenorLanguage.eAldenorLanguage_fr_FR:
               try { entry = translationTable.Find(o => o.fr.Equals(typestr)); }
               catch (Exception) { return eExportWhat.eNone; }
               break;
            default:
               try { entry = translationTable.Find(o => o.en.Equals(typestr)); }
               catch (Exception) { return eExportWhat.eNone; }
               break;
         }

         return translationTable.Contains(entry) ? entry.what : eExportWhat.eNone;
      }

      /// <summary>
      /// For an export kind with no row, eNone for example, Find yields the default entry, so the
      /// method returns null rather than an empty string; the empty string only comes from the
      /// catch.
      /// </summary>
      public static string GetSelectionStr(eExportWhat what)
      {
         TranslationEntry entry = new TranslationEntry();

         switch (zendeNia.Global.Cl_Global.Language)
         {
            case aldenor.Language.eAldenorLanguage.eAldenorLanguage_en_GB:
               try { entry = translationTable.Find(o => o.what.Equals(what)); }
               catch (Exception) { return string.Empty; }
               return entry.en;
            case aldenor.Language.eAldenorLanguage.eAldenorLanguage_de_DE:
               try { entry = translationTable.Find(o => o.what.Equals(what)); }
               catch (Exception) { return string.Empty; }
               return entry.de;
            case aldenor.Language.eAldenorLanguage.eAldenorLanguage_fr_FR:
               try { entry = translationTable.Find(o => o.what.Equals(what)); }
               catch (Exception) { return string.Empty; }
               return entry.fr;
            // Languages without their own case get English here, as GetSelectedType parses them.
            default:
               try { entry = translationTable.Find(o => o.what.Equals(what)); }
               catch (Exception) { return string.Empty; }
               return entry.en;
         }
      }

      /// <summary>
      /// Survey sheet (Aufmassblatt): title lines, then the recorded points (number, code, X, Y, Z)
      /// and lines (code, number of points, length in m).
      /// </summary>
      public static Document SurveySheet(string title, string subtitle, CL_obmenoPointsAndLines pal)
      {
         Document doc = new Document();
         doc.Info.Title = title;
         Section sec = doc.AddSection();
         sec.AddParagraph(title).Format.Font.Size = 16;
         sec.AddParagraph(subtitle);
         Table points = AddTable(sec, new[] { "Nr.", "Code", "X", "Y", "Z" });
         // Rows follow the enumeration order of the point dictionary, not a sort by point number,
         // and coordinates go through F, so X = 1234.5 prints as 1234.500.
         foreach (CL_obmenoPoint p in pal.Points.PointEntries.Values)
            AddRow(points, p.Attributes.PointNo, p.Attributes.Code, F(p.obmenoPoint.X), F(p.obmenoPoint.Y), F(p.obmenoPoint.Z));
         sec.AddParagraph();
         Table lines = AddTable(sec, new[] { "Code", "Punkte", "Länge [m]" });
         foreach (CL_obmenoLine l in pal.Lines.LineEntries.Values)
         {
            double len = 0;
            // Length is the sum of 3D straight-line distances between consecutive polyline points:
            // (0,0,0), (3,4,0), (3,4,12) gives 5 + 12 = 17.000. With fewer than two points the
            // loop does not run and the length is 0.
            for (int i = 1; i < l.Polyline.Count; i++)
               len += Math.Sqrt(Math.Pow(l.Polyline[i].X - l.Polyline[i - 1].X, 2) + Math.Pow(l.Polyline[i].Y - l.Polyline[i - 1].Y, 2) + Math.Pow(l.Polyline[i].Z - l.Polyline[i - 1].Z, 2));
            AddRow(lines, l.Attributes.Code, l.Polyline.Count.ToString(CultureInfo.InvariantCulture), F(len));
         }
         return doc;
      }

      public static void SavePdf(Document doc, string file)
      {
         // The constructor argument asks the renderer for Unicode text, and RenderDocument must
         // run before PdfDocument is saved, since it lays out the pages.
         PdfDocumentRenderer renderer = new PdfDocumentRenderer(true) { Document = doc };
         renderer.RenderDocument();
         renderer.PdfDocument.Save(file);
      }

      /// <summary>
      /// Three decimals with the invariant culture, so the decimal separator is always a dot
      /// whatever the machine's locale.
      /// </summary>
      private static string F(double d) { return d.ToString("F3", CultureInfo.InvariantCulture); }

      private static Table AddTable(Section sec, string[] head)
      {
         Table t = sec.AddTable();
         t.Borders.Width = 0.5;
         // Splits 16 cm evenly over the columns: five headings give 3.2 cm each, three give about
         // 5.33 cm.
         foreach (string h in head) t.AddColumn(Unit.FromCentimeter(16.0 / head.Length));
         // Columns are added first so the heading row gets one cell per column, and HeadingFormat
         // marks it as the heading row that MigraDoc repeats on each page a table spans.
         AddRow(t, head).HeadingFormat = true;
         return t;
      }

      private static Row AddRow(Table t, params string[] cells)
      {
         Row r = t.AddRow();
         // Fills cells from the left, so callers must pass no more values than the table has
         // columns; a null value becomes an empty cell.
         for (int i = 0; i < cells.Length; i++) r.Cells[i].AddParagraph(cells[i] ?? string.Empty);
         return r;
      }
   }
}
