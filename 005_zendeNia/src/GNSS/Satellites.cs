/*
 * Wraps GNSS quality values (satellite count, PDOP, accuracy, correction status, heading,
 * correction age, pitch, base line and base id) as I_IsAlarmUeberwacht objects. Each setter stores
 * the new value. Only when an alarm is wired does it set the alarm's AlarmStatus from a per-class
 * test; if a MessungUpdate handler is set and the value changed, it then calls the handler with
 * this object and the alarm. SymVal properties turn values into display text and show NaN as
 * "n.def.". UnWireAlarm clears the alarm's status and detaches it, after which the setters only
 * store values.
 */
using zendeNia.Alarm;
using static GalvoNix.Cl_Connection;
using System;

namespace zendeNia.GNSS
{    public class Cl_Satellites:I_IsAlarmUeberwacht    {
        /// <summary>
        /// Stored as int: the setter truncates the double toward zero, so 7.9 is stored as 7, and
        /// change detection compares the truncated counts.
        /// </summary>
        private int m_NrOfSatellites;
        private MessungUpdateHandler m_updateHandler = null;
        private Cl_Alarm m_alarm;
        private int prevVal;
        public MessungUpdateHandler MessungUpdate
        {
            get { return m_updateHandler; }
            set { m_updateHandler = value;}
        }
        public double Val
        {
            get { return m_NrOfSatellites;}
            set { 
                prevVal = m_NrOfSatellites;
                m_NrOfSatellites = (int)value;
                if (m_alarm == null) return;
                // The test uses the untruncated value, so 6.5 gives true while 6 is stored; 7
                // gives true and 6 gives false. The status is rewritten on every set, but the
                // handler fires only when the stored count changes.
                m_alarm.AlarmStatus = value > 6;
                if (m_updateHandler != null && prevVal != m_NrOfSatellites)
                {
                    m_updateHandler(this, m_alarm);
                }
            }
        }
        public void WireAlarm(Cl_Alarm alarm)
        {
            m_alarm = alarm;
        }
        public void UnWireAlarm()
        {
            if (m_alarm == null)
                return;
            // Resetting the status before detaching leaves the alarm inactive, because no later
            // set can reach it.
            m_alarm.AlarmStatus = false;
            m_alarm = null;
        }    }
    //###

    public class Cl_PDOP:I_IsAlarmUeberwacht    {
        private double m_PDOP;
        private MessungUpdateHandler m_updateHandler = null;
        private Cl_Alarm m_alarm;
        private double prevVal;
        public MessungUpdateHandler MessungUpdate
        {
            get { return m_updateHandler; }
            set { m_updateHandler = value; }
        }
        public double Val
        {
            get { return m_PDOP; }
            set
            {
                prevVal = m_PDOP;
                m_PDOP = value;
                if (m_alarm == null) return;
                // Status is true for a PDOP below 6: 2.5 gives true, 6.0 gives false, and NaN
                // gives false.
                m_alarm.AlarmStatus = value < 6;
                // NaN never equals itself, so setting NaN while NaN is stored still counts as a
                // change and calls the handler.
                if (m_updateHandler != null && prevVal != m_PDOP)
                {
                    m_updateHandler(this, m_alarm);
                }
            }
        }
        public string SymVal
        {
            // ToString here uses the current culture, unlike the invariant formatting elsewhere in
            // this file, so the decimal separator follows the system settings.
            get
            {                if (double.IsNaN(m_PDOP))
                    return "n.def.";                else
                    return m_PDOP.ToString();
            }
        }
        public void WireAlarm(Cl_Alarm alarm)
        {
            m_alarm = alarm;
        }
        public void UnWireAlarm()
        {
            if (m_alarm == null)
                return;
            m_alarm.AlarmStatus = false;
            m_alarm = null;
        }    }
    //####

