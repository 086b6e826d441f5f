/*
 * Holds the process-wide state shared by every ConnService session, every Connection and the
 * monitor service. This includes the named mutex that serializes connection work, the busy and
 * exiting flags that make the receive and send paths skip their work, the fake and monitor
 * callbacks, and the connection table keyed by client type. Log writes only while Logging is on.
 */
using System.Collections.Generic;
using System.ServiceModel;
using VelmeVex;
using System.Windows.Forms;

using System.Threading;
using obmeno.Util;

namespace VelmeVex
{
    public static class Control
    {
        public static List<string> ids = new List<string>();
        public static string User { get; set; }
        public static bool Logging { get; set; }
        public static bool Show { get; set; }
        public struct sConnectionInfo
        {
            public string Id;
            public Connection Conn;
            public IConnCallback Callback;
            public Connection SendConn;
        }

        public static IConnCallback ConnectionFakeCallback = null;
        public static IConnMonitorCallback ConnectionMonitorCallback = null;
        /// <summary>
        /// Named, so the lock is system-wide. A thread that owns it may re-enter it, and only that
        /// thread may release it.
        /// </summary>
        public static Mutex ConnectionMutex = new Mutex(false, "ConnectionService");
        public static bool inExiting = false;
        public static bool BigMumActive = false;
        public static Dictionary<string, IConnCallback> dictSubscribers = new Dictionary<string, IConnCallback>();
        
        public static Dictionary<eClientType, sConnectionInfo> dictConnInfo = new Dictionary<eClientType, sConnectionInfo>();

        /// <summary>
        /// Does action to dump a message to the log file.
        /// </summary>
        public static void Log(string msg)
        {
            if (Logging)
                Logger.writeToLogFile(msg);
        }
    }
}
