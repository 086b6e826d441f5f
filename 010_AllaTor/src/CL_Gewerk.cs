/*
 * Models one Gewerk folder beneath the current Baustelle: its Path, the names of its DXF, DGM,
 * Absteckpunkte and layer files, and the subfolders DGM1, DGM2, Ebene, Media and EigeneDGM. Two
 * path notions exist side by side. Path is set explicitly by the name constructor, Set, Create or
 * GetFilenamesFromDirectory. DefaultPath and GewerkPath are recomputed on every read from the
 * Baustelle held in CL_GalvoNix_Global.m_clUserConfig. The subfolder getters build on Path and
 * create their folder on first read, so Path should be set before they are used.
 */
using System;
using System.IO;

namespace GalvoNix
{
    /// <summary>
    ///     OBMENO-Gewerk savety class 
    /// </summary>
    public class CL_Gewerk
    {
        #region Properties
        /// <summary>
        /// Create-Date
        /// </summary>
        public DateTime Created { get; set; }

        /// <summary>
        /// Change-Date
        /// </summary>
        public DateTime Changed { get; set; }

        /// <summary>
        /// Name of Gewerk - (This name is the same as the directory name.)
        /// </summary>
        public string Name { get; set; }

        //----------------------------------------------

        /// <summary>
        /// The Path of the Gewerk.
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        /// Just the name of the DXF-File.
        /// </summary>
        public string Dxf { get; set; }

        /// <summary>
        /// Just the name of the Geländemodel1-File.
        /// </summary>
        public string Dgm1 { get; set; }

        /// <summary>
        /// Just the name of the Geländemodel2-File.
        /// </summary>
        public string Dgm2 { get; set; }

        /// <summary>
        /// Just the name of the Absteckpunkt-File.
        /// </summary>
        public string Absteckpunkte { get; set; }

        public string Medien { get; set; }

        public string Ebene { get; set; }

        public string Layer { get; set; }

        #endregion

        #region MemberFunktionen

        public CL_Gewerk()
        {
            // All names and Path start empty; unlike the name constructor, this one does not read
            // the global configuration, which lets Clone run before any configuration is loaded.
            Name = string.Empty;
            Path = string.Empty;
            Dxf = string.Empty;
            Dgm1 = string.Empty;
            Dgm2 = string.Empty;
            Ebene = string.Empty;
            Medien = string.Empty;
            Absteckpunkte = string.Empty;
            Layer = string.Empty;
            Created = DateTime.Now;
        }

        /// <summary>
        /// DefaultPath reads the global user configuration, so
        /// CL_GalvoNix_Global.m_clUserConfig and its Baustelle must be set before this
        /// constructor runs.
        /// </summary>
        public CL_Gewerk(string name)
        {
            Name = name;
            // Example: with Baustelle Nord in the configuration and name Erdbau, Path becomes the
            // Baustelle's DefaultPath followed by Nord, Gewerk and Erdbau.
            Path = System.IO.Path.Combine(DefaultPath, name);
            Dxf = string.Empty;
            Dgm1 = string.Empty;
            Dgm2 = string.Empty;
            Ebene = string.Empty;
            Medien = string.Empty;
            Absteckpunkte = string.Empty;
            Layer = string.Empty;
            Created = DateTime.Now;
        }

        public CL_Gewerk Clone()
        {
            // The new instance's Created is replaced by the original's below, so a clone keeps its
            // creation time.
            CL_Gewerk clGewerk = new CL_Gewerk();

            clGewerk.Name = Name;
            clGewerk.Path = Path;
            clGewerk.Dxf = Dxf;
            clGewerk.Dgm1 = Dgm1;
            clGewerk.Dgm2 = Dgm2;
            clGewerk.Ebene = Ebene;
            clGewerk.Medien = Medien;
            clGewerk.Absteckpunkte = Absteckpunkte;
            clGewerk.Layer = Layer;
            clGewerk.Created = Created;

            return clGewerk;
        }

