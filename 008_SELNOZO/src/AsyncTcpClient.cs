/*
 * Wraps a TcpClient in the Begin/End asynchronous pattern. The target addresses come from the
 * constructor or from an asynchronous DNS lookup that Connect waits for through a
 * ManualResetEvent. Connect starts the connect and returns at once. On success, ConnectCallback
 * starts a read loop in which ReadCallback hands each received chunk to ResultProcessDelegate and
 * then posts the next read into the same buffer, until the peer closes the stream or a read fails.
 * Errors are logged rather than thrown, except that Write(byte[]) rethrows.
 */
using System;
using System.Net;
using System.Text;
using System.Net.Sockets;
using System.Threading;
using obmeno.Util;

namespace SELNOZO
{
    public class AsyncTcpClient
    {
        /// <summary>
        /// The delegate receives the shared receive buffer and the count of valid bytes at its
        /// start. The same array is overwritten by the next read once the delegate returns, so
        /// anything kept must be copied. ReadCallback ignores the return value.
        /// </summary>
        public delegate bool ResultProcess_delegate(byte[] data, int nrBytesRead);
        private ResultProcess_delegate m_resultProcessDelegate = null;        
        public ResultProcess_delegate ResultProcessDelegate
        {
            get { return m_resultProcessDelegate; }
            set { m_resultProcessDelegate = value; }
        }

        private string m_id = string.Empty;

        public string Id
        {
            get { return m_id; }
            set { m_id = value; }
        }


        /// <summary>
        /// Id is already set by the array constructor this chains to.
        /// </summary>
        public AsyncTcpClient(IPAddress address, int port, string id) : this(new IPAddress[]{address}, port,id)
        {
            m_id = id;
        }

        public AsyncTcpClient(IPAddress[] addresses, int port, string id) : this(port)
        {
            this.addresses = addresses;
            m_id = id;
        }

        /// <summary>
        /// Id is not set here, and Connect blocks until GetHostAddressesCallback signals
        /// addressesSet.
        /// </summary>
        public AsyncTcpClient(string hostNameOrAddress, int port) : this(port)
        {
            this.addressesSet = new ManualResetEvent(false);
            Dns.BeginGetHostAddresses(hostNameOrAddress, GetHostAddressesCallback, null);
        }        
           

        private IPAddress[] addresses;
        private int port;
        private WaitHandle addressesSet;        
        private TcpClient tcpClient;
        /// <summary>
        /// Counts failed connect callbacks since the last Connect; ConnectCallback logs only once
        /// this reaches the number of addresses.
        /// </summary>
        private int failedConnectionCount;        

        /// <summary>
        /// All public constructors chain here: it rejects a negative port and creates the single
        /// TcpClient this instance uses. Encoding.Default depends on the platform and governs
        /// string conversion in Write and ReadCallback.
        /// </summary>
        private AsyncTcpClient(int port)
        {
            if (port < 0)
                throw new ArgumentException();

            this.port = port;
            this.tcpClient = new TcpClient();
            this.Encoding = Encoding.Default;
        }

        public Encoding Encoding
        {
            get;
            set;
        }

        /// <summary>
        /// TcpClient.Connected reflects the socket state as of the last operation, so it can stay
        /// true for a while after the peer has gone.
        /// </summary>
        public bool Connected
        {
            get 
            {
                if (tcpClient != null)
                    return tcpClient.Connected;
                else
                    return false;
            }
        }

        /// <summary>
        /// Returns right after BeginConnect; success is known only once ConnectCallback has run,
        /// which is why Connection.Connect checks Connected after a pause.
        /// </summary>
        public void Connect()
        {
            if (addressesSet != null)
            {
                try
                {
                    addressesSet.WaitOne();
                }
                catch (Exception ex)
                {
                    Logger.writeToLogFile("*** (Connect) WaitOne failed! ***" + ex.Message);
                }
            }

            Interlocked.Exchange(ref failedConnectionCount, 0);

            // If host resolution failed, addresses is still null and this line throws to the
            // caller.
            Logger.writeToLogFile("address: " + addresses[0].ToString() + "; port: " +this.port.ToString());
            
            tcpClient.BeginConnect(addresses, port, ConnectCallback, null);
        }

        public void Close()
        {
            try
            {
                tcpClient.Close();
            }
            catch
            {
                Logger.writeToLogFile("*** Close of tcp connection failed! ***");
            }
        }

