/*
 * Holds process-wide settings and shared objects as static properties that AVA, Connection and
 * Evaluation read and write; there is no locking, and values persist until the next assignment.
 */
using aldenor.Language;
using OBMENO_VerdichtungsProtokoll;
using VectorDraw.Professional.vdObjects;

namespace SELNOZO
{
    public static class Control
    {

        public static eAldenorLanguage lang { get; set; }

        public static Connection Connection { get; set; }
        public static Evaluation Evaluation { get; set; }
        public static Daten VpDaten { get; set; }
        public static Protokoll VpProtocol { get; set; }

        public static string Baustelle { get; set; }
        public static string Gewerk { get; set; }

        public static string LaenderCode { get; set; }
        public static bool ShowImmediately { get; set; }
        public static bool WithToolTips { get; set; }
        public static vdDocument Document { get; set; }

        public static string machineName { get; set; }
        public static double schuettlage { get; set; }
        public static double breite { get; set; }
        public static double laenge { get; set; }
        public static double breiteAV { get; set; }
        public static double laengeAV { get; set; }

        /// <summary>
        /// Evaluation compares Load against fractions of sollAuflast; left at 0, it lets every
        /// nonnegative load pass those thresholds.
        /// </summary>
        public static int sollAuflast { get; set; }
        public static int minAuflast { get; set; }

        /// <summary>
        /// AVA fills these from the settings file; Port stays text until Start parses it.
        /// </summary>
        public static string IP { get; set; }
        public static string Port { get; set; }

        public static string logFile { get; set; }
        public static string pathOBMENO { get; set; }
        public static string pathAVALog { get; set; }
        public static bool logCAN { get; set; }


    }

}
