/*
 * Manages the two device links of the machine: a sensor link, run through a Cl_Modbus_Messung
 * measurement object, and a GNSS receiver link, run through Cl_GNSS_Com. Connect checks the
 * address, optionally confirms reachability through a ping dialog, starts the link and records the
 * result in m_SensorConnection or m_GnssConnection. Disconnect stops the link, clears the local
 * and configuration Connected flags and disables the alarms. TryReconnectGnss and
 * TryReconnectSensors run under lockobj: they ping, disconnect, wait for the device to answer, and
 * then hand over to TryReconnect. Shared static state includes the in-connecting flags, pingOkay,
 * connectedDict and ConnectionSleepRequested, which steers whether a reconnect gives up.
 */
using System;
using System.Net;

using System.Net.NetworkInformation;
using System.Text;
using System.Text.RegularExpressions;

using System.Windows.Forms;

using System.Threading;


using System.Collections.Generic;

using obmeno.Util;
using zendeNia.Global;
using zendeNia.GNSS;
using zendeNia.Sensor;

namespace zendeNia
{
    using GalvoNix;
    using OBMENOMessageBoxen;

    /// <summary>
    /// Holds static state only, so every caller in the process shares the same two connections,
    /// flags and callbacks.
    /// </summary>
    public static class Cl_Connections
    {
        /// <summary>
        /// Public selector for Connect, Disconnect and TryReconnect. Connect only has branches for
        /// Gnss and Sensors; any other value falls through to its final return true. TryReconnect
        /// maps SensorsModbus onto the Sensors path.
        /// </summary>
        public enum ConnectionTarget
        {
            Sensors,
            Gnss,
            SensorsModbus,
            SensorsCanbus,
            None
        }

        /// <summary>
        /// Passed through to Cl_Global.DisableAlarms. In the not-connected sensor case of
        /// Disconnect, the required alarms are removed only for normal, so connectionInterrupted
        /// keeps them registered.
        /// </summary>
        public enum eDisconnectReason
        {
            normal,
            connectionInterrupted,
            none
        }

        /// <summary>
        /// Private keys for connectedDict. They mirror ConnectionTarget, but Gnss is spelled GNSS
        /// here.
        /// </summary>
        enum eWhat
        {
            GNSS,
            Sensors,
            SensorsModbus,
            SensorsCanbus,
            None
        }

        /// <summary>
        /// Holds the last known connected state per link. Disconnect, DisconnectRoverForCrawler and
        /// TryReconnect write it. It has no None entry, so only the four listed keys can be
        /// indexed.
        /// </summary>
        private static Dictionary<eWhat, bool> connectedDict = new Dictionary<eWhat, bool>
                        { 
            {eWhat.GNSS, false},
            {eWhat.Sensors, false},
            {eWhat.SensorsModbus, false},
            {eWhat.SensorsCanbus, false}
                        };

        /// <summary>
        /// Lets only one TryReconnectGnss or TryReconnectSensors ping-and-disconnect phase run at a
        /// time. The TryReconnect call that follows each phase runs outside the lock.
        /// </summary>
        private static Object lockobj = new Object();

        #region Public Members

        #region Connected-State

        /// <summary>
        /// Local record of the sensor link, holding its Connected flag and the ConnectionData last
        /// used by Connect. The public SensorConnection property can replace it.
        /// </summary>
        private static Cl_Connection m_SensorConnection = new Cl_Connection();
        /// <summary>
        /// Local record of the GNSS link. Connect and the crawler variants set its Connected flag,
        /// and Disconnect checks that flag before stopping Cl_GNSS_Com.
        /// </summary>
        private static Cl_Connection m_GnssConnection = new Cl_Connection();

        #endregion

        #region Public methods

        /// <summary>
        /// True while Connect or ConnectRoverForCrawler is starting the GNSS link. Disconnect and
        /// DisconnectRoverForCrawler refuse to stop GNSS while it is set, and return true instead.
        /// </summary>
        static bool inConnectingGnss = false;
        /// <summary>
        /// True while Connect is building the sensor measurement. Disconnect refuses to stop the
        /// sensors while it is set, and returns true instead.
        /// </summary>
        static bool inConnectingSensors = false;

        /// <summary>
        /// Callback that TryReconnectGnss raises after disconnecting, unless a sleep request ended
        /// the reconnect first. TryReconnectSensors never raises it.
        /// </summary>
        private static TcpConnectionBroken_delegate tcpConnectionBrokenDelegate = null;
        /// <summary>
        /// Connect and ConnectRoverForCrawler clear this flag at their start. PingTimeout sets it
        /// when its warning box returns anything other than Cancel. TryReconnectGnss and
        /// TryReconnectSensors set it just before calling TryReconnect, and they return early when
        /// they find it set.
        /// </summary>
        public static bool ConnectionSleepRequested
        {
            get { return connectionSleepRequested; }
            set { Cl_Connections.connectionSleepRequested = value; }
        }

        public static TcpConnectionBroken_delegate TcpConnectionBroken
        {
            get { return Cl_Connections.tcpConnectionBrokenDelegate; }
            set
            {
                Cl_Connections.tcpConnectionBrokenDelegate = value;
            }
        }

        /// <summary>
        /// Invoked when a reconnect is abandoned: when the sleep flag is already set after the
        /// disconnect, or when PingTimeout reports Cancel during the wait loop.
        /// </summary>
        private static ConnectionLostCancel_delegate m_ConnectionLostCancel_delegate = null;

        public static ConnectionLostCancel_delegate ConnectionLostCancelDelegate
        {
            get { return Cl_Connections.m_ConnectionLostCancel_delegate; }
            set { Cl_Connections.m_ConnectionLostCancel_delegate = value; }
        }

        private static bool connectionSleepRequested = false;

        /// <summary>
        /// Returns whether the requested link is up. pingAlreadyOkay is read to skip the ping
        /// dialog and written back, so callers that pass the shared pingOkay avoid repeated
        /// dialogs. mbus and cbus only affect the sensor path, where they choose which port is
        /// validated and are stored in ConnectionData.
        /// </summary>
        public static bool Connect(ConnectionTarget target, Cl_Connection.ConnectionMode mode, string ip, int port, int portCanbus,
            string comport, int baud, ref bool pingAlreadyOkay, bool mbus, bool cbus)
        {
            // Clears any pending sleep request, so a reconnect started after a cancel can run
            // again.
            ConnectionSleepRequested = false;

            Logger.writeToLogFile("--- Connect: " + target.ToString());

            // The main port is validated for GNSS, or for sensors with Modbus, and only in TCP
            // mode. Serial modes skip the check.
            if ((target == ConnectionTarget.Gnss || (target == ConnectionTarget.Sensors && mbus)) && mode == Cl_Connection.ConnectionMode.ConnTcp && !IpPortSyntaxOk(ip, port))
            {
                string s = "\r\nFalsches Format für IP-Adresse " + ip + " !\r\n";
                if (port < 1024) s = "\r\nPort " + port.ToString() + " nicht verfügbar!\r\n";
                using (var mb = new ObmenoMessageBox(MsgTitle.WARNING_MSGTITLE, ButLayout.ONLYOKAYBUT, s, new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560)))
                {
                    // The method returns false only when the box reports OK. Any other result
                    // continues with the connection attempt despite the invalid address.
                    if (mb.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        mb.Dispose();
                        return false;
                    }
                }
            }

