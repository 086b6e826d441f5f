/*
 * Byte-sized CAN bus addresses 130 to 150 for the sensor positions. Each value is 130 plus the
 * eModbusSensorAdresse member at the same position, so Stielsensor is 140 here and 10 there.
 */
namespace zendeNia.Sensor
{
    public enum eCanbusSensorAdresse : byte
    {
        /// <summary>
        /// None starts at 130, so a zeroed byte matches no member of this enum.
        /// </summary>
        None = 130,
        Fabrikneusensor = 131,
        OberwagenLaengsNeigungssensor = 132,
        WerkzeugwechselSensor = 133,
        OberwagenQuerNeigungssensor = 134,
        Schwenkauslegersensor = 135,
        Auslegersensor = 136,
        Notdefined7 = 137,
        Verstellauslegersensor = 138,
        Ausleger3sensor = 139,
        Stielsensor = 140,
        Notdefined11 = 141,
        Loeffelsensor = 142,
        Notdefined13 = 143,
        Schwenkloeffel = 144,
        Notdefined15 = 145,
        LoeffelRotatorsensor = 146,
        HeadingSensor = 147,
        RotatorSchwenksensor = 148,
        Notdefined19 = 149,
        MastSensor = 150
    }
}
