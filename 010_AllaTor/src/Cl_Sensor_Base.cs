/*
 * Adds the sensor type on top of the common object base; the field is internal so that container
 * lookups can read it directly.
 */
using System.Xml.Serialization;
using System.Windows.Forms;
using obmeno.Util;

namespace AllaTor
{
  public class Cl_Sensor_Base : Cl_Object_Base
  {
    internal eSensor m_eSensor = eSensor.None;
    
    public Cl_Sensor_Base()
    { }

    public eSensor SensorTyp
    {
      get { return m_eSensor; }
      set { m_eSensor = value; }
    }
  }
}
