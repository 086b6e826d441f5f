/*
 * Watches CAN bus addresses for silence with a one-shot 3-second timer per address. AddTimer
 * registers a stopped timer, StartTimer arms it, and callers use ResetTimer to restart the
 * countdown. When a timer runs out, the handler finds its address, calls the no-answer delegate
 * with it, and starts the timer again, so a silent address is reported about every 3 seconds.
 * RemoveTimer, ReleaseTimers and Close detach and dispose timers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Management;
using System.Timers;
using zendeNia.Global;
using obmeno.Util;

namespace zendeNia.Sensor {
	public class CanbusTimers {

    public Canbus_NoAnswer_delegate Canbus_NoAnswerDelegate {
			get { return m_Canbus_NoAnswer_delegate; }
			set { m_Canbus_NoAnswer_delegate = value; }
		}

    #region fields
    /// <summary>
    /// Holds at most one timer per address, keyed by address.
    /// </summary>
    private Dictionary<int, System.Timers.Timer> canbusTimers = new Dictionary<int, System.Timers.Timer>();
    private List<string> sensorsTemporarilyUnavailable = new List<string>();
    private Canbus_NoAnswer_delegate m_Canbus_NoAnswer_delegate = null;
    private CL_Sensor_Modbus_Container m_Sensors = null;
    private Object lockobj = new Object();
    #endregion
    #region ctor
    public CanbusTimers() {
		}

		#region internal procedures
		public void AddSensorsContainer(CL_Sensor_Modbus_Container sensors) {
			m_Sensors = sensors;
		}
    /// <summary>
    /// Registering an address a second time throws, because Dictionary.Add rejects duplicate keys.
    /// </summary>
    public void AddTimer(int address) {
      System.Timers.Timer timer = null;
      timer = new System.Timers.Timer(3000);
			timer.Elapsed += new ElapsedEventHandler(CanbusWaitTimeElasped);
			timer.Interval = 3000;
			timer.AutoReset = false;
			timer.Enabled = false;
			canbusTimers.Add(address, timer);
    }
    public void RemoveTimer(int address) {
      if (canbusTimers.ContainsKey(address) && canbusTimers[address] != null) {
				canbusTimers[address].Elapsed -= new ElapsedEventHandler(CanbusWaitTimeElasped);
				canbusTimers[address].Stop();
				canbusTimers[address].Close();
				canbusTimers[address].Dispose();
				// The key is taken out of the dictionary.
				canbusTimers.Remove(address);
      }
    }
		/// <summary>
		/// An unregistered address throws KeyNotFoundException.
		/// </summary>
		public void StopTimer(int address) {
			canbusTimers[address].Stop();
		}
    public void StartTimer(int address) {
			if (canbusTimers.Keys.Contains(address)) {
				canbusTimers[address].Start();
			} else Logger.writeToLogFile("(CanbusTimers.StartTimer): address " + address.ToString() + " not yet registered!");
    }
    /// <summary>
    /// Stop followed by Start restarts the full 3-second wait. Any exception, such as one for an
    /// unknown address, is swallowed.
    /// </summary>
    public void ResetTimer(int address) {
			try {
				canbusTimers[address].Stop();
				canbusTimers[address].Start();
			} catch (Exception ex) { 
				
			}
    }
		/// <summary>
		/// Runs on a thread-pool thread. It finds the address by matching the timer instance,
		/// because Elapsed does not pass the key.
		/// </summary>
		private void CanbusWaitTimeElasped(Object source, ElapsedEventArgs e) {
			foreach (KeyValuePair<int, System.Timers.Timer> kvp in canbusTimers) {
				if (kvp.Value == (source as System.Timers.Timer)) {
					StopTimer(kvp.Key);
					if (Canbus_NoAnswerDelegate != null) Canbus_NoAnswerDelegate(kvp.Key);
					obmeno.Util.Logger.writeToLogFile("resetting timer for addresss (kvp.key: )" + kvp.Key.ToString());
					StartTimer(kvp.Key);
					break;
				}
			}
		}
    public void ReleaseTimers() {
      // The keys are copied because RemoveTimer removes entries, which would break
      // enumeration of the live dictionary.
      foreach (int i in canbusTimers.Keys.ToList()) {
        RemoveTimer(i);
      }
    }
		/// <summary>
		/// Enumerates the live key collection. This works because StartTimer does not add or remove
		/// entries.
		/// </summary>
		public void StartAll() {
			foreach (int i in canbusTimers.Keys) {
				StartTimer(i);
			}
		}
		public void StopAll() {
			foreach (int i in canbusTimers.Keys) {
				StopTimer(i);
			}
		}
    public void Close() {
      foreach (var tmp in canbusTimers.Keys.ToList()) {
        RemoveTimer(tmp);
      }
    }
		#endregion
    #endregion

  }

}
