using System;
using System.Linq;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using obmeno.Util;


namespace VelmeVex
{
    /// <summary>
    /// Provides actions performing for a callback method for a tcp client.
    /// </summary>
    /// <param name="data">The received bytes.</param>
    /// <param name="nrBytesRead">The number of received bytes.</param>
    public delegate bool ResultProcess_delegate(byte[] data, int nrBytesRead);

    /// <summary>
    /// Wraps a TcpClient using Begin/End calls. After connecting it keeps one read outstanding and
    /// passes each batch to ResultProcessDelegate on a thread-pool thread.
    /// </summary>
    public class AsyncTcpClient
    {
        /// <summary>
        /// Invoked from ReadCallback for every non-empty batch. Its return value is ignored.
        /// </summary>
        private ResultProcess_delegate m_resultProcessDelegate = null;
        private string m_id = string.Empty;

	    #region Properties and Events

        /// <summary>
        /// Provides functions for processing of the callback
        /// </summary>
        public ResultProcess_delegate ResultProcessDelegate
        {
            get { return m_resultProcessDelegate; }
            set { m_resultProcessDelegate = value; }
        }

        /// <summary>
        /// Id of client
        /// Obmeno: e.g. 192.168.1.1_22201
        /// mobatime: e.g. Moba_0011_5001 
        /// </summary>
        public string Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

	    #endregion Properties and Events


	    #region Constructors

        /// <summary>
        /// Constructs an AsyncTcpClient for the supplied IP address and port.
        /// </summary>
        /// <param name="address">The IP address of the server to which to connect.</param>
        /// <param name="port">The port to which to connect.</param>
        /// <remarks>Creation with IP address</remarks>
        public AsyncTcpClient(IPAddress address, int port, string id) :
            this(new IPAddress[] { address }, port, id) { m_id = id; }

        /// <summary>
        /// Constructs an AsyncTcpClient for the supplied IP addresses and port.
        /// </summary>
        /// <param name="addresses">The IP addresses of the server to which to connect.</param>
        /// <param name="port">The port to which to connect.</param>
        /// <remarks>Creation with IP addresses</remarks>
        public AsyncTcpClient(IPAddress[] addresses, int port, string id) :
            this(port)
        {
            this.addresses = addresses;
            m_id = id;
        }

        /// <summary>
        /// Constructs an AsyncTcpClient for the supplied host name and port.
        /// </summary>
        /// <param name="hostNameOrAddress">The name of the host to which to connect.</param>
        /// <param name="port">The port to which to connect.</param>
        /// <remarks>Creation with host name</remarks>
        public AsyncTcpClient(string hostNameOrAddress, int port) :
            this(port)
        {
            // Only the host-name constructor creates this event. Connect() checks it for null to
            // decide whether it must wait for the DNS lookup.
            addressesSet = new ManualResetEvent(false);

            // The lookup runs in the background. addresses stays null until
            // GetHostAddressesCallback sets it.
            Dns.BeginGetHostAddresses(hostNameOrAddress, GetHostAddressesCallback, null);
        }

        /// <summary>
        /// Constructs an AsyncTcpClient for the supplied host (host name or IP address(es)) and port, and begins connecting.
        /// </summary>
        /// <param name="port">The port to which to connect.</param>
        /// <remarks>Initialization to port (down level constructor)</remarks>
        private AsyncTcpClient(int port)
        {
            // Negative ports are rejected here. A port above 65535 is left for the connect call to
            // reject.
            if (port < 0)
                throw new ArgumentException();

            this.port = port;

            // One TcpClient per instance. After Close() it cannot be reused, so connecting again
            // needs a new AsyncTcpClient.
            tcpClient = new TcpClient();

            // On .NET Framework, Encoding.Default is the system ANSI code page, so string payloads
            // depend on the machine's settings.
            Encoding = Encoding.Default;
        }
        #endregion Constructors


        #region Properties
        /// <summary>
        /// Gets or sets the encoding used for the light-weight stream.
        /// </summary>
        public Encoding Encoding { get; set; }

