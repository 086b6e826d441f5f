/*
 * Same structure as the line container, but for old-format point records: int keys, a
 * post-incrementing Index counter, and a static placeholder returned for missing keys.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using obmeno.Util;

namespace zendeNia
{
	/// <summary>
	/// Verwaltet die Punkte inklusive des index und den Punkt selber
	/// </summary>
	public class Cl_PointContainerOld
	{
		private SerializableDictionary<int, PointSymbolInfoOld> m_d_Points = new SerializableDictionary<int, PointSymbolInfoOld>();
		private int m_curSize = 0;
		/// <summary>
		/// Shared by every instance. GetValue returns this very object, so a change made through
		/// one miss shows up in every later one.
		/// </summary>
		private static PointSymbolInfoOld nullSymbolInfo = new PointSymbolInfoOld() { punkt = new aldenor.GEO.Point3D() { X = 0, Y = 0, Z = 0 }, code = "", scale = 0, layer = "undefined", note = "", date = "never", time = "now" };


		public Cl_PointContainerOld()
		{
		}
		public SerializableDictionary<int, PointSymbolInfoOld> PointEntries
		{
			get { return this.m_d_Points; }
			set { this.m_d_Points = value; }
		}
		public int Index
		{
			// Returns the current counter and then increments it, so reading Index twice yields
			// consecutive keys.
			get { return m_curSize++; }
			set { this.m_curSize = value; }
		}
		/// <summary>
		/// Scans linearly and never returns null. SetValue adds a new key or overwrites an existing
		/// one.
		/// </summary>
		public PointSymbolInfoOld GetValue(int key)
		{
			foreach (KeyValuePair<int, PointSymbolInfoOld> kp in m_d_Points)
			{
				if(kp.Key.Equals(key)) return kp.Value;
			}
			return nullSymbolInfo;
		}
		public void SetValue(int key, PointSymbolInfoOld value)
		{
			m_d_Points[key] = value;
		}
	}
}
