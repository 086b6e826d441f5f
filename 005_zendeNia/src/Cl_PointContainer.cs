/*
 * Stores point symbol records under integer keys in a serializable dictionary, with the same
 * post-incrementing Index counter as the line and layer containers. GetValue falls back to a
 * shared empty record at the origin when a key is missing.
 */
using System;
using System.Collections.Generic;

using VectorDraw.Geometry;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdPrimaries;

using System.Xml.Serialization;
using System.Windows.Forms;

using obmeno.Util;

using aldenor.Geo.Vd;
using zendeNia.Global;

namespace zendeNia
{
    public class Cl_PointContainer
    {
        /// <summary>
        /// One instance for all containers; a caller that modifies the fallback returned by
        /// GetValue changes it for every later miss.
        /// </summary>
        private static PointSymbolInfo nullSymbolInfo = new PointSymbolInfo()
                                                    {
                                                        punkt = new aldenor.GEO.Point3D() { X = 0.0, Y = 0.0, Z = 0.0 },
                                                        PointNo = string.Empty,
                                                        code = string.Empty,
                                                        scale = 0.0,
                                                        layer = "undefined",
                                                        note = string.Empty,
                                                        date = "never",
                                                        time = "now",
                                                    };
        #region Constructor
        public Cl_PointContainer()
        { }
        #endregion

        #region Member
        private int m_curSize = 0;
        private SerializableDictionary<int, PointSymbolInfo> m_d_Points = new SerializableDictionary<int, PointSymbolInfo>();
	    #endregion

        #region Properties

        public SerializableDictionary<int, PointSymbolInfo> PointEntries
        {
            get { return m_d_Points; }
            set { m_d_Points = value; }
        }

        /// <summary>
        /// Each get returns the counter and then bumps it, so a fresh container yields 0, then 1.
        /// Assigning sets the next value returned.
        /// </summary>
        public int Index
        {
            get { m_curSize++; return (m_curSize - 1); }
            set { m_curSize = value; }
        }

        #endregion

        #region Functions

        /// <summary>
        /// Walks every entry comparing keys, so the cost grows with the entry count; a miss returns
        /// the shared fallback, never null.
        /// </summary>
        public PointSymbolInfo GetValue(int key)
        {
            foreach (KeyValuePair<int, PointSymbolInfo> kvp in m_d_Points)
            {
                if (kvp.Key.Equals(key))
                    return kvp.Value;
            }
            return nullSymbolInfo;
        }

        /// <summary>
        /// The indexer adds a new key or overwrites an existing one, so a repeated key throws no
        /// exception.
        /// </summary>
        public void SetValue(int key, PointSymbolInfo value)
        {
            m_d_Points[key] = value;
        }
        #endregion

    }   //class Cl_PointContainer
}
