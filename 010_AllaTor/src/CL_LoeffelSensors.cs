using System;

namespace AllaTor
{
    /// <summary>
    /// Optional tilt and rotator sensors; null means none fitted.
    /// </summary>
    public class CL_LoeffelSensors
    {
        public DateTime Created { get; set; }

        public DateTime Changed { get; set; }


        /// <summary>
        /// an sensor of a bucket tilt head
        /// </summary>
        public CL_Sensor_Modbus SchwenkSensor { get; set; }


        /// <summary>
        /// an sensor of a twist head
        /// </summary>
        public CL_Sensor_Modbus RotatorSensor { get; set; }

        public CL_LoeffelSensors()
        {
            SchwenkSensor = null;
            RotatorSensor = null;
            Created = DateTime.Now;
        }

        /// <summary>
        /// Shallow copy of both sensor references.
        /// </summary>
        public CL_LoeffelSensors Clone()
        {
            CL_LoeffelSensors clS = new CL_LoeffelSensors();
            clS.SchwenkSensor = SchwenkSensor;
            clS.RotatorSensor = RotatorSensor;

            return clS;
        }


    }


}
