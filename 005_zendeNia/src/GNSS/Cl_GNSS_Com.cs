/*
 * Keeps one shared connection to a GNSS receiver over a serial port or TCP. It parses the NMEA and
 * PSSN sentences that arrive and keeps the latest value of each sentence type for the static
 * accessors. Start or StartRoverForCrawler builds the single instance. Its constructor opens the
 * link and, when configured, starts a correction-data service whose records are forwarded to the
 * receiver. Incoming bytes reach receiveHandler or TcpReadCallback, which take the global
 * MutexTcpSync and pass them to CheckParse. Stopwatches and one-shot timers turn missing data into
 * NaN values, "n.def." status-bar text and a restart dialog, and Stop or Close tear the links
 * down.
 */
using System;
using System.Linq;
using System.Xml;                      // Xml-Lese-Rotinen
using System.Text;                   // Für Umwandlung String <-> Bits
using System.Net;                    // für Net-Faehigkeiten
using System.Net.Sockets;            // für TCP-Sockets
using System.Threading;
using System.Diagnostics;            // für debugging stopwatch
using System.Drawing;
using zendeNia.Global;
using GalvoNix;
using obmeno.Util;
using System.Text.RegularExpressions;
using SplashScreenClientLib;
using obmeno.Korrekturdatendienst;
using OBMENOMessageBoxen;
using ConnectionMode = GalvoNix.Cl_Connection.ConnectionMode;

namespace zendeNia.GNSS
{
    /// <summary>
    /// GNSS Communication interface
    /// 
    /// some characteristics: 
    ///  * singleton !!! 
    /// </summary>
    public class Cl_GNSS_Com
    {
        private static bool restartRunning = false;

        /// <summary>
        /// Size of m_blockBuffer. CheckParse keeps the valid fill (m_actualBuflen) at or below
        /// MAXREADSIZE, so input is never copied into the last 176 bytes.
        /// </summary>
        private const uint BUFSIZE = 1200u;
        /// <summary>
        /// Upper bound for one chunk and for the accumulated fill in CheckParse. A chunk larger
        /// than this keeps only its last 1024 bytes. A chunk that would push the fill past it first
        /// discards everything already buffered.
        /// </summary>
        private const uint MAXREADSIZE = 1024u;

        #region Serial communication parameters
        /// <summary>
        /// Constants for serial port connection
        /// </summary>
        private static readonly string THE_PORT_NMEA = "COM98";
        private static readonly int BAUD_NMEA = 9600;
        private static readonly string THE_PORT_BINARY = "COM1";
        private static readonly int BAUD_BINARY = 115200;
        private string THE_PORT = "";
        private int BAUD = 0;
        private string m_Status = string.Empty;
        #endregion

        #region TCP/IP communication parameters

        /// <summary>
        /// Constants for nmea internet connection
        /// </summary>
        private static string ipAddress = "169.254.1.254";
        /// <summary>
        /// Endpoint used as ipAddress and portNMEA when a serial rover gets its correction data
        /// from the local service. Because portCorrDataWrite is then set to the same value, no
        /// second write connection is tested or opened.
        /// </summary>
        private static readonly string IP_CorrDataSvc = "127.0.0.1";
        private static readonly int Port_CorrDataSvc = 2707;
        /// <summary>
        /// Static, so it outlives any single instance. The constructors set it when they start a
        /// correction-data service. Start reads it after construction to decide whether to create
        /// the correction watchdog, and CheckParse reads it to forward each GGA.
        /// closeCorrDataConnection clears it.
        /// </summary>
        private static bool corrDataSvc = false;
        /// <summary>
        /// Static defaults that the constructors overwrite from configuration. When portNMEA and
        /// portCorrDataWrite end up equal, the NMEA socket also carries the correction records and
        /// no separate write socket is made.
        /// </summary>
        private static int portNMEA = 2011;
        private static int portCorrDataWrite = 2031;

        /// <summary>
        /// One-shot watchdog for the TCP link. It is created disabled after a successful connect,
        /// stopped while a chunk is processed and re-armed for MAX_GOTNOMESSAGE ms when a chunk
        /// finishes normally; its callback is ResponseTimeElapsed. TcpReadCallback parses only
        /// while this field is non-null.
        /// </summary>
        private System.Threading.Timer tmr_ReadMaxWait;
        private TimerCallback m_timerDelegate;
        private TimerCallback m_timerCorrDataDelegate;
        /// <summary>
        /// Correction-data service client. Its OnReceiving_Delegate points at
        /// SendCorrDataToReceiver or SendCorrDataToRoverSerial, and GetCorrectiondata passes it the
        /// latest GGA sentence through its GGA property.
        /// </summary>
        private clKDD m_commCorrDataSvc;
        /// <summary>
        /// Correction-data watchdog, created disabled by Start. Each forwarded record re-arms it
        /// for MAX_GOTNOCORRDATAMESSAGE ms, and CorrDataTimeElapsed runs when that time passes
        /// without a record.
        /// </summary>
        private System.Threading.Timer m_timerCheckCorrectionData;
        #endregion

        #region GNSS device data
        /// <summary>
        /// GNSS device data
        /// </summary>
        private GPHDT_Data m_LastHDT = Cl_GPPPM_Parser.nullHead;
        private GPGMP_Data m_LastGMP = Cl_GPPPM_Parser.nullGMP;
        private GNGSA_Data m_LastGSA = Cl_GPPPM_Parser.nullGSA;
        private GPGGA_Data m_LastGGA = Cl_GPPPM_Parser.nullGGA;
        private RRE_Data m_LastRRE = Cl_GPPPM_Parser.nullRre;
        private PSSN_HRP_Data m_LastHRP = Cl_GPPPM_Parser.nullHRP;
        private PSSN_RBD_Data m_LastRBD = Cl_GPPPM_Parser.nullRBD;
        private PSSN_RBP_Data m_LastRBP = Cl_GPPPM_Parser.nullRBP;
        /// <summary>
        /// Raw text of the last GGA sentence, without its newline but possibly still ending in a
        /// carriage return. It is handed to the correction-data service after trimming.
        /// </summary>
        private string m_GGA_asNMEA = string.Empty;
        private GPGST_Data m_LastGST = Cl_GPPPM_Parser.nullGST;
        private GPGSV_Data m_LastGSV = Cl_GPPPM_Parser.nullGSV;
        /// <summary>
        /// The single live instance. Start and StartRoverForCrawler create it. Stop,
        /// StopRoverForCrawler and the Retry branch of ResponseTimeElapsed set it back to null, and
        /// the static accessors fall back to sentinels while it is null.
        /// </summary>
        private static Cl_GNSS_Com m_instance = null;
        /// <summary>
        /// Static, so the mode given to the most recent constructor is the one receiveHandler
        /// passes to CheckParse.
        /// </summary>
        private static GnssMode m_mode = GnssMode.GnssBinary;
        /// <summary>
        /// Collects bytes across reads so that a sentence split over two chunks can still be
        /// parsed. m_actualBuflen counts the valid bytes at the start of the array; bytes beyond it
        /// are leftovers.
        /// </summary>
        private byte[] m_blockBuffer = null;
        private int m_actualBuflen = 0;
        /// <summary>
        /// Decodes raw receiver bytes; with ASCIIEncoding any byte above 0x7F decodes as '?'.
        /// </summary>
        private System.Text.ASCIIEncoding enc = new System.Text.ASCIIEncoding();
        private SerialClient m_serialClient;
        private obmeno.Util.AsyncTcpClient m_tcpClient;
        private obmeno.Util.AsyncTcpClient m_CorrData_tcpClient ;
        private static string ComPortRover = string.Empty;
        /// <summary>
        /// Set from configuration in the constructor. Close uses it to decide whether to shut down
        /// the serial client, or the TCP client together with its watchdog.
        /// </summary>
        private ConnectionMode m_connectionMode = ConnectionMode.ConnTcp;
        private bool m_connected = false;
        /// <summary>
        /// True only when a separate correction-data write socket connected.
        /// closeCorrDataConnection closes m_CorrData_tcpClient only in that case, so a socket
        /// shared with m_tcpClient is left for Close to shut.
        /// </summary>
        private bool m_corrData_WriteConnected = false;
        private System.Globalization.CultureInfo cultInfo = System.Globalization.CultureInfo.InvariantCulture;
        private System.Windows.Forms.Timer m_timerWaitHiTargetIdentification = null;
        /// <summary>
        /// Set by Stop and Close before teardown. While it is set, receiveHandler and
        /// TcpReadCallback return without touching the instance.
        /// </summary>
        private bool m_inClosing = false;
        /// <summary>
        /// Set by the rover type probe. It chooses which rover type is passed to Starten_Navi when
        /// the correction-data service starts.
        /// </summary>
        private bool roverIsHiTarget = false;
        /// <summary>
        /// Optional UI callback. The code calls it with true before its longer waits and dialogs
        /// and with false once they end.
        /// </summary>
        private static UpdateValuesStartOrStop_delegate m_UpdateValuesStartOrStop_delegate = null;
        #endregion


        // variables for waiting mechanism
        private static readonly int MAX_GOTNOMESSAGE = 4000;
        /// <summary>
        /// Limits in milliseconds. After 4000 ms without a TCP chunk, ResponseTimeElapsed runs.
        /// After 15000 ms without a correction record, CorrDataTimeElapsed runs. After 4000 ms
        /// since the last GGA, HDT or HRP sentence, that value is invalidated by the receive
        /// callbacks.
        /// </summary>
        private static readonly int MAX_GOTNOCORRDATAMESSAGE = 15000;

        private static readonly int MAX_GOTNOUSEFULMESSAGE = 4000;
        /// <summary>
        /// Created only for Raupe and RaupeAutomatisiert. Every use checks the entity before
        /// touching swHRP, and the &amp;&amp; short-circuits, so other entities never dereference
        /// the null field.
        /// </summary>
        private static Stopwatch swHRP;                                          // countdown for performing no action with valid data
        /// <summary>
        /// Time since the last HDT and GGA sentence; CheckParse restarts each one on its sentence.
        /// A Reset leaves the stopwatch stopped at zero, which counts as fresh until something
        /// starts it again.
        /// </summary>
        private static Stopwatch swHDT = new Stopwatch();
        private static Stopwatch swGGA = new Stopwatch();
        /// <summary>
        /// Whether the first incoming data has already switched the alarms on. The receive
        /// callbacks enable them once and then set this to true.
        /// </summary>
        private static bool m_alarmsInitialized = false;
        /// <summary>
        /// Shared by all TCP callbacks. It is true while one callback holds MutexTcpSync, so a
        /// second callback arriving meanwhile returns at once without parsing its chunk.
        /// receiveHandler uses its own local variable of the same name instead.
        /// </summary>
        private static bool lockTaken = false;

        private enum eSensitivity { sensitive, ignorant }
        private enum eSpecialItems { gga, hdt, hrp }
        /// <summary>
        /// sensitive: stale data invalidates values and ResponseTimeElapsed shows its dialog.
        /// ignorant: set by OK or Ignore in that dialog, and skips both. A parsed GGA, an HRP on
        /// Raupe entities, or a new Start sets it back to sensitive.
        /// </summary>
        private static eSensitivity sensitivity = eSensitivity.sensitive;

        private enum eRunningMode { started, stopped, running }
        /// <summary>
        /// Moves from stopped to started in Start. The next chunk in started state starts the
        /// stopwatches, ends the splash screen and switches to running. A stale-data detection sets
        /// it back to started, and Stop or a Retry restart sets stopped.
        /// </summary>
        private static eRunningMode runningMode = eRunningMode.stopped;

        #region Properties
        /// <summary>
        /// This property and Connected go through m_instance, so Start or StartRoverForCrawler must
        /// have built an instance before they are used.
        /// </summary>
        public static ConnectionMode Connection_Mode
        {
            get { return m_instance.m_connectionMode; }
            set { m_instance.m_connectionMode = value; }
        }

        public static bool Connected
        {
            get { return m_instance.m_connected; }
            set { m_instance.m_connected = value; }
        }

        public static UpdateValuesStartOrStop_delegate UpdateValuesStartOrStopDelegate
        {
            get { return m_UpdateValuesStartOrStop_delegate; }
            set { m_UpdateValuesStartOrStop_delegate = value; }
        }

        public static bool AlarmsInitialized
        {
            get { return m_alarmsInitialized; }
            set { m_alarmsInitialized = value; }
        }

        public static System.Windows.Forms.Form ParentForm { get; set; }
        #endregion


