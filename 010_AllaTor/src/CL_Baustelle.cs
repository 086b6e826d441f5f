/*
 * Describes one Baustelle as a folder on disk, together with the names of its Lokalisierung and
 * Festpunkte files. The object gets its values in one of two ways. A name places it under the
 * fixed DefaultPath. GetFilenamesFromDirectory points Path at an existing folder and reads the
 * file names back from the extensions found there. StoreFilesInDirectory copies chosen source
 * files into Path but leaves the name properties as they were, so a rescan is needed to see the
 * copied files. Clone, Copy and Clear move or reset the same five values: Name, Path,
 * Lokalisierung, Festpunkte and Created.
 */
using System;
using System.IO;

namespace AllaTor
{
    /// <summary>
    ///     OBMENO-Baustelle savety class 
    /// </summary>
    public class CL_Baustelle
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
        /// Name of Baustelle - (This name is the same as the directory name.)
        /// </summary>
        public string Name { get; set; }

        //----------------------------------------------

        /// <summary>
        /// The Path of the Baustelle.
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        /// Just the name of the Lokalisierungsfile.
        /// </summary>
        public string Lokalisierung { get; set; }

        /// <summary>
        /// Just the name of the Festpunktefile.
        /// </summary>
        public string Festpunkte { get; set; }

        #endregion

        #region MemberFunktionen

        public CL_Baustelle()
        {
            // The four strings start empty, so Path stays empty until a name constructor, Copy or
            // a directory scan sets it; Created takes the local time of construction.
            Name = string.Empty;
            Path = string.Empty;
            Lokalisierung = string.Empty;
            Festpunkte = string.Empty;
            Created = DateTime.Now;
        }

        public CL_Baustelle(string name)
        {
            Name = name;
            // Path is DefaultPath joined with the name, e.g. name Nord gives DefaultPath followed
            // by Nord; DefaultPath already ends in a separator, so Combine adds none.
            Path = System.IO.Path.Combine(DefaultPath, name);
            Lokalisierung = string.Empty;
            Festpunkte = string.Empty;
            Created = DateTime.Now;
        }

        public CL_Baustelle Clone()
        {
            // The parameterless constructor stamps Created with the current time; that value is
            // overwritten below, so the clone keeps the original's creation time.
            CL_Baustelle clBaustelle = new CL_Baustelle();

            clBaustelle.Name = Name;
            clBaustelle.Path = Path;
            clBaustelle.Lokalisierung = Lokalisierung;
            clBaustelle.Festpunkte = Festpunkte;
            clBaustelle.Created = Created;

            return clBaustelle;
        }

        /// <summary>
        /// Kopiert die Eigenschaften in dieses Objekt.
        /// </summary>
        public void Copy(CL_Baustelle clFromBaustelle)
        {
            // Overwrites this object's values in place; clFromBaustelle must not be null, or the
            // first assignment throws.
            Name = clFromBaustelle.Name;
            Path = clFromBaustelle.Path;
            Lokalisierung = clFromBaustelle.Lokalisierung;
            Festpunkte = clFromBaustelle.Festpunkte;
            Created = clFromBaustelle.Created;
        }

        /// <summary>
        /// Alles löschen.
        /// </summary>
        public void Clear()
        {
            Name = string.Empty;
            Path = string.Empty;
            Lokalisierung = string.Empty;
            Festpunkte = string.Empty;
            // Created is restamped with the current time rather than cleared.
            Created = DateTime.Now;
        }
        #endregion

        #region allgemeine Funktionen der Class

        internal string DefaultPath
        {
            get
            {
                return "C:\\obmeno-pilot-data\\current\\Baustelle\\";
            }
        }

        internal string BaustellenPath
        {
            get
            {
                // Recomputed from Name on every read; it matches Path after the name constructor
                // but can differ once GetFilenamesFromDirectory has pointed Path at another
                // folder.
                return System.IO.Path.Combine(DefaultPath, Name);
            }
        }


        public enum eFile
        {
            Festpunkte, Lokalisierung, None
        }


        /// <summary>
        /// Filenamen aus dem Ordner in die Eigenschaften der Klasse eintragen
        /// </summary>
        internal void GetFilenamesFromDirectory(string csDirectoryPath)
        {
            // Any exception while listing files is swallowed, leaving Path set and the names as
            // far as the scan got.
            try
            {
                // A missing folder leaves every property as it was, Path included.
                if (!Directory.Exists(csDirectoryPath))
                    return;

                Path = csDirectoryPath;

                // Both file names are reset before the scan, so a folder without matching files
                // ends with both empty.
                Lokalisierung = string.Empty;
                Festpunkte = string.Empty;
                bool found = false;

                // Only files directly in the folder are seen; when several files match the same
                // kind, the last one returned by GetFiles wins, and GetFiles gives no fixed order.
                foreach (string file in Directory.GetFiles(Path))
                {
                    // Extensions are compared lowercased, so a.LOC also matches; .loc, .utm and
                    // .loc_trans all land in Lokalisierung, and .koo lands in Festpunkte.
                    if (System.IO.Path.GetExtension(file).ToLower() == ".loc")
                    {
                        Lokalisierung = System.IO.Path.GetFileName(file);
                    }
                    if (System.IO.Path.GetExtension(file).ToLower() == ".utm")
                    {
                        Lokalisierung = System.IO.Path.GetFileName(file);
                    }
                    if (System.IO.Path.GetExtension(file).ToLower() == ".loc_trans")
                    {
                        Lokalisierung = System.IO.Path.GetFileName(file);
                    }
                    if (System.IO.Path.GetExtension(file).ToLower() == ".koo")
                    {
                        Festpunkte = System.IO.Path.GetFileName(file);
                        found = true;
                    }
                }
            }
            catch
            {
            }
        }

        internal void StoreFilesInDirectory(string festpunktePath, string lokalisierungsPath)
        {
            // If Path does not exist it is created; if creation fails, for example for an empty
            // Path, the method returns without copying or logging anything.
            if (!Directory.Exists(Path))
            {
                try
                {
                    Directory.CreateDirectory(Path);
                }
                catch
                {
                    return;
                }
            }
            // Each copy has its own try, so a failed Festpunkte copy is logged and the
            // Lokalisierung copy still runs.
            try
            {
                if (!string.IsNullOrEmpty(festpunktePath))
                {
                    // The target keeps the source's file name, and an existing file of that name
                    // is overwritten; the name properties are not updated here.
                    System.IO.File.Copy(festpunktePath, System.IO.Path.Combine(Path, System.IO.Path.GetFileName(festpunktePath)), true);
                }
            }
            catch (Exception e)
            {
                obmeno.Util.Logger.writeToLogFile("Copy fehlgeschlagen; Exception: " + e.Message);
            }

            try
            {
                if (!string.IsNullOrEmpty(lokalisierungsPath))
                {
                    System.IO.File.Copy(lokalisierungsPath, System.IO.Path.Combine(Path, System.IO.Path.GetFileName(lokalisierungsPath)), true);
                }
            }
            catch (Exception e)
            {
                obmeno.Util.Logger.writeToLogFile("Copy fehlgeschlagen; Exception: " + e.Message);
            }
        }

        #endregion
    }
}
