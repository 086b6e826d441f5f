/*
 * Lets the user open an existing excavation ('Baugrube') file for the current site and trade, or
 * start a new one, and reports the choice through DialogResult. On load, Dateien_umbauen moves
 * older XML and PDF files from the trade folder into a 'Baugrube' subfolder, converting each XML
 * from Baugrube to Baugrube_neu. It then points Verzeichnis at that subfolder. The buttons put the
 * chosen or fresh Baugrube_neu into Maincontroller.Daten.gespeicherteBaugrube before setting
 * DialogResult. Dragging the black header moves the borderless-looking window and stores the
 * position globally.
 */
#region USING

using System;
using System.Windows.Forms;
using System.IO;
using obmeno.PaL;
using obmeno.Util;

#endregion

namespace ValraTec
{
    internal partial class FRM_Laden : Form
    {
        #region Variablen

        /// <summary>
        /// Evaluated when the form is constructed, so Maincontroller.Daten.Baustelle and Gewerk
        /// must already be set by then.
        /// </summary>
        private String Verzeichnis = System.IO.Path.Combine(new string[] { @"C:\obmeno-pilot-data", "current", "Baustelle", Maincontroller.Daten.Baustelle, "Gewerk", Maincontroller.Daten.Gewerk });
        internal System.Drawing.Point MausPosition = new System.Drawing.Point();
        internal bool FensterBewegen = false;
        private string[] Dateien;

        #endregion

        #region Init

        /// <summary>
        /// Lok is applied as-is because the designer sets StartPosition to Manual. Translation runs
        /// after InitializeComponent so the controls exist.
        /// </summary>
        public FRM_Laden(System.Drawing.Point Lok)
        {
            this.InitializeComponent();

            this.Location = Lok;
            this.SpracheUmsetzen();
        }

        #endregion

        #region Ereignismethoden

        /// <summary>
        /// Stores the grab offset inside the header label, in client coordinates.
        /// </summary>
        private void LBL_Kopf_MouseDown(object sender, MouseEventArgs e)
        {
            this.FensterBewegen = true;
            this.MausPosition.X = e.X;
            this.MausPosition.Y = e.Y;
        }

