using System;
using System.Drawing;
using System.Net;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using zendeNia.Global;
using zendeNia.Alarm;
using talreLia;
using System.Text.RegularExpressions;
using System.Threading;
using OBMENOMessageBoxen;
using static zendeNia.Global.Cl_Global;

namespace zendeNia.Joystick
{
    /// <summary>
    /// Connection state lives in static fields, so every instance shares the client, receive
    /// buffer, mutex and MadCatz thread. The two timers and the parse regex belong to each
    /// instance.
    /// </summary>
    public class JS_Connection
    {
        /// <summary>
        /// Becomes true after the first received chunk has raised the entity's alarms. Close also
        /// sets it to true.
        /// </summary>
        public static bool AlarmsInitialized
        {
            get { return m_alarmsInitialized; }
            set { m_alarmsInitialized = value; }
        }
        /// <summary>
        /// Set to true only when the client reports a connection after the constructor's one-second
        /// wait. It is set to false when construction throws and in Close.
        /// </summary>
        public static bool Connected
        {
            get { return m_Connected; }
            set { m_Connected = value; }
        }

        /// <summary>
        /// Has the same value as marshaledPort, so the client connects to the port the native
        /// routine is told to serve.
        /// </summary>
        private static readonly ushort PORT = 2041;

        /// <summary>
        /// Loopback address, so the server is expected on this machine.
        /// </summary>
        static readonly string IP = "127.0.0.1";
        // Maximum interval to wait to receive a message
        // before an alarm is sent
        static readonly int MAX_GOTNOMESSAGE = 3000;
        // Indicates whether the joystick alarms are initialized with null
        static bool m_alarmsInitialized = false;

        // Variables for receiving
        private const uint BUFSIZE = 10240;
        /// <summary>
        /// Collects received bytes across callbacks until a whole '^'...'$' frame is present. It is
        /// allocated with BUFSIZE bytes in the constructor, and m_actualBuflen counts the bytes in
        /// use from index 0.
        /// </summary>
        static byte[] m_blockBuffer = null;
        static int m_actualBuflen = 0;

        // Dll import function and variables for connecting with shared memory 
        // from mad catz recorder
        [DllImport("2_Joysticks_Simu_003_dll_TCP.dll", EntryPoint = "Zwei_MadCatz_006")]
        private static extern void Zwei_MadCatz_006(int TimeoutInMs60000, ushort NetzwerkPortOderDienst, int JoystickLinksID, int JoystickRechtsID);
        /// <summary>
        /// Arguments for the native call in startMadCatz. The left and right ids are exposed
        /// through StickLeft and StickRight and can be overwritten from the user config before the
        /// thread starts.
        /// </summary>
        static int marshaledTimeout = 60000;
        static ushort marshaledPort = 2041;
        static int marshaledLeft = 2;
        static int marshaledRight = 3;

        // Client class variables
        private static obmeno.Util.AsyncTcpClient m_tcpClient;
        /// <summary>
        /// Created stopped. TcpReadCallback stops it while handling data and re-arms it for
        /// MAX_GOTNOMESSAGE ms afterwards, so it fires ResponseTimeElapsed only after 3000 ms
        /// without a message. It must also be non-null for CheckParse to run.
        /// </summary>
        private System.Threading.Timer tmr_ReadMaxWait;
        private static TimerCallback m_timerDelegate;
        /// <summary>
        /// Runs the native MadCatz routine; Close aborts it.
        /// </summary>
        private static Thread MadCatzThread;
        private static Thread JoyUsbPortsThread;

        // delay for sending a status message in ms
        private int m_delay = 20;
        /// <summary>
        /// Wraps SendMessage for tmr_SendMaxWait.
        /// </summary>
        private TimerCallback m_SendDelegate;
        private static bool m_Connected = false;

        // Encoding for receiving
        ASCIIEncoding enc = new ASCIIEncoding();

        // Mutex for receiving and sending at the same time
        private static Mutex mutexInternalSync;

        // Timer for sending messages
        private Timer tmr_SendMaxWait;

