/*
 * Defines two duplex WCF contract pairs, IParseMonitorService with IParseMonitorCallback and
 * IParseService with IParseCallback, each service naming its callback through CallbackContract. A
 * client calls Subscribe or Connect on a service. The service later pushes parsed receiver data,
 * sensor values, errors and exceptions back over the callback channel, keyed by the string id.
 * Most operations are one-way, so the caller gets neither a result nor a service fault from them.
 * The request-reply ones return a bool, a list or bytes.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace CyneLia
{
    [ServiceContract(CallbackContract = typeof(IParseMonitorCallback))]
    public interface IParseMonitorService
    {
        [OperationContract]
        bool Subscribe(string id);

        [OperationContract]
        bool Unsubscribe(string id);

        /// <summary>
        /// Action overrides the message action, so this request is matched by the literal string
        /// OperationContractMethod instead of the name WCF derives from contract and method.
        /// </summary>
        [OperationContract(Action = "OperationContractMethod")]
        List<string> ListClients();

        [OperationContract(IsOneWay = true)]
        void StayAlive();
    }

    public interface IParseMonitorCallback
    {
        [OperationContract(IsOneWay = true)]
        void NewClientRegistered(string id);

        [OperationContract(IsOneWay = true)]
        void ClientConnected(string id);

        [OperationContract(IsOneWay = true)]
        void ClientDisconnected(string id);

        [OperationContract(IsOneWay = true)]
        void DataReceivedNmea(string id, Byte[] data, int dataLen);

        /// <summary>
        /// Unlike the IParseCallback version, this GGA push is one-way and returns nothing, so a
        /// monitor cannot send bytes back.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void DataReceivedGGA(string id, DateTime Dt, e_GPPPM_POSITION_TYPE position, double Latitude, double Longitude, double Altitude, int SatelliteCount, double CorrectionAge, double GeoidalSeparation, string BaseStationId);

        [OperationContract(IsOneWay = true)]
        void DataReceivedHDT(string id, double Heading);

        [OperationContract(IsOneWay = true)]
        void DataReceivedGSA(string id, double PDOP);

        [OperationContract(IsOneWay = true)]
        void DataReceivedGST(string id, double Sdev_latitude, double Sdev_longitude, double Sdev_altitude);

        [OperationContract(IsOneWay = true)]
        void DataReceivedHRP(string id, double Heading, double Roll, double Pitch);

        [OperationContract(IsOneWay = true)]
        void DataReceivedSensors(string id, Byte[] data, int dataLen);

        [OperationContract(IsOneWay = true)]
        void DataReceivedMoba(string id, Byte[] data, int dataLen, double angle);

        [OperationContract(IsOneWay = true)]
        void Error(string id, string message);

        [OperationContract(IsOneWay = true)]
        void Exception(string id, string message);
    }

    [ServiceContract(CallbackContract = typeof(IParseCallback))]
    public interface IParseService
    {
        /// <summary>
        /// Connect is one-way and reports no success itself; Connected can be polled with the same
        /// id, and eInfoType has ConnectFinished and ConnectFailed values for the Info callback.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void Connect(string application, string IPaddress, int port, string id, int timeElapseLimit, eClientType clientType);

        [OperationContract]
        bool Connected(string id);

        /// <summary>
        /// The out detailMessage rides in the reply, so the call waits for the service and yields
        /// both the bool and the text.
        /// </summary>
        [OperationContract]
        bool Disconnect(out string detailMessage, string id);

        [OperationContract]
        bool Reconnect(out string detailMessage, string id);

        /// <summary>
        /// The service sets id through the out parameter; it is the key the other operations and
        /// callbacks take.
        /// </summary>
        [OperationContract]
        bool Subscribe(out string id, string application, string IPaddress, int port);

        [OperationContract]
        bool Unsubscribe(string id);

        [OperationContract(IsOneWay = true)]
        void Send(string id, Byte[] data, int dataLen);

        [OperationContract(IsOneWay = true)]
        void SendMobaError(string id, int error);

        [OperationContract(IsOneWay = true)]
        void Logging(bool log);

        [OperationContract(IsOneWay = true)]
        void User(string user);

        [OperationContract(IsOneWay = true)]
        void StayAlive();

        [OperationContract(IsOneWay = true)]
        void Exit();
    }

    public interface IParseCallback
    {
        [OperationContract(IsOneWay = true)]
        void DataReceivedNmea(string id, Byte[] data, int dataLen);

        /// <summary>
        /// GGA and GST are the only two-way operations in this callback contract: the service waits
        /// for the client to return a byte array, so a slow handler delays the service's call.
        /// </summary>
        [OperationContract]
        byte[] DataReceivedGGA(string id, DateTime Dt, e_GPPPM_POSITION_TYPE position, double Latitude, double Longitude, double Altitude, int SatelliteCount, double CorrectionAge, double GeoidalSeparation, string BaseStationId);

        [OperationContract(IsOneWay = true)]
        void DataReceivedHDT(string id, double Heading);

        [OperationContract(IsOneWay = true)]
        void DataReceivedGSA(string id, double PDOP);

        [OperationContract]
        byte[] DataReceivedGST(string id, double Sdev_latitude, double Sdev_longitude, double Sdev_altitude);

        [OperationContract(IsOneWay = true)]
        void DataReceivedHRP(string id, double Heading, double Roll, double Pitch);

        [OperationContract(IsOneWay = true)]
        void DataReceivedSensors(string id, Byte[] data, int dataLen);
        
        [OperationContract(IsOneWay = true)]
        void DataReceivedSensorModbus(string id, Int32 address, double angle);
        
        [OperationContract(IsOneWay = true)]
        void DataReceivedSensorCanbus(string id, Int32 address, double angle);

        [OperationContract(IsOneWay = true)]
        void DataReceivedMoba(string id, Byte[] data, int dataLen, double angle);

        [OperationContract(IsOneWay = true)]
        void SensorWaitTimeElapsed(string id, Int32 address);

        /// <summary>
        /// The eNmea value names which sentence type's wait time elapsed, as SensorWaitTimeElapsed
        /// does with an address.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void NmeaWaitTimeElapsed(string id, eNmea nmea);

        [OperationContract(IsOneWay = true)]
        void Info(string id, eInfoType infoType, eClientType clientType, string message);

        [OperationContract(IsOneWay = true)]
        void Error(string id, string message);

        [OperationContract(IsOneWay = true)]
        void Exception(string id, string message);
    }

    /// <summary>
    /// These values travel in the Info callback with a client type and message text.
    /// </summary>
    public enum eInfoType { InitSiteFinished, InitMachineFinished, SubscriptionFinished, ConnectFinished, ConnectFailed, FakeRunning, None };
    
}
