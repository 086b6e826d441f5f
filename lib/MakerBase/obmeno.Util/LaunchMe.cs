using System;
using System.Threading;

namespace obmeno.Util
{
    /// <summary>Single instance check: a program may run only once at a time (named mutex held for the process lifetime).</summary>
    public static class LaunchMe
    {
        private static Mutex mutex;

        public static bool CanRun()
        {
            if (mutex != null) return true;
            bool createdNew;
            var m = new Mutex(true, "obmeno_LaunchMe_" + (System.Reflection.Assembly.GetEntryAssembly()?.GetName().Name ?? AppDomain.CurrentDomain.FriendlyName), out createdNew);
            if (!createdNew) { m.Dispose(); return false; }
            mutex = m;
            return true;
        }
    }
}
