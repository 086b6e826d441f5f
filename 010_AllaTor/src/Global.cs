/*
 * Loads the user and machine configuration at startup from two XML files in a fixed data folder,
 * or creates default configuration objects when a file is absent. Each load runs in its own try
 * block, so an exception while reading the first file is only logged and does not stop the second.
 */
namespace AllaTor
{
    using System;
    using obmeno.Util;
    using System.IO;

    public static class Global
    {
        #region ProcessBehaviour

        public static void InitApplication()
        {
            string userPath = Path.Combine("C:\\obmeno-pilot-data", "OBMENO-Navi", "UserConfig.xml");
            string userMachinePath = Path.Combine("C:\\obmeno-pilot-data", "OBMENO-Navi", "UserConfigMachine.xml");
            string error = string.Empty;

            // File.Exists also returns false when the path cannot be accessed, so that case also
            // falls through to a default CL_UserConfig.
            try
            {
                if (File.Exists(userPath))
                {
                    GalvoNix_Data_Navi.InitUserConfig(userPath, ref error);
                }
                else
                    CL_GalvoNix_Global.m_clUserConfig = new CL_UserConfig();
            }
            catch (Exception ex)
            {
                Logger.writeToLogFile("(InitApplication) UserConfig Exception: " + ex.Message);
            }

            // The same error string is passed by reference to both loaders.
            try
            { 
                if (File.Exists(userMachinePath))
                {
                    GalvoNix_Data_Navi.InitUserConfigMachine(userMachinePath, ref error);
                }
                else
                    CL_GalvoNix_Machine_Global.m_clMachineUserConfig = new CL_MachineUserConfig();
            }
            catch (Exception ex)
            {
                Logger.writeToLogFile("(InitApplication) UserMachine Config Exception: " + ex.Message);
            }
        }

        #endregion
    }
}
