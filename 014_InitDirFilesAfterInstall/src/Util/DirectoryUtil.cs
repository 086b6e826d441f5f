using System;
using System.IO;


namespace Util
{
    public static class DirectoryUtil
    {
        /// <summary>
        /// Recursive copy that overwrites same-named files in the destination but never deletes
        /// files already there that the source lacks.
        /// </summary>
        public static void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs)
        {
            

            // Get the subdirectories for the specified directory.
            DirectoryInfo dir = new DirectoryInfo(sourceDirName);

            // A missing source only prints a message and returns, so callers proceed as if the
            // copy had happened.
            if (!dir.Exists)
            {
                Console.WriteLine("Verzeichnis " + sourceDirName + " nicht vorhanden oder nicht lesbar!\r\n");
                return;
            }

    

            // Subdirectories are listed before the destination is created, so a destination nested
            // inside the source is not copied into itself.
            DirectoryInfo[] dirs = dir.GetDirectories();
            // If the destination directory doesn't exist, create it.
            if (!Directory.Exists(destDirName))
            {
                Directory.CreateDirectory(destDirName);
            }

            // Get the files in the directory and copy them to the new destination.
            FileInfo[] files = dir.GetFiles();
            foreach (FileInfo file in files)
            {
                string temppath = Path.Combine(destDirName, file.Name);
                // Overwrite is on, so repeating the copy replaces any edited template files.
                file.CopyTo(temppath, true);
            }

            // If copying subdirectories, copy them and their contents to new location.
            if (copySubDirs)
            {
                foreach (DirectoryInfo subdir in dirs)
                {
                    string temppath = Path.Combine(destDirName, subdir.Name);
                    DirectoryCopy(subdir.FullName, temppath, copySubDirs);
                }
            }
        }


    }
}