        private void LBL_Kopf_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.FensterBewegen)
            {
                // MousePosition is the static screen cursor position. Subtracting the grab offset
                // keeps the grabbed point under the cursor: grabbed at (20,10) with the cursor at
                // (500,300) gives Location (480,290).
                this.Location = new System.Drawing.Point(MousePosition.X - this.MausPosition.X, MousePosition.Y - this.MausPosition.Y);
                Maincontroller.Daten.BildschirmPosition = this.Location;
            }
        }

        private void LBL_Kopf_MouseUp(object sender, MouseEventArgs e)
        {
            this.FensterBewegen = false;
        }

        private void FRM_Laden_Load(object sender, EventArgs e)
        {
            Dateien_umbauen();
            // Reset so the form stays open until a button assigns a non-None result.
            this.DialogResult = DialogResult.None;
        }

        /// <summary>
        /// The migration runs only while the 'Baugrube' subfolder is missing. Once it has been
        /// created, later loads skip straight to redirecting Verzeichnis.
        /// </summary>
        private void Dateien_umbauen()
        {
            // befinden sich noch Baugruben Dateien im gewerk Verzeichnis?
            if (!Directory.Exists(Path.Combine(Verzeichnis, "Baugrube")))
            {
                var aktuellespfad = Path.Combine(Verzeichnis, "Baugrube");

                Directory.CreateDirectory(aktuellespfad);

                // Dateien Verschieben
                String[] tmpPDFDateien1 = System.IO.Directory.GetFiles(Verzeichnis, "*" + Maincontroller.Daten.Baustelle + "*.pdf");
                foreach (String tmpPDF1 in tmpPDFDateien1)
                {
                    System.IO.File.Move(tmpPDF1, Path.Combine(aktuellespfad, Path.GetFileName(tmpPDF1)));
                }

                // Each matching XML is read as the old Baugrube type and rewritten field by field
                // as Baugrube_neu. gespeicherteBaugrube is left holding the last one converted.
                String[] dateien = System.IO.Directory.GetFiles(Verzeichnis, @"OBMENO*_*_*_*.xml");
                foreach (String datei in dateien)
                {
                    Baugrube baugrube = Cl_XmlSerDeser<Baugrube>.DeserializeXMLFile(datei);

                    // neue Baugrube übernehmen
                    Baugrube_neu neu= new Baugrube_neu();
                    Maincontroller.Daten.gespeicherteBaugrube = neu;

                    neu.Dateiname = System.IO.Path.Combine(aktuellespfad, System.IO.Path.GetFileName(datei));
                    neu.Hoehenbezug = baugrube.Hoehenbezug;
                    neu.Sohlhoehe = baugrube.Sohlhoehe;
                    neu.Arbeitsraum = baugrube.Arbeitsraum;
                    neu.Tiefe = baugrube.Tiefe;
                    neu.Humusstaerke = baugrube.Humusstaerke;
                    neu.Boeschungswinkel1 = baugrube.Boeschungswinkel1;
                    neu.Boeschungswinkel2 = baugrube.Boeschungswinkel2;
                    neu.BoeschungswinkelRad = baugrube.BoeschungswinkelRad;
                    neu.EingabeWert = baugrube.EingabeWert;

                    neu.Aufnahmeart = baugrube.Aufnahmeart;
                    neu.Grubenart = baugrube.Grubenart;
                    neu.DGM = baugrube.DGM;
                    neu.Einstich = baugrube.Einstich;
                    neu.Geschaetzt = baugrube.Geschaetzt;
                    neu.WelchesDGM = baugrube.WelchesDGM;

                    // Neupunkte
                    foreach (CL_obmenoPoint zwischen in baugrube.aufgenommenePunkte)
                    {
                        CL_obmenoPoint p= zwischen.Clone();
                        neu.aufgenommenePunkte.Add(p);
                    }

                    neu.BoeschungsKopfLinie = baugrube.BoeschungsKopfLinie;

                    // Datei löschen, sobald die neue geschrieben ist
                    if (Cl_XmlSerDeser<Baugrube_neu>.SerializeXmlFile(neu.Dateiname, neu))
                        File.Delete(datei);
                }

            }
            // Runs whether or not a migration happened, so later file access targets the
            // subfolder.
            Verzeichnis = System.IO.Path.Combine(Verzeichnis, "Baugrube");

        }

        /// <summary>
        /// Uses the list's SelectedIndex to index Dateien, so the two must be in the same order.
        /// Retry marks an existing excavation opened for editing.
        /// </summary>
        private void BTN_vorhandene_Click(object sender, EventArgs e)
        {
            Maincontroller.Daten.gespeicherteBaugrube =
                CL_obmenoSerializeXML<Baugrube_neu>.DeserializeXMLFile(this.Dateien[this.LST_Baugruben.SelectedIndex]);
            Maincontroller.Daten.gespeicherteBaugrube.Dateiname = this.Dateien[this.LST_Baugruben.SelectedIndex];
            this.DialogResult = DialogResult.Retry;
        }

        private void BTN_neue_Click(object sender, EventArgs e)
        {
            // neue Baugrube Nullen!!!

            Maincontroller.Daten.gespeicherteBaugrube = new Baugrube_neu();
            // Yes marks a new, empty Baugrube_neu.
            this.DialogResult = DialogResult.Yes;

        }


        private void BTN_Abbruch_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        #endregion

        private void LST_Baugruben_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The designer starts this button disabled; it unlocks only after the first selection.
            this.BTN_vorhandene.Enabled = true;
        }

        private void SpracheUmsetzen()
        {
            // Each control is looked up with the shared 'FRM_Laden_' prefix.
            Maincontroller.Daten.Uebersetzung.UebersetzeObjekt("FRM_Laden_", this.BTN_Abbruch);
            Maincontroller.Daten.Uebersetzung.UebersetzeObjekt("FRM_Laden_", this.BTN_neue);
            Maincontroller.Daten.Uebersetzung.UebersetzeObjekt("FRM_Laden_", this.BTN_vorhandene);
            Maincontroller.Daten.Uebersetzung.UebersetzeObjekt("FRM_Laden_", this.LBL_Kopf);
        }
    }
}
