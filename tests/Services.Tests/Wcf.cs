using System;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Services.Tests
{
    /// <summary>
    /// The programs' pipes are duplex NetNamedPipe, whose client side Mono lacks; the tests host the
    /// same service classes on a duplex net.tcp endpoint on 127.0.0.1 and call them with the same contracts.
    /// </summary>
    static class Wcf
    {
        // Mono's net.tcp channels each keep a pool thread blocked in a read; with the pool's small
        // minimum the socket completions of later tests would wait behind them.
        static Wcf() { ThreadPool.SetMinThreads(100, 100); }

        static NetTcpBinding Binding() { return new NetTcpBinding(SecurityMode.None); }

        public static ServiceHost Host<TService, TContract>(out string address)
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            address = "net.tcp://127.0.0.1:" + port + "/" + typeof(TService).Name;
            var host = new ServiceHost(typeof(TService));
            host.AddServiceEndpoint(typeof(TContract), Binding(), address);
            host.Open();
            return host;
        }

        public static T Client<T>(object callback, string address)
        {
            return new DuplexChannelFactory<T>(new InstanceContext(callback), Binding(), new EndpointAddress(address)).CreateChannel();
        }

        public static bool WaitFor(Func<bool> cond, int ms = 10000)
        {
            for (int t = 0; t < ms && !cond(); t += 50) Thread.Sleep(50);
            return cond();
        }
    }
}
