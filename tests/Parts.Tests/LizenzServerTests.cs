using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using aldenor.Language;
using obmeno.LizenzServer.Model;
using Xunit;

namespace Parts.Tests
{
    /// <summary>Points the licence model at the refusing licence-server stand-in (once, before the model is first used).</summary>
    internal static class LizenzStandIn
    {
        private static readonly LizenzServerStandIn server = Start();

        /// <summary>
        /// Runs as the static field's initializer, so the environment variable is set as soon as
        /// the field exists.
        /// </summary>
        private static LizenzServerStandIn Start()
        {
            LizenzServerStandIn s = new LizenzServerStandIn();
            Environment.SetEnvironmentVariable("OBMENO_LIZENZSERVER", s.Url);
            return s;
        }

        /// <summary>Fresh model state in an empty working folder (the model's licence paths are relative there).</summary>
        public static string FreshFolder()
        {
            // Reading the field forces the initializer to run here. The class has no static
            // constructor, so the runtime could otherwise delay it until after the model has read
            // the variable. It also keeps the server object reachable.
            GC.KeepAlive(server);
            // Clears the licence the singleton has cached, so each test is checked against its own
            // folder.
            typeof(LizenzServer_Model).GetField("m_clLicenseXML", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(LizenzServer_Model.Instance, null);
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "lizenz_" + Path.GetRandomFileName())).FullName;
            // This is a process-wide change, one reason the assembly runs its tests one at a time.
            Directory.SetCurrentDirectory(dir);
            return dir;
        }
    }

    public class LizenzServerTests
    {
        [Fact]
        public void Check_WithNoLicenceFile_IsRefused()
        {
            LizenzStandIn.FreshFolder();
            // as 019 checks the soil-zone assistant (no dialog host)
            Assert.False(LizenzServer_Model.Instance.Check_Lizenz(eProgram.HOBA, new Version(1, 0, 0, 0), eAldenorLanguage.eGerman, eParentAssembly.NONE));
        }

        [Fact]
        public void Check_WithExpiredDemo_IsRefused()
        {
            LizenzStandIn.FreshFolder();
            // The demo period began 30 days ago and ended 6 days ago, so it is over today.
            List<LicenseLizenz> demo = new List<LicenseLizenz> { new LicenseLizenz { ProduktID = (int)eProgram.HOBA, Vertragsmodell = eLizenz.Demo, LizenzVon = DateTime.Now.AddDays(-30), LizenzBis = DateTime.Now.AddDays(-6) } };
            using (FileStream fs = File.Create("C:\\Users\\Public\\prstm32.acme"))
                new XmlSerializer(typeof(List<LicenseLizenz>)).Serialize(fs, demo);

            Assert.False(LizenzServer_Model.Instance.Check_Lizenz(eProgram.HOBA, new Version(1, 0, 0, 0), eAldenorLanguage.eGerman, eParentAssembly.NONE));
        }
    }
}
