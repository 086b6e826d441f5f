/*
 * Wraps one TCP link to a remote device for the connection service. Connect first probes the
 * address with a short TCP connect, then starts an AsyncTcpClient, waits briefly and, if it is
 * connected, reports ConnectFinished through the IConnCallback and registers TcpReadCallback as
 * the client's receive delegate. From then on each received batch arrives on a socket callback
 * thread, takes the process-wide Control.ConnectionMutex, is cut to at most 1024 bytes and is
 * pushed to the owning callback, to the fake subscriber if one is registered, and to the monitor.
 * Failures are reported through the callback or the log, but an address that is not a literal IP
 * throws out of Connect.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Net;
using System.Net.Sockets;
using Ping = System.Net.NetworkInformation.Ping;

using obmeno.Util;

namespace VelmeVex
{
    // a way to represent a network connection
    public class Connection
    {
        private AsyncTcpClient m_tcpClient = null;
        private string m_id = string.Empty;
        private System.Threading.TimerCallback m_timerDelegate;
        private System.Threading.Timer tmr_ReadMaxWait;
        private byte[] m_blockBuffer = null;
        private IConnCallback m_callback;
        private eClientType m_clientType;

        private const uint BUFSIZE = 1200;
        /// <summary>
        /// Works out to 1200 - 176 = 1024, the most bytes of one read that TcpReadCallback
        /// forwards.
        /// </summary>
        private const uint MAXREADSIZE = (BUFSIZE - 176);

        // constructor for a new Connection instance.
        public Connection(string address, int port, IConnCallback callback, string id, eClientType clientType)
        {
            IPaddress = address;
            IPport = port;
            m_callback = callback;
            m_clientType = clientType;
            m_id = id;
            m_blockBuffer = new byte[BUFSIZE];
        }

        /// <summary>
        /// Tests the server and connects to it.
        /// </summary>
        /// <param name="msg">Output, information of result.</param>
        /// <param name="id">Id of the client.</param>
        /// <returns>Success or failure</returns>
        public bool Connect(out string msg, string id)
        {
            Logger.writeToLogFile("in Connect " + id + "; IP: " + IPaddress + "; Port: " + IPport.ToString());
            
            bool retVal = false;
            msg = string.Empty;

            // Test connection with ping
            if (!TestConnection.TestTcpConnection(IPaddress, IPport,
                2000, out msg))
            {
                // The probe waits up to 2000 ms. On failure the owner hears of it through
                // Exception rather than Info, and no client is created.
                msg = "Ping failed!\n" + msg;
                m_callback.Exception(id, msg);

                return false;
            }
            
            msg = "Ping ok";
            Logger.writeToLogFile(msg);

            // Connect to server
            AsyncTcpClient tcpClient = new AsyncTcpClient(IPAddress.Parse(IPaddress), IPport, id);
            // Stored before connecting so that the owner can close it even when Connect returns
            // false, as ConnService.Connect does.
            TcpClient = tcpClient;

            try
            {
                // Begins an asynchronous connect and returns at once; a name lookup is not
                // involved because the address is passed already parsed.
                tcpClient.Connect();

                // Success is judged from the socket state after a fixed 500 ms wait, so a connect
                // that completes later is reported here as ConnectFailed.
                Thread.Sleep(500);

                if (tcpClient.Connected)
                {
                    Logger.writeToLogFile("calling " + m_callback.ToString() + ".Info(" + id + ", eInfoType.ConnectFinished, " + m_clientType.ToString() + ", " + msg + ")");
                    // The owner hears ConnectFinished before the receive delegate is registered
                    // below.
                    m_callback.Info(id, eInfoType.ConnectFinished, m_clientType, msg);

                    m_timerDelegate = new System.Threading.TimerCallback(ResponseTimeElapsed);
                    // Created disarmed, with Infinite due time and period; ResponseTimeElapsed
                    // only writes a log line when it fires.
                    tmr_ReadMaxWait = new System.Threading.Timer(m_timerDelegate, null, Timeout.Infinite, Timeout.Infinite);

                    // Until the registration below, batches the client reads find no delegate and
                    // are not forwarded anywhere.
                    Logger.writeToLogFile("(Callback is: " + m_callback.ToString());

                    //	Register callback for reading responses from server.
                    tcpClient.ResultProcessDelegate += TcpReadCallback;

                    retVal = true;
                }
                else
                {
                    Logger.writeToLogFile("Connect to " + IPaddress + ":" + IPport.ToString() + " failed:\r\nNot connected");
                    Logger.writeToLogFile(msg);
                    m_callback.Info(id, eInfoType.ConnectFailed, m_clientType, msg);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from connecting are only logged, and retVal stays false.
                Logger.writeToLogFile("Connect to " + IPaddress + ":" + IPport.ToString() + " failed:\r\n" + ex.Message);
            }

            Logger.writeToLogFile("Connect to " + IPaddress + ":" + IPport.ToString() + " ok");

            return retVal;
        }

        private void ResponseTimeElapsed(object o)
        {
            Logger.writeToLogFile("--- Response time elapsed( " + IPaddress + ":" + IPport.ToString() + ")");
        }

        public bool TcpReadCallback(byte[] data, int nrBytesRead)
        {
            // Data arriving while a Connect or Disconnect runs, or during exit, is dropped. The
            // returned value has no effect because AsyncTcpClient ignores it.
            if (Control.BigMumActive || Control.inExiting)
                return true;

            bool killMtx = false;

            try
            {
                // The named mutex serializes this handler with Connect, Disconnect, Send and reads
                // on other connections; WaitOne has no timeout, so it blocks until the mutex is
                // free.
                killMtx = Control.ConnectionMutex.WaitOne();

                // Example: a 1500-byte read gives count 1024, and the rest of that batch is
                // dropped; a 300-byte read gives 300. The copy is needed because the client reuses
                // data for its next read.
                int count = (int)(Math.Min((long)nrBytesRead, (long)MAXREADSIZE));
                byte[] dataBlock = new byte[count];

                Array.Copy(data, dataBlock, count);
                m_callback.DataReceived(Id, dataBlock, count, m_clientType);

                if (Control.ConnectionFakeCallback != null)
                {
                    // The fake subscriber gets the block under a fixed id. Navi connections of
                    // type NMEA use NMEA, and every other connection, CANBUS and MODBUS included,
                    // uses Sensor.
                    if (Id.StartsWith("Navi") && m_clientType == eClientType.NMEA)
                    {
                        Control.Log("NMEA data forwarding  (Id: " + Id + "): data[0} =  " + Convert.ToString(data[0]));
                        Control.ConnectionFakeCallback.DataReceived("NMEA", dataBlock, count, m_clientType);
                    }
                    else if (m_clientType == eClientType.CANBUS || m_clientType == eClientType.MODBUS)
                    {
                        Control.Log("Sensor data forwarding   (Id: " + Id + "): data[0} = " + Convert.ToString(data[0]));
                        Control.ConnectionFakeCallback.DataReceived("Sensor", dataBlock, count, m_clientType);
                    }
                    else
                    {
                        Control.Log("Sensor or Moba data forwarding   (Id: " + Id + "): data[0} = " + Convert.ToString(data[0]));
                        Control.ConnectionFakeCallback.DataReceived("Sensor", dataBlock, count, m_clientType);
                    }
                }

                if (Control.ConnectionMonitorCallback != null)
                {
                    Control.ConnectionMonitorCallback.DataReceived(Id, dataBlock, count);
                }
            }
            catch (Exception e)
            {
                // Any exception from the callbacks, such as a failed channel call, detaches this
                // handler and closes the socket. The pending read then fails and no further reads
                // start.
                TcpClient.ResultProcessDelegate -= TcpReadCallback;
                TcpClient.Close();

                string innerMessage = e.Message;
                if (e.InnerException != null && !string.IsNullOrEmpty(e.InnerException.Message))
                    innerMessage += "\n" + e.InnerException.Message;

                Logger.writeToLogFile("Exception in TcpReadCallback (" + m_callback.ToString() + "/" + Id + "\r\n ***Exception ***\n" + innerMessage);
            }
            finally
            {
                // Released only if WaitOne returned, because a Mutex must be released by the
                // thread that owns it.
                if (killMtx)
                    Control.ConnectionMutex.ReleaseMutex();
            }
            return true;

        }


        public string IPaddress { get; set; }
        public int IPport { get; set; }

        public AsyncTcpClient TcpClient
        {
            get { return m_tcpClient; }
            set { m_tcpClient = value; }
        }
        public string Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        public eClientType ClientType
        {
            get { return m_clientType; }
            set { m_clientType = value; }
        }

    }
}
