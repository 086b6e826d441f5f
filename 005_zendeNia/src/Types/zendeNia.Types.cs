// Types of zendeNia whose source was missing, written from their callers (005, 004, 019).
using System.Collections.Generic;

namespace zendeNia
{
    /// <summary>Keys of the user's misc settings (allObjektUserConf.xml); every member has a default in Cl_All_Objekte_UserConfig.miscDefaults.</summary>
    public enum eMisc
    {
        None, GpsHertz, GpsSlowdown, ModbusCycleTime, ModbusDelay, SimulationCycleTime, DrawingCycleTime, BusyGif, ProvokeCrashButton,
        Log_Button, SimulationToggleRotation, Tracing, SpurLinieDicke, SpurLinieFarbe, SpurLinieDickeDynDgm, SpurLinieFarbeDynDgm,
        SpurLinieDickeDynDgm2, SpurLinieFarbeDynDgm2, Verstellausleger, OberwagenLaengs, OberwagenQuer, Loeffelrotator, LoeffelNeigung,
        Schwenkausleger, Ausleger3, SensorConnTcp, SensorConnSerial, ShowBucketRefPoint, ShowRotationAxisPoint, DrahtlosNetzwerkName,
        ConnIp, WlanIp, WlanSubnetMask, ComPortRover, IpPortGnss, IpPortSensoren, HeadingDefault, DistMinDgmCrossPoints,
        DistMinDgmCrossPointsWater, DistMinDgmCrossPointsGrass, DistMinSideDgmCrossPointsGrass, CorrDataSvcWritePort, PositalSensoren,
        RGB_Dgm1, RGB_Dgm2, RGB_Plane, Bp_Caterpillar, Bp_CaterpillarTrack, JoystickLeft, JoystickRight, LogOnlyMeasurements,
        LogSchwenkauslegerCalib, TiltRotator_K1, TiltRotator_K2, TiltRotator_K3, TiltRotator_K4, TiltRotator_a, TiltRotator_b,
        AccuracyLimit, OrbitView, ConnectionCheckTimeout, SetBucketTipPoints, LinePenwidth, LineScale, LineType, ComPortListWithDetails,
        ServicesLog, ServicesUser, ServicesShow, ServicesInitWait, ServicesIpReceiver, ServicesPortReceiver, ServicesIpSensors,
        ServicesPortSensors, ServicesIpMoba, ServicesPortMoba, WizAvIp, WizAvPort, SplittedWindow, ToggleHighLow, CoPilotEnable,
        LogCommDebug, HW_Bandit, BackhoeLeftGrappleCornerTipX, BackhoeRightGrappleCornerTipX, BackhoeRightGrappleCornerTipY, AdminPassword
    }

    public enum eUserRole { Novice, Expert, Administrator }

    /// <summary>Settings pages whose access is ruled per role.</summary>
    public enum eCategory
    {
        Anbaugeräte, Angezeigte_Elemente, Automatik_Hydraulik, Baggereinstellungen, Bildschirmanzeige, Einheiten, Empfängereinstellungen
    }

    /// <summary>Values that can be shown in the graphic areas.</summary>
    public enum eItem
    {
        Abtrag, Auftrag, RechtsLinks, HoeheIst, HoeheSoll, RechtsWert, HochWert, NrCode, FortschrittKarte, Verdichtungswerte,
        GemessenePunkte, AbsteckPunkte
    }

    public struct AccessPerRole
    {
        public bool adminAccess;
        public bool expertAccess;
        public bool noviceAccess;
    }

    /// <summary>In which views an item is shown.</summary>
    public struct ViewMode
    {
        public bool laengsQuer;
        public bool plan;
        public bool laengs;
        public bool quer;
        public bool textMode;

        public static bool operator ==(ViewMode a, ViewMode b) { return a.Equals(b); }
        public static bool operator !=(ViewMode a, ViewMode b) { return !a.Equals(b); }
        public override bool Equals(object o) { return o is ViewMode && ((ViewMode)o).GetHashCode() == GetHashCode(); }
        public override int GetHashCode() { return (laengsQuer ? 1 : 0) | (plan ? 2 : 0) | (laengs ? 4 : 0) | (quer ? 8 : 0) | (textMode ? 16 : 0); }
    }

    public delegate void UserRoleChanged_delegate(eUserRole role);
    public delegate void Action_delegate(object sender, System.EventArgs e);
    public delegate void ConnectionLostCancel_delegate();
    public delegate void TcpConnectionBroken_delegate();
}

namespace zendeNia.Global
{
    public enum Entity { Baustelle, Entwurf, Löffel, Ladeschaufel, Schild, Maschine, Raupe, Rover, Stab, None, Target }

    public enum eJoystickSignals { Ausleger, Stiel, Loeffel, Schwenkwinkel, Rotation, Velocity, Direction, Zoom, View, DriveFwRev, EquipmentRotation, Tilt }

    public enum eZoom { ZoomZero, ZoomIn, ZoomOut }

    /// <summary>Log levels; a message passes when its level is at most the configured one.</summary>
    public enum eLevel { fatal, info }

