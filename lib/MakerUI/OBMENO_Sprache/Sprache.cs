using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using aldenor.Language;

namespace OBMENO_Sprache
{
    /// <summary>One language setting: culture code, the matching aldenor language and its flag.</summary>
    public class Land
    {
        public string Code { get; private set; }
        public eAldenorLanguage Bribelia { get; private set; }
        /// <summary>Flag picture (the flag images are not in the source: blank placeholder).</summary>
        public Image Bild_64 { get; private set; }

        public Land(string code, eAldenorLanguage bribelia) { Code = code; Bribelia = bribelia; Bild_64 = new Bitmap(64, 64); }
    }

    /// <summary>
    /// Translator of one program (DLLName) for the chosen language (Code). The program's translation
    /// table (ResourceStream) is a packed resource this build does not read, so every text stays as the caller wrote it.
    /// </summary>
    public class FRM_Sprache
    {
        internal static readonly Land[] Laender =
        {
            new Land("de-DE", eAldenorLanguage.DE), new Land("en-GB", eAldenorLanguage.EN),
            new Land("fr-FR", eAldenorLanguage.FR), new Land("it-IT", eAldenorLanguage.IT),
            new Land("es-ES", eAldenorLanguage.ES), new Land("pl-PL", eAldenorLanguage.PL),
            new Land("cz-CZ", eAldenorLanguage.CZ), new Land("ru-RU", eAldenorLanguage.RU)
        };

        private Land land = Laender[0];

        public string DLLName { get; set; }
        public Stream ResourceStream { get; set; }
        public Land aktuellesLand { get { return land; } }

        /// <summary>Culture code ("de-DE", ...); an unknown or empty code keeps German.</summary>
        public string Code
        {
            get { return land.Code; }
            set { land = Array.Find(Laender, l => string.Equals(l.Code, value, StringComparison.OrdinalIgnoreCase)) ?? Laender[0]; }
        }

        public string UebersetzeText(string key) { return key; }

        public string UebersetzeText(string key, string text) { return text; }

        /// <summary>Text with {0}.. filled from args.</summary>
        public string UebersetzeText(string prefix, string key, string s1, string s2, string text, string[] args)
        {
            return string.Format(text, args);
        }

        /// <summary>Translates the texts of a control (key prefix + control name); without a table they stay.</summary>
        public void UebersetzeObjekt(string prefix, object objekt) { }

        public void UebersetzeObjekt(string prefix, object objekt, string text, params string[] args) { }

        public void UebersetzeObjekt(object objekt) { }
    }

    /// <summary>Language choice by flag buttons; the chosen setting is neueLaendereinstellung.</summary>
    public class FRM_Flaggen : Form
    {
        public enum Bildformate { Bild_32, Bild_64 }

        public Land neueLaendereinstellung { get; private set; }

        public FRM_Flaggen(FRM_Sprache sprache, bool rahmenlos, Point position, Bildformate format)
        {
            neueLaendereinstellung = sprache.aktuellesLand;
            if (rahmenlos) FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            Location = position;
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true };
            foreach (Land l in FRM_Sprache.Laender)
            {
                Land land = l;
                Button b = new Button { Text = l.Code, Size = new Size(90, format == Bildformate.Bild_64 ? 72 : 40) };
                b.Click += delegate { neueLaendereinstellung = land; DialogResult = DialogResult.OK; };
                panel.Controls.Add(b);
            }
            Controls.Add(panel);
            ClientSize = new Size(400, 170);
        }
    }
}
