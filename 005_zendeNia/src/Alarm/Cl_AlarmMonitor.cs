// Written from its callers (005 Cl_Global, Cl_Connections, GNSS, Sensor; 019 Cl_Panel_Alarm): the source was missing.
using System.Collections.Generic;
using System.Linq;

namespace zendeNia.Alarm
{
    /// <summary>
    /// All alarms of the pilot. AlarmsRequired holds the alarms the current machine needs; an alarm whose
    /// status is true (value in order) is active. SkyplotDelegate is called once a second while the monitor lives.
    /// </summary>
    public class Cl_AlarmMonitor
    {
        public Cl_Alarm Alarm_Übertragung = new Cl_Alarm("Übertragung");
        public Cl_Alarm Alarm_KorrekturdatenAlter = new Cl_Alarm("KorrekturdatenAlter");
        public Cl_Alarm Alarm_BasislinienLaengeUndId = new Cl_Alarm("BasislinienLaengeUndId");
        public Cl_Alarm Alarm_Genauigkeit = new Cl_Alarm("Genauigkeit");
        public Cl_Alarm Alarm_Gps = new Cl_Alarm("Gps");
        public Cl_Alarm Alarm_Satellit = new Cl_Alarm("Satellit");
        public Cl_Alarm Alarm_Heading = new Cl_Alarm("Heading");
        public Cl_Alarm Alarm_Schild = new Cl_Alarm("Schild");
        public Cl_Alarm Alarm_Raupenmast = new Cl_Alarm("Mastsensor");
        public Cl_Alarm Alarm_Auslegersensor = new Cl_Alarm("Auslegersensor");
        public Cl_Alarm Alarm_Ausleger3sensor = new Cl_Alarm("Ausleger3sensor");
        public Cl_Alarm Alarm_Verstellauslegersensor = new Cl_Alarm("Verstellauslegersensor");
        public Cl_Alarm Alarm_Stielsensor = new Cl_Alarm("Stielsensor");
        public Cl_Alarm Alarm_Löffelschwingsensor = new Cl_Alarm("Löffelschwingsensor");
        public Cl_Alarm Alarm_Schwenklöffelsensor = new Cl_Alarm("Schwenklöffelsensor");
        public Cl_Alarm Alarm_Rotatorsensor = new Cl_Alarm("LoeffelRotatorsensor");
        public Cl_Alarm Alarm_RotatorSchwenksensor = new Cl_Alarm("RotatorSchwenksensor");
        public Cl_Alarm Alarm_OberwagenLaengssensor = new Cl_Alarm("OberwagenLaengssensor");
        public Cl_Alarm Alarm_OberwagenQuersensor = new Cl_Alarm("OberwagenQuersensor");
        public Cl_Alarm Alarm_Schwenkauslegersensor = new Cl_Alarm("Schwenkauslegersensor");

        public List<Cl_Alarm> AlarmsRequired = new List<Cl_Alarm>();
        private readonly List<Cl_Alarm> m_active = new List<Cl_Alarm>();
        public Skyplot_delegate SkyplotDelegate;
        private System.Timers.Timer m_skyplotTimer = new System.Timers.Timer(1000);

        public Cl_AlarmMonitor()
        {
            m_skyplotTimer.Elapsed += delegate { var d = SkyplotDelegate; if (d != null) d(); }; // a false answer (plot gone) changes nothing here
            m_skyplotTimer.Start();
        }

        /// <summary>Copy of the alarms whose status is true.</summary>
        public List<Cl_Alarm> AlarmeActive
        {
            get { lock (m_active) return new List<Cl_Alarm>(m_active); }
        }

        public void SetAlarmStatus(Cl_Alarm alarm, bool status)
        {
            if (alarm == null) return;
            lock (m_active)
            {
                if (status && !m_active.Contains(alarm)) m_active.Add(alarm);
                if (!status) m_active.Remove(alarm);
            }
            alarm.AlarmStatus = status;
        }

        public void SetAlarmStatusFromExtern(Cl_Alarm alarm, bool status) { SetAlarmStatus(alarm, status); }

        public void SetAlarmRequired(Cl_Alarm alarm) { if (!AlarmsRequired.Contains(alarm)) AlarmsRequired.Add(alarm); }

        public void RemoveAlarmRequired(Cl_Alarm alarm) { AlarmsRequired.Remove(alarm); }

        /// <summary>Removes the alarms of the target's devices from AlarmsRequired (sensors: all but the GNSS alarms).</summary>
        public void RemoveAlarmsRequired(Cl_Connections.ConnectionTarget target)
        {
            var gnss = new[] { Alarm_Übertragung, Alarm_KorrekturdatenAlter, Alarm_BasislinienLaengeUndId, Alarm_Genauigkeit, Alarm_Gps, Alarm_Satellit, Alarm_Heading };
            AlarmsRequired.RemoveAll(a => gnss.Contains(a) == (target == Cl_Connections.ConnectionTarget.Gnss));
        }

        public void StopSkyplotTimer()
        {
            m_skyplotTimer.Stop();
        }
    }
}
