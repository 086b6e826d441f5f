/*
 * Keeps application-wide settings: the culture used for input and output, a debug flag, the
 * executable's file name and directory, the name parts that form the user INI file name, and an
 * optional message callback. The constructor sets the culture to de-DE and the name defaults, then
 * runs Initialize, which reads the last used user INI directory from the current user's registry.
 * That directory is the base for UserIniAppFileName and FileNameAtUserIniPath. SetRegistry_IniPath
 * writes it back so a later Initialize finds it. Messages leave through m_AppMsgFkt only when a
 * callback has been assigned.
 */
using System;
using System.IO;
using System.Globalization;
using Microsoft.Win32;                      // Zugriff auf die Registry

namespace aldenor.MAP
{
    public class CL_aldenorMAP_App
    {
        public const string m_csAldenorMAPVersion    = "17.03.01 ";
        public const string m_csAldenorMAPDate       = "20.02.2009 ";
        public const string m_csAldenorMAP_Lizenz_Praefix = "aldenorMAP";

        public String           m_csIO_Culture;
        /// <summary>
        /// Built from m_csIO_Culture; setting the name through IO_Culture rebuilds it, so the two
        /// stay in step.
        /// </summary>
        public CultureInfo      m_IO_CultureInfo;
        public bool             m_bALDENOR_DEBUG;

        private string m_csRegKey_IniPath = "UserPath";

        private string m_csDefaultPath;
        private string m_csUserIniPath;     // lokale Ini-Dateien im User-Area ablegen
        private string m_csAktAppPath;
        private string m_csAktAppName;
        private string m_csSglAppName;      // aldenorMAP wird als Lizenzpraefix benutzt
        private string m_csRegAppName;      // Reg-Eintrag: "aldenorMAP.net"
        private string m_csExtAppName;      // z.B. "_2D_VD"
        private string m_csAppNameHelp;
        public  string m_csAktCmdName;

        public aldenorMAP_App_Msg_Delegate   m_AppMsgFkt;

        public CL_aldenorMAP_App()
        {
            m_csIO_Culture  = "de-DE";
            m_IO_CultureInfo= new System.Globalization.CultureInfo(m_csIO_Culture);

            m_csAktAppPath = String.Empty;
            m_csAktAppName = String.Empty;
            
            m_csSglAppName  = m_csAldenorMAP_Lizenz_Praefix;
            m_csRegAppName  = "aldenorMAP.net";
            
            m_csExtAppName = String.Empty;

            m_csAppNameHelp = String.Empty;

            m_AppMsgFkt    = null;

            // Initialize runs before any caller can assign AppFileName, so Load_Ini_LastUsed falls
            // back to the application path as set just above, not to the real program directory.
            Initialize();
        }

        public string IO_Culture
        {
            set
            {
                m_csIO_Culture = value;
                // Rebuilding here makes m_IO_CultureInfo follow each change of the name;
                // CultureInfo's constructor throws for a name it does not recognise.
                m_IO_CultureInfo = new System.Globalization.CultureInfo(m_csIO_Culture);
            }
            get
            {
                return m_csIO_Culture;
            }
        }
        public string AppFileName
        {
            get
            {
                return m_csAktAppName;
            }
            set
            {
                m_csAktAppName = value;
                // The directory part becomes AppPath, which has no setter of its own; for example
                // dir\map.exe gives dir.
                m_csAktAppPath = Path.GetDirectoryName(m_csAktAppName);
            }
        }

        public string AppName
        {
            get
            {
                return m_csSglAppName;
            }
        }

        public string AppNameExtention
        {
            get
            {
                return m_csExtAppName;
            }
            set
            {
                m_csExtAppName = value;
            }
        }

        public string AppPath
        {
            get
            {
                return m_csAktAppPath;
            }
        }

        public string UserIniAppFileName
        {
            get
            {
                string csIniName;
                string csUserIniFileName;

                // The INI name is the licence prefix plus the extension with no separator, for
                // example "aldenorMAP" + "_2D_VD" gives "aldenorMAP_2D_VD".
                csIniName = m_csSglAppName + m_csExtAppName;
                // Path.Combine joins the user INI directory and the name without appending any
                // file extension.
                csUserIniFileName = System.IO.Path.Combine(m_csUserIniPath, csIniName);
                return csUserIniFileName;
            }
        }