        // Variables for converting the received datagarms in variables for the joystick
        // string to double
        private static Dictionary<string, double> valStrDoubleDict = new Dictionary<string, double>()
        {
            {"AL",   0.0},
            {"ST",   0.0},
            {"LF",   0.0},
            {"TLT",  0.0},
            {"ROT",  0.0},
            {"VEL",  0.0},
            {"DIR",  0.0}
        };
        //sting to eView
        private static Dictionary<string, eView> valStrViewDict = new Dictionary<string, eView>()
        {
            {"3D",   eView.Start_3D},
            {"T",    eView.Top},
            {"TF",   eView.Top_Forward},
            {"L",    eView.Lengthwise},
            {"C",    eView.Crosswise},
            {"O",    eView.Unkown},
        };
        //string to eZoom
        private static Dictionary<string, eZoom> valStrZoomDict = new Dictionary<string, eZoom>()
        {
            {"1",    eZoom.ZoomIn},
            {"+1",   eZoom.ZoomIn},
            {"-1",   eZoom.ZoomOut},
            {"0",    eZoom.ZoomZero},
        };
        //conversion table
        private static Dictionary<string, eJoystickSignals> dictJoyvalTransl = new Dictionary<string, eJoystickSignals>()
        {
            { "AL",   eJoystickSignals.Ausleger},
            { "ST",   eJoystickSignals.Stiel},
            { "LF",   eJoystickSignals.Loeffel},
            { "TLT",  eJoystickSignals.Schwenkwinkel},
            { "ROT",  eJoystickSignals.Rotation},
            { "VEL",  eJoystickSignals.Velocity},
            { "DIR",  eJoystickSignals.Direction},
            { "Z",    eJoystickSignals.Zoom},
            { "VW",   eJoystickSignals.View},
        };


        // we need to expect double values with any thousands/decimal separators ( "," , "." )
        static CultureInfo cultInfo = System.Globalization.CultureInfo.InvariantCulture;

        /// <summary>
        /// Starts true. CheckParse accepts a non-zero zoom only while this is true and then clears
        /// it, so later zoom steps are ignored until ZoomProcessed is set back to true.
        /// </summary>
        private static bool m_ZoomProcessed = true;

        public static bool ZoomProcessed
        {
            get { return m_ZoomProcessed; }
            set { m_ZoomProcessed = value; }
        }

        /// <summary>
        /// Reads and writes marshaledLeft, the left stick id handed to the native routine when the
        /// MadCatz thread starts.
        /// </summary>
        public static int StickLeft
        {
            get { return marshaledLeft; }
            set { marshaledLeft = value; }
        }
        public static int StickRight
        {
            get { return marshaledRight; }
            set { marshaledRight = value; }
        }

        /// <summary>
        /// Matches KEY=value pairs: uppercase letters, '=', optional spaces, then a value running
        /// up to a comma, '$' or ';'. For example, "Z=+1,VW=TF,AL=1.5" gives ("Z","+1"),
        /// ("VW","TF") and ("AL","1.5").
        /// </summary>
        Regex r = new Regex(@"(?<x>[A-Z]+)=\s*(?<y>[^,$;]*)\s*(,|$)");

        bool m_connected = false;

