using System.ServiceModel;

namespace VelmeVex
{
    /// <summary>
    /// Main client contract with IConnCallback as its duplex callback. Connect and Send are
    /// one-way, so their outcome and any failure arrive only through callbacks such as Info with
    /// ConnectFinished or ConnectFailed. The id that Subscribe returns through its out parameter is
    /// the key for later calls, and timeElapseLimit sets when TimeElapsed fires.
    /// </summary>
    [ServiceContract(CallbackContract = typeof(IConnCallback))]
    public interface IConnService
    {
        /// <summary>
        /// Connect to Device
        /// </summary>
        /// <param name="IPaddress"></param>
        /// <param name="port"></param>
        [OperationContract(IsOneWay=true)]
        void Connect(string application, string IPaddress, int port, string id, int timeElapseLimit, eClientType clientType);

        /// <summary>
        /// Disconnect to Device
        /// </summary>
        [OperationContract(IsOneWay=false)]
        bool Disconnect(out string detailMessage, string id);

        /// <summary>
        /// Reconnect to Device
        /// </summary>
        [OperationContract]
        bool Reconnect(out string detailMessage, string id);

        #region Method
        /// <summary>
        /// On Connected
        /// </summary>
        [OperationContract(IsOneWay = false)]
        bool Connected(string id);

        /// <summary>
        /// Send Data
        /// </summary>
        /// <param name="data"></param>
        /// <param name="dataLen"></param>
        [OperationContract(IsOneWay = true)]
        void Send(string id, byte[] data, int dataLen);

        /// <summary>
        /// Subscribe
        /// </summary>
        [OperationContract]
        bool Subscribe(out string id, string application, string IPaddress, int port);

        /// <summary>
        /// Unsubscribe
        /// </summary>
        /// <param name="id"></param>
        [OperationContract]
        bool Unsubscribe(string id);

        /// <summary>
        /// Logging
        /// </summary>
        /// <param name="log"></param>
        [OperationContract( IsOneWay = true )]
        void Logging( bool log );

        /// <summary>
        /// User Command
        /// </summary>
        /// <param name="user"></param>
        [OperationContract( IsOneWay = true )]
        void User(string user);

        /// <summary>
        /// Info
        /// </summary>
        /// <param name="message"></param>
        [OperationContract(IsOneWay = true)]
        void Info(string id, eInfoType infoType, eClientType clientType, string message);
        #endregion

        /// <summary>
        /// Stay alive
        /// </summary>
        [OperationContract(IsOneWay=true)]
        void StayAlive();

        /// <summary>
        /// Stop
        /// </summary>
        [OperationContract(IsOneWay=true)]
        void Exit();
    }
}
