/*
 * Position types number up from 0, so RTK_Fixed is 4 and RTK_Float 5; eDataType and eClientType
 * name data sources and client kinds.
 */
namespace CyneLia
{
    public enum e_GPPPM_POSITION_TYPE
    {
        No_Position = 0,
        Autonomous_Position,
        DGPS,
        Not_used,
        RTK_Fixed,
        RTK_Float,
        Estimated,
        Manual,
        Simulation
    }

    public enum eDataType
    {
        Receiver,
        Sensors,
        CorrectionData,
        Moba,
        None
    }

    public enum eClientType
    {
        NMEA,
        MODBUS,
        CANBUS,
        MOBA,
        MONITOR,
        CONNECTIONFAKE
    }
}
