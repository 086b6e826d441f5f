/*
 * Declares the data types shared by the broker service and its clients. Plain structs hold the
 * fields of NMEA sentences: satellite views, map positions, accuracy estimates and base-relative
 * positions. Enums cover sentence kinds, position qualities, machine and attachment types and
 * sensor addresses on MODBUS and CAN bus. The file also holds the WCF duplex contract pair: a
 * client calls the one-way operations of IBrokerNaviService and gets data back through
 * IBrokerNaviCallback, which WCF binds as that service's callback contract. The three sensor enums
 * mostly share one member order, so a number from one can be cast to the matching member of
 * another; the comments on those enums show where the orders part.
 */
using System;
using OBMENO_Util;
using System.Collections.Concurrent;
using System.ServiceModel;
using System.Timers;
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
    ////////////////////////////////////////////////////////////////

    public enum eSatelliteTyp
    {
        /// <summary>
        /// None is the value 0, so a new SatInfo reports no constellation until SatelliteType is
        /// set.
        /// </summary>
        None,
        GPS,
        GLONASS,
        SBAS,
        GALILEO
    }

    public struct SatInfo
    {
        public eSatelliteTyp SatelliteType;
        public int SvPrnNumber;
        public double Elevation;
        public double Azimuth;
        public int Db;
    }

    /// <summary>
    /// Holds one GSV sentence. A receiver spreads the satellites in view over several sentences,
    /// four at most each, so TotalNrInCycle and MessageNumber tell a reader when the last part has
    /// come in. For example, 10 satellites give three sentences, numbered 1 to 3.
    /// </summary>
    public struct GPGSV_Data
    {
        public int TotalNrInCycle;
        public int MessageNumber;
        public int NrSatInView;
        /// <summary>
        /// A List is a reference type, so copying this struct shares one list between the copies,
        /// and a default instance holds null here.
        /// </summary>
        public System.Collections.Generic.List<SatInfo> SatList;
    }

    ////////////////////////////////////////////////////////////////

    public struct GSV_DataFull
    {
        /// <summary>
        /// Holds the satellites of a whole GSV cycle in one list, unlike GPGSV_Data, which carries
        /// one sentence. NrSatInView is stored apart from SatList, and this type does not keep it
        /// equal to SatList.Count.
        /// </summary>
        public int NrSatInView;
        public System.Collections.Generic.List<SatInfo> SatList;
    }

    ////////////////////////////////////////////////////////////////

    public struct GPGMP_Data
    {
        /// <summary>
        /// Only this time is kept as a DateTime. The other sentence structs keep UTC_Time as a
        /// plain double.
        /// </summary>
        public DateTime Dt;
        public string MapProjId;
        public string MapZone;
        public double Hochwert;
        public double Rechtswert;
        public string ModeIndicator;
        public int NrOfSatellites;
        public double HDOP;
        public double Altitude;
        public double GeoidalSeparation;
        public double AgeOfDifferentialData;
        public string DiffRefStationId_And_Checksum;
    }

    public struct GPGST_Data
    {
        /// <summary>
        /// Kept as the raw number from the sentence, so a time such as 123519.00 is not turned into
        /// a DateTime here.
        /// </summary>
        public double UTC_Time;
        public double RMS_Value;
        public double sdev_majAxis; // (m)
        public double sdev_minAxis; // (m)
        public double orient_major; // (azimuth in °)
        public double sdev_latitude; // Standard deviation of latitude error (meters)
        public double sdev_longitude; // Standard deviation of longitude error (meters)
        public double sdev_altitude; // Standard deviation of altitude error (meters)
    }

    ////////////////////////////////////////////////////////////////
    ////////////////////////////////////////////////////////////////

    public struct RRE_Data
    {
        /// <summary>
        /// Holds a single SatId and RangeResidual, so a sentence that reports NrSat satellites
        /// needs one instance per satellite, each repeating HRMS and VRMS.
        /// </summary>
        public int NrSat;
        public int SatId;
        public double RangeResidual;
        public double HRMS;
        public double VRMS;
    }

    ////////////////////////////////////////////////////////////////

    public struct PSSN_RBP_Data
    {
        public double UTC_Time;
        public double north;
        public double east;
        public double up;
        /// <summary>
        /// Uses the same quality enum as PSSN_RBD_Data, whose values skip 1 and 3.
        /// </summary>
        public e_RBx_QualityIndicator qualityIndicator;
        public double correctionAge;
        public string baseStationId; // korrespondiert mit station_id des RTCM-Objekts, um Zuordnung zu ermöglichen
    }

    ////////////////////////////////////////////////////////////////

    public struct PSSN_RBD_Data
    {
        public double UTC_Time;
        public double azimuth;
        public double elevation;
        public e_RBx_QualityIndicator qualityIndicator;
    }

    ////////////////////////////////////////////////////////////////

    //////////////////////////////////////////
    //GPPPM-Strukturen

    public enum e_GPPPM_POSITION_TYPE
    {
        /// <summary>
        /// Members count up from 0 in this order, so a numeric position type maps by place. For
        /// example, 4 is RTK_Fixed and 5 is RTK_Float. Reordering the list would change every cast
        /// value.
        /// </summary>
        No_Position,
        Autonomous_Position,
        DGPS,
        Not_used,
        RTK_Fixed,
        RTK_Float,
        Estimated,
        Manual,
        Simulation
    };

    //////////////////////////////////////////

    public enum e_RBx_QualityIndicator
    {
        /// <summary>
        /// The values are set by hand and skip 1 and 3. Casting a raw quality of 1 or 3 gives a
        /// value that no member names, and ToString then shows only the number.
        /// </summary>
        Invalid = 0,
        DGPS = 2,
        RTK = 4,
        FloatRTK = 5
    };

    //////////////////////////////////////////

    public enum e_HRP_ModeIndicator
    {
        No_Attitude_Available = 0x00,
        H_P_float = 0x01,
        H_P_fixed = 0x02,
        H_P_R_float = 0x03,
        H_P_R_fixed = 0x04
    };

    //////////////////////////////////////////

    public enum eDataType
    {
        /// <summary>
        /// None is last, so a default eDataType field is Receiver, not None.
        /// </summary>
        Receiver,
        Sensors,
        CorrectionData,
        Moba,
        None
    };

    ////////////////////////////////////////////////////////////////

    public enum eBusType
    {
        MODBUS,
        CANBUS
    }

    ////////////////////////////////////////////////////////////////

    public enum eNmea
    {
        /// <summary>
        /// NmeaWaitTimeElapsed in IParseCallback passes one of these to name the sentence that
        /// timed out.
        /// </summary>
        GGA,
        HDT,
        GSA,
        GST,
        GMP,
        GSV,
        HRP,
        RBP,
        RBD,
        RRE
    }

    ////////////////////////////////////////////////////////////////
    #region sensor adress
    public enum eCanbusSensorAdresse : byte
    {
        /// <summary>
        /// None is fixed at 130 and each later member counts up by one. Every member therefore
        /// equals its namesake in eModbusSensorAdresse plus 130: Fabrikneusensor is 131 here and 1
        /// there, MastSensor is 150 and 20. All values fit the byte base type.
        /// </summary>
        None = 130,
        Fabrikneusensor, //la
        OberwagenLaengsNeigungssensor, //lb
        WerkzeugwechselSensor, //lc
        OberwagenQuerNeigungssensor, //ld
        Schwenkauslegersensor, //le
        Auslegersensor,//lf
        Notdefined7, //lg
        Verstellauslegersensor,//lh
        Ausleger3sensor, //li
        Stielsensor, //lj
        Notdefined11, //lk
        Loeffelsensor, //ll
        Notdefined13, //lm
        LoeffelNeigungssensor, //ln
        Notdefined15, //lo
        LoeffelRotatorsensor, //lp
        HeadingSensor, //lq
        RotatorSchwenksensor, //lr
        Notdefined19, //ls
        MastSensor//lt

    }
    #endregion
    public enum eModbusSensorAdresse : byte
    {
        /// <summary>
        /// Counts from 0 to 20 in the same order as eCanbusSensorAdresse, so each member here is
        /// 130 below its CAN bus namesake.
        /// </summary>
        None=0,
        Fabrikneusensor,
        OberwagenLaengsNeigungssensor,
        WerkzeugwechselSensor,
        OberwagenQuerNeigungssensor,
        Schwenkauslegersensor,
        Auslegersensor,
        Notdefined7,
        Verstellauslegersensor,
        Ausleger3sensor,
        Stielsensor,
        Notdefined11,
        Loeffelsensor,
        Notdefined13,
        LoeffelNeigungssensor,
        Notdefined15,
        LoeffelRotatorsensor,
        HeadingSensor,
        RotatorSchwenksensor,
        Notdefined19,
        MastSensor

    };
    /// <summary>
    /// Pairs a MODBUS address with a CAN bus address. The struct itself does nothing to make the
    /// two name the same sensor.
    /// </summary>
    public struct sMapModbusCanbus
    {
        public eModbusSensorAdresse mAddr;
        public eCanbusSensorAdresse cAddr;
    }
    ////////////////////////////////////////////////////////////////

    public enum eClientType
    {
        /// <summary>
        /// Init takes one of these for the sensor link, and Connect in IParseService takes one per
        /// connection.
        /// </summary>
        NMEA,
        MODBUS,
        CANBUS,
        MOBA,
        MONITOR,
        CONNECTIONFAKE
    }

    ////////////////////////////////////////////////////////////////

    public enum MaschinenTyp
    {
        Radbagger, Kettenbagger, Rover, BaggerSimulator, RoverSimulator, HybridBagger, Schiffsbagger, Mäher,
        MäherSimulator, SchiffsbaggerSimulator, RadbaggerSimulator, Lader, LaderSimulator, RaupeSimulator, Raupe, RaupeAutomatisiert, None
    }
    /// <summary>
    /// It has no access modifier, so unlike the enums around it, it is internal to the assembly and
    /// can't appear in the public contracts.
    /// </summary>
    enum eMachineType
    {
        Excavator, Caterpillar, Loader, Rover, None
    }
    //////////////////////////////////////////

    public enum eAnbauTyp
    {
        Hochlöffel,
        Tieflöffel,
        Anbauverdichter,
        Ladeschaufel,
        Felsfräse,
        Greifer,
        Schild,
        Palettengabel,
        None
    }

    public enum eLöffelMerkmal
    {
        /// <summary>
        /// keins is 0, so a default field of this type means neither schwenken nor rotieren.
        /// </summary>
        keins,
        schwenken,
        rotieren
    }

    ////////////////////////////////////////////////////////////////

    public enum eFileContentType
    {
        Attributes, Dimensions, Sensors, Connections, Default, FestpunkteKoo,
        AbsteckpunkteKoo, FestpunkteXml, AbsteckpunkteXml, PointsAndLines, DGM1, DGM2, dxf, Lokalisierung, LocTabu, LocTrans, Ebene,
        Medium, None
    }

    //////////////////////////////////////////

    public enum eFabrikat
    {
        TwoE, Posital, Kübler, Vemcon,
    }

    public enum eTestId
    {
        normal,
        one,
        three,
        four,
        seven
    }

    /// <summary>
    /// Numbers match eModbusSensorAdresse from 0 to 20, but places 3 and 17 are Notdefined3 and
    /// Notdefined17 here, where the MODBUS enum has WerkzeugwechselSensor and HeadingSensor.
    /// Stiel2sensor adds 21. A cast between the two enums therefore renames those values, and 21
    /// has no MODBUS member.
    /// </summary>
    public enum eSensor : byte
    {
        None,
        Fabrikneusensor,
        OberwagenLaengsNeigungssensor,
        Notdefined3,
        OberwagenQuerNeigungssensor,
        Schwenkauslegersensor,
        Auslegersensor,
        Notdefined7,
        Verstellauslegersensor,
        Ausleger3sensor,
        Stielsensor,
        Notdefined11,
        Loeffelsensor,
        Notdefined13,
        LoeffelNeigungssensor,
        Notdefined15,
        LoeffelRotatorsensor,
        Notdefined17,
        RotatorSchwenksensor,
        Notdefined19,
        Mastsensor,
        Stiel2sensor
    };
    #region CallbackInterface

    /// <summary>
    /// Every operation is one-way, so the service does not wait for the client, and an exception
    /// thrown in a client handler does not come back to the service.
    /// </summary>
    public interface IBrokerNaviCallback
    {
        [OperationContract(IsOneWay = true)]
        void DataReceived(string id, byte[] data, int dataLen);
        [OperationContract(IsOneWay = true)]
        void DataReceivedGGA(string id, DateTime Dt, e_GPPPM_POSITION_TYPE position, double Latitude, double Longitude,
                                 double Altitude, int SatelliteCount, double CorrectionAge, double GeoidalSeparation, string BaseStationId);
        [OperationContract(IsOneWay = true)]
        void DataReceivedHDT(string id, double Heading);

        [OperationContract(IsOneWay = true)]
        void DataReceivedHRP(string id, double Heading, double Roll, double Pitch);

        [OperationContract(IsOneWay = true)]
        void DataReceivedSensor(string id, double angle);

        /// <summary>
        /// Info carries an eInfoType for a finished or failed step such as ConnectFinished or
        /// ConnectFailed. Error and Exception carry only text.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void Info(string id, eInfoType infoType, string message);
        [OperationContract(IsOneWay = true)]
        void Error(string id, string message);
        [OperationContract(IsOneWay = true)]
        void Exception(string id, string message);
    }
    /// <summary>
    /// None is last, so a default-initialised eInfoType is InitSiteFinished, not None.
    /// </summary>
    public enum eInfoType
    {
        InitSiteFinished, InitMachineFinished, SubscriptionFinished, ConnectFinished, ConnectFailed, FakeRunning, None
    }
    #endregion

    #region ServiceInterface

    /// <summary>
    /// Every operation is one-way, so none returns a value or reports a failure to the caller. Any
    /// answer has to come through the IBrokerNaviCallback channel that WCF sets up for the session.
    /// </summary>
    [ServiceContract(CallbackContract = typeof(IBrokerNaviCallback))]
    public interface IBrokerNaviService
    {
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
        /// Sets the NMEA, sensor and MOBA links in one call, each with its own address and port.
        /// clientTypeSensors chooses how the sensor link is treated, for example MODBUS or CANBUS
        /// from eClientType.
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
}
