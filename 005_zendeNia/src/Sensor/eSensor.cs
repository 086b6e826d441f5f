/*
 * Byte-sized sensor identifiers. Values 0 to 20 follow the Modbus address order, except that 3 and
 * 17 are Notdefined here. Values 21 to 33 add entries such as Hub, Neigung and the IDW_ members.
 */
namespace zendeNia.Sensor
{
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
        Schwenkloeffelsensor,
        Notdefined15,
        LoeffelRotatorsensor,
        Notdefined17,
        RotatorSchwenksensor,
        Notdefined19,
        Mastsensor,
        Stiel2sensor,
        Hub,
        Neigung,
        IDW_VERLAENGERUNG,
        IDW_AUSGANG_VERSTELL,
        IDW_AUSGANG_SCHWENKE,
        IDW_AUSGANG_AUSLEGER,
        IDW_AUSGANG_STIEL,
        IDW_CYL_STATUS,
        IDW_VEL_AUSGAUNG,
        IDW_SCHILD,
        IDW_VERSTELLAUSLEGER,
        IDW_AUSGANG_S_AUSLEG,
        /// <summary>
        /// This sets 14, the value Schwenkloeffelsensor already has. A switch therefore cannot list
        /// both as separate cases, and turning 14 into text may give either name.
        /// </summary>
        LoeffelNeigungssensor = 14
    }

    
 
}
