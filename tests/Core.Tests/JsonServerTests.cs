using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using zendeNia.Sources;
using Xunit;

namespace Core.Tests
{
    public class JsonServerTests
    {
        [Fact]
        public void PushedText_ReachesEveryConnectedClient()
        {
            // Port 0 lets the OS pick a free port, which is released again for the server to bind.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            Json_Server.SetupServer(IPAddress.Loopback, port);
            try
            {
                using (var client = new TcpClient("127.0.0.1", port))
                {
                    client.ReceiveTimeout = 3000;
                    var buf = new byte[256];
                    int n = 0;
                    // Text pushed before the server accepts the client reaches no one, hence the
                    // resending.
                    for (int i = 0; i < 50 && client.Available == 0; i++) { Json_Server.SendText("{\"h\":1.25}"); Thread.Sleep(50); } // until the server has accepted the client
                    n = client.GetStream().Read(buf, 0, buf.Length);
                    // StartsWith allows several repeated sends to arrive in one read.
                    Assert.StartsWith("{\"h\":1.25}", Encoding.ASCII.GetString(buf, 0, n));
                }
            }
            finally { Json_Server.CloseAllSockets(); }
            // CloseAllSockets also clears IsSetup.
            Assert.False(Json_Server.IsSetup);
        }
    }
}
