using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace Pilot.Tests
{
    /// <summary>
    /// A new install: the pilot starts on a data folder made from the shipped template. Its start runs
    /// once a domain, so it runs in a domain of its own; the working folder is the process's, so it runs
    /// in turn with the "Pilot" collection and gives its folder back.
    /// </summary>
    [Collection("Pilot")]
    public class TemplateTests
    {
        private static readonly BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        [Fact]
        public void A_new_install_opens_a_new_machine_from_the_start_screen()
        {
            string cwd = Environment.CurrentDirectory;
            AppDomain domain = AppDomain.CreateDomain("template", null, AppDomain.CurrentDomain.SetupInformation);
            try { domain.DoCallBack(StartFromTemplate); }
            finally { AppDomain.Unload(domain); Environment.CurrentDirectory = cwd; }
        }

        private static void StartFromTemplate()
        {
            string tpl = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../..",
                "019_garviLor", "InstallDateien", "obmeno-pilot-data"));
            string dir = Path.Combine(Path.GetTempPath(), "pilot_new_" + Path.GetRandomFileName());
            Util.DirectoryUtil.DirectoryCopy(tpl, Path.Combine(dir, "C:\\obmeno-pilot-data"), true);   // as InitDirFilesAfterInstall
            Util.DirectoryUtil.DirectoryCopy(Path.Combine(tpl, "current"), Path.Combine(dir, "current"), true);   // the README's link
            Environment.CurrentDirectory = dir;
            zendeNia.Global.Cl_Global.InitApplicationUserConfig();   // as Program.Main
            zendeNia.Global.Cl_Global.InitApplication(true);

            using (var frm = new garviLor.FRM_First())
            {
                frm.GetType().GetMethod("BUT_Maschine_Click", Any).Invoke(frm, new[] { frm.GetType().GetField("BUT_Maschine", Any).GetValue(frm), EventArgs.Empty });
                frm.GetType().GetMethod("ListBox_New_Click", Any).Invoke(frm, new object[] { null, EventArgs.Empty });   // "New"
                Assert.NotNull(frm.GetType().GetField("frmConf", Any).GetValue(frm));
            }
        }
    }
}
