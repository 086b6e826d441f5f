using System;
using System.IO;

namespace garviLor
{
    /// <summary>Keys of the tool log files in the user configuration.</summary>
    public static class Global_Enums
    {
        public enum eToolLoggerData { InfoFilePath }
    }

    /// <summary>Ids of the tool log entries.</summary>
    public static class Cl_ALDENOR_Log
    {
        public enum InfoId { acc_shift_write }
    }

    /// <summary>Tool log: one line "time;id" appended to the given file.</summary>
    public static class Cl_Log
    {
        public static readonly Cl_Log_Writer ToolLogger = new Cl_Log_Writer();
    }

    public class Cl_Log_Writer
    {
        public void add_Info(string file, string id, DateTime time)
        {
            if (string.IsNullOrEmpty(file)) return;
            File.AppendAllText(file, time.ToString("s") + ";" + id + Environment.NewLine);
        }
    }
}
