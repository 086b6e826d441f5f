/*
 * Sends navigation data from the application to the timer service over a named-pipe channel.
 * ChannelConnect must run first: it opens the channel and records any connection failure in
 * noClient. Control flags, set remotely through callbacks, decide whether the client, cockpit and
 * rover streams are sent.
 */
namespace Navi40CoreInterfaces
{
using System.ServiceModel;
using System.Collections.Generic;



/// <summary>
/// Wraps the pipe proxy; every send first checks noClient or a Control flag.
/// </summary>
public class Core : ICoreWpf
{
    /// <summary>
    /// Holds the factory for the session, so ExitPipe can abort it later.
    /// </summary>
    public InitProxyPipe proxyPipe = new InitProxyPipe();

    /// <summary>
    /// Stays null until ChannelConnect runs.
    /// </summary>
    public IAecTimerService Iservice = null;
    public bool noClient { get; set; }

    /// <summary>
    /// If connecting throws, noClient becomes true and the senders gated on it skip the service
    /// from then on.
    /// </summary>
    public void ChannelConnect()
    {
        Iservice = proxyPipe.ProxyChannelConnect();
        noClient = proxyPipe.noClientConnect;
    }
    public bool checkNoClient() { return noClient; }
    /// <summary>
    /// Only sets the local flag and sends nothing. A later DataSendFromClient callback can
    /// overwrite it.
    /// </summary>
    public void SendToAec(bool startStop)
    {
        Control.YesNo = startStop;
    }

    public void MachineBucketNamePath(string maName, string maPath, string buName, string buPath)
    {
        if (!noClient)
            Iservice.GetMachineBucket(maName, maPath, buName, buPath);
    }

    /// <summary>
    /// Each send has its own gate, so one list can go out zero to three times. The client and
    /// cockpit sends depend only on Control flags, not on noClient.
    /// </summary>
    public void ListDoubleFromNavi(List<double> listDouble)
    {
        // Any exception from a send aborts the pipe factory and is swallowed; noClient is left
        // unchanged.
        try
        {
            if (Control.YesNo)
                Iservice.ListDoubleFromClient(listDouble);
            if (!noClient)
                Iservice.ListDoubleForCertification(listDouble);
            if (Control.cockpitYesNo)
                Iservice.ListDoubleForCockpit(listDouble);
        }catch { proxyPipe.ExitPipe(); }

    }
    public void Tracing(string msg)
    {
        if (!noClient)
            Iservice.TracingNavi(msg);
    }
    public void GetBaustelleGewerk(string baustellePath, string gewerkPath, string baustelleName, string gewerkName)
    {
        if (!noClient)
            Iservice.BaustelleGewerkNavi(baustellePath, gewerkPath, baustelleName, gewerkName);
    }

    public void RoverPointFromNavi(List<double> ListActualPoint, List<double> ListGpsPoint)
    {
        // Like the other senders, nothing is sent while no client is connected.
        if (noClient)
            return;
        if (Control.RoverYesNo)
            Iservice.RoverPoint(ListActualPoint, ListGpsPoint);
        // The continuous stream is sent on every connected call, whatever RoverYesNo says.
        Iservice.RoverContinuous(ListActualPoint, ListGpsPoint);
    }

    public void RoverInfo(bool yesNo)
    {
        if (!noClient)
            Iservice.RoverLoaded(yesNo);
    }
    public void ValuesGnssLongLatAlt(List<double> listLongLatAlt)
    {
        if (!noClient)
            Iservice.GnssLongLatAlt(listLongLatAlt);
    }
}
}
