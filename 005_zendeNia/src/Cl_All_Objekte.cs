/*
 * Holds the program's named objects in string-keyed dictionaries and moves them to and from an XML
 * file with XmlSerializer. Cl_All_Objekte keeps every kind together, while
 * Cl_All_Objekte_Baustelle and Cl_All_Objekte_Maschine split the same kinds into a site part and a
 * machine part that are saved through Cl_XmlSerDeser. Saving the full container first makes sure
 * the data directory from the application settings exists, then writes the file; loading falls
 * back to an empty container on any failure. The workspace methods take the names stored in a
 * Cl_Workspace_Info and resolve them against these dictionaries.
 */
using System;

using System.IO; // Dateien zu öffnen und schließen
using System.Xml.Serialization; // für Serialisierung (Objekte in XML-Datei speichern oder übergeben)
using System.Windows.Forms;
using System.Configuration;

using obmeno;
using obmeno.Util;

namespace zendeNia
{
    /// <summary>
    /// Container für Listen mit allen von der Arbeit mit dem wing-Programm
    /// relevanten Objekten;
    /// SerializableDictionary wird benutzt, damit die Liste auch als xml-Dokument
    /// gespeichert werden kann
    /// </summary>
    public class Cl_All_Objekte
    {// Dies ist bereits der zweite Ansatz für die Verwaltung. Erster Ansatz war eine mehrschichtige Ordner-Struktur,
        // erwies sich aber als ziemlich unübersichtlich. Der Container enthält propertys etlicher sehr ähnlicher Objekte.
        private SerializableDictionary<string, Cl_Baustelle> m_Baustellen = new SerializableDictionary<string, Cl_Baustelle>();
        /// <summary>
        /// In CreateWorkspaceFromInfo this dictionary is only checked for the key; the Entwurf
        /// object placed in the workspace comes from the chosen Baustelle's own container.
        /// </summary>
        private SerializableDictionary<string, Cl_Entwurf> m_Entwürfe = new SerializableDictionary<string, Cl_Entwurf>();
        private SerializableDictionary<string, Cl_Löffel> m_Löffel = new SerializableDictionary<string, Cl_Löffel>();
        private SerializableDictionary<string, Cl_Maschine> m_Maschinen = new SerializableDictionary<string, Cl_Maschine>();
        private SerializableDictionary<string, Cl_BaggerTyp> m_BaggerTypen = new SerializableDictionary<string, Cl_BaggerTyp>();
        private SerializableDictionary<string, Cl_WerkzeugerkennungTyp> m_WerkzeugerkennungsTypen = new SerializableDictionary<string, Cl_WerkzeugerkennungTyp>();
        private SerializableDictionary<string, Cl_Sensortyp> m_SensorTypen = new SerializableDictionary<string, Cl_Sensortyp>();
        private SerializableDictionary<string, Cl_FunkmodemTyp> m_FunkmodemTypen = new SerializableDictionary<string, Cl_FunkmodemTyp>();
        private SerializableDictionary<string, Cl_GRSMmodemTyp> m_GrsmModemTypen = new SerializableDictionary<string, Cl_GRSMmodemTyp>();
        private SerializableDictionary<string, Cl_Bagger> m_Bagger = new SerializableDictionary<string, Cl_Bagger>();

