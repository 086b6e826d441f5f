// STAND-IN for the outside HTTPS licence server (GetLicense.ashx / SetVersion.ashx).
// It refuses every request (HTTP 403), so no licence is ever issued. Point the model at it with the
// environment setting OBMENO_LIZENZSERVER=http://127.0.0.1:<port>/ before the model is first used.
using System;
using System.Net;
using System.Net.Sockets;

public sealed class LizenzServerStandIn : IDisposable
{
    private readonly HttpListener m_Listener = new HttpListener();
    public string Url { get; }

    public LizenzServerStandIn()
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Url = "http://127.0.0.1:" + port + "/";
        m_Listener.Prefixes.Add(Url);
        m_Listener.Start();
        m_Listener.BeginGetContext(Refuse, null);
    }

    private void Refuse(IAsyncResult ar)
    {
        try
        {
            HttpListenerContext ctx = m_Listener.EndGetContext(ar);
            m_Listener.BeginGetContext(Refuse, null);
            ctx.Response.StatusCode = 403;
            ctx.Response.Close();
        }
        catch (ObjectDisposedException) { }
        catch (HttpListenerException) { }
    }

    public void Dispose() { m_Listener.Close(); }
}
