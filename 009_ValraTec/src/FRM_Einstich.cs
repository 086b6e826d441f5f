/*
 * Shows a small always-on-top dialog that prompts either for a line or for a point measurement,
 * and reports the user's choice by writing Cancel, OK or neueLinie into
 * Maincontroller.Daten.Einstich. Cancel and OK hide the form rather than close it, so the same
 * instance can be shown again. The header label works as a drag handle through three mouse
 * handlers that share MausPosition and FensterBewegen.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace ValraTec
{
    internal partial class FRM_Einstich : Form
    {
        /// <summary>
        /// Grab offset inside the header; grabbing at (30,10) with the cursor at screen (500,300)
        /// moves the form to (470,290).
        /// </summary>
        internal System.Drawing.Point MausPosition;
        internal bool FensterBewegen = false;
        internal bool m_DGM = false;


        public FRM_Einstich()
        {
            InitializeComponent();
            this.SpracheUmschalten();
        }

        /// <summary>
        /// Label mit Hinweis Linie oder Punkt auswählen
        /// </summary>
        public void LinieAuswaehlen(bool Linie)
        {
            // With false, the whole button panel is hidden, so no Cancel or OK exists during point
            // measurement.
            this.LBL_LinieAuswaehlen.Visible = Linie;
            this.LBL_PunktMessen.Visible = !Linie;
            this.PNL_Buttons.Visible = Linie;
        }

        /// <summary>
        /// Set-only; false stores the flag but leaves earlier texts unchanged.
        /// </summary>
        public bool DGM
        {
            set
            {
                m_DGM = value;
                if (m_DGM)
                {
                    LBL_LinieAuswaehlen.Text = Maincontroller.Daten.Uebersetzung.UebersetzeText("FRM_Einstich_TXT_DGM", "DGM auswählen");
                    LBL_Kopf.Text = LBL_LinieAuswaehlen.Text;
                }
            }
        }

        private void BTN_Cancel_Click(object sender, EventArgs e)
        {
            Maincontroller.Daten.Einstich = ValraTec.Util.Einstich.Cancel;
            this.Hide();
        }

        private void LBL_Kopf_MouseDown(object sender, MouseEventArgs e)
        {
            FensterBewegen = true;
            MausPosition = new Point(e.X, e.Y);
        }

        private void LBL_Kopf_MouseMove(object sender, MouseEventArgs e)
        {
            if (FensterBewegen)
            {
                Location = new Point(MousePosition.X - MausPosition.X, MousePosition.Y - MausPosition.Y);
            }
        }

        private void LBL_Kopf_MouseUp(object sender, MouseEventArgs e)
        {
            FensterBewegen = false;
        }

        private void BTN_OK_Click(object sender, EventArgs e)
        {
            // Einstich mit OK beenden
            Maincontroller.Daten.Einstich = ValraTec.Util.Einstich.OK;
            this.Hide();
        }

        private void BTN_Fuehrungslinie_Neu_Click(object sender, EventArgs e)
        {
            // Unlike OK and Cancel, this leaves the form visible.
            Maincontroller.Daten.Einstich = ValraTec.Util.Einstich.neueLinie;
        }

        public void SpracheUmschalten()
        {
            // Runs from the constructor after InitializeComponent, since the labels must already
            // exist.
            Maincontroller.Daten.Uebersetzung.UebersetzeObjekt("FRM_Einstich_", LBL_Kopf, "", new string[0]);
            Maincontroller.Daten.Uebersetzung.UebersetzeObjekt("FRM_Einstich_", LBL_LinieAuswaehlen, "", new string[0]);
            Maincontroller.Daten.Uebersetzung.UebersetzeObjekt("FRM_Einstich_", LBL_PunktMessen, "", new string[0]);  
        }
    }
}
