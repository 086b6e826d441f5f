/*
 * Takes one-way service callbacks and copies each start/stop flag into the matching Control field,
 * which Core reads before it sends.
 */
namespace Navi40CoreInterfaces
{
using System.ServiceModel;

/// <summary>
/// No synchronization context and Multiple concurrency let callbacks run at the same time on pool
/// threads, writing the fields without locks.
/// </summary>
[CallbackBehavior(UseSynchronizationContext = false, ConcurrencyMode = ConcurrencyMode.Multiple)]
public class CallBackNaviTim : INaviTimerCallBack
{
    public void DataSendFromClient(bool startStop)
    {
        Control.YesNo = startStop;
    }
    public void DataFromCockpit(bool startStop) 
    {
        Control.cockpitYesNo = startStop;
    }
    public void RoverData(bool startStop)
    {
        Control.RoverYesNo = startStop;
    }
}
}
