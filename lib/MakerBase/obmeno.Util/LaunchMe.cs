using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace obmeno.Util
{
    /// <summary>
    /// Single instance check: a program may run only once at a time. A named mutex held for the
    /// process lifetime decides on Windows; Mono keeps named mutexes inside one process, so a PID
    /// file in the temp folder (program name) also tells whether another instance is alive.
    /// </summary>
    public static class LaunchMe
    {
        private static Mutex mutex;

        public static bool CanRun()
        {
            if (mutex != null) return true;
            string name = "obmeno_LaunchMe_" + (System.Reflection.Assembly.GetEntryAssembly()?.GetName().Name ?? AppDomain.CurrentDomain.FriendlyName);
            bool createdNew;
            var m = new Mutex(true, name, out createdNew);
            string pidFile = Path.Combine(Path.GetTempPath(), name + ".pid");
            Process me = Process.GetCurrentProcess();
            int pid;
            if (!createdNew || (File.Exists(pidFile) && int.TryParse(File.ReadAllText(pidFile), out pid) && pid != me.Id && IsRunning(pid, me.ProcessName)))
            {
                m.Dispose();
                return false;
            }
            File.WriteAllText(pidFile, me.Id.ToString());
            mutex = m;
            return true;
        }

        private static bool IsRunning(int pid, string processName)
        {
            try
            {
                Process p = Process.GetProcessById(pid);
                return !p.HasExited && (p.ProcessName == processName || p.ProcessName.StartsWith("mono")); // Mono names other managed processes mono/mono-sgen
            }
            catch (Exception) { return false; }
        }
    }
}
