/*
 * Base for sensor objects: it adds one sensor-type value to Cl_Object_Base, readable and writable
 * through SensorTyp and starting as eSensor.None.
 */
using System.Windows.Forms;
using VectorDraw.Geometry;
using talreLia;
using System.Xml.Serialization;

namespace zendeNia.Sensor
	{
	public class Cl_Sensor_Base :Cl_Object_Base
		{
		internal         eSensor                     m_eSensor                              =eSensor.None         ;

		public Cl_Sensor_Base()
			{}

		public eSensor SensorTyp
			{
			get     { return m_eSensor ; }
			set     { m_eSensor =value ; }
			}
		}
	}
