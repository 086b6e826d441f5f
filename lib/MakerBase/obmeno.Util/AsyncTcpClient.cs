using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace obmeno.Util
{
    /// <summary>Called for each block received; returning false stops reading.</summary>
    public delegate bool ResultProcess_delegate(byte[] data, int nrBytesRead);

    public enum ConnectionMode { ConnSerial, ConnTcp, ConnFile, None }

    /// <summary>TCP client that reads asynchronously and hands every received block to ResultProcessDelegate.</summary>
    public class AsyncTcpClient
    {
        private readonly string host;
        private readonly IPAddress address;
        private readonly int port;
        private TcpClient client;
        private NetworkStream stream;
        private readonly byte[] buffer = new byte[8192];

        public ResultProcess_delegate ResultProcessDelegate { get; set; }

        public AsyncTcpClient(string hostNameOrAddress, int port) { host = hostNameOrAddress; this.port = port; }

        public AsyncTcpClient(IPAddress address, int port) { this.address = address; this.port = port; }

        public bool Connected { get { return client != null && client.Connected; } }

        /// <summary>Connects (exceptions pass to the caller) and starts reading.</summary>
        public void Connect()
        {
            client = new TcpClient();
            if (address != null) client.Connect(address, port); else client.Connect(host, port);
            stream = client.GetStream();
            stream.BeginRead(buffer, 0, buffer.Length, ReadCallback, stream);
        }

        private void ReadCallback(IAsyncResult ar)
        {
            var s = (NetworkStream)ar.AsyncState;
            int n;
            try { n = s.EndRead(ar); }
            catch (Exception) { return; } // closed
            if (n <= 0) { Close(); return; }
            var handler = ResultProcessDelegate;
            if (handler != null && !handler(buffer, n)) return;
            try { s.BeginRead(buffer, 0, buffer.Length, ReadCallback, s); }
            catch (Exception) { }
        }

        public void Write(byte[] bytes)
        {
            if (stream != null) stream.Write(bytes, 0, bytes.Length);
        }

        public void Write(string data) { Write(Encoding.ASCII.GetBytes(data)); }

        /// <summary>One ASCII (SLCAN) frame to the CAN bus gateway, e.g. "t00020100"; the gateway needs the closing CR.</summary>
        public void WriteToCanbus(string frame) { Write(frame + "\r"); }

        public void Close()
        {
            var c = client;
            client = null;
            stream = null;
            if (c != null) c.Close();
        }
    }
}
