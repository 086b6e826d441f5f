// Stand-in for an outside device (not the real one): a TCP server on 127.0.0.1 that sends its frames
// in turn to every client and keeps what the clients write.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Devices
{
    public class DeviceServer : IDisposable
    {
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        readonly IList<byte[]> frames;
        readonly int intervalMs;
        readonly List<byte> received = new List<byte>();
        volatile bool stopped;

        public int Port { get; }

        public DeviceServer(IList<byte[]> frames, int intervalMs = 50)
        {
            this.frames = frames;
            this.intervalMs = intervalMs;
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public string ReceivedText { get { lock (received) return Encoding.ASCII.GetString(received.ToArray()); } }

        void Accept()
        {
            while (!stopped)
            {
                TcpClient c;
                try { c = listener.AcceptTcpClient(); } catch { return; }
                new Thread(() => Read(c)) { IsBackground = true }.Start();
                new Thread(() => Write(c)) { IsBackground = true }.Start();
            }
        }

        void Read(TcpClient c)
        {
            var buf = new byte[1024];
            try
            {
                int n;
                while ((n = c.GetStream().Read(buf, 0, buf.Length)) > 0)
                    lock (received) for (int i = 0; i < n; i++) received.Add(buf[i]);
            }
            catch { }
        }

        void Write(TcpClient c)
        {
            try
            {
                for (int i = 0; !stopped; i = (i + 1) % frames.Count)
                {
                    c.GetStream().Write(frames[i], 0, frames[i].Length);
                    Thread.Sleep(intervalMs);
                }
            }
            catch { }
            c.Close();
        }

        public void Dispose()
        {
            stopped = true;
            listener.Stop();
        }
    }
}
