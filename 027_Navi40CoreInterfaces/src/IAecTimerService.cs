/*
 * Declares the contract the client calls over the named pipe. Sessions are required, and the
 * service talks back through INaviTimerCallBack. Every operation is one-way, so a call returns
 * once the message is sent, and the service sends back neither a reply nor a fault.
 */
namespace Navi40CoreInterfaces
{
using System.ServiceModel;
using System.Collections.Generic;

[ServiceContract(SessionMode = SessionMode.Required, CallbackContract = typeof(INaviTimerCallBack))]
public interface IAecTimerService
{
    /// <summary>
    /// InitProxyPipe calls this once, right after creating the channel and before any data is sent.
    /// </summary>
    [OperationContract(IsOneWay = true)]
    void Connect();

    [OperationContract(IsOneWay = true)]
    void StartData(bool startStop);
    [OperationContract(IsOneWay = true)]
    void GetMachineBucket(string maName, string maPath, string buName, string buPath);

    /// <summary>
    /// Core sends this only while Control.YesNo is set; ListDoubleForCertification is gated by the
    /// connection instead.
    /// </summary>
    [OperationContract(IsOneWay = true)]
    void ListDoubleFromClient(List<double> listDouble);
    [OperationContract(IsOneWay = true)]
    void ListDoubleForCertification(List<double> listDouble);

    [OperationContract(IsOneWay = true)]
    void TracingNavi(string msg);
    [OperationContract(IsOneWay = true)]
    void BaustelleGewerkNavi(string BaustellePath, string GewerkPath, string BaustelleName,string GewerkName);

    [OperationContract(IsOneWay = true)]
    void CockpitStartStop(bool startStop);

    /// <summary>
    /// Core sends this only while Control.cockpitYesNo is set.
    /// </summary>
    [OperationContract(IsOneWay = true)]
    void ListDoubleForCockpit(List<double> listDouble);
    [OperationContract(IsOneWay = true)]
    void RoverStartStop(bool startStop);


    [OperationContract(IsOneWay = true)]
    void RoverPoint(List<double> ListActualPoint, List<double> ListGpsPoint);
    [OperationContract(IsOneWay = true)]
    void RoverContinuous(List<double> ListActualPoint, List<double> ListGpsPoint);

    [OperationContract(IsOneWay = true)]
    void RoverLoaded(bool yesNo);

    [OperationContract(IsOneWay = true)]
    void GnssLongLatAlt(List<double> listLongLatAlt);

}
}
