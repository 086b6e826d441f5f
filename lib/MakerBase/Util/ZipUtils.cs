using System.IO;
using System.IO.Compression;

namespace Util
{
    /// <summary>Zip archives of folders (the folder itself is the top entry). Passwords are not supported: a non-empty one is refused.</summary>
    public static class ZipUtils
    {
        public static void ZipFiles(string inputFolder, string zipFile, string password)
        {
            if (!string.IsNullOrEmpty(password)) throw new System.NotSupportedException("zip password");
            ZipFile.CreateFromDirectory(inputFolder, zipFile, CompressionLevel.Optimal, true);
        }

        public static void UnZipFiles(string zipFile, string outputFolder, string password, bool deleteZipFile)
        {
            if (!string.IsNullOrEmpty(password)) throw new System.NotSupportedException("zip password");
            ZipFile.ExtractToDirectory(zipFile, outputFolder);
            if (deleteZipFile) File.Delete(zipFile);
        }
    }
}
