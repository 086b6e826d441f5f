using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using zendeNia.Alarm;
using zendeNia.Global;
using OBMENOMessageBoxen;
using obmeno.Util;
using GalvoNix;
using static GalvoNix.Cl_Connection;
using ConnectionMode = GalvoNix.Cl_Connection.ConnectionMode;
using SplashScreenClientLib;

using Cl_Global = zendeNia.Global.Cl_Global;
using zendeNia.Logging;
using zendeNia.Sensor;
using System.Timers;
using zendeNia.GNSS;
using System.Management;
using System.Reflection;

namespace zendeNia.Sensor
{
    /// <summary>
    /// Each instance builds its own sensor list at construction, but the bus type, connection
    /// address, mutex, stopwatch and handshake flags are static, so a second instance overwrites
    /// the settings the first one used.
    /// </summary>
    public class Cl_Modbus_Messung
    {
        /// <summary>
        /// Default read timeout in milliseconds; the constructor copies it into pause and replaces
        /// it with the ModbusCycleTime setting when present, so changing this field after
        /// construction has no effect.
        /// </summary>
        public int PAUSE_ZW_ABFRAGEN = 100;
        /// <summary>
        /// Capacity of both reassembly buffers; CheckValidModbusResponse empties the Modbus buffer
        /// when an append would not leave one spare byte, and CheckValidCanbusMessage truncates
        /// each chunk to this size.
        /// </summary>
        const UInt32 BUFSIZE = 512;
        /// <summary>
        /// Length of the response array allocated in TcpReadCallbackCanbus.
        /// </summary>
        const int VEMCONLONGLEN = 27;
        /// <summary>
        /// Miss count at which SendNextMessage hands the current sensor to Fehlerbehandlung; a
        /// valid reply resets the count, so this means ten consecutive timeouts for one sensor.
        /// </summary>
        private readonly static int MAX_GETNORESPONSE = 10;
        /// <summary>
        /// Write-error counterpart of the threshold above, checked in the same condition in
        /// SendNextMessage.
        /// </summary>
        private readonly static int MAX_NR_WRITE_ERROR = 15;
        /// <summary>
        /// Number of zeroed value slots created at construction; the per-sensor error arrays also
        /// hold 20 entries, so sensor indices have to stay below 20.
        /// </summary>
        private readonly static int MAX_NR_OF_SENSORS = 20;

        private readonly static string CANBUS_ID = "e0CFFE5";
        private readonly static string CANBUS_MTSID = "e0000090";
        private readonly static string CANBUS_COPILOT_ID = "e18FF";
        private readonly static string CANBUS_ID_SHORT = "t12";
        private readonly static string CANBUS_ID_SCHWENKAUSLEGER = "t181";
        private readonly static byte CANBUS_OBMENO_TrRotator_Id = 0x31;
        private readonly static byte CANBUS_OBMENO_TrSchwenk_Id = 0x32;
        /// <summary>
        /// Text written to the CAN client every two seconds by m_t_Tick once StartVemconSendTimer
        /// has run.
        /// </summary>
        private readonly static string CANBUS_TO_OPERATIONAL_MODE = "t00020100";
        /// <summary>
        /// Static, so each StartVemconSendTimer call replaces the reference held here; a Windows
        /// Forms timer raises Tick on the thread that created it, which needs a message loop on
        /// that thread.
        /// </summary>
        private static System.Windows.Forms.Timer m_timerSendOperationalMode = null;
        private static Stopwatch swMutexInternal = new Stopwatch();

        /// <summary>
        /// Defaults only; every constructor overwrites address and both ports from Connection_Data,
        /// and being static they apply to all instances.
        /// </summary>
        private static string ipAddress = "169.254.1.254";
        private static int ipPort = 10002;
        private static int ipPortCanbus = 10003;
        private static CopilotMsgReceived_delegate m_CopilotMsgReceived_delegate = null;

        /// <summary>
        /// Named system mutex shared by the Modbus send path and both read callbacks; each
        /// constructor opens a new handle into this static field. A Mutex is owned by the thread
        /// that waited on it, so ReleaseMutex from any other thread throws, which is why every
        /// release below sits in a catch.
        /// </summary>
        private static System.Threading.Mutex mutexInternalSync;

        /// <summary>
        /// Sensors polled by this instance; a sensor's position in this list is its index into
        /// m_SensorValues and both error-count arrays, so list changes must keep those in step.
        /// </summary>
        private CL_Sensor_Modbus_Container m_Sensoren;
        private static bool responseComplete = true;
        /// <summary>
        /// Picks the function code CheckValidModbusResponse searches for: true expects 3, false
        /// expects 4. SendNextMessageMODBUS sets it from the brand of each request it builds, and
        /// the constructor seeds it from the PositalSensoren setting.
        /// </summary>
        private static bool positalSensor = false;
        private static bool sendWaiting = false;
        private static bool readWaiting = false;
        /// <summary>
        /// Handshake flag: SendMessage only sends while it is true and clears it after each
        /// attempt, and TcpReadCallback, TcpReadCallbackCanbus and ResponseTimeElapsed set it
        /// again, so at most one request is outstanding.
        /// </summary>
        private static bool gotResponse = true;
        /// <summary>
        /// True while a read callback holds mutexInternalSync; it is also forced true after a
        /// timed-out wait, and the early check in both callbacks treats true together with
        /// gotResponse as a leftover lock to release.
        /// </summary>
        private static bool ReadLockTaken = false;
        /// <summary>
        /// Set while SendMessage holds the mutex; while it is true a further SendMessage call
        /// returns without sending.
        /// </summary>
        private static bool WriteLockTaken = false;
        /// <summary>
        /// Marks that WriteLockTaken was set after a timed-out wait, so SendMessage's finally block
        /// skips ReleaseMutex and restarts polling at index 0 instead.
        /// </summary>
        private static bool WriteLockTakenFake = false;
        /// <summary>
        /// Created once and shared; started at the top of each read callback and stopped in its
        /// finally block, so it accumulates total time spent in those callbacks across restarts.
        /// </summary>
        private static Stopwatch stopwatch = null;
        /// <summary>
        /// Called with true before a blocking message box is shown and with false after it; static,
        /// so one subscriber serves every instance.
        /// </summary>
        private static UpdateValuesStartOrStop_delegate m_UpdateValuesStartOrStop_delegate = null;
        /// <summary>
        /// Passes straight through to the container, which is null when the constructor found no
        /// global sensor set.
        /// </summary>
        public string ComPort
        {
            get
            {
                return m_Sensoren.ComPort;
            }
            set
            {
                m_Sensoren.ComPort = value;
            }
        }
        /// <summary>
        /// Checked by ResponseTimeElapsed, SendNextMessage and both read callbacks; it turns true
        /// only at the very end of a successful MessungStart and false early in MessungStop, so
        /// late timer or socket callbacks become no-ops.
        /// </summary>
        private bool m_bMessungRunning = false;
        /// <summary>
        /// Position in m_Sensoren of the sensor most recently asked; SendNextMessage advances it
        /// before each request and wraps it to 0 after the last sensor.
        /// </summary>
        private int m_iActSensorIndex = 0;
        /// <summary>
        /// Read timeout in milliseconds: the due time of tmr_ReadMaxWait after each request, also
        /// the first due time set in MessungStart.
        /// </summary>
        private int pause;
        /// <summary>
        /// One-shot timer (period -1) that calls ResponseTimeElapsed when no reply came within
        /// pause milliseconds; EnableTimer re-arms it after each request.
        /// </summary>
        private System.Threading.Timer tmr_ReadMaxWait;
        /// <summary>
        /// One-shot timer that calls SendMessage m_delay milliseconds after being armed; the reply
        /// callback and ResponseTimeElapsed re-arm it, which paces the poll loop. It is created
        /// only when the bus type includes Modbus.
        /// </summary>
        private System.Threading.Timer tmr_SendMaxWait;
        private System.Threading.TimerCallback m_timerDelegate;
        private System.Threading.TimerCallback m_SendDelegate;
        /// <summary>
        /// Count of polled sensors kept next to m_Sensoren.Sensoren.Count; the loops in
        /// OnMessungComplete and the counter resets use it, so it must match the list length.
        /// </summary>
        private int m_iAnzSensoren;
        /// <summary>
        /// Raw 16-bit readings indexed like m_Sensoren: for Modbus the register value, for CAN the
        /// angle times 100 wrapped into the range 0 to 35999.
        /// </summary>
        private List<UInt16> m_SensorValues;
        /// <summary>
        /// Incremented by every OnMessungComplete call and reset to 0 by MessungStart.
        /// </summary>
        public long Anz_Zyklus = 0;
        public double m_dSecondsOfZyklus = 0;
        private object m_clCriticalSection = new object();
        /// <summary>
        /// Raised by OnMessungComplete on the thread that called it, which can be the send timer's
        /// thread-pool thread, the CAN read callback's thread or a public caller.
        /// </summary>
        public MessungCompleteHandler MessungComplete;
        /// <summary>
        /// Called with true from the no-answer dialog in Fehlerbehandlung when the user confirms
        /// with OK.
        /// </summary>
        public BucketChangeEnable BucketChange;
        private DateTime m_dtStart = DateTime.Now;
        /// <summary>
        /// Modbus client; while it is non-null MessungStart returns false at once, and MessungStop
        /// closes it and sets it back to null.
        /// </summary>
        private obmeno.Util.AsyncTcpClient m_asyncTcpClient = null;
        /// <summary>
        /// Client on ipPortCanbus carrying CAN text; read through TcpReadCallbackCanbus and written
        /// by m_t_Tick and SendToCanbus.
        /// </summary>
        private obmeno.Util.AsyncTcpClient m_asyncTcpClientCanbus = null;
        private ConnectionMode m_connectionMode = ConnectionMode.ConnTcp;
        /// <summary>
        /// True once MessungStart reaches its final block and false again after MessungStop.
        /// </summary>
        private bool m_portIsOpen = false;
        public bool PortIsOpen
        {
            get { return m_portIsOpen; }
        }
        private SensorsConnectionLost_delegate m_SensorsConnectionLost_delegate = null;
        /// <summary>
        /// Owner of the dialogs raised here and the control whose BeginInvoke Fehlerbehandlung
        /// uses; Fehlerbehandlung fills it from Cl_Global.MainForm when it is still null.
        /// </summary>
        public System.Windows.Forms.Form ParentForm { get; set; }
        public bool RaupeAutomatisiert { get; set; }
        /// <summary>
        /// Invoked from the no-answer dialog in Fehlerbehandlung when the user chooses Cancel.
        /// </summary>
        public SensorsConnectionLost_delegate SensorsConnectionLostDelegate
        {
            get { return m_SensorsConnectionLost_delegate; }
            set { m_SensorsConnectionLost_delegate = value; }
        }

        public static UpdateValuesStartOrStop_delegate UpdateValuesStartOrStopDelegate
        {
            get { return Cl_Modbus_Messung.m_UpdateValuesStartOrStop_delegate; }
            set { Cl_Modbus_Messung.m_UpdateValuesStartOrStop_delegate = value; }
        }

        public static CopilotMsgReceived_delegate CopilotMsgReceivedDelegate
        {
            get { return Cl_Modbus_Messung.m_CopilotMsgReceived_delegate; }
            set { Cl_Modbus_Messung.m_CopilotMsgReceived_delegate = value; }
        }

        /// <summary>
        /// Per-index counters of consecutive missed replies and of write errors, 20 entries each; a
        /// valid reply zeroes both for the answering sensor, and SendNextMessage compares them with
        /// MAX_GETNORESPONSE and MAX_NR_WRITE_ERROR.
        /// </summary>
        private int[] m_Arr_Count_readErrors = new int[20];
        private int[] m_Arr_Count_writeErrors = new int[20];
        public delegate void SensorsConnectionLost_delegate();
        private int m_Count_readErrors;
        private int m_Count_writeErrors;
        /// <summary>
        /// Due time of tmr_SendMaxWait in milliseconds, i.e. the gap between a reply or timeout and
        /// the next request; the constructor takes the ModbusDelay setting but never goes below 15.
        /// </summary>
        private int m_delay = 15;       // 15 for VEMCON NG
        /// <summary>
        /// Modbus reassembly buffer; m_actualBuflen counts the valid bytes at its front, and
        /// SendNextMessageMODBUS sets that count to 0 before each write so leftovers from an
        /// earlier exchange are dropped.
        /// </summary>
        private Byte[] m_blockBuffer = null;
        private int m_actualBuflen = 0;
        /// <summary>
        /// CAN counterpart, overwritten by CheckValidCanbusMessage and consumed by
        /// GetCanbusMessage.
        /// </summary>
        private Byte[] m_blockBufferCanbus = null;
        private int m_actualBuflenCanbus = 0;
        private int m_Count_TryReopen;
        /// <summary>
        /// Static and set by the constructor from the modbus and canbus flags, only when a global
        /// sensor set exists; with both flags false it keeps its previous value. It decides which
        /// clients MessungStart opens and whether tmr_SendMaxWait is touched.
        /// </summary>
        private static eBusType BusType = eBusType.MODBUS;
        /// <summary>
        /// Sensor types taken out by Fehlerbehandlung after repeated silence; OnMessungComplete
        /// forces their Val to NaN, and the next valid reply removes the entry and rewires the
        /// alarm.
        /// </summary>
        List<eSensor> sensorsTemporarilyUnavailable = new List<eSensor>();
        private eCanbusFormat canbusFormat = eCanbusFormat.None;
        /// <summary>
        /// Taken for writing around the list changes in addSensorObservation and
        /// removeSensorObservation.
        /// </summary>
        private ReaderWriterLockSlim rwLock = new ReaderWriterLockSlim();
        /// <summary>
        /// ASCII decoder for CAN text and log output; bytes above 127 decode as '?'.
        /// </summary>
        private ASCIIEncoding enc = new ASCIIEncoding();
        private CultureInfo cultInfo = CultureInfo.InvariantCulture;
        /// <summary>
        /// One three-second watchdog per CAN sensor address: each message from that address
        /// restarts it, and expiry reports the address to Fehlerbehandlung. Dictionary.Add throws
        /// on a duplicate key, so AddTimer may run only once per address.
        /// </summary>
        private Dictionary<int, System.Timers.Timer> canbusTimers = new Dictionary<int, System.Timers.Timer>();

