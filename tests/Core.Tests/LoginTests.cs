/*
 * Works the login dialog through its controls. A password that matches the admin password in the
 * user config raises the role to Administrator. The role switch sets Novice or Expert and decides
 * whether installation mode stays on. Login queues one step and then shows the dialog modally, so
 * the step acts on that dialog and ShowDialog returns its result. The user and the config are
 * globals shared between tests, so several tests reload or reset them.
 */
using System.Windows.Forms;
using zendeNia;
using zendeNia.Global;
using zendeNia.Login;
using Xunit;

namespace Core.Tests
{
    public class LoginTests
    {
        private static DialogResult Login(string password)
        {
            Ui.Schritte.Enqueue(f =>
            {
                Ui.Find<TextBox>(f, "TXTBOX_Password").Text = password;
                Ui.Click(f, "BUT_Login");
                // If DialogResult is still None after the click, the dialog stayed open because
                // the password was refused. The info text is recorded and Cancel pressed, so
                // ShowDialog returns Cancel instead of waiting for input.
                if (f.DialogResult == DialogResult.None) { Ui.Dialoge.Add(Ui.Find<Label>(f, "LBL_Info").Text); Ui.Click(f, "BUT_Cancel"); }
            });
            using (var login = new FormLogin(true)) return login.ShowDialog();
        }

        [Fact]
        public void Password_MakesTheUserAdministrator_AWrongOneDoesNot()
        {
            Ui.Scratch();
            Pilot.Start();
            // Starts at Novice, so an Administrator value here can only come from the delegate.
            eUserRole reported = eUserRole.Novice;
            // Expert before the attempts, so the test can see that the wrong password leaves the
            // role unchanged.
            Cl_Global.User.UserRole = eUserRole.Expert;
            Cl_Global.User.UserRoleChangedDelegate = r => reported = r;

            Assert.Equal(DialogResult.Cancel, Login("geheim"));
            Assert.Contains("falsches Passwort!", Ui.Dialoge);
            Assert.Equal(eUserRole.Expert, Cl_Global.User.UserRole);

            Assert.Equal(DialogResult.OK, Login("obmeno"));
            Assert.Equal(eUserRole.Administrator, Cl_Global.User.UserRole);
            Assert.Equal(eUserRole.Administrator, reported);
            // Cleared so later tests that change the role do not write into this test's local.
            Cl_Global.User.UserRoleChangedDelegate = null;
        }

        [Fact]
        public void Password_IsTheOneTheUserConfigFileHolds()
        {
            Ui.Scratch();
            Pilot.Start();
            Cl_Global.InitApplicationUserConfig(); // first start: the default password written to allObjektUserConf.xml
            Cl_Global.All_Objekte_UserConfig.MiscEntries.SetValue(eMisc.AdminPassword, "baustelle7");
            Cl_Global.All_Objekte_UserConfig.SerializeXML(); // the site changes it there
            Cl_Global.InitApplicationUserConfig(); // next start reads it
            try
            {
                Cl_Global.User.UserRole = eUserRole.Expert;
                // The password that is the default elsewhere is refused once the file holds
                // another one.
                Assert.Equal(DialogResult.Cancel, Login("obmeno"));
                Assert.Equal(eUserRole.Expert, Cl_Global.User.UserRole);
                Assert.Equal(DialogResult.OK, Login("baustelle7"));
                Assert.Equal(eUserRole.Administrator, Cl_Global.User.UserRole);
            }
            finally { Ui.Scratch(); Cl_Global.InitApplicationUserConfig(); } // a fresh folder has the default again
        }

        [Fact]
        public void RoleSwitch_ToExpertEndsInstallationMode_NoviceKeepsIt()
        {
            Ui.Scratch();
            Pilot.Start();
            foreach (var rb in new[] { "RB_Einsteiger", "RB_Expert" })
            {
                // Set before every round, so each radio button starts from installation mode on.
                Cl_Global.InstallationMode = true;
                Ui.Schritte.Enqueue(f => { Ui.Find<RadioButton>(f, rb).Checked = true; Ui.Click(f, "BUT_ChangeOk"); });
                using (var login = new FormLogin(false)) Assert.Equal(DialogResult.OK, login.ShowDialog());
                Assert.Equal(rb == "RB_Expert" ? eUserRole.Expert : eUserRole.Novice, Cl_Global.User.UserRole);
                // Trace: RB_Einsteiger gives Novice and leaves installation mode true. RB_Expert
                // gives Expert and turns it off.
                Assert.Equal(rb != "RB_Expert", Cl_Global.InstallationMode);
            }
        }

        [Fact]
        public void AccessRights_DefaultsComeFromTheUserConfigFile()
        {
            Ui.Scratch();
            Pilot.Start();
            Cl_Global.InitApplicationUserConfig(); // first start: defaults written to allObjektUserConf.xml
            Cl_Global.InitApplicationUserConfig(); // next start reads them
            // By default Automatik_Hydraulik is open to administrators only, while Einheiten is
            // also open to experts.
            AccessPerRole hydraulik = Cl_Global.All_Objekte_UserConfig.AccessRights.GetAccessRight(eCategory.Automatik_Hydraulik).AccPerRole;
            Assert.True(hydraulik.adminAccess);
            Assert.False(hydraulik.expertAccess);
            Assert.True(Cl_Global.All_Objekte_UserConfig.AccessRights.GetAccessRight(eCategory.Einheiten).AccPerRole.expertAccess);
        }
    }
}
