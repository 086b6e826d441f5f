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

        public static string LogDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");

        private static string ProgramName
        {
            get { Assembly a = Assembly.GetEntryAssembly(); return a != null ? a.GetName().Name : "obmeno"; }
        }

        public static string LogFilePath
        {
            get { return Path.Combine(LogDirectory, ProgramName + "_" + DateTime.Now.ToString("yyyyMMdd") + ".log"); }
        }

        /// <summary>true: only measurement lines are written, ordinary messages are dropped.</summary>
        public static void LogOnlyMeasurements(bool only) { measurementOnly = only; }

        public static bool MeasurementOnly() { return measurementOnly; }

        public static void writeToLogFile(string text)
        {
            if (!measurementOnly)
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

        public static void writeMeasurementToLogFile(string text)
        {
            string file;
            lock (sync) file = detailFile ?? Path.Combine(LogDirectory, ProgramName + "_Measurement_" + DateTime.Now.ToString("yyyyMMdd") + ".log");
            Append(file, DateTime.Now.ToString("HH:mm:ss.fff") + ";" + text);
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
