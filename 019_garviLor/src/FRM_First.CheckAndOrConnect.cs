/*
 * Switches the form's hardware connections when the chosen entity type changes, and sets the
 * form's button and caption texts. CheckAndOrConnect reads the pending choice from machineTypeNew
 * together with machineNew, roverNew or loeffelNew. It disconnects the receiver and sensor links
 * saved in m_lastReceiverConnection and m_lastSensorConnection, connects the new ones through
 * Cl_Connections, then stores the new links and names as the last state for the next call. Three
 * separate if-blocks run in order (station or rover types, attachment types, calibration file
 * loading), so one type such as LotfussAntenna can pass through more than one. A splash screen is
 * started during the connection work, and CloseBusyAnimation stops it.
 */
#region Using directives
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using aldenor.Tools;
using log4net;
using SplashScreenClientLib;
using zendeNia.Neigungen;
using zendeNia.Global;
using jaltaVan;
using GalvoNix;
using obmeno.Util;
using zendeNia;
#endregion
namespace garviLor
{
    /// <summary>
    /// The first page to choose the machine and the connection mode
    /// </summary>
    public partial class FRM_First : TFRM_BandeU_Buttons, IHandles_Buttons
    {
        #region IHandles_Buttons Members
        /// <summary>
        /// Checks whether a new Device or
        /// Sensors have to be connected and
        /// connects if needed.
        /// Called when the machine- or
        /// attachment-type has been changed.
        /// </summary>
        public void CheckAndOrConnect()
        {
            // Starts false and is passed by ref to each Connect call in this method, so a value
            // written by one call is what the next call receives.
            bool takePosition = false;
            #region Earth Station
            // Because && binds tighter than ||, this reads as (station type and machineNew set) or
            // (ManualMeasurement and roverNew set). Each branch checks only the object it later
            // dereferences, so a station type with a null machineNew skips this whole block.
            if ((machineTypeNew == GalvoNix_Data_Navi.eEntity.EarthStation ||
                machineTypeNew == GalvoNix_Data_Navi.eEntity.RefStationGNSS ||
                machineTypeNew == GalvoNix_Data_Navi.eEntity.BaseGNSS ||
                machineTypeNew == GalvoNix_Data_Navi.eEntity.LotfussAntenna)
                && machineNew != null
                || machineTypeNew == GalvoNix_Data_Navi.eEntity.ManualMeasurement
                && roverNew != null)
            {
                // Brings the form to the front before the blocking connect and disconnect calls
                // below, which include pauses of one second.
                Activate();
                
                #region ManualMeasurement & GPS
                // LotfussAntenna passed the outer check but is left out here, so that type never
                // disconnects or connects a receiver and goes straight to the sensor handling
                // below.
                if (new List<GalvoNix_Data_Navi.eEntity>()
                    {
                        GalvoNix_Data_Navi.eEntity.EarthStation,
                        GalvoNix_Data_Navi.eEntity.ManualMeasurement,
                        GalvoNix_Data_Navi.eEntity.RefStationGNSS,
                        GalvoNix_Data_Navi.eEntity.BaseGNSS
                    }.Contains(machineTypeNew))
                {
                    #region disconnect receiver
                    // The three station types compare against machineNew, and the else branch
                    // compares against roverNew. Only ManualMeasurement reaches that else branch,
                    // and the outer guard has already made sure roverNew is not null for it.
                    if (machineTypeNew == GalvoNix_Data_Navi.eEntity.EarthStation ||
                        machineTypeNew == GalvoNix_Data_Navi.eEntity.RefStationGNSS ||
                        machineTypeNew == GalvoNix_Data_Navi.eEntity.BaseGNSS
                        )
                    {
                        // The receiver is dropped only if a previous link exists, belonged to a
                        // machine with a different name, and is still marked connected. Choosing
                        // the same machine again keeps the link that is already open.
                        if (m_lastReceiverConnection != null &&
                            m_last_connectedMachine_Name != machineNew.Name &&
                            m_lastReceiverConnection.Connected)
                        {
                            Logger.writeToLogFile("CheckAndOrConnect: Disconnect GNSS Receiver");
                            // Connected is set to the inverse of Disconnect's result. A true
                            // return marks the old link as disconnected, and a false return leaves
                            // it marked as connected.
                            m_lastReceiverConnection.Connected =
                                !Cl_Connections.Disconnect(Cl_Connections.ConnectionTarget.Gnss,
                                                          Cl_Connections.eDisconnectReason.normal);
                            // A one-second pause after the disconnect, before the connect step
                            // that follows.
                            Thread.Sleep(1000);
                        }
                    }
                    else //roverNew
                    {
                        // Same test as the station branch, but it compares the last connected name
                        // with the rover's name.
                        if (m_lastReceiverConnection != null &&
                            m_last_connectedMachine_Name != roverNew.Name &&
                            m_lastReceiverConnection.Connected)
                        {
                            // Same logging, disconnect, inverse-flag update and one-second pause
                            // as the station branch.
                            Logger.writeToLogFile("CheckAndOrConnect: Disconnect GNSS Receiver");
                            m_lastReceiverConnection.Connected =
                                !Cl_Connections.Disconnect(Cl_Connections.ConnectionTarget.Gnss,
                                                          Cl_Connections.eDisconnectReason.normal);
                            Thread.Sleep(1000);
                        }
                    }
                    #endregion
                    #region connect receiver
                        // Only the four types listed in the enclosing check reach this point, and
                        // none of the excluded types is among them, so this test holds for each of
                        // them.
                        if (machineTypeNew != GalvoNix_Data_Navi.eEntity.LotfussAntenna &&
                            machineTypeNew != GalvoNix_Data_Navi.eEntity.ReferencePoint &&
                            machineTypeNew != GalvoNix_Data_Navi.eEntity.FormReferencePoint &&
                            machineTypeNew != GalvoNix_Data_Navi.eEntity.FormLötfuss &&
                            machineTypeNew != GalvoNix_Data_Navi.eEntity.SetHelmholtzPoint &&
                            machineTypeNew != GalvoNix_Data_Navi.eEntity.FormSetHelmholtzPoint &&
                            machineTypeNew != GalvoNix_Data_Navi.eEntity.LotfussAntenna)
                        {
                            // For a station type, the receiver is connected only if the machine
                            // has a receiver connection that is not already marked connected. The
                            // flag is then set from Connect's return, so a failed attempt leaves
                            // it false.
                            if ((machineTypeNew == GalvoNix_Data_Navi.eEntity.EarthStation ||
                                machineTypeNew == GalvoNix_Data_Navi.eEntity.RefStationGNSS ||
                                 machineTypeNew == GalvoNix_Data_Navi.eEntity.BaseGNSS
                                 ) && machineNew.Connections.ReceiverConnection != null &&
                                !machineNew.Connections.ReceiverConnection.Connected)
                            {
                                // The log line is written before Connect runs, so it shows that an
                                // attempt was made, not that it succeeded.
                                Logger.writeToLogFile("CheckAndOrConnect: Connect GNSS Receiver");
                                machineNew.Connections.ReceiverConnection.Connected =
                                    Cl_Connections.Connect(Cl_Connections.ConnectionTarget.Gnss,
                                    machineNew.Connections.ReceiverConnection.ConnectionData.connMode,
                                    machineNew.Connections.ReceiverConnection.ConnectionData.ipAddress,
                                    machineNew.Connections.ReceiverConnection.ConnectionData.ipPort,
                                    machineNew.Connections.ReceiverConnection.ConnectionData.ipPortCanbus,
                                    machineNew.Connections.ReceiverConnection.ConnectionData.comPort,
                                    machineNew.Connections.ReceiverConnection.ConnectionData.baudrate,
                                    ref takePosition,
                                    machineNew.Connections.ReceiverConnection.ConnectionData.modbus,
                                    machineNew.Connections.ReceiverConnection.ConnectionData.canbus);
                            }
                            else if (machineTypeNew ==
                                (GalvoNix_Data_Navi.eEntity.ManualMeasurement) &&
                                (roverNew.Connection != null && !roverNew.Connection.Connected))
                            {
                                // For ManualMeasurement, the rover's single Connection serves as
                                // the GNSS receiver. A rover without a Connection skips this step.
                                Logger.writeToLogFile("CheckAndOrConnect: Connect GNSS Receiver");
                                roverNew.Connection.Connected =
                                    Cl_Connections.Connect(Cl_Connections.ConnectionTarget.Gnss,
                                                          roverNew.Connection.ConnectionData.connMode,
                                                          roverNew.Connection.ConnectionData.ipAddress,
                                                          roverNew.Connection.ConnectionData.ipPort,
                                                          roverNew.Connection.ConnectionData.ipPortCanbus,
                                                          roverNew.Connection.ConnectionData.comPort,
                                                          roverNew.Connection.ConnectionData.baudrate,
                                                          ref takePosition,
                                                          roverNew.Connection.ConnectionData.modbus,
                                                          roverNew.Connection.ConnectionData.canbus);
                            }
                            // Waits 100 ms and then starts the splash only if it is not already
                            // showing, so a splash started earlier is not started a second time.
                            Thread.Sleep(100);
                            if (!SplashScreenClient.ShowingUp())
                            {
                                // Centre of the form in screen coordinates. For example, a form at
                                // (100, 50) with size 800×600 gives (100+400, 50+300) = (500,
                                // 350).
                                Point location = new Point(this.Location.X + (this.Size.Width / 2), this.Location.Y + (this.Size.Height / 2));
                                if (!SplashScreenClient.Start(location))
                                    Logger.writeToLogFile("*** SplashScreenService not available! ***");
                            }
                        }
                    #endregion
                }
                #endregion
                #region CoPilot Stuff
                // Unlike the receiver block, this list includes LotfussAntenna and leaves out
                // ManualMeasurement. The machineNew dereferences below depend on the outer guard
                // having ensured machineNew is not null for these types.
                if (machineTypeNew == GalvoNix_Data_Navi.eEntity.EarthStation
                        || machineTypeNew == GalvoNix_Data_Navi.eEntity.LotfussAntenna
                        || machineTypeNew == GalvoNix_Data_Navi.eEntity.RefStationGNSS
                        || machineTypeNew == GalvoNix_Data_Navi.eEntity.BaseGNSS)
                {
                    #region UI Stuff
                    // This block runs for the three station types and for LotfussAntenna, so
                    // ManualMeasurement never reaches the sensor connection code.
                    BringToFront();
                    #endregion
                    #region CoPilot
                    // The measuring system is told to use this form as its parent and is set to
                    // tolerance level 1. Level 0 is set again at the end of the outer block.
                    if (Cl_Global.m_clMesssystem != null)
                    {
                        Cl_Global.m_clMesssystem.ParentForm = this;
                        Cl_Global.m_clMesssystem.SetToleranceLevel(1);
                        Logger.writeToLogFile("SetToleranceLevel(1)");
                    }
                    // Any open joystick connection is closed and cleared before sensors are
                    // handled, and the sensor alarms are disabled. The attachment block further
                    // down creates a new one only when Cl_Global.JSconnection is null.
                    if (Cl_Global.JSconnection != null)
                    {
                        Cl_Global.JSconnection.Close();
                        Cl_Global.JSconnection = null;
                        Cl_Global.DisableAlarms(Cl_Connections.ConnectionTarget.Sensors, Cl_Connections.eDisconnectReason.normal);
                    }
                    #endregion
                    #region disconnect sensorconn. if changed machine
                    // Unlike the receiver check, this does not look at the Connected flag. A
                    // previous sensor link from a machine with a different name is always
                    // disconnected.
                    if (m_lastSensorConnection != null &&
                        m_last_connectedMachine_Name != machineNew.Name)
                    {
                        Logger.writeToLogFile("CheckAndOrConnect: Disconnect Sensors");
                        m_lastSensorConnection.Connected =
                            !Cl_Connections.Disconnect(Cl_Connections.ConnectionTarget.Sensors,
                                                      Cl_Connections.eDisconnectReason.normal);
                        Thread.Sleep(1000);
                    }
                    #endregion
                    // A machine without a SensorConnection skips the sensor connect, the
                    // registration call and the splash start in this block.
                    if (machineNew.Connections.SensorConnection != null)
                    {
                        Logger.writeToLogFile("CheckAndOrConnect: Sensors Maschine " + machineNew.Name + " connected " +
                            machineNew.Connections.SensorConnection.Connected.ToString());
                        #region connect sensorconn. if changed machine
                        // Machines whose attribute type is ExcavatorBase, Rover, GPS or GPSMobile
                        // are logged but never get a sensor connection here.
                        if (machineNew.Attributes.Typ != MaschinenTyp.ExcavatorBase &&
                            machineNew.Attributes.Typ != MaschinenTyp.Rover &&
                            machineNew.Attributes.Typ != MaschinenTyp.GPS &&
                            machineNew.Attributes.Typ != MaschinenTyp.GPSMobile)
                        {
                            // Connects only when the link is not already marked connected, so
                            // calling this again for the same machine does not open a second link.
                            if (!machineNew.Connections.SensorConnection.Connected)
                            {
                                Logger.writeToLogFile("CheckAndOrConnect:    Connect Sensors");
                                machineNew.Connections.SensorConnection.Connected =
                                    Cl_Connections.Connect(Cl_Connections.ConnectionTarget.Sensors,
                                                          machineNew.Connections.SensorConnection.ConnectionData.connMode,
                                                          machineNew.Connections.SensorConnection.ConnectionData.ipAddress,
                                                          machineNew.Connections.SensorConnection.ConnectionData.ipPort,
                                                          machineNew.Connections.SensorConnection.ConnectionData.ipPortCanbus,
                                                          machineNew.Connections.SensorConnection.ConnectionData.comPort,
                                                          machineNew.Connections.SensorConnection.ConnectionData.baudrate,
                                                          ref takePosition,
                                                          machineNew.Connections.SensorConnection.ConnectionData.modbus,
                                                          machineNew.Connections.SensorConnection.ConnectionData.canbus);
                            }

                                #region check if it is possible to connect to a device
                            // RefStationGNSS and BaseGNSS connect sensors but skip
                            // Cl_Global.CheckAndOrRegisterLöffel. EarthStation and LotfussAntenna
                            // call it.
                            if (machineTypeNew != GalvoNix_Data_Navi.eEntity.RefStationGNSS &&
                                machineTypeNew != GalvoNix_Data_Navi.eEntity.BaseGNSS
                                )
                                {
                                Cl_Global.CheckAndOrRegisterLöffel();
                            }

                            #endregion
                        }
                        // Runs for every machine that has a SensorConnection, whatever its
                        // attribute type. The 100 ms pause follows the splash start here, which is
                        // the reverse of the order in the receiver block.
                        if (!SplashScreenClient.ShowingUp())
                        {
                            Point location = new Point(this.Location.X + (this.Size.Width / 2), this.Location.Y + (this.Size.Height / 2));
                            if (!SplashScreenClient.Start(location))
                                Logger.writeToLogFile("*** SplashScreenService not available! ***");
                        }
                        Thread.Sleep(100);
                        #endregion
                    }
                }

                // When switching from a machine to a rover, any remembered sensor link is
                // disconnected whatever the machine name, because a rover has no sensors.
                if (machineTypeNew == GalvoNix_Data_Navi.eEntity.ManualMeasurement)
                {
                    // This message is logged even when there was no previous sensor link to
                    // disconnect.
                    Logger.writeToLogFile("CheckAndOrConnect: Disconnect Sensors");
                    #region disconnect sensorconn. if changed from machine to rover
                    if (m_lastSensorConnection != null)
                    {
                        m_lastSensorConnection.Connected =
                            !Cl_Connections.Disconnect(Cl_Connections.ConnectionTarget.Sensors,
                                                      Cl_Connections.eDisconnectReason.normal);
                        // Logs the flag after the inverse assignment, so "False" here means the
                        // disconnect succeeded.
                        Logger.writeToLogFile("CheckAndOrConnect: Rover Connect Status: " + m_lastSensorConnection.Connected.ToString());
                        Thread.Sleep(1000);
                    }
                    #endregion
                }
                #endregion
                #region set actual connection bckup
                // Local copies of the new links and their states. They feed the log messages below
                // and become the stored last connections.
                bool lastSensorConnected = false;
                bool lastReceiverConnected = false;
                Cl_Connection lastSensorConnection = null;
                Cl_Connection lastReceiverConnection = null;
                // The choice follows the user configuration's ActualEntity, not machineTypeNew.
                // The first branch reads roverNew and the second reads machineNew. The rover
                // branch records only a receiver, so the sensor values stay null and false.
                if (m_UserConfMachine.ActualEntity == GalvoNix_Data_Navi.eEntity.ManualMeasurement)
                {
                    lastReceiverConnection = roverNew.Connection;
                    if (roverNew.Connection != null) lastReceiverConnected = roverNew.Connection.Connected;
                    else lastReceiverConnected = false;
                }
                else
                {
                    if (machineNew.Connections.ReceiverConnection != null)
                    {
                        lastReceiverConnection = machineNew.Connections.ReceiverConnection;
                        lastReceiverConnected = machineNew.Connections.ReceiverConnection.Connected;
                    }
                    else
                    {
                        lastReceiverConnection = null;
                        lastReceiverConnected = false;
                    }
                    if (machineNew.Connections.SensorConnection != null)
                    {
                        lastSensorConnection = machineNew.Connections.SensorConnection;
                        lastSensorConnected = machineNew.Connections.SensorConnection.Connected;
                    }
                    else
                    {
                        lastSensorConnection = null;
                        lastSensorConnected = false;
                    }
                }
                #endregion
                #region set last connections (if exist) and log debug trace
                // GeneralizedEntity maps the exact type to a broader category. ExternalMachine and
                // Bagger store the machine's links and name, and every other category stores the
                // rover's.
                if (GalvoNix_Data_Navi.GeneralizedEntity[machineTypeNew] ==
                    GalvoNix_Data_Navi.eGeneralizedEntity.ExternalMachine ||
                    GalvoNix_Data_Navi.GeneralizedEntity[machineTypeNew] ==
                    GalvoNix_Data_Navi.eGeneralizedEntity.Bagger)
                {
                    // The numbered messages 3 to 6 show which of the previous links existed: both,
                    // only the receiver, only the sensors, or neither. Old values are read here
                    // before they are overwritten.
                    if (m_lastReceiverConnection != null && m_lastSensorConnection != null)
                        Logger.writeToLogFile("--- 3 Machine changed:\n" +
                                        "old: " + m_last_machineName + " -> new: " + machineNew.Name + "\n" +
                                        "                    oldType: " + m_last_machineType.ToString() + 
                                        " -> newType: " + m_machineType.ToString() + "\n" +
                                        "                    lastConnected: " + m_last_connectedMachine_Name + "\n" +
                                        "                    last GNSS connected: " + m_lastReceiverConnection.Connected.ToString() + "\n" +
                                        "                    last Sensor connected: " + m_lastSensorConnection.Connected.ToString() + "\n" +
                                        "                    curr GNSS connected: " + lastReceiverConnected.ToString() + "\n" +
                                        "                    curr Sensor connected: " + lastSensorConnected.ToString()
                        );
                    else if (m_lastReceiverConnection != null)
                        Logger.writeToLogFile("--- 4 Machine changed:\n" +
                                        "old: " + m_last_machineName + " -> new: " + machineNew.Name + "\n" +
                                        "                    lastConnected: " + m_last_connectedMachine_Name + "\n" +
                                        "                    last GNSS connected: " + m_lastReceiverConnection.Connected.ToString() + "\n" +
                                        "                    curr GNSS connected: " + lastReceiverConnected.ToString() + "\n" +
                                        "                    curr Sensor connected: " + lastSensorConnected.ToString() + "\n" +
                                        " Notice: last machine did not have sensors connected"
                        );
                    else if (m_lastSensorConnection != null)
                        Logger.writeToLogFile("--- 5 Machine changed:\n" +
                                        "old: " + m_last_machineName + " -> new: " + machineNew.Name + "\n" +
                                        "                    lastConnected: " + m_last_connectedMachine_Name + "\n" +
                                        "                    last Sensor connected: " + m_lastSensorConnection.Connected.ToString() + "\n" +
                                        "                    curr GNSS connected: " + lastReceiverConnected.ToString() + "\n" +
                                        "                    curr Sensor connected: " + lastSensorConnected.ToString() + "\n" +
                                        " Notice: last machine did not have a receiver connected"
                        );
                    else
                        Logger.writeToLogFile("--- 6 Machine changed:\n" +
                                        "old: " + m_last_machineName + " -> new: " + machineNew.Name + "\n" +
                                        "                    lastConnected: " + m_last_connectedMachine_Name + "\n" +
                                        "                    curr GNSS connected: " + lastReceiverConnected.ToString() + "\n" +
                                        "                    curr Sensor connected: " + lastSensorConnected.ToString() + "\n" +
                                        " Notice: last machine did not have neither sensors nor a receiver connected"
                        );
                    // From here on the new links are the last ones, and the disconnect checks on
                    // the next call compare against m_last_connectedMachine_Name.
                    m_lastSensorConnection = lastSensorConnection;
                    m_lastReceiverConnection = lastReceiverConnection;

                    // Both name fields get the same value, so after this call the last selected
                    // machine and the last connected machine match.
                    m_last_machineName = machineNew.Name;
                    m_last_connectedMachine_Name = machineNew.Name;

                }
                else
                {
                    // These rover messages treat a missing roverNew.Connection as not connected,
                    // like the backup step above.
                    if (m_lastReceiverConnection != null && m_lastSensorConnection != null)
                        Logger.writeToLogFile("--- 7 Machine changed:\n" +
                                        "old: " + m_last_machineName + " -> new: " + roverNew.Name + "\n" +
                                        "                    oldType: " + m_last_machineType.ToString() +
                                        " -> newType: " + m_machineType.ToString() + "\n" +
                                        "                    lastConnected: " + m_last_connectedMachine_Name + "\n" +
                                        "                    last GNSS connected: " + m_lastReceiverConnection.Connected.ToString() + "\n" +
                                        "                    last Sensor connected: " + m_lastSensorConnection.Connected.ToString() + "\n" +
                                        "                    curr GNSS connected: " + (roverNew.Connection != null && roverNew.Connection.Connected).ToString()
                        );
                    else if (m_lastReceiverConnection != null)
                        Logger.writeToLogFile("--- 8 Machine changed:\n" +
                                        "old: " + m_last_machineName + " -> new: " + roverNew.Name + "\n" +
                                        "                    lastConnected: " + m_last_connectedMachine_Name + "\n" +
                                        "                    last GNSS connected: " + m_lastReceiverConnection.Connected.ToString() + "\n" +
                                        "                    curr GNSS connected: " + (roverNew.Connection != null && roverNew.Connection.Connected).ToString() + "\n" +
                                        " Notice: last machine did not have sensors connected"
                        );
                    else if (m_lastSensorConnection != null)
                        Logger.writeToLogFile("--- 9 Machine changed:\n" +
                                        "old: " + m_last_machineName + " -> new: " + roverNew.Name + "\n" +
                                        "                    lastConnected: " + m_last_connectedMachine_Name + "\n" +
                                        "                    last Sensor connected: " + m_lastSensorConnection.Connected.ToString() + "\n" +
                                        "                    curr GNSS connected: " + (roverNew.Connection != null && roverNew.Connection.Connected).ToString() + "\n" +
                                        " Notice: last machine did not have a receiver connected"
                        );
                    else
                        Logger.writeToLogFile("--- 10 Machine changed:\n" +
                                        "old: " + m_last_machineName + " -> new: " + roverNew.Name + "\n" +
                                        "                    lastConnected: " + m_last_connectedMachine_Name + "\n" +
                                        "                    curr GNSS connected: " + (roverNew.Connection != null && roverNew.Connection.Connected).ToString() + "\n" +
                                        " Notice: last machine did not have neither sensors nor a receiver connected"
                        );
                    // A rover has no sensor link, so the stored sensor link is cleared. On the
                    // next call, the sensor disconnect checks then find nothing to disconnect.
                    m_lastSensorConnection = null;
                    m_lastReceiverConnection = roverNew.Connection;
                    m_last_machineName = roverNew.Name;
                    m_last_connectedMachine_Name = roverNew.Name;
                }
                #endregion
                // Records which type this block last processed. It is set only when the outer
                // guard passed.
                lastMachineTypeNew = machineTypeNew;
                // Resets the tolerance level to 0. This runs even for ManualMeasurement, which
                // never set level 1 above.
                if (Cl_Global.m_clMesssystem != null)
                {
                    Cl_Global.m_clMesssystem.SetToleranceLevel(0);
                    Logger.writeToLogFile("SetToleranceLevel(0)");
                }
            }
            #endregion 
            #region Attachment
            //Loeffel
            if (machineTypeNew == GalvoNix_Data_Navi.eEntity.LotfussAntenna ||
                machineTypeNew == GalvoNix_Data_Navi.eEntity.FormReferencePoint ||
                machineTypeNew == GalvoNix_Data_Navi.eEntity.ReferencePoint ||
                machineTypeNew == GalvoNix_Data_Navi.eEntity.FormSetHelmholtzPoint ||
                machineTypeNew == GalvoNix_Data_Navi.eEntity.FormLötfuss ||
                machineTypeNew == GalvoNix_Data_Navi.eEntity.SetHelmholtzPoint
                || machineTypeNew == GalvoNix_Data_Navi.eEntity.SensorCalibration)
            {
                #region UI Stuff
                // For an attachment type the splash is started without the ShowingUp check used
                // above. Activate follows it instead of coming first.
                BringToFront();
                Logger.writeToLogFile("CheckAndConnect Show");
                Point location = new Point(this.Location.X + (this.Size.Width / 2), this.Location.Y + (this.Size.Height / 2));
                if (!SplashScreenClient.Start(location))
                    Logger.writeToLogFile("*** SplashScreenService not available! ***");
                Activate();
                #endregion
                #region disconnect senorconn. if changed machine
                // Attachment types drop both remembered links whatever the machine name. Only
                // their Connected flags are updated, and the stored link objects and names are
                // kept.
                Logger.writeToLogFile("CheckAndOrConnect: Disconnect Sensors");
                if (m_lastSensorConnection != null)
                {
                    // Same inverse assignment as above: a successful Disconnect marks the link as
                    // not connected.
                    m_lastSensorConnection.Connected = !Cl_Connections.Disconnect(Cl_Connections.ConnectionTarget.Sensors,
                                                                              Cl_Connections.eDisconnectReason.normal);
                    Thread.Sleep(1000);
                }
                #endregion
                Logger.writeToLogFile("CheckAndOrConnect: Check GNSS");
                #region disconnect receiver
                // For LotfussAntenna, the first block has just stored the new machine's receiver
                // link, so this disconnects the receiver of the machine that was just chosen.
                if (m_lastReceiverConnection != null)
                {
                    m_lastReceiverConnection.Connected = !Cl_Connections.Disconnect(Cl_Connections.ConnectionTarget.Gnss,
                                                                              Cl_Connections.eDisconnectReason.normal);
                    Thread.Sleep(1000);
                }
                #endregion
                #region Joystick and  Control Panel
                #region Joystick and  Control Panel (for touch devices)
                // Reads machineNew.Connections.SensorConnection without a null check, so for these
                // three types machineNew and its SensorConnection must be set. The joystick flag
                // comes from the sensor connection data.
                if ((machineTypeNew == GalvoNix_Data_Navi.eEntity.LotfussAntenna ||
                     machineTypeNew == GalvoNix_Data_Navi.eEntity.FormSetHelmholtzPoint ||
                     machineTypeNew == GalvoNix_Data_Navi.eEntity.FormReferencePoint) &&
                    machineNew.Connections.SensorConnection.ConnectionData.joystick)
                {
                    // Creates a joystick connection only if none exists. The first block closes
                    // and clears it for LotfussAntenna, so that type always gets a fresh one here.
                    if (Cl_Global.JSconnection == null)
                    {
                        Cl_Global.JSconnection = new zendeNia.Joystick.JS_Connection();
                        // Sensor addressing is adjusted before the sensor list is published in
                        // Cl_Global.m_clAllSensoren and initialised. Sensor alarms, which the
                        // first block disabled, are enabled again last.
                        machineNew.Sensors.Sensoren.AdjustToNewAddressing();
                        Cl_Global.m_clAllSensoren = machineNew.Sensors.Sensoren;
                        machineNew.Sensors.Sensoren.InitSensoren();
                        Cl_Global.EnableAlarms(Cl_Connections.ConnectionTarget.Sensors);
                    }
                }
                #endregion
                #endregion
            }
            #endregion
                #region log attachment files
            // Runs on its own, after both blocks above. NivelierKessel appears in neither earlier
            // list, so for that type this file load is the only work this method does.
            if (machineTypeNew == GalvoNix_Data_Navi.eEntity.NivelierKessel ||
            machineTypeNew == GalvoNix_Data_Navi.eEntity.FormSetHelmholtzPoint)
                {
                // Loads ZeroCalibration.xml from the loeffelNew folder only if the file exists. If
                // it does not, Cl_Global.Zero_Calibration keeps its earlier value. loeffelNew must
                // be set for these two types, since its Path is read first.
                if (File.Exists(Path.Combine(loeffelNew.Path, "ZeroCalibration.xml")))
                {
                    Cl_Global.Zero_Calibration = Cl_XmlSerDeser<ZeroCalibration>.DeserializeXMLFile(Path.Combine(loeffelNew.Path, "ZeroCalibration.xml"));
                }
            }
            #endregion
        }
        /// <summary>
        /// Close the busy animation
        /// </summary>
        private void CloseBusyAnimation()
        {
            // The matching Stop for the SplashScreenClient.Start calls in CheckAndOrConnect. A
            // false return is only logged and does not throw.
            if (!SplashScreenClient.Stop())
                Logger.writeToLogFile("*** SplashScreenService not available! ***");
        }
        /// <summary>
        /// Convert a string to a MaschinenTyp
        /// </summary>
        /// <param name="typeName">The string to convert</param>
        /// <returns>The machine type</returns>
        private MaschinenTyp SetMachineType(string typeName)
        {
            // Enum.Parse is case-sensitive by default. It throws ArgumentException for a name that
            // is not a MaschinenTyp member and ArgumentNullException for null. A numeric string
            // such as "3" is accepted and cast even if no member has that value.
            return (MaschinenTyp)Enum.Parse(typeof(MaschinenTyp), typeName);
        }
        #endregion
        #region private methods
        private void SetGuiTexts()
        {
            // Translate takes a resource key and the text to use by default. Each result goes
            // through CL_aldenorString.DefLinesCrLf before it is assigned to a control.
            string txt_Baustelle = zendeNia.Global.Cl_Global.m_clResources.Translate("FRM_First_BUT_Baustelle", "Baustelle");
            txt_Baustelle = CL_aldenorString.DefLinesCrLf(txt_Baustelle);
            BUT_Baustelle.Text = txt_Baustelle;

            // BUT_Entwurf gets its text from the key FRM_First_BUT_Gewerk with the default
            // "Gewerk", not from a key named after the button.
            string txt_Entwurf = zendeNia.Global.Cl_Global.m_clResources.Translate("FRM_First_BUT_Gewerk", "Gewerk");
            txt_Entwurf = CL_aldenorString.DefLinesCrLf(txt_Entwurf);
            BUT_Entwurf.Text = txt_Entwurf;

            string txt_Löffel = zendeNia.Global.Cl_Global.m_clResources.Translate("FRM_First_BUT_Loeffel", "Löffel");
            txt_Löffel = CL_aldenorString.DefLinesCrLf(txt_Löffel);
            BUT_Löffel.Text = txt_Löffel;

            string txt_Maschine = zendeNia.Global.Cl_Global.m_clResources.Translate("FRM_First_BUT_Maschine", "Maschine");
            txt_Maschine = CL_aldenorString.DefLinesCrLf(txt_Maschine);
            BUT_Maschine.Text = txt_Maschine;

            // The caption label is processed the same way as the four buttons above it.
            string txt_LBL_Caption = zendeNia.Global.Cl_Global.m_clResources.Translate("FRM_First_LBL_Caption", "Ihre aktuellen Einstellungen");
            txt_LBL_Caption = CL_aldenorString.DefLinesCrLf(txt_LBL_Caption);
            LBL_Caption.Text = txt_LBL_Caption;

            string txt_Huhu = zendeNia.Global.Cl_Global.m_clResources.Translate("Ausruf", "Unfug");

        }
        #endregion
    }
}
