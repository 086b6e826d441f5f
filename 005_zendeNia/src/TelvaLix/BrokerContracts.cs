// The broker's pipe contracts as the OBMENO-Broker (010, namespace AllaTor) defines them; WCF matches them by interface name.
using System;
using System.ServiceModel;
using zendeNia.GNSS;

namespace TelvaLix
{
    /// <summary>
    /// Members have implicit values 0 to 5, and the value travels to the broker as Init's
    /// clientTypeSensors.
    /// </summary>
    public enum eClientType
    {
        NMEA,
        MODBUS,
        CANBUS,
        MOBA,
        MONITOR,
        CONNECTIONFAKE
    }

    #region CallbackInterface

    /// <summary>
    /// The broker calls these on a subscribed client. Every one is one-way, so the broker does not
    /// wait for the client to handle a call.
    /// </summary>
    public interface IBrokerNaviCallback
    {
        [OperationContract(IsOneWay = true)]
        void DataReceived(string id, byte[] data, int dataLen);
        /// <summary>
        /// GGA values arrive as separate parameters rather than a GPGGA_Data struct, with the
        /// position type as e_GPPPM_POSITION_TYPE.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void DataReceivedGGA(string id, DateTime Dt, e_GPPPM_POSITION_TYPE position, double Latitude, double Longitude,
                                 double Altitude, int SatelliteCount, double CorrectionAge, double GeoidalSeparation, string BaseStationId);
        [OperationContract(IsOneWay = true)]
        void DataReceivedHDT(string id, double Heading);

        [OperationContract(IsOneWay = true)]
        void DataReceivedHRP(string id, double Heading, double Roll, double Pitch);

        [OperationContract(IsOneWay = true)]
        void DataReceivedSensor(string id, double angle);

        [OperationContract(IsOneWay = true)]
        void Info(string id, eInfoType infoType, string message);
        [OperationContract(IsOneWay = true)]
        void Error(string id, string message);
        [OperationContract(IsOneWay = true)]
        void Exception(string id, string message);
    }
    public enum eInfoType
    {
        /// <summary>
        /// Enum values cross the pipe by member, so both ends must define the same members.
        /// </summary>
        InitSiteFinished, InitMachineFinished, SubscriptionFinished, ConnectFinished, ConnectFailed, FakeRunning, None
    }
    #endregion

    #region ServiceInterface

    /// <summary>
    /// CallbackContract ties IBrokerNaviCallback to this service, so a client must open a duplex
    /// channel that supplies a callback object.
    /// </summary>
    [ServiceContract(CallbackContract = typeof(IBrokerNaviCallback))]
    public interface IBrokerNaviService
    {
        /// <summary>
        /// Every operation here is one-way: a call returns once sent, with no result or fault from
        /// the broker. Outcomes such as ConnectFinished or ConnectFailed come back only through
        /// Info.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void Subscribe(string id);
        [OperationContract(IsOneWay = true)]
        void Unsubscribe(string id);
        [OperationContract(IsOneWay = true)]
        void Logging(bool log);
        [OperationContract(IsOneWay = true)]
        void User(string user);
        [OperationContract(IsOneWay = true)]
        void StayAlive();
        /// <summary>
        /// Passes the addresses and ports of the NMEA, sensor and MOBA sources in one call.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void Init(string ip_NMEA, string ip_Sensors, string ip_MOBA, int port_NMEA, int port_Sensors, int port_MOBA, eClientType clientTypeSensors);
        [OperationContract(IsOneWay = true)]
        void ChangeDgm(string dgm);
        [OperationContract(IsOneWay = true)]
        void InitGeoInfo(string localizationPath, string doc, string dgmIst, string dgmSoll);
        [OperationContract(IsOneWay = true)]
        void InitCaterpillar(string caterpillarPath, string shieldPath);
        [OperationContract(IsOneWay = true)]
        void Exit();
        [OperationContract(IsOneWay = true)]
        void SetOffset(double dH, double dV);
    }

    #endregion

    public delegate void ConnectioFakeReady_delegate();
}
