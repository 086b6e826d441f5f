/*
 * Holds one fixed, process-wide table that pairs each Modbus sensor address with the CAN bus
 * sensor address of the same name, and exposes it through a static property. The list is built
 * once, when the type is first used, and holds twelve pairs. No method translates an address; a
 * caller searches the list itself. Every caller gets the same list instance, so any change one
 * caller makes is seen by all others.
 */
using System.Collections.Generic;


namespace AllaTor
{
    public class SensorAdministration
    {
        /// <summary>
        /// Each entry links an eModbusSensorAdresse member to the eCanbusSensorAdresse member with
        /// the identical name, for example Stielsensor to Stielsensor. To translate, find the entry
        /// whose mAddr or cAddr matches and read the other field. A sensor that is not listed here
        /// has no pairing.
        /// </summary>
        private static List<sMapModbusCanbus> m_modbusCanbus_map = new List<sMapModbusCanbus>() { new sMapModbusCanbus() { mAddr = eModbusSensorAdresse.Auslegersensor,cAddr = eCanbusSensorAdresse.Auslegersensor},
                                                                                                  new sMapModbusCanbus() { mAddr = eModbusSensorAdresse.Verstellauslegersensor,cAddr = eCanbusSensorAdresse.Verstellauslegersensor},
                                                                                                  new sMapModbusCanbus() { mAddr = eModbusSensorAdresse.Stielsensor,cAddr = eCanbusSensorAdresse.Stielsensor},
                                                                                                  new sMapModbusCanbus() { mAddr = eModbusSensorAdresse.OberwagenLaengsNeigungssensor,cAddr = eCanbusSensorAdresse.OberwagenLaengsNeigungssensor},
                                                                                                  new sMapModbusCanbus() { mAddr = eModbusSensorAdresse.OberwagenQuerNeigungssensor,cAddr = eCanbusSensorAdresse.OberwagenQuerNeigungssensor},
                                                                                                  new sMapModbusCanbus() { mAddr = eModbusSensorAdresse.Loeffelsensor,cAddr = eCanbusSensorAdresse.Loeffelsensor},
                                                                                                  new sMapModbusCanbus() { mAddr = eModbusSensorAdresse.LoeffelNeigungssensor,cAddr = eCanbusSensorAdresse.LoeffelNeigungssensor},
                                                                                                  new sMapModbusCanbus() { mAddr = eModbusSensorAdresse.LoeffelRotatorsensor,cAddr = eCanbusSensorAdresse.LoeffelRotatorsensor},
                                                                                                  new sMapModbusCanbus() { mAddr = eModbusSensorAdresse.RotatorSchwenksensor,cAddr = eCanbusSensorAdresse.RotatorSchwenksensor},
                                                                                                  new sMapModbusCanbus() { mAddr = eModbusSensorAdresse.MastSensor,cAddr = eCanbusSensorAdresse.MastSensor},
                                                                                                  new sMapModbusCanbus() { mAddr = eModbusSensorAdresse.Ausleger3sensor,cAddr = eCanbusSensorAdresse.Ausleger3sensor},
                                                                                                  new sMapModbusCanbus() { mAddr = eModbusSensorAdresse.HeadingSensor,cAddr = eCanbusSensorAdresse.HeadingSensor}};

        /// <summary>
        /// Returns the static list itself, not a copy, so an Add or Remove made through this
        /// property changes the mapping for the whole process.
        /// </summary>
        public static List<sMapModbusCanbus> ModbusCanbusMap { get { return m_modbusCanbus_map; } }                                                               
}

}
