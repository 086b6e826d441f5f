/*
 * Tests Core's sends in two setups. With no service the connect fails and each send must return
 * without throwing. With Iservice set to a Recorder proxy, the static stream switches of
 * CallBackNaviTim decide which list methods Core calls. Recorder is a RealProxy that logs each
 * called method name and returns a null result.
 */
using System.Collections.Generic;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Navi40CoreInterfaces;
using Xunit;

namespace Services.Tests
{
    public class CoreTests
    {
        /// <summary>
        /// No AecTimerWpf service runs (and Mono has no duplex named-pipe client): the connect fails,
        /// checkNoClient tells so, and the gated sends are dropped without throwing.
        /// </summary>
        [Fact]
        public void ChannelConnect_NoService_SetsNoClient_AndDropsSends()
        {
            var core = new Core();
            core.ChannelConnect();
            Assert.True(core.checkNoClient());
            // These calls carry no assertion: the test passes when none throws while checkNoClient
            // is true.
            core.MachineBucketNamePath("m", "m.xml", "b", "b.xml");
            core.GetBaustelleGewerk("s", "c", "S", "C");
            core.ValuesGnssLongLatAlt(new List<double> { 0.01, 0.02, 0.03 });
            core.ListDoubleFromNavi(new List<double> { 1, 2, 3 });
        }

        /// <summary>The service's callbacks switch the client and cockpit streams; certification always goes.</summary>
        [Fact]
        public void StreamSwitches_FromService_GateListDoubleSends()
        {
            var service = new Recorder<IAecTimerService>();
            var core = new Core { Iservice = service.Proxy };
            var cb = new CallBackNaviTim();
            try
            {
                core.ListDoubleFromNavi(new List<double> { 1 });
                // With both switches off, only the certification list goes out.
                Assert.Equal(new[] { "ListDoubleForCertification" }, service.Calls);

                // The switches are static, so the finally block turns them off for the tests after
                // this one.
                cb.DataSendFromClient(true);
                cb.DataFromCockpit(true);
                service.Calls.Clear();
                core.ListDoubleFromNavi(new List<double> { 1 });
                // The expected names are in the order Core calls them.
                Assert.Equal(new[] { "ListDoubleFromClient", "ListDoubleForCertification", "ListDoubleForCockpit" }, service.Calls);
            }
            finally { cb.DataSendFromClient(false); cb.DataFromCockpit(false); }
        }

        class Recorder<T> : RealProxy
        {
            public readonly List<string> Calls = new List<string>();
            public Recorder() : base(typeof(T)) { }
            public T Proxy { get { return (T)GetTransparentProxy(); } }
            /// <summary>
            /// Every call on the transparent proxy arrives here; a ReturnMessage with null return
            /// value ends it.
            /// </summary>
            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                Calls.Add(call.MethodName);
                return new ReturnMessage(null, null, 0, call.LogicalCallContext, call);
            }
        }
    }
}
