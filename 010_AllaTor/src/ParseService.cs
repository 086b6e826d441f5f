/*
 * Declares the WCF duplex contract through which a client asks the parse service to open NMEA,
 * sensor or MOBA connections and then gets each parsed value back through IParseCallback. An id
 * string, handed out through Subscribe's out parameter, is taken by Connect, Connected, Send,
 * Disconnect and Reconnect and is passed back in every callback. That lets one client tell its
 * connections apart. Most operations on both sides are one-way. The exceptions are the bool
 * queries and the GGA and GST callbacks, which return a result and so block the caller until the
 * other side answers.
 */
using OBMENO_Transformation;
using OBMENO_Util;
using System;
using System.Collections.Concurrent;
using System.IO.Ports;
using System.ServiceModel;
using System.Timers;
using System.Windows.Forms;

namespace AllaTor
{
/////////////////////////////////////////////////////////////////////////////////////
// Der Service ermöglicht den Zugriff auf alle von der Mobilen TachymetrieSoftware 
// benötigten NMEA und MODBUS-Datensätze
//
// Ein Client kann sich registrieren (Subscribe) und erhält dann Zielerfassungsdaten
// zurück
//
// Mehrere Client können sich registrieren (auf unterschiedlichen Rechnern)
//
// CallbackFunktionen werden mit der Übertragung von NMEA-Daten oder 
// von MODBUS-Daten aufgerufen
//
// Es gibt die folgenden Kategorien von CallbackFunktionen:
// - Fehler
/////////////////////////////////////////////////////////////////////////////////////

    #region interfaces
    public interface ISensor
    {
        void Messen();
    }

    #endregion




    public interface IParseCallback
    {
        [OperationContract(IsOneWay = true)]
        void DataReceivedNmea(string id, byte[] data, int dataLen);

        /// <summary>
        /// Two-way, unlike most callbacks here: the service waits for the returned byte array, so a
        /// slow client holds up the service thread that made the call.
        /// </summary>
        [OperationContract]
        byte[] DataReceivedGGA(string id, DateTime Dt, e_GPPPM_POSITION_TYPE position, double Latitude, double Longitude,
                               double Altitude, int SatelliteCount, double CorrectionAge, double GeoidalSeparation, string BaseStationId);
        [OperationContract(IsOneWay = true)]
        void DataReceivedHDT(string id, double Heading);

        [OperationContract(IsOneWay = true)]
        void DataReceivedGSA(string id, double PDOP);

        /// <summary>
        /// Also two-way, so the service blocks until the client returns its byte array.
        /// </summary>
        [OperationContract]
        byte[] DataReceivedGST(string id, double Sdev_latitude, double Sdev_longitude, double Sdev_altitude);

        [OperationContract(IsOneWay = true)]
        void DataReceivedHRP(string id, double Heading, double Roll, double Pitch);

        ////////////////////////////////

        [OperationContract(IsOneWay = true)]
        void DataReceivedSensors(string id, byte[] data, int dataLen);

        /// <summary>
        /// The address is a plain int rather than an eModbusSensorAdresse, so the contract applies
        /// no enum range to it.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void DataReceivedSensorModbus(string id, int address, double angle);

        [OperationContract(IsOneWay = true)]
        void DataReceivedSensorCanbus(string id, int address, double angle);

        /// <summary>
        /// Passes the raw MOBA bytes and an angle in one call, unlike the sensor callbacks, which
        /// pass either bytes or an angle.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void DataReceivedMoba(string id, byte[] data, int dataLen, double angle);

        [OperationContract(IsOneWay = true)]
        void SensorWaitTimeElapsed(string id, int address);

        [OperationContract(IsOneWay = true)]
        void NmeaWaitTimeElapsed(string id, eNmea nmea);

        [OperationContract(IsOneWay = true)]
        void Info(string id, eInfoType infoType, eClientType clientType, string message);

        [OperationContract(IsOneWay = true)]
        void Error(string id, string message);

        [OperationContract(IsOneWay = true)]
        void Exception(string id, string message);
    }

    // define, which callback functions shall be defined
    [ServiceContract(CallbackContract = typeof(IParseCallback))]
    public interface IParseService
    {
        /// <summary>
        /// One-way, so it returns no result. Connected(id) is the query for whether the connection
        /// came up.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void Connect(string application, string IPaddress, int port, string id, int timeElapseLimit, eClientType clientType);

        [OperationContract]
        bool Connected(string id);

        /// <summary>
        /// Returns success as a bool with text in detailMessage. As an out parameter, detailMessage
        /// is always assigned on any normal return.
        /// </summary>
        [OperationContract]
        bool Disconnect(out string detailMessage, string id);

        [OperationContract]
        bool Reconnect(out string detailMessage, string id);		

        /// <summary>
        /// The new id comes back through the out parameter, so on a false return the caller should
        /// not rely on it.
        /// </summary>
        [OperationContract]
        bool Subscribe(out string id, string application, string IPaddress, int port);

        [OperationContract]
        bool Unsubscribe(string id);

        [OperationContract(IsOneWay = true)]
        void Send(string id, byte[] data, int dataLen);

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
}
