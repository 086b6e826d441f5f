/*
 * Takes connect, disconnect and registration requests from parse clients and forwards each one
 * through Control.connCallBack.pipeProxy. Connect, Disconnect and Connected hold
 * Control.CallbackMutex while they use the static id list, so this bookkeeping runs for one caller
 * at a time. A Connect for a MODBUS or MOBA client also starts a timer that polls a Sensors object
 * or sends Moba keep-alives, and Disconnect stops that timer by matching the id. When the monitor
 * callback is set, it is told about each registration, connect and disconnect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using obmeno.Util;

namespace CyneLia
{
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class ParseService : IParseService
    {
        /// <summary>
        /// Holds the callback channel of the first client to call Connect on this instance; later
        /// Connect calls keep this channel and do not replace it.
        /// </summary>
        private IParseCallback callback = null;
        /// <summary>
        /// Shared by both client kinds, this field holds the sensor polling timer or the Moba
        /// keep-alive timer, whichever Connect created last.
        /// </summary>
        private System.Timers.Timer aTimer = null;
        private Sensors sensors = null;
        private Moba moba = null;

        /// <summary>
        /// Waits on Control.CallbackMutex with no timeout. It then subscribes and connects
        /// downstream under the id that pipeProxy.Subscribe returns, while the local list and the
        /// monitor get the caller's own id. Exceptions are logged and swallowed, and the mutex is
        /// released only if WaitOne returned.
        /// </summary>
        public void Connect(string application, string IPaddress, int port, string id, int timeElapseLimit, eClientType clientType)
        {
            bool taken = false;

            Control.Log("Connect( " + id + "): waiting for mutex ...");

            try
            {
                taken = Control.CallbackMutex.WaitOne();

                string newId = id;

                if (callback == null)
                    callback = OperationContext.Current.GetCallbackChannel<IParseCallback>();

                string detailMessage = string.Empty;
                if (clientType == eClientType.NMEA)
                    Logger.writeToLogFile("connCallBack Channel: Subscribe NMEA");
                else if (clientType == eClientType.MOBA)
                    Logger.writeToLogFile("connCallBack Channel: Subscribe Moba");
                else if (clientType == eClientType.MONITOR)
                    Logger.writeToLogFile("connCallBack Channel: Subscribe Monitor");
                else
                    Logger.writeToLogFile("connCallBack Channel: Subscribe Sensors");

                // Subscribe overwrites newId through its out parameter, so Init and Connect below
                // use the id the proxy returns, which need not match the caller's id.
                Control.connCallBack.pipeProxy.Subscribe(out newId, application, IPaddress, port);

                if (clientType == eClientType.NMEA)
                    Logger.writeToLogFile("connCallBack Channel: Init NMEA");
                else if (clientType == eClientType.MOBA)
                    Logger.writeToLogFile("connCallBack Channel: Init Moba");
                else if (clientType == eClientType.MONITOR)
                    Logger.writeToLogFile("connCallBack Channel: Init Monitor");
                else
                    Logger.writeToLogFile("connCallBack Channel: Init Sensors");

                Control.connCallBack.Init(application, IPaddress, port, newId, clientType);

                Control.Log("Connect( " + id + "): calling connCallBack.pipeProxy.Connect ...");

                Control.connCallBack.pipeProxy.Connect(application, IPaddress, port, newId, 3000, clientType);

                // Marks a connect result as pending for this client type. The flag is keyed by
                // type, so two clients of the same type share it.
                Control.AwaitingConnectResult[clientType] = true;

                // The caller's id is stored here, not newId, and Connected and Disconnect look it
                // up by that value. A List allows duplicates, so each repeated Connect adds the id
                // again.
                ids.Add(id);

                if (!string.IsNullOrEmpty(id) && clientType == eClientType.MODBUS)
                {
                    sensors = new Sensors(id, Control.connCallBack);
                    // The interval set next replaces the 30 ms given to the constructor, so a
                    // sensor request goes out every 100 ms.
                    aTimer = new System.Timers.Timer(30);
                    aTimer.Elapsed += sensors.SendRequest;
                    aTimer.Interval = 100;
                    aTimer.Enabled = true;
                    aTimer.Start();
                }
                else if (!string.IsNullOrEmpty(id) && clientType == eClientType.MOBA)
                {
                    moba = new Moba(id, Control.connCallBack);
                    // Publishing the Moba globally lets ProcessNMEA send GGA and GST replies to
                    // its Id and lets SendMobaError reach it. Its keep-alive interval is likewise
                    // overridden to 500 ms.
                    Control.Gmoba = moba;
                    aTimer = new System.Timers.Timer(30);
                    aTimer.Elapsed += moba.SendAlive;
                    aTimer.Interval = 500;
                    aTimer.Enabled = true;
                    aTimer.Start();
                }
                
                if (Control.parseMonitorCallback != null)
                {
                    Control.Log("calling ParseMonitorCallback.ClientConnected(" + id + ")");
                    Control.parseMonitorCallback.ClientConnected(id);
                }
                string n = string.Empty;
                foreach (string s in ids)
                {
                    n += s + "\r\n        ";
                }
                string c = string.Empty;
                foreach (IParseCallback cb in subscribers)
                {
                    c += cb.ToString() + "\r\n";
                }
                Control.Log("ParseService Connect: \r\n        ids = " + n + "\r\n   callbacks = " + c);
            }
            catch (Exception exc)
            {
                obmeno.Util.Logger.writeToLogFile("Connect( " + id + "):  Exception caught:" + exc.Message);
            }
            finally
            {
                if (taken)
                {
                    Control.CallbackMutex.ReleaseMutex();
                    Control.Log("Connect( " + id + "):  mutex released");
                }
            }
        }

        /// <summary>
        /// Stops the polling or keep-alive timer when the id matches one of the suffix rules below.
        /// It then asks the proxy whether the id is still connected, disconnects it if so, and
        /// notifies the monitor. The finally block releases the mutex and removes the id from ids
        /// on every path, including the early return and failures; List.Remove drops only the first
        /// matching entry.
        /// </summary>
        public bool Disconnect(out string detailMessage, string id)
        {
            bool result = false;

            detailMessage = string.Empty;
            bool taken = false;

            try
            {
                taken = Control.CallbackMutex.WaitOne();

                // The timer is matched by id suffix, not by client type. This relies on aTimer and
                // sensors being set by an earlier Connect; if they are null, the exception is
                // caught and false is returned. The sensor branch is skipped when sensors is null.
                if (!string.IsNullOrEmpty(id) && sensors != null && (id.EndsWith("10002") || id.EndsWith("2021") || id.Contains("127.0.0.1_10003")))
                {
                    aTimer.Stop();
                    aTimer.Elapsed -= sensors.SendRequest;
                    sensors = null;
                    aTimer = null;
                }
                else if (!string.IsNullOrEmpty(id) && (id.EndsWith("10003") || id.EndsWith("2031")))
                {
                    aTimer.Stop();
                    aTimer.Elapsed -= moba.SendAlive;
                    sensors = null;
                    aTimer = null;
                    moba = null;
                    Control.Gmoba = null;
                }

                Control.Log("Disconnect Request received for: " + id);

                // An id the proxy no longer reports as connected counts as success, so true is
                // returned without calling Disconnect.
                if (!Control.connCallBack.pipeProxy.Connected(id))
                {
                    detailMessage = "Nothing to do: " + id + "already disconnected";
                    return true;
                }
                Control.Log("calling Disconnect for: " + id);
                result = Control.connCallBack.pipeProxy.Disconnect(out detailMessage, id);
                Control.Log("... " + id + " disconnected");

                if (Control.parseMonitorCallback != null)
                {
                    Control.Log("calling parseMonitorCallback.ClientDisconnected(" + id + ")");
                    Control.parseMonitorCallback.ClientDisconnected(id);
                    Control.Log("returned from parseMonitorCallback.ClientDisconnected");
                }
            }
            catch (Exception e)
            {
                detailMessage = e.Message;
                result = false;
            }
            finally
            {
                if (taken)
                {
                    Control.CallbackMutex.ReleaseMutex();
                }
                ids.Remove(id);
            }
            return result;
        }

        /// <summary>
        /// Forwards straight to the proxy without taking Control.CallbackMutex and without touching
        /// the local id list.
        /// </summary>
        public bool Reconnect(out string detailMessage, string id)
        {
            return Control.connCallBack.pipeProxy.Reconnect(out detailMessage, id);
        }

        /// <summary>
        /// Does nothing; receiving the call is its whole effect.
        /// </summary>
        public void StayAlive()
        {
            // stay alive
        }

        /// <summary>
        /// These fields are static, so every ParseService instance shares them. Subscribe adds each
        /// channel only once, and only Connect fills ids.
        /// </summary>
        private static List<IParseCallback> subscribers = new List<IParseCallback>();
        private static List<string> ids = new List<string>();
        private static bool lockParseTaken = false;

        public bool Subscribe(out string id, string application, string IPaddress, int port)
        {
            id = string.Empty;
            try
            {
                IParseCallback theCallback = OperationContext.Current.GetCallbackChannel<IParseCallback>();
                if (!subscribers.Contains(theCallback))
                    subscribers.Add(theCallback);
                id = application + "_" + IPaddress + "_" + port.ToString();
                Control.Log("Subscribed: " + id);
                if (Control.parseMonitorCallback != null)
                {
                    Control.Log("calling CparseMonitorCallback.NewClientRegistered(" + id + ")");
                    Control.parseMonitorCallback.NewClientRegistered(id);
                }

                return true;
            }
            catch (Exception e)
            {
                Logger.writeToLogFile(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Returns true whether or not the caller's channel was registered; it returns false only
        /// if getting the channel throws.
        /// </summary>
        public bool Unsubscribe(string id)
        {
            try
            {
                IParseCallback theCallback = OperationContext.Current.GetCallbackChannel<IParseCallback>();
                if (subscribers.Contains(theCallback))
                    subscribers.Remove(theCallback);
                Control.Log("Unsubscribed: " + id);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns true only when ids holds an entry exactly equal to id, compared
        /// case-sensitively. A missing id or any exception gives false. The finally block releases
        /// the mutex on every return path.
        /// </summary>
        public bool Connected(string id)
        {
            string newId = null;
            string s = string.Empty;
            bool taken = false;

            try
            {
                taken = Control.CallbackMutex.WaitOne();

                foreach (string s1 in ids)
                    s += s1 + "\n";
                Control.Log("Id: " + id + "\nids: " + s);
                try
                {
                    newId = ids.Find(o => o == id);
                }
                catch
                {
                    Control.Log("id not found");
                    return false;
                }
                if (newId != null)
                {
                    Control.Log("id found");
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                if (taken)
                {
                    Control.CallbackMutex.ReleaseMutex();
                }
            }


            return false;
        }

        /// <summary>
        /// Only logs the target and length; the data is not sent anywhere from here.
        /// </summary>
        public void Send(string id, byte[] data, int dataLen)
        {
            Control.Log("(ParseService/Send) to: " + id + "; dataLen = " + dataLen);
        }


        /// <summary>
        /// Asks the proxy to exit first, then ends this process with code 0, so nothing after this
        /// call runs.
        /// </summary>
        public void Exit()
        {
            Control.Log("Exiting ...");

            if (Control.connCallBack != null && Control.connCallBack.pipeProxy != null)
            {
                Control.connCallBack.pipeProxy.Exit();
            }
            Environment.Exit(0);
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
        /// The id argument is ignored. The error goes to whichever Moba the latest MOBA Connect
        /// published, and is dropped when none is active.
        /// </summary>
        public void SendMobaError(string id, int error)
        {
            if (Control.Gmoba != null)
                Control.Gmoba.SendError(error);
        }

    }
}
