/*
 * Decides whether a program may start on this machine by matching license records against a
 * program ID and major version. The records are cached in an XML file, and missing or stale ones
 * are fetched from a web service. A public Check_* call stores the language and UI host, loads or
 * refreshes the shared cache through Get_All_License, and finds entries with GetLicense.
 * CheckLizenzInternal then hands the matching entry to the purchase, rental or leasing rule. When
 * no entry exists at all, Check_Lizenz falls back to Check_Demo, which can offer, record and later
 * expire a trial. Each successful download also reports installed program versions to the server.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management;
using System.Net;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Serialization;
using aldenor.Language;
using obmeno.LizenzServer.View;
using obmeno.Util;
using obmeno.LizenzServer.Model;
using Microsoft.Win32;
using System.Diagnostics;
using System.Threading;

namespace obmeno.LizenzServer.Model
{
   public  sealed class LizenzServer_Model : ILizenzServer_Model
    {

        /// <summary>
        /// Main cache file. Every LicenseXML.Save call in this class writes here, including the
        /// demo list kept inside the cache.
        /// </summary>
        private string m_csLicenseFullFilePath = "C:\\obmeno-pilot-data\\OBMENO-LizenzServer\\Lizenz.lic";

        /// <summary>
        /// Second copy of the demo records, written by Save_SaveDemo. Get_All_License (when it
        /// creates a new cache) and Check_Demo (when the demo list is empty) read it back. This
        /// lets trial state survive when the main file is removed and rebuilt.
        /// </summary>
        private string m_csLicenseSaveFullFilePath = "C:\\Users\\Public\\prstm32.acme";

        /// <summary>
        /// Result of Get_Rechner_ID. It is filled on the first call and reused for the life of the
        /// singleton, so the hardware is queried at most once successfully.
        /// </summary>
        private string m_csRechner_ID = null;
        
        
        /// <summary>
        /// Shared in-memory cache that every check reads and writes. It stays null until
        /// Get_All_License runs, and while it is null GetLicense and GetDemo return null. Callers
        /// therefore load it before looking anything up.
        /// </summary>
        private LicenseXML m_clLicenseXML = null;

        /// <summary>
        /// Classification of a license ID by its prefix, made by GetLizenzIDTyp. Only the Rechner
        /// type leads to version reporting in Set_VerionInSL.
        /// </summary>
        public enum eLizenzIDTyp { Unknown=0,  Anbauverdichter=1, Rover=2, Rechner=3}

        /// <summary>
        /// Language handed to every dialog. Each public check overwrites it, so a dialog shown from
        /// Get_All_License uses the language of the most recent check.
        /// </summary>
        private eAldenorLanguage m_eAldenorLanguage=eAldenorLanguage.eGerman;
        /// <summary>
        /// Read once when the type is initialised, falling back to the built-in default. The
        /// endpoint names below are appended with no separator, so a value set in the variable
        /// needs its trailing slash.
        /// </summary>
        private static readonly string m_csServer = Environment.GetEnvironmentVariable("OBMENO_LIZENZSERVER") ?? "https://license.vendor.example/";
        /// <summary>
        /// The endpoint already ends with '?', so callers append only the key=...&amp;... pairs.
        /// </summary>
        private string m_csAdressLizenz = m_csServer + "GetLicense.ashx?";
        private string m_csAdressVersion = m_csServer + "SetVersion.ashx?";
        /// <summary>
        /// Selects how dialogs are shown: WindowsForms on a separate STA thread that the caller
        /// joins, WPF directly on the calling thread. Each check overwrites it, and the update
        /// notice in Get_All_License uses whatever value is current.
        /// </summary>
        private eParentAssembly m_eParentAssembly = eParentAssembly.WPF;

        /// <summary>
        /// Private so that the static Instance below is the only object and all callers share one
        /// cache.
        /// </summary>
        private LizenzServer_Model()
        {

        }

        /// <summary>
        /// Singletoninstanz des Models
        /// </summary>
        public readonly static LizenzServer_Model Instance = new LizenzServer_Model();

        #region public methoden
        /// <summary>
        /// Prüfet die Lizenz und zeigt, bei Verstoß einen Dialog an
        /// </summary>
        /// <param name="_csSeriennummer">Seriennummer</param>
        /// <param name="_eProgramm">Programm</param>
        /// <param name="_Version">Programmversion</param>
        /// <param name="_eAldenorLanguage">Sprache</param>
        /// <returns>bool</returns>
        [Obsolete("This Method ist deprecated, please use this Method with the parameter of eAssembly")]
        public bool Check_Lizenz_Verdichter(string _csSeriennummer,eProgram _eProgramm,Version _Version, eAldenorLanguage _eAldenorLanguage)
        {
            // Fixes the host to WindowsForms, so legacy callers get their dialogs on a separate
            // STA thread.
            return Check_Lizenz_Verdichter(_csSeriennummer, _eProgramm, _Version, _eAldenorLanguage, eParentAssembly.WindowsForms);
        }
        /// <summary>
        /// Prüfet die Lizenz und zeigt, bei Verstoß einen Dialog an
        /// </summary>
        /// <param name="_csSeriennummer">Seriennummer</param>
        /// <param name="_eProgramm">Programm</param>
        /// <param name="_Version">Programmversion</param>
        /// <param name="_eAldenorLanguage">Sprache</param>
        /// <returns>bool</returns>
        [Obsolete("This Method ist deprecated, please use this Method with the parameter of eAssembly")]
        public bool Check_Lizenz_Rover_S1(string _csSeriennummer, eProgram _eProgramm, Version _Version, eAldenorLanguage _eAldenorLanguage)
        {
            // Same forwarding as above, with the WindowsForms host.
            return Check_Lizenz_Rover_S1(_csSeriennummer, _eProgramm, _Version, _eAldenorLanguage, eParentAssembly.WindowsForms);
        }
        /// <summary>
        /// Prüfet die Lizenz und zeigt, bei Verstoß einen Dialog an
        /// </summary>
        /// <param name="_eProgramm">Programm</param>
        /// <param name="_Version">Programmversion</param>
        /// <param name="_eAldenorLanguage">Sprache</param>
        /// <returns>bool</returns>
        [Obsolete("This Method ist deprecated, please use this Method with the parameter of eAssembly")]
        public bool Check_Lizenz(eProgram _eProgramm, Version _Version, eAldenorLanguage _eAldenorLanguage)
        {
            // Same forwarding as above, with the WindowsForms host.
            return Check_Lizenz(_eProgramm, _Version, _eAldenorLanguage, eParentAssembly.WindowsForms);
        }

        /// <summary>
        /// Prüfet die Lizenz und zeigt, bei Verstoß einen Dialog an
        /// </summary>
        /// <param name="_csSeriennummer">Seriennummer</param>
        /// <param name="_eProgramm">Programm</param>
        /// <param name="_Version">Programmversion</param>
        /// <param name="_eAldenorLanguage">Sprache</param>
        /// <returns>bool</returns>
        public bool Check_Lizenz_Verdichter(string _csSeriennummer, eProgram _eProgramm, Version _Version, eAldenorLanguage _eAldenorLanguage, eParentAssembly _eAssembly)
        {
            // Host and language are stored before any loading, because dialogs raised further
            // down, including inside Get_All_License, read these fields.
            m_eParentAssembly = _eAssembly;
            // The prefix makes GetLizenzIDTyp classify the key as Anbauverdichter, e.g. serial
            // 1234 becomes the key AV-1234.
            string csLizenzID = "AV-" + _csSeriennummer;
            m_eAldenorLanguage = _eAldenorLanguage;


            // Only the VA assistant is accepted here. Any other program returns false at once,
            // with no lookup and no dialog.
            switch (_eProgramm)
            {
                case eProgram.OBMENO_VA_Assistent:
                    break;
                default:
                    return false;
            }

            // Loads the cache only on first use. With false, Get_All_License reads the file and
            // contacts the server only when the cache is stale or bound to another machine.
            if (m_clLicenseXML == null) m_clLicenseXML = Get_All_License(false);
            License lic = GetLicense(csLizenzID);

            // An unknown key gets one online attempt. On success it is stored, the file is saved
            // and the entry is read back. If the download fails, lic stays null and
            // CheckLizenzInternal returns false.
            if (lic == null)
            {
                License l = Get_Lizenzdaten_online(csLizenzID);
                if (l != null)
                {
                    m_clLicenseXML.License.Add(csLizenzID, l);
                    m_clLicenseXML.Save(m_csLicenseFullFilePath);
                    lic = GetLicense(csLizenzID);
                }
            }

            bool lizExpired = false;
            // A true result returns before any dialog is shown.
            if (CheckLizenzInternal(_eProgramm, _Version, lic, ref lizExpired)) return true;

            // Unlike Check_Lizenz, this path shows the expired dialog on every failed check,
            // whether or not a matching entry was found.
            switch (m_eParentAssembly)
            {
                case eParentAssembly.WindowsForms:
                    // The dialog runs on a new STA thread, and Join blocks the caller until the
                    // user closes it.
                    Thread Dialog = new Thread(delegate()
                    {
                        LizenzDialog_View ldv = new LizenzDialog_View(LizenzDialog_View.eDialogTyp.LizenzExpired, DateTime.Now, m_eAldenorLanguage);
                        ldv.ShowDialog();
                    });
                    Dialog.SetApartmentState(ApartmentState.STA);
                    Dialog.Start();
                    Dialog.Join();
                    break;
                case eParentAssembly.WPF:
                    // Shown modally on the calling thread, which WPF requires to be an STA UI
                    // thread.
                    LizenzDialog_View ldv_1 = new LizenzDialog_View(LizenzDialog_View.eDialogTyp.LizenzExpired, DateTime.Now, m_eAldenorLanguage);
                    ldv_1.ShowDialog();
                    break;
            }

            return false;
        }
       
         /// <summary>
        /// Prüfet die Lizenz und zeigt, bei Verstoß einen Dialog an
        /// </summary>
        /// <param name="_csSeriennummer">Seriennummer</param>
        /// <param name="_eProgramm">Programm</param>
        /// <param name="_Version">Programmversion</param>
        /// <param name="_eAldenorLanguage">Sprache</param>
        /// <returns>bool</returns>
        public bool Check_Lizenz_Rover_S1(string _csSeriennummer, eProgram _eProgramm, Version _Version, eAldenorLanguage _eAldenorLanguage,eParentAssembly _eAssembly)
        {
            // Builds the rover key, e.g. serial 77 becomes RO-S1-77, which GetLizenzIDTyp
            // classifies as Rover.
            return Check_Lizenz_Rover("RO-S1-" + _csSeriennummer, _eProgramm, _Version, _eAldenorLanguage,_eAssembly);
        }
        /// <summary>
        /// Prüfet die Lizenz und zeigt, bei Verstoß einen Dialog an
        /// </summary>
        /// <param name="_eProgramm">Programm</param>
        /// <param name="_Version">Programmversion</param>
        /// <param name="_eAldenorLanguage">Sprache</param>
        /// <returns>bool</returns>
        public bool Check_Lizenz_Rover_S2(string _csSeriennummer, eProgram _eProgramm, Version _Version, eAldenorLanguage _eAldenorLanguage, eParentAssembly _eAssembly)
        {
            // Same as S1 with the RO-S2- prefix, e.g. serial 77 becomes RO-S2-77.
            return Check_Lizenz_Rover("RO-S2-" + _csSeriennummer, _eProgramm, _Version, _eAldenorLanguage, _eAssembly);
        }

        /// <summary>
        /// Shared body of both rover checks. The first parameter already holds the full prefixed
        /// key, not the bare serial.
        /// </summary>
        private bool Check_Lizenz_Rover(string _csSeriennummer, eProgram _eProgramm, Version _Version, eAldenorLanguage _eAldenorLanguage, eParentAssembly _eAssembly)
        {
            m_eParentAssembly = _eAssembly;
            m_eAldenorLanguage = _eAldenorLanguage;
            // Only the tilt program is checked here. Any other program returns false at once.
            switch (_eProgramm)
            {
                case eProgram.OBMENO_Rover_Tilt:
                    break;
                default:
                    return false;
            }

            bool bLizenzExpired = false;

            // The load-then-download steps mirror Check_Lizenz_Verdichter: a missing key is
            // fetched once, stored and saved.
            if (m_clLicenseXML == null) m_clLicenseXML = Get_All_License(false);
            License lic = GetLicense(_csSeriennummer);



            if (lic == null)
            {
                License l = Get_Lizenzdaten_online(_csSeriennummer);
                if (l != null)
                {
                    m_clLicenseXML.License.Add(_csSeriennummer, l);
                    m_clLicenseXML.Save(m_csLicenseFullFilePath);
                    lic = GetLicense(_csSeriennummer);
                }
            }

  
            

            // This path shows no dialog. A failed or missing license simply returns false.
            if (CheckLizenzInternal(_eProgramm, _Version, lic, ref bLizenzExpired)) return true;

            

            return false;
        }

        /// <summary>
        /// Prüfet die Lizenz und zeigt, bei Verstoß einen Dialog an
        /// </summary>
        /// <param name="_eProgramm">Programm</param>
        /// <param name="_Version">Programmversion</param>
        /// <param name="_eAldenorLanguage">Sprache</param>
        /// <returns>bool</returns>
        public bool Check_Lizenz(eProgram _eProgramm, Version _Version, eAldenorLanguage _eAldenorLanguage, eParentAssembly _eAssembly)
        {
           
            // Host and language are stored first, because later dialogs read these fields.
            m_eParentAssembly = _eAssembly;
            m_eAldenorLanguage = _eAldenorLanguage;
            // Only the listed programs need a license. Every other program returns true, so it may
            // start without any lookup.
            switch (_eProgramm)
            {
                case eProgram.OBMENO_NAVI:
                case eProgram.OBMENO_GEO:
                case eProgram.OBMENO_3D_Planmanager:
                case eProgram.ValraTecnassistent:
                case eProgram.OBMENO_HBA_Assistent:
                case eProgram.OBMENO_VA_Assistent:
                case eProgram.OBMENO_Transdienst:
                case eProgram.OBMENO_AMA:
                    break;
                default:
                    return true;                    
            }

            // Separate flags for the machine license and the dongle license. Either one set means
            // a matching product entry existed, which selects the expired dialog instead of the
            // demo path.
            bool bLizenzExpired = false;
            bool bDemoExpired = false;

            if (m_clLicenseXML == null) m_clLicenseXML = Get_All_License(false);
            // The machine-bound license, keyed by the hardware ID, is checked first. Only if it
            // fails is the dongle license tried.
            License lic = GetLicense(Get_Rechner_ID());

            //Prüfung der LizenzID
            if (CheckLizenzInternal(_eProgramm, _Version, lic, ref bLizenzExpired)) return true;

            //Prüfung der Dongle_ID
            if (!String.IsNullOrEmpty(Get_Dongle_ID()))
            {
                // Get_Dongle_ID runs again here, so the dongle is authenticated a second time for
                // this lookup.
                License lic_Kopf = GetLicense(Get_Dongle_ID());
                if (CheckLizenzInternal(_eProgramm, _Version, lic_Kopf, ref bDemoExpired)) return true;
            }

            //Lizenz vorhanden, aber nicht gültig
            if (bLizenzExpired || bDemoExpired)
            {
                // Reached when an entry for the program existed but its dates or version failed.
                // The user sees the expired notice and the start is refused.
                switch (m_eParentAssembly)
                {
                    case eParentAssembly.WindowsForms:
                        Thread Dialog = new Thread(delegate()
                        {
                            LizenzDialog_View ldv = new LizenzDialog_View(LizenzDialog_View.eDialogTyp.LizenzExpired, DateTime.Now, m_eAldenorLanguage);
                            ldv.ShowDialog();
                        });
                        Dialog.SetApartmentState(ApartmentState.STA);
                        Dialog.Start();
                        Dialog.Join();
                        break;
                    case eParentAssembly.WPF:
                        LizenzDialog_View ldv_1 = new LizenzDialog_View(LizenzDialog_View.eDialogTyp.LizenzExpired, DateTime.Now, m_eAldenorLanguage);
                        ldv_1.ShowDialog();
                       
                        break;
                }
                return false;
            }

            //Eine Lizenz ist gar nicht vorhanden
            else
            {
                //Ausnahme für den Transdienst
                switch (_eProgramm)
                {
                    // This program never gets a trial. Without any license it is refused silently.
                    case eProgram.OBMENO_Transdienst:
                        return false;
                }
                // True means a trial was already running or was just accepted. bStartDemoCancel
                // means the user declined the offer, and then no further dialog follows.
                bool bStartDemoCancel = false;
                if (Check_Demo(_eProgramm, _Version, ref bStartDemoCancel)) return true;

                if (bStartDemoCancel) return false;

                // Reached when the trial for this program has run out. The demo-expired notice is
                // shown and the start is refused.
                switch (m_eParentAssembly)
                {
                    case eParentAssembly.WindowsForms:
                        Thread Dialog = new Thread(delegate()
                        {
                            LizenzDialog_View ldv = new LizenzDialog_View(LizenzDialog_View.eDialogTyp.DemoExpired, DateTime.Now, m_eAldenorLanguage);
                            ldv.ShowDialog();
                        });
                        Dialog.SetApartmentState(ApartmentState.STA);
                        Dialog.Start();
                        Dialog.Join();
                        break;
                    case eParentAssembly.WPF:
                        LizenzDialog_View ldv_1 = new LizenzDialog_View(LizenzDialog_View.eDialogTyp.DemoExpired, DateTime.Now, m_eAldenorLanguage);
                        ldv_1.ShowDialog();
                        break;
                }
                
                return false;
            }
        }

        /// <summary>
        /// Holt die ID des Rechners
        /// </summary>
        /// <returns>string</returns>
        public string Get_Rechner_ID() 
        {
            // Returns the cached value, so WMI is queried only until a non-empty ID exists.
            if (!String.IsNullOrEmpty(m_csRechner_ID)) return m_csRechner_ID;

            string sProzessorType = string.Empty;
            string sMotherboard = string.Empty;


            try
            {
            // Only the first processor's ID is used, because the loop breaks after one instance.
            ManagementClass mc = new ManagementClass("win32_processor");
            ManagementObjectCollection moc = mc.GetInstances();
            foreach (ManagementObject mo in moc)
            {
                sProzessorType = mo.Properties["processorID"].Value.ToString();
                break;
            }
            // A value containing "fill" is reduced to NOID, the same marker used when WMI fails.
            if (sProzessorType.Contains("fill")) sProzessorType = "NOID";


            // The loop does not break, so with several baseboards the last serial number wins.
            ManagementObjectSearcher mos = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_BaseBoard");

            foreach (ManagementObject mo in mos.Get())
            {
                sMotherboard = mo["SerialNumber"].ToString();
            }
            }
            catch (Exception e) // no WMI (e.g. Mono): no hardware ids
            {
                Logger.writeToLogFile("LizenzServer: Get_Rechner_ID WMI failed: " + e.Message);
                // Any WMI error, including a missing property value, leaves both parts as NOID,
                // and the ID becomes R-NOID-NOID.
                sProzessorType = sMotherboard = "NOID";
            }

            if (sMotherboard.Contains("fill")) sMotherboard = "NOID";
            // Trailing spaces are cut from both parts, e.g. processor "ABC " and board "XYZ" give
            // R-ABC-XYZ. The R prefix makes GetLizenzIDTyp treat the key as Rechner.
            m_csRechner_ID = "R-" + sProzessorType.TrimEnd() + "-" + sMotherboard.TrimEnd();
            return m_csRechner_ID;


        }

        /// <summary>
        /// Holt die ID des Dongle
        /// </summary>
        /// <returns>string</returns>
        public string Get_Dongle_ID()
        {
            // The single-element arrays are output buffers that the SGLock calls fill.
            uint[] HdlockID = { 0u, 0u, 0u, 0u, 0u, 0u, 0u, 0u, 0u, 0u, 0u, 0u };
            uint[] HdlockHandle = new uint[1];
            uint[] SerialNumber = new uint[1];

            // A return of 0 is treated as success. Only then is the serial number read.
            uint val = SGLock.SglAuthent(HdlockID);
            if (0 == val)
            {
                uint iMaxNumber = SGLock.SglReadSerialNumber(HdlockHandle[0], SerialNumber);

                // Code 0 yields the key, e.g. serial 4711 gives D-4711. The listed codes log their
                // number and return null. Any other code also ends at the authentication log line
                // below and returns null.
                switch (iMaxNumber)
                {
                    case 0:
                        Logger.writeToLogFile("LizenzServer: GetDongle_ID success: D-" + SerialNumber[0].ToString());
                        return ("D-" + SerialNumber[0].ToString()).TrimEnd();

                    case 1:
                    case 5:
                    case 6:
                    case 7:
                    case 8:
                    case 9:
                    case 10:
                        Logger.writeToLogFile("LizenzServer: GetDongle_ID failed:" + iMaxNumber.ToString());
                        return null;
                }
            }
            Logger.writeToLogFile("LizenzServer: GetDongle_ID failed: Authentication");
            return null;


        }

        /// <summary>
        /// Holt die Teamviewer ID
        /// </summary>
        /// <returns>string</returns>
        public string Get_TeamViewerID()
        {
            // The ID obtained here is sent as the tv parameter of every license download.
            ITeamviewer tc = TeamViewer.Instance as ITeamviewer;
            return tc.GetTeamViewerID();
        }

        /// <summary>
        /// Holt alle Lizenzen
        /// </summary>
        /// <param name="_bonline">Daten neu vom Lizenzserver laden</param>
        /// <returns>Licencefile</returns>
        public LicenseXML Get_All_License(bool _bonline)
        {
            // Convenience overload for callers that do not need to know whether a download
            // succeeded.
            bool bDownloadSuccesfull=false;
            return Get_All_License(_bonline, ref bDownloadSuccesfull);
        }

        /// <summary>
        /// Holt alle Lizenzen
        /// </summary>
        /// <param name="_bonline">Daten neu vom Lizenzserver laden</param>
        /// <param name="_bDownloadSuccesfull">Download erfolg=true</param>
        /// <returns>Licencefile</returns>
        public LicenseXML Get_All_License(bool _bonline, ref bool _bDownloadSuccesfull)
        {

            Logger.writeToLogFile("LizenzServer: Get_AllLicense");


            // An offline request with a loaded cache returns it without touching the disk. Passing
            // true always rereads the file, and may download.
            if (!_bonline && m_clLicenseXML != null) return m_clLicenseXML;

            if (File.Exists(m_csLicenseFullFilePath))
            {
                Logger.writeToLogFile("LizenzServer: License File Exist");

                // LicenseXML.Open replaces the whole cache, discarding anything held only in
                // memory.
                m_clLicenseXML = LicenseXML.Open(m_csLicenseFullFilePath);
                Logger.writeToLogFile("LizenzServer: License Opened");

                //Prüft, ob der RechnerID mit der LizenzdateiID übereinstimmt,
                //welche am Rechner liegt
                if (m_clLicenseXML.MainID != Get_Rechner_ID())
                {
                    Logger.writeToLogFile("LizenzServer: License ID does not match computer_ID. License-File will be deleted.");
                    try
                    {
                        // A cache bound to another machine is dropped. An empty cache bound to
                        // this machine replaces it, and the online refresh below is forced, so the
                        // old keys are not downloaded again.
                        _bonline = true;
                        File.Delete(m_csLicenseSaveFullFilePath);
                        Logger.writeToLogFile("LizenzServer: LicenseFile is deleted");
                        m_clLicenseXML = new LicenseXML();
                        m_clLicenseXML.MainID = Get_Rechner_ID();

                    }
                    catch (Exception e)
                    {
                        Logger.writeToLogFile("LizenzServer: LicenseFile Exeption: " + e.Message);
                    }
                }

                // A cache with no main ID, or one whose NextLizenz date has passed, forces a
                // download.
                if (String.IsNullOrEmpty(m_clLicenseXML.MainID) || DateTime.Now > m_clLicenseXML.NextLizenz) _bonline = true;

                // Refreshes when the cache was last modified more than 7 days ago, e.g. 10 days
                // gives 10 > 7 and a download, or when a refresh was forced above.
                if ((DateTime.Now - m_clLicenseXML.Modified).TotalDays > 7 || _bonline)
                {
                    Logger.writeToLogFile("LizenzServer: Download new License");
                    // Refreshes every key already cached. The machine ID is added only when the
                    // cache holds no keys, and the dongle ID is added when it can be read and is
                    // not yet listed.
                    List<string> LizenzIDs = new List<string>(m_clLicenseXML.License.Keys);
                    if (LizenzIDs.Count == 0 && !LizenzIDs.Contains(Get_Rechner_ID())) LizenzIDs.Add(Get_Rechner_ID());

                    string csDonID = Get_Dongle_ID();
                    if (!String.IsNullOrEmpty(csDonID) && !LizenzIDs.Contains(csDonID)) LizenzIDs.Add(csDonID);

                    foreach (string p in LizenzIDs)
                    {
                        // Each key is downloaded on its own, so a failure for one key does not
                        // stop the others.
                        License licu = Get_Lizenzdaten_online(p);
                        
                        if (licu != null)
                        {
                            // A single successful key is enough to report the download as
                            // successful to the caller.
                            _bDownloadSuccesfull = true;
                            // A success clears the grace date, since the default DateTime means
                            // "no grace running". The purchase, rental and leasing checks rely on
                            // that meaning.
                            m_clLicenseXML.LastStart = new DateTime();
                            //..NextLicence um 3 Monate nach hinten

                            m_clLicenseXML.NextLizenz = DateTime.Now.AddMonths(3);
                            // Existing entries are replaced and new keys are added, so the
                            // dictionary never receives a duplicate key.
                            if (m_clLicenseXML.License.ContainsKey(p))
                            {
                                m_clLicenseXML.License[p] = licu;
                            }
                            else
                            {
                                m_clLicenseXML.License.Add(p, licu);
                            }
                        }
                        else
                        {
                            // A failed download matters only once NextLizenz has passed. Before
                            // that, the cached data is used silently.
                            if (m_clLicenseXML.NextLizenz < DateTime.Now)
                            {

                                //Prüfe die Lizenz
                                Logger.writeToLogFile("LizenzServer: NextLizenz " + m_clLicenseXML.NextLizenz.ToString("yyyy.MM.dd"));
                                // The grace date is set only once, so repeated failures do not
                                // extend it, e.g. NextLizenz was yesterday and no grace is set, so
                                // grace ends 14 days from today.
                                if (m_clLicenseXML.LastStart == new DateTime())
                                {
                                    m_clLicenseXML.LastStart = DateTime.Now.AddDays(14);
                                    Logger.writeToLogFile("LizenzServer: Set Last Start to " + DateTime.Now.AddDays(14).ToString("yyyy.MM.dd"));
                                }
                                //Hiweiss
                                switch (m_eParentAssembly)
                                {
                                    case eParentAssembly.WindowsForms:

                                        // The update notice shows the grace end date and is shown
                                        // once for every failing key.
                                        Thread Dialog = new Thread(delegate()
                                        {
                                            LizenzDialog_View ldv = new LizenzDialog_View(LizenzDialog_View.eDialogTyp.LizenzUpdate, m_clLicenseXML.LastStart, m_eAldenorLanguage);
                                            ldv.ShowDialog();
                                        });
                                        Dialog.SetApartmentState(ApartmentState.STA);
                                        Dialog.Start();
                                        Dialog.Join();
                                        break;
                                    case eParentAssembly.WPF:
                                        LizenzDialog_View ldv_1 = new LizenzDialog_View(LizenzDialog_View.eDialogTyp.LizenzUpdate, m_clLicenseXML.LastStart, m_eAldenorLanguage);
                                        ldv_1.ShowDialog();
                                        break;
                                }


                            }

                        }


                    }


                    // Saved whether or not any download succeeded, so grace dates and refreshed
                    // entries persist.
                    m_clLicenseXML.Save(m_csLicenseFullFilePath);
                }
            }
            else
            {
                Logger.writeToLogFile("LizenzServer: Create new License");
                // First run without a cache file: a new cache is bound to this machine, and only
                // its machine ID is downloaded.
                m_clLicenseXML = new LicenseXML();
            

                m_clLicenseXML.MainID = Get_Rechner_ID();
                m_clLicenseXML.License.Add(m_clLicenseXML.MainID, Get_Lizenzdaten_online(m_clLicenseXML.MainID));

                // Trial records from the second copy are restored into the new cache, so deleting
                // the main file does not reset trials.
                if (File.Exists(m_csLicenseSaveFullFilePath))
                {
                    List<LicenseLizenz> demo = LicenseXML.Open_SaveDemo(m_csLicenseSaveFullFilePath);
                    m_clLicenseXML.Demo = demo;
                }
                m_clLicenseXML.Save(m_csLicenseFullFilePath);


               
            }


            return m_clLicenseXML;
        }

        /// <summary>
        /// Holt alle Lizenzen der LizenzID
        /// </summary>
        /// <param name="_ID">LizenzID</param>
        public License GetLicense(string _ID)
        {
            // Exact, case-sensitive match on the key. The first match is returned, or null when
            // the cache is not loaded or holds no such key.
            if (m_clLicenseXML == null) return null;
            foreach (KeyValuePair<string, License> item in m_clLicenseXML.License)
            {
                if (_ID == item.Key)
                {
                    return item.Value;
                }
            }
            return null;
        }
 
        /// <summary>
        /// Holt alle Demolizenzen
        /// </summary>
        /// <returns>Liste der Lizenzen</returns>
        public List<LicenseLizenz> GetDemo()
        {
            if (m_clLicenseXML == null) return null;
            // Creates the list on demand, so once the cache is loaded callers always receive a
            // list they can add to.
            if (m_clLicenseXML.Demo == null) m_clLicenseXML.Demo = new List<LicenseLizenz>();
            return m_clLicenseXML.Demo;
        }
        #endregion
        #region private methods

        /// <summary>
        /// Entscheidet die Prüfung der Lizenzvertragsmodelle
        /// </summary>
        /// <param name="_eProgramm">Programm</param>
        /// <param name="_Version">Version</param>
        /// <param name="_License">Lichendaten</param>
        /// <param name="_Contains">True wenn die Lizenz vorhanden ist</param>
        /// <returns></returns>
        private bool CheckLizenzInternal(eProgram _eProgramm, Version _Version, License _License, ref bool _Contains)
        {
            // Scans the license for entries of the program's product ID. The first Kauf, Miete or
            // Leasing entry decides the result. _Contains becomes true as soon as any matching
            // entry is seen, Demo ones included. A null license or null data returns false and
            // leaves the flag unchanged.
            Logger.writeToLogFile("LizenzServer: Check Lizenz");

            if (_License == null || _License.Lizenzdaten==null) return false;
            foreach (LicenseLizenz item in _License.Lizenzdaten)
            {
                // The product ID is compared with the program's integer value, so the two
                // numbering schemes must stay in step.
                if (item.ProduktID == (int)_eProgramm)
                {
                    _Contains = true;
                    switch (item.Vertragsmodell)
                    {
                        case eLizenz.Kauf:
                            Logger.writeToLogFile("LizenzServer: LizenzModel = Kauf");
                            return Check_Kauf(item, _Version, ref _Contains);
                        case eLizenz.Miete:
                            Logger.writeToLogFile("LizenzServer: LizenzModel = Miete");
                            return Check_Miete(item, _Version, ref _Contains);
                        case eLizenz.Leasing:
                            Logger.writeToLogFile("LizenzServer: LizenzModel = Leasing");
                            return Check_Leasing(item, _Version, ref _Contains);
                        // Demo entries in downloaded data are skipped and the scan continues.
                        // Trials are judged only by Check_Demo from the cache's own Demo list.
                        case eLizenz.Demo:
                        case eLizenz.Demo_expired:
                        default:
                            break;
                    }
                }
            }

            return false;

        }

        /// <summary>
        /// Prüft die Version und Pflege bei einer Kauflizenz
        /// </summary>
        /// <param name="_LicenseLizenz">Lizenz</param>
        /// <param name="_Version">Version</param>
        /// <param name="_Contains">True wenn die Lizenz vorhanden ist</param>
        /// <returns>bool</returns>
        private bool Check_Kauf(LicenseLizenz _LicenseLizenz, Version _Version, ref bool _Contains)
        {
            // Two regimes. With running maintenance (PflegeVon set and PflegeBis open or in the
            // future) any version passes, limited only by LizenzBis. Without maintenance the
            // license is capped at the major version it was first used with.
            Logger.writeToLogFile("LizenzServer: Check_Kauf");

            if (_LicenseLizenz.PflegeVon != null && (_LicenseLizenz.PflegeBis == null || _LicenseLizenz.PflegeBis > DateTime.Now))
            {
                if (_LicenseLizenz.LizenzBis != null && _LicenseLizenz.LizenzBis < DateTime.Now)
                {

                    // An expired LizenzBis is tolerated only while a grace is running for it, e.g.
                    // LizenzBis and NextLizenz were both last week and LastStart lies 5 days
                    // ahead, so the result is true.
                    if (_LicenseLizenz.LizenzBis == m_clLicenseXML.NextLizenz && m_clLicenseXML.LastStart > DateTime.Now)
                        return true;
                    else
                        return false;
                }
                else
                    return true;
            }
            else
            {
                // The first check without maintenance records the running major version and saves
                // it. Later versions are compared against that stored number.
                if (_LicenseLizenz.Version == null)
                {
                    _LicenseLizenz.Version = _Version.Major.ToString();
                    m_clLicenseXML.Save(m_csLicenseFullFilePath);
                }
                // For example, stored "3" with running version 4.1 gives 3 >= 4, which is false
                // and refused, while 3.2 passes. A stored value that is not numeric makes
                // int.Parse throw.
                if (_LicenseLizenz.Version != null && int.Parse(_LicenseLizenz.Version) >= _Version.Major)
                {

                    // With no end date, the check fails only when a grace date is set and has
                    // passed.
                    if (_LicenseLizenz.LizenzBis == null || _LicenseLizenz.LizenzBis == new DateTime())
                    {
                        
                        
                        if (m_clLicenseXML.LastStart != new DateTime() && m_clLicenseXML.LastStart < DateTime.Now)
                            return false;
                        else
                            return true;

                    }
                         
                    else
                    {
                        // With an end date, the check fails only when that date is in the past.
                        if (_LicenseLizenz.LizenzBis != null && _LicenseLizenz.LizenzBis < DateTime.Now)
                            return false;
                        else
                            return true;
                    }
               

                }
                else
                {

                    return false;
                }
            }


        }

        /// <summary>
        /// Prüft eine Mietlizenz
        /// </summary>
        /// <param name="_LicenseLizenz">Lizenz</param>
        /// <param name="_Version">Version</param>
        /// <param name="_Contains">True wenn die Lizenz vorhanden ist</param>
        /// <returns>bool</returns>
        private bool Check_Miete(LicenseLizenz _LicenseLizenz, Version _Version, ref bool _Contains)
        {
            // With no end date, the grace rule decides. With an end date, the check fails only
            // when the date is real (later than the default) and already past.
            Logger.writeToLogFile("LizenzServer: Check Miete");
            if (_LicenseLizenz.LizenzBis == null || _LicenseLizenz.LizenzBis == new DateTime())
            {
                if (m_clLicenseXML.LastStart != new DateTime() && m_clLicenseXML.LastStart < DateTime.Now)
                    return false;
                else
                    return true;
            }
            else
            {
                if (_LicenseLizenz.LizenzBis < DateTime.Now && _LicenseLizenz.LizenzBis > new DateTime())
                    return false;
                else
                    return true;

            }
        }

        /// <summary>
        /// Prüft eine Leasinglizenz
        /// </summary>
        /// <param name="_LicenseLizenz">Lizenz</param>
        /// <param name="_Version">Version</param>
        /// <param name="_Contains">True wenn die Lizenz vorhanden ist</param>
        /// <returns></returns>
        private bool Check_Leasing(LicenseLizenz _LicenseLizenz, Version _Version, ref bool _Contains)
        {
            // Like the maintenance branch of Check_Kauf, except that the AMA product passes
            // without maintenance. Any other product without maintenance is refused.
            Logger.writeToLogFile("LizenzServer: Check_Leasing");
            if ((_LicenseLizenz.PflegeVon != null && (_LicenseLizenz.PflegeBis == null || _LicenseLizenz.PflegeBis > DateTime.Now)) || _LicenseLizenz.ProduktID == (int)eProgram.OBMENO_AMA)
            {
                if (_LicenseLizenz.LizenzBis != null && _LicenseLizenz.LizenzBis < DateTime.Now)
                {
                    if (_LicenseLizenz.LizenzBis == m_clLicenseXML.NextLizenz && m_clLicenseXML.LastStart > DateTime.Now)
                        return true;
                    else
                        return false;
                }
                else
                {
                    return true;
                }
            }
            else
                return false;
        }

        /// <summary>
        /// Prüft die Demo
        /// </summary>
        /// <param name="_eProgramm">Programm</param>
        /// <param name="_Version">Version</param>
        /// <param name="_bStartCancel">Abbruch</param>
        /// <returns></returns>
        private bool Check_Demo(eProgram _eProgramm, Version _Version, ref bool _bStartCancel)
        {
            // Reads the trial state for one program. An existing entry is judged by its end date.
            // Without an entry the user is asked, and an accepted trial is written to both files.
            Logger.writeToLogFile("LizenzServer: Check_Demo");
            //Prüfung, datei ist manuell gelöscht, aber die lizenz really used
            if (m_clLicenseXML.Demo.Count == 0 && File.Exists(m_csLicenseSaveFullFilePath))
            {
                // Demo records found only in the second copy are put back into the main cache and
                // saved.
                List<LicenseLizenz> lll = LicenseXML.Open_SaveDemo(m_csLicenseSaveFullFilePath);
                m_clLicenseXML.Demo = lll;
                m_clLicenseXML.Save(m_csLicenseFullFilePath);
            }
                
            //Prüft vorhandensein und gültigkeit der Demo
            foreach (LicenseLizenz item in m_clLicenseXML.Demo)
            {
                // The first entry for the program decides. A passed end date marks it expired and
                // returns false, an expired mark returns false, and anything else, including a
                // missing end date, returns true.
                if ((int)_eProgramm == item.ProduktID)
                {
                    if (item.LizenzBis != null && item.LizenzBis < DateTime.Now && item.Vertragsmodell != eLizenz.Demo_expired)
                    {
                        // The expired mark is written to both files, so deleting either one does
                        // not revive the trial.
                        item.Vertragsmodell = eLizenz.Demo_expired;
                        m_clLicenseXML.Save(m_csLicenseFullFilePath);
                        m_clLicenseXML.Save_SaveDemo(m_csLicenseSaveFullFilePath);
                        return false;
                    }
                    else if (item.Vertragsmodell == eLizenz.Demo_expired)
                    {
                        return false;
                    }
                    else
                        return true;
                }
            }

            //Demofrage, kein Eintrag vorhanden
            bool Result = false;
            // No entry exists, so the user is offered a trial. The dialog shows the end date the
            // trial would have.
            switch (m_eParentAssembly) 
            {
                case eParentAssembly.WindowsForms:
                    Thread Dialog = new Thread(delegate()
                    {
                        
                        // Result is written on the dialog thread and read only after Join, so the
                        // value is complete when it is checked.
                        LizenzDialog_View ldv = new LizenzDialog_View(LizenzDialog_View.eDialogTyp.DemoStart, DateTime.Now.AddDays(24), m_eAldenorLanguage);
                        ldv.ShowDialog();
                        Result = (bool)ldv.DialogResult;
                        
                    });
                    Dialog.SetApartmentState(ApartmentState.STA);
                    Dialog.Start();
                    Dialog.Join();
                    break;
                case eParentAssembly.WPF:
                    LizenzDialog_View ldv_1 = new LizenzDialog_View(LizenzDialog_View.eDialogTyp.DemoStart, DateTime.Now.AddDays(24), m_eAldenorLanguage);
                    ldv_1.ShowDialog();
                    Result = (bool)ldv_1.DialogResult;
                        
                    
                    break;
            }
                
            
            // An accepted trial runs 24 days from now, e.g. started on day 0 it expires after day
            // 24. The current major version is recorded with it.
            if (Result == true)
            {
                m_clLicenseXML.Demo.Add(new LicenseLizenz()
                {
                    ProduktID = (int)_eProgramm,
                    Produkt = _eProgramm.ToString(),
                    LizenzVon = DateTime.Now,
                    LizenzBis = DateTime.Now.AddDays(24),
                    Version = _Version.Major.ToString(),
                    Vertragsmodell = eLizenz.Demo
                });
                

                m_clLicenseXML.Save(m_csLicenseFullFilePath);
                m_clLicenseXML.Save_SaveDemo(m_csLicenseSaveFullFilePath);
                return true;
            }
            else
            {
                // Declining sets the flag so that Check_Lizenz returns without showing the
                // demo-expired dialog.
                _bStartCancel = true;
                return false;
            }
        }

        /// <summary>
        /// Schreibt die Version in den Lizenzserver
        /// </summary>
        /// <param name="_Programm">Programm</param>
        /// <param name="_csLizenzID">LizenzID</param>
        /// <param name="_csAssemblyVersion">Version</param>
        private void Set_VerionInSL(eProgram _Programm, string _csLizenzID, string _csAssemblyVersion)
        {
            // Only machine (R) and dongle (D) keys report versions. AV and RO keys are skipped.
            if (GetLizenzIDTyp(_csLizenzID) == eLizenzIDTyp.Rechner)
            {
                Logger.writeToLogFile("LizenzServer: Write Version in SL");
                string request = String.Format("{0}key={1}&p={2}&v={3}", m_csAdressVersion, _csLizenzID, (int)_Programm, _csAssemblyVersion);
                HttpWebRequest webrequest = (HttpWebRequest)HttpWebRequest.Create(request);
                // A failing request throws into the catch of Get_Lizenzdaten_online, which then
                // returns null for the whole download. The response text is only logged.
                WebResponse webresponse = webrequest.GetResponse();
                Stream stream = webresponse.GetResponseStream();
                StreamReader rea = new StreamReader(stream);
                string text = rea.ReadToEnd();
                Logger.writeToLogFile("LizenzServer: Version in SL: " + _Programm.ToString() + " Version: " + _csAssemblyVersion + " - Request: " + text);
                webresponse.Close();
                rea.Close();
            }
        }

        /// <summary>
        /// Holt die Versionsnummer der installierten Programme
        /// </summary>
        /// <returns>Liste mit Enum und Version</returns>
        private Dictionary<eProgram, string> Get_InstallProgramsWithVersion()
        {
            // Each subfolder of the install folder is searched. An exe counts only when its name
            // equals its folder name, e.g. OBMENO-NAVI\OBMENO-NAVI.exe, and the name is compared
            // in upper case.
            Dictionary<eProgram, string> dictVersionInProgram = new Dictionary<eProgram, string>();

            string csProgramOBMENO = @"C:\Program Files (x86)\OBMENO";
            if (Directory.Exists(csProgramOBMENO))
            {
                foreach (string csDir in Directory.GetDirectories(csProgramOBMENO))
                {
                    foreach (string csFile in Directory.GetFiles(csDir))
                    {
                        if (Path.GetExtension(csFile) == ".exe")
                        {

                            DirectoryInfo dirFolder = new DirectoryInfo(Path.GetDirectoryName(csFile));
                            if (dirFolder.Name == Path.GetFileNameWithoutExtension(csFile))
                            {
                                eProgram eProg = eProgram.None;
                                switch (Path.GetFileNameWithoutExtension(csFile).ToUpper())
                                {
                                    case "OBMENO-PILOT":
                                        eProg = eProgram.GALVONIX;
                                        break;
                                    case "OBMENO-NAVI":
                                        eProg = eProgram.OBMENO_NAVI;
                                        break;
                                    case "OBMENO-GEO":
                                        eProg = eProgram.OBMENO_GEO;
                                        break;
                                    case "OBMENO-CAD":
                                        eProg = eProgram.OBMENO_3D_Planmanager;
                                        break;
                                    case "OBMENO-BASIS":
                                        eProg = eProgram.OBMENO_BASIS;
                                        break;
                                    case "OBMENO-LOKALISIERUNG":
                                        eProg = eProgram.OBMENO_LOC;
                                        break;
                                    case "OBMENO-KONVERTER":
                                        eProg = eProgram.OBMENO_CONVERT;
                                        break;
                                    case "OBMENO-USERSYMBOLS":
                                        eProg = eProgram.OBMENO_UserSymbols;
                                        break;
                                    case "OBMENO-BAUHELFER":
                                        eProg = eProgram.OBMENO_CLeverX;
                                        break;
                                    case "OBMENO-HBA":
                                        eProg = eProgram.OBMENO_HBA;
                                        break;
                                }
                                // Names with no mapping stay None and are skipped.
                                if (eProg != eProgram.None)
                                    dictVersionInProgram.Add(eProg, FileVersionInfo.GetVersionInfo(csFile).FileVersion);

                            }
                        }
                    }
                }
            }
            // The Windows entry is optional. Any failure while reading it is ignored so that the
            // remaining scan still runs.
            try
            {
                dictVersionInProgram.Add(eProgram.Windows, GetWinVersion());
            }
            catch
            {
            }



            // Here any exe in a subfolder is considered, without the folder-name rule, and only
            // one name is mapped.
            string csProgramGARVOTOR = @"C:\Program Files\GARVOTOR";
            if (Directory.Exists(csProgramGARVOTOR))
            {
                foreach (string csDir in Directory.GetDirectories(csProgramGARVOTOR))
                {

                    foreach (string csFile in Directory.GetFiles(csDir))
                    {
                        if (Path.GetExtension(csFile) == ".exe")
                        {
                            eProgram eProg = eProgram.None;
                            switch (Path.GetFileNameWithoutExtension(csFile).ToUpper())
                            {
                                case "GARVOTOR_AUFMASSASSISTENTUI":
                                    eProg = eProgram.OBMENO_AMA;
                                    break;
                            }
                            if (eProg != eProgram.None)
                                dictVersionInProgram.Add(eProg, FileVersionInfo.GetVersionInfo(csFile).FileVersion);

                        }
                    }
                }
            }


            return dictVersionInProgram;
        }

        /// <summary>
        /// Download der Onlinelizenz
        /// </summary>
        /// <param name="_csLizenzID">LizenzID</param>
        /// <returns>Lizenzdaten</returns>
        private License Get_Lizenzdaten_online(string _csLizenzID)
        {

            try
            {
                Logger.writeToLogFile("LizenzServer: Download ID: " + _csLizenzID);
                // The query carries the key and the tv value, e.g. key=R-ABC-XYZ&tv=123 after the
                // license endpoint.
                string csURL = String.Format("{0}key={1}&tv={2}", m_csAdressLizenz, _csLizenzID, Get_TeamViewerID());



                //Lizenz downloaden
                string xmltext = (new WebClient()).DownloadString(csURL);

                XmlSerializer ser = new XmlSerializer(typeof(License));
                // DTDs are rejected and no external resources are resolved while the server reply
                // is parsed.
                XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                License lic = (License)ser.Deserialize(XmlReader.Create(GenerateStreamFromString(xmltext), settings));

                Logger.writeToLogFile("LizenzServer: Download ID: " + _csLizenzID + " successfull");
                //Version senden
                foreach (var item in Get_InstallProgramsWithVersion())
                {
                    Set_VerionInSL(item.Key, _csLizenzID, item.Value);

                }
                return lic;
            }
            catch
            {
                // Any error, whether network, parse or version reporting, ends in null, which
                // callers treat as "not available online".
                Logger.writeToLogFile("LizenzServer: Download ID: " + _csLizenzID + " failed");
                return null;
            }
        }

        private eLizenzIDTyp GetLizenzIDTyp(string _csLizenzID)
        {
            // Takes the word characters before the first hyphen. \w excludes '-', and the ^ anchor
            // allows at most one match.
            Regex regex = new Regex(@"^(?<Typ>(\w*))-*");

            MatchCollection aMatches = regex.Matches(_csLizenzID);
            foreach (Match aMatch in aMatches)
            {
                string csTyp = aMatch.Result("${Typ}");
                switch (csTyp)
                {
                    // For example, R-ABC-XYZ yields R, D-4711 yields D, and RO-S1-77 yields RO. A
                    // prefix outside the list gives Unknown.
                    case "R":
                        return eLizenzIDTyp.Rechner;
                    case "D":
                        // Dongle keys count as Rechner, so they also report installed versions.
                        return eLizenzIDTyp.Rechner;
                    case "AV":
                        return eLizenzIDTyp.Anbauverdichter;
                    case "RO":
                        return eLizenzIDTyp.Rover;

                }
            }

            return eLizenzIDTyp.Unknown;
        }

        /// <summary>
        /// Erzeugt einen Datenstream aus einer Strng
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        private static Stream GenerateStreamFromString(string s)
        {
            // The writer is flushed and the position reset to 0 so the reader starts at the first
            // byte. The writer is not disposed, which keeps the stream open for the caller.
            MemoryStream stream = new MemoryStream();
            StreamWriter writer = new StreamWriter(stream);
            writer.Write(s);
            writer.Flush();
            stream.Position = 0;
            return stream;
        }

        private string GetWinVersion()
        {
            // The registry values are fallbacks. A missing key or value throws here, and the
            // caller's catch then skips the Windows entry.
            RegistryKey reg = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion");


            string csName = reg.GetValue("ProductName").ToString();
            string csVersion = reg.GetValue("ReleaseId").ToString();

            try
            {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT Caption FROM Win32_OperatingSystem");

                foreach (ManagementObject os in searcher.Get())
                {
                    // WMI overrides the registry values. Only the first operating system object is
                    // read.
                    csName = os["Caption"].ToString();
                    break;
                }

                ManagementObjectSearcher searcherv = new ManagementObjectSearcher("SELECT Version FROM Win32_OperatingSystem");

                foreach (ManagementObject os in searcherv.Get())
                {
                    csVersion = os["Version"].ToString();
                    // Keeps the last dotted segment, e.g. 10.0.19045 becomes 19045.
                    csVersion = csVersion.Substring(csVersion.LastIndexOf(".") + 1);
                    break;
                }
            }
            catch
            {
                // A WMI failure keeps the registry values and marks the version text.
                csVersion += " Failed";
            }

            // The result has the form "name : version", e.g. a caption followed by " : 19045".
            return csName + " : " + csVersion;
        }

        #endregion
    }
}
