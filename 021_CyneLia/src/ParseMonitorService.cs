/*
 * WCF service through which one monitor client registers its callback channel in the shared static
 * Control.parseMonitorCallback.
 */
using System.Collections.Generic;

using System.ServiceModel;

using obmeno.Util;



namespace CyneLia {
	[ServiceBehavior(IncludeExceptionDetailInFaults = true)]
	public class ParseMonitorService : IParseMonitorService {

		#region IParseMonitorService Members

		public List<string> ListClients() {
			return new List<string>();
		}

		public void StayAlive() {
		}

		/// <summary>
		/// Only the first subscriber's channel is kept; later callers still get true but are not
		/// stored, whatever their id.
		/// </summary>
		public bool Subscribe(string id) {
			if (Control.parseMonitorCallback == null)
				Control.parseMonitorCallback = OperationContext.Current.GetCallbackChannel<IParseMonitorCallback>();

			Logger.writeToLogFile("*** ParseMonitor: Subscription for " + id + " ok.");
			return true;
		}

		/// <summary>
		/// Clears the stored channel for any id, not only the one that subscribed.
		/// </summary>
		public bool Unsubscribe(string id) {
			Control.parseMonitorCallback = null;
			return true;
		}

		#endregion
	}
}
