/*
 * Lets the user pick a DGM for the current Baugrube from two lists: DGMs stored in the drawing,
 * and .dg1 files in the EigeneDGM folder under GewerkVerzeichniss. On load, each candidate is kept
 * only if DGMgegenBoeschungPruefen can interpolate every BoeschungsKopf and ArbeitsraumLinie point
 * on it. Any earlier choice from gespeicherteBaugrube is then reselected. Picking an entry in one
 * list clears the other, checks the DGM again, enables OK and writes the choice back to
 * gespeicherteBaugrube. DGMName is shared state: it must be set before each check, which reads it
 * and replaces DGMausPlan with the DGM it loaded.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using OBMENO_Controls;
using aldenor.DGM;
using aldenor.DGM_VD;
using aldenor.GEO;
using aldenor.VDRAW;

using OBMENOMessageBoxen;

using System.Linq;

namespace ValraTec
{
    public partial class FRM_DGM : Form
    {
        #region Membervariablen
            /// <summary>
            /// Cursor offset inside the title label at mouse down; MouseMove subtracts it from the
            /// screen cursor so the grab point stays under the mouse.
            /// </summary>
            internal Point MausPosition;
            /// <summary>
            /// Maps each listed drawing DGM to whether its layer was already frozen before Load
            /// froze it; Add throws if a name comes twice.
            /// </summary>
            Dictionary<string, bool> DGMListe = new Dictionary<string, bool>();
        #endregion


        #region Eigenschaften
            /// <summary>Name des DGM, das angezeigt werden soll.</summary>
            public string DGMName { get; set; }

            /// <summary>
            /// Holds the DGM loaded by the most recent DGMgegenBoeschungPruefen call; Load reads
            /// its LayerDgm right after a successful check.
            /// </summary>
            public CL_aldenorDGM_VDRAW DGMausPlan { get; set; }
            /// <summary>
            /// Full paths of the .dg1 files that passed the check, not bare names.
            /// </summary>
            List<string> eigenDGMListe = new List<string>();
        #endregion

        internal bool FensterBewegen = false;
        /// <summary>
        /// Collapsed width is the designer width (401); expanded width is computed in Load from the
        /// widest list entry.
        /// </summary>
        int FensterBreiteCollapse = 0;
        int FensterBreiteExpand = 0;
        CL_aldenorDGM_App clDgmApp = new CL_aldenorDGM_App();
        /// <summary>
        /// True when the last accepted selection came from the own-DGM list.
        /// </summary>
        public bool eigenesDGM = false;
        public FRM_DGM()
        {
            InitializeComponent();
            // Captured right after InitializeComponent, before anything resizes the form.
            FensterBreiteCollapse = this.Width;
            SpracheUmschalten();
            // Point snap radius from the settings, used by every CL_aldenorDGM_VDRAW the checks
            // create from clDgmApp.
            clDgmApp.m_dPktFangRadius = Maincontroller.Daten.DGMPunktfang;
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
                // Example: grab at (20,10) in the label, cursor now at screen (520,310), so the
                // form moves to (500,300); the position is stored on every move.
                Location = new Point(MousePosition.X - MausPosition.X, MousePosition.Y - MausPosition.Y);
                Maincontroller.Daten.BildschirmPosition = Location;
            }
        }

        private void LBL_Kopf_MouseUp(object sender, MouseEventArgs e)
        {
            FensterBewegen = false;
        }
        private void FRM_DGM_Load(object sender, System.EventArgs e)
        {
            List<string> liste = CL_aldenorDGM_VDRAW.GetDgmsOfDrawing(Maincontroller.Daten.Plan);

            // Runs a full check per file and overwrites DGMName as it goes.
            eigenDGMListe = eigeneDGMlesen();

            List<string> ohnePfad = new List<string>();
            foreach (string datei in eigenDGMListe)
            {
                ohnePfad.Add(System.IO.Path.GetFileNameWithoutExtension(datei));
            }

            LST_DGM.Items.Clear();
            LST_EigeneDGM.Items.Clear();

            foreach (string s in liste)
            {
                DGMName = s;                
                // A drawing DGM with the same name as a valid own file is shown only in the own
                // list.
                if (ohnePfad.Contains(DGMName)) continue; // ist in den eigenen DGM

                if (DGMgegenBoeschungPruefen(false))
                {
                    LST_DGM.Items.Add(s);
                    DGMausPlan.Load_TotalgtcDgmByNameFromDrawing(s);
                    // Remembers whether the layer was frozen before it is frozen on the next line.
                    DGMListe.Add(DGMName, CL_aldenorVDRAW.LayerFrozen(DGMausPlan.LayerDgm, Maincontroller.Daten.Plan));
                    CL_aldenorVDRAW.LayerFreeze(DGMausPlan.LayerDgm, true, Maincontroller.Daten.Plan);
                }
            }
            
            if (eigenDGMListe.Count != 0)
            {
                foreach (string datei in eigenDGMListe)
                {
                    LST_EigeneDGM.Items.Add(System.IO.Path.GetFileNameWithoutExtension(datei));
                }
            }
            
            // Widest entry in pixels across both lists. Example: list at X 11, widest text 500, so
            // expanded width 561 > 401 and the toggle button is shown.
            int maxLength = 0;
            Graphics g;
            g = LST_DGM.CreateGraphics();
            for (int i = 0; i < LST_DGM.Items.Count; i++)
            {
                maxLength = Math.Max(Convert.ToInt32(g.MeasureString(LST_DGM.Items[i].ToString(), LST_DGM.Font).Width), maxLength);
                
            }
            g = LST_EigeneDGM.CreateGraphics();
            for (int i = 0; i < LST_EigeneDGM.Items.Count; i++)
            {
                maxLength = Math.Max(Convert.ToInt32(g.MeasureString(LST_EigeneDGM.Items[i].ToString(), LST_EigeneDGM.Font).Width), maxLength);
            }

            if (Maincontroller.Daten.gespeicherteBaugrube.DGM.HasValue)
            {
                // Restores the earlier choice only when DGM is set and true. FindString matches
                // the first entry starting with the text. SetSelected raises SelectedIndexChanged,
                // so the handler checks it again and enables OK.
                if (Maincontroller.Daten.gespeicherteBaugrube.DGM.Value)
                {
                    int i = -1;
                    if (Maincontroller.Daten.gespeicherteBaugrube.eigenesDGM)
                    {
                        i = LST_EigeneDGM.FindString(Maincontroller.Daten.gespeicherteBaugrube.WelchesDGM);
                        if (i != -1)
                        {
                            LST_EigeneDGM.SetSelected(i, true);
                        }
                    }
                    else
                    {
                        i = LST_DGM.FindString(Maincontroller.Daten.gespeicherteBaugrube.WelchesDGM);
                        if (i != -1)
                        {
                            LST_DGM.SetSelected(i, true);
                        }
                    }

                }
            

            }
            FensterBreiteExpand = LST_DGM.Location.X + maxLength + 50;
            BTN_CollapseExpand.Visible = FensterBreiteExpand > FensterBreiteCollapse;
        }
        
        private void LST_DGM_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing this list from the other handler sets -1 and lands here, so the two
            // handlers do not undo each other.
            if (LST_DGM.SelectedIndex == -1) return;


            string dgmNameVorher = DGMName;
            DGMName = LST_DGM.SelectedItem.ToString();

            Util.Logger("DGM Wechsel");
            Util.Logger(dgmNameVorher + " -> " + DGMName);

            LST_EigeneDGM.SelectedIndex = -1;

            // On failure DGMName goes back to the previous name, but the rejected entry stays
            // selected and OK keeps its state.
            if (!DGMgegenBoeschungPruefen(false))
            {
                Util.Logger(DGMName + " fehler");
                DGMName = dgmNameVorher;
                return;
            }

            BTN_DGM_OK.Enabled = true;

            // Persists the choice so Load can reselect it next time.
            Maincontroller.Daten.gespeicherteBaugrube.DGM = true;
            Maincontroller.Daten.gespeicherteBaugrube.eigenesDGM = false;
            Maincontroller.Daten.gespeicherteBaugrube.WelchesDGM = DGMName;

            eigenesDGM = false;
        }
        private void LST_EigeneDGM_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Mirrors the drawing-list handler, but validates by loading the .dg1 file.
            if (LST_EigeneDGM.SelectedIndex == -1) return;

            string dgmNameVorher = DGMName;
            DGMName = LST_EigeneDGM.SelectedItem.ToString();
            LST_DGM.SelectedIndex = -1;

            if (!DGMgegenBoeschungPruefen(true))
            {
                DGMName = dgmNameVorher;
                return;
            }

            BTN_DGM_OK.Enabled = true;
            Maincontroller.Daten.gespeicherteBaugrube.DGM = true;
            Maincontroller.Daten.gespeicherteBaugrube.eigenesDGM = true;
            Maincontroller.Daten.gespeicherteBaugrube.WelchesDGM = DGMName;

            eigenesDGM = true;
        }

        private bool DGMgegenBoeschungPruefen(bool eigenesDGM)
        {
            // A fresh instance for each check, so no DGM from an earlier check carries over.
            DGMausPlan = new CL_aldenorDGM_VDRAW(clDgmApp, Maincontroller.Daten.Plan);

            // Any name starting with ValraTec is rejected before anything is loaded.
            if (DGMName.StartsWith("ValraTec")) // auch ValraTec_1 o.ä.
            {
                return false;
            }

            if (eigenesDGM)
            {
                // Path is GewerkVerzeichniss\EigeneDGM\<DGMName>.dg1.
                DGMausPlan.LoadKomplett(System.IO.Path.Combine(Maincontroller.Daten.GewerkVerzeichniss, "EigeneDGM", DGMName + ".dg1"), false);
            }
            else
            {
                DGMausPlan.Load_TotalgtcDgmByNameFromDrawing(DGMName);
            }

            int tri = -1;
            // Alle Punkte liegen im DGM?
            if (Maincontroller.Daten.BoeschungsKopf == null) return false;

            foreach (Point3D punkt in Maincontroller.Daten.BoeschungsKopf)
            {
                tri = -1;
                try
                {
                    // The first point that cannot be interpolated, or that throws, rejects the
                    // whole DGM; tri is reset to -1 for each point.
                    if (!DGMausPlan.InterpolPktHoehe(punkt, ref tri)) return false;
                } 
                catch 
                {
                    return false;
                }
            }

            foreach (Point3D linienPunkt in Maincontroller.Daten.ArbeitsraumLinie)
            {
                // Unlike the loop above, each line point is wrapped in a new Point3D before
                // interpolation.
                Point3D kopie = new Point3D(linienPunkt);
                tri = -1;
                try
                {
                    if (!DGMausPlan.InterpolPktHoehe(kopie, ref tri)) return false;
                }
                catch
                {
                    return false;
                }
            }
            return true;
        }

        private List<string> eigeneDGMlesen()
        {
            List<string> liste = new List<string>();

            // A missing folder or no .dg1 files gives an empty list.
            if (System.IO.Directory.Exists(System.IO.Path.Combine(Maincontroller.Daten.GewerkVerzeichniss, "EigeneDGM")))
            {
                string[] myFiles = System.IO.Directory.GetFiles(System.IO.Path.Combine(Maincontroller.Daten.GewerkVerzeichniss, "EigeneDGM"), "*.dg1");
                if (myFiles.Count() > 0)
                {
                    foreach (string datei in myFiles)
                    {
                        DGMName = System.IO.Path.GetFileNameWithoutExtension(datei);
                        if (DGMgegenBoeschungPruefen(true))
                        {
                            liste.Add(datei);
                        }
                    }
                }
            }
            return liste;
        }

        private void BTN_CollapseExpand_Click(object sender, EventArgs e)
        {
            // The toggle button's Active state picks between the two stored widths.
            this.Width = BTN_CollapseExpand.Active ? FensterBreiteExpand : FensterBreiteCollapse;
        }

        private void PIC_Kugel_Click(object sender, EventArgs e)
        {
            // Gives the same result as the Cancel button.
            DialogResult = DialogResult.Cancel;
        }

        public void SpracheUmschalten()
        {
            // Only these four labels are translated, each with the key prefix FRM_DGM_.
            Maincontroller.Daten.Uebersetzung.UebersetzeObjekt("FRM_DGM_", LBL_Kopf, "");
            Maincontroller.Daten.Uebersetzung.UebersetzeObjekt("FRM_DGM_", LBL_DGM_Hinweis, "");
            Maincontroller.Daten.Uebersetzung.UebersetzeObjekt("FRM_DGM_", LBL_DGM, "");
            Maincontroller.Daten.Uebersetzung.UebersetzeObjekt("FRM_DGM_", LBL_EigeneDGM, "");
        }
    }
}
