/*
 * Keeps the set of active measurement-screen warnings in static, process-wide state. Per-reason
 * tables give each reason a priority, colour, font, splitter distance and text. Add and Remove
 * build a NaviWarningInfo from those tables, put it into or take it out of rfwSet, and mirror the
 * flag in RfwActive. GetLast picks the most urgent entry, where a lower priority number means more
 * urgent and None at 100 is the empty result. The default texts are translated through
 * Cl_Global.m_clResources once, when the class is first used.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using aldenor.Tools;
using zendeNia.Global;
using OBMENO_Util;

namespace zendeNia.Warnings
{
    #region Im Messbildschirm verwendet
    /// <summary>
    /// Liest die Messwarnungen aus
    /// </summary>
    public static class NaviWarning
    {

        /// <summary>
        /// Snapshot of one warning's display settings copied from the tables. As a struct in a
        /// HashSet it is compared field by field, so two infos built from the same tables for the
        /// same reason are equal.
        /// </summary>
        public struct NaviWarningInfo
        {
            /// <summary>
            /// This field, together with the other fields, lets Remove rebuild and find the entry
            /// Add stored.
            /// </summary>
            public eReasonForWarning reason;
            /// <summary>
            /// Copied from RfwBaseDict; smaller means more urgent, e.g. PositionsdatenSerious at 1
            /// beats Info at 12.
            /// </summary>
            public int priority;
            public Color color;
            /// <summary>
            /// Refers to the Font object stored in RfwFont, so all infos for one reason share one
            /// Font instance and compare equal.
            /// </summary>
            public Font font;
            public int splitterDistance;
        };

        /// <summary>
        /// Basispriorität der Warnungen
        /// </summary>
        public static Dictionary<eReasonForWarning, int> RfwBaseDict = new Dictionary<eReasonForWarning, int>
        {
            { eReasonForWarning.None, 100},
            { eReasonForWarning.PositionsdatenSerious, 1},
            { eReasonForWarning.Positionsdaten, 2},
            { eReasonForWarning.NoFixed, 3},
            { eReasonForWarning.Heading, 4},
            { eReasonForWarning.Pitch, 5},
            { eReasonForWarning.Genauigkeit_00, 5},
            { eReasonForWarning.Genauigkeit_Limit, 7},
            { eReasonForWarning.Genauigkeit_Querneigung_Oberwagen, 8},
            { eReasonForWarning.SignifikanteMessabweichung, 9},
            { eReasonForWarning.LocTabuWarning, 10},
            { eReasonForWarning.LocTabuInfo, 11},
            { eReasonForWarning.Info, 12}
        };

        /// <summary>
        /// Farben der Warnungen
        /// </summary>
        public static Dictionary<eReasonForWarning, Color> RfwColor = new Dictionary<eReasonForWarning, Color>
        {
            { eReasonForWarning.None, Color.White},
            { eReasonForWarning.PositionsdatenSerious, Color.Orange},
            { eReasonForWarning.Positionsdaten, Color.Orange},
            { eReasonForWarning.NoFixed, Color.Orange},
            { eReasonForWarning.Heading, Color.Orange},
            { eReasonForWarning.Pitch, Color.Orange},
            { eReasonForWarning.Genauigkeit_00, Color.Orange},
            { eReasonForWarning.Genauigkeit_Limit, Color.Orange},
            { eReasonForWarning.Genauigkeit_Querneigung_Oberwagen, Color.Orange},
            { eReasonForWarning.SignifikanteMessabweichung, Color.Orange},
            { eReasonForWarning.LocTabuWarning, Color.Orange},
            { eReasonForWarning.LocTabuInfo, Color.Green},
            { eReasonForWarning.Info, Color.Green},
        };

        /// <summary>
        /// Schriftart der Warnung
        /// </summary>
        public static Dictionary<eReasonForWarning, Font> RfwFont = new Dictionary<eReasonForWarning, Font> 
        {
            { eReasonForWarning.None, new Font("Microsoft Sans Serif", 24, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)))},
            { eReasonForWarning.PositionsdatenSerious, new Font("Microsoft Sans Serif", 27.75f, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0))) },
            { eReasonForWarning.Positionsdaten, new Font("Microsoft Sans Serif", 27.75f, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0))) },
            { eReasonForWarning.NoFixed, new Font("Microsoft Sans Serif", 27.75f, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0))) },
            { eReasonForWarning.Heading, new Font("Microsoft Sans Serif", 27.75f, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0))) },
            { eReasonForWarning.Pitch, new Font("Microsoft Sans Serif", 27.75f, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0))) },
            { eReasonForWarning.Genauigkeit_00, new Font("Microsoft Sans Serif", 27.75f, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0))) },
            { eReasonForWarning.Genauigkeit_Limit, new Font("Microsoft Sans Serif", 27.75f, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0))) },
            { eReasonForWarning.Genauigkeit_Querneigung_Oberwagen, new Font("Microsoft Sans Serif", 24, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0))) },
            { eReasonForWarning.SignifikanteMessabweichung, new Font("Microsoft Sans Serif", 24, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0))) },
            { eReasonForWarning.LocTabuWarning, new Font("Microsoft Sans Serif", 27.75f, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0))) },
            { eReasonForWarning.LocTabuInfo, new Font("Microsoft Sans Serif", 24, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)))},
            { eReasonForWarning.Info, new Font("Microsoft Sans Serif", 24, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)))}
        };

        /// <summary>
        /// Warnungen
        /// </summary>
        public static Dictionary<eReasonForWarning, bool> RfwActive = new Dictionary<eReasonForWarning, bool> 
        {
            { eReasonForWarning.None, false},
            { eReasonForWarning.PositionsdatenSerious, false},
            { eReasonForWarning.Positionsdaten, false},
            { eReasonForWarning.NoFixed, false},
            { eReasonForWarning.Heading, false},
            { eReasonForWarning.Pitch, false},
            { eReasonForWarning.Genauigkeit_00, false},
            { eReasonForWarning.Genauigkeit_Limit, false},
            { eReasonForWarning.Genauigkeit_Querneigung_Oberwagen, false},
            { eReasonForWarning.SignifikanteMessabweichung, false},
            { eReasonForWarning.LocTabuWarning, false},
            { eReasonForWarning.LocTabuInfo, false},
            { eReasonForWarning.Info, false}
        };

        /// <summary>
        /// Aktive Warnungen
        /// </summary>
        public static HashSet<NaviWarningInfo> rfwSet = new HashSet<NaviWarningInfo>();

        /// <summary>
        /// Splitterabstand der Warnung
        /// </summary>
        public static Dictionary<eReasonForWarning, int> RfwSplitterDistance = new Dictionary<eReasonForWarning, int>
        {
            { eReasonForWarning.None, 580},
            { eReasonForWarning.PositionsdatenSerious, 580},
            { eReasonForWarning.Positionsdaten, 580},
            { eReasonForWarning.NoFixed, 580},
            { eReasonForWarning.Heading, 580},
            { eReasonForWarning.Pitch, 580},
            { eReasonForWarning.Genauigkeit_00, 510},
            { eReasonForWarning.Genauigkeit_Limit, 580},
            { eReasonForWarning.Genauigkeit_Querneigung_Oberwagen, 510},
            { eReasonForWarning.SignifikanteMessabweichung, 510},
            { eReasonForWarning.LocTabuWarning, 580},
            { eReasonForWarning.LocTabuInfo, 480},
            { eReasonForWarning.Info, 540}
        };

        /// <summary>
        /// Text für die Frei zur Messung Meldung
        /// </summary>
        public static Dictionary<eReasonForWarning, string> RfwText = new Dictionary<eReasonForWarning, string>
        {
            { eReasonForWarning.None, string.Empty},
            { eReasonForWarning.PositionsdatenSerious, string.Empty},
            { eReasonForWarning.Positionsdaten, string.Empty },
            { eReasonForWarning.NoFixed, zendeNia.Global.Cl_Global.m_clResources.Translate("NaviWarn_GnssGenauigkeitNichtAusreichend", "|GNSS Genauigkeit nicht ausreichend!|").DefLinesCrLf()},
            { eReasonForWarning.Heading, zendeNia.Global.Cl_Global.m_clResources.Translate("NaviWarning_KeinHeading", "|Kein Heading verfügbar!|").DefLinesCrLf() },
            { eReasonForWarning.Pitch, zendeNia.Global.Cl_Global.m_clResources.Translate("NaviWarning_KeinPitch", "|Keine Schildneigung verfügbar!|").DefLinesCrLf() },
            { eReasonForWarning.Genauigkeit_00, zendeNia.Global.Cl_Global.m_clResources.Translate("NaviWarn_AccuracyValInvalid", "|Genauigkeit ungenügend!|empfangener Wert H: 0.00 V: 0.00 ist ungültig|").DefLinesCrLf() },
            { eReasonForWarning.Genauigkeit_Limit, string.Empty },
            { eReasonForWarning.Genauigkeit_Querneigung_Oberwagen, string.Empty },
            { eReasonForWarning.SignifikanteMessabweichung, zendeNia.Global.Cl_Global.m_clResources.Translate("NaviWarn_SignifikanteMessabweichung", "|Signifikante Messabweichung!|Letzte Messung ignoriert und Messen angehalten.|").DefLinesCrLf() },
            { eReasonForWarning.LocTabuWarning,  zendeNia.Global.Cl_Global.m_clResources.Translate("NaviInfo_LöffelNichtBewegen", "|Während der Messung den Löffel nicht bewegen!|").DefLinesCrLf() },
            { eReasonForWarning.LocTabuInfo, zendeNia.Global.Cl_Global.m_clResources.Translate("REQ_FestpunktMessen", "|Stellen Sie den Baggerlöffel mit der ausgewählten|Löffelspitze auf dem Höhenfestpunkt auf|nund lösen Sie die Messung mit dem|Messbutton (oben rechts) aus.").DefLinesCrLf() },
            { eReasonForWarning.Info, zendeNia.Global.Cl_Global.m_clResources.Translate("REQ_HoehenfestpunktAuswählen", "|Bitte jetzt gewünschten Höhenfestpunkt auswählen.|").DefLinesCrLf() }
        };

        /// <summary>
        /// Reason For Warning hinzufügen
        /// </summary>
        /// <param name="rfw">Warnung</param>
        /// <param name="text">Tetx</param>
        public static NaviWarningInfo Add(eReasonForWarning rfw, string text)
        {
            // Adding a reason that is already present builds an equal struct, so the set keeps one
            // entry. A reason missing from any of the four tables throws KeyNotFoundException
            // before anything changes.
            rfwSet.Add(new NaviWarningInfo() { reason = rfw, priority = RfwBaseDict[rfw], color = RfwColor[rfw], font = RfwFont[rfw], splitterDistance = RfwSplitterDistance[rfw] });
            // Non-empty text replaces the reason's entry in RfwText for good; neither Remove nor
            // Clear restores the translated default.
            if (!string.IsNullOrEmpty(text))
                RfwText[rfw] = text;
            RfwActive[rfw] = true;

            // Passing the new reason's own priority limits GetLast to entries at least as urgent,
            // so the result is never None; e.g. with Heading (4) and Info (12) active, adding
            // Pitch (5) returns Heading.
            return GetLast(RfwBaseDict[rfw]);
        }

        /// <summary>
        /// Reason For Warning entfernen
        /// </summary>
        /// <param name="rfw"></param>
        public static NaviWarningInfo Remove(eReasonForWarning rfw)
        {
            // Rebuilds the same struct that Add stored, and finds it only while RfwColor, RfwFont
            // and RfwSplitterDistance still hold the values used at Add time, because every field
            // takes part in equality. Removing an absent reason leaves the set unchanged.
            rfwSet.Remove(new NaviWarningInfo() { reason = rfw, priority = RfwBaseDict[rfw], color = RfwColor[rfw], font = RfwFont[rfw], splitterDistance = RfwSplitterDistance[rfw] });
            // The flag is cleared even when nothing was removed, which keeps RfwActive in step
            // with the set.
            RfwActive[rfw] = false;

            // 99 admits every reason except None, so this returns the most urgent remaining
            // warning, or the default None info when the set is empty.
            return GetLast(99);
        }

        /// <summary>
        /// Getter für die aktuellste Warnung
        /// </summary>
        /// <param name="prio">Warnungs Priorität</param>
        /// <returns>Warnung</returns>
        public static NaviWarningInfo GetLast(int prio)
        {
           // The limit tightens as entries are taken, so after one pass rfwInfo holds the smallest
           // priority that is not above prio.
           int priority = prio;
           // Fallback returned when no entry qualifies, built with the same values as the None
           // rows of the tables.
           NaviWarningInfo rfwInfo = new NaviWarningInfo { reason=eReasonForWarning.None, priority=100, color=Color.White, font=RfwFont[eReasonForWarning.None], splitterDistance=RfwSplitterDistance[eReasonForWarning.None]};
           foreach (NaviWarningInfo rfw in rfwSet)
           {
               // Using <= lets an equal priority replace the current pick, so of Pitch and
               // Genauigkeit_00 (both 5) the one enumerated later wins; HashSet gives no defined
               // order for that tie.
               if (rfw.priority <= priority)
               {
                   // Takes the whole struct, so the colour, font and splitter distance all come
                   // from the chosen reason.
                   rfwInfo = rfw;
                    priority = rfw.priority;
               }
           }

           return rfwInfo;
        }

        /// <summary>
        /// Wenn true, liegen keine Warnungen vor
        /// </summary>
        /// <returns></returns>
        public static Boolean IsEmpty()
        {
            // Counts the entries in rfwSet only; RfwActive is not consulted.
            return rfwSet.Count == 0;
        }

        /// <summary>
        /// Wenn true, dann nur signifikante Messabweichung
        /// </summary>
        /// <returns></returns>
        public static Boolean IsOnlyInternal()
        {
            // True only when SignifikanteMessabweichung is the single active entry. First runs
            // only after the count check, so it never sees an empty set.
            return ((rfwSet.Count == 1) && (rfwSet.First().reason == eReasonForWarning.SignifikanteMessabweichung));
        }

        /// <summary>
        /// Aktive Warnungsprüfung
        /// </summary>
        /// <param name="rfw">Warnungstyp</param>
        /// <returns>True wenn aktiv</returns>
        public static bool IsActive(eReasonForWarning rfw)
        {
            // Reads the flag that Add and Remove keep; an unknown reason throws
            // KeyNotFoundException rather than returning false.
            return RfwActive[rfw];
        }

        /// <summary>
        /// Löscht alle Warnungen
        /// </summary>
        public static void Clear()
        {
            // Empties the set and resets every flag, but leaves in RfwText any text overrides made
            // through Add.
            rfwSet.Clear();
            // The keys are copied to a list first so the dictionary is not being enumerated while
            // its values are written.
            List<eReasonForWarning> rfws = RfwActive.Keys.ToList();
            foreach (eReasonForWarning rfw in rfws)
            {
                RfwActive[rfw] = false;
            }
        }
    }
    #endregion
}
