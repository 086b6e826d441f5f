/*
 * Checks whether a TCP endpoint accepts a connection within a time limit by opening a connection
 * and closing it at once; connection errors are reported through the out string.
 */
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace SELNOZO
{
    public static class TestConnection
    {
        /// <summary>
        /// Test TCP/IP Connection
        /// </summary>
        public static bool TestTcpConnection(string ipAddress, int Port, int waitTimeSpan, out string details)
        {
            // IPAddress.Parse and BeginConnect run before the try, so a malformed address throws
            // to the caller instead of returning false.
            var tcpClient = new TcpClient();
            IPAddress remIPAddress = IPAddress.Parse(ipAddress);
            var v = tcpClient.BeginConnect(remIPAddress, Port, null, null);
            var waitHandle = v.AsyncWaitHandle;
            NetworkStream ns = null;
            details = string.Empty;
            try
            {
                // waitTimeSpan is in milliseconds. A timeout returns false with details left
                // empty, whereas a connection error fills details.
                if (!v.AsyncWaitHandle.WaitOne(waitTimeSpan, false))
                {
                    waitHandle.Close();
                    tcpClient.Client.Disconnect(false);
                    tcpClient.Close();
                    tcpClient = null;

                    return false;
                }

                // EndConnect raises a refused or failed connection, which the catch turns into
                // false along with the system message.
                tcpClient.EndConnect(v);
                ns = tcpClient.GetStream();
            }
            catch(System.Exception ex)
            {
                details = "Verbindungsaufbau fehlgeschlagen; Systemmeldung: " + ex.Message.ToString();
                return false;
            }
            finally
            {
                // The finally block closes the wait handle, the stream and the client on every
                // path, including both early returns.
                waitHandle.Close();
                if (ns != null) ns.Close();
                if (tcpClient != null)
                {
                    tcpClient.Close();
                    tcpClient = null;
                }
            }

            return true;
        }

    }
}
