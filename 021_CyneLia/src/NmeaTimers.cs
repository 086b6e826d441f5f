/*
 * Keeps one 3-second watchdog timer per eNmea kind and reports, through the NoAnswer delegate,
 * each kind whose timer runs out. ResetTimer restarts a countdown; when one lapses, the handler
 * finds the kind by timer reference, stops it, invokes the delegate on the timer's thread-pool
 * thread and starts it again. The delegate thus fires every 3 seconds until that kind's timer is
 * reset, stopped or removed.
 */
using System;
using System.Collections.Generic;


using Timer = System.Timers.Timer;

using obmeno.Util;

namespace CyneLia {
	public delegate void Nmea_NoAnswer_delegate(eNmea nmea);

	public class NmeaTimers {
		

		private Dictionary<eNmea, Timer> nmeaTimers = new Dictionary<eNmea, Timer>();

		private Nmea_NoAnswer_delegate m_Nmea_NoAnswer_delegate = null;

		public Nmea_NoAnswer_delegate Nmea_NoAnswerDelegate {
			get { return m_Nmea_NoAnswer_delegate; }
			set{ m_Nmea_NoAnswer_delegate = value; }
		}

		
		/// <summary>
		/// Dictionary.Add throws on a second AddTimer for the same kind, even after RemoveTimer,
		/// which keeps the key. AutoReset is false, so each lapse fires once and the handler
		/// restarts it.
		/// </summary>
		public void AddTimer(eNmea nmea) {
			Timer t = null;
			// attach a new callback function for the gps data
			t = new Timer(3000);
			t.Elapsed += new System.Timers.ElapsedEventHandler(NmeaWaitTimeElasped);
			t.Interval = 3000;
			t.AutoReset = false;
			t.Enabled = false;
			nmeaTimers.Add(nmea, t);

			t.Start();
		}

		public void RemoveTimer(eNmea nmea) {
			// Throws KeyNotFoundException for a kind never added. The key stays with a null value,
			// so later StartTimer, StopTimer, StartAll or StopAll on it throw, while ResetTimer
			// swallows the error.
			if (nmeaTimers[nmea] != null) {
				nmeaTimers[nmea].Elapsed -= new System.Timers.ElapsedEventHandler(NmeaWaitTimeElasped);
				nmeaTimers[nmea].Stop();
				nmeaTimers[nmea].Close();
				nmeaTimers[nmea].Dispose();
				nmeaTimers[nmea] = null;
			}
		}

		public void StopTimer(eNmea nmea) {
			nmeaTimers[nmea].Stop();
		}

		public void StartTimer(eNmea nmea) {
			nmeaTimers[nmea].Start();
		}

		public void ResetTimer(eNmea nmea) {
			try {
				nmeaTimers[nmea].Stop();
				nmeaTimers[nmea].Start();
			} catch (Exception) {
			}
		}

		private void NmeaWaitTimeElasped(object source, System.Timers.ElapsedEventArgs e) {
			Logger.writeToLogFile("*** NmeaWaitTimeElasped");
			// Matching by reference finds which kind fired; removed entries hold null and never
			// match.
			foreach (KeyValuePair<eNmea, Timer> pair in nmeaTimers) {
				if (pair.Value == (source as System.Timers.Timer)) {
					Logger.writeToLogFile("*** NmeaWaitTimeElasped: delegate calling for " + pair.Key.ToString());
					StopTimer(pair.Key);
					if(m_Nmea_NoAnswer_delegate != null)
						m_Nmea_NoAnswer_delegate(pair.Key);
					StartTimer(pair.Key);
					break;
				}
			}
		}

		public void ReleaseTimers(){
			// The keys are copied first because RemoveTimer writes to the dictionary during the
			// loop.
			foreach (eNmea nmea in new List<eNmea>(nmeaTimers.Keys)) {
				RemoveTimer(nmea);
			}
		}

		public void StartAll() {
			foreach (eNmea nmea in nmeaTimers.Keys) {
				StartTimer(nmea);
			}
		}

		public void StopAll() {
			foreach (eNmea nmea in nmeaTimers.Keys) {
				StopTimer(nmea);
			}
		}

		public void Close() {
			foreach (eNmea nmea in new List<eNmea>(nmeaTimers.Keys)) {
				RemoveTimer(nmea);
			}
		}




	}// end class
}//end namespace
