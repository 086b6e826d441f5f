using System;
using System.Collections.Generic;
using System.IO;

namespace aldenor.Language
{
    /// <summary>Languages, in all the spellings the callers use.</summary>
    public enum eAldenorLanguage
    {
        eAldenorLanguage_de_DE, eAldenorLanguage_dev_DE, eAldenorLanguage_en_GB, eAldenorLanguage_fr_FR, eAldenorLanguage_it_IT,
        eAldenorLanguage_es_ES, eAldenorLanguage_pl_PL, eAldenorLanguage_cz_CZ, eAldenorLanguage_ru_RU,
        DE, EN, FR, IT, ES, PL, CZ, RU, TH, deDE, enUS, frFR, caCA, Deutsch, GERMAN, ENGLISH, FRENCH, CZECH, eGerman, Unknown
    }

    /// <summary>
    /// Translation table of one program. Its resource holds the German (built-in language) texts as lines
    /// "key=text"; other languages have no texts in this build, so their lookups give the caller's own text.
    /// </summary>
    public class CL_aldenorLanguageSettings
    {
        private readonly Dictionary<string, string> strings = new Dictionary<string, string>();

        /// <summary>true: always use the texts built into the program (the callers' defaults).</summary>
        public bool m_bUseInternal;

        public eAldenorLanguage AktLanguage { get; set; }

        /// <summary>Text for key, or defaultText when the table has none.</summary>
        public string Translate(string key, string defaultText)
        {
            string s;
            return !m_bUseInternal && key != null && IsGerman(AktLanguage) && strings.TryGetValue(key, out s) ? s : defaultText;
        }

        /// <summary>Sets the control's text to the translation of key (its current text when the table has none).</summary>
        public void Translate(string key, System.Windows.Forms.Control ctrl)
        {
            ctrl.Text = Translate(key, ctrl.Text);
        }

        /// <summary>Text of a resource key in the current language, or the key itself.</summary>
        public string GetResourceTranslation(string key) { return Translate(key, key); }

        /// <summary>Text of key in the given language; a language without texts gives the German (built-in) text, else the key.</summary>
        public string GetTranslation(string key, eAldenorLanguage language)
        {
            string s;
            return strings.TryGetValue(key, out s) ? s : key;
        }

        private static bool IsGerman(eAldenorLanguage language) { return obmeno.Util.Language.FromBribeliaToHermann(language) == "DE"; }

        /// <summary>Reads the "key=text" lines of a program's resource.</summary>
        internal void Load(byte[] resource)
        {
            foreach (string line in System.Text.Encoding.UTF8.GetString(resource).Split('\n'))
            {
                int i = line.IndexOf('=');
                if (i > 0) strings[line.Substring(0, i)] = line.Substring(i + 1).Trim();
            }
        }

        /// <summary>Sets the language; the string file (.gxres) is a packed resource this build does not read.</summary>
        public void LoadStringsFromFile(string path, eAldenorLanguage language)
        {
            AktLanguage = language;
            strings.Clear();
            if (!File.Exists(path)) obmeno.Util.Logger.writeToLogFile("Language file not found: " + path);
        }
    }
}

namespace obmeno.Util
{
    using aldenor.Language;

    public interface ITranslation
    {
        CL_aldenorLanguageSettings Init(string program, byte[] resource, eAldenorLanguage language);
    }

    /// <summary>Creates the translation table of a program from its resource.</summary>
    public sealed class Translation : ITranslation
    {
        public static readonly Translation Instance = new Translation();

        private Translation() { }

        public CL_aldenorLanguageSettings Init(string program, byte[] resource, eAldenorLanguage language)
        {
            var settings = new CL_aldenorLanguageSettings { AktLanguage = language };
            settings.Load(resource);
            return settings;
        }
    }

    public static class Language
    {
        /// <summary>eAldenorLanguage to the two-letter code the keypads and 009's language lists use (DE, EN, FR, ...).</summary>
        public static string FromBribeliaToHermann(eAldenorLanguage language)
        {
            string n = language.ToString().Replace("eAldenorLanguage_", "").ToUpperInvariant();
            switch (n)
            {
                case "DEUTSCH": case "GERMAN": case "EGERMAN": case "DEV_DE": return "DE";
                case "ENGLISH": case "EN_GB": case "ENUS": return "EN";
                case "FRENCH": return "FR";
                case "CZECH": return "CZ";
                case "CACA": return "CA";
                default: return n.Length >= 2 ? n.Substring(0, 2) : "DE";
            }
        }
    }
}