    public class Cl_GPS_Genauigkeit : I_IsAlarmUeberwacht
    {
        private double m_Genauigkeit;
        private MessungUpdateHandler m_updateHandler = null;
        private Cl_Alarm m_alarm;
        /// <summary>
        /// Default limit of 0.025, read and replaced through Limit.
        /// </summary>
        private double limit = 0.025;
        private double prevVal;
        System.Globalization.CultureInfo cultInfo = System.Globalization.CultureInfo.InvariantCulture;
        public MessungUpdateHandler MessungUpdate
        {
            get { return m_updateHandler; }
            set { m_updateHandler = value; }
        }        public double Val
        {
            get { return m_Genauigkeit; }
            set
            {
                prevVal = m_Genauigkeit;
                m_Genauigkeit = value;
                if (m_alarm == null)
                   return;
                // Once an alarm is wired, the status is set to true on every set, whatever the
                // value.
                m_alarm.AlarmStatus = true;
                if (m_updateHandler != null && prevVal != m_Genauigkeit)
                {
                    m_updateHandler(this, m_alarm);
                }
            }
        }        public string SymVal
        {
            // Reads the last GST record from Cl_GNSS_Com rather than the stored value. H is the
            // square root of the summed squared latitude and longitude deviations, and V is the
            // altitude deviation, each shown to three decimals with invariant formatting. For
            // example, 0.012 and 0.016 give "H: 0.020". Any NaN among the three gives "n.def.".
            get {                if (double.IsNaN(Cl_GNSS_Com.LastGST().sdev_latitude) || double.IsNaN(Cl_GNSS_Com.LastGST().sdev_longitude) || double.IsNaN(Cl_GNSS_Com.LastGST().sdev_altitude))
                    return "n.def.";
                else                    
                    return
                     "H: " + String.Format(cultInfo, "{0:0.000}", Math.Sqrt(Cl_GNSS_Com.LastGST().sdev_latitude * Cl_GNSS_Com.LastGST().sdev_latitude + Cl_GNSS_Com.LastGST().sdev_longitude * Cl_GNSS_Com.LastGST().sdev_longitude)) +
                    "  V: " + String.Format(cultInfo, "{0:0.000}", Cl_GNSS_Com.LastGST().sdev_altitude);
                    
            }
        }
        public double Limit            
        {
            get { return limit; }
            set { limit = value; }
        }
        public void WireAlarm(Cl_Alarm alarm)
        {
            m_alarm = alarm;
        }        public void UnWireAlarm()
        {
            if (m_alarm == null)
                return;
            m_alarm.AlarmStatus = false;
            m_alarm = null;
        }    }
    //#####
    public class Cl_Korrekturdaten:I_IsAlarmUeberwacht    {
        
