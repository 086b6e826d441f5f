using System.ServiceModel;

namespace VelmeVex
{
    /// <summary>
    /// Callback contract the service uses to push device traffic and status to a subscribed client.
    /// Every member is one-way, so the service never waits for the client to handle a call.
    /// </summary>
    public interface IConnCallback
    {
        /// <summary>
        /// Data received from device
        /// </summary>
        /// <param name="id"></param>
        /// <param name="data"></param>
        /// <param name="dataLen"></param>
        /// <param name="clientType"></param>
        [OperationContract(IsOneWay = true)]
        void DataReceived(string id, byte[] data, int dataLen, eClientType clientType);

        /// <summary>
        /// Raised for a client id when the time limit given at Connect passes.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void TimeElapsed(string id);

        /// <summary>
        /// Info
        /// </summary>
        /// <param name="message"></param>
        [OperationContract(IsOneWay=true)]
        void Info(string id, eInfoType infoType, eClientType clientType, string message);

        /// <summary>
        /// Error
        /// </summary>
        /// <param name="message"></param>
        [OperationContract(IsOneWay = true)]
        void Error(string id, string message);

        /// <summary>
        /// Exception
        /// </summary>
        /// <param name="message"></param>
        [OperationContract(IsOneWay = true)]
        void Exception(string id, string message);

        /// <summary>
        /// Callback stop
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void Exit();
    }
}
