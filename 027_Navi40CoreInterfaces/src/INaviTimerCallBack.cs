/*
 * Callback contract the service uses to turn client streams on or off; each one-way call carries a
 * single start/stop flag.
 */
namespace Navi40CoreInterfaces
{
using System.ServiceModel;

    public interface INaviTimerCallBack
    {
        
        
        [OperationContract(IsOneWay = true)]
        void DataSendFromClient(bool startStop);
        [OperationContract(IsOneWay = true)]
        void DataFromCockpit(bool startStop);
        [OperationContract(IsOneWay = true)]
        void RoverData(bool startStop);
    }
}
