/*
 * Holds one project's name, its folder in Path, and the file names kept in Lokalisierung and
 * Festpunkte. Instances are created empty or from a name under DefaultPath, duplicated with Clone
 * or Copy, and reset with Clear. GetFilenamesFromDirectory fills the two file names by scanning a
 * folder for known extensions. StoreFilesInDirectory creates the folder in Path and copies given
 * source files into it.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using GalvoNix;

namespace GalvoNix
{
	public class CL_Baustelle
	{
        public enum eFile
        {
            Festpunkte = 0,
			Lokalisierung = 1,
			None = 2
        }

        //Eigenschaften des aktuell geladenen Projektes
        public DateTime Created { get; set; }
        /// <summary>
        /// No constructor or method shown here sets Changed, so it keeps its default unless a
        /// caller assigns it.
        /// </summary>
        public DateTime Changed { get; set; }
        public string Name { get; set; }
        public string Path { get; set; }
        public string Lokalisierung { get; set; }
        public string Festpunkte { get; set; }

        public CL_Baustelle()
        {
            Name = string.Empty;
            Path = string.Empty;
            Lokalisierung = string.Empty;
            Festpunkte = string.Empty;
            Created = DateTime.Now;
        }

        /// <summary>
        /// Path is fixed at construction to DefaultPath combined with name, so it equals
        /// BaustellenPath until Name or Path changes; name "A1" gives DefaultPath followed by "A1".
        /// </summary>
        public CL_Baustelle(string name)
        {
            Name = name;
            Path = System.IO.Path.Combine(DefaultPath, name);
            Lokalisierung = string.Empty;
            Festpunkte = string.Empty;
            Created = DateTime.Now;
        }

        //Methode liefert eine neue Instanz der Klasse mit den aktuell belegten Werten
        public CL_Baustelle Clone()
        {
            // Starts from the parameterless constructor, then overwrites five values; Changed is
            // not copied and keeps its default.
            CL_Baustelle baustelle = new CL_Baustelle();

            baustelle.Name = Name;
            baustelle.Path = Path;
            baustelle.Lokalisierung = Lokalisierung;
            baustelle.Festpunkte = Festpunkte;
            baustelle.Created = Created;

            return baustelle;
        }

        //Methode zum Kopieren einer anderen Instanz auf die aktuelle Instanz
        public void Copy(CL_Baustelle clFromBaustelle)
        {
            // A null argument throws NullReferenceException before any property changes.
            Name = clFromBaustelle.Name;
            Path = clFromBaustelle.Path;
            Lokalisierung = clFromBaustelle.Lokalisierung;
            Festpunkte = clFromBaustelle.Festpunkte;
            Created = clFromBaustelle.Created;
        }

        //Methode zum löschen aller Eigenschaften
        public void Clear()
        {
            Name = string.Empty;
            Path = string.Empty;
            Lokalisierung = string.Empty;
            Festpunkte = string.Empty;
            // Created is set to the current time rather than emptied, as in the parameterless
            // constructor.
            Created = DateTime.Now;
        }

        public string DefaultPath
        {
            get
            {
                // DefaultPath ends with a backslash, so Path.Combine with a name simply appends
                // the name.
                return @"C:\obmeno-pilot-data\current\Baustelle\";
            }
        }

        internal string BaustellenPath
        {
            get
            {
                return System.IO.Path.Combine(DefaultPath, this.Name);
            }
        }

        // Die Files im Directory suchen und im Path, Festpunkte und Lokalisierung ablegen
        internal void GetFilenamesFromDirectory(string csDirectoryPath)
        {
            // Any exception during the scan is swallowed, which can leave Path set and the file
            // names only partly filled.
            try
            {
                // A missing folder returns at once and leaves Path and both file names unchanged.
                if (!Directory.Exists(csDirectoryPath))
                {
                    return;
                }
                // Both file names are reset before scanning, so a folder without matching files
                // leaves them empty.
                Path = csDirectoryPath;
                Lokalisierung = string.Empty;
                Festpunkte = string.Empty;
                bool bHoehe = false;
                foreach (string FileName in Directory.GetFiles(Path)) 
                {
                    // Extensions are lower-cased first, so ".LOC" also matches. The .loc, .utm and
                    // .loc_trans extensions all write to Lokalisierung, so when several exist the
                    // file listed last by Directory.GetFiles wins; the same holds for .koo files
                    // and Festpunkte. Only the file name without the folder is stored.
                    if (System.IO.Path.GetExtension(FileName).ToLower() == ".loc")
                    {
                        Lokalisierung = System.IO.Path.GetFileName(FileName);
                    }
                    if (System.IO.Path.GetExtension(FileName).ToLower() == ".utm")
                    {
                        Lokalisierung = System.IO.Path.GetFileName(FileName);
                    }
                    if (System.IO.Path.GetExtension(FileName).ToLower() == ".loc_trans")
                    {
                        Lokalisierung = System.IO.Path.GetFileName(FileName);
                    }
                    if (System.IO.Path.GetExtension(FileName).ToLower() == ".koo")
                    {
                       Festpunkte = System.IO.Path.GetFileName(FileName);
                        bHoehe = true;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Expects Path to be set; each source keeps its own file name in Path, and an existing
        /// file of that name is overwritten.
        /// </summary>
        internal void StoreFilesInDirectory(string festpunktePath, string lokalisierungsPath)
        {
            // Directory erstellen
            if (!Directory.Exists(Path))
            {
                try
                {
                    // If the folder cannot be created, nothing is copied and nothing is logged.
                    Directory.CreateDirectory(Path);
                }
                catch
                {
                    return;
                }
            }
            
            // Festpunktdatei kopieren
            try
            {
                // Each copy has its own try block, so a failed Festpunkte copy is logged and the
                // Lokalisierung copy is still tried; a null or empty source path is skipped.
                if (!string.IsNullOrEmpty(festpunktePath))
                {
                    File.Copy(festpunktePath, System.IO.Path.Combine(Path, System.IO.Path.GetFileName(festpunktePath)), true);
                }
                
            }
            catch (Exception ex)
            {
                obmeno.Util.Logger.writeToLogFile("Copy fehlgeschlagen; Exception: "+ex.Message);
            }
            // Lokalisierungsdatei kopieren
            try
            {
                if (!string.IsNullOrEmpty(lokalisierungsPath))
                {
                    File.Copy(lokalisierungsPath, System.IO.Path.Combine(Path, System.IO.Path.GetFileName(lokalisierungsPath)), true);
                }
                
            }
            catch (Exception ex)
            {
                obmeno.Util.Logger.writeToLogFile("Copy fehlgeschlagen; Exception: "+ex.Message);
            }
        }

    }
}
