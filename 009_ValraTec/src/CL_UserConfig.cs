using System;
using System.IO;


namespace ValraTec
{

    /// <summary>
    /// Per-user settings stored as XML through Cl_XmlSerDeser.
    /// </summary>
    public class CL_UserConfig
    {
        public string Title { get; set; }         // um den passenden XML-Value zu finden.
        public DateTime Created { get; set; }    // User Config created. Nur wichtig falls auf Maschine1 die User-Config transportiert wird nach Maschine2. 
        public bool LizenzServer { get; set; }

        public CL_UserConfig()
        {
            Title   = "LastWorkConfig";
            Created = DateTime.Now;
            LizenzServer = true;
        }
        public string XML_Path
        {
            get { return @"C:\obmeno-pilot-data\OBMENO-Baugrube\UserConfig.xml"; }

        }
        /// <summary>
        /// Copies each stored property. A property added to the class must also be copied here.
        /// </summary>
        public CL_UserConfig Clone()
        {
            CL_UserConfig LoginDaten = new CL_UserConfig();

            LoginDaten.Title = Title;
            LoginDaten.Created = Created;
            LoginDaten.LizenzServer = LizenzServer;

            return LoginDaten;
        }
        public bool SerializeXML(string csFileName)
        {
            return obmeno.Util.Cl_XmlSerDeser<CL_UserConfig>.SerializeXmlFile(csFileName, this);
        }
        static public CL_UserConfig DeserializeXML(string csFileName)
        {
            // A null or empty name falls back to XML_Path.
            if (String.IsNullOrEmpty(csFileName)) 
                  csFileName = new CL_UserConfig().XML_Path;

            if (File.Exists(csFileName))
                 return obmeno.Util.Cl_XmlSerDeser<CL_UserConfig>.DeserializeXMLFile(csFileName);
          else 
            { // wenn die Datei nicht existiert, Datei mit Standard-Werten erzeugen !!
              CL_UserConfig neu =new CL_UserConfig();
              neu.SerializeXML(neu.XML_Path);
              return neu;
            }
        }
    }
}
