/*
 * Shows a small topmost counter window while points are being captured, reading and changing the
 * shared lists in Maincontroller.Daten. Aktualisieren refreshes the count text and the enabled
 * state of the delete and OK buttons. The delete button removes the last point, and cancel
 * discards all points after the user confirms. OK sets AufnahmeFertig and hides the form. Dragging
 * the header label moves the window.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ValraTec
{
    internal partial class FRM_AufnahmeZaehler : Form
    {
        internal bool FensterBewegen = false;
        /// <summary>
        /// Cursor offset inside the header at MouseDown; subtracting it from the screen cursor
        /// keeps the grab point under the mouse, e.g. grab at (30,10) with cursor at (500,300)
        /// gives Location (470,290).
        /// </summary>
        internal Point MausPosition;
        internal bool PunktaufnahmeAktiv = false;
        /// <summary>
        /// Invoked with a null sender before the last point is removed, so subscribers still see
        /// that point in the list.
        /// </summary>
        public EventHandler PunktLoeschen_Click;
        public EventHandler PunktAufnahmeStart_Click;
        public EventHandler PunktAufnahmeEnde_Click;

        public FRM_AufnahmeZaehler()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it translates labels that must already exist.
            SpracheUmschalten();
        }

        public void Aktualisieren()
        {
            LBL_AnzahlPunkte.Text = Maincontroller.Daten.SohlenAufnahme ? Maincontroller.Daten.Sohlenpunkte.Count.ToString() : Maincontroller.Daten.PunkteAufnahme.Count.ToString();

            // For any maximum other than 99999, the count text is replaced by "count von max" from
            // PunkteAufnahme, e.g. "4 von 6", even when SohlenAufnahme is set.
            if (Maincontroller.Daten.AufnahmeMaxPunkte != 99999)
            {
                LBL_AnzahlPunkte.Text = Maincontroller.Daten.PunkteAufnahme.Count + " " + Maincontroller.Daten.Uebersetzung.UebersetzeText("FRM_AufnahmeZaehler_TXT_von", "von")+ " " + Maincontroller.Daten.AufnahmeMaxPunkte;
            }

            BTN_Loeschen.Enabled = Maincontroller.Daten.PunkteAufnahme.Count > 0;

            //mindestens 3 Punkte aufgenommen                    max. Anzahl Punkte erreicht
            if ((Maincontroller.Daten.AufnahmeMaxPunkte == 99999 & Maincontroller.Daten.PunkteAufnahme.Count > 2) |
                (Maincontroller.Daten.AufnahmeMaxPunkte == Maincontroller.Daten.PunkteAufnahme.Count))
            {
                // With maximum 99999, OK needs at least three points; otherwise it needs exactly
                // the maximum, e.g. 4 of 5 leaves it disabled.
                BTN_OK.Enabled  = true;
            }
               
            else
            {
                BTN_OK.Enabled = false;
            }
                  
        }


        /// <summary>
        /// 
        /// Mousebehandlung für Punktaufnahmefenster.
        /// Es hat keinen Rand, diese Funktion simuliert ein bewegen des Fensters.
        /// </summary>

        private void LBL_Kopf_MouseDown(object sender, MouseEventArgs e)
        {
            FensterBewegen = true;
            MausPosition = new Point(e.X, e.Y);
        }

        private void LBL_Kopf_MouseMove(object sender, MouseEventArgs e)
        {
            if (FensterBewegen)
            {
                Location = new Point(Control.MousePosition.X - MausPosition.X, Control.MousePosition.Y - MausPosition.Y);
            }
        }

        private void LBL_Kopf_MouseUp(object sender, MouseEventArgs e)
        {
            FensterBewegen = false;
        }


        private void BTN_Loeschen_Click(object sender, EventArgs e)
        {
            PunktLoeschen_Click(null, EventArgs.Empty);

            //Letzten Punkt löschen
            Maincontroller.Daten.PunkteAufnahme.RemoveAt(Maincontroller.Daten.PunkteAufnahme.Count - 1);
            // Both lists lose their last entry together to stay in step; this relies on the button
            // being disabled at zero points, since RemoveAt(-1) would throw.
            Maincontroller.Daten.gespeicherteBaugrube.aufgenommenePunkte.RemoveAt(Maincontroller.Daten.gespeicherteBaugrube.aufgenommenePunkte.Count - 1);

            LBL_AnzahlPunkte.Text = Maincontroller.Daten.PunkteAufnahme.Count.ToString();

            // Deleting can only move the count away from the OK condition, so this only disables
            // OK.
            if ((Maincontroller.Daten.AufnahmeMaxPunkte != 99999 && Maincontroller.Daten.AufnahmeMaxPunkte != Maincontroller.Daten.PunkteAufnahme.Count) ||
                (Maincontroller.Daten.AufnahmeMaxPunkte == 99999 && Maincontroller.Daten.PunkteAufnahme.Count < 3))
            {
               BTN_OK.Enabled = false;
            }

            // Rebuilds the text as Aktualisieren does, overriding the plain count set just above.
            LBL_AnzahlPunkte.Text = Maincontroller.Daten.SohlenAufnahme ? Maincontroller.Daten.Sohlenpunkte.Count.ToString() : Maincontroller.Daten.PunkteAufnahme.Count.ToString();

            if (Maincontroller.Daten.AufnahmeMaxPunkte != 99999)
            {
                LBL_AnzahlPunkte.Text = Maincontroller.Daten.PunkteAufnahme.Count + 
                                        " " + Maincontroller.Daten.Uebersetzung.UebersetzeText("FRM_AufnahmeZaehler_TXT_von","von")+ 
                                        " " + Maincontroller.Daten.AufnahmeMaxPunkte;
            }

            //letzter Punkt? Löschen verbieten
            if (Maincontroller.Daten.PunkteAufnahme.Count == 0)
            {
                BTN_Loeschen.Enabled = false;
            }
        }

        private void BTN_OK_Click(object sender, EventArgs e)
        {
            Maincontroller.Daten.AufnahmeFertig = true;
            // Hide keeps the instance alive for reuse; VisibleChanged then resets the counter
            // text.
            Hide();
        }

        private void FRM_AufnahmeZaehler_Load(object sender, EventArgs e)
        {
            BTN_OK.Enabled = false;
        }

        private void BTN_Cancel_Click(object sender, EventArgs e)
        {
           
            if (Maincontroller.Daten.PunkteAufnahme.Count != 0)
            {
                // Only a confirmed dialog discards the points; with no points recorded the form
                // just hides.
                if (Util.MeldungAnzeigen(Maincontroller.Daten.Uebersetzung.UebersetzeText("MLD_aufgenommeneLoeschen", "Bereits aufgenommene Punkte löschen ?"), true) != DialogResult.OK)
                {
                    return;
                }

                Util.NeuePunktaufnahme();

                LBL_AnzahlPunkte.Text = "0";
            }

            Hide();
        }

        private void FRM_AufnahmeZaehler_VisibleChanged(object sender, EventArgs e)
        {
            // Fires on both show and hide, so the count reads 0 until Aktualisieren runs again.
            LBL_AnzahlPunkte.Text = "0";
        }

        public void SpracheUmschalten()
        {
            // Both labels share the prefix as their translation key stem.
            Maincontroller.Daten.Uebersetzung.UebersetzeObjekt("FRM_AufnahmeZaehler_", LBL_Kopf);
            Maincontroller.Daten.Uebersetzung.UebersetzeObjekt("FRM_AufnahmeZaehler_", LBL_Text);            
        }
    }
}