        private double m_Korrekturdaten;
        private MessungUpdateHandler m_updateHandler = null;
        private Cl_Alarm m_alarm;
        private double prevVal;
        public MessungUpdateHandler MessungUpdate
        {
            get { return m_updateHandler; }
            set { m_updateHandler = value; }
        }
        public double Val
        {
            get { return m_Korrekturdaten; }
            set
            {
                prevVal = m_Korrekturdaten;
                m_Korrekturdaten = value;
                if (m_alarm == null)
                    return;
                // Once an alarm is wired, the status is set to true regardless of the value.
                m_alarm.AlarmStatus = true;
                if (m_updateHandler != null && prevVal != m_Korrekturdaten)
                {
                    m_updateHandler(this, m_alarm);
                }
            }
        }
        public string SymVal
        {
            get
            {
                String status;
                // NaN is checked first because casting NaN to Int32 has no defined result.
                if (double.IsNaN(m_Korrekturdaten))
                    status = "n.def.";
                else
                {
                    // The cast truncates toward zero, so 4.7 shows "fixed"; 3 and any unlisted
                    // code fall to the default "No Pos", while 0 shows "No_Pos".
                    switch ((Int32)m_Korrekturdaten)
                    {
                        case -1: status = "n.def."; break;
                        case 0: status = "No_Pos"; break;
                        case 1: status = "Autonomous"; break;
                        case 2: status = "DGPS"; break;
                        case 4: status = "fixed"; break;
                        case 5: status = "float"; break;
                        default: status = "No Pos"; break;
                    }
                }
                return status;
            }
        }
        public void WireAlarm(Cl_Alarm alarm)
        {
            m_alarm = alarm;
        }
        public void UnWireAlarm()
        {
            if (m_alarm == null)
                return;
            m_alarm.AlarmStatus = false;
            m_alarm = null;
        }
    }
    //######
    public class Cl_Heading : I_IsAlarmUeberwacht
    {
        private double m_Heading;
        private MessungUpdateHandler m_updateHandler = null;
        private Cl_Alarm m_alarm;
        private double prevVal;
        public MessungUpdateHandler MessungUpdate
        {
            get { return m_updateHandler; }
            set { m_updateHandler = value; }
        }
        public double Val
        {
            // The getter rounds to two decimals while the field keeps full precision, so the
            // setter compares unrounded values: setting 90.001 after 90.0 calls the handler even
            // though Val reads 90 both times.
            get { return Math.Round(m_Heading, 2); }
            set
            {
                prevVal = m_Heading;
                m_Heading = value;
                if (m_alarm == null)
                    return;
                // Status is true only for a positive heading; exactly 0, negative values and NaN
                // give false.
                m_alarm.AlarmStatus = value > 0;
                if (m_updateHandler != null && prevVal != m_Heading)
                {
                    m_updateHandler(this, m_alarm);
                }
            }
        }
        public void WireAlarm(Cl_Alarm alarm)
        {
            m_alarm = alarm;
        }
        public void UnWireAlarm()
        {
            if (m_alarm == null)
                return;
            m_alarm.AlarmStatus = false;
            m_alarm = null;
        }    }
    //#####
    public class Cl_CorrectionAge : I_IsAlarmUeberwacht
    {
        private double m_CorrectionAge;
        private MessungUpdateHandler m_updateHandler = null;
        private Cl_Alarm m_alarm;
        private double prevVal;
        System.Globalization.CultureInfo cultInfo = System.Globalization.CultureInfo.InvariantCulture;
        public MessungUpdateHandler MessungUpdate
        {
            get { return m_updateHandler; }
            set { m_updateHandler = value; }
        }
        public double Val
        {
            get { return m_CorrectionAge; }
            set
            {
                prevVal = m_CorrectionAge;
                m_CorrectionAge = value;
                if (m_alarm == null)
                    return;
                // Status is false only for ages of -1 or below, or NaN; 0 and any positive age
                // give true.
                m_alarm.AlarmStatus = value > -1;
                if (m_updateHandler != null && prevVal != m_CorrectionAge)
                {
                    m_updateHandler(this, m_alarm);
                }
            }
        }
        public string SymVal
        {
            // F1 with the invariant number format gives one decimal and a point separator, e.g.
            // 2.46 becomes "2.5".
            get
            {
                if (double.IsNaN(m_CorrectionAge))
                    return "n.def.";                return String.Format(cultInfo.NumberFormat, "{0:F1}", m_CorrectionAge);
            }
        }
        public void WireAlarm(Cl_Alarm alarm)
        {
            m_alarm = alarm;
        }
        public void UnWireAlarm()
        {
            if (m_alarm == null)
                return;
            m_alarm.AlarmStatus = false;
            m_alarm = null;
        }
    }
    //#####
    public class Cl_Pitch:I_IsAlarmUeberwacht    {
        private double m_Pitch;
        private MessungUpdateHandler m_updateHandler = null;
        private Cl_Alarm m_alarm;
        private double prevVal;
        public MessungUpdateHandler MessungUpdate
        {
            get { return m_updateHandler; }
            set { m_updateHandler = value; }
        }
        public double Val
        {
            get { return m_Pitch; }
            set
            {
                prevVal = m_Pitch;
                m_Pitch = value;
                if (m_alarm == null)
                    return;
                // Status is true only strictly between -360 and 360. Values of ±360 or beyond, and
                // NaN, give false and are logged on every such set, before the handler check.
                m_alarm.AlarmStatus = (value > -360 && value < 360);
                if (m_alarm.AlarmStatus == false)
                {
                    obmeno.Util.Logger.writeToLogFile(String.Format("Pitch out of range! value: {0}", value.ToString()));
                }
                if (m_updateHandler != null && prevVal != m_Pitch)
                {
                    m_updateHandler(this, m_alarm);
                }
            }
        }
        public string SymVal
        {
            get
            {
                if (double.IsNaN(m_Pitch))
                    return "n.def.";

                // The Decimal conversion makes Math.Round use banker's rounding on an exact
                // decimal, so 2.5 gives "2" and 3.5 gives "4"; a pitch outside the Decimal range
                // makes the cast throw.
                return Math.Round((Decimal)m_Pitch).ToString();
            }
        }
        public void WireAlarm(Cl_Alarm alarm)
        {
            m_alarm = alarm;
        }
        public void UnWireAlarm()
        {
            if (m_alarm == null)
                return;
            m_alarm.AlarmStatus = false;
            m_alarm = null;
        }    }
    //####
    public class Cl_BaseLineLengthAndId:I_IsAlarmUeberwacht    {
        private double m_BaseLineLength;
        private String m_BaseId;
        private MessungUpdateHandler m_updateHandler = null;
        private Cl_Alarm m_alarm;
        private double prevVal;
        /// <summary>
        /// Kept apart from prevVal so Id and Val each detect their own changes.
        /// </summary>
        private string prevId;
        System.Globalization.CultureInfo cultInfo = System.Globalization.CultureInfo.InvariantCulture;
        public MessungUpdateHandler MessungUpdate
        {
            get { return m_updateHandler; }
            set { m_updateHandler = value; }
        }
        public double Val
        {
            get { return m_BaseLineLength; }
            set {
                prevVal = m_BaseLineLength;
                m_BaseLineLength = value;
                if (m_alarm == null)
                    return;
                // Val and Id write the same alarm, so the status follows whichever was set last: a
                // positive length gives true, and so does any id other than the empty string, null
                // included.
                m_alarm.AlarmStatus = value > 0;
                if (m_updateHandler != null && prevVal != m_BaseLineLength)
                {
                    m_updateHandler(this, m_alarm);
                }
            }
        }
        public string Id
        {
            get { return m_BaseId; }
            set
            {
                prevId = m_BaseId;
                m_BaseId = value;
                if (m_alarm == null)
                    return;
                m_alarm.AlarmStatus = value != String.Empty;
                if (m_updateHandler != null && prevId != m_BaseId)
                {
                    m_updateHandler(this, m_alarm);
                }
            }
        }
        public string SymVal
        {
            get
            {
                String symString;
                // Only a NaN length gives "n.def."; a null id is shown as empty text.
                if (double.IsNaN(m_BaseLineLength))
                {
                    symString = "n.def.";
                }
                else
                {
                    // Invariant culture gives a point separator: an id of "7" with length 12.3
                    // gives "7 / 12.30".
                    symString = String.Format(cultInfo, "{0} / {1:F2}", m_BaseId , m_BaseLineLength          );
                }
                return symString;
            }
        }
        public void WireAlarm(Cl_Alarm alarm)
        {
            m_alarm = alarm;
        }
        public void UnWireAlarm()
        {
            if (m_alarm == null)
                return;
            m_alarm.AlarmStatus = false;
            m_alarm = null;
        }
    }
    //#####
}
