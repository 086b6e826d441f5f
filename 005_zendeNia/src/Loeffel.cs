/*
 * Describes a bucket with its dimensions, swivel and tilt sensors and offsets, and keeps a named
 * list of buckets for a machine. DefComplete decides from the dimension object which lengths must
 * be nonzero before a bucket counts as defined. GetLöffel looks buckets up by name in the
 * container.
 */
using System;
using System.Collections.Generic;
using zendeNia.Sensor;
using GalvoNix;
using talreLia;
using aldenor.GEO;
using aldenor.Tools;

namespace zendeNia
{
    public class Cl_Löffel : Cl_Object_Base
    {
        private Cl_BucketDimensions m_clDimensions = null;
        private Boolean m_bSchwenklöffel = false;
        private Boolean m_measure_complete = false;
        private Boolean m_calibration_complete = false;
        private eLöffelMerkmal m_Merkmal = eLöffelMerkmal.keins;
        private eAnbauTyp m_Typ = eAnbauTyp.Tieflöffel;
        private CL_Sensor_Modbus m_sensorSchwenk = null;
        private CL_Sensor_Modbus m_sensorTilt = null;
        private Double m_offsetTiltAxis = 0.0;
        private Double m_offsetTiltAxis_v = 0.0;

        //Referenzpunkt G Geltungsbereich Steuerung zum GPS
        private Point3D m_offset_G_GS = new Point3D(0.0, 0.0, 0.0);

        public Cl_Löffel()
            : base()
        {
            m_clDimensions = new Cl_BucketDimensions();
            // Only this constructor creates the two sensors; the named constructor leaves
            // SchwenkSensor and TiltSensor null.
            m_sensorSchwenk = new CL_Sensor_Modbus("Schwenklöffelsensor", eSensor.Schwenkloeffelsensor);
            // Each sensor's bus address is its eSensor value cast to byte, so changing the enum
            // values changes the addresses.
            m_sensorSchwenk.Adresse = (byte)m_sensorSchwenk.SensorTyp;
            m_sensorTilt = new CL_Sensor_Modbus("LöffelRotatorsensor", eSensor.LoeffelRotatorsensor);
            m_sensorTilt.Adresse = (byte)m_sensorTilt.SensorTyp;
        }

        public Cl_Löffel(string name)
            : base(name)
        {
            m_clDimensions = new Cl_BucketDimensions();
            Name = name;
        }

        public Cl_BucketDimensions Dimensions
        {
            get { return m_clDimensions; }
            set { m_clDimensions = value; }
        }

        public Boolean Schwenklöffel
        {
            get { return m_bSchwenklöffel; }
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

        public Double OffsetTiltAxis
        {
            get { return m_offsetTiltAxis; }
            set { m_offsetTiltAxis = value; }
        }

        public Double OffsetTiltAxis_V
        {
            get { return m_offsetTiltAxis_v; }
            set { m_offsetTiltAxis_v = value; }
        }

        public Point3D Offset_G_GS
        {
            get { return m_offset_G_GS; }
            set { m_offset_G_GS = value; }
        }

        public Boolean DefComplete()
        {
            if (m_clDimensions == null)
            {
                return false;
            }
            else
            {
                // When DistinctSensorX is set, Length_BJ and Length_GF drop out of the required
                // lengths; otherwise all six factors must be nonzero.
                if (m_clDimensions.DistinctSensorX)
                {
                    // Any zero factor zeroes the product; e.g. Width 0.8 with Length_GH 0 gives
                    // 0.0, and the bucket is incomplete.
                    if (m_clDimensions.Width * m_clDimensions.Length_GH * m_clDimensions.Length_GI * m_clDimensions.Length_GJ == 0.0) { return false; }
                }
                else
                {
                    if (m_clDimensions.Width * m_clDimensions.Length_BJ * m_clDimensions.Length_GF * m_clDimensions.Length_GH * m_clDimensions.Length_GI * m_clDimensions.Length_GJ == 0.0) { return false; }
                }
                // A tilting bucket also needs Length_KJ; a non-tilting one passes with Length_KJ
                // left at zero.
                if (m_clDimensions.IsTilting && m_clDimensions.Length_KJ == 0.0) return false;
                return true;
            }
        }

        public object Clone()
        {
            // Shallow copy: the clone shares the same dimensions object and both sensor objects
            // with the original.
            return this.MemberwiseClone();
        }
    }

    /// <summary>
    /// Container für Löffel in der Maschine
    /// </summary>
    public class Cl_Loeffel_Container
    {
        private List<Cl_Löffel> m_Löffel = new List<Cl_Löffel>();

        public Cl_Loeffel_Container() { }

        public List<Cl_Löffel> Löffel
        {
            get { return m_Löffel; }
            set { m_Löffel = value; }
        }

        public Cl_Löffel GetLöffel(string name)
        {
            // Linear search that returns the first bucket whose name matches under current-culture
            // comparison, so with duplicate names the later entries are never found. It returns
            // null when nothing matches, and a null name matches a bucket whose Name is null.
            foreach (Cl_Löffel l in m_Löffel)
            {
                if (String.Equals(l.Name, name, StringComparison.CurrentCulture)) return l;
            }
            return null;
        }
    }

}
