/*
 * Holds the selected language code, which defaults to "DE", and stores it as XML. DeserializeXML
 * loads it and falls back to a default instance when the name is blank, the file is missing or any
 * read error occurs. SerializeXML saves it, returns success as a bool and passes failure text
 * through the ref parameter. Clone gives an independent copy for editing.
 */
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;


namespace zendeNia.Global
{
    public class CL_LanguageSetting
    {
        public string ActualLanguage { get; set; }

        /// <summary>
        /// constructor
        /// </summary>
        public CL_LanguageSetting()
        {
            //
            // Im Konstruktor werden die Werte auf Designerstandards gesetzt
            // Werte aus der Deserialisierung sollten diese Werte überschreiben.
            //
            ActualLanguage = "DE";
        }


        /// <summary>
        /// Den Pfad der serialisierten Datei zurückgeben
        /// </summary>
        internal  string DefaultPath
        {
            get
            {
                return "C:\\obmeno-pilot-data\\OBMENO-Navi\\Language.xml";
            }
        }

        #region Cloneing
        
        /// <summary>
        /// Liefert eine Kopie des aktuellen Exemplars
        /// </summary>
        public CL_LanguageSetting Clone()
        {
            // Built through the constructor, then the only property is copied, so later changes to
            // either instance do not affect the other.
            CL_LanguageSetting clConfigCloned = new CL_LanguageSetting();
            clConfigCloned.ActualLanguage = this.ActualLanguage;
            
            return clConfigCloned;
        }
        #endregion

        #region Serialisierung
        
        /// <summary>
        /// Serialisiert das aktuelle Exemplar in csFileName
        /// Es wird nach Möglichkeit auch gleich versucht die Datei zu erstellen
        /// </summary>
        public bool SerializeXML(string csFileName, ref string errorMessage)
        {
            bool blRueckgabe = false;
            // A blank name returns false without setting errorMessage, so the caller still sees
            // whatever text it held before.
            if (string.IsNullOrWhiteSpace(csFileName)) return false;
            TextWriter writer = null;
            try
            {
                {
                    // StreamWriter creates the file or overwrites an existing one.
                    writer = new StreamWriter(csFileName);

                    XmlSerializer mc_Serializer = new XmlSerializer(typeof(CL_LanguageSetting));

                    mc_Serializer.Serialize(writer, this);
                    blRueckgabe = true;                                                 
                }
            }
            catch (System.Exception ex)
            {
                // Only the outer message and the first inner exception are reported here, unlike
                // DeserializeXML, which walks the whole chain.
                string errorInfo = "Outer Exception in CL_LanguageSetting.SerializeXML:\r\n" + ex.Message;
                if (ex.InnerException != null)
                {
                    errorInfo +="\n" + ex.InnerException.Message;
                }
                errorMessage = errorInfo;
            }
            finally
            {
                // writer stays null if the StreamWriter constructor threw, so only a writer that
                // was opened gets closed.
                if (writer != null)
                {
                    writer.Close();
                }
            }
            return blRueckgabe;
        }
        

        /// <summary>
        /// Deserialisiert den Inhalt der angelegten Datei
        /// Falls diese nicht existiert, wird ein Default-Exemplar der Klasse zurückgegeben
        /// </summary>
        public static CL_LanguageSetting DeserializeXML(string csFileName, ref string errorMessage)
        {
            var cl_UserConfig = new CL_LanguageSetting();
            // Cleared first so that a successful or default load leaves no earlier error text.
            errorMessage = string.Empty;

            if (string.IsNullOrWhiteSpace(csFileName) || !File.Exists(csFileName))
            {
                return cl_UserConfig;
            }

            try
            {
                XmlSerializer mc_Serializer = new XmlSerializer(typeof(CL_LanguageSetting));

                FileStream fs = new FileStream(csFileName, FileMode.Open);
                try
                {
                    // If Deserialize throws, cl_UserConfig still holds the default instance
                    // created above, and the inner catch returns that instance.
                    cl_UserConfig = (CL_LanguageSetting)mc_Serializer.Deserialize(fs);
                    fs.Close();

                    return cl_UserConfig;
                }
                catch (System.Exception ex)
                {
                   
                    string errorInfo = "Outer Exception in CL_LanguageSetting-Deserialisierung \r\n" + ex.Message;
                    // Walks every nested exception and appends each message on its own line, so
                    // the text includes the detail held in inner exceptions.
                    for (var innerEx = ex.InnerException; innerEx != null; innerEx = innerEx.InnerException)
                    {
                        errorInfo += "\r\n" + innerEx.Message;
                    }
                    
                    errorMessage = "UserConfig is empty because of:\n" + errorInfo;

                    if (fs != null) fs.Close();
                    return cl_UserConfig;
                }
            }
            catch (System.Exception ex)
            {
                // Reached when the serializer cannot be constructed or the file cannot be opened;
                // the default instance is returned along with the error text.
                string errorInfo = "Outer Exception in CL_LanguageSetting-Deserialisierung \r\n" + ex.Message;
                for (var innerEx = ex.InnerException; innerEx != null; innerEx = innerEx.InnerException)
                {
                    errorInfo += "\r\n" + innerEx.Message;
                }


                errorMessage = "LanguageSetting is empty because of:\n" + errorInfo;
                return cl_UserConfig;
            }
        }
        #endregion
    }
}