        /// <summary>
        /// Each dictionary has a public getter and setter, which lets XmlSerializer in SerializeXML
        /// and DeserializeXML include it in the file.
        /// </summary>
        public SerializableDictionary<string, Cl_Baustelle> Baustellen
        {
            get { return m_Baustellen; }
            set { m_Baustellen = value; }
        }
        public SerializableDictionary<string, Cl_Entwurf> Entwürfe
        {
            get { return m_Entwürfe; }
            set { m_Entwürfe = value; }
        }
        public SerializableDictionary<string, Cl_Löffel> Löffel
        {
            get { return m_Löffel; }
            set { m_Löffel = value; }
        }
        public SerializableDictionary<string, Cl_Maschine> Maschinen
        {
            get { return m_Maschinen; }
            set { m_Maschinen = value; }
        }
        public SerializableDictionary<string, Cl_BaggerTyp> BaggerTypen
        {
            get { return m_BaggerTypen; }
            set { m_BaggerTypen = value; }
        }
        public SerializableDictionary<string, Cl_WerkzeugerkennungTyp> WerkzeugerkennungsTypen
        {
            get { return m_WerkzeugerkennungsTypen; }
            set { m_WerkzeugerkennungsTypen = value; }
        }
        public SerializableDictionary<string, Cl_Sensortyp> SensorTypen
        {
            get { return m_SensorTypen; }
            set { m_SensorTypen = value; }
        }
        public SerializableDictionary<string, Cl_FunkmodemTyp> FunkmodemTypen
        {
            get { return m_FunkmodemTypen; }
            set { m_FunkmodemTypen = value; }
        }
        public SerializableDictionary<string, Cl_GRSMmodemTyp> GrsmModemTypen
        {
            get { return m_GrsmModemTypen; }
            set { m_GrsmModemTypen = value; }
        }
        public SerializableDictionary<string, Cl_Bagger> Bagger
        {
            get { return m_Bagger; }
            set { m_Bagger = value; }
        }

        /// <summary>
        /// Resolves each name in info against the matching dictionary and returns a new workspace;
        /// a name that is not a key leaves that workspace member at whatever Cl_Workspace's
        /// constructor set.
        /// </summary>
        public Cl_Workspace CreateWorkspaceFromInfo(Cl_Workspace_Info info)
        {
            Cl_Workspace clWorkspace = new Cl_Workspace();

            if (m_Baustellen.ContainsKey(info.Baustelle_Name))
                clWorkspace.Baustelle = m_Baustellen[info.Baustelle_Name];

            // The Entwurf is filled only when its name is a key here and a Baustelle with a
            // container was found; the object is then searched by Name in that Baustelle's list.
            // Example: info names site "A" and design "D"; "D" is a key here, but site A's list
            // holds only "E", so Find returns null and Entwurf stays null.
            if (m_Entwürfe.ContainsKey(info.Entwurf_Name)
                && clWorkspace.Baustelle != null && clWorkspace.Baustelle.EntwurfsContainer != null)
            {
                clWorkspace.Entwurf = clWorkspace.Baustelle.EntwurfsContainer.Entwuerfe.Find(
                    delegate(Cl_Entwurf o) { return o.Name == info.Entwurf_Name; });
            }
            if (m_Löffel.ContainsKey(info.Löffel_Name))
                clWorkspace.Löffel = m_Löffel[info.Löffel_Name];

            if (m_Maschinen.ContainsKey(info.Maschine_Name))
                clWorkspace.Maschine = m_Maschinen[info.Maschine_Name];

            if (m_Bagger.ContainsKey(info.Bagger_Name))
                clWorkspace.Bagger = m_Bagger[info.Bagger_Name];

            // Layer states and user views are taken over directly from info, with no lookup.
            clWorkspace.LayerStates = info.LayerStates;
            clWorkspace.UserViews = info.UserViews;

            return clWorkspace;
        }

        /// <summary>
        /// Reads the directory and file name from AppSettings, combines them, and creates the
        /// directory if it is missing; returns false if that fails, otherwise the result of the
        /// overload.
        /// </summary>
        public bool SerializeXML()
        {
            //XML-Datei im app-Ordner irgendwohin speichern
            String csFileName = ConfigurationManager.AppSettings["All_Objects_info_FileName"];
            String csDataPath = ConfigurationManager.AppSettings["DataDir"];
            csFileName = Path.Combine(csDataPath, csFileName);

            // The recheck after CreateDirectory returns false if the directory still does not
            // exist without an exception having been thrown.
            if (!Directory.Exists(csDataPath))
            {
                try
                {
                    Directory.CreateDirectory(csDataPath);
                    if (!Directory.Exists(csDataPath))
                    {
                        return false;
                    }
                }
                catch (Exception e)
                {
                    // The outer message is traced first, then the loop walks the whole
                    // InnerException chain so that every nested cause is logged.
                    talreLia.Cl_Trace.Trace("allObjektPath kann nicht erzeugt werden \r\n" + e.Message);
                    for (Exception et = e.InnerException; et != null; et = et.InnerException)
                    {
                        talreLia.Cl_Trace.Trace(et.Message);
                    }
                    return false;
                }
            }

            return SerializeXML(csFileName);
        }

