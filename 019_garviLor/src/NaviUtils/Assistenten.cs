/*
 * Translates between wizard types and their display labels in the active program language, in both
 * directions. A static table pairs each eWizard value with its glossary label in German, English,
 * French and Czech. GetMachineTypeSelectionStr picks the column for the current language, and
 * GetWizardType searches that same column to map a chosen label back. Both read the global
 * language on every call, so a label must be parsed under the same language it was produced in.
 * Languages without a column fall back to English in both methods.
 */
using System;
using System.Collections.Generic;

namespace NaviUtils
{
    public static class Assistenten
    {
        /// <summary>
        /// Filled once, when the class is first touched, by calling the global resource lookup for
        /// every key and language, so the resources must be loaded by then and later resource
        /// changes are not read again. Each row holds the labels for all four languages, so
        /// switching the program language needs no rebuild.
        /// </summary>
        private static List<TranslationEntry> translationTable = new List<TranslationEntry>()
        {
            new TranslationEntry{wizard = eWizard.eExcavationPit, 
                de = zendeNia.Global.Cl_Global.m_clResources.GetTranslation("Glossar_Baugrube", aldenor.Language.eAldenorLanguage.eAldenorLanguage_de_DE), 
                en = zendeNia.Global.Cl_Global.m_clResources.GetTranslation("Glossar_Baugrube", aldenor.Language.eAldenorLanguage.eAldenorLanguage_en_GB), 
                fr = zendeNia.Global.Cl_Global.m_clResources.GetTranslation("Glossar_Baugrube", aldenor.Language.eAldenorLanguage.eAldenorLanguage_fr_FR),
                cz = zendeNia.Global.Cl_Global.m_clResources.GetTranslation("Glossar_Baugrube", aldenor.Language.eAldenorLanguage.eAldenorLanguage_cz_CZ)},
            new TranslationEntry{wizard = eWizard.eFillLayer, 
                de = zendeNia.Global.Cl_Global.m_clResources.GetTranslation("Glossar_Schuettlage", aldenor.Language.eAldenorLanguage.eAldenorLanguage_de_DE), 
                en = zendeNia.Global.Cl_Global.m_clResources.GetTranslation("Glossar_Schuettlage", aldenor.Language.eAldenorLanguage.eAldenorLanguage_en_GB), 
                fr = zendeNia.Global.Cl_Global.m_clResources.GetTranslation("Glossar_Schuettlage", aldenor.Language.eAldenorLanguage.eAldenorLanguage_fr_FR),
                cz = zendeNia.Global.Cl_Global.m_clResources.GetTranslation("Glossar_Schuettlage", aldenor.Language.eAldenorLanguage.eAldenorLanguage_cz_CZ)},
            new TranslationEntry{wizard = eWizard.eVolume, 
                de = zendeNia.Global.Cl_Global.m_clResources.GetTranslation("Glossar_Volumen", aldenor.Language.eAldenorLanguage.eAldenorLanguage_de_DE), 
                en = zendeNia.Global.Cl_Global.m_clResources.GetTranslation("Glossar_Volumen", aldenor.Language.eAldenorLanguage.eAldenorLanguage_en_GB), 
                fr = zendeNia.Global.Cl_Global.m_clResources.GetTranslation("Glossar_Volumen", aldenor.Language.eAldenorLanguage.eAldenorLanguage_fr_FR),
                cz = zendeNia.Global.Cl_Global.m_clResources.GetTranslation("Glossar_Volumen", aldenor.Language.eAldenorLanguage.eAldenorLanguage_cz_CZ)},
            new TranslationEntry{wizard = eWizard.eKalibassi,
                de = zendeNia.Global.Cl_Global.m_clResources.GetTranslation("Glossar_Kalibrieren", aldenor.Language.eAldenorLanguage.eAldenorLanguage_de_DE), 
                en = zendeNia.Global.Cl_Global.m_clResources.GetTranslation("Glossar_Kalibrieren", aldenor.Language.eAldenorLanguage.eAldenorLanguage_en_GB), 
                fr = zendeNia.Global.Cl_Global.m_clResources.GetTranslation("Glossar_Kalibrieren", aldenor.Language.eAldenorLanguage.eAldenorLanguage_fr_FR),
                cz = zendeNia.Global.Cl_Global.m_clResources.GetTranslation("Glossar_Kalibrieren", aldenor.Language.eAldenorLanguage.eAldenorLanguage_cz_CZ)},
            new TranslationEntry{wizard = eWizard.eCoPilot,
                de = zendeNia.Global.Cl_Global.m_clResources.GetTranslation("Glossar_CoPilot", aldenor.Language.eAldenorLanguage.eAldenorLanguage_de_DE), 
                en = zendeNia.Global.Cl_Global.m_clResources.GetTranslation("Glossar_CoPilot", aldenor.Language.eAldenorLanguage.eAldenorLanguage_en_GB), 
                fr = zendeNia.Global.Cl_Global.m_clResources.GetTranslation("Glossar_CoPilot", aldenor.Language.eAldenorLanguage.eAldenorLanguage_fr_FR),
                cz = zendeNia.Global.Cl_Global.m_clResources.GetTranslation("Glossar_CoPilot", aldenor.Language.eAldenorLanguage.eAldenorLanguage_cz_CZ)},
            new TranslationEntry{wizard = eWizard.eHomogenbereich,
                de = zendeNia.Global.Cl_Global.m_clResources.GetTranslation("Glossar_Homogenbereich", aldenor.Language.eAldenorLanguage.eAldenorLanguage_de_DE), 
                en = zendeNia.Global.Cl_Global.m_clResources.GetTranslation("Glossar_Homogenbereich", aldenor.Language.eAldenorLanguage.eAldenorLanguage_en_GB), 
                fr = zendeNia.Global.Cl_Global.m_clResources.GetTranslation("Glossar_Homogenbereich", aldenor.Language.eAldenorLanguage.eAldenorLanguage_fr_FR),
                cz = zendeNia.Global.Cl_Global.m_clResources.GetTranslation("Glossar_Homogenbereich", aldenor.Language.eAldenorLanguage.eAldenorLanguage_cz_CZ)},
        };

