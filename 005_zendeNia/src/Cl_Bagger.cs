/*
 * Models one excavator as a set of settings: referenced type objects, a Löffel, attachment flags,
 * dimensions, a sensor collection and two connection references, all exposed as public read/write
 * properties. Instances are kept in the Bagger dictionaries of the Cl_All_Objekte containers and
 * are picked into a workspace by name.
 */
using System.Xml.Serialization;
using talreLia;
using obmeno.PaL;
using obmeno.Util;
using aldenor.Tools;
using GalvoNix;

namespace zendeNia
{
    public class Cl_Bagger : Cl_Object_Base
    {
        /// <summary>
        /// Each type reference starts as a new empty instance, so its getter returns a non-null
        /// object until a caller assigns null; these are separate objects from the dictionary
        /// entries unless a caller assigns those entries.
        /// </summary>
        private Cl_BaggerTyp m_BaggerTyp = new Cl_BaggerTyp();
        private Cl_WerkzeugerkennungTyp m_WerkzeugerkennungTyp = new Cl_WerkzeugerkennungTyp();
        private Cl_Sensortyp m_OberwagensensorTyp = new Cl_Sensortyp();
        private Cl_Sensortyp m_ArmsensorTyp = new Cl_Sensortyp();
        private Cl_FunkmodemTyp m_FunkmodemTyp = new Cl_FunkmodemTyp();
        private Cl_GRSMmodemTyp m_GRSMmodemTyp = new Cl_GRSMmodemTyp();
        private Cl_Löffel m_Löffel = new Cl_Löffel();

        /// <summary>
        /// All five attachment flags start false.
        /// </summary>
        private bool m_bVerstellausleger = false;
        private bool m_bSchwenkausleger = false;
        private bool m_bStielverlaengerung = false;
        private bool m_bSchnellwechsler = false;
        private bool m_bSchwenkloeffel = false;

        /// <summary>
        /// Unlike the type references, the dimensions start as null, so readers must check for null
        /// before calling members such as DefComplete.
        /// </summary>
        private Cl_Baggerabmessungen m_Baggerabmessungen = null;

        /// <summary>
        /// Die Sensoren, die an den Gelenkachsen montiert wurden.verschiedene Ausstattungen sind möglich
        /// z.B. 3 Sensoren an den Drehachsen
        /// oder auch 3 Sensoren
        /// </summary>
        private object m_Armsensoren = null;

        /// <summary>
        /// Each excavator gets its own sensor collection when it is constructed.
        /// </summary>
        private zendeNia.Sensor.Cl_All_Sensoren m_AllSensoren = new zendeNia.Sensor.Cl_All_Sensoren();

        /// <summary>
        /// Der jeweils letzte GPS-Empfänger im Connection-Manager, mit der die GpsEmpfänger/Viewer verbunden sind.
        /// </summary>
        private Cl_Connection m_ReceiverConnection = Cl_Connections.GnssConnection;
        /// <summary>
        /// Both connections take the reference from the static Cl_Connections members when the
        /// instance is created; later reassigning those statics does not change existing
        /// excavators.
        /// </summary>
        private Cl_Connection m_SensorConnection = Cl_Connections.SensorConnection;

        /// <summary>
        /// XmlSerializer can only create types that have a public parameterless constructor like
        /// this one; field initializers run first, then stored values overwrite them.
        /// </summary>
        public Cl_Bagger() { }

        public Cl_Bagger(string csName)
        {
            Name = csName;
        }

        public Cl_BaggerTyp BaggerTyp
        {
            get { return m_BaggerTyp; }
            set { m_BaggerTyp = value; }
        }
        public Cl_WerkzeugerkennungTyp WerkzeugerkennungTyp
        {
            get { return m_WerkzeugerkennungTyp; }
            set { m_WerkzeugerkennungTyp = value; }
        }
        public Cl_Sensortyp OberwagensensorTyp
        {
            get { return m_OberwagensensorTyp; }
            set { m_OberwagensensorTyp = value; }
        }
        public Cl_Sensortyp ArmsensorTyp
        {
            get { return m_ArmsensorTyp; }
            set { m_ArmsensorTyp = value; }
        }

        public Cl_FunkmodemTyp FunkmodemTyp
        {
            get { return m_FunkmodemTyp; }
            set { m_FunkmodemTyp = value; }
        }
        public Cl_GRSMmodemTyp GRSMmodemTyp
        {
            get { return m_GRSMmodemTyp; }
            set { m_GRSMmodemTyp = value; }
        }

        public Cl_Löffel Löffel
        {
            get { return m_Löffel; }
            set { m_Löffel = value; }
        }

        // Variable für Anbaugeräte
        public bool Verstellausleger
        {
            get { return m_bVerstellausleger; }
            set { m_bVerstellausleger = value; }
        }
        public bool Schwenkausleger
        {
            get { return m_bSchwenkausleger; }
            set { m_bSchwenkausleger = value; }
        }
        public bool Stielverlaengerung
        {
            get { return m_bStielverlaengerung; }
            set { m_bStielverlaengerung = value; }
        }

        public bool Schnellwechsler
        {
            get { return m_bSchnellwechsler; }
            set { m_bSchnellwechsler = value; }
        }

        public bool Schwenkloeffel
        {
            get { return m_bSchwenkloeffel; }
            set { m_bSchwenkloeffel = value; }
        }
        // ENDE Variable für Anbaugeräte

        public object Armsensoren
        {
            get { return m_Armsensoren; }
            set { m_Armsensoren = value; }
        }

        public Cl_Baggerabmessungen Baggerabmessung
        {
            get { return m_Baggerabmessungen; }
            set { m_Baggerabmessungen = value; }
        }

        public zendeNia.Sensor.Cl_All_Sensoren Sensoren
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

        #region IClonable Members

        /// <summary>
        /// MemberwiseClone gives a shallow copy: the clone shares the type objects, Löffel,
        /// dimensions, sensor collection and connections with the original, and only the bool flags
        /// are independent.
        /// </summary>
        public object Clone()
        {
            return base.MemberwiseClone();
        }

        #endregion
    }
}
