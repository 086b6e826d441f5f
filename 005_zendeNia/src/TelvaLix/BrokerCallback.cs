/*
 * Receives callbacks from a broker service over a duplex channel and drives its start-up
 * handshake. Each Info notification triggers the next request on the shared proxy held in Control:
 * geo data after subscription, the machine after the site, the connection settings after the
 * machine, and the launch of a helper executable once connecting finishes. A static five-second
 * timer keeps the connection alive, and the data callbacks only write log lines. State is shared
 * through Control's static fields and the static FakeRunning flag.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.ServiceModel;
using System.Threading;
using System.Timers;
using obmeno.Util;
using zendeNia.GNSS;

namespace TelvaLix
{
    public class BrokerCallback : IBrokerNaviCallback, IDisposable
    {
        /// <summary>
        /// Set by Control.InitBrokerCallback. The methods below reach the proxy through
        /// Control.brokerCallBack rather than through this field.
        /// </summary>
        public IBrokerNaviService pipeProxy = null;
        private List<String> ids = new List<string>();
        /// <summary>
        /// Static, so one timer serves every instance; Init creates it on the first call only.
        /// </summary>
        static System.Timers.Timer aTimer;

        CultureInfo cultInfo = CultureInfo.InvariantCulture;
        /// <summary>
        /// Set when the broker reports the helper as running; nothing here resets it.
        /// </summary>
        public static bool FakeRunning;

        /// <summary>
        /// Records the id so Dispose can unsubscribe it. On the first call the timer is created and
        /// started. Later calls, even on another instance, only add ids.
        /// </summary>
        public void Init(string id)
        {
            ids.Add(id);
            if (aTimer == null)
            {
                aTimer = new System.Timers.Timer(5000);
                aTimer.Elapsed += new ElapsedEventHandler(RunEvent);
                // Set the Interval to 5 seconds.
                aTimer.Interval = 5000;
                aTimer.Enabled = true;
                aTimer.Start();
            }
        }
        public void DataReceived(string id, byte[] data, int dataLen)
        {
            Logger.writeToLogFile("DataReceived not implemented");
        }

        /// <summary>
        /// Unsubscribes every id recorded by Init through the proxy held in Control; the timer is
        /// not stopped here.
        /// </summary>
        public void Dispose()
        {
            foreach (string id in ids)
            {
                Control.brokerCallBack.pipeProxy.Unsubscribe(id);
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread every five seconds. Any failure, including a missing proxy,
        /// is swallowed, so the timer keeps firing.
        /// </summary>
        private void RunEvent(Object source, ElapsedEventArgs e)
        {
            try
            {
                Logger.writeToLogFile("calling StayAlive");
                Control.brokerCallBack.pipeProxy.StayAlive();
            }
            catch { };
        }
        public void DataReceivedGGA(string id, DateTime Dt, e_GPPPM_POSITION_TYPE position, double Latitude, double Longitude, double Altitude, int SatelliteCount, double CorrectionAge, double GeoidalSeparation, string BaseStationId)
        {
            Logger.writeToLogFile(string.Format(cultInfo.NumberFormat, "(DataReceivedGGA) {0} Latitude: {1:F5} Longitude: {2:F5} Altitude: {3:F5}", position, Latitude, Longitude, Altitude));
        }

        public void DataReceivedHDT(string id, double Heading)
        {
            Logger.writeToLogFile(string.Format(cultInfo.NumberFormat, "(DataReceivedHDT) Heading: {0} ", Heading));
        }

        public void DataReceivedHRP(string id, double Heading, double Roll, double Pitch)
        {
            Logger.writeToLogFile(string.Format(cultInfo.NumberFormat, "(DataReceivedHRP) Heading: {0} ", Pitch));
        }

        public void Error(string id, string message)
        {
            Logger.writeToLogFile("error received: id=" + id + "; message: " + message);
        }

        public void Exception(string id, string message)
        {
            Logger.writeToLogFile("exception received: id=" + id + "; message: " + message);
        }

        public void DataReceivedSensor(string id, double angle)
        {
            Logger.writeToLogFile(string.Format(cultInfo.NumberFormat, "(DataReceivedSensor) Angle: {0} ", angle));
        }

        /// <summary>
        /// The checks are independent ifs, but each call carries one infoType, so at most one step
        /// runs. The sequence relies on the broker answering each request with the next
        /// notification. If a notification never arrives, the later steps never start and the
        /// Control flags stay false.
        /// </summary>
        public void Info(string id, eInfoType infoType, string message)
        {
            if (infoType == eInfoType.SubscriptionFinished)
            {
                Logger.writeToLogFile("Subscription Finished ok");
                Control.brokerCallBack.pipeProxy.InitGeoInfo(Control.localization,Control.dxf,Control.dgm1,Control.dgm2);
            }
            if (infoType == eInfoType.InitSiteFinished)
            {
                Logger.writeToLogFile("InitSite Finished ok");
                Control.siteInitialized = true;
                Control.brokerCallBack.pipeProxy.InitCaterpillar(Control.maschinePath, Control.extensionPath);
            }

            if (infoType == eInfoType.InitMachineFinished)
            {
                Logger.writeToLogFile("InitMachine Finished ok");
                // CANBUS is passed as the client type whatever the configuration holds.
                Control.brokerCallBack.pipeProxy.Init(Control.IpNmea, Control.IpSensors, Control.IpMoba, Control.PortNmea, Control.PortSensors, Control.PortMoba, eClientType.CANBUS);
                Control.machineInitialized = true;
            }

            if (infoType == eInfoType.ConnectFinished)
            {
                Logger.writeToLogFile("ConnectionFakeServiceStart");
                string msg=string.Empty;
                ConnectionFakeServiceStart(out msg);
            }

            if (infoType == eInfoType.FakeRunning)
            {
                Logger.writeToLogFile("Connecting to ConnectionFake");
                FakeRunning = true;

                if (ProcessControl.ConnectioFakeReadyDelegate != null) ProcessControl.ConnectioFakeReadyDelegate();
            }

        }

        /// <summary>
        /// Starts the helper executable with the log and user settings quoted by
        /// Control.QuoteArgument. Running instances are handled by count. With none, a new one
        /// starts. With two or more, all are killed and a new one starts. With exactly one, it is
        /// left running, no start happens, a failure is logged, and true is still returned. False
        /// comes back only when the executable is missing or Process.Start throws, with msg holding
        /// the reason.
        /// </summary>
        bool ConnectionFakeServiceStart(out string msg)
        {
            msg = string.Empty;

            ProcessStartInfo brsprocinfo = new ProcessStartInfo();

            string path = @"C:\Program Files (x86)\OBMENO\OBMENO-Navi\OBMENO-ConnectionFake.exe";

            // A configured services user of dev selects a different executable location.
            if (Control.User == "dev") path = @"C:\Users\DevUser\OBMENO-ConnectionFake\OBMENO-ConnectionFake\bin\Debug\OBMENO-ConnectionFake.exe";

            brsprocinfo.FileName = path;
            brsprocinfo.Arguments = "-l " +
            Control.QuoteArgument(zendeNia.Global.Cl_Global.All_Objekte_UserConfig.MiscEntries.GetValue(zendeNia.eMisc.ServicesLog)) + " -u " + Control.QuoteArgument(zendeNia.Global.Cl_Global.All_Objekte_UserConfig.MiscEntries.GetValue(zendeNia.eMisc.ServicesUser)) + " -s false";
            obmeno.Util.Logger.writeToLogFile("File: " + brsprocinfo.FileName + "; Args: " + brsprocinfo.Arguments);


            if (File.Exists(path))
            {
                Process[] procsByName = Process.GetProcessesByName("OBMENO-ConnectionFake");

                int ZaehlerInstances = procsByName.Length;
                if (ZaehlerInstances > 1)
                {   
                    foreach (Process proc in procsByName)
                    {
                        proc.Kill();
                        ZaehlerInstances--;
                        Thread.Sleep(200);
                    }
                }

                if (ZaehlerInstances == 0)
                {
                    
                    try
                    {
                        // Disposing the Process object only releases its handle; the started
                        // process keeps running.
                        using (Process proc = Process.Start(brsprocinfo))
                        {
                            obmeno.Util.Logger.writeToLogFile("Start of ConnectionFakeService ... " + proc.Id);
                        }
                    }
                    catch (Exception ex)
                    {
                        msg = "Start of ConnectionFakeService fehlgeschlagen:\r\n " + ex.Message;
                        obmeno.Util.Logger.writeToLogFile("Start of ConnectionFakeService fehlgeschlagen:\r\n"+ ex.Message);
                        return false;
                    }

                    Thread.Sleep(1000);
                }
                else
                {
                    obmeno.Util.Logger.writeToLogFile("Start of ConnectionFakeService fehlgeschlagen: could not stop already running process ");

                }
            }
            else
            {
                msg = "ConnectionFakeService " + path + "nicht gefunden!";
                obmeno.Util.Logger.writeToLogFile("ConnectionFakeService nicht gefunden!");
                return false;
            }
            return true;
        }
    }
}