        /// <summary>
        /// Order matters here. Stick ids come from config first, because the MadCatz thread is
        /// started with them. The 5 s sleep gives the native side time before the client connects.
        /// Every connection failure is caught and shown in a dialog.
        /// </summary>
        public JS_Connection()
        {
            // EntityConfig file
            if (All_Objekte_UserConfig.MiscEntries != null)
            {
                // A missing entry keeps the default id (2 left, 3 right). int.Parse runs outside
                // the try block, so a non-numeric entry makes the constructor throw before any
                // thread starts.
                if (All_Objekte_UserConfig.MiscEntries.GetValue(eMisc.JoystickLeft) != null)
                {
                    StickLeft = int.Parse(All_Objekte_UserConfig.MiscEntries.GetValue(eMisc.JoystickLeft), cultInfo);
                }
                if (All_Objekte_UserConfig.MiscEntries.GetValue(eMisc.JoystickRight) != null)
                    StickRight = int.Parse(All_Objekte_UserConfig.MiscEntries.GetValue(eMisc.JoystickRight), cultInfo);
            }

            // The native call runs on its own thread so the constructor can go on to connect while
            // it runs.
            MadCatzThread = new Thread(startMadCatz);
            MadCatzThread.Priority = ThreadPriority.Normal;
            MadCatzThread.Name = "MadCatz";
            MadCatzThread.Start();

            
            // Mutex for receiving and sending at the same time
            mutexInternalSync = new Mutex(false, "ReceiveSend");

            // wait some time for madcatz be initialized
            System.Threading.Thread.Sleep(5000);
            obmeno.Util.Logger.writeToLogFile("(JS_connnection) creating tcpClient");
            // Targets PORT on the loopback address, the same port passed to the native routine as
            // marshaledPort.
            m_tcpClient = new obmeno.Util.AsyncTcpClient(IPAddress.Parse(IP), PORT);
            // Allocated before Connect so the buffer exists before the first callback can write
            // into it.
            m_blockBuffer = new byte[BUFSIZE];
            try
            {
                m_timerDelegate = new TimerCallback(ResponseTimeElapsed);
                // Both due time and period are Infinite, so the timer stays disarmed until
                // TcpReadCallback arms it.
                tmr_ReadMaxWait = new System.Threading.Timer(m_timerDelegate, null, Timeout.Infinite, Timeout.Infinite);

                obmeno.Util.Logger.writeToLogFile("start JSconnection.connect() ..." + IP + ":" + PORT);
                // Connected is checked once, after a one-second wait, with no retry. If the link
                // is not up by then, no handler or send timer is set up and the instance stays
                // idle.
                m_tcpClient.Connect();
                obmeno.Util.Logger.writeToLogFile("(JS_connnection) waiting 1 second ...");
                Thread.Sleep(1000);

                if (m_tcpClient.Connected)
                {
                    // ------ Event handling
                    m_tcpClient.ResultProcessDelegate += new obmeno.Util.ResultProcess_delegate(this.TcpReadCallback);

                    // Only this path sets m_Connected to true.
                    m_Connected = true;

                    // ---- Send delegate to send the status message in a constant rate
                    m_SendDelegate = new TimerCallback(SendMessage);
                    // One-shot timer: first tick after 20 ms with no period. SendMessage re-arms
                    // it when it finishes, so sends never overlap and are spaced at least m_delay
                    // apart.
                    tmr_SendMaxWait = new System.Threading.Timer(m_SendDelegate, null, m_delay, Timeout.Infinite);

                }
                else
                {
                    obmeno.Util.Logger.writeToLogFile("JSconnection: not connected");
                }
            }
            catch (Exception e)
            {
                // Shows the exception text in a modal OK dialog. m_Connected is then set to false,
                // and any send timer that was already started keeps its state.
                using (var okCancelBox = new ObmenoMessageBox(MsgTitle.Message, ButLayout.Ok, "Kann Verbindung zu Joystick nicht öffnen!\r\nSystemmeldung:\r\n" + e.Message, new Point(0, 0), new Size(720, 560)))
                {
                    if (okCancelBox.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        okCancelBox.Dispose();
                    }
                };

                m_Connected = false;
            }
        }


        /// <summary>
        /// Calls the native routine with a 60000 ms timeout, the port and both stick ids. A missing
        /// DLL or entry point throws at call time and is only logged here, so it does not affect
        /// the constructor.
        /// </summary>
        private void startMadCatz()
        {
            try
            {
                Zwei_MadCatz_006(marshaledTimeout, marshaledPort, marshaledLeft, marshaledRight);
                obmeno.Util.Logger.writeToLogFile("(startMadCatz) ok");
            }
            catch (Exception e)
            {
                obmeno.Util.Logger.writeToLogFile("(startMadCatz) failed; reason:\r\n" + e.Message);
            }
        }

        private void startJoyUsbPortsSearch()
        {
        }