        /// <summary>
        /// Die Methode schreibt sich selbst serialisiert in eine XML-Datei.
        /// </summary>
        /// <param name="csFileName">Vollqualifizierter Pfad zur XML-Datei, in die geschrieben werden soll</param>
        /// <returns></returns>
        public bool SerializeXML(string csFileName)
        {
            // Returns true only when Serialize finishes without an exception; a null or empty path
            // returns false before any file is touched.
            bool bRetVal = false;

            if (String.IsNullOrEmpty(csFileName)) return bRetVal;

            TextWriter oTextWriter = null;

            try
            {
                // StreamWriter creates the file or replaces the contents of an existing one.
                oTextWriter = new StreamWriter(csFileName);

                // The serializer is built for Cl_All_Objekte, so the public read/write properties
                // of this instance are what gets written.
                XmlSerializer oXmlSerializer = new XmlSerializer(typeof(Cl_All_Objekte));

                oXmlSerializer.Serialize(oTextWriter, this);

                bRetVal = true;
            }
            catch (Exception e)
            {
                // Only the first inner exception is appended here, whereas the parameterless
                // overload walks the full chain.
                string csException = e.Message;

                if (e.InnerException != null)
                {
                    csException = csException + "\n" + e.InnerException.Message;
                }

                talreLia.Cl_Trace.Trace("Exception in Cl_All_Objekte.SerializeXML : " + csException);
            }
            finally
            {
                // Closing in finally releases the file handle whether serialization succeeded or
                // threw.
                if (oTextWriter != null)
                    oTextWriter.Close();
            }

            return bRetVal;
        }

        /// <summary>
        /// Die Methode instanziert selbst ein Objekt dieser Klasse, mit den Daten, die aus der
        /// ReferenceTable deserialisiert wurden.
        /// </summary>
        /// <param name="csFileName">Voller Pfad zur XML-Datei die deserialisiert werden soll
        /// "" oder null - > Neue Datei erzeugen</param>
        /// <returns></returns>
        public static Cl_All_Objekte DeserializeXML(string csFileName)
        {
            // Every failure path returns a fresh empty container instead of null; a null, empty or
            // whitespace-only name also yields an empty container without reading anything.
            Cl_All_Objekte oReferenceTable = null;

            if (csFileName == null || csFileName.Trim().Length == 0)
            {
                oReferenceTable = new Cl_All_Objekte();
                return oReferenceTable;
            }

            // The outer try covers building the serializer and opening the file, so an exception
            // from the FileStream constructor ends here with no stream to close.
            try
            {
                XmlSerializer oXmlSerializer = new XmlSerializer(typeof(Cl_All_Objekte));
                FileStream oFileStreamReferenceTableReadFromFile = new FileStream(csFileName, FileMode.Open, FileAccess.Read);

                try
                {
                    // The inner try covers reading and casting; on success the stream is closed
                    // before returning.
                    oReferenceTable = (Cl_All_Objekte)oXmlSerializer.Deserialize(oFileStreamReferenceTableReadFromFile);

                    oFileStreamReferenceTableReadFromFile.Close();

                    return oReferenceTable;
                }
                catch (Exception e1)
                {
                    talreLia.Cl_Trace.Trace("Inner Exception in Cl_All_Objekte-Deserialisierung \r\n" + e1.Message);
                    for (Exception et = e1.InnerException; et != null; et = et.InnerException)
                    {
                        talreLia.Cl_Trace.Trace(et.Message);
                    }

                    // The stream must be closed here because this catch returns directly and no
                    // other close runs on this path.
                    if (oFileStreamReferenceTableReadFromFile != null)
                        oFileStreamReferenceTableReadFromFile.Close();

                    oReferenceTable = new Cl_All_Objekte();

                    return oReferenceTable;
                }
            }
            catch (Exception e)
            {
                talreLia.Cl_Trace.Trace("Outer Exception in Cl_All_Objekte-Deserialisierung \r\n" + e.Message);
                for (Exception et = e.InnerException; et != null; et = et.InnerException)
                {
                    talreLia.Cl_Trace.Trace(et.Message);
                }

                oReferenceTable = new Cl_All_Objekte();

                return oReferenceTable;
            }

        }// END Deserialize

    }// END class

