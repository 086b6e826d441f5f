/*
 * Runs the connection service together with the fake's sync server. A simulated GNSS receiver
 * streams NMEA through the service to one client, while the fake subscribes as another client and
 * republishes on a free local TCP port. A plain TcpClient on that port reads the stream and writes
 * a command that must reach the receiver. Static fields on the Control classes are set up first
 * and cleared at the end.
 */
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Devices;
using Xunit;

namespace Services.Tests
{
    public class ConnectionFakeTests
    {
        [Fact]
        public void DeviceStream_ReachesLocalClient_AndLocalWritesReachDevice()
        {
            using (var gnss = new GnssReceiver(47.5, 9.25, 410.0, 90.0, 1.0, -2.0, 0.01, 0.02, 0.03))
            using (var host = Wcf.Host<VelmeVex.ConnService, VelmeVex.IConnService>(out string address))
            {
                // OBMENO-ConnectionFake as Control.InitConnCallback sets it up, on the test endpoint
                VelviLix.Control.connCallBack = new VelviLix.ConnCallback();
                VelviLix.Control.connCallBack.pipeProxy = Wcf.Client<VelviLix.IConnService>(VelviLix.Control.connCallBack, address);
                Assert.True(VelviLix.Control.connCallBack.pipeProxy.Subscribe(out VelviLix.Control.Id, "ConnFake", "127.0.0.1", 2041));
                var nmeaServer = new VelviLix.SyncServer(FreePort());
                VelviLix.Control.SyncServerNMEA = nmeaServer;
                // StartListening blocks, so it runs on a background thread that cannot keep the
                // test process alive.
                new Thread(nmeaServer.StartListening) { IsBackground = true }.Start();

                // the parser's connection to the receiver; SyncServer sends back under this fixed id,
                // which here names the receiver stand-in on 127.0.0.1
                var navi = new ConnClient();
                var conn = Wcf.Client<VelmeVex.IConnService>(navi, address);
                conn.Subscribe(out string id, "Navi", "127.0.0.1", gnss.Port);
                conn.Connect("Navi", "127.0.0.1", gnss.Port, "Navi_169.254.1.200_10001", 3000, VelmeVex.eClientType.NMEA);
                // The first GGA at the client shows the receiver's stream flows before the local
                // port is read.
                Assert.True(Wcf.WaitFor(() => navi.Text.Contains("$GPGGA,")));

                using (var local = new TcpClient("127.0.0.1", nmeaServer.Port))
                {
                    var buf = new byte[4096];
                    var got = new StringBuilder();
                    local.ReceiveTimeout = 5000;
                    // Appends whatever each read returns until an HDT sentence is seen; the 5
                    // second ReceiveTimeout makes a stalled read throw instead of hanging.
                    while (!got.ToString().Contains("$GPHDT,"))
                        got.Append(Encoding.ASCII.GetString(buf, 0, local.GetStream().Read(buf, 0, buf.Length)));

                    // 12 is the byte length of "$PCMD,2*00\r\n".
                    local.GetStream().Write(Encoding.ASCII.GetBytes("$PCMD,2*00\r\n"), 0, 12);
                    Assert.True(Wcf.WaitFor(() => gnss.ReceivedText.Contains("$PCMD,2*00")));
                }
                nmeaServer.Close();
                // Clearing this static keeps the fake's callback out of later tests.
                VelmeVex.Control.ConnectionFakeCallback = null;
            }
        }

        /// <summary>
        /// Binding to port 0 lets the OS pick a free loopback port, which is released again for the
        /// sync server to use.
        /// </summary>
        static int FreePort()
        {
            var l = new TcpListener(System.Net.IPAddress.Loopback, 0);
            l.Start();
            int p = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return p;
        }
    }
}
