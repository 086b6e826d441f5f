using System;
using System.Collections.Generic;
using System.IO;

// OBMENO
using OBMENOMessageBoxen;

namespace Util
{
    /// <summary>
    /// Directory stuff
    /// </summary>
    public static class DirectoryUtil
    {
        /// <summary>
        /// Copies the files of sourceDirName into destDirName, overwriting files with the same
        /// name. It recurses into subfolders only when copySubDirs is true.
        /// </summary>
        public static void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs)
        {
            DirectoryInfo dir = new DirectoryInfo(sourceDirName);

            // A missing source shows a modal message box, then returns without copying or
            // throwing, whatever the dialog result.
            if (!dir.Exists)
            {
                using (ObmenoMessageBox mBox = new ObmenoMessageBox(OBMENOMessageBoxen.MsgTitle.MESSAGE,
                    OBMENOMessageBoxen.ButLayout.SINGLE_T, "Verzeichnis " + sourceDirName
                    + " nicht vorhanden oder nicht lesbar!" + "\r\n", new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560)))
                {
                    // msgBox without Parent          
                    if ((mBox.ShowDialog() == System.Windows.Forms.DialogResult.OK))
                    {
                        mBox.Dispose();
                        return;
                    }
                }
                return;
            }
            // Get the subdirectories for the specified directory.
            DirectoryInfo[] dirs = dir.GetDirectories();

            // If the destination directory doesn't exist, create it.
            if (!Directory.Exists(destDirName))
            {
                // The subfolder list was read before this, so a destination created inside the
                // source is not copied into itself. CreateDirectory also creates missing parent
                // folders.
                Directory.CreateDirectory(destDirName);
            }

            // Get the files in the directory and copy them to the new location.
            FileInfo[] files = dir.GetFiles();
            foreach (FileInfo file in files)
            {
                string temppath = Path.Combine(destDirName, file.Name);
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
