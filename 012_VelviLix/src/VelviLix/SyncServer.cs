using System;
using System.Net;
using System.Net.Sockets;

namespace VelviLix
{
    /// <summary>
    /// Loopback TCP server for a single client. Bytes it receives go to the pipe, and Send writes
    /// pipe data back to that client.
    /// </summary>
    public class SyncServer
    {
        public int Port { get; set; }

        private Socket handler = null;

        public SyncServer(int port)
        {
            Port = port;
        }

        public void StartListening()
        {
            // Data buffer for incoming data.
            byte[] bytes = null;

            // Establish the local endpoint for the socket.
            IPAddress ipAddress = IPAddress.Loopback;
            IPEndPoint localEndPoint = new IPEndPoint(ipAddress, this.Port);

            // Create a TCP/IP socket.
            Socket listener = new Socket(ipAddress.AddressFamily,
                SocketType.Stream, ProtocolType.Tcp);

            // Bind the socket to the local endpoint and 
            // listen for incoming connections.
            try
            {
                listener.Bind(localEndPoint);
                listener.Listen(10);

                // Only one connection is ever accepted. Further clients wait in the backlog.
                handler = listener.Accept();

                // The loop is left when the client closes the connection, or by an exception,
                // for example when Disconnect closes the handler during Receive.
                while (true)
                {
                    // A read returns at most 1000 bytes. TCP keeps no message boundaries, so a
                    // chunk may hold part of a sentence or several sentences.
                    bytes = new byte[1000];

                    int bytesRec = handler.Receive(bytes);

                    if (bytesRec == 0)
                        break;

                    if (bytesRec > 0)
                    {
                        byte[] msg = new byte[bytesRec];
                        Array.Copy(bytes, msg, bytesRec);
                        Control.connCallBack.pipeProxy.Send("Navi_169.254.1.200_10001", msg, msg.Length);
                    }

                }

            }
            catch (Exception e)
            {
                obmeno.Util.Logger.writeToLogFile(e.ToString());
            }
            finally
            {
                listener.Close();
            }

            obmeno.Util.Logger.writeToLogFile("\nStartListening " + ipAddress.ToString() + ":" + this.Port + " done");
        }
        public void Send(byte[] data)
        {
            if (handler != null)
                handler.Send(data);
        }

        public void Close()
        {
            obmeno.Util.Logger.writeToLogFile("\nClose() received");
            if (handler != null)
            {
                Disconnect();
            }
        }

        /// <summary>
        /// handler is set to null, so a second Close or Disconnect does nothing.
        /// </summary>
        public void Disconnect()
        {
            obmeno.Util.Logger.writeToLogFile("\nDisconnect() received");
            if (handler != null)
            {
                handler.Shutdown(SocketShutdown.Both);
                handler.Close();
                handler = null;
            }
        }

    }
}
