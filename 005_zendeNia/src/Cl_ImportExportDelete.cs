using aldenor.Tools;
using zendeNia.Global;
using zendeNia;
using SplashScreenClientLib.Interfaces;
using System.Linq;

using obmeno.Util;
using GalvoNix;
using DalteDex;
using OBMENOMessageBoxen;

using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

using Util;

namespace zendeNia
{
    /// <summary>
    /// Holds no state of its own besides cultInfo; it reads and writes shared state in Cl_Global
    /// instead. Gewerk operations act inside the Baustelle selected in Cl_Global.UserConfig, and
    /// Löffel, Schild and Ladeschaufel operations act inside the machine selected in
    /// Cl_Global.MachineUserConfig. Every dialog sets Cl_Global.NavigationPath, so callers see the
    /// last chosen folder change after any import or export.
    /// </summary>
    public static class Cl_ImportExportDelete
    {
        #region private
        /// <summary>
        /// Its NumberFormat is the only provider passed to the string.Format calls that fill the
        /// translated "{0} erfolgreich abgeschlossen." and "{0} fehlgeschlagen" templates with the
        /// word "Export".
        /// </summary>
        private static CultureInfo cultInfo = System.Globalization.CultureInfo.InvariantCulture;
        #endregion

        #region public functions

        #region Baustelle
        /// <summary>
        /// Worker for a Baustelle export. It looks up the Baustelle by its trimmed name, copies the
        /// folder to exportDir\&lt;entryAs&gt;, zips that copy to
        /// exportDir\Baustelle\Baustelle_&lt;entryAs&gt;.zip, deletes the copy and logs the export.
        /// It returns true only after the success dialog comes back OK. Cancelling the overwrite
        /// prompt, a failed removal of an old archive confirmed with OK, or an exception each
        /// return false. The splash screen started by the public overload is stopped on each of
        /// these exits.
        /// </summary>
        private static bool ExportBaustelle(String exportDir, String bname, String saveAs, bool silent)
        {
            // zur Sicherheit
            String entryName = bname.Trim();

            String entryDir;
            String exportToDir;
            // Worked example for entryAs and newEntry with the name "Site1". With saveAs "",
            // entryAs is "Site1" and newEntry is "". With saveAs "Site2", both are "Site2". With
            // saveAs "Site1", entryAs is "Site1" and newEntry is "". The change log therefore only
            // receives a new name when it differs from the original.
            String entryAs = string.IsNullOrEmpty(saveAs) ? entryName : saveAs;
            String newEntry = entryName == saveAs ? string.Empty : saveAs;
            
            try
            {
                // GetEntityObject is read right after SetEntityObject with the same entity kind
                // and temporary mode, a pairing that recurs for every lookup in this class. The
                // "as CL_Baustelle" cast yields null for any other object type, and the following
                // Path access then throws into the catch below.
                GalvoNix_Data_Navi.SetEntityObject(GalvoNix_Data_Navi.eEntity.Baustelle, GalvoNix_Data_Navi.eStatus.Current, entryName, string.Empty, string.Empty, string.Empty, GalvoNix_Data_Navi.eModus.temporarily);
                var Baustelle = GalvoNix_Data_Navi.GetEntityObject(GalvoNix_Data_Navi.eGeneralizedEntity.Baustelle, GalvoNix_Data_Navi.eModus.temporarily) as CL_Baustelle;
                entryDir = Baustelle.Path;
                // The staging copy sits directly in the export folder. For example, exportDir
                // "D:\Export" and entryAs "Site2" give "D:\Export\Site2", which is zipped and
                // removed further down.
                exportToDir = Path.Combine(exportDir, entryAs);
                DirectoryUtil.DirectoryCopy(entryDir, exportToDir, true);

                if (!Directory.Exists(Path.Combine(exportDir, "Baustelle")))
                    Directory.CreateDirectory(Path.Combine(exportDir, "Baustelle"));

                // The archive name is built from the export name, for example
                // "D:\Export\Baustelle\Baustelle_Site2.zip". Only an archive already present at
                // exactly that path leads to the overwrite question.
                if (File.Exists(Path.Combine(exportDir, "Baustelle", "Baustelle_" + entryAs) + ".zip"))
                {
                    using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Information, ButLayout.OkCancel, "Baustellen-Export-Datei " 
                                                                                                         + Environment.NewLine + Path.Combine(exportDir, "Baustelle", "Baustelle_" + entryAs + ".zip")
                                                                                                         + " " + Environment.NewLine + "schon vorhanden: "
                                                                                                         + Environment.NewLine + "Überschreiben?", new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
                    {
                        // Any result other than OK keeps the existing archive and ends the export
                        // with false after stopping the splash screen.
                        if (mess.ShowDialog() != DialogResult.OK)
                        {
                            mess.Dispose();
                            if (!SplashScreenClientLib.SplashScreenClient.Stop())
                                Logger.writeToLogFile("*** SplashScreenService not available! ***");
                            return false;
                        }

                    }
                    try
                    {
                        // The old archive is removed before ZipFiles writes the new one at the
                        // same path. If the removal throws, the dialog shows the path together
                        // with the system message.
                        File.Delete(Path.Combine(exportDir, "Baustelle", "Baustelle_" + entryAs) + ".zip");
                    }
                    catch (Exception ex)
                    {
                        using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Information, ButLayout.Ok, "Schon vorhandene .zip Datei: "
                                                                         + Environment.NewLine + Path.Combine(exportDir, "Baustelle", "Baustelle_" + entryAs) + ".zip"
                                                                         + Environment.NewLine + "konnte nicht gelöscht werden!"
                                                                         + Environment.NewLine + "Systemmeldung: " + ex.Message
                                                                         , new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
                        {
                            if (mess.ShowDialog() == DialogResult.OK)
                            {
                                mess.Dispose();
                                if (!SplashScreenClientLib.SplashScreenClient.Stop())
                                    Logger.writeToLogFile("*** SplashScreenService not available! ***");
                                return false;
                            }
                        }
                    }
                }
                
                // Zipping comes before removing the staging copy and logging. The copy is
                // therefore deleted only after ZipFiles has returned without an exception. The
                // change log is written last, with the original name and, when the export was
                // renamed, the new one.
                Util.ZipUtils.ZipFiles(exportToDir, Path.Combine(exportDir, "Baustelle", "Baustelle_" + entryAs + ".zip"), string.Empty);
                Directory.Delete(exportToDir, true);
                GalvoNix_Data_Navi.WriteChangeLog(GalvoNix_Data_Navi.eGeneralizedEntity.Baustelle, GalvoNix_Data_Navi.eTransferMode.exported, entryName, string.Empty, newEntry);
                
				if (!SplashScreenClientLib.SplashScreenClient.Stop())
                    Logger.writeToLogFile("*** SplashScreenService not available! ***");
                // The success text passes the translated template through
                // CL_aldenorString.DefLinesCrLf and appends the label "Ablagepfad" with the full
                // archive path. The splash screen is already stopped when it appears.
                string info = CL_aldenorString.DefLinesCrLf(string.Format(cultInfo.NumberFormat, Cl_Global.m_clResources.Translate("INFO_ActionErfolgreichAbgeschlossen", "{0} erfolgreich abgeschlossen."), "Export"))
                              + Environment.NewLine + Cl_Global.m_clResources.Translate("Glossar_Ablagepfad", "Ablagepfad") + ": " + Path.Combine(exportDir, "Baustelle", "Baustelle_" + entryAs) + ".zip";
                using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Information, ButLayout.Ok, info, new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
                {
                    if (mess.ShowDialog() == DialogResult.OK)
                    {
                        mess.Dispose();
                        return true;
                    }
                }



            }
            catch (Exception ex)
            {
                // Stops the splash screen before the error dialog, but unlike the other exits it
                // does not log a failure to stop. The dialog shows the translated failure text
                // followed by the exception message.
                SplashScreenClientLib.SplashScreenClient.Stop();
                using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Error, ButLayout.Ok, CL_aldenorString.DefLinesCrLf(string.Format(cultInfo.NumberFormat, Cl_Global.m_clResources.Translate("ERR_AktionFehlgeschlagen", "{0} fehlgeschlagen"), "Export"))
                                                                                  + Environment.NewLine + ex.Message, new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
                {
                    if (mess.ShowDialog() == DialogResult.OK)
                    {
                        mess.Dispose();
                        return false;
                    }

                }
            }
            return false;
        }
        /// <summary>
        /// Public Baustelle export. It rejects an empty name with a hint and asks for the target
        /// through a DalteDex.Transfer dialog seeded with the name and the last navigation path. It
        /// then starts the splash screen and delegates to the private overload, which reports the
        /// outcome and stops the splash screen again.
        /// </summary>
        public static bool ExportBaustelle(String bname)
        {
            if (string.IsNullOrEmpty(bname))
            {
                using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.Ok, "Keine Baustelle selektiert! ", new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
                {
                    if (mess.ShowDialog() == DialogResult.OK)
                    {
                        mess.Dispose();
                        return false;
                    }
                }
            }
            string newName = string.Empty;
            string filePath = null;
            using (DalteDex.Transfer transf = new DalteDex.Transfer("Export", DalteDex.DriveType.Harddisks, bname, Cl_Global.NavigationPath))
            {
                if (transf.ShowDialog() != DialogResult.OK)
                {
                    transf.Dispose();
                    return false;
                }
                filePath = transf.FilePath;
                Cl_Global.NavigationPath = filePath;
                newName = transf.SaveAs;
                // When transf.SaveAs is empty, the export target becomes transf.FileComplete
                // instead of transf.FilePath, and that value is also kept in
                // Cl_Global.NavigationPath. The empty newName then makes the worker export under
                // the original name.
                if (newName == string.Empty)
                {
                    filePath = transf.FileComplete;
                    Cl_Global.NavigationPath = filePath;
                }
                transf.Dispose();
            }
			
			// The splash screen starts only after the Transfer dialog has closed. A failure to
			// start is written to the log file but does not stop the export.
			Point splashScreenPosition = new Point(300, 100);
            if (!SplashScreenClientLib.SplashScreenClient.Start(splashScreenPosition))
                Logger.writeToLogFile("*** SplashScreenService not available! ***");

            // filePath becomes the worker's exportDir and newName its saveAs. false is passed for
            // silent.
            return ExportBaustelle(filePath, bname, newName, false);
        }

        /// <summary>
        /// Imports a Baustelle archive. It repeats the Transfer dialog until the requested name is
        /// free, then unzips into a staging folder under imported\Baustelle and moves the result to
        /// current\Baustelle\&lt;name&gt;. newEntry receives the final name on success.
        /// Folder-based old layouts are handed to ImportBaustelleFromOldStructure instead. A file
        /// name without the Baustelle_ prefix ends the import with false.
        /// </summary>
        public static bool ImportBaustelle(out String newEntry)
        {
            String sourcePath = string.Empty;
            String importPath = null;
            newEntry = string.Empty;
            bool loop = true;
            String fileName = string.Empty;
            string dirName = string.Empty;
            string unzipDir = string.Empty;

            using (DalteDex.Transfer transf = new DalteDex.Transfer("Import", DalteDex.DriveType.Harddisks, string.Empty, Cl_Global.NavigationPath))
            {
                transf.OverwritePrompt = false ;
                // Each pass shows the dialog again, and leaving it with anything but OK returns
                // false. Only a name that Cl_Global.EntityAlreadyExists does not find sets loop to
                // false and lets the unzip part run.
                while (loop)
                {
					if (transf.ShowDialog() != DialogResult.OK)
					{
						transf.Dispose();
						return false;
					}
                    
                    // importPath is the selection and fileName is its base name, for example
                    // "E:\Transfer\Baustelle_Site1.zip" gives "Baustelle_Site1". sourcePath is the
                    // base name of transf.SaveAs and acts as the requested new name.
                    importPath = transf.SelectedPath;
                    Cl_Global.NavigationPath = transf.FilePath;
                    sourcePath = Path.GetFileNameWithoutExtension(transf.SaveAs);
					fileName = Path.GetFileNameWithoutExtension(importPath);
		            // First form of the old layout: the selection is a folder that holds a file
		            // named like the folder plus ".xml", such as folder "Site1" with "Site1.xml".
		            // newEntry is set before the converter runs, so it carries that name whatever
		            // the converter returns.
		            if (Directory.Exists(importPath) && File.Exists(Path.Combine(importPath, fileName + ".xml")))
		            {
		                newEntry = fileName;
		                return ImportBaustelleFromOldStructure (importPath, fileName);
		            }
					
					// Second form of the old layout: the selected file's base name equals the name
					// of the folder containing transf.FileComplete, so that folder is passed on as
					// the import source.
					if (fileName == Path.GetFileName(Path.GetDirectoryName(transf.FileComplete)))
					{
						newEntry = fileName;
						return ImportBaustelleFromOldStructure(Path.GetDirectoryName(transf.FileComplete), fileName);
					}
					
	                // ExportBaustelle writes archives whose names start with "Baustelle_". Any
	                // other name ends the import with false after the message, without offering
	                // the dialog again.
	                if (!fileName.StartsWith("Baustelle_"))
	                {
	                    using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.Ok, Environment.NewLine + "Dateiname beginnt nicht mit \"Baustelle_\"!"
	                                                                                          + Environment.NewLine + "Import abgelehnt", new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
	                    {
	                        if (mess.ShowDialog() == DialogResult.OK)
	                        {
	                            mess.Dispose();
	                        }
	                    }
	                    return false;
	                }
	                else
	                {
						// Replace removes every occurrence of the prefix, so "Baustelle_Site1"
						// becomes "Site1". An empty sourcePath falls back to the file name, so the
						// duplicate check tests the rename target when one was given and the
						// archive name otherwise.
						fileName = fileName.Replace("Baustelle_", "");
						sourcePath = sourcePath.Replace("Baustelle_", "");
						string checkName = sourcePath;
						if (string.IsNullOrEmpty(checkName)) {
							checkName = fileName;
						}
	                    // A name already in use shows a hint and loops back to the dialog, where a
	                    // different name can be entered.
	                    if (!Cl_Global.EntityAlreadyExists(Entity.Baustelle, checkName))
	                        loop = false;
	                    else
	                    {
	                        using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.Ok, "Baustelle mit Namen " + checkName
	                                                                                              + Environment.NewLine + "existiert bereits!"
	                                                                                              + Environment.NewLine + "Bitte anderen Namen wählen."
	                                                                                              + Environment.NewLine + "(in Speichern als ...)"
	                        , new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
	                        {
	                            if (mess.ShowDialog() == DialogResult.OK)
	                            {
	                                mess.Dispose();
	                            }
	                        }
	                    }
	                }
                }
                transf.Dispose();
                }

            // Only a selection that is an existing file is unzipped. A folder that failed both
            // old-layout tests ends here with false.
            if (File.Exists(importPath))
			{
				// The staging root lies beside the folder of UserConfig.DefaultPath. For example,
				// DefaultPath "C:\Data\X" has the parent "C:\Data", which gives
				// "C:\Data\imported\Baustelle".
				if (!Directory.Exists(Path.Combine(Directory.GetParent(Cl_Global.UserConfig.DefaultPath).FullName, "imported", "Baustelle")))
                    Directory.CreateDirectory(Path.Combine(Directory.GetParent(Cl_Global.UserConfig.DefaultPath).FullName, "imported", "Baustelle"));
				
                try
                {
					// A leftover staging folder of the same name is deleted first. This keeps
					// files from an earlier import out of the folder that Directory.Move carries
					// into "current".
					unzipDir = Path.Combine(Directory.GetParent(Cl_Global.UserConfig.DefaultPath).FullName, "imported", "Baustelle", Path.GetFileNameWithoutExtension(fileName));
					if (Directory.Exists(unzipDir))
					{
						Directory.Delete(unzipDir, true);
					}
					
					// The archive is unpacked into the staging root. The Directory.Move calls
					// below then need a folder named after the stripped file name to exist inside
					// it.
					Util.ZipUtils.UnZipFiles(importPath, Path.Combine(Directory.GetParent(Cl_Global.UserConfig.DefaultPath).FullName, "imported", "Baustelle"), string.Empty, false);
                    // The rename branch runs when sourcePath is non-empty and differs from the
                    // archive name. For example, "Baustelle_Site1.zip" with SaveAs "Site2" lands
                    // in current\Baustelle\Site2, and newEntry becomes "Site2".
                    if (!string.IsNullOrEmpty(sourcePath) && Path.GetFileNameWithoutExtension(fileName) != sourcePath)
                    {
                        dirName = Path.Combine(Directory.GetParent(Cl_Global.UserConfig.DefaultPath).FullName, "current", "Baustelle", sourcePath);
                        // Here the change log gets the archive name and the new name. The
                        // same-name branch below passes an empty new name instead. In both
                        // branches the entry is written before the folder is moved.
                        GalvoNix_Data_Navi.WriteChangeLog(GalvoNix_Data_Navi.eGeneralizedEntity.Baustelle, GalvoNix_Data_Navi.eTransferMode.imported, fileName, string.Empty, sourcePath);
                        // Directory.Move does not create missing parent folders, so
                        // current\Baustelle is created on first use.
                        if (!Directory.Exists(Directory.GetParent(dirName).FullName))
                            Directory.CreateDirectory(Directory.GetParent(dirName).FullName);
                        Directory.Move(unzipDir, dirName);
                        newEntry = sourcePath;
                    }
                    else
                    {
                        // Same-name branch: the staged folder moves to current\Baustelle\<archive
                        // name>, and newEntry takes that name.
                        dirName = Path.Combine(Directory.GetParent(Cl_Global.UserConfig.DefaultPath).FullName, "current", "Baustelle", Path.GetFileNameWithoutExtension(fileName));
                        GalvoNix_Data_Navi.WriteChangeLog(GalvoNix_Data_Navi.eGeneralizedEntity.Baustelle, GalvoNix_Data_Navi.eTransferMode.imported, fileName, string.Empty, string.Empty);
                        if (!Directory.Exists(Directory.GetParent(dirName).FullName))
                            Directory.CreateDirectory(Directory.GetParent(dirName).FullName);

                        Directory.Move(unzipDir, dirName);
						newEntry = Path.GetFileNameWithoutExtension(fileName);
                    }
                    return true;
                }
                catch (Exception ex)
                {
                    // Any exception from the unzip through the move is reported as an unzip
                    // failure with the system message, and the method returns false.
                    using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.Ok, "Unzip von " + Environment.NewLine + importPath + Environment.NewLine + "fehlgeschlagen!" + Environment.NewLine + "SYstemmeldung: " + ex.Message, new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
                    {
                        if (mess.ShowDialog() == DialogResult.OK)
                        {
                            mess.Dispose();
                        }
                    }
                    return false;
                }
            }

            else
                return false;

        }

