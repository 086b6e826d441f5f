/*
 * Receives the data that the parse service pushes over the duplex named pipe and hands it to the
 * navigation client held in Control. Control.InitParseCallback creates the instance and its
 * pipeProxy. Init records each subscription id, and a shared five-second timer keeps the
 * connection alive through StayAlive. Most DataReceived handlers wrap their work in
 * Control.CallbackMutex, so those handlers run one at a time. GGA and GST return an error array
 * from GenMobaErrorString and also send the same error number through pipeProxy. The wait-time
 * handlers mark timed-out values as NaN and report error 3.
 */
namespace AllaTor
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;
    using System.Threading;
    using System.Net.Sockets;
    using System.Globalization;

    using obmeno.Util;
    using System.Timers;

    #region ParseCallback

    /// <summary>
    /// Handlers reach the proxy through Control.parseCallBack rather than this instance, so the
    /// instance created by Control.InitParseCallback must be the live one.
    /// </summary>
    public class ParseCallback : IParseCallback, IDisposable
    {
        #region members

        #region additional_fields

        private const uint BUFSIZE = 1200;
        private const uint MAXREADSIZE = 1024;
        /// <summary>
        /// This is a class-local limit; DataReceivedGST compares against the public
        /// Control.ACCURACY_LIMIT instead, so changing this constant does not affect that check.
        /// </summary>
        private const double ACCURACY_LIMIT = 0.025;

        private byte[] m_blockBufferSensors = new byte[BUFSIZE];
        private byte[] m_blockBufferNMEA = new byte[BUFSIZE];

        /// <summary>
        /// The timer is static, so a single keep-alive timer serves every instance; the first Init
        /// call creates it.
        /// </summary>
        private static System.Timers.Timer aTimer;

        /// <summary>
        /// Control.InitParseCallback assigns this; Dispose and RunEvent need it to be set before
        /// they run.
        /// </summary>
        public IParseService pipeProxy = null;

        /// <summary>
        /// Every Init call adds its id here, duplicates included, so Dispose unsubscribes each id
        /// as many times as it was added.
        /// </summary>
        private List<string> ids = new List<string>();
        /// <summary>
        /// Init and several DataReceived handlers overwrite this on each message, so it holds the
        /// last classification rather than one value per id.
        /// </summary>
        private eDataType type = eDataType.None;
        /// <summary>
        /// The invariant culture keeps the decimal point a dot in logged coordinates and angles,
        /// whatever the machine locale is.
        /// </summary>
        private CultureInfo cultInfo = CultureInfo.InvariantCulture;

        #endregion
        #endregion

        public ParseCallback()
        {
        }

        #region properties

        /// <summary>
        /// Replacing the list changes which ids Dispose will unsubscribe.
        /// </summary>
        public List<string> Ids
        {
            get
            {
                return ids;
            }
            set
            {
                ids = value;
            }
        }

        #endregion

        /* Eventhandler with all the Data-events *************************************/
        #region IParseCallback_Members

        // ********************************************************************************
        #region Callback

        public void Init(string application, string IPaddress, int port, string id) 
        {            
            // The id is appended on every call, even when it is already in the list.
            ids.Add(id);


            // Classification by connection: ports 10001 and 2011 mean receiver, one fixed address
            // with port 10003 means machine data, and anything else means sensors. For example,
            // port 10003 on any other address ends up as Sensors.
            if (port == 10001 || port == 2011)
                type = eDataType.Receiver;
            else if (IPaddress == "169.254.1.200" && port == 10003)
                type = eDataType.Moba;
            else
                type = eDataType.Sensors;

            // Only the first Init creates the timer; later calls, including those on other
            // instances, reuse it, and Elapsed stays bound to the first instance's RunEvent.
            if (aTimer == null)
            {
                // Elapsed fires on a thread-pool thread every 5000 ms, so RunEvent runs outside
                // the UI thread and without CallbackMutex.
                aTimer = new System.Timers.Timer(5000);
                aTimer.Elapsed += new ElapsedEventHandler(RunEvent);
                aTimer.Interval = 5000;
                aTimer.Enabled = true;
                aTimer.Start();
            }
        }


        /// <summary>
        /// Gets NMEA message-content 
        /// </summary>
        /// <param name="id"></param>
        /// <param name="data"></param>
        public void DataReceivedNmea(string id, byte[] data, int dataLen)
        {
            // e stays false if WaitOne throws, so finally releases only a mutex this thread
            // actually acquired; ReleaseMutex from a thread that does not own the mutex throws.
            bool e = false;
            try
            {
                // WaitOne without a timeout blocks until any other holder of the named mutex
                // releases it.
                e = Control.CallbackMutex.WaitOne();

                // An id ending in 10001 or 2011 is a receiver, and every other id counts as
                // Sensors here. This differs from the three-way split in DataReceivedSensors.
                if (id.EndsWith("10001") || id.EndsWith("2011"))
                    type = eDataType.Receiver;
                else
                    type = eDataType.Sensors;
            }
            catch (Exception ex)
            {
                Logger.writeToLogFile("Exception caught in DataReceivedNmea(): " + ex.Message);
            }
            finally
            {
                if (e)
                {
                    Control.CallbackMutex.ReleaseMutex();
                    Control.Log("DataReceivedNmea: Mutex released");
                }
            }
        }

        /// <summary>
        /// Calculates navigation data based on the received GGA 
        /// <see cref="http://www.trimble.com/OEM_ReceiverHelp/v4.85/en/NMEA-0183messages_GGA.html"/>
        /// </summary>
        /// <param name="id"></param>
        /// <param name="Dt"></param>
        /// <param name="Latitude" >in DDmm.mm or DDmm.mmm</param>
        /// <param name="Longitude" >in DDDmm.mm or DDDmm.mmm</param>
        /// <param name="position" >type <see cref="e_GPPPM_POSITION_TYPE"/></param>
        /// <param name="Altitude"> in meters; range: -9999.9 to 99999.9 </param>
        /// <param name="SatelliteCount"> satelliteCount type<see cref="int"/></param>
        /// <param name="CorrectionAge"> sec since differential corrections arrived </param>
        public byte[] DataReceivedGGA(string id, DateTime Dt, e_GPPPM_POSITION_TYPE position, double Latitude, double Longitude, double Altitude, 
            int SatelliteCount, double CorrectionAge, double GeoidalSeparation, string BaseStationId)
        {
            // If an exception is caught before errorCode is reassigned, the caller gets back this
            // single zero byte.
            byte[] errorCode = new byte[1];
            bool e = false;
            try
            {
                e = Control.CallbackMutex.WaitOne();
                // Fewer than seven satellites rejects the fix with error 2. For example, 6
                // satellites returns at once; the return inside try still runs finally, so the
                // mutex is released.
                if (SatelliteCount < 7)
                {
                    Control.parseCallBack.pipeProxy.SendMobaError(id, 2); // nav not calculated
                    return Control.NaviClient.GenMobaErrorString(2);
                }

                // Values go to the navigation client only with an RTK fixed solution and a ready
                // client. Any other solution type, or a client that is not yet ready, takes the
                // error-1 branch even with 7 or more satellites.
                if (Control.NaviClient != null && Control.NaviClient.Ready && position == e_GPPPM_POSITION_TYPE.RTK_Fixed)
                {
                    // The four shield reference points are logged with five decimals before each
                    // update, so the log shows the geometry next to each position.
                    Control.Log("(DataReceivedGGA) calling NaviClient.UpdateValues ...");
                    Control.Log(string.Format(cultInfo.NumberFormat, " m_clRaupe.Shield.Dimensions.BasePoint_Caterpillar: x={0:F5}; y={1:F5}; z={2:F5}",
                        Control.NaviClient.Caterpillar.Shield.Dimensions.BasePoint_Caterpillar.X,
                        Control.NaviClient.Caterpillar.Shield.Dimensions.BasePoint_Caterpillar.Y,
                        Control.NaviClient.Caterpillar.Shield.Dimensions.BasePoint_Caterpillar.Z));
                    Control.Log(string.Format(cultInfo.NumberFormat, " m_clRaupe.Shield.Dimensions.GPS_AntennaLeft: x={0:F5}; y={1:F5}; z={2:F5}",
                        Control.NaviClient.Caterpillar.Shield.Dimensions.GPS_AntennaLeft.X,
                        Control.NaviClient.Caterpillar.Shield.Dimensions.GPS_AntennaLeft.Y,
                        Control.NaviClient.Caterpillar.Shield.Dimensions.GPS_AntennaLeft.Z));
                    Control.Log(string.Format(cultInfo.NumberFormat, " m_clRaupe.Shield.Dimensions.Shield_BottomLeft: x={0:F5}; y={1:F5}; z={2:F5}",
                        Control.NaviClient.Caterpillar.Shield.Dimensions.Shield_BottomLeft.X,
                        Control.NaviClient.Caterpillar.Shield.Dimensions.Shield_BottomLeft.Y,
                        Control.NaviClient.Caterpillar.Shield.Dimensions.Shield_BottomLeft.Z));
                    Control.Log(string.Format(cultInfo.NumberFormat, " m_clRaupe.Shield.Dimensions.Shield_BottomRight: x={0:F5}; y={1:F5}; z={2:F5}",
                        Control.NaviClient.Caterpillar.Shield.Dimensions.Shield_BottomRight.X,
                        Control.NaviClient.Caterpillar.Shield.Dimensions.Shield_BottomRight.Y,
                        Control.NaviClient.Caterpillar.Shield.Dimensions.Shield_BottomRight.Z));
                    
                    // UpdateValues supplies the returned error array; UpdateGGA runs only after
                    // it, so if UpdateValues throws, the GGA record is not updated and one zero
                    // byte is returned.
                    errorCode = Control.NaviClient.UpdateValues(id, Latitude, Longitude, position, Altitude, GeoidalSeparation);
                    Control.NaviClient.GGA.UpdateGGA(Dt, Latitude, Longitude, position, SatelliteCount, 0.0, CorrectionAge, Altitude, GeoidalSeparation, BaseStationId);
                }
                else
                {
                    // Both paths report the same number: SendMobaError tells the service, and
                    // GenMobaErrorString builds the array returned to the caller.
                    obmeno.Util.Logger.writeToLogFile("(DataReceivedGGA) *** no fixed ***");
                    Control.parseCallBack.pipeProxy.SendMobaError(id, 1);            // no fixed-solution
                    errorCode = Control.NaviClient.GenMobaErrorString(1);
                }            
            }
            catch (Exception ex)
            {
                obmeno.Util.Logger.writeToLogFile("Exception caught in DataReceivedGGA(): " + ex.Message);
            }
            finally
            {
                if (e)
                {
                    Control.CallbackMutex.ReleaseMutex();
                }
            }
            return errorCode;
        }

        /// <summary>
        /// Leftover from FFB4.0; content of former ...DataSensors(string id, ..) 
        /// previous: heading; now GMP (was read from former MDM; is now read from VectorMast)
        /// </summary>
        /// <param name="id"></param>
        /// <param name="data"></param>
        /// <param name="dataLen"></param>
        public void DataReceivedSensors(string id, byte[] data, int dataLen)
        {
            bool e = false;
            try
            {
                e = Control.CallbackMutex.WaitOne();
                // Three-way split by id: 10001 or 2011 means receiver; 10002, 2021 or the loopback
                // port-10003 id means sensors; anything else means machine data. For example, an
                // id ending in 10003 from another host becomes Moba.
                if (id.EndsWith("10001") || id.EndsWith("2011"))
                    type = eDataType.Receiver;
                else if (id.EndsWith("10002") || id.EndsWith("2021") || id.Contains("127.0.0.1_10003"))
                    type = eDataType.Sensors;
                else
                    type = eDataType.Moba;
            }
            catch (Exception ex)
            {
                obmeno.Util.Logger.writeToLogFile("Exception caught in DataReceivedSensors(): " + ex.Message);
            }
            finally
            {
                if (e)
                {
                    Control.CallbackMutex.ReleaseMutex();
                }
            }
        }

        /// <summary>
        /// Unsubscribes each recorded id through pipeProxy in the order it was added, so pipeProxy
        /// must be set.
        /// </summary>
        public void Dispose()
        {
            foreach (string id in ids)
            {
                pipeProxy.Unsubscribe(id);
            }
        }

        /// <summary>
        /// Error notifications from the service are accepted and discarded.
        /// </summary>
        public void Error(string id, string message)
        {
        }

        /// <summary>
        /// Passed straight to Control.BrokerNaviCallback, which must be assigned before the service
        /// raises an exception callback.
        /// </summary>
        public void Exception(string id, string message)
        {
            Control.BrokerNaviCallback.Exception(id, message);
        }

        /// <summary>
        /// Runs every five seconds from the shared timer and skips the keep-alive while
        /// Control.InConnecting is set. Any exception from StayAlive is swallowed, so the timer
        /// keeps firing.
        /// </summary>
        private void RunEvent(object source, ElapsedEventArgs e)
        {
            try
            {
                if (Control.InConnecting)
                    return;
                Control.Log("calling StayAlive");
                pipeProxy.StayAlive();
            }
            catch
            {
            }
        }

        #endregion
        /// <summary>
        /// 
        /// </summary>
        /// <param name="id"></param>
        /// <param name="Heading">in degrees;0 = North; 90 = East; 180 = South; 270 = West </param>
        public void DataReceivedHDT(string id, double Heading)
        {
            bool e = false;
            try
            {
                e = Control.CallbackMutex.WaitOne();

                // The heading in degrees is stored only once the client is ready; headings that
                // arrive earlier are dropped, not queued.
                if (Control.NaviClient != null && Control.NaviClient.Ready)
                {
                    Control.NaviClient.HDT.UpdateHDT(Heading);
                }
            }

            catch (Exception ex)
            {
                obmeno.Util.Logger.writeToLogFile("Exception caught in DataReceivedHDT(): " + ex.Message);
            }
            finally
            {
                if (e)
                {
                    Control.CallbackMutex.ReleaseMutex();
                }
            }
        }

        /// <summary>
        /// Takes and releases CallbackMutex, then returns, so the call waits for any handler that
        /// currently holds the mutex.
        /// </summary>
        public void DataReceivedGMP(string id, GPGMP_Data gmp)
        {
            bool e = false;
            try
            {
                e = Control.CallbackMutex.WaitOne();
            }

            catch (Exception ex)
            {
                obmeno.Util.Logger.writeToLogFile("Exception caught in DataReceivedGMP(): " + ex.Message);
            }
            finally
            {
                if (e)
                {
                    Control.CallbackMutex.ReleaseMutex();
                }
            }
        }

        /// <summary>
        /// Like DataReceivedGMP, this only waits for and releases CallbackMutex.
        /// </summary>
        public void DataReceivedGSA(string id, double PDOP)
        {
            bool e = false;
            try
            {
                e = Control.CallbackMutex.WaitOne();
            }

            catch (Exception ex)
            {
                obmeno.Util.Logger.writeToLogFile("Exception caught in DataReceivedGSA(): " + ex.Message);
            }
            finally
            {
                if (e)
                {
                    Control.CallbackMutex.ReleaseMutex();
                }
            }
        }

        /// <summary>
        /// Receives positional accuracy; signals an error if the horizontal or height deviation
        /// exceeds the accuracy limit or is not available
        /// </summary>
        /// <param name="id"></param>
        /// <param name="Sdev_latitude">RMS value of standard deviation of latitude error</param>
        /// <param name="Sdev_longitude">RMS value of standard deviation of longitude error</param>
        /// <param name="Sdev_altitude">RMS value of standard deviation of height error</param>
        public byte[] DataReceivedGST(string id, double Sdev_latitude, double Sdev_longitude, double Sdev_altitude)
        {
            bool e = false;
            // An empty array means the accuracy is within limits; only the failure branch replaces
            // it with an error-3 array.
            byte[] errorCode = new byte[0];
            try
            {
                e = Control.CallbackMutex.WaitOne();

                // Horizontal error is the root of the summed squares of the latitude and longitude
                // deviations. For example, 0.02 and 0.02 give about 0.0283, which exceeds 0.025;
                // 0.015 and 0.015 give about 0.0212, which passes. Height fails on its own above
                // the limit, any NaN fails, and with no NaviClient nothing is reported.
                if (Control.NaviClient != null && (double.IsNaN(Sdev_longitude) || double.IsNaN(Sdev_latitude) || double.IsNaN(Sdev_altitude)
                    || Math.Sqrt(Math.Pow(Sdev_latitude ,2) + Math.Pow(Sdev_longitude,2))  > Control.ACCURACY_LIMIT || Sdev_altitude > Control.ACCURACY_LIMIT))
                {
                    obmeno.Util.Logger.writeToLogFile("*** GST: Genauigkeit nicht ausreichend");
                    // The array is built before SendMobaError, so if sending throws, error 3 is
                    // still returned to the caller.
                    errorCode = Control.NaviClient.GenMobaErrorString(3);
                    Control.parseCallBack.pipeProxy.SendMobaError(id, 3);       // accuracy out-of-tolerance
                }
            }
            catch (Exception ex)
            {
                obmeno.Util.Logger.writeToLogFile("Exception caught in DataReceivedGST(): " + ex.Message);
            }
            finally
            {
                if (e)
                {
                    Control.CallbackMutex.ReleaseMutex();
                }
            }
            return errorCode;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="id"></param>
        /// <param name="gsv"></param>
        public void DataReceivedGSV(string id, GPGSV_Data gsv)
        {
            bool e = false;
            try
            {
                e = Control.CallbackMutex.WaitOne();
            }
            catch (Exception ex)
            {
                obmeno.Util.Logger.writeToLogFile("Exception caught in DataReceivedGSV(): " + ex.Message);
            }
            finally
            {
                if (e)
                {
                    Control.CallbackMutex.ReleaseMutex();
                }
            }
        }

        public void DataReceivedHRP(string id, double Heading, double Roll, double Pitch)
        {
            bool e = false;
            try
            {
                e = Control.CallbackMutex.WaitOne();

                // The pitch is logged before the readiness check, so pitch values show in the log
                // even while the client is not ready.
                Control.Log("(HRP) Received     Pitch:" + Pitch.ToString());

                if (Control.NaviClient != null && Control.NaviClient.Ready)
                {
                    // Only pitch reaches the client; heading and roll from the same message are
                    // not forwarded.
                    Control.NaviClient.HRP.UpdateHRP(Pitch);
                }
            }

            catch (Exception ex)
            {
                obmeno.Util.Logger.writeToLogFile("Exception caught in DataReceivedHRP(): " + ex.Message);
            }
            finally
            {
                if (e)
                {
                    Control.CallbackMutex.ReleaseMutex();
                }
            }
        }

        /// <summary>
        /// Reads roll & pitch
        /// Trimble INS310; Format: GPS.1 RBP;4B+3H+8d+1f+4I+1d+11H+1f; Liste und Format fuer GPS.1 RBP definieren.
        /// siehe INS010_INSHelp_DE.pdf (HelpFile.pdf)
        /// </summary>
        /// <param name="id"></param>
        /// <param name="rbp"></param>
        public void DataReceivedRBP(string id, PSSN_RBP_Data rbp)
        {
            // Like DataReceivedGMP, this only waits for and releases CallbackMutex.
            bool e = false;
            try
            {
                e = Control.CallbackMutex.WaitOne();
            }
            catch (Exception ex)
            {
                obmeno.Util.Logger.writeToLogFile("Exception caught in DataReceivedRBP(): " + ex.Message);
            }
            finally
            {
                if (e)
                {
                    Control.CallbackMutex.ReleaseMutex();
                }
            }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="id"></param>
        /// <param name="data"></param>
        /// <param name="dataLen"></param>
        public void DataReceivedMoba(string id, byte[] data, int dataLen, double angle)
        {
            bool e = false;
            try
            {
                e = Control.CallbackMutex.WaitOne();
                {
                    // Uses the same three-way id classification as DataReceivedSensors; the extra
                    // braces only form a block.
                    if (id.EndsWith("10001") || id.EndsWith("2011"))
                        type = eDataType.Receiver;
                    else if (id.EndsWith("10002") || id.EndsWith("2021") || id.Contains("127.0.0.1_10003"))
                        type = eDataType.Sensors;
                    else
                        type = eDataType.Moba;
                }
            }

            catch (Exception ex)
            {
                obmeno.Util.Logger.writeToLogFile("Exception caught in DataReceivedMoba(): " + ex.Message);
            }
            finally
            {
                if (e)
                {
                    Control.Log("DataReceivedMoba(): Relseasing mutex ...");
                    Control.CallbackMutex.ReleaseMutex();
                }
            }
        }

        /// <summary>
        /// Read data from vector mast and set hydraulic sensor data on the machine data repository
        /// </summary>
        /// <param name="id"></param>
        /// <param name="address"></param>
        /// <param name="angle"></param>
        public void DataReceivedSensorModbus(string id, int address, double angle)
        {
            // Runs without CallbackMutex, so it can overlap with the mutex-guarded handlers.
            if (Control.NaviClient != null && Control.NaviClient.Ready)
            {
                // The address is cut to its low byte before it becomes an enum value; for example,
                // 257 becomes 1.
                Control.NaviClient.SetModbusSensorValue((eModbusSensorAdresse)(byte)address, angle);
            }
        }

        /// <summary>
        /// We receive neigewinkel1 & neigewinkel2 from Trimble INS310
        /// </summary>
        /// <param name="id">connection id</param>
        /// <param name="address">sensor address as byte</param>
        /// <param name="angle">canbus sensor angle</param>
        public void DataReceivedSensorCanbus(string id, int address, double angle)
        {
            // Runs without CallbackMutex, and the angle is logged with three decimals before the
            // readiness check.
            Control.Log(string.Format(cultInfo.NumberFormat, "Canbus Message for Address {0} received: angle value : {1:F3}°", address, angle));
            if (Control.NaviClient != null && Control.NaviClient.Ready)
            {
                // Adding 130 maps the bus address into the client's key range; for example,
                // address 20 becomes key 150, the entry that SensorWaitTimeElapsed sets to NaN.
                // The byte cast wraps, so address 126 gives 256 and then key 0.
                Control.NaviClient.SetCanbusSensorValue((eCanbusSensorAdresse)(byte)(address + 130), angle);   // address in NaviClient is shifted by 130
            }
        }

        /// <summary>
        /// Info is always logged; it is forwarded only when a broker callback is set, and
        /// clientType is not passed in the forward.
        /// </summary>
        public void Info(string id, eInfoType infoType, eClientType clientType, string message)
        {
            Logger.writeToLogFile("Info result received: " + infoType.ToString() + "; Client: " + clientType.ToString() + "; msg: " + message);
            if (Control.BrokerNaviCallback != null)
                Control.BrokerNaviCallback.Info(id, infoType, message);
        }

        public void SensorWaitTimeElapsed(string id, int address)
        {
            // Updating is raised around the changes and lowered at the end; if SendMobaError
            // throws, nothing here catches it and the flag stays true.
            Control.NaviClient.Updating = true;
            Control.parseCallBack.pipeProxy.SendMobaError(id, 3);
            Logger.writeToLogFile("*** Sensor Waittime elapsed");
            // Key 150 is the entry DataReceivedSensorCanbus fills for bus address 20; NaN marks it
            // as having no current value.
            Control.NaviClient.dictCanbus[(eCanbusSensorAdresse)(byte)150] = double.NaN;
            Control.NaviClient.Updating = false;
        }

        public void NmeaWaitTimeElapsed(string id, eNmea nmea)
        {
            // Only HDT and HRP clear a stored value; any other NMEA type still reports error 3 but
            // leaves its data untouched.
            switch (nmea)
            {
                case eNmea.HDT:
                    Control.NaviClient.HDT.HeadingValue = double.NaN;
                    break;
                case eNmea.HRP:
                    Control.NaviClient.HRP.Pitch = double.NaN;
                    break;
                default: break;
            }
            Control.NaviClient.Updating = true;
            Control.parseCallBack.pipeProxy.SendMobaError(id, 3);
            Logger.writeToLogFile("*** Nmea Waittime elapsed");
            Control.NaviClient.Updating = false;
        }
        #endregion
    }
    #endregion
}
