/*
 * Wraps a SerialPort so that each chunk of received bytes reaches subscribers through OnReceiving,
 * raised on the port's event thread. Callers open with OpenConn, send with Transmit, and end with
 * CloseConn or Dispose.
 */
using System;
using System.IO.Ports;

namespace obmeno.Util
{
    public class DataStreamEventArgs : EventArgs
    {
        public DataStreamEventArgs(byte[] bytes) { Response = bytes; }
        public byte[] Response { get; private set; }
    }

    /// <summary>Serial port that raises OnReceiving with every block read.</summary>
    public class SerialClient : IDisposable
    {
        private readonly SerialPort port;
        public event EventHandler<DataStreamEventArgs> OnReceiving;

        public SerialClient(string portName, int baudrate)
        {
            port = new SerialPort(portName, baudrate);
            port.DataReceived += delegate
            {
                try
                {
                    // BytesToRead is a snapshot, and Read may return fewer bytes, so the array is
                    // trimmed to n; an empty read raises no event.
                    var buf = new byte[port.BytesToRead];
                    int n = port.Read(buf, 0, buf.Length);
                    if (n < buf.Length) Array.Resize(ref buf, n);
                    var h = OnReceiving;
                    if (h != null && n > 0) h(this, new DataStreamEventArgs(buf));
                }
                catch (Exception ex) { Logger.writeToLogFile("SerialClient: " + ex.Message); }
            };
        }

        public bool OpenConn()
        {
            // A port that cannot be opened (in use or missing) is logged and reported as false.
            try { port.Open(); return true; }
            catch (Exception ex) { Logger.writeToLogFile("SerialClient " + port.PortName + ": " + ex.Message); return false; }
        }

        /// <summary>
        /// Writes to a closed port are dropped silently.
        /// </summary>
        public void Transmit(byte[] data) { if (port.IsOpen) port.Write(data, 0, data.Length); }

        public void CloseConn() { if (port.IsOpen) port.Close(); }

        public void Dispose() { CloseConn(); port.Dispose(); }
    }
}
