using System;
using System.Drawing;
using System.IO;
using System.Net.Sockets;
using SplashScreenClientLib.Interfaces;

namespace SplashScreenClientLib.Interfaces
{
    /// <summary>Wire protocol shared with SplashScreenServer.exe: one text line per connection to 127.0.0.1:Port, one line answer.</summary>
    public static class SplashScreenProtocol
    {
        public const int Port = 47811;
        public const string Start = "START", Stop = "STOP", ShowingUp = "SHOWING", Close = "CLOSE", Ok = "OK", Yes = "1", No = "0";
    }
}

namespace SplashScreenClientLib
{
    /// <summary>Client of SplashScreenServer.exe (busy animation in its own process). Without the server every call answers false and the program goes on.</summary>
    public static class SplashScreenClient
    {
        /// <summary>Shows the busy animation with its centre at location.</summary>
        public static bool Start(Point location)
        {
            return Send(SplashScreenProtocol.Start + " " + location.X + " " + location.Y) == SplashScreenProtocol.Ok;
        }

        public static bool Stop() { return Send(SplashScreenProtocol.Stop) == SplashScreenProtocol.Ok; }

        /// <summary>true while the animation is shown.</summary>
        public static bool ShowingUp() { return Send(SplashScreenProtocol.ShowingUp) == SplashScreenProtocol.Yes; }

        /// <summary>Ends the server; throws when it is not reachable.</summary>
        public static void Close()
        {
            if (Send(SplashScreenProtocol.Close) != SplashScreenProtocol.Ok) throw new InvalidOperationException("SplashScreenServer not available");
        }

        private static string Send(string command)
        {
            try
            {
                using (var client = new TcpClient())
                {
                    if (!client.ConnectAsync("127.0.0.1", SplashScreenProtocol.Port).Wait(300)) return null;
                    client.ReceiveTimeout = 2000;
                    var stream = client.GetStream();
                    var writer = new StreamWriter(stream) { AutoFlush = true };
                    writer.WriteLine(command);
                    return new StreamReader(stream).ReadLine();
                }
            }
            catch (Exception) { return null; }
        }
    }
}
