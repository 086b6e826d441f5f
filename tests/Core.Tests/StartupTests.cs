using System.IO;
using GalvoNix;
using zendeNia;
using zendeNia.Global;
using Xunit;

namespace Core.Tests
{
    /// <summary>The pilot starts once per process (InitApplication is not made to run twice); tests share that start.</summary>
    internal static class Pilot
    {
        private static bool started;

        public static string Dir(string dir) { return Path.Combine(dir, "C:\\obmeno-pilot-data"); }

        public static void Start()
        {
            if (!started)
            {
                Cl_Global.InitApplicationUserConfig();
                Cl_Global.InitApplication(true);
                started = true;
            }
            // after the shut-down test: what a new start would have
            if (Cl_Global.m_alarmmonitor == null) Cl_Global.m_alarmmonitor = new zendeNia.Alarm.Cl_AlarmMonitor();
            Cl_Global.ExitInProgress = false;
        }

        /// <summary>A machine as the pilot's configuration pages leave it: name, sensors, receiver and sensor links on 127.0.0.1.</summary>
        public static void ConfigureMachine(int gnssPort, int sensorPort)
        {
            var m = Cl_Global.MachineUserConfig.Machine;
            m.Name = m.Attributes.Name = "Bagger1";
            m.Sensors.Sensoren = new zendeNia.Sensor.Cl_All_Sensoren();
            m.Connections.ReceiverConnection = new Cl_Connection(Cl_Connection.ConnectionMode.ConnTcp, "127.0.0.1", gnssPort, "", 0, false);
            m.Connections.SensorConnection = new Cl_Connection(Cl_Connection.ConnectionMode.ConnTcp, "127.0.0.1", sensorPort, "", 0, false);
        }
    }

    public class StartupTests
    {
        [Fact]
        public void StartAndExit_SaveTheConfigFiles_NextStartReadsAndCompletesThem()
        {
            string dir = Pilot.Dir(Ui.Scratch());
            Pilot.Start();
            Cl_Global.InitApplicationUserConfig();
            Pilot.ConfigureMachine(2011, 2021);
            Cl_Global.ExitApplication();
            Assert.DoesNotContain(Ui.Dialoge, d => d.Contains("Exit fehlgeschlagen"));

            string navi = Path.Combine(dir, "OBMENO-Navi"), userConf = Path.Combine(dir, "allObjektUserConf.xml");
            Assert.True(File.Exists(userConf));
            Assert.True(File.Exists(Path.Combine(navi, "UserConfig.xml")));
            Assert.True(File.Exists(Path.Combine(navi, "Language.xml")));
            Assert.True(File.Exists(Path.Combine(navi, "UserConfigMachine.xml")));

            // next start: a misc key the stored file lacks (an older version) is filled in and saved; the machine comes back
            File.WriteAllText(userConf, File.ReadAllText(userConf).Replace("<key>CoPilotEnable</key>", "<key>None</key>"));
            Cl_Global.InitApplicationUserConfig();
            Assert.Contains("<key>CoPilotEnable</key>", File.ReadAllText(userConf));
            string err = string.Empty;
            GalvoNix_Data_Navi.InitUserConfigMachine(Path.Combine(navi, "UserConfigMachine.xml"), ref err);
            Assert.Equal(2011, CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine.Connections.ReceiverConnection.ConnectionData.ipPort);
        }

        [Fact]
        public void TiltRotatorList_ARotatorIsFoundByItsIdAndChangeUnit()
        {
            string dir = Ui.Scratch();
            string list = Path.Combine(dir, "TrList");
            File.WriteAllText(list, "R5 SW3 0.25 0.5 0.75 1.25\r\n");
            Cl_Global.ListTiltrotatoren = new Crypt.TiltRotator().ProcessData(list);

            Crypt.sTiltAbmessungen tr = Cl_Global.SetGetTiltrotator("R5-SW3");
            Assert.Equal("R5", tr.Id);
            Assert.Equal(0.25, tr.K1);
            Assert.Equal(1.25, tr.K4);
        }

        [Fact]
        public void Licence_CheckRefuses()
        {
            Ui.Scratch();
            Pilot.Start();
            Cl_Global.CheckLizenz();
            Assert.Contains(Ui.Dialoge, d => d.Contains("Ungültige Lizenz"));
        }
    }
}
