/*
 * Exposes a WCF duplex service that sets up navigation data channels and configures a shared
 * navigation object, reporting results through a client callback. Subscribe creates the Navi
 * instance. Init subscribes and connects up to three channels (NMEA, optional MOBA, sensors)
 * through Control.parseCallBack.pipeProxy, and skips any channel whose id already reports as
 * connected. InitGeoInfo and InitCaterpillar pass site and machine settings to Navi. They need
 * Subscribe to have run first, because they use the navi field. State is shared through static
 * Control members: the callback channel, the pipe proxy, the Moba client and the Navi client.
 */
using System;
using System.ServiceModel;
using System.Globalization;
using System.Diagnostics;
using aldenor.GEO;
using obmeno.Util;
using talreLia;

namespace AllaTor
{
    /// <summary>
    /// Exception details from these operations go back to the WCF client in the fault. Init relies
    /// on this, because exceptions from pipeProxy.Subscribe and parseCallBack.Init are not caught
    /// there.
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class BrokerNaviService : IBrokerNaviService
    {
        #region Fields
        /// <summary>
        /// Static, so a single lock is shared by every instance of the service. Subscribe calls
        /// therefore never run at the same time.
        /// </summary>
        private static readonly object _object = new object();
        /// <summary>
        /// These four settings are stored by InitGeoInfo and passed to navi.NaviInitGeoInfo exactly
        /// as received.
        /// </summary>
        private string LocalizationPath = String.Empty;
        private string Doc = String.Empty;
        private string DgmIst = String.Empty;
        private string DgmSoll = String.Empty;
        /// <summary>
        /// Subscribe creates this and Unsubscribe sets it back to null. InitCaterpillar, ChangeDgm
        /// and InitGeoInfo call into it directly.
        /// </summary>
        private Navi navi = null;

        /// <summary>
        /// Init sets this to the id of the sensors channel. InitCaterpillar then uses it as the
        /// sender id in its callback reports.
        /// </summary>
        private string Id = String.Empty;

        /// <summary>
        /// Invariant culture makes the logged coordinates use '.' as the decimal separator on every
        /// machine locale.
        /// </summary>
        CultureInfo cultInfo = CultureInfo.InvariantCulture;
        #endregion

        #region Public Methods

        /// <summary>
        /// Handles each channel the same way: build an id from the type prefix, ip and port, then
        /// skip the channel if already connected, otherwise subscribe, initialise the parser and
        /// connect. Failures in Connect are only logged. Init then continues to the next channel.
        /// </summary>
        public void Init(string ip_NMEA, string ip_Sensors, string ip_MOBA,  int port_NMEA, int port_Sensors, int port_MOBA, eClientType clientTypeSensors)
        {
            string id = string.Empty;

            // The first caller of Init or Subscribe stores its callback channel in static Control
            // state. Every later report goes to that same channel, whoever makes the later call.
            if (Control.BrokerNaviCallback == null)
                 Control.BrokerNaviCallback = OperationContext.Current.GetCallbackChannel<IBrokerNaviCallback>();

            id = "Navi_" + ip_NMEA + "_" + port_NMEA.ToString();

            if (Control.parseCallBack != null &&
                Control.parseCallBack.pipeProxy != null &&
                Control.parseCallBack.pipeProxy.Connected(id))
            {
                Logger.writeToLogFile("nothing to do! " + id +" already connected.");
            }
            else
            {
                Control.Log("calling parseCallBack.pipeProxy.Subscribe for NMEA ...");
                // Subscribe overwrites id through its out parameter. The Init and Connect calls
                // below therefore use the id that the proxy returned.
                Control.parseCallBack.pipeProxy.Subscribe(out id, "Navi", ip_NMEA, port_NMEA);
                Control.parseCallBack.Init("Navi", ip_NMEA, port_NMEA, id);
                // Only Connect and the steps after it are inside the try block. An exception from
                // Subscribe or parseCallBack.Init above leaves Init altogether.
                try
                {
                    Control.Log("calling parseCallBack.pipeProxy.Connect for " + id + " ...");
                    // This flag is raised only around the NMEA connect, not around the MOBA or
                    // sensors connects.
                    Control.InConnecting = true;
                    Control.parseCallBack.pipeProxy.Connect("Navi", ip_NMEA, port_NMEA, id, 10000, eClientType.NMEA);
                    Control.InConnecting = false;
                    Control.Log("...");
                }
                catch (Exception exc)
                {
                    Logger.writeToLogFile(exc.Message);
                    if (exc.InnerException != null)
                        Logger.writeToLogFile("... failed: " + exc.InnerException.Message);
                }
            }

            // A port of 0 skips the MOBA channel completely. No subscribe, no connect and no Moba
            // instance are created in that case.
            if (port_MOBA != 0)
            {
                id = "Moba_" + ip_MOBA + "_" + port_MOBA.ToString();

                if (Control.parseCallBack != null &&
                    Control.parseCallBack.pipeProxy != null &&
                    Control.parseCallBack.pipeProxy.Connected(id))
                {
                    Logger.writeToLogFile("nothing to do! " + id + " already connected.");
                }
                else
                {
                    Control.Log("calling parseCallBack.pipeProxy.Subscribe for Moba ...");
                    Control.parseCallBack.pipeProxy.Subscribe(out id, "Moba", ip_MOBA, port_MOBA);
                    Control.parseCallBack.Init("Moba", ip_MOBA, port_MOBA, id);
                    try
                    {
                        Control.Log("calling parseCallBack.pipeProxy.Connect for " + id + " ...");
                        Control.parseCallBack.pipeProxy.Connect("Moba", ip_MOBA, port_MOBA, id, 10000, eClientType.MOBA);

                        #region Create new Instance of Moba if necessary
                        // The Moba client is created once, after the first MOBA connect that does
                        // not throw. Its Id stays the id from that call, and later Init calls keep
                        // the existing instance.
                        if (Control.mobaClient == null)
                        {
                            Control.Log("     (Init) Moba is null; creating Instance ...");
                            Moba moba = new Moba();
                            moba.Id = id;
                            Control.mobaClient = moba;
                            Control.Log("     (Init) Moba created ...");

                        }
                        #endregion

                        Control.Log("...");

                        Control.Log("ip_MOBA: " + ip_MOBA + "ip_NMEA: " + ip_NMEA + "port_MOBA: " + port_MOBA.ToString() + "port_NMEA: " + port_NMEA.ToString());  
                    }
                    catch (Exception exc)
                    {
                        Logger.writeToLogFile(exc.Message);
                        if (exc.InnerException != null)
                            Logger.writeToLogFile("... failed: " + exc.InnerException.Message);
                    }
                }
            }

            // The sensors channel also uses the "Navi" prefix. When its ip and port equal the NMEA
            // ones, the built id is identical to the NMEA id.
            id = "Navi_" + ip_Sensors + "_" + port_Sensors.ToString();

            if (Control.parseCallBack != null &&
                Control.parseCallBack.pipeProxy != null &&
                Control.parseCallBack.pipeProxy.Connected(id))
            {
                Logger.writeToLogFile("nothing to do! " + id + " already connected.");
            }
            else
            {
                Control.Log("calling parseCallBack.pipeProxy.Subscribe for Sensors ...");
                Control.parseCallBack.pipeProxy.Subscribe(out id, "Navi", ip_Sensors, port_Sensors);
                Control.parseCallBack.Init("Navi", ip_Sensors, port_Sensors, id);
                try
                {
                    Control.Log("calling parseCallBack.pipeProxy.Connect for " + id + " ...");
                    // Unlike the NMEA and MOBA connects, the client type here comes from the
                    // caller.
                    Control.parseCallBack.pipeProxy.Connect("Navi", ip_Sensors, port_Sensors, id, 10000, clientTypeSensors);
                    Control.Log("...");
                }
                catch (Exception exc)
                {
                    Logger.writeToLogFile(exc.Message);
                    if (exc.InnerException != null)
                        Logger.writeToLogFile("... failed: " + exc.InnerException.Message);
                }
            }
            // This report is sent even when a connect failed, because the catch blocks above only
            // log.
            Control.BrokerNaviCallback.Info("Navi", eInfoType.ConnectFinished, "all");
            // At this point id holds the sensors channel id: either the built one, or the one
            // returned by Subscribe.
            this.Id = id;
        }

        /// <summary>
        /// Builds the caterpillar and shield model from the two config paths, logs the derived
        /// points, and hands both objects to navi. The outcome is reported under the id stored by
        /// Init.
        /// </summary>
        public void InitCaterpillar(string caterpillarPath, string shieldPath)
        {
            Control.Log("(InitCaterpillar) path: " + caterpillarPath + "\r\n               Schild: " + shieldPath);
            Raupe raupe = new Raupe(caterpillarPath, shieldPath);

            talreLia.Cl_Caterpillar m_clRaupe = raupe.RW_raupe;
            Control.Log(string.Format(cultInfo.NumberFormat, " m_clRaupe.Shield.Dimensions.BasePoint_Caterpillar: x={0:F5}; y={1:F5}; z={2:F5}",
                     m_clRaupe.Shield.Dimensions.BasePoint_Caterpillar.X,
                     m_clRaupe.Shield.Dimensions.BasePoint_Caterpillar.Y,
                     m_clRaupe.Shield.Dimensions.BasePoint_Caterpillar.Z));
            Control.Log(string.Format(cultInfo.NumberFormat, " m_clRaupe.Shield.Dimensions.GPS_AntennaLeft: x={0:F5}; y={1:F5}; z={2:F5}",
                     m_clRaupe.Shield.Dimensions.GPS_AntennaLeft.X,
                     m_clRaupe.Shield.Dimensions.GPS_AntennaLeft.Y,
                     m_clRaupe.Shield.Dimensions.GPS_AntennaLeft.Z));
            Control.Log(string.Format(cultInfo.NumberFormat, " m_clRaupe.Shield.Dimensions.Shield_BottomLeft: x={0:F5}; y={1:F5}; z={2:F5}",
                     m_clRaupe.Shield.Dimensions.Shield_BottomLeft.X,
                     m_clRaupe.Shield.Dimensions.Shield_BottomLeft.Y,
                     m_clRaupe.Shield.Dimensions.Shield_BottomLeft.Z));
            Control.Log(string.Format(cultInfo.NumberFormat, " m_clRaupe.Shield.Dimensions.Shield_BottomRight: x={0:F5}; y={1:F5}; z={2:F5}",
                     m_clRaupe.Shield.Dimensions.Shield_BottomRight.X,
                     m_clRaupe.Shield.Dimensions.Shield_BottomRight.Y,
                     m_clRaupe.Shield.Dimensions.Shield_BottomRight.Z));

            // The RW_schild passed here is the same Cl_Shield object that Raupe created and gave
            // to Rw_Raupe.
            if (navi.NaviInitMachineInfo(m_clRaupe, raupe.RW_schild))
            {
                Control.BrokerNaviCallback.Info(Id, eInfoType.InitMachineFinished, String.Empty);
            }
            else
            {
                Control.BrokerNaviCallback.Error(Id, "InitMachine() failed");
            }
        }

        public void SetOffset(double dH, double dV)
        { }

        public void StayAlive()
        { }

        public void Exit()
        {
            Logger.writeToLogFile("Exiting ...");
            if (Control.parseCallBack != null &&
                Control.parseCallBack.pipeProxy != null)
            {
                // The pipe proxy is told to exit before Environment.Exit ends this process with
                // code 0.
                Control.parseCallBack.pipeProxy.Exit();
            }
            System.Environment.Exit(0);
        }

        public void Subscribe(string id)
        {
            // The lock covers the whole body, including the callback reports.
            lock (_object)
            {
                Logger.writeToLogFile("Subscription for " + id + " ...");
                try
                {
                    // Global.InitApplication runs on every Subscribe call, not only the first.
                    Global.InitApplication();
                    Logger.writeToLogFile("(Subscribe) InitApplication successful ...");
                    // An existing Navi is reused, so repeated subscriptions share one instance
                    // until Unsubscribe clears it.
                    if (navi == null)
                    {
                        Logger.writeToLogFile("(Subscribe) Navi is null; creating Instance ...");
                        navi = new Navi();
                    }
                    Logger.writeToLogFile("(Subscribe) Navi created ...");
                    // Subscribe publishes the same Navi object through Control, so other code
                    // reaches it without this service.
                    Control.NaviClient = navi;

                    if (Control.BrokerNaviCallback == null)
                        Control.BrokerNaviCallback = OperationContext.Current.GetCallbackChannel<IBrokerNaviCallback>();

                    Control.BrokerNaviCallback.Info(id, eInfoType.SubscriptionFinished, String.Empty);
                }
                catch (Exception exc)
                {
                    Logger.writeToLogFile("... failed! Reason: \r\n" + exc.Message);
                    Exception inner = exc.InnerException;
                    string message = String.Empty;
                    string site = String.Empty;
                    string stack = String.Empty;
                    // Walks the whole inner-exception chain. Each level adds a "\n"-prefixed
                    // message, target site and stack trace to the three strings.
                    while (inner != null)
                    {
                        message += "\n" + inner.Message;
                        site += "\n" + inner.TargetSite.ToString();
                        stack += "\n" + inner.StackTrace;
                        inner = inner.InnerException;
                    }
                    Logger.writeToLogFile("Target Sites:\n" + exc.TargetSite.ToString() +
                                            "\n--------\n" + site + "\nException - Stacktrace:\n" +
                                            exc.StackTrace + "\n--------\n" + stack);

                    // The error goes to the client only if a callback channel is already stored.
                    // If obtaining the channel is what failed, nothing is sent.
                    if (Control.BrokerNaviCallback != null)
                        Control.BrokerNaviCallback.Error(id, "Subscription for Navi_127.0.0.1_10001 failed!" +
                                                            "Reason: \r\n" + exc.Message + "Target Sites:\n" + exc.TargetSite.ToString() +
                                                            "\n--------\n" + site + "\nException - Stacktrace:\n" +
                                                            exc.StackTrace + "\n--------\n" + stack);
                }
                // This line is written whether or not the try block succeeded.
                Logger.writeToLogFile("... ok");
            }

        }

        public void Unsubscribe(string id)
        {
            // The id argument is not used. The shared Navi is dropped, and the next Subscribe
            // creates a new one.
            navi = null;
        }

        public void Logging(bool log)
        {
            Control.Logging = log;
        }

        public void User(string user)
        {
            Control.User = user;
        }

        /// <summary>
        /// This call depends on Subscribe having created navi.
        /// </summary>
        public void ChangeDgm(string dgm)
        {
            navi.ChangeDgm(dgm);
        }

        public void InitGeoInfo(string localizationPath, string doc, string dgmIst, string dgmSoll)
        {
            // The values are stored first, so they are kept even when no callback channel exists
            // and navi is not called.
            this.LocalizationPath = localizationPath;
            Doc = doc;
            DgmIst = dgmIst;
            DgmSoll = dgmSoll;

            // NaviInitGeoInfo runs only when a callback channel is stored. Its result is reported
            // with the fixed id "Navi" rather than the Id field.
            if (Control.BrokerNaviCallback != null)
                if (navi.NaviInitGeoInfo(LocalizationPath, Doc, DgmIst, DgmSoll))
                {
                    Control.BrokerNaviCallback.Info("Navi", eInfoType.InitSiteFinished, String.Empty);
                }
                else
                {
                    Control.BrokerNaviCallback.Error("Navi", "InitSite() failed");
                }
        }
        #endregion
    }
}
