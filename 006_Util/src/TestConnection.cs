using obmeno.Util;
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Util
{
  public static class TestConnection
  {
    /// <summary>
    /// Versucht eine TCP-Verbindung zu dem Zielgerät mit der IP ipAddress aufzubauen und wartet auf eine Verbindung
    /// </summary>
    /// <param name="ipAddress">IP des Target Gerät</param>
    /// <param name="Port">Port auf dem die Verbindung aufgebaut werden soll</param>
    /// <param name="waitTimeSpan">Wartezeit in ms</param>
    /// <returns>TRUE Verbindung erfogreich</returns>
    public static Boolean TestTcpConnection(String ipAddress, int Port, int waitTimeSpan)
    {
      Logger.writeToLogFile("*** TestTcpConnection");
      TcpClient tcpClient = new TcpClient();

      IPAddress ip;
      // Only literal IP addresses pass; host names are not resolved and yield false without a log
      // entry.
      if (!IPAddress.TryParse(ipAddress, out ip))
      {
        return false;
      }

      IAsyncResult result = tcpClient.BeginConnect(ip, Port, null, null);

      WaitHandle waitHandle = result.AsyncWaitHandle;

      NetworkStream nwStream = null;

      try
      {
        if (!result.AsyncWaitHandle.WaitOne(waitTimeSpan, false))
        {
          waitHandle.Close();

          tcpClient.Client.Disconnect(false);
          tcpClient.Close();
          tcpClient = null;

          return false;
        }

        // The signal only means the attempt ended; EndConnect throws on refusal, which the catch
        // logs and reports as false.
        tcpClient.EndConnect(result);
        nwStream = tcpClient.GetStream();
      }
      catch (Exception ex)
      {
        Logger.writeToLogFile("Verbindungsaufbau fehlgeschlagen; Systemmeldung: " + ex.Message);
        return false;
      }
      finally
      {
        // Runs on every exit, so the connection is only probed, never left open.
        waitHandle.Close();
        if (nwStream != null)
          nwStream.Close();
        if (tcpClient != null)
        {
          tcpClient.Close();
          tcpClient = null;
        }
      }
      return true;
    }
  }
}
