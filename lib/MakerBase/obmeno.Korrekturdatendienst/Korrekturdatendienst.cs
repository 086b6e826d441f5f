/*
 * Finds out which kind of rover is attached, over TCP or serial, by sending a probe line and
 * matching the reply. It then runs a client of the local correction-data service. The client
 * announces the rover type and resends the latest GGA sentence on a timer. Each received block of
 * correction bytes goes to a delegate. Starten_Navi opens the connection and starts the timer, and
 * Beenden_Navi tears both down in that order.
 */
using System;
using System.IO.Ports;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using obmeno.Util;

namespace obmeno.Korrekturdatendienst
{
    public enum eRoverType { eRoverTypeTPS, eRoverTypeHiTarget }

    public interface IRoverWhoIsWho
    {
        eRoverType GetType(ConnectionMode mode, string ip, int port, string comPort, int baudrate);
    }

    /// <summary>Asks the receiver who it is ("HLOG DEV HTB"); a HiTarget answers "&lt;LOG OK&gt;... DEV HTB V90 Plus", every other one counts as TPS.</summary>
    public class RoverWhoIsWho : IRoverWhoIsWho
    {
        /// <summary>
        /// The pattern is not anchored, so the reply may hold other text around it; because '.'
        /// skips newlines, "&lt;LOG OK&gt;" and "DEV HTB V90 Plus" must be on one line with at
        /// least one character between them.
        /// </summary>
        private static readonly Regex hiTarget = new Regex("<LOG OK>.+DEV HTB V90 Plus");
        private const string Probe = "HLOG DEV HTB\r\n";

        public eRoverType GetType(ConnectionMode mode, string ip, int port, string comPort, int baudrate)
        {
            // Starting empty means a failed connect, timeout, exception, or ConnFile/None mode all
            // fall through to eRoverTypeTPS at the final match.
            string answer = string.Empty;
            try
            {
                if (mode == ConnectionMode.ConnTcp)
                    using (var c = new TcpClient())
                    {
                        // The connect is given at most 2 s, and the device is not probed when it
                        // times out.
                        if (!c.ConnectAsync(ip, port).Wait(2000)) return eRoverType.eRoverTypeTPS;
                        var s = c.GetStream();
                        // Probe.Length works as a byte count because ASCII encodes one byte per
                        // character.
                        s.Write(Encoding.ASCII.GetBytes(Probe), 0, Probe.Length);
                        s.ReadTimeout = 1000;
                        var buf = new byte[4096];
                        // Only one Read is done, so only the first block that arrives is matched;
                        // no data within 1 s throws, which is logged and leaves the answer empty.
                        answer = Encoding.ASCII.GetString(buf, 0, s.Read(buf, 0, buf.Length));
                    }
                else if (mode == ConnectionMode.ConnSerial)
                    using (var p = new SerialPort(comPort, baudrate) { ReadTimeout = 1000 })
                    {
                        p.Open();
                        p.Write(Probe);
                        // The reply must arrive within this pause, because ReadExisting only takes
                        // what is already buffered.
                        Thread.Sleep(500);
                        answer = p.ReadExisting();
                    }
            }
            catch (Exception ex) { Logger.writeToLogFile("RoverWhoIsWho: " + ex.Message); }
            return hiTarget.IsMatch(answer) ? eRoverType.eRoverTypeHiTarget : eRoverType.eRoverTypeTPS;
        }
    }

    public delegate void OnReceiving_delegate(byte[] data, int length);

    /// <summary>
    /// Client of the local correction-data service (127.0.0.1:2707): sends the rover's last GGA sentence every
    /// interval and hands each block of correction bytes to OnReceiving_Delegate.
    /// </summary>
    public class clKDD
    {
        public const int Port = 2707;
        public OnReceiving_delegate OnReceiving_Delegate;
        /// <summary>Last GGA sentence of the rover (NMEA text).</summary>
        public string GGA = string.Empty;
        private AsyncTcpClient client;
        private Timer timer;

        /// <summary>
        /// intervalMs is both the first delay and the period: 1000 sends the first GGA after 1 s,
        /// then once every second. A failed connect is logged and returns false with client
        /// cleared.
        /// </summary>
        public bool Starten_Navi(eRoverType type, int intervalMs)
        {
            try
            {
                client = new AsyncTcpClient("127.0.0.1", Port);
                client.ResultProcessDelegate = (data, n) =>
                {
                    var d = OnReceiving_Delegate;
                    // The block is copied because AsyncTcpClient reuses its 8192-byte buffer for
                    // the next read; returning true keeps reading.
                    if (d != null) { var copy = new byte[n]; Array.Copy(data, copy, n); d(copy, n); }
                    return true;
                };
                client.Connect();
                // The enum is written by its name, e.g. "ROVER eRoverTypeTPS".
                client.Write("ROVER " + type + "\r\n");
                timer = new Timer(delegate
                {
                    // Nothing is sent until the caller fills GGA; write errors are swallowed
                    // because an unhandled exception on a timer thread would end the process.
                    try { if (!string.IsNullOrEmpty(GGA)) client.Write(GGA.TrimEnd() + "\r\n"); } catch (Exception) { }
                }, null, intervalMs, intervalMs);
                return true;
            }
            catch (Exception ex)
            {
                Logger.writeToLogFile("Korrekturdatendienst not reachable: " + ex.Message);
                client = null;
                return false;
            }
        }

        public void Beenden_Navi()
        {
            // The timer is disposed before the client is closed, so no new GGA sends start on a
            // closing connection.
            if (timer != null) timer.Dispose();
            timer = null;
            if (client != null) client.Close();
            client = null;
        }
    }
}