        /// <summary>
        /// Deletes a Baustelle after confirmation by first keeping a copy. The folder is copied to
        /// deleted\Baustelle\&lt;name&gt; beside the working tree, then removed, then the deletion
        /// is logged. An empty name shows a hint, and an exception in the try block is reported
        /// with the folder path and returns false.
        /// </summary>
        public static bool DeleteBaustelle(String bname)
        {
			if (string.IsNullOrEmpty(bname))
            {
				using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.Ok, "Keine Baustelle selektiert! ", new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
                {
                    if (mess.ShowDialog() == DialogResult.OK)
                    {
                        mess.Dispose();
                        return false;
                    }

                }
            }
			
            string entryName = bname.Trim();
            string entryDir = string.Empty;
            // The backup root is built before the confirmation. For example, the parent "C:\Data"
            // gives "C:\Data\deleted\Baustelle".
            string deleteDir = Path.Combine(Directory.GetParent(Cl_Global.UserConfig.DefaultPath).FullName, "deleted", "Baustelle");
            using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.YesNo, "Wollen Sie wirklich die Baustelle " + entryName + " löschen?", new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
            {
                // The delete goes ahead only when the dialog returns DialogResult.OK.
                if (mess.ShowDialog() != DialogResult.OK)
                {
                    mess.Dispose();
                    return false;
                }

            }
            try
            {
                GalvoNix_Data_Navi.SetEntityObject(GalvoNix_Data_Navi.eEntity.Baustelle, GalvoNix_Data_Navi.eStatus.Current, entryName, string.Empty, string.Empty, string.Empty, GalvoNix_Data_Navi.eModus.temporarily);
                var Baustelle = GalvoNix_Data_Navi.GetEntityObject(GalvoNix_Data_Navi.eGeneralizedEntity.Baustelle, GalvoNix_Data_Navi.eModus.temporarily) as CL_Baustelle;
                entryDir = Baustelle.Path;
                
                if (!Directory.Exists(deleteDir))
                    Directory.CreateDirectory(deleteDir);
                // The backup folder is named after the loaded object's Name, not after the trimmed
                // argument.
                string deleteToDir = Path.Combine(deleteDir, Baustelle.Name);
                // The copy comes before the delete. An exception in the copy therefore leaves the
                // original folder in place, because Directory.Delete is never reached.
                DirectoryUtil.DirectoryCopy(entryDir, deleteToDir, true);
                Directory.Delete(entryDir, true);
                GalvoNix_Data_Navi.WriteChangeLog(GalvoNix_Data_Navi.eGeneralizedEntity.Baustelle, GalvoNix_Data_Navi.eTransferMode.deleted, entryName, string.Empty, string.Empty);
                return true;

            }
            catch (Exception)
            {
                using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.Ok, "Löschen von " + Environment.NewLine + entryDir + Environment.NewLine + "fehlgeschlagen!" + Environment.NewLine, new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
                {
                    if (mess.ShowDialog() == DialogResult.OK)
                    {
                        mess.Dispose();
                    }
                }
                return false;
            }
        }
        #endregion
        #region Gewerk
        /// <summary>
        /// Worker for a Gewerk export. The flow is the same as the Baustelle worker, but scoped to
        /// the Baustelle currently set in Cl_Global.UserConfig. The Gewerk folder is staged at
        /// exportDir\&lt;entryAs&gt; and zipped to exportDir\Gewerk\Gewerk_&lt;entryAs&gt;.zip. No
        /// splash screen is involved, and the result is true only after the success dialog returns
        /// OK.
        /// </summary>
        private static bool ExportGewerk(string exportDir, String ename, String saveAs, bool silent)
        {
            // zur Sicherheit
            String entryName = ename.Trim();

            String entryDir = string.Empty;
            String exportToDir = string.Empty;
            String entryAs = string.IsNullOrEmpty(saveAs) ? entryName : saveAs;
            String newEntry = entryName == saveAs ? string.Empty : saveAs;

            try
            {
                // The Gewerk is looked up with the current Baustelle name passed ahead of its own
                // name. Exporting a Gewerk of another Baustelle therefore needs that Baustelle to
                // be selected first.
                GalvoNix_Data_Navi.SetEntityObject(GalvoNix_Data_Navi.eEntity.Gewerk, GalvoNix_Data_Navi.eStatus.Current, Cl_Global.UserConfig.Baustelle.Name, entryName, string.Empty, string.Empty, GalvoNix_Data_Navi.eModus.temporarily);
                var Gewerk = GalvoNix_Data_Navi.GetEntityObject(GalvoNix_Data_Navi.eGeneralizedEntity.Gewerk, GalvoNix_Data_Navi.eModus.temporarily) as CL_Gewerk;
                entryDir = Gewerk.Path;
                exportToDir = Path.Combine(exportDir, entryAs);
                DirectoryUtil.DirectoryCopy(entryDir, exportToDir, true);

                if (!Directory.Exists(Path.Combine(exportDir, "Gewerk")))
                    Directory.CreateDirectory(Path.Combine(exportDir, "Gewerk"));

                // For example, exportDir "D:\Export" and entryAs "Earthworks" check
                // "D:\Export\Gewerk\Gewerk_Earthworks.zip". Cancelling the prompt for an existing
                // file returns false.
                if (File.Exists(Path.Combine(exportDir, "Gewerk", "Gewerk_" + entryAs) + ".zip"))
                {
                    using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Information, ButLayout.OkCancel, Environment.NewLine + "Gewerk-Export-Datei "
                                                                                                         + Environment.NewLine + Path.Combine(exportDir, "Gewerk", "Gewerk_" + entryAs + ".zip")
                                                                                                         + " " + Environment.NewLine + "schon vorhanden: "
                                                                                                         + Environment.NewLine + Environment.NewLine + "Überschreiben?", new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
                    {
                        if (mess.ShowDialog() != DialogResult.OK)
                        {
                            mess.Dispose();
                            return false;
                        }

                    }
                    try
                    {
                        File.Delete(Path.Combine(exportDir, "Gewerk", "Gewerk_" + entryAs) + ".zip");
                    }
                    catch (Exception ex)
                    {
                        using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Information, ButLayout.Ok, "Schon vorhandene .zip Datei: "
                                                                         + Environment.NewLine + Path.Combine(exportDir, "Gewerk", "Gewerk_" + entryAs) + ".zip"
                                                                         + Environment.NewLine + "konnte nicht gelöscht werden!"
                                                                         + Environment.NewLine + "Systemmeldung: " + ex.Message
                                                                         , new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
                        {
                            if (mess.ShowDialog() == DialogResult.OK)
                            {
                                mess.Dispose();
                                return false;
                            }
                        }
                    }

                }
                // The log entry names the current Baustelle and the Gewerk, plus the new name when
                // the export was renamed.
                Util.ZipUtils.ZipFiles(exportToDir, Path.Combine(exportDir, "Gewerk", "Gewerk_" + entryAs + ".zip"), string.Empty);
                Directory.Delete(exportToDir, true);
                GalvoNix_Data_Navi.WriteChangeLog(GalvoNix_Data_Navi.eGeneralizedEntity.Gewerk, GalvoNix_Data_Navi.eTransferMode.exported, Cl_Global.UserConfig.Baustelle.Name, entryName, newEntry);
                
				string info = CL_aldenorString.DefLinesCrLf(string.Format(cultInfo.NumberFormat, Cl_Global.m_clResources.Translate("INFO_ActionErfolgreichAbgeschlossen", "{0} erfolgreich abgeschlossen."), "Export"))
                              + Environment.NewLine + Cl_Global.m_clResources.Translate("Glossar_Ablagepfad", "Ablagepfad") + ": " + Path.Combine(exportDir, "Gewerk", "Gewerk_" + entryAs) + ".zip";
                using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Information, ButLayout.Ok, info, new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
                {
                    if (mess.ShowDialog() == DialogResult.OK)
                    {
                        mess.Dispose();
                        return true;
                    }

                }
            }
            catch (Exception ex)
            {
                using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Error, ButLayout.Ok, CL_aldenorString.DefLinesCrLf(string.Format(cultInfo.NumberFormat, Cl_Global.m_clResources.Translate("ERR_AktionFehlgeschlagen", "{0} fehlgeschlagen"), "Export"))
                                                                                  + Environment.NewLine + ex.Message, new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
                {
                    if (mess.ShowDialog() == DialogResult.OK)
                    {
                        mess.Dispose();
                        return false;
                    }

                }
            }
            return false;
        }
        /// <summary>
        /// Public Gewerk export. It checks the name and asks for the target with a Transfer dialog
        /// seeded with the Gewerk name. It passes FilePath, or FileComplete when no SaveAs name was
        /// given, to the worker.
        /// </summary>
        public static bool ExportGewerk(String ename)
        {

            if (string.IsNullOrEmpty(ename))
            {
                using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.Ok, "Kein Gewerk selektiert! ", new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
                {
                    if (mess.ShowDialog() == DialogResult.OK)
                    {
                        mess.Dispose();
                        return false;
                    }
                }
            }
            string filePath = null;
            string newName = string.Empty ;
            using (DalteDex.Transfer transf = new DalteDex.Transfer("Export", DalteDex.DriveType.Harddisks, ename, Cl_Global.NavigationPath))
            {
                if (transf.ShowDialog() != DialogResult.OK)
                {
                    transf.Dispose();
                    return false;
                }
                filePath = transf.FilePath;
                Cl_Global.NavigationPath = filePath;
                newName = transf.SaveAs;
                if (newName == string.Empty)
                {
                    filePath = transf.FileComplete;
                    Cl_Global.NavigationPath = filePath;
                }
                transf.Dispose();
            }

            return ExportGewerk(filePath, ename, newName, false);
        }
        /// <summary>
        /// Imports a Gewerk archive into the current Baustelle. It picks a Gewerk_ archive whose
        /// target name is free, unpacks it under imported\Baustelle\&lt;Baustelle&gt;\Gewerk, moves
        /// it to current\Baustelle\&lt;Baustelle&gt;\Gewerk\&lt;name&gt; and logs the import. Old
        /// folder layouts go to ImportGewerkFromOldStructure, and newEntry receives the final name.
        /// </summary>
        public static bool ImportGewerk(out String newEntry)
        {
            String importPath = null;
            newEntry = string.Empty;
            string unzipDir = string.Empty;
            string entryName = string.Empty;
            string entryDir = string.Empty;
            bool loop = true;
            string fileName = string.Empty;
            string oldFileName = string.Empty;
            
            using (DalteDex.Transfer transf = new DalteDex.Transfer("Import", DalteDex.DriveType.Harddisks, string.Empty, Cl_Global.NavigationPath))
            {
                transf.OverwritePrompt = false;
                
                while (loop)
                {
					if (transf.ShowDialog() != DialogResult.OK)
					{
						transf.Dispose();
						return false;
					}
					
                    Cl_Global.NavigationPath = transf.FilePath;
                    importPath = transf.SelectedPath;
                    // entryName is the requested new name taken from transf.SaveAs, and fileName
                    // is the archive's base name. Both lose the Gewerk_ prefix below.
                    entryName = Path.GetFileNameWithoutExtension(transf.SaveAs);
                    fileName = Path.GetFileNameWithoutExtension(importPath);
		            // The selection is a folder containing "<folder name>.xml", which marks the
		            // old layout. It is converted into the current Baustelle rather than unzipped.
		            if (Directory.Exists(importPath) && File.Exists(Path.Combine(importPath,fileName+ ".xml")))
		            {
		                newEntry = fileName;
                        return ImportGewerkFromOldStructure (importPath, fileName);
		            }
					
					// The selected file is named like its containing folder, which also marks the
					// old layout, so that folder is converted.
					if (fileName == Path.GetFileName(Path.GetDirectoryName(transf.FileComplete)))
					{
						newEntry = fileName;
						return ImportGewerkFromOldStructure(Path.GetDirectoryName(transf.FileComplete), fileName);
					}
					
	                if (!fileName.StartsWith("Gewerk_"))
	                {
	                    using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.Ok, Environment.NewLine + "Dateiname beginnt nicht mit \"Gewerk_\"!"
	                                                                                          + Environment.NewLine + "Import abgelehnt", new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
	                    {
	                        if (mess.ShowDialog() == DialogResult.OK)
	                        {
	                            mess.Dispose();
	                        }
	                    }
	                    return false;
	                }
	                else
	                {
						// For example, "Gewerk_Earthworks" becomes "Earthworks". An empty
						// entryName makes the clash check use the archive name instead.
						fileName = fileName.Replace("Gewerk_", "");
						entryName = entryName.Replace("Gewerk_", "");
						string checkName = entryName;
						if (string.IsNullOrEmpty(checkName)) {
							checkName = fileName;
						}
	                    if (!Cl_Global.EntityAlreadyExists(Entity.Entwurf, checkName))
	                        loop = false;
	                    else
	                    {
	                        using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.Ok, "Gewerk mit Namen " + checkName
	                                                                                              + Environment.NewLine + "existiert bereits!"
	                                                                                              + Environment.NewLine + "Bitte anderen Namen wählen."
	                                                                                              + Environment.NewLine + "(in Speichern als ...)"
	                        , new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
	                        {
	                            if (mess.ShowDialog() == DialogResult.OK)
	                            {
	                                mess.Dispose();
	                            }
	                        }
	                    }
	                }
                }
                transf.Dispose();
            }
            
            if (File.Exists(importPath))
			{
				// Staging is separate for each Baustelle, so Gewerk archives imported into
				// different Baustellen unpack into separate folders.
				if (!Directory.Exists(Path.Combine(Directory.GetParent(Cl_Global.UserConfig.DefaultPath).FullName, "imported", "Baustelle", Cl_Global.UserConfig.Baustelle.Name, "Gewerk")))
                    Directory.CreateDirectory(Path.Combine(Directory.GetParent(Cl_Global.UserConfig.DefaultPath).FullName, "imported", "Baustelle", Cl_Global.UserConfig.Baustelle.Name, "Gewerk"));
				
                try
                {
					unzipDir = Path.Combine(Directory.GetParent(Cl_Global.UserConfig.DefaultPath).FullName, "imported", "Baustelle", Cl_Global.UserConfig.Baustelle.Name, "Gewerk", Path.GetFileNameWithoutExtension(fileName));
					
					Util.ZipUtils.UnZipFiles(importPath, Path.Combine(Directory.GetParent(Cl_Global.UserConfig.DefaultPath).FullName, "imported", "Baustelle", Cl_Global.UserConfig.Baustelle.Name, "Gewerk"), string.Empty, false);
                    // entryDir first assumes the archive name, and the branch below replaces it
                    // with the requested name. For example, "Gewerk_Earthworks.zip" with SaveAs
                    // "Earthworks2" moves to ...\Gewerk\Earthworks2.
                    entryDir = Path.Combine(Directory.GetParent(Cl_Global.UserConfig.DefaultPath).FullName, "current", "Baustelle", Cl_Global.UserConfig.Baustelle.Name, "Gewerk", Path.GetFileNameWithoutExtension(fileName));
                    // oldFileName is empty when there is no rename and holds the requested name
                    // otherwise. It is used only for the change log.
                    oldFileName = Path.GetFileNameWithoutExtension(fileName) == entryName ? string.Empty : entryName;
                    if (!string.IsNullOrEmpty(entryName) && Path.GetFileNameWithoutExtension(fileName) != entryName)
                    {
						unzipDir = Path.Combine(Directory.GetParent(Cl_Global.UserConfig.DefaultPath).FullName, "imported", "Baustelle", Cl_Global.UserConfig.Baustelle.Name, "Gewerk", Path.GetFileNameWithoutExtension(fileName));
                        entryDir = Path.Combine(Directory.GetParent(Cl_Global.UserConfig.DefaultPath).FullName, "current", "Baustelle", Cl_Global.UserConfig.Baustelle.Name, "Gewerk", entryName);
                        newEntry = entryName;
                    }
                    else
                        newEntry = Path.GetFileNameWithoutExtension(fileName);
                    
                    // Creates the Baustelle's Gewerk folder if this is its first Gewerk, because
                    // Directory.Move needs the parent to exist.
                    if (!Directory.Exists(Directory.GetParent(entryDir).FullName))
                        Directory.CreateDirectory(Directory.GetParent(entryDir).FullName);
                    
					Directory.Move(unzipDir, entryDir);
					// Logged after the move, with the Baustelle name, the archive's stripped name
					// and the new name if there is one.
					GalvoNix_Data_Navi.WriteChangeLog(GalvoNix_Data_Navi.eGeneralizedEntity.Gewerk, GalvoNix_Data_Navi.eTransferMode.imported, Cl_Global.UserConfig.Baustelle.Name, Path.GetFileNameWithoutExtension(fileName), oldFileName);
					
                    return true;
                }
                catch (Exception ex)
                {
                    using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.Ok, "Unzip von " + Environment.NewLine + importPath + Environment.NewLine + "fehlgeschlagen!" + Environment.NewLine + "Systemmeldung: " + ex.Message, new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
                    {
                        if (mess.ShowDialog() == DialogResult.OK)
                        {
                            mess.Dispose();
                        }
                    }
                    return false;
                }
            }

            else
                return false;

        }
        /// <summary>
        /// Deletes a Gewerk of the current Baustelle after confirmation. The folder is copied to
        /// deleted\Baustelle\&lt;Baustelle&gt;\Gewerk\&lt;name&gt;, then removed from the working
        /// tree and logged.
        /// </summary>
        public static bool DeleteGewerk(String ename)
        {
			
			if (string.IsNullOrEmpty(ename))
            {
				using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.Ok, "Keine Baustelle selektiert! ", new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
                {
                    if (mess.ShowDialog() == DialogResult.OK)
                    {
                        mess.Dispose();
                        return false;
                    }

                }
            }
			
            String entryName = ename.Trim();
            string entryDir = string.Empty;
            string baustellenName = Cl_Global.UserConfig.Baustelle.Name;
            // The backup path keeps the Baustelle level, so Baustelle "Site1" gives
            // deleted\Baustelle\Site1\Gewerk.
            string deleteDir = Path.Combine(Directory.GetParent(Cl_Global.UserConfig.DefaultPath).FullName, "deleted", "Baustelle", baustellenName, "Gewerk");
            // The prompt shows the Baustelle and the Gewerk joined by a slash, for example
            // "Site1/Earthworks".
            using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.YesNo, "Wollen Sie wirklich das Gewerk"
                                                          + Environment.NewLine + baustellenName + "/" + entryName
                                                          + Environment.NewLine + "löschen?", new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
            {
                if (mess.ShowDialog() != DialogResult.OK)
                {
                    mess.Dispose();
                    return false;
                }

            }
            try
            {
                GalvoNix_Data_Navi.SetEntityObject(GalvoNix_Data_Navi.eEntity.Gewerk, GalvoNix_Data_Navi.eStatus.Current, baustellenName, entryName, string.Empty, string.Empty, GalvoNix_Data_Navi.eModus.temporarily);
                var Gewerk = GalvoNix_Data_Navi.GetEntityObject(GalvoNix_Data_Navi.eGeneralizedEntity.Gewerk, GalvoNix_Data_Navi.eModus.temporarily) as CL_Gewerk;
                entryDir = Gewerk.Path;
                if (!Directory.Exists(deleteDir))
                    Directory.CreateDirectory(deleteDir);
                string deleteToDir = Path.Combine(deleteDir, Gewerk.Name);
                DirectoryUtil.DirectoryCopy(entryDir, deleteToDir, true);
                Directory.Delete(entryDir, true);
                GalvoNix_Data_Navi.WriteChangeLog(GalvoNix_Data_Navi.eGeneralizedEntity.Gewerk, GalvoNix_Data_Navi.eTransferMode.deleted, Cl_Global.UserConfig.Baustelle.Name, entryName, string.Empty);
                return true;

            }
            catch (Exception)
            {
                using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.Ok, "Löschen von " + Environment.NewLine + entryDir + Environment.NewLine + "fehlgeschlagen!" + Environment.NewLine, new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
                {
                    if (mess.ShowDialog() == DialogResult.OK)
                    {
                        mess.Dispose();
                    }
                }
                return false;
            }
        }
        #endregion
        #region Löffel
        /// <summary>
        /// Worker for the Löffel export, used by ExportLöffel(String) for machine types that are
        /// neither Raupe nor Lader. It stages the Löffel folder at exportDir\&lt;entryAs&gt; and
        /// writes a renamed attributes.xml into the copy when a new name is given. It then zips to
        /// exportDir\Löffel\Löffel_&lt;entryAs&gt;.zip and logs under the current machine.
        /// </summary>
        private static bool ExportLöffel(string exportDir, String lname, String newName, bool silent)
        {
            // zur Sicherheit
			string entryName = lname.Trim();
            // Display names can carry an "unvollständige" marker, in which case only the text
            // before the first space is kept. For example, "L1 unvollständige" becomes "L1". A
            // name that itself contains a space is also cut at that point.
            if (entryName.Contains("unvollständige"))
            {
                string[] split = entryName.Split(' ');
                entryName = split[0];
            }
            String entryAs = string.IsNullOrEmpty(newName) ? entryName : newName;
            String newEntry = entryName == newName ? string.Empty : newName;

            try
            {
                // The Löffel is looked up with the machine selected in Cl_Global.MachineUserConfig
                // followed by the Löffel name. The first two name slots stay empty.
                GalvoNix_Data_Navi.SetEntityObject(GalvoNix_Data_Navi.eEntity.Anbaugeraet, GalvoNix_Data_Navi.eStatus.Current, string.Empty, string.Empty, Cl_Global.MachineUserConfig.Machine.Name, entryName, GalvoNix_Data_Navi.eModus.temporarily);
                var locher = GalvoNix_Data_Navi.GetEntityObject(GalvoNix_Data_Navi.eGeneralizedEntity.Anbaugeraet, GalvoNix_Data_Navi.eModus.temporarily) as CL_Löffel;
                string entryDir = locher.Path;
                string exportToDir = Path.Combine(exportDir, entryAs);
                DirectoryUtil.DirectoryCopy(entryDir, exportToDir, true);

                // Rename handling: the loaded object's Attributes.Name is changed, then a clone of
                // the attributes is serialized into the staged copy. If the write fails, the
                // export stops with false before anything is zipped.
                if (entryAs != entryName)
                {
					locher.Attributes.Name = entryAs;
                    CL_LoeffelAttributes locherAttributes = locher.Attributes.Clone();
                    try
                    {
                        Cl_XmlSerDeser<CL_LoeffelAttributes>.SerializeXmlFile(Path.Combine(exportToDir, "attributes.xml"), locherAttributes);
                    }
                    catch (Exception ex)
                    {
                        using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.Ok, "Datei attributes.xml konnte nicht geschrieben werden! "
                                                                                + Environment.NewLine + "SystemMeldung: " + ex.Message,new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
                        {
                            if (mess.ShowDialog() == DialogResult.OK)
                            {
                                mess.Dispose();
                            }
                        }
                        return false;
                    }
                }
				
                if (!Directory.Exists(Path.Combine(exportDir, "Löffel")))
                    Directory.CreateDirectory(Path.Combine(exportDir, "Löffel"));

                if (File.Exists(Path.Combine(exportDir, "Löffel", "Löffel_" + entryAs)+".zip"))
                {
                    using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Information, ButLayout.OkCancel, Environment.NewLine + "Löffel-Export-Datei " 
                        + Environment.NewLine + Path.Combine(exportDir,"Löffel", "Löffel_" + entryAs + ".zip")
                        + " "+Environment.NewLine +"schon vorhanden: "
                                                                            + Environment.NewLine + Environment.NewLine + "Überschreiben?",
                        new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
                    {
                        if (mess.ShowDialog() != DialogResult.OK)
                        {
                            mess.Dispose();
                            return false;
                        }

                    }
                    try
                    {
                        File.Delete(Path.Combine(exportDir,"Löffel","Löffel_" + entryAs)+".zip");
                    }
                    catch (Exception ex)
                    {
                        using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Information, ButLayout.Ok,"Schon vorhandene .zip Datei: "
                                                                                + Environment.NewLine + Path.Combine(exportDir, "Löffel", "Löffel_" + entryAs) + ".zip" 
                                                                                + Environment.NewLine + "konnte nicht gelöscht werden!"
                                                                                + Environment.NewLine + "Systemmeldung: " +ex.Message
            , new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
                        {
                            if (mess.ShowDialog() == DialogResult.OK)
                            {
                                mess.Dispose();
                                return false;
                            }
                        }
                    }

                }
                // Zips the staging copy, removes it, then logs with the machine name, the Löffel
                // name and the new name when it differs.
                Util.ZipUtils.ZipFiles(exportToDir, Path.Combine(exportDir, "Löffel", "Löffel_" + entryAs + ".zip"), string.Empty);
                Directory.Delete(exportToDir, true);
                GalvoNix_Data_Navi.WriteChangeLog(GalvoNix_Data_Navi.eGeneralizedEntity.Anbaugeraet, GalvoNix_Data_Navi.eTransferMode.exported, Cl_Global.MachineUserConfig.Machine.Name, entryName, newEntry);
				
				string info = CL_aldenorString.DefLinesCrLf(string.Format(cultInfo.NumberFormat, Cl_Global.m_clResources.Translate("INFO_ActionErfolgreichAbgeschlossen", "{0} erfolgreich abgeschlossen."), "Export"))
                              + Environment.NewLine + Cl_Global.m_clResources.Translate("Glossar_Ablagepfad", "Ablagepfad") + ": " + Path.Combine(exportDir, "Löffel", "Löffel_" + entryAs) + ".zip";
                using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Information, ButLayout.Ok, info, new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
                {
                    if (mess.ShowDialog() == DialogResult.OK)
                    {
                        mess.Dispose();
                        return true;
                    }

                }
            }
            catch (Exception ex)
            {
                using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Error, ButLayout.Ok, CL_aldenorString.DefLinesCrLf(string.Format(cultInfo.NumberFormat, Cl_Global.m_clResources.Translate("ERR_AktionFehlgeschlagen", "{0} fehlgeschlagen"), "Export"))
                                                                                  + Environment.NewLine + ex.Message, new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
                {
                    if (mess.ShowDialog() == DialogResult.OK)
                    {
                        mess.Dispose();
                        return false;
                    }

                }
            }
            return false;
        }
        /// <summary>
        /// Worker for the Schild export, chosen by ExportLöffel(String) for Raupe and
        /// RaupeSimulator machines. It follows the Löffel worker step by step, using CL_Shield and
        /// CL_ShieldAttributes, and writes exportDir\Schild\Schild_&lt;entryAs&gt;.zip.
        /// </summary>
        private static bool ExportSchild(string exportDir, String lname, String newName, bool silent)
        {
            // zur Sicherheit
            string entryName = lname.Trim();
            if (entryName.Contains("unvollständige"))
            {
                string[] split = entryName.Split(' ');
                entryName = split[0];
            }
            String entryAs = string.IsNullOrEmpty(newName) ? entryName : newName;
            String newEntry = entryName == newName ? string.Empty : newName;

            try
            {
                // The Schild lookup passes eEntity.Schild with the current machine name. The cast
                // to CL_Shield gives null for any other object, and the following Path access then
                // throws into the catch below.
                GalvoNix_Data_Navi.SetEntityObject(GalvoNix_Data_Navi.eEntity.Schild, GalvoNix_Data_Navi.eStatus.Current, string.Empty, string.Empty, Cl_Global.MachineUserConfig.Machine.Name, entryName, GalvoNix_Data_Navi.eModus.temporarily);
                var schild = GalvoNix_Data_Navi.GetEntityObject(GalvoNix_Data_Navi.eGeneralizedEntity.Schild, GalvoNix_Data_Navi.eModus.temporarily) as CL_Shield;
                string entryDir = schild.Path;
                string exportToDir = Path.Combine(exportDir, entryAs);
                DirectoryUtil.DirectoryCopy(entryDir, exportToDir, true);

                // Here attributes.xml is written into the copied folder, so only the export
                // carries the new name.
                if (entryAs != entryName)
                {
                    schild.Attributes.Name = entryAs;
                    CL_ShieldAttributes schildAttributes = schild.Attributes.Clone();
                    try
                    {
                        Cl_XmlSerDeser<CL_ShieldAttributes>.SerializeXmlFile(Path.Combine(exportToDir, "attributes.xml"), schildAttributes);
                    }
                    catch (Exception ex)
                    {
                        using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.Ok, "Datei attributes.xml konnte nicht geschrieben werden! "
                                                                                + Environment.NewLine + "SystemMeldung: " + ex.Message, new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
                        {
                            if (mess.ShowDialog() == DialogResult.OK)
                            {
                                mess.Dispose();
                            }
                        }
                        return false;
                    }
                }
                if (!Directory.Exists(Path.Combine(exportDir, "Schild")))
                    Directory.CreateDirectory(Path.Combine(exportDir, "Schild"));

                // For example, entryAs "S2" under "D:\Export" checks
                // "D:\Export\Schild\Schild_S2.zip".
                if (File.Exists(Path.Combine(exportDir, "Schild", "Schild_" + entryAs) + ".zip"))
                {
                    using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Information, ButLayout.OkCancel, Environment.NewLine + "Schild-Export-Datei "
                                                                  + Environment.NewLine + Path.Combine(exportDir, "Schild", "Schild_" + entryAs + ".zip")
                                                                  + " " + Environment.NewLine + "schon vorhanden: "
                                                                  + Environment.NewLine + Environment.NewLine + "Überschreiben?", new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
                    {
                        if (mess.ShowDialog() != DialogResult.OK)
                        {
                            mess.Dispose();
                            return false;
                        }
                    }
                    try
                    {
                        File.Delete(Path.Combine(exportDir, "Schild", "Schild_" + entryAs) + ".zip");
                    }
                    catch (Exception ex)
                    {
                        using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Information, ButLayout.Ok, "Schon vorhandene .zip Datei: "
                                                                      + Environment.NewLine + Path.Combine(exportDir, "Schild", "Schild_" + entryAs) + ".zip"
                                                                      + Environment.NewLine + "konnte nicht gelöscht werden!"
                                                                      + Environment.NewLine + "Systemmeldung: " + ex.Message
                                                                      , new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
                        {
                            if (mess.ShowDialog() == DialogResult.OK)
                            {
                                mess.Dispose();
                                return false;
                            }
                        }
                    }
                }
                Util.ZipUtils.ZipFiles(exportToDir, Path.Combine(exportDir, "Schild", "Schild_" + entryAs + ".zip"), string.Empty);
                Directory.Delete(exportToDir, true);
                // The change log uses eGeneralizedEntity.Schild with the machine name, the Schild
                // name and the new name.
                GalvoNix_Data_Navi.WriteChangeLog(GalvoNix_Data_Navi.eGeneralizedEntity.Schild, GalvoNix_Data_Navi.eTransferMode.exported, Cl_Global.MachineUserConfig.Machine.Name, entryName, newEntry);

                string info = CL_aldenorString.DefLinesCrLf(string.Format(cultInfo.NumberFormat, Cl_Global.m_clResources.Translate("INFO_ActionErfolgreichAbgeschlossen", "{0} erfolgreich abgeschlossen."), "Export"))
                              + Environment.NewLine + Cl_Global.m_clResources.Translate("Glossar_Ablagepfad", "Ablagepfad") + ": " + Path.Combine(exportDir, "Schild", "Schild_" + entryAs) + ".zip";
                using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Information, ButLayout.Ok, info, new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
                {
                    if (mess.ShowDialog() == DialogResult.OK)
                    {
                        mess.Dispose();
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Error, ButLayout.Ok, CL_aldenorString.DefLinesCrLf(string.Format(cultInfo.NumberFormat, Cl_Global.m_clResources.Translate("ERR_AktionFehlgeschlagen", "{0} fehlgeschlagen"), "Export"))
                                                                                  + Environment.NewLine + ex.Message, new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
                {
                    if (mess.ShowDialog() == DialogResult.OK)
                    {
                        mess.Dispose();
                        return false;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Worker for the Ladeschaufel export, chosen for Lader and LaderSimulator machines. It
        /// reads the object as CL_Löffel with CL_LoeffelAttributes and writes
        /// exportDir\Ladeschaufel\Ladeschaufel_&lt;entryAs&gt;.zip.
        /// </summary>
        private static bool ExportLadeschaufel(string exportDir, String lname, String newName, bool silent)
        {
            // zur Sicherheit
            string entryName = lname.Trim();
            // The marker handling matches the Löffel worker: a name containing "unvollständige" is
            // cut to its first word.
            if (entryName.Contains("unvollständige"))
            {
                string[] split = entryName.Split(' ');
                entryName = split[0];
            }
            String entryAs = string.IsNullOrEmpty(newName) ? entryName : newName;
            String newEntry = entryName == newName ? string.Empty : newName;

            try
            {
                // eEntity.Ladeschaufel is looked up with the current machine and the entry name,
                // and the result is read as CL_Löffel.
                GalvoNix_Data_Navi.SetEntityObject(GalvoNix_Data_Navi.eEntity.Ladeschaufel, GalvoNix_Data_Navi.eStatus.Current, string.Empty, string.Empty, Cl_Global.MachineUserConfig.Machine.Name, entryName, GalvoNix_Data_Navi.eModus.temporarily);
                var ladeschaufel = GalvoNix_Data_Navi.GetEntityObject(GalvoNix_Data_Navi.eGeneralizedEntity.Ladeschaufel, GalvoNix_Data_Navi.eModus.temporarily) as CL_Löffel;
                string entryDir = ladeschaufel.Path;
                string exportToDir = Path.Combine(exportDir, entryAs);
                DirectoryUtil.DirectoryCopy(entryDir, exportToDir, true);

                // As with blades, the renamed attributes are written into the copied folder.
                if (entryAs != entryName)
                {
                    ladeschaufel.Attributes.Name = entryAs;
                    CL_LoeffelAttributes ladeschaufelAttributes = ladeschaufel.Attributes.Clone();
                    try
                    {
                        Cl_XmlSerDeser<CL_LoeffelAttributes>.SerializeXmlFile(Path.Combine(exportToDir, "attributes.xml"), ladeschaufelAttributes);
                    }
                    catch (Exception ex)
                    {
                        using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.Ok, "Datei attributes.xml konnte nicht geschrieben werden! "
                                                                                + Environment.NewLine + "SystemMeldung: " + ex.Message, new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
                        {
                            if (mess.ShowDialog() == DialogResult.OK)
                            {
                                mess.Dispose();
                            }
                        }
                        return false;
                    }
                }
                if (!Directory.Exists(Path.Combine(exportDir, "Ladeschaufel")))
                    Directory.CreateDirectory(Path.Combine(exportDir, "Ladeschaufel"));

                // The archive prefix and the folder are both "Ladeschaufel", which is the prefix
                // ImportLadeschaufel requires.
                if (File.Exists(Path.Combine(exportDir, "Ladeschaufel", "Ladeschaufel_" + entryAs) + ".zip"))
                {
                    using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Information, ButLayout.OkCancel, Environment.NewLine + "Schild-Export-Datei "
                                                                  + Environment.NewLine + Path.Combine(exportDir, "Ladeschaufel", "Ladeschaufel_" + entryAs + ".zip")
                                                                  + " " + Environment.NewLine + "schon vorhanden: "
                                                                  + Environment.NewLine + Environment.NewLine + "Überschreiben?", new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
                    {
                        if (mess.ShowDialog() != DialogResult.OK)
                        {
                            mess.Dispose();
                            return false;
                        }
                    }
                    try
                    {
                        File.Delete(Path.Combine(exportDir, "Ladeschaufel", "Ladeschaufel_" + entryAs) + ".zip");
                    }
                    catch (Exception ex)
                    {
                        using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Information, ButLayout.Ok, "Schon vorhandene .zip Datei: "
                                                                      + Environment.NewLine + Path.Combine(exportDir, "Ladeschaufel", "Ladeschaufel_" + entryAs) + ".zip"
                                                                      + Environment.NewLine + "konnte nicht gelöscht werden!"
                                                                      + Environment.NewLine + "Systemmeldung: " + ex.Message
                                                                      , new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
                        {
                            if (mess.ShowDialog() == DialogResult.OK)
                            {
                                mess.Dispose();
                                return false;
                            }
                        }
                    }
                }
                Util.ZipUtils.ZipFiles(exportToDir, Path.Combine(exportDir, "Ladeschaufel", "Ladeschaufel_" + entryAs + ".zip"), string.Empty);
                Directory.Delete(exportToDir, true);
                GalvoNix_Data_Navi.WriteChangeLog(GalvoNix_Data_Navi.eGeneralizedEntity.Ladeschaufel, GalvoNix_Data_Navi.eTransferMode.exported, Cl_Global.MachineUserConfig.Machine.Name, entryName, newEntry);

                string info = CL_aldenorString.DefLinesCrLf(string.Format(cultInfo.NumberFormat, Cl_Global.m_clResources.Translate("INFO_ActionErfolgreichAbgeschlossen", "{0} erfolgreich abgeschlossen."), "Export"))
                              + Environment.NewLine + Cl_Global.m_clResources.Translate("Glossar_Ablagepfad", "Ablagepfad") + ": " + Path.Combine(exportDir, "Ladeschaufel", "Ladeschaufel_" + entryAs) + ".zip";
                using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Information, ButLayout.Ok, info, new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
                {
                    if (mess.ShowDialog() == DialogResult.OK)
                    {
                        mess.Dispose();
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Error, ButLayout.Ok, CL_aldenorString.DefLinesCrLf(string.Format(cultInfo.NumberFormat, Cl_Global.m_clResources.Translate("ERR_AktionFehlgeschlagen", "{0} fehlgeschlagen"), "Export"))
                                                                                  + Environment.NewLine + ex.Message, new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
                {
                    if (mess.ShowDialog() == DialogResult.OK)
                    {
                        mess.Dispose();
                        return false;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Public export for the tool kind of the current machine. After the name check and the
        /// Transfer dialog, the machine type decides between the Schild, Ladeschaufel and Löffel
        /// workers.
        /// </summary>
        public static bool ExportLöffel(String lname)
        {
			
			if (string.IsNullOrEmpty(lname))
            {
                using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.Ok, "Kein Anbaugerät selektiert! ", new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
                {
					if (mess.ShowDialog() == DialogResult.OK)
                    {
                        mess.Dispose();
                        return false;
                    }
                }
            }
            string newName = string.Empty;
            string filePath = null;

            using (DalteDex.Transfer transf = new DalteDex.Transfer("Export", DalteDex.DriveType.Harddisks, lname, Cl_Global.NavigationPath))
            {
                if (transf.ShowDialog() != DialogResult.OK)
                {
                    transf.Dispose();
                    return false;
                }
                filePath = transf.FilePath;
                Cl_Global.NavigationPath = filePath;
                newName = transf.SaveAs;
                if (newName == string.Empty)
                {
                    filePath = transf.FileComplete;
                    Cl_Global.NavigationPath = filePath;
                }
                transf.Dispose();
            }
            // Raupe and RaupeSimulator are recognised through dictMaschinentypEntity, while Lader
            // and LaderSimulator are compared on the type itself. Every other type exports a
            // Löffel. For example, a Lader whose dictionary entry is not a Raupe kind exports a
            // Ladeschaufel.
            if (GalvoNix_Data_Navi.dictMaschinentypEntity[Cl_Global.MachineUserConfig.Machine.Attributes.Typ] == GalvoNix_Data_Navi.eEntity.Raupe
                || GalvoNix_Data_Navi.dictMaschinentypEntity[Cl_Global.MachineUserConfig.Machine.Attributes.Typ] == GalvoNix_Data_Navi.eEntity.RaupeSimulator)
                return ExportSchild(filePath, lname, newName, false);
            else if (Cl_Global.MachineUserConfig.Machine.Attributes.Typ == MaschinenTyp.Lader
                || Cl_Global.MachineUserConfig.Machine.Attributes.Typ == MaschinenTyp.LaderSimulator)
                return ExportLadeschaufel(filePath, lname, newName, false);
            else
                return ExportLöffel(filePath, lname, newName, false);
        }
        /// <summary>
        /// Imports a tool archive for the current machine. Raupe types go to ImportSchild and Lader
        /// types to ImportLadeschaufel. All others import a Löffel_ archive into
        /// current\Maschine\Bagger\&lt;machine&gt;\Löffel\&lt;name&gt;, rewriting attributes.xml
        /// when a new name is given.
        /// </summary>
        public static bool ImportLöffel(out String newEntry)
        {
            String importPath = null;
            newEntry = string.Empty;
            bool loop = true;
            string oldFileName=string.Empty;
            string fileName = string.Empty;
            string oldDir = string.Empty;
            string newDir = string.Empty;

            // The dispatch runs before any dialog and uses the same tests as ExportLöffel, so each
            // machine type imports the tool kind it exports.
            if (GalvoNix_Data_Navi.dictMaschinentypEntity[Cl_Global.MachineUserConfig.Machine.Attributes.Typ] == GalvoNix_Data_Navi.eEntity.Raupe
                || GalvoNix_Data_Navi.dictMaschinentypEntity[Cl_Global.MachineUserConfig.Machine.Attributes.Typ] == GalvoNix_Data_Navi.eEntity.RaupeSimulator)
            {
                return ImportSchild(out newEntry);
            }
            else if (Cl_Global.MachineUserConfig.Machine.Attributes.Typ == MaschinenTyp.Lader || Cl_Global.MachineUserConfig.Machine.Attributes.Typ == MaschinenTyp.LaderSimulator)
            {
                return ImportLadeschaufel(out newEntry);
            }
            else
            {
                using (DalteDex.Transfer transf = new DalteDex.Transfer("Import", DalteDex.DriveType.Harddisks, string.Empty, Cl_Global.NavigationPath))
                {
                    transf.OverwritePrompt = false; 
                    while (loop)
                    {
						if (transf.ShowDialog() != DialogResult.OK)
						{
							transf.Dispose();
							return false;
						}
                        
                        Cl_Global.NavigationPath = transf.FilePath;
                        importPath = transf.SelectedPath;
                        // oldFileName holds the requested new name from transf.SaveAs, not the old
                        // archive name. fileName holds the archive's base name.
                        oldFileName = Path.GetFileNameWithoutExtension(transf.SaveAs);
                        fileName = Path.GetFileNameWithoutExtension(importPath);
			            // A folder holding "<folder name>.xml" is an old-layout Löffel and is
			            // converted into the current machine.
			            if (Directory.Exists(importPath) && File.Exists(Path.Combine(importPath,fileName+ ".xml")))
			            {
			                newEntry = fileName;
	                        return ImportLoeffelFromOldStructure(importPath, fileName);
			            }

						if (fileName == Path.GetFileName(Path.GetDirectoryName(transf.FileComplete)))
						{
							newEntry = fileName;
							return ImportLoeffelFromOldStructure(Path.GetDirectoryName(transf.FileComplete), fileName);
						}
						
		                if (!fileName.StartsWith("Löffel_"))
		                {
		                    using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.Ok, Environment.NewLine + "Dateiname beginnt nicht mit \"Löffel_\"!"
		                                                                                          + Environment.NewLine +" Import abgelehnt", new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
		                    {
		                        if (mess.ShowDialog() == DialogResult.OK)
		                        {
		                            mess.Dispose();
		                        }
		                    }
		                    return false;
		                }
		                else
		                {
							// For example, archive "Löffel_L1.zip" with SaveAs "L2" gives fileName
							// "L1" and oldFileName "L2", and "L2" is the name checked for a clash.
							fileName = fileName.Replace("Löffel_", "");
							oldFileName = oldFileName.Replace("Löffel_", "");
							string checkName = oldFileName;
							if (string.IsNullOrEmpty(checkName)) {
								checkName = fileName;
							}
		                    // The clash check uses Entity.Löffel. A clash loops back to the
		                    // dialog.
		                    if (!Cl_Global.EntityAlreadyExists(Entity.Löffel, checkName))
		                        loop = false;
		                    else
		                    {
		                        using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.Ok, "Löffel mit Namen " + checkName
		                                                                                              + Environment.NewLine + "existiert bereits!"
		                                                                                              + Environment.NewLine + "Bitte anderen Namen wählen."
		                                                                                              + Environment.NewLine + "(in Speichern als ...)"
		                        , new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
		                        {
		                            if (mess.ShowDialog() == DialogResult.OK)
		                            {
		                                mess.Dispose();
		                            }
		                        }
		                    }
		                }
                    }
                    transf.Dispose();
                }

                if (File.Exists(importPath))
                {
                    try
                    {
                        // Bucket archives are unpacked as a staging step into the
                        // "imported\Maschine\Bagger\<machine>\Löffel" folder, then moved into
                        // "current".
                        Util.ZipUtils.UnZipFiles(importPath, Path.Combine(Directory.GetParent (Cl_Global.UserConfig.DefaultPath).FullName , "imported", "Maschine", "Bagger", Cl_Global.MachineUserConfig.Machine.Name, "Löffel"), string.Empty, false);
                        // oldDir is the unpacked folder, named after the archive's stripped name;
                        // for example, "Löffel_L1.zip" gives ...\Löffel\L1.
                        oldDir = Path.Combine(Directory.GetParent (Cl_Global.UserConfig.DefaultPath).FullName , "imported", "Maschine", "Bagger", Cl_Global.MachineUserConfig.Machine.Name, "Löffel", Path.GetFileNameWithoutExtension(fileName));
                        // logName is empty without a rename and holds the new name otherwise. For
                        // example, "L1" renamed to "L2" logs "L2".
                        string logName = Path.GetFileNameWithoutExtension(fileName) == oldFileName ? string.Empty : oldFileName;
                        if (!string.IsNullOrEmpty(oldFileName) && Path.GetFileNameWithoutExtension(fileName) != oldFileName)
                        {
                            // Rename branch: attributes.xml of the staged copy is read, given the
                            // new name and written back before the move. If reading fails, a fresh
                            // CL_LoeffelAttributes with Merkmal keins and Typ Tieflöffel is used,
                            // so its other values are the type's defaults.
                            CL_LoeffelAttributes locherAttributes = new CL_LoeffelAttributes();
                            try
                            {
                                locherAttributes = Cl_XmlSerDeser<CL_LoeffelAttributes>.DeserializeXMLFile(Path.Combine(oldDir, "attributes.xml"), ref Cl_Global.m_doNotSaveXmls);
                            }
                            catch 
                            {
                                locherAttributes.Merkmal = GalvoNix.eLöffelMerkmal.keins; locherAttributes.Typ = GalvoNix.eAnbauTyp.Tieflöffel; 
                            }
	                        locherAttributes.Name = oldFileName;
	                        
	                        try
	                        {
	                            Cl_XmlSerDeser<CL_LoeffelAttributes>.SerializeXmlFile(Path.Combine(oldDir, "attributes.xml"), locherAttributes);
	                        }
	                        catch (Exception ex)
	                        {
	                            using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.Ok, "Datei attributes.xml konnte nicht geschrieben werden! "
	                                                                                    + Environment.NewLine + "SystemMeldung: " + ex.Message,new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
	                            {
	                                if (mess.ShowDialog() == DialogResult.OK)
	                                {
	                                    mess.Dispose();
	                                }
	                            }
	                            // A failed write returns false before the move is reached, so the
	                            // staged folder stays where it was unpacked.
	                            return false;
	                        }

	                        // The target folder uses the new name, for example
	                        // current\Maschine\Bagger\<machine>\Löffel\L2.
	                        newDir = Path.Combine(Directory.GetParent (Cl_Global.UserConfig.DefaultPath).FullName , "current", "Maschine", "Bagger", Cl_Global.MachineUserConfig.Machine.Name, "Löffel", oldFileName);

		                    newEntry = oldFileName;
	                    }
                        else
                        {
	                        newDir = Path.Combine(Directory.GetParent (Cl_Global.UserConfig.DefaultPath).FullName , "current", "Maschine", "Bagger", Cl_Global.MachineUserConfig.Machine.Name, "Löffel", fileName);
                            newEntry = fileName;
                             
                        }
                        if (!Directory.Exists(Directory.GetParent(newDir).FullName))
                            Directory.CreateDirectory(Directory.GetParent(newDir).FullName);
                        
						Directory.Move(oldDir, newDir);
						// Logged under eGeneralizedEntity.Anbaugeraet with the machine name, the
						// archive's stripped name and logName.
						GalvoNix_Data_Navi.WriteChangeLog(GalvoNix_Data_Navi.eGeneralizedEntity.Anbaugeraet, GalvoNix_Data_Navi.eTransferMode.imported, Cl_Global.MachineUserConfig.Machine.Name, Path.GetFileNameWithoutExtension(fileName), logName);
                        
                        return true;
                    }
                    catch (Exception ex)
                    {
                        using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.Ok, "Unzip von " + Environment.NewLine + importPath + Environment.NewLine + "fehlgeschlagen!" + Environment.NewLine + "Systemmeldung: " + ex.Message, new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
                        {
                            if (mess.ShowDialog() == DialogResult.OK)
                            {
                                mess.Dispose();
                            }
                        }
                        return false;
                    }
                }

                else
                    return false;
            }
        }
		/// <summary>
		/// Imports a Schild archive for a Raupe machine and moves the unpacked folder to
		/// current\Maschine\Raupe\&lt;machine&gt;\Schild\&lt;name&gt;. Like ImportLadeschaufel, it
		/// has no branch for folder-based old layouts, so every selection must carry the Schild_
		/// prefix. newEntry receives the final name.
		/// </summary>
		public static bool ImportSchild(out String newEntry)
		{
			String sourcePath = string.Empty;
			String importPath = null;
			newEntry = string.Empty;
			bool loop = true;
			String fileName = string.Empty;
			string dirName = string.Empty;
			string unzipDir = string.Empty;

			using (DalteDex.Transfer transf = new DalteDex.Transfer("Import", DalteDex.DriveType.Harddisks, string.Empty, Cl_Global.NavigationPath))
			{
				transf.OverwritePrompt = false ;
				while (loop)
				{
					if (transf.ShowDialog() != DialogResult.OK)
					{
						transf.Dispose();
						return false;
					}
					
					Cl_Global.NavigationPath = transf.FilePath;
					importPath = transf.SelectedPath;
					// sourcePath is the requested new name taken from transf.SaveAs, and fileName
					// is the archive's base name.
					sourcePath = Path.GetFileNameWithoutExtension(transf.SaveAs);
					fileName = Path.GetFileNameWithoutExtension(importPath);
					
					if (!fileName.StartsWith("Schild_"))
					{
						using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.Ok, Environment.NewLine + "Dateiname beginnt nicht mit \"Schild_\"!"
						                                              + Environment.NewLine +" Import abgelehnt", new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
						{
							if (mess.ShowDialog() == DialogResult.OK)
							{
								mess.Dispose();
							}
						}
						return false;
					}
					else
					{
						// For example, "Schild_S1" becomes "S1". With no SaveAs name, the clash
						// check uses "S1".
						fileName = fileName.Replace("Schild_", "");
						sourcePath = sourcePath.Replace("Schild_", "");
						string checkName = sourcePath;
						if (string.IsNullOrEmpty(checkName)) {
							checkName = fileName;
						}
						if (!Cl_Global.EntityAlreadyExists(Entity.Schild, checkName))
							loop = false;
						else
						{
							using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.Ok, "Schild mit Namen " + checkName
							                                              + Environment.NewLine + "existiert bereits!"
							                                              + Environment.NewLine + "Bitte anderen Namen wählen."
							                                              + Environment.NewLine + "(in Speichern als ...)"
							                                              , new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
							{
								if (mess.ShowDialog() == DialogResult.OK)
								{
									mess.Dispose();
								}
							}
						}
					}
				}
				transf.Dispose();
			}
			
			if (File.Exists(importPath))
			{
				try
				{
					// Blades are staged under "imported\Maschine\Raupe\<machine>\Schild" before the
					// move into "current".
					Util.ZipUtils.UnZipFiles(importPath, Path.Combine(Directory.GetParent(Cl_Global.UserConfig.DefaultPath).FullName, "imported", "Maschine", "Raupe", Cl_Global.MachineUserConfig.Machine.Name, "Schild"), string.Empty, false);
					// unzipDir expects the archive to hold a folder named after the stripped
					// archive name.
					unzipDir = Path.Combine(Directory.GetParent(Cl_Global.UserConfig.DefaultPath).FullName, "imported", "Maschine", "Raupe", Cl_Global.MachineUserConfig.Machine.Name, "Schild", Path.GetFileNameWithoutExtension(fileName));
					// For example, archive "Schild_S1.zip" with SaveAs "S2" gives oldFileName
					// "S2", and the folder ends up as ...\Schild\S2 with attributes Name "S2".
					// Without SaveAs, oldFileName is empty and the folder keeps the name "S1".
					string oldFileName = Path.GetFileNameWithoutExtension(fileName) == sourcePath ? string.Empty : sourcePath;
					if (!string.IsNullOrEmpty(sourcePath) && Path.GetFileNameWithoutExtension(fileName) != sourcePath)
					{
						// If attributes.xml cannot be read, a new CL_ShieldAttributes with Typ
						// Schild is used instead. Then only the type and the new name are set
						// explicitly before the write.
						CL_ShieldAttributes schildAttributes = new CL_ShieldAttributes();
                        try
                        {
                            schildAttributes = Cl_XmlSerDeser<CL_ShieldAttributes>.DeserializeXMLFile(Path.Combine(unzipDir, "attributes.xml"), ref Cl_Global.m_doNotSaveXmls);
                        }
                        catch 
                        {
                            schildAttributes.Typ=GalvoNix.eAnbauTyp.Schild; 
                        }
						schildAttributes.Name = sourcePath;
						
						
						try
						{
							Cl_XmlSerDeser<CL_ShieldAttributes>.SerializeXmlFile(Path.Combine(unzipDir, "attributes.xml"), schildAttributes);
						}
						catch (Exception ex)
						{
							using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.Ok, "Datei attributes.xml konnte nicht geschrieben werden! "
							                                              + Environment.NewLine + "SystemMeldung: " + ex.Message,new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
							{
								if (mess.ShowDialog() == DialogResult.OK)
								{
									mess.Dispose();
								}
							}
							return false;
						}
						
						dirName = Path.Combine(Directory.GetParent (Cl_Global.UserConfig.DefaultPath).FullName , "current", "Maschine", "Raupe", Cl_Global.MachineUserConfig.Machine.Name, "Schild", sourcePath);
						
						newEntry = sourcePath;
					}
					else
					{
						dirName = Path.Combine(Directory.GetParent (Cl_Global.UserConfig.DefaultPath).FullName , "current", "Maschine", "Raupe", Cl_Global.MachineUserConfig.Machine.Name, "Schild", Path.GetFileNameWithoutExtension(fileName));
						newEntry = Path.GetFileNameWithoutExtension(fileName);
					}
					if (!Directory.Exists(Directory.GetParent(dirName).FullName))
						Directory.CreateDirectory(Directory.GetParent(dirName).FullName);
					
					// The log names the machine, the archive's stripped name and the new name when
					// the Schild was renamed.
					Directory.Move(unzipDir, dirName);
					GalvoNix_Data_Navi.WriteChangeLog(GalvoNix_Data_Navi.eGeneralizedEntity.Schild, GalvoNix_Data_Navi.eTransferMode.imported, Cl_Global.MachineUserConfig.Machine.Name, Path.GetFileNameWithoutExtension(fileName), oldFileName);
					
					return true;
				}
				catch (Exception ex)
				{
					using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.Ok, "Unzip von " + Environment.NewLine + importPath + Environment.NewLine + "fehlgeschlagen!" + Environment.NewLine + "Systemmeldung: " + ex.Message, new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
					{
						if (mess.ShowDialog() == DialogResult.OK)
						{
							mess.Dispose();
						}
					}
					return false;
				}
			}
			else
				return false;
		}
		
		/// <summary>
		/// Imports a Ladeschaufel archive for a Lader machine. It follows ImportSchild step by
		/// step, using CL_LoeffelAttributes and a Ladeschaufel_ prefix, and targets
		/// current\Maschine\Bagger\&lt;machine&gt;\Ladeschaufel\&lt;name&gt;.
		/// </summary>
		public static bool ImportLadeschaufel(out String newEntry)
		{
			String sourcePath = string.Empty;
			String importPath = null;
			newEntry = string.Empty;
			bool loop = true;
			String fileName = string.Empty;
			string dirName = string.Empty;
			string unzipDir = string.Empty;

			using (DalteDex.Transfer transf = new DalteDex.Transfer("Import", DalteDex.DriveType.Harddisks, string.Empty, Cl_Global.NavigationPath))
			{
				transf.OverwritePrompt = false ;
				while (loop)
				{
					if (transf.ShowDialog() != DialogResult.OK)
					{
						transf.Dispose();
						return false;
					}
					
					Cl_Global.NavigationPath = transf.FilePath;
					importPath = transf.SelectedPath;
					sourcePath = Path.GetFileNameWithoutExtension(transf.SaveAs);
					fileName = Path.GetFileNameWithoutExtension(importPath);
					
					if (!fileName.StartsWith("Ladeschaufel_"))
					{
						using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.Ok, Environment.NewLine + "Dateiname beginnt nicht mit \"Ladeschaufel_\"!"
						                                              + Environment.NewLine +" Import abgelehnt", new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
						{
							if (mess.ShowDialog() == DialogResult.OK)
							{
								mess.Dispose();
							}
						}
						return false;
					}
					else
					{
						// For example, "Ladeschaufel_B1" becomes "B1". The clash check uses
						// Entity.Ladeschaufel.
						fileName = fileName.Replace("Ladeschaufel_", "");
						sourcePath = sourcePath.Replace("Ladeschaufel_", "");
						string checkName = sourcePath;
						if (string.IsNullOrEmpty(checkName)) {
							checkName = fileName;
						}
						if (!Cl_Global.EntityAlreadyExists(Entity.Ladeschaufel, checkName))
							loop = false;
						else
						{
							using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.Ok, "Ladeschaufel mit Namen " + checkName
							                                              + Environment.NewLine + "existiert bereits!"
							                                              + Environment.NewLine + "Bitte anderen Namen wählen."
							                                              + Environment.NewLine + "(in Speichern als ...)"
							                                              , new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
							{
								if (mess.ShowDialog() == DialogResult.OK)
								{
									mess.Dispose();
								}
							}
						}
					}
				}
				transf.Dispose();
			}
			
			if (File.Exists(importPath))
			{
				try
				{
					// The archive is unpacked under
					// deleted\Maschine\Bagger\<machine>\Ladeschaufel, and unzipDir below points
					// into that folder.
					Util.ZipUtils.UnZipFiles(importPath, Path.Combine(Directory.GetParent(Cl_Global.UserConfig.DefaultPath).FullName, "deleted", "Maschine", "Bagger", Cl_Global.MachineUserConfig.Machine.Name, "Ladeschaufel"), string.Empty, false);
					unzipDir = Path.Combine(Directory.GetParent(Cl_Global.UserConfig.DefaultPath).FullName, "deleted", "Maschine", "Bagger", Cl_Global.MachineUserConfig.Machine.Name, "Ladeschaufel", Path.GetFileNameWithoutExtension(fileName));
					string oldFileName = Path.GetFileNameWithoutExtension(fileName) == sourcePath ? string.Empty : sourcePath;
					if (!string.IsNullOrEmpty(sourcePath) && Path.GetFileNameWithoutExtension(fileName) != sourcePath)
					{
						// A failed read falls back to a new CL_LoeffelAttributes with Typ
						// Ladeschaufel. Then the new name is set and the file is written back into
						// the staged copy before the move.
						CL_LoeffelAttributes ladeschaufelAttributes = new CL_LoeffelAttributes();
                        try
                        {
                            ladeschaufelAttributes = Cl_XmlSerDeser<CL_LoeffelAttributes>.DeserializeXMLFile(Path.Combine(unzipDir, "attributes.xml"), ref Cl_Global.m_doNotSaveXmls);
                        }
                        catch 
                        {
                            ladeschaufelAttributes.Typ=GalvoNix.eAnbauTyp.Ladeschaufel;
                        }
						ladeschaufelAttributes.Name = sourcePath;
						
						
						try
						{
							Cl_XmlSerDeser<CL_LoeffelAttributes>.SerializeXmlFile(Path.Combine(unzipDir, "attributes.xml"), ladeschaufelAttributes);
						}
						catch (Exception ex)
						{
							using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.Ok, "Datei attributes.xml konnte nicht geschrieben werden! "
							                                              + Environment.NewLine + "SystemMeldung: " + ex.Message,new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
							{
								if (mess.ShowDialog() == DialogResult.OK)
								{
									mess.Dispose();
								}
							}
							return false;
						}
						
						// Rename target: the new name becomes the folder name, for example
						// ...\Ladeschaufel\B2 for SaveAs "B2".
						dirName = Path.Combine(Directory.GetParent (Cl_Global.UserConfig.DefaultPath).FullName , "current", "Maschine", "Bagger", Cl_Global.MachineUserConfig.Machine.Name, "Ladeschaufel", sourcePath);
						
						newEntry = sourcePath;
					}
					else
					{
						dirName = Path.Combine(Directory.GetParent (Cl_Global.UserConfig.DefaultPath).FullName , "current", "Maschine", "Bagger", Cl_Global.MachineUserConfig.Machine.Name, "Ladeschaufel", Path.GetFileNameWithoutExtension(fileName));
						newEntry = Path.GetFileNameWithoutExtension(fileName);
					}
					if (!Directory.Exists(Directory.GetParent(dirName).FullName))
						Directory.CreateDirectory(Directory.GetParent(dirName).FullName);
					
					Directory.Move(unzipDir, dirName);
					// Logged as eGeneralizedEntity.Ladeschaufel with the machine name, the
					// archive's stripped name and the new name if there is one.
					GalvoNix_Data_Navi.WriteChangeLog(GalvoNix_Data_Navi.eGeneralizedEntity.Ladeschaufel, GalvoNix_Data_Navi.eTransferMode.imported, Cl_Global.MachineUserConfig.Machine.Name, Path.GetFileNameWithoutExtension(fileName), oldFileName);
					
					return true;
				}
				catch (Exception ex)
				{
					using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.Ok, "Unzip von " + Environment.NewLine + importPath + Environment.NewLine + "fehlgeschlagen!" + Environment.NewLine + "Systemmeldung: " + ex.Message, new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
					{
						if (mess.ShowDialog() == DialogResult.OK)
						{
							mess.Dispose();
						}
					}
					return false;
				}
			}
			else
				return false;
		}
        /// <summary>
        /// Deletes the tool of the current machine. Raupe and RaupeSimulator machines are handed to
        /// DeleteSchild. Every other type, Lader included, goes through the Anbaugeraet lookup
        /// below after a name check and a confirmation.
        /// </summary>
        public static bool DeleteLöffel(String lname)
        {
            if (GalvoNix_Data_Navi.dictMaschinentypEntity[Cl_Global.MachineUserConfig.Machine.Attributes.Typ] == GalvoNix_Data_Navi.eEntity.Raupe
                || GalvoNix_Data_Navi.dictMaschinentypEntity[Cl_Global.MachineUserConfig.Machine.Attributes.Typ] == GalvoNix_Data_Navi.eEntity.RaupeSimulator)
            {
                return DeleteSchild(lname);
            }
			else {
				if (string.IsNullOrEmpty(lname)) {
                    using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.Ok, "Kein Löffel selektiert! ", new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno)){
                        if (mess.ShowDialog() == DialogResult.OK){
                            mess.Dispose();
                            return false;
                        }
                    }
                }
            }
			
            // The trimmed name is cut at its first space when it carries the "unvollständige"
            // marker, so the lookup and the prompt use the bare name.
            String entryName = lname.Trim();
            if (entryName.Contains("unvollständige"))
            {
                string[] split = entryName.Split(' ');
                entryName = split[0];
            }
            String entryDir = string.Empty;
            // Bucket backups go to "deleted\Maschine\Bagger\<machine>\Löffel". The import staging
            // area is a separate folder.
            string deleteDir = Path.Combine(Directory.GetParent(Cl_Global.UserConfig.DefaultPath).FullName, "deleted", "Maschine", "Bagger", Cl_Global.MachineUserConfig.Machine.Name, "Löffel");
            using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.YesNo, "Wollen Sie wirklich den Löffel" + Environment.NewLine + entryName + Environment.NewLine + "löschen?", new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
            {
                if (mess.ShowDialog() != DialogResult.OK)
                {
                    mess.Dispose();
                    return false;
                }

            }
            try
            {
                // The lookup uses eEntity.Anbaugeraet with the current machine name and the bare
                // Löffel name.
                GalvoNix_Data_Navi.SetEntityObject(GalvoNix_Data_Navi.eEntity.Anbaugeraet, GalvoNix_Data_Navi.eStatus.Current, string.Empty, string.Empty, Cl_Global.MachineUserConfig.Machine.Name, entryName, GalvoNix_Data_Navi.eModus.temporarily);
                var locher = GalvoNix_Data_Navi.GetEntityObject(GalvoNix_Data_Navi.eGeneralizedEntity.Anbaugeraet, GalvoNix_Data_Navi.eModus.temporarily) as CL_Löffel;
                entryDir = locher.Path;
                if (!Directory.Exists(deleteDir))
                    Directory.CreateDirectory(deleteDir);
                // The copy comes before the delete, so a failing copy leaves the Löffel folder
                // untouched. The backup is named after locher.Name.
                string deleteToDir = Path.Combine(deleteDir, locher.Name);
                DirectoryUtil.DirectoryCopy(entryDir, deleteToDir, true);
                Directory.Delete(entryDir, true);
                // The deletion is logged with the machine name and the Löffel name.
                GalvoNix_Data_Navi.WriteChangeLog(GalvoNix_Data_Navi.eGeneralizedEntity.Anbaugeraet, GalvoNix_Data_Navi.eTransferMode.deleted, Cl_Global.MachineUserConfig.Machine.Name, entryName, string.Empty);
                return true;

            }
            catch (Exception)
            {
                using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.Ok, "Löschen von " + Environment.NewLine + entryDir + Environment.NewLine + "fehlgeschlagen!" + Environment.NewLine, new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
                {
                    if (mess.ShowDialog() == DialogResult.OK)
                    {
                        mess.Dispose();
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// Deletes a Schild of the current Raupe machine. After confirmation, the folder is copied
        /// to deleted\Maschine\Raupe\&lt;machine&gt;\Schild\&lt;name&gt;, removed from its working
        /// place, and the deletion is logged.
        /// </summary>
        public static bool DeleteSchild(String sname)
        {
            if (string.IsNullOrEmpty(sname))
            {
                using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.Ok, "Kein Löffel selektiert! ", new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
                {
                    if (mess.ShowDialog() == DialogResult.OK)
                    {
                        mess.Dispose();
                        return false;
                    }
                }
            }
			
            String entryName = sname.Trim();
            if (entryName.Contains("unvollständige"))
            {
                string[] split = entryName.Split(' ');
                entryName = split[0];
            }
            String entryDir = string.Empty;
            // For example, machine "R100" gives the backup root deleted\Maschine\Raupe\R100\Schild
            // beside the working tree.
            string deleteDir = Path.Combine(Directory.GetParent(Cl_Global.UserConfig.DefaultPath).FullName, "deleted", "Maschine", "Raupe", Cl_Global.MachineUserConfig.Machine.Name, "Schild");
            using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.YesNo, "Wollen Sie wirklich das Schild" + Environment.NewLine + entryName + Environment.NewLine + "löschen?", new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
            {
                if (mess.ShowDialog() != DialogResult.OK)
                {
                    mess.Dispose();
                    return false;
                }

            }
            try
            {
                // The lookup uses eEntity.Schild and the current machine, and the cast to
                // CL_Shield turns a mismatch into an exception caught below.
                GalvoNix_Data_Navi.SetEntityObject(GalvoNix_Data_Navi.eEntity.Schild, GalvoNix_Data_Navi.eStatus.Current, string.Empty, string.Empty, Cl_Global.MachineUserConfig.Machine.Name, entryName, GalvoNix_Data_Navi.eModus.temporarily);
                var schild = GalvoNix_Data_Navi.GetEntityObject(GalvoNix_Data_Navi.eGeneralizedEntity.Schild, GalvoNix_Data_Navi.eModus.temporarily) as CL_Shield;
                entryDir = schild.Path;
                if (!Directory.Exists(deleteDir))
                    Directory.CreateDirectory(deleteDir);
                string deleteToDir = Path.Combine(deleteDir, schild.Name);
                DirectoryUtil.DirectoryCopy(entryDir, deleteToDir, true);
                Directory.Delete(entryDir, true);
                GalvoNix_Data_Navi.WriteChangeLog(GalvoNix_Data_Navi.eGeneralizedEntity.Schild, GalvoNix_Data_Navi.eTransferMode.deleted, Cl_Global.MachineUserConfig.Machine.Name, entryName, string.Empty);
                return true;

            }
            catch (Exception)
            {
                using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.Ok, "Löschen von " + Environment.NewLine + entryDir + Environment.NewLine + "fehlgeschlagen!" + Environment.NewLine, new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
                {
                    if (mess.ShowDialog() == DialogResult.OK)
                    {
                        mess.Dispose();
                    }
                }
                return false;
            }
        }
        #endregion
        #region Maschine
        /// <summary>
        /// Worker for a Maschine export. type is the eEntity resolved from the name by the public
        /// overload. It drives the lookup directly and, mapped through
        /// GalvoNix_Data_Navi.GeneralizedEntity, the object fetch and the change-log entity. The
        /// folder is staged at exportDir\Maschine\&lt;entryAs&gt;, renamed in attributes.xml when
        /// needed, and zipped to exportDir\Maschine\Maschine_&lt;entryAs&gt;.zip.
        /// </summary>
        private static bool ExportMaschine(string exportDir, String mname, String newName,GalvoNix_Data_Navi.eEntity type, bool silent)
        {
            // zur Sicherheit
			string entryName = mname.Trim();
            if (entryName.Contains("unvollständige"))
            {
                string[] split = entryName.Split(' ');
                entryName = split[0];
            }
            String entryAs = string.IsNullOrEmpty(newName) ? entryName : newName;
            String newEntry = entryName == newName ? string.Empty : newName;

            try
            {
                // The machine name goes into the third name slot of SetEntityObject, which the
                // Löffel lookups use for the owning machine.
                GalvoNix_Data_Navi.SetEntityObject(type, GalvoNix_Data_Navi.eStatus.Current, string.Empty, string.Empty, entryName, string.Empty, GalvoNix_Data_Navi.eModus.temporarily);
                var locher = GalvoNix_Data_Navi.GetEntityObject(GalvoNix_Data_Navi.GeneralizedEntity[type], GalvoNix_Data_Navi.eModus.temporarily) as CL_Machine;
                string entryDir = locher.Path;
                // Staging happens inside the Maschine folder, beside the archive. For example,
                // "D:\Export\Maschine\M2" sits next to "D:\Export\Maschine\Maschine_M2.zip".
                string exportToDir = Path.Combine(exportDir, "Maschine" ,entryAs);

                DirectoryUtil.DirectoryCopy(entryDir, exportToDir, true);

                // A rename writes a clone of the machine's attributes with the new name into the
                // staged copy. A failed write ends the export with false before zipping.
                if (entryAs != entryName)
                {
					locher.Attributes.Name = entryAs;
                    CL_MachineAttributes machineAttributes = locher.Attributes.Clone();
                    try
                    {
                        Cl_XmlSerDeser<CL_MachineAttributes>.SerializeXmlFile(Path.Combine(exportToDir, "attributes.xml"), machineAttributes);
                    }
                    catch (Exception ex)
                    {
                        using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.Ok, "Datei attributes.xml konnte nicht geschrieben werden! "
                                                                                + Environment.NewLine + "SystemMeldung: " + ex.Message, new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
                        {
                            if (mess.ShowDialog() == DialogResult.OK)
                            {
                                mess.Dispose();
                            }
                        }
                        return false;
                    }
                }

                if (!Directory.Exists(Path.Combine(exportDir, "Maschine")))
                    Directory.CreateDirectory(Path.Combine(exportDir, "Maschine"));

                // For example, entryAs "M2" checks "D:\Export\Maschine\Maschine_M2.zip". A
                // cancelled overwrite returns false.
                if (File.Exists(Path.Combine(exportDir, "Maschine", "Maschine_" + entryAs)+".zip"))
                {
                    using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Information, ButLayout.OkCancel, Environment.NewLine + "Maschinen-Export-Datei "
                                                                  + Environment.NewLine + Path.Combine(exportDir, "Maschine", "Maschine_" + entryAs + ".zip")
                                                                  + " " + Environment.NewLine + "schon vorhanden: "
                                                                  + Environment.NewLine + Environment.NewLine + "Überschreiben?", new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
                    {
                        if (mess.ShowDialog() != DialogResult.OK)
                        {
                            mess.Dispose();
                            return false;
                        }

                    }
                    try
                    {
                        File.Delete(Path.Combine(exportDir,"Maschine","Maschine_" + entryAs)+".zip");
                    }
                    catch (Exception ex)
                    {
                        using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Information, ButLayout.Ok, "Schon vorhandene .zip Datei: "
                                                                      + Environment.NewLine + Path.Combine(exportDir,"Maschine", "Maschine_" + entryAs) + ".zip"
                                                                      + Environment.NewLine + "konnte nicht gelöscht werden!"
                                                                      + Environment.NewLine + "Systemmeldung: " +ex.Message
                                                                      , new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
                        {
                            if (mess.ShowDialog() == DialogResult.OK)
                            {
                                mess.Dispose();
                                return false;
                            }
                        }
                    }
                }
                Util.ZipUtils.ZipFiles(exportToDir, Path.Combine(exportDir, "Maschine", "Maschine_" + entryAs + ".zip"), string.Empty);
                Directory.Delete(exportToDir, true);
                // Success is judged by the archive existing after ZipFiles, not only by the
                // absence of an exception. Only then is the export logged and the success path
                // shown.
                if (File.Exists(Path.Combine(exportDir, "Maschine", "Maschine_" + entryAs)+".zip")){
                    GalvoNix_Data_Navi.WriteChangeLog(GalvoNix_Data_Navi.GeneralizedEntity[type], GalvoNix_Data_Navi.eTransferMode.exported, entryName, string.Empty, newEntry);
					
                    string info = CL_aldenorString.DefLinesCrLf(string.Format(cultInfo.NumberFormat, Cl_Global.m_clResources.Translate("INFO_ActionErfolgreichAbgeschlossen", "{0} erfolgreich abgeschlossen."), "Export"))
                                  + Environment.NewLine + Cl_Global.m_clResources.Translate("Glossar_Ablagepfad", "Ablagepfad") + ": " + Path.Combine(exportDir, "Maschine", "Maschine_" + entryAs) + ".zip";
                    using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Information, ButLayout.Ok, info, new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno)) {
                        if (mess.ShowDialog() == DialogResult.OK) {
                            mess.Dispose();
                            return true;
                        }
                    }
                }
                else {
					using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Information, ButLayout.Ok, "Export fehlgeschlagen!"
					                                              + Environment.NewLine + "Daten konnten nicht gezippt werden nach:" 
					                                              + Environment.NewLine + Path.Combine(exportDir, "Maschine", "Maschine_" + entryAs) + ".zip", new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno)) {
                        if (mess.ShowDialog() == DialogResult.OK) {
                            mess.Dispose();
                            return true;
                        }
                    }
				}
            }
            catch (Exception ex)
            {
                using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Error, ButLayout.Ok, CL_aldenorString.DefLinesCrLf(string.Format(cultInfo.NumberFormat, Cl_Global.m_clResources.Translate("ERR_AktionFehlgeschlagen", "{0} fehlgeschlagen"), "Export"))
                                                                                  + Environment.NewLine + ex.Message, new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
                {
                    if (mess.ShowDialog() == DialogResult.OK)
                    {
                        mess.Dispose();
                        return false;
                    }
                }
            }
            return false;
        }
		
        /// <summary>
        /// Public Maschine export. It resolves the entity type from the name first and sends Rover
        /// names to ExportRover(String). Otherwise it checks the name, shows the Transfer dialog
        /// and calls the worker with the resolved type.
        /// </summary>
        public static bool ExportMaschine(String mname)
        {
            // The resolved type is used again when the worker is called, so Maschine and Rover
            // exports share this single entry point.
            GalvoNix.GalvoNix_Data_Navi.eEntity entityMaschine = GalvoNix_Data_Navi.GetMachineTypeOfEntityName(mname);
            if (entityMaschine == GalvoNix_Data_Navi.eEntity.Rover)
                return ExportRover(mname);
        	else {
	            if (string.IsNullOrEmpty(mname)) {
	                using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.Ok, "Keine Maschine selektiert! ", new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
	                {
	                    if (mess.ShowDialog() == DialogResult.OK)
	                    {
	                        mess.Dispose();
	                        return false;
	                    }
	                }
	            }
	            string newName = string.Empty ;
	            string filePath = null;
	            using (DalteDex.Transfer transf = new DalteDex.Transfer("Export", DalteDex.DriveType.Harddisks, mname, Cl_Global.NavigationPath))
	            {
	                if (transf.ShowDialog() != DialogResult.OK)
	                {
	                    transf.Dispose();
	                    return false;
	                }
	                filePath = transf.FilePath;
	                Cl_Global.NavigationPath = filePath;
	                newName = transf.SaveAs;
	                if (newName == string.Empty)
	                {
	                    filePath = transf.FileComplete;
	                    Cl_Global.NavigationPath = filePath;
	                }
	            }
				return ExportMaschine(filePath, mname, newName, entityMaschine, false);
            }
        }
        /// <summary>
        /// Imports a Maschine or Rover archive. After the name loop, the archive is unpacked. A
        /// staged folder containing Rover.xml is removed again and the archive is handed to
        /// ImportRover. Otherwise the machine's attributes choose between current\Maschine\Raupe
        /// and current\Maschine\Bagger, the folder is moved there under the final name, and the
        /// import is logged.
        /// </summary>
        public static bool ImportMaschine(out String newEntry)
        {
        	String importPath = null;
            newEntry = string.Empty;
            bool loop = true;
            string entryDir = string.Empty;
            string tempEntry;
            string checkName =string.Empty;
            string fileName =string.Empty;
            string sourcePath = string.Empty;

            using (DalteDex.Transfer transf = new DalteDex.Transfer("Import", DalteDex.DriveType.Harddisks, string.Empty, Cl_Global.NavigationPath))
            {
                transf.OverwritePrompt = false;
                while (loop)
                {
					if (transf.ShowDialog() != DialogResult.OK)
					{
						transf.Dispose();
						return false;
					}
                    
                    Cl_Global.NavigationPath = transf.FilePath;
                    importPath = transf.SelectedPath;
                    sourcePath = Path.GetFileNameWithoutExtension(transf.SaveAs);
		            fileName = Path.GetFileNameWithoutExtension(importPath);
		            if (Directory.Exists(importPath) && File.Exists(Path.Combine(importPath,fileName+ ".xml")))
		            {
		                newEntry = fileName;
		                return ImportMachineFromOldStructure(importPath, fileName);
		            }
		            		
					if (fileName == Path.GetFileName(Path.GetDirectoryName(transf.FileComplete)))
					{
						newEntry = fileName;
						return ImportMachineFromOldStructure (Path.GetDirectoryName(transf.FileComplete), fileName);
					}
					
	                // Both Maschine_ and Rover_ archives are accepted, since ExportRover writes
	                // Rover_ files into the same Maschine folder that ExportMaschine uses.
	                if (!fileName.StartsWith("Maschine_") && !fileName.StartsWith("Rover_"))
	                {
	                    using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.Ok, Environment.NewLine + "Dateiname beginnt nicht mit \"Maschine_\" oder \"Rover_\"!"
	                                                                  + Environment.NewLine +" Import abgelehnt", new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
	                    {
	                        if (mess.ShowDialog() == DialogResult.OK)
	                        {
	                            mess.Dispose();
	                        }
	                    }
	                    return false;
	                }
	                else
	                {
						// Both prefixes are removed from both names. For example, "Rover_R1"
						// becomes "R1" and "Maschine_M1" becomes "M1".
						fileName = fileName.Replace("Maschine_", "");
						fileName = fileName.Replace("Rover_", "");
						sourcePath = sourcePath.Replace("Maschine_", "");
						sourcePath = sourcePath.Replace("Rover_", "");
						checkName = sourcePath;
						if (string.IsNullOrEmpty(checkName))
							checkName = fileName;
						// A name counts as free only when neither a Maschine nor a Rover of that
						// name exists.
						if (!Cl_Global.EntityAlreadyExists(Entity.Maschine, checkName) 
						    && !Cl_Global.EntityAlreadyExists(Entity.Rover, checkName))
	                        loop = false;
	                    else
	                    {
	                        using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.Ok, "Maschine mit Namen " + checkName
	                                                                                              + Environment.NewLine + "existiert bereits!"
	                                                                                              + Environment.NewLine + "Bitte anderen Namen wählen."
	                                                                                              + Environment.NewLine + "(in Speichern als ...)"
	                        , new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
	                        {
	                            if (mess.ShowDialog() == DialogResult.OK)
	                            {
	                                mess.Dispose();
	                            }
	                        }
	                    }
	                }
                }
                transf.Dispose();
            }
            
            if (File.Exists(importPath))
            {
                try
                {
                    // All machine archives are first unpacked into "deleted\Maschine\Bagger".
                    // An unpack error ends the import.
                    Util.ZipUtils.UnZipFiles(importPath, Path.Combine(Directory.GetParent(Cl_Global.UserConfig.DefaultPath).FullName, "deleted", "Maschine", "Bagger"), string.Empty, false);
                }
                catch  (Exception ex)
                {
                    using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.Ok, "Unzip von " + Environment.NewLine + importPath + Environment.NewLine + "fehlgeschlagen!" + Environment.NewLine + "Systemmeldung: " + ex.Message, new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
                    {
                        if (mess.ShowDialog() == DialogResult.OK)
                        {
                            mess.Dispose();
                        }
                    }
                    return false;
                }

                // Rover detection: for "Rover_R1.zip" the code looks for
                // deleted\Maschine\Bagger\R1\Rover.xml. ExportRover serializes Rover.xml into
                // every archive it writes.
                if (File.Exists(Path.Combine(new string[] { Path.Combine(Directory.GetParent(Cl_Global.UserConfig.DefaultPath).FullName, "deleted", "Maschine", "Bagger", fileName), "Rover.xml" })))
                {
                    // The staged copy is discarded because ImportRover unpacks the same archive
                    // again into its own staging folder.
                    Directory.Delete (Path.Combine(new string[] { Path.Combine(Directory.GetParent(Cl_Global.UserConfig.DefaultPath).FullName, "deleted", "Maschine", "Bagger", fileName ) } ) , true);
                    // Without a requested name, the Rover keeps the archive name. newEntry is set
                    // only once ImportRover has returned true.
                    if (string.IsNullOrEmpty(sourcePath))
                        sourcePath = fileName;
                    if (!ImportRover(sourcePath, importPath, fileName))
                        return false;
                    newEntry = sourcePath;
                    return true;
                    
                }
                else
                {
                    try
                    {
						// The clash test is repeated with checkName after unpacking. A clash at
						// this point ends the import instead of returning to the dialog.
						if (Cl_Global.EntityAlreadyExists (Entity.Maschine, checkName) || Cl_Global.EntityAlreadyExists (Entity.Rover, checkName)) {
		                        using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.Ok, "Maschine mit Namen " + fileName
		                                                                                              + Environment.NewLine + "existiert bereits!"
		                                                                                              + Environment.NewLine + "Bitte anderen Namen wählen."
		                                                                                              + Environment.NewLine + "(Import neu aufrufen)"
		                        , new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
		                        {
		                            if (mess.ShowDialog() == DialogResult.OK)
		                            {
		                                mess.Dispose();
		                            }
		                        }
		                        return false;
		                    }
                        // entryDir is the staged machine folder, named after the archive's
                        // stripped name.
                        entryDir = Path.Combine(new string[] { Directory.GetParent(Cl_Global.UserConfig.DefaultPath).FullName, "deleted", "Maschine", "Bagger", Path.GetFileNameWithoutExtension(fileName) });
                        string oldFileName = Path.GetFileNameWithoutExtension(fileName) == sourcePath ? string.Empty : sourcePath;
                        // When attributes.xml cannot be read, defaults are used: Schnellwechsler
                        // true and the other three options false, with all four Specified flags
                        // set to true. Typ keeps the CL_MachineAttributes default, and that value
                        // then picks the target tree.
                        CL_MachineAttributes locherAttributes = new CL_MachineAttributes();
                        try
                        {
                        	locherAttributes = Cl_XmlSerDeser<CL_MachineAttributes>.DeserializeXMLFile(Path.Combine(entryDir, "attributes.xml"), ref Cl_Global.m_doNotSaveXmls);
                        }
                        catch 
                        {
                            locherAttributes.Schnellwechsler = true ; locherAttributes.Schwenkausleger = false; locherAttributes.Stielverlaengerung = false; locherAttributes.Verstellausleger = false;
                			locherAttributes.SchnellwechslerSpecified = true; locherAttributes.SchwenkauslegerSpecified = true; locherAttributes.StielverlaengerungSpecified = true;
                			locherAttributes.VerstellauslegerSpecified = true;   
                        }
                        // Rename branch, for example archive "Maschine_M1.zip" with SaveAs "M2".
                        // The attributes get Name "M2" and are written back into the staged copy,
                        // and the folder moves to ...\Maschine\<Raupe or Bagger>\M2.
                        if (!string.IsNullOrEmpty(sourcePath) && Path.GetFileNameWithoutExtension(fileName) != sourcePath)
                        {
                            // By De Morgan, this test holds exactly for Typ Raupe, RaupeSimulator
                            // or RaupeAutomatisiert. For example, Typ Lader fails all three and
                            // goes to the Bagger tree.
                            if (!(locherAttributes.Typ != GalvoNix.MaschinenTyp.Raupe && locherAttributes.Typ != GalvoNix.MaschinenTyp.RaupeSimulator) || locherAttributes.Typ == MaschinenTyp.RaupeAutomatisiert)
                            {
                                tempEntry = Path.Combine(new string[] { Directory.GetParent(Cl_Global.UserConfig.DefaultPath).FullName, "current", "Maschine", "Raupe",sourcePath });
                            }
                            else
                            {
                                tempEntry = Path.Combine(new string[] { Directory.GetParent(Cl_Global.UserConfig.DefaultPath).FullName, "current", "Maschine", "Bagger",sourcePath });
                            }
                            
	                        locherAttributes.Name = sourcePath;
	                        
	                        try
	                        {
	                            Cl_XmlSerDeser<CL_MachineAttributes>.SerializeXmlFile(Path.Combine(entryDir, "attributes.xml"), locherAttributes);
	                        }
	                        catch (Exception ex)
	                        {
	                            using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.Ok, "Datei attributes.xml konnte nicht geschrieben werden! "
	                                                                                    + Environment.NewLine + "SystemMeldung: " + ex.Message,new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
	                            {
	                                if (mess.ShowDialog() == DialogResult.OK)
	                                {
	                                    mess.Dispose();
	                                }
	                            }
	                            return false;
	                        }
		                    newEntry = sourcePath;
		                }
		                else
		                {
		                    if (!(locherAttributes.Typ != GalvoNix.MaschinenTyp.Raupe && locherAttributes.Typ != GalvoNix.MaschinenTyp.RaupeSimulator) || locherAttributes.Typ == MaschinenTyp.RaupeAutomatisiert)
                        	{
                            	tempEntry = Path.Combine(new string[] { Directory.GetParent(Cl_Global.UserConfig.DefaultPath).FullName, "current", "Maschine", "Raupe" ,fileName});
                        	}
                        	else
                       	 	{
                                tempEntry = Path.Combine(new string[] { Directory.GetParent(Cl_Global.UserConfig.DefaultPath).FullName, "current", "Maschine", "Bagger" ,fileName});
                        	}
		                    newEntry = fileName;
		                }
                        
                        if (!Directory.Exists(Directory.GetParent(tempEntry).FullName))
                            Directory.CreateDirectory(Directory.GetParent(tempEntry).FullName);
                        
						// The folder is moved first, then the import is logged as
						// eGeneralizedEntity.Raupe or Bagger using the same type test, with the
						// archive name and oldFileName.
						Directory.Move (entryDir, tempEntry);
						if (!(locherAttributes.Typ != GalvoNix.MaschinenTyp.Raupe && locherAttributes.Typ != GalvoNix.MaschinenTyp.RaupeSimulator) || locherAttributes.Typ == MaschinenTyp.RaupeAutomatisiert)
						{
							GalvoNix_Data_Navi.WriteChangeLog(GalvoNix_Data_Navi.eGeneralizedEntity.Raupe , GalvoNix_Data_Navi.eTransferMode.imported , Path.GetFileNameWithoutExtension(fileName),string.Empty, oldFileName);
						}
						else
						{
							GalvoNix_Data_Navi.WriteChangeLog(GalvoNix_Data_Navi.eGeneralizedEntity.Bagger , GalvoNix_Data_Navi.eTransferMode.imported , Path.GetFileNameWithoutExtension(fileName),string.Empty, oldFileName);
						}
                        return true;
                    }
                    catch (Exception)
                    {
                        // Errors after unpacking are also reported as an unzip failure, but this
                        // time without the system message.
                        using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.Ok, "Unzip von " + Environment.NewLine + importPath + Environment.NewLine + "fehlgeschlagen!" + Environment.NewLine, new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
                        {
                            if (mess.ShowDialog() == DialogResult.OK)
                            {
                                mess.Dispose();
                            }
                        }
                        return false;
                    }
                }
            }

            else
                return false;

        }
        /// <summary>
        /// Deletes a Maschine. Rover and RoverSimulator names go to DeleteRover. Otherwise the
        /// entity type picks deleted\Maschine\Raupe or deleted\Maschine\Bagger as the backup root
        /// and sets the wording of the confirmation. The folder is then copied there, removed and
        /// logged.
        /// </summary>
        public static bool DeleteMaschine(String mname)
        {
            GalvoNix.GalvoNix_Data_Navi.eEntity entityMaschine = GalvoNix_Data_Navi.GetMachineTypeOfEntityName(mname);
            if (entityMaschine == GalvoNix_Data_Navi.eEntity.Rover || entityMaschine == GalvoNix_Data_Navi.eEntity.RoverSimulator)
                return DeleteRover(mname);
			else {
				if (string.IsNullOrEmpty(mname)) {
                    using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.Ok, "Keine Maschine selektiert! ", new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno)){
                        if (mess.ShowDialog() == DialogResult.OK){
                            mess.Dispose();
                            return false;
                        }
                    }
                }
            }
				
            String entryName = mname.Trim();
            if (entryName.Contains("unvollständige"))
            {
                string[] split = entryName.Split(' ');
                entryName = split[0];
            }
            String entryDir = string.Empty;
            string deleteDir = string.Empty;
            // Only the Raupe and RaupeSimulator entities use the Raupe backup tree here. Every
            // other entity goes to deleted\Maschine\Bagger.
            if (entityMaschine == GalvoNix_Data_Navi.eEntity.Raupe || entityMaschine == GalvoNix_Data_Navi.eEntity.RaupeSimulator)
            {
                deleteDir = Path.Combine(Directory.GetParent(Cl_Global.UserConfig.DefaultPath).FullName, "deleted", "Maschine", "Raupe");
                using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.YesNo, "Wollen Sie wirklich die Raupe" + Environment.NewLine + entryName + Environment.NewLine + "löschen?", new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
                {
                    if (mess.ShowDialog() != DialogResult.OK)
                    {
                        mess.Dispose();
                        return false;
                    }

                }
            }
            else
            {
                deleteDir = Path.Combine(Directory.GetParent(Cl_Global.UserConfig.DefaultPath).FullName, "deleted", "Maschine", "Bagger");
                using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.YesNo, "Wollen Sie wirklich den Bagger" + Environment.NewLine + entryName + Environment.NewLine + "löschen?", new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
                {
                    if (mess.ShowDialog() != DialogResult.OK)
                    {
                        mess.Dispose();
                        return false;
                    }

                }
            }
            try
            {
                // The resolved entity type drives the lookup, the GeneralizedEntity key for
                // fetching the object and the change-log entity.
                GalvoNix_Data_Navi.SetEntityObject(entityMaschine, GalvoNix_Data_Navi.eStatus.Current, string.Empty, string.Empty, entryName, string.Empty, GalvoNix_Data_Navi.eModus.temporarily);
                var maschine = GalvoNix_Data_Navi.GetEntityObject(GalvoNix_Data_Navi.GeneralizedEntity[entityMaschine], GalvoNix_Data_Navi.eModus.temporarily) as CL_Machine;
                entryDir = maschine.Path;
                if (!Directory.Exists(deleteDir))
                    Directory.CreateDirectory(deleteDir);
                // The backup folder is named after maschine.Name. Copy before delete keeps the
                // original if the copy throws.
                string deleteToDir = Path.Combine(deleteDir, maschine.Name);
                DirectoryUtil.DirectoryCopy(entryDir, deleteToDir, true);
                Directory.Delete(entryDir, true);
                GalvoNix_Data_Navi.WriteChangeLog(GalvoNix_Data_Navi.GeneralizedEntity[entityMaschine], GalvoNix_Data_Navi.eTransferMode.deleted, entryName, string.Empty, string.Empty);
                return true;

            }
            catch (Exception)
            {
                using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.Ok, "Löschen von " + Environment.NewLine + entryDir + Environment.NewLine + "fehlgeschlagen!" + Environment.NewLine, new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
                {
                    if (mess.ShowDialog() == DialogResult.OK)
                    {
                        mess.Dispose();
                    }
                }
                return false;
            }
        }
        #endregion
        #region Rover
        /// <summary>
        /// Worker for the Rover export. It stages the Rover folder at
        /// exportDir\Maschine\&lt;entryAs&gt;, writes a renamed Rover.xml into the copy, zips it to
        /// exportDir\Maschine\Rover_&lt;entryAs&gt;.zip and logs the export. Unlike the other
        /// workers, it writes its XML on every export, not only on a rename.
        /// </summary>
        private static bool ExportRover(string exportDir, String mname, String newName, bool silent)
        {
            // zur Sicherheit
			string entryName = mname.Trim();
            if (entryName.Contains("unvollständige"))
            {
                string[] split = entryName.Split(' ');
                entryName = split[0];
            }
            String entryAs = string.IsNullOrEmpty(newName) ? entryName : newName;
            String newEntry = entryName == newName ? string.Empty : newName;

            try
            {
                // The Rover name goes into the same slot of SetEntityObject as a machine name,
                // with eEntity.Rover.
                GalvoNix_Data_Navi.SetEntityObject(GalvoNix_Data_Navi.eEntity.Rover, GalvoNix_Data_Navi.eStatus.Current, string.Empty, string.Empty, entryName, string.Empty, GalvoNix_Data_Navi.eModus.temporarily);
                var rover = GalvoNix_Data_Navi.GetEntityObject(GalvoNix_Data_Navi.eGeneralizedEntity.Rover, GalvoNix_Data_Navi.eModus.temporarily) as CL_Rover;
                string entryDir = rover.Path;
                string exportToDir = Path.Combine(exportDir,"Maschine", entryAs);
                DirectoryUtil.DirectoryCopy(entryDir, exportToDir, true);
                // For example, entryAs "R2" checks "D:\Export\Maschine\Rover_R2.zip", which sits
                // beside any Maschine_ archives.
                if (File.Exists(Path.Combine(exportDir, "Maschine", "Rover_" + entryAs) + ".zip"))
                {
                    using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Information, ButLayout.OkCancel, Environment.NewLine + "Rover-Export-Datei "
                                                                  + Environment.NewLine + Path.Combine(exportDir, "Maschine", "Rover_" + entryAs + ".zip")
                                                                  + " " + Environment.NewLine + "schon vorhanden: "
                                                                  + Environment.NewLine + Environment.NewLine + "Überschreiben?", new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
                    {
                        if (mess.ShowDialog() != DialogResult.OK)
                        {
                            mess.Dispose();
                            return false;
                        }

                    }
                    try
                    {
                        File.Delete(Path.Combine(exportDir, "Maschine", "Rover_" + entryAs)+".zip");
                    }
                    catch (Exception ex)
                    {
                        using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Information, ButLayout.Ok, "Schon vorhandene .zip Datei: "
                                                                      + Environment.NewLine + Path.Combine(exportDir, "Maschine", entryAs) + ".zip"
                                                                      + Environment.NewLine + "konnte nicht gelöscht werden!"
                                                                      + Environment.NewLine + "Systemmeldung: " + ex.Message
                                                                      , new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
                        {
                            if (mess.ShowDialog() == DialogResult.OK)
                            {
                                mess.Dispose();
                                return false;
                            }
                        }
                    }

                }
                // The loaded rover object itself is renamed before cloning. Name becomes entryAs,
                // and every occurrence of the old name in Path is replaced. For example, Name "R1"
                // with Path "C:\Data\current\Maschine\Rover\R1" and entryAs "R2" gives
                // "...\Rover\R2"; any other "R1" in the path changes too.
                var name = rover.Name;
                rover.Name = entryAs;
                rover.Path=rover.Path.Replace(name, entryAs);
                var roverCopy = rover.Clone();
                // The clone is what gets serialized. It goes into the staged copy, so the archive
                // carries the new name and path.
                Cl_XmlSerDeser<CL_Rover>.SerializeXmlFile(Path.Combine(exportToDir, "Rover.xml"), roverCopy);
                Util.ZipUtils.ZipFiles(exportToDir, Path.Combine(exportDir, "Maschine", "Rover_" + entryAs + ".zip"), string.Empty);
                Directory.Delete(exportToDir, true);
                GalvoNix_Data_Navi.WriteChangeLog(GalvoNix_Data_Navi.eGeneralizedEntity.Rover, GalvoNix_Data_Navi.eTransferMode.exported, entryName, string.Empty, newEntry);
                string info = CL_aldenorString.DefLinesCrLf(string.Format(cultInfo.NumberFormat, Cl_Global.m_clResources.Translate("INFO_ActionErfolgreichAbgeschlossen", "{0} erfolgreich abgeschlossen."), "Export"))
                              + Environment.NewLine + Cl_Global.m_clResources.Translate("Glossar_Ablagepfad", "Ablagepfad") + ": " + Path.Combine(exportDir, "Maschine", "Rover_" + entryAs) + ".zip";
                using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Information, ButLayout.Ok, info, new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
                {
                    if (mess.ShowDialog() == DialogResult.OK)
                    {
                        mess.Dispose();
                        return true;
                    }

                }
            }
            catch (Exception ex)
            {
                using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Error, ButLayout.Ok, CL_aldenorString.DefLinesCrLf(string.Format(cultInfo.NumberFormat, Cl_Global.m_clResources.Translate("ERR_AktionFehlgeschlagen", "{0} fehlgeschlagen"), "Export"))
                                                                                  + Environment.NewLine + ex.Message, new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
                {
                    if (mess.ShowDialog() == DialogResult.OK)
                    {
                        mess.Dispose();
                        return false;
                    }

                }
            }
            return false;
        }
        /// <summary>
        /// Public Rover export: name check, Transfer dialog, then the worker with FilePath, or
        /// FileComplete when no SaveAs name was given. It is also reached from
        /// ExportMaschine(String) when the name resolves to eEntity.Rover.
        /// </summary>
        public static bool ExportRover(String mname)
        {
			
			if (string.IsNullOrEmpty(mname))
            {
                using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.Ok, "Kein Rover selektiert! ", new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
                {
					if (mess.ShowDialog() == DialogResult.OK)
                    {
                        mess.Dispose();
                        return false;
                    }
                }
            }
            string newName = string.Empty ;
            string filePath = null;

            using (DalteDex.Transfer transf = new DalteDex.Transfer("Export", DalteDex.DriveType.Harddisks, mname, Cl_Global.NavigationPath))
            {
                if (transf.ShowDialog() != DialogResult.OK)
                {
                    transf.Dispose();
                    return false;
                }
                filePath = transf.FilePath;
                Cl_Global.NavigationPath = filePath;
                newName = transf.SaveAs;
                if (newName == string.Empty)
                {
                    filePath = transf.FileComplete;
                    Cl_Global.NavigationPath = filePath;
                }
            }

            return ExportRover(filePath, mname, newName, false);
        }
		/// <summary>
		/// Unpacks a Rover archive into deleted\Maschine\Rover, where a folder named after
		/// selectedEntry's base name is expected. ImportMaschine calls it after its own name
		/// checks, with newEntry defaulted to the archive name. A failure in the unzip or the move
		/// shows an unzip dialog and returns false.
		/// </summary>
		public static bool ImportRover(string newEntry, string importPath, string selectedEntry)
        {
            string deleteDir = string.Empty;
            string entryDir = string.Empty;
            if (File.Exists(importPath))
            {
                try
                {
                    Util.ZipUtils.UnZipFiles(importPath, Path.Combine(Directory.GetParent(Cl_Global.UserConfig.DefaultPath).FullName, "deleted", "Maschine", "Rover"), string.Empty, false);
                    // The unpacked folder is moved into "current" under newEntry and Rover.xml is
                    // rewritten to match.
                    if (Path.GetFileNameWithoutExtension(selectedEntry) != newEntry || !string.IsNullOrEmpty(newEntry))
                    {
                        // The surrounding test holds whenever newEntry is non-empty or differs
                        // from selectedEntry's base name. For example, selectedEntry "R1" with
                        // newEntry "R1" still moves the folder, because newEntry is not empty.
                        deleteDir = Path.Combine(new string[] { Directory.GetParent(Cl_Global.UserConfig.DefaultPath).FullName, "deleted", "Maschine", "Rover", Path.GetFileNameWithoutExtension(selectedEntry) });
                        entryDir = Path.Combine(new string[] { Directory.GetParent(Cl_Global.UserConfig.DefaultPath).FullName, "current", "Maschine", "Rover", newEntry });
                        if (!Directory.Exists(Directory.GetParent(entryDir).FullName))
                            Directory.CreateDirectory(Directory.GetParent(entryDir).FullName);
                        Directory.Move(deleteDir, entryDir);
                        // If Rover.xml cannot be read, a new CL_Rover with APC 0 and Name newEntry
                        // is used for the rewrite.
                        CL_Rover rover = new CL_Rover();
                        try
                        {
                        	rover = Cl_XmlSerDeser<CL_Rover>.DeserializeXMLFile(Path.Combine(entryDir, "Rover.xml"), ref Cl_Global.m_doNotSaveXmls);
                        }
                        catch 
                        {
                        	rover.APC = 0 ; rover.Name = newEntry ; 
                        }
                        
                        // oldName is the name stored in the file, for example "R1". Replacing it
                        // in Path with newEntry "R2" updates the stored folder path the same way
                        // ExportRover does.
                        var oldName = rover.Name;
                        rover.Name = newEntry;
                        rover.Path = rover.Path.Replace(oldName, newEntry);
                        var roverCopy = rover.Clone();
                        try
                        {
                            // A failed write is logged with the target path and the reason, and
                            // the method still returns true.
                            Cl_XmlSerDeser<CL_Rover>.SerializeXmlFile(Path.Combine(entryDir, "Rover.xml"), roverCopy);
                        }
                        catch (Exception ex)
                        {
                            Logger.writeToLogFile("Serializing to "+ Path.Combine(entryDir, "Rover.xml")+"  failed!" + Environment.NewLine + "Reason: " + ex.Message);
                        }
                    }



                    return true;
                }
                catch (Exception)
                {
                    using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.Ok, "Unzip von " + Environment.NewLine + importPath + Environment.NewLine + "fehlgeschlagen!" + Environment.NewLine, new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
                    {
                        if (mess.ShowDialog() == DialogResult.OK)
                        {
                            mess.Dispose();
                        }
                    }
                    return false;
                }
            }

            else
                return false;
        }
        /// <summary>
        /// Deletes a Rover after confirmation. It copies the folder to
        /// deleted\Maschine\Rover\&lt;name&gt;, removes the original and logs the deletion. It is
        /// reached directly or from DeleteMaschine for Rover and RoverSimulator names.
        /// </summary>
        public static bool DeleteRover(String mname)
        {
			
			if (string.IsNullOrEmpty(mname))
            {
				using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.Ok, "Kein Rover selektiert! ", new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
                {
                    if (mess.ShowDialog() == DialogResult.OK)
                    {
                        mess.Dispose();
                        return false;
                    }

                }
            }
			
            String entryName = mname.Trim();
            if (entryName.Contains("unvollständige"))
            {
                string[] split = entryName.Split(' ');
                entryName = split[0];
            }
            String entryDir = string.Empty;
            // The backup root has no machine level, unlike the Löffel and Schild backups, so every
            // Rover shares deleted\Maschine\Rover.
            string deleteDir = Path.Combine(Directory.GetParent(Cl_Global.UserConfig.DefaultPath).FullName, "deleted", "Maschine", "Rover");
            using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.YesNo, "Wollen Sie wirklich den Rover" + Environment.NewLine + entryName + Environment.NewLine + "löschen?", new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
            {
                if (mess.ShowDialog() != DialogResult.OK)
                {
                    mess.Dispose();
                    return false;
                }

            }
            try
            {
                GalvoNix_Data_Navi.SetEntityObject(GalvoNix_Data_Navi.eEntity.Rover, GalvoNix_Data_Navi.eStatus.Current, string.Empty, string.Empty, entryName, string.Empty, GalvoNix_Data_Navi.eModus.temporarily);
                var rover = GalvoNix_Data_Navi.GetEntityObject(GalvoNix_Data_Navi.eGeneralizedEntity.Rover, GalvoNix_Data_Navi.eModus.temporarily) as CL_Rover;
                entryDir = rover.Path;
                if (!Directory.Exists(deleteDir))
                    Directory.CreateDirectory(deleteDir);
                // The backup is named after rover.Name. The delete runs only after the copy has
                // returned.
                string deleteToDir = Path.Combine(deleteDir, rover.Name);
                DirectoryUtil.DirectoryCopy(entryDir, deleteToDir, true);
                Directory.Delete(entryDir, true);
                GalvoNix_Data_Navi.WriteChangeLog(GalvoNix_Data_Navi.eGeneralizedEntity.Rover, GalvoNix_Data_Navi.eTransferMode.deleted, entryName, string.Empty, string.Empty);
                return true;

            }
            catch (Exception)
            {
                using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.Ok, "Löschen von " + Environment.NewLine + entryDir + Environment.NewLine + "fehlgeschlagen!" + Environment.NewLine, new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
                {
                    if (mess.ShowDialog() == DialogResult.OK)
                    {
                        mess.Dispose();
                    }
                }
                return false;
            }
        }

        #endregion
        
		/// <summary>
		/// Makes sure dirName exists. It returns true if the folder already exists, or if it was
		/// created and can be found afterwards. It returns false, after a dialog listing the
		/// exception chain, when creation throws.
		/// </summary>
		private static bool checkDir(string dirName)
        {
            if (!Directory.Exists(dirName))
            {
                try
                {
                    Directory.CreateDirectory(dirName);
                    if (!Directory.Exists(dirName))
                    {
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    // The message collects the outer exception and each inner exception, one per
                    // line. For example, an exception wrapping one inner exception yields two
                    // message lines after the heading.
                    String Message = "\r\nDirectory kann nicht erzeugt werden " + Environment.NewLine + ex.Message;
                    Exception innerException = ex.InnerException;
                    while (innerException != null)
                    {
                        Message += Environment.NewLine + innerException.Message;
                        innerException = innerException.InnerException;
                    }
                    using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.Ok, Message, new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
                    {
                        if (mess.ShowDialog() == DialogResult.OK)
                        {
                            mess.Dispose();
                        }
                    }
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Shows the code of each character in a dialog, starting from the heading "Char\tHex
        /// Value". Whitespace appears only as ",\t" plus its four-digit hexadecimal code. Other
        /// characters are written through the {0:c} format followed by ",\t" and the code. No
        /// separator is placed between entries.
        /// </summary>
        public static void ShowChars(char[] charArray)
        {
            string charcodes = "Char\tHex Value";
            foreach (char ch in charArray)
            {
                if (char.IsWhiteSpace(ch))
                {
                    // For example, a space (code 32) gives ",\t0020", and 'A' (code 65) ends in
                    // "0041".
                    charcodes += String.Format(",\t{0:X4}", (int)ch);
                }
                else
                {
                    charcodes += String.Format("{0:c},\t{1:X4}", ch, (int)ch);
                }
            }
            using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.Ok, Environment.NewLine + charcodes, new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
            {
                if (mess.ShowDialog() == DialogResult.OK)
                {
                    mess.Dispose();
                }
            }
        }
        /// <summary>
        /// Converts a Baustelle from the old single-XML layout. It reads
        /// &lt;importPath&gt;\&lt;selectedFile&gt;.xml as Cl_Baustelle and creates a new
        /// CL_Baustelle named selectedFile. It stores the points and reference files, copies
        /// locTabu.xml, and creates one Gewerk with its files for each Entwurf. It returns false
        /// after a dialog when the XML cannot be read.
        /// </summary>
        public static bool ImportBaustelleFromOldStructure(string importPath, string selectedFile)
        {
            Cl_Baustelle baustelle = null;
            try
            {
                baustelle = Cl_XmlSerDeser<Cl_Baustelle>.DeserializeXMLFile(Path.Combine(importPath, selectedFile + ".xml"));
            }
            catch  
            {
                using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.Ok, "Baustellendefinition in " + Path.Combine(importPath, selectedFile + ".xml") + " nicht korrekt!", new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
                {
                    if (mess.ShowDialog() == DialogResult.OK)
                    {
                        mess.Dispose();
                    }
                }
                return false;
            }
            if (baustelle != null)
            {
                // The new Baustelle takes the selected name, not a name stored in the old XML.
                CL_Baustelle newBaustelle = new CL_Baustelle(selectedFile);
                // Empty file names in the old definition become empty paths, which are passed on
                // as they are.
                string punkteFile = string.IsNullOrEmpty(baustelle.FilenamePoints) ? string.Empty : Path.Combine(importPath, baustelle.FilenamePoints);
                string refFile = string.IsNullOrEmpty (baustelle.FilenameLoc) ? string.Empty : Path.Combine(importPath, baustelle.FilenameLoc);
				// An old reference file ending in .xml is copied beside itself with a .loc
				// extension, and that copy is used. For example, importPath\ref.xml gives
				// importPath\ref.loc. The copy is written into the import folder and replaces an
				// existing file of that name.
				if (refFile.EndsWith(".xml"))
				{
					string refFileName = Path.GetFileNameWithoutExtension(refFile);
					File.Copy(refFile, Path.Combine(Directory.GetParent(refFile).FullName, refFileName + ".loc"), true);
					refFile = Path.Combine(Directory.GetParent(refFile).FullName, refFileName + ".loc");
				}
                newBaustelle.StoreFilesInDirectory(punkteFile, refFile);
                if (File.Exists (Path.Combine(importPath, "locTabu.xml"))) {
					// When present, locTabu.xml is copied into the new Baustelle folder under the
					// name locTabu.utm.
					File.Copy (Path.Combine (importPath, "locTabu.xml"), Path.Combine (newBaustelle.Path, "locTabu.utm"), true);
				}
				// Each Entwurf becomes a permanent Gewerk of the same name inside the new
				// Baustelle. CreateFilesGewerk follows CreateGewerk for the same Entwurf and
				// receives no target path of its own.
				foreach (Cl_Entwurf entwurf in baustelle.EntwurfsContainer.Entwuerfe)
                {
                    GalvoNix_Data_Navi.CreateGewerk(newBaustelle.Path, entwurf.Name, GalvoNix_Data_Navi.eModus.permanently);
                    string sollpunkteFile = string.IsNullOrEmpty(entwurf.FilenameAbsteckpunkte) ? string.Empty : Path.Combine(importPath, entwurf.FilenameAbsteckpunkte);
                    string IstFile = string.IsNullOrEmpty(entwurf.FilenameIstDgm) ? string.Empty : Path.Combine(importPath, entwurf.FilenameIstDgm);
                    string SollFile = string.IsNullOrEmpty(entwurf.FilenameSollDgm) ? string.Empty : Path.Combine(importPath, entwurf.FilenameSollDgm);
                    string dxfFile = string.IsNullOrEmpty(entwurf.FilenameDxf) ? string.Empty : Path.Combine(importPath, entwurf.FilenameDxf);
                    // When it exists, the same importPath\pointsAndLines.xml is used for every
                    // Entwurf.
                    string palFile = File.Exists(Path.Combine(importPath, "pointsAndLines.xml")) ? Path.Combine(importPath, "pointsAndLines.xml") : string.Empty;
                    GalvoNix_Data_Navi.CreateFilesGewerk(sollpunkteFile, IstFile, SollFile, dxfFile, palFile, GalvoNix_Data_Navi.eModus.permanently);
                    // After the files are created, the Gewerk's PointsAndLines.xml is converted.
                    // The label passed is "<selectedFile>\<Entwurf name>", for example "Site1\Plan
                    // A".
                    if (!string.IsNullOrEmpty(palFile) && File.Exists(palFile))
                        Cl_Global.ConvertOldToNewPal(Path.Combine(newBaustelle.Path,"Gewerk",entwurf.Name,"PointsAndLines.xml"), FileFormatConversions.punktTyp.NoSpecial,selectedFile+@"\"+entwurf.Name);
                }
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Converts one Gewerk from the old layout into the Baustelle currently set in UserConfig.
        /// It reads &lt;selectedFile&gt;.xml as Cl_Entwurf and creates the Gewerk and its files the
        /// same way ImportBaustelleFromOldStructure does for each Entwurf.
        /// </summary>
        public static bool ImportGewerkFromOldStructure(string importPath, string selectedFile)
        {
            Cl_Entwurf entwurf = null;
            try
            {
                entwurf = Cl_XmlSerDeser<Cl_Entwurf>.DeserializeXMLFile(Path.Combine(importPath, selectedFile + ".xml"));
            }
            catch 
            {
                using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.Ok, "Gewerkdefinition in " + Path.Combine(importPath, selectedFile + ".xml") + " nicht korrekt!", new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
                {
                    if (mess.ShowDialog() == DialogResult.OK)
                    {
                        mess.Dispose();
                    }
                }
                return false;
            }
            if (entwurf != null)
            {
                // The Gewerk is created under the current Baustelle's path and named after the
                // Entwurf rather than after selectedFile.
                GalvoNix_Data_Navi.CreateGewerk(Cl_Global.UserConfig.Baustelle.Path, entwurf.Name, GalvoNix_Data_Navi.eModus.permanently);
                string sollpunkteFile = string.IsNullOrEmpty(entwurf.FilenameAbsteckpunkte) ? string.Empty : Path.Combine(importPath, entwurf.FilenameAbsteckpunkte);
                string IstFile = string.IsNullOrEmpty(entwurf.FilenameIstDgm) ? string.Empty : Path.Combine(importPath, entwurf.FilenameIstDgm);
                string SollFile = string.IsNullOrEmpty(entwurf.FilenameSollDgm) ? string.Empty : Path.Combine(importPath, entwurf.FilenameSollDgm);
                string dxfFile = string.IsNullOrEmpty(entwurf.FilenameDxf) ? string.Empty : Path.Combine(importPath, entwurf.FilenameDxf);
                string palFile = File.Exists(Path.Combine(importPath, "pointsAndLines.xml")) ? Path.Combine(importPath, "pointsAndLines.xml") : string.Empty;
                GalvoNix_Data_Navi.CreateFilesGewerk(sollpunkteFile, IstFile, SollFile, dxfFile, palFile, GalvoNix_Data_Navi.eModus.permanently);
                // The conversion label uses selectedFile, for example "OldPlan\Plan A" for Entwurf
                // "Plan A".
                if (!string.IsNullOrEmpty(palFile) && File.Exists(palFile))
                    Cl_Global.ConvertOldToNewPal(Path.Combine(Cl_Global.UserConfig.Baustelle.Path, "Gewerk", entwurf.Name, "PointsAndLines.xml"), FileFormatConversions.punktTyp.NoSpecial,selectedFile+@"\"+entwurf.Name);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Converts a machine from the old layout. Rover types are handed to
        /// ImportRoverFromOldStructure, which reads the XML again. Any other machine is converted
        /// into a new CL_Machine, which also becomes the current machine.
        /// </summary>
        public static bool ImportMachineFromOldStructure(string importPath, string selectedFile)
        {
            Cl_Maschine maschine = null;
            try
            {
                maschine = Cl_XmlSerDeser<Cl_Maschine>.DeserializeXMLFile(Path.Combine(importPath, selectedFile + ".xml"));
            }
            catch 
            {
                using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.Ok, "Maschinendefinition in " + Path.Combine(importPath, selectedFile + ".xml") + " nicht korrekt!", new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
                {
                    if (mess.ShowDialog() == DialogResult.OK)
                    {
                        mess.Dispose();
                    }
                }
                return false;
            }
            if (maschine != null)
            {
                // Rover detection uses the old type name "Rover" or "RoverSimulator".
                if (maschine.Bagger.BaggerTyp.Name == "Rover" || maschine.Bagger.BaggerTyp.Name == "RoverSimulator")
                    return ImportRoverFromOldStructure(importPath, selectedFile);
                else
                {
                    CL_Machine newMachine = new CL_Machine(selectedFile);
                    Cl_Global.ConvertMachineOldToNew(maschine, newMachine, selectedFile,string.Empty);
                    // The converted machine replaces Machine in
                    // CL_GalvoNix_Machine_Global.m_clMachineUserConfig, so later tool operations
                    // that read that configuration act on it.
                    CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine = newMachine;
                    return true;
                }
            }
            else
                return false;
        }

        /// <summary>
        /// Converts a Löffel from the old layout into a CL_Löffel of the machine currently held in
        /// CL_GalvoNix_Machine_Global. It copies the name, Merkmal, type, dimensions and two
        /// sensors, then serializes attributes, dimensions and sensors through three separate
        /// calls.
        /// </summary>
        public static bool ImportLoeffelFromOldStructure(string importPath, string selectedFile)
        {
            Cl_Löffel löffel = null;
            try
            {
                löffel = Cl_XmlSerDeser<Cl_Löffel>.DeserializeXMLFile(Path.Combine(importPath, selectedFile + ".xml"));
            }
            catch 
            {
                using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.Ok, "Löffeldefinition in " + Path.Combine(importPath, selectedFile + ".xml") + " nicht korrekt!", new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
                {
                    if (mess.ShowDialog() == DialogResult.OK)
                    {
                        mess.Dispose();
                    }
                }
                return false;
            }
            if (löffel != null)
            {
				// The object is created with selectedFile as its name, while Attributes.Name takes
				// the name stored in the old XML, so the two can differ.
				GalvoNix.CL_Löffel locher = new CL_Löffel(CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Machine.Name, selectedFile);
                locher.Attributes.Name = löffel.Name;
                locher.Attributes.Merkmal = löffel.Merkmal;
                locher.Attributes.Typ = löffel.LöffelTyp;
				locher.Dimensions.Dimensions = löffel.Dimensions;
                // The old TiltSensor maps onto RotatorSensor, and SchwenkSensor keeps its name.
                locher.Sensors.RotatorSensor = löffel.TiltSensor;
                locher.Sensors.SchwenkSensor = löffel.SchwenkSensor;
                locher.SerializeAttributes();
                locher.SerializeDimensions();
                locher.SerializeSensors();
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Converts a Rover from the old layout. It reads the old Cl_Maschine XML and hands it to
        /// Cl_Global.ConvertRoverOldToNew together with a new CL_Rover named selectedFile.
        /// Unreadable XML shows a dialog and returns false.
        /// </summary>
        public static bool ImportRoverFromOldStructure(string importPath, string selectedFile)
        {
            Cl_Maschine maschine = null;
            try
            {
                maschine = Cl_XmlSerDeser<Cl_Maschine>.DeserializeXMLFile(Path.Combine(importPath, selectedFile + ".xml"));
            }
            catch 
            {
                using (ObmenoMessageBox mess = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.Ok, "Roverdefinition in " + Path.Combine(importPath, selectedFile + ".xml") + " nicht korrekt!", new Point(0, 0), new Size(720, 560), Cl_Global.LanguageObmeno))
                {
                    if (mess.ShowDialog() == DialogResult.OK)
                    {
                        mess.Dispose();
                    }
                }
                return false;
            }
            if (maschine != null)
            {
                CL_Rover newRover = new CL_Rover(selectedFile);
                // The conversion's own outcome is not checked, so true is returned once the XML
                // was read and was not null.
                Cl_Global.ConvertRoverOldToNew(maschine, newRover, selectedFile);
                return true;
            }
            else
                return false;
        }
        #endregion
	}
}
