/*
 * Holds process-wide static state shared by the configuration classes. This covers the last user
 * configuration and scratch instances of Baustelle, Gewerk, Rover and Stab. It also holds the
 * application name, the fixed locations of the user symbol and code tables, symbol collections
 * created at type initialisation, and a map from colour names to integer codes.
 * CL_Gewerk.DefaultPath reads m_clUserConfig directly, so m_clUserConfig must be assigned before
 * such paths are used.
 */
using System;
using System.Collections.Generic;
using obmeno.PaL;
using System.Reflection;
using System.IO;

namespace GalvoNix
{
    public static class CL_GalvoNix_Global
    {
        public static CL_UserConfig m_clUserConfig = null; // hier liegen immer die letzten Arbeitsbedingungen drin (eine XML-Datei)

        /// <summary>
        /// The scratch objects start null and m_bNeu starts false; nothing in this class assigns
        /// them.
        /// </summary>
        public static CL_Baustelle m_clTmpBaustelle = null;
        public static CL_Gewerk m_clTmpGewerk = null;
        public static CL_Rover m_clTmpRover = null;
        public static CL_Stab m_clTmpStab = null;
        public static Boolean m_bNeu = false;

        /// <summary>
        /// GetEntryAssembly returns null when called from unmanaged code or a host; the broker's own
        /// assembly name is taken then.
        /// </summary>
        public static String m_csApplicationName = (System.Reflection.Assembly.GetEntryAssembly() ?? typeof(CL_GalvoNix_Global).Assembly).GetName().Name;

        /// <summary>
        /// All three table files sit in the same UserSymbols folder and differ only in file name
        /// and extension.
        /// </summary>
        public static String m_csUserPointSymbolFile = Path.Combine(@"C:\obmeno-pilot-data\UserSymbols", "UserPointSymbolTable.upst"); 
        public static String m_csUserLineSymbolFile = Path.Combine(@"C:\obmeno-pilot-data\UserSymbols", "UserLineSymbolTable.ulst");
        public static String m_csUserCodeFile = Path.Combine(@"C:\obmeno-pilot-data\UserSymbols", "UserCodeTable.uct");

        public static obmeno.PaL.CL_obmenoPointSymbolCollection m_clPointSymbols = new obmeno.PaL.CL_obmenoPointSymbolCollection(); 
        public static obmeno.PaL.CL_obmenoLineSymbolCollection m_clLineSymbols = new obmeno.PaL.CL_obmenoLineSymbolCollection();
        public static obmeno.PaL.CL_obmenoCodeCollection m_clCodes = new obmeno.PaL.CL_obmenoCodeCollection();

        public static Dictionary<string, int> m_VdColor = new Dictionary<string, int>()
        {
            { "green", 81 },
            { "red", 239 },
            { "blue", 159 },
            { "magenta", 209 }
        };
    }
}
