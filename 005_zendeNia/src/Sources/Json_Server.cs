/*
 * Runs a TCP listener that accepts any number of clients and pushes ASCII text to them.
 * SetupServer binds, listens and starts an accept loop in which AcceptCallback adds each new
 * socket to clientSockets and re-arms itself. SendText works on a snapshot of that list taken
 * under its lock: it starts an asynchronous send to each connected socket and drops the others,
 * and SendCallback completes the sends. CloseAllSockets closes every listed client and the
 * listener and clears IsSetup. All state is static, so there is one server per process.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.Net.Sockets;

namespace zendeNia.Sources
{
    public class Json_Server
    {
        private static Socket serverSocket;
        private static readonly List<Socket> clientSockets = new List<Socket>();
        private const int BUFFER_SIZE = 2048;
        /// <summary>
        /// One receive buffer is shared by every client; ReceiveCallback copies out the received
        /// bytes before re-arming the read into it.
        /// </summary>
        private static readonly byte[] buffer = new byte[BUFFER_SIZE];
        public static bool IsSetup { get; set; } = false;
        public static void SetupServer(IPAddress _IP, int _Port)
        {
            serverSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            Console.WriteLine("Setting up server...");
            serverSocket.Bind(new IPEndPoint(_IP, _Port));
            serverSocket.Listen(0);
            serverSocket.BeginAccept(AcceptCallback, null);
            Console.WriteLine("Server setup complete");
            IsSetup = true;
        }

        /// <summary>
        /// Close all connected client (we do not need to shutdown the server socket as its connections
        /// are already closed with the clients).
        /// </summary>
        public static void CloseAllSockets()
        {
            foreach (Socket socket in clientSockets)
            {
                // Shutdown errors are ignored, so a socket that was already reset or disposed is
                // still closed.
                try
                {
                    socket.Shutdown(SocketShutdown.Both);
                }
                catch (SocketException) { }
                catch (ObjectDisposedException) { }
                socket.Close();
            }
            if (serverSocket != null)
                serverSocket.Close();
            IsSetup = false;
        }

        private static void AcceptCallback(IAsyncResult AR)
        {
            Socket socket;

            try
            {
                socket = serverSocket.EndAccept(AR);
            }
            catch (ObjectDisposedException)
            {
                // Once the listener is closed, EndAccept throws ObjectDisposedException; returning
                // without BeginAccept ends the accept loop.
                return;
            }
            catch (SocketException)
            {
                // A failed accept of one client re-arms the loop so later clients can still
                // connect.
                serverSocket.BeginAccept(AcceptCallback, null);
                return;
            }

            lock (clientSockets) clientSockets.Add(socket);
            // Re-arming only after each accept keeps a single pending accept at a time.
            serverSocket.BeginAccept(AcceptCallback, null);
        }
         public static void SendText(string _Text)
        {

            // ASCII encoding replaces any character outside 0–127 with '?'.
            byte[] data = Encoding.ASCII.GetBytes(_Text);
            List<Socket> sockets;
            // Sending from a copy lets the loop remove dead sockets, and lets AcceptCallback add
            // new ones, without changing the collection being enumerated.
            lock (clientSockets) sockets = clientSockets.ToList();
            foreach (Socket socket in sockets)
            {
                // Connected reflects the state as of the last operation, so a peer that has gone
                // away is dropped only after a send to it has failed.
                if (socket.Connected)
                    socket.BeginSend(data, 0, data.Length, SocketFlags.None, SendCallback, socket);
                else
                    lock (clientSockets) clientSockets.Remove(socket);
            }
        }

        private static void SendCallback(IAsyncResult AR)
        {
            Socket socket = (Socket)AR.AsyncState;
            // A failed send throws here on a thread-pool thread; it is caught, and the socket is
            // dropped by a later SendText call.
            try
            {
                socket.EndSend(AR);
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        /// <summary>
        /// Completes a read into the shared buffer, copies the received bytes into a fresh array,
        /// decodes them as ASCII and starts the next read on the same socket with this method as
        /// the callback.
        /// </summary>
        private static void ReceiveCallback(IAsyncResult AR)
        {
            Socket current = (Socket)AR.AsyncState;
            int received;

            try
            {
                received = current.EndReceive(AR);
            }
            catch (SocketException)
            {
                Console.WriteLine("Client forcefully disconnected");
                // Don't shutdown because the socket may be disposed and its disconnected anyway.
                current.Close();
                clientSockets.Remove(current);
                return;
            }

            // Copying exactly the received count keeps bytes left from earlier, longer reads out
            // of the decoded text.
            byte[] recBuf = new byte[received];
            Array.Copy(buffer, recBuf, received);
            string text = Encoding.ASCII.GetString(recBuf);

            current.BeginReceive(buffer, 0, BUFFER_SIZE, SocketFlags.None, ReceiveCallback, current);
        }
    }
}
