using System;
using System.ServiceModel;

namespace CyneLia
{
    /// <summary>
    /// Calls back to the subscriber. All of them are one-way, so the service never waits for the
    /// client.
    /// </summary>
    public interface IConnCallback
    {
        [OperationContract(IsOneWay=true)]
        void DataReceived(string id, Byte[] data, Int32 dataLen, eClientType clientType);
        [OperationContract(IsOneWay = true)]
        void TimeElapsed(string id);
        [OperationContract(IsOneWay = true)]
        void Info(string id, eInfoType infoType, eClientType clientType, string message);
        [OperationContract(IsOneWay = true)]
        void Error(string id, string message);
        [OperationContract(IsOneWay = true)]
        void Exception(string id, string message);
        [OperationContract(IsOneWay = true)]
        void Exit();
    }
    /// <summary>
    /// The duplex contract of the connection service. Callbacks arrive through IConnCallback.
    /// </summary>
    [ServiceContract(CallbackContract = typeof(IConnCallback))]
    public interface IConnService
    {
        /// <summary>
        /// Connects to the host at the given location. Sends raw Data that is received to the
        /// sender.
        /// </summary>
        /// <param name="IPaddress">The address of the host.</param>
        /// <param name="port">The port of the host.</param>
        [OperationContract(IsOneWay=true)]
        void Connect(string application, string IPaddress, Int32 port, string id, Int32 timeElapseLimit, eClientType clientType);

        /// <summary>
        /// Disconnects from the given host at the given location.
        /// </summary>
        /// <param name="detailMessage">The message returned from the WCF service.</param>
        /// <param name="id">The id of the connection.</param>
        /// <returns>Returns true if it was sucessfuL, false otherwise.</returns>
        [OperationContract]
        Boolean Disconnect(out string detailMessage, string id);

        /// <summary>
        /// Reconnects to the given host at the given location.
        /// </summary>
        /// <param name="detailMessage">The message returned from the WCF service.</param>
        /// <param name="id">The id of the connection.</param>
        /// <returns>Returns true if it was sucessfuL, false otherwise.</returns>
        [OperationContract]
        Boolean Reconnect(out string detailMessage, string id);

        /// <summary>
        /// Check if connected to the given host at the given location.
        /// </summary>
        /// <returns>Returns true if it is connected, false otherwise.</returns>
        [OperationContract]
        Boolean Connected(string id);

        /// <summary>
        /// Sends the array of bytes with the given length to the remote host.
        /// </summary>
        /// <param name="data">The data to be sent.</param>
        /// <param name="dataLen">The length of the given data.</param>
        [OperationContract(IsOneWay=true)]
        void Send(string id, Byte[] data, Int32 dataLen);

        /// <summary>
        /// Returns, through id, the identifier the service assigns for the given application,
        /// address and port.
        /// </summary>
        [OperationContract]
        bool Subscribe(out string id, string application, string IPaddress, Int32 port);
        [OperationContract]
        bool Unsubscribe(string id);
        [OperationContract(IsOneWay = true)]
        void Logging(bool log);
        [OperationContract(IsOneWay = true)]
        void User(string user);
        [OperationContract(IsOneWay = true)]
        void Info(string id, eInfoType infoType, eClientType clientType, string message);

        /// <summary>
        /// A no-op call that keeps the channel in use.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void StayAlive();
        [OperationContract(IsOneWay = true)]
        void Exit();

    }
}
