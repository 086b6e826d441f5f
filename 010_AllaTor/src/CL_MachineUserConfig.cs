using System;
using System.Xml.Serialization;
using System.IO;

namespace AllaTor
{
    /// <summary>
    /// saves the last used data to file
    /// </summary>
    public class CL_MachineUserConfig
    {
        public DateTime Created { get; set; }

        public DateTime Changed { get; set; }

        public string Title { get; set; }


        /// <summary>
        /// last active entity
        /// </summary>
        public GalvoNix_Data_Navi.eEntity ActualEntity { get; set; }

        /// <summary>
        /// last used machine
        /// </summary>
        public CL_Machine Machine { get; set; }

        /// <summary>
        /// last used bucket
        /// </summary>
        public CL_Löffel Loeffel { get; set; }

        /// <summary>
        /// last used dozer blade
        /// </summary>
        public CL_Shield Schild { get; set; }

        /// <summary>
        /// Defaults give empty machine, bucket and blade objects whose parts are only partly built,
        /// so the CL_Löffel and CL_Shield parts are null.
        /// </summary>
        public CL_MachineUserConfig()
        {
            Title = "LastWorkConfig";
            Created = DateTime.Now;
            ActualEntity = GalvoNix_Data_Navi.eEntity.None;
            Machine = new CL_Machine();
            Loeffel = new CL_Löffel();
            Schild = new CL_Shield();
        }

        /// <summary>
        /// Different from the UserConfigMachine.xml path Config.Init reads.
        /// </summary>
        internal string DefaultPath
        {
            get { return @"C:\obmeno-pilot-data\OBMENO-Navi\MachineUserConfig.xml"; }
        }

        /// <summary>
        /// Changed is not copied; the nested Clone calls share their parts with this object.
        /// </summary>
        public CL_MachineUserConfig Clone()
        {
            CL_MachineUserConfig clTemp = new CL_MachineUserConfig();
            clTemp.Title = Title;
            clTemp.Created = Created;
            clTemp.ActualEntity = ActualEntity;
            clTemp.Machine = Machine.Clone();
            clTemp.Loeffel = Loeffel.Clone();
            clTemp.Schild = Schild.Clone();

            return clTemp;
        }



        /// <param name="csFileName"></param>
        /// <param name="errorMessage"></param>
        public bool SerializeXML(string csFileName, ref string errorMessage)
        {
            bool bRetVal = false;

            // Blank names return false and leave errorMessage unchanged.
            if (string.IsNullOrWhiteSpace(csFileName))
                return bRetVal;



            TextWriter textWriter = null;
            try
            {
                // Overwrites the file; a failure during Serialize can leave it partly written.
                textWriter = new StreamWriter(csFileName);
                XmlSerializer ser = new XmlSerializer(typeof(CL_MachineUserConfig));
                ser.Serialize(textWriter, this);
                bRetVal = true;
            }
            catch (Exception e) // the next line are for the XML-Serializer absolutly necesary, Because if the classes are not the same it does not work and no Exception occure
            {
                string csMessage = "Outer Exception in CL_MachineUserConfig.SerializeXML:\r\n" + e.Message;
                if (e.InnerException != null)
                {
                    csMessage += "\n" + e.InnerException.Message;
                }
                errorMessage = csMessage;
            }
            finally
            {
                if (textWriter != null)
                    textWriter.Close();
            }
            return bRetVal;
        }

        /// <param name="csFileName"></param>
        /// <param name="errorMessage"></param>
        public static CL_MachineUserConfig DeserializeXML(string csFileName, ref string errorMessage)
        {
            CL_MachineUserConfig clUserConfigMachine = new CL_MachineUserConfig();
            errorMessage = String.Empty;

            if (string.IsNullOrWhiteSpace(csFileName) || !File.Exists(csFileName))
            {


                return clUserConfigMachine;
            }
            try
            {
                XmlSerializer ser = new XmlSerializer(typeof(CL_MachineUserConfig));
                // A file that cannot be opened falls to the outer catch.
                FileStream fs = new FileStream(csFileName, FileMode.Open, FileAccess.Read);
                try
                {
                    clUserConfigMachine = (CL_MachineUserConfig)ser.Deserialize(fs);
                    fs.Close();
                    return clUserConfigMachine;
                }
                catch (Exception e) // the next line are for the XML-Serializer absolutly necesary, Because if the classes are not the same it does not work and no Exception occure
                {
                    string csMessage = "Outer Exception in CL_MachineUserConfig-Deserialisierung \r\n" + e.Message;

                    // Collects every nested message, since XmlSerializer puts the cause in inner
                    // exceptions.
                    for (Exception innerException = e.InnerException; innerException != null; innerException = innerException.InnerException)
                    {
                        csMessage += "\r\n" + innerException.Message;
                    }
                    errorMessage = "MachineUserConfig is empty because of:\n" + csMessage;
                    if (fs != null)
                        fs.Close();
                    return clUserConfigMachine;
                }
            }
            catch (Exception e) // the next line are for the XML-Serializer absolutly necesary, Because if the classes are not the same it does not work and no Exception occure
            {
                string csMessage = "Outer Exception in Cl_MachineUserConfig-Deserialisierung \r\n" + e.Message;

                for (Exception innerException = e.InnerException; innerException != null; innerException = innerException.InnerException)
                {
                    csMessage += "\r\n" + innerException.Message;
                }
                errorMessage = "UserConfig is empty because of:\n" + csMessage;

                return clUserConfigMachine;
            }
        }



    }

}
