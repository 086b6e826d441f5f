// STAND-IN for the compactor controller (the machine's CAN gateway that SELNOZO reads over TCP).
// It listens on 127.0.0.1 (a free port) and sends the given CAN lines in the controller's ASCII form
// ('t' + 8-character id + length + 16 hex data characters, one line each, CR LF) to every client that connects.
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public sealed class CompactorStandIn
{
    private readonly TcpListener m_Listener = new TcpListener(IPAddress.Loopback, 0);
    private readonly string m_Data;

    public int Port { get { return ((IPEndPoint)m_Listener.LocalEndpoint).Port; } }

    /// <summary>One CAN line: id as 8 characters, data as 16 hex characters.</summary>
    public static string Line(string id, string data) { return "t" + id + "8" + data + "\r\n"; }

    public CompactorStandIn(string data)
    {
        m_Data = data;
        m_Listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    private void Serve()
    {
        try
        {
            while (true)
            {
                TcpClient client = m_Listener.AcceptTcpClient();
                new Thread(() => Send(client)) { IsBackground = true }.Start();
            }
        }
        catch (SocketException) { }
    }

    private void Send(TcpClient client)
    {
        // the reader attaches its handler only some 500 ms after connecting (the probe connect closes at once)
        Thread.Sleep(1500);
        byte[] bytes = Encoding.ASCII.GetBytes(m_Data);
        try { client.GetStream().Write(bytes, 0, bytes.Length); } catch (SocketException) { } catch (System.IO.IOException) { }
    }

    public void Stop() { m_Listener.Stop(); }
}
