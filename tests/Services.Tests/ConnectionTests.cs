/*
 * Drives the connection service through a duplex channel. ConnClient receives the service's
 * callbacks, keeping pushed bytes as text and info and exception events as strings. One test
 * checks that a simulated receiver's sentences arrive and that a sent command reaches it. The
 * other checks the report when no device answers and a retry once one listens. The id from
 * Subscribe is the key for Connect, Send and Connected.
 */
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Text;
using Devices;
using VelmeVex;
using Xunit;

namespace Services.Tests
{
    /// <summary>Client side of OBMENO-Connection as CyneLia uses it: records what the service pushes.</summary>
    [CallbackBehavior(UseSynchronizationContext = false, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class ConnClient : IConnCallback
    {
        /// <summary>
        /// Callbacks may run on several threads at once, so Data is touched only under its own
        /// lock.
        /// </summary>
        public readonly StringBuilder Data = new StringBuilder();
        /// <summary>
        /// Entries read "&lt;infoType&gt; &lt;id&gt;" for Info and "Exception &lt;message&gt;" for
        /// Exception, the forms the tests search for.
        /// </summary>
        public readonly ConcurrentQueue<string> Events = new ConcurrentQueue<string>();
        public string Text { get { lock (Data) return Data.ToString(); } }
        /// <summary>
        /// Only the first dataLen bytes of the buffer are decoded.
        /// </summary>
        public void DataReceived(string id, byte[] data, int dataLen, eClientType clientType) { lock (Data) Data.Append(Encoding.ASCII.GetString(data, 0, dataLen)); }
        public void TimeElapsed(string id) { }
        public void Info(string id, eInfoType infoType, eClientType clientType, string message) { Events.Enqueue(infoType + " " + id); }
        public void Error(string id, string message) { }
        public void Exception(string id, string message) { Events.Enqueue("Exception " + message); }
        public void Exit() { }
    }

    public class ConnectionTests
    {
        [Fact]
        public void Connect_RelaysDeviceBytes_AndSendsToDevice()
        {
            // Clears the static the connection fake test sets, so this test starts from the same
            // state whatever ran before.
            VelmeVex.Control.ConnectionFakeCallback = null;
            using (var gnss = new GnssReceiver(47.5, 9.25, 410.0, 90.0, 1.0, -2.0, 0.01, 0.02, 0.03))
            using (var host = Wcf.Host<ConnService, IConnService>(out string address))
            {
                var client = new ConnClient();
                var conn = Wcf.Client<IConnService>(client, address);
                Assert.True(conn.Subscribe(out string id, "Navi", "127.0.0.1", gnss.Port));
                Assert.Equal("Navi_127.0.0.1_" + gnss.Port, id);

                conn.Connect("Navi", "127.0.0.1", gnss.Port, id, 3000, eClientType.NMEA);

                // Both a GGA and an HRP sentence must come through, not just the first line of the
                // stream.
                Assert.True(Wcf.WaitFor(() => client.Text.Contains("$GPGGA,") && client.Text.Contains("$PSSN,HRP,")));
                Assert.Contains("ConnectFinished " + id, client.Events);

                // 12 is the byte length of the command including CR LF.
                conn.Send(id, Encoding.ASCII.GetBytes("$PCMD,1*00\r\n"), 12);
                Assert.True(Wcf.WaitFor(() => gnss.ReceivedText.Contains("$PCMD,1*00")));
            }
        }

        [Fact]
        public void Connect_NoDevice_ReportsPingFailed()
        {
            int port;
            // Disposing the receiver right after reading its port leaves a port with no listener.
            using (var gone = new GnssReceiver(0, 0, 0, 0, 0, 0, 0, 0, 0)) port = gone.Port; // a port nobody listens on any more
            using (var host = Wcf.Host<ConnService, IConnService>(out string address))
            {
                var client = new ConnClient();
                var conn = Wcf.Client<IConnService>(client, address);
                conn.Subscribe(out string id, "Navi", "127.0.0.1", port);
                conn.Connect("Navi", "127.0.0.1", port, id, 3000, eClientType.NMEA);

                Assert.True(Wcf.WaitFor(() => !client.Events.IsEmpty));
                // Single requires exactly one event from the failed connect, and it must be the
                // ping failure.
                Assert.StartsWith("Exception Ping failed!", Assert.Single(client.Events));
                Assert.False(conn.Connected(id));

                var device = new TcpListener(IPAddress.Loopback, port);
                // A listener on the same port lets the second Connect with the unchanged id
                // finish.
                device.Start(); // now it is on: the pilot tries again with the same id
                try
                {
                    conn.Connect("Navi", "127.0.0.1", port, id, 3000, eClientType.NMEA);
                    Assert.True(Wcf.WaitFor(() => client.Events.Contains("ConnectFinished " + id)));
                }
                finally { device.Stop(); }
            }
        }
    }
}
