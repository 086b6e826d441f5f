// Der Alarm wird mit seinem target verknüpft
// Mehrere Targets => mehrere Alarme
// Targets können alles implementieren, was I_IsAlarmUeberwacht implementiert



using System;
using System.Globalization;

using zendeNia.Global;
using zendeNia.GNSS;

using OBMENOMessageBoxen;


namespace zendeNia.Alarm
{
    /// <summary>
    /// Cl_Alarm holds one monitored target, passes each change of its alarm state on to the global
    /// alarm monitor, and turns the target's current value into display text.
    /// </summary>
    public class Cl_Alarm : Cl_Object_Base
    {
        private GenauigkeitInformUser_delegate m_GenauigkeitInformUser_delegate = null;
        /// <summary>
        /// Invariant culture makes every formatted number use a dot as decimal separator, whatever
        /// the system locale is.
        /// </summary>
        private CultureInfo cultInfo = System.Globalization.CultureInfo.InvariantCulture;

        private I_IsAlarmUeberwacht m_Target = null;
        private bool m_AlarmStatus = false;

        public I_IsAlarmUeberwacht Target
        {
            get
            { return m_Target ; }

            set
            { m_Target = value; }
        }

        public GenauigkeitInformUser_delegate  GenauigkeitInformUserDelegate
        {
            get
            { return m_GenauigkeitInformUser_delegate; }

            set
            { m_GenauigkeitInformUser_delegate = value; }
        }

        public bool AlarmStatus
        {
            get
            { return m_AlarmStatus; }

            set
            {
                // Only a real change is passed on, so setting the same value again does not call
                // SetAlarmStatus a second time and the monitor sees each transition once.
                if (m_AlarmStatus != value)  
                {    

                    m_AlarmStatus = value;
                    // The field is assigned before the monitor is told, so the stored state and
                    // the value handed over always agree.
                    Global.Cl_Global.m_alarmmonitor.SetAlarmStatus(this, m_AlarmStatus);
                }
            }
        }


        public Cl_Alarm()
        {
        }

        public Cl_Alarm(string name)
        : base(name)
        {
        }

        /// <summary>
        /// Chooses the format by the target's concrete type, checked in the order below, and the
        /// first match wins. Several branches also push a value to the status bar as a side effect.
        /// A null target yields "NULL", and any exception is logged and yields "Exception".
        /// </summary>
        public string GetTargetStringVal()
        {
            try
            {
                if (m_Target == null)
                    return "NULL";

                if (m_Target is GNSS.Cl_GPS_Genauigkeit)
                {
                    Cl_Global.StatusBarDelegate(StatusBarItem.GNSS_Genauigkeit, (m_Target as Cl_GPS_Genauigkeit).SymVal);
                    // The status bar has already received the raw text, but the caller gets
                    // "n.def." when both horizontal and vertical read zero.
                    if((m_Target as GNSS.Cl_GPS_Genauigkeit).SymVal == "H: 0.000  V: 0.000")
                      return "n.def.";
                    else   
                      return (m_Target as GNSS.Cl_GPS_Genauigkeit).SymVal;
                }

                if (m_Target is GNSS.Cl_PDOP)
                {
                    // The status bar gets Val.ToString() in the current culture, unformatted,
                    // while the return uses one decimal, e.g. 1.87 becomes "1.9". Both -1 and 0
                    // are treated as undefined.
                    Cl_Global.StatusBarDelegate(StatusBarItem.PDOP,m_Target.Val.ToString());
                    if ((m_Target.Val == -1)||(m_Target.Val == 0))
                      return "n.def.";
                    else
                        return string.Format(cultInfo.NumberFormat, "{0:F1}", m_Target.Val);
                }

                if (m_Target is GNSS.Cl_Korrekturdaten)
                {
                    double TestValue = (m_Target as GNSS.Cl_Korrekturdaten).Val;
                    // The NaN check only affects the status bar text. The returned value is SymVal
                    // in both cases.
                    if (Double.IsNaN(TestValue))
                        Cl_Global.StatusBarDelegate(StatusBarItem.Korrekturdaten, "n.def.");
                    else
                      Cl_Global.StatusBarDelegate(StatusBarItem.Korrekturdaten, (m_Target as GNSS.Cl_Korrekturdaten).SymVal);

                    return (m_Target as GNSS.Cl_Korrekturdaten).SymVal;
                }

                if (m_Target is GNSS.Cl_Satellites)
                {
                    // Convert.ToInt32 rounds to the nearest whole number, so 7.6 shows as "08". A
                    // value of -1 reaches the status bar as "-01" but is returned as "n.def.".
                    Cl_Global.StatusBarDelegate(StatusBarItem.NrOfSatellites,Convert.ToInt32(m_Target.Val).ToString("D2"));
                    if (Convert.ToInt32(m_Target.Val) == -1)
                      return "n.def.";
                    else
                        return string.Format(cultInfo.NumberFormat, "{0:D2}", Convert.ToInt32(m_Target.Val));
                }

                // This type and the next one are returned as their SymVal without touching the
                // status bar.
                if (m_Target is GNSS.Cl_BaseLineLengthAndId)
                {
                    return (m_Target as GNSS.Cl_BaseLineLengthAndId).SymVal;
                }

                if (m_Target is GNSS.Cl_CorrectionAge)
                {
                    return (m_Target as GNSS.Cl_CorrectionAge).SymVal;
                }

                // Every other target type: NaN gives "n.def.", otherwise three decimals, e.g.
                // 12.34567 becomes "12.346".
                if (Double.IsNaN(m_Target.Val))
                    return "n.def.";

                return string.Format(cultInfo.NumberFormat, "{0:F3}", m_Target.Val);
            }
            catch(System.Exception ex)
            {
                obmeno.Util.Logger.writeToLogFile("GetTargetStingVal: " + ex.Message);
                return "Exception";
            }
        }


        /// <summary>
        /// Stores the target first and then lets the target register this alarm, so m_Target is
        /// already set when WireAlarm runs.
        /// </summary>
        public void Wire(I_IsAlarmUeberwacht target)
        {
            m_Target = target;

            target.WireAlarm(this);
        }

        /// <summary>
        /// m_Target is not cleared here, so GetTargetStringVal still reads the same target after
        /// unwiring.
        /// </summary>
        public void Unwire() 
        { 
            m_Target.UnWireAlarm();
        }


    } // class cl_Alarm


} // Namespace
