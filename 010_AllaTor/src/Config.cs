/*
 * Keeps the machine, attachment and user settings in static properties shared by the whole
 * program. Init loads or creates both user configurations through global holders, copies them into
 * UserConfig and MachineUserConfig, and returns true on every path.
 */
using System.IO;


namespace AllaTor
{
    public static class Config
    {
        public static CL_Machine Machine { get; set; }

        public static CL_Shield Shield { get; set; }

        public static CL_Löffel Loeffel { get; set; }

        public static CL_UserConfig UserConfig { get; set; }

        public static CL_MachineUserConfig MachineUserConfig { get; set; }

        public static bool Init()
        {
            string csErr = string.Empty;
            if (File.Exists(csUserConfigPath))
            {
                // Expected to fill CL_GalvoNix_Global.m_clUserConfig, which is read right
                // after.
                GalvoNix_Data_Navi.InitUserConfig(csUserConfigPath, ref csErr);
            }
            else
            {
                CL_GalvoNix_Global.m_clUserConfig = new CL_UserConfig();

            }
            Config.UserConfig = CL_GalvoNix_Global.m_clUserConfig;

            if (File.Exists(csMachineUserConfigPath))
            {
                GalvoNix_Data_Navi.InitUserConfigMachine(csMachineUserConfigPath, ref csErr);
            }
            else
            {
                // Without a file, a default configuration is used, which has Title LastWorkConfig
                // and empty machine, bucket and blade parts.
                CL_GalvoNix_Machine_Global.m_clMachineUserConfig = new CL_MachineUserConfig();

            }


            Config.MachineUserConfig = CL_GalvoNix_Machine_Global.m_clMachineUserConfig;


            return true;
        }

        /// <summary>
        /// Static fields are initialized in textual order, so csDataDir must stay above the two
        /// paths built from it; if it were moved below them, Path.Combine would receive null and
        /// throw.
        /// </summary>
        private static string csDataDir = @"C:\obmeno-pilot-data";
        /// <summary>
        /// Resolves to C:\obmeno-pilot-data\OBMENO-Navi\UserConfig.xml.
        /// </summary>
        private static string csUserConfigPath = Path.Combine(csDataDir, "OBMENO-Navi", "UserConfig.xml");
        private static string csMachineUserConfigPath = Path.Combine(csDataDir, "OBMENO-Navi", "UserConfigMachine.xml");
    }


}
// EOF
