/*
 * A user settings panel shows rows of buttons, each beside a label that holds the current value,
 * and lets the user change the language, the fake GNSS flag, the access rights and the displayed
 * items. For language and fake GNSS, a click hides the rows and fills the inherited LISTBOX_Edit
 * with choices. It also hooks a one-shot handler to the list's confirm and cancel delegates; that
 * handler writes the choice into Cl_Global, unhooks itself, hides the list and restores the rows.
 * For access rights and displayed items, a new child control is added on top and is removed again
 * by its DialogClose handler. Resizing rescales the child controls and fonts relative to the size
 * recorded at the last rescale.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using aldenor.Language;
using aldenor.Tools;
using zendeNia.Global;
using jaltaVan;

using DalteDex;
using OBMENOMessageBoxen;

namespace garviLor.Forms_Configuration
{
    public partial class Cl_Panel_Config_User : Cl_Panel_Config_List
    {
        /// <summary>
        /// Panel size at the last rescale; SizeChanged divides the new size by it to get the
        /// factors and then stores the new size, so each resize scales relative to the previous
        /// one.
        /// </summary>
        private Size m_currSize;
        /// <summary>
        /// Holds the child control opened most recently by the access-rights or displayed-items
        /// button.
        /// </summary>
        private Control m_activeControl = null;
        
        private CL_Button_Simple BUT_Language;
        private Label LBL_Language;
        private CL_Button_Simple BUT_Zugriffsrechte;
        private Label LBL_Zugriffsrechte;
        private CL_Button_Simple BUT_Einheiten;
        private CL_Button_Simple BUT_Angezeigte_Elemente;
        private CL_Button_Simple BUT_Bildschirmanzeige;
        private Label LBL_Einheiten;
        private Label LBL_Angezeigte_Elemente;
        private Label LBL_Bildschirmanzeige;
        private CL_Button_Simple BUT_Fake_Gnss;
        private Label LBL_Fake_Gnss;
        private CL_Button_Simple BUT_Replay;

        /// <summary>
        /// Auto-scaling is switched off on the panel, the list and the form so that only the
        /// SizeChanged handler rescales. The size is recorded before docking, so the designer size
        /// is the base for the first rescale.
        /// </summary>
        public Cl_Panel_Config_User(TFRM_BandeU_Buttons tfrm)
        {
            InitializeComponent();
            BUT_Replay.Visible = false;

            m_TFRM = tfrm;

            AutoScaleMode = AutoScaleMode.None;
            LISTBOX_Edit.AutoScaleMode = AutoScaleMode.None;
            m_TFRM.AutoScaleMode = AutoScaleMode.None;

            m_currSize = Size;

            Dock = DockStyle.Fill;

            // Translate sets the language button text, and UpdateLabel fills the value labels
            // before the panel is first shown.
            Translate();

            UpdateLabel();
        }

        private void Cl_Panel_ConfigUser_SizeChanged(object sender, EventArgs e)
        {
           // A zero width or height is skipped, because storing it in m_currSize would make the
           // next ratios divide by zero.
           if (Cl_Global.DevMode) return;
            if (Width == 0 || Height == 0) return;

            var oldSize = Font;
            var newSize = SizeF.Empty;
            // Example: growing from 584x639 to 876x639 gives factors (1.5, 1.0).
            newSize = new SizeF(((float)Width / (float)m_currSize.Width), ((float)Height / (float)m_currSize.Height));
            // Fonts follow the smaller factor so text fits in both directions; with (1.5, 1.0) a
            // 14.25 pt font stays 14.25 pt.
            var panelFont = new Font(Font.Name, (Font.Size * (newSize.Width < newSize.Height ? newSize.Width : newSize.Height)));

            foreach (Control control in Controls)
            {
                // The child's new font is computed from its current font before Scale runs and is
                // assigned after it, so the font always ends up at the smaller factor.
                oldSize = new Font(control.Font.Name, (control.Font.Size * (newSize.Width < newSize.Height ? newSize.Width : newSize.Height)));
                control.Scale(newSize);
                control.Font = oldSize;
            }
            Font = panelFont;

            // Becomes the base for the next resize.
            m_currSize = Size;
        }

        private void Cl_Panel_Config_User_Load(object sender, EventArgs e)
        {
            // Nothing is wired while the rows are visible; the list and the child controls wire
            // themselves when opened.
            m_IPrevControl.Unwire();

            SetButtonTexts();

            // Re-runs SetButtonTexts whenever the global language changes, for example after the
            // language list is confirmed.
            Cl_Global.SetLanguageDelegate += SetButtonTexts;

            // These overrides take effect at load, after the designer settings were applied.
            BUT_Angezeigte_Elemente.Enabled = false;
            BUT_Zugriffsrechte.Enabled = false;
        }

        private void Translate()
        {
            // SetButtonTexts at load later overwrites this text with a translation that has a
            // fallback.
            BUT_Language.Text = Cl_Global.m_clResources.GetResourceTranslation("Panel_Config_User_BUT_Language");
        }

        /// <summary>
        /// Toggles every label and button pair except BUT_Replay, which stays hidden from the
        /// constructor on.
        /// </summary>
        private void SetLabelButtons_Visible(Boolean bVisible)
        {
            LBL_Language.Visible = bVisible;
            BUT_Language.Visible = bVisible;
            LBL_Zugriffsrechte.Visible = bVisible;
            BUT_Zugriffsrechte.Visible = bVisible;
            LBL_Einheiten.Visible = bVisible;
            BUT_Einheiten.Visible = bVisible;
            LBL_Angezeigte_Elemente.Visible = bVisible;
            BUT_Angezeigte_Elemente.Visible = bVisible;
            LBL_Bildschirmanzeige.Visible = bVisible;
            BUT_Bildschirmanzeige.Visible = bVisible;
            LBL_Fake_Gnss.Visible = bVisible;
            BUT_Fake_Gnss.Visible = bVisible;
        }

        private void ClearLabel()
        {
            LBL_Language.Text = string.Empty;
            LBL_Fake_Gnss.Text = string.Empty;
        }

        private void UpdateLabel()
        {
            ClearLabel();

            // The key is built from the enum name; for example, with language DE the key ends in
            // "_DE".
            var resource_name = "Panel_Config_User_LBL_Language_" + Cl_Global.Language.ToString();
            LBL_Language.Text = Cl_Global.m_clResources.GetResourceTranslation(resource_name);

            // The literals "Ja" and "Nein" must match those used in the fake GNSS list, since its
            // handler compares strings.
            LBL_Fake_Gnss.Text = Cl_Global.FakeGnss ? "Ja" : "Nein";
        }

        private void BUT_Language_Click(object sender, EventArgs e)
        {
            m_Liste.Clear();

            SetLabelButtons_Visible(false);
            m_TFRM.OkButton.Visible = true;
            LISTBOX_Edit.But_Neu_Visible = false;

            // The names are added in the order DE, EN, PL, RU, TH;
            // LISTBOX_Edit_AfterSelect_Language maps the selected index back through an array in
            // the same order, so both lists must change together.
            m_Liste.Add(Cl_Global.m_clResources.GetResourceTranslation("Panel_Config_User_LBL_Language_" + eAldenorLanguage.DE.ToString()));
            m_Liste.Add(Cl_Global.m_clResources.GetResourceTranslation("Panel_Config_User_LBL_Language_" + eAldenorLanguage.EN.ToString()));
            m_Liste.Add(Cl_Global.m_clResources.GetResourceTranslation("Panel_Config_User_LBL_Language_" + eAldenorLanguage.PL.ToString()));
            m_Liste.Add(Cl_Global.m_clResources.GetResourceTranslation("Panel_Config_User_LBL_Language_" + eAldenorLanguage.RU.ToString()));
            m_Liste.Add(Cl_Global.m_clResources.GetResourceTranslation("Panel_Config_User_LBL_Language_" + eAldenorLanguage.TH.ToString()));

            // The current language's name is passed as the preselected entry.
            String selected = Cl_Global.m_clResources.GetResourceTranslation("Panel_Config_User_LBL_Language_" + Cl_Global.Language.ToString());
            LISTBOX_Edit.SetItems(m_Liste, selected);
            m_IPrevControl.Wire_Next(LISTBOX_Edit);
            // The same handler runs on both confirm and cancel; it tells them apart only by the
            // selected index.
            LISTBOX_Edit.PerformNextDelegate += LISTBOX_Edit_AfterSelect_Language;
            LISTBOX_Edit.PerformNextDelegateCancel += LISTBOX_Edit_AfterSelect_Language;
            LISTBOX_Edit.DetailsButton.Visible = false;
            LISTBOX_Edit.DelButton.Visible = false;

            LISTBOX_Edit.Visible = true;
          
        }

        /// <summary>
        /// With index -1 the language is left unchanged; otherwise, for example, index 2 selects PL
        /// and ResetLanguage is called. The handler then detaches itself from both delegates so
        /// that a later use of the list, such as the fake GNSS choice, does not trigger it as well.
        /// </summary>
        private void LISTBOX_Edit_AfterSelect_Language()
        {
            if (LISTBOX_Edit.SelectedIndex != -1)
            {
                var languages = new[] { eAldenorLanguage.DE, eAldenorLanguage.EN, eAldenorLanguage.PL, eAldenorLanguage.RU, eAldenorLanguage.TH };
                Cl_Global.Language = languages[LISTBOX_Edit.SelectedIndex];
                Cl_Global.ResetLanguage();
            }

            LISTBOX_Edit.PerformNextDelegate -= LISTBOX_Edit_AfterSelect_Language;
            LISTBOX_Edit.PerformNextDelegateCancel -= LISTBOX_Edit_AfterSelect_Language;
            LISTBOX_Edit.Visible = false;
            m_IPrevControl.Unwire();
            SetLabelButtons_Visible(true);
            UpdateLabel();
        }

        /// <summary>
        /// Each click creates a new control, wires it as the next control, adds it to this panel
        /// and brings it in front of the rows; ctrl_DialogClose_Zugriffsrechte removes it again.
        /// </summary>
        private void BUT_Zugriffsrechte_Click(object sender, EventArgs e)
        {
            var cl = new Cl_Access_Rights_config(m_TFRM);
            m_activeControl = cl;
            m_IPrevControl.Wire_Next(cl);
            cl.DialogClose += ctrl_DialogClose_Zugriffsrechte;
            this.Controls.Add(cl);
            cl.BringToFront();
        }

        private void BUT_Einheiten_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Same flow as the access-rights button, but with Cl_ItemsShown_Config and its own close
        /// handler.
        /// </summary>
        private void BUT_Angezeigte_Elemente_Click(object sender, EventArgs e)
        {
            var cl = new Cl_ItemsShown_Config(m_TFRM);
            m_activeControl = cl;
            m_IPrevControl.Wire_Next(cl);
            cl.DialogClose += ctrl_DialogClose_AngezeigteElemente;
            this.Controls.Add(cl);
            cl.BringToFront();
        }

        /// <summary>
        /// Shows only a modal OK message box and changes no setting.
        /// </summary>
        private void BUT_Bildschirmanzeige_Click(object sender, EventArgs e)
        {
            using (ObmenoMessageBox mb = new ObmenoMessageBox(MsgTitle.Exclamation, ButLayout.OK, "\r\nFunktion noch nicht verfügbar!", new Point(0, 0), new Size(720, 560)))
            {
                if (mb.ShowDialog() == DialogResult.OK)
                {
                    mb.Dispose();
                }
            }
        }

        #region Sub- Controls
        /// <summary>
        /// Detaches itself from the closing control, removes that control from the panel and
        /// refreshes the value labels.
        /// </summary>
        void ctrl_DialogClose_Zugriffsrechte(object sender, EventArgs e)
        {
            var ctrl = sender as Cl_Access_Rights_config;

            ctrl.DialogClose -= ctrl_DialogClose_Zugriffsrechte;

            this.Controls.Remove(ctrl);
            ctrl = null;
            UpdateLabel();
        }

        void ctrl_DialogClose_AngezeigteElemente(object sender, EventArgs e)
        {
            var ctrl = sender as Cl_ItemsShown_Config;

            ctrl.DialogClose -= ctrl_DialogClose_AngezeigteElemente;

            this.Controls.Remove(ctrl);
            ctrl = null;
            UpdateLabel();
        }
        #endregion

        /// <summary>
        /// Offers "Ja" and "Nein" with the current flag preselected; unlike the language list, the
        /// details and delete buttons are not hidden here.
        /// </summary>
        private void BUT_Fake_Gnss_Click(object sender, EventArgs e)
        {
            m_Liste.Clear();

            SetLabelButtons_Visible(false);
            m_TFRM.OkButton.Visible = true;
            LISTBOX_Edit.But_Neu_Visible = false;

            m_Liste.Add("Ja");
            m_Liste.Add("Nein");

            var selected = Cl_Global.FakeGnss ? "Ja" : "Nein";
            LISTBOX_Edit.SetItems(m_Liste, selected);
            LISTBOX_Edit.PerformNextDelegate += LISTBOX_Edit_AfterSelect_FakeGnss;
            LISTBOX_Edit.PerformNextDelegateCancel += LISTBOX_Edit_AfterSelect_FakeGnss;
            m_IPrevControl.Wire_Next(LISTBOX_Edit);
            LISTBOX_Edit.Visible = true;
        }

        /// <summary>
        /// With index -1 the flag is left unchanged; otherwise only the exact string "Ja" sets it
        /// true. The handler then detaches from both delegates and restores the rows.
        /// </summary>
        private void LISTBOX_Edit_AfterSelect_FakeGnss()
        {
            if(LISTBOX_Edit.SelectedIndex != -1)
            {
                Cl_Global.FakeGnss = LISTBOX_Edit.SelectedString == "Ja" ? true : false;
            }

            LISTBOX_Edit.PerformNextDelegate -= LISTBOX_Edit_AfterSelect_FakeGnss;
            LISTBOX_Edit.PerformNextDelegateCancel -= LISTBOX_Edit_AfterSelect_FakeGnss;
            LISTBOX_Edit.Visible = false;
            m_IPrevControl.Unwire();
            SetLabelButtons_Visible(true);
            UpdateLabel();
        }

        /// <summary>
        /// Each text is looked up by key with a German fallback and passed through DefLinesCrLf
        /// before assignment. Called at load and on every language change.
        /// </summary>
        private void SetButtonTexts()
        {
            var strZugriffsrechte = Cl_Global.m_clResources.Translate("Panel_Config_User_BUT_Zugriffsrechte", "Zugriffsrechte");
            strZugriffsrechte = CL_aldenorString.DefLinesCrLf(strZugriffsrechte);
            BUT_Zugriffsrechte.Text = strZugriffsrechte;

            var strEinheiten = Cl_Global.m_clResources.Translate("Panel_Config_User_BUT_Einheiten", "Einheiten");
            strEinheiten = CL_aldenorString.DefLinesCrLf(strEinheiten);
            BUT_Einheiten.Text = strEinheiten;

            var strBildschirmanzeige = Cl_Global.m_clResources.Translate("Panel_Config_User_BUT_Bildschirmanzeige", "Bildschirmanzeige");
            strBildschirmanzeige = CL_aldenorString.DefLinesCrLf(strBildschirmanzeige);
            BUT_Bildschirmanzeige.Text = strBildschirmanzeige;

            var strAngezeigteElemente = Cl_Global.m_clResources.Translate("Panel_Config_User_BUT_AngezeigteElemente", "Angezeigte Elemente");
            strAngezeigteElemente = CL_aldenorString.DefLinesCrLf(strAngezeigteElemente);
            BUT_Angezeigte_Elemente.Text = strAngezeigteElemente;

            var strLanguage = Cl_Global.m_clResources.Translate("Panel_Config_User_BUT_Language", "Sprache");
            strLanguage = CL_aldenorString.DefLinesCrLf(strLanguage);
            BUT_Language.Text = strLanguage;
        }

        private void BUT_Replay_Click(object sender, EventArgs e)
        {
            // The file dialog opens at the stored navigation path.
            using (var tfExplorerTransfer = new Transfer("Ok", DriveType.Expedition, "", Cl_Global.NavigationPath))
            {
                if(tfExplorerTransfer.ShowDialog() == DialogResult.OK)
                {
                    string str = tfExplorerTransfer.FileComplete;
                    string strFile = tfExplorerTransfer.FileName;
                    string strPath = tfExplorerTransfer.FilePath;

                    // The chosen folder is stored before any check, so the next dialog opens there
                    // even if the file is rejected.
                    Cl_Global.NavigationPath = strPath;

                    // An empty full file name shows a warning and ends the handler.
                    if (string.IsNullOrEmpty(str))
                    {
                        using (ObmenoMessageBox mb = new ObmenoMessageBox(MsgTitle.Warning, ButLayout.OK, "\r\nDateiname ist leer", new Point(0, 0), new Size(720, 560)))
                        {
                            if (mb.ShowDialog() == DialogResult.OK)
                            {
                                mb.Dispose();
                            }

                            return;
                        }
                    }

                    try
                    {                        
                        // The whole file is read only to test that it can be read; an IOException
                        // shows a warning with the system message and ends the handler.
                        var check = System.IO.File.ReadAllText(str);
                    }
                    catch (System.IO.IOException ex)
                    {
                        using (ObmenoMessageBox mb = new ObmenoMessageBox(MsgTitle.Warning, ButLayout.OK, "\r\nKann Datei nicht lesen!" + "\r\nSystemmeldung: " + ex.Message, new Point(0, 0), new Size(720, 560)))
                        {
                            if (mb.ShowDialog() == DialogResult.OK)
                            {
                                mb.Dispose();
                            }

                            return;
                        }
                    }
                }
            }
        }
    }
}