            // The CAN bus port gets its own check against the same IP address, using the same
            // rules as the main port.
            if (target == ConnectionTarget.Sensors && cbus && mode == Cl_Connection.ConnectionMode.ConnTcp && !IpPortSyntaxOk(ip, portCanbus))
            {
                string s = "\r\nFalsches Format für IP-Adresse " + ip + " !\r\n";
                if (portCanbus < 1024) s = "\r\nPort " + portCanbus.ToString() + " nicht verfügbar!\r\n";
                using (var mb = new ObmenoMessageBox(MsgTitle.WARNING_MSGTITLE, ButLayout.ONLYOKAYBUT, s, new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560)))
                {
                    if (mb.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        mb.Dispose();
                        return false;
                    }
                }
            }

            // For this entity the ping dialog is always skipped, by treating the device as already
            // reachable.
            if (Cl_Global.MachineUserConfig.ActualEntity == GalvoNix_Data_Navi.eEntity.RaupeAutomatisiert)
                pingAlreadyOkay = true;

            // FRM_PingConnection pings ip and port and is shown modally. Any result other than OK
            // aborts the connect and resets the caller's flag so that the next attempt pings
            // again.
            if (mode == Cl_Connection.ConnectionMode.ConnTcp && !pingAlreadyOkay)
            {
                using (FRM_PingConnection frmping = new FRM_PingConnection(ip, (UInt16)port))
                {
                    frmping.PingStart();
                    if (frmping.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    {
                        pingAlreadyOkay = false;
                        return false;
                    }
                }
            }
            // Also set for serial modes and after a successful ping, so later Connect calls that
            // reuse the caller's flag go straight to the link start.
            pingAlreadyOkay = true;

            // The simulated receiver path is taken only when GNSS is not yet connected. It does
            // not store ConnectionData and ignores mode when starting Cl_GNSS_Com.
            if (target == ConnectionTarget.Gnss && !m_GnssConnection.Connected && Cl_Global.FakeGnss)
            {
                inConnectingGnss = true;
                // The link counts as connected only if FakeGnss reports its resource usable. Only
                // then is Cl_GNSS_Com started in file mode.
                m_GnssConnection.Connected = FakeGnss.FakeResourceOk();
                if (m_GnssConnection.Connected)
                {
                    Cl_GNSS_Com.Start(GnssMode.GnssNmea, Cl_Connection.ConnectionMode.ConnFile);
                }
                Logger.writeToLogFile("--- Connect 1: Gnss Connected = " + m_GnssConnection.Connected.ToString());
                inConnectingGnss = false;
                return m_GnssConnection.Connected;
            }

            else 
                if (target == ConnectionTarget.Gnss && !m_GnssConnection.Connected && ((mode == Cl_Connection.ConnectionMode.ConnNmea) || (mode == Cl_Connection.ConnectionMode.ConnTcp)) && !Cl_Global.FakeGnss)
            {
                // The real receiver path handles only NMEA-serial and TCP modes. GNSS with any
                // other mode, or GNSS that is already connected, reaches the final return true.
                inConnectingGnss = true;

                // The GNSS ConnectionData does not carry ipPortCanbus, modbus or canbus. Those
                // fields keep their defaults in the new object.
                m_GnssConnection.ConnectionData = new Cl_Connection.Connection_Data()
                {
                    connMode = mode,
                    comPort = comport,
                    ipAddress = ip,
                    ipPort = port,
                    baudrate = baud
                };

                System.Drawing.Point p = new System.Drawing.Point(720, 489);

                // A splash screen that fails to start is only logged and does not stop the
                // connect.
                if (!SplashScreenClientLib.SplashScreenClient.Start(p)) Logger.writeToLogFile("*** SplashScreenService not available! ***");

                try
                {
                    // The return value of Cl_GNSS_Com.Start becomes the connected state directly.
                    // An exception leaves Connected at its previous value, which is false on this
                    // path.
                    m_GnssConnection.Connected = Cl_GNSS_Com.Start(GnssMode.GnssNmea, mode);
                }
                catch (Exception e)
                {
                    // The user sees the exception message, with the inner exception's message
                    // appended on a new line when there is one.
                    string s = e.Message;
                    Logger.writeToLogFile("Exception caught in Connect(...): " + e.Message);
                    if (e.InnerException != null)
                    {
                        Logger.writeToLogFile("InnerException in Connect(...): " + e.InnerException.Message);
                        s = s + "\r\n" + e.InnerException.Message;
                    }

                    // As with the address check, false is returned only when the box reports OK.
                    // Otherwise execution continues to the log line and returns the unchanged
                    // Connected flag.
                    using (var mb = new ObmenoMessageBox(MsgTitle.WARNING_MSGTITLE, ButLayout.ONLYOKAYBUT, "Exception in Connect aufgetreten!\r\n\r\nFehler: " + s, new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560)))
                    {
                        if (mb.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            mb.Dispose();
                            return false;
                        }
                    }

                }

                Logger.writeToLogFile("--- Connect 2: Gnss Connected = " + m_GnssConnection.Connected.ToString());
                // Cleared before returning so that Disconnect may stop GNSS again.
                inConnectingGnss = false;
                return m_GnssConnection.Connected;

            }