    /// <summary>
    /// Container für Listen mit allen von der Arbeit mit dem wing-Programm
    /// relevanten Objekten;
    /// SerializableDictionary wird benutzt, damit die Liste auch als xml-Dokument
    /// gespeichert werden kann
    /// </summary>
    public class Cl_All_Objekte_Baustelle
    {// Dies ist bereits der zweite Ansatz für die Verwaltung. Erster Ansatz war eine mehrschichtige Ordner-Struktur,
        // erwies sich aber als ziemlich unübersichtlich. Der Container enthält propertys etlicher sehr ähnlicher Objekte.
        private SerializableDictionary<string, Cl_Baustelle> m_Baustellen = new SerializableDictionary<string, Cl_Baustelle>();
        private SerializableDictionary<string, Cl_Entwurf> m_Entwuerfe = new SerializableDictionary<string, Cl_Entwurf>();

        public SerializableDictionary<string, Cl_Baustelle> Baustellen
        {
            get { return m_Baustellen; }
            set { m_Baustellen = value; }
        }
        public SerializableDictionary<string, Cl_Entwurf> Entwuerfe
        {
            get { return m_Entwuerfe; }
            set { m_Entwuerfe = value; }
        }
        /// <summary>
        /// Finds the matching entwurf and baustelle belonging to the info and sets them
        /// Sets the workspace accordingly
        /// </summary>
        /// <param name="info"></param>
        /// <param name="clWorkspace"></param>
        public void UpdateWorkspaceFromInfo(Cl_Workspace_Info info, ref Cl_Workspace clWorkspace)
        {

            // Changes the passed workspace in place. Baustelle is replaced only when its name is a
            // key; otherwise the workspace keeps its current Baustelle, which then still drives
            // the Entwurf lookup.
            if (m_Baustellen.ContainsKey(info.Baustelle_Name))
                clWorkspace.Baustelle = m_Baustellen[info.Baustelle_Name];
            // There is no key check against m_Entwuerfe here: whenever the Baustelle has a
            // container, Entwurf is overwritten with the first entry whose Name equals
            // info.Entwurf_Name, or with null if none does.
            if( clWorkspace.Baustelle != null)
                if (clWorkspace.Baustelle.EntwurfsContainer != null)
                clWorkspace.Entwurf = clWorkspace.Baustelle.EntwurfsContainer.Entwuerfe.Find(
                    delegate(Cl_Entwurf o) { return o.Name == info.Entwurf_Name; });

        }
        public bool SerializeXML()
        {
            // MemberwiseClone makes a shallow copy, so the copy shares the same dictionary objects
            // and writes their current contents.
            Cl_All_Objekte_Baustelle copy = (Cl_All_Objekte_Baustelle)this.MemberwiseClone();

            // The arguments include "DataDir" and a file-name key named like those that
            // Cl_All_Objekte.SerializeXML reads from AppSettings; the result of Cl_XmlSerDeser is
            // returned unchanged.
            if (copy != null)
                return Cl_XmlSerDeser<Cl_All_Objekte_Baustelle>.SerializeXML("DataDir", "", "All_Objects_Baustelle_info_FileName", copy);
            else
                return false;
        }
    }// END class

