/*
 * Tracks GNSS receiver state for a base station and a rover. Callers push position, geographic and
 * antenna-offset readings through the Update methods, which store them in private fields; position
 * and offset updates also raise change events through the property setters. AntennaMeasurement
 * blocks the calling thread and polls the mode values those updates set. It returns when both
 * modes reach their target values, when a timeout passes, or when RequestStop is called from
 * another thread. The rover subclass adds a value whose changes drive the status of an alarm, if
 * one is wired.
 */
using System;
using System.Windows.Forms;
using System.Timers;

using zendeNia;



namespace zendeNia.GNSS
{
    /// <summary>
    /// Klasse für Base - nur für A-GPS und DGPS
    /// </summary>
    public class Cl_GpsSource_Base
    {
        /// <summary>
        /// Start time of the current AntennaMeasurement run. It is reset at each call and compared
        /// against the 100-second timeout.
        /// </summary>
        private DateTime m_dtStart;

        public event System.EventHandler AntennaDelta_Changed;
        public event System.EventHandler PosMainAntenna_Changed;

        public bool CorrectionData
        {
            get
            {
                return m_correctionData;
            }
            set
            {
                m_correctionData = value;
            }
        }
        public antennaDelta AntennaDelta
        {
            get
            {
                return m_antennaDelta;
            }
            set
            {
                m_antennaDelta = value;
                OnAntennaDelta_Changed();
            }
        }
        public posMainAntenna PosMainAntenna
        {
            get
            {
                return m_posMainAntenna;
            }
            set
            {
                m_posMainAntenna = value;
                OnPosMainAntenna_Changed();
            }
        }

        private int m_nrOfSatellitesAvailable = 0;

        private bool m_aux = false;
        private double m_X = 0;
        private double m_Y = 0;
        private double m_Z = 0;
        private double m_Phi = 0;
        private double m_Lambda = 0;
        private double m_Height = 0;

        private bool m_fixed = false;

        /// <summary>
        /// Last mode reported by UpdateCarValues or UpdateGeoValues. It starts at -1, so
        /// AntennaMeasurement cannot see it as 4 before the first update.
        /// </summary>
        private int m_mode_main = -1;
        /// <summary>
        /// Last mode from UpdateAuxValues. It stays -1 until the first update, so the measurement
        /// loop keeps waiting.
        /// </summary>
        private int m_mode_aux = -1;

        private bool m_connected_SBF = false;
        private eGpsSource m_eGpsSource = eGpsSource.None;
        private eCoord m_eCoord = eCoord.None;        //erst mal auf keine setzten
        private bool m_correctionData = false;
                
        private antennaDelta m_antennaDelta = new antennaDelta() { deltaE = 0, deltaN = 0, deltaU = 0 };
        private posMainAntenna m_posMainAntenna = new posMainAntenna() { X = 0, Y = 0, Z = 0 };

        /// <summary>
        /// Set by RequestStop and read by the measurement loop. It is volatile so that a write from
        /// another thread is seen inside the polling loop.
        /// </summary>
        private volatile bool m_shouldStop = false;


        public Cl_GpsSource_Base()
        {
        }
        public Cl_GpsSource_Base(eGpsSource GpsSourceTyp)
        {
            m_eGpsSource = GpsSourceTyp;
        }