    public enum eDiagWhat { nothing, all, gnss, sensors, connections }

    public enum eSrc { Navi }

    public struct sDiagnosis
    {
        public bool log;
        public eLevel level;
        public eDiagWhat what;
    }

    public enum StatusBarItem { GNSS_Genauigkeit, NrOfSatellites, Korrekturdaten, PDOP }

    public struct StatusBarComponents
    {
        public string genauigkeit;
        public string korrekturdaten;
        public string pdop;
        public string nrOfSatellites;
    }

    public struct BaustelleGewerk
    {
        public string baustelle;
        public string gewerk;
    }

    public struct ColorDef
    {
        public int VdColorIndex;
        public aldenor.GEO.aldenorTools.CL_aldenorColor aldenorColor;
    }

    /// <summary>Links the Modbus address of a sensor with its CAN address.</summary>
    public struct sMapModbusCanbus
    {
        public Sensor.eModbusSensorAdresse mAddr;
        public Sensor.eCanbusSensorAdresse cAddr;
    }

    public delegate void InstallationModeChanged_delegate(bool installationMode);
    public delegate void SavePointsAndLines_delegate();
    public delegate void SetLanguage_delegate();
    public delegate void StatusBar_delegate(StatusBarItem item, string text);
}

namespace zendeNia.Alarm
{
    /// <summary>A measured value an alarm watches.</summary>
    public interface I_IsAlarmUeberwacht
    {
        double Val { get; }
        void WireAlarm(Cl_Alarm alarm);
        void UnWireAlarm();
    }

    public delegate void GenauigkeitInformUser_delegate(string message);
    /// <summary>Returns false once the plot is gone.</summary>
    public delegate bool Skyplot_delegate();
}

namespace zendeNia.Sensor
{
    public enum eBusType { MODBUS, CANBUS, BOTH, NoBus }

    public interface ISensor { }

    /// <summary>Parser of the frames of one read from the CAN gateway.</summary>
    public interface ICanbus
    {
        void Init(byte[] data, int dataLen);
        bool Exhausted(out int address, out double angle, out bool skip);
    }

    public delegate void MessungCompleteHandler(object sender, EventArgs_MessungComplete e);
    public delegate void BucketChangeEnable(bool enable);
    public delegate void CopilotMsgReceived_delegate(string message);
}

namespace zendeNia.Joystick
{
    public delegate void JsMessungUpdateHandler(object sender, Alarm.Cl_Alarm alarm);
}

namespace zendeNia.GNSS
{
    public enum GnssMode { GnssNmea, GnssBinary }

    public enum eGpsSource { None, Main, Base }

    public enum eCoord { None }

    public struct antennaDelta
    {
        public double deltaE;
        public double deltaN;
        public double deltaU;
    }

    public struct posMainAntenna
    {
        public double X;
        public double Y;
        public double Z;
    }

    public delegate void MessungUpdateHandler(object sender, Alarm.Cl_Alarm alarm);
    public delegate void UpdateValuesStartOrStop_delegate(bool stop);
}


namespace Crypt
{
    /// <summary>Dimensions of one tilt rotator (one line of the tilt rotator list).</summary>
    public struct sTiltAbmessungen
    {
        public string Id;
        public string ChangeUnit;
        public double K1, K2, K3, K4;
        public double a, b, c, d;
        public double alpha;
    }
}

namespace zendeNia.FileFormatConversions
{
    public enum separator { Komma, Leerzeichen, Semikolon, Tabulator }

    /// <summary>Keep: the file's own date/time; today: the import time.</summary>
    public enum dateMode { Keep, today, TmpDate }

    /// <summary>Column layout of a point file.</summary>
    public enum pointDescr { koo_short, koo_long, likePaL, ABMtiefe, Beschreibung, standardEditable, standardRef }

    public enum punktTyp { NoSpecial, Festpunkt, Absteckpunkt, Absteckpunkte, Navigationspunkte, editable }
}

namespace zendeNia.Neigungen
{
    /// <summary>Bucket tilt indicator state.</summary>
    public enum eWsaIndicator { None, Left, Middle, Right }

    /// <summary>Zero position of the bucket tilt (ZeroCalibration.xml in the bucket folder).</summary>
    public class ZeroCalibration
    {
        public double ZeroPosition { get; set; }
        public double Buffer { get; set; }
        /// <summary>1 or -1.</summary>
        public int Direction { get; set; } = 1;

        /// <summary>Where the bucket angle stands against the zero position: Middle within Buffer, else Right (above) or Left (below); true when that differs from current.</summary>
        public bool StateChangeWsaIndicator(eWsaIndicator current, out eWsaIndicator indicator, double bucketAngle)
        {
            double d = (bucketAngle - ZeroPosition) * Direction;
            indicator = System.Math.Abs(d) <= Buffer ? eWsaIndicator.Middle : d > 0 ? eWsaIndicator.Right : eWsaIndicator.Left;
            return indicator != current;
        }

        public ZeroCalibration Clone() { return (ZeroCalibration)MemberwiseClone(); }
    }
}

namespace Transformations
{
    public enum eDatum { WGS84 }

    public enum eHemisphere { north, south }
}
