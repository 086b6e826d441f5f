/*
 * Static state shared between ProcessControl and BrokerCallback: paths, endpoints and flags that
 * are set before start-up and read during the broker handshake. InitBrokerCallback creates the
 * callback object and its duplex named-pipe proxy, replacing any earlier ones. QuoteArgument
 * escapes values for process command lines.
 */
using System;
using System.Linq;
using System.Text;
using System.ServiceModel;

namespace TelvaLix
{
    public static class Control
    {
        public static BrokerCallback brokerCallBack = null;
        public static DuplexChannelFactory<IBrokerNaviService> pipeFactoryBroker = null;
        /// <summary>
        /// BrokerCallback.Info sets these to true when the site and machine steps finish; nothing
        /// here resets them.
        /// </summary>
        public static bool siteInitialized = false;
        public static bool machineInitialized = false;

        public static string baustellePath = string.Empty;
        public static string gewerkPath = string.Empty;
        public static string maschinePath = string.Empty;
        public static string extensionPath = string.Empty;
        public static string IpNmea = string.Empty;
        public static string IpSensors = string.Empty;
        public static string IpMoba = string.Empty;
        public static int PortNmea = 0;
        public static int PortSensors = 0;
        public static int PortMoba = 0;
        public static string localization = string.Empty;
        public static string dxf = string.Empty;
        public static string dgm1 = string.Empty;
        public static string dgm2 = string.Empty;
        public static bool Logging{get; set;}
        public static string User { get; set; }

        public static bool Show {get; set;}

        public static void InitBrokerCallback()
        {
            brokerCallBack = new BrokerCallback();
            // The binding allows five minutes to close and 20 seconds for each send and each
            // receive.
            pipeFactoryBroker =
              new DuplexChannelFactory<IBrokerNaviService>(
                  brokerCallBack,
                  new NetNamedPipeBinding()
                  {
                      CloseTimeout = new TimeSpan(0, 0, 5, 0),
                      ReceiveTimeout = new TimeSpan(0, 0, 0, 20),
                      SendTimeout = new TimeSpan(0, 0, 0, 20),
                  });
            brokerCallBack.pipeProxy = pipeFactoryBroker.CreateChannel(new EndpointAddress("net.pipe://localhost/AllaTor/PipeAllaTorNavi"));
            obmeno.Util.Logger.writeToLogFile("BrokerCallBack (Navi): Channel created");
        }

        /// <summary>
        /// Follows the Windows command-line parsing rules: backslashes are counted and written only
        /// once the next character is known. Before a quote they are doubled, plus one escaping
        /// backslash. Elsewhere they are kept as they are, and at the end they are doubled so the
        /// closing quote survives. So a\"b becomes "a\\\"b" and C:\dir\ becomes "C:\dir\\". Null or
        /// empty input returns an empty string, so the argument vanishes from the command line.
        /// </summary>
        public static string QuoteArgument(string value)
        {
            if (string.IsNullOrEmpty(value)) return string.Empty;
            StringBuilder sb = new StringBuilder("\"");
            int backslashes = 0;
            foreach (char c in value)
            {
                if (c == '\\') { backslashes++; continue; }
                sb.Append('\\', c == '"' ? backslashes * 2 + 1 : backslashes);
                backslashes = 0;
                sb.Append(c);
            }
            sb.Append('\\', backslashes * 2);
            sb.Append('"');
            return sb.ToString();
        }
    }   //class Control
}