    /// <summary>
    /// Container für Listen mit allen von der Arbeit mit dem wing-Programm
    /// relevanten Objekten;
    /// SerializableDictionary wird benutzt, damit die Liste auch als xml-Dokument
    /// gespeichert werden kann
    /// </summary>
    public class Cl_All_Objekte_Maschine
    {// Dies ist bereits der zweite Ansatz für die Verwaltung. Erster Ansatz war eine mehrschichtige Ordner-Struktur,
        // erwies sich aber als ziemlich unübersichtlich. Der Container enthält propertys etlicher sehr ähnlicher Objekte.
        private SerializableDictionary<string, Cl_Löffel> m_Löffel = new SerializableDictionary<string, Cl_Löffel>();
        private SerializableDictionary<string, Cl_Maschine> m_Maschinen = new SerializableDictionary<string, Cl_Maschine>();
        private SerializableDictionary<string, Cl_BaggerTyp> m_BaggerTypen = new SerializableDictionary<string, Cl_BaggerTyp>();
        private SerializableDictionary<string, Cl_WerkzeugerkennungTyp> m_WerkzeugerkennungsTypen = new SerializableDictionary<string, Cl_WerkzeugerkennungTyp>();
        private SerializableDictionary<string, Cl_Sensortyp> m_SensorTypen = new SerializableDictionary<string, Cl_Sensortyp>();
        private SerializableDictionary<string, Cl_FunkmodemTyp> m_FunkmodemTypen = new SerializableDictionary<string, Cl_FunkmodemTyp>();
        private SerializableDictionary<string, Cl_GRSMmodemTyp> m_GrsmModemTypen = new SerializableDictionary<string, Cl_GRSMmodemTyp>();
        private SerializableDictionary<string, Cl_Bagger> m_Bagger = new SerializableDictionary<string, Cl_Bagger>();

        public SerializableDictionary<string, Cl_Löffel> Löffel
        {
            get { return m_Löffel; }
            set { m_Löffel = value; }
        }
        public SerializableDictionary<string, Cl_Maschine> Maschinen
        {
            get { return m_Maschinen; }
            set { m_Maschinen = value; }
        }
        public SerializableDictionary<string, Cl_BaggerTyp> BaggerTypen
        {
            get { return m_BaggerTypen; }
            set { m_BaggerTypen = value; }
        }
        public SerializableDictionary<string, Cl_WerkzeugerkennungTyp> WerkzeugerkennungsTypen
        {
            get { return m_WerkzeugerkennungsTypen; }
            set { m_WerkzeugerkennungsTypen = value; }
        }
        public SerializableDictionary<string, Cl_Sensortyp> SensorTypen
        {
            get { return m_SensorTypen; }
            set { m_SensorTypen = value; }
        }
        public SerializableDictionary<string, Cl_FunkmodemTyp> FunkmodemTypen
        {
            get { return m_FunkmodemTypen; }
            set { m_FunkmodemTypen = value; }
        }
        public SerializableDictionary<string, Cl_GRSMmodemTyp> GrsmModemTypen
        {
            get { return m_GrsmModemTypen; }
            set { m_GrsmModemTypen = value; }
        }
        public SerializableDictionary<string, Cl_Bagger> Bagger
        {
            get { return m_Bagger; }
            set { m_Bagger = value; }
        }

        /// <summary>
        /// Builds a workspace from info's view data only: layer states, user views and session
        /// settings are taken over, and nothing is looked up in this container's dictionaries, so
        /// Maschine, Löffel and Bagger stay at the Cl_Workspace defaults.
        /// </summary>
        public Cl_Workspace CreateWorkspaceFromInfo(Cl_Workspace_Info info)
        {
            Cl_Workspace clWorkspace = new Cl_Workspace();

             clWorkspace.LayerStates = info.LayerStates;
             clWorkspace.UserViews = info.UserViews;
             clWorkspace.SessionSettings = info.SessionSettings;

            return clWorkspace;
        }

        public bool SerializeXML()
        {
            // Follows the same shallow-copy-and-save pattern as
            // Cl_All_Objekte_Baustelle.SerializeXML, with its own file-name key.
            Cl_All_Objekte_Maschine copy = (Cl_All_Objekte_Maschine)this.MemberwiseClone();

            if( copy != null )
                return Cl_XmlSerDeser<Cl_All_Objekte_Maschine>.SerializeXML("DataDir", "", "All_Objects_Maschine_info_FileName", copy);
            else
                return false;
        }
    }// END class

}// END namespace
