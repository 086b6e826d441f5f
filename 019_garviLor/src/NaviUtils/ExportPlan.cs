using System;
using System.Collections.Generic;
using OBMENO.Language;


namespace NaviUtils
{
   public static class ExportPlan
   {
      /// <summary>
      /// A struct, so Find returns the default entry instead of null when nothing matches.
      /// </summary>
      private struct TranslationEntry
      {
         public  string       de;
         public  string       en;
         public  string       fr;
         public  eExportWhat  what;
      }

      /// <summary>
      /// Built once on first use of the class, so the resources must be loaded by then. The DXF
      /// label is the fixed prefix "DXF " followed by the translated export word in each language.
      /// </summary>
      private static List<TranslationEntry> translationTable = new List<TranslationEntry>()
      {
         new TranslationEntry{what = eExportWhat.eAufmass, 
                   de = zendeNia.Global.Cl_Global.m_clResources.GetTranslation("Glossar_Aufmass", aldenor.Language.eAldenorLanguage.deDE), 
                   en = zendeNia.Global.Cl_Global.m_clResources.GetTranslation("Glossar_Aufmass", aldenor.Language.eAldenorLanguage.enUS), 
                   fr = zendeNia.Global.Cl_Global.m_clResources.GetTranslation("Glossar_Aufmass", aldenor.Language.eAldenorLanguage.frFR)},
         new TranslationEntry{what = eExportWhat.eDxf, 
                   de = "DXF " + zendeNia.Global.Cl_Global.m_clResources.GetTranslation("Glossar_Export", aldenor.Language.eAldenorLanguage.deDE), 
                   en = "DXF " + zendeNia.Global.Cl_Global.m_clResources.GetTranslation("Glossar_Export", aldenor.Language.eAldenorLanguage.enUS), 
                   fr = "DXF " + zendeNia.Global.Cl_Global.m_clResources.GetTranslation("Glossar_Export", aldenor.Language.eAldenorLanguage.frFR)},
      };

      /// <summary>
      /// Maps a label in the current language back to its export type. There is no caCA column, so
      /// that language falls to the German default.
      /// </summary>
      public static eExportWhat GetSelectedType(string typestr)
      {
         // If no label matches, this stays the default struct, and the result is the enum's zero
         // value rather than eNone.
         TranslationEntry entry = new TranslationEntry();

         switch (zendeNia.Global.Cl_Global.Language)
         {
            case aldenor.Language.eAldenorLanguage.enUS:
               // A null label stored in the table makes the predicate throw, and that case yields
               // eNone.
               try { entry = translationTable.Find(o => o.en.Equals(typestr)); }
               catch (Exception) { return eExportWhat.eNone; }
               break;
            case aldenor.Language.eAldenorLanguage.deDE:
               try { entry = translationTable.Find(o => o.de.Equals(typestr)); }
               catch (Exception) { return eExportWhat.eNone; }
               break;
            case aldenor.Language.eAldenorLanguage.frFR:
               try { entry = translationTable.Find(o => o.fr.Equals(typestr)); }
               catch (Exception) { return eExportWhat.eNone; }
               break;
            default:
               try { entry = translationTable.Find(o => o.de.Equals(typestr)); }
               catch (Exception) { return eExportWhat.eNone; }
               break;
         }

         // This is reached whether or not Find matched.
         return entry.what;
      }

      /// <summary>
      /// Gives the export label for the current language. For a type that has no entry, the default
      /// struct's null label is returned, not string.Empty.
      /// </summary>
      public static string GetSelectionStr(eExportWhat what)
      {
         TranslationEntry entry = new TranslationEntry();

         switch (zendeNia.Global.Cl_Global.Language)
         {
            case aldenor.Language.eAldenorLanguage.enUS:
               try { entry = translationTable.Find(o => o.what.Equals(what)); }
               catch (Exception) { return string.Empty; }
               return entry.en;
            case aldenor.Language.eAldenorLanguage.deDE:
               try { entry = translationTable.Find(o => o.what.Equals(what)); }
               catch (Exception) { return string.Empty; }
               return entry.de;
            case aldenor.Language.eAldenorLanguage.frFR:
               try { entry = translationTable.Find(o => o.what.Equals(what)); }
               catch (Exception) { return string.Empty; }
               return entry.fr;
            // Languages without their own case get English here but are parsed as German in
            // GetSelectedType.
            default:
               try { entry = translationTable.Find(o => o.what.Equals(what)); }
               catch (Exception) { return string.Empty; }
               return entry.en;
         }
      }
   }
}
