/*
 * Describes one bucket attachment: its dimensions, swivel flag, end-portion feature and attachment
 * type, the Modbus sensors for swivel and tilt, the tilt-axis offsets and an offset point.
 * DefComplete decides whether enough dimensions have been entered, and Clone produces a shallow
 * copy.
 */
using System;
using talreLia;
using aldenor.GEO;
using aldenor.DGM;
using System.Xml.Serialization;
using aldenor.Tools;

namespace AllaTor
{
    public class Cl_Löffel : Cl_Object_Base
    {
        #region member

        private Cl_BucketDimensions m_clDimensions = null;
        private Boolean m_bSchwenklöffel = false;
        private Boolean m_measure_complete = false;
        private Boolean m_calibration_complete = false;
        private eLöffelMerkmal m_Merkmal = eLöffelMerkmal.keins;  //Endportion for calculation
        private eAnbauTyp m_Typ = eAnbauTyp.Tieflöffel;           //Typ of the bucket
        private CL_Sensor_Modbus m_sensorSchwenk = null;
        private CL_Sensor_Modbus m_sensorTilt = null;
        private double m_offsetTiltAxis = 0;
        private double m_offsetTiltAxis_v = 0;
        private Point3D m_offset_G_GS = new Point3D(0, 0, 0);
        #endregion

        #region constructors

        /// <summary>
        /// Standart constructor with empty name and default measurements
        /// </summary>
        public Cl_Löffel()
        {
            m_clDimensions = new Cl_BucketDimensions();
            // Each sensor's bus address is set to the numeric value of its sensor type, cast to
            // Byte.
            m_sensorSchwenk = new CL_Sensor_Modbus("Schwenklöffelsensor", eSensor.LoeffelNeigungssensor);
            m_sensorSchwenk.Adresse = (Byte)m_sensorSchwenk.SensorTyp;

            m_sensorTilt = new CL_Sensor_Modbus("LöffelRotatorsensor", eSensor.LoeffelRotatorsensor);
            m_sensorTilt.Adresse = (Byte)m_sensorTilt.SensorTyp;
        }

        public Cl_Löffel(String name)
            :base(name)
        {

            // This constructor creates only the dimensions; both sensors stay null until they are
            // assigned through SchwenkSensor or TiltSensor.
            m_clDimensions = new Cl_BucketDimensions();
            Name = name;
        }

        #endregion

        #region properties

        public Cl_BucketDimensions Dimensions
        {
            get
            {
                return m_clDimensions;

            }
            set { m_clDimensions = value; }
        }
        public Boolean Schwenklöffel 
        {
            get { return m_bSchwenklöffel;  } 
            set { m_bSchwenklöffel = value; } 
        }
        public eLöffelMerkmal Merkmal
        {
            get { return m_Merkmal; }
            set { m_Merkmal = value; }
        }
        public eAnbauTyp LöffelTyp
        {
            get { return m_Typ; }
            set { m_Typ = value; }
        }
       public CL_Sensor_Modbus SchwenkSensor
        {
            get { return m_sensorSchwenk; }
            set { m_sensorSchwenk = value; }
        }
        public CL_Sensor_Modbus TiltSensor
        {
            get { return m_sensorTilt; }
            set { m_sensorTilt = value; }
        }
        public double OffsetTiltAxis
        {
            get { return m_offsetTiltAxis; }
            set { m_offsetTiltAxis = value; }
        }
        public double OffsetTiltAxis_V
        {
            get { return m_offsetTiltAxis_v; }
            set { m_offsetTiltAxis_v = value; }
        }
        public Point3D Offset_G_GS
        {
            get { return m_offset_G_GS; }
            set { m_offset_G_GS = value; }
        }

        #endregion

        #region public Members
        /// <summary>
        /// A missing dimensions object counts as incomplete.
        /// </summary>
        public Boolean DefComplete()
        {
            if (m_clDimensions == null)
            {
                return false;
            }
            if (m_clDimensions.DistinctSensorX == true)
            {
                // A product of zero means at least one factor is zero, e.g. Width 1.2 with
                // Length_GH 0 gives 0 and the bucket is incomplete. With DistinctSensorX only
                // Width, GH, GI and GJ are required; otherwise BJ and GF are required too.
                if ((m_clDimensions.Width * m_clDimensions.Length_GH * m_clDimensions.Length_GI * m_clDimensions.Length_GJ) == 0.0)
                {
                    return false;
                }
            }
            else
            {
                if ((m_clDimensions.Width * m_clDimensions.Length_BJ * m_clDimensions.Length_GF * m_clDimensions.Length_GH * m_clDimensions.Length_GI * m_clDimensions.Length_GJ) == 0.0)
                {
                    return false;
                }

            }
            // A tilting bucket also needs a non-zero Length_KJ.
            if (m_clDimensions.IsTilting && m_clDimensions.Length_KJ == 0.0)
                return false;

            return true;
        }

        public object Clone()
        {
            // MemberwiseClone copies field values only, so the copy shares its dimensions object
            // and both sensor objects with the original, and edits through either one show in
            // both.
            return this.MemberwiseClone();
        }
        #endregion

    }
}
