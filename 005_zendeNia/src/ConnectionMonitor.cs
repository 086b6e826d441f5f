/*
 * Keeps a process-wide list of connection records and offers checks against the local TCP tables.
 * Each record holds a machine name, entity, target, mode, data, alarms and an active flag. Add
 * appends a record, and Delete removes one by machine and target. DeleteLast disables the alarms
 * of the newest record for a target and then removes that record.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using zendeNia.Alarm;
using zendeNia.Global;
using GalvoNix;
using static GalvoNix.Cl_Connection;

namespace zendeNia
{
	public static class ConnectionMonitor
	{
		/// <summary>
		/// ConnectionInfo is a struct, so Find returns a copy and List.Remove locates the entry by
		/// field-by-field value equality.
		/// </summary>
		private struct ConnectionInfo
		{
			public GalvoNix_Data_Navi.eGeneralizedEntity entity;
			public string machineName;
			public Cl_Connections.ConnectionTarget target;
			public ConnectionMode mode;
			public Connection_Data data;
			public List<Cl_Alarm> Alarms;
			public bool Active;
		}

		static List<ConnectionInfo> connectionList = new List<ConnectionInfo>();

		public static void Clear()
		{
			connectionList.Clear();
		}

		public static void Add(string machine, GalvoNix_Data_Navi.eGeneralizedEntity pEntity, 
			Cl_Connections.ConnectionTarget pTarget, Connection_Data record, List<Cl_Alarm> alarms, bool active)
		{
			// The mode is taken from record.connMode at the time of the call.
			connectionList.Add(new ConnectionInfo { machineName = machine, entity = pEntity, data = record, 
									     			target = pTarget, mode = record.connMode, Alarms = alarms, Active = active});
		}

		public static void Delete(string machine, Cl_Connections.ConnectionTarget pTarget)
		{
			// With no match, Find yields a default struct, and Remove then normally finds no equal
			// entry. When duplicates exist, only the first equal entry is removed.
			ConnectionInfo c = connectionList.Find(o => o.machineName == machine && o.target == pTarget);
			connectionList.Remove(c);
		}

		public static void DeleteLast(Cl_Connections.ConnectionTarget pTarget)
		{
			ConnectionInfo connInfo = new ConnectionInfo { Alarms = new List<Cl_Alarm>(), target = Cl_Connections.ConnectionTarget.None,
														   data = new Connection_Data(), Active = false, mode = ConnectionMode.None, machineName = "", 
														   entity = GalvoNix_Data_Navi.eGeneralizedEntity.None };

			try
			{
				// When no entry has this target, FindLast yields a default struct whose Alarms is
				// null, so the block below is skipped. An entry added with null alarms is likewise
				// never removed here.
				connInfo = connectionList.FindLast(o => o.target == pTarget);
			} 
			catch (Exception)
			{
				//schon deleted
				return;
			}
			if (connInfo.Alarms != null)
			{
				obmeno.Util.Logger.writeToLogFile("--- connection-Monitor: disable alarms and remove " + connInfo.machineName);
			
				// The alarms are disabled before the entry is removed from the list.
				Cl_Global.DisableAlarms(pTarget, connInfo.Alarms);
				connectionList.Remove(connInfo);
			}
		}

		/// <summary>
		/// to check if a connection with the given parameters ist active. (client initiated)
		/// </summary>
		/// <param name="ipAddress"></param>
		/// <param name="port"></param>
		/// <returns></returns>
		public static bool isPortInUse(string ipAddress, int port)
		{
			// An address that does not parse returns false. Only established connections whose
			// remote end matches both the address and the port count; listeners and other states
			// are ignored.
			IPAddress remote;
			if (!IPAddress.TryParse(ipAddress, out remote))
				return false;

			IPGlobalProperties ipProperties = IPGlobalProperties.GetIPGlobalProperties();
			foreach (TcpConnectionInformation conn in ipProperties.GetActiveTcpConnections())
			{
				if (conn.State == TcpState.Established && conn.RemoteEndPoint.Port == port && conn.RemoteEndPoint.Address.Equals(remote))
					return true;
			}
			return false;
		}

		/// <summary>
		/// to check if a connection to the GPS-Module shall be established
		/// </summary>
		/// <param name="comPort"></param>
		/// <returns></returns>
		public static bool isComportOpen(string comPort)
		{
			return true;
		}

		/// <summary>
		/// to check if there is some listener waiting on the given port.
		/// </summary>
		/// <param name="port"></param>
		/// <returns></returns>
		public static bool PortInUse(int port)
		{
			// Looks only at local TCP listeners and matches on the port alone, on any local
			// address; outgoing connections are not considered.
			bool inUse = false;
 
			IPGlobalProperties ipProperties = IPGlobalProperties.GetIPGlobalProperties();
			IPEndPoint[] ipEndPoints = ipProperties.GetActiveTcpListeners();
 
			foreach (IPEndPoint endPoint in ipEndPoints)
			{
				if (endPoint.Port == port)
				{
					inUse = true;
					break;
				}
			}
			return inUse;
		}
 
	}
}