        /// <summary>
        /// Kopiert die Eigenschaften in dieses Objekt.
        /// </summary>
        public void Copy(CL_Gewerk clFromGewerk)
        {
            // Overwrites Path and all file names in place; clFromGewerk must not be null.
            Name = clFromGewerk.Name;
            Path = clFromGewerk.Path;
            Dxf = clFromGewerk.Dxf;
            Dgm1 = clFromGewerk.Dgm1;
            Dgm2 = clFromGewerk.Dgm2;
            Ebene = clFromGewerk.Ebene;
            Medien = clFromGewerk.Medien;
            Absteckpunkte = clFromGewerk.Absteckpunkte;
            Layer = clFromGewerk.Layer;
            Created = clFromGewerk.Created;
        }

        /// <summary>
        /// Alles löschen.
        /// </summary>
        public void Clear()
        {
            // After clearing, only Created holds a value, stamped with the current time.
            Name = string.Empty;
            Path = string.Empty;
            Dxf = string.Empty;
            Dgm1 = string.Empty;
            Dgm2 = string.Empty;
            Ebene = string.Empty;
            Medien = string.Empty;
            Layer = string.Empty;
            Absteckpunkte = string.Empty;
            Created = DateTime.Now;
        }
        #endregion

        #region allgemeine Funktionen der Class

        /// <summary>
        /// Selects a file kind for GetFullFileName; only Dgm1, Dgm2, Ebene and Medien map to a
        /// subfolder there, and every other value resolves against Path itself.
        /// </summary>
        public enum eFile
        {
            Root, Dxf, Dgm1, Dgm2, Dgm, Ebene, Absteckpunkte, PointAndLines, Medien, Layer
        }

        public string DefaultPath
        {
            get
            {
                // Throws NullReferenceException when m_clUserConfig or its Baustelle is null;
                // otherwise it joins the Baustelle's DefaultPath, the Baustelle's name and Gewerk.
                return System.IO.Path.Combine(CL_GalvoNix_Global.m_clUserConfig.Baustelle.DefaultPath, CL_GalvoNix_Global.m_clUserConfig.Baustelle.Name, "Gewerk");
            }
        }

        internal string GewerkPath
        {
            get
            {
                // Follows the global Baustelle, so it equals Path only when Path was built from
                // the same Baustelle folder, e.g. by Set with the Baustelle's DefaultPath plus its
                // name.
                return System.IO.Path.Combine(DefaultPath, Name);
            }
        }

        public string Default_PointAndLines
        {
            get
            {
                return "PointsAndLines.xml";
            }
        }

        internal string PointsAndLinesPath
        {
            get
            {
                // Built on GewerkPath, whereas GetFullFileName(eFile.PointAndLines) and
                // StoreFilesInDirectory use Path; both point at the same file only while those two
                // folders agree.
                return System.IO.Path.Combine(GewerkPath, Default_PointAndLines);
            }
        }

        public string DXF_Path
        {
            get
            {
                // Returns the Gewerk folder itself, not a file path; the DXF file sits directly in
                // that folder.
                return GewerkPath;
            }
        }

        /// <summary>
        /// DGM Paths
        /// </summary>
        public string DGM1_Path
        {
            get
            {
                // Reading this property creates the folder if it is missing; with an empty Path,
                // Combine yields the bare name DGM1, which is relative to the process's working
                // directory.
                string path = System.IO.Path.Combine(Path, "DGM1");
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
                return path;
            }

        }

        public string Ebene_Path
        {
            get
            {
                string path = System.IO.Path.Combine(Path, "Ebene");
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
                return path;
            }

        }

        public string DGM2_Path
        {
            get
            {
                string path = System.IO.Path.Combine(Path, "DGM2");
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
                return path;
            }

        }

        public string DGM_Path
        {
            get
            {
                // EigeneDGM is created only through this getter; Create does not read it.
                string path = System.IO.Path.Combine(Path, "EigeneDGM");
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
                return path;
            }

        }

