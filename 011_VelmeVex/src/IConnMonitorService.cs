/*
 * Monitoring contract: a client subscribes or unsubscribes by id, asks for a string list of
 * clients and pings to stay alive, while pushes arrive through IConnMonitorCallback.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace VelmeVex
{
    [ServiceContract(CallbackContract = typeof(IConnMonitorCallback))]
    public interface IConnMonitorService
    {
        /// <summary>
        /// Subscribe
        /// </summary>
        [OperationContract(IsOneWay = false)]
        bool Subscribe(string id);

        [OperationContract(IsOneWay = false)]
        bool Unsubscribe(string id);

        /// <summary>
        /// Action replaces the default WCF action name for this operation.
        /// </summary>
        [OperationContract(Action = "OperationContractMethod")]
        List<string> ListClients();

        [OperationContract(IsOneWay = true)] void StayAlive();
    }
}
