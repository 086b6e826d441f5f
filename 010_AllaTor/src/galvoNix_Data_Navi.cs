/*
 * Locates site, trade and machine configuration in a folder tree and keeps the loaded objects in
 * the shared slots of CL_GalvoNix_Global and CL_GalvoNix_Machine_Global. SetEntityObject and
 * GetNamesOfEntityObjects build their paths below the parent of the user config's DefaultPath,
 * then a status folder (current, deleted or modified), then the Baustelle or Maschine subtree.
 * InitUserConfig and InitUserConfigMachine deserialize the stored configs and call
 * SetEntityObject, which loads an entity into the permanent or the temporary slot chosen by
 * eModus; GetEntityObject reads those slots back. UpdateConfig, UpdateConfigForFile and
 * DeleteConfigForFile move files between current, modified and deleted and append ChangeLog.txt
 * entries, and WriteChangeLog records transfers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using obmeno.Util;

namespace AllaTor
{
    /// <summary>
    /// class for accessing or modification of data objects and their properties,
    /// e.g. Baustelle, Gewerk, Machine with Connections, Dimensions, etc.
    /// </summary>
    public static class GalvoNix_Data_Navi
    {
        /// <summary>
        /// Specific kinds of object the navigator can load or list. SetEntityObject and
        /// GetNamesOfEntityObjects switch on it, and values without a working case there, for
        /// example Laderaupe or Kettenbagger, end in false or in an empty list. GeneralizedEntity
        /// has an entry for every member, so indexing it with any eEntity value succeeds.
        /// </summary>
        public enum eEntity
        {
            Baustelle,
            Gewerk,
            Ebene,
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
            Ladeschaufel
        }
        
        /// <summary>
        /// Coarser grouping used by GetEntityObject, GetFullPathOfCurrentSubEntity, UpdateConfig
        /// and WriteChangeLog. Several eEntity values share one member here: Radbagger, Hybrid and
        /// SchiffsBagger all become Bagger, and RaupeAutomatisiert becomes Raupe. Ebene has no slot
        /// in GetEntityObject, so asking for it there yields null.
        /// </summary>
        public enum eGeneralizedEntity
        {
            Baustelle,
            Gewerk,
            Ebene,
            Bagger,
            Rover,
            Stab,
            Anbaugeraet,
            Raupe,
            Laderaupe,
            Schild,
            Ladeschaufel,
            None
        }

        /// <summary>
        /// define the directory containing the items
        /// </summary>
        public enum eStatus
        {
            /// <summary>
            /// Current, Deleted and Modified become the folder names current, deleted and modified
            /// in SetEntityObject and in GetNamesOfEntityObjects.
            /// </summary>
            Current,
            Deleted,
            Modified,
            /// <summary>
            /// Temp and None get no folder name. Path.Combine drops the empty segment, so such
            /// lookups land directly below the data root, e.g. root\Baustelle\A instead of
            /// root\current\Baustelle\A.
            /// </summary>
            Temp,
            None
        }

        /// <summary>
        /// define the mode (permanently or temporarily) of change betwenn different loaded objects
        /// </summary>
        public enum eModus
        {
            /// <summary>
            /// change permanently of loaded object, e.g. actual Baustelle
            /// </summary>
            permanently,
            /// <summary>
            /// change temporarily of loaded object so far, e.g. from Import/Export window
            /// </summary>
            temporarily
        }

        /// <summary>
        /// Kind of transfer recorded by WriteChangeLog. created puts a German article in front of
        /// the entity name, while deleted, exported and imported produce fixed phrases with the
        /// names.
        /// </summary>
        public enum eTransferMode
        {
            deleted,
            exported,
            imported,
            created,
            /// <summary>
            /// none matches no case in WriteChangeLog, so the log line written for it holds only
            /// the timestamp and the separator.
            /// </summary>
            none
        };

        /// <summary>
        /// dictionary for machine types
        /// </summary>
        public static Dictionary<MaschinenTyp, eEntity> dictMaschinentypEntity = new Dictionary<MaschinenTyp, eEntity>
        {
            {MaschinenTyp.BaggerSimulator,eEntity.BaggerSimulator},
            {MaschinenTyp.SchiffsbaggerSimulator,eEntity.BaggerSimulator},
            {MaschinenTyp.HybridBagger,eEntity.Hybrid},
            {MaschinenTyp.Kettenbagger,eEntity.Bagger},
            {MaschinenTyp.Schiffsbagger,eEntity.Bagger},
            {MaschinenTyp.Radbagger,eEntity.Bagger},
            {MaschinenTyp.RadbaggerSimulator,eEntity.RadbaggerSimulator},
            {MaschinenTyp.Mäher,eEntity.Bagger},
            {MaschinenTyp.Rover,eEntity.Rover},
            {MaschinenTyp.None,eEntity.None},
            {MaschinenTyp.RoverSimulator,eEntity.RoverSimulator},
            {MaschinenTyp.RaupeSimulator,eEntity.RaupeSimulator},
            {MaschinenTyp.LaderSimulator,eEntity.BaggerSimulator},
            {MaschinenTyp.MäherSimulator,eEntity.BaggerSimulator},
            {MaschinenTyp.Raupe,eEntity.Raupe},
            {MaschinenTyp.RaupeAutomatisiert,eEntity.RaupeAutomatisiert},
            {MaschinenTyp.Lader,eEntity.Bagger}
        };

        /// <summary>
        /// dictionary for machine types
        /// </summary>
        public static Dictionary<MaschinenTyp, eEntity> fromMaschinentypToEntity = new Dictionary<MaschinenTyp, eEntity>
        {
            {MaschinenTyp.BaggerSimulator,eEntity.BaggerSimulator},
            {MaschinenTyp.SchiffsbaggerSimulator,eEntity.BaggerSimulator},
            {MaschinenTyp.HybridBagger,eEntity.Hybrid},
            {MaschinenTyp.Kettenbagger,eEntity.Bagger},
            {MaschinenTyp.Schiffsbagger,eEntity.Bagger},
            {MaschinenTyp.Radbagger,eEntity.Bagger},
            {MaschinenTyp.RadbaggerSimulator,eEntity.RadbaggerSimulator},
            {MaschinenTyp.Mäher,eEntity.Bagger},
            {MaschinenTyp.Rover,eEntity.Rover},
            {MaschinenTyp.None,eEntity.None},
            {MaschinenTyp.RoverSimulator,eEntity.RoverSimulator},
            {MaschinenTyp.RaupeSimulator,eEntity.RaupeSimulator},
            {MaschinenTyp.LaderSimulator,eEntity.LaderaupeSimulator},
            {MaschinenTyp.MäherSimulator,eEntity.BaggerSimulator},
            {MaschinenTyp.RaupeAutomatisiert,eEntity.RaupeAutomatisiert},
            {MaschinenTyp.Raupe,eEntity.Raupe},
            {MaschinenTyp.Lader,eEntity.Laderaupe}
        };
        // transform specific eEntity to a common eGeneralizedEntity for cleaner code
        public static Dictionary<eEntity, eGeneralizedEntity> GeneralizedEntity = new Dictionary<eEntity, eGeneralizedEntity>
        {
            {eEntity.Baustelle,eGeneralizedEntity.Baustelle},
            {eEntity.Gewerk,eGeneralizedEntity.Gewerk},
            {eEntity.Bagger,eGeneralizedEntity.Bagger},
            {eEntity.Radbagger,eGeneralizedEntity.Bagger},
            {eEntity.Kettenbagger,eGeneralizedEntity.Bagger},
            {eEntity.Laderaupe, eGeneralizedEntity.Laderaupe},
            {eEntity.Rover,eGeneralizedEntity.Rover},
            {eEntity.Stab,eGeneralizedEntity.Stab},
            {eEntity.Ebene,eGeneralizedEntity.Ebene},
            {eEntity.Anbaugeraet,eGeneralizedEntity.Anbaugeraet},
            {eEntity.Schild, eGeneralizedEntity.Schild},
            {eEntity.Ladeschaufel, eGeneralizedEntity.Ladeschaufel},
            {eEntity.None,eGeneralizedEntity.None},
            {eEntity.BaggerSimulator, eGeneralizedEntity.Bagger}, 
            {eEntity.Maeher, eGeneralizedEntity.Bagger},
            {eEntity.MaeherSimulator, eGeneralizedEntity.Bagger},
            {eEntity.RadbaggerSimulator, eGeneralizedEntity.Bagger},
            {eEntity.LaderaupeSimulator, eGeneralizedEntity.Laderaupe},
            {eEntity.RoverSimulator, eGeneralizedEntity.Rover},
            {eEntity.Hybrid, eGeneralizedEntity.Bagger},
            {eEntity.RaupeSimulator, eGeneralizedEntity.Raupe},
            {eEntity.SchiffsBagger, eGeneralizedEntity.Bagger},
            {eEntity.SchiffsBaggerSimulator, eGeneralizedEntity.Bagger},
            {eEntity.Raupe, eGeneralizedEntity.Raupe},
            {eEntity.RaupeAutomatisiert, eGeneralizedEntity.Raupe}
        };

        #region functions

        /// <summary>
        /// read and deserialize user config, then set last persisting Baustelle and Gewerk
        /// </summary>
        /// <param name="path">path of the 'xml'-file containing the user config</param>
        /// <param name="errorMessage">parameter for error handling</param>
        /// <returns>true on SUCCESS</returns>
        public static bool InitUserConfig(string path, ref string errorMessage)
        {
            // Deserializes the user config into the shared m_clUserConfig slot, then re-activates
            // the Baustelle and Gewerk it names. It has to run before InitUserConfigMachine and
            // before any other SetEntityObject call, because those read m_clUserConfig, its
            // DefaultPath and its Rover.
            bool success = false;
            // The next statements dereference the result and its Baustelle and Gewerk without
            // checks, so these must be non-null even when errorMessage reports a problem.
            CL_GalvoNix_Global.m_clUserConfig = CL_UserConfig.DeserializeXML(path, ref errorMessage);
            // Success here means that errorMessage came back null or empty; the ternary only turns
            // that test into a bool.
            success = (string.IsNullOrEmpty(errorMessage)) ? true : false;

            // initial setting to last persisting Baustelle
            bool rc = SetEntityObject(eEntity.Baustelle, eStatus.Current, CL_GalvoNix_Global.m_clUserConfig.Baustelle.Name,
                                                                          string.Empty,
                                                                          string.Empty,
                                                                          string.Empty, eModus.permanently);

            // initial setting to last persisting Gewerk
            bool rc2 = SetEntityObject(eEntity.Gewerk, eStatus.Current, CL_GalvoNix_Global.m_clUserConfig.Baustelle.Name,
                                                                        CL_GalvoNix_Global.m_clUserConfig.Gewerk.Name,
                                                                        string.Empty,
                                                                        string.Empty, eModus.permanently);

            // The results of both SetEntityObject calls are not part of the return value. If the
            // stored Baustelle or Gewerk folder no longer exists, true can still be returned and
            // the slots keep the objects taken from the XML.
            return success;
        }

        /// <summary>
        /// read and deserialize machine user config, then set last persisting machine and attachment
        /// </summary>
        /// <param name="path">path of the 'xml'-file containing the machine user config</param>
        /// <param name="errorMessage">parameter for error handling</param>
        /// <returns>true on SUCCESS</returns>
        public static bool InitUserConfigMachine(string path, ref string errorMessage)
        {
            // Deserializes the machine config into m_clMachineUserConfig and re-activates the
            // stored machine and its attachment. InitUserConfig must have run first, since the
            // Rover branches read m_clUserConfig.Rover and SetEntityObject builds every path from
            // m_clUserConfig.DefaultPath.
            bool success = false;
            // ActualEntity and Machine.Attributes of the result are read below without null
            // checks, so both must be set after deserialization.
            CL_GalvoNix_Machine_Global.m_clMachineUserConfig = CL_MachineUserConfig.DeserializeXML(path, ref errorMessage);
            success = (string.IsNullOrEmpty(errorMessage)) ? true : false;

            // Rover setups are decided by the saved ActualEntity and return early, so the
            // machine-type lookup below is not reached for them. The Rover name comes from the
            // general user config, not from the machine config.
            if(CL_GalvoNix_Machine_Global.m_clMachineUserConfig.ActualEntity == eEntity.Rover
                || CL_GalvoNix_Machine_Global.m_clMachineUserConfig.ActualEntity == eEntity.RoverSimulator)
            {
                // initial setting to last persisting Rover
                SetEntityObject(eEntity.Rover, eStatus.Current, string.Empty,
                                               string.Empty,
                                               CL_GalvoNix_Global.m_clUserConfig.Rover.Name,
                                               string.Empty, eModus.permanently);
                // Returns the deserialization result whether or not the Rover folder was found.
                return success;
            }

            // Two lookups find the group of the saved machine type: dictMaschinentypEntity gives
            // an eEntity and GeneralizedEntity collapses it. E.g. Kettenbagger gives Bagger then
            // Bagger, RaupeAutomatisiert gives RaupeAutomatisiert then Raupe, Lader gives Bagger
            // then Bagger; fromMaschinentypToEntity differs only by giving Laderaupe for Lader and
            // LaderaupeSimulator for LaderSimulator. The type must be a key of
            // dictMaschinentypEntity or the indexer throws. Every value of that dictionary ends in
            // Bagger, Rover, Raupe or None, so only MaschinenTyp.None runs no case.
            switch (GeneralizedEntity[dictMaschinentypEntity[CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine.Attributes.Typ]])
            {
                // The Bagger group takes in, through the dictionaries, types such as Mäher,
                // HybridBagger, Lader and the simulators. The machine is activated only when
                // deserialization succeeded and a machine name is stored.
                case eGeneralizedEntity.Bagger:
                    // initial setting to last persisting Bagger
                    if (success && !string.IsNullOrEmpty(CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine.Attributes.Name))
                    {
                        // eEntity.Bagger is passed for every type of this group, so the machine is
                        // always read from the Maschine\Bagger folder; the Radbagger and
                        // Kettenbagger cases of SetEntityObject load nothing.
                        bool rc1 = SetEntityObject(eEntity.Bagger, eStatus.Current, string.Empty,
                                                                                    string.Empty,
                                                                                    CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine.Attributes.Name,
                                                                                    string.Empty, eModus.permanently);

                        // initial setting to last persisting/active Loeffel
                        if (CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Loeffel != null
                            && CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Loeffel.Attributes != null
                            && !string.IsNullOrEmpty(CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Loeffel.Name))
                        {
                            // The presence check uses Loeffel.Name, while the folder name passed
                            // on to SetEntityObject is Loeffel.Attributes.Name.
                            bool rc2 = false;
                            // The stored attachment type picks the folder: Ladeschaufel loads from
                            // the machine's Ladeschaufel subfolder, every other type from its
                            // Löffel subfolder. SetEntityObject reads Machine.Attributes.Typ for
                            // the new attachment, so the Bagger load just before must have left
                            // attributes on the machine.
                            if (CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Loeffel.Attributes.Typ == eAnbauTyp.Ladeschaufel) 
                                rc2 = SetEntityObject(eEntity.Ladeschaufel, eStatus.Current, string.Empty,
                                                                                    string.Empty,
                                                                                    CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine.Attributes.Name,
                                                                                    CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Loeffel.Attributes.Name, eModus.permanently);
                            else
                            rc2 = SetEntityObject(eEntity.Anbaugeraet, eStatus.Current, string.Empty,
                                                                                    string.Empty,
                                                                                    CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine.Attributes.Name,
                                                                                    CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Loeffel.Attributes.Name, eModus.permanently);
                        }
                    }
                    break;
                // Reached when ActualEntity is not Rover but the machine type falls into the Rover
                // group, e.g. MaschinenTyp.RoverSimulator; like the early branch it uses the Rover
                // name from m_clUserConfig.
                case eGeneralizedEntity.Rover:
                    // initial setting to last persisting Rover
                    SetEntityObject(eEntity.Rover, eStatus.Current, string.Empty,
                                                                    string.Empty,
                                                                    CL_GalvoNix_Global.m_clUserConfig.Rover.Name,
                                                                    string.Empty, eModus.permanently);
                    break;
                // Raupe group, reached by Raupe, RaupeSimulator and RaupeAutomatisiert. Unlike the
                // Bagger case, no success or empty-name test guards this call; with an empty name
                // Path.Combine drops the last segment, so the Raupe parent folder itself is what
                // gets checked.
                case eGeneralizedEntity.Raupe:
                    // initial setting to last persisting Raupe
                    bool rc = SetEntityObject(eEntity.Raupe, eStatus.Current, string.Empty,
                                                                        string.Empty,
                                                                        CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine.Attributes.Name,
                                                                        string.Empty, eModus.permanently);
                    // initial setting to last persisting/active Schild
                    if (CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Loeffel != null
                        && CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Loeffel.Attributes != null
                        && !string.IsNullOrEmpty(CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Loeffel.Name))
                    {
                        // The blade name is stored in the same Loeffel field of the machine
                        // config, but it is loaded from the Raupe's Schild subfolder into the
                        // separate Schild slot.
                        bool rc1 = SetEntityObject(eEntity.Schild, eStatus.Current, string.Empty,
                                                                                    string.Empty,
                                                                                    CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine.Attributes.Name,
                                                                                    CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Loeffel.Attributes.Name, eModus.permanently);
                    }
                    break;
            }

            // Like InitUserConfig, reports only whether deserialization left errorMessage empty,
            // not whether the machine or attachment folders were found.
            return success;
        }

        /// <summary>
        /// sets one object of eEntity type in GalvoNix_Global or alternatively in GalvoNix_Machine_Global,
        /// depending on eModus parameter 
        /// </summary>
        /// <param name="what">object to be set</param>
        /// <param name="DirStatus">directory where item can be found: current, deleted, modified</param>
        /// <param name="baustelle">name of Baustelle</param>
        /// <param name="gewerk">name of Gewerk</param>
        /// <param name="maschine">name of Maschine (includes Bagger and Rover)</param>
        /// <param name="anbaugeraet">name of Anbaugeraet</param>
        /// <param name="how">defines storage: permanently or temporarily</param>
        /// <returns>true on SUCCESS</returns>
        public static bool SetEntityObject(eEntity what, eStatus DirStatus, 
                                                        string baustelle,
                                                        string gewerk,
                                                        string maschine,
                                                        string anbaugeraet,
                                                        eModus how)
        {
            // evaluate directory
            string DirStatusName = string.Empty; 
            // This status-to-folder chain matches the one in GetNamesOfEntityObjects; both must
            // stay in step so that a name listed there can be activated here with the same status.
            if (DirStatus == eStatus.Current)
            {
                DirStatusName = "current";
            }
            else if (DirStatus == eStatus.Deleted)
            {
                DirStatusName = "deleted";
            }
            else if (DirStatus == eStatus.Modified)
            {
                DirStatusName = "modified";
            }

            // success is only handed to the deserializer as a ref flag. The method's result comes
            // from the return statements: true is returned once the target folder exists, even if
            // every file in it failed to load.
            bool success = true;

            // in case of an exception return false implicitly
            try
            {
                // Every case needs m_clUserConfig with a DefaultPath, whose parent folder is the
                // data root. Any exception inside, such as a null config or an invalid path, is
                // caught below and ends in false. A case returns true as soon as its folder exists
                // and the slot is filled; a missing folder breaks out of the switch and reaches
                // the final false.
                switch (what)
                {
                    case eEntity.Baustelle:
                        // E.g. with DefaultPath root\cfg, status Current and baustelle A, this
                        // gives root\current\Baustelle\A.
                        string pathBaustelle = Path.Combine(Directory.GetParent(CL_GalvoNix_Global.m_clUserConfig.DefaultPath).FullName,
                                                       DirStatusName,
                                                       "Baustelle",
                                                       baustelle);

                        // Only an existing folder counts; the new Baustelle object is then filled
                        // from that folder via GetFilenamesFromDirectory.
                        if (Directory.Exists(pathBaustelle))
                        {
                            // permanently replaces the active Baustelle inside the user config;
                            // temporarily fills m_clTmpBaustelle and leaves the active one
                            // untouched.
                            if (how == eModus.permanently)
                            {
                                CL_GalvoNix_Global.m_clUserConfig.Baustelle = new CL_Baustelle(baustelle);
                                CL_GalvoNix_Global.m_clUserConfig.Baustelle.GetFilenamesFromDirectory(pathBaustelle);
                            }
                            else
                            {
                                CL_GalvoNix_Global.m_clTmpBaustelle = new CL_Baustelle(baustelle);
                                CL_GalvoNix_Global.m_clTmpBaustelle.GetFilenamesFromDirectory(pathBaustelle);
                            }
                            return true;
                        }
                        // Reached when the folder is missing; the slot keeps whatever object it
                        // held before.
                        break;
                    // A Gewerk lives inside its Baustelle folder, so the Baustelle name must be
                    // given as well: baustelle A and gewerk G give
                    // root\current\Baustelle\A\Gewerk\G.
                    case eEntity.Gewerk:
                        string pathBaustelle2 = Path.Combine(Directory.GetParent(CL_GalvoNix_Global.m_clUserConfig.DefaultPath).FullName,
                                                            DirStatusName,
                                                            "Baustelle",
                                                            baustelle);
                        string fullPathGewerk = Path.Combine(pathBaustelle2, "Gewerk", gewerk);
                        if (Directory.Exists(fullPathGewerk))
                        {
                            if (how == eModus.permanently)
                            {
                                CL_GalvoNix_Global.m_clUserConfig.Gewerk = new CL_Gewerk();
                                // The fresh Gewerk is given its Baustelle folder and name before
                                // its files are read from the Gewerk folder; the same order is
                                // used for the temporary slot.
                                CL_GalvoNix_Global.m_clUserConfig.Gewerk.Set(pathBaustelle2, gewerk);
                                CL_GalvoNix_Global.m_clUserConfig.Gewerk.GetFilenamesFromDirectory(fullPathGewerk);
                            }
                            else
                            {
                                CL_GalvoNix_Global.m_clTmpGewerk = new CL_Gewerk();
                                CL_GalvoNix_Global.m_clTmpGewerk.Set(pathBaustelle2, gewerk);
                                CL_GalvoNix_Global.m_clTmpGewerk.GetFilenamesFromDirectory(fullPathGewerk);
                            }
                            return true;
                        }
                        break;
                    // Rovers sit under Maschine\Rover\<name> and keep their whole configuration in
                    // a single Rover.xml.
                    case eEntity.Rover:
                        string fp_rover = Path.Combine(Directory.GetParent(CL_GalvoNix_Global.m_clUserConfig.DefaultPath).FullName,
                                                       DirStatusName,
                                                       "Maschine",
                                                       "Rover",
                                                       maschine);

                        if (Directory.Exists(fp_rover))
                        {
                            if (how == eModus.permanently)
                            {
                                try
                                {
                                    // If reading Rover.xml throws, the catch falls back to a new
                                    // CL_Rover named after the folder, so the slot does not keep
                                    // the previously active Rover in that case.
                                    CL_GalvoNix_Global.m_clUserConfig.Rover = Cl_XmlSerDeser<CL_Rover>.DeserializeXMLFile(Path.Combine(fp_rover, "Rover.xml"),ref success);
                                }
                                catch
                                {
                                    CL_GalvoNix_Global.m_clUserConfig.Rover = new CL_Rover(maschine);
                                }
                            }
                            else
                            {
                                try
                                {
                                    CL_GalvoNix_Global.m_clTmpRover = Cl_XmlSerDeser<CL_Rover>.DeserializeXMLFile(Path.Combine(fp_rover, "Rover.xml"), ref success);
                                }
                                catch
                                {
                                    CL_GalvoNix_Global.m_clTmpRover = new CL_Rover(maschine);
                                }
                            }
                            return true;
                        }
                        break;
                    // Stab files are shared by all Rovers: the folder is Maschine\Rover\Stab,
                    // independent of the maschine argument, and the anbaugeraet argument names the
                    // file inside it.
                    case eEntity.Stab:
                        string xmlStab = anbaugeraet;
                        // An empty name selects Default, so anbaugeraet "" loads Stab\Default.xml.
                        if (anbaugeraet == string.Empty)
                        {
                            xmlStab = "Default";
                        }
                        string fp_stab = Path.Combine(Directory.GetParent(CL_GalvoNix_Global.m_clUserConfig.DefaultPath).FullName,
                                                       DirStatusName,
                                                       "Maschine",
                                                       "Rover",
                                                       "Stab");

                        // Existence is tested on the Stab folder, not on the file; a missing or
                        // unreadable file lands in the catch, which creates a new CL_Stab with the
                        // requested name.
                        if (Directory.Exists(fp_stab))
                        {
                            if (how == eModus.permanently)
                            {
                                try
                                {
                                    CL_GalvoNix_Global.m_clUserConfig.Stab = Cl_XmlSerDeser<CL_Stab>.DeserializeXMLFile(Path.Combine(fp_stab, xmlStab + ".xml"), ref success);
                                }
                                catch
                                {
                                    CL_GalvoNix_Global.m_clUserConfig.Stab = new CL_Stab(xmlStab);
                                }
                            }
                            else
                            {
                                try
                                {
                                    CL_GalvoNix_Global.m_clTmpStab = Cl_XmlSerDeser<CL_Stab>.DeserializeXMLFile(Path.Combine(fp_stab, xmlStab + ".xml"), ref success);
                                }
                                catch
                                {
                                    CL_GalvoNix_Global.m_clTmpStab = new CL_Stab(xmlStab);
                                }
                            }
                            (how == eModus.permanently ? CL_GalvoNix_Global.m_clUserConfig.Stab : CL_GalvoNix_Global.m_clTmpStab).Name = xmlStab + ".xml";
                            // Just before returning, the filled slot's Name was set to the file
                            // name with extension, e.g. Default.xml for an empty anbaugeraet, both
                            // for a loaded and for a fallback object.
                            return true;
                        }
                        break;
                    // Bagger covers every machine of the Bagger group; its folder
                    // Maschine\Bagger\<name> holds four separate XML parts.
                    case eEntity.Bagger:

                         string fp_bagger = Path.Combine(Directory.GetParent(CL_GalvoNix_Global.m_clUserConfig.DefaultPath).FullName,
                                                       DirStatusName,
                                                       "Maschine",
                                                       "Bagger",
                                                       maschine);

                        if (Directory.Exists(fp_bagger))
                        {
                            if (how == eModus.permanently)
                            {
                                // A fresh CL_Machine replaces the active one first, so parts that
                                // fail to load keep what the constructor set rather than values of
                                // the machine that was active before.
                                CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine = new CL_Machine(maschine);

                                // Each part is read in its own try block, so a missing or broken
                                // attributes, dimensions, sensors or connections file leaves just
                                // that part unloaded while the others still load.
                                try
                                {
                                    CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine.Attributes = Cl_XmlSerDeser<CL_MachineAttributes>.DeserializeXMLFile(Path.Combine(fp_bagger, "attributes.xml"), ref success); 
                                }
                                catch { }
                                try
                                {
                                    CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine.Dimensions = Cl_XmlSerDeser<CL_MachineDimensions>.DeserializeXMLFile(Path.Combine(fp_bagger, "dimensions.xml"), ref success);
                                }
                                catch { }
                                try
                                {
                                    CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine.Sensors = Cl_XmlSerDeser<CL_Sensors>.DeserializeXMLFile(Path.Combine(fp_bagger, "sensors.xml"), ref success);
                                }
                                catch { }
                                try
                                {
                                    CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine.Connections = Cl_XmlSerDeser<CL_Connections>.DeserializeXMLFile(Path.Combine(fp_bagger, "connections.xml"), ref success);
                                }
                                catch { }

                                // ActualEntity is written only in permanent mode;
                                // InitUserConfigMachine later compares it with Rover to choose its
                                // path.
                                CL_GalvoNix_Machine_Global.m_clMachineUserConfig.ActualEntity = what;
                            }
                            else
                            {
                                // Temporary loads go to m_clTmpMachine and leave ActualEntity
                                // unchanged.
                                CL_GalvoNix_Machine_Global.m_clTmpMachine = new CL_Machine(maschine);

                                try
                                {
                                    CL_GalvoNix_Machine_Global.m_clTmpMachine.Attributes = Cl_XmlSerDeser<CL_MachineAttributes>.DeserializeXMLFile(Path.Combine(fp_bagger, "attributes.xml"), ref success); 
                                }
                                catch { }
                                try
                                {
                                    CL_GalvoNix_Machine_Global.m_clTmpMachine.Dimensions = Cl_XmlSerDeser<CL_MachineDimensions>.DeserializeXMLFile(Path.Combine(fp_bagger, "dimensions.xml"), ref success);
                                }
                                catch { }
                                try
                                {
                                    CL_GalvoNix_Machine_Global.m_clTmpMachine.Sensors = Cl_XmlSerDeser<CL_Sensors>.DeserializeXMLFile(Path.Combine(fp_bagger, "sensors.xml"), ref success);
                                }
                                catch { }
                                try
                                {
                                    CL_GalvoNix_Machine_Global.m_clTmpMachine.Connections = Cl_XmlSerDeser<CL_Connections>.DeserializeXMLFile(Path.Combine(fp_bagger, "connections.xml"), ref success);
                                }
                                catch { }
                            }
                            return true;
                        }
                        break;
                    // Same four-part load as Bagger, from Maschine\Raupe\<name>, with the machine
                    // constructed as MaschinenTyp.Raupe. Bagger and Raupe write the same Machine
                    // and m_clTmpMachine slots, so loading one replaces the other.
                    case eEntity.Raupe:
                            string fp_raupe = Path.Combine(Directory.GetParent(CL_GalvoNix_Global.m_clUserConfig.DefaultPath).FullName,
                                                       DirStatusName,
                                                       "Maschine",
                                                       "Raupe",
                                                       maschine);

                        if (Directory.Exists(fp_raupe))
                        {
                            if (how == eModus.permanently)
                            {
                                CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine = new CL_Machine(maschine, MaschinenTyp.Raupe);

                                try
                                {
                                    CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine.Attributes = Cl_XmlSerDeser<CL_MachineAttributes>.DeserializeXMLFile(Path.Combine(fp_raupe, "attributes.xml"), ref success); 
                                }
                                catch { }
                                try
                                {
                                    CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine.Dimensions = Cl_XmlSerDeser<CL_MachineDimensions>.DeserializeXMLFile(Path.Combine(fp_raupe, "dimensions.xml"), ref success);
                                }
                                catch { }
                                try
                                {
                                    CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine.Sensors = Cl_XmlSerDeser<CL_Sensors>.DeserializeXMLFile(Path.Combine(fp_raupe, "sensors.xml"), ref success);
                                }
                                catch { }
                                try
                                {
                                    CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine.Connections = Cl_XmlSerDeser<CL_Connections>.DeserializeXMLFile(Path.Combine(fp_raupe, "connections.xml"), ref success);
                                }
                                catch { }

                                CL_GalvoNix_Machine_Global.m_clMachineUserConfig.ActualEntity = what;
                            }
                            else
                            {
                                CL_GalvoNix_Machine_Global.m_clTmpMachine = new CL_Machine(maschine, MaschinenTyp.Raupe);

                                try
                                {
                                    CL_GalvoNix_Machine_Global.m_clTmpMachine.Attributes = Cl_XmlSerDeser<CL_MachineAttributes>.DeserializeXMLFile(Path.Combine(fp_raupe, "attributes.xml"), ref success); 
                                }
                                catch { }
                                try
                                {
                                    CL_GalvoNix_Machine_Global.m_clTmpMachine.Dimensions = Cl_XmlSerDeser<CL_MachineDimensions>.DeserializeXMLFile(Path.Combine(fp_raupe, "dimensions.xml"), ref success);
                                }
                                catch { }
                                try
                                {
                                    CL_GalvoNix_Machine_Global.m_clTmpMachine.Sensors = Cl_XmlSerDeser<CL_Sensors>.DeserializeXMLFile(Path.Combine(fp_raupe, "sensors.xml"), ref success);
                                }
                                catch { }
                                try
                                {
                                    CL_GalvoNix_Machine_Global.m_clTmpMachine.Connections = Cl_XmlSerDeser<CL_Connections>.DeserializeXMLFile(Path.Combine(fp_raupe, "connections.xml"), ref success);
                                }
                                catch { }
                            }
                            return true;
                        }
                        break;
                    // Löffel attachments belong to a Bagger: the folder is
                    // Maschine\Bagger\<maschine>\Löffel\<anbaugeraet>, so the machine name is
                    // needed as well.
                    case eEntity.Anbaugeraet:
                        string fp_attachment = Path.Combine(Directory.GetParent(CL_GalvoNix_Global.m_clUserConfig.DefaultPath).FullName,
                                                       DirStatusName,
                                                       "Maschine",
                                                       "Bagger",
                                                       maschine);
                        // no loeffel, so create an empty reference to CL_LoeffelAttributes
                        if (string.IsNullOrEmpty(anbaugeraet))
                        {
                            // An empty attachment name means no attachment: the Löffel folder is
                            // created if missing and the permanent slot gets an empty CL_Löffel
                            // whatever the how argument says; the temporary slot is not touched.
                            if (!Directory.Exists(Path.Combine(fp_attachment, "Löffel")))
                            {
                                Directory.CreateDirectory(Path.Combine(fp_attachment, "Löffel"));
                            }

                            CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Loeffel = new CL_Löffel();

                            return true;
                        }
                        else
                        {
                            if (Directory.Exists(Path.Combine(fp_attachment, "Löffel", anbaugeraet)))
                            {
                                if (how == eModus.permanently)
                                {
                                    // The new attachment takes its type from the permanently
                                    // active machine's Attributes.Typ, so an active machine with
                                    // attributes is needed; otherwise the exception is caught and
                                    // false is returned.
                                    CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Loeffel = new CL_Löffel(maschine, anbaugeraet, CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine.Attributes.Typ);

                                    try
                                    {
                                        CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Loeffel.Attributes = Cl_XmlSerDeser<CL_LoeffelAttributes>.DeserializeXMLFile(Path.Combine(fp_attachment, "Löffel", anbaugeraet, "attributes.xml"), ref success);
                                    }
                                    catch { }
                                    try
                                    {
                                        CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Loeffel.Dimensions = Cl_XmlSerDeser<CL_LoeffelDimensions>.DeserializeXMLFile(Path.Combine(fp_attachment, "Löffel", anbaugeraet, "dimensions.xml"), ref success);
                                    }
                                    catch { }
                                    try
                                    {
                                        CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Loeffel.Sensors = Cl_XmlSerDeser<CL_LoeffelSensors>.DeserializeXMLFile(Path.Combine(fp_attachment, "Löffel", anbaugeraet, "sensors.xml"), ref success);
                                    }
                                    catch { }
                                }
                                else
                                {
                                    // In temporary mode the attachment also reads the type from
                                    // the permanent machine, not from m_clTmpMachine.
                                    CL_GalvoNix_Machine_Global.m_clTmpLoeffel = new CL_Löffel(maschine, anbaugeraet, CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine.Attributes.Typ);

                                    try
                                    {
                                        CL_GalvoNix_Machine_Global.m_clTmpLoeffel.Attributes = Cl_XmlSerDeser<CL_LoeffelAttributes>.DeserializeXMLFile(Path.Combine(fp_attachment, "Löffel", anbaugeraet, "attributes.xml"), ref success);
                                    }
                                    catch { }
                                    try
                                    {
                                        CL_GalvoNix_Machine_Global.m_clTmpLoeffel.Dimensions = Cl_XmlSerDeser<CL_LoeffelDimensions>.DeserializeXMLFile(Path.Combine(fp_attachment, "Löffel", anbaugeraet, "dimensions.xml"), ref success);
                                    }
                                    catch { }
                                    try
                                    {
                                        CL_GalvoNix_Machine_Global.m_clTmpLoeffel.Sensors = Cl_XmlSerDeser<CL_LoeffelSensors>.DeserializeXMLFile(Path.Combine(fp_attachment, "Löffel", anbaugeraet, "sensors.xml"), ref success);
                                    }
                                    catch { }
                                }
                                return true;
                            }
                        }
                        break;
                    // Loading shovels mirror the Löffel case in the Bagger's Ladeschaufel
                    // subfolder and share the Loeffel and m_clTmpLoeffel slots, so activating one
                    // replaces the other.
                    case eEntity.Ladeschaufel:
                        string fp_loadingshovel = Path.Combine(Directory.GetParent(CL_GalvoNix_Global.m_clUserConfig.DefaultPath).FullName,
                                                       DirStatusName,
                                                       "Maschine",
                                                       "Bagger",
                                                       maschine);
                        // no loeffel, so create an empty reference to CL_LoeffelAttributes
                        if (string.IsNullOrEmpty(anbaugeraet))
                        {
                            if (!Directory.Exists(Path.Combine(fp_loadingshovel, "Ladeschaufel")))
                            {
                                Directory.CreateDirectory(Path.Combine(fp_loadingshovel, "Ladeschaufel"));
                            }

                            CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Loeffel = new CL_Löffel();

                            return true;
                        }
                        else
                        {
                            if (Directory.Exists(Path.Combine(fp_loadingshovel, "Ladeschaufel", anbaugeraet)))
                            {
                                if (how == eModus.permanently)
                                {
                                    CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Loeffel = new CL_Löffel(maschine, anbaugeraet, CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine.Attributes.Typ);

                                    try
                                    {
                                        CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Loeffel.Attributes = Cl_XmlSerDeser<CL_LoeffelAttributes>.DeserializeXMLFile(Path.Combine(fp_loadingshovel, "Ladeschaufel", anbaugeraet, "attributes.xml"), ref success);
                                    }
                                    catch { }
                                    try
                                    {
                                        // Loading-shovel dimensions go into LSdimensions with
                                        // their own type; the Dimensions property of this
                                        // CL_Löffel keeps what the constructor set.
                                        CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Loeffel.LSdimensions = Cl_XmlSerDeser<talreLia.Cl_LoadingShovelDimensions>.DeserializeXMLFile(Path.Combine(fp_loadingshovel, "Ladeschaufel", anbaugeraet, "dimensions.xml"), ref success);
                                    }
                                    catch { }
                                    try
                                    {
                                        CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Loeffel.Sensors = Cl_XmlSerDeser<CL_LoeffelSensors>.DeserializeXMLFile(Path.Combine(fp_loadingshovel, "Ladeschaufel", anbaugeraet, "sensors.xml"), ref success);
                                    }
                                    catch { }
                                }
                                else
                                {
                                    CL_GalvoNix_Machine_Global.m_clTmpLoeffel = new CL_Löffel(maschine, anbaugeraet, CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine.Attributes.Typ);

                                    try
                                    {
                                        CL_GalvoNix_Machine_Global.m_clTmpLoeffel.Attributes = Cl_XmlSerDeser<CL_LoeffelAttributes>.DeserializeXMLFile(Path.Combine(fp_loadingshovel, "Ladeschaufel", anbaugeraet, "attributes.xml"), ref success);
                                    }
                                    catch { }
                                    try
                                    {
                                        CL_GalvoNix_Machine_Global.m_clTmpLoeffel.LSdimensions = Cl_XmlSerDeser<talreLia.Cl_LoadingShovelDimensions>.DeserializeXMLFile(Path.Combine(fp_loadingshovel, "Ladeschaufel", anbaugeraet, "dimensions.xml"), ref success);
                                    }
                                    catch { }
                                    try
                                    {
                                        CL_GalvoNix_Machine_Global.m_clTmpLoeffel.Sensors = Cl_XmlSerDeser<CL_LoeffelSensors>.DeserializeXMLFile(Path.Combine(fp_loadingshovel, "Ladeschaufel", anbaugeraet, "sensors.xml"), ref success);
                                    }
                                    catch { }
                                }
                                return true;
                            }
                        }
                        break;
                    // Blades belong to a Raupe: the folder is
                    // Maschine\Raupe\<maschine>\Schild\<anbaugeraet>.
                    case eEntity.Schild:
                        string fp_shield = Path.Combine(Directory.GetParent(CL_GalvoNix_Global.m_clUserConfig.DefaultPath).FullName,
                                                        DirStatusName,
                                                        "Maschine",
                                                        "Raupe",
                                                        maschine);
                        // There is no empty-name branch here: with an empty name Path.Combine
                        // drops the last segment, so the test is on the Schild folder itself and,
                        // if it exists, the blade is built from files directly inside it.
                        if (Directory.Exists(Path.Combine(fp_shield, "Schild", anbaugeraet)))
                        {
                            if (how == eModus.permanently)
                            {
                               
                                // Blades go into their own Schild slot, separate from Loeffel, so
                                // the machine config can hold both at once.
                                CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Schild = new CL_Shield(maschine, anbaugeraet);

                                try
                                {
                                    CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Schild.Attributes = Cl_XmlSerDeser<CL_ShieldAttributes>.DeserializeXMLFile(Path.Combine(fp_shield , "Schild", anbaugeraet, "attributes.xml"), ref success);
                                }
                                catch { }
                                try
                                {
                                    CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Schild.Dimensions = Cl_XmlSerDeser<CL_ShieldDimensions>.DeserializeXMLFile(Path.Combine(fp_shield, "Schild", anbaugeraet, "dimensions.xml"), ref success);
                                }
                                catch { }
                                try
                                {
                                    CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Schild.Sensors = Cl_XmlSerDeser<CL_ShieldSensors>.DeserializeXMLFile(Path.Combine(fp_shield, "Schild", anbaugeraet, "sensors.xml"), ref success);
                                }
                                catch { }
                            }
                            else
                            {
                                CL_GalvoNix_Machine_Global.m_clTmpShield = new CL_Shield(maschine, anbaugeraet);

                                try
                                {
                                    CL_GalvoNix_Machine_Global.m_clTmpShield.Attributes = Cl_XmlSerDeser<CL_ShieldAttributes>.DeserializeXMLFile(Path.Combine(fp_shield, "Schild", anbaugeraet, "attributes.xml"), ref success);
                                }
                                catch { }
                                try
                                {
                                    CL_GalvoNix_Machine_Global.m_clTmpShield.Dimensions = Cl_XmlSerDeser<CL_ShieldDimensions>.DeserializeXMLFile(Path.Combine(fp_shield, "Schild", anbaugeraet, "dimensions.xml"), ref success);
                                }
                                catch { }
                                try
                                {
                                    CL_GalvoNix_Machine_Global.m_clTmpShield.Sensors = Cl_XmlSerDeser<CL_ShieldSensors>.DeserializeXMLFile(Path.Combine(fp_shield, "Schild", anbaugeraet, "sensors.xml"), ref success);
                                }
                                catch { }
                            }
                            return true;
                        }
                        break;
                    // Ebene, Laderaupe and the Bagger subtypes have no loader and break out, as do
                    // eEntity values without any case; all of them end in false.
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
                string message = ex.Message;
                if(ex.InnerException != null)
                    message += " ;\r\nDetail: " + ex.InnerException.Message;
            }

            // Reached by every case whose folder was missing, by entities without a loader and
            // after any caught exception; the bool result does not tell these apart.
            return false;
        }

        /// <summary>
        /// gets active object, depending on which actual modus is set using SetEntityObject(eEntity...)
        /// </summary>
        /// <param name="what">type of object that can be generalized, e.g. eGeneralizedEntity.Bagger refers to eEntity.Bagger, eEntity.Kettenbagger, and eEntity.Radbagger</param>
        /// <param name="how">modus of storage, either permanently or temporarily</param>
        public static object GetEntityObject(eGeneralizedEntity what, eModus how)
        {
            // evaluate eModus how, default is now eModus.permanently
            if (how == eModus.permanently)
            {
                // Returns the object held in the permanent slot that SetEntityObject filled; a
                // slot that was never filled gives null.
                switch (what)
                {
                    case eGeneralizedEntity.Baustelle:
                        return CL_GalvoNix_Global.m_clUserConfig.Baustelle;
                    case eGeneralizedEntity.Gewerk:
                        return CL_GalvoNix_Global.m_clUserConfig.Gewerk;
                    // Bagger and Raupe read the one Machine slot, so the result is whichever
                    // machine SetEntityObject loaded last, regardless of which of the two was
                    // asked for.
                    case eGeneralizedEntity.Bagger:
                        return CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine;
                    // Anbaugeraet and Ladeschaufel likewise both read the Loeffel slot.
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
                    case eGeneralizedEntity.Stab:
                        return CL_GalvoNix_Global.m_clUserConfig.Stab;
                    // Ebene, Laderaupe and None have no slot and give null.
                    default:
                        return null;
                }
            }
            else
            {
                // Same mapping against the temporary slots, which SetEntityObject fills when
                // called with eModus.temporarily.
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
                    default:
                        return null;
                }
            }


        }

        /// <summary>
        /// get names of defined entity objects within a defined directory containing items that could be active
        /// </summary>
        /// <param name="what">eEntity type</param>
        /// <param name="DirStatus">current, deleted, modified</param>
        /// <returns>list of object names</returns>
        public static List<string> GetNamesOfEntityObjects(eEntity what, eStatus DirStatus, 
                                                                          string baustelle, 
                                                                          string maschine, 
                                                                          string gewerk)
        {
            // retval
            List<string> names = new List<string>();

            // evaluate status of directory
            string DirStatusName = string.Empty;
            // Lists the names available for activation by scanning the folder tree, with the same
            // status folders as SetEntityObject, so a returned name can be passed back there. The
            // parameter order here is baustelle, maschine, gewerk. A missing folder yields an
            // empty list; the result is never null.
            if (DirStatus == eStatus.Current)
            {
                DirStatusName = "current";
            }
            else if (DirStatus == eStatus.Deleted)
            {
                DirStatusName = "deleted";
            }
            else if (DirStatus == eStatus.Modified)
            {
                DirStatusName = "modified";
            }

            //string directory
            string tmpStrDirectory;
            string tmpStrName;

            // evaluate eEntity what to set
            switch (what)
            {
                // Site names are the subfolder names under Baustelle; Path.GetFileName on a folder
                // path returns its last segment, so ...\Baustelle\A gives A.
                case eEntity.Baustelle:
                    // set path of existing Baustellen directories
                    tmpStrDirectory = Path.Combine(Directory.GetParent(CL_GalvoNix_Global.m_clUserConfig.DefaultPath).FullName,
                                                       DirStatusName,
                                                       "Baustelle");

                    // get subfolders = names of existing and persisting Baustellen
                    if (Directory.Exists(tmpStrDirectory))
                    {
                        foreach (string name in Directory.GetDirectories(tmpStrDirectory))
                            names.Add(Path.GetFileName(name));
                    }
                    break;
                // Gewerk names need the Baustelle; an empty baustelle makes Path.Combine skip that
                // segment, so the scan then looks at Baustelle\Gewerk.
                case eEntity.Gewerk:
                    // set path of existing Gewerk directories
                    tmpStrDirectory = Path.Combine(Directory.GetParent(CL_GalvoNix_Global.m_clUserConfig.DefaultPath).FullName,
                                                       DirStatusName,
                                                       "Baustelle",
                                                       baustelle,
                                                       "Gewerk");

                    // get subfolders = names of existing and persisting Gewerke
                    if (Directory.Exists(tmpStrDirectory))
                    {
                        foreach (string name in Directory.GetDirectories(tmpStrDirectory))
                            names.Add(Path.GetFileName(name));
                    }
                    break;
                case eEntity.Bagger:
                    // set path of existing Maschine directories
                    tmpStrDirectory = Path.Combine(Directory.GetParent(CL_GalvoNix_Global.m_clUserConfig.DefaultPath).FullName,
                                                       DirStatusName,
                                                       "Maschine",
                                                       "Bagger");

                    // get subfolders = names of existing and persisting Maschinens
                    if (Directory.Exists(tmpStrDirectory))
                    {
                        foreach (string name in Directory.GetDirectories(tmpStrDirectory))
                            names.Add(Path.GetFileName(name));
                    }
                    break;
                case eEntity.Raupe:
                    // set path of existing Maschine directories
                    tmpStrDirectory = Path.Combine(Directory.GetParent(CL_GalvoNix_Global.m_clUserConfig.DefaultPath).FullName,
                                                       DirStatusName,
                                                       "Maschine",
                                                       "Raupe");

                    // get subfolders = names of existing and persisting Maschinens
                    if (Directory.Exists(tmpStrDirectory))
                    {
                        foreach (string name in Directory.GetDirectories(tmpStrDirectory))
                            names.Add(Path.GetFileName(name));
                    }
                    break;
                // Rover names are the subfolders of Maschine\Rover except Stab, which holds the
                // shared Stab files.
                case eEntity.Rover:
                    // set path of existing Rover directories
                    tmpStrDirectory = Path.Combine(Directory.GetParent(CL_GalvoNix_Global.m_clUserConfig.DefaultPath).FullName,
                                                       DirStatusName,
                                                       "Maschine",
                                                       "Rover");

                    // get subfolders = names of existing and persisting Rovers
                    if (Directory.Exists(tmpStrDirectory))
                    {
                        foreach (string name in Directory.GetDirectories(tmpStrDirectory))
                        {
                            // Equals is case-sensitive, so only a folder named exactly Stab is
                            // left out.
                            if (Path.GetFileName(name).Equals("Stab"))
                            {
                                continue;
                            }

                            names.Add(Path.GetFileName(name));
                        }
                    }
                    break;
                // Stab names are file names without extension, e.g. Default.xml gives Default, the
                // form SetEntityObject expects before it appends .xml.
                case eEntity.Stab:
                    //set path of existing Stab files
                    tmpStrDirectory = Path.Combine(Directory.GetParent(CL_GalvoNix_Global.m_clUserConfig.DefaultPath).FullName,
                                                        DirStatusName,
                                                        "Maschine",
                                                        "Rover",
                                                        "Stab");

                    //get filenames = names of existing and persisting Stab
                    if (Directory.Exists(tmpStrDirectory))
                    {
                        foreach (string name in Directory.GetFiles(tmpStrDirectory))
                            names.Add(Path.GetFileNameWithoutExtension(name));
                    }
                    break;
                // Attachments are listed per Bagger; a null maschine returns an empty list, while
                // an empty string passes the test and the scan then reads Maschine\Bagger\Löffel.
                case eEntity.Anbaugeraet:
                    // loeffel and anbaugeraet names are defined within loeffel directory for a specific Bagger
                    if (maschine != null)
                    {
                        // set path of existing Anbaugeraet directories
                        tmpStrDirectory = Path.Combine(Directory.GetParent(CL_GalvoNix_Global.m_clUserConfig.DefaultPath).FullName,
                                                           DirStatusName,
                                                           "Maschine",
                                                           "Bagger",
                                                           maschine,
                                                           "Löffel");

                        // get subfolders = names of existing and persisting Anbaugeraet
                        if (Directory.Exists(tmpStrDirectory))
                        {
                            foreach (string name in Directory.GetDirectories(tmpStrDirectory))
                                names.Add(Path.GetFileName(name));
                        }
                    }
                    break;
                // Same pattern for blades in a Raupe's Schild folder.
                case eEntity.Schild:
                    // schild names are defined within schild directory for a specific Raupe
                    if (maschine != null)
                    {
                        // set path of existing Anbaugeraet directories
                        tmpStrDirectory = Path.Combine(Directory.GetParent(CL_GalvoNix_Global.m_clUserConfig.DefaultPath).FullName,
                                                           DirStatusName,
                                                           "Maschine",
                                                           "Raupe",
                                                           maschine,
                                                           "Schild");

                        // get subfolders = names of existing and persisting Anbaugeraet
                        if (Directory.Exists(tmpStrDirectory))
                        {
                            foreach (string name in Directory.GetDirectories(tmpStrDirectory))
                                names.Add(Path.GetFileName(name));
                        }
                    }
                    break;
                // Same pattern for loading shovels in a Bagger's Ladeschaufel folder; Löffel and
                // Ladeschaufel names are listed by separate calls.
                case eEntity.Ladeschaufel:
                    // ladeschaufel names are defined within ladeschaufel directory for a specific Bagger
                    if (maschine != null)
                    {
                        // set path of existing Anbaugeraet directories
                        tmpStrDirectory = Path.Combine(Directory.GetParent(CL_GalvoNix_Global.m_clUserConfig.DefaultPath).FullName,
                                                           DirStatusName,
                                                           "Maschine",
                                                           "Bagger",
                                                           maschine,
                                                           "Ladeschaufel");

                        // get subfolders = names of existing and persisting Anbaugeraet
                        if (Directory.Exists(tmpStrDirectory))
                        {
                            foreach (string name in Directory.GetDirectories(tmpStrDirectory))
                                names.Add(Path.GetFileName(name));
                        }
                    }
                    break;
                // Ebene names combine the files of two Gewerk folders into one list, first Ebene,
                // then EigeneDGM. Extensions are dropped, so files sharing a base name, such as
                // a.dxf and a.xml, both appear as a.
                case eEntity.Ebene:
                    //set path of existing Ebene files
                    tmpStrDirectory = Path.Combine(Directory.GetParent(CL_GalvoNix_Global.m_clUserConfig.DefaultPath).FullName,
                                                        DirStatusName,
                                                        "Baustelle",
                                                        baustelle,
                                                        "Gewerk",
                                                        gewerk,
                                                        "Ebene");

                    //get filenames = names of existing and persisting Ebene
                    if (Directory.Exists(tmpStrDirectory))
                    {
                        foreach (string name in Directory.GetFiles(tmpStrDirectory))
                        {
                            tmpStrName = Path.GetFileNameWithoutExtension(name);
                            names.Add(tmpStrName);
                        }
                    }
                    //create directory, if not existing
                    else
                    {
                        // Listing also creates the folder when it is missing, so this call changes
                        // the disk even though it only returns names.
                        Directory.CreateDirectory(tmpStrDirectory);
                    }

                    //get directory path       
                    tmpStrDirectory = Path.Combine(Directory.GetParent(CL_GalvoNix_Global.m_clUserConfig.DefaultPath).FullName,
                                                        DirStatusName,
                                                        "Baustelle",
                                                        baustelle,
                                                        "Gewerk",
                                                        gewerk,
                                                        "EigeneDGM");

                    //get filenames = names of existing and persisting eigene dgm Dateien
                    if (Directory.Exists(tmpStrDirectory))
                    {
                        foreach (string name in Directory.GetFiles(tmpStrDirectory))
                        {
                            tmpStrName = Path.GetFileNameWithoutExtension(name);
                            names.Add(tmpStrName);
                        }
                    }
                    //create directory, if not existing
                    else
                    {
                        Directory.CreateDirectory(tmpStrDirectory);
                    }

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
            // Order follows what Directory.GetDirectories and GetFiles return, which is not
            // guaranteed to be sorted.
            return names;
        }

        /// <summary>
        /// this method can be used to access all available machine types, e.g. to
        /// answer some questions related to specifc machine type
        /// </summary>
        /// <param name="what">name of machine</param>
        /// <returns>machine type</returns>
        public static eEntity GetMachineTypeOfEntityName(string what)
        {
            // first check Bagger, maybe more to do if other types of machines are available
            List<string> myBaggerNames = new List<string>();
            // Resolves a machine name by searching the current folders in a fixed order, Bagger,
            // then Raupe, then Rover, and returning the first group that holds it. A name present
            // under both Bagger and Raupe therefore comes back as Bagger, an unknown name as None.
            // The result is always Bagger, Raupe, Rover or None, never a subtype such as
            // Radbagger.
            myBaggerNames = GalvoNix_Data_Navi.GetNamesOfEntityObjects(eEntity.Bagger, eStatus.Current, string.Empty, string.Empty, string.Empty);
            // List.Contains compares strings case-sensitively, so the name must match the folder
            // name exactly.
            if (myBaggerNames != null && myBaggerNames.Contains(what))
                return eEntity.Bagger;
            else
            {
                // check Raupe, maybe more to do if other types of machines are available
                List<string> myRaupeNames = new List<string>();
                myRaupeNames = GalvoNix_Data_Navi.GetNamesOfEntityObjects(eEntity.Raupe, eStatus.Current, string.Empty, string.Empty, string.Empty);
                if (myRaupeNames != null && myRaupeNames.Contains(what))
                    return eEntity.Raupe;
                else
                {
                    // check Rover, maybe more to do if other types of machines are available
                    List<string> myRoverNames = new List<string>();
                    // The Rover listing skips the Stab folder, so Stab is not resolved as a Rover
                    // name.
                    myRoverNames = GetNamesOfEntityObjects(eEntity.Rover, eStatus.Current, string.Empty, string.Empty, string.Empty);
                    if (myRoverNames != null && myRoverNames.Contains(what))
                        return eEntity.Rover;
                    else
                        return eEntity.None;

                }
            }

        }

        /// <summary>
        /// stores Festpunkte and Lokalisierung files in the directory of the Baustelle
        /// </summary>
        /// <param name="pathFestpunkte">path to file containing horizontal and vertical points as Koordinaten or as XML File</param>
        /// <param name="pathLokalisierung">path to file containing localization scheme</param>
        /// <param name="how">select permanently or temporarily</param>
        public static void StoreFilesBaustelle(eStatus DirStatus, 
                                               string pathFestpunkte,
                                               bool keepFpBasename,
                                               string pathLokalisierung,
                                               bool keepLocBasename,
                                               eModus how)
        {
            // Hands both source paths to the Baustelle object, which stores the files in its own
            // folder. Permanent mode uses the active Baustelle without a null check; temporary
            // mode does nothing when no temporary Baustelle has been loaded.
            if (how == eModus.permanently)
            {
                CL_GalvoNix_Global.m_clUserConfig.Baustelle.StoreFilesInDirectory(pathFestpunkte, pathLokalisierung);
            }
            else 
            {
                if(CL_GalvoNix_Global.m_clTmpBaustelle != null)
                    CL_GalvoNix_Global.m_clTmpBaustelle.StoreFilesInDirectory(pathFestpunkte,pathLokalisierung);
            }
         }

        /// <summary>
        /// create new Gewerk
        /// </summary>
        /// <param name="how">select temporarily </param>
        public static void CreateGewerk(string fullPathBaustelle, string gewerkName, eModus how)
        {
            // The Gewerk object is created lazily in the chosen slot and then creates the Gewerk
            // under the given Baustelle path; an existing object is reused, so Create runs on the
            // Gewerk that was in the slot before.
            if (how == eModus.permanently)
            {
                if(CL_GalvoNix_Global.m_clUserConfig.Gewerk == null)
                    CL_GalvoNix_Global.m_clUserConfig.Gewerk = new CL_Gewerk();
                CL_GalvoNix_Global.m_clUserConfig.Gewerk.Create(fullPathBaustelle, gewerkName);
            }
            else
            {
                if(CL_GalvoNix_Global.m_clTmpGewerk == null)
                    CL_GalvoNix_Global.m_clTmpGewerk = new CL_Gewerk();
                CL_GalvoNix_Global.m_clTmpGewerk.Create(fullPathBaustelle, gewerkName);
            }
        }

        /// <summary>
        /// stores the given files in the directory of the Gewerk
        /// </summary>
        /// <param name="how">select temporarily </param>
        public static void CreateFilesGewerk(string fullPathAbsteckpunkte, 
                                        string fullPathDgm1,
                                        string fullPathDgm2,
                                        string fullPathDxf, 
                                        string fullPathPaL, 
                                        eModus how)
        {
            // Forwards the five source paths to the Gewerk in the chosen slot; the temporary slot
            // is checked for null, the permanent one is not, so permanent mode needs an active
            // Gewerk.
            if (how == eModus.permanently)
            {
                CL_GalvoNix_Global.m_clUserConfig.Gewerk.StoreFilesInDirectory(fullPathAbsteckpunkte, fullPathDgm1, fullPathDgm2, fullPathDxf, fullPathPaL);
            }
            else
            {
                if(CL_GalvoNix_Global.m_clTmpGewerk != null)
                    CL_GalvoNix_Global.m_clTmpGewerk.StoreFilesInDirectory(fullPathAbsteckpunkte, fullPathDgm1, fullPathDgm2, fullPathDxf, fullPathPaL);
            }
        }

        /// <summary>
        /// GetFullPathOfCurrentSubEntity is used within UpdateConfig to update the object
        /// that is specified by type and content
        /// </summary>
        /// <param name="what">type of entity, NOT defined as eEntity but newly defined as eGeneralizedEntity</param>
        /// <param name="fileContentType">content of file</param>
        /// <param name="how">defines if OBMENO-Broker acts on CL_GalvoNix_Global (eModus.permanently) or on emporatry variable (eModus.temporarily)</param>
        /// <returns>full path</returns>
        public static string GetFullPathOfCurrentSubEntity(GalvoNix_Data_Navi.eGeneralizedEntity what, 
                                                            eFileContentType fileContentType,
                                                            eModus how)
        {
            // decide what to get: default Baustelle, Gewerk Festpunkte, Gewerk Absteckpunkte, DGM1, DGM2, dxf, 
            switch (what)
            {
                // Builds a path from the Path of the object in the chosen slot plus a file name;
                // only strings are combined and the disk is not touched. The object for that slot
                // must be loaded, as its properties are read without null checks.
                case eGeneralizedEntity.Baustelle:
                    switch (fileContentType)
                    {
                        // The Koo file name is whatever Festpunkte holds on the Baustelle, while
                        // the XML variant is fixed to Festpunkte.xml. An empty Festpunkte name
                        // leaves just the Baustelle folder, which UpdateConfigForFile then treats
                        // as a folder to copy into.
                        case eFileContentType.FestpunkteKoo:
                            if (how == eModus.permanently)
                                return Path.Combine(CL_GalvoNix_Global.m_clUserConfig.Baustelle.Path, CL_GalvoNix_Global.m_clUserConfig.Baustelle.Festpunkte);
                            else
                                return Path.Combine(CL_GalvoNix_Global.m_clTmpBaustelle.Path, CL_GalvoNix_Global.m_clTmpBaustelle.Festpunkte);
                        case eFileContentType.FestpunkteXml:
                                if (how == eModus.permanently)
                                    return Path.Combine(CL_GalvoNix_Global.m_clUserConfig.Baustelle.Path, "Festpunkte.xml");
                                else
                                    return Path.Combine(CL_GalvoNix_Global.m_clTmpBaustelle.Path, "Festpunkte.xml");
                        case eFileContentType.Lokalisierung:
                            if(how  == eModus.permanently)
                                return Path.Combine(CL_GalvoNix_Global.m_clUserConfig.Baustelle.Path, CL_GalvoNix_Global.m_clUserConfig.Baustelle.Lokalisierung);
                            else
                                return Path.Combine(CL_GalvoNix_Global.m_clTmpBaustelle.Path, CL_GalvoNix_Global.m_clTmpBaustelle.Lokalisierung);
                        // LocTabu.utm has a fixed name in the Baustelle folder.
                        case eFileContentType.LocTabu:
                            if (how == eModus.permanently)
                                return Path.Combine(CL_GalvoNix_Global.m_clUserConfig.Baustelle.Path, "LocTabu.utm");
                            else
                                return Path.Combine(CL_GalvoNix_Global.m_clTmpBaustelle.Path, "LocTabu.utm");
                        default:
                            return string.Empty;
                    }
                case eGeneralizedEntity.Gewerk:
                    switch (fileContentType)
                    {
                        // Gewerk parts first test the stored file name and give string.Empty when
                        // it is empty, which UpdateConfig reads as nothing to update. DGM1, DGM2
                        // and Ebene use their own folder properties, dxf and Absteckpunkte the
                        // Gewerk folder.
                        case eFileContentType.DGM1:
                            if (how == eModus.permanently)
                            {
                                if (string.IsNullOrEmpty(CL_GalvoNix_Global.m_clUserConfig.Gewerk.Dgm1))
                                    return string.Empty;
                                return Path.Combine(CL_GalvoNix_Global.m_clUserConfig.Gewerk.DGM1_Path, CL_GalvoNix_Global.m_clUserConfig.Gewerk.Dgm1);
                            }
                            else
                            {
                                if (string.IsNullOrEmpty(CL_GalvoNix_Global.m_clTmpGewerk.Dgm1))
                                    return string.Empty;
                                return Path.Combine(CL_GalvoNix_Global.m_clTmpGewerk.DGM1_Path, CL_GalvoNix_Global.m_clTmpGewerk.Dgm1);
                            }
                        case eFileContentType.DGM2:
                            if (how == eModus.permanently)
                            {
                                if (string.IsNullOrEmpty(CL_GalvoNix_Global.m_clUserConfig.Gewerk.Dgm2))
                                    return string.Empty; 
                                return Path.Combine(CL_GalvoNix_Global.m_clUserConfig.Gewerk.DGM2_Path, CL_GalvoNix_Global.m_clUserConfig.Gewerk.Dgm2); 
                            }
                            else
                            {
                                if (string.IsNullOrEmpty(CL_GalvoNix_Global.m_clTmpGewerk.Dgm2))
                                    return string.Empty;
                                return Path.Combine(CL_GalvoNix_Global.m_clTmpGewerk.DGM2_Path, CL_GalvoNix_Global.m_clTmpGewerk.Dgm2);
                            }
                        case eFileContentType.dxf:
                            if (how == eModus.permanently)
                            {
                                if (string.IsNullOrEmpty(CL_GalvoNix_Global.m_clUserConfig.Gewerk.Dxf))
                                    return string.Empty;
                                return Path.Combine(CL_GalvoNix_Global.m_clUserConfig.Gewerk.Path, CL_GalvoNix_Global.m_clUserConfig.Gewerk.Dxf);
                            }
                            else
                            {
                                if (string.IsNullOrEmpty(CL_GalvoNix_Global.m_clTmpGewerk.Dxf))
                                    return string.Empty;
                                return Path.Combine(CL_GalvoNix_Global.m_clTmpGewerk.Path, CL_GalvoNix_Global.m_clTmpGewerk.Dxf);
                            }
                        case eFileContentType.AbsteckpunkteKoo:
                            if (how == eModus.permanently)
                            {
                                if (string.IsNullOrEmpty(CL_GalvoNix_Global.m_clUserConfig.Gewerk.Absteckpunkte))
                                    return string.Empty;
                                return Path.Combine(CL_GalvoNix_Global.m_clUserConfig.Gewerk.Path, CL_GalvoNix_Global.m_clUserConfig.Gewerk.Absteckpunkte);
                            }
                            else
                            {
                                if (string.IsNullOrEmpty(CL_GalvoNix_Global.m_clTmpGewerk.Absteckpunkte))
                                    return string.Empty;
                                return Path.Combine(CL_GalvoNix_Global.m_clTmpGewerk.Path, CL_GalvoNix_Global.m_clTmpGewerk.Absteckpunkte);
                            }
                        case eFileContentType.Ebene:
                            if (how == eModus.permanently)
                            {
                                if (string.IsNullOrEmpty(CL_GalvoNix_Global.m_clUserConfig.Gewerk.Ebene))
                                    return string.Empty;
                                return Path.Combine(CL_GalvoNix_Global.m_clUserConfig.Gewerk.Ebene_Path, CL_GalvoNix_Global.m_clUserConfig.Gewerk.Ebene);
                            }
                            else
                            {
                                if (string.IsNullOrEmpty(CL_GalvoNix_Global.m_clTmpGewerk.Ebene))
                                    return string.Empty;
                                return Path.Combine(CL_GalvoNix_Global.m_clTmpGewerk.Ebene_Path, CL_GalvoNix_Global.m_clTmpGewerk.Ebene);
                            }
                        // Medium has no empty-name test; with an empty Medien name the result is
                        // the Medien folder itself.
                        case eFileContentType.Medium:
                            if (how == eModus.permanently)
                                return Path.Combine(CL_GalvoNix_Global.m_clUserConfig.Gewerk.Medien_Path, CL_GalvoNix_Global.m_clUserConfig.Gewerk.Medien);
                            else
                                return Path.Combine(CL_GalvoNix_Global.m_clTmpGewerk.Medien_Path, CL_GalvoNix_Global.m_clTmpGewerk.Medien);
                        // AbsteckpunkteXml is fixed to Absteckpunkte.xml in the Gewerk folder and
                        // is returned without an empty-name test.
                        case eFileContentType.AbsteckpunkteXml:
                            if (how == eModus.permanently)
                            {
                                return Path.Combine(CL_GalvoNix_Global.m_clUserConfig.Gewerk.Path, "Absteckpunkte.xml");
                            }
                            else
                            {
                                return Path.Combine(CL_GalvoNix_Global.m_clTmpGewerk.Path, "Absteckpunkte.xml");
                            }
                        default:
                            return string.Empty;
                    }
                // Machine parts have the same four fixed file names that SetEntityObject loads;
                // Bagger and Raupe give identical results because both read the shared Machine
                // slot.
                case eGeneralizedEntity.Bagger:
                    switch (fileContentType)
                    {
                        case eFileContentType.Attributes:
                            if (how == eModus.permanently)
                                return Path.Combine(CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine.Path, "attributes.xml");
                            else
                                return Path.Combine(CL_GalvoNix_Machine_Global.m_clTmpMachine.Path, "attributes.xml");
                        case eFileContentType.Dimensions:
                            if (how == eModus.permanently)
                                return Path.Combine(CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine.Path, "dimensions.xml");
                            else
                                return Path.Combine(CL_GalvoNix_Machine_Global.m_clTmpMachine.Path,"dimensions.xml");
                        case eFileContentType.Sensors:
                            if (how == eModus.permanently)
                                return Path.Combine(CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine.Path, "sensors.xml");
                            else
                                return Path.Combine(CL_GalvoNix_Machine_Global.m_clTmpMachine.Path,"sensors.xml");
                        case eFileContentType.Connections:
                            if (how == eModus.permanently)
                                return Path.Combine(CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine.Path, "connections.xml");
                            else
                                return Path.Combine(CL_GalvoNix_Machine_Global.m_clTmpMachine.Path,"connections.xml");
                        default:
                            return string.Empty;                        
                    }
                case eGeneralizedEntity.Raupe:
                    switch (fileContentType)
                    {
                        case eFileContentType.Attributes:
                            if (how == eModus.permanently)
                                return Path.Combine(CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine.Path, "attributes.xml");
                            else
                                return Path.Combine(CL_GalvoNix_Machine_Global.m_clTmpMachine.Path, "attributes.xml");
                        case eFileContentType.Dimensions:
                            if (how == eModus.permanently)
                                return Path.Combine(CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine.Path, "dimensions.xml");
                            else
                                return Path.Combine(CL_GalvoNix_Machine_Global.m_clTmpMachine.Path, "dimensions.xml");
                        case eFileContentType.Sensors:
                            if (how == eModus.permanently)
                                return Path.Combine(CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine.Path, "sensors.xml");
                            else
                                return Path.Combine(CL_GalvoNix_Machine_Global.m_clTmpMachine.Path, "sensors.xml");
                        case eFileContentType.Connections:
                            if (how == eModus.permanently)
                                return Path.Combine(CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine.Path, "connections.xml");
                            else
                                return Path.Combine(CL_GalvoNix_Machine_Global.m_clTmpMachine.Path, "connections.xml");
                        default:
                            return string.Empty;                        
                    }
                // Every content type gives Rover.xml; the default branch repeats the Default case.
                case eGeneralizedEntity.Rover:
                    switch (fileContentType)
                    {
                        case eFileContentType.Default:
                            if (how == eModus.permanently)
                                return Path.Combine(CL_GalvoNix_Global.m_clUserConfig.Rover.Path, "Rover.xml");
                            else
                                return Path.Combine(CL_GalvoNix_Global.m_clTmpRover.Path, "Rover.xml");
                        default:
                            {
                                if (how == eModus.permanently)
                                    return Path.Combine(CL_GalvoNix_Global.m_clUserConfig.Rover.Path, "Rover.xml");
                                else
                                    return Path.Combine(CL_GalvoNix_Global.m_clTmpRover.Path, "Rover.xml");
                            }
                    }
                // For Default the path is Default.xml in the Stab object's folder, independent of
                // the Name that SetEntityObject stored; other content types give string.Empty.
                case eGeneralizedEntity.Stab:
                    switch (fileContentType)
                    {
                        case eFileContentType.Default:
                            if (how == eModus.permanently)
                                return Path.Combine(CL_GalvoNix_Global.m_clUserConfig.Stab.Path, "Default.xml");
                            else
                                return Path.Combine(CL_GalvoNix_Global.m_clTmpStab.Path, "Default.xml");
                        default:
                            return string.Empty;
                    }
                // Anbaugeraet and Ladeschaufel share the Loeffel slot and its Path, so both give
                // the same attachment files.
                case eGeneralizedEntity.Anbaugeraet:
                case eGeneralizedEntity.Ladeschaufel:
                    switch (fileContentType)
                    {
                        case eFileContentType.Attributes:
                            if (how == eModus.permanently)
                                return Path.Combine(CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Loeffel.Path,"attributes.xml");
                            else
                                return Path.Combine(CL_GalvoNix_Machine_Global.m_clTmpLoeffel.Path, "attributes.xml");
                        case eFileContentType.Dimensions:
                            if (how == eModus.permanently)
                                return Path.Combine(CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Loeffel.Path,"dimensions.xml");
                            else
                                return Path.Combine(CL_GalvoNix_Machine_Global.m_clTmpLoeffel.Path, "dimensions.xml");
                        case eFileContentType.Sensors:
                            if (how == eModus.permanently)
                                return Path.Combine(CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Loeffel.Path,"sensors.xml");
                            else
                                return Path.Combine(CL_GalvoNix_Machine_Global.m_clTmpLoeffel.Path, "sensors.xml");
                        default:
                            return string.Empty;
                    }
                case eGeneralizedEntity.Schild:
                    switch (fileContentType)
                    {
                        case eFileContentType.Attributes:
                            if (how == eModus.permanently)
                                return Path.Combine(CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Schild.Path, "attributes.xml");
                            else
                                return Path.Combine(CL_GalvoNix_Machine_Global.m_clTmpShield.Path, "attributes.xml");
                        case eFileContentType.Dimensions:
                            if (how == eModus.permanently)
                                return Path.Combine(CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Schild.Path,"dimensions.xml");
                            else
                                return Path.Combine(CL_GalvoNix_Machine_Global.m_clTmpShield.Path, "dimensions.xml");
                        case eFileContentType.Sensors:
                            if (how == eModus.permanently)
                                return Path.Combine(CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Schild.Path, "sensors.xml");
                            else
                                return Path.Combine(CL_GalvoNix_Machine_Global.m_clTmpShield.Path, "sensors.xml");
                        default:
                            return string.Empty;
                    }
                // Ebene, Laderaupe and None have no files here and give string.Empty.
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// updates the file of an entity after changes are made to the configuration:
        /// the current file is copied to the modified directory, the change is logged
        /// and the object is serialized to the current file
        /// </summary>
        /// <param name="what">defines the object, e.g GalvoNix_Global.m_clTmpBaustelle or GalvoNix_Global.m_clUserConfig.Baustelle or ...Gewerk ...Rover</param>
        /// <param name="fct">defines the file, e.g. for Baustelle Festpunkte, e.g. for Gewerk DGM1 or dxf, e.g. for Maschine, e.g. for Rover, eg. For Stab</param>
        /// <param name="changeLogText">self-commentary, e.g. to explain why update is made</param>
        /// <param name="fromPath">path of the file to be imported</param>
        /// <param name="how">defines if OBMENO-Broker acts on CL_GalvoNix_Global (eModus.permanently) or on emporatry variable (eModus.temporarily)</param>
        public static void UpdateConfig(eGeneralizedEntity what, eFileContentType fct, string changeLogText, string fromPath, eModus how)
        {
            // define data object
            object myObject = GetEntityObject(what, how);
            //get file name
            string curType = string.Empty;
            // Persists a change to one part of an entity. Machine, attachment, blade, Rover and
            // Stab parts follow one pattern: back up the current file into the mirrored modified
            // folder, log the reason there, then serialize the in-memory object from
            // GetEntityObject over the current file. Baustelle and Gewerk files are instead
            // replaced by the file at fromPath through UpdateConfigForFile. Every run that reaches
            // the end also appends a summary to the global log.
            string newType = string.Empty;
            string toPath = string.Empty;
            string cpyPath = string.Empty;
            string strFromPath = string.IsNullOrEmpty(fromPath) ? string.Empty : Path.GetFileName(fromPath);
            switch (what)
            {
                // Baustelle files are imported, not serialized: fromPath supplies the new file.
                // The modified mirror folder is created here before UpdateConfigForFile runs, and
                // LocTabu matches no import and only leads to the summary entry.
                case eGeneralizedEntity.Baustelle:
                    {
                        // get current filename object path
                        curType = GetFullPathOfCurrentSubEntity(what, fct, how);
                        toPath = curType;
                        // String.Replace swaps every occurrence, so the mirror path relies on
                        // current appearing in the path only as the status folder; e.g.
                        // root\current\Baustelle\A\x.koo becomes root\modified\Baustelle\A\x.koo.
                        newType = toPath.Replace("current", "modified");
                        cpyPath = Directory.GetParent(newType).FullName;
                        string tmpStrpath = Directory.GetParent(curType).FullName;
                        if (!Directory.Exists(cpyPath))
                        {
                            Directory.CreateDirectory(cpyPath);
                        }
                        switch (fct)
                        {
                            case eFileContentType.Lokalisierung:
                                UpdateConfigForFile(curType, fromPath,
                                    fct,
                                    changeLogText);
                                break;
                            case eFileContentType.LocTabu:
                                break;
                            case eFileContentType.FestpunkteKoo:
                                UpdateConfigForFile(curType, fromPath,
                                    fct,
                                    changeLogText);
                                break;
                            case eFileContentType.FestpunkteXml:
                                UpdateConfigForFile(curType, fromPath,
                                    fct,
                                    changeLogText);
                                break;
                        }
                        break;
                    }
                // Attachment parts: the object from GetEntityObject must be a CL_Löffel with the
                // requested part loaded, because the cast result is dereferenced directly.
                case eGeneralizedEntity.Anbaugeraet:
                    // get current filename object path
                    curType = GetFullPathOfCurrentSubEntity(what, fct, how);
                    toPath = curType;
                    newType = toPath.Replace("current", "modified");
                    cpyPath = Directory.GetParent(newType).FullName;
                    if (!Directory.Exists(cpyPath))
                    {
                        Directory.CreateDirectory(cpyPath);
                    }
                    // Overwrites any earlier backup in modified, so that folder holds the state
                    // from before the latest update of this file; the current file must exist, or
                    // Copy throws before anything is logged or written.
                    System.IO.File.Copy(curType, newType, true);
                    // The per-folder log entry starts with DateTime.Now in the current culture's
                    // default format.
                    File.AppendAllText(Path.Combine(cpyPath, "ChangeLog.txt"), DateTime.Now.ToString() + ": " + changeLogText + "\r\n");
                    switch (fct)
                    {
                        case eFileContentType.Attributes:
                            CL_LoeffelAttributes dsc = (myObject as CL_Löffel).Attributes.Clone();
                            Cl_XmlSerDeser<CL_LoeffelAttributes>.SerializeXmlFile(curType, dsc);
                            break;
                        case eFileContentType.Dimensions:
                            // An attachment typed Ladeschaufel keeps its dimensions in
                            // LSdimensions, any other in Dimensions, so the type decides which
                            // object is written to dimensions.xml.
                            if ((myObject as CL_Löffel).Attributes.Typ == eAnbauTyp.Ladeschaufel)
                            {
                                talreLia.Cl_LoadingShovelDimensions dim = (myObject as CL_Löffel).LSdimensions.Clone();
                                Cl_XmlSerDeser<talreLia.Cl_LoadingShovelDimensions>.SerializeXmlFile(curType, dim);
                            }
                            else
                            {
                                CL_LoeffelDimensions dim = (myObject as CL_Löffel).Dimensions.Clone();
                                Cl_XmlSerDeser<CL_LoeffelDimensions>.SerializeXmlFile(curType, dim);
                            }
                            break;
                        case eFileContentType.Sensors:
                            CL_LoeffelSensors sens = (myObject as CL_Löffel).Sensors.Clone();
                            Cl_XmlSerDeser<CL_LoeffelSensors>.SerializeXmlFile(curType, sens);
                            break;
                    }
                    break;
                // Blade parts follow the attachment pattern with the CL_Shield types; the object
                // from the Schild slot must be a CL_Shield.
                case eGeneralizedEntity.Schild:
                    // get current filename object path
                    curType = GetFullPathOfCurrentSubEntity(what, fct, how);
                    toPath = curType;
                    newType = toPath.Replace("current", "modified");
                    cpyPath = Directory.GetParent(newType).FullName;
                    if (!Directory.Exists(cpyPath))
                    {
                        Directory.CreateDirectory(cpyPath);
                    }
                    System.IO.File.Copy(curType, newType, true);
                    File.AppendAllText(Path.Combine(cpyPath, "ChangeLog.txt"), DateTime.Now.ToString() + ": " + changeLogText + "\r\n");

                    switch (fct)
                    {
                        case eFileContentType.Attributes:
                            {
                                CL_ShieldAttributes attrs = (myObject as CL_Shield).Attributes.Clone();
                                Cl_XmlSerDeser<CL_ShieldAttributes>.SerializeXmlFile(curType, attrs);
                                break;
                            }
                        case eFileContentType.Dimensions:
                            {
                                CL_ShieldDimensions dim = (myObject as CL_Shield).Dimensions.Clone();
                                Cl_XmlSerDeser<CL_ShieldDimensions>.SerializeXmlFile(curType, dim);
                                break;
                            }
                        case eFileContentType.Sensors:
                            CL_ShieldSensors sens = (myObject as CL_Shield).Sensors.Clone();
                            Cl_XmlSerDeser<CL_ShieldSensors>.SerializeXmlFile(curType, sens);
                            break;
                    }
                    break;
                // Ladeschaufel uses the same Loeffel slot but writes LSdimensions for Dimensions
                // without consulting the attachment type.
                case eGeneralizedEntity.Ladeschaufel:
                    // get current filename object path
                    curType = GetFullPathOfCurrentSubEntity(what, fct, how);
                    toPath = curType;
                    newType = toPath.Replace("current", "modified");
                    cpyPath = Directory.GetParent(newType).FullName;
                    if (!Directory.Exists(cpyPath))
                    {
                        Directory.CreateDirectory(cpyPath);
                    }
                    System.IO.File.Copy(curType, newType, true);
                    File.AppendAllText(Path.Combine(cpyPath, "ChangeLog.txt"), DateTime.Now.ToString() + ": " + changeLogText + "\r\n");
                    switch (fct)
                    {
                        case eFileContentType.Attributes:
                            CL_LoeffelAttributes atts = (myObject as CL_Löffel).Attributes.Clone();
                            Cl_XmlSerDeser<CL_LoeffelAttributes>.SerializeXmlFile(curType, atts);
                            break;
                        case eFileContentType.Dimensions:
                            talreLia.Cl_LoadingShovelDimensions dim = (myObject as CL_Löffel).LSdimensions.Clone();
                            Cl_XmlSerDeser<talreLia.Cl_LoadingShovelDimensions>.SerializeXmlFile(curType, dim);
                            break;
                        case eFileContentType.Sensors:
                            CL_LoeffelSensors sens = (myObject as CL_Löffel).Sensors.Clone();
                            Cl_XmlSerDeser<CL_LoeffelSensors>.SerializeXmlFile(curType, sens);
                            break;
                    }
                    break;
                // Machine parts: after the backup, CL_Machine writes the part through its own
                // Serialize methods, and the target file is chosen there rather than passed from
                // here.
                case eGeneralizedEntity.Bagger:
                    // get current filename object path
                    curType = GetFullPathOfCurrentSubEntity(what, fct, how);
                    toPath = curType;
                    newType = toPath.Replace("current", "modified");
                    cpyPath = Directory.GetParent(newType).FullName;
                    if (!Directory.Exists(cpyPath))
                    {
                        Directory.CreateDirectory(cpyPath);
                    }
                    System.IO.File.Copy(curType, newType, true);
                    File.AppendAllText(Path.Combine(cpyPath, "ChangeLog.txt"), DateTime.Now.ToString() + ": " + changeLogText + "\r\n");
                    switch (fct)
                    {
                        case eFileContentType.Attributes:
                            (myObject as CL_Machine).SerializeAttributes();
                            break;
                        case eFileContentType.Dimensions:
                            (myObject as CL_Machine).SerializeDimensions();
                            break;
                        case eFileContentType.Sensors:
                            (myObject as CL_Machine).SerializeSensors();
                            break;
                        case eFileContentType.Connections:
                            (myObject as CL_Machine).SerializeConnections();
                            break;
                    }
                    break;
                // Same steps as Bagger; both read the shared Machine slot, so the Raupe and Bagger
                // branches act on the same object.
                case eGeneralizedEntity.Raupe:
                    // get current filename object path
                    curType = GetFullPathOfCurrentSubEntity(what, fct, how);
                    toPath = curType;
                    newType = toPath.Replace("current", "modified");
                    cpyPath = Directory.GetParent(newType).FullName;
                    if (!Directory.Exists(cpyPath))
                    {
                        Directory.CreateDirectory(cpyPath);
                    }
                    System.IO.File.Copy(curType, newType, true);
                    File.AppendAllText(Path.Combine(cpyPath, "ChangeLog.txt"), DateTime.Now.ToString() + ": " + changeLogText + "\r\n");
                    switch (fct)
                    {
                        case eFileContentType.Attributes:
                            (myObject as CL_Machine).SerializeAttributes();
                            break;
                        case eFileContentType.Dimensions:
                            (myObject as CL_Machine).SerializeDimensions();
                            break;
                        case eFileContentType.Sensors:
                            (myObject as CL_Machine).SerializeSensors();
                            break;
                        case eFileContentType.Connections:
                            (myObject as CL_Machine).SerializeConnections();
                            break;
                    }
                    break;
                // Rover has a single file: any content type backs up and rewrites Rover.xml with a
                // clone of the Rover object.
                case eGeneralizedEntity.Rover:
                    // get current filename object path
                    curType = GetFullPathOfCurrentSubEntity(what, fct, how);
                    toPath = curType;
                    newType = toPath.Replace("current", "modified");
                    cpyPath = Directory.GetParent(newType).FullName;
                    if (!Directory.Exists(cpyPath))
                    {
                        Directory.CreateDirectory(cpyPath);
                    }
                    System.IO.File.Copy(curType, newType, true);
                    File.AppendAllText(Path.Combine(cpyPath, "ChangeLog.txt"), DateTime.Now.ToString() + ": " + changeLogText + "\r\n");

                    CL_Rover ror = (myObject as CL_Rover).Clone();
                    Cl_XmlSerDeser<CL_Rover>.SerializeXmlFile(curType, ror);
                    break;
                // Gewerk files are imported like Baustelle files; Ebene, PointsAndLines and
                // AbsteckpunkteXml match a case but change nothing.
                case eGeneralizedEntity.Gewerk:
                    // get current filename object path
                    curType = GetFullPathOfCurrentSubEntity(what, fct, how);
                    // An empty path means no file name is stored for this part; returning here
                    // also skips the summary entry at the end.
                    if (string.IsNullOrEmpty(curType))
                        return;
                    toPath = curType;
                    newType = toPath.Replace("current", "modified");
                    cpyPath = Directory.GetParent(newType).FullName;
                    if (!Directory.Exists(cpyPath))
                    {
                        Directory.CreateDirectory(cpyPath);
                    }
                    switch (fct)
                    {
                        case eFileContentType.DGM1:
                            UpdateConfigForFile(curType, fromPath,
                                fct,
                                changeLogText);
                            break;
                        case eFileContentType.DGM2:
                            UpdateConfigForFile(curType, fromPath,
                                fct,
                                changeLogText);
                            break;
                        case eFileContentType.dxf:
                            UpdateConfigForFile(curType, fromPath,
                                fct,
                                changeLogText);
                            break;
                        case eFileContentType.Ebene:
                            break;
                        case eFileContentType.PointsAndLines:
                            break;
                        case eFileContentType.AbsteckpunkteKoo:
                            UpdateConfigForFile(curType, fromPath,
                                fct,
                                changeLogText);
                            break;
                        case eFileContentType.AbsteckpunkteXml:
                            break;
                    }
                    break;
                // Stab backs up and rewrites Default.xml in the Stab folder, as resolved by
                // GetFullPathOfCurrentSubEntity.
                case eGeneralizedEntity.Stab:
                    // get current filename object path
                    curType = GetFullPathOfCurrentSubEntity(what, fct, how);
                    toPath = curType;
                    newType = toPath.Replace("current", "modified");
                    cpyPath = Directory.GetParent(newType).FullName;
                    if (!Directory.Exists(cpyPath))
                    {
                        Directory.CreateDirectory(cpyPath);
                    }
                    System.IO.File.Copy(curType, newType, true);
                    File.AppendAllText(Path.Combine(cpyPath, "ChangeLog.txt"), DateTime.Now.ToString() + ": " + changeLogText + "\r\n");

                    CL_Stab sta = (myObject as CL_Stab).Clone();
                    Cl_XmlSerDeser<CL_Stab>.SerializeXmlFile(curType, sta);

                    break;
            }

            // Runs for every entity that did not return early, including those no case handled,
            // for which curType is still empty.
            string modifiedChangelogText = "Changes in: " + curType + "\r\n";

            // The global log lives in the modified folder under the data root, e.g.
            // root\modified\ChangeLog.txt; this call does not create that folder itself, unlike
            // WriteChangeLog.
            File.AppendAllText(Path.Combine(Directory.GetParent(CL_GalvoNix_Global.m_clUserConfig.DefaultPath).FullName,
                                            "modified", "ChangeLog.txt"),
                                            DateTime.Now.ToString() + ": " + modifiedChangelogText);

        }

        /// <summary>
        /// Replaces a stored file with an imported one while keeping history. src is the current
        /// path from GetFullPathOfCurrentSubEntity; if it is an existing folder, which happens when
        /// no file name was stored, the import is just copied in. Otherwise the previous modified
        /// copy moves to deleted, the current file moves to modified, and the import is copied into
        /// the current folder. Both branches log to the mirror folder and to the global
        /// modified\ChangeLog.txt.
        /// </summary>
        public static void UpdateConfigForFile(string src,
                                                                   string fromPath,
                                                                   eFileContentType fct,
                                                                   string changeLogText)
        {
            // The new file keeps the import's name, not the replaced one: importing dgm_new.xml
            // over current\...\dgm_old.xml leaves dgm_new.xml in current and dgm_old.xml in
            // modified.
            string fileName = string.IsNullOrEmpty(fromPath) ? string.Empty : Path.GetFileName(fromPath);
            // Mirror path in modified, built by replacing every occurrence of current.
            string newType = src.Replace("current", "modified");

            // only copy file to modified
            if (Directory.Exists(src))
            {
                // Folder branch: nothing is moved; the import is copied in and overwrites a file
                // of the same name there.
                string toPath = Path.Combine(src, fileName);

                File.Copy(fromPath, toPath, true);

                //write change in modified change log
                if (!Directory.Exists(newType)) Directory.CreateDirectory(newType);
                // In this branch the mirror of the folder itself receives ChangeLog.txt, e.g.
                // modified\Baustelle\A\ChangeLog.txt.
                File.AppendAllText(Path.Combine(newType, "ChangeLog.txt"), DateTime.Now.ToString() + ": " + changeLogText + "\r\n");

                //write change all change log
                string modifiedChangelogText = "Datei vom Typ " + fct.ToString() + "\r\nimportiert von\r\n" + fromPath + "\r\n";
                File.AppendAllText(Path.Combine(Directory.GetParent(CL_GalvoNix_Global.m_clUserConfig.DefaultPath).FullName,
                                                "modified", "ChangeLog.txt"),
                                                DateTime.Now.ToString() + ": " + modifiedChangelogText);
            }
            else // move current file to modified directory and copy new file to current directory
            {
                // path of the file in deleted directory
                string deletedType = src.Replace("current", "deleted");
                // original file name
                string oldFileName = Path.GetFileName(src);
                // actual directory that contains last file
                string curDir = Directory.GetParent(src).FullName;
                // modified directory
                string newDir = Directory.GetParent(newType).FullName;
                // Mirror folders of the file's folder in modified and deleted; the deleted one is
                // created only when an older modified copy has to be retired.
                string delDir = Directory.GetParent(deletedType).FullName;

                // if file already exists in modified then move it to deleted directory
                if (File.Exists(newType))
                {
                    // if deleted directory does not exists, create it
                    if (!Directory.Exists(delDir))
                    {
                        Directory.CreateDirectory(delDir);
                    }

                    // When deleted already holds a file of that name, the older modified copy is
                    // moved there with a _yyyyMMdd_HHmmss suffix so the existing deleted file
                    // stays; if that move fails the error is ignored and the modified copy stays
                    // in place.
                    if (File.Exists(deletedType))
                    {
                        try
                        {
                            File.Move(newType, deletedType + string.Format("_{0:yyyyMMdd_HHmmss}", DateTime.Now));
                        }
                        catch { }
                    }
                    else
                        File.Move(newType, deletedType);
                }

                //move existing file from "current" persistance folder to "modified" persistance folder
                try
                {
                    // Retires the current file to modified; if the move fails, for example because
                    // a modified copy is still there, the error is swallowed and the current file
                    // stays. The following Copy overwrites, so an import with the same name then
                    // replaces the current file directly.
                    File.Move(src, newType);
                }
                catch { }

                //copy file from temporary or import/export folder to "current" directory incl. new name
                File.Copy(fromPath, Path.Combine(curDir, fileName), true);
                //write change in modified change log
                File.AppendAllText(Path.Combine(newDir, "ChangeLog.txt"), DateTime.Now.ToString() + ": " + changeLogText + "\r\n");

                //write change all change log
                string modifiedChangelogText = "Datei vom Typ " + fct.ToString() + "\r\nimportiert von\r\n" + fromPath + "\r\n";
                // The global entry is written in German with the content type name and the source
                // path, as in the folder branch.
                File.AppendAllText(Path.Combine(Directory.GetParent(CL_GalvoNix_Global.m_clUserConfig.DefaultPath).FullName,
                                                "modified", "ChangeLog.txt"),
                                                DateTime.Now.ToString() + ": " + modifiedChangelogText);
            }
        }

        /// <summary>
        /// this function writes an entry about a created, deleted, exported or imported object to the change log
        /// </summary>
        /// <param name="what">type of the object</param>
        /// <param name="action">kind of transfer</param>
        /// <param name="nameOfMainObject">name of the object</param>
        /// <param name="nameOfSubObject">name of the sub object, if any</param>
        /// <param name="nameAs">new name of the object, if any</param>
        public static void WriteChangeLog(eGeneralizedEntity what, eTransferMode action, string nameOfMainObject, string nameOfSubObject, string nameAs)
        {
            // retcode
            string cLEntry = string.Empty;
            // Composes one German sentence for the global modified\ChangeLog.txt. E.g. Gewerk,
            // created, main B1, sub G1 gives "neues Gewerk angelegt: B1/G1"; Bagger, exported,
            // main M1, no sub, nameAs M2 gives "Bagger M1 exportiert als M2".
            string w = what.ToString();
            string n = nameOfMainObject;
            string nas = nameAs;
            string new_ = string.Empty;

            // if nameOfSubObject is set, pass this to nameOfMainObject
            if (!string.IsNullOrEmpty(nameOfSubObject))
            {
                // With a sub object both names get the main name as prefix: main B1, sub G1,
                // nameAs G2 give n = B1/G1 and nas = B1/G2.
                n += "/" + nameOfSubObject;
                nas = nameOfMainObject + "/" + nameAs;
            }

            // The article follows the grammatical gender of the German entity name; Stab, Ebene
            // and None get none, so created entries for them start directly with the name.
            switch(what)
            {
                case eGeneralizedEntity.Baustelle:
                case eGeneralizedEntity.Raupe:
                case eGeneralizedEntity.Ladeschaufel:
                    new_ = "neue ";
                    break;
                case eGeneralizedEntity.Gewerk:
                case eGeneralizedEntity.Anbaugeraet:
                case eGeneralizedEntity.Schild:
                    new_ = "neues ";
                    break;
                case eGeneralizedEntity.Bagger:
                case eGeneralizedEntity.Rover:
                    new_ = "neuer ";
                    break;
            }
           
            // deleted ignores nameAs; exported and imported append the new name only when nameAs
            // is not empty; eTransferMode.none leaves the entry empty.
            switch (action)
            {
                case eTransferMode.created:
                    cLEntry = new_ + w + " angelegt: " + n;
                    break;
                case eTransferMode.deleted:
                    cLEntry = w + " gelöscht: " + n;
                    break;
                case eTransferMode.exported:
                    cLEntry = w + " " + n + " exportiert";
                    if (!string.IsNullOrEmpty(nameAs))
                        cLEntry += " als " + nas;
                    break;
                case eTransferMode.imported:
                    cLEntry = w + " " + n + " importiert";
                    if(!string.IsNullOrEmpty(nameAs))
                        cLEntry += " als " + nas;
                    break;
            }

            // create modified directory if it does not exist
            if (!Directory.Exists(Path.Combine(Directory.GetParent(CL_GalvoNix_Global.m_clUserConfig.DefaultPath).FullName, "modified")))
                Directory.CreateDirectory(Path.Combine(Directory.GetParent(CL_GalvoNix_Global.m_clUserConfig.DefaultPath).FullName, "modified"));

            //write change all change log
            File.AppendAllText(Path.Combine(Directory.GetParent(CL_GalvoNix_Global.m_clUserConfig.DefaultPath).FullName,
                                            "modified", "ChangeLog.txt"),
                                            DateTime.Now.ToString() + ": " + cLEntry +"\r\n");
        }

        /// <summary>
        /// moves a file from the current to the deleted directory and writes the change log
        /// </summary>
        /// <param name="src">path of the file in the current directory</param>
        /// <param name="fct">content type of the file</param>
        /// <param name="changeLogText">text for the change log</param>
        public static void DeleteConfigForFile(string src,
                                                               eFileContentType fct,
                                                               string changeLogText)
        {
            // Retires a current file to deleted; an existing folder at src is left alone.
            // Otherwise an older deleted copy of the same name is first renamed with a
            // _yyyyMMdd_HHmmss suffix, then src moves to the mirrored deleted path, so the newest
            // retired version keeps the plain name. The move of src is not guarded, so src must
            // exist as a file.
            if (Directory.Exists(src))
            {
            }
            else // move and store in deleted directory
            {
                // get source path
                string deletedType = src.Replace("current", "deleted");
                // original file name
                string oldFileName = Path.GetFileName(src);
                // actual directory that contains last file
                string curDir = Directory.GetParent(src).FullName;
                // deleted directory
                string newDir = Directory.GetParent(deletedType).FullName;

                // if deletedType does not exists, create it
                if (!Directory.Exists(newDir))
                {
                    // Creates the mirrored deleted folder, e.g. root\deleted\Baustelle\A for a
                    // file in root\current\Baustelle\A.
                    Directory.CreateDirectory(newDir);
                }

                // if file already exists in deleted then save it as outdated
                if (File.Exists(deletedType))
                {
                    // The timestamp suffix keeps earlier deletions of the same file side by side.
                    File.Move(deletedType, deletedType + string.Format("_{0:yyyyMMdd_HHmmss}", DateTime.Now));
                }


                //move existing file from "current" persistance folder to "deleted" persistance folder
                File.Move(src, deletedType);

                // Koo point files have an XML companion in the same folder: for FestpunkteKoo the
                // Festpunkte.xml beside it is retired the same way, including the timestamped
                // rename of an older deleted copy. A missing companion is skipped.
                if (fct == eFileContentType.FestpunkteKoo)
                {
                    // also move and delete Festpunkte.xml if available
                    string fp_xml_src = Path.Combine(curDir, "Festpunkte.xml");
                    string fp_xml_deletedType = Path.Combine(newDir, "Festpunkte.xml");
                    if (File.Exists(fp_xml_deletedType))
                        File.Move(fp_xml_deletedType, fp_xml_deletedType + string.Format("_{0:yyyyMMdd_HHmmss}", DateTime.Now));
                    if (File.Exists(fp_xml_src))
                        File.Move(fp_xml_src, fp_xml_deletedType);
                }


                // Same companion handling for AbsteckpunkteKoo and its Absteckpunkte.xml.
                if (fct == eFileContentType.AbsteckpunkteKoo)
                {
                    // also move and delete Absteckpunkte.xml if available
                    string fp_xml_src = Path.Combine(curDir, "Absteckpunkte.xml");
                    string fp_xml_deletedType = Path.Combine(newDir, "Absteckpunkte.xml");
                    if (File.Exists(fp_xml_deletedType))
                        File.Move(fp_xml_deletedType, fp_xml_deletedType + string.Format("_{0:yyyyMMdd_HHmmss}", DateTime.Now));
                    if (File.Exists(fp_xml_src))
                        File.Move(fp_xml_src, fp_xml_deletedType);
                }

                //write change all change log
                string modifiedChangelogText = "Datei vom Typ " + fct.ToString() + "\r\ngelöscht\r\n";
                // This global entry goes to deleted\ChangeLog.txt under the data root, not to the
                // modified log that the import methods write.
                File.AppendAllText(Path.Combine(Directory.GetParent(CL_GalvoNix_Global.m_clUserConfig.DefaultPath).FullName,
                                                "deleted", "ChangeLog.txt"),
                                                DateTime.Now.ToString() + ": " + modifiedChangelogText);
            }
        }

        #endregion
    }
}