        /// <summary>
        /// Maps a sensor Name to the name of its required alarm; the lookups use the indexer, so
        /// every sensor that can go silent or recover needs its Name listed here, or the alarm
        /// search throws KeyNotFoundException.
        /// </summary>
        public static Dictionary<string, string> sensorAlarmTranslationTable = new Dictionary<string, string>
        {
            { "Auslegersensor", "Auslegersensor"},
            { "Verstellauslegersensor", "Verstellauslegersensor"},
            { "OberwagenLaengsNeigungssensor", "OberwagenLaengssensor"},
            { "OberwagenQuerNeigungssensor", "OberwagenQuersensor"},
            { "OberwagenLaengssensor", "OberwagenLaengssensor"},
            { "OberwagenQuersensor", "OberwagenQuersensor"},
            { "Stielsensor", "Stielsensor"},
            { "Schwenkauslegersensor", "Schwenkauslegersensor"},
            { "Löffelsensor", "Löffelschwingsensor"},
            { "Loeffelsensor", "Löffelschwingsensor"},
            { "Löffelschwingsensor", "Löffelschwingsensor"},
            { "LoeffelNeigungssensor", "Schwenklöffelsensor"},
            { "Schwenklöffelsensor", "Schwenklöffelsensor"},
            { "LoeffelRotatorsensor", "LoeffelRotatorsensor"},
            { "RotatorSchwenksensor", "RotatorSchwenksensor"},
            { "Notdefined17", "Heading"},
            { "Mastsensor", "Mastsensor"}
        };

        /// <summary>
        /// Serialises GetCanbusMessage's reading and shifting of the CAN buffer.
        /// </summary>
        private object lockobj = new object();

        private enum eCanbusFormat
        {
            Long = 0,
            Short = 1,
            None = 2,
            Obmeno = 3,
            Schwenkausleger = 4
        }

        /// <summary>
        /// Builds this instance's sensor list from the global sensor set and reads tuning values
        /// from the user configuration; no connection is opened here, that happens in MessungStart.
        /// </summary>
        public Cl_Modbus_Messung(Connection_Data connConfig)
        {
            Logger.writeToLogFile("*** New Cl_Modbus_Messung");
            RaupeAutomatisiert = false;

            m_blockBuffer = new byte[BUFSIZE];
            m_actualBuflen = 0;
            m_blockBufferCanbus = new byte[BUFSIZE];
            m_actualBuflenCanbus = 0;

            this.m_connectionMode = connConfig.connMode;

            // These fields are static, so the most recently constructed instance decides address
            // and ports for all instances.
            ipAddress = connConfig.ipAddress;
            ipPort = connConfig.ipPort;
            ipPortCanbus = connConfig.ipPortCanbus;

            // Opens or creates the system-wide mutex named "ReceiveSend" without taking ownership;
            // each construction replaces the static handle used by every instance.
            mutexInternalSync = new System.Threading.Mutex(false, "ReceiveSend");
            // Created only once so the accumulated callback time survives a new instance.
            if (stopwatch == null)
                stopwatch = new Stopwatch();

            // Without a global sensor set the list and value slots stay null and the count 0, and
            // BusType keeps its previous value.
            if (Cl_Global.m_clAllSensoren != null)
            {
                m_Sensoren = new CL_Sensor_Modbus_Container();
                m_Sensoren.ComPort = Cl_Global.m_clAllSensoren.Sensoren_Modbus.ComPort;

                // modbus and canbus give BOTH, only modbus gives MODBUS, only canbus gives CANBUS,
                // neither leaves BusType unchanged.
                if (connConfig.modbus)
                {
                    if (connConfig.canbus)
                        BusType = eBusType.BOTH;
                    else
                        BusType = eBusType.MODBUS;
                }
                else
                    if (connConfig.canbus)
                    BusType = eBusType.CANBUS;


                // Example: a sensor with DoNotUse false, two calibration items and no misc entry
                // is added; one without calibration items and with GetValuesAnyway false is
                // skipped; one whose misc entry reads exactly "off" is skipped even with
                // calibration data.
                foreach (CL_Sensor_Modbus o in Cl_Global.m_clAllSensoren.Sensoren_Modbus.Sensoren)
                {
                    // if this sensor is flagged to be ignored go to next sensor
                    if (o.DoNotUse)
                        continue;
                    // take care about every sensor with calibration data or which is flagged not to be ignored
                    if ((o.CalibrationContainer != null && o.CalibrationContainer.Items.Count > 0) || o.GetValuesAnyway)
                    {
                        // don't wire sensors to the sensors group if specifically set not to
                        if (Cl_Global.All_Objekte_UserConfig.MiscEntries != null)
                        {
                            // StrMisc maps a sensor name to its misc key; only the exact string
                            // "off" excludes the sensor, any other value keeps it.
                            if (Cl_All_Objekte_UserConfig.StrMisc.ContainsKey(o.Name))
                                if (Cl_Global.All_Objekte_UserConfig.MiscEntries.GetValue(Cl_All_Objekte_UserConfig.StrMisc[o.Name]) != null &&
                                   Cl_Global.All_Objekte_UserConfig.MiscEntries.GetValue(Cl_All_Objekte_UserConfig.StrMisc[o.Name]) == "off")
                                    continue;
                        }

                        // wire sensors to the sensors group: decision is made by the group, depending on calibration status
                        m_Sensoren.Sensoren.Add(o);
                        // CAN sensors get a disabled watchdog now; StartAll in MessungStart
                        // switches all of them on.
                        if (o.BusTyp == eBusType.CANBUS)
                        {
                            AddTimer(o.Adresse);
                        }
                    }
                    else
                    {
                        continue;           // no calibration data found for this sensor
                    }
                }

                // The value list always gets 20 zero slots regardless of how many sensors were
                // added; UpdateSensorItems appends more slots only when the list outgrows
                // m_iAnzSensoren.
                m_iAnzSensoren = m_Sensoren.Sensoren.Count;
                m_SensorValues = new System.Collections.Generic.List<UInt16>(MAX_NR_OF_SENSORS);
                for (int iCount = 0; iCount < MAX_NR_OF_SENSORS; iCount++)
                {
                    m_SensorValues.Add(0);
                }
            }
            else
            {
                this.m_Sensoren = null;
                this.m_iAnzSensoren = 0;
                this.m_SensorValues = null;
            }

            // pause starts at PAUSE_ZW_ABFRAGEN; a ModbusCycleTime entry replaces it through
            // int.Parse, which throws FormatException on non-numeric text and so aborts
            // construction.
            this.pause = PAUSE_ZW_ABFRAGEN;
            if (Cl_Global.All_Objekte_UserConfig.MiscEntries != null)
            {
                if (Cl_Global.All_Objekte_UserConfig.MiscEntries.GetValue(eMisc.ModbusCycleTime) != null)
                {
                    this.pause = int.Parse(Cl_Global.All_Objekte_UserConfig.MiscEntries.GetValue(eMisc.ModbusCycleTime));
                }
            }

            if (Cl_Global.All_Objekte_UserConfig.MiscEntries != null)
            {
                if (Cl_Global.All_Objekte_UserConfig.MiscEntries.GetValue(eMisc.PositalSensoren) != null)
                {
                    // Only the exact string "true" sets the flag; any other present value clears
                    // it, and a missing entry leaves the static value as it was.
                    positalSensor = Cl_Global.All_Objekte_UserConfig.MiscEntries.GetValue(eMisc.PositalSensoren) == "true" ? true : false;
                }
            }
            

            if (Cl_Global.All_Objekte_UserConfig.MiscEntries != null)
            {
                if (Cl_Global.All_Objekte_UserConfig.MiscEntries.GetValue(eMisc.ModbusDelay) != null)
                {
                    // Values below 15 are raised to 15: a setting of 5 gives 15, a setting of 40
                    // stays 40.
                    m_delay = int.Parse(Cl_Global.All_Objekte_UserConfig.MiscEntries.GetValue(eMisc.ModbusDelay));
                    if (m_delay < 15)
                        m_delay = 15;
                }
            }

            m_Count_readErrors = 0;
            m_Count_TryReopen = 0;
            // Clears only the slots in use, the first m_iAnzSensoren entries of each counter
            // array.
            for (int cc = 0; cc < m_iAnzSensoren; cc++)
            {
                m_Arr_Count_readErrors[cc] = 0;
                m_Arr_Count_writeErrors[cc] = 0;
            }
        }

        /// <summary>
        /// Catches m_iAnzSensoren and the value list up when sensors were appended to
        /// m_Sensoren.Sensoren from outside: with a count of 3 and 5 list entries it appends two
        /// zero slots and ends at 5. It never shrinks anything, and a null list is caught and
        /// logged.
        /// </summary>
        public void UpdateSensorItems()
        {
            try
            {
                if (m_iAnzSensoren < m_Sensoren.Sensoren.Count)
                {
                    while (m_iAnzSensoren < m_Sensoren.Sensoren.Count)
                    {
                        m_SensorValues.Add(0);
                        m_iAnzSensoren++;
                    }
                }
            }
            catch (Exception ex)
            { Logger.writeToLogFile("UpdateSensorItems: " + ex.Message); }
        }


        /// <summary>
        /// Re-arms the one-shot read timeout for pause milliseconds; exceptions such as the
        /// ObjectDisposedException from a disposed timer are swallowed.
        /// </summary>
        private void EnableTimer()
        {
            try
            {
                if (this.tmr_ReadMaxWait != null)
                    this.tmr_ReadMaxWait.Change(pause, -1);
            }
            catch { }
        }

        /// <summary>
        /// Stops both timers without disposing them; the send timer is left alone for a pure CAN
        /// setup, where MessungStart never created it.
        /// </summary>
        private void DisableTimer()
        {
            try
            {
                if (this.tmr_ReadMaxWait != null)
                    this.tmr_ReadMaxWait.Change(-1, -1);
                if (BusType != eBusType.CANBUS && this.tmr_SendMaxWait != null)
                    this.tmr_SendMaxWait.Change(-1, -1);
            }
            catch { }
        }

        /// <summary>
        /// Read-timeout callback on a thread-pool thread. It counts a missed reply against the
        /// current sensor, re-arms the send timer and sets gotResponse so SendMessage moves on to
        /// the next sensor. Example: three timeouts in a row at index 2 raise its read-error count
        /// to 3, and one valid reply from that sensor sets it back to 0.
        /// </summary>
        private void ResponseTimeElapsed(object o)
        {
            try
            {
                // if last iteration mutex took to long to return we might get here without success, because mutex queue was full already
                // so we try again and might get it this time
                try
                {
                    Cl_Global.MutexTcpSync.ReleaseMutex();
                }
                catch
                {
                }

                // A stopped measurement or an index past the list end ends the callback without
                // re-arming anything, so no further send is scheduled from here.
                if (!m_bMessungRunning)
                {
                    return;
                }
                if (!(m_iActSensorIndex < m_Sensoren.Sensoren.Count))
                {
                    return;
                }
                // Only the log call depends on this condition; it reports Modbus or CAN sensors
                // with more than four consecutive misses.
                if (((m_Sensoren.Sensoren[m_iActSensorIndex].BusTyp == eBusType.MODBUS || m_Sensoren.Sensoren[m_iActSensorIndex].BusTyp == eBusType.CANBUS) && m_Arr_Count_readErrors[m_iActSensorIndex] > 4))

                    Logger.writeToLogFile("*** (ResponseTimeElapsed) Sensor: " + m_iActSensorIndex + " : " + m_Sensoren.Sensoren[m_iActSensorIndex].Name + " : " + m_Arr_Count_readErrors[m_iActSensorIndex]);
                    
                // Both timers stop first so neither fires again while the counters are being
                // changed.
                this.DisableTimer();
                // In NaviWorkingStartMode timeouts are not counted: the counters are cleared and
                // both timers re-armed, so polling continues without ever reaching the error
                // threshold.
                if (Cl_Global.NaviWorkingStartMode)
                {
                    m_Arr_Count_readErrors[m_iActSensorIndex] = 0;
                    m_Arr_Count_writeErrors[m_iActSensorIndex] = 0;
                    if (BusType != eBusType.CANBUS && this.tmr_SendMaxWait != null)
                    {
                        this.tmr_SendMaxWait.Change(m_delay, -1);
                    }
                    EnableTimer();
                    gotResponse = true;
                    return;
                }
                // wait time is over nothing was recieved -> error
                m_Arr_Count_readErrors[m_iActSensorIndex]++;
                // Outside that mode the read timer stays off here; the next request re-arms it
                // through EnableTimer.
                if (BusType != eBusType.CANBUS && this.tmr_SendMaxWait != null)
                {
                    this.tmr_SendMaxWait.Change(m_delay, -1);
                }
                gotResponse = true;
            }
            catch (Exception ex)
            { Logger.writeToLogFile("ResponseTimeElapsed: " + ex.Message); }
        }

