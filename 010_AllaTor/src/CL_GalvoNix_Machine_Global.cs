namespace GalvoNix
{
    /// <summary>
    /// Process-wide machine state beside CL_GalvoNix_Global: the machine user configuration (last
    /// machine, bucket and blade) and the temporary objects GalvoNix_Data_Navi loads with eModus.temporary.
    /// </summary>
    public static class CL_GalvoNix_Machine_Global
    {
        public static CL_MachineUserConfig m_clMachineUserConfig = null;
        public static CL_Machine m_clTmpMachine = null;
        public static CL_Löffel m_clTmpLoeffel = null;
        public static CL_Shield m_clTmpShield = null;
    }
}