        /// <summary>
        /// Send Message to server. 
        /// Method is called at the beginn and will be repeated automatically 
        /// by the tmr_SendMaxWait after the maximal send interval.
        /// </summary>
        void SendMessage(object o)
        {
            // After Close sets the client to null, a pending tick returns here before the finally
            // block, so the timer is not re-armed and the send loop stops.
            if (m_tcpClient == null)
                return;

            bool lockAcquired = false;
            try
            {
                // Wait for signal from TcpReadCallback
                lockAcquired = mutexInternalSync.WaitOne();
                // One-byte periodic request; SendStop sends 83 instead.
                byte[] buf = new byte[1] { 84 };

                // generate message
                m_tcpClient.Write(buf);          // TCP message
            }
            catch (Exception e)
            {
                obmeno.Util.Logger.writeToLogFile("(SendMessage) failed; reason:\r\n" + e.Message);
            }
            finally
            {
                // Runs even when Write throws, so a failed send still schedules the next one
                // m_delay ms later. The timer is re-armed before the mutex is released.
                tmr_SendMaxWait.Change(m_delay, Timeout.Infinite);
                if (lockAcquired)
                    mutexInternalSync.ReleaseMutex();
            }
        }

        /// <summary>
        /// Uses the same mutex pattern as SendMessage, but has no catch, so a Write failure reaches
        /// the caller. It needs a live client and send timer, as after a successful connect and
        /// before Close. It also re-arms the send timer, so the periodic requests resume 20 ms
        /// later.
        /// </summary>
        public void SendStop()
        {

            bool lockAcquired = false;
            try
            {
                // Wait for signal from TcpReadCallback
                lockAcquired = mutexInternalSync.WaitOne();
                byte[] buf = new byte[1] { 83 };

                // generate message
                m_tcpClient.Write(buf);          // TCP message
            }
            finally
            {
                tmr_SendMaxWait.Change(m_delay, Timeout.Infinite);
                if (lockAcquired)
                    mutexInternalSync.ReleaseMutex();
            }
        }

        /// <summary>
        /// Returns the last parsed value for one of the seven numeric keys AL, ST, LF, TLT, ROT,
        /// VEL and DIR. Any other key, including Z and VW, yields 0.0, and so does every key before
        /// the first frame.
        /// </summary>
        public double GetVal(string alarm)
        {
            if (valStrDoubleDict.Keys.Contains(alarm))
            {
                return valStrDoubleDict[alarm];
            }
            else
            {
                return 0.0;
            }
        }