        /// <summary>
        /// Gets whether this AsyncTcpClient is connected to a remote host.
        /// </summary>
        /// <remarks>State check for connected member client</remarks>
        public bool Connected
        {
            get
            {
                // Reflects the socket state as of the last I/O. A peer that vanished without
                // closing still reads as connected.
                if (tcpClient != null)
                    return tcpClient.Connected;
                else return false;
            }
        }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Establishes a connection with a remote host.
        /// </summary>
        public void Connect()
        {

            // block until hostname lookup is complete
            if (addressesSet != null)
            {
                try
                {
                    // A ManualResetEvent stays set once the lookup is done, so every Connect()
                    // after the lookup passes here.
                    addressesSet.WaitOne();
                }
                catch (Exception e)
                {
                    Logger.writeToLogFile("*** (Connect) WaitOne failed! ***" + e.Message);
                }
            }

            // Reset for each attempt. ConnectCallback compares this count against
            // addresses.Length.
            Interlocked.Exchange(ref failedConnectionCount, 0);

            // Needs at least one address. An empty array throws here, before any connect is
            // started.
            Logger.writeToLogFile("address: " + addresses[0].ToString() + "; port: " + port.ToString());

            // Returns at once. ConnectCallback runs later on a pool thread, so Connected is not
            // yet true when this returns.
            tcpClient.BeginConnect(addresses, port, ConnectCallback, null);
        }

        /// <summary>
        /// Close the connection with remote host.
        /// </summary>
        /// <remarks>close of tcp connection</remarks>
        public void Close()
        {
            try
            {
                // Closing ends the pending BeginRead. Its EndRead then throws, and ReadCallback
                // stops the read loop.
                tcpClient.Close();
            }
            catch
            {
                Logger.writeToLogFile("*** Close of tcp connection failed! ***");
            }
        }

        /// <summary>
        /// Write string to network stream.
        /// </summary>
        /// <param name="data">The string to send.</param>
        /// <remarks>Write data to NetworkStream.</remarks>
        public void Write(string data)
        {
            // Characters the Encoding cannot represent are replaced before sending.
            byte[] message = Encoding.GetBytes(data);

            try
            {
                Write(message);
            }
            catch (Exception e)
            {
                Logger.writeToLogFile("Exception caught in write to networkstream; " + e.Message);
            }
        }

        /// <summary>
        /// Write bytes to network stream.
        /// </summary>
        /// <param name="bytes">The bytes to send.</param>
        /// <remarks>Write data to NetworkStream.</remarks>
        public void Write(byte[] bytes)
        {
            try
            {
                // GetStream throws when not connected or after Close. The exception is logged and
                // rethrown.
                NetworkStream stream = tcpClient.GetStream();
                // The array is used until the write completes, so the caller must not change it
                // afterwards.
                stream.BeginWrite(bytes, 0, bytes.Length, WriteCallback, null);
            }
            catch (Exception e)
            {
                Logger.writeToLogFile("Exception caught in BeginWrite to networkstream; " + e.Message);

                // Write(string) catches this. Other callers must handle it themselves.
                throw ((Exception)e);
            }
        }
        #endregion Methods


        #region Event Handlers
        /// <summary>
        /// Obtains data from a NetworkStream.
        /// </summary>
        private void WriteCallback(IAsyncResult result)
        {
            try
            {
                NetworkStream stream = tcpClient.GetStream();
                // Send errors surface only here and are only logged, so the caller of Write never
                // learns of them.
                stream.EndWrite(result);
            }
            catch (Exception e)
            {
                Logger.writeToLogFile("Exception caught in EndWrite to networkstream; " + e.Message);
            }
        }

