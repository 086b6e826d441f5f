using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Pilot.Tests
{
    /// <summary>
    /// The program's global state (Cl_Global) is set up once a process, as Program.Main does, in a
    /// working folder holding the data tree it reads: sites A and B with design D each.
    /// </summary>
    public class PilotFixture
    {
        public PilotFixture()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pilot_" + Path.GetRandomFileName());
            foreach (string site in new[] { "A", "B" })
                Directory.CreateDirectory(Path.Combine(dir, "current", "Baustelle", site, "Gewerk", "D"));
            string navi = Path.Combine(dir, "C:\\obmeno-pilot-data", "OBMENO-Navi");
            Directory.CreateDirectory(navi);
            File.WriteAllText(Path.Combine(navi, "UserConfig.xml"),
                "<CL_UserConfig><Baustelle><Name>A</Name></Baustelle><Gewerk><Name>D</Name></Gewerk></CL_UserConfig>");
            Environment.CurrentDirectory = dir;
            zendeNia.Global.Cl_Global.InitApplicationUserConfig();
            zendeNia.Global.Cl_Global.InitApplication(true);
        }
    }

    [CollectionDefinition("Pilot")]
    public class PilotCollection : ICollectionFixture<PilotFixture> { }

    /// <summary>Answers the next dialog of type T as a user would, once it is open (on the next idle after it shows).</summary>
    internal static class NextDialog
    {
        public static void Answer<T>(Action<T> answer) where T : Form
        {
            EventHandler pick = null;
            pick = delegate
            {
                T dlg = Application.OpenForms.OfType<T>().FirstOrDefault();
                if (dlg == null) return;
                Application.Idle -= pick;
                answer(dlg);
            };
            Application.Idle += pick;
        }
    }
}
