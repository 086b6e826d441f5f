/*
 * Holds one joystick axis value and ties it to an alarm. While an alarm is wired, every write to
 * Val marks the alarm active and, if the value changed, calls the MessungUpdate handler with this
 * sensor and the alarm. WireAlarm attaches the alarm; UnWireAlarm resets its status and detaches
 * it.
 */
using static zendeNia.Global.Cl_Global;
using zendeNia.Global;
using aldenor.GEO;
using zendeNia.Alarm;

namespace zendeNia.Joystick
{
    public class JS_Sensor : I_IsAlarmUeberwacht
    {
        public string Name { get; set; }

        private JsMessungUpdateHandler m_updateHandler = null;

        double m_Angle;
        Cl_Alarm m_alarm;
        double prevVal;

        public JS_Sensor(string name)
        {
            Name = name;
        }

        public JsMessungUpdateHandler MessungUpdate
        {
            get
            {
                return m_updateHandler;
            }

            set
            {
                m_updateHandler = value;
            }
        }

        public double Val
        {
            get
            {
                return (double)m_Angle;
            }
            set
            {
                prevVal = m_Angle;
                m_Angle = (double)value;

                // Without a wired alarm, Val only stores the value and calls no handler.
                if (m_alarm == null)
                    return;

                m_alarm.AlarmStatus = true;

                // Writing the same value again keeps the alarm active but does not call the
                // handler.
                if (m_updateHandler != null && prevVal != m_Angle)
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
        }

    }
}
