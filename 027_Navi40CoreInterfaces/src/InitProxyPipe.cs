/*
 * Builds the duplex named-pipe channel to the local timer service, with a CallBackNaviTim to
 * receive callbacks, and calls Connect to open the session. A failure is reported through
 * noClientConnect rather than by throwing.
 */
namespace Navi40CoreInterfaces
{
using System;
using System.ServiceModel;


public class InitProxyPipe
{
    DuplexChannelFactory<IAecTimerService> pipeFactory = null;
    public bool noClientConnect { get; set; }
    private IAecTimerService Iservice;

    public IAecTimerService ProxyChannelConnect()
    {
        try
        {
            CallBackNaviTim callBack = new CallBackNaviTim();
            InstanceContext instanceContext = new InstanceContext(callBack);
            // Sends time out after two minutes; the receive timeout is one hour.
            pipeFactory = new DuplexChannelFactory<IAecTimerService>(instanceContext,
                                                new NetNamedPipeBinding()
                                                {
                                                    SendTimeout = new TimeSpan(0, 2, 0),
                                                    ReceiveTimeout = new TimeSpan(1, 0, 0)
                                                },
                                                new EndpointAddress("net.pipe://localhost/AecTimerWpf/ServiceWpf"));




            Iservice = pipeFactory.CreateChannel();
            Iservice.Connect();
            return Iservice;
        }
        catch (Exception)
        {
            // If only Connect failed, Iservice may already hold a channel. Callers decide by
            // noClientConnect, not by the returned value.
            noClientConnect = true;
            return Iservice;
        }
    }
    public void ExitPipe()
    {
        pipeFactory.Abort();
    }
}
}