        private void OnAntennaDelta_Changed()
        {
            if (AntennaDelta_Changed != null)
                AntennaDelta_Changed(this, EventArgs.Empty);
        }
        private void OnPosMainAntenna_Changed()
        {
            if (PosMainAntenna_Changed != null)
                PosMainAntenna_Changed(this, EventArgs.Empty);
        }
        public void UpdateCarValues(double x, double y, double z, int NrSV, int mode)
        {
            // The stored position is changed field by field and then assigned back through
            // PosMainAntenna, so PosMainAntenna_Changed is raised once per update.
            m_posMainAntenna.X = x;
            m_posMainAntenna.Y = y;
            m_posMainAntenna.Z = z;
            PosMainAntenna = m_posMainAntenna;

            // The satellite count is also written by UpdateGeoValues and UpdateAuxValues, so it
            // holds the count from whichever update ran last.
            m_nrOfSatellitesAvailable = NrSV;
            m_mode_main = mode;
        }
        public void UpdateGeoValues(double phi, double lambda, double h, int NrSV, int mode)
        {
            // Unlike the other two updates, this one raises no event.
            m_Phi = phi;
            m_Lambda = lambda;
            m_Height = h;
            m_nrOfSatellitesAvailable = NrSV;
            m_mode_main = mode;
        }
        public void UpdateAuxValues(double deltaE, double deltaN, double deltaU, int NrSV, int mode)
        {
            m_antennaDelta.deltaE = deltaE;
            m_antennaDelta.deltaN = deltaN;
            m_antennaDelta.deltaU = deltaU;
            AntennaDelta = m_antennaDelta;
            m_nrOfSatellitesAvailable = NrSV;
            m_mode_aux = mode;
        }
        public void RequestStop()
        {
            m_shouldStop = true;
        }
        public int AntennaMeasurement()
        {
            int i = 0;  //Zähler für Position
            m_dtStart = DateTime.Now;

            // Keeps polling until the aux mode is 0, the main mode is 4, and at least 100
            // iterations (about 10 seconds at 100 ms each) have passed. A good state therefore
            // still waits out the minimum time, while a stop request ends the loop at the next
            // check.
            while ((m_mode_aux != 0 || m_mode_main != 4 || i < 100) && !m_shouldStop)
            {
                // Break if position = fix and attitude is fixed; 
                if ((DateTime.Now - m_dtStart).TotalSeconds >= 100)
                {
                    //here we leave the loop with a timeout
                    break;
                }
                System.Threading.Thread.Sleep(100);     //we check 10 times a second
                i++;
            }
            // Returns -1 for a stop and clears the flag so the next call can run. Otherwise it
            // returns 0 when the 100-second timeout left the modes short of their targets, and 1
            // when both were reached.
            if (m_shouldStop)
            {
                m_shouldStop = false;
                return -1;
            }
            else if (m_mode_aux != 0 || m_mode_main != 4)
                return (int)0;
            else
                return (int)1;
        }
    }
    /// <summary>
    /// Klasse für Rover, d.h A-GPS oder DGPS
    /// </summary>
    public class Cl_GpsSource_Rcv : Cl_GpsSource_Base, Alarm.I_IsAlarmUeberwacht
    {
        private Alarm.Cl_Alarm m_clAlarm = null;
        /// <summary>
        /// NaN until first set. NaN never compares greater than 654, so an unset value cannot raise
        /// the alarm.
        /// </summary>
        private double m_dValue = Double.NaN;  //der momentane laterale Abstand vom Peillot



        public Cl_GpsSource_Rcv()
        {
        }

        public Cl_GpsSource_Rcv(eGpsSource GpsSource)
        {
        }
        /// <summary>
        /// Werteigenschaft für die Peildeviation in mm - löst Event bei veränderten Werten aus
        /// </summary>
        public double Val
        {
            get { return m_dValue; }
            set
            {
                // Only a changed value rechecks the alarm. NaN != NaN is true, so assigning NaN
                // always reruns the check.
                if (m_dValue != value)
                {
                    m_dValue = value;
                    //überprüfe die Alarmgrenzwerte 
                    CheckAlarmGrenzwerte();
                }
            }
        }
        /// <summary>
        /// Stellt die Verbindung zu dem übergegebenen Alarm her
        /// </summary>
        /// <param name="clAlarm">Alarmobjekt aus dem vPilotData</param>
        public void WireAlarm(Alarm.Cl_Alarm clAlarm)
        {
            // The alarm status is not evaluated here; it follows the next change of Val.
            m_clAlarm = clAlarm;
        }
        /// <summary>
        /// Trennt die Sensor-Alarm-Verbindung
        /// </summary>
        public void UnWireAlarm()
        {
            if (m_clAlarm == null)
                return;
            // The status is cleared before detaching so the detached alarm is not left raised.
            m_clAlarm.AlarmStatus = false;
            m_clAlarm = null;
        }

        #region  überprüfe Alarmgrenzwerte 
        /// <summary>
        /// Setzt bei einem verbundenen Alarm dessen Status, wenn der Wert den Grenzwert überschreitet
        /// </summary>

        private void CheckAlarmGrenzwerte()
        {
            if (m_clAlarm == null)
                return;
            // The comparison is strictly greater: a value of 654 leaves the alarm off, while 654.1
            // sets it.
            m_clAlarm.AlarmStatus = m_dValue > 654;
        }
        #endregion
    }
}