        public string UserIniPath
        {
            get
            {
                return m_csUserIniPath;
            }
            set
            {
                m_csUserIniPath = value;
            }
        }

        public string DefaultDataPath
        {
            get
            {
                return m_csDefaultPath;
            }
            set
            {
                m_csDefaultPath = value;
            }
        }

        public string HelpFile
        {
            set
            {
                m_csAppNameHelp = value ;
            }

            get
            {
                return m_csAppNameHelp;
            }
        }

        public void Initialize()
        {
            m_bALDENOR_DEBUG = false;

            m_csAktCmdName = "";

            // Each Initialize call replaces any user INI path set earlier with the stored registry
            // value, or with AppPath when none is stored.
            Load_Ini_LastUsed();
        }

        /// <summary> Vollqualifizierter Pfad+Dateiname im User-INI-Bereich </summary>
        public string FileNameAtUserIniPath(string csFileName)
        {
            string csUserFileName;
            
            csUserFileName = System.IO.Path.Combine(m_csUserIniPath, csFileName);
            return csUserFileName;
        }
        #region UserIni-Bockmaterial

        #region BOCKMATERIAL wg. 2.0Runtime - Fehler #090907

//       RegEdit unter: [HKEY_CURRENT_USER\Software\CyneTo\aldenorMAP.net\UserPath]

        private Microsoft.Win32.RegistryKey GetRegistryKey()
        {
            Microsoft.Win32.RegistryKey hkcu;
            Microsoft.Win32.RegistryKey ksApp, ksCyneTo;

            // CreateSubKey opens each level if it exists and creates it otherwise, so the chain
            // Software, the intermediate key and m_csRegAppName is built on first use and returned
            // open for writing.
            hkcu = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software");

            ksCyneTo = hkcu.CreateSubKey("CyneTo");
            ksApp = ksCyneTo.CreateSubKey(this.m_csRegAppName);

            return ksApp;
        }

        private string GetRegistryString(string strRegKey, string strDefault)
        {
            Microsoft.Win32.RegistryKey ksReg;
            string strRegRetVal ;

            ksReg = this.GetRegistryKey();
            // GetValue returns strDefault when the value name is missing, and ToString turns a
            // non-string stored value into text.
            strRegRetVal = ksReg.GetValue(strRegKey, strDefault).ToString();
            return strRegRetVal;
        }

        private void SetRegistryString(string strRegKey, string strValue)
        {
            Microsoft.Win32.RegistryKey ksReg;

            ksReg = this.GetRegistryKey();
            // Stores the value as a string under the application key, creating the key chain if
            // needed.
            ksReg.SetValue(strRegKey, strValue);
            return;
        }
        #endregion

        public void SetRegistry_IniPath()
        {
            // Persists the current user INI directory under "UserPath", the same value name
            // Load_Ini_LastUsed reads.
            SetRegistryString ( m_csRegKey_IniPath, m_csUserIniPath );
        }
        public void Load_Ini_LastUsed()
        {
            // -----------------------------EINZIG verbliebene Verwendung von Registry-Einträgen
            // ------holt den letztmalig benutzten User-Ini-Path bzw. defaultiert auf denen der Anwendung

            m_csUserIniPath = GetRegistryString( m_csRegKey_IniPath, m_csAktAppPath);
            // A stored value that is empty also falls back to the application path.
            if (String.IsNullOrEmpty(m_csUserIniPath))
                m_csUserIniPath = m_csAktAppPath;

        }

        #endregion


        /// <summary>Setzt den Default-Pfad vom als Argument zu übergebenden Namen</summary>
        internal void SetDefaultPath(string csDateiName)
        {
            // Keeps only the directory of the given name, so passing a data file's full name makes
            // its folder the default data path.
            m_csDefaultPath = System.IO.Path.GetDirectoryName( csDateiName );
        }

        internal void SendMessage(string csMsg)
        {
            // Without a registered callback the message is dropped.
            if (m_AppMsgFkt != null) m_AppMsgFkt(csMsg);
        }
        internal void SendDebugMessage(string csMsg)
        {
            // Debug output needs both the debug flag, which Initialize resets to false, and a
            // callback.
            if (m_bALDENOR_DEBUG)
                if (m_AppMsgFkt != null) m_AppMsgFkt(csMsg);
        }
    }
}
