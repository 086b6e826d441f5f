/*
 * Filters log messages per source before passing them to Logger.writeToLogFile. Init stores a
 * level and category filter for a source and replaces any earlier one. LogMsg silently drops
 * messages from sources that never went through Init, then applies the level and category checks,
 * and prefixes each written line with the level name.
 */
using System.Collections.Generic;
using obmeno.Util;
using System.Linq;
using zendeNia.Global;

namespace zendeNia.Logging
{
    public static class LogWrite
    {
        private static Dictionary<eSrc, bool> alreadyInitializedDir = new Dictionary<eSrc, bool>();
        private static Dictionary<eSrc, sDiagnosis> allReferenceConfig = new Dictionary<eSrc, sDiagnosis>();
        
        public static void Init(eSrc src, eLevel level, eDiagWhat what, bool log)
        {
            if (allReferenceConfig.Keys.Contains(src))
                allReferenceConfig.Remove(src);
        
            allReferenceConfig.Add(src, new sDiagnosis { log = log, level = level, what = what });
            
            if (!alreadyInitializedDir.Keys.Contains(src))
                alreadyInitializedDir.Add(src, true);
        }
        public static void LogMsg(eSrc src, string msg, eLevel level, eDiagWhat what)
        {
        
            if (!alreadyInitializedDir.Keys.Contains(src)) 
                return;
            // A message passes only if its level is not above the configured one in enum order.
            if (level > allReferenceConfig[src].level) return;
            // eDiagWhat.all, or any value without a case here, lets every category through;
            // sensors and gnss each block only the other, and nothing blocks everything.
            switch (allReferenceConfig[src].what)
            { 
                case eDiagWhat.sensors: if (what == eDiagWhat.gnss) return;
                    break;
                case eDiagWhat.gnss: if (what == eDiagWhat.sensors) return;
                    break;
                case eDiagWhat.connections: if (what != eDiagWhat.connections && what != eDiagWhat.all) return;
                    break;
                case eDiagWhat.nothing: return;
                    
            }

            Logger.writeToLogFile(level.ToString()+" "+msg);
        }
    }
}
