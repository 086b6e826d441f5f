/*
 * Groups a shield's mast sensor and shield sensor, both Modbus sensors, together with Created and
 * Changed timestamps. Both sensors start null, and Clone hands the same sensor objects to the
 * copy.
 */
using System;
using System.Runtime.Serialization;


using System.Xml.Serialization;
using OBMENO_Dat;
using System.Windows.Forms;

namespace AllaTor
{
    [DataContract]
    public class CL_ShieldSensors
    {
        [XmlAccess(IsReadable = true, IsVisible = true)]
        public DateTime Created { get; set; }

        [XmlAccess(IsReadable = true, IsVisible = true)]
        public DateTime Changed { get; set; }
 
        /// <summary>
        /// Only the two sensors carry DataMember, so the data-contract serializer writes them and
        /// leaves out Created and Changed.
        /// </summary>
        [DataMember]
        [XmlAccess(IsReadable = true, IsWritable = true, IsVisible = true, IsXmlable = true)]
        public CL_Sensor_Modbus MastSensor { get; set; }

        [DataMember]
        [XmlAccess(IsReadable = true, IsWritable = true, IsVisible = true, IsXmlable = true)]
        public CL_Sensor_Modbus ShieldSensor { get; set; }

        public CL_ShieldSensors()
        {
            this.MastSensor = null;
            this.ShieldSensor = null;
            this.Created = DateTime.Now;
        }

        public CL_ShieldSensors Clone()
        {
            CL_ShieldSensors sensors = new CL_ShieldSensors();

            sensors.MastSensor = this.MastSensor;
            sensors.ShieldSensor = this.ShieldSensor;

            return sensors;
        }
    }

    /// <summary>
    /// Moba carries only a string Id, which stays null because the constructor sets nothing.
    /// </summary>
    public class Moba
    {
        public string Id { get; set; }

        public Moba()
        {
        }
    }


   
}
