/*
 * Groups a blade, a sensor set and two connections under a name. The connections start as whatever
 * Cl_Connections.GnssConnection and SensorConnection hold when the object is built, and every
 * property can be replaced afterwards.
 */
using zendeNia.Sensor;
using GalvoNix;

namespace zendeNia
{
    /// <summary>
    /// Artikel Raupe
    /// </summary>
    public class Cl_Raupe : Cl_Object_Base
    {
        private Cl_Schild m_Schild = new Cl_Schild();
        private Cl_All_Sensoren m_AllSensoren = new Cl_All_Sensoren();
        private Cl_Connection m_ReceiverConnection = Cl_Connections.GnssConnection;
        private Cl_Connection m_SensorConnection = Cl_Connections.SensorConnection;

        public Cl_Raupe()
            : base()
        {}

        /// <summary>
        /// The parameterless base constructor runs implicitly, and Name is then set through the
        /// property, so the result matches base(csName).
        /// </summary>
        public Cl_Raupe(string csName)
        {
            Name = csName;
        }

        public Cl_Schild Schild
        {
            get { return m_Schild; }
            set { m_Schild = value; }
        }

        public Cl_All_Sensoren Sensoren
        {
            get { return m_AllSensoren; }
            set { m_AllSensoren = value; }
        }

        public Cl_Connection ReceiverConnection
        {
            get { return m_ReceiverConnection; }
            set { m_ReceiverConnection = value; }
        }

        public Cl_Connection SensorConnection
        {
            get { return m_SensorConnection; }
            set { m_SensorConnection = value; }
        }

        public object Clone()
        {
            // Shallow copy: the clone shares the same Schild, sensor set and connection objects as
            // the original.
            return this.MemberwiseClone();
        }
    }
}