        /// <summary>
        /// Matching is exact and case-sensitive: with German active, only a string equal to the
        /// German label of Glossar_Volumen gives eVolume. If two rows share a label, Find returns
        /// the first in table order.
        /// </summary>
        public static eWizard GetWizardType(string typestr)
        {
            // When nothing matches, Find yields the default value of the entry type, which is not
            // one of the table rows, so the Contains check at the end gives eNone.
            TranslationEntry entry = new TranslationEntry();

            switch (zendeNia.Global.Cl_Global.Language)
            {
                case aldenor.Language.eAldenorLanguage.eAldenorLanguage_en_GB:
                    // The catch covers the predicate throwing, such as when a row's label is null
                    // and Equals is called on it; the method then answers eNone rather than
                    // passing the exception on.
                    try { entry = translationTable.Find(o => o.en.Equals(typestr)); }
                    catch (Exception) { return eWizard.eNone; }
                    break;
                case aldenor.Language.eAldenorLanguage.eAldenorLanguage_de_DE:
                    try { entry = translationTable.Find(o => o.de.Equals(typestr)); }
                    catch (Exception) { return eWizard.eNone; }
                    break;
                case aldenor.Language.eAldenorLanguage.eAldenorLanguage_fr_FR:
                    try { entry = translationTable.Find(o => o.fr.Equals(typestr)); }
                    catch (Exception) { return eWizard.eNone; }
                    break;
                case aldenor.Language.eAldenorLanguage.eAldenorLanguage_cz_CZ:
                    try { entry = translationTable.Find(o => o.cz.Equals(typestr)); }
                    catch (Exception) { return eWizard.eNone; }
                    break;
                // Languages without their own case are matched against the English labels, which
                // GetMachineTypeSelectionStr gives them.
                default:
                    try { entry = translationTable.Find(o => o.en.Equals(typestr)); }
                    catch (Exception) { return eWizard.eNone; }
                    break;
            }

            // Contains compares by equality against the rows, so a found entry passes and returns
            // its wizard, while the no-match default fails and yields eNone.
            return translationTable.Contains(entry) ? entry.wizard : eWizard.eNone;
        }

        /// <summary>
        /// Looks the row up by wizard value and returns the label column that GetWizardType
        /// searches under the same language, so the returned string parses back to the same wizard
        /// while the language is unchanged.
        /// </summary>
        public static string GetMachineTypeSelectionStr(eWizard wizard)
        {
            TranslationEntry entry = new TranslationEntry();

            switch (zendeNia.Global.Cl_Global.Language)
            {
                case aldenor.Language.eAldenorLanguage.eAldenorLanguage_en_GB:
                    // The first row with this wizard value wins, and the catch returns an empty
                    // string if the search throws.
                    try { entry = translationTable.Find(o => o.wizard.Equals(wizard)); }
                    catch (Exception) { return string.Empty; }
                    return entry.en;
                case aldenor.Language.eAldenorLanguage.eAldenorLanguage_de_DE:
                    try { entry = translationTable.Find(o => o.wizard.Equals(wizard)); }
                    catch (Exception) { return string.Empty; }
                    return entry.de;
                case aldenor.Language.eAldenorLanguage.eAldenorLanguage_fr_FR:
                    try { entry = translationTable.Find(o => o.wizard.Equals(wizard)); }
                    catch (Exception) { return string.Empty; }
                    return entry.fr;
                case aldenor.Language.eAldenorLanguage.eAldenorLanguage_cz_CZ:
                    try { entry = translationTable.Find(o => o.wizard.Equals(wizard)); }
                    catch (Exception) { return string.Empty; }
                    return entry.cz;
                default:
                    try { entry = translationTable.Find(o => o.wizard.Equals(wizard)); }
                    catch (Exception) { return string.Empty; }
                    return entry.en;
            }
        }
    }
}
