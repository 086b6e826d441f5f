/*
 * Defines the WCF duplex contracts. IConnService is what this process calls on the pipe service,
 * and IConnCallback is what the service calls back on the ConnCallback instance. One-way
 * operations return without waiting for a reply, while the rest are request/response and report
 * through a bool result and, for some, an out detail message.
 */
using System;
using System.ServiceModel;

namespace VelviLix
{
    /// <summary>
    /// Values are numbered from 0 in order of declaration, so InitSiteFinished is 0 and None is 6.
    /// </summary>
    public enum eInfoType { InitSiteFinished=0, InitMachineFinished, SubscriptionFinished, ConnectFinished, ConnectFailed, FakeRunning, None };
    /// <summary>
    /// ConnCallback sends NMEA data to the NMEA server and every other value to the sensors server.
    /// </summary>
    public enum eClientType { NMEA=0, MODBUS, CANBUS, MOBA, MONITOR, CONNECTIONFAKE };

    // define the callback interface
    public interface IConnCallback
    {
        // asynchronous, one way, kein Request/Response
        [OperationContract(IsOneWay = true)]
        void DataReceived(string id,byte[] data,int dataLen,eClientType clientType);

        // asynchronous, one way, kein Request/Response
        [OperationContract(IsOneWay = true)]
        void TimeElapsed(string id);

        /// <summary>
        /// ConnCallback implements this with an empty body.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void Info(string id,eInfoType infoType, eClientType clientType,string message);

        [OperationContract(IsOneWay = true)]
        void Error(string id,string message);

        [OperationContract(IsOneWay = true)]
        void Exception(string id,string message);

        [OperationContract(IsOneWay = true)]
        void Exit();
    }

    // define a duplex contract, which supports callback 
    [ServiceContract(CallbackContract = typeof(IConnCallback))]
    public interface IConnService
    {

        [OperationContract]
        bool Connect(out string detailMessage,string application,string IPaddress, int port, string id,int timeElapseLimit);

        [OperationContract]
        bool Disconnect(out string detailMessage,string id);

        [OperationContract]
        bool Reconnect(out string detailMessage,string id);

        [OperationContract]
        bool Connected(string id);

        [OperationContract(IsOneWay = true)]
        void Send(string id, byte[] data, int dataLen);

        /// <summary>
        /// The out id is stored in Control.Id by Control.InitConnCallback.
        /// </summary>
        [OperationContract]
        bool Subscribe(out string id, string application, string IPaddress, int port);

        [OperationContract]
        bool Unsubscribe(string id);

        [OperationContract(IsOneWay = true)]
        void Logging(bool log);

        [OperationContract(IsOneWay = true)]
        void User(string user);

        [OperationContract(IsOneWay = true)]
        void Info(string id,eInfoType infoType,eClientType clientType,string message);

        /// <summary>
        /// Called every 5 seconds by the timer in ConnCallback.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void StayAlive();

        [OperationContract(IsOneWay = true)]
        void Exit();

    }


}
