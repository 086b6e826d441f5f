/*
 * Runs a reusable point-capture dialog whose state lives mostly in Maincontroller.Daten. A point
 * counter selects which background picture is shown. OK is enabled once the counter reaches the
 * maximum (plus an input value when one is required). The delete button raises PunktLoeschen_Click
 * and then drops the last captured point. Aktualisieren is called from outside after each point.
 * OK and Cancel only hide the form, so VisibleChanged refreshes picture and input each time it
 * reappears.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using OBMENO_Controls;
using OBMENO_Util;
using OBMENOTastatur;

namespace ValraTec
{
    partial class FRM_Aufnahme : Form
    {
        /// <summary>
        /// Cursor offset inside the header at mouse-down; subtracting it from the screen cursor
        /// keeps the grabbed spot under the pointer while dragging.
        /// </summary>
        internal Point MausPosition;
        internal bool FensterBewegen = false;
        /// <summary>
        /// Starts at 1, so outside CAD mode it is one more than the number of points captured so
        /// far.
        /// </summary>
        internal Int32 m_Punktnummer = 1;
        internal bool PunktaufnahmeAktiv = false;
        internal string m_BildArt = "";
        public EventHandler PunktLoeschen_Click;
        public EventHandler PunktAufnahmeStart_Click;
        public EventHandler PunktAufnahmeEnde_Click;
        internal string m_Bildname = "";

        #region "Methods"
        public FRM_Aufnahme()
        {
            InitializeComponent();
            SpracheUmschalten();
        }
        public void Aktualisieren()
        {
            // In CAD mode this increment is overwritten with the current selection count.
            m_Punktnummer++;
            BTN_Loeschen.Enabled = true;
            if (Maincontroller.Daten.AusCAD)
            {
                m_Punktnummer = Maincontroller.Daten.Auswahlpunkte.Count;
                LBL_Punkte_Zahl.Text = m_Punktnummer.ToString();
            }
            // Equality, not greater-or-equal: with AufnahmeMaxPunkte 4, the fourth call raises the
            // counter to 5 and enables OK, or only the input panel if a value is required and
            // EingabeWert is still 0.
            if (m_Punktnummer == Maincontroller.Daten.AufnahmeMaxPunkte + 1)
            {
                if (Maincontroller.Daten.AufnahmeEingabe)
                {
                    PNL_AufnahmeEingabe.Enabled = true;
                    if (Maincontroller.Daten.EingabeWert != 0)
                    {
                        BTN_OK.Enabled = true;
                    }
                }
                else
                {
                    BTN_OK.Enabled = true;
                }
            }

            BildAktualisieren();
        }
        private void LBL_Kopf_MouseDown(object sender, MouseEventArgs e)
        {
            FensterBewegen = true;
            MausPosition = new Point(e.X, e.Y);
        }

        private void LBL_Kopf_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.FensterBewegen)
            {
                this.Location = new Point(Control.MousePosition.X - MausPosition.X, Control.MousePosition.Y - MausPosition.Y);
            }
        }

        private void LBL_Kopf_MouseUp(object sender, MouseEventArgs e)
        {
            FensterBewegen = false;
        }

        private void BildAktualisieren()
        {
            // For example Grubenart "A", AufnahmeArt "B" and counter 3 give "_A_B_3".
            // ResourceManager.GetObject returns null for an unknown name, which leaves the picture
            // empty.
            m_Bildname = "_" + Maincontroller.Daten.Grubenart + "_" + Maincontroller.Daten.AufnahmeArt + "_" + m_Punktnummer;
            PIC_Aufnahme.BackgroundImage = (Image)ValraTec.Properties.Resources.ResourceManager.GetObject(m_Bildname);
        }

        private void FRM_Aufnahme_Load(object sender, EventArgs e)
        {
            BildAktualisieren();
            PNL_AufnahmeEingabe.Visible = Maincontroller.Daten.AufnahmeEingabe;
            if (Maincontroller.Daten.EingabeWert != 0)
            {
                TXT_Eingabe.Text = Maincontroller.Daten.EingabeWert.ToString();
            }
            LBL_AufnahmeText.Text = Maincontroller.Daten.AufnahmeBeschriftung;
        }

        private void BTN_Loeschen_Click(object sender, EventArgs e)
        {
            // Invoked without a null check, so a handler must be assigned before this button can
            // be clicked; it runs before the lists shrink.
            PunktLoeschen_Click(null, EventArgs.Empty);

            m_Punktnummer--;
            // Checked before removal: with a finite maximum, a count equal to it drops below after
            // this delete; with 99999, fewer than three points disables OK.
            if ((Maincontroller.Daten.AufnahmeMaxPunkte != 99999 & Maincontroller.Daten.AufnahmeMaxPunkte == Maincontroller.Daten.PunkteAufnahme.Count) | (Maincontroller.Daten.AufnahmeMaxPunkte == 99999 && Maincontroller.Daten.PunkteAufnahme.Count < 3))
            {
                BTN_OK.Enabled = false;
            }
            // Both lists lose their last entry together so they stay the same length.
            Maincontroller.Daten.PunkteAufnahme.RemoveAt(Maincontroller.Daten.PunkteAufnahme.Count - 1);
            Maincontroller.Daten.gespeicherteBaugrube.aufgenommenePunkte.RemoveAt(Maincontroller.Daten.gespeicherteBaugrube.aufgenommenePunkte.Count - 1);
            if (Maincontroller.Daten.PunkteAufnahme.Count == 0)
            {
                BTN_Loeschen.Enabled = false;
            }
            BildAktualisieren();
        }

        private void BTN_Cancel_Click(object sender, EventArgs e)
        {
            // With points present, declining the prompt returns and keeps the dialog open;
            // confirming resets the capture and the counter.
            if (Maincontroller.Daten.PunkteAufnahme.Count != 0)
            {
                if (Util.MeldungAnzeigen(Maincontroller.Daten.Uebersetzung.UebersetzeText("MLD_aufgenommeneLoeschen", "Bereits aufgenommene Punkte löschen ?"), true) == DialogResult.OK)
                {
                    Util.NeuePunktaufnahme();
                    m_Punktnummer = 1;

                }
                else
                {
                    return;
                }
            }
            Maincontroller.Daten.Guide = false;
            this.Hide();
        }

        /// <summary>
        /// Opens the numeric keypad on the box; a non-numeric result clears it, a number is stored
        /// in both places and enables OK regardless of the point count.
        /// </summary>
        private void TXT_Eingabe_Click(object sender, EventArgs e)
        {
            TastaturNum.Eingabe(TXT_Eingabe);
            double erg = 0;
            bool IsNum = double.TryParse(TXT_Eingabe.Text, out erg);
            if (!IsNum)
            {
                TXT_Eingabe.Text = "";
            }
            else
            {
                Maincontroller.Daten.EingabeWert = erg;
                Maincontroller.Daten.gespeicherteBaugrube.EingabeWert = erg;
                BTN_OK.Enabled = true;
            }
        }

        private void BTN_OK_Click(object sender, EventArgs e)
        {
            // Hides instead of closing so the same form instance can be shown again.
            Maincontroller.Daten.AufnahmeFertig = true;
            this.Hide();
        }
        public void SpracheUmschalten()
        {
            Maincontroller.Daten.Uebersetzung.UebersetzeObjekt("FRM_Aufnahme_", LBL_Kopf);
        }

        private void FRM_Aufnahme_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                BildAktualisieren();


                // Cleared first so an old value does not survive when EingabeWert is 0.
                TXT_Eingabe.Text = "";
                PNL_AufnahmeEingabe.Visible = Maincontroller.Daten.AufnahmeEingabe;
                if (Maincontroller.Daten.EingabeWert != 0)
                {
                    TXT_Eingabe.Text = Maincontroller.Daten.EingabeWert.ToString();
                }
                LBL_AufnahmeText.Text = Maincontroller.Daten.AufnahmeBeschriftung;

            }
        }
        #endregion

        private void FRM_Aufnahme_Shown(object sender, EventArgs e)
        {
            if (Maincontroller.Daten.AusCAD)
            {
                // Brought to front because it overlaps the picture and header area.
                PNL_CAD.BringToFront();
                PNL_CAD.Visible = true;
                LBL_Kopf.Text = Maincontroller.Daten.Uebersetzung.UebersetzeText("FRM_Aufnahme_LBL_Kopf_CAD", "Element(e) auswählen");
            }
        }
    }
}