        /// <summary>
        /// Medien Paths
        /// </summary>
        public string Medien_Path
        {
            get
            {
                // The folder on disk is named Media, although the property is called Medien_Path.
                string path = System.IO.Path.Combine(Path, "Media");
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>
        /// Returns empty while no DXF name is known; otherwise it replaces the last extension with
        /// .lay under GewerkPath, e.g. plan.v2.dxf becomes plan.v2.lay. Dxf must contain a dot,
        /// since LastIndexOf returns -1 otherwise and Substring then throws.
        /// </summary>
        public string Layer_FilePath
        {
            get
            {
                if (string.IsNullOrEmpty(Dxf))
                    return string.Empty;
                else
                    return System.IO.Path.Combine(GewerkPath, Dxf.Substring(0, Dxf.LastIndexOf(".")) + ".lay");
            }
        }

        public string GetFullFileName(eFile _eFile, string csFilename)
        {
            // Files default to Path; the four kinds with their own subfolder replace it, e.g.
            // (Dgm1, a.dg1) gives Path, DGM1, a.dg1 and creates DGM1 if it is missing.
            string strEnde = Path;

            switch (_eFile)
            {
                case eFile.Dgm1: strEnde = DGM1_Path; break;
                case eFile.Dgm2: strEnde = DGM2_Path; break;
                case eFile.Ebene: strEnde = Ebene_Path; break;
                case eFile.Medien: strEnde = Medien_Path; break;
                default: break;
            }

            return System.IO.Path.Combine(strEnde, csFilename);
        }

        public string GetFullFileName(eFile _eFile)
        {
            // Looks up the stored name for the chosen kind and passes it to the other overload.
            // When the name is empty, as always for Root, Dgm and Ebene, Combine returns the
            // folder alone, e.g. Ebene gives Ebene_Path.
            string strEnde = string.Empty;

            switch (_eFile)
            {
                case eFile.Root: strEnde = string.Empty; break;
                case eFile.Dxf: strEnde = Dxf; break;
                case eFile.Dgm1: strEnde = Dgm1; break;
                case eFile.Dgm2: strEnde = Dgm2; break;
                case eFile.Absteckpunkte: strEnde = Absteckpunkte; break;
                case eFile.Layer: strEnde = Layer; break;
                // The points-and-lines file always has the fixed name PointsAndLines.xml, resolved
                // here against Path.
                case eFile.PointAndLines: strEnde = Default_PointAndLines; break;
                case eFile.Medien: strEnde = Medien; break;
                default: break;
            }

            return GetFullFileName(_eFile, strEnde);
        }

        public string Root_FilePath(string csFileName)
        {
            return System.IO.Path.Combine(Path, csFileName);
        }

        public void Set(string csPathBaustelle, string csName)
        {
            // Only Name and Path change and no folder is created, e.g. Set of a Baustelle folder X
            // with name Erdbau gives X, Gewerk, Erdbau; the file names stay as they were.
            Name = csName;
            Path = System.IO.Path.Combine(csPathBaustelle, "Gewerk", csName);
        }

        public void Create(string csPathBaustelle, string csName)
        {
            // Clear runs first, so the new Gewerk starts with no file names and a fresh Created
            // time.
            Clear();

            Set(csPathBaustelle, csName);

            if (!Directory.Exists(Path))
                Directory.CreateDirectory(Path);

            // Reading DGM1_Path already creates that folder; the four blocks lay out DGM1, DGM2,
            // Ebene and Media under Path, but not EigeneDGM.
            if (!Directory.Exists(DGM1_Path))
                Directory.CreateDirectory(DGM1_Path);

            if (!Directory.Exists(DGM2_Path))
                Directory.CreateDirectory(DGM2_Path);

            if (!Directory.Exists(Ebene_Path))
                Directory.CreateDirectory(Ebene_Path);

            if (!Directory.Exists(Medien_Path))
                Directory.CreateDirectory(Medien_Path);
        }

        public void StoreFilesInDirectory(string absteckpunktePath, string dgm1Path, string dgm2Path, string dxfPath, string pointsAndLinesPath)
        {
            // Each copy sits in its own try, so a failure is logged and the remaining copies still
            // run; the file-name properties are not updated, which takes a call to
            // GetFilenamesFromDirectory.
            try
            {
                if (!string.IsNullOrEmpty(absteckpunktePath))
                {
                    // Copies into the root folder do not create Path: if it is missing they fail
                    // and are logged, while the later DGM1_Path and DGM2_Path reads create their
                    // folders, parents included.
                    System.IO.File.Copy(absteckpunktePath, System.IO.Path.Combine(Path, System.IO.Path.GetFileName(absteckpunktePath)), true);
                }
            }
            catch (Exception e)
            {
                obmeno.Util.Logger.writeToLogFile("Copy fehlgeschlagen; Exception: " + e.Message);
            }

            try
            {
                if (!string.IsNullOrEmpty(pointsAndLinesPath))
                {
                    // Whatever the source file is called, it is stored as PointsAndLines.xml,
                    // replacing any existing file.
                    System.IO.File.Copy(pointsAndLinesPath, System.IO.Path.Combine(Path, Default_PointAndLines), true);
                }
            }
            catch (Exception e)
            {
                obmeno.Util.Logger.writeToLogFile("Copy fehlgeschlagen; Exception: " + e.Message);
            }

            try
            {
                if (!string.IsNullOrEmpty(dxfPath))
                {
                    System.IO.File.Copy(dxfPath, System.IO.Path.Combine(Path, System.IO.Path.GetFileName(dxfPath)), true);
                }
            }
            catch (Exception e)
            {
                obmeno.Util.Logger.writeToLogFile("Copy fehlgeschlagen; Exception: " + e.Message);
            }

            try
            {
                if (!string.IsNullOrEmpty(dgm1Path))
                {
                    // DGM files go into their subfolder under their own names, and existing files
                    // are overwritten.
                    System.IO.File.Copy(dgm1Path, System.IO.Path.Combine(DGM1_Path, System.IO.Path.GetFileName(dgm1Path)), true);
                }
            }
            catch (Exception e)
            {
                obmeno.Util.Logger.writeToLogFile("Copy fehlgeschlagen; Exception: " + e.Message);
            }

            try
            {
                if (!string.IsNullOrEmpty(dgm2Path))
                {
                    System.IO.File.Copy(dgm2Path, System.IO.Path.Combine(DGM2_Path, System.IO.Path.GetFileName(dgm2Path)), true);
                }
            }
            catch (Exception e)
            {
                obmeno.Util.Logger.writeToLogFile("Copy fehlgeschlagen; Exception: " + e.Message);
            }
        }

        public void GetFilenamesFromDirectory(string csDirectoryPath)
        {
            // Any exception ends the scan silently, leaving whatever was assigned so far.
            try
            {
                // A missing folder leaves everything unchanged, Path included.
                if (!Directory.Exists(csDirectoryPath))
                    return;

                Path = csDirectoryPath;

                // Five names are reset before the scan; Medien and Ebene keep their previous
                // values.
                Dxf = string.Empty;
                Dgm1 = string.Empty;
                Dgm2 = string.Empty;
                Absteckpunkte = string.Empty;
                Layer = string.Empty;

                bool found = false;

                // Only the top level is scanned, and the else-if chain puts each file into at most
                // one slot. Both .dxf and .vdcl fill Dxf, and when several files share a slot the
                // last one returned by GetFiles wins.
                foreach (string file in Directory.GetFiles(csDirectoryPath))
                {
                    if (System.IO.Path.GetExtension(file).ToLower() == ".dxf")
                    {
                        Dxf = System.IO.Path.GetFileName(file);
                    }
                    else if (System.IO.Path.GetExtension(file).ToLower() == ".vdcl")
                    {
                        Dxf = System.IO.Path.GetFileName(file);
                    }
                    else if (System.IO.Path.GetExtension(file).ToLower() == ".koo")
                    {
                        Absteckpunkte = System.IO.Path.GetFileName(file);
                        found = true;
                    }
                    else if (System.IO.Path.GetExtension(file).ToLower() == ".lay")
                    {
                        Layer = System.IO.Path.GetFileName(file);
                    }
                    else { }
                }

                // DGM1 and DGM2 are each searched for .dg1 files, again keeping the last match; a
                // missing subfolder leaves its name empty.
                string dgm1path = System.IO.Path.Combine(csDirectoryPath, "DGM1");
                if (Directory.Exists(dgm1path))
                {
                    foreach (string file in Directory.GetFiles(dgm1path))
                    {
                        if (System.IO.Path.GetExtension(file).ToLower() == ".dg1")
                        {
                            Dgm1 = System.IO.Path.GetFileName(file);
                        }
                    }
                }

                string dgm2path = System.IO.Path.Combine(csDirectoryPath, "DGM2");
                if (Directory.Exists(dgm2path))
                {
                    foreach (string file in Directory.GetFiles(dgm2path))
                    {
                        if (System.IO.Path.GetExtension(file).ToLower() == ".dg1")
                        {
                            Dgm2 = System.IO.Path.GetFileName(file);
                        }
                    }
                }
            }
            catch
            {
            }
        }
        #endregion
    }
}