        /// <summary>
        /// Asynchronously waits until messages arrives.
        /// </summary>
        public bool TcpReadCallback(byte[] data, int nrBytesRead)
        {
            bool lockAcquired = false;
            try
            {
                try
                {
                    // Shares the named mutex with SendMessage and SendStop, so parsing and writing
                    // never overlap.
                    lockAcquired = mutexInternalSync.WaitOne();

                    if (tmr_ReadMaxWait != null)
                    {
                        // The watchdog is stopped while data is handled and re-armed only after a
                        // successful pass.
                        tmr_ReadMaxWait.Change(Timeout.Infinite, Timeout.Infinite);
                    }

                    // Runs once, on the first received data. A RaupeSimulator raises two alarms, a
                    // Bagger or RadbaggerSimulator five, and any other entity none. The flag is
                    // set to true in every case.
                    if (!m_alarmsInitialized)
                    {
                        // The Joystick is actuated only after the simulatorview is started therefore
                        // the alarms must be initializeted with a small delay, otherwise the positions cannot be determined.
                        // Problem: How to detect here that simulator has been initialized => 
                        // True, because all alarms are triggered the first time even with false inputs
                        if (Cl_Global.MachineUserConfig.ActualEntity == GalvoNix.GalvoNix_Data_Navi.eEntity.RaupeSimulator)
                        {
                            Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_Schild, true);
                            Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_Raupenmast, true);
                        }
                        else
                        {
                            if (Cl_Global.MachineUserConfig.ActualEntity == GalvoNix.GalvoNix_Data_Navi.eEntity.BaggerSimulator ||
                                Cl_Global.MachineUserConfig.ActualEntity == GalvoNix.GalvoNix_Data_Navi.eEntity.RadbaggerSimulator)
                            {
                                Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_Auslegersensor, true);
                                Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_Stielsensor, true);
                                Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_Löffelschwingsensor, true);
                                Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_RotatorSchwenksensor, true);
                                Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_Schwenklöffelsensor, true);
                            }
                        }

                        m_alarmsInitialized = true;
                    }

                    // The read timer is created before Connect, so this guard only skips parsing
                    // if timer creation failed.
                    if (tmr_ReadMaxWait != null)
                    {
                        CheckParse(data, nrBytesRead);
                    }
                }
                catch
                {
                    // Any exception from the alarm setup or the parse returns false. The finally
                    // block still releases the mutex, but the watchdog re-arm below is skipped, so
                    // the timer stays stopped.
                    obmeno.Util.Logger.writeToLogFile("TCP_ReadCallBack Joystick: CheckParse fehlgeschlagen !!! ");
                    return false;
                }
            }
            finally
            {
                // Releases the mutex only if WaitOne succeeded; releasing an unowned mutex would
                // throw.
                if (lockAcquired)
                mutexInternalSync.ReleaseMutex();
            }

            // Re-armed after the mutex is released, so the watchdog fires only after 3000 ms with
            // no further message.
            if (tmr_ReadMaxWait != null)
                tmr_ReadMaxWait.Change(MAX_GOTNOMESSAGE, Timeout.Infinite);

            return true;
        }

        /// <summary>
        /// Parses the received messages and writes them into the dictionary.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="nrBytesRead"></param>
        private void CheckParse(byte[] data, int nrBytesRead)
        {
            try
            {
                // Appends the new bytes after those already buffered. If the total would exceed
                // 10240 bytes, the copy throws and the outer catch calls Close.
                Array.Copy(data, 0, m_blockBuffer, m_actualBuflen, nrBytesRead);
                m_actualBuflen += nrBytesRead;

                // Index of the first ^
                int start = Array.IndexOf(m_blockBuffer, (byte)'^');
                // Each loop pass handles the first '^' in the buffer; the loop ends when no '^' is
                // left or a frame is still incomplete.
                while (start >= 0)
                {
                    if (start >= 0)
                    {
                        // Remove the bytes infront and including the ^
                        Array.Copy(m_blockBuffer, start + 1, m_blockBuffer, 0, m_actualBuflen - start);
                        m_actualBuflen -= start;

                        // Index of the first $
                        int stop = Array.IndexOf(m_blockBuffer, (byte)'$');
                        // A positive stop means a non-empty payload sits before the '$'.
                        if (stop > 0)
                        {
                            // Decodes the payload as ASCII; any byte above 127 becomes '?'.
                            string msg = enc.GetString(m_blockBuffer, 0, stop);
                            if (LoggingEnabled)
                            {
                                obmeno.Util.Logger.writeToLogFile("--- Received: " + msg);
                            }
                            MatchCollection m = r.Matches(msg);
                            if (m.Count == 0)
                            {
                                // A frame with no KEY=value pairs is trimmed from the buffer and
                                // skipped.
                                Array.Copy(m_blockBuffer, stop, m_blockBuffer, 0, m_blockBuffer.Length - stop);
                                m_actualBuflen -= stop;
                                start = Array.IndexOf(m_blockBuffer, (byte)'^');
                                continue;
                            }

                            try
                            {
                                // Keys missing from dictJoyvalTransl are ignored, and each known
                                // key updates only its own target.
                                foreach (Match sm in m)
                                {
                                    string target_key = sm.Result("${x}");
                                    if (dictJoyvalTransl.Keys.Contains(target_key))
                                    {
                                        string value = sm.Result("${y}");
                                        // Example: with ZoomProcessed true, "Z=+1" sets ZoomIn and
                                        // clears ZoomProcessed, so a following "Z=-1" is ignored,
                                        // and "Z=0" never changes the zoom. An unknown zoom string
                                        // throws in this condition; the frame-level catch then
                                        // skips the remaining pairs and the sensor update for that
                                        // frame.
                                        if (dictJoyvalTransl[target_key] == eJoystickSignals.Zoom && ZoomProcessed && valStrZoomDict[value] != eZoom.ZoomZero)
                                        {
                                            try
                                            {
                                                JoystickZoom = valStrZoomDict[value];
                                                ZoomProcessed = false;
                                            }
                                            catch (Exception e)
                                            {
                                                obmeno.Util.Logger.writeToLogFile("--- Exception in Zoom value parse: " + e.Message);
                                            }
                                        }
                                        else if (dictJoyvalTransl[target_key] == eJoystickSignals.View)
                                        {
                                            try
                                            {
                                                // For example, "VW=TF" gives Top_Forward. An unknown
                                                // view string is logged and JoystickView keeps its
                                                // value.
                                                JoystickView = valStrViewDict[value];
                                            }
                                            catch (Exception e)
                                            {
                                                obmeno.Util.Logger.writeToLogFile("--- Exception in View value parse: " + e.Message);
                                            }
                                        }
                                        else if (valStrDoubleDict.Keys.Contains(target_key))
                                        {
                                            try
                                            {
                                                // NumberStyles.Any with the invariant culture
                                                // accepts thousands separators and signs, so
                                                // "1,234.5" gives 1234.5. A value that does not
                                                // parse is dropped silently, and both dictionaries
                                                // keep their previous value.
                                                valStrDoubleDict[target_key] = double.Parse(value, NumberStyles.Any, cultInfo);
                                                JoystickValDict[dictJoyvalTransl[target_key]] = valStrDoubleDict[target_key];
                                            }
                                            catch { }
                                        }
                                    }
                                }
                                if (LoggingEnabled)
                                {
                                    obmeno.Util.Logger.writeToLogFile(
                                        "--- Received (own strcuture):" + "\r\n" +
                                        "    Zoom: " + JoystickZoom.ToString() + "\r\n" +
                                        "    View: " + JoystickView.ToString() + "\r\n" +
                                        "    Ausleger: " + String.Format(cultInfo.NumberFormat, "{0:F3}", JoystickValDict[eJoystickSignals.Ausleger]) + "\r\n" +
                                        "    ZoomProcessed: " + ZoomProcessed.ToString()
                                        );
                                }

                                // C# % keeps the sign of the dividend: 370 becomes 10, -370
                                // becomes -10, and -10 stays -10.
                                JoystickValDict[eJoystickSignals.Loeffel] = (JoystickValDict[eJoystickSignals.Loeffel] % 360);

                                // Sensors are updated only when the alarm monitor exists. Each
                                // assignment to Val also marks that sensor's wired alarm as
                                // active.
                                if (Cl_Global.m_alarmmonitor != null)
                                {
                                    // Using the knowledge that the UCs won't change (only the properties JsSensor.Val) skip passing by the virtual wrappers and get fun!
                                    Cl_Global.JsAuslegersensor.Val = JoystickValDict[(zendeNia.Global.eJoystickSignals.Ausleger)];
                                    Cl_Global.JsHeadingsensor.Val = JoystickValDict[(zendeNia.Global.eJoystickSignals.Direction)];
                                    Cl_Global.JsLoeffelsensor.Val = JoystickValDict[(zendeNia.Global.eJoystickSignals.Loeffel)];
                                    Cl_Global.JsStielsensor.Val = JoystickValDict[(zendeNia.Global.eJoystickSignals.Stiel)];
                                    // Both swivel alarms feed the same JsSchwenksensor with the
                                    // tilt value, so if either one has a target the sensor gets
                                    // TLT.
                                    if (Cl_Global.m_alarmmonitor.Alarm_Schwenklöffelsensor.Target != null) 
                                        Cl_Global.JsSchwenksensor.Val = JoystickValDict[(zendeNia.Global.eJoystickSignals.Schwenkwinkel)];
                                    if (Cl_Global.m_alarmmonitor.Alarm_RotatorSchwenksensor.Target != null)
                                        Cl_Global.JsSchwenksensor.Val = JoystickValDict[(zendeNia.Global.eJoystickSignals.Schwenkwinkel)];
                                    if (Cl_Global.m_alarmmonitor.Alarm_Rotatorsensor.Target != null)
                                        Cl_Global.JsRotationsensor.Val = JoystickValDict[(zendeNia.Global.eJoystickSignals.Rotation)];
                                }

                                bool lockAcquired = false;
                                try
                                {
                                    // The flag is cleared under the global joystick mutex, so the
                                    // consumer that processes joystick values sees that a fresh
                                    // frame has arrived.
                                    lockAcquired = Cl_Global.MutexJoystickSync.WaitOne();
                                    //joystick value is processed by LateUpdate()
                                    Cl_Global.JoystickValueProcessed = false;
                                }
                                catch
                                {
                                    obmeno.Util.Logger.writeToLogFile("JS*/CheckParse: Mutex fehlgeschlagen !!! ");
                                }
                                finally
                                {
                                    if (lockAcquired)
                                    {
                                        Cl_Global.MutexJoystickSync.ReleaseMutex();
                                    }
                                }
                            }
                            catch (Exception) { }

                            // Remove the part till before the $ and the $ itself
                            Array.Copy(m_blockBuffer, stop, m_blockBuffer, 0, m_blockBuffer.Length - stop);
                            m_actualBuflen -= stop;

                            // Looks for the next frame already in the buffer, so several frames in
                            // one chunk are all handled in one call.
                            start = Array.IndexOf(m_blockBuffer, (byte)'^');
                        }
                        else if (stop == 0)
                        {
                            // Empty frame: look for the next one.
                            start = Array.IndexOf(m_blockBuffer, (byte)'^');
                        }
                        else
                        {
                            // Frame not complete yet: put the '^' back and wait for more data.
                            Array.Copy(m_blockBuffer, 0, m_blockBuffer, 1, m_actualBuflen - 1);
                            // Restores the '^' removed by the earlier shift, so the next callback
                            // finds the start of this frame again.
                            m_blockBuffer[0] = (byte)'^';
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any failure in buffering or framing tears down the whole connection through
                // Close.
                Close();
            }

        }

        private void ResponseTimeElapsed(object o)
        {
        }

        /// <summary>
        /// Order of steps: unsubscribe so no further callbacks arrive, abort the native thread,
        /// then close and null the client, which also stops SendMessage from re-arming. Last come
        /// the entity's alarms and the init flag.
        /// </summary>
        public void Close()
        {
            // Removing a newly created delegate works because delegates compare equal by target
            // and method.
            m_tcpClient.ResultProcessDelegate -= new obmeno.Util.ResultProcess_delegate(this.TcpReadCallback);
            // if me started the external exe we stop it now
            try
            {
                // Any exception from Abort is swallowed.
                MadCatzThread.Abort();
            }
            catch { }
           
            
            m_tcpClient.Close();
            m_tcpClient = null;

            m_Connected = false;

            // Mirrors the alarm raise in TcpReadCallback, setting the same alarms back to false
            // for the same entities.
            if (Cl_Global.MachineUserConfig.ActualEntity == GalvoNix.GalvoNix_Data_Navi.eEntity.RaupeSimulator)
            {
                Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_Schild, false);
                Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_Raupenmast, false);
            }
            else
            {
                if (Cl_Global.MachineUserConfig.ActualEntity == GalvoNix.GalvoNix_Data_Navi.eEntity.BaggerSimulator ||
                    Cl_Global.MachineUserConfig.ActualEntity == GalvoNix.GalvoNix_Data_Navi.eEntity.RadbaggerSimulator)
                {
                    Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_Auslegersensor, false);
                    Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_Stielsensor, false);
                    Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_Löffelschwingsensor, false);
                    Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_RotatorSchwenksensor, false);
                    Cl_Global.m_alarmmonitor.SetAlarmStatus(Cl_Global.m_alarmmonitor.Alarm_Schwenklöffelsensor, false);
                }
            }

            // Set to true so a late callback does not raise the alarms again.
            m_alarmsInitialized = true;
        }
    }
}
