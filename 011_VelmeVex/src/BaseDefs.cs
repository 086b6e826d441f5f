/*
 * Enumerates the client kinds and info-event kinds that the connection service and its callback
 * pass as parameters.
 */
namespace VelmeVex
{
    public enum eClientType
    {
        NMEA = 0,
        MODBUS,
        CANBUS,
        MOBA,
        MONITOR,
        CONNECTIONFAKE,
        NONE
    };

    public enum eInfoType
    {
        InitSiteFinished = 0,
        InitMachineFinished,
        SubscriptionFinished,
        ConnectFinished,
        ConnectFailed,
        FakeRunning,
        None
    }
}
