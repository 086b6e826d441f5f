/*
 * Stores a shield's width and height in millimetres, the positions of its bottom-left and
 * bottom-right corners, an antenna position in metres, and two axis offsets. Every property except
 * the size and timestamps has an explicit backing field. The constructor stamps Created, and Clone
 * copies the backing fields and the size into a new instance.
 */
using System;
using System.Runtime.Serialization;


using aldenor.GEO;
using OBMENO_Dat;

namespace AllaTor
{
    [KnownType(typeof(Point3D))]
    public class CL_ShieldDimensions
    {
        [XmlAccess(IsReadable = true, IsVisible = true)]
        public DateTime Created { get; set; }

        [XmlAccess(IsReadable = true, IsVisible = true)]
        public DateTime Changed { get; set; }

        /// <summary>
        /// In mm
        /// </summary>
        [XmlAccess(IsReadable = true, IsWritable = true, IsVisible = true, IsXmlable = true, Precision = 0.001)]
        public double Width { get; set; }

        /// <summary>
        /// In mm
        /// </summary>
        [XmlAccess(IsReadable = true, IsWritable = true, IsVisible = true, IsXmlable = true, Precision = 0.001)]
        public double Height { get; set; }

        /// <summary>
        /// Starts at (0, 0, 0), which is what a new instance reports until a position is assigned.
        /// </summary>
        private Point3D m_Position_ShieldBottomLeft = new Point3D(0, 0, 0);
        /// <summary>
        /// In mm, face center bottom left
        /// </summary>
        [XmlAccess(IsReadable = true, IsWritable = true, IsVisible = true, IsXmlable = true, Precision = 0.001)]
        public Point3D Position_ShieldBottomLeft
        {
            get { return m_Position_ShieldBottomLeft; }
            set { m_Position_ShieldBottomLeft = value; }
        }

        /// <summary>
        /// The field name differs from its property PS_AntennaLeft, and the unit here is metres,
        /// unlike the millimetre values around it.
        /// </summary>
        private Point3D m_GPS_AntennaLeft = new Point3D(0, 0, 0);
        /// <summary>
        /// In m
        /// </summary>
        [XmlAccess(IsReadable = true, IsWritable = true, IsVisible = true, IsXmlable = true, Precision = 0.001)]
        public Point3D PS_AntennaLeft
        {
            get { return m_GPS_AntennaLeft; }
            set { m_GPS_AntennaLeft = value; }
        }

        private Point3D m_Position_ShieldBottomRight = new Point3D(0, 0, 0);
        [XmlAccess(IsReadable = true, IsWritable = true, IsVisible = true, IsXmlable = true, Precision = 0.001)]
        public Point3D Position_ShieldBottomRight
        {
            get { return m_Position_ShieldBottomRight; }
            set { m_Position_ShieldBottomRight = value; }
        }


        /// <summary>
        /// Sign follows the doc comment: positive values lie to the left and negative to the right,
        /// seen from the instrument.
        /// </summary>
        private double m_offsetTiltAxis = 0;
        /// <summary>
        /// In mm, Nicheingang bis Kippachse vom Tachyd aus gesehen +links -rechts
        /// </summary>
        [XmlAccess(IsReadable = true, IsWritable = true, IsVisible = true, IsXmlable = true, Precision = 0.001)]
        public double OffsetTiltAxis
        {
            get { return m_offsetTiltAxis; }
            set { m_offsetTiltAxis = value; }
        }

        private double m_offsetTiltAxis_v = 0;
        /// <summary>
        /// In mm, Nicheingang bis Drehachse VERTIkal vom Tachyd aus gesehen +links -rechts
        /// </summary>
        [XmlAccess(IsReadable = true, IsWritable = true, IsVisible = true, IsXmlable = true, Precision = 0.001)]
        public double OffsetTiltAxis_V
        {
            get { return m_offsetTiltAxis_v; }
            set { m_offsetTiltAxis_v = value; }
        }

        public CL_ShieldDimensions()
        {
            this.Created = DateTime.Now;
        }

        /// <summary>
        /// Writes the backing fields directly, bypassing the property setters; Created comes from
        /// the new constructor call and Changed is left at its default, so neither timestamp is
        /// carried over.
        /// </summary>
        public CL_ShieldDimensions Clone()
        {
            CL_ShieldDimensions newDims = new CL_ShieldDimensions();
            // The points are assigned as they are, not rebuilt from their coordinates.
            newDims.m_GPS_AntennaLeft = this.m_GPS_AntennaLeft;
            newDims.m_Position_ShieldBottomLeft = this.m_Position_ShieldBottomLeft;
            newDims.m_Position_ShieldBottomRight = this.m_Position_ShieldBottomRight;
            newDims.m_offsetTiltAxis = this.m_offsetTiltAxis;
            newDims.m_offsetTiltAxis_v = this.m_offsetTiltAxis_v;

            // Width and Height have no explicit backing field, so they are copied through their
            // auto-properties.
            newDims.Height = this.Height;
            newDims.Width = this.Width;

            return newDims;
        }

    }
}