        /// <summary>
        /// Handles the result of the connection attempt initiated by a call to Connect().
        /// </summary>
        /// <param name="result">The result of the asynchronous operation.</param>
        private void ConnectCallback(IAsyncResult result)
        {
            // Complete the connection.
            try
            {
                tcpClient.EndConnect(result);
            }
            catch (Exception err)
            {
                Interlocked.Increment(ref failedConnectionCount);
                // With a single address, the first failure makes the count 1 >= 1. The attempt
                // then ends with only a log entry.
                if (failedConnectionCount >= addresses.Length)
                {
                    Logger.writeToLogFile("*** (Connect Callback) connection failed ... ***; addr.length: " + addresses.Length.ToString() + "failcount: " + failedConnectionCount.ToString()
                        + "\nMsg: " + err.Message);
                    return;
                }
                return;
            }

            NetworkStream stream = tcpClient.GetStream();
            // One buffer, sized from ReceiveBufferSize, is reused for every read, so each batch
            // overwrites the previous one.
            byte[] bytes = new byte[tcpClient.ReceiveBufferSize];

            // The buffer travels as AsyncState so that ReadCallback can find it again.
            if (stream != null)
                try
                {
                    // Read the first batch of the TcpServer response bytes.
                    stream.BeginRead(bytes, 0, bytes.Length, ReadCallback, bytes);
                }
                catch (Exception err)
                {
                    Logger.writeToLogFile("*** (ConnectCallback) read from networkstream failed ... ***: " + err.Message);
                }
        }

        /// <summary>
        /// Obtains data from a NetworkStream.
        /// </summary>
        private void ReadCallback(IAsyncResult result)
        {
            int bytesRead;
            NetworkStream stream;
            try
            {
                stream = tcpClient.GetStream();
                // EndRead throws once the client is closed. The loop then ends without starting a
                // new read.
                bytesRead = stream.EndRead(result);
            }
            catch (Exception e)
            {
                Logger.writeToLogFile("*** (ReadCallback) read from networkstream failed ... ***: " + e.Message);

                return;
            }

            // Zero bytes means the peer closed its side. No further read is started, so this
            // client stops receiving for good.
            if (bytesRead == 0)
            {
                Logger.writeToLogFile("*** (ReadCallback) connection has been closed.  ");

                return;
            }

            byte[] bytes = result.AsyncState as byte[];
            string body = Encoding.GetString(bytes, 0, bytesRead);

            // Runs before the next read is started. A slow delegate delays receiving, but the
            // buffer stays unchanged while it runs.
            if (ResultProcessDelegate != null)
            {
                // Only the first bytesRead entries of bytes are valid. The rest may hold data from
                // earlier reads.
                ResultProcessDelegate(bytes, bytesRead);
            }

            // Chaining the next read from inside the callback is the only thing that keeps the
            // client receiving.
            try
            {
                // Read the batch of the TcpServer response bytes.
                stream.BeginRead(bytes, 0, bytes.Length, ReadCallback, bytes);
            }
            catch (Exception e1)
            {
                Logger.writeToLogFile("(ReadCallback) Error reading from network stream: " + e1.Message); ;
            }
        }

        /// <summary>
        /// Handles the result of a DNS query initiated by a call to Connect().
        /// </summary>
        /// <param name="result">The result of the asynchronous operation.</param>
        private void GetHostAddressesCallback(IAsyncResult result)
        {
            // Get the results of the DNS query.
            try
            {
                addresses = Dns.EndGetHostAddresses(result);
            }
            catch (Exception e)
            {
                Logger.writeToLogFile("*** (GetHostAddressesCallback) host name lookup failed ... ***: " + e.Message);
            }

            // Signal the original thread, which may be blocked, that the DNS query is complete.
            ((ManualResetEvent)addressesSet).Set();
        }
        #endregion Event Handlers


        #region Fields
        /// <summary>
        /// Set by the IP-address constructors, or later by GetHostAddressesCallback. Connect()
        /// reads it only after the wait.
        /// </summary>
        private IPAddress[] addresses;
        private int port;
        /// <summary>
        /// Non-null only when the instance was built from a host name.
        /// </summary>
        private WaitHandle addressesSet;
        private TcpClient tcpClient;
        /// <summary>
        /// Changed with Interlocked because ConnectCallback runs on a pool thread.
        /// </summary>
        private int failedConnectionCount;
        #endregion Fields
    }
}
