/*
 * Bundles the last working setup and saves or loads it as XML with XmlSerializer. The setup is the
 * selected Baustelle, Gewerk, Rover and Stab, the licence mode, the Client value and a JSON
 * address and port. Loading never returns null: a missing or unreadable file yields a default
 * instance, and failures are reported through the errorMessage parameter. DefaultPath is read-only
 * and is therefore not written to the XML.
 */
using System;
using System.Xml.Serialization;

namespace GalvoNix
{
    public class CL_UserConfig
    {
        public string Title { get; set; }
        public DateTime Created { get; set; }

        public CL_Baustelle Baustelle { get; set; }
        public CL_Gewerk Gewerk { get; set; }
        public CL_Rover Rover { get; set; }
        public CL_Stab Stab { get; set; }
        /// <summary>true: the licence is checked by the licence server, else by the local licence.</summary>
        public bool LizenzServer { get; set; }
        public int Client { get; set; }
        public string Json_IP_Adresse { get; set; }
        public int Json_IP_Port { get; set; }

        public CL_UserConfig()
        {
            // XmlSerializer runs this constructor before reading, so elements absent from a file
            // keep these defaults; LizenzServer stays false and Client stays 0 unless set.
            Title = @"LastWorkConfig";
            Created = DateTime.Now;

            Baustelle = new CL_Baustelle();
            Gewerk = new CL_Gewerk();
            Rover = new CL_Rover();
            Stab = new CL_Stab();
            Json_IP_Adresse = "127.0.0.1";
            Json_IP_Port = 10040;
        }

        public string DefaultPath
        {
            get
            {
                return "C:\\obmeno-pilot-data\\UserConfig.xml";
            }
        }

        /// <summary>
        /// Baustelle and Gewerk are copied through their own Clone methods, so editing the clone's
        /// Baustelle or Gewerk does not touch this instance.
        /// </summary>
        public CL_UserConfig Clone()
        {
            CL_UserConfig clConfig = new CL_UserConfig();

            clConfig.Title = Title;
            clConfig.Created = Created;
            clConfig.Baustelle = Baustelle.Clone();
            clConfig.Gewerk = Gewerk.Clone();
            clConfig.Rover = Rover.Clone();
            clConfig.Stab = Stab.Clone();
            clConfig.LizenzServer = LizenzServer;
            clConfig.Client = Client;
            clConfig.Json_IP_Adresse = Json_IP_Adresse;
            clConfig.Json_IP_Port = Json_IP_Port;

            return clConfig;
        }

        /// <summary>
        /// Serializes an object as a XML file
        /// </summary>
        /// <param name="csFileName">Paht of the XML file</param>
        /// <param name="errorMessage">OUT: Error message</param>
        /// <returns>TRUE if oK, FALSE if faild</returns>
        public bool SerializeXML(string csFileName, ref string errorMessage)
        {
            Boolean bRet = false;
            // An empty or whitespace file name returns false without touching errorMessage.
            if (string.IsNullOrWhiteSpace(csFileName))
                return bRet;
            else
            {
                System.IO.TextWriter TW = null;

                try
                {
                    // StreamWriter creates or overwrites the file; a missing folder or a locked
                    // file throws, and the catch below handles it.
                    TW = new System.IO.StreamWriter(csFileName);

                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(CL_UserConfig));

                    xmlSerializer.Serialize(TW, this);
                    bRet = true;
                }
                catch (Exception e)
                {
                    // Only the outer message and the first inner message are reported; on success
                    // errorMessage is left as it was passed in.
                    string csErrorMessage = "Outer Exception in CL_UserConfig.SerializeXML:\r\n" + e.Message;

                    if (e.InnerException != null)
                    {
                        csErrorMessage = csErrorMessage + "\n" + e.InnerException.Message;
                    }
                    errorMessage = csErrorMessage;
                }
                finally
                {
                    // Closing in finally releases the file on both the success and the failure
                    // path.
                    if (TW != null)
                        TW.Close();
                }
                return bRet;
            }
        }

        public static CL_UserConfig DeserializeXML(string csFileName, ref string errorMessage)
        {
            // A default instance is prepared first, so every return path has a non-null result to
            // hand back.
            CL_UserConfig clRet = new CL_UserConfig();
            errorMessage = string.Empty;

            // A missing file is not treated as an error: the defaults are returned and
            // errorMessage stays empty.
            if (string.IsNullOrWhiteSpace(csFileName) || !System.IO.File.Exists(csFileName))
                return clRet;

            try
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(CL_UserConfig));

                System.IO.FileStream fileStream = new System.IO.FileStream(csFileName, System.IO.FileMode.Open);
                // This inner try covers reading; XmlSerializer wraps format errors in outer
                // exceptions, so the whole InnerException chain is walked to reach the actual
                // cause.
                try
                {
                    clRet = (CL_UserConfig)xmlSerializer.Deserialize(fileStream);
                    fileStream.Close();
                    return clRet;
                }
                catch (Exception e)
                {
                    string ExcMsg = "Outer Exception in CL_UserConfig-Deserialisierung \r\n" + e.Message;
                    Exception inexc = e.InnerException;
                    while (inexc != null)
                    {
                        ExcMsg = ExcMsg + "\r\n" + inexc.Message;
                        inexc = inexc.InnerException;
                    }
                    errorMessage = "UserConfig is empty because of:\n" + ExcMsg;
                    // The stream is closed here as well, and clRet still holds the defaults.
                    if (fileStream != null)
                        fileStream.Close();
                    return clRet;
                }
            }
            catch (Exception e)
            {
                // This outer catch covers failures before reading starts, such as building the
                // serializer or opening the file.
                string ExcMsg = "Outer Exception in Cl_UserConfig-Deserialisierung \r\n" + e.Message;
                Exception inexc = e.InnerException;
                while (inexc != null)
                {
                    ExcMsg = ExcMsg + "\r\n" + inexc.Message;
                    inexc = inexc.InnerException;
                }
                errorMessage = "UserConfig is empty because of:\n" + ExcMsg;
                return clRet;
            }
        }
    }
}
