using System;
using System.IO;
using System.Reflection;

namespace obmeno.Util
{
    /// <summary>Plain text log beside the program: Log/&lt;program&gt;_yyyyMMdd.log; measurements in their own file.</summary>
    public static class Logger
    {
        private static readonly object sync = new object();
        private static bool measurementOnly;
        private static string detailFile;

        private static readonly string LogDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");

        private static string ProgramName
        {
            get { Assembly a = Assembly.GetEntryAssembly(); return a != null ? a.GetName().Name : "obmeno"; }
        }

        private static string LogFilePath
        {
            get { return Path.Combine(LogDirectory, ProgramName + "_" + DateTime.Now.ToString("yyyyMMdd") + ".log"); }
        }

        /// <summary>true: measurement lines are logged, into their own file that holds measurements only.</summary>
        public static void LogOnlyMeasurements(bool only) { measurementOnly = only; }

        public static bool MeasurementOnly() { return measurementOnly; }

        public static void writeToLogFile(string text)
        {
            Append(LogFilePath, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + text);
        }

        /// <summary>Starts a new measurement file; following measurement lines go there until detailLoggingStop.</summary>
        public static void detailLoggingStart()
        {
            lock (sync) detailFile = Path.Combine(LogDirectory, ProgramName + "_Measurement_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".log");
        }

        public static void detailLoggingStop()
        {
            lock (sync) detailFile = null;
        }

        /// <summary>Written while detail logging runs (its file) or LogOnlyMeasurements is on (daily measurement file); else dropped.</summary>
        public static void writeMeasurementToLogFile(string text)
        {
            string file;
            lock (sync) file = detailFile ?? (!measurementOnly ? null : Path.Combine(LogDirectory, ProgramName + "_Measurement_" + DateTime.Now.ToString("yyyyMMdd") + ".log"));
            if (file != null) Append(file, DateTime.Now.ToString("HH:mm:ss.fff") + ";" + text);
        }

        private static void Append(string file, string line)
        {
            try
            {
                lock (sync)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(file));
                    File.AppendAllText(file, line + Environment.NewLine);
                }
            }
            catch (Exception) { } // logging must never stop the program
        }
    }
}
