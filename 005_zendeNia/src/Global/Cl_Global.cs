/*
 * Holds the application's shared state as static members of one class and drives its startup,
 * language switching, alarm wiring and shutdown. InitApplicationUserConfig must run first: it
 * opens the exe configuration, loads the language setting and the user-config XML, and applies the
 * language. InitApplication then reads the machine, site and workspace XMLs under the data folder,
 * migrates old-format data into the per-entity files if those XMLs are present, and creates the
 * GNSS, joystick, mutex and tilt-rotator state. While the program runs, the Enable/DisableAlarms
 * methods and CheckAndOrRegisterLöffel wire the alarm monitor to the sensors of the current
 * machine. ExitApplication disconnects everything, writes the configuration XMLs back, checks the
 * licence and ends the message loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Configuration;
using System.IO;
using System.IO.Ports;
using System.Management;
using System.Threading;

using GalvoNix;

using zendeNia.Logging;

using obmeno.Util;
using OBMENOLizenz;
using zendeNia.Joystick;
using OBMENOMessageBoxen;
using TelvaLix;
using SplashScreenClientLib;
using System.Globalization;

namespace zendeNia.Global {
    /// <summary>
    /// Device class picked once in InitApplication from the system model name. Unknown is the value
    /// until InitApplication runs.
    /// </summary>
    public enum eMyComputer {
        Toughpad,
        Notepad,
        Unknown
    }

    /// <summary>
    /// Log category selector. The logWhat field below starts at all, and no other use is shown
    /// here.
    /// </summary>
    public enum eLogWhat {
        all,
        unknown,
        Measurements, Comm, excaAngle, silent, slewingAngleData
    }

    //*********************************************************

    public class Cl_Global { 

        //statische members
        public static Alarm.Cl_AlarmMonitor m_alarmmonitor = null;

        /// <summary>
        /// Machine-side objects. InitApplication fills this from the legacy combined XML, from the
        /// machine XML, or with an empty instance. It stays null until then.
        /// </summary>
        private static Cl_All_Objekte_Maschine m_clAllObjekteMaschine = null;
        public static Cl_All_Objekte_Maschine All_Objekte_Maschine {
            get { return m_clAllObjekteMaschine; }
        }
        private static Cl_All_Objekte_Baustelle m_clAllObjekteBaustelle = null;
        public static Cl_All_Objekte_Baustelle All_Objekte_Baustelle {
            get { return m_clAllObjekteBaustelle; }
        }
        private static Cl_All_Objekte_UserConfig m_clAllObjekteUserConfig = null;
        public static Cl_All_Objekte_UserConfig All_Objekte_UserConfig {
            get { return m_clAllObjekteUserConfig; }
        }

        public static bool ShowSkyPlot { get; set; }
        private static Cl_Workspace m_clWorkspace = null;
        public static Cl_Workspace Workspace {
            get { return m_clWorkspace; }
        }
        private static CL_UserConfig m_userConfig;
        public static CL_UserConfig UserConfig {
            get { return m_userConfig; } 
            set { m_userConfig = value; } 
        }
        public static CL_LanguageSetting LanguageSetting {
            get { return m_languageSetting; }
            set { m_languageSetting = value; }
        }
        private static bool m_test = false;
        public static bool Test {
            get { return m_test; }
            set { m_test = value; }
        }
        private static CL_MachineUserConfig m_machineUserConfig;
        public static CL_MachineUserConfig MachineUserConfig {
            get { return m_machineUserConfig; }
            set { m_machineUserConfig = value; }
        }
        public static Sensor.Cl_All_Sensoren m_clAllSensoren = null;
        public static Sensor.Cl_All_Sensoren Sensoren {
            get { return m_clAllSensoren; }
            set { m_clAllSensoren = value; }
        }
        public static Sensor.Cl_Modbus_Messung m_clMesssystem = null;
        public static GNSS.Cl_GpsSource_Rcv m_Antenna = null;
        public static GNSS.Cl_GpsSource_Rcv Antenna {
            get { return m_Antenna; }
        }
        public static GNSS.Cl_GpsSource_Rcv m_baseStation = null;
        public static GNSS.Cl_GpsSource_Rcv BaseStation {
            get { return m_baseStation; }
        }
        public static eLogWhat logWhat = eLogWhat.all;
        public static GNSS.GnssMode m_GnssMode = GNSS.GnssMode.GnssBinary;
 
        public static GNSS.Cl_PDOP m_pdop;
        public static GNSS.Cl_PDOP PDOP {
            get { return m_pdop; }
        }
        public static GNSS.Cl_Satellites m_Satellites;
        public static GNSS.Cl_Satellites Satellites {
            get { return m_Satellites; }
        }
        public static GNSS.Cl_Heading m_Heading;
        public static GNSS.Cl_Heading Heading {
            get { return m_Heading; }
        }
        public static GNSS.Cl_GPS_Genauigkeit m_GPS_Genauigkeit;
        public static GNSS.Cl_GPS_Genauigkeit GPS_Genauigkeit {
            get { return m_GPS_Genauigkeit; }
        }
        public static GNSS.Cl_Korrekturdaten m_GPS_Korrekturdaten;
        public static GNSS.Cl_Korrekturdaten GPS_Korrekturdaten {
            get { return m_GPS_Korrekturdaten; }
        }
        public static GNSS.Cl_Pitch m_Pitch;
        public static GNSS.Cl_Pitch GPS_Pitch {
            get { return m_Pitch; }
        }

        public static Joystick.JS_Sensor m_JsAuslegersensor;
        public static Joystick.JS_Sensor JsAuslegersensor {
            get { return m_JsAuslegersensor; }
        }
        public static Joystick.JS_Sensor m_JsStielsensor;
        public static Joystick.JS_Sensor JsStielsensor {
            get { return m_JsStielsensor; }
        }
        public static Joystick.JS_Sensor m_JsLoeffelsensor;
        public static Joystick.JS_Sensor JsLoeffelsensor {
            get { return m_JsLoeffelsensor; }
        }
        public static Joystick.JS_Sensor m_JsSchwenksensor;
        public static Joystick.JS_Sensor JsSchwenksensor {
            get { return m_JsSchwenksensor; }
        }
        public static Joystick.JS_Sensor m_JsRotationsensor;
        public static Joystick.JS_Sensor JsRotationsensor {
            get { return m_JsRotationsensor; }
        }
        public static Joystick.JS_Sensor m_JsHeadingsensor;
        public static Joystick.JS_Sensor JsHeadingsensor {
            get { return m_JsHeadingsensor; }
        }
        public static GNSS.Cl_BaseLineLengthAndId m_BaseLineLengthAndId;
        public static GNSS.Cl_BaseLineLengthAndId GPS_BaseIdAndLinelength {
            get { return m_BaseLineLengthAndId; }
        }
        public static GNSS.Cl_CorrectionAge m_CorrectionAge;
        public static GNSS.Cl_CorrectionAge GPS_KorrekturdatenAlter {
            get { return m_CorrectionAge; }
        }

        /// <summary>
        /// Pairs each Modbus sensor address with the CAN-bus address of the same sensor, one entry
        /// per sensor, twelve in all. Callers can translate between the two addressing schemes by
        /// searching this list on either field.
        /// </summary>
        private static List<sMapModbusCanbus> m_modbusCanbus_map = new List<sMapModbusCanbus>() {
            new sMapModbusCanbus(){mAddr = Sensor.eModbusSensorAdresse.Auslegersensor,
                cAddr = Sensor.eCanbusSensorAdresse.Auslegersensor},
            new sMapModbusCanbus(){mAddr = Sensor.eModbusSensorAdresse.Verstellauslegersensor,
                cAddr = Sensor.eCanbusSensorAdresse.Verstellauslegersensor},
            new sMapModbusCanbus(){mAddr = Sensor.eModbusSensorAdresse.Stielsensor,
                cAddr = Sensor.eCanbusSensorAdresse.Stielsensor},
            new sMapModbusCanbus(){mAddr = Sensor.eModbusSensorAdresse.OberwagenLaengsNeigungssensor,
                cAddr = Sensor.eCanbusSensorAdresse.OberwagenLaengsNeigungssensor},
            new sMapModbusCanbus(){mAddr = Sensor.eModbusSensorAdresse.OberwagenQuerNeigungssensor,
                cAddr = Sensor.eCanbusSensorAdresse.OberwagenQuerNeigungssensor},
            new sMapModbusCanbus(){mAddr = Sensor.eModbusSensorAdresse.Loeffelsensor,
                cAddr = Sensor.eCanbusSensorAdresse.Loeffelsensor},
            new sMapModbusCanbus(){mAddr = Sensor.eModbusSensorAdresse.Schwenkkloeffel,
                cAddr = Sensor.eCanbusSensorAdresse.Schwenkloeffel},
            new sMapModbusCanbus(){mAddr = Sensor.eModbusSensorAdresse.LoeffelRotatorsensor,
                cAddr = Sensor.eCanbusSensorAdresse.LoeffelRotatorsensor},
            new sMapModbusCanbus(){mAddr = Sensor.eModbusSensorAdresse.RotatorSchwenksensor,
                cAddr = Sensor.eCanbusSensorAdresse.RotatorSchwenksensor},
            new sMapModbusCanbus(){mAddr = Sensor.eModbusSensorAdresse.MastSensor,
                cAddr = Sensor.eCanbusSensorAdresse.MastSensor},
            new sMapModbusCanbus(){mAddr = Sensor.eModbusSensorAdresse.Ausleger3sensor,
                cAddr = Sensor.eCanbusSensorAdresse.Ausleger3sensor},
            new sMapModbusCanbus(){mAddr = Sensor.eModbusSensorAdresse.HeadingSensor,
                cAddr = Sensor.eCanbusSensorAdresse.HeadingSensor}
        };
        public static List<sMapModbusCanbus> ModbusCanbusMap {
            get { return m_modbusCanbus_map; }
        }

        private static string csAllObjektBenutzerKonfPath = string.Empty;
        public static string AllObjektUserConfPath {
            get { return csAllObjektBenutzerKonfPath; }
        }

        public static bool NaviWorkingStartMode { get; set; }

        /// <summary>
        /// Starts with empty strings so the status bar text has a value before any GNSS data
        /// arrives.
        /// </summary>
        private static StatusBarComponents m_statusBarComps = new StatusBarComponents() { genauigkeit = "",
            korrekturdaten = "",
            pdop = "",
            nrOfSatellites = "" };

        /// <summary>
        /// The setter copies genauigkeit, korrekturdaten and nrOfSatellites into the stored
        /// instance. pdop is not copied, so it keeps whatever the default status-bar delegate last
        /// wrote.
        /// </summary>
        public static StatusBarComponents StatusBarComps {
            get { return m_statusBarComps; }
            set {
                m_statusBarComps.genauigkeit = value.genauigkeit;
                m_statusBarComps.korrekturdaten = value.korrekturdaten;
                m_statusBarComps.nrOfSatellites = value.nrOfSatellites;
            }
        }

        private static Util.MyClickController m_clickController = new Util.MyClickController();
        public static Util.MyClickController ClickController {
            get { return m_clickController; }
        }
        private static Form m_mainForm = null;
        public static Form MainForm {
            get { return m_mainForm; }
            set { m_mainForm = value; }
        }
        private static Cl_Raupe m_clRaupe = new Cl_Raupe();
        public static Cl_Raupe Raupe {
            get { return m_clRaupe; }
            set { m_clRaupe = value; }
        }

        private static List<string> m_comPorts = new List<string>();
        private static List<string> m_needed_ComPorts = new List<string>(new String[] { "COM98", "COM99", "COM90" });

        private static Form m_messageForm = null;
        public static Form ActiveMessageForm {
            get { return m_messageForm; }
            set { m_messageForm = value; }
        }

        private static Mutex mutexTcpSync = null;
        public static Mutex MutexTcpSync {
            get { return mutexTcpSync; }
            set { mutexTcpSync = value; }
        }

        private static Mutex mutexConnectionFakeSync = null;
        public static Mutex MutexConnectionFakeSync {
            get { return mutexConnectionFakeSync; }
            set { mutexConnectionFakeSync = value; }
        }

        private static Mutex mutexJoystickSync = null;
        public static Mutex MutexJoystickSync {
            get { return mutexJoystickSync; }
            set { mutexJoystickSync = value; }
        }

        /// <summary>
        /// Every assignment calls the registered InstallationModeChangedDelegate with the new
        /// value, even when the value is unchanged. Nothing is called while no delegate is set.
        /// </summary>
        private static bool m_installationMode = false;
        public static bool InstallationMode {
            get { return m_installationMode; }
            set {
                m_installationMode = value;
                if (m_InstallationModeChangedDelegate != null) {
                    m_InstallationModeChangedDelegate(m_installationMode);
                }
            }
        }
        private static bool m_logging = false;
        public static bool LoggingEnabled {
            get { return m_logging; }
            set { m_logging = value; }
        }
        private static bool m_orbitViewOn = false;
        public static bool OrbitViewOn {
            get { return m_orbitViewOn; }
            set { m_orbitViewOn = value; }
        }
        private static bool m_noDataConnections = true;
        public static bool NoDataConnections {
            get { return m_noDataConnections; }
            set { m_noDataConnections = value; }
        }

        private static Cl_Login m_login = null;
        public static Cl_Login LoginInstance {
            get { return m_login; }
            set { m_login = value; }
        }

        /// <summary>
        /// Starts true. It is passed by ref to every DeserializeXMLFile call in this class, so the
        /// deserializer can change it. InitApplication then uses it to decide whether the split of
        /// the legacy allObjekt.xml is written and the source deleted.
        /// </summary>
        public static bool m_doNotSaveXmls = true;
        public static bool DoNotSaveXmls {
            get { return m_doNotSaveXmls; }
            set { m_doNotSaveXmls = value; }
        }

        private static bool m_exitInProgress = false;
        public static bool ExitInProgress {
            get { return m_exitInProgress; }
            set { m_exitInProgress = value; }
        }

        private static GalvoNix.GalvoNix_Data_Navi.eEntity m_machineType =
                                                GalvoNix.GalvoNix_Data_Navi.eEntity.None;
        public static GalvoNix.GalvoNix_Data_Navi.eEntity MachineType {
            get { return m_machineType; }
            set { m_machineType = value; }
        }

        /// <summary>
        /// Listener for InstallationMode changes. Only one listener is held, so a new assignment
        /// replaces the previous one.
        /// </summary>
        private static InstallationModeChanged_delegate m_InstallationModeChangedDelegate = null;
        public static InstallationModeChanged_delegate InstallationModeChangedDelegate {
            get { return m_InstallationModeChangedDelegate; }
            set { m_InstallationModeChangedDelegate = value; }
        }

        private static SavePointsAndLines_delegate m_SavePointsAndLinesDelegate = null;
        public static SavePointsAndLines_delegate SavePointsAndLinesDelegate {
            get { return m_SavePointsAndLinesDelegate; }
            set { m_SavePointsAndLinesDelegate = value; }
        }

        private static SetLanguage_delegate m_SetLanguageDelegate = null;
        public static SetLanguage_delegate SetLanguageDelegate {
            get { return m_SetLanguageDelegate; }
            set { m_SetLanguageDelegate = value; }
        }

        public static readonly string APP_NAME = "obmeno-pilot";

        /// <summary>
        /// Current UI language. SetLanguage sets it by parsing LanguageSetting.ActualLanguage, and
        /// ResetLanguage writes it back to ActualLanguage.
        /// </summary>
        public static aldenor.Language.eAldenorLanguage m_eLanguage = aldenor.Language.eAldenorLanguage.eAldenorLanguage_de_DE;
        public static aldenor.Language.eAldenorLanguage Language {
            get { return m_eLanguage; }
            set { m_eLanguage = value; }
        }

        // Kopie des Sprachschalters fuer OBMENO_COM
        public static string m_obmenoLanguageCode = "de-DE";
        /// <summary>
        /// SetLanguage and ResetLanguage store the raw ActualLanguage string here (for example
        /// "DE"), not the culture name from languagesDict.
        /// </summary>
        public static string LanguageObmeno {
            get { return m_obmenoLanguageCode; }
            set { m_obmenoLanguageCode = value; }
        }
        /// <summary>
        /// Maps each language enum member to a culture name. eAldenorLanguage_dev_DE shares "de-DE"
        /// with eAldenorLanguage_de_DE, and TH is listed only under its short name.
        /// </summary>
        public static Dictionary<aldenor.Language.eAldenorLanguage, string> languagesDict = new Dictionary<aldenor.Language.eAldenorLanguage, string> 
                                                                                        {{aldenor.Language.eAldenorLanguage.eAldenorLanguage_cz_CZ,  "cz-CZ"},
                                                                                         {aldenor.Language.eAldenorLanguage.eAldenorLanguage_de_DE,  "de-DE"},
                                                                                         {aldenor.Language.eAldenorLanguage.eAldenorLanguage_dev_DE, "de-DE"},   
                                                                                         {aldenor.Language.eAldenorLanguage.eAldenorLanguage_en_GB,  "en-GB"},
                                                                                         {aldenor.Language.eAldenorLanguage.eAldenorLanguage_es_ES,  "es-ES"},
                                                                                         {aldenor.Language.eAldenorLanguage.eAldenorLanguage_fr_FR,  "fr-FR"},
                                                                                         {aldenor.Language.eAldenorLanguage.eAldenorLanguage_it_IT,  "it-IT"},
                                                                                         {aldenor.Language.eAldenorLanguage.eAldenorLanguage_pl_PL,  "pl-PL"},
                                                                                         {aldenor.Language.eAldenorLanguage.eAldenorLanguage_ru_RU,  "ru-RU"},
                                                                                         // short names CL_LanguageSetting.ActualLanguage stores
                                                                                         {aldenor.Language.eAldenorLanguage.DE, "de-DE"}, {aldenor.Language.eAldenorLanguage.EN, "en-GB"}, {aldenor.Language.eAldenorLanguage.PL, "pl-PL"},
                                                                                         {aldenor.Language.eAldenorLanguage.RU, "ru-RU"}, {aldenor.Language.eAldenorLanguage.TH, "th-TH"},
                                                                                         {aldenor.Language.eAldenorLanguage.FR, "fr-FR"}, {aldenor.Language.eAldenorLanguage.IT, "it-IT"}, {aldenor.Language.eAldenorLanguage.ES, "es-ES"},
                                                                                         {aldenor.Language.eAldenorLanguage.CZ, "cz-CZ"}};

        /// <summary>
        /// Set only through InitApplication(bool). The DevMode property exposes it read-only.
        /// </summary>
        private static bool m_devMode = false;
        public static bool m_fakeGnss = false;
        public static bool FakeGnss {
            get { return m_fakeGnss; }
            set { m_fakeGnss = value; }
        }

        public static bool DevMode {
            get { return m_devMode;}
        }

        private static Joystick.JS_Connection m_JSconnection = null;
        public static Joystick.JS_Connection JSconnection {
            get { return m_JSconnection; }
            set { m_JSconnection = value; }
        }

        private static Cl_UserRole m_UserRole = null;
        public static Cl_UserRole User {
            get { return m_UserRole; }
            set { m_UserRole = value; }
        }

        private static Dictionary<string, System.Drawing.Font> m_ResizeInfo_Normal =
                                      new Dictionary<string, System.Drawing.Font>();

        public static aldenor.Language.CL_aldenorLanguageSettings m_clResources = null;
        public static List<string> ComPorts {
            get { return m_comPorts; }
        }

        /// <summary>
        /// Set true at the end of the first ExitApplication pass, so later calls skip the
        /// disconnect-and-save block. InitApplication(bool) resets it.
        /// </summary>
        private static bool already_cleanedUp = false;

        /// <summary>
        /// Port enumerator used by GetComPorts. It is created once when the class is initialised.
        /// </summary>
        private static OBMENO_COM.OBMENO_COM comports = new OBMENO_COM.OBMENO_COM();

        /// <summary>
        /// The exe-level configuration. InitApplicationUserConfig, InitApplication and
        /// ExitApplication each reopen it with ConfigurationUserLevel.None.
        /// </summary>
        private static Configuration m_clConfigManager = null;
        public static Configuration ConfigManager {
            get { return m_clConfigManager; }
            set { m_clConfigManager = value; }
        }

        // Until a form takes the status bar over, the values are kept in StatusBarComps (callers do not test for null).
        private static StatusBar_delegate m_statusBarDelegate = (item, text) => {
            // Default sink: each call writes the text into the matching StatusBarComps field. Any
            // item other than GNSS_Genauigkeit, Korrekturdaten or PDOP lands in nrOfSatellites. A
            // form replaces this delegate through StatusBarDelegate.
            if (item == StatusBarItem.GNSS_Genauigkeit) m_statusBarComps.genauigkeit = text;
            else if (item == StatusBarItem.Korrekturdaten) m_statusBarComps.korrekturdaten = text;
            else if (item == StatusBarItem.PDOP) m_statusBarComps.pdop = text;
            else m_statusBarComps.nrOfSatellites = text;
        };
        public static StatusBar_delegate StatusBarDelegate {
            get { return m_statusBarDelegate; }
            set { m_statusBarDelegate = value; }
        }
        private static bool m_noSensorDataConnection = true;
        public static bool NoSensorDataConnections {
            get { return m_noSensorDataConnection; }
            set { m_noSensorDataConnection = value; }
        }
        
        private static bool m_noGnssDataConnection = true;
        public static bool NoGnssDataConnections {
            get { return m_noGnssDataConnection; }
            set { m_noGnssDataConnection = value; }
        }

        private static string dataRoot = string.Empty;

        /// <summary>
        /// Point type names mapped to button control names. No lookup into it is shown in this
        /// class.
        /// </summary>
        private static Dictionary<string, string> poinTypeToButton = new Dictionary<string, string>() {
            { "RingGreen", "button_pkt01" },
            { "RingOrange", "button_pkt02" },
            { "RingMagenta", "button_pkt03" },
            { "Gully", "button_pkt04" },
            { "CrossBlue", "button_pkt05" },
            { "CrossGreen", "button_pkt06" },
            { "CrossMagenta", "button_pkt07" }
        };

        private static eMyComputer myComputer = eMyComputer.Unknown;
        public static eMyComputer MyComputer {
            get { return myComputer; }
        }

        private static obmeno.PaL.CL_obmenoLineSymbolCollection obmenoLineCollection = new obmeno.PaL.CL_obmenoLineSymbolCollection();
        private static Dictionary<string, ColorDef> colorDefs = new Dictionary<string, ColorDef>();

        /// <summary>
        /// Stack of site/trade pairs. The setter replaces the whole stack instance.
        /// </summary>
        private static Stack<BaustelleGewerk> m_bstGewStack = new Stack<BaustelleGewerk>();
        public static Stack<BaustelleGewerk> BstGew {
            get { return m_bstGewStack; }
            set { m_bstGewStack = value; }
        }

        /// <summary>
        /// Placeholder sensor instances. CheckAndOrRegisterLöffel replaces them with the current
        /// bucket's sensors and later passes the same instances to removeSensorObservation, so they
        /// must keep the objects that were added.
        /// </summary>
        private static Sensor.CL_Sensor_Modbus m_Sensor_Schwenken = 
            new Sensor.CL_Sensor_Modbus("Schwenklöffelsensor", Sensor.eSensor.Schwenkloeffelsensor);
        private static Sensor.CL_Sensor_Modbus m_Sensor_Rotieren_Rotieren = 
            new Sensor.CL_Sensor_Modbus("LoeffelRotatorsensor", Sensor.eSensor.LoeffelRotatorsensor);
        private static Sensor.CL_Sensor_Modbus m_Sensor_Rotieren_Schwenken = 
            new Sensor.CL_Sensor_Modbus("RotatorSchwenksensor", Sensor.eSensor.RotatorSchwenksensor);

        /// <summary>
        /// One value per joystick signal, all starting at 0. The setter swaps in a whole
        /// dictionary, so readers holding the old reference keep seeing old values.
        /// </summary>
        private static Dictionary<eJoystickSignals, double> m_JoystickValDict = new Dictionary<eJoystickSignals, double>() {
            { eJoystickSignals.Ausleger, 0 },
            { eJoystickSignals.Stiel, 0 },
            { eJoystickSignals.Loeffel, 0 },
            { eJoystickSignals.Schwenkwinkel, 0 },
            { eJoystickSignals.Rotation, 0 },
            { eJoystickSignals.Velocity, 0 },
            { eJoystickSignals.Direction, 0 }
        };
        public static Dictionary<eJoystickSignals, double> JoystickValDict {
            get { return m_JoystickValDict; }
            set { m_JoystickValDict = value; }
        }

        private static eZoom m_Joystick_Zoom = eZoom.ZoomZero;
        public static eZoom JoystickZoom {
            get { return m_Joystick_Zoom; }
            set { m_Joystick_Zoom = value; }
        }

        private static talreLia.eView m_Joystick_View = default(talreLia.eView);
        public static talreLia.eView JoystickView {
            get { return m_Joystick_View; }
            set { m_Joystick_View = value; }
        }

        /// <summary>
        /// Replaced in CheckAndOrRegisterLöffel when the current bucket folder has a
        /// ZeroCalibration.xml.
        /// </summary>
        private static zendeNia.Neigungen.ZeroCalibration m_zeroCalibration = new zendeNia.Neigungen.ZeroCalibration();
        public static zendeNia.Neigungen.ZeroCalibration Zero_Calibration {
            get { return m_zeroCalibration; }
            set { m_zeroCalibration = value; }
        }

        /// <summary>
        /// The flag is written while holding the named "Joystick" mutex created in InitApplication.
        /// Before InitApplication runs, MutexJoystickSync is null, WaitOne throws, the catch logs
        /// the failure and the value is left unchanged.
        /// </summary>
        private static bool m_JoystickvalueProcessed = false;
        public static bool JoystickValueProcessed {
            get { return m_JoystickvalueProcessed; }
            set {
                // lockTaken stays false if WaitOne throws, so finally releases only a mutex that
                // was actually acquired.
                bool lockTaken = false;
                try {
                    lockTaken = MutexJoystickSync.WaitOne();
                    m_JoystickvalueProcessed = value;
                } catch {
                    Logger.writeToLogFile("Global: Update Joystick values fehlgeschlagen !!! ");
                } finally {
                    if (lockTaken) {
                        MutexJoystickSync.ReleaseMutex();
                    }
                }
            }
        }

        public static bool SignalOverviewVisible { get; set; }

        public static CultureInfo cultInfo = CultureInfo.InvariantCulture;

        private static object lockobj = new object();

        /// <summary>
        /// Returns the appSettings value for csKey. If the key is missing, it adds csDefault, saves
        /// the file and refreshes the cached section. Example: for an absent key "X" with default
        /// "5", it returns "5" and the config file gains X=5.
        /// </summary>
        public static string GetGlobalAppSetting(Configuration clConfigManager, string csKey, string csDefault) {
            string csResult = null;
            try {
                // A missing key makes the indexer return null, and .Value then throws; the empty
                // catch turns that into csResult == null.
                csResult = clConfigManager.AppSettings.Settings[csKey].Value;
            } catch { }
            // A key that exists with a null Value also takes this branch, and Add then throws
            // because the key is already present.
            if (csResult == null) {
                csResult = csDefault;
                clConfigManager.AppSettings.Settings.Add(csKey, csResult);
                clConfigManager.Save(ConfigurationSaveMode.Modified);
                ConfigurationManager.RefreshSection("appSettings");
            }
            return csResult;
        }
        
        /// <summary>
        /// Replaces any existing value for csKey and persists it. Remove then Add is used so a new
        /// key and an existing key are handled the same way.
        /// </summary>
        public static void SetGlobalAppSetting(Configuration clConfigManager, string csKey, string csValue) {
            try {
                clConfigManager.AppSettings.Settings.Remove(csKey);
            } catch { }
            clConfigManager.AppSettings.Settings.Add(csKey, csValue);
            clConfigManager.Save(ConfigurationSaveMode.Modified);
            // Without the refresh, ConfigurationManager.AppSettings would keep serving the values
            // cached before Save. FilenameOfFilekey reads through that cache.
            ConfigurationManager.RefreshSection("appSettings");
        }

        private static CL_LanguageSetting m_languageSetting;

        private static string m_NavigationPath = string.Empty;
        public static string NavigationPath {
            get {return m_NavigationPath; }
            set { m_NavigationPath = value; }
        }

        /// <summary>
        /// Must run before InitApplication, because InitApplication reads
        /// All_Objekte_UserConfig.MiscEntries without a null check, and ExitApplication and
        /// CheckLizenz use LanguageSetting.
        /// </summary>
        public static void InitApplicationUserConfig() {
            m_clConfigManager = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

            string csPathBase = "C:\\obmeno-pilot-data";
            
            // Language Settings auslagern
            string languageSettingsFilePath = Path.Combine(csPathBase, @"OBMENO-Navi", "Language.xml");
            string csReason = string.Empty;
            // A missing Language.xml gives a fresh CL_LanguageSetting with its default
            // ActualLanguage. On a later exit, ExitApplication writes the file back to this same
            // path.
            if (File.Exists(languageSettingsFilePath))
            {
                m_languageSetting = CL_LanguageSetting.DeserializeXML(languageSettingsFilePath, ref csReason); // letzte eingestellte Sprache holen
            }
            else
            {
                m_languageSetting = new CL_LanguageSetting();                                                 // oder initial CL_LanguageSetting()
            }
            // Applies the just-loaded language: it sets Language and LanguageObmeno, loads the
            // translated strings and sets the thread UI culture.
            SetLanguage();

            // allObjektUserConf.xml => Benutzerkonfiguration, Fenstergrössen, etc. Die Programme müssen laufen wenn diese Datei fehlt.
            string allObjektUserConfPfad = "allObjektUserConf.xml";
            csAllObjektBenutzerKonfPath = Path.Combine(csPathBase, allObjektUserConfPfad);
            Logger.writeToLogFile("userConfPath: " + csAllObjektBenutzerKonfPath);
            if (File.Exists(csAllObjektBenutzerKonfPath)) {
                try {
                    // Any exception while reading, including a bad JoystickLeft/Right number,
                    // lands in the catch and replaces the whole user config with an empty one.
                    m_clAllObjekteUserConfig = Cl_XmlSerDeser<Cl_All_Objekte_UserConfig>.DeserializeXMLFile(csAllObjektBenutzerKonfPath, ref m_doNotSaveXmls);
                    Logger.writeToLogFile("userConfPath deserialize: ok");
                    if(m_clAllObjekteUserConfig != null) {
                        // The joystick limits are parsed with the invariant culture and only
                        // logged; nothing else here uses l or r. Example: "120" gives l = 120, and
                        // "12a" throws, which resets the user config.
                        Int32 l = 0, r = 0;
                        if(m_clAllObjekteUserConfig.MiscEntries.GetValue(eMisc.JoystickLeft) != null)
                        {
                            l = System.Int32.Parse(m_clAllObjekteUserConfig.MiscEntries.GetValue(eMisc.JoystickLeft),cultInfo);
                        }
                        if (m_clAllObjekteUserConfig.MiscEntries.GetValue(eMisc.JoystickRight) != null)
                            r = System.Int32.Parse(m_clAllObjekteUserConfig.MiscEntries.GetValue(eMisc.JoystickRight), cultInfo);
                        Logger.writeToLogFile("Left: " + l.ToString() + "Right: " + r.ToString());
                    }
                } catch {
                    m_clAllObjekteUserConfig = new Cl_All_Objekte_UserConfig();
                    Logger.writeToLogFile("userConfPath deserialize: exception caught");
                }
            } else {
                m_clAllObjekteUserConfig = new Cl_All_Objekte_UserConfig();
            }
            
            // Misc-Entries, die bisher nicht vorhanden sind oder die neue Defaults erhalten sollen
            // muessen nachtraeglich nachgefuegt bzw. aktualisiert werden.
            m_clAllObjekteUserConfig.MergeMiscEntries();
        }

        /// <summary>
        /// Builds the runtime state in a fixed order. Device class and config come first, then line
        /// colours, the legacy split, the machine/site/workspace loads, the user configs, the
        /// optional migration, and then the GNSS, joystick, mutex and tilt-rotator objects.
        /// All_Objekte_UserConfig must already be set by InitApplicationUserConfig.
        /// </summary>
        public static void InitApplication() {
            string computerInfo = string.Empty;
            // Only NotImplementedException is caught, which leaves computerInfo empty. Any other
            // WMI exception propagates out of InitApplication.
            try { // no WMI (e.g. under Mono): model unknown
            ManagementObjectSearcher mosComputerInfo = new
                ManagementObjectSearcher("root\\CIMV2",
                "SELECT * FROM Win32_ComputerSystem");

            foreach (ManagementObject moComputerInfo in mosComputerInfo.Get()) {
                computerInfo = moComputerInfo["Model"].ToString();        
            }
            } catch (NotImplementedException) { }

            // Models whose name starts with "FZ" become eMyComputer.Toughpad. Everything else,
            // including an empty name, becomes Notepad.
            if (computerInfo.StartsWith("FZ")){
                myComputer = eMyComputer.Toughpad;
            } else {
                myComputer = eMyComputer.Notepad;
            }

            m_clConfigManager = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

            string csPathBase = "C:\\obmeno-pilot-data";

            // allObjekt.xml => Maschine und Baustelle
            string allObjektPfad = "allObjekt.xml";

            // allObjektMaschine.xml => Untergeordnete Objekte von Maschine
            string allObjektMaschinePfad = "allObjektMaschine.xml";

            // allObjektBaustelle.xml => Untergeordnete Objekte von Baustelle
            string allObjektBaustellePfad = "allObjektBaustelle.xml";

            // allObjektUserConf.xml => Benutzerkonfiguration
            string allObjektUserConfPfad = "allObjektUserConf.xml";

            // Workspace.xml => Zuständig für Namen (Bagger, Baustelle, Entwurf, Löffel)
            string workspacePfad = "Workspace.xml";
            string modbusPfad = "ModBus.xml";
            string bauPfad = "allObjektBaustelle.xml";

            // Set when the machine or site XML exists and cleared again when one of them fails to
            // load. The last load decides: a good machine file followed by a bad site file means
            // no migration.
            bool migration_old_data_needed = false;
            string filename = Path.Combine(csPathBase, allObjektPfad);
            string filenameAllObjekteMaschine = Path.Combine(csPathBase, allObjektMaschinePfad);
            string filenameAllObjekteBaustelle = Path.Combine(csPathBase, allObjektBaustellePfad);
            string filenameUserConfig = Path.Combine(csPathBase, allObjektUserConfPfad);
            string filenameWorkspace = Path.Combine(csPathBase, workspacePfad);
            string filenameModbus = Path.Combine(csPathBase, modbusPfad);
            string filenameBaustelle = Path.Combine(csPathBase, bauPfad);
            // dataRoot must be set before migration, because ConvertBaustelleOldToNew builds every
            // digidat source path from it.
            m_NavigationPath = dataRoot = csPathBase;

            //----------------------------------------- ProgramData ---------------------------------------------
            string userconfig_file = Path.Combine(csPathBase, "OBMENO-Navi", "UserConfig.xml");
            string userconfig_machine_file = Path.Combine(csPathBase, "OBMENO-Navi", "UserConfigMachine.xml");
            //---------------------------------------------------------------------------------------------------

            m_exitInProgress = false;

            //******************************************************

            m_alarmmonitor = new Alarm.Cl_AlarmMonitor();

            // Loads the standard line symbols so the four named colours below can be read from
            // them, and so GetColor has a default symbol.
            obmenoLineCollection.DefineStandard();
            obmeno.PaL.CL_obmenoLineSymbol greenSymbol = obmenoLineCollection.GetItem("SolidGreen");
            obmeno.PaL.CL_obmenoLineSymbol blueSymbol = obmenoLineCollection.GetItem("SolidBlue");
            obmeno.PaL.CL_obmenoLineSymbol magentaSymbol = obmenoLineCollection.GetItem("SolidMagenta");
            obmeno.PaL.CL_obmenoLineSymbol redSymbol = obmenoLineCollection.GetItem("SolidRed");

            // VD-specific
            colorDefs["SolidGreen"] = new ColorDef{ VdColorIndex=81, aldenorColor = greenSymbol.aldenorColor};
            // Each entry ties an old numeric colour index to the colour of the same-named standard
            // symbol. GetColor searches these entries when converting old line files.
            colorDefs["SolidBlue"] = new ColorDef{ VdColorIndex=159, aldenorColor = blueSymbol.aldenorColor};
            colorDefs["SolidMagenta"] = new ColorDef{ VdColorIndex=209, aldenorColor = magentaSymbol.aldenorColor};
            colorDefs["SolidRed"] = new ColorDef{ VdColorIndex=239, aldenorColor = redSymbol.aldenorColor};

            // The legacy combined allObjekt.xml is split into machine and Baustelle objects,
            // backed up as .old and deleted once the split has been saved.
            bool legacyLoaded = false;
            // Legacy path: one combined file is split into the machine and site containers by
            // copying their collections across by reference.
            if (File.Exists(filename)) {

                Cl_All_Objekte all_obj = Cl_All_Objekte.DeserializeXML(filename);
                // "new" erstellt auch key-strings

                m_clAllObjekteMaschine = new Cl_All_Objekte_Maschine();
                // The new container is built first because its constructor creates key strings.
                // The loaded collections then replace its empty ones.
                m_clAllObjekteMaschine.Löffel = all_obj.Löffel;
                m_clAllObjekteMaschine.Maschinen = all_obj.Maschinen;
                m_clAllObjekteMaschine.BaggerTypen = all_obj.BaggerTypen;
                m_clAllObjekteMaschine.WerkzeugerkennungsTypen = all_obj.WerkzeugerkennungsTypen;
                m_clAllObjekteMaschine.SensorTypen = all_obj.SensorTypen;
                m_clAllObjekteMaschine.FunkmodemTypen = all_obj.FunkmodemTypen;
                m_clAllObjekteMaschine.GrsmModemTypen = all_obj.GrsmModemTypen;
                m_clAllObjekteMaschine.Bagger = all_obj.Bagger;
                m_clAllObjekteBaustelle = new Cl_All_Objekte_Baustelle();
                m_clAllObjekteBaustelle.Baustellen = all_obj.Baustellen;
                m_clAllObjekteBaustelle.Entwuerfe = all_obj.Entwürfe;
                // Marks that the containers are filled, so the else branches below do not
                // overwrite them when the split files are missing.
                legacyLoaded = true;

                // The split is written to disk only when saving is allowed. The source is deleted
                // only in that case; the .old copy is made either way.
                if (!DoNotSaveXmls)
                {
                    m_clAllObjekteMaschine.SerializeXML();
                    m_clAllObjekteBaustelle.SerializeXML();
                }

                // Sicherung
                File.Copy(filename, filename + ".old", true);

                // Bereinigung
                if (!DoNotSaveXmls && File.Exists(filename)) File.Delete(filename);
            }

            // File.Exists checks the file under csPathBase, but loading resolves the name through
            // the DataDir and All_Objects_Maschine_info_FileName app settings. Both must name the
            // same file for the load to see it.
            if (File.Exists(filenameAllObjekteMaschine)) {
                migration_old_data_needed = true;
                try {
                    m_clAllObjekteMaschine = Cl_XmlSerDeser<Cl_All_Objekte_Maschine>.DeserializeXMLFile(FilenameOfFilekey("All_Objects_Maschine_info_FileName"), ref m_doNotSaveXmls);
                } catch {
                    // On a load failure the previous container value is kept, which may be the
                    // legacy split or null.
                    migration_old_data_needed = false;
                }
            } else if (!legacyLoaded) {
                // Initialisiere leere Maschine
                m_clAllObjekteMaschine = new Cl_All_Objekte_Maschine();
            }

            // Same pattern as the machine file, using the All_Objects_Baustelle_info_FileName key.
            if (File.Exists(filenameAllObjekteBaustelle)) {
                migration_old_data_needed = true;
                try {
                    m_clAllObjekteBaustelle = Cl_XmlSerDeser<Cl_All_Objekte_Baustelle>.DeserializeXMLFile(FilenameOfFilekey("All_Objects_Baustelle_info_FileName"), ref m_doNotSaveXmls);
                } catch {
                    migration_old_data_needed = false;
                }
            } else if (!legacyLoaded) {
                // Initialisiere leere Baustelle
                m_clAllObjekteBaustelle = new Cl_All_Objekte_Baustelle();
            }

            // Kept outside the if because the migration below reads the selected machine, bucket,
            // site and trade names from it.
            Cl_Workspace_Info wsi = null;
            // der Workspace kommt übrigens von den allobjekten
            if (File.Exists(filenameWorkspace)) {
                try {
                    wsi = Cl_XmlSerDeser<Cl_Workspace_Info>.DeserializeXMLFile(FilenameOfFilekey("Workspace_info_FileName"), ref m_doNotSaveXmls);
                    // The workspace objects are resolved from the machine container, so that
                    // container must be non-null here; otherwise the catch below gives an empty
                    // workspace.
                    m_clWorkspace = m_clAllObjekteMaschine.CreateWorkspaceFromInfo(wsi);
                    // Make sure th endianness and so on is right
                    if (m_clWorkspace.Bagger != null && !String.IsNullOrEmpty(m_clWorkspace.Bagger.BaggerTyp.Name) && !m_clWorkspace.Bagger.BaggerTyp.Name.Equals("Rover")) {
                        m_clWorkspace.Bagger.Sensoren.AdjustToNewAddressing();
                        m_clAllSensoren = m_clWorkspace.Bagger.Sensoren;
                    }
                } catch {
                    m_clWorkspace = new Cl_Workspace();
                    m_clAllSensoren = new Sensor.Cl_All_Sensoren();
                }
            } else {
                m_clWorkspace = new Cl_Workspace();
                m_clAllSensoren = new Sensor.Cl_All_Sensoren();
            }

            // If UserConfig.xml is missing, a new CL_UserConfig is placed in the GalvoNix global.
            // Either way, m_userConfig then mirrors that global object.
            string arTmp = string.Empty;
            if (File.Exists(userconfig_file)) GalvoNix.GalvoNix_Data_Navi.InitUserConfig(userconfig_file, ref arTmp);
            else GalvoNix.CL_GalvoNix_Global.m_clUserConfig = new CL_UserConfig();
            m_userConfig = GalvoNix.CL_GalvoNix_Global.m_clUserConfig;

            if (File.Exists(userconfig_machine_file)) GalvoNix.GalvoNix_Data_Navi.InitUserConfigMachine(userconfig_machine_file, ref arTmp);
            else CL_GalvoNix_Machine_Global.m_clMachineUserConfig = new CL_MachineUserConfig();
            // Same pattern for the machine user config. The migration below writes through these
            // globals and then serialises them.
            m_machineUserConfig = CL_GalvoNix_Machine_Global.m_clMachineUserConfig;

            // Migrate data
            if (migration_old_data_needed) {
                // These locals stay empty and are passed as the name arguments of the Convert
                // methods.
                string s = string.Empty;
                string es = string.Empty;
                string b = string.Empty;
                string bg = string.Empty;
                string machine = string.Empty;
                string bucket = string.Empty;
                string baustelle = string.Empty;
                string gewerk = string.Empty;

                // migration
                if (wsi != null) {
                    machine = wsi.Bagger_Name;
                    bucket = wsi.Löffel_Name;
                    baustelle = wsi.Baustelle_Name;
                    gewerk = wsi.Entwurf_Name;
                }

                // Every old machine is converted. Rover and RoverSimulator types go to rover
                // files, all others to machine files. The one whose name matches the workspace
                // machine becomes the current rover or machine.
                if (m_clAllObjekteMaschine != null) {
                    GalvoNix.CL_Machine m = null;
                    // create new attributes, dimensions, sensors
                    foreach (KeyValuePair<string, Cl_Maschine> kvp in m_clAllObjekteMaschine.Maschinen) {
                        // Assumes every entry has a Bagger with a BaggerTyp; a null there throws
                        // out of InitApplication.
                        if (kvp.Value.Bagger.BaggerTyp.Name == "Rover" || kvp.Value.Bagger.BaggerTyp.Name == "RoverSimulator") {
                            // rover
                            GalvoNix.CL_Rover r = new CL_Rover(kvp.Value.Name);
                            ConvertRoverOldToNew(kvp.Value, r, s);
                            if (kvp.Value.Name == machine) {
                                CL_GalvoNix_Global.m_clUserConfig.Rover = r;
                            }
                        } else {
                            m = new GalvoNix.CL_Machine(kvp.Value.Name);
                            ConvertMachineOldToNew(kvp.Value, m, s, es);
                            if(kvp.Value.Name == machine) {
                                CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine = m;
                            }
                        }
                    }
                }
                // Every old site is converted into the new folder layout with its trades. The one
                // named in the workspace becomes the current Baustelle in the user config.
                if (m_clAllObjekteBaustelle != null) {
                    GalvoNix.CL_Baustelle beta = null;
                    foreach (KeyValuePair<string, Cl_Baustelle> kvp in m_clAllObjekteBaustelle.Baustellen) {
                        beta = new GalvoNix.CL_Baustelle(kvp.Value.Name);
                        ConvertBaustelleOldToNew(kvp.Value, beta, b, bg);
                        if(kvp.Value.Name == baustelle) {
                            CL_GalvoNix_Global.m_clUserConfig.Baustelle = beta;
                        }
                    }
                }

                // create Obmeno-Navi-ProgramData folder structure
                if (!System.IO.Directory.Exists(Path.Combine(csPathBase, "OBMENO-Navi"))) System.IO.Directory.CreateDirectory(Path.Combine(csPathBase, "OBMENO-Navi"));

                // write all neccessary XMLs
                CL_GalvoNix_Global.m_clUserConfig.SerializeXML(userconfig_file, ref arTmp);
                CL_GalvoNix_Machine_Global.m_clMachineUserConfig.SerializeXML(userconfig_machine_file, ref arTmp);
                // The XMLs just written are read back through GalvoNix, so its globals hold the
                // freshly loaded objects rather than the in-memory ones.
                GalvoNix.GalvoNix_Data_Navi.InitUserConfig(userconfig_file, ref arTmp);
                GalvoNix.GalvoNix_Data_Navi.InitUserConfigMachine(userconfig_machine_file, ref arTmp);

                // cleanup old Data and rest after migration
                try {
                    // The old digidat tree is deleted only after conversion, because
                    // ConvertBaustelleOldToNew copies its files from there. A failed delete is
                    // ignored.
                    System.IO.Directory.Delete(Path.Combine(csPathBase, "digidat"), true);
                } catch { }
                string[] fileEntries = System.IO.Directory.GetFiles(csPathBase);
                foreach (string fileName in fileEntries) {
                    // Deletes every file directly in the data folder whose full path contains
                    // "\log". Example: "C:\obmeno-pilot-data\log1.txt" matches.
                    if (fileName.Contains("\\log")) {
                        try {
                            System.IO.File.Delete(fileName);                        
                        } catch { }
                    }
                }

                //-----------------------------------old ProgramData -------------------------------
                try { System.IO.File.Delete(filenameAllObjekteMaschine); } catch { }
                // The old split files go last, so a crash earlier in migration leaves them in
                // place and migration runs again on the next start.
                try { System.IO.File.Delete(filenameAllObjekteBaustelle); } catch { }
                //--------------------------------------------------------------------------
            }

            //------------------------------------------------------------------------------------------------------------
            m_UserRole = new Cl_UserRole(eUserRole.Expert);

            // Fresh GNSS state objects for the main antenna, the base station and each status
            // value. The status bar and alarms read them through the properties above.
            m_Antenna = new GNSS.Cl_GpsSource_Rcv(GNSS.eGpsSource.Main);
            m_baseStation = new GNSS.Cl_GpsSource_Rcv(GNSS.eGpsSource.Base);
            m_Satellites = new GNSS.Cl_Satellites();
            m_Heading = new GNSS.Cl_Heading();
            m_pdop = new GNSS.Cl_PDOP();
            m_GPS_Genauigkeit = new GNSS.Cl_GPS_Genauigkeit();
            // The stored limit is parsed with the invariant number format, so "0.05" gives 0.05. A
            // value that does not parse throws out of InitApplication.
            if (All_Objekte_UserConfig.MiscEntries.GetValue(eMisc.AccuracyLimit) != null) m_GPS_Genauigkeit.Limit =
                double.Parse(All_Objekte_UserConfig.MiscEntries.GetValue(eMisc.AccuracyLimit), cultInfo.NumberFormat);
            m_GPS_Korrekturdaten = new GNSS.Cl_Korrekturdaten();
            m_CorrectionAge = new GNSS.Cl_CorrectionAge();
            m_Pitch = new GNSS.Cl_Pitch();
            m_BaseLineLengthAndId = new GNSS.Cl_BaseLineLengthAndId();


            SignalOverviewVisible = false;
 
            // Each joystick axis wrapper is created with a fixed label. They are exposed read-only
            // through the Js*sensor properties.
            m_JsAuslegersensor = new Joystick.JS_Sensor("Ausleger");
            m_JsStielsensor = new Joystick.JS_Sensor("Stiel");
            m_JsLoeffelsensor = new Joystick.JS_Sensor("Loeffel");
            m_JsSchwenksensor = new Joystick.JS_Sensor("Schwenk");
            m_JsRotationsensor = new Joystick.JS_Sensor("Rotation");
            m_JsHeadingsensor = new Joystick.JS_Sensor("Heading");

            CheckProcessesRunning();
            // Only logs. The condition matches a non-Rover machine whose name does not contain
            // "imulat" while no sensor data connection exists.
            if (m_clWorkspace.Bagger != null && !String.IsNullOrEmpty(Workspace.Bagger.BaggerTyp.Name) 
                && !m_clWorkspace.Bagger.BaggerTyp.Name.Equals("Rover") && m_noSensorDataConnection && !m_clWorkspace.Bagger.Name.Contains("imulat")) {
                Logger.writeToLogFile("*** InitApplication");
            }

            NaviWorkingStartMode = false;
            // Both flags start true, so this is true at startup until a connection clears one of
            // them.
            m_noDataConnections = m_noGnssDataConnection && m_noSensorDataConnection;

            // Named mutexes are system-wide, so any process opening the same name shares them.
            // false means this thread does not own them on creation.
            mutexTcpSync = new Mutex(false,"Connections");
            ShowSkyPlot = false;

            mutexJoystickSync = new Mutex(false, "Joystick");
            mutexConnectionFakeSync = new Mutex(false, "ConnectionFake");

            // TrList.bin next to the executable is decrypted and processed into the tilt-rotator
            // list, and the processed file under the data folder is deleted afterwards. Without
            // TrList.bin, ListTiltrotatoren stays null and SetGetTiltrotator throws on it.
            string sTilt_fn = Path.Combine(Application.StartupPath, "TrList.bin");

            if (File.Exists(sTilt_fn)) {
                Crypt.TiltRotator tr_dp = new Crypt.TiltRotator();
                tr_dp.Decryptify(sTilt_fn);
                sTilt_fn = @"C:\obmeno-pilot-data\OBMENO-Navi\TrList";
                m_ListTiltrotatoren = tr_dp.ProcessData(sTilt_fn);
                // löschen
                File.Delete(sTilt_fn);
            }

            // Diagnostics start with logging off, at fatal level, with nothing selected.
            Diagnostics = new sDiagnosis() { log = false, 
                level = eLevel.fatal, 
                what = eDiagWhat.nothing };

            ProcessControl = null;
        }

        /// <summary>
        /// Entry point that also sets DevMode. already_cleanedUp is cleared so that a later
        /// ExitApplication performs the full disconnect-and-save pass again.
        /// </summary>
        public static void InitApplication(bool developerMode) {
            m_devMode = developerMode;
            already_cleanedUp = false;    // Init for saftey

            InitApplication();
        }

        /// <summary>
        /// Applies LanguageSetting.ActualLanguage. Language and LanguageObmeno are set from it, the
        /// "Navi" string resources are loaded for that language, and the thread UI culture is
        /// chosen. Any exception is logged with every inner exception message and otherwise
        /// swallowed, so an earlier language may stay partly in effect.
        /// </summary>
        public static void SetLanguage() {
            try {
                Logger.writeToLogFile("*** Setlanguage ...");
                // LanguageSetting must be non-null, which InitApplicationUserConfig ensures; a
                // null here is caught and logged below.
                string lang = LanguageSetting.ActualLanguage;

                LanguageObmeno = lang;

                // ActualLanguage must be an exact eAldenorLanguage member name, or parsing
                // throws. The exception is logged and the remaining language steps are skipped.
                Language = (aldenor.Language.eAldenorLanguage)Enum.Parse(typeof(aldenor.Language.eAldenorLanguage),
                    lang);


                Logger.writeToLogFile("*** Setlanguage LoadStringsFromFile ...");
                // m_clResources is replaced on each call. ResetLanguage and the switch below
                // require it to be non-null.
                ITranslation translation = Translation.Instance;
                m_clResources = translation.Init("Navi",
                    Properties.Resources.garviLor_Resources_Navi,
                    Language);

                // dev_DE and any unlisted language use the internal strings with German UI
                // culture. Czech is mapped to the culture name "cs".
                switch (Language) {
                    // Only the listed long names get their own UI culture. The short names (DE, EN
                    // and so on) fall to default, which uses internal strings and German culture;
                    // "cs" is used for Czech.
                    case aldenor.Language.eAldenorLanguage.eAldenorLanguage_dev_DE:
                        m_clResources.m_bUseInternal = true;
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("de");
                        break;
                    case aldenor.Language.eAldenorLanguage.eAldenorLanguage_de_DE:
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("de");
                        break;
                    case aldenor.Language.eAldenorLanguage.eAldenorLanguage_en_GB:
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
                        break;
                    case aldenor.Language.eAldenorLanguage.eAldenorLanguage_it_IT:
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("it");
                        break;
                    case aldenor.Language.eAldenorLanguage.eAldenorLanguage_fr_FR:
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("fr");
                        break;
                    case aldenor.Language.eAldenorLanguage.eAldenorLanguage_es_ES:
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("es");
                        break;
                    case aldenor.Language.eAldenorLanguage.eAldenorLanguage_pl_PL:
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("pl");
                        break;
                    case aldenor.Language.eAldenorLanguage.eAldenorLanguage_cz_CZ:
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("cs");
                        break;
                    default:
                        m_clResources.m_bUseInternal = true;
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("de");
                        break;
                }
            } catch(Exception e) {
                // s collects the whole exception chain joined by newlines, but only the log
                // entries leave this method.
                Logger.writeToLogFile("*** Setlanguage Exception: " + e.Message);
                string s = e.Message;
                Exception inner = e.InnerException;
                while(inner != null) {
                    Logger.writeToLogFile("*** Setlanguage Exception: " + inner.Message);
                    s = s + "\n" + inner.Message;
                    inner = inner.InnerException;
                }
            }
        }

        /// <summary>
        /// Writes the current Language back into LanguageSetting and refreshes the UI culture,
        /// resource language and listeners, without reloading the resources. m_clResources must
        /// already exist from SetLanguage.
        /// </summary>
        public static void ResetLanguage() {
            // Sprache aus der CL_LanguageSetting holen, DEV abfangen
            LanguageSetting.ActualLanguage = Language.ToString().ToUpper();
            // ToUpper gives "DE" for member DE. SetLanguage parses case-sensitively, so only
            // members whose upper-case name is the member name itself read back unchanged.
            switch (Language) {
                case aldenor.Language.eAldenorLanguage.eAldenorLanguage_dev_DE:
                    m_clResources.m_bUseInternal = true;
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("de");
                    break;
                case aldenor.Language.eAldenorLanguage.eAldenorLanguage_de_DE:
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("de");
                    break;
                case aldenor.Language.eAldenorLanguage.eAldenorLanguage_en_GB:
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
                    break;
                case aldenor.Language.eAldenorLanguage.eAldenorLanguage_it_IT:
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("it");
                    break;
                case aldenor.Language.eAldenorLanguage.eAldenorLanguage_fr_FR:
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("fr");
                    break;
                case aldenor.Language.eAldenorLanguage.eAldenorLanguage_es_ES:
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("es");
                    break;
                case aldenor.Language.eAldenorLanguage.eAldenorLanguage_pl_PL:
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("pl");
                    break;
                case aldenor.Language.eAldenorLanguage.eAldenorLanguage_cz_CZ:
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("cs");
                    break;
                default:
                    m_clResources.m_bUseInternal = true;
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("de");
                    break;
            }

            LanguageObmeno = LanguageSetting.ActualLanguage;

            // The resource object switches language in place, so strings looked up after this use
            // Language.
            m_clResources.AktLanguage = Language;

            // The single listener (typically the UI) is called last, after culture and resources
            // are already switched.
            if (m_SetLanguageDelegate != null) {
                m_SetLanguageDelegate();
            }
        }

        /// <summary>
        /// Records the design-time fonts of a form and of its direct child controls, keyed
        /// "FormName" and "FormName.ControlName". Only the first call per form name records
        /// anything. Nested controls are not included, and two direct children with the same name
        /// throw on Add.
        /// </summary>
        public static void Init_ResizeInfo(Form form) {
            if (m_ResizeInfo_Normal.ContainsKey(form.Name)) {
                //already initialized    
            } else {
                m_ResizeInfo_Normal.Add(form.Name, form.Font);
                foreach (System.Windows.Forms.Control c in form.Controls) {
                    m_ResizeInfo_Normal.Add(form.Name + "." + c.Name, c.Font);
                }
            }
        }

        /// <summary>
        /// Returns the font recorded by Init_ResizeInfo for a key such as "MainForm.button1", or
        /// null if that key was never recorded.
        /// </summary>
        public static Font Get_NormalFont(string id) {
            Font buf;
            if (m_ResizeInfo_Normal.TryGetValue(id, out buf)) {
                return buf;
            } else {
                return null;
            }
        }

        /// <summary>
        /// Fills response by reassigning the ref argument. Clear empties the caller's original list
        /// first, so references to it see an empty list. ComPortListWithDetails "false" or absent
        /// gives the filtered Liste(); any other stored value gives ListeAlle().
        /// </summary>
        public static void GetComPorts(ref List<string> response) {            
            response.Clear();

            if (m_clAllObjekteUserConfig != null && m_clAllObjekteUserConfig.MiscEntries != null) {
                if (m_clAllObjekteUserConfig.MiscEntries.GetValue(eMisc.ComPortListWithDetails) != null) {
                    // The comparison is exact and case-sensitive, so "False" selects the full
                    // list.
                    if (m_clAllObjekteUserConfig.MiscEntries.GetValue(eMisc.ComPortListWithDetails) == "false") {
                        // diese funktion filtert nur alle unbekannten comports raus
                        // und listet sie, wie sie angeschlossen sind
                        response = comports.Liste().Keys.ToList();
                        return;
                    }
                    response = comports.ListeAlle().Keys.ToList();
                    return;
                }
            }
            response = comports.Liste().Keys.ToList();
        }

        // Erzeugt den Dateinamen aus einem Key 
        public static String FilenameOfFilekey(String fileKey) {
            // Combines the DataDir app setting with the file name stored under fileKey. If either
            // key is missing, Path.Combine receives null and throws ArgumentNullException. If the
            // stored name is rooted, Path.Combine returns it unchanged.
            String filename = ConfigurationManager.AppSettings[fileKey];
            // mein Datenverzeichnis
            String dataDir = ConfigurationManager.AppSettings["DataDir"];
            // Erzeuge dadurch einen absoluter Pfad
            filename = Path.Combine(dataDir, filename);
            return filename;
        }

        // Erzeugt den Dateinamen aus einem Key 
        public static String FilenameOfFilekey(String dirKey, string subdir, String fileKey) {
            // Like the single-key overload, but inserts subdir between DataDir and the file name
            // when subdir has text. dirKey is not read; the directory always comes from DataDir.
            // Example: DataDir "D", subdir "S", file "f.xml" gives "D\S\f.xml".
            String filename = ConfigurationManager.AppSettings[fileKey];
            string dataDir = ConfigurationManager.AppSettings["DataDir"];
            if (!String.IsNullOrWhiteSpace(subdir)) {
                dataDir = System.IO.Path.Combine(dataDir, subdir);
            }
            filename = System.IO.Path.Combine(dataDir, filename);
            return filename;
        }

        /// <summary>
        /// Restarts measuring in a fixed order: stop, detach the completion handlers, reattach
        /// them, start again. Detaching first keeps the handlers from being attached twice.
        /// m_clMesssystem must be set before this is called.
        /// </summary>
        public static void MesssystemReset() {
            Logger.writeToLogFile("MessSystemReset");
            // Stoppe Messsystem
            m_clMesssystem.MessungStop();
            if (m_clAllSensoren != null) {
                m_clAllSensoren.UnwireMessungComplete(m_clMesssystem);
            }
            // Messsystem starten
            m_clAllSensoren.WireMessungComplete(m_clMesssystem);
            m_clMesssystem.MessungStart();
        }

        private bool checkOldStructure() {
            return false;
        }

        private static void CheckProcessesRunning() {
        }

        /// <summary>
        /// Restarts GNSS communication on TCP or serial. Stop runs before Start in both branches,
        /// and both use the NMEA mode, whatever m_GnssMode holds.
        /// </summary>
        public static void GnnsConnectionsChangeMode(Cl_Connection.ConnectionMode mode) {
            // only gnss connection must be changed - 
            // disconnect and reconnect serial or tcp connection
            Logger.writeToLogFile("*** GnnsConnectionsChangeMode");
            if(mode == Cl_Connection.ConnectionMode.ConnTcp) {
                GNSS.Cl_GNSS_Com.Stop();
                GNSS.Cl_GNSS_Com.Start(GNSS.GnssMode.GnssNmea, Cl_Connection.ConnectionMode.ConnTcp);
            } else {
                GNSS.Cl_GNSS_Com.Stop();
                GNSS.Cl_GNSS_Com.Start(GNSS.GnssMode.GnssNmea, Cl_Connection.ConnectionMode.ConnSerial);
            }
        }

        public static void ExitApplication() {
            // Set before anything else so other code can tell that shutdown has begun while
            // connections are being closed.
            m_exitInProgress = true;
            Logger.writeToLogFile("Exiting Application");
            // Full cleanup runs once. Later calls only stop the splash screen, then fall through
            // to close it, check the licence and exit.
            if (!already_cleanedUp) {
                try {
                    // Sensors are disconnected before GNSS, and the joystick link is closed and
                    // cleared so no further values arrive during the writes below.
                    Logger.writeToLogFile("Exiting Application: Disconnect everything ...");
                    // close open connections
                    Cl_Connections.Disconnect(Cl_Connections.ConnectionTarget.Sensors, Cl_Connections.eDisconnectReason.normal);
                    Cl_Connections.Disconnect(Cl_Connections.ConnectionTarget.Gnss, Cl_Connections.eDisconnectReason.normal);
                    if (JSconnection != null) {
                        JSconnection.Close();
                        JSconnection = null;
                    }

                    #region Schreibvorgänge
                    // Points and lines are saved through the registered delegate before the
                    // configuration files are written.
                    if (m_SavePointsAndLinesDelegate != null) {
                        m_SavePointsAndLinesDelegate();
                    }

                    m_clConfigManager = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

                    string csPathBase = "C:\\obmeno-pilot-data";
                    bool eWgs84 = false;

                    string s = string.Empty;

                    // prepare folders
                    if (!System.IO.Directory.Exists(Path.Combine(csPathBase, "OBMENO-Navi"))) System.IO.Directory.CreateDirectory(Path.Combine(csPathBase, "OBMENO-Navi"));

                    // write all neccessary XMLs
                    if (UserConfig != null) UserConfig.SerializeXML(Path.Combine(csPathBase, "OBMENO-Navi", "UserConfig.xml"), ref s);
                    if (LanguageSetting != null) LanguageSetting.SerializeXML(Path.Combine(csPathBase, "OBMENO-Navi", "Language.xml"), ref s);
                    // For a rover, the entity type is recorded in the machine config before it is
                    // saved. The next branch handles every other type.
                    if (m_machineType == GalvoNix_Data_Navi.eEntity.Rover || m_machineType == GalvoNix_Data_Navi.eEntity.RoverSimulator) {
                        MachineUserConfig.ActualEntity = m_machineType;
                    }
                    // For non-rover machines, a Schwenkloeffelsensor entry is removed from the
                    // Modbus sensor list before saving. CheckAndOrRegisterLöffel takes that sensor
                    // from the bucket instead.
                    if (m_machineType != GalvoNix_Data_Navi.eEntity.Rover 
                        && m_machineType != GalvoNix_Data_Navi.eEntity.RoverSimulator 
                        && MachineUserConfig != null) {
                        // remove SchwenkKlLoeffelsensor
                        Sensor.CL_Sensor_Modbus s6 = MachineUserConfig.Machine.Sensors.Sensoren.Sensoren_Modbus.Sensoren.Find(o =>
                            o.SensorTyp == Sensor.eSensor.Schwenkloeffelsensor);
                        if(s6 != null) MachineUserConfig.Machine.Sensors.Sensoren.Sensoren_Modbus.Sensoren.Remove(s6);
                    }
                    MachineUserConfig.SerializeXML(Path.Combine(csPathBase, "OBMENO-Navi", "UserConfigMachine.xml"), 
                        ref s);

                    // The user-config XML is written only when the file does not exist yet, so an
                    // existing file is never overwritten here.
                    if (!System.IO.File.Exists(AllObjektUserConfPath)) All_Objekte_UserConfig.SerializeXML();

                    // After this the alarm monitor is null. DisableAlarms(target, reason) returns
                    // early in that case, but the other alarm methods dereference it.
                    m_alarmmonitor.StopSkyplotTimer();
                    m_alarmmonitor = null;

                    m_noSensorDataConnection = true;
                    m_noGnssDataConnection = true;

                    try {
                        if (ProcessControl != null) {
                            ProcessControl.Stop();
                        }
                    } catch { }

                    #endregion Schreibvorgänge

                    // A false result from Stop only means the splash service did not answer; it is
                    // logged, not treated as a failure.
                    if (!SplashScreenClient.Stop()) Logger.writeToLogFile("*** Stop(): SplashScreenService not available! ***");
                } catch (Exception e) {
                    // Any exception in the block above stops the remaining steps and shows its
                    // message in a dialog. already_cleanedUp is still set afterwards, so the steps
                    // are not retried.
                    using (ObmenoMessageBox mb = new ObmenoMessageBox(MsgTitle.obmeno_Bedienfehler,
                                                            ButLayout.OK,
                                                            "\r\nExit fehlgeschlagen: \r\n" + e.Message,
                                                            new Point(0, 0),
                                                            new Size(720, 560))) {
                        if(mb.ShowDialog() == DialogResult.OK) {
                            mb.Dispose();
                        }
                    }
                }
                already_cleanedUp = true;
            } else {
                if (!SplashScreenClient.Stop()) Logger.writeToLogFile("*** Stop(): SplashScreenService not available! ***");
            }


            // Each of the following steps runs even if the cleanup block failed.
            try {           // teils entkoppelt geht das
                SplashScreenClient.Close();
            } catch {
                Logger.writeToLogFile("*** Close(): SplashScreenService not available! ***");
            }

            // The licence check runs during shutdown as well. It can call Application.Exit itself,
            // and Exit is then called again below.
            CheckLizenz();

            try {
                Application.Exit();
            } catch (Exception) {
            }
        }

        /// <summary>
        /// Returns the stored misc value for key, or an empty string when the entry or the misc
        /// list is absent. All_Objekte_UserConfig itself must be non-null.
        /// </summary>
        public static string GetUserConfigEntry(eMisc key) {
            if(All_Objekte_UserConfig.MiscEntries != null) {
                if(All_Objekte_UserConfig.MiscEntries.GetValue(key) != null) return All_Objekte_UserConfig.MiscEntries.GetValue(key);
            }
            return string.Empty;
        }

        /// <summary>
        /// Checks whether name is already used among the current objects of the given kind. Site,
        /// machine, track and rover names are global; trades are looked up in the current site;
        /// buckets, loader buckets and blades in the current site and machine; rods in the current
        /// rover.
        /// </summary>
        public static bool EntityAlreadyExists(Entity entity, string name) {
            switch(entity) {
                case Entity.Baustelle:
                    return GalvoNix.GalvoNix_Data_Navi.GetNamesOfEntityObjects(GalvoNix.GalvoNix_Data_Navi.eEntity.Baustelle, GalvoNix_Data_Navi.eStatus.Current, string.Empty, string.Empty, string.Empty).Contains(name);
                case Entity.Entwurf:
                    return GalvoNix.GalvoNix_Data_Navi.GetNamesOfEntityObjects(GalvoNix.GalvoNix_Data_Navi.eEntity.Gewerk, GalvoNix_Data_Navi.eStatus.Current, UserConfig.Baustelle.Name, string.Empty, string.Empty).Contains(name);
                case Entity.Löffel:
                    return GalvoNix.GalvoNix_Data_Navi.GetNamesOfEntityObjects(GalvoNix.GalvoNix_Data_Navi.eEntity.Anbaugeraet, GalvoNix_Data_Navi.eStatus.Current, UserConfig.Baustelle.Name, MachineUserConfig.Machine.Name, string.Empty).Contains(name);
                case Entity.Ladeschaufel:
                    return GalvoNix.GalvoNix_Data_Navi.GetNamesOfEntityObjects(GalvoNix.GalvoNix_Data_Navi.eEntity.Ladeschaufel, GalvoNix_Data_Navi.eStatus.Current, UserConfig.Baustelle.Name, MachineUserConfig.Machine.Name, string.Empty).Contains(name);
                case Entity.Schild:
                    return GalvoNix.GalvoNix_Data_Navi.GetNamesOfEntityObjects(GalvoNix.GalvoNix_Data_Navi.eEntity.Schild, GalvoNix_Data_Navi.eStatus.Current, UserConfig.Baustelle.Name, MachineUserConfig.Machine.Name, string.Empty).Contains(name);
                case Entity.Maschine:
                    return GalvoNix.GalvoNix_Data_Navi.GetNamesOfEntityObjects(GalvoNix.GalvoNix_Data_Navi.eEntity.Bagger, GalvoNix_Data_Navi.eStatus.Current, string.Empty, string.Empty, string.Empty).Contains(name);
                case Entity.Raupe:
                    return GalvoNix.GalvoNix_Data_Navi.GetNamesOfEntityObjects(GalvoNix.GalvoNix_Data_Navi.eEntity.Raupe, GalvoNix_Data_Navi.eStatus.Current, string.Empty, string.Empty, string.Empty).Contains(name);
                case Entity.Rover:
                    return GalvoNix.GalvoNix_Data_Navi.GetNamesOfEntityObjects(GalvoNix.GalvoNix_Data_Navi.eEntity.Rover, GalvoNix_Data_Navi.eStatus.Current, string.Empty, string.Empty, string.Empty).Contains(name);
                case Entity.Stab:
                    return GalvoNix.GalvoNix_Data_Navi.GetNamesOfEntityObjects(GalvoNix.GalvoNix_Data_Navi.eEntity.Stab, GalvoNix_Data_Navi.eStatus.Current, UserConfig.Rover.Name, string.Empty, string.Empty).Contains(name);
                // Any other entity kind reports true, so callers treat the name as taken.
                default:
                    return true;
            }
        }

        /// <summary>
        /// Switches off the alarms of one connection target under lockobj. A normal disconnect also
        /// removes them from AlarmsRequired; any other reason keeps them required so EnableAlarms
        /// can turn them on again. A null alarm monitor, as after ExitApplication, ends the call
        /// early.
        /// </summary>
        public static void DisableAlarms(Cl_Connections.ConnectionTarget target,
            Cl_Connections.eDisconnectReason reason) {
            Logger.writeToLogFile(" *** Disabling " + target.ToString() + " alarms ...");
            lock (lockobj) {
                // Works on a local copy of the field, so ExitApplication clearing m_alarmmonitor
                // during the call has no effect on it.
                var alarmmonitor = m_alarmmonitor;
                if (alarmmonitor == null) return;
                List<Alarm.Cl_Alarm> list_sensors = new List<Alarm.Cl_Alarm> {
                    alarmmonitor.Alarm_Auslegersensor,
                    alarmmonitor.Alarm_Ausleger3sensor,
                    alarmmonitor.Alarm_Verstellauslegersensor,
                    alarmmonitor.Alarm_Stielsensor,
                    alarmmonitor.Alarm_Löffelschwingsensor,
                    alarmmonitor.Alarm_Schwenklöffelsensor,
                    alarmmonitor.Alarm_OberwagenLaengssensor,
                    alarmmonitor.Alarm_OberwagenQuersensor,
                    alarmmonitor.Alarm_Schwenkauslegersensor
                };
                List<Alarm.Cl_Alarm> list_gnss = new List<Alarm.Cl_Alarm> {
                    alarmmonitor.Alarm_Übertragung,
                    alarmmonitor.Alarm_KorrekturdatenAlter,
                    alarmmonitor.Alarm_BasislinienLaengeUndId,
                    alarmmonitor.Alarm_Genauigkeit,
                    alarmmonitor.Alarm_Gps,
                    alarmmonitor.Alarm_Satellit,
                    alarmmonitor.Alarm_Heading
                };
                // Picks the GNSS alarms for the GNSS target and the excavator sensor alarms for
                // any other target. The two checks below can still override this for Sensors.
                List<Alarm.Cl_Alarm> list = target == Cl_Connections.ConnectionTarget.Gnss ? list_gnss : list_sensors;

                // For a hybrid excavator, a sensor disconnect only switches off the heading alarm
                // and returns. No sensor alarms are changed and no sensors are unwired.
                if (target == Cl_Connections.ConnectionTarget.Sensors &&
                    MachineUserConfig.Machine.Attributes.Typ == GalvoNix.MaschinenTyp.HybridBagger) {
                    alarmmonitor.SetAlarmStatus(alarmmonitor.Alarm_Heading, false);
                    if (reason == Cl_Connections.eDisconnectReason.normal)
                        alarmmonitor.AlarmsRequired.Remove(alarmmonitor.Alarm_Heading);
                    return;
                }
                // For a track machine, only the mast and blade alarms are switched off, and the
                // mast and blade sensors are unwired. An exception stops the loop, is logged, and
                // the method returns.
                if ((MachineUserConfig.Machine.Attributes.Typ == GalvoNix.MaschinenTyp.Raupe || MachineUserConfig.Machine.Attributes.Typ == GalvoNix.MaschinenTyp.RaupeAutomatisiert) 
                    && target == Cl_Connections.ConnectionTarget.Sensors) {
                    try {
                        List<Alarm.Cl_Alarm> templist = new List<Alarm.Cl_Alarm> {
                            alarmmonitor.Alarm_Raupenmast,
                            alarmmonitor.Alarm_Schild
                        };
                        foreach (var alarm in templist) {
                            alarmmonitor.SetAlarmStatus(alarm, false);
                            if (reason == Cl_Connections.eDisconnectReason.normal)
                                alarmmonitor.AlarmsRequired.Remove(alarm);
                        }
                        MachineUserConfig.Schild.Sensors.MastSensor.UnWireAlarm();
                        MachineUserConfig.Schild.Sensors.ShieldSensor.UnWireAlarm();
                    } catch (Exception alarmexception) {
                        Logger.writeToLogFile("(DisableAlarms1) Exception caught: " +
                                              alarmexception.Message);
                    }
                    return;
                }
                // One failing alarm stops the loop; the rest of the list keeps its state. The
                // exception is only logged.
                try {
                    foreach (var alarm in list) {
                        alarmmonitor.SetAlarmStatus(alarm, false);
                        if (reason == Cl_Connections.eDisconnectReason.normal)
                            alarmmonitor.AlarmsRequired.Remove(alarm);
                    }
                } catch (Exception alarmexception) {
                    Logger.writeToLogFile("(DisableAlarms1) Exception caught: " + 
                        alarmexception.Message);
                }
                // A normal sensor disconnect detaches the alarm handlers of every Modbus sensor.
                // Any other reason calls CallMessungComplete on the measuring system instead, so
                // m_clMesssystem must be set in that case.
                if (target == Cl_Connections.ConnectionTarget.Sensors) {
                    if (reason == Cl_Connections.eDisconnectReason.normal) {
                        try {
                            foreach (var sensor in m_clAllSensoren.Sensoren_Modbus.Sensoren)
                                sensor.UnWireAlarm();
                        } catch (Exception alarmexception) {
                            Logger.writeToLogFile("(DisableAlarms1) Exception caught: " + 
                                alarmexception.Message);
                        }
                    } else {
                        m_clMesssystem.CallMessungComplete();
                    }
                }
            }
        }

        /// <summary>
        /// Switches on the alarms of one target. Unlike DisableAlarms, it takes no lock and has no
        /// null check, so the alarm monitor and MachineUserConfig.Machine must both exist.
        /// </summary>
        public static void EnableAlarms(Cl_Connections.ConnectionTarget target) {
            var alarmmonitor = m_alarmmonitor;
            if (target == Cl_Connections.ConnectionTarget.Sensors) {
                Logger.writeToLogFile(" *** Enabling sensor alarms ...");
                // For machines other than track machines, the five base sensor alarms are always
                // enabled. Optional sensor alarms are added only if they are still in
                // AlarmsRequired, which a normal DisableAlarms or CheckAndOrRegisterLöffel may
                // have cleared.
                if(MachineUserConfig.Machine.Attributes.Typ != GalvoNix.MaschinenTyp.Raupe && 
                    !(MachineUserConfig.Machine.Attributes.Typ == GalvoNix.MaschinenTyp.RaupeAutomatisiert)) {
                    List<Alarm.Cl_Alarm> templist = new List<Alarm.Cl_Alarm> {
                        alarmmonitor.Alarm_Auslegersensor,
                        alarmmonitor.Alarm_Löffelschwingsensor,
                        alarmmonitor.Alarm_OberwagenLaengssensor,
                        alarmmonitor.Alarm_OberwagenQuersensor,
                        alarmmonitor.Alarm_Stielsensor
                    };

                    if(alarmmonitor.AlarmsRequired.Contains(alarmmonitor.Alarm_Schwenklöffelsensor)) {
                        // Loeffelrotation
                        templist.Add(alarmmonitor.Alarm_Schwenklöffelsensor);
                    }

                    if(alarmmonitor.AlarmsRequired.Contains(alarmmonitor.Alarm_Verstellauslegersensor)) {
                        templist.Add(alarmmonitor.Alarm_Verstellauslegersensor);                        // Verstellausleger
                    }

                    if(alarmmonitor.AlarmsRequired.Contains(alarmmonitor.Alarm_Ausleger3sensor)) {
                        templist.Add(alarmmonitor.Alarm_Ausleger3sensor);                               // Ausleger3
                    }

                    if(alarmmonitor.AlarmsRequired.Contains(alarmmonitor.Alarm_RotatorSchwenksensor)) {
                        templist.Add(alarmmonitor.Alarm_RotatorSchwenksensor);                          // LoeffelrotatorSchwenken
                    }

                    if(alarmmonitor.AlarmsRequired.Contains(alarmmonitor.Alarm_Rotatorsensor)) {
                        templist.Add(alarmmonitor.Alarm_Rotatorsensor);                                 // LoeffelrotatorRotieren
                    }

                    if(alarmmonitor.AlarmsRequired.Contains(alarmmonitor.Alarm_Schwenkauslegersensor)) {
                        templist.Add(alarmmonitor.Alarm_Schwenkauslegersensor);                         // Schwenkausleger
                    }


                    foreach(var alarm in templist) {
                        alarmmonitor.SetAlarmStatus(alarm, true);

                    }

                    // The heading alarm is enabled as a sensor alarm only for a hybrid excavator,
                    // matching the hybrid branch in DisableAlarms.
                    if(MachineUserConfig.Machine.Attributes.Typ == GalvoNix.MaschinenTyp.HybridBagger) {
                        alarmmonitor.SetAlarmStatus(alarmmonitor.Alarm_Heading, true);
                    }
                } else {
                    // For track machines, only the mast and blade alarms are enabled. Their
                    // required state is not checked.
                    List<Alarm.Cl_Alarm> templist = new List<Alarm.Cl_Alarm> {
                        alarmmonitor.Alarm_Raupenmast,
                        alarmmonitor.Alarm_Schild
                    };


                    foreach(var alarm in templist) {
                        alarmmonitor.SetAlarmStatus(alarm, true);
                    }
                }
            } else {
                Logger.writeToLogFile(" *** Enabling GNSS alarms ...");
                List<Alarm.Cl_Alarm> templist_gnss = new List<Alarm.Cl_Alarm> {
                    alarmmonitor.Alarm_Übertragung,
                    alarmmonitor.Alarm_KorrekturdatenAlter,
                    alarmmonitor.Alarm_BasislinienLaengeUndId,
                    alarmmonitor.Alarm_Genauigkeit,
                    alarmmonitor.Alarm_Gps,
                    alarmmonitor.Alarm_Satellit,
                    alarmmonitor.Alarm_Heading
                };
                // GNSS alarms are put back into AlarmsRequired before being enabled, undoing the
                // removal done by a normal disconnect.
                foreach (var alarm in templist_gnss) {
                    alarmmonitor.AlarmsRequired.Add(alarm);
                    alarmmonitor.SetAlarmStatus(alarm, true);
                }
            }
        }

        /// <summary>
        /// Switches off exactly the given alarms and always removes them from AlarmsRequired,
        /// whatever caused the disconnect. For Sensors it also detaches every Modbus sensor's alarm
        /// handler and, on track machines, the mast and blade sensors.
        /// </summary>
        public static void DisableAlarms(Cl_Connections.ConnectionTarget target,
            List<Alarm.Cl_Alarm> list) {
            Logger.writeToLogFile(" *** Disabling alarms ...");
            var alarmmonitor = m_alarmmonitor;
            foreach (var alarm in list) {
                alarmmonitor.SetAlarmStatus(alarm, false);
                alarmmonitor.AlarmsRequired.Remove(alarm);
            }
            // The GNSS target changes only the listed alarms; no sensor is unwired.
            if (target == Cl_Connections.ConnectionTarget.Sensors) {
                try {
                    foreach (var sensor in m_clAllSensoren.Sensoren_Modbus.Sensoren)
                        sensor.UnWireAlarm();
                } catch (Exception alarmexception) {
                    Logger.writeToLogFile("(DisableAlarms1) Exception caught: " + 
                        alarmexception.Message);
                }
                if (MachineUserConfig.Machine.Attributes.Typ == GalvoNix.MaschinenTyp.Raupe || 
                    MachineUserConfig.Machine.Attributes.Typ == GalvoNix.MaschinenTyp.RaupeAutomatisiert) {
                    try {
                        MachineUserConfig.Schild.Sensors.MastSensor.UnWireAlarm();
                        MachineUserConfig.Schild.Sensors.ShieldSensor.UnWireAlarm();
                    } catch (Exception alarmexception) {
                        Logger.writeToLogFile("(DisableAlarms1) Exception caught: " + 
                            alarmexception.Message);
                    }
                }
            }
        }
        /// <summary>
        /// Builds the alarm list a caller uses to colour a connection button. Sensor lists follow
        /// the same rules as EnableAlarms, except that the two rotator alarms are not included
        /// here.
        /// </summary>
        public static List<Alarm.Cl_Alarm> GetAlarmList(Cl_Connections.ConnectionTarget target) {
            var alarmmonitor = m_alarmmonitor;
            if (target == Cl_Connections.ConnectionTarget.Sensors) {
                //use boolean for coloring button
                if (MachineUserConfig.Machine.Attributes.Typ != GalvoNix.MaschinenTyp.Raupe && 
                    !(MachineUserConfig.Machine.Attributes.Typ == GalvoNix.MaschinenTyp.RaupeAutomatisiert)) {
                    List<Alarm.Cl_Alarm> list_sensors = new List<Alarm.Cl_Alarm> {
                        alarmmonitor.Alarm_Auslegersensor,
                        alarmmonitor.Alarm_Löffelschwingsensor,
                        alarmmonitor.Alarm_OberwagenLaengssensor,
                        alarmmonitor.Alarm_OberwagenQuersensor,
                        alarmmonitor.Alarm_Stielsensor
                    };
                    if(alarmmonitor.AlarmsRequired.Contains(alarmmonitor.Alarm_Schwenklöffelsensor)) {
                        // Loeffelrotation
                        list_sensors.Add(alarmmonitor.Alarm_Schwenklöffelsensor);
                    }
                    if(alarmmonitor.AlarmsRequired.Contains(alarmmonitor.Alarm_Verstellauslegersensor)) {
                        // Verstellausleger
                        list_sensors.Add(alarmmonitor.Alarm_Verstellauslegersensor);
                    }
                    if(alarmmonitor.AlarmsRequired.Contains(alarmmonitor.Alarm_Ausleger3sensor)) {
                        // Ausleger3
                        list_sensors.Add(alarmmonitor.Alarm_Ausleger3sensor);
                    }
                    if(alarmmonitor.AlarmsRequired.Contains(alarmmonitor.Alarm_Schwenkauslegersensor)) {
                        // Schwenkausleger
                        list_sensors.Add(alarmmonitor.Alarm_Schwenkauslegersensor);
                    }
                    return list_sensors;
                } else {
                    // Track machines report only the mast and blade alarms.
                    List<Alarm.Cl_Alarm> list_sensors = new List<Alarm.Cl_Alarm> {
                        alarmmonitor.Alarm_Raupenmast,
                        alarmmonitor.Alarm_Schild
                    };
                    return list_sensors;
                }
            } else {
                //use boolean for coloring button
                List<Alarm.Cl_Alarm> list_gnss = new List<Alarm.Cl_Alarm> {
                     alarmmonitor.Alarm_Übertragung,
                     alarmmonitor.Alarm_KorrekturdatenAlter,
                     alarmmonitor.Alarm_BasislinienLaengeUndId,
                     alarmmonitor.Alarm_Genauigkeit,
                     alarmmonitor.Alarm_Gps,
                     alarmmonitor.Alarm_Satellit,
                     alarmmonitor.Alarm_Heading
                };
                return list_gnss;
            }
        }

        // (used by form with alarm monitor in it) Store and get main message form/window/panel for alarm monitor
        public static void StoreActiveMessageForm(Form msgForm) {
            // Only one message form is held; storing a new one replaces the previous reference.
            m_messageForm = msgForm;
        }

        public static void ResetActiveMessageForm() {
            m_messageForm = null;
        }


        /// <summary>
        /// Check if and if not which löffel and sensors are used, then write corresponding alarms.
        /// </summary>
        public static void CheckAndOrRegisterLöffel() {
            // Re-registers the bucket-dependent sensors. It first drops any swivel or rotator
            // sensor that is still wired, then wires the sensors that the current bucket's Merkmal
            // needs. It returns at once when no bucket name is set.
            var alarmmonitor = m_alarmmonitor;
            List<Alarm.Cl_Alarm> current_AlarmsActualListe = m_alarmmonitor.AlarmeActive;
            
            if (MachineUserConfig.Loeffel != null && !String.IsNullOrEmpty(MachineUserConfig.Loeffel.Name)) {
                // The zero calibration is replaced only when the bucket folder holds
                // ZeroCalibration.xml; otherwise the previous calibration stays in effect.
                if (MachineUserConfig.Loeffel != null && 
                        File.Exists(Path.Combine(MachineUserConfig.Loeffel.Path, "ZeroCalibration.xml")))
                        Zero_Calibration = 
                        Cl_XmlSerDeser<zendeNia.Neigungen.ZeroCalibration>.DeserializeXMLFile(
                        Path.Combine(MachineUserConfig.Loeffel.Path, "ZeroCalibration.xml"));
                // Each block runs only if its alarm is still wired. It unwires the alarm, switches
                // it off, removes it from the required set, clears the target and stops observing
                // the stored sensor instance.
                if (alarmmonitor.Alarm_Schwenklöffelsensor.Target != null) {
                    alarmmonitor.Alarm_Schwenklöffelsensor.Unwire();
                    alarmmonitor.SetAlarmStatusFromExtern(alarmmonitor.Alarm_Schwenklöffelsensor, false);
                    alarmmonitor.RemoveAlarmRequired(alarmmonitor.Alarm_Schwenklöffelsensor);
                    alarmmonitor.Alarm_Schwenklöffelsensor.Target = null;
                    m_clMesssystem.removeSensorObservation(m_Sensor_Schwenken);
                }
                if (alarmmonitor.Alarm_RotatorSchwenksensor.Target != null) {
                    alarmmonitor.Alarm_RotatorSchwenksensor.Unwire();
                    alarmmonitor.SetAlarmStatusFromExtern(alarmmonitor.Alarm_RotatorSchwenksensor, false);
                    alarmmonitor.RemoveAlarmRequired(alarmmonitor.Alarm_RotatorSchwenksensor);
                    alarmmonitor.Alarm_RotatorSchwenksensor.Target = null;
                    m_clMesssystem.removeSensorObservation(m_Sensor_Rotieren_Schwenken);
                }
                if (alarmmonitor.Alarm_Rotatorsensor.Target != null) {
                    alarmmonitor.Alarm_Rotatorsensor.Unwire();
                    alarmmonitor.SetAlarmStatusFromExtern(alarmmonitor.Alarm_Rotatorsensor, false);
                    alarmmonitor.RemoveAlarmRequired(alarmmonitor.Alarm_Rotatorsensor);
                    alarmmonitor.Alarm_Rotatorsensor.Target = null;
                    m_clMesssystem.removeSensorObservation(m_Sensor_Rotieren_Rotieren);
                }
                
                // The rewiring happens only when both the measuring system and the alarm monitor
                // exist. The unwiring above already used both without this check.
                if (m_clMesssystem != null && alarmmonitor != null) {
                    // The new sensor object is stored in the field first, so the next call removes
                    // exactly the instance that was added here.
                    switch (MachineUserConfig.Loeffel.Attributes.Merkmal) {
                        case eLöffelMerkmal.schwenken:
                            m_Sensor_Schwenken = MachineUserConfig.Loeffel.Sensors.SchwenkSensor;
                            m_clMesssystem.addSensorObservation(m_Sensor_Schwenken);
                            alarmmonitor.Alarm_Schwenklöffelsensor.Wire(m_Sensor_Schwenken);
                            alarmmonitor.SetAlarmRequired(alarmmonitor.Alarm_Schwenklöffelsensor);
                            alarmmonitor.SetAlarmStatusFromExtern(alarmmonitor.Alarm_Schwenklöffelsensor, true);
                            break;
                        // A rotating bucket needs two sensors, swivel and rotation, each wired and
                        // required separately. keins and any other value leave all three optional
                        // alarms off.
                        case eLöffelMerkmal.rotieren:
                            m_Sensor_Rotieren_Schwenken = MachineUserConfig.Loeffel.Sensors.SchwenkSensor;
                            m_clMesssystem.addSensorObservation(m_Sensor_Rotieren_Schwenken);
                            alarmmonitor.Alarm_RotatorSchwenksensor.Wire(m_Sensor_Rotieren_Schwenken);
                            alarmmonitor.SetAlarmRequired(alarmmonitor.Alarm_RotatorSchwenksensor);
                            alarmmonitor.SetAlarmStatusFromExtern(alarmmonitor.Alarm_RotatorSchwenksensor, true);


                            m_Sensor_Rotieren_Rotieren = MachineUserConfig.Loeffel.Sensors.RotatorSensor;
                            m_clMesssystem.addSensorObservation(m_Sensor_Rotieren_Rotieren);
                            alarmmonitor.Alarm_Rotatorsensor.Wire(m_Sensor_Rotieren_Rotieren);
                            alarmmonitor.SetAlarmRequired(alarmmonitor.Alarm_Rotatorsensor);
                            alarmmonitor.SetAlarmStatusFromExtern(alarmmonitor.Alarm_Rotatorsensor, true);
                            break;
                        case eLöffelMerkmal.keins:
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Writes one old rover as a new Rover.xml plus a default rod file. The APC height is 0
        /// without old dimensions, otherwise the old boom pivot Z. The rod height is 2 without old
        /// dimensions, otherwise the old GPS pivot Z.
        /// </summary>
        public static void ConvertRoverOldToNew(Cl_Maschine oldR, GalvoNix.CL_Rover newR, string machine) {
            // create Dimensions
            if(oldR.Bagger.Baggerabmessung == null) newR.APC = 0;
            else newR.APC = oldR.Bagger.Baggerabmessung.m_clPoint_Drehachse_Ausleger.Z;

            // create Connections
            newR.Connection = oldR.Bagger.ReceiverConnection;
            // Only the type name "RoverSimulator" marks a simulator; "Rover" and any other name
            // give false.
            newR.IsSimulator = oldR.Bagger.BaggerTyp.Name == "RoverSimulator" ? true : false;
            // Serialize
            GalvoNix.CL_Rover r = newR.Clone(); // Attributes, Dimensions, Connections, Sensors
            // A clone is serialised. The rover folder is created on demand before writing into it.
            if(!System.IO.Directory.Exists(newR.Path)) System.IO.Directory.CreateDirectory(newR.Path);
            Cl_XmlSerDeser<GalvoNix.CL_Rover>.SerializeXmlFile(Path.Combine(newR.Path, "Rover.xml"), r);
            // The rod is always named "Default" and stored as "Default.xml" in its default folder,
            // so converting several rovers rewrites the same rod file.
            GalvoNix.CL_Stab s = new GalvoNix.CL_Stab();
            s.Name = "Default";
            s.Path = Path.Combine(s.DefaultPath, s.Name + ".xml");
            if(oldR.Bagger.Baggerabmessung == null) s.Hoehe = 2;
            else s.Hoehe = oldR.Bagger.Baggerabmessung.m_clPoint_Drehachse_Gps.Z;
            // Serialize
            GalvoNix.CL_Stab s2 = s.Clone();
            if(!System.IO.Directory.Exists(s.DefaultPath)) System.IO.Directory.CreateDirectory(s.DefaultPath);
            Cl_XmlSerDeser<GalvoNix.CL_Stab>.SerializeXmlFile(Path.Combine(s.Path), s2);

            // Why direct assign? because missing functionality in navi to assign values by entity.
            if(newR.Name == machine) {
                // The rover and rod become current in the user config only when the rover's name
                // equals the machine argument.
                m_userConfig.Rover = newR;
                m_userConfig.Stab = s;
            }
        }

        /// <summary>
        /// Writes one old excavator as new attribute, dimension, sensor and connection files, then
        /// one file set per bucket. The old type name must match a MaschinenTyp member, or
        /// Enum.Parse throws. Unlike the rover path, Baggerabmessung must be non-null.
        /// </summary>
        public static void ConvertMachineOldToNew(Cl_Maschine oldM, GalvoNix.CL_Machine newM, string machine, string bucket) {
            // create Attributes
            newM.Attributes.Name = oldM.Bagger.Name;
            newM.Attributes.Typ = (GalvoNix.MaschinenTyp)Enum.Parse(typeof(GalvoNix.MaschinenTyp), oldM.Bagger.BaggerTyp.Name);
            newM.Attributes.Schnellwechsler = oldM.Bagger.Schnellwechsler;
            newM.Attributes.Stielverlaengerung = oldM.Bagger.Stielverlaengerung;
            newM.Attributes.Verstellausleger = oldM.Bagger.Verstellausleger;
            newM.Attributes.Schwenkausleger = oldM.Bagger.Schwenkausleger;
            // create Dimensions
            newM.Dimensions.WinkelAntennenAuslegerachse = oldM.Bagger.Baggerabmessung.Angle_Antennen_Ausleger;
            newM.Dimensions.AntennenReceiverPunkt = oldM.Bagger.Baggerabmessung.Point_Drehachse_Gps;
            newM.Dimensions.BolzenAbstaendeSchnellwechsler = oldM.Bagger.Baggerabmessung.BolzenAbstaendeSchnellwechsler;
            newM.Dimensions.AuslegerbolzenMitte = oldM.Bagger.Baggerabmessung.Point_Drehachse_Ausleger;
            newM.Dimensions.Hoehe = oldM.Bagger.Baggerabmessung.Höhe;
            newM.Dimensions.Breite = oldM.Bagger.Baggerabmessung.Maschinenbreite; // no diff to "Breite"
            newM.Dimensions.DimStiel = oldM.Bagger.Baggerabmessung.DimStiel;
            newM.Dimensions.DimStielverlaengerung = oldM.Bagger.Baggerabmessung.DimStielverlaengerung;
            newM.Dimensions.DimAusleger = oldM.Bagger.Baggerabmessung.DimAusleger;
            newM.Dimensions.DimVerstellausleger = oldM.Bagger.Baggerabmessung.DimVerstellausleger;
            // create Sensors
            newM.Sensors.Sensoren = oldM.Bagger.Sensoren;
            // create Connections
            newM.Connections.ReceiverConnection = oldM.Bagger.ReceiverConnection;
            newM.Connections.SensorConnection = oldM.Bagger.SensorConnection;
            // Serialize
            newM.SerializeAttributes();
            newM.SerializeDimensions();
            newM.SerializeSensors();
            newM.SerializeConnections();

            // Why direct assign? because missing functionality in navi to assign values by entity.
            if(newM.Attributes.Name == machine) {
                // The machine's entity kind is looked up from its type; dictMaschinentypEntity
                // must contain every MaschinenTyp in use, or the lookup throws.
                GalvoNix.GalvoNix_Data_Navi.SetEntityObject(GalvoNix.GalvoNix_Data_Navi.dictMaschinentypEntity[newM.Attributes.Typ],
                    GalvoNix.GalvoNix_Data_Navi.eStatus.Current,
                    string.Empty,
                    string.Empty,
                    machine,
                    string.Empty,
                    GalvoNix.GalvoNix_Data_Navi.eModus.permanently);
            }

            // create Löffel
            GalvoNix.CL_Löffel l = null;
            // No bucket files are written when the old machine has no bucket container.
            if (oldM.LoeffelContainer != null)
                foreach (var buck in oldM.LoeffelContainer.Löffel) {
                    // Each bucket is created under the old machine's name. The old tilt sensor
                    // becomes the new rotator sensor.
                    l = new GalvoNix.CL_Löffel(oldM.Bagger.Name, buck.Name);
                    l.Attributes.Name = buck.Name;
                    l.Attributes.Merkmal = buck.Merkmal;
                    l.Attributes.Typ = buck.LöffelTyp;
                    // create Dimensions
                    l.Dimensions.Dimensions = buck.Dimensions;
                    // create Sensors
                    l.Sensors.RotatorSensor = buck.TiltSensor;
                    l.Sensors.SchwenkSensor = buck.SchwenkSensor;
                    // Serialize
                    l.SerializeAttributes();
                    l.SerializeDimensions();
                    l.SerializeSensors();

                    // Why direct assign? because missing functionality in navi to assign values by entity.
                    if(oldM.Bagger.Name == machine && buck.Name == bucket) {
                        // The matching bucket of the matching machine is stored permanently as the
                        // current attachment.
                        GalvoNix.GalvoNix_Data_Navi.SetEntityObject(GalvoNix.GalvoNix_Data_Navi.eEntity.Anbaugeraet,
                            GalvoNix.GalvoNix_Data_Navi.eStatus.Current,
                            string.Empty,
                            string.Empty,
                            machine,
                            bucket,
                            GalvoNix.GalvoNix_Data_Navi.eModus.permanently);

                    }
                }

        }

        /// <summary>
        /// Moves one old site from digidat into the new layout. Its point and location files are
        /// stored in the new site folder, the point CSV and per-trade files are converted, and each
        /// trade is created. Source paths are built from dataRoot, so InitApplication must have set
        /// it.
        /// </summary>
        private static void ConvertBaustelleOldToNew(Cl_Baustelle oldB, GalvoNix.CL_Baustelle newB, string baustelle, string inGewerk) {
            // create Baustelle
            string filepng = string.IsNullOrEmpty(oldB.FilenamePoints) ? string.Empty : 
                           Path.Combine(dataRoot, "digidat", oldB.Name, oldB.FilenamePoints);
            string fileloc = string.IsNullOrEmpty(oldB.FilenameLoc) ? string.Empty : 
                           Path.Combine(dataRoot, "digidat", oldB.Name, oldB.FilenameLoc);
            // An .xml location file is copied beside itself with a .loc extension before storing.
            // Example: digidat\B1\site.xml also becomes digidat\B1\site.loc, and the .loc path is
            // used from here on. An empty name skips this.
            if (fileloc.EndsWith(".xml")) {
                // es ist keine Loc-Datei sondern eine XML-Datei
                string f = Path.GetFileNameWithoutExtension(fileloc);
                File.Copy(fileloc, Path.Combine(Directory.GetParent(fileloc).FullName, f + ".loc"), true);
                fileloc = Path.Combine(Directory.GetParent(fileloc).FullName, f + ".loc");
            }
            // Later steps read the point CSV from newB.Path, so they rely on this call placing
            // FilenamePoints there.
            newB.StoreFilesInDirectory(filepng, fileloc); // store in pathloc the newB.Path
            // An old locTabu.xml is kept under the new name locTabu.utm in the site folder.
            if (File.Exists(Path.Combine(dataRoot, "digidat", oldB.Name, "locTabu.xml"))) {
                File.Copy(Path.Combine(dataRoot, "digidat", oldB.Name, "locTabu.xml"),
                    Path.Combine(newB.Path, "locTabu.utm"), true);
            }

            // Convert Festpunkte
            if (!string.IsNullOrEmpty(filepng) && File.Exists(filepng)) {
                // The copied CSV is read with space separators and en-US numbers as fixed points
                // with short descriptions. ConvertOldToNewPal then rewrites Festpunkte.xml in the
                // new format.
                zendeNia.FileFormatConversions.CsvToPointsAndLinesXml.ReadCsv(
                    Path.Combine(newB.Path, oldB.FilenamePoints),
                    false,
                    zendeNia.FileFormatConversions.separator.Leerzeichen,
                    new CultureInfo("en-US"),
                    zendeNia.FileFormatConversions.dateMode.Keep,
                    zendeNia.FileFormatConversions.pointDescr.koo_short,
                    zendeNia.FileFormatConversions.punktTyp.Festpunkt,
                    "");
                ConvertOldToNewPal(Path.Combine(newB.Path, "Festpunkte.xml"),
                    FileFormatConversions.punktTyp.Festpunkt, baustelle);
            }



            // The converted site becomes current in the user config when its name equals the
            // baustelle argument.
            if (newB.Name == baustelle) {
                m_userConfig.Baustelle = newB;
            }

            // create Gewerk
            foreach (Cl_Entwurf ent in oldB.EntwurfsContainer.Entwuerfe) {
                // The trade is created before its files are stored, so CreateFilesGewerk has a
                // target.
                GalvoNix.GalvoNix_Data_Navi.CreateGewerk(newB.Path, ent.Name, GalvoNix_Data_Navi.eModus.permanently);
                string file = string.IsNullOrEmpty(ent.FilenameAbsteckpunkte) ? string.Empty : 
                              Path.Combine(dataRoot, "digidat", oldB.Name, ent.Name, ent.FilenameAbsteckpunkte);
                // Stake-out points come from the site/trade folder, while the actual and planned
                // terrain and the DXF come from directly under digidat using their stored names.
                string fileist = string.IsNullOrEmpty(ent.FilenameIstDgm) ? string.Empty : 
                               Path.Combine(dataRoot, "digidat", ent.FilenameIstDgm);
                string filesoll = string.IsNullOrEmpty(ent.FilenameSollDgm) ? string.Empty : 
                                Path.Combine(dataRoot, "digidat", ent.FilenameSollDgm);
                string filedxf = string.IsNullOrEmpty(ent.FilenameDxf) ? string.Empty : 
                               Path.Combine(dataRoot, "digidat", ent.FilenameDxf);
                // An old trade points-and-lines file is taken only if it exists and is then
                // converted as points without a special type.
                string filepng1 = System.IO.File.Exists(System.IO.Path.Combine(dataRoot, "digidat", oldB.Name, ent.Name, "pointsAndLines.xml"))
                    ? System.IO.Path.Combine(dataRoot, "digidat", oldB.Name, ent.Name, "pointsAndLines.xml") : string.Empty;
                // An empty string stands for a file that the trade does not have.
                GalvoNix.GalvoNix_Data_Navi.CreateFilesGewerk(file, fileist, filesoll, filedxf, filepng1, GalvoNix.GalvoNix_Data_Navi.eModus.permanently);
                if (!string.IsNullOrEmpty(filepng1) && File.Exists(filepng1))
                    ConvertOldToNewPal(Path.Combine(newB.Path, "Gewerk", ent.Name, "PointsAndLines.xml"),
                        FileFormatConversions.punktTyp.NoSpecial, baustelle + "\\" + ent.Name);

                // Convert Absteckpunkte
                if (!string.IsNullOrEmpty(file) && File.Exists(file)) {
                    zendeNia.FileFormatConversions.CsvToPointsAndLinesXml.ReadCsv(
                        Path.Combine(newB.Path, "Gewerk", ent.Name, ent.FilenameAbsteckpunkte),
                        false,
                        zendeNia.FileFormatConversions.separator.Leerzeichen,
                        new CultureInfo("en-US"),
                        zendeNia.FileFormatConversions.dateMode.Keep,
                        zendeNia.FileFormatConversions.pointDescr.koo_long,
                        zendeNia.FileFormatConversions.punktTyp.Absteckpunkt,
                        "");
                    ConvertOldToNewPal(Path.Combine(newB.Path, "Gewerk", ent.Name, "Absteckpunkte.xml"),
                        FileFormatConversions.punktTyp.Absteckpunkt, baustelle + "\\" + ent.Name);
                }
            }
        }

        /// <summary>
        /// Rewrites an old points-and-lines XML at path into the new format in place. Every point
        /// gets the same description, a rounded position and a number chosen by ptyp. Every line
        /// gets its colour mapped through GetColor. A file that does not deserialise as the old
        /// format is left untouched.
        /// </summary>
        public static void ConvertOldToNewPal(string path, FileFormatConversions.punktTyp ptyp, string gewerk) {

            // Redundanzen ausschalten
            if (ptyp == FileFormatConversions.punktTyp.NoSpecial) {
                // The class and element names are renamed to their Old variants so the file
                // deserialises into the old classes below. Point files of the other types are not
                // renamed here.
                string s = File.ReadAllText(path);
                s = s.Replace("Cl_All_PointsPolyLines", "Cl_All_PointsPolyLinesOld");
                s = s.Replace("PointSymbolInfo", "PointSymbolInfoOld");
                s = s.Replace("LineSymbolInfo", "LineSymbolInfoOld");
                File.WriteAllText(path, s);
            }



            // A short pause between the write above and the read below.
            Thread.Sleep(10);
            Cl_All_PointsPolyLinesOld oldpal = new Cl_All_PointsPolyLinesOld();
            // Failure is expected for some files, so the method returns quietly without writing
            // anything.
            try {
                oldpal = Cl_XmlSerDeser<Cl_All_PointsPolyLinesOld>.DeserializeXMLFile(path, ref m_doNotSaveXmls);
            } catch {
                // Fehler beim deserialisieren nicht irrelevant => zB Festpunkt und Gewerk Files
                // => nicht abhängig, ob Gewerk eine Festpunkt-Datei hat oder nicht
                return;
            }

            Cl_PointContainerOld punkte = oldpal.Points;
            SerializableDictionary<int, PointSymbolInfoOld> pointEntries = punkte.PointEntries;
            Cl_LineContainerOld linien = oldpal.Lines;
            SerializableDictionary<int, LineSymbolInfoOld> lineEntries = linien.LineEntries;

            obmeno.PaL.CL_obmenoPointsAndLines pal = new obmeno.PaL.CL_obmenoPointsAndLines(path);
            pal.FullFileName = path;
            pal.Points = new obmeno.PaL.CL_obmenoPointContainer();
            pal.Points.PointEntries = new SerializableDictionary<int, obmeno.PaL.CL_obmenoPoint>();
            pal.Lines = new obmeno.PaL.CL_obmenoLineContainer();
            // cnt numbers the points from 1 and ends as MaxKey. Example: three points give keys up
            // to 3 and, for NoSpecial, the numbers Pkonvertiert_1 to Pkonvertiert_3.
            int cnt = 1;
            string name = "konvertiert aus alter Struktur";
            // Coordinates are rounded up at the fourth decimal with Math.Ceiling. Example:
            // 12.34561 becomes 12.3457 and -1.23456 becomes -1.2345, since Ceiling goes toward
            // positive infinity.
            foreach (var punkt in pointEntries) {
                // damit die punkte bis zur genauigkeit von schätzungsweise 2-4 mm genau umgerechnet werden
                aldenor.GEO.Point3D point = new aldenor.GEO.Point3D(Math.Ceiling(punkt.Value.punkt.X * 10000.0) / 10000.0,
                    Math.Ceiling(punkt.Value.punkt.Y * 10000.0) / 10000.0,
                    Math.Ceiling(punkt.Value.punkt.Z * 10000.0) / 10000.0);
                obmeno.PaL.CL_obmenoPoint p = new obmeno.PaL.CL_obmenoPoint(point);
                p.Attributes.Code = punkt.Value.layer;
                p.Attributes.Description = name;
                p.Attributes.Layername = "OBMENO_Points_" + punkt.Value.layer;
                // Stake-out and fixed points keep their old code as point number. Other types get
                // a generated number and no extra data.
                switch (ptyp) {
                    case FileFormatConversions.punktTyp.NoSpecial:
                        p.Attributes.obmenoXDataID = obmeno.PaL.eOBMENO_XDataID.null_xdata;
                        p.Attributes.PointNo = "Pkonvertiert_" + cnt.ToString();
                        break;
                    case FileFormatConversions.punktTyp.Absteckpunkt:
                        p.Attributes.obmenoXDataID = obmeno.PaL.eOBMENO_XDataID.target_point_xdata;
                        p.Attributes.PointNo = punkt.Value.code;
                        break;
                    case FileFormatConversions.punktTyp.Festpunkt:
                        p.Attributes.obmenoXDataID = obmeno.PaL.eOBMENO_XDataID.dot_xdata;
                        p.Attributes.PointNo = punkt.Value.code;
                        break;
                    default:
                        p.Attributes.obmenoXDataID = obmeno.PaL.eOBMENO_XDataID.null_xdata;
                        p.Attributes.PointNo = "Pkonvertiert_" + cnt.ToString();
                        break;
                                
                }
                p.Attributes.Scale = punkt.Value.scale;
                p.Attributes.Precision = "** undef **";
                p.Attributes.DeviceInfo = "Rover";
                pal.Points.MaxKey = cnt;
                pal.Add(p);
                cnt++;
            }
            

            foreach (var linie in lineEntries) {
                obmeno.PaL.CL_obmenoLine l = new obmeno.PaL.CL_obmenoLine();
                l.Polyline = linie.Value.line.Polyline3D;
                l.Attributes.Closed = linie.Value.closed;
                l.Attributes.Width = linie.Value.thickness;
                // Line colours come from the old index. Code and layer name are derived from the
                // old layer, for example layer 2 gives code "Solid2" and layer "OBMENO_Lines_2".
                l.Attributes.aldenorColor = GetColor(linie.Value.colorIndex);
                l.Attributes.Code = "Solid"+ linie.Value.layer;
                l.Attributes.Layername = "OBMENO_Lines_" + linie.Value.layer;
                pal.Add(l);
            }
            // Written back to the same path, replacing the old-format file.
            pal.SerializeXML(path);
        }

        /// <summary>
        /// Returns the colour of the first colorDefs entry with this index, or the default line
        /// symbol's colour. colorDefs is empty until InitApplication fills it, so before that every
        /// index gets the default.
        /// </summary>
        private static aldenor.GEO.aldenorTools.CL_aldenorColor GetColor(int vdColor) {
            foreach (var color in colorDefs) {
                if (color.Value.VdColorIndex == vdColor) return color.Value.aldenorColor;
            }
            return obmenoLineCollection.DefaultSymbol.aldenorColor;
        }

        #region Lizenz Server

        /// <summary>
        /// Checks the licence either through the licence server or through the local licence. An
        /// invalid result logs and exits the application; the local path shows a dialog first. Both
        /// paths read the entry assembly version and ActualLanguage, so UserConfig and
        /// LanguageSetting must be set.
        /// </summary>
        public static void CheckLizenz() {
            // In the server path, ActualLanguage must be an exact eAldenorLanguage member name, or
            // Enum.Parse throws out of this method.
            if(UserConfig.LizenzServer == true) {
                // LizenzServer benutzen
                if (!obmeno.LizenzServer.Model.LizenzServer_Model.Instance.Check_Lizenz(
                    obmeno.LizenzServer.Model.eProgram.Navi, System.Reflection.Assembly.GetEntryAssembly().GetName().Version,
                    (aldenor.Language.eAldenorLanguage)Enum.Parse(typeof(aldenor.Language.eAldenorLanguage), LanguageSetting.ActualLanguage)))
                {
                    Logger.writeToLogFile("*** OBMENO-LizenzServer -> Application Shutdown because of invalid license !!! ***");
                    Application.Exit();
                }
            } else {
                OBMENOLizenz.Lizenz Liz = new OBMENOLizenz.Lizenz();
                string AssemblyVersion = System.Reflection.Assembly.GetEntryAssembly().GetName().Version.ToString();
                // Only UNGUELTIG leads to shutdown; any other status lets the application
                // continue.
                if (OBMENOLizenz.Lizenz.LizenzPruefen(OBMENOLizenz.LizenzProdukte.Pilot, AssemblyVersion, m_languageSetting.ActualLanguage) == OBMENOLizenz.LizenzStatus.UNGUELTIG)
                {
                    using (ObmenoMessageBox mb = new ObmenoMessageBox(MsgTitle.obmeno_Fehlermeldung,
                                                                ButLayout.OK,
                                                                "\r\nUngültige Lizenz!\r\nBitte OBMENO kontaktieren.",
                                                                new Point(0, 0),
                                                                new Size(720, 560))) {
                        if(mb.ShowDialog() == DialogResult.OK) {
                            mb.Dispose();
                        }
                    }
                    Logger.writeToLogFile("*** Application Shutdown because of invalid license !!! ***");
                    System.Windows.Forms.Application.Exit();
                }
            }
        }

        #endregion Lizenz Server

        #region TiltRotator

        /// <summary>
        /// The tilt-rotator most recently selected by SetGetTiltrotator, or the all-zero default if
        /// no Id matched.
        /// </summary>
        public static Crypt.sTiltAbmessungen TiltRotator { get; set; }

        /// <summary>
        /// Filled in InitApplication only when TrList.bin exists next to the executable; otherwise
        /// it stays null.
        /// </summary>
        private static List<Crypt.sTiltAbmessungen> m_ListTiltrotatoren;
        public static List<Crypt.sTiltAbmessungen> ListTiltrotatoren {
            get { return m_ListTiltrotatoren; }
            set { m_ListTiltrotatoren = value; }
        }

        /// <summary>
        /// Splits TiltId at the first '-' into Id and ChangeUnit and returns the first list entry
        /// matching both. Example: "abc-xy" matches Id "abc" with ChangeUnit "xy". With no match,
        /// all values are zero and both strings empty. TiltId must contain '-'; otherwise
        /// Substring(0, -1) throws.
        /// </summary>
        public static Crypt.sTiltAbmessungen SetGetTiltrotator(string TiltId) {
            Crypt.sTiltAbmessungen TiltAbmessungen = new Crypt.sTiltAbmessungen {
                a = 0,
                b = 0,
                c = 0,
                ChangeUnit = "",
                d = 0,
                Id = "",
                K1 = 0,
                K2 = 0,
                K3 = 0,
                K4 = 0
            };
            int suff = TiltId.IndexOf('-');

            for (int i = 0; i < ListTiltrotatoren.Count; i++) {
                if (ListTiltrotatoren[i].Id == TiltId.Substring(0, suff)
                    && ListTiltrotatoren[i].ChangeUnit == TiltId.Substring(suff + 1)) {
                    TiltAbmessungen = ListTiltrotatoren[i];
                    break;
                }
            }
            // The result is also stored in TiltRotator, so other code can read the current
            // selection without calling this again.
            TiltRotator = TiltAbmessungen;
            return TiltAbmessungen;
        }

        #endregion TiltRotator

        #region Diagnosefelder

        /// <summary>
        /// Set to logging-off defaults at the end of InitApplication.
        /// </summary>
        public static sDiagnosis Diagnostics { get; set; }

        #endregion Diagnosefelder

        #region Process Control DIV

        /// <summary>
        /// Cleared in InitApplication. ExitApplication stops it if set and ignores any exception
        /// from Stop.
        /// </summary>
        public static TelvaLix.ProcessControl ProcessControl { get; set; }

        #endregion Process Control DIV

        public static bool GlobReadLockTaken = false;

    }
}
