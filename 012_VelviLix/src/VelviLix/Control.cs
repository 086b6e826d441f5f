/*
 * Holds process-wide state shared by Program, ConnCallback and SyncServer: the pipe callback and
 * its channel factory, a named mutex, the subscription Id, both SyncServer instances and the
 * option flags. InitConnCallback builds the duplex named-pipe channel, starts the keep-alive timer
 * and subscribes, storing the returned id in Id. Log writes only when Logging is true.
 */
using System;
using System.Threading;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Timers;

namespace VelviLix
{
    public static class Control
    {

        public static ConnCallback connCallBack = null;
        public static DuplexChannelFactory<IConnService> pipeFactoryConn = null;

        /// <summary>
        /// Created without initial ownership under a system-wide name, so ConnCallback.DataReceived
        /// must acquire it before forwarding.
        /// </summary>
        public static Mutex CallbackFakeMutex = new Mutex(false, "ConnectionFakeCallback");

        public static string Id = string.Empty;

        private static SyncServer syncServerNMEA = null;

        private static SyncServer syncServerSensors = null;

        public static string User { get; set; }
        public static bool Logging { get; set; }
        public static bool Show { get; set; }

        public static SyncServer SyncServerNMEA
        {
            get { return Control.syncServerNMEA; }
            set { Control.syncServerNMEA = value; }
        }
        public static SyncServer SyncServerSensors
        {
            get { return Control.syncServerSensors; }
            set { Control.syncServerSensors = value; }
        }

        public static void InitConnCallback()
        {
            connCallBack = new ConnCallback();

            NetNamedPipeBinding binding = new NetNamedPipeBinding();
            // Close may take up to 5 minutes, while each send or receive fails after 20 seconds.
            binding.CloseTimeout = new TimeSpan(0, 0, 5, 0);
            binding.ReceiveTimeout = new TimeSpan(0, 0, 0, 20);
            binding.SendTimeout = new TimeSpan(0, 0, 0, 20);

            pipeFactoryConn = new DuplexChannelFactory<IConnService>(connCallBack, binding);
            // pipeProxy is assigned before Init because the timer's handler calls StayAlive on it.
            connCallBack.pipeProxy = pipeFactoryConn.CreateChannel(new EndpointAddress("net.pipe://localhost/ObmenoConnFake/PipeMTSfakeConnection"));

            obmeno.Util.Logger.writeToLogFile("connFakeCallBack: Channel created");
            Thread.Sleep(1000);
            connCallBack.Init();
            // Subscribe fills Id through its out parameter, and Program then uses Id in its Info
            // call.
            connCallBack.pipeProxy.Subscribe(out Id, "ConnFake", "127.0.0.1", 2041);
        }

        public static void Log(string msg)
        {
            if (Control.Logging) obmeno.Util.Logger.writeToLogFile(msg);
        }

    }

}
