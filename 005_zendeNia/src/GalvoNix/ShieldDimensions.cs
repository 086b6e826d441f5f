/*
 * Groups the settings of a shield attachment into three data holders: geometry with offsets, name
 * with attachment type, and two sensor references. Each class stamps Created with the local time
 * on construction and offers Clone, which builds a fresh instance through the constructor and then
 * copies the data fields across. Because of that, a clone carries its own Created time and a
 * default Changed value rather than the source's.
 */
using System;
using obmeno.Util;
using System.ServiceModel;
using System.Windows.Forms;

using aldenor.GEO;
using zendeNia;


namespace GalvoNix
{
    public class CL_ShieldDimensions
    {
        #region Properties
        public DateTime Created { get; set; }

        public DateTime Changed { get; set; }
        #endregion

        #region Gbserver Properties
        /// <summary>
        /// Plain auto-properties; no unit or range is enforced here.
        /// </summary>
        public double Width { get; set; }
        public double Height { get; set; }

        private Point3D m_Position_ShieldBottomLeft = new Point3D(0, 0, 0);
        public Point3D Position_ShieldBottomLeft
        {
            get { return m_Position_ShieldBottomLeft; }
            set { m_Position_ShieldBottomLeft = value; }
        }

        private Point3D m_GPS_AntennaLeft = new Point3D(0, 0, 0);
        public Point3D PS_AntennaLeft
        {
            get { return m_GPS_AntennaLeft; }
            set { m_GPS_AntennaLeft = value; }
        }
        private Point3D m_Position_ShieldBottomRight = new Point3D(0, 0, 0);
        public Point3D Position_ShieldBottomRight
        {
            get { return m_Position_ShieldBottomRight; }
            set { m_Position_ShieldBottomRight = value; }
        }

        /// <summary>
        /// Tilt-axis offsets, with the _V variant held separately; both default to zero and are
        /// copied by Clone.
        /// </summary>
        private double m_offsetTiltAxis = 0.0;
        public double OffsetTiltAxis
        {
            get { return m_offsetTiltAxis; }
            set { m_offsetTiltAxis = value; }
        }

        private double m_offsetTiltAxis_v = 0.0;
        public double OffsetTiltAxis_V
        {
            get { return m_offsetTiltAxis_v; }
            set { m_offsetTiltAxis_v = value; }
        }
        #endregion

        #region Constructor,Clone
        public CL_ShieldDimensions()
        {
            Created = DateTime.Now;
        }
        /// <summary>
        /// Copies the point fields by assignment, so whether the clone shares point instances with
        /// the source depends on whether Point3D is a reference type. Width and Height go through
        /// their properties.
        /// </summary>
        public CL_ShieldDimensions Clone()
        {
            CL_ShieldDimensions _clNewItem = new CL_ShieldDimensions();
            _clNewItem.m_GPS_AntennaLeft = m_GPS_AntennaLeft;
            _clNewItem.m_Position_ShieldBottomLeft = m_Position_ShieldBottomLeft;
            _clNewItem.m_Position_ShieldBottomRight = m_Position_ShieldBottomRight;
            _clNewItem.m_offsetTiltAxis = m_offsetTiltAxis;
            _clNewItem.m_offsetTiltAxis_v = m_offsetTiltAxis_v;
            _clNewItem.Height = Height;
            _clNewItem.Width = Width;
            return _clNewItem;
        }
        #endregion

    }       // class CL_ShieldDimensions

    public class CL_ShieldAttributes
    {
        #region Properties

        public DateTime Created { get; set; }
        public DateTime Changed { get; set; }

        public string Name { get; set; }
        public eAnbauTyp Typ { get; set; }

        #endregion

        #region Constructor,Clone

        public CL_ShieldAttributes()
        {
            Name = string.Empty;
            Typ = eAnbauTyp.None;
            Created = System.DateTime.Now;
        }
        /// <summary>
        /// Only Name and Typ are carried over; Created comes from the new object's constructor and
        /// Changed stays at its default.
        /// </summary>
        public CL_ShieldAttributes Clone()
        {
            CL_ShieldAttributes _clNewItem = new CL_ShieldAttributes();

            _clNewItem.Name = Name;
            _clNewItem.Typ = Typ;

            return _clNewItem;
        }
        #endregion
    }       // class CL_ShieldAttributes

    public class CL_ShieldSensors
    {
        #region Properties

        public DateTime Created { get; set; }
        public DateTime Changed { get; set; }

        public zendeNia.Sensor.CL_Sensor_Modbus MastSensor { get; set; }
        public zendeNia.Sensor.CL_Sensor_Modbus ShieldSensor { get; set; }

        #endregion

        #region Constructor,Clone

        /// <summary>
        /// Both sensors start null, so callers must check them before use.
        /// </summary>
        public CL_ShieldSensors()
        {
            MastSensor = null;
            ShieldSensor = null;
            Created = System.DateTime.Now;
        }
        /// <summary>
        /// Assigns the same two sensor values to the new object. No new sensor is created, so if
        /// CL_Sensor_Modbus is a class, the clone and the source share sensors.
        /// </summary>
        public CL_ShieldSensors Clone()
        {
            CL_ShieldSensors _clNewItem = new CL_ShieldSensors();

            _clNewItem.MastSensor = MastSensor;
            _clNewItem.ShieldSensor = ShieldSensor;

            return _clNewItem;
        }
        #endregion
    }       // class CL_ShieldSensors
}
