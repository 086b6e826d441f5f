using System.Xml.Serialization;

using aldenor.GEO;

using obmeno.Util;

using talreLia;


namespace zendeNia
{
    /// <summary>
    /// Beschreibung der Maße einer Baggermaschine "
    /// geometrisch: Ortsvektoren zu Gelenkachsen, Bildpunkten bei min/max hoch Ausleger (Ubergang zum Schwerpunktstz. Tempelout etc. Erkennen)"
    /// + oberer und unterer max Schwenkwinkel am Verstellausleger"
    /// </summary>
    public class Cl_Baggerabmessungen
    {
        // Die Punkte sind relativ auf die Gpsantenne bezogen
        internal Point3D m_clPoint_Drehachse_Gps = new Point3D();
        // Die Punkte der Baggerkomponenten beziehen sich auf die Gelenkdrehachse
        // zur vorhergehenden Komponente, so zum Beispiel der Punkt
        // m_clPoint_Drehachse_Ausleger der Drehachse des Auslegers
        // relativ zur Drehachse des Oberwagens.
        internal Point3D m_clPoint_Drehachse_Ausleger = new Point3D();
        // Unterer Punkt rechte Kante des Schildes:
        internal Point3D m_clPoint_SchildUntenRechts = new Point3D();
        /// <summary>
        /// Der Drehpunkt des Schwenkauslegers relativ zur Drehachse des Auslegers
        /// oder 0 wenn kein Schwenkausleger verwendet wird.
        /// (Der Drehpunkt der Drehachse des Auslegers ) 
        /// </summary>
        internal Point3D m_clPoint_DrehpunktSchwenkausleger = new Point3D();
        /// <summary>
        /// The quick coupler pin distances are kept as a point, one distance per axis.
        /// </summary>
        internal Point3D m_clBolzenAbstaendeSchnellwechsler = new Point3D();
        /// <summary>
        /// Die Höhe relativ zur Planie, die dann in DxfStandard.Cl_Hoehen.BAGGER_HOEHE gesetzt wird
        /// </summary>
        internal double m_dHoehe = 0.0;
        /// <summary>
        /// A width of zero counts as undefined in DefComplete.
        /// </summary>
        internal double m_dMaschinenbreite = 0.0;
        /// <summary>
        /// Backing field of Angle_Antennen_Ausleger, in degrees.
        /// </summary>
        internal double m_angle_Antennenachse_AuslegerLaengsAchse = 0.0;
        /// <summary>
        /// Every boom segment is created up front, so DefComplete and the XML serializer can read
        /// its lengths on a new object without null checks.
        /// </summary>
        internal Cl_BoomDimensions m_clAusleger = new Cl_BoomDimensions();
        internal Cl_BoomDimensions m_clVerstellausleger = new Cl_BoomDimensions();
        internal Cl_BoomDimensions m_clStielverlaengerung = new Cl_BoomDimensions();
        internal Cl_BoomDimensions m_clStiel = new Cl_BoomDimensions();

        /// <summary>
        /// Parameterless constructor needed by XmlSerializer.
        /// </summary>
        public Cl_Baggerabmessungen()
        {
        }

        public Point3D Point_Drehachse_Gps
        {
            get { return m_clPoint_Drehachse_Gps; }
            set { m_clPoint_Drehachse_Gps = value; }
        }
        public Point3D Point_Drehachse_Ausleger
        {
            get { return m_clPoint_Drehachse_Ausleger; }
            set { m_clPoint_Drehachse_Ausleger = value; }
        }
        public Point3D Point_Drehpunkt_SchwenkAusleger
        {
            get { return m_clPoint_DrehpunktSchwenkausleger; }
            set { m_clPoint_DrehpunktSchwenkausleger = value; }
        }
        public Point3D BolzenAbstaendeSchnellwechsler
        {
            get { return m_clBolzenAbstaendeSchnellwechsler; }
            set { m_clBolzenAbstaendeSchnellwechsler = value; }
        }
        public Point3D Point_SchildUntenRechts
        {
            get { return m_clPoint_SchildUntenRechts; }
            set { m_clPoint_SchildUntenRechts = value; }
        }
        public double Höhe
        {
            get { return m_dHoehe; }
            set { m_dHoehe = value; }
        }
        public double Maschinenbreite
        {
            get { return m_dMaschinenbreite; }
            set { m_dMaschinenbreite = value; }
        }
        public Cl_BoomDimensions DimAusleger
        {
            get { return m_clAusleger; }
            set { m_clAusleger = value; }
        }
        public Cl_BoomDimensions DimVerstellausleger
        {
            get { return m_clVerstellausleger; }
            set { m_clVerstellausleger = value; }
        }
        public Cl_BoomDimensions DimStiel
        {
            get { return m_clStiel; }
            set { m_clStiel = value; }
        }
        public Cl_BoomDimensions DimStielverlaengerung
        {
            get { return m_clStielverlaengerung; }
            set { m_clStielverlaengerung = value; }
        }
        /// <summary>
        /// Der vertikale Winkel zwischen der Längsachse des Auslegers und der Luftlinie zwischen Gps-Antenne und dem unteren Drehpunkt des Auslegers.
        /// (kann nur in Grad negativ sein, wenn die Antenne tiefer montiert ist als der Drehpunkt des Auslegers)
        /// </summary>
        public double Angle_Antennen_Ausleger
        {
            get { return m_angle_Antennenachse_AuslegerLaengsAchse; }
            set { m_angle_Antennenachse_AuslegerLaengsAchse = value; }
        }
        /// <summary>
        /// Liefert trzue, wenn alle Maße, die für einen Dxf-Entwurf mindestens
        /// benötigt werden, belegt sind.
        /// </summary>
        /// <returns></returns>
        public bool DefComplete()
        {
            // A dimension counts as missing when it is zero: one zero factor makes the whole
            // product zero. Example: width 2.5, boom 5.7, stick 2.9 and adjustable boom 0 give 0,
            // so the result is false. An odd number of negative factors also gives a negative
            // product and false.
            bool bret = true;
            double dtest = Maschinenbreite * DimAusleger.Length * DimStiel.Length * DimVerstellausleger.Length
                           * DimStiel.Length_DF * DimStiel.Length_DG * DimStiel.Length_FH;

            if (dtest <= 0) return false;
            return bret;
        }
    }

}// END namespace
