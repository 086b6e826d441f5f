/*
 * A Windows Forms dialog that either grants the Administrator role when the typed password matches
 * the admin password in the user configuration, or lets the user switch between Expert and Novice
 * without a password. The role-switch controls are hidden or raised over the login controls by the
 * constructor flag. The radio buttons only stage a role in a field, and the OK button commits it.
 * Each button reports its outcome to the caller through DialogResult.
 */
using System;
using System.Windows.Forms;
using zendeNia.Global;

namespace zendeNia.Login
{
    public partial class FormLogin : Form
    {
        /// <summary>
        /// Staged role that is committed only by the role-change OK button; since it starts as
        /// Expert, pressing OK without touching the radio buttons selects Expert.
        /// </summary>
        eUserRole m_tempUserRole = eUserRole.Expert;

        #region constructor

        public FormLogin()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// With start true only the password login stays visible; with false the role-switch
        /// controls are stacked on top of it.
        /// </summary>
        public FormLogin(bool start)
            : this()
        {
            // acc. to rel 4.9 the user can switch between Novice and Expert without Password
            if (start)
            {
                this.panel1.Hide();
                this.RB_Einsteiger.Hide();
                this.RB_Expert.Hide();
                this.LBL_SetUserRole.Hide();
                this.BUT_ChangeOk.Hide();
                this.BUT_ChangeCancel.Hide();
            }
            else
            {
                this.panel1.BringToFront();
                this.RB_Einsteiger.BringToFront();
                this.RB_Expert.BringToFront();
                this.LBL_SetUserRole.BringToFront();
                this.BUT_ChangeOk.BringToFront();
                this.BUT_ChangeCancel.BringToFront();
            }
        }

        #endregion constructor

        #region private methods

        private void BUT_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void BUT_Login_Click(object sender, EventArgs e)
        {
            // A wrong password leaves the role unchanged and the dialog open, showing the error
            // text instead.
            if (this.TXTBOX_Password.Text.Equals(Cl_Global.All_Objekte_UserConfig.MiscEntries.GetValue(eMisc.AdminPassword)))
            {
                this.DialogResult = DialogResult.OK;

                Global.Cl_Global.User.UserRole = eUserRole.Administrator;
            }
            else
            {
               this.LBL_Info.Text = "falsches Passwort!";
            }
        }

        private void RB_Expert_CheckedChanged(object sender, EventArgs e)
        {
            if((sender as RadioButton).Checked)
            {
                this.m_tempUserRole = eUserRole.Expert;
            }
        }

        private void RB_Einsteiger_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked)
            {
                this.m_tempUserRole = eUserRole.Novice;
            }
        }

        private void BUT_ChangeCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void BUT_ChangeOk_Click(object sender, EventArgs e)
        {
            Global.Cl_Global.User.UserRole = this.m_tempUserRole;
            // Any role other than Novice turns installation mode off, while choosing Novice leaves
            // it unchanged.
            if(this.m_tempUserRole != eUserRole.Novice) Cl_Global.InstallationMode = false;
            this.DialogResult = DialogResult.OK;
        }

        private void t_KeyDown(object sender, KeyEventArgs e)
        {
            // After a failed attempt, the next key clears both the message and the rejected
            // password.
            if (this.LBL_Info.Text == "falsches Passwort!")
            {
                this.LBL_Info.Text = string.Empty;
                this.TXTBOX_Password.Text = string.Empty;
            }
            // Key value 13 is Enter, so pressing it submits the same way as the login button.
            if (e.KeyValue == 13)
            {
                this.BUT_Login_Click(sender, e);
            }
        }
        #endregion private methods
        private void TXTBOX_Password_Click(object sender, EventArgs e)
        {
            // Enum.Parse throws if the language setting is not an enum member name, and the
            // dictionary lookup throws if that language has no entry.
            string landkennung = Cl_Global.languagesDict[(aldenor.Language.eAldenorLanguage)Enum.Parse(typeof(aldenor.Language.eAldenorLanguage), (Cl_Global.LanguageSetting.ActualLanguage))];
            OBMENOTastatur.TastaturAlpha.Eingabe(this.TXTBOX_Password, true, landkennung);
        }

    }
}
