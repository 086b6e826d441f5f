/*
 * Lists the notifications a monitoring service pushes back to a client: received device data,
 * client registration, connection and disconnection, elapsed time, errors and exceptions, each
 * keyed by a string id.
 */
using System.ServiceModel;

namespace VelmeVex
{
    /// <summary>
    /// Every operation here is one-way, so the service gets no reply and does not wait for the
    /// client to handle the message.
    /// </summary>
    public interface IConnMonitorCallback
    {
        /// <param name="id"></param>
        /// <param name="data"></param>
        /// <param name="dataLen"></param>
        [OperationContract(IsOneWay = true)]
        void DataReceived(string id, byte[] data, int dataLen);

        [OperationContract(IsOneWay = true)]
        void NewClientRegistered(string id);

        [OperationContract(IsOneWay = true)]
        void ClientConnected(string id);

        [OperationContract(IsOneWay = true)]
        void ClientDisconnected(string id);

        [OperationContract(IsOneWay = true)]
        void TimeElapsed(string id);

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
    }
}
