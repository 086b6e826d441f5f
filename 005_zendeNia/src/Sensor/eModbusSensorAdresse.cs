/*
 * Sensor positions numbered 0 to 20 in a byte, in the same order that eCanbusSensorAdresse shifts
 * up by 130.
 */
namespace zendeNia.Sensor
{
    public enum eModbusSensorAdresse : byte
    {
        /// <summary>
        /// None is 0, so a zeroed byte or an unset field reads as None.
        /// </summary>
        None,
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
        Schwenkkloeffel,
        Notdefined15,
        LoeffelRotatorsensor,
        HeadingSensor,
        RotatorSchwenksensor,
        Notdefined19,
        MastSensor
    }
}
