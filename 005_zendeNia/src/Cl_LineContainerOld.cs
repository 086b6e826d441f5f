/*
 * Stores old-format line records under int keys in a SerializableDictionary. It keeps a counter
 * for handing out new keys and a shared placeholder for missing keys.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using obmeno.Util;

namespace zendeNia
{
	public class Cl_LineContainerOld
	{
		private SerializableDictionary<int, LineSymbolInfoOld> m_d_Lines = new SerializableDictionary<int, LineSymbolInfoOld>();
		private int m_curSize = 0;
		/// <summary>
		/// A single static placeholder is shared by every instance and every miss in GetValue, so
		/// changing the returned object changes what all later misses return.
		/// </summary>
		private static LineSymbolInfoOld nullLineInfo = new LineSymbolInfoOld() { line = new aldenor.GEO.PolyLine3D_X(), closed = false, thickness = 0, colorIndex = 0, layer = "undefined", date = "never", time = "now" };

		public Cl_LineContainerOld()
		{
		}
		
		public SerializableDictionary<int, LineSymbolInfoOld> LineEntries
		{
			get { return this.m_d_Lines; }
			set { this.m_d_Lines = value; }
		}

		public int Index
		{
			// Each read returns the counter and then advances it, for example 0 and then 1; the
			// setter resets it.
			get { return m_curSize++; }
			set { this.m_curSize = value; }
		}

		/// <summary>
		/// Scans the entries linearly; an absent key returns the shared placeholder, never null.
		/// SetValue adds a new key or overwrites an existing entry.
		/// </summary>
		public LineSymbolInfoOld GetValue(int key)
		{
			foreach (KeyValuePair<int, LineSymbolInfoOld> kp in m_d_Lines)
			{
				if (kp.Key.Equals(key)) return kp.Value;
			}
			return nullLineInfo;
		}
		public void SetValue(int key, LineSymbolInfoOld value)
		{
			m_d_Lines[key] = value;
		}
	}
}
