/*
 * Checks whether a TCP connection to a literal IP address and port opens within waitTimeSpan
 * milliseconds, then closes it at once. Connection.Connect uses it as a reachability probe before
 * the real connect.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace VelmeVex
{
    public static class TestConnection
    {
        public static bool TestTcpConnection(string ipAddress, Int32 Port, Int32 waitTimeSpan, out string details)
        {
            TcpClient testClient = new TcpClient();
            IPAddress iPA = IPAddress.Parse(ipAddress);

            var result = testClient.BeginConnect(iPA, Port, null, null);
            var success = result.AsyncWaitHandle;

            NetworkStream stream = null;

            details = string.Empty;

            try
            {
                // On timeout it returns false with details left empty; only a connect error fills
                // details.
                if (!result.AsyncWaitHandle.WaitOne(waitTimeSpan, false))
                {
                    success.Close();
                    testClient.Client.Disconnect(false);
                    testClient.Close();
                    testClient = null;

                    return false;
                }

                // we have connected
                testClient.EndConnect(result);
                // Getting the stream confirms the socket is usable; it is closed in finally along
                // with the client.
                stream = testClient.GetStream();

            }
            catch (Exception e)
            {
                details = "Verbindungsaufbau fehlgeschlagen; Systemmeldung: " + e.Message;

                return false;
            }
            finally
            {
                success.Close();
                if (stream != null)
                    stream.Close();

                if (testClient != null)
                {
                    testClient.Close();
                    testClient = null;
                }

            }
            return true;
        }
    }
}
