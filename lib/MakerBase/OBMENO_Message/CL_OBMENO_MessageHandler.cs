namespace OBMENO_Message
{
    public class CL_OBMENO_MessageHandler
    {
        /// <summary>Sensor objects of a CAN message; the values are the sensor addresses (as eModbusSensorAdresse): swing boom 5, tilt plate 14, rotator 16.</summary>
        public enum DefineObjecttype { Schwenkausleger = 5, Tiltplate = 14, Tiltplate2 = 16 }
    }
}
