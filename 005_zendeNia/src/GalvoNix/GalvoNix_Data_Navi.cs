/*
 * Keeps the program's configuration selection in shared static objects and maps it onto a folder
 * tree whose root is the parent of m_clUserConfig.DefaultPath, split into the status folders
 * current, modified and deleted. InitUserConfig must run first. It and InitUserConfigMachine
 * deserialize the user files and then call SetEntityObject, which loads the Baustelle, Gewerk,
 * Rover, Stab, machine and attachment folders into either the permanent config objects or the
 * m_clTmp* slots. GetEntityObject and GetFullPathOfCurrentSubEntity read those slots back.
 * UpdateConfig, UpdateConfigForFile and DeleteConfigForFile move files between the status folders
 * and append entries to ChangeLog.txt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;
using VectorDraw.Geometry;
using obmeno.PaL;
using obmeno.Util;

using zendeNia;


namespace GalvoNix
{
    /// <summary>
    /// Dient der Kontrolle der aktuell benötigten Dateien bzw. Daten im Netzwerkordner Config.
    /// Die Klasse versorgt alle abhängigen Projekte mit der Information, welche Konfiguration aktuell verwendet wird.
    /// </summary>
    public static class GalvoNix_Data_Navi
    {


        #region public static bool InitUserConfig(string path, ref string errorMessage)
        /// <summary>
        /// Deserialisiert die Datei "UserConfig.xml" und setzt den Inhalt in die globale Variable 
        /// </summary>
        /// <param name="path">Pfad zur "UserConfig.xml" </param>
        /// <param name="errorMessage">Fehlertext</param>
        /// <returns>Rückgabe true/false</returns>
        public static bool InitUserConfig(string path, ref string errorMessage)
        {
            // rv turns true only when errorMessage comes back empty after deserialization. The two
            // SetEntityObject calls below run either way, and their results do not change the
            // return value.
            bool rv = false;
            // Deserialisiere die UserConfig und speichere in die DGV_MachineUserConfig
            CL_GalvoNix_Global.m_clUserConfig = CL_UserConfig.DeserializeXML(path, ref errorMessage);

            // Prüfe, ob ein Fehler aufgetreten ist
            if (string.IsNullOrEmpty(errorMessage))
            {
                // Fehlerfreier Ablauf
                rv = true;
            }
            // Setze die aktuelle Baustelle und das Gewerk
            bool resultBu = SetEntityObject(eEntity.Baustelle, eStatus.Current, CL_GalvoNix_Global.m_clUserConfig.Baustelle.Name, string.Empty, string.Empty, string.Empty, eModus.permanently);
            
            // The Gewerk call also passes the Baustelle name, because the Gewerk folder is nested
            // under Baustelle/<name>/Gewerk. Both calls build their paths from
            // m_clUserConfig.DefaultPath, so they can only run after the deserialized config has
            // been assigned. If a folder is missing, that call returns false and the previous
            // Baustelle or Gewerk object stays in place.
            bool resultGw = SetEntityObject(eEntity.Gewerk, eStatus.Current, CL_GalvoNix_Global.m_clUserConfig.Baustelle.Name, CL_GalvoNix_Global.m_clUserConfig.Gewerk.Name, string.Empty, string.Empty, eModus.permanently);

            // The result reports only whether the XML was read without an error text. It does not
            // report whether the Baustelle and Gewerk folders were found.
            return rv;
        }
        #endregion public static bool InitUserConfig(string path, ref string errorMessage)


        /// <summary>
        /// Deserializes the machine user configuration into
        /// CL_GalvoNix_Machine_Global.m_clMachineUserConfig and then loads the configured machine
        /// and its attachment from the current folder level. The return value only reflects whether
        /// errorMessage stayed empty.
        /// </summary>
        public static bool InitUserConfigMachine(string path, ref string errorMessage)
        {

            // As in InitUserConfig, rv reflects only the error text left by DeserializeXML. The
            // entity loading below does not feed into it.
            bool rv = false;


            // Deserialisiere die UserConfig und speichere in die DGV_MachineUserConfig
            CL_GalvoNix_Machine_Global.m_clMachineUserConfig = CL_MachineUserConfig.DeserializeXML(path, ref errorMessage);

            // Prüfe, ob ein Fehler aufgetreten ist
            if (string.IsNullOrEmpty(errorMessage))
            {
                // Fehlerfreier Ablauf
                rv = true;
            }
            // Rover and RoverSimulator return here, before the dictionary lookup below. The rover
            // name is taken from CL_GalvoNix_Global.m_clUserConfig, so InitUserConfig has to run
            // before this method.
            if (CL_GalvoNix_Machine_Global.m_clMachineUserConfig.ActualEntity == eEntity.Rover ||
                CL_GalvoNix_Machine_Global.m_clMachineUserConfig.ActualEntity == eEntity.RoverSimulator)
            {
                // The result of loading the rover folder is discarded. A missing rover folder
                // therefore leaves the return value unchanged.
                SetEntityObject(eEntity.Rover, eStatus.Current, string.Empty, string.Empty, CL_GalvoNix_Global.m_clUserConfig.Rover.Name, string.Empty, eModus.permanently);
                // Returning here means Machine.Attributes.Typ is never read for rover
                // configurations, so the dictionary lookups below do not run for them.
                return rv;
            }
            // Setze die aktuelle Maschine bzw. Anbaugerät
            switch (GeneralizedEntity[dictMaschinentypEntity[CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine.Attributes.Typ]])
            {
                // Typ goes through two lookups. dictMaschinentypEntity turns the MaschinenTyp into
                // an eEntity, and GeneralizedEntity turns that into one of these cases. For
                // example, Lader becomes eEntity.Bagger and then Bagger, RaupeAutomatisiert stays
                // RaupeAutomatisiert and then becomes Raupe, and None stays None, which has no
                // case here, so nothing is loaded. A MaschinenTyp with no entry in the first
                // dictionary throws KeyNotFoundException.
                case eGeneralizedEntity.Bagger:
                    {
                        // This Bagger branch loads only when deserialization succeeded and the
                        // machine has a non-empty name. The Raupe branch below checks neither.
                        if (rv && !string.IsNullOrEmpty(CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine.Attributes.Name))
                        {
                            // In permanent mode, SetEntityObject replaces Machine with a fresh
                            // CL_Machine and reads its XML files. The Attributes.Typ used later
                            // for the attachment therefore comes from the folder's attributes.xml
                            // when that file can be read.
                            bool resultMa = SetEntityObject(eEntity.Bagger, eStatus.Current, string.Empty, string.Empty,
                                CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine.Attributes.Name, string.Empty, eModus.permanently);
                            // An attachment is loaded only if Loeffel and its Attributes exist and
                            // Loeffel.Name is non-empty. The folder name passed on is
                            // Loeffel.Attributes.Name, read from the deserialized machine user
                            // config before it is replaced.
                            if (CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Loeffel != null
                                && CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Loeffel.Attributes != null
                                && !string.IsNullOrEmpty(CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Loeffel.Name))
                            {
                                // The attachment's own Attributes.Typ picks the subfolder and the
                                // dimensions type. Ladeschaufel reads from
                                // Bagger/<machine>/Ladeschaufel and uses the loading-shovel
                                // dimensions. Every other type reads from Bagger/<machine>/Löffel.
                                bool resultLo = false;
                                if (CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Loeffel.Attributes.Typ == eAnbauTyp.Ladeschaufel)
                                    resultLo = SetEntityObject(eEntity.Ladeschaufel, eStatus.Current, string.Empty, string.Empty,
                                    CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine.Attributes.Name,
                                    CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Loeffel.Attributes.Name, eModus.permanently);
                                else
                                    resultLo = SetEntityObject(eEntity.Anbaugeraet, eStatus.Current, string.Empty, string.Empty,
                                    CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine.Attributes.Name,
                                    CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Loeffel.Attributes.Name, eModus.permanently);
                            }
                        }
                        // The loading results are not used, so a missing attachment folder keeps
                        // the previously deserialized Loeffel object.
                        break;
                    }
                // This case is reached when ActualEntity is not Rover or RoverSimulator but the
                // machine's Typ maps to Rover, for example MaschinenTyp.RoverSimulator through
                // eEntity.RoverSimulator.
                case eGeneralizedEntity.Rover:
                    {
                        // As in the early return above, the rover name comes from the general user
                        // config, not from the machine config.
                        SetEntityObject(eEntity.Rover, eStatus.Current, string.Empty, string.Empty, CL_GalvoNix_Global.m_clUserConfig.Rover.Name, string.Empty, eModus.permanently);
                        break;
                    }
                // The Raupe branch loads the machine folder Raupe/<name> and then any Schild
                // folder below it.
                case eGeneralizedEntity.Raupe:
                    {
                        // Unlike the Bagger branch, this runs even when deserialization reported
                        // an error or the name is empty.
                        bool resultRa = SetEntityObject(eEntity.Raupe, eStatus.Current, string.Empty, string.Empty, CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine.Attributes.Name, string.Empty, eModus.permanently);
                        // The Schild is looked up only under the same three conditions as the
                        // Bagger attachment. Its name comes from Loeffel.Attributes.Name because
                        // the deserialized config keeps the blade in the Loeffel entry.
                        if (CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Loeffel != null
                            && CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Loeffel.Attributes != null
                            && !string.IsNullOrEmpty(CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Loeffel.Name))
                        {
                            // The blade goes into m_clMachineUserConfig.Schild, not into Loeffel,
                            // and the result is discarded.
                            bool resultLo = SetEntityObject(eEntity.Schild, eStatus.Current, string.Empty, string.Empty, CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine.Attributes.Name, CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Loeffel.Attributes.Name, eModus.permanently);
                        }
                        // Any generalized kind other than Bagger, Rover and Raupe skips every
                        // case, so the method only returns rv.
                        break;
                    }
            }

            // Gebe das Ergebnis zurück
            return rv;
        }


        #region  public static bool SetEntityObject(eEntity what, string name)
        /// <summary>
        /// Füllt das Entsprechende Objekt
        /// Eine "Baustelle" wird in die globale Variable _clUserConfig.Baustelle geschrieben.
        /// Ein "Gewerk" wird in die globale Variable _clUserConfig.Gewerk geschrieben.
        /// Ein "Rover" wird in die globale Variable _clUserConfig.Rover geschrieben.
        /// Die "Maschine" wird in die globale Variable _clMachineUserConfig.Machines geschrieben.
        /// Ein "Anbaugerät" wird in die globale Variable _clMachineUserConfig.Loeffel geschrieben.
        /// </summary>
        /// <param name="what">Enumerationswert zur Festlegung der Selektion</param>
        /// <param name="DirStatus">Enumerationswert zur Festlegung der Systemebene current,modified,deleted</param>
        /// <param name="baustelle">Name der Baustelle</param>
        /// <param name="gewerk">Name des Gewerks</param>
        /// <param name="maschine">Name der Maschine</param>
        /// <param name="anbaugeraet">Name des Anbaugeraetes</param>
        /// <returns>Ist der Datensatz vorhanden, wird "true" zurückgegeben andernfalls "false"</returns>
        public static bool SetEntityObject(eEntity what, eStatus DirStatus, string baustelle, string gewerk, string maschine, string anbaugeraet, eModus how)
        {
            // status becomes the first folder level below the root. Temp and None leave it empty,
            // and Path.Combine skips empty segments. For example, with root D:\Config, Current and
            // Baustelle "Nord" the path is D:\Config\current\Baustelle\Nord, and with Temp it is
            // D:\Config\Baustelle\Nord.
            string status = string.Empty;
            if (DirStatus == eStatus.Current)
            {
                status = "current";
            }
            else if (DirStatus == eStatus.Deleted)
            {
                status = "deleted";
            }
            else if (DirStatus == eStatus.Modified)
            {
                status = "modified";
            }

            // The try covers every case. Any exception not caught by the inner per-file blocks,
            // such as an error from Directory.GetParent or a null config object, shows an error
            // dialog, and the method then returns false.
            try
            {
                // fullPathLöffel holds the attachment folder for Löffel, Ladeschaufel and Schild
                // alike.
                string pathBaustelle, pathGewerk, fullPath, fullPathLöffel;
                // A case returns true only after its folder was found and the object was assigned.
                // A missing folder breaks out to the final return false.
                switch (what)
                {
                    case eEntity.Baustelle:
                        // The root is the parent folder of DefaultPath. For example, DefaultPath
                        // D:\Config\current gives the root D:\Config, and the path becomes
                        // D:\Config\<status>\Baustelle\<name>.
                        pathBaustelle = Path.Combine(Directory.GetParent(CL_GalvoNix_Global.m_clUserConfig.DefaultPath).FullName,
                                                        status, "Baustelle", baustelle);

                        // When the folder is missing, neither the permanent nor the temporary
                        // Baustelle is touched.
                        if (Directory.Exists(pathBaustelle))
                        {
                            // Permanent mode writes into the user config, which GetEntityObject
                            // returns for eModus.permanently. Temporary mode fills
                            // m_clTmpBaustelle, so a Baustelle can be loaded without replacing the
                            // active one.
                            if (how == eModus.permanently)
                            {
                                CL_GalvoNix_Global.m_clUserConfig.Baustelle = new CL_Baustelle(baustelle);
                                // The new object receives its name first and then reads the folder
                                // through GetFilenamesFromDirectory.
                                CL_GalvoNix_Global.m_clUserConfig.Baustelle.GetFilenamesFromDirectory(pathBaustelle);
                            }
                            else
                            {
                                CL_GalvoNix_Global.m_clTmpBaustelle = new CL_Baustelle(baustelle);
                                CL_GalvoNix_Global.m_clTmpBaustelle.GetFilenamesFromDirectory(pathBaustelle);
                            }
                            // true means only that the folder exists. Files missing inside it do
                            // not make this case fail.
                            return true;
                        }
                        break;

                    case eEntity.Gewerk:
                        // The Baustelle path is built in the same way as in the Baustelle case,
                        // because the Gewerk folder is nested inside it.
                        pathBaustelle = Path.Combine(Directory.GetParent(CL_GalvoNix_Global.m_clUserConfig.DefaultPath).FullName,
                                                        status, "Baustelle", baustelle);
                        // For example, Baustelle "Nord" and Gewerk "Kanal" give
                        // <root>\current\Baustelle\Nord\Gewerk\Kanal. An empty Baustelle name
                        // drops that segment from the path.
                        pathGewerk = Path.Combine(pathBaustelle, "Gewerk", gewerk);
                        if (Directory.Exists(pathGewerk))
                        {
                            if (how == eModus.permanently)
                            {
                                CL_GalvoNix_Global.m_clUserConfig.Gewerk = new CL_Gewerk();
                                // Set receives the Baustelle folder and the Gewerk name before the
                                // Gewerk folder is read, and this order is kept in both modes.
                                CL_GalvoNix_Global.m_clUserConfig.Gewerk.Set(pathBaustelle, gewerk);
                                CL_GalvoNix_Global.m_clUserConfig.Gewerk.GetFilenamesFromDirectory(pathGewerk);
                            }
                            else
                            {
                                CL_GalvoNix_Global.m_clTmpGewerk = new CL_Gewerk();
                                CL_GalvoNix_Global.m_clTmpGewerk.Set(pathBaustelle, gewerk);
                                CL_GalvoNix_Global.m_clTmpGewerk.GetFilenamesFromDirectory(pathGewerk);
                            }
                            return true;
                        }
                        break;

                    case eEntity.Rover:
                        // Rover folders sit under Maschine/Rover/<name>, and the name comes from
                        // the maschine parameter.
                        string pathRover = Path.Combine(Directory.GetParent(CL_GalvoNix_Global.m_clUserConfig.DefaultPath).FullName,
                                                        status, "Maschine", "Rover", maschine);
                        if (Directory.Exists(pathRover))
                        {
                            if (how == eModus.permanently)
                            {
                                try
                                {
                                    // Rover.xml inside the rover folder is deserialized into the
                                    // permanent slot.
                                    CL_GalvoNix_Global.m_clUserConfig.Rover =
                                        Cl_XmlSerDeser<CL_Rover>.DeserializeXMLFile(Path.Combine(pathRover, "Rover.xml"), ref zendeNia.Global.Cl_Global.m_doNotSaveXmls);
                                }
                                catch
                                {
                                    // Any failure to read Rover.xml, including a missing file,
                                    // leaves a new CL_Rover with only the name. The case still
                                    // returns true.
                                    CL_GalvoNix_Global.m_clUserConfig.Rover = new CL_Rover(maschine);
                                }
                            }
                            else
                            {
                                try
                                {
                                    CL_GalvoNix_Global.m_clTmpRover =
                                        Cl_XmlSerDeser<CL_Rover>.DeserializeXMLFile(Path.Combine(pathRover, "Rover.xml"), ref zendeNia.Global.Cl_Global.m_doNotSaveXmls);
                                }
                                catch
                                {
                                    // The temporary slot uses the same fallback.
                                    CL_GalvoNix_Global.m_clTmpRover = new CL_Rover(maschine);
                                }
                            }
                            return true;
                        }
                        break;

                    case eEntity.Stab:
                        string pathStab;
                        // Only an empty string is replaced with "Default". A null name is kept as
                        // it is.
                        string stab = anbaugeraet;
                        if (anbaugeraet == string.Empty)
                        {
                            stab = "Default";
                        }
                        // All poles share one folder, Maschine/Rover/Stab, with one XML file per
                        // pole. The existence check is made on that folder, not on the pole's
                        // file.
                        pathStab = Path.Combine(Directory.GetParent(CL_GalvoNix_Global.m_clUserConfig.DefaultPath).FullName,
                                                        status, "Maschine", "Rover", "Stab");
                        if (Directory.Exists(pathStab))
                        {
                            if (how == eModus.permanently)
                            {
                                try
                                {
                                    // For example, the pole "Lang" is read from
                                    // Rover\Stab\Lang.xml.
                                    CL_GalvoNix_Global.m_clUserConfig.Stab =
                                        Cl_XmlSerDeser<CL_Stab>.DeserializeXMLFile(Path.Combine(pathStab, stab + ".xml"), ref zendeNia.Global.Cl_Global.m_doNotSaveXmls);
                                }
                                catch
                                {
                                    // When the file cannot be read, a new CL_Stab carrying the
                                    // pole name replaces the permanent pole.
                                    CL_GalvoNix_Global.m_clUserConfig.Stab = new CL_Stab(stab);
                                }
                            }
                            else
                            {
                                try
                                {
                                    CL_GalvoNix_Global.m_clTmpStab =
                                        Cl_XmlSerDeser<CL_Stab>.DeserializeXMLFile(Path.Combine(pathStab, stab + ".xml"), ref zendeNia.Global.Cl_Global.m_doNotSaveXmls);
                                }
                                catch
                                {
                                    CL_GalvoNix_Global.m_clTmpStab = new CL_Stab(stab);
                                }
                            }
                            // Name is set after loading and overrides whatever the XML contained.
                            // GetFullPathOfCurrentSubEntity combines Stab.Path with this name, so
                            // an empty pole name results in Default.xml.
                            if (how == eModus.permanently)
                                CL_GalvoNix_Global.m_clUserConfig.Stab.Name = stab + ".xml";
                            else
                                CL_GalvoNix_Global.m_clTmpStab.Name = stab + ".xml";
                            return true;
                        }
                        break;

                    case eEntity.Bagger:
                        // Bagger folders are Maschine/Bagger/<name>. The Anbaugeraet and
                        // Ladeschaufel cases below also reuse this path.
                        fullPath = Path.Combine(Directory.GetParent(CL_GalvoNix_Global.m_clUserConfig.DefaultPath).FullName,
                                                        status, "Maschine", "Bagger", maschine);
                        if (Directory.Exists(fullPath))
                        {
                            if (how == eModus.permanently)
                            {
                                // A fresh CL_Machine is created before any file is read. Each of
                                // the four XML files then has its own try, so a missing or
                                // unreadable file leaves that part as the constructor set it while
                                // the other files still load.
                                CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine = new CL_Machine(maschine);
                                try
                                {
                                    CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine.Attributes =
                                        Cl_XmlSerDeser<CL_MachineAttributes>.DeserializeXMLFile(Path.Combine(fullPath, "attributes.xml"), ref zendeNia.Global.Cl_Global.m_doNotSaveXmls);
                                }
                                catch
                                {
                                }
                                try
                                {
                                    CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine.Dimensions =
                                        Cl_XmlSerDeser<CL_MachineDimensions>.DeserializeXMLFile(Path.Combine(fullPath, "dimensions.xml"), ref zendeNia.Global.Cl_Global.m_doNotSaveXmls);
                                }
                                catch
                                {
                                }
                                try
                                {
                                    CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine.Sensors =
                                        Cl_XmlSerDeser<CL_Sensors>.DeserializeXMLFile(Path.Combine(fullPath, "sensors.xml"), ref zendeNia.Global.Cl_Global.m_doNotSaveXmls);
                                }
                                catch
                                {
                                }
                                try
                                {
                                    CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine.Connections =
                                        Cl_XmlSerDeser<CL_Connections>.DeserializeXMLFile(Path.Combine(fullPath, "connections.xml"), ref zendeNia.Global.Cl_Global.m_doNotSaveXmls);
                                }
                                catch
                                {
                                }
                                // Only a permanent load records the entity type in ActualEntity. A
                                // temporary load leaves it unchanged.
                                CL_GalvoNix_Machine_Global.m_clMachineUserConfig.ActualEntity = what;
                            }
                            else
                            {
                                // The temporary load fills m_clTmpMachine with the same four files
                                // and leaves m_clMachineUserConfig alone.
                                CL_GalvoNix_Machine_Global.m_clTmpMachine = new CL_Machine(maschine);
                                try
                                {
                                    CL_GalvoNix_Machine_Global.m_clTmpMachine.Attributes =
                                        Cl_XmlSerDeser<CL_MachineAttributes>.DeserializeXMLFile(Path.Combine(fullPath, "attributes.xml"), ref zendeNia.Global.Cl_Global.m_doNotSaveXmls);
                                }
                                catch
                                {
                                }
                                try
                                {
                                    CL_GalvoNix_Machine_Global.m_clTmpMachine.Dimensions =
                                        Cl_XmlSerDeser<CL_MachineDimensions>.DeserializeXMLFile(Path.Combine(fullPath, "dimensions.xml"), ref zendeNia.Global.Cl_Global.m_doNotSaveXmls);
                                }
                                catch
                                {
                                }
                                try
                                {
                                    CL_GalvoNix_Machine_Global.m_clTmpMachine.Sensors =
                                        Cl_XmlSerDeser<CL_Sensors>.DeserializeXMLFile(Path.Combine(fullPath, "sensors.xml"), ref zendeNia.Global.Cl_Global.m_doNotSaveXmls);
                                }
                                catch
                                {
                                }
                                try
                                {
                                    CL_GalvoNix_Machine_Global.m_clTmpMachine.Connections =
                                        Cl_XmlSerDeser<CL_Connections>.DeserializeXMLFile(Path.Combine(fullPath, "connections.xml"), ref zendeNia.Global.Cl_Global.m_doNotSaveXmls);
                                }
                                catch
                                {
                                }
                            }
                            // The case returns true even if none of the four XML files could be
                            // read.
                            return true;
                        }
                        break;

                    case eEntity.Raupe:
                        fullPath = Path.Combine(Directory.GetParent(CL_GalvoNix_Global.m_clUserConfig.DefaultPath).FullName,
                                                        status, "Maschine", "Raupe", maschine);
                        if (Directory.Exists(fullPath))
                        {
                            if (how == eModus.permanently)
                            {
                                // A Raupe differs from a Bagger only in the folder name and in
                                // passing MaschinenTyp.Raupe to the constructor.
                                CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine = new CL_Machine(maschine, MaschinenTyp.Raupe);
                                try
                                {
                                    CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine.Attributes =
                                        Cl_XmlSerDeser<CL_MachineAttributes>.DeserializeXMLFile(Path.Combine(fullPath, "attributes.xml"), ref zendeNia.Global.Cl_Global.m_doNotSaveXmls);
                                }
                                catch
                                {
                                }
                                try
                                {
                                    CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine.Dimensions =
                                        Cl_XmlSerDeser<CL_MachineDimensions>.DeserializeXMLFile(Path.Combine(fullPath, "dimensions.xml"), ref zendeNia.Global.Cl_Global.m_doNotSaveXmls);
                                }
                                catch
                                {
                                }
                                try
                                {
                                    CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine.Sensors =
                                        Cl_XmlSerDeser<CL_Sensors>.DeserializeXMLFile(Path.Combine(fullPath, "sensors.xml"), ref zendeNia.Global.Cl_Global.m_doNotSaveXmls);
                                }
                                catch
                                {
                                }
                                try
                                {
                                    CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine.Connections =
                                        Cl_XmlSerDeser<CL_Connections>.DeserializeXMLFile(Path.Combine(fullPath, "connections.xml"), ref zendeNia.Global.Cl_Global.m_doNotSaveXmls);
                                }
                                catch
                                {
                                }
                                // ActualEntity becomes Raupe here, which InitUserConfigMachine
                                // compares against Rover on later calls.
                                CL_GalvoNix_Machine_Global.m_clMachineUserConfig.ActualEntity = what;
                            }
                            else
                            {
                                // A temporary Raupe shares m_clTmpMachine with a temporary Bagger,
                                // so loading one replaces the other.
                                CL_GalvoNix_Machine_Global.m_clTmpMachine = new CL_Machine(maschine, MaschinenTyp.Raupe);
                                try
                                {
                                    CL_GalvoNix_Machine_Global.m_clTmpMachine.Attributes =
                                        Cl_XmlSerDeser<CL_MachineAttributes>.DeserializeXMLFile(Path.Combine(fullPath, "attributes.xml"), ref zendeNia.Global.Cl_Global.m_doNotSaveXmls);
                                }
                                catch
                                {
                                }
                                try
                                {
                                    CL_GalvoNix_Machine_Global.m_clTmpMachine.Dimensions =
                                        Cl_XmlSerDeser<CL_MachineDimensions>.DeserializeXMLFile(Path.Combine(fullPath, "dimensions.xml"), ref zendeNia.Global.Cl_Global.m_doNotSaveXmls);
                                }
                                catch
                                {
                                }
                                try
                                {
                                    CL_GalvoNix_Machine_Global.m_clTmpMachine.Sensors =
                                        Cl_XmlSerDeser<CL_Sensors>.DeserializeXMLFile(Path.Combine(fullPath, "sensors.xml"), ref zendeNia.Global.Cl_Global.m_doNotSaveXmls);
                                }
                                catch
                                {
                                }
                                try
                                {
                                    CL_GalvoNix_Machine_Global.m_clTmpMachine.Connections =
                                        Cl_XmlSerDeser<CL_Connections>.DeserializeXMLFile(Path.Combine(fullPath, "connections.xml"), ref zendeNia.Global.Cl_Global.m_doNotSaveXmls);
                                }
                                catch
                                {
                                }
                            }
                            return true;
                        }
                        break;

                    case eEntity.Anbaugeraet:
                        // Anbaugeraet folders always hang below a Bagger, never below a Raupe.
                        fullPath = Path.Combine(Directory.GetParent(CL_GalvoNix_Global.m_clUserConfig.DefaultPath).FullName,
                                                        status, "Maschine", "Bagger", maschine);

                        // With no attachment name, the Löffel folder is created if it is missing
                        // and the Loeffel of the requested mode is reset to an empty object. The
                        // method returns true in both permanent and temporary mode.
                        if (string.IsNullOrEmpty(anbaugeraet))
                        {
                            // Falls doch ein Ordner "Löffel" sein sollte, dann anlegen
                            if (!Directory.Exists(Path.Combine(fullPath, "Löffel")))
                            {
                                // Directory.CreateDirectory also creates missing parent folders,
                                // so this call can create the machine folder itself.
                                Directory.CreateDirectory(Path.Combine(fullPath, "Löffel"));
                            }

                            if (how == eModus.permanently)
                                CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Loeffel = new CL_Löffel();
                            else
                                CL_GalvoNix_Machine_Global.m_clTmpLoeffel = new CL_Löffel();
                            return true;
                        }

                        // For example, machine "M1" and attachment "L2" give
                        // <root>\current\Maschine\Bagger\M1\Löffel\L2.
                        fullPathLöffel = Path.Combine(fullPath, "Löffel", anbaugeraet);
                        if (Directory.Exists(fullPathLöffel))
                        {
                            if (how == eModus.permanently)
                            {
                                // The constructor receives the Typ of the permanent machine, so
                                // Machine and its Attributes must already be set. Otherwise the
                                // access throws and the error dialog path returns false.
                                CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Loeffel = new CL_Löffel(maschine, anbaugeraet,
                                    CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine.Attributes.Typ);
                                try
                                {
                                    // Attachments read three files: attributes, dimensions and
                                    // sensors. There is no connections.xml.
                                    CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Loeffel.Attributes =
                                        Cl_XmlSerDeser<CL_LoeffelAttributes>.DeserializeXMLFile(Path.Combine(fullPathLöffel, "attributes.xml"), ref zendeNia.Global.Cl_Global.m_doNotSaveXmls);
                                }
                                catch
                                {
                                }
                                try
                                {
                                    CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Loeffel.Dimensions =
                                        Cl_XmlSerDeser<CL_LoeffelDimensions>.DeserializeXMLFile(Path.Combine(fullPathLöffel, "dimensions.xml"), ref zendeNia.Global.Cl_Global.m_doNotSaveXmls);
                                }
                                catch
                                {
                                }
                                try
                                {
                                    CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Loeffel.Sensors =
                                        Cl_XmlSerDeser<CL_LoeffelSensors>.DeserializeXMLFile(Path.Combine(fullPathLöffel, "sensors.xml"), ref zendeNia.Global.Cl_Global.m_doNotSaveXmls);
                                }
                                catch
                                {
                                }
                            }
                            else
                            {
                                // The temporary attachment also takes its Typ from the permanent
                                // machine, not from m_clTmpMachine.
                                CL_GalvoNix_Machine_Global.m_clTmpLoeffel = new CL_Löffel(maschine, anbaugeraet,
                                    CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine.Attributes.Typ);
                                try
                                {
                                    CL_GalvoNix_Machine_Global.m_clTmpLoeffel.Attributes =
                                        Cl_XmlSerDeser<CL_LoeffelAttributes>.DeserializeXMLFile(Path.Combine(fullPathLöffel, "attributes.xml"), ref zendeNia.Global.Cl_Global.m_doNotSaveXmls);
                                }
                                catch
                                {
                                }
                                try
                                {
                                    CL_GalvoNix_Machine_Global.m_clTmpLoeffel.Dimensions =
                                        Cl_XmlSerDeser<CL_LoeffelDimensions>.DeserializeXMLFile(Path.Combine(fullPathLöffel, "dimensions.xml"), ref zendeNia.Global.Cl_Global.m_doNotSaveXmls);
                                }
                                catch
                                {
                                }
                                try
                                {
                                    CL_GalvoNix_Machine_Global.m_clTmpLoeffel.Sensors =
                                        Cl_XmlSerDeser<CL_LoeffelSensors>.DeserializeXMLFile(Path.Combine(fullPathLöffel, "sensors.xml"), ref zendeNia.Global.Cl_Global.m_doNotSaveXmls);
                                }
                                catch
                                {
                                }
                            }
                            // Like the machine cases, this returns true as soon as the folder
                            // exists.
                            return true;
                        }
                        break;

                    case eEntity.Ladeschaufel:
                        fullPath = Path.Combine(Directory.GetParent(CL_GalvoNix_Global.m_clUserConfig.DefaultPath).FullName,
                                                        status, "Maschine", "Bagger", maschine);

                        // Unlike the Anbaugeraet case, an empty name here resets the permanent
                        // Loeffel whichever mode is passed.
                        if (string.IsNullOrEmpty(anbaugeraet))
                        {
                            // Falls doch ein Ordner "Ladeschaufel" sein sollte, dann anlegen
                            if (!Directory.Exists(Path.Combine(fullPath, "Ladeschaufel")))
                            {
                                Directory.CreateDirectory(Path.Combine(fullPath, "Ladeschaufel"));
                            }

                            CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Loeffel = new CL_Löffel();
                            return true;
                        }

                        // Ladeschaufel folders are the sibling of Löffel inside the Bagger folder,
                        // for example Bagger\M1\Ladeschaufel\S1.
                        fullPathLöffel = Path.Combine(fullPath, "Ladeschaufel", anbaugeraet);
                        if (Directory.Exists(fullPathLöffel))
                        {
                            if (how == eModus.permanently)
                            {
                                CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Loeffel = new CL_Löffel(maschine, anbaugeraet,
                                                                     CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine.Attributes.Typ);
                                try
                                {
                                    CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Loeffel.Attributes =
                                        Cl_XmlSerDeser<CL_LoeffelAttributes>.DeserializeXMLFile(Path.Combine(fullPathLöffel, "attributes.xml"), ref zendeNia.Global.Cl_Global.m_doNotSaveXmls);
                                }
                                catch
                                {
                                }
                                try
                                {
                                    // dimensions.xml is read into LSdimensions with the
                                    // loading-shovel type, not into Dimensions. UpdateConfig
                                    // writes it back the same way.
                                    CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Loeffel.LSdimensions =
                                        Cl_XmlSerDeser<talreLia.Cl_LoadingShovelDimensions>.DeserializeXMLFile(Path.Combine(fullPathLöffel, "dimensions.xml"), ref zendeNia.Global.Cl_Global.m_doNotSaveXmls);
                                }
                                catch
                                {
                                }
                                try
                                {
                                    CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Loeffel.Sensors =
                                        Cl_XmlSerDeser<CL_LoeffelSensors>.DeserializeXMLFile(Path.Combine(fullPathLöffel, "sensors.xml"), ref zendeNia.Global.Cl_Global.m_doNotSaveXmls);
                                }
                                catch
                                {
                                }
                            }
                            else
                            {
                                // The temporary load mirrors the permanent one and writes into
                                // m_clTmpLoeffel, the same slot the Anbaugeraet case uses.
                                CL_GalvoNix_Machine_Global.m_clTmpLoeffel = new CL_Löffel(maschine, anbaugeraet,
                                    CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine.Attributes.Typ);
                                try
                                {
                                    CL_GalvoNix_Machine_Global.m_clTmpLoeffel.Attributes =
                                        Cl_XmlSerDeser<CL_LoeffelAttributes>.DeserializeXMLFile(Path.Combine(fullPathLöffel, "attributes.xml"), ref zendeNia.Global.Cl_Global.m_doNotSaveXmls);
                                }
                                catch
                                {
                                }
                                try
                                {
                                    CL_GalvoNix_Machine_Global.m_clTmpLoeffel.LSdimensions =
                                        Cl_XmlSerDeser<talreLia.Cl_LoadingShovelDimensions>.DeserializeXMLFile(Path.Combine(fullPathLöffel, "dimensions.xml"), ref zendeNia.Global.Cl_Global.m_doNotSaveXmls);
                                }
                                catch
                                {
                                }
                                try
                                {
                                    CL_GalvoNix_Machine_Global.m_clTmpLoeffel.Sensors =
                                        Cl_XmlSerDeser<CL_LoeffelSensors>.DeserializeXMLFile(Path.Combine(fullPathLöffel, "sensors.xml"), ref zendeNia.Global.Cl_Global.m_doNotSaveXmls);
                                }
                                catch
                                {
                                }
                            }
                            return true;
                        }
                        break;

                    case eEntity.Schild:
                        fullPath = Path.Combine(Directory.GetParent(CL_GalvoNix_Global.m_clUserConfig.DefaultPath).FullName,
                                                        status, "Maschine", "Raupe", maschine);
                        // There is no separate empty-name branch here. Path.Combine drops an empty
                        // name, so the Schild folder itself is checked and loaded in that case.
                        fullPathLöffel = Path.Combine(fullPath, "Schild", anbaugeraet);
                        if (Directory.Exists(fullPathLöffel))
                        {
                            if (how == eModus.permanently)
                            {
                                // The blade is kept in its own Schild slot, so loading it does not
                                // touch Loeffel.
                                CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Schild = new CL_Shield(maschine, anbaugeraet);
                                try
                                {
                                    CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Schild.Attributes =
                                        Cl_XmlSerDeser<CL_ShieldAttributes>.DeserializeXMLFile(Path.Combine(fullPathLöffel, "attributes.xml"), ref zendeNia.Global.Cl_Global.m_doNotSaveXmls);
                                }
                                catch
                                {
                                }
                                try
                                {
                                    CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Schild.Dimensions =
                                        Cl_XmlSerDeser<CL_ShieldDimensions>.DeserializeXMLFile(Path.Combine(fullPathLöffel, "dimensions.xml"), ref zendeNia.Global.Cl_Global.m_doNotSaveXmls);
                                }
                                catch
                                {
                                }
                                try
                                {
                                    CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Schild.Sensors =
                                        Cl_XmlSerDeser<CL_ShieldSensors>.DeserializeXMLFile(Path.Combine(fullPathLöffel, "sensors.xml"), ref zendeNia.Global.Cl_Global.m_doNotSaveXmls);
                                }
                                catch
                                {
                                }
                            }
                            else
                            {
                                // The temporary blade goes into m_clTmpShield.
                                CL_GalvoNix_Machine_Global.m_clTmpShield = new CL_Shield(maschine, anbaugeraet);
                                try
                                {
                                    CL_GalvoNix_Machine_Global.m_clTmpShield.Attributes =
                                        Cl_XmlSerDeser<CL_ShieldAttributes>.DeserializeXMLFile(Path.Combine(fullPathLöffel, "attributes.xml"), ref zendeNia.Global.Cl_Global.m_doNotSaveXmls);
                                }
                                catch
                                {
                                }
                                try
                                {
                                    CL_GalvoNix_Machine_Global.m_clTmpShield.Dimensions =
                                        Cl_XmlSerDeser<CL_ShieldDimensions>.DeserializeXMLFile(Path.Combine(fullPathLöffel, "dimensions.xml"), ref zendeNia.Global.Cl_Global.m_doNotSaveXmls);
                                }
                                catch
                                {
                                }
                                try
                                {
                                    CL_GalvoNix_Machine_Global.m_clTmpShield.Sensors =
                                        Cl_XmlSerDeser<CL_ShieldSensors>.DeserializeXMLFile(Path.Combine(fullPathLöffel, "sensors.xml"), ref zendeNia.Global.Cl_Global.m_doNotSaveXmls);
                                }
                                catch
                                {
                                }
                            }
                            // true after the folder was found, whether or not the three files
                            // could be read.
                            return true;
                        }
                        break;

                    // These entity values have no folder handling. They break out of the switch
                    // and the method returns false without changing any object.
                    case eEntity.Ebene:
                        break;
                    case eEntity.Laderaupe:
                        break;
                    case eEntity.Radbagger:
                        break;
                    case eEntity.RadbaggerSimulator:
                        break;
                    case eEntity.Kettenbagger:
                        break;
                }
            }
            catch (Exception ex)
            {
                // The dialog text joins the exception message with the inner exception's message,
                // for example "A ;" followed by a line break and "Detail: B".
                string details = ex.Message;

                if (ex.InnerException != null)
                    details = details + " ;\r\nDetail: " + ex.InnerException.Message;

                // The dialog is modal, placed at the origin with a fixed size of 720 by 560. The
                // using block disposes it once ShowDialog returns.
                using (OBMENOMessageBoxen.ObmenoMessageBox mb =
                            new OBMENOMessageBoxen.ObmenoMessageBox(OBMENOMessageBoxen.MsgTitle.M_Error, OBMENOMessageBoxen.ButLayout.OkOnly,
                                                                details, new Point(0, 0), new Size(720, 560)))
                {
                    if (mb.ShowDialog() == DialogResult.OK)
                    {
                        mb.Dispose();
                    }
                }
            }
            // Reached for a missing folder, for an entity without handling, and after an exception
            // was shown.
            return false;
        }
        #endregion SetEntityObject

        #region  public static object GetEntityObject(eEntity what)
        /// <summary>
        /// Rückgabe des angeforderten Objekts
        /// Eine "Baustelle" von der globalen Variable _clUserConfig.Baustelle.
        /// Ein "Gewerk" von der globalen Variable _clUserConfig.Gewerk.
        /// Ein "Rover" von der globalen Variable _clUserConfig.Rover.
        /// Eine "Raupe" von der globalen Variable _clMachineUserConfig.Machine.
        /// Ein "Bagger" von der globalen Variable _clMachineUserConfig.Machine.
        /// Ein "Anbaugerät" von der globalen Variable _clMachineUserConfig.Loeffel.
        /// Ein "Schild" von der globalen Variable _clMachineUserConfig.Schild.
        /// </summary>
        /// <param name="what">Enumerationswert zur Festlegung der Selektion</param>          
        /// <returns>Angefordertes Objekt oder null</returns>
        public static object GetEntityObject(eGeneralizedEntity what, eModus how)
        {
            // Permanent requests read the user config objects, and any other mode reads the
            // m_clTmp* fields filled by temporary SetEntityObject calls.
            if (how == eModus.permanently)
            {
                switch (what)
                {
                    case eGeneralizedEntity.Baustelle:
                        return CL_GalvoNix_Global.m_clUserConfig.Baustelle;
                    case eGeneralizedEntity.Gewerk:
                        return CL_GalvoNix_Global.m_clUserConfig.Gewerk;
                    // Bagger and Raupe return the same Machine slot, so the result is whichever
                    // machine was loaded last, whatever kind was asked for.
                    case eGeneralizedEntity.Bagger:
                        return CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine;
                    // Anbaugeraet and Ladeschaufel both return Loeffel. A caller has to check
                    // Attributes.Typ to tell them apart, as UpdateConfig does for dimensions.
                    case eGeneralizedEntity.Anbaugeraet:
                        return CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Loeffel;
                    case eGeneralizedEntity.Rover:
                        return CL_GalvoNix_Global.m_clUserConfig.Rover;
                    case eGeneralizedEntity.Raupe:
                        return CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine;
                    case eGeneralizedEntity.Schild:
                        return CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Schild;
                    case eGeneralizedEntity.Ladeschaufel:
                        return CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Loeffel;
                    // The pole lives in the general user config, not in the machine config.
                    case eGeneralizedEntity.Stab:
                        return CL_GalvoNix_Global.m_clUserConfig.Stab;
                }
            }
            else
            {
                // The temporary slots start as whatever the global classes initialise them to,
                // until a temporary SetEntityObject or CreateGewerk call fills them.
                switch (what)
                {
                    case eGeneralizedEntity.Baustelle:
                        return CL_GalvoNix_Global.m_clTmpBaustelle;
                    case eGeneralizedEntity.Gewerk:
                        return CL_GalvoNix_Global.m_clTmpGewerk;
                    case eGeneralizedEntity.Bagger:
                        return CL_GalvoNix_Machine_Global.m_clTmpMachine;
                    case eGeneralizedEntity.Anbaugeraet:
                        return CL_GalvoNix_Machine_Global.m_clTmpLoeffel;
                    case eGeneralizedEntity.Rover:
                        return CL_GalvoNix_Global.m_clTmpRover;
                    case eGeneralizedEntity.Raupe:
                        return CL_GalvoNix_Machine_Global.m_clTmpMachine;
                    case eGeneralizedEntity.Schild:
                        return CL_GalvoNix_Machine_Global.m_clTmpShield;
                    case eGeneralizedEntity.Ladeschaufel:
                        return CL_GalvoNix_Machine_Global.m_clTmpLoeffel;
                    case eGeneralizedEntity.Stab:
                        return CL_GalvoNix_Global.m_clTmpStab;
                }
            }
            // Ebene, Laderaupe, None and the remaining generalized values have no slot and return
            // null, so callers that cast with "as" get null as well.
            return null;
        }
        #endregion GetEntityObject

        #region  public static List<string> GetNamesOfEntityObjects(eEntity what)
        /// <summary>
        /// Rückgabe der Namen (als string) von vorhandenen genau bekannten Objekteinträgen
        /// Eine "Baustelle" zeigt in den Namensordner von "Config/Baustelle".
        /// Ein "Gewerk" zeigt in den Namensordner von "Config/Baustelle/{BAUSTELLE}/Gewerk/.
        /// Die "Maschine" zeigt in den Namensordner von "Config/Maschine/Bagger, Raupe oder Rover".
        /// Ein "Anbaugerät" zeigt in den Namesordner von "Config/Maschine/Bagger/{MASCHINE}/Löffel".
        /// </summary>
        /// <param name="what">Enumerationswert zur Festlegung der Selektion</param>
        /// <param name="maschine">Der übergebene String spezifiziert die genau bezeichnete Maschine. Bei "NULL" wird auf diese Einschränkung verzichtet.</param>
        /// <param name="gewerk">Name des Gewerks, wird für die Ebenen benötigt.</param>
        /// <returns></returns>
        public static List<string> GetNamesOfEntityObjects(eEntity what, eStatus DirStatus, string baustelle, string maschine, string gewerk)
        {
            // The list is never null. A missing folder yields an empty list, and an unhandled
            // entity does too.
            List<string> list = new List<string>();
            string status = string.Empty;
            // The same status-to-folder mapping as in SetEntityObject. Temp and None list directly
            // below the root.
            if (DirStatus == eStatus.Current)
            {
                status = "current";
            }
            else if (DirStatus == eStatus.Deleted)
            {
                status = "deleted";
            }
            else if (DirStatus == eStatus.Modified)
            {
                status = "modified";
            }
            switch (what)
            {
                case eEntity.Baustelle:
                    // Each Baustelle is a subfolder. Files lying in the Baustelle folder itself
                    // are not listed.
                    string path = Path.Combine(Directory.GetParent(CL_GalvoNix_Global.m_clUserConfig.DefaultPath).FullName, status, "Baustelle");

                    if (Directory.Exists(path))
                    {
                        // Path.GetFileName on a folder path returns its last segment, for example
                        // ...\Baustelle\Nord gives Nord. The order is whatever
                        // Directory.GetDirectories returns.
                        foreach (string item in Directory.GetDirectories(path))
                            list.Add(Path.GetFileName(item));
                    }
                    break;
                case eEntity.Gewerk:
                    path = Path.Combine(Directory.GetParent(CL_GalvoNix_Global.m_clUserConfig.DefaultPath).FullName,
                                                status, "Baustelle", baustelle, "Gewerk");

                    if (Directory.Exists(path))
                    {
                        foreach (string item in Directory.GetDirectories(path))
                            list.Add(Path.GetFileName(item));
                    }
                    break;
                case eEntity.Bagger:
                    // Lists the machine folder names, which SetEntityObject accepts as its
                    // maschine argument for Bagger.
                    path = Path.Combine(Directory.GetParent(CL_GalvoNix_Global.m_clUserConfig.DefaultPath).FullName,
                                                status, "Maschine", "Bagger");

                    if (Directory.Exists(path))
                    {
                        foreach (string item in Directory.GetDirectories(path))
                            list.Add(Path.GetFileName(item));
                    }
                    break;
                case eEntity.Raupe:
                    // Raupe names come from Maschine/Raupe, separate from the Bagger folder.
                    path = Path.Combine(Directory.GetParent(CL_GalvoNix_Global.m_clUserConfig.DefaultPath).FullName,
                                                status, "Maschine", "Raupe");

                    if (Directory.Exists(path))
                    {
                        foreach (string item in Directory.GetDirectories(path))
                            list.Add(Path.GetFileName(item));
                    }
                    break;
                case eEntity.Rover:
                    // The Stab folder holding the poles sits among the rover folders, so it is
                    // skipped here. The comparison is case-sensitive, so a folder named "stab"
                    // would still be listed.
                    path = Path.Combine(Directory.GetParent(CL_GalvoNix_Global.m_clUserConfig.DefaultPath).FullName,
                                                status, "Maschine", "Rover");

                    if (Directory.Exists(path))
                    {
                        foreach (string item in Directory.GetDirectories(path))
                        {
                            if (Path.GetFileName(item).Equals("Stab")) continue;
                            list.Add(Path.GetFileName(item));
                        }
                    }
                    break;
                case eEntity.Stab:
                    // Poles are files, not folders. The extension is removed, for example
                    // Default.xml gives Default, which is the form SetEntityObject expects because
                    // it appends ".xml" itself.
                    path = Path.Combine(Directory.GetParent(CL_GalvoNix_Global.m_clUserConfig.DefaultPath).FullName,
                                                status, "Maschine", "Rover", "Stab");

                    if (Directory.Exists(path))
                    {
                        // Every file in the folder is listed, whatever its extension.
                        foreach (string item in Directory.GetFiles(path))
                            list.Add(Path.GetFileNameWithoutExtension(item));
                    }
                    break;
                case eEntity.Anbaugeraet:
                    // A null maschine returns an empty list. An empty string is not excluded;
                    // Path.Combine then drops it and the path points at Bagger\Löffel.
                    if (maschine != null)
                    {
                        path = Path.Combine(Directory.GetParent(CL_GalvoNix_Global.m_clUserConfig.DefaultPath).FullName,
                                                    status, "Maschine", "Bagger", maschine, "Löffel");

                        if (Directory.Exists(path))
                        {
                            foreach (string item in Directory.GetDirectories(path))
                                list.Add(Path.GetFileName(item));
                        }
                    }
                    break;
                case eEntity.Schild:
                    // Blades are listed only for a named Raupe, under Raupe/<machine>/Schild.
                    if (maschine != null)
                    {
                        path = Path.Combine(Directory.GetParent(CL_GalvoNix_Global.m_clUserConfig.DefaultPath).FullName,
                                                    status, "Maschine", "Raupe", maschine, "Schild");

                        if (Directory.Exists(path))
                        {
                            foreach (string item in Directory.GetDirectories(path))
                                list.Add(Path.GetFileName(item));
                        }
                    }
                    break;
                case eEntity.Ladeschaufel:
                    // Ladeschaufel names come from the Ladeschaufel folder next to Löffel in the
                    // same Bagger folder.
                    if (maschine != null)
                    {
                        path = Path.Combine(Directory.GetParent(CL_GalvoNix_Global.m_clUserConfig.DefaultPath).FullName,
                                                    status, "Maschine", "Bagger", maschine, "Ladeschaufel");

                        if (Directory.Exists(path))
                        {
                            foreach (string item in Directory.GetDirectories(path))
                                list.Add(Path.GetFileName(item));
                        }
                    }
                    break;
                case eEntity.Ebene:
                    // The Ebene list is built from file names in two folders, Ebene first and then
                    // EigeneDGM, both below Baustelle/<b>/Gewerk/<g>.
                    path = Path.Combine(Directory.GetParent(CL_GalvoNix_Global.m_clUserConfig.DefaultPath).FullName,
                                                status, "Baustelle", baustelle, "Gewerk", gewerk, "Ebene");

                    if (Directory.Exists(path))
                    {
                        string name;
                        // Extensions are dropped, so two files with the same base name, or the
                        // same base name in both folders, appear twice.
                        foreach (string item in Directory.GetFiles(path))
                        {
                            name = Path.GetFileNameWithoutExtension(item);
                            list.Add(name);
                        }
                    }
                    else
                    {
                        // A missing folder is created instead of being reported, so after the
                        // first call both folders exist even when the list is empty.
                        Directory.CreateDirectory(path);
                    }

                    path = Path.Combine(Directory.GetParent(CL_GalvoNix_Global.m_clUserConfig.DefaultPath).FullName,
                                                status, "Baustelle", baustelle, "Gewerk", gewerk, "EigeneDGM");

                    if (Directory.Exists(path))
                    {
                        string name;
                        foreach (string item in Directory.GetFiles(path))
                        {
                            name = Path.GetFileNameWithoutExtension(item);
                            list.Add(name);
                        }

                    }
                    else
                    {
                        // The EigeneDGM folder is created in the same way as the Ebene folder.
                        Directory.CreateDirectory(path);
                    }

                    break;

            }
            return list;
        }
        #endregion GetNamesOfEntityObjects

        #region  public static eEntity GetMachineTypeOfEntityName(string what)
        /// <summary>
        /// Ermittlung des Maschinentyps
        /// </summary>
        /// <param name="what">Name der Maschine</param>
        /// <returns></returns>
        public static eEntity GetMachineTypeOfEntityName(string what)
        {
            // Looks the name up among the current Bagger, Raupe and Rover folders, in that order.
            // The first match wins, so a name present under both Bagger and Raupe yields Bagger.
            List<string> list = new List<string>();

            // The empty arguments are not used for machine listings. The list is never null, so
            // only Contains decides the result.
            list = GetNamesOfEntityObjects(eEntity.Bagger, eStatus.Current, string.Empty, string.Empty, string.Empty);
            if (list != null && list.Contains(what))
                return eEntity.Bagger;
            // Contains compares exactly and with case, so "m1" does not match a folder named "M1".
            list = GetNamesOfEntityObjects(eEntity.Raupe, eStatus.Current, string.Empty, string.Empty, string.Empty);
            if (list != null && list.Contains(what))
                return eEntity.Raupe;
            list = GetNamesOfEntityObjects(eEntity.Rover, eStatus.Current, string.Empty, string.Empty, string.Empty);
            if (list != null && list.Contains(what))
                return eEntity.Rover;
            // None means the name was found in none of the three current machine folders.
            return eEntity.None;
        }
        #endregion eEntity GetMachineTypeOfEntityName

        #region boolean Transfer files (automatically or user controlled)
        /// <summary>
        /// Wird beim erfolgreichen Öffnen einer Baustelle aufgerufen.
        /// Kopiert die Dateien "Festpunkte.xml und "Lokalisierungen.utm" von source zu destination.
        /// </summary>
        /// <param name="DirStatus"></param>
        /// <param name="path"></param>
        /// <param name="keepBasename">Dateinamen unverändert lassen</param>
        public static void StoreFilesBaustelle(eStatus DirStatus, string pathFestpunkte, bool keepFpBasename, string pathLokalisierung, bool keepLocBasename,
                                                                                        eModus how)
        {
            // Permanent mode hands both source paths to the active Baustelle's
            // StoreFilesInDirectory, which does the copying.
            if (how == eModus.permanently)
            {
                CL_GalvoNix_Global.m_clUserConfig.Baustelle.StoreFilesInDirectory(pathFestpunkte, pathLokalisierung);
            }
            else
            {
                // In temporary mode nothing happens until a temporary Baustelle has been loaded.
                if (CL_GalvoNix_Global.m_clTmpBaustelle != null)
                    CL_GalvoNix_Global.m_clTmpBaustelle.StoreFilesInDirectory(pathFestpunkte, pathLokalisierung);
            }
        }
        #endregion Transfer files

        #region Create and store files (automatically or user controlled)
        /// <summary>
        /// Wird beim Importieren eines "Gewerkes" aufgerufen.
        /// Die Struktur des Dirs "Gewerk" wird angelegt.
        /// </summary>
        /// <param name="fullPathBaustelle"></param> 
        /// <param name="gewerkName"></param>
        /// <param name="how"></param>
        public static void CreateGewerk(string fullPathBaustelle, string gewerkName, eModus how)
        {
            // An existing Gewerk object is reused and only a missing one is created, before Create
            // builds the folder structure below the given Baustelle path.
            if (how == eModus.permanently)
            {
                if (CL_GalvoNix_Global.m_clUserConfig.Gewerk == null)
                    CL_GalvoNix_Global.m_clUserConfig.Gewerk = new CL_Gewerk();
                CL_GalvoNix_Global.m_clUserConfig.Gewerk.Create(fullPathBaustelle, gewerkName);
            }
            else
            {
                // The temporary Gewerk follows the same lazy creation, so m_clTmpGewerk is set
                // after this call.
                if (CL_GalvoNix_Global.m_clTmpGewerk == null)
                    CL_GalvoNix_Global.m_clTmpGewerk = new CL_Gewerk();
                CL_GalvoNix_Global.m_clTmpGewerk.Create(fullPathBaustelle, gewerkName);
            }
        }

        /// <summary>
        /// Wird beim Importieren eines "Gewerkes" aufgerufen.
        /// Kopiert die Dateien "Absteckpunkte.xml", "DGM-Datei", "dxf" und "PaL" von source zu destination.
        /// Dabei wird "source" auf alle vorhandenen Dateien geprüft und "destination" abhängig festgelegt.
        /// </summary>
        /// <param name="how"></param>
        public static void CreateFilesGewerk(string fullPathAbsteckpunkte, string fullPathDgm1, string fullPathDgm2,
                                                                            string fullPathDxf, string fullPathPaL, eModus how)
        {
            // The permanent branch needs a Gewerk, set for example by SetEntityObject or
            // CreateGewerk. The temporary branch does nothing when m_clTmpGewerk is null.
            if (how == eModus.permanently)
            {
                CL_GalvoNix_Global.m_clUserConfig.Gewerk.StoreFilesInDirectory(fullPathAbsteckpunkte, fullPathDgm1, fullPathDgm2, fullPathDxf, fullPathPaL);
            }
            else
            {
                if (CL_GalvoNix_Global.m_clTmpGewerk != null)
                    CL_GalvoNix_Global.m_clTmpGewerk.StoreFilesInDirectory(fullPathAbsteckpunkte, fullPathDgm1, fullPathDgm2, fullPathDxf, fullPathPaL);
            }
        }
        #endregion Create and transfer files


        #region  public static string GetFullPathOfCurrentSubEntity(eGeneralizedEntity what, eFileContentType fileContentType, eModus how)
        /// <summary>
        /// Fragt den vollständigen Filenamen des im "UserConfig" eingestellten Entities ab.
        /// </summary>
        /// <param name="what">Entity</param>
        /// <param name="fileContentType">Dateityp</param>
        /// <param name="how">Arbeitsweise</param>
        /// <returns>Dateiname</returns>
        public static string GetFullPathOfCurrentSubEntity(eGeneralizedEntity what, eFileContentType fileContentType,
                                                                                    eModus how)
        {
            // The path is built from the object that GetEntityObject would return for the same
            // mode, so that entity has to be loaded first; a null object throws. Unhandled
            // combinations return an empty string.
            switch (what)
            {
                case eGeneralizedEntity.Baustelle:
                    switch (fileContentType)
                    {
                        // The coordinate file name is stored in the Baustelle object. For example,
                        // Path ...\Nord and Festpunkte fp.txt give ...\Nord\fp.txt.
                        case eFileContentType.FestpunkteKoo:
                            if (how == eModus.permanently)
                                return Path.Combine(CL_GalvoNix_Global.m_clUserConfig.Baustelle.Path,
                                                                 CL_GalvoNix_Global.m_clUserConfig.Baustelle.Festpunkte);
                            else
                                return Path.Combine(CL_GalvoNix_Global.m_clTmpBaustelle.Path,
                                                                 CL_GalvoNix_Global.m_clTmpBaustelle.Festpunkte);
                        // The XML counterpart has a fixed name in the same Baustelle folder.
                        // DeleteConfigForFile moves it together with the coordinate file.
                        case eFileContentType.FestpunkteXml:
                            if (how == eModus.permanently)
                                return Path.Combine(CL_GalvoNix_Global.m_clUserConfig.Baustelle.Path, "Festpunkte.xml");
                            else
                                return Path.Combine(CL_GalvoNix_Global.m_clTmpBaustelle.Path, "Festpunkte.xml");
                        // The localisation file name also comes from the Baustelle object.
                        case eFileContentType.Lokalisierung:
                            if (how == eModus.permanently)
                                return Path.Combine(CL_GalvoNix_Global.m_clUserConfig.Baustelle.Path,
                                                    CL_GalvoNix_Global.m_clUserConfig.Baustelle.Lokalisierung);
                            else
                                return Path.Combine(CL_GalvoNix_Global.m_clTmpBaustelle.Path,
                                                    CL_GalvoNix_Global.m_clTmpBaustelle.Lokalisierung);
                        // LocTabu.utm is a fixed name, and UpdateConfig does not replace it.
                        case eFileContentType.LocTabu:
                            if (how == eModus.permanently)
                                return Path.Combine(CL_GalvoNix_Global.m_clUserConfig.Baustelle.Path,
                                                    "LocTabu.utm");
                            else
                                return Path.Combine(CL_GalvoNix_Global.m_clTmpBaustelle.Path,
                                                            "LocTabu.utm");
                        default:
                            return string.Empty;
                    }
                case eGeneralizedEntity.Gewerk:
                    switch (fileContentType)
                    {
                        // An empty Dgm1 returns an empty string, so callers can tell that no file
                        // is set. UpdateConfig returns early in that case.
                        case eFileContentType.DGM1:
                            if (how == eModus.permanently)
                            {
                                if (string.IsNullOrEmpty(CL_GalvoNix_Global.m_clUserConfig.Gewerk.Dgm1)) return string.Empty;
                                // DGM files are combined with their own folder property,
                                // DGM1_Path, not with Gewerk.Path.
                                return Path.Combine(CL_GalvoNix_Global.m_clUserConfig.Gewerk.DGM1_Path,
                                                    CL_GalvoNix_Global.m_clUserConfig.Gewerk.Dgm1);
                            }
                            else
                            {
                                if (string.IsNullOrEmpty(CL_GalvoNix_Global.m_clTmpGewerk.Dgm1)) return string.Empty;
                                return Path.Combine(CL_GalvoNix_Global.m_clTmpGewerk.DGM1_Path,
                                                    CL_GalvoNix_Global.m_clTmpGewerk.Dgm1);
                            }
                        case eFileContentType.DGM2:
                            if (how == eModus.permanently)
                            {
                                if (string.IsNullOrEmpty(CL_GalvoNix_Global.m_clUserConfig.Gewerk.Dgm2)) return string.Empty;
                                return Path.Combine(CL_GalvoNix_Global.m_clUserConfig.Gewerk.DGM2_Path,
                                                    CL_GalvoNix_Global.m_clUserConfig.Gewerk.Dgm2);
                            }
                            else
                            {
                                if (string.IsNullOrEmpty(CL_GalvoNix_Global.m_clTmpGewerk.Dgm2)) return string.Empty;
                                return Path.Combine(CL_GalvoNix_Global.m_clTmpGewerk.DGM2_Path,
                                                    CL_GalvoNix_Global.m_clTmpGewerk.Dgm2);
                            }
                        // The dxf file sits directly in the Gewerk folder.
                        case eFileContentType.dxf:
                            if (how == eModus.permanently)
                            {
                                if (string.IsNullOrEmpty(CL_GalvoNix_Global.m_clUserConfig.Gewerk.Dxf)) return string.Empty;
                                return Path.Combine(CL_GalvoNix_Global.m_clUserConfig.Gewerk.Path, CL_GalvoNix_Global.m_clUserConfig.Gewerk.Dxf);
                            }
                            else
                            {
                                if (string.IsNullOrEmpty(CL_GalvoNix_Global.m_clTmpGewerk.Dxf)) return string.Empty;
                                return Path.Combine(CL_GalvoNix_Global.m_clTmpGewerk.Path, CL_GalvoNix_Global.m_clTmpGewerk.Dxf);
                            }
                        // The Absteckpunkte coordinate file also sits in the Gewerk folder. Its
                        // XML counterpart is AbsteckpunkteXml below.
                        case eFileContentType.AbsteckpunkteKoo:
                            if (how == eModus.permanently)
                            {
                                if (string.IsNullOrEmpty(CL_GalvoNix_Global.m_clUserConfig.Gewerk.Absteckpunkte)) return string.Empty;
                                return Path.Combine(CL_GalvoNix_Global.m_clUserConfig.Gewerk.Path,
                                                        CL_GalvoNix_Global.m_clUserConfig.Gewerk.Absteckpunkte);
                            }
                            else
                            {
                                if (string.IsNullOrEmpty(CL_GalvoNix_Global.m_clTmpGewerk.Absteckpunkte)) return string.Empty;
                                return Path.Combine(CL_GalvoNix_Global.m_clTmpGewerk.Path, CL_GalvoNix_Global.m_clTmpGewerk.Absteckpunkte);
                            }
                        // Ebene files use Ebene_Path, matching the Ebene folder that
                        // GetNamesOfEntityObjects lists.
                        case eFileContentType.Ebene:
                            if (how == eModus.permanently)
                            {
                                if (string.IsNullOrEmpty(CL_GalvoNix_Global.m_clUserConfig.Gewerk.Ebene)) return string.Empty;
                                return Path.Combine(CL_GalvoNix_Global.m_clUserConfig.Gewerk.Ebene_Path,
                                                    CL_GalvoNix_Global.m_clUserConfig.Gewerk.Ebene);
                            }
                            else
                            {
                                if (string.IsNullOrEmpty(CL_GalvoNix_Global.m_clTmpGewerk.Ebene)) return string.Empty;
                                return Path.Combine(CL_GalvoNix_Global.m_clTmpGewerk.Ebene_Path,
                                                    CL_GalvoNix_Global.m_clTmpGewerk.Ebene);
                            }
                        // This case has no empty check. With an empty Medien name, Path.Combine
                        // returns Medien_Path itself.
                        case eFileContentType.Medium:
                            if (how == eModus.permanently)
                                return Path.Combine(CL_GalvoNix_Global.m_clUserConfig.Gewerk.Medien_Path,
                                                    CL_GalvoNix_Global.m_clUserConfig.Gewerk.Medien);
                            else
                                return Path.Combine(CL_GalvoNix_Global.m_clTmpGewerk.Medien_Path,
                                                    CL_GalvoNix_Global.m_clTmpGewerk.Medien);
                        // The fixed Absteckpunkte.xml is returned even if the file does not exist.
                        case eFileContentType.AbsteckpunkteXml:
                            if (how == eModus.permanently)
                            {
                                return Path.Combine(
                                                        CL_GalvoNix_Global.m_clUserConfig.Gewerk.Path,
                                                        "Absteckpunkte.xml");
                            }
                            else
                            {
                                return Path.Combine(
                                                        CL_GalvoNix_Global.m_clTmpGewerk.Path,
                                                        "Absteckpunkte.xml");
                            }
                        default:
                            return string.Empty;
                    }
                // The four fixed names are the same files that SetEntityObject reads from the
                // machine folder.
                case eGeneralizedEntity.Bagger:
                    switch (fileContentType)
                    {
                        case eFileContentType.Attributes:
                            if (how == eModus.permanently)
                                return Path.Combine(
                                                        CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine.Path,
                                                        "attributes.xml");
                            else
                                return Path.Combine(
                                                        CL_GalvoNix_Machine_Global.m_clTmpMachine.Path,
                                                        "attributes.xml");
                        case eFileContentType.Dimensions:
                            if (how == eModus.permanently)
                                return Path.Combine(
                                                        CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine.Path,
                                                        "dimensions.xml");
                            else
                                return Path.Combine(
                                                        CL_GalvoNix_Machine_Global.m_clTmpMachine.Path,
                                                        "dimensions.xml");
                        case eFileContentType.Sensors:
                            if (how == eModus.permanently)
                                return Path.Combine(
                                                        CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine.Path,
                                                        "sensors.xml");
                            else
                                return Path.Combine(
                                                        CL_GalvoNix_Machine_Global.m_clTmpMachine.Path,
                                                        "sensors.xml");
                        case eFileContentType.Connections:
                            if (how == eModus.permanently)
                                return Path.Combine(
                                                        CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine.Path,
                                                        "connections.xml");
                            else
                                return Path.Combine(
                                                        CL_GalvoNix_Machine_Global.m_clTmpMachine.Path,
                                                        "connections.xml");
                        default:
                            return string.Empty;
                    }
                // Identical to Bagger, since both kinds share the Machine slot.
                case eGeneralizedEntity.Raupe:
                    switch (fileContentType)
                    {
                        case eFileContentType.Attributes:
                            if (how == eModus.permanently)
                                return Path.Combine(
                                                        CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine.Path,
                                                        "attributes.xml");
                            else
                                return Path.Combine(
                                                        CL_GalvoNix_Machine_Global.m_clTmpMachine.Path,
                                                        "attributes.xml");
                        case eFileContentType.Dimensions:
                            if (how == eModus.permanently)
                                return Path.Combine(
                                                        CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine.Path,
                                                        "dimensions.xml");
                            else
                                return Path.Combine(
                                                        CL_GalvoNix_Machine_Global.m_clTmpMachine.Path,
                                                        "dimensions.xml");
                        case eFileContentType.Sensors:
                            if (how == eModus.permanently)
                                return Path.Combine(
                                                        CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine.Path,
                                                        "sensors.xml");
                            else
                                return Path.Combine(
                                                        CL_GalvoNix_Machine_Global.m_clTmpMachine.Path,
                                                        "sensors.xml");
                        case eFileContentType.Connections:
                            if (how == eModus.permanently)
                                return Path.Combine(
                                                        CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine.Path,
                                                        "connections.xml");
                            else
                                return Path.Combine(
                                                        CL_GalvoNix_Machine_Global.m_clTmpMachine.Path,
                                                        "connections.xml");
                        default:
                            return string.Empty;
                    }
                // Every content type, including Default, resolves to the single Rover.xml.
                case eGeneralizedEntity.Rover:
                    switch (fileContentType)
                    {
                        default:
                            if (how == eModus.permanently)
                                return Path.Combine(
                                                        CL_GalvoNix_Global.m_clUserConfig.Rover.Path,
                                                        "Rover.xml");
                            else
                                return Path.Combine(
                                                        CL_GalvoNix_Global.m_clTmpRover.Path,
                                                        "Rover.xml");
                    }
                // The Stab branch works like the Rover branch but depends on the pole name stored
                // by SetEntityObject.
                case eGeneralizedEntity.Stab:
                    switch (fileContentType)
                    {
                        // Only the Default content type yields a path: the selected pole's file,
                        // whose name SetEntityObject stores with the extension (Default.xml when
                        // no pole is named).
                        case eFileContentType.Default:
                            if (how == eModus.permanently)
                                return Path.Combine(
                                                        CL_GalvoNix_Global.m_clUserConfig.Stab.Path,
                                                        CL_GalvoNix_Global.m_clUserConfig.Stab.Name);
                            else
                                return Path.Combine(
                                                        CL_GalvoNix_Global.m_clTmpStab.Path,
                                                        CL_GalvoNix_Global.m_clTmpStab.Name);
                        default:
                            return string.Empty;
                    }
                // Both attachment kinds share the Loeffel slot and the same three file names.
                case eGeneralizedEntity.Anbaugeraet:
                case eGeneralizedEntity.Ladeschaufel:
                    switch (fileContentType)
                    {
                        case eFileContentType.Attributes:
                            if (how == eModus.permanently)
                                return Path.Combine(
                                                        CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Loeffel.Path,
                                                        "attributes.xml");
                            else
                                return Path.Combine(
                                                        CL_GalvoNix_Machine_Global.m_clTmpLoeffel.Path,
                                                        "attributes.xml");
                        case eFileContentType.Dimensions:
                            if (how == eModus.permanently)
                                return Path.Combine(
                                                        CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Loeffel.Path,
                                                        "dimensions.xml");
                            else
                                return Path.Combine(
                                                        CL_GalvoNix_Machine_Global.m_clTmpLoeffel.Path,
                                                        "dimensions.xml");
                        case eFileContentType.Sensors:
                            if (how == eModus.permanently)
                                return Path.Combine(
                                                        CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Loeffel.Path,
                                                        "sensors.xml");
                            else
                                return Path.Combine(
                                                        CL_GalvoNix_Machine_Global.m_clTmpLoeffel.Path,
                                                        "sensors.xml");
                        default:
                            return string.Empty;
                    }
                // The blade's files sit in its own folder below Raupe/<machine>/Schild.
                case eGeneralizedEntity.Schild:
                    switch (fileContentType)
                    {
                        case eFileContentType.Attributes:
                            if (how == eModus.permanently)
                                return Path.Combine(
                                                        CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Schild.Path,
                                                        "attributes.xml");
                            else
                                return Path.Combine(
                                                        CL_GalvoNix_Machine_Global.m_clTmpShield.Path,
                                                        "attributes.xml");
                        case eFileContentType.Dimensions:
                            if (how == eModus.permanently)
                                return Path.Combine(
                                                        CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Schild.Path,
                                                        "dimensions.xml");
                            else
                                return Path.Combine(
                                                        CL_GalvoNix_Machine_Global.m_clTmpShield.Path,
                                                        "dimensions.xml");
                        case eFileContentType.Sensors:
                            if (how == eModus.permanently)
                                return Path.Combine(
                                                        CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Schild.Path,
                                                        "sensors.xml");
                            else
                                return Path.Combine(
                                                        CL_GalvoNix_Machine_Global.m_clTmpShield.Path,
                                                        "sensors.xml");
                        default:
                            return string.Empty;
                    }
            }
            // Reached only for generalized values without a case above, such as Ebene or None.
            return string.Empty;
        }
        #endregion GetFullPathOfCurrentSubEntity


        #region public static void CopyValuesOldToNewFull(Cl_Bagger oldM, ref CL_Machine newM)
        /// <summary>
        /// Umkopieren der Informationen von der alten Klasse in die neue
        /// </summary>
        /// <param name="oldM"></param>
        /// <param name="newM"></param>
        public static void CopyValuesOldToNewFull(Cl_Bagger oldM, ref CL_Machine newM)
        {
            // Copies a legacy Cl_Bagger into a CL_Machine. newM must already carry Attributes,
            // Dimensions and Sensors objects, because they are filled, not created.
            newM.Name = oldM.Name;

            newM.Attributes.Name = oldM.Name;
            // The legacy type's name must match a MaschinenTyp member exactly. Otherwise
            // Enum.Parse throws ArgumentException and the copy stops with only the two names
            // already set.
            newM.Attributes.Typ = (MaschinenTyp)Enum.Parse(typeof(MaschinenTyp), oldM.BaggerTyp.Name);
            newM.Attributes.Schnellwechsler = oldM.Schnellwechsler;
            newM.Attributes.Stielverlaengerung = oldM.Stielverlaengerung;
            newM.Attributes.Verstellausleger = oldM.Verstellausleger;
            newM.Attributes.Schwenkausleger = oldM.Schwenkausleger;

            // The dimensions are copied by the dedicated method, so both copy directions share one
            // field mapping.
            CopyValuesOldToNewDimensions(oldM.Baggerabmessung, ref newM);

            newM.Sensors.Sensoren = oldM.Sensoren;
        }



        public static void CopyValuesOldToNewDimensions(Cl_Baggerabmessungen oldM, ref CL_Machine newM)
        {
            // The legacy field names map one to one onto the new ones, for example
            // Point_Drehachse_Gps to AntennenReceiverPunkt and Höhe to Hoehe.
            // CopyValuesNewToOldDimensions reverses exactly this mapping, so the two lists must be
            // changed together.
            newM.Dimensions.WinkelAntennenAuslegerachse = oldM.Angle_Antennen_Ausleger;
            newM.Dimensions.AntennenReceiverPunkt = oldM.Point_Drehachse_Gps;
            newM.Dimensions.AuslegerbolzenMitte = oldM.Point_Drehachse_Ausleger;
            newM.Dimensions.BolzenAbstaendeSchnellwechsler = oldM.BolzenAbstaendeSchnellwechsler;
            newM.Dimensions.SchildUntenRechts = oldM.Point_SchildUntenRechts;
            newM.Dimensions.Hoehe = oldM.Höhe;
            newM.Dimensions.Breite = oldM.Maschinenbreite;
            newM.Dimensions.DimStiel = oldM.DimStiel;
            newM.Dimensions.DimStielverlaengerung = oldM.DimStielverlaengerung;
            newM.Dimensions.DimAusleger = oldM.DimAusleger;
            newM.Dimensions.DimVerstellausleger = oldM.DimVerstellausleger;
            newM.Dimensions.SchwenkauslegerDrehpunkt = oldM.Point_Drehpunkt_SchwenkAusleger;
        }



        /// <summary>
        /// Von alter Bagger-Klasse in Rover schreiben
        /// </summary>
        /// <param name="oldM"></param>
        /// <param name="newR"></param>
        public static void CopyValuesOldToNewDimensionsRover(Cl_Baggerabmessungen oldM, ref CL_Rover newR, ref CL_Stab newStab)
        {
            // Only Z components are carried over to a rover: APC comes from the boom pivot's Z,
            // and the pole height from the GPS point's Z.
            newR.APC = oldM.Point_Drehachse_Ausleger.Z;
            // When no pole is passed, one named "Stab" is created, and through ref the caller
            // receives it.
            if (newStab == null) newStab = new CL_Stab("Stab");
            newStab.Hoehe = oldM.Point_Drehachse_Gps.Z;
        }
        #endregion CopyValuesOldToNewFull

        #region public static void CopyValuesNewToOldDimensions(ref Cl_Baggerabmessungen oldM, CL_MachineDimensions newM)
        /// <summary>
        /// Umkopieren der Informationen von der neuen Dimensionsklasse
        /// </summary>
        /// <param name="oldM"></param>
        /// <param name="newM"></param>
        public static void CopyValuesNewToOldDimensions(ref Cl_Baggerabmessungen oldM, CL_MachineDimensions newM)
        {
            // The reverse of CopyValuesOldToNewDimensions, field for field, with the same twelve
            // pairs.
            oldM.Angle_Antennen_Ausleger = newM.WinkelAntennenAuslegerachse;
            oldM.Point_Drehachse_Gps = newM.AntennenReceiverPunkt;
            oldM.Point_Drehachse_Ausleger = newM.AuslegerbolzenMitte;
            oldM.Point_SchildUntenRechts = newM.SchildUntenRechts;
            oldM.BolzenAbstaendeSchnellwechsler = newM.BolzenAbstaendeSchnellwechsler;
            oldM.Höhe = newM.Hoehe;
            oldM.Maschinenbreite = newM.Breite;
            oldM.DimStiel = newM.DimStiel;
            oldM.DimStielverlaengerung = newM.DimStielverlaengerung;
            oldM.DimAusleger = newM.DimAusleger;
            oldM.DimVerstellausleger = newM.DimVerstellausleger;
            oldM.Point_Drehpunkt_SchwenkAusleger = newM.SchwenkauslegerDrehpunkt;
        }



        /// <summary>
        /// Von der Rover-Klasse zurück in die alte Bagger-Klasse schreiben
        /// </summary>
        /// <param name="oldM"></param>
        /// <param name="newR"></param>
        public static void CopyValuesNewToOldDimensionsRover(ref Cl_Baggerabmessungen oldM, CL_Rover newR, ref CL_Stab newStab)
        {
            // When no pole is present, the GPS Z falls back to 2.0. Otherwise it is the pole
            // height, the inverse of CopyValuesOldToNewDimensionsRover.
            oldM.Point_Drehachse_Gps.Z = (newStab == null ? 2.0 : newStab.Hoehe);
            // APC goes back into the boom pivot's Z, where CopyValuesOldToNewDimensionsRover took
            // it from.
            oldM.Point_Drehachse_Ausleger.Z = newR.APC;
        }
        #endregion CopyValuesNewToOldDimensions

        #region public static void UpdateConfig(eGeneralizedEntity what, eFileContentType fct, string changeLogText, string fromPath, eModus how)
        /// <summary>
        /// Die Methode wird aufgerufen, wenn dateibasierte Änderungen durch den sich im Dialog "Konfigurationsdaten" befindlichen Bediener
        /// vorgenommen wurden.
        /// Die im Dialog "Konfigurationsdaten" befindliche "read-only"-Historie (Textbox) wird fortgeführt.
        /// Es wird die aktuelle Datei direkt in den modified-Folder kopiert und diese wird anschließend zur Datei "current".
        /// Die aktuelle Datei selbst wird verworfen.
        /// </summary>
        /// <returns></returns>
        public static void UpdateConfig(eGeneralizedEntity what, eFileContentType fct, string changeLogText, string fromPath, eModus how)
        {
            // The object is fetched once for the chosen mode. The "as" casts below yield null if
            // the slot holds a different type or is empty.
            object ent = GetEntityObject(what, how);

            string src = string.Empty;
            string a = string.Empty;
            string modified = string.Empty;
            string modifiedPath = string.Empty;
            string basePath = string.Empty;
            string fromName = (string.IsNullOrEmpty(fromPath) ? string.Empty : Path.GetFileName(fromPath));

            switch (what)
            {
                case eGeneralizedEntity.Baustelle:
                    #region Baustelle

                    // src is the current file for the requested content type, built from the
                    // loaded object as in GetFullPathOfCurrentSubEntity.
                    src = GetFullPathOfCurrentSubEntity(what, fct, how);
                    a = src;
                    // Every "current" in the path is replaced, with case. For example,
                    // D:\Config\current\Baustelle\Nord\fp.txt becomes
                    // D:\Config\modified\Baustelle\Nord\fp.txt, and a folder or file name
                    // containing "current" would change too.
                    modified = a.Replace("current", "modified");
                    modifiedPath = Directory.GetParent(modified).FullName;
                    basePath = Directory.GetParent(src).FullName;

                    // The modified folder is created here so that UpdateConfigForFile can later
                    // move the old file into it.
                    if (!Directory.Exists(modifiedPath))
                    {
                        Directory.CreateDirectory(modifiedPath);
                    }

                    // Baustelle files are swapped by UpdateConfigForFile for the file at fromPath.
                    // LocTabu gets no file handling.
                    switch (fct)
                    {
                        case eFileContentType.Lokalisierung:
                            UpdateConfigForFile(src, fromPath, fct, changeLogText);
                            break;

                        case eFileContentType.LocTabu:
                            break;

                        case eFileContentType.FestpunkteKoo:
                            UpdateConfigForFile(src, fromPath, fct, changeLogText);
                            break;

                        case eFileContentType.FestpunkteXml:
                            UpdateConfigForFile(src, fromPath, fct, changeLogText);
                            break;
                    }
                    break;
                #endregion
                case eGeneralizedEntity.Anbaugeraet:
                    #region Anbaugeraet

                    src = GetFullPathOfCurrentSubEntity(what, fct, how);
                    a = src;
                    modified = a.Replace("current", "modified");
                    modifiedPath = Directory.GetParent(modified).FullName;

                    if (!Directory.Exists(modifiedPath))
                    {
                        Directory.CreateDirectory(modifiedPath);
                    }
                    // For object-backed entities the current file is first backed up to modified,
                    // overwriting an older backup, then rewritten from memory. File.Copy throws if
                    // the current file does not exist.
                    File.Copy(src, modified, true);
                    // DateTime.Now.ToString() uses the current culture, so the timestamp format in
                    // ChangeLog.txt follows the machine's settings.
                    File.AppendAllText(Path.Combine(modifiedPath, "ChangeLog.txt"), DateTime.Now.ToString() + ": " + changeLogText + "\r\n");

                    CL_LoeffelAttributes lal;
                    CL_LoeffelSensors las;
                    switch (fct)
                    {
                        case eFileContentType.Attributes:
                            // The attributes are cloned before serialization, and the clone is
                            // written over the current file.
                            lal = (ent as CL_Löffel).Attributes.Clone();
                            Cl_XmlSerDeser<CL_LoeffelAttributes>.SerializeXmlFile(src, lal);
                            break;

                        case eFileContentType.Dimensions:
                            // The Typ decides which dimensions property is written, matching the
                            // property SetEntityObject filled for that attachment kind.
                            if ((ent as CL_Löffel).Attributes.Typ == eAnbauTyp.Ladeschaufel)
                            {
                                talreLia.Cl_LoadingShovelDimensions lld = (ent as CL_Löffel).LSdimensions.Clone();
                                Cl_XmlSerDeser<talreLia.Cl_LoadingShovelDimensions>.SerializeXmlFile(src, lld);
                            }
                            else
                            {
                                CL_LoeffelDimensions lld = (ent as CL_Löffel).Dimensions.Clone();
                                Cl_XmlSerDeser<CL_LoeffelDimensions>.SerializeXmlFile(src, lld);
                            }
                            break;

                        // Sensors are handled like attributes: clone, then overwrite the current
                        // sensors.xml.
                        case eFileContentType.Sensors:
                            las = (ent as CL_Löffel).Sensors.Clone();
                            Cl_XmlSerDeser<CL_LoeffelSensors>.SerializeXmlFile(src, las);
                            break;
                    }
                    break;
                    #endregion
                case eGeneralizedEntity.Schild:
                    #region Schild

                    src = GetFullPathOfCurrentSubEntity(what, fct, how);
                    a = src;
                    modified = a.Replace("current", "modified");
                    modifiedPath = Directory.GetParent(modified).FullName;

                    if (!Directory.Exists(modifiedPath))
                    {
                        Directory.CreateDirectory(modifiedPath);
                    }
                    // The Schild follows the same backup-then-rewrite order with its shield types.
                    File.Copy(src, modified, true);
                    File.AppendAllText(Path.Combine(modifiedPath, "ChangeLog.txt"), DateTime.Now.ToString() + ": " + changeLogText + "\r\n");

                    switch (fct)
                    {
                        case eFileContentType.Attributes:
                            CL_ShieldAttributes sal = (ent as CL_Shield).Attributes.Clone();
                            Cl_XmlSerDeser<CL_ShieldAttributes>.SerializeXmlFile(src, sal);
                            break;

                        case eFileContentType.Dimensions:
                            CL_ShieldDimensions sad = (ent as CL_Shield).Dimensions.Clone();
                            Cl_XmlSerDeser<CL_ShieldDimensions>.SerializeXmlFile(src, sad);
                            break;
                        case eFileContentType.Sensors:
                            CL_ShieldSensors sas = (ent as CL_Shield).Sensors.Clone();
                            Cl_XmlSerDeser<CL_ShieldSensors>.SerializeXmlFile(src, sas);
                            break;
                    }
                    break;
                    #endregion
                case eGeneralizedEntity.Ladeschaufel:
                    #region Ladeschaufel

                    src = GetFullPathOfCurrentSubEntity(what, fct, how);
                    a = src;
                    modified = a.Replace("current", "modified");
                    modifiedPath = Directory.GetParent(modified).FullName;

                    if (!Directory.Exists(modifiedPath))
                    {
                        Directory.CreateDirectory(modifiedPath);
                    }
                    // The Ladeschaufel uses the same backup step as Anbaugeraet.
                    File.Copy(src, modified, true);
                    File.AppendAllText(Path.Combine(modifiedPath, "ChangeLog.txt"), DateTime.Now.ToString() + ": " + changeLogText + "\r\n");

                    CL_LoeffelAttributes lsl;
                    switch (fct)
                    {
                        case eFileContentType.Attributes:
                            lsl = (ent as CL_Löffel).Attributes.Clone();
                            Cl_XmlSerDeser<CL_LoeffelAttributes>.SerializeXmlFile(src, lsl);
                            break;

                        case eFileContentType.Dimensions:
                            // A Ladeschaufel always writes LSdimensions, without checking
                            // Attributes.Typ.
                            talreLia.Cl_LoadingShovelDimensions lsd = (ent as CL_Löffel).LSdimensions.Clone();
                            Cl_XmlSerDeser<talreLia.Cl_LoadingShovelDimensions>.SerializeXmlFile(src, lsd);
                            break;

                        case eFileContentType.Sensors:
                            CL_LoeffelSensors lss = (ent as CL_Löffel).Sensors.Clone();
                            Cl_XmlSerDeser<CL_LoeffelSensors>.SerializeXmlFile(src, lss);
                            break;
                    }
                    break;
                #endregion
                case eGeneralizedEntity.Bagger:
                    #region Bagger

                    src = GetFullPathOfCurrentSubEntity(what, fct, how);
                    a = src;
                    modified = a.Replace("current", "modified");
                    modifiedPath = Directory.GetParent(modified).FullName;

                    if (!Directory.Exists(modifiedPath))
                    {
                        Directory.CreateDirectory(modifiedPath);
                    }
                    // For machines the backup is made here, but the current file is rewritten by
                    // the machine's own Serialize methods, not by writing to src.
                    File.Copy(src, modified, true);
                    File.AppendAllText(Path.Combine(modifiedPath, "ChangeLog.txt"), DateTime.Now.ToString() + ": " + changeLogText + "\r\n");
                    switch (fct)
                    {
                        case eFileContentType.Attributes:
                            (ent as CL_Machine).SerializeAttributes();
                            break;

                        case eFileContentType.Dimensions:
                            (ent as CL_Machine).SerializeDimensions();
                            break;

                        case eFileContentType.Sensors:
                            (ent as CL_Machine).SerializeSensors();
                            break;

                        case eFileContentType.Connections:
                            (ent as CL_Machine).SerializeConnections();
                            break;
                    }
                    break;
                #endregion
                case eGeneralizedEntity.Raupe:
                    #region Raupe

                    src = GetFullPathOfCurrentSubEntity(what, fct, how);
                    a = src;
                    modified = a.Replace("current", "modified");
                    modifiedPath = Directory.GetParent(modified).FullName;

                    if (!Directory.Exists(modifiedPath))
                    {
                        Directory.CreateDirectory(modifiedPath);
                    }
                    // The Raupe path matches the Bagger path because both use CL_Machine.
                    File.Copy(src, modified, true);
                    File.AppendAllText(Path.Combine(modifiedPath, "ChangeLog.txt"), DateTime.Now.ToString() + ": " + changeLogText + "\r\n");
                    switch (fct)
                    {
                        case eFileContentType.Attributes:
                            (ent as CL_Machine).SerializeAttributes();
                            break;

                        case eFileContentType.Dimensions:
                            (ent as CL_Machine).SerializeDimensions();
                            break;

                        case eFileContentType.Sensors:
                            (ent as CL_Machine).SerializeSensors();
                            break;

                        case eFileContentType.Connections:
                            (ent as CL_Machine).SerializeConnections();
                            break;
                    }
                    break;
                #endregion
                case eGeneralizedEntity.Rover:
                    #region Rover

                    src = GetFullPathOfCurrentSubEntity(what, fct, how);
                    a = src;
                    modified = a.Replace("current", "modified");
                    modifiedPath = Directory.GetParent(modified).FullName;

                    if (!Directory.Exists(modifiedPath))
                    {
                        Directory.CreateDirectory(modifiedPath);
                    }
                    File.Copy(src, modified, true);
                    File.AppendAllText(Path.Combine(modifiedPath, "ChangeLog.txt"), DateTime.Now.ToString() + ": " + changeLogText + "\r\n");
                    // The whole rover is written to Rover.xml whatever fct was given.
                    CL_Rover lrr = (ent as CL_Rover).Clone();
                    Cl_XmlSerDeser<CL_Rover>.SerializeXmlFile(src, lrr);
                    break;
                #endregion
                case eGeneralizedEntity.Gewerk:
                    #region Gewerk

                    src = GetFullPathOfCurrentSubEntity(what, fct, how);
                    // Only this branch guards against an empty path, which
                    // GetFullPathOfCurrentSubEntity returns when the Gewerk has no file of that
                    // type. The early return also skips the global change log entry.
                    if (string.IsNullOrEmpty(src)) return;
                    a = src;
                    modified = a.Replace("current", "modified");
                    modifiedPath = Directory.GetParent(modified).FullName;
                    basePath = Directory.GetParent(src).FullName;

                    if (!Directory.Exists(modifiedPath))
                    {
                        Directory.CreateDirectory(modifiedPath);
                    }

                    // Ebene, PointsAndLines and AbsteckpunkteXml only get the modified folder
                    // created.
                    switch (fct)
                    {
                        case eFileContentType.DGM1:
                            UpdateConfigForFile(src, fromPath, fct, changeLogText);
                            break;

                        case eFileContentType.DGM2:
                            UpdateConfigForFile(src, fromPath, fct, changeLogText);
                            break;

                        case eFileContentType.dxf:
                            UpdateConfigForFile(src, fromPath, fct, changeLogText);
                            break;

                        case eFileContentType.Ebene:
                            break;

                        case eFileContentType.PointsAndLines:
                            break;

                        case eFileContentType.AbsteckpunkteKoo:
                            UpdateConfigForFile(src, fromPath, fct, changeLogText);
                            break;

                        case eFileContentType.AbsteckpunkteXml:
                            break;
                    }
                    break;
                #endregion
                case eGeneralizedEntity.Stab:
                    #region Stab

                    src = GetFullPathOfCurrentSubEntity(what, fct, how);
                    a = src;
                    modified = a.Replace("current", "modified");
                    modifiedPath = Directory.GetParent(modified).FullName;

                    if (!Directory.Exists(modifiedPath))
                    {
                        Directory.CreateDirectory(modifiedPath);
                    }
                    File.Copy(src, modified, true);
                    File.AppendAllText(Path.Combine(modifiedPath, "ChangeLog.txt"), DateTime.Now.ToString() + ": " + changeLogText + "\r\n");
                    // The pole is written to its own file, whose name SetEntityObject stored with
                    // the extension.
                    CL_Stab lts = (ent as CL_Stab).Clone();
                    Cl_XmlSerDeser<CL_Stab>.SerializeXmlFile(src, lts);
                    break;
                #endregion
            }
            // The global log lives in <root>/modified/ChangeLog.txt and records src.
            // File.AppendAllText creates the file but not a missing folder. For an unhandled
            // entity src is empty, so an entry with no path is written.
            string changeLogInfo = "Changes in: " + src + "\r\n";
            File.AppendAllText(Path.Combine(Directory.GetParent(CL_GalvoNix_Global.m_clUserConfig.DefaultPath).FullName,
                                                            "modified", "ChangeLog.txt"), DateTime.Now.ToString() + ": " + changeLogInfo);
        }
        #endregion UpdateConfig

        #region public static void UpdateConfigForFile(string src, string fromPath, eFileContentType fct)
        /// <summary>
        /// Fängt die Operationen zum Umsetzen von vorhandenen Daten ab.
        /// </summary>
        /// <param name="src"></param>
        /// <param name="fromPath"></param>
        /// <param name="fct"></param>
        public static void UpdateConfigForFile(string src, string fromPath, eFileContentType fct, string changeLogText)
        {
            // The new file keeps the name it has at fromPath, not the name of the file it
            // replaces.
            string fromName = (string.IsNullOrEmpty(fromPath) ? string.Empty : Path.GetFileName(fromPath));

            // As in UpdateConfig, every "current" in src is replaced to get the modified
            // counterpart.
            string modified = src.Replace("current", "modified");

            string changeLogInfo = string.Empty;

            // When src is an existing folder, the new file is copied into it and nothing is moved
            // or backed up.
            if (Directory.Exists(src))
            {
                string tmp = Path.Combine(src, fromName);
                File.Copy(fromPath, tmp, true);

                // Here modified is the folder counterpart, so its ChangeLog.txt sits in that
                // folder.
                if (!Directory.Exists(modified)) Directory.CreateDirectory(modified);
                File.AppendAllText(Path.Combine(modified, "ChangeLog.txt"), DateTime.Now.ToString() + ": " + changeLogText + "\r\n");

                // The global entry names the content type and the import source, for example
                // "Datei vom Typ DGM1", then "importiert von" followed by fromPath.
                changeLogInfo = "Datei vom Typ " + fct.ToString() + "\r\nimportiert von\r\n" + fromPath + "\r\n";
                File.AppendAllText(Path.Combine(Directory.GetParent(CL_GalvoNix_Global.m_clUserConfig.DefaultPath).FullName,
                                                            "modified", "ChangeLog.txt"), DateTime.Now.ToString() + ": " + changeLogInfo);
                return;
            }
            else
            {
                // For a file, three steps follow: an older modified copy moves to deleted, the
                // current file moves to modified, and the new file is copied into the current
                // folder.
                string deleted = src.Replace("current", "deleted");
                string name = Path.GetFileName(src);
                string basePath = Directory.GetParent(src).FullName;
                string modifiedPath = Directory.GetParent(modified).FullName;
                string deletedPath = Directory.GetParent(deleted).FullName;

                // Only an existing modified copy is pushed into deleted, so each replacement keeps
                // one step back in modified and older ones in deleted.
                if (File.Exists(modified))
                {
                    if (!Directory.Exists(deletedPath))
                    {
                        Directory.CreateDirectory(deletedPath);
                    }
                    if (File.Exists(deleted))
                    {
                        try
                        {
                            // When deleted already holds that name, the modified copy is moved to
                            // the same name with _yyyyMMdd_HHmmss appended, and the existing
                            // deleted file stays. Failures are ignored.
                            File.Move(modified, deleted + string.Format("_{0:yyyyMMdd_HHmmss}", DateTime.Now));
                        }
                        catch { }
                    }
                    else
                        File.Move(modified, deleted);
                }
                try
                {
                    // File.Move fails if the modified file still exists, for example after a
                    // failed move above. The empty catch ignores that and the copy below still
                    // runs.
                    File.Move(src, modified);
                }
                catch { }
                // For example, importing neu.txt over fp.txt leaves neu.txt in the current folder
                // and fp.txt in modified, so the object's stored file name may no longer match.
                File.Copy(fromPath, Path.Combine(basePath, fromName), true);
                // The folder is expected to exist, because UpdateConfig creates it before calling
                // this method.
                File.AppendAllText(Path.Combine(modifiedPath, "ChangeLog.txt"), DateTime.Now.ToString() + ": " + changeLogText + "\r\n");

                changeLogInfo = "Datei vom Typ " + fct.ToString() + "\r\nimportiert von\r\n" + fromPath + "\r\n";
                File.AppendAllText(Path.Combine(Directory.GetParent(CL_GalvoNix_Global.m_clUserConfig.DefaultPath).FullName,
                                                            "modified", "ChangeLog.txt"), DateTime.Now.ToString() + ": " + changeLogInfo);
            }

        }
        #endregion UpdateConfigForFile
        
        #region public static void WriteChangeLog(eGeneralizedEntity what, eTransferMode action, nameOfMainObject, nameOfSubObject, nameAs)
        /// <summary>
        /// Schreiben eines spezifischen Headers und des Textes in die Datei "modified\ChangeLog.txt"
        /// </summary>
        /// <param name="what">Spezifizierung der erfassten Information</param>
        /// <param name="action">Art der Aktion</param>
        /// <param name="nameOfMainObject">Name des Hauptobjekts</param>
        /// <param name="nameOfSubObject">Name des Unterobjekts</param>
        /// <param name="nameAs">Zielname</param>
        /// <returns></returns>
        public static void WriteChangeLog(eGeneralizedEntity what, eTransferMode action,
                                                                  string nameOfMainObject, string nameOfSubObject, string nameAs)
        {
            // Builds one German log line. For example, Gewerk, created, "Nord", "Kanal" gives
            // "neues Gewerk angelegt: Nord/Kanal".
            string log = string.Empty;
            string entity = what.ToString();
            string name = nameOfMainObject;
            string nameDest = nameAs;
            string article = string.Empty;
            // With a sub object, both names are prefixed by the main object. Exporting Nord/Kanal
            // as "Kanal2" logs "Gewerk Nord/Kanal exportiert als Nord/Kanal2".
            if (!string.IsNullOrEmpty(nameOfSubObject))
            {
                name = name + "/" + nameOfSubObject;
                nameDest = nameOfMainObject + "/" + nameAs;           
            }
            // The article follows the German gender of the entity word. Entities not listed, such
            // as Stab or Ebene, get no article.
            switch (what)
            {
                case eGeneralizedEntity.Baustelle:
                case eGeneralizedEntity.Raupe:
                case eGeneralizedEntity.Ladeschaufel:
                    article = "neue ";
                    break;
                case eGeneralizedEntity.Gewerk:
                case eGeneralizedEntity.Anbaugeraet:
                case eGeneralizedEntity.Schild:
                    article = "neues ";
                    break;
                case eGeneralizedEntity.Bagger:
                case eGeneralizedEntity.Rover:
                    article = "neuer ";
                    break;
            }
            // eTransferMode.none leaves log empty, so the written line holds only the timestamp.
            switch (action)
            {
                case eTransferMode.created:
                    log = article + entity + " angelegt: " + name;
                    break;
                case eTransferMode.deleted:
                    log = entity + " gelöscht: " + name;
                    break;
                case eTransferMode.exported:
                    log = entity + " " + name + " exportiert";
                    if (!string.IsNullOrEmpty(nameAs)) log = log + " als " + nameDest;
                    break;
                case eTransferMode.imported:
                    log = entity + " " + name + " importiert";
                    if (!string.IsNullOrEmpty(nameAs)) log = log + " als " + nameDest;
                    break;
            }
            // Unlike UpdateConfig, this method creates the modified folder itself before
            // appending.
            if (!Directory.Exists(Path.Combine(Directory.GetParent(CL_GalvoNix_Global.m_clUserConfig.DefaultPath).FullName,
                                                            "modified"))) Directory.CreateDirectory(Path.Combine(Directory.GetParent(CL_GalvoNix_Global.m_clUserConfig.DefaultPath).FullName,
                                                            "modified"));
            File.AppendAllText(Path.Combine(Directory.GetParent(CL_GalvoNix_Global.m_clUserConfig.DefaultPath).FullName,
                                                            "modified", "ChangeLog.txt"), DateTime.Now.ToString() + ": " + log + "\r\n");
        }
        #endregion public static void WriteChangeLog

        /// <summary>
        /// Moves a current file into the deleted tree and appends to
        /// &lt;root&gt;/deleted/ChangeLog.txt. A folder path is left alone and nothing is logged.
        /// </summary>
        public static void DeleteConfigForFile(string src, eFileContentType fct, string changeLogText)
        {
            if (Directory.Exists(src))
            {
                return;
            }
            else
            {
                // The deleted counterpart is found the same way as the modified one, for example
                // ...\current\Gewerk\X\ap.txt becomes ...\deleted\Gewerk\X\ap.txt.
                string deleted = src.Replace("current", "deleted");
                string name = Path.GetFileName(src);
                string basePath = Directory.GetParent(src).FullName;
                string deletedPath = Directory.GetParent(deleted).FullName;
                // CreateDirectory also creates <root>/deleted when it is missing, which the log
                // write at the end relies on.
                if (!Directory.Exists(deletedPath)) Directory.CreateDirectory(deletedPath);
                if (File.Exists(deleted))
                {
                    // An earlier deleted copy is renamed with _yyyyMMdd_HHmmss appended before the
                    // new one takes its name, so older deletions are kept.
                    File.Move(deleted, deleted + string.Format("_{0:yyyyMMdd_HHmmss}", DateTime.Now));
                }
                // This move is not wrapped in a try, so a missing src throws to the caller before
                // anything is logged.
                File.Move(src, deleted);
                switch (fct)
                {
                    // Deleting the Festpunkte coordinate file also moves the Festpunkte.xml in the
                    // same folder, renaming an older deleted copy first.
                    case eFileContentType.FestpunkteKoo:
                        string file = Path.Combine(basePath, "Festpunkte.xml");
                        string destFile = Path.Combine(deletedPath, "Festpunkte.xml");
                        if (File.Exists(destFile))
                        {
                            File.Move(destFile, destFile + string.Format("_{0:yyyyMMdd_HHmmss}", DateTime.Now));
                        }
                        if (File.Exists(file)) File.Move(file, destFile);
                        break;
                    // The Absteckpunkte pair is handled in the same way, with Absteckpunkte.xml.
                    case eFileContentType.AbsteckpunkteKoo:
                        string file2 = Path.Combine(basePath, "Absteckpunkte.xml");
                        string destFile2 = Path.Combine(deletedPath, "Absteckpunkte.xml");
                        if (File.Exists(destFile2))
                        {
                            File.Move(destFile2, destFile2 + string.Format("_{0:yyyyMMdd_HHmmss}", DateTime.Now));
                        }
                        if (File.Exists(file2)) File.Move(file2, destFile2);
                        break;
                }
                // The deleted log records only the content type, not the path.
                string changeLogInfo = "Datei vom Typ " + fct.ToString() + "\r\ngelöscht\r\n";
                File.AppendAllText(Path.Combine(Directory.GetParent(CL_GalvoNix_Global.m_clUserConfig.DefaultPath).FullName,
                                                            "deleted", "ChangeLog.txt"), DateTime.Now.ToString() + ": " + changeLogInfo);
            }
        }

        #region public static Dictionary<MaschinenTyp, eEntity> dictMaschinentypEntity
        /// <summary>
        /// Abspeicherung der Gerätekonstellation
        /// </summary>
        public static Dictionary<MaschinenTyp, eEntity> dictMaschinentypEntity =
                                                new Dictionary<MaschinenTyp, eEntity>()
                                                    {
                                                        {MaschinenTyp.BaggerSimulator, eEntity.BaggerSimulator}
                                                        ,{MaschinenTyp.SchiffsbaggerSimulator, eEntity.BaggerSimulator}
                                                        ,{MaschinenTyp.HybridBagger, eEntity.Hybrid}
                                                        ,{MaschinenTyp.Kettenbagger, eEntity.Bagger}
                                                        ,{MaschinenTyp.Schiffsbagger, eEntity.Bagger}
                                                        ,{MaschinenTyp.Radbagger, eEntity.Bagger}
                                                        ,{MaschinenTyp.RadbaggerSimulator, eEntity.RadbaggerSimulator}
                                                        ,{MaschinenTyp.Mäher, eEntity.Bagger}
                                                        ,{MaschinenTyp.Rover, eEntity.Rover}
                                                        ,{MaschinenTyp.None, eEntity.None}
                                                        ,{MaschinenTyp.RoverSimulator, eEntity.RoverSimulator}
                                                        ,{MaschinenTyp.RaupeSimulator, eEntity.RaupeSimulator}
                                                        ,{MaschinenTyp.LaderSimulator, eEntity.BaggerSimulator}
                                                        ,{MaschinenTyp.MäherSimulator, eEntity.BaggerSimulator}
                                                        ,{MaschinenTyp.RaupeAutomatisiert, eEntity.RaupeAutomatisiert}
                                                        ,{MaschinenTyp.Raupe, eEntity.Raupe}
                                                        ,{MaschinenTyp.Lader, eEntity.Bagger}
                                                    };
        #endregion Dictionary<MaschinenTyp, eEntity>

        #region public static Dictionary<eEntity, eGeneralizedEntity> GeneralizedEntity
        /// <summary>
        /// Abspeicherung der Gerätekonstellation
        /// </summary>
        public static Dictionary<eEntity, eGeneralizedEntity> GeneralizedEntity =
                                                new Dictionary<eEntity, eGeneralizedEntity>()
                                                    {
                                                        { eEntity.Baustelle, eGeneralizedEntity.Baustelle }   
                                                        ,{ eEntity.Gewerk, eGeneralizedEntity.Gewerk }
                                                        ,{ eEntity.Bagger, eGeneralizedEntity.Bagger }
                                                        ,{ eEntity.Radbagger, eGeneralizedEntity.Bagger }
                                                        ,{ eEntity.Kettenbagger, eGeneralizedEntity.Bagger }
                                                        ,{ eEntity.Laderaupe, eGeneralizedEntity.Bagger }
                                                        ,{ eEntity.Rover, eGeneralizedEntity.Rover }
                                                        ,{ eEntity.Stab, eGeneralizedEntity.Stab }
                                                        ,{ eEntity.Ebene, eGeneralizedEntity.Ebene }
                                                        ,{ eEntity.Anbaugeraet, eGeneralizedEntity.Anbaugeraet }
                                                        ,{ eEntity.Schild, eGeneralizedEntity.Schild }
                                                        ,{ eEntity.Ladeschaufel, eGeneralizedEntity.Ladeschaufel }
                                                        ,{ eEntity.None, eGeneralizedEntity.None }
                                                        ,{ eEntity.BaggerSimulator, eGeneralizedEntity.Bagger }
                                                        ,{ eEntity.Maeher, eGeneralizedEntity.Bagger }
                                                        ,{ eEntity.MaeherSimulator, eGeneralizedEntity.Bagger }
                                                        ,{ eEntity.RadbaggerSimulator, eGeneralizedEntity.Bagger }
                                                        ,{ eEntity.LaderaupeSimulator, eGeneralizedEntity.Bagger }
                                                        ,{ eEntity.RoverSimulator, eGeneralizedEntity.Rover }
                                                        ,{ eEntity.Hybrid, eGeneralizedEntity.Bagger }
                                                        ,{ eEntity.RaupeSimulator, eGeneralizedEntity.Raupe }
                                                        ,{ eEntity.RaupeAutomatisiert, eGeneralizedEntity.Raupe }
                                                        ,{ eEntity.SchiffsBagger, eGeneralizedEntity.Bagger }
                                                        ,{ eEntity.SchiffsBaggerSimulator, eGeneralizedEntity.Bagger }
                                                        ,{ eEntity.Raupe, eGeneralizedEntity.Raupe }
                                                        ,{ eEntity.Kran, eGeneralizedEntity.Bagger }
                                                        ,{ eEntity.Dumper, eGeneralizedEntity.Bagger }
                                                        ,{ eEntity.MoBa, eGeneralizedEntity.Bagger }
                                                        ,{ eEntity.fakeRTS, eGeneralizedEntity.Bagger }
                                                        ,{ eEntity.HLS980_GO, eGeneralizedEntity.Bagger }
                                                        ,{ eEntity.HLS980_GO_Screw, eGeneralizedEntity.Bagger }
                                                        ,{ eEntity.MACHINECORRECTION, eGeneralizedEntity.Bagger }
                                                        ,{ eEntity.SensorCalibration, eGeneralizedEntity.Bagger }
                                                        ,{ eEntity.NivelierKessel, eGeneralizedEntity.Bagger }
                                                        ,{ eEntity.CAT325Sep, eGeneralizedEntity.Bagger }
                                                        ,{ eEntity.Komatsu228Sep, eGeneralizedEntity.Bagger }
                                                        ,{ eEntity.Leibherr920, eGeneralizedEntity.Bagger }
                                                        ,{ eEntity.Leibherr920BL, eGeneralizedEntity.Bagger }
                                                        ,{ eEntity.Leibherr920Sep, eGeneralizedEntity.Bagger }
                                                        ,{ eEntity.Leibherr922Sep, eGeneralizedEntity.Bagger }
                                                        ,{ eEntity.Leibherr924Sep, eGeneralizedEntity.Bagger }
                                                        ,{ eEntity.Leibherr930, eGeneralizedEntity.Bagger }
                                                        ,{ eEntity.Leibherr970Sep, eGeneralizedEntity.Bagger }
                                                        ,{ eEntity.Liebherr912Sep, eGeneralizedEntity.Bagger }
                                                        ,{ eEntity.EraumenH33lAvant, eGeneralizedEntity.Bagger }
                                                        ,{ eEntity.EraumenT40, eGeneralizedEntity.Bagger }
                                                        ,{ eEntity.SennebogenH121SEP, eGeneralizedEntity.Bagger }
                                                        ,{ eEntity.SennebogenH122SEP, eGeneralizedEntity.Bagger }
                                                        ,{ eEntity.Waymaster2H33Ava, eGeneralizedEntity.Bagger }
                                                        ,{ eEntity.Hls, eGeneralizedEntity.Rover }
                                                        ,{ eEntity.LotfussAntenna, eGeneralizedEntity.Rover }
                                                        ,{ eEntity.ReferencePoint, eGeneralizedEntity.Rover }
                                                        ,{ eEntity.FormReferencePoint, eGeneralizedEntity.Rover }
                                                        ,{ eEntity.FormLötfuss, eGeneralizedEntity.Rover }
                                                        ,{ eEntity.SetHelmholtzPoint, eGeneralizedEntity.Rover }
                                                        ,{ eEntity.FormSetHelmholtzPoint, eGeneralizedEntity.Rover }
                                                        ,{ eEntity.EarthStation, eGeneralizedEntity.Rover }
                                                        ,{ eEntity.RefStationGNSS, eGeneralizedEntity.Rover }
                                                        ,{ eEntity.BaseGNSS, eGeneralizedEntity.Rover }
                                                        ,{ eEntity.ManualMeasurement, eGeneralizedEntity.Rover }
                                                    };
        #endregion Dictionary<eEntity, eGeneralizedEntity>

        #region Enumerationen
        /// <summary>
        /// Konkrete Entitäten der Konfiguration
        /// </summary>
        public enum eEntity
        {
            /// <summary>
            /// Members take implicit values 0, 1, 2 and so on in declaration order. Inserting one
            /// shifts the numbers of all later members wherever those numbers are stored or
            /// compared.
            /// </summary>
            Baustelle,
            Gewerk,
            Ebene,
            /// <summary>
            /// Bagger is both a folder kind in SetEntityObject and the eEntity that most machine
            /// types in dictMaschinentypEntity map to.
            /// </summary>
            Bagger,
            Raupe,
            Laderaupe,
            Rover,
            Stab,
            Anbaugeraet,
            Radbagger,
            RadbaggerSimulator,
            Kettenbagger,
            Schild,
            /// <summary>
            /// None is the target of MaschinenTyp.None and the result GetMachineTypeOfEntityName
            /// returns when a name is not found.
            /// </summary>
            None,
            Maeher,
            MaeherSimulator,
            BaggerSimulator,
            RoverSimulator,
            RaupeSimulator,
            RaupeAutomatisiert,
            LaderaupeSimulator,
            Hybrid,
            SchiffsBagger,
            SchiffsBaggerSimulator,
            /// <summary>
            /// Ladeschaufel is chosen in InitUserConfigMachine when the attachment's Typ is
            /// eAnbauTyp.Ladeschaufel.
            /// </summary>
            Ladeschaufel,
            // entities of 019's machine and measuring choices that this store has no folder of its own for
            Kran,
            /// <summary>
            /// From here through Waymaster2H33Ava, GeneralizedEntity maps every member to Bagger.
            /// </summary>
            Dumper,
            MoBa,
            fakeRTS,
            HLS980_GO,
            HLS980_GO_Screw,
            MACHINECORRECTION,
            SensorCalibration,
            NivelierKessel,
            CAT325Sep,
            Komatsu228Sep,
            Leibherr920,
            Leibherr920BL,
            Leibherr920Sep,
            Leibherr922Sep,
            Leibherr924Sep,
            Leibherr930,
            Leibherr970Sep,
            Liebherr912Sep,
            EraumenH33lAvant,
            EraumenT40,
            SennebogenH121SEP,
            SennebogenH122SEP,
            Waymaster2H33Ava,
            /// <summary>
            /// From here to the end, GeneralizedEntity maps every member to Rover.
            /// </summary>
            Hls,
            LotfussAntenna,
            ReferencePoint,
            FormReferencePoint,
            FormLötfuss,
            SetHelmholtzPoint,
            FormSetHelmholtzPoint,
            EarthStation,
            RefStationGNSS,
            BaseGNSS,
            ManualMeasurement
        }

        /// <summary>
        /// Verallgemeinerte Entitäten der Konfiguration
        /// </summary>
        public enum eGeneralizedEntity
        {
            /// <summary>
            /// These values key the switches in GetEntityObject, GetFullPathOfCurrentSubEntity,
            /// UpdateConfig and WriteChangeLog.
            /// </summary>
            Baustelle,
            Gewerk,
            /// <summary>
            /// eEntity.Ebene maps here, but no method in this class has an object slot or file path
            /// for it.
            /// </summary>
            Ebene,
            Bagger,
            Rover,
            Stab,
            Anbaugeraet,
            Raupe,
            Schild,
            /// <summary>
            /// No entry in GeneralizedEntity maps to this value; eEntity.Laderaupe maps to Bagger
            /// instead.
            /// </summary>
            Laderaupe,
            Ladeschaufel,
            None,
            /// <summary>
            /// No entry in GeneralizedEntity maps to these values, and no switch in this class
            /// handles them.
            /// </summary>
            Telair, Rotator, SIMULATORMASCHINE, ExternalMachine,
            OBMENO_Navi_Sensors_SEP, OBMENO_Navi_Sensors_AVD, OBMENO_Navi_Sensors_ERA, OBMENO_Navi_Sensors_ERA16, OBMENO_Navi_Sensors_SBSEP, OBMENO_Navi_Sensors_SBSEP3
        }

        /// <summary>
        /// Arbeitsweise: dauerhaft oder temporär
        /// </summary>
        public enum eModus
        {
            /// <summary>
            /// Permanent mode reads and writes m_clUserConfig and m_clMachineUserConfig.
            /// </summary>
            permanently,
            /// <summary>
            /// Every mode other than permanently uses the m_clTmp* fields in the global classes.
            /// </summary>
            temporarily
        }

        /// <summary>
        /// Systemebene der Konfigurationsdaten
        /// </summary>
        public enum eStatus
        {
            /// <summary>
            /// Current, Deleted and Modified become the folder names current, deleted and modified.
            /// </summary>
            Current,
            Deleted,
            Modified,
            /// <summary>
            /// Temp and None produce no folder segment, so their paths fall directly below the
            /// root.
            /// </summary>
            Temp,
            None
        }

        /// <summary>
        /// Art der protokollierten Aktion
        /// </summary>
        public enum eTransferMode
        {
            /// <summary>
            /// Each value selects a sentence form in WriteChangeLog. none produces no text.
            /// </summary>
            deleted,
            exported,
            imported,
            created,
            none
        }
        #endregion Enumerationen
    }
}
