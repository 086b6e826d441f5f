/*
 * Loads one site's company data from an XML file, edits it in a WinForms dialog through a
 * PropertyGrid and writes it back. The site constructor reads the file, and the dialog constructor
 * builds on that. The grid edits the same daten object that Save serialises, so EigeneFirma and
 * Auftraggeber show edits at once, whether saved or not.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace OBMENO_Firmendaten
{
    public enum Anzeige { Anzeigen, Konfigurieren }

    /// <summary>
    /// The converter lets the PropertyGrid unfold each Firma into its fields instead of showing
    /// only the ToString text.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Firma
    {
        public string Name { get; set; } = string.Empty;
        public string Strasse { get; set; } = string.Empty;
        public string PLZ_Ort { get; set; } = string.Empty;
        public string Telefon { get; set; } = string.Empty;
        /// <summary>Full path of the logo image printed on protocols.</summary>
        public string LogoName { get; set; } = string.Empty;
        public List<string> Mitarbeiter { get; set; } = new List<string>();
        public override string ToString() { return Name; }
    }

    /// <summary>
    /// Root object of the XML file; XmlSerializer writes and reads its two public fields.
    /// </summary>
    public class FirmendatenDatei
    {
        public Firma EigeneFirma = new Firma();
        public Firma Auftraggeber = new Firma();
    }

    /// <summary>
    /// Company data of a site (own company and client), kept in
    /// &lt;DataRoot&gt;\current\Baustelle\&lt;site&gt;\Firmendaten.xml; shown as a dialog to edit them.
    /// </summary>
    public class Firmendaten : Form
    {
        public static string DataRoot = @"C:\obmeno-pilot-data";
        private readonly string file;
        private FirmendatenDatei daten = new FirmendatenDatei();

        public Firma EigeneFirma { get { return daten.EigeneFirma; } }
        public Firma Auftraggeber { get { return daten.Auftraggeber; } }

        /// <summary>
        /// Leaves file null, so Save only works on an instance built with a site name.
        /// </summary>
        public Firmendaten() { }

        public Firmendaten(string baustelle)
        {
            // A null site name becomes empty, which puts the file directly under the Baustelle
            // folder.
            file = Path.Combine(DataRoot, "current", "Baustelle", baustelle ?? "", "Firmendaten.xml");
            if (File.Exists(file))
                using (FileStream fs = File.OpenRead(file))
                    daten = (FirmendatenDatei)new XmlSerializer(typeof(FirmendatenDatei)).Deserialize(fs);
        }

        /// <summary>The dialog: Konfigurieren edits and saves the data, Anzeigen only shows them.</summary>
        public Firmendaten(string baustelle, string laenderCode, Anzeige anzeige, bool topMost) : this(baustelle)
        {
            Text = "Firmendaten " + baustelle;
            TopMost = topMost;
            Size = new System.Drawing.Size(520, 480);
            // The grid edits daten in place; in Anzeigen mode it is disabled, so nothing can be
            // changed.
            PropertyGrid grid = new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = daten, Enabled = anzeige == Anzeige.Konfigurieren };
            Button ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Controls.Add(grid);
            Controls.Add(ok);
            AcceptButton = ok;
            if (anzeige == Anzeige.Konfigurieren)
                FormClosed += (s, e) => { if (DialogResult == DialogResult.OK) Save(); };
        }

        public void Save()
        {
            // Creates the site folder first so the first save for a new site can succeed; an
            // existing file is overwritten.
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            using (StreamWriter w = new StreamWriter(file))
                new XmlSerializer(typeof(FirmendatenDatei)).Serialize(w, daten);
        }
    }
}
