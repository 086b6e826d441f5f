/*
 * Implements the two WCF services. ConnService keeps per-session lists of connections, ids and
 * subscriber callbacks, and shares connection routing with other sessions through Control.
 * Connect, Disconnect, Send, Connected and Info each take Control.ConnectionMutex, and Connect and
 * Disconnect also raise Control.BigMumActive so that the receive and send paths skip their work
 * meanwhile. A client subscribes to get an id of the form application_address_port; Connect then
 * opens a Connection and records it in Control.dictConnInfo under its client type, and Send finds
 * that entry by id to write bytes. ConnMonitorService only stores or clears the single monitor
 * callback that the rest of the code notifies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Diagnostics.Eventing.Reader;
using System.Windows.Forms;

using obmeno.Util;

namespace VelmeVex
{
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class ConnService : IConnService
    {
        #region Connection-Methods

        List<IConnCallback> subscribers = new List<IConnCallback>();
        List<string> ids = new List<string>();
        IConnCallback ConnectionCallback = null;
        List<Connection> connections = new List<Connection>();
        Connection SendConnection = null;

        public void Connect(string application, string IPaddress, int port, string id, int timeElapseLimit, eClientType clientType)
        {
            // Raised before the mutex is taken and cleared in finally, so TcpReadCallback and Send
            // on every connection return early for the whole call, including any wait for the
            // mutex.
            Control.BigMumActive = true;
            bool killMtx = false;
            bool bConn = false;
            try
            {
                Control.Log("ConnectionMutex.WaitOne() ...");
                killMtx = Control.ConnectionMutex.WaitOne();

                // The first Connect of a session fixes the callback channel that every Connection
                // this instance creates reports to.
                if (ConnectionCallback == null)
                    ConnectionCallback = OperationContext.Current.GetCallbackChannel<IConnCallback>();

                SendConnection = null;

                ids.Add(id);
                Control.ids.Add(id);

                Control.Log("Connection Request: IPaddress= " + IPaddress + "; Port= " + port.ToString() + " -> Id= " + id);
                string detailMessage;
                try
                {
                    // Connections match on address and port only. If that endpoint is already open
                    // under this same id, nothing changes.
                    Connection foundConnection = connections.Find(o => o.IPaddress == IPaddress && o.IPport == port);
                    if (id == foundConnection?.Id) 
                    {
                        Control.Log("... already connected!");
                        return;
                    }

                    // Same endpoint under another id: no second socket is opened. The entry for
                    // this client type is pointed at the existing Connection under the new id, so
                    // Send with the new id writes through the shared socket, while received data
                    // still carries the original Connection's Id.
                    if (foundConnection != null)
                    {
                        Control.sConnectionInfo clientInfo = Control.dictConnInfo.Values.First(o => o.Id == foundConnection.Id);
                        
                        Control.dictConnInfo[clientType] = 
                            new Control.sConnectionInfo {  Id = id, Callback = clientInfo.Callback, 
                                Conn = clientInfo.Conn, SendConn = clientInfo.SendConn };
                        
                        return;
                    }
                }
                catch 
                {
                }

                // Reached when no connection matches, or when the lookup above threw, for example
                // because no dictConnInfo entry carries the found Id; the empty catch lets both
                // cases fall through to a new Connection.
                Control.Log("new Connection ...");
                // Added and registered before connecting; a failed connect removes both entries
                // again.
                connections.Add(new Connection(IPaddress, port, ConnectionCallback, id, clientType));
                SendConnection = connections[connections.Count - 1];


                // Keyed by client type, so a later Connect of the same type replaces this entry,
                // and Send can no longer find the earlier id.
                Control.dictConnInfo[clientType] = new Control.sConnectionInfo { Id = id,
                        Conn = connections[connections.Count - 1], SendConn = SendConnection, Callback = ConnectionCallback };

                // connect to server
                bConn = connections[connections.Count - 1].Connect(out detailMessage, id);
                // Connection.Connect has already reported ConnectFinished, ConnectFailed or
                // Exception itself. On false, the entries added above are undone, and a client
                // that may have been created is closed.
                if (!bConn)
                {
                    connections[connections.Count - 1].TcpClient?.Close();
                    connections.RemoveAt(connections.Count - 1);
                    Control.dictConnInfo.Remove(clientType);
                    SendConnection = null;
                    return;
                }

                // The monitor is told ClientConnected only after a successful connect.
                if (Control.ConnectionMonitorCallback != null)
                {
                    Control.Log("calling ConnectionMonitorCallback.ClientConnected(" + id + ")");
                    Control.ConnectionMonitorCallback.ClientConnected(id);
                }
            } 
            catch (Exception e)
            {
                // Connect is one-way, so the caller never sees this exception; it is only logged.
                Logger.writeToLogFile("Exception caught: " + e.Message);
                Control.Log("Exception caught: " + e.Message );
            }
            finally 
            {
                if (killMtx) 
                    Control.ConnectionMutex.ReleaseMutex();
                Control.BigMumActive = false;
            }
        }

        public bool Disconnect(out string detailMessage, string id)
        {
            Control.BigMumActive = true;
            detailMessage = string.Empty;
            bool killMtx = false;
            try
            {
                Control.Log("Disconnect received for " + id + " ...");
                killMtx = Control.ConnectionMutex.WaitOne();

                Connection connection = null;

                Control.Log("closing " + id + " ...");
                try
                {
                    // Find returns null rather than throwing for an unknown id.
                    connection = connections.Find(o => o.Id == id);
                }
                catch (Exception e)
                {
                    detailMessage = "No connection found with Id = " + id + "\r\nAlready disconnected?";
                    return true;
                }

                // A missing connection, or one whose client was already cleared, still counts as
                // success; the message says so.
                if (connection == null || connection.TcpClient == null)
                {
                    detailMessage = "No connection found with Id = " + id + "\r\nAlready disconnected?";
                    return true;
                }

                // The delegate is removed before the close, so a read that completes during the
                // close finds no delegate.
                connection.TcpClient.ResultProcessDelegate -= connection.TcpReadCallback;

                connection.TcpClient.Close();
                // Cleared so that Send's null check skips this connection. Its dictConnInfo entry
                // is not removed here and may still refer to it.
                connection.TcpClient = null;

                Control.Log("... " + id + " closed");

                if (Control.ConnectionMonitorCallback != null)
                {
                    Control.Log("calling ConnectionMonitorCallback.ClientDisconnected(" + id + ")");
                    Control.ConnectionMonitorCallback.ClientDisconnected(id);
                    Control.Log("returned from ConnectionMonitorCallback.ClientDisconnected");
                }

                try
                {
                    ids.Remove(id);
                    Control.ids.Remove(id);

                    if (id.EndsWith("10002") || id.EndsWith("2021") || id.EndsWith("10003"))
                        SendConnection = null;
                    connections.Remove(connection);
                }
                catch (Exception e)
                {
                    Control.Log("(Disconnect) Exception caught: " + e.Message);
                }

                Control.Log("Disconnect(" + id + ") ok");
            }
            catch (Exception e)
            {
                Control.Log("(Disconnect) Exception 2 caught: " + e.Message);
            }
            finally
            {
                if (killMtx)
                    Control.ConnectionMutex.ReleaseMutex();
                Control.BigMumActive = false;
            }
            // Returns true on every path, including after an exception.
            return true;
        }

        public bool Reconnect(out string detailMessage, string id)
        {

            detailMessage = string.Empty;
            return true;
        }

        public void Send(string id, byte[] data, int dataLen)
        {
            // Data sent while a Connect or Disconnect runs, or during exit, is dropped without
            // notice.
            if (Control.BigMumActive || Control.inExiting)
                return;

            bool killMtx = false;

            // The id must have the form Subscribe builds, with no underscore in the application
            // part. items[2] must parse as an int, or Int32.Parse throws before the try below.
            string[] items = id.Split('_');
            string ip = items[1];
            int port = Int32.Parse(items[2]);
            if (id.EndsWith("10002") || id.EndsWith("2021") || id.Contains("127.0.0.1_10003"))
                Control.Log("sending request for sensor #12 over connection: " + ip + ":" + port.ToString() + "\r\nData: " + BitConverter.ToString(data));
            
            try
            {
                killMtx = Control.ConnectionMutex.WaitOne();

                // First throws if no dictConnInfo entry has this id, and the catch logs it. Only
                // the entry's SendConn is written to, through an asynchronous write.
                Control.sConnectionInfo clientInfo = Control.dictConnInfo.Values.First(o => o.Id == id);
                if (clientInfo.SendConn != null && clientInfo.SendConn.TcpClient != null)
                {
                    clientInfo.SendConn.TcpClient.Write(data);
                }
            }
            catch (Exception e)
            {
                Control.Log("Exception caught in Write to socket: " + ip + ":" + port.ToString() + "!" +
                    "\nSystemmessage: " + e.Message);
            }
            finally
            {
                if (killMtx)
                    Control.ConnectionMutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Builds the id that later calls use. The latest callback per application name is kept
        /// in dictSubscribers.
        /// </summary>
        public bool Subscribe(out string id, string application, string IPaddress, int port)
        {
            id = string.Empty;

            try
            {
                id = application + "_" + IPaddress + "_" + port.ToString();
                IConnCallback callback = OperationContext.Current.GetCallbackChannel<IConnCallback>();
                // The list belongs to this session's instance, so it normally holds this client's
                // callback alone.
                if (!subscribers.Contains(callback))
                {
                    subscribers.Add(callback);
                }

                Control.dictSubscribers[application] = callback;

                // init ConnectionFakeCallback
                if (application == "ConnFake")
                    Control.ConnectionFakeCallback = callback;

                Control.Log("Subscribed: " + id);

                if (Control.ConnectionMonitorCallback != null)
                {
                    Control.Log("calling ConnectionMonitorCallback.NewClientRegistered(" + id + ")");
                    // The monitor learns of the id at subscription, before any connection exists.
                    Control.ConnectionMonitorCallback.NewClientRegistered(id);
                }
                return true;
            }
            catch (Exception e)
            {
                Control.Log("Exception in Subscribe: " + id + "; message: " + e.Message);
                return false;
            }
        }

        public bool Unsubscribe(string id)
        {
            try
            {
                IConnCallback callback = OperationContext.Current.GetCallbackChannel<IConnCallback>();
                if (subscribers.Contains(callback))
                    subscribers.Remove(callback);

                Control.Log("Unsubscribed: " + id);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public void StayAlive()
        {
        }

        public bool Connected(string id)
        {
            bool killMtx = false;
            Connection connection = null;

            try
            {
                killMtx = Control.ConnectionMutex.WaitOne();
                // For an unknown id, or one whose client Disconnect has cleared, the property
                // access below throws, and the catch answers false.
                connection = connections.Find(o => o.Id == id);

                Control.Log("returning Connected = " + connection.TcpClient.Connected.ToString());
                return connection.TcpClient.Connected;
            }
            catch (Exception e)
            {
                Control.Log("returning Connected = false");
                return false;
            }
            finally
            {
                if (killMtx)
                    Control.ConnectionMutex.ReleaseMutex();
            }
        }

        public void Exit()
        {
            Control.inExiting = true;

            Control.Log("Exiting ...");

            string detailMessage = string.Empty;
            // Copied first because Disconnect removes entries from connections, which would break
            // a foreach over the live list.
            List<Connection> conns = new List<Connection>();
            foreach (Connection conn in connections)
            {
                Control.Log("preparing Disconnecting ..." + conn.Id);
                conns.Add(conn);
            }
            foreach (Connection conn in conns)
            {
                Control.Log("Disconnecting ..." + conn.Id);
                // Only this session's connections are disconnected here; connections from other
                // sessions end with the process.
                Disconnect(out detailMessage, conn.Id);
            }

            if (Control.ConnectionFakeCallback != null)
            {
                Control.Log("ConnectionFakeCallback.Exit() ...");
                // The fake subscriber is told to exit before the process ends.
                Control.ConnectionFakeCallback.Exit();
            }

            // Ends the whole process, and with it every session and every host.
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

        public void Info(string id, eInfoType infoType, eClientType clientType, string message)
        {
            Control.Log("*** Info:" + id + "; ct: " + clientType.ToString());
            bool killMtx = false;

            killMtx = Control.ConnectionMutex.WaitOne();
            try
            {
                // Only CONNECTIONFAKE info is relayed, and only to the callback subscribed under
                // the application name Navi. If there is no Navi key, the indexer throws
                // KeyNotFoundException, which the catch logs.
                if (clientType == eClientType.CONNECTIONFAKE && Control.dictSubscribers["Navi"] != null)
                {
                    Control.Log(infoType.ToString() + "; " + clientType.ToString());
                    Control.dictSubscribers["Navi"].Info(id, infoType, clientType, message);
                }
                else
                {
                    Control.Log("ConnectionCallback is null ");
                }
            }
            catch(Exception e)
            {
                Control.Log("Exception in Info:" + e.Message);
            }
            finally
            {
                if (killMtx)
                    Control.ConnectionMutex.ReleaseMutex();
            }
        }


        #endregion
    }

    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class ConnMonitorService : IConnMonitorService
    {
        public List<string> ListClients()
        {
            List<string> clientList = new List<string>();

            return clientList;
        }

        public bool Subscribe(string id)
        {
            // Only the first subscribing monitor is stored. Later monitors are accepted but not
            // called until Unsubscribe clears the slot.
            if(Control.ConnectionMonitorCallback == null)
                Control.ConnectionMonitorCallback = OperationContext.Current.GetCallbackChannel<IConnMonitorCallback>();

            Logger.writeToLogFile("*** ConnectionMonitor: Subscription for " + id + " ok.");

            return true;
        }

        public bool Unsubscribe(string id)
        {
            // Clears the slot regardless of id, so any Unsubscribe detaches the current monitor.
            Control.ConnectionMonitorCallback = null;
            return true;
        }

        public void StayAlive()
        {
        }
    }
}