            else if (target == ConnectionTarget.Sensors && !m_SensorConnection.Connected && !(mode == Cl_Connection.ConnectionMode.None))
            {
                // The flag is set before the old measurement is torn down, so a concurrent
                // Disconnect of the sensors is refused during the whole rebuild.
                inConnectingSensors = true;

                // The sensor list is readdressed and then published as the global sensor set,
                // before any measurement object is created for it.
                Cl_Global.MachineUserConfig.Machine.Sensors.Sensoren.AdjustToNewAddressing();
                Cl_Global.m_clAllSensoren = Cl_Global.MachineUserConfig.Machine.Sensors.Sensoren;

                try
                {
                    // Everything from here to MessungStart runs inside the try. Any exception
                    // marks the sensors disconnected and disables their alarms in the catch.
                    m_SensorConnection.ConnectionData = new Cl_Connection.Connection_Data()
                    {
                        connMode = mode,
                        comPort = comport,
                        ipAddress = ip,
                        ipPort = port,
                        ipPortCanbus = portCanbus,
                        modbus = mbus,
                        canbus = cbus,
                        baudrate = baud
                    };

                    Logger.writeToLogFile("Messsystem.MessungStart()");

                    // A measurement object left from an earlier session is stopped and unwired
                    // before it is replaced. This keeps the sensor set from receiving completion
                    // events from two objects.
                    if (Cl_Global.m_clMesssystem != null)
                    {
                        Cl_Global.m_clMesssystem.MessungStop();
                        Cl_Global.Sensoren.UnwireMessungComplete(Cl_Global.m_clMesssystem);
                        Cl_Global.m_clMesssystem = null;
                    }

                    // The monitor entry and the required alarms for sensors are removed before
                    // reinitialising. On success the monitor entry is added again below.
                    ConnectionMonitor.DeleteLast(ConnectionTarget.Sensors);
                    if (Cl_Global.m_alarmmonitor != null) Cl_Global.m_alarmmonitor.RemoveAlarmsRequired(ConnectionTarget.Sensors);
                    Cl_Global.MachineUserConfig.Machine.Sensors.Sensoren.InitSensoren();

                    // The new measurement receives the ConnectionData just stored, so it uses the
                    // same ports and bus flags that Connect was given.
                    Cl_Global.m_clMesssystem = new Cl_Modbus_Messung(m_SensorConnection.ConnectionData);
                    // This check reads the machine attribute type, whereas the ping shortcut above
                    // reads the configured entity.
                    if (Cl_Global.MachineUserConfig.Machine.Attributes.Typ == MaschinenTyp.RaupeAutomatisiert)
                        Cl_Global.m_clMesssystem.RaupeAutomatisiert = true;
                    
                    // MessungStart decides the result. The value is mirrored into the machine
                    // configuration's sensor flag, which Disconnect compares with the local flag.
                    m_SensorConnection.Connected = Cl_Global.m_clMesssystem.MessungStart();

                    Cl_Global.MachineUserConfig.Machine.Connections.SensorConnection.Connected = m_SensorConnection.Connected;
                    // Alarms are enabled and completion events are wired only after a successful
                    // start. A failed start disables the alarms and drops their requirement, so no
                    // missing-data alarms stay pending.
                    if (m_SensorConnection.Connected)
                    {
                        Logger.writeToLogFile("--- Connect: EnableAlarms and wire ");
                        Cl_Global.EnableAlarms(ConnectionTarget.Sensors);
                        Cl_Global.Sensoren.WireMessungComplete(Cl_Global.m_clMesssystem);
                    }
                    else
                    {
                        Logger.writeToLogFile("--- Connect: disableAlarms Sensors");
                        Cl_Global.DisableAlarms(ConnectionTarget.Sensors,eDisconnectReason.normal);
                        if (Cl_Global.m_alarmmonitor != null) Cl_Global.m_alarmmonitor.RemoveAlarmsRequired(ConnectionTarget.Sensors);
                    }
                    Logger.writeToLogFile("--- Connect: Sensor Connected = " + m_SensorConnection.Connected.ToString());
                }
                catch
                {
                    // The configuration flag is not updated here, so it keeps whatever value it
                    // had before the exception.
                    m_SensorConnection.Connected = false;
                    Logger.writeToLogFile("--- Connect: disableAlarms Sensors in catch");
                    Cl_Global.DisableAlarms(ConnectionTarget.Sensors,eDisconnectReason.normal);
                    Logger.writeToLogFile("--- *** Catched *** Connect: Sensor Connected = " + m_SensorConnection.Connected.ToString());
                }
                // Registration uses the machine name, the generalized entity looked up from that
                // name, and the current sensor alarm list. It is added only when the link is up.
                if (m_SensorConnection.Connected)
                {
                    GalvoNix_Data_Navi.eEntity EType = GalvoNix_Data_Navi.GetMachineTypeOfEntityName(Cl_Global.MachineUserConfig.Machine.Attributes.Name);
                    ConnectionMonitor.Add(Cl_Global.MachineUserConfig.Machine.Attributes.Name,
                        GalvoNix_Data_Navi.GeneralizedEntity[EType], ConnectionTarget.Sensors,
                        m_SensorConnection.ConnectionData, Cl_Global.GetAlarmList(ConnectionTarget.Sensors), true);
                }
                // This flag is not cleared inside the catch. It is cleared here, after both the
                // success and the failure paths.
                inConnectingSensors = false;
                return m_SensorConnection.Connected;
            }
            else if ((target == ConnectionTarget.Sensors) && m_SensorConnection.Connected)
            {
                // Sensors that are already connected count as success without being touched.
                return true;
            }
            // Every other combination, including the SensorsCanbus and None targets, GNSS that is
            // already connected, and sensors with mode None, reports success without doing
            // anything.
            return true;
        }

        /// <summary>
        /// Returns false only when stopping the link throws. Refusals during connecting, and
        /// targets that were not connected, return true.
        /// </summary>
        public static bool Disconnect(ConnectionTarget target, eDisconnectReason reason)
        {

            Logger.writeToLogFile("--- Disconnect:  " + target.ToString());

            // For non-rover machines, logs any drift between the machine configuration flags and
            // the local Connected flags. The check is only a diagnostic and changes nothing.
            if (Cl_Global.MachineType != GalvoNix_Data_Navi.eEntity.Rover && Cl_Global.MachineType != GalvoNix_Data_Navi.eEntity.RoverSimulator)
            {
                if (Cl_Global.MachineUserConfig.Machine.Connections.ReceiverConnection.Connected != m_GnssConnection.Connected)
                {
                    Logger.writeToLogFile("*** Disconnect(GNSS):  global and local connected flags are different!");
                }

                if (Cl_Global.MachineUserConfig.Machine.Connections.SensorConnection.Connected != m_SensorConnection.Connected)
                {
                    Logger.writeToLogFile("*** Disconnect(Sensor):  global and local connected flags are different!");
                }
            }

            if (target == ConnectionTarget.Gnss && m_GnssConnection.Connected)
            {
                // If GNSS is still being started, the disconnect is skipped but true is still
                // returned. The caller cannot tell this from a completed disconnect.
                if (inConnectingGnss)
                {
                    Logger.writeToLogFile("--- Disconnect refused while in connecting  " + target.ToString());
                    return true;
                }
                else
                {
                    try
                    {
                        // Local state is cleared only if Stop succeeds. The catch repeats the same
                        // clearing, so the flags end up false either way and only the return value
                        // differs.
                        Cl_GNSS_Com.Stop();
                        m_GnssConnection.Connected = false;
                        // Rover and rover-simulator machines keep their flag in the rover user
                        // config, while every other machine type uses the machine's receiver
                        // connection.
                        if (Cl_Global.MachineType == GalvoNix_Data_Navi.eEntity.Rover || Cl_Global.MachineType == GalvoNix_Data_Navi.eEntity.RoverSimulator)
                            Cl_Global.UserConfig.Rover.Connection.Connected = false;
                        else
                            Cl_Global.MachineUserConfig.Machine.Connections.ReceiverConnection.Connected = false;
                        Logger.writeToLogFile("--- Disconnect: disableAlarms GNSS");
                        Cl_Global.DisableAlarms(ConnectionTarget.Gnss,reason);
                        Logger.writeToLogFile("--- Disconnect: Gnss Disconnected = true");
                        connectedDict[eWhat.GNSS] = false;
                        return true;
                    }
                    catch (Exception)
                    {
                        m_GnssConnection.Connected = false;
                        if (Cl_Global.MachineType == GalvoNix_Data_Navi.eEntity.Rover || Cl_Global.MachineType == GalvoNix_Data_Navi.eEntity.RoverSimulator)
                            Cl_Global.UserConfig.Rover.Connection.Connected = false;
                        else
                            Cl_Global.MachineUserConfig.Machine.Connections.ReceiverConnection.Connected = false;
                        Logger.writeToLogFile("--- Disconnect: disableAlarms GNSS");
                        Cl_Global.DisableAlarms(ConnectionTarget.Gnss,reason);
                        Logger.writeToLogFile("--- Disconnect: Gnss Disconnected = true");
                        connectedDict[eWhat.GNSS] = false;
                        return false;
                    }
                }
            }
            else if (target == ConnectionTarget.Sensors && m_SensorConnection.Connected)
            {
                // Same rule as for GNSS: a sensor rebuild in progress makes Disconnect a no-op
                // that reports true.
                if (inConnectingSensors)
                {
                    Logger.writeToLogFile("--- Disconnect refused while in connecting  " + target.ToString());
                    return true;
                }
                else
                {
                    try
                    {
                        // With no measurement object, nothing is stopped and the Connected flags
                        // stay set, yet true is still returned.
                        if (Cl_Global.m_clMesssystem != null)
                        {
                            Logger.writeToLogFile("Messsystem.MessungStop()");
                            Cl_Global.m_clMesssystem.MessungStop();
                            // The order is stop, then disable alarms, then unwire, so the alarms
                            // are disabled once the measurement has stopped and before its events
                            // are detached.
                            Cl_Global.DisableAlarms(ConnectionTarget.Sensors,reason);
                            Cl_Global.Sensoren.UnwireMessungComplete(Cl_Global.m_clMesssystem);

                            Cl_Global.m_clMesssystem = null;

                            m_SensorConnection.Connected = false;
                            if (Cl_Global.MachineType == GalvoNix_Data_Navi.eEntity.Rover || Cl_Global.MachineType == GalvoNix_Data_Navi.eEntity.RoverSimulator)
                                Cl_Global.UserConfig.Rover.Connection.Connected = false;
                            else
                                Cl_Global.MachineUserConfig.Machine.Connections.SensorConnection.Connected = false;
                            Logger.writeToLogFile("--- Disconnect: Sensor Disconnected = true");
                            connectedDict[eWhat.Sensors] = false;
                        }
                    }
                    catch
                    {
                        Logger.writeToLogFile("--- Disconnect: Sensor Disconnected = false");
                        // An exception leaves the flags in whatever state they reached before it
                        // was thrown, and reports failure.
                        return false;
                    }


                    return true;
                }
            }
            else
            {
                // Reached when the target is not connected, or when it is any target other than
                // Gnss and Sensors. The matching flags are cleared again so that the local,
                // configuration and connectedDict states agree.
                Logger.writeToLogFile("--- Disconnect: nothing to do");
                if (target == ConnectionTarget.Gnss)
                {
                    m_GnssConnection.Connected = false;
                    if (Cl_Global.MachineType == GalvoNix_Data_Navi.eEntity.Rover || Cl_Global.MachineType == GalvoNix_Data_Navi.eEntity.RoverSimulator)
                        Cl_Global.UserConfig.Rover.Connection.Connected = false;
                    else
                        Cl_Global.MachineUserConfig.Machine.Connections.ReceiverConnection.Connected = false;
                    connectedDict[eWhat.GNSS] = false;
                }
                else
                {
                    // Required sensor alarms are dropped only on a normal disconnect. After an
                    // interruption they stay registered, so the loss can still be alarmed.
                    if (Cl_Global.m_alarmmonitor != null)
                        if (reason == eDisconnectReason.normal) Cl_Global.m_alarmmonitor.RemoveAlarmsRequired(ConnectionTarget.Sensors);
                    // This else branch also handles the None, SensorsModbus and SensorsCanbus
                    // targets, so all of them clear the sensor flags.
                    m_SensorConnection.Connected = false;
                    if (Cl_Global.MachineType == GalvoNix_Data_Navi.eEntity.Rover || Cl_Global.MachineType == GalvoNix_Data_Navi.eEntity.RoverSimulator)
                        Cl_Global.UserConfig.Rover.Connection.Connected = false;
                    else
                        Cl_Global.MachineUserConfig.Machine.Connections.SensorConnection.Connected = false;
                    connectedDict[eWhat.Sensors] = false;
                }
                return true;
            }
        }

        /// <summary>
        /// Recovers a lost GNSS link: it pings once, disconnects, waits until the receiver answers
        /// or the user gives up, and then calls TryReconnect in single-attempt mode. It is meant to
        /// be called when a broken connection is detected.
        /// </summary>
        public static void TryReconnectGnss()
        {
            bool ok = false;
            DialogResult dr = DialogResult.None;

            lock (lockobj)
            {
                // A single ping with a 2000 ms timeout decides whether the wait loop below is
                // needed. The result is kept in the shared pingOkay, which is later passed by
                // reference into Connect.
                pingOkay = OnePingOkay(Cl_Global.MachineUserConfig.Machine.Connections.ReceiverConnection.ConnectionData.ipAddress,2000);              
                try
                {
                    // Disconnect is told the link was interrupted, so the alarm handling treats
                    // this as an interruption. Any exception is swallowed so that the reconnect
                    // always proceeds.
                    Cl_Connections.Disconnect(ConnectionTarget.Gnss,eDisconnectReason.connectionInterrupted);
                }
                catch
                {
                }

                // A sleep request that is already pending ends the reconnect here. The cancel
                // callback runs, and the link stays disconnected.
                if (ConnectionSleepRequested)
                {
                    if (m_ConnectionLostCancel_delegate != null) m_ConnectionLostCancel_delegate();
                    return;
                }

                // The broken-connection callback runs only for GNSS and only after the disconnect.
                if (TcpConnectionBroken != null) TcpConnectionBroken();

                // The wait loop runs only for TCP links whose first ping failed. Serial links go
                // straight to reconnecting.
                if (Cl_Global.MachineUserConfig.Machine.Connections.ReceiverConnection.ConnectionData.connMode == Cl_Connection.ConnectionMode.ConnTcp && !pingOkay)
                {
                    // Loops until the receiver answers. It can only leave without success through
                    // the return taken when a Cancel result leaves the sleep flag set.
                    while (!ok)
                    {
                        // Each pass pings with a 5000 ms timeout and no splash. On failure,
                        // PingTimeout shows its own box and reports the user's choice in dr.
                        if (PingTimeout(Cl_Global.MachineUserConfig.Machine.Connections.ReceiverConnection.ConnectionData.ipAddress,5000,false,ref dr))
                            ok = true;
                        else
                        {
                            // PingTimeout sets the sleep flag before reporting Cancel, so after
                            // the callback this normally returns. If the callback clears the flag,
                            // the loop pings again.
                            if (dr == DialogResult.Cancel)
                            {
                                if (m_ConnectionLostCancel_delegate != null) m_ConnectionLostCancel_delegate();
                                if (ConnectionSleepRequested) 
                                {
                                    return; 
                                }
                            }
                            else
                            {
                                // A Retry result, or an unchanged dr after an invalid address,
                                // opens the ping dialog. OK ends the loop with the ping marked
                                // good, and any other result loops back to PingTimeout.
                                using (FRM_PingConnection frmping = new FRM_PingConnection(
                                    Cl_Global.MachineUserConfig.Machine.Connections.ReceiverConnection.ConnectionData.ipAddress,
                                    (UInt16)Cl_Global.MachineUserConfig.Machine.Connections.ReceiverConnection.ConnectionData.ipPort))
                                {
                                    frmping.PingStart();
                                    if (frmping.ShowDialog() == DialogResult.OK)
                                    {
                                        ok = true;
                                        pingOkay = true;
                                    }
                                }
                            }
                        }
                    }
                }
                // Set at the end of the locked phase. TryReconnect's first Connect clears it
                // again, so a concurrent TryReconnect call entering the lock in between returns
                // early.
                ConnectionSleepRequested = true;
            }
            // Runs outside the lock with noInitialWarning true, so exactly one Connect attempt is
            // made. A failure here is recorded only in connectedDict.
            TryReconnect(Cl_Connections.ConnectionTarget.Gnss,true);
        }

        /// <summary>
        /// Sensor counterpart of TryReconnectGnss, with the same ping, disconnect, wait and
        /// reconnect sequence. It uses the sensor connection settings and does not raise
        /// TcpConnectionBroken.
        /// </summary>
        public static void TryReconnectSensors()
        {
            bool ok = false;
            DialogResult dr = DialogResult.None;

            lock (lockobj)
            {
                // One ping with a 2000 ms timeout to the configured sensor address decides whether
                // the TCP wait loop below is needed.
                pingOkay = OnePingOkay(Cl_Global.MachineUserConfig.Machine.Connections.SensorConnection.ConnectionData.ipAddress, 2000);       
                
                try
                {
                    Cl_Connections.Disconnect(ConnectionTarget.Sensors,eDisconnectReason.connectionInterrupted);
                }
                catch
                {
                }

                // A pending sleep request abandons the reconnect after the disconnect, leaving the
                // sensors disconnected.
                if (ConnectionSleepRequested)
                {
                    if (m_ConnectionLostCancel_delegate != null) m_ConnectionLostCancel_delegate();
                    return;
                }

                if (Cl_Global.MachineUserConfig.Machine.Connections.SensorConnection.ConnectionData.connMode == Cl_Connection.ConnectionMode.ConnTcp && !pingOkay)
                {
                    // Same wait loop as for GNSS, with pings at a 5000 ms timeout to the sensor IP
                    // and the ping dialog opened for the sensor port.
                    while (!ok)
                    {
                        if (PingTimeout(Cl_Global.MachineUserConfig.Machine.Connections.SensorConnection.ConnectionData.ipAddress,5000,false,ref dr))
                            ok = true;
                        else
                        {
                            if (dr == DialogResult.Cancel)
                            {
                                if (m_ConnectionLostCancel_delegate != null) m_ConnectionLostCancel_delegate();
                                if (ConnectionSleepRequested) { 
                                    return; }
                            }
                            else
                            {
                                using (FRM_PingConnection frmping = new FRM_PingConnection(
                                    Cl_Global.MachineUserConfig.Machine.Connections.SensorConnection.ConnectionData.ipAddress,
                                    (UInt16)Cl_Global.MachineUserConfig.Machine.Connections.SensorConnection.ConnectionData.ipPort))
                                {
                                    frmping.PingStart();
                                    if (frmping.ShowDialog() == DialogResult.OK)
                                    {
                                        ok = true;
                                        pingOkay = true;
                                    }
                                }
                            }
                        }
                    }
                }
                // Same hand-over as for GNSS: Connect, called from TryReconnect, clears the flag
                // again.
                ConnectionSleepRequested = true;
            }
            TryReconnect(Cl_Connections.ConnectionTarget.Sensors,true);
        }

        /// <summary>
        /// With noInitialWarning true, it makes a single Connect attempt with the stored
        /// configuration. Otherwise it loops disconnect and connect until one succeeds or the user
        /// stops retrying. All arguments come from the machine configuration, never from the
        /// caller.
        /// </summary>
        public static void TryReconnect(ConnectionTarget target, bool noInitialWarning)
        {
            // retry becomes false only through the warning box, and succ only through Connect. The
            // loop below runs while retry is true and succ is false.
            bool retry = true;
            bool succ = false;
            // Counts passes since the last warning box. The box appears when the count exceeds 4,
            // so the first box comes on the sixth pass.
            int retrycou = 0;

            if (noInitialWarning)
            {
                if (target == ConnectionTarget.Gnss)
                {
                    // GNSS reconnects with the receiver settings. The modbus and canbus fields of
                    // those settings are passed, but Connect's GNSS branches ignore them.
                    succ = Cl_Connections.Connect(ConnectionTarget.Gnss,
                                        Cl_Global.MachineUserConfig.Machine.Connections.ReceiverConnection.ConnectionData.connMode,
                                        Cl_Global.MachineUserConfig.Machine.Connections.ReceiverConnection.ConnectionData.ipAddress,
                                        Cl_Global.MachineUserConfig.Machine.Connections.ReceiverConnection.ConnectionData.ipPort,
                                        Cl_Global.MachineUserConfig.Machine.Connections.ReceiverConnection.ConnectionData.ipPortCanbus,
                                        Cl_Global.MachineUserConfig.Machine.Connections.ReceiverConnection.ConnectionData.comPort,
                                        Cl_Global.MachineUserConfig.Machine.Connections.ReceiverConnection.ConnectionData.baudrate,
                                        ref pingOkay,
                                        Cl_Global.MachineUserConfig.Machine.Connections.ReceiverConnection.ConnectionData.modbus,
                                        Cl_Global.MachineUserConfig.Machine.Connections.ReceiverConnection.ConnectionData.canbus
                                        );
                    // In single-attempt mode connectedDict receives the real outcome, unlike the
                    // GNSS retry loop below.
                    connectedDict[eWhat.GNSS] = succ;
                }
                else if (target == ConnectionTarget.Sensors || target == ConnectionTarget.SensorsModbus)
                {
                    // Sensors and SensorsModbus both reconnect as ConnectionTarget.Sensors. The
                    // stored modbus and canbus flags select which ports Connect validates.
                    succ = Cl_Connections.Connect(ConnectionTarget.Sensors,
                       Cl_Global.MachineUserConfig.Machine.Connections.SensorConnection.ConnectionData.connMode,
                       Cl_Global.MachineUserConfig.Machine.Connections.SensorConnection.ConnectionData.ipAddress,
                       Cl_Global.MachineUserConfig.Machine.Connections.SensorConnection.ConnectionData.ipPort,
                       Cl_Global.MachineUserConfig.Machine.Connections.SensorConnection.ConnectionData.ipPortCanbus,
                       Cl_Global.MachineUserConfig.Machine.Connections.SensorConnection.ConnectionData.comPort,
                       Cl_Global.MachineUserConfig.Machine.Connections.SensorConnection.ConnectionData.baudrate,
                       ref pingOkay,
                       Cl_Global.MachineUserConfig.Machine.Connections.SensorConnection.ConnectionData.modbus,
                       Cl_Global.MachineUserConfig.Machine.Connections.SensorConnection.ConnectionData.canbus
                       );
                    connectedDict[eWhat.Sensors] = succ;
                }
                else if (target == ConnectionTarget.SensorsCanbus)
                {
                    // Connect has no SensorsCanbus branch, so this call does only the address
                    // checks, the ping and the flag update, and then returns true without starting
                    // anything.
                    succ = Cl_Connections.Connect(ConnectionTarget.SensorsCanbus,
                       Cl_Global.MachineUserConfig.Machine.Connections.SensorConnection.ConnectionData.connMode,
                       Cl_Global.MachineUserConfig.Machine.Connections.SensorConnection.ConnectionData.ipAddress,
                       Cl_Global.MachineUserConfig.Machine.Connections.SensorConnection.ConnectionData.ipPort,
                       Cl_Global.MachineUserConfig.Machine.Connections.SensorConnection.ConnectionData.ipPortCanbus,
                       Cl_Global.MachineUserConfig.Machine.Connections.SensorConnection.ConnectionData.comPort,
                       Cl_Global.MachineUserConfig.Machine.Connections.SensorConnection.ConnectionData.baudrate,
                       ref pingOkay,
                       Cl_Global.MachineUserConfig.Machine.Connections.SensorConnection.ConnectionData.modbus,
                       Cl_Global.MachineUserConfig.Machine.Connections.SensorConnection.ConnectionData.canbus
                       );
                    connectedDict[eWhat.SensorsCanbus] = succ;
                }
            }
            else 
                while (retry && !succ)
            {
                // GNSS retry pass. It is logged on every pass, while the sensor pass is logged
                // only when the warning box is due.
                if (target == ConnectionTarget.Gnss)
                {
                    Logger.writeToLogFile("tryreconnect gnss: " + retrycou.ToString());

                    // Example: passes with retrycou 0 to 4 retry silently, and the pass with
                    // retrycou 5 shows the box. After Retry the count is reset to 0 and then
                    // incremented to 1 at the end of that pass, so four silent passes follow
                    // before the next box.
                    if (retrycou > 4)
                    {
                        using (var mb = new ObmenoMessageBox(MsgTitle.WARNING_MSGTITLE, ButLayout.WIT_RETRYIGNOREANDCANCELBUTS, "Verbindung zu GNSS Receiver verloren!\r\n\r\nWiederaufbau versuchen?", new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560)))
                        {
                            switch (mb.ShowDialog())
                            {
                                // Cancel stops retrying and exits the application. OK and Ignore
                                // only stop retrying, leaving the link down.
                                case DialogResult.Cancel: retry = false; Cl_Global.ExitApplication();
                                    break;
                                case DialogResult.OK: retry = false;
                                    break;
                                case DialogResult.Ignore: retry = false;
                                    break;
                                case DialogResult.Retry: retrycou = 0;
                                    break;
                            }
                            mb.Dispose();
                        }
                    }
                    // The disconnect runs on every pass, even after the box stopped retrying. An
                    // exception only adds a one-second pause.
                    try
                    {
                        Cl_Connections.Disconnect(ConnectionTarget.Gnss,eDisconnectReason.connectionInterrupted);
                    }
                    catch { Thread.Sleep(1000); }

                    // Connect is attempted only while retrying. Because pingOkay is passed by
                    // reference, the ping dialog shows again on the next pass only if a ping was
                    // rejected.
                    if (retry) succ = Cl_Connections.Connect(ConnectionTarget.Gnss,
                                        Cl_Global.MachineUserConfig.Machine.Connections.ReceiverConnection.ConnectionData.connMode,
                                        Cl_Global.MachineUserConfig.Machine.Connections.ReceiverConnection.ConnectionData.ipAddress,
                                        Cl_Global.MachineUserConfig.Machine.Connections.ReceiverConnection.ConnectionData.ipPort,
                                        Cl_Global.MachineUserConfig.Machine.Connections.ReceiverConnection.ConnectionData.ipPortCanbus,
                                        Cl_Global.MachineUserConfig.Machine.Connections.ReceiverConnection.ConnectionData.comPort,
                                        Cl_Global.MachineUserConfig.Machine.Connections.ReceiverConnection.ConnectionData.baudrate,
                                        ref pingOkay,
                                        Cl_Global.MachineUserConfig.Machine.Connections.ReceiverConnection.ConnectionData.modbus,
                                        Cl_Global.MachineUserConfig.Machine.Connections.ReceiverConnection.ConnectionData.canbus
                                        );
                    // In this loop the GNSS entry is reset to false after every attempt, even a
                    // successful one. The sensor branches store succ instead.
                    connectedDict[eWhat.GNSS] = false;
                    // A two-second pause between failed attempts. Retrying stops after an attempt
                    // only when it succeeds or when the box has been answered with something other
                    // than Retry.
                    if (!succ) Thread.Sleep(2000);
                }
                else
                {
                    // Sensor retry pass, for the Sensors, SensorsModbus, SensorsCanbus and None
                    // targets, with the same counting and box rules as GNSS.
                    if (retrycou > 4)
                    {
                        Logger.writeToLogFile("tryreconnect sensors: " + retrycou.ToString());

                        using (var mb = new ObmenoMessageBox(MsgTitle.WARNING_MSGTITLE, ButLayout.WIT_RETRYIGNOREANDCANCELBUTS, "Verbindung zu Sensoren verloren!\r\n\r\nWiederaufbau versuchen?", new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560)))
                        {
                            switch (mb.ShowDialog())
                            {
                                case DialogResult.Cancel: retry = false; Cl_Global.ExitApplication();
                                    break;
                                case DialogResult.OK: retry = false;
                                    break;
                                case DialogResult.Ignore: retry = false;
                                    break;
                                case DialogResult.Retry: retrycou = 0;
                                    break;
                            }
                            mb.Dispose();
                        }
                    }
                    // The sensor link is always disconnected as Sensors, whichever sensor target
                    // is being retried.
                    try
                    {
                        Cl_Connections.Disconnect(ConnectionTarget.Sensors,eDisconnectReason.connectionInterrupted);
                    }
                    catch { Thread.Sleep(1000); }

                    if (retry)
                    {
                        // The same target mapping as in single-attempt mode. A None target reaches
                        // neither call, so succ stays false and the loop continues until the box
                        // stops it.
                        if (target == ConnectionTarget.Sensors || target == ConnectionTarget.SensorsModbus)
                        {
                            succ = Cl_Connections.Connect(ConnectionTarget.Sensors,
                                Cl_Global.MachineUserConfig.Machine.Connections.SensorConnection.ConnectionData.connMode,
                                Cl_Global.MachineUserConfig.Machine.Connections.SensorConnection.ConnectionData.ipAddress,
                                Cl_Global.MachineUserConfig.Machine.Connections.SensorConnection.ConnectionData.ipPort,
                                Cl_Global.MachineUserConfig.Machine.Connections.SensorConnection.ConnectionData.ipPortCanbus,
                                Cl_Global.MachineUserConfig.Machine.Connections.SensorConnection.ConnectionData.comPort,
                                Cl_Global.MachineUserConfig.Machine.Connections.SensorConnection.ConnectionData.baudrate,
                                ref pingOkay,
                                Cl_Global.MachineUserConfig.Machine.Connections.SensorConnection.ConnectionData.modbus,
                                Cl_Global.MachineUserConfig.Machine.Connections.SensorConnection.ConnectionData.canbus
                                );
                            connectedDict[eWhat.Sensors] = succ;
                        }
                        else if (target == ConnectionTarget.SensorsCanbus)
                        {
                            succ = Cl_Connections.Connect(ConnectionTarget.SensorsCanbus,
                                Cl_Global.MachineUserConfig.Machine.Connections.SensorConnection.ConnectionData.connMode,
                                Cl_Global.MachineUserConfig.Machine.Connections.SensorConnection.ConnectionData.ipAddress,
                                Cl_Global.MachineUserConfig.Machine.Connections.SensorConnection.ConnectionData.ipPort,
                                Cl_Global.MachineUserConfig.Machine.Connections.SensorConnection.ConnectionData.ipPortCanbus,
                                Cl_Global.MachineUserConfig.Machine.Connections.SensorConnection.ConnectionData.comPort,
                                Cl_Global.MachineUserConfig.Machine.Connections.SensorConnection.ConnectionData.baudrate,
                                ref pingOkay,
                                Cl_Global.MachineUserConfig.Machine.Connections.SensorConnection.ConnectionData.modbus,
                                Cl_Global.MachineUserConfig.Machine.Connections.SensorConnection.ConnectionData.canbus
                                );
                            connectedDict[eWhat.SensorsCanbus] = succ;
                        }
                    }
                    // Pauses two seconds after a failed attempt, or when the box stopped retrying
                    // and no attempt was made.
                    if (!succ) Thread.Sleep(2000);
                   
                }
                // Incremented once per pass, including passes in which the box reset the count.
                retrycou++;
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Accepts an address that contains four dot-separated digit groups, together with a port
        /// of at least 1024. There is no upper port limit and no range check on the address parts.
        /// </summary>
        static bool IpPortSyntaxOk(string ip, int port)
        {
             Regex r = new Regex(@"(?<x>[\d]+)\.(?<y>[\d]+)\.(?<v>[\d]+)\.(?<z>[\d]+)");
             Match m = r.Match(ip);
             if (!m.Success) return false;
             else
             {
                 // Example: port 502 fails and 5017 passes. Connect turns a failure caused by the
                 // port into the "not available" message.
                 if (port < 1024) return false;
                 else return true;
             }
        }

        /// <summary>
        /// Replacing this object also replaces the Connected flag and ConnectionData that Connect
        /// and Disconnect check.
        /// </summary>
        public static Cl_Connection SensorConnection
        {
            get { return m_SensorConnection; }
            set { m_SensorConnection = value; }
        }

        /// <summary>
        /// Replacing this object changes what Disconnect considers connected for GNSS.
        /// </summary>
        public static Cl_Connection GnssConnection
        {
            get { return m_GnssConnection; }
            set { m_GnssConnection = value; }
        }

        /// <summary>
        /// The last known ping result, shared by both reconnect paths and passed by reference into
        /// Connect from TryReconnect. A true value makes Connect skip the ping dialog.
        /// </summary>
        static bool pingOkay = false;

        /// <summary>
        /// Sends one ICMP echo and returns true only for a Success reply. A Send exception or any
        /// other status returns false without any dialog. Only an unparsable address shows a
        /// dialog.
        /// </summary>
        static bool OnePingOkay(string ipAddress, int timeout)
        {
            System.Net.NetworkInformation.Ping p = new System.Net.NetworkInformation.Ping();
            // Loopback is only an initial value. On a parse failure the method returns before
            // pinging.
            IPAddress pingipa = IPAddress.Loopback;
            string ping_data;
            byte[] buffer;
            PingReply reply;


            try
            {
                pingipa = IPAddress.Parse(ipAddress);
            }
            catch (Exception ex)
            {
                // The splash screen is stopped before the modal error box, so the box is not
                // hidden behind it. The method returns false whatever the box returns.
                if (!SplashScreenClientLib.SplashScreenClient.Stop()) Logger.writeToLogFile("*** SplashScreenService not available! ***");
                Logger.writeToLogFile("\r\nKeine gültige IP-Adresse: " + ipAddress + " !\r\nSystemMeldung: " + ex.Message);
                using (var mb = new ObmenoMessageBox(MsgTitle.ERROR_MSGTITLE, ButLayout.ONLYOKAYBUT, "\r\nKeine gültige IP-Adresse: " + ipAddress + " !\r\nSystemMeldung: " + ex.Message, new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560)))
                { if (mb.ShowDialog() == System.Windows.Forms.DialogResult.OK) { return false; } return false; }
            }

            // Create a buffer of 32 bytes of data to be transmitted.
            ping_data = "aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa";
            // ASCII encoding maps each character to one byte, so the payload is 32 bytes.
            buffer = Encoding.ASCII.GetBytes(ping_data);

            try
            {
                // The timeout is in milliseconds. TryReconnectGnss and TryReconnectSensors pass
                // 2000.
                reply = p.Send(pingipa, timeout, buffer);
            }
            catch
            {
                return false;
            }

            if (reply.Status == IPStatus.Success)
            {
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Pings once and returns true only on a Success reply. On failure it asks the user whether
        /// to keep trying and reports that choice through dresult: Retry means try again, and
        /// Cancel means give up with ConnectionSleepRequested set.
        /// </summary>
        public static bool PingTimeout(string ipAddress, int timeout, bool showSplash, ref DialogResult dresult)
        {
            // A pending sleep request makes every later call fail immediately with Cancel. This
            // lets the wait loops stop without pinging again.
            if (ConnectionSleepRequested) { dresult = DialogResult.Cancel; return false; };

            
            System.Net.NetworkInformation.Ping p = new System.Net.NetworkInformation.Ping();
            IPAddress pingipa = IPAddress.Loopback;
            string ping_data;
            byte[] buffer;
            PingReply reply;


            // The splash is started only if none is showing. The reconnect callers pass false, so
            // they never start it.
            if (showSplash)
            {
                if (!SplashScreenClientLib.SplashScreenClient.ShowingUp())
                {
                    System.Drawing.Point p2 = new System.Drawing.Point(200, 100);
                    if (!SplashScreenClientLib.SplashScreenClient.Start(p2)) Logger.writeToLogFile("*** SplashScreenService not available! ***");
                }
            }

            try
            {
                // If the address does not parse, an error box is shown and false is returned with
                // dresult left unchanged, so the caller sees its previous value.
                pingipa = IPAddress.Parse(ipAddress);
            }
            catch (Exception ex)
            {
                if (!SplashScreenClientLib.SplashScreenClient.Stop()) Logger.writeToLogFile("*** SplashScreenService not available! ***");
                Logger.writeToLogFile("\r\nKeine gültige IP-Adresse: " + ipAddress + " !\r\nSystemMeldung: " + ex.Message);
                using (var mb = new ObmenoMessageBox(MsgTitle.ERROR_MSGTITLE, ButLayout.ONLYOKAYBUT, "\r\nKeine gültige IP-Adresse: " + ipAddress + " !\r\nSystemMeldung: " + ex.Message, new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560)))
                { 
                    if (mb.ShowDialog() == System.Windows.Forms.DialogResult.OK) { return false; } return false; 
                }
            }
            
            // Create a buffer of 32 bytes of data to be transmitted.
            ping_data = "aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa";
            buffer = Encoding.ASCII.GetBytes(ping_data);

            try
            {
                // Send exceptions, such as network-level errors, lead to the same choice box as a
                // failed reply, but do not stop the splash.
                reply = p.Send(pingipa, timeout, buffer);
            }
            catch
            {
                // This constructor takes the button texts separately. The branch only
                // distinguishes a Cancel result from any other result.
                using (var mb = new ObmenoMessageBox(MsgTitle.OK_MSGTITLE, "Verbindung",
                "\r\nVerbindung zur Receiver-Box nicht erfolgreich!\r\n( IP: " + ipAddress + ")\r\n\r\nBitte Kabelverbindungen und/oder\r\nStromversorgung überprüfen!\r\n\r\nHauptmenü -> Abbruch\r\nVerbindungsversuch wiederholen -> Weiter"
                            , "Abbruch", string.Empty, "Weiter", new System.Drawing.Point(0, 0)))
                {
                    // A Cancel result from the box means keep trying. The sleep flag is cleared
                    // and Retry is reported, which makes the reconnect loops open the ping dialog.
                    if (mb.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) 
                    {
                        ConnectionSleepRequested = false; 
                        dresult = DialogResult.Retry; 
                        return false; 
                    }
                    else
                    {
                        // Any other result means give up. The sleep flag is set so that the next
                        // PingTimeout call and the reconnect loop stop, and Cancel is reported.
                        ConnectionSleepRequested = true;
                        dresult = DialogResult.Cancel; 
                        return false; 
                    }
                }
                
            }
            
            // The splash is stopped only on paths that received a reply, and only if this call was
            // asked to show it.
            if (showSplash)
            { if (!SplashScreenClientLib.SplashScreenClient.Stop()) Logger.writeToLogFile("*** SplashScreenService not available! ***"); }
            
            if (reply.Status == IPStatus.Success)
            {
                dresult = DialogResult.OK;
                return true;
            }
            else
            {
                // The reply status, for example TimedOut, is logged before the same choice box as
                // in the exception path.
                Logger.writeToLogFile("\r\nKeine Konnektivität zu IP: " + ipAddress + " vorhanden!\r\nSystemMeldung: " + reply.Status.ToString());
                using (var mb = new ObmenoMessageBox(MsgTitle.OK_MSGTITLE, "Verbindung",
                    "\r\nVerbindung zur Receiver-Box nicht erfolgreich!\r\n( IP: " + ipAddress + ")\r\n\r\nBitte Kabelverbindungen und/oder\r\nStromversorgung überprüfen!\r\n\r\nHauptmenü -> Abbruch\r\nVerbindungsversuch wiederholen -> Weiter"
                , "Abbruch", string.Empty, "Weiter", new System.Drawing.Point(0, 0)))
                {
                    if (mb.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                    {
                        ConnectionSleepRequested = false;
                        dresult = DialogResult.Retry;
                        return false;
                    }
                    else
                    {
                        ConnectionSleepRequested = true;
                        dresult = DialogResult.Cancel;
                        return false;
                    }
                }           
            }
        }

        #endregion
        #region CRAWLER - RoverForCrawler

        /// <summary>
        /// Starts the GNSS link for a crawler using the given rover, with
        /// Cl_GNSS_Com.StartRoverForCrawler in place of Start. It has no sensor handling and no
        /// entity-based ping shortcut. Any case other than a GNSS start returns true.
        /// </summary>
        public static bool ConnectRoverForCrawler(ConnectionTarget target, Cl_Connection.ConnectionMode mode, string ip, int port, int portCanbus,
            string comport, int baud, ref bool pingAlreadyOkay, bool mbus, bool cbus, CL_Rover rover)
        {
            ConnectionSleepRequested = false;

            Logger.writeToLogFile("--- Connect Rover for Crawler: " + target.ToString());

            // Unlike Connect, the address is validated for every target in TCP mode, not just for
            // GNSS or Modbus sensors.
            if (mode == Cl_Connection.ConnectionMode.ConnTcp && !IpPortSyntaxOk(ip, port))
            {
                string s = "\r\nFalsches Format für IP-Adresse " + ip + " !\r\n";
                if (port < 1024) s = "\r\nPort " + port.ToString() + " nicht verfügbar!\r\n";
                using (var mb = new ObmenoMessageBox(MsgTitle.WARNING_MSGTITLE, ButLayout.ONLYOKAYBUT, s, new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560)))
                {
                    if (mb.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        mb.Dispose();
                        return false;
                    }
                }
            }

            // Same ping gate as Connect. A rejected ping dialog returns false and resets the
            // caller's flag.
            if (mode == Cl_Connection.ConnectionMode.ConnTcp && !pingAlreadyOkay)
            {
                using (FRM_PingConnection frmping = new FRM_PingConnection(ip, (UInt16)port))
                {
                    frmping.PingStart();
                    if (frmping.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    {
                        pingAlreadyOkay = false;
                        return false;
                    }
                }
            }
            pingAlreadyOkay = true;

            // Simulated receiver: connected only if FakeGnss reports its resource usable, and then
            // started in file mode for the rover.
            if (target == ConnectionTarget.Gnss && !m_GnssConnection.Connected && Cl_Global.FakeGnss)
            {
                inConnectingGnss = true;
                m_GnssConnection.Connected = FakeGnss.FakeResourceOk();
                if (m_GnssConnection.Connected)
                {
                    Cl_GNSS_Com.StartRoverForCrawler(GnssMode.GnssNmea, Cl_Connection.ConnectionMode.ConnFile, rover);
                }
                Logger.writeToLogFile("--- Connect 3: Gnss Connected = " + m_GnssConnection.Connected.ToString());
                inConnectingGnss = false;
                return m_GnssConnection.Connected;
            }

            else
                if (target == ConnectionTarget.Gnss && !m_GnssConnection.Connected && ((mode == Cl_Connection.ConnectionMode.ConnNmea) || (mode == Cl_Connection.ConnectionMode.ConnTcp)) && !Cl_Global.FakeGnss)
                {
                    // Only NMEA-serial or TCP modes reach the real start. The in-connecting flag
                    // blocks DisconnectRoverForCrawler while it runs.
                    inConnectingGnss = true;

                    m_GnssConnection.ConnectionData = new Cl_Connection.Connection_Data()
                    {
                        connMode = mode,
                        comPort = comport,
                        ipAddress = ip,
                        ipPort = port,
                        baudrate = baud
                    };

                    System.Drawing.Point p = new System.Drawing.Point(720, 489);

                    if (!SplashScreenClientLib.SplashScreenClient.Start(p)) Logger.writeToLogFile("*** SplashScreenService not available! ***");

                    try
                    {
                        // The return value of StartRoverForCrawler becomes the connected state. An
                        // exception shows a box, and false is returned only when that box reports
                        // OK.
                        m_GnssConnection.Connected = Cl_GNSS_Com.StartRoverForCrawler(GnssMode.GnssNmea, mode, rover);
                    }
                    catch (Exception e)
                    {
                        string s = e.Message;
                        Logger.writeToLogFile("Exception caught in Connect(...): " + e.Message);
                        if (e.InnerException != null)
                        {
                            Logger.writeToLogFile("InnerException in Connect(...): " + e.InnerException.Message);
                            s = s + "\r\n" + e.InnerException.Message;
                        }

                        using (var mb = new ObmenoMessageBox(MsgTitle.WARNING_MSGTITLE, ButLayout.ONLYOKAYBUT, "Exception in Connect aufgetreten!\r\n\r\nFehler: " + s, new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560)))
                        {
                            if (mb.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                mb.Dispose();
                                return false;
                            }
                        }

                    }

                    // After this, inConnectingGnss is cleared and the connected flag is returned.
                    // Any target other than GNSS, and GNSS that is already connected, reach the
                    // final else and return true.
                    Logger.writeToLogFile("--- Connect 4: Gnss Connected = " + m_GnssConnection.Connected.ToString());
                    inConnectingGnss = false;
                    return m_GnssConnection.Connected;

                }
            else return true;
        }

        /// <summary>
        /// Crawler counterpart of Disconnect for GNSS only. It stops through StopRoverForCrawler
        /// and, unlike Disconnect, leaves the rover and machine configuration flags untouched.
        /// </summary>
        public static bool DisconnectRoverForCrawler(ConnectionTarget target, eDisconnectReason reason)
        {

            Logger.writeToLogFile("--- Disconnect:  " + target.ToString());
            
            // A GNSS link that is still being started is left running, and true is returned.
            if (target == ConnectionTarget.Gnss && m_GnssConnection.Connected)
            {
                if (inConnectingGnss)
                {
                    Logger.writeToLogFile("--- Disconnect refused while in connecting  " + target.ToString());
                    return true;
                }
                else
                {
                    try
                    {
                        // The exception path clears the same local state but returns false, so
                        // callers can tell whether the stop itself failed.
                        Cl_GNSS_Com.StopRoverForCrawler();
                        m_GnssConnection.Connected = false;
                        Logger.writeToLogFile("--- Disconnect: disableAlarms GNSS");
                        Cl_Global.DisableAlarms(ConnectionTarget.Gnss, reason);
                        Logger.writeToLogFile("--- Disconnect: Gnss Disconnected = true");
                        connectedDict[eWhat.GNSS] = false;
                        return true;
                    }
                    catch (Exception)
                    {
                        m_GnssConnection.Connected = false;
                        Logger.writeToLogFile("--- Disconnect: disableAlarms GNSS");
                        Cl_Global.DisableAlarms(ConnectionTarget.Gnss, reason);
                        Logger.writeToLogFile("--- Disconnect: Gnss Disconnected = true");
                        connectedDict[eWhat.GNSS] = false;
                        return false;
                    }
                }
            }
            else
            {
                // Any target other than a connected GNSS lands here. Only the GNSS entry of
                // connectedDict is cleared, and m_GnssConnection is not touched.
                Logger.writeToLogFile("--- Disconnect: nothing to do");
                if (target == ConnectionTarget.Gnss)
                {
                    connectedDict[eWhat.GNSS] = false;
                }
                return true;
            }
        }

        #endregion

        #endregion
    }
}