        public void Write(string data)
        {
            byte[] d = Encoding.GetBytes(data);
            try
            {
                Write(d);
            }
            catch (System.Exception ex) 
            {
                Logger.writeToLogFile("Exception caught in write to networkstream; " + ex.Message);
            }

        }

        /// <summary>
        /// Starts an asynchronous write and returns, and WriteCallback completes it. A failure to
        /// begin is logged and rethrown, whereas Write(string) catches it.
        /// </summary>
        public void Write(byte[] bytes)
        {
            try
            {
                var ns = tcpClient.GetStream();
                ns.BeginWrite(bytes, 0, bytes.Length, WriteCallback, null);
            }
            catch (System.Exception ex)
            {
                Logger.writeToLogFile("Exception caught in BeginWrite to networkstream; " + ex.Message);
                throw ex;
            }
        }

        private void WriteCallback(IAsyncResult result)
        {
            try
            {
                var ns = tcpClient.GetStream();
                ns.EndWrite(result);
            }
            catch (System.Exception ex)
            {
                Logger.writeToLogFile("Exception caught in EndWrite to networkstream; " + ex.Message);
            }
        }

        /// <summary>
        /// With a single address the first failure is logged at once, since a count of 1 is not
        /// below a length of 1. With more addresses, nothing is logged until the count reaches
        /// their number.
        /// </summary>
        private void ConnectCallback(IAsyncResult result)
        {
            try
            {
                tcpClient.EndConnect(result);
            }
            catch (Exception ex)
            {                
                Interlocked.Increment(ref failedConnectionCount);
                if (failedConnectionCount < addresses.Length) return;

                Logger.writeToLogFile("*** (Connect Callback) connection failed ... ***; addr.length: " + addresses.Length.ToString() + "failcount: " + failedConnectionCount.ToString() + "\nMsg: " + ex.Message);
                return;
            }

            var ns = tcpClient.GetStream();
            var buffer = new Byte[tcpClient.ReceiveBufferSize];
            if (ns != null)
            {
                try
                {
                    // The buffer is passed as state so ReadCallback recovers the same array and
                    // reuses it for every read.
                    ns.BeginRead(buffer, 0, buffer.Length, ReadCallback, buffer);
                }
                catch (Exception ex)
                {
                    Logger.writeToLogFile("*** (ConnectCallback) read from networkstream failed ... ***: " + ex.Message);
                }
               
            }
        }

        private void ReadCallback(IAsyncResult result)
        {
            int bytesRead;
            NetworkStream ns;

            try
            {
                ns = tcpClient.GetStream();
                bytesRead = ns.EndRead(result);
            }
            catch (Exception ex)
            {
                Logger.writeToLogFile("*** (ReadCallback) read from networkstream failed ... ***: " + ex.Message);
                return;
            }

            // No new read is posted in this branch, so the receive loop ends.
            if (bytesRead == 0)
            {
                // The server closed the connection!
                Logger.writeToLogFile("*** (ReadCallback) connection has been closed.  ");
            }
            else
            {
                var buffer = result.AsyncState as byte[];
                string text = Encoding.GetString(buffer, 0 , bytesRead);

                if (this.ResultProcessDelegate != null)
                {                        
                        // Runs synchronously on the I/O completion thread, and the next read is
                        // not posted until it returns, so slow processing delays reception.
                        this.ResultProcessDelegate(buffer, bytesRead);
                }

                try
                {
                    // Start a new asynchronous read into the same buffer.
                    ns.BeginRead(buffer, 0, buffer.Length, ReadCallback, buffer);
                }
                catch (Exception ex)
                {
                    Logger.writeToLogFile("(ReadCallback) Error reading from network stream: " + ex.Message);                    
                }                
            }
        }

        /// <summary>
        /// Signals addressesSet in finally so a failed lookup cannot leave Connect waiting forever;
        /// addresses then stays null.
        /// </summary>
        private void GetHostAddressesCallback(IAsyncResult result)
        {
            try
            {
                this.addresses = Dns.EndGetHostAddresses(result);
            }
            catch (Exception ex)
            {
                Logger.writeToLogFile("*** (GetHostAddressesCallback) host name resolution failed ***: " + ex.Message);
            }
            finally
            {
                ((ManualResetEvent)this.addressesSet).Set();
            }
        }




    }
}
