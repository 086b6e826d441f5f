/*
 * Fills a data folder on drive C after installation by copying from an installer data folder under
 * Program Files. It picks the x86 or the 64-bit location by which installer folder exists. The
 * first command-line argument picks one of four program variants. On a first run the whole data
 * tree is copied and the process stops. On later runs only the variant's subfolder and the shared
 * current folder are added if missing. All copying goes through DirectoryUtil.DirectoryCopy, which
 * copies recursively and overwrites files that are already there.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Util;

namespace InitDirFilesAfterInstall
{
    class Program
    {

        /// <summary>
        /// Only args[0] is read and any further arguments are ignored. An unrecognised value skips
        /// all copying but still waits for input and exits with code 0.
        /// </summary>
        static void Main(string[] args)
        {
            string sourcePath = string.Empty;
            string confFile = string.Empty;
            // Folder of drawing files that may get renamed below; it is set together with
            // sourcePath from the same architecture choice.
            string destDirName2 = string.Empty;

            string sourcePathx86 = @"C:\Program Files (x86)\OBMENO\InstallDateien\obmeno-pilot-data";
            string destDirName2x86 = @"C:\Program Files (x86)\OBMENO\OBMENO-Navi\SystemDrawings";
            string sourcePath64 = @"C:\Program Files\OBMENO\InstallDateien\obmeno-pilot-data";
            string destDirName2x64 = @"C:\Program Files\OBMENO\OBMENO-Navi\SystemDrawings";
            // Root of the copied data; in every branch, its absence marks a first run.
            string destDirName = @"C:\obmeno-pilot-data";

            // With no argument the process ends at once with exit code -1, so args[0] below always
            // exists.
            if (args.Length == 0) Environment.Exit(-1);

            // The x86 location wins when both exist. If neither exists, the 64-bit paths are used,
            // and DirectoryCopy then prints a message and returns for each missing source.
            if (Directory.Exists(sourcePathx86))
            {
                sourcePath = sourcePathx86;
                destDirName2 = destDirName2x86;
            }
            else
            {
                sourcePath = sourcePath64;
                destDirName2 = destDirName2x64;
            }

            if (args[0] == "OBMENO-Navi")
            {
                if (!Directory.Exists(destDirName))
                {
                    // First run: the whole source tree is copied, every variant folder included,
                    // and the process stops. The later per-folder checks therefore run only on
                    // later calls.
                    DirectoryUtil.DirectoryCopy(sourcePath, destDirName, true);
                    Console.ReadLine();
                    Environment.Exit(0);

                }

                // Later runs only add a missing variant folder; files in an existing folder are
                // not refreshed.
                if (!Directory.Exists(Path.Combine(destDirName, "OBMENO-Navi")))
                {

                    DirectoryUtil.DirectoryCopy(Path.Combine(sourcePath, "OBMENO-Navi"), Path.Combine(destDirName, "OBMENO-Navi"),
                                                true);
                }
                else
                {

                    // This is reached only when the variant folder already existed, so a run that
                    // has just copied it leaves the drawings alone. Renaming happens only if the
                    // prefixed file is absent and the unprefixed one exists, so once renamed,
                    // later runs skip the block.
                    if (!File.Exists(Path.Combine(destDirName2, "PS_greenRing.vdcl")))
                    {
                        if (File.Exists(Path.Combine(destDirName2, "greenRing.vdcl")))
                        {
                            // Each listed file gets the prefix PS_; for example, greenRing.vdcl
                            // becomes PS_greenRing.vdcl.
                            List<string> fileOldFileName = new List<string>();
                            fileOldFileName.Add("magentaKreisKreuz100_0.3.vdcl");
                            fileOldFileName.Add("greenKreisKreuz100_0.3.vdcl");
                            fileOldFileName.Add("blueKreisKreuz100_0.3.vdcl");
                            fileOldFileName.Add("greenRing.vdcl");
                            fileOldFileName.Add("orangeRing.vdcl");
                            fileOldFileName.Add("magentaRing.vdcl");
                            fileOldFileName.Add("gulli.vdcl");
                            fileOldFileName.Add("Festpunkt.vdcl");
                            fileOldFileName.Add("Absteckpunkt.vdcl");

                            foreach (string s in fileOldFileName)
                            {
                                // A failed move, such as a missing source file or an existing
                                // target, is swallowed, so the remaining names are still tried.
                                try
                                {
                                    File.Move(Path.Combine(destDirName2, s), Path.Combine(destDirName2, "PS_" + s));
                                }
                                catch { }
                            }

                           
                        }

                    }
                 

                }
                // The shared current folder is handled the same way for every variant: it is
                // copied once and never updated.
                if (!Directory.Exists(Path.Combine(destDirName, "current")))
                {

                    DirectoryUtil.DirectoryCopy(Path.Combine(sourcePath, "current"), Path.Combine(destDirName, "current"),
                                                true);
                }
            }
            else if (args[0] == "OBMENO-Geo")
            {
                if (!Directory.Exists(destDirName))
                {
                    DirectoryUtil.DirectoryCopy(sourcePath, destDirName, true);
                    Console.ReadLine();
                    Environment.Exit(0);

                }
                if (!Directory.Exists(Path.Combine(destDirName, "OBMENO-Geo")))
                {

                    DirectoryUtil.DirectoryCopy(Path.Combine(sourcePath, "OBMENO-Geo"), Path.Combine(destDirName, "OBMENO-Geo"),
                                                true);
                }
                if (!Directory.Exists(Path.Combine(destDirName, "current")))
                {

                    DirectoryUtil.DirectoryCopy(Path.Combine(sourcePath, "current"), Path.Combine(destDirName, "current"),
                                                true);
                }
            }
            else if (args[0] == "OBMENO-Pilot")
            {
                if (!Directory.Exists(destDirName))
                {
                    DirectoryUtil.DirectoryCopy(sourcePath, destDirName, true);
                    // Unlike the other two branches, this variant's folder is created empty rather
                    // than copied, both here and on later runs.
                    Directory.CreateDirectory(Path.Combine(destDirName, "OBMENO-Pilot"));
                    Console.ReadLine();
                    Environment.Exit(0);

                }
                if (!Directory.Exists(Path.Combine(destDirName, "OBMENO-Pilot")))
                {
                  
                    Directory.CreateDirectory(Path.Combine(destDirName, "OBMENO-Pilot"));
                }
                if (!Directory.Exists(Path.Combine(destDirName, "current")))
                {

                    DirectoryUtil.DirectoryCopy(Path.Combine(sourcePath, "current"), Path.Combine(destDirName, "current"),
                                                true);
                }
            }
            else if (args[0] == "OBMENO-HBA")
            {
                if (!Directory.Exists(destDirName))
                {
                    DirectoryUtil.DirectoryCopy(sourcePath, destDirName, true);
                    Directory.CreateDirectory(Path.Combine(destDirName, "OBMENO-HBA"));
                    Console.ReadLine();
                    Environment.Exit(0);

                }
                if (!Directory.Exists(Path.Combine(destDirName, "OBMENO-HBA")))
                {
                  
                    Directory.CreateDirectory(Path.Combine(destDirName, "OBMENO-HBA"));
                }

                if (!Directory.Exists(Path.Combine(destDirName, "current")))
                {

                    DirectoryUtil.DirectoryCopy(Path.Combine(sourcePath, "current"), Path.Combine(destDirName, "current"),
                                                true);
                }

                // A nested folder is copied only when its parent already exists in the target, it
                // is still missing there, and the source has it. This avoids the missing-source
                // message and copies it at most once.
                if (Directory.Exists(Path.Combine(destDirName, "current", "Baustelle", "OBMENO-Hayingen")))
                {
                    if (!Directory.Exists(Path.Combine(destDirName, "current", "Baustelle", "OBMENO-Hayingen", "HBA-OBMENO-Hayingen")))
                    {
                        if (Directory.Exists(Path.Combine(sourcePath, "current","Baustelle", "OBMENO-Hayingen","HBA-OBMENO-Hayingen")))
                        {
                            DirectoryUtil.DirectoryCopy(Path.Combine(sourcePath, "current", "Baustelle", "OBMENO-Hayingen",
                                                    "HBA-OBMENO-Hayingen"), Path.Combine(destDirName, "current", "Baustelle",
                                                                                      "OBMENO-Hayingen",
                                                                                      "HBA-OBMENO-Hayingen"), true);

                        }


                    }
                      
                }
                  
            }
            
            // Waits for a line of input before exiting, so a console window stays open until Enter
            // is pressed.
            Console.ReadLine();
            Environment.Exit(0);

        }
    }
}
