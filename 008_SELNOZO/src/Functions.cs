/*
 * Appends a line with a trailing newline to a fixed log file, creating its folder first if
 * missing.
 */
using System.IO;

namespace SELNOZO
{
    class Functions
    {
        public void logger(string txt)
        {
            
            System.IO.Directory.CreateDirectory("C:\\obmeno-pilot-data\\OBMENO-AVA\\log");
            File.AppendAllText("C:\\obmeno-pilot-data\\OBMENO-AVA\\log\\logfile.txt", txt + "\n");
        }
    }
}