        /// <summary>
        /// Moves the round-robin index to the next sensor, sends a Modbus request when that sensor
        /// is on Modbus, then checks its error counters. With 3 sensors the index runs 1, 2, then
        /// 0, and at the wrap OnMessungComplete fires before index 0 is asked. The finally block
        /// calls OnMessungComplete as well, so listeners are updated after every step, not only
        /// once per round. Returns false only when an exception escapes the inner block.
        /// </summary>
        private bool SendNextMessage()
        {
            if (!m_bMessungRunning)
                return true;
            try
            {
                try
                {
                    // if first sensor was just sent, last one will answer first -> so send next from first as soon as possible
                    if (m_iActSensorIndex + 1 == m_iAnzSensoren)
                    {
                        OnMessungComplete();
                        m_iActSensorIndex = 0;
                    }
                    else
                        m_iActSensorIndex++;
                    // CAN sensors are not requested, since their values arrive unsolicited; for
                    // them only the counter check below runs.
                    if (m_Sensoren.Sensoren[m_iActSensorIndex].BusTyp == eBusType.MODBUS)
                    {
                        SendNextMessageMODBUS();
                    }

                    
                    // too many no-answers -> unplug
                    try
                    {
                        // Sensors already in sensorsTemporarilyUnavailable are not reported again,
                        // and Fehlerbehandlung checks the same list, so one outage raises one
                        // dialog.
                        if (((m_Arr_Count_readErrors[m_iActSensorIndex] >= Cl_Modbus_Messung.MAX_GETNORESPONSE ||
                              m_Arr_Count_writeErrors[m_iActSensorIndex] >= Cl_Modbus_Messung.MAX_NR_WRITE_ERROR)) && !sensorsTemporarilyUnavailable.Contains(m_Sensoren.Sensoren[m_iActSensorIndex].SensorTyp))
                        {
                            // Passes the sensor's bus address, not its index; Fehlerbehandlung
                            // looks the sensor up by that address.
                            Fehlerbehandlung(m_Sensoren.Sensoren[m_iActSensorIndex].Adresse);
                            return true;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                catch (Exception ex)
                {

                    string s = ex.Message;
                    Logger.writeToLogFile("SendNextMessage Error: " + s + "\nActSensorIndex: " + m_iActSensorIndex);
                    return false;
                }
            }
            finally
            {
                OnMessungComplete();
            }
            return true;
        }

        /// <summary>
        /// Builds the 8-byte Modbus read request for the current sensor, writes it while holding
        /// the global TCP mutex and arms the read timeout. A missing or disconnected client stops
        /// measuring and starts a reconnect after a dialog; an exception in the send block offers
        /// abort, ignore or retry. Both dialogs block the calling timer thread until the user
        /// answers.
        /// </summary>
        private bool SendNextMessageMODBUS()
        {
            Byte[] request = new Byte[8];
            // An index outside the range resets polling to the first sensor and sends nothing.
            if ((m_iActSensorIndex > this.m_iAnzSensoren) || (m_iActSensorIndex < 0))
            {
                Logger.writeToLogFile("(SendNextMessage) Index nicht zu gebrauchen" + m_iActSensorIndex);
                this.m_iActSensorIndex = 0;
                return false;
            }
            try
            {
                // Each brand reads one register: eFabrikat.Posital at bus address plus 20 with
                // function 3 and register 1, eFabrikat.Kübler with function 3 and register 2,
                // eFabrikat.TwoE and all others with function 4 and register 0. Function 3 reads
                // holding registers and 4 input registers; positalSensor records which code the
                // reply must carry. Example: a eFabrikat.Posital sensor with address 5 is asked as
                // slave 25.
                switch (m_Sensoren.Sensoren[m_iActSensorIndex].Brand)
                {
                    case eFabrikat.Posital:
                        int addrPos = m_Sensoren.Sensoren[m_iActSensorIndex].Adresse + 20;
                        Cl_Modbus.BuildMessage(Convert.ToByte(addrPos), Convert.ToByte(3), 1, 1, ref request);
                        Cl_Modbus_Messung.positalSensor = true;
                        break;
                    case eFabrikat.TwoE:
                        Cl_Modbus.BuildMessage(m_Sensoren.Sensoren[m_iActSensorIndex].Adresse, Convert.ToByte(0x04), 0x0000, 1, ref request);
                        Cl_Modbus_Messung.positalSensor = false;
                        break;
                    case eFabrikat.Kübler:
                        Cl_Modbus.BuildMessage(m_Sensoren.Sensoren[m_iActSensorIndex].Adresse, Convert.ToByte(0x03), 2, 1, ref request);
                        Cl_Modbus_Messung.positalSensor = true;
                        break;
                    default:
                        Cl_Modbus.BuildMessage(m_Sensoren.Sensoren[m_iActSensorIndex].Adresse, Convert.ToByte(0x04), 0x0000, 1, ref request);
                        Cl_Modbus_Messung.positalSensor = false;
                        break;
                }
                // && binds tighter than ||, so this logs when LoggingEnabled is set, or when
                // diagnostics logging is on and restricted to sensors.
                if (Cl_Global.LoggingEnabled || Cl_Global.Diagnostics.log && Cl_Global.Diagnostics.what == eDiagWhat.sensors)
                    Logger.writeToLogFile("address: " + m_Sensoren.Sensoren[m_iActSensorIndex].Adresse +
                                                  ";   request: " + (BitConverter.ToString(request)));
            }
            catch (Exception ex)
            { Logger.writeToLogFile("Exception caught in BuildMessage: " + m_iActSensorIndex + ex.Message); }
            try
            {
                if (Cl_Global.ExitInProgress)
                    return false;
                // A missing or dropped client disposes both timers, stops measuring and, once the
                // dialog is closed, asks the connection manager to reconnect the sensors; the
                // false result means nothing was sent.
                if (m_asyncTcpClient == null ||
                    !m_asyncTcpClient.Connected)
                {
                    if (m_UpdateValuesStartOrStop_delegate != null)
                    {
                        m_UpdateValuesStartOrStop_delegate(true);
                    }
                    System.Threading.Thread.Sleep(500);
                    using (ObmenoMessageBox dlg = new ObmenoMessageBox(MsgTitle.MsgTitle_Error,
                                                        OBMENOMessageBoxen.ButLayout.ButLayout_Ok,
                                                        "(Sensor Kommunikation)\r\nNetzwerkverbindung abgerissen!\r\n(Tcp Client disconnected)\r\n\r\nKein sinnvolles Arbeiten möglich.\r\n",
                                                        new Point(0, 0), new Size(720, 560)))
                    {
                        dlg.ShowDialog();
                        dlg.Dispose();
                        if (this.tmr_ReadMaxWait != null)
                        {
                            this.tmr_ReadMaxWait.Change(Timeout.Infinite, Timeout.Infinite);
                            this.tmr_ReadMaxWait.Dispose();
                        }
                        if (this.tmr_SendMaxWait != null)
                        {
                            this.tmr_SendMaxWait.Change(Timeout.Infinite, Timeout.Infinite);
                            this.tmr_SendMaxWait.Dispose();
                        }
                        if (m_UpdateValuesStartOrStop_delegate != null)
                        {
                            m_UpdateValuesStartOrStop_delegate(false);
                        }
                        MessungStop();
                        stopwatch.Stop();
                        Logger.writeToLogFile("*** (SendNextMessage) Messung stop and try reconnect ...");
                        System.Threading.Thread.Sleep(2000);
                        Cl_Connections.TryReconnect(Cl_Connections.ConnectionTarget.Sensors, false);
                    }
                    return false;
                }
                // MutexTcpSync serialises this write with other code waiting on the same global
                // mutex; WaitOne has no timeout here, so the timer thread blocks until the current
                // holder releases it.
                bool globalLockTaken = false;
                try
                {
                    try
                    {
                        if (Cl_Global.LoggingEnabled)
                            Logger.writeToLogFile("Sensors:WRITE mutex wait for global lock ...");
                        globalLockTaken = Cl_Global.MutexTcpSync.WaitOne();
                        // Clearing the fill count discards partial bytes from the previous
                        // exchange, so the reply to this request is assembled in an empty buffer.
                        m_actualBuflen = 0;
                        m_asyncTcpClient.Write(request);
                    }
                    catch
                    {
                        Logger.writeToLogFile("Sensors: Write to Modbus fehlgeschlagen !!!");
                    }
                }
                finally
                {
                    if (globalLockTaken)
                    {
                        if (Cl_Global.LoggingEnabled)
                            Logger.writeToLogFile("Sensors:WRITE global mutex Release ...");
                        try
                        {
                            Cl_Global.MutexTcpSync.ReleaseMutex();
                        }
                        catch
                        {
                        }
                    }
                    else
                        Logger.writeToLogFile("Sensors: could not get lock");
                }
                // The read timeout starts after the write even when the write failed and was only
                // logged; its expiry then counts the miss.
                EnableTimer();
            }
            catch (Exception ex)
            {
                if (Cl_Global.ExitInProgress)
                    return false;
                string s = ex.Message;
                Logger.writeToLogFile("Send Write Error: " + s + "\nActSensorIndex: " + m_iActSensorIndex);

                if (m_UpdateValuesStartOrStop_delegate != null)
                {
                    m_UpdateValuesStartOrStop_delegate(true);
                }
                System.Threading.Thread.Sleep(500);
                using (ObmenoMessageBox dlg = new ObmenoMessageBox(MsgTitle.MsgTitle_Error,
                                                   OBMENOMessageBoxen.ButLayout.ButLayout_Ok,
                                                   "(Sensor Kommunikation)\r\nKann auf Netzwerkverbindung nicht schreiben!\r\n\r\nKein sinnvolles Arbeiten möglich.\r\n",
                                                   new Point(0, 0), new Size(720, 560)))
                {
                    // Both timers stop and the session is closed before the dialog, so no poll
                    // runs while the user decides.
                    this.DisableTimer();
                    MessungStop();
                    // Abort exits the application, Ignore unwires the current sensor's alarm and
                    // restarts, Retry restarts, and any other result leaves measurement stopped
                    // and returns false.
                    switch (dlg.ShowDialog())
                    {
                        case DialogResult.Abort:
                            if (this.tmr_ReadMaxWait != null)
                                this.tmr_ReadMaxWait.Change(Timeout.Infinite, Timeout.Infinite);
                            dlg.Dispose();
                            Cl_Global.ExitApplication();
                            break;

                        case DialogResult.Ignore:
                            if (m_UpdateValuesStartOrStop_delegate != null)
                            {
                                m_UpdateValuesStartOrStop_delegate(false);
                            }
                            m_Sensoren.Sensoren[m_iActSensorIndex].UnWireAlarm();
                            MessungStart();
                            return true;

                        case DialogResult.Retry:
                            if (m_UpdateValuesStartOrStop_delegate != null)
                            {
                                m_UpdateValuesStartOrStop_delegate(false);
                            }
                            MessungStart();
                            return true;
                    }
                    dlg.Dispose();
                    Logger.writeToLogFile("*** (SendNextMessage) Messung stop in catch...");
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Opens the connections required by BusType and starts polling. Each bus first gets a ping
        /// and a TCP probe, with a warning dialog loop until the port answers or the user gives up;
        /// then the clients connect, read callbacks are attached, CAN watchdogs start and the
        /// Modbus timers are created. Returns false while a Modbus client already exists, when the
        /// target is unreachable or the user cancels, and true once m_bMessungRunning is set.
        /// </summary>
        public bool MessungStart()
        {
            if (this.m_asyncTcpClient != null)
                return false;

            Logger.writeToLogFile("(MessungStart) 1 MessungRunning = false");
            // Polling stays disabled until the very end, so callbacks left from an earlier session
            // exit early meanwhile.
            m_bMessungRunning = false;
            m_iActSensorIndex = 0;
            Anz_Zyklus = 0;
            m_Count_readErrors = 0;
            m_Count_writeErrors = 0;
            m_Count_TryReopen = 0;
            Form form = Form.ActiveForm;
            if (form == null || form.Name == "SplashScreen")
                form = Cl_Global.MainForm;
            for (int cc = 0; cc < m_iAnzSensoren; cc++)
            {
                m_Arr_Count_readErrors[cc] = 0;
                m_Arr_Count_writeErrors[cc] = 0;
            }

            Logger.writeToLogFile("*** MessungStart ...");
            try
            {
                if ((BusType == eBusType.MODBUS || BusType == eBusType.BOTH) && m_asyncTcpClient == null)
                {
                    bool cancelSensorAct = false;
                    bool retry = true;
                    bool TestOK = false;

                    DialogResult pingResult = DialogResult.None;
                    // The ping gets 5000 ms; if it fails this method returns false without showing
                    // a dialog of its own.
                    if (!Cl_Connections.PingTimeout(ipAddress, 5000, false, ref pingResult))
                    {
                        cancelSensorAct = true;
                        retry = false;
                        return false;
                    }
                    // Each TCP probe gets 2000 ms; the loop condition probes once more, so a port
                    // that comes up between the two probes needs no dialog.
                    TestOK = Util.TestConnection.TestTcpConnection(ipAddress, ipPort, 2000);
                    Logger.writeToLogFile("TestOK: " + TestOK.ToString());
                    while ((TestOK == false && (!Util.TestConnection.TestTcpConnection(ipAddress, ipPort, 2000))) && retry)
                    {
                        if (m_UpdateValuesStartOrStop_delegate != null)
                        {
                            m_UpdateValuesStartOrStop_delegate(true);
                        }
                        System.Threading.Thread.Sleep(500);
                        using (ObmenoMessageBox dlg = new ObmenoMessageBox(MsgTitle.MsgTitle_Warning,
                                        ButLayout.ButLayout_OkAbort,
                                        "Kann Verbindung zu Sensoren nicht öffnen!\r\n\r\nBitte überprüfen Sie die Verbindungen!",
                                        new Point(0, 0), new Size(720, 560)))
                        {
                            if (ParentForm != null)
                                dlg.Owner = this.ParentForm;
                            dlg.ShowInTaskbar = false;
                            // Cancel exits the application, OK or Ignore give up on the sensors
                            // and return false, Retry and any other result probe again.
                            switch (dlg.ShowDialog())
                            {
                                case DialogResult.Cancel:
                                    retry = false;
                                    if (this.tmr_ReadMaxWait != null)
                                        this.tmr_ReadMaxWait.Change(Timeout.Infinite, Timeout.Infinite);
                                    dlg.Dispose();
                                    Cl_Global.ExitApplication();
                                    return false;

                                case DialogResult.OK:
                                case DialogResult.Ignore:
                                    cancelSensorAct = true;
                                    retry = false;
                                    break;
                                case DialogResult.Retry:
                                    break;
                                default:
                                    cancelSensorAct = false;
                                    retry = true;
                                    break;

                            }
                            dlg.Dispose();

                        }
                        if (m_UpdateValuesStartOrStop_delegate != null)
                        {
                            m_UpdateValuesStartOrStop_delegate(false);
                        }
                        if (cancelSensorAct)
                        {
                            return false;
                        }

                    }

                }
                else
                {
                    Logger.writeToLogFile("asyncTcpClient != null");
                }
            }
            catch (Exception ex)
            {
                // Any exception while probing stops measurement, shows that the sensors cannot be
                // opened and returns false.
                string s = ex.Message;
                Logger.writeToLogFile("*** (MessungStart)  in catch");
                MessungStop();
                Logger.writeToLogFile("Kann Verbindung zu Sensoren nicht öffnen 1 !");
                if (m_UpdateValuesStartOrStop_delegate != null)
                {
                    m_UpdateValuesStartOrStop_delegate(true);
                }
                System.Threading.Thread.Sleep(500);
                using (ObmenoMessageBox dlg = new ObmenoMessageBox(MsgTitle.MsgTitle_Error,
                                                    OBMENOMessageBoxen.ButLayout.ButLayout_Ok,
                                                    "Kann Verbindung zu Sensoren nicht öffnen!\nBitte überprüfen Sie die Verbindungen",
                                                    new Point(0, 0), new Size(720, 560)))
                {
                    if (ParentForm != null)
                        dlg.Owner = this.ParentForm;
                    dlg.ShowInTaskbar = false;
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        dlg.Dispose();
                    }

                }
                if (m_UpdateValuesStartOrStop_delegate != null)
                {
                    m_UpdateValuesStartOrStop_delegate(false);
                }
                return false;
            }
            try
            {
                // The CAN probe runs only outside the RaupeAutomatisiert entity and only when no
                // CAN client exists yet.
                if (Cl_Global.MachineUserConfig.ActualEntity != GalvoNix_Data_Navi.eEntity.RaupeAutomatisiert &&
                    (BusType == eBusType.CANBUS || BusType == eBusType.BOTH) && m_asyncTcpClientCanbus == null)
                {
                    bool cancelSensorAct = false;
                    bool retry = true;
                    bool TestOK = false;

                    DialogResult pingResult = DialogResult.None;
                    // Same ping and probe sequence as for Modbus, against the CAN port.
                    if (!Cl_Connections.PingTimeout(ipAddress, 5000, false, ref pingResult))
                    {
                        cancelSensorAct = true;
                        retry = false;
                        return false;
                    }
                    TestOK = Util.TestConnection.TestTcpConnection(ipAddress, ipPortCanbus, 2000);
                    Logger.writeToLogFile("TestOK: " + TestOK.ToString());
                    while ((TestOK == false && (!Util.TestConnection.TestTcpConnection(ipAddress, ipPortCanbus, 2000))) && retry)
                    {
                        if (m_UpdateValuesStartOrStop_delegate != null)
                        {
                            m_UpdateValuesStartOrStop_delegate(true);
                        }
                        System.Threading.Thread.Sleep(500);
                        using (ObmenoMessageBox dlg = new ObmenoMessageBox(MsgTitle.MsgTitle_Warning,
                                        ButLayout.ButLayout_OkAbort,
                                        "Kann Verbindung zu Sensoren nicht öffnen!\r\n\r\nBitte überprüfen Sie die Verbindungen!",
                                        new Point(0, 0), new Size(720, 560)))
                        {
                            if (ParentForm != null)
                                dlg.Owner = this.ParentForm;
                            dlg.ShowInTaskbar = false;
                            switch (dlg.ShowDialog())
                            {
                                case DialogResult.Cancel:
                                    retry = false;
                                    if (this.tmr_ReadMaxWait != null)
                                        this.tmr_ReadMaxWait.Change(Timeout.Infinite, Timeout.Infinite);
                                    dlg.Dispose();
                                    Cl_Global.ExitApplication();
                                    return false;

                                case DialogResult.OK:
                                case DialogResult.Ignore:
                                    cancelSensorAct = true;
                                    retry = false;
                                    break;
                                case DialogResult.Retry:
                                    break;
                                default:
                                    cancelSensorAct = false;
                                    retry = true;
                                    break;

                            }
                            dlg.Dispose();

                        }
                        if (m_UpdateValuesStartOrStop_delegate != null)
                        {
                            m_UpdateValuesStartOrStop_delegate(false);
                        }
                        if (cancelSensorAct)
                        {
                            return false;
                        }

                    }

                }
                else
                {
                    // In the RaupeAutomatisiert entity without a CAN client only the start/stop
                    // delegate is reset to false; no probe is made.
                    if (m_asyncTcpClientCanbus == null && Cl_Global.MachineUserConfig.ActualEntity == GalvoNix_Data_Navi.eEntity.RaupeAutomatisiert)
                    { if (m_UpdateValuesStartOrStop_delegate != null) { m_UpdateValuesStartOrStop_delegate(false); } }
                    else
                        Logger.writeToLogFile("asyncTcpClient != null");
                }
            }
            catch (Exception ex)
            {
                string s = ex.Message;
                Logger.writeToLogFile("*** (MessungStart)  in catch");
                MessungStop();
                Logger.writeToLogFile("Kann Verbindung zu Sensoren nicht öffnen 1 !");
                if (m_UpdateValuesStartOrStop_delegate != null)
                {
                    m_UpdateValuesStartOrStop_delegate(true);
                }
                System.Threading.Thread.Sleep(500);
                using (ObmenoMessageBox dlg = new ObmenoMessageBox(MsgTitle.MsgTitle_Error,
                                                    OBMENOMessageBoxen.ButLayout.ButLayout_Ok,
                                                    "Kann Verbindung zu Sensoren nicht öffnen!\nBitte überprüfen Sie die Verbindungen",
                                                    new Point(0, 0), new Size(720, 560)))
                {
                    if (ParentForm != null)
                        dlg.Owner = this.ParentForm;
                    dlg.ShowInTaskbar = false;
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        dlg.Dispose();
                    }

                }
                if (m_UpdateValuesStartOrStop_delegate != null)
                {
                    m_UpdateValuesStartOrStop_delegate(false);
                }
                return false;
            }



            if (BusType == eBusType.MODBUS|| BusType == eBusType.BOTH)
            {
                try
                {
                    this.m_dtStart = DateTime.Now;
                    m_asyncTcpClient = new obmeno.Util.AsyncTcpClient(ipAddress, ipPort);
                    try
                    {
                        m_asyncTcpClient.Connect();

                        // Connected is checked only after a fixed one-second wait, so connection
                        // setup gets that long to complete.
                        System.Threading.Thread.Sleep(1000);
                        // Not connected after that wait: measurement stops, a dialog reports the
                        // broken link and the client reference is cleared, so a later MessungStart
                        // is not refused because of it.
                        if (!(m_asyncTcpClient.Connected))
                        {
                            if (this.tmr_ReadMaxWait != null)
                            {
                                this.tmr_ReadMaxWait.Change(Timeout.Infinite, Timeout.Infinite);
                                this.tmr_ReadMaxWait.Dispose();
                            }
                            Logger.writeToLogFile("*** (MessungStart) connect was ok but not yet connected?!");
                            MessungStop();
                            if (m_UpdateValuesStartOrStop_delegate != null)
                            {
                                m_UpdateValuesStartOrStop_delegate(true);
                            }
                            System.Threading.Thread.Sleep(500);
                            using (ObmenoMessageBox dlg = new ObmenoMessageBox(MsgTitle.MsgTitle_Warning,
                                                                OBMENOMessageBoxen.ButLayout.ButLayout_Ok,
                                                                "(Sensor Kommunikation)\r\nNetzwerkverbindung abgerissen!\r\n\r\nKein sinnvolles Arbeiten möglich.\r\n",
                                                                new Point(0, 0), new Size(720, 560)))
                            {
                                if (ParentForm != null)
                                    dlg.Owner = this.ParentForm;
                                dlg.ShowInTaskbar = false;
                                dlg.ShowDialog();
                                dlg.Dispose();
                                System.Threading.Thread.Sleep(2000);
                                m_asyncTcpClient = null;
                            }
                            if (m_UpdateValuesStartOrStop_delegate != null)
                            {
                                m_UpdateValuesStartOrStop_delegate(false);
                            }
                            return false;
                        }
                    }
                    catch
                    {
                        Logger.writeToLogFile("Kann Verbindung zu Sensoren nicht öffnen 2 !");
                        return false;
                    }
                }
                catch
                {

                }
            }

            if (BusType == eBusType.CANBUS || BusType == eBusType.BOTH)
            {
                try
                {
                    this.m_dtStart = DateTime.Now;
                    m_asyncTcpClientCanbus = new obmeno.Util.AsyncTcpClient(ipAddress, ipPortCanbus);
                    try
                    {
                        m_asyncTcpClientCanbus.Connect();

                        System.Threading.Thread.Sleep(1000);
                        if (m_asyncTcpClientCanbus != null && !(m_asyncTcpClientCanbus.Connected))
                        {
                            if (this.tmr_ReadMaxWait != null)
                            {
                                this.tmr_ReadMaxWait.Change(Timeout.Infinite, Timeout.Infinite);
                                this.tmr_ReadMaxWait.Dispose();
                            }
                            Logger.writeToLogFile("*** (MessungStart) connect was ok but not yet connected?!");
                            MessungStop();
                            if (m_UpdateValuesStartOrStop_delegate != null)
                            {
                                m_UpdateValuesStartOrStop_delegate(true);
                            }
                            System.Threading.Thread.Sleep(500);
                            using (ObmenoMessageBox dlg = new ObmenoMessageBox(MsgTitle.MsgTitle_Warning,
                                                                OBMENOMessageBoxen.ButLayout.ButLayout_Ok,
                                                                "(Sensor Kommunikation)\r\nNetzwerkverbindung abgerissen!\r\n\r\nKein sinnvolles Arbeiten möglich.\r\n",
                                                                new Point(0, 0), new Size(720, 560)))
                            {
                                if (ParentForm != null)
                                    dlg.Owner = this.ParentForm;
                                dlg.ShowInTaskbar = false;
                                dlg.ShowDialog();
                                dlg.Dispose();
                                System.Threading.Thread.Sleep(2000);
                                m_asyncTcpClientCanbus = null;
                            }
                            if (m_UpdateValuesStartOrStop_delegate != null)
                            {
                                m_UpdateValuesStartOrStop_delegate(false);
                            }
                            return false;
                        }
                    }
                    catch
                    {
                        Logger.writeToLogFile("Kann Verbindung zu Sensoren nicht öffnen 2 !");
                        return false;
                    }
                }
                catch
                {

                }

                // With the Schwenkausleger attribute a two-second timer keeps writing
                // CANBUS_TO_OPERATIONAL_MODE to the CAN client.
                if (Cl_Global.MachineUserConfig.Machine.Attributes.Schwenkausleger)
                {
                    StartVemconSendTimer();
                }

            }
            {
                // Reached once every client required by BusType connected.
                m_portIsOpen = true;
                // install callback for a broken connection
                Cl_Connections.TcpConnectionBroken -= new TcpConnectionBroken_delegate(ConnectionBroken);
                // Removing before adding keeps a single subscription across repeated starts;
                // removing a handler that is not subscribed has no effect.
                Cl_Connections.TcpConnectionBroken += new TcpConnectionBroken_delegate(ConnectionBroken);
                // install callback for tcp client read
                if (BusType == eBusType.MODBUS || BusType == eBusType.BOTH)
                {
                    // The read callback is attached to the fresh client of this session;
                    // MessungStop detaches it before closing.
                    this.m_asyncTcpClient.ResultProcessDelegate += new obmeno.Util.ResultProcess_delegate(TcpReadCallback);
                    // This delegate is what tmr_SendMaxWait invokes.
                    this.m_SendDelegate = new TimerCallback(this.SendMessage);
                }

                if (BusType == eBusType.CANBUS || BusType == eBusType.BOTH)
                {
                    this.m_asyncTcpClientCanbus.ResultProcessDelegate += new obmeno.Util.ResultProcess_delegate(TcpReadCallbackCanbus);
                    // CAN watchdogs start counting now, so a CAN sensor silent for three seconds
                    // from here on is reported.
                    StartAll();
                    Logger.writeToLogFile("TcpReadCallbackCanbus registered");
                }

                // Both timers are one-shot; from here on they re-arm each other through the send,
                // reply and timeout paths.
                this.m_timerDelegate = new TimerCallback(this.ResponseTimeElapsed);
                if (BusType == eBusType.MODBUS || BusType == eBusType.BOTH)
                    this.tmr_SendMaxWait = new System.Threading.Timer(m_SendDelegate, null, m_delay, -1);
                this.tmr_ReadMaxWait = new System.Threading.Timer(m_timerDelegate, null, pause, -1);

                if (swMutexInternal.IsRunning == false)
                    swMutexInternal.Start();

                Logger.writeToLogFile("(MessungStart) 2 MessungRunning = true");
                m_bMessungRunning = true;

                return true;
            }
        }

        /// <summary>
        /// Stops polling and closes both clients. It releases the global TCP mutex in case this
        /// thread holds it, disposes both Modbus timers, detaches the read callbacks, stops the CAN
        /// watchdogs and the operational-mode timer, and marks the sensor connection as not
        /// connected in the machine configuration. Each step swallows its own exceptions, so it can
        /// run repeatedly or on a half-started session.
        /// </summary>
        public void MessungStop()
        {
            try
            {
                // Succeeds only when the calling thread still owns the global mutex; otherwise
                // ReleaseMutex throws and the exception is ignored.
                Cl_Global.MutexTcpSync.ReleaseMutex();
            }
            catch
            {
            }

            Logger.writeToLogFile("*** MessungStop ...");

            // Change on a timer that was already disposed throws ObjectDisposedException, which
            // the catch absorbs so the rest of the shutdown still runs.
            if (tmr_ReadMaxWait != null)
            {
                try
                {
                    tmr_ReadMaxWait.Change(Timeout.Infinite, Timeout.Infinite);
                    tmr_ReadMaxWait.Dispose();
                    tmr_ReadMaxWait = null;
                }
                catch (Exception)
                {
                }
            }

            // The send timer is left untouched for pure CAN, where MessungStart never created it.
            if (BusType != eBusType.CANBUS && tmr_SendMaxWait != null)
            {
                try
                {
                    tmr_SendMaxWait.Change(Timeout.Infinite, Timeout.Infinite);
                    tmr_SendMaxWait.Dispose();
                    tmr_SendMaxWait = null;
                }
                catch (Exception)
                {
                }
            }

            // modbus sensors work by alternating address, but from the users perspective,
            // we open the modbus client for sensors as a sort of a boolean operation:
            // either the client is open, and therefore all sensors work, or the client is closed
            // and therefore no sensor works at all! The question is, why would someone intend to
            // close the client and not destroy the topology at the same time;
            // we have no better solution at the moment, so just close and open the socket when this
            // function is invoked:
            m_bMessungRunning = false;
            Logger.writeToLogFile("MessungStop: closing socket ...");
            if (m_asyncTcpClient != null)
            {
                try
                {
                    if (m_asyncTcpClient.ResultProcessDelegate != null)
                        m_asyncTcpClient.ResultProcessDelegate -= new obmeno.Util.ResultProcess_delegate(TcpReadCallback);
                    m_asyncTcpClient.Close();
                    m_asyncTcpClient = null;
                }
                catch (Exception)
                {
                }
            }

            if (m_asyncTcpClientCanbus != null)
            {
                try
                {
                    // Watchdogs stop before the CAN client closes, so none of them reports a
                    // sensor while the socket is shutting down.
                    StopAll();
                    StopVemconSendTimer();
                    if (m_asyncTcpClientCanbus.ResultProcessDelegate != null)
                        m_asyncTcpClientCanbus.ResultProcessDelegate -= new obmeno.Util.ResultProcess_delegate(TcpReadCallbackCanbus);
                    m_asyncTcpClientCanbus.Close();
                    m_asyncTcpClientCanbus = null;
                }
                catch (Exception)
                {
                }
            }
            Cl_Global.MachineUserConfig.Machine.Connections.SensorConnection.Connected = false;

            m_portIsOpen = false;
        }
        /// <summary>
        /// Send-timer callback on a thread-pool thread. It does nothing for a CAN sensor, while a
        /// previous send still holds its lock, or until the last request was answered or timed out.
        /// Otherwise it stops the send timer, takes mutexInternalSync for up to one second and
        /// calls SendNextMessage; the timer is re-armed later by the reply callback or
        /// ResponseTimeElapsed, not here.
        /// </summary>
        private void SendMessage(object o)
        {
            int act_index;
            // if sensor is a canbus: ignore since canbus measurement is handled via callback event
            try
            {
                // An index beyond the list throws here; the catch logs it and polling restarts at
                // index 0.
                if (m_Sensoren.Sensoren[m_iActSensorIndex].BusTyp == eBusType.CANBUS)
                    return;
            }
            catch (Exception e)
            {
                LogWrite.LogMsg(eSrc.Navi, "SendNextMessage failed: Exception details: " + e.Message, eLevel.info, eDiagWhat.sensors);
                this.m_iActSensorIndex = 0;
                return;
            }
            // Kept so the finally block can log against the sensor that was current before
            // SendNextMessage advanced the index.
            act_index = m_iActSensorIndex;
            // Returning here skips the finally block, so both flags stay as they are and the send
            // timer is not re-armed by this call.
            if (WriteLockTaken || !gotResponse)
            {
                return;
            }
            // we are in callback, this is the only thread left using this function
            if (this.tmr_SendMaxWait != null)
                this.tmr_SendMaxWait.Change(Timeout.Infinite, Timeout.Infinite);
            try
            {
                try
                {
                    if (m_Sensoren.Sensoren[m_iActSensorIndex].BusTyp == eBusType.MODBUS)
                    {
                        LogWrite.LogMsg(eSrc.Navi, "Sensors:SEND waiting for lock ... (" + m_Sensoren.Sensoren[m_iActSensorIndex].Name + ") (" + m_iActSensorIndex + ")", eLevel.info, eDiagWhat.sensors);
                        // One-second wait; on timeout the code records a fake lock and returns,
                        // and the finally block then skips the release and restarts at sensor 0
                        // instead of sending.
                        WriteLockTaken = mutexInternalSync.WaitOne(1000);
                        if (!WriteLockTaken)
                        {
                            LogWrite.LogMsg(eSrc.Navi, "sensors: avoid deadlock", eLevel.info, eDiagWhat.sensors);
                            WriteLockTaken = true;
                            WriteLockTakenFake = true;
                            return;
                        }
                            
                        LogWrite.LogMsg(eSrc.Navi, "Sensors:SEND got lock ...", eLevel.info, eDiagWhat.sensors);
                        if (!SendNextMessage())
                        {
                            LogWrite.LogMsg(eSrc.Navi, "SendNextMessage failed", eLevel.info, eDiagWhat.sensors);
                        }
                    }
                    else
                    {
                        SendNextMessage();
                    }
                }
                catch (Exception e)
                {
                    LogWrite.LogMsg(eSrc.Navi, "SendNextMessage failed: Exception details: " + e.Message, eLevel.info, eDiagWhat.sensors);
                }
            }
            finally
            {
                // ReleaseMutex is attempted only after a real wait; a release from a thread that
                // does not own the mutex throws and is logged.
                if (WriteLockTaken)
                {
                    LogWrite.LogMsg(eSrc.Navi, "Sensors:SEND mutex internal Release ... (" + m_Sensoren.Sensoren[m_iActSensorIndex].Name + ")", eLevel.info, eDiagWhat.sensors);
                    try
                    {
                        if (!WriteLockTakenFake)
                            mutexInternalSync.ReleaseMutex();
                        else
                        {
                            this.m_iActSensorIndex = 0;
                        }
                    }
                    catch
                    {
                        LogWrite.LogMsg(eSrc.Navi, "mutexInternalSync.ReleaseMutex exception! index: " + m_iActSensorIndex, eLevel.info, eDiagWhat.sensors);
                    }
                    WriteLockTaken = false;
                }
                else
                {
                    if (m_Sensoren.Sensoren[act_index].BusTyp == eBusType.MODBUS)
                        LogWrite.LogMsg(eSrc.Navi, "Sensors2: could not get lock (" + m_Sensoren.Sensoren[act_index].Name + ")", eLevel.info, eDiagWhat.sensors);
                }
                // Clearing gotResponse makes the next SendMessage wait until a reply or a timeout
                // sets it again.
                gotResponse = false;
                WriteLockTakenFake = false;
            }
        }

        /// <summary>
        /// Adds a sensor to polling at runtime. Both timers are stopped, and the write lock plus
        /// mutexInternalSync (up to one second) are held while the local list, the global address
        /// dictionary and the global Modbus container are updated; the add path re-arms both timers
        /// at the end. A sensor type that is already polled only gets its flags and global
        /// registrations refreshed and is not added twice.
        /// </summary>
        public void addSensorObservation(CL_Sensor_Modbus sensor)
        {
            bool internalLockTaken = false;
            if (BusType != eBusType.CANBUS && tmr_SendMaxWait != null)
                tmr_SendMaxWait.Change(Timeout.Infinite, Timeout.Infinite);
            if (tmr_ReadMaxWait != null)
                tmr_ReadMaxWait.Change(Timeout.Infinite, Timeout.Infinite);
            rwLock.EnterWriteLock();
            try
            {


                if (Cl_Global.LoggingEnabled)
                    Logger.writeToLogFile("Sensors: addSensorObservation send mutex internal Request ...(" + sensor.Name + ")");
                // A timed-out wait does not stop the update; the finally block then only logs
                // instead of releasing.
                internalLockTaken = mutexInternalSync.WaitOne(1000);
                // Duplicates are detected by SensorTyp, not by bus address.
                if (m_Sensoren.Sensoren.Find(o => o.SensorTyp == sensor.SensorTyp) != null)
                {
                    sensor.GetValuesAnyway = true;
                    sensor.DoNotUse = false;
                    if (!Cl_Global.m_clAllSensoren.DictModbusSensoren.ContainsKey(sensor.Adresse))
                        Cl_Global.m_clAllSensoren.DictModbusSensoren.Add(sensor.Adresse, sensor);
                    if (Cl_Global.m_clAllSensoren.Sensoren_Modbus.Sensoren.Find(o => o.SensorTyp == sensor.SensorTyp) == null)
                        Cl_Global.m_clAllSensoren.Sensoren_Modbus.Sensoren.Add(sensor);
                    Logger.writeToLogFile("adding sensor observation: already registered");
                    return;
                }
                sensor.GetValuesAnyway = true;
                sensor.DoNotUse = false;
                m_Sensoren.Sensoren.Add(sensor);
                sensor.Val = double.NaN;
                if (!Cl_Global.m_clAllSensoren.DictModbusSensoren.ContainsKey(sensor.Adresse))
                    Cl_Global.m_clAllSensoren.DictModbusSensoren.Add(sensor.Adresse, sensor);
                if (Cl_Global.m_clAllSensoren.Sensoren_Modbus.Sensoren.Find(o => o.SensorTyp == sensor.SensorTyp) == null)
                    Cl_Global.m_clAllSensoren.Sensoren_Modbus.Sensoren.Add(sensor);
                // The count follows the list; m_SensorValues already has 20 slots, so new indices
                // up to 19 find a value slot.
                m_iAnzSensoren++;
                m_Count_readErrors = 0;
                m_Count_TryReopen = 0;
                // A CAN sensor gets a watchdog if its address has none yet, and that watchdog
                // starts at once.
                if (sensor.BusTyp == eBusType.CANBUS)
                {
                    if (!canbusTimers.ContainsKey(sensor.Adresse))
                        AddTimer(sensor.Adresse);
                    StartTimer(sensor.Adresse);
                }

                for (int cc = 0; cc < m_iAnzSensoren; cc++)
                {
                    m_Arr_Count_readErrors[cc] = 0;
                    m_Arr_Count_writeErrors[cc] = 0;
                }
                Logger.writeToLogFile("adding sensor observation ok");
            }
            finally
            {
                if (internalLockTaken)
                {
                    if (Cl_Global.LoggingEnabled)
                        Logger.writeToLogFile("Sensors: send mutex internal Release ...(" + sensor.Name + ")");
                    try
                    {
                        mutexInternalSync.ReleaseMutex();
                    }
                    catch
                    {
                        Logger.writeToLogFile("mutexInternalSync.ReleaseMutex exception! index: " + m_iActSensorIndex);
                    }
                    internalLockTaken = false;
                }
                else
                    Logger.writeToLogFile("Sensors3: could not get lock");
                // The write lock is released on every path, including the early return for an
                // already registered sensor.
                rwLock.ExitWriteLock();
            }
            if (BusType != eBusType.CANBUS && tmr_SendMaxWait != null)
                tmr_SendMaxWait.Change(m_delay, -1);
            if (tmr_ReadMaxWait != null)
                tmr_ReadMaxWait.Change(pause, -1);
        }
        /// <summary>
        /// Removes a sensor, matched by SensorTyp, with the same stop-and-lock pattern as
        /// addSensorObservation. It drops the sensor from the local list, the global address
        /// dictionary, the global container and the unavailable list, decrements the count, clears
        /// the error counters and disposes a CAN watchdog. An unknown type returns early with
        /// nothing changed.
        /// </summary>
        public void removeSensorObservation(CL_Sensor_Modbus sensor)
        {
            bool internalLockTaken = false;
            if (BusType != eBusType.CANBUS && tmr_SendMaxWait != null)
                this.tmr_SendMaxWait.Change(Timeout.Infinite, Timeout.Infinite);
            if (tmr_ReadMaxWait != null)
                tmr_ReadMaxWait.Change(Timeout.Infinite, Timeout.Infinite);
            rwLock.EnterWriteLock();
            try
            {


                if (Cl_Global.LoggingEnabled)
                    Logger.writeToLogFile("Sensors: removeSensorObservation send mutex internal Request ... (" + sensor.Name + ")");
                internalLockTaken = mutexInternalSync.WaitOne(1000);
                CL_Sensor_Modbus sens = m_Sensoren.Sensoren.Find(o => o.SensorTyp == sensor.SensorTyp);
                if (sens == null)
                {
                    return;
                }
                m_Sensoren.Sensoren.Remove(sens);
                if (Cl_Global.m_clAllSensoren.DictModbusSensoren.ContainsKey(sens.Adresse))
                    Cl_Global.m_clAllSensoren.DictModbusSensoren.Remove(sens.Adresse);
                if (Cl_Global.m_clAllSensoren.Sensoren_Modbus.Sensoren.Find(o => o.SensorTyp == sensor.SensorTyp) != null)
                    Cl_Global.m_clAllSensoren.Sensoren_Modbus.Sensoren.Remove(sensor);

                if (sensorsTemporarilyUnavailable.Contains(sens.SensorTyp))
                    sensorsTemporarilyUnavailable.Remove(sens.SensorTyp);

                m_iAnzSensoren--;
                m_Count_readErrors = 0;
                m_Count_TryReopen = 0;



                for (int cc = 0; cc < m_iAnzSensoren; cc++)
                {
                    m_Arr_Count_readErrors[cc] = 0;
                    m_Arr_Count_writeErrors[cc] = 0;
                }
                // RemoveTimer disposes the watchdog and leaves a null entry, then the key itself
                // is removed; errors such as a missing key are swallowed.
                if (sensor.BusTyp == eBusType.CANBUS)
                {
                    try
                    {
                        RemoveTimer(sens.Adresse);
                        canbusTimers.Remove(sens.Adresse);
                    }
                    catch { }
                }
                Logger.writeToLogFile("removing sensor observation  ok");
            }
            finally
            {
                if (internalLockTaken)
                {
                    if (Cl_Global.LoggingEnabled)
                        Logger.writeToLogFile("Sensors: send mutex internal Release ...(" + sensor.Name + ")");
                    try
                    {
                        mutexInternalSync.ReleaseMutex();
                    }
                    catch
                    {
                    }
                    internalLockTaken = false;
                }
                else
                    Logger.writeToLogFile("Sensors4: could not get lock");
                rwLock.ExitWriteLock();
            }
            if (BusType != eBusType.CANBUS && tmr_SendMaxWait != null)
                tmr_SendMaxWait.Change(m_delay, -1);
            if (tmr_ReadMaxWait != null)
                tmr_ReadMaxWait.Change(pause, -1);
        }

        /// <summary>
        /// Modbus read callback from the async client. CheckValidModbusResponse validates and
        /// buffers the bytes, then each complete 7-byte frame is taken from the buffer, matched to
        /// a sensor by slave address and stored as a big-endian 16-bit raw value. The sensor of the
        /// last frame also gets its converted Val written to the global registries. The finally
        /// block releases the internal mutex, re-arms the send timer after m_delay ms and sets
        /// gotResponse, which lets the poll move to the next sensor.
        /// </summary>
        public bool TcpReadCallback(byte[] data, int nrBytesRead)
        {
            stopwatch.Start();

            // An incomplete or unaligned chunk returns false before any lock is taken; its bytes
            // stay buffered until the next chunk completes the frame.
            if (!CheckValidResponse(data, nrBytesRead, eBusType.MODBUS))
            {
                return false;
            }

            // Already got response in this cycle, so release mutex. This is necessary because of send+receive protection with according events in all "connected" modbus instances
            if (ReadLockTaken && gotResponse)
            {
                if (Cl_Global.LoggingEnabled)
                    Logger.writeToLogFile("(TcpReadCallback): ReadLockTaken && gotResponse: mutexInternalSync.ReleaseMutex() (" + m_Sensoren.Sensoren[m_iActSensorIndex].Name + ")");
                try
                {
                    mutexInternalSync.ReleaseMutex();
                }
                catch
                {
                }
                ReadLockTaken = false;
                return true;
            }

            try
            {
                {
                    if (Cl_Global.LoggingEnabled)
                        Logger.writeToLogFile("Sensors:READ  waiting for  internal mutex lock ... (" + m_Sensoren.Sensoren[m_iActSensorIndex].Name + ")");
                    // A one-second timeout marks the lock as taken and returns true without
                    // reading; the finally block then attempts a release that its catch absorbs,
                    // clears the flag and still re-arms the send timer.
                    ReadLockTaken = mutexInternalSync.WaitOne(1000);

                    if (!ReadLockTaken)
                    {
                        if (Cl_Global.LoggingEnabled)
                            Logger.writeToLogFile("(TcpReadCallback): avoid deadlock");
                        ReadLockTaken = true;
                        return true;
                    }
                    if (Cl_Global.LoggingEnabled)
                        Logger.writeToLogFile("Sensors:READ got mutex lock ...");
                }


                // Returns false after taking the lock; the finally block still releases it.
                if (!m_bMessungRunning)
                {
                    Logger.writeToLogFile("Sensors: messung not running");
                    return false;
                }
                // sensor -> master response
                Byte[] response = new Byte[7];
                // Starts at the polled index, so when no frame is matched the update after the
                // loop targets the polled sensor.
                int responseIndex = m_iActSensorIndex;
                int cc = 0;
                // Each pass takes 7 bytes from the front of the buffer; the brand argument only
                // matters for CAN. A chunk carrying two replies yields two passes, the second
                // logged as split input.
                while (GetResponse(ref response, eBusType.MODBUS, m_Sensoren.Sensoren[m_iActSensorIndex].Brand))
                {
                    if (cc > 0 && Cl_Global.LoggingEnabled)
                        Logger.writeToLogFile("xxx splitted input: response #" + cc + ": " + BitConverter.ToString(response, 0, 7));

                    // Cl_Modbus.CheckResponse decides per frame; a rejected frame ends the
                    // callback with false, and any frames behind it stay buffered for the next
                    // callback.
                    if (Cl_Modbus.CheckResponse(response))
                    {
                        // during process of a configurate operation (deletion of sensor) this index might change temporarily
                        if (m_iActSensorIndex == m_Sensoren.Sensoren.Count)
                        {
                            // skip response. No problem, just another time
                            Logger.writeToLogFile("(TcpReadCallback) sensor skipped");
                            return true;
                        }
                        Byte sensorAdress = 0;
                        int diff = 0;
                        // eFabrikat.Posital sensors answer as address plus 20, so diff takes the
                        // 20 back off before the lookup: reply address 25 finds the sensor with
                        // Adresse 5. The offset follows the brand of the sensor currently polled.
                        if (m_Sensoren.Sensoren[m_iActSensorIndex].Brand == eFabrikat.Posital)
                        {
                            sensorAdress = Convert.ToByte(Convert.ToInt32(m_Sensoren.Sensoren[m_iActSensorIndex].Adresse) + 20);
                            diff = 20;
                        }
                        else
                            sensorAdress = m_Sensoren.Sensoren[m_iActSensorIndex].Adresse;
                        try
                        {
                            // Convert.ToByte throws OverflowException when the reply address is
                            // smaller than diff, which the catch reports as an unknown address.
                            responseIndex = m_Sensoren.Sensoren.FindIndex(0, o => o.Adresse == Convert.ToByte(Convert.ToInt32(response[0]) - diff));
                        }
                        catch
                        {
                            Logger.writeToLogFile("(TcpReadCallback) adress in response unknown");
                            return false;
                        }
                        // A reply from an address not in the list returns false; frames behind it
                        // stay buffered.
                        if (responseIndex >= 0)
                        {
                            // Bytes 3 and 4 hold the register value big-endian: 0x11 and 0x94 give
                            // 0x1194, which is 4500.
                            m_SensorValues[responseIndex] = (UInt16)response[3];
                            m_SensorValues[responseIndex] <<= 8;
                            m_SensorValues[responseIndex] += (UInt16)response[4];
                            // A valid reply clears both counters of the sensor that answered,
                            // which need not be the one polled last.
                            m_Arr_Count_readErrors[responseIndex] = 0;
                            m_Arr_Count_writeErrors[responseIndex] = 0;

                            if (Cl_Global.LoggingEnabled ||
                                (Cl_Global.Diagnostics.log && Cl_Global.Diagnostics.what == eDiagWhat.sensors))
                                Logger.writeToLogFile("Received ( " + m_Sensoren.Sensoren[responseIndex].SensorTyp.ToString() + " ): " + m_SensorValues[responseIndex].ToString() + " Addr: " + m_Sensoren.Sensoren[responseIndex].Adresse);
                        }
                        else
                            return false;
                    }
                    else
                    {
                        Logger.writeToLogFile("CkeckResponse fehlgeschlagen!" + BitConverter.ToString(response));
                        return false;
                    }
                    // if response belonged to a "temporarily unborrowed" sensor, take it back!
                    if (sensorsTemporarilyUnavailable.Contains(m_Sensoren.Sensoren[responseIndex].SensorTyp))
                    {
                        m_Arr_Count_readErrors[responseIndex] = 0;
                        m_Arr_Count_writeErrors[responseIndex] = 0;
                        Logger.writeToLogFile("sensorsTemporarilyUnavailable.Remove(" + m_Sensoren.Sensoren[responseIndex].Name + ")");
                        sensorsTemporarilyUnavailable.Remove(m_Sensoren.Sensoren[responseIndex].SensorTyp);
                        // The alarm name comes from sensorAlarmTranslationTable; a Name not listed
                        // there throws, and the outer catch logs it and returns false.
                        Cl_Alarm alarm = Cl_Global.m_alarmmonitor.AlarmsRequired.Find(ot => ot.Name == sensorAlarmTranslationTable[m_Sensoren.Sensoren[responseIndex].Name]);
                        if (alarm != null)
                        {
                            m_Sensoren.Sensoren[responseIndex].WireAlarm(alarm);
                            Cl_Global.m_alarmmonitor.SetAlarmStatus(alarm, true);
                        }
                    }
                    cc++;
                }
                if (Cl_Global.LoggingEnabled)
                    Logger.writeToLogFile("*** ReadCallBack(" + m_iActSensorIndex + ") ***");

                // OK: update sensors in form items
                CL_Sensor_Modbus sensor = m_Sensoren.Sensoren.Find(o => o.SensorTyp == m_Sensoren.Sensoren[responseIndex].SensorTyp);
                if (sensor != null)
                {
                    if (Cl_Global.m_clAllSensoren.DictModbusSensoren.ContainsKey(sensor.Adresse))
                    {
                        // eFabrikat.Kübler raw counts cover a full turn in 65536 steps, so 16384
                        // gives 90.0; other brands send hundredths of a degree, so 4500 gives
                        // 45.0.
                        if (sensor.Brand == eFabrikat.Kübler)
                            Cl_Global.m_clAllSensoren.DictModbusSensoren[sensor.Adresse].Val = m_SensorValues[responseIndex] * 360.0 / 65536;
                        else
                            Cl_Global.m_clAllSensoren.DictModbusSensoren[sensor.Adresse].Val = m_SensorValues[responseIndex] / 100.0;
                        CL_Sensor_Modbus sens = Cl_Global.m_clAllSensoren.Sensoren_Modbus.GetSensorByAdress(sensor.Adresse);
                        
                        if (sens != null)
                        {
                           if (sens.Brand == eFabrikat.Kübler)
                                sens.Val = m_SensorValues[responseIndex] * 360.0 / 65536;
                            else
                                sens.Val = m_SensorValues[responseIndex] / 100.0;
                        }
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                Logger.writeToLogFile("Exception caught in TcpReadCallback: " + m_iActSensorIndex + e.Message);
                return false;
            }
            finally
            {
                if (ReadLockTaken)
                {
                    if (Cl_Global.LoggingEnabled)
                        Logger.writeToLogFile("Sensors:READ mutex internal Release ... (" + m_Sensoren.Sensoren[m_iActSensorIndex].Name + ")");
                    try
                    {
                        mutexInternalSync.ReleaseMutex();
                    }
                    catch
                    {
                    }
                    ReadLockTaken = false;

                }
                else
                    Logger.writeToLogFile("Sensors5: could not get lock");
                stopwatch.Stop();
                // Re-arming here paces the loop: the next request follows m_delay milliseconds
                // after this reply.
                if (tmr_SendMaxWait != null)
                    tmr_SendMaxWait.Change(m_delay, -1);
                gotResponse = true;
            }
        }

        /// <summary>
        /// CAN read callback. CAN sensors are not polled: Canbus parses each chunk into address and
        /// angle entries, each matching sensor's watchdog is restarted and its angle stored, and
        /// OnMessungComplete runs after every chunk. It shares ReadLockTaken, gotResponse and
        /// mutexInternalSync with the Modbus path, so a CAN chunk arriving while a Modbus reply is
        /// processed waits up to one second for the mutex.
        /// </summary>
        public bool TcpReadCallbackCanbus(byte[] data, int nrBytesRead)
        {
            if (Cl_Global.LoggingEnabled)
                Logger.writeToLogFile("\r\nTcpReceived:\r\n" + enc.GetString(data, 0, nrBytesRead));
            string actualResponse = enc.GetString(data);

            stopwatch.Start();

            // Already got response in this cycle, so release mutex. This is necessary because of send+receive protection with according events in all "connected" modbus instances
            if (ReadLockTaken && gotResponse)
            {
                if (Cl_Global.LoggingEnabled)
                    Logger.writeToLogFile("(TcpReadCallbackCanbus): ReadLockTaken && gotResponse: mutexInternalSync.ReleaseMutex() (" + m_Sensoren.Sensoren[m_iActSensorIndex].Name + ")");
                try
                {
                    mutexInternalSync.ReleaseMutex();
                }
                catch
                {
                }
                ReadLockTaken = false;
                return true;
            }

            try
            {
                {
                    if (Cl_Global.LoggingEnabled)
                        Logger.writeToLogFile("Sensors:READ  waiting for  internal mutex lock ... (" + m_Sensoren.Sensoren[m_iActSensorIndex].Name + ")");
                    ReadLockTaken = mutexInternalSync.WaitOne(1000);

                    if (!ReadLockTaken)
                    {
                        Logger.writeToLogFile("(TcpReadCallbackCanbus): avoid deadlock");
                        ReadLockTaken = true;
                        return true;
                    }
                    if (Cl_Global.LoggingEnabled)
                        Logger.writeToLogFile("Sensors:READ got mutex lock ...");
                }

                if (!m_bMessungRunning)
                {
                    Logger.writeToLogFile("Sensors: messung not running");
                    return false;
                }
                // sensor -> master response
                Byte[] response = new Byte[VEMCONLONGLEN];
                int responseIndex = 0;
                int cc = 0;
                int canAddress = -1;
                double val = 400.0;
                bool bTurntable = false;

                // The parser gets a copy of exactly nrBytesRead bytes, so bytes past the received
                // length are not parsed.
                byte[] data2 = new byte[nrBytesRead];
                Array.Copy(data, 0, data2, 0, nrBytesRead);
                ICanbus canbus = new Canbus();
                canbus.Init(data2, nrBytesRead);
                // The loop runs while Exhausted reports false, handling the address, angle and
                // turntable flag it returned each time.
                while (!canbus.Exhausted(out canAddress, out val, out bTurntable))
                {
                    // Angles are scaled to hundredths of a degree: 12.34 becomes 1234.
                    val *= 100.0;
                    // Address 0 and turntable entries are skipped and restart no watchdog; the
                    // single | evaluates both operands, which makes no difference for two
                    // booleans.
                    if (canAddress == 0 | bTurntable)
                        continue;
                    try
                    {
                        // ResetTimer swallows its own errors, such as an address without a
                        // watchdog.
                        ResetTimer(canAddress);
                    }
                    catch
                    {
                        Logger.writeToLogFile("*** Canbus Timer reset fehlgeschlagen für: " + canAddress);
                        return true;
                    }

                    try
                    {
                        if (Cl_Global.LoggingEnabled)
                            Logger.writeToLogFile("\r\nCANBUS address: " + canAddress + "\r\n"
                                                 + "       Angle: " + (val / 100.0));
                        try
                        {
                            // FindIndex gives -1 for an address that no polled sensor has, and the
                            // entry is then skipped.
                            responseIndex = m_Sensoren.Sensoren.FindIndex(o => o.Adresse == canAddress);
                        }
                        catch (Exception)
                        {
                            return true;
                        }
                    }
                    catch
                    {
                        Logger.writeToLogFile("(TcpReadCallback) adress in response unknown");
                        return false;
                    }
                    if (responseIndex >= 0)
                    {
                        // Negative angles wrap into one turn: -12.5 degrees is -1250 and becomes
                        // 34750, later shown as 347.50; the cast to UInt16 drops any fraction, so
                        // 1234.9 is stored as 1234.
                        if (val < 0) val += 36000;
                        m_SensorValues[responseIndex] = (UInt16)val;
                        m_Arr_Count_readErrors[responseIndex] = 0;
                        m_Arr_Count_writeErrors[responseIndex] = 0;

                        LogWrite.LogMsg(eSrc.Navi, "CANBUS Received ( " + m_Sensoren.Sensoren[responseIndex].SensorTyp.ToString() + " ): " + m_SensorValues[responseIndex].ToString() + " Addr: " + m_Sensoren.Sensoren[responseIndex].Adresse, eLevel.info, eDiagWhat.sensors);


                    }
                    else
                        continue;
                    // if response belonged to a "temporarily unborrowed" sensor, take it back!
                    if (sensorsTemporarilyUnavailable.Contains(m_Sensoren.Sensoren[responseIndex].SensorTyp))
                    {
                        m_Arr_Count_readErrors[responseIndex] = 0;
                        m_Arr_Count_writeErrors[responseIndex] = 0;
                        Logger.writeToLogFile("sensorsTemporarilyUnavailable.Remove: " + m_Sensoren.Sensoren[responseIndex].Name);
                        sensorsTemporarilyUnavailable.Remove(m_Sensoren.Sensoren[responseIndex].SensorTyp);
                        Cl_Alarm alarm = Cl_Global.m_alarmmonitor.AlarmsRequired.Find(ot => ot.Name == sensorAlarmTranslationTable[m_Sensoren.Sensoren[responseIndex].Name]);
                        if (alarm != null)
                        {
                            m_Sensoren.Sensoren[responseIndex].WireAlarm(alarm);
                            Cl_Global.m_alarmmonitor.SetAlarmStatus(alarm, true);
                        }

                        CL_Sensor_Modbus sensor = m_Sensoren.Sensoren.Find(o => o.SensorTyp == m_Sensoren.Sensoren[responseIndex].SensorTyp);
                        if (sensor != null)
                        {
                            if (Cl_Global.m_clAllSensoren.DictModbusSensoren.ContainsKey(sensor.Adresse))
                            {

                                Cl_Global.m_clAllSensoren.DictModbusSensoren[sensor.Adresse].Val = m_SensorValues[responseIndex] / 100.0;
                                CL_Sensor_Modbus sens = Cl_Global.m_clAllSensoren.Sensoren_Modbus.GetSensorByAdress(sensor.Adresse);

                                if (sens != null)
                                {
                                    sens.Val = m_SensorValues[responseIndex] / 100.0;
                                }
                            }
                        }
                    }
                    cc++;
                }
                return true;
            }
            catch (Exception e)
            {
                Logger.writeToLogFile("Exception caught in TcpReadCallbackCanbus: " + m_iActSensorIndex + e.Message);
                return false;
            }
            finally
            {
                // Listeners are notified after every CAN chunk, including failed ones, before the
                // mutex is released.
                OnMessungComplete();
                if (ReadLockTaken)
                {
                    if (Cl_Global.LoggingEnabled)
                        Logger.writeToLogFile("Sensors:READ mutex internal Release ... (" + m_Sensoren.Sensoren[m_iActSensorIndex].Name + ")");
                    try
                    {
                        mutexInternalSync.ReleaseMutex();
                    }
                    catch
                    {
                        LogWrite.LogMsg(eSrc.Navi, "Canbus: mutex.release failed", eLevel.info, eDiagWhat.sensors);
                    }
                    ReadLockTaken = false;
                }
                else
                    Logger.writeToLogFile("Sensors6: could not get lock");
                stopwatch.Stop();
                gotResponse = true;
            }
        }

        private void RestartConnection()
        {
            if (m_asyncTcpClient != null)
            {
                if (m_asyncTcpClient.ResultProcessDelegate != null)
                    m_asyncTcpClient.ResultProcessDelegate -= new obmeno.Util.ResultProcess_delegate(TcpReadCallback);
                m_asyncTcpClient.Close();
                m_asyncTcpClient = null;
            }

            if (m_asyncTcpClientCanbus != null)
            {
                if (m_asyncTcpClientCanbus.ResultProcessDelegate != null)
                {
                    Logger.writeToLogFile("TcpReadCallbackCanbus unregistered 2");
                    m_asyncTcpClientCanbus.ResultProcessDelegate -= new obmeno.Util.ResultProcess_delegate(TcpReadCallbackCanbus);
                }
                m_asyncTcpClientCanbus.Close();
                m_asyncTcpClientCanbus = null;
            }
            Logger.writeToLogFile("Modbus: Restarting Connection ...");
            DisableTimer();
            MessungStop();
            System.Threading.Thread.Sleep(1000);
            MessungStart();
        }

        /// <summary>
        /// Public entry to OnMessungComplete for callers outside this class.
        /// </summary>
        public void CallMessungComplete()
        {
            OnMessungComplete();
        }

        /// <summary>
        /// Converts every raw slot into the sensor's Val (NaN for temporarily unavailable sensors,
        /// eFabrikat.Kübler as counts of a full turn, others as hundredths) and raises
        /// MessungComplete with one address, value and alarm entry per polled sensor, in list
        /// order. It takes no lock, and the send timer, the CAN callback and public callers all
        /// reach it. Every call increments Anz_Zyklus.
        /// </summary>
        private void OnMessungComplete()
        {
            try
            {
                if (Cl_Global.LoggingEnabled)
                    Logger.writeToLogFile("OnMessungComplete: init ");
                Anz_Zyklus++;
                // Loops up to m_iAnzSensoren, so that count must not exceed the list length; an
                // index error is caught and logged and the event is then not raised.
                for (int iCount = 0; iCount < m_iAnzSensoren; iCount++)
                {
                    if (sensorsTemporarilyUnavailable.Contains(m_Sensoren.Sensoren[iCount].SensorTyp))
                        m_Sensoren.Sensoren[iCount].Val = double.NaN;
                    else if (m_Sensoren.Sensoren[iCount].Brand == eFabrikat.Kübler)
                        m_Sensoren.Sensoren[iCount].Val = m_SensorValues[iCount] * 360.0 / 65536;
                    else
                        m_Sensoren.Sensoren[iCount].Val = m_SensorValues[iCount] / 100.0;
                }
                if (this.MessungComplete != null)
                {
                    List<Cl_Adress_Value_Pair> SensorList = new List<Cl_Adress_Value_Pair>(m_iAnzSensoren);
                    for (int iCount = 0; iCount < m_iAnzSensoren; iCount++)
                    {
                        SensorList.Add(new Cl_Adress_Value_Pair(m_Sensoren.Sensoren[iCount].Adresse, m_Sensoren.Sensoren[iCount].Val, m_Sensoren.Sensoren[iCount].Alarm));
                    }
                    EventArgs_MessungComplete argMessungComplete = new EventArgs_MessungComplete(SensorList);
                    MessungComplete(this, argMessungComplete);
                }
            }
            catch (Exception ex)
            { Logger.writeToLogFile("OnMessungComplete: " + ex.Message); }
        }

        /// <summary>
        /// Level 1 stops both poll timers, pausing requests and timeouts; any other value re-arms
        /// the read timeout and the send timer. SetToleranceLevel(1) followed by
        /// SetToleranceLevel(0) resumes polling with the next request m_delay milliseconds later.
        /// </summary>
        public void SetToleranceLevel(int tol)
        {
            if (tol == 1)
            {
                DisableTimer();
            }
            else
            {
                EnableTimer();
                if (tmr_SendMaxWait != null)
                    this.tmr_SendMaxWait.Change(m_delay, -1);
            }
        }

        /// <summary>
        /// Dispatches buffering by bus type; BOTH counts as Modbus.
        /// </summary>
        private bool CheckValidResponse(byte[] data, int nrBytesRead, eBusType busType)
        {
            if (busType != eBusType.CANBUS)
            return CheckValidModbusResponse(data, nrBytesRead);
            else
                return CheckValidCanbusMessage(data, nrBytesRead);
        }

        /// <summary>
        /// Replaces the CAN buffer's contents with the new chunk, truncated to BUFSIZE bytes, and
        /// always reports success; earlier unconsumed bytes are discarded.
        /// </summary>
        private bool CheckValidCanbusMessage(byte[] data, int nrBytesRead)
        {
        
            int min_len = (int)Math.Min(nrBytesRead, BUFSIZE);
            System.Array.Copy(data, 0, m_blockBufferCanbus, 0, min_len);
            m_actualBuflenCanbus = min_len;
            return true;
        }

        /// <summary>
        /// Buffers incoming Modbus bytes and aligns m_blockBuffer so a frame starts at offset 0. A
        /// chunk that already forms one exact 7-byte reply (address, function code, byte count 2,
        /// two data bytes, two CRC bytes) replaces the buffer. Otherwise the chunk is appended and
        /// the buffer searched for the expected function code; once six bytes from that code onward
        /// are present, everything before its address byte is shifted out and true is returned.
        /// False means incomplete or overflowing data.
        /// </summary>
        private bool CheckValidModbusResponse(byte[] data, int nrBytesRead)
        {
            responseComplete = true;
            int index = 0;
            // The expected code follows the last request: 4 for input-register reads, 3 for
            // holding-register reads. When the slave address equals the code, IndexOf finds the
            // address first; a second equal byte right after it moves the index onto the real
            // code, so address 4 with code 4 gives index 1.
            if (positalSensor == false)
            {
                index = Array.IndexOf<byte>(data, 0x04);
                if (data[index + 1] == 0x04)
                    index++;
            }
            else
            {
                index = Array.IndexOf<byte>(data, 0x03);
                if (data[index + 1] == 0x03)
                    index++;
            }

            // Exact frame: 7 bytes, function code at index 1 and byte count 2 at index 2, for
            // example 05 04 02 11 94 followed by two CRC bytes.
            if ((nrBytesRead == 7) && (index == 1) && (data[index + 1] == 0x02))
            {
                System.Array.Copy(data, 0, m_blockBuffer, 0, nrBytesRead);
                m_actualBuflen = nrBytesRead;
                return true;
            }
            else
            {
                string s = "";
                if (nrBytesRead < 7)
                {
                    s = "xxx incomplete message: ";
                    responseComplete = false;
                }

                else
                    s = "xxx pretty long message: ";

                // Appends only if the result still leaves a spare byte: with 500 bytes held, a
                // 12-byte chunk fails because 500 is not below 512 - 12 - 1 = 499, and the buffer
                // is emptied.
                if (m_actualBuflen < BUFSIZE - nrBytesRead - 1)
                {
                    System.Array.Copy(data, 0, m_blockBuffer, m_actualBuflen, nrBytesRead);
                    m_actualBuflen += nrBytesRead;
                }
                else
                {
                    m_actualBuflen = 0;
                    Logger.writeToLogFile("xxx too many non valid data");
                    return false;
                }
                int iIndexModbus = 0;
                if (positalSensor == false)
                {

                    iIndexModbus = Array.IndexOf<byte>(m_blockBuffer, 0x04);
                    if (iIndexModbus == -1)
                    {
                        responseComplete = false;
                        return false;
                    }

                    if (m_blockBuffer[iIndexModbus + 1] == 0x04)
                        iIndexModbus++;
                }
                else
                {
                    iIndexModbus = Array.IndexOf<byte>(m_blockBuffer, 0x03);

                    if (iIndexModbus == -1)
                    {
                        responseComplete = false;
                        return false;
                    }

                    if (m_blockBuffer[iIndexModbus + 1] == 0x03)
                        iIndexModbus++;
                }

                // Fewer than six bytes from the function code onward means the frame is
                // incomplete; the bytes remain buffered for the next chunk.
                if (iIndexModbus + 6 > m_actualBuflen)
                {
                    responseComplete = false;
                    return false;
                }

                else
                {
                    // Moves the address byte in front of the function code to index 0: a code
                    // found at index 4 moves bytes from index 3 to the front and lowers the count
                    // by 3.
                    if (iIndexModbus > 0)
                    {
                        System.Array.Copy(m_blockBuffer, iIndexModbus - 1, m_blockBuffer, 0, m_actualBuflen - iIndexModbus + 1);
                        m_actualBuflen -= iIndexModbus - 1;
                    }
                    responseComplete = true;
                }
                return true;
            }
        }

        /// <summary>
        /// Takes the next complete message from the matching reassembly buffer into response; false
        /// means none is ready.
        /// </summary>
        private bool GetResponse(ref byte[] response, eBusType busType, eFabrikat brand)
        {
            if (busType != eBusType.CANBUS)
            return GetModbusResponse(ref response);

            else
            return GetCanbusMessage(ref response, brand);         
        }

        /// <summary>
        /// Pops the first 7 bytes and shifts the rest to the front; it relies on
        /// CheckValidModbusResponse having aligned the buffer. For example 14 buffered bytes yield
        /// two frames in successive calls and leave 0.
        /// </summary>
        private bool GetModbusResponse(ref byte[] response)
        {
            if (m_actualBuflen < 7)
            {
                return false;
            }

            for (int iIndex = 0; iIndex < 7; iIndex++)
                response[iIndex] = m_blockBuffer[iIndex];
            System.Array.Copy(m_blockBuffer, 7, m_blockBuffer, 0, m_actualBuflen - 7);
            m_actualBuflen -= 7;
            return true;
        }

        /// <summary>
        /// Cuts one CAN text message out of m_blockBufferCanbus under lockobj, choosing the framing
        /// by brand and by whether byte 0x74 occurs anywhere in the buffer. For eFabrikat.Vemcon
        /// without it, a message starts at byte 101, needs at least 26 buffered bytes and ends
        /// before byte 13; with 0x74 present it starts there, needs at least 10 bytes and ends at
        /// byte 13 or after exactly 10 bytes. The message is copied into response and removed from
        /// the buffer.
        /// </summary>
        private bool GetCanbusMessage(ref byte[] response, eFabrikat brand)
        {
            lock (lockobj)
            {
                bool bIsTwoE = false;
                try
                {
                    if (brand == eFabrikat.Vemcon && !(Array.IndexOf<byte>(m_blockBufferCanbus, 0x74) < 0))
                    {
                        bIsTwoE = true;

                    }
                }
                catch { }
                if (brand == eFabrikat.Vemcon && !bIsTwoE)
                {
                    String someMsg2 = enc.GetString(m_blockBufferCanbus, 0, m_actualBuflenCanbus);
                    Logger.writeToLogFile("canbus buffer: " + someMsg2);
                    int iFirstindex = Array.IndexOf<byte>(m_blockBufferCanbus, 101);
                    if (m_actualBuflenCanbus < 26)
                    {
                        return false;
                    }
                    if (iFirstindex >= 0)
                    {
                        try
                        {
                            // Drops everything before the start byte: a start at index 3 in 30
                            // buffered bytes leaves 27.
                            System.Array.Copy(m_blockBufferCanbus, iFirstindex, m_blockBufferCanbus, 0, m_actualBuflenCanbus - iFirstindex);
                        }
                        catch
                        {
                            Logger.writeToLogFile("Exception in ArrayCopy! actBuflen: " + m_actualBuflenCanbus + "; firstIndex: " + iFirstindex);
                            return false;
                        }
                        m_actualBuflenCanbus -= iFirstindex;
                    }
                    else
                        return false;

                    if (m_actualBuflenCanbus < 26)
                    {
                        return false;
                    }

                    // The message runs up to the byte 13 and the copy below removes that
                    // terminator too: with the terminator at 26 and 40 bytes buffered, 40 - 26 - 1
                    // = 13 bytes remain.
                    int lastIndex = Array.IndexOf<byte>(m_blockBufferCanbus, 13);
                    if (lastIndex > 0)
                    {
                        String someMsg = enc.GetString(m_blockBufferCanbus, 0, lastIndex);
                        Logger.writeToLogFile("CAN-Message: " + someMsg);
                        System.Array.Copy(m_blockBufferCanbus, 0, response, 0, someMsg.Length);
                        try
                        {
                            System.Array.Copy(m_blockBufferCanbus, lastIndex + 1, m_blockBufferCanbus, 0, m_actualBuflenCanbus - lastIndex - 1);
                        }
                        catch
                        {
                            if (lastIndex > m_actualBuflenCanbus)
                                Logger.writeToLogFile("Exception in ArrayCopy! actBuflen: " + m_actualBuflenCanbus + "; lastIndex: " + lastIndex);

                            return false;
                        }
                        m_actualBuflenCanbus = m_actualBuflenCanbus - lastIndex - 1;
                    }
                    else
                        return false;
                    return true;
                }
                if (brand == eFabrikat.TwoE && bIsTwoE)
                {
                    
                    int iFirstindex = Array.IndexOf<byte>(m_blockBufferCanbus, 116);
                    
                    // if Start sign not the first byte, then copy all the data before to nirvana
                    if (iFirstindex > 0)
                    {
                        System.Array.Copy(m_blockBufferCanbus, iFirstindex, m_blockBufferCanbus, 0, m_blockBufferCanbus.Length - iFirstindex);
                        m_actualBuflenCanbus -= iFirstindex;
                    }

                    if (m_actualBuflenCanbus < 21)
                    {
                        return false;
                    }
                    int iLastindex = Array.IndexOf<byte>(m_blockBufferCanbus, 13);

                    // some sensors send 21 bytes and no carrige return
                    if (m_actualBuflenCanbus == 21)
                        iLastindex = 21;

                    if (iLastindex > 0)
                    {
                        String someMsg = enc.GetString(m_blockBufferCanbus, 0, iLastindex);
                        System.Array.Copy(m_blockBufferCanbus, 0, response, 0, someMsg.Length);

                        System.Array.Copy(m_blockBufferCanbus, iLastindex, m_blockBufferCanbus, 0, m_blockBufferCanbus.Length - iLastindex);
                        m_actualBuflenCanbus -= iLastindex;
                    }
                    else
                        return false;
                    return true;
                }
                if (brand == eFabrikat.Vemcon && bIsTwoE)
                {
                    String someMsg2 = enc.GetString(m_blockBufferCanbus, 0, m_actualBuflenCanbus);
                    Logger.writeToLogFile("canbus buffer 2: " + someMsg2);
                    int iFirstindex = Array.IndexOf<byte>(m_blockBufferCanbus, 0x74);

                    if (iFirstindex > 0)
                    {
                        System.Array.Copy(m_blockBufferCanbus, iFirstindex, m_blockBufferCanbus, 0, m_blockBufferCanbus.Length - iFirstindex);
                        m_actualBuflenCanbus -= iFirstindex;
                    }

                    if (m_actualBuflenCanbus < 10)
                    {
                        return false;
                    }

                    int lastIndex = Array.IndexOf<byte>(m_blockBufferCanbus, 13);
                    // if CarriageReturn is not Found, assume that string ends on end of received data - provided that this is exactly the 
                    // size, data is usually 10 byte long but not ending with CR!
                    if (m_actualBuflenCanbus == 10)
                        lastIndex = 10;
                    if (lastIndex > 0)
                    {
                        String someMsg = enc.GetString(m_blockBufferCanbus, 0, lastIndex);
                        Logger.writeToLogFile("CAN-Message Schwenkausleger: " + someMsg);
                        System.Array.Copy(m_blockBufferCanbus, 0, response, 0, someMsg.Length);
                        System.Array.Copy(m_blockBufferCanbus, lastIndex + 1, m_blockBufferCanbus, 0, m_actualBuflenCanbus - lastIndex);
                        m_actualBuflenCanbus -= lastIndex;
                    }
                    else
                        return false;
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Function retrieves data out of given byte array, utilizing knowledge which start, end and address of sensor is using
        /// </summary>
        /// <param name="data"></param>
        /// <param name="format"></param>
        /// <param name="address"></param>
        /// <param name="angle"></param>
        /// <returns></returns>
        private bool GetCanbusDataRaupeAutomatisiert(byte[] data, eCanbusFormat format, out int address, out double angle)
        {
            ASCIIEncoding enc = new ASCIIEncoding();
            string canstr = format == eCanbusFormat.Short ? enc.GetString(data, 0, 21) : enc.GetString(data, 0, VEMCONLONGLEN);
            address = format == eCanbusFormat.Short ? Convert.ToInt32(data[3]) : Convert.ToInt32(data[8]);
            address = address < 58 ? address - 48 : address - 55;
            string strAngle = string.Empty;
            strAngle = format == eCanbusFormat.Short ? canstr.Substring(5, 8) : canstr.Substring(10, 4);
            angle = ByteStringToDouble(strAngle);
            Logger.writeToLogFile("Angle: " + angle.ToString());
            if (format == eCanbusFormat.Short)
                angle = angle * 100.0;
            return true;
        }

        private bool GetCanbusData(byte[] data, eCanbusFormat format, out int address, out double angle)
        {
            string strTemp = string.Empty;
            string strVal = string.Empty;
            uint uiVal = 0;

            // OBMENO
            if (format == eCanbusFormat.Obmeno)
            {
                if (data[CANBUS_MTSID.Length] == CANBUS_OBMENO_TrRotator_Id) // 1 Turntable Rotator
                {
                    address = 146;
                }
                else if (data[CANBUS_MTSID.Length] == CANBUS_OBMENO_TrSchwenk_Id)  // 2 Turntable single-axis sensor
                {
                    address = 148;
                }
                else
                {
                    address = 0;
                    angle = 0.0;
                    return false;
                }

                strVal = enc.GetString(data, 0, CANBUS_MTSID.Length + 6);
                // byte sequence from position 16,17,14,15
                // this means string format (14,15,16,17) -> bit/byte-Sequence (17,16,15,14) -> bit/byte-Sequence (16,17,14,15)
                strTemp += strVal.Substring(CANBUS_MTSID.Length + 4, 2);					// 17
                strTemp += strVal.Substring(CANBUS_MTSID.Length + 2, 2);					// 16
                uiVal = UInt32.Parse(strTemp, System.Globalization.NumberStyles.AllowHexSpecifier,
                    cultInfo);
                angle = uiVal;
                angle = angle / 100.0;
                address = address - 130;

                return true;
            }

            if (canbusFormat == eCanbusFormat.Schwenkausleger)
            {
                address = 135;
                strVal = enc.GetString(data, 0, CANBUS_ID_SCHWENKAUSLEGER.Length + 6);
                Logger.writeToLogFile("Canbus data: " + strVal);
                // byte sequence from position 16,17,14,15
                // this means string format (14,15,16,17) -> bit/byte-Sequence (17,16,15,14) -> bit/byte-Sequence (16,17,14,15)
                strTemp += strVal.Substring(CANBUS_ID_SCHWENKAUSLEGER.Length + 3, 2);					// 17
                strTemp += strVal.Substring(CANBUS_ID_SCHWENKAUSLEGER.Length + 1, 2);					// 16
                uiVal = UInt32.Parse(strTemp, System.Globalization.NumberStyles.AllowHexSpecifier, cultInfo);
                angle = uiVal;
                angle = angle / 65535.0 * 359.99;
                address = address - 130;

                return true;
            }

            angle = Double.NaN;
            string messageCanGetData = System.Text.Encoding.ASCII.GetString(data);
            char firstByte = messageCanGetData[7];
            char secondByte = messageCanGetData[8];
            string addressoffSensor = firstByte.ToString() + secondByte.ToString();
            int sensorAdressInt = Convert.ToInt32(ParseHexString(addressoffSensor));
            int sensorAdressEqualToCalibrationTable = sensorAdressInt - 130;
            address = sensorAdressEqualToCalibrationTable;

            try
            {
                strVal = format == eCanbusFormat.Short ? enc.GetString(data, 0, 21) : enc.GetString(data, 0, VEMCONLONGLEN);
            }
            catch
            {
                return false;
            }
            Logger.writeToLogFile("Canbus data: " + strVal);
            // byte sequence from position 16,17,14,15
            // this means string format (14,15,16,17) -> bit/byte-Sequence (17,16,15,14) -> bit/byte-Sequence (16,17,14,15)
            strTemp += strVal.Substring(12, 2);					// 17
            strTemp += strVal.Substring(10, 2);					// 16
            uiVal = UInt32.Parse(strTemp, System.Globalization.NumberStyles.AllowHexSpecifier, cultInfo);
            angle = uiVal;
            angle = angle / 100.0;

            return true;
        }

        private static long ParseHexString(string hexNumber)
        {
            hexNumber = hexNumber.Replace("x", String.Empty);
            long value = 0;
            long.TryParse(hexNumber, System.Globalization.NumberStyles.HexNumber, null, out value);
            return value;
        }

        private double ByteStringToDouble(string b)
        {
            int s = int.Parse(b, System.Globalization.NumberStyles.AllowHexSpecifier, cultInfo);
            Byte[] f = BitConverter.GetBytes(s);
            if (BitConverter.IsLittleEndian)
                Array.Reverse(f);
            double original = BitConverter.ToSingle(f, 0);
            return original;
        }

        /// <summary>
        /// Handler for Cl_Connections.TcpConnectionBroken: unsubscribes itself, stops measuring,
        /// sets every required alarm's status to false and after a one-second pause asks
        /// Cl_Connections to reconnect the sensors. MessungStart subscribes it again on the next
        /// successful start.
        /// </summary>
        private void ConnectionBroken()
        {
            // uninstall callback if ConnectionBroken has occured
            Cl_Connections.TcpConnectionBroken -= new TcpConnectionBroken_delegate(ConnectionBroken);
            MessungStop();
            foreach (Cl_Alarm alarm in Cl_Global.m_alarmmonitor.AlarmsRequired)
            {
                Cl_Global.m_alarmmonitor.SetAlarmStatus(alarm, false);
            }
            Logger.writeToLogFile("*** (ConnectionBroken) Messung stop and try reconnect ...");
            System.Threading.Thread.Sleep(1000);
            Cl_Connections.TryReconnectSensors();
        }

        /// <summary>
        /// Creates a new two-second Windows Forms timer writing the operational-mode text; each
        /// call replaces the static reference, and StopVemconSendTimer stops only the timer stored
        /// last.
        /// </summary>
        private void StartVemconSendTimer()
        {
            m_timerSendOperationalMode = new System.Windows.Forms.Timer();
            m_timerSendOperationalMode.Interval = 2000;
            m_timerSendOperationalMode.Tick += new System.EventHandler(m_t_Tick);
            m_timerSendOperationalMode.Start();
        }

        private void StopVemconSendTimer()
        {
            if (m_timerSendOperationalMode != null)
                m_timerSendOperationalMode.Stop();
        }
        /// <summary>
        /// Tick handler; a closed or null CAN client makes the write throw, which is logged while
        /// the timer keeps ticking.
        /// </summary>
        private void m_t_Tick(object sender, System.EventArgs e)
        {
            try
            {
                m_asyncTcpClientCanbus.WriteToCanbus(CANBUS_TO_OPERATIONAL_MODE);
            }
            catch (Exception ex)
            {
                Logger.writeToLogFile("Exception caught in CANBUS_TO_OPERATIONAL_MODE timer: " + ex.Message);
            }
        }

        /// <summary>
        /// Writes raw text to the CAN client for other components; failures, including a client not
        /// yet opened, are only logged.
        /// </summary>
        public void SendToCanbus(string data)
        {
            try
            {
                m_asyncTcpClientCanbus.WriteToCanbus(data);
            }
            catch (Exception ex)
            {
                Logger.writeToLogFile("Exception caught in SendToCanbus: " + ex.Message);
            }
        }

        /// <summary>
        /// Hex dump without separators: the bytes 0x0A and 0xFF give "0AFF".
        /// </summary>
        public static string ByteArrayToString(byte[] ba)
        {
            return BitConverter.ToString(ba).Replace("-", "");
        }

        /// <summary>
        /// Marks a silent sensor as temporarily unavailable and informs the user. The sensor is
        /// found by bus address in m_Sensoren and mapped by type through Cl_Global.Sensoren; its
        /// Val becomes NaN, its alarm is unwired and the required alarm switched off, and a dialog
        /// is queued on ParentForm's UI thread. A sensor already in the unavailable list only gets
        /// the list logged. It is called from SendNextMessage on the send timer and from
        /// CanbusWaitTimeElapsed on a watchdog thread.
        /// </summary>
        private void Fehlerbehandlung(int address)
        {
            CL_Sensor_Modbus sensor;
            Logger.writeToLogFile("no answer from" + address);

            try
            {
                // An address missing from m_Sensoren makes Find return null and the SensorTyp
                // access throw; the catch logs it and returns.
                sensor = Cl_Global.Sensoren.GetSensor(m_Sensoren.Sensoren.Find(o => o.Adresse == address).SensorTyp);
            }
            catch (Exception e)
            {
                Logger.writeToLogFile("sensor with address address not found  ;" + e.Message);
                return;
            }

            // The counters of the current poll index are cleared, so SendNextMessage's threshold
            // check starts from zero again for that slot.
            m_Arr_Count_readErrors[m_iActSensorIndex] = 0;
            m_Arr_Count_writeErrors[m_iActSensorIndex] = 0;
            if (sensor == null)
            {
                return;
            }
            else
            {
                if (sensorsTemporarilyUnavailable.Contains(sensor.SensorTyp))
                {
                    Logger.writeToLogFile("sensorsTemporarilyUnavailable: \r\n");
                    foreach (eSensor unavailable in sensorsTemporarilyUnavailable)
                    {
                        Logger.writeToLogFile("   " + unavailable.ToString() + "\r\n");
                    }
                }
                else
                {
                    sensorsTemporarilyUnavailable.Add(sensor.SensorTyp);
                    sensor.Val = double.NaN;
                    sensor.UnWireAlarm();
                    Cl_Alarm alarm = Cl_Global.m_alarmmonitor.AlarmsRequired.Find(ot => ot.Name == sensorAlarmTranslationTable[sensor.Name]);
                    if (alarm != null)
                    {
                        Logger.writeToLogFile("*** deactivating alarm: " + alarm.Name);
                        Cl_Global.m_alarmmonitor.SetAlarmStatus(alarm, false);
                    }

                    // ****************************************************************************
                    // BeginInvoke due to thread conflict when closing scale
                    // sometimes we got a call to close the scale application because of a 
                    // "sensors corrupted" alert. Nevertheless we still have a pooling thread which is still 
                    // sending data to the machine. Closing the application at this point lead to a thread conflict 
                    // and the application stopped and could not be resurrected again! However, it should be 
                    // mentioned that this error state could only be found with very few sensors connected to the machine
                    // ****************************************************************************
                    if (ParentForm == null)
                        ParentForm = Cl_Global.MainForm;
                    // BeginInvoke returns at once, so neither this method nor the timer thread
                    // calling it waits for the user's answer.
                    ParentForm.BeginInvoke((MethodInvoker)delegate
                                                              {
                                                                  using (ObmenoMessageBox dlg = new ObmenoMessageBox(MsgTitle.MsgTitle_Warning,
                                                                                OBMENOMessageBoxen.ButLayout.ButLayout_OkCancel,
                                                                                "\r\nKeine Antwort von Sensor: " + sensor.Name + string.Empty,
                                                                                new Point(0, 0), new Size(720, 560)))
                                                                  {
                                                                      if (ParentForm != null)
                                                                          dlg.Owner = this.ParentForm;
                                                                      dlg.ShowInTaskbar = false;
                                                                      Logger.writeToLogFile("no answer from sensor: " + sensor.Name);
                                                                      // Cancel reports the lost connection through
                                                                      // SensorsConnectionLostDelegate, OK calls
                                                                      // BucketChange(true), and any other result does
                                                                      // nothing further.
                                                                      switch (dlg.ShowDialog())
                                                                      {
                                                                          case DialogResult.Cancel:
                                                                              dlg.Dispose();
                                                                              if (this.m_SensorsConnectionLost_delegate != null)
                                                                                  this.m_SensorsConnectionLost_delegate();
                                                                              break;

                                                                          case DialogResult.OK:
                                                                              if (this.BucketChange != null)
                                                                              {
                                                                                  this.BucketChange(true);
                                                                              }
                                                                              break;
                                                                      }
                                                                  }
                                                              });
                    Logger.writeToLogFile("dialogOpen set to false");
                }
            }
        }

        #region Different timer solution for canbus sensor wait-time
        /// <summary>
        /// Creates a disabled System.Timers.Timer of 3000 ms for a CAN address; AutoReset false
        /// makes it fire once per Start.
        /// </summary>
        public void AddTimer(int address)
        {
            System.Timers.Timer timerCB;
            timerCB = new System.Timers.Timer(3000);
            timerCB.Elapsed += new System.Timers.ElapsedEventHandler(CanbusWaitTimeElapsed);
            timerCB.Interval = 3000;
            timerCB.AutoReset = false;
            timerCB.Enabled = false;
            canbusTimers.Add(address, timerCB);
        }

        /// <summary>
        /// Unhooks, stops and disposes the address's timer and leaves a null entry under the key;
        /// the indexer throws KeyNotFoundException for an unknown address, and the caller must
        /// remove the key afterwards, as removeSensorObservation does, before StartAll or StopAll
        /// run again.
        /// </summary>
        public void RemoveTimer(int address)
        {
            if (canbusTimers[address] != null)
            {
                canbusTimers[address].Elapsed -= new System.Timers.ElapsedEventHandler(CanbusWaitTimeElapsed);
                canbusTimers[address].Stop();
                canbusTimers[address].Close();
                canbusTimers[address].Dispose();
                canbusTimers[address] = null;
            }
        }

        /// <summary>
        /// The indexer throws KeyNotFoundException for an address without a watchdog, and a null
        /// entry left by RemoveTimer throws NullReferenceException.
        /// </summary>
        public void StopTimer(int address)
        {
            canbusTimers[address].Stop();
        }

        public void StartTimer(int address)
        {
            canbusTimers[address].Start();
        }

        /// <summary>
        /// Stop followed by Start restarts the full three-second interval, which is how each CAN
        /// message postpones the timeout; errors are swallowed.
        /// </summary>
        public void ResetTimer(int address)
        {
            try
            {
                canbusTimers[address].Stop();
                canbusTimers[address].Start();
            }
            catch
            {

            }
        }

        public void StartAll()
        {
            foreach (int key in canbusTimers.Keys)
            {
                StartTimer(key);
            }
        }

        public void StopAll()
        {
            foreach (int key in canbusTimers.Keys)
            {
                StopTimer(key);
            }
        }

        /// <summary>
        /// Watchdog expiry on a thread-pool thread: finds the address whose timer fired, stops
        /// every watchdog so none expires while Fehlerbehandlung runs, reports that address, then
        /// starts all of them again. An address silent for three seconds is reported, its watchdog
        /// restarts, and later expiries only log because the sensor is then in the unavailable
        /// list; the enumeration is left with break right after.
        /// </summary>
        private void CanbusWaitTimeElapsed(Object source, ElapsedEventArgs e)
        {
            foreach (KeyValuePair<int, System.Timers.Timer> kvp in canbusTimers)
            {
                if (kvp.Value == (source as System.Timers.Timer))
                {
                    // stop all other sensors not to influence wait-time while watchdog-trigger is finishing its job!
                    StopTimer(kvp.Key);
                    StopAll();

                    Fehlerbehandlung(kvp.Key);
                    Logger.writeToLogFile("resetting timer for addresss (kvp.key: )" + kvp.Key);
                    StartTimer(kvp.Key);
                    StartAll();
                    break;
                }
            }
        }
        #endregion

    }
}