        /// <summary>
        /// CONSTRUCTOR
        /// </summary>
        /// <param name="mode"></param>
        private Cl_GNSS_Com(GnssMode mode, ConnectionMode connMode)
        {
            // init working variables
            m_mode = mode;
            // The buffer is allocated before the configuration check, so an instance that returns
            // early still has an empty buffer for CheckParse.
            m_blockBuffer = new byte[BUFSIZE];
            m_actualBuflen = 0;

            // With neither a machine nor a rover configuration the constructor stops here, leaving
            // m_connected false and opening nothing.
            if (Cl_Global.MachineUserConfig.Machine == null && Cl_Global.UserConfig.Rover == null)
                return;

            // Machine entities take the receiver port from the machine's receiver connection and a
            // rover takes it from the user's rover connection. A serial link with an empty port
            // falls back to the ComPortRover user-config entry.
            if (Cl_Global.MachineUserConfig.ActualEntity == GalvoNix_Data_Navi.eEntity.Bagger ||
                                      Cl_Global.MachineUserConfig.ActualEntity == GalvoNix_Data_Navi.eEntity.Raupe ||
                                      Cl_Global.MachineUserConfig.ActualEntity == GalvoNix_Data_Navi.eEntity.Hybrid ||
                                      Cl_Global.MachineUserConfig.ActualEntity == GalvoNix_Data_Navi.eEntity.RaupeAutomatisiert)
            {
                ComPortRover = (Cl_Global.MachineUserConfig.Machine.Connections.ReceiverConnection.ConnectionData.connMode == ConnectionMode.ConnSerial &&
                                string.IsNullOrEmpty(Cl_Global.MachineUserConfig.Machine.Connections.ReceiverConnection.ConnectionData.comPort))
                    ? Cl_Global.GetUserConfigEntry(eMisc.ComPortRover)
                    : Cl_Global.MachineUserConfig.Machine.Connections.ReceiverConnection.ConnectionData.comPort;
     
            }
            else if (Cl_Global.MachineUserConfig.ActualEntity == GalvoNix_Data_Navi.eEntity.Rover)
            {
                ComPortRover = (Cl_Global.UserConfig.Rover.Connection.ConnectionData.connMode == ConnectionMode.ConnSerial &&
                                string.IsNullOrEmpty(Cl_Global.UserConfig.Rover.Connection.ConnectionData.comPort))
                    ? Cl_Global.GetUserConfigEntry(eMisc.ComPortRover)
                    : Cl_Global.UserConfig.Rover.Connection.ConnectionData.comPort;
            }

            // swHRP exists only for these two entities. The other methods repeat the same entity
            // check before each swHRP access.
            if (Cl_Global.MachineUserConfig.ActualEntity == GalvoNix_Data_Navi.eEntity.Raupe ||
                 Cl_Global.MachineUserConfig.ActualEntity == GalvoNix_Data_Navi.eEntity.RaupeAutomatisiert)
                swHRP = new Stopwatch();

            // File mode opens nothing. It marks the instance connected and seeds GGA and heading
            // with fixed values from FakeGnss. No callback is attached, so these values stay until
            // the instance is replaced.
            if (connMode == ConnectionMode.ConnFile)
            {
                m_connected = true;
                m_LastGGA = FakeGnss.FakeGga;
                m_LastHDT = FakeGnss.FakeHdt;
            }
            else
            {
                // The connection mode follows the same entity split as the port selection above.
                if (Cl_Global.MachineUserConfig.ActualEntity == GalvoNix_Data_Navi.eEntity.Bagger ||
                    Cl_Global.MachineUserConfig.ActualEntity == GalvoNix_Data_Navi.eEntity.Raupe ||
                    Cl_Global.MachineUserConfig.ActualEntity == GalvoNix_Data_Navi.eEntity.Hybrid ||
                    Cl_Global.MachineUserConfig.ActualEntity == GalvoNix_Data_Navi.eEntity.RaupeAutomatisiert)
                {
                    m_connectionMode = Cl_Global.MachineUserConfig.Machine.Connections.ReceiverConnection.ConnectionData.connMode;
                }
                else
                {
                    m_connectionMode = Cl_Global.UserConfig.Rover.Connection.ConnectionData.connMode;
                }
                Logger.writeToLogFile( "new Cl_GNSS_Com; conn mode: " + mode.ToString() + "connection mode: " + m_connectionMode.ToString());

                // None leaves the instance unconnected, with no client and no correction-data
                // service.
                if (m_connectionMode == ConnectionMode.None)
                    return;

                if (m_connectionMode == ConnectionMode.ConnSerial)
                {
                    // Probes the serial port for the rover type before it is opened for data,
                    // using the same baud rate the entity is configured with. The result only sets
                    // roverIsHiTarget.
                    IRoverWhoIsWho WhoIsWho = new RoverWhoIsWho();
                    int baudRate = (Cl_Global.MachineUserConfig.ActualEntity == GalvoNix_Data_Navi.eEntity.Bagger ||
                                    Cl_Global.MachineUserConfig.ActualEntity == GalvoNix_Data_Navi.eEntity.Raupe ||
                                    Cl_Global.MachineUserConfig.ActualEntity == GalvoNix_Data_Navi.eEntity.Hybrid ||
                                    Cl_Global.MachineUserConfig.ActualEntity == GalvoNix_Data_Navi.eEntity.RaupeAutomatisiert)
                        ? Cl_Global.MachineUserConfig.Machine.Connections.ReceiverConnection.ConnectionData.baudrate
                        : Cl_Global.UserConfig.Rover.Connection.ConnectionData.baudrate;
                    eRoverType Type = WhoIsWho.GetType(obmeno.Util.ConnectionMode.ConnSerial, "", -1, ComPortRover, baudRate);

                    if (Type == eRoverType.eRoverTypeHiTarget)
                        roverIsHiTarget = true;

                    // Binary mode always opens at 115200 baud. NMEA mode uses the configured
                    // receiver baud rate.
                    if (mode == GnssMode.GnssBinary)
                        m_serialClient = new SerialClient(ComPortRover, BAUD_BINARY);
                    else
                        m_serialClient = new SerialClient(ComPortRover, baudRate);
               
                    // The handler is attached before OpenConn, so data arriving right after the
                    // port opens already reaches receiveHandler.
                    m_serialClient.OnReceiving += new EventHandler<DataStreamEventArgs>(receiveHandler);
                    if (m_UpdateValuesStartOrStop_delegate != null)
                    {
                        m_UpdateValuesStartOrStop_delegate(true);
                    }

                    // The 2000 ms pause comes before opening. The UI callback was called with true
                    // just before it and gets false once the open either fails or succeeds.
                    Thread.Sleep(2000);// Um Empfaenger Zeit zum Starten zu geben

                    // On failure the user confirms an error box, the client is dropped and the
                    // constructor returns before any correction-data or TCP setup.
                    if (m_serialClient.OpenConn() == false)
                    {
                        using (ObmenoMessageBox cBox = new ObmenoMessageBox(MsgTitle.ERROR, ButLayout.ButOk,
                                        "Serial Error: Port " + ComPortRover + " konnte nicht geöffnet werden", new Point(0, 0), new System.Drawing.Size(720, 560)))
                        {
                            if (cBox.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                cBox.Dispose();
                            }
                        }
                        m_connected = false;
                        m_serialClient = null;
                        if (m_UpdateValuesStartOrStop_delegate != null)
                        {
                            m_UpdateValuesStartOrStop_delegate(false);
                        }
                        return;
                    }
                    else
                    {
                        m_connected = true;

                        // Binary mode sends four command strings to the receiver right after
                        // opening. They are passed through unchanged as ASCII bytes before any
                        // data is parsed.
                        if (mode == GnssMode.GnssBinary)
                        {
                            m_serialClient.Transmit(System.Text.Encoding.ASCII.GetBytes("scr curr on Pola_Name_EoL  #EoL"));
                            // sso curr 557696 (alle blocktypen)
                            m_serialClient.Transmit(System.Text.Encoding.ASCII.GetBytes("sso curr 557696"));
                            m_serialClient.Transmit(System.Text.Encoding.ASCII.GetBytes("SetSBFOutput COM1 GenMeas+GeoRaw+RxInfo+PVTCar+DOP+Status+EndOfEpoch+AuxPos  #EoL"));
                            m_serialClient.Transmit(System.Text.Encoding.ASCII.GetBytes("SetSBFOutput COM2 RxInfo+PVTcar+DOP+BaseLine+Status+DiffCorr  #EoL"));
                        }
                        if (m_UpdateValuesStartOrStop_delegate != null) m_UpdateValuesStartOrStop_delegate(false);
                    }
                }

                // Correction-data setup for machine entities. The write port is the same ipPort as
                // the NMEA port, so later the NMEA socket also carries the correction records.
                // Example: ipPort 5000 gives portNMEA = portCorrDataWrite = 5000, the write-port
                // test is skipped and m_CorrData_tcpClient becomes m_tcpClient.
                if (Cl_Global.MachineUserConfig.ActualEntity == GalvoNix_Data_Navi.eEntity.Bagger ||
                     Cl_Global.MachineUserConfig.ActualEntity == GalvoNix_Data_Navi.eEntity.Raupe ||
                     Cl_Global.MachineUserConfig.ActualEntity == GalvoNix_Data_Navi.eEntity.Hybrid ||
                     Cl_Global.MachineUserConfig.ActualEntity == GalvoNix_Data_Navi.eEntity.RaupeAutomatisiert)
                {
                    if (Cl_Global.MachineUserConfig.Machine.Connections.ReceiverConnection.ConnectionData.corrDataService)
                    {
                        portCorrDataWrite = Cl_Global.MachineUserConfig.Machine.Connections.ReceiverConnection.ConnectionData.ipPort;

                        m_commCorrDataSvc = new clKDD();
                        // The delegate is set before Starten_Navi, so records produced once the
                        // service runs go straight to the receiver socket.
                        m_commCorrDataSvc.OnReceiving_Delegate = this.SendCorrDataToReceiver;
                        corrDataSvc = true;


                        eRoverType Type = roverIsHiTarget ? eRoverType.eRoverTypeHiTarget : eRoverType.eRoverTypeTPS ;
                        m_commCorrDataSvc.Starten_Navi(Type, 1000);
                    }
                    else
                    {
                        corrDataSvc = false;
                    }
                    // These two values are taken for every machine entity, with or without the
                    // correction service. They are the target of the reachability test and of the
                    // NMEA client below.
                    ipAddress = Cl_Global.MachineUserConfig.Machine.Connections.ReceiverConnection.ConnectionData.ipAddress;
                    portNMEA = Cl_Global.MachineUserConfig.Machine.Connections.ReceiverConnection.ConnectionData.ipPort;
                    Logger.writeToLogFile("(Cl_GNSS_Com()) IpAddress: " + ipAddress + "; PortNMEA: " + portNMEA.ToString());
                }
                else if (Cl_Global.MachineUserConfig.ActualEntity == GalvoNix_Data_Navi.eEntity.Rover && Cl_Global.UserConfig.Rover.Connection.ConnectionData.connMode == ConnectionMode.ConnTcp )
                {
                    if (Cl_Global.UserConfig.Rover.Connection.ConnectionData.corrDataService)
                    {
                        IRoverWhoIsWho WhoIsWho = new RoverWhoIsWho();
                        eRoverType Type = WhoIsWho.GetType(obmeno.Util.ConnectionMode.ConnTcp, Cl_Global.UserConfig.Rover.Connection.ConnectionData.ipAddress,
                                                Cl_Global.UserConfig.Rover.Connection.ConnectionData.ipPort, string.Empty, -1);

                        if (Type == eRoverType.eRoverTypeHiTarget)
                            roverIsHiTarget = true;

                        portCorrDataWrite = Cl_Global.UserConfig.Rover.Connection.ConnectionData.ipPort;

                        m_commCorrDataSvc = new clKDD();
                        m_commCorrDataSvc.OnReceiving_Delegate = this.SendCorrDataToReceiver;
                        corrDataSvc = true;

                        if ((Global.Cl_Global.LoggingEnabled) || (Global.Cl_Global.Diagnostics.log && Global.Cl_Global.Diagnostics.what == eDiagWhat.gnss))                    
                            Logger.writeToLogFile("KorrDataSvc Start: IP: " + Cl_Global.UserConfig.Rover.Connection.ConnectionData.ipAddress.ToString() + ", Port: " + Cl_Global.UserConfig.Rover.Connection.ConnectionData.ipPort.ToString());

                        eRoverType Type1 = roverIsHiTarget ? eRoverType.eRoverTypeHiTarget : eRoverType.eRoverTypeTPS;
                        m_commCorrDataSvc.Starten_Navi(Type1, 1000);

                        ipAddress = Cl_Global.UserConfig.Rover.Connection.ConnectionData.ipAddress.ToString();

                        portNMEA = Cl_Global.UserConfig.Rover.Connection.ConnectionData.ipPort;
                    }
                    else
                    {
                        corrDataSvc = false;
                        ipAddress = Cl_Global.UserConfig.Rover.Connection.ConnectionData.ipAddress;
                        portNMEA = Cl_Global.UserConfig.Rover.Connection.ConnectionData.ipPort;

                    }  
                }
                else if (Cl_Global.MachineUserConfig.ActualEntity == GalvoNix_Data_Navi.eEntity.Rover && Cl_Global.UserConfig.Rover.Connection.ConnectionData.connMode == ConnectionMode.ConnSerial)
                {
                    m_commCorrDataSvc = new clKDD();
                    m_commCorrDataSvc.OnReceiving_Delegate = this.SendCorrDataToRoverSerial;
                    corrDataSvc = true;

                    eRoverType Type = roverIsHiTarget ? eRoverType.eRoverTypeHiTarget : eRoverType.eRoverTypeTPS;
                    m_commCorrDataSvc.Starten_Navi(Type, 1000);

                    ipAddress = IP_CorrDataSvc;
                    portNMEA = Port_CorrDataSvc;
                    portCorrDataWrite = portNMEA;   // nicht zwei connections auf einen seriellen Port öffnen
                }


                // cancel records an OK or Ignore answer and suppresses creation of the TCP client.
                // retry set to false ends the test loops.
                bool cancel = false;
                bool retry = true;

                Logger.writeToLogFile("(Cl_GNSS_Com()) starting test loop ...");
                // The reachability loop runs for TCP links except on RaupeAutomatisiert. After
                // each failed 2000 ms test a dialog appears: Cancel exits the application, OK or
                // Ignore give up, and Retry or any other answer tests again.
                if (Cl_Global.MachineUserConfig.ActualEntity != GalvoNix_Data_Navi.eEntity.RaupeAutomatisiert && m_connectionMode != ConnectionMode.ConnSerial)
                {
                    while (retry && !Util.TestConnection.TestTcpConnection(ipAddress, portNMEA, 2000))
                    {
                        if (m_UpdateValuesStartOrStop_delegate != null)
                        {
                            m_UpdateValuesStartOrStop_delegate(true);
                        }

                        System.Threading.Thread.Sleep(500);

                        using (ObmenoMessageBox cBox = new ObmenoMessageBox(MsgTitle.ATTENTION, ButLayout.RetryAbbIgn,
                           "Kann Verbindung zu GNSS Receiver nicht öffnen!\r\n\r\nBitte überprüfen Sie die Verbindungen!", new Point(0, 0), new System.Drawing.Size(720, 560)))
                        {
                            switch (cBox.ShowDialog())
                            {
                                case System.Windows.Forms.DialogResult.Cancel:
                                    retry = false;
                                    Cl_Global.ExitApplication();
                                    break;
                                case System.Windows.Forms.DialogResult.OK:
                                case System.Windows.Forms.DialogResult.Ignore:
                                    cancel = true;
                                    retry = false;
                                    break;
                                case System.Windows.Forms.DialogResult.Retry:
                                    break;
                                default:
                                    cancel = false;
                                    retry = true;
                                    break;
                            }
                            cBox.Dispose();
                        }
                        if (m_UpdateValuesStartOrStop_delegate != null)
                        {
                            m_UpdateValuesStartOrStop_delegate(false);
                        }
                    }
                }
                else
                {
                    if (m_UpdateValuesStartOrStop_delegate != null)
                    {
                        m_UpdateValuesStartOrStop_delegate(false);
                    }
                }
                Logger.writeToLogFile("(Cl_GNSS_Com()) end test loop ...");

                // The write port is tested on its own only when it differs from the NMEA port. If
                // retry is already false from an earlier Cancel or Ignore, this loop ends without
                // showing a dialog.
                if (corrDataSvc &&
                    !(Cl_Global.MachineUserConfig.ActualEntity == GalvoNix_Data_Navi.eEntity.Rover && Cl_Global.UserConfig.Rover.Connection.ConnectionData.connMode == ConnectionMode.ConnSerial))
                {
                    if (portCorrDataWrite != portNMEA)
                    {
                        while (!Util.TestConnection.TestTcpConnection(ipAddress, portCorrDataWrite, 2000) & retry)
                        {
                            if (m_UpdateValuesStartOrStop_delegate != null)
                            {
                                m_UpdateValuesStartOrStop_delegate(true);
                            }
                            System.Threading.Thread.Sleep(500);

                            using (ObmenoMessageBox cBox = new ObmenoMessageBox(MsgTitle.ATTENTION, ButLayout.RetryAbbIgn,
                               "Kann Korrekturdaten-WRITE-Verbindung zu GNSS Receiver nicht öffnen!\r\n\r\nBitte überprüfen Sie die Verbindungen!", new Point(0, 0), new System.Drawing.Size(720, 560)))
                            {
                                switch (cBox.ShowDialog())
                                {
                                    case System.Windows.Forms.DialogResult.Cancel:
                                        retry = false;
                                        Cl_Global.ExitApplication();
                                        break;
                                    case System.Windows.Forms.DialogResult.OK:
                                    case System.Windows.Forms.DialogResult.Ignore:
                                        cancel = true;
                                        retry = false;
                                        break;
                                    case System.Windows.Forms.DialogResult.Retry:
                                        break;
                                    default:
                                        cancel = false;
                                        retry = true;
                                        break;
                                }
                                cBox.Dispose();
                            }
                            if (m_UpdateValuesStartOrStop_delegate != null)
                            {
                                m_UpdateValuesStartOrStop_delegate(false);
                            }
                        }
                    }
                }

                // After Ignore, no TCP client is created and the instance stays unconnected. A
                // serial link never takes this path.
                if (!cancel && m_connectionMode != ConnectionMode.ConnSerial &&
                        !(Cl_Global.MachineUserConfig.ActualEntity== GalvoNix_Data_Navi.eEntity.Rover && Cl_Global.UserConfig.Rover.Connection.ConnectionData.connMode == ConnectionMode.ConnSerial))
                {
                    m_tcpClient = new obmeno.Util.AsyncTcpClient(IPAddress.Parse(ipAddress), portNMEA);

                    try
                    {
                        m_tcpClient.Connect();
                        // Connect is followed by a fixed 2000 ms wait and then a check of
                        // Connected. Only after that are the watchdog created and the read
                        // callback attached.
                        System.Threading.Thread.Sleep(2000);
                        if (m_tcpClient.Connected)
                        {
                            Logger.writeToLogFile("(Cl_GNSS_Com()) TCP connection successsful");
                            
                                        // The watchdog is created disabled before TcpReadCallback
                                        // is attached, because that callback parses nothing while
                                        // tmr_ReadMaxWait is null. It is first armed when a chunk
                                        // finishes.
                                        m_timerDelegate = new TimerCallback( ResponseTimeElapsed);
                                        tmr_ReadMaxWait = new System.Threading.Timer(m_timerDelegate, 
                                            null, Timeout.Infinite, Timeout.Infinite);

                            m_tcpClient.ResultProcessDelegate += TcpReadCallback;
                            m_connected = true;

                        }
                        else
                        {
                            m_connected = false;
                        }
                    }
                    catch
                    {
                        // A Connect that throws shows a warning and leaves the instance
                        // unconnected. The correction-data client below is still attempted.
                        if (m_UpdateValuesStartOrStop_delegate != null)
                        {
                            m_UpdateValuesStartOrStop_delegate(true);
                        }
                        System.Threading.Thread.Sleep(500);
                        using (ObmenoMessageBox cBox = new ObmenoMessageBox(MsgTitle.WARNING, ButLayout.ButOk,
                            "Kann Verbindung zu GNSS Receiver nicht öffnen!\nBitte überprüfen Sie die Verbindung!", new Point(0, 0), new System.Drawing.Size(720, 560)))
                        {
                            if (cBox.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                cBox.Dispose();
                            }
                        }
                        if (m_UpdateValuesStartOrStop_delegate != null)
                        {
                            m_UpdateValuesStartOrStop_delegate(false);
                        }
                        m_connected = false;

                    }

                    // A separate write socket is opened only when the ports differ; otherwise the
                    // NMEA client is reused for writing. In the shared case
                    // m_corrData_WriteConnected stays false, so closeCorrDataConnection leaves the
                    // shared socket to Close.
                    if (corrDataSvc && !(Cl_Global.MachineUserConfig.ActualEntity== GalvoNix_Data_Navi.eEntity.Rover && Cl_Global.UserConfig.Rover.Connection.ConnectionData.connMode == ConnectionMode.ConnSerial))
                    {
                        if (portCorrDataWrite != portNMEA)
                        {
                            m_CorrData_tcpClient = new obmeno.Util.AsyncTcpClient(IPAddress.Parse(ipAddress), portCorrDataWrite);

                            try
                            {
                                m_CorrData_tcpClient.Connect();
                                System.Threading.Thread.Sleep(1000);
                                if (m_CorrData_tcpClient.Connected)
                                {
                                    Logger.writeToLogFile( "CorrectionData WRITE TCP connection successsful");
                                    
                                    m_corrData_WriteConnected = true;
                                }
                                else
                                {
                                    // A write socket that did not connect shows the retry dialog
                                    // once. Cancel exits the application, and every other answer
                                    // continues with the write socket unconnected.
                                    m_corrData_WriteConnected = false;
                                    if (m_UpdateValuesStartOrStop_delegate != null)
                                    {
                                        m_UpdateValuesStartOrStop_delegate(true);
                                    }
                                    System.Threading.Thread.Sleep(500);

                                    using (ObmenoMessageBox cBox = new ObmenoMessageBox(MsgTitle.ATTENTION, ButLayout.RetryAbbIgn,
                                      "Kann Korrekturdaten-WRITE-Verbindung zu GNSS Receiver nicht öffnen!\r\n\r\nBitte überprüfen Sie die Verbindungen!", new Point(0, 0), new System.Drawing.Size(720, 560)))
                                    {
                                        switch (cBox.ShowDialog())
                                        {
                                            case System.Windows.Forms.DialogResult.Cancel:
                                                retry = false;
                                                Cl_Global.ExitApplication();
                                                break;
                                            case System.Windows.Forms.DialogResult.OK:
                                            case System.Windows.Forms.DialogResult.Ignore:
                                                cancel = true;
                                                retry = false;
                                                break;
                                            case System.Windows.Forms.DialogResult.Retry:
                                                break;
                                            default:
                                                cancel = false;
                                                retry = true;
                                                break;
                                        }
                                        cBox.Dispose();
                                    }
                                    if (m_UpdateValuesStartOrStop_delegate != null)
                                    {
                                        m_UpdateValuesStartOrStop_delegate(false);
                                    }
                                }
                            }
                            catch
                            {
                                if (m_UpdateValuesStartOrStop_delegate != null)
                                {
                                    m_UpdateValuesStartOrStop_delegate(true);
                                }
                                System.Threading.Thread.Sleep(500);
                                using (ObmenoMessageBox cBox = new ObmenoMessageBox(MsgTitle.WARNING, ButLayout.ButOk,
                                    "Kann CorrectionData WRITE-Verbindung zu GNSS Receiver nicht öffnen!\nBitte überprüfen Sie die Verbindung!", new Point(0, 0), new System.Drawing.Size(720, 560)))
                                {
                                    if (cBox.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                                    {
                                        cBox.Dispose();
                                    }
                                }
                                if (m_UpdateValuesStartOrStop_delegate != null)
                                {
                                    m_UpdateValuesStartOrStop_delegate(false);
                                }
                                m_corrData_WriteConnected = false;

                            }
                        }
                        else
                        {
                            m_CorrData_tcpClient = m_tcpClient;
                        }
                    }
                }
                // When the main link failed, the correction service is stopped and corrDataSvc
                // cleared, so Start creates no correction watchdog for this instance.
                if (!m_connected && corrDataSvc)
                {
                    closeCorrDataConnection();
                }

                // GSVall is emptied on every construction, so satellite data from an earlier
                // instance does not carry over.
                GSVall.ClearAll();    // vorsichtshalber leer machen  
            }
        }


        /// <summary>
        /// Timer event handler called on timer elapsed since the last GPS receive.
        /// </summary> 
        private void ResponseTimeElapsed(object o)
        {
            // Runs on a thread-pool thread when tmr_ReadMaxWait expires, which happens
            // MAX_GOTNOMESSAGE ms after the last normally processed TCP chunk if no new chunk
            // stops it first.
            Logger.writeToLogFile( "*** GNSS: RespTimeElapsed");
            try
            {
                // ReleaseMutex throws when the calling thread does not own the mutex, as is normal
                // on a timer thread; the empty catch absorbs that.
                Cl_Global.MutexTcpSync.ReleaseMutex();

            }
            catch
            {
            }

            // After the user chose Ignore, the timer is only stopped. Nothing is invalidated and
            // no dialog is shown until sensitivity returns.
            if (sensitivity == eSensitivity.ignorant)
            {
                if (m_instance.tmr_ReadMaxWait != null)
                    m_instance.tmr_ReadMaxWait.Change(Timeout.Infinite, Timeout.Infinite);
                return;
            }

            // All receiver-derived values go to NaN or their sentinels and the status-bar entries
            // to "n.def." before the dialog, so displays show missing data while the dialog waits.
            swGGA.Reset();
            if (((Cl_Global.MachineUserConfig.ActualEntity== GalvoNix_Data_Navi.eEntity.Raupe) ||
                 (Cl_Global.MachineUserConfig.ActualEntity == GalvoNix_Data_Navi.eEntity.RaupeAutomatisiert)) && swHRP.ElapsedMilliseconds > MAX_GOTNOUSEFULMESSAGE)
            {
                swHRP.Reset();
            }

            if (m_instance != null)
            {
                m_instance.m_LastGGA = Cl_GPPPM_Parser.nullGGA;
                m_instance.m_LastGST = Cl_GPPPM_Parser.nullGST;
                m_instance.m_LastGSV = Cl_GPPPM_Parser.nullGSV;
                m_instance.m_LastHDT = Cl_GPPPM_Parser.nullHead;
                m_instance.m_LastHRP = Cl_GPPPM_Parser.nullHRP;
                Cl_Global.GPS_Genauigkeit.Val = Double.NaN;
                Cl_Global.GPS_KorrekturdatenAlter.Val = Double.NaN;
                Cl_Global.Satellites.Val = Double.NaN;
                Cl_Global.PDOP.Val = Double.NaN;
                Cl_Global.GPS_Pitch.Val = Double.NaN;
                Cl_Global.GPS_Korrekturdaten.Val = Double.NaN;
                Cl_Global.GPS_BaseIdAndLinelength.Id = "n.def.";
                Cl_Global.GPS_BaseIdAndLinelength.Val = Double.NaN;
            }
            Cl_Global.StatusBarDelegate(StatusBarItem.GNSS_Genauigkeit, "n.def.");
            Cl_Global.StatusBarDelegate(StatusBarItem.NrOfSatellites, "n.def.");
            Cl_Global.StatusBarDelegate(StatusBarItem.Korrekturdaten, "n.def.");
            Cl_Global.StatusBarDelegate(StatusBarItem.PDOP, "n.def.");
            Logger.writeToLogFile( "*** RespTimeElapsed: m_instance != null");
       
            if (m_UpdateValuesStartOrStop_delegate != null)
            {
                m_UpdateValuesStartOrStop_delegate(true);
            }
            System.Threading.Thread.Sleep(500);
            using (ObmenoMessageBox cBox = new ObmenoMessageBox(MsgTitle.QUESTION, ButLayout.RetryAbbIgn,
                "(Receiver Kommunikation)\r\n" +
                "Seit 5 Sekunden keine verwertbaren Satelliten-Daten empfangen!\r\n\r\n" +
                "Verbindungs-Restart versuchen?\r\n", new Point(0, 0), new System.Drawing.Size(720, 560)))
            {
                // Retry closes and drops the instance, resets the stopwatches and asks
                // Cl_Connections to reconnect. Cancel exits the application. OK or Ignore switch
                // to ignorant, so later timeouts pass silently until a GGA or HRP restores
                // sensitivity.
                switch (cBox.ShowDialog())
                {
                    case System.Windows.Forms.DialogResult.Retry:
                        if (m_instance != null)
                        {
                            // m_inClosing keeps this branch from closing an instance that Stop is
                            // already closing.
                            if ((m_instance != null) && (!m_instance.m_inClosing))
                            {
                                try
                                {
                                    if (m_instance.tmr_ReadMaxWait != null)
                                    {
                                        m_instance.tmr_ReadMaxWait.Change(Timeout.Infinite, Timeout.Infinite);
                                        m_instance.tmr_ReadMaxWait.Dispose();
                                    }
                                }
                                catch
                                {
                                }

                                // Close releases the links and the correction service. m_instance
                                // is then null, so the accessors return sentinels until a new
                                // instance exists.
                                m_instance.Close();
                                m_instance = null;
                            }
                        }

                        if (m_UpdateValuesStartOrStop_delegate != null)
                        {
                            m_UpdateValuesStartOrStop_delegate(false);
                        }

                        swGGA.Reset();
                        swHDT.Reset();
                        if ((Cl_Global.MachineUserConfig.ActualEntity== GalvoNix_Data_Navi.eEntity.Raupe) ||
                             (Cl_Global.MachineUserConfig.ActualEntity == GalvoNix_Data_Navi.eEntity.RaupeAutomatisiert))
                            swHRP.Reset();

                        // In stopped state the callbacks do not start the stopwatches; Start has
                        // to set started again.
                        runningMode = eRunningMode.stopped;

                        Cl_Connections.TryReconnectGnss();

                        break;
                    case System.Windows.Forms.DialogResult.Cancel:
                        Cl_Global.ExitApplication();
                        return;
                    case System.Windows.Forms.DialogResult.OK:
                    case System.Windows.Forms.DialogResult.Ignore:
                        sensitivity = eSensitivity.ignorant;
                        if (m_UpdateValuesStartOrStop_delegate != null)
                        {
                            m_UpdateValuesStartOrStop_delegate(false);
                        }

                        // started makes the next chunk start the stopwatches and end the splash
                        // screen again.
                        runningMode = eRunningMode.started;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Builds the singleton and prepares the GNSS alarms. An existing instance is stopped
        /// first, followed by a 3000 ms pause and a recursive call that then finds m_instance null.
        /// Each alarm is added to AlarmsRequired only if missing, wired to its global value and
        /// disabled while the constructor blocks on waits and dialogs. A connected result enables
        /// them again, with Alarm_Schild only on Raupe entities. With a correction service a
        /// disabled correction watchdog is created afterwards. Returns whether the link connected.
        /// </summary>
        public static bool Start(GnssMode mode, ConnectionMode connMode)
        {
            Logger.writeToLogFile("GNSS_Com.Start()");
            
            // During application exit nothing is started and false is returned.
            if (Cl_Global.ExitInProgress)
            {
                Logger.writeToLogFile("GNSS_Com.Start(): exitInProgress, nothing to do, returning immediately ...");
                return false;
            }
            if (m_instance != null)
            {
                Stop();
                System.Threading.Thread.Sleep(3000);
                return Start(mode, connMode);
            }
            
            // The Contains checks keep repeated starts from adding the same alarm again.
            if (!Cl_Global.m_alarmmonitor.AlarmsRequired.Contains(Cl_Global.m_alarmmonitor.Alarm_Übertragung))            // Einmal, nicht bei jedem Restart: sonst Liste länger und länger ...
                Cl_Global.m_alarmmonitor.AlarmsRequired.Add(Cl_Global.m_alarmmonitor.Alarm_Übertragung);
            if (!Cl_Global.m_alarmmonitor.AlarmsRequired.Contains(Cl_Global.m_alarmmonitor.Alarm_KorrekturdatenAlter))
                Cl_Global.m_alarmmonitor.AlarmsRequired.Add(Cl_Global.m_alarmmonitor.Alarm_KorrekturdatenAlter);
            if (!Cl_Global.m_alarmmonitor.AlarmsRequired.Contains(Cl_Global.m_alarmmonitor.Alarm_Schild))
                Cl_Global.m_alarmmonitor.AlarmsRequired.Add(Cl_Global.m_alarmmonitor.Alarm_Schild);
            if (!Cl_Global.m_alarmmonitor.AlarmsRequired.Contains(Cl_Global.m_alarmmonitor.Alarm_BasislinienLaengeUndId))
                Cl_Global.m_alarmmonitor.AlarmsRequired.Add(Cl_Global.m_alarmmonitor.Alarm_BasislinienLaengeUndId);
            if (!Cl_Global.m_alarmmonitor.AlarmsRequired.Contains(Cl_Global.m_alarmmonitor.Alarm_Genauigkeit))
                Cl_Global.m_alarmmonitor.AlarmsRequired.Add(Cl_Global.m_alarmmonitor.Alarm_Genauigkeit);
            if (!Cl_Global.m_alarmmonitor.AlarmsRequired.Contains(Cl_Global.m_alarmmonitor.Alarm_Gps))
                Cl_Global.m_alarmmonitor.AlarmsRequired.Add(Cl_Global.m_alarmmonitor.Alarm_Gps);
            if (!Cl_Global.m_alarmmonitor.AlarmsRequired.Contains(Cl_Global.m_alarmmonitor.Alarm_Satellit))
                Cl_Global.m_alarmmonitor.AlarmsRequired.Add(Cl_Global.m_alarmmonitor.Alarm_Satellit);
            if (!Cl_Global.m_alarmmonitor.AlarmsRequired.Contains(Cl_Global.m_alarmmonitor.Alarm_Heading))
                Cl_Global.m_alarmmonitor.AlarmsRequired.Add(Cl_Global.m_alarmmonitor.Alarm_Heading);

            Cl_Global.m_alarmmonitor.Alarm_Schild.Wire(Cl_Global.GPS_Pitch);
            Cl_Global.m_alarmmonitor.Alarm_Übertragung.Wire(Cl_Global.GPS_Korrekturdaten);
            Cl_Global.m_alarmmonitor.Alarm_KorrekturdatenAlter.Wire(Cl_Global.GPS_KorrekturdatenAlter);
            Cl_Global.m_alarmmonitor.Alarm_BasislinienLaengeUndId.Wire(Cl_Global.GPS_BaseIdAndLinelength);
            Cl_Global.m_alarmmonitor.Alarm_Genauigkeit.Wire(Cl_Global.GPS_Genauigkeit);
            Cl_Global.m_alarmmonitor.Alarm_Gps.Wire(Cl_Global.PDOP);
            Cl_Global.m_alarmmonitor.Alarm_Satellit.Wire(Cl_Global.Satellites);
            Cl_Global.m_alarmmonitor.Alarm_Heading.Wire(Cl_Global.Heading);

            Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_Übertragung, false);
            Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_KorrekturdatenAlter, false);
            Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_BasislinienLaengeUndId, false);
            Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_Genauigkeit, false);
            Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_Gps, false);
            Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_Satellit, false);
            Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_Heading, false);

            if( Cl_Global.MachineUserConfig.ActualEntity== GalvoNix_Data_Navi.eEntity.Raupe ||
                 (Cl_Global.MachineUserConfig.ActualEntity == GalvoNix_Data_Navi.eEntity.RaupeAutomatisiert))
                Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_Schild, false);

            // The constructor can block for a long time on connection tests and modal dialogs; the
            // alarms stay disabled until it returns.
            m_instance = new Cl_GNSS_Com(mode, connMode);

            if (m_instance.m_connected)
            {
                Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_Übertragung, true);
                Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_KorrekturdatenAlter, true);
                Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_BasislinienLaengeUndId, true);
                Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_Genauigkeit, true);
                Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_Gps, true);
                Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_Satellit, true);
                Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_Heading, true);
                if (Cl_Global.MachineUserConfig.ActualEntity == GalvoNix_Data_Navi.eEntity.Raupe ||
                 (Cl_Global.MachineUserConfig.ActualEntity == GalvoNix_Data_Navi.eEntity.RaupeAutomatisiert))
                    Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_Schild, true);
            }

            Logger.writeToLogFile( "Connected: " + m_instance.m_connected.ToString());

            // A fresh start is always sensitive and in started state, so the first chunk starts
            // the stopwatches and hides the splash screen.
            sensitivity = eSensitivity.sensitive;
            runningMode = eRunningMode.started;

            // corrDataSvc is read after construction, so it shows whether this constructor left
            // the service running.
            if (corrDataSvc)
            {
                m_instance.m_timerCorrDataDelegate = new TimerCallback(CorrDataTimeElapsed);
                m_instance.m_timerCheckCorrectionData = new System.Threading.Timer(m_instance.m_timerCorrDataDelegate, null, Timeout.Infinite, Timeout.Infinite);
            }

            return m_instance.m_connected;
        }

        //-----------------------------------------------------------------------------
        // Stop and Dispose the instance
        //-----------------------------------------------------------------------------
        public static void Stop()
        {
            // The release is attempted in case the caller's thread holds the mutex; a thread that
            // does not own it gets an exception, which is swallowed.
            try
            {
                Cl_Global.MutexTcpSync.ReleaseMutex();
            }
            catch
            {
            }
            // With no instance only the running state and the stopwatches are reset; swHRP only on
            // Raupe entities, where it exists.
            if (m_instance == null)
            {
                runningMode = eRunningMode.stopped;
                swGGA.Reset();
                swHDT.Reset();
                if ((Cl_Global.MachineUserConfig.ActualEntity== GalvoNix_Data_Navi.eEntity.Raupe) ||
                      (Cl_Global.MachineUserConfig.ActualEntity == GalvoNix_Data_Navi.eEntity.RaupeAutomatisiert))
                    swHRP.Reset();
                return;
            }
            // m_inClosing is set before Close so that callbacks still in flight return early.
            m_instance.m_inClosing = true;
            m_instance.Close();
            m_instance = null;
            runningMode = eRunningMode.stopped;
            swGGA.Reset();
            swHDT.Reset();
            if ((Cl_Global.MachineUserConfig.ActualEntity== GalvoNix_Data_Navi.eEntity.Raupe) ||
                 (Cl_Global.MachineUserConfig.ActualEntity == GalvoNix_Data_Navi.eEntity.RaupeAutomatisiert))
                swHRP.Reset();
        }

        //-----------------------------------------------------------------------------
        // access the internal data
        //-----------------------------------------------------------------------------
        public static GPGGA_Data LastGGA()
        {
            // Each accessor here returns the instance's latest value, or the parser's null
            // sentinel when no instance exists. An exception is logged with a short tag and also
            // answered with the sentinel.
            try
            {
                return m_instance != null ? m_instance.m_LastGGA : Cl_GPPPM_Parser.nullGGA;
            }
            catch
            {
                Logger.writeToLogFile("GGA");
                return Cl_GPPPM_Parser.nullGGA;
            }

        }

        public static GPGMP_Data LastGMP()
        {
            try
            {
                // m_LastGMP changes only when a parsed GMP has a Hochwert different from the
                // sentinel's, so this keeps the last such value across sentences that do not.
                return m_instance != null ? m_instance.m_LastGMP : Cl_GPPPM_Parser.nullGMP;
            }
            catch
            {
                Logger.writeToLogFile("GMP");
                return Cl_GPPPM_Parser.nullGMP;
            }

        }

        public static string LastGgaNmea()
        {
            try
            {
                // Trims trailing CR and LF from the stored GGA text, writes the trimmed text back
                // and returns it.
                char[] charsToTrim = { '\r', '\n' };
                m_instance.m_GGA_asNMEA = m_instance.m_GGA_asNMEA.TrimEnd(charsToTrim);
                return m_instance != null ? m_instance.m_GGA_asNMEA : "--- EMPTY ---";
            }
            catch
            {
                Logger.writeToLogFile("GgaNmea");
                return "--- EMPTY ---";
            }

        }

        public static GPHDT_Data LastHeading()
        {
            try
            {
                // Heading goes back to the sentinel when no HDT arrived for MAX_GOTNOUSEFULMESSAGE
                // ms or when the TCP watchdog fires.
                return m_instance != null ? m_instance.m_LastHDT : Cl_GPPPM_Parser.nullHead;
            }
            catch
            {
                Logger.writeToLogFile("LastHeading");
                return Cl_GPPPM_Parser.nullHead;
            }
        }

        public static GNGSA_Data LastGSA()
        {
            try
            {
                return m_instance != null ? m_instance.m_LastGSA : Cl_GPPPM_Parser.nullGSA;
            }
            catch
            {
                Logger.writeToLogFile("GSA");
                return Cl_GPPPM_Parser.nullGSA;
            }

        }

        public static GPGST_Data LastGST()
        {
            try
            {
                return m_instance != null ? m_instance.m_LastGST : Cl_GPPPM_Parser.nullGST;
            }
            catch
            {
                Logger.writeToLogFile("GST");
                return Cl_GPPPM_Parser.nullGST;
            }
        }

        public static GPGSV_Data LastGSV()
        {
            try
            {
                // Updated only while Cl_Global.ShowSkyPlot is true; otherwise the last stored
                // value is returned.
                return m_instance != null ? m_instance.m_LastGSV : Cl_GPPPM_Parser.nullGSV;
            }
            catch
            {
                Logger.writeToLogFile("GSV");
                return Cl_GPPPM_Parser.nullGSV;
            }
        }

        public static PSSN_HRP_Data LastHRP()
        {
            try
            {
                // The HRP sentence is parsed for every entity, but only Raupe entities run the HRP
                // staleness check and restart swHRP.
                return m_instance != null ? m_instance.m_LastHRP : Cl_GPPPM_Parser.nullHRP;
            }
            catch
            {
                Logger.writeToLogFile("HRP");
                return Cl_GPPPM_Parser.nullHRP;
            }
        }

        public static PSSN_RBD_Data LastRBD()
        {
            try
            {
                return m_instance != null ? m_instance.m_LastRBD : Cl_GPPPM_Parser.nullRBD;
            }
            catch
            {
                Logger.writeToLogFile("RBD");
                return Cl_GPPPM_Parser.nullRBD;
            }
        }

        public static PSSN_RBP_Data LastRBP()
        {
            try
            {
                // Like GSV, RBP is parsed only while the sky plot is shown.
                return m_instance != null ? m_instance.m_LastRBP : Cl_GPPPM_Parser.nullRBP;
            }
            catch
            {
                Logger.writeToLogFile("RBP");
                return Cl_GPPPM_Parser.nullRBP;
            }
        }

        public static RRE_Data LastRRE()
        {
            try
            {
                return m_instance != null ? m_instance.m_LastRRE : Cl_GPPPM_Parser.nullRre;
            }
            catch
            {
                Logger.writeToLogFile( "RRE");
                return Cl_GPPPM_Parser.nullRre;
            }
        }
        #region TCP/IP communication functions
        private static DateTime m_time = DateTime.Now;
        private static DateTime m_timeCurr = DateTime.Now;
        

        /// <summary>
        /// Passes the last GGA sentence, trimmed of trailing CR and LF, to the correction-data
        /// service. CheckParse calls it after each GGA while corrDataSvc is set. Any exception, for
        /// example with no instance or no service object, is logged and otherwise ignored.
        /// </summary>
        public static void GetCorrectiondata()
        {
            try
            {
                char[] charsToTrim = { '\r', '\n' };
                m_instance.m_GGA_asNMEA = m_instance.m_GGA_asNMEA.TrimEnd(charsToTrim);
                m_instance.m_commCorrDataSvc.GGA = m_instance != null ? m_instance.m_GGA_asNMEA : String.Empty;
            }
            catch (Exception e)
            {
                string what = e.Message;
                Logger.writeToLogFile( "Exception caught in GetCorrectionData: " + what);
            }
        }

        //-----------------------------------------------------------------------------
        // receiveHandler: method called when the serial port got data
        //-----------------------------------------------------------------------------
        private static int nMaxBeforeRelease = 10;
        /// <summary>
        /// iLoop counts mutex acquisitions in TcpReadCallback and goes back to 0 once it reaches
        /// nMaxBeforeRelease (10).
        /// </summary>
        private static int iLoop = 0;
        /// <summary>
        /// Serial data handler attached in the constructors. On the first chunk after Start it
        /// starts swGGA, ends the splash screen and switches to running. It then takes
        /// MutexTcpSync, enables the alarms once, parses the chunk with the instance's mode and
        /// runs the stale-data check. A stale value is cleared, the mutex released early and the
        /// state set back to started. Every call that reaches the end sleeps 10 ms or the
        /// GpsSlowdown user value, which paces how fast serial events are handled.
        /// </summary>
        private void receiveHandler(object sender, DataStreamEventArgs e)
        {
            bool SomethingtoParseFound = false;
            if (runningMode == eRunningMode.started)
            {
                // Attention: with first valid message the stopwatch will start
                swGGA.Start();
                //  Splash - end, if data comming from receiver
                if (SplashScreenClient.ShowingUp())
                {
                    SplashScreenClient.Stop();
                }
                runningMode = eRunningMode.running;
            }
            // These returns come before the mutex and the final pause, so a missing or closing
            // instance costs nothing further.
            if (m_instance == null)
            {
                return;
            }

            if (m_instance.m_inClosing)
            {
                return;
            }
            // A local flag, separate from the static lockTaken that TcpReadCallback uses.
            bool lockTaken = false;

            int nSleep = 10;
            try
            {
                try
                {
                    // WaitOne without a timeout blocks until the mutex is free, so a TCP callback
                    // holding it delays this serial thread.
                    lockTaken = Cl_Global.MutexTcpSync.WaitOne();

                    if (!m_alarmsInitialized)
                    {
                        Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_Übertragung, true);
                        Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_Genauigkeit, true);
                        Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_Gps, true);
                        Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_Satellit, true);
                        Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_Heading, true);
                        if ((Cl_Global.MachineUserConfig.ActualEntity== GalvoNix_Data_Navi.eEntity.Raupe) ||
                             (Cl_Global.MachineUserConfig.ActualEntity == GalvoNix_Data_Navi.eEntity.RaupeAutomatisiert))
                            Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_Schild, true);
                        m_alarmsInitialized = true;
                    }
                    // An empty chunk returns after logging, and the finally block still releases
                    // the mutex.
                    if (e.Response.Length == 0)
                    {
                        Logger.writeToLogFile("*** read data: empty response");
                        return;
                    }
                    try
                    {
                        CheckParse(m_mode, e.Response, e.Response.Length);

                        // Stale when sensitive and GGA or HDT is older than
                        // MAX_GOTNOUSEFULMESSAGE, or when HRP is on Raupe entities. Example: the
                        // last HDT came 4300 ms ago and the last GGA 200 ms ago; the HDT branch
                        // sets Heading to NaN and resets swHDT to zero and stopped, while GGA
                        // stays untouched.
                        if (sensitivity == eSensitivity.sensitive &&
                            (!((swGGA.ElapsedMilliseconds <= MAX_GOTNOUSEFULMESSAGE) &&
                               (swHDT.ElapsedMilliseconds <= MAX_GOTNOUSEFULMESSAGE)) ||
                             (((Cl_Global.MachineUserConfig.ActualEntity == GalvoNix_Data_Navi.eEntity.Raupe) ||
                               (Cl_Global.MachineUserConfig.ActualEntity == GalvoNix_Data_Navi.eEntity.RaupeAutomatisiert)) &&
                              swHRP.ElapsedMilliseconds > MAX_GOTNOUSEFULMESSAGE)))
                        {

                            if ((Global.Cl_Global.LoggingEnabled) || (Global.Cl_Global.Diagnostics.log && Global.Cl_Global.Diagnostics.what == eDiagWhat.gnss))                    
                                Logger.writeToLogFile("+++ stopwatch elapsed milliseconds: " + swGGA.ElapsedMilliseconds.ToString());
                            // not received messages for a long time
                            // check which one
                            if (swGGA.ElapsedMilliseconds > MAX_GOTNOUSEFULMESSAGE)
                            {
                                // invalidate GGA
                                swGGA.Reset();
                                Cl_Global.GPS_Korrekturdaten.Val = Double.NaN;
                                m_instance.m_LastGGA = Cl_GPPPM_Parser.nullGGA;
                                Cl_Global.StatusBarDelegate(StatusBarItem.GNSS_Genauigkeit, "n.def.");
                            }
                            if (swHDT.ElapsedMilliseconds > MAX_GOTNOUSEFULMESSAGE)
                            {
                                swHDT.Reset();
                                Cl_Global.Heading.Val = Double.NaN;
                                m_instance.m_LastHDT = Cl_GPPPM_Parser.nullHead;
                            }
                            if (((Cl_Global.MachineUserConfig.ActualEntity== GalvoNix_Data_Navi.eEntity.Raupe) ||
                                  (Cl_Global.MachineUserConfig.ActualEntity == GalvoNix_Data_Navi.eEntity.RaupeAutomatisiert)) && swHRP.ElapsedMilliseconds > MAX_GOTNOUSEFULMESSAGE)
                            {
                                swHRP.Reset();
                                Cl_Global.GPS_Pitch.Val = Double.NaN;
                                m_instance.m_LastHRP = Cl_GPPPM_Parser.nullHRP;
                            }

                            // The mutex is released here and SomethingtoParseFound is set, so the
                            // finally block does not release it a second time.
                            if (lockTaken)
                            {
                                try
                                {
                                    Cl_Global.MutexTcpSync.ReleaseMutex();
                                }
                                catch
                                {
                                }
                                lockTaken = false;
                            }
                            SomethingtoParseFound = true;

                            runningMode = eRunningMode.started;
                        }
                    }
                    catch (Exception ee)
                    {
                        Logger.writeToLogFile("*** (receiveHandler) Exception caught: " + ee.Message);
                    }
                }
                catch
                {
                    Logger.writeToLogFile("receiveHandler gnssCom: CheckParse fehlgeschlagen !!! ");
                }
            }
            finally
            {
                // Normal path: release the mutex and yield 5 ms. lockTaken is false here only when
                // WaitOne did not succeed or threw before returning.
                if (!SomethingtoParseFound)
                {
                    if (lockTaken)
                    {
                        try
                        {
                            Cl_Global.MutexTcpSync.ReleaseMutex();
                        }
                        catch
                        {
                        }
                        System.Threading.Thread.Sleep(5);
                    }
                    else
                    {
                        Logger.writeToLogFile( "receiveHandler gnssCom: could not get lock ... ");
                    }

                }
            }

            // GpsSlowdown, when present, replaces the default 10 ms pause and is read with
            // int.Parse.
            if (Cl_Global.All_Objekte_UserConfig.MiscEntries != null)
            {
                if (Cl_Global.All_Objekte_UserConfig.MiscEntries.GetValue(eMisc.GpsSlowdown) != null)
                {
                    nSleep = int.Parse(Cl_Global.All_Objekte_UserConfig.MiscEntries.GetValue(eMisc.GpsSlowdown));
                }
            }
            System.Threading.Thread.Sleep(nSleep);
        }

        //-----------------------------------------------------------------------------
        // TcpReadCallback: method called when tcp/ip-socket got data
        //-----------------------------------------------------------------------------
        public bool TcpReadCallback(
            byte[] data,                        // array of data read
            int nrBytesRead                     // nr of data read
            )
        {
            // Registered as the TCP client's result delegate. Returns true for a chunk it handled,
            // or skipped because another callback held the lock. Returns false when the chunk was
            // filtered, no instance exists, the instance is closing, or an exception reached the
            // outer catch.
            try
            {
                // The chunk is decoded only for this filter. A chunk containing the no-fix pattern
                // is dropped whole, with any other sentences in it, and the watchdog keeps
                // counting from the previous chunk.
                String t = enc.GetString(data, 0, nrBytesRead);
                // ignore messages without a position fix
                if (t.Contains(",,,,,0,00,,,M,,M,,"))
                    return false;
                

                // First chunk after Start or after a stale detection: it starts each stopwatch
                // that is not already running (swHRP only on Raupe entities), ends the splash
                // screen and switches to running.
                if (runningMode == eRunningMode.started)
                {
                    // Attention: with first valid message the stopwatch will start
                    if (!swGGA.IsRunning)
                        swGGA.Start();
                    if (!swHDT.IsRunning)
                        swHDT.Start();
                    if (((Cl_Global.MachineUserConfig.ActualEntity== GalvoNix_Data_Navi.eEntity.Raupe) ||
                              (Cl_Global.MachineUserConfig.ActualEntity == GalvoNix_Data_Navi.eEntity.RaupeAutomatisiert)) && !swHRP.IsRunning)
                        swHRP.Start();
                    //  Splash - end, if data comming from receiver
                    if (SplashScreenClient.ShowingUp())
                    {
                        SplashScreenClient.Stop();
                    }
                    runningMode = eRunningMode.running;
                }
                if (m_instance == null)
                {
                    return false;
                }
                if (m_instance.m_inClosing)
                {
                    return false;
                }
                // Another callback still holds MutexTcpSync, so this chunk is skipped and reported
                // as handled.
                if (lockTaken)
                {
                    return true;
                }

                bool SomethingtoParseFound = false;

                try
                {
                    try
                    {
                        if (Cl_Global.LoggingEnabled)
                            Logger.writeToLogFile( "TCP_ReadCallBack gnssCom: global Mutex request ... ");
                        // The static lockTaken is set here and cleared wherever the mutex is
                        // released.
                        lockTaken = Cl_Global.MutexTcpSync.WaitOne();
                        if (Cl_Global.LoggingEnabled)
                            Logger.writeToLogFile( "TCP_ReadCallBack gnssCom: got global lock ... ");
                        // got the lock
                        iLoop++;
                        try
                        {
                            // The watchdog is stopped while the chunk is processed; the finally
                            // block arms it again on the normal path.
                            if (tmr_ReadMaxWait != null)
                            {

                                tmr_ReadMaxWait.Change(Timeout.Infinite, Timeout.Infinite);
                            }
                        }
                        catch
                        {
                        }
                        try
                        {
                            if (!m_alarmsInitialized)
                            {
                                Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_Übertragung, true);
                                Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_Genauigkeit, true);
                                Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_Gps, true);
                                Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_Satellit, true);
                                Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_Heading, true);
                                if ((Cl_Global.MachineUserConfig.ActualEntity== GalvoNix_Data_Navi.eEntity.Raupe) ||
                                      (Cl_Global.MachineUserConfig.ActualEntity == GalvoNix_Data_Navi.eEntity.RaupeAutomatisiert))
                                    Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_Schild, true);
                                m_alarmsInitialized = true;
                            }
                        }
                        catch (Exception e)
                        {
                            Logger.writeToLogFile("(TcpReadCallback) Exception in setting alarm status: " + e.Message);
                        }

                        if (tmr_ReadMaxWait == null)
                            Logger.writeToLogFile("(TcpReadCallback) tmr_ReadMaxWait = null");

                        // When the watchdog is null, as after Close has cleared it, the chunk
                        // passes through the mutex without being parsed.
                        if (tmr_ReadMaxWait != null)
                        {
                            // TCP data is always parsed as NMEA, whatever mode the instance was
                            // built with.
                            CheckParse(GnssMode.GnssNmea, data, nrBytesRead);

                            // Same staleness rule as in receiveHandler. Here the GGA branch clears
                            // the Korrekturdaten status-bar entry, while the serial path clears
                            // GNSS_Genauigkeit.
                            if (sensitivity == eSensitivity.sensitive &&
                                (!((swGGA.ElapsedMilliseconds <= MAX_GOTNOUSEFULMESSAGE) &&
                                   (swHDT.ElapsedMilliseconds <= MAX_GOTNOUSEFULMESSAGE)) ||
                                 (((Cl_Global.MachineUserConfig.ActualEntity == GalvoNix_Data_Navi.eEntity.Raupe) ||
                                   (Cl_Global.MachineUserConfig.ActualEntity == GalvoNix_Data_Navi.eEntity.RaupeAutomatisiert)) &&
                                  swHRP.ElapsedMilliseconds > MAX_GOTNOUSEFULMESSAGE)))
                            {

                                // not received messages for a long time
                                // check which one
                                if (swGGA.ElapsedMilliseconds > MAX_GOTNOUSEFULMESSAGE)
                                {
                                    Logger.writeToLogFile("+++ stopwatch elapsed milliseconds GGA: " + swGGA.ElapsedMilliseconds.ToString());
                                    // invalidate GGA
                                    swGGA.Reset();
                                    Cl_Global.GPS_Korrekturdaten.Val = Double.NaN;
                                    m_instance.m_LastGGA = Cl_GPPPM_Parser.nullGGA;
                                    Cl_Global.StatusBarDelegate(StatusBarItem.Korrekturdaten, "n.def.");
                                }
                                if (swHDT.ElapsedMilliseconds > MAX_GOTNOUSEFULMESSAGE)
                                {
                                    Logger.writeToLogFile("+++ stopwatch elapsed milliseconds HDT: " + swHDT.ElapsedMilliseconds.ToString());
                                    swHDT.Reset();
                                    Cl_Global.Heading.Val = Double.NaN;
                                    m_instance.m_LastHDT = Cl_GPPPM_Parser.nullHead;
                                }
                                if (((Cl_Global.MachineUserConfig.ActualEntity== GalvoNix_Data_Navi.eEntity.Raupe) ||
                                      (Cl_Global.MachineUserConfig.ActualEntity == GalvoNix_Data_Navi.eEntity.RaupeAutomatisiert)) && swHRP.ElapsedMilliseconds > MAX_GOTNOUSEFULMESSAGE)
                                {
                                    swHRP.Reset();
                                    Cl_Global.GPS_Pitch.Val = Double.NaN;
                                    m_instance.m_LastHRP = Cl_GPPPM_Parser.nullHRP;
                                }
                                // Released early here, so the finally block skips the release and
                                // the watchdog stays stopped until the next chunk.
                                if (lockTaken)
                                {
                                    try
                                    {
                                        Cl_Global.MutexTcpSync.ReleaseMutex();
                                    }
                                    catch
                                    {
                                    }
                                    lockTaken = false;
                                }
                                SomethingtoParseFound = true;

                                runningMode = eRunningMode.started;
                            }
                        }
                    }
                    catch
                    {
                        Logger.writeToLogFile( "TCP_ReadCallBack gnssCom: CheckParse fehlgeschlagen !!! ");
                    }
                }
                finally
                {
                    // Normal path: release the mutex, wrap iLoop, then arm the watchdog for one
                    // shot of MAX_GOTNOMESSAGE ms. Example: with chunks every 1000 ms each one
                    // pushes the expiry out again, and a gap of 4000 ms lets ResponseTimeElapsed
                    // run.
                    if (!SomethingtoParseFound)
                    {
                        if (lockTaken)
                        {
                            if (Cl_Global.LoggingEnabled)
                                Logger.writeToLogFile( "TCP_ReadCallBack gnssCom : global mutex release... ");
                            try
                            {
                                Cl_Global.MutexTcpSync.ReleaseMutex();
                            }
                            catch
                            {
                            }
                            if (iLoop >= nMaxBeforeRelease)
                            {
                                iLoop = 0;
                            }
                            try
                            {
                                if (tmr_ReadMaxWait != null)
                                    tmr_ReadMaxWait.Change(MAX_GOTNOMESSAGE, Timeout.Infinite);
                            }
                            catch
                            {
                            }
                            lockTaken = false;
                        }
                        else
                        {
                            Logger.writeToLogFile( "TCP_ReadCallBack gnssCom: could not get lock ... ");
                        }

                    }
                }

                return true;
            }
            catch
            {
                Logger.writeToLogFile("TCPReadCallback");
                return false;
            }
        }

        private void CheckParse(GnssMode mode, byte[] data, int nrBytesRead)
        {
            // Appends a chunk to m_blockBuffer, then pulls out each complete sentence from '$' up
            // to the next newline and stores its parsed value. An incomplete tail stays buffered
            // for the next call. The whole body runs under the caller's MutexTcpSync.
            try
            {
                if (m_instance == null)
                {
                    return;
                }
                // sz caps the chunk at MAXREADSIZE. Example: a 200-byte chunk with 900 bytes
                // already buffered gives 1100 > 1024, so the buffer is emptied first and then
                // holds only these 200 bytes. A 1500-byte chunk keeps only its last 1024 bytes,
                // indexes 476 to 1499.
                int sz = (int)Math.Min((long)nrBytesRead, (long)MAXREADSIZE);
                string t = String.Empty;
                #region copy into blockbuffer
                try
                {
                    if (sz == nrBytesRead)
                    {
                        if (m_instance.m_actualBuflen + sz > MAXREADSIZE) m_instance.m_actualBuflen = 0;
                        Array.Copy(data, 0, m_instance.m_blockBuffer, m_instance.m_actualBuflen, nrBytesRead);
                        m_instance.m_actualBuflen += nrBytesRead;
                        sz = m_instance.m_actualBuflen;
                    }
                    else
                    {
                        if (Global.Cl_Global.LoggingEnabled)
                        {
                            Logger.writeToLogFile( "Parsing input of length: " + sz.ToString());
                            Logger.writeToLogFile( " input : -" + t + "-");
                        }
                        m_instance.m_actualBuflen = 0;

                        Array.Copy(data, nrBytesRead - sz, m_instance.m_blockBuffer, m_instance.m_actualBuflen, sz);
                        m_instance.m_actualBuflen += sz;
                    }
                    t = enc.GetString(m_instance.m_blockBuffer, 0, sz);
                }
                catch (Exception e)
                {
                    // A copy error is kept in m_Status, and the scan still runs over whatever the
                    // buffer holds.
                    m_Status = "Error reading " + e.Message;
                }
                #endregion
                try
                {
                    if ((m_instance == null) ||
                        (m_instance.m_blockBuffer == null))
                    {
                        Logger.writeToLogFile("*** instance or blockbuffer null");
                        return;
                    }
                    // searches for a first 0x24='$' hex or decimal 36 index in the buffer 
                    try
                    {
                        // IndexOf searches the whole array, including leftover bytes past
                        // m_actualBuflen, so the loop condition also checks the index against the
                        // fill.
                        int indexSOM = Array.IndexOf<byte>(m_instance.m_blockBuffer, 0x24);
                        while (indexSOM >= 0 && indexSOM < m_instance.m_actualBuflen)
                        {
                            if (indexSOM > 0)
                            {
                                // throw away everything up until the SOM
                                Array.Copy(m_instance.m_blockBuffer, indexSOM, m_instance.m_blockBuffer, 0, m_instance.m_blockBuffer.Length - indexSOM);
                                // Shifting moves the whole array left, so the first '$' lands at
                                // index 0 and the fill shrinks by the skipped bytes.
                                m_instance.m_actualBuflen -= indexSOM;
                            }

                            // searches for a first 0x0a='\n' hex or decimal 10 index
                            int indexEOM = Array.IndexOf<byte>(m_instance.m_blockBuffer, 0x0A);
                            // A newline inside the valid fill completes a sentence. tt covers
                            // bytes 0 to indexEOM-1, so it excludes the newline but keeps any
                            // carriage return. Without a newline the loop breaks and the partial
                            // sentence waits for more data.
                            if (indexEOM > 0 && indexEOM < m_instance.m_actualBuflen)
                            {
                                string tt = enc.GetString(m_instance.m_blockBuffer, 0, indexEOM);

                                if ((Global.Cl_Global.LoggingEnabled) || (Global.Cl_Global.Diagnostics.log && Global.Cl_Global.Diagnostics.what == eDiagWhat.gnss))
                                    Logger.writeToLogFile( "NMEA: message: " + tt);

                                // Each branch stores its result and then shifts the buffer by
                                // indexEOM, leaving the newline at index 0, so the next '$' search
                                // finds the following sentence at index 1 or later. Example:
                                // "$GPHDT,...<LF>$GPG" parses HDT and keeps "<LF>$GPG"; the next
                                // pass drops the newline, finds no further newline and breaks.
                                if (tt.StartsWith("$GPGGA") || tt.StartsWith("$GNGGA"))
                                {
                                    // The raw GGA text is kept for the correction service. GGAok
                                    // accepts every value, so each GGA restores sensitivity and
                                    // restarts swGGA.
                                    m_GGA_asNMEA = tt;
                                    m_instance.m_LastGGA = Cl_GPPPM_Parser.ParseGGA(tt);
                                    if (GGAok(m_instance.m_LastGGA))
                                    {
                                        sensitivity = eSensitivity.sensitive;
                                        swGGA.Restart();
                                    }
                                    Array.Copy(m_instance.m_blockBuffer, indexEOM, m_instance.m_blockBuffer, 0, m_instance.m_blockBuffer.Length - indexEOM);
                                    m_instance.m_actualBuflen -= indexEOM;
                                    indexSOM = Array.IndexOf<byte>(m_instance.m_blockBuffer, 0x24);
                                    // Each GGA also goes out to the correction-data service while
                                    // one is active.
                                    if (corrDataSvc)
                                        GetCorrectiondata();
                                }
                                else if (tt.StartsWith("$GPHDT"))
                                {
                                    // Every HDT restarts swHDT and copies its heading into the
                                    // global heading value.
                                    m_instance.m_LastHDT = Cl_GPPPM_Parser.ParseHDT(tt);
                                    swHDT.Restart();
                                    Array.Copy(m_instance.m_blockBuffer, indexEOM, m_instance.m_blockBuffer, 0, m_instance.m_blockBuffer.Length - indexEOM);
                                    m_instance.m_actualBuflen -= indexEOM;
                                    Cl_Global.m_Heading.Val = m_instance.m_LastHDT.HeadingValue;
                                    indexSOM = Array.IndexOf<byte>(m_instance.m_blockBuffer, 0x24);
                                }
                                else if (tt.StartsWith("$GNGMP") || tt.StartsWith("$GLGMP") || tt.StartsWith("$GPGMP"))
                                {
                                    // Only a GMP whose Hochwert differs from the sentinel's
                                    // replaces the stored one.
                                    GPGMP_Data vorlaeufigGMP = Cl_GPPPM_Parser.ParseGMP(tt);
                                    if (vorlaeufigGMP.Hochwert != Cl_GPPPM_Parser.nullGMP.Hochwert)
                                        m_instance.m_LastGMP = vorlaeufigGMP;
                                    Array.Copy(m_instance.m_blockBuffer, indexEOM, m_instance.m_blockBuffer, 0, m_instance.m_blockBuffer.Length - indexEOM);
                                    m_instance.m_actualBuflen -= indexEOM;
                                    indexSOM = Array.IndexOf<byte>(m_instance.m_blockBuffer, 0x24);
                                }
                                else if (tt.StartsWith("$GNGSA") || tt.StartsWith("$GLGSA") || tt.StartsWith("$GPGSA"))
                                {
                                    m_instance.m_LastGSA = Cl_GPPPM_Parser.ParseGSA(tt);
                                    Array.Copy(m_instance.m_blockBuffer, indexEOM, m_instance.m_blockBuffer, 0, m_instance.m_blockBuffer.Length - indexEOM);
                                    m_instance.m_actualBuflen -= indexEOM;
                                    indexSOM = Array.IndexOf<byte>(m_instance.m_blockBuffer, 0x24);
                                }
                                else if (tt.StartsWith("$GNGST") || tt.StartsWith("$GLGST") || tt.StartsWith("$GPGST"))
                                {
                                    // The status bar shows horizontal and vertical standard
                                    // deviations with three decimals in invariant culture.
                                    // Example: latitude 0.012, longitude 0.016 and altitude 0.030
                                    // give sqrt(0.000144 + 0.000256) = 0.020, so the text is "H:
                                    // 0.020  V: 0.030".
                                    m_instance.m_LastGST = Cl_GPPPM_Parser.ParseWildcardGST(tt);
                                    string GenauigkeitsString = "H: " +
                                           System.Math.Sqrt(LastGST().sdev_latitude * LastGST().sdev_latitude +
                                                            LastGST().sdev_longitude * LastGST().sdev_longitude)
                                                                .ToString("0.000", cultInfo) +
                                           "  V: " + LastGST().sdev_altitude.ToString("0.000", cultInfo);
                                    Cl_Global.StatusBarDelegate(StatusBarItem.GNSS_Genauigkeit, GenauigkeitsString);
                                    // GPS_Genauigkeit changes on every GST sentence. It counts up
                                    // to 99 and then alternates between 98 and 99, so it keeps
                                    // moving while GST sentences arrive.
                                    if (Cl_Global.GPS_Genauigkeit.Val < 99)
                                    {
                                        Cl_Global.GPS_Genauigkeit.Val++;
                                    }
                                    else
                                    {
                                        Cl_Global.GPS_Genauigkeit.Val--;
                                    }
                                    try
                                    {
                                        Array.Copy(m_instance.m_blockBuffer, indexEOM, m_instance.m_blockBuffer, 0, m_instance.m_blockBuffer.Length - indexEOM);
                                        m_instance.m_actualBuflen -= indexEOM;
                                        indexSOM = Array.IndexOf<byte>(m_instance.m_blockBuffer, 0x24);
                                    }
                                    catch
                                    {
                                        Logger.writeToLogFile("Array Copy");
                                    }
                                }
                                else if (tt.StartsWith("$GNGSV") || tt.StartsWith("$GLGSV") || tt.StartsWith("$GPGSV"))
                                {
                                    // GSV is parsed only while the sky plot is shown; otherwise it
                                    // is skipped like an unknown sentence.
                                    if (Cl_Global.ShowSkyPlot)
                                        m_instance.m_LastGSV = Cl_GPPPM_Parser.ParseWildcardGSV(tt);
                                    Array.Copy(m_instance.m_blockBuffer, indexEOM, m_instance.m_blockBuffer, 0, m_instance.m_blockBuffer.Length - indexEOM);
                                    m_instance.m_actualBuflen -= indexEOM;
                                    indexSOM = Array.IndexOf<byte>(m_instance.m_blockBuffer, 0x24);
                                }
                                else if (tt.StartsWith("$PSSN,HRP"))   // raw blade pitch
                                {
                                    m_instance.m_LastHRP = Cl_GPPPM_Parser.ParseHRP(tt);
                                    if (Global.Cl_Global.LoggingEnabled)
                                        Logger.writeToLogFile("Pitch: " + m_LastHRP.pitch.ToString());
                                    // On Raupe entities an HRP restores sensitivity and restarts
                                    // swHRP; elsewhere it only updates m_LastHRP.
                                    if ((Cl_Global.MachineUserConfig.ActualEntity== GalvoNix_Data_Navi.eEntity.Raupe) ||
                                         (Cl_Global.MachineUserConfig.ActualEntity == GalvoNix_Data_Navi.eEntity.RaupeAutomatisiert))
                                    {
                                        sensitivity = eSensitivity.sensitive;
                                        swHRP.Restart();
                                    }
                                    Array.Copy(m_instance.m_blockBuffer, indexEOM, m_instance.m_blockBuffer, 0, m_instance.m_blockBuffer.Length - indexEOM);
                                    m_instance.m_actualBuflen -= indexEOM;
                                    indexSOM = Array.IndexOf<byte>(m_instance.m_blockBuffer, 0x24);
                                }
                                else if (tt.StartsWith("$PSSN,RBP"))
                                {
                                    if (Cl_Global.ShowSkyPlot)
                                        m_instance.m_LastRBP = Cl_GPPPM_Parser.ParseRBP(tt);
                                    Array.Copy(m_instance.m_blockBuffer, indexEOM, m_instance.m_blockBuffer, 0, m_instance.m_blockBuffer.Length - indexEOM);
                                    m_instance.m_actualBuflen -= indexEOM;
                                    indexSOM = Array.IndexOf<byte>(m_instance.m_blockBuffer, 0x24);
                                }
                                else if (tt.StartsWith("$PSSN,RBD"))
                                {
                                    m_instance.m_LastRBD = Cl_GPPPM_Parser.ParseRBD(tt);
                                    Array.Copy(m_instance.m_blockBuffer, indexEOM, m_instance.m_blockBuffer, 0, m_instance.m_blockBuffer.Length - indexEOM);
                                    m_instance.m_actualBuflen -= indexEOM;
                                    indexSOM = Array.IndexOf<byte>(m_instance.m_blockBuffer, 0x24);
                                }
                                else
                                {
                                    // Sentences of any other type are dropped so the scan can move
                                    // on to the next '$'.
                                    Array.Copy(m_instance.m_blockBuffer, indexEOM, m_instance.m_blockBuffer, 0, m_instance.m_blockBuffer.Length - indexEOM);
                                    m_instance.m_actualBuflen -= indexEOM;
                                    indexSOM = Array.IndexOf<byte>(m_instance.m_blockBuffer, 0x24);
                                }
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // On an exception during the scan, the first buffered line is logged. The
                        // buffer keeps its contents and fill, so the next call scans it again.
                        Logger.writeToLogFile("1.NMEA Parsing interrupted: " + ex.Message);
                        // Debugging:
                        int indexEOM = Array.IndexOf<byte>(m_instance.m_blockBuffer, 0x0A);
                        if (indexEOM > 0)
                        {
                            string test = enc.GetString(m_instance.m_blockBuffer, 0, indexEOM);
                            Logger.writeToLogFile("1.Bad NMEA: message: " + test);
                        }
                        else
                        {
                            string test = enc.GetString(m_instance.m_blockBuffer, 0, indexEOM);
                            Logger.writeToLogFile("1.Bad NMEA: message does not end with newline" + test);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.writeToLogFile("2.NMEA Parsing interrupted: " + ex.Message);

                    // Debugging:
                    int indexEOM = Array.IndexOf<byte>(m_instance.m_blockBuffer, 0x0A);
                    if (indexEOM > 0)
                    {
                        string test = enc.GetString(m_instance.m_blockBuffer, 0, indexEOM);
                        Logger.writeToLogFile("2.Bad NMEA: message: " + test);
                    }
                    else
                    {
                        string test = enc.GetString(m_instance.m_blockBuffer, 0, indexEOM);
                        Logger.writeToLogFile("2.Bad NMEA: message does not end with newline" + test);
                    }
                }
            }
            catch
            {
                Logger.writeToLogFile("CheclParse");
            }
        }
        #endregion
        //-----------------------------------------------------------------------------
        // The instance also disposes all its subordinated instance objects 
        //-----------------------------------------------------------------------------
        private bool Close()
        {
            // Tears down the links of m_instance, the only object it is called on. It sets
            // m_inClosing and closes either the serial client or the TCP client and its watchdog,
            // as m_connectionMode says, then stops the correction service. Only when all this
            // succeeds are the GNSS alarms disabled and true returned. After an exception the
            // correction service is still stopped, but false is returned and the alarms are left
            // as they were.
            Logger.writeToLogFile( "*** closing Gnss Communication ***");
            try
            {
                Cl_Global.MutexTcpSync.ReleaseMutex();
            }
            catch
            {
            }
            try
            {
                m_instance.m_inClosing = true;

                if (m_connectionMode == ConnectionMode.ConnSerial)
                {
                    if (m_serialClient != null)
                    {
                        // Removing a newly built delegate works because delegate equality compares
                        // target and method.
                        m_serialClient.OnReceiving -= new EventHandler<DataStreamEventArgs>(m_instance.receiveHandler);
                        m_serialClient.CloseConn();
                        m_serialClient.Dispose();
                        m_serialClient = null;
                    }
                }
                else if (m_connectionMode == ConnectionMode.ConnTcp)
                {
                    // The watchdog is disposed and nulled before the callback is detached; a
                    // callback arriving in between sees the null timer and parses nothing.
                    tmr_ReadMaxWait.Dispose();
                    tmr_ReadMaxWait = null;

                    if ((Global.Cl_Global.LoggingEnabled) || (Global.Cl_Global.Diagnostics.log && Global.Cl_Global.Diagnostics.what == eDiagWhat.gnss))                    
                        Logger.writeToLogFile( "*** GnssCom Close: deregistering result delegate");
                    m_tcpClient.ResultProcessDelegate -= TcpReadCallback;

                    m_tcpClient.Close();
                    m_tcpClient = null;
                }
                // The correction service is stopped for every connection mode, including serial
                // rovers.
                closeCorrDataConnection();

            }
            catch
            {
                closeCorrDataConnection();
                return false;
            }
            Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_Übertragung, false);
            Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_KorrekturdatenAlter, false);
            Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_BasislinienLaengeUndId, false);
            Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_Genauigkeit, false);
            Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_Gps, false);
            Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_Satellit, false);
            Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_Heading, false);
            if (Cl_Global.MachineUserConfig.ActualEntity == GalvoNix_Data_Navi.eEntity.Raupe ||
                 (Cl_Global.MachineUserConfig.ActualEntity == GalvoNix_Data_Navi.eEntity.RaupeAutomatisiert))
                Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_Schild, false);
            return true;
        }

        //-----------------------------------------------------------------------------
        // the method to close the correction data connection
        // -------------------------------------------------------------------------
        private void closeCorrDataConnection()
        {
            // Stops the correction service, closes a separately connected write socket, disposes
            // the correction watchdog and clears corrDataSvc. Each step needs corrDataSvc to be
            // true, so a second call only clears the flag again.
            if (corrDataSvc)
            {
                try
                {
                    m_commCorrDataSvc.Beenden_Navi();
                }
                catch (Exception ex)
                {
                    Logger.writeToLogFile( "*** Exception caught in closing CorrData connection: " + ex.Message);
                }
            }
            // A socket shared with m_tcpClient never sets m_corrData_WriteConnected, so it is left
            // for Close to shut.
            if (corrDataSvc && m_corrData_WriteConnected)
            {
                try
                {
                    if (m_CorrData_tcpClient != null)
                    {
                        m_CorrData_tcpClient.Close();
                        m_CorrData_tcpClient = null;
                    }
                }
                catch (Exception ex)
                {
                    Logger.writeToLogFile( "*** Exception caught in closing CorrData tcp client socket: " + ex.Message);
                }
            }
            if (m_instance != null && corrDataSvc)
            {
                if (m_timerCheckCorrectionData != null)
                {
                    m_timerCheckCorrectionData.Change(Timeout.Infinite, Timeout.Infinite);
                    m_timerCheckCorrectionData.Dispose();
                    m_timerCheckCorrectionData = null;
                }
            }
            corrDataSvc = false;
        }

        //-----------------------------------------------------------------------------
        // SendCorrDataToRoverSerial: passes a received correction data record to the serial rover
        //-----------------------------------------------------------------------------
        private void SendCorrDataToRoverSerial(byte[] data, int length)
        {
            // Forwards one correction record to the serial rover and re-arms the correction
            // watchdog for MAX_GOTNOCORRDATAMESSAGE ms. A null or empty record, or a missing
            // instance, does nothing. Transmit errors are swallowed, so a failed write still
            // re-arms the watchdog.
            if (data != null && length != 0 && m_instance != null)
            {
                try
                {
                    m_instance.m_serialClient.Transmit(data);
                }
                catch (Exception e)
                {
                    String what = e.Message;
                }

                try
                {
                    m_instance.m_timerCheckCorrectionData.Change(MAX_GOTNOCORRDATAMESSAGE, Timeout.Infinite);
                }
                catch
                {
                }
            }
        }


        //-----------------------------------------------------------------------------
        // SendCorrDataToReceiver: method called when internally a correction data record is received
        // -----------------------------------------------------------------
        private void SendCorrDataToReceiver(byte[] data, int length)
        {
            // Same as the serial variant, but it writes to m_CorrData_tcpClient, which is either
            // the separate write socket or the NMEA socket itself. Errors while re-arming the
            // watchdog are logged.
            if (data != null &&
                length != 0 &&
                m_instance != null)
            {
                try
                {
                    m_instance.m_CorrData_tcpClient.Write(data);
                }
                catch (Exception e)
                {
                    String what = e.Message;
                }
                try
                {
                    m_instance.m_timerCheckCorrectionData.Change(MAX_GOTNOCORRDATAMESSAGE, Timeout.Infinite);
                }
                catch (Exception ee)
                {
                    Logger.writeToLogFile(ee.Message);
                }
            }
        }

        //-----------------------------------------------------------------------------
        // Timer called when no correction data was received for a while
        //-----------------------------------------------------------------------------
        private static void CorrDataTimeElapsed(object o)
        {
            // Runs when MAX_GOTNOCORRDATAMESSAGE ms passed without a forwarded record. It logs and
            // re-arms itself, so the log line repeats every 15 s until records arrive again or
            // corrDataSvc is cleared.
            if (corrDataSvc)
            {
                Logger.writeToLogFile("*** Correction data receive timer elapsed !!! ***");
                m_instance.m_timerCheckCorrectionData.Change(MAX_GOTNOCORRDATAMESSAGE, Timeout.Infinite);
            }
        }

        /// <summary>
        /// Replaces the correction service. It stops the old one and builds a new clKDD whose
        /// records go to the serial rover or to the receiver socket, depending on m_connectionMode.
        /// It then starts the new service with the stored rover type. If Starten_Navi returns
        /// false, an error box asks the user to check the service parameters.
        /// </summary>
        private void RestartCorrDataSvc()
        {
            m_commCorrDataSvc.Beenden_Navi();
            m_instance.m_commCorrDataSvc = null;

            m_instance.m_commCorrDataSvc = new clKDD();
            if (m_connectionMode == ConnectionMode.ConnSerial)
            {
                m_instance.m_commCorrDataSvc.OnReceiving_Delegate = m_instance.SendCorrDataToRoverSerial;
            }
            else
            {
                m_instance.m_commCorrDataSvc.OnReceiving_Delegate = m_instance.SendCorrDataToReceiver;
            }
            corrDataSvc = true;
            eRoverType Type = roverIsHiTarget ? eRoverType.eRoverTypeHiTarget : eRoverType.eRoverTypeTPS;
            if (!m_instance.m_commCorrDataSvc.Starten_Navi(Type, 1000))
            {
                using (ObmenoMessageBox cBox = new ObmenoMessageBox(MsgTitle.ERROR, ButLayout.ButCancel,
                    "Verbindungsparameter zum \r\nKorrekturdatendienst ungültig!\r\nBitte überprüfen Sie die Parameter\r\nin der" +
                    "Konfigurationsdatei\r\n" +
                    @"C:\obmeno-pilot-data\KorrekturdatenParameter.xml", new Point(0, 0), new System.Drawing.Size(720, 560)))
                {
                    if (cBox.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                    {
                        cBox.Dispose();
                        return;
                    }
                }
            }
        }

        //-----------------------------------------------------------------------------
        // simple condition check, could be replaced by other methods
        //-----------------------------------------------------------------------------
        private bool GGAok(GPGGA_Data data)
        {
            // Every GGA counts as good, so each one sets sensitivity and restarts swGGA in
            // CheckParse.
            return true;
        }

        #region Rover customized constructor
        /// <summary>
        /// Variant used by StartRoverForCrawler that takes all connection data from the given rover
        /// instead of the global configuration. A serial rover only opens its port: there is no
        /// type probe, no command strings and a 500 ms wait. For TCP the correction write port
        /// comes from the CorrDataSvcWritePort user entry when present, otherwise the earlier
        /// static value is kept. The reachability loop always runs for non-serial links, followed
        /// by the same client and correction setup as the main constructor.
        /// </summary>
        private Cl_GNSS_Com(GnssMode mode, ConnectionMode connMode, CL_Rover rover)
        {
            // init working variables
            m_mode = mode;
            m_blockBuffer = new byte[BUFSIZE];
            m_actualBuflen = 0;
            // A serial rover with an empty port falls back to the ComPortRover user entry.
            ComPortRover = (connMode == ConnectionMode.ConnSerial && string.IsNullOrEmpty(rover.Connection.ConnectionData.comPort))
                ? Cl_Global.GetUserConfigEntry(eMisc.ComPortRover)
                : rover.Connection.ConnectionData.comPort;

            m_connectionMode = rover.Connection.ConnectionData.connMode;

            if ((Global.Cl_Global.LoggingEnabled) || (Global.Cl_Global.Diagnostics.log && Global.Cl_Global.Diagnostics.what == eDiagWhat.gnss))                    
                Logger.writeToLogFile( "new Cl_GNSS_Com; conn mode: " + mode.ToString() + "connection mode: " + m_connectionMode.ToString());
            if (m_connectionMode == ConnectionMode.None)
                return;

            if (m_connectionMode == ConnectionMode.ConnSerial)
            {
                m_serialClient = new SerialClient(ComPortRover, rover.Connection.ConnectionData.baudrate);

                m_serialClient.OnReceiving += new EventHandler<DataStreamEventArgs>(receiveHandler);
                if (m_UpdateValuesStartOrStop_delegate != null)
                {
                    m_UpdateValuesStartOrStop_delegate(true);
                }
                System.Threading.Thread.Sleep(500);

                // A failed open leaves the instance unconnected and ends construction, since all
                // TCP and correction setup sits in the else branch below.
                if (m_serialClient.OpenConn() == false)
                {
                    using (ObmenoMessageBox cBox = new ObmenoMessageBox(MsgTitle.ERROR, ButLayout.ButOk,
                                    "Serial Error: Port " + ComPortRover + " konnte nicht geöffnet werden", new Point(0, 0), new System.Drawing.Size(720, 560)))
                    {
                        if (cBox.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            cBox.Dispose();
                        }
                    }
                    m_connected = false;
                    m_serialClient = null;
                    if (m_UpdateValuesStartOrStop_delegate != null)
                    {
                        m_UpdateValuesStartOrStop_delegate(false);
                    }
                }
                else
                {
                    m_connected = true;
                }
            }

            else
            {
                if (connMode == ConnectionMode.ConnTcp)
                {
                    if (rover.Connection.ConnectionData.corrDataService)
                    {
                        if (Cl_Global.All_Objekte_UserConfig.MiscEntries != null)
                        {
                            if (Cl_Global.All_Objekte_UserConfig.MiscEntries.GetValue(eMisc.CorrDataSvcWritePort) != null)
                            {
                                // int.Parse reads the write port. When the entry is missing,
                                // portCorrDataWrite keeps whatever value the static field already
                                // held.
                                portCorrDataWrite = int.Parse(Cl_Global.All_Objekte_UserConfig.MiscEntries.GetValue(eMisc.CorrDataSvcWritePort));
                            }
                        }

                        m_commCorrDataSvc = new clKDD();
                        m_commCorrDataSvc.OnReceiving_Delegate = this.SendCorrDataToReceiver;
                        corrDataSvc = true;

                        if ((Global.Cl_Global.LoggingEnabled) || (Global.Cl_Global.Diagnostics.log && Global.Cl_Global.Diagnostics.what == eDiagWhat.gnss))                    
                            Logger.writeToLogFile("KorrDataSvc Start: IP: " + Cl_Global.UserConfig.Rover.Connection.ConnectionData.ipAddress.ToString() + ", Port: " + Cl_Global.UserConfig.Rover.Connection.ConnectionData.ipPort.ToString());
                        eRoverType Type = roverIsHiTarget ? eRoverType.eRoverTypeHiTarget : eRoverType.eRoverTypeTPS;
                        // A false Starten_Navi shows an error box. Cancel returns from the
                        // constructor before the address and port are taken from the rover,
                        // leaving the instance unconnected.
                        if (!m_commCorrDataSvc.Starten_Navi(Type, 1000))
                        {
                            using (ObmenoMessageBox cBox = new ObmenoMessageBox(MsgTitle.ERROR, ButLayout.ButCancel,
                              "Verbindungsparameter zum \r\nKorrekturdatendienst ungültig!\r\nBitte überprüfen Sie die Parameter\r\nin der" +
                              "Konfigurationsdatei\r\n" +
                              @"C:\obmeno-pilot-data\KorrekturdatenParameter.xml", new Point(0, 0), new System.Drawing.Size(720, 560)))
                            {
                                if (cBox.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                                {
                                    cBox.Dispose();
                                    return;
                                }
                            }
                        }

                        ipAddress = rover.Connection.ConnectionData.ipAddress.ToString();
                        portNMEA = rover.Connection.ConnectionData.ipPort;

                    }
                    else
                    {
                        corrDataSvc = false;
                        ipAddress = rover.Connection.ConnectionData.ipAddress;
                        portNMEA = rover.Connection.ConnectionData.ipPort;
                    }
                }
                else if (Cl_Global.UserConfig.Rover.Connection.ConnectionData.connMode == ConnectionMode.ConnSerial)
                {
                    m_commCorrDataSvc = new clKDD();
                    m_commCorrDataSvc.OnReceiving_Delegate = this.SendCorrDataToReceiver;
                    corrDataSvc = true;

                    ipAddress = IP_CorrDataSvc;
                    portNMEA = Port_CorrDataSvc;
                    portCorrDataWrite = portNMEA;   // nicht zwei connections auf einen seriellen Port öffnen
                }

                bool cancel = false;
                bool retry = true;

                // The reachability test runs for every non-serial rover, with the same dialog
                // answers as in the main constructor.
                while (retry && !Util.TestConnection.TestTcpConnection(ipAddress, portNMEA, 2000))
                {
                    if (m_UpdateValuesStartOrStop_delegate != null)
                    {
                        m_UpdateValuesStartOrStop_delegate(true);
                    }

                    System.Threading.Thread.Sleep(500);

                    using (ObmenoMessageBox cBox = new ObmenoMessageBox(MsgTitle.ATTENTION, ButLayout.RetryAbbIgn,
                       "Kann Verbindung zu GNSS Receiver nicht öffnen!\r\n\r\nBitte überprüfen Sie die Verbindungen!", new Point(0, 0), new System.Drawing.Size(720, 560)))
                    {
                        switch (cBox.ShowDialog())
                        {
                            case System.Windows.Forms.DialogResult.Cancel:
                                retry = false;
                                Cl_Global.ExitApplication();
                                break;
                            case System.Windows.Forms.DialogResult.OK:
                            case System.Windows.Forms.DialogResult.Ignore:
                                cancel = true;
                                retry = false;
                                break;
                            case System.Windows.Forms.DialogResult.Retry:
                                break;
                            default:
                                cancel = false;
                                retry = true;
                                break;
                        }
                        cBox.Dispose();
                    }
                    if (m_UpdateValuesStartOrStop_delegate != null)
                    {
                        m_UpdateValuesStartOrStop_delegate(false);
                    }
                }

                if (corrDataSvc && (rover.Connection.ConnectionData.connMode != ConnectionMode.ConnSerial))
                {
                    if (portCorrDataWrite != portNMEA)
                    {
                        while (!Util.TestConnection.TestTcpConnection(ipAddress, portCorrDataWrite, 2000) & retry)
                        {
                            if (m_UpdateValuesStartOrStop_delegate != null)
                            {
                                m_UpdateValuesStartOrStop_delegate(true);
                            }
                            System.Threading.Thread.Sleep(500);

                            using (ObmenoMessageBox cBox = new ObmenoMessageBox(MsgTitle.ATTENTION, ButLayout.RetryAbbIgn,
                               "Kann Korrekturdaten-WRITE-Verbindung zu GNSS Receiver nicht öffnen!\r\n\r\nBitte überprüfen Sie die Verbindungen!", new Point(0, 0), new System.Drawing.Size(720, 560)))
                            {
                                switch (cBox.ShowDialog())
                                {
                                    case System.Windows.Forms.DialogResult.Cancel:
                                        retry = false;
                                        Cl_Global.ExitApplication();
                                        break;
                                    case System.Windows.Forms.DialogResult.OK:
                                    case System.Windows.Forms.DialogResult.Ignore:
                                        cancel = true;
                                        retry = false;
                                        break;
                                    case System.Windows.Forms.DialogResult.Retry:
                                        break;
                                    default:
                                        cancel = false;
                                        retry = true;
                                        break;
                                }
                                cBox.Dispose();
                            }
                            if (m_UpdateValuesStartOrStop_delegate != null)
                            {
                                m_UpdateValuesStartOrStop_delegate(false);
                            }
                        }
                    }
                }

                // Only an OK or Ignore answer above (cancel true) skips the TCP client; a Cancel
                // has already asked the application to exit.
                if (!cancel)
                {
                    m_tcpClient = new obmeno.Util.AsyncTcpClient(IPAddress.Parse(ipAddress), portNMEA);

                    try
                    {
                        m_tcpClient.Connect();
                        System.Threading.Thread.Sleep(2000);
                        if (m_tcpClient.Connected)
                        {
                            Logger.writeToLogFile("TCP connection successsful");
                            m_timerDelegate = new TimerCallback(ResponseTimeElapsed);
                            tmr_ReadMaxWait = new System.Threading.Timer(m_timerDelegate,
                                null, Timeout.Infinite, Timeout.Infinite);
                            m_tcpClient.ResultProcessDelegate += TcpReadCallback;
                            m_connected = true;

                        }
                        else
                        {
                            m_connected = false;
                        }
                    }
                    catch
                    {
                        if (m_UpdateValuesStartOrStop_delegate != null)
                        {
                            m_UpdateValuesStartOrStop_delegate(true);
                        }
                        System.Threading.Thread.Sleep(500);
                        using (ObmenoMessageBox cBox = new ObmenoMessageBox(MsgTitle.WARNING, ButLayout.ButOk,
                            "Kann Verbindung zu GNSS Receiver nicht öffnen!\nBitte überprüfen Sie die Verbindung!", new Point(0, 0), new System.Drawing.Size(720, 560)))
                        {
                            if (cBox.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                cBox.Dispose();
                            }
                        }
                        if (m_UpdateValuesStartOrStop_delegate != null)
                        {
                            m_UpdateValuesStartOrStop_delegate(false);
                        }
                        m_connected = false;
                    }

                    if (corrDataSvc && (rover.Connection.ConnectionData.connMode != ConnectionMode.ConnSerial))
                    {
                        if (portCorrDataWrite != portNMEA)
                        {
                            m_CorrData_tcpClient = new obmeno.Util.AsyncTcpClient(IPAddress.Parse(ipAddress), portCorrDataWrite);

                            try
                            {
                                m_CorrData_tcpClient.Connect();
                                System.Threading.Thread.Sleep(1000);
                                if (m_CorrData_tcpClient.Connected)
                                {
                                    Logger.writeToLogFile("CorrectionData WRITE TCP connection successsful");

                                    m_corrData_WriteConnected = true;
                                }
                                else
                                {
                                    m_corrData_WriteConnected = false;
                                    if (m_UpdateValuesStartOrStop_delegate != null)
                                    {
                                        m_UpdateValuesStartOrStop_delegate(true);
                                    }
                                    System.Threading.Thread.Sleep(500);

                                    using (ObmenoMessageBox cBox = new ObmenoMessageBox(MsgTitle.ATTENTION, ButLayout.RetryAbbIgn,
                                      "Kann Korrekturdaten-WRITE-Verbindung zu GNSS Receiver nicht öffnen!\r\n\r\nBitte überprüfen Sie die Verbindungen!", new Point(0, 0), new System.Drawing.Size(720, 560)))
                                    {
                                        switch (cBox.ShowDialog())
                                        {
                                            case System.Windows.Forms.DialogResult.Cancel:
                                                retry = false;
                                                Cl_Global.ExitApplication();
                                                break;
                                            case System.Windows.Forms.DialogResult.OK:
                                            case System.Windows.Forms.DialogResult.Ignore:
                                                cancel = true;
                                                retry = false;
                                                break;
                                            case System.Windows.Forms.DialogResult.Retry:
                                                break;
                                            default:
                                                cancel = false;
                                                retry = true;
                                                break;
                                        }
                                        cBox.Dispose();
                                    }
                                    if (m_UpdateValuesStartOrStop_delegate != null)
                                    {
                                        m_UpdateValuesStartOrStop_delegate(false);
                                    }
                                }
                            }
                            catch
                            {
                                if (m_UpdateValuesStartOrStop_delegate != null)
                                {
                                    m_UpdateValuesStartOrStop_delegate(true);
                                }
                                System.Threading.Thread.Sleep(500);
                                using (ObmenoMessageBox cBox = new ObmenoMessageBox(MsgTitle.WARNING, ButLayout.ButOk,
                                    "Kann CorrectionData WRITE-Verbindung zu GNSS Receiver nicht öffnen!\nBitte überprüfen Sie die Verbindung!", new Point(0, 0), new System.Drawing.Size(720, 560)))
                                {
                                    if (cBox.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                                    {
                                        cBox.Dispose();
                                    }
                                }
                                if (m_UpdateValuesStartOrStop_delegate != null)
                                {
                                    m_UpdateValuesStartOrStop_delegate(false);
                                }
                                m_corrData_WriteConnected = false;

                            }
                        }
                        else
                        {
                            m_CorrData_tcpClient = m_tcpClient;
                        }
                    }
                }
                if (!m_connected && corrDataSvc)
                {
                    closeCorrDataConnection();
                }
                GSVall.ClearAll();    // vorsichtshalber leer machen   

            }
        }
        #endregion

        #region Rover customized startstop methods
        /// <summary>
        /// Crawler counterpart of Start that builds the instance from an explicit rover. It follows
        /// the same stop, wait and recurse step, registers and wires the alarms, and enables them
        /// when the link connects. Alarm_Schild is not wired and its status is not changed here. No
        /// correction watchdog is created, so m_timerCheckCorrectionData stays null for such an
        /// instance.
        /// </summary>
        public static bool StartRoverForCrawler(GnssMode mode, ConnectionMode connMode, CL_Rover rover)
        {
            Logger.writeToLogFile("GNSS_Com.Start()");

            if (Cl_Global.ExitInProgress)
            {
                Logger.writeToLogFile("GNSS_Com.Start(): exitInProgress, nothing to do, returning immediately ...");
                return false;
            }
            // The recursive call runs after StopRoverForCrawler has cleared m_instance, so it goes
            // on to build the new instance.
            if (m_instance != null)
            {
                StopRoverForCrawler();
                System.Threading.Thread.Sleep(3000);
                return StartRoverForCrawler(mode, connMode, rover);
            }

            if (!Cl_Global.m_alarmmonitor.AlarmsRequired.Contains(Cl_Global.m_alarmmonitor.Alarm_Übertragung))            // Einmal, nicht bei jedem Restart: sonst Liste länger und länger ...
                Cl_Global.m_alarmmonitor.AlarmsRequired.Add(Cl_Global.m_alarmmonitor.Alarm_Übertragung);
            if (!Cl_Global.m_alarmmonitor.AlarmsRequired.Contains(Cl_Global.m_alarmmonitor.Alarm_KorrekturdatenAlter))
                Cl_Global.m_alarmmonitor.AlarmsRequired.Add(Cl_Global.m_alarmmonitor.Alarm_KorrekturdatenAlter);
            if (!Cl_Global.m_alarmmonitor.AlarmsRequired.Contains(Cl_Global.m_alarmmonitor.Alarm_KorrekturdatenAlter))
                Cl_Global.m_alarmmonitor.AlarmsRequired.Add(Cl_Global.m_alarmmonitor.Alarm_Schild);
            if (!Cl_Global.m_alarmmonitor.AlarmsRequired.Contains(Cl_Global.m_alarmmonitor.Alarm_BasislinienLaengeUndId))
                Cl_Global.m_alarmmonitor.AlarmsRequired.Add(Cl_Global.m_alarmmonitor.Alarm_BasislinienLaengeUndId);
            if (!Cl_Global.m_alarmmonitor.AlarmsRequired.Contains(Cl_Global.m_alarmmonitor.Alarm_Genauigkeit))
                Cl_Global.m_alarmmonitor.AlarmsRequired.Add(Cl_Global.m_alarmmonitor.Alarm_Genauigkeit);
            if (!Cl_Global.m_alarmmonitor.AlarmsRequired.Contains(Cl_Global.m_alarmmonitor.Alarm_Gps))
                Cl_Global.m_alarmmonitor.AlarmsRequired.Add(Cl_Global.m_alarmmonitor.Alarm_Gps);
            if (!Cl_Global.m_alarmmonitor.AlarmsRequired.Contains(Cl_Global.m_alarmmonitor.Alarm_Satellit))
                Cl_Global.m_alarmmonitor.AlarmsRequired.Add(Cl_Global.m_alarmmonitor.Alarm_Satellit);
            if (!Cl_Global.m_alarmmonitor.AlarmsRequired.Contains(Cl_Global.m_alarmmonitor.Alarm_Heading))
                Cl_Global.m_alarmmonitor.AlarmsRequired.Add(Cl_Global.m_alarmmonitor.Alarm_Heading);


            Cl_Global.m_alarmmonitor.Alarm_Übertragung.Wire(Cl_Global.GPS_Korrekturdaten);
            Cl_Global.m_alarmmonitor.Alarm_KorrekturdatenAlter.Wire(Cl_Global.GPS_KorrekturdatenAlter);
            Cl_Global.m_alarmmonitor.Alarm_BasislinienLaengeUndId.Wire(Cl_Global.GPS_BaseIdAndLinelength);
            Cl_Global.m_alarmmonitor.Alarm_Genauigkeit.Wire(Cl_Global.GPS_Genauigkeit);
            Cl_Global.m_alarmmonitor.Alarm_Gps.Wire(Cl_Global.PDOP);
            Cl_Global.m_alarmmonitor.Alarm_Satellit.Wire(Cl_Global.Satellites);
            Cl_Global.m_alarmmonitor.Alarm_Heading.Wire(Cl_Global.Heading);


            Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_Übertragung, false);
            Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_KorrekturdatenAlter, false);
            Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_BasislinienLaengeUndId, false);
            Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_Genauigkeit, false);
            Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_Gps, false);
            Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_Satellit, false);
            Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_Heading, false);

            // The alarms stay disabled while the constructor blocks on connection tests and
            // dialogs.
            m_instance = new Cl_GNSS_Com(mode, connMode, rover);

            if (m_instance.m_connected)
            {
                Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_Übertragung, true);
                Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_KorrekturdatenAlter, true);
                Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_BasislinienLaengeUndId, true);
                Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_Genauigkeit, true);
                Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_Gps, true);
                Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_Satellit, true);
                Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_Heading, true);
            }

            Logger.writeToLogFile("Connected: " + m_instance.m_connected.ToString());

            sensitivity = eSensitivity.sensitive;
            runningMode = eRunningMode.started;

            return m_instance.m_connected;
        }


        /// <summary>
        /// Stop and Dispose the instance
        /// </summary>
        public static void StopRoverForCrawler()
        {
            // Same as Stop, except that swHRP is not reset. With no instance the mutex release is
            // tried a second time, and every failed release is swallowed.
            try
            {
                Cl_Global.MutexTcpSync.ReleaseMutex();
            }
            catch
            {
            }


            if (m_instance == null)
            {
                try
                {
                    Cl_Global.MutexTcpSync.ReleaseMutex();
                }
                catch
                {
                }
                runningMode = eRunningMode.stopped;
                swGGA.Reset();
                swHDT.Reset();

                return;
            }

            m_instance.m_inClosing = true;
            m_instance.Close();
            m_instance = null;
            runningMode = eRunningMode.stopped;
            swGGA.Reset();
            swHDT.Reset();

        }
        #endregion


        #region Hi-target methods

        private void sendHiTargetInquiry()
        {
            // Hitarget: Inquiry
            byte[] data = System.Text.Encoding.ASCII.GetBytes("HLOG DEV HTB\r\n");
            int length = data.Length;
        }

        private bool checkHiTargetAnswer(byte[] data)
        {
            string test = ByteArrayToString(data);
            Match m = regCorrectAnswer.Match(test);

            return true;
        }

        Regex regCorrectAnswer = new Regex(@"\<LOG OK\>.+DEV HTB V90 Plus",
                                        RegexOptions.Multiline);

        /// <summary>
        /// Hex text of the bytes without separators. Example: {0x0A, 0x1B} gives "0A-1B" from
        /// BitConverter and "0A1B" once the dashes are removed.
        /// </summary>
        private string ByteArrayToString(byte[] ba)
        {
            return BitConverter.ToString(ba).Replace("-", "");
        }

        #endregion
    }
}
